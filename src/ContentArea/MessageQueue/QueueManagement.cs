/*
 * Queue-management screen with a tree of configured queues on the left and a paged grid of one
 * queue's events or history on the right, offering block, unblock, cancel, delete and rerun
 * actions. Choosing a queue starts an asynchronous request on the RISDataStore singleton. The
 * matching completion handler unsubscribes itself and passes the result through ShowResults to
 * fillGrid, which updates paging, binds and formats the grid, and clears the in-progress flag.
 * Sort and filter edits are stored in mSortColumn, mFilterCells and dicKeyFilterOperator, sent
 * with the next request, and re-applied to the grid by formatGrid after each rebind; filter typing
 * is debounced by a timer. mbHistory switches between current events and history, which changes
 * the request issued, the column layout and the actions enabled.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Windows.Forms;
using r2lib;
using Infragistics.Win.UltraWinGrid;

using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Util;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Interface.Common;
using Velneto.RISr2.Datastore.WebReference;

using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.r2Common.ControlIntercept;

using System.IO;

using System.Text;
using System.Xml;
using System.Security;


namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.MessageQueue
{
    public partial class QueueManagement : ContentAreaBase
    {
        /// <summary>
        /// Returned by ConvertQueueEntryToXml whenever the entry lacks an event or transaction row,
        /// so the detail view still gets well-formed XML.
        /// </summary>
        public static string EMPTY_XML = "<EVENT></EVENT>";
        /// <summary>
        /// Read on double-click only when the bound list has a column of this name; otherwise the
        /// dialog shows "NA" for the patient key.
        /// </summary>
        private const string PATIENT_KEY = "PATIENT_KEY";
        /// <summary>
        /// Text of the tree's root node and a sentinel value of msQueueName. The tree handlers
        /// refuse to load it and move the selection back to the current queue.
        /// </summary>
        private const string ALL_STRING = "All";
        #region Grid Column Headers
        /// <summary>
        /// These names index grid cells directly and must match the column names in the server's
        /// lists; the action handlers unbox the key cells as decimal.
        /// </summary>
        private const string sEventQueueKeyColName = "EVENT_QUEUE_KEY";
        private const string sEventQueueHistoryKeyColName = "EVENT_QUEUE_HISTORY_KEY";
        private const string sBlockedColName = "BLOCKED";
        private const string sLastFailColName = "LAST_FAILURE_MESSAGE";

        /// <summary>
        /// Assigned in formatGrid; history mode and current mode each use a different subset plus
        /// the common captions.
        /// </summary>
        private const string sQueueNameColCaption = "Queue";
        private const string sEventNameColCaption = "Event";
        private const string sTransactionTypeColCaption = "Transaction Type";
        private const string sTransactionTimeColCaption = "Transaction Time";
        private const string sRetryCountColCaption = "Retry Count";
        private const string sRetryDateTimeColCaption = "Next Retry";
        private const string sLastFailureMessageColCaption = "Last Failure Message";
        private const string sBlockedColCaption = "Blocked";
        private const string sEventQueueKeyColCaption = "Event Queue Key";
        private const string sEventQueueHistoryKeyColCaption = "Event History Key";
        private const string sQueueEventsCaption = "Queue Events";
        private const string sQueueHistoryCaption = "Queue History";
        private const string sEventKeyColCaption = "Event Key";
        private const string sEventTransactionKeyColCaption = "Transaction Key";
        private const string sEventQueueHistoryStatusColCaption = "Status";
        private const string sActionDateColCaption = "Date";
        private const string sDateTimeLockedColCaption = "Time Locked";
        private const string sOutboundMessageColCaption = "Outbound Message";
        private const string sProcessingChannelColCaption = "Processing Channel";
        /// <summary>
        /// Compared with Type.Name of each column's data type in InitializeLayout to turn off row
        /// filtering for date columns.
        /// </summary>
        private static readonly string sDATETIME_COL_DATATYPE_NAME = "DateTime";
        #endregion Grid Column Headers

        /// <summary>
        /// Raised after fillGrid in ShowResults so a host screen can update its own controls; not
        /// raised when ShowResults fails into its catch.
        /// </summary>
        public event EventHandler ResultsUpdated;

        /// <summary>
        /// Re-entry guard. It is set when a request starts and cleared only by fillGrid or the
        /// catch in ShowResults, so a second request while one is pending is dropped without
        /// notice.
        /// </summary>
        private bool mbInProgress = false;
        /// <summary>
        /// 1-based page being shown, or 0 after an empty result; the paging buttons compute their
        /// target from it and from miPageCount.
        /// </summary>
        private int miCurrentPage = 0;
        private int miPageCount = 0;

        /// <summary>
        /// Queue whose events are shown, empty until the first load. It is the key for reselecting
        /// tree nodes and for the mAvailableQueues lookup in InitializeRow.
        /// </summary>
        private string msQueueName = "";
        /// <summary>
        /// Set by a non-left click on a tree node without loading that queue; Go To Config prefers
        /// it over msQueueName.
        /// </summary>
        private string mConfigQueueName = "";
        /// <summary>
        /// Row under the mouse, kept by MouseEnterElement and MouseLeaveElement. A null value means
        /// the pointer is not over a data row, and the row context menu is then cancelled.
        /// </summary>
        private UltraGridRow mCurRow = null;

        /// <summary>
        /// True while history is shown. Only btnHistory_Click toggles it; it decides the request
        /// type, the column layout, the enabled actions and whether rows are coloured.
        /// </summary>
        private bool mbHistory = false;

        /// <summary>
        /// Non-template queues by name, filled in Load; InitializeRow reads ASYNC_QUEUE from here
        /// for the loaded queue.
        /// </summary>
        private Dictionary<string, QueueConfiguration> mAvailableQueues = new Dictionary<string, QueueConfiguration>();

        // extra filter variables
        List<FilterData> mFilterCells = new List<FilterData>();
        /// <summary>
        /// Kept in step with mFilterCells, the list sent to the server. The key is "column,text",
        /// for example "EVENT_NAME,ORD", mapped to the chosen operator. formatGrid splits the key
        /// at the comma to rebuild the grid's own filter conditions after each rebind.
        /// cleanSortAndFilter clears both collections together.
        /// </summary>
        Dictionary<string, FilterComparisionOperator> dicKeyFilterOperator = new Dictionary<string, FilterComparisionOperator>();
        /// <summary>
        /// Holds "COLUMN,Indicator" for the first sorted column, for example
        /// "TRANSACTION_DATETIME,Ascending", or is empty for no sort. It is sent with each by-queue
        /// request and reapplied in formatGrid.
        /// </summary>
        string mSortColumn = "";
        /// <summary>
        /// This first instance is never started. FilterCellValueChanged disposes it and creates a
        /// new timer on every filter edit.
        /// </summary>
        Timer tmrDelayedFilterRefresh = new Timer();
        /// <summary>
        /// Checked by the timer tick. It is true only while gridQueueEvents_AfterRowFilterChanged
        /// is starting a request.
        /// </summary>
        private volatile bool mRetrieveBusy = false;
        /// <summary>
        /// Key of the filter-row column edited last. SelectPrevFilterCel uses it to restore focus
        /// and the caret after a rebind; it is cleared whenever an unfiltered load starts.
        /// </summary>
        private string mPrevSelectedFilterCell = "";

        #region Constructors
        public QueueManagement()
        {
            // The tree's KeyDown handler is wired here rather than in InitializeComponent; it lets
            // Enter or Space load the selected queue.
            InitializeComponent();
            this.treeQueues.KeyDown += new KeyEventHandler(treeQueues_KeyDown);
        }
        #endregion Constructors

        #region Public Functions

        /// <summary>
        /// Ignores fileName and returns a new, empty screen; queues are read when that control's
        /// Load event fires.
        /// </summary>
        public override ContentAreaBase Open(string fileName)
        {
            return new QueueManagement();
        }

        /// <summary>
        /// Property to retrieve grid component of the user control.
        /// </summary>
        public UltraGrid TransactionUltraGrid
        {
            get { return this.gridQueueEvents; }
        }

        /// <summary>
        /// Holds a queue name, ALL_STRING, or an empty string before the first load.
        /// </summary>
        public string CurrentQueueName
        {
            get { return msQueueName; }
        }

        public bool HistoryDisplayed
        {
            get { return mbHistory; }
        }
        /// <summary>
        /// The same strip whose items fillGrid shows or hides by mode, and whose Opening handler
        /// retargets the selection to the row under the mouse.
        /// </summary>
        public ContextMenuStrip TransactionContextMenu
        {
            get { return cmsQueueManagement; }
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Builds the queue tree: one root "All" node with a child for each non-template queue,
        /// sorted and expanded. No events are requested here; they load only when a node is clicked
        /// or Enter or Space is pressed.
        /// </summary>
        private void QueueManagement_Load(object sender, EventArgs e)
        {
            RISDataStore rdsDataStore = RISDataStore.getInstance();

            // Entries marked as templates in this result are skipped below.
            QueueConfiguration[] dataSourceNames = rdsDataStore.GetQueues();
            // Cleared so that a repeated Load starts fresh. A queue name that appears twice in one
            // result still makes Dictionary.Add throw.
            mAvailableQueues.Clear();

            //Node and Treeview initialization
            TreeNode tnAllNode = new TreeNode(ALL_STRING);
            // Image indexes follow insertion order. Index 0 is the normal queue icon used by the
            // root and active queues; index 1 is the stop icon used for inactive ones.
            this.qmImageList.Images.Add(Properties.Resources.Queue16x16);
            this.qmImageList.Images.Add(Properties.Resources.StopQueue16x16);
            tnAllNode.ImageIndex = 0;
            tnAllNode.SelectedImageIndex = 0;

            this.treeQueues.Nodes.Clear();

            foreach (QueueConfiguration entry in dataSourceNames)
            {
                if (!entry.IsTemplate)
                {
                    mAvailableQueues.Add(entry.Name, entry);
                    TreeNode tempNode = new TreeNode(entry.Name);
                    // Name is set so that the Nodes[msQueueName] lookups in the click and key
                    // handlers can find this node by key.
                    tempNode.Name = entry.Name;
                    // Inactive queues stay selectable but show image 1, italic text and a tooltip.
                    if (!entry.IsActive)
                    {
                        tempNode.ImageIndex = 1;
                        tempNode.NodeFont = new System.Drawing.Font(treeQueues.Font.FontFamily, treeQueues.Font.Size, System.Drawing.FontStyle.Italic);
                        tempNode.ToolTipText = entry.Name + " queue is disabled.";
                        tempNode.SelectedImageIndex = 1;
                    }
                    tnAllNode.Nodes.Add(tempNode);
                }
            }

            this.treeQueues.Nodes.Add(tnAllNode);

            // TreeView.Sort orders nodes by text, so queues appear alphabetically under the root.
            this.treeQueues.Sort();

            this.treeQueues.Nodes[0].Expand();
            // The manager is built with this control and is not kept in a field here.
            new QueueManagementContextMenuManager(this);
        }

        /// <summary>
        /// A left click on a queue drops sort and filter and loads page 1. A left click on the root
        /// warns and reselects the current queue. Any other button only records the node for Go To
        /// Config. Every path except the root warning ends with the clicked node selected.
        /// </summary>
        void treeQueues_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (e.Node.Text == ALL_STRING)
                {
                    MessageBoxCS.Show("Cannot display events for all queues. Please select a specific queue.", "Vue RIS",
                                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    // Nodes[key] finds the child whose Name equals msQueueName. Before any queue
                    // has loaded that name is empty, nothing matches, and the selection is
                    // cleared.
                    this.treeQueues.SelectedNode = this.treeQueues.Nodes[0].Nodes[this.msQueueName];
                    return;
                }

                // Sort and filter belong to the previously shown queue, so they are dropped before
                // the new queue's first page is requested.
                cleanSortAndFilter();
                getEventQueueListSyncCaller(e.Node.Text, 1);
            }
            else
            {
                mConfigQueueName = e.Node.Text;
            }
            this.treeQueues.SelectedNode = e.Node;
        }

        /// <summary>
        /// Selecting the root by mouse or in code is redirected to the current queue. Keyboard
        /// moves may rest on the root; treeQueues_KeyDown then refuses Enter or Space there.
        /// </summary>
        void treeQueue_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (this.treeQueues.SelectedNode.Text == ALL_STRING && e.Action != TreeViewAction.ByKeyboard)
            {
                this.treeQueues.SelectedNode = this.treeQueues.Nodes[0].Nodes[this.msQueueName];
            }
        }

        /// <summary>
        /// Start an async call to server for an EventQueueList, and handle the getCompletedEvents
        /// </summary>
        private void getEventQueueListSyncCaller(string sQueueName, int iPage)
        {
            // Passing false makes the callee drop sort, filter and the remembered filter cell, so
            // every caller of this wrapper starts unfiltered.
            getEventQueueListSyncCallerWithFilter(sQueueName, iPage, false);
        }

        /// <summary>
        /// Start an async call to server for an EventQueueList, and handle the getCompletedEvents
        /// </summary>
        private void getEventQueueListSyncCallerWithFilter(string sQueueName, int iPage, bool bFilter)
        {
            // Only one request can run at a time. While one is pending, this returns without
            // queuing anything, so rapid clicks on paging or action buttons are lost.
            if (mbInProgress)
                return;

            // Paging, refresh and history buttons stay disabled until fillGrid re-enables them
            // from the new page count.
            this.Cursor = Cursors.WaitCursor;
            mbInProgress = true;
            this.btnRefresh.Enabled = false;
            this.btnFirstPage.Enabled = false;
            this.btnPreviousPage.Enabled = false;
            this.btnNextPage.Enabled = false;
            this.btnLastPage.Enabled = false;
            this.btnHistory.Enabled = false;

            // The all-queues request takes only a page number. Sort and filter are not sent, so
            // they are cleared after the request starts.
            if (sQueueName == ALL_STRING)
            {
                // Each request subscribes its completion handler just before starting, and the
                // handler removes itself when it runs, so each subscription serves one completion.
                RISDataStore.getInstance().getEventQueueListCompleted += new getEventQueueListCompletedEventHandler(this.QueueManagement_getEventQueueListCompleted);
                RISDataStore.getInstance().getEventQueueListAsync(iPage);
                msQueueName = ALL_STRING;
                cleanSortAndFilter();
            }
            else
            {
                // Paging, refresh, the actions and filter changes pass true and keep sort and
                // filter. Queue switches and the history toggle pass false and start clean.
                if (bFilter == false)
                {
                    cleanSortAndFilter();
                    mPrevSelectedFilterCell = "";
                }
                if (mbHistory)
                {
                    RISDataStore.getInstance().getEventQueueHistoryListByQueueNameCompleted += new getEventQueueHistoryListByQueueNameCompletedEventHandler(this.QueueManagement_getEventQueueHistoryListByQueueNameCompleted);
                    // mSortColumn and a snapshot array of mFilterCells go out with the page
                    // number, so the query itself carries the sort and filter.
                    RISDataStore.getInstance().getEventQueueHistoryListByQueueNameAsync(sQueueName, iPage, mSortColumn, mFilterCells.ToArray());
                }
                else
                {
                    RISDataStore.getInstance().getEventQueueListByQueueNameCompleted += new getEventQueueListByQueueNameCompletedEventHandler(this.QueueManagement_getEventQueueListByQueueNameCompleted);
                    RISDataStore.getInstance().getEventQueueListByQueueNameAsync(sQueueName, iPage, mSortColumn, mFilterCells.ToArray());
                }

                // Set right after the request starts and before it completes, so the caption and
                // button logic in fillGrid see the new name.
                msQueueName = sQueueName;
            }
        }

        /// <summary>
        /// Does the grid binding and formats the grid.
        /// </summary>
        /// <param name="eventList"></param>
        private void fillGrid(EventQueueListContainer eventList)
        {
            // Results are applied only while a request from this control is pending; at any other
            // time the call does nothing.
            if (mbInProgress)
            {
                int extraPage = 0;
                // The page becomes 0 for an empty result or a negative page number, which gives a
                // "Page 0 of 0" label.
                miCurrentPage = (eventList.PageNum < 0 || eventList.TotalCount <= 0) ? 0 : eventList.PageNum;
                // The page count is the ceiling of TotalCount / RowsPerPage. For 45 rows at 20 per
                // page, DivRem gives 2 with remainder 5, so there are 3 pages.
                miPageCount = Math.DivRem(eventList.TotalCount, eventList.RowsPerPage, out extraPage);
                if (extraPage > 0)
                {
                    miPageCount += 1;
                }

                // The suffix is empty only for exactly one row: 1 gives "1 row", while 0 or 45
                // give "0 rows" and "45 rows", before translation.
                lblRowCount.Text = String.Format(GUIIntercept.ApplyTranslation("{0} row{1}", true), eventList.TotalCount.ToString(), (eventList.TotalCount == 1) ? "" : "s");
                lblPageCount.Text = String.Format(GUIIntercept.ApplyTranslation("Page {0} of {1}", true), miCurrentPage.ToString(), miPageCount.ToString());
                // Navigation needs more than one page. With 3 pages on page 3, First and Previous
                // are enabled and Next and Last are disabled; on page 1 it is the reverse.
                btnFirstPage.Enabled = ((miPageCount > 1) && (miCurrentPage != 1));
                btnPreviousPage.Enabled = ((miPageCount > 1) && (miCurrentPage > 1));
                btnNextPage.Enabled = ((miPageCount > 1) && (miCurrentPage != miPageCount));
                btnLastPage.Enabled = ((miPageCount > 1) && (miCurrentPage < miPageCount));

                grpGrid.Text = (this.mbHistory ? GUIIntercept.ApplyTranslation(sQueueHistoryCaption, true) : GUIIntercept.ApplyTranslation(sQueueEventsCaption, true)) + " - " + this.msQueueName;

                if (eventList.TotalCount > 0)
                {
                    gridQueueEvents.DataSource = null;
                    gridQueueEvents.DataSource = eventList.EventQueueList;
                }
                else
                {
                    // With no rows and no active filters, an empty typed list is bound so the grid
                    // still has the named columns that formatGrid indexes. With filters active,
                    // the previous binding is left in place.
                    if (this.mFilterCells.Count == 0)
                    {
                        if (this.mbHistory)
                        {
                            gridQueueEvents.DataSource = new EventQueueHistoryList();
                        }
                        else
                        {
                            gridQueueEvents.DataSource = new EventQueueList();
                        }
                    }
                }
                // Runs after every bind and re-applies the stored sort and filter to the grid.
                formatGrid();

                this.Cursor = Cursors.Default;

                this.btnRefresh.Enabled = true;
                // History can't be toggled for the all-queues view.
                this.btnHistory.Enabled = (this.msQueueName != ALL_STRING);
                // History rows can only be rerun; current rows can be blocked, unblocked,
                // cancelled or deleted. The context menu items follow the same split.
                this.btnBlock.Enabled = !this.mbHistory;
                this.btnCancel.Enabled = !this.mbHistory;
                this.btnDelete.Enabled = !this.mbHistory;
                this.btnRerun.Enabled = this.mbHistory;
                this.btnUnBlock.Enabled = !this.mbHistory;
                this.btnUnblockAll.Enabled = !this.mbHistory;
                this.blockMenuItem.Visible = !this.mbHistory;
                this.cancelMenuItem.Visible = !this.mbHistory;
                this.deleteMenuItem.Visible = !this.mbHistory;
                this.rerunMenuItem.Visible = this.mbHistory;
                this.unblockMenuItem.Visible = !this.mbHistory;
                this.qmSeparator.Visible = !this.mbHistory;
                // Cleared before SelectPrevFilterCel, which may put the filter row into edit mode.
                mbInProgress = false;

                // Select prev cell in filter row if exist
                this.SelectPrevFilterCel();
            }
        }

        /// <summary>
        /// Sets captions, visibility, order and date formats for the bound columns, then rebuilds
        /// the stored filters and sort on band 0. Column names come from new typed-list instances,
        /// and each column indexed here must exist in the bound data.
        /// </summary>
        private void formatGrid()
        {
            // In history mode the common block below still uses EventQueueList names, so the
            // history list must have columns with those same names.
            EventQueueList el = new EventQueueList();
            if (!mbHistory)
            {
                gridQueueEvents.DisplayLayout.Bands[0].Columns[el.EVENTQUEUELIST.RETRY_COUNTColumn.ColumnName].Header.Caption = sRetryCountColCaption;
                gridQueueEvents.DisplayLayout.Bands[0].Columns[el.EVENTQUEUELIST.RETRY_DATETIMEColumn.ColumnName].Header.Caption = sRetryDateTimeColCaption;
                gridQueueEvents.DisplayLayout.Bands[0].Columns[el.EVENTQUEUELIST.PROCESSING_CHANNELColumn.ColumnName].Header.Caption = sProcessingChannelColCaption;
                gridQueueEvents.DisplayLayout.Bands[0].Columns[el.EVENTQUEUELIST.LAST_FAILURE_MESSAGEColumn.ColumnName].Header.Caption = sLastFailureMessageColCaption;
                gridQueueEvents.DisplayLayout.Bands[0].Columns[el.EVENTQUEUELIST.OUTBOUND_MESSAGEColumn.ColumnName].Header.Caption = sOutboundMessageColCaption;
                gridQueueEvents.DisplayLayout.Bands[0].Columns[el.EVENTQUEUELIST.BLOCKEDColumn.ColumnName].Header.Caption = sBlockedColCaption;
                gridQueueEvents.DisplayLayout.Bands[0].Columns[el.EVENTQUEUELIST.EVENT_QUEUE_KEYColumn.ColumnName].Header.Caption = sEventQueueKeyColCaption;
                gridQueueEvents.DisplayLayout.Bands[0].Columns[el.EVENTQUEUELIST.DATETIME_LOCKEDColumn.ColumnName].Header.Caption = sDateTimeLockedColCaption;
                // show columns
                gridQueueEvents.DisplayLayout.Bands[0].Columns[el.EVENTQUEUELIST.EVENT_QUEUE_KEYColumn.ColumnName].Header.VisiblePosition = 0;
                // Places BLOCKED one position ahead of RETRY_COUNT.
                gridQueueEvents.DisplayLayout.Bands[0].Columns[el.EVENTQUEUELIST.BLOCKEDColumn.ColumnName].Header.VisiblePosition = gridQueueEvents.DisplayLayout.Bands[0].Columns[el.EVENTQUEUELIST.RETRY_COUNTColumn.ColumnName].Header.VisiblePosition - 1;

                // formats
                gridQueueEvents.DisplayLayout.Bands[0].Columns[el.EVENTQUEUELIST.RETRY_DATETIMEColumn.ColumnName].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DateTimeWithoutDropDown;
                gridQueueEvents.DisplayLayout.Bands[0].Columns[el.EVENTQUEUELIST.DATETIME_LOCKEDColumn.ColumnName].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DateTimeWithoutDropDown;

                // "G" is the general date/time pattern: short date followed by long time.
                gridQueueEvents.DisplayLayout.Bands[0].Columns[el.EVENTQUEUELIST.RETRY_DATETIMEColumn.ColumnName].Format = "G";
                gridQueueEvents.DisplayLayout.Bands[0].Columns[el.EVENTQUEUELIST.DATETIME_LOCKEDColumn.ColumnName].Format = "G";
            }
            else
            {
                // Created only to supply the history list's column names.
                EventQueueHistoryList eqhl = new EventQueueHistoryList();
                // hide columns
                gridQueueEvents.DisplayLayout.Bands[0].Columns[eqhl.EVENTQUEUEHISTORYLIST.EVENT_QUEUE_HISTORY_KEYColumn.ColumnName].Hidden = true;
                // formats
                gridQueueEvents.DisplayLayout.Bands[0].Columns[eqhl.EVENTQUEUEHISTORYLIST.ACTION_DATEColumn.ColumnName].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DateTimeWithoutDropDown;
                gridQueueEvents.DisplayLayout.Bands[0].Columns[eqhl.EVENTQUEUEHISTORYLIST.ACTION_DATEColumn.ColumnName].Format = "G";
                // titles
                gridQueueEvents.DisplayLayout.Bands[0].Columns[eqhl.EVENTQUEUEHISTORYLIST.EVENT_QUEUE_HISTORY_KEYColumn.ColumnName].Header.Caption = sEventQueueHistoryKeyColCaption;
                gridQueueEvents.DisplayLayout.Bands[0].Columns[eqhl.EVENTQUEUEHISTORYLIST.EVENT_QUEUE_HISTORY_STATUSColumn.ColumnName].Header.Caption = sEventQueueHistoryStatusColCaption;
                gridQueueEvents.DisplayLayout.Bands[0].Columns[eqhl.EVENTQUEUEHISTORYLIST.OUTBOUND_MESSAGEColumn.ColumnName].Header.Caption = sOutboundMessageColCaption;
                gridQueueEvents.DisplayLayout.Bands[0].Columns[eqhl.EVENTQUEUEHISTORYLIST.PROCESSING_CHANNELColumn.ColumnName].Header.Caption = sProcessingChannelColCaption;
                gridQueueEvents.DisplayLayout.Bands[0].Columns[eqhl.EVENTQUEUEHISTORYLIST.ACTION_DATEColumn.ColumnName].Header.Caption = sActionDateColCaption;
            }

            gridQueueEvents.DisplayLayout.Bands[0].Columns[el.EVENTQUEUELIST.EVENT_KEYColumn.ColumnName].Hidden = true;
            gridQueueEvents.DisplayLayout.Bands[0].Columns[el.EVENTQUEUELIST.EVENT_TRANSACTION_KEYColumn.ColumnName].Hidden = true;

            gridQueueEvents.DisplayLayout.Bands[0].Columns[el.EVENTQUEUELIST.TRANSACTION_DATETIMEColumn.ColumnName].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DateTimeWithoutDropDown;
            gridQueueEvents.DisplayLayout.Bands[0].Columns[el.EVENTQUEUELIST.TRANSACTION_DATETIMEColumn.ColumnName].Format = "G";

            // common titles
            gridQueueEvents.DisplayLayout.Bands[0].Columns[el.EVENTQUEUELIST.EVENT_KEYColumn.ColumnName].Header.Caption = sEventKeyColCaption;
            gridQueueEvents.DisplayLayout.Bands[0].Columns[el.EVENTQUEUELIST.QUEUE_NAMEColumn.ColumnName].Header.Caption = sQueueNameColCaption;
            gridQueueEvents.DisplayLayout.Bands[0].Columns[el.EVENTQUEUELIST.EVENT_NAMEColumn.ColumnName].Header.Caption = sEventNameColCaption;
            gridQueueEvents.DisplayLayout.Bands[0].Columns[el.EVENTQUEUELIST.EVENT_TRANSACTION_KEYColumn.ColumnName].Header.Caption = sEventTransactionKeyColCaption;
            gridQueueEvents.DisplayLayout.Bands[0].Columns[el.EVENTQUEUELIST.TRANSACTION_TYPE_NAMEColumn.ColumnName].Header.Caption = sTransactionTypeColCaption;
            gridQueueEvents.DisplayLayout.Bands[0].Columns[el.EVENTQUEUELIST.TRANSACTION_DATETIMEColumn.ColumnName].Header.Caption = sTransactionTimeColCaption;

            // show columns
            gridQueueEvents.DisplayLayout.Bands[0].Columns[el.EVENTQUEUELIST.EVENT_KEYColumn.ColumnName].Header.VisiblePosition = gridQueueEvents.DisplayLayout.Bands[0].Columns.Count - 1;
            gridQueueEvents.DisplayLayout.Bands[0].Columns[el.EVENTQUEUELIST.EVENT_TRANSACTION_KEYColumn.ColumnName].Header.VisiblePosition = gridQueueEvents.DisplayLayout.Bands[0].Columns.Count;

            StandardUltraGridLayout.ApplyGridColumnResizeProperties(gridQueueEvents);
            StandardUltraGridLayout.PerformColumnAutoResize(gridQueueEvents);

            // ReApply Filtering and Sorting
            if (dicKeyFilterOperator.Count > 0)
            {
                // Each stored key "COLUMN,text" is split at the comma. Existing conditions on that
                // column are cleared, and for non-empty text one condition with the stored
                // operator and text is added, which replaces the empty-operand condition that
                // FilterCellValueChanged added.
                foreach (var data in dicKeyFilterOperator)
                {
                    string[] ary = data.Key.Split(',');

                    if (gridQueueEvents.DisplayLayout.Bands[0].ColumnFilters[ary[0]].FilterConditions.Count > 0)
                    {
                        this.gridQueueEvents.DisplayLayout.Bands[0].ColumnFilters[ary[0]].FilterConditions.Clear();
                    }

                    if (!ary[1].Equals(""))
                    {
                        this.gridQueueEvents.DisplayLayout.Bands[0].ColumnFilters[ary[0]].FilterConditions.Add(data.Value, (object)ary[1]);
                    }
                }
            }

            // Only one sorted column is restored. The flag passed to SortedColumns.Add is false
            // when the stored indicator starts with "A" and true otherwise; for example,
            // "RETRY_COUNT,Descending" passes true.
            if (!mSortColumn.Equals(""))
            {
                string[] ary = mSortColumn.Split(',');
                bool isAscending = false;
                if (ary[1].StartsWith("A"))
                {
                    isAscending = false;
                }
                else
                {
                    isAscending = true;
                }

                this.gridQueueEvents.DisplayLayout.Bands[0].SortedColumns.Add(ary[0], isAscending);
            }
        }

        /// <summary>
        /// Returns focus after a rebind to the filter-row cell the user was typing in. It activates
        /// the filter row, enters edit mode on that column's cell, and moves the caret to the end
        /// so typing can continue. It does nothing when no filter cell has been edited since the
        /// last unfiltered load.
        /// </summary>
        private void SelectPrevFilterCel()
        {
            // Select prev cell in filter row if exist
            if (mPrevSelectedFilterCell != "" && mPrevSelectedFilterCell.Length > 0)
            {
                this.gridQueueEvents.ActiveRow = gridQueueEvents.Rows.FilterRow;

                // If the active row did not become the filter row, nothing else is done.
                if (this.gridQueueEvents.ActiveRow is Infragistics.Win.UltraWinGrid.UltraGridFilterRow)
                {
                    this.gridQueueEvents.ActiveRow.Cells[mPrevSelectedFilterCell].Activate();
                    this.gridQueueEvents.PerformAction(UltraGridAction.EnterEditMode);
                    if (this.gridQueueEvents.ActiveRow.Cells[mPrevSelectedFilterCell].EditorResolved.IsInEditMode)
                    {
                        this.gridQueueEvents.ActiveRow.Cells[mPrevSelectedFilterCell].EditorResolved.SelectionStart
                            = this.gridQueueEvents.ActiveRow.Cells[mPrevSelectedFilterCell].EditorResolved.TextLength;


                    }
                }
            }
        }
        #region Event handlers

        /// <summary>
        /// Completion handler for the all-queues request. Like the two by-queue handlers, it
        /// unsubscribes before showing results so each subscription handles exactly one completion.
        /// </summary>
        private void QueueManagement_getEventQueueListCompleted(object sender, getEventQueueListCompletedEventArgs e)
        {
            RISDataStore.getInstance().getEventQueueListCompleted -= new getEventQueueListCompletedEventHandler(this.QueueManagement_getEventQueueListCompleted);
            ShowResults(e);
        }

        /// <summary>
        /// Re-requests the page being shown, keeping sort and filter. After an empty result
        /// miCurrentPage is 0, so page 0 is requested.
        /// </summary>
        public void Refresh()
        {
            getEventQueueListSyncCallerWithFilter(msQueueName, this.miCurrentPage, true);
        }
        #endregion // Event handlers

        /// <summary>
        /// Shared by all three completion handlers: it reports a failed call, takes the result from
        /// the specific event-args type, fills the grid and raises ResultsUpdated.
        /// </summary>
        private void ShowResults(System.ComponentModel.AsyncCompletedEventArgs eventArgs)
        {
            try
            {
                if (eventArgs.Error != null)
                {
                    // ORA-00942 is Oracle's "table or view does not exist" error and gets a short
                    // message; other errors show the full exception. Processing continues past
                    // either message.
                    if (eventArgs.Error.ToString().Contains("ORA-00942"))
                    {
                        MessageBoxCS.Show("Error retrieving from custom view");
                    }
                    else
                    {
                        MessageBoxCS.ShowException(eventArgs.Error);
                    }
                }
                EventQueueListContainer eventList = null;

                // At most one branch matches; for any other args type eventList stays null.
                if (eventArgs is getEventQueueListByQueueNameCompletedEventArgs)
                {
                    eventList = ((getEventQueueListByQueueNameCompletedEventArgs)eventArgs).Result;
                }
                else if (eventArgs is getEventQueueHistoryListByQueueNameCompletedEventArgs)
                {
                    eventList = ((getEventQueueHistoryListByQueueNameCompletedEventArgs)eventArgs).Result;
                }
                else if (eventArgs is getEventQueueListCompletedEventArgs)
                {
                    eventList = ((getEventQueueListCompletedEventArgs)eventArgs).Result;
                }

                fillGrid(eventList);

                //raise the event here so the screen representing this queue manager can enable any buttons necessary after results are returned
                if (ResultsUpdated != null)
                {
                    ResultsUpdated(this, new EventArgs());
                }
            }
            catch
            {
                // Any exception in the block above, including one from reading the result or
                // filling the grid, lands here. The grid is emptied and mbInProgress is cleared so
                // the guard does not block later requests; Refresh stays disabled and History is
                // re-enabled.
                mbInProgress = false;
                this.Cursor = Cursors.Default;
                this.btnRefresh.Enabled = false;
                this.btnHistory.Enabled = true;
                gridQueueEvents.DataSource = null;
            }

        }

        /// <summary>
        /// Completion handler for the current-events request; it detaches itself before passing the
        /// result on.
        /// </summary>
        private void QueueManagement_getEventQueueListByQueueNameCompleted(object sender, getEventQueueListByQueueNameCompletedEventArgs e)
        {
            RISDataStore.getInstance().getEventQueueListByQueueNameCompleted -= new getEventQueueListByQueueNameCompletedEventHandler(this.QueueManagement_getEventQueueListByQueueNameCompleted);
            ShowResults(e);
        }

        /// <summary>
        /// Completion handler for the history request; it detaches itself before passing the result
        /// on.
        /// </summary>
        private void QueueManagement_getEventQueueHistoryListByQueueNameCompleted(object sender, getEventQueueHistoryListByQueueNameCompletedEventArgs e)
        {
            RISDataStore.getInstance().getEventQueueHistoryListByQueueNameCompleted -= new getEventQueueHistoryListByQueueNameCompletedEventHandler(this.QueueManagement_getEventQueueHistoryListByQueueNameCompleted);
            ShowResults(e);
        }

        private void gridQueueEvents_BeforeRowFilterDropDown(object sender, BeforeRowFilterDropDownEventArgs e)
        {
            // remove the custom and blanks filter options
            for (int i = e.ValueList.ValueListItems.Count - 1; i >= 0; i--)
            {
                if (e.ValueList.ValueListItems[i].DisplayText.Equals("(Custom)"))
                    e.ValueList.ValueListItems.RemoveAt(i);

                if (e.ValueList.ValueListItems[i].DisplayText.Equals("(Blanks)"))
                    e.ValueList.ValueListItems.RemoveAt(i);
            }
        }

        /// <summary>
        /// Runs when the grid builds a layout for a new data source. It fixes the first column's
        /// header, hides the RNUM column, and sets the filter and sort options of each column by
        /// its data type.
        /// </summary>
        private void gridQueueEvents_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            StandardUltraGridLayout.ApplyGridColumnResizeProperties(gridQueueEvents);
            StandardUltraGridLayout.PerformColumnAutoResize(gridQueueEvents);

            e.Layout.Bands[0].Override.CellClickAction = CellClickAction.EditAndSelectText;
            e.Layout.UseFixedHeaders = true;
            // With UseFixedHeaders on, this keeps the first column in place during horizontal
            // scrolling.
            e.Layout.Bands[0].Columns[0].Header.Fixed = true;

            // if the column is a row number column, dont let the user filter the data otherwise,
            // we are filtering on a select from select from select
            foreach (UltraGridColumn dataColumn in gridQueueEvents.DisplayLayout.Bands[0].Columns)
            {
                if (dataColumn.Key.Equals("RNUM"))
                {
                    e.Layout.Bands[0].Columns["RNUM"].Hidden = true;
                }

                // DateTime columns are excluded from row filtering, detected by comparing
                // Type.Name with sDATETIME_COL_DATATYPE_NAME.
                if (sDATETIME_COL_DATATYPE_NAME == dataColumn.DataType.Name ||
                    dataColumn.Key.Equals("RNUM"))
                {
                    dataColumn.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
                }

                // These columns show no sort indicator, so header clicks do not sort them.
                if (dataColumn.Key.Equals("RNUM") || dataColumn.Key.Equals("OUTBOUND_MESSAGE")
                    || dataColumn.Key.Equals("DATETIME_LOCKED"))
                {
                    dataColumn.SortIndicator = SortIndicator.Disabled;
                }

                // Numeric columns offer equals, greater-than and less-than, defaulting to equals.
                // String columns offer contains and starts-with, defaulting to starts-with. Other
                // types keep the grid defaults. The chosen operator's name is stored in
                // FilterData.filterOperator.
                if (dataColumn.DataType.ToString() == "System.Int32" || dataColumn.DataType.ToString() == "System.Decimal")
                {
                    dataColumn.FilterOperatorDropDownItems
                    = FilterOperatorDropDownItems.Equals
                    | FilterOperatorDropDownItems.GreaterThan
                    | FilterOperatorDropDownItems.LessThan;

                    dataColumn.FilterOperatorDefaultValue = FilterOperatorDefaultValue.Equals;
                }
                else if (dataColumn.DataType.ToString() == "System.String")
                {
                    dataColumn.FilterOperatorDropDownItems
                    = FilterOperatorDropDownItems.Contains
                    | FilterOperatorDropDownItems.StartsWith;
                    dataColumn.FilterOperatorDefaultValue = FilterOperatorDefaultValue.StartsWith;
                }

                if (dataColumn.Key.Equals("OUTBOUND_MESSAGE"))
                {
                    // The outbound message filter uses a plain edit box instead of a value
                    // dropdown.
                    dataColumn.FilterOperandStyle = FilterOperandStyle.Edit;
                }
            }

        }

        /// <summary>
        /// Also bound to the Block menu item. After a confirmation, each selected row is blocked by
        /// its EVENT_QUEUE_KEY with a fixed reason, and page 1 of the current queue is reloaded
        /// with sort and filter kept.
        /// </summary>
        private void btnBlock_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridQueueEvents.Selected.Rows.Count == 0)
                {
                    MessageBoxCS.Show("A row must be selected in order to use this option.", "Vue RIS",
                                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                }

                DialogResult result = DialogResult.None;
                result = MessageBoxCS.Show("Are you sure you want to continue?", "Vue RIS",
                                        System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

                switch (result)
                {
                    case DialogResult.Yes:
                        foreach (UltraGridRow row in gridQueueEvents.Selected.Rows)
                        {
                            // The unboxing cast needs the cell to hold a decimal; a null or other
                            // type throws and shows the generic error. Rows are handled one at a
                            // time, so a failure leaves earlier rows already blocked and skips the
                            // reload.
                            decimal eventQueueKey = (decimal)row.Cells[sEventQueueKeyColName].Value;
                            RISDataStore.getInstance().BlockPop(eventQueueKey, "Blocked via Queue Management screen", String.Empty);
                        }
                        getEventQueueListSyncCallerWithFilter(this.msQueueName, 1, true);
                        break;
                    case DialogResult.No:
                        break;
                }
            }
            catch
            {
                MessageBoxCS.Show("Error trying to block messages.", "Vue RIS",
                                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Same flow as Block, but calls RequeueBlockedPop for each selected event key; also bound
        /// to the Unblock menu item.
        /// </summary>
        private void btnUnBlock_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridQueueEvents.Selected.Rows.Count == 0)
                {
                    MessageBoxCS.Show("A row must be selected in order to use this option.", "Vue RIS",
                                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                }

                DialogResult result = DialogResult.None;
                result = MessageBoxCS.Show("Are you sure you want to continue?", "Vue RIS",
                                        System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

                switch (result)
                {
                    case DialogResult.Yes:
                        foreach (UltraGridRow row in gridQueueEvents.Selected.Rows)
                        {
                            decimal eventQueueKey = (decimal)row.Cells[sEventQueueKeyColName].Value;
                            RISDataStore.getInstance().RequeueBlockedPop(eventQueueKey);
                        }
                        getEventQueueListSyncCallerWithFilter(this.msQueueName, 1, true);
                        break;
                    case DialogResult.No:
                        break;
                }

            }
            catch
            {
                MessageBoxCS.Show("Error trying to unblock messages.", "Vue RIS",
                                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Works only in history mode, where rows carry EVENT_QUEUE_HISTORY_KEY. Each selected
        /// history row is passed to RevertEventQueue and page 1 is reloaded. The mode check runs
        /// before the selection check.
        /// </summary>
        private void btnRerun_Click(object sender, EventArgs e)
        {
            if (!this.mbHistory)
            {
                MessageBoxCS.Show("Can only rerun messages from the queue history.", "Vue RIS",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }

            try
            {

                if (gridQueueEvents.Selected.Rows.Count == 0)
                {
                    MessageBoxCS.Show("A row must be selected in order to use this option.", "Vue RIS",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return;
                }

                DialogResult result = DialogResult.None;
                result = MessageBoxCS.Show("Are you sure you want to continue?", "Vue RIS",
                                        System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

                switch (result)
                {
                    case DialogResult.Yes:
                        foreach (UltraGridRow row in gridQueueEvents.Selected.Rows)
                        {
                            // In history mode the history key identifies the row, not
                            // EVENT_QUEUE_KEY.
                            RISDataStore.getInstance().RevertEventQueue((decimal)row.Cells[sEventQueueHistoryKeyColName].Value);
                        }
                        getEventQueueListSyncCallerWithFilter(this.msQueueName, 1, true);
                        break;
                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("EVENT_QUEUE_UK1")) // if data already exists then it is already in the queue and not rerun-able
                {
                    MessageBoxCS.Show("Message has already been moved to the active queue.", "Vue RIS",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBoxCS.Show("Error trying to ReRun message(s).", "Vue RIS",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Same confirm-and-loop flow as Block, calling CancelEvent for each selected
        /// EVENT_QUEUE_KEY; any exception shows a single generic message.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridQueueEvents.Selected.Rows.Count == 0)
                {
                    MessageBoxCS.Show("A row must be selected in order to use this option.", "Vue RIS",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return;
                }

                DialogResult result = DialogResult.None;
                result = MessageBoxCS.Show("Are you sure you want to continue?", "Vue RIS",
                                        System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

                switch (result)
                {
                    case DialogResult.Yes:
                        foreach (UltraGridRow row in gridQueueEvents.Selected.Rows)
                        {
                            decimal eventQueueKey = (decimal)row.Cells[sEventQueueKeyColName].Value;
                            RISDataStore.getInstance().CancelEvent(eventQueueKey);
                        }
                        getEventQueueListSyncCallerWithFilter(this.msQueueName, 1, true);
                        break;
                    case DialogResult.No:
                        break;
                }
            }
            catch
            {
                MessageBoxCS.Show("Error trying to remove message(s).", "Vue RIS",
                                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Page targets come from miCurrentPage and miPageCount set by fillGrid, which enables each
        /// button only when its target lies between 1 and miPageCount.
        /// </summary>
        private void btnFirstPage_Click(object sender, EventArgs e)
        {
            getEventQueueListSyncCallerWithFilter(this.msQueueName, 1, true);
        }

        private void btnPreviousPage_Click(object sender, EventArgs e)
        {
            getEventQueueListSyncCallerWithFilter(this.msQueueName, this.miCurrentPage - 1, true);
        }

        private void btnNextPage_Click(object sender, EventArgs e)
        {
            getEventQueueListSyncCallerWithFilter(this.msQueueName, this.miCurrentPage + 1, true);
        }

        private void btnLastPage_Click(object sender, EventArgs e)
        {
            getEventQueueListSyncCallerWithFilter(this.msQueueName, this.miPageCount, true);
        }

        private void goToConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The config screen opens for the queue last right-clicked in the tree, which is
            // recorded without loading the queue, or else for msQueueName.
            Form form = Forms.MainShell.FindInstance(null);
            Forms.MainShell dwForm = (Forms.MainShell)form;

            dwForm.DoOpen(new ToolWindows.QueueConfigScreen(), String.IsNullOrEmpty(this.mConfigQueueName) ? this.msQueueName : this.mConfigQueueName);
        }

        /// <summary>
        /// Colours current-mode rows by the BLOCKED cell. "Y" rows get the block icon on tomato,
        /// except on an async queue with an empty last failure message, which get the revert icon
        /// on gray. "W" rows turn dark orange. Other values keep the default look, and history rows
        /// are not styled.
        /// </summary>
        private void gridQueueEvents_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            if (this.mbHistory)
            {
                return;
            }

            // Skipped while the band has no columns, since the lookups below index columns by
            // name.
            if (this.gridQueueEvents.DisplayLayout.Bands[0].Columns.Count > 0)
            {
                UltraGridColumn blockedCol = this.gridQueueEvents.DisplayLayout.Bands[0].Columns[sBlockedColName];
                UltraGridColumn lastFailCol = this.gridQueueEvents.DisplayLayout.Bands[0].Columns[sLastFailColName];
                string blockedValue = e.Row.GetCellValue(blockedCol).ToString();

                if (blockedValue == "Y")
                {
                    System.Drawing.Color bgColor = System.Drawing.Color.Tomato;
                    System.Drawing.Image rsIcon = Properties.Resources.Block16x16;
                    // Looks up the loaded queue's configuration by msQueueName in
                    // mAvailableQueues.
                    if (this.mAvailableQueues[this.msQueueName].ASYNC_QUEUE.Equals("Y") && String.IsNullOrEmpty(e.Row.GetCellValue(lastFailCol).ToString()))
                    {
                        bgColor = System.Drawing.Color.Gray;
                        rsIcon = Properties.Resources.Revert;
                    }
                    e.Row.RowSelectorAppearance.Image = rsIcon;
                    e.Row.Appearance.BackColor = bgColor;
                    e.Row.Appearance.ForeColor = System.Drawing.Color.SeaShell;
                }
                else if (blockedValue == "W")
                {
                    e.Row.Appearance.BackColor = System.Drawing.Color.DarkOrange;
                    e.Row.Appearance.ForeColor = System.Drawing.Color.SeaShell;
                }
            }
        }

        /// <summary>
        /// Reloads page 1, not the current page, keeping sort and filter; Refresh reloads the
        /// current page instead.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            getEventQueueListSyncCallerWithFilter(this.msQueueName, 1, true);
        }

        /// <summary>
        /// A right-click over a column header opens the column picker menu at the click point.
        /// Right-clicks elsewhere are left to the grid's own context menu.
        /// </summary>
        private void gridQueueEvents_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Infragistics.Win.UIElement uiElem = gridQueueEvents.DisplayLayout.UIElement.ElementFromPoint(new System.Drawing.Point(e.X, e.Y));
                if (uiElem.Parent is HeaderUIElement)
                {
                    this.cmsColumnPicker.Show(this.gridQueueEvents, e.Location);
                }
            }
        }

        /// <summary>
        /// Opens a modal chooser that lists only the hidden columns of band 0. It is shown again,
        /// with a warning, until at least one column is visible, so the grid can't be left with
        /// every column hidden.
        /// </summary>
        private void columnPickerMenuItem_Click(object sender, EventArgs e)
        {
            ColumnChooserDialog columnPicker = new ColumnChooserDialog(1f);
            UltraGridColumnChooser columnPickerControl = columnPicker.ColumnChooserControl;

            bool AllColumnsWereHidden = false;

            ((Form)columnPicker).Size = new System.Drawing.Size(150, 260);
            ((Control)columnPicker).Text = "Column Picker";
            columnPickerControl.Style = ColumnChooserStyle.HiddenColumnsOnly;
            columnPickerControl.MultipleBandSupport = MultipleBandSupport.ShowBandSelectionUI;

            do
            {
                if (AllColumnsWereHidden)
                    MessageBoxCS.Show("Must choose at least one column to display.", "Vue RIS",
                                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);

                columnPickerControl.SourceGrid = gridQueueEvents;
                columnPickerControl.CurrentBand = gridQueueEvents.DisplayLayout.Bands[0];

                ((Form)columnPicker).ShowDialog();

                // Assumes all columns are hidden until the scan finds a visible one.
                AllColumnsWereHidden = true;
                foreach (UltraGridColumn c in gridQueueEvents.DisplayLayout.Bands[0].Columns)
                {
                    if (!c.Hidden)
                    {
                        AllColumnsWereHidden = false;
                        break;
                    }
                }
            }
            while (AllColumnsWereHidden);
        }

        /// <summary>
        /// Makes the menu act on the row under the mouse. The menu is cancelled when no row is
        /// there; otherwise a selection that does not include that row is dropped, and the row is
        /// activated and selected.
        /// </summary>
        private void cmsQueueManagement_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (mCurRow == null)
            {
                e.Cancel = true;
                return;
            }

            // A multi-row selection that already contains the row under the mouse is kept, so the
            // menu action applies to every row in it.
            if (gridQueueEvents.Selected.Rows.Count >= 1)
            {
                if (gridQueueEvents.Selected.Rows.IndexOf(this.mCurRow) == -1)
                {
                    gridQueueEvents.Selected.Rows.Clear();
                }
            }

            mCurRow.Activated = true;
            mCurRow.Selected = true;

            foreach (UltraGridRow row in gridQueueEvents.Rows)
            {
                if (row.Selected || row.Activated)
                {
                    cmsQueueManagement.Visible = true;
                    break;
                }
            }
        }

        private void gridQueueEvents_MouseEnterElement(object sender, Infragistics.Win.UIElementEventArgs e)
        {
            // when we go over a row set that as current row
            if (e.Element is RowUIElement)
            {
                RowUIElement rowUIElement = (RowUIElement)e.Element;
                this.mCurRow = rowUIElement.Row;

                // The template add-row is not a data row, so it counts as no row.
                if (this.mCurRow.IsTemplateAddRow)
                {
                    mCurRow = null;
                }
            }
        }

        private void gridQueueEvents_MouseLeaveElement(object sender, Infragistics.Win.UIElementEventArgs e)
        {
            // Leaving any row element clears the tracked row; entering the next row sets it again.
            if (e.Element is RowUIElement)
            {
                mCurRow = null;
            }
        }

        /// <summary>
        /// Also called by the Delete key and the Delete menu item, with null arguments that it does
        /// not use. Same confirm-and-loop flow as Block, calling DeleteEvent for each selected
        /// EVENT_QUEUE_KEY.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridQueueEvents.Selected.Rows.Count == 0)
                {
                    MessageBoxCS.Show("A row must be selected in order to use this option.", "Vue RIS",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return;
                }

                DialogResult result = DialogResult.None;
                result = MessageBoxCS.Show("Are you sure you want to continue?", "Vue RIS",
                                        System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

                switch (result)
                {
                    case DialogResult.Yes:
                        foreach (UltraGridRow row in gridQueueEvents.Selected.Rows)
                        {
                            decimal eventQueueKey = (decimal)row.Cells[sEventQueueKeyColName].Value;
                            RISDataStore.getInstance().DeleteEvent(eventQueueKey);
                        }
                        getEventQueueListSyncCallerWithFilter(this.msQueueName, 1, true);
                        break;
                    case DialogResult.No:
                        break;
                }
            }
            catch
            {
                MessageBoxCS.Show("Error trying to delete message(s).", "Vue RIS",
                                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Switches between current events and history for the loaded queue and reloads page 1.
        /// Because getEventQueueListSyncCaller passes bFilter false, sort and filter are dropped on
        /// each switch.
        /// </summary>
        private void btnHistory_Click(object sender, EventArgs e)
        {
            if (msQueueName == ALL_STRING)
            {
                MessageBoxCS.Show("Cannot display events for all queues.", "Vue RIS",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }

            // The flag flips before the request, so getEventQueueListSyncCallerWithFilter picks
            // the history or current call from its new value.
            this.mbHistory = !this.mbHistory;
            getEventQueueListSyncCaller(msQueueName, 1);
            // While history is shown the button offers the way back, labelled "Current".
            btnHistory.Text = ((this.mbHistory) ? GUIIntercept.ApplyTranslation("Curren&t") : GUIIntercept.ApplyTranslation("His&tory"));            
        }

        private void gridQueueEvents_KeyDown(object sender, KeyEventArgs e)
        {
            // Sends the Delete key to btnDelete_Click, confirmation included.
            if (e.KeyCode == Keys.Delete)
            {
                btnDelete_Click(null, null);
            }
        }


        /// <summary>
        /// Runs on every layout pass of the control, not just once, passing each caption through
        /// GUIIntercept.ApplyTranslation.
        /// </summary>
        private void QueueManagement_Layout(object sender, LayoutEventArgs e)
        {
            blockMenuItem.Text = GUIIntercept.ApplyTranslation(blockMenuItem.Text, true);
            btnBlock.Text = GUIIntercept.ApplyTranslation(btnBlock.Text, true);
            btnCancel.Text = GUIIntercept.ApplyTranslation(btnCancel.Text, true);
            btnDelete.Text = GUIIntercept.ApplyTranslation(btnDelete.Text, true);
            btnHistory.Text = GUIIntercept.ApplyTranslation(btnHistory.Text, true);
            btnRefresh.Text = GUIIntercept.ApplyTranslation(btnRefresh.Text, true);
            btnRerun.Text = GUIIntercept.ApplyTranslation(btnRerun.Text, true);
            btnUnBlock.Text = GUIIntercept.ApplyTranslation(btnUnBlock.Text, true);
            btnUnblockAll.Text = GUIIntercept.ApplyTranslation(btnUnblockAll.Text, true);
            cancelMenuItem.Text = GUIIntercept.ApplyTranslation(cancelMenuItem.Text, true);
            columnPickerMenuItem.Text = GUIIntercept.ApplyTranslation(columnPickerMenuItem.Text, true);
            deleteMenuItem.Text = GUIIntercept.ApplyTranslation(deleteMenuItem.Text, true);
            goToConfigToolStripMenuItem.Text = GUIIntercept.ApplyTranslation(goToConfigToolStripMenuItem.Text, true);
            grpGrid.Text = GUIIntercept.ApplyTranslation(grpGrid.Text, true);
            lblPageCount.Text = GUIIntercept.ApplyTranslation(lblPageCount.Text, true);
            lblRowCount.Text = GUIIntercept.ApplyTranslation(lblRowCount.Text, true);
            rerunMenuItem.Text = GUIIntercept.ApplyTranslation(rerunMenuItem.Text, true);
            unblockMenuItem.Text = GUIIntercept.ApplyTranslation(unblockMenuItem.Text, true);
        }

        /// <summary>
        /// Unblocks the whole current queue in one call, with no row selection or confirmation,
        /// then reloads page 1 with sort and filter kept.
        /// </summary>
        private void btnUnblockAll_Click(object sender, EventArgs e)
        {
            RISDataStore.getInstance().unblockQueue(this.msQueueName);
            this.btnRefresh_Click(null, null);
        }

        /// <summary>
        /// For a selected row, reads display fields from the active row and loads the full queue
        /// entry by its transaction key. The entry is turned into indented XML and then HTML, and
        /// everything is shown in a modal QueueTransactionDetails dialog. Each field falls back to
        /// "NA" (the outbound message to empty) when the bound list has no such column.
        /// </summary>
        private void gridQueueEvents_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            if (e.Row.Selected)
            {
                EventQueueList eql = new EventQueueList();
                EventQueueHistoryList eqhl = new EventQueueHistoryList();

                string sEventName = "NA";
                string sTransactionType = "NA";
                string sPatientKey = "NA";
                string sLastError = "NA";
                string sOutboundMessage = string.Empty;

                if (gridQueueEvents.ActiveRow.Cells.Exists(eql.EVENTQUEUELIST.EVENT_NAMEColumn.ColumnName))
                {
                    sEventName = gridQueueEvents.ActiveRow.Cells[eql.EVENTQUEUELIST.EVENT_NAMEColumn.ColumnName].Value.ToString();
                }

                if (gridQueueEvents.ActiveRow.Cells.Exists(eql.EVENTQUEUELIST.TRANSACTION_TYPE_NAMEColumn.ColumnName))
                {
                    sTransactionType = gridQueueEvents.ActiveRow.Cells[eql.EVENTQUEUELIST.TRANSACTION_TYPE_NAMEColumn.ColumnName].Value.ToString();
                }

                if (gridQueueEvents.ActiveRow.Cells.Exists(PATIENT_KEY))
                {
                    sPatientKey = gridQueueEvents.ActiveRow.Cells[PATIENT_KEY].Value.ToString();
                }

                if (gridQueueEvents.ActiveRow.Cells.Exists(eql.EVENTQUEUELIST.LAST_FAILURE_MESSAGEColumn.ColumnName))
                {
                    sLastError = gridQueueEvents.ActiveRow.Cells[eql.EVENTQUEUELIST.LAST_FAILURE_MESSAGEColumn.ColumnName].Value.ToString();
                }

                // The history and current lists define their outbound message columns separately,
                // so the name is taken from the matching typed list.
                if (this.mbHistory)
                {
                    if (gridQueueEvents.ActiveRow.Cells.Exists(eqhl.EVENTQUEUEHISTORYLIST.OUTBOUND_MESSAGEColumn.ColumnName))
                    {
                        sOutboundMessage = gridQueueEvents.ActiveRow.Cells[eqhl.EVENTQUEUEHISTORYLIST.OUTBOUND_MESSAGEColumn.ColumnName].Value.ToString();
                    }
                }
                else
                {
                    if (gridQueueEvents.ActiveRow.Cells.Exists(eql.EVENTQUEUELIST.OUTBOUND_MESSAGEColumn.ColumnName))
                    {
                        sOutboundMessage = gridQueueEvents.ActiveRow.Cells[eql.EVENTQUEUELIST.OUTBOUND_MESSAGEColumn.ColumnName].Value.ToString();
                    }
                }


                decimal dEventTransactionKey;
                string sEventTransactionKey = "NA";
                // Shown in the dialog when the transaction key is missing or not numeric.
                string sData = "<EVENT>Invalid raw data</EVENT>";
                if (gridQueueEvents.ActiveRow.Cells.Exists(eql.EVENTQUEUELIST.EVENT_TRANSACTION_KEYColumn.ColumnName))
                {
                    sEventTransactionKey = gridQueueEvents.ActiveRow.Cells[eql.EVENTQUEUELIST.EVENT_TRANSACTION_KEYColumn.ColumnName].Value.ToString();
                }
                // When parsing fails, TryParse leaves dEventTransactionKey at 0, and that 0 is
                // still passed to GetDistributionDetailsByTransactionKey below.
                if (decimal.TryParse(sEventTransactionKey, out dEventTransactionKey))
                {
                    // A synchronous call, so the dialog opens only after the entry is fetched and
                    // converted.
                    QueueEntry entry = RISDataStore.getInstance().GetEntryByEventTransaction(dEventTransactionKey);
                    string xml = ConvertQueueEntryToXml(entry);
                    XmlDocument doc = XMLHelper.getXmlDocument(xml);
                    sData = XMLHelper.getIndentedXml(doc);
                }
                string sHtml = XMLHelper.TransformXmlToHtml(sData);

                DistributionDetails details = RISDataStore.getInstance().GetDistributionDetailsByTransactionKey(dEventTransactionKey);
                QueueTransactionDetails qtd;
                // The using block disposes the dialog once ShowDialog returns.
                using (qtd = new QueueTransactionDetails())
                {
                    qtd.Event = sEventName;
                    qtd.Transaction = sTransactionType;
                    qtd.PatientKey = sPatientKey;
                    qtd.Error = sLastError;
                    qtd.Html = sHtml;
                    qtd.Distribution = details;
                    // Normalises line breaks. Each CRLF first becomes CR, then every CR becomes
                    // Environment.NewLine. On Windows "A\r\nB\rC" becomes "A\r\nB\r\nC", while a
                    // lone "\n" is left as is.
                    qtd.OutboundMessage = sOutboundMessage.Replace(Environment.NewLine, "\r").Replace("\r", Environment.NewLine);

                    qtd.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Builds one EVENT element from the first rows of the entry's event and transaction
        /// tables. It holds attributes for transaction type and event name, the decompressed event
        /// payload, then EventDetails with the date, optional destinations, both tables written as
        /// XML, and the comments. Attribute values and text fields are escaped with
        /// SecurityElement.Escape; the payload and table XML are inserted unchanged.
        /// </summary>
        private string ConvertQueueEntryToXml(QueueEntry entry)
        {
            // A missing or empty table returns EMPTY_XML, so the row-0 reads below always find a
            // row.
            if (entry.EventTransactionDataTable == null)
            {
                return EMPTY_XML;
            }
            if (entry.EventDataTable == null)
            {
                return EMPTY_XML;
            }
            if (entry.EventTransactionDataTable.Rows.Count == 0)
            {
                return EMPTY_XML;
            }
            if (entry.EventDataTable.Rows.Count == 0)
            {
                return EMPTY_XML;
            }

            string xmlEntry = string.Empty;
            xmlEntry = "<EVENT transaction=\"" + SecurityElement.Escape(Convert.ToString(entry.EventTransactionDataTable[0].TRANSACTION_TYPE_NAME))
                + "\" context=\"" + SecurityElement.Escape(Convert.ToString(entry.EventDataTable[0].EVENT_NAME)) + "\" >"
                + DataCompression.Decompress(entry.EventDataTable[0].DATA); // decompress the data, original stored compressed

            // Changes the entry passed in: afterwards its event table no longer has the DATA
            // column.
            entry.EventDataTable.Columns.Remove(entry.EventDataTable.DATAColumn.ColumnName);// remove the compressed data column before writing the table as xml

            StringBuilder sb = new StringBuilder();
            entry.EventDataTable.WriteXml(new StringWriter(sb));
            string xml = sb.ToString();

            StringBuilder sb2 = new StringBuilder();
            entry.EventTransactionDataTable.WriteXml(new StringWriter(sb2));
            xml = xml + sb2.ToString();

            // Read by the column name "Comments". A DBNull value becomes empty text through
            // ToString when escaped below.
            object oComment = entry.EventTransactionDataTable.Rows[0]["Comments"];

            xmlEntry = xmlEntry + "<EventDetails><DateTime>" + entry.EventTransactionDataTable[0].TRANSACTION_DATETIME
                + "</DateTime>";

            // The Destination element is written only when both the delivery method key and
            // send-to are present; EDI_Destination only when its location number is present.
            if (!entry.EventTransactionDataTable[0].IsDELIVERY_METHOD_KEYNull() && !entry.EventTransactionDataTable[0].IsSEND_TONull())
            {
                xmlEntry = xmlEntry + "<Destination><delivery_method_key>" + entry.EventTransactionDataTable[0].DELIVERY_METHOD_KEY
                    + "</delivery_method_key><Send_To>" + SecurityElement.Escape(Convert.ToString(entry.EventTransactionDataTable[0].SEND_TO)) + "</Send_To></Destination>";
            }
            if (!entry.EventTransactionDataTable[0].IsEDI_LOCATION_NUMBERNull())
            {
                xmlEntry = xmlEntry + "<EDI_Destination><edi_location_number>" + entry.EventTransactionDataTable[0].EDI_LOCATION_NUMBER
                    + "</edi_location_number></EDI_Destination>";
            }

             // Resulting shape: <EVENT transaction=".."
             // context="..">payload<EventDetails><DateTime>..</DateTime>, optional destinations,
             // <EventData>tables</EventData><Comments>..</Comments></EventDetails></EVENT>.
             xmlEntry = xmlEntry + "<EventData>" + xml + "</EventData><Comments>" + SecurityElement.Escape(oComment.ToString()) + "</Comments></EventDetails></EVENT>";
            return xmlEntry;
        }

        /// <summary>
        /// Keyboard counterpart of a left click. Enter or Space loads page 1 of the selected queue
        /// with sort and filter cleared, or warns and reselects the current queue when the root is
        /// selected.
        /// </summary>
        private void treeQueues_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Space)
            {
                if (((QueueManagementTreeView)sender).SelectedNode.Text == ALL_STRING)
                {
                    MessageBoxCS.Show("Cannot display events for all queues. Please select a specific queue.", "Vue RIS",
                                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    this.treeQueues.SelectedNode = this.treeQueues.Nodes[0].Nodes[this.msQueueName];
                    return;
                }
                getEventQueueListSyncCaller(((QueueManagementTreeView)sender).SelectedNode.Text, 1);
                this.treeQueues.SelectedNode = ((QueueManagementTreeView)sender).SelectedNode;
            }
        }




        /// <summary>
        /// Runs once per burst of filter edits. It does nothing while a filtered request is being
        /// started; otherwise it stops and disposes its own timer, then refreshes only if a
        /// filter-row cell is still in edit mode. FilterCellValueChanged creates a new timer for
        /// the next edit.
        /// </summary>
        private void tmrDelayedFilterRefresh_Tick(object sender, EventArgs e)
        {
            if (mRetrieveBusy == true)
            {
                return;
            }
            this.tmrDelayedFilterRefresh.Enabled = false;
            this.tmrDelayedFilterRefresh.Dispose();

            // Cursor.Current shows the wait cursor only while the request is being started;
            // fillGrid later resets the control's own Cursor.
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                if (this.gridQueueEvents.ActiveCell is UltraGridFilterCell)
                {
                    UltraGridFilterCell uGridFilterCell = (UltraGridFilterCell)this.gridQueueEvents.ActiveCell;
                    if (uGridFilterCell.EditorResolved.IsInEditMode == true)
                    {
                        gridQueueEvents_AfterRowFilterChanged(null, null);
                    }
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        // extra filter functions
        #region Extra Filter

        private void gridQueueEvents_AfterRowFilterChanged(object sender, FilterCellValueChangedEventArgs e)
        {
            // Called from the timer tick and after sort changes, always with null arguments, and
            // requests page 1 with the stored sort and filter. The request is asynchronous, so
            // mRetrieveBusy is true only while it starts, not until results arrive.
            mRetrieveBusy = true;
            getEventQueueListSyncCallerWithFilter(this.msQueueName, 1, true);
            mRetrieveBusy = false;
        }

        /// <summary>
        /// Records a filter-row edit. Any earlier filter for the same column is removed from both
        /// mFilterCells and dicKeyFilterOperator, the new one is added if its text is not empty,
        /// and an 800 ms timer is restarted so the refresh waits for a pause. For example, changing
        /// "OR" to "ORD" replaces the "OR" filter and reloads once, 800 ms after the last change.
        /// </summary>
        private void gridQueueEvents_FilterCellValueChanged(object sender, FilterCellValueChangedEventArgs e)
        {
            mPrevSelectedFilterCell = e.FilterCell.Column.Key;

            // clear if value exist in List
            for (int i = this.mFilterCells.Count - 1; i >= 0; i--)
            {
                // Walks backward so removing the entry at i skips none of the entries still to be
                // checked.
                if (this.mFilterCells[i].columnKey.Equals(e.FilterCell.Column.Key))
                {
                    this.dicKeyFilterOperator.Remove(this.mFilterCells[i].columnKey + "," + this.mFilterCells[i].filterValue);
                    this.mFilterCells.Remove(this.mFilterCells[i]);
                }
            }

            if (e.FilterCell.Value != null && !e.FilterCell.Text.Equals(""))
            {
                FilterData fd = new FilterData();
                fd.columnKey = e.FilterCell.Column.Key;
                fd.filterOperator = e.FilterCell.FilterOperator.ToString();
                fd.filterValue = e.FilterCell.Text;

                this.mFilterCells.Add(fd);

                this.dicKeyFilterOperator.Add(e.FilterCell.Column.Key + "," + e.FilterCell.Text, e.FilterCell.FilterOperator);

                // Adds a condition with an empty operand. formatGrid clears this column's
                // conditions and rebuilds them with the real text after the next rebind.
                this.gridQueueEvents.DisplayLayout.Bands[0].ColumnFilters[e.FilterCell.Column.Key].FilterConditions.Add(e.FilterCell.FilterOperator, (object)"");

            }

            if (tmrDelayedFilterRefresh != null)
            {
                tmrDelayedFilterRefresh.Enabled = false;
                tmrDelayedFilterRefresh.Stop();
                tmrDelayedFilterRefresh.Dispose();
            }

            tmrDelayedFilterRefresh = new Timer();
            tmrDelayedFilterRefresh.Interval = 800;
            // A null sender cuts the delay to 1 ms, so the refresh comes on the next timer tick.
            if (sender == null)
            {
                tmrDelayedFilterRefresh.Interval = 1;
            }
            tmrDelayedFilterRefresh.Tick += new EventHandler(this.tmrDelayedFilterRefresh_Tick);
            tmrDelayedFilterRefresh.Enabled = true;
            tmrDelayedFilterRefresh.Start();
        }


        /// <summary>
        /// Only the first sorted column is recorded, as "KEY,IndicatorName". The change then
        /// reloads page 1 through the same path as a filter change, so the request carries the
        /// sort.
        /// </summary>
        private void gridQueueEvents_AfterSortChange(object sender, BandEventArgs e)
        {
            this.mSortColumn = e.Band.SortedColumns[0].Key + "," + e.Band.SortedColumns[0].SortIndicator.ToString();
            gridQueueEvents_AfterRowFilterChanged(null, null);
        }
        /// <summary>
        /// Resets only the stored sort and filter that travel with requests; formatGrid rebuilds
        /// the grid's own conditions from them.
        /// </summary>
        private void cleanSortAndFilter()
        {
            this.mSortColumn = "";
            this.mFilterCells.Clear();
            this.dicKeyFilterOperator.Clear();
        }

        #endregion Extra Filter

        #endregion

    }
}
