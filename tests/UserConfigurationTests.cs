using System;
using System.CodeDom.Compiler;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Microsoft.CSharp;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.UserMaint;
using Velneto.RISr2.r2Lib.crypto;
using Xunit;

namespace Velneto.RISr2.DataWindow.FormDesigner.Tests
{
    public class UserConfigurationTests
    {
        /// <summary>
        /// The site's user configuration layout as Build makes it from its forms: a container of a
        /// user form (names, user ID, passwords, enabled) and the pages the screen fills itself.
        /// </summary>
        private const string UserConfigForms = @"
using System.Windows.Forms;
using Velneto.RISr2.DataWindow.DataWindowBase;
namespace DataWindow.dwc
{
    public class UserConfig : DWContainer
    {
        public UserConfig()
        {
            Controls.Add(new DWTabs { Dock = DockStyle.Fill, DWCTabs = ""CoreUser\nCoreUserGroups\nCoreUserPreferences\nCoreUserSmProfile"" });
        }
    }
}
namespace DataWindow.dw
{
    public class CoreUser : Velneto.RISr2.DataWindow.DataWindowBase.DataWindow
    {
        public CoreUser()
        {
            Map(""txtFirstName1"", ""PERSON"", ""FIRST_NAME"", new TextBox());
            Map(""txtLastName1"", ""PERSON"", ""LAST_NAME"", new TextBox());
            Map(""txtUserID1"", ""APPLICATION_USER"", ""USERID"", new TextBox());
            Map(""txtPassword1"", ""APPLICATION_USER"", ""PASSWORD"", new TextBox());
            Map(""chkEnabled1"", ""APPLICATION_USER"", ""ENABLED"", new CheckBox());
        }
        private void Map(string name, string table, string field, Control control)
        {
            control.Name = name;
            control.Top = Controls.Count * 26;
            fieldInfoProvider.SetDataSet(control, ""ApplicationUser"");
            fieldInfoProvider.SetDataTable(control, table);
            fieldInfoProvider.SetField(control, field);
            validationiProvider1.SetIsRequired(control, control is TextBox);
            Controls.Add(control);
        }
    }
    public class CoreUserGroups : Velneto.RISr2.DataWindow.DataWindowBase.DataWindow { }
    public class CoreUserPreferences : Velneto.RISr2.DataWindow.DataWindowBase.DataWindow { }
    public class CoreUserSmProfile : Velneto.RISr2.DataWindow.DataWindowBase.DataWindow { }
}";

        [Fact]
        public void ANewUserIsSavedWithHashedPasswordGroupAndDefaultScheduleGroupAndSignsIn()
        {
            string userId = Unique("u");
            UserMaintScreen screen = OpenUserMaintenance();

            NewUser(screen, "Ada", userId, "s3cret!");
            var messages = TestSupport.AnswerMessages(() => Assert.True(TestSupport.MainWindow.Save()), "OK", "Yes");

            ApplicationUser saved = RISDataStore.getInstance().getUserDetailByUserID(userId, true);
            decimal personKey = saved.APPLICATION_USER[0].PERSON_KEY;
            Assert.Equal(PasswordGenerator.GeneratePassword(userId, "s3cret!"), saved.APPLICATION_USER[0].PASSWORD);
            Assert.Contains(saved.USER_X_USER_GROUP.Cast<ApplicationUser.USER_X_USER_GROUPRow>(), g => g.PERSON_KEY == personKey && g.USER_GROUP_KEY == 1);
            Assert.Contains(saved.USER_X_MOD_SCHED_GROUP.Cast<ApplicationUser.USER_X_MOD_SCHED_GROUPRow>(), g => g.APPLICATION_USER_KEY == personKey && g.IS_DEFAULT == "Y");
            Assert.Equal(new[] { "This change will take effect the next time you restart the application" }, messages);
            TestSupport.SignIn(userId, "s3cret!");
            TestSupport.SignIn("admin", "admin");
            TestSupport.MainWindow.CloseTab();
        }

