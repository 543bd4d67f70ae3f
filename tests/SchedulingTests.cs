/*
 * Drives the scheduling editor screens through their own handlers, dialogs and grids, then reloads
 * the saved data from the server to check what each save wrote and which inputs it refused. Each
 * test first inserts the rows it needs (modalities, templates, study codes, patient classes,
 * people) through the Insert helper, opens a screen by name, works it as a user would, and closes
 * the tab in a finally block. Every name carries the per-instance tag so tests never collide with
 * each other's rows. WithDialog is the common bridge: it runs an action that opens a modal dialog,
 * fills that dialog, and collects the text of any message boxes it shows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ModalityDurationOverride;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ModalityScheduleGroupUsers;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ResourceAssignments;
using Velneto.RISr2.DataWindow.FormDesigner.Forms;
using Velneto.RISr2.r2Common.DataSetItems.Scheduler;
using Xunit;
using KeyValuePair = Velneto.RISr2.r2Common.Utils.KeyValuePair;

namespace Velneto.RISr2.DataWindow.FormDesigner.Tests
{
    /// <summary>
    /// The scheduling editors: schedule groups, resource assignments, duration overrides and
    /// modifiers, the study codes' durations and the procedure selector layout.
    /// </summary>
    public class SchedulingTests
    {
        /// <summary>
        /// Six hex characters from a fresh GUID; xUnit creates a new instance for each test, so
        /// every test gets its own tag to put in codes, names and descriptions.
        /// </summary>
        private readonly string mTag = Guid.NewGuid().ToString("N").Substring(0, 6);

        #region Modality to study map

        /// <summary>
        /// Covers the whole save path for a new group: its patient classes with exactly one
        /// default, the study list per modality and template, and the authorization item that
        /// grants every user group the Full level.
        /// </summary>
        [Fact]
        public void ANewScheduleGroupIsSavedWithItsClassesStudiesAndAuthorizationItem()
        {
            // The template is flagged "N" for resource use, which sets it apart from the "Y"
            // templates the resource tests insert.
            decimal modality = Insert(new Modality(), "CODE", "M" + mTag, "ACTIVE", "Y");
            decimal template = Insert(new ScheduleTemplate(), "NAME", "Weekdays " + mTag, "RESOURCE_TEMPLATE_FLAG", "N");
            // Study builds codes from the first two letters, so these become "He" and "Ch" plus
            // the tag, each 30 long with a minimum of 20.
            decimal[] studies = { Study("Head"), Study("Chest") };
            decimal[] classes = { Insert(new PatientClass(), "DESCRIPTION", "Outpatient " + mTag, "ACTIVE", "Y"), Insert(new PatientClass(), "DESCRIPTION", "Inpatient " + mTag, "ACTIVE", "Y") };
            ContentAreaBase screen = TestSupport.OpenScreen("Modality to study map");
            try
            {
                // NewGroup returns the trimmed name, which is also what the authorization item
                // name is built from below.
                string name = NewGroup(screen, "Group " + mTag);
                AddClasses(screen, classes);
                UltraGrid groupClasses = TestSupport.Field<UltraGrid>(screen, "ugGroupClasses");
                // Only the first class is marked default; the second keeps its "N", which is why
                // the saved defaults read back as { "N", "Y" }.
                groupClasses.Rows.First(r => (decimal)r.Cells["PATIENT_CLASS_KEY"].Value == classes[0]).Cells["ISDEFAULT"].Value = "Y";
                // UpdateData pushes the cell edit into the bound data before the save reads it.
                groupClasses.UpdateData();
                // The study dialog is opened from the screen's menu handler; modality and template
                // must be chosen before the studies are moved, since the saved rows are matched on
                // both keys.
                WithDialog<EditModalityStudyList>(() => TestSupport.Invoke(screen, "menuItemEditStudies_Click", null, EventArgs.Empty), dialog =>
                {
                    dialog.cmbModality.SelectedValue = modality;
                    dialog.cmbScheduleTemplate.SelectedValue = template;
                    Assign(TestSupport.Find<ListBox>(dialog, "lstUnassignedStudies"), "Head " + mTag, "Chest " + mTag);
                    TestSupport.Find<Button>(dialog, "btnAddSelected").PerformClick();
                    TestSupport.Press(dialog, "OK");
                });
                // Save returns false when the screen refuses its data, so asserting true also
                // checks that no validation message was raised.
                Assert.True(TestSupport.MainWindow.Save());

                // The group key is looked up by name because the group was created on the screen
                // and the test never saw its key.
                ModalityScheduleGroup saved = Reload<ModalityScheduleGroup>();
                decimal key = saved.MODALITY_SCHEDULE_GROUP.Cast<ModalityScheduleGroup.MODALITY_SCHEDULE_GROUPRow>().Single(g => g.NAME == name).MODALITY_SCHEDULE_GROUP_KEY;
                // One schedule row per study is expected, each carrying the group, modality and
                // template chosen in the dialog.
                Assert.Equal(studies.OrderBy(s => s), saved.MODALITY_SCHEDULE.Cast<ModalityScheduleGroup.MODALITY_SCHEDULERow>().Where(s => s.MODALITY_SCHEDULE_GROUP_KEY == key && s.MODALITY_KEY == modality && s.SCHEDULE_TEMPLATE_KEY == template).Select(s => s.SPS_CODE_KEY).OrderBy(s => s));
                Assert.Equal(new[] { "N", "Y" }, saved.MOD_SCHED_GRP_X_PAT_CLASS.Cast<ModalityScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASSRow>().Where(c => c.MODALITY_SCHEDULE_GROUP_KEY == key).Select(c => c.ISDEFAULT).OrderBy(d => d));
                // The item name replaces spaces with underscores, so "Group ab12cd" yields
                // "UI.Scheduling.SchedulingGroups.Group_ab12cd"; Single fails if it was not
                // created or was created twice.
                AuthItem.AUTH_ITEMRow item = Reload<AuthItem>().AUTH_ITEM.Cast<AuthItem.AUTH_ITEMRow>().Single(i => i.NAME == "UI.Scheduling.SchedulingGroups." + name.Replace(" ", "_"));
                decimal full = Reload<AuthLevel>().AUTH_LEVEL.Cast<AuthLevel.AUTH_LEVELRow>().Single(l => l.NAME == "Full").AUTH_LEVEL_KEY;
                // Every user group in the store must have exactly one Full assignment on the new
                // item, no more and no fewer.
                Assert.Equal(Reload<UserGroup>().USER_GROUP.Cast<UserGroup.USER_GROUPRow>().Select(g => g.USER_GROUP_KEY).OrderBy(g => g),
                    Reload<AuthAssignment>().AUTH_ASSIGNMENT.Cast<AuthAssignment.AUTH_ASSIGNMENTRow>().Where(a => a.AUTH_ITEM_KEY == item.AUTH_ITEM_KEY && a.AUTH_LEVEL_KEY == full).Select(a => a.USER_GROUP_KEY).OrderBy(g => g));
            }
            finally
            {
                Close();
            }
        }

        /// <summary>
        /// Walks the refusals in the order the screen applies them: duplicate name on add, no class
        /// on save, no default class on save, and delete while a user holds the group.
        /// </summary>
        [Fact]
        public void AScheduleGroupNeedsAUniqueNameAndADefaultClassAndGoesWithItsLinksUnlessAUserHasIt()
        {
            decimal patientClass = Insert(new PatientClass(), "DESCRIPTION", "Outpatient " + mTag, "ACTIVE", "Y");
            ContentAreaBase screen = TestSupport.OpenScreen("Modality to study map");
            try
            {
                string name = NewGroup(screen, "Group " + mTag);
                // The lower-case "group" is refused against "Group", so the name check ignores
                // case.
                Assert.Equal(new[] { "A Schedule Group named group " + mTag + " already exists." }, NewGroupRefused(screen, "group " + mTag));
                // With no class added, save fails with the class message and the group is not
                // written.
                Assert.Equal(new[] { "Schedule Group " + name + " must include at least one patient class" }, TestSupport.AnswerMessages(() => Assert.False(TestSupport.MainWindow.Save())));
                AddClasses(screen, patientClass);
                // Adding a class is not enough; save still fails until one of them is marked
                // default.
                Assert.Equal(new[] { "You need a default Patient Class for Schedule Group: " + name }, TestSupport.AnswerMessages(() => Assert.False(TestSupport.MainWindow.Save())));
                // Both refused saves must leave nothing in the store under this name.
                Assert.DoesNotContain(Reload<ModalityScheduleGroup>().MODALITY_SCHEDULE_GROUP.Cast<ModalityScheduleGroup.MODALITY_SCHEDULE_GROUPRow>(), g => g.NAME == name);

                // The group has a single class here, so row 0 is that class.
                TestSupport.Field<UltraGrid>(screen, "ugGroupClasses").Rows[0].Cells["ISDEFAULT"].Value = "Y";
                Assert.True(TestSupport.MainWindow.Save());
                decimal key = Reload<ModalityScheduleGroup>().MODALITY_SCHEDULE_GROUP.Cast<ModalityScheduleGroup.MODALITY_SCHEDULE_GROUPRow>().Single(g => g.NAME == name).MODALITY_SCHEDULE_GROUP_KEY;
                ApplicationUser viewer = new ApplicationUser();
                // Loads the "viewer" user through the lookup by USERID and points its group key at
                // the new group to block the delete.
                RISDataStore.getInstance().getLookupTable(viewer, viewer.APPLICATION_USER, viewer.APPLICATION_USER.USERIDColumn, "viewer");
                viewer.APPLICATION_USER[0].MODALITY_SCHEDULE_GROUP_KEY = key;
                RISDataStore.getInstance().updateLookupTable(viewer);
                // The last message shown is the refusal; earlier messages, such as a confirmation,
                // are answered with OK.
                List<string> refused = TestSupport.AnswerMessages(() => TestSupport.Invoke(screen, "menuItemDelete_Click", null, EventArgs.Empty), "OK");
                // The user is released before the assertion, so a failed assertion cannot leave
                // the shared "viewer" user holding this test's group.
                viewer.APPLICATION_USER[0].SetMODALITY_SCHEDULE_GROUP_KEYNull();
                RISDataStore.getInstance().updateLookupTable(viewer);
                Assert.Equal("Cannot delete Scheduling Group " + name + " because it has been assigned to one or more current user(s).", refused.Last());

                // With no user holding the group the same delete goes through, and the save then
                // removes the group and its class links together.
                TestSupport.AnswerMessages(() => TestSupport.Invoke(screen, "menuItemDelete_Click", null, EventArgs.Empty), "OK");
                Assert.True(TestSupport.MainWindow.Save());
                ModalityScheduleGroup saved = Reload<ModalityScheduleGroup>();
                Assert.Null(saved.MODALITY_SCHEDULE_GROUP.FindByMODALITY_SCHEDULE_GROUP_KEY(key));
                Assert.DoesNotContain(saved.MOD_SCHED_GRP_X_PAT_CLASS.Cast<ModalityScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASSRow>(), c => c.MODALITY_SCHEDULE_GROUP_KEY == key);
            }
            finally
            {
                Close();
            }
        }

        /// <summary>
        /// Pads the name with spaces and checks that the screen's group combo selects the trimmed
        /// name, so the dialog trims before adding.
        /// </summary>
        private static string NewGroup(ContentAreaBase screen, string name)
        {
            WithDialog<ScheduleGroupEditForm>(() => TestSupport.Invoke(screen, "menuItemAdd_Click", null, EventArgs.Empty), dialog =>
            {
                dialog.txtScheduleGroup.Text = "  " + name + " ";
                TestSupport.Press(dialog, "OK");
            });
            Assert.Equal(name, ((KeyValuePair)TestSupport.Field<ComboBox>(screen, "cbxSchedGroup").SelectedItem).value);
            return name;
        }

        /// <summary>
        /// Calls the dialog's OK handler directly rather than pressing OK, so the dialog can stay
        /// open after refusing; it must still be visible, and Cancel then closes it.
        /// </summary>
        private static List<string> NewGroupRefused(ContentAreaBase screen, string name)
        {
            List<string> messages = null;
            WithDialog<ScheduleGroupEditForm>(() => TestSupport.Invoke(screen, "menuItemAdd_Click", null, EventArgs.Empty), dialog =>
            {
                dialog.txtScheduleGroup.Text = name;
                messages = TestSupport.AnswerMessages(() => TestSupport.Invoke(dialog, "btnOK_Click", null, EventArgs.Empty));
                Assert.True(dialog.Visible);
                TestSupport.Press(dialog, "Cancel");
            });
            return messages;
        }

        /// <summary>
        /// Selects the listed class keys in the all-classes grid and moves them into the group with
        /// the screen's add handler.
        /// </summary>
        private static void AddClasses(ContentAreaBase screen, params decimal[] classes)
        {
            UltraGrid all = TestSupport.Field<UltraGrid>(screen, "ugClasses");
            // Cell values are parsed from their text, so the match does not depend on the boxed
            // numeric type in the grid.
            foreach (UltraGridRow row in all.Rows.Where(r => classes.Contains(decimal.Parse(r.Cells["PATIENT_CLASS_KEY"].Value.ToString()))))
            {
                all.Selected.Rows.Add(row);
            }
            TestSupport.Invoke(screen, "btnAdd_Click", null, EventArgs.Empty);
        }

        #endregion

        #region Resource to study map

        /// <summary>
        /// Saves one assignment per study for a person at one location, then checks two conflicts:
        /// the same study for all locations, and the same template at a different location.
        /// </summary>
        [Fact]
        public void StudiesAddedForAResourceAreSavedOnePerStudyAndConflictingLocationsRefused()
        {
            decimal role;
            PersonResource.PERSONRow person = PersonWithNewRole(out role);
            decimal template = Insert(new ScheduleTemplate(), "NAME", "Sessions " + mTag, "RESOURCE_TEMPLATE_FLAG", "Y");
            decimal[] locations = { Insert(new ResourceLocations(), "DESCRIPTION", "Main " + mTag), Insert(new ResourceLocations(), "DESCRIPTION", "Annex " + mTag) };
            decimal[] studies = { Study("Head"), Study("Chest") };
            ContentAreaBase screen = TestSupport.OpenScreen("Resource to study map");
            try
            {
                ComboBox roles = TestSupport.Field<ComboBox>(screen, "cbxResources");
                // Choosing the role fills the screen with the resources that hold it, which
                // includes the person just created.
                roles.SelectedItem = roles.Items.Cast<KeyValuePair>().Single(r => r.key == role);
                // An empty message list means the dialog accepted both studies without complaint.
                Assert.Empty(AddStudies(screen, person.PERSON_KEY, template, "Main " + mTag, "Head " + mTag, "Chest " + mTag));
                Assert.True(TestSupport.MainWindow.Save());
                // Both studies end up at the first location ("Main") with the chosen template, one
                // row each.
                Assert.Equal(studies.OrderBy(s => s), Assignments(person.PERSON_KEY).Where(a => a.RESOURCE_LOCATION_KEY == locations[0] && a.SCHEDULE_TEMPLATE_KEY == template).Select(a => a.SPS_CODE_KEY).OrderBy(s => s));

                // Head is already tied to Main, so adding it again for "All locations" is refused;
                // the person appears as "Smith tag,Anna", last name first.
                Assert.Equal(new[] { "The Resource 'Smith " + mTag + ",Anna' and Study 'Head " + mTag + "' combination is already assigned to a specific location." },
                    AddStudies(screen, person.PERSON_KEY, template, "All locations", "Head " + mTag));
                // The person already uses this template at Main, so putting Chest at Annex with
                // the same template is refused.
                Assert.Equal(new[] { "The Resource 'Smith " + mTag + ",Anna' already uses Template 'Sessions " + mTag + "' in a different location" },
                    AddStudies(screen, person.PERSON_KEY, template, "Annex " + mTag, "Chest " + mTag));
                // The refused additions leave nothing pending, so this save succeeds and the
                // person still has exactly the two first rows.
                Assert.True(TestSupport.MainWindow.Save());
                Assert.Equal(2, Assignments(person.PERSON_KEY).Length);
            }
            finally
            {
                Close();
            }
        }

        /// <summary>
        /// Builds one assignment row directly in the grid through the single-add menu item instead
        /// of the study dialog.
        /// </summary>
        [Fact]
        public void ASingleResourceRowIsSavedFromTheMenuWithItsPersonStudyAndTemplate()
        {
            decimal role;
            PersonResource.PERSONRow person = PersonWithNewRole(out role);
            decimal template = Insert(new ScheduleTemplate(), "NAME", "Sessions " + mTag, "RESOURCE_TEMPLATE_FLAG", "Y");
            decimal study = Study("Knee");
            ContentAreaBase screen = TestSupport.OpenScreen("Resource to study map");
            try
            {
                ComboBox roles = TestSupport.Field<ComboBox>(screen, "cbxResources");
                roles.SelectedItem = roles.Items.Cast<KeyValuePair>().Single(r => r.key == role);
                UltraGrid grid = TestSupport.Field<UltraGrid>(screen, "ugridResourceAssignments");
                // The new row becomes the grid's active row, which is the row the typing below
                // targets.
                TestSupport.Field<ToolStripMenuItem>(screen, "menuItemAddSingle").PerformClick();
                UltraGridRow row = grid.ActiveRow;
                MenuStrip menu = TestSupport.Field<MenuStrip>(TestSupport.MainWindow, "menuStrip1");
                TestSupport.Type(grid, "SCHEDULE_TEMPLATE_KEY", r => r == row, "Sessions " + mTag);
                // Typing the study also takes the person's display text, which selects the
                // resource for the row; the saved row is later found by that person.
                TestSupport.Type(grid, "SPS_CODE_KEY", r => r == row, "Knee " + mTag, "Smith " + mTag + ", Anna");
                // Raises an item click on the main window's first menu item before saving.
                TestSupport.Invoke(menu, "OnItemClicked", new ToolStripItemClickedEventArgs(menu.Items[0]));
                Assert.True(TestSupport.MainWindow.Save());
                ResourceSchedule.RESOURCE_SCHEDULERow saved = Assignments(person.PERSON_KEY).Single();
                Assert.Equal(new[] { study, template }, new[] { saved.SPS_CODE_KEY, saved.SCHEDULE_TEMPLATE_KEY });
            }
            finally
            {
                Close();
            }
        }

        /// <summary>
        /// A new role and a person "Smith (tag), Anna" holding it, through the server.
        /// </summary>
        private PersonResource.PERSONRow PersonWithNewRole(out decimal role)
        {
            // Inserts the role first because the RESOURCE_ID row below needs its key.
            role = Insert(new ResourceRole(), "CODE", "R" + mTag, "DESCRIPTION", "Role " + mTag);
            PersonResource people = new PersonResource();
            PersonResource.PERSONRow person = people.PERSON.NewPERSONRow();
            person.FIRST_NAME = "Anna";
            person.LAST_NAME = "Smith " + mTag;
            people.PERSON.AddPERSONRow(person);
            PersonResource.RESOURCE_IDRow id = people.RESOURCE_ID.NewRESOURCE_IDRow();
            // The person key is read from the new row before anything is saved, and both rows go
            // to the server in one update.
            id.PERSON_KEY = person.PERSON_KEY;
            id.RESOURCE_ROLE_KEY = role;
            id.ACTIVE = "Y";
            people.RESOURCE_ID.AddRESOURCE_IDRow(id);
            RISDataStore.getInstance().updateLookupTable(people);
            return person;
        }

        /// <summary>
        /// Fills the resource study dialog and returns every message box text it raised; an empty
        /// list means nothing was refused.
        /// </summary>
        private static List<string> AddStudies(ContentAreaBase screen, decimal person, decimal template, string location, params string[] studies)
        {
            return WithDialog<EditResourceStudyList>(() => TestSupport.Invoke(screen, "menuItemEditStudies_Click", null, EventArgs.Empty), dialog =>
            {
                dialog.cmbResource.SelectedValue = person;
                dialog.cmbAvailability.SelectedValue = template;
                ComboBox locations = TestSupport.Find<ComboBox>(dialog, "cmbLocation");
                // The location is chosen by its display text, which also covers the "All
                // locations" entry that has no inserted row behind it.
                locations.SelectedItem = locations.Items.Cast<KeyValuePair>().Single(l => l.value == location);
                Assign(TestSupport.Find<ListBox>(dialog, "lstUnassignedStudies"), studies);
                TestSupport.Find<Button>(dialog, "btnAddSelected").PerformClick();
                TestSupport.Press(dialog, "OK");
            });
        }

        /// <summary>
        /// Reloads all resource schedule rows and keeps those for one person, so each call sees
        /// what the server holds now.
        /// </summary>
        private static ResourceSchedule.RESOURCE_SCHEDULERow[] Assignments(decimal person)
        {
            return Reload<ResourceSchedule>().RESOURCE_SCHEDULE.Cast<ResourceSchedule.RESOURCE_SCHEDULERow>().Where(a => a.RESOURCE_PERSON_KEY == person).ToArray();
        }

        #endregion

        #region Study to Modality Duration Override

        /// <summary>
        /// Checks that a second override for the same modality and study is not added, and that a
        /// duration of 1440 is refused while 1439 is accepted.
        /// </summary>
        [Fact]
        public void DurationOverridesAreSavedOncePerModalityAndStudyAndOnlyUpToADay()
        {
            decimal modality = Insert(new Modality(), "CODE", "M" + mTag, "ACTIVE", "Y");
            decimal[] studies = { Study("Head"), Study("Chest") };
            ContentAreaBase screen = TestSupport.OpenScreen("Study to Modality Duration Override");
            try
            {
                // The dialog applies one duration, 25, to every study moved in, so both saved rows
                // read 25.
                AddOverrides(screen, modality, "25", "Head " + mTag, "Chest " + mTag);
                Assert.True(TestSupport.MainWindow.Save());
                Assert.Equal(new[] { 25m, 25m }, Overrides(modality).Select(o => o.DURATION));

                // Head already has an override for this modality, so adding it again at 40 must
                // not change the saved 25.
                AddOverrides(screen, modality, "40", "Head " + mTag);
                UltraGrid grid = TestSupport.Field<UltraGrid>(screen, "ugModalityDurationOverride");
                // The grid row is matched on both study and modality keys, since other modalities
                // may have overrides for the same study.
                UltraGridRow chest = grid.Rows.Single(r => r.Cells["SPS_CODE_KEY"].Value.Equals(studies[1]) && r.Cells["MODALITY_KEY"].Value.Equals(modality));
                chest.Activate();
                // 1440 makes the save fail; 1439 on the same row then saves, so 1439 is the
                // largest accepted duration.
                chest.Cells["DURATION"].Value = 1440m;
                grid.UpdateData();
                Assert.False(TestSupport.MainWindow.Save());
                chest.Cells["DURATION"].Value = 1439m;
                grid.UpdateData();
                Assert.True(TestSupport.MainWindow.Save());
                // Sorting by study key lines the durations up with Head, then Chest, giving 25 and
                // 1439.
                Assert.Equal(new[] { 25m, 1439m }, Overrides(modality).OrderBy(o => o.SPS_CODE_KEY).Select(o => o.DURATION));
            }
            finally
            {
                Close();
            }
        }

        /// <summary>
        /// The duration text is typed into the dialog before the studies are moved, so the value is
        /// applied to each of them.
        /// </summary>
        private static void AddOverrides(ContentAreaBase screen, decimal modality, string duration, params string[] studies)
        {
            WithDialog<EditModalityStudyOverrideList>(() => TestSupport.Invoke(screen, "menuItemEditStudies_Click", null, EventArgs.Empty), dialog =>
            {
                dialog.cmbModality.SelectedValue = modality;
                dialog.txtDuration.Text = duration;
                Assign(TestSupport.Find<ListBox>(dialog, "lstUnassignedStudies"), studies);
                TestSupport.Find<Button>(dialog, "btnAddSelected").PerformClick();
                TestSupport.Press(dialog, "OK");
            });
        }

        /// <summary>
        /// Reloads every override and keeps only those for the given modality.
        /// </summary>
        private static ModalityDuration.MODALITY_DURATION_OVERRIDERow[] Overrides(decimal modality)
        {
            return Reload<ModalityDuration>().MODALITY_DURATION_OVERRIDE.Cast<ModalityDuration.MODALITY_DURATION_OVERRIDERow>().Where(o => o.MODALITY_KEY == modality).ToArray();
        }

        #endregion

        #region Study to Resource Duration Modifier

        /// <summary>
        /// The modifier bounds depend on the chosen study: the lowest is the study's minimum minus
        /// its duration and the highest stays at 120.
        /// </summary>
        [Fact]
        public void AResourceDurationModifierIsOnlyInTheViewMenuAndStaysWithinTwoHoursAndTheStudysMinimum()
        {
            decimal study = Study("Head");
            // A study of 15 with no minimum, which is what gives the first bounds below.
            decimal short15 = Insert(new SPSCodes(), "CODE", "S" + mTag, "DESCRIPTION", "Short " + mTag, "DURATION", 15m, "ACTIVE", "Y");
            decimal person = Insert(new PersonResource(), "FIRST_NAME", "Anna", "LAST_NAME", "Smith " + mTag);
            // The screen is not in the explorer list, so it is opened through View, Scheduling
            // Editors instead of OpenScreen.
            Assert.DoesNotContain(TestSupport.ExplorerItems(TestSupport.MainWindow), i => i.Text == "Study to Resource Duration Modifier");
            ToolStripMenuItem view = TestSupport.Field<ToolStripMenuItem>(TestSupport.MainWindow, "viewToolStripMenuItem1");
            view.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "Scheduling Editors").DropDownItems.Cast<ToolStripItem>()
                .Single(i => i.Text == "Study to Resource Duration Modifier").PerformClick();
            // Lets the menu click finish opening the screen before the active content area is
            // read.
            Application.DoEvents();
            ContentAreaBase screen = TestSupport.MainWindow.ActiveContentArea;
            try
            {
                UltraGrid grid = TestSupport.Field<UltraGrid>(screen, "ugResourceDurationModifier");
                UltraGridColumn modifier = grid.DisplayLayout.Bands[0].Columns["DURATION_MODIFIER"];
                TestSupport.Invoke(screen, "menuItemAddSingle_Click", null, EventArgs.Empty);
                UltraGridRow row = grid.ActiveRow;
                row.Cells["SPS_CODE_KEY"].Value = short15;
                // The modifier cell is activated before the bounds are read, so the column limits
                // reflect the current row's study.
                row.Cells["DURATION_MODIFIER"].Activate();
                // For 15 with no minimum the display is "15/1" and the lower bound is 1 - 15 =
                // -14.
                Assert.Equal(new object[] { "15/1", -14m, 120m }, new[] { row.Cells["NormMinDuration"].Value, modifier.MinValue, modifier.MaxValue });
                // The study cell is activated before it is changed, as a user would click into it.
                row.Cells["SPS_CODE_KEY"].Activate();
                row.Cells["SPS_CODE_KEY"].Value = study;
                row.Cells["PERSON_KEY"].Value = person;
                row.Cells["DURATION_MODIFIER"].Activate();
                // For the 30/20 study the lower bound is 20 - 30 = -10, and a new row's modifier
                // starts at 0.
                Assert.Equal(new object[] { "30/20", -10m, 120m, 0m }, new[] { row.Cells["NormMinDuration"].Value, modifier.MinValue, modifier.MaxValue, row.Cells["DURATION_MODIFIER"].Value });
                // -10 is exactly the lower bound, so the value at the edge is accepted and saved.
                row.Cells["DURATION_MODIFIER"].Value = -10m;
                grid.UpdateData();
                Assert.True(TestSupport.MainWindow.Save());
                Assert.Equal(-10m, Reload<ResourceDurationModifier>().RESOURCE_DURATION_MODIFIER.Cast<ResourceDurationModifier.RESOURCE_DURATION_MODIFIERRow>()
                    .Single(m => m.PERSON_KEY == person && m.SPS_CODE_KEY == study).DURATION_MODIFIER);
            }
            finally
            {
                Close();
            }
        }

        #endregion

        #region Proc selector config

        /// <summary>
        /// Builds a button set with two procedure groups and a series group, then reads both layout
        /// configuration files back from the server and checks their rows.
        /// </summary>
        [Fact]
        public void AProcedureSelectorLayoutIsSavedAsConfigurationFilesWithItsStudyGroupsAndSeries()
        {
            decimal ct = Insert(new RPCodes(), "CODE", "C" + mTag, "DESCRIPTION", "CT group " + mTag, "ACTIVE", "Y");
            decimal mr = Insert(new RPCodes(), "CODE", "M" + mTag, "DESCRIPTION", "MR group " + mTag, "ACTIVE", "Y");
            decimal series = Insert(new StudySeries(), "NAME", "S" + mTag, "DESCRIPTION", "Series " + mTag, "VERSION", 1m, "ACTIVE", "Y");
            ContentAreaBase screen = TestSupport.OpenScreen("Proc selector config");
            try
            {
                // A name with a space leaves OK disabled, while the same name without the space is
                // accepted.
                Assert.False(NewSet(screen, "btnAdd_Click", "Set " + mTag));
                Assert.True(NewSet(screen, "btnAdd_Click", "Set" + mTag));
                WithDialog<ContentArea.Scheduler.AddRemoveRPCodes>(() => TestSupport.Invoke(screen, "btnEditRPCodeList_Click", null, EventArgs.Empty), dialog =>
                {
                    Assign(TestSupport.Find<ListBox>(dialog, "lstAvailable"), "CT group " + mTag, "MR group " + mTag);
                    TestSupport.Find<Button>(dialog, "btnAdd").PerformClick();
                    TestSupport.Press(dialog, "OK");
                });
                // A left click at (40, 30) on the group image places the first procedure code; its
                // saved X and Y are checked against these numbers.
                TestSupport.Invoke(screen, "pnlStudyGroupImage_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, 40, 30, 0));
                // The series group is named through the same New dialog, opened from the series
                // handler.
                Assert.True(NewSet(screen, "btnSeriesNew_Click", "Series" + mTag));
                ListBox available = TestSupport.Field<ListBox>(screen, "lstAvailableSeries");
                Assign(available, "Series " + mTag);
                TestSupport.Invoke(screen, "btnAddToGroup_Click", null, EventArgs.Empty);
                Assert.True(TestSupport.MainWindow.Save());

                ScreenDesign layout = new ScreenDesign();
                // The layout is kept as a configuration file, not in lookup tables, so it is
                // decoded as UTF-8 XML into the typed dataset.
                layout.ReadXml(new StringReader(Encoding.UTF8.GetString(RISDataStore.getInstance().getConfigurationFile("SchedulerDesignScreenData.xml", -1))));
                decimal group = layout.RP_GROUP.Cast<ScreenDesign.RP_GROUPRow>().Single(g => g.Button_Display_Text == "Set" + mTag).RP_GROUP_KEY;
                ScreenDesign.RP_GROUP_PLANRow[] plan = layout.RP_GROUP_PLAN.Cast<ScreenDesign.RP_GROUP_PLANRow>().Where(p => p.RP_GROUP_KEY == group).ToArray();
                Assert.Equal(new[] { ct, mr }, plan.Select(p => p.RP_CODE_KEY).OrderBy(k => k));
                // Only the CT code's position is asserted, matching the click coordinates above.
                Assert.Equal(new[] { 40, 30 }, new[] { plan.Single(p => p.RP_CODE_KEY == ct).X_POS, plan.Single(p => p.RP_CODE_KEY == ct).Y_POS });
                ScreenDesignSeries seriesLayout = new ScreenDesignSeries();
                seriesLayout.ReadXml(new StringReader(Encoding.UTF8.GetString(RISDataStore.getInstance().getConfigurationFile("SchedulerDesignScreenDataSeries.xml", -1))));
                decimal seriesGroup = seriesLayout.Series_Group.Cast<ScreenDesignSeries.Series_GroupRow>().Single(g => g.Button_Display_Text == "Series" + mTag).Series_Group_Key;
                // The series group must hold the inserted series, linked by key.
                Assert.Contains(seriesLayout.Series_Group_Items.Cast<ScreenDesignSeries.Series_Group_ItemsRow>(), i => i.Series_Group_Key == seriesGroup && i.Series_Key == series);
            }
            finally
            {
                Close();
            }
        }

        /// <summary>
        /// Names a new button set through the screen's New dialog; false when the dialog refuses the name.
        /// </summary>
        private static bool NewSet(ContentAreaBase screen, string handler, string name)
        {
            bool accepted = false;
            WithDialog<FrmNewDataWindow>(() => TestSupport.Invoke(screen, handler, null, EventArgs.Empty), dialog =>
            {
                dialog.txtDataWindowName.Text = name;
                // The OK button's enabled state is taken as the verdict on the name, and the
                // dialog is then closed with OK or Cancel to match.
                accepted = TestSupport.Find<Button>(dialog, "btnOK").Enabled;
                TestSupport.Press(dialog, accepted ? "OK" : "Cancel");
            });
            return accepted;
        }

        #endregion

        #region Study (SPS) codes

        /// <summary>
        /// Checks that durations save, that a minimum above the duration is refused, and that a
        /// code differing only in case from an existing one is refused.
        /// </summary>
        [Fact]
        public void StudyDurationsAreSavedAndAMinimumAboveTheDurationOrARepeatedCodeIsRefused()
        {
            ContentAreaBase screen = TestSupport.OpenScreen("Study (SPS) codes");
            UltraGrid grid = TestSupport.Field<UltraGrid>(screen, "ultraGrid1");
            try
            {
                // Head gets a minimum of 20 under a duration of 30; Chest has no minimum.
                AddCode(screen, "H" + mTag, "Head " + mTag, 30m, 20m);
                AddCode(screen, "C" + mTag, "Chest " + mTag, 15m, null);
                Assert.True(TestSupport.MainWindow.Save());
                SPSCodes.SPS_CODERow saved = Reload<SPSCodes>().SPS_CODE.Cast<SPSCodes.SPS_CODERow>().Single(c => c.CODE == "H" + mTag);
                Assert.Equal(new[] { 30m, 20m }, new[] { saved.DURATION, saved.MINIMUM_STUDY_DURATION });

                UltraGridRow chest = grid.Rows.Single(r => "C" + mTag == r.Cells["CODE"].Value as string);
                chest.Activate();
                // 16 is above Chest's duration of 15 and the save fails; 15, equal to the
                // duration, is allowed back.
                chest.Cells["MINIMUM_STUDY_DURATION"].Value = 16m;
                grid.UpdateData();
                Assert.False(TestSupport.MainWindow.Save());
                chest.Cells["MINIMUM_STUDY_DURATION"].Value = 15m;
                grid.UpdateData();
                // "h" against the saved "H" makes the code a duplicate when case is ignored, so
                // this save also fails.
                AddCode(screen, "h" + mTag, "Head again " + mTag, 30m, null);
                Assert.False(TestSupport.MainWindow.Save());
                Assert.DoesNotContain(Reload<SPSCodes>().SPS_CODE.Cast<SPSCodes.SPS_CODERow>(), c => c.DESCRIPTION == "Head again " + mTag);
                // Neither failed save reached the server, so Chest's minimum is still empty there.
                Assert.True(Reload<SPSCodes>().SPS_CODE.Cast<SPSCodes.SPS_CODERow>().Single(c => c.CODE == "C" + mTag).IsMINIMUM_STUDY_DURATIONNull());
            }
            finally
            {
                Close();
            }
        }

        /// <summary>
        /// Adds a row with the screen's Add button and fills it; the new row is the grid's active
        /// row.
        /// </summary>
        private static UltraGridRow AddCode(ContentAreaBase screen, string code, string description, decimal duration, decimal? minimum)
        {
            TestSupport.Field<Button>(screen, "AddButton").PerformClick();
            UltraGrid grid = TestSupport.Field<UltraGrid>(screen, "ultraGrid1");
            UltraGridRow row = grid.ActiveRow;
            row.Cells["CODE"].Value = code;
            row.Cells["DESCRIPTION"].Value = description;
            row.Cells["DURATION"].Value = duration;
            // A missing minimum is written as DBNull so the column stays empty rather than holding
            // zero.
            row.Cells["MINIMUM_STUDY_DURATION"].Value = minimum.HasValue ? (object)minimum.Value : DBNull.Value;
            grid.UpdateData();
            return row;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Adds a row with the given column values through the server; returns its key.
        /// </summary>
        private static decimal Insert(DataSet ds, params object[] columnsAndValues)
        {
            // Only the dataset's first table is filled.
            DataTable table = ds.Tables[0];
            DataRow row = table.NewRow();
            // Arguments come in column name and value pairs, so the count must be even and names
            // must be strings.
            for (int i = 0; i < columnsAndValues.Length; i += 2)
            {
                row[(string)columnsAndValues[i]] = columnsAndValues[i + 1];
            }
            table.Rows.Add(row);
            RISDataStore.getInstance().updateLookupTable(ds);
            // The key is read from the row after the update, so it is whatever the row holds once
            // the store has handled it.
            return (decimal)row[table.PrimaryKey[0]];
        }

        private decimal Study(string name)
        {
            // Every study gets a duration of 30 and a minimum of 20; the modifier test's "30/20"
            // and -10 come from these values.
            return Insert(new SPSCodes(), "CODE", name.Substring(0, 2) + mTag, "DESCRIPTION", name + " " + mTag, "DURATION", 30m, "MINIMUM_STUDY_DURATION", 20m, "ACTIVE", "Y");
        }

        private static T Reload<T>() where T : DataSet, new()
        {
            T ds = new T();
            // The store's table of that name is cleared before loading, so each call reads a fresh
            // copy.
            RISDataStore.getInstance().clearLookupTable(ds.DataSetName);
            RISDataStore.getInstance().loadLookupTable(ds);
            return ds;
        }

        private static void Assign(ListBox available, params string[] items)
        {
            for (int i = 0; i < available.Items.Count; i++)
            {
                // Sets the selection state of every item, clearing any not listed; items are
                // matched on their exact display text.
                available.SetSelected(i, items.Contains(available.GetItemText(available.Items[i])));
            }
        }

        /// <summary>
        /// Runs the action; the dialog of type T it opens is handed to fill, and every message box
        /// is answered with OK. Returns the messages shown.
        /// </summary>
        private static List<string> WithDialog<T>(Action action, Action<T> fill) where T : Form
        {
            // Messages are collected from every message box shown while the action runs, not only
            // from those inside T.
            List<string> messages = new List<string>();
            TestSupport.WhileDialogsOpen(action, form =>
            {
                // A form with a private msgbox_text field is treated as a message box and answered
                // with OK; forms of any other type than T are left alone.
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                if (text != null)
                {
                    messages.Add((string)text.GetValue(form));
                    TestSupport.Press(form, "OK");
                }
                else if (form is T)
                {
                    fill((T)form);
                }
                // The callback returns true for every form it is handed.
                return true;
            });
            return messages;
        }

        private static void Close()
        {
            // Closes the active tab and answers No to every message shown while closing.
            TestSupport.AnswerMessages(() => TestSupport.MainWindow.CloseTab(), "No");
        }

        #endregion
    }
}
