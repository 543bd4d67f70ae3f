/*
 * Edits one queue configuration, identified by the screen's Name, against the data store reached
 * through RISDataStore cast to ServiceWse. The constructor builds the controls, fetches all event
 * types and FIFO options, and subscribes to the shell's output window. The Load event then reads
 * the configuration through QueueConfigurationManager and InitFromQueue copies it into the
 * controls. InitFromQueue also fills a hashtable that maps each subscribed transaction type to its
 * list of event filters. Three filter texts (custom source, XPath inclusion, XPath exclusion)
 * share one syntax-highlighting box, and the checked radio button decides which one it shows. Save
 * optionally runs the server syntax check, rebuilds the configuration from the controls, the
 * hashtable and the three filter strings, writes it back, and clears the manager's cache; Name
 * must be set before Load fires because Load reads it.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.DataWindow.DataWindowBase;
using Velneto.RISr2.DataWindow.DataWindowBase.CustomControls;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.MessageQueue;
using Velneto.RISr2.DataWindow.FormDesigner.Forms;
using Velneto.RISr2.DataWindow.FormDesigner.Properties;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.Logging;
using UrielGuy.SyntaxHighlightingTextBox;

#endregion

namespace Velneto.RISr2.DataWindow.FormDesigner.ToolWindows
{
    /// <summary>
    /// Overrides the ContentAreaBase members for delete permission, delete, rename, create, open,
    /// explorer listing and save; each one that touches stored data goes through the RISDataStore
    /// instance cast to ServiceWse.
    /// </summary>
    public class QueueConfigScreen : ContentAreaBase
    {
        // To intercept the Save
        private string SUCCESSFUL = "Successful";
        /// <summary>
        /// Fallback selection for cboFIFO when a stored configuration has no FIFO option.
        /// </summary>
        private string mFIFOstring = "FIFO";
        /// <summary>
        /// Set in the constructor to the list box inside dlgTransSel, so the transaction types not
        /// yet subscribed live in the selection dialog rather than on this screen.
        /// </summary>
        private ListBox lstAvailable = null;
        /// <summary>
        /// Created once per screen by the field initializer, before the constructor body runs, and
        /// reused for every Add Transaction click.
        /// </summary>
        private TransSelection dlgTransSel = new TransSelection();
        /// <summary>
        /// Every event type name from the service; each newly subscribed transaction starts with a
        /// copy of this whole list as its event filters.
        /// </summary>
        private string[] lstAllEvents = null;
        /// <summary>
        /// Bound as cboFIFO's data source, so only these values can be selected.
        /// </summary>
        private string[] mFIFOstrings = null;
        /// <summary>
        /// The three filter texts that share rtbAdvancedFilter; the box text is copied back into
        /// the field of the checked radio button on Leave and when that radio button loses its
        /// check, and Save writes these fields rather than the box.
        /// </summary>
        private string sCustomFilter;
        /// <summary>
        /// XPath inclusion filter text, shown when rbXPathInc is checked.
        /// </summary>
        private string sXPathInc;
        /// <summary>
        /// XPath exclusion filter text, shown when rbXPathExc is checked.
        /// </summary>
        private string sXPathExc;
        
        // Keeps track of active transactions and the EventFilters associated to them.
        private Hashtable mHashOfEventFiltersByTransactionType = new Hashtable();
        // The output window subscribed to in the constructor, released again in Dispose.
        private OutputWindow mOutputWindow;

		/// <summary>
		/// fileName must be non-null; Equals here is ordinal and case-sensitive, so only exactly
		/// "AUDIT" is refused and a name such as "Audit" may be deleted.
		/// </summary>
		public override bool DeleteAllowed(string fileName)
		{
			if (fileName.Equals("AUDIT"))
			{
				return false;
			}
			else
				return true;
		}

        /// <summary>
        /// The constructor for a screen to configure the queues that are
        /// managed by the service.
        /// </summary>
        public QueueConfigScreen()
        {
            Logger.Log(101112,"Load Start: " + DateTime.Today.TimeOfDay);
            // Must run first, because InitRTB and every later line use the controls it creates.
            InitializeComponent();
            InitRTB();
            // Valid at this point because dlgTransSel was constructed by its field initializer
            // before this body ran.
            lstAvailable = dlgTransSel.lstEvents;

            RISDataStore rds = RISDataStore.getInstance();
            // The cast to ServiceWse throws InvalidCastException if the data store instance is of
            // another type.
            lstAllEvents = ((ServiceWse)rds).GetEventTypes();

            rtbAdvancedFilter.WordWrap = false;
            // Stays disabled until exactly one transaction is selected in lstActive, which
            // lstActive_SelectedIndexChanged handles.
            btnAddEvent.Enabled = false;

            mFIFOstrings = ((ServiceWse)rds).GetFIFOTypes();
            // Binding the data source may raise cboFIFO's SelectedIndexChanged; the change flag
            // this sets is reset by ClearChanges in the Load handler.
            cboFIFO.DataSource = mFIFOstrings;
            // Clears the "QueueConfigScreen" name the designer assigned, so CreateNew and Open
            // must set the queue name before the Load handler reads it.
            Name = "";
            // Loading is deferred to the Load event so it runs after the caller has assigned Name.
            this.Load += new EventHandler(MessageRouting_Load);

            // The output window is kept in a field so Dispose can unsubscribe from the same
            // instance.
            mOutputWindow = MainShell.FindInstance(this).OutputWindow;
            mOutputWindow.ErrorClicked +=
                new OutputWindow.ErrorClickedEventHandler(OutputWindow_ErrorClicked);
        }

        /// <summary>
        /// Delete the queue config with a given name.
        /// </summary>
        /// <param name="p">The queue to be deleted.</param>
        /// <returns>if it was successful.</returns>
        public override bool Delete(string p)
        {
            Logger.Log(101115,p);
            RISDataStore rds = RISDataStore.getInstance();
            ((ServiceWse)rds).DeleteQueueConfiguration(p);
            // Clearing the cache after the delete makes the next GetQueue read from the service
            // instead of returning the deleted configuration.
            QueueConfigurationManager.ClearCache();
            // Always reports success; an exception from the service call propagates to the caller
            // instead.
            return true;
        }

        /// <summary>
        /// Turns a line and column reported by the output window into a character offset in
        /// rtbAdvancedFilter and selects four characters there; a negative line just puts the caret
        /// at the start.
        /// </summary>
        private void OutputWindow_ErrorClicked(int line, int column, string message)
        {
            string sLog = "line: " + line.ToString() + "\r\ncolumn: " + column.ToString() + "\r\nmessage: " + message;
            Logger.Log(101118,sLog);
            if (line < 0)
            {
                rtbAdvancedFilter.Focus();
                rtbAdvancedFilter.Select(0, 0);
                return;
            }

            int index = 0;
            for (int i = 1; i < line; ++i)
            {
                // Once index reaches the last character the search stops advancing and index keeps
                // its value for the remaining passes.
                if (index + 1 < rtbAdvancedFilter.Text.Length)
                {
                    index = rtbAdvancedFilter.Text.IndexOf('\n', index + 1);
                    if (index == -1)
                        break;
                }
            }
            // A text with fewer newlines than the requested line leaves index at -1, and the
            // method returns without moving focus.
            if (index == -1)
                return;

            rtbAdvancedFilter.Focus();
            if (index + column - 2 >= 0)
            {
                rtbAdvancedFilter.Select(index + column - 2, 4);
            }
            else
            {
                rtbAdvancedFilter.Select(0, 0);
            }
        }

        /// <summary>
        /// Renamed the queue config with a given name to a new name.
        /// </summary>
        /// <param name="prevText">The original name.</param>
        /// <param name="newText">The new name.</param>
        /// <returns>If the rename is successful.</returns>
        public override bool Rename(string prevText, string newText)
        {
            string sLog = "prevText: " + prevText + "\r\nnewText: " + newText;
            Logger.Log(101124,sLog);
            RISDataStore rds = RISDataStore.getInstance();
            ((ServiceWse)rds).RenameQueueConfiguration(prevText, newText);
            // The cache is cleared so the old name is no longer served by
            // QueueConfigurationManager.
            QueueConfigurationManager.ClearCache();
            // Hands this screen and the new name to the shell's DoOpen so the editor shows the
            // renamed configuration.
            MainShell.FindInstance(null).DoOpen(this, newText);
            // Always reports success; exceptions from the rename call propagate to the caller.
            return true;
        }

        /// <summary>
        /// Opens a new Queue Configuration Screen if the queue given by the name does not already exist.
        /// </summary>
        /// <param name="fileName">The name of the queue.</param>
        /// <returns>return the new queue config screen</returns>
        public override ContentAreaBase CreateNew(string fileName)
        {
            // Writes nothing to the data store; a configuration is only created when Save finds no
            // stored queue with this name, and until then InitFromQueue fills the screen with
            // defaults.
            Logger.Log(101130,"fileNamer: " + fileName);
            QueueConfigScreen queueConfigScreen = new QueueConfigScreen();
            // Name is assigned after the constructor cleared it and before the Load event reads
            // it.
            queueConfigScreen.Name = fileName;
            return queueConfigScreen;
        }

        /// <summary>
        /// Opens a new Queue Configuration Screen with the given name.
        /// </summary>
        /// <param name="fileName">Queue name.</param>
        /// <returns>return the new queue config screen.</returns>
        public override ContentAreaBase Open(string fileName)
        {
            Logger.Log(101134,"fileNamer: " + fileName);
            // Same steps as CreateNew; whether the queue exists is decided later, when Load calls
            // GetQueue.
            QueueConfigScreen queueconfigScreen = new QueueConfigScreen();
            queueconfigScreen.Name = fileName;
            return queueconfigScreen;
        }

        /// <summary>
        /// Lists all of the queues from the database
        /// </summary>
        /// <returns>The queue names as a list of SolutionExplorerTreeNodes.</returns>
        public override List<TreeNode> GetExplorerItems()
        {
            // A null result from GetQueues yields an empty list rather than an exception.
            List<TreeNode> items = new List<TreeNode>();
            RISDataStore rds = RISDataStore.getInstance();
            QueueConfiguration[] queues = ((ServiceWse)rds).GetQueues();
            if (queues != null)
            {
                List<string> templateNames = new List<string>() ;
                List<string> queueNames = new List<string>();
                // Splits the names by IsTemplate so that regular queues and templates are each
                // sorted and then emitted as two groups, regular queues first.
                foreach (QueueConfiguration queue in queues)
                {
                    if (queue.IsTemplate)
                    {
                        templateNames.Add(queue.Name);
                    }
                    else
                    {
                        queueNames.Add(queue.Name);
                    }
                }
                // For example queues "C" and "B" and template "A" come out as B, C, A, with only A
                // shown with image 1.
                templateNames.Sort();
                queueNames.Sort();

                foreach (string queueName in queueNames)
                {
                    TreeNode node = new TreeNode(queueName);
                    // -1 leaves the node without its own image index, so it shows the tree view's
                    // default image.
                    node.ImageIndex = -1;
                    items.Add(node);
                }
                foreach (string templateName in templateNames)
                {
                    TreeNode node = new TreeNode(templateName);
                    // Templates keep image 1 whether or not the node is selected.
                    node.ImageIndex = 1;
                    node.SelectedImageIndex = 1;
                    items.Add(node);
                }
            }
            return items;
        }

        private void rtbAdvancedFilter_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Single place through which the user's edits mark the screen as modified.
        /// </summary>
        private void MarkChange()
        {
            FireDataChange();
        }

        private void MessageRouting_Load(object sender, EventArgs e)
        {
            // The wait cursor is reset in the finally block even if GetQueue or InitFromQueue
            // throws.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Returns null when no stored queue has this name; InitFromQueue then builds
                // defaults.
                QueueConfiguration qc = QueueConfigurationManager.GetQueue(Name);
                InitFromQueue(Name, qc);

                // Filling the controls fires their change handlers, which call FireDataChange;
                // clearing afterwards leaves a freshly loaded screen unmodified.
                ClearChanges();

                // The format string is read from Tag because Text is overwritten here with the
                // formatted title, while Tag keeps the "{0}" placeholder.
                grbTitle.Text = string.Format(GUIIntercept.ApplyTranslation(((Control) grbTitle).Tag.ToString()),
                                              Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            Logger.Log(101113,"Load End: " + DateTime.Today.TimeOfDay);
        }

        /// <summary>
        /// Initializes the form with data stored for input queue name.  If no queue is returned from database
        /// a new queue will be initiated with a name which matches the input, IsTemplate set to false, etc.
        /// </summary>
        /// <param name="sName">The name of the queue to pull data from.</param>
        private void InitFromQueue(string sName, QueueConfiguration qCfg)
        {
            // Also called from btnReset_Click on an already filled screen, so it must reset every
            // control it owns rather than assume fresh ones.
            Logger.Log(101138,"QueueConfiguration: " + sName);
            // Both lists are emptied before refilling so repeated calls do not duplicate entries.
            lstActive.Items.Clear();
            lstAvailable.Items.Clear();

            // A missing configuration is replaced by defaults: active, not a template, custom
            // filter off, empty XPath filters and a stub filter that accepts everything.
            if (qCfg == null)
            {
                qCfg = new QueueConfiguration();
                // The default takes the screen's Name, not the sName argument.
                qCfg.Name = Name;
                qCfg.IsTemplate = false;
                qCfg.IsCustomFilterEnabled = false;
                // Same stub text as the empty-source fallback below and btnDefaultFilter_Click.
                qCfg.CustomFilterSourceCode =
                    "public bool IsValid(TransactionType transactionType, DataSetContainer data, EventDetail dsEvent)\r\n{\r\n    return true;\r\n}";

                qCfg.XPathInclusionFilter = "";
                qCfg.XPathExclusionFilter = "";
                qCfg.IsTemplate = false;
                qCfg.IsActive = true;
            }
            

            // Every known transaction type; those not subscribed end up in the selection dialog's
            // list.
            string[] arrTransactionTypes = QueueConfigurationManager.GetTransactionTypes();
			ArrayList activeList = new ArrayList();
            if (qCfg.TransactionTypes != null)
            {
				// TransactionTypes is copied so the screen's list can be built without touching
				// the configuration object.
				activeList = new ArrayList( (Array) qCfg.TransactionTypes );
            }

            // Need these to de-select transaction types
            mHashOfEventFiltersByTransactionType.Clear();
            // EventFiltersForTransactionTypes is a parallel array whose element i is the string
            // array of events for transaction i, so it must hold at least as many string arrays as
            // TransactionTypes has entries; each list is a new copy, so later edits do not change
            // qCfg.
            for (int i = 0; i < activeList.Count; i++)
            {
                mHashOfEventFiltersByTransactionType[(string)activeList[i]] = new List<string>((String[])((Object[])qCfg.EventFiltersForTransactionTypes)[i]);
            }



            // Every known type that is not subscribed goes to the available list; for known {A, B,
            // C} and subscribed {B}, the dialog lists A and C.
            foreach (string sTran in arrTransactionTypes)
            {
                bool bActive = false;
                if (activeList != null)
                {
                    foreach (string sActiveTran in activeList)
                    {
                        if (sTran.Equals(sActiveTran))
                        {
                            bActive = true;
                            break;
                        }
                    }
                }
                if (!bActive)
                    lstAvailable.Items.Add(sTran);
            }
            if (activeList != null)
            {
                // Subscribed types are shown even if they are not among the known types.
                lstActive.Items.AddRange(activeList.ToArray());
            }

            // A null FIFO option selects the "FIFO" entry.
            if (qCfg.FifoOption != null)
                cboFIFO.SelectedItem = qCfg.FifoOption;
            else
                cboFIFO.SelectedItem = mFIFOstring;

            // version 2.1 configuration values
            if (qCfg.QueueTypes != null
                && qCfg.QueueTypes.Length > 0)
            {
                // Only the first stored queue type is shown; Save writes back a one-element array.
                cbxQueueType.SelectedItem = qCfg.QueueTypes[0];
            }
            else
            {
                // Index 0 is "{none}" in the designer item list, which Save stores as an empty
                // string.
                cbxQueueType.SelectedIndex = 0;
            }
            // NumericUpDown keeps its default 0 to 100 range here, and setting a value outside it
            // throws ArgumentOutOfRangeException, so a stored MaxRetry must lie in that range.
            nudMaxRetry.Value = (decimal)qCfg.MaxRetry;
            txtCustViewName.Text = Convert.ToString(qCfg.CustomViewName);
            txtCustHistViewName.Text = Convert.ToString(qCfg.CustomHistViewName);


            // When the stored name is null the text box keeps whatever it held, which after a
            // template reset is the previous queue's value.
            if (qCfg.FilteringStoredProcName != null)
            {
                txtStoredProcedure.Text = qCfg.FilteringStoredProcName.ToString();
            }

            chkTemplate.Checked = qCfg.IsTemplate;
            chkActive.Checked = qCfg.IsActive;
            // Only the exact string "Y" checks these boxes; null or any other value leaves them
            // unchecked.
            chkAsync.Checked = qCfg.ASYNC_QUEUE == "Y";
            chkLogOutMessage.Checked = qCfg.SaveOutboundMessage == "Y";
            rtbAdvancedFilter.Text = qCfg.CustomFilterSourceCode;

            // The three filter texts are captured from the configuration here so the radio buttons
            // can switch between them later.
            sCustomFilter = qCfg.CustomFilterSourceCode;
            sXPathInc = qCfg.XPathInclusionFilter;
            sXPathExc = qCfg.XPathExclusionFilter;

            // A blank stored source puts the default stub in the box, while sCustomFilter keeps
            // the stored blank value until the box text is copied back.
            if (rtbAdvancedFilter.Text.Trim().Length <= 0)
                rtbAdvancedFilter.Text = "public bool IsValid(TransactionType transactionType, DataSetContainer data, EventDetail dsEvent)\r\n{\r\n    return true;\r\n}";

            rtbAdvancedFilter.Tag = rtbAdvancedFilter.Text;
            // If this changes the checkbox state, chkAdvanced_CheckedChanged runs, reloads the box
            // from the field of the checked radio button and enables or disables the filter
            // controls; an unchanged state triggers nothing.
            chkAdvanced.Checked = qCfg.IsCustomFilterEnabled;

            if (!qCfg.IsCustomFilterEnabled)
                rtbAdvancedFilter.Tag = rtbAdvancedFilter.Text;
        }

        public override bool Save()
        {
            Logger.Log(101144);
            // The cursor is reset in the finally block on every return path.
            Cursor.Current = Cursors.WaitCursor;
            // Read in the finally block to decide whether the change flag may be cleared.
            bool bHasErrors = false;
            try
            {
                // Forcing the custom filter radio fires the CheckedChanged handlers, so a
                // previously shown XPath text is stored in its field and the box shows
                // sCustomFilter, which the syntax check then sends.
                rbCustomFilter.Checked = true;
                bool bAdvancedChecked = chkAdvanced.Checked;
                // This button is enabled only while the custom filter is on and its radio button
                // is checked, so the check runs only in that state.
                if (btnCheckSyntax.Enabled)
                {
                    // Now that the check syntax checks the sub schema, always run the syntax check before saving.  
                    // Required because we're allowing the user to save invalid syntax now but I want the syntax to be 
                    // checked before saving so, if the syntax has changed, the database will be updated accordingly.
                    btnCheckSyntax_Click(this, null);
                    // Check that the check-syntax passed
                    string syntaxCheck = MainShell.FindInstance(this).OutputWindow.RichTextBox.Text;
                    // The check runs synchronously and has already written either "Successful" or
                    // the errors into the output window.
                    if (syntaxCheck != null)
                    {
                        if (syntaxCheck.Length > 0 && syntaxCheck.StartsWith(SUCCESSFUL))
                        {
                            // Restore the custom filter option as it was before the syntax check.
                            if (!bAdvancedChecked)
                                chkAdvanced.Checked = false;
                        }
                    }
                }

                // Read again after the optional check; the test below only applies when the check
                // button is enabled.
                string syntaxResult = MainShell.FindInstance(this).OutputWindow.RichTextBox.Text;
                // A failed check aborts the save before anything is written; the finally block
                // still clears the cache, and because the output does not start with "Successful"
                // the change flag stays set.
                if (btnCheckSyntax.Enabled && syntaxResult.Length > 0 && !syntaxResult.StartsWith(SUCCESSFUL))
                {
                    // A Windows Forms timer, so its Tick runs on the UI thread after this method
                    // has returned.
                    Timer tmr = new Timer();
                    // Let's give a half a second and see if the check syntax is complete, 
                    // if yes it will validate and throw the messagebox
                    // if no, it wont...which will fire the below error saying the syntax check failed with: the errors
                    tmr.Interval = 500;
                    // Attaching the handler after enabling is safe because a tick cannot be
                    // handled until control returns to the message loop.
                    tmr.Enabled = true;
                        tmr.Tick += new EventHandler(tmr_Tick);
                    return false;
                }
                

                QueueConfiguration qCfg;
                bool IsIntialTemplate = false;
                bool IsNewQueue = false;
                // Get the existing configuration
                qCfg = QueueConfigurationManager.GetQueue(Name);
                // No stored queue means this save creates it, and IsNewQueue later forces an
                // explorer refresh.
                if (qCfg == null)
                {
                    // New queue configuration
                    qCfg = new QueueConfiguration();
                    qCfg.Name = Name;
                    QueueConfigurationManager.ClearCache();
                    IsNewQueue = true;
                }
                else
                {
                    // Original template flag, compared after the update to detect a template
                    // becoming a regular queue or the reverse.
                    IsIntialTemplate = qCfg.IsTemplate;
                }
                qCfg.IsCustomFilterEnabled = chkAdvanced.Checked;
                qCfg.ASYNC_QUEUE = chkAsync.Checked ? "Y" : "N";
                qCfg.SaveOutboundMessage = this.chkLogOutMessage.Checked ? "Y" : "N";
                qCfg.IsTemplate = false;
                // A null selection throws here; the catch block then reports the generic save
                // error.
                qCfg.FifoOption = cboFIFO.SelectedItem.ToString();
                qCfg.FilteringStoredProcName = txtStoredProcedure.Text;
                // version 2.1 configuration values
                qCfg.MaxRetry = Convert.ToInt32(this.nudMaxRetry.Value);
                qCfg.CustomHistViewName = Convert.ToString(this.txtCustHistViewName.Text);
                qCfg.CustomViewName = Convert.ToString(this.txtCustViewName.Text);
                // Index 0 ("{none}") is saved as a one-element array holding an empty string; any
                // other choice saves its text.
                if (this.cbxQueueType.SelectedIndex != 0)
                {
                    qCfg.QueueTypes = new string[] { this.cbxQueueType.SelectedItem.ToString() };
                }
                else
                {
                    qCfg.QueueTypes = new string[] { "" };
                }

                // Both branches store the three fields; text edited in the box reaches those
                // fields only through rtbAdvancedFilter_Leave and the radio CheckedChanged
                // handlers.
                if (!qCfg.IsCustomFilterEnabled)
                {
                    qCfg.CustomFilterSourceCode = sCustomFilter;
                    qCfg.XPathInclusionFilter = sXPathInc;
                    qCfg.XPathExclusionFilter = sXPathExc;
                }
                else
                {
                    qCfg.CustomFilterSourceCode = sCustomFilter;
                    qCfg.XPathInclusionFilter = sXPathInc;
                    qCfg.XPathExclusionFilter = sXPathExc;
                }
                // Hashtable documents that Keys and Values enumerate in the same order, so entry i
                // of TransactionTypes matches entry i of the event filter array built below; that
                // order need not match the sorted list on screen.
                qCfg.TransactionTypes = new ArrayList(mHashOfEventFiltersByTransactionType.Keys).ToArray();
                ArrayList lstEventFilters = new ArrayList();
                int i = 0;
                // i tracks the position shared by the two collections so the error message can
                // name the transaction.
                foreach (List<string> events in this.mHashOfEventFiltersByTransactionType.Values)
                {

                    // A subscribed transaction with no events stops the save before the update
                    // call, and bHasErrors keeps the screen marked as modified.
                    if (events.Count == 0)
                    {
                        bHasErrors = true;
                        string promptMsg = GUIIntercept.ApplyTranslation("You are required to specfiy at least one event for the {0} transaction.", true);
                        MessageBoxCS.Show(string.Format(promptMsg, qCfg.TransactionTypes[i]), "Vue RIS", false);
                        return false;
                    }
                    // Each entry becomes a string array, the same shape InitFromQueue reads back.
                    lstEventFilters.Add(events.ToArray());
                    ++i;
                }
                qCfg.EventFiltersForTransactionTypes = lstEventFilters.ToArray();
                // An empty source is stored as a single space.
                if (qCfg.CustomFilterSourceCode.Length == 0)
                {
                    qCfg.CustomFilterSourceCode = " ";
                }
                // The template flag comes from the checkbox only at this point; the earlier
                // assignment to false is overwritten here.
                qCfg.IsTemplate = chkTemplate.Checked;
                qCfg.IsActive = chkActive.Checked;
                RISDataStore rds = RISDataStore.getInstance();
                ((ServiceWse)rds).UpdateQueueConfiguration(qCfg);
                // GetExplorerItems groups and marks templates separately, so the explorer is
                // refreshed when the template flag changed or a new queue was added.
                if (qCfg.IsTemplate != IsIntialTemplate || IsNewQueue)
                {
                    // Need to refresh if this is no longer a template, now that it appears as a "real" queue
                    MainShell.FindInstance(null).RefreshSolutionExplorer(this);
                }
            }
            catch (Exception ex)
            {
                // The service error is recognized by the unique-constraint name in its message
                // text; any other failure gets the generic message.
                if (ex.Message.Contains("EVENT_QUEUE_CONFIG_UK2) violated"))
                {
                    MessageBoxCS.Show("A queue of type AUDIT already exists. Save cannot be performed until changes are reverted.", "Vue RIS");
                }
                else
                {
                    MessageBoxCS.Show("An error occured when trying to save the Queue Configuration.", "Vue RIS");
                }
                // Keeps the change flag set after a failed save.
                bHasErrors = true;
                return false;
            }
            finally
            {
                // Runs on every exit, including the early returns, so the next GetQueue reads
                // fresh data.
                QueueConfigurationManager.ClearCache();
                // The change flag is only cleared when the save succeeded and the output window is
                // empty or shows a successful syntax check.
                string outputText = MainShell.FindInstance(this).OutputWindow.RichTextBox.Text;
                // For example, after a failed syntax check the output starts with error text, so
                // the screen stays marked as modified even though the method returned.
                if ((outputText.Length == 0 || outputText.StartsWith(SUCCESSFUL)) && !bHasErrors)
                {
                    ClearChanges();
                }
                Cursor.Current = Cursors.Default;
            }
            return true;
        }

        /// <summary>
        /// The check syntax for chkAdvanced is being not immediate so the check in the save will never catch it...unless a check syntax has 
        ///  been ran in it's most recently modified state.  this check was causing alert displays about the errors....too confusing to user because
        ///  they may not have a checksyntax ran.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tmr_Tick(object sender, EventArgs e)
        {
            // Fires once: the timer is stopped and disposed on its first tick before the message
            // is shown.
            Timer tmr = (Timer)sender;
            tmr.Enabled = false;
            tmr.Stop();
            tmr.Dispose();

            string promptMsg = GUIIntercept.ApplyTranslation(
                "Unable to save due to the following errors: \n\n{0}"
                );
            // Shows the output window text as it is at tick time, half a second after Save
            // returned.
            MessageBoxCS.Show(string.Format(promptMsg,
                        MainShell.FindInstance(this).OutputWindow.RichTextBox.Text),
                        "Unable to Save", MessageBoxButtons.OK, MessageBoxIcon.Error, false);
        }

        /// <summary>
        /// This will attempt to highlighting as datastatus is typed in.
        /// </summary>
        private void InitRTB()
        {
            // Sets up C#-style highlighting for the custom filter source typed into
            // rtbAdvancedFilter.
            Logger.Log(101145);
            SyntaxHighlightingTextBox tb = this.rtbAdvancedFilter;
            tb.AcceptsTab = true;
            tb.AutoWordSelection = true;
            tb.CaseSensitive = true;
            tb.FilterAutoComplete = true;

            tb.HighlightDescriptors.Add(new HighlightDescriptor("\"", "\"", Color.Maroon, null, DescriptorType.ToCloseToken, DescriptorRecognition.StartsWith, false));
            tb.HighlightDescriptors.Add(new HighlightDescriptor("'", "'", Color.Olive, null, DescriptorType.ToCloseToken, DescriptorRecognition.StartsWith, false));
            tb.HighlightDescriptors.Add(new HighlightDescriptor("//", Color.Green, null, DescriptorType.ToEOL, DescriptorRecognition.StartsWith, false));
            tb.HighlightDescriptors.Add(new HighlightDescriptor("/*", "*/", Color.Green, null, DescriptorType.ToCloseToken, DescriptorRecognition.StartsWith, false));

            //fields are dark green
            string[] AllFields = { "TransactionType", "DataSet", "EventDetail", "DataSetContainer" };
            // Type names used in the filter method signature are shown in dark green as whole
            // words.
            foreach (string s in AllFields)
                tb.HighlightDescriptors.Add(new HighlightDescriptor(s, Color.DarkGreen, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));

            //variables are .. default color
            string[] AllVariables = { "transactionType", "dscBefore", "dscAfter", "dsEvent", "dsPatientWorklist" };
            // The parameter and data set names are registered in black.
            foreach (string s in AllVariables)
                tb.HighlightDescriptors.Add(new HighlightDescriptor(s, Color.Black, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));


            //command are blue
            string[] AllCodes = { "using", "return", "new", "string", "public", "class", "namespace", "this", "foreach", "for", "void", "int", "double",
                "private", "abstract", "event", "struct", "as", "explicit", "null", "switch", "base", "extern", "object", 
"bool", "false", "true", "operator", "throw", "break", "finally", "out", "byte", "fixed", "override", "try", "case", "float", "params", "typeof", "catch", "uint", "char",
"protected", "ulong", "checked", "goto", "unchecked", "if", "readonly", "unsafe", "const", "implicit", "ref", "ushort", "continue", "in", "decimal", "sbyte", "virtual", "default",
"interface", "sealed", "volatile", "delegate", "internal", "short", "do", "is", "sizeof", "while", "lock", "stackalloc", "else", "long", "static", "enum", "namespace"};


            // C# keywords are shown in blue as whole words; "namespace" appears twice in the list
            // and gets two descriptors.
            foreach (string s in AllCodes)
                tb.HighlightDescriptors.Add(new HighlightDescriptor(s, Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));

            // These characters are registered as word separators for the highlighter: space,
            // parentheses, brackets, CR, LF, comma, minus, tab and plus.
            tb.Seperators.Add((char)32); // space
            tb.Seperators.Add((char)41); // right )
            tb.Seperators.Add((char)40); // left (
            tb.Seperators.Add((char)91); // [
            tb.Seperators.Add((char)93); // ]
            tb.Seperators.Add((char)13); // \r
            tb.Seperators.Add((char)10); // \n
            tb.Seperators.Add((char)44); // ,
            tb.Seperators.Add((char)45); // -
            tb.Seperators.Add((char)9);  // \t
            tb.Seperators.Add((char)43); // +
        }


        /// <summary>
        /// Removes a transaction from the list of Subscribed Transactions.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRemoveTransaction_Click(object sender, EventArgs e)
        {
            Logger.Log(101146);
            // Moves the transactions selected in lstActive back to the dialog's list and drops
            // their event filters.
            MoveFrom(lstActive, lstAvailable);
        }

