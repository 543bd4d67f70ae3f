using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.MultiselectionPicker;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Base;
using Xunit;

namespace Velneto.RISr2.DataWindow.FormDesigner.Tests
{
    /// <summary>
    /// The Physical Site Config and Config/Data screens, used from the main window against the server.
    /// </summary>
    public class SiteConfigTests : IDisposable
    {
        private readonly string mUnique = DateTime.Now.Ticks.ToString().Substring(10);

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
            ids.PROVIDER_ID.AddPROVIDER_IDRow("A" + mUnique, type.PROVIDER_ID_TYPE[0].PROVIDER_ID_TYPE_KEY);
            ids.PROVIDER_ID.AddPROVIDER_IDRow("B" + mUnique, type.PROVIDER_ID_TYPE[0].PROVIDER_ID_TYPE_KEY);
            RISDataStore.getInstance().updateLookupTable(ids);

            ContentAreaBase screen = TestSupport.OpenScreen("Org structure maintenance");
            BaseOrgStructureBrowser browser = TestSupport.Field<BaseOrgStructureBrowser>(screen, "baseOrgStructureBrowser1");
            browser.ActiveNode = Node(browser, parent);
            TestSupport.Invoke(browser, "AddRow");
            Type(screen, "txtCode", "CT");
            Type(screen, "txtDescription", "CT suite");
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

            OrganizationStructure saved = Reload(new OrganizationStructure());
            OrganizationStructure.ORG_STRUCTURERow unit = saved.ORG_STRUCTURE.Cast<OrganizationStructure.ORG_STRUCTURERow>()
                .Single(r => !r.IsPARENT_ORG_STRUCTURE_KEYNull() && r.PARENT_ORG_STRUCTURE_KEY == parent);
            Assert.Equal(new[] { "CT", "CT suite", "/H" + mUnique + "/CT" }, new[] { unit.CODE, unit.DESCRIPTION, unit.DISPLAY_PATH_NAME });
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
            TestSupport.Field<CheckBox>(screen, "chkFacility").Checked = true;
            Write(TestSupport.Field<CheckBox>(screen, "chkFacility"));

            TestSupport.Invoke(browser, "AddRow");
            Type(screen, "txtCode", "mr");
            Assert.False(TestSupport.MainWindow.Save());
            Assert.Equal(1, Children(hospital.ORG_STRUCTURE_KEY).Length);

            Type(screen, "txtCode", "US");
            Assert.True(TestSupport.MainWindow.Save());
            Assert.Equal("Y", Reload(new OrganizationStructure()).ORG_STRUCTURE.FindByORG_STRUCTURE_KEY(hospital.ORG_STRUCTURE_KEY).FACILITY_FLAG);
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
            types.SelectedItem = types.Items.Cast<string>().Single(s => s.EndsWith(" " + type));
            Assert.True(TestSupport.MainWindow.Save());

            Modality.MODALITYRow saved = Modalities(unit).Single();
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
            booking.SPS.AddSPSRow(0, 0, room.MODALITY_KEY, 0, DateTime.Today.AddDays(-10), 15, DateTime.Now);
            RISDataStore.getInstance().updateLookupTable(booking);

            ContentAreaBase screen = TestSupport.OpenScreen("Modality maintenance");
            BaseOrgStructureBrowser browser = TestSupport.Field<BaseOrgStructureBrowser>(screen, "modalityBrowser");
            browser.ActiveNode = Node(browser, room.MODALITY_KEY, "MODALITY");
            var picker = TestSupport.Field<Infragistics.Win.UltraWinEditors.UltraDateTimeEditor>(screen, "ultraDateOpenDate");
            var messages = TestSupport.AnswerMessages(() => picker.Value = DateTime.Today);
            Assert.Equal(new[] { "Unable to proceed. Booking already exist for this modality." }, messages);
            Assert.Equal(DateTime.Today.AddDays(-30), picker.Value);

            picker.Value = DateTime.Today.AddDays(-20);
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
            Assert.Contains("Invalid binding variable :ORDER_NO", Assert.Single(TestSupport.AnswerMessages(() => Assert.False(TestSupport.MainWindow.Save()))));
            sql.Text = "select 'TRUE' from orders where no_such_column = :ORDER_KEY";
            Assert.Equal("SQL is invalid. Details: \n\ncolumn \"no_such_column\" does not exist",
                Assert.Single(TestSupport.AnswerMessages(() => TestSupport.Find<Button>(screen, "btnValidateSql").PerformClick())));
            Assert.Single(TestSupport.AnswerMessages(() => Assert.False(TestSupport.MainWindow.Save())));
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
            string first = codes.SPS_CODE[0].SPS_CODE_KEY.ToString(), second = codes.SPS_CODE[1].SPS_CODE_KEY.ToString();

