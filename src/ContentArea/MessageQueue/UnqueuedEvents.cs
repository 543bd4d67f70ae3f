/*
 * Lists events fetched from the datastore in one grid, lets the user set each event's Queued value
 * to N or E, and exports an event's stored blob to a file. Edits to the Queued column are not
 * written at once: they are buffered in changedValues by event key and pushed to the datastore one
 * by one when Save runs, after which everything is reloaded. Load order matters, because
 * FormatGrids looks up grid columns by name and so needs the grid already bound by LoadGrids,
 * which in turn needs the datasets from LoadDatasets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.DataWindow.FormDesigner.Properties;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.Logging;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;
using ValueList = Infragistics.Win.ValueList;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.MessageQueue
{
    public partial class UnqueuedEvents : ContentAreaBase
    {
        /// <summary>
        /// Prefix of the grid caption that LoadDatasets builds.
        /// </summary>
        private const string ugErroredName = "Errored Events";

        /// <summary>
        /// Fetched with "N" and used only for its EVENT_STATS count and, in
        /// UpdateEventQueuedStatus, for a column name; both fields are replaced on every
        /// LoadDatasets.
        /// </summary>
        private Datastore.WebReference.EventDetail dsEventBacklog = new EventDetail();
        private Datastore.WebReference.EventDetail dsEventErrored = new EventDetail();

        /// <summary>
        /// Applied once to the Queued column at load.
        /// </summary>
        private SortIndicator SortOrder = SortIndicator.Descending;

        /// <summary>
        /// datetimeformat is used to display the Date/Time column; dateformat is the shorter form
        /// that date filter values are rewritten to.
        /// </summary>
        private string datetimeformat = "MM/dd/yyyy HH:mm:ss";
        private string dateformat = "MM/dd/yyyy";

        private ValueList vlQueuedTypesErrored = new ValueList();
        /// <summary>
        /// Last status chosen per event key; a key edited twice keeps only its latest value, so
        /// each event is saved once.
        /// </summary>
        private Dictionary<decimal, string> changedValues = new Dictionary<decimal, string>();

        public UnqueuedEvents()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The file name is ignored; every call gives a fresh, unloaded instance.
        /// </summary>
        public override ContentAreaBase Open(string fileName)
        {
            return new UnqueuedEvents();
        }

        /// <summary>
        /// Failures are numbered from 1 in the warning, e.g. three pending changes with only the
        /// second failing list just "1. Event Key: ..." for that event. The method returns true
        /// even when some items failed.
        /// </summary>
        public override bool Save()
        {
            StringBuilder sb = new StringBuilder(GUIIntercept.ApplyTranslation("Warning! Could not save the following items:\r\n"));
            bool didTheySave = true;
            int i = 1;

            foreach (KeyValuePair<decimal, string> kvp in this.changedValues)
            {
                bool result = RISDataStore.getInstance().setEventQueuedStatus(kvp.Key, kvp.Value);
                if (!result)
                {
                    didTheySave = false;
                    sb.Append(string.Format(GUIIntercept.ApplyTranslation("{0}. Event Key: {1}, New Queued Satus: {2}\r\n"), i++, kvp.Key, kvp.Value));
                }
            }

            if (!didTheySave)
            {
                MessageBox.Show(sb.ToString(), GUIIntercept.ApplyTranslation("warning"), MessageBoxButtons.OK);
            }

            // Failed entries are cleared too, so they are not retried; the reload then shows
            // whatever the datastore now holds.
            this.changedValues.Clear();
            this.LoadDatasets();
            this.LoadGrids();

            return true;
        }

        #region Private Methods

        private void UnqueuedEvents_Load(object sender, EventArgs e)
        {
            this.LoadDatasets();
            this.LoadValueList();
            this.LoadGrids();
            this.FormatGrids();
            // Sorting is set after FormatGrids, once the bound Queued column exists.
            this.ugErrored.DisplayLayout.Bands[0].Columns[this.dsEventErrored.EVENT.QUEUEDColumn.ColumnName].SortIndicator = this.SortOrder;
        }

        /// <summary>
        /// Display text equals the stored value. Running this twice would add duplicate entries,
        /// and it is only called from the Load handler.
        /// </summary>
        private void LoadValueList()
        {
            this.vlQueuedTypesErrored.ValueListItems.Add("N", "N");
            this.vlQueuedTypesErrored.ValueListItems.Add("E", "E");
        }

        // format the columns and set the ValueLists as well
        private void FormatGrids()
        {
            this.ugErrored.DisplayLayout.GroupByBox.Hidden = true;
            // The bound table is shown as one flat band, so expansion indicators, connectors and
            // indentation are switched off.
            this.ugErrored.DisplayLayout.Override.ExpansionIndicator = ShowExpansionIndicator.Never;
            this.ugErrored.DisplayLayout.RowConnectorStyle = RowConnectorStyle.None;
            this.ugErrored.DisplayLayout.Bands[0].Indentation = 0;

            // set header captions
            this.ugErrored.DisplayLayout.Bands[0].Columns[this.dsEventErrored.EVENT.EVENT_KEYColumn.ColumnName].Header.Caption = GUIIntercept.ApplyTranslation("Event Key");
            // Every column except Queued is disabled, so Queued is the only column a user can
            // edit.
            this.ugErrored.DisplayLayout.Bands[0].Columns[this.dsEventErrored.EVENT.EVENT_KEYColumn.ColumnName].CellActivation = Activation.Disabled;
            this.ugErrored.DisplayLayout.Bands[0].Columns[this.dsEventErrored.EVENT.EVENT_NAMEColumn.ColumnName].Header.Caption = GUIIntercept.ApplyTranslation("Event Name");
            this.ugErrored.DisplayLayout.Bands[0].Columns[this.dsEventErrored.EVENT.EVENT_NAMEColumn.ColumnName].CellActivation = Activation.Disabled;
            this.ugErrored.DisplayLayout.Bands[0].Columns[this.dsEventErrored.EVENT.EVENT_DATETIMEColumn.ColumnName].Header.Caption = GUIIntercept.ApplyTranslation("Date/Time");
            this.ugErrored.DisplayLayout.Bands[0].Columns[this.dsEventErrored.EVENT.EVENT_DATETIMEColumn.ColumnName].CellActivation = Activation.Disabled;
            this.ugErrored.DisplayLayout.Bands[0].Columns[this.dsEventErrored.EVENT.EVENT_DATETIMEColumn.ColumnName].Format = this.datetimeformat;
            this.ugErrored.DisplayLayout.Bands[0].Columns[this.dsEventErrored.EVENT.QUEUEDColumn.ColumnName].Header.Caption = GUIIntercept.ApplyTranslation("Queued");
            this.ugErrored.DisplayLayout.Bands[0].Columns[this.dsEventErrored.EVENT.QUEUEING_EXCEPTIONColumn.ColumnName].Header.Caption = GUIIntercept.ApplyTranslation("Exception");
            this.ugErrored.DisplayLayout.Bands[0].Columns[this.dsEventErrored.EVENT.QUEUEING_EXCEPTIONColumn.ColumnName].CellActivation = Activation.Disabled;
            // This column filters with Contains, overriding the grid-wide StartsWith default.
            this.ugErrored.DisplayLayout.Bands[0].Columns[this.dsEventErrored.EVENT.QUEUEING_EXCEPTIONColumn.ColumnName].FilterOperatorDefaultValue = FilterOperatorDefaultValue.Contains;

            // set ValueLists
            this.ugErrored.DisplayLayout.Bands[0].Columns[this.dsEventErrored.EVENT.QUEUEDColumn.ColumnName].Style = ColumnStyle.DropDownList;
            // DropDownList limits entries to the value list, so only N or E can be chosen.
            this.ugErrored.DisplayLayout.Bands[0].Columns[this.dsEventErrored.EVENT.QUEUEDColumn.ColumnName].ValueList = this.vlQueuedTypesErrored;
            this.ugErrored.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
        }
        
        private void LoadGrids()
        {
            // Binds the "EVENT_SKIMED" table of the current errored dataset; since LoadDatasets
            // replaces that dataset, this must run again after each reload, as Save does.
            this.ugErrored.DataSource = this.dsEventErrored.Tables["EVENT_SKIMED"];
        }

        // this function gets two EVENT_SKIMED tables from the database, one with the "N" parameter and the other with "N;E"
        private void LoadDatasets()
        {
            this.dsEventBacklog = RISDataStore.getInstance().getEvents("N", false);
            this.dsEventErrored = RISDataStore.getInstance().getEvents("N;E", true);

            // Row 0 of each EVENT_STATS table is read, so a missing stats row throws here. Showing
            // is capped at the total: 500 showing of 120 total displays "Showing 120 out of 120".
            int nLeft = Convert.ToInt32(this.dsEventBacklog.Tables["EVENT_STATS"].Rows[0][1]);
            int nShowing = Convert.ToInt32(this.dsEventErrored.Tables["EVENT_STATS"].Rows[0][0]);
            int nTotal = Convert.ToInt32(this.dsEventErrored.Tables["EVENT_STATS"].Rows[0][1]);

            this.ugErrored.Text = string.Format(GUIIntercept.ApplyTranslation("{0}: Showing {1} out of {2}. \n There are {3} events pending in the Event Queue"), UnqueuedEvents.ugErroredName, Math.Min(nTotal, nShowing), nTotal, nLeft);
        }

        #endregion

        #region Custom Event Handlers
        // this updates the datastore based on the grids
        // first, we only update if the header caption is "Queued"
        // Second, we're not sure why, but if the change happens more than once, the active row becomes null, so I made a check that just skips any null rows
        private void UpdateEventQueuedStatus(CellEventArgs e)
        {
            // Matches on the translated caption set in FormatGrids, so changing that caption stops
            // edits being recorded.
            if (e.Cell.Column.Header.Caption == GUIIntercept.ApplyTranslation("Queued"))
            {
                UltraGridRow oRow = this.ugErrored.ActiveRow;

                // Only data rows are recorded.
                if (oRow != null && oRow.IsDataRow)
                {
                    // The key comes from the edited cell's own row; the column name is taken from
                    // the backlog dataset's schema.
                    decimal eventKey = Convert.ToDecimal(e.Cell.Row.Cells[this.dsEventBacklog.EVENT.EVENT_KEYColumn.ColumnName].Value);
                    // Text gives the value just picked, e.g. "E", before the cell commits it.
                    string newQueueStatus = e.Cell.Text.ToString();

                    // Setting a row to E and back to N still leaves an entry for "N", which Save
                    // will send.
                    this.changedValues[eventKey] = newQueueStatus;

                    this.FireDataChange();

                    // The log entry records each individual edit, not only the final value that
                    // Save sends.
                    Logger.Log(104265m, eventKey + " queued status changed to " + newQueueStatus);
                }
            }
        }
        #endregion

        /// <summary>
        /// Raised on each edit in the grid; all filtering is done in UpdateEventQueuedStatus.
        /// </summary>
        private void ugErrored_CellChange(object sender, CellEventArgs e)
        {
            UpdateEventQueuedStatus(e);
        }
        private void exportBlobToFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Exports the active row, not necessarily the row the context menu was opened over.
            UltraGridRow oRow = this.ugErrored.ActiveRow;

            if (oRow == null || !oRow.IsDataRow)
            {
                MessageBox.Show(GUIIntercept.ApplyTranslation("Please select a row from 'Error Events' you wish to export"), GUIIntercept.ApplyTranslation("No row selected"), MessageBoxButtons.OK);
                return;
            }

            decimal eventKey = Convert.ToDecimal(oRow.Cells[this.dsEventErrored.EVENT.EVENT_KEYColumn.ColumnName].Value);

            // The event is fetched again by key and the blob is read from this result, not from
            // the grid's table.
            Datastore.WebReference.EventDetail dsEvent = RISDataStore.getInstance().getEventByID(eventKey);

            if (dsEvent.EVENT.Rows.Count == 0)
            {
                MessageBox.Show(string.Format(GUIIntercept.ApplyTranslation("Invalid Event ID: {0} "), eventKey), GUIIntercept.ApplyTranslation("Invalid ID"), MessageBoxButtons.OK);
                return;
            }

            if (dsEvent.EVENT[0].IsDATANull())
            {
                MessageBox.Show(string.Format(GUIIntercept.ApplyTranslation("ID {0} does not contain a Blob."), eventKey), GUIIntercept.ApplyTranslation("No Blob Found"), MessageBoxButtons.OK);
                return;
            }

            // Uses the errored dataset's column name to index the freshly fetched row.
            Byte[] blob = (Byte[])dsEvent.EVENT.Rows[0][this.dsEventErrored.EVENT.DATAColumn.ColumnName];

            if (blob.Length == 0)
            {
                MessageBox.Show(string.Format(GUIIntercept.ApplyTranslation("ID {0} does not contain a Blob."), eventKey), GUIIntercept.ApplyTranslation("No Blob Found"), MessageBoxButtons.OK);
                return;
            }

            bool isGzipped = false;

            // check if the blob is compressed via /gzip for export
            if (blob[0] == 0x0B)
            {
                isGzipped = true;
            }

            // A new dialog is created for each export and disposed at the end, whether the user
            // saves or cancels.
            saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();

            if (isGzipped)
            {
                saveFileDialog1.DefaultExt = "gz";
                saveFileDialog1.Filter = "Gzip file (*.gz)|*.gz|All files (*.*)|*.*";
            }
            else
            {
                saveFileDialog1.DefaultExt = "xml";
                saveFileDialog1.Filter = "XML file (*.xml)|*.xml|Text file (*.txt)|*.txt|All files (*.*)|*.*";
            }

            saveFileDialog1.AddExtension = true;
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.Title = string.Format(GUIIntercept.ApplyTranslation("Saving blob for event ID: {0}"), eventKey);
            saveFileDialog1.InitialDirectory = @"C:/";
            // With AddExtension, key 42 defaults to "blob_42.gz" or "blob_42.xml".
            saveFileDialog1.FileName = string.Format("blob_{0}", eventKey);

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // FileMode.Create overwrites an existing file of the same name.
                using (FileStream fs = new System.IO.FileStream(saveFileDialog1.FileName, System.IO.FileMode.Create))
                {
                    // We need to remove the first byte from gzipped blobs to ensure the file is valid
                    if (isGzipped)
                        fs.Write(blob, 1, blob.Length - 1);
                    else
                    {
                        // Non-gzipped blobs are written unchanged, all bytes included.
                        fs.Write(blob, 0, blob.Length);
                    }
                }
            }

            this.saveFileDialog1.Dispose();
            this.saveFileDialog1 = null;
        }

        /// <summary>
        /// Rewrites a typed date filter into dateformat so it compares against the column's text.
        /// </summary>
        private void ugErrored_AfterRowFilterChanged(object sender, AfterRowFilterChangedEventArgs e)
        {
            // if Event Date/Time, correct the input to match the displayed type
            if (e.NewColumnFilter.Column.Key == this.dsEventErrored.EVENT.EVENT_DATETIMEColumn.ColumnName)
            {
                if (e.NewColumnFilter.FilterConditions.Count > 0)
                {
                    // Only the first condition is rewritten; any others stay as typed.
                    FilterCondition oCondition = (FilterCondition)e.NewColumnFilter.FilterConditions.All[0];
                    DateTime temp;
                    // Parsing uses the current culture; a parsed value loses its time of day once
                    // reformatted with dateformat.
                    if (DateTime.TryParse(oCondition.CompareValue.ToString(), out temp))
                    {
                        var formatString = "{0:" + this.dateformat + "}";
                        oCondition.CompareValue = string.Format(formatString, temp);
                    }
                    else
                    {
                        // The user is told whenever the text cannot be parsed as a date.
                        MessageBox.Show(GUIIntercept.ApplyTranslation("The given date does not match the expected format: ") + oCondition.CompareValue.ToString(), GUIIntercept.ApplyTranslation("warning"), MessageBoxButtons.OK);
                    }
                }
            }
        }
    }
}
