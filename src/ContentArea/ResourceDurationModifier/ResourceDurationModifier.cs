/*
 * Provides an editor for per-resource duration adjustments. Each grid row pairs a study code and a
 * person with a number of minutes added to or taken from that study's scheduled duration. Load
 * pulls three lookup datasets and adds the grid columns by key, then InitUltraGrid styles them
 * before the data source is bound. After binding, each row's read-only "duration/minimum" text is
 * filled in. Edits pass through a DataTable ColumnChanging handler that sets row errors and raises
 * data-change notifications. Grid events recompute the modifier column's lower limit from the
 * row's study, and Save writes the table back and reloads it.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.SiteDatasets;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Util;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.Lib.util;
using Velneto.RISr2.r2Common.Controls;
using System.Web.Services.Protocols;
using Person = Velneto.RISr2.Datastore.WebReference.PersonResource;
using Resource_Duration_Modifier = Velneto.RISr2.Datastore.WebReference.ResourceDurationModifier;
using SpsCode = Velneto.RISr2.Datastore.WebReference.SPSCodes;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;
#endregion

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ResourceDurationModifier
{
    /// <summary>
    /// Content-area editor bound to the RESOURCE_DURATION_MODIFIER table of the modifier dataset,
    /// with drop-down lists fed by the SPS code and person lookup datasets.
    /// </summary>
    public class ResourceDurationModifier : ContentAreaBase
    {
        #region Constants

        /// <summary>
        /// Grid key of a display-only column that is not a table column. SetNormalMinValue fills it
        /// with "duration/minimum" text, and BeforeEnterEditMode blocks editing it.
        /// </summary>
        private const string DurationColumn = "NormMinDuration";

        private static readonly decimal MinDuration = 1m;
        /// <summary>
        /// Upper bound, in minutes, applied as the grid MaxValue of the modifier column in
        /// InitUltraGrid, InitializeLayout and new-row setup.
        /// </summary>
        private static readonly decimal MaxDuration = 120m;
        /// <summary>
        /// Modifier given to new rows and written back whenever a row's study changes; also used as
        /// the MinValue for a newly added row.
        /// </summary>
        private static readonly decimal DefaultDurationModifier = 0m;

        #endregion

        #region Class Variables

        /// <summary>
        /// The lookup fields start as empty typed datasets, and Load reads their DataSetName to
        /// request the shared instances. The first two are then replaced; the modifier dataset is
        /// filled in place.
        /// </summary>
        private SpsCode mdsSpsCodes = new SpsCode();
        private Person mdsResources = new Person();
        private Resource_Duration_Modifier mdsDurationModifier = new Resource_Duration_Modifier();
        /// <summary>
        /// Relations taken off the modifier dataset in Load, kept here so they could be put back
        /// later.
        /// </summary>
        private DataRelation[] wRelationCollection;
        /// <summary>
        /// True only while menuItemAddSingle_Click inserts a row and sets its defaults.
        /// DURATION_MODIFIER_ColumnChanging then skips validation.
        /// </summary>
        private bool mbAdding = false;

        private Infragistics.Win.Misc.UltraGroupBox ugbDUrationOverride;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugResourceDurationModifier;
        private System.Windows.Forms.ContextMenuStrip contextMenuStudies;
        private System.Windows.Forms.ToolStripMenuItem menuItemAddMultiple;
        private System.Windows.Forms.ToolStripMenuItem menuItemAddSingle;
        private System.Windows.Forms.ToolStripMenuItem menuItemRemove;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #endregion

        #region Constructor / Inialization

        public ResourceDurationModifier()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Column-name caches filled in Load from the typed table schemas; they are null until Load
        /// runs, and every grid handler that uses them depends on that.
        /// </summary>
        private string ColumnDurationModifier { get; set; }

        private string ColumnSpsCode { get; set; }

        private string ColumnSpsDuration { get; set; }

        private string ColumnSpsCodeKey { get; set; }

        public override ContentAreaBase Open(string fileName)
        {
            // Ignores fileName and hands back a fresh, unloaded instance; its data is only read
            // when that instance's Load event fires.
            return new ResourceDurationModifier(); ;
        }

        private void ResourceDurationModifier_Load(object sender, EventArgs e)
        {
            // The SPS code and person datasets come from the data store's shared lookup cache. The
            // modifier table is loaded into this instance's own dataset.
            mdsSpsCodes = (Velneto.RISr2.Datastore.WebReference.SPSCodes)RISDataStore.getInstance().getLookupTable(mdsSpsCodes.DataSetName);
            mdsResources = (Velneto.RISr2.Datastore.WebReference.PersonResource)RISDataStore.getInstance().getLookupTable(mdsResources.DataSetName);

            RISDataStore.getInstance().loadLookupTable(mdsDurationModifier);

            // Remove table relations before we bind to grid. This was the only way to prevent
            // the grid from resetting the display layout. Right now we do not need the relationships
            // so storing them so they can be restored at a later date (when needed) should be sufficient
            wRelationCollection = new DataRelation[mdsDurationModifier.Relations.Count];
            mdsDurationModifier.Relations.CopyTo(wRelationCollection, 0);
            mdsDurationModifier.Relations.Clear();

            // apply standard sizing and hide groupbox
            ugResourceDurationModifier.DisplayLayout.GroupByBox.Hidden = true;
            ugResourceDurationModifier.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;

            // Only current (not deleted) rows are shown, unfiltered and unsorted, so a deleted row
            // drops out of the grid immediately while staying in the table until saved.
            var examView = new DataView(mdsDurationModifier.RESOURCE_DURATION_MODIFIER, "", "", DataViewRowState.CurrentRows);

            // Validation hooks the DataTable, not the grid, so it sees every proposed value,
            // including ones written by code, unless mbAdding is set.
            EventHelper.RegisterEvent(mdsDurationModifier.RESOURCE_DURATION_MODIFIER, "ColumnChanging", new DataColumnChangeEventHandler(DURATION_MODIFIER_ColumnChanging));

            // The study key name is taken from the SPS code table.
            // UgResourceDurationModifier_AfterCellUpdate compares grid column keys against it,
            // which works only if the modifier table's study column has the same name.
            ColumnDurationModifier = mdsDurationModifier.RESOURCE_DURATION_MODIFIER.DURATION_MODIFIERColumn.ColumnName;
            ColumnSpsCode = mdsSpsCodes.SPS_CODE.CODEColumn.ColumnName;
            ColumnSpsDuration = mdsSpsCodes.SPS_CODE.DURATIONColumn.ColumnName;
            ColumnSpsCodeKey = mdsSpsCodes.SPS_CODE.SPS_CODE_KEYColumn.ColumnName;

            // Columns are added to band 0 by key before InitUltraGrid runs, because InitUltraGrid
            // indexes Columns by these keys. Removing one here would make that indexing fail
            // before the data source is ever set.
            ugResourceDurationModifier.DisplayLayout.Bands[0].Columns.Add(mdsDurationModifier.RESOURCE_DURATION_MODIFIER.RESOURCE_DURATION_MODIFIER_KEYColumn.ColumnName);
            ugResourceDurationModifier.DisplayLayout.Bands[0].Columns.Add(mdsDurationModifier.RESOURCE_DURATION_MODIFIER.LAST_UPDATEDColumn.ColumnName);
            ugResourceDurationModifier.DisplayLayout.Bands[0].Columns.Add(mdsDurationModifier.RESOURCE_DURATION_MODIFIER.SPS_CODE_KEYColumn.ColumnName);
            ugResourceDurationModifier.DisplayLayout.Bands[0].Columns.Add(DurationColumn);
            ugResourceDurationModifier.DisplayLayout.Bands[0].Columns.Add(mdsDurationModifier.RESOURCE_DURATION_MODIFIER.PERSON_KEYColumn.ColumnName);
            ugResourceDurationModifier.DisplayLayout.Bands[0].Columns.Add(ColumnDurationModifier);


            InitUltraGrid();

            // Binding happens after the layout is configured. UpdateDefaultMinimunDuration runs
            // only afterwards, because the rows it walks exist only once the view is bound.
            ugResourceDurationModifier.DataSource = examView;

            // DisplayFilterLocation is static, so a raise reaches every instance that has loaded.
            // The handler checks IsDisposed for that reason.
            DisplayFilterLocation += ResourceDurationModifier_DisplayFilterLocation;

            UpdateDefaultMinimunDuration(ugResourceDurationModifier.Rows);
        }

        /// <summary>
        /// Initialize Grid and load everything up.
        /// </summary>
        private void InitUltraGrid()
        {
            StandardUltraGridLayout.ApplyGridColumnResizeProperties(ugResourceDurationModifier);

            // The Study drop-down lists only SPS codes whose DURATION is set and non-zero, sorted
            // by DESCRIPTION. It shows the description and stores SPS_CODE_KEY in the row.
            var examView = new BindableValueList();
            var filter = mdsSpsCodes.SPS_CODE.DURATIONColumn.ColumnName + " IS NOT NULL AND " + mdsSpsCodes.SPS_CODE.DURATIONColumn.ColumnName + " <> 0";
            DataView sps_view = new DataView(mdsSpsCodes.SPS_CODE, filter, mdsSpsCodes.SPS_CODE.DESCRIPTIONColumn.ColumnName, DataViewRowState.CurrentRows);
            examView.DataSource = sps_view;
            examView.DisplayMember = mdsSpsCodes.SPS_CODE.DESCRIPTIONColumn.ColumnName;
            examView.ValueMember = mdsSpsCodes.SPS_CODE.SPS_CODE_KEYColumn.ColumnName;
            examView.BindingContext = BindingContext;

            var locUsers = new BindableValueList();

            try
            {


                // Each person becomes an anonymous KEY/NAME pair, with NAME built as last name,
                // comma, first name and no space. The list is sorted by that text, so people sort
                // by last name first.
                var persons = (
                    from DataRow tbl in mdsResources.PERSON.AsEnumerable()
                    select new
                    {
                        KEY = tbl[mdsResources.PERSON.PERSON_KEYColumn.ColumnName],
                        NAME = tbl[mdsResources.PERSON.LAST_NAMEColumn.ColumnName] + "," + tbl[mdsResources.PERSON.FIRST_NAMEColumn.ColumnName]
                    }
                    ).OrderBy(p => p.NAME).ToList();

                locUsers.DataSource = persons;
                locUsers.ValueMember = "KEY";
                locUsers.DisplayMember = "NAME";
                locUsers.BindingContext = BindingContext;

            }
            catch (Exception Ex)
            {
                // A failure while building the person list is only written to debug output. The
                // Resource column then gets a value list with no data source.
                Debug.WriteLine(Ex.Message);
            }

            // The primary key and last-updated columns stay bound but hidden, so they round-trip
            // through Save without being shown.
            ugResourceDurationModifier.DisplayLayout.Bands[0].Columns[mdsDurationModifier.RESOURCE_DURATION_MODIFIER.RESOURCE_DURATION_MODIFIER_KEYColumn.ColumnName].Hidden = true;

            ugResourceDurationModifier.DisplayLayout.Bands[0].Columns[mdsDurationModifier.RESOURCE_DURATION_MODIFIER.LAST_UPDATEDColumn.ColumnName].Hidden = true;

            ugResourceDurationModifier.DisplayLayout.Bands[0].Columns[mdsDurationModifier.RESOURCE_DURATION_MODIFIER.SPS_CODE_KEYColumn.ColumnName].ValueList = examView;
            ugResourceDurationModifier.DisplayLayout.Bands[0].Columns[mdsDurationModifier.RESOURCE_DURATION_MODIFIER.SPS_CODE_KEYColumn.ColumnName].Header.Caption = "Study";
            // Visible positions put Study, then the duration text, then Resource; the modifier
            // column keeps whatever position it falls to.
            ugResourceDurationModifier.DisplayLayout.Bands[0].Columns[mdsDurationModifier.RESOURCE_DURATION_MODIFIER.SPS_CODE_KEYColumn.ColumnName].Header.VisiblePosition = 1;
            ugResourceDurationModifier.DisplayLayout.Bands[0].Columns[mdsDurationModifier.RESOURCE_DURATION_MODIFIER.SPS_CODE_KEYColumn.ColumnName].Style = ColumnStyle.DropDownList;

            var durationIndex = DurationColumn;
            ugResourceDurationModifier.DisplayLayout.Bands[0].Columns[durationIndex].Header.Caption = "Normal/Minimum Duration";
            ugResourceDurationModifier.DisplayLayout.Bands[0].Columns[durationIndex].Header.VisiblePosition = 2;
            ugResourceDurationModifier.DisplayLayout.Bands[0].Columns[durationIndex].Style = ColumnStyle.Default;

            ugResourceDurationModifier.DisplayLayout.Bands[0].Columns[mdsDurationModifier.RESOURCE_DURATION_MODIFIER.PERSON_KEYColumn.ColumnName].ValueList = locUsers;
            ugResourceDurationModifier.DisplayLayout.Bands[0].Columns[mdsDurationModifier.RESOURCE_DURATION_MODIFIER.PERSON_KEYColumn.ColumnName].Header.Caption = "Resource";
            ugResourceDurationModifier.DisplayLayout.Bands[0].Columns[mdsDurationModifier.RESOURCE_DURATION_MODIFIER.PERSON_KEYColumn.ColumnName].Header.VisiblePosition = 3;
            ugResourceDurationModifier.DisplayLayout.Bands[0].Columns[mdsDurationModifier.RESOURCE_DURATION_MODIFIER.PERSON_KEYColumn.ColumnName].Style = ColumnStyle.DropDownList;

            ugResourceDurationModifier.DisplayLayout.Bands[0].Columns[ColumnDurationModifier].Header.Caption = "Duration Modified by (min)";
            ugResourceDurationModifier.DisplayLayout.Bands[0].Columns[ColumnDurationModifier].Style = ColumnStyle.NumericText;
            // Only the upper bound is fixed here. The lower bound depends on the row's study and
            // is set by UpdateLimits.
            ugResourceDurationModifier.DisplayLayout.Bands[0].Columns[ColumnDurationModifier].MaxValue = MaxDuration;
            ugResourceDurationModifier.DisplayLayout.Bands[0].Columns[ColumnDurationModifier].PromptChar = ' ';
            ugResourceDurationModifier.DisplayLayout.Bands[0].Columns[ColumnDurationModifier].CellAppearance.TextHAlign = HAlign.Right;

            StandardUltraGridLayout.PerformColumnAutoResize(ugResourceDurationModifier);
            // The general auto-resize runs first, then the modifier column alone is sized to fit
            // its visible cells including the header.
            ugResourceDurationModifier.DisplayLayout.Bands[0].Columns[ColumnDurationModifier].Width = ugResourceDurationModifier.DisplayLayout.Bands[0].Columns[ColumnDurationModifier].CalculateAutoResizeWidth(PerformAutoSizeType.VisibleRows, true);

        }

        /// <summary>
        /// Runs after binding and after each reload in Save, calling SetNormalMinValue in init mode
        /// on every top-level row.
        /// </summary>
        private void UpdateDefaultMinimunDuration(RowsCollection rows)
        {
            foreach (var row in rows)
            {
                SetNormalMinValue(row, true);
            }
        }


        /// <summary>
        /// Looks up the SPS code row whose key equals this row's study key and writes
        /// "DURATION/MINIMUM" into the display column. A missing duration shows as "*" and a
        /// missing minimum as 1; for example DURATION 30 with no minimum gives "30/1". When no code
        /// matches, the cell is left as it was.
        /// </summary>
        private void SetNormalMinValue(UltraGridRow row, bool init = false)
        {
            var mod_column_name = mdsDurationModifier.RESOURCE_DURATION_MODIFIER.SPS_CODE_KEYColumn.ColumnName;
            var code_value = mdsSpsCodes.SPS_CODE;
            SpsCode.SPS_CODERow spsRow = code_value.AsEnumerable().OfType<SpsCode.SPS_CODERow>().Where(p => p.Field<decimal?>(ColumnSpsCodeKey) == (decimal)row.Cells[mod_column_name].Value).FirstOrDefault();

            if (spsRow != null)
            {
                var status = spsRow.IsDURATIONNull() ? "*" : spsRow.DURATION.ToString();
                var minStatus = spsRow.IsMINIMUM_STUDY_DURATIONNull() ? 1 : spsRow.MINIMUM_STUDY_DURATION;
                var statusValue = String.Format(status + "/" + minStatus.ToString());
                row.Cells[DurationColumn].Value = statusValue;

                // In init mode the row's pending grid update is cancelled, so filling the display
                // text at load time is not carried into the row as an edit. After a user's study
                // change the edit is left in place.
                if (init)
                {
                    row.CancelUpdate();
                }
            }
        }

        /// <summary>
        /// Re-applies the modifier column's max value, prompt character and alignment whenever the
        /// grid lays out. It also makes the auto-fit width the column's maximum width.
        /// </summary>
        private void ugResourceDurationModifier_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            StandardUltraGridLayout.ApplyGridColumnResizeProperties(ugResourceDurationModifier);
            e.Layout.Bands[0].Columns[ColumnDurationModifier].MaxValue = MaxDuration;
            e.Layout.Bands[0].Columns[ColumnDurationModifier].PromptChar = ' ';
            e.Layout.Bands[0].Columns[ColumnDurationModifier].CellAppearance.TextHAlign = HAlign.Right;

            StandardUltraGridLayout.PerformColumnAutoResize(ugResourceDurationModifier);
            e.Layout.Bands[0].Columns[ColumnDurationModifier].MaxWidth = e.Layout.Bands[0].Columns[ColumnDurationModifier].Width = e.Layout.Bands[0].Columns[ColumnDurationModifier].CalculateAutoResizeWidth(PerformAutoSizeType.VisibleRows, true);

            // Registers the ColumnChanging handler again each time the layout is initialised, for
            // example after rebinding.
            EventHelper.RegisterEvent(mdsDurationModifier.RESOURCE_DURATION_MODIFIER, "ColumnChanging", new DataColumnChangeEventHandler(DURATION_MODIFIER_ColumnChanging));
        }

        /// <summary>
        /// Sets the band-wide MinValue of the modifier column from one row's study, so the limit
        /// applies to whichever row is edited next. Callers run it on selection and cell activation
        /// to keep it matching the current row.
        /// </summary>
        private void UpdateLimits(UltraGridRow row)
        {
            var mod_column_name = mdsDurationModifier.RESOURCE_DURATION_MODIFIER.SPS_CODE_KEYColumn.ColumnName;
            var code_column_name = mdsSpsCodes.SPS_CODE.SPS_CODE_KEYColumn.ColumnName;
            var code_value = mdsSpsCodes.SPS_CODE;
            try
            {
                SpsCode.SPS_CODERow spsRow = code_value.AsEnumerable().OfType<SpsCode.SPS_CODERow>().Where(p => p.Field<decimal?>(code_column_name) == (decimal)row.Cells[mod_column_name].Value).FirstOrDefault();
                if (spsRow != null)
                {
                    // Cases in order: no DURATION gives 0; no minimum gives -(DURATION-1), so
                    // DURATION 30 allows down to -29 and a 1-minute study; DURATION below 1 gives
                    // 0; otherwise MINIMUM minus DURATION, so DURATION 30 with minimum 10 allows
                    // down to -20.
                    row.Band.Columns[ColumnDurationModifier].MinValue = spsRow.IsDURATIONNull() ? 0m : spsRow.IsMINIMUM_STUDY_DURATIONNull() ? -(spsRow.DURATION - 1m) : spsRow.DURATION < 1m ? 0m : spsRow.MINIMUM_STUDY_DURATION - spsRow.DURATION;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Runs after a grid cell is committed. Only a study change matters here.
        /// </summary>
        private void UgResourceDurationModifier_AfterCellUpdate(object sender, CellEventArgs e)
        {
            if (e.Cell.Column.Key == ColumnSpsCodeKey)
            {
                // A new study refreshes the duration text and the lower limit first, then resets
                // the modifier to 0, because an old modifier may fall outside the new study's
                // range.
                SetNormalMinValue(e.Cell.Row);
                UpdateLimits(e.Cell.Row);
                e.Cell.Row.Cells[ColumnDurationModifier].Value = DefaultDurationModifier;
            }
        }

        private void UgResourceDurationModifier_BeforeSelectChange(object sender, BeforeSelectChangeEventArgs e)
        {
            // Only the first of the newly selected rows drives the limit, since MinValue is shared
            // by the whole column.
            if (e.NewSelections.Rows != null && e.NewSelections.Rows.Count > 0)
                UpdateLimits(e.NewSelections.Rows[0]);
        }

        /// <summary>
        /// DataTable ColumnChanging handler: validates the proposed value before it is stored,
        /// except while a new row is being inserted.
        /// </summary>
        private void DURATION_MODIFIER_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            if (!mbAdding)
            {
                ValidateDataRowCell(e.Row, e.Column, e.ProposedValue);
            }
        }

        /// <summary>
        /// Validates the study and modifier columns by content. On a bad value it sets a column
        /// error and calls ClearChanges. On a good value it clears that error, re-enables the add
        /// menu items and raises FireDataChange only if no grid row still has errors. Other columns
        /// are not checked.
        /// </summary>
        private void ValidateDataRowCell(DataRow row, DataColumn column, object value)
        {
            // The value is tested in text form, so DBNull and empty strings both count as length
            // zero and hit "Is Required".
            string stringValue = value.ToString();
            bool hasErrors = false;

            if (column.ColumnName == mdsDurationModifier.RESOURCE_DURATION_MODIFIER.SPS_CODE_KEYColumn.ColumnName)
            {
                decimal tcValue;

                if (stringValue.Length == 0)
                {
                    row.SetColumnError(column, "Is Required");
                    ClearChanges();
                }
                else if (!decimal.TryParse(stringValue, out tcValue))
                {
                    row.SetColumnError(column, "Must be a valid number.");
                    ClearChanges();
                }
                else if (decimal.TryParse(stringValue, out tcValue) && tcValue <= 0)
                {
                    row.SetColumnError(column, "Must be greater than 0.");
                    ClearChanges();
                }
                else
                {
                    row.SetColumnError(column, "");
                    enable_buttons();

                    // Scans every top-level grid row through its bound DataRowView. A single
                    // remaining error anywhere suppresses the data-change notification.
                    for (int RowCounter = 0; RowCounter < ugResourceDurationModifier.Rows.Count; RowCounter++)
                    {
                        var rowView = (DataRowView) ugResourceDurationModifier.Rows[RowCounter].ListObject;
                        var curRow = rowView.Row;
                        if (curRow.HasErrors)
                        {
                            hasErrors = true;
                            break;
                        }
                    }

                    if (!hasErrors)
                        FireDataChange();
                }
                    
                

            }
            else if (column.ColumnName == mdsDurationModifier.RESOURCE_DURATION_MODIFIER.PERSON_KEYColumn.ColumnName)
            {
                if (!hasErrors)
                    FireDataChange();
            }
            else if (column.ColumnName == ColumnDurationModifier)
            {
                decimal tcValue;

                if (stringValue.Length == 0)
                {
                    row.SetColumnError(column, "Is Required");
                    ClearChanges();
                }
                else if (!decimal.TryParse(stringValue, out tcValue))
                {
                    row.SetColumnError(column, "Must be a valid number.");
                    ClearChanges();
                }
                else if (decimal.TryParse(stringValue, out tcValue))
                {
                    row.SetColumnError(column, "");
                    enable_buttons();

                    for (int RowCounter = 0; RowCounter < ugResourceDurationModifier.Rows.Count; RowCounter++)
                    {
                        var rowView = (DataRowView)ugResourceDurationModifier.Rows[RowCounter].ListObject;
                        var curRow = rowView.Row;
                        if (curRow.HasErrors)
                        {
                            hasErrors = true;
                            break;
                        }
                    }

                    if (!hasErrors)
                        FireDataChange();
                }
            }
        }

        /// <summary>
        /// The add menu items are disabled while a new row is being filled in and re-enabled once a
        /// study or modifier value validates, or after a removal.
        /// </summary>
        private void enable_buttons()
        {
            menuItemAddSingle.Enabled = true;
            menuItemAddMultiple.Enabled = true;
        }

        private void disable_buttons()
        {
            menuItemAddSingle.Enabled = false;
            menuItemAddMultiple.Enabled = false;
        }

        /// <summary>
        /// Saves only when LookupDatasets.IsValid accepts the grid. It then writes the table,
        /// clears and reloads it, and rebuilds the duration text. Returns true on a completed save;
        /// otherwise returns false, after any exception has been shown to the user.
        /// </summary>
        public override bool Save()
        {
            var retVal = false;

            if (LookupDatasets.IsValid(ugResourceDurationModifier))
            {
                try
                {
                    RISDataStore.getInstance().updateLookupTable(mdsDurationModifier);
                    // The ColumnChanging handler is detached while the dataset is cleared and
                    // reloaded, so reloading does not run validation or raise data changes.
                    EventHelper.UnRegisterEvent(mdsDurationModifier.RESOURCE_DURATION_MODIFIER, "ColumnChanging", new DataColumnChangeEventHandler(DURATION_MODIFIER_ColumnChanging));
                    mdsDurationModifier.Clear();
                    ugResourceDurationModifier.Refresh();
                    RISDataStore.getInstance().loadLookupTable(mdsDurationModifier);
                    retVal = true;
                    UpdateDefaultMinimunDuration(ugResourceDurationModifier.Rows);
                    EventHelper.RegisterEvent(mdsDurationModifier.RESOURCE_DURATION_MODIFIER, "ColumnChanging", new DataColumnChangeEventHandler(DURATION_MODIFIER_ColumnChanging));
                }
                catch (SoapException ex)
                {
                    MessageBoxCS.ShowException(ex);
                }
                catch (Exception generalException)
                {
                    MessageBoxCS.ShowException(generalException);
                }
            }
            EventHelper.RegisterEvent(mdsDurationModifier.RESOURCE_DURATION_MODIFIER, "ColumnChanging", new DataColumnChangeEventHandler(DURATION_MODIFIER_ColumnChanging));
            return retVal;
        }

        private void menuItemAddSingle_Click(object sender, EventArgs e)
        {
            // Before adding, a started row must be finished: if the active row has an index above
            // zero and is missing a study, resource or modifier, the user is told to complete it.
            if (ugResourceDurationModifier.ActiveRow != null && ugResourceDurationModifier.ActiveRow.Index > 0)
            {
                var curRow = ugResourceDurationModifier.ActiveRow;
                if ((curRow.Cells[mdsDurationModifier.RESOURCE_DURATION_MODIFIER.SPS_CODE_KEYColumn.ColumnName].Value == DBNull.Value || curRow.Cells[mdsDurationModifier.RESOURCE_DURATION_MODIFIER.PERSON_KEYColumn.ColumnName].Value == DBNull.Value) || curRow.Cells[ColumnDurationModifier].Value == DBNull.Value)
                {
                    MessageBoxCS.Show("Please complete current work before continuing.","Vue RIS");
                    return;
                }
            }

            // mbAdding stays true only across AddNew and the default-value writes, so those writes
            // skip validation.
            mbAdding = true;
            var newRow = ugResourceDurationModifier.Rows.Band.AddNew();
            newRow.Cells[ColumnDurationModifier].Value = DefaultDurationModifier;
            // MinValue is reset to 0 for the whole column until the new row's study is chosen and
            // UpdateLimits runs.
            newRow.Band.Columns[ColumnDurationModifier].MinValue = DefaultDurationModifier;
            newRow.Band.Columns[ColumnDurationModifier].MaxValue = MaxDuration;
            mbAdding = false;

            // Adding is blocked until this row gets a valid value, which calls enable_buttons.
            disable_buttons();
            ugResourceDurationModifier.Focus();

            ugResourceDurationModifier.Rows[ugResourceDurationModifier.Rows.Count - 1].Activate();
            // Activates the cell at band column index 3 of the last row. That index depends on the
            // order in which band columns exist, not on visible position.
            ugResourceDurationModifier.Rows[ugResourceDurationModifier.Rows.Count - 1].Cells[3].Activate();
            ugResourceDurationModifier.Select();
            // this is so we enter edit mode so when the autofill drop down chk opens it can pop acidental entries
            ugResourceDurationModifier.PerformAction(UltraGridAction.EnterEditMode, false, true);
        }

        /// <summary>
        /// With nothing selected, the active row is selected instead; with neither, or if selecting
        /// fails, nothing happens.
        /// </summary>
        private void menuItemDeleteModality_Click(object sender, EventArgs e)
        {
            if (ugResourceDurationModifier.Selected.Rows.Count == 0)
            {
                try
                {
                    if (ugResourceDurationModifier.ActiveRow != null)
                    {
                        ugResourceDurationModifier.Selected.Rows.Add(ugResourceDurationModifier.ActiveRow);
                    }
                    else
                    {
                        return;
                    }
                }
                catch
                {
                    return;
                }
            }

            if (MessageBoxCS.Show("Are you sure you want to remove this row(s)?", "Remove", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {

                // Several selected rows go through the grid without its own prompt, since the user
                // has just confirmed.
                if (ugResourceDurationModifier.Selected.Rows.Count > 1)
                {
                    ugResourceDurationModifier.DeleteSelectedRows(false);
                }
                else
                {
                    // For one row, the underlying DataRow is deleted directly. A detached row,
                    // never added to the table, is first removed through the grid.
                    var cRow = ugResourceDurationModifier.ActiveRow.ListObject as DataRowView;
                    if (cRow.Row.RowState != DataRowState.Deleted)
                    {
                        if(cRow.Row.RowState == DataRowState.Detached)
                        {
                            ugResourceDurationModifier.DeleteSelectedRows(false);
                        }
                        cRow.Row.Delete();
                    }
                }
            }

            // The add menu items are re-enabled and a data change is raised whether or not the
            // user confirmed.
            enable_buttons();
            FireDataChange();
        }

        private void menuItemAddMultiple_Click(object sender, EventArgs e)
        {
        }

        #endregion

        #region Set Location Of Call From UnScheduledExams
        /// <summary>
        /// Raised with an object array as sender: element 0 is a filter string, element 1 a column
        /// name.
        /// </summary>
        private static event EventHandler DisplayFilterLocation;
        private void ResourceDurationModifier_DisplayFilterLocation(object sender, EventArgs e)
        {
            if (!this.IsDisposed)
            {
                var filter = (string)((object[])sender)[0];
                var column = (string)((object[])sender)[1];
                DisplayLocation(filter, column);
            }
        }

        /// <summary>
        /// Clears grouping and all column filters in band 0. The filter and column values it
        /// receives are not applied.
        /// </summary>
        private void DisplayLocation(string filter, string column)
        {
            ugResourceDurationModifier.DisplayLayout.Bands[0].ClearGroupByColumns();
            ugResourceDurationModifier.DisplayLayout.Bands[0].ColumnFilters.ClearAllFilters();
        }


        #endregion

        /// <summary>
        /// A right click selects and activates the row under the pointer, so the context menu acts
        /// on that row. Any failure, such as clicking outside a row, is ignored.
        /// </summary>
        private void ugResourceDurationModifier_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                try
                {
                    UltraGrid grid = sender as UltraGrid;
                    if (grid != null)
                    {
                        grid.Focus();
                        UIElement element = grid.DisplayLayout.UIElement.ElementFromPoint(new Point(e.X, e.Y));
                        UltraGridRow row = (UltraGridRow)element.GetContext(typeof(UltraGridRow));
                        if (row != null)
                        {
                            grid.Selected.Rows.Clear();
                            row.Activate();
                            grid.Selected.Rows.Add(row);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Blocks edit mode on the "duration/minimum" column, since its text is derived from the
        /// study.
        /// </summary>
        private void UgResourceDurationModifier_BeforeEnterEditMode(object sender, CancelEventArgs e)
        {
            var grid = sender as UltraGrid;
            if (grid != null && grid.ActiveCell.Column.Key == DurationColumn)
                e.Cancel = true;
        }
        
        /// <summary>
        /// Recomputes the lower limit from this row's study just before its modifier cell is
        /// activated, because another row may have set the shared MinValue.
        /// </summary>
        private void UgResourceDurationModifier_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
            if (e.Cell.Column.Key == ColumnDurationModifier)
                UpdateLimits(e.Cell.Row);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the group box, grid and context menu, styles the grid, and wires the grid's
        /// mouse, layout, cell and selection events, the three menu items and the control's Load
        /// event.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            this.ugbDUrationOverride = new Infragistics.Win.Misc.UltraGroupBox();
            this.ugResourceDurationModifier = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.contextMenuStudies = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemAddMultiple = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAddSingle = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemRemove = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.ugbDUrationOverride)).BeginInit();
            this.ugbDUrationOverride.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugResourceDurationModifier)).BeginInit();
            this.contextMenuStudies.SuspendLayout();
            this.SuspendLayout();
            // 
            // ugbDUrationOverride
            // 
            this.ugbDUrationOverride.Controls.Add(this.ugResourceDurationModifier);
            this.ugbDUrationOverride.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugbDUrationOverride.Location = new System.Drawing.Point(0, 0);
            this.ugbDUrationOverride.Name = "ugbDUrationOverride";
            this.ugbDUrationOverride.Size = new System.Drawing.Size(707, 410);
            this.ugbDUrationOverride.TabIndex = 0;
            this.ugbDUrationOverride.Text = "Study to Resource Duration Modifier";
            // 
            // ugResourceDurationModifier
            // 
            this.ugResourceDurationModifier.ContextMenuStrip = this.contextMenuStudies;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugResourceDurationModifier.DisplayLayout.Appearance = appearance1;
            this.ugResourceDurationModifier.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugResourceDurationModifier.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.ugResourceDurationModifier.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugResourceDurationModifier.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.ugResourceDurationModifier.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugResourceDurationModifier.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.ugResourceDurationModifier.DisplayLayout.MaxColScrollRegions = 1;
            this.ugResourceDurationModifier.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugResourceDurationModifier.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugResourceDurationModifier.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.ugResourceDurationModifier.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.ugResourceDurationModifier.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugResourceDurationModifier.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.ugResourceDurationModifier.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugResourceDurationModifier.DisplayLayout.Override.CellAppearance = appearance8;
            this.ugResourceDurationModifier.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugResourceDurationModifier.DisplayLayout.Override.CellPadding = 0;
            this.ugResourceDurationModifier.DisplayLayout.Override.FilterClearButtonLocation = Infragistics.Win.UltraWinGrid.FilterClearButtonLocation.Row;
            this.ugResourceDurationModifier.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.ugResourceDurationModifier.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.TextHAlignAsString = "Left";
            this.ugResourceDurationModifier.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.ugResourceDurationModifier.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugResourceDurationModifier.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.ugResourceDurationModifier.DisplayLayout.Override.RowAppearance = appearance11;
            this.ugResourceDurationModifier.DisplayLayout.Override.RowFilterAction = Infragistics.Win.UltraWinGrid.RowFilterAction.HideFilteredOutRows;
            this.ugResourceDurationModifier.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.ugResourceDurationModifier.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugResourceDurationModifier.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.SingleAutoDrag;
            this.ugResourceDurationModifier.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.RowsAndCells;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugResourceDurationModifier.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.ugResourceDurationModifier.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugResourceDurationModifier.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugResourceDurationModifier.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugResourceDurationModifier.Location = new System.Drawing.Point(3, 16);
            this.ugResourceDurationModifier.Name = "ugResourceDurationModifier";
            this.ugResourceDurationModifier.Size = new System.Drawing.Size(701, 391);
            this.ugResourceDurationModifier.TabIndex = 1;
            this.ugResourceDurationModifier.Text = "Modality Schedule Group";
            this.ugResourceDurationModifier.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ugResourceDurationModifier_MouseClick);
            this.ugResourceDurationModifier.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugResourceDurationModifier_InitializeLayout);
            this.ugResourceDurationModifier.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.UgResourceDurationModifier_AfterCellUpdate);
            this.ugResourceDurationModifier.BeforeCellActivate += new Infragistics.Win.UltraWinGrid.CancelableCellEventHandler(this.UgResourceDurationModifier_BeforeCellActivate);
            this.ugResourceDurationModifier.BeforeEnterEditMode += new System.ComponentModel.CancelEventHandler(this.UgResourceDurationModifier_BeforeEnterEditMode);
            this.ugResourceDurationModifier.BeforeSelectChange += new Infragistics.Win.UltraWinGrid.BeforeSelectChangeEventHandler(this.UgResourceDurationModifier_BeforeSelectChange);
            // 
            // contextMenuStudies
            // 
            this.contextMenuStudies.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemAddMultiple,
            this.menuItemAddSingle,
            this.menuItemRemove});
            this.contextMenuStudies.Name = "contextMenuStudies";
            this.contextMenuStudies.Size = new System.Drawing.Size(133, 70);
            // 
            // menuItemAddMultiple
            // 
            this.menuItemAddMultiple.Name = "menuItemEditStudies";
            this.menuItemAddMultiple.Size = new System.Drawing.Size(132, 22);
            this.menuItemAddMultiple.Text = "Add Multiple";
            this.menuItemAddMultiple.Click += new System.EventHandler(this.menuItemAddMultiple_Click);
            // 
            // menuItemAddSingle
            // 
            this.menuItemAddSingle.Name = "menuItemAddSingle";
            this.menuItemAddSingle.Size = new System.Drawing.Size(132, 22);
            this.menuItemAddSingle.Text = "Add Single";
            this.menuItemAddSingle.Click += new System.EventHandler(this.menuItemAddSingle_Click);
            // 
            // menuItemRemove
            // 
            this.menuItemRemove.Name = "menuItemDeleteModality";
            this.menuItemRemove.Size = new System.Drawing.Size(132, 22);
            this.menuItemRemove.Text = "Remove";
            this.menuItemRemove.Click += new System.EventHandler(this.menuItemDeleteModality_Click);
            // 
            // ResourceDurationModifier
            // 
            this.AccessibleName = "Studio.SchedulingEditors.StudyToResourceDurationModifier";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ugbDUrationOverride);
            this.DisplayName = "Study to Resource Duration Modifier";
            this.DisplayNameSingular = "Study to Resource Duration Modifier";
            this.GroupName = "Scheduling Editors";
            this.IconImage = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.ModalityToStudy;
            this.Name = "ResourceDurationModifier";
            this.Size = new System.Drawing.Size(707, 410);
            this.Load += new System.EventHandler(this.ResourceDurationModifier_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ugbDUrationOverride)).EndInit();
            this.ugbDUrationOverride.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugResourceDurationModifier)).EndInit();
            this.contextMenuStudies.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion
    }
}
