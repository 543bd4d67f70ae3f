// Part of the stand-in for the Infragistics WinForms controls: the tree.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
    /// <summary>
    /// A tree of keyed nodes shown in a Windows Forms TreeView. Nodes with the CheckBox style show
    /// a three-state check box (checked, unchecked, indeterminate) as their image; clicking it or
    /// pressing space toggles it and raises AfterCheck, as do changes made in code.
    /// </summary>
    public class UltraTree : UltraControlBase
    {
        private readonly TreeView mTreeView = new TreeView();
        private readonly TreeNodesCollection mNodes;
        private readonly Override mOverride = new Override();

        /// <summary>
        /// Creates an empty tree.
        /// </summary>
        public UltraTree()
        {
            mTreeView.Dock = DockStyle.Fill;
            mTreeView.HideSelection = false;
            mTreeView.ImageList = CreateCheckImages();
            mTreeView.ImageIndex = 0;
            mTreeView.SelectedImageIndex = 0;
            mTreeView.BeforeSelect += TreeView_BeforeSelect;
            mTreeView.AfterSelect += TreeView_AfterSelect;
            mTreeView.NodeMouseClick += TreeView_NodeMouseClick;
            mTreeView.KeyDown += TreeView_KeyDown;
            mTreeView.KeyPress += delegate(object sender, KeyPressEventArgs e) { OnKeyPress(e); };
            mTreeView.KeyUp += delegate(object sender, KeyEventArgs e) { OnKeyUp(e); };
            mTreeView.MouseDown += delegate(object sender, MouseEventArgs e) { OnMouseDown(e); };
            mTreeView.MouseUp += delegate(object sender, MouseEventArgs e) { OnMouseUp(e); };
            mTreeView.MouseMove += delegate(object sender, MouseEventArgs e) { OnMouseMove(e); };
            mTreeView.Click += delegate { OnClick(EventArgs.Empty); };
            mTreeView.DoubleClick += delegate { OnDoubleClick(EventArgs.Empty); };
            Controls.Add(mTreeView);
            mNodes = new TreeNodesCollection(this, null, mTreeView.Nodes);
            mOverride.Changed += delegate { RefreshNodes(mNodes); };
        }

        /// <summary>
        /// Raised after a node's check state changed.
        /// </summary>
        public event AfterNodeChangedEventHandler AfterCheck;

        /// <summary>
        /// Raised before another node becomes active; can be cancelled.
        /// </summary>
        public event BeforeNodeChangedEventHandler BeforeActivate;

        /// <summary>
        /// Raised after another node became active.
        /// </summary>
        public event AfterNodeChangedEventHandler AfterActivate;

        /// <summary>
        /// The top-level nodes.
        /// </summary>
        public TreeNodesCollection Nodes
        {
            get { return mNodes; }
        }

        /// <summary>
        /// Default settings of all nodes.
        /// </summary>
        public Override Override
        {
            get { return mOverride; }
        }

        /// <summary>
        /// The active (selected) node, or null.
        /// </summary>
        public UltraTreeNode ActiveNode
        {
            get { return mTreeView.SelectedNode == null ? null : (UltraTreeNode)mTreeView.SelectedNode.Tag; }
            set { mTreeView.SelectedNode = value == null ? null : value.TreeNode; }
        }

        /// <summary>
        /// The node with the given key anywhere in the tree, or null.
        /// </summary>
        public UltraTreeNode GetNodeByKey(string key)
        {
            return Find(mNodes, key);
        }

        /// <summary>
        /// The node at point (client coordinates), or null.
        /// </summary>
        public UltraTreeNode GetNodeFromPoint(Point point)
        {
            TreeNode node = mTreeView.GetNodeAt(point);
            return node == null ? null : (UltraTreeNode)node.Tag;
        }

        internal void OnAfterCheck(UltraTreeNode node)
        {
            if (AfterCheck != null)
            {
                AfterCheck(this, new NodeEventArgs(node));
            }
        }

        /// <summary>
        /// Applies the settings in effect (style and appearance) to node's TreeView node.
        /// </summary>
        internal void ApplySettings(UltraTreeNode node)
        {
            NodeStyle style = node.Override.NodeStyle != NodeStyle.Default ? node.Override.NodeStyle : mOverride.NodeStyle;
            int image = style == NodeStyle.CheckBox ? 1 + (int)node.CheckedState : 0;
            node.TreeNode.ImageIndex = image;
            node.TreeNode.SelectedImageIndex = image;
            Appearance app = node.Override.HasNodeAppearance && !node.Override.NodeAppearance.BackColor.IsEmpty ? node.Override.NodeAppearance
                : mOverride.HasNodeAppearance ? mOverride.NodeAppearance : null;
            node.TreeNode.BackColor = app == null ? Color.Empty : app.BackColor;
            node.TreeNode.ForeColor = app == null ? Color.Empty : app.ForeColor;
        }

        private void RefreshNodes(TreeNodesCollection nodes)
        {
            foreach (UltraTreeNode node in nodes)
            {
                ApplySettings(node);
                RefreshNodes(node.Nodes);
            }
        }

        private static UltraTreeNode Find(TreeNodesCollection nodes, string key)
        {
            foreach (UltraTreeNode node in nodes)
            {
                if (node.Key == key)
                {
                    return node;
                }
                UltraTreeNode found = Find(node.Nodes, key);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private static ImageList CreateCheckImages()
        {
            ImageList images = new ImageList();
            images.ImageSize = new Size(16, 16);
            images.Images.Add(new Bitmap(16, 16));
            foreach (CheckState state in new CheckState[] { CheckState.Unchecked, CheckState.Checked, CheckState.Indeterminate })
            {
                Bitmap bitmap = new Bitmap(16, 16);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    Rectangle box = new Rectangle(2, 2, 12, 12);
                    g.FillRectangle(state == CheckState.Indeterminate ? Brushes.Gainsboro : Brushes.White, box);
                    g.DrawRectangle(Pens.DimGray, box);
                    if (state == CheckState.Checked)
                    {
                        using (Pen pen = new Pen(Color.Black, 2))
                        {
                            g.DrawLines(pen, new Point[] { new Point(4, 8), new Point(7, 11), new Point(12, 4) });
                        }
                    }
                    else if (state == CheckState.Indeterminate)
                    {
                        g.FillRectangle(Brushes.DimGray, 5, 5, 7, 7);
                    }
                }
                images.Images.Add(bitmap);
            }
            return images;
        }

        private bool IsCheckNode(UltraTreeNode node)
        {
            NodeStyle style = node.Override.NodeStyle != NodeStyle.Default ? node.Override.NodeStyle : mOverride.NodeStyle;
            return style == NodeStyle.CheckBox;
        }

        private void Toggle(UltraTreeNode node)
        {
            node.CheckedState = node.CheckedState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
        }

        private void TreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (BeforeActivate == null)
            {
                return;
            }
            CancelableNodeEventArgs args = new CancelableNodeEventArgs((UltraTreeNode)e.Node.Tag);
            BeforeActivate(this, args);
            e.Cancel = args.Cancel;
        }

        private void TreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (AfterActivate != null && e.Node != null)
            {
                AfterActivate(this, new NodeEventArgs((UltraTreeNode)e.Node.Tag));
            }
        }

        private void TreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            UltraTreeNode node = (UltraTreeNode)e.Node.Tag;
            if (e.Button == MouseButtons.Left && IsCheckNode(node))
            {
                TreeViewHitTestInfo hit = mTreeView.HitTest(e.Location);
                if (hit.Location == TreeViewHitTestLocations.Image)
                {
                    Toggle(node);
                }
            }
        }

        private void TreeView_KeyDown(object sender, KeyEventArgs e)
        {
            OnKeyDown(e);
            if (!e.Handled && e.KeyCode == Keys.Space && ActiveNode != null && IsCheckNode(ActiveNode))
            {
                Toggle(ActiveNode);
                e.Handled = true;
            }
        }
    }

    /// <summary>
    /// A node of the tree: a key, a text, child nodes and, with the CheckBox style, a check state.
    /// </summary>
    public class UltraTreeNode : KeyedSubObjectBase
    {
        private readonly TreeNode mTreeNode;
        private readonly TreeNodesCollection mNodes;
        private readonly Override mOverride = new Override();
        private CheckState mCheckedState;

        /// <summary>
        /// Creates a node with the given key and text.
        /// </summary>
        public UltraTreeNode(string key, string text)
        {
            Key = key;
            mTreeNode = new TreeNode(text);
            mTreeNode.Tag = this;
            mNodes = new TreeNodesCollection(null, this, mTreeNode.Nodes);
            mOverride.Changed += delegate { ApplySettings(); };
        }

        internal TreeNode TreeNode
        {
            get { return mTreeNode; }
        }

        /// <summary>
        /// The tree the node is in, or null.
        /// </summary>
        internal UltraTree Tree
        {
            get
            {
                UltraTreeNode top = this;
                while (top.Parent != null)
                {
                    top = top.Parent;
                }
                return top.Collection == null ? null : top.Collection.Tree;
            }
        }

        /// <summary>
        /// The collection the node is in, or null.
        /// </summary>
        internal TreeNodesCollection Collection { get; set; }

        /// <summary>
        /// The text shown.
        /// </summary>
        public string Text
        {
            get { return mTreeNode.Text; }
            set { mTreeNode.Text = value; }
        }

        /// <summary>
        /// The child nodes.
        /// </summary>
        public TreeNodesCollection Nodes
        {
            get { return mNodes; }
        }

        /// <summary>
        /// The parent node, or null at the top level.
        /// </summary>
        public UltraTreeNode Parent
        {
            get { return Collection == null ? null : Collection.ParentNode; }
        }

        /// <summary>
        /// True when the node has child nodes.
        /// </summary>
        public bool HasNodes
        {
            get { return mNodes.Count > 0; }
        }

        /// <summary>
        /// Settings of this node.
        /// </summary>
        public Override Override
        {
            get { return mOverride; }
        }

        /// <summary>
        /// The check state; setting it raises the tree's AfterCheck.
        /// </summary>
        public CheckState CheckedState
        {
            get { return mCheckedState; }
            set
            {
                if (mCheckedState == value)
                {
                    return;
                }
                mCheckedState = value;
                ApplySettings();
                UltraTree tree = Tree;
                if (tree != null)
                {
                    tree.OnAfterCheck(this);
                }
            }
        }

        /// <summary>
        /// Whether the node is selected.
        /// </summary>
        public bool Selected
        {
            get { return mTreeNode.IsSelected; }
            set
            {
                if (value && mTreeNode.TreeView != null)
                {
                    mTreeNode.TreeView.SelectedNode = mTreeNode;
                }
            }
        }

        /// <summary>
        /// Whether the child nodes are shown.
        /// </summary>
        public bool Expanded
        {
            get { return mTreeNode.IsExpanded; }
            set
            {
                if (value)
                {
                    mTreeNode.Expand();
                }
                else
                {
                    mTreeNode.Collapse();
                }
            }
        }

        /// <summary>
        /// Expands the node and all nodes below it.
        /// </summary>
        public void ExpandAll()
        {
            mTreeNode.ExpandAll();
        }

        /// <summary>
        /// Collapses the node and all nodes below it.
        /// </summary>
        public void CollapseAll()
        {
            mTreeNode.Collapse(false);
        }

        /// <summary>
        /// Scrolls the node into view, expanding its parents.
        /// </summary>
        public void BringIntoView()
        {
            mTreeNode.EnsureVisible();
        }

        /// <summary>
        /// True when a sibling exists at position.
        /// </summary>
        public bool HasSibling(NodePosition position)
        {
            return GetSibling(position) != null;
        }

        /// <summary>
        /// The sibling at position, or null.
        /// </summary>
        public UltraTreeNode GetSibling(NodePosition position)
        {
            if (Collection == null)
            {
                return null;
            }
            int index = Collection.IndexOf(this);
            switch (position)
            {
                case NodePosition.First:
                    return Collection[0];
                case NodePosition.Last:
                    return Collection[Collection.Count - 1];
                case NodePosition.Previous:
                    return index > 0 ? Collection[index - 1] : null;
                default:
                    return index + 1 < Collection.Count ? Collection[index + 1] : null;
            }
        }

        /// <summary>
        /// A copy of the node and its children, not in any tree.
        /// </summary>
        public UltraTreeNode Clone()
        {
            UltraTreeNode copy = new UltraTreeNode(Key, Text);
            copy.Tag = Tag;
            copy.mCheckedState = mCheckedState;
            copy.mOverride.CopyFrom(mOverride);
            foreach (UltraTreeNode child in mNodes)
            {
                copy.mNodes.Add(child.Clone());
            }
            return copy;
        }

        /// <summary>
        /// The text.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }

        internal void ApplySettings()
        {
            UltraTree tree = Tree;
            if (tree != null)
            {
                tree.ApplySettings(this);
            }
        }
    }

    /// <summary>
    /// The child nodes of a tree or node.
    /// </summary>
    public class TreeNodesCollection : IEnumerable<UltraTreeNode>
    {
        private readonly List<UltraTreeNode> mItems = new List<UltraTreeNode>();
        private readonly TreeNodeCollection mTreeNodes;

        internal TreeNodesCollection(UltraTree tree, UltraTreeNode parentNode, TreeNodeCollection treeNodes)
        {
            Tree = tree;
            ParentNode = parentNode;
            mTreeNodes = treeNodes;
        }

        /// <summary>
        /// The tree, for the top-level collection.
        /// </summary>
        internal UltraTree Tree { get; private set; }

        /// <summary>
        /// The node the collection belongs to, or null at the top level.
        /// </summary>
        public UltraTreeNode ParentNode { get; private set; }

        /// <summary>
        /// Number of nodes.
        /// </summary>
        public int Count
        {
            get { return mItems.Count; }
        }

        /// <summary>
        /// The node at index.
        /// </summary>
        public UltraTreeNode this[int index]
        {
            get { return mItems[index]; }
        }

        /// <summary>
        /// The node with the given key; throws when there is none.
        /// </summary>
        public UltraTreeNode this[string key]
        {
            get
            {
                int index = IndexOf(key);
                if (index < 0)
                {
                    throw new ArgumentException("Key not found: " + key, "key");
                }
                return mItems[index];
            }
        }

        /// <summary>
        /// Index of the node with the given key, or -1.
        /// </summary>
        public int IndexOf(string key)
        {
            for (int i = 0; i < mItems.Count; i++)
            {
                if (mItems[i].Key == key)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Index of node, or -1.
        /// </summary>
        public int IndexOf(UltraTreeNode node)
        {
            return mItems.IndexOf(node);
        }

        /// <summary>
        /// Adds a node at the end.
        /// </summary>
        public UltraTreeNode Add(UltraTreeNode node)
        {
            Insert(mItems.Count, node);
            return node;
        }

        /// <summary>
        /// Inserts a node at index.
        /// </summary>
        public void Insert(int index, UltraTreeNode node)
        {
            if (node.Collection != null)
            {
                node.Collection.Remove(node);
            }
            mItems.Insert(index, node);
            mTreeNodes.Insert(index, node.TreeNode);
            node.Collection = this;
            ApplyAll(node);
        }

        /// <summary>
        /// Removes a node.
        /// </summary>
        public void Remove(UltraTreeNode node)
        {
            int index = mItems.IndexOf(node);
            if (index < 0)
            {
                return;
            }
            mItems.RemoveAt(index);
            node.TreeNode.Remove();
            node.Collection = null;
        }

        /// <summary>
        /// Removes every node.
        /// </summary>
        public void Clear()
        {
            foreach (UltraTreeNode node in mItems)
            {
                node.Collection = null;
            }
            mItems.Clear();
            mTreeNodes.Clear();
        }

        /// <summary>
        /// Enumerates the nodes.
        /// </summary>
        public IEnumerator<UltraTreeNode> GetEnumerator()
        {
            return new List<UltraTreeNode>(mItems).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private static void ApplyAll(UltraTreeNode node)
        {
            node.ApplySettings();
            foreach (UltraTreeNode child in node.Nodes)
            {
                ApplyAll(child);
            }
        }
    }

    /// <summary>
    /// Settings of a node, or the defaults of all nodes of a tree.
    /// </summary>
    public class Override
    {
        private Appearance mNodeAppearance;
        private Appearance mActiveNodeAppearance;
        private NodeStyle mNodeStyle;

        internal event EventHandler Changed;

        /// <summary>
        /// Look of the node.
        /// </summary>
        public Appearance NodeAppearance
        {
            get
            {
                if (mNodeAppearance == null)
                {
                    mNodeAppearance = new Appearance();
                    mNodeAppearance.Changed += delegate { OnChanged(); };
                }
                return mNodeAppearance;
            }
        }

        internal bool HasNodeAppearance
        {
            get { return mNodeAppearance != null; }
        }

        /// <summary>
        /// Look of the active node.
        /// </summary>
        public Appearance ActiveNodeAppearance
        {
            get { return mActiveNodeAppearance ?? (mActiveNodeAppearance = new Appearance()); }
            set { mActiveNodeAppearance = value; }
        }

        /// <summary>
        /// How the node is shown; CheckBox adds a check box.
        /// </summary>
        public NodeStyle NodeStyle
        {
            get { return mNodeStyle; }
            set { mNodeStyle = value; OnChanged(); }
        }

        internal void CopyFrom(Override other)
        {
            mNodeStyle = other.mNodeStyle;
            if (other.mNodeAppearance != null)
            {
                NodeAppearance.BackColor = other.mNodeAppearance.BackColor;
                NodeAppearance.ForeColor = other.mNodeAppearance.ForeColor;
            }
        }

        private void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// Arguments of the events about one node.
    /// </summary>
    public class NodeEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the arguments for node.
        /// </summary>
        public NodeEventArgs(UltraTreeNode node)
        {
            TreeNode = node;
        }

        /// <summary>
        /// The node concerned.
        /// </summary>
        public UltraTreeNode TreeNode { get; private set; }
    }

    /// <summary>
    /// Arguments of the cancelable events about one node.
    /// </summary>
    public class CancelableNodeEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Creates the arguments for node.
        /// </summary>
        public CancelableNodeEventArgs(UltraTreeNode node)
        {
            TreeNode = node;
        }

        /// <summary>
        /// The node concerned.
        /// </summary>
        public UltraTreeNode TreeNode { get; private set; }
    }

    /// <summary>
    /// Handler of the events after a node changed.
    /// </summary>
    public delegate void AfterNodeChangedEventHandler(object sender, NodeEventArgs e);

    /// <summary>
    /// Handler of the cancelable events before a node changes.
    /// </summary>
    public delegate void BeforeNodeChangedEventHandler(object sender, CancelableNodeEventArgs e);

    /// <summary>
    /// Position of a sibling.
    /// </summary>
    public enum NodePosition
    {
        First,
        Previous,
        Next,
        Last
    }

    /// <summary>
    /// How a node is shown.
    /// </summary>
    public enum NodeStyle
    {
        Default,
        Standard,
        CheckBox
    }
}
