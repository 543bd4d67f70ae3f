/*
 * Code-behind for the outline view: it passes tree selection changes on to mvm, and its collapse
 * and expand buttons call SetExpansion on the tree with false or true.
 */
using System.Windows;
using System.Windows.Controls;
using Velneto.RISr2.DataWindow.FormDesigner.Host.DocumentOutlineTree.View;

namespace Velneto.RISr2.DataWindow.FormDesigner.Host.DocumentOutlineTree
{
    /// <summary>
    /// Interaction logic for DocumentOutlineView.xaml
    /// </summary>
    public partial class DocumentOutlineView : UserControl
    {
        public DocumentOutlineView()
        {
            InitializeComponent();
        }

        private void TrvControlTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // The sender and event args are passed on unchanged, so mvm gets the same event the
            // tree raised.
            mvm.TrvControlTree_SelectedItemChanged(sender, e);
        }

        private void BtnCollapseAll_Click(object sender, RoutedEventArgs e)
        {
            trvControlTree.SetExpansion(false);
        }

        private void BtnExpandAll_Click(object sender, RoutedEventArgs e)
        {
            trvControlTree.SetExpansion(true);
        }
    }
}
