using System.Windows.Forms;

namespace Velneto.RISr2.r2Common.Controls
{
    /// <summary>
    /// A tree node that carries a value (a key) besides its text and tag.
    /// </summary>
    public class TreeNodeCS : TreeNode
    {
        /// <summary>The node's value.</summary>
        public string NodeValue { get; set; }
    }
}
