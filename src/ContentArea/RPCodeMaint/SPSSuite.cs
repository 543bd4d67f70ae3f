/*
 * Shows SPS codes as parent rows, with their procedure codes as child rows marked read-only, in
 * one ParentChildExplorer that fills the control. The Load handler fetches lookup data through
 * RISDataStore.getInstance() and builds a ManagementViewItem that links SPS_CODE to PROCEDURE_CODE
 * through the SPS_PLAN table. It registers that item and then hands the data sets to the explorer.
 * Explorer edits surface as FireDataChange and clears as ClearChanges, and Save writes through the
 * explorer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using ParentChildGrouping;
using Velneto.RISr2.r2Common;
using Velneto.RISr2.r2Common.ControlIntercept;



namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.RPCodeMaint
{
    public class SPSSuite : ContentAreaBase
    {
        #region Class level declarations
        /// <summary>
        /// Created in InitializeComponent. Load and Save use it without a null check.
        /// </summary>
        private ParentChildGrouping.ParentChildExplorer parentChildExplorer1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constructors/Destructor
        public SPSSuite()
            : base()
        {
            InitializeComponent();
            this.ShowInSolutionExplorer = false;
        }
        #endregion 

        #region Component Designer generated code

        /// <summary>
        /// Opens this SPSSuite.  
        /// 
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public override ContentAreaBase Open(string fileName)
        {
            // Ignores the file name and returns a new instance, which stays empty until its Load
            // event fires.
            ContentAreaBase a = new SPSSuite();

            return a;
        }
        
        /// <summary>
        /// Runs in this order: loads data, builds the column lists and the layout item, registers
        /// the item, then loads the explorer. The explorer gets only the three data sets added to
        /// dataSets below.
        /// </summary>
        private void SPSSuite_Load(object sender, EventArgs e)
        {//This is the  RP(RP_CODE) -> PSPS(RP_PLAN) -> Procedure(SPS_PLAN) -> Modality(PROCEDURE_CODE)
            Datastore.WebReference.RPCodes              rpCodes            =   new Datastore.WebReference.RPCodes();
            Datastore.WebReference.SPSCodes             spsCodes           =   new Datastore.WebReference.SPSCodes();
            Datastore.WebReference.ProcedurePlan        spsPlan            =   new Datastore.WebReference.ProcedurePlan();
            Datastore.WebReference.ProcedureCodes       procedureCodes     =   new Datastore.WebReference.ProcedureCodes();

            //Group them together and make the data call
             Datastore.RISDataStore.getInstance().loadLookupTable(rpCodes);
            Datastore.RISDataStore.getInstance().loadLookupTable(spsCodes);
            // SPS_PLAN, the table the child item joins through, comes from the ProcedurePlan data
            // set loaded here.
            Datastore.RISDataStore.getInstance().loadLookupTable(spsPlan);

            List<DataSet> dataSets = new List<DataSet>();
            dataSets.Add(rpCodes);
            dataSets.Add(spsCodes);
            dataSets.Add(spsPlan);

            //layout for SPS_CODE 
            string[] spsCodesViewFields =
            {
                spsCodes.SPS_CODE.DESCRIPTIONColumn.ColumnName,
                spsCodes.SPS_CODE.CODEColumn.ColumnName,
                spsCodes.SPS_CODE.ACTIVEColumn.ColumnName,
                spsCodes.SPS_CODE.CODING_SCHEME_KEYColumn.ColumnName
            };
            rpCodes.Dispose ();

            // The child grid mixes three PROCEDURE_CODE columns with USE_AS_DEFAULT and
            // LATERALITY_KEY from the SPS_PLAN table, so its fields come from two tables.
            string[] procedureCodeViewFields =
                {
                    procedureCodes.PROCEDURE_CODE.CODEColumn.ColumnName,
                    procedureCodes.PROCEDURE_CODE.DESCRIPTIONColumn.ColumnName,
                    procedureCodes.PROCEDURE_CODE.ACTIVEColumn.ColumnName,
                    spsPlan.SPS_PLAN.USE_AS_DEFAULTColumn.ColumnName,
                    spsPlan.SPS_PLAN.LATERALITY_KEYColumn.ColumnName
                };

            // The parent item covers SPS_CODE, with null button list and group headers, and
            // DESCRIPTION in both single-column slots. Its one child uses SPS_PLAN's SPS_CODE_KEY
            // and PROCEDURE_CODE_KEY columns to reach PROCEDURE_CODE rows, with true as the last
            // argument, noted as read-only.
            ManagementViewItem spsCodesItem =
             new ManagementViewItem(
                GUIIntercept.ApplyTranslation("SPS Codes", true), typeof(Datastore.WebReference.SPSCodes), 
                spsCodes.SPS_CODE.TableName,
                null,
                null,
                spsCodesViewFields,
                spsCodes.SPS_CODE.DESCRIPTIONColumn.ColumnName, 
                false, 
                spsCodes.SPS_CODE.DESCRIPTIONColumn.ColumnName,
                new ManagementViewSubItem[]
               {
                    new ManagementViewSubItem(
                         GUIIntercept.ApplyTranslation("PPS Codes", true),
                         spsPlan.SPS_PLAN.TableName,
                         spsPlan.SPS_PLAN.SPS_CODE_KEYColumn.ColumnName,
                         typeof(Datastore.WebReference.ProcedureCodes),
                         procedureCodes.PROCEDURE_CODE.TableName,
                         spsPlan.SPS_PLAN.PROCEDURE_CODE_KEYColumn.ColumnName,
                         procedureCodeViewFields,//view this
                         true)//make read-only 
               });
            // Registered before DocumentManagement_Load, which receives only the data sets.
            parentChildExplorer1.AddDocumentMangementItemToArray(spsCodesItem);
            parentChildExplorer1.DocumentManagement_Load(dataSets, false);
        }

       #endregion

      #region Events
      private void parentChildExplorer1_fireDataHasChangedEvent()
      {
          FireDataChange();
      }

      /// <summary>
      /// Unlike the change handler, this passes a clear on as ClearChanges rather than
      /// FireDataChange.
      /// </summary>
      private void parentChildExplorer1_clearChangesEvent()
      {
          ClearChanges();
      }
      #endregion 

      #region Save and Dispose
      /// <summary>
      /// Saves this SPSSuite.  Use IsDirty to determine if a save is
      /// actually needed or not.
      /// 
      /// </summary>
      /// <returns>True if save successfull, False if unsuccessful</returns>
      public override bool Save()
      {
            // Returns the explorer's result, and IsDirty is not checked here.
            return parentChildExplorer1.Save();
      }
   
      protected override void Dispose( bool disposing )
      {
         // InitializeComponent never assigns components, so only the base call below releases
         // anything.
         if( disposing && (components != null) )
         {
            components.Dispose();
         }
         // The base Control.Dispose also disposes child controls, including the explorer.
         base.Dispose( disposing );
      }

      #endregion

      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
          this.parentChildExplorer1 = new ParentChildGrouping.ParentChildExplorer();
          this.SuspendLayout();
          // 
          // parentChildExplorer1
          // 
          this.parentChildExplorer1.Dock = System.Windows.Forms.DockStyle.Fill;
          this.parentChildExplorer1.Location = new System.Drawing.Point(0, 0);
          this.parentChildExplorer1.Name = "parentChildExplorer1";
          this.parentChildExplorer1.Size = new System.Drawing.Size(894, 575);
          this.parentChildExplorer1.TabIndex = 0;
          this.parentChildExplorer1.clearChangesEvent += new ParentChildGrouping.ParentChildExplorer.clearChangesEventHandler(this.parentChildExplorer1_clearChangesEvent);
          this.parentChildExplorer1.fireDataHasChangedEvent += new ParentChildGrouping.ParentChildExplorer.fireDataHasChangedEventHandler(this.parentChildExplorer1_fireDataHasChangedEvent);
          // 
          // SPSSuite
          // 
          this.AccessibleName = "Studio.ProcedureStudyMap.SPSToProcedure";
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
          this.Controls.Add(this.parentChildExplorer1);
          this.DisplayIndex = 330;
          this.DisplayName = "Study (SPS) to Procedure map";
          this.DisplayNameSingular = "Study (SPS) to Procedre map";
          this.GroupName = "Procedure/Study map";
          this.IconImage = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.Study;
          this.Name = "SPSSuite";
          this.Size = new System.Drawing.Size(894, 575);
          this.Load += new System.EventHandler(this.SPSSuite_Load);
          this.ResumeLayout(false);

      }
      #endregion
   }
}
