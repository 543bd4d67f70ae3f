/*
 * Builds the tree shown in the document outline from a WinForms control hierarchy and reports the
 * selection back. Setting RootNodeControl converts the control and its named descendants into
 * ControlNode objects, each with a label and a toolbox icon converted to a WPF bitmap, and then
 * replaces Nodes. When the tree's selection changes, the selected node's component string is
 * passed to OnTreeItemSelected subscribers.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media.Imaging;
using Velneto.RISr2.DataWindow.FormDesigner.Host.DocumentOutlineTree.Model;
using Velneto.RISr2.DataWindow.FormDesigner.Host.DocumentOutlineTree.ViewModel.BaseModel;
using Velneto.RISr2.DataWindow.FormDesigner.Properties;

namespace Velneto.RISr2.DataWindow.FormDesigner.Host.DocumentOutlineTree.ViewModel
{
    internal class DocumentOutlineViewModel : ViewModelBase
    {
        /// <summary>
        /// Each read converts the resource afresh into a new BitmapImage.
        /// </summary>
        public BitmapImage CollapseAllImage { get { return ConvertWinformsImageToWPFBitmap(Resources.CollapseAllBlue); } }
        public BitmapImage ExpandAllImage { get { return ConvertWinformsImageToWPFBitmap(Resources.ExpandAllBlue); } }

        private Control _rootNodeControl;
        public Control RootNodeControl
        {
            get
            {
                return _rootNodeControl;
            }
            set
            {
                _rootNodeControl = value;
                // Assigning null leaves Nodes as an empty collection.
                Nodes = ConvertWinFormsControlToControlNodes(value);
            }
        }

        private ObservableCollection<ControlNode> _nodes = new ObservableCollection<ControlNode>();
        public ObservableCollection<ControlNode> Nodes
        {
            get { return _nodes; }
            set
            {
                _nodes = value;
                Notify("Nodes");
            }
        }

        public event TreeItemSelectedEventHandler OnTreeItemSelected;
        public delegate void TreeItemSelectedEventHandler(object sender, TreeItemSelectedEventArgs e);
        public void TrvControlTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // NewValue is null when the selection is cleared, and in that case no event is raised.
            var selectedNode = (ControlNode)e.NewValue;
            if (selectedNode != null)
                OnTreeItemSelected?.Invoke(this, new TreeItemSelectedEventArgs(selectedNode.ComponentString));
        }

        public ObservableCollection<ControlNode> ConvertWinFormsControlToControlNodes(Control ctr)
        {
            var controls = new ObservableCollection<ControlNode>();
            // The result holds at most one root node. The root is added even if it has no name,
            // because only descendants are filtered.
            if (ctr != null)
            {
                var node = CreateControlNodeFromControl(ctr);
                GetChildren(ctr, node);
                controls.Add(node);
            }

            return controls;
        }

        private void GetChildren(Control ctr, ControlNode node)
        {
            foreach (Control control in ctr.Controls)
            {
                // Unnamed controls are skipped together with their whole subtree. For example, an
                // unnamed panel holding a named button yields no node for the button either.
                if (control.Name != null && control.Name != string.Empty)
                {
                    var child = CreateControlNodeFromControl(control);
                    GetChildren(control, child);
                    node.Children.Add(child);
                }
            }
        }

        private static ControlNode CreateControlNodeFromControl(Control currentCtr)
        {
            var newNode = new ControlNode
            {
                Text = string.Format("{0} {1}", currentCtr.Name, currentCtr.GetType().Name),
                ComponentString = currentCtr.ToString(),
                ControlType = currentCtr.GetType(),
                IconImage = GetImageForType(currentCtr.GetType())
            };
            return newNode;
        }

        private static BitmapImage GetImageForType(Type controlType)
        {
            var itemDefinition = new ToolboxItem(controlType);
            var toolboxAttribute = TypeDescriptor.GetAttributes(controlType)[typeof(ToolboxBitmapAttribute)] as ToolboxBitmapAttribute;
            // Any exception while getting or converting the toolbox bitmap returns null, so the
            // node is shown without an icon.
            try
            {
                return ConvertWinformsImageToWPFBitmap(toolboxAttribute.GetImage(controlType));
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static BitmapImage ConvertWinformsImageToWPFBitmap(Image winformsImage)
        {
            // The image is turned into encoded bytes, and the BitmapImage loads them from a memory
            // stream between BeginInit and EndInit.
            var imageStream = new System.IO.MemoryStream(ConvertImageToByteArray(winformsImage));
            var wpfImage = new BitmapImage();
            wpfImage.BeginInit();
            wpfImage.StreamSource = imageStream;
            wpfImage.EndInit();
            return wpfImage;
        }

        private static byte[] ConvertImageToByteArray(Image img)
        {
            var converter = new ImageConverter();
            var imageData = (byte[])converter.ConvertTo(img, typeof(byte[]));
            return imageData;
        }
    }

    public class TreeItemSelectedEventArgs : EventArgs
    {
        /// <summary>
        /// Carries the ComponentString of the node the user selected.
        /// </summary>
        public string SelectedComponentString { get; }
        public TreeItemSelectedEventArgs(string selectedComponentString)
        {
            SelectedComponentString = selectedComponentString;
        }
    }
}
