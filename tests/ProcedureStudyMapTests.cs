/*
 * Drives the procedure, study group, map and series screens as a user would, through TestSupport,
 * and then checks what the server stores. Each test opens a screen from the explorer bar, edits
 * grid rows or presses buttons, and saves through the main window. It then rereads the server's
 * lookup tables with Saved, which clears and reloads a DataSet so the asserts see stored rows
 * rather than rows cached in memory. The map and series tests create their own RP and SPS codes
 * directly through RISDataStore with NewRPCode and NewSPSCode. Every code and name a test makes
 * carries mTag, so the asserts can pick out the test's own rows among the other rows on the shared
 * server.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ReportManagers;
using Xunit;

namespace Velneto.RISr2.DataWindow.FormDesigner.Tests
{
    /// <summary>
    /// Classes in this collection share the running program and server, and xUnit runs a
    /// collection's tests one after another.
    /// </summary>
    [Collection("RIS server")]
    public class ProcedureStudyMapTests
    {
        /// <summary>
        /// The first eight hex digits of a fresh GUID, in upper case. xUnit builds a new instance
        /// for each test, so each test gets its own tag; for example "P" + mTag gives a
        /// nine-character code.
        /// </summary>
        private readonly string mTag = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();

        [Fact]
        public void ProcedureCodesAreAddedChangedAndDeletedOnTheServer()
        {
            ContentAreaBase screen = TestSupport.OpenScreen("Procedure (PPS) codes");
            UltraGrid grid = TestSupport.Field<UltraGrid>(screen, "ultraGrid1");

            AddRow(screen, "CODE", "P" + mTag, "DESCRIPTION", "Knee MR", "VERSION", 1m, "CODING_SCHEME_KEY", 1m);
            Assert.True(TestSupport.MainWindow.Save());
            // Single also proves the code was stored exactly once; it throws on zero or on two
            // matches.
            Assert.Equal("Knee MR", Saved<ProcedureCodes.PROCEDURE_CODERow>(new ProcedureCodes().PROCEDURE_CODE).Single(r => Equals(r["CODE"], "P" + mTag)).DESCRIPTION);

            grid.ActiveRow = RowOf(grid, "CODE", "P" + mTag);
            grid.ActiveRow.Cells["DESCRIPTION"].Value = "Knee MR with contrast";
            // UpdateData commits the typed cell value to the bound DataRow, so Save sees the
            // change.
            grid.UpdateData();
            Assert.True(TestSupport.MainWindow.Save());
            Assert.Equal("Knee MR with contrast", Saved<ProcedureCodes.PROCEDURE_CODERow>(new ProcedureCodes().PROCEDURE_CODE).Single(r => Equals(r["CODE"], "P" + mTag)).DESCRIPTION);
            // After the save, the screen's own mRPCodes set must hold exactly one RP_CODE row
            // whose DESCRIPTION is a single space.
            Assert.Single(TestSupport.Field<DataSet>(screen, "mRPCodes").Tables["RP_CODE"].Select("DESCRIPTION = ' '"));

            // Any earlier selection is cleared so that Delete acts on this one row only.
            grid.Selected.Rows.Clear();
            RowOf(grid, "CODE", "P" + mTag).Selected = true;
            // The delete confirmation is answered Yes; the deletion reaches the server only with
            // the Save that follows.
            TestSupport.AnswerMessages(() => TestSupport.Field<Button>(screen, "DeleteButton").PerformClick(), "Yes");
            Assert.True(TestSupport.MainWindow.Save());
            Assert.DoesNotContain(Saved<ProcedureCodes.PROCEDURE_CODERow>(new ProcedureCodes().PROCEDURE_CODE), r => Equals(r["CODE"], "P" + mTag));
        }

        [Fact]
        public void SaveWhileACellIsInEditEndsTheEditAndACodeAddedAndLeftIsSaved()
        {
            ContentAreaBase screen = TestSupport.OpenScreen("Procedure (PPS) codes");
            UltraGrid grid = TestSupport.Field<UltraGrid>(screen, "ultraGrid1");
            // The UltraGrid here hosts a DataGridView child, which is where the edit state and
            // editing control are read.
            DataGridView view = grid.Controls.OfType<DataGridView>().Single();
            Button add = TestSupport.Field<Button>(screen, "AddButton");
            add.PerformClick();
            UltraGridRow row = grid.ActiveRow;
            // VERSION is set directly because Type fills in only CODE and the cell after it.
            row.Cells["VERSION"].Value = 1m;
            TestSupport.Type(grid, "CODE", r => r == row, "E" + mTag, "In edit " + mTag);
            Assert.True(view.IsCurrentCellInEditMode);
            Assert.True(TestSupport.MainWindow.Save());

            add.PerformClick();
            row = grid.ActiveRow;
            row.Cells["VERSION"].Value = 1m;
            TestSupport.Type(grid, "CODE", r => r == row, "F" + mTag, "Left " + mTag);
            // Clicking another data row moves the user away from the new row before Save. The
            // assert below checks that the row left behind still reaches the server with its
            // description.
            TestSupport.Click(grid, "CODE", r => r != row && r.IsDataRow);
            Assert.True(TestSupport.MainWindow.Save());
            Assert.Equal("Left " + mTag, Saved<ProcedureCodes.PROCEDURE_CODERow>(new ProcedureCodes().PROCEDURE_CODE).Single(r => Equals(r["CODE"], "F" + mTag)).DESCRIPTION);
        }

        [Fact]
        public void ACodeRepeatedInItsSchemeOrAnInvalidValueIsNotSaved()
        {
            ContentAreaBase screen = TestSupport.OpenScreen("Procedure (PPS) codes");
            AddRow(screen, "CODE", "Q" + mTag, "DESCRIPTION", "First", "VERSION", 1m, "CODING_SCHEME_KEY", 1m);
            Assert.True(TestSupport.MainWindow.Save());

            // Same scheme, same code in lower case, and VERSION 0, so one failed save must report
            // both column errors. The case change checks that the repeat is found regardless of
            // case.
            DataRow repeated = AddRow(screen, "CODING_SCHEME_KEY", 1m, "CODE", "q" + mTag.ToLowerInvariant(), "DESCRIPTION", "Second", "VERSION", 0m);
            Assert.False(TestSupport.MainWindow.Save());
            // The errors are read from the DataRow that AddRow returned, which is the row the
            // screen marked.
            Assert.Equal("This Code and Coding Scheme combination already exists.", repeated.GetColumnError("CODE"));
            Assert.Equal("Must be greater than 0.", repeated.GetColumnError("VERSION"));
            // Exactly one stored row matches without regard to case, so the repeated row never
            // reached the server.
            Assert.Single(Saved<ProcedureCodes.PROCEDURE_CODERow>(new ProcedureCodes().PROCEDURE_CODE), r => ("Q" + mTag).Equals(r["CODE"] as string, StringComparison.OrdinalIgnoreCase));
            // The tab still holds the rejected row, so any message shown on closing is answered
            // No.
            TestSupport.AnswerMessages(() => TestSupport.MainWindow.CloseTab(), "No");

            screen = TestSupport.OpenScreen("Study Group (RP) codes");
            AddRow(screen, "CODE", "G" + mTag, "DESCRIPTION", "Group");
            Assert.True(TestSupport.MainWindow.Save());
            // 12 has two digits, so MAX_NUMBER_OF_SPS fails its check alongside the repeated CODE.
            repeated = AddRow(screen, "DESCRIPTION", "Group again", "MAX_NUMBER_OF_SPS", 12m, "CODE", "G" + mTag);
            Assert.False(TestSupport.MainWindow.Save());
            Assert.Equal("This Code and Coding Scheme combination already exists.", repeated.GetColumnError("CODE"));
            Assert.Equal("Must be a single digit.", repeated.GetColumnError("MAX_NUMBER_OF_SPS"));
            Assert.Single(Saved<RPCodes.RP_CODERow>(new RPCodes().RP_CODE), r => Equals(r["CODE"], "G" + mTag));
            TestSupport.AnswerMessages(() => TestSupport.MainWindow.CloseTab(), "No");
        }

        [Fact]
        public void StudyGroupCodesAreAddedAndDeletedOnTheServer()
        {
            ContentAreaBase screen = TestSupport.OpenScreen("Study Group (RP) codes");
            UltraGrid grid = TestSupport.Field<UltraGrid>(screen, "ultraGrid1");

            AddRow(screen, "CODE", "A" + mTag, "DESCRIPTION", "Head", "SORT_ORDER", 2m);
            AddRow(screen, "CODE", "B" + mTag, "DESCRIPTION", "Knee", "MAX_NUMBER_OF_SPS", 3m);
            Assert.True(TestSupport.MainWindow.Save());
            RPCodes.RP_CODERow[] saved = Saved<RPCodes.RP_CODERow>(new RPCodes().RP_CODE);
            Assert.Equal(2m, saved.Single(r => Equals(r["CODE"], "A" + mTag)).SORT_ORDER);
            Assert.Equal(3m, saved.Single(r => Equals(r["CODE"], "B" + mTag)).MAX_NUMBER_OF_SPS);

            RowOf(grid, "CODE", "A" + mTag).Selected = true;
            TestSupport.AnswerMessages(() => TestSupport.Field<Button>(screen, "DeleteButton").PerformClick(), "Yes");
            Assert.True(TestSupport.MainWindow.Save());
            // Only codes ending in this test's tag are kept, and null codes are skipped before
            // EndsWith. The result must be B alone, in that order.
            Assert.Equal(new[] { "B" + mTag }, Saved<RPCodes.RP_CODERow>(new RPCodes().RP_CODE).Select(r => r["CODE"] as string).Where(c => c != null && c.EndsWith(mTag)));
        }

        [Fact]
        public void StudyGroupCodesTypedIntoTheGridAreAddedOneAfterTheOther()
        {
            ContentAreaBase screen = TestSupport.OpenScreen("Study Group (RP) codes");
            UltraGrid grid = TestSupport.Field<UltraGrid>(screen, "ultraGrid1");
            Button add = TestSupport.Field<Button>(screen, "AddButton");

            foreach (string code in new[] { "H" + mTag, "I" + mTag })
            {
                // Focus moves to Add before each click, as a mouse click would do, taking focus
                // away from the grid.
                add.Focus();
                add.PerformClick();
                UltraGridRow row = grid.ActiveRow;
                TestSupport.Type(grid, "CODE", r => r == row, code, "Typed " + code);
                add.Focus();
                // After a code is typed, Add must still be enabled for the next row; the second
                // pass of the loop depends on it.
                Assert.True(add.Enabled);
            }
            Assert.True(TestSupport.MainWindow.Save());
            // Both typed rows must be stored, found by their "Typed " description prefix and this
            // test's tag.
            Assert.Equal(2, Saved<RPCodes.RP_CODERow>(new RPCodes().RP_CODE).Count(r => r.DESCRIPTION.StartsWith("Typed ") && r.CODE.EndsWith(mTag)));
        }

        [Fact]
        public void StudiesAreLinkedToAndUnlinkedFromAStudyGroup()
        {
            decimal group = NewRPCode("R" + mTag);
            decimal[] studies = { NewSPSCode("S1" + mTag), NewSPSCode("S2" + mTag) };

            ContentAreaBase screen = TestSupport.OpenScreen("Study Group (RP) map");
            // Both studies are selected in the picker's source list and moved to the group with
            // its Add button.
            Pick(screen, "RP_CODE_KEY", group, "SPS Codes", true, studies);
            Assert.True(TestSupport.MainWindow.Save());
            // The group's stored SPS keys are sorted before they are compared with the studies
            // array.
            Assert.Equal(studies, Saved<ProcedurePlan.RP_PLANRow>(new ProcedurePlan().RP_PLAN).Where(r => r.RP_CODE_KEY == group).Select(r => r.SPS_CODE_KEY).OrderBy(k => k));

            // With add false, Pick selects in the target list and presses Remove, so only
            // studies[0] is unlinked.
            Pick(screen, "RP_CODE_KEY", group, "SPS Codes", false, studies[0]);
            Assert.True(TestSupport.MainWindow.Save());
            Assert.Equal(new[] { studies[1] }, Saved<ProcedurePlan.RP_PLANRow>(new ProcedurePlan().RP_PLAN).Where(r => r.RP_CODE_KEY == group).Select(r => r.SPS_CODE_KEY));
        }

        [Fact]
        public void ADeletedStudyGroupTakesItsLinksAlong()
        {
            decimal group = NewRPCode("D" + mTag);
            decimal study = NewSPSCode("T" + mTag);
            // The link is made and saved on the map screen before the group is deleted on the
            // codes screen.
            Pick(TestSupport.OpenScreen("Study Group (RP) map"), "RP_CODE_KEY", group, "SPS Codes", true, study);
            Assert.True(TestSupport.MainWindow.Save());

            ContentAreaBase screen = TestSupport.OpenScreen("Study Group (RP) codes");
            RowOf(TestSupport.Field<UltraGrid>(screen, "ultraGrid1"), "CODE", "D" + mTag).Selected = true;
            TestSupport.AnswerMessages(() => TestSupport.Field<Button>(screen, "DeleteButton").PerformClick(), "Yes");
            Assert.True(TestSupport.MainWindow.Save());

            Assert.DoesNotContain(Saved<ProcedurePlan.RP_PLANRow>(new ProcedurePlan().RP_PLAN), r => r.SPS_CODE_KEY == study);
            Assert.Contains(Saved<SPSCodes.SPS_CODERow>(new SPSCodes().SPS_CODE), r => r.SPS_CODE_KEY == study);
        }

        [Fact]
        public void ProceduresAreLinkedToAStudy()
        {
            decimal study = NewSPSCode("U" + mTag);
            ProcedureCodes codes = new ProcedureCodes();
            ProcedureCodes.PROCEDURE_CODERow procedure = codes.PROCEDURE_CODE.NewPROCEDURE_CODERow();
            procedure.CODE = "V" + mTag;
            procedure.DESCRIPTION = "Procedure " + mTag;
            procedure.VERSION = 1;
            procedure.CODING_SCHEME_KEY = 1;
            codes.PROCEDURE_CODE.AddPROCEDURE_CODERow(procedure);
            RISDataStore.getInstance().updateLookupTable(codes);

            Pick(TestSupport.OpenScreen("Study (SPS) to Procedure map"), "SPS_CODE_KEY", study, "PPS Codes", true, procedure.PROCEDURE_CODE_KEY);
            Assert.True(TestSupport.MainWindow.Save());

            Assert.Equal(new[] { procedure.PROCEDURE_CODE_KEY }, Saved<ProcedurePlan.SPS_PLANRow>(new ProcedurePlan().SPS_PLAN).Where(r => r.SPS_CODE_KEY == study).Select(r => r.PROCEDURE_CODE_KEY));
        }

        [Fact]
        public void StudiesAreLinkedToAProtocolTable()
        {
            decimal study = NewSPSCode("W" + mTag);
            // First throws unless the server holds a protocol table whose MAIN_TABLE_NAME is
            // REQUESTED_PROCEDURE.
            decimal table = Saved<ProtocolTable.PROTOCOL_TABLERow>(new ProtocolTable().PROTOCOL_TABLE).First(r => r.MAIN_TABLE_NAME == "REQUESTED_PROCEDURE").PROTOCOL_TABLE_KEY;

            Pick(TestSupport.OpenScreen("Study to Protocol retrieval map"), "PROTOCOL_TABLE_KEY", table, "SPS Codes", true, study);
            Assert.True(TestSupport.MainWindow.Save());

            Assert.Equal(new[] { table }, Saved<ProtocolTable.PROTOCOL_TABLE_X_SPS_CODERow>(new ProtocolTable().PROTOCOL_TABLE_X_SPS_CODE).Where(r => r.SPS_CODE_KEY == study).Select(r => r.PROTOCOL_TABLE_KEY));
        }

        [Fact]
        public void ASeriesIsMadeOfOrderedStudies()
        {
            decimal[] studies = { NewSPSCode("X1" + mTag), NewSPSCode("X2" + mTag) };
            ContentAreaBase screen = NewSeries("Series " + mTag, studies);
            Assert.True(TestSupport.MainWindow.Save());
            // Items lists the series' rows in SEQUENCE_ID order, so this checks that Add kept the
            // order of the array.
            Assert.Equal(studies, Items("Series " + mTag).Select(i => i.SPS_CODE_KEY));

            // Moving studies[1] up swaps the pair: the stored order becomes studies[1],
            // studies[0].
            Press(screen, RowOf(SelectSeries(screen, "Series " + mTag), "SPS_CODE_KEY", studies[1]), "btnMoveUp");
            Assert.True(TestSupport.MainWindow.Save());
            Assert.Equal(new[] { studies[1], studies[0] }, Items("Series " + mTag).Select(i => i.SPS_CODE_KEY));

            Press(screen, RowOf(SelectSeries(screen, "Series " + mTag), "SPS_CODE_KEY", studies[1]), "btnRemoveStudy");
            Assert.True(TestSupport.MainWindow.Save());
            Assert.Equal(new[] { studies[0] }, Items("Series " + mTag).Select(i => i.SPS_CODE_KEY));
            // After the move, studies[0] held sequence 2. Once studies[1] is removed it must be
            // renumbered to 1.
            Assert.Equal(1m, Items("Series " + mTag).Single().SEQUENCE_ID);

            // Text dragged in from another program is neither taken nor dropped.
            DragEventArgs text = new DragEventArgs(new DataObject("Chest"), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
            // Both handlers are called directly with a null sender and a plain-text DataObject.
            // The assert after them checks that the effect stays None and the series is unchanged.
            TestSupport.Invoke(screen, "ugridStudies_DragOver", null, text);
            TestSupport.Invoke(screen, "ugridSeriesMembers_DragDrop", null, text);
            Assert.Equal(DragDropEffects.None, text.Effect);
            Assert.Equal(new[] { studies[0] }, Items("Series " + mTag).Select(i => i.SPS_CODE_KEY));
        }

        [Fact]
        public void AReopenedSeriesListsAndMovesItsStudiesInSequenceOrder()
        {
            NewRPCode("Y" + mTag);
            decimal[] studies = { NewSPSCode("Y1" + mTag), NewSPSCode("Y2" + mTag), NewSPSCode("Y3" + mTag) };
            ContentAreaBase screen = NewSeries("Reopened " + mTag, studies);
            // Moving the third study up gives the order 0, 2, 1, which is saved before the tab is
            // closed.
            Press(screen, RowOf(SelectSeries(screen, "Reopened " + mTag), "SPS_CODE_KEY", studies[2]), "btnMoveUp");
            Assert.True(TestSupport.MainWindow.Save());
            TestSupport.MainWindow.CloseTab();

            screen = TestSupport.OpenScreen("Series editor");
            // In the reopened screen, Rows[1] must be studies[2] if the members are listed in
            // sequence order. Moving it up gives 2, 0, 1, numbered 1, 2, 3.
            Press(screen, SelectSeries(screen, "Reopened " + mTag).Rows[1], "btnMoveUp");
            Assert.True(TestSupport.MainWindow.Save());
            Assert.Equal(new[] { studies[2], studies[0], studies[1] }, Items("Reopened " + mTag).Select(i => i.SPS_CODE_KEY));
            Assert.Equal(new[] { 1m, 2m, 3m }, Items("Reopened " + mTag).Select(i => i.SEQUENCE_ID));
        }

        [Fact]
        public void MinutesTypedCellAfterCellAreSavedAsTyped()
        {
            NewRPCode("Z" + mTag);
            decimal[] studies = { NewSPSCode("Z1" + mTag), NewSPSCode("Z2" + mTag) };
            UltraGrid members = SelectSeries(NewSeries("Timed " + mTag, studies), "Timed " + mTag);
            TestSupport.Click(members, "MINIMUM_MINUTES_BEFORE", r => Equals(r.Cells["SPS_CODE_KEY"].Value, studies[1]));
            // The editing control is a TextBox once the click has started an edit in the minutes
            // cell.
            TextBox editor = (TextBox)members.Controls.OfType<DataGridView>().Single().EditingControl;
            // Setting SelectedText replaces whatever text the editor has selected with 30.
            editor.SelectedText = "30";
            TestSupport.PressKey(members, Keys.Tab);
            // After Tab the editing control is fetched again, for the next cell. Its selected text
            // is expected to read 30, and typing 120 over that selection must still store 120
            // there.
            editor = (TextBox)members.Controls.OfType<DataGridView>().Single().EditingControl;
            Assert.Equal("30", editor.SelectedText);
            editor.SelectedText = "120";
            TestSupport.PressKey(members, Keys.Tab);
            Assert.True(TestSupport.MainWindow.Save());
            // For studies[1], the stored pair of minimum and maximum minutes must be exactly 30
            // then 120.
            Assert.Equal(new[] { 30m, 120m }, Items("Timed " + mTag).Where(i => i.SPS_CODE_KEY == studies[1]).Select(i => new[] { i.MINIMUM_MINUTES_BEFORE, i.MAXIMUM_MINUTES_AFTER }).Single());
        }

        [Fact]
        public void ASeriesRepeatingTheNameOfAnotherIsNotSaved()
        {
            ContentAreaBase screen = TestSupport.OpenScreen("Series editor");
            UltraGrid series = TestSupport.Field<UltraGrid>(screen, "ugridSeries");
            TestSupport.Field<Button>(screen, "btnNewSeries").PerformClick();
            series.ActiveRow.Cells["NAME"].Value = "Twin " + mTag;
            series.UpdateData();
            Assert.True(TestSupport.MainWindow.Save());

            TestSupport.Field<Button>(screen, "btnNewSeries").PerformClick();
            // The second row is named and saved inside AnswerMessages so that the error box is
            // answered OK and its text is collected.
            var messages = TestSupport.AnswerMessages(() =>
            {
                series.ActiveRow.Cells["NAME"].Value = "Twin " + mTag;
                series.UpdateData();
                Assert.False(TestSupport.MainWindow.Save());
            }, "OK");

            Assert.Contains("Please resolve duplicate Series names before proceeding.", messages);
            // Only the first "Twin" series may exist on the server.
            Assert.Single(Saved<StudySeries.STUDY_SERIESRow>(new StudySeries().STUDY_SERIES), r => r.NAME == "Twin " + mTag);
            TestSupport.AnswerMessages(() => TestSupport.MainWindow.CloseTab(), "No");
        }

        /// <summary>
        /// Clicks Add on the code screen and types the values (column, value, column, value ...) into the new row.
        /// </summary>
        private static DataRow AddRow(ContentAreaBase screen, params object[] values)
        {
            // The code screens keep their grid in ultraGrid1, and the new row becomes the grid's
            // active row.
            UltraGrid grid = TestSupport.Field<UltraGrid>(screen, "ultraGrid1");
            TestSupport.Field<Button>(screen, "AddButton").PerformClick();
            UltraGridRow row = grid.ActiveRow;
            // The values come in column and value pairs. For example, ("CODE", "P1", "VERSION",
            // 1m) sets two cells; an odd count runs past the end of the array.
            for (int i = 0; i < values.Length; i += 2)
            {
                row.Cells[(string)values[i]].Value = values[i + 1];
            }
            // The cell values are committed to the DataRow before it is returned.
            grid.UpdateData();
            // The underlying DataRow is returned so callers can read its column errors after a
            // failed save.
            return ((DataRowView)row.ListObject).Row;
        }

        /// <summary>
        /// Opens the parent row of that key on a map screen and moves the child rows of those keys
        /// into (or out of) its list on the named tab, as the picker's buttons do.
        /// </summary>
        internal static void Pick(ContentAreaBase screen, string parentKeyColumn, decimal parentKey, string tab, bool add, params decimal[] childKeys)
        {
            Control explorer = TestSupport.Field<Control>(screen, "parentChildExplorer1");
            UltraGrid parents = TestSupport.Field<UltraGrid>(explorer, "ultraGrid1");
            // The parent row is made active before the explorer's Open handler runs, and that
            // handler receives the parent grid as its sender.
            parents.ActiveRow = RowOf(parents, parentKeyColumn, parentKey);
            TestSupport.Invoke(explorer, "openToolStripMenuItem_Click", parents, EventArgs.Empty);
            UltraTab page = TestSupport.Field<UltraTabControl>(explorer, "ultraTabControl1").Tabs[tab];
            // The picker is taken to be the first control on the named tab's page.
            DocumentManagerMultiSPSPicker picker = (DocumentManagerMultiSPSPicker)page.TabPage.Controls[0];
            // Adding selects in the source list and removing selects in the target list, which
            // match the two buttons the picker presses.
            UltraGrid list = TestSupport.Field<UltraGrid>(picker, add ? "mSourceGrid" : "mTargetGrid");
            list.Selected.Rows.Clear();
            // The key column is the single primary-key column of the list's table. It is read from
            // row 0, so the list must not be empty.
            string keyColumn = ((DataRowView)list.Rows[0].ListObject).Row.Table.PrimaryKey[0].ColumnName;
            foreach (decimal key in childKeys)
            {
                // Each key must match exactly one row, since RowOf uses Single.
                list.Selected.Rows.Add(RowOf(list, keyColumn, key));
            }
            // The button's click handler is called directly with a null sender.
            TestSupport.Invoke(picker, add ? "btnAdd_Click" : "btnRemove_Click", null, EventArgs.Empty);
        }

        /// <summary>
        /// Opens the Series editor and makes a series of that name with the studies, in that order, as
        /// New and Add do; returns the screen.
        /// </summary>
        private static ContentAreaBase NewSeries(string name, decimal[] studies)
        {
            ContentAreaBase screen = TestSupport.OpenScreen("Series editor");
            UltraGrid series = TestSupport.Field<UltraGrid>(screen, "ugridSeries");
            UltraGrid all = TestSupport.Field<UltraGrid>(screen, "ugridStudies");
            // btnNewSeries leaves the new series row active, and its NAME is then set and
            // committed.
            TestSupport.Field<Button>(screen, "btnNewSeries").PerformClick();
            series.ActiveRow.Cells["NAME"].Value = name;
            series.UpdateData();
            foreach (decimal study in studies)
            {
                UltraGridRow row = RowOf(all, "SPS_CODE_KEY", study);
                // Each study row is activated and selected before Add is pressed, so the studies
                // join one at a time in array order.
                all.ActiveRow = row;
                row.Selected = true;
                TestSupport.Field<Button>(screen, "btnAddStudy").PerformClick();
            }
            return screen;
        }

        /// <summary>Selects the series of that name; returns the grid of its studies, none of them selected.</summary>
        private static UltraGrid SelectSeries(ContentAreaBase screen, string name)
        {
            UltraGrid series = TestSupport.Field<UltraGrid>(screen, "ugridSeries");
            // The series row is both activated and selected, so its members are loaded into
            // ugridSeriesMembers.
            RowOf(series, "NAME", name).Activate();
            RowOf(series, "NAME", name).Selected = true;
            UltraGrid members = TestSupport.Field<UltraGrid>(screen, "ugridSeriesMembers");
            // The member selection is cleared so that Press selects only the row it is given.
            members.Selected.Rows.Clear();
            return members;
        }

        /// <summary>Selects the study's row and presses the button.</summary>
        private static void Press(ContentAreaBase screen, UltraGridRow member, string button)
        {
            // The row is activated and selected before the button is clicked, so the button acts
            // on this one member.
            member.Activate();
            member.Selected = true;
            TestSupport.Field<Button>(screen, button).PerformClick();
        }

        internal static UltraGridRow RowOf(UltraGrid grid, string column, object value)
        {
            // Only rows backed by a DataRowView are compared, and there must be exactly one match.
            // object.Equals compares the boxed values by type as well, so a decimal column matches
            // 1m but not the int 1.
            return grid.Rows.Single(r => r.ListObject is DataRowView && Equals(((DataRowView)r.ListObject).Row[column], value));
        }

        private static decimal NewRPCode(string code)
        {
            RPCodes codes = new RPCodes();
            // The values are passed in the order of AddRP_CODERow's parameters, and the new row's
            // key is read after the update.
            RPCodes.RP_CODERow row = codes.RP_CODE.AddRP_CODERow(code, "Group " + code, 1, null, 1, 1, "N", "Y", DateTime.Now);
            RISDataStore.getInstance().updateLookupTable(codes);
            return row.RP_CODE_KEY;
        }

        private static decimal NewSPSCode(string code)
        {
            SPSCodes codes = new SPSCodes();
            SPSCodes.SPS_CODERow row = codes.SPS_CODE.NewSPS_CODERow();
            row.CODE = code;
            row.DESCRIPTION = "Study " + code;
            codes.SPS_CODE.AddSPS_CODERow(row);
            RISDataStore.getInstance().updateLookupTable(codes);
            // The key is read from the row after updateLookupTable has run.
            return row.SPS_CODE_KEY;
        }

        private static StudySeries.STUDY_SERIES_ITEMRow[] Items(string seriesName)
        {
            StudySeries series = new StudySeries();
            // Saved reloads the whole StudySeries set, so STUDY_SERIES_ITEM is read from that same
            // fresh load. Single throws if the name is missing or repeated.
            decimal key = Saved<StudySeries.STUDY_SERIESRow>(series.STUDY_SERIES).Single(r => r.NAME == seriesName).STUDY_SERIES_KEY;
            return series.STUDY_SERIES_ITEM.Rows.Cast<StudySeries.STUDY_SERIES_ITEMRow>().Where(i => i.STUDY_SERIES_KEY == key).OrderBy(i => i.SEQUENCE_ID).ToArray();
        }

        /// <summary>
        /// The rows of the table as the server holds them now (its DataSet read again).
        /// </summary>
        private static T[] Saved<T>(DataTable table) where T : DataRow
        {
            // The cached copy is cleared by DataSet name, and the set is then loaded into the
            // caller's own DataSet, so the table passed in holds the server's current rows.
            RISDataStore.getInstance().clearLookupTable(table.DataSet.DataSetName);
            RISDataStore.getInstance().loadLookupTable(table.DataSet);
            return table.Rows.Cast<T>().ToArray();
        }
    }
}
