/*
 * Manages user groups and their memberships in memory and writes them to the data store on Save.
 * The top grid lists the groups. Activating one loads its members into the right-hand grid and the
 * enabled users outside the group into the left-hand grid, and shows the group's rights in the
 * docked permissions control. Buttons, context menus, double-clicks, the Delete key and drag and
 * drop add or remove USER_X_USER_GROUP rows in m_dsUserGroup, reload both user grids and call
 * FireDataChange. New and Edit collect values through UserGroupEditForm and write them into
 * USER_GROUP rows. Load has to run first, because it fills the lookup datasets that every grid
 * binds to.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.r2Common.Controls;
using Infragistics.Win.UltraWinGrid;
using System.ComponentModel;
using System.Text;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Util;
using Velneto.RISr2.r2Common.ControlIntercept;
using System.Windows.Forms;
using Velneto.RISr2.Logging;
using System.Collections.Generic;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.UserGroups
{
    /// <summary>
    /// Control for creating user groups.
    /// </summary>
    public partial class UserGroupScreen : ContentAreaBase
    {
        /// <summary>
        /// Constructor for UserGroupScreen.
        /// </summary>
        public UserGroupScreen()
        {
            Velneto.RISr2.Logging.Logger.Log(101547m, "Load Start: " + System.DateTime.Today.TimeOfDay);
            // The grids must exist before the ClickCell handlers below can attach to them.
            InitializeComponent();
            //Turn off the solution explorer.
            ShowInSolutionExplorer = false;
            // The permissions control is added after the designer's split container, and its Right
            // dock puts it along the right edge of the screen beside the grids.
            Controls.Add(mPermissions);
            // Any edit inside the permissions control marks the screen as changed. Save then
            // persists those edits through mPermissions.Save.
            mPermissions.DataChanged += (sender, e) => FireDataChange();
            // Clicking any cell of a member row shows that person's rights. The key is read from
            // the PERSON_KEY column by name, and the membership table shares that column name with
            // USERLIST.
            ugGroupMembers.ClickCell += (sender, e) => ShowPermissions(e.Cell.Row.Cells[m_dsUserList.USERLIST.PERSON_KEYColumn.ColumnName].Value, "User");
            // The same lookup runs for the available-users grid, whose rows come straight from
            // USERLIST.
            ugAvailableUsers.ClickCell += (sender, e) => ShowPermissions(e.Cell.Row.Cells[m_dsUserList.USERLIST.PERSON_KEYColumn.ColumnName].Value, "User");
        }

        #region Data Variables
        /// <summary>
        /// Reloaded from the store before each delete confirmation, then written back and reloaded
        /// at the end of Save.
        /// </summary>
        private ModalityScheduleGroup mdsScheduleGroup = new ModalityScheduleGroup();
        /// <summary>
        /// Every user known to the store. It is the source of the available-users view and the name
        /// lookup that fills the member grid's name columns.
        /// </summary>
        private UserList m_dsUserList = new UserList();
        /// <summary>
        /// Holds the groups (USER_GROUP) and the memberships (USER_X_USER_GROUP). Every add,
        /// remove, new, edit and delete changes this dataset, and Save sends it to the store.
        /// </summary>
        private UserGroup m_dsUserGroup = new UserGroup();
        private GuiScreenDetail m_dsGuiScreenDetail = new GuiScreenDetail();

        /// <summary>
        /// Group mapping data which remembers all the user mapping that the screen knows about.
        /// </summary>
        private GroupAdMappings mMappings = new GroupAdMappings();

        /// <summary>
        /// Rights of the group chosen in the groups list, or of the user last clicked in a users list.
        /// </summary>
        private Permissions.PermissionsUserControl mPermissions = new Permissions.PermissionsUserControl { Dock = DockStyle.Right };

        /// <summary>
        /// Need it to set a group which is to be added back after refresh.
        /// If user group name matches, used to focus on the added group.
        /// </summary>
        string strName = "";
        /// <summary>
        /// Description is set as empty after the creation of User Group
        /// It is used to store the group description for group editing and adding
        /// </summary>
        string strDesc = "";
        /// <summary>
        /// Need it to set a group to add back after refresh.
        /// If group's lock setting matches, use the new group.
        /// </summary>
        decimal nWorkstationLock = -1;
        /// <summary>
        /// Need it to set a group to add back after refresh.
        /// If group's GuiActionSpecKey matches, use the new group.
        /// </summary>
        decimal GuiActionSpecKey = -1;

        /// <summary>
        /// Marker values kept in msWhichGridDragged to record which grid a drag most recently left.
        /// </summary>
        const string ALLUSERS = "ALLUSERS";
        const string GROUPS = "GROUPS";
        /// <summary>
        /// Joins a column name and a value into a DataView RowFilter, for example "PERSON_KEY =
        /// 42".
        /// </summary>
        private static readonly string EQUALS = " = ";
        /// <summary>
        /// Names of the three columns that addDemographicsColumnsToCrossReferenceTable adds to the
        /// membership copy. The name lookup and the sort indicators find these columns by the same
        /// strings.
        /// </summary>
        private static readonly string LAST_NAME = "Last Name";
        private static readonly string FIRST_NAME = "First Name";
        private static readonly string USER_ID = "User ID";
        /// <summary>
        /// Resolved with Type.GetType to give the added name columns a string type.
        /// </summary>
        private static readonly string SYSTEM_STRING = "System.String";
        /// <summary>
        /// Set by the two DragLeave handlers and read, then cleared, by the two DragDrop handlers.
        /// A drop only acts when this holds the marker of the opposite grid.
        /// </summary>
        string msWhichGridDragged = "";

        /// <summary>
        /// Evaluated once per instance, when the fields initialise, and inserted as literal text
        /// into the computed lock-time column built in UserGroupScreen_Load.
        /// </summary>
        string strNever = GUIIntercept.ApplyTranslation("Never Lock");
        string strUseGlobal = GUIIntercept.ApplyTranslation("Use Global Setting");
        #endregion
        #region public methods
        /// <summary>
        /// Ignores fileName and returns a fresh screen. That screen loads its own data when its
        /// Load event fires.
        /// </summary>
        public override ContentAreaBase Open(string fileName)
        {
            return new UserGroupScreen();
        }
        #endregion
        #region private methods
        /// <summary>
        /// Binds the groups grid straight to the USER_GROUP table and tags each grid row with its
        /// DataRow. Grid rows skip deleted table rows, so the grid index advances only on rows that
        /// are not deleted. For example, table rows A, B (deleted), C give grid row 0 = A and grid
        /// row 1 = C. The pairing assumes the grid lists rows in table order at the moment of
        /// binding.
        /// </summary>
        private void LoadUserGroups()
        {
            DataTable table = m_dsUserGroup.USER_GROUP;
            ugGroupsList.DataSource = table;
            ugGroupsList.DataMember = string.Empty;
            int index = 0;
            for (int i = 0; i < table.Rows.Count; i++)
            {
                if (table.Rows[i].RowState != DataRowState.Deleted)
                {
                    ugGroupsList.Rows[index++].Tag = table.Rows[i];
                }
            }

            //set the grid headers
            ugGroupsList.DisplayLayout.Bands[0].Columns[m_dsUserGroup.USER_GROUP.NAMEColumn.ColumnName.ToString()].Header.Caption = GUIIntercept.ApplyTranslation("Name");
            // Headers are translated again on every rebind, because rebinding can rebuild the
            // band's columns.
            ugGroupsList.DisplayLayout.Bands[0].Columns[m_dsUserGroup.USER_GROUP.DESCRIPTIONColumn.ColumnName.ToString()].Header.Caption = GUIIntercept.ApplyTranslation("Description");
        }

        /// <summary>
        /// Shows the rights of the group ("Group") or user ("User") of that key; a group not saved yet
        /// has no key on the server, so its rights cannot be edited before it is saved.
        /// </summary>
        private void ShowPermissions(object key, string caller)
        {
            // The third argument is true only when the key converts to a number above zero. A null
            // key converts to 0 and so also counts as unsaved.
            Velneto.RISr2.r2Common.Login.AuthorizationManager.ChangeAccessiblity(mPermissions, true, Convert.ToDecimal(key) > 0);
            // The key is passed as text together with "User" or "Group", so one control serves
            // both the group and the user grids.
            mPermissions.PermissionsUserControl_Refresh(key.ToString(), caller);
        }

        private void LoadUsersInGroup()
        {
            // An active filter row counts as having no group, and the member grid is left as it
            // was.
            if (ugGroupsList.ActiveRow == null || ugGroupsList.ActiveRow is UltraGridFilterRow)
                return; //no current record to load

            LoadControlWithGroupMembers();
        }

        /// <summary>
        /// Builds a per-group copy of the membership rows, binds the members grid to it, and fills
        /// each row's name columns by looking its person key up in USERLIST. Because the grid shows
        /// a copy, writing the names never changes m_dsUserGroup.
        /// </summary>
        private void LoadControlWithGroupMembers()
        {
            //get all the available users
            DataView dvUserGroups = new DataView();
            // This view serves only as a lookup. Its RowFilter is replaced for each member below.
            dvUserGroups.Table = m_dsUserList.USERLIST;

            DataTable dtCrossReference = null;
            // Includes unsaved additions and deleted rows of the active group, because the copy is
            // taken from the in-memory dataset.
            dtCrossReference = getCrossReferenceDataTableForGroupMembers();

            //load up the ultragrid
            ugGroupMembers.DataSource = dtCrossReference;

            int gridIndex = 0;
            for (int i = 0; i < dtCrossReference.Rows.Count; i++)
            {
                // Rows are read from the table by position. The grid index is kept separately,
                // because deleted rows have no grid row.
                DataRow row = dtCrossReference.Rows[i];
                // Grid rows cover only rows that are not deleted, so the grid index moves on its
                // own counter. This holds only while the grid has not been re-sorted when the
                // rows are read.
                if ((row.RowState != DataRowState.Deleted))
                {
                    // The tag links the grid row to the copied membership row.
                    ugGroupMembers.Rows[gridIndex++].Tag = row;
                    // A member with person key 42 yields the filter "PERSON_KEY = 42", leaving one
                    // matching user in the view.
                    dvUserGroups.RowFilter = m_dsUserList.USERLIST.PERSON_KEYColumn.ColumnName.ToString() + EQUALS + row[m_dsUserList.USERLIST.PERSON_KEYColumn.ColumnName].ToString();

                    // Every member's person key must exist in USERLIST. With no match, indexing
                    // the empty view throws.
                    Velneto.RISr2.Datastore.WebReference.UserList.USERLISTRow drUser = dvUserGroups[0].Row as Velneto.RISr2.Datastore.WebReference.UserList.USERLISTRow;
                    // Row i is the same row as row above. The names are written after binding, and
                    // the bound grid shows them.
                    dtCrossReference.Rows[i][LAST_NAME] = drUser.LAST_NAME;
                    dtCrossReference.Rows[i][FIRST_NAME] = drUser.FIRST_NAME;
                    dtCrossReference.Rows[i][USER_ID] = drUser.USERID;
                }
            }

            // Sort indicators are set only when rows exist. Last name sorts first, then first
            // name, both ascending.
            if (ugGroupMembers.Rows.Count > 0)
            {
                ugGroupMembers.DisplayLayout.Bands[0].Columns[LAST_NAME].SortIndicator = SortIndicator.Ascending;
                ugGroupMembers.DisplayLayout.Bands[0].Columns[FIRST_NAME].SortIndicator = SortIndicator.Ascending;
                // Reapplies any filter-row criteria to the freshly bound rows.
                ugGroupMembers.DisplayLayout.RefreshFilters();
            }
        }

        /// <summary>
        /// Returns a detached membership table for the active group, with three empty name columns
        /// added. It copies the whole group dataset, asks the data store to fill its
        /// USER_X_USER_GROUP lookup for the group key, and then drops every membership row that
        /// belongs to another group.
        /// </summary>
        private DataTable getCrossReferenceDataTableForGroupMembers()
        {
            // The copy keeps row states. Pending additions and deletions in m_dsUserGroup
            // therefore show up, and later changes to the copy leave the original untouched.
            UserGroup dsUserGroup = (UserGroup)m_dsUserGroup.Copy();

            // Requires an active group row. With none, ActiveRow is null and this throws. The add
            // handlers catch that and show a prompt.
            DataRow dr = ((DataRowView)ugGroupsList.ActiveRow.ListObject).Row;
            Velneto.RISr2.Datastore.WebReference.UserGroup.USER_GROUPRow drUserGroup = dr as UserGroup.USER_GROUPRow;
            decimal spKey = drUserGroup.USER_GROUP_KEY;

            //build up lookup tables
            RISDataStore.getInstance().getLookupTable(dsUserGroup, dsUserGroup.USER_X_USER_GROUP, dsUserGroup.USER_X_USER_GROUP.USER_GROUP_KEYColumn, spKey);
            // The table that belongs to the copy, not to m_dsUserGroup.
            DataTable dt = dsUserGroup.USER_X_USER_GROUP;
            // For group key 7 the filter is "USER_GROUP_KEY <> 7". Including the Deleted state
            // also removes other groups' deleted rows. This group's deleted rows stay, and the
            // loops that read the table skip them.
            foreach (DataRow other in dt.Select(dsUserGroup.USER_X_USER_GROUP.USER_GROUP_KEYColumn.ColumnName + " <> " + spKey, "", DataViewRowState.CurrentRows | DataViewRowState.Deleted)) dt.Rows.Remove(other);
            // Adds USER_ID, LAST_NAME and FIRST_NAME columns, which stay empty until
            // LoadControlWithGroupMembers fills them.
            addDemographicsColumnsToCrossReferenceTable(ref dt);

            return dt;
        }

        /// <summary>
        /// Adds three string columns of at most 250 characters. Adding them twice to the same table
        /// would throw for duplicate column names. Each caller passes a fresh copy, so that does
        /// not happen here.
        /// </summary>
        private static void addDemographicsColumnsToCrossReferenceTable(ref DataTable dt)
        {
            //add demographic columns to USER_X_USER_GROUP table
            DataColumn dc = new DataColumn(USER_ID, System.Type.GetType(SYSTEM_STRING));
            dc.MaxLength = 250;
            dt.Columns.Add(dc);

            dc = new DataColumn(LAST_NAME, System.Type.GetType(SYSTEM_STRING));
            dc.MaxLength = 250;
            dt.Columns.Add(dc);

            dc = new DataColumn(FIRST_NAME, System.Type.GetType(SYSTEM_STRING));
            dc.MaxLength = 250;
            dt.Columns.Add(dc);
        }

        /// <summary>
        /// Runs when the members grid is bound. It hides the key and flag columns by name. Every
        /// name looked up must exist in the bound membership table, or the column indexer throws.
        /// The USER_GROUP_KEY and LAST_UPDATED names are taken from USER_GROUP and must match
        /// columns of the same name in the membership copy.
        /// </summary>
        private void ugGroupMembers_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            e.Layout.GroupByBox.Hidden = true;

            //make sure new column order is correct and set column widths
            e.Layout.Bands[0].Columns[m_dsUserGroup.USER_X_USER_GROUP.USER_X_USER_GROUP_KEYColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[m_dsUserList.USERLIST.PERSON_KEYColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[m_dsUserGroup.USER_X_USER_GROUP.ORG_STRUCTURE_KEYColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[m_dsUserGroup.USER_GROUP.USER_GROUP_KEYColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[m_dsUserGroup.USER_X_USER_GROUP.ISDEFAULTColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[m_dsUserGroup.USER_X_USER_GROUP.ISEMERGENCYColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[m_dsUserGroup.USER_GROUP.LAST_UPDATEDColumn.ColumnName].Hidden = true;
            // Overrides the designer's EditAndSelectText. A click now selects the whole row, which
            // the Remove actions and dragging work from.
            e.Layout.Bands[0].Override.CellClickAction = CellClickAction.RowSelect;

            // Sizes the columns after the hidden ones are taken out of the layout.
            StandardUltraGridLayout.PerformColumnAutoResize(ugGroupMembers);

        }

        /// <summary>
        /// Shows the enabled users who are not current members of the active group. It builds a
        /// second membership copy, gathers the person keys of its rows that are not deleted, and
        /// appends a NOT IN clause to the view's filter.
        /// </summary>
        private void LoadAvailableUsers()
        {
            //get all the available users who should be in the list
            DataView dvUsers = new DataView();
            dvUsers.Table = m_dsUserList.USERLIST;
            // The column's ToString gives its name, so the filter reads "ENABLED = 'Y'". Users
            // with any other value are left out.
            dvUsers.RowFilter = m_dsUserList.USERLIST.ENABLEDColumn + " = 'Y'";

            DataTable dtCrossReference = null;
            // A separate copy from the one bound to the members grid, used here only to read
            // person keys.
            dtCrossReference = getCrossReferenceDataTableForGroupMembers();
            //If there are already group members, we don't show them on the 'all users' list 
            if (dtCrossReference.Rows.Count > 0)
            {
                //build a string to exclude the users already in the group 
                StringBuilder strBuilder = new StringBuilder();
                // Stays false when every membership row of the group is deleted. In that case no
                // NOT IN clause is added, and every enabled user is shown.
                bool hasMembers = false;
                strBuilder.Append("( ");
                for (int index = 0; index < dtCrossReference.Rows.Count; index++)
                {
                    DataRow row = dtCrossReference.Rows[index];
                    if ((row.RowState != DataRowState.Deleted))
                    {
                        // Person keys are numeric, so they go into the list without quotes.
                        // Members 3 and 5 both end up inside the bracketed list.
                        string strPersonKey = row[m_dsUserList.USERLIST.PERSON_KEYColumn.ColumnName].ToString();
                        strBuilder.Append(strPersonKey);
                        strBuilder.Append(", ");
                        hasMembers = true;
                    }
                }

                strBuilder.Append(" )");
                if (hasMembers)
                {
                    // Combined with the ENABLED condition through AND, so a user must be enabled
                    // and not a member.
                    dvUsers.RowFilter += " AND " + m_dsUserList.USERLIST.PERSON_KEYColumn + " NOT IN " + strBuilder.ToString();
                }
            }

            //get the all users grid to show users
            ugAvailableUsers.DataSource = dvUsers;
            // The data source is already a DataView, so no member path is needed.
            ugAvailableUsers.DataMember = string.Empty;

            // Headers are set again after each rebind.
            SetAllUsersListGridColumnsHeaders();
        }

        /// <summary>
        /// Translates the designer captions in place, feeding back each control's current text. It
        /// runs once, from UserGroupScreen_Load.
        /// </summary>
        private void TranslateStrings()
        {
            addToolStripMenuItem.Text = GUIIntercept.ApplyTranslation(addToolStripMenuItem.Text, true);
            btnDelete.Text = GUIIntercept.ApplyTranslation(btnDelete.Text, true);
            btnEdit.Text = GUIIntercept.ApplyTranslation(btnEdit.Text, true);
            btnNew.Text = GUIIntercept.ApplyTranslation(btnNew.Text, true);
            deleteStripMenuItem3.Text = GUIIntercept.ApplyTranslation(deleteStripMenuItem3.Text, true);
            deleteToolStripMenuItem.Text = GUIIntercept.ApplyTranslation(deleteToolStripMenuItem.Text, true);
            editToolStripMenuItem.Text = GUIIntercept.ApplyTranslation(editToolStripMenuItem.Text, true);
            gbxAllUsers.Text = GUIIntercept.ApplyTranslation(gbxAllUsers.Text, true);
            gbxUserGroups.Text = GUIIntercept.ApplyTranslation(gbxUserGroups.Text, true);
            gbxUsersInGroup.Text = GUIIntercept.ApplyTranslation(gbxUsersInGroup.Text, true);
            newToolStripMenuItem.Text = GUIIntercept.ApplyTranslation(newToolStripMenuItem.Text, true);
        }
        #endregion
        #region user control events

        /// <summary>
        /// Loads the tables defined within the USER_GROUP_DETAIL dataset from the RIS
        /// through the screen's control to the web service, onto the screen.
        /// </summary>
        /// <param name="sender">Object Causing the Event</param>
        /// <param name="e">Empty</param>
        private void UserGroupScreen_Load(object sender, EventArgs e)
        {
            // All three datasets must be loaded before the computed column and LoadUserGroups
            // below.
            RISDataStore.getInstance().loadLookupTable(m_dsUserList);
            RISDataStore.getInstance().loadLookupTable(m_dsUserGroup);
            RISDataStore.getInstance().loadLookupTable(mMappings);

            // The view is used only to reach its underlying table.
            DataView dv = new DataView(m_dsUserGroup.USER_GROUP, "", "", DataViewRowState.CurrentRows);
            //Add column for Translation
            string expression = string.Format("IIF(WORKSTATION_LOCK_TIME=0, '{0}', '')" +
                " +  IIF(WORKSTATION_LOCK_TIME > 0, WORKSTATION_LOCK_TIME, '')" +
                " + IIF(WORKSTATION_LOCK_TIME < 0, '{1}', '')", strNever, strUseGlobal);
            // A computed string column. A stored 0 shows strNever, a positive value such as 15
            // shows "15", and a negative value shows strUseGlobal. It must exist before
            // LoadUserGroups binds the grid, because ugGroups_InitializeLayout sets its caption by
            // name.
            dv.Table.Columns.Add("WORKSTATION_LOCK_TIME_TEMP", System.Type.GetType("System.String"), expression);

            // Translate strings on form
            TranslateStrings();
            // Binding raises ugGroups_InitializeLayout.
            LoadUserGroups();
            if (ugGroupsList.Rows.Count > 0)
            {//sort by name
                // Sorts by whichever column sits at position 1 of the band.
                ugGroupsList.DisplayLayout.Bands[0].Columns[1].SortIndicator = SortIndicator.Ascending;
                // Works in sorted order, so the top row on screen becomes active. Activating it
                // raises ugGroupsList_AfterRowActivate, which loads both user grids and the
                // permissions.
                ugGroupsList.DisplayLayout.SortedBands.Layout.Rows[0].Selected = true;
                ugGroupsList.DisplayLayout.SortedBands.Layout.Rows[0].Activate();
            }
            Velneto.RISr2.Logging.Logger.Log(101548m, "Load End: " + System.DateTime.Today.TimeOfDay);

        }

        /// <summary>
        /// Sets the column headers translated
        /// </summary>
        private void SetAllUsersListGridColumnsHeaders()
        {
            // Captions are found by column name, while the two sort columns below are found by
            // position in the USERLIST schema.
            ugAvailableUsers.DisplayLayout.Bands[0].Columns[m_dsUserList.USERLIST.USERIDColumn.ColumnName.ToString()].Header.Caption = GUIIntercept.ApplyTranslation("User ID");
            ugAvailableUsers.DisplayLayout.Bands[0].Columns[m_dsUserList.USERLIST.LAST_NAMEColumn.ColumnName.ToString()].Header.Caption = GUIIntercept.ApplyTranslation("Last Name");
            ugAvailableUsers.DisplayLayout.Bands[0].Columns[m_dsUserList.USERLIST.FIRST_NAMEColumn.ColumnName.ToString()].Header.Caption = GUIIntercept.ApplyTranslation("First Name");
            // Adding a second SortIndicator gives a two-level sort: column 3 first, then column 4.
            ugAvailableUsers.DisplayLayout.Bands[0].Columns[3].SortIndicator = SortIndicator.Ascending;
            ugAvailableUsers.DisplayLayout.Bands[0].Columns[4].SortIndicator = SortIndicator.Ascending;
        }

        /// <summary>
        /// Returns the position in the user group table of the non-deleted group with the given key,
        /// or -1 when there is none.
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        private int locateGroupPosition(int rowIndex)
        {
            // The parameter holds a group key, not a row index. The returned position counts
            // deleted rows, so it is a table position. For example, rows with keys 3, 5 (deleted)
            // and 9, searched for key 9, give 2.
            int groupIx = -1;
            for (int i = 0; i < m_dsUserGroup.USER_GROUP.Count; i++)
            {
                if (m_dsUserGroup.USER_GROUP[i].RowState != DataRowState.Deleted)
                {
                    // A deleted row is skipped before its key is read, because reading a field of
                    // a deleted row throws.
                    if (m_dsUserGroup.USER_GROUP[i].USER_GROUP_KEY == rowIndex)
                    {
                        groupIx = i;
                        break;
                    }
                }
            }
            return groupIx;
        }

        /// <summary>
        /// Runs when the available-users grid binds. It hides the flag, key, password and user-name
        /// columns. Each named column must exist in USERLIST.
        /// </summary>
        private void ugUsers_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            e.Layout.GroupByBox.Hidden = true;

            //don't show these columns
            e.Layout.Bands[0].Columns[m_dsUserList.USERLIST.ENABLEDColumn.ColumnName.ToString()].Hidden = true; //No need to display it in the users grid
            e.Layout.Bands[0].Columns[m_dsUserList.USERLIST.PERSON_KEYColumn.ColumnName.ToString()].Hidden = true;
            e.Layout.Bands[0].Columns[m_dsUserList.USERLIST.PASSWORDColumn.ColumnName.ToString()].Hidden = true;
            e.Layout.Bands[0].Columns[m_dsUserList.USERLIST.USER_NAMEColumn.ColumnName.ToString()].Hidden = true;
            // A click selects the whole row, which the Add actions and dragging use.
            e.Layout.Bands[0].Override.CellClickAction = CellClickAction.RowSelect;
            // Birth dates show as dates with no calendar drop-down.
            e.Layout.Bands[0].Columns[m_dsUserList.USERLIST.BIRTH_DATEColumn.ColumnName].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DateWithoutDropDown;
            StandardUltraGridLayout.ApplyGridColumnResizeProperties(ugAvailableUsers);
        }

        /// <summary>
        /// Runs when the groups grid binds. It hides the key and raw columns, blocks in-grid edits,
        /// and turns the startup action and theme key columns into drop-down lists that display
        /// descriptions and names instead of key numbers. It reads two lookup datasets from the
        /// data store on each call.
        /// </summary>
        private void ugGroups_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            e.Layout.GroupByBox.Hidden = true;
            //make sure new column order is correct and set column widths
            e.Layout.Bands[0].Columns[m_dsUserGroup.USER_GROUP.USER_GROUP_KEYColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Override.CellClickAction = CellClickAction.RowSelect;
            // Cells are read-only in the grid. Groups change only through the New and Edit
            // dialogs.
            e.Layout.Bands[0].Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            //Load Dropdown List for Startup GUI Action
            Velneto.RISr2.Datastore.WebReference.GuiScreenDetail m_dsGuiScreenDetail = new Velneto.RISr2.Datastore.WebReference.GuiScreenDetail();
            // This local dataset shadows the field of the same name and is fetched from the store
            // by its dataset name.
            m_dsGuiScreenDetail = (Velneto.RISr2.Datastore.WebReference.GuiScreenDetail)Velneto.RISr2.Datastore.RISDataStore.getInstance().getLookupTable(m_dsGuiScreenDetail.DataSetName);
            Infragistics.Win.BindableValueList GuiActionlist = new Infragistics.Win.BindableValueList();
            // Actions are listed in SHELL_ACTION order. Only current rows are included.
            DataView viewGuiAction = new DataView(m_dsGuiScreenDetail.GUI_ACTION, "", m_dsGuiScreenDetail.GUI_ACTION.SHELL_ACTIONColumn.ColumnName, DataViewRowState.CurrentRows);
            GuiActionlist.DataSource = viewGuiAction;
            GuiActionlist.DisplayMember = m_dsGuiScreenDetail.GUI_ACTION.DESCRIPTIONColumn.ColumnName;
            // The value list shares this control's binding context, so it binds under the same
            // currency manager as the grid.
            GuiActionlist.BindingContext = this.BindingContext;
            // Each DEFAULT_GUI_ACTION_KEY cell now shows the matching action's DESCRIPTION.
            e.Layout.Bands[0].Columns[Velneto.RISr2.Datastore.DSDetails.UserGroup.USER_GROUP.DEFAULT_GUI_ACTION_KEYColumn.ColumnName].ValueList = GuiActionlist;
            e.Layout.Bands[0].Columns[Velneto.RISr2.Datastore.DSDetails.UserGroup.USER_GROUP.DEFAULT_GUI_ACTION_KEYColumn.ColumnName].Header.Caption = GUIIntercept.ApplyTranslation("Startup GUI Action");
            e.Layout.Bands[0].Columns[Velneto.RISr2.Datastore.DSDetails.UserGroup.USER_GROUP.DEFAULT_GUI_ACTION_KEYColumn.ColumnName].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            //Load Dropdown List for Visual Theme
            Velneto.RISr2.Datastore.WebReference.GUITheme m_dsGUITheme = new Velneto.RISr2.Datastore.WebReference.GUITheme();
            // Fetched from the store by dataset name, like the action lookup above.
            m_dsGUITheme = (Velneto.RISr2.Datastore.WebReference.GUITheme)Velneto.RISr2.Datastore.RISDataStore.getInstance().getLookupTable(m_dsGUITheme.DataSetName);
            Infragistics.Win.BindableValueList GuiThemeList = new Infragistics.Win.BindableValueList();
            // Themes are listed in key order.
            DataView themeGuiAction = new DataView(m_dsGUITheme._GUI_THEME, "", m_dsGUITheme._GUI_THEME.GUI_THEME_KEYColumn.ColumnName, DataViewRowState.CurrentRows);
            GuiThemeList.DataSource = themeGuiAction;
            GuiThemeList.DisplayMember = m_dsGUITheme._GUI_THEME.NAMEColumn.ColumnName;
            GuiThemeList.BindingContext = this.BindingContext;
            // Each GUI_THEME_KEY cell shows the matching theme's NAME.
            e.Layout.Bands[0].Columns[Velneto.RISr2.Datastore.DSDetails.UserGroup.USER_GROUP.GUI_THEME_KEYColumn.ColumnName].ValueList = GuiThemeList;
            e.Layout.Bands[0].Columns[Velneto.RISr2.Datastore.DSDetails.UserGroup.USER_GROUP.GUI_THEME_KEYColumn.ColumnName].Header.Caption = GUIIntercept.ApplyTranslation("Visual Theme");
            e.Layout.Bands[0].Columns[Velneto.RISr2.Datastore.DSDetails.UserGroup.USER_GROUP.GUI_THEME_KEYColumn.ColumnName].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            //End Dropdown List
            //This is to correct problem with display row filter 
            ugGroupsList.DisplayLayout.Override.ExpansionIndicator = ShowExpansionIndicator.Never;
            // Together with the hidden expansion indicator and zero indentation, this stops the
            // single band from being drawn as a hierarchy.
            ugGroupsList.DisplayLayout.RowConnectorStyle = RowConnectorStyle.None;
            ugGroupsList.DisplayLayout.Bands[0].Indentation = 0;
            //End filter row fix
            e.Layout.Bands[0].Columns["WORKSTATION_LOCK_TIME_TEMP"].Header.Caption = GUIIntercept.ApplyTranslation("Workstation Lock Time");
            e.Layout.Bands[0].Columns[m_dsUserGroup.USER_GROUP.LAST_UPDATEDColumn.ColumnName].Hidden = true;
            // The raw numeric lock time is hidden. The translated computed column above replaces
            // it on screen.
            e.Layout.Bands[0].Columns[m_dsUserGroup.USER_GROUP.WORKSTATION_LOCK_TIMEColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[m_dsUserGroup.USER_GROUP.CONTROL_STYLEColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[m_dsUserGroup.USER_GROUP.IMAGEColumn.ColumnName].Hidden = true;

            // Sizes the columns after the hiding above.
            StandardUltraGridLayout.PerformColumnAutoResize(ugGroupsList);
        }

        /// <summary>
        /// Handles the Click event of the btnNew control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnNew_Click(object sender, EventArgs e)
        {
            Logger.Log(101549m);
            // Key -1 and no mappings mark the dialog as creating a new group.
            UserGroupEditForm form = new UserGroupEditForm(-1,null);
            form.Text = "Add User Group";
            // The retry fields are non-empty when a previous attempt was rejected as a duplicate
            // name, or when a new group could not be found by name afterwards. The dialog then
            // reopens with the earlier input.
            form.txtGroupName.Text = strName;//Set the group name and description
            form.txtGroupDesc.Text = strDesc;
            form.SetGroupImage(null, false);

            // Only a positive, user-specified lock time is filled in. The option buttons are reset
            // just below.
            if (nWorkstationLock > 0)
            {
                form.cmbWorkstationLock.Value = nWorkstationLock;
            }

            // The global-setting option is checked on every open, including a retry.
            form.rbGlobalSetting.Checked = true;
            // Holds -1 on the first open.
            form.cbxDefaultWorklist.SelectedValue = (int)GuiActionSpecKey;

            // Set length limitations
            form.txtGroupName.MaxLength = m_dsUserGroup.USER_GROUP.NAMEColumn.MaxLength;
            form.txtGroupDesc.MaxLength = m_dsUserGroup.USER_GROUP.DESCRIPTIONColumn.MaxLength;
            // The placeholder icon is set after the length limits and replaces the null image set
            // above.
            form.SetGroupImage(new Bitmap(Properties.Resources.GroupIconNotDefined), true);
            // Any result other than OK takes the reset branch at the end.
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string controlStyleXml = form.ControlStyleXML;

                // Kept in fields so that a duplicate-name retry can reopen the dialog with the
                // same input.
                strName = form.txtGroupName.Text;//Store the Group Name for reopen form
                strDesc = form.txtGroupDesc.Text;

                //WORKSTATION_LOCK_TIME
                if (form.rbUserSpecified.Checked)
                {
                    // Lock encoding shared with Edit and with the computed column: a positive
                    // value is user-specified, -1 means use the global setting, and 0 means never
                    // lock.
                    nWorkstationLock = form.cmbWorkstationLock.Value;
                }
                else if (form.rbGlobalSetting.Checked)
                {
                    nWorkstationLock = -1;
                }
                else
                {
                    nWorkstationLock = 0;
                }

                //DEFAULT_GUI_ACTION_KEY
                if (form.cbxDefaultWorklist.Text.Length > 0)//DEFAULT_GUI_ACTION_KEY can set to null
                {
                    // Runs only when the combo shows text. The unbox requires SelectedValue to be
                    // a boxed decimal. With no text the previous value remains, which is -1 after
                    // a reset and stores null below.
                    GuiActionSpecKey = (decimal)form.cbxDefaultWorklist.SelectedValue;
                }

                // DataTable.Select checks current rows only, so the name of a group that was
                // deleted but not yet saved counts as free. A match sends the user back into the
                // dialog.
                if (m_dsUserGroup.USER_GROUP.Select(m_dsUserGroup.USER_GROUP.NAMEColumn + " = '"
                    + Velneto.RISr2.UI.Utils.UtilsLib.EscapeChars(form.txtGroupName.Text) + "'").Length == 0)
                {
                    UserGroup.USER_GROUPRow drNew = m_dsUserGroup.USER_GROUP.NewUSER_GROUPRow();
                    drNew.NAME = strName;
                    drNew.DESCRIPTION = strDesc;
                    drNew.WORKSTATION_LOCK_TIME = nWorkstationLock;

                    // -1 is the marker for "no startup action" and is stored as a database null.
                    if (GuiActionSpecKey == -1)// DEFAULT_GUI_ACTION_KEY is null
                    {
                        drNew.SetDEFAULT_GUI_ACTION_KEYNull();
                    }
                    else
                    {
                        drNew.DEFAULT_GUI_ACTION_KEY = GuiActionSpecKey;
                    }

                    // The theme combo uses the same -1 marker for "no theme". Its SelectedValue
                    // must also unbox to decimal.
                    if (((decimal)form.cbxTheme.SelectedValue) == -1)
                    {
                        drNew.SetGUI_THEME_KEYNull();
                    }
                    else
                    {
                        drNew.GUI_THEME_KEY = (decimal)form.cbxTheme.SelectedValue;
                    }
                    // The style XML from the dialog is stored as it is.
                    drNew.CONTROL_STYLE = controlStyleXml;

                    // Writes the picture only if the dialog reports it changed. The placeholder
                    // counts as a picture once it changes.
                    UpdateGroupImage(form, drNew);

                    // The row becomes visible in the grid only after the rebind below.
                    m_dsUserGroup.USER_GROUP.AddUSER_GROUPRow(drNew);
                    FireDataChange();

                    // Rebinding re-tags every grid row, including the new one.
                    LoadUserGroups();

                    // Finds the new group by name and activates it, which loads its member lists.
                    // The retry fields are cleared only when the name is found.
                    for (int i = 0; i < ugGroupsList.Rows.Count; i++)//Selecting current row
                    {
                        if (ugGroupsList.Rows[i].Cells[m_dsUserGroup.USER_GROUP.NAMEColumn.ColumnName].Value.ToString() == strName)
                        {
                            ugGroupsList.Rows[i].Activate();
                            strName = "";//zero out the global group name
                            strDesc = "";
                            nWorkstationLock = -1;
                            GuiActionSpecKey = -1;
                            break;
                        }
                    }
                    // The new row is last in binding order. RefreshSortPosition moves it to its
                    // place under the active sort.
                    int iMax = ugGroupsList.Rows.All.Length;
                    ugGroupsList.Rows[iMax - 1].RefreshSortPosition();
                }
                else
                {
                    // The handler calls itself and reopens the dialog with the rejected input.
                    // This repeats until the user gives a unique name or cancels.
                    MessageBoxCS.Show("User Group Already Exists", "User Group");
                    btnNew_Click(sender, e);
                }
            }
            else
            {
                // A cancel forgets any input kept for a retry.
                strName = "";//zero out the global group name
                strDesc = "";
                GuiActionSpecKey = -1;
                nWorkstationLock = -1;
            }

        }

        /// <summary>
        /// Handles the Click event of the btnEdit control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            Logger.Log(101550m);
            // Needs a real group row. The filter row has no underlying data row.
            if (ugGroupsList.ActiveRow == null || ugGroupsList.ActiveRow is UltraGridFilterRow) return;

            //get the current group key
            DataRow dr = ((DataRowView)ugGroupsList.ActiveRow.ListObject).Row;
            UserGroup.USER_GROUPRow drUserGroup = dr as UserGroup.USER_GROUPRow;

            //bring up the Edit Form, set the fields and set the default mapping information.
            UserGroupEditForm form = new UserGroupEditForm(drUserGroup.USER_GROUP_KEY,mMappings);

            form.txtGroupName.MaxLength = m_dsUserGroup.USER_GROUP.NAMEColumn.MaxLength;
            form.txtGroupName.Text = drUserGroup.NAME.ToString();
            // Stored bytes are decoded into an image. A DBNull IMAGE shows no picture.
            form.SetGroupImage(dr[m_dsUserGroup.USER_GROUP.IMAGEColumn] is System.DBNull ? null : Image.FromStream(new MemoryStream(drUserGroup.IMAGE)), false);
            form.txtGroupDesc.MaxLength = m_dsUserGroup.USER_GROUP.DESCRIPTIONColumn.MaxLength;
            // The combos are set only when a key exists. Otherwise they keep whatever the dialog
            // set up.
            if (!drUserGroup.IsDEFAULT_GUI_ACTION_KEYNull())
            {
                form.cbxDefaultWorklist.SelectedValue = drUserGroup.DEFAULT_GUI_ACTION_KEY;
            }
            if (!drUserGroup.IsGUI_THEME_KEYNull())
            {
                form.cbxTheme.SelectedValue = drUserGroup.GUI_THEME_KEY;
            }
            // A null description is filled from strDesc, which is empty unless a New attempt left
            // input behind.
            if (drUserGroup.IsDESCRIPTIONNull())
            {
                form.txtGroupDesc.Text = strDesc;
            }
            else
            {
                form.txtGroupDesc.Text = drUserGroup.DESCRIPTION.ToString();
            }
            // Decodes the shared lock encoding: positive means user-specified, negative means
            // global, and 0 means never.
            if (drUserGroup.WORKSTATION_LOCK_TIME > 0)
            {
                form.rbUserSpecified.Checked = true;
                form.cmbWorkstationLock.Value = drUserGroup.WORKSTATION_LOCK_TIME;
            }
            else if (drUserGroup.WORKSTATION_LOCK_TIME < 0)
            {
                form.rbGlobalSetting.Checked = true;
            }
            else
            {
                form.rbNever.Checked = true;
            }

            // The title is translated, then followed by the current group name.
            form.Text = GUIIntercept.ApplyTranslation("Edit User Group", true) + ": " + form.txtGroupName.Text;

            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string controlStyleXml = form.ControlStyleXML;
                // A rename is applied only when the new name is unique. On a clash the old name
                // stays, and the rest of the edits below are still applied.
                if (drUserGroup.NAME != form.txtGroupName.Text)
                {
                    if (m_dsUserGroup.USER_GROUP.Select(m_dsUserGroup.USER_GROUP.NAMEColumn.ColumnName + " = '"
                        + Velneto.RISr2.UI.Utils.UtilsLib.EscapeChars(form.txtGroupName.Text) + "'").Length == 0)
                    {
                        drUserGroup.NAME = form.txtGroupName.Text;
                        FireDataChange();
                    }
                    else
                    {
                        MessageBoxCS.Show("User Group Already Exists", "User Group");
                    }
                }

                // Writes the picture only if the dialog reports a change.
                UpdateGroupImage(form, drUserGroup);

                // The style XML is overwritten on every OK, even when unchanged.
                drUserGroup.CONTROL_STYLE = controlStyleXml;
                FireDataChange();

                // A null description is always replaced, so it becomes the dialog text, possibly
                // empty.
                if (!drUserGroup.IsDESCRIPTIONNull())
                {
                    if (drUserGroup.DESCRIPTION != form.txtGroupDesc.Text)
                    {
                        drUserGroup.DESCRIPTION = form.txtGroupDesc.Text;
                        FireDataChange();
                    }
                }
                else
                {
                    drUserGroup.DESCRIPTION = form.txtGroupDesc.Text;
                    FireDataChange();
                }
                // -1 stores a null startup action. The unbox requires a decimal SelectedValue.
                if (((decimal)form.cbxDefaultWorklist.SelectedValue) == -1)
                {
                    drUserGroup.SetDEFAULT_GUI_ACTION_KEYNull();
                    FireDataChange();
                }
                else
                {
                    drUserGroup.DEFAULT_GUI_ACTION_KEY = (decimal)form.cbxDefaultWorklist.SelectedValue;
                    FireDataChange();
                }
                // Encodes the lock time with the same scheme that was decoded above.
                if (form.rbUserSpecified.Checked)
                {
                    drUserGroup.WORKSTATION_LOCK_TIME = form.cmbWorkstationLock.Value;
                }
                else if (form.rbGlobalSetting.Checked)
                {
                    drUserGroup.WORKSTATION_LOCK_TIME = -1;
                }
                else
                {
                    drUserGroup.WORKSTATION_LOCK_TIME = 0;
                }
                // -1 stores a null theme, as in the New flow.
                if (((decimal)form.cbxTheme.SelectedValue) == -1)
                {

                    drUserGroup.SetGUI_THEME_KEYNull();
                    FireDataChange();
                }
                else
                {
                    drUserGroup.GUI_THEME_KEY = (decimal)form.cbxTheme.SelectedValue;
                    FireDataChange();
                }

                // Update Directory Mapping
                SaveMappings(form.Mappings, drUserGroup.USER_GROUP_KEY);

                // refresh the list (hook for on-screen controls to update)
                ugGroupsList.Refresh();
            }

        }

        /// <summary>
        /// Checks to see if the user group image (if any) needs to be updated.
        /// </summary>
        /// <param name="form">The edit form containing image of user group</param>
        /// <param name="dr">The data row holder for the group image.</param>
        private void UpdateGroupImage(UserGroupEditForm form, UserGroup.USER_GROUPRow dr)
        {
            // Nothing is written when the dialog reports no change.
            if (form.GroupPictureChanged)
            {
                //Save the group picture in the row.
                if (form.GroupPicture == null)
                {
                    // A removed picture resets the column to its default value.
                    dr[m_dsUserGroup.USER_GROUP.IMAGEColumn] = m_dsUserGroup.USER_GROUP.IMAGEColumn.DefaultValue;
                }
                else
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        try
                        {
                            // Keeps the image's own format where an encoder for it exists. An
                            // in-memory bitmap has no encoder for its raw format, and GDI+ throws.
                            form.GroupPicture.Save(ms, form.GroupPicture.RawFormat);
                        }
                        catch
                        {
                            // PNG is the fallback when saving in the raw format throws.
                            form.GroupPicture.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                        }
                        // The row stores its own byte array, so disposing the stream afterwards is
                        // harmless.
                        dr.IMAGE = ms.ToArray();
                    }
                }

                //Set the dataset as changed.
                FireDataChange();
            }
        }

        /// <summary>
        /// Saves the mappings.
        /// </summary>
        /// <param name="mappingsList">An array containing the AD group mappings.</param>
        /// <param name="groupKey">Group key.</param>
        private void SaveMappings(string[] mappingsList, decimal groupKey)
        {
            // delete existing
            GroupAdMappings.GROUP_AD_MAPPINGSRow[] mappingsToDelete =
                (GroupAdMappings.GROUP_AD_MAPPINGSRow[])mMappings.GROUP_AD_MAPPINGS.Select("USER_GROUP_KEY=" + groupKey);

            // Every mapping row of the group is marked for deletion, and the list from the dialog
            // then replaces them. An empty list leaves the group with no mappings. Nothing reaches
            // the store until Save.
            foreach (GroupAdMappings.GROUP_AD_MAPPINGSRow mapping in mappingsToDelete)
            {
                mapping.Delete();
            }

            // add new
            foreach (string mappingName in mappingsList)
            {
                // Each name in the list becomes one active row. A name listed twice produces two
                // rows.
                GroupAdMappings.GROUP_AD_MAPPINGSRow row = mMappings.GROUP_AD_MAPPINGS.NewGROUP_AD_MAPPINGSRow();
                row.ACTIVE = "Y";
                row.AD_GROUP = mappingName;
                row.USER_GROUP_KEY = groupKey;
                mMappings.GROUP_AD_MAPPINGS.AddGROUP_AD_MAPPINGSRow(row);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnDelete control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            Logger.Log(101551m);
            // Needs a real group row, not the filter row.
            if (ugGroupsList.ActiveRow == null || ugGroupsList.ActiveRow is UltraGridFilterRow) return;

            DialogResult dr = DialogResult.None;
            // The schedule group data is reloaded fresh each time before asking, and Save later
            // writes it back.
            mdsScheduleGroup.Clear();
            RISDataStore.getInstance().loadLookupTable(mdsScheduleGroup);

            // Nothing changes unless the user answers Yes.
            dr = MessageBoxCS.Show("Are you sure you want to continue?", "Delete Confirmation", MessageBoxButtons.YesNo);
            bool groupDeleted = false;
            switch (dr)
            {

                case DialogResult.Yes:
                    // The group's membership rows are removed before the group row itself.
                    DataRow row = ((DataRowView)ugGroupsList.ActiveRow.ListObject).Row;
                    UserGroup.USER_GROUPRow drUserGroup = row as UserGroup.USER_GROUPRow;
                    decimal keyvalue = drUserGroup.USER_GROUP_KEY;
                    string strKeyName = m_dsUserGroup.USER_GROUP.USER_GROUP_KEYColumn.ColumnName;

                    // clean [USER_X_USER_GROUP] 
                    DeleteRows(m_dsUserGroup.USER_X_USER_GROUP, keyvalue, strKeyName);

                    // delete the actual row from main grid
                    if (drUserGroup.RowState == DataRowState.Added)
                    {
                        // A group added in this session is dropped from the table. A stored group
                        // is marked Deleted so that Save sends the deletion.
                        drUserGroup.Table.Rows.Remove(drUserGroup);
                    }
                    else
                    {
                        drUserGroup.Delete();
                    }

                    groupDeleted = true;

                    FireDataChange();
                    break;

                case DialogResult.No:
                    break;
            }
            // After a deletion, grid row 0 in binding order is activated. Its AfterRowActivate
            // reloads the member lists.
            if (ugGroupsList.Rows.Count > 0 & groupDeleted)
            {
                ugGroupsList.Rows[0].Selected = true;
                ugGroupsList.Rows[0].Activate();
            }
        }



        /// <summary>
        /// Deletes the rows.
        /// </summary>
        /// <param name="dt">The dt.</param>
        /// <param name="keyValue">The key value.</param>
        /// <param name="keyColumnName">Name of the key column.</param>
        private void DeleteRows(DataTable dt, decimal keyValue, string keyColumnName)
        {
            // collect the matching rows
            List<DataRow> rowsToDelete = new List<DataRow>();
            // Select leaves out rows that are already deleted. Key 7 in column USER_GROUP_KEY
            // gives the filter "USER_GROUP_KEY = 7".
            foreach (DataRow drChild in dt.Select(keyColumnName + " = " + keyValue.ToString()))
            {
                rowsToDelete.Add(drChild);
            }

            foreach (DataRow drChild in rowsToDelete)
            {
                // Rows added in this session are removed outright. Stored rows are marked Deleted
                // so that the store update removes them.
                if (drChild.RowState == DataRowState.Added)
                {
                    drChild.Table.Rows.Remove(drChild);
                }
                else
                {
                    drChild.Delete();
                }
            }
        }

        /// <summary>
        /// Saves in this order: permissions, the group dataset, then schedule groups and mappings.
        /// It remembers the active group's grid index and the selected row indices of both user
        /// grids. The group dataset is cleared and reloaded from the store so that saved rows carry
        /// their stored values, and the groups grid is rebound. It then restores the active group
        /// and the selections by index.
        /// </summary>
        public override bool Save()
        {
            Logger.Log(101553m);
            // The permissions control saves its own data first.
            mPermissions.Save();
            int currentIndex = -1;
            // Both arrays are sized from the selections now on screen. They are filled only when a
            // group is active.
            int[] selectedGroupMembersIndices = new int[ugGroupMembers.Selected.Rows.Count];
            int[] selectedAllUsersIds = new int[ugAvailableUsers.Selected.Rows.Count];

            if (ugGroupsList.ActiveRow != null && !(ugGroupsList.ActiveRow is UltraGridFilterRow))
            {
                // A position in the grid's row collection, so restoring it assumes the reloaded
                // rows come back in the same order.
                currentIndex = ugGroupsList.ActiveRow.Index;

                for (int index = 0; index < ugGroupMembers.Selected.Rows.Count; index++)
                {
                    selectedGroupMembersIndices[index] = ugGroupMembers.Selected.Rows[index].Index;
                }

                for (int index = 0; index < ugAvailableUsers.Selected.Rows.Count; index++)
                {
                    selectedAllUsersIds[index] = ugAvailableUsers.Selected.Rows[index].Index;
                }
            }

            // Pending group and membership changes go to the store.
            RISDataStore.getInstance().updateLookupTable(m_dsUserGroup);
            m_dsUserGroup.Clear();
            // Clearing before loading keeps old and reloaded rows from mixing.
            RISDataStore.getInstance().loadLookupTable(m_dsUserGroup);
            // Rebinding clears the grid's active row. The lines below set it again.
            LoadUserGroups();

            if (currentIndex != -1)
            {
                // Activating the group reloads both user grids, and that reload selects the first
                // row of each grid.
                ugGroupsList.Rows[currentIndex].Activate();
                
                // Drops the automatic first-row selection so that only the remembered rows end up
                // selected.
                if (ugGroupMembers.Selected.Rows.Count > 0)
                {
                    ugGroupMembers.Rows[0].Selected = false;
                }

                foreach (int index in selectedGroupMembersIndices)
                {
                    // Each saved index must still be within the reloaded row count, or the indexer
                    // throws.
                    ugGroupMembers.Rows[index].Selected = true;
                }

                if (ugAvailableUsers.Selected.Rows.Count > 0)
                {
                    ugAvailableUsers.Rows[0].Selected = false;
                }

                foreach (int index in selectedAllUsersIds)
                {
                    ugAvailableUsers.Rows[index].Selected = true;
                }
            }
            else
            {
                // Without a previously active group, the first grid row is activated.
                if (ugGroupsList.Rows.Count > 0)
                {
                    ugGroupsList.Rows[0].Activate();
                }
            }

            // Schedule groups and mappings are written and then reloaded, after the group dataset.
            RISDataStore.getInstance().updateLookupTable(mdsScheduleGroup);
            RISDataStore.getInstance().updateLookupTable(mMappings);

            RISDataStore.getInstance().loadLookupTable(mdsScheduleGroup);
            RISDataStore.getInstance().loadLookupTable(mMappings);
            // No path in this method returns false.
            return true;
        }

        /// <summary>
        /// Handles the DoubleClickRow event of the ugAvailableUsers control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs"/> instance containing the event data.</param>
        private void ugUsers_DoubleClickRow(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)
        {
            Logger.Log(101554m);
            // Any exception here, including the missing active group, ends in the group-selection
            // message.
            try
            {
                // With no active group, ActiveRow is null and this throws into the catch below.
                DataRow dr = ((DataRowView)ugGroupsList.ActiveRow.ListObject).Row;
                UserGroup.USER_GROUPRow drUserGroup = dr as UserGroup.USER_GROUPRow;

                // Add selected user to group
                Velneto.RISr2.Datastore.WebReference.UserList.USERLISTRow drU =
                    (ugAvailableUsers.Selected.Rows[0].ListObject as DataRowView).Row as Velneto.RISr2.Datastore.WebReference.UserList.USERLISTRow;

                // The user taken is the first selected row of the available grid, not e.Row.
                decimal userPersonKey = drU.PERSON_KEY;
                string thisGroupKey = drUserGroup.USER_GROUP_KEY.ToString();
                UserGroup.USER_X_USER_GROUPRow drNewUser = m_dsUserGroup.USER_X_USER_GROUP.NewUSER_X_USER_GROUPRow();
                drNewUser.PERSON_KEY = userPersonKey;
                // The group key goes to a string and back to decimal with the same value.
                drNewUser.USER_GROUP_KEY = Convert.ToDecimal(thisGroupKey);
                m_dsUserGroup.USER_X_USER_GROUP.AddUSER_X_USER_GROUPRow(drNewUser);

                // Reloading both grids moves the user from the available list to the members list.
                LoadUsersInGroup();
                LoadAvailableUsers();
                FireDataChange();

                // Clears the first-row selection left by the reload, so that only the added user
                // is highlighted.
                if (ugGroupMembers.Rows.Count != 0) ugGroupMembers.Rows[0].Selected = false;

                Infragistics.Win.UltraWinGrid.UltraGridRow firstVisibleRow = null;
                // Selects the added user and remembers the row so it can be scrolled to the top.
                for (int index = 0; index < ugGroupMembers.Rows.Count; index++)
                {
                    if (Convert.ToDecimal(ugGroupMembers.Rows[index].Cells[m_dsUserList.USERLIST.PERSON_KEYColumn.ColumnName].Value.ToString()) == userPersonKey)
                    {
                        ugGroupMembers.Rows[index].Selected = true;

                        if (firstVisibleRow == null)
                            firstVisibleRow = ugGroupMembers.Rows[index];

                        break;
                    }
                }

                //This forces the newly selected row to show at the top of the currently visible region 
                if (firstVisibleRow != null)
                    ugGroupMembers.ActiveRowScrollRegion.FirstRow = firstVisibleRow;

                // The available grid gets its first row in sorted order selected again.
                if (ugAvailableUsers.DisplayLayout.SortedBands.Layout.Rows.Count > 0)
                {
                    ugAvailableUsers.DisplayLayout.SortedBands.Layout.Rows[0].Selected = true;
                }
            }
            catch
            {
                MessageBoxCS.Show("A User Group must be selected before adding a user.");
            }

        }

        private void ugGroupMembers_DragOver(object sender, DragEventArgs e)
        {
            // Any drag may be dropped here. msWhichGridDragged decides whether the drop does
            // anything.
            e.Effect = DragDropEffects.Move;
        }

        private void ugGroupMembers_DragDrop(object sender, DragEventArgs e)
        {
            Logger.Log(101555m);
            // Acts only when the drag last left the available-users grid.
            if (msWhichGridDragged == ALLUSERS)
            {

                // Cleared at once, so a failure below cannot leave a stale marker behind.
                msWhichGridDragged = "";
                try
                {
                    // The payload is the selected-rows collection that ugUsers_SelectionDrag
                    // passed to DoDragDrop.
                    SelectedRowsCollection rowsSelected = (SelectedRowsCollection)e.Data.GetData(typeof(SelectedRowsCollection));
                    // Sized from the available grid's selection, which is the same collection as
                    // the payload, so the counts match.
                    decimal[] personKeysOfMovedRows = new decimal[ugAvailableUsers.Selected.Rows.Count];

                    int intIndexCount = 0;

                    DataRow dr = ((DataRowView)ugGroupsList.ActiveRow.ListObject).Row;
                    UserGroup.USER_GROUPRow drUserGroup = dr as UserGroup.USER_GROUPRow;
                    foreach (UltraGridRow row in rowsSelected)
                    {
                        // Add selected user to group
                        string thisGroupKey = drUserGroup.USER_GROUP_KEY.ToString();
                        // The rows come from the USERLIST view. The membership table's PERSON_KEY
                        // column name is used because the two tables share that name. The value
                        // must unbox to decimal.
                        decimal userPersonKey = (decimal)row.Cells[m_dsUserGroup.USER_X_USER_GROUP.PERSON_KEYColumn.ColumnName.ToString()].Value;
                        personKeysOfMovedRows[intIndexCount] = userPersonKey;
                        intIndexCount++;
                        UserGroup.USER_X_USER_GROUPRow drNewUser = m_dsUserGroup.USER_X_USER_GROUP.NewUSER_X_USER_GROUPRow();
                        drNewUser.PERSON_KEY = userPersonKey;
                        drNewUser.USER_GROUP_KEY = Convert.ToDecimal(thisGroupKey);
                        m_dsUserGroup.USER_X_USER_GROUP.AddUSER_X_USER_GROUPRow(drNewUser);
                    }

                    // Both grids are reloaded after all the rows are added, not after each one.
                    LoadUsersInGroup();
                    LoadAvailableUsers();
                    FireDataChange();

                    if (ugGroupMembers.Rows.Count != 0) ugGroupMembers.Rows[0].Selected = false;

                    Infragistics.Win.UltraWinGrid.UltraGridRow firstVisibleRow = null;
                    // Marks every moved user. The break ends only the inner loop, after a row has
                    // matched.
                    for (int index = 0; index < ugGroupMembers.Rows.Count; index++)
                    {
                        foreach (decimal personKey in personKeysOfMovedRows)
                        {
                            if (Convert.ToDecimal(ugGroupMembers.Rows[index].Cells[m_dsUserGroup.USER_X_USER_GROUP.PERSON_KEYColumn.ColumnName].Value.ToString()) == personKey)
                            {
                                ugGroupMembers.Rows[index].Selected = true;

                                if (firstVisibleRow == null)
                                    firstVisibleRow = ugGroupMembers.Rows[index];

                                break;
                            }
                        }
                    }

                    //This forces the newly selected row to show at the top of the currently visible region 
                    if (firstVisibleRow != null)
                        ugGroupMembers.ActiveRowScrollRegion.FirstRow = firstVisibleRow;

                    if (ugAvailableUsers.DisplayLayout.SortedBands.Layout.Rows.Count > 0)
                    {
                        ugAvailableUsers.DisplayLayout.SortedBands.Layout.Rows[0].Selected = true;
                    }
                }
                catch (Exception ex)
                { //if there is not a selected user group, it throws an exception, since current active row returns null
                    // A null-reference failure is dropped without a message. Any other failure
                    // shows the group prompt.
                    if (!ex.Message.Contains("Object reference not set"))
                    {
                        MessageBoxCS.Show("A User Group must be selected before adding a user.");
                    }
                }
            }
            else
            {
                // A drop that did not come from the available grid only clears the marker.
                msWhichGridDragged = "";
            }

        }

        private void deleteStripMenuItem3_Click(object sender, EventArgs e)
        {   // Remove -- right click context menu on group members grid
            Logger.Log(101556m);
            // Reached from the menu, the Remove button, double-click, the Delete key and drops
            // onto the available grid.
            if (ugGroupMembers.Selected.Rows.Count == 0)
            {
                MessageBoxCS.Show("There are no rows to delete.", "Empty Group");
                return;
            }

            // The count is captured before any rows are removed.
            int selectedRowCount = ugGroupMembers.Selected.Rows.Count;
            decimal[] selectedPersonKeys = new decimal[selectedRowCount];

            for (int ixSelected = 0; ixSelected < selectedRowCount; ixSelected++)
            {
                // Marks the screen changed before each removal.
                FireDataChange();

                UltraGridRow selectedRow = ugGroupMembers.Selected.Rows[ixSelected];

                string strKeyName = m_dsUserGroup.USER_X_USER_GROUP.USER_X_USER_GROUP_KEYColumn.ColumnName;
                // The membership key picks out one row, so DeleteRows removes only that
                // membership.
                decimal keyvalue = (decimal)selectedRow.Cells[strKeyName].Value;

                DeleteRows(m_dsUserGroup.USER_X_USER_GROUP, keyvalue, strKeyName);
                // The grid row is bound to the copied membership table, so its data row can still
                // be read after the original row in m_dsUserGroup is deleted.
                decimal personKeyForDeletedRow = ((selectedRow.ListObject as DataRowView).Row as UserGroup.USER_X_USER_GROUPRow).PERSON_KEY;
                selectedPersonKeys[ixSelected] = personKeyForDeletedRow;
            }

            // Reloading both grids moves the removed users back to the available list.
            LoadUsersInGroup();
            LoadAvailableUsers();

            if (ugAvailableUsers.Rows.Count != 0)
            {
                // Clears the reload's automatic selection so that only the removed users are
                // highlighted.
                ugAvailableUsers.Selected.Rows.Clear();
            }

            // find the row that has been deleted back in --TO-- to all users grid and 
            // highlight it.
            Infragistics.Win.UltraWinGrid.UltraGridRow firstVisibleRow = null;
            // Selects each user whose person key was removed, and remembers the first match for
            // scrolling.
            for (int intIndex = 0; intIndex < ugAvailableUsers.Rows.Count; intIndex++)
            {
                foreach (decimal personKey in selectedPersonKeys)
                {
                    DataRow dr = ((DataRowView)ugAvailableUsers.Rows[intIndex].ListObject).Row;
                    if ((((dr) as Velneto.RISr2.Datastore.WebReference.UserList.USERLISTRow).PERSON_KEY == personKey))
                    {
                        ugAvailableUsers.Rows[intIndex].Selected = true;

                        if (firstVisibleRow == null)
                            firstVisibleRow = ugAvailableUsers.Rows[intIndex];

                        break;
                    }
                }
            }

            //This forces the newly selected row to show at the top of the currently visible region 
            if (firstVisibleRow != null)
                ugAvailableUsers.ActiveRowScrollRegion.FirstRow = firstVisibleRow;

            // The members grid gets its first row in sorted order selected again.
            if (ugGroupMembers.DisplayLayout.SortedBands.Layout.Rows.Count > 0)
            {
                ugGroupMembers.DisplayLayout.SortedBands.Layout.Rows[0].Selected = true;
            }

        }

        private void addToolStripMenuItem_Click(object sender, EventArgs e)
        {   // Add -- right click context menu on all users grid
            Logger.Log(101557m);
            try
            {
                // An empty selection stops here with a message and changes nothing.
                if (ugAvailableUsers.Selected.Rows.Count == 0)
                {
                    MessageBoxCS.Show("A User must be selected in order to be added to group.");
                    return;
                }

                decimal[] personKeysOfAddedRows = new decimal[ugAvailableUsers.Selected.Rows.Count];
                int intIndexCount = 0;

                // With no active group this throws, and the catch below shows the group prompt.
                Velneto.RISr2.Datastore.WebReference.UserGroup.USER_GROUPRow drUserGroup =
                 (ugGroupsList.ActiveRow.ListObject as DataRowView).Row as Velneto.RISr2.Datastore.WebReference.UserGroup.USER_GROUPRow;

                string thisGroupKey = drUserGroup.USER_GROUP_KEY.ToString();

                // Every selected user gets a new membership row. The available list already leaves
                // out current members.
                foreach (UltraGridRow row in ugAvailableUsers.Selected.Rows)
                {
                    // Add selected user to group
                    decimal userPersonKey =
                        ((row.ListObject as DataRowView).Row as Velneto.RISr2.Datastore.WebReference.UserList.USERLISTRow).PERSON_KEY;

                    personKeysOfAddedRows[intIndexCount] = userPersonKey;
                    intIndexCount++;

                    UserGroup.USER_X_USER_GROUPRow drNewUser = m_dsUserGroup.USER_X_USER_GROUP.NewUSER_X_USER_GROUPRow();
                    drNewUser.PERSON_KEY = userPersonKey;
                    drNewUser.USER_GROUP_KEY = Convert.ToDecimal(thisGroupKey);
                    m_dsUserGroup.USER_X_USER_GROUP.AddUSER_X_USER_GROUPRow(drNewUser);
                }

                // Both grids are reloaded once, after all the additions.
                LoadUsersInGroup();
                LoadAvailableUsers();
                FireDataChange();

                if (ugGroupMembers.Rows.Count != 0)
                {
                    // Clears the reload's automatic selection so that only the added users are
                    // highlighted.
                    ugGroupMembers.Selected.Rows.Clear();
                }

                // find the newly added row in --TO-- grid and highlight it.
                Infragistics.Win.UltraWinGrid.UltraGridRow firstVisibleRow = null;
                // Selects every added user, and remembers the first match so it can be scrolled
                // into view.
                for (int intIndex = 0; intIndex < ugGroupMembers.Rows.Count; intIndex++)
                {
                    foreach (decimal personKey in personKeysOfAddedRows)
                    {
                        DataRow dr = ((DataRowView)ugGroupMembers.Rows[intIndex].ListObject).Row;
                        if ((((dr) as UserGroup.USER_X_USER_GROUPRow).PERSON_KEY == personKey))
                        {
                            ugGroupMembers.Rows[intIndex].Selected = true;

                            if (firstVisibleRow == null)
                                firstVisibleRow = ugGroupMembers.Rows[intIndex];

                            break;
                        }
                    }
                }

                //This forces the newly selected row to show at the top of the currently visible region 
                if (firstVisibleRow != null)
                {
                    ugGroupMembers.ActiveRowScrollRegion.FirstRow = firstVisibleRow;
                }

                // The available grid gets its first row in sorted order selected again.
                if (ugAvailableUsers.DisplayLayout.SortedBands.Layout.Rows.Count > 0)
                {
                    ugAvailableUsers.DisplayLayout.SortedBands.Layout.Rows[0].Selected = true;
                }
            }
            catch
            {
                MessageBoxCS.Show("A User Group must be selected before adding a user.");
            }
        }

        private void ultraGridGroups_KeyDown(object sender, KeyEventArgs e)
        {
            // Goes through the same confirmation dialog as the Delete button.
            if (e.KeyCode == Keys.Delete) btnDelete_Click(sender, e);
        }

        private void ugGroupMembers_KeyDown(object sender, KeyEventArgs e)
        {
            // Member rows are hidden when no group is active, so the Delete key does nothing in
            // that state. The check also needs at least one row, because it reads Rows[0].
            if (e.KeyCode == Keys.Delete && ugGroupMembers.ActiveRow != null && !ugGroupMembers.Rows[0].Hidden)
                deleteStripMenuItem3_Click(sender, e);
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // The handler never reads its arguments, so passing nulls is harmless.
            deleteStripMenuItem3_Click(null, null);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            addToolStripMenuItem_Click(null, null);
        }

        private void ugGroupMembers_SelectionDrag(object sender, CancelEventArgs e)
        {
            // Starts a Move drag carrying the selected rows. DoDragDrop does not return until the
            // drag ends.
            ugGroupMembers.DoDragDrop(ugGroupMembers.Selected.Rows, DragDropEffects.Move);
        }

        private void ugUsers_SelectionDrag(object sender, CancelEventArgs e)
        {
            // The available grid's selection is the payload that ugGroupMembers_DragDrop reads.
            ugAvailableUsers.DoDragDrop(this.ugAvailableUsers.Selected.Rows, DragDropEffects.Move);
        }

        private void ugUsers_DragLeave(object sender, EventArgs e)
        {
            // A drag that starts on the available grid sets ALLUSERS when it leaves that grid. If
            // it then leaves the members grid, the marker is cleared, so dropping back on the
            // source grid does nothing.
            if (msWhichGridDragged == GROUPS) msWhichGridDragged = "";
            else msWhichGridDragged = ALLUSERS;
        }

        private void ugGroupMembers_DragLeave(object sender, EventArgs e)
        {
            // The mirror rule: leaving the members grid sets GROUPS, unless a drag from the
            // available grid is passing through.
            if (msWhichGridDragged == ALLUSERS) msWhichGridDragged = "";
            else msWhichGridDragged = GROUPS;
        }

        private void ugUsers_DragDrop(object sender, DragEventArgs e)
        {
            // The members grid's current selection is removed, not the drag payload.
            if (msWhichGridDragged == GROUPS)
            {
                // remove the dragged rows from the group membership
                deleteStripMenuItem3_Click(null, null);
                msWhichGridDragged = "";
            }
            else msWhichGridDragged = "";
        }

        private void ugUsers_DragOver(object sender, DragEventArgs e)
        {
            // Any drag may be dropped here. The drop handler checks the marker.
            e.Effect = DragDropEffects.Move;
        }

        private void ugGroupMembers_Error(object sender, Infragistics.Win.UltraWinGrid.ErrorEventArgs e)
        {
            // Cancelling stops the grid from showing its own error dialog. The error is not
            // reported anywhere else.
            e.Cancel = true;
        }

        private void ugUsers_Error(object sender, Infragistics.Win.UltraWinGrid.ErrorEventArgs e)
        {
            e.Cancel = true;
        }

        private void ugGroupMembers_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            // A double-click removes every selected member, not only the clicked row.
            deleteStripMenuItem3_Click(null, null);
        }

        private void UserGroupScreen_Layout(object sender, LayoutEventArgs e)
        {

        }

        private void ugAllUsers_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            // The Add button follows the selection, so it is disabled whenever nothing is
            // selected.
            if (ugAvailableUsers.Selected.Rows.Count > 0)
            {
                btnAdd.Enabled = true;
            }
            else
            {
                btnAdd.Enabled = false;
            }
        }

        private void ugGroupMembers_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            // The Remove button follows the members grid's selection.
            if (ugGroupMembers.Selected.Rows.Count > 0)
            {
                btnRemove.Enabled = true;
            }
            else
            {
                btnRemove.Enabled = false;
            }
        }

        private void ugGroupsList_AfterRowActivate(object sender, EventArgs e)
        {
            Logger.Log(101552m);
            // The filter row counts as no group.
            if (ugGroupsList.ActiveRow == null || ugGroupsList.ActiveRow is UltraGridFilterRow)//Hide the group members grid when no group is selected
            {
                // Member rows are hidden rather than unbound. ugGroupMembers_KeyDown checks this
                // hidden state.
                for (int i = 0, j = ugGroupMembers.Rows.Count; i < j; i++)
                {
                    ugGroupMembers.Rows[i].Hidden = true;
                }
                // With no group, every group action and both membership context menus are switched
                // off.
                btnEdit.Enabled = false;
                btnDelete.Enabled = false;
                editToolStripMenuItem.Enabled = false;
                deleteToolStripMenuItem.Enabled = false;
                //the right click menus for the group members and users grids for delete/add buttons
                contextMenuStrip2.Enabled = false;
                contextMenuStrip3.Enabled = false;
            }
            else//Load user member grid with selected group members
            {
                // The group key is read from the bound data row and shown with the "Group" caller.
                ShowPermissions(((DataRowView)ugGroupsList.ActiveRow.ListObject).Row[m_dsUserGroup.USER_GROUP.USER_GROUP_KEYColumn], "Group");
                // The members are loaded before the available users, because the available list
                // leaves out the loaded members.
                LoadUsersInGroup();
                if (ugGroupMembers.Rows.Count > 0)
                {
                    // Selects and activates the first member in sorted order, then reapplies the
                    // filters.
                    ugGroupMembers.DisplayLayout.SortedBands.Layout.Rows[0].Selected = true;
                    ugGroupMembers.DisplayLayout.SortedBands.Layout.Rows[0].Activate();
                    ugGroupMembers.DisplayLayout.RefreshFilters();
                }
                // Rebuilds the available list from a fresh membership copy.
                LoadAvailableUsers();
                if (ugAvailableUsers.DisplayLayout.SortedBands.Layout.Rows.Count > 0)
                {
                    ugAvailableUsers.DisplayLayout.SortedBands.Layout.Rows[0].Selected = true;
                    ugAvailableUsers.DisplayLayout.SortedBands.Layout.Rows[0].Activate();
                }
                // A real group turns the edit and delete actions and both context menus back on.
                btnEdit.Enabled = true;
                btnDelete.Enabled = true;
                editToolStripMenuItem.Enabled = true;
                deleteToolStripMenuItem.Enabled = true;
                //the right click menus for the group members and users grids for delete/add buttons
                contextMenuStrip2.Enabled = true;
                contextMenuStrip3.Enabled = true;
            }
        }

        #endregion

    }
}
