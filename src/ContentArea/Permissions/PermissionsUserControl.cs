/*
 * Shows a tree of authorization items for one user or group, with a three-state checkbox on each
 * item, and writes the edited access levels back through AuthorizationManager.
 * PermissionsUserControl_Refresh switches the selection: it snapshots pending edits for the
 * previous user or group into mPreviouslyUpdated, then loads or restores the assignment DataSet
 * for the new one. PermissionsCtrlInit then rebuilds the tree from the dotted item names. Check
 * changes raise DataChanged; SaveTo_mAuthAssignment later copies changed check states into
 * mAuthAssignment, and Save sends every snapshot in one update. Search, SearchNext and
 * ExpandAndSelect locate nodes, and the context menu expands, collapses or sets a whole subtree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.r2Common.Utils;
using Velneto.RISr2.r2Common.Login;
using Infragistics.Win.UltraWinTree;
using Velneto.RISr2.r2Common.Controls;
using System.Linq;
using System.Data;
using System.Diagnostics;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Permissions
{
    public class PermissionsUserControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Stored in the Tag of each tree node that stands for an assigned authorization item;
        /// nodes without a Tag are only path segments and are skipped by GetAllNodes.
        /// </summary>
        private class AuthSubNodeData
        {
            /// <summary>
            /// Key of the AUTH_ITEM row this node represents, used to find the matching
            /// AUTH_ASSIGNMENT row when saving.
            /// </summary>
            public decimal AuthItemKey = 0;
            /// <summary>
            /// Check state as last loaded or last written to mAuthAssignment;
            /// SaveTo_mAuthAssignment compares against it so only nodes changed since then are
            /// written.
            /// </summary>
            public CheckState PrevCheckState = CheckState.Checked;
        }

        private Infragistics.Win.UltraWinTree.UltraTree utPermissions;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem revokeAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem grantAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disabledChildrenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem expandToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Raised from utPermissions_AfterCheck for user-made check changes only, never while the tree
    /// is being rebuilt.
    /// </summary>
    public event AfterNodeChangedEventHandler DataChanged;

        /// <summary>
        /// Assignment rows for the current user or group; the tree is built from it and
        /// SaveTo_mAuthAssignment writes into it.
        /// </summary>
        public AuthAssignment mAuthAssignment = new AuthAssignment();
        /// <summary>
        /// AUTH_LEVEL lookup that maps level keys to their OBJ_CODE values, which are cast to and
        /// from AuthLevelEnum.
        /// </summary>
        private AuthLevel mAuthLevel = new AuthLevel();
        /// <summary>
        /// True while PermissionsCtrlInit sets check states, so those programmatic changes do not
        /// count as edits.
        /// </summary>
        bool mBlnLoading = false;
        /// <summary>
        /// Zero means no user or group is selected yet, so the first Refresh has nothing to
        /// snapshot.
        /// </summary>
        decimal mUserOrGroupKey = 0;
        /// <summary>
        /// True for a user and false for a group; it is part of the snapshot key, so user 5 and
        /// group 5 are stored apart.
        /// </summary>
        bool mBlnUserFlag = true;
        /// <summary>
        /// Set by a check change or MarkAsChanged; Refresh and Save snapshot the current selection
        /// only when it is set.
        /// </summary>
        bool mBlnChangesMadeToCurrentSelection = false;
        /// <summary>
        /// Pending edits keyed as "&lt;key&gt; &lt;True|False&gt;", e.g. "12 True" for user 12,
        /// each mapped to its own AuthAssignment copy.
        /// </summary>
        Hashtable mPreviouslyUpdated = new Hashtable();
        /// <summary>
        /// AUTH_ITEM lookup, reloaded by each PermissionsCtrlInit; Search and GetTreeItem read
        /// names from it.
        /// </summary>
        AuthItem items = new AuthItem();

        #region Constructors

        public PermissionsUserControl()
        {
            Velneto.RISr2.Logging.Logger.Log(101247, "Load Star: " + DateTime.Today.TimeOfDay);
            InitializeComponent();
            // The tree's own events are wired here; the context menu items are wired in
            // InitializeComponent.
            utPermissions.AfterCheck += new AfterNodeChangedEventHandler(utPermissions_AfterCheck);
            Load += new EventHandler(PermissionsUserControl_Load);
            this.KeyPress += new KeyPressEventHandler(PermissionsUserControl_KeyPress);
            utPermissions.KeyDown += new KeyEventHandler(utPermissions_KeyDown);
            contextMenuStrip1.Opening += new CancelEventHandler(contextMenuStrip1_Opening);
            utPermissions.MouseDown += new MouseEventHandler(utPermissions_MouseClick);
        }

        /// <summary>
        /// Bound to MouseDown: a right click activates and selects the node under the pointer, so
        /// the context menu commands act on that node.
        /// </summary>
        private void utPermissions_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                UltraTreeNode node = utPermissions.GetNodeFromPoint(new Point(e.X, e.Y));
                if (node != null)
                {
                    utPermissions.ActiveNode = node;
                    node.Selected = true; //can't right click without selecting the node...
                }
            }
        }

        void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancels the menu when there is no active node or the active node has no children, so
            // the subtree commands only open on branch nodes.
            if (!(utPermissions.ActiveNode != null && utPermissions.ActiveNode.Nodes != null) || utPermissions.ActiveNode.Nodes.Count == 0)
            {
                e.Cancel = true;
            }
        }

        void utPermissions_KeyDown(object sender, KeyEventArgs e)
        {
            // Key codes 40 and 38 are the Down and Up arrow keys; when Ctrl is held they are
            // swallowed before the tree handles them.
            if (e.KeyValue == 40 || e.KeyValue == 38)
            {
                bool yes = Keyboard.IsKeyPressed(Keyboard.VirtualKeyStates.VK_CONTROL);
                if (yes)
                {
                    e.SuppressKeyPress = true;
                    e.Handled = true;

                }
            }
        }
        private void PermissionsUserControl_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        /// <summary>
        /// Loads the access-level lookup and ignores any failure; the tree stays empty until
        /// PermissionsUserControl_Refresh selects a user or group.
        /// </summary>
        void PermissionsUserControl_Load(object sender, System.EventArgs e)
        {
            //Get our data sources
            try
            {
                RISDataStore.getInstance().loadLookupTable(mAuthLevel);
            }
            catch
            {
            }

            //Load the tree
            utPermissions.Nodes.Clear();
            Velneto.RISr2.Logging.Logger.Log(101250, "Load End: " + DateTime.Today.TimeOfDay);
        }
        #endregion
        void utPermissions_AfterCheck(object sender, NodeEventArgs e)
        {
            // PermissionsCtrlInit sets check states with this flag raised, so a rebuild neither
            // marks changes nor raises DataChanged.
            if (mBlnLoading)
            {
                return;
            }

            mBlnChangesMadeToCurrentSelection = true;
            // The event's sender is an object pairing the node's item key with its tree key; only
            // tagged nodes carry the item key.
            if (DataChanged != null)
            {
                //Alert our container that we have made changes
                DataChanged(new KeyValuePair(((AuthSubNodeData)e.TreeNode.Tag).AuthItemKey, e.TreeNode.Key), e);
            }
        }

        /// <summary>
        /// The inverse of mBlnUserFlag, which is true by default, so this is false until a "Group"
        /// refresh.
        /// </summary>
        public bool IsGroup()
        {
            if (mBlnUserFlag)
            {
                return false;
            }
            return true;

        }
        /// <summary>
        /// Switches to another user or group: the old selection is saved only if it was edited,
        /// then the new one is restored from a snapshot or loaded fresh, and the tree is rebuilt.
        /// </summary>
        public void PermissionsUserControl_Refresh(String sKey, String sCaller)
        {
            String sLog = "sKey: " + sKey + "\r\nsCaller: " + sCaller;
            Velneto.RISr2.Logging.Logger.Log(101251, sLog);

            //Save the changes we had
            if (mUserOrGroupKey != 0)
            {
                if (mBlnChangesMadeToCurrentSelection)
                {
                    //This creates our assignment keys
                    String sPreviousKey = mUserOrGroupKey.ToString() + " " + mBlnUserFlag.ToString();
                    // Writes changed check states into mAuthAssignment before it is copied, so the
                    // snapshot holds the edits made in the tree.
                    SaveTo_mAuthAssignment();

                    // A DataSet Copy is stored, so the Clear below does not empty the saved
                    // snapshot.
                    mPreviouslyUpdated[sPreviousKey] = mAuthAssignment.Copy();
                } 
            }

            // Reset before loading, because the new selection starts clean unless a snapshot is
            // found for it.
            mBlnChangesMadeToCurrentSelection = false;

            //Set Current Group Key
            mUserOrGroupKey = decimal.Parse(sKey);
            // Any caller text other than "Group" selects a user.
            mBlnUserFlag = sCaller != "Group";
            String sCurrentKey = sKey.ToString()+" "+ mBlnUserFlag.ToString();

            mAuthAssignment.Clear();
            
            // A stored snapshot takes precedence over the server, and the flag stays set so it is
            // snapshotted again on the next switch.
            if (mPreviouslyUpdated.Contains(sCurrentKey))
            {
                mAuthAssignment = (AuthAssignment)mPreviouslyUpdated[sCurrentKey];
                mBlnChangesMadeToCurrentSelection = true;
            }
            else
            {
                if (!mBlnUserFlag)
                {
                    //Merge onto our main data source
                    mAuthAssignment.Merge(Velneto.RISr2.r2Common.Login.AuthorizationManager.GetAuthorizationDsForGroups(Convert.ToDecimal(sKey)));
                }
                else
                {
                    //Merge onto our main data source
                    mAuthAssignment.Merge(Velneto.RISr2.r2Common.Login.AuthorizationManager.GetAuthorizationDs(Convert.ToDecimal(sKey)));
                }
            }

            // Rebuilds the tree from whichever data set mAuthAssignment now holds.
            PermissionsCtrlInit();
        }
        
        /// <summary>
        /// Sends every pending snapshot in one update and reloads the current selection; it always
        /// returns true.
        /// </summary>
        public bool Save()
        {
            Velneto.RISr2.Logging.Logger.Log(101257);
            string User = "Group";
            if (mBlnUserFlag)
            {
                User = "User";
            }
            // Refreshing to the same key pushes the current selection's unsaved edits into
            // mPreviouslyUpdated before they are collected below.
            PermissionsUserControl_Refresh(mUserOrGroupKey.ToString(), User);


            decimal newKeysLow = -1;
            AuthAssignment authAssignmentNewItemsOnly = new AuthAssignment();



            foreach (String key in mPreviouslyUpdated.Keys)
            {
                AuthAssignment tempAssignment = (AuthAssignment)mPreviouslyUpdated[key];

                // Splits the snapshot key back into its parts, e.g. "12 True" gives key 12 and
                // user flag true.
                String[] array = key.Split(' ');
                decimal UserOrGroupKey = decimal.Parse(array[0]);
                bool UserFlag = bool.Parse(array[1]);

                //Get what changed
                AuthAssignment tempAssignment2 = Velneto.RISr2.r2Common.Login.AuthorizationManager.GetUpdateAuthorizationDs(tempAssignment, UserOrGroupKey, UserFlag);

                // Made writable so the keys of added rows can be reassigned below.
                tempAssignment2.AUTH_ASSIGNMENT.AUTH_ASSIGNMENT_KEYColumn.ReadOnly = false;
                //save the added ones
                foreach (AuthAssignment.AUTH_ASSIGNMENTRow row in tempAssignment2.AUTH_ASSIGNMENT.Select("", "", DataViewRowState.Added))
                {
                    AuthAssignment.AUTH_ASSIGNMENTRow tempRow = authAssignmentNewItemsOnly.AUTH_ASSIGNMENT.NewAUTH_ASSIGNMENTRow();
                    // Each added row takes its key from a new, never-added row of the combined
                    // set, offset by the constant; the temporary row is then deleted, so only the
                    // added rows are merged with those keys.
                    row[tempAssignment2.AUTH_ASSIGNMENT.AUTH_ASSIGNMENT_KEYColumn.ColumnName] = tempRow.AUTH_ASSIGNMENT_KEY - 715827882;
                    if (tempRow.AUTH_ASSIGNMENT_KEY < newKeysLow)
                    {
                        newKeysLow = tempRow.AUTH_ASSIGNMENT_KEY;
                    }
                    tempRow.Delete();
                }
                // Collects the changes of every user and group, so a single UpdateAuthorizationDs
                // call below sends them all.
                authAssignmentNewItemsOnly.Merge(tempAssignment2);           
            }

            Velneto.RISr2.r2Common.Login.AuthorizationManager.UpdateAuthorizationDs(authAssignmentNewItemsOnly);

            // Snapshots are discarded only after the update call returns; the final Refresh then
            // reloads the current selection from the server.
            mPreviouslyUpdated.Clear();
            mBlnChangesMadeToCurrentSelection = false;
            PermissionsUserControl_Refresh(mUserOrGroupKey.ToString(), User);
            return true;
            
        }

        /// <summary>
        /// Copies check states into mAuthAssignment for tagged nodes whose state differs from
        /// PrevCheckState, then updates PrevCheckState so a second call writes nothing new.
        /// </summary>
        void SaveTo_mAuthAssignment()
        {
            Velneto.RISr2.Logging.Logger.Log(101259);
            foreach (UltraTreeNode node in GetAllNodes())
            {
                AuthSubNodeData data = (AuthSubNodeData)node.Tag;
                if (data.PrevCheckState == node.CheckedState)
                {
                    continue;
                }

                // The filter uses the AUTH_ITEM key column name against the assignment table; [0]
                // assumes a row exists, which holds for nodes tagged by PermissionsCtrlInit from
                // this same data.
                DataRow r = mAuthAssignment.AUTH_ASSIGNMENT.Select(items.AUTH_ITEM.AUTH_ITEM_KEYColumn.ColumnName + " = " + data.AuthItemKey)[0];
                // Checked means allowed, Unchecked explicit denial and Indeterminate denial, the
                // reverse of the mapping in PermissionsCtrlInit.
                AuthLevelEnum level = AuthLevelEnum.ACCESS_ALLOWED;
                if (node.CheckedState == CheckState.Checked)
                {
                    level = AuthLevelEnum.ACCESS_ALLOWED;
                }
                else if (node.CheckedState == CheckState.Unchecked)
                {
                    level = AuthLevelEnum.ACCESS_EXPLICIT_DENIED;
                }
                else if (node.CheckedState == CheckState.Indeterminate)
                {
                    level = AuthLevelEnum.ACCESS_DENIED;
                }

                data.PrevCheckState = node.CheckedState;
                // Finds the level row whose OBJ_CODE equals the enum value and stores that row's
                // key, not the enum value itself.
                DataRow auth = mAuthLevel.AUTH_LEVEL.Select(mAuthLevel.AUTH_LEVEL.OBJ_CODEColumn.ColumnName + " = " + ((int)level).ToString())[0];
                r[mAuthAssignment.AUTH_ASSIGNMENT.AUTH_LEVEL_KEYColumn] = auth[mAuthLevel.AUTH_LEVEL.AUTH_LEVEL_KEYColumn];
            }
        }

        /// <summary>
        /// Preorder walk of the whole tree that returns only tagged nodes, while still descending
        /// through untagged path nodes.
        /// </summary>
        List<UltraTreeNode> GetAllNodes()
        {
            List<UltraTreeNode> authItems = new List<UltraTreeNode>();
            GetAllNodes(utPermissions.Nodes, authItems);
            return authItems;
        }
        void GetAllNodes(TreeNodesCollection treeNodesCollection, List<UltraTreeNode> listOfAuthItems)
        {
            foreach (UltraTreeNode node in treeNodesCollection)
            {

                if (node.Tag != null)
                {
                    listOfAuthItems.Add(node);
                }
               
                GetAllNodes(node.Nodes, listOfAuthItems);
            }
        }

        /// <summary>
        /// Sends one text request to the license service at the host and port from GUIConfiguration
        /// and returns its reply.
        /// </summary>
        private string CheckLicense(string item)
        {
            return RISDataStore.getInstance().sendMessage(GUIConfiguration.getInstance().LicenseServiceIp, GUIConfiguration.getInstance().LicenseServicePort, item);
        }

        /// <summary>
        /// Returns null unless the service reports the exact running-status text; otherwise each
        /// line of the license configuration is queried in turn.
        /// </summary>
        List<LicensedPermissionItems> GetLicensedPermissions()
        {
            string status = CheckLicense("IsLmgrdAlive");
            if(status != "\"FLEXlm License Manager Service\" Status is: Running")
            {
                return null;
            }

            List<LicensedPermissionItems> licensedPermissionItems = new List<LicensedPermissionItems>();

            string licensePermission = CheckLicense("GetLicConfig");

            // With no configuration the message is shown and the parent control is disposed before
            // returning null.
            if (licensePermission == null)
            {
                MessageBox.Show("License Deamon is unavailable");
                this.Parent.Dispose();
                return null;
            }

            string[] permissionLines = licensePermission.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach(string line in permissionLines)
            {
                string permission = CheckLicense(line);
                // Only replies "T" and "F" produce an entry; any other reply leaves the line out.
                if(permission == "T")
                {
                    licensedPermissionItems.Add(new LicensedPermissionItems(line, true));
                }
                else if (permission == "F")
                {
                    licensedPermissionItems.Add(new LicensedPermissionItems(line, false));
                }
            }

            return licensedPermissionItems;
        }

        #region Members
        /// <summary>
        /// Rebuilds the tree from active, flagged items sorted by NAME; each dotted name becomes a
        /// path such as "Studio.Open.Report", with node keys "Studio", "Studio.Open" and
        /// "Studio.Open.Report".
        /// </summary>
        public void PermissionsCtrlInit()
        {
            // Raised until the finally block so that setting CheckedState below is not treated as
            // an edit.
            mBlnLoading = true;
            try
            {
                RISDataStore.getInstance().loadLookupTable(items);
                utPermissions.Nodes.Clear();
                
                DataRow[] result = items.AUTH_ITEM.Select(items.AUTH_ITEM.AUTH_ITEM_FLAGColumn.ColumnName + " = 'Y' and " + items.AUTH_ITEM.ACTIVEColumn.ColumnName + " = 'Y'", items.AUTH_ITEM.NAMEColumn.ColumnName);

                //The select method will represent it as a list, so we need to convert it to tree.
                foreach (DataRow r in result)
                {
                    if (r == null)
                    {
                        continue;
                    }
                    string[] keysArray = r[items.AUTH_ITEM.NAMEColumn.ColumnName].ToString().Split('.');

                    //Set up to loop through nodes in our hierarchy
                    TreeNodesCollection collection = utPermissions.Nodes;
                    UltraTreeNode node = null;
                    string keyName = "";
                    for (int i = 0; i < keysArray.Length; i++)
                    {
                        string key = keysArray[i];
                        string chk = "Open";
                        string chkStudio = "OpenStudio";
                        // Node keys are the full dotted prefix, while node text is just this
                        // segment.
                        keyName += key;
                        //If node doesn't exist create it
                        if (collection.IndexOf(keyName) == -1)
                        {
                            UltraTreeNode item = new UltraTreeNode(keyName, key);
                            collection.Add(item);
                        }

                        //We need to check if we are at open node and we are not at the first index
                        //if so we want to move the node to be number 0 so we don't have to scroll everytime
                        //we open studio.
                        if (key.Equals(chk) || key.Equals(chkStudio))
                        {
                            // Moves an "Open" or "OpenStudio" node to the top of its level. Each
                            // pass swaps it with the node before it, e.g. from index 2: [A,B,T]
                            // becomes [A,T,B], then [T,A,B].
                            if (collection.IndexOf(keyName) != 0)
                            {
                                int currIndex = collection.IndexOf(keyName);
                                UltraTreeNode moveNode = null;
                                UltraTreeNode moveCopy = null;

                                //Clone our copy and move the current node up to our index so it comes before it
                                moveCopy = (UltraTreeNode)collection[currIndex].Clone();
                                for (int x = currIndex; x > 0; x--)
                                {
                                    moveNode = collection[x - 1];
                                    collection.Remove(collection[x - 1]);
                                    collection.Insert(x, moveNode); 
                                }
                                //Remove the original node and insert our clone to prevent duplicates
                                collection.Remove(collection[0]);
                                // The clone made before the loop replaces the node that was moved
                                // to index 0.
                                collection.Insert(0, moveCopy);
                            }
                        }

                        //Move our node location up
                        node = collection[collection.IndexOf(keyName)];
                        // Descends one level, so the next segment is looked up or added under this
                        // node.
                        collection = node.Nodes;

                        keyName += ".";
                    }

                    // The cast needs the key column to hold decimal values.
                    decimal permissionKey = (decimal)r[items.AUTH_ITEM.AUTH_ITEM_KEYColumn.ColumnName];
                    

                    DataRow[] assignments = mAuthAssignment.AUTH_ASSIGNMENT.Select(items.AUTH_ITEM.AUTH_ITEM_KEYColumn.ColumnName + " = " + permissionKey.ToString());
                    DataRow assignment = null;

                    //We can only have one so we will be ok; without an assignment the item is skipped.
                    if (assignments.Length != 0)
                    {
                        assignment = assignments[0];
                    }
                    else
                    {
                        // An item without an assignment row keeps no checkbox style and no Tag, so
                        // it is never saved or counted.
                        continue;
                    }

                    //See what permission we have for our auth item
                    AuthLevel.AUTH_LEVELRow authLevel = mAuthLevel.AUTH_LEVEL.FindByAUTH_LEVEL_KEY((decimal)assignment[mAuthAssignment.AUTH_ASSIGNMENT.AUTH_LEVEL_KEYColumn.ColumnName]);
                    AuthLevelEnum level = AuthLevelEnum.ACCESS_EXPLICIT_DENIED;
                    // A level key missing from the lookup leaves the default, which shows the item
                    // unchecked.
                    if (authLevel != null)
                    {
                        level = (AuthLevelEnum)authLevel.OBJ_CODE;
                    }

                    //Set Node background and color
                    node.Override.NodeStyle = NodeStyle.CheckBox;
                    if (level == AuthLevelEnum.ACCESS_ALLOWED)
                    {
                        node.CheckedState = CheckState.Checked; //Grant permission.
                    }

                    else if (level == AuthLevelEnum.ACCESS_DENIED)
                    {
                        node.CheckedState = CheckState.Indeterminate; //Disabled permission.
                    }
                    else if (level == AuthLevelEnum.ACCESS_EXPLICIT_DENIED)
                    {
                        node.CheckedState = CheckState.Unchecked; //Revoke permission.
                    }


                    AuthSubNodeData data = new AuthSubNodeData();
                    data.AuthItemKey = permissionKey;
                    // The state just loaded becomes the baseline that SaveTo_mAuthAssignment
                    // compares with.
                    data.PrevCheckState = node.CheckedState;
                    node.Tag = data;
                }
            }
            finally
            {
                mBlnLoading = false;
            }
        }

        public void ClearSearch()
        {
            ClearSearch(utPermissions.Nodes);
        }

        /// <summary>
        /// Recursively resets every node's background to white, removing the yellow marks left by
        /// Search.
        /// </summary>
        void ClearSearch(TreeNodesCollection treeNodesCollection)
        {
            foreach (UltraTreeNode node in treeNodesCollection)
            {
                node.Override.NodeAppearance.BackColor = Color.White;
                if (node.Nodes != null)
                    ClearSearch(node.Nodes);
            }
        }

        /// <summary>
        /// Matches each dotted segment of item names containing text, case-insensitively. With
        /// show, each match is expanded and activated in turn and the original active node is
        /// restored; otherwise matches are highlighted yellow. Returns the number of distinct
        /// nodes.
        /// </summary>
        public int Search(string text, bool show)
        {
            UltraTreeNode node = utPermissions.ActiveNode;
            List<string> foundNodes = new List<string>();
            string searchText = text.ToUpper();

            foreach (string authItem in SearchInDataSources(text))
            {
                try
                {
                    var row = items.AUTH_ITEM.FindByAUTH_ITEM_KEY(Convert.ToDecimal(authItem));
                    var splitted = row.NAME.Split('.');
                    string key = string.Empty;
                    foreach (string part in splitted)
                    {
                        if (key.Length > 0)
                        {
                            key += ".";
                        }
                        key += part;
                        // Only segments containing the text are marked: for "rep" and the name
                        // "Studio.Reports.Print", only the node "Studio.Reports" matches.
                        if (part.ToUpper().Contains(searchText))
                        {
                            var n = utPermissions.GetNodeByKey(key);
                            if (n != null && !foundNodes.Contains(key))
                            {
                                if (show)
                                {
                                    n.Expanded = true;
                                    utPermissions.ActiveNode = n;
                                }
                                else
                                {
                                    n.Override.NodeAppearance.BackColor = Color.Yellow;
                                }

                                foundNodes.Add(key);
                            }
                        }
                    }
                }
                catch(Exception e)
                {
                    // Any failure for one item, such as a key with no row, is written to debug
                    // output and the search moves on to the next item.
                    Debug.WriteLine(e.Message);
                }
            }
            if (show)
            {
                utPermissions.ActiveNode = node;
            }

            return foundNodes.Count();
        }

        /// <summary>
        /// Cycles forward in preorder from the active node to the next node whose text contains
        /// search and selects it; it needs an active node.
        /// </summary>
        public void SearchNext(string search) 
        {
            UltraTreeNode nodeToSelect = SearchInTree(GetNextNode(utPermissions.ActiveNode), search.ToUpper());
            if (nodeToSelect != null)
            {
                utPermissions.ActiveNode = nodeToSelect;
                nodeToSelect.Selected = true;
            }
        }

        /// <summary>
        /// Preorder successor regardless of expansion: first child, else next sibling, else the
        /// next sibling of the nearest ancestor that has one, else wraps to the first root node.
        /// </summary>
        UltraTreeNode GetNextNode(UltraTreeNode node)
        {
            if (node.HasNodes)
            {
                return node.Nodes[0];
            }
            if (node.HasSibling(NodePosition.Next))
            {
                return node.GetSibling(NodePosition.Next);
            }
            for (UltraTreeNode parent = node.Parent; parent != null; parent = parent.Parent)
            {
                if (parent.HasSibling(NodePosition.Next))
                {
                    return parent.GetSibling(NodePosition.Next);
                }
            }

            return utPermissions.Nodes[0];
        }

        UltraTreeNode SearchInTree(UltraTreeNode node, string search)
        {
            if (node.Text.ToUpper().Contains(search))
            {
                return node;
            }
            var next = GetNextNode(node);
            // Stops with null on returning to the active node, so the active node itself is only
            // reached as the end of the cycle.
            if (next == utPermissions.ActiveNode)
            {
                return null;
            }
            return SearchInTree(next, search);
        }

        /// <summary>
        /// Escapes the text for a DataTable LIKE filter and returns the distinct AUTH_ITEM keys
        /// whose NAME contains it.
        /// </summary>
        string[] SearchInDataSources(string strSearchPatternOrig)
        {
            var ret= new List<string>();
            var strSearchPattern = new StringBuilder(strSearchPatternOrig);
            // Brackets are escaped only when exactly one kind appears; text with both is passed
            // unchanged and may end in the EvaluateException handled below.
            if (strSearchPatternOrig.Contains(']') ^ strSearchPatternOrig.Contains('['))
            {
                if (strSearchPatternOrig.Contains(']'))
                {
                    strSearchPattern.Replace("]", "[]]");
                }
                else if (strSearchPatternOrig.Contains("["))
                {
                    strSearchPattern.Replace("[", "[[]");
                }
            }
            // The range starts at index 1 and spans Length-2 characters, so a leading or trailing
            // % or * is left unescaped: "a*b" becomes "a[*]b", while "*ab" stays as it is.
            strSearchPattern.Replace("%", "[%]", 1, Math.Max(strSearchPattern.Length - 2, 0));
            strSearchPattern.Replace("*", "[*]", 1, Math.Max(strSearchPattern.Length - 2, 0));
            // Quotes are doubled so the text stays inside the filter's quoted string.
            strSearchPattern.Replace("'", "''");
            var strSearchPattern2 = strSearchPattern.ToString();

            try
            {
                ret.AddRange(items.AUTH_ITEM.Select(items.AUTH_ITEM.NAMEColumn.ColumnName + " LIKE '%" + strSearchPattern2 + "%'").Select(dr => (dr as AuthItem.AUTH_ITEMRow).AUTH_ITEM_KEY.ToString()));
            }
            catch (EvaluateException)
            {
                MessageBox.Show(string.Format("Invalid filter:{0}.\nPlease avoid combining [ and ].", strSearchPatternOrig), "Configuration Filter");
            }

            var distinctIds = ret.Distinct().ToArray();
            return distinctIds;
        }

        /// <summary>
        /// Expands the found node and all its ancestors, then selects it, scrolls to it and
        /// activates it; if nothing is found it only shows a message.
        /// </summary>
        internal void ExpandAndSelect(string authItem)
        {
            UltraTreeNode item = GetTreeItem(authItem);
            for (UltraTreeNode node = item; node != null; node = node.Parent)
            {
                node.Expanded = true;
            }

            utPermissions.Focus();

            if (item != null)
            {
                item.Selected = true;
                item.BringIntoView();
                utPermissions.ActiveNode = item;
                return;
            }

            MessageBoxCS.Show("Item not found");

        }

        /// <summary>
        /// Follows the dotted path one level at a time and returns null at the first missing
        /// segment; the result is the owner of the last child collection reached, which is the
        /// final matched node.
        /// </summary>
        internal UltraTreeNode GetTreeItem(string authItem)
        {
            string[] keysArray = authItem.Split('.');

            //Set up to loop through nodes in our hierarchy
            TreeNodesCollection collection = utPermissions.Nodes;
            string keyName = "";
            for (int i = 0; i < keysArray.Length; i++)
            {
                if (keyName.Length > 0)
                {
                    keyName += ".";
                }
                keyName += keysArray[i];

                if (collection.IndexOf(keyName) == -1)
                {
                    return null;

                }

                collection = collection[keyName].Nodes;
            }

            return collection.ParentNode;
        }

        /// <summary>
        /// Forces the current selection to be snapshotted on the next Refresh or Save even without
        /// a check change.
        /// </summary>
        internal void MarkAsChanged()
        {
            mBlnChangesMadeToCurrentSelection = true;
        }

        /// <summary>
        /// All three subtree commands share grantAllToolStripMenuItem_Click, which tells them apart
        /// by the sender passed through.
        /// </summary>
        private void revokeAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            grantAllToolStripMenuItem_Click(sender, null);
        }
        #endregion
        private void grantAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Applies the chosen state to the active node and every tagged node below it; the
            // subtree is expanded first so the result is visible.
            if (utPermissions.ActiveNode == null)
            {
                return;
            }
            utPermissions.ActiveNode.ExpandAll();
            List<UltraTreeNode> authItem = new List<UltraTreeNode>();
            authItem.Add(utPermissions.ActiveNode);
            GetAllNodes(utPermissions.ActiveNode.Nodes, authItem);
            foreach (UltraTreeNode node in authItem)
            {
                // An exception while setting one node is ignored, so the remaining nodes are still
                // set.
                try
                {
                    if (sender == grantAllToolStripMenuItem)
                    {
                        node.CheckedState = CheckState.Checked;
                    }
                    else if (sender == revokeAllToolStripMenuItem)
                    {
                        node.CheckedState = CheckState.Unchecked;
                    }
                    else if (sender == disabledChildrenToolStripMenuItem)
                    {
                        node.CheckedState = CheckState.Indeterminate;
                    }
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Passes its own menu item as sender, which selects the Indeterminate branch.
        /// </summary>
        private void disabledChildrenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            grantAllToolStripMenuItem_Click(sender, null);
        }

        private void expandToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (utPermissions.ActiveNode == null)
            {
                return;
            }
            utPermissions.ActiveNode.ExpandAll();
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (utPermissions.ActiveNode == null)
            {
                return;
            }
            utPermissions.ActiveNode.CollapseAll();
        }

        /// <summary>
        /// Logs, then disposes the designer container, which owns the context menu.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Velneto.RISr2.Logging.Logger.Log(101260);
            if (disposing && components != null)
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
            this.utPermissions = new Infragistics.Win.UltraWinTree.UltraTree();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.expandToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.grantAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.revokeAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disabledChildrenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            ((System.ComponentModel.ISupportInitialize)(this.utPermissions)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // utPermissions
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Highlight;
            appearance1.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.utPermissions.AccessibleName = "Studio.UserConfiguration.Permissions";
            this.utPermissions.ContextMenuStrip = this.contextMenuStrip1;
            this.utPermissions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.utPermissions.Location = new System.Drawing.Point(0, 0);
            this.utPermissions.Name = "utPermissions";
            this.utPermissions.Size = new System.Drawing.Size(198, 438);
            this.utPermissions.TabIndex = 0;
            this.utPermissions.Override.ActiveNodeAppearance = appearance1;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.expandToolStripMenuItem,
            this.closeToolStripMenuItem,
            this.toolStripSeparator1,
            this.grantAllToolStripMenuItem,
            this.revokeAllToolStripMenuItem,
            this.disabledChildrenToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(140, 120);
            // 
            // expandToolStripMenuItem
            // 
            this.expandToolStripMenuItem.AccessibleName = "Studio.UserConfiguration.Permissions";
            this.expandToolStripMenuItem.Name = "expandToolStripMenuItem";
            this.expandToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.expandToolStripMenuItem.Text = "Expand All";
            this.expandToolStripMenuItem.Click += new System.EventHandler(this.expandToolStripMenuItem_Click);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.AccessibleName = "Studio.UserConfiguration.Permissions";
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.closeToolStripMenuItem.Text = "Collapse All";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(136, 6);
            // 
            // grantAllToolStripMenuItem
            // 
            this.grantAllToolStripMenuItem.AccessibleName = "Studio.UserConfiguration.Permissions";
            this.grantAllToolStripMenuItem.Name = "grantAllToolStripMenuItem";
            this.grantAllToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.grantAllToolStripMenuItem.Text = "Grant All";
            this.grantAllToolStripMenuItem.Click += new System.EventHandler(this.grantAllToolStripMenuItem_Click);
            // 
            // revokeAllToolStripMenuItem
            // 
            this.revokeAllToolStripMenuItem.AccessibleName = "Studio.UserConfiguration.Permissions";
            this.revokeAllToolStripMenuItem.Name = "revokeAllToolStripMenuItem";
            this.revokeAllToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.revokeAllToolStripMenuItem.Text = "Revoke All";
            this.revokeAllToolStripMenuItem.Click += new System.EventHandler(this.revokeAllToolStripMenuItem_Click);
            // 
            // disabledChildrenToolStripMenuItem
            // 
            this.disabledChildrenToolStripMenuItem.AccessibleName = "Studio.UserConfiguration.Permissions";
            this.disabledChildrenToolStripMenuItem.Name = "disabledChildrenToolStripMenuItem";
            this.disabledChildrenToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.disabledChildrenToolStripMenuItem.Text = "Disable All";
            this.disabledChildrenToolStripMenuItem.Click += new System.EventHandler(this.disabledChildrenToolStripMenuItem_Click);
            // 
            // PermissionsUserControl
            // 
            this.AccessibleName = "Studio.UserConfiguration.Permissions";
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.utPermissions);
            this.Name = "PermissionsUserControl";
            this.Size = new System.Drawing.Size(198, 438);
            ((System.ComponentModel.ISupportInitialize)(this.utPermissions)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion
    }

}
