/*
 * Exercises the interfacing screens through their controls: queues, the queue and event managers,
 * the event regenerator, immediate feedback queues and the R2I engine. Results are then checked
 * through the service's queue and event calls, or directly in the database with Sql. Grids that
 * load in the background are awaited with Loaded and Pump. These keep the Windows Forms message
 * loop running until the private mbInProgress flag clears and the wanted rows appear, and fail
 * after 20 seconds. Dialogs and message boxes are handled by callbacks passed to TestSupport, and
 * Open and NewItem turn an unexpected dialog, or an exception in the New dialog, into a failed
 * assertion rather than a hang.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using Npgsql;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.DataWindow.DataWindowBase.CustomControls;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ExternalSystems.R2Interface;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.MessageQueue;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WSTestClientSimulation;
using Velneto.RISr2.DataWindow.FormDesigner.Forms;
using Velneto.RISr2.DataWindow.FormDesigner.ToolWindows;
using Xunit;

namespace Velneto.RISr2.DataWindow.FormDesigner.Tests
{
    public class InterfacingTests
    {
        /// <summary>
        /// Milliseconds from the clock's ticks (10,000 per millisecond), keeping the last eight
        /// digits: ticks of 638400123456789012 give 63840012345678 ms and the suffix "12345678".
        /// Each run therefore names fresh queues.
        /// </summary>
        private static readonly string msSuffix = (DateTime.Now.Ticks / 10000 % 100000000).ToString();

        private static ServiceWse Server
        {
            // The data store instance is cast to the service class to reach its queue and event
            // calls.
            get { return (ServiceWse)RISDataStore.getInstance(); }
        }

        [Fact]
        public void ANewQueueIsSavedWithItsTransactionsEventsAndCustomFilter()
        {
            string name = "QT" + msSuffix;
            ContentAreaBase screen = NewItem("Queues", name);
            // The transaction dialog's list takes several selections; both transactions are added
            // with a single OK.
            TestSupport.WhileDialogsOpen(() => TestSupport.Field<Button>(screen, "btnAddTrans").PerformClick(), form =>
            {
                ListBox offered = TestSupport.Find<ListBox>(form, "lstEvents");
                offered.SelectedItems.Add("OrderScheduled");
                offered.SelectedItems.Add("ReportDictated");
                TestSupport.Find<Button>(form, "btnOK").PerformClick();
                return true;
            });
            // Selecting a transaction fills the event list with its events; OrderScheduled is then
            // removed from ReportDictated only.
            Pick(TestSupport.Field<ListBox>(screen, "lstActive"), "ReportDictated");
            Pick(TestSupport.Field<ListBox>(screen, "lstEvents"), "OrderScheduled");
            TestSupport.Field<Button>(screen, "btnRemoveEvent").PerformClick();
            TestSupport.Field<CheckBox>(screen, "chkAdvanced").Checked = true;

            Assert.True(TestSupport.MainWindow.Save());
            // The saved configuration is read back by name from the service.
            QueueConfiguration saved = Server.GetQueues().Single(q => q.Name == name);
            Assert.Equal(new object[] { "OrderScheduled", "ReportDictated" }, saved.TransactionTypes.OrderBy(t => t));
            // Event filters are kept in a list parallel to TransactionTypes, so the transaction's
            // index picks out its filter.
            string[] events = (string[])saved.EventFiltersForTransactionTypes[Array.IndexOf(saved.TransactionTypes, "ReportDictated")];
            // A newly added transaction is expected to start with every event type; removing one
            // leaves exactly one fewer.
            Assert.Equal(Enum.GetNames(typeof(EventType)).Length - 1, events.Length);
            Assert.DoesNotContain("OrderScheduled", events);
            Assert.True(saved.IsCustomFilterEnabled);
            // The saved queue also appears under the explorer's first root node.
            Assert.Contains(TestSupport.Field<SolutionExplorer>(TestSupport.MainWindow, "solutionExplorer1").treeView1.Nodes[0].Nodes.Cast<TreeNode>(),
                n => n.Text == name);
        }

        [Fact]
        public void AQueueWithoutATypeIsSavedAgainAfterItIsReopened()
        {
            string name = "QN" + msSuffix;
            NewItem("Queues", name);
            Assert.True(TestSupport.MainWindow.Save());
            TestSupport.MainWindow.CloseTab();
            SolutionExplorer explorer = TestSupport.Field<SolutionExplorer>(TestSupport.MainWindow, "solutionExplorer1");
            // Reopens the saved queue through the explorer's Open menu item; a queue saved without
            // a type shows {none}.
            explorer.treeView1.SelectedNode = explorer.treeView1.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == name);
            TestSupport.Field<ToolStripMenuItem>(explorer, "openToolStripMenuItem").PerformClick();
            ContentAreaBase screen = TestSupport.MainWindow.ActiveContentArea;

            Assert.Equal("{none}", TestSupport.Field<ComboBox>(screen, "cbxQueueType").Text);
            TestSupport.Field<CheckBox>(screen, "chkAsync").Checked = true;
            // Saving the reopened queue must succeed and show no message box at all.
            Assert.Empty(TestSupport.AnswerMessages(() => Assert.True(TestSupport.MainWindow.Save())));
            Assert.Equal("Y", Server.GetQueues().Single(q => q.Name == name).ASYNC_QUEUE);
        }

        [Fact]
        public void CheckSyntaxErrorsAreClickableAndStopTheSaveAsDoesATransactionWithoutEvents()
        {
            string name = "QS" + msSuffix;
            MainShell shell = TestSupport.MainWindow;
            ContentAreaBase screen = NewItem("Queues", name);
            TestSupport.Field<CheckBox>(screen, "chkAdvanced").Checked = true;
            RichTextBox filter = TestSupport.Field<RichTextBox>(screen, "rtbAdvancedFilter");
            filter.Text = "public bool IsValid(TransactionType transactionType, DataSetContainer data, EventDetail dsEvent)\r\n{\r\n    return tru;\r\n}";
            // The Leave handler is invoked directly so that the screen takes the typed filter
            // before Check Syntax runs.
            TestSupport.Invoke(screen, "rtbAdvancedFilter_Leave", filter, EventArgs.Empty);
            TestSupport.Field<Button>(screen, "btnCheckSyntax").PerformClick();

            Assert.StartsWith("(3,12): error CS0103", shell.OutputWindow.RichTextBox.Text);
            // A click near the top left of the output lands on the error line and moves the
            // filter's cursor; the assertion fixes it two characters before tru in the filter's
            // own text.
            TestSupport.Invoke(shell.OutputWindow, "RichTextBox_MouseClick", shell.OutputWindow.RichTextBox, new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
            Assert.Equal(filter.Text.IndexOf("tru;") - 2, filter.SelectionStart);

            // Wait keeps the loop running so that the refusal's message box appears while messages
            // are still being answered.
            List<string> messages = TestSupport.AnswerMessages(() =>
            {
                Assert.False(shell.Save());
                Wait(1000);
            });
            Assert.StartsWith("Unable to save due to the following errors:", messages.Single());
            Assert.DoesNotContain(Server.GetQueues(), q => q.Name == name);

            // Restoring the default filter removes the compile error, so the next refusal can come
            // only from the event check.
            TestSupport.Field<Button>(screen, "btnDefaultFilter").PerformClick();
            TestSupport.WhileDialogsOpen(() => TestSupport.Field<Button>(screen, "btnAddTrans").PerformClick(), form =>
            {
                TestSupport.Find<ListBox>(form, "lstEvents").SelectedItems.Add("StudyArrived");
                TestSupport.Find<Button>(form, "btnOK").PerformClick();
                return true;
            });
            Pick(TestSupport.Field<ListBox>(screen, "lstActive"), "StudyArrived");
            ListBox events = TestSupport.Field<ListBox>(screen, "lstEvents");
            // Selects every event of StudyArrived so that the removal leaves the transaction with
            // none.
            for (int i = 0; i < events.Items.Count; i++)
            {
                events.SetSelected(i, true);
            }
            TestSupport.Field<Button>(screen, "btnRemoveEvent").PerformClick();
            messages = TestSupport.AnswerMessages(() => Assert.False(shell.Save()));

            Assert.Equal(new[] { "You are required to specfiy at least one event for the StudyArrived transaction." }, messages);
            Assert.DoesNotContain(Server.GetQueues(), q => q.Name == name);
            // No answers the closing prompt, so nothing of the refused queue is saved.
            TestSupport.AnswerMessages(() => shell.CloseTab(), "No");
        }

        [Fact]
        public void QueuesAreRenamedAndDeletedFromTheExplorerButAuditIsKept()
        {
            string name = "QR" + msSuffix;
            // Creates this run's queue and AUDIT only when they are missing, since AUDIT may
            // already exist from earlier runs.
            foreach (string queue in new[] { name, "AUDIT" }.Where(n => !Server.GetQueues().Any(q => q.Name == n)))
            {
                Server.UpdateQueueConfiguration(new QueueConfiguration { Name = queue, IsActive = true, FifoOption = "FIFO", TransactionTypes = new object[0] });
            }
            Open("Queues");
            SolutionExplorer explorer = TestSupport.Field<SolutionExplorer>(TestSupport.MainWindow, "solutionExplorer1");
            TestSupport.MainWindow.RefreshSolutionExplorer(explorer.GetCurrentCab());

            TreeNode node = explorer.treeView1.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == name);
            // The label-edit handler is invoked directly with the new name and renames the queue
            // on the server.
            TestSupport.Invoke(explorer, "treeView1_AfterLabelEdit", explorer.treeView1, new NodeLabelEditEventArgs(node, name + "X"));
            Assert.Contains(Server.GetQueues(), q => q.Name == name + "X");
            Assert.DoesNotContain(Server.GetQueues(), q => q.Name == name);

            TestSupport.MainWindow.RefreshSolutionExplorer(explorer.GetCurrentCab());
            foreach (string queue in new[] { "AUDIT", name + "X" })
            {
                explorer.treeView1.SelectedNode = explorer.treeView1.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == queue);
                // Yes confirms each delete; AUDIT is still expected to remain after its confirmed
                // delete.
                TestSupport.AnswerMessages(() => TestSupport.Field<ToolStripMenuItem>(explorer, "deleteToolStripMenuItem").PerformClick(), "Yes");
            }
            Assert.Contains(Server.GetQueues(), q => q.Name == "AUDIT");
            Assert.DoesNotContain(Server.GetQueues(), q => q.Name == name + "X");
        }

        [Fact]
        public void QueueEntriesAreBlockedUnblockedCancelledAndRerunOnce()
        {
            string name = "QM" + msSuffix;
            ContentAreaBase screen;
            // Two entries, so one can be cancelled while the other stays shown.
            UltraGrid grid = ShowQueue(name, 2, out screen);

            grid.ActiveRow = grid.Rows[0];
            grid.Rows[0].Selected = true;
            string details = null;
            // The double-click arguments have no public constructor and are built through the
            // non-public one; the dialog's text boxes are joined so the check can find the
            // transaction name and order data in them.
            TestSupport.WhileDialogsOpen(() => TestSupport.Invoke(screen, "gridQueueEvents_DoubleClickRow", grid, Activator.CreateInstance(typeof(DoubleClickRowEventArgs),
                BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { grid.Rows[0] }, null)), form =>
            {
                details = string.Join("\n", Descendants(form).OfType<TextBox>().Select(t => t.Text));
                form.Close();
                return true;
            });
            Assert.Contains("ReportDistributed", details);
            Assert.Contains("<ORDER_KEY>", details);
            TestSupport.AnswerMessages(() => TestSupport.Field<Button>(screen, "btnBlock").PerformClick(), "Yes");
            // Keys come back as decimals; the blocked flag is read from the server entry that
            // matches the first grid row.
            Assert.Equal("Y", Entries(name).Single(r => (decimal)r["EVENT_QUEUE_KEY"] == (decimal)grid.Rows[0].Cells["EVENT_QUEUE_KEY"].Value)["BLOCKED"]);
            // The grid reloads in the background, so the wait also requires the blocked flag to
            // show in it.
            Loaded(screen, grid, 2, () => grid.Rows.Any(r => (string)r.Cells["BLOCKED"].Value == "Y"));
            TestSupport.Field<Button>(screen, "btnUnblockAll").PerformClick();
            Assert.All(Entries(name), r => Assert.Equal("N", r["BLOCKED"]));
            Loaded(screen, grid, 2, () => grid.Rows.All(r => (string)r.Cells["BLOCKED"].Value == "N"));

            grid.Selected.Rows.Clear();
            grid.Rows[1].Selected = true;
            // Cancels the second entry, leaving one on the server and in the grid.
            TestSupport.AnswerMessages(() => TestSupport.Field<Button>(screen, "btnCancel").PerformClick(), "Yes");
            Assert.Single(Entries(name));
            Loaded(screen, grid, 1);
            TestSupport.Field<Button>(screen, "btnHistory").PerformClick();
            // The history view is recognised by its history key column.
            Loaded(screen, grid, 1, () => grid.DisplayLayout.Bands[0].Columns.Exists("EVENT_QUEUE_HISTORY_KEY"));
            grid.Rows[0].Selected = true;
            // Rerunning the history entry puts it back in the active queue, which makes two
            // entries again.
            TestSupport.AnswerMessages(() => TestSupport.Field<Button>(screen, "btnRerun").PerformClick(), "Yes");
            Assert.Equal(2, Entries(name).Length);
            Loaded(screen, grid, 1);
            grid.Rows[0].Selected = true;
            // A second rerun of the same history entry is refused with an OK message and adds
            // nothing.
            List<string> messages = TestSupport.AnswerMessages(() => TestSupport.Field<Button>(screen, "btnRerun").PerformClick(), "Yes", "OK");

            Assert.Equal("Message has already been moved to the active queue.", messages.Last());
            Assert.Equal(2, Entries(name).Length);
            TestSupport.AnswerMessages(() => TestSupport.MainWindow.CloseTab(), "No");
        }

        [Fact]
        public void TheColumnPickerShowsAndHidesAQueueColumn()
        {
            ContentAreaBase screen;
            UltraGrid grid = ShowQueue("QC" + msSuffix, 1, out screen);
            // The grid is expected to host a single DataGridView, whose columns the picker
            // changes.
            DataGridView view = grid.Controls.OfType<DataGridView>().Single();
            foreach (bool shown in new[] { true, false })
            {
                TestSupport.WhileDialogsOpen(() => TestSupport.Invoke(screen, "columnPickerMenuItem_Click", null, EventArgs.Empty), form =>
                {
                    CheckedListBox columns = Descendants(form).OfType<CheckedListBox>().Single();
                    // The picker lists columns by header text; Event Key is checked on the first
                    // pass and unchecked on the second.
                    columns.SetItemChecked(columns.Items.Cast<object>().ToList().FindIndex(c => c.ToString() == "Event Key"), shown);
                    form.Close();
                    return true;
                });
                Application.DoEvents();
                DataGridViewColumn column = view.Columns["EVENT_KEY"];
                // A column counts as shown when it is visible and at least as wide as its header
                // text, measured in the view's font.
                Assert.Equal(shown, column.Visible && column.Width >= TextRenderer.MeasureText(column.HeaderText, view.Font).Width);
            }
            TestSupport.AnswerMessages(() => TestSupport.MainWindow.CloseTab(), "No");
        }

        [Fact]
        public void AnEventsQueuedStatusChangeIsSaved()
        {
            // Inserts an event in the errored state with exception text, and gets its new key
            // through the returning clause as the scalar result.
            decimal key = Convert.ToDecimal(Sql("insert into event (event_key, event_name, event_datetime, queued, queueing_exception, data) " +
                "values (nextval('event_seq'), 'OrderUpdated', localtimestamp, 'E', 'Queue filter failed', @p0) returning event_key", Encoding.UTF8.GetBytes("<EVENT/>")));
            ContentAreaBase screen = Open("Events Manager");
            UltraGrid grid = TestSupport.Field<UltraGrid>(screen, "ugErrored");
            UltraGridRow row = grid.Rows.Single(r => Convert.ToDecimal(r.Cells["EVENT_KEY"].Value) == key);

            grid.ActiveRow = row;
            row.Cells["QUEUED"].Value = "N";
            // The cell-change handler is invoked directly, with arguments built through their
            // non-public constructor, so the screen registers the edit before the save.
            TestSupport.Invoke(screen, "ugErrored_CellChange", grid,
                Activator.CreateInstance(typeof(CellEventArgs), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { row.Cells["QUEUED"] }, null));
            Assert.True(TestSupport.MainWindow.Save());

            Assert.Equal("N", Server.getEventByID(key).EVENT[0].QUEUED);
        }

        [Fact]
        public void FoundEventsAreRegeneratedAndAnOverlongRangeOrABadFilterIsRefused()
        {
            decimal order;
            DateTime start;
            ContentAreaBase screen = RegeneratorForANewOrder(out order, out start);
            VelnetoDateTimePicker from = TestSupport.Field<VelnetoDateTimePicker>(screen, "fromDate");
            VelnetoDateTimePicker to = TestSupport.Field<VelnetoDateTimePicker>(screen, "toDate");
            TextBox value = TestSupport.Field<TextBox>(screen, "extraFilterValue");
            Button search = TestSupport.Field<Button>(screen, "searchBtn");

            // From 40 days before to one day after the start spans 41 days, which is over the
            // 30-day limit.
            to.Value = start.Date.AddDays(1);
            from.Value = start.Date.AddDays(-40);
            Assert.Equal(new[] { "The date criterion range is limited to 30 days. Please change the date range and then try again." },
                TestSupport.AnswerMessages(() => search.PerformClick()));
            from.Value = start.Date;
            value.Text = "abc";
            // "abc" cannot be parsed as an order key, so the search is refused.
            TestSupport.Field<Button>(screen, "addFilterBtn").PerformClick();
            Assert.Equal(new[] { "Failed to parse filter value of column ORDER_KEY. Make sure values entered match the column type." },
                TestSupport.AnswerMessages(() => search.PerformClick()));
            // Replaces the bad value in the filter grid with the real order key, after which the
            // search finds only that order.
            TestSupport.Field<DataGridView>(screen, "grdFilterValues").Rows[0].Cells["Value"].Value = order.ToString();
            search.PerformClick();
            UltraGrid grid = TestSupport.Field<UltraGrid>(screen, "gridEvents");
            Assert.Equal(new[] { order }, grid.Rows.Select(r => Convert.ToDecimal(r.Cells["ORDER_KEY"].Value)).ToArray());

            // ReportUpdated events are counted beforehand to show that regeneration adds exactly
            // one.
            long before = Convert.ToInt64(Sql("select count(*) from event where event_name = 'ReportUpdated'"));
            TestSupport.Field<Button>(screen, "btnCheckAll").PerformClick();
            List<string> messages = TestSupport.AnswerMessages(() =>
            {
                TestSupport.Field<Button>(screen, "btnRegenerate").PerformClick();
                // Regeneration runs in the background; the wait ends when the flag clears and the
                // button is enabled again, and Wait then lets the result message box appear.
                Pump(() => !TestSupport.Field<bool>(screen, "mbInProgress") && TestSupport.Field<Button>(screen, "btnRegenerate").Enabled);
                Wait(500);
            });

            Assert.Equal(new[] { "All selected events regenerated successfully." }, messages);
            Assert.Equal(before + 1, Convert.ToInt64(Sql("select count(*) from event where event_name = 'ReportUpdated'")));
            Assert.Equal("Success", grid.Rows[0].Cells["Regeneration Status"].Value);
            TestSupport.AnswerMessages(() => TestSupport.MainWindow.CloseTab(), "No");
        }

        [Fact]
        public void AnotherEventAndTransactionChosenFromTheListsAreRegenerated()
        {
            decimal order;
            DateTime start;
            ContentAreaBase screen = RegeneratorForANewOrder(out order, out start);
            TestSupport.Field<VelnetoDateTimePicker>(screen, "toDate").Value = start.Date.AddDays(1);
            TestSupport.Field<VelnetoDateTimePicker>(screen, "fromDate").Value = start.Date;
            TestSupport.Field<TextBox>(screen, "extraFilterValue").Text = order.ToString();
            TestSupport.Field<Button>(screen, "addFilterBtn").PerformClick();
            TestSupport.Field<Button>(screen, "searchBtn").PerformClick();
            UltraGrid grid = TestSupport.Field<UltraGrid>(screen, "gridEvents");
            // Types StudyArrived into the Suggested Event cell of the data rows, so that
            // regeneration produces that event instead of the found one.
            TestSupport.Type(grid, "Suggested Event", r => r.IsDataRow, "StudyArrived", "StudyArrived");

            long before = Convert.ToInt64(Sql("select count(*) from event where event_name = 'StudyArrived'"));
            Button checkAll = TestSupport.Field<Button>(screen, "btnCheckAll");
            // Focus moves to the button before the click, away from the grid cell just typed into.
            checkAll.Focus();
            checkAll.PerformClick();
            TestSupport.AnswerMessages(() =>
            {
                TestSupport.Field<Button>(screen, "btnRegenerate").PerformClick();
                Pump(() => !TestSupport.Field<bool>(screen, "mbInProgress") && TestSupport.Field<Button>(screen, "btnRegenerate").Enabled);
                Wait(500);
            });
            // Exactly one new StudyArrived event must result from the single found event.
            Assert.Equal(before + 1, Convert.ToInt64(Sql("select count(*) from event where event_name = 'StudyArrived'")));
            TestSupport.AnswerMessages(() => TestSupport.MainWindow.CloseTab(), "No");
        }

        [Fact]
        public void OrderKeysReadFromACsvFileFindEachOfTheirOrders()
        {
            RISDataStore.getInstance().Credentials = new NetworkCredential("admin", "admin");
            // Built for its effect; the queries below then read the three newest worklist orders
            // that have a step.
            new ClientSimulator(3);
            // Joins the three newest order keys in ascending order, for example "101,102,103", the
            // same form the grid's keys are joined into below.
            string keys = (string)Sql("select string_agg(order_key::text, ',' order by order_key) from (select order_key from site_worklist " +
                "where pps_key is not null order by order_key desc limit 3) o");
            // The latest start among those orders' steps gives the day that is searched.
            DateTime start = (DateTime)Sql("select max(p.start_datetime) from pps p join site_worklist w on w.pps_key = p.pps_key " +
                "where w.order_key::text = any(string_to_array(@p0, ','))", keys);
            ContentAreaBase screen = Open("Event Regenerator");
            // Selecting all filter rows and resetting clears filters left on the screen by earlier
            // use.
            TestSupport.Field<DataGridView>(screen, "grdFilterValues").SelectAll();
            TestSupport.Field<Button>(screen, "btnResetFilter").PerformClick();
            TestSupport.Field<VelnetoDateTimePicker>(screen, "toDate").Value = start.Date.AddDays(1);
            TestSupport.Field<VelnetoDateTimePicker>(screen, "fromDate").Value = start.Date;
            ComboBox column = TestSupport.Field<ComboBox>(screen, "cbxColumnFilter");
            column.SelectedIndex = column.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == "ORDER_KEY");
            // All three keys go in as one comma-separated filter value.
            TestSupport.Field<TextBox>(screen, "extraFilterValue").Text = keys;
            TestSupport.Field<Button>(screen, "addFilterBtn").PerformClick();
            TestSupport.Field<Button>(screen, "searchBtn").PerformClick();

            UltraGrid grid = TestSupport.Field<UltraGrid>(screen, "gridEvents");
            Assert.Equal(keys, string.Join(",", grid.Rows.Select(r => Convert.ToDecimal(r.Cells["ORDER_KEY"].Value)).OrderBy(k => k)));
            TestSupport.MainWindow.CloseTab();
        }

        [Fact]
        public void AnImmediateFeedbackQueueIsSavedAndItsMessagesEditedAndBlocked()
        {
            string name = "IF" + msSuffix;
            MainShell shell = TestSupport.MainWindow;
            ContentAreaBase screen = NewItem("Immediate Feedback", name);
            UltraGrid grid = TestSupport.Field<UltraGrid>(screen, "gridQueueEvents");
            Loaded(screen, grid, 0);
            // Sets max retry and raw-message saving, then checks that both are stored in the
            // queue's configuration.
            TestSupport.Field<NumericUpDown>(screen, "nudMaxRetry").Value = 2;
            TestSupport.Field<CheckBox>(screen, "chkSaveRawMsg").Checked = true;
            Assert.True(shell.Save());
            ImmediateFeedbackConfiguration saved = Server.GetImmediateFeedbackQueue(name);
            Assert.Equal(2, saved.MaxRetry);
            Assert.True(saved.SaveRawMessage);

            // P1 unblocked and P2 blocked, each with its PID inside the XML message.
            InsertMessage(name, "P1", "N");
            InsertMessage(name, "P2", "Y");
            TestSupport.Field<Button>(screen, "btnRefresh").PerformClick();
            Loaded(screen, grid, 2);
            UltraGridRow blocked = grid.Rows.Single(r => (string)r.Cells["PID"].Value == "P2");
            blocked.Selected = true;
            // The edit replaces P2 with P20 in the message text only; the PID column keeps P2,
            // which is how the row is found again.
            EditAndUnblock(screen, "P2", "P20");
            DataRow message = Messages(name).Single(r => (string)r["PID"] == "P2");
            Assert.Equal("<ORU><PID>P20</PID></ORU>", message["MESSAGE"]);
            Assert.Equal("N", message["BLOCKED"]);

            // Waits until the grid shows the unblock before P1 is blocked.
            Loaded(screen, grid, 2, () => grid.Rows.All(r => (string)r.Cells["BLOCKED"].Value == "N"));
            grid.Rows.Single(r => (string)r.Cells["PID"].Value == "P1").Selected = true;
            TestSupport.AnswerMessages(() => TestSupport.Field<Button>(screen, "btnBlock").PerformClick(), "Yes");
            Assert.Equal("Y", Messages(name).Single(r => (string)r["PID"] == "P1")["BLOCKED"]);
            Loaded(screen, grid, 2, () => grid.Rows.Any(r => (string)r.Cells["BLOCKED"].Value == "Y"));
            grid.Selected.Rows.Clear();
            grid.Rows.Single(r => (string)r.Cells["PID"].Value == "P1").Selected = true;
            // Blocking the already blocked P1 again is refused with an OK message.
            Assert.Equal("Block failed because the event may be in process or already blocked",
                TestSupport.AnswerMessages(() => TestSupport.Field<Button>(screen, "btnBlock").PerformClick(), "Yes", "OK").Last());

            // P1 is still selected, so Cancel removes it.
            TestSupport.AnswerMessages(() => TestSupport.Field<Button>(screen, "btnCancel").PerformClick(), "Yes");
            Assert.DoesNotContain(Messages(name), r => (string)r["PID"] == "P1");
            Loaded(screen, grid, 1);
            // The History mode lists the cancelled P1; rerunning it puts it back among the queue's
            // messages.
            TestSupport.Field<ComboBox>(screen, "cbxModes").SelectedItem = "History";
            Loaded(screen, grid, 1);
            grid.Rows[0].Selected = true;
            Assert.Equal("All events were successfully re-enuqueued",
                TestSupport.AnswerMessages(() => TestSupport.Field<Button>(screen, "btnRerun").PerformClick(), "Yes", "OK").Last());
            Assert.Contains(Messages(name), r => (string)r["PID"] == "P1");
        }

        [Fact]
        public void R2IServersDevicesAndChannelsAreSavedAndTheServerIsToldToReload()
        {
            ContentAreaBase screen = Open("R2I Interface Engine");
            ToolStrip commands = TestSupport.Field<ToolStrip>(screen, "tsCommands");
            Panel detail = TestSupport.Field<Panel>(screen, "pnlDetail");
            // Port 0 lets the system choose a free port, which is read back from the listener so
            // the configured server points at it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            commands.Items["btnNewServer"].PerformClick();
            Control server = detail.Controls[0];
            TestSupport.Field<TextBox>(server, "txtName").Text = "SRV" + msSuffix;
            TestSupport.Field<TextBox>(server, "txtHost").Text = "127.0.0.1";
            // A port that is not a number makes the save refuse with one message.
            TestSupport.Field<TextBox>(server, "txtPort").Text = "12a";

            Assert.Equal(new[] { "The configuration has errors. Please correct them before saving." },
                TestSupport.AnswerMessages(() => Assert.False(TestSupport.MainWindow.Save())));
            TestSupport.Field<TextBox>(server, "txtPort").Text = port.ToString();
            commands.Items["btnNewDevice"].PerformClick();
            commands.Items["btnNewChannel"].PerformClick();
            // A device and a channel are added under the new server before this save.
            Assert.True(TestSupport.MainWindow.Save());

            R2iConfig config = new R2iConfig();
            RISDataStore.getInstance().clearLookupTable(config.DataSetName);
            RISDataStore.getInstance().loadLookupTable(config);
            R2iConfig.R2I_SERVERRow saved = config.R2I_SERVER.Cast<R2iConfig.R2I_SERVERRow>().Single(s => s.NAME == "SRV" + msSuffix);
            Assert.Equal(port.ToString(), saved.PORT);
            R2iConfig.R2I_CHANNELRow channel = saved.GetR2I_DEVICERows().Single().GetR2I_CHANNELRows().Single();
            // The new channel is expected to get one IN and one OUT instance.
            Assert.Equal(new[] { "IN", "OUT" }, channel.GetR2I_IOM_INSTANCERows().Select(i => i.DIRECTION).OrderBy(d => d));

            UltraTree tree = TestSupport.Field<UltraTree>(screen, "utR2IConfig");
            // Server nodes are keyed by table name and key; making the saved server's node active
            // shows its detail with the reload buttons.
            tree.ActiveNode = tree.GetNodeByKey("R2I_SERVER:" + saved.R2I_SERVER_KEY);
            List<string> received = new List<string>();
            // Accepts two connections in turn, reads each request until the client closes its
            // side, and answers "OK".
            Thread host = new Thread(() =>
            {
                for (int i = 0; i < 2; i++)
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        NetworkStream stream = client.GetStream();
                        received.Add(new StreamReader(stream).ReadToEnd());
                        stream.Write(Encoding.UTF8.GetBytes("OK"), 0, 2);
                    }
                }
            });
            host.Start();
            TestSupport.Field<Button>(detail.Controls[0], "btnReloadMappings").PerformClick();
            TestSupport.Field<Button>(detail.Controls[0], "btnFlushCache").PerformClick();
            // Waits at most 10 seconds for both requests before the listener is stopped.
            host.Join(10000);
            listener.Stop();

            // The reload-mappings request must arrive first, then the flush-cache request.
            Assert.Equal(new[] { "<ReloadMappingProfiles/>", "<ReloadLookupTables/>" }, received);
        }

        /// <summary>Opens the screen from the explorer bar; fails (instead of waiting) when it shows an error dialog.</summary>
        private static ContentAreaBase Open(string screen)
        {
            Assert.NotNull(TestSupport.MainWindow);
            ContentAreaBase opened = null;
            string unexpected = null;
            // Any dialog shown while the screen opens is recorded and closed, so the assertion
            // fails with its title instead of the run hanging.
            TestSupport.WhileDialogsOpen(() => opened = TestSupport.OpenScreen(screen), form =>
            {
                unexpected = form.Text;
                form.Close();
                return true;
            });
            Assert.Null(unexpected);
            return opened;
        }

        /// <summary>Creates an item of the screen through the solution explorer's New button.</summary>
        private static ContentAreaBase NewItem(string screen, string name)
        {
            Open(screen);
            Exception failure = null;
            TestSupport.WhileDialogsOpen(() => TestSupport.Field<Button>(TestSupport.MainWindow, "btnNew").PerformClick(), form =>
            {
                try
                {
                    ((FrmNewDataWindow)form).input.Text = name;
                    TestSupport.Find<Button>(form, "btnOK").PerformClick();
                }
                catch (Exception e)
                {
                    // Keeps the first exception and closes the dialog so that the action can
                    // return.
                    failure = failure ?? e;
                    form.Close();
                }
                return true;
            });
            Assert.Null(failure);
            // Lets the new tab finish opening before it is read as the active content area.
            Application.DoEvents();
            return TestSupport.MainWindow.ActiveContentArea;
        }

        private static IEnumerable<Control> Descendants(Control parent)
        {
            // Depth-first, each control before its own children.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        private static void Pick(ListBox list, string item)
        {
            // Clears earlier selections so only the given item is selected.
            list.ClearSelected();
            list.SelectedItem = item;
        }

        /// <summary>Runs the message loop until the condition holds; fails when it does not within 20 seconds.</summary>
        private static void Pump(Func<bool> condition)
        {
            // Polls every 20 ms while running the message loop, then checks the condition once
            // more at the end.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(condition(), "The screen did not get there in time.");
        }

        [Fact]
        public void AClickedMessageIsEditedAndUnblockedAndTheGridStaysFilled()
        {
            string name = "IC" + msSuffix;
            ContentAreaBase screen = NewItem("Immediate Feedback", name);
            UltraGrid grid = TestSupport.Field<UltraGrid>(screen, "gridQueueEvents");
            Loaded(screen, grid, 0);
            Assert.True(TestSupport.MainWindow.Save());
            InsertMessage(name, "P3", "Y");
            TestSupport.Field<Button>(screen, "btnRefresh").PerformClick();
            Loaded(screen, grid, 1);

            // Two clicks on the data row's BLOCKED cell come first; the edit must still show no
            // message and leave the row unblocked in the grid.
            TestSupport.Click(grid, "BLOCKED", r => r.IsDataRow);
            TestSupport.Click(grid, "BLOCKED", r => r.IsDataRow);
            List<string> messages = TestSupport.AnswerMessages(() =>
            {
                EditAndUnblock(screen, "P3", "P30");
                Loaded(screen, grid, 1, () => "N".Equals(grid.Rows[0].Cells["BLOCKED"].Value));
            });
            Assert.Empty(messages);

            // With the raw message as the column shown, a raw message shortened in the grid is edited in full.
            string raw = "MSH|" + new string('x', 4100);
            // Gives the queue's message a raw text of 4,104 characters.
            Sql("update immediate_feedback_queue set raw_message = @p1 where queue_name = @p0", name, raw);
            TestSupport.Field<Button>(screen, "btnRefresh").PerformClick();
            Loaded(screen, grid, 1);
            TestSupport.Click(grid, "BLOCKED", r => r.IsDataRow);
            // Mono keeps the settings of the running program in the Configuration of its config system.
            object system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            KeyValueConfigurationCollection settings = ((System.Configuration.Configuration)system.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(system)).AppSettings.Settings;
            // The setting exists only in memory for this edit and is removed in finally so that
            // other tests do not see it.
            settings.Add("MessageViewColumnName", "RAW_MESSAGE");
            try
            {
                EditAndUnblock(screen, "MSH|", "MSH|1");
            }
            finally
            {
                settings.Remove("MessageViewColumnName");
            }
            // The edit reached the full text: the stored message is "MSH|1" followed by the 4,100
            // characters after "MSH|".
            Assert.Equal("MSH|1" + raw.Substring(4), Sql("select message from immediate_feedback_queue where queue_name = @p0", name));
        }

        private static void InsertMessage(string queue, string pid, string blocked)
        {
            // @p1 is used three times, as the PID and inside both message texts; retries_left
            // starts at 2.
            Sql("insert into immediate_feedback_queue (immediate_feedback_queue_key, queue_name, pid, datetime_enqueued, blocked, retries_left, " +
                "retry_datetime, message, raw_message) values (nextval('immediate_feedback_queue_seq'), @p0, @p1, localtimestamp, @p2, 2, localtimestamp, " +
                "'<ORU><PID>' || @p1 || '</PID></ORU>', 'MSH|' || @p1)", queue, pid, blocked);
        }

        /// <summary>
        /// Edit Message and Unblock on the selected message: the text from is replaced by to.
        /// </summary>
        private static void EditAndUnblock(ContentAreaBase screen, string from, string to)
        {
            ToolStripItem edit = TestSupport.Field<ContextMenuStrip>(screen, "cmsQueueManagement").Items.Cast<ToolStripItem>()
                .Single(i => i.Text == "Edit Message and Unblock...");
            TestSupport.WhileDialogsOpen(() => edit.PerformClick(), form =>
            {
                // Dialogs other than the message editor get false.
                EditMessage editor = form as EditMessage;
                if (editor == null)
                {
                    return false;
                }
                // Replaces every occurrence of from in the message text before OK.
                editor.MsgValue = editor.MsgValue.Replace(from, to);
                TestSupport.Find<Button>(form, "btnOK").PerformClick();
                return true;
            });
        }

        /// <summary>
        /// Takes a new patient through the workflow and opens the Event Regenerator with its order
        /// key chosen as the extra filter column; gives the order and its step's start.
        /// </summary>
        private static ContentAreaBase RegeneratorForANewOrder(out decimal order, out DateTime start)
        {
            // Logs in as admin before the simulator runs a new patient.
            RISDataStore.getInstance().Credentials = new NetworkCredential("admin", "admin");
            new ClientSimulator(1);
            // The newest worklist order with a step is taken as the order the simulator made.
            order = Convert.ToDecimal(Sql("select max(order_key) from site_worklist where pps_key is not null"));
            start = (DateTime)Sql("select p.start_datetime from pps p join site_worklist w on w.pps_key = p.pps_key where w.order_key = @p0", order);
            ContentAreaBase screen = Open("Event Regenerator");
            ComboBox column = TestSupport.Field<ComboBox>(screen, "cbxColumnFilter");
            column.SelectedIndex = column.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == "ORDER_KEY");
            return screen;
        }

        /// <summary>
        /// A new queue holding entries (one transaction each), opened in the Queue Manager; returns
        /// the grid of its entries.
        /// </summary>
        private static UltraGrid ShowQueue(string name, int entries, out ContentAreaBase screen)
        {
            // An active FIFO EMAIL queue whose single ReportDistributed transaction is filtered on
            // ReportUpdated, so each posted ReportUpdated becomes an entry.
            Server.UpdateQueueConfiguration(new QueueConfiguration
            {
                Name = name, IsActive = true, FifoOption = "FIFO", ASYNC_QUEUE = "N", QueueTypes = new[] { "EMAIL" },
                TransactionTypes = new object[] { "ReportDistributed" }, EventFiltersForTransactionTypes = new object[] { new object[] { "ReportUpdated" } }
            });
            for (int i = 1; i <= entries; i++)
            {
                // One post per entry, with the loop counter passed as one of its arguments.
                Server.PostTransaction("ReportUpdated", "ReportDistributed", 1, i, -1, -1, -1);
            }
            screen = Open("Queue Manager");
            QueueManagementTreeView tree = TestSupport.Field<QueueManagementTreeView>(screen, "treeQueues");
            // Clicks the queue's node, looked up by name under the first root, so the screen loads
            // its entries.
            TestSupport.Invoke(screen, "treeQueues_NodeMouseClick", tree,
                new TreeNodeMouseClickEventArgs(tree.Nodes[0].Nodes[name], MouseButtons.Left, 1, 0, 0));
            UltraGrid grid = TestSupport.Field<UltraGrid>(screen, "gridQueueEvents");
            Loaded(screen, grid, entries);
            return grid;
        }

        /// <summary>Waits until the screen's list shows that many rows (and the condition holds).</summary>
        private static void Loaded(ContentAreaBase screen, UltraGrid grid, int rows, Func<bool> condition = null)
        {
            // Ready when the background-load flag is clear, the row count matches and the optional
            // condition holds.
            Pump(() => !TestSupport.Field<bool>(screen, "mbInProgress") && grid.Rows.Count == rows && (condition == null || condition()));
        }

        /// <summary>Runs the message loop for a while.</summary>
        private static void Wait(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            // Runs through Pump, so any wait longer than its 20 seconds fails.
            Pump(() => DateTime.Now >= end);
        }

        private static DataRow[] Entries(string queue)
        {
            // Reads the queue's entries from the service as the rows of the result's first table.
            return Server.getEventQueueListByQueueName(queue, 1, "", null).EventQueueList.Tables[0].Rows.Cast<DataRow>().ToArray();
        }

        private static DataRow[] Messages(string queue)
        {
            return Server.getImmediateFeedbackQueueListByQueueName(queue, 1, "", null).ImmediateFeedbackQueueList.Tables[0].Rows.Cast<DataRow>().ToArray();
        }

        /// <summary>Runs SQL on the RIS database (rows the systems outside the studio write) and returns the first value.</summary>
        private static object Sql(string sql, params object[] args)
        {
            // Connects with the RisServerConnection setting and binds args as @p0, @p1 and so on,
            // in order.
            using (NpgsqlConnection connection = new NpgsqlConnection(ConfigurationManager.AppSettings["RisServerConnection"]))
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
            {
                connection.Open();
                for (int i = 0; i < args.Length; i++)
                {
                    command.Parameters.AddWithValue("p" + i, args[i]);
                }
                // Returns the first column of the first row, or null when there are no rows.
                return command.ExecuteScalar();
            }
        }
    }
}
