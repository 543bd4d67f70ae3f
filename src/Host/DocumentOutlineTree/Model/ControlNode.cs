/*
 * Plain data for one outline tree node: its label, the control's string form, its type and icon,
 * and child nodes that form the tree.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Imaging;

namespace Velneto.RISr2.DataWindow.FormDesigner.Host.DocumentOutlineTree.Model
{
    internal class ControlNode
    {
        public string Text { get; set; }
        public string ComponentString { get; set; }
        public Type ControlType { get; set; }
        public BitmapImage IconImage { get; set; }

        public List<ControlNode> Children { get; set; } = new List<ControlNode>();
    }
}
