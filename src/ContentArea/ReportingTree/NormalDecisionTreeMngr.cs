/*
 * Lets the user edit the decision trees of standard reports that hang off SPS codes. On load it
 * takes three lookup datasets from the shared data store and fills two grids: SPS codes, and auto
 * texts filtered to the standard-answer type. Choosing an SPS code rebuilds the tree.
 * populateNodes finds the trunk rows for that code and their root tree rows, and BuildTree then
 * recurses over PARENT_KEY to add the children. Context-menu actions and drag and drop from the
 * report grid edit the in-memory AUTO_TEXT_TREE and AUTO_TEXT_TRUNC tables and the matching nodes
 * together, then call FireDataChange; Save writes the tree dataset back, reloads it and redraws
 * the tree. On each node, NodeValue holds the tree row key, Tag holds the linked auto text key,
 * and ImageIndex 0 or 1 marks a linked node or a folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.r2Common.Utils;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.r2Common.Controls;
using Infragistics.Win.UltraWinGrid;
using Velneto.RISr2.Configuration;
using Velneto.RISr2.r2Common;
using TreeView = System.Windows.Forms.TreeView;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ReportingTree
{
    [System.ComponentModel.ToolboxItem(true)]
    public partial class NormalDecisionTreeMngr : ContentAreaBase
    {
        /// <summary>
        /// Typed lookup datasets. MyInit gives them empty instances and Reports_Load replaces them
        /// with the store's loaded tables, so every method that runs after Load works on the
        /// store's data.
        /// </summary>
        private Velneto.RISr2.Datastore.WebReference.SPSCodes dsSPSCode = null;
        private AutoText dsStandardReport = null;
        private AutotextTree dsStandardReportDecisionTree = null;
        /// <summary>
        /// Tree icons. BuildImageList adds the document icon first and the folder icon second, and
        /// that order fixes the ImageIndex values 0 (linked report) and 1 (folder) used throughout.
        /// </summary>
        private ImageList imageList = new ImageList();

        public NormalDecisionTreeMngr()
        {
            InitializeComponent();
            MyInit();
        }
        public NormalDecisionTreeMngr(string fileName)
        {
            InitializeComponent();
            MyInit();
        }

        /// <summary>
        /// Gives the three dataset fields typed instances so none of them is null before
        /// Reports_Load assigns the loaded tables.
        /// </summary>
        private void MyInit()
        {
            //create tables
            this.dsSPSCode = new Velneto.RISr2.Datastore.WebReference.SPSCodes();
            this.dsStandardReport = new Velneto.RISr2.Datastore.WebReference.AutoText();
            this.dsStandardReportDecisionTree = new Velneto.RISr2.Datastore.WebReference.AutotextTree();
        }

        /// <summary>
        /// Each opened item gets a fresh manager, which runs the same setup as the parameterless
        /// constructor.
        /// </summary>
        public override ContentAreaBase Open(string FileName)
        {
            return new NormalDecisionTreeMngr(FileName);
        }
        /// <summary>
        /// The datasets must be fetched before the grids bind, because binding raises
        /// InitializeLayout, which looks up columns by these tables' column names. The image list
        /// must be filled before it is assigned. AllowDrop accepts reports dropped from the report
        /// grid, and HideSelection false keeps the DragOver target highlighted while the tree lacks
        /// focus.
        /// </summary>
        public void Reports_Load(object sender, EventArgs e)
        {
            // Each lookup is cast to its typed dataset; if the store returns another type, the
            // cast throws InvalidCastException.
            dsSPSCode = (SPSCodes)RISDataStore.getInstance().getLookupTable("SPSCODES");
            dsStandardReport = (AutoText)RISDataStore.getInstance().getLookupTable("AUTOTEXT");
            dsStandardReportDecisionTree = (AutotextTree)RISDataStore.getInstance().getLookupTable("AUTOTEXTTREE");
            getStandardReportsGrid();
            getSPSCodesGrid();
            BuildImageList();
            msDecisionTree.ImageList = imageList;
            msDecisionTree.AllowDrop = true;
            msDecisionTree.HideSelection = false;
        }

        /// <summary>
        /// Hides the key and internal columns so that only CODE and DESCRIPTION show, in that
        /// order. For band 0 it replaces the edit-on-click action with whole-row selection, and the
        /// code relies on this when it reads Selected.Rows[0] in AfterSelectChange, AddNewTreeNode
        /// and Save.
        /// </summary>
        private void ugrdSPSCodes_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            e.Layout.GroupByBox.Hidden = true;
            ugrdSPSCodes.DisplayLayout.Override.ExpansionIndicator = Infragistics.Win.UltraWinGrid.ShowExpansionIndicator.Never;
            this.ugrdSPSCodes.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.None;
            this.ugrdSPSCodes.DisplayLayout.Bands[0].Indentation = 0;
            // Columns are indexed by name, so a column missing from the bound table throws here.
            e.Layout.Bands[0].Columns[this.dsSPSCode.SPS_CODE.SPS_CODE_KEYColumn.ColumnName.ToString()].Hidden = true;
            e.Layout.Bands[0].Columns[this.dsSPSCode.SPS_CODE.DURATIONColumn.ColumnName.ToString()].Hidden = true;
            e.Layout.Bands[0].Columns[this.dsSPSCode.SPS_CODE.CONTRA_INDICATION_WARNING_TEXTColumn.ColumnName.ToString()].Hidden = true;
            e.Layout.Bands[0].Columns[this.dsSPSCode.SPS_CODE.ACTIVEColumn.ColumnName.ToString()].Hidden = true;
            e.Layout.Bands[0].Columns[this.dsSPSCode.SPS_CODE.BODY_PART_KEYColumn.ColumnName.ToString()].Hidden = true;
            e.Layout.Bands[0].Columns[this.dsSPSCode.SPS_CODE.LATERALITY_KEYColumn.ColumnName.ToString()].Hidden = true;
            e.Layout.Bands[0].Columns[this.dsSPSCode.SPS_CODE.CODING_SCHEME_KEYColumn.ColumnName.ToString()].Hidden = true;
            e.Layout.Bands[0].Columns[this.dsSPSCode.SPS_CODE.CODING_SCHEME_DESCRIPTIONColumn.ColumnName.ToString()].Hidden = true;

            e.Layout.Bands[0].Columns[this.dsSPSCode.SPS_CODE.CODEColumn.ColumnName.ToString()].Header.VisiblePosition = 0;
            e.Layout.Bands[0].Columns[this.dsSPSCode.SPS_CODE.DESCRIPTIONColumn.ColumnName.ToString()].Header.VisiblePosition = 1;
            e.Layout.Bands[0].Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            e.Layout.Bands[0].Columns[this.dsSPSCode.SPS_CODE.CODEColumn.ColumnName.ToString()].SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Ascending;
            e.Layout.Bands[0].Columns[this.dsSPSCode.SPS_CODE.LAST_UPDATEDColumn.ColumnName].Hidden = true;
        }

        /// <summary>
        /// Same treatment for the report grid: only NAME and DESCRIPTION stay visible, and clicks
        /// select whole rows. DragDrop needs that row selection, since it reads the first selected
        /// row's AUTO_TEXT_KEY cell.
        /// </summary>
        private void ugrdStandardReports_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            e.Layout.GroupByBox.Hidden = true;
            ugrdStandardReports.DisplayLayout.Override.ExpansionIndicator = Infragistics.Win.UltraWinGrid.ShowExpansionIndicator.Never;
            this.ugrdStandardReports.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.None;
            this.ugrdStandardReports.DisplayLayout.Bands[0].Indentation = 0;
            e.Layout.Bands[0].Columns[this.dsStandardReport.AUTO_TEXT.AUTO_TEXT_KEYColumn.ColumnName.ToString()].Hidden = true;
            e.Layout.Bands[0].Columns[this.dsStandardReport.AUTO_TEXT.PHONETICColumn.ColumnName.ToString()].Hidden = true;
            e.Layout.Bands[0].Columns[this.dsStandardReport.AUTO_TEXT.ACTIVEColumn.ColumnName.ToString()].Hidden = true;
            e.Layout.Bands[0].Columns[this.dsStandardReport.AUTO_TEXT.OWNER_PERSON_KEYColumn.ColumnName.ToString()].Hidden = true;
            e.Layout.Bands[0].Columns[this.dsStandardReport.AUTO_TEXT.PRIVATEColumn.ColumnName.ToString()].Hidden = true;
            e.Layout.Bands[0].Columns[this.dsStandardReport.AUTO_TEXT.NAMEColumn.ColumnName.ToString()].Header.VisiblePosition = 0;
            e.Layout.Bands[0].Columns[this.dsStandardReport.AUTO_TEXT.DESCRIPTIONColumn.ColumnName.ToString()].Header.VisiblePosition = 1;
            e.Layout.Bands[0].Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            e.Layout.Bands[0].Columns[this.dsStandardReport.AUTO_TEXT.NAMEColumn.ColumnName.ToString()].SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Ascending;
            e.Layout.Bands[0].Columns[this.dsStandardReport.AUTO_TEXT.LAST_UPDATEDColumn.ColumnName].Hidden = true;
        }


        private void getStandardReportsGrid()
        {
            DataTable table = dsStandardReport.AUTO_TEXT;

            // The filter is the type key column followed by the configured standard-answer type,
            // so a setting of 3 gives "AUTO_TEXT_TYPE_KEY = 3". Only rows whose state is current
            // are shown. The setting is concatenated as it is, so it must format as a numeric
            // literal the filter can parse.
            ugrdStandardReports.DataSource = new DataView(table, this.dsStandardReport.AUTO_TEXT.AUTO_TEXT_TYPE_KEYColumn + " = " + ((SystemConfiguration)GUIConfiguration.getInstance()).DocumentContentStandardAnswer, "", DataViewRowState.CurrentRows);            

            //Added so That the grid header is sorted
            if (this.ugrdStandardReports.Rows.Count > 0)
            {
                // Columns[1] is picked by position, not name. The block runs only when rows exist,
                // since Rows[0] would throw on an empty grid. It leaves the grid with its first
                // row selected and active.
                this.ugrdStandardReports.DisplayLayout.Bands[0].Columns[1].SortIndicator = SortIndicator.Ascending;
                this.ugrdStandardReports.Rows[0].Selected = true;
                this.ugrdStandardReports.Rows[0].Activate();
            }

            //Set the column properties for the grid by hand
            ugrdStandardReports.DisplayLayout.Bands[0].Columns[
                this.dsStandardReport.AUTO_TEXT.NAMEColumn.ColumnName.ToString()].Width = 100;
            // Widths and captions are set after DataSource is assigned because the band's columns
            // exist only once the grid is bound.
            ugrdStandardReports.DisplayLayout.Bands[0].Columns[
                this.dsStandardReport.AUTO_TEXT.DESCRIPTIONColumn.ColumnName.ToString()].Width = 200;
            ugrdStandardReports.DisplayLayout.Bands[0].Columns[
                this.dsStandardReport.AUTO_TEXT.NAMEColumn.ColumnName.ToString()].Header.Caption = "Name";
            ugrdStandardReports.DisplayLayout.Bands[0].Columns[
                this.dsStandardReport.AUTO_TEXT.DESCRIPTIONColumn.ColumnName.ToString()].Header.Caption = "Description";
        }

        private void getSPSCodesGrid()
        {
            DataTable table = dsSPSCode.SPS_CODE;

            // Bound straight to the full SPS_CODE table, with no row filter, unlike the report
            // grid.
            ugrdSPSCodes.DataSource = table;

            //Added so That the grid header is sorted
            if (this.ugrdSPSCodes.Rows.Count > 0)
            {
                this.ugrdSPSCodes.DisplayLayout.Bands[0].Columns[1].SortIndicator = SortIndicator.Ascending;
                this.ugrdSPSCodes.Rows[0].Selected = true;
                this.ugrdSPSCodes.Rows[0].Activate();
            }

            //Set the column properties for the grid by hand
            ugrdSPSCodes.DisplayLayout.Bands[0].Columns[
                this.dsSPSCode.SPS_CODE.CODEColumn.ColumnName.ToString()].Width = 100;
            ugrdSPSCodes.DisplayLayout.Bands[0].Columns[
                this.dsSPSCode.SPS_CODE.DESCRIPTIONColumn.ColumnName.ToString()].Width = 200;
            ugrdSPSCodes.DisplayLayout.Bands[0].Columns[
                this.dsSPSCode.SPS_CODE.CODEColumn.ColumnName.ToString()].Header.Caption = "Code";
            ugrdSPSCodes.DisplayLayout.Bands[0].Columns[
                this.dsSPSCode.SPS_CODE.DESCRIPTIONColumn.ColumnName.ToString()].Header.Caption = "Description";
        }

        private void BuildImageList()
        {
            this.imageList.Images.Add(Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.EditDocument);
            this.imageList.Images.Add(Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.Folder);
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
        }
        /// <summary>
        /// Clears the tree, then keeps the trunk rows whose SPS_CODE_KEY is in the given list; keys
        /// 5 and 7, for example, give "SPS_CODE_KEY in (5, 7)". An empty list leaves the tree
        /// empty. Each trunk row that matches names one root tree key, and the parentless tree row
        /// with that key becomes a top-level node whose subtree BuildTree fills in.
        /// </summary>
        public void populateNodes(List<Decimal> aStudyCodeKeys)
        {
            //Clear out the treeview
            msDecisionTree.Nodes.Clear();
            if (aStudyCodeKeys.Count > 0)
            {
                string filter = dsStandardReportDecisionTree.AUTO_TEXT_TRUNC.SPS_CODE_KEYColumn.ColumnName.ToString() + " in (" + string.Join(", ", aStudyCodeKeys.ToArray().Select(p => p.ToString()).ToArray()) + ")";
                // DefaultView is the table's single default view, so this filter also changes what
                // any other consumer of AUTO_TEXT_TRUNC.DefaultView sees.
                dsStandardReportDecisionTree.AUTO_TEXT_TRUNC.DefaultView.RowFilter = filter;

                foreach (DataRowView drv2 in dsStandardReportDecisionTree.AUTO_TEXT_TRUNC.DefaultView)
                {
                    ///Get all Root nodes
                    string rootFilter = dsStandardReportDecisionTree.AUTO_TEXT_TREE.AUTO_TEXT_TREE_KEYColumn.ColumnName.ToString() + " = " + drv2[dsStandardReportDecisionTree.AUTO_TEXT_TRUNC.AUTO_TEXT_TREE_ROOT_KEYColumn.ColumnName.ToString()] +
                       " AND " + dsStandardReportDecisionTree.AUTO_TEXT_TREE.PARENT_KEYColumn.ColumnName + " is null";

                    // The same view is refiltered for every trunk row. BuildTree queries with
                    // Select instead, so the recursion leaves this filter alone while the view is
                    // being enumerated.
                    dsStandardReportDecisionTree.AUTO_TEXT_TREE.DefaultView.RowFilter = rootFilter;
                    List<TreeNodeCS> tnList = new List<TreeNodeCS>();
                    foreach (DataRowView dv in dsStandardReportDecisionTree.AUTO_TEXT_TREE.DefaultView)
                    {
                        //Add the root nodes to the tree
                        TreeNodeCS tn = new TreeNodeCS();

                        // The key is stored as text and parsed back with Convert.ToDecimal
                        // wherever the row is looked up again.
                        tn.NodeValue = dv[dsStandardReportDecisionTree.AUTO_TEXT_TREE.AUTO_TEXT_TREE_KEYColumn.ColumnName.ToString()].ToString();

                        // A null AUTO_TEXT_KEY reads as DBNull, whose ToString is empty, so such
                        // rows fall through to the folder branch.
                        if (dv[dsStandardReportDecisionTree.AUTO_TEXT_TREE.AUTO_TEXT_KEYColumn.ColumnName.ToString()].ToString() != String.Empty)
                        {
                            tn.Tag = dv[dsStandardReportDecisionTree.AUTO_TEXT_TREE.AUTO_TEXT_KEYColumn.ColumnName.ToString()].ToString();
                            tn.ImageIndex = 0;///ImageIndex 0 is the Text Document Icon
                            tn.SelectedImageIndex = 0;

                            if (dv[dsStandardReportDecisionTree.AUTO_TEXT_TREE.NAMEColumn.ColumnName.ToString()].ToString() != String.Empty)
                            {
                                // A named linked node shows as "name - (report)". For example,
                                // tree name "Chest" linked to report "CXR" shows "Chest - (CXR)";
                                // with no tree name it shows just "CXR".
                                tn.Text = dv[dsStandardReportDecisionTree.AUTO_TEXT_TREE.NAMEColumn.ColumnName.ToString()].ToString() + " - (" + this.getStandardReportName(dv[dsStandardReportDecisionTree.AUTO_TEXT_TREE.AUTO_TEXT_KEYColumn.ColumnName.ToString()].ToString()) + ")";
                            }
                            else
                            {
                                tn.Text = this.getStandardReportName(dv[dsStandardReportDecisionTree.AUTO_TEXT_TREE.AUTO_TEXT_KEYColumn.ColumnName.ToString()].ToString());
                            }
                        }
                        else
                        {
                            // Folder nodes carry no Tag, so GetStandardReportKey returns 0 for
                            // them.
                            tn.Text = dv[dsStandardReportDecisionTree.AUTO_TEXT_TREE.NAMEColumn.ColumnName.ToString()].ToString();
                            tn.ImageIndex = 1;///ImageIndex 1 is the Folder Icon
                            tn.SelectedImageIndex = 1;
                        }
                        tn.ExpandAll();

                        //Add Children
                        this.BuildTree(tn);
                        tnList.Add(tn);
                    }

                    msDecisionTree.Nodes.AddRange(tnList.ToArray());
                }
            }
        }
        /// <summary>
        /// Adds every tree row whose PARENT_KEY equals this node's key, depth first, with each
        /// child's subtree built before the child is attached. The recursion stops at rows with no
        /// children, and it relies on the PARENT_KEY links forming a tree without cycles.
        /// </summary>
        private void BuildTree(TreeNodeCS aParentNode)
        {
            // A node value of 12 gives the filter "PARENT_KEY = 12".
            string filter = dsStandardReportDecisionTree.AUTO_TEXT_TREE.PARENT_KEYColumn.ColumnName
                + " = " + aParentNode.NodeValue;
            // The cast works because Select on a typed table returns an array of that table's row
            // type.
            AutotextTree.AUTO_TEXT_TREERow[] atrarr = (AutotextTree.AUTO_TEXT_TREERow[])dsStandardReportDecisionTree.AUTO_TEXT_TREE.Select(filter);
            //Go through the children
            foreach (AutotextTree.AUTO_TEXT_TREERow dr in atrarr)
            {
                TreeNodeCS tn = new TreeNodeCS();
                tn.NodeValue = dr.AUTO_TEXT_TREE_KEY.ToString();

                // Uses the typed null checks, where populateNodes compares strings with empty; a
                // null key gives the same result either way.
                if (!dr.IsAUTO_TEXT_KEYNull())
                {
                    tn.Tag = dr.AUTO_TEXT_KEY.ToString();
                    tn.ImageIndex = 0;///ImageIndex 0 is the Text Document Icon
                    tn.SelectedImageIndex = 0;
                    if (!dr.IsNAMENull())
                    {
                        tn.Text = dr.NAME.ToString() + " - (" + this.getStandardReportName(dr.AUTO_TEXT_KEY.ToString()) + ")";
                    }
                    else
                    {
                        //Just in case the name is blank
                        tn.Text = this.getStandardReportName(dr.AUTO_TEXT_KEY.ToString());
                    }
                }
                else
                { 
                    // A folder row with a null NAME keeps the default empty node text.
                    if(!dr.IsNAMENull())
                    {
                        tn.Text = dr.NAME.ToString();
                    }
                    tn.ImageIndex = 1;///ImageIndex 1 is the Folder Icon
                    tn.SelectedImageIndex = 1;
                }
                tn.ExpandAll();

                //Add Children
                this.BuildTree(tn);

                aParentNode.Nodes.Add(tn);
            }
        }

        /// <summary>
        /// Finds the auto text row by key and returns its NAME. It appends " - DESCRIPTION" only
        /// when a description exists and the configuration flag is set, so NAME "CXR" with
        /// DESCRIPTION "Normal chest" gives "CXR - Normal chest" only with the flag on. The key is
        /// expected to be present in the loaded AUTO_TEXT table.
        /// </summary>
        private string getStandardReportName(string StandardReportKey)
        {
            Decimal Key = Convert.ToDecimal(StandardReportKey);
            AutoText.AUTO_TEXTRow dr = dsStandardReport.AUTO_TEXT.FindByAUTO_TEXT_KEY(Key);

            if (dr.IsDESCRIPTIONNull())
            {
                return dr.NAME;
            }
            else
            {

                if (((SystemConfiguration)GUIConfiguration.getInstance()).DisplayStandardAnswerDescriptionInDecisionTree)
                {
                    return dr.NAME + " - " + dr.DESCRIPTION;
                }
                else
                {
                    return dr.NAME;
                }
            }
        }

        /// <summary>
        /// Returns the tree row's NAME, or an empty string when NAME is null. Unlink, Rename and
        /// DragDrop use it to rebuild node text from the data instead of from the node.
        /// </summary>
        private string getStandardReportTreeName(string StandardreportTreeKey)
        {
            Decimal Key = Convert.ToDecimal(StandardreportTreeKey);
            AutotextTree.AUTO_TEXT_TREERow dr = dsStandardReportDecisionTree.AUTO_TEXT_TREE.FindByAUTO_TEXT_TREE_KEY(Key);

            if (!dr.IsNAMENull())
            {
                return dr.NAME;
            }
            return string.Empty;
        }

        /// <summary>
        /// Creates one AUTO_TEXT_TREE row and shows it as a folder node. For a root, it also fills
        /// a trunk row that ties the first selected SPS code and the configured org structure to
        /// the new tree key, and adds the node at top level. Otherwise it takes PARENT_KEY from the
        /// selected node and nests the new node under it. The new row's AUTO_TEXT_TREE_KEY is read
        /// before the row is added, so the method relies on NewRow already giving that key a value.
        /// </summary>
        private void AddNewTreeNode(string DecisionName, bool RootNode)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // For a root add no node is selected, so this is null and is used only in the
                // child branch.
                TreeNodeCS tnSelected = (TreeNodeCS)msDecisionTree.SelectedNode;
                AutotextTree.AUTO_TEXT_TRUNCRow atTruncRow = this.dsStandardReportDecisionTree.AUTO_TEXT_TRUNC.NewAUTO_TEXT_TRUNCRow();
                AutotextTree.AUTO_TEXT_TREERow atTreeRow = this.dsStandardReportDecisionTree.AUTO_TEXT_TREE.NewAUTO_TEXT_TREERow();
                TreeNodeCS tnNewNode = new TreeNodeCS();

                if (RootNode)
                {
                    //Insert In table
                    //Initialize Header table for use by GUI
                    atTruncRow.ORG_STRUCTURE_KEY = (Decimal)((SystemConfiguration)GUIConfiguration.getInstance()).OrgStructureKeyForNewDecisionTree;
                    // Needs at least one selected SPS row; tsmiAddTemplate_Click checks this
                    // before calling.
                    Decimal SPS_CODE_KEY = (Decimal)this.ugrdSPSCodes.Selected.Rows[0].Cells[this.dsSPSCode.SPS_CODE.SPS_CODE_KEYColumn.ColumnName.ToString()].Value;
                    atTruncRow.SPS_CODE_KEY = SPS_CODE_KEY;
                    // The trunk row's root key comes from the same new tree row, which ties the
                    // trunk row to the new tree row.
                    atTruncRow.AUTO_TEXT_TREE_ROOT_KEY = atTreeRow.AUTO_TEXT_TREE_KEY;
                    atTruncRow.ACTIVE = "Y";
                    msDecisionTree.Nodes.Add(tnNewNode);
                }
                else
                {
                    Decimal ParentKey = Convert.ToDecimal(tnSelected.NodeValue);
                    atTreeRow.PARENT_KEY = ParentKey;
                    msDecisionTree.SelectedNode.Nodes.Add(tnNewNode);
                }

                atTreeRow.NAME = DecisionName.ToString();
                atTreeRow.ACTIVE = "Y";

                tnNewNode.NodeValue = atTreeRow.AUTO_TEXT_TREE_KEY.ToString();
                tnNewNode.Text = atTreeRow.NAME;
                tnNewNode.ImageIndex = 1;///ImageIndex 1 is the Folder Icon
                tnNewNode.SelectedImageIndex = 1;

                // The tree row is added before the trunk row, so the root key the trunk row holds
                // already exists in AUTO_TEXT_TREE when the trunk row goes in.
                this.dsStandardReportDecisionTree.AUTO_TEXT_TREE.Rows.Add(atTreeRow);

                if (RootNode)
                {
                    //Insert Into Truncated table
                    this.dsStandardReportDecisionTree.AUTO_TEXT_TRUNC.Rows.Add(atTruncRow);
                }
                else
                {
                    //Remove Row from truncated table
                    atTruncRow.Delete();
                }

                //Select New Node
                msDecisionTree.SelectedNode = tnNewNode;
            }
            finally
            {
                // The finally block restores the cursor even when a lookup or cast throws.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Writes the new NAME to the selected tree row, then rebuilds the node text from it. A
        /// linked node with a non-empty name shows "name - (report)". A linked node whose name is
        /// now empty shows only the report name. A folder shows the name as entered.
        /// </summary>
        private void RenameTreeNode(string DecisionName)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                TreeNodeCS tnSelected = (TreeNodeCS)msDecisionTree.SelectedNode;
                Decimal Key = Convert.ToDecimal(tnSelected.NodeValue);
                AutotextTree.AUTO_TEXT_TREERow atTreeRow = this.dsStandardReportDecisionTree.AUTO_TEXT_TREE.FindByAUTO_TEXT_TREE_KEY(Key);
                atTreeRow.NAME = DecisionName.ToString();
                //Rename the node to include the standard report name.
                if (!atTreeRow.IsAUTO_TEXT_KEYNull())//Only execute this if there is a standard answer attached to the node.
                {
                    //Need to make sure we add the - only if the name isn't EMPTY.
                    if (!atTreeRow.IsNAMENull() && atTreeRow.NAME != String.Empty)
                    {
                        msDecisionTree.SelectedNode.Text = DecisionName.ToString() + " - (" + this.getStandardReportName(atTreeRow.AUTO_TEXT_KEY.ToString()) + ")";
                    }
                    else
                    {
                        msDecisionTree.SelectedNode.Text = this.getStandardReportName(atTreeRow.AUTO_TEXT_KEY.ToString());
                    }
                }
                else
                {
                    msDecisionTree.SelectedNode.Text = DecisionName.ToString();
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Finds the rows whose key column equals keyValue (12 gives "AUTO_TEXT_TREE_KEY = 12").
        /// Rows still in the Added state are taken out of the table, since the store never received
        /// them. Other rows are marked Deleted so the next update sends the delete.
        /// </summary>
        private void DeleteRows(DataTable dt, Decimal keyValue, String keyColumnName)
        {
            List<DataRow> drToDelete = new List<DataRow>();

            foreach (DataRow dr in dt.Select(keyColumnName + " = " + keyValue.ToString()))
            {
                drToDelete.Add(dr);
            }

            foreach (DataRow dr in drToDelete)
            {
                if (dr.RowState == DataRowState.Added)
                {
                    dr.Table.Rows.Remove(dr);
                }
                else
                {
                    dr.Delete();
                }
            }
        }

        /// <summary>
        /// AfterSelectChange
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugrdSPSCodes_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            // With more than one SPS row selected, only the first drives the tree. Clearing the
            // selection leaves the current tree as it is.
            if (ugrdSPSCodes.Selected.Rows.Count > 0)
            {
                Decimal STUDY_CODE_KEY = (Decimal)this.ugrdSPSCodes.Selected.Rows[0].Cells[this.dsSPSCode.SPS_CODE.SPS_CODE_KEYColumn.ColumnName.ToString()].Value;
                this.populateNodes(new List<decimal>() { STUDY_CODE_KEY });
            }
        }

        private void tsmiAddTemplate_Click(object sender, EventArgs e)
        {
            // Any add needs an SPS code, because a root add writes that code into the trunk row.
            if (ugrdSPSCodes.Selected.Rows.Count == 0)
            {
                MessageBoxCS.Show(this, "You must select a valid row in the SPS Codes Grid before adding a new node.", "No SPS Code selected", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            bool RootNode = false;
            // With no node selected, which a right-click on blank space produces in
            // msDecisionTree_MouseDown, the new decision becomes a root.
            if (this.msDecisionTree.SelectedNode == null)
            {
                RootNode = true;
            }
            NameEditForm nef = new NameEditForm();
            nef.Text = "Add Decision";
            nef.textBox1.Text = string.Empty;
            // Caps the input at the NAME column's MaxLength so the row accepts the typed name.
            nef.textBox1.MaxLength = dsStandardReportDecisionTree.AUTO_TEXT_TREE.NAMEColumn.MaxLength;
            if (nef.ShowDialog() == DialogResult.OK)
            {
                AddNewTreeNode(nef.textBox1.Text, RootNode);
                FireDataChange();
            }
        }

        /// <summary>
        /// Needs a selected node; the menu's Opening handler enables Rename only when one exists.
        /// </summary>
        private void tsmiRenameTemplate_Click(object sender, EventArgs e)
        {
            NameEditForm nef = new NameEditForm();
            TreeNodeCS tnSelected = (TreeNodeCS)msDecisionTree.SelectedNode;
            // Prefills the dialog with the stored tree NAME, not the displayed "name - (report)"
            // text.
            nef.textBox1.Text = getStandardReportTreeName(tnSelected.NodeValue.ToString());
            nef.Text = GUIIntercept.ApplyTranslation("Rename Decision:", true) + " " + nef.textBox1.Text;
            nef.textBox1.MaxLength = dsStandardReportDecisionTree.AUTO_TEXT_TREE.NAMEColumn.MaxLength;
            if (nef.ShowDialog() == DialogResult.OK)
            {
                // The comparison is against the displayed text. For a linked node that text
                // includes the report name, so confirming the same name still calls
                // RenameTreeNode.
                if (nef.textBox1.Text != msDecisionTree.SelectedNode.Text)
                {
                    RenameTreeNode(nef.textBox1.Text);
                    FireDataChange();
                }
            }
        }

        /// <summary>
        /// Deletes the tree row keyed by the selected node, then removes the node, and with it its
        /// child nodes, from the tree. Delete is enabled only when a node is selected.
        /// </summary>
        private void tsmiDeleteTemplate_Click(object sender, EventArgs e)
        {
            //Delete Nodes from the tree

            TreeNodeCS tnSelected = (TreeNodeCS)msDecisionTree.SelectedNode;
            Decimal Key = Convert.ToDecimal(tnSelected.NodeValue);
            DataTable table = dsStandardReportDecisionTree.AUTO_TEXT_TREE;
            string KeyColumnName = dsStandardReportDecisionTree.AUTO_TEXT_TREE.AUTO_TEXT_TREE_KEYColumn.ColumnName;

            this.DeleteRows(table, Key, KeyColumnName);
            
            msDecisionTree.SelectedNode.Remove();
            FireDataChange();
        }

        /// <summary>
        /// Right-click selects the node under the pointer so the context menu acts on it. On blank
        /// space it clears the selection, which is how Add creates a root.
        /// </summary>
        private void msDecisionTree_MouseDown(object sender, MouseEventArgs e)
        {
            //checking for right mouse button click
            if (e.Button == MouseButtons.Right)
            {
                TreeView tv = sender as TreeView;
                // The cast assumes every node in the tree is a TreeNodeCS, as all nodes added by
                // this class are.
                TreeNodeCS tn = (TreeNodeCS)tv.GetNodeAt(e.Location);
                if (tn != null)
                {
                    msDecisionTree.SelectedNode = tn;
                }
                else
                {
                    msDecisionTree.SelectedNode = null;
                }
            }
        }

        /// <summary>
        /// Clears the row's AUTO_TEXT_KEY and turns the node back into a folder. It sets the Tag to
        /// string.Empty, which GetStandardReportKey treats as no link, and sets the text back to
        /// the tree NAME. FireDataChange sits in finally, so it runs even if the lookup throws.
        /// </summary>
        private void unlinkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                TreeNodeCS tnSelected = (TreeNodeCS)msDecisionTree.SelectedNode;
                Decimal Key = Convert.ToDecimal(tnSelected.NodeValue);
                AutotextTree.AUTO_TEXT_TREERow atTreeRow = this.dsStandardReportDecisionTree.AUTO_TEXT_TREE.FindByAUTO_TEXT_TREE_KEY(Key);
                atTreeRow.SetAUTO_TEXT_KEYNull();
                tnSelected.Tag = string.Empty;
                tnSelected.Text = getStandardReportTreeName(atTreeRow.AUTO_TEXT_TREE_KEY.ToString());
                tnSelected.ImageIndex = 1;
                tnSelected.SelectedImageIndex = 1;
                msDecisionTree.SelectedNode = tnSelected;
            }
            finally
            {
                FireDataChange();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Menu items are addressed by position: 0 Rename, 1 Add, 2 Unlink, 3 separator, 4 Delete.
        /// Add is always enabled. Rename and Delete need a selected node. Unlink is enabled only
        /// for a non-folder node whose row still has an AUTO_TEXT_KEY.
        /// </summary>
        private void DecisionNameMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DecisionNameMenuStrip.Items[0].Enabled = false;
            DecisionNameMenuStrip.Items[1].Enabled = true;
            DecisionNameMenuStrip.Items[2].Enabled = false;
            DecisionNameMenuStrip.Items[4].Enabled = false;

            if (msDecisionTree.SelectedNode != null)
            {
                DecisionNameMenuStrip.Items[0].Enabled = true;
                DecisionNameMenuStrip.Items[4].Enabled = true;
                TreeNodeCS tnSelected = (TreeNodeCS)msDecisionTree.SelectedNode;
                if (tnSelected.ImageIndex != 1)//Folder
                {
                    Decimal Key = Convert.ToDecimal(tnSelected.NodeValue);
                    AutotextTree.AUTO_TEXT_TREERow atTreeRow = this.dsStandardReportDecisionTree.AUTO_TEXT_TREE.FindByAUTO_TEXT_TREE_KEY(Key);
                    if (atTreeRow != null)
                        if (!atTreeRow.IsAUTO_TEXT_KEYNull())
                            DecisionNameMenuStrip.Items[2].Enabled = true;
                }
            }
        }

        /// <summary>
        /// Starts the drag with the selected row collection as its payload. DragDrop reads the
        /// grid's current selection instead of the payload.
        /// </summary>
        private void ugrdStandardReports_SelectionDrag(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //Catch the drag event and set the selected rows
            this.ugrdStandardReports.DoDragDrop(this.ugrdStandardReports.Selected.Rows, DragDropEffects.Move);
        }

        /// <summary>
        /// Always offers Move. It selects the node under the pointer, with screen coordinates
        /// converted to tree coordinates, so the drop target stays highlighted; over blank space it
        /// sets the selection to null.
        /// </summary>
        private void msDecisionTree_DragOver(object sender, DragEventArgs e)
        {
            //Set the move event
            e.Effect = DragDropEffects.Move;

            TreeNodeCS tn = (TreeNodeCS)msDecisionTree.GetNodeAt(msDecisionTree.PointToClient(new Point(e.X, e.Y)));
            msDecisionTree.SelectedNode = tn;
        }

        /// <summary>
        /// Links the first selected report to the node under the drop point and turns that node
        /// into a document node. A drop on blank space returns early, but the finally block still
        /// calls FireDataChange.
        /// </summary>
        private void msDecisionTree_DragDrop(object sender, DragEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                TreeNodeCS tn = (TreeNodeCS)msDecisionTree.GetNodeAt(msDecisionTree.PointToClient(new Point(e.X, e.Y)));
                if (tn == null)
                {
                    return;
                }
                Decimal Key = Convert.ToDecimal(tn.NodeValue);
                AutotextTree.AUTO_TEXT_TREERow atTreeRow = this.dsStandardReportDecisionTree.AUTO_TEXT_TREE.FindByAUTO_TEXT_TREE_KEY(Key);
                // DataColumn.ToString yields the column name here, so the cell is found by name.
                atTreeRow.AUTO_TEXT_KEY = (Decimal)this.ugrdStandardReports.Selected.Rows[0].Cells[this.dsStandardReport.AUTO_TEXT.AUTO_TEXT_KEYColumn.ToString()].Value;

                if (!atTreeRow.IsNAMENull() && atTreeRow.NAME != String.Empty)
                {
                    // A node named "Chest" given report "CXR" becomes "Chest - (CXR)"; an unnamed
                    // node becomes "CXR".
                    tn.Text = this.getStandardReportTreeName(atTreeRow.AUTO_TEXT_TREE_KEY.ToString()) + " - (" + this.getStandardReportName(atTreeRow.AUTO_TEXT_KEY.ToString()) + ")";
                }
                else
                {
                    tn.Text = this.getStandardReportName(atTreeRow.AUTO_TEXT_KEY.ToString());
                }
                tn.Tag = atTreeRow.AUTO_TEXT_KEY.ToString();
                tn.ImageIndex = 0;
                tn.SelectedImageIndex = 0;
                msDecisionTree.SelectedNode = tn;
            }
            finally
            {
                FireDataChange();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// save data
        /// </summary>
        /// <returns></returns>
        public override bool Save()
        {
            //update the StandardReport tables.
            RISDataStore.getInstance().updateLookupTable(dsStandardReportDecisionTree);

            //reload tables
            //Empty the tables first
            dsStandardReportDecisionTree.Clear();
            // The tables are cleared before the reload, so the reload replaces every row,
            // including the ones just added locally, with the stored versions instead of merging
            // them.
            RISDataStore.getInstance().loadLookupTable(dsStandardReportDecisionTree);

            //Update the decision tree grid.
            if (this.ugrdSPSCodes.Selected.Rows.Count > 0)
            {
                // Clear removed the rows the current nodes were built from, so the tree is rebuilt
                // for the selected SPS code. With no selection the tree stays as it was drawn
                // before the reload. Save returns true on every path that does not throw.
                Decimal STUDY_CODE_KEY = (Decimal)this.ugrdSPSCodes.Selected.Rows[0].Cells[this.dsSPSCode.SPS_CODE.SPS_CODE_KEYColumn.ColumnName.ToString()].Value;
                this.populateNodes(new List<decimal>() { STUDY_CODE_KEY });
            }

            return true;
        }
        public void utDecisionTree_DoubleClick(object sender, EventArgs e)
        {
            // Both double-click handlers call GetStandardReportKey for the selected node.
            GetStandardReportKey();
        }

        private void msDecisionTree_DoubleClick(object sender, EventArgs e)
        {
            GetStandardReportKey();
        }

        /// <summary>
        /// Returns the linked auto text key of the selected node, or 0 when no node is selected.
        /// Folder nodes from BuildTree have a null Tag, for which Convert.ToDecimal returns 0.
        /// Unlinked nodes carry string.Empty, which the reference comparison catches because it is
        /// the same instance.
        /// </summary>
        private Decimal GetStandardReportKey()
        {
            Decimal standardReportKey = new Decimal();
            if ((msDecisionTree.SelectedNode != null))
            {
                if (msDecisionTree.SelectedNode.Tag != (object)string.Empty)
                {
                    standardReportKey = Convert.ToDecimal(msDecisionTree.SelectedNode.Tag);
                }
            }
            return standardReportKey;
        }

        /// <summary>
        /// Runs on every layout pass and passes the current captions of the group boxes and menu
        /// items through ApplyTranslation.
        /// </summary>
        private void NormalDecisionTreeMngr_Layout(object sender, LayoutEventArgs e)
        {
            this.gbDecisionTree.Text = GUIIntercept.ApplyTranslation(gbDecisionTree.Text, true);
            this.gbSPSCodes.Text = GUIIntercept.ApplyTranslation(gbSPSCodes.Text, true);
            this.gbStandardReports.Text = GUIIntercept.ApplyTranslation(gbStandardReports.Text, true);
            this.tsmiAddTemplate.Text = GUIIntercept.ApplyTranslation(tsmiAddTemplate.Text, true);
            this.tsmiDeleteTemplate.Text = GUIIntercept.ApplyTranslation(tsmiDeleteTemplate.Text, true);
            this.tsmiRenameTemplate.Text = GUIIntercept.ApplyTranslation(tsmiRenameTemplate.Text, true);
            this.unlinkToolStripMenuItem.Text = GUIIntercept.ApplyTranslation(unlinkToolStripMenuItem.Text, true);
        }
    }
}
