using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.DataWindow.DataWindowBase.DWHelpers;
using Velneto.RISr2.r2Common.Controls;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Base
{
    /// <summary>
    /// Tree of the organisation structure: one node per ORG_STRUCTURE row under its parent unit, its Tag a
    /// <see cref="TreeNodeInfo"/> with the row's key. When editable, Add puts a new unit under the active one
    /// and Delete removes the active unit; the rows change in <see cref="OrgStructureDataset"/> only, for the
    /// owner to save.
    /// </summary>
    public class BaseOrgStructureBrowser : UserControl
    {
        /// <summary>Identifier of the nodes of organisation units.</summary>
        protected const string csOrgIdentifier = "ORG_STRUCTURE";

        /// <summary>The tree.</summary>
        protected readonly UltraTree mTree = new UltraTree();

        /// <summary>The Add / Delete buttons, shown when the tree is editable.</summary>
        protected readonly ToolStrip mToolStrip = new ToolStrip();

        private readonly OrganizationStructure mOrgStructure = new OrganizationStructure();
        private bool mBlnReloading = false;
        private DataRow mActiveRow;

        /// <summary>Raised after a unit's node became active.</summary>
        public event AfterNodeChangedEventHandler AfterOrgNodeActivated;

        /// <summary>Raised after Add put a new unit in the tree and activated it.</summary>
        public event AfterNodeChangedEventHandler OrgRowAdded;

        /// <summary>Raised after Delete removed the active unit; no node is active then.</summary>
        public event EventHandler OrgRowDeleted;

        /// <summary>Raised before the user leaves the active node for another; cancel to stay.</summary>
        public event BeforeNodeChangedEventHandler BeforeNodeActivated;

        public BaseOrgStructureBrowser()
        {
            mTree.Dock = DockStyle.Fill;
            mTree.BeforeActivate += new BeforeNodeChangedEventHandler(mTree_BeforeActivate);
            mTree.AfterActivate += new AfterNodeChangedEventHandler(mTree_AfterActivate);
            mToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            mToolStrip.Visible = false;
            mToolStrip.Items.Add(new ToolStripButton("Add", null, delegate { AddRow(); }, "btnAdd"));
            mToolStrip.Items.Add(new ToolStripButton("Delete", null, delegate { DeleteRow(); }, "btnDelete"));
            Controls.Add(mTree);
            Controls.Add(mToolStrip);
        }

        #region Properties

        /// <summary>The organisation structure the tree shows and edits.</summary>
        public OrganizationStructure OrgStructureDataset
        {
            get { return mOrgStructure; }
        }

        /// <summary>The active node, or null.</summary>
        public UltraTreeNode ActiveNode
        {
            get { return mTree.ActiveNode; }
            set { mTree.ActiveNode = value; }
        }

        /// <summary>Whether units can be added and deleted.</summary>
        public bool IsEditable
        {
            get { return mToolStrip.Visible; }
            set { mToolStrip.Visible = value; }
        }

        /// <summary>Path of the active unit's parents ("/HOSP/RAD"), kept by the owner.</summary>
        public string sParentNodes { get; set; }

        /// <summary>The row of the active node, or null.</summary>
        public DataRow ActiveDatarow
        {
            get { return ActiveNode == null ? null : RowOf((TreeNodeInfo)ActiveNode.Tag); }
        }

        #endregion

        /// <summary>
        /// Builds the tree again from the rows and activates the node of the row that was active, which keeps
        /// its row after a save even when the save gave it a new key.
        /// </summary>
        public void ReloadActiveNode()
        {
            DataRow active = mActiveRow;
            UltraTreeNode node = null;
            mBlnReloading = true;
            try
            {
                BuildTree();
                if (active != null && active.RowState != DataRowState.Deleted && active.RowState != DataRowState.Detached)
                {
                    node = FindNode(mTree.Nodes, NodeInfo(active));
                    ActiveNode = node;
                }
            }
            finally
            {
                mBlnReloading = false;
            }
            if (node != null)
            {
                Activated(node);
            }
        }

        /// <summary>Loads the rows and builds the tree.</summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!DesignMode)
            {
                LoadData();
                mBlnReloading = true;
                try
                {
                    BuildTree();
                }
                finally
                {
                    mBlnReloading = false;
                }
            }
        }

        /// <summary>Loads the rows the tree shows.</summary>
        protected virtual void LoadData()
        {
            RISDataStore.getInstance().loadLookupTable(mOrgStructure);
        }

        /// <summary>Fills the tree: the units, each under its parent, ordered by code.</summary>
        protected virtual void BuildTree()
        {
            mTree.Nodes.Clear();
            AddOrgNodes(mTree.Nodes, null);
        }

        /// <summary>The node of a unit, with the nodes of its units below it.</summary>
        protected virtual UltraTreeNode CreateOrgNode(OrganizationStructure.ORG_STRUCTURERow row)
        {
            UltraTreeNode node = new UltraTreeNode(csOrgIdentifier + row.ORG_STRUCTURE_KEY, OrgNodeText(row));
            node.Tag = new TreeNodeInfo(csOrgIdentifier, row.ORG_STRUCTURE_KEY);
            AddOrgNodes(node.Nodes, row.ORG_STRUCTURE_KEY);
            return node;
        }

        /// <summary>The row a node stands for.</summary>
        protected virtual DataRow RowOf(TreeNodeInfo info)
        {
            return mOrgStructure.ORG_STRUCTURE.FindByORG_STRUCTURE_KEY(info.Key);
        }

        /// <summary>What the node of a row holds in its Tag.</summary>
        protected virtual TreeNodeInfo NodeInfo(DataRow row)
        {
            return new TreeNodeInfo(csOrgIdentifier, ((OrganizationStructure.ORG_STRUCTURERow)row).ORG_STRUCTURE_KEY);
        }

        /// <summary>Raises the event of the kind of node that became active.</summary>
        protected virtual void OnNodeActivated(NodeEventArgs e)
        {
            if (AfterOrgNodeActivated != null)
            {
                AfterOrgNodeActivated(this, e);
            }
        }

        /// <summary>Adds a unit under the active unit (a top unit when none is active) and activates it.</summary>
        protected virtual void AddRow()
        {
            OrganizationStructure.ORG_STRUCTURERow parent = ActiveDatarow as OrganizationStructure.ORG_STRUCTURERow;
            if (!CanLeaveActiveNode())
            {
                return;
            }
            OrganizationStructure.ORG_STRUCTURERow row = mOrgStructure.ORG_STRUCTURE.NewORG_STRUCTURERow();
            row.CODE = string.Empty;
            row.DESCRIPTION = string.Empty;
            row.DISPLAY_PATH_NAME = (parent == null ? string.Empty : PathOf(parent)) + "/";
            if (parent != null)
            {
                row.PARENT_ORG_STRUCTURE_KEY = parent.ORG_STRUCTURE_KEY;
            }
            mOrgStructure.ORG_STRUCTURE.AddORG_STRUCTURERow(row);
            UltraTreeNode node = CreateOrgNode(row);
            (parent == null ? mTree.Nodes : ActiveNode.Nodes).Add(node);
            ActivateAdded(node, OrgRowAdded);
        }

        /// <summary>Deletes the active unit, with its provider ID links; a unit with units below it stays.</summary>
        protected virtual void DeleteRow()
        {
            OrganizationStructure.ORG_STRUCTURERow row = ActiveDatarow as OrganizationStructure.ORG_STRUCTURERow;
            if (row == null)
            {
                return;
            }
            if (ActiveNode.HasNodes)
            {
                MessageBoxCS.Show("'" + ActiveNode.Text + "' has units below it. Delete them first.", "Org structure maintenance");
                return;
            }
            if (MessageBoxCS.Show("Delete '" + ActiveNode.Text + "'?", "Org structure maintenance", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            foreach (OrganizationStructure.ORG_STRUCTURE_X_PROVIDER_IDRow link in row.GetORG_STRUCTURE_X_PROVIDER_IDRows())
            {
                link.Delete();
            }
            row.Delete();
            RemoveActiveNode(OrgRowDeleted);
        }

        /// <summary>Asks the owner whether the active node may be left.</summary>
        protected bool CanLeaveActiveNode()
        {
            if (ActiveNode == null || BeforeNodeActivated == null)
            {
                return true;
            }
            CancelableNodeEventArgs args = new CancelableNodeEventArgs(ActiveNode);
            BeforeNodeActivated(this, args);
            return !args.Cancel;
        }

        /// <summary>Activates a node just added (its row already validated as left) and raises the event.</summary>
        protected void ActivateAdded(UltraTreeNode node, AfterNodeChangedEventHandler added)
        {
            mBlnReloading = true;
            try
            {
                if (node.Parent != null)
                {
                    node.Parent.Expanded = true;
                }
                ActiveNode = node;
            }
            finally
            {
                mBlnReloading = false;
            }
            Activated(node);
            if (added != null)
            {
                added(this, new NodeEventArgs(node));
            }
        }

        /// <summary>Takes the active node out of the tree, leaves no node active and raises the event.</summary>
        protected void RemoveActiveNode(EventHandler deleted)
        {
            UltraTreeNode node = ActiveNode;
            mBlnReloading = true;
            try
            {
                ActiveNode = null;
                if (node.Parent == null)
                {
                    mTree.Nodes.Remove(node);
                }
                else
                {
                    node.Parent.Nodes.Remove(node);
                }
                ActiveNode = null;
                mActiveRow = null;
            }
            finally
            {
                mBlnReloading = false;
            }
            if (deleted != null)
            {
                deleted(this, EventArgs.Empty);
            }
        }

        /// <summary>The node whose Tag names the same record, anywhere below the nodes.</summary>
        protected static UltraTreeNode FindNode(TreeNodesCollection nodes, TreeNodeInfo info)
        {
            foreach (UltraTreeNode node in nodes)
            {
                TreeNodeInfo tag = (TreeNodeInfo)node.Tag;
                if (tag.Identifier == info.Identifier && tag.Key == info.Key)
                {
                    return node;
                }
                UltraTreeNode found = FindNode(node.Nodes, info);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private void AddOrgNodes(TreeNodesCollection nodes, decimal? parentKey)
        {
            IEnumerable<OrganizationStructure.ORG_STRUCTURERow> children = mOrgStructure.ORG_STRUCTURE.Cast<OrganizationStructure.ORG_STRUCTURERow>()
                .Where(r => r.RowState != DataRowState.Deleted && (parentKey == null ? r.IsPARENT_ORG_STRUCTURE_KEYNull()
                    : !r.IsPARENT_ORG_STRUCTURE_KEYNull() && r.PARENT_ORG_STRUCTURE_KEY == parentKey.Value))
                .OrderBy(r => r.IsCODENull() ? string.Empty : r.CODE, StringComparer.OrdinalIgnoreCase);
            foreach (OrganizationStructure.ORG_STRUCTURERow row in children)
            {
                nodes.Add(CreateOrgNode(row));
            }
        }

        private static string OrgNodeText(OrganizationStructure.ORG_STRUCTURERow row)
        {
            string code = row.IsCODENull() ? string.Empty : row.CODE;
            return row.IsDESCRIPTIONNull() || row.DESCRIPTION.Trim().Length == 0 ? code : code + "(" + row.DESCRIPTION + ")";
        }

        private string PathOf(OrganizationStructure.ORG_STRUCTURERow row)
        {
            string path = string.Empty;
            for (OrganizationStructure.ORG_STRUCTURERow r = row; r != null;
                r = r.IsPARENT_ORG_STRUCTURE_KEYNull() ? null : mOrgStructure.ORG_STRUCTURE.FindByORG_STRUCTURE_KEY(r.PARENT_ORG_STRUCTURE_KEY))
            {
                path = "/" + (r.IsCODENull() ? string.Empty : r.CODE) + path;
            }
            return path;
        }

        private void mTree_BeforeActivate(object sender, CancelableNodeEventArgs e)
        {
            if (!mBlnReloading && ActiveNode != null && BeforeNodeActivated != null)
            {
                BeforeNodeActivated(this, e);
            }
        }

        private void mTree_AfterActivate(object sender, NodeEventArgs e)
        {
            if (!mBlnReloading)
            {
                Activated(e.TreeNode);
            }
        }

        private void Activated(UltraTreeNode node)
        {
            mActiveRow = RowOf((TreeNodeInfo)node.Tag);
            OnNodeActivated(new NodeEventArgs(node));
        }
    }
}
