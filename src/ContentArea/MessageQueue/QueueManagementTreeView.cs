/*
 * Keeps the selected node painted in system highlight colors, including after the tree loses
 * focus; a field remembers that node so the next selection can restore its colors.
 */
using System;
using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.MessageQueue
{
	public class QueueManagementTreeView : System.Windows.Forms.TreeView
	{
        protected override void OnAfterSelect(System.Windows.Forms.TreeViewEventArgs e)
        {
            // Returns the previous node to the tree's own colors; it is null before the first
            // selection.
            if (tn != null)
            {
                tn.BackColor = this.BackColor;
                tn.ForeColor = this.ForeColor;
            }

            tn = e.Node;

            base.OnAfterSelect(e);
        }

        protected override void OnBeforeSelect(System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            e.Node.BackColor = System.Drawing.SystemColors.Highlight;
            e.Node.ForeColor = System.Drawing.SystemColors.HighlightText;

            base.OnBeforeSelect(e);
        }

        protected override void OnGotFocus(System.EventArgs e)
        {
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(System.EventArgs e)
        {
            // Repaints the remembered node so the selection stays visible once focus moves away.
            if (tn != null)
            {
                tn.BackColor = System.Drawing.SystemColors.Highlight;
                tn.ForeColor = System.Drawing.SystemColors.HighlightText;
            }

            base.OnLostFocus(e);
        }

        /// <summary>
        /// Last selected node, replaced after each selection.
        /// </summary>
        private TreeNode tn = null;

        public QueueManagementTreeView()
        {
        }
	}
}
