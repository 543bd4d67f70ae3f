/*
 * Shows protocol tables as parent rows, with their SPS codes as child rows, in one
 * ParentChildExplorer that fills the control. InitializeComponent creates the explorer and wires
 * its events. The Load handler then fetches ProtocolTable and SPSCodes lookup data through
 * RISDataStore.getInstance(), describes the grid in a ManagementViewItem, registers it and passes
 * both data sets to the explorer. Edits and clears in the explorer are reported through
 * FireDataChange, and Save is delegated to the explorer, which holds the editing state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Velneto.RISr2.r2Common;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.RPCodeMaint
{
    public class ProtocolTableMap : ContentAreaBase
    {
        #region   Class level declarations
        /// <summary>
        /// Created in InitializeComponent. The Load handler and Save call it without a null check,
        /// so InitializeComponent has to run first.
        /// </summary>
        private ParentChildGrouping.ParentChildExplorer parentChildExplorer1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constructors/Destructor
        public ProtocolTableMap()
            : base()
        {
            InitializeComponent();
            this.ShowInSolutionExplorer = false;
        }
        #endregion 

        #region Component Designer generated code

        /// <summary>
        /// Opens this ProtocalTableSuite.  
        /// 
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public override ContentAreaBase Open(string fileName)
        {
            // The file name is ignored. Each call returns a new instance, and its grid stays empty
            // until that instance's Load event fires.
            ContentAreaBase a = new ProtocolTableMap();

            return a;
        }
        
        /// <summary>
        /// Runs on the Load event in this order: lookup data is fetched, column names are read from
        /// the typed data sets, the layout item is registered, and only then is the data handed to
        /// the explorer.
        /// </summary>
        private void ProtocalTableSuite_Load(object sender, EventArgs e)
        {
            Datastore.WebReference.ProtocolTable protocolTable = new Datastore.WebReference.ProtocolTable();
            Datastore.WebReference.SPSCodes spsCodes = new Datastore.WebReference.SPSCodes();
            
            //Group them together and make the data call
            Datastore.RISDataStore.getInstance().loadLookupTable(protocolTable);
            // Both loads go through the instance from getInstance, and the same data set objects
            // are then put into dataSets for the explorer.
            Datastore.RISDataStore.getInstance().loadLookupTable(spsCodes);

            List<DataSet> dataSets = new List<DataSet>();
            dataSets.Add(protocolTable);
            dataSets.Add(spsCodes);

            string[] protocolTableViewFields =
                {
                    protocolTable.PROTOCOL_TABLE.TABLE_NAMEColumn.ColumnName,
                    protocolTable.PROTOCOL_TABLE.MAIN_TABLE_NAMEColumn.ColumnName
                };
            protocolTable.Dispose();

            string[] spsCodeViewFields =
                {
                    spsCodes.SPS_CODE.CODEColumn.ColumnName,
                    spsCodes.SPS_CODE.DESCRIPTIONColumn.ColumnName
                };

            string[] parentOnlyButtons = 
            { 
                protocolTable.PROTOCOL_TABLE.MAIN_TABLE_NAMEColumn.ColumnName, // copy button 
                protocolTable.PROTOCOL_TABLE.MAIN_TABLE_NAMEColumn.ColumnName // new button 
            };

            //Groupings for parent and child HeaderText in the layout of the DataGrid
            string[] GroupHeaders =
                {
                    "SPS/PPS",
                    "REQUESTED_PROCEDURE"
                };

            // PROTOCOL_TABLE rows are the parents, with TABLE_NAME passed in both single-column
            // slots. The one child item reaches SPS_CODE rows through the
            // PROTOCOL_TABLE_X_SPS_CODE table's PROTOCOL_TABLE_KEY and SPS_CODE_KEY columns.
            // Titles pass through GUIIntercept.ApplyTranslation before they are shown.
            ParentChildGrouping.ManagementViewItem protocolTableItem =
                new ParentChildGrouping.ManagementViewItem(
                GUIIntercept.ApplyTranslation("Protocol Tables", true), 
                typeof(Datastore.WebReference.ProtocolTable), 
                protocolTable.PROTOCOL_TABLE.TableName,
                parentOnlyButtons, // new, copy buttons
                GroupHeaders, // group header text
                protocolTableViewFields,
                protocolTable.PROTOCOL_TABLE.TABLE_NAMEColumn.ColumnName, 
                false, 
                protocolTable.PROTOCOL_TABLE.TABLE_NAMEColumn.ColumnName,

                new ParentChildGrouping.ManagementViewSubItem[]
                {//Child Table #1
                    new ParentChildGrouping.ManagementViewSubItem(
                        GUIIntercept.ApplyTranslation("SPS Codes", true),
                        protocolTable.PROTOCOL_TABLE_X_SPS_CODE.TableName,
                        protocolTable.PROTOCOL_TABLE_X_SPS_CODE.PROTOCOL_TABLE_KEYColumn.ColumnName,
                        typeof(Datastore.WebReference.SPSCodes),
                        spsCodes.SPS_CODE.TableName,
                        protocolTable.PROTOCOL_TABLE_X_SPS_CODE.SPS_CODE_KEYColumn.ColumnName,
                        spsCodeViewFields,//view this
                        false //make child table editable
                        )
                });
            // The item is registered before DocumentManagement_Load, which takes only the data
            // sets, so the layout reaches the explorer through this call alone.
            parentChildExplorer1.AddDocumentMangementItemToArray(protocolTableItem);
            
            parentChildExplorer1.DocumentManagement_Load(dataSets, false);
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
        /// Saves this ProtocalTableSuite.  Use IsDirty to determine if a save is
        /// actually needed or not.
        /// 
        /// </summary>
        /// <returns>True if save successfull, False if unsuccessful</returns>
        public override bool Save()
        {
            // Returns the explorer's result, and nothing here checks IsDirty before saving.
            return parentChildExplorer1.Save();
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and this branch is
            // skipped.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Control.Dispose also disposes child controls, including the explorer.
            base.Dispose(disposing);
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
            // ProtocolTableMap
            // 
            this.AccessibleName = "Studio.ProcedureStudyMap.StudyToProtocolRetrievalMap";
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.parentChildExplorer1);
            this.DisplayIndex = 350;
            this.DisplayName = "Study to Protocol retrieval map";
            this.DisplayNameSingular = "Study to Protocol retrieval map";
            this.GroupName = "Procedure/Study map";
            this.Name = "ProtocolTableMap";
            this.Size = new System.Drawing.Size(849, 575);
            this.Load += new System.EventHandler(this.ProtocalTableSuite_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
