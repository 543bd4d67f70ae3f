/*
 * Lets a user-maintenance screen show and edit one person's permission groups, scheduling groups
 * and ordering group. All edits go to an application-user dataset, which is either held by an
 * enclosing data window or kept in this control. The constructor loads the lookup tables, fills
 * the ordering combo and calls LoadUserGroups, which rebuilds all four grids from the membership
 * tables USER_X_USER_GROUP and USER_X_MOD_SCHED_GROUP and from the lookup tables. Add and remove
 * (by button or by drag-drop between a pair of grids) change rows in those membership tables and
 * then reload the grids; the default and emergency toggles instead change both the dataset row and
 * the grid cell in place. A drop works out its direction from a string flag that the DragLeave
 * handlers set. Scheduling-group changes raise OnModSchedGroupsChanges so other parts of the UI
 * can resync.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.DataWindow.DataWindowBase;
using Velneto.RISr2.DataWindow.DataWindowBase.DWHelpers;
using Velneto.RISr2.DataWindow.DataWindowBase.CustomControls;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.r2Common.Controls;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.UserMaint
{
    /// <summary>
    /// User control with two available/assigned grid pairs and an ordering-group combo; apart from
    /// its lookup datasets and a fallback user dataset it keeps no data of its own.
    /// </summary>
    public class UserMaintUserGroups : UserControl
    {
        /// <summary>
        /// The getter returns the application-user dataset stored in the nearest parent data window
        /// under the applicationUser data set name, so edits reach the window's shared copy. It
        /// falls back to the private field only when no such window is found or the window has no
        /// entry under that name. The setter writes only the private field, so a value set here is
        /// hidden whenever a parent window holds its own entry.
        /// </summary>
        private Datastore.WebReference.ApplicationUser mApplicationUserInternal
        {
            get
            {
                DataWindow.DataWindowBase.DataWindow dw = ControlHelper.FindParentDataWindow(this);
                if (dw !=null &&
                    dw.mHashDataSets.Contains(Datastore.DSDetails.applicationUser.DataSetName))
                {
                    // The cast requires the stored object to be an ApplicationUser dataset; any
                    // other type throws InvalidCastException.
                    return (Datastore.WebReference.ApplicationUser)dw.mHashDataSets[Datastore.DSDetails.applicationUser.DataSetName];
                }
                else
                {
                    return mPrivateApplicationUserInternal;
                }
            }
            set
            {
                mPrivateApplicationUserInternal = value;
            }
        }
                         
        /// <summary>
        /// Permission-group lookup dataset, filled in the constructor. Its USER_GROUP table feeds
        /// the available grid and the name lookups. Its USER_X_USER_GROUP table supplies column
        /// names and is the table that UpdatePersonKey and DeleteUserGroups change.
        /// </summary>
        UserGroup m_dsUserGroup = new UserGroup();
        /// <summary>
        /// Loaded as a lookup table, but in this class it supplies only the column names of
        /// USER_X_MOD_SCHED_GROUP for the scheduling grid cells.
        /// </summary>
        Datastore.WebReference.ApplicationUser m_dsApplicationUser = new ApplicationUser();
        /// <summary>
        /// Designer container that owns the two context menus; Dispose releases it.
        /// </summary>
        System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Loaded as a lookup table; in this class it supplies only column names, used for row
        /// filters and grid columns.
        /// </summary>
        Datastore.WebReference.ModalityScheduleGroup m_dsModalityScheduleGroup = new ModalityScheduleGroup();
        /// <summary>
        /// Backing store for mApplicationUserInternal when there is no parent data window to read
        /// from.
        /// </summary>
        Datastore.WebReference.ApplicationUser mPrivateApplicationUserInternal = new ApplicationUser();
        /// <summary>
        /// The constructor replaces this with the cached lookup table of the same data set name.
        /// Its MODALITY_SCHEDULE_GROUP rows are the full list of scheduling groups.
        /// </summary>
        Datastore.WebReference.ModalityScheduleGroup mModSchedGroup = new ModalityScheduleGroup();
        /// <summary>
        /// The constructor replaces this with the cached ordering-group lookup table, which is the
        /// source of the combo items and of key/description matching.
        /// </summary>
        Datastore.WebReference.OrderingGroup mOrderingGroup = new OrderingGroup();

        /// <summary>
        /// Description of the user's current ordering group, written by the constructor and by the
        /// combo handler.
        /// </summary>
        string orderingCurrGroup = "";

        /// <summary>
        /// Set when the combo is clicked and cleared after one write-back. Together with the
        /// combo's focus, it limits SelectedValueChanged to user changes, so that binding the data
        /// source or setting Text from code does not change the stored key.
        /// </summary>
        bool mbChangingorderingGroup = false;
        /// <summary>
        /// Drag flag for the permission grids: empty, AVAIL (the drag left the available grid) or
        /// ASSIGN (the drag left the assigned grid).
        /// </summary>
        string msWhichGridDragged = "";
        /// <summary>
        /// Same flag for the scheduling grids, kept apart so a drag in one pair never triggers the
        /// other pair.
        /// </summary>
        string msWhichGridScheGroupDragged = "";      
        
        /// <summary>
        /// Shared logger. Calls are wrapped in IsDebugEnabled checks so the messages are only
        /// formatted when debug logging is on.
        /// </summary>
        public static readonly log4net.ILog UserMainUserGrouplogger = Velneto.RISr2.Lib.LogWriter.LogManager.GetCachedLogger("r2ui.FormDesigner.UserMaint.UserMaintUserGroups");
        /// <summary>
        /// Type name passed to Type.GetType to build string columns for the available-group tables
        /// and the Name column.
        /// </summary>
        private static readonly string SYSTEM_STRING = "System.String";
        /// <summary>
        /// Flag value: the drag last left an available grid, so a drop on an assigned grid means
        /// add.
        /// </summary>
        private static readonly string AVAIL = "AVAIL";
        /// <summary>
        /// Flag value: the drag last left an assigned grid, so a drop on an available grid means
        /// remove.
        /// </summary>
        private static readonly string ASSIGN = "ASSIGN";

        // For handling update for ui sync
        public delegate void ModSchedGroupsChanges(object sender, EventArgs e);
        /// <summary>
        /// Raised with a null sender and null args after scheduling-group adds, removes, default
        /// changes, and every scheduling-grid drag leave and drop; handlers must not rely on either
        /// argument.
        /// </summary>
        public event ModSchedGroupsChanges OnModSchedGroupsChanges;

        /// <summary>
        /// Order matters here. InitializeComponent must create the controls before anything touches
        /// them, and the lookup tables must be loaded before LoadUserGroups reads them. The user
        /// dataset must be set before the ordering loop, which reads APPLICATION_USER[0], so that
        /// table needs at least one row.
        /// </summary>
        public UserMaintUserGroups(Datastore.WebReference.ApplicationUser applicationUser)
        {
            Logging.Logger.Log(101620, "Load Start: " + DateTime.Today.TimeOfDay);

            InitializeComponent();

            // loadLookupTable fills the dataset passed in; these three datasets are kept in fields
            // for later column-name and row lookups.
            RISDataStore.getInstance().loadLookupTable(m_dsUserGroup);
            RISDataStore.getInstance().loadLookupTable(m_dsModalityScheduleGroup);
            RISDataStore.getInstance().loadLookupTable(m_dsApplicationUser);

            // This goes through the setter, which stores the dataset only in the private field.
            mApplicationUserInternal = applicationUser;
            // The new instance from the field initializer serves only to supply DataSetName; the
            // shared cached table then replaces it.
            mModSchedGroup = (ModalityScheduleGroup)RISDataStore.getInstance().getLookupTable(mModSchedGroup.DataSetName);
            mOrderingGroup = (OrderingGroup)RISDataStore.getInstance().getLookupTable(mOrderingGroup.DataSetName);

            // The list starts with an empty entry, so the first combo item means "no ordering
            // group", which the combo handler turns into a null key.
            List<string> LogixOrderingGroup = new List<string>();
            LogixOrderingGroup.Add("");


            // Each ordering group adds its description, and the one whose key matches the user's
            // becomes the current group. Example: groups 1 "A" and 2 "B" with user key 2 give the
            // list "", "A", "B" and a current group of "B". When the user's key is null, every
            // pass resets it to empty.
            foreach (OrderingGroup.ORDERING_GROUPRow orderingGroup in mOrderingGroup.ORDERING_GROUP.Rows)
            {
                LogixOrderingGroup.Add(orderingGroup.DESCRIPTION);
                if (mApplicationUserInternal.APPLICATION_USER[0].IsORDERING_GROUP_KEYNull())
                {
                    orderingCurrGroup = "";
                }
                else if (orderingGroup.ORDERING_GROUP_KEY == mApplicationUserInternal.APPLICATION_USER[0].ORDERING_GROUP_KEY)
                {
                    orderingCurrGroup = orderingGroup.DESCRIPTION;
                }
            }
        
	        // Binding can raise SelectedValueChanged, but that handler writes back only when the
	        // click flag is set or the combo has focus.
	        cbxOrderingGroup.DataSource = LogixOrderingGroup;


            // Fills all four grids and selects the user's ordering group in the combo through
            // LoadOrderingGroup.
            LoadUserGroups();

            Logging.Logger.Log(101621, "Load End: " + DateTime.Today.TimeOfDay);
        }

        /// <summary>
        /// Update after changed in user preferences.
        /// </summary>
        public void UpdateAfterChangeInUserPreferences()
        {
            // Rebuilds only the two scheduling grids from the current dataset; the permission
            // grids and the ordering combo are left as they are.
            LoadAssignedModSchedGroups();
            LoadUnAssignedModSchedGroups();
        }

        /// <summary>
        /// Loads the assigned and UNassigned groups, the modality schedule groups and the ordering group of the user.
        /// </summary>
        private void LoadUserGroups()
        {
            if (UserMainUserGrouplogger.IsDebugEnabled)
            {
                UserMainUserGrouplogger.Debug("Entered LoadUserGroups");
            }
            // Each loader builds a new table and assigns it as its grid's data source. Every add
            // and remove handler calls this method afterwards to bring the grids in line with the
            // dataset.
            LoadAssignedGroups();
            LoadUnAssignedGroups();
            LoadAssignedModSchedGroups();
            LoadUnAssignedModSchedGroups();
            LoadOrderingGroup();
            if (UserMainUserGrouplogger.IsDebugEnabled)
            {
                UserMainUserGrouplogger.Debug("Exit LoadUserGroups");
            }
        }

        /// <summary>
        /// Loads the assigned modality schedule group of the user, and puts the schedule groups into the 'Assigned' grid.
        /// </summary>
        private void LoadAssignedModSchedGroups()
        {
            if (UserMainUserGrouplogger.IsDebugEnabled)
            {
                UserMainUserGrouplogger.Debug("Entered LoadAssignedModSchedGroups() loading the assigned modality sched group of the selected user.");
            }
            // This view over every scheduling group is re-filtered for each assigned row to find
            // that group's name.
            DataView dv = new DataView();
            dv.Table = mModSchedGroup.MODALITY_SCHEDULE_GROUP;

            DataTable dt = null;
            // A copy of the user's link rows with an extra, empty Name column; editing the copy
            // does not touch the dataset.
            dt = getAssignedModSchedGroups();
            if (UserMainUserGrouplogger.IsDebugEnabled)
            {

                UserMainUserGrouplogger.Debug(String.Format("Number of assigned Modality Schedule groups: {0}", dt.Rows.Count));
            }

                ultraGridAssignSchedGroups.DataSource = dt;


                // The grid row counter i runs separately from the table row index because deleted
                // link rows remain in the copied table, while the bound grid shows only current
                // rows. Example: table rows A, deleted B, C map to grid rows 0 to A and 1 to C.
                int i = 0;
                for (int row = 0; row < dt.Rows.Count; row++)
                {
                    if (dt.Rows[row].RowState != DataRowState.Deleted)
                    {
                        DataRow drCurr = dt.Rows[row];
                        // The Tag holds the row of the copied table, not the row in the user's
                        // dataset.
                        ultraGridAssignSchedGroups.Rows[i++].Tag = drCurr;
                        if (UserMainUserGrouplogger.IsDebugEnabled)
                        {
                            UserMainUserGrouplogger.Debug(String.Format("Assigned modality schedule group key: {0}.",   drCurr["MODALITY_SCHEDULE_GROUP_KEY"]));
                        }
                        // Builds a filter such as MODALITY_SCHEDULE_GROUP_KEY = 12; the key is
                        // numeric, so it is not quoted.
                        dv.RowFilter = m_dsModalityScheduleGroup.MODALITY_SCHEDULE_GROUP.MODALITY_SCHEDULE_GROUP_KEYColumn.ToString() + " = " + drCurr["MODALITY_SCHEDULE_GROUP_KEY"].ToString();

                        string defaultGroup = "";

                        // A null IS_DEFAULT is checked first; only the exact value "Y" marks the
                        // default.
                        if (!drCurr.IsNull("IS_DEFAULT"))
                        {
                            if (drCurr["IS_DEFAULT"].ToString() == "Y")
                            {
                                defaultGroup = " (Default Group)";
                                if (UserMainUserGrouplogger.IsDebugEnabled)
                                {
                                    UserMainUserGrouplogger.Debug(String.Format("Modality schedule group key is: {0}, and it is the default group", drCurr["MODALITY_SCHEDULE_GROUP_KEY"]));
                                }
                            }
                        }

                        // When no scheduling group has that key, Name stays null and the row shows
                        // blank. Otherwise a default group named CT is shown as "CT (Default
                        // Group)".
                        if (dv.Count > 0)
                        {
                            dt.Rows[row]["Name"] = dv[0][m_dsModalityScheduleGroup.MODALITY_SCHEDULE_GROUP.NAMEColumn.ToString()].ToString() + defaultGroup;
                            if (UserMainUserGrouplogger.IsDebugEnabled)
                            {

                                UserMainUserGrouplogger.Debug(String.Format("Name of modality schedule group key is: {0}", dt.Rows[row]["Name"]));
                            }
                        }
                    }
                }

                // Sets an ascending sort on the band's column at index 4, a position that depends
                // on the column order of the copied table.
                ultraGridAssignSchedGroups.DisplayLayout.Bands[0].Columns[4].SortIndicator = SortIndicator.Ascending;

                // Setting a default needs at least one assigned scheduling group, so the button
                // follows the row count both ways.
                if (ultraGridAssignSchedGroups.Rows.Count < 1)
                {
                    buttonDefaultSchedGroup.Enabled = false;
                }
                else
                {
                    buttonDefaultSchedGroup.Enabled = true;
                }
                if (UserMainUserGrouplogger.IsDebugEnabled)
                {
                    UserMainUserGrouplogger.Debug("Exit LoadAssignedModSchedGroups().");
                }

        }

        /// <summary>
        /// Loads the UNassigned modality schedule groups of the user, and puts the UNassigned schedule groups into the 'UNassigned' group.
        /// </summary>
        private void LoadUnAssignedModSchedGroups()
        {
            if (UserMainUserGrouplogger.IsDebugEnabled)
            {
                UserMainUserGrouplogger.Debug("Entered LoadUnAssignedModSchedGroups() loading the UNassigned modality sched group of the selected user.");
            }
            DataTable dt = getUnAssignedModSchedGroups();
            ultraGridAvailSchedGroups.DataSource = dt;
            ultraGridAvailSchedGroups.DisplayLayout.Bands[0].Columns[1].SortIndicator = SortIndicator.Ascending;
            if (UserMainUserGrouplogger.IsDebugEnabled)
            {
                UserMainUserGrouplogger.Debug("Exit LoadUnAssignedModSchedGroups().");
            }
        }

        /// <summary>
        ///  Returns a table that contains all the unassigned modality schedule groups of the selected user.
        /// </summary>
        private DataTable getUnAssignedModSchedGroups()
        {
            if (UserMainUserGrouplogger.IsDebugEnabled)
            {
                UserMainUserGrouplogger.Debug("Entered getUnAssignedModSchedGroups().");
            }
            // This flag records whether the current group is already assigned; it is reset after
            // each assigned group so the next outer pass starts false.
            Boolean exists = false;

            // The result has two string columns, key then name; the key's numeric value is stored
            // as text.
            DataTable dtReturn = new DataTable();
            DataColumn DC = new DataColumn(mModSchedGroup.MODALITY_SCHEDULE_GROUP.MODALITY_SCHEDULE_GROUP_KEYColumn.ColumnName, System.Type.GetType(SYSTEM_STRING));
            DC.MaxLength = 50;
            dtReturn.Columns.Add(DC);
            DC = new DataColumn(mModSchedGroup.MODALITY_SCHEDULE_GROUP.NAMEColumn.ColumnName, System.Type.GetType(SYSTEM_STRING));
            DC.MaxLength = 100;
            dtReturn.Columns.Add(DC);

            // Compares every scheduling group with every link row of the user and skips deleted
            // links, so a group removed but not yet saved shows as available again. Example:
            // groups 1, 2 and 3 with a live link to 2 and a deleted link to 3 give available
            // groups 1 and 3.
            foreach (Datastore.WebReference.ModalityScheduleGroup.MODALITY_SCHEDULE_GROUPRow drAvailSchedGroups in mModSchedGroup.MODALITY_SCHEDULE_GROUP)
            {
                foreach (Datastore.WebReference.ApplicationUser.USER_X_MOD_SCHED_GROUPRow drAssignSchedGroups in mApplicationUserInternal.USER_X_MOD_SCHED_GROUP)
                {
                    if (drAssignSchedGroups.RowState != DataRowState.Deleted)
                    {
                        if (drAssignSchedGroups.MODALITY_SCHEDULE_GROUP_KEY == drAvailSchedGroups.MODALITY_SCHEDULE_GROUP_KEY)
                        {
                            exists = true;
                            break;
                        }
                    }
                }
                if (exists == false)
                {
                    // A group is listed only when no live link matched it.
                    dtReturn.Rows.Add(new object[] { drAvailSchedGroups.MODALITY_SCHEDULE_GROUP_KEY, drAvailSchedGroups.NAME.ToString() });
                    if (UserMainUserGrouplogger.IsDebugEnabled)
                    {
                        UserMainUserGrouplogger.Debug(String.Format("Added row to UnAssigned group: modality schedule group key: {0}, name: {1}.", drAvailSchedGroups.MODALITY_SCHEDULE_GROUP_KEY, drAvailSchedGroups.NAME.ToString()));
                    }
                }
                else
                {
                    exists = false;
                }
            }
            if (UserMainUserGrouplogger.IsDebugEnabled)
            {
                UserMainUserGrouplogger.Debug("Exit getUnAssignedModSchedGroups().");
            }
            return dtReturn;
        }

        /// <summary>
        ///  Loads the assigned groups of the user, and puts the groups into the 'Assigned' grid.
        /// </summary>
        private void LoadAssignedGroups()
        {
            // This view over all permission groups is re-filtered for each assigned row to find
            // that group's name.
            DataView dv = new DataView();
            dv.Table = m_dsUserGroup.USER_GROUP;

            DataTable dt = null;
            dt = getAssignedGroups();
            ugAssignedGroups.DataSource = dt;

            int i = 0;
            // As in the scheduling loader, i counts only non-deleted rows so that it matches the
            // grid's row positions.
            for (int row = 0; row < dt.Rows.Count; row++)
            {
                if (dt.Rows[row].RowState != DataRowState.Deleted)
                {
                    DataRow drCurr = dt.Rows[row];
                    ugAssignedGroups.Rows[i++].Tag = drCurr;
                    // Builds a filter such as USER_GROUP_KEY = 5 on the lookup view.
                    dv.RowFilter = m_dsUserGroup.USER_GROUP.USER_GROUP_KEYColumn.ColumnName.ToString() + " = " + drCurr[m_dsUserGroup.USER_GROUP.USER_GROUP_KEYColumn.ColumnName].ToString();

                    string defaultGroup = "";
                    string emergencyGroup = "";

                    // The value is read through ToString, so a null flag becomes an empty string
                    // and is not taken as "Y".
                    if (drCurr[m_dsUserGroup.USER_X_USER_GROUP.ISDEFAULTColumn.ColumnName].ToString() == "Y")
                    {
                        defaultGroup = " (Default Group)";
                    }

                    if (drCurr[m_dsUserGroup.USER_X_USER_GROUP.ISEMERGENCYColumn.ColumnName].ToString() == "Y")
                    {
                        emergencyGroup = " (Emergency Group)";
                    }

                    // Both suffixes can apply, default first, for example "Lab (Default Group)
                    // (Emergency Group)". If the key is not in the lookup, Name stays null.
                    if (dv.Count > 0)
                    {
                        dt.Rows[row]["Name"] = dv[0][m_dsUserGroup.USER_GROUP.NAMEColumn.ColumnName].ToString() + defaultGroup + emergencyGroup;
                    }
                }
            }
            // Sets an ascending sort on the column at index 4 of the band, whose position depends
            // on the copied table's columns.
            ugAssignedGroups.DisplayLayout.Bands[0].Columns[4].SortIndicator = SortIndicator.Ascending;

            // This only disables the button; btnAdd_Click turns it back on when a link is added.
            if (ugAssignedGroups.Rows.Count < 1)
            {
                btnDefaultGroup.Enabled = false;
            }
        }

        private void LoadOrderingGroup()
        {

            // The lookup gives an empty string when the user has no ordering group, which selects
            // the combo's blank first entry.
            cbxOrderingGroup.Text = getSelectedMOrderingGroup();

        }

        /// <summary>
        /// Returns a table that contains all the assigned groups of the selected user.
        /// </summary> 
        private DataTable getAssignedGroups()
        {
            // Copy keeps row states, so deleted link rows come along; the loaders skip them by
            // RowState.
            DataTable dt = mApplicationUserInternal.USER_X_USER_GROUP.Copy();

            addColumnsToAssignedGroupsGrid(ref dt);

            return dt;
        }

        /// <summary>
        /// Return a table which contains all the modality schedule groups the user is assigned to.
        /// </summary>
        private DataTable getAssignedModSchedGroups()
        {
            if (UserMainUserGrouplogger.IsDebugEnabled)
            {
                UserMainUserGrouplogger.Debug("Enter getAssignedModSchedGroups().");
            }
            // Copy keeps row states, so deleted links are in the result and
            // LoadAssignedModSchedGroups skips them.
            DataTable dt = mApplicationUserInternal.USER_X_MOD_SCHED_GROUP.Copy();

            addColumnsToAssignedGroupsGrid(ref dt);
            if (UserMainUserGrouplogger.IsDebugEnabled)
            {
                UserMainUserGrouplogger.Debug("Exit getAssignedModSchedGroups().");
            }
            return dt;
        }

        /// <summary>
        /// Returns an empty string when the user's key is null, not above zero, or not found in the
        /// ordering lookup; otherwise it returns the description of the first matching row.
        /// </summary>
        public string getSelectedMOrderingGroup()
        {
            string currSelectedGroup = "";
            if (!mApplicationUserInternal.APPLICATION_USER[0].IsORDERING_GROUP_KEYNull() &&
                mApplicationUserInternal.APPLICATION_USER[0].ORDERING_GROUP_KEY > 0)
            {
                foreach (OrderingGroup.ORDERING_GROUPRow orderingGroup in mOrderingGroup.ORDERING_GROUP.Rows)
                {
                    if (mApplicationUserInternal.APPLICATION_USER[0].ORDERING_GROUP_KEY == orderingGroup.ORDERING_GROUP_KEY)
                    {
                        currSelectedGroup = orderingGroup.DESCRIPTION;
                        break;
                    }
                }
            }
            return currSelectedGroup;
        }

        private static void addColumnsToAssignedGroupsGrid(ref DataTable dt)
        {
            // Adds the Name column that the loaders fill. Both callers pass fresh copies of
            // dataset tables; adding a second Name column to a table would throw
            // DuplicateNameException.
            DataColumn dc = new DataColumn("Name", System.Type.GetType(SYSTEM_STRING));
            dc.MaxLength = 100;
            dt.Columns.Add(dc);
        }

        /// <summary>
        /// Loads the UNassigned groups of the user, and puts the UNassigned groups into the 'UNassigned' grid.
        /// </summary>
        private void LoadUnAssignedGroups()
        {
            DataTable dt = getUnAssignedGroups();
            ugAvailGroups.DataSource = dt;
            // The available table is built as key then name, so index 1 is the name column used
            // for the ascending sort.
            ugAvailGroups.DisplayLayout.Bands[0].Columns[1].SortIndicator = SortIndicator.Ascending;
        }

        /// <summary>
        /// Returns a table that contains all the UNassigned groups of the selected user.
        /// </summary>
        private DataTable getUnAssignedGroups()
        {
            // Set when a permission group is matched by a live link of the user, and reset after
            // each matched group.
            Boolean exists = false;

            // Two string columns, key then name, sized 50 and 100 characters.
            DataTable dtReturn = new DataTable();
            DataColumn DC = new DataColumn(m_dsUserGroup.USER_GROUP.USER_GROUP_KEYColumn.ColumnName, System.Type.GetType(SYSTEM_STRING));
            DC.MaxLength = 50;
            dtReturn.Columns.Add(DC);
            DC = new DataColumn(m_dsUserGroup.USER_GROUP.NAMEColumn.ColumnName, System.Type.GetType(SYSTEM_STRING));
            DC.MaxLength = 100;
            dtReturn.Columns.Add(DC);

            // Every permission group is checked against the user's non-deleted links. Groups with
            // a deleted, unsaved link count as available again.
            foreach (Datastore.WebReference.UserGroup.USER_GROUPRow drAvailGroups in m_dsUserGroup.USER_GROUP)
            {
                foreach (Datastore.WebReference.ApplicationUser.USER_X_USER_GROUPRow drAssignGroups in mApplicationUserInternal.USER_X_USER_GROUP)
                {
                    if (drAssignGroups.RowState != DataRowState.Deleted)
                    {
                        if (drAssignGroups.USER_GROUP_KEY == drAvailGroups.USER_GROUP_KEY)
                        {
                            exists = true;
                            break;
                        }
                    }
                }
                if (exists == false)
                {
                    dtReturn.Rows.Add(new object[] { drAvailGroups.USER_GROUP_KEY, drAvailGroups.NAME.ToString() });
                }
                else
                {
                    exists = false;
                }
            }

            return dtReturn;
        }

        /// <summary>
        /// Sets the style of the UNassigned grid upon event 'InitializeLayout', preparing the grid 
        /// to be used with drag drop.
        /// </summary> 
        private void ugAvailGroups_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // Hides the group-by box and the key column and makes a cell click select the whole
            // row, so that only the name shows and rows can be selected for dragging.
            e.Layout.GroupByBox.Hidden = true;
            e.Layout.Bands[0].Columns[m_dsUserGroup.USER_GROUP.USER_GROUP_KEYColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Override.CellClickAction = CellClickAction.RowSelect;
            ugAvailGroups.DisplayLayout.Override.ExpansionIndicator = ShowExpansionIndicator.Never;
            ugAvailGroups.DisplayLayout.RowConnectorStyle = RowConnectorStyle.None;
            ugAvailGroups.DisplayLayout.Bands[0].Indentation = 0;
        }

        /// <summary>
        /// Hides all columns except for the description column.  Sets the style of the assigned grid upon 
        /// event 'InitializeLayout', preparing the grid to be used with drag drop.
        /// </summary>
        private void ugAssignedGroups_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            e.Layout.GroupByBox.Hidden = true;
            // Hides every column except the one whose key is NAME (case ignored), which is the
            // Name column the loader fills; the key and flag columns stay in the row for the
            // handlers to read.
            foreach (UltraGridColumn col in e.Layout.Bands[0].Columns)
            {
                if (col.Key.ToUpper() != "NAME")
                {
                    col.Hidden = true;
                }
            }

            // Row selection on click lets SelectionDrag and the add/remove buttons use the
            // selected rows.
            e.Layout.Bands[0].Override.CellClickAction = CellClickAction.RowSelect;
            ugAssignedGroups.DisplayLayout.Override.ExpansionIndicator = ShowExpansionIndicator.Never;
            ugAssignedGroups.DisplayLayout.RowConnectorStyle = RowConnectorStyle.None;
            ugAssignedGroups.DisplayLayout.Bands[0].Indentation = 0;
        }


        /// <summary>
        /// Adds a group to the users 'Assign Groups' if it does not exist.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            Logging.Logger.Log(101623);
            bool error = false;

            try
            {
                // When nothing is selected, the active row stands in for the selection; with
                // neither, a message is shown and nothing changes.
                if (ugAvailGroups.Selected.Rows.Count == 0)
                {
                    if (ugAvailGroups.ActiveRow != null)
                    {
                        UltraGridRow gridRow = ugAvailGroups.ActiveRow;
                        ugAvailGroups.Selected.Rows.Add(gridRow);
                    }
                }
                if (ugAvailGroups.Selected.Rows.Count == 0)
                {
                    MessageBoxCS.Show("No group has been selected");
                }
                else
                {
                    // The person key is read from PERSON[0] and unboxed as decimal, so the PERSON
                    // table must have a row whose key column holds a decimal.
                    decimal userKey = (decimal)mApplicationUserInternal.PERSON[0][mApplicationUserInternal.PERSON.PERSON_KEYColumn];

                    // The counter walks Selected.Rows in step with the foreach, and each row's key
                    // text is converted to int.
                    int i = 0;
                    foreach (UltraGridRow row in ugAvailGroups.Selected.Rows)
                    {

                        int userGroupKey = Convert.ToInt32(ugAvailGroups.Selected.Rows[i].Cells[m_dsUserGroup.USER_GROUP.USER_GROUP_KEYColumn.ColumnName].Value.ToString());
                        i++;
                        
                        //does not exist in user_x_user_group
                        if (mApplicationUserInternal.USER_X_USER_GROUP.Select(mApplicationUserInternal.USER_X_USER_GROUP.USER_GROUP_KEYColumn+" = " + userGroupKey + " AND " + mApplicationUserInternal.USER_X_USER_GROUP.PERSON_KEYColumn + " = " + userKey).Length == 0)
                        {
                            Datastore.WebReference.ApplicationUser.USER_X_USER_GROUPRow drNew = mApplicationUserInternal.USER_X_USER_GROUP.NewUSER_X_USER_GROUPRow();
                            drNew.PERSON_KEY = userKey;
                            drNew.USER_GROUP_KEY = userGroupKey;

                            mApplicationUserInternal.USER_X_USER_GROUP.AddUSER_X_USER_GROUPRow(drNew);
                            btnDefaultGroup.Enabled = true;
                        }
                    }
                }
            }
            catch
            {
                error = true;
                MessageBoxCS.Show("An error has occured.");
            }

            // Rebuilds the grids so the added group moves from the available list to the assigned
            // list.
            LoadUserGroups();
            
            if (!error)
            {
                // Activates the first available row and clears the selection, so the next click
                // with nothing selected adds the top group.
                foreach (UltraGridRow row in ugAvailGroups.Rows)
                {
                    if (row.Index == 0)
                    {
                        ugAvailGroups.Selected.Rows.Clear();
                        ugAvailGroups.ActiveRow = row;
                    }
                }
            }
        }

        /// <summary>
        /// Removes groups (marked as deleted) from the user.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            Logging.Logger.Log(101624);
            
            // When nothing is selected, the active row is used; with neither, a message is shown.
            if (ugAssignedGroups.Selected.Rows.Count == 0)
            {
                if (ugAssignedGroups.ActiveRow != null)
                {
                    ugAssignedGroups.Selected.Rows.Add(ugAssignedGroups.ActiveRow);
                }
            }

            if (ugAssignedGroups.Selected.Rows.Count == 0)
            {
                MessageBoxCS.Show("There are no rows to remove.", "No group selected");
            }
            else
            {
                // The selection count is taken once. DeleteRows changes only the dataset, not the
                // grid, so the selected rows stay in place while the loop runs.
                int count = ugAssignedGroups.Selected.Rows.Count;
                for (int i = 0; i < count; i++)
                {
                    UltraGridRow row = ugAssignedGroups.Selected.Rows[i];
                    string keyColumnName = mApplicationUserInternal.USER_X_USER_GROUP.USER_X_USER_GROUP_KEYColumn.ColumnName;
                    // The link key is read from the grid cell and unboxed as decimal, so the
                    // copied table's key column must be decimal.
                    decimal keyValue = (decimal)row.Cells[keyColumnName].Value;
                    DeleteRows(mApplicationUserInternal.USER_X_USER_GROUP, keyValue, keyColumnName);
                }

                // Checked before the reload, while the grid still shows the rows being removed.
                if (ugAssignedGroups.Rows.Count < 1)
                {
                    btnDefaultGroup.Enabled = false;
                }
            }

            // Rebuilds the grids so the removed groups return to the available list.
            LoadUserGroups();
        }

        /// <summary>
        /// Deletes every row of dt whose keyColumnName equals keyValue. Rows added since the last
        /// accept are removed from the table; all other rows are marked Deleted and stay in the
        /// table, where the loaders and available lists skip them. Example: for key 7 with one
        /// Unchanged row and one Added row, the first is marked Deleted and the second is removed.
        /// </summary>
        private void DeleteRows(DataTable dt, decimal keyValue, string keyColumnName)
        {
            Logging.Logger.Log(101626);

            // The matching rows are gathered before any change; the loop below then works on that
            // list.
            List<DataRow> DeleteThese = new List<DataRow>();

            // Builds a filter such as USER_X_USER_GROUP_KEY = 7 from the decimal key.
            DataRow[] drowsDeleteMe = dt.Select(keyColumnName + " = " + keyValue.ToString() );
            foreach (DataRow drowDeleteMe in drowsDeleteMe)
            {
                DeleteThese.Add(drowDeleteMe);
            }

            foreach (DataRow drowDeleteMe in DeleteThese)
            {
                if (drowDeleteMe.RowState == DataRowState.Added)
                {
                    drowDeleteMe.Table.Rows.Remove(drowDeleteMe);
                }

                else
                {
                    drowDeleteMe.Delete();
                }
            }
        }

        /// <summary>
        /// Implements drag and drop capabilities for the UNassigned grid, and activates removal 
        /// upon drop.
        /// </summary>
        private void ugAvailGroups_SelectionDrag(object sender, CancelEventArgs e)
        {
            // Starts a Move drag carrying the selected rows; the drop handlers decide what to do
            // from msWhichGridDragged and do not read this data.
            ugAvailGroups.DoDragDrop(ugAvailGroups.Selected.Rows, DragDropEffects.Move);
        }

        /// <summary>
        /// Implements drag and drop capabilities for the assigned grid, and activates addition 
        /// upon drop.
        /// </summary>
        private void ugAssignedGroups_SelectionDrag(object sender, CancelEventArgs e)
        {
            // Starts a Move drag from the assigned grid; the drop on the available grid reads the
            // flag, not this data.
            ugAssignedGroups.DoDragDrop(ugAssignedGroups.Selected.Rows, DragDropEffects.Move);
        }

        /// <summary>
        /// Sets the indicator to let the system know the which grid is being dragged.
        /// </summary>
        private void ugAvailGroups_DragLeave(object sender, EventArgs e)
        {
            // A drag leaving this grid sets AVAIL, unless the flag is ASSIGN, which means a drag
            // from the assigned grid is passing back out; that clears it. Example: drag from
            // assigned, leave assigned (ASSIGN), cross and leave available (empty), then drop on
            // assigned: nothing happens.
            if (msWhichGridDragged == ASSIGN)
            {
                msWhichGridDragged = "";
            }
            else
            {
                msWhichGridDragged = AVAIL;
            }
        }

        /// <summary>
        /// Sets the indicator to let the system know the which grid is being dragged.
        /// </summary>
        private void ugAssignedGroups_DragLeave(object sender, EventArgs e)
        {
            // A drag leaving this grid sets ASSIGN, unless the flag is AVAIL, which means a drag
            // from the available grid is passing back out; that clears it.
            if (msWhichGridDragged == AVAIL)
            {
                msWhichGridDragged = "";
            }
            else
            {
                msWhichGridDragged = ASSIGN;
            }
        }

        /// <summary>
        ///  Sets the drag and drop effect from within the UNassinged grid to the assinged grid.
        /// </summary>
        private void ugAvailGroups_DragOver(object sender, DragEventArgs e)
        {
            // Always allows a Move, so a drop is accepted wherever the drag came from; the
            // DragDrop handler then decides by the flag.
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Sets the drag and drop effect from within the assigned grid to the UNassigned grid.
        /// </summary>
        private void ugAssignedGroups_DragOver(object sender, DragEventArgs e)
        {
            // Always allows a Move; the drop handler decides by the flag whether anything happens.
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Use indicator to trigger remove.
        /// </summary>
        private void ugAvailGroups_DragDrop(object sender, DragEventArgs e)
        {
            Logging.Logger.Log(101629);
            // Only a drag that last left the assigned grid removes groups. Any other drop just
            // clears the flag. btnRemove_Click reloads the grids itself, and they are reloaded
            // once more here.
            if (msWhichGridDragged == ASSIGN)
            {
                msWhichGridDragged = "";
                btnRemove_Click(null, null);
                LoadUserGroups();
            }
            else
            {
                msWhichGridDragged = "";
            }
        }

        /// <summary>
        /// Use indicator to trigger add.
        /// </summary>
        private void ugAssignedGroups_DragDrop(object sender, DragEventArgs e)
        {
            Logging.Logger.Log(101630);

            // Only a drag that last left the available grid adds groups. A drop within the same
            // grid finds the flag empty and does nothing.
            if (msWhichGridDragged == AVAIL)
            {
                msWhichGridDragged = "";
                btnAdd_Click(null, null);
                LoadUserGroups();
            }
            else
            {
                msWhichGridDragged = "";
            }
        }

        /// <summary>
        /// Replaces oldKey with newKey in the PERSON_KEY column of every table in the
        /// permission-group dataset that has one. Every row of such a table needs a non-null
        /// PERSON_KEY, because Convert.ToDecimal throws on DBNull.
        /// </summary>
        public void UpdatePersonKey(decimal oldKey, decimal newKey)
        {
            Logging.Logger.Log(101632);
            
            foreach (DataTable dt in m_dsUserGroup.Tables)
            {
                if (dt.Columns.Contains(m_dsUserGroup.USER_X_USER_GROUP.PERSON_KEYColumn.ColumnName))
                {
                    foreach (DataRow drRow in dt.Rows)
                    {
                        if (Convert.ToDecimal(drRow[m_dsUserGroup.USER_X_USER_GROUP.PERSON_KEYColumn.ColumnName]) == oldKey)
                        {
                            drRow[m_dsUserGroup.USER_X_USER_GROUP.PERSON_KEYColumn.ColumnName] = newKey;
                        }
                    }
                }
            }
        }

        public void DeleteUserGroups(decimal personKey)
        {
            Logging.Logger.Log(101636, "PersonKey: " + personKey.ToString());

            // Every link row of the person in the permission-group dataset goes through
            // DeleteRows: added rows are removed and others are marked Deleted.
            string keyColumnName = m_dsUserGroup.USER_X_USER_GROUP.PERSON_KEYColumn.ColumnName;
            DeleteRows(m_dsUserGroup.USER_X_USER_GROUP, personKey, keyColumnName);
        }

        private void cbxOrderingGroup_Click(object sender, EventArgs e)
        {
            // Allows the next SelectedValueChanged to write the chosen group back to the user row.
            mbChangingorderingGroup = true;            
        }

        /// <summary>
        /// Sets the active row within the user assigned group grid to the right click location.  
        /// Enables the context menu to be displayed with the selected row.
        /// </summary>
        private void ugAssignedGroups_MouseClick(object sender, MouseEventArgs e)
        {
            // On a right click, the point is hit-tested to find the grid row under it. That row
            // becomes active, so the context menu acts on it, and "Set As Default" is disabled
            // when the row is already the default.
            if (e.Button == MouseButtons.Right)
            {
                tsmiSetAsDefault.Enabled = true;
                Infragistics.Win.UIElement menuEle = ugAssignedGroups.DisplayLayout.UIElement.ElementFromPoint(new Point(e.X, e.Y));
                UltraGridRow selectedRow = (UltraGridRow)menuEle.GetContext(typeof(UltraGridRow));

                // When the click is not over a row, the context is null and the active row stays
                // as it was.
                if (selectedRow != null)
                {
                    ugAssignedGroups.Selected.Rows.Clear();
                    selectedRow.Activate();
                    
                    if (selectedRow.Cells[m_dsUserGroup.USER_X_USER_GROUP.ISDEFAULTColumn.ColumnName].Value.ToString() == "Y")
                    {
                        tsmiSetAsDefault.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// User selected to set a permission group to be the default group.
        /// </summary>
        private void tsmiSetAsDefault_Click(object sender, EventArgs e)
        {
            // Needs an active row; without one, nothing changes.
            if (ugAssignedGroups.ActiveRow == null)
            {
                return;
            }

            // Find the row that is currently default.  Set isdefault to blank.
            foreach (UltraGridRow row in ugAssignedGroups.Rows.All)
            {

                // Every row flagged "Y" is cleared in both the dataset (found by its link key) and
                // the grid, and its default suffix is removed.
                if (row.Cells[m_dsUserGroup.USER_X_USER_GROUP.ISDEFAULTColumn.ColumnName].Value.ToString() == "Y")
                {
                    decimal uxugKey = decimal.Parse(row.Cells[m_dsUserGroup.USER_X_USER_GROUP.USER_X_USER_GROUP_KEYColumn.ColumnName].Value.ToString());
                    Datastore.WebReference.ApplicationUser.USER_X_USER_GROUPRow uxugRow = mApplicationUserInternal.USER_X_USER_GROUP.FindByUSER_X_USER_GROUP_KEY(uxugKey);
                    uxugRow.ISDEFAULT = "";
                    row.Cells[m_dsUserGroup.USER_X_USER_GROUP.ISDEFAULTColumn.ColumnName].Value = "";
                    // Only the default suffix is removed, so "Lab (Default Group) (Emergency
                    // Group)" becomes "Lab (Emergency Group)".
                    string rowText = row.Cells["Name"].Value.ToString().Replace(" (Default Group)", "");
                    row.Cells["Name"].Value = rowText;
                }
            }

            // Find the selected row.  Set its isdefault to true.
            UltraGridRow selectedRow = ugAssignedGroups.ActiveRow;
            // The active row's link key finds the dataset row, which is flagged "Y" in both the
            // dataset and the grid cell.
            decimal selectedRowKey = decimal.Parse(selectedRow.Cells[m_dsUserGroup.USER_X_USER_GROUP.USER_X_USER_GROUP_KEYColumn.ColumnName].Value.ToString());
            Datastore.WebReference.ApplicationUser.USER_X_USER_GROUPRow u2ugRow = mApplicationUserInternal.USER_X_USER_GROUP.FindByUSER_X_USER_GROUP_KEY(selectedRowKey);
            u2ugRow.ISDEFAULT = "Y";
            selectedRow.Cells[m_dsUserGroup.USER_X_USER_GROUP.ISDEFAULTColumn.ColumnName].Value = "Y";

            // Calls the row handler directly with a null sender so the default suffix is added;
            // "Lab (Emergency Group)" becomes "Lab (Emergency Group) (Default Group)".
            InitializeRowEventArgs e1 = new InitializeRowEventArgs(selectedRow, true);
            ugAssignedGroups_InitializeRow(null, e1);
        }

        /// <summary>
        /// Initialized the row.  Checks to see if the default group column is set to true.
        /// If so adds the text (default group) to the end of the legend.
        /// </summary>
        private void ugAssignedGroups_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // Only when called directly: if the ISDEFAULT column is 'Y', mark the Name column as the default group.
            if (sender == null)
            {
                // Rows that the grid itself initializes pass a non-null sender and are left alone,
                // since the loaders already write the suffix. The Contains check stops a second
                // suffix from being added.
                if (e.Row.Cells[m_dsUserGroup.USER_X_USER_GROUP.ISDEFAULTColumn.ColumnName].Value.ToString() == "Y")
                {
                    if (!e.Row.Cells["Name"].Value.ToString().Contains("(Default Group)"))
                    {
                        UltraGridCell gridCell = e.Row.Cells["Name"];
                        gridCell.Value = gridCell.Value + " (Default Group)";
                    }

                }
            }
        }

        /// <summary>
        /// Invokes when the user selects to set the selected permission group to be the default group.
        /// </summary>
        private void btnDefaultGroup_Click(object sender, EventArgs e)
        {
            // Does the same as the context menu item, using the active row.
            tsmiSetAsDefault_Click(null, null);
        }

        private void cbxOrderingGroup_SelectedValueChanged(object sender, EventArgs e)
        {
            // Acts only after a user click or while the combo has focus, as with a keyboard
            // change. The flag is cleared at the end, so each click allows one write-back.
            if (mbChangingorderingGroup || cbxOrderingGroup.Focused)
            {
                // An empty text (the blank first entry) sets the user's ordering key to null.
                if (cbxOrderingGroup.Text.Length < 1)
                {
                    orderingCurrGroup = "";
                    mApplicationUserInternal.APPLICATION_USER[0].SetORDERING_GROUP_KEYNull();
                }
                else
                {
                    // Matches on description; if two groups share a description, the key of the
                    // last match is stored.
                    foreach (OrderingGroup.ORDERING_GROUPRow orderingGroup in mOrderingGroup.ORDERING_GROUP.Rows)
                    {
                        if (cbxOrderingGroup.Text == orderingGroup.DESCRIPTION)
                        {
                            orderingCurrGroup = orderingGroup.DESCRIPTION;
                            mApplicationUserInternal.APPLICATION_USER[0].ORDERING_GROUP_KEY = orderingGroup.ORDERING_GROUP_KEY;
                        }
                    }
                }
                // Cleared once the write-back is done, so the next change from code is ignored
                // unless the combo has focus.
                mbChangingorderingGroup = false;
            }
        }

        private void UserMaintUserGroups_Layout(object sender, LayoutEventArgs e)
        {
            // Runs on every Layout event and passes each caption through
            // GUIIntercept.ApplyTranslation.
            btnDefaultGroup.Text = GUIIntercept.ApplyTranslation(btnDefaultGroup.Text, true);
            tsmiSetAsDefault.Text = GUIIntercept.ApplyTranslation(tsmiSetAsDefault.Text, true);

            ugbAssignedGroups.Text = GUIIntercept.ApplyTranslation(ugbAssignedGroups.Text, true);
            ugbAvailGroups.Text = GUIIntercept.ApplyTranslation(ugbAvailGroups.Text, true);
            ugbOrderingGroup.Text = GUIIntercept.ApplyTranslation(ugbOrderingGroup.Text, true);
            ultraGroupBox1.Text = GUIIntercept.ApplyTranslation(ultraGroupBox1.Text, true);

            buttonDefaultSchedGroup.Text = GUIIntercept.ApplyTranslation(buttonDefaultSchedGroup.Text, true);
            ultraGridAvailSchedGroups.Text = GUIIntercept.ApplyTranslation(ultraGridAvailSchedGroups.Text, true);
            ultraGridAssignSchedGroups.Text = GUIIntercept.ApplyTranslation(ultraGridAssignSchedGroups.Text, true);
        }

        private void btnEmergency_Click(object sender, EventArgs e)
        {
            // This needs an active row and does nothing without one.
            UltraGridRow selectedRow = ugAssignedGroups.ActiveRow;
            if (selectedRow == null)
            {
                return;
            }
            // The link key of the active row finds the matching dataset row by primary key.
            decimal selectedRowKey = decimal.Parse(selectedRow.Cells[m_dsUserGroup.USER_X_USER_GROUP.USER_X_USER_GROUP_KEYColumn.ColumnName].Value.ToString());
            Datastore.WebReference.ApplicationUser.USER_X_USER_GROUPRow uxugRow = mApplicationUserInternal.USER_X_USER_GROUP.FindByUSER_X_USER_GROUP_KEY(selectedRowKey);

            // Any value other than "Y", including "N", empty or null, counts as not emergency.
            // Turning the flag on sets "Y" and adds the suffix. Turning it off removes the suffix
            // and stores "N", whereas clearing a default stores an empty string.
            if (selectedRow.Cells[m_dsUserGroup.USER_X_USER_GROUP.ISEMERGENCYColumn.ColumnName].Value.ToString() != "Y")
            {
                //row was selected to be added to Emergency Group
                UltraGridCell gridCell = selectedRow.Cells["Name"];
                gridCell.Value = gridCell.Value + " (Emergency Group)";
                uxugRow.ISEMERGENCY = "Y";
                selectedRow.Cells[m_dsUserGroup.USER_X_USER_GROUP.ISEMERGENCYColumn.ColumnName].Value = "Y";
            }
            else
            {
                selectedRow.Cells["Name"].Value = selectedRow.Cells["Name"].Value.ToString().Replace(" (Emergency Group)", "");
                uxugRow.ISEMERGENCY = "N";
                selectedRow.Cells[m_dsUserGroup.USER_X_USER_GROUP.ISEMERGENCYColumn.ColumnName].Value = "N";
            }
            // Re-runs the row handler so a default suffix is still shown; "Lab (Default Group)"
            // turned on becomes "Lab (Default Group) (Emergency Group)".
            InitializeRowEventArgs e1 = new InitializeRowEventArgs(selectedRow, true);
            ugAssignedGroups_InitializeRow(null, e1);
        }

        /// <summary>
        /// Adds a schedule group to the users 'Assigned Mod Sched Groups' if it does not exist.
        /// </summary>
        private void btnAddSchedGroup_Click(object sender, EventArgs e)
        {
            if (UserMainUserGrouplogger.IsDebugEnabled)
            {
                UserMainUserGrouplogger.Debug("Enter btnAddSchedGroup_Click() The user selected to add a modality schedule group.");
            }

            bool error = false;

            try
            {
                // When nothing is selected, the active row stands in; with neither, a message is
                // shown and nothing changes.
                if (ultraGridAvailSchedGroups.Selected.Rows.Count == 0)
                {
                    if (ultraGridAvailSchedGroups.ActiveRow != null)
                    {
                        UltraGridRow gridRow = ultraGridAvailSchedGroups.ActiveRow;
                        ultraGridAvailSchedGroups.Selected.Rows.Add(gridRow);
                    }
                }
                if (ultraGridAvailSchedGroups.Selected.Rows.Count == 0)
                {
                    if (UserMainUserGrouplogger.IsDebugEnabled)
                    {
                        UserMainUserGrouplogger.Debug("No schedule group has been selected.");
                    }
                    MessageBoxCS.Show("No schedule group has been selected");
                }
                else
                {
                    // The person key from PERSON[0] is stored as APPLICATION_USER_KEY in the new
                    // link rows, so the PERSON table must have a row with a decimal key.
                    decimal userKey = (decimal)mApplicationUserInternal.PERSON[0][mApplicationUserInternal.PERSON.PERSON_KEYColumn];

                    int i = 0;
                    foreach (UltraGridRow row in ultraGridAvailSchedGroups.Selected.Rows)
                    {
                        int modSchedGroupKey = Convert.ToInt32(ultraGridAvailSchedGroups.Selected.Rows[i].Cells[m_dsModalityScheduleGroup.MODALITY_SCHEDULE_GROUP.MODALITY_SCHEDULE_GROUP_KEYColumn.ColumnName].Value.ToString());
                        i++;

                        if (UserMainUserGrouplogger.IsDebugEnabled)
                        {
                            UserMainUserGrouplogger.Debug(String.Format("In ultraGridAvailSchedGroups, Person key: {0} Modality schedule group key: {1}", userKey, modSchedGroupKey));
                        }

                        //does not exist in user_x_mod_sched_group
                        if (mApplicationUserInternal.USER_X_MOD_SCHED_GROUP.Select(mApplicationUserInternal.USER_X_MOD_SCHED_GROUP.MODALITY_SCHEDULE_GROUP_KEYColumn+ " = " + modSchedGroupKey + " AND " + mApplicationUserInternal.USER_X_MOD_SCHED_GROUP.APPLICATION_USER_KEYColumn + " = " + userKey).Length == 0)
                        {
                            Datastore.WebReference.ApplicationUser.USER_X_MOD_SCHED_GROUPRow drNew = mApplicationUserInternal.USER_X_MOD_SCHED_GROUP.NewUSER_X_MOD_SCHED_GROUPRow();
                            drNew.APPLICATION_USER_KEY = userKey;
                            drNew.MODALITY_SCHEDULE_GROUP_KEY = modSchedGroupKey;

                            mApplicationUserInternal.USER_X_MOD_SCHED_GROUP.AddUSER_X_MOD_SCHED_GROUPRow(drNew);
                            buttonDefaultSchedGroup.Enabled = true;
                            if (UserMainUserGrouplogger.IsDebugEnabled)
                            {
                                UserMainUserGrouplogger.Debug(String.Format("In ultraGridAvailSchedGroups, in table USER_X_MOD_SCHED_GROUP,  Person key: {0} Modality schedule group key: {1} exists", userKey, modSchedGroupKey));
                            }
                        }
                        else
                        {
                            if (UserMainUserGrouplogger.IsDebugEnabled)
                            {
                                UserMainUserGrouplogger.Debug(String.Format("In ultraGridAvailSchedGroups, in table USER_X_MOD_SCHED_GROUP,  Person key: {0} Modality schedule group key: {1} does NOT exists", userKey, modSchedGroupKey));
                            }
                        }
                    }
                }
            }
            catch
            {
                if (UserMainUserGrouplogger.IsErrorEnabled)
                {
                    UserMainUserGrouplogger.Error("An error has occurred ");
                }
                error = true;
                MessageBoxCS.Show("An error has occured.");
            }

            LoadUserGroups();

            if (!error)
            {
                // Activates the first available row with nothing selected, so the next click with
                // no selection adds that group.
                foreach (UltraGridRow row in ultraGridAvailSchedGroups.Rows)
                {
                    if (row.Index == 0)
                    {
                        ultraGridAvailSchedGroups.Selected.Rows.Clear();
                        ultraGridAvailSchedGroups.ActiveRow = row;
                    }
                }
            }
            if (UserMainUserGrouplogger.IsDebugEnabled)
            {
                UserMainUserGrouplogger.Debug("Exit btnAddSchedGroup_Click().");
            }

            // event for ui sync
            if (OnModSchedGroupsChanges != null)
            {
                OnModSchedGroupsChanges(null, null);
            }
        }

        /// <summary>
        /// Removes modality sched group (marked as deleted) from the user.
        /// </summary>
        private void btnRemoveSchedGroup_Click(object sender, EventArgs e)
        {
            if (UserMainUserGrouplogger.IsDebugEnabled)
            {
                UserMainUserGrouplogger.Debug("Enter btnRemoveSchedGroup_Click(). User selected to remove mod sched group.");
            }
            // When nothing is selected, the active row is used; with neither, a message is shown.
            if (ultraGridAssignSchedGroups.Selected.Rows.Count == 0)
            {
                if (ultraGridAssignSchedGroups.ActiveRow != null)
                {
                    ultraGridAssignSchedGroups.Selected.Rows.Add(ultraGridAssignSchedGroups.ActiveRow);
                }
            }

            if (ultraGridAssignSchedGroups.Selected.Rows.Count == 0)
            {
                if (UserMainUserGrouplogger.IsDebugEnabled)
                {
                    UserMainUserGrouplogger.Debug("The user tried to remove rows, but there are no rows to remove. No schedule group selected.");
                }
                MessageBoxCS.Show("There are no rows to remove.", "No schedule group selected");
            }
            else
            {
                int count = ultraGridAssignSchedGroups.Selected.Rows.Count;
                for (int i = 0; i < count; i++)
                {
                    UltraGridRow row = ultraGridAssignSchedGroups.Selected.Rows[i];
                    // The delete key here is the scheduling group key, not the link key. Every
                    // link row in the user's table for that group goes through DeleteRows; for
                    // example, selecting group 12 deletes all of the user's links to group 12.
                    string keyColumnName = mApplicationUserInternal.USER_X_MOD_SCHED_GROUP.MODALITY_SCHEDULE_GROUP_KEYColumn.ColumnName;
                    // The key cell is unboxed as decimal, so the copied table's group key column
                    // must be decimal.
                    decimal keyValue = (decimal)row.Cells[keyColumnName].Value;
                    DeleteRows(mApplicationUserInternal.USER_X_MOD_SCHED_GROUP, keyValue, keyColumnName);
                    if (UserMainUserGrouplogger.IsDebugEnabled)
                    {
                        UserMainUserGrouplogger.Debug(String.Format("The user deleted row where mod sched group key: {0}.", keyValue));
                    }

                }

                // Checked before the reload, while the grid still shows the rows being removed.
                if (ultraGridAssignSchedGroups.Rows.Count < 1)
                {
                    buttonDefaultSchedGroup.Enabled = false;
                }
            }

            LoadUserGroups();
            if (UserMainUserGrouplogger.IsDebugEnabled)
            {
                UserMainUserGrouplogger.Debug("Exit btnRemoveSchedGroup_Click().");
            }

            // event for ui sync
            if (OnModSchedGroupsChanges != null)
            {
                OnModSchedGroupsChanges(null, null);
            }
        }

        /// <summary>
        /// Sets the style of the assigned mod sched grid upon 
        /// event 'InitializeLayout', preparing the grid.
        /// </summary> 
        private void ultraGridAssignSchedGroups_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            if (UserMainUserGrouplogger.IsDebugEnabled)
            {
                UserMainUserGrouplogger.Debug("Enter ultraGridAssignSchedGroups_InitializeLayout().");
            }
            e.Layout.GroupByBox.Hidden = true;
            // Hides every column and then shows only the one whose key is NAME, so the link key,
            // group key and IS_DEFAULT stay in the row for the handlers but are not displayed.
            foreach (UltraGridColumn col in e.Layout.Bands[0].Columns)
            {
                col.Hidden = true;
                if (col.Key.ToUpper() == "NAME")
                {
                    col.Hidden = false;
                }
            }
            e.Layout.Bands[0].Override.CellClickAction = CellClickAction.RowSelect;
            ultraGridAssignSchedGroups.DisplayLayout.Override.ExpansionIndicator = ShowExpansionIndicator.Never;
            ultraGridAssignSchedGroups.DisplayLayout.RowConnectorStyle = RowConnectorStyle.None;
            ultraGridAssignSchedGroups.DisplayLayout.Bands[0].Indentation = 0;
            if (UserMainUserGrouplogger.IsDebugEnabled)
            {
                UserMainUserGrouplogger.Debug("Exit ultraGridAssignSchedGroups_InitializeLayout().");
            }
        }

        /// <summary>
        /// Sets the style of the unassigned mod sched grid.
        /// </summary>
        private void ultraGridAvailSchedGroups_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            e.Layout.GroupByBox.Hidden = true;
            // Hides the key column of the available table, leaving only the name visible.
            e.Layout.Bands[0].Columns[m_dsModalityScheduleGroup.MODALITY_SCHEDULE_GROUP.MODALITY_SCHEDULE_GROUP_KEYColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Override.CellClickAction = CellClickAction.RowSelect;
            ultraGridAvailSchedGroups.DisplayLayout.Override.ExpansionIndicator = ShowExpansionIndicator.Never;
            ultraGridAvailSchedGroups.DisplayLayout.RowConnectorStyle = RowConnectorStyle.None;
            ultraGridAvailSchedGroups.DisplayLayout.Bands[0].Indentation = 0;
        }

        /// <summary>
        /// Marks the default column as 'Y' for the user mod schedule group, undoes old.
        /// </summary>
        private void buttonDefaultSchedGroup_Click(object sender, EventArgs e)
        {
            if (UserMainUserGrouplogger.IsDebugEnabled)
            {
                UserMainUserGrouplogger.Debug("Enter buttonDefaultSchedGroup_Click(). The user has selected default sched group");
            }

            // Needs an active row; without one, nothing changes and no event is raised.
            if (ultraGridAssignSchedGroups.ActiveRow == null)
            {
                return;
            }

            // Find the row that is currently default.  Set isdefault to blank.
            foreach (UltraGridRow row in ultraGridAssignSchedGroups.Rows.All)
            {

                // Only the first row flagged "Y" is cleared, because of the break, whereas the
                // permission-group version clears every flagged row. In the dataset the flag is
                // set to null; in the grid cell it is set to an empty string.
                if (row.Cells[m_dsApplicationUser.USER_X_MOD_SCHED_GROUP.IS_DEFAULTColumn.ColumnName].Value.ToString() == "Y")
                {
                    decimal uxmsgKey = decimal.Parse(row.Cells[m_dsApplicationUser.USER_X_MOD_SCHED_GROUP.USER_X_MOD_SCHEDULE_GROUP_KEYColumn.ColumnName].Value.ToString());
                    Datastore.WebReference.ApplicationUser.USER_X_MOD_SCHED_GROUPRow uxmsgRow = mApplicationUserInternal.USER_X_MOD_SCHED_GROUP.FindByUSER_X_MOD_SCHEDULE_GROUP_KEY(uxmsgKey);
                    uxmsgRow.SetIS_DEFAULTNull();
                    row.Cells[m_dsApplicationUser.USER_X_MOD_SCHED_GROUP.IS_DEFAULTColumn.ColumnName].Value = "";
                    // Only the default suffix is removed from the shown name.
                    string rowText = row.Cells["Name"].Value.ToString().Replace(" (Default Group)", "");
                    row.Cells["Name"].Value = rowText;
                    if (UserMainUserGrouplogger.IsDebugEnabled)
                    {
                        UserMainUserGrouplogger.Debug(String.Format("Old default sched group name: {0}.", rowText));
                    }
                    break;
                }
            }

            // Find the selected row.  Set its is_default to true.
            UltraGridRow selectedRow = ultraGridAssignSchedGroups.ActiveRow;
            decimal selectedRowKey = decimal.Parse(selectedRow.Cells[m_dsApplicationUser.USER_X_MOD_SCHED_GROUP.USER_X_MOD_SCHEDULE_GROUP_KEYColumn.ColumnName].Value.ToString());
            Datastore.WebReference.ApplicationUser.USER_X_MOD_SCHED_GROUPRow u2msgRow = mApplicationUserInternal.USER_X_MOD_SCHED_GROUP.FindByUSER_X_MOD_SCHEDULE_GROUP_KEY(selectedRowKey);
            // The new default is set only when the link row has an APPLICATION_USER_KEY; otherwise
            // an error is logged. The old default has already been cleared at that point, so the
            // user is left with no default.
            if (!u2msgRow.IsNull(mApplicationUserInternal.USER_X_MOD_SCHED_GROUP.APPLICATION_USER_KEYColumn))
            {
                u2msgRow.IS_DEFAULT = "Y";
                selectedRow.Cells[m_dsApplicationUser.USER_X_MOD_SCHED_GROUP.IS_DEFAULTColumn.ColumnName].Value = "Y";
                if (UserMainUserGrouplogger.IsDebugEnabled)
                {
                    UserMainUserGrouplogger.Debug(String.Format("New default sched group  key: {0}", u2msgRow.MODALITY_SCHEDULE_GROUP_KEY));
                }
                InitializeRowEventArgs e1 = new InitializeRowEventArgs(selectedRow, true);
                // A null sender makes the row handler add the default suffix to the newly chosen
                // row.
                ultraGridAssignSchedGroups_InitializeRow(null, e1);
            }
            else
            {
                if (UserMainUserGrouplogger.IsErrorEnabled)
                {
                    UserMainUserGrouplogger.Error(String.Format("Error: No key found for {0} in user_x_mod_sched_group.", selectedRowKey));
                }
            }
            if (UserMainUserGrouplogger.IsDebugEnabled)
            {
                UserMainUserGrouplogger.Debug("Exit buttonDefaultSchedGroup_Click().");
            }

            // event for ui sync
            if (OnModSchedGroupsChanges != null)
            {
                OnModSchedGroupsChanges(null, null);
            }
        }

        /// <summary>
        /// Checks upon row initialization to see if the mod sched group is default,
        /// and marks as such.
        /// </summary>
        private void ultraGridAssignSchedGroups_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // Only when called directly: if the IS_DEFAULT column is 'Y', mark the Name column as the default group.
            if (sender == null)
            {
                // Rows that the grid itself initializes pass a non-null sender and are left alone;
                // the Contains check stops a second suffix.
                if (e.Row.Cells[m_dsApplicationUser.USER_X_MOD_SCHED_GROUP.IS_DEFAULTColumn.ColumnName].Value.ToString() == "Y")
                {
                    if (!e.Row.Cells["Name"].Value.ToString().Contains("(Default Group)"))
                    {
                        UltraGridCell gridCell = e.Row.Cells["Name"];
                        gridCell.Value = gridCell.Value + " (Default Group)";
                    }

                }
            }
        }

        /// <summary>
        /// Implements drag and drop capabilities for the assigned mod sched grid, and activates addition of sched 
        /// group upon drop.
        /// </summary>
        private void ultraGridAssignSchedGroups_DragDrop(object sender, DragEventArgs e)
        {
            if (UserMainUserGrouplogger.IsDebugEnabled)
            {
                UserMainUserGrouplogger.Debug("Enter ultraGridAssignSchedGroups_DragDrop.");
            }

            // Only a drag that last left the available scheduling grid adds groups;
            // btnAddSchedGroup_Click reloads and raises the event, and both happen once more
            // below.
            if (msWhichGridScheGroupDragged == AVAIL)
            {
                if (UserMainUserGrouplogger.IsDebugEnabled)
                {
                    UserMainUserGrouplogger.Debug(String.Format("Which grid is dragged: {0}.", msWhichGridScheGroupDragged));
                }

                msWhichGridScheGroupDragged = "";
                btnAddSchedGroup_Click(null, null);
                LoadUserGroups();
            }
            else
            {
                msWhichGridScheGroupDragged = "";
            }
            if (UserMainUserGrouplogger.IsDebugEnabled)
            {
                UserMainUserGrouplogger.Debug("Exit ultraGridAssignSchedGroups_DragDrop.");
            }

            // event for ui sync
            if (OnModSchedGroupsChanges != null)
            {
                OnModSchedGroupsChanges(null, null);
            }
        }

        /// <summary>
        /// Sets the indicator in ultraGridAssignSchedGroups to let the system know 
        /// which grid is being dragged.
        /// </summary>
        private void ultraGridAssignSchedGroups_DragLeave(object sender, EventArgs e)
        {
            if (UserMainUserGrouplogger.IsDebugEnabled)
            {
                UserMainUserGrouplogger.Debug("Enter ultraGridAssignSchedGroups_DragLeave.");
            }

            // A drag leaving this grid sets ASSIGN, unless the flag is AVAIL, meaning a drag from
            // the available grid is passing back out, which clears it.
            if (msWhichGridScheGroupDragged == AVAIL)
            {
                msWhichGridScheGroupDragged = "";
            }
            else
            {
                msWhichGridScheGroupDragged = ASSIGN;
                if (UserMainUserGrouplogger.IsDebugEnabled)
                {
                    UserMainUserGrouplogger.Debug(String.Format("Which grid is dragged: {0}.", msWhichGridScheGroupDragged));
                }
            }
            if (UserMainUserGrouplogger.IsDebugEnabled)
            {
                UserMainUserGrouplogger.Debug("Enter ultraGridAssignSchedGroups_DragLeave.");
            }


            // event for ui sync
            if (OnModSchedGroupsChanges != null)
            {
                OnModSchedGroupsChanges(null, null);
            }
        }

        /// <summary>
        /// Sets the drag and drop effect from within the assinged mod sched grid.
        /// </summary>
        private void ultraGridAssignSchedGroups_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Use indicator to trigger remove.
        /// </summary>
        private void ultraGridAvailSchedGroups_DragDrop(object sender, DragEventArgs e)
        {
            // Only a drag that last left the assigned scheduling grid removes groups; any other
            // drop clears the flag. The event below fires either way.
            if (msWhichGridScheGroupDragged == ASSIGN)
            {
                msWhichGridScheGroupDragged = "";
                btnRemoveSchedGroup_Click(null, null);
                LoadUserGroups();
            }
            else
            {
                msWhichGridScheGroupDragged = "";
            }


            // event for ui sync
            if (OnModSchedGroupsChanges != null)
            {
                OnModSchedGroupsChanges(null, null);
            }
        }

        /// <summary>
        /// Sets the indicator in ultraGridAvailSchedGroups to let the system know 
        /// which grid is being dragged.
        /// </summary>
        private void ultraGridAvailSchedGroups_DragLeave(object sender, EventArgs e)
        {
            // A drag leaving this grid sets AVAIL, unless the flag is ASSIGN, which clears it.
            if (msWhichGridScheGroupDragged == ASSIGN)
            {
                msWhichGridScheGroupDragged = "";
            }
            else
            {
                msWhichGridScheGroupDragged = AVAIL;
            }

            // event for ui sync
            if (OnModSchedGroupsChanges != null)
            {
                OnModSchedGroupsChanges(null, null);
            }
        }

        /// <summary>
        ///  Sets the drag and drop effect from within the unassigned mod sched grid.
        /// </summary>
        private void ultraGridAvailSchedGroups_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Implements drag and drop capabilities for the Unassigned mod sched grid, and activates the removal 
        /// of sched groups upon drop.
        /// </summary>
        private void ultraGridAvailSchedGroups_SelectionDrag(object sender, CancelEventArgs e)
        {
            // Starts a Move drag; the scheduling drop handlers decide by
            // msWhichGridScheGroupDragged and do not read the drag data.
            ultraGridAvailSchedGroups.DoDragDrop(ugAvailGroups.Selected.Rows, DragDropEffects.Move);
        }

        /// <summary>
        /// Implements drag and drop capabilities for the assigned mod sched grid, and activates addition 
        /// upon drop.
        /// </summary>
        private void ultraGridAssignSchedGroups_SelectionDrag(object sender, CancelEventArgs e)
        {
            // Starts a Move drag out of the assigned scheduling grid; the drop on the available
            // grid acts on that grid's selection through btnRemoveSchedGroup_Click.
            ultraGridAssignSchedGroups.DoDragDrop(ugAssignedGroups.Selected.Rows, DragDropEffects.Move);
        }

        /// <summary>
        /// Invokes when the user selects to set the selected mod sched group to be the default group.
        /// </summary>
        private void tsmiSetDefaultModSchedGroup_Click(object sender, EventArgs e)
        {
            // Passes the click on to the default button handler, so it uses the active row and
            // raises the same event.
            buttonDefaultSchedGroup_Click(sender, e);
        }

        /// <summary>
        /// Only enable the context menu if there are Scheduling groups in the grid to set as default.
        /// </summary>
        private void cmsModSchedGroup_Opening(object sender, CancelEventArgs e)
        {
            // The menu item is enabled exactly when the assigned scheduling grid has at least one
            // row.
            if (ultraGridAssignSchedGroups.Rows.Count == 0)
            {
                tsmiModSchedGroup.Enabled = false;
            }
            else
            {
                tsmiModSchedGroup.Enabled = true;
            }
        }

        /// <summary>
        /// Only enable the context menu if there are user groups in the grid to set as default.
        /// </summary>
        private void cmsGroups_Opening(object sender, CancelEventArgs e)
        {
            // The menu item is enabled exactly when the assigned permission grid has at least one
            // row.
            if (ugAssignedGroups.Rows.Count == 0)
            {
                tsmiSetAsDefault.Enabled = false;
            }
            else
            {
                tsmiSetAsDefault.Enabled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            Logging.Logger.Log(101640);

            // Disposes the designer container, and with it the context menus it owns, only on an
            // explicit dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            this.ugbAvailGroups = new Infragistics.Win.Misc.UltraGroupBox();
            this.ugAvailGroups = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ugbAssignedGroups = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnEmergency = new System.Windows.Forms.Button();
            this.btnDefaultGroup = new System.Windows.Forms.Button();
            this.ugAssignedGroups = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.cmsGroups = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiSetAsDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.ugbOrderingGroup = new Infragistics.Win.Misc.UltraGroupBox();
            this.cbxOrderingGroup = new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Combobox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraGridAvailSchedGroups = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraGroupBox4 = new Infragistics.Win.Misc.UltraGroupBox();
            this.buttonDefaultSchedGroup = new System.Windows.Forms.Button();
            this.ultraGridAssignSchedGroups = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.buttonAddSchedGroup = new System.Windows.Forms.Button();
            this.buttonRemoveSchedGroup = new System.Windows.Forms.Button();
            this.cmsModSchedGroup = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiModSchedGroup = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.ugbAvailGroups)).BeginInit();
            this.ugbAvailGroups.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugAvailGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugbAssignedGroups)).BeginInit();
            this.ugbAssignedGroups.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugAssignedGroups)).BeginInit();
            this.cmsGroups.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbOrderingGroup)).BeginInit();
            this.ugbOrderingGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            this.ultraGroupBox2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
            this.ultraGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridAvailSchedGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).BeginInit();
            this.ultraGroupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridAssignSchedGroups)).BeginInit();
            this.cmsModSchedGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // ugbAvailGroups
            // 
            this.ugbAvailGroups.Controls.Add(this.ugAvailGroups);
            this.ugbAvailGroups.Location = new System.Drawing.Point(3, 3);
            this.ugbAvailGroups.Name = "ugbAvailGroups";
            this.ugbAvailGroups.Size = new System.Drawing.Size(279, 263);
            this.ugbAvailGroups.TabIndex = 0;
            this.ugbAvailGroups.Text = "Available";
            // 
            // ugAvailGroups
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugAvailGroups.DisplayLayout.Appearance = appearance1;
            this.ugAvailGroups.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.ugAvailGroups.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugAvailGroups.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.ugAvailGroups.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugAvailGroups.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.ugAvailGroups.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugAvailGroups.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.ugAvailGroups.DisplayLayout.MaxColScrollRegions = 1;
            this.ugAvailGroups.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugAvailGroups.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugAvailGroups.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.ugAvailGroups.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugAvailGroups.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.ugAvailGroups.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugAvailGroups.DisplayLayout.Override.CellAppearance = appearance8;
            this.ugAvailGroups.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugAvailGroups.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.ugAvailGroups.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.TextHAlignAsString = "Left";
            this.ugAvailGroups.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.ugAvailGroups.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugAvailGroups.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.ugAvailGroups.DisplayLayout.Override.RowAppearance = appearance11;
            this.ugAvailGroups.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ugAvailGroups.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugAvailGroups.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.SingleAutoDrag;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugAvailGroups.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.ugAvailGroups.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugAvailGroups.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugAvailGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugAvailGroups.Location = new System.Drawing.Point(3, 16);
            this.ugAvailGroups.Name = "ugAvailGroups";
            this.ugAvailGroups.Size = new System.Drawing.Size(273, 244);
            this.ugAvailGroups.TabIndex = 0;
            this.ugAvailGroups.Text = "ultraGrid1";
            this.ugAvailGroups.AllowDrop = true;
            this.ugAvailGroups.DragDrop += new System.Windows.Forms.DragEventHandler(this.ugAvailGroups_DragDrop);
            this.ugAvailGroups.DragOver += new System.Windows.Forms.DragEventHandler(this.ugAvailGroups_DragOver);
            this.ugAvailGroups.DragLeave += new System.EventHandler(this.ugAvailGroups_DragLeave);
            this.ugAvailGroups.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugAvailGroups_InitializeLayout);
            this.ugAvailGroups.SelectionDrag += new System.ComponentModel.CancelEventHandler(this.ugAvailGroups_SelectionDrag);
            // 
            // ugbAssignedGroups
            // 
            this.ugbAssignedGroups.Controls.Add(this.btnEmergency);
            this.ugbAssignedGroups.Controls.Add(this.btnDefaultGroup);
            this.ugbAssignedGroups.Controls.Add(this.ugAssignedGroups);
            this.ugbAssignedGroups.Location = new System.Drawing.Point(326, 3);
            this.ugbAssignedGroups.Name = "ugbAssignedGroups";
            this.ugbAssignedGroups.Size = new System.Drawing.Size(288, 263);
            this.ugbAssignedGroups.TabIndex = 1;
            this.ugbAssignedGroups.Text = "Assigned";
            // 
            // btnEmergency
            // 
            this.btnEmergency.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEmergency.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEmergency.Location = new System.Drawing.Point(176, 236);
            this.btnEmergency.Name = "btnEmergency";
            this.btnEmergency.Size = new System.Drawing.Size(106, 23);
            this.btnEmergency.TabIndex = 3;
            this.btnEmergency.Text = "Toggle Emergency";
            this.btnEmergency.UseVisualStyleBackColor = true;
            this.btnEmergency.Click += new System.EventHandler(this.btnEmergency_Click);
            // 
            // btnDefaultGroup
            // 
            this.btnDefaultGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDefaultGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDefaultGroup.Location = new System.Drawing.Point(64, 236);
            this.btnDefaultGroup.Name = "btnDefaultGroup";
            this.btnDefaultGroup.Size = new System.Drawing.Size(106, 23);
            this.btnDefaultGroup.TabIndex = 2;
            this.btnDefaultGroup.Text = "Set As Default";
            this.btnDefaultGroup.UseVisualStyleBackColor = true;
            this.btnDefaultGroup.Click += new System.EventHandler(this.btnDefaultGroup_Click);
            // 
            // ugAssignedGroups
            // 
            this.ugAssignedGroups.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ugAssignedGroups.ContextMenuStrip = this.cmsGroups;
            appearance13.BackColor = System.Drawing.SystemColors.Window;
            appearance13.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugAssignedGroups.DisplayLayout.Appearance = appearance13;
            this.ugAssignedGroups.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.ugAssignedGroups.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugAssignedGroups.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance14.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance14.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance14.BorderColor = System.Drawing.SystemColors.Window;
            this.ugAssignedGroups.DisplayLayout.GroupByBox.Appearance = appearance14;
            appearance15.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugAssignedGroups.DisplayLayout.GroupByBox.BandLabelAppearance = appearance15;
            this.ugAssignedGroups.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance16.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance16.BackColor2 = System.Drawing.SystemColors.Control;
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance16.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugAssignedGroups.DisplayLayout.GroupByBox.PromptAppearance = appearance16;
            this.ugAssignedGroups.DisplayLayout.MaxColScrollRegions = 1;
            this.ugAssignedGroups.DisplayLayout.MaxRowScrollRegions = 1;
            appearance17.BackColor = System.Drawing.SystemColors.Window;
            appearance17.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugAssignedGroups.DisplayLayout.Override.ActiveCellAppearance = appearance17;
            appearance18.BackColor = System.Drawing.SystemColors.Highlight;
            appearance18.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugAssignedGroups.DisplayLayout.Override.ActiveRowAppearance = appearance18;
            this.ugAssignedGroups.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugAssignedGroups.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            this.ugAssignedGroups.DisplayLayout.Override.CardAreaAppearance = appearance19;
            appearance20.BorderColor = System.Drawing.Color.Silver;
            appearance20.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugAssignedGroups.DisplayLayout.Override.CellAppearance = appearance20;
            this.ugAssignedGroups.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugAssignedGroups.DisplayLayout.Override.CellPadding = 0;
            appearance21.BackColor = System.Drawing.SystemColors.Control;
            appearance21.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance21.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance21.BorderColor = System.Drawing.SystemColors.Window;
            this.ugAssignedGroups.DisplayLayout.Override.GroupByRowAppearance = appearance21;
            appearance22.TextHAlignAsString = "Left";
            this.ugAssignedGroups.DisplayLayout.Override.HeaderAppearance = appearance22;
            this.ugAssignedGroups.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugAssignedGroups.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance23.BackColor = System.Drawing.SystemColors.Window;
            appearance23.BorderColor = System.Drawing.Color.Silver;
            this.ugAssignedGroups.DisplayLayout.Override.RowAppearance = appearance23;
            this.ugAssignedGroups.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ugAssignedGroups.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugAssignedGroups.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.SingleAutoDrag;
            appearance24.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugAssignedGroups.DisplayLayout.Override.TemplateAddRowAppearance = appearance24;
            this.ugAssignedGroups.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugAssignedGroups.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugAssignedGroups.Location = new System.Drawing.Point(3, 28);
            this.ugAssignedGroups.Name = "ugAssignedGroups";
            this.ugAssignedGroups.Size = new System.Drawing.Size(279, 205);
            this.ugAssignedGroups.TabIndex = 0;
            this.ugAssignedGroups.Text = "ultraGrid2";
            this.ugAssignedGroups.AllowDrop = true;
            this.ugAssignedGroups.DragDrop += new System.Windows.Forms.DragEventHandler(this.ugAssignedGroups_DragDrop);
            this.ugAssignedGroups.DragOver += new System.Windows.Forms.DragEventHandler(this.ugAssignedGroups_DragOver);
            this.ugAssignedGroups.DragLeave += new System.EventHandler(this.ugAssignedGroups_DragLeave);
            this.ugAssignedGroups.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ugAssignedGroups_MouseClick);
            this.ugAssignedGroups.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ugAssignedGroups_InitializeRow);
            this.ugAssignedGroups.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugAssignedGroups_InitializeLayout);
            this.ugAssignedGroups.SelectionDrag += new System.ComponentModel.CancelEventHandler(this.ugAssignedGroups_SelectionDrag);
            // 
            // cmsGroups
            // 
            this.cmsGroups.Items.AddRange(new System.Windows.Forms.ToolStripItem[] 
            {this.tsmiSetAsDefault});
            this.cmsGroups.Name = "cmsGroups";
            this.cmsGroups.Size = new System.Drawing.Size(184, 26);
            this.cmsGroups.Opening += new System.ComponentModel.CancelEventHandler(this.cmsGroups_Opening);
            // 
            // tsmiSetAsDefault
            // 
            this.tsmiSetAsDefault.Name = "tsmiSetAsDefault";
            this.tsmiSetAsDefault.Size = new System.Drawing.Size(183, 22);
            this.tsmiSetAsDefault.Text = "Set As Default Group";
            this.tsmiSetAsDefault.Click += new System.EventHandler(this.tsmiSetAsDefault_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Image = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.right;
            this.btnAdd.Location = new System.Drawing.Point(288, 47);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(32, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Image = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.left;
            this.btnRemove.Location = new System.Drawing.Point(288, 76);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(32, 23);
            this.btnRemove.TabIndex = 2;
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // ugbOrderingGroup
            // 
            this.ugbOrderingGroup.Controls.Add(this.cbxOrderingGroup);
            this.ugbOrderingGroup.Location = new System.Drawing.Point(6, 6);
            this.ugbOrderingGroup.Name = "ugbOrderingGroup";
            this.ugbOrderingGroup.Size = new System.Drawing.Size(288, 55);
            this.ugbOrderingGroup.TabIndex = 4;
            this.ugbOrderingGroup.Text = "Ordering Group";
            // 
            // cbxOrderingGroup
            // 
            this.cbxOrderingGroup.AllowDefaultsToAddInactiveItems = true;
            this.cbxOrderingGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbxOrderingGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxOrderingGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxOrderingGroup.FormattingEnabled = true;
            this.cbxOrderingGroup.Location = new System.Drawing.Point(3, 16);
            this.cbxOrderingGroup.Name = "cbxOrderingGroup";
            this.cbxOrderingGroup.Size = new System.Drawing.Size(282, 21);
            this.cbxOrderingGroup.TabIndex = 1;
            this.cbxOrderingGroup.SelectedValueChanged += new System.EventHandler(this.cbxOrderingGroup_SelectedValueChanged);
            this.cbxOrderingGroup.Click += new System.EventHandler(this.cbxOrderingGroup_Click);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(396, 278);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 100);
            this.panel1.TabIndex = 6;
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.panel2);
            this.ultraGroupBox1.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopOutsideBorder;
            this.ultraGroupBox1.Location = new System.Drawing.Point(3, 67);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(623, 298);
            this.ultraGroupBox1.TabIndex = 0;
            this.ultraGroupBox1.Text = "Permission Groups";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.ugbAvailGroups);
            this.panel2.Controls.Add(this.ugbAssignedGroups);
            this.panel2.Controls.Add(this.btnAdd);
            this.panel2.Controls.Add(this.btnRemove);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 21);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(617, 274);
            this.panel2.TabIndex = 0;
            // 
            // ultraGroupBox2
            // 
            this.ultraGroupBox2.Controls.Add(this.panel3);
            this.ultraGroupBox2.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopOutsideBorder;
            this.ultraGroupBox2.Location = new System.Drawing.Point(643, 67);
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            this.ultraGroupBox2.Size = new System.Drawing.Size(623, 298);
            this.ultraGroupBox2.TabIndex = 7;
            this.ultraGroupBox2.Text = "Scheduling Groups";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.ultraGroupBox3);
            this.panel3.Controls.Add(this.ultraGroupBox4);
            this.panel3.Controls.Add(this.buttonAddSchedGroup);
            this.panel3.Controls.Add(this.buttonRemoveSchedGroup);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 21);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(617, 274);
            this.panel3.TabIndex = 0;
            // 
            // ultraGroupBox3
            // 
            this.ultraGroupBox3.Controls.Add(this.ultraGridAvailSchedGroups);
            this.ultraGroupBox3.Location = new System.Drawing.Point(3, 3);
            this.ultraGroupBox3.Name = "ultraGroupBox3";
            this.ultraGroupBox3.Size = new System.Drawing.Size(279, 263);
            this.ultraGroupBox3.TabIndex = 0;
            this.ultraGroupBox3.Text = "Available";
            // 
            // ultraGridAvailSchedGroups
            // 
            this.ultraGridAvailSchedGroups.AllowDrop = true;
            appearance25.BackColor = System.Drawing.SystemColors.Window;
            appearance25.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraGridAvailSchedGroups.DisplayLayout.Appearance = appearance25;
            this.ultraGridAvailSchedGroups.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.ultraGridAvailSchedGroups.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridAvailSchedGroups.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance26.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance26.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance26.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance26.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridAvailSchedGroups.DisplayLayout.GroupByBox.Appearance = appearance26;
            appearance27.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridAvailSchedGroups.DisplayLayout.GroupByBox.BandLabelAppearance = appearance27;
            this.ultraGridAvailSchedGroups.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance28.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance28.BackColor2 = System.Drawing.SystemColors.Control;
            appearance28.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance28.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridAvailSchedGroups.DisplayLayout.GroupByBox.PromptAppearance = appearance28;
            this.ultraGridAvailSchedGroups.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGridAvailSchedGroups.DisplayLayout.MaxRowScrollRegions = 1;
            appearance29.BackColor = System.Drawing.SystemColors.Window;
            appearance29.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGridAvailSchedGroups.DisplayLayout.Override.ActiveCellAppearance = appearance29;
            appearance30.BackColor = System.Drawing.SystemColors.Highlight;
            appearance30.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraGridAvailSchedGroups.DisplayLayout.Override.ActiveRowAppearance = appearance30;
            this.ultraGridAvailSchedGroups.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridAvailSchedGroups.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance31.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGridAvailSchedGroups.DisplayLayout.Override.CardAreaAppearance = appearance31;
            appearance32.BorderColor = System.Drawing.Color.Silver;
            appearance32.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGridAvailSchedGroups.DisplayLayout.Override.CellAppearance = appearance32;
            this.ultraGridAvailSchedGroups.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGridAvailSchedGroups.DisplayLayout.Override.CellPadding = 0;
            appearance33.BackColor = System.Drawing.SystemColors.Control;
            appearance33.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance33.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance33.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance33.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridAvailSchedGroups.DisplayLayout.Override.GroupByRowAppearance = appearance33;
            appearance34.TextHAlignAsString = "Left";
            this.ultraGridAvailSchedGroups.DisplayLayout.Override.HeaderAppearance = appearance34;
            this.ultraGridAvailSchedGroups.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGridAvailSchedGroups.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance35.BackColor = System.Drawing.SystemColors.Window;
            appearance35.BorderColor = System.Drawing.Color.Silver;
            this.ultraGridAvailSchedGroups.DisplayLayout.Override.RowAppearance = appearance35;
            this.ultraGridAvailSchedGroups.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridAvailSchedGroups.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGridAvailSchedGroups.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.SingleAutoDrag;
            appearance36.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGridAvailSchedGroups.DisplayLayout.Override.TemplateAddRowAppearance = appearance36;
            this.ultraGridAvailSchedGroups.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGridAvailSchedGroups.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridAvailSchedGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridAvailSchedGroups.Location = new System.Drawing.Point(3, 16);
            this.ultraGridAvailSchedGroups.Name = "ultraGridAvailSchedGroups";
            this.ultraGridAvailSchedGroups.Size = new System.Drawing.Size(273, 244);
            this.ultraGridAvailSchedGroups.TabIndex = 0;
            this.ultraGridAvailSchedGroups.Text = "ultraGrid1";
            this.ultraGridAvailSchedGroups.DragDrop += new System.Windows.Forms.DragEventHandler(this.ultraGridAvailSchedGroups_DragDrop);
            this.ultraGridAvailSchedGroups.DragOver += new System.Windows.Forms.DragEventHandler(this.ultraGridAvailSchedGroups_DragOver);
            this.ultraGridAvailSchedGroups.DragLeave += new System.EventHandler(this.ultraGridAvailSchedGroups_DragLeave);
            this.ultraGridAvailSchedGroups.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGridAvailSchedGroups_InitializeLayout);
            this.ultraGridAvailSchedGroups.SelectionDrag += new System.ComponentModel.CancelEventHandler(this.ultraGridAvailSchedGroups_SelectionDrag);
            // 
            // ultraGroupBox4
            // 
            this.ultraGroupBox4.Controls.Add(this.buttonDefaultSchedGroup);
            this.ultraGroupBox4.Controls.Add(this.ultraGridAssignSchedGroups);
            this.ultraGroupBox4.Location = new System.Drawing.Point(326, 3);
            this.ultraGroupBox4.Name = "ultraGroupBox4";
            this.ultraGroupBox4.Size = new System.Drawing.Size(288, 263);
            this.ultraGroupBox4.TabIndex = 1;
            this.ultraGroupBox4.Text = "Assigned";
            // 
            // buttonDefaultSchedGroup
            // 
            this.buttonDefaultSchedGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDefaultSchedGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDefaultSchedGroup.Location = new System.Drawing.Point(176, 237);
            this.buttonDefaultSchedGroup.Name = "buttonDefaultSchedGroup";
            this.buttonDefaultSchedGroup.Size = new System.Drawing.Size(106, 23);
            this.buttonDefaultSchedGroup.TabIndex = 2;
            this.buttonDefaultSchedGroup.Text = "Set As Default";
            this.buttonDefaultSchedGroup.UseVisualStyleBackColor = true;
            this.buttonDefaultSchedGroup.Click += new System.EventHandler(this.buttonDefaultSchedGroup_Click);
            // 
            // ultraGridAssignSchedGroups
            // 
            this.ultraGridAssignSchedGroups.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraGridAssignSchedGroups.ContextMenuStrip = this.cmsModSchedGroup;
            appearance37.BackColor = System.Drawing.SystemColors.Window;
            appearance37.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraGridAssignSchedGroups.DisplayLayout.Appearance = appearance37;
            this.ultraGridAssignSchedGroups.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.ultraGridAssignSchedGroups.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridAssignSchedGroups.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance38.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance38.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance38.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance38.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridAssignSchedGroups.DisplayLayout.GroupByBox.Appearance = appearance38;
            appearance39.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridAssignSchedGroups.DisplayLayout.GroupByBox.BandLabelAppearance = appearance39;
            this.ultraGridAssignSchedGroups.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance40.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance40.BackColor2 = System.Drawing.SystemColors.Control;
            appearance40.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance40.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridAssignSchedGroups.DisplayLayout.GroupByBox.PromptAppearance = appearance40;
            this.ultraGridAssignSchedGroups.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGridAssignSchedGroups.DisplayLayout.MaxRowScrollRegions = 1;
            appearance41.BackColor = System.Drawing.SystemColors.Window;
            appearance41.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGridAssignSchedGroups.DisplayLayout.Override.ActiveCellAppearance = appearance41;
            appearance42.BackColor = System.Drawing.SystemColors.Highlight;
            appearance42.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraGridAssignSchedGroups.DisplayLayout.Override.ActiveRowAppearance = appearance42;
            this.ultraGridAssignSchedGroups.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridAssignSchedGroups.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance43.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGridAssignSchedGroups.DisplayLayout.Override.CardAreaAppearance = appearance43;
            appearance44.BorderColor = System.Drawing.Color.Silver;
            appearance44.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGridAssignSchedGroups.DisplayLayout.Override.CellAppearance = appearance44;
            this.ultraGridAssignSchedGroups.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGridAssignSchedGroups.DisplayLayout.Override.CellPadding = 0;
            appearance45.BackColor = System.Drawing.SystemColors.Control;
            appearance45.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance45.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance45.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance45.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridAssignSchedGroups.DisplayLayout.Override.GroupByRowAppearance = appearance45;
            appearance46.TextHAlignAsString = "Left";
            this.ultraGridAssignSchedGroups.DisplayLayout.Override.HeaderAppearance = appearance46;
            this.ultraGridAssignSchedGroups.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGridAssignSchedGroups.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance47.BackColor = System.Drawing.SystemColors.Window;
            appearance47.BorderColor = System.Drawing.Color.Silver;
            this.ultraGridAssignSchedGroups.DisplayLayout.Override.RowAppearance = appearance47;
            this.ultraGridAssignSchedGroups.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridAssignSchedGroups.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGridAssignSchedGroups.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.SingleAutoDrag;
            appearance48.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGridAssignSchedGroups.DisplayLayout.Override.TemplateAddRowAppearance = appearance48;
            this.ultraGridAssignSchedGroups.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGridAssignSchedGroups.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridAssignSchedGroups.Location = new System.Drawing.Point(3, 28);
            this.ultraGridAssignSchedGroups.Name = "ultraGridAssignSchedGroups";
            this.ultraGridAssignSchedGroups.Size = new System.Drawing.Size(279, 205);
            this.ultraGridAssignSchedGroups.TabIndex = 0;
            this.ultraGridAssignSchedGroups.Text = "ultraGrid2";
            this.ultraGridAssignSchedGroups.AllowDrop = true;
            this.ultraGridAssignSchedGroups.DragDrop += new System.Windows.Forms.DragEventHandler(this.ultraGridAssignSchedGroups_DragDrop);
            this.ultraGridAssignSchedGroups.DragOver += new System.Windows.Forms.DragEventHandler(this.ultraGridAssignSchedGroups_DragOver);
            this.ultraGridAssignSchedGroups.DragLeave += new System.EventHandler(this.ultraGridAssignSchedGroups_DragLeave);
            this.ultraGridAssignSchedGroups.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ultraGridAssignSchedGroups_InitializeRow);
            this.ultraGridAssignSchedGroups.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGridAssignSchedGroups_InitializeLayout);
            this.ultraGridAssignSchedGroups.SelectionDrag += new System.ComponentModel.CancelEventHandler(this.ultraGridAssignSchedGroups_SelectionDrag);
            // 
            // buttonAddSchedGroup
            // 
            this.buttonAddSchedGroup.Image = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.right;
            this.buttonAddSchedGroup.Location = new System.Drawing.Point(288, 47);
            this.buttonAddSchedGroup.Name = "buttonAddSchedGroup";
            this.buttonAddSchedGroup.Size = new System.Drawing.Size(32, 23);
            this.buttonAddSchedGroup.TabIndex = 1;
            this.buttonAddSchedGroup.UseVisualStyleBackColor = true;
            this.buttonAddSchedGroup.Click += new System.EventHandler(this.btnAddSchedGroup_Click);
            // 
            // buttonRemoveSchedGroup
            // 
            this.buttonRemoveSchedGroup.Image = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.left;
            this.buttonRemoveSchedGroup.Location = new System.Drawing.Point(288, 76);
            this.buttonRemoveSchedGroup.Name = "buttonRemoveSchedGroup";
            this.buttonRemoveSchedGroup.Size = new System.Drawing.Size(32, 23);
            this.buttonRemoveSchedGroup.TabIndex = 2;
            this.buttonRemoveSchedGroup.UseVisualStyleBackColor = true;
            this.buttonRemoveSchedGroup.Click += new System.EventHandler(this.btnRemoveSchedGroup_Click);
            // 
            // cmsModSchedGroup
            // 
            this.cmsModSchedGroup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiModSchedGroup});
            this.cmsModSchedGroup.Name = "cmsGroups";
            this.cmsModSchedGroup.Size = new System.Drawing.Size(184, 26);
            this.cmsModSchedGroup.Opening += new System.ComponentModel.CancelEventHandler(this.cmsModSchedGroup_Opening);
            // 
            // tsmiModSchedGroup
            // 
            this.tsmiModSchedGroup.Name = "tsmiModSchedGroup";
            this.tsmiModSchedGroup.Size = new System.Drawing.Size(183, 22);
            this.tsmiModSchedGroup.Text = "Set As Default Group";
            this.tsmiModSchedGroup.Click += new System.EventHandler(this.tsmiSetDefaultModSchedGroup_Click);
            // 
            // UserMaintUserGroups
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.ultraGroupBox2);
            this.Controls.Add(this.ultraGroupBox1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ugbOrderingGroup);
            this.Name = "UserMaintUserGroups";
            this.Size = new System.Drawing.Size(1280, 421);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.UserMaintUserGroups_Layout);
            ((System.ComponentModel.ISupportInitialize)(this.ugbAvailGroups)).EndInit();
            this.ugbAvailGroups.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugAvailGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugbAssignedGroups)).EndInit();
            this.ugbAssignedGroups.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugAssignedGroups)).EndInit();
            this.cmsGroups.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugbOrderingGroup)).EndInit();
            this.ugbOrderingGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
            this.ultraGroupBox2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
            this.ultraGroupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridAvailSchedGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).EndInit();
            this.ultraGroupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridAssignSchedGroups)).EndInit();
            this.cmsModSchedGroup.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private Infragistics.Win.Misc.UltraGroupBox ugbAvailGroups;
        private Infragistics.Win.Misc.UltraGroupBox ugbAssignedGroups;
        /// <summary>
        /// Available permission groups, bound to the two-column table from getUnAssignedGroups.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraGrid ugAvailGroups;
        /// <summary>
        /// Assigned permission groups, bound to a copy of the user's link table plus Name; its
        /// cells hold the flags and link keys the handlers read.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraGrid ugAssignedGroups;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.ContextMenuStrip cmsGroups;
        private System.Windows.Forms.ToolStripMenuItem tsmiSetAsDefault;
        private System.Windows.Forms.Button btnDefaultGroup;
        private Infragistics.Win.Misc.UltraGroupBox ugbOrderingGroup;
        /// <summary>
        /// Drop-down list of ordering-group descriptions with a blank first entry; only listed
        /// descriptions can be chosen.
        /// </summary>
        private Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Combobox cbxOrderingGroup;
        /// <summary>
        /// Empty panel placed on the control; no code in this class reads it.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnEmergency;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
        private System.Windows.Forms.Panel panel3;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox3;
        /// <summary>
        /// Available scheduling groups, bound to the two-column table from
        /// getUnAssignedModSchedGroups.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridAvailSchedGroups;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox4;
        private System.Windows.Forms.Button buttonDefaultSchedGroup;
        /// <summary>
        /// Assigned scheduling groups, bound to a copy of the user's scheduling link table plus
        /// Name, with the default-group context menu attached.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridAssignSchedGroups;
        private System.Windows.Forms.Button buttonAddSchedGroup;
        private System.Windows.Forms.Button buttonRemoveSchedGroup;
        private System.Windows.Forms.ContextMenuStrip cmsModSchedGroup;
        private System.Windows.Forms.ToolStripMenuItem tsmiModSchedGroup;

        #endregion Component Designer generated code

    }
}
