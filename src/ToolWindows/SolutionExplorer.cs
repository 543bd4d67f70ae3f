/*
 * Shows the current screen as one root node whose Tag holds the screen, with that screen's
 * explorer items as its children, and turns context-menu commands on those items into work. Open,
 * Open in New Window, Delete and Rename do no work here: they raise events for the owning code to
 * handle. Clone, Revert and File History act directly, through the screen or the MainShell given
 * to SetMainForm. That call must come before any of those three is used. Before the menu opens, it
 * hides the item commands when the root or nothing is selected.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea;
using Velneto.RISr2.DataWindow.FormDesigner.Forms;
using Velneto.RISr2.DataWindow.FormDesigner.Host;
using Velneto.RISr2.r2Common.Controls;

namespace Velneto.RISr2.DataWindow.FormDesigner.ToolWindows
{
    /// <summary>
    /// Lists the items of the current screen (forms, queues, rules ...) under a root node for the
    /// screen, and offers New, Open, Open in New Window, Clone, Rename, Delete, Revert and File History.
    /// </summary>
    public class SolutionExplorer : UserControl
    {
        /// <summary>
        /// Stays null until SetMainForm is called; the Clone, Revert and File History handlers use
        /// it without a null check.
        /// </summary>
        private MainShell mMainShell;

        public System.Windows.Forms.TreeView treeView1;
        public ContextMenuStrip contextMenuStrip1;
        /// <summary>
        /// New gets no click handler in this class, and unlike the other commands it is public.
        /// </summary>
        public ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem openInNewWindowToolStripMenuItem;
        private ToolStripMenuItem cloneToolStripMenuItem;
        private ToolStripMenuItem renameToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripMenuItem revertToolStripMenuItem;
        private ToolStripMenuItem fileHistoryToolStripMenuItem;

        /// <summary>
        /// Raised to delete the node's item; the handler sets the sender's Tag to "failed" when it
        /// could not.
        /// </summary>
        public event TreeNodeMouseClickEventHandler NodeDeleted;

        /// <summary>
        /// Raised to rename the node's item; the sender is a StringBuilder with the new name, which
        /// the handler empties when the rename succeeded.
        /// </summary>
        public event TreeNodeMouseClickEventHandler NodeModified;

        /// <summary>
        /// Raised to open the node's item in a tab.
        /// </summary>
        public event TreeNodeMouseClickEventHandler DoOpen;

        /// <summary>
        /// Raised to open the node's item in the second window.
        /// </summary>
        public event TreeNodeMouseClickEventHandler DoOpenNewWindow;

        public SolutionExplorer()
        {
            treeView1 = new System.Windows.Forms.TreeView();
            contextMenuStrip1 = new ContextMenuStrip();
            newToolStripMenuItem = new ToolStripMenuItem("New");
            openToolStripMenuItem = new ToolStripMenuItem("Open", null, (s, e) => RaiseForSelectedItem(DoOpen));
            openInNewWindowToolStripMenuItem = new ToolStripMenuItem("Open in New Window", null, (s, e) => RaiseForSelectedItem(DoOpenNewWindow));
            cloneToolStripMenuItem = new ToolStripMenuItem("Clone", null, cloneToolStripMenuItem_Click);
            renameToolStripMenuItem = new ToolStripMenuItem("Rename", null, renameToolStripMenuItem_Click);
            deleteToolStripMenuItem = new ToolStripMenuItem("Delete", null, deleteToolStripMenuItem_Click);
            // The Opening handler shows Revert only when an item is selected, so SelectedNode is
            // set by the time this runs.
            revertToolStripMenuItem = new ToolStripMenuItem("Revert", null, (s, e) => mMainShell.RevertFile(treeView1.SelectedNode.Text));
            fileHistoryToolStripMenuItem = new ToolStripMenuItem("File History", null, (s, e) => mMainShell.RevertFileHistory(treeView1.SelectedNode.Text));
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { newToolStripMenuItem, openToolStripMenuItem, openInNewWindowToolStripMenuItem,
                cloneToolStripMenuItem, renameToolStripMenuItem, deleteToolStripMenuItem, revertToolStripMenuItem, fileHistoryToolStripMenuItem });
            contextMenuStrip1.Opening += contextMenuStrip1_Opening;

            treeView1.Dock = DockStyle.Fill;
            // Keeps the selected node highlighted while focus is on the context menu.
            treeView1.HideSelection = false;
            treeView1.Name = "treeView1";
            treeView1.ContextMenuStrip = contextMenuStrip1;
            treeView1.AfterLabelEdit += treeView1_AfterLabelEdit;
            // Selects the node under the pointer for any button, so a right-click aims the menu at
            // it; clicking empty space keeps the earlier selection.
            treeView1.MouseDown += (s, e) => treeView1.SelectedNode = treeView1.GetNodeAt(e.Location) ?? treeView1.SelectedNode;
            Controls.Add(treeView1);
            Name = "SolutionExplorer";
        }

        /// <summary>
        /// The window whose Revert and File History commands the explorer uses.
        /// </summary>
        public void SetMainForm(MainShell mainShell)
        {
            mMainShell = mainShell;
        }

        /// <summary>
        /// Lists the items of the given screen.
        /// </summary>
        public void Show(ContentAreaBase cab)
        {
            // The finally block ends the update even if GetExplorerItems throws, so the tree never
            // stays frozen.
            treeView1.BeginUpdate();
            try
            {
                treeView1.Nodes.Clear();
                TreeNode root = new TreeNode(cab.DisplayName);
                // GetCurrentCab reads the screen back from this Tag.
                root.Tag = cab;
                root.Nodes.AddRange(cab.GetExplorerItems().ToArray());
                treeView1.Nodes.Add(root);
                root.Expand();
            }
            finally
            {
                treeView1.EndUpdate();
            }
        }

        /// <summary>
        /// Lists the items of the given screen at a level of detail.
        /// </summary>
        public void Show(ContentAreaBase cab, decimal level)
        {
            cab.ExplorerLevel = level;
            Show(cab);
        }

        /// <summary>
        /// Removes the item with that name from the list.
        /// </summary>
        public void Remove(string name)
        {
            // Only direct children of the root are searched; the first node whose text matches is
            // removed, and nothing happens when none matches.
            foreach (TreeNode root in treeView1.Nodes)
            {
                foreach (TreeNode node in root.Nodes)
                {
                    if (node.Text == name)
                    {
                        node.Remove();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// The screen whose items are listed.
        /// </summary>
        public ContentAreaBase GetCurrentCab()
        {
            // Returns null for an empty tree, which is the state before Show is first called.
            if (treeView1.Nodes.Count == 0)
            {
                return null;
            }
            return treeView1.Nodes[0].Tag as ContentAreaBase;
        }

        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Level 0 is the root, so on the root, or with nothing selected, only New stays
            // visible.
            bool item = treeView1.SelectedNode != null && treeView1.SelectedNode.Level > 0;
            // Revert and File History are offered only when the screen is a HostControl.
            bool files = GetCurrentCab() is HostControl;
            openToolStripMenuItem.Visible = item;
            openInNewWindowToolStripMenuItem.Visible = item;
            cloneToolStripMenuItem.Visible = item && GetCurrentCab() is IClonableCA;
            renameToolStripMenuItem.Visible = item;
            deleteToolStripMenuItem.Visible = item;
            revertToolStripMenuItem.Visible = item && files;
            fileHistoryToolStripMenuItem.Visible = item && files;
        }

        private void RaiseForSelectedItem(TreeNodeMouseClickEventHandler handler)
        {
            TreeNode node = treeView1.SelectedNode;
            if (handler != null && node != null && node.Level > 0)
            {
                // The handler receives the node as if it had been single left-clicked at 0,0.
                handler(this, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
            }
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = treeView1.SelectedNode;
            ContentAreaBase cab = GetCurrentCab();
            // The screen decides whether deletion is allowed by this key: the node's Tag as a
            // string when the Tag is set, otherwise its text.
            string key = node.Tag != null ? node.Tag.ToString() : node.Text;
            // When there is no handler, or the screen refuses, it returns with no message.
            if (NodeDeleted == null || !cab.DeleteAllowed(key))
            {
                return;
            }
            if (MessageBoxCS.Show("Delete '" + node.Text + "'?", "Vue RIS", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Clears this control's Tag first, so a "failed" mark left by an earlier delete
                // does not carry over.
                Tag = null;
                NodeDeleted(this, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
            }
        }

        private void cloneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ContentAreaBase cab = GetCurrentCab();
            ((IClonableCA)cab).Clone(treeView1.SelectedNode.Text);
            // Rebuilds the tree through the main window so the cloned item is listed.
            mMainShell.RefreshSolutionExplorer(cab);
        }

        private void renameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Label editing is turned on only for this one edit, and the AfterLabelEdit handler
            // turns it off again.
            treeView1.LabelEdit = true;
            treeView1.SelectedNode.BeginEdit();
        }

        private void treeView1_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            treeView1.LabelEdit = false;
            // A null label, which WinForms passes when the edit was cancelled, a blank label, the
            // unchanged text, or a missing handler all cancel the edit and restore the old text.
            if (e.Label == null || e.Label.Trim().Length == 0 || e.Label == e.Node.Text || NodeModified == null)
            {
                e.CancelEdit = true;
                return;
            }
            StringBuilder newName = new StringBuilder(e.Label.Trim());
            try
            {
                NodeModified(newName, new TreeNodeMouseClickEventArgs(e.Node, MouseButtons.Left, 1, 0, 0));
            }
            catch (InvalidProgramException)
            {
                e.CancelEdit = true;
                return;
            }
            // The handler empties the builder when it succeeds. For example, if it leaves "B" in
            // place, Length is 1, the edit is cancelled and the node keeps its old name.
            e.CancelEdit = newName.Length > 0;
        }
    }
}
