/*
 * Builds a navigator over the table relations of a DataSet, rooted at SITE_WORKLIST, and turns the
 * user's choice of table, column, optional function and filters into a dotted table path string.
 * BuildTree creates the root and one level of children, and BeforeExpand builds further levels on
 * demand. ColumnsDict maps every tree node to the columns shown in the field selector when that
 * node is selected. SetTablePathInTreeView walks a saved path step by step to select it again, and
 * InitializeValuesToReturn walks from the selected node up to the root to write the path back out.
 * The Loading flag keeps FireDataChange silent until BuildTree has finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Velneto.RISr2.Datastore.WebReference;
using System.Data;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.r2Common.Controls;
using Infragistics.Win.UltraWinGrid;
using System.Drawing;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.DataWindow.DataWindowBase.CustomControls;
using System.Text.RegularExpressions;
using ColumnHeader = System.Windows.Forms.ColumnHeader;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Data.Worklist.ColumnDefinitionContext
{
    public partial class TablePathColumnPicker : UserControl
    {
        /// <summary>
        /// Result of InitializeValuesToReturn. NotSelectedProperty means no tree node or no list
        /// item is selected, UserCancelled means the user cancelled the 1-to-n warning, and Success
        /// means the result properties were written.
        /// </summary>
        public enum PropertiesExtractionStatus
        {
            NotSelectedProperty,
            UserCancelled,
            Success
        }

        /// <summary>
        /// Prefix shared by every discrepancy message that BuildTree and SetTablePathInTreeView
        /// show.
        /// </summary>
        private readonly string DISCREPANCY_ERROR_MESSAGE = "There is a discrepancy between this worklist column and the data available in the database.";

        /// <summary>
        /// While this is true, FireDataChange does nothing. It starts true, so selection changes
        /// made during construction and while BuildTree restores a saved path raise no
        /// notification; BuildTree clears it on both its normal and its exception path.
        /// </summary>
        private bool Loading = true;

        /// <summary>
        /// Keyed by node instance. RefreshColumnsList and the filter code look nodes up here, so
        /// every node that can be selected needs an entry before it is selected.
        /// </summary>
        private Dictionary<TreeNode, List<TablePathColumnProperties>> ColumnsDict = new Dictionary<TreeNode, List<TablePathColumnProperties>>();

        private DataSet mDataSets = null;

        private bool mExcludeBlobsAndClobs = false;
        private string[] mFilteredTableList = new string[0];

        /// <summary>
        /// Patterns that SetLocalLookupStepInTree uses to recognise local lookup steps in a saved
        /// path. The basic pattern captures the parent column in group 1 and the lookup table name
        /// in group 2, for example "LOCAL_LOOKUPTABLE (STATUS)(CODE)|table_name='STATUS_LIST'|"
        /// gives STATUS and STATUS_LIST. The extension pattern captures three groups, and only the
        /// third, the def key, is used.
        /// </summary>
        private readonly Dictionary<LocalLookupType, string> LocalLookupFormatTranslator = new Dictionary<LocalLookupType, string>() {
             {LocalLookupType.BasicLocalLookup, "LOCAL_LOOKUPTABLE \\((.*?)\\)\\(CODE\\)\\|table_name='([\\w]*)'\\|" },
             {LocalLookupType.ExtensionColumn, @"LOOKUP_EXTENSION_VAL \((.*?)\)\((.*?)\)\|lookup_extension_def_key=([\w]*)\|" }
        };

        /// <summary>
        /// Format strings that write the steps those patterns read back. For the basic form, {0} is
        /// the parent column and {1} the table name. For the extension form, {0} and {1} are the
        /// two columns and {2} the def key.
        /// </summary>
        private readonly Dictionary<LocalLookupType, string> LocalLookupTypeFormat = new Dictionary<LocalLookupType, string>() {
            {LocalLookupType.BasicLocalLookup,"LOCAL_LOOKUPTABLE ({0})(CODE)|table_name='{1}'|" },
            {LocalLookupType.ExtensionColumn,"LOOKUP_EXTENSION_VAL ({0})({1})|lookup_extension_def_key={2}|" }
        };

        /// <summary>
        /// Text of the function combo. It is kept in step with every text change and is written
        /// again on a successful InitializeValuesToReturn.
        /// </summary>
        public string Function
        {
            get { return m_Function; }
        }
        /// <summary>
        /// Dot-separated steps from SITE_WORKLIST down to the table that holds the column. It comes
        /// from the constructor or from InitializeValuesToReturn, and BuildTree sets it to null
        /// when the path cannot be restored.
        /// </summary>
        public string Origin_TablePath
        {
            get { return m_Origin_TablePath; }
        }

        /// <summary>
        /// Set when the chosen path crosses a 1-to-n relation the user accepted unfiltered, either
        /// through the SITE_PROT prompt or through the general warning.
        /// </summary>
        public bool One2NRelation
        {
            get { return m_One2NRelation; }
        }
        /// <summary>
        /// Name of the chosen column. For local lookup columns this is the last segment of the
        /// item's tag, not the item text.
        /// </summary>
        public string TablePathColumn
        {
            get { return m_TablePathColumn; }
        }


        #region Private Members
        private string m_Function;
        private bool m_One2NRelation;
        private string m_TablePathColumn;
        private string m_Origin_TablePath;
        /// <summary>
        /// The relations DataSet kept from BuildTree, so that LoadSubNodes can look up a child
        /// table by name when a node is expanded.
        /// </summary>
        private DataSet SiteWorklistRelationsDS;
        //End - Private Members
        #endregion
        public TablePathColumnPicker()
        {
            InitializeComponent();
            ExcludeBlobsAndClobs = true;
            // Starts the asynchronous function list request, so the combo fills in later, once the
            // request completes.
            GetFunctionsListForAutoComp();
        }

        /// <summary>
        /// The saved path and column are only stored here; they are applied to the tree when
        /// BuildTree runs.
        /// </summary>
        public TablePathColumnPicker(string Table_Path, string ColumnName, string Function)
        {
            InitializeComponent();
            ExcludeBlobsAndClobs = true;
            GetFunctionsListForAutoComp();
            m_Origin_TablePath = Table_Path;
            m_TablePathColumn = ColumnName;
            // A null function leaves both the combo and m_Function empty.
            if (Function != null)
            {
                m_Function = Function;
                FunctionComboBox.Text = m_Function;
            }
        }

        void GetFunctionsListForAutoComp()
        {
            // The request is made only while the combo has no items. The completion handler fills
            // the combo and then detaches itself.
            if (FunctionComboBox.Items.Count == 0)
            {
                RISDataStore.getInstance().GetAllAvailableSingleParameterFunctionsAsync();
                RISDataStore.getInstance().GetAllAvailableSingleParameterFunctionsCompleted += new Datastore.WebReference.GetAllAvailableSingleParameterFunctionsCompletedEventHandler(TablePathPicker_GetAllAvailableSingleParameterFunctionsCompleted);
            }
        }

        void TablePathPicker_GetAllAvailableSingleParameterFunctionsCompleted(object sender, GetAllAvailableSingleParameterFunctionsCompletedEventArgs e)
        {
            // Sorted in place before adding, so the combo lists the functions alphabetically.
            Array.Sort(e.Result);
            FunctionComboBox.Items.AddRange(e.Result);

            // Removing a new delegate instance works because delegates with the same target and
            // method compare equal. The datastore instance stops holding a reference to this
            // control after the first result.
            RISDataStore.getInstance().GetAllAvailableSingleParameterFunctionsCompleted -= new Datastore.WebReference.GetAllAvailableSingleParameterFunctionsCompletedEventHandler(TablePathPicker_GetAllAvailableSingleParameterFunctionsCompleted);
        }

        void ColumnPickerDialog_Layout(object sender, LayoutEventArgs e)
        {
            // Replaces the control's Text with its translated form.
            Text = GUIIntercept.ApplyTranslation(Text, true);
        }

        #region Public Members

        public DataSet DataSets
        {
            get { return mDataSets; }
            set { mDataSets = value; }
        }

        public bool ExcludeBlobsAndClobs
        {
            get { return mExcludeBlobsAndClobs; }
            set { mExcludeBlobsAndClobs = value; }
        }

        /// <summary>
        /// Get Result Properties from UI
        /// </summary>
        /// <returns></returns>
        public PropertiesExtractionStatus InitializeValuesToReturn()
        {
            TreeNode t = treeView1.SelectedNode;
            // P starts at the selected node and climbs to the root; every node it visits adds one
            // step to the front of the path.
            TreeNode P = t;
            // A table node and a column must both be selected; otherwise nothing is changed and
            // NotSelectedProperty is returned.
            if (treeView1.SelectedNode != null && listView1.SelectedItems.Count > 0)
            {
                string Origin_TablePath = "";
                // Reset so that a flag from an earlier call does not carry over.
                m_One2NRelation = false;
                
                

                // The tag is the column's AlterativeContent. Plain columns have none, so their
                // display text is the column name. Local lookup columns carry a full dotted path.
                string TTCP = (string)listView1.SelectedItems[0].Tag;
                if (string.IsNullOrEmpty(TTCP))
                {
                    m_TablePathColumn = listView1.SelectedItems[0].Text;
                }
                else
                {
                    // Splits at the last dot. For the tag "A.B.Value", index is 3, the column is
                    // "Value" and the prefix is "A.B".
                    int index = TTCP.LastIndexOf('.');
                    m_TablePathColumn = TTCP.Substring(index + 1, TTCP.Length - index - 1);
                    Origin_TablePath = TTCP.Substring(0, index);
                    // The prefix already contains the selected node's own step, so the walk
                    // continues from its parent to avoid writing that step twice.
                    P = P.Parent;
                }
                // Names of the tables reached through 1-to-n relations, listed in the warning
                // shown after the walk.
                List<string> OneToNNodes = new List<string>();
                while (P != null)
                {
                    string P1Text;
                    if (P.Tag != null)
                    {
                        TablePathStepProperties P1 = (TablePathStepProperties)P.Tag;
                        if (P1.One2NRelation)
                            OneToNNodes.Add(P1.TableName);
                        // A SITE_PROT table without a filter prompts the user. Yes opens
                        // FilterPicker on that node, and No marks the result as 1-to-n. This
                        // step's text is built only after the prompt, so it is read after the
                        // dialog closes.
                        if (P1.TableName.StartsWith("SITE_PROT"))
                        {
                            if (string.IsNullOrEmpty(P1.Filter))
                            {
                                switch (MessageBoxCS.Show(GUIIntercept.ApplyTranslation("The column you picked is going through the table:", true) + P1.TableName + " " +
                                    GUIIntercept.ApplyTranslation("This table can return multiple results from 1 value (1 to n relation)\\nWould you like to place a filter for this table?"),
                                    "Vue RIS", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                                {
                                    case DialogResult.Yes:
                                        {
                                            // True when the node's column list holds a column
                                            // named SEQUENCE_ID; the value is passed to
                                            // FilterPicker.
                                            bool HasSequenceID = ColumnsDict[P].Where(x => x.CurrentColumnName == "SEQUENCE_ID").Count() > 0;
                                            FilterPicker NewFilter = new FilterPicker(P, HasSequenceID);
                                            NewFilter.ShowDialog();
                                            break;
                                        }
                                    case DialogResult.No:
                                        {
                                            m_One2NRelation = true;
                                            break;
                                        }
                                }
                            }
                        }
                        //added support for LocalLookupTable
                        if (P1.SrcColumn == null && P1.DstColumn == null)
                        {
                            // A step with neither a source nor a destination column, such as the
                            // root tag that BuildTree creates, is written as the bare root name.
                            P1Text = "SITE_WORKLIST";
                        }
                        else
                        {
                            // Written as "TABLE (SRC)(DST)", followed by "|FILTER|" when a filter
                            // is set, for example "REPORT
                            // (ORDER_KEY)(ORDER_KEY)|IS_MAX_VERSION='Y'|". This is the form
                            // SetTablePathInTreeView parses.
                            P1Text = $"{P1.TableName} ({P1.SrcColumn})({P1.DstColumn})";
                            if (P1.Filter != null)
                            {
                                P1Text += "|" + P1.Filter + "|";
                            }
                        }
                    }
                    else
                    {
                        // A node without a tag contributes its display text as the step.
                        P1Text = P.Text;

                    }
                    // Each step is prepended. Walking up from table C gives "C", then "B.C", then
                    // "SITE_WORKLIST.B.C".
                    if (!string.IsNullOrEmpty(Origin_TablePath))
                        Origin_TablePath = P1Text + "." + Origin_TablePath;
                    else
                        Origin_TablePath = P1Text;
                    P = P.Parent;
                }
                if (OneToNNodes.Count > 0)
                {
                    // The test looks at the whole path string. Either static filter anywhere in
                    // the path suppresses the warning, whichever table is in the 1-to-n list.
                    if (Origin_TablePath.Contains("|PRIMARY='Y'|") || Origin_TablePath.Contains("|IS_MAX_VERSION='Y'|"))
                    { }
                    else
                    {
                        m_One2NRelation = true;
                        // OK continues with One2NRelation set. Cancel returns at once, leaving
                        // Function and Origin_TablePath at their old values while TablePathColumn
                        // and One2NRelation already hold the new ones.
                        DialogResult Result = MessageBox.Show(string.Format("The result set form the following table(s) may contain more than a single record:\n{0}\nThe worklist result set will randomly select and display one of the matching records.", string.Join("\n", OneToNNodes.ToArray())), "Vue RIS", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                        if (Result == DialogResult.Cancel)
                        { return PropertiesExtractionStatus.UserCancelled; }
                    }
                }
                // Function and Origin_TablePath are stored only on the success path.
                m_Function = FunctionComboBox.Text;
                m_Origin_TablePath = Origin_TablePath;
                
                return PropertiesExtractionStatus.Success;
            }
            else
            {
                return PropertiesExtractionStatus.NotSelectedProperty;
            }
        }

        /// <summary>
        /// Rebuilds the navigator from WorklistRelationsDS, which must contain a SITE_WORKLIST
        /// table. It then either restores the stored path and column or selects the expanded root.
        /// ShowFailureMessage controls only whether failures are reported in a message box.
        /// </summary>
        public void BuildTree(DataSet WorklistRelationsDS, bool ShowFailureMessage)
        {
            treeView1.Nodes.Clear();
            try
            {
                SiteWorklistRelationsDS = WorklistRelationsDS;
                List<TablePathColumnProperties> ColumnList = new List<TablePathColumnProperties>();
                // A missing SITE_WORKLIST table throws here, and the catch below reports it as a
                // discrepancy.
                setNodesCols(ColumnList, SiteWorklistRelationsDS.Tables["SITE_WORKLIST"]);
                TreeNode TreeRoot = new TreeNode("SITE_WORKLIST");
                // The entry must exist before the root is selected, because AfterSelect calls
                // RefreshColumnsList for the new selection.
                ColumnsDict[TreeRoot] = ColumnList;

                // The root tag carries only the table name. Its null source and destination
                // columns mark it as the root for path writing.
                TreeRoot.Tag = new TablePathStepProperties()
                {
                    TableName = "SITE_WORKLIST"
                };
                treeView1.Nodes.Add(TreeRoot);
                // Only the root's direct children are built now; deeper levels are built as nodes
                // are expanded.
                getRecursiveNode(TreeRoot, SiteWorklistRelationsDS.Tables["SITE_WORKLIST"]);
                if (m_TablePathColumn != null && m_Origin_TablePath != null)
                {
                    // When the saved path or column cannot be found, both values are cleared, so
                    // the public properties return null rather than a path the tree does not
                    // contain.
                    if (!SetTablePathInTreeView(m_Origin_TablePath, m_TablePathColumn, ShowFailureMessage))
                    {
                        m_Origin_TablePath = null;
                        m_TablePathColumn = null;
                    }
                }
                else
                {
                    TreeRoot.Expand();
                    // Selecting the root raises AfterSelect, which fills the field selector with
                    // SITE_WORKLIST columns.
                    treeView1.SelectedNode = TreeRoot;
                }
                // Only cleared at the end, so the selection changes made while restoring the path
                // raise no data change. If an exception is caught before this point, the catch
                // clears it.
                Loading = false;
            }
            catch (Exception ex)
            {
                // Cleared here as well, so the control still reports changes after a failed build.
                Loading = false;
                if (ShowFailureMessage)
                    MessageBox.Show(DISCREPANCY_ERROR_MESSAGE + "\n" + ex.Message, "Discrepancy Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Builds the local lookup path text for one column from its EXTENSION_COLUMN_PROPERTIES
        /// string. "NO_EXTENSIONS" gives a basic lookup step followed by ".Value", for example
        /// "LOCAL_LOOKUPTABLE (STATUS)(CODE)|table_name='STATUS_LIST'|.Value". Any other value is
        /// parsed for Def_Key, DataTypeValue and ColumnName.
        /// </summary>
        private string CreateLocalLookupTableSQL(string TableProperties,string TableName,string DstLookupColumn,string ParentTablePrimaryKey)
        {
            string SqlVersion="";
            if (TableProperties=="NO_EXTENSIONS") //NO EXTENSIONS
            {
                SqlVersion = string.Format(LocalLookupTypeFormat[LocalLookupType.BasicLocalLookup], DstLookupColumn,TableName) + ".Value";
            }
            else
            {
                // An unmatched pattern yields an empty group value, not an exception.
                string DefKey =Regex.Match(TableProperties, @"Def_Key\((.*?)\)").Groups[1].Value;
                string DataType = Regex.Match(TableProperties, @"DataTypeValue\((.*?)\)").Groups[1].Value;
                string ColumnName = Regex.Match(TableProperties, @"ColumnName\((.*?)\)").Groups[1].Value;
                if (DstLookupColumn != null)
                {
                    // With DstLookupColumn REFERENCE_TABLE_PK, the result is a single extension
                    // step keyed on the parent table's primary key. With parent key ORDER_KEY, def
                    // key K and data type T, it gives "LOOKUP_EXTENSION_VAL
                    // (ORDER_KEY)(REFERENCE_TABLE_PK)|lookup_extension_def_key=K|.T".
                    if (DstLookupColumn=="REFERENCE_TABLE_PK")
                         SqlVersion = string.Format(LocalLookupTypeFormat[LocalLookupType.ExtensionColumn], ParentTablePrimaryKey, DstLookupColumn,DefKey )  + "." + DataType;
                }

                // In every other extension case, two steps are chained: the basic lookup first,
                // then an extension step joined on LOCAL_LOOKUPTABLE_KEY.
                if (SqlVersion == "")
                    SqlVersion = string.Format(LocalLookupTypeFormat[LocalLookupType.BasicLocalLookup], DstLookupColumn, TableName) + "." + 
                        string.Format(LocalLookupTypeFormat[LocalLookupType.ExtensionColumn], "LOCAL_LOOKUPTABLE_KEY", "REFERENCE_TABLE_PK", DefKey) + "." + DataType;
            }
            return SqlVersion;
        }
      
        /// <summary>
        /// Filters set on every newly built REPORT or PATIENT_ID_LIST node.
        /// InitializeValuesToReturn checks for the same texts to skip the 1-to-n warning.
        /// </summary>
        private string GetStaticFilterForTable(string TableName)
        {
            switch(TableName)
            {
                case "REPORT":
                    return "IS_MAX_VERSION='Y'";
                case "PATIENT_ID_LIST":
                    return "PRIMARY='Y'";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Replays a saved path. Each step is looked up among the children of the currently
        /// selected node, and that child then becomes the selection, so the steps must be in
        /// root-to-leaf order. Processing stops with false at the first step that cannot be found.
        /// At the end the column must be present in the field selector.
        /// </summary>
        public bool SetTablePathInTreeView(string Table_Path, string ColumnName, bool ShowFailureMessage)
        {
            string[] Steps = Table_Path.Split(new char[] { '.' });
            TreeNode CurrNode = null;
            foreach (string Step in Steps)
            {
                bool Found = false;
                TablePathStepProperties P=null;

                //if its a local lookup skip scanning all nodes
                if (!SetLocalLookupStepInTree(Step))
                {
                    //Handling extensions columns and other function columns
                    Match m1 = Regex.Match(Step, @"([\w]*)\s+\(([^)]*)\)\(([^)]*)\)");
                    // Matches a relation step of the form "NAME (SRC)(DST)", with any "|FILTER|"
                    // part ignored by this pattern.
                    if (m1.Success)
                    {
                        P = new TablePathStepProperties() { TableName = m1.Groups[1].Value, SrcColumn = m1.Groups[2].Value, DstColumn = m1.Groups[3].Value };
                        // The filter, if present, is the text between the first pair of pipes.
                        Match m2 = Regex.Match(Step, @"\|([^|]*)\|");
                        string Filter = null;
                        if (m2.Success)
                            Filter = m2.Groups[1].Value;
                        foreach (TreeNode CurrChild in treeView1.SelectedNode.Nodes)
                        {
                            if (P.Equals((TablePathStepProperties)CurrChild.Tag))
                            {
                                CurrNode = CurrChild;
                                TablePathStepProperties ChildTag = (TablePathStepProperties)CurrNode.Tag;
                                // A saved filter replaces whatever filter the node has, and the
                                // node text is rebuilt as "TABLE(FILTER)".
                                if (Filter != null)
                                {
                                    if (!string.IsNullOrEmpty(ChildTag.Filter))
                                    {
                                        ChildTag.Filter = null;
                                        CurrNode.Text = ChildTag.TableName;
                                    }
                                    CurrNode.Text = CurrNode.Text + "(" + Filter + ")";
                                    ((TablePathStepProperties)CurrNode.Tag).Filter = Filter;
                                }
                                // A saved step without a filter clears the node's filter,
                                // including a static one set by getRecursiveNode, and cuts the
                                // text at the first '('.
                                if (Filter == null)
                                {
                                    if (ChildTag.Filter != null)
                                    {
                                        ChildTag.Filter = null;
                                        CurrNode.Text = CurrNode.Text.Split(new char[] { '(' }).First();
                                    }
                                }
                                Found = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // A bare SITE_WORKLIST step selects the root.
                        if (Step == "SITE_WORKLIST")
                        {
                            CurrNode = treeView1.Nodes[0];
                            Found = true;
                        }
                    }
                    // Expanding raises BeforeExpand, which builds this node's grandchildren, so
                    // that the next step finds its children. Selecting the node also raises
                    // AfterSelect.
                    CurrNode.Expand();
                    RefreshColumnsList(CurrNode);
                    treeView1.SelectedNode = CurrNode;
                }
                else
                    Found = true;

                if (!Found)
                {
                    if (ShowFailureMessage)
                    {
                        string ErrorMessage = DISCREPANCY_ERROR_MESSAGE;
                        // P is set only for a relation step that had no matching child. The
                        // message then names that table and the table of the current selection,
                        // whose relation is missing.
                        if (P != null)
                        {

                            ErrorMessage += "\nThe relation between the tables: {0} and {1} is not specified.\nThis relation can be configured through the VirtualForeignKeys lookup (through the lookups window in the CS) or in the custom fields window through 'Data Relation Properties'";
                            ErrorMessage = string.Format(ErrorMessage, P.TableName, ((TablePathStepProperties)treeView1.SelectedNode.Tag).TableName);
                        }
                        MessageBox.Show(ErrorMessage, "Discrepancy Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return false;
                }
            }
            //SET COLUMN
            if (listView1.Items.ContainsKey(ColumnName))
            {
                ListViewItem item = listView1.Items[ColumnName];
                item.Selected = true;
                item.EnsureVisible();
            }
            else
            {
                // Columns whose names start with VALUE_ are accepted even when they are not
                // listed.
                if (!ColumnName.StartsWith("VALUE_"))
                {
                    if (ShowFailureMessage)
                    {
                        MessageBoxCS.Show(DISCREPANCY_ERROR_MESSAGE + "\n The column:" + ColumnName + " doesn't exist in the table: " + ((TablePathStepProperties)treeView1.SelectedNode.Tag).TableName, "Discrepancy Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Load SubNodes in LazyLoading 'On Demand' manner typical for movable nodes
        /// </summary>
        /// <param name="Node"></param>
        private void LoadSubNodes(TreeNode Node)
        {
            // Rebuilds the children of every child of the expanding node, so the grandchildren
            // exist when it opens. Local lookup children are skipped. Because children are cleared
            // and recreated on each expand, the grandchildren get fresh tags and column lists
            // every time.
            if (Node != null)
            {
                foreach (TreeNode s in Node.Nodes)
                {
                    bool IsLocalLookUpTable = ((TablePathStepProperties)s.Tag).IsLocalLookup;
                    if (!IsLocalLookUpTable)
                    {
                        s.Nodes.Clear();
                        getRecursiveNode(s, SiteWorklistRelationsDS.Tables[((TablePathStepProperties)s.Tag).TableName]);
                    }
                }
            }
        }

        /// <summary>
        /// Runs before the node opens, so the lazily built levels exist by the time they are drawn.
        /// </summary>
        private void treeview1_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            LoadSubNodes(e.Node);
        }

        /// <summary>
        /// The tree is loaded in a LazyLoading 'On Demand' manner i.e., only the root nodes are loaded, others are on demand
        /// </summary>
        /// <param name="CurrTreeNode"></param>
        /// <param name="dt"></param>
        private void getRecursiveNode(TreeNode CurrTreeNode, DataTable dt)
        {
            // Child relations are sorted by child table name, which fixes the order of the new
            // nodes.
            DataRelation[] DataRelations = dt.ChildRelations.OfType<DataRelation>().OrderBy(x => x.ChildTable.TableName).ToArray();
            foreach (DataRelation RelationItem in DataRelations)
            {
                // Tables marked LOCAL_LOOKUP become either extra columns on the current node or a
                // lookup node.
                if ((string)RelationItem.ChildTable.ExtendedProperties["TABLE_TYPE"] == "LOCAL_LOOKUP")
                {
                    // The lookup name is the part of the table name before the first '{'.
                    string LookupTableName = RelationItem.ChildTable.TableName.Split('{').First();
                    // A lookup keyed on REFERENCE_TABLE_PK adds no node. Its columns, except the
                    // key, become path-carrying entries in the current node's list, followed by
                    // the parent table's plain columns, and this list replaces the node's entry.
                    if (RelationItem.ChildTable.PrimaryKey.First().ColumnName == "REFERENCE_TABLE_PK")
                    {
                        List<TablePathColumnProperties> SubLocalLookupCol = new List<TablePathColumnProperties>();
                        foreach (DataColumn Col in RelationItem.ChildTable.Columns)
                        {
                            if (Col.ColumnName == "REFERENCE_TABLE_PK")
                                continue;
                            TablePathStepProperties pCurrTreeNodeProperties = (TablePathStepProperties)CurrTreeNode.Tag;
                            // The current node's own step, written in the same form
                            // InitializeValuesToReturn uses. That is why InitializeValuesToReturn
                            // starts its walk at the parent when a column carries a path.
                            string Origin_TablePath = (pCurrTreeNodeProperties.SrcColumn == null && pCurrTreeNodeProperties.DstColumn == null) ? pCurrTreeNodeProperties.TableName : $"{pCurrTreeNodeProperties.TableName} ({pCurrTreeNodeProperties.SrcColumn})({pCurrTreeNodeProperties.DstColumn})";
                            if (pCurrTreeNodeProperties.Filter != null)
                                Origin_TablePath = Origin_TablePath + "|" + pCurrTreeNodeProperties.Filter + "|";
                            Origin_TablePath += ".";
                            Origin_TablePath += CreateLocalLookupTableSQL((string)Col.ExtendedProperties["EXTENSION_COLUMN_PROPERTIES"], null, "REFERENCE_TABLE_PK", RelationItem.ParentTable.PrimaryKey.First().ColumnName);                                
                            TablePathColumnProperties NewColProperties = new TablePathColumnProperties() { AlterativeContent = Origin_TablePath, CurrentColumnName = Col.ColumnName };
                            SubLocalLookupCol.Add(NewColProperties);
                        }
                        setNodesCols(SubLocalLookupCol, RelationItem.ParentTable);
                        ColumnsDict[CurrTreeNode] = SubLocalLookupCol;
                    }
                    else
                    {
                        // Other lookups become a leaf node tagged with the parent column as
                        // source, CODE as destination and IsLocalLookup set.
                        // SetLocalLookupStepInTree builds the same shape of tag when matching.
                        TreeNode NewTableNode = new TreeNode(LookupTableName);
                        NewTableNode.ToolTipText = RelationItem.ParentColumns[0].ColumnName;
                        NewTableNode.Tag = new TablePathStepProperties() { SrcColumn = RelationItem.ParentColumns[0].ColumnName, DstColumn = "CODE", TableName = LookupTableName, IsLocalLookup = true };
                        //LocalLookupTable Check and creation
                        string CurrTreeNodeTablePK = ((TablePathStepProperties)CurrTreeNode.Tag).SrcColumn;

                        List<TablePathColumnProperties> SubLocalLookupCol = new List<TablePathColumnProperties>();
                        foreach (DataColumn Col in RelationItem.ChildTable.Columns)
                        {
                            // CODE and REFERENCE_TABLE_PK are not offered. Each remaining column
                            // carries the lookup path built by CreateLocalLookupTableSQL.
                            if (Col.ColumnName != "CODE" &&  Col.ColumnName !="REFERENCE_TABLE_PK")
                            { 
                            TablePathColumnProperties NewColProperties = new TablePathColumnProperties()
                                { AlterativeContent = CreateLocalLookupTableSQL((string)Col.ExtendedProperties["EXTENSION_COLUMN_PROPERTIES"], LookupTableName, RelationItem.ParentColumns[0].ColumnName, null), CurrentColumnName = Col.ColumnName
                                };
                            SubLocalLookupCol.Add(NewColProperties);
                            }
                        }
                        CurrTreeNode.Nodes.Add(NewTableNode);
                        ColumnsDict[NewTableNode] = SubLocalLookupCol;
                    }
                }
                else
                {
                    TreeNode NewTableNode = new TreeNode(RelationItem.ChildTable.TableName + " (" + string.Concat(RelationItem.ParentColumns[0]) + ")");
                    NewTableNode.ToolTipText = RelationItem.ParentColumns[0].ColumnName;
                    // The relation's One2NRelation extended property is read when present; when it
                    // is absent, the relation is treated as 1-to-1.
                    bool One2NRelation = false;
                    if (RelationItem.ExtendedProperties["One2NRelation"] != null)
                        One2NRelation = Convert.ToBoolean(RelationItem.ExtendedProperties["One2NRelation"]);
                    TablePathStepProperties Props = new TablePathStepProperties() { TableName = RelationItem.ChildTable.TableName, SrcColumn = RelationItem.ParentColumns[0].ColumnName, DstColumn = RelationItem.ChildColumns[0].ColumnName, One2NRelation = One2NRelation };

                    string TemplateStaticFilter = GetStaticFilterForTable(Props.TableName);
                    Props.Filter = TemplateStaticFilter;

                    NewTableNode.Tag = Props;

                    // A table already on the path from this node up to the root is not offered
                    // again, so cyclic relations do not produce endless branches.
                    if (!TableAlreayExistsInTablePath(RelationItem.ChildTable.TableName, CurrTreeNode))
                    {
                        TreeNode NewTableNodeWithFilter = new TreeNode(RelationItem.ChildTable.TableName);
                        NewTableNodeWithFilter.Tag = Props;
                        // A static filter is shown after the name, for example
                        // "REPORT(IS_MAX_VERSION='Y')".
                        string Filter = !string.IsNullOrEmpty(TemplateStaticFilter) ? "(" + TemplateStaticFilter + ")" : "";
                        NewTableNodeWithFilter.Text = RelationItem.ChildTable.TableName + Filter;
                        CurrTreeNode.Nodes.Add(NewTableNodeWithFilter);

                        List<TablePathColumnProperties> NormalColumnsList = new List<TablePathColumnProperties>();
                        // Plain tables offer all their columns, with no alternative content.
                        setNodesCols(NormalColumnsList, RelationItem.ChildTable);
                        ColumnsDict[NewTableNodeWithFilter] = NormalColumnsList;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Checks ParentNode itself and then each ancestor up to the root, stopping at the first
        /// match.
        /// </summary>
        private bool TableAlreayExistsInTablePath(string TableName, TreeNode ParentNode)
        {
            bool Exists = false;
            while (!Exists && ParentNode != null)
            {
                if (((TablePathStepProperties)ParentNode.Tag).TableName == TableName)
                    Exists = true;
                ParentNode = ParentNode.Parent;
            }
            return Exists;
        }

        /// <summary>
        /// Adds one entry per column of dt, carrying only the column name.
        /// </summary>
        private void setNodesCols(List<TablePathColumnProperties> ListColumns, DataTable dt)
        {
            string TableName = dt.TableName;
            foreach (DataColumn Col in dt.Columns)
                ListColumns.Add(new TablePathColumnProperties() { CurrentColumnName = Col.ColumnName });
        }

        #region Events

        private void listView1_ItemSelectionChanged(object sender, EventArgs e)
        {
            FireDataChange();
        }

        /// <summary>
        /// Notifies the nearest ContentAreaBase among the ancestors. It does nothing while Loading
        /// is set or when no such ancestor exists.
        /// </summary>
        void FireDataChange()
        {
            if (!Loading)
            {
                for (Control P = Parent; P != null; P = P.Parent)
                {
                    if (P is ContentAreaBase)
                    {
                        ((ContentAreaBase)P).FireDataChange();
                        break;
                    }
                }
            }
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node != null)
            {
                // The field selector is refreshed before notifying, so listeners see the new
                // column list.
                RefreshColumnsList(e.Node);
                FireDataChange();
            }
        }

        private void RefreshColumnsList(TreeNode e)
        {
            // Clear removes the columns as well as the items, so the single header column is added
            // again.
            listView1.Clear();
            listView1.HeaderStyle = ColumnHeaderStyle.None;
            listView1.Columns.AddRange(new ColumnHeader[] { columnHeader1 });

            //add items sorted
            var cols = from Col in ColumnsDict[e] select Col;
            // The columns are listed alphabetically by name.
            var sortedlist = cols.OrderBy(x => x.CurrentColumnName);

            foreach (TablePathColumnProperties Col in sortedlist)
            {
                ListViewItem item = new ListViewItem(Col.CurrentColumnName);
                item.Name = Col.CurrentColumnName;
                // The tag holds the column's path, or null for plain columns;
                // InitializeValuesToReturn reads it.
                item.Tag = Col.AlterativeContent;
                listView1.Items.Add(item);
            }
            listView1.UseCompatibleStateImageBehavior = false;
            listView1.Sort();
        }

        

        private void btnSetFilterOverTable_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode.Tag is TablePathStepProperties)
            {
                // Local lookup nodes cannot take a filter; the user is told so and nothing
                // changes.
                if (((TablePathStepProperties)treeView1.SelectedNode.Tag).IsLocalLookup)
                {
                    MessageBoxCS.Show("Cannot place filter in local_lookuptable");
                    return;
                }
            }

            bool HasSequenceID = ColumnsDict[treeView1.SelectedNode].Where(x => x.CurrentColumnName == "SEQUENCE_ID").Count() > 0;
            Form ColumnFilter = new FilterPicker(treeView1.SelectedNode, HasSequenceID);
            ColumnFilter.StartPosition = FormStartPosition.CenterParent;
            ColumnFilter.ShowDialog();

            // Notifies after the modal dialog closes, so listeners see any filter it set.
            FireDataChange();
        }

        private void FunctionComboBox_TextChanged(object sender, EventArgs e)
        {
            // Keeps the Function property in step with the combo while the user types.
            m_Function = FunctionComboBox.Text;
        }

        private void btnRemoveFilter_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                ((TablePathStepProperties)treeView1.SelectedNode.Tag).Filter = null;
                treeView1.SelectedNode.Text = ((TablePathStepProperties)treeView1.SelectedNode.Tag).TableName;
            }
            FireDataChange();
        }

        //Prevent mouseover node from highlighting, 
        //Added refusals to highlight TreeNode if user doesn't have focus on TreeView
        //For the correct behavior TreeView should have property HideSelection - false in designer
        private void treeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (e.Node == null)
                return;

            // Only for the intended TreeView and for a selected node which doesn't have the focus
            bool selected = ((e.State & TreeNodeStates.Selected) == TreeNodeStates.Selected);
            bool isTreeViewFocused = (e.Node.TreeView.Focused);

            if (selected && !isTreeViewFocused)
            {
                // Get the font & padding which you wish to use and create the correct size in the e.Graphics.MeasureString call
                Font nodeFont = e.Node.NodeFont ?? e.Node.TreeView.Font;
                // Paints the selected node in highlight colours even while another control has
                // focus.
                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                TextRenderer.DrawText(e.Graphics, e.Node.Text, nodeFont, e.Bounds, SystemColors.HighlightText, TextFormatFlags.Default);

                //the node will still be selected so this is only a visual effect
            }
            else
            {
                // Every other node is drawn by the system.
                e.DrawDefault = true;
                //again the node is still selected i.e. still in focus this is only a visual effect
            }
        }

        private void listView1_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            //FIX DISAPEARED TEXT COLOR.
            // Mono repaints an item whenever its colours are set, so they are set only when they change.
            if (e.Item.Selected && e.Item.BackColor != SystemColors.Highlight)
            {
                e.Item.ForeColor = SystemColors.HighlightText;
                e.Item.BackColor = SystemColors.Highlight;
            }
            else if (!e.Item.Selected && e.Item.BackColor != listView1.BackColor)
            {
                e.Item.BackColor = listView1.BackColor;
                e.Item.ForeColor = listView1.ForeColor;
            }
            // Background and text are drawn with the colours just set on the item.
            e.DrawBackground();
            e.DrawText();
        }
        private void treeView1_MouseMove(object sender, MouseEventArgs e)
        {
            TreeNode HoverNode = treeView1.GetNodeAt(e.X, e.Y);
            if (HoverNode != null)
            {
                if (HoverNode.Tag != null)
                {
                    // The tooltip is shown only when the pointer moves onto a different node, to
                    // the right of it, for three seconds.
                    if (HoverNode != prevhoverdTNode)
                        treeToolTip.Show("Source column is: " + ((TablePathStepProperties)HoverNode.Tag).SrcColumn + "\nDestination column is: " + ((TablePathStepProperties)HoverNode.Tag).DstColumn, treeView1, HoverNode.Bounds.Right + 30, HoverNode.Bounds.Top, 3000);
                    prevhoverdTNode = HoverNode;
                }
            }
            else
            {
                // Reset so that moving back onto the same node shows the tooltip again.
                prevhoverdTNode = null;
            }
        }
        
        TreeNode prevhoverdTNode;

        private void treeView1_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            foreach (TreeNode CollapseNode in e.Node.Nodes)
            {
                // Passing false also collapses each child's descendants, so the whole subtree
                // opens closed the next time.
                CollapseNode.Collapse(false);
            }
        }

        /// <summary>
        /// Handles a path step written in local lookup form and returns true if it selected
        /// something. A basic lookup selects a child of the current node. An extension step selects
        /// a field selector item, so the previous step must already have filled the list.
        /// </summary>
        private bool SetLocalLookupStepInTree(string Step)
        {
            //Handling LocalLookup 
            Match LocalLookupRes = Regex.Match(Step, @LocalLookupFormatTranslator[LocalLookupType.BasicLocalLookup], RegexOptions.IgnoreCase);
            if (LocalLookupRes.Success)
            {
                string DstColumn = LocalLookupRes.Groups[1].Value;
                string SrcColumn = "CODE";
                string TableName = LocalLookupRes.Groups[2].Value;
                // The local names are swapped, but the tag matches what getRecursiveNode gives
                // lookup nodes: the parent column as source and CODE as destination.
                TablePathStepProperties P = new TablePathStepProperties() { TableName = TableName, SrcColumn = DstColumn, DstColumn = SrcColumn };
                foreach (TreeNode CurrChild in treeView1.SelectedNode.Nodes)
                {
                    if (P.Equals((TablePathStepProperties)CurrChild.Tag))
                    {
                        treeView1.SelectedNode = CurrChild;
                        RefreshColumnsList(CurrChild);
                        return true;
                    }
                }
            }
            else
            {
                LocalLookupRes = Regex.Match(Step, @LocalLookupFormatTranslator[LocalLookupType.ExtensionColumn], RegexOptions.IgnoreCase);
                if (LocalLookupRes.Success)
                {
                    // The extension column is found by searching the item tags for this def key
                    // text.
                    string DefKey = "lookup_extension_def_key=" + LocalLookupRes.Groups[3].Value;
                    
                    
                    foreach (ListViewItem CurrChild in listView1.Items)
                    { if (CurrChild.Tag!=null)
                        {
                            string TTag = (string)CurrChild.Tag;
                            if (TTag.Contains(DefKey))
                            {
                                CurrChild.Selected = true;
                                CurrChild.EnsureVisible();
                                return true;
                            }
                        }
                    }
                }
            }
            // No match lets SetTablePathInTreeView treat the step as an ordinary relation step.
            return false;
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
           
            // Opens frmColumnManagerExample modally with a fixed caption.
            frmColumnManagerExample f = new frmColumnManagerExample();
            f.Text = "Column picker example";
            f.ShowDialog();
        }
        #endregion
    }
}
