/*
 * Shows RP codes as parent rows, with their SPS codes as child rows marked read-only, in one
 * ParentChildExplorer that fills the control. The Load handler fetches RPCodes, SPSCodes and
 * ProcedurePlan lookup data through RISDataStore.getInstance(). It then describes the grid in a
 * ManagementViewItem, registers that item and passes all three data sets to the explorer. The
 * explorer's change and clear events both surface as FireDataChange, and Save writes through the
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
    public class RPSuite : ContentAreaBase
   {
        #region Class level declarations
        /// <summary>
        /// Created in InitializeComponent and used by Load and Save without a null check.
        /// </summary>
        private ParentChildGrouping.ParentChildExplorer parentChildExplorer1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constructors/Destructor
        public RPSuite()
            : base()
        {
            InitializeComponent();
            this.ShowInSolutionExplorer = false;
        }
        #endregion 

        #region Component Designer generated code
       /// <summary>
        /// Opens this RPSuite.  
        /// 
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public override ContentAreaBase Open(string fileName)
        {
            // Ignores the file name and returns a new instance, whose grid is filled only when
            // that instance's Load event fires.
            ContentAreaBase a = new RPSuite();

            return a;
        }
        
        /// <summary>
        /// All three data sets are loaded before any layout is built, and the item is registered
        /// before DocumentManagement_Load is called with the data.
        /// </summary>
        private void RPSuite_Load(object sender, EventArgs e)
       {
          Datastore.WebReference.RPCodes               rpCodes       =   new Datastore.WebReference.RPCodes();
          Datastore.WebReference.SPSCodes               spsCodes       =   new Datastore.WebReference.SPSCodes();
          Datastore.WebReference.ProcedurePlan   rpPlan =   new Datastore.WebReference.ProcedurePlan();

          /*******************************************************************************
          *******  Get all Lookup Tables, group them together and make the data call  *****
          *******************************************************************************/
          Datastore.RISDataStore.getInstance().loadLookupTable(rpCodes);
          Datastore.RISDataStore.getInstance().loadLookupTable(spsCodes);
          // ProcedurePlan is loaded although no grid shows its columns. Its RP_PLAN table supplies
          // the RP_CODE_KEY and SPS_CODE_KEY columns that the child item uses to tie RP codes to
          // SPS codes.
          Datastore.RISDataStore.getInstance().loadLookupTable(rpPlan);
          #region RP_PLAN    RP Codes-> RP Plan -> Procedure Plan -> SPS Codes
          /**********Part 1************
          *** layout for RpCodes Grid
          ***********************************/
          List<DataSet> dataSets = new List<DataSet>();
          // The list holds every data set whose tables the layout names: RP_CODE, RP_PLAN and
          // SPS_CODE.
          dataSets.Add(rpCodes);
          dataSets.Add(spsCodes);
          dataSets.Add(rpPlan);

          // Seven columns are shown for each RP code row. The first, DESCRIPTION, is also passed
          // in both single-column slots of the parent item.
          string[] rpCodesViewFields =
              {
                  rpCodes.RP_CODE.DESCRIPTIONColumn.ColumnName,
                  rpCodes.RP_CODE.CODEColumn.ColumnName,
                  rpCodes.RP_CODE.VIEW_ONLYColumn.ColumnName,
                  rpCodes.RP_CODE.ACTIVEColumn.ColumnName,
                    rpCodes.RP_CODE.SORT_ORDERColumn.ColumnName,
                    rpCodes.RP_CODE.MAX_NUMBER_OF_SPSColumn.ColumnName,
                    rpCodes.RP_CODE.CODING_SCHEME_KEYColumn.ColumnName
              };
          rpCodes.Dispose();

         /**********Part 2************
         ** layout for SPSCodes Grid
         **********************************/
             string[] spsCodeViewFields =
             {
                 spsCodes.SPS_CODE.CODEColumn.ColumnName,
                 spsCodes.SPS_CODE.DESCRIPTIONColumn.ColumnName,
                 spsCodes.SPS_CODE.ACTIVEColumn.ColumnName
             };

         /**********Part 3************
         ** finally assemble all layouts
         **********************************/
              ManagementViewItem rpPlanItem =
                new ManagementViewItem(
                    GUIIntercept.ApplyTranslation("RP Codes", true), 
                    typeof(Datastore.WebReference.RPCodes), 
                    rpCodes.RP_CODE.TableName,
                    null,
                    null,
                    rpCodesViewFields,
                    rpCodes.RP_CODE.DESCRIPTIONColumn.ColumnName, 
                    false, 
                    rpCodes.RP_CODE.DESCRIPTIONColumn.ColumnName,
                    new ManagementViewSubItem[]
               {
                    new ManagementViewSubItem(
                         GUIIntercept.ApplyTranslation("SPS Codes", true),
                         rpPlan.RP_PLAN.TableName,
                         rpPlan.RP_PLAN.RP_CODE_KEYColumn.ColumnName,
                         typeof(Datastore.WebReference.SPSCodes), 
                         spsCodes.SPS_CODE.TableName,
                         rpPlan.RP_PLAN.SPS_CODE_KEYColumn.ColumnName,
                         spsCodeViewFields,//view this
                         true)//make read-only 
               });
            // rpPlanItem passes null for both the button list and the group headers. Its single
            // child links through RP_PLAN, with true as the last argument, which is noted as
            // read-only. The item is registered before DocumentManagement_Load receives the data
            // sets.
            parentChildExplorer1.AddDocumentMangementItemToArray(rpPlanItem);
            parentChildExplorer1.DocumentManagement_Load(dataSets, false);

         #endregion RP_PLAN
      }

       #endregion

      #region Events
      private void parentChildExplorer1_fireDataHasChangedEvent()
      {
          FireDataChange();
      }

      /// <summary>
      /// A clear also goes through FireDataChange, the same path as an edit.
      /// </summary>
      private void parentChildExplorer1_clearChangesEvent()
      {
          FireDataChange();
      }
      #endregion 

      #region Save and Dispose
      /// <summary>
      /// Saves this RPSuite.  Use IsDirty to determine if a save is
      /// actually needed or not.
      /// 
      /// </summary>
      /// <returns>True if save successfull, False if unsuccessful</returns>
      public override bool Save()
      {
            // Returns the explorer's result, and nothing here checks IsDirty first.
            return parentChildExplorer1.Save();
      }
   
      protected override void Dispose( bool disposing )
      {
         // InitializeComponent never assigns components, so this branch is skipped and only the
         // base call releases resources.
         if( disposing && (components != null) )
         {
            components.Dispose();
         }
         // Control.Dispose in the base chain also disposes child controls such as the explorer.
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
          this.parentChildExplorer1.Size = new System.Drawing.Size(849, 575);
          this.parentChildExplorer1.TabIndex = 0;
          this.parentChildExplorer1.clearChangesEvent += new ParentChildGrouping.ParentChildExplorer.clearChangesEventHandler(this.parentChildExplorer1_clearChangesEvent);
          this.parentChildExplorer1.fireDataHasChangedEvent += new ParentChildGrouping.ParentChildExplorer.fireDataHasChangedEventHandler(this.parentChildExplorer1_fireDataHasChangedEvent);
          // 
          // RPSuite
          // 
          this.AccessibleName = "Studio.ProcedureStudyMap.RPMap";
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
          this.Controls.Add(this.parentChildExplorer1);
          this.DisplayIndex = 310;
          this.DisplayName = "Study Group (RP) map";
          this.DisplayNameSingular = "Study Group (RP) map";
          this.GroupName = "Procedure/Study map";
          this.IconImage = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.RP1;
          this.Name = "RPSuite";
          this.Size = new System.Drawing.Size(849, 575);
          this.Load += new System.EventHandler(this.RPSuite_Load);
          this.ResumeLayout(false);

      }
      #endregion
   }
}
