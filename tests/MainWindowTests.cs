/*
 * Checks the designer's main window: signing in, refusing a wrong password or a screen the user
 * may not open, logging out into a new window, filtering the explorer, toggling the navigation
 * pane, and editing Procedure Step Status rows on the server. Most tests act on the shared
 * TestSupport.MainWindow. A test that signs in as another user signs back in as admin, so the
 * tests after it run with full rights. Reload reads the STATUS rows as freshly loaded from the
 * store, so assertions see what the save sent.
 */
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea;
using Velneto.RISr2.DataWindow.FormDesigner.Forms;
using Xunit;

namespace Velneto.RISr2.DataWindow.FormDesigner.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void SignInOpensTheMainWindowWithItsScreensListed()
        {
            MainShell shell = TestSupport.MainWindow;

            Assert.Contains(TestSupport.ExplorerItems(shell), item => item.Text == "Procedure Step Status");
            ToolStripMenuItem view = TestSupport.Field<ToolStripMenuItem>(shell, "viewToolStripMenuItem1");
            ToolStripMenuItem configData = view.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "Config/Data");
            Assert.Contains(configData.DropDownItems.Cast<ToolStripItem>(), i => i.Text == "Procedure Step Status");
        }

        [Fact]
        public void AWrongPasswordIsRefusedAndTheDialogStaysOpen()
        {
            string message;
            MainShell shell = TestSupport.Start("admin", "wrong", out message);
            // Signs in as admin again after the refused attempt, which leaves later tests signed
            // in with full rights.
            TestSupport.SignIn("admin", "admin");

            // Start returns no window when sign-in fails and passes the dialog's text out through
            // message.
            Assert.Null(shell);
            Assert.Equal("The user name or password is incorrect.", message);
        }

        [Fact]
        public void AScreenWithoutTheOpenRightIsRefused()
        {
            MainShell shell = TestSupport.MainWindow;
            // Counts the tabs first, so the refusal can be shown to have opened none.
            int tabs = TestSupport.Field<UltraTabControl>(shell, "ultraTabControl1").Tabs.Count;
            TestSupport.SignIn("viewer", "viewer");

            var messages = TestSupport.AnswerMessages(() => TestSupport.OpenScreen("Procedure Step Status"));
            // Switches back to admin before the assertions, so a failing assertion does not leave
            // the viewer signed in.
            TestSupport.SignIn("admin", "admin");

            Assert.Equal(new[] { "You do not have permissions to view this screen." }, messages);
            Assert.Equal(tabs, TestSupport.Field<UltraTabControl>(shell, "ultraTabControl1").Tabs.Count);
        }

        [Fact]
        public void LogoutShowsTheLoginAgainAndSigningInOpensAMainWindowForThatUser()
        {
            // Starts a separate window rather than using the shared one, because logging out
            // disposes it.
            MainShell shell = TestSupport.Start("admin", "admin", out _);
            shell.Show();
            // Records the open main windows, so that the window the new sign-in creates can be
            // told apart.
            var before = Application.OpenForms.OfType<MainShell>().ToList();

            // Logs out and answers the login dialog that follows as viewer.
            TestSupport.AnswerLogin(() => TestSupport.Field<ToolStripMenuItem>(shell, "logoutToolStripMenuItem").PerformClick(), "viewer", "viewer");
            MainShell next = Application.OpenForms.OfType<MainShell>().Single(f => !before.Contains(f));
            var messages = TestSupport.AnswerMessages(() => TestSupport.OpenScreen(next, "Procedure Step Status"));
            next.Close();
            // Signs in as admin again once the viewer's window is closed.
            TestSupport.SignIn("admin", "admin");

            Assert.True(shell.IsDisposed);
            Assert.Equal(new[] { "You do not have permissions to view this screen." }, messages);
        }

        [Fact]
        public void TheSearchBoxShowsOnlyMatchingItems()
        {
            MainShell shell = TestSupport.MainWindow;
            UltraTextEditor search = TestSupport.Field<UltraTextEditor>(shell, "uteSearchBar");

            // "step stat" matches "Procedure Step Status" even though the case differs, so the
            // match ignores case.
            search.Text = "step stat";
            // The filtering runs in the KeyUp handler, which is called directly after the text is
            // set.
            TestSupport.Invoke(shell, "uteSearchBar_KeyUp_1", search, new KeyEventArgs(Keys.T));
            var visible = TestSupport.ExplorerItems(shell).Where(i => i.Visible).Select(i => i.Text).ToList();
            // Clearing the text and raising KeyUp again makes every item visible, as the last
            // assertion checks.
            search.Text = "";
            TestSupport.Invoke(shell, "uteSearchBar_KeyUp_1", search, new KeyEventArgs(Keys.Back));

            Assert.Equal(new[] { "Procedure Step Status" }, visible);
            Assert.All(TestSupport.ExplorerItems(shell), item => Assert.True(item.Visible));
        }

        [Fact]
        public void TheNavigationMenuIsHiddenAndShownAgain()
        {
            MainShell shell = TestSupport.MainWindow;
            ToolStripMenuItem item = TestSupport.Field<ToolStripMenuItem>(shell, "showNavigationMenuToolStripMenuItem");
            var docks = TestSupport.Field<Infragistics.Win.UltraWinDock.UltraDockManager>(shell, "ultraDockManager1");

            // The first click hides the pane, and the item's text changes to offer showing it.
            item.PerformClick();
            Assert.Equal("Show Navigation Menu", item.Text);
            Assert.Null(docks.FlyoutPane);
            item.PerformClick();
            Assert.Equal("Hide Navigation Menu", item.Text);
        }

        [Fact]
        public void ProcedureStepStatusesAreAddedChangedAndDeletedOnTheServer()
        {
            ContentAreaBase screen = TestSupport.OpenScreen("Procedure Step Status");
            UltraGrid grid = TestSupport.Field<UltraGrid>(screen, "ultraGrid1");

            TestSupport.Field<Button>(screen, "AddButton").PerformClick();
            UltraGridRow row = grid.ActiveRow;
            row.Cells["NAME"].Value = "QA HOLD";
            row.Cells["DESCRIPTION"].Value = "Held for quality review";
            // TYPE, DICOM_STATUS and END_POINT are filled in along with the name before the save.
            row.Cells["TYPE"].Value = "SPS";
            row.Cells["DICOM_STATUS"].Value = "SCHEDULED";
            row.Cells["END_POINT"].Value = "N";
            grid.UpdateData();
            Assert.True(TestSupport.MainWindow.Save());
            // Reload reads the rows back from the server, so the description is checked as stored.
            Assert.Equal("Held for quality review", Reload().Single(s => s.NAME == "QA HOLD").DESCRIPTION);

            row = grid.Rows.Single(r => (string)r.Cells["NAME"].Value == "QA HOLD");
            row.Cells["DESCRIPTION"].Value = "Held for review";
            grid.UpdateData();
            Assert.True(TestSupport.MainWindow.Save());
            Assert.Equal("Held for review", Reload().Single(s => s.NAME == "QA HOLD").DESCRIPTION);

            grid.Rows.Single(r => (string)r.Cells["NAME"].Value == "QA HOLD").Selected = true;
            // The delete asks two questions, answered "Yes" and then "OK" in that order; the
            // removal is stored by the following Save.
            TestSupport.AnswerMessages(() => TestSupport.Field<Button>(screen, "DeleteButton").PerformClick(), "Yes", "OK");
            Assert.True(TestSupport.MainWindow.Save());
            Assert.DoesNotContain(Reload(), s => s.NAME == "QA HOLD");
        }

        [Fact]
        public void AStatusRepeatingANameAndTypeIsNotSaved()
        {
            ContentAreaBase screen = TestSupport.OpenScreen("Procedure Step Status");
            UltraGrid grid = TestSupport.Field<UltraGrid>(screen, "ultraGrid1");
            // Counts the stored statuses first, so the refused save can be shown to have added
            // none.
            int saved = Reload().Length;

            TestSupport.Field<Button>(screen, "AddButton").PerformClick();
            UltraGridRow row = grid.ActiveRow;
            row.Cells["TYPE"].Value = "ORDER";
            row.Cells["DESCRIPTION"].Value = "A second scheduled status";
            // SCHEDULED of type ORDER repeats an existing status, so the save below is expected to
            // fail.
            row.Cells["NAME"].Value = "SCHEDULED";
            grid.UpdateData();

            Assert.False(TestSupport.MainWindow.Save());
            Assert.Equal(saved, Reload().Length);
            // The tab still holds the unsaved row, so closing it asks to save; "No" discards the
            // row.
            var prompts = TestSupport.AnswerMessages(() => TestSupport.MainWindow.CloseTab(), "No");
            Assert.Equal(new[] { "'Procedure Step Status -' has changes. Do you want to save them?" }, prompts);
        }

        private static Status.STATUSRow[] Reload()
        {
            Status status = new Status();
            // The held Status data is cleared by name before loading, so the rows reflect the
            // server after each save.
            RISDataStore.getInstance().clearLookupTable(status.DataSetName);
            RISDataStore.getInstance().loadLookupTable(status);
            return status.STATUS.Cast<Status.STATUSRow>().ToArray();
        }
    }
}
