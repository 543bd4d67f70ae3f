using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Velneto.RISr2.r2Common.Controls
{
    /// <summary>
    /// A tree view that can select several nodes: Ctrl+click toggles a node, Shift+click selects
    /// the visible nodes between the anchor and the clicked node.
    /// </summary>
    public class TreeView : System.Windows.Forms.TreeView
    {
        private readonly List<TreeNode> mSelectedNodes = new List<TreeNode>();
        private readonly Dictionary<TreeNode, Color[]> mOriginalColors = new Dictionary<TreeNode, Color[]>();

        /// <summary>
        /// A single-selection tree.
        /// </summary>
        public TreeView()
        {
            SelectionBackColor = SystemColors.Highlight;
        }

        /// <summary>Single or multiple selection.</summary>
        public TreeViewSelectionMode SelectionMode { get; set; }

        /// <summary>Back colour of the selected nodes.</summary>
        public Color SelectionBackColor { get; set; }

        /// <summary>
        /// The selected nodes, in the order they were selected.
        /// </summary>
        public IList<TreeNode> SelectedNodes
        {
            get
            {
                if (mSelectedNodes.Count == 0 && SelectedNode != null)
                {
                    return new List<TreeNode> { SelectedNode }.AsReadOnly();
                }
                return mSelectedNodes.AsReadOnly();
            }
        }

        /// <summary>
        /// Updates the selection after the node was selected: with Shift, every visible node from
        /// the start node to it; with Ctrl, the node is added or removed; otherwise the node alone.
        /// </summary>
        public void SelectNodesInsideRange(TreeNode start, TreeNode end, TreeViewAction action)
        {
            if (end == null)
            {
                return;
            }
            Keys modifiers = ModifierKeys;
            if (SelectionMode != TreeViewSelectionMode.MultiSelect || action == TreeViewAction.ByKeyboard && modifiers != Keys.Shift)
            {
                ClearSelection();
                Select(end);
                return;
            }
            if ((modifiers & Keys.Control) == Keys.Control)
            {
                if (mSelectedNodes.Contains(end) && mSelectedNodes.Count > 1)
                {
                    Unselect(end);
                }
                else
                {
                    Select(end);
                }
                return;
            }
            ClearSelection();
            if ((modifiers & Keys.Shift) == Keys.Shift && start != null && start.TreeView == this)
            {
                bool forward = start.Bounds.Top <= end.Bounds.Top;
                for (TreeNode node = start; node != null; node = forward ? node.NextVisibleNode : node.PrevVisibleNode)
                {
                    Select(node);
                    if (node == end)
                    {
                        break;
                    }
                }
            }
            Select(end);
        }

        private void Select(TreeNode node)
        {
            if (mSelectedNodes.Contains(node))
            {
                return;
            }
            mSelectedNodes.Add(node);
            mOriginalColors[node] = new Color[] { node.BackColor, node.ForeColor };
            node.BackColor = SelectionBackColor;
            node.ForeColor = SystemColors.HighlightText;
        }

        private void Unselect(TreeNode node)
        {
            mSelectedNodes.Remove(node);
            Color[] colors;
            if (mOriginalColors.TryGetValue(node, out colors))
            {
                node.BackColor = colors[0];
                node.ForeColor = colors[1];
                mOriginalColors.Remove(node);
            }
        }

        private void ClearSelection()
        {
            foreach (TreeNode node in mSelectedNodes.ToArray())
            {
                Unselect(node);
            }
        }
    }
}
