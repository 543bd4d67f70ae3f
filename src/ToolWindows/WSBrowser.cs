/*
 * Lists every data set, its tables and their columns in a multi-select tree, shows a selected
 * column's type, size and stored description, and lets the user add selected columns to any open
 * DataWindow as controls. Loading fills the set and table levels at once and starts one thread per
 * table to prefetch field lists into a lock-guarded cache, which trvAllDataSets_BeforeExpand later
 * reads to build column nodes tagged with DataDefinitionNode. GetDataTypeInfo resolves a column's
 * type, and GetControlTypes turns it into an ordered list of control choices. The context menu
 * builds per-DataWindow submenus, some lazily in tsddChild_MouseHover, and links its items through
 * Tag arrays that tsddAddItem_Click and tsmAutoType_Click walk back to reach the target container
 * and host. Find next and previous walk a flattened, fully expanded node list that is built once
 * and rotated around the current selection.
 */
namespace Velneto.RISr2.DataWindow.FormDesigner.ToolWindows
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Threading;
    using System.Windows.Forms;

    using Velneto.RISr2.DataWindow.FormDesigner.MSWordTemplates;

    using Velneto.RISr2.Datastore;
    using Velneto.RISr2.DataWindow.FormDesigner;
    using Velneto.RISr2.DataWindow.FormDesigner.ContentArea;
    using Velneto.RISr2.DataWindow.FormDesigner.Forms;
    using Velneto.RISr2.DataWindow.FormDesigner.Host;
    using Velneto.RISr2.r2Common.Controls;
    using Velneto.RISr2.r2Common.ControlIntercept;
    using Velneto.RISr2.UI.Utils;

    /// <summary>
    /// Summary description for WSBrowser.
    /// </summary>
    public class WSBrowser : ContentAreaBase
    {
        /// <summary>
        /// Anchor of a shift-click range: trvAllDataSets_BeforeSelect records each node selected
        /// without Shift held, and trvAllDataSets_AfterSelect passes it to SelectNodesInsideRange
        /// together with the newly selected node.
        /// </summary>
        private TreeNode firstNode;
        private Velneto.RISr2.r2Common.Controls.TreeView trvAllDataSets;
        private TextBox txtSearchTerm;
        private Button btnFindNext;
        private Label label1;
        private TextBox txtComment;
        /// <summary>
        /// Built off the UI thread by FKLookupLoad during WSBrowser_Load, which waits for it before
        /// returning; trvAllDataSets_AfterSelect reads it to list the links of a column.
        /// </summary>
        private ForeignKeyLookup mFkLookup = null;
        /// <summary>
        /// Table names already claimed by a prefetch thread, guarded by locking the list itself, so
        /// each table name is prefetched at most once per browser instance.
        /// </summary>
        private List<String> mLstTablesVisited = new List<string>();
        private Button btnPrev;
        private System.Windows.Forms.CheckBox checkBox1;
        /// <summary>
        /// Field lists keyed by "set.table", filled by OurGetFieldsByTable from both the prefetch
        /// threads and the UI thread.
        /// </summary>
        private System.Collections.Hashtable mHashFieldsBySetTable = new System.Collections.Hashtable();
        /// <summary>
        /// Trimmed search text of the last find; a change marks the next find as a new search.
        /// </summary>
        public string prevSearchText = "";
        /// <summary>
        /// First node matched by the current search; finding it again means the search has wrapped
        /// round. trvAllDataSets_BeforeSelect clears it when the user selects a node outside a
        /// find.
        /// </summary>
        public TreeNode prevSearchFirstNode = null;
        /// <summary>
        /// Every tree node in depth-first order, built on the first find and reused by later ones.
        /// </summary>
        public System.Collections.ArrayList allNodes = null;
        /// <summary>
        /// True only while btnFindNext_Click runs, so the selections it makes do not reset the
        /// search state in trvAllDataSets_BeforeSelect.
        /// </summary>
        private bool mBlnInFind = false;
        private ContextMenuStrip cmsAddColumnToForm;
        private ToolStripMenuItem createInFormToolStripMenuItem;
        private TextBox txtColumnName;
        private Label label2;
        private Label label3;
        private TextBox txtType;
        private Label label4;
        private TextBox txtSize;
        private Label label5;
        private ImageList imageList1;

        // Cache of comments per table
        private System.Collections.Hashtable mHashCommentsLookup = new System.Collections.Hashtable();

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        public WSBrowser()
        {
            Velneto.RISr2.Logging.Logger.Log(101655, "Load Start: " + DateTime.Today.TimeOfDay);
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Shows the wait cursor while the tree loads; WSBrowser_Load sets it back to the
            // default in its finally block.
            Cursor.Current = Cursors.WaitCursor;

            // The tree is filled in the Load event rather than here, once the control is about to
            // be shown.
            Load += new EventHandler(WSBrowser_Load);
            // Right clicks move the selection to the node under the pointer before the context
            // menu opens; see trv_MouseClick.
            trvAllDataSets.MouseClick += new MouseEventHandler(trv_MouseClick);
            // Hidden, so the lookup-table filter in WSBrowser_Load stays on unless Checked is set
            // from code.
            this.checkBox1.Visible = false;
        }

        /// <summary>
        /// Each call gives a fresh browser; fileName is not read.
        /// </summary>
        public override ContentAreaBase Open(string fileName)
        {
            return new WSBrowser();
        }

        private void trv_MouseClick(object sender, MouseEventArgs e)
        {
            Velneto.RISr2.Logging.Logger.Log(101657);
            // The sender is trvAllDataSets, the only control this handler is attached to in this
            // file.
            Velneto.RISr2.r2Common.Controls.TreeView view = (Velneto.RISr2.r2Common.Controls.TreeView)sender;
            // Okay, this reads a bit weird so let me explain... When you right click, the selection snaps to 
            // the last "left mouse button clicked" item. So, if you were at FOO and made many right clicks on BAR
            // it layers on the selection. So, when you right click, get the node under the mouse, and set it.
            // This argubably, however, breaks a few other options. If you right click off to the side, and don't
            // want the release of the menu to actually select the node, this will set it.
            if (e.Button == MouseButtons.Right)
            {
                // GetNodeAt returns null over empty space, in which case the selection is cleared.
                TreeNode resultingNode = view.GetNodeAt(e.Location);
                view.SelectedNode = resultingNode;

            }
        }

        /// Find if a node other than the excluded one has the given name.
        /// <param name="treeNodeCollection">Collection to check for names</param>
        /// <param name="nodeName">Name of node to check for</param>
        /// <returns></returns>
        private bool ContainsNodeName(TreeNode excludeNode, TreeNodeCollection treeNodeCollection, string nodeName)
        {
            // Text is compared exactly and case-sensitively, and excludeNode is skipped by
            // reference, so a node never counts as a duplicate of itself; only the given
            // collection is searched, not the children of its nodes.
            foreach (TreeNode treeNode in treeNodeCollection)
            {
                if (treeNode.Text.Equals(nodeName) && !(treeNode == excludeNode))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Turns an underscore-separated name into Pascal case: the input is lower-cased,
        /// underscores are dropped, and each letter after an underscore is upper-cased, as is the
        /// first letter because lastC starts as '_'. For example "ORDER_ITEM_KEY" becomes
        /// "OrderItemKey", and "A__B" becomes "AB".
        /// </summary>
        private string ChangeCase(string p)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(p.Length);
            char lastC = '_';
            string newP = p.ToLower();

            for (int i = 0; i < newP.Length; i++)
            {
                char currentC = newP[i];
                if (currentC != '_')
                {
                    if (lastC == '_')
                    {
                        sb.Append(Char.ToUpper(currentC));
                    }
                    else
                    {
                        sb.Append(currentC);
                    }
                }
                lastC = currentC;
            }

            return sb.ToString();
        }

        /// <summary>
        /// Creates the foreign key lookup once; WSBrowser_Load runs this on a thread-pool thread so
        /// the construction cost stays off the UI thread.
        /// </summary>
        private void FKLookupLoad()
        {
            if ((null == mFkLookup))
            {
                mFkLookup = new ForeignKeyLookup();
            }
        }


        /// <summary>
        /// Rebuilds the whole tree: set nodes and table nodes are added here, while column nodes
        /// wait for trvAllDataSets_BeforeExpand. It runs again whenever checkBox1 changes.
        /// </summary>
        private void WSBrowser_Load(object sender, EventArgs e)
        {
            // Starts FKLookupLoad asynchronously through the delegate; the finally block waits for
            // it with EndInvoke, so mFkLookup is set by the time this method returns.
            System.Threading.ThreadStart t1 = new System.Threading.ThreadStart(this.FKLookupLoad);
            IAsyncResult iar = t1.BeginInvoke(null, null);

            Cursor.Current = Cursors.WaitCursor;
            // Lets the wait cursor appear before the long load starts.
            Application.DoEvents();
            
            // Layout is suspended while nodes are added in bulk and resumed in the finally block,
            // even if loading throws.
            this.SuspendLayout();
            Cursor.Current = Cursors.WaitCursor;
            // Clearing first lets the method run again on a checkbox change without duplicating
            // sets.
            trvAllDataSets.Nodes.Clear();
            try
            {
                // Copied into a List so entries can be removed and the list sorted.
                List<String> lstDataSets = new List<string>(Velneto.RISr2.DataWindow.DataWindowBase.TablesAndFields.GetDataSets());

                if (!checkBox1.Checked)
                {
                    //Filter to only those groups that are viewable (not lookuptables)
                    RISDataStore ds = RISDataStore.getInstance();
                    // Each LOOKUPTABLE_CONTROL row from the data store names a data set to hide.
                    Velneto.RISr2.Datastore.WebReference.LookupTableControl iosLookup = ds.getLookupTableControl();

                    foreach (Velneto.RISr2.Datastore.WebReference.LookupTableControl.LOOKUPTABLE_CONTROLRow iosLook in iosLookup.LOOKUPTABLE_CONTROL.Rows)
                    {
                        // Walks backwards so a removal does not shift entries still to be visited.
                        // A match compares the upper-cased set name with DATA_SET_NAME exactly;
                        // setting lstSize to 0 lets the loop's decrement end it after this pass,
                        // so at most one entry is removed per lookup row.
                        for (int lstSize = lstDataSets.Count - 1; lstSize >= 0; lstSize--)
                        {
                            string currentString = lstDataSets[lstSize];
                            if (currentString.ToUpper().Equals(iosLook.DATA_SET_NAME))
                            {
                                lstDataSets.Remove(currentString);
                                lstSize = 0; //should only have one match so exit, but this is safe.
                            }
                        }
                    }

                    // The person detail data set is also hidden when filtering; its name is read
                    // from a fresh instance.
                    Velneto.RISr2.Datastore.WebReference.PersonDetail wbPeople = new Velneto.RISr2.Datastore.WebReference.PersonDetail();
                    lstDataSets.Remove(wbPeople.DataSetName);
                }

                // Sets appear alphabetically; tables are sorted per set below.
                lstDataSets.Sort();


                // Sized by the set count and indexed by count, which advances once per set, so
                // every table of a set writes the same slot.
                Thread[] subTreeExpands = new Thread[lstDataSets.Count];
                TreeViewCancelEventArgs[] treeInfo = new TreeViewCancelEventArgs[lstDataSets.Count];
                int count = 0;
                // Set names are matched upper-cased against this list; a match skips the set with
                // all its tables and continues before count++ runs.
                List<String> excludeList = new List<String>(new String[] { "SCHEDULERULEOVERRIDE", "CONFIGURATIONFILELIST", "CONFIGURATIONDETAIL", "MANAGEMENTREPORTMETADATA", "SITESPECIFICLOOKUP", "DATAWINDOWLIST", "EVENTDETAIL", "LOCALLOOKUPTABLE", "LOOKUPTABLECONTROL", "AUDITHISTORY", "LOOKUP_TABLE_INDEX", "TRACE" });
                System.Collections.Hashtable treeSubExpand = new Hashtable();

                foreach (string dsName in lstDataSets)
                {
                    // Empty names add no node but still advance count.
                    if (dsName.Length > 0)
                    {
                        if (excludeList.Contains(dsName.ToUpper()))
                        {
                            continue;
                        }
                        TreeNode set = new TreeNode(dsName);
                        // The new set node is the last one in the tree, so Nodes[Nodes.Count - 1]
                        // below refers to it.
                        trvAllDataSets.Nodes.Add(set);
                        // Table names for the set come from TablesAndFields and are sorted in
                        // place before their nodes are added.
                        string[] tableNames = Velneto.RISr2.DataWindow.DataWindowBase.TablesAndFields.GetDataTablesBySet(dsName);

                        Array.Sort(tableNames);
                        foreach (string table in tableNames)
                        {
                            // Empty table names get no node, but a prefetch thread is still
                            // started for them; OurGetFieldsByTableThread returns at once on an
                            // empty name.
                            if (table.Length > 0)
                            {
                                trvAllDataSets.Nodes[trvAllDataSets.Nodes.Count - 1].Nodes.Add(table);
                            }
                            treeInfo[count] = new TreeViewCancelEventArgs(set, false, TreeViewAction.Expand);
                            treeSubExpand[dsName] = treeInfo[count];
                            // Preped any work for trvAllDataSets_BeforeExpand
                            subTreeExpands[count] = new Thread(new ParameterizedThreadStart(this.OurGetFieldsByTableThread));
                            // Each table gets its own thread, passed the set and table names as an
                            // object array; the threads fill mHashFieldsBySetTable so that later
                            // expansion finds the field lists already cached.
                            subTreeExpands[count].Start(new Object[] { dsName, table });
                        }
                    }
                    count++;
                }

                // Each run of WSBrowser_Load attaches the handler again; a second handler finds
                // the table nodes already filled by the first and adds nothing, because it only
                // fills tables with no children.
                trvAllDataSets.BeforeExpand += new TreeViewCancelEventHandler(trvAllDataSets_BeforeExpand);
            }
            finally
            {
                // iar is set by BeginInvoke before the try block, so EndInvoke runs; it blocks
                // until the lookup is built and rethrows any exception FKLookupLoad raised.
                if (iar != null)
                {
                    t1.EndInvoke(iar);
                }
                ResumeLayout();
                Cursor.Current = Cursors.Default;
            }
            Velneto.RISr2.Logging.Logger.Log(101656, "Load End: " + DateTime.Today.TimeOfDay);

        }

        /// <summary>
        /// Fills column nodes under every table of a set when the set node is expanded; expanding
        /// deeper levels does nothing here. Both table and column nodes get a DataDefinitionNode
        /// tag that the menu and type code read, while set nodes keep a null tag.
        /// </summary>
        private void trvAllDataSets_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            Velneto.RISr2.Logging.Logger.Log(101658);
            if (e.Node.Level == 0)
            {
                /*
                 * Need to expand the nodes here. We don't want this to remain recursive.
                 */
                foreach (TreeNode fromtableName in e.Node.Nodes)
                {
                    // Only tables with no column nodes yet are filled, so expanding again adds no
                    // duplicates.
                    if (fromtableName.Nodes == null || fromtableName.Nodes.Count == 0)
                    {
                        // A table node with empty text gets neither a tag nor columns.
                        if(fromtableName.Text.Length == 0)
                            continue;

                        DataDefinitionNode ddn = new DataDefinitionNode();
                        ddn.TableName = fromtableName.Text;
                        ddn.DataSetName = fromtableName.Parent.Text;
                        fromtableName.Tag = ddn;

                        // Reads from the cache, fetching on the UI thread if no prefetch thread
                        // has stored this table yet.
                        string[] columnNames = OurGetFieldsByTable(e.Node.Text, fromtableName.Text);

                        // A null field list adds no column nodes; the table node keeps its tag.
                        if (columnNames != null)
                        {
                            foreach (string columnName in columnNames)
                            {
                                if (columnName.Length > 0)
                                {
                                    TreeNode fromcolumnName = new TreeNode(columnName);
                                    ddn = new DataDefinitionNode();
                                    ddn.ColumnName = columnName;
                                    ddn.TableName = fromtableName.Text;
                                    ddn.DataSetName = fromtableName.Parent.Text;
                                    fromcolumnName.Tag = ddn;
                                    fromtableName.Nodes.Add(fromcolumnName);
                                }
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Prefetch thread body; data is {set name, table name}. The claim in mLstTablesVisited is
        /// made under the list's lock before the fetch, so two threads for the same table name
        /// never both fetch. The claim is by table name alone, so the same table name under a
        /// second set is fetched by OurGetFieldsByTable when that set is expanded.
        /// </summary>
        private void OurGetFieldsByTableThread(object data)
        {
            Object[] myData = (Object[])data;

            lock (mLstTablesVisited)
            {
                if (myData[1].ToString().Length == 0 || mLstTablesVisited.Contains(myData[1].ToString()))
                {
                    return;
                }

                mLstTablesVisited.Add(myData[1].ToString());
            }
            // Called outside the list lock so fetches for different tables run in parallel; the
            // cache has its own lock.
            OurGetFieldsByTable(myData[0].ToString(), myData[1].ToString());

            return;
        }

        private string[] OurGetFieldsByTable(string set, string table)
        {
            // Fields are cached under "set.table"; for example, set A and table B give the key
            // "A.B". Once stored, a table's field list is never fetched again.
            // The prefetch threads and the UI thread all fill the cache, so the test and the write
            // are made under one lock.
            lock (mHashFieldsBySetTable.SyncRoot)
            {
                if (!mHashFieldsBySetTable.Contains(set + "." + table))
                {
                    mHashFieldsBySetTable[set + "." + table] = Velneto.RISr2.DataWindow.DataWindowBase.TablesAndFields.GetDataFieldsByTable(set, table);
                }
            }

            // Read after the lock is released; the value is null if GetDataFieldsByTable returned
            // null, which trvAllDataSets_BeforeExpand checks for.
            return (string[])(mHashFieldsBySetTable[set + "." + table]);
        }

        /// Find the root node of data structure as per setname and tablename hierarchy.
        /// <param name="setName">DataSet name</param>
        /// <param name="tableName">Table Name</param>
        /// <returns></returns>
        private System.Windows.Forms.TreeNode FindSrcRoot(String setName, String tableName)
        {
            // Returns the first table node named tableName under any set node named setName,
            // checked in tree order, or null when no match is found; only the two top levels are
            // searched.
            foreach (System.Windows.Forms.TreeNode treeNodeSetLevel in trvAllDataSets.Nodes)
            {
                if (treeNodeSetLevel.Text == setName)
                {
                    foreach (System.Windows.Forms.TreeNode treeNodeTableLevel in treeNodeSetLevel.Nodes)
                    {
                        if (treeNodeTableLevel.Text == tableName)
                        {
                            return treeNodeTableLevel;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Find node of specified column name under a set of tree nodes
        /// </summary>
        /// <param name="parent">Parent of nodes to search under</param>
        /// <param name="p">Column name to search for</param>
        /// <returns></returns>
        private TreeNode FindNodeByColumnName(TreeNodeCollection parent, string p)
        {
            // Compares the ColumnName of each node's DataDefinitionNode tag, not the node text,
            // and returns the first match or null.
            foreach (TreeNode node in parent)
            {
                DataDefinitionNode node2 = (DataDefinitionNode)(node.Tag);
                if (node2.ColumnName == p)
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the next node, in flattened tree order, whose text contains the search term,
        /// ignoring case. A null sender, as passed by btnPrev_Click, reverses the walk. The walk
        /// starts next to the current selection and wraps round, so the selected node itself is not
        /// checked.
        /// </summary>
        private void btnFindNext_Click(object sender, EventArgs e)
        {
            bool newSearch = false;
            // Remember the last search so we can tell when the user has hit the "same place" twice
            if (prevSearchText != txtSearchTerm.Text.Trim())
            {
                prevSearchText = txtSearchTerm.Text.Trim();
                newSearch = true;
            }

            mBlnInFind = true;
            try
            {
                Velneto.RISr2.Logging.Logger.Log(101659);
                TreeNode selectedNode = this.trvAllDataSets.SelectedNode;

                // The first find runs every node through the expand handler inside
                // GetAllNodesRecursive, so column nodes exist and can be matched; the list is not
                // rebuilt afterwards.
                if (allNodes == null)
                {
                    allNodes = new System.Collections.ArrayList();
                    GetAllNodesRecursive(this.trvAllDataSets.Nodes, allNodes);
                }

                // Collapses the tree and clears the selection so only the path to the match ends
                // up open.
                this.trvAllDataSets.CollapseAll();
                this.trvAllDataSets.SelectedNode = null;

                // -1 when nothing is selected or the selection is not in the list.
                int selectedIndex = allNodes.IndexOf(selectedNode);

                //Reorder the list so the selected node is at the end
                System.Collections.ArrayList reorderedNodes = new System.Collections.ArrayList();

                // With five nodes and the selection at index 2, forward order is 3, 4, 0, 1 and
                // backward order is 1, 0, 4, 3. With selectedIndex -1, forward gives 0 to 4 and
                // backward gives 4 down to 0.
                if (sender != null)
                {
                    //Forwards
                    for (int i = (selectedIndex + 1); i < allNodes.Count; i++)
                    {
                        reorderedNodes.Add(allNodes[i]);
                    }

                    for (int i = 0; i < selectedIndex; i++)
                    {
                        reorderedNodes.Add(allNodes[i]);
                    }
                }
                else
                {
                    //Backwards
                    for (int i = (selectedIndex - 1); i >= 0; i--)
                    {
                        reorderedNodes.Add(allNodes[i]);
                    }

                    for (int i = allNodes.Count - 1; i > selectedIndex; i--)
                    {
                        reorderedNodes.Add(allNodes[i]);
                    }

                }

                // Both sides are upper-cased, making this a case-insensitive substring test on the
                // node text.
                foreach (TreeNode fromNode in reorderedNodes)
                {
                    if (fromNode.Text.ToUpper().Contains(this.txtSearchTerm.Text.ToUpper()))
                    {
                        // Setting SelectedNode raises BeforeSelect, where mBlnInFind keeps the
                        // search state from being reset.
                        this.trvAllDataSets.SelectedNode = fromNode;
                        fromNode.Expand();
                        fromNode.ExpandAll();

                        // The parent and grandparent are expanded so the match is reachable after
                        // CollapseAll.
                        if (fromNode.Parent != null)
                        {
                            fromNode.Parent.Expand();
                            fromNode.Parent.ExpandAll();
                        }

                        if (fromNode.Parent != null)
                        {
                            if (fromNode.Parent.Parent != null)
                            {
                                fromNode.Parent.Parent.Expand();
                            }
                        }
                        fromNode.EnsureVisible();

                        // If you have found the same node twice, you have reached the end of the "find" cycle.
                        if (fromNode == prevSearchFirstNode)
                        {
                            MessageBoxCS.Show("No more occurrences found.", "Vue RIS");
                        }

                        // Returning still runs the finally block, which records the first hit of a
                        // new search.
                        return;
                    }
                }
                // When nothing matches, the first set node is selected instead.
                this.trvAllDataSets.SelectedNode = this.trvAllDataSets.Nodes[0];
                this.trvAllDataSets.SelectedNode.EnsureVisible();
            }
            finally
            {
                // If this was a new search, you will want to remember which node you started at, the first node that was found containing the search string
                if (newSearch)
                {
                    // Records the node selected when a new search ends, either its first hit or
                    // the first set node, so the wrap test above can recognise it on a later pass.
                    prevSearchFirstNode = this.trvAllDataSets.SelectedNode;
                }
                mBlnInFind = false;  // See trvAllDataSets_BeforeSelect
            }
        }

        /// Get all nodes in tree view recursively
        /// <param name="treeNodeCollection">Tree view node collection to check in</param>
        /// <param name="allNodes">Array list to hold found nodes</param>
        private void GetAllNodesRecursive(TreeNodeCollection treeNodeCollection, System.Collections.ArrayList allNodes)
        {
            // Pre-order walk: each node is listed before its children. Each node is first passed
            // to trvAllDataSets_BeforeExpand, which fills columns only for set nodes, so a set's
            // table nodes have their columns before the recursion reaches them.
            foreach (TreeNode childNode in treeNodeCollection)
            {
                allNodes.Add(childNode);

                // Need to expand the nodes here. We don't want this to remain recursive.
                TreeViewCancelEventArgs args = new TreeViewCancelEventArgs(childNode, false, TreeViewAction.Expand);
                trvAllDataSets_BeforeExpand(this.trvAllDataSets, args);

                GetAllNodesRecursive(childNode.Nodes, allNodes);
            }
        }

        /// <summary>
        /// Shows the name, type, size and description of a selected column, or the table's own
        /// description when a table is selected, then extends the selection across a shift-click
        /// range.
        /// </summary>
        private void trvAllDataSets_AfterSelect(object sender, TreeViewEventArgs e)
        {
            Velneto.RISr2.Logging.Logger.Log(101660);
            this.txtColumnName.Text = "";
            this.txtType.Text = "";
            this.txtSize.Text = "";
            this.txtComment.Text = "";

            this.Cursor = Cursors.WaitCursor;
            try
            {
                TreeNode parentTable = null;

                // A node with no children is treated as a column and its parent as the table; a
                // node whose first child has no children is treated as the table itself.
                if (e.Node.Nodes.Count == 0)
                {
                    parentTable = e.Node.Parent;
                }
                else if (e.Node.Nodes[0].Nodes.Count == 0)
                {
                    parentTable = e.Node;
                }

                // Any other node stops here; returning inside try still runs the finally block but
                // skips the range selection at the end of the method.
                if (null == parentTable)
                    return;

                System.Collections.Hashtable hashComments;

                // Comments are fetched once per table name and kept in mHashCommentsLookup.
                if (this.mHashCommentsLookup.Contains(parentTable.Text))
                {
                    hashComments = (System.Collections.Hashtable)this.mHashCommentsLookup[parentTable.Text];
                }
                else
                {
                    string[] comments = ((Velneto.RISr2.Datastore.WebReference.ServiceWse)Velneto.RISr2.Datastore.RISDataStore.getInstance()).getComments(parentTable.Text);

                    // A single empty string means no comments for the table; the same request is
                    // then made with "VW" prefixed to the table name.
                    if (comments.Length == 1 && comments[0].Length == 0)
                    {
                        comments = ((Velneto.RISr2.Datastore.WebReference.ServiceWse)Velneto.RISr2.Datastore.RISDataStore.getInstance()).getComments("VW" + parentTable.Text);
                    }

                    System.Collections.Hashtable hashTemp = new Hashtable();
                    // comments holds the table comment at index 0, then pairs of column name and
                    // comment. With 5 entries, (5 - 1) / 2 = 2 pairs are read: [1]→[2] and
                    // [3]→[4]; with 6 entries integer division still gives 2, and the last entry
                    // is not read.
                    for (int n = 0; n < ((comments.Length - 1) / 2); n++)
                    {
                        hashTemp[comments[n * 2 + 1]] = comments[n * 2 + 2];
                    }

                    // Add the special case "." as the table's comment.
                    hashTemp["."] = comments[0];

                    // Stored even when both lookups came back empty, so the service is not asked
                    // again for this table.
                    this.mHashCommentsLookup[parentTable.Text] = hashTemp;
                    hashComments = hashTemp;
                }

                // parentTable differs from e.Node when a column was selected.
                if (parentTable != e.Node)
                {
                    this.txtColumnName.Text = e.Node.Text;

                    // GetDataTypeInfo leaves maxLen and dataType untouched when it finds nothing,
                    // so the shown defaults are size 0 and type String.
                    int maxLen = 0;
                    System.Type dataType = typeof(string);
                    this.GetDataTypeInfo(e.Node, ref maxLen, ref dataType);

                    // DataColumn.MaxLength is -1 when no length limit is set; that case is shown
                    // as an empty size.
                    if (maxLen == -1)
                    {
                        this.txtSize.Text = "";
                    }
                    else
                    {
                        this.txtSize.Text = maxLen.ToString();
                    }
                    this.txtType.Text = dataType.Name;

                    // Columns without a stored comment show "NA" and skip the link list.
                    if (hashComments.Contains(e.Node.Text))
                    {
                        this.txtComment.Text = (string)hashComments[e.Node.Text];

                        // mFkLookup was built during WSBrowser_Load, which waits for it; links are
                        // looked up by table and column name.
                        System.Collections.ArrayList arrList = this.mFkLookup.getDataSetNames(e.Node.Parent.Text, e.Node.Text);
                        // The blank lines are appended whether or not links exist; "Links to:" and
                        // one tab-indented line per item follow only when the list has entries.
                        this.txtComment.Text += "\r\n\r\n";

                        if (arrList != null && arrList.Count > 0)
                        {
                            this.txtComment.Text += "Links to:";

                            foreach (object item in arrList)
                            {
                                this.txtComment.Text += "\r\n\t" + item.ToString();
                            }
                        }
                    }
                    else
                    {
                        this.txtComment.Text = "NA";
                    }
                }
                else
                {
                    // A table is selected, so the table comment stored under the "." key is shown.
                    this.txtComment.Text = (string)hashComments["."];
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            TreeNode start = this.firstNode;
            TreeNode end = e.Node;

            // With a plain click, trvAllDataSets_BeforeSelect has just set firstNode to e.Node, so
            // both ends of the range are the same node; with Shift held, the earlier anchor is
            // used.
            this.trvAllDataSets.SelectNodesInsideRange(this.firstNode, e.Node, e.Action);
        }

        /// Handle click on previous button.
        /// <param name="sender">Sender</param>
        /// <param name="e">Arguments</param>
        private void btnPrev_Click(object sender, EventArgs e)
        {
            Velneto.RISr2.Logging.Logger.Log(101661);
            // A null sender tells btnFindNext_Click to search backwards.
            btnFindNext_Click(null, null);
        }

        /// Handle check box "show all" check state change events
        /// <param name="sender">Check box</param>
        /// <param name="e">Arguments</param>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            Velneto.RISr2.Logging.Logger.Log(101662);
            // Reloads the whole tree so the lookup-table filter is applied or lifted.
            WSBrowser_Load(null, null);
        }

        /// <summary>
        /// Decides what the tree's context menu shows. Nothing opens for an empty selection, a
        /// table node or any node with children, so only column nodes get a menu. A mixed selection
        /// gets the container-and-Auto-Type menu; otherwise each open DataWindow gets an item whose
        /// control-type submenus are built on first hover or click.
        /// </summary>
        private void cmsColumnClick_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Velneto.RISr2.Logging.Logger.Log(101663);
            if (trvAllDataSets.SelectedNode == null || trvAllDataSets.SelectedNode.Level == 1)
            {
                e.Cancel = true;
                return;
            }
            else if (trvAllDataSets.SelectedNode.Nodes.Count != 0)
            {
                e.Cancel = true;
                return;
            }
            else if (!SelectedNodesSameType())
            {
                this.cmsAddColumnToForm.Items.Clear();
                this.ContextMenuForMultiTypeSelection();
                this.cmsAddColumnToForm.Refresh();
                Application.DoEvents();
                return;
            }
            else
            {
                // A host is recognised by exact type HostControl, so subclasses do not count.
                bool hasHostControl = false;
                foreach (ContentAreaBase fromContentArea in Velneto.RISr2.DataWindow.FormDesigner.Forms.MainShell.FindInstance(this).GetTabCabs())
                {
                    if (fromContentArea.GetType().Equals(typeof(Velneto.RISr2.DataWindow.FormDesigner.Host.HostControl)))
                    {
                        hasHostControl = true;
                        break;
                    }
                }

                string outText = GUIIntercept.ApplyTranslation("Add to DataWindow", true);
                if (!hasHostControl)
                {
                    outText = GUIIntercept.ApplyTranslation("To add item, open a DataWindow", true);
                }

                // Choices come from the focused node only; SelectedNodesSameType has already
                // confirmed that the other selected nodes match it.
                Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType[] controlTypes = GetControlTypes(trvAllDataSets.SelectedNode);

                // An empty list comes only from byte[] columns; the menu is cancelled after the
                // message.
                if (controlTypes.Length == 0)
                {
                    MessageBoxCS.Show("This is a binary data field and can not be mapped using this tool.", "Vue RIS");
                    e.Cancel = true;
                    return;
                }

                this.cmsAddColumnToForm.Items.Clear();

                // A status label acts as a bold, non-clickable header, half a point larger than
                // its default font.
                ToolStripStatusLabel headerLable = new ToolStripStatusLabel(outText);
                headerLable.Font = new Font(headerLable.Font.FontFamily, ((float)headerLable.Font.SizeInPoints) + 0.5f, FontStyle.Bold);
                this.cmsAddColumnToForm.Items.Add(headerLable);
                this.cmsAddColumnToForm.Items.Add(new ToolStripSeparator());

                foreach (ContentAreaBase fromContentArea in Velneto.RISr2.DataWindow.FormDesigner.Forms.MainShell.FindInstance(this).GetTabCabs())
                {
                    if (fromContentArea.GetType().Equals(typeof(Velneto.RISr2.DataWindow.FormDesigner.Host.HostControl)))
                    {
                        ToolStripMenuItem textMenu = new ToolStripMenuItem(((HostControl)fromContentArea).DWName, fromContentArea.IconImage);
                        this.cmsAddColumnToForm.Items.Add(textMenu);

                        // The Form item takes its icon from the toolbox bitmap of Form.
                        ToolboxItem aToolBoxItem = new ToolboxItem(typeof(System.Windows.Forms.Form));
                        ToolStripMenuItem childMenu = new ToolStripMenuItem("The Form ", aToolBoxItem.Bitmap);

                        // Every area reaching this point is a HostControl, so its own
                        // GetAllControls list replaces the ControlHelper list.
                        System.Collections.IList aList = Velneto.RISr2.DataWindow.DataWindowBase.DWHelpers.ControlHelper.GetControls(fromContentArea);
                        if (fromContentArea is HostControl)
                        {
                            aList = ((HostControl)fromContentArea).GetAllControls();
                        }
                        // The first DataWindow control becomes the target of The Form; if there is
                        // none, that item's Tag stays null.
                        foreach (Control fromChildControl in aList)
                        {
                            if (fromChildControl is Velneto.RISr2.DataWindow.DataWindowBase.DataWindow)
                            {
                                childMenu.Tag = new object[] { textMenu, fromChildControl };
                                break;
                            }
                        }
                        textMenu.DropDownItems.Add(childMenu);
                        // This item's Tag holds {control types, content area}; the container items
                        // added under it later hold {this item, target control}.
                        textMenu.Tag = new object[] { controlTypes, fromContentArea };
                        // Hover and click both build the submenus; tsddChild_MouseHover returns
                        // early once they exist.
                        textMenu.MouseHover += new EventHandler(tsddChild_MouseHover);
                        textMenu.Click += new EventHandler(tsddChild_MouseHover);
                    }
                }
            }
        }

        /// <summary>
        /// Maps a column's data type to the ordered control choices offered for it; the first entry
        /// is the default that tsmAutoType_Click uses. For example a decimal column named ORDER_KEY
        /// offers ComboBox first, while a one-character string offers CheckBox first. Seperator
        /// entries become menu separators.
        /// </summary>
        private Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType[] GetControlTypes(TreeNode treeNode)
        {
            Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType[] controlTypes = null;

            DataDefinitionNode node = (DataDefinitionNode)(treeNode.Tag);
            Type dataSetType = Velneto.RISr2.DataWindow.DataWindowBase.TablesAndFields.GetDataSetTypeFromName(node.DataSetName);

            if (dataSetType != null)
            {
                // Kept if GetDataTypeInfo finds nothing, so an unresolved column is treated as a
                // string of length 100 and offered the TextBox list.
                int maxLen = 100; // 100 is a good safe number if all else fails.
                System.Type dataType = typeof(string);
                this.GetDataTypeInfo(treeNode, ref maxLen, ref dataType);

                if (dataType.Equals(typeof(System.DateTime)))
                {
                    controlTypes = new Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType[] { Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType.Date, Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType.DateTime, Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType.Time, Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType.DataMappedLabel };
                }
                else if (dataType.Equals(typeof(decimal)))
                {
                    // Decimal columns whose upper-cased name ends in KEY get lookup-style controls
                    // first.
                    if (node.ColumnName.ToUpper().EndsWith("KEY"))
                    {
                        controlTypes = new Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType[] { Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType.ComboBox, Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType.TextBoxBrowser, Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType.Seperator, Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType.Numeric, Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType.RadioButton, Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType.DataMappedLabel };
                    }
                    else
                    {
                        controlTypes = new Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType[] { Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType.Numeric, Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType.Seperator, Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType.ComboBox, Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType.RadioButton, Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType.DataMappedLabel };
                    }
                }
                else if (dataType.Equals(typeof(byte[])))
                {
                    // Binary columns get no choices, which cmsColumnClick_Opening reports and
                    // tsmAutoType_Click skips.
                    controlTypes = new Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType[0];
                }
                else if (dataType.Equals(typeof(string)))
                {
                    // A one-character string is offered as a CheckBox first.
                    if (maxLen == 1)
                    {
                        controlTypes = new Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType[] { Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType.CheckBox, Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType.Seperator, Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType.TextBox, Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType.DataMappedLabel };
                    }
                    else
                    {
                        controlTypes = new Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType[] { Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType.TextBox, Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType.MultiLineTextBox, Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType.MaskedTextBox, Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType.Seperator, Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType.ComboBox, Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType.DataMappedLabel };
                    }
                }
            }

            // Reached when the data set type is unknown or the data type is none of the four
            // above: every ControlType value is offered, in the order Enum.GetValues returns them,
            // sorted by underlying value.
            if(null == controlTypes)
            {
                Array Types = Enum.GetValues(typeof(Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType));
                controlTypes = new Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType[Types.Length];

                int count = 0;

                foreach (Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType t in Types)
                {
                    controlTypes[count++] = t;
                }
            }

            return controlTypes;
        }

        /// <summary>
        /// Builds the menu for a selection of mixed types: for each open HostControl, a Form item
        /// plus one item per GroupBox and Panel, each with a single Auto Type entry that adds every
        /// selected column with its own default control.
        /// </summary>
        private void ContextMenuForMultiTypeSelection()
        {
            Velneto.RISr2.Logging.Logger.Log(101664);
            bool hasHostControl = false;
            foreach (ContentAreaBase fromContentArea in Velneto.RISr2.DataWindow.FormDesigner.Forms.MainShell.FindInstance(this).GetTabCabs())
            {
                if (fromContentArea.GetType().Equals(typeof(Velneto.RISr2.DataWindow.FormDesigner.Host.HostControl)))
                {
                    hasHostControl = true;
                    break;
                }
            }

            this.cmsAddColumnToForm.Items.Clear();

            string outText = "Add to DataWindow: Various Types";
            if (!hasHostControl)
            {
                outText = "To add item, open a DataWindow";
            }

            ToolStripStatusLabel headerLable = new ToolStripStatusLabel(outText);
            headerLable.Font = new Font(headerLable.Font.FontFamily, ((float)headerLable.Font.SizeInPoints) + 0.5f, FontStyle.Bold);

            this.cmsAddColumnToForm.Items.Add(headerLable);
            this.cmsAddColumnToForm.Items.Add(new ToolStripSeparator());

            foreach (ContentAreaBase fromContentArea in Velneto.RISr2.DataWindow.FormDesigner.Forms.MainShell.FindInstance(this).GetTabCabs())
            {
                if (fromContentArea.GetType().Equals(typeof(Velneto.RISr2.DataWindow.FormDesigner.Host.HostControl)))
                {
                    ToolStripMenuItem textMenu = new ToolStripMenuItem(((Velneto.RISr2.DataWindow.FormDesigner.Host.HostControl)fromContentArea).DWName, fromContentArea.IconImage);
                    this.cmsAddColumnToForm.Items.Add(textMenu);

                    ToolboxItem aToolBoxItem = new ToolboxItem(typeof(System.Windows.Forms.Form));
                    ToolStripMenuItem childMenu = new ToolStripMenuItem("The Form ", aToolBoxItem.Bitmap);

                    Control canvasControl = null;
                    System.Collections.IList aList = Velneto.RISr2.DataWindow.DataWindowBase.DWHelpers.ControlHelper.GetControls(fromContentArea);
                    if (fromContentArea is HostControl)
                    {
                        aList = ((HostControl)fromContentArea).GetAllControls();
                    }
                    foreach (Control fromChildControl in aList)
                    {
                        if (fromChildControl is Velneto.RISr2.DataWindow.DataWindowBase.DataWindow)
                        {
                            canvasControl = fromChildControl;
                            childMenu.Tag = new object[] { textMenu, fromChildControl };
                            break;
                        }
                    }
                    textMenu.DropDownItems.Add(childMenu);

                    // Group boxes and panels are listed in the order the host returns them; a
                    // panel with empty text is labelled by its Name.
                    foreach (Control groupControl in aList)
                    {
                        if (groupControl is GroupBox)
                        {
                            aToolBoxItem = new ToolboxItem(typeof(System.Windows.Forms.GroupBox));
                            childMenu = new ToolStripMenuItem("GroupBox: " + groupControl.Text, aToolBoxItem.Bitmap);
                            childMenu.Tag = new object[] { textMenu, groupControl };
                            textMenu.DropDownItems.Add(childMenu);
                        }
                        else if (groupControl is Panel)
                        {
                            aToolBoxItem = new ToolboxItem(typeof(System.Windows.Forms.Panel));
                            string panelText = groupControl.Text;
                            if (string.IsNullOrEmpty(panelText))
                            {
                                panelText = groupControl.Name;
                            }
                            childMenu = new ToolStripMenuItem("Panel: " + panelText, aToolBoxItem.Bitmap);
                            childMenu.Tag = new object[] { textMenu, groupControl };
                            textMenu.DropDownItems.Add(childMenu);
                        }
                    }
                    // Add in the child menus for each of the child controls.
                    foreach (ToolStripMenuItem subGroup in textMenu.DropDownItems)
                    {
                        childMenu = new ToolStripMenuItem("Auto Type");
                        childMenu.Tag = subGroup;
                        subGroup.DropDownItems.Add(childMenu);
                        childMenu.Click += new EventHandler(tsmAutoType_Click);
                    }
                }
            }
        }

        /// <summary>
        /// Adds every selected column to the chosen container with the first control type
        /// GetControlTypes offers for it; binary columns are skipped.
        /// </summary>
        private void tsmAutoType_Click(object sender, EventArgs e)
        {
            Velneto.RISr2.Logging.Logger.Log(101665);
            ToolStripMenuItem subSubMenu = (ToolStripMenuItem)sender;
            ToolStripMenuItem subMenu = (ToolStripMenuItem)subSubMenu.Tag;
            ToolStripMenuItem parentMenu = (ToolStripMenuItem)((object[])subMenu.Tag)[0];
            Control canvasControl = (Control)((object[])subMenu.Tag)[1];

            // Walks up from the target control to the nearest ContentAreaBase. If the walk ends on
            // a control with no parent, whether it is a ContentAreaBase or not, that control's Tag
            // is used instead, and the result is cast to HostControl.
            Control enclosingContentArea = canvasControl;
            while (!(enclosingContentArea is ContentAreaBase) && enclosingContentArea.Parent != null)
            {
                enclosingContentArea = enclosingContentArea.Parent;
            }
            if (enclosingContentArea.Parent == null)
            {
                enclosingContentArea = (Control)enclosingContentArea.Tag;
            }
            ContentAreaBase contentArea = (ContentAreaBase)enclosingContentArea;
            HostControl hostingContentArea = (HostControl)contentArea;

            foreach (TreeNode selectedNode in this.trvAllDataSets.SelectedNodes)
            {
                Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType[] controlTypes = GetControlTypes(selectedNode);
                if (controlTypes.Length != 0)
                {
                    Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType type = controlTypes[0];
                    bool checkType = true;
                    // checkType is cleared for RadioButton and CheckBox defaults and set for all
                    // other types, the same rule tsddAddItem_Click uses.
                    if (type == Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType.RadioButton || type == Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType.CheckBox)
                    {
                        checkType = false;
                    }
                    DataDefinitionNode node = (DataDefinitionNode)(selectedNode.Tag);

                    hostingContentArea.AddControl(node.DataSetName, node.TableName, node.ColumnName, canvasControl, type, checkType,false);
                }
            }
        }


        /// <summary>
        /// Fills maxLen and dataType for a column node and leaves them unchanged when the node has
        /// no tag or the data set type is unknown; the fallback path leaves dataType unchanged for
        /// unlisted type names. A new typed data set is created on every call.
        /// </summary>
        private void GetDataTypeInfo(TreeNode treeNode, ref int maxLen, ref Type dataType)
        {
            DataDefinitionNode node = (DataDefinitionNode)(treeNode.Tag);

            if (null == node)
            {
                // This should really never happen.
                return;
            }

            Type dataSetType = Velneto.RISr2.DataWindow.DataWindowBase.TablesAndFields.GetDataSetTypeFromName(node.DataSetName);
            if (dataSetType != null)
            {
                // An instance of the typed data set, with custom views added, supplies the column
                // schema.
                System.Data.DataSet dataSet = (System.Data.DataSet)Activator.CreateInstance(dataSetType);
                Velneto.RISr2.DataWindow.DataWindowBase.CustomDataSet.CustomViewFactory.PopulateCustomViews(dataSet);

                try
                {
                    // A column found in the schema gives DataColumn.DataType and MaxLength
                    // directly.
                    if (dataSet.Tables.Contains(node.TableName) && dataSet.Tables[node.TableName].Columns.Contains(node.ColumnName))
                    {
                        System.Data.DataColumn column = dataSet.Tables[node.TableName].Columns[node.ColumnName];
                        dataType = column.DataType;
                        maxLen = column.MaxLength;
                    }
                    else
                    {
                        // Default case; we didn't find the column. It is most likely from VW_TABLES_EXTENSIONS_DETAILDETAIL
                        // Let's do a quick lookup. this is quite the hack; but this is the last of the uncached stuff.
                        maxLen = 100;
                            
                        Velneto.RISr2.Datastore.WebReference.TablesExtensionsMetaData.VWTABLES_EXTENSIONS_METADATARow teRow = null;
                        // Table names starting with SITE_ are looked up without that
                        // five-character prefix, and the column name goes through
                        // UtilsLib.EscapeChars first.
                        if (node.TableName.StartsWith("SITE_"))
                        {
                            teRow = Velneto.RISr2.Datastore.RISDataStore.getInstance().getSiteTableDetails(node.TableName.Substring(5), Velneto.RISr2.UI.Utils.UtilsLib.EscapeChars(node.ColumnName));
                        }
                        else
                        {
                            teRow = Velneto.RISr2.Datastore.RISDataStore.getInstance().getSiteTableDetails(node.TableName, Velneto.RISr2.UI.Utils.UtilsLib.EscapeChars(node.ColumnName));
                        }
                        // DATA_LENGTH is copied only when it is not null; otherwise maxLen stays
                        // 100.
                        if (!teRow.IsNull("DATA_LENGTH"))
                        {
                            maxLen = (int)teRow.DATA_LENGTH;
                        }
                        string tempType = teRow.DATA_TYPE;

                        // Type names are matched exactly and case-sensitively; any other name
                        // leaves dataType as the caller passed it, with maxLen taken from the row
                        // or left at 100.
                        if (tempType.Equals("NUMBER"))
                        {
                            dataType = typeof(decimal);
                        }
                        else if (tempType.Equals("VARCHAR2"))
                        {
                            dataType = typeof(string);
                        }
                        else if (tempType.Equals("DATETIME") || tempType.Equals("DATE"))
                        {
                            // Dates get a fixed length of 20, whatever the row says.
                            dataType = typeof(System.DateTime);
                            maxLen = 20;
                        }
                        else if (tempType.Equals("BLOB"))
                        {
                            // Blobs map to byte[], which GetControlTypes turns into an empty
                            // choice list.
                            dataType = typeof(byte[]);
                            maxLen = Int32.MaxValue;
                        }
                    }
                }
                finally
                {
                    // Paired with PopulateCustomViews above, and runs even if the lookup throws.
                    Velneto.RISr2.DataWindow.DataWindowBase.CustomDataSet.CustomViewFactory.RemoveListners(dataSet);
                }
            }

        }

        /// <summary>
        /// Compares every selected node with the focused SelectedNode. Types must match exactly;
        /// sizes may differ unless one of them is 1, since length-1 strings get CheckBox-first
        /// choices. For example sizes 20 and 50 pass, while 1 and 50 fail.
        /// </summary>
        private bool SelectedNodesSameType()
        {
            Type origin = null;
            int maxLen = 0;
            Type dataType = typeof(string);
            this.GetDataTypeInfo(trvAllDataSets.SelectedNode, ref maxLen, ref dataType);
            origin = dataType;
            int originalSize = maxLen;

            foreach (TreeNode fromNode in this.trvAllDataSets.SelectedNodes)
            {
                int nodeLen = 0;
                Type nodeType = typeof(string);
                GetDataTypeInfo(fromNode, ref nodeLen, ref nodeType);

                if (origin != nodeType)
                    return false;

                if (originalSize != nodeLen)
                {
                    if (originalSize == 1 || nodeLen == 1)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Builds, once per DataWindow item, a submenu of containers with the control-type choices
        /// from the item's Tag under each container. Item 0 is The Form, added in
        /// cmsColumnClick_Opening; once it has children the menu is complete and the method
        /// returns.
        /// </summary>
        private void tsddChild_MouseHover(object sender, EventArgs e)
        {
            ToolStripMenuItem subMenu = (ToolStripMenuItem)sender;
            if (((ToolStripMenuItem)subMenu.DropDownItems[0]).DropDownItems.Count > 0)
                return;

            Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType[] controlTypes = (Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType[])((object[])subMenu.Tag)[0];
            ContentAreaBase contentArea = (ContentAreaBase)((object[])subMenu.Tag)[1];

            // Add in the child menus for each of the child controls.
            IList aList = Velneto.RISr2.DataWindow.DataWindowBase.DWHelpers.ControlHelper.GetControls(contentArea);
            if (contentArea is HostControl)
            {
                aList = ((HostControl)contentArea).GetAllControls();
            }
            // Panels and group boxes are added after The Form, in host order; a panel with empty
            // text is labelled by its Name.
            foreach (Control groupControl in aList)
            {
                if (groupControl is Panel || groupControl is GroupBox)
                {
                    if (groupControl is GroupBox)
                    {
                        ToolboxItem aToolBoxItem = new ToolboxItem(typeof(System.Windows.Forms.GroupBox));
                        ToolStripMenuItem childMenu = new ToolStripMenuItem("GroupBox: " + groupControl.Text, aToolBoxItem.Bitmap);
                        childMenu.Tag = new object[] { subMenu, groupControl };
                        subMenu.DropDownItems.Add(childMenu);
                    }
                    else
                    {
                        ToolboxItem aToolBoxItem = new ToolboxItem(typeof(System.Windows.Forms.Panel));
                        string panelText = groupControl.Text;
                        if (string.IsNullOrEmpty(panelText))
                        {
                            panelText = groupControl.Name;
                        }
                        ToolStripMenuItem childMenu = new ToolStripMenuItem("Panel: " + panelText, aToolBoxItem.Bitmap);
                        childMenu.Tag = new object[] { subMenu, groupControl };
                        subMenu.DropDownItems.Add(childMenu);

                    }
                }
            }
            // Every container, The Form included, gets the same choice list. Seperator becomes a
            // ToolStripSeparator, and each other choice becomes an item titled with its enum name,
            // with the toolbox bitmap of the matching type when HostControl.GetTypeFromEnum
            // returns one.
            foreach (ToolStripMenuItem subGroup in subMenu.DropDownItems)
            {
                foreach (Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType type in controlTypes)
                {
                    if (type == Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType.Seperator)
                    {
                        subGroup.DropDownItems.Add(new ToolStripSeparator());
                    }
                    else
                    {
                        ToolboxItem aToolBoxItem = null;
                        Type t = HostControl.GetTypeFromEnum(type);
                        if (t != null)
                        {
                            aToolBoxItem = new ToolboxItem(t);
                        }
                        if (aToolBoxItem != null)
                        {
                            subGroup.DropDownItems.Add(Enum.GetName(typeof(Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType), type), aToolBoxItem.Bitmap);
                        }
                        else
                        {
                            subGroup.DropDownItems.Add(Enum.GetName(typeof(Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType), type));
                        }
                    }
                }
                // Separators are not ToolStripMenuItem and so get no handler; each real choice
                // gets its container item as Tag for tsddAddItem_Click.
                foreach (object obj in subGroup.DropDownItems)
                {
                    ToolStripMenuItem menu = obj as ToolStripMenuItem;
                    if (menu != null)
                    {
                        menu.Tag = subGroup;
                        menu.Click += new EventHandler(this.tsddAddItem_Click);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the Tag chain from the clicked choice to its container item {DataWindow item,
        /// target control}, and from there to the DataWindow item {choices, content area}, then
        /// adds every selected column as the chosen control type.
        /// </summary>
        private void tsddAddItem_Click(object sender, EventArgs e)
        {
            Velneto.RISr2.Logging.Logger.Log(101667);
            ToolStripMenuItem menu = (ToolStripMenuItem)sender;
            ToolStripMenuItem tsddChildSubMenu = (ToolStripMenuItem)menu.Tag;
            ToolStripMenuItem tsddChildMenu = (ToolStripMenuItem)((object[])tsddChildSubMenu.Tag)[0];
            Control canvasControl = (Control)((object[])tsddChildSubMenu.Tag)[1];
            ContentAreaBase contentArea = (ContentAreaBase)((object[])tsddChildMenu.Tag)[1];
            HostControl hostingContentArea = (HostControl)contentArea;

            // The menu text is the enum name written by tsddChild_MouseHover, so Enum.Parse turns
            // it back into the same value.
            Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType controlType = (Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType)Enum.Parse(typeof(Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType), menu.Text);

            bool checkType = true;
            if (controlType == Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType.RadioButton || controlType == Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType.CheckBox)
            {
                checkType = false;
            }

            foreach (TreeNode selectedNode in this.trvAllDataSets.SelectedNodes)
            {
                DataDefinitionNode node = (DataDefinitionNode)(selectedNode.Tag);

                // Every selected node gets the same control type, whatever its own data type.
                hostingContentArea.AddControl(node.DataSetName, node.TableName, node.ColumnName, canvasControl, (Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType)Enum.Parse(typeof(Velneto.RISr2.DataWindow.FormDesigner.Host.ControlType), menu.Text), checkType, false);
            }
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Enter runs a forward find; passing btnFindNext as sender selects the forward direction.
        /// </summary>
        private void txtSearchTerm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnFindNext_Click(this.btnFindNext, null);
            }
        }

        /// <summary>
        /// Runs before every selection change. Outside a find it forgets the previous search, so
        /// the next find starts fresh. Without Shift the node becomes the range anchor; the test
        /// needs Shift alone, so Shift together with Ctrl or Alt also moves the anchor.
        /// </summary>
        private void trvAllDataSets_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (!mBlnInFind)
            {
                prevSearchFirstNode = null;
                prevSearchText = "";
            }

            bool shiftSelect = (System.Windows.Forms.Control.ModifierKeys == Keys.Shift);
            if(!shiftSelect)
                firstNode = e.Node;
        }

        private void WSBrowser_Layout(object sender, LayoutEventArgs e)
        {

            // Runs on every Layout event, passing each caption through
            // GUIIntercept.ApplyTranslation.
            this.btnFindNext.Text = GUIIntercept.ApplyTranslation(btnFindNext.Text, true);
            this.btnPrev.Text = GUIIntercept.ApplyTranslation(btnPrev.Text, true);
            this.checkBox1.Text = GUIIntercept.ApplyTranslation(checkBox1.Text, true);
            this.createInFormToolStripMenuItem.Text = GUIIntercept.ApplyTranslation(createInFormToolStripMenuItem.Text, true);
            this.label1.Text = GUIIntercept.ApplyTranslation(label1.Text, true);
            this.label2.Text = GUIIntercept.ApplyTranslation(label2.Text, true);
            this.label3.Text = GUIIntercept.ApplyTranslation(label3.Text, true);
            this.label4.Text = GUIIntercept.ApplyTranslation(label4.Text, true);
            this.label5.Text = GUIIntercept.ApplyTranslation(label5.Text, true);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Velneto.RISr2.Logging.Logger.Log(101668);
            if (disposing)
            {
                // components owns the context menu and image list created in InitializeComponent,
                // so disposing it releases them.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WSBrowser));
            this.trvAllDataSets = new Velneto.RISr2.r2Common.Controls.TreeView();
            this.cmsAddColumnToForm = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.createInFormToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.txtSearchTerm = new System.Windows.Forms.TextBox();
            this.btnFindNext = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.btnPrev = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.txtColumnName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtType = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtSize = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmsAddColumnToForm.SuspendLayout();
            this.SuspendLayout();
            // 
            // trvAllDataSets
            // 
            this.trvAllDataSets.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.trvAllDataSets.ContextMenuStrip = this.cmsAddColumnToForm;
            this.trvAllDataSets.FullRowSelect = true;
            this.trvAllDataSets.HideSelection = false;
            this.trvAllDataSets.Location = new System.Drawing.Point(15, 51);
            this.trvAllDataSets.Name = "trvAllDataSets";
            this.trvAllDataSets.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            this.trvAllDataSets.SelectionMode = Velneto.RISr2.r2Common.Controls.TreeViewSelectionMode.MultiSelect;
            this.trvAllDataSets.Size = new System.Drawing.Size(343, 385);
            this.trvAllDataSets.TabIndex = 0;
            this.trvAllDataSets.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvAllDataSets_AfterSelect);
            this.trvAllDataSets.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.trvAllDataSets_BeforeSelect);
            // 
            // cmsAddColumnToForm
            // 
            this.cmsAddColumnToForm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createInFormToolStripMenuItem});
            this.cmsAddColumnToForm.Name = "cmsAddColumnToForm";
            this.cmsAddColumnToForm.Size = new System.Drawing.Size(163, 26);
            this.cmsAddColumnToForm.Opening += new System.ComponentModel.CancelEventHandler(this.cmsColumnClick_Opening);
            // 
            // createInFormToolStripMenuItem
            // 
            this.createInFormToolStripMenuItem.Name = "createInFormToolStripMenuItem";
            this.createInFormToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.createInFormToolStripMenuItem.Text = "Create In Form:";
            // 
            // txtSearchTerm
            // 
            this.txtSearchTerm.AcceptsReturn = true;
            this.txtSearchTerm.Location = new System.Drawing.Point(15, 25);
            this.txtSearchTerm.Name = "txtSearchTerm";
            this.txtSearchTerm.Size = new System.Drawing.Size(141, 20);
            this.txtSearchTerm.TabIndex = 10;
            this.txtSearchTerm.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearchTerm_KeyDown);
            // 
            // btnFindNext
            // 
            this.btnFindNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnFindNext.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFindNext.Location = new System.Drawing.Point(162, 22);
            this.btnFindNext.Name = "btnFindNext";
            this.btnFindNext.Size = new System.Drawing.Size(95, 25);
            this.btnFindNext.TabIndex = 11;
            this.btnFindNext.Text = "Find Next";
            this.btnFindNext.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.btnFindNext.UseVisualStyleBackColor = true;
            this.btnFindNext.Click += new System.EventHandler(this.btnFindNext_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(361, 141);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "Description";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // txtComment
            // 
            this.txtComment.Location = new System.Drawing.Point(364, 158);
            this.txtComment.Multiline = true;
            this.txtComment.Name = "txtComment";
            this.txtComment.ReadOnly = true;
            this.txtComment.Size = new System.Drawing.Size(295, 137);
            this.txtComment.TabIndex = 13;
            this.txtComment.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // btnPrev
            // 
            this.btnPrev.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPrev.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrev.Location = new System.Drawing.Point(263, 22);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(95, 25);
            this.btnPrev.TabIndex = 14;
            this.btnPrev.Text = "Find Previous";
            this.btnPrev.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.btnPrev.UseVisualStyleBackColor = true;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(18, 442);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(248, 17);
            this.checkBox1.TabIndex = 15;
            this.checkBox1.Text = "Show All  (otherwise, lookup tables are omitted)";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.imageList1.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.imageList1.Images.SetKeyName(0, "ArrowUpStart.ico");
            this.imageList1.Images.SetKeyName(1, "ArrowLeftStart.ico");
            // 
            // txtColumnName
            // 
            this.txtColumnName.Location = new System.Drawing.Point(497, 51);
            this.txtColumnName.Name = "txtColumnName";
            this.txtColumnName.ReadOnly = true;
            this.txtColumnName.Size = new System.Drawing.Size(162, 20);
            this.txtColumnName.TabIndex = 16;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(361, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(130, 13);
            this.label2.TabIndex = 17;
            this.label2.Text = "Column Name";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(361, 77);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(130, 13);
            this.label3.TabIndex = 19;
            this.label3.Text = "Type";
            // 
            // txtType
            // 
            this.txtType.Location = new System.Drawing.Point(497, 74);
            this.txtType.Name = "txtType";
            this.txtType.ReadOnly = true;
            this.txtType.Size = new System.Drawing.Size(162, 20);
            this.txtType.TabIndex = 18;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(361, 100);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(130, 13);
            this.label4.TabIndex = 21;
            this.label4.Text = "Size";
            // 
            // txtSize
            // 
            this.txtSize.Location = new System.Drawing.Point(497, 97);
            this.txtSize.Name = "txtSize";
            this.txtSize.ReadOnly = true;
            this.txtSize.Size = new System.Drawing.Size(162, 20);
            this.txtSize.TabIndex = 20;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(85, 13);
            this.label5.TabIndex = 22;
            this.label5.Text = "Dataset Browser";
            // 
            // WSBrowser
            // 
            this.AccessibleDescription = "";
            this.AccessibleName = "Studio.DataWindows.DatasetBrowser";
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btnFindNext);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.txtSize);
            this.Controls.Add(this.txtType);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtColumnName);
            this.Controls.Add(this.txtSearchTerm);
            this.Controls.Add(this.txtComment);
            this.Controls.Add(this.trvAllDataSets);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnPrev);
            this.DisplayIndex = 110;
            this.DisplayName = "Dataset Browser";
            this.DisplayNameSingular = "Dataset Browser";
            this.GroupName = "Data Windows";
            this.IconImage = ((System.Drawing.Image)(resources.GetObject("$this.IconImage")));
            this.Name = "WSBrowser";
            this.Size = new System.Drawing.Size(802, 489);
            this.Suffix = "";
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.WSBrowser_Layout);
            this.cmsAddColumnToForm.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