#region MoveFrom

        /// <summary>
        /// Adds the transactions chosen in the selection dialog to the list of Subscribed Transactions.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddTransaction_Click(object sender, EventArgs e)
        {
            Logger.Log(101147);
            // Places the dialog around the mouse pointer and inside the main window before showing
            // it.
            SetLocation(dlgTransSel);
            // The dialog's list is lstAvailable, so its selection is what MoveFrom moves into
            // lstActive.
            if (dlgTransSel.ShowDialog() == DialogResult.OK)
                MoveFrom(lstAvailable, lstActive);
        }

        /// <summary>
        /// Copies the selected items of lstSrc into lstDst, then for every item now in lstDst
        /// updates the filter hashtable and removes it from lstSrc; for example, removing B from
        /// subscribed {A, B} adds B to the available list, drops B's filters and removes B from
        /// lstActive.
        /// </summary>
        private void MoveFrom(ListBox lstSrc, ListBox lstDst)
        {
            foreach (string s in lstSrc.SelectedItems)
            {
                lstDst.Items.Add(s);
            }

            // Walks every destination item, not only the moved ones; entries already present are
            // harmless because the hashtable updates and the source removal have no effect on
            // them.
            foreach (string s in lstDst.Items)
            {
                // If the user un-subscribes to this transaction type, 
                // remove any saved event filters for this transaction;
                // there is no reason to save filters for transaction types that are not used
                if (lstDst == lstAvailable)
                {
                    // Moving to the available list removes the transaction's filters, so Save no
                    // longer writes it.
                    if (mHashOfEventFiltersByTransactionType.Contains(s))
                        mHashOfEventFiltersByTransactionType.Remove(s);
                }
                else // this is an added transaction
                {
                    // Make sure we're not overwriting an existing match
                    if (!mHashOfEventFiltersByTransactionType.Contains(s))
                    {
                        // A new list is filled from lstAllEvents, so later edits to one
                        // transaction's events change neither lstAllEvents nor another
                        // transaction's list.
                        List<string> events = new List<string>();
                        foreach (string ev in this.lstAllEvents)
                            events.Add(ev);
                        mHashOfEventFiltersByTransactionType[s] = events;
                    }
                }
                if (lstSrc.Items.Contains(s))
                    lstSrc.Items.Remove(s);
            }

            // Marks the screen modified even when nothing was selected.
            MarkChange();
        }

