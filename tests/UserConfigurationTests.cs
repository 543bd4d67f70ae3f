/*
 * Drives the user configuration screens through their controls and checks what reaches the server:
 * User Maintenance, User Groups and Transcriptionists for Radiologists. Each test opens a screen
 * through TestSupport, fills in controls or calls handlers by name, then saves through
 * TestSupport.MainWindow.Save, with AnswerMessages answering and collecting the message boxes
 * raised. The saved state is then read back through the shared RISDataStore instance and compared.
 * Every test ends by closing its tab with the prompt answered No, and the helpers below build
 * users, passwords, people and unique names for those steps.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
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
        [Fact]
        public void ANewUserIsSavedWithHashedPasswordGroupAndDefaultScheduleGroupAndSignsIn()
        {
            // Unique appends tick digits, so each run gets a user ID that earlier runs have not
            // already saved.
            string userId = Unique("u");
            UserMaintScreen screen = OpenUserMaintenance();

            NewUser(screen, "Ada", userId, "s3cret!");
            // The text of each message box raised during the save is returned, so the restart
            // notice can be compared below.
            var messages = TestSupport.AnswerMessages(() => Assert.True(TestSupport.MainWindow.Save()), "OK", "Yes");

            ApplicationUser saved = RISDataStore.getInstance().getUserDetailByUserID(userId, true);
            decimal personKey = saved.APPLICATION_USER[0].PERSON_KEY;
            // The stored password is the value GeneratePassword computes from the user ID and the
            // plain text, so the ID forms part of the stored value.
            Assert.Equal(PasswordGenerator.GeneratePassword(userId, "s3cret!"), saved.APPLICATION_USER[0].PASSWORD);
            Assert.Contains(saved.USER_X_USER_GROUP.Cast<ApplicationUser.USER_X_USER_GROUPRow>(), g => g.PERSON_KEY == personKey && g.USER_GROUP_KEY == 1);
            // The schedule group link matches the person key through APPLICATION_USER_KEY, while
            // the user group link above uses PERSON_KEY.
            Assert.Contains(saved.USER_X_MOD_SCHED_GROUP.Cast<ApplicationUser.USER_X_MOD_SCHED_GROUPRow>(), g => g.APPLICATION_USER_KEY == personKey && g.IS_DEFAULT == "Y");
            Assert.Equal(new[] { "This change will take effect the next time you restart the application" }, messages);
            // Signing in as the new user shows that the stored value is accepted. Signing back in
            // as admin restores the account the other tests expect to be signed in, such as the
            // ones that check refusals for ADMIN.
            TestSupport.SignIn(userId, "s3cret!");
            TestSupport.SignIn("admin", "admin");
            // Any prompt raised when the tab closes is answered No.
            TestSupport.AnswerMessages(() => TestSupport.MainWindow.CloseTab(), "No");
        }

        [Fact]
        public void AUserIsRefusedWithoutADefaultScheduleGroupOrWithAUserIdInUse()
        {
            UserMaintScreen screen = OpenUserMaintenance();
            // The count is taken first, so the last assert shows that neither refused save added a
            // user.
            int users = RISDataStore.getInstance().getUserList().USERLIST.Count;

            // Passing false adds a schedule group but never marks it as default, which is the
            // first refusal.
            NewUser(screen, "Bea", Unique("u"), "pw", false);
            var noDefault = TestSupport.AnswerMessages(() => Assert.False(TestSupport.MainWindow.Save()), "OK");
            // The same unsaved user gets the ID ADMIN, which belongs to the signed-in account.
            TestSupport.Find<TextBox>(screen, "txtUserID1").Text = "ADMIN";
            var inUse = TestSupport.AnswerMessages(() => Assert.False(TestSupport.MainWindow.Save()), "OK");
            TestSupport.AnswerMessages(() => TestSupport.MainWindow.CloseTab(), "No");

            // StartsWith allows text after this sentence, and Single shows that the first save
            // raised exactly one message.
            Assert.StartsWith("Error, the user has no default modality schedule group assigned.", noDefault.Single());
            // Contains is used because this save may raise more than one message; only the ID
            // clash has to be among them.
            Assert.Contains("User ID ADMIN already used. Please change the User ID and try again.", inUse);
            Assert.Equal(users, RISDataStore.getInstance().getUserList().USERLIST.Count);
        }

        [Fact]
        public void SetPasswordGivesTheSelectedUserItsIdAndTheTextButRefusesTheSignedInUser()
        {
            string userId = Unique("p");
            UserMaintScreen screen = OpenUserMaintenance();
            NewUser(screen, "Cy", userId, "first");
            // The user must be saved before its row can be picked in ugUsers below.
            TestSupport.AnswerMessages(() => Assert.True(TestSupport.MainWindow.Save()), "OK", "Yes");

            UltraGrid users = TestSupport.Field<UltraGrid>(screen, "ugUsers");
            users.Selected.Rows.Add(UserRow(users, userId));
            // Set Password with rbPrepend puts the user's ID before the text. For example, ID
            // "p2222222222" gives "P2222222222-x1", as the assert at the end expects.
            SetPasswords(screen, "-x1");
            TestSupport.AnswerMessages(() => Assert.True(TestSupport.MainWindow.Save()), "OK", "Yes");
            // The selection is not cleared, so the earlier user stays selected along with admin;
            // only the save before this one writes the new user's password.
            users.Selected.Rows.Add(UserRow(users, "admin"));
            var refused = TestSupport.AnswerMessages(() => SetPasswords(screen, "x"), "OK");
            TestSupport.AnswerMessages(() => TestSupport.MainWindow.CloseTab(), "No");

            // The expected value hashes with the ID as saved, but the text uses the upper-cased
            // ID, so the two inputs differ in case.
            Assert.Equal(PasswordGenerator.GeneratePassword(userId, userId.ToUpper() + "-x1"),
                RISDataStore.getInstance().getUserDetailByUserID(userId, false).APPLICATION_USER[0].PASSWORD);
            // The refusal names the signed-in account in capitals and sets the reason apart with a
            // blank line.
            Assert.Equal(new[] { "Set password for ADMIN failed.\n\nCannot change password for currently logged in user." }, refused);
        }

        [Fact]
        public void ACloneKeepsTheGroupsAndRightsOfItsUserAndDeleteRemovesItButNotTheSignedInUser()
        {
            string userId = Unique("c"), cloneId = Unique("d");
            UserMaintScreen screen = OpenUserMaintenance();
            NewUser(screen, "Dee", userId, "pw");
            TestSupport.AnswerMessages(() => Assert.True(TestSupport.MainWindow.Save()), "OK", "Yes");
            // A right is written straight to the server for the source user, so the clone later
            // shows whether rights are copied.
            AuthAssignment rights = new AuthAssignment();
            AuthAssignment.AUTH_ASSIGNMENTRow right = rights.AUTH_ASSIGNMENT.NewAUTH_ASSIGNMENTRow();
            right.AUTH_ITEM_KEY = AuthItemKey("Studio.UserConfiguration.UserGroups.Open");
            right.AUTH_LEVEL_KEY = 1;
            right.USER_KEY = RISDataStore.getInstance().getUserDetailByUserID(userId, false).APPLICATION_USER[0].PERSON_KEY;
            rights.AUTH_ASSIGNMENT.AddAUTH_ASSIGNMENTRow(right);
            RISDataStore.getInstance().updateLookupTable(rights);

            UltraGrid users = TestSupport.Field<UltraGrid>(screen, "ugUsers");
            // The selection is cleared first so that only the source user is cloned. The person
            // search then creates a new person under the given name.
            void CloneAs(string lastName)
            {
                users.Selected.Rows.Clear();
                users.Selected.Rows.Add(UserRow(users, userId));
                TestSupport.WhileDialogsOpen(() => TestSupport.Field<Button>(screen, "btnClone").PerformClick(), form =>
                {
                    TestSupport.Find<TextBox>(form, "txtLastName").Text = lastName;
                    TestSupport.Find<TextBox>(form, "txtFirstName").Text = lastName;
                    TestSupport.Find<Button>(form, "btnSearch").PerformClick();
                    TestSupport.Find<Button>(form, "btnCreateNew").PerformClick();
                    return true;
                });
            }
            CloneAs("Eve");
            // The clone takes its own ID and password on the screen before it is saved.
            TestSupport.Find<TextBox>(screen, "txtUserID1").Text = cloneId;
            TestSupport.Find<TextBox>(screen, "txtPassword1").Text = "pw2";
            TestSupport.AnswerMessages(() => Assert.True(TestSupport.MainWindow.Save()), "OK", "Yes");

            ApplicationUser clone = RISDataStore.getInstance().getUserDetailByUserID(cloneId, true);
            decimal cloneKey = clone.APPLICATION_USER[0].PERSON_KEY;
            // The clone carries group 1, which was given only to its source user through NewUser.
            Assert.Contains(clone.USER_X_USER_GROUP.Cast<ApplicationUser.USER_X_USER_GROUPRow>(), g => g.PERSON_KEY == cloneKey && g.USER_GROUP_KEY == 1);
            // A second clone is started, and the prompt raised by selecting the first clone's row
            // is answered No. The save that follows must leave the first clone with exactly one
            // rights row.
            CloneAs("Fay");
            TestSupport.AnswerMessages(() => { users.Selected.Rows.Clear(); users.Selected.Rows.Add(UserRow(users, cloneId)); }, "No");
            TestSupport.Find<TextBox>(screen, "txtPassword1").Text = "pw3";
            TestSupport.AnswerMessages(() => Assert.True(TestSupport.MainWindow.Save()), "OK", "Yes");
            rights = new AuthAssignment();
            RISDataStore.getInstance().loadLookupTable(rights);
            // DataTable.Select takes a filter string, so the decimal key is written into the
            // expression.
            Assert.Single(rights.AUTH_ASSIGNMENT.Select("USER_KEY = " + cloneKey));

            users.Selected.Rows.Clear();
            users.Selected.Rows.Add(UserRow(users, "admin"));
            // Deleting the signed-in account is refused with a message and no confirmation.
            var ownAccount = TestSupport.AnswerMessages(() => TestSupport.Field<Button>(screen, "btnDelete").PerformClick(), "OK");
            users.Selected.Rows.Clear();
            users.Selected.Rows.Add(UserRow(users, cloneId));
            // Deleting another user asks for confirmation, answered Yes. FindByPERSON_KEY then
            // returns null because the row is gone.
            TestSupport.AnswerMessages(() => TestSupport.Field<Button>(screen, "btnDelete").PerformClick(), "Yes");
            TestSupport.AnswerMessages(() => TestSupport.MainWindow.CloseTab(), "No");

            Assert.Equal(new[] { "You cannot delete the account you are logged in as." }, ownAccount);
            Assert.Null(RISDataStore.getInstance().getUserList().USERLIST.FindByPERSON_KEY(cloneKey));
        }

        [Fact]
        public void ASpeechRecognitionProfileIsKeptOnTheSpeechServerAndRemovedFromIt()
        {
            string userId = Unique("s");
            UserMaintScreen screen = OpenUserMaintenance();
            NewUser(screen, "Fay", userId, "pw");
            TestSupport.AnswerMessages(() => Assert.True(TestSupport.MainWindow.Save()), "OK", "Yes");
            // Turning speech recognition on for a user with no profile raises a notice, and the
            // profile is then set up in the SmProfileViewer instance.
            var noProfile = TestSupport.AnswerMessages(() => TestSupport.Find<CheckBox>(screen, "chkSmEnabled").Checked = true, "OK");
            CheckedListBox contexts = TestSupport.Find<CheckedListBox>(SmProfileViewer.getInstance(), "chklstbxContexts");
            // The context is located by its visible text, so IndexOf returns -1 if the speech
            // server does not offer it.
            contexts.SetItemChecked(contexts.Items.IndexOf("Radiology - English US"), true);
            TestSupport.Find<CheckedListBox>(SmProfileViewer.getInstance(), "chklstbxInputChannels").SetItemChecked(0, true);
            TestSupport.AnswerMessages(() => Assert.True(TestSupport.MainWindow.Save()), "OK", "Yes");
            // The profile is read back from the speech server, not from the user row.
            SMUSERVALUES kept = RISDataStore.getInstance().getSMRemoteUserValues(userId);

            // Turning speech recognition off asks whether to delete the user from the speech
            // server, answered Yes. After saving, the server no longer lists the user and
            // SM_ENABLED is "N".
            var asked = TestSupport.AnswerMessages(() => TestSupport.Find<CheckBox>(screen, "chkSmEnabled").Checked = false, "Yes");
            TestSupport.AnswerMessages(() => Assert.True(TestSupport.MainWindow.Save()), "OK", "Yes");
            TestSupport.AnswerMessages(() => TestSupport.MainWindow.CloseTab(), "No");

            Assert.Equal(new[] { "The assigned speech profile does not exist. A new profile will be created on save." }, noProfile);
            Assert.Equal(new[] { "Radiology - English US" }, kept.strarContexts);
            // The one chosen input channel was saved with the US English language.
            Assert.Equal(SMLANGUAGEID.SMLANGUAGE_ID_EN_US, kept.smuserchannels.Single().enLanguage);
            Assert.StartsWith("Do you want to delete the User '" + userId + "'", asked.Single());
            Assert.DoesNotContain(userId, RISDataStore.getInstance().getSMRemoteServerValues().strarUsers);
            Assert.Equal("N", RISDataStore.getInstance().getUserDetailByUserID(userId, false).APPLICATION_USER[0].SM_ENABLED);
        }

        [Fact]
        public void ANewGroupIsSavedWithItsActionAndGetsMembersAndRights()
        {
            GuiScreenDetail actions = new GuiScreenDetail();
            RISDataStore.getInstance().loadLookupTable(actions);
            // The OpenWorkList action is added only when missing, so reruns do not add a second
            // copy.
            if (actions.GUI_ACTION.Select("SHELL_ACTION = 'OpenWorkList'").Length == 0)
            {
                GuiScreenDetail.GUI_ACTIONRow action = actions.GUI_ACTION.NewGUI_ACTIONRow();
                action.DESCRIPTION = "Reading worklist";
                action.SHELL_ACTION = "OpenWorkList";
                actions.GUI_ACTION.AddGUI_ACTIONRow(action);
                RISDataStore.getInstance().updateLookupTable(actions);
            }
            string name = Unique("Group ");
            ContentAreaBase screen = TestSupport.OpenScreen("User Groups");
            // The value starts as true, so the assert at the end also fails if the form callback
            // never reads the button.
            bool okWithoutAction = true;
            TestSupport.WhileDialogsOpen(() => TestSupport.Field<Button>(screen, "btnNew").PerformClick(), form =>
            {
                ((ContentArea.UserGroups.UserGroupEditForm)form).txtGroupName.Text = name;
                // OK is read before a default worklist is chosen, which shows it is disabled while
                // no action is set.
                okWithoutAction = TestSupport.Find<Button>(form, "btnOK").Enabled;
                ((ContentArea.UserGroups.UserGroupEditForm)form).cbxDefaultWorklist.SelectedIndex = 0;
                TestSupport.Find<Button>(form, "btnOK").PerformClick();
                return true;
            });
            ContentArea.Permissions.PermissionsUserControl permissions = TestSupport.Field<ContentArea.Permissions.PermissionsUserControl>(screen, "mPermissions");
            // Rights cannot be given to a group until it is saved, so the permissions control is
            // read before Save.
            bool rightsOfUnsavedGroup = permissions.Enabled;
            Assert.True(TestSupport.MainWindow.Save());

            UltraGrid groups = TestSupport.Field<UltraGrid>(screen, "ugGroupsList");
            // The new group is activated so that the member and rights panes below work on it.
            groups.Rows.Single(r => (string)r.Cells["NAME"].Value == name).Activate();
            UltraGrid available = TestSupport.Field<UltraGrid>(screen, "ugAvailableUsers");
            available.Selected.Rows.Clear();
            // admin is the member added; the later check finds it as PERSON_KEY 1.
            available.Selected.Rows.Add(available.Rows.Single(r => (string)r.Cells["USERID"].Value == "admin"));
            // The context menu handler is called by name with a null sender, adding the selected
            // available users to the group.
            TestSupport.Invoke(screen, "addToolStripMenuItem_Click", null, EventArgs.Empty);
            // Permission nodes are keyed by the auth item name, the same name AuthItemKey later
            // looks up.
            TestSupport.Field<Infragistics.Win.UltraWinTree.UltraTree>(permissions, "utPermissions")
                .GetNodeByKey("Studio.UserConfiguration.UserGroups.Open").CheckedState = CheckState.Checked;
            int members = TestSupport.Field<UltraGrid>(screen, "ugGroupMembers").Rows.Count;
            Assert.True(TestSupport.MainWindow.Save());
            TestSupport.AnswerMessages(() => TestSupport.MainWindow.CloseTab(), "No");

            UserGroup saved = new UserGroup();
            RISDataStore.getInstance().loadLookupTable(saved);
            UserGroup.USER_GROUPRow group = saved.USER_GROUP.Cast<UserGroup.USER_GROUPRow>().Single(g => g.NAME == name);
            Assert.False(group.IsDEFAULT_GUI_ACTION_KEYNull());
            Assert.Single(saved.USER_X_USER_GROUP.Select("USER_GROUP_KEY = " + group.USER_GROUP_KEY + " AND PERSON_KEY = 1"));
            // The group's rights are read back through AuthorizationManager using only the group
            // key.
            AuthAssignment rights = Velneto.RISr2.r2Common.Login.AuthorizationManager.GetAuthorizationDsForGroups(group.USER_GROUP_KEY);
            Assert.Single(rights.AUTH_ASSIGNMENT.Select("AUTH_ITEM_KEY = " + AuthItemKey("Studio.UserConfiguration.UserGroups.Open") + " AND AUTH_LEVEL_KEY = 1 AND USER_GROUP_KEY = " + group.USER_GROUP_KEY));
            Assert.False(okWithoutAction);
            Assert.False(rightsOfUnsavedGroup);
            Assert.Equal(1, members);
        }

        [Fact]
        public void AnEditedGroupKeepsItsNameInUseOutAndADeletedGroupTakesItsMembersAlong()
        {
            UserGroup data = new UserGroup();
            UserGroup.USER_GROUPRow added = data.USER_GROUP.NewUSER_GROUPRow();
            added.NAME = Unique("Edit ");
            // A lock time of -1 is the starting value, which the edit below changes to 15.
            added.WORKSTATION_LOCK_TIME = -1;
            data.USER_GROUP.AddUSER_GROUPRow(added);
            data.USER_X_USER_GROUP.AddUSER_X_USER_GROUPRow(1, added, 1, "N", "N", DateTime.Now);
            RISDataStore.getInstance().updateLookupTable(data);
            // The key is read after the update, so it is the one the server assigned, and later
            // lookups use it.
            decimal key = added.USER_GROUP_KEY;
            ContentAreaBase screen = TestSupport.OpenScreen("User Groups");
            TestSupport.Field<UltraGrid>(screen, "ugGroupsList").Rows.Single(r => (string)r.Cells["NAME"].Value == added.NAME).Activate();

            var refused = TestSupport.AnswerMessages(() => TestSupport.WhileDialogsOpen(() => TestSupport.Field<Button>(screen, "btnEdit").PerformClick(), form =>
            {
                // The AD group text is entered into SimpleInput and confirmed with OK.
                if (form is DataWindowBase.CustomControls.StandardInput.SimpleInput)
                {
                    TestSupport.Find<TextBox>(form, "txtValue").Text = "CN=Radiology,DC=example";
                    TestSupport.Press(form, "OK");
                    return true;
                }
                ContentArea.UserGroups.UserGroupEditForm edit = form as ContentArea.UserGroups.UserGroupEditForm;
                if (edit == null)
                {
                    // Any form other than these two is left unhandled.
                    return false;
                }
                // "Administrators" is a name already in use, so OK is refused with "User Group
                // Already Exists". The other fields set here are still saved, and the name stays
                // as it was.
                edit.txtGroupName.Text = "Administrators";
                edit.cbxDefaultWorklist.SelectedIndex = 0;
                edit.cbxTheme.SelectedIndex = 1;
                edit.rbUserSpecified.Checked = true;
                edit.cmbWorkstationLock.Value = 15;
                // BeginInvoke runs Add and then OK after this callback returns, through the form's
                // message loop. The dialog Add opens is handled by the SimpleInput branch above.
                edit.BeginInvoke((Action)(() =>
                {
                    TestSupport.Find<Button>(edit, "btnAdd").PerformClick();
                    TestSupport.Find<Button>(edit, "btnOK").PerformClick();
                }));
                return true;
            }), "OK");
            Assert.True(TestSupport.MainWindow.Save());
            UserGroup saved = new UserGroup();
            RISDataStore.getInstance().loadLookupTable(saved);
            GroupAdMappings mappings = new GroupAdMappings();
            RISDataStore.getInstance().loadLookupTable(mappings);

            TestSupport.Field<UltraGrid>(screen, "ugGroupsList").Rows.Single(r => (string)r.Cells["NAME"].Value == added.NAME).Activate();
            // Deleting the group is confirmed with Yes. After saving, the group row and every
            // member link that used its key are gone.
            TestSupport.AnswerMessages(() => TestSupport.Field<Button>(screen, "btnDelete").PerformClick(), "Yes");
            Assert.True(TestSupport.MainWindow.Save());
            TestSupport.AnswerMessages(() => TestSupport.MainWindow.CloseTab(), "No");
            UserGroup left = new UserGroup();
            RISDataStore.getInstance().loadLookupTable(left);

            Assert.Equal(new[] { "User Group Already Exists" }, refused);
            UserGroup.USER_GROUPRow group = saved.USER_GROUP.FindByUSER_GROUP_KEY(key);
            Assert.Equal(added.NAME, group.NAME);
            Assert.Equal(15, group.WORKSTATION_LOCK_TIME);
            Assert.False(group.IsGUI_THEME_KEYNull());
            Assert.Single(mappings.GROUP_AD_MAPPINGS.Select("USER_GROUP_KEY = " + key + " AND AD_GROUP = 'CN=Radiology,DC=example'"));
            Assert.Null(left.USER_GROUP.FindByUSER_GROUP_KEY(key));
            Assert.Empty(left.USER_X_USER_GROUP.Select("USER_GROUP_KEY = " + key));
        }

        [Fact]
        public void RadiologistsChosenForTranscriptionistsAreSavedAndRemovedOnesGo()
        {
            // An empty prefix leaves only tick digits, which tag all three names together.
            string tag = Unique("");
            string[] names = { "Rad" + tag, "Trans" + tag, "Trans2" + tag };
            PersonResource people = RadiologistAndTranscriptionists(names);
            ContentAreaBase screen = TestSupport.OpenScreen("Transcriptionists for Radiologists");
            UltraGrid transcriptionists = TestSupport.Field<UltraGrid>(screen, "ugridTranscriptionists");
            decimal radiologist = people.RESOURCE_ID[0].RESOURCE_ID_KEY, first = people.RESOURCE_ID[1].RESOURCE_ID_KEY, second = people.RESOURCE_ID[2].RESOURCE_ID_KEY;
            TranscriptionistsToSign links = new TranscriptionistsToSign();
            int firstBefore = 0;
            // The steps add the first transcriptionist, add the second, then remove the first,
            // saving and reloading after each one. firstBefore is read at the start of each step,
            // so it ends as the link count after two steps: 1.
            foreach (var step in new[] { (names[1], "btnAddAll"), (names[2], "btnAddAll"), (names[1], "btnRemoveAll") })
            {
                firstBefore = links.RES_X_RES.Select("PARENT_RESOURCE_ID = " + radiologist + " AND CHILD_RESOURCE_ID = " + first).Length;
                transcriptionists.Selected.Rows.Clear();
                // Single throws unless exactly one row has this last name, and the tag keeps it
                // unique.
                transcriptionists.Selected.Rows.Add(transcriptionists.Rows.Single(r => (string)r.Cells["LAST_NAME"].Value == step.Item1));
                TestSupport.Find<Button>(screen, step.Item2).PerformClick();
                Assert.True(TestSupport.MainWindow.Save());
                RISDataStore.getInstance().loadLookupTable(links);
            }
            TestSupport.AnswerMessages(() => TestSupport.MainWindow.CloseTab(), "No");

            links = new TranscriptionistsToSign();
            RISDataStore.getInstance().loadLookupTable(links);
            Assert.Equal(1, firstBefore);
            Assert.Empty(links.RES_X_RES.Select("CHILD_RESOURCE_ID = " + first));
            Assert.Single(links.RES_X_RES.Select("PARENT_RESOURCE_ID = " + radiologist + " AND CHILD_RESOURCE_ID = " + second));
        }

        [Fact]
        public void RadiologistsChosenForTwoTranscriptionistsClickedInTurnAreSavedTogether()
        {
            // Sorted by last name, the newest transcriptionists come first and so are in view.
            string tag = (long.MaxValue - DateTime.Now.Ticks).ToString();
            PersonResource people = RadiologistAndTranscriptionists("Rad" + tag, tag + "A", tag + "B");
            ContentAreaBase screen = TestSupport.OpenScreen("Transcriptionists for Radiologists");
            UltraGrid transcriptionists = TestSupport.Field<UltraGrid>(screen, "ugridTranscriptionists");
            foreach (string name in new[] { tag + "A", tag + "B" })
            {
                // Each row is clicked as a user would, not added to the selection directly, and
                // both adds are saved together after the loop.
                TestSupport.Click(transcriptionists, "LAST_NAME", r => r.IsDataRow && Equals(r.Cells["LAST_NAME"].Value, name));
                TestSupport.Find<Button>(screen, "btnAddAll").PerformClick();
            }
            Assert.True(TestSupport.MainWindow.Save());
            TestSupport.AnswerMessages(() => TestSupport.MainWindow.CloseTab(), "No");

            TranscriptionistsToSign links = new TranscriptionistsToSign();
            RISDataStore.getInstance().loadLookupTable(links);
            Assert.Single(links.RES_X_RES.Select("PARENT_RESOURCE_ID = " + people.RESOURCE_ID[0].RESOURCE_ID_KEY + " AND CHILD_RESOURCE_ID = " + people.RESOURCE_ID[1].RESOURCE_ID_KEY));
            Assert.Single(links.RES_X_RES.Select("PARENT_RESOURCE_ID = " + people.RESOURCE_ID[0].RESOURCE_ID_KEY + " AND CHILD_RESOURCE_ID = " + people.RESOURCE_ID[2].RESOURCE_ID_KEY));
        }

        /// <summary>
        /// A person and resource for each name through the server: a radiologist first, then
        /// transcriptionists.
        /// </summary>
        private static PersonResource RadiologistAndTranscriptionists(params string[] names)
        {
            // People are saved first so they get keys, then their resources are added and saved in
            // a second update that uses those keys.
            PersonResource people = new PersonResource();
            foreach (string name in names)
            {
                people.PERSON.AddPERSONRow("Test", name);
            }
            RISDataStore.getInstance().updateLookupTable(people);
            for (int i = 0; i < names.Length; i++)
            {
                PersonResource.RESOURCE_IDRow resource = people.RESOURCE_ID.NewRESOURCE_IDRow();
                resource.PERSON_KEY = people.PERSON[i].PERSON_KEY;
                resource.RESOURCE_ID = names[i];
                // Only the first name gets role key 1, and all the others get role key 3.
                resource.RESOURCE_ROLE_KEY = i == 0 ? 1 : 3;
                resource.ORG_STRUCTURE_KEY = 1;
                people.RESOURCE_ID.AddRESOURCE_IDRow(resource);
            }
            RISDataStore.getInstance().updateLookupTable(people);
            return people;
        }

        /// <summary>
        /// Set Password on the selected users, the text put after each user's ID.
        /// </summary>
        private static void SetPasswords(UserMaintScreen screen, string text)
        {
            TestSupport.WhileDialogsOpen(() => TestSupport.Field<Button>(screen, "btnSetPassword").PerformClick(), form =>
            {
                // Only the SetUsersPasswords form is filled in; any other form is left alone.
                if (!(form is SetUsersPasswords))
                {
                    return false;
                }
                TestSupport.Find<TextBox>(form, "txtPassword").Text = text;
                TestSupport.Find<RadioButton>(form, "rbPrepend").Checked = true;
                TestSupport.Find<Button>(form, "btnOK").PerformClick();
                return true;
            });
        }

        private static decimal AuthItemKey(string name)
        {
            AuthItem items = new AuthItem();
            RISDataStore.getInstance().loadLookupTable(items);
            // The name is placed inside quotes in the filter, and [0] throws if no auth item has
            // that name.
            return (decimal)items.AUTH_ITEM.Select("NAME = '" + name + "'")[0]["AUTH_ITEM_KEY"];
        }

        private static UltraGridRow UserRow(UltraGrid users, string userId)
        {
            // Single throws if no row or several rows carry the ID. The string comparison is
            // case-sensitive, so "admin" has to match the stored value exactly.
            return users.Rows.Single(r => (string)r.Cells["USERID"].Value == userId);
        }

        /// <summary>
        /// User Maintenance as a new site opens it: after Data Windows > Sync, with the layout the
        /// server ships.
        /// </summary>
        private static UserMaintScreen OpenUserMaintenance()
        {
            // Sync runs before every opening of User Maintenance.
            TestSupport.Sync();
            return (UserMaintScreen)TestSupport.OpenScreen("User Maintenance");
        }

        /// <summary>
        /// New, Create New in the person search, then the user form filled in and the Administrators
        /// group and a schedule group given (as default unless told otherwise).
        /// </summary>
        private static void NewUser(UserMaintScreen screen, string lastName, string userId, string password, bool defaultScheduleGroup = true)
        {
            // The person search comes up first. A search followed by Create New makes a person
            // with the given last name and the first name "Test".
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
            // Group key 1 is picked from the available groups and compared as a decimal through
            // Convert, whatever numeric type the cell holds.
            available.ActiveRow = available.Rows.First(r => Convert.ToDecimal(r.Cells["USER_GROUP_KEY"].Value) == 1);
            TestSupport.Invoke(groups, "btnAdd_Click", null, EventArgs.Empty);
            UltraGrid schedule = TestSupport.Field<UltraGrid>(groups, "ultraGridAvailSchedGroups");
            // The first available schedule group is assigned.
            schedule.ActiveRow = schedule.Rows.First();
            TestSupport.Invoke(groups, "btnAddSchedGroup_Click", null, EventArgs.Empty);
            if (defaultScheduleGroup)
            {
                // That same group, the first row in the assigned list, is then marked as default.
                TestSupport.Field<UltraGrid>(groups, "ultraGridAssignSchedGroups").ActiveRow = TestSupport.Field<UltraGrid>(groups, "ultraGridAssignSchedGroups").Rows.First();
                TestSupport.Invoke(groups, "buttonDefaultSchedGroup_Click", null, EventArgs.Empty);
            }
        }

        private static string Unique(string prefix)
        {
            // Substring(8) drops the first eight digits of the tick count. An 18-digit count
            // "111111112222222222" gives "2222222222", so Unique("u") is "u2222222222". Two calls
            // close together can return the same digits, so only their prefixes set them apart.
            return prefix + DateTime.Now.Ticks.ToString().Substring(8);
        }
    }
}
