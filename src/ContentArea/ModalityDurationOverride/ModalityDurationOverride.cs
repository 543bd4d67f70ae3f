/*
 * Maintains a table of per-study, per-modality duration overrides in an editable grid. Load
 * fetches the study (SPS code) and modality lookup tables, loads the override dataset, clears its
 * relations and binds a view of its current rows to the grid; InitializeLayout then attaches value
 * lists so the two key columns show study descriptions and modality codes. Cell edits reach
 * ValidateDataRowCell through ColumnChanging handlers, which set per-column errors, re-enable the
 * add menu items on a good value and call FireDataChange only when no bound row still has errors.
 * Context menu items add one row, add many through a dialog, or remove rows, and Save writes and
 * reloads the dataset. A static event lets other code filter the grid by modality or by study.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.SiteDatasets;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Util;
using Velneto.RISr2.r2Common.Controls;
using Infragistics.Win.Misc;
using Velneto.RISr2.r2Common.Utils.DataSet;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.Lib.util;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ModalityDurationOverride
{
    public partial class ModalityDurationOverride : ContentAreaBase
    {
        /// <summary>
        /// Copy of the override dataset's relations, taken in Load just before they are cleared.
        /// </summary>
        private DataRelation[] wRelationCollection;

        private UltraGroupBox ugbDUrationOverride;
        private UltraGrid ugModalityDurationOverride;
        private ContextMenuStrip contextMenuStudies;
        private ToolStripMenuItem menuItemEditStudies;
        private ToolStripMenuItem menuItemAddSingle;
        private ToolStripMenuItem menuItemDeleteModality;
        
        /// <summary>
        /// Replaced in Load by the datastore's shared lookup tables; these initial instances only
        /// supply DataSetName as the lookup key.
        /// </summary>
        private SPSCodes mdsSpsCodes = new SPSCodes();
        private Modality mdsModality = new Modality(); 
        /// <summary>
        /// Loaded in place on Load and again after each Save; its MODALITY_DURATION_OVERRIDE table
        /// backs the grid through a DataView.
        /// </summary>
        private ModalityDuration mdsDurationOverrides = new ModalityDuration();

        /// <summary>
        /// True only while menuItemAddSingle creates a new grid row, so both ColumnChanging
        /// handlers skip validation for values set during that call.
        /// </summary>
        private bool mbAdding = false;
        private bool mbError = false;
        private bool mbClassError = false;

        public ModalityDurationOverride()
        {
            InitializeComponent();
        }

        /// <summary>
        /// fileName is ignored; each call returns a new instance that fetches its own data in its
        /// Load handler.
        /// </summary>
        public override ContentAreaBase Open(string fileName)
        {
            // No need to open a file
            return new ModalityDurationOverride();
        }

        private void ModalityDurationOverride_Load(object sender, EventArgs e)
        {
            mdsSpsCodes = (SPSCodes)Datastore.RISDataStore.getInstance().getLookupTable(mdsSpsCodes.DataSetName);
            mdsModality = (Modality)Datastore.RISDataStore.getInstance().getLookupTable(mdsModality.DataSetName);

            Datastore.RISDataStore.getInstance().loadLookupTable(mdsDurationOverrides);

            // save the relations since they will need to be added back later
            // when we do updates to this dataset
            wRelationCollection = new DataRelation[mdsDurationOverrides.Relations.Count];
            mdsDurationOverrides.Relations.CopyTo(wRelationCollection, 0);

            // remove relations before updating grid so that when we update grid
            // we don't change parent and look not both on the same object
            mdsDurationOverrides.Relations.Clear();

            ugModalityDurationOverride.DisplayLayout.GroupByBox.Hidden = true;
            ugModalityDurationOverride.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;

            // An empty filter and sort with CurrentRows means rows marked Deleted drop out of the
            // grid while staying in the table until Save.
            DataView dv = new DataView(
                mdsDurationOverrides.MODALITY_DURATION_OVERRIDE,
                "",
                "",
                DataViewRowState.CurrentRows);

            // Routes every column change on the override table to validation; InitializeLayout and
            // Save register a second handler with the same body.
            EventHelper.RegisterEvent(mdsDurationOverrides.MODALITY_DURATION_OVERRIDE, "ColumnChanging",
                new DataColumnChangeEventHandler(this.MODALITY_DURATION_OVERRIDE_ColumnChanging));
           
            ugModalityDurationOverride.DataSource = dv;

            // Nothing in this class removes this subscription to the static event, which is why
            // the handler checks IsDisposed.
            DisplayFilterLocation += ModalityDurationOverride_DisplayFilterLocation;
        }

        private void ugModalityDurationOverride_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            StandardUltraGridLayout.ApplyGridColumnResizeProperties(ugModalityDurationOverride);

            // The Study column lists SPS_CODE descriptions sorted alphabetically; no ValueMember
            // is set on this list.
            BindableValueList bvlStudyTypes = new BindableValueList();

            DataView studyTypeDataView = new DataView(
                mdsSpsCodes.SPS_CODE,
                "",
                mdsSpsCodes.SPS_CODE.DESCRIPTIONColumn.ColumnName,
                DataViewRowState.CurrentRows);

            bvlStudyTypes.DataSource = studyTypeDataView;
            bvlStudyTypes.DisplayMember = mdsSpsCodes.SPS_CODE.DESCRIPTIONColumn.ColumnName;
            bvlStudyTypes.BindingContext = BindingContext;

            // setup the modality value list  
            BindableValueList bvlModalities = new BindableValueList();
            // Modality choices come from a custom lookup table rather than mdsModality, but are
            // read with the MODALITY table's column names: CODE is shown and MODALITY_KEY is
            // stored.
            DataTable dtModality = r2Common.Utils.DataSet.ModalityLocation.GetCustomModalityLookupTable();

            DataView modalityDataView = new DataView(dtModality,
                "",
                mdsModality.MODALITY.CODEColumn.ColumnName,
                DataViewRowState.CurrentRows);

            bvlModalities.DataSource = modalityDataView;
            bvlModalities.DisplayMember = mdsModality.MODALITY.CODEColumn.ColumnName;
            bvlModalities.ValueMember = mdsModality.MODALITY.MODALITY_KEYColumn.ColumnName;
            bvlModalities.BindingContext = BindingContext;

            // The surrogate key and timestamp stay hidden; Study and Modality move to visible
            // positions 1 and 2, and DropDownList style limits them to values in their lists.
            e.Layout.Bands[0].Columns[mdsDurationOverrides.MODALITY_DURATION_OVERRIDE.MODALITY_OVERRIDE_KEYColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[mdsDurationOverrides.MODALITY_DURATION_OVERRIDE.LAST_UPDATEDColumn.ColumnName].Hidden = true;

            e.Layout.Bands[0].Columns[mdsDurationOverrides.MODALITY_DURATION_OVERRIDE.SPS_CODE_KEYColumn.ColumnName].ValueList = bvlStudyTypes;
            e.Layout.Bands[0].Columns[mdsDurationOverrides.MODALITY_DURATION_OVERRIDE.SPS_CODE_KEYColumn.ColumnName].Header.Caption = "Study";
            e.Layout.Bands[0].Columns[mdsDurationOverrides.MODALITY_DURATION_OVERRIDE.SPS_CODE_KEYColumn.ColumnName].Header.VisiblePosition = 1;
            e.Layout.Bands[0].Columns[mdsDurationOverrides.MODALITY_DURATION_OVERRIDE.SPS_CODE_KEYColumn.ColumnName].Style = ColumnStyle.DropDownList;

            e.Layout.Bands[0].Columns[mdsDurationOverrides.MODALITY_DURATION_OVERRIDE.MODALITY_KEYColumn.ColumnName].ValueList = bvlModalities;
            e.Layout.Bands[0].Columns[mdsDurationOverrides.MODALITY_DURATION_OVERRIDE.MODALITY_KEYColumn.ColumnName].Header.Caption = "Modality";
            e.Layout.Bands[0].Columns[mdsDurationOverrides.MODALITY_DURATION_OVERRIDE.MODALITY_KEYColumn.ColumnName].Header.VisiblePosition = 2;
            e.Layout.Bands[0].Columns[mdsDurationOverrides.MODALITY_DURATION_OVERRIDE.MODALITY_KEYColumn.ColumnName].Style = ColumnStyle.DropDownList;

            e.Layout.Bands[0].Columns[mdsDurationOverrides.MODALITY_DURATION_OVERRIDE.DURATIONColumn.ColumnName].Header.Caption = "Duration";

            StandardUltraGridLayout.PerformColumnAutoResize(ugModalityDurationOverride);

            EventHelper.RegisterEvent(mdsDurationOverrides.MODALITY_DURATION_OVERRIDE, "ColumnChanging",
               new DataColumnChangeEventHandler(this.MODALITY_OVERRIDE_ColumnChanging));
        }

        /// <summary>
        /// Registered in Load; runs the same check as MODALITY_OVERRIDE_ColumnChanging and is
        /// skipped while a row is being added.
        /// </summary>
        private void MODALITY_DURATION_OVERRIDE_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            if (!mbAdding)
            {
                this.ValidateDataRowCell(e.Row, e.Column, e.ProposedValue);
            }
        }

        /// <summary>
        /// Registered in InitializeLayout and again after each Save.
        /// </summary>
        private void MODALITY_OVERRIDE_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            if (!mbAdding)
            {
                this.ValidateDataRowCell(e.Row, e.Column, e.ProposedValue);
            }
        }

        /// <summary>
        /// Checks a proposed value for the study key, modality key or duration column; any other
        /// column passes through with no check. A bad value gets a column error and a call to
        /// ClearChanges; a good value clears that column's error, enables the add menu items and,
        /// if no grid row has any error left, calls FireDataChange.
        /// </summary>
        private void ValidateDataRowCell(DataRow row, DataColumn column, Object value)
        {
            // DBNull becomes an empty string here, so a cleared cell takes the "Is Required"
            // branch.
            string sValue = value.ToString();

            bool hasErrors = false;

            // Study key must be present, numeric and above zero: "0" gives "Must be greater than
            // 0.", "abc" gives "Must be a valid number." and "12" passes.
            if (column.ColumnName == mdsDurationOverrides.MODALITY_DURATION_OVERRIDE.SPS_CODE_KEYColumn.ColumnName)
            {
                decimal validationConfidence = 0;
                if (sValue.Length == 0)
                {
                    row.SetColumnError(column, "Is Required");
                    ClearChanges();
                }
                else if (!decimal.TryParse(sValue, out validationConfidence))
                {
                    row.SetColumnError(column, "Must be a valid number.");
                    ClearChanges();
                }
                else if (decimal.TryParse(sValue, out validationConfidence))
                {
                    if (validationConfidence <= 0)
                    {
                        row.SetColumnError(column, "Must be greater than 0.");
                        ClearChanges();
                    }
                    else
                    {
                        row.SetColumnError(column, "");
                        enable_buttons();
                        // Any error on any column of any bound row, including other columns of
                        // this same row, holds back FireDataChange.
                        for (int i = 0; i < this.ugModalityDurationOverride.Rows.Count; i++)
                        {
                            DataRowView dd = (DataRowView)this.ugModalityDurationOverride.Rows[i].ListObject;
                            DataRow dr = dd.Row;
                            if (dr.HasErrors)
                            {
                                hasErrors = true;
                                break;
                            }
                        }
                        if (!hasErrors)
                            this.FireDataChange();
                    }
                }
            }
            // Modality key follows the same three rules as the study key.
            if (column.ColumnName == mdsDurationOverrides.MODALITY_DURATION_OVERRIDE.MODALITY_KEYColumn.ColumnName)
            {
                decimal validationConfidence = 0;
                if (sValue.Length == 0)
                {
                    row.SetColumnError(column, "Is Required");
                    ClearChanges();
                }
                else if (!decimal.TryParse(sValue, out validationConfidence))
                {
                    row.SetColumnError(column, "Must be a valid number.");
                    ClearChanges();
                }
                else if (decimal.TryParse(sValue, out validationConfidence))
                {
                    if (validationConfidence <= 0)
                    {
                        row.SetColumnError(column, "Must be greater than 0.");
                        ClearChanges();
                    }
                    else
                    {
                        row.SetColumnError(column, "");
                        enable_buttons();
                        for (int i = 0; i < this.ugModalityDurationOverride.Rows.Count; i++)
                        {
                            DataRowView dd = (DataRowView)this.ugModalityDurationOverride.Rows[i].ListObject;
                            DataRow dr = dd.Row;
                            if (dr.HasErrors)
                            {
                                hasErrors = true;
                                break;
                            }
                        }
                        if (!hasErrors)
                            this.FireDataChange();
                    }
                }
            }
            // Duration must be above 0 and at most 1439: 0 and 1440 both fail, while 1439 passes
            // despite the wording of its error text.
            if (column.ColumnName == mdsDurationOverrides.MODALITY_DURATION_OVERRIDE.DURATIONColumn.ColumnName)
            {
                decimal validationDuration = 0;
                if (sValue.Length == 0)
                {
                    row.SetColumnError(column, "Is Required");
                    ClearChanges();
                }
                else if (!decimal.TryParse(sValue, out validationDuration))
                {
                    row.SetColumnError(column, "Must be a valid number.");
                    ClearChanges();
                }
                else if (decimal.TryParse(sValue, out validationDuration))
                {
                    if (validationDuration <= 0)
                    {
                        row.SetColumnError(column, "Must be greater than 0.");
                        ClearChanges();
                    }
                    //Ensure that the user entered duration is a valid SQL smallint. Upper limit of 1439, to account for 1 day.
                    else if (validationDuration > 1439)
                    {
                        row.SetColumnError(column, "Must be less than 1439.");
                        ClearChanges();
                    }
                    else
                    {
                        row.SetColumnError(column, "");
                        enable_buttons();
                        for (int i = 0; i < this.ugModalityDurationOverride.Rows.Count; i++)
                        {
                            DataRowView dd = (DataRowView)this.ugModalityDurationOverride.Rows[i].ListObject;
                            DataRow dr = dd.Row;
                            if (dr.HasErrors)
                            {
                                hasErrors = true;
                                break;
                            }
                        }
                        if (!hasErrors)
                            this.FireDataChange();
                    }
                }
            }
        }

        /// <summary>
        /// Only the two add items are toggled; Remove stays enabled throughout.
        /// </summary>
        private void enable_buttons()
        {
            menuItemAddSingle.Enabled = true;
            menuItemEditStudies.Enabled = true;
        }
        private void disable_buttons()
        {
            menuItemAddSingle.Enabled = false;
            menuItemEditStudies.Enabled = false;
        }
        /// <summary>
        /// Returns false without writing when the grid check fails. Otherwise pushes the table's
        /// changes through the datastore, reloads the same dataset in place and registers the
        /// validation handler again.
        /// </summary>
        public override bool Save()
        {
            if (!LookupDatasets.IsValid(ugModalityDurationOverride))
            {
                return false;
            }

            Datastore.RISDataStore.getInstance().updateLookupTable(mdsDurationOverrides);
            Datastore.RISDataStore.getInstance().loadLookupTable(mdsDurationOverrides);

            EventHelper.RegisterEvent(mdsDurationOverrides.MODALITY_DURATION_OVERRIDE, "ColumnChanging",
               new DataColumnChangeEventHandler(this.MODALITY_OVERRIDE_ColumnChanging));

            return true;
        }

        private void menuItemAddSingle_Click(object sender, EventArgs e)
        {
            // Refuses to add while the active row lacks a modality, study or duration; the check
            // applies only when the active row's index is above 0.
            if(ugModalityDurationOverride.ActiveRow != null  && ugModalityDurationOverride.ActiveRow.Index > 0)
            {
                UltraGridRow ugr = ugModalityDurationOverride.ActiveRow;
                    if(ugr.Cells[mdsDurationOverrides.MODALITY_DURATION_OVERRIDE.MODALITY_KEYColumn.ColumnName].Value == DBNull.Value
                        || ugr.Cells[mdsDurationOverrides.MODALITY_DURATION_OVERRIDE.SPS_CODE_KEYColumn.ColumnName].Value == DBNull.Value
                        || ugr.Cells[mdsDurationOverrides.MODALITY_DURATION_OVERRIDE.DURATIONColumn.ColumnName].Value == DBNull.Value)
                {
                    MessageBoxCS.Show("Please complete current work before continuing.", "Vue RIS");
                    return;
                }
            }
            // AddNew runs with validation off; the add items then stay disabled until a valid
            // value passes ValidateDataRowCell or BeforeCellDeactivate finds the left cell filled.
            mbAdding = true;
            ugModalityDurationOverride.Rows.Band.AddNew();
            mbAdding = false;
            disable_buttons();
            this.ugModalityDurationOverride.Focus();
            // The new row is taken to be the last grid row; focus moves to its cell at index 3 and
            // the grid enters edit mode there.
            ugModalityDurationOverride.Rows[ugModalityDurationOverride.Rows.Count - 1].Activate();
            ugModalityDurationOverride.Rows[ugModalityDurationOverride.Rows.Count - 1].Cells[3].Activate();
            ugModalityDurationOverride.Select();            
            ugModalityDurationOverride.PerformAction(UltraGridAction.EnterEditMode, false, true);
        }

        private void menuItemDeleteModality_Click(object sender, EventArgs e)
        {
            // With nothing selected, the active row is selected instead; with no active row, or if
            // selecting throws, the click does nothing.
            if (ugModalityDurationOverride.Selected.Rows.Count == 0)
            {
                try
                {
                    if (ugModalityDurationOverride.ActiveRow != null)
                    {
                        ugModalityDurationOverride.Selected.Rows.Add(ugModalityDurationOverride.ActiveRow);
                    }
                    else
                    {
                        return;
                    }
                }
                catch { return; }
            }
            if (MessageBoxCS.Show("Are you sure you want to remove this row(s)?", "Remove", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Several selected rows are deleted through the grid with its own prompt turned
                // off, since the user has already confirmed above.
                if (this.ugModalityDurationOverride.Selected.Rows.Count > 1)
                {
                    ugModalityDurationOverride.DeleteSelectedRows(false);
                }
                else
                {
                    // A single row is handled through its DataRow: one already Deleted is left
                    // alone, and a Detached row, not yet added to the table, is first removed
                    // through the grid and mbError cleared.
                    DataRowView drv = this.ugModalityDurationOverride.ActiveRow.ListObject as DataRowView;

                    if (drv.Row.RowState != DataRowState.Deleted)
                    {
                        if (drv.Row.RowState == DataRowState.Detached)
                        {
                            this.ugModalityDurationOverride.DeleteSelectedRows(false);
                            this.mbError = false;
                        }
                        drv.Row.Delete();
                    }
                }
            }
            // Runs whether the user answered Yes or No.
            enable_buttons();
            this.FireDataChange();
        }

        private void ugModalityDurationOverride_ClickCell(object sender, ClickCellEventArgs e)
        {
            
        }
        /// <summary>
        /// Opens a dialog to create one override per selected study for a chosen modality and
        /// duration. The dialog is prefilled with the compare value of the modality column's
        /// filter; when several conditions exist, the last non-null one wins.
        /// </summary>
        private void menuItemEditStudies_Click(object sender, EventArgs e)
        {
            EditModalityStudyOverrideList editModalityListFrm = new EditModalityStudyOverrideList();

            editModalityListFrm.modalityString = "";

            ColumnFilter cf = ugModalityDurationOverride.DisplayLayout.Bands[0].ColumnFilters[mdsDurationOverrides.MODALITY_DURATION_OVERRIDE.MODALITY_KEYColumn.ColumnName];
            foreach (FilterCondition fc in cf.FilterConditions)
            {
                if (fc.CompareValue != null)
                {
                    editModalityListFrm.modalityString = fc.CompareValue.ToString();                    
                }                
            }
            List<decimal> existingKeys = new List<decimal>();
            foreach (ModalityDuration.MODALITY_DURATION_OVERRIDERow dr in ((ModalityDuration.MODALITY_DURATION_OVERRIDEDataTable)mdsDurationOverrides.MODALITY_DURATION_OVERRIDE).Select())
            {
                existingKeys.Add(dr.SPS_CODE_KEY);
            }

            // Nothing changes unless the dialog is closed with OK.
            if (editModalityListFrm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string selectedModality = editModalityListFrm.cmbModality.SelectedValue.ToString();   
                decimal modalityKey = decimal.Parse(selectedModality);
                string selectDur = editModalityListFrm.txtDuration.Text;
                // An empty duration box gives 10; any other text goes through decimal.Parse, which
                // throws on non-numeric input.
                decimal duration = 10;
                if (selectDur != "")
                {
                    duration = decimal.Parse(selectDur);
                }
                // Drops each selected study that already has a current row for this modality, so
                // only new pairs are added. Example: modality 5, selected studies 101 and 102, an
                // existing row (5, 101): only (5, 102) is added. Select() with no arguments
                // returns current rows, so deleted ones are not counted.
                foreach (ModalityDuration.MODALITY_DURATION_OVERRIDERow dr in ((ModalityDuration.MODALITY_DURATION_OVERRIDEDataTable)mdsDurationOverrides.MODALITY_DURATION_OVERRIDE).Select())
                {
                    decimal studyKey = dr.SPS_CODE_KEY;
                    if (editModalityListFrm.SelectedStudyKeys.IndexOf(studyKey) == -1)
                    {
                        continue;
                    }
                    if (dr.MODALITY_KEY == modalityKey && dr.SPS_CODE_KEY == studyKey)
                    {
                        editModalityListFrm.SelectedStudyKeys.Remove(studyKey);
                    }
                }

                // New rows go straight into the table; the grid picks them up through its
                // DataView.
                foreach (decimal studyKey in editModalityListFrm.SelectedStudyKeys)
                {
                    System.Data.DataRow newRow = mdsDurationOverrides.MODALITY_DURATION_OVERRIDE.NewMODALITY_DURATION_OVERRIDERow();
                    newRow[mdsDurationOverrides.MODALITY_DURATION_OVERRIDE.MODALITY_KEYColumn.ColumnName] = modalityKey;
                    newRow[mdsDurationOverrides.MODALITY_DURATION_OVERRIDE.SPS_CODE_KEYColumn.ColumnName] = studyKey;
                    newRow[mdsDurationOverrides.MODALITY_DURATION_OVERRIDE.DURATIONColumn.ColumnName] = duration;
                    mdsDurationOverrides.MODALITY_DURATION_OVERRIDE.Rows.Add(newRow);
                }
                FireDataChange();
            }
        }
        /// <summary>
        /// Static, so one call to FireEventDisplay reaches every instance that subscribed in its
        /// Load.
        /// </summary>
        private static event EventHandler DisplayFilterLocation;

        /// <summary>
        /// Packs the filter value and column name into an object array passed as the sender, which
        /// the handler unpacks in the same order.
        /// </summary>
        public static void FireEventDisplay(string Filter, string Column)
        {
            if (DisplayFilterLocation != null)
                DisplayFilterLocation(new object[] { Filter, Column }, null);
        }
        void ModalityDurationOverride_DisplayFilterLocation(object sender, EventArgs e)
        {
            // Instances stay subscribed after disposal, so disposed ones are skipped here.
            if (!IsDisposed)
            {
                string Name = (string)((object[])sender)[0];
                string SelectedStudy = (string)((object[])sender)[1];
                DisplayLocation(Name, SelectedStudy);
            }
        }
        /// <summary>
        /// Clears grouping and all column filters, then adds one equality filter. For "Modality"
        /// the filter value is applied as given to the modality key column. Any other column name
        /// treats filter as an SPS code key: "42" selects the SPS_CODE row with key 42 and filters
        /// the Study column on that row's DESCRIPTION; if no row matches, "42" itself is used. A
        /// non-numeric filter makes decimal.Parse throw.
        /// </summary>
        void DisplayLocation(string filter, string column)
        {
            ugModalityDurationOverride.DisplayLayout.Bands[0].ClearGroupByColumns();
            ugModalityDurationOverride.DisplayLayout.Bands[0].ColumnFilters.ClearAllFilters();

            if (column == "Modality")
            {
                ugModalityDurationOverride.DisplayLayout.Bands[0].ColumnFilters[mdsDurationOverrides.MODALITY_DURATION_OVERRIDE.MODALITY_KEYColumn.ColumnName].FilterConditions.Add
                    (FilterComparisionOperator.Equals, filter);
            }
            else
            {
                DataRow[] rows = ((SPSCodes.SPS_CODEDataTable)mdsSpsCodes.SPS_CODE).Select(mdsSpsCodes.SPS_CODE.SPS_CODE_KEYColumn.ColumnName + " = " + decimal.Parse(filter));
                if (rows.Length != 0)
                {
                    filter = rows[0][mdsSpsCodes.SPS_CODE.DESCRIPTIONColumn.ColumnName].ToString();
                }
                ugModalityDurationOverride.DisplayLayout.Bands[0].ColumnFilters[mdsDurationOverrides.MODALITY_DURATION_OVERRIDE.SPS_CODE_KEYColumn.ColumnName].FilterConditions.Add
                    (FilterComparisionOperator.Equals, filter);                   
            }            
        }

        /// <summary>
        /// A right click clears the selection, then activates and selects the row under the pointer
        /// so the context menu acts on it; a click off any row changes nothing, and any exception
        /// is swallowed.
        /// </summary>
        private void ugModalityDurationOverride_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                try
                {
                    UltraGrid grid = (UltraGrid)sender;

                    grid.Focus();

                    UIElement mouseElement = grid.DisplayLayout.UIElement.ElementFromPoint(new Point(e.X, e.Y));
                    UltraGridRow row = (UltraGridRow)mouseElement.GetContext(typeof(UltraGridRow));
                    if (row != null)
                    {
                        grid.Selected.Rows.Clear();
                        row.Activate();
                        grid.Selected.Rows.Add(row);
                    }

                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Cancels committing a row whose modality and study pair already exists in another
        /// non-deleted row, where "another" means a different MODALITY_OVERRIDE_KEY. The grid's
        /// active row is read rather than e.Row, and if either key is empty the commit goes ahead
        /// unchecked. Example: active row key 7 with modality 3 and study 12, while row key 4 also
        /// holds 3 and 12, shows the message and cancels.
        /// </summary>
        private void ugModalityDurationOverride_BeforeRowUpdate(object sender, CancelableRowEventArgs e)
        {
            UltraGridRow row = ugModalityDurationOverride.ActiveRow;
            if(row.Cells[mdsDurationOverrides.MODALITY_DURATION_OVERRIDE.MODALITY_KEYColumn.ColumnName].Value == DBNull.Value
                || row.Cells[mdsDurationOverrides.MODALITY_DURATION_OVERRIDE.SPS_CODE_KEYColumn.ColumnName].Value == DBNull.Value)
            {
                return;
            }
            foreach (ModalityDuration.MODALITY_DURATION_OVERRIDERow dr in this.mdsDurationOverrides.MODALITY_DURATION_OVERRIDE)
            {
                if (dr.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                if((decimal)row.Cells[mdsDurationOverrides.MODALITY_DURATION_OVERRIDE.MODALITY_OVERRIDE_KEYColumn.ColumnName].Value != (decimal)dr[mdsDurationOverrides.MODALITY_DURATION_OVERRIDE.MODALITY_OVERRIDE_KEYColumn.ColumnName])
                {
                    if ((decimal)row.Cells[mdsDurationOverrides.MODALITY_DURATION_OVERRIDE.MODALITY_KEYColumn.ColumnName].Value == (decimal)dr[mdsDurationOverrides.MODALITY_DURATION_OVERRIDE.MODALITY_KEYColumn.ColumnName]
                        && (decimal)row.Cells[mdsDurationOverrides.MODALITY_DURATION_OVERRIDE.SPS_CODE_KEYColumn.ColumnName].Value == (decimal)dr[mdsDurationOverrides.MODALITY_DURATION_OVERRIDE.SPS_CODE_KEYColumn.ColumnName])
                    {
                        MessageBoxCS.Show("This Modality and Study already contain an override duration value.");
                        e.Cancel = true;
                        break;
                    }                    
                }
            }
        }

        /// <summary>
        /// On leaving a Study, Modality or Duration cell whose stored row value is empty, marks
        /// that column "Is Required" and disables the add items; leaving any other cell, or a
        /// filled one, enables them. Returns early when there is no active row or active cell.
        /// </summary>
        private void ugModalityDurationOverride_BeforeCellDeactivate(object sender, CancelEventArgs e)
        {
            if (ugModalityDurationOverride.ActiveRow == null)
                return;
            DataRowView dr = (DataRowView)ugModalityDurationOverride.ActiveRow.ListObject;

            if (dr != null)
            {
                DataRow r = dr.Row;
                if (this.ugModalityDurationOverride.ActiveCell == null)
                {
                    return;
                }
                string currentCol = this.ugModalityDurationOverride.ActiveCell.Column.ToString();

                if (currentCol == mdsDurationOverrides.MODALITY_DURATION_OVERRIDE.SPS_CODE_KEYColumn.ColumnName && r[currentCol].ToString().Equals(""))
                {
                    r.SetColumnError(mdsDurationOverrides.MODALITY_DURATION_OVERRIDE.SPS_CODE_KEYColumn.ColumnName, "Is Required");
                    this.disable_buttons();
                }
                else if (currentCol == mdsDurationOverrides.MODALITY_DURATION_OVERRIDE.MODALITY_KEYColumn.ColumnName && r[currentCol].ToString().Equals(""))
                {
                    r.SetColumnError(mdsDurationOverrides.MODALITY_DURATION_OVERRIDE.MODALITY_KEYColumn.ColumnName, "Is Required");
                    this.disable_buttons();
                }
                else if (currentCol == mdsDurationOverrides.MODALITY_DURATION_OVERRIDE.DURATIONColumn.ColumnName && r[currentCol].ToString().Equals("") )
                {
                    r.SetColumnError(mdsDurationOverrides.MODALITY_DURATION_OVERRIDE.DURATIONColumn.ColumnName, "Is Required");
                    this.disable_buttons();
                }
                else
                {
                    this.enable_buttons();
                }
            }
        }
    }
}