#endregion

        /// <summary>
        /// When the advance filter option is turned on the syntax checking is available.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkAdvanced_CheckedChanged(object sender, EventArgs e)
        {
            Logger.Log(101148);
            // Marks the screen modified before the box is refilled.
            MarkChange();
            // Reloads the box from the field of whichever radio button is checked, so turning the
            // option on or off shows the stored text for that filter.
            if (rbCustomFilter.Checked)
                this.rtbAdvancedFilter.Text = sCustomFilter;
            else if (rbXPathInc.Checked)
                this.rtbAdvancedFilter.Text = sXPathInc;
            else
                this.rtbAdvancedFilter.Text = sXPathExc;

            // Check Syntax and Default Filter are enabled only for the custom filter source; with
            // an XPath radio button checked they stay as the radio handler set them.
            if (this.chkAdvanced.Checked)
            {
                this.rtbAdvancedFilter.Enabled = true;
                this.txtStoredProcedure.Enabled = true;
                if (this.rbCustomFilter.Checked)
                {
                    this.btnCheckSyntax.Enabled = true;
                    this.btnDefaultFilter.Enabled = true;
                }
            }
            else
            {
                // Turning the option off disables editing of the box, both buttons and the stored
                // procedure name.
                this.rtbAdvancedFilter.Enabled = false;
                this.btnCheckSyntax.Enabled = false;
                this.btnDefaultFilter.Enabled = false;
                this.txtStoredProcedure.Enabled = false;
            }
        }

        /// <summary>
        /// Reset one queue to a template without disturbing other settings. 
        /// Used to update a queue configuration getting older.  We don't want to wipe out
        /// that old, valid configuration, but may want to update to a newer constof it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReset_Click(object sender, EventArgs e)
        {
            Logger.Log(101149);
            // The dialog's Selection is a stored configuration whose subscriptions, events,
            // filters and settings replace the screen's current values, while the screen keeps its
            // own Name.
            DefaultQueueConfiguration dlg = new DefaultQueueConfiguration();
            SetLocation(dlg);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                QueueConfiguration qc = dlg.Selection;

                // This makes the InitFrom not indicate valid IsTemplate setting
                bool bIsTemplate = qc.IsTemplate;
                // Cleared so InitFromQueue leaves chkTemplate unchecked instead of copying the
                // template's own flag.
                qc.IsTemplate = false;

                InitFromQueue(Name, qc);

                // Restored so the selected configuration object is left as the dialog returned it.
                qc.IsTemplate = bIsTemplate;

                // The screen is marked modified because InitFromQueue's own changes are not
                // cleared here.
                FireDataChange();
            }
        }

        /// <summary>
        /// Launches the Check Syntax.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCheckSyntax_Click(object sender, EventArgs e)
        {
            Logger.Log(101150);
            // Clear out all of the old errors.
            MainShell.FindInstance(this).OutputWindow.RichTextBox.Text = "";
            // Builds a one-row EVENT_QUEUE_CONFIG table from the current controls for the
            // service's CheckSyntax call.
            EventDetail.EVENT_QUEUE_CONFIGDataTable tbl = new EventDetail.EVENT_QUEUE_CONFIGDataTable();
            EventDetail.EVENT_QUEUE_CONFIGRow row = tbl.NewEVENT_QUEUE_CONFIGRow();
            row.NAME = Name;
            row.MAX_RETRY = Convert.ToInt32(nudMaxRetry.Value);
            // Custom filter enabled and template off are sent regardless of the checkboxes, and
            // the source is the box text rather than sCustomFilter.
            row.CUSTOM_FILTER_ENABLE = "Y";
            row.CUSTOM_FILTER_TEXT = rtbAdvancedFilter.Text;
            row.TEMPLATE_FLAG = "N";
            if (this.chkAsync.Checked)
                row.ASYNC_QUEUE = "Y";
            else
                row.ASYNC_QUEUE = "N";
            if (this.chkActive.Checked)
                row.ACTIVE = "Y";
            else
                row.ACTIVE = "N";
            if (this.chkLogOutMessage.Checked)
                row.SAVE_OUTBOUND_MESSAGE = "Y";
            else
                row.SAVE_OUTBOUND_MESSAGE = "N";
            tbl.AddEVENT_QUEUE_CONFIGRow(row);

            string sResults = ((ServiceWse)RISDataStore.getInstance()).CheckSyntax(tbl);
            // An empty result means success and is shown as the "Successful" text that Save tests
            // with StartsWith.
            if (sResults.Length == 0)
            {
                MainShell.FindInstance(this).OutputWindow.RichTextBox.Text = SUCCESSFUL;
            }
            else
            {
                // Blank lines are collapsed and the first line is dropped;
                // "Header\r\n\r\nerr1\r\nerr2" becomes "err1\r\nerr2".
                sResults = sResults.Replace("\r\n\r\n", "\r\n");
                sResults = sResults.Substring(sResults.IndexOf("\r\n") + 2);

                MainShell.FindInstance(this).OutputWindow.RichTextBox.Text = sResults;
            }
        }


        /// <summary>
        /// Mark the config form as changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkAudit_CheckedChanged(object sender, EventArgs e)
        {
            FireDataChange();
        }

        /// <summary>
        /// Update the event filter list for the selected transaction.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstActive_SelectedIndexChanged(object sender, EventArgs e)
        {
            Logger.Log(101152);
            // Filters can only be shown and edited for one transaction at a time, so a multiple
            // selection disables the event controls.
            if (lstActive.SelectedItems.Count > 1)
            {
                // If multiple items selected, value events cannot be listed and filtered individually
                txtSelTransName.Text = "";
                txtSelTransName.Enabled = false;
                lstEvents.Enabled = false;
                btnAddEvent.Enabled = false;
                btnRemoveEvent.Enabled = false;
            }
            else if (lstActive.Text.Trim().Length > 0)
            {
                // Setting this text fires txtSelTransName_TextChanged, which loads that
                // transaction's events from the hashtable.
                txtSelTransName.Text = lstActive.Text;
                txtSelTransName.Enabled = true;
                lstEvents.Enabled = true;
                btnAddEvent.Enabled = true;
                btnRemoveEvent.Enabled = true;
            }
            else
            {
                // Clearing the text also empties lstEvents through its TextChanged handler.
                txtSelTransName.Text = "";
                txtSelTransName.Enabled = false;
                lstEvents.Enabled = false;
                btnAddEvent.Enabled = false;
                btnRemoveEvent.Enabled = false;
            }
        }

        /// <summary>
        /// Update the list of selected events when the transaction is changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSelTransName_TextChanged(object sender, EventArgs e)
        {

            // Display proper list of event filters
            // Clear out the existing list
            if (txtSelTransName.Text.Trim().Length > 0)
            {
                // The read-only text box holds the transaction name that keys the hashtable.
                lstEvents.Items.Clear();
                // Every item in lstActive must have a hashtable entry, which InitFromQueue and
                // MoveFrom maintain; a missing key returns null and the next line would throw.
                List<string> events = (List<string>)mHashOfEventFiltersByTransactionType[txtSelTransName.Text];

                lstEvents.Items.AddRange(events.ToArray());
            }
            else
            {
                lstEvents.Items.Clear();
            }
        }

        private void lstEvents_SizeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Add an event to the list of selected events.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddEvent_Click(object sender, EventArgs e)
        {
            Logger.Log(101154);
            // The dialog receives the events already chosen for this transaction.
            List<string> sLbox = new List<string>();
            foreach (object obj in lstEvents.Items)
            {
                sLbox.Add(obj.ToString());
            }

            // Make sure we're passing in the set of event types available
            EventSelection dlg = new EventSelection(sLbox);
            SetLocation(dlg);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // ReturnList contains the complete list of events after selected events have been added; when adding an event, to make 
                // sure not to add duplicates, check if it exists in the list already.
                foreach (string value in dlg.ReturnList)
                {
                    // Adds only values not already listed; for current {E1} and a returned list
                    // {E1, E2}, only E2 is added.
                    bool add = true;
                    foreach (Object tempevent in lstEvents.Items)
                    {
                        if (value.Equals(tempevent))
                        {
                            add = false;
                        }
                    }

                    if (add)
                    {
                        // The list box and the hashtable list for the selected transaction are
                        // updated together so they stay in step.
                        lstEvents.Items.Add(value);
                        List<string> queueTypes = (List<string>)mHashOfEventFiltersByTransactionType[txtSelTransName.Text];
                        queueTypes.Add(value);
                        // Marks the screen modified once for each added event.
                        MarkChange();
                    }
                }
            }
        }

        /// <summary>
        /// Check to make sure that this form is always displayed within the main form. 
        /// </summary>
        /// <param name="frm">The form desired to be visible.</param>
        private void SetLocation(Form frm)
        {
            // Centres the form on the mouse pointer, shifts it left or up where it would extend
            // past the main window's right or bottom edge, then clamps negative coordinates to 0.
            Logger.Log(101157,"Form: " + frm.Name.ToString());
            // Pop where the mouse is...
            frm.Location = new Point(Control.MousePosition.X - frm.Size.Width / 2,
                                     Control.MousePosition.Y - frm.Size.Height / 2);

            Form container = MainShell.FindInstance(this);
            // The method Location -- Gets or sets the coordinates of the upper-left corner of the control relative to
            // the upper-left corner of its container.
            // The method Size --  Gets or sets the height and width of the control.
            // found this formula to work the best.
            int width = (container.Location.X + (container.Size.Width - (frm.Location.X + frm.Size.Width)));
            // With the main window at (0,0) sized 1000x800, a 400x300 form and the mouse at
            // (950,100), the start is (750,-50); width = 1000-1150 = -150 and height = 800-250 =
            // 550, which becomes 0.
            int height = (container.Location.Y + (container.Size.Height - (frm.Location.Y + frm.Size.Height)));
            if (width > 0) width = 0;
            if (height > 0) height = 0;
            if (height < 0 || width < 0)
            {
                // In that example the form moves to (600,-50), and the clamp below then sets Top
                // to 0, giving (600,0).
                frm.Location = new Point(frm.Location.X + width, frm.Location.Y + height);
            }
            if (frm.Location.X < 0) frm.Left = 0;
            if (frm.Location.Y < 0) frm.Top = 0;
        }

        /// <summary>
        /// Can only remove if an event is selected to remove.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstEvents_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With multiple selection, Text is empty when nothing is selected, so Remove is
            // enabled only with a selection.
            if (lstEvents.Text.Trim().Length > 0)
            {
                btnRemoveEvent.Enabled = true;
            }
            else
            {
                btnRemoveEvent.Enabled = false;
            }
        }

        /// <summary>
        /// Remove the event from the selected events list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRemoveEvent_Click(object sender, EventArgs e)
        {
            Logger.Log(101159);
            // Marks the screen modified even if nothing is selected.
            MarkChange();

            // The selected items are copied first because removing items while enumerating
            // SelectedItems would invalidate the enumeration.
            List<object> lst = new List<object>();
            foreach (object obj in lstEvents.SelectedItems)
            {
                lst.Add(obj);
            }
            foreach (object obj in lst)
            {
                lstEvents.Items.Remove(obj);
                // The same event is removed from the selected transaction's hashtable list so Save
                // writes the reduced set.
                List<string> events = (List<string>)mHashOfEventFiltersByTransactionType[txtSelTransName.Text];
                events.Remove(obj.ToString());
            }
        }

        private void rbCustomFilter_Click(object sender, EventArgs e)
        {
            Logger.Log(101160);
            // Click fires after CheckedChanged, so this reload shows the same field again.
            rtbAdvancedFilter.Text = sCustomFilter;
        }

        private void rbXPathInc_Click(object sender, EventArgs e)
        {
            Logger.Log(101161);
            rtbAdvancedFilter.Text = sXPathInc;
        }

        private void rbXPathExc_Click(object sender, EventArgs e)
        {
            Logger.Log(101162);
            rtbAdvancedFilter.Text = sXPathExc;
        }

        /// <summary>
        /// Raised both for gaining and for losing the check; losing it stores the box text into
        /// sCustomFilter, gaining it loads that field.
        /// </summary>
        private void rbCustomFilter_CheckedChanged(object sender, EventArgs e)
        {
            Logger.Log(101163);
            // With the custom filter option off the box is simply cleared and nothing is stored.
            if (chkAdvanced.Checked)
            {
                if (((RadioButton)sender).Checked)
                {
                    rtbAdvancedFilter.Text = sCustomFilter;
                    // The syntax check and the default stub apply to the custom filter source
                    // only.
                    btnCheckSyntax.Enabled = true;
                    btnDefaultFilter.Enabled = true;
                }
                else
                {
                    if (chkAdvanced.Checked)
                    {
                        sCustomFilter = rtbAdvancedFilter.Text;
                    }
                }
            }
            else
            {
                rtbAdvancedFilter.Text = "";
            }
        }
        
        /// <summary>
        /// As for the custom filter, this relies on the button losing the check raising
        /// CheckedChanged before the one gaining it, so the box text is stored before being
        /// replaced.
        /// </summary>
        private void rbXPathInc_CheckedChanged(object sender, EventArgs e)
        {
            Logger.Log(101164);
            if (chkAdvanced.Checked)
            {
                if (((RadioButton)sender).Checked)
                {
                    rtbAdvancedFilter.Text = sXPathInc;
                    // XPath text is not sent to the syntax check, so both custom-source buttons
                    // are disabled.
                    btnCheckSyntax.Enabled = false;
                    btnDefaultFilter.Enabled = false;
                }
                else
                {
                    if (chkAdvanced.Checked)
                    {
                        sXPathInc = rtbAdvancedFilter.Text;
                    }
                }
            }
            else
            {
                rtbAdvancedFilter.Text = "";
            }
        }

        private void rbXPathExc_CheckedChanged(object sender, EventArgs e)
        {
            Logger.Log(101165);
            // Same pattern as the other two radio handlers, for the exclusion filter.
            if (chkAdvanced.Checked)
            {
                if (((RadioButton)sender).Checked)
                {
                    rtbAdvancedFilter.Text = sXPathExc;
                    btnCheckSyntax.Enabled = false;
                    btnDefaultFilter.Enabled = false;
                }
                else
                {
                    sXPathExc = rtbAdvancedFilter.Text;
                }
            }
            else
            {
                rtbAdvancedFilter.Text = "";
            }
        }

        private void rtbAdvancedFilter_Leave(object sender, EventArgs e)
        {
            // Copies the box into the field of the checked radio button, which is what Save later
            // writes.
            if (rbCustomFilter.Checked)
                sCustomFilter = rtbAdvancedFilter.Text;
            else if (rbXPathInc.Checked)
                sXPathInc = rtbAdvancedFilter.Text;
            else
                sXPathExc = rtbAdvancedFilter.Text;
        }

        private void rtbAdvancedFilter_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key, including navigation keys, marks the screen modified.
            MarkChange();
        }

        private void btnDefaultFilter_Click(object sender, EventArgs e)
        {
            // Replaces the box text with the accept-everything stub; sCustomFilter is updated only
            // when the box is left or the radio button changes.
            rtbAdvancedFilter.Text = "public bool IsValid(TransactionType transactionType, DataSetContainer data, EventDetail dsEvent)\r\n{\r\n    return true;\r\n}";
            MarkChange();
        }

        private void chkTemplate_CheckedChanged(object sender, EventArgs e)
        {
            MarkChange();
        }
        private void cboFIFO_SelectedIndexChanged(object sender, EventArgs e)
        {
            FireDataChange();
        }

        /// <summary>
        /// Also wired to chkAsync's CheckedChanged in the designer.
        /// </summary>
        private void chkActive_CheckedChanged(object sender, EventArgs e)
        {
            FireDataChange();
        }

        /// <summary>
        /// Runs on every Layout event, so each caption and the tooltip pass through
        /// ApplyTranslation each time layout happens.
        /// </summary>
        private void QueueConfigScreen_Layout(object sender, LayoutEventArgs e)
        {
            // Apply dynamic translation
            this.btnAddEvent.Text = GUIIntercept.ApplyTranslation(this.btnAddEvent.Text, true);
            this.btnAddTrans.Text = GUIIntercept.ApplyTranslation(this.btnAddTrans.Text, true);
            this.btnCheckSyntax.Text = GUIIntercept.ApplyTranslation(this.btnCheckSyntax.Text, true);
            this.btnDefaultFilter.Text = GUIIntercept.ApplyTranslation(this.btnDefaultFilter.Text, true);
            this.btnRemoveEvent.Text = GUIIntercept.ApplyTranslation(this.btnRemoveEvent.Text, true);
            this.btnRemoveTrans.Text = GUIIntercept.ApplyTranslation(this.btnRemoveTrans.Text, true);
            this.btnReset.Text = GUIIntercept.ApplyTranslation(this.btnReset.Text, true);
            this.chkActive.Text = GUIIntercept.ApplyTranslation(this.chkActive.Text, true);
            this.chkAdvanced.Text = GUIIntercept.ApplyTranslation(this.chkAdvanced.Text, true);
            this.chkTemplate.Text = GUIIntercept.ApplyTranslation(this.chkTemplate.Text, true);
            this.label2.Text = GUIIntercept.ApplyTranslation(this.label2.Text, true);
            this.label3.Text = GUIIntercept.ApplyTranslation(this.label3.Text, true);
            this.label4.Text = GUIIntercept.ApplyTranslation(this.label4.Text, true);
            this.lblFIFO.Text = GUIIntercept.ApplyTranslation(this.lblFIFO.Text, true);
            this.rbCustomFilter.Text = GUIIntercept.ApplyTranslation(this.rbCustomFilter.Text, true);
            this.rbXPathExc.Text = GUIIntercept.ApplyTranslation(this.rbXPathExc.Text, true);
            this.rbXPathInc.Text = GUIIntercept.ApplyTranslation(this.rbXPathInc.Text, true);
            this.lblMaxRetry.Text = GUIIntercept.ApplyTranslation(this.lblMaxRetry.Text, true);

            // tooltips
            this.toolTip1.SetToolTip(this.btnReset, GUIIntercept.ApplyTranslation("Resets the active list of message filters based on a template...", true));
        }

        #region "Version 2.1 changes"

        /// <summary>
        /// Each handler in this region only marks the screen modified.
        /// </summary>
        private void txtStoredProcedure_TextChanged(object sender, EventArgs e)
        {
            FireDataChange();
        }

        private void nudMaxRetry_ValueChanged(object sender, EventArgs e)
        {
            FireDataChange();
        }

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

        private void chkLogOutMessage_CheckedChanged(object sender, EventArgs e)
        {
            FireDataChange();
        }
        #endregion

        #region "Designer - Generated Code"

        protected override void Dispose(bool disposing)
        {
            Logger.Log(101166);
            if (disposing)
            {
                // Removing a newly built delegate works because delegates compare by target and
                // method; without it the output window would keep this disposed screen reachable
                // and still call its handler.
                mOutputWindow.ErrorClicked -=
                    new OutputWindow.ErrorClickedEventHandler(OutputWindow_ErrorClicked);
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; rbCustomFilter starts checked, rtbAdvancedFilter and both filter
        /// buttons start disabled, cbxQueueType item 0 is "{none}", and grbTitle's Tag holds the
        /// title format.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.btnRemoveEvent = new System.Windows.Forms.Button();
            this.btnAddEvent = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txtSelTransName = new System.Windows.Forms.TextBox();
            this.lstEvents = new System.Windows.Forms.ListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnReset = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.lstActive = new System.Windows.Forms.ListBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.chkLogOutMessage = new System.Windows.Forms.CheckBox();
            this.chkAsync = new System.Windows.Forms.CheckBox();
            this.lblQueueType = new System.Windows.Forms.Label();
            this.cbxQueueType = new System.Windows.Forms.ComboBox();
            this.txtCustHistViewName = new System.Windows.Forms.TextBox();
            this.txtCustViewName = new System.Windows.Forms.TextBox();
            this.lblCustomHistViewName = new System.Windows.Forms.Label();
            this.lblCustomViewName = new System.Windows.Forms.Label();
            this.nudMaxRetry = new System.Windows.Forms.NumericUpDown();
            this.lblMaxRetry = new System.Windows.Forms.Label();
            this.chkActive = new System.Windows.Forms.CheckBox();
            this.lblFIFO = new System.Windows.Forms.Label();
            this.cboFIFO = new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Combobox();
            this.chkTemplate = new System.Windows.Forms.CheckBox();
            this.btnRemoveTrans = new System.Windows.Forms.Button();
            this.grbTitle = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnAddTrans = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.rbCustomFilter = new System.Windows.Forms.RadioButton();
            this.rbXPathInc = new System.Windows.Forms.RadioButton();
            this.rbXPathExc = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.txtStoredProcedure = new System.Windows.Forms.TextBox();
            this.btnDefaultFilter = new System.Windows.Forms.Button();
            this.btnCheckSyntax = new System.Windows.Forms.Button();
            this.rtbAdvancedFilter = new UrielGuy.SyntaxHighlightingTextBox.SyntaxHighlightingTextBox();
            this.chkAdvanced = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxRetry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbTitle)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnRemoveEvent
            // 
            this.btnRemoveEvent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRemoveEvent.Location = new System.Drawing.Point(306, 304);
            this.btnRemoveEvent.Name = "btnRemoveEvent";
            this.btnRemoveEvent.Size = new System.Drawing.Size(68, 23);
            this.btnRemoveEvent.TabIndex = 5;
            this.btnRemoveEvent.Text = "Remove";
            this.btnRemoveEvent.UseVisualStyleBackColor = true;
            this.btnRemoveEvent.Click += new System.EventHandler(this.btnRemoveEvent_Click);
            // 
            // btnAddEvent
            // 
            this.btnAddEvent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddEvent.Location = new System.Drawing.Point(232, 304);
            this.btnAddEvent.Name = "btnAddEvent";
            this.btnAddEvent.Size = new System.Drawing.Size(68, 23);
            this.btnAddEvent.TabIndex = 4;
            this.btnAddEvent.Text = "Add";
            this.btnAddEvent.UseVisualStyleBackColor = true;
            this.btnAddEvent.Click += new System.EventHandler(this.btnAddEvent_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(229, 103);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(124, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Enabled for the Event(s):";
            // 
            // txtSelTransName
            // 
            this.txtSelTransName.Location = new System.Drawing.Point(232, 78);
            this.txtSelTransName.Name = "txtSelTransName";
            this.txtSelTransName.ReadOnly = true;
            this.txtSelTransName.Size = new System.Drawing.Size(210, 20);
            this.txtSelTransName.TabIndex = 2;
            this.txtSelTransName.TextChanged += new System.EventHandler(this.txtSelTransName_TextChanged);
            // 
            // lstEvents
            // 
            this.lstEvents.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.lstEvents.FormattingEnabled = true;
            this.lstEvents.HorizontalScrollbar = true;
            this.lstEvents.IntegralHeight = false;
            this.lstEvents.Location = new System.Drawing.Point(232, 121);
            this.lstEvents.Name = "lstEvents";
            this.lstEvents.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstEvents.Size = new System.Drawing.Size(210, 177);
            this.lstEvents.Sorted = true;
            this.lstEvents.TabIndex = 1;
            this.lstEvents.SelectedIndexChanged += new System.EventHandler(this.lstEvents_SelectedIndexChanged);
            this.lstEvents.SizeChanged += new System.EventHandler(this.lstEvents_SizeChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(229, 62);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(111, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Selected Transaction:";
            // 
            // btnReset
            // 
            this.btnReset.AccessibleName = "Studio.Configuration.Queues.DefaultToTemplate";
            this.btnReset.Location = new System.Drawing.Point(521, 61);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(119, 23);
            this.btnReset.TabIndex = 6;
            this.btnReset.Text = "Default to a Template";
            this.toolTip1.SetToolTip(this.btnReset, "Resets the active list of message filters based on a template...");
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(124, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Subscribed Transactions";
            // 
            // lstActive
            // 
            this.lstActive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.lstActive.FormattingEnabled = true;
            this.lstActive.HorizontalScrollbar = true;
            this.lstActive.IntegralHeight = false;
            this.lstActive.Location = new System.Drawing.Point(14, 52);
            this.lstActive.Name = "lstActive";
            this.lstActive.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstActive.Size = new System.Drawing.Size(210, 246);
            this.lstActive.Sorted = true;
            this.lstActive.TabIndex = 1;
            this.lstActive.SelectedIndexChanged += new System.EventHandler(this.lstActive_SelectedIndexChanged);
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
            this.splitContainer1.Panel1.Controls.Add(this.chkLogOutMessage);
            this.splitContainer1.Panel1.Controls.Add(this.chkAsync);
            this.splitContainer1.Panel1.Controls.Add(this.lblQueueType);
            this.splitContainer1.Panel1.Controls.Add(this.cbxQueueType);
            this.splitContainer1.Panel1.Controls.Add(this.txtCustHistViewName);
            this.splitContainer1.Panel1.Controls.Add(this.txtCustViewName);
            this.splitContainer1.Panel1.Controls.Add(this.lblCustomHistViewName);
            this.splitContainer1.Panel1.Controls.Add(this.lblCustomViewName);
            this.splitContainer1.Panel1.Controls.Add(this.nudMaxRetry);
            this.splitContainer1.Panel1.Controls.Add(this.lblMaxRetry);
            this.splitContainer1.Panel1.Controls.Add(this.chkActive);
            this.splitContainer1.Panel1.Controls.Add(this.lblFIFO);
            this.splitContainer1.Panel1.Controls.Add(this.cboFIFO);
            this.splitContainer1.Panel1.Controls.Add(this.btnReset);
            this.splitContainer1.Panel1.Controls.Add(this.btnRemoveEvent);
            this.splitContainer1.Panel1.Controls.Add(this.chkTemplate);
            this.splitContainer1.Panel1.Controls.Add(this.btnRemoveTrans);
            this.splitContainer1.Panel1.Controls.Add(this.btnAddEvent);
            this.splitContainer1.Panel1.Controls.Add(this.grbTitle);
            this.splitContainer1.Panel1.Controls.Add(this.label4);
            this.splitContainer1.Panel1.Controls.Add(this.txtSelTransName);
            this.splitContainer1.Panel1.Controls.Add(this.btnAddTrans);
            this.splitContainer1.Panel1.Controls.Add(this.lstEvents);
            this.splitContainer1.Panel1.Controls.Add(this.label3);
            this.splitContainer1.Panel1.Controls.Add(this.lstActive);
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.flowLayoutPanel1);
            this.splitContainer1.Panel2.Controls.Add(this.label1);
            this.splitContainer1.Panel2.Controls.Add(this.txtStoredProcedure);
            this.splitContainer1.Panel2.Controls.Add(this.btnDefaultFilter);
            this.splitContainer1.Panel2.Controls.Add(this.btnCheckSyntax);
            this.splitContainer1.Panel2.Controls.Add(this.rtbAdvancedFilter);
            this.splitContainer1.Panel2.Controls.Add(this.chkAdvanced);
            this.splitContainer1.Size = new System.Drawing.Size(668, 572);
            this.splitContainer1.SplitterDistance = 333;
            this.splitContainer1.TabIndex = 1;
            // 
            // chkLogOutMessage
            // 
            this.chkLogOutMessage.AutoSize = true;
            this.chkLogOutMessage.Location = new System.Drawing.Point(521, 35);
            this.chkLogOutMessage.Name = "chkLogOutMessage";
            this.chkLogOutMessage.Size = new System.Drawing.Size(140, 17);
            this.chkLogOutMessage.TabIndex = 21;
            this.chkLogOutMessage.Text = "Log Outbound Message";
            this.chkLogOutMessage.UseVisualStyleBackColor = true;
            this.chkLogOutMessage.CheckedChanged += new System.EventHandler(this.chkLogOutMessage_CheckedChanged);
            // 
            // chkAsync
            // 
            this.chkAsync.AccessibleName = "Studio.Configuration.Queues.Async";
            this.chkAsync.AutoSize = true;
            this.chkAsync.Location = new System.Drawing.Point(411, 35);
            this.chkAsync.Name = "chkAsync";
            this.chkAsync.Size = new System.Drawing.Size(93, 17);
            this.chkAsync.TabIndex = 20;
            this.chkAsync.Text = "Asynchronous";
            this.chkAsync.UseVisualStyleBackColor = true;
            this.chkAsync.CheckedChanged += new System.EventHandler(this.chkActive_CheckedChanged);
            // 
            // lblQueueType
            // 
            this.lblQueueType.AutoSize = true;
            this.lblQueueType.Location = new System.Drawing.Point(518, 191);
            this.lblQueueType.Name = "lblQueueType";
            this.lblQueueType.Size = new System.Drawing.Size(126, 13);
            this.lblQueueType.TabIndex = 19;
            this.lblQueueType.Text = "Specialized Queue Type:";
            // 
            // cbxQueueType
            // 
            this.cbxQueueType.FormattingEnabled = true;
            this.cbxQueueType.Items.AddRange(new object[] {
            "{none}",
            "EMAIL",
            "FAX",
            "PRINT"});
            this.cbxQueueType.Location = new System.Drawing.Point(521, 207);
            this.cbxQueueType.Name = "cbxQueueType";
            this.cbxQueueType.Size = new System.Drawing.Size(134, 21);
            this.cbxQueueType.TabIndex = 18;
            this.cbxQueueType.SelectedIndexChanged += new System.EventHandler(this.cbxQueueType_SelectedIndexChanged);
            // 
            // txtCustHistViewName
            // 
            this.txtCustHistViewName.Location = new System.Drawing.Point(521, 305);
            this.txtCustHistViewName.Name = "txtCustHistViewName";
            this.txtCustHistViewName.Size = new System.Drawing.Size(134, 20);
            this.txtCustHistViewName.TabIndex = 17;
            this.txtCustHistViewName.TextChanged += new System.EventHandler(this.txtCustHistViewName_TextChanged);
            // 
            // txtCustViewName
            // 
            this.txtCustViewName.Location = new System.Drawing.Point(521, 257);
            this.txtCustViewName.Name = "txtCustViewName";
            this.txtCustViewName.Size = new System.Drawing.Size(134, 20);
            this.txtCustViewName.TabIndex = 16;
            this.txtCustViewName.TextChanged += new System.EventHandler(this.txtCustViewName_TextChanged);
            // 
            // lblCustomHistViewName
            // 
            this.lblCustomHistViewName.AutoSize = true;
            this.lblCustomHistViewName.Location = new System.Drawing.Point(518, 289);
            this.lblCustomHistViewName.Name = "lblCustomHistViewName";
            this.lblCustomHistViewName.Size = new System.Drawing.Size(137, 13);
            this.lblCustomHistViewName.TabIndex = 15;
            this.lblCustomHistViewName.Text = "Custom History View Name:";
            // 
            // lblCustomViewName
            // 
            this.lblCustomViewName.AutoSize = true;
            this.lblCustomViewName.Location = new System.Drawing.Point(518, 241);
            this.lblCustomViewName.Name = "lblCustomViewName";
            this.lblCustomViewName.Size = new System.Drawing.Size(102, 13);
            this.lblCustomViewName.TabIndex = 14;
            this.lblCustomViewName.Text = "Custom View Name:";
            // 
            // nudMaxRetry
            // 
            this.nudMaxRetry.Location = new System.Drawing.Point(521, 158);
            this.nudMaxRetry.Name = "nudMaxRetry";
            this.nudMaxRetry.Size = new System.Drawing.Size(52, 20);
            this.nudMaxRetry.TabIndex = 13;
            this.nudMaxRetry.ValueChanged += new System.EventHandler(this.nudMaxRetry_ValueChanged);
            // 
            // lblMaxRetry
            // 
            this.lblMaxRetry.AutoSize = true;
            this.lblMaxRetry.Location = new System.Drawing.Point(518, 142);
            this.lblMaxRetry.Name = "lblMaxRetry";
            this.lblMaxRetry.Size = new System.Drawing.Size(53, 13);
            this.lblMaxRetry.TabIndex = 12;
            this.lblMaxRetry.Text = "Max retry:";
            // 
            // chkActive
            // 
            this.chkActive.AutoSize = true;
            this.chkActive.Location = new System.Drawing.Point(232, 35);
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
            this.lblFIFO.Location = new System.Drawing.Point(518, 92);
            this.lblFIFO.Name = "lblFIFO";
            this.lblFIFO.Size = new System.Drawing.Size(65, 13);
            this.lblFIFO.TabIndex = 11;
            this.lblFIFO.Text = "FIFO option:";
            // 
            // cboFIFO
            // 
            this.cboFIFO.AllowDefaultsToAddInactiveItems = true;
            this.cboFIFO.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFIFO.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboFIFO.FormattingEnabled = true;
            this.cboFIFO.Location = new System.Drawing.Point(521, 108);
            this.cboFIFO.Name = "cboFIFO";
            this.cboFIFO.Size = new System.Drawing.Size(134, 21);
            this.cboFIFO.TabIndex = 10;
            this.cboFIFO.SelectedIndexChanged += new System.EventHandler(this.cboFIFO_SelectedIndexChanged);
            // 
            // chkTemplate
            // 
            this.chkTemplate.AccessibleName = "Studio.Configuration.Queues.Template";
            this.chkTemplate.AutoSize = true;
            this.chkTemplate.Location = new System.Drawing.Point(326, 35);
            this.chkTemplate.Name = "chkTemplate";
            this.chkTemplate.Size = new System.Drawing.Size(70, 17);
            this.chkTemplate.TabIndex = 7;
            this.chkTemplate.Text = "Template";
            this.chkTemplate.UseVisualStyleBackColor = true;
            this.chkTemplate.CheckedChanged += new System.EventHandler(this.chkTemplate_CheckedChanged);
            // 
            // btnRemoveTrans
            // 
            this.btnRemoveTrans.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRemoveTrans.Location = new System.Drawing.Point(88, 304);
            this.btnRemoveTrans.Name = "btnRemoveTrans";
            this.btnRemoveTrans.Size = new System.Drawing.Size(68, 23);
            this.btnRemoveTrans.TabIndex = 7;
            this.btnRemoveTrans.Text = "Remove";
            this.btnRemoveTrans.UseVisualStyleBackColor = true;
            this.btnRemoveTrans.Click += new System.EventHandler(this.btnRemoveTransaction_Click);
            // 
            // grbTitle
            // 
            this.grbTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grbTitle.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            appearance1.FontData.BoldAsString = "True";
            appearance1.FontData.Name = "Tahoma";
            appearance1.FontData.SizeInPoints = 11F;
            appearance1.ForeColor = System.Drawing.Color.Black;
            this.grbTitle.HeaderAppearance = appearance1;
            this.grbTitle.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopOutsideBorder;
            this.grbTitle.Location = new System.Drawing.Point(3, 4);
            this.grbTitle.Name = "grbTitle";
            this.grbTitle.Size = new System.Drawing.Size(652, 26);
            this.grbTitle.TabIndex = 9;
            this.grbTitle.Tag = "Queue: {0}";
            this.grbTitle.Text = "Queue: {0}";
            // 
            // btnAddTrans
            // 
            this.btnAddTrans.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddTrans.Location = new System.Drawing.Point(14, 304);
            this.btnAddTrans.Name = "btnAddTrans";
            this.btnAddTrans.Size = new System.Drawing.Size(68, 23);
            this.btnAddTrans.TabIndex = 6;
            this.btnAddTrans.Text = "Add";
            this.btnAddTrans.UseVisualStyleBackColor = true;
            this.btnAddTrans.Click += new System.EventHandler(this.btnAddTransaction_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.rbCustomFilter);
            this.flowLayoutPanel1.Controls.Add(this.rbXPathInc);
            this.flowLayoutPanel1.Controls.Add(this.rbXPathExc);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(14, 30);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(490, 26);
            this.flowLayoutPanel1.TabIndex = 13;
            // 
            // rbCustomFilter
            // 
            this.rbCustomFilter.AutoSize = true;
            this.rbCustomFilter.Checked = true;
            this.rbCustomFilter.Location = new System.Drawing.Point(3, 3);
            this.rbCustomFilter.Name = "rbCustomFilter";
            this.rbCustomFilter.Size = new System.Drawing.Size(109, 17);
            this.rbCustomFilter.TabIndex = 3;
            this.rbCustomFilter.TabStop = true;
            this.rbCustomFilter.Text = "Custom Filter Text";
            this.rbCustomFilter.UseVisualStyleBackColor = true;
            this.rbCustomFilter.CheckedChanged += new System.EventHandler(this.rbCustomFilter_CheckedChanged);
            this.rbCustomFilter.Click += new System.EventHandler(this.rbCustomFilter_Click);
            // 
            // rbXPathInc
            // 
            this.rbXPathInc.AutoSize = true;
            this.rbXPathInc.Location = new System.Drawing.Point(118, 3);
            this.rbXPathInc.Name = "rbXPathInc";
            this.rbXPathInc.Size = new System.Drawing.Size(127, 17);
            this.rbXPathInc.TabIndex = 4;
            this.rbXPathInc.TabStop = true;
            this.rbXPathInc.Text = "X-Path Inclusion Filter";
            this.rbXPathInc.UseVisualStyleBackColor = true;
            this.rbXPathInc.CheckedChanged += new System.EventHandler(this.rbXPathInc_CheckedChanged);
            this.rbXPathInc.Click += new System.EventHandler(this.rbXPathInc_Click);
            // 
            // rbXPathExc
            // 
            this.rbXPathExc.AutoSize = true;
            this.rbXPathExc.Location = new System.Drawing.Point(251, 3);
            this.rbXPathExc.Name = "rbXPathExc";
            this.rbXPathExc.Size = new System.Drawing.Size(130, 17);
            this.rbXPathExc.TabIndex = 5;
            this.rbXPathExc.TabStop = true;
            this.rbXPathExc.Text = "X-Path Exclusion Filter";
            this.rbXPathExc.UseVisualStyleBackColor = true;
            this.rbXPathExc.CheckedChanged += new System.EventHandler(this.rbXPathExc_CheckedChanged);
            this.rbXPathExc.Click += new System.EventHandler(this.rbXPathExc_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(15, 5);
            this.label1.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 20);
            this.label1.TabIndex = 12;
            this.label1.Text = "Filtering Stored Procedure:";
            // 
            // txtStoredProcedure
            // 
            this.txtStoredProcedure.Location = new System.Drawing.Point(183, 3);
            this.txtStoredProcedure.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.txtStoredProcedure.Name = "txtStoredProcedure";
            this.txtStoredProcedure.Size = new System.Drawing.Size(204, 20);
            this.txtStoredProcedure.TabIndex = 7;
            this.txtStoredProcedure.TextChanged += new System.EventHandler(this.txtStoredProcedure_TextChanged);
            // 
            // btnDefaultFilter
            // 
            this.btnDefaultFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDefaultFilter.Enabled = false;
            this.btnDefaultFilter.Location = new System.Drawing.Point(433, 207);
            this.btnDefaultFilter.Name = "btnDefaultFilter";
            this.btnDefaultFilter.Size = new System.Drawing.Size(105, 23);
            this.btnDefaultFilter.TabIndex = 6;
            this.btnDefaultFilter.Text = "Default Filter";
            this.btnDefaultFilter.UseVisualStyleBackColor = true;
            this.btnDefaultFilter.Click += new System.EventHandler(this.btnDefaultFilter_Click);
            // 
            // btnCheckSyntax
            // 
            this.btnCheckSyntax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheckSyntax.Enabled = false;
            this.btnCheckSyntax.Location = new System.Drawing.Point(544, 207);
            this.btnCheckSyntax.Name = "btnCheckSyntax";
            this.btnCheckSyntax.Size = new System.Drawing.Size(111, 23);
            this.btnCheckSyntax.TabIndex = 2;
            this.btnCheckSyntax.Text = "Check Syntax";
            this.btnCheckSyntax.UseVisualStyleBackColor = true;
            this.btnCheckSyntax.Click += new System.EventHandler(this.btnCheckSyntax_Click);
            // 
            // rtbAdvancedFilter
            // 
            this.rtbAdvancedFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbAdvancedFilter.CaseSensitive = true;
            this.rtbAdvancedFilter.Enabled = false;
            this.rtbAdvancedFilter.FilterAutoComplete = true;
            this.rtbAdvancedFilter.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbAdvancedFilter.Location = new System.Drawing.Point(14, 57);
            this.rtbAdvancedFilter.MaxUndoRedoSteps = 50;
            this.rtbAdvancedFilter.Name = "rtbAdvancedFilter";
            this.rtbAdvancedFilter.Size = new System.Drawing.Size(641, 144);
            this.rtbAdvancedFilter.TabIndex = 1;
            this.rtbAdvancedFilter.Text = "";
            this.rtbAdvancedFilter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rtbAdvancedFilter_KeyDown);
            this.rtbAdvancedFilter.Leave += new System.EventHandler(this.rtbAdvancedFilter_Leave);
            // 
            // chkAdvanced
            // 
            this.chkAdvanced.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkAdvanced.AutoSize = true;
            this.chkAdvanced.Location = new System.Drawing.Point(510, 3);
            this.chkAdvanced.Name = "chkAdvanced";
            this.chkAdvanced.Size = new System.Drawing.Size(145, 17);
            this.chkAdvanced.TabIndex = 0;
            this.chkAdvanced.Text = "Custom Transaction Filter";
            this.chkAdvanced.UseVisualStyleBackColor = true;
            this.chkAdvanced.CheckedChanged += new System.EventHandler(this.chkAdvanced_CheckedChanged);
            // 
            // QueueConfigScreen
            // 
            this.AccessibleName = "Studio.Interfacing.Queues";
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.splitContainer1);
            this.DisplayIndex = 1000;
            this.DisplayName = "Queues";
            this.DisplayNameSingular = "Queues";
            this.GroupName = "Interfacing";
            this.IconImage = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.PublicQueue;
            this.Name = "QueueConfigScreen";
            this.ShowInSolutionExplorer = true;
            this.ShowOuputPanel = true;
            this.Size = new System.Drawing.Size(668, 572);
            this.Suffix = "MQ";
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.QueueConfigScreen_Layout);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxRetry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbTitle)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        // Required designer variable.
        private IContainer components = null;
        /// <summary>
        /// Sorted, so its order can differ from the hashtable order Save uses.
        /// </summary>
        private ListBox lstActive;
        private SplitContainer splitContainer1;
        private Button btnReset;
        private ToolTip toolTip1;
        private Label label2;
        private CheckBox chkAdvanced;
        /// <summary>
        /// Shared by the three filter texts; the checked radio button chooses which one it shows.
        /// </summary>
        private SyntaxHighlightingTextBox rtbAdvancedFilter;
        private Button btnCheckSyntax;
        private Button btnRemoveEvent;
        private Button btnAddEvent;
        private Label label4;
        /// <summary>
        /// Read-only; its text is the key into the filter hashtable for the event list below.
        /// </summary>
        private TextBox txtSelTransName;
        private ListBox lstEvents;
        private Label label3;
        private CheckBox chkTemplate;
        private Infragistics.Win.Misc.UltraGroupBox grbTitle;
        private Button btnRemoveTrans;
        private Button btnAddTrans;
        private RadioButton rbXPathExc;
        private RadioButton rbXPathInc;
        private RadioButton rbCustomFilter;
        private Button btnDefaultFilter;
        private Label lblFIFO;
        /// <summary>
        /// Bound to mFIFOstrings in the constructor.
        /// </summary>
        private Combobox cboFIFO;
        private CheckBox chkActive;
        private TextBox txtStoredProcedure;
        private Label label1;
        private FlowLayoutPanel flowLayoutPanel1;
        private Label lblMaxRetry;
        private NumericUpDown nudMaxRetry;
        private Label lblCustomHistViewName;
        private Label lblCustomViewName;
        private TextBox txtCustHistViewName;
        private TextBox txtCustViewName;
        private Label lblQueueType;
        /// <summary>
        /// Index 0 means no specialized queue type.
        /// </summary>
        private ComboBox cbxQueueType;
        private CheckBox chkAsync;
        private CheckBox chkLogOutMessage;
        #endregion
    }
}
