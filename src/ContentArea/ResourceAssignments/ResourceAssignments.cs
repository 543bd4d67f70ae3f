/*
 * A role-filtered editor for the RESOURCE_SCHEDULE table, which ties a person resource to a study
 * code with an availability template, a priority and an optional location. Load pulls the lookup
 * datasets from RISDataStore and fills the role combobox. Choosing a role rebuilds the grid's
 * DataView, and InitializeLayout attaches drop-down value lists to the columns. Rows come in
 * through the "Add Multiple" dialog or a grid add-new row, and ValidateNewRow rejects conflicting
 * assignments. Cell-level checks set DataRow column errors and switch the add menu items on and
 * off, and Save writes the whole dataset back and reloads it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using UTR = Velneto.RISr2.UI.Utils.UtilsLib;
using Common = Velneto.RISr2.r2Common;

using Velneto.RISr2.DataWindow.DataWindowBase.CustomControls;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Util;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.Logging;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ResourceAssignments
{
    public partial class ResourceAssignments : ContentAreaBase
    {
        /// <summary>
        /// Backing dataset for every view bound to the grid. The validation loops and Save both
        /// work on its RESOURCE_SCHEDULE table, so rows added through the dialog or the grid all
        /// land here.
        /// </summary>
        ResourceSchedule mdsResourceAssignments = new ResourceSchedule();
        /// <summary>
        /// Role lookup. It feeds the filter combobox in LoadComboboxData and must be loaded before
        /// that method runs.
        /// </summary>
        ResourceRole mdsResourceRole = new ResourceRole();
        SPSCodes mdsSpsCodes = new SPSCodes();
        /// <summary>
        /// Holds RESOURCE_ID (person-to-role links) and PERSON. Role filtering goes through
        /// RESOURCE_ID to reach person keys.
        /// </summary>
        PersonResource mdsResources = new PersonResource();
        ScheduleTemplate mdsSchedTemplate = new ScheduleTemplate();
        /// <summary>
        /// Replaced in Load by the instance returned from getLookupTable. LoadReosurceLocations
        /// works on a copy of it so the stored lookup table is not modified.
        /// </summary>
        ResourceLocations mdsResLocations = new ResourceLocations();
        /// <summary>
        /// The view currently bound to the grid. It is rebuilt on every accepted role change and
        /// holds only rows whose person holds the chosen role.
        /// </summary>
        DataView dvResourceAssignments = null;
        /// <summary>
        /// Columns allowed to be empty. ValidateDataRowCell and BeforeCellDeactivate skip the
        /// "required" error for names in this list.
        /// </summary>
        List<string> mNonMandatoryColumns = new List<string>();
        /// <summary>
        /// Index of the last accepted role. It is used to put the combobox back when a role change
        /// is refused.
        /// </summary>
        int PreviousSelectedRole = 0;
        UltraCombo ucbx = new UltraCombo();
	    /// <summary>
	    /// Set to true only around Band.AddNew, so RESOURCE_SCHEDULE_ColumnChanging does not
	    /// validate the default values written into the new row.
	    /// </summary>
	    bool mbAdding = false;
        bool mbError = false;

        public ResourceAssignments()
        {
            Logger.Log(101211, "Load Start: " + DateTime.Today.TimeOfDay);
            InitializeComponent();
            // The location column is the only optional column. An empty location stands for "All
            // locations" (see LoadReosurceLocations).
            mNonMandatoryColumns.Add(mdsResourceAssignments.RESOURCE_SCHEDULE.RESOURCE_LOCATION_KEYColumn.ColumnName);
        }

        /// <summary>
        /// Ignores fileName and returns a fresh, unloaded instance. Its data is read only when its
        /// Load event fires.
        /// </summary>
        public override ContentAreaBase Open(string fileName)
        {
            return new ResourceAssignments();
        }

        /// <summary>
        /// sDelimitedList is a comma-separated list of role keys. The first view selects
        /// RESOURCE_ID rows with those roles, and their PERSON_KEYs are gathered into a second
        /// list. That list then filters RESOURCE_SCHEDULE by RESOURCE_PERSON_KEY, and the result is
        /// sorted by study key. Example: role "3" held by persons 12 and 15 yields the filter "...
        /// in (0,12,15)".
        /// </summary>
        private DataView getResourcesWithActiveRoles(string sDelimitedList)
        {
            DataView dvResources = new DataView(mdsResources.RESOURCE_ID, mdsResources.RESOURCE_ID.RESOURCE_ROLE_KEYColumn + " in (" + sDelimitedList + ")",
                                                mdsResources.RESOURCE_ID.PERSON_KEYColumn.ColumnName, DataViewRowState.CurrentRows);
            // The list starts with "0" so the IN clause is never empty. A role with no resources
            // gives "in (0)", which is still a valid filter.
            string lsDelimitedList = "0";
            foreach (DataRowView eachResource in dvResources)
            {
                lsDelimitedList += "," + eachResource["PERSON_KEY"];
            }

            // CurrentRows leaves deleted rows out, so rows removed but not yet saved disappear
            // from the grid.
            dvResources = new DataView(mdsResourceAssignments.RESOURCE_SCHEDULE, mdsResourceAssignments.RESOURCE_SCHEDULE.RESOURCE_PERSON_KEYColumn + " in (" + lsDelimitedList + ")", 
                                        mdsResourceAssignments.RESOURCE_SCHEDULE.SPS_CODE_KEYColumn.ColumnName, DataViewRowState.CurrentRows);
            return dvResources;
        }

        public override bool Save()
        {
            Logger.Log(101214);
            // Runs the required-field check on the active row's columns before grid validation.
            // The handler reads only the grid and never touches sender or e, so passing nulls is
            // harmless.
            ugResourceAssignments_BeforeCellDeactivate(null, null);

            // If any row fails grid validation, nothing is sent and false tells the caller the
            // save did not happen.
            if (!SiteDatasets.LookupDatasets.IsValid(ugridResourceAssignments))
                return false;

            // Sends the whole dataset, including edits, additions and deletions made while other
            // roles were selected, because every view shares this table.
            RISDataStore.getInstance().updateLookupTable(mdsResourceAssignments);
            RISDataStore.getInstance().loadLookupTable(mdsResourceAssignments);    // reload the data if saved
            return true;
        }

        /// <summary>
        /// Order matters here. The lookup tables must be filled before LoadComboboxData reads
        /// roles, and FULL_NAME must exist before InitializeLayout uses it as a display member.
        /// </summary>
        private void ResourceAssignments_Load(object sender, EventArgs e)
        {
            RISDataStore.getInstance().loadLookupTable(mdsResourceRole);
            RISDataStore.getInstance().loadLookupTable(mdsSpsCodes);
            RISDataStore.getInstance().loadLookupTable(mdsResources);
            RISDataStore.getInstance().loadLookupTable(mdsSchedTemplate);
            RISDataStore.getInstance().loadLookupTable(mdsResourceAssignments);

            // The cast assumes the stored lookup table under this DataSet name is a
            // ResourceLocations instance.
            mdsResLocations = (ResourceLocations)RISDataStore.getInstance().getLookupTable(mdsResLocations.DataSetName);

            // Expression column that builds display names such as "Smith, Ann" from LAST_NAME
            // "Smith" and FIRST_NAME "Ann". It is used as the DisplayMember of the grid's Resource
            // drop-down.
            mdsResources.PERSON.Columns.Add("FULL_NAME", typeof(string), "LAST_NAME + ', ' + FIRST_NAME");
            LoadComboboxData();
            
            ugridResourceAssignments.DisplayLayout.GroupByBox.Hidden = true;
            ugridResourceAssignments.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            // Binds whatever view the role handler last built. Rebinding gives InitializeLayout a
            // chance to set up the columns.
            ugridResourceAssignments.DataSource = dvResourceAssignments;

            Logger.Log(101212, "Load End: " + DateTime.Today.TimeOfDay);
        }

        /// <summary>
        /// Wraps each role as a key/description pair. The order after Sort depends on the
        /// comparison defined by Common.Utils.KeyValuePair.
        /// </summary>
        private void LoadComboboxData()
        {
            List<Common.Utils.KeyValuePair> roleList = new List<Common.Utils.KeyValuePair>();
            
            foreach(ResourceRole.RESOURCE_ROLERow row in mdsResourceRole.RESOURCE_ROLE.Rows)
            {
                Common.Utils.KeyValuePair role = new Common.Utils.KeyValuePair();
                role.key = row.RESOURCE_ROLE_KEY;
                role.value = row.DESCRIPTION;
                roleList.Add(role);
            }
            roleList.Sort();
            cbxResources.DataSource = roleList;
            // Widens the drop-down to fit the longest role description.
            UTR.SetComboBoxDropDownWidth(cbxResources);
        }
        /// <summary>
        /// Switching roles swaps the grid's whole view. A half-filled row, meaning person, study or
        /// template still null, would be stranded, so the switch is refused and the previous role
        /// is restored.
        /// </summary>
        private void cbxResources_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox combobox = (ComboBox)sender;

            UltraGridRow row = ugridResourceAssignments.ActiveRow;
            // The filter row is also an UltraGridRow, but its cells hold filter criteria rather
            // than data, so it is excluded from the completeness check.
            if(row != null && !(row.Band.Layout.Grid.ActiveRow is UltraGridFilterRow))
            {
                if( !(row.Cells[mdsResourceAssignments.RESOURCE_SCHEDULE.RESOURCE_PERSON_KEYColumn.ColumnName].Value != System.DBNull.Value 
                  && row.Cells[mdsResourceAssignments.RESOURCE_SCHEDULE.SPS_CODE_KEYColumn.ColumnName].Value != System.DBNull.Value
                  && row.Cells[mdsResourceAssignments.RESOURCE_SCHEDULE.SCHEDULE_TEMPLATE_KEYColumn.ColumnName].Value != System.DBNull.Value))
                {
                    Common.Controls.MessageBoxCS.Show("Please complete current work before continuing.", "Vue RIS");
                    // The handler is detached while reverting, so setting SelectedIndex does not
                    // re-enter this method and repeat the message.
                    cbxResources.SelectedIndexChanged -= new EventHandler(cbxResources_SelectedIndexChanged);
                    combobox.SelectedIndex = PreviousSelectedRole;
                    cbxResources.SelectedIndexChanged += new EventHandler(cbxResources_SelectedIndexChanged);
                    return;
                }
            }

            PreviousSelectedRole = combobox.SelectedIndex;
            // A single role key is passed as the delimited list, for example "3".
            dvResourceAssignments = getResourcesWithActiveRoles(((Common.Utils.KeyValuePair)combobox.SelectedItem).key.ToString());
            ugridResourceAssignments.DataSource = dvResourceAssignments;
        }

        /// <summary>
        /// Builds the value lists that turn the key columns into named drop-downs. The Resource
        /// list depends on the role selected in cbxResources at the time the layout is initialised.
        /// </summary>
        private void ultraGridResourceAssignments_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            StandardUltraGridLayout.ApplyGridColumnResizeProperties(ugridResourceAssignments);
            
            // remove image showing as 'current'
            e.Layout.RowSelectorImages.DataChangedImage = null;

            // Study codes are unfiltered and sorted by description. BindingContext is assigned so
            // the value list can bind to the DataView.
            BindableValueList studyCodeDataSource = new BindableValueList();
            DataView dvStudyCode = new DataView(mdsSpsCodes.SPS_CODE, "", 
                                                mdsSpsCodes.SPS_CODE.DESCRIPTIONColumn.ColumnName, DataViewRowState.CurrentRows);
            studyCodeDataSource.DataSource = dvStudyCode;
            studyCodeDataSource.DisplayMember = mdsSpsCodes.SPS_CODE.DESCRIPTIONColumn.ColumnName;
            studyCodeDataSource.BindingContext = this.BindingContext;

            BindableValueList resourceDataSource = new BindableValueList();
            // Limits the Resource drop-down to persons holding the selected role. If the role has
            // no resources, getResources returns null and the list has no data source.
            DataView dvResource = getResources(mdsResources, (decimal)((Common.Utils.KeyValuePair)cbxResources.SelectedItem).Key);

            // UltraGrid did not have problem to sort if we originally load this data from web service,
            // but we have to sort it here in order to display sorted names in the dialog box.
            resourceDataSource.DataSource = dvResource;
            resourceDataSource.DisplayMember = "FULL_NAME";
            resourceDataSource.SortStyle = ValueListSortStyle.Ascending;
            resourceDataSource.BindingContext = this.BindingContext;

            BindableValueList scheduleDataSource = new BindableValueList();
            // Only templates whose RESOURCE_TEMPLATE_FLAG is 'Y' are offered as availability
            // templates.
            DataView dvSchedule = new DataView(mdsSchedTemplate.SCHEDULE_TEMPLATE, mdsSchedTemplate.SCHEDULE_TEMPLATE.RESOURCE_TEMPLATE_FLAGColumn + " = 'Y'", 
                                               mdsSchedTemplate.SCHEDULE_TEMPLATE.NAMEColumn.ColumnName, DataViewRowState.CurrentRows);
            scheduleDataSource.DataSource = dvSchedule;
            scheduleDataSource.DisplayMember = mdsSchedTemplate.SCHEDULE_TEMPLATE.NAMEColumn.ColumnName;
            scheduleDataSource.SortStyle = ValueListSortStyle.Ascending;
            scheduleDataSource.BindingContext = this.BindingContext;

            // The Exists check keeps repeated layout initialisation from adding a second
            // "Priority" list. The loop fills items "1" through "9" (i < 10).
            if (!e.Layout.ValueLists.Exists("Priority"))
            {
                e.Layout.ValueLists.Add("Priority");
                for (int i = 1; i < 10; i++)
                {
                    e.Layout.ValueLists["Priority"].ValueListItems.Add(i.ToString(), i.ToString());
                }
            }

            BindableValueList reLocDataSource = LoadReosurceLocations();

            e.Layout.Bands[0].Columns[mdsResourceAssignments.RESOURCE_SCHEDULE.RESOURCE_SCHEDULE_KEYColumn.ColumnName].Hidden = true;

            // New rows start with priority 1.
            e.Layout.Bands[0].Columns[mdsResourceAssignments.RESOURCE_SCHEDULE.PRIORITYColumn.ColumnName].DefaultCellValue = 1;

            e.Layout.Bands[0].Columns[mdsResourceAssignments.RESOURCE_SCHEDULE.SPS_CODE_KEYColumn.ColumnName].ValueList = studyCodeDataSource;
            e.Layout.Bands[0].Columns[mdsResourceAssignments.RESOURCE_SCHEDULE.SPS_CODE_KEYColumn.ColumnName].Header.Caption = "Study";
            // Visible positions 1, 2 and 3 order the columns as Study, Resource, Availability
            // template.
            e.Layout.Bands[0].Columns[mdsResourceAssignments.RESOURCE_SCHEDULE.SPS_CODE_KEYColumn.ColumnName].Header.VisiblePosition = 1;
            e.Layout.Bands[0].Columns[mdsResourceAssignments.RESOURCE_SCHEDULE.SPS_CODE_KEYColumn.ColumnName].Style = ColumnStyle.DropDownList;
            e.Layout.Bands[0].Columns[mdsResourceAssignments.RESOURCE_SCHEDULE.SPS_CODE_KEYColumn.ColumnName].SortIndicator = SortIndicator.Ascending;

            e.Layout.Bands[0].Columns[mdsResourceAssignments.RESOURCE_SCHEDULE.RESOURCE_PERSON_KEYColumn.ColumnName].ValueList = resourceDataSource;
            e.Layout.Bands[0].Columns[mdsResourceAssignments.RESOURCE_SCHEDULE.RESOURCE_PERSON_KEYColumn.ColumnName].Header.Caption = "Resource";
            e.Layout.Bands[0].Columns[mdsResourceAssignments.RESOURCE_SCHEDULE.RESOURCE_PERSON_KEYColumn.ColumnName].Header.VisiblePosition = 2;
            e.Layout.Bands[0].Columns[mdsResourceAssignments.RESOURCE_SCHEDULE.RESOURCE_PERSON_KEYColumn.ColumnName].Style = ColumnStyle.DropDownList;

            e.Layout.Bands[0].Columns[mdsResourceAssignments.RESOURCE_SCHEDULE.SCHEDULE_TEMPLATE_KEYColumn.ColumnName].ValueList = scheduleDataSource;
            e.Layout.Bands[0].Columns[mdsResourceAssignments.RESOURCE_SCHEDULE.SCHEDULE_TEMPLATE_KEYColumn.ColumnName].Header.Caption = "Availability template";
            e.Layout.Bands[0].Columns[mdsResourceAssignments.RESOURCE_SCHEDULE.SCHEDULE_TEMPLATE_KEYColumn.ColumnName].Header.VisiblePosition = 3;
            e.Layout.Bands[0].Columns[mdsResourceAssignments.RESOURCE_SCHEDULE.SCHEDULE_TEMPLATE_KEYColumn.ColumnName].Style = ColumnStyle.DropDownList;

            e.Layout.Bands[0].Columns[mdsResourceAssignments.RESOURCE_SCHEDULE.PRIORITYColumn.ColumnName].ValueList = e.Layout.ValueLists["Priority"];
            e.Layout.Bands[0].Columns[mdsResourceAssignments.RESOURCE_SCHEDULE.PRIORITYColumn.ColumnName].Header.Caption = "Priority";
            e.Layout.Bands[0].Columns[mdsResourceAssignments.RESOURCE_SCHEDULE.PRIORITYColumn.ColumnName].Style = ColumnStyle.DropDownList;

            e.Layout.Bands[0].Columns[mdsResourceAssignments.RESOURCE_SCHEDULE.RESOURCE_LOCATION_KEYColumn.ColumnName].ValueList = reLocDataSource;
            e.Layout.Bands[0].Columns[mdsResourceAssignments.RESOURCE_SCHEDULE.RESOURCE_LOCATION_KEYColumn.ColumnName].Header.Caption = "Location";
            e.Layout.Bands[0].Columns[mdsResourceAssignments.RESOURCE_SCHEDULE.RESOURCE_LOCATION_KEYColumn.ColumnName].Style = ColumnStyle.DropDownList;

            // Organisation structure and last-updated are filled from defaults and hidden.
            // DefaultCellValue for LAST_UPDATED takes the time at which this layout ran, not the
            // time a row is added.
            e.Layout.Bands[0].Columns[mdsResourceAssignments.RESOURCE_SCHEDULE.ORG_STRUCTURE_KEYColumn.ColumnName].Hidden = true;
            Common.Utils.GUIConfiguration gConfig = Common.Utils.GUIConfiguration.getInstance();
            e.Layout.Bands[0].Columns[mdsResourceAssignments.RESOURCE_SCHEDULE.ORG_STRUCTURE_KEYColumn.ColumnName].DefaultCellValue = gConfig.DefaultOrgStructureKey;
            e.Layout.Bands[0].Columns[mdsResourceAssignments.RESOURCE_SCHEDULE.LAST_UPDATEDColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[mdsResourceAssignments.RESOURCE_SCHEDULE.LAST_UPDATEDColumn.ColumnName].DefaultCellValue = DateTime.Now;

            // This band-level setting overrides the designer's EditAndSelectText for band 0, so a
            // click selects the row.
            e.Layout.Bands[0].Override.CellClickAction = CellClickAction.RowSelect;
        }

        /// <summary>
        /// Works on a copy of RESOURCE_LOCATION so the extra row never reaches the shared lookup
        /// dataset. Key and description constraints are relaxed on the copy, and an "All locations"
        /// row with a null key is appended. Because ValueMember is the key column, picking "All
        /// locations" stores DBNull in RESOURCE_LOCATION_KEY.
        /// </summary>
        private BindableValueList LoadReosurceLocations()
        {
            BindableValueList reLocDataSource = new BindableValueList();
            ResourceLocations.RESOURCE_LOCATIONDataTable reLoc = (ResourceLocations.RESOURCE_LOCATIONDataTable)mdsResLocations.RESOURCE_LOCATION.Copy();
            // Without AllowDBNull and ReadOnly set to false, the key of the added row could not be
            // set to DBNull.
            reLoc.Columns[mdsResLocations.RESOURCE_LOCATION.RESOURCE_LOCATION_KEYColumn.ColumnName].AllowDBNull = true;
            reLoc.Columns[mdsResLocations.RESOURCE_LOCATION.RESOURCE_LOCATION_KEYColumn.ColumnName].ReadOnly = false;
            reLoc.Columns[mdsResLocations.RESOURCE_LOCATION.DESCRIPTIONColumn.ColumnName].AllowDBNull = true;

            ResourceLocations.RESOURCE_LOCATIONRow reLocRow = reLoc.NewRESOURCE_LOCATIONRow();
            // The row is added first and only then has its key cleared, once the relaxed column
            // rules allow a null key.
            reLoc.AddRESOURCE_LOCATIONRow(reLocRow);
            reLocRow[mdsResLocations.RESOURCE_LOCATION.RESOURCE_LOCATION_KEYColumn.ColumnName] = DBNull.Value;
            reLocRow.DESCRIPTION = Common.ControlIntercept.GUIIntercept.ApplyTranslation("All locations", true);

            // The default view is sorted by the value list's ascending SortStyle, so "All
            // locations" sits among the descriptions alphabetically.
            DataView dvReLoc = reLoc.DefaultView;
            reLocDataSource.DataSource = dvReLoc;
            reLocDataSource.DisplayMember = mdsResLocations.RESOURCE_LOCATION.DESCRIPTIONColumn.ColumnName;
            reLocDataSource.ValueMember = mdsResLocations.RESOURCE_LOCATION.RESOURCE_LOCATION_KEYColumn.ColumnName;
            reLocDataSource.SortStyle = ValueListSortStyle.Ascending;
            reLocDataSource.BindingContext = this.BindingContext;

            return reLocDataSource;
        }

        /// <summary>
        /// Notifies the content area of an edit when the cell's value differs from its
        /// OriginalValue.
        /// </summary>
        private void ultraGridResourceAssignments_AfterCellUpdate(object sender, CellEventArgs e)
        {
            Logger.Log(101217);
            if (e.Cell.OriginalValue != e.Cell.Value)
            {
                FireDataChange();
            }
        }
        
        /// <summary>
        /// Opens the "Add Multiple" dialog for the current role. It creates one row per study the
        /// user picked, all sharing the chosen resource, priority, template and location. Each row
        /// is checked by ValidRow against the table, including rows added earlier in this loop, and
        /// conflicting rows are reported and skipped. FireDataChange runs after any OK, even if
        /// every row was rejected.
        /// </summary>
        private void menuItemEditStudies_Click(object sender, EventArgs e)
        {
            Logger.Log(101219);
            EditResourceStudyList resourceStudy = new EditResourceStudyList();
            resourceStudy.RoleKeys = ((Common.Utils.KeyValuePair)cbxResources.SelectedItem).Key.ToString();
            resourceStudy.StartPosition = FormStartPosition.CenterParent;

            if (resourceStudy.ShowDialog() == DialogResult.OK)
            {
                foreach(decimal spsStudy in resourceStudy.SelectedStudyKeys)
                {
                    ResourceSchedule.RESOURCE_SCHEDULERow newRow = this.mdsResourceAssignments.RESOURCE_SCHEDULE.NewRESOURCE_SCHEDULERow();
                    // The resource key is read from column 0 of the selected DataRowView in the
                    // dialog's resource combo.
                    newRow.RESOURCE_PERSON_KEY = (decimal)((DataRowView)resourceStudy.cmbResource.SelectedItem)[0];
                    newRow.SPS_CODE_KEY = spsStudy;
                    newRow.PRIORITY = resourceStudy.numericPriority.Value;
                    newRow.SCHEDULE_TEMPLATE_KEY = (decimal)resourceStudy.cmbAvailability.SelectedValue;
                    // A null location from the dialog becomes DBNull, meaning the assignment
                    // covers all locations.
                    if (resourceStudy.SelectedLocation == null)
                        newRow[mdsResourceAssignments.RESOURCE_SCHEDULE.RESOURCE_LOCATION_KEYColumn] = System.DBNull.Value;
                    else
                        newRow.RESOURCE_LOCATION_KEY = (decimal)resourceStudy.SelectedLocation;
                    Common.Utils.GUIConfiguration gConfig = Common.Utils.GUIConfiguration.getInstance();
                    newRow.ORG_STRUCTURE_KEY = (decimal)gConfig.DefaultOrgStructureKey;
                    newRow.LAST_UPDATED = DateTime.Now;

                    // The row exists only as a detached NewRow until it passes validation, so
                    // rejected rows never reach the table.
                    if (this.ValidRow(newRow))
                        this.mdsResourceAssignments.RESOURCE_SCHEDULE.Rows.Add(newRow);
                }
                FireDataChange();
            }
        }

        private void menuItemAddSingle_Click(object sender, EventArgs e)
        {
            Logger.Log(101224);
            
            // Index > 0 leaves the first row out of this completeness check. For any other active
            // row, a missing person, study or template blocks the add.
            if (ugridResourceAssignments.ActiveRow != null && ugridResourceAssignments.ActiveRow.Index > 0)
            {
                UltraGridRow row = ugridResourceAssignments.ActiveRow;
                if(!(row.Cells[mdsResourceAssignments.RESOURCE_SCHEDULE.RESOURCE_PERSON_KEYColumn.ColumnName].Value != System.DBNull.Value
                  && row.Cells[mdsResourceAssignments.RESOURCE_SCHEDULE.SPS_CODE_KEYColumn.ColumnName].Value != System.DBNull.Value
                  && row.Cells[mdsResourceAssignments.RESOURCE_SCHEDULE.SCHEDULE_TEMPLATE_KEYColumn.ColumnName].Value != System.DBNull.Value))
                {
                    Common.Controls.MessageBoxCS.Show("Please complete current work before continuing.", "Vue RIS");
                    return;
                }
            }
            
            // Suppresses per-cell validation while AddNew writes default values into the new row.
            mbAdding = true;
            ugridResourceAssignments.Rows.Band.AddNew();
            mbAdding = false;

            ugridResourceAssignments.Focus();
            // The new row is taken to be the last row. The cursor is placed in cell 3 and edit
            // mode is started so the user can type at once.
            ugridResourceAssignments.Rows[ugridResourceAssignments.Rows.Count - 1].Activate();
            ugridResourceAssignments.Rows[ugridResourceAssignments.Rows.Count - 1].Cells[3].Activate();
            ugridResourceAssignments.Select();
            ugridResourceAssignments.PerformAction(UltraGridAction.EnterEditMode, false, true);

            // Both add actions stay off until the row is complete. BeforeRowUpdate and the cell
            // checks turn them back on.
            disable_buttons();
        }

        private void disable_buttons()
        {
            menuItemAddSingle.Enabled = false;
            menuItemEditStudies.Enabled = false;
        }

        /// <summary>
        /// Checks a candidate assignment against every live row other than itself. Rule 1 rejects
        /// the same person and template at two different specific locations. Rule 2 rejects the
        /// same person and study both for all locations and for a specific one. Rule 3 rejects an
        /// exact person, study and location duplicate. Example: an existing row (person 7, study
        /// 20, no location) and a new one (7, 20, location 4) fail Rule 2.
        /// </summary>
        private bool ValidateNewRow(decimal resourceSchedulekey, decimal personKey, decimal templateKey, decimal? resourceLocationKey, decimal studyKey, out string errorMsg)
        {
            foreach (ResourceSchedule.RESOURCE_SCHEDULERow dbRow in mdsResourceAssignments.RESOURCE_SCHEDULE)
            {
                if (dbRow.RowState == DataRowState.Deleted)
                {
                    // Deleted rows are skipped both because they no longer count and because
                    // reading their current values would throw DeletedRowInaccessibleException.
                    continue;
                }
                // do not check itself
                if (resourceSchedulekey == dbRow.RESOURCE_SCHEDULE_KEY)
                {
                    continue;
                }

                // Applies only when both locations are set. Two different locations with the same
                // person and template are rejected, but a null location on either side is ignored
                // here.
                if (personKey == dbRow.RESOURCE_PERSON_KEY && templateKey == dbRow.SCHEDULE_TEMPLATE_KEY && resourceLocationKey != null && !dbRow.IsRESOURCE_LOCATION_KEYNull() && resourceLocationKey != dbRow.RESOURCE_LOCATION_KEY)
                {
                    string resourceName = GetResourceFullName(personKey);
                    string templateName = GetTemplateName(templateKey);
                    errorMsg = string.Format(Common.ControlIntercept.GUIIntercept.ApplyTranslation("The Resource '{0}' already uses Template '{1}' in a different location", true), resourceName, templateName);
                    return false;
                }

                // Cannot have a row for All location and a specific location
                if (personKey == dbRow.RESOURCE_PERSON_KEY && studyKey == dbRow.SPS_CODE_KEY)
                {
                    string resourceName = GetResourceFullName(personKey);
                    string studyName = GetStudyDescription(studyKey);
                    if (dbRow.IsRESOURCE_LOCATION_KEYNull() && resourceLocationKey != null)
                    {
                        errorMsg = string.Format(Common.ControlIntercept.GUIIntercept.ApplyTranslation("The Resource '{0}' and Study '{1}' combination is already assigned to all locations.", true), resourceName, studyName);
                        return false;
                    }
                    // vice versa
                    if (!dbRow.IsRESOURCE_LOCATION_KEYNull() && resourceLocationKey == null)
                    {
                        errorMsg = string.Format(Common.ControlIntercept.GUIIntercept.ApplyTranslation("The Resource '{0}' and Study '{1}' combination is already assigned to a specific location.", true), resourceName, studyName);
                        return false;
                    }
                }

                // The stored location is converted to decimal? so Rule 3 compares like with like.
                // With two null locations, null == null is true, so two "all locations" rows for
                // the same pair count as duplicates.
                decimal? dbResourceLocationKey = null;
                if (!dbRow.IsRESOURCE_LOCATION_KEYNull())
                {
                    dbResourceLocationKey = dbRow.RESOURCE_LOCATION_KEY;
                }
                if (personKey == dbRow.RESOURCE_PERSON_KEY && studyKey == dbRow.SPS_CODE_KEY && resourceLocationKey == dbResourceLocationKey)
                {
                    string resourceName = GetResourceFullName(personKey);
                    string studyName = GetStudyDescription(studyKey);
                    errorMsg = string.Format(Common.ControlIntercept.GUIIntercept.ApplyTranslation("The Resource '{0}' and Study '{1}' combination already exists in this location", true), resourceName, studyName);
                    return false;
                }
            }
            errorMsg = string.Empty;
            return true;
        }

        /// <summary>
        /// Adapts a typed row to ValidateNewRow and shows the error message when the row fails.
        /// Callers use the returned flag to decide whether to add the row.
        /// </summary>
        private bool ValidRow(ResourceSchedule.RESOURCE_SCHEDULERow newRow)
        {
            decimal? resourceLocationKey = null;
            if (!newRow.IsRESOURCE_LOCATION_KEYNull())
            {
                resourceLocationKey = newRow.RESOURCE_LOCATION_KEY;
            }
            string errorMessage;
            bool bValidRow = ValidateNewRow(newRow.RESOURCE_SCHEDULE_KEY, newRow.RESOURCE_PERSON_KEY, newRow.SCHEDULE_TEMPLATE_KEY, resourceLocationKey, newRow.SPS_CODE_KEY, out errorMessage);
            if (!bValidRow)
            {
                Common.Controls.MessageBoxCS.Show(errorMessage, false);
            }
            return bValidRow;
        }

        private string GetStudyDescription(decimal spsCodeKey)
        {
            // Builds a filter expression from the key. A key with no matching row makes rows[0]
            // throw IndexOutOfRangeException.
            SPSCodes.SPS_CODERow[] rows = (SPSCodes.SPS_CODERow[])((SPSCodes.SPS_CODEDataTable)mdsSpsCodes.SPS_CODE).Select("SPS_CODE_KEY = " + spsCodeKey);
            return rows[0].DESCRIPTION;
        }

        private string GetTemplateName(decimal scheduleTemplateKey)
        {
            string keyColumn = mdsSchedTemplate.SCHEDULE_TEMPLATE.SCHEDULE_TEMPLATE_KEYColumn.ColumnName;
            ScheduleTemplate.SCHEDULE_TEMPLATERow[] rows = (ScheduleTemplate.SCHEDULE_TEMPLATERow[])((ScheduleTemplate.SCHEDULE_TEMPLATEDataTable)mdsSchedTemplate.SCHEDULE_TEMPLATE).Select(keyColumn + " = " + scheduleTemplateKey);
            return rows[0].NAME;
        }

        private string GetResourceFullName(decimal resourcePersonkey)
        {
            PersonResource.PERSONRow[] rows = (PersonResource.PERSONRow[])((PersonResource.PERSONDataTable)mdsResources.PERSON).Select("PERSON_KEY = " + resourcePersonkey);
            string lastName = rows[0].LAST_NAME;
            string firstName = rows[0].FIRST_NAME;
            // Joins with a bare comma, giving "Smith,Ann", unlike the "Smith, Ann" produced by the
            // FULL_NAME column.
            return string.Join(",", new string[] { lastName, firstName });
        }

        /// <summary>
        /// Runs ValidateNewRow on the active row before the grid commits it. If any required key is
        /// still null, the method returns without validating or cancelling. A conflict shows the
        /// message and cancels the update, which keeps the row in edit. The add buttons are
        /// re-enabled on both the valid and the invalid path.
        /// </summary>
        private void ugResourceAssignments_BeforeRowUpdate(object sender, CancelableRowEventArgs e)
        {
            Logger.Log(101226);

            UltraGridRow row = ugridResourceAssignments.ActiveRow;
            if(!( row.Cells[mdsResourceAssignments.RESOURCE_SCHEDULE.RESOURCE_PERSON_KEYColumn.ColumnName].Value != System.DBNull.Value
              && row.Cells[mdsResourceAssignments.RESOURCE_SCHEDULE.SPS_CODE_KEYColumn.ColumnName].Value != System.DBNull.Value
              && row.Cells[mdsResourceAssignments.RESOURCE_SCHEDULE.RESOURCE_SCHEDULE_KEYColumn.ColumnName].Value != System.DBNull.Value
              && row.Cells[mdsResourceAssignments.RESOURCE_SCHEDULE.SCHEDULE_TEMPLATE_KEYColumn.ColumnName].Value != System.DBNull.Value))
            {
                return;
            }
            decimal? resourceLocationKey = null;
            if (row.Cells[mdsResourceAssignments.RESOURCE_SCHEDULE.RESOURCE_LOCATION_KEYColumn.ColumnName].Value != System.DBNull.Value)
            {
                resourceLocationKey = (decimal)row.Cells[mdsResourceAssignments.RESOURCE_SCHEDULE.RESOURCE_LOCATION_KEYColumn.ColumnName].Value;
            }
            string errorMessage;
            decimal resourceScheduleKey = (decimal)row.Cells[mdsResourceAssignments.RESOURCE_SCHEDULE.RESOURCE_SCHEDULE_KEYColumn.ColumnName].Value;
            decimal personKey = (decimal)row.Cells[mdsResourceAssignments.RESOURCE_SCHEDULE.RESOURCE_PERSON_KEYColumn.ColumnName].Value;
            decimal templateKey = (decimal)row.Cells[mdsResourceAssignments.RESOURCE_SCHEDULE.SCHEDULE_TEMPLATE_KEYColumn.ColumnName].Value;
            decimal studyKey = (decimal)row.Cells[mdsResourceAssignments.RESOURCE_SCHEDULE.SPS_CODE_KEYColumn.ColumnName].Value;
            bool bValidRow = ValidateNewRow(resourceScheduleKey, personKey, templateKey, resourceLocationKey, studyKey, out errorMessage);
            if (!bValidRow)
            {
                Common.Controls.MessageBoxCS.Show(errorMessage, false);
                e.Cancel = true;
            }
            enable_buttons();
        }

        private void enable_buttons()
        {
            menuItemAddSingle.Enabled = true;
            menuItemEditStudies.Enabled = true;
        }

        /// <summary>
        /// Removes the selected rows after a Yes/No prompt. With several rows selected, the grid
        /// deletes them without its own prompt. With one row, its DataRow is deleted directly. The
        /// buttons are re-enabled and FireDataChange runs even when the user answers No.
        /// </summary>
        private void menuItemDeleteResource_Click(object sender, EventArgs e)
        {
            Logger.Log(101228);

            if (ugridResourceAssignments.Selected.Rows.Count == 0)
            {
                return;
            }

            if (Common.Controls.MessageBoxCS.Show("Are you sure you want to remove this row(s)?", "Remove", System.Windows.Forms.MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                if (ugridResourceAssignments.Selected.Rows.Count > 1)
                {
                    ugridResourceAssignments.DeleteSelectedRows(false);
                }
                else
                {
                    // With a single selection this acts on ActiveRow, which the right-click
                    // handler sets to the row under the cursor.
                    DataRowView rowView = ugridResourceAssignments.ActiveRow.ListObject as DataRowView;
                    if (rowView.Row.RowState != DataRowState.Deleted)
                    {
                        // A detached row, one that was never added to the table, is first removed
                        // through the grid before Delete is called on it.
                        if (rowView.Row.RowState == DataRowState.Detached)
                        {
                            ugridResourceAssignments.DeleteSelectedRows(false);
                        }
                        rowView.Row.Delete();
                    }
                }
            }
            enable_buttons();
            FireDataChange();
        }

        /// <summary>
        /// On right-click the row under the cursor becomes active, so context-menu actions apply to
        /// it. A row that is already selected keeps the current multi-selection, so "Remove" can
        /// still delete all of the selected rows.
        /// </summary>
        private void ugModalitySchedule_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Point point = new Point(e.X, e.Y);
                UIElement element = ((UltraGrid)sender).DisplayLayout.UIElement.ElementFromPoint(point);
                UltraGridCell cell = element.GetContext(typeof(UltraGridCell)) as UltraGridCell;
                if (cell != null)
                {
                    ugridResourceAssignments.ActiveRow = cell.Row;
                    if (cell.Row.Selected == false)
                    {
                        ugridResourceAssignments.Selected.Rows.Clear();
                        cell.Row.Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// By handling this before the change occurs, we can stop the change and set the error and 
        /// then it will throw the BeforeRowUpdate where this row is clearly identified as having errors.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RESOURCE_SCHEDULE_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            // Skips checks while mbAdding is set, so defaults written by AddNew are not flagged as
            // errors.
            if (!mbAdding)
                ValidateDataRowCell(e.Row, e.Column, e.ProposedValue);
        }

        /// <summary>
        /// single cell validation - read only values are always valid.
        /// </summary>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <param name="value"></param>
        private void ValidateDataRowCell(DataRow row, DataColumn column, object value)
        {
            // Everything is checked on the value's string form.
            var val = value.ToString();
            bool hasErrors = false;

            // check for null
            // check for padded nulls - zero length string
            if (val.Length == 0 && !mNonMandatoryColumns.Contains(column.ColumnName))
            {
                // DBNull.ToString() yields an empty string, so null values in required columns also land here.
                row.SetColumnError(column, "Is required.");
                // Each failing check returns before the column error is cleared and before the
                // buttons are re-enabled.
                ClearChanges();
                return;
            }

            decimal result;
            // Any non-empty value in a column that is not DateTime is checked as a number. For
            // example, "abc" fails as not a number, "0" or "-2" fails the greater-than-zero rule,
            // and "3" passes.
            bool bNumeric = val.Length > 0 && column.DataType != typeof(DateTime);
            if (bNumeric && !decimal.TryParse(val, out result))
            {
                row.SetColumnError(column, "Must be a valid number.");
                ClearChanges();
                return;
            }
            if (bNumeric && decimal.TryParse(val, out result))
            {
                if (result <= 0)
                {
                    row.SetColumnError(column, "Must be greater than 0.");
                    ClearChanges();
                    return;
                }
            }

            // if we are here, then we have a valid entry in a || else if block above so clear any error
            row.SetColumnError(column, "");
            // This single valid cell re-enables both add actions before the other rows are
            // inspected.
            enable_buttons();
            
            // Loop through all rows, check for errors
            for (var i = 0; i < ugridResourceAssignments.Rows.Count; i++)
            {
                DataRowView rowView = (DataRowView)ugridResourceAssignments.Rows[i].ListObject;
                DataRow r = rowView.Row;
                if (r.HasErrors)
                {
                    hasErrors = true;
                    break;
                }
            }

            if( !hasErrors ) FireDataChange();
        }

        //// inform the user why they can't enter a certain row or adjust time
        private void ugResourceAssignments_Error(object sender, ErrorEventArgs e)
        {
            // Cancelling suppresses the grid's own error dialog. The column error set below is
            // shown instead.
            e.Cancel = true;

            DataRowView rowView = (DataRowView)ugridResourceAssignments.ActiveRow.ListObject;
            DataRow row = rowView.Row;

            // Don't use error.row - it's jacked up from inherited grid version around 11.1 grid

            if (e.ErrorText.Contains("does not allow nulls"))
            {
                // Takes the column name between the first two single quotes. For example, "Column
                // 'PRIORITY' does not allow nulls." gives idx at the first quote, eou at the
                // second, and "PRIORITY" as the result.
                string strCol = e.ErrorText;
                int idx = strCol.IndexOf("'");
                int eou = strCol.IndexOf("'", idx + 1);
                strCol = strCol.Substring(idx + 1, eou - idx - 1);
                row.SetColumnError(strCol, Common.ControlIntercept.GUIIntercept.ApplyTranslation("Is Required.", true));
                disable_buttons();
            }
            else if (e.ErrorText.Contains("not valid") || e.ErrorText.Contains(mdsResourceAssignments.RESOURCE_SCHEDULE.PRIORITYColumn.ColumnName))
            {
                // Any error text containing "not valid" or the priority column's name is reported
                // against PRIORITY and does not block adding.
                row.SetColumnError(mdsResourceAssignments.RESOURCE_SCHEDULE.PRIORITYColumn.ColumnName, "Must be a positive number.");
                enable_buttons();
            } 
        }

        /// <summary>
        /// Flags every empty mandatory column of the active row's DataRow and clears the flags on
        /// the others. DBNull also counts as empty because its string form is "". Any missing value
        /// turns the add actions off. FireDataChange runs whenever the check reaches the columns,
        /// even if errors remain.
        /// </summary>
        private void ugResourceAssignments_BeforeCellDeactivate(object sender, CancelEventArgs e)
        {
            if (ugridResourceAssignments.ActiveRow == null) return;

            DataRowView rowView = (DataRowView)ugridResourceAssignments.ActiveRow.ListObject;

            if (rowView != null)
            {
                DataRow row = rowView.Row;

                // Without an active cell the method returns before any column is checked.
                if (ugridResourceAssignments.ActiveCell == null)
                {
                    return;
                }

                bool bClearError = true;
                foreach (DataColumn col in row.Table.Columns)
                {
                    string strColumn = col.ToString();
                    if (row[strColumn].ToString().Equals("") && !mNonMandatoryColumns.Contains(strColumn))
                    {
                        row.SetColumnError(strColumn,
                            Common.ControlIntercept.GUIIntercept.ApplyTranslation("Is Required", true));
                        disable_buttons();
                        bClearError = false;
                    }
                    else
                    {
                        row.SetColumnError(strColumn, "");
                    }
                }
                if (bClearError)
                {
                    enable_buttons();
                }
                FireDataChange();
            }
        }

        /// <summary>
        /// Filters RESOURCE_ID rows to the given role, collects their PERSON_KEYs and returns a
        /// PERSON view limited to those keys. Example: role 3 held by persons 12 and 15 gives
        /// "PERSON_KEY in (12,15)". When nothing matches it returns null, which also keeps
        /// CopyToDataTable from throwing on an empty sequence.
        /// </summary>
        public static DataView getResources(PersonResource mdsResources, decimal rolKey)
        {
            List<DataRow> resIDList = mdsResources.RESOURCE_ID.AsEnumerable().Where(s => rolKey.Equals(s.Field<decimal>(mdsResources.RESOURCE_ID.RESOURCE_ROLE_KEYColumn.ColumnName))).ToList();
            if (resIDList.Count > 0)
            {
                DataTable _dt_ResID = resIDList.CopyToDataTable();
                List<decimal> lsPersonKeys = _dt_ResID.AsEnumerable().Select(x => x.Field<decimal>("PERSON_KEY")).ToList();
                DataView dvResources = new DataView(mdsResources.PERSON, mdsResources.PERSON.PERSON_KEYColumn.ColumnName + " in (" + string.Join(",", lsPersonKeys) + ")", "", DataViewRowState.CurrentRows);
                return dvResources;
            }
            return null;
        }

        /// <summary>
        /// Passes the label, menu items and group box captions through
        /// GUIIntercept.ApplyTranslation. It runs on every Layout event of the control.
        /// </summary>
        private void ResourceAssignments_Layout(object sender, LayoutEventArgs e)
        {
            this.label1.Text = Common.ControlIntercept.GUIIntercept.ApplyTranslation(this.label1.Text, true);
            this.menuItemAddSingle.Text = Common.ControlIntercept.GUIIntercept.ApplyTranslation(this.menuItemAddSingle.Text, true);
            this.menuItemDeleteResource.Text = Common.ControlIntercept.GUIIntercept.ApplyTranslation(this.menuItemDeleteResource.Text, true);
            this.menuItemEditStudies.Text = Common.ControlIntercept.GUIIntercept.ApplyTranslation(this.menuItemEditStudies.Text, true);
            this.ugbResourceAssignmentsTemplates.Text = Common.ControlIntercept.GUIIntercept.ApplyTranslation(this.ugbResourceAssignmentsTemplates.Text, true);
        }
    }
}