        [Fact]
        public void AUserIsRefusedWithoutADefaultScheduleGroupOrWithAUserIdInUse()
        {
            UserMaintScreen screen = OpenUserMaintenance();
            int users = RISDataStore.getInstance().getUserList().USERLIST.Count;

            NewUser(screen, "Bea", Unique("u"), "pw", false);
            var noDefault = TestSupport.AnswerMessages(() => Assert.False(TestSupport.MainWindow.Save()), "OK");
            TestSupport.Find<TextBox>(screen, "txtUserID1").Text = "ADMIN";
            var inUse = TestSupport.AnswerMessages(() => Assert.False(TestSupport.MainWindow.Save()), "OK");
            TestSupport.AnswerMessages(() => TestSupport.MainWindow.CloseTab(), "No");

            Assert.StartsWith("Error, the user has no default modality schedule group assigned.", noDefault.Single());
            Assert.Contains("User ID ADMIN already used. Please change the User ID and try again.", inUse);
            Assert.Equal(users, RISDataStore.getInstance().getUserList().USERLIST.Count);
        }

        private static UserMaintScreen OpenUserMaintenance()
        {
            TestSupport.MainWindow.ToString();
            ModalityScheduleGroup scheduleGroups = new ModalityScheduleGroup();
            RISDataStore.getInstance().loadLookupTable(scheduleGroups);
            if (scheduleGroups.MODALITY_SCHEDULE_GROUP.Count == 0)
            {
                DataRow group = scheduleGroups.MODALITY_SCHEDULE_GROUP.NewRow();
                group["NAME"] = "CT group";
                scheduleGroups.MODALITY_SCHEDULE_GROUP.Rows.Add(group);
                RISDataStore.getInstance().updateLookupTable(scheduleGroups);
            }
            CompilerParameters parameters = new CompilerParameters { OutputAssembly = Path.GetFullPath("DataWindow.dll") };
            parameters.ReferencedAssemblies.AddRange(new[] { "System.dll", "System.Drawing.dll", "System.Windows.Forms.dll",
                typeof(DataWindowBase.DataWindow).Assembly.Location });
            using (CSharpCodeProvider provider = new CSharpCodeProvider())
            {
                Assert.False(provider.CompileAssemblyFromSource(parameters, UserConfigForms).Errors.HasErrors);
            }
            ContentAreaBase screen = TestSupport.OpenScreen("User Maintenance");
            Application.DoEvents();
            return (UserMaintScreen)screen;
        }

        /// <summary>
        /// New, Create New in the person search, then the user form filled in and the Administrators
        /// group and a schedule group given (as default unless told otherwise).
        /// </summary>
        private static void NewUser(UserMaintScreen screen, string lastName, string userId, string password, bool defaultScheduleGroup = true)
        {
            TestSupport.WhileDialogsOpen(() => TestSupport.Field<Button>(screen, "btnAdd").PerformClick(), form =>
            {
                TestSupport.Find<TextBox>(form, "txtLastName").Text = lastName;
                TestSupport.Find<TextBox>(form, "txtFirstName").Text = "Test";
                TestSupport.Find<Button>(form, "btnSearch").PerformClick();
                TestSupport.Find<Button>(form, "btnCreateNew").PerformClick();
                return true;
            });
            TestSupport.Find<TextBox>(screen, "txtUserID1").Text = userId;
            TestSupport.Find<TextBox>(screen, "txtPassword1").Text = password;
            UserMaintUserGroups groups = TestSupport.Field<UserMaintUserGroups>(screen, "_umug");
            UltraGrid available = TestSupport.Field<UltraGrid>(groups, "ugAvailGroups");
            available.ActiveRow = available.Rows.First(r => Convert.ToDecimal(r.Cells["USER_GROUP_KEY"].Value) == 1);
            TestSupport.Invoke(groups, "btnAdd_Click", null, EventArgs.Empty);
            UltraGrid schedule = TestSupport.Field<UltraGrid>(groups, "ultraGridAvailSchedGroups");
            schedule.ActiveRow = schedule.Rows.First();
            TestSupport.Invoke(groups, "btnAddSchedGroup_Click", null, EventArgs.Empty);
            if (defaultScheduleGroup)
            {
                TestSupport.Field<UltraGrid>(groups, "ultraGridAssignSchedGroups").ActiveRow = TestSupport.Field<UltraGrid>(groups, "ultraGridAssignSchedGroups").Rows.First();
                TestSupport.Invoke(groups, "buttonDefaultSchedGroup_Click", null, EventArgs.Empty);
            }
        }

        private static string Unique(string prefix)
        {
            return prefix + DateTime.Now.Ticks.ToString().Substring(8);
        }
    }
}
