/*
 * Edits one immediate-feedback queue's settings and lists its current or archived events in a
 * paged grid whose sorting and filtering are done by the data store. On Load the settings are read
 * into the top panel, and selecting the first view mode starts the first retrieval. Each retrieval
 * runs on a background task and hands its result back through ShowResults, fillGrid and formatGrid
 * on the UI thread. The fields mbInProgress, mbHistory, msQueueName, mFilterCells and mSortColumn
 * are shared by all of these steps. Filter typing is debounced by a timer before a new page-one
 * query is sent, and the "*All Queues*" entry hides the settings panel and queries every queue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.FormDesigner.ToolWindows
{
    public class ImmediateFeedbackManagement : Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ContentAreaBase
    {
        #region Constants

        /// <summary>
        /// Pseudo-queue name shown as the last explorer node. It is never deleted from the store.
        /// When it is open, the settings panel is collapsed and the current-events query is sent
        /// with an empty queue name.
        /// </summary>
        private const string ALL_STRING = "*All Queues*";
        /// <summary>
        /// Public format string with one placeholder, filled with a character count.
        /// </summary>
        public static string MessagePartialStringLoad = "Only first {0} characters are displayed";
        /// <summary>
        /// Compared against each grid column's DataType.Name in gridQueueEvents_InitializeLayout to
        /// switch off row filtering for date-time columns.
        /// </summary>
        private static readonly string sDATETIME_COL_DATATYPE_NAME = "DateTime";

        #region ColumnNames
        /// <summary>
        /// Keys of grid columns as returned by the data store. Cells are looked up by these keys,
        /// so they must match the dataset column names exactly.
        /// </summary>
        private const string sImmediateFeedbackQueueKeyColName = "IMMEDIATE_FEEDBACK_QUEUE_KEY";
        private const string sImmediateFeedbackHistoryKeyColName = "IMMEDIATE_FEEDBACK_HISTORY_KEY";
        private const string sBlockedColName = "BLOCKED";
        private const string sLastFailColName = "LAST_FAILURE_MESSAGE";
        private const string sR2IChannelKeyColName = "R2I_CHANNEL_KEY";
        private const string sImmediateFeedbackConfigKeyColName = "IMMEDIATE_FEEDBACK_CONFIG_KEY";
        private const string sAllMessageIncludedColName = "ALL_MESSAGE_INCLUDED";
        private const string sAllRawMessageIncludedColName = "ALL_RAW_MESSAGE_INCLUDED";
        private const string sMessageColName = "MESSAGE";
        private const string sRawMessageColName = "RAW_MESSAGE";

        #endregion ColumnNames

        #region ColumnCaptions

        /// <summary>
        /// Header captions for the grid and titles for the list group box. Column captions are
        /// assigned as they stand in formatGrid, while the two list titles are translated before
        /// use in fillGrid.
        /// </summary>
        private const string sDateTimeEnqueuedColCaption = "Date Time Enqueued";
        private const string sImmediateFeedbackQueueKeyColCaption = "Immediate Feedback Queue Key";
        private const string sImmediateFeedbackHistoryKeyColCaption = "Immediate Feedback History Key";
        private const string sBlockedColCaption = "Blocked";
        private const string sLastFailColCaption = "Last Failure Message";
        private const string sProcessingChannelColCaption = "Processing Channel";
        private const string sRetriesLeftColCaption = "Retries Left";
        private const string sRetryDateTimeColCaption = "Retry Time";
        private const string sPatientIdColCaption = "Patient ID";
        private const string sActionDateColCaption = "Date";
        private const string sEventQueueHistoryStatusColCaption = "Status";
        private const string sMessageColCaption = "Message";
        private const string sRawMessageColCaption = "Original Raw Message";
        private const string sTransformedMessageColCaption = "Transformed Message";
        private const string sImmediateFeedbackQueueListCaption = "Immediate Feedback Events";
        private const string sImmediateFeedbackHistoryListCaption = "Immediate Feedback History Events";

        #endregion ColumnCaptions
        #endregion Constants

        #region Member Variables
        /// <summary>
        /// Occurs when views result has been refreshed
        /// </summary>
        public event EventHandler ResultsUpdated;

        /// <summary>
        /// Default FIFO mode selected when a stored configuration carries no FifoMode.
        /// </summary>
        private string mFIFOstring = "FIFO";
        private Velneto.RISr2.DataWindow.FormDesigner.ContentArea.MessageQueue.TransSelection dlgTransSel = new Velneto.RISr2.DataWindow.FormDesigner.ContentArea.MessageQueue.TransSelection();
        /// <summary>
        /// Mode names fetched from the data store once in the constructor and bound to cboFIFO.
        /// InitFromQueue later selects one of them by value.
        /// </summary>
        private string[] mFIFOstrings = null;
        /// <summary>
        /// Set when a retrieval starts. It is cleared by fillGrid, EndRetrieveAfterError or the
        /// error path of ShowResults. While it is set, every other retrieval request returns at
        /// once, and fillGrid only does its work when it is set.
        /// </summary>
        private bool mbInProgress = false;
        /// <summary>
        /// Page shown and total page count, both filled from the last result in fillGrid and used
        /// by the paging buttons. Both are zero until the first result arrives.
        /// </summary>
        private int miCurrentPage = 0;
        private int miPageCount = 0;
        /// <summary>
        /// Queue whose events are in the grid. It is set right after a background query is started
        /// and is used by paging, filter and sort refreshes and by Unblock All.
        /// </summary>
        private string msQueueName = "";
        /// <summary>
        /// Row under the mouse pointer, tracked by the MouseEnterElement and MouseLeaveElement
        /// handlers. It is null when the pointer is off a data row, and the row context menu then
        /// cancels its opening.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraGridRow mCurRow = null;
        /// <summary>
        /// True selects the history list. It starts true so that the Load handler's selection of
        /// "Current" counts as a mode change and triggers the first retrieval.
        /// </summary>
        private bool mbHistory = true;

        //Data
        private Dictionary<string, Velneto.RISr2.Datastore.WebReference.QueueConfiguration> mAvailableQueues = new Dictionary<string, Velneto.RISr2.Datastore.WebReference.QueueConfiguration>();
        /// <summary>
        /// Filters sent with every query, at most one per column key. The filter-cell handler
        /// rebuilds it, and cleanSortAndFilter empties it.
        /// </summary>
        List<Velneto.RISr2.Datastore.WebReference.FilterData> mFilterCells = new List<Datastore.WebReference.FilterData>();
        /// <summary>
        /// Operator per filter, keyed by "columnKey,filterText", e.g. "PID,123". It is kept in step
        /// with mFilterCells so that a column's old entry can be found and removed when its filter
        /// text changes.
        /// </summary>
        Dictionary<string, Infragistics.Win.UltraWinGrid.FilterComparisionOperator> dicKeyFilterOperator = new Dictionary<string, Infragistics.Win.UltraWinGrid.FilterComparisionOperator>();
        /// <summary>
        /// Sort sent with every query, written as "columnKey,SortIndicator", e.g. "PID,Descending".
        /// An empty string means no sort. formatGrid splits it to restore the sort arrow.
        /// </summary>
        string mSortColumn = "";

        /// <summary>
        /// Raised while gridQueueEvents_AfterRowFilterChanged is starting a retrieval. While it is
        /// set, the debounce tick returns without stopping its timer, so the tick simply repeats on
        /// the next interval.
        /// </summary>
        volatile bool mRetrieveBusy = false;

        /// <summary>
        /// Debounce timer for filter typing. Every filter-cell change replaces it with a new
        /// instance, and each instance is disposed in its own tick.
        /// </summary>
        System.Windows.Forms.Timer tmrDelayedFilterRefresh = new System.Windows.Forms.Timer();

        /// <summary>
        /// Key of the filter cell the user last edited, so that focus and caret can return to it
        /// after the grid is rebound. It is cleared on an unfiltered retrieval.
        /// </summary>
        string mPrevSelectedFilterCell = "";

        /// <summary>
        /// Designer container owning the tooltip and both context menus; it is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion Member Variables


        /// <summary>
        /// Builds the controls and binds the FIFO modes, so the store is asked for mode names once
        /// per instance. Queue settings and events are loaded later in the Load handler, because
        /// that handler reads Name, which CreateNew and Open assign after this constructor returns.
        /// </summary>
        public ImmediateFeedbackManagement()
        {
            Velneto.RISr2.Logging.Logger.Log(101112, "Load Start: " + System.DateTime.Today.TimeOfDay);

            if (DesignMode) return;

            InitializeComponent();

            mFIFOstrings = Velneto.RISr2.Datastore.RISDataStore.getInstance().GetIFQFIFOTypes();
            cboFIFO.DataSource = mFIFOstrings;
            
            // Clears the name the designer assigned. CreateNew and Open set the queue name
            // afterwards, and the Load handler depends on it.
            this.Name = "";

            // Deferring the settings load and first retrieval to Load means they run once the
            // control is shown, with its final Name.
            this.Load += new EventHandler(MessageRouting_Load);
        }

        #region Public Methods
        /// <summary>
        /// Removes the named queue configuration from the store. The "*All Queues*" pseudo-entry is
        /// skipped, yet it is still reported as deleted, because the method returns true on every
        /// path that does not throw.
        /// </summary>
        public override bool Delete(string p)
        {
            Velneto.RISr2.Logging.Logger.Log(101115, p);

            if (p != ALL_STRING)
            {
                Velneto.RISr2.Datastore.RISDataStore.getInstance().DeleteImmediateQueueConfiguration(p);
            }
             
            
            return true;
        }

        /// <summary>
        /// Renames the configuration in the store and clears QueueConfigurationManager's cache so
        /// that later lookups see the new name. It then asks the main shell to open this content
        /// area under the new name.
        /// </summary>
        public override bool Rename(string prevText, string newText)
        {
            String s = "prevText: " + prevText + "\r\nnewText: " + newText;
            Velneto.RISr2.Logging.Logger.Log(101124, s);
            Velneto.RISr2.Datastore.RISDataStore.getInstance().RenameQueueConfiguration(prevText, newText);
            QueueConfigurationManager.ClearCache();

            // Reopening goes through the shell's DoOpen with the new name, which ends in this
            // class's Open and a fresh Load.
            DataWindow.FormDesigner.Forms.MainShell.FindInstance().DoOpen(this, newText);

            return true;
        }

        /// <summary>
        /// CreateNew and Open both return a fresh control carrying only the name. Nothing is read
        /// or written here; settings and events are fetched when the new control's Load event
        /// fires.
        /// </summary>
        public override Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ContentAreaBase CreateNew(string fileName)
        {
            Velneto.RISr2.Logging.Logger.Log(101130, "fileName: " + fileName);

            ImmediateFeedbackManagement oTimingCfg = new ImmediateFeedbackManagement();
            oTimingCfg.Name = fileName;

            return oTimingCfg;
        }

        public override Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ContentAreaBase Open(string fileName)
        {
            Velneto.RISr2.Logging.Logger.Log(101134, "fileName: " + fileName);

            ImmediateFeedbackManagement oTimingCfg = new ImmediateFeedbackManagement();
            oTimingCfg.Name = fileName;

            return oTimingCfg;
        }
        /// <summary>
        /// Exposes the events grid, its row menu, the current queue name and the view mode to code
        /// outside this class.
        /// </summary>
        public Infragistics.Win.UltraWinGrid.UltraGrid TransactionUltraGrid
        {
            get { return gridQueueEvents; }
        }

        public string CurrentQueueName
        {
            get { return msQueueName; }
        }

        public bool HistoryDisplayed
        {
            get { return mbHistory; }
        }

        public ContextMenuStrip TransactionContextMenu
        {
            get { return cmsQueueManagement; }
        }

        /// <summary>
        /// Builds the explorer nodes: one per configuration returned by the store, in store order,
        /// followed by the "*All Queues*" node. When the store returns null, the list holds only
        /// that last node.
        /// </summary>
        public override List<System.Windows.Forms.TreeNode> GetExplorerItems()
        {
            List<System.Windows.Forms.TreeNode> itemList =
                new List<System.Windows.Forms.TreeNode>();

            Velneto.RISr2.Datastore.WebReference.ImmediateFeedbackConfiguration[] sNames =
                Velneto.RISr2.Datastore.RISDataStore.getInstance().GetImmediateFeedbackQueues();

            if (sNames != null)
            {
                foreach (Velneto.RISr2.Datastore.WebReference.ImmediateFeedbackConfiguration qCfg in sNames)
                {
                    System.Windows.Forms.TreeNode newNode =
                        new System.Windows.Forms.TreeNode(qCfg.Name);
                    newNode.ImageIndex = -1;
                    itemList.Add(newNode);
                }
            }

            itemList.Add(new System.Windows.Forms.TreeNode(ALL_STRING));

            return itemList;
        }
        #endregion Public Methods

        #region Private/Protected Methods
        /// <summary>
        /// Calls base ContentArea member to set the change flag
        /// </summary>
        private void MarkChange()
        {
            FireDataChange();
        }

        /// <summary>
        /// Load handler. It sets the view mode first, then either collapses the settings panel for
        /// "*All Queues*" or fills it from the stored configuration and sets the title.
        /// </summary>
        private void MessageRouting_Load(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Setting index 0 raises cbxModes_SelectedIndexChanged with "Current". Because
                // mbHistory starts true, that handler switches to current mode and starts the
                // first retrieval for this.Name. For "*All Queues*", this query goes out with an
                // empty queue name, before the panel is collapsed and the mode box is disabled.
                cbxModes.SelectedIndex = 0;
                if (this.Name == ALL_STRING)
                {
                    splitContainer1.Panel1Collapsed = true;
                    cbxModes.Enabled = false;
                }
                else
                {
                    cbxModes.Enabled = true;
                    splitContainer1.Panel1Collapsed = false;

                    // For a real queue, the stored configuration fills the settings panel. A
                    // missing configuration yields defaults inside InitFromQueue.
                    Velneto.RISr2.Datastore.WebReference.ImmediateFeedbackConfiguration qCfg = Velneto.RISr2.Datastore.RISDataStore.getInstance().GetImmediateFeedbackQueue(this.Name);
                    InitFromQueue(this.Name, qCfg);
                    // Assigning the controls above fires their change handlers, which call
                    // FireDataChange. Clearing afterwards keeps a freshly opened queue from
                    // showing as modified.
                    ClearChanges();
                    // The title's Tag holds the "{0}" template. The text can therefore be
                    // formatted with the queue name without losing the template when Text is
                    // overwritten.
                    grbTitle.Text = String.Format(Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(grbTitle.Tag.ToString(), true),
                        this.Name);

                    Velneto.RISr2.DataWindow.FormDesigner.ContentArea.MessageQueue.ImmediateFeedbackContextMenuManager mgr = new ContentArea.MessageQueue.ImmediateFeedbackContextMenuManager(this);
                }
            }
            finally
            {
                // The finally block restores the default cursor even if the store call or
                // InitFromQueue throws.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Copies a configuration into the settings controls. A null configuration is replaced by
        /// one named after this control and marked active, so a queue not yet saved opens enabled
        /// with default values. A null FifoMode selects "FIFO".
        /// </summary>
        private void InitFromQueue(string sName, Velneto.RISr2.Datastore.WebReference.ImmediateFeedbackConfiguration qCfg)
        {
            Velneto.RISr2.Logging.Logger.Log(101138, "QueueConfiguration: " + sName);

            if (qCfg == null)
            {
                qCfg = new Velneto.RISr2.Datastore.WebReference.ImmediateFeedbackConfiguration();
                qCfg.Name = this.Name;
                qCfg.IsActive = true;
            }

            if (qCfg.FifoMode != null)
            {
                cboFIFO.SelectedItem = qCfg.FifoMode;
            }
            else
            {
                cboFIFO.SelectedItem = mFIFOstring;
            }

            // NumericUpDown throws ArgumentOutOfRangeException for a value outside its Minimum and
            // Maximum. The designer sets no range here, so MaxRetry must lie within the control's
            // default range of 0 to 100.
            nudMaxRetry.Value = qCfg.MaxRetry;

            chkActive.Checked = qCfg.IsActive;
            chkSaveRawMsg.Checked = qCfg.SaveRawMessage;
        }

        /// <summary>
        /// Retrieval that first drops sort, filters and grid contents; the view-mode handler uses
        /// it when the mode changes.
        /// </summary>
        private void getIFQListSyncCaller(string sQueueName, int iPage)
        {
            getIFQListSyncCallerWithFilter(sQueueName, iPage, false);
        }

        /// <summary>
        /// Runs on the UI thread through Invoke when a background query throws. It clears the
        /// in-progress flag, restores the cursor and re-enables Refresh. The paging buttons stay
        /// disabled until a later successful retrieval.
        /// </summary>
        private void EndRetrieveAfterError()
        {
            mbInProgress = false;
            this.Cursor = Cursors.Default;
            btnRefresh.Enabled = true;
        }

        /// <summary>
        /// Central retrieval. It returns at once while another retrieval is in progress; otherwise
        /// it disables Refresh and paging and, when bFilter is false, clears the grid and all sort
        /// and filter state. It then starts one background task whose query is chosen by queue name
        /// and mode. That task hands its result or error back to the UI thread through
        /// gridQueueEvents.Invoke. Page numbers are one-based, as passed by the buttons.
        /// </summary>
        private void getIFQListSyncCallerWithFilter(string sQueueName, int iPage, Boolean bFilter)
        {
            if (mbInProgress)
                return;

            this.Cursor = Cursors.WaitCursor;
            mbInProgress = true;
            btnRefresh.Enabled = false;

            btnFirstPage.Enabled = false;
            btnPreviousPage.Enabled = false;
            btnNextPage.Enabled = false;
            btnLastPage.Enabled = false;

            // A bFilter of false means a fresh view. The data source, sort and filter state and
            // the remembered filter cell are all dropped, so the query sent below carries none of
            // them.
            if (!bFilter)
            {
                this.gridQueueEvents.DataSource = null;
                cleanSortAndFilter();
                mPrevSelectedFilterCell = "";
            }

            // Three query shapes: the all-queues current list (empty queue name), the history list
            // for sQueueName, or the current list for sQueueName. In history mode, the "*All
            // Queues*" name itself is sent as the queue name.
            if (sQueueName == ALL_STRING && !mbHistory)
            {
                new System.Threading.Tasks.Task(new Action(() =>
                    {
                        try
                        {
                            // mFilterCells and mSortColumn are read inside the task, on the worker
                            // thread, at the moment the query is built.
                            Velneto.RISr2.Datastore.WebReference.ImmediateFeedbackQueueListContainer flist = Velneto.RISr2.Datastore.RISDataStore.getInstance().getImmediateFeedbackQueueListByQueueName(String.Empty, iPage, mSortColumn, mFilterCells.ToArray());
                            // Invoke blocks the worker until the UI thread runs ShowResults. The
                            // UI thread first finishes this method, so msQueueName is already set
                            // when fillGrid builds the caption.
                            this.gridQueueEvents.Invoke(new System.Windows.Forms.MethodInvoker(delegate() { ShowResults(flist); }));
                        }
                        catch (Exception e)
                        {
                            // Error order: the busy state is reset first, then one message is
                            // shown, chosen by the exception text. A null Message shows nothing.
                            this.gridQueueEvents.Invoke(new System.Windows.Forms.MethodInvoker(EndRetrieveAfterError));
                            if (e.Message != null)
                            {
                                // Text containing the first database error code checked gets a
                                // fixed message about the custom view. Text with the user-cancel
                                // wording gets a timeout explanation, and anything else shows the
                                // raw exception.
                                if (e.Message.Contains("ORA-00942"))
                                {
                                    this.gridQueueEvents.Invoke(new System.Windows.Forms.MethodInvoker(delegate() { Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show("Error retrieving from custom view"); }));
                                }
                                else if (e.Message.Contains("ORA-01013: user requested cancel of current operation"))
                                {
                                    this.gridQueueEvents.Invoke(new System.Windows.Forms.MethodInvoker(delegate() { Velneto.RISr2.r2Common.Controls.MessageBoxCS.ShowException(null, e, "Immediate Feedback", "The query is taking too long to execute and was aborted. Please refine your search criteria and try again."); }));
                                }
                                else
                                {
                                    this.gridQueueEvents.Invoke(new System.Windows.Forms.MethodInvoker(delegate() { Velneto.RISr2.r2Common.Controls.MessageBoxCS.ShowException(e); }));
                                }
                            }
                        }
                    })).Start();
                // msQueueName is set right after the task starts, not after it finishes, so it
                // names the queue being fetched even before its rows arrive.
                msQueueName = ALL_STRING;
            }
            else
            {
                if (mbHistory)
                {
                    // History branch, with the same error handling as the all-queues branch.
                    new System.Threading.Tasks.Task(new Action(() =>
                    {
                        try
                        {
                            Velneto.RISr2.Datastore.WebReference.ImmediateFeedbackQueueListContainer flist = Velneto.RISr2.Datastore.RISDataStore.getInstance().getImmediateFeedbackQueueHistoryListByQueueName(sQueueName, iPage, mSortColumn, mFilterCells.ToArray());
                            this.gridQueueEvents.Invoke(new System.Windows.Forms.MethodInvoker(delegate() { ShowResults(flist); }));
                        }
                        catch (Exception e)
                        {
                            this.gridQueueEvents.Invoke(new System.Windows.Forms.MethodInvoker(EndRetrieveAfterError));
                            if (e.Message != null)
                            {
                                if (e.Message.Contains("ORA-00942"))
                                {
                                    this.gridQueueEvents.Invoke(new System.Windows.Forms.MethodInvoker(delegate() { Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show("Error retrieving from custom view"); }));
                                }
                                else if (e.Message.Contains("ORA-01013: user requested cancel of current operation"))
                                {
                                    this.gridQueueEvents.Invoke(new System.Windows.Forms.MethodInvoker(delegate() { Velneto.RISr2.r2Common.Controls.MessageBoxCS.ShowException(null, e, "Immediate Feedback", "The query is taking too long to execute and was aborted. Please refine your search criteria and try again."); }));
                                }
                                else
                                {
                                    this.gridQueueEvents.Invoke(new System.Windows.Forms.MethodInvoker(delegate() { Velneto.RISr2.r2Common.Controls.MessageBoxCS.ShowException(e); }));
                                }
                            }
                        }
                    })).Start();
                }
                else
                {
                    // Current-list branch for a named queue, with the same error handling.
                    new System.Threading.Tasks.Task(new Action(() =>
                    {
                        try
                        {
                            Velneto.RISr2.Datastore.WebReference.ImmediateFeedbackQueueListContainer flist = Velneto.RISr2.Datastore.RISDataStore.getInstance().getImmediateFeedbackQueueListByQueueName(sQueueName, iPage, mSortColumn, mFilterCells.ToArray());
                            this.gridQueueEvents.Invoke(new System.Windows.Forms.MethodInvoker(delegate() { ShowResults(flist); }));
                        }
                        catch (Exception e)
                        {
                            this.gridQueueEvents.Invoke(new System.Windows.Forms.MethodInvoker(EndRetrieveAfterError));
                            if (e.Message != null)
                            {
                                if (e.Message.Contains("ORA-00942"))
                                {
                                    this.gridQueueEvents.Invoke(new System.Windows.Forms.MethodInvoker(delegate() { Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show("Error retrieving from custom view"); }));
                                }
                                else if (e.Message.Contains("ORA-01013: user requested cancel of current operation"))
                                {
                                    this.gridQueueEvents.Invoke(new System.Windows.Forms.MethodInvoker(delegate() { Velneto.RISr2.r2Common.Controls.MessageBoxCS.ShowException(null, e, "Immediate Feedback", "The query is taking too long to execute and was aborted. Please refine your search criteria and try again."); }));
                                }
                                else
                                {
                                    this.gridQueueEvents.Invoke(new System.Windows.Forms.MethodInvoker(delegate() { Velneto.RISr2.r2Common.Controls.MessageBoxCS.ShowException(e); }));
                                }
                            }
                        }
                    })).Start();
                }
                // Same early assignment as in the all-queues branch.
                msQueueName = sQueueName;
            }
        }
        #endregion Private/Protected Methods

        #region overrides
        /// <summary>
        /// Saves the settings panel. The stored configuration is read by Name, and the control
        /// values are copied onto it before the update. ClearChanges runs only after a successful
        /// update. Any exception shows a message and returns false, leaving the change flag set.
        /// </summary>
        public override bool Save()
        {
            Velneto.RISr2.Logging.Logger.Log(101144);

            Cursor.Current = Cursors.WaitCursor;

            // Kept for the duplicate-name message in the catch block.
            string sOldName = Name;
            try
            {
                Velneto.RISr2.Datastore.WebReference.ImmediateFeedbackConfiguration qCfg = Velneto.RISr2.Datastore.RISDataStore.getInstance().GetImmediateFeedbackQueue(Name);

                bool bNewQueue = false;
                // When no configuration exists, a new one is sent with key -1. bNewQueue records
                // that the explorer must be refreshed afterwards so that the new queue node
                // appears.
                if (qCfg == null)
                {
                    qCfg = new Velneto.RISr2.Datastore.WebReference.ImmediateFeedbackConfiguration();
                    qCfg.Name = Name;
                    bNewQueue = true;
                    qCfg.ImmediateFeedbackQueueKey = -1;
                }

                // cboFIFO.SelectedItem is null when no mode is selected. ToString then throws, and
                // the catch below reports the general save error.
                qCfg.FifoMode = cboFIFO.SelectedItem.ToString();
                qCfg.MaxRetry = (System.Convert.ToInt32(nudMaxRetry.Value));
                qCfg.IsActive = chkActive.Checked;
                qCfg.SaveRawMessage = chkSaveRawMsg.Checked;


                Velneto.RISr2.Datastore.RISDataStore.getInstance().UpdateImmediateQueueConfiguration(qCfg);
                if (bNewQueue)
                {
                    DataWindow.FormDesigner.Forms.MainShell.FindInstance().RefreshSolutionExplorer(this);
                }

                ClearChanges();
            }
            catch (Exception ex)
            {
                // A message naming the configuration's unique-key constraint is reported as a
                // duplicate queue name. Every other failure gets the general save message.
                if (ex.Message.Contains("IMMEDIATE_FEEDBACK_CONFIG_UK1) violated"))
                {
                    Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show("A queue named " + sOldName + " already exists. Save cannot be performed until changes are reverted.", "Vue RIS");
                }
                else
                {
                    Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show("An error occured when trying to save the Immediate Queue Configuration.", "Vue RIS");
                }
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            return true;
        }

        private void chkAudit_CheckedChanged(object sender, EventArgs e)
        {
            FireDataChange();
        }

        /// <summary>
        /// Wired to the FIFO combo. Like the other wired setting handlers, it calls FireDataChange
        /// so that the host marks this content area as changed.
        /// </summary>
        private void cboFIFO_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            FireDataChange();
        }

        /// <summary>
        /// Wired to the Enabled checkbox; marks the area as changed.
        /// </summary>
        private void chkActive_CheckedChanged(object sender, EventArgs e)
        {
            FireDataChange();
        }

        /// <summary>
        /// Runs on every Layout event of the control. It passes the current text of the settings
        /// labels, checkboxes and the column-picker item through the translation helper.
        /// </summary>
        private void QueueConfigScreen_Layout(object sender, LayoutEventArgs e)
        {
            chkActive.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(chkActive.Text, true);
            lblFIFO.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(lblFIFO.Text, true);
            lblMaxRetry.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(lblMaxRetry.Text, true);

            columnPickerMenuItem.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(columnPickerMenuItem.Text, true);

            chkSaveRawMsg.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(chkSaveRawMsg.Text, true);
        }

        private void txtStoredProcedure_TextChanged(object sender, System.EventArgs e)
        {
            FireDataChange();
        }

        /// <summary>
        /// Wired to the retry-count box; marks the area as changed.
        /// </summary>
        private void nudMaxRetry_ValueChanged(object sender, System.EventArgs e)
        {
            FireDataChange();
        }
        #endregion

        #region Frontend Database Events
        private void txtCustViewName_TextChanged(object sender, EventArgs e)
        {
            FireDataChange();
        }

        private void txtCustHistViewName_TextChanged(object sender, EventArgs e)
        {
            FireDataChange();
        }

        private void cbxQueueType_SelectedIndexChanged(object sender, EventArgs e)
        {
            FireDataChange();
        }
        #endregion

        #region Result Buttons
        /// <summary>
        /// Refresh keeps the current sort and filters and returns to page one of this.Name, the
        /// queue this control was opened for.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            getIFQListSyncCallerWithFilter(this.Name, 1, true);
        }
        #endregion

        /// <summary>
        /// UI-thread target of the background query. It fills the grid and raises ResultsUpdated
        /// for listeners. If filling throws, the in-progress flag and cursor are reset so that a
        /// later retrieval is not ignored.
        /// </summary>
        private void ShowResults(Velneto.RISr2.Datastore.WebReference.ImmediateFeedbackQueueListContainer results)
        {
            try
            {
                fillGrid(results);

                if (ResultsUpdated != null)
                {
                    ResultsUpdated(this, new EventArgs());
                }
            }
            catch
            {
                mbInProgress = false;
                this.Cursor = Cursors.Default;
                btnRefresh.Enabled = false;
            }
        }

        /// <summary>
        /// Applies a result page, acting only while a retrieval is in progress, so a result that
        /// arrives after the flag was cleared is dropped. Page count is TotalCount divided by
        /// RowsPerPage, rounded up, and the paging buttons follow from it. Action buttons and menu
        /// items are switched for the view mode; then the flag is cleared and the last edited
        /// filter cell regains focus.
        /// </summary>
        private void fillGrid(Velneto.RISr2.Datastore.WebReference.ImmediateFeedbackQueueListContainer ifqList)
        {
            //if is in progress and there are results
            if (mbInProgress)
            {
                int iExtraPage = 0;

                // The page shown is the page the store reports. It falls back to 0 when the store
                // reports a negative page or no rows, giving the label "Page 0 of 0".
                miCurrentPage = (ifqList.PageNum >= 0 && ifqList.TotalCount > 0) ? ifqList.PageNum : 0;
                // Example: 45 rows at 20 per page gives quotient 2 and remainder 5, so one extra
                // page makes 3. A RowsPerPage of 0 throws DivideByZeroException, which ShowResults
                // catches.
                miPageCount = Math.DivRem(ifqList.TotalCount , ifqList.RowsPerPage, out iExtraPage);

                if(iExtraPage > 0) miPageCount++;

                // Pluralises the row label: 1 gives "1 row", while 0 and 2 give "0 rows" and "2
                // rows".
                lblRowCount.Text = String.Format(Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("{0} row{1}", true),
                                            ifqList.TotalCount.ToString(), ((ifqList.TotalCount == 1) ? "" : "s"));

                lblPageCount.Text = String.Format(Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("Page {0} of {1}", true), 
                                            miCurrentPage.ToString() , miPageCount.ToString());

                // Example on page 1 of 3: First and Previous are off, Next and Last are on. With
                // one page or none, all four stay off.
                btnFirstPage.Enabled = (miPageCount > 1) && miCurrentPage != 1;
                btnPreviousPage.Enabled = miPageCount > 1 && miCurrentPage > 1;
                btnNextPage.Enabled = (miPageCount > 1) && miCurrentPage != miPageCount;
                btnLastPage.Enabled =  miPageCount > 1 && miCurrentPage < miPageCount ;

                // The group title combines the translated list caption for the mode with
                // msQueueName, e.g. the history caption followed by " - " and the queue name.
                grpGrid.Text = ((mbHistory) ? Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(sImmediateFeedbackHistoryListCaption, true) :
                    Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(sImmediateFeedbackQueueListCaption, true)) + " - " + msQueueName;

                // Rebinding the data source makes the grid raise InitializeLayout and
                // InitializeRow, where columns are hidden and blocked rows are coloured.
                // formatGrid then sets captions and order on the new columns.
                this.gridQueueEvents.DataSource = ifqList.ImmediateFeedbackQueueList;

                formatGrid();

                this.Cursor = Cursors.Default;
                btnRefresh.Enabled = true;

                // Block, Unblock, Unblock All, Cancel and Delete apply to current events only, and
                // Rerun only to history. The row menu follows the same split.
                btnBlock.Enabled = !mbHistory;
                btnCancel.Enabled = !mbHistory;
                btnDelete.Enabled = !mbHistory;
                btnRerun.Enabled = mbHistory;
                btnUnBlock.Enabled = !mbHistory;
                btnUnblockAll.Enabled = !mbHistory;

                blockMenuItem.Visible = !mbHistory;
                cancelMenuItem.Visible = !mbHistory;
                deleteMenuItem.Visible = !mbHistory;
                rerunMenuItem.Visible = mbHistory;
                unblockMenuItem.Visible = !mbHistory;
                qmSeparator.Visible = !mbHistory;

                mbInProgress = false;

                // Rebinding drops focus from the filter row, so the cell the user was typing in is
                // re-entered.
                SelectPrevFilterCel();
            }
        }

        /// <summary>
        /// Returns focus to the filter cell named in mPrevSelectedFilterCell. It activates the
        /// filter row, enters edit mode on that cell and moves the caret to the end of its text so
        /// typing can continue. Nothing happens when no filter cell was recorded.
        /// </summary>
        private void SelectPrevFilterCel() //Call after populating grid with filter data
        {
            if (mPrevSelectedFilterCell != "" && mPrevSelectedFilterCell.Length > 0)
            {
                gridQueueEvents.ActiveRow = gridQueueEvents.Rows.FilterRow;
                if (gridQueueEvents.ActiveRow is Infragistics.Win.UltraWinGrid.UltraGridFilterRow)
                {
                    gridQueueEvents.ActiveRow.Cells[mPrevSelectedFilterCell].Activate();
                    gridQueueEvents.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.EnterEditMode);
                    if (gridQueueEvents.ActiveRow.Cells[mPrevSelectedFilterCell].EditorResolved.IsInEditMode)
                        gridQueueEvents.ActiveRow.Cells[mPrevSelectedFilterCell].EditorResolved.SelectionStart = gridQueueEvents.ActiveRow.Cells[mPrevSelectedFilterCell].EditorResolved.TextLength;
                }
            }
        }

        /// <summary>
        /// Sets captions, hidden columns, order and date formats on band 0 for the current mode,
        /// then resizes columns and restores the sort arrow from mSortColumn. The typed dataset
        /// tables are built only to read their column names.
        /// </summary>
        private void formatGrid()
        {
            Velneto.RISr2.Datastore.WebReference.ImmediateFeedbackQueueList.IMMEDIATEFEEDBACKQUEUELISTDataTable ifqTable = new Velneto.RISr2.Datastore.WebReference.ImmediateFeedbackQueueList().IMMEDIATEFEEDBACKQUEUELIST;
            Velneto.RISr2.Datastore.WebReference.ImmediateFeedbackQueueHistoryList.IMMEDIATEFEEDBACKQUEUEHISTORYLISTDataTable ifHistoryTable = new Velneto.RISr2.Datastore.WebReference.ImmediateFeedbackQueueHistoryList().IMMEDIATEFEEDBACKQUEUEHISTORYLIST;

            // Current list: captions first, then the queue key is hidden, then visible positions 0
            // to 9 run from the hidden key through PID, blocked flag, dates, retries, channel and
            // failure text to both message columns.
            if (!mbHistory) //format the current page
            {
                #region Headers
                this.gridQueueEvents.DisplayLayout.Bands[0].Columns[ifqTable.DATETIME_ENQUEUEDColumn.ColumnName].Header.Caption = sDateTimeEnqueuedColCaption;
                this.gridQueueEvents.DisplayLayout.Bands[0].Columns[ifqTable.IMMEDIATE_FEEDBACK_QUEUE_KEYColumn.ColumnName].Header.Caption = sImmediateFeedbackQueueKeyColName;
                this.gridQueueEvents.DisplayLayout.Bands[0].Columns[ifqTable.PIDColumn.ColumnName].Header.Caption = sPatientIdColCaption;
                this.gridQueueEvents.DisplayLayout.Bands[0].Columns[ifqTable.MESSAGEColumn.ColumnName].Header.Caption = sMessageColCaption;
                this.gridQueueEvents.DisplayLayout.Bands[0].Columns[ifqTable.RAW_MESSAGEColumn.ColumnName].Header.Caption = sRawMessageColCaption;
                this.gridQueueEvents.DisplayLayout.Bands[0].Columns[ifqTable.RETRIES_LEFTColumn.ColumnName].Header.Caption = sRetriesLeftColCaption;
                this.gridQueueEvents.DisplayLayout.Bands[0].Columns[ifqTable.RETRY_DATETIMEColumn.ColumnName].Header.Caption = sRetryDateTimeColCaption;
                this.gridQueueEvents.DisplayLayout.Bands[0].Columns[ifqTable.PROCESSING_CHANNELColumn.ColumnName].Header.Caption = sProcessingChannelColCaption;
                this.gridQueueEvents.DisplayLayout.Bands[0].Columns[ifqTable.LAST_FAILURE_MESSAGEColumn.ColumnName].Header.Caption = sLastFailColCaption;
                this.gridQueueEvents.DisplayLayout.Bands[0].Columns[ifqTable.BLOCKEDColumn.ColumnName].Header.Caption = sBlockedColCaption;
                //--
                //None of these columns can fit in the viewable area with any reasonable sizes, so they might as well be hidden
                this.gridQueueEvents.DisplayLayout.Bands[0].Columns[ifqTable.IMMEDIATE_FEEDBACK_QUEUE_KEYColumn.ColumnName].Hidden = true;
                //--

                //set column presentation order
                this.gridQueueEvents.DisplayLayout.Bands[0].Columns[ifqTable.IMMEDIATE_FEEDBACK_QUEUE_KEYColumn.ColumnName].Header.VisiblePosition = 0;

                //--
                //makes sense to show it
                this.gridQueueEvents.DisplayLayout.Bands[0].Columns[ifqTable.PIDColumn.ColumnName].Header.VisiblePosition = 1;
                //--

                this.gridQueueEvents.DisplayLayout.Bands[0].Columns[ifqTable.BLOCKEDColumn.ColumnName].Header.VisiblePosition = 2;
                this.gridQueueEvents.DisplayLayout.Bands[0].Columns[ifqTable.DATETIME_ENQUEUEDColumn.ColumnName].Header.VisiblePosition = 3;
                this.gridQueueEvents.DisplayLayout.Bands[0].Columns[ifqTable.RETRY_DATETIMEColumn.ColumnName].Header.VisiblePosition = 4;
                this.gridQueueEvents.DisplayLayout.Bands[0].Columns[ifqTable.RETRIES_LEFTColumn.ColumnName].Header.VisiblePosition = 5;
                this.gridQueueEvents.DisplayLayout.Bands[0].Columns[ifqTable.PROCESSING_CHANNELColumn.ColumnName].Header.VisiblePosition = 6;
                this.gridQueueEvents.DisplayLayout.Bands[0].Columns[ifqTable.LAST_FAILURE_MESSAGEColumn.ColumnName].Header.VisiblePosition = 7;
                this.gridQueueEvents.DisplayLayout.Bands[0].Columns[ifqTable.MESSAGEColumn.ColumnName].Header.VisiblePosition = 8;
                this.gridQueueEvents.DisplayLayout.Bands[0].Columns[ifqTable.RAW_MESSAGEColumn.ColumnName].Header.VisiblePosition = 9;

                //set column formatting
                this.gridQueueEvents.DisplayLayout.Bands[0].Columns[ifqTable.RETRY_DATETIMEColumn.ColumnName].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DateTime;
                // "G" is the .NET general date/time pattern: short date plus long time.
                this.gridQueueEvents.DisplayLayout.Bands[0].Columns[ifqTable.RETRY_DATETIMEColumn.ColumnName].Format = "G";
                #endregion Headers
            }
            else
            {
                #region Headers
                // History list: captions include Status for the archiving reason. Only the history
                // key is hidden, and the action date gets the "G" format; column order is left as
                // bound.
                this.gridQueueEvents.DisplayLayout.Bands[0].Columns[ifHistoryTable.ACTION_DATEColumn.ColumnName].Header.Caption = sActionDateColCaption;
                this.gridQueueEvents.DisplayLayout.Bands[0].Columns[ifHistoryTable.DATETIME_ENQUEUEDColumn.ColumnName].Header.Caption = sDateTimeEnqueuedColCaption;
                this.gridQueueEvents.DisplayLayout.Bands[0].Columns[ifHistoryTable.IMMEDIATE_FEEDBACK_HISTORY_KEYColumn.ColumnName].Header.Caption = sImmediateFeedbackHistoryKeyColCaption;
                this.gridQueueEvents.DisplayLayout.Bands[0].Columns[ifHistoryTable.MESSAGEColumn.ColumnName].Header.Caption = sMessageColCaption;
                this.gridQueueEvents.DisplayLayout.Bands[0].Columns[ifHistoryTable.RAW_MESSAGEColumn.ColumnName].Header.Caption = sRawMessageColCaption;
                this.gridQueueEvents.DisplayLayout.Bands[0].Columns[ifHistoryTable.PATIENT_IDColumn.ColumnName].Header.Caption = sPatientIdColCaption;
                this.gridQueueEvents.DisplayLayout.Bands[0].Columns[ifHistoryTable.REASON_FOR_ARCHIVINGColumn.ColumnName].Header.Caption = sEventQueueHistoryStatusColCaption;
                this.gridQueueEvents.DisplayLayout.Bands[0].Columns[ifHistoryTable.PROCESSING_CHANNELColumn.ColumnName].Header.Caption = sProcessingChannelColCaption;
                this.gridQueueEvents.DisplayLayout.Bands[0].Columns[ifHistoryTable.TRANSFORMED_MESSAGEColumn.ColumnName].Header.Caption = sTransformedMessageColCaption;
                //--
                //None of these columns can fit in the viewable area with any reasonable sizes, so they might as well be hidden
                this.gridQueueEvents.DisplayLayout.Bands[0].Columns[ifHistoryTable.IMMEDIATE_FEEDBACK_HISTORY_KEYColumn.ColumnName].Hidden = true;
                //--

                //set column formatting
                this.gridQueueEvents.DisplayLayout.Bands[0].Columns[ifHistoryTable.ACTION_DATEColumn.ColumnName].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DateTime;
                this.gridQueueEvents.DisplayLayout.Bands[0].Columns[ifHistoryTable.ACTION_DATEColumn.ColumnName].Format = "G";
                #endregion Headers
            }

            //set column formatting
            this.gridQueueEvents.DisplayLayout.Bands[0].Columns[ifqTable.DATETIME_ENQUEUEDColumn.ColumnName].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DateTime;
            // Runs in both modes and looks up the column by the current-list table's column name.
            this.gridQueueEvents.DisplayLayout.Bands[0].Columns[ifqTable.DATETIME_ENQUEUEDColumn.ColumnName].Format = "G";

            //set presenation
            Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Util.StandardUltraGridLayout.ApplyGridColumnResizeProperties(gridQueueEvents);
            Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Util.StandardUltraGridLayout.PerformColumnAutoResize(gridQueueEvents);

            if (dicKeyFilterOperator.Count > 0)
            {
                foreach (KeyValuePair<string, Infragistics.Win.UltraWinGrid.FilterComparisionOperator> kvFilter in dicKeyFilterOperator)
                {
                    string[] svalues = kvFilter.Key.Split(new Char[] { ',' });
                }
            }
            // Restores the sort arrow. "PID,Ascending" splits into "PID" and "Ascending", which
            // starts with "A", so descending is false; "PID,Descending" marks the column
            // descending.
            if (mSortColumn != "")
            {
                String[] svalues = mSortColumn.Split(new Char[] { ',' });
                bool b = false;
                if (svalues[1].StartsWith("A"))
                {
                    b = false;
                }
                else
                {
                    b = true;
                }
                gridQueueEvents.DisplayLayout.Bands[0].SortedColumns.Add(svalues[0], b);
            }
        }
        /// <summary>
        /// Drops sort and all filters together, so the next query and the stored filter state start
        /// from nothing.
        /// </summary>
        private void cleanSortAndFilter()
        {
            mSortColumn = "";
            mFilterCells.Clear();
            dicKeyFilterOperator.Clear();
        }

        /// <summary>
        /// Clears the tracked row when the pointer leaves a row element.
        /// </summary>
        private void gridQueueEvents_MouseLeaveElement(object sender, Infragistics.Win.UIElementEventArgs e)
        {
            if (e.Element is Infragistics.Win.UltraWinGrid.RowUIElement)
            {
                mCurRow = null;
            }
        }

        /// <summary>
        /// Records the row under the pointer for the row context menu. The template add-row is not
        /// treated as a data row.
        /// </summary>
        private void gridQueueEvents_MouseEnterElement(object sender, Infragistics.Win.UIElementEventArgs e)
        {
            if (e.Element is Infragistics.Win.UltraWinGrid.RowUIElement)
            {
                Infragistics.Win.UltraWinGrid.RowUIElement elem = (Infragistics.Win.UltraWinGrid.RowUIElement)e.Element;

                mCurRow = elem.Row as Infragistics.Win.UltraWinGrid.UltraGridRow;
                if (mCurRow.IsTemplateAddRow)
                {
                    mCurRow = null;
                }
            }
        }

        /// <summary>
        /// Runs when the grid builds its layout for a new data source. It makes a click select the
        /// whole row and freezes the first column's header. Internal key columns are hidden; the
        /// row number, truncation flags and queue name are also hidden and removed from the column
        /// chooser. Filter and sort options are then set per column.
        /// </summary>
        private void gridQueueEvents_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {

            Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Util.StandardUltraGridLayout.ApplyGridColumnResizeProperties(gridQueueEvents);
            Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Util.StandardUltraGridLayout.PerformColumnAutoResize(gridQueueEvents);
            this.gridQueueEvents.DisplayLayout.Bands[0].Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.gridQueueEvents.DisplayLayout.UseFixedHeaders = true;
            this.gridQueueEvents.DisplayLayout.Bands[0].Columns[0].Header.Fixed = true;

            // For each column contained within the current Band object.
            foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn currentColumn in this.gridQueueEvents.DisplayLayout.Bands[0].Columns)
            {
                //if the current column is one that does not need to be displayed, hide it
                if (currentColumn.Key.Equals(sR2IChannelKeyColName) || currentColumn.Key.Equals(sImmediateFeedbackConfigKeyColName))
                {
                    e.Layout.Bands[0].Columns[currentColumn.Key].Hidden = true;
                }
                //if the current column is one that has a value indicating if the message was truncated (AKA large), hide it
                //and make it unavailable to the column picker
                if (currentColumn.Key.Equals("RNUM") || currentColumn.Key.Equals(sAllMessageIncludedColName) || currentColumn.Key.Equals(sAllRawMessageIncludedColName) || currentColumn.Key.Equals("QUEUE_NAME"))
                {
                    // The two *_INCLUDED flags stay in the data because
                    // gridQueueEvents_DoubleClickRow reads them to decide whether to fetch the
                    // full record.
                    e.Layout.Bands[0].Columns[currentColumn.Key].Hidden = true;
                    e.Layout.Bands[0].Columns[currentColumn.Key].ExcludeFromColumnChooser = Infragistics.Win.UltraWinGrid.ExcludeFromColumnChooser.True;
                }

                //FOR sorting and Filtering of columns
                if (sDATETIME_COL_DATATYPE_NAME == currentColumn.DataType.Name || currentColumn.Key.Equals("RNUM"))
                {
                    // Date-time columns and the row number cannot be filtered from the filter row.
                    currentColumn.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
                }

                //sorting not allowed for message fileds and other large columns
                if (currentColumn.Key.Equals(sMessageColName)
                    || currentColumn.Key.Equals(sRawMessageColName)
                    || currentColumn.Key.Equals("TRANSFORMED_MESSAGE")
                    || currentColumn.Key.Equals(sLastFailColName)
                    || currentColumn.Key.Equals("RNUM"))
                {
                    // Large text columns and the row number have sorting disabled, so header
                    // clicks do not sort them.
                    currentColumn.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Disabled;
                }

                // Numeric columns offer equals, less than and greater than, defaulting to equals.
                // String columns offer starts-with and contains, defaulting to starts-with. The
                // filter-cell handler sends the chosen operator to the store as text.
                if (currentColumn.DataType.ToString() == "System.Int32" || currentColumn.DataType.ToString() == "System.Decimal")
                {
                    currentColumn.FilterOperatorDropDownItems = Infragistics.Win.UltraWinGrid.FilterOperatorDropDownItems.Equals |
                                                            Infragistics.Win.UltraWinGrid.FilterOperatorDropDownItems.LessThan |
                                                            Infragistics.Win.UltraWinGrid.FilterOperatorDropDownItems.GreaterThan;

                    currentColumn.FilterOperatorDefaultValue = Infragistics.Win.UltraWinGrid.FilterOperatorDefaultValue.Equals;
                }
                else if (currentColumn.DataType.ToString() == "System.String")
                {
                    currentColumn.FilterOperatorDropDownItems = Infragistics.Win.UltraWinGrid.FilterOperatorDropDownItems.StartsWith |
                                                            Infragistics.Win.UltraWinGrid.FilterOperatorDropDownItems.Contains;
                    currentColumn.FilterOperatorDefaultValue = Infragistics.Win.UltraWinGrid.FilterOperatorDefaultValue.StartsWith;
                }
                //	end of FOR sorting and Filtering of columns
            }
        }

        /// <summary>
        /// Colours blocked current events: a BLOCKED value of "Y" gives a tomato background, light
        /// text and a block icon in the row selector. History rows are left unchanged, and the
        /// check is skipped while band 0 has no columns.
        /// </summary>
        private void gridQueueEvents_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            //if the history is being displayed, no need to check for blocked messages to highlight them
            if(mbHistory)return;

            if (this.gridQueueEvents.DisplayLayout.Bands[0].Columns.Count != 0)
            {
                Infragistics.Win.UltraWinGrid.UltraGridColumn blockedColumn = this.gridQueueEvents.DisplayLayout.Bands[0].Columns[sBlockedColName];
                Infragistics.Win.UltraWinGrid.UltraGridColumn lastFailureColumn = this.gridQueueEvents.DisplayLayout.Bands[0].Columns[sLastFailColName];
                if (e.Row.GetCellValue(blockedColumn).ToString() == "Y")
                {
                    Color blockColor = Color.Tomato;
                    Image blockIcon = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.Block16x16;
                    e.Row.RowSelectorAppearance.Image = blockIcon;
                    e.Row.Appearance.BackColor = blockColor;
                    e.Row.Appearance.ForeColor = System.Drawing.Color.SeaShell;
                }
            }
        }

        /// <summary>
        /// Turns a filter-cell edit into server filter state. Older entries for the same column are
        /// removed, iterating backwards so removals do not shift unvisited indexes, and non-empty
        /// text adds one FilterData and one dictionary entry. The debounce timer is then replaced,
        /// so the retrieval runs 800 ms after the last keystroke: typing "ABC" quickly restarts it
        /// three times and sends one query.
        /// </summary>
        private void gridQueueEvents_FilterCellValueChanged(object sender, Infragistics.Win.UltraWinGrid.FilterCellValueChangedEventArgs e)
        {
            mPrevSelectedFilterCell = e.FilterCell.Column.Key;
            for (int i = mFilterCells.Count - 1; i >= 0; i--)
            {
                if (mFilterCells[i].columnKey.Equals(e.FilterCell.Column.Key))
                {
                    dicKeyFilterOperator.Remove(mFilterCells[i].columnKey + "," + mFilterCells[i].filterValue);
                    mFilterCells.Remove(mFilterCells[i]);
                }
            }
            if (e.FilterCell.Value != null && !e.FilterCell.Text.Equals(""))
            {
                Velneto.RISr2.Datastore.WebReference.FilterData fCell = new Datastore.WebReference.FilterData();
                fCell.columnKey = e.FilterCell.Column.Key;
                fCell.filterOperator = e.FilterCell.FilterOperator.ToString();
                fCell.filterValue = e.FilterCell.Text;
               
                mFilterCells.Add(fCell);
                // Dictionary.Add throws on a repeated key. The removal loop above drops this
                // column's previous key first.
                dicKeyFilterOperator.Add(e.FilterCell.Column.Key + "," + e.FilterCell.Text, e.FilterCell.FilterOperator);

     
                // Adds a condition with the chosen operator and an empty operand to the grid's own
                // filter for the column.
                this.gridQueueEvents.DisplayLayout.Bands[0].ColumnFilters[e.FilterCell.Column.Key].FilterConditions.Add(e.FilterCell.FilterOperator, "");
            }

            if (tmrDelayedFilterRefresh != null)
            {
                tmrDelayedFilterRefresh.Enabled = false;
                tmrDelayedFilterRefresh.Stop();
                tmrDelayedFilterRefresh.Dispose();
            }
            tmrDelayedFilterRefresh = new Timer();
            tmrDelayedFilterRefresh.Interval = 800;
            // A null sender shortens the interval to 1 ms.
            if (sender == null)
            {
                tmrDelayedFilterRefresh.Interval = 1;
            }
            tmrDelayedFilterRefresh.Tick += new EventHandler(tmrDelayedFilterRefresh_Tick);
            tmrDelayedFilterRefresh.Enabled = true;
            tmrDelayedFilterRefresh.Start();
        }

        /// <summary>
        /// Debounce tick. While mRetrieveBusy is set, it returns and leaves the timer running, so
        /// it fires again. Otherwise the timer is disabled and disposed. A page-one filtered
        /// retrieval then starts only if a filter cell is still active and in edit mode.
        /// </summary>
        private void tmrDelayedFilterRefresh_Tick(object sender, EventArgs e)
        {
            if (mRetrieveBusy)
                return;
            tmrDelayedFilterRefresh.Enabled = false;
            tmrDelayedFilterRefresh.Dispose();
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (this.gridQueueEvents.ActiveCell is Infragistics.Win.UltraWinGrid.UltraGridFilterCell)
                {
                    Infragistics.Win.UltraWinGrid.UltraGridFilterCell filterCell = (Infragistics.Win.UltraWinGrid.UltraGridFilterCell)gridQueueEvents.ActiveCell;
                    if (filterCell.EditorResolved.IsInEditMode)
                    {
                        this.gridQueueEvents_AfterRowFilterChanged(null, null);
                    }
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Starts a filtered page-one retrieval of msQueueName. Before that, any filter condition
        /// on the message or raw-message column is replaced by a DummyCLOBFilterCondition built
        /// from it; the type check stops a condition from being wrapped twice. The timer and the
        /// sort handler call this with null arguments, and neither argument is read.
        /// </summary>
        private void gridQueueEvents_AfterRowFilterChanged(object sender, Infragistics.Win.UltraWinGrid.FilterCellValueChangedEventArgs e)
        {
            foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn col in this.gridQueueEvents.DisplayLayout.Bands[0].Columns)
            {
                if (sMessageColName == col.Key || sRawMessageColName == col.Key)
                {
                    Infragistics.Win.UltraWinGrid.ColumnFilter columnFilter = this.gridQueueEvents.DisplayLayout.Bands[0].ColumnFilters[col];
                    if (columnFilter.FilterConditions.Count > 0)
                    {
                        if (!(columnFilter.FilterConditions[0] is DummyCLOBFilterCondition))
                        {
                            DummyCLOBFilterCondition dummyFilter = new DummyCLOBFilterCondition(columnFilter.FilterConditions[0]);
                            DataWindow.DataWindowBase.DWHelpers.ControlHelper.ClearControlsWithDispose(columnFilter.FilterConditions);
                            columnFilter.FilterConditions.Add(dummyFilter);
                        }
                    }
                }
            }
            // The flag covers only the synchronous part of the call, which starts the background
            // task and returns.
            mRetrieveBusy = true;
            getIFQListSyncCallerWithFilter(msQueueName, 1, true);
            mRetrieveBusy = false;
        }

        /// <summary>
        /// Stores the first sorted column and its direction, e.g. "RETRIES_LEFT,Ascending". It then
        /// reruns page one with the current filters so the store applies the sort across all pages.
        /// </summary>
        private void gridQueueEvents_AfterSortChange(object sender, Infragistics.Win.UltraWinGrid.BandEventArgs e)
        {
            mSortColumn = e.Band.SortedColumns[0].Key + "," + e.Band.SortedColumns[0].SortIndicator.ToString();
            gridQueueEvents_AfterRowFilterChanged(null, null);
        }

        /// <summary>
        /// Shows the column chooser for band 0. If every column of the band ends up hidden, it
        /// warns and reopens the chooser, repeating until at least one column is visible.
        /// </summary>
        private void columnPickerMenuItem_Click(object sender, EventArgs e)
        {
            Infragistics.Win.UltraWinGrid.ColumnChooserDialog dlg = new Infragistics.Win.UltraWinGrid.ColumnChooserDialog();
            Infragistics.Win.UltraWinGrid.UltraGridColumnChooser cc = dlg.ColumnChooserControl;
            bool bAllHide = false;
            dlg.Size = new System.Drawing.Size(150, 260);
            dlg.Text = "Column Picker";
            cc.Style = Infragistics.Win.UltraWinGrid.ColumnChooserStyle.PlusMinusHierarchy;
            cc.MultipleBandSupport = Infragistics.Win.UltraWinGrid.MultipleBandSupport.BelowControl;

            do
            {
                if (bAllHide) Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show("Must choose at least one column to display.", "Vue RIS", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cc.SourceGrid = this.gridQueueEvents;
                cc.CurrentBand = this.gridQueueEvents.DisplayLayout.Bands[0];
                dlg.ShowDialog();

                bAllHide = true;
                foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn currentColumn in this.gridQueueEvents.DisplayLayout.Bands[0].Columns)
                {
                    if (!currentColumn.Hidden)
                    {
                        bAllHide = false;
                        break;
                    }
                }
            } while (bAllHide);
        }
        
        /// <summary>
        /// A right-click on a column header shows the column-picker menu at the pointer. The row
        /// menu is the grid's own ContextMenuStrip.
        /// </summary>
        private void gridQueueEvents_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                Infragistics.Win.UIElement elem = this.gridQueueEvents.DisplayLayout.UIElement.ElementFromPoint(new Point(e.X, e.Y));

                if (elem.Parent is Infragistics.Win.UltraWinGrid.HeaderUIElement)
                {
                    this.cmsColumnPicker.Show(gridQueueEvents, e.Location);
                }
            }
        }

        /// <summary>
        /// Switches between current and history views. "History" and any other text re-query only
        /// when the mode actually changes, with all sort and filters cleared. A "Blocked" item
        /// switches to current mode, appends a BLOCKED equals "Y" filter and re-queries, keeping
        /// filters.
        /// </summary>
        private void cbxModes_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cbxModes.SelectedItem.ToString())
            {
                case sBlockedColCaption:
                    mbHistory = false;
                    Velneto.RISr2.Datastore.WebReference.FilterData filter = new Datastore.WebReference.FilterData();
                    filter.columnKey = sBlockedColName;
                    filter.filterOperator = "equals";
                    filter.filterValue = "Y";

                    mFilterCells.Add(filter);

                    getIFQListSyncCallerWithFilter(this.Name, 1, true);
                    break;

                case "History":
                    if (!mbHistory)
                    {
                        mbHistory = true;
                        getIFQListSyncCaller(this.Name, 1);
                    }

                    break;

                default:
                    if (mbHistory)
                    {
                        mbHistory = false;
                        getIFQListSyncCaller(this.Name, 1);
                    }
                    break;
            }
        }

        /// <summary>
        /// The paging buttons re-query msQueueName at the target page with sort and filters kept.
        /// fillGrid enables each button only when its target stays within 1 to miPageCount; for
        /// example, on page 2 of 5, Previous asks for 1, Next for 3 and Last for 5.
        /// </summary>
        private void btnFirstPage_Click(object sender, EventArgs e)
        {
            getIFQListSyncCallerWithFilter(msQueueName, 1, true);
        }

        private void btnPreviousPage_Click(object sender, EventArgs e)
        {
            getIFQListSyncCallerWithFilter(msQueueName, miCurrentPage - 1, true);
        }

        private void btnNextPage_Click(object sender, EventArgs e)
        {
            getIFQListSyncCallerWithFilter(msQueueName, miCurrentPage + 1, true);
        }

        private void btnLastPage_Click(object sender, EventArgs e)
        {
            getIFQListSyncCallerWithFilter(msQueueName, miPageCount, true);
        }

        /// <summary>
        /// We know the message has been blocked because this button/option is only enabled/ visible when the message is blocked,
        /// however we did not validate message text has not changed, so we could be unblocking a message with a different message than it was
        /// blocked witht. This is due to us not running the same process within the database, so we do not want to run
        /// the Unblock process within the database. 
        /// If there is time to change the algorithm of how we re-evaluate this event, we maight want to do so.
        /// </summary>
        private void btnUnBlock_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridQueueEvents.Selected.Rows.Count == 0)
                {
                    Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show("A row must be selected in order to use this option.", "Vue RIS",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    DialogResult dr = DialogResult.None;
                    dr = Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show("Are you sure you want to continue?",
                        "Vue RIS", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    switch (dr)
                    {
                        case DialogResult.Yes:
                            // Rows are unblocked one at a time. The first row the store reports as
                            // not updated shows a message and returns, skipping the later rows and
                            // the refresh, while earlier rows stay unblocked.
                            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in gridQueueEvents.Selected.Rows)
                            {
                                // The key cell must hold a decimal. Any other type throws
                                // InvalidCastException, which the catch turns into the general
                                // unblock error.
                                decimal immediateFeedbackQueueKey = (decimal)row.Cells[sImmediateFeedbackQueueKeyColName].Value;
                                string sRowWasNotUpdatedMsg = Velneto.RISr2.Datastore.RISDataStore.getInstance().IFQUnblockMessage(immediateFeedbackQueueKey);
                                if (sRowWasNotUpdatedMsg.StartsWith("Row was unable to be updated"))
                                {
                                    Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show("Unblock failed because the event may be in process or not blocked", "Vue RIS",
                                                    MessageBoxButtons.OK, global::Utils.MessageBoxExLib.MessageBoxExIcon.Error, false);
                                    return;
                                }
                            }
                            btnRefresh.PerformClick();
                            break;

                        case DialogResult.No:
                            break;
                    }
                }
            }
            catch
            {
                Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show("Error trying to unblock messages.", "Vue RIS", 
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Unblocks every blocked event of the shown queue and needs no selection. For "*All
        /// Queues*", the store receives an empty name. A refresh follows only if the call returns
        /// without error.
        /// </summary>
        private void btnUnblockAll_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult dr = DialogResult.None;
                dr = Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show("Are you sure you want to continue?",
                     "Vue RIS", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    switch (dr)
                    {
                        case DialogResult.Yes:
                            if (msQueueName == ALL_STRING)
                            {
                                Velneto.RISr2.Datastore.RISDataStore.getInstance().IFQUnblockQueue(string.Empty);
                            }
                            else
                            {
                                Velneto.RISr2.Datastore.RISDataStore.getInstance().IFQUnblockQueue(msQueueName);
                            }
                            btnRefresh.PerformClick();
                            break;

                        case DialogResult.No:
                            break;
                    }
                
            }
            catch
            {
                Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show("Error trying to unblock messages.", "Vue RIS", 
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Cancels each selected current event by key after confirmation. There is no per-row
        /// result check: an exception stops the loop, earlier rows stay cancelled, and the error
        /// message is shown instead of the refresh.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridQueueEvents.Selected.Rows.Count == 0)
                {
                    Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show("A row must be selected in order to use this option.", "Vue RIS",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    DialogResult dr = DialogResult.None;
                    dr = Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show("Are you sure you want to continue?",
                        "Vue RIS", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    switch (dr)
                    {
                        case DialogResult.Yes:
                            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in gridQueueEvents.Selected.Rows)
                            {
                                decimal immediateFeedbackQueueKey = (decimal)row.Cells[sImmediateFeedbackQueueKeyColName].Value;
                                Velneto.RISr2.Datastore.RISDataStore.getInstance().IFQCancelEvent(immediateFeedbackQueueKey);
                            }
                            btnRefresh.PerformClick();
                            break;

                        case DialogResult.No:
                            break;
                    }
                }
            }
            catch
            {
                Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show("Error trying to cancel messages.", "Vue RIS",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Same flow as cancel, but deletes each selected event by key.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridQueueEvents.Selected.Rows.Count == 0)
                {
                    Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show("A row must be selected in order to use this option.", "Vue RIS",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    DialogResult dr = DialogResult.None;
                    dr = Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show("Are you sure you want to continue?",
                        "Vue RIS", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    switch (dr)
                    {
                        case DialogResult.Yes:
                            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in gridQueueEvents.Selected.Rows)
                            {
                                decimal immediateFeedbackQueueKey = (decimal)row.Cells[sImmediateFeedbackQueueKeyColName].Value;
                                Velneto.RISr2.Datastore.RISDataStore.getInstance().IFQDeleteEvent(immediateFeedbackQueueKey);
                            }
                            btnRefresh.PerformClick();
                            break;

                        case DialogResult.No:
                            break;
                    }
                }
            }
            catch
            {
                Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show("Error trying to delete messages.", "Vue RIS",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Blocks each selected event. As with unblock, a row the store reports as not updated
        /// stops the loop with a message and skips the refresh.
        /// </summary>
        private void btnBlock_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridQueueEvents.Selected.Rows.Count == 0)
                {
                    Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show("A row must be selected in order to use this option.", "Vue RIS",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    DialogResult dr = DialogResult.None;
                    dr = Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show("Are you sure you want to continue?",
                        "Vue RIS", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    switch (dr)
                    {
                        case DialogResult.Yes:
                            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in gridQueueEvents.Selected.Rows)
                            {
                                decimal immediateFeedbackQueueKey = (decimal)row.Cells[sImmediateFeedbackQueueKeyColName].Value;
                                string sRowWasNotUpdatedMsg = Velneto.RISr2.Datastore.RISDataStore.getInstance().IFQBlockMessage(immediateFeedbackQueueKey);
                                if (sRowWasNotUpdatedMsg.StartsWith("Row was unable to be updated"))
                                {
                                    Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show("Block failed because the event may be in process or already blocked", "Vue RIS",
                                                    MessageBoxButtons.OK, global::Utils.MessageBoxExLib.MessageBoxExIcon.Error, false);
                                    return;
                                }
                            }
                            btnRefresh.PerformClick();
                            break;

                        case DialogResult.No:
                            break;
                    }
                }
            }
            catch
            {
                Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show("Error trying to block messages.", "Vue RIS", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Decides whether the row menu opens; it is cancelled when the pointer is not on a data
        /// row. If the pointed row is outside the current selection, the selection is cleared so
        /// that the actions apply to that row alone. A pointed row already inside a multi-row
        /// selection keeps the whole selection.
        /// </summary>
        private void cmsQueueManagement_Opening(object sender, CancelEventArgs e)
        {
            if (mCurRow == null)
            {
                e.Cancel = true;
            }
            else
            {

                //if more than one row was selected and the mouse is not on one of the selected rows, reset the selections
                if (gridQueueEvents.Selected.Rows.Count >= 1)
                {
                    if (gridQueueEvents.Selected.Rows.IndexOf(mCurRow) == -1)
                    {
                        gridQueueEvents.Selected.Rows.Clear();
                    }
                }

                //select the cell where the mouse is
                mCurRow.Activated = true;
                mCurRow.Selected = true;

                //check if the right clicked cell is in a selected cell
                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in gridQueueEvents.Rows)
                {
                    if (row.Selected || row.Activated)
                    {
                        //show the context menu
                        cmsQueueManagement.Visible = true;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Writes new text into the MESSAGE cell of the single selected row and repaints the grid.
        /// With zero or several rows selected, nothing changes. Only the displayed cell is updated
        /// here.
        /// </summary>
        public void UpdateIncrementalMessageValue(decimal relevantKey, string wNewValue)
        {
            if (this.gridQueueEvents.Selected.Rows.Count == 1)
            {
                //if history is selected      modify history value else  modify name latest value
                if (HistoryDisplayed)
                {
                    this.gridQueueEvents.Selected.Rows[0].Cells[sMessageColName].Value = wNewValue;
                }
                else
                {
                    this.gridQueueEvents.Selected.Rows[0].Cells[sMessageColName].Value = wNewValue;
                }
                gridQueueEvents.Refresh();
            }
        }

        /// <summary>
        /// Requeues the selected history events, sending each row by its history key with an empty
        /// message string. Failures are counted rather than stopping the loop. A single summary
        /// message then reports either some failures or full success.
        /// </summary>
        private void btnRerun_Click(object sender, EventArgs e)
        {
            if (!mbHistory)
            {
                Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show("Can only rerun messages from the queue history.", "Vue RIS",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (gridQueueEvents.Selected.Rows.Count == 0)
            {
                Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show("A row must be selected in order to use this option.", "Vue RIS",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
            }
            else
            {
                DialogResult dr = DialogResult.None;
                dr = Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show("Are you sure you want to continue?",
                    "Vue RIS", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                switch (dr)
                {
                    case DialogResult.Yes:

                        //if the message in a row has been changed that does not mean that the original message
                        //should be changed as well. However some clients might provide messages that are incorrect with typos
                        //and it would be helpful to the groups support group to correct them, therefore not sending any message
                        //would ask IFQueue to load a new message from the CLOB with the old Queue record and simply move it
                        //to the top of the Queue list
                        int iCannotRequeue = 0;
                        foreach (Infragistics.Win.UltraWinGrid.UltraGridRow gridRow in gridQueueEvents.Selected.Rows)
                        {
                            try
                            {
                                // The history key is parsed from the cell's text, so any numeric
                                // cell type works. A failed parse counts as a failure, like a
                                // store error.
                                Velneto.RISr2.Datastore.RISDataStore.getInstance().updateIFQHistoryMessageAndRerun(decimal.Parse(gridRow.Cells[sImmediateFeedbackHistoryKeyColName].Value.ToString()), string.Empty);
                            }
                            catch
                            {
                                iCannotRequeue++;
                            }
                        }

                        if (iCannotRequeue > 0)
                        {
                            Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show("Some of the selected events failed to re-enuqueue", "Vue RIS",
                                MessageBoxButtons.OK, global::Utils.MessageBoxExLib.MessageBoxExIcon.Error, false);
                        }
                        else
                        {
                            Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show("All events were successfully re-enuqueued", "Vue RIS",
                                MessageBoxButtons.OK, global::Utils.MessageBoxExLib.MessageBoxExIcon.Information, false);
                        }
                        break;

                    case DialogResult.No:
                        break;
                }
            }
        }
        /// <summary>
        /// Lets outside code trigger the same retrieval as the Refresh button.
        /// </summary>
        public void RefreshGrid()
        {
            btnRefresh.PerformClick();
        }

        /// <summary>
        /// Removes the "(Custom)", "(NonBlanks)" and "(Blanks)" entries from a column's filter
        /// drop-down. Indexes are collected from the end towards the start, so removing them in
        /// that order never shifts an index still to be removed.
        /// </summary>
        private void gridQueueEvents_BeforeRowFilterDropDown(object sender, Infragistics.Win.UltraWinGrid.BeforeRowFilterDropDownEventArgs e)
        {
            List<int> iRemoveIndexes = new List<int>();
            for (int index = e.ValueList.ValueListItems.Count - 1; index >= 0; index--)
            {
                if (e.ValueList.ValueListItems[index].DisplayText.Equals("(Custom)")
                    || e.ValueList.ValueListItems[index].DisplayText.Equals("(NonBlanks)")
                    || e.ValueList.ValueListItems[index].DisplayText.Equals("(Blanks)"))
                {
                    iRemoveIndexes.Add(index);
                }
            }
            foreach (int i in iRemoveIndexes)
            {
                e.ValueList.ValueListItems.RemoveAt(i);
            }
        }

        /// <summary>
        /// Opens a details dialog for a double-clicked row, if that row is selected. Column names
        /// are chosen for the mode, and values are read from the active row. When either truncation
        /// flag is "N", the full record is fetched by key; otherwise the grid's raw message is
        /// shown. The sent message is rendered to HTML for the dialog.
        /// </summary>
        private void gridQueueEvents_DoubleClickRow(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)
        {
            //this double click is the only way to copy text from the previously mentioned column since they cannot be filled in the cell because of width
            if (e.Row.Selected)
            {
                // Patient ID and error default to "NA", and both flags default to "Y", for columns
                // missing in the current mode.
                String sPatientId = "NA";
                String sError = "NA";
                String sHtml = String.Empty;
                String sRawMessage = String.Empty;
                String sAllMessageIncluded = "Y";
                String sAllRawMessageIncluded = "Y";
                //newest or original message
                String sSentMessage = String.Empty;
                //text to show in the msgbox
                String sTextToShow = String.Empty;
                decimal lImmediateFeedbackKey;

                Velneto.RISr2.Datastore.WebReference.ImmediateFeedbackQueueList ifqlist = new Datastore.WebReference.ImmediateFeedbackQueueList();
                Velneto.RISr2.Datastore.WebReference.ImmediateFeedbackQueueHistoryList ifhlist = new Datastore.WebReference.ImmediateFeedbackQueueHistoryList();

                string sImmediateFeedbackKeyColName = (!mbHistory) ? ifqlist.IMMEDIATEFEEDBACKQUEUELIST.IMMEDIATE_FEEDBACK_QUEUE_KEYColumn.ColumnName :
                    ifhlist.IMMEDIATEFEEDBACKQUEUEHISTORYLIST.IMMEDIATE_FEEDBACK_HISTORY_KEYColumn.ColumnName;

                string sPidColumnName = (!mbHistory) ? ifqlist.IMMEDIATEFEEDBACKQUEUELIST.PIDColumn.ColumnName :
                    ifhlist.IMMEDIATEFEEDBACKQUEUEHISTORYLIST.PATIENT_IDColumn.ColumnName;

                // History rows have no failure column, so the empty name makes Exists false and
                // the error stays "NA".
                string sLastFailureColName = (!mbHistory) ? ifqlist.IMMEDIATEFEEDBACKQUEUELIST.LAST_FAILURE_MESSAGEColumn.ColumnName :
                    String.Empty;

                string sAllMessageColName = (!mbHistory) ? ifqlist.IMMEDIATEFEEDBACKQUEUELIST.ALL_MESSAGE_INCLUDEDColumn.ColumnName :
                    ifhlist.IMMEDIATEFEEDBACKQUEUEHISTORYLIST.ALL_MESSAGE_INCLUDEDColumn.ColumnName;

                string sAllRawMessageColName = (!mbHistory) ? ifqlist.IMMEDIATEFEEDBACKQUEUELIST.ALL_RAW_MESSAGE_INCLUDEDColumn.ColumnName :
                    ifhlist.IMMEDIATEFEEDBACKQUEUEHISTORYLIST.ALL_RAW_MESSAGE_INCLUDEDColumn.ColumnName;

                string sRawMessageColName = (!mbHistory) ? ifqlist.IMMEDIATEFEEDBACKQUEUELIST.RAW_MESSAGEColumn.ColumnName :
                    ifhlist.IMMEDIATEFEEDBACKQUEUEHISTORYLIST.RAW_MESSAGEColumn.ColumnName;

                string sMessageColName = (!mbHistory) ? ifqlist.IMMEDIATEFEEDBACKQUEUELIST.MESSAGEColumn.ColumnName :
                    ifhlist.IMMEDIATEFEEDBACKQUEUEHISTORYLIST.MESSAGEColumn.ColumnName;

                // The key is parsed from the text of whichever key column applies in the current
                // mode.
                lImmediateFeedbackKey = decimal.Parse(gridQueueEvents.ActiveRow.Cells[sImmediateFeedbackKeyColName].Value.ToString());
                
                if (gridQueueEvents.ActiveRow.Cells.Exists(sPidColumnName))
                {
                    sPatientId =
                     gridQueueEvents.ActiveRow.Cells[sPidColumnName].Value.ToString();
                }

                if (gridQueueEvents.ActiveRow.Cells.Exists(sLastFailureColName))
                {
                    sError = gridQueueEvents.ActiveRow.Cells[sLastFailureColName].Value.ToString();
                }

                if (gridQueueEvents.ActiveRow.Cells.Exists(sAllMessageColName))
                {
                    sAllMessageIncluded = gridQueueEvents.ActiveRow.Cells[sAllMessageColName].Value.ToString();
                }

                if (gridQueueEvents.ActiveRow.Cells.Exists(sAllRawMessageColName))
                {
                    sAllRawMessageIncluded = gridQueueEvents.ActiveRow.Cells[sAllRawMessageColName].Value.ToString();
                }

                if (gridQueueEvents.ActiveRow.Cells.Exists(sRawMessageColName))
                {
                    sRawMessage = gridQueueEvents.ActiveRow.Cells[sRawMessageColName].Value.ToString();
                }

                if (gridQueueEvents.ActiveRow.Cells.Exists(sMessageColName))
                {
                    sSentMessage = gridQueueEvents.ActiveRow.Cells[sMessageColName].Value.ToString();
                }

                //check all raw message is included otherwise use the CLOB
                if (sAllRawMessageIncluded.Equals("N") || sAllMessageIncluded.Equals("N"))
                {
                    // The grid may hold cut-down text, so either flag at "N" fetches the whole
                    // record by key and mode. If the store returns no row, the dialog shows an
                    // empty raw message alongside the grid's message.
                    Velneto.RISr2.Datastore.WebReference.ImmediateFeedbackQueue ifq =
                        Velneto.RISr2.Datastore.RISDataStore.getInstance().GetIFQRecordByKey(lImmediateFeedbackKey, mbHistory);

                    if (!mbHistory && ifq.IMMEDIATE_FEEDBACK_QUEUE.Rows.Count > 0)
                    {
                        sTextToShow = !ifq.IMMEDIATE_FEEDBACK_QUEUE[0].IsRAW_MESSAGENull() ? ifq.IMMEDIATE_FEEDBACK_QUEUE[0].RAW_MESSAGE : String.Empty;
                        sSentMessage = ifq.IMMEDIATE_FEEDBACK_QUEUE[0].MESSAGE;
                    }
                    else if (mbHistory && ifq.IMMEDIATE_FEEDBACK_HISTORY.Rows.Count > 0)
                    {
                        sTextToShow = !ifq.IMMEDIATE_FEEDBACK_HISTORY[0].IsRAW_MESSAGENull() ? ifq.IMMEDIATE_FEEDBACK_HISTORY[0].RAW_MESSAGE : String.Empty;
                        sSentMessage = ifq.IMMEDIATE_FEEDBACK_HISTORY[0].MESSAGE;
                    }
                }
                else
                {
                    sTextToShow = sRawMessage;
                }

                //if message select can be expanded
                if (!sSentMessage.Equals(String.Empty))
                {
                    // Text the transformer rejects is replaced by a fixed error document, so the
                    // dialog gets HTML whenever a message exists; an empty message leaves Html
                    // empty.
                    try
                    {
                        sHtml = Velneto.RISr2.Interface.Common.XMLHelper.TransformXmlToHtml(sSentMessage);
                    }
                    catch
                    {
                        sHtml = Velneto.RISr2.Interface.Common.XMLHelper.TransformXmlToHtml("<ERROR>Formatted message is not on xml format</ERROR>");
                    }
                }

                // The using block disposes the dialog once ShowDialog returns.
                using (Velneto.RISr2.DataWindow.FormDesigner.ContentArea.MessageQueue.IFQueueTransactionDetails ifd = new ContentArea.MessageQueue.IFQueueTransactionDetails())
                {
                    ifd.PatientId = sPatientId;
                    ifd.Error = sError;
                    ifd.Html = sHtml;
                    // Newline example on Windows: "a\r\nb\rc" becomes "a\rb\rc" and then
                    // "a\r\nb\r\nc". A lone "\n" is left as it is.
                    ifd.Message = sTextToShow.Replace(Environment.NewLine, ((char)13).ToString()) // first convert all to Windows format
                                                    .Replace(((char)13).ToString(), Environment.NewLine); // now convert to proper platform format
                    ifd.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Wired to the raw-message checkbox; marks the area as changed.
        /// </summary>
        private void chkSaveRawMsg_CheckedChanged(object sender, EventArgs e)
        {
            FireDataChange();
        }
        /// <summary>
        /// Disposes the designer container, which holds the tooltip and both context menus, before
        /// the base class cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Velneto.RISr2.Logging.Logger.Log(101166);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Settings controls sit in the top split panel; the grid, view box,
        /// Refresh and paging controls sit in the bottom one. Refresh and the paging buttons start
        /// disabled until the first result, and the view box offers "Current" and "History". Rows
        /// allow extended multi-selection for the batch actions, the row menu's items reuse the
        /// action buttons' click handlers, and grbTitle's Tag holds the "Queue: {0}" template.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.chkSaveRawMsg = new System.Windows.Forms.CheckBox();
            this.nudMaxRetry = new System.Windows.Forms.NumericUpDown();
            this.lblMaxRetry = new System.Windows.Forms.Label();
            this.chkActive = new System.Windows.Forms.CheckBox();
            this.lblFIFO = new System.Windows.Forms.Label();
            this.cboFIFO = new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Combobox();
            this.grbTitle = new Infragistics.Win.Misc.UltraGroupBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnRerun = new System.Windows.Forms.Button();
            this.btnUnblockAll = new System.Windows.Forms.Button();
            this.btnUnBlock = new System.Windows.Forms.Button();
            this.btnBlock = new System.Windows.Forms.Button();
            this.grpGrid = new Infragistics.Win.Misc.UltraGroupBox();
            this.panelQueueEvents = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.cbxModes = new System.Windows.Forms.ComboBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.gridQueueEvents = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.cmsQueueManagement = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.blockMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unblockMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.qmSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.rerunMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnFirstPage = new System.Windows.Forms.Button();
            this.btnPreviousPage = new System.Windows.Forms.Button();
            this.btnLastPage = new System.Windows.Forms.Button();
            this.btnNextPage = new System.Windows.Forms.Button();
            this.lblPageCount = new System.Windows.Forms.Label();
            this.lblRowCount = new System.Windows.Forms.Label();
            this.cmsColumnPicker = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.columnPickerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxRetry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbTitle)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpGrid)).BeginInit();
            this.grpGrid.SuspendLayout();
            this.panelQueueEvents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridQueueEvents)).BeginInit();
            this.cmsQueueManagement.SuspendLayout();
            this.cmsColumnPicker.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.chkSaveRawMsg);
            this.splitContainer1.Panel1.Controls.Add(this.nudMaxRetry);
            this.splitContainer1.Panel1.Controls.Add(this.lblMaxRetry);
            this.splitContainer1.Panel1.Controls.Add(this.chkActive);
            this.splitContainer1.Panel1.Controls.Add(this.lblFIFO);
            this.splitContainer1.Panel1.Controls.Add(this.cboFIFO);
            this.splitContainer1.Panel1.Controls.Add(this.grbTitle);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.flowLayoutPanel1);
            this.splitContainer1.Panel2.Controls.Add(this.grpGrid);
            this.splitContainer1.Size = new System.Drawing.Size(668, 572);
            this.splitContainer1.SplitterDistance = 72;
            this.splitContainer1.TabIndex = 1;
            // 
            // chkSaveRawMsg
            // 
            this.chkSaveRawMsg.AutoSize = true;
            this.chkSaveRawMsg.Location = new System.Drawing.Point(539, 40);
            this.chkSaveRawMsg.Name = "chkSaveRawMsg";
            this.chkSaveRawMsg.Size = new System.Drawing.Size(122, 17);
            this.chkSaveRawMsg.TabIndex = 14;
            this.chkSaveRawMsg.Text = "Save Raw Message";
            this.chkSaveRawMsg.UseVisualStyleBackColor = true;
            this.chkSaveRawMsg.CheckedChanged += new System.EventHandler(this.chkSaveRawMsg_CheckedChanged);
            // 
            // nudMaxRetry
            // 
            this.nudMaxRetry.Location = new System.Drawing.Point(470, 39);
            this.nudMaxRetry.Name = "nudMaxRetry";
            this.nudMaxRetry.Size = new System.Drawing.Size(43, 20);
            this.nudMaxRetry.TabIndex = 13;
            this.nudMaxRetry.ValueChanged += new System.EventHandler(this.nudMaxRetry_ValueChanged);
            // 
            // lblMaxRetry
            // 
            this.lblMaxRetry.AutoSize = true;
            this.lblMaxRetry.Location = new System.Drawing.Point(320, 41);
            this.lblMaxRetry.Name = "lblMaxRetry";
            this.lblMaxRetry.Size = new System.Drawing.Size(126, 13);
            this.lblMaxRetry.TabIndex = 12;
            this.lblMaxRetry.Text = "Maximum Retry Attempts:";
            // 
            // chkActive
            // 
            this.chkActive.AutoSize = true;
            this.chkActive.Location = new System.Drawing.Point(14, 40);
            this.chkActive.Name = "chkActive";
            this.chkActive.Size = new System.Drawing.Size(65, 17);
            this.chkActive.TabIndex = 2;
            this.chkActive.Text = "Enabled";
            this.chkActive.UseVisualStyleBackColor = true;
            this.chkActive.CheckedChanged += new System.EventHandler(this.chkActive_CheckedChanged);
            // 
            // lblFIFO
            // 
            this.lblFIFO.AutoSize = true;
            this.lblFIFO.Location = new System.Drawing.Point(104, 41);
            this.lblFIFO.Name = "lblFIFO";
            this.lblFIFO.Size = new System.Drawing.Size(63, 13);
            this.lblFIFO.TabIndex = 11;
            this.lblFIFO.Text = "FIFO Mode:";
            // 
            // cboFIFO
            // 
            this.cboFIFO.AllowDefaultsToAddInactiveItems = true;
            this.cboFIFO.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFIFO.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboFIFO.FormattingEnabled = true;
            this.cboFIFO.Location = new System.Drawing.Point(174, 39);
            this.cboFIFO.Name = "cboFIFO";
            this.cboFIFO.Size = new System.Drawing.Size(128, 21);
            this.cboFIFO.TabIndex = 10;
            this.cboFIFO.SelectedIndexChanged += new System.EventHandler(this.cboFIFO_SelectedIndexChanged);
            // 
            // grbTitle
            // 
            this.grbTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grbTitle.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderLine;
            appearance1.FontData.BoldAsString = "True";
            appearance1.FontData.Name = "Tahoma";
            appearance1.FontData.SizeInPoints = 11F;
            appearance1.ForeColor = System.Drawing.Color.Black;
            this.grbTitle.HeaderAppearance = appearance1;
            this.grbTitle.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopLeft;
            this.grbTitle.Location = new System.Drawing.Point(3, 4);
            this.grbTitle.Name = "grbTitle";
            this.grbTitle.Size = new System.Drawing.Size(658, 26);
            this.grbTitle.TabIndex = 9;
            this.grbTitle.Tag = "Queue: {0}";
            this.grbTitle.Text = "Queue: {0}";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btnCancel);
            this.flowLayoutPanel1.Controls.Add(this.btnDelete);
            this.flowLayoutPanel1.Controls.Add(this.btnRerun);
            this.flowLayoutPanel1.Controls.Add(this.btnUnblockAll);
            this.flowLayoutPanel1.Controls.Add(this.btnUnBlock);
            this.flowLayoutPanel1.Controls.Add(this.btnBlock);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 460);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(664, 32);
            this.flowLayoutPanel1.TabIndex = 7;
            // 
            // btnCancel
            // 
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(586, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDelete.Location = new System.Drawing.Point(505, 3);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 25);
            this.btnDelete.TabIndex = 5;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnRerun
            // 
            this.btnRerun.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRerun.Location = new System.Drawing.Point(424, 3);
            this.btnRerun.Name = "btnRerun";
            this.btnRerun.Size = new System.Drawing.Size(75, 25);
            this.btnRerun.TabIndex = 2;
            this.btnRerun.Text = "R&erun";
            this.btnRerun.UseVisualStyleBackColor = true;
            this.btnRerun.Click += new System.EventHandler(this.btnRerun_Click);
            // 
            // btnUnblockAll
            // 
            this.btnUnblockAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUnblockAll.Location = new System.Drawing.Point(343, 3);
            this.btnUnblockAll.Name = "btnUnblockAll";
            this.btnUnblockAll.Size = new System.Drawing.Size(75, 25);
            this.btnUnblockAll.TabIndex = 6;
            this.btnUnblockAll.Text = "U&nblock All";
            this.btnUnblockAll.UseVisualStyleBackColor = true;
            this.btnUnblockAll.Click += new System.EventHandler(this.btnUnblockAll_Click);
            // 
            // btnUnBlock
            // 
            this.btnUnBlock.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUnBlock.Location = new System.Drawing.Point(262, 3);
            this.btnUnBlock.Name = "btnUnBlock";
            this.btnUnBlock.Size = new System.Drawing.Size(75, 25);
            this.btnUnBlock.TabIndex = 1;
            this.btnUnBlock.Text = "&Unblock";
            this.btnUnBlock.UseVisualStyleBackColor = true;
            this.btnUnBlock.Click += new System.EventHandler(this.btnUnBlock_Click);
            // 
            // btnBlock
            // 
            this.btnBlock.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBlock.Location = new System.Drawing.Point(181, 3);
            this.btnBlock.Name = "btnBlock";
            this.btnBlock.Size = new System.Drawing.Size(75, 25);
            this.btnBlock.TabIndex = 0;
            this.btnBlock.Text = "&Block";
            this.btnBlock.UseVisualStyleBackColor = true;
            this.btnBlock.Click += new System.EventHandler(this.btnBlock_Click);
            // 
            // grpGrid
            // 
            this.grpGrid.Controls.Add(this.panelQueueEvents);
            this.grpGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpGrid.Location = new System.Drawing.Point(0, 0);
            this.grpGrid.Name = "grpGrid";
            this.grpGrid.Size = new System.Drawing.Size(664, 492);
            this.grpGrid.TabIndex = 6;
            this.grpGrid.Text = "Queue Events";
            // 
            // panelQueueEvents
            // 
            this.panelQueueEvents.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelQueueEvents.Controls.Add(this.label1);
            this.panelQueueEvents.Controls.Add(this.cbxModes);
            this.panelQueueEvents.Controls.Add(this.btnRefresh);
            this.panelQueueEvents.Controls.Add(this.gridQueueEvents);
            this.panelQueueEvents.Controls.Add(this.btnFirstPage);
            this.panelQueueEvents.Controls.Add(this.btnPreviousPage);
            this.panelQueueEvents.Controls.Add(this.btnLastPage);
            this.panelQueueEvents.Controls.Add(this.btnNextPage);
            this.panelQueueEvents.Controls.Add(this.lblPageCount);
            this.panelQueueEvents.Controls.Add(this.lblRowCount);
            this.panelQueueEvents.Location = new System.Drawing.Point(3, 31);
            this.panelQueueEvents.Name = "panelQueueEvents";
            this.panelQueueEvents.Size = new System.Drawing.Size(655, 414);
            this.panelQueueEvents.TabIndex = 11;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(127, 391);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "View:";
            // 
            // cbxModes
            // 
            this.cbxModes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbxModes.FormattingEnabled = true;
            this.cbxModes.Items.AddRange(new object[] {
            "Current",
            "History"});
            this.cbxModes.Location = new System.Drawing.Point(166, 388);
            this.cbxModes.Name = "cbxModes";
            this.cbxModes.Size = new System.Drawing.Size(121, 21);
            this.cbxModes.TabIndex = 12;
            this.cbxModes.SelectedIndexChanged += new System.EventHandler(this.cbxModes_SelectedIndexChanged);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRefresh.Enabled = false;
            this.btnRefresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRefresh.Location = new System.Drawing.Point(11, 386);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 25);
            this.btnRefresh.TabIndex = 0;
            this.btnRefresh.Text = "&Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // gridQueueEvents
            // 
            this.gridQueueEvents.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridQueueEvents.ContextMenuStrip = this.cmsQueueManagement;
            appearance14.BackColor = System.Drawing.SystemColors.Window;
            appearance14.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.gridQueueEvents.DisplayLayout.Appearance = appearance14;
            this.gridQueueEvents.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.gridQueueEvents.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.gridQueueEvents.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.gridQueueEvents.DisplayLayout.ColumnChooserEnabled = Infragistics.Win.DefaultableBoolean.True;
            appearance15.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance15.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance15.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance15.BorderColor = System.Drawing.SystemColors.Window;
            this.gridQueueEvents.DisplayLayout.GroupByBox.Appearance = appearance15;
            appearance16.ForeColor = System.Drawing.SystemColors.GrayText;
            this.gridQueueEvents.DisplayLayout.GroupByBox.BandLabelAppearance = appearance16;
            this.gridQueueEvents.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.gridQueueEvents.DisplayLayout.GroupByBox.Hidden = true;
            appearance17.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance17.BackColor2 = System.Drawing.SystemColors.Control;
            appearance17.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance17.ForeColor = System.Drawing.SystemColors.GrayText;
            this.gridQueueEvents.DisplayLayout.GroupByBox.PromptAppearance = appearance17;
            this.gridQueueEvents.DisplayLayout.MaxColScrollRegions = 1;
            this.gridQueueEvents.DisplayLayout.MaxRowScrollRegions = 1;
            appearance18.BackColor = System.Drawing.SystemColors.Window;
            appearance18.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridQueueEvents.DisplayLayout.Override.ActiveCellAppearance = appearance18;
            appearance19.BackColor = System.Drawing.SystemColors.Highlight;
            appearance19.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.gridQueueEvents.DisplayLayout.Override.ActiveRowAppearance = appearance19;
            this.gridQueueEvents.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.gridQueueEvents.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.gridQueueEvents.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.gridQueueEvents.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.gridQueueEvents.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance20.BackColor = System.Drawing.SystemColors.Window;
            this.gridQueueEvents.DisplayLayout.Override.CardAreaAppearance = appearance20;
            appearance21.BorderColor = System.Drawing.Color.Silver;
            appearance21.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.gridQueueEvents.DisplayLayout.Override.CellAppearance = appearance21;
            this.gridQueueEvents.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            this.gridQueueEvents.DisplayLayout.Override.CellPadding = 0;
            this.gridQueueEvents.DisplayLayout.Override.FilterOperandStyle = Infragistics.Win.UltraWinGrid.FilterOperandStyle.Combo;
            this.gridQueueEvents.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.HeaderIcons;
            appearance22.BackColor = System.Drawing.SystemColors.Control;
            appearance22.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance22.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance22.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance22.BorderColor = System.Drawing.SystemColors.Window;
            this.gridQueueEvents.DisplayLayout.Override.GroupByRowAppearance = appearance22;
            appearance23.TextHAlignAsString = "Left";
            this.gridQueueEvents.DisplayLayout.Override.HeaderAppearance = appearance23;
            this.gridQueueEvents.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.gridQueueEvents.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance24.BackColor = System.Drawing.SystemColors.Window;
            appearance24.BorderColor = System.Drawing.Color.Silver;
            this.gridQueueEvents.DisplayLayout.Override.RowAppearance = appearance24;
            this.gridQueueEvents.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.ColumnChooserButtonFixedSize;
            this.gridQueueEvents.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.gridQueueEvents.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.gridQueueEvents.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.gridQueueEvents.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            appearance25.BackColor = System.Drawing.SystemColors.ControlLight;
            this.gridQueueEvents.DisplayLayout.Override.TemplateAddRowAppearance = appearance25;
            this.gridQueueEvents.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.gridQueueEvents.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.gridQueueEvents.Location = new System.Drawing.Point(0, 3);
            this.gridQueueEvents.Name = "gridQueueEvents";
            this.gridQueueEvents.Size = new System.Drawing.Size(649, 377);
            this.gridQueueEvents.TabIndex = 0;
            this.gridQueueEvents.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.gridQueueEvents_InitializeLayout);
            this.gridQueueEvents.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.gridQueueEvents_InitializeRow);
            this.gridQueueEvents.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.gridQueueEvents_MouseEnterElement);
            this.gridQueueEvents.MouseLeaveElement += new Infragistics.Win.UIElementEventHandler(this.gridQueueEvents_MouseLeaveElement);
            this.gridQueueEvents.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.gridQueueEvents_DoubleClickRow);
            this.gridQueueEvents.AfterSortChange += new Infragistics.Win.UltraWinGrid.BandEventHandler(this.gridQueueEvents_AfterSortChange);
            this.gridQueueEvents.BeforeRowFilterDropDown += new Infragistics.Win.UltraWinGrid.BeforeRowFilterDropDownEventHandler(this.gridQueueEvents_BeforeRowFilterDropDown);
            this.gridQueueEvents.FilterCellValueChanged += new Infragistics.Win.UltraWinGrid.FilterCellValueChangedEventHandler(this.gridQueueEvents_FilterCellValueChanged);
            this.gridQueueEvents.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridQueueEvents_MouseUp);
            // 
            // cmsQueueManagement
            // 
            this.cmsQueueManagement.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.blockMenuItem,
            this.unblockMenuItem,
            this.qmSeparator,
            this.rerunMenuItem,
            this.cancelMenuItem,
            this.deleteMenuItem});
            this.cmsQueueManagement.Name = "contextMenuStrip1";
            this.cmsQueueManagement.Size = new System.Drawing.Size(119, 120);
            this.cmsQueueManagement.Opening += new System.ComponentModel.CancelEventHandler(this.cmsQueueManagement_Opening);
            // 
            // blockMenuItem
            // 
            this.blockMenuItem.Image = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.Block16x16;
            this.blockMenuItem.Name = "blockMenuItem";
            this.blockMenuItem.Size = new System.Drawing.Size(118, 22);
            this.blockMenuItem.Text = "&Block";
            this.blockMenuItem.Click += new System.EventHandler(this.btnBlock_Click);
            // 
            // unblockMenuItem
            // 
            this.unblockMenuItem.Image = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.GreenCheck;
            this.unblockMenuItem.Name = "unblockMenuItem";
            this.unblockMenuItem.Size = new System.Drawing.Size(118, 22);
            this.unblockMenuItem.Text = "&Unblock";
            this.unblockMenuItem.Click += new System.EventHandler(this.btnUnBlock_Click);
            // 
            // qmSeparator
            // 
            this.qmSeparator.Name = "qmSeparator";
            this.qmSeparator.Size = new System.Drawing.Size(115, 6);
            // 
            // rerunMenuItem
            // 
            this.rerunMenuItem.Image = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.Rerun16x16;
            this.rerunMenuItem.Name = "rerunMenuItem";
            this.rerunMenuItem.Size = new System.Drawing.Size(118, 22);
            this.rerunMenuItem.Text = "&Rerun";
            this.rerunMenuItem.Click += new System.EventHandler(this.btnRerun_Click);
            // 
            // cancelMenuItem
            // 
            this.cancelMenuItem.Image = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.Stop16x16;
            this.cancelMenuItem.Name = "cancelMenuItem";
            this.cancelMenuItem.Size = new System.Drawing.Size(118, 22);
            this.cancelMenuItem.Text = "Cancel";
            this.cancelMenuItem.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // deleteMenuItem
            // 
            this.deleteMenuItem.Image = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.Delete;
            this.deleteMenuItem.Name = "deleteMenuItem";
            this.deleteMenuItem.Size = new System.Drawing.Size(118, 22);
            this.deleteMenuItem.Text = "Delete";
            this.deleteMenuItem.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnFirstPage
            // 
            this.btnFirstPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFirstPage.Enabled = false;
            this.btnFirstPage.Image = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.doubleleft;
            this.btnFirstPage.Location = new System.Drawing.Point(349, 386);
            this.btnFirstPage.Name = "btnFirstPage";
            this.btnFirstPage.Size = new System.Drawing.Size(28, 23);
            this.btnFirstPage.TabIndex = 1;
            this.btnFirstPage.UseVisualStyleBackColor = true;
            this.btnFirstPage.Click += new System.EventHandler(this.btnFirstPage_Click);
            // 
            // btnPreviousPage
            // 
            this.btnPreviousPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPreviousPage.Enabled = false;
            this.btnPreviousPage.Image = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.left;
            this.btnPreviousPage.Location = new System.Drawing.Point(383, 386);
            this.btnPreviousPage.Name = "btnPreviousPage";
            this.btnPreviousPage.Size = new System.Drawing.Size(28, 23);
            this.btnPreviousPage.TabIndex = 2;
            this.btnPreviousPage.UseVisualStyleBackColor = true;
            this.btnPreviousPage.Click += new System.EventHandler(this.btnPreviousPage_Click);
            // 
            // btnLastPage
            // 
            this.btnLastPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLastPage.Enabled = false;
            this.btnLastPage.Image = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.doubleright;
            this.btnLastPage.Location = new System.Drawing.Point(534, 386);
            this.btnLastPage.Name = "btnLastPage";
            this.btnLastPage.Size = new System.Drawing.Size(28, 23);
            this.btnLastPage.TabIndex = 4;
            this.btnLastPage.UseVisualStyleBackColor = true;
            this.btnLastPage.Click += new System.EventHandler(this.btnLastPage_Click);
            // 
            // btnNextPage
            // 
            this.btnNextPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNextPage.Enabled = false;
            this.btnNextPage.Image = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.right;
            this.btnNextPage.Location = new System.Drawing.Point(499, 386);
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.Size = new System.Drawing.Size(28, 23);
            this.btnNextPage.TabIndex = 3;
            this.btnNextPage.UseVisualStyleBackColor = true;
            this.btnNextPage.Click += new System.EventHandler(this.btnNextPage_Click);
            // 
            // lblPageCount
            // 
            this.lblPageCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPageCount.AutoSize = true;
            this.lblPageCount.Location = new System.Drawing.Point(423, 391);
            this.lblPageCount.Name = "lblPageCount";
            this.lblPageCount.Size = new System.Drawing.Size(62, 13);
            this.lblPageCount.TabIndex = 9;
            this.lblPageCount.Text = "Page 0 of 0";
            // 
            // lblRowCount
            // 
            this.lblRowCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRowCount.AutoSize = true;
            this.lblRowCount.Location = new System.Drawing.Point(599, 391);
            this.lblRowCount.Name = "lblRowCount";
            this.lblRowCount.Size = new System.Drawing.Size(43, 13);
            this.lblRowCount.TabIndex = 10;
            this.lblRowCount.Text = "0 Rows";
            // 
            // cmsColumnPicker
            // 
            this.cmsColumnPicker.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.columnPickerMenuItem});
            this.cmsColumnPicker.Name = "cmsColumnPicker";
            this.cmsColumnPicker.Size = new System.Drawing.Size(162, 26);
            // 
            // columnPickerMenuItem
            // 
            this.columnPickerMenuItem.Image = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.TableSelectColumn;
            this.columnPickerMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.columnPickerMenuItem.Name = "columnPickerMenuItem";
            this.columnPickerMenuItem.Size = new System.Drawing.Size(161, 22);
            this.columnPickerMenuItem.Text = "Column Picker...";
            this.columnPickerMenuItem.Click += new System.EventHandler(this.columnPickerMenuItem_Click);
            // 
            // ImmediateFeedbackManagement
            // 
            this.AccessibleName = "Studio.Interfacing.ImmediateFeedback";
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.splitContainer1);
            this.DisplayIndex = 1000;
            this.DisplayName = "Immediate Feedback";
            this.DisplayNameSingular = "Queue";
            this.GroupName = "Interfacing";
            this.IconImage = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.PublicQueue;
            this.Name = "ImmediateFeedbackManagement";
            this.ShowInSolutionExplorer = true;
            this.Size = new System.Drawing.Size(668, 572);
            this.Suffix = "MQ";
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.QueueConfigScreen_Layout);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxRetry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbTitle)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpGrid)).EndInit();
            this.grpGrid.ResumeLayout(false);
            this.panelQueueEvents.ResumeLayout(false);
            this.panelQueueEvents.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridQueueEvents)).EndInit();
            this.cmsQueueManagement.ResumeLayout(false);
            this.cmsColumnPicker.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        private ToolTip toolTip1;
        private SplitContainer splitContainer1;
        /// <summary>
        /// Title whose Tag keeps the format template used by the Load handler.
        /// </summary>
        private Infragistics.Win.Misc.UltraGroupBox grbTitle;
        private Label lblFIFO;
        /// <summary>
        /// Bound to mFIFOstrings in the constructor; its selected text is saved as FifoMode.
        /// </summary>
        private Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Combobox cboFIFO;
        private CheckBox chkActive;
        private Label lblMaxRetry;
        /// <summary>
        /// Saved as MaxRetry after conversion with Convert.ToInt32.
        /// </summary>
        private NumericUpDown nudMaxRetry;
        private Infragistics.Win.Misc.UltraGroupBox grpGrid;
        private Panel panelQueueEvents;
        private Button btnRefresh;
        /// <summary>
        /// Events grid: the data source is replaced on every retrieval, and its filter row and sort
        /// headers drive server queries.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraGrid gridQueueEvents;
        private Button btnFirstPage;
        private Button btnPreviousPage;
        private Button btnLastPage;
        private Button btnNextPage;
        private Label lblPageCount;
        private Label lblRowCount;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button btnCancel;
        private Button btnDelete;
        private Button btnRerun;
        private Button btnUnblockAll;
        private Button btnUnBlock;
        private Button btnBlock;
        /// <summary>
        /// View selector whose text chooses between the current and history lists.
        /// </summary>
        private ComboBox cbxModes;
        private ContextMenuStrip cmsColumnPicker;
        private ToolStripMenuItem columnPickerMenuItem;

        private Label label1;
        /// <summary>
        /// Row menu assigned to the grid; its Opening handler cancels it when no data row is under
        /// the pointer.
        /// </summary>
        private ContextMenuStrip cmsQueueManagement;
        private ToolStripMenuItem blockMenuItem;
        private ToolStripMenuItem unblockMenuItem;
        private ToolStripSeparator qmSeparator;
        private ToolStripMenuItem rerunMenuItem;
        private ToolStripMenuItem cancelMenuItem;
        private ToolStripMenuItem deleteMenuItem;
        /// <summary>
        /// Saved as SaveRawMessage and loaded from it in InitFromQueue.
        /// </summary>
        private CheckBox chkSaveRawMsg;
    }
}
