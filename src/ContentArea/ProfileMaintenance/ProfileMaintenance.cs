/*
 * Lets the user map resource roles to data-window files whose names end in "dwc.xml", storing each
 * mapping under the single PROFILE object type. OnLoad loads the object-relation dataset, binds
 * the role grid and fills the list of DWC names. Selecting one role loads all names into the
 * picker, with the names already related to that role marked as chosen. Picker edits raise a data
 * change. Save creates the role's APP_OBJECT row if it is missing, adds and deletes relation rows
 * to match the picker, writes them back and then reloads the dataset.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Velneto.RISr2.DataWindow.DataWindowBase;
using Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.MultiselectionPicker;
using Velneto.RISr2.DataWindow.FormDesigner.Properties;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.r2Common.Controls;
using System.Data;
using System.Windows.Forms.Design;
using System.Linq;
using System.Collections.Generic;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ProfileMaintenance
{
    public class ProfileMaintenance : ContentAreaBase
    {
        private Infragistics.Win.Misc.UltraGroupBox gbxAllRadiologists;
        private MultiselectionPicker multiselectionPicker1;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugridResourceRoles;
        private Infragistics.Win.Misc.UltraGroupBox gbxAllTranscriptionists;

        /// <summary>
        /// The primary key on the single DWCName column lets Rows.Contains look up by name and
        /// rejects duplicate names. The table holds every name offered by the picker.
        /// </summary>
        private DataTable AllDWCNames = null;
        /// <summary>
        /// CODE of the role in the single selected grid row. Save finds the role's APP_OBJECT by
        /// comparing this value case-insensitively.
        /// </summary>
        string _SelectedRoleCode = null;

        /// <summary>
        /// The APP_OBJECT_TYPE row named PROFILE; its child APP_OBJECT rows stand for roles.
        /// </summary>
        private ObjectRelation.APP_OBJECT_TYPERow _ProfileRow = null;
        /// <summary>
        /// A new instance replaces this on every UpdateAppObjectRowsOfProfiles call, so rows read
        /// from an earlier instance no longer belong to the current dataset.
        /// </summary>
        private ObjectRelation _ObjectRelationDS = null;

        public ProfileMaintenance()
        {
            this.InitializeComponent();

            this.AllDWCNames = new DataTable("DWCNames");
            this.AllDWCNames.Columns.Add("DWCName");
            this.AllDWCNames.PrimaryKey = new DataColumn[] { this.AllDWCNames.Columns[0] };
             

            this.gbxAllTranscriptionists.Text = GUIIntercept.ApplyTranslation("Resource roles");
            this.gbxAllRadiologists.Text = GUIIntercept.ApplyTranslation("Mapped DWC for profile. (Up to 3 DWC)");

            // Replaces the EditAndSelectText action set in InitializeComponent, so a click selects
            // the whole row and fires the select-change handlers below.
            this.ugridResourceRoles.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ugridResourceRoles.BeforeSelectChange += new Infragistics.Win.UltraWinGrid.BeforeSelectChangeEventHandler(this.ugridResourceRoles_BeforeSelectChange);
            this.ugridResourceRoles.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ugridResourceRoles_AfterSelectChange);

            this.multiselectionPicker1.changesMade += new MultiselectionPicker.changedMadeDelegate(multiselectionPicker1_changesMade);
        }

        /// <summary>
        /// Runs before the grid selection moves while edits are pending. Yes saves and clears, and
        /// an exception from Save escapes this handler. No discards the edits. Cancel keeps the
        /// current role.
        /// </summary>
        private void ugridResourceRoles_BeforeSelectChange(object sender, BeforeSelectChangeEventArgs e)
        {
            if (this.HasChanges)
            {
                const string message = "There are unsaved pending changes. Do you want to save them?";
                DialogResult result = MessageBoxCS.Show(message, "Closing", MessageBoxButtons.YesNoCancel, false);
                if (result == DialogResult.No)
                {
                    ClearChanges();
                }
                else if (result == DialogResult.Yes)
                {
                    Save();
                    ClearChanges();
                }
                else if (result == DialogResult.Cancel)
                {
                    // Unmarking the incoming row and cancelling the event leaves the previous role
                    // selected, so the picker still shows its unsaved edits.
                    e.NewSelections.Rows[0].Selected = false;
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Forwards picker edits to the base data-change notification.
        /// </summary>
        void multiselectionPicker1_changesMade()
        {
            FireDataChange();
        }

        public override bool Save()
        {
            try
            {
                // Finds the role's APP_OBJECT under the profile type, ignoring case.
                var profileObjs = _ProfileRow.GetAPP_OBJECTRows().Where(c => String.Compare(c.NAME, this._SelectedRoleCode, true) == 0);

                //if profile role not exists, create one 
                if (!profileObjs.Any())
                {
                    // The new row is written at once and the dataset is reloaded. _ProfileRow then
                    // belongs to the new dataset, so the lookup is repeated to get the role row
                    // from it.
                    ObjectRelation.APP_OBJECTRow p = _ObjectRelationDS.APP_OBJECT.AddAPP_OBJECTRow(-1, _ProfileRow, this._SelectedRoleCode
                                 , System.DateTime.Now, "Y");
                    RISDataStore.getInstance().updateLookupTable(_ObjectRelationDS);

                    this.UpdateAppObjectRowsOfProfiles();
                    profileObjs = _ProfileRow.GetAPP_OBJECTRows().Where(c => String.Compare(c.NAME, this._SelectedRoleCode, true) == 0);
                    //_ProfileRow only contains mapping to profile, nothing else.
                    //pick up the newly created one again using _ProfileRow.
                }
                // Both dictionaries below are keyed by name. ToDictionary throws ArgumentException
                // if the existing relations or the picker rows repeat a name.
                var profileObj = profileObjs.First();
                
                //query currentDWCs
                Dictionary<string, ObjectRelation.APP_OBJECTRow> currentDWC = profileObj.GetAPP_OBJECT_RELATIONRowsByAPP_OBJECT_RELATION_FK1().Select
                    (c => new {p = c.APP_OBJECTRowByAPP_OBJECT_RELATION_FK2, DWCName = c.APP_OBJECTRowByAPP_OBJECT_RELATION_FK2.NAME})
                    .ToDictionary(element=>element.DWCName, element=>element.p);

                //query currents
                Dictionary<String, DataRow> selectedDWC = this.multiselectionPicker1.getSelectedDataDT().Rows.Cast<DataRow>().Select 
                    (c=> new {p=c, DWCName = (string)c[0]})
                    .ToDictionary(element=>element.DWCName, element=>element.p);



                //remove outdated relations
                ObjectRelation.APP_OBJECT_RELATIONRow[] all_relationOfProfile = profileObj.GetAPP_OBJECT_RELATIONRowsByAPP_OBJECT_RELATION_FK1();
                // Relations whose target is no longer picked are removed. Only targets ending in
                // "dwc.xml" are considered, so this role's relations to other objects stay. The
                // join matches on row identity, not on name.
                var outdated_relations = from c in currentDWC
                                join r in all_relationOfProfile
                                on c.Value equals r.APP_OBJECTRowByAPP_OBJECT_RELATION_FK2
                                where
                                !selectedDWC.ContainsKey(c.Key)
                                &&
                                c.Key.ToLower().EndsWith("dwc.xml")
                                select r;
          

                // Adds picked names not yet related, joined to APP_OBJECT rows by exact,
                // case-sensitive name. A picked name with no APP_OBJECT row yields nothing and is
                // skipped. Example: current {A, B} and picked {B, C} add C and delete A.
                var new_relations = from c in selectedDWC 
                                    join j in this._ObjectRelationDS.APP_OBJECT.Cast<ObjectRelation.APP_OBJECTRow>()
                                    on c.Key equals j.NAME
                                    where 
                                    !currentDWC.ContainsKey(c.Key)
                                    select j;

                foreach (var item in new_relations)
                {
                    ObjectRelation.APP_OBJECT_RELATIONRow r1 = _ObjectRelationDS.APP_OBJECT_RELATION.AddAPP_OBJECT_RELATIONRow(profileObj, item, DateTime.Now, "Y");
                }

                foreach (ObjectRelation.APP_OBJECT_RELATIONRow item in outdated_relations)
                {
                    ((DataRow)item).Delete();
                }

                // One update sends both the added and the deleted relation rows.
                RISDataStore.getInstance().updateLookupTable(_ObjectRelationDS);



                this.ClearChanges();
                return (true);
            }
            finally
            {
                // Reloads whether or not the update succeeded. After a failed write, any in-memory
                // additions are dropped and the pane reflects the stored state.
                this.UpdateAppObjectRowsOfProfiles();
            }
        }

        private void ugridResourceRoles_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            
                // Zero or several selected rows unload the picker. With no _ProfileRow, nothing
                // changes.
                if (this.ugridResourceRoles.Selected.Rows.Count == 1)
                {
                    if (_ProfileRow != null)
                    {
                        this._SelectedRoleCode = (string)this.ugridResourceRoles.Selected.Rows[0].Cells["CODE"].Value;
                        var profileObjs = _ProfileRow.GetAPP_OBJECTRows().Where(c => String.Compare(c.NAME, this._SelectedRoleCode, true) == 0); 
                        if (profileObjs.Any())
                        {
                            var profileObj = profileObjs.First();
                            ObjectRelation.APP_OBJECT_RELATIONRow[] app_RELATIONRows = profileObj.GetAPP_OBJECT_RELATIONRowsByAPP_OBJECT_RELATION_FK1();
                            // Clone copies only the schema, giving an empty table with the same
                            // DWCName column and key.
                            DataTable selectedTable = AllDWCNames.Clone();
                            foreach (var item in app_RELATIONRows)
                            {
                                // Only relations to "dwc.xml" objects are shown, matching the
                                // filter Save uses when deleting.
                                if (item.APP_OBJECTRowByAPP_OBJECT_RELATION_FK2.NAME.ToLower().EndsWith("dwc.xml"))
                                selectedTable.Rows.Add(item.APP_OBJECTRowByAPP_OBJECT_RELATION_FK2.NAME);
                            }
                            selectedTable.AcceptChanges();

                            // Passes the full list and the already-mapped subset, both keyed on
                            // the DWCName column.
                            this.multiselectionPicker1.loadData(this.AllDWCNames, selectedTable, new string[] { AllDWCNames.Columns[0].ColumnName }, false, AllDWCNames.Columns[0].ColumnName);
                        }
                        else
                        {
                            // The role has no APP_OBJECT yet, so nothing is preselected. Save
                            // creates the object when the user first saves.
                            DataTable selectedTable = AllDWCNames.Clone();
                            selectedTable.AcceptChanges();

                            this.multiselectionPicker1.loadData(this.AllDWCNames, selectedTable, new string[] { AllDWCNames.Columns[0].ColumnName }, false, AllDWCNames.Columns[0].ColumnName);
                        }
                    }
                }
                else
                {
                    this.multiselectionPicker1.UnloadData();
                }
        }


        /// <summary>
        /// Loads a fresh ObjectRelation dataset and picks its PROFILE type row. First throws
        /// InvalidOperationException when no such row exists. If several exist, the first is taken.
        /// </summary>
        private void UpdateAppObjectRowsOfProfiles()
        {
            this._ObjectRelationDS = new ObjectRelation();
            RISDataStore.getInstance().loadLookupTable(_ObjectRelationDS);

            ObjectRelation ds = this._ObjectRelationDS;

            var selectedOT = ds.APP_OBJECT_TYPE.Cast<ObjectRelation.APP_OBJECT_TYPERow>().Where
                (c => String.Compare(c.NAME, "PROFILE", true) == 0); //system assures there is one record only!
            _ProfileRow = selectedOT.First();

        }

        /// <summary>
        /// Must run before any role is selected, since the select handler needs _ProfileRow and
        /// AllDWCNames.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            UpdateAppObjectRowsOfProfiles();
           
            this.ugridResourceRoles.DataSource = ((ResourceRole)RISDataStore.getInstance().getLookupTable("ResourceRole")).RESOURCE_ROLE;

            //if any new DWC was created and never saved to APP_OBJECT, 
            //make sure it's part of this.AllDWCNames.  
            //since this case is rare, ok to go d/b every time
            ConfigurationFileList cfgDs = (ConfigurationFileList)RISDataStore.getInstance().getLookupTable("ConfigurationFileList");
            // Only visible DataWindow configuration files whose names end in "dwc.xml" are
            // offered. The type is compared ignoring case, and the flag must be exactly "Y".
            var allChildDWCNames = from c in cfgDs.CONFIGURATION_FILE.Cast<ConfigurationFileList.CONFIGURATION_FILERow>()
                                        where c.SHOW_FLAG == "Y"
                                        && String.Compare(c.TYPE, "DataWindow", true) == 0
                                        && c.NAME.ToLower().EndsWith("dwc.xml")
                                        select c.NAME;
            foreach (string newDwc in allChildDWCNames)
            {
                // Checking the key before adding keeps the table free of duplicates across
                // repeated loads. Names are only ever added, never removed.
                if (!this.AllDWCNames.Rows.Contains(newDwc))
                    this.AllDWCNames.Rows.Add(newDwc);
            }
            this.AllDWCNames.AcceptChanges();
        }

        /// <summary>
        /// Ignores fileName and returns a new, unloaded pane.
        /// </summary>
        public override ContentAreaBase Open(string fileName)
        {
            ProfileMaintenance pane = new ProfileMaintenance();
            return pane;
        }


        #region Dispose Override
        /// <summary>
        /// Disposes the designer container only when called from Dispose, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Member Variables

        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.gbxAllRadiologists = new Infragistics.Win.Misc.UltraGroupBox();
            this.multiselectionPicker1 = new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.MultiselectionPicker.MultiselectionPicker();
            this.ugridResourceRoles = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.gbxAllTranscriptionists = new Infragistics.Win.Misc.UltraGroupBox();
            this.SeriesSplitter = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.gbxAllRadiologists)).BeginInit();
            this.gbxAllRadiologists.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugridResourceRoles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbxAllTranscriptionists)).BeginInit();
            this.gbxAllTranscriptionists.SuspendLayout();
            this.SeriesSplitter.Panel1.SuspendLayout();
            this.SeriesSplitter.Panel2.SuspendLayout();
            this.SeriesSplitter.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxAllRadiologists
            // 
            this.gbxAllRadiologists.Controls.Add(this.multiselectionPicker1);
            this.gbxAllRadiologists.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxAllRadiologists.Location = new System.Drawing.Point(0, 0);
            this.gbxAllRadiologists.Name = "gbxAllRadiologists";
            this.gbxAllRadiologists.Size = new System.Drawing.Size(771, 229);
            this.gbxAllRadiologists.TabIndex = 5;
            // 
            // multiselectionPicker1
            // 
            this.multiselectionPicker1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.multiselectionPicker1.Location = new System.Drawing.Point(3, 0);
            this.multiselectionPicker1.Name = "multiselectionPicker1";
            this.multiselectionPicker1.Size = new System.Drawing.Size(765, 226);
            this.multiselectionPicker1.TabIndex = 67;
            // 
            // ugridResourceRoles
            // 
            this.ugridResourceRoles.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.ugridResourceRoles.DisplayLayout.GroupByBox.Hidden = true;
            this.ugridResourceRoles.DisplayLayout.MaxColScrollRegions = 1;
            this.ugridResourceRoles.DisplayLayout.MaxRowScrollRegions = 1;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugridResourceRoles.DisplayLayout.Override.ActiveCellAppearance = appearance1;
            appearance2.BackColor = System.Drawing.SystemColors.Highlight;
            appearance2.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugridResourceRoles.DisplayLayout.Override.ActiveRowAppearance = appearance2;
            this.ugridResourceRoles.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.ugridResourceRoles.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ugridResourceRoles.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugridResourceRoles.DisplayLayout.Override.ExpansionIndicator = Infragistics.Win.UltraWinGrid.ShowExpansionIndicator.Never;
            this.ugridResourceRoles.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ugridResourceRoles.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.ugridResourceRoles.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugridResourceRoles.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.ugridResourceRoles.DisplayLayout.Override.SummaryDisplayArea = Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.None;
            this.ugridResourceRoles.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.RowsAndCells;
            this.ugridResourceRoles.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.None;
            this.ugridResourceRoles.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.Vertical;
            this.ugridResourceRoles.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.ugridResourceRoles.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugridResourceRoles.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.ugridResourceRoles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugridResourceRoles.Location = new System.Drawing.Point(3, 0);
            this.ugridResourceRoles.Name = "ugridResourceRoles";
            this.ugridResourceRoles.Size = new System.Drawing.Size(765, 320);
            this.ugridResourceRoles.TabIndex = 5;
            // 
            // gbxAllTranscriptionists
            // 
            this.gbxAllTranscriptionists.Controls.Add(this.ugridResourceRoles);
            this.gbxAllTranscriptionists.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxAllTranscriptionists.Location = new System.Drawing.Point(0, 0);
            this.gbxAllTranscriptionists.Name = "gbxAllTranscriptionists";
            this.gbxAllTranscriptionists.Size = new System.Drawing.Size(771, 323);
            this.gbxAllTranscriptionists.TabIndex = 2;
            // 
            // SeriesSplitter
            // 
            this.SeriesSplitter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SeriesSplitter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.SeriesSplitter.Location = new System.Drawing.Point(0, 0);
            this.SeriesSplitter.Name = "SeriesSplitter";
            this.SeriesSplitter.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // SeriesSplitter.Panel1
            // 
            this.SeriesSplitter.Panel1.Controls.Add(this.gbxAllTranscriptionists);
            this.SeriesSplitter.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.SeriesSplitter.Panel1MinSize = 200;
            // 
            // SeriesSplitter.Panel2
            // 
            this.SeriesSplitter.Panel2.Controls.Add(this.gbxAllRadiologists);
            this.SeriesSplitter.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.SeriesSplitter.Panel2MinSize = 100;
            this.SeriesSplitter.Size = new System.Drawing.Size(775, 564);
            this.SeriesSplitter.SplitterDistance = 327;
            this.SeriesSplitter.TabIndex = 10;
            // 
            // ProfileMaintenance
            // 
            this.AccessibleName = "Studio.ConfigData.ProfileMaintenance";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SeriesSplitter);
            this.DisplayName = "Profile Maintenance";
            this.DisplayNameSingular = "Profile Maintenance";
            this.GroupName = "Config/Data";
            this.IconImage = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.ResourceToStudy;
            this.Name = "ProfileMaintenance";
            this.Size = new System.Drawing.Size(778, 567);
            ((System.ComponentModel.ISupportInitialize)(this.gbxAllRadiologists)).EndInit();
            this.gbxAllRadiologists.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugridResourceRoles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbxAllTranscriptionists)).EndInit();
            this.gbxAllTranscriptionists.ResumeLayout(false);
            this.SeriesSplitter.Panel1.ResumeLayout(false);
            this.SeriesSplitter.Panel2.ResumeLayout(false);
            this.SeriesSplitter.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Horizontal split with the role grid in the top panel and the DWC picker in the bottom
        /// one.
        /// </summary>
        private System.Windows.Forms.SplitContainer SeriesSplitter;
    }
}
