/*
 * Dialog that assigns studies to a resource. The caller sets RoleKeys before showing it. Load
 * fills the resource combo with persons holding one of those roles, the availability combo with
 * resource templates, the location combo with "All locations" first, and the available-studies
 * list. The user moves studies between the two lists with the arrow buttons or double-clicks. OK
 * requires a resource and a template, copies the assigned keys into SelectedStudyKeys and closes.
 * The caller then reads the public combos, numericPriority and SelectedLocation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.DataWindow.DataWindowBase.CustomControls;
using Velneto.RISr2.DataWindow.FormDesigner.Forms;
using Velneto.RISr2.DataWindow.FormDesigner.Properties;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.r2Common.Controls;
using KeyValuePair = Velneto.RISr2.r2Common.Utils.KeyValuePair;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ResourceAssignments
{
    /// <summary>
    /// Picks one resource of the given roles, an availability template, a location, a priority and
    /// any number of studies, to be assigned together.
    /// </summary>
    public class EditResourceStudyList : Form
    {
        /// <summary>
        /// Comma separated RESOURCE_ROLE_KEYs whose resources are offered; set before the dialog loads.
        /// </summary>
        public string RoleKeys = "";

        /// <summary>
        /// SPS_CODE_KEYs of the assigned studies, filled when the dialog is confirmed.
        /// </summary>
        public List<decimal> SelectedStudyKeys = new List<decimal>();

        /// <summary>
        /// The resource: a row of PERSON, PERSON_KEY first.
        /// </summary>
        public Combobox cmbResource;

        /// <summary>
        /// The resource availability template; its value is the SCHEDULE_TEMPLATE_KEY.
        /// </summary>
        public Combobox cmbAvailability;

        /// <summary>
        /// The priority of the assignments, 1 to 9.
        /// </summary>
        public NumericUpDown numericPriority;

        /// <summary>
        /// Item 0 is the "All locations" entry, which SelectedLocation turns into null.
        /// </summary>
        private Combobox cmbLocation;
        /// <summary>
        /// This list is sorted, so studies moved back return to their alphabetical place. The
        /// assigned list is not sorted and keeps the order of adding.
        /// </summary>
        private ListBox lstUnassignedStudies;
        private ListBox lstAssignedStudies;
        private Label lblResource;
        private Label lblAvailability;
        private Label lblLocation;
        private Label lblPriority;
        private Label lblAvailable;
        private Label lblAssigned;
        private Button btnAddSelected;
        private Button btnAddAll;
        private Button btnRemoveSelected;
        private Button btnRemoveAll;
        private Button btnOK;
        private Button btnCancel;

        public EditResourceStudyList()
        {
            InitializeComponent();
            StudioGeneralStyler.StudioGeneralFormStyler(this);
        }

        /// <summary>
        /// RESOURCE_LOCATION_KEY of the chosen location, or null for all locations.
        /// </summary>
        public decimal? SelectedLocation
        {
            get
            {
                KeyValuePair location = cmbLocation.SelectedItem as KeyValuePair;
                // Both index 0 and no selection (-1) give null. Index 2, for example, gives the
                // key of the second real location after sorting.
                return cmbLocation.SelectedIndex <= 0 || location == null ? (decimal?)null : location.key;
            }
        }

        private void EditResourceStudyList_Load(object sender, EventArgs e)
        {
            // New data set objects are handed to loadLookupTable before their tables are read
            // below. Locations instead come from getLookupTable by name, and the cast requires
            // that type.
            PersonResource resources = new PersonResource();
            ScheduleTemplate templates = new ScheduleTemplate();
            SPSCodes studies = new SPSCodes();
            RISDataStore.getInstance().loadLookupTable(resources);
            RISDataStore.getInstance().loadLookupTable(templates);
            RISDataStore.getInstance().loadLookupTable(studies);
            ResourceLocations locations = (ResourceLocations)RISDataStore.getInstance().getLookupTable("ResourceLocations");

            // Starting with "0" keeps the in (...) list non-empty when no resource has one of the
            // roles. Resources with PERSON_KEY 5 and 9, for example, give "0,5,9".
            string personKeys = "0";
            // RoleKeys is placed unchanged into the filter expression, so it must be a non-empty,
            // comma-separated list of keys.
            foreach (DataRowView resource in new DataView(resources.RESOURCE_ID, resources.RESOURCE_ID.RESOURCE_ROLE_KEYColumn.ColumnName + " in (" + RoleKeys + ")", "", DataViewRowState.CurrentRows))
            {
                // A person with several matching roles is listed more than once here, which does
                // not change the result of the in filter.
                personKeys += "," + resource[resources.RESOURCE_ID.PERSON_KEYColumn.ColumnName];
            }
            // A DataTable expression column computed from the row, so LAST_NAME "A" and FIRST_NAME
            // "B" show as "A, B". The combo displays it and sorts by it.
            resources.PERSON.Columns.Add("FULL_NAME", typeof(string), "LAST_NAME + ', ' + FIRST_NAME");
            cmbResource.DataSource = new DataView(resources.PERSON, resources.PERSON.PERSON_KEYColumn.ColumnName + " in (" + personKeys + ")", "FULL_NAME", DataViewRowState.CurrentRows);
            cmbResource.DisplayMember = "FULL_NAME";
            cmbResource.ValueMember = resources.PERSON.PERSON_KEYColumn.ColumnName;

            // Only templates with RESOURCE_TEMPLATE_FLAG 'Y' are offered, sorted by NAME.
            cmbAvailability.DataSource = new DataView(templates.SCHEDULE_TEMPLATE, templates.SCHEDULE_TEMPLATE.RESOURCE_TEMPLATE_FLAGColumn.ColumnName + " = 'Y'",
                templates.SCHEDULE_TEMPLATE.NAMEColumn.ColumnName, DataViewRowState.CurrentRows);
            cmbAvailability.DisplayMember = templates.SCHEDULE_TEMPLATE.NAMEColumn.ColumnName;
            cmbAvailability.ValueMember = templates.SCHEDULE_TEMPLATE.SCHEDULE_TEMPLATE_KEYColumn.ColumnName;

            List<KeyValuePair> locationList = new List<KeyValuePair>();
            foreach (ResourceLocations.RESOURCE_LOCATIONRow location in locations.RESOURCE_LOCATION)
            {
                locationList.Add(new KeyValuePair(location.RESOURCE_LOCATION_KEY, location.DESCRIPTION));
            }
            // Sorted with KeyValuePair's own ordering first; the "All locations" entry is then
            // inserted at index 0 so it always stays first.
            locationList.Sort();
            // Key 0 is never returned, because SelectedLocation maps index 0 to null.
            locationList.Insert(0, new KeyValuePair(0, GUIIntercept.ApplyTranslation("All locations", true)));
            cmbLocation.DataSource = locationList;

            foreach (SPSCodes.SPS_CODERow study in studies.SPS_CODE)
            {
                // A study without a description is shown by its CODE.
                lstUnassignedStudies.Items.Add(new KeyValuePair(study.SPS_CODE_KEY, study.IsDESCRIPTIONNull() ? study.CODE : study.DESCRIPTION));
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // SelectedItem is null when the filtered person view is empty.
            if (cmbResource.SelectedItem == null)
            {
                MessageBoxCS.Show("Please select a resource.", "Resource to study map");
                // Returning without setting DialogResult keeps the dialog open.
                return;
            }
            if (cmbAvailability.SelectedValue == null)
            {
                MessageBoxCS.Show("Please select an availability template.", "Resource to study map");
                return;
            }
            // The list is replaced rather than cleared, so a list the caller kept from an earlier
            // OK keeps its contents.
            SelectedStudyKeys = new List<decimal>();
            // Keys follow the assigned list's order, which is the order the studies were added.
            foreach (KeyValuePair study in lstAssignedStudies.Items)
            {
                SelectedStudyKeys.Add(study.key);
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Moves the selected items (or all of them) from one list to the other.
        /// </summary>
        private static void MoveItems(ListBox from, ListBox to, bool all)
        {
            // The items are copied first because removing from from.Items while enumerating Items
            // or SelectedItems would break that enumeration.
            List<object> items = new List<object>();
            foreach (object item in all ? (System.Collections.IEnumerable)from.Items : from.SelectedItems)
            {
                items.Add(item);
            }
            foreach (object item in items)
            {
                // The same item object moves between the lists, so a study is never in both at
                // once.
                from.Items.Remove(item);
                to.Items.Add(item);
            }
        }

        private void btnAddSelected_Click(object sender, EventArgs e)
        {
            MoveItems(lstUnassignedStudies, lstAssignedStudies, false);
        }

        private void btnAddAll_Click(object sender, EventArgs e)
        {
            MoveItems(lstUnassignedStudies, lstAssignedStudies, true);
        }

        private void btnRemoveSelected_Click(object sender, EventArgs e)
        {
            MoveItems(lstAssignedStudies, lstUnassignedStudies, false);
        }

        private void btnRemoveAll_Click(object sender, EventArgs e)
        {
            MoveItems(lstAssignedStudies, lstUnassignedStudies, true);
        }

        private void EditResourceStudyList_Layout(object sender, LayoutEventArgs e)
        {
            Text = GUIIntercept.ApplyTranslation(Text, true);
            // This runs on every layout pass and passes each listed text through
            // GUIIntercept.ApplyTranslation again.
            foreach (Control control in new Control[] { lblResource, lblAvailability, lblLocation, lblPriority, lblAvailable, lblAssigned, btnOK, btnCancel })
            {
                control.Text = GUIIntercept.ApplyTranslation(control.Text, true);
            }
        }

        private static Label NewLabel(string name, string text, int x, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(x, y);
            label.Name = name;
            label.Text = text;
            return label;
        }

        /// <summary>
        /// All combos share x 136 and one width. DropDownList allows only listed values, so nothing
        /// can be typed.
        /// </summary>
        private static Combobox NewCombobox(string name, int y, int tabIndex)
        {
            Combobox combobox = new Combobox();
            combobox.DropDownStyle = ComboBoxStyle.DropDownList;
            combobox.FlatStyle = FlatStyle.Flat;
            combobox.FormattingEnabled = true;
            combobox.Location = new Point(136, y);
            combobox.Name = name;
            combobox.Size = new Size(246, 21);
            combobox.TabIndex = tabIndex;
            return combobox;
        }

        /// <summary>
        /// Both lists share y 146 and one size. The double-click handler passed in moves the
        /// selected items to the other list.
        /// </summary>
        private static ListBox NewListBox(string name, int x, int tabIndex, MouseEventHandler doubleClick)
        {
            ListBox list = new ListBox();
            list.FormattingEnabled = true;
            list.Location = new Point(x, 146);
            list.Name = name;
            list.SelectionMode = SelectionMode.MultiExtended;
            list.Size = new Size(234, 251);
            list.TabIndex = tabIndex;
            list.MouseDoubleClick += doubleClick;
            return list;
        }

        private static Button NewButton(string name, Image image, int x, int y, int tabIndex, EventHandler click)
        {
            Button button = new Button();
            button.Image = image;
            button.Location = new Point(x, y);
            button.Name = name;
            // A null image marks a text button (75x25); an image gives a small arrow button
            // (32x23).
            button.Size = image == null ? new Size(75, 25) : new Size(32, 23);
            button.TabIndex = tabIndex;
            button.UseVisualStyleBackColor = true;
            button.Click += click;
            return button;
        }

        /// <summary>
        /// Tab order runs through the three combos and priority (0-3), the available list (4), the
        /// arrow buttons (5-8), the assigned list (9), then OK and Cancel (10-11).
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            cmbResource = NewCombobox("cmbResource", 14, 0);
            cmbAvailability = NewCombobox("cmbAvailability", 41, 1);
            cmbLocation = NewCombobox("cmbLocation", 68, 2);
            numericPriority = new NumericUpDown();
            numericPriority.Location = new Point(136, 95);
            numericPriority.Minimum = 1;
            numericPriority.Maximum = 9;
            numericPriority.Value = 1;
            numericPriority.Name = "numericPriority";
            numericPriority.Size = new Size(52, 20);
            numericPriority.TabIndex = 3;
            lblResource = NewLabel("lblResource", "Resource", 12, 17);
            lblAvailability = NewLabel("lblAvailability", "Availability Template", 12, 44);
            lblLocation = NewLabel("lblLocation", "Location", 12, 71);
            lblPriority = NewLabel("lblPriority", "Priority", 12, 97);
            lblAvailable = NewLabel("lblAvailable", "Available Studies", 9, 130);
            lblAssigned = NewLabel("lblAssigned", "Assigned Studies", 294, 130);
            lstUnassignedStudies = NewListBox("lstUnassignedStudies", 12, 4, (s, e) => MoveItems(lstUnassignedStudies, lstAssignedStudies, false));
            lstUnassignedStudies.Sorted = true;
            lstAssignedStudies = NewListBox("lstAssignedStudies", 297, 9, (s, e) => MoveItems(lstAssignedStudies, lstUnassignedStudies, false));
            btnAddSelected = NewButton("btnAddSelected", Resources.right, 257, 210, 5, btnAddSelected_Click);
            btnAddAll = NewButton("btnAddAll", Resources.doubleright, 257, 234, 6, btnAddAll_Click);
            btnRemoveSelected = NewButton("btnRemoveSelected", Resources.left, 257, 278, 7, btnRemoveSelected_Click);
            btnRemoveAll = NewButton("btnRemoveAll", Resources.doubleleft, 257, 302, 8, btnRemoveAll_Click);
            btnOK = NewButton("btnOK", null, 375, 417, 10, btnOK_Click);
            btnOK.Text = "OK";
            btnCancel = NewButton("btnCancel", null, 456, 417, 11, (s, e) => Close());
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;

            AcceptButton = btnOK;
            AutoScaleMode = AutoScaleMode.None;
            CancelButton = btnCancel;
            ClientSize = new Size(543, 452);
            Controls.AddRange(new Control[] { cmbResource, cmbAvailability, cmbLocation, numericPriority, lblResource, lblAvailability, lblLocation,
                lblPriority, lblAvailable, lblAssigned, lstUnassignedStudies, btnAddSelected, btnAddAll, btnRemoveSelected, btnRemoveAll,
                lstAssignedStudies, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "EditResourceStudyList";
            Text = "Relate Studies & Templates to Resource";
            Load += EditResourceStudyList_Load;
            Layout += EditResourceStudyList_Layout;
            ResumeLayout(false);
        }
    }
}
