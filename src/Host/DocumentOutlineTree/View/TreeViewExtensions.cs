/*
 * Extension that expands or collapses every realized item of a WPF TreeView by walking its items
 * recursively. When expanding, a container that has not been generated yet is found by forcing a
 * layout pass; when collapsing, such items are skipped.
 */
using System.Linq;
using System.Windows.Controls;

namespace Velneto.RISr2.DataWindow.FormDesigner.Host.DocumentOutlineTree.View
{
    public static class TreeViewExtensions
    {
        public static void SetExpansion(this TreeView treeView, bool isExpanded)
        {
            // The cast selects the private ItemsControl overload. Without it, the call would bind
            // back to this method and recurse forever.
            SetExpansion((ItemsControl)treeView, isExpanded);
        }

        private static void SetExpansion(ItemsControl parent, bool isExpanded)
        {
            if (parent is TreeViewItem)
            {
                (parent as TreeViewItem).IsExpanded = isExpanded;
            }
            if (parent.HasItems)
            {
                // Select is lazy, so each container is looked up only after the previous sibling's
                // subtree has been handled.
                var children = parent.Items
                    .Cast<object>()
                    .Select(i => GetTreeViewItem(parent, i, isExpanded));

                foreach (var subItem in children)
                    if (subItem != null)
                        SetExpansion(subItem, isExpanded);
            }
        }

        private static TreeViewItem GetTreeViewItem(ItemsControl parent, object item, bool isExpanded)
        {
            if (item is TreeViewItem)
                return item as TreeViewItem;

            var treeViewItem = ContainerFromItem(parent, item);

            if (treeViewItem == null && isExpanded)
            {
                parent.UpdateLayout();
                treeViewItem = ContainerFromItem(parent, item);
            }
            return treeViewItem;
        }

        private static TreeViewItem ContainerFromItem(ItemsControl parent, object item)
        {
            return (TreeViewItem)parent.ItemContainerGenerator.ContainerFromItem(item);
        }
    }
}
