/*
 * Drives the studio's editor screens end to end against the data store: RIS actions, shortcuts,
 * rule sets with their container triggers, and distribution rules. Each test opens a screen
 * through TestSupport, sets fields it finds by name, and answers dialogs and message boxes through
 * callbacks. It then saves through the main window and reloads the affected lookup tables to check
 * what was stored. Names carry a six-character suffix so that the Single lookups find only this
 * run's rows even when earlier runs left theirs behind. Load clears the cached copy of a data set
 * before loading it, and EnsureRow and NewRule seed reference rows only when they are missing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Qualerex.RulesEngine.Client;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.MultiselectionPicker;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.RisActionEditor;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.RuleSetEditor;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ShortcutEditor;
using Velneto.RISr2.DataWindow.FormDesigner.ToolWindows;
using Velneto.RISr2.r2Common.RISShortcuts;
using Xunit;

namespace Velneto.RISr2.DataWindow.FormDesigner.Tests
{
    public class EditorsTests
    {
        /// <summary>
        /// First six hex digits of a fresh GUID, fixed once per run and appended to every name the
        /// tests create, so Single lookups never meet rows left by earlier runs against the same
        /// database.
        /// </summary>
        private static readonly string msSuffix = Guid.NewGuid().ToString("N").Substring(0, 6);

        [Fact]
        public void RisActionsAreAddedEditedAndDeletedOnTheServer()
        {
            string name = "Set arrived " + msSuffix;
            GuiScreenDetail detail = new GuiScreenDetail();
            // The action row is added to a set filled from the server and then pushed with
            // updateLookupTable; it is the row that the Delete button is later expected to refuse.
            RISDataStore.getInstance().loadLookupTable(detail);
            // A LaunchExternalApp action whose second-to-last flag is "Y", where the other actions
            // in this file pass "N"; once it is part of the selection, Delete is expected to stay
            // disabled.
            detail.GUI_ACTION.AddGUI_ACTIONRow("System " + msSuffix, "LaunchExternalApp", "Application=viewer", null, null, null, null, null, "N", null, "Y", "Y");
            RISDataStore.getInstance().updateLookupTable(detail);
            ContentAreaBase screen = TestSupport.OpenScreen("RIS Action editor");
            // New first shows the type chooser and then the parameter dialog for the chosen type;
            // the handler tells them apart by type, confirms each with OK and returns true for
            // both.
            TestSupport.WhileDialogsOpen(() => TestSupport.Field<Button>(screen, "btnNew").PerformClick(), form =>
            {
                if (form is AddRISActionTypeForm)
                {
                    TestSupport.Find<ListBox>(form, "lstTypes").SelectedItem = "ChangeStatusTo";
                }
                else
                {
                    TestSupport.Find<TextBox>(form, "txtDescription").Text = name;
                    TestSupport.Find<ComboBox>(form, "paramStatus").SelectedItem = "ARRIVED";
                }
                TestSupport.Find<Button>(form, "btnOK").PerformClick();
                return true;
            });
            Assert.True(TestSupport.MainWindow.Save());
            // Parameters are stored as name=value text; the action is found by its description,
            // which is unique through the suffix.
            Assert.Equal("Status=ARRIVED", Actions().Single(a => a.DESCRIPTION == name).ACTION_PARAMS);

            // SelectRow clears the grid's selection first, so the edit and the delete below act on
            // this one row only.
            SelectRow(screen, "ugRisActions", "DESCRIPTION", name);
            TestSupport.WhileDialogsOpen(() => TestSupport.Field<Button>(screen, "btnEdit").PerformClick(), form =>
            {
                TestSupport.Find<ComboBox>(form, "paramStatus").SelectedItem = "COMPLETED";
                TestSupport.Find<Button>(form, "btnOK").PerformClick();
                return true;
            });
            Assert.True(TestSupport.MainWindow.Save());
            Assert.Equal("Status=COMPLETED", Actions().Single(a => a.DESCRIPTION == name).ACTION_PARAMS);

            SelectRow(screen, "ugRisActions", "DESCRIPTION", name);
            // Adds the system action to the selection just made; with it selected, the Delete
            // button must be disabled.
            TestSupport.Field<UltraGrid>(screen, "ugRisActions").Rows.Single(r => ("System " + msSuffix).Equals(r.Cells["DESCRIPTION"].Value)).Selected = true;
            Assert.False(TestSupport.Field<Button>(screen, "btnDelete").Enabled);

            SelectRow(screen, "ugRisActions", "DESCRIPTION", name);
            // Yes answers the delete confirmation; the row is gone from the server only after the
            // save that follows.
            TestSupport.AnswerMessages(() => TestSupport.Field<Button>(screen, "btnDelete").PerformClick(), "Yes");
            Assert.True(TestSupport.MainWindow.Save());
            Assert.DoesNotContain(Actions(), a => a.DESCRIPTION == name);
            TestSupport.MainWindow.CloseTab();
        }

        [Fact]
        public void ARisActionNeedsADescriptionOfItsOwnAndItsParameters()
        {
            GuiScreenDetail actions = new GuiScreenDetail();
            actions.GUI_ACTION.AddGUI_ACTIONRow("Open the viewer", "LaunchExternalApp", null, null, null, null, null, null, "N", null, "N", "Y");
            // The dialog is built over an in-memory set that already holds "Open the viewer", so
            // the duplicate check needs no server rows.
            using (ExternalAppActionEdit dialog = new ExternalAppActionEdit(actions))
            {
                List<string> refusals = new List<string>();
                // Four inputs that each break one rule in turn: a blank description, a description
                // already in the set, an empty application, and an application holding ';'. Each
                // OK must yield exactly one refusal, in that order.
                foreach (string[] input in new[] { new[] { " ", "viewer" }, new[] { "Open the viewer", "viewer" }, new[] { "Open a viewer", "" }, new[] { "Open a viewer", "viewer;x" } })
                {
                    TestSupport.Find<TextBox>(dialog, "txtDescription").Text = input[0];
                    TestSupport.Find<TextBox>(dialog, "paramApplication").Text = input[1];
                    refusals.AddRange(TestSupport.AnswerMessages(() => TestSupport.Invoke(dialog, "btnOK_Click", null, EventArgs.Empty)));
                }
                Assert.Equal(new[] { "Description cannot be empty", "This Description already exists", "Application cannot be empty",
                    "Application cannot contain ';' or '='" }, refusals);
                // After nothing but refusals, the dialog has accepted no description.
                Assert.Null(dialog.mDescription);

                // The description from the last input, "Open a viewer", is kept and only the
                // application is made valid, so OK now builds the parameter text.
                TestSupport.Find<TextBox>(dialog, "paramApplication").Text = "viewer";
                TestSupport.Invoke(dialog, "btnOK_Click", null, EventArgs.Empty);
                Assert.Equal("Application=viewer", dialog.mAction_Param);
            }
        }

        [Fact]
        public void ARisActionAShortcutBarUsesIsNotDeleted()
        {
            string name = "Viewer " + msSuffix;
            GuiScreenDetail detail = new GuiScreenDetail();
            RISDataStore.getInstance().loadLookupTable(detail);
            // Hangs the action under a new screen, navigation bar and group as an item, so the
            // action has child data when its delete is saved.
            GuiScreenDetail.GUI_ACTIONRow action = detail.GUI_ACTION.AddGUI_ACTIONRow(name, "LaunchExternalApp", "Application=viewer", null, null, null, null, null, "N", null, "N", "Y");
            GuiScreenDetail.GUI_NAV_BARRow bar = detail.GUI_NAV_BAR.AddGUI_NAV_BARRow(detail.GUI_SCREEN.AddGUI_SCREENRow("Screen " + msSuffix), "Bar", "N", "Y");
            detail.GUI_ITEM.AddGUI_ITEMRow(detail.GUI_GROUP.AddGUI_GROUPRow(bar, "Group", 1, "Y"), action, "Viewer", 1, "Y");
            RISDataStore.getInstance().updateLookupTable(detail);

            ContentAreaBase screen = TestSupport.OpenScreen("RIS Action editor");
            SelectRow(screen, "ugRisActions", "DESCRIPTION", name);
            TestSupport.AnswerMessages(() => TestSupport.Field<Button>(screen, "btnDelete").PerformClick(), "Yes");
            // Starts true so that the assertion below shows Save really returned false inside the
            // callback.
            bool saved = true;
            List<string> messages = TestSupport.AnswerMessages(() => saved = TestSupport.MainWindow.Save());

            // The delete is still pending when the tab closes; No answers the closing prompt, and
            // the action is then expected to remain on the server.
            TestSupport.AnswerMessages(() => TestSupport.MainWindow.CloseTab(), "No");

            Assert.False(saved);
            // The refusal arrives as a single message box and is checked by its opening sentence.
            Assert.StartsWith("One or more of the RISActions you deleted have child data attached.", messages.Single());
            Assert.Contains(Actions(), a => a.DESCRIPTION == name);
        }

        [Fact]
        public void ShortcutsAreAssignedConflictsRefusedAndDefaultsApplied()
        {
            ContentAreaBase screen = TestSupport.OpenScreen("Shortcut Editor");
            // The FILE group is picked by its enum name from the group controls in the editor's
            // flow panel.
            ShortcutGroupControl file = TestSupport.Field<Control>(screen, "flowLayoutPanelGroupItems").Controls.OfType<ShortcutGroupControl>()
                .Single(g => g.GroupName == ShortcutsEnums.ShortcutGroup.FILE);
            List<ShortcutItemControl> items = file.FlowLayoutPanelShortcuts.Controls.OfType<ShortcutItemControl>().ToList();
            ShortcutItemControl close = items.Single(i => i.ActionName == ShortcutsEnums.ShortcutAction.CLOSE);
            ShortcutItemControl chart = items.Single(i => i.ActionName == ShortcutsEnums.ShortcutAction.FORMAT_CHART_SHEET);
            // Clears the group's shortcuts first, with OK confirming, so the two assignments below
            // are the only ones and the later comparison starts from nothing left by earlier runs.
            TestSupport.AnswerMessages(() => TestSupport.Invoke(file, "btn_deleteShortcuts_Click", null, EventArgs.Empty), "OK");

            // Ctrl with the same key K on two actions of one group: the save must be refused, and
            // the second action's validation label names the conflict.
            close.CheckBoxCtrl.Checked = true;
            close.ComboBoxKey.Text = "K";
            chart.CheckBoxCtrl.Checked = true;
            chart.ComboBoxKey.Text = "K";
            bool saved = true;
            List<string> messages = TestSupport.AnswerMessages(() => saved = TestSupport.MainWindow.Save());
            Assert.False(saved);
            Assert.Equal(new[] { "Cannot save the assigned shortcuts because they are invalid." }, messages);
            Assert.Equal("This shortcut is used for another action in this action group.", chart.LabelValidationError.Text);

            // Applying the defaults replaces the conflicting pair, so this save is expected to
            // succeed.
            TestSupport.Invoke(file, "buttonSetDefaults_Click", null, EventArgs.Empty);
            Assert.True(TestSupport.MainWindow.Save());
            // Both sides become sorted shortcut texts, the defaults through ToString and the saved
            // rows through ShortcutHelper.Format with their Y/N modifier flags, so the order the
            // rows come back in does not matter.
            Assert.Equal(DefaultShortcuts.getInstance().getDefaultShortcuts(ShortcutsEnums.ShortcutGroup.FILE).Select(s => s.ToString()).OrderBy(s => s),
                FileShortcuts().Select(r => ShortcutHelper.getInstance().Format(r.SAVED_SHORTCUT_CTRL == "Y", r.SAVED_SHORTCUT_ALT == "Y", r.SAVED_SHORTCUT_SHIFT == "Y", r.SAVED_SHORTCUT_KEY)).OrderBy(s => s));

            // Deleting all and saving leaves no File rows, which also keeps later runs from
            // starting with assignments.
            TestSupport.AnswerMessages(() => TestSupport.Invoke(file, "btn_deleteShortcuts_Click", null, EventArgs.Empty), "OK");
            Assert.True(TestSupport.MainWindow.Save());
            Assert.Empty(FileShortcuts());
        }

        [Fact]
        public void RuleSetsAreWrittenAndRunByContainerTriggers()
        {
            string ruleSet = "Age" + msSuffix, container = "Orders" + msSuffix;
            ContentAreaBase ruleSets = TestSupport.OpenScreen("RuleSet Editor");
            // New shows the name dialog and then the rule editor; the editor keeps its rules in a
            // private DataTable whose columns are filled here as name, condition and action.
            TestSupport.WhileDialogsOpen(() => TestSupport.Field<Button>(ruleSets, "NewButton").PerformClick(), form =>
            {
                if (form is NewRuleSetForm)
                {
                    TestSupport.Find<TextBox>(form, "txtName").Text = ruleSet;
                }
                else
                {
                    TestSupport.Field<DataTable>(form, "mRules").Rows.Add("Minor", "Age < 18", "AbortAction = true");
                }
                TestSupport.Find<Button>(form, "btnOK").PerformClick();
                return true;
            });
            // The stored RULESET_TEXT is deserialized back to check that the single rule kept its
            // condition.
            Assert.Equal("Age < 18", new RuleSetSerializer().Deserialize(RuleSets().RULESET_DATA.Cast<RuleSetEventContainers.RULESET_DATARow>()
                .Single(r => r.RULESET_NAME == ruleSet).RULESET_TEXT).Rules.Single().Condition);

            TestSupport.OpenScreen("RuleSet Containers");
            // Creates a container through the object GetCurrentCab returns and opens it; its
            // triggers screen then becomes the active content area.
            TestSupport.MainWindow.DoOpen(TestSupport.MainWindow.solutionExplorer1.GetCurrentCab().CreateNew(container), container);
            ContentAreaBase triggers = TestSupport.MainWindow.ActiveContentArea;
            // The OpenForm trigger row is edited by checking the new rule set in the dialog's
            // list.
            SelectRow(triggers, "ContentAreaGrid", "EVENT_NAME", "OpenForm");
            TestSupport.WhileDialogsOpen(() => TestSupport.Field<Button>(triggers, "EditButton").PerformClick(), form =>
            {
                CheckedListBox list = TestSupport.Find<CheckedListBox>(form, "clbRuleSets");
                list.SetItemChecked(list.Items.IndexOf(ruleSet), true);
                TestSupport.Find<Button>(form, "btnOK").PerformClick();
                return true;
            });
            Assert.True(TestSupport.MainWindow.Save());
            // With one set checked, the trigger's RULESETS_TO_EXECUTE holds just that name.
            Assert.Equal(ruleSet, RuleSets().RULESET_CONTAINERS.Cast<RuleSetEventContainers.RULESET_CONTAINERSRow>()
                .Single(r => r.CONTAINER_NAME == container && r.EVENT_NAME == "OpenForm").RULESETS_TO_EXECUTE);

            RuleSetEventContainers dsRuleSets = RuleSets();
            // A second, unused rule set whose name is the tail of the used set's name; both are
            // selected for deletion, and only the used one must survive.
            dsRuleSets.RULESET_DATA.AddRULESET_DATARow("ge" + msSuffix, "FullDataSetContainer", "", "N", "Y", DateTime.Now);
            RISDataStore.getInstance().updateLookupTable(dsRuleSets);
            ruleSets = TestSupport.OpenScreen("RuleSet Editor");
            SelectRow(ruleSets, "ContentAreaGrid", "RULESET_NAME", ruleSet);
            TestSupport.Field<UltraGrid>(ruleSets, "ContentAreaGrid").Rows.Single(r => ("ge" + msSuffix).Equals(r.Cells["RULESET_NAME"].Value)).Selected = true;
            // The returned messages include the confirmation; the refusal naming the container
            // comes last.
            List<string> messages = TestSupport.AnswerMessages(() => TestSupport.Field<Button>(ruleSets, "DeleteButton").PerformClick(), "Yes");
            // The save still succeeds because the unused set is deleted.
            Assert.True(TestSupport.MainWindow.Save());
            Assert.Equal("You can not delete RuleSet '" + ruleSet + "'. It is used in following containers: '" + container + "'.", messages.Last());
            Assert.Contains(RuleSets().RULESET_DATA.Cast<RuleSetEventContainers.RULESET_DATARow>(), r => r.RULESET_NAME == ruleSet);
            Assert.DoesNotContain(RuleSets().RULESET_DATA.Cast<RuleSetEventContainers.RULESET_DATARow>(), r => r.RULESET_NAME == "ge" + msSuffix);
        }

        [Fact]
        public void RuleSetNamesAndTriggerNamesAreRefusedWhenTakenOrUnfit()
        {
            RuleSetEventContainers dsRuleSets = RuleSets();
            dsRuleSets.RULESET_DATA.AddRULESET_DATARow("Taken" + msSuffix, "FullDataSetContainer", "", "N", "Y", DateTime.Now);
            // A container that already has an OpenForm trigger, so naming another trigger OpenForm
            // on it must be refused.
            dsRuleSets.RULESET_CONTAINERS.AddRULESET_CONTAINERSRow("Form" + msSuffix, "OpenForm", "FullDataSetContainer", "", "Y", DateTime.Now);
            RISDataStore.getInstance().updateLookupTable(dsRuleSets);

            List<string> refusals = new List<string>();
            using (NewRuleSetForm form = new NewRuleSetForm())
            {
                // Blank, comma-holding and already taken names, each refused with its own message.
                foreach (string name in new[] { " ", "A,B", "Taken" + msSuffix })
                {
                    TestSupport.Find<TextBox>(form, "txtName").Text = name;
                    refusals.AddRange(TestSupport.AnswerMessages(() => TestSupport.Invoke(form, "btnOK_Click", null, EventArgs.Empty)));
                }
                // None of the refused names closes the dialog with OK.
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
            }
            List<string> chosen = new List<string> { "Before" };
            // The chosen list is passed by reference; a refused trigger must leave it holding only
            // "Before".
            using (SelectRuleSetsForm form = new SelectRuleSetsForm(ref chosen, "Form" + msSuffix))
            {
                TestSupport.Find<TextBox>(form, "txtEventName").Text = "OpenForm";
                refusals.AddRange(TestSupport.AnswerMessages(() => TestSupport.Invoke(form, "btnOK_Click", null, EventArgs.Empty)));
                Assert.Equal(new[] { "Before" }, chosen);
            }

            Assert.Equal(new[] { "Please enter a RuleSet name.", "A RuleSet name cannot contain a comma.", "A RuleSet with this name already exists.",
                "Trigger Name should be unique." }, refusals);
        }

        [Fact]
        public void DistributionRulesAreSavedWithAViewGroupFilteredByOrganizationsClonedRenamedAndDeleted()
        {
            string rule = "Night" + msSuffix;
            ContentAreaBase editor = NewRule(rule);

            // Index 1 is the ordering-organization filter, stored as "OO"; with no organization
            // picked, the save is refused with one message.
            TestSupport.Field<ComboBox>(editor, "ddlLocationFilter").SelectedIndex = 1;
            bool saved = true;
            List<string> messages = TestSupport.AnswerMessages(() => saved = TestSupport.MainWindow.Save());
            Assert.False(saved);
            Assert.Equal("Ordering organization was selected as location filter, but no organizations were selected\n", messages.Single());

            MultiSelectDropDown box = TestSupport.Field<MultiSelectDropDown>(editor, "ddlOrderingOrg");
            // Opening the drop-down and pumping messages lays out the check list, so its screen
            // position can be compared with the bottom edge of the box.
            box.DroppedDown = true;
            Application.DoEvents();
            CheckedListBox list = TestSupport.Field<CheckedListBox>(box, "mList");
            Assert.True(list.PointToScreen(Point.Empty).Y >= box.PointToScreen(new Point(0, box.Height)).Y, "The check list opens under its box.");
            // Items are matched by their displayed text, code followed by name in parentheses.
            list.SetItemChecked(list.Items.Cast<object>().ToList().FindIndex(o => list.GetItemText(o) == "SCL (South Clinic)"), true);
            TestSupport.Field<ToolStripDropDown>(box, "mDropDown").Close();
            ComboBox views = TestSupport.Field<ComboBox>(editor, "ddlGroupView");
            // FindStringExact gives the index of the exact view name; the saved rule is expected
            // to hold key 1 for it.
            views.SelectedIndex = views.FindStringExact("Administrators - Default");
            Assert.True(TestSupport.MainWindow.Save());
            DistributionRule.DISTRIBUTION_RULERow saved1 = Rule(rule);
            Assert.Equal("OO", saved1.LOCATION_FILTER);
            Assert.Equal(1, saved1.WL_GROUP_VIEW_KEY);
            // The single organization link is resolved to its code through a freshly loaded
            // organization table.
            Assert.Equal("SCL", Load(new OrderingOrganization()).ORDERING_ORGANIZATION.FindByORDERING_ORGANIZATION_KEY(saved1.GetRULE_X_ORDERING_ORGRows().Single().ORDERING_ORG_KEY).CODE);

            SolutionExplorer explorer = TestSupport.MainWindow.solutionExplorer1;
            TreeNode node = ExplorerNode(rule).Node;
            // The parent is selected first, then a right mouse-down two pixels inside the rule's
            // node is sent, so that the menu shown afterwards acts on the rule's node and offers
            // Clone.
            explorer.treeView1.SelectedNode = node.Parent;
            TestSupport.Invoke(explorer.treeView1, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, node.Bounds.X + 2, node.Bounds.Y + 2, 0));
            explorer.contextMenuStrip1.Show(explorer.treeView1, node.Bounds.Location);
            ToolStripItem cloneItem = explorer.contextMenuStrip1.Items.Cast<ToolStripItem>().Single(i => i.Text == "Clone");
            Assert.True(cloneItem.Available);
            TestSupport.WhileDialogsOpen(() => cloneItem.PerformClick(), form =>
            {
                // The clone's name dialog takes the new name in its input control.
                TestSupport.Field<Control>(form, "input").Text = rule + "b";
                TestSupport.Find<Button>(form, "btnOK").PerformClick();
                return true;
            });
            Assert.Contains(explorer.treeView1.Nodes[0].Nodes.Cast<TreeNode>(), n => n.Text == rule + "b");
            DistributionRule.DISTRIBUTION_RULERow clone = Rule(rule + "b");
            Assert.Equal(saved1.GetRULE_X_ORDERING_ORGRows().Single().ORDERING_ORG_KEY, clone.GetRULE_X_ORDERING_ORGRows().Single().ORDERING_ORG_KEY);
            // The clone keeps the organization link but gets a rule key of its own.
            Assert.NotEqual(saved1.RULE_KEY, clone.RULE_KEY);

            // Renaming goes through the main window's node-modified handler with the new name in a
            // StringBuilder; No answers its prompt, and the rule is then found only under the new
            // name.
            TestSupport.AnswerMessages(() => TestSupport.Invoke(TestSupport.MainWindow, "solutionExplorer1_NodeModified", new StringBuilder(rule + "c"), ExplorerNode(rule + "b")), "No");
            Assert.Null(Rule(rule + "b"));
            Assert.Equal("OO", Rule(rule + "c").LOCATION_FILTER);
            // Deleting the renamed clone's node removes only that rule; the original stays.
            TestSupport.Invoke(TestSupport.MainWindow, "solutionExplorer1_NodeDeleted", TestSupport.MainWindow.solutionExplorer1, ExplorerNode(rule + "c"));
            Assert.Null(Rule(rule + "c"));
            Assert.NotNull(Rule(rule));
        }

        [Fact]
        public void PerformingUnitsPickedFromTheOrgStructureAreSavedWithTheRule()
        {
            string rule = "Units" + msSuffix;
            ContentAreaBase editor = NewRule(rule);
            ComboBox filter = TestSupport.Field<ComboBox>(editor, "ddlLocationFilter");
            // The combo holds key and text pairs, so the filter is picked by its "OS" key.
            filter.SelectedIndex = filter.Items.Cast<KeyValuePair<string, string>>().ToList().FindIndex(i => i.Key == "OS");
            TestSupport.WhileDialogsOpen(() => TestSupport.Field<Button>(editor, "btnShowTree").PerformClick(), form =>
            {
                // Checks the top-level tree nodes whose text ends in " Wing", which are the two
                // units NewRule seeds.
                foreach (TreeNode unit in TestSupport.Find<TreeView>(form, "tvOrgStructure").Nodes.Cast<TreeNode>().Where(n => n.Text.EndsWith(" Wing")))
                {
                    unit.Checked = true;
                }
                TestSupport.Find<Button>(form, "btnOK").PerformClick();
                return true;
            });

            Assert.True(TestSupport.MainWindow.Save());
            OrganizationStructure units = Load(new OrganizationStructure());
            // Stored links are turned back into codes and sorted, so the order they are stored in
            // does not matter.
            Assert.Equal(new[] { "EWING", "WWING" }, Rule(rule).GetRULE_X_ORG_STRUCTURERows()
                .Select(r => units.ORG_STRUCTURE.FindByORG_STRUCTURE_KEY(r.ORG_STRUCTURE_KEY).CODE).OrderBy(c => c));
        }

        private static void SelectRow(ContentAreaBase screen, string grid, string column, string value)
        {
            // Single throws when the value is missing or appears twice; the earlier selection is
            // cleared so this row is the only one selected and also the active one.
            UltraGrid ultraGrid = TestSupport.Field<UltraGrid>(screen, grid);
            UltraGridRow row = ultraGrid.Rows.Single(r => value.Equals(r.Cells[column].Value));
            ultraGrid.Selected.Rows.Clear();
            ultraGrid.ActiveRow = row;
            row.Selected = true;
        }

        private static TreeNodeMouseClickEventArgs ExplorerNode(string text)
        {
            // The explorer is refreshed first so that renamed or cloned rules appear under the
            // first root node.
            TestSupport.Invoke(TestSupport.MainWindow, "RefreshSolutionExplorer", TestSupport.MainWindow.solutionExplorer1.GetCurrentCab());
            TreeNode node = TestSupport.MainWindow.solutionExplorer1.treeView1.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == text);
            // Left-click arguments for the node, in the form the node handlers invoked above take
            // them.
            return new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0);
        }

        /// <summary>
        /// Opens the Distribution Rules Editor and makes a rule of that name through the explorer's
        /// New, with what a new rule takes on a database seeded before the distribution rules' seed
        /// rows, and two organizations of each kind; returns the rule's tab.
        /// </summary>
        private static ContentAreaBase NewRule(string name)
        {
            // Each seed is added only when its filter matches no row; an empty filter matches
            // every row, so the printer is added only to an empty table.
            EnsureRow(new Printer(), "", null, "Reports", @"\\printserver\reports");
            // North Clinic is added only when no active organization exists; South Clinic is added
            // whenever its code is missing.
            EnsureRow(new OrderingOrganization(), "ACTIVE = 'Y'", null, "NCL", "North Clinic", "Y");
            EnsureRow(new OrderingOrganization(), "CODE = 'SCL'", null, "SCL", "South Clinic", "Y");
            EnsureRow(new OrganizationStructure(), "CODE = 'EWING'", null, null, "EWING", "East Wing");
            EnsureRow(new OrganizationStructure(), "CODE = 'WWING'", null, null, "WWING", "West Wing");
            EnsureRow(new DocumentType(), "NAME = 'DIAGNOSTIC REPORT'", null, "DIAGNOSTIC REPORT");
            EnsureRow(new DeliveryMethod(), "CODE = 'P'", null, "P", "Print");
            TestSupport.OpenScreen("Distribution Rules Editor");
            // The main window's link opens the new-item dialog, and the rule's tab is active once
            // OK is clicked.
            TestSupport.WhileDialogsOpen(() => TestSupport.Invoke(TestSupport.MainWindow, "linkLabel1_LinkClicked", null, null), form =>
            {
                TestSupport.Field<Control>(form, "input").Text = name;
                TestSupport.Find<Button>(form, "btnOK").PerformClick();
                return true;
            });
            return TestSupport.MainWindow.ActiveContentArea;
        }

        private static void EnsureRow(DataSet ds, string filter, params object[] values)
        {
            // Only the data set's first table is checked and extended.
            DataTable table = Load(ds).Tables[0];
            if (table.Select(filter).Length == 0)
            {
                // Values go in column order; the set pushed back holds the reloaded rows plus the
                // new one.
                table.Rows.Add(values);
                RISDataStore.getInstance().updateLookupTable(ds);
            }
        }

        private static T Load<T>(T ds) where T : DataSet
        {
            // Clearing the cached table makes the load read the server's current rows; the same
            // instance comes back typed, so calls can be chained.
            RISDataStore.getInstance().clearLookupTable(ds.DataSetName);
            RISDataStore.getInstance().loadLookupTable(ds);
            return ds;
        }

        private static GuiScreenDetail.GUI_ACTIONRow[] Actions()
        {
            return Load(new GuiScreenDetail()).GUI_ACTION.Cast<GuiScreenDetail.GUI_ACTIONRow>().ToArray();
        }

        private static RISShortcut.RIS_SHORTCUTRow[] FileShortcuts()
        {
            return Load(new RISShortcut()).RIS_SHORTCUT.Cast<RISShortcut.RIS_SHORTCUTRow>().Where(r => r.SHORTCUT_GROUP == "File").ToArray();
        }

        private static RuleSetEventContainers RuleSets()
        {
            return Load(new RuleSetEventContainers());
        }

        private static DistributionRule.DISTRIBUTION_RULERow Rule(string name)
        {
            // Null when no rule has the name, as after a rename or a delete.
            return Load(new DistributionRule()).DISTRIBUTION_RULE.Cast<DistributionRule.DISTRIBUTION_RULERow>().SingleOrDefault(r => r.NAME == name);
        }
    }
}