            ContentAreaBase screen = TestSupport.OpenScreen("Validation Sequence Rules");
            NewRule(screen, "Seq" + mUnique);
            Pick(TestSupport.Field<MultiselectionPicker>(screen, "mspFirstSPS"), "SPS_CODE_KEY", first);
            Assert.Equal(new[] { "Please select both sequence exams\n" }, TestSupport.AnswerMessages(() => Assert.False(TestSupport.MainWindow.Save())));
            Pick(TestSupport.Field<MultiselectionPicker>(screen, "mspSecondSPS"), "SPS_CODE_KEY", second);
            TestSupport.Field<NumericUpDown>(screen, "numMinTime").Value = 45;
            TestSupport.Field<ComboBox>(screen, "cboTimeUnit").Text = "HOURS";
            Assert.True(TestSupport.MainWindow.Save());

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
            RISDataStore.getInstance().updateConfigurationFile(dwc, true, new byte[] { 1 }, "DataWindow");
            RISDataStore.getInstance().clearLookupTable(new ConfigurationFileList().DataSetName);
            ResourceRole roles = new ResourceRole();
            roles.RESOURCE_ROLE.AddRESOURCE_ROLERow("R" + mUnique, "Role " + mUnique);
            RISDataStore.getInstance().updateLookupTable(roles);
            ObjectRelation objects = Reload(new ObjectRelation());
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
            buttons.Rows[buttons.Rows.Count - 1]["BUTTON_TEXT"] = "Next";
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

        private decimal AddModalityType()
        {
            ModalityType types = new ModalityType();
            types.MODALITY_TYPE.AddMODALITY_TYPERow("US" + mUnique);
            RISDataStore.getInstance().updateLookupTable(types);
            return types.MODALITY_TYPE[0].MODALITY_TYPE_KEY;
        }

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

        private static OrganizationStructure.ORG_STRUCTURERow[] Children(decimal parent)
        {
            return Reload(new OrganizationStructure()).ORG_STRUCTURE.Cast<OrganizationStructure.ORG_STRUCTURERow>()
                .Where(r => !r.IsPARENT_ORG_STRUCTURE_KEYNull() && r.PARENT_ORG_STRUCTURE_KEY == parent).ToArray();
        }

        private static Modality.MODALITYRow[] Modalities(decimal unit)
        {
            return Reload(new Modality()).MODALITY.Cast<Modality.MODALITYRow>().Where(r => r.ORG_STRUCTURE_KEY == unit).ToArray();
        }

        /// <summary>The DataSet as the server now holds it.</summary>
        private static T Reload<T>(T ds) where T : DataSet
        {
            RISDataStore.getInstance().clearLookupTable(ds.DataSetName);
            RISDataStore.getInstance().loadLookupTable(ds);
            return ds;
        }

        /// <summary>Types into a bound control and leaves it, so its binding writes the row.</summary>
        private static void Type(Control screen, string name, string text)
        {
            Control control = TestSupport.Find<Control>(screen, name);
            control.Text = text;
            Write(control);
        }

        private static void Write(Control control)
        {
            foreach (Binding binding in control.DataBindings)
            {
                binding.WriteValue();
            }
        }

        private static UltraTreeNode Node(BaseOrgStructureBrowser browser, decimal key, string identifier = "ORG_STRUCTURE")
        {
            return TestSupport.Field<UltraTree>(browser, "mTree").GetNodeByKey(identifier + key);
        }

        private static void NewRule(ContentAreaBase screen, string name)
        {
            TestSupport.WhileDialogsOpen(() => TestSupport.Find<Button>(screen, "btnAddNewOrderRule").PerformClick(), form =>
            {
                TestSupport.Field<Control>(form, "input").Text = name;
                form.AcceptButton.PerformClick();
                return true;
            });
        }

        private static string[] Containers(string role)
        {
            ObjectRelation objects = Reload(new ObjectRelation());
            return objects.APP_OBJECT.Cast<ObjectRelation.APP_OBJECTRow>().Where(o => o.NAME == role)
                .SelectMany(o => o.GetAPP_OBJECT_RELATIONRowsByAPP_OBJECT_RELATION_FK1()).Select(r => r.APP_OBJECTRowByAPP_OBJECT_RELATION_FK2.NAME).ToArray();
        }

        private static void Pick(MultiselectionPicker picker, string column, string value)
        {
            DataGridView available = TestSupport.Find<DataGridView>(picker, "ugAvailable");
            available.ClearSelection();
            available.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[column].Value) == value).Selected = true;
            TestSupport.Find<Button>(picker, "btnAdd").PerformClick();
        }
    }
}
