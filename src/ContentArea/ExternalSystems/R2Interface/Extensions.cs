/*
 * Copies the nodes of an UltraTree node collection into a new list, so they can be used as an
 * IEnumerable of UltraTreeNode.
 */
using Infragistics.Win.UltraWinTree;
using System.Collections.Generic;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ExternalSystems.R2Interface
{
    public static class Extensions
    {
        public static IEnumerable<UltraTreeNode> ToUltraTreeNodeEnumerable(
            this TreeNodesCollection nodesCollection)
        {
            // Later changes to the collection do not alter the returned list.
            List<UltraTreeNode> retList = new List<UltraTreeNode>();
            foreach (UltraTreeNode curItem in nodesCollection)
            {
                retList.Add(curItem);
            }
            return retList;
        }
    }
}
