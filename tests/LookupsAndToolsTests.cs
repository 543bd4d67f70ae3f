/*
 * Drives the designer's inventory, custom-field, dataset-browser and lookup screens through their
 * real controls and checks each result against data reloaded from the RIS server. Each test seeds
 * rows through RISDataStore with names made unique by Unique, opens a screen on the shared main
 * window, acts on grids, buttons and dialogs through TestSupport, saves, and then compares the
 * server's data with what the screen did. The helpers at the end do the seeding (AddInventoryRows,
 * AddProcedureCode, AddDictionaryColumn, AddSiteColumns, NewForm), the reading back (Reload,
 * ItemsOf, RecipesOf, SiteColumn) and the UI steps (Select, AddColumns, NewItem, OpenItem,
 * CloseScreen). Most tests close their tab without saving at the end, so the next test starts from
 * a main window with no unsaved edits.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.DataWindow.DataWindowBase;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.SiteDatasets;
using Velneto.RISr2.DataWindow.FormDesigner.Forms;
using Velneto.RISr2.DataWindow.FormDesigner.Host;
using Velneto.RISr2.DataWindow.FormDesigner.ToolWindows;
using Xunit;

namespace Velneto.RISr2.DataWindow.FormDesigner.Tests
{
    /// <summary>
    /// The class is in the "RIS server" xUnit collection, so xUnit does not run it alongside other
    /// classes of that collection.
    /// </summary>
    [Collection("RIS server")]
    public class LookupsAndToolsTests
    {
        #region Inventory

        [Fact]
        public void RecipeEditorSavesANewRecipeWithItsItemsAndRemovesOne()
        {
            // Seeds two items whose codes are the unique prefix plus 0 and 1. For example,
            // "IT4C7E1A" gives "IT4C7E1A0" and "IT4C7E1A1".
            decimal[] items = AddInventoryRows(i => i.INVENTORY_ITEM, "INVENTORY_ITEM_KEY", Unique("IT"), 2);
            string code = Unique("RC");
            ContentAreaBase screen = TestSupport.OpenScreen("Recipe Editor");
            UltraGrid recipes = TestSupport.Field<UltraGrid>(screen, "ugInventoryRecipes");

            TestSupport.Field<Button>(screen, "btnNewRecipe").PerformClick();
            recipes.ActiveRow.Cells["CODE"].Value = code;
            recipes.ActiveRow.Cells["DESCRIPTION"].Value = "Contrast kit";
            // Commits the typed cells to the grid's data source before items are linked and the
            // window saves.
            recipes.UpdateData();
            Select(TestSupport.Field<UltraGrid>(screen, "ugInventoryItems"), "INVENTORY_ITEM_KEY", items);
            TestSupport.Field<Button>(screen, "btnAddItem").PerformClick();
            Assert.True(TestSupport.MainWindow.Save());

            // Reload discards the store's held Inventory data before loading it, so the recipe is
            // found in the data just read back.
            Inventory saved = Reload<Inventory>();
            Inventory.INVENTORY_RECIPERow recipe = saved.INVENTORY_RECIPE.Cast<Inventory.INVENTORY_RECIPERow>().Single(r => r.CODE == code);
            // ItemsOf returns the linked keys sorted ascending, so this matches items only while
            // the seeded keys come back in ascending order.
            Assert.Equal(items, ItemsOf(saved, recipe.INVENTORY_RECIPE_KEY));

            // Selects the saved recipe by its key so that the selected-items grid lists its links
            // before one is picked.
            Select(recipes, "INVENTORY_RECIPE_KEY", recipe.INVENTORY_RECIPE_KEY);
            Select(TestSupport.Field<UltraGrid>(screen, "ugInventorySelectedItems"), "INVENTORY_ITEM_KEY", items[0]);
            TestSupport.Field<Button>(screen, "btnRemoveItem").PerformClick();
            Assert.True(TestSupport.MainWindow.Save());
            CloseScreen();

            // ItemsOf counts only links with ACTIVE "Y", so this also passes when the removed link
            // is kept with a different ACTIVE value.
            Assert.Equal(new[] { items[1] }, ItemsOf(Reload<Inventory>(), recipe.INVENTORY_RECIPE_KEY));
        }

        [Fact]
        public void ARecipeRepeatingTheCodeOfAnotherIsSavedFromTheMenuOnlyOnceItsCodeIsChanged()
        {
            string code = Unique("RC");
            string changed = Unique("RC");
            // The seeded recipe's code becomes code + "0", because AddInventoryRows appends the
            // row index.
            AddInventoryRows(i => i.INVENTORY_RECIPE, "INVENTORY_RECIPE_KEY", code, 1);
            ContentAreaBase screen = TestSupport.OpenScreen("Recipe Editor");
            UltraGrid recipes = TestSupport.Field<UltraGrid>(screen, "ugInventoryRecipes");
            MenuStrip menu = TestSupport.Field<MenuStrip>(TestSupport.MainWindow, "menuStrip1");
            // Counts the stored recipes before the attempt, so the failed save can be shown to
            // have added nothing.
            int saved = Reload<Inventory>().INVENTORY_RECIPE.Count;

            TestSupport.Field<Button>(screen, "btnNewRecipe").PerformClick();
            UltraGridRow row = recipes.ActiveRow;
            // Types exactly the seeded recipe's code into the new row, which makes the save a
            // duplicate.
            TestSupport.Type(recipes, "CODE", r => r == row, code + "0");
            // Raises the main menu's item-click handler for its first top-level item, the menu
            // route named in the test, before saving.
            TestSupport.Invoke(menu, "OnItemClicked", new ToolStripItemClickedEventArgs(menu.Items[0]));
            // result starts as true, so Assert.False passes only if Save itself returned false.
            bool result = true;
            var messages = TestSupport.AnswerMessages(() => result = TestSupport.MainWindow.Save());
            Assert.False(result);
            Assert.Equal(new[] { "Please resolve duplicate Inventory Item names before proceeding." }, messages);
            Assert.Equal(saved, Reload<Inventory>().INVENTORY_RECIPE.Count);

            // Renames the same row to the second unique code. Unlike the seeded one, this code has
            // no index suffix, so it repeats no stored code.
            TestSupport.Type(recipes, "CODE", r => r == row, changed);
            TestSupport.Invoke(menu, "OnItemClicked", new ToolStripItemClickedEventArgs(menu.Items[0]));
            Assert.True(TestSupport.MainWindow.Save());
            CloseScreen();

            // Single also fails if the refused first attempt was stored after all under the new
            // code.
            Assert.Single(Reload<Inventory>().INVENTORY_RECIPE.Cast<Inventory.INVENTORY_RECIPERow>(), r => r.CODE == changed);
        }

        [Fact]
        public void RecipeToProcedureMapLinksRecipesToAProcedureAndUnlinksOne()
        {
            decimal procedure = AddProcedureCode(Unique("PR"));
            // Two recipes coded with the unique prefix plus 0 and 1. Their keys are compared
            // against the procedure's links.
            decimal[] recipes = AddInventoryRows(i => i.INVENTORY_RECIPE, "INVENTORY_RECIPE_KEY", Unique("RC"), 2);
            ContentAreaBase screen = TestSupport.OpenScreen("Recipe To Procedure map");
            UltraGrid procedures = TestSupport.Field<UltraGrid>(screen, "ugInventoryProcedures");

            Select(procedures, "PROCEDURE_CODE_KEY", procedure);
            Select(TestSupport.Field<UltraGrid>(screen, "ugInventoryRecepies"), "INVENTORY_RECIPE_KEY", recipes);
            TestSupport.Field<Button>(screen, "btnAddRecipe").PerformClick();
            Assert.True(TestSupport.MainWindow.Save());
            // RecipesOf has no ACTIVE filter, unlike ItemsOf, so the final check holds only if the
            // unlinked row is absent from the reloaded table.
            Assert.Equal(recipes, RecipesOf(Reload<Inventory>(), procedure));

            // Selects the procedure again before picking from the selected-recipes grid, so the
            // removal acts under this procedure.
            Select(procedures, "PROCEDURE_CODE_KEY", procedure);
            Select(TestSupport.Field<UltraGrid>(screen, "ugInventorySelectedRecepies"), "INVENTORY_RECIPE_KEY", recipes[1]);
            TestSupport.Field<Button>(screen, "btnRemoveRecipe").PerformClick();
            Assert.True(TestSupport.MainWindow.Save());
            CloseScreen();

            Assert.Equal(new[] { recipes[0] }, RecipesOf(Reload<Inventory>(), procedure));
        }

        #endregion

        #region Custom fields

        [Fact]
        public void CustomFieldsAddsAColumnFromTheDataDictionaryMovesItAndRemovesIt()
        {
            // The dictionary description is given in mixed case; the site column's comment is
            // later expected in upper case.
            string column = AddDictionaryColumn(Unique("REFERRER_"), "Who referred the patient");
            ContentAreaBase screen = OpenItem("Custom Fields", "ORDERS");

            // An empty list means no message box appeared while the column was added.
            Assert.Empty(AddColumns(screen, column));
            Assert.True(TestSupport.MainWindow.Save());
            // A column picked from the dictionary gets its description as the comment in upper
            // case, as this assertion expects.
            Assert.Equal("WHO REFERRED THE PATIENT", SiteColumn("ORDERS", column).Comment);

            TestSupport.Field<ListBox>(screen, "listBox1").SelectedValue = column;
            ToolStripMenuItem move = (ToolStripMenuItem)TestSupport.Field<ContextMenuStrip>(screen, "cmsMove").Items[0];
            // The move takes effect once its confirmation is answered "Yes": both lookups below
            // run without a Save.
            TestSupport.AnswerMessages(() => move.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "VISIT").PerformClick(), "Yes");
            Assert.Null(SiteColumn("ORDERS", column));
            Assert.Equal("WHO REFERRED THE PATIENT", SiteColumn("VISIT", column).Comment);
            CloseScreen();

            screen = OpenItem("Custom Fields", "VISIT");
            TestSupport.Field<ListBox>(screen, "listBox1").SelectedValue = column;
            // Deleting asks for confirmation; the deletion reaches the server only after the Save
            // that follows.
            TestSupport.AnswerMessages(() => TestSupport.Field<Button>(screen, "btnDelete").PerformClick(), "Yes");
            Assert.True(TestSupport.MainWindow.Save());
            CloseScreen();
            Assert.Null(SiteColumn("VISIT", column));
        }

        [Fact]
        public void CustomFieldsRefuseAReservedWordAndAColumnTheTableHas()
        {
            string column = AddDictionaryColumn(Unique("FOLLOW_UP_"), "Follow up");
            // COMMENT is added to the dictionary so it can be picked, and is then refused as a
            // reserved word.
            AddDictionaryColumn("COMMENT", "A note");
            ContentAreaBase screen = OpenItem("Custom Fields", "PATIENT");
            // The first add of the unique column is saved, so the second attempt below finds the
            // column already in PATIENT.
            AddColumns(screen, column);
            Assert.True(TestSupport.MainWindow.Save());

            // Both refusals come from one pick, and their messages appear in the order the names
            // were selected.
            var messages = AddColumns(screen, "COMMENT", column);
            // HasChanges is read before the tab closes, to show that the refused picks left
            // nothing to save.
            bool changed = screen.HasChanges;
            CloseScreen();

            Assert.Equal(new[] { "Column name 'COMMENT' is a reserved oracle keyword and cannot be added.",
                "Column " + column + " already exists in table PATIENT and will not be added." }, messages);
            Assert.False(changed);
            Assert.Null(SiteColumn("PATIENT", "COMMENT"));
        }

        [Fact]
        public void CustomFieldsAddsAColumnTypedIntoTheDataDictionarysAddRowUnderItsUpperCaseName()
        {
            string column = Unique("TYPED_");
            ContentAreaBase screen = OpenItem("Custom Fields", "PATIENT");
            bool typed = false;
            // The callback handles every dialog that opens while btnNew runs. Any form that is not
            // the dictionary gets OK, and the dictionary may be seen more than once.
            TestSupport.WhileDialogsOpen(() => TestSupport.Field<Button>(screen, "btnNew").PerformClick(), form =>
            {
                if (!(form is DataDictionaryLookupFields))
                {
                    TestSupport.Press(form, "OK");
                }
                else if (!typed)
                {
                    // typed keeps the typing and the dictionary Save to the first time the
                    // dictionary form appears.
                    typed = true;
                    UltraGrid dictionary = TestSupport.Field<UltraGrid>(form, "myGrid");
                    // Types the name in lower case, followed by type, length and description, into
                    // the dictionary's add-row. For example, "TYPED_9F03BC" is typed as
                    // "typed_9f03bc".
                    TestSupport.Type(dictionary, "COLUMN_NAME", r => r.IsTemplateAddRow, column.ToLowerInvariant(), "VARCHAR2", "20", "Typed in");
                    // Clicks the filter row so that the active cell leaves the add-row before
                    // btnSave is pressed.
                    TestSupport.Click(dictionary, "COLUMN_NAME", r => r.IsFilterRow);
                    TestSupport.Field<Button>(form, "btnSave").PerformClick();
                }
                return !(form is DataDictionaryLookupFields);
            });
            Assert.True(TestSupport.MainWindow.Save());
            CloseScreen();

            Assert.Equal("Typed in", SiteColumn("PATIENT", column).Comment);
            // column is already upper case, because Unique upper-cases its suffix. Finding it
            // shows that the lower-case entry was stored under the upper-case name.
            Assert.Contains(Reload<DataDictionary>().DATA_DICTIONARY.Cast<DataDictionary.DATA_DICTIONARYRow>(), r => r.COLUMN_NAME == column);
        }

        #endregion

        #region Dataset browser

        [Fact]
        public void DatasetBrowserFindsSiteColumnsWithTheirCommentsAndCreatesABoundBoxInAnOpenForm()
        {
            string mark = Unique("WSB");
            // Two ORDERS site columns whose names and comments both contain mark, so the search
            // finds exactly these two.
            AddSiteColumns("ORDERS", mark + "_A", "First note " + mark, mark + "_B", "Second note " + mark);
            string[] forms = { NewForm(), NewForm() };
            // Opens the first new form as a design tab; the context menu below targets it by its
            // DWName.
            HostControl form = (HostControl)OpenItem("Data Windows", forms[0] + ".dw");
            ContentAreaBase browser = TestSupport.OpenScreen("Dataset Browser");
            System.Windows.Forms.TreeView tree = TestSupport.Field<System.Windows.Forms.TreeView>(browser, "trvAllDataSets");
            TestSupport.Field<TextBox>(browser, "txtSearchTerm").Text = mark;
            Button next = TestSupport.Field<Button>(browser, "btnFindNext");

            next.PerformClick();
            // The first hit is the _A column, found at the path dataset OrderDetail, table
            // SITE_ORDERS, column.
            Assert.Equal(new[] { "OrderDetail", "SITE_ORDERS", mark + "_A" }, new[] { tree.SelectedNode.Parent.Parent.Text, tree.SelectedNode.Parent.Text, tree.SelectedNode.Text });
            Assert.StartsWith("First note " + mark, TestSupport.Field<TextBox>(browser, "txtComment").Text);
            next.PerformClick();
            Assert.Equal(mark + "_B", tree.SelectedNode.Text);
            // Pressing Prev from the second hit shows the end-of-search message and leaves the
            // first hit selected, as the next assertion checks.
            var messages = TestSupport.AnswerMessages(() => TestSupport.Field<Button>(browser, "btnPrev").PerformClick());
            Assert.Equal(new[] { "No more occurrences found." }, messages);
            Assert.Equal(mark + "_A", tree.SelectedNode.Text);

            ContextMenuStrip menu = TestSupport.Field<ContextMenuStrip>(browser, "cmsAddColumnToForm");
            // Calls the menu's Opening handler directly, which fills the menu with one item per
            // open form.
            TestSupport.Invoke(browser, "cmsColumnClick_Opening", menu, new System.ComponentModel.CancelEventArgs());
            ToolStripMenuItem target = menu.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == form.DWName);
            // Calls the hover handler on the form's item, which fills its submenu before the first
            // entry is read.
            TestSupport.Invoke(browser, "tsddChild_MouseHover", target, EventArgs.Empty);
            ToolStripMenuItem theForm = (ToolStripMenuItem)target.DropDownItems[0];
            theForm.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "TextBox").PerformClick();

            FieldInfoProvider fields = (FieldInfoProvider)TestSupport.Invoke(form, "GetFieldInfoProvider");
            // NewForm writes a form without child controls, so the TextBox just added is the only
            // one.
            TextBox box = form.GetAllControls().OfType<TextBox>().Single();
            // The new box is bound to the column that was selected, OrderDetail / SITE_ORDERS /
            // mark_A, as read back through the form's FieldInfoProvider.
            Assert.Equal(new[] { "OrderDetail", "SITE_ORDERS", mark + "_A" }, new[] { fields.GetDataSet(box), fields.GetDataTable(box), fields.GetField(box) });
            CloseScreen();
            // Finds the form's tab through its Tag, since the browser tab was closed first, and
            // closes it with false.
            TestSupport.MainWindow.Close(TestSupport.Field<UltraTabControl>(TestSupport.MainWindow, "ultraTabControl1").Tabs.Cast<UltraTab>().Single(t => t.Tag == form), false);
        }

        #endregion

        #region Lookups

        [Fact]
        public void LookupsListTheTablesOfTheChosenLevelAndSaveRowsOfAnOpenedOne()
        {
            MainShell shell = TestSupport.MainWindow;
            string room = Unique("Room ");
            TestSupport.OpenScreen("Lookups");
            ComboBox level = TestSupport.Field<ComboBox>(shell, "cbxShowLevel");
            // The level combo is shown on the main window while Lookups is open.
            Assert.True(level.Visible);
            Assert.Contains("WaitingRoom", ExplorerNames());
            Assert.DoesNotContain("Language", ExplorerNames());
            // Selecting level 2 adds Language to the explorer's list, which level's default choice
            // did not show.
            level.SelectedValue = 2m;
            Assert.Contains("Language", ExplorerNames());

            UltraGrid grid = LookupGrid(OpenExplorerItem("WaitingRoom"), 0);
            // AddNew appends a row to band 0, and Update commits its cells to the data source
            // before the Save.
            UltraGridRow row = grid.DisplayLayout.Bands[0].AddNew();
            row.Cells["NAME"].Value = room;
            row.Cells["DESCRIPTION"].Value = room;
            row.Cells["ACTIVE"].Value = "Y";
            row.Update();
            Assert.True(shell.Save());
            CloseScreen();
            Assert.Contains(Reload<WaitingRoom>().WAITING_ROOM.Cast<WaitingRoom.WAITING_ROOMRow>(), r => r.NAME == room);

            grid = LookupGrid(OpenExplorerItem("ProtocolTable"), 0);
            // A row with a positive key is one already stored. On such rows TABLE_NAME is
            // read-only.
            UltraGridRow saved = grid.Rows.First(r => Convert.ToDecimal(r.Cells["PROTOCOL_TABLE_KEY"].Value) > 0);
            Assert.Equal(Activation.Disabled, saved.Cells["TABLE_NAME"].Activation);
            CloseScreen();
        }

        [Fact]
        public void ANewLocalLookupTableNeedsAFreeShortNameAndUniqueCodes()
        {
            string name = Unique("Referral_");
            TestSupport.OpenScreen("Lookups");
            // A 31-character name leaves the dialog's OK disabled, so NewItem cancels and returns
            // false; the 15-character unique name is allowed.
            Assert.False(NewItem(new string('R', 31)).Item1);
            Assert.True(NewItem(name).Item1);

            UltraGrid grid = LookupGrid(TestSupport.MainWindow.ActiveContentArea, 0);
            // Two rows with the same code make the save fail, which the next lines expect.
            foreach (string code in new[] { "GP", "GP" })
            {
                UltraGridRow row = grid.DisplayLayout.Bands[0].AddNew();
                row.Cells["CODE"].Value = code;
                row.Update();
            }
            bool saved = true;
            Assert.Equal(new[] { "Please correct the highlighted values before saving." }, TestSupport.AnswerMessages(() => saved = TestSupport.MainWindow.Save()));
            Assert.False(saved);
            // Changing the second row's code removes the clash, so the save now succeeds.
            grid.Rows[1].Cells["CODE"].Value = "WALKIN";
            Assert.True(TestSupport.MainWindow.Save());
            CloseScreen();

            // Codes are sorted before the comparison, so row order in the reload does not matter.
            Assert.Equal(new[] { "GP", "WALKIN" }, Reload<LocalLookupTable>().LOCAL_LOOKUPTABLE.Cast<LocalLookupTable.LOCAL_LOOKUPTABLERow>()
                .Where(r => r.TABLE_NAME == name).Select(r => r.CODE).OrderBy(c => c));
            // The explorer lists the new table under its name with "<>" appended.
            Assert.Contains(name + "<>", ExplorerNames());
            // The upper-case name differs from name only in case (for example "REFERRAL_1A2B3C"
            // against "Referral_1A2B3C"), and it is still refused as existing.
            Assert.Equal(new[] { "Error in creating new Lookup Table. An existing Lookup Table already exists with that name." }, NewItem(name.ToUpperInvariant()).Item2);
        }

        #endregion

        #region Helpers

        private static UltraGrid LookupGrid(ContentAreaBase screen, int table)
        {
            // Each page of mTabs holds its grid as its first control; table is the page index.
            return (UltraGrid)TestSupport.Field<TabControl>(screen, "mTabs").TabPages[table].Controls[0];
        }

        /// <summary>The texts of the items the solution explorer lists.</summary>
        private static List<string> ExplorerNames()
        {
            // Only the children of the explorer's first root node are listed.
            TreeView explorer = TestSupport.Field<SolutionExplorer>(TestSupport.MainWindow, "solutionExplorer1").treeView1;
            return explorer.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToList();
        }

        /// <summary>Double-clicks the solution explorer's item of that text; returns the screen of the tab it opens.</summary>
        private static ContentAreaBase OpenExplorerItem(string item)
        {
            MainShell shell = TestSupport.MainWindow;
            TreeView explorer = TestSupport.Field<SolutionExplorer>(shell, "solutionExplorer1").treeView1;
            TreeNode node = explorer.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == item);
            // Calls the double-click handler with a two-click left-button event instead of
            // simulating mouse input.
            TestSupport.Invoke(shell, "treeView1_NodeMouseDoubleClick", explorer, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 2, 0, 0));
            // Lets queued UI messages run so that the tab the double-click opens is active before
            // it is returned.
            Application.DoEvents();
            return shell.ActiveContentArea;
        }

        /// <summary>
        /// Presses the solution explorer's New and types the name into the dialog, pressing OK when
        /// it allows (else Cancel); returns whether it allowed and the messages shown.
        /// </summary>
        private static Tuple<bool, List<string>> NewItem(string name)
        {
            // allowed stays false when the New dialog never opens.
            bool allowed = false;
            List<string> messages = new List<string>();
            TestSupport.WhileDialogsOpen(() => TestSupport.Invoke(TestSupport.MainWindow, "linkLabel1_LinkClicked", null, null), form =>
            {
                FrmNewDataWindow dialog = form as FrmNewDataWindow;
                if (dialog != null)
                {
                    dialog.input.Text = name;
                    // Whether OK is enabled right after typing is the dialog's verdict on the
                    // name.
                    allowed = TestSupport.Field<Button>(dialog, "btnOK").Enabled;
                    TestSupport.Press(dialog, allowed ? "OK" : "Cancel");
                }
                else
                {
                    // Any other form is a message box whose text is read from its msgbox_text
                    // field.
                    messages.Add(TestSupport.Field<string>(form, "msgbox_text"));
                    TestSupport.Press(form, "OK");
                }
                return true;
            });
            return Tuple.Create(allowed, messages);
        }

        private static void AddSiteColumns(string table, params string[] namesAndComments)
        {
            SiteTableDetails details = RISDataStore.getInstance().getSiteTableDetailsObj(table);
            // The arguments alternate column name and comment, so an odd count throws
            // IndexOutOfRangeException on the missing comment.
            for (int i = 0; i < namesAndComments.Length; i += 2)
            {
                // Every column is added as VARCHAR2 of length 20.
                details.MetaData.AddMetaDataRow(namesAndComments[i], "VARCHAR2", 20, namesAndComments[i + 1]);
            }
            // The whole details object is sent back for the table in one update.
            RISDataStore.getInstance().updateSiteTableDetails(table, details);
        }

        /// <summary>A new form file in the working folder; returns its name.</summary>
        private static string NewForm()
        {
            // The working folder is set first, because the file is written to a relative path.
            Program.SetCorrectWorkingDir();
            string name = Unique("Form");
            // The form XML declares a DataWindow root named after the form, with a Name and a
            // 300×200 Size and no child objects, so the form opens empty.
            File.WriteAllText("DataWindow." + name + ".dw.xml", @"<Object type=""Velneto.RISr2.DataWindow.DataWindowBase.DataWindow, DataWindowBase"" name=""DataWindow." + name +
                @""" children=""Controls""><Property name=""Name"">" + name + @"</Property><Property name=""Size"">300, 200</Property></Object>");
            return name;
        }

        /// <summary>
        /// Presses New on the custom fields screen and picks the data dictionary's columns of those
        /// names; returns the messages shown, each answered with OK.
        /// </summary>
        private static List<string> AddColumns(ContentAreaBase screen, params string[] names)
        {
            List<string> messages = new List<string>();
            TestSupport.WhileDialogsOpen(() => TestSupport.Field<Button>(screen, "btnNew").PerformClick(), form =>
            {
                if (form is DataDictionaryLookupFields)
                {
                    UltraGrid dictionary = TestSupport.Field<UltraGrid>(form, "myGrid");
                    foreach (string name in names)
                    {
                        // First throws InvalidOperationException when the dictionary has no column
                        // of that name.
                        dictionary.Selected.Rows.Add(dictionary.Rows.First(r => (string)r.Cells["COLUMN_NAME"].Value == name));
                    }
                    // btnSelect adds every selected row at once; any refusals then show as message
                    // boxes, answered in the else branch.
                    TestSupport.Field<Button>(form, "btnSelect").PerformClick();
                }
                else
                {
                    messages.Add(TestSupport.Field<string>(form, "msgbox_text"));
                    TestSupport.Press(form, "OK");
                }
                return true;
            });
            return messages;
        }

        /// <summary>
        /// Clicks the screen's explorer bar item and double-clicks the item of that text in the
        /// solution explorer; returns the screen of the tab it opens.
        /// </summary>
        private static ContentAreaBase OpenItem(string screen, string item)
        {
            TestSupport.OpenScreen(screen);
            return OpenExplorerItem(item);
        }

        private static string AddDictionaryColumn(string name, string description)
        {
            DataDictionary dictionary = new DataDictionary();
            // Seeds a VARCHAR2 column of length 40 with the given description.
            dictionary.DATA_DICTIONARY.AddDATA_DICTIONARYRow(name, "VARCHAR2", 40, description, null, "admin", DateTime.Today, "N");
            RISDataStore.getInstance().updateLookupTable(dictionary);
            return name;
        }

        private static SiteTableDetails.MetaDataRow SiteColumn(string table, string column)
        {
            // Returns null when the table has no such column, which the tests use to check
            // removal. SingleOrDefault throws if two columns share the name.
            return RISDataStore.getInstance().getSiteTableDetailsObj(table).MetaData.Cast<SiteTableDetails.MetaDataRow>().SingleOrDefault(r => r.ColumnName == column);
        }


        /// <summary>
        /// Appends the first six hex digits of a new GUID, upper-cased. For example, "RC" becomes
        /// "RC3F9A0C", one of about 16.7 million suffixes.
        /// </summary>
        private static string Unique(string prefix)
        {
            // "N" formats the GUID without hyphens, so all six characters are hex digits.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 6).ToUpperInvariant();
        }

        private static T Reload<T>() where T : DataSet, new()
        {
            T data = new T();
            // The store's held copy for this DataSet name is cleared before loading, so the rows
            // come from a new load.
            RISDataStore.getInstance().clearLookupTable(data.DataSetName);
            RISDataStore.getInstance().loadLookupTable(data);
            return data;
        }

        /// <summary>Closes the selected tab of the main window without saving.</summary>
        private static void CloseScreen()
        {
            MainShell shell = TestSupport.MainWindow;
            // Closes whichever tab is selected, so a tab opened after the screen under test would
            // be closed instead.
            shell.Close(TestSupport.Field<UltraTabControl>(shell, "ultraTabControl1").SelectedTab, false);
        }

        /// <summary>Selects the grid's rows whose column holds one of the values.</summary>
        private static void Select(UltraGrid grid, string column, params decimal[] values)
        {
            // The old selection is cleared, so only the listed values end up selected.
            grid.Selected.Rows.Clear();
            // Rows are matched on the bound DataRowView's column rather than on the grid cell. The
            // list is built with ToList before any row is activated.
            foreach (UltraGridRow row in grid.Rows.Where(r => values.Contains(Convert.ToDecimal(((DataRowView)r.ListObject)[column]))).ToList())
            {
                // Each match is activated in turn, so the last matching row ends up as the active
                // row.
                row.Activate();
                grid.Selected.Rows.Add(row);
            }
        }

        /// <summary>
        /// Adds count rows coded code0, code1, ... to a table of the Inventory DataSet on the
        /// server; returns their keys.
        /// </summary>
        private static decimal[] AddInventoryRows(Func<Inventory, DataTable> table, string keyColumn, string code, int count)
        {
            Inventory inventory = new Inventory();
            DataTable rows = table(inventory);
            for (int i = 0; i < count; i++)
            {
                DataRow row = rows.NewRow();
                // Each code is code plus the row index: code0, code1, and so on.
                row["CODE"] = code + i;
                row["DESCRIPTION"] = rows.TableName + " " + code + i;
                row["ACTIVE"] = "Y";
                rows.Rows.Add(row);
            }
            RISDataStore.getInstance().updateLookupTable(inventory);
            // Keys are read after the update returns, in the order the rows were added.
            return rows.Rows.Cast<DataRow>().Select(r => (decimal)r[keyColumn]).ToArray();
        }

        private static decimal AddProcedureCode(string code)
        {
            ProcedureCodes codes = new ProcedureCodes();
            ProcedureCodes.PROCEDURE_CODERow row = codes.PROCEDURE_CODE.NewPROCEDURE_CODERow();
            row.CODE = code;
            row.DESCRIPTION = "Procedure " + code;
            row.ACTIVE = "Y";
            row.VERSION = 1;
            row.CODING_SCHEME_KEY = 1;
            codes.PROCEDURE_CODE.AddPROCEDURE_CODERow(row);
            RISDataStore.getInstance().updateLookupTable(codes);
            // The key is read from the row after the update has been sent.
            return row.PROCEDURE_CODE_KEY;
        }

        private static decimal[] RecipesOf(Inventory inventory, decimal procedureKey)
        {
            return inventory.INVENTORY_RECIPE_X_PROC.Cast<Inventory.INVENTORY_RECIPE_X_PROCRow>()
                .Where(r => r.PROCEDURE_CODE_KEY == procedureKey).Select(r => r.INVENTORY_RECIPE_KEY).OrderBy(k => k).ToArray();
        }

        private static decimal[] ItemsOf(Inventory inventory, decimal recipeKey)
        {
            return inventory.INVENTORY_ITEM_X_RECIPE.Cast<Inventory.INVENTORY_ITEM_X_RECIPERow>()
                .Where(r => r.INVENTORY_RECIPE_KEY == recipeKey && r.ACTIVE == "Y").Select(r => r.INVENTORY_ITEM_KEY).OrderBy(k => k).ToArray();
        }

        #endregion
    }
}
