/*
 * Drives the administration screens of the desktop client end to end against a live server. Each
 * test seeds lookup rows through RISDataStore, opens a screen by its menu title, and works its
 * controls through TestSupport's Find, Field and Invoke helpers. It then saves through the main
 * window or the screen, reloads the affected DataSet from the server, and checks what was stored.
 * Every row a test creates carries the per-instance suffix mUnique, so a test can single out its
 * own rows among existing data. Dispose closes every tab after each test, and the private helpers
 * at the end seed rows, push control text into bound rows and pick entries in pickers and combos.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.MultiselectionPicker;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea;
using Velneto.RISr2.DataWindow.DataWindowBase.Base;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Base;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Data.Worklist;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WebServiceTests;
using Xunit;

namespace Velneto.RISr2.DataWindow.FormDesigner.Tests
{
    /// <summary>
    /// The Physical Site Config and Config/Data screens, used from the main window against the server.
    /// </summary>
    public class SiteConfigTests : IDisposable
    {
        /// <summary>
        /// Keeps only the digits of the tick count after the first ten, the ones that change
        /// fastest. xUnit builds a new class instance for each test, so each test gets its own
        /// suffix for codes, names and AE titles.
        /// </summary>
        private readonly string mUnique = DateTime.Now.Ticks.ToString().Substring(10);

        /// <summary>
        /// xUnit calls this after every test, pass or fail. Tabs are closed one at a time until
        /// none is active, and "No" answers any prompt that appears, so unsaved edits from a failed
        /// test are dropped and the next test starts from an empty main window.
        /// </summary>
        public void Dispose()
        {
            while (TestSupport.MainWindow.ActiveContentArea != null)
            {
                TestSupport.AnswerMessages(() => TestSupport.MainWindow.CloseTab(), "No");
            }
        }

        [Fact]
        public void AUnitIsAddedUnderItsParentWithItsProviderIDs()
        {
            decimal parent = AddUnit(null, "H" + mUnique).ORG_STRUCTURE_KEY;
            ProviderIdType type = new ProviderIdType();
            type.PROVIDER_ID_TYPE.AddPROVIDER_ID_TYPERow("NPI " + mUnique);
            RISDataStore.getInstance().updateLookupTable(type);
            ProviderId ids = new ProviderId();
            // Both IDs reference the type key read back from the local row, so updateLookupTable
            // must write the server-assigned key into the row. The test relies on this here and
            // again on the keys compared at the end.
            ids.PROVIDER_ID.AddPROVIDER_IDRow("A" + mUnique, type.PROVIDER_ID_TYPE[0].PROVIDER_ID_TYPE_KEY);
            ids.PROVIDER_ID.AddPROVIDER_IDRow("B" + mUnique, type.PROVIDER_ID_TYPE[0].PROVIDER_ID_TYPE_KEY);
            RISDataStore.getInstance().updateLookupTable(ids);

            ContentAreaBase screen = TestSupport.OpenScreen("Org structure maintenance");
            TestSupport.Find<Button>(screen, "btnProviderAdd").PerformClick();
            TestSupport.Find<Button>(screen, "btnProviderRemove").PerformClick();
            BaseOrgStructureBrowser browser = TestSupport.Field<BaseOrgStructureBrowser>(screen, "baseOrgStructureBrowser1");
            // Node builds the tree key from "ORG_STRUCTURE" plus the unit key. Making the parent
            // the active node is what places the row added by AddRow beneath it.
            browser.ActiveNode = Node(browser, parent);
            TestSupport.Invoke(browser, "AddRow");
            Type(screen, "txtCode", "CT");
            Type(screen, "txtDescription", "CT suite");
            // The add button opens a picker dialog, and the callback selects only the items whose
            // text ends with "<suffix> - NPI <suffix>". With a suffix of 12345678, "A12345678 -
            // NPI 12345678" is selected. Passing false for every other item clears anything
            // preselected, so only this test's two IDs are linked.
            TestSupport.WhileDialogsOpen(() => TestSupport.Find<Button>(screen, "btnProviderAdd").PerformClick(), picker =>
            {
                ListBox list = picker.Controls.OfType<ListBox>().Single();
                for (int i = 0; i < list.Items.Count; i++)
                {
                    list.SetSelected(i, list.Items[i].ToString().EndsWith(mUnique + " - NPI " + mUnique));
                }
                picker.AcceptButton.PerformClick();
                return true;
            });
            Assert.True(TestSupport.MainWindow.Save());

            // Single fails if the parent has no child or more than one, so the refused or
            // duplicated rows of other runs would show up here.
            OrganizationStructure saved = Reload(new OrganizationStructure());
            OrganizationStructure.ORG_STRUCTURERow unit = saved.ORG_STRUCTURE.Cast<OrganizationStructure.ORG_STRUCTURERow>()
                .Single(r => !r.IsPARENT_ORG_STRUCTURE_KEYNull() && r.PARENT_ORG_STRUCTURE_KEY == parent);
            // The parent was seeded with path "/H<suffix>". The expected "/H<suffix>/CT" shows the
            // new unit's path is built from its parent's path plus its own code.
            Assert.Equal(new[] { "CT", "CT suite", "/H" + mUnique + "/CT" }, new[] { unit.CODE, unit.DESCRIPTION, unit.DISPLAY_PATH_NAME });
            // Both key lists are sorted so the order in which link rows come back does not matter.
            // Every provider ID in the seeded set must be linked, and nothing else.
            Assert.Equal(ids.PROVIDER_ID.Cast<ProviderId.PROVIDER_IDRow>().Select(r => r.PROVIDER_ID_KEY).OrderBy(k => k),
                unit.GetORG_STRUCTURE_X_PROVIDER_IDRows().Select(r => r.PROVIDER_ID_KEY).OrderBy(k => k));
        }

        [Fact]
        public void ACodeAlreadyUsedBesideTheUnitIsRefusedAndAFacilityKeepsFacilitiesBelowIt()
        {
            OrganizationStructure.ORG_STRUCTURERow hospital = AddUnit(null, "F" + mUnique);
            AddUnit(hospital.ORG_STRUCTURE_KEY, "MR");
            ContentAreaBase screen = TestSupport.OpenScreen("Org structure maintenance");
            BaseOrgStructureBrowser browser = TestSupport.Field<BaseOrgStructureBrowser>(screen, "baseOrgStructureBrowser1");
            browser.ActiveNode = Node(browser, hospital.ORG_STRUCTURE_KEY);
            // Setting Checked alone does not reach the row. Write pushes the binding at once, so
            // the flag is part of the next save.
            TestSupport.Field<CheckBox>(screen, "chkFacility").Checked = true;
            Write(TestSupport.Field<CheckBox>(screen, "chkFacility"));

            TestSupport.Invoke(browser, "AddRow");
            Type(screen, "txtCode", "mr");
            Assert.False(TestSupport.MainWindow.Save());
            // Only the seeded "MR" child exists, so the refused row was not stored.
            Assert.Equal(1, Children(hospital.ORG_STRUCTURE_KEY).Length);

            Type(screen, "txtCode", "US");
            Assert.True(TestSupport.MainWindow.Save());
            Assert.Equal("Y", Reload(new OrganizationStructure()).ORG_STRUCTURE.FindByORG_STRUCTURE_KEY(hospital.ORG_STRUCTURE_KEY).FACILITY_FLAG);
            // This covers the seeded "MR" and the new "US" child: marking the parent as a facility
            // leaves its children unflagged.
            Assert.All(Children(hospital.ORG_STRUCTURE_KEY), r => Assert.Equal("N", r.FACILITY_FLAG));
        }

        [Fact]
        public void AModalityIsAddedToAUnit()
        {
            decimal unit = AddUnit(null, "M" + mUnique).ORG_STRUCTURE_KEY;
            decimal type = AddModalityType();

            ContentAreaBase screen = TestSupport.OpenScreen("Modality maintenance");
            BaseOrgStructureBrowser browser = TestSupport.Field<BaseOrgStructureBrowser>(screen, "modalityBrowser");
            browser.ActiveNode = Node(browser, unit);
            TestSupport.Invoke(browser, "AddRow");
            Type(screen, "txtCode", "US1");
            Type(screen, "txtModalityAETitle", "US1" + mUnique);
            Type(screen, "txtModalityDesc", "Ultrasound room 1");
            ComboBox types = TestSupport.Field<ComboBox>(screen, "cbxModalityType");
            // The combo items are strings that end with a space and the modality type key. The key
            // returned by AddModalityType picks this test's type.
            types.SelectedItem = types.Items.Cast<string>().Single(s => s.EndsWith(" " + type));
            // Validation makes the bindings still waiting for focus to leave push their values
            // into the row before the save.
            screen.ValidateChildren();
            Assert.True(TestSupport.MainWindow.Save());

            Modality.MODALITYRow saved = Modalities(unit).Single();
            // Comparing as objects means the type key must come back as a decimal equal to the
            // seeded key. The open date must equal today, the value a new modality gets here
            // without the test setting it.
            Assert.Equal(new object[] { "US1", "Ultrasound room 1", type, DateTime.Today },
                new object[] { saved.CODE, saved.DESCRIPTION, saved.MODALITY_TYPE_KEY, saved.OPEN_DATE });
        }

        [Fact]
        public void TheOpenDateCannotMovePastABookingAndAnAETitleIsUnique()
        {
            decimal unit = AddUnit(null, "B" + mUnique).ORG_STRUCTURE_KEY;
            decimal type = AddModalityType();
            Modality.MODALITYRow room = AddModality(unit, type, "CR1", "CR" + mUnique);
            AddModality(unit, type, "CR2", "CQ" + mUnique);
            SPSDetail booking = new SPSDetail();
            // Only the third argument, the room's modality key, and the fifth, the date ten days
            // back, tie this booking to the check below.
            booking.SPS.AddSPSRow(0, 0, room.MODALITY_KEY, 0, DateTime.Today.AddDays(-10), 15, DateTime.Now);
            RISDataStore.getInstance().updateLookupTable(booking);

            ContentAreaBase screen = TestSupport.OpenScreen("Modality maintenance");
            BaseOrgStructureBrowser browser = TestSupport.Field<BaseOrgStructureBrowser>(screen, "modalityBrowser");
            // Modality nodes are keyed "MODALITY" plus the modality key, not the default
            // "ORG_STRUCTURE".
            browser.ActiveNode = Node(browser, room.MODALITY_KEY, "MODALITY");
            var picker = TestSupport.Field<Infragistics.Win.UltraWinEditors.UltraDateTimeEditor>(screen, "ultraDateOpenDate");
            // AnswerMessages returns the texts of the message boxes shown while the action runs.
            // Here exactly one appears, and the editor falls back to the seeded open date of 30
            // days back.
            var messages = TestSupport.AnswerMessages(() => picker.Value = DateTime.Today);
            Assert.Equal(new[] { "Unable to proceed. Booking already exist for this modality." }, messages);
            Assert.Equal(DateTime.Today.AddDays(-30), picker.Value);

            picker.Value = DateTime.Today.AddDays(-20);
            // "CQ<suffix>" is CR2's AE title, so the save must fail. The unused "CX<suffix>" then
            // lets the same pending edits, open date included, be saved.
            Type(screen, "txtModalityAETitle", "CQ" + mUnique);
            Assert.False(TestSupport.MainWindow.Save());
            Type(screen, "txtModalityAETitle", "CX" + mUnique);
            Assert.True(TestSupport.MainWindow.Save());
            Assert.Equal(DateTime.Today.AddDays(-20), Modalities(unit).Single(r => r.CODE == "CR1").OPEN_DATE);
        }

        [Fact]
        public void AValidationRuleIsAddedWithItsSqlAndEvents()
        {
            ContentAreaBase screen = TestSupport.OpenScreen("Validation Rules");
            NewRule(screen, "Visit" + mUnique);
            TestSupport.Find<RichTextBox>(screen, "txtSqlExpression").Text = "select 'TRUE' from orders where order_key = :ORDER_KEY and visit_key is null";
            // Pick moves the "OrderScheduled" row from the available grid to the selected one, so
            // exactly one event row is saved.
            Pick(TestSupport.Field<MultiselectionPicker>(screen, "multiselectionPicker1"), "EVENT", "OrderScheduled");
            Assert.True(TestSupport.MainWindow.Save());

            OrderRules rules = Reload(new OrderRules());
            OrderRules.ORDER_RULESRow rule = rules.ORDER_RULES.Cast<OrderRules.ORDER_RULESRow>().Single(r => r.DESCRIPTION == "Visit" + mUnique);
            Assert.Equal("select 'TRUE' from orders where order_key = :ORDER_KEY and visit_key is null", rule.SQL_EXP);
            Assert.Equal(new[] { "OrderScheduled" }, rule.GetEVENT_RULESRows().Select(e => e.EVENT));
        }

        [Fact]
        public void RuleSqlThatPostgreSqlRefusesOrAnUnknownBindVariableIsNotSaved()
        {
            ContentAreaBase screen = TestSupport.OpenScreen("Validation Rules");
            NewRule(screen, "Bad" + mUnique);
            RichTextBox sql = TestSupport.Find<RichTextBox>(screen, "txtSqlExpression");

            sql.Text = "select 'TRUE' from orders where order_key = :ORDER_NO";
            // :ORDER_NO is not a bind variable the screen accepts, so the save fails and raises
            // exactly one message naming it.
            Assert.Contains("Invalid binding variable :ORDER_NO", Assert.Single(TestSupport.AnswerMessages(() => Assert.False(TestSupport.MainWindow.Save()))));
            sql.Text = "select 'TRUE' from orders where no_such_column = :ORDER_KEY";
            // The validate button runs the SQL on the database and shows its error text after a
            // fixed prefix. Here that is PostgreSQL's "column does not exist" message.
            Assert.Equal("SQL is invalid. Details: \n\ncolumn \"no_such_column\" does not exist",
                Assert.Single(TestSupport.AnswerMessages(() => TestSupport.Find<Button>(screen, "btnValidateSql").PerformClick())));
            Assert.Single(TestSupport.AnswerMessages(() => Assert.False(TestSupport.MainWindow.Save())));
            // The row exists on the server although both saves failed, so adding a rule through
            // the dialog stores it at once with this default SQL. The refused edits never replace
            // it.
            Assert.Equal("SELECT 'TRUE' from dual where 0=1", Reload(new OrderRules()).ORDER_RULES.Cast<OrderRules.ORDER_RULESRow>()
                .Single(r => r.DESCRIPTION == "Bad" + mUnique).SQL_EXP);
        }

        [Fact]
        public void ASequenceRuleKeepsItsTwoExamsAndRefusesOnlyOne()
        {
            SPSCodes codes = new SPSCodes();
            foreach (string code in new[] { "A", "B" })
            {
                SPSCodes.SPS_CODERow row = codes.SPS_CODE.NewSPS_CODERow();
                row.CODE = code + mUnique;
                row.DESCRIPTION = "Exam " + code;
                row.ACTIVE = "Y";
                codes.SPS_CODE.AddSPS_CODERow(row);
            }
            RISDataStore.getInstance().updateLookupTable(codes);
            // Keys are kept as strings because Pick compares cell text and the stored SPS column
            // is compared as text too.
            string first = codes.SPS_CODE[0].SPS_CODE_KEY.ToString(), second = codes.SPS_CODE[1].SPS_CODE_KEY.ToString();

            ContentAreaBase screen = TestSupport.OpenScreen("Validation Sequence Rules");
            NewRule(screen, "Seq" + mUnique);
            Pick(TestSupport.Field<MultiselectionPicker>(screen, "mspFirstSPS"), "SPS_CODE_KEY", first);
            // The message text ends with a newline, so the comparison is exact, newline included.
            Assert.Equal(new[] { "Please select both sequence exams\n" }, TestSupport.AnswerMessages(() => Assert.False(TestSupport.MainWindow.Save())));
            Pick(TestSupport.Field<MultiselectionPicker>(screen, "mspSecondSPS"), "SPS_CODE_KEY", second);
            TestSupport.Field<NumericUpDown>(screen, "numMinTime").Value = 45;
            TestSupport.Field<ComboBox>(screen, "cboTimeUnit").Text = "HOURS";
            Assert.True(TestSupport.MainWindow.Save());

            // Steps are sorted by SEQ_ORDER so index 0 is the first exam. The minimum time and its
            // unit are stored on the second step, not the first.
            OrderRules.SEQUENCE_RULESRow[] steps = Reload(new OrderRules()).ORDER_RULES.Cast<OrderRules.ORDER_RULESRow>()
                .Single(r => r.DESCRIPTION == "Seq" + mUnique).GetSEQUENCE_RULESRows().OrderBy(r => r.SEQ_ORDER).ToArray();
            Assert.Equal(new[] { first, second }, steps.Select(r => r.SPS));
            Assert.Equal(45m, steps[1].MIN_TIME);
            Assert.Equal("HOURS", steps[1].TIME_UNIT);
        }

        [Fact]
        public void ARoleGetsItsDataWindowContainersAndLosesTheOnesTakenAway()
        {
            string dwc = "Role" + mUnique + ".dwc.xml";
            // The file list is cached, so clearing it makes the screen read the list again with
            // the new file in it.
            RISDataStore.getInstance().updateConfigurationFile(dwc, true, new byte[] { 1 }, "DataWindow");
            RISDataStore.getInstance().clearLookupTable(new ConfigurationFileList().DataSetName);
            ResourceRole roles = new ResourceRole();
            roles.RESOURCE_ROLE.AddRESOURCE_ROLERow("R" + mUnique, "Role " + mUnique);
            RISDataStore.getInstance().updateLookupTable(roles);
            ObjectRelation objects = Reload(new ObjectRelation());
            // The PROFILE object type is added only when missing, so runs against the same
            // database never add it twice.
            if (!objects.APP_OBJECT_TYPE.Cast<ObjectRelation.APP_OBJECT_TYPERow>().Any(t => t.NAME == "PROFILE"))
            {
                objects.APP_OBJECT_TYPE.AddAPP_OBJECT_TYPERow("PROFILE");
                RISDataStore.getInstance().updateLookupTable(objects);
            }

            ContentAreaBase screen = TestSupport.OpenScreen("Profile Maintenance");
            var grid = TestSupport.Field<Infragistics.Win.UltraWinGrid.UltraGrid>(screen, "ugridResourceRoles");
            grid.Rows.Single(r => (string)r.Cells["CODE"].Value == "R" + mUnique).Selected = true;
            MultiselectionPicker picker = TestSupport.Field<MultiselectionPicker>(screen, "multiselectionPicker1");
            Pick(picker, "DWCName", dwc);
            Assert.True(TestSupport.MainWindow.Save());
            Assert.Equal(new[] { dwc }, Containers("R" + mUnique));

            // Selecting the only row in the picker's selected grid and pressing remove takes the
            // container away. The next save must then delete the relation.
            DataGridView picked = TestSupport.Find<DataGridView>(picker, "ugSelected");
            picked.Rows[0].Selected = true;
            TestSupport.Find<Button>(picker, "btnRemove").PerformClick();
            Assert.True(TestSupport.MainWindow.Save());
            Assert.Empty(Containers("R" + mUnique));
        }

        [Fact]
        public void AWorkflowScreenIsSavedWithItsButtonsAndDeletedWithThem()
        {
            TestSupport.MainWindow.DoOpen(new ContentArea.DynamicWorkflowMaint.DynamicWorkflowMaint(), "Dynamic Workflow");
            ContentAreaBase screen = TestSupport.MainWindow.ActiveContentArea;
            var grid = TestSupport.Field<Infragistics.Win.UltraWinGrid.UltraGrid>(screen, "ugWorkflowScreen");
            TestSupport.Field<Button>(screen, "btnAdd").PerformClick();
            grid.ActiveRow.Cells["NAME"].Value = "Wf" + mUnique;
            grid.ActiveRow.Cells["DESCRIPTION"].Value = "Check-in";
            TestSupport.Field<Button>(screen, "btnAddButton").PerformClick();
            DataTable buttons = TestSupport.Field<DynamicWorkflowScreen>(screen, "mDynamicWorkflowScreen").WORKFLOW_SCREEN_BUTTON;
            // The add button appends the new button row at the end of the screen's dataset table.
            // Writing the text into that last row names the button just added.
            buttons.Rows[buttons.Rows.Count - 1]["BUTTON_TEXT"] = "Next";
            // Commits the grid's pending cell edits to its data source before Save, or the name
            // and description typed above could be lost.
            grid.UpdateData();
            Assert.True(screen.Save());
            DynamicWorkflowScreen saved = Reload(new DynamicWorkflowScreen());
            var row = saved.DYNAMIC_WORKFLOW_SCREEN.Cast<DynamicWorkflowScreen.DYNAMIC_WORKFLOW_SCREENRow>().Single(r => r.NAME == "Wf" + mUnique);
            Assert.Equal(new[] { "Next" }, saved.WORKFLOW_SCREEN_BUTTON.Cast<DynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTONRow>()
                .Where(b => b.DYNAMIC_WORKFLOW_SCREEN_KEY == row.DYNAMIC_WORKFLOW_SCREEN_KEY).Select(b => b.BUTTON_TEXT));

            grid.ActiveRow = grid.Rows.Single(r => (string)r.Cells["NAME"].Value == "Wf" + mUnique);
            TestSupport.Field<Button>(screen, "btnDelete").PerformClick();
            Assert.True(screen.Save());
            saved = Reload(new DynamicWorkflowScreen());
            Assert.DoesNotContain(saved.DYNAMIC_WORKFLOW_SCREEN.Cast<DynamicWorkflowScreen.DYNAMIC_WORKFLOW_SCREENRow>(), r => r.NAME == "Wf" + mUnique);
            Assert.DoesNotContain(saved.WORKFLOW_SCREEN_BUTTON.Cast<DynamicWorkflowScreen.WORKFLOW_SCREEN_BUTTONRow>(),
                b => b.DYNAMIC_WORKFLOW_SCREEN_KEY == row.DYNAMIC_WORKFLOW_SCREEN_KEY);
        }

        [Fact]
        public void AWorklistColumnFromATablePathGetsAPhysicalColumnThatIsFilledAndDropped()
        {
            object order = null;
            // The steps run in order, each taking the previous step's Result as its Argument.
            // After the loop, order holds the new order's result, which the worklist filter uses
            // as ORDER_KEY.
            foreach (BaseWebMethodTest step in new BaseWebMethodTest[] { new TestRegisterPatient(), new TestGetVisitDetails(), new TestNewOrder() })
            {
                step.Argument = order;
                step.Run();
                order = step.Result;
            }
            string name = "LAST" + mUnique;
            ContentAreaBase screen = OpenColumn(name);
            TreeView tables = TestSupport.Find<TreeView>(screen, "treeView1");
            // PERSON is searched among the children of the first root node. Single fails if that
            // table appears there more or less than once.
            tables.SelectedNode = tables.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "PERSON");
            TestSupport.Find<ListView>(screen, "listView1").Items["LAST_NAME"].Selected = true;
            TestSupport.Find<CheckBox>(screen, "chkPhysicalColumn").Checked = true;
            TestSupport.Find<TextBox>(screen, "txtOracleType").Text = "VARCHAR2(64)";
            // Saving asks whether to create the missing site_worklist column. "Yes" answers that
            // prompt and "OK" answers the confirmation, and both texts must appear in that order.
            Assert.Equal(new[] { "This column does not exist in the site_worklist table. Would you like to create it?", "Column Saved" },
                TestSupport.AnswerMessages(() => Assert.True(screen.Save()), "Yes", "OK"));
            WorklistSpec.WORKLIST_COLUMNRow column = Reload(new WorklistSpec()).WORKLIST_COLUMN.Cast<WorklistSpec.WORKLIST_COLUMNRow>().Single(c => c.GRID_DISPLAY_NAME == name);
            // The stored origin path shows PERSON reached from SITE_WORKLIST through
            // PATIENT_PERSON_KEY to PERSON_KEY. The column takes the display name as its physical
            // name.
            Assert.Equal(new[] { "SITE_WORKLIST.PERSON (PATIENT_PERSON_KEY)(PERSON_KEY)", "LAST_NAME", name },
                new[] { column.ORIGIN_TABLE_PATH, column.TABLE_PATH_COLUMN_NAME, column.WORKLIST_COLUMN_NAME });

            Assert.Equal(new[] { "Backfill/Refresh succeeded." }, TestSupport.AnswerMessages(() => TestSupport.Find<Button>(screen, "btnBackFill").PerformClick()));
            // The worklist is cached, so it is cleared and read again to see the backfilled
            // values. The test expects "Simulator" there, the last name the chain registered.
            RISDataStore.getInstance().clearLookupTable("SITE_WORKLIST");
            DataTable worklist = RISDataStore.getInstance().getLookupTable("SITE_WORKLIST").Tables[0];
            // The order object is turned into text for the DataTable filter, giving for example
            // "ORDER_KEY = 1234". Single then requires exactly one worklist row for the order.
            Assert.Equal("Simulator", worklist.Select("ORDER_KEY = " + order).Single()[name]);

            // Unchecking asks for confirmation, and saving again asks before dropping the column,
            // then reports success. The definition stays with no physical column name, and the
            // column is gone from the site table details.
            TestSupport.AnswerMessages(() => TestSupport.Find<CheckBox>(screen, "chkPhysicalColumn").Checked = false, "Yes");
            TestSupport.AnswerMessages(() => Assert.True(screen.Save()), "Yes", "OK");
            Assert.True(Reload(new WorklistSpec()).WORKLIST_COLUMN.Cast<WorklistSpec.WORKLIST_COLUMNRow>().Single(c => c.GRID_DISPLAY_NAME == name).IsWORKLIST_COLUMN_NAMENull());
            Assert.DoesNotContain(RISDataStore.getInstance().getSiteTableDetails("WORKLIST"), c => (string)c["COLUMN_NAME"] == name);
        }

        [Fact]
        public void AnSqlColumnIsSavedOnlyWithAValidNameAndSqlTheWorklistCanRun()
        {
            string name = "UPNAME" + mUnique;
            ContentAreaBase screen = OpenColumn("1" + name);
            TestSupport.Find<Button>(screen, "btnSwitchMode").PerformClick();
            SQLFunctionUserControl sql = (SQLFunctionUserControl)TestSupport.Find<Control>(screen, "ColumnDefinitionContext");
            sql.SQLFunction = "upper(person.last_name)";
            Assert.StartsWith("Invalid display name.", Assert.Single(TestSupport.AnswerMessages(() => Assert.False(screen.Save()))));

            TestSupport.Find<TextBox>(screen, "txtGridDisplayName").Text = name;
            sql.SQLFunction = "upper(person.no_such_column)";
            Assert.Single(TestSupport.AnswerMessages(() => Assert.False(screen.Save())));
            // Neither refused save left a definition under the valid name.
            Assert.DoesNotContain(Reload(new WorklistSpec()).WORKLIST_COLUMN.Cast<WorklistSpec.WORKLIST_COLUMNRow>(), c => c.GRID_DISPLAY_NAME == name);

            sql.SQLFunction = "upper(person.last_name)";
            Assert.Equal(new[] { "Column Saved" }, TestSupport.AnswerMessages(() => Assert.True(screen.Save())));
            WorklistSpec.WORKLIST_COLUMNRow column = Reload(new WorklistSpec()).WORKLIST_COLUMN.Cast<WorklistSpec.WORKLIST_COLUMNRow>().Single(c => c.GRID_DISPLAY_NAME == name);
            Assert.Equal("upper(person.last_name)", column.SQL_FUNCTION);
            Assert.True(column.IsORIGIN_TABLE_PATHNull());
            // Asks the data store for the .NET type of the new worklist column. upper() of a text
            // column yields System.String.
            Assert.Equal("System.String", RISDataStore.getInstance().GetTypeFromWLColumn(name));
        }

        [Fact]
        public void AScreeningGroupTypeIsSavedOnlyWithViewsThatExist()
        {
            RuleSetEventContainers rules = new RuleSetEventContainers();
            rules.RULESET_DATA.AddRULESET_DATARow("Letters" + mUnique, "DISTRIBUTION", "", "N", "Y", DateTime.Now);
            OrderingOrganization organizations = new OrderingOrganization();
            organizations.ORDERING_ORGANIZATION.AddORDERING_ORGANIZATIONRow("OO" + mUnique, "Org " + mUnique, "Y");
            PatientClass classes = new PatientClass();
            classes.PATIENT_CLASS.AddPATIENT_CLASSRow("Class " + mUnique, "Y");
            SPSCodes codes = new SPSCodes();
            SPSCodes.SPS_CODERow code = codes.SPS_CODE.NewSPS_CODERow();
            code.CODE = "MS" + mUnique;
            code.DESCRIPTION = "Mass screening " + mUnique;
            code.ACTIVE = "Y";
            codes.SPS_CODE.AddSPS_CODERow(code);
            ProcedureCodes procedures = new ProcedureCodes();
            ProcedureCodes.PROCEDURE_CODERow procedure = procedures.PROCEDURE_CODE.NewPROCEDURE_CODERow();
            procedure.CODE = "MP" + mUnique;
            procedure.DESCRIPTION = "Mass screening " + mUnique;
            procedure.ACTIVE = "Y";
            procedure.VERSION = 1;
            // Version and coding scheme are set to 1, the values this procedure row is stored
            // with.
            procedure.CODING_SCHEME_KEY = 1;
            procedures.PROCEDURE_CODE.AddPROCEDURE_CODERow(procedure);
            // All five lookups are written one DataSet at a time. Each call fills in the server
            // keys used further down, such as the SPS and procedure keys.
            foreach (DataSet lookups in new DataSet[] { rules, organizations, classes, codes, procedures })
            {
                RISDataStore.getInstance().updateLookupTable(lookups);
            }
            // ProcedureStudyMapTests' helper maps the new SPS code to the new procedure on the map
            // screen. The save stores that mapping before the procedure's default SPS is set.
            ProcedureStudyMapTests.Pick(TestSupport.OpenScreen("Study (SPS) to Procedure map"), "SPS_CODE_KEY", code.SPS_CODE_KEY, "PPS Codes", true, procedure.PROCEDURE_CODE_KEY);
            Assert.True(TestSupport.MainWindow.Save());
            var procedureGrid = TestSupport.Field<Infragistics.Win.UltraWinGrid.UltraGrid>(TestSupport.OpenScreen("Procedure (PPS) codes"), "ultraGrid1");
            procedureGrid.ActiveRow = ProcedureStudyMapTests.RowOf(procedureGrid, "CODE", procedure.CODE);
            procedureGrid.ActiveRow.Cells["DEFAULT_SPS_CODE_KEY"].Value = code.SPS_CODE_KEY;
            // Commits the edited default SPS cell to the grid's data source before saving.
            procedureGrid.UpdateData();
            Assert.True(TestSupport.MainWindow.Save());

            ContentAreaBase screen = TestSupport.OpenScreen("Mass Screening Group Types");
            TestSupport.Field<Button>(screen, "btnNew").PerformClick();
            Choose(screen, "cmbNavBarForScheduledStudiesWorklist", "Mass screening");
            Choose(screen, "cmbDefaultOrderingOrganization", "Org " + mUnique);
            Choose(screen, "cmbDefaultPatientClass", "Class " + mUnique);
            Choose(screen, "cmbStatusForScheduledStudies", "Step scheduled");
            Choose(screen, "cmbScheduledStudiesWorklistName", "Ordered WL");
            Choose(screen, "cmbDistributionRules", "Letters" + mUnique);
            Choose(screen, "cmbAvailabilityIndicators", "Mass screening");
            Choose(screen, "cmbNoShowReason", "Patient did not attend");
            Choose(screen, "cmbStatusesToIncrementNoShow", "Step scheduled");
            TestSupport.Field<TextBox>(screen, "txtSGTDescription").Text = "Type " + mUnique;
            TestSupport.Field<TextBox>(screen, "txtDeuplicateViewName").Text = "userlist";
            TestSupport.Field<TextBox>(screen, "txtUnscheduledWorklistViewName").Text = "no_such_view";
            TestSupport.Field<NumericUpDown>(screen, "maxGroupSize").Value = 50;
            // Moves the SPS code whose key matches from the available list to the selected one.
            // Keys are passed as strings.
            TestSupport.Field<ContentArea.ReportManagers.DocumentManagerMultiSPSPicker>(screen, "mpMultiPickerSPSCodes")
                .MoveItemsByColumnValues("SPS_CODE_KEY", new System.Collections.Generic.List<string> { code.SPS_CODE_KEY.ToString() });

            // The failed save's messages are answered and not checked. The error provider on the
            // view name box carries the reason instead.
            TestSupport.AnswerMessages(() => Assert.False(TestSupport.MainWindow.Save()));
            Assert.Equal("View no_such_view does not exist", TestSupport.Field<r2Common.Controls.ErrorProviderFixed>(screen, "errorProvider")
                .GetError(TestSupport.Field<TextBox>(screen, "txtUnscheduledWorklistViewName")));
            TestSupport.Field<TextBox>(screen, "txtUnscheduledWorklistViewName").Text = "eventqueuelist";
            TestSupport.AnswerMessages(() => Assert.True(TestSupport.MainWindow.Save()));

            MassScreeningType.MASS_SCREENING_GROUP_TYPERow saved = Reload(new MassScreeningType()).MASS_SCREENING_GROUP_TYPE
                .Cast<MassScreeningType.MASS_SCREENING_GROUP_TYPERow>().Single(r => r.DESCRIPTION == "Type " + mUnique);
            // All values are compared as strings. The chosen SPS codes are stored as a string of
            // keys, here just the single new key.
            Assert.Equal(new[] { "eventqueuelist", "Mass screening", "Letters" + mUnique, "1", code.SPS_CODE_KEY.ToString(), "1" },
                new[] { saved.UNSCHEDULED_VIEW_NAME, saved.NAVBAR_NAME, saved.RULES_DISTRIBUTE_MASS_REPORTS, saved.AVAILABILITY_INDICATORS, saved.SPS_CODE_KEYS,
                    saved.DEFAULT_NOSHOW_REASON_KEY.ToString() });
        }

        /// <summary>
        /// Writes one unit straight to the server, as a root when parent is null or as a child
        /// otherwise. The code doubles as description, and the path is always "/" plus the code,
        /// even for a child. The returned row carries the key the server assigned.
        /// </summary>
        private static OrganizationStructure.ORG_STRUCTURERow AddUnit(decimal? parent, string code)
        {
            OrganizationStructure units = new OrganizationStructure();
            OrganizationStructure.ORG_STRUCTURERow unit = units.ORG_STRUCTURE.NewORG_STRUCTURERow();
            unit.CODE = code;
            unit.DESCRIPTION = code;
            unit.DISPLAY_PATH_NAME = "/" + code;
            if (parent != null)
            {
                unit.PARENT_ORG_STRUCTURE_KEY = parent.Value;
            }
            units.ORG_STRUCTURE.AddORG_STRUCTURERow(unit);
            RISDataStore.getInstance().updateLookupTable(units);
            return unit;
        }

        /// <summary>
        /// Not static because the type's text uses mUnique. It returns the server-assigned key read
        /// from the local row after the update.
        /// </summary>
        private decimal AddModalityType()
        {
            ModalityType types = new ModalityType();
            types.MODALITY_TYPE.AddMODALITY_TYPERow("US" + mUnique);
            RISDataStore.getInstance().updateLookupTable(types);
            return types.MODALITY_TYPE[0].MODALITY_TYPE_KEY;
        }

        /// <summary>
        /// Every seeded modality opens 30 days before today. The booking test relies on this date,
        /// both as the value the editor reverts to and as the lower bound its booking sits after.
        /// </summary>
        private static Modality.MODALITYRow AddModality(decimal unit, decimal type, string code, string aeTitle)
        {
            Modality modalities = new Modality();
            Modality.MODALITYRow row = modalities.MODALITY.NewMODALITYRow();
            row.CODE = code;
            row.DESCRIPTION = code;
            row.AE_TITLE = aeTitle;
            row.MODALITY_TYPE_KEY = type;
            row.ORG_STRUCTURE_KEY = unit;
            row.OPEN_DATE = DateTime.Today.AddDays(-30);
            modalities.MODALITY.AddMODALITYRow(row);
            RISDataStore.getInstance().updateLookupTable(modalities);
            return row;
        }

        /// <summary>
        /// Root rows have a null parent key, and reading it through the typed property would throw.
        /// The null check skips them before the key is compared.
        /// </summary>
        private static OrganizationStructure.ORG_STRUCTURERow[] Children(decimal parent)
        {
            return Reload(new OrganizationStructure()).ORG_STRUCTURE.Cast<OrganizationStructure.ORG_STRUCTURERow>()
                .Where(r => !r.IsPARENT_ORG_STRUCTURE_KEYNull() && r.PARENT_ORG_STRUCTURE_KEY == parent).ToArray();
        }

        /// <summary>
        /// Rows with no unit key are skipped before comparing, as in Children.
        /// </summary>
        private static Modality.MODALITYRow[] Modalities(decimal unit)
        {
            return Reload(new Modality()).MODALITY.Cast<Modality.MODALITYRow>().Where(r => !r.IsORG_STRUCTURE_KEYNull() && r.ORG_STRUCTURE_KEY == unit).ToArray();
        }

        /// <summary>The DataSet as the server now holds it.</summary>
        private static T Reload<T>(T ds) where T : DataSet
        {
            // Clears the cache entry named by DataSetName before loading, so the rows reflect the
            // server after a save. The same instance is filled and returned, which lets callers
            // chain on the result.
            RISDataStore.getInstance().clearLookupTable(ds.DataSetName);
            RISDataStore.getInstance().loadLookupTable(ds);
            return ds;
        }

        /// <summary>Types into a bound control and leaves it, so its binding writes the row.</summary>
        private static void Type(Control screen, string name, string text)
        {
            Control control = TestSupport.Find<Control>(screen, name);
            control.Text = text;
            // Writing the bindings directly sends the text to the row at once, without waiting for
            // focus or validation.
            Write(control);
        }

        /// <summary>
        /// Pushes every binding's control value into its data source. A control with no bindings is
        /// left unchanged.
        /// </summary>
        private static void Write(Control control)
        {
            foreach (Binding binding in control.DataBindings)
            {
                binding.WriteValue();
            }
        }

        /// <summary>
        /// Tree keys are the identifier text followed by the key. ORG_STRUCTURE with key 42 gives
        /// "ORG_STRUCTURE42", and MODALITY with key 42 gives "MODALITY42".
        /// </summary>
        private static UltraTreeNode Node(BaseOrgStructureBrowser browser, decimal key, string identifier = "ORG_STRUCTURE")
        {
            return TestSupport.Field<UltraTree>(browser, "mTree").GetNodeByKey(identifier + key);
        }

        /// <summary>
        /// Opens a fresh column manager tab and fills its display name. The returned screen is the
        /// tab that is active right after DoOpen.
        /// </summary>
        private static ContentAreaBase OpenColumn(string name)
        {
            TestSupport.MainWindow.DoOpen(new ColumnManager(), "New Column");
            ContentAreaBase screen = TestSupport.MainWindow.ActiveContentArea;
            TestSupport.Find<TextBox>(screen, "txtGridDisplayName").Text = name;
            return screen;
        }

        /// <summary>Chooses the row shown with that text: a single select's row, or a check list's row checked.</summary>
        private static void Choose(ContentAreaBase screen, string name, string text)
        {
            var combo = TestSupport.Field<Infragistics.Win.UltraWinGrid.UltraCombo>(screen, name);
            // First throws when no row shows that text in the combo's display column. When several
            // match, the first one is used.
            var row = combo.Rows.Cast<Infragistics.Win.UltraWinGrid.UltraGridRow>().First(r => Convert.ToString(r.Cells[combo.DisplayMember].Value) == text);
            // A combo with a "Selected" column is a check list, so the row is ticked and any other
            // ticks are kept. Otherwise the row becomes the single selection.
            if (combo.DisplayLayout.Bands[0].Columns.Exists("Selected"))
            {
                row.Cells["Selected"].Value = true;
            }
            else
            {
                combo.SelectedRow = row;
            }
        }

        /// <summary>
        /// The add button opens a name dialog. Its "input" control gets the name, and the accept
        /// button confirms it, which creates the rule.
        /// </summary>
        private static void NewRule(ContentAreaBase screen, string name)
        {
            TestSupport.WhileDialogsOpen(() => TestSupport.Find<Button>(screen, "btnAddNewOrderRule").PerformClick(), form =>
            {
                TestSupport.Field<Control>(form, "input").Text = name;
                form.AcceptButton.PerformClick();
                return true;
            });
        }

        /// <summary>
        /// Finds the app objects named after the role, follows their FK1 relation rows, and returns
        /// the names of the objects at the FK2 end. The result is empty when the role has no
        /// relations.
        /// </summary>
        private static string[] Containers(string role)
        {
            ObjectRelation objects = Reload(new ObjectRelation());
            return objects.APP_OBJECT.Cast<ObjectRelation.APP_OBJECTRow>().Where(o => o.NAME == role)
                .SelectMany(o => o.GetAPP_OBJECT_RELATIONRowsByAPP_OBJECT_RELATION_FK1()).Select(r => r.APP_OBJECTRowByAPP_OBJECT_RELATION_FK2.NAME).ToArray();
        }

        private static void Pick(MultiselectionPicker picker, string column, string value)
        {
            DataGridView available = TestSupport.Find<DataGridView>(picker, "ugAvailable");
            // Clearing the selection first ensures only the matched row is moved. Single throws
            // unless exactly one available row has that value as text, and btnAdd then moves it to
            // the selected side.
            available.ClearSelection();
            available.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[column].Value) == value).Selected = true;
            TestSupport.Find<Button>(picker, "btnAdd").PerformClick();
        }
    }
}
