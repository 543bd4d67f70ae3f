using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Velneto.RISr2.DataWindow.DataWindowBase;
using Velneto.RISr2.DataWindow.FormDesigner.Host;

namespace Velneto.RISr2.DataWindow.FormDesigner.Toolbox
{
    /// <summary>
    /// The toolbox of the form designer: the kinds of data controls (ControlType) and the layout
    /// controls. A selected tool is placed where the form is clicked next; a double-clicked tool
    /// is added to the selected container at once. With "+ Label" checked, each placed control
    /// gets a label linked to it.
    /// </summary>
    public class Toolbox : UserControl, IToolboxService
    {
        private const string CATEGORY = "Data Window";
        private static readonly Type[] msLayoutTypes = new Type[] { typeof(Label), typeof(Button), typeof(GroupBox), typeof(Panel), typeof(TabControl), typeof(ListBox) };

        private readonly ListBox lstTools = new ListBox();
        private readonly CheckBox chkPlusLabel = new CheckBox();
        private readonly ToolboxItemCollection mItems;
        private IDesignerHost mDesignerHost;
        private Control mLastAdded;

        /// <summary>Creates the toolbox with its tools.</summary>
        public Toolbox()
        {
            chkPlusLabel.Text = "+ Label";
            chkPlusLabel.Dock = DockStyle.Top;
            chkPlusLabel.CheckedChanged += new EventHandler(chkPlusLabel_CheckedChanged);
            lstTools.Dock = DockStyle.Fill;
            lstTools.IntegralHeight = false;
            lstTools.DrawMode = DrawMode.OwnerDrawFixed;
            lstTools.DrawItem += new DrawItemEventHandler(lstTools_DrawItem);
            lstTools.SelectedIndexChanged += new EventHandler(lstTools_SelectedIndexChanged);
            lstTools.DoubleClick += new EventHandler(lstTools_DoubleClick);
            Controls.Add(lstTools);
            Controls.Add(chkPlusLabel);

            ArrayList lrgItems = new ArrayList();
            foreach (ControlType loType in Enum.GetValues(typeof(ControlType)))
            {
                if (HostControl.GetTypeFromEnum(loType) != null)
                    lrgItems.Add(new ControlTypeToolboxItem(loType));
            }
            foreach (Type loType in msLayoutTypes)
                lrgItems.Add(new ToolboxItem(loType));
            Type loNavigationBar = Type.GetType("ExplorerBarWork.ExplorerBar");
            if (loNavigationBar != null)
                lrgItems.Add(new ToolboxItem(loNavigationBar));
            mItems = new ToolboxItemCollection((ToolboxItem[])lrgItems.ToArray(typeof(ToolboxItem)));
            FillList();
        }

        /// <summary>
        /// The designer host of the form being edited; tools are placed on it.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDesignerHost DesignerHost
        {
            get { return mDesignerHost; }
            set
            {
                IComponentChangeService loChanges;
                if (mDesignerHost != null)
                {
                    loChanges = (IComponentChangeService)mDesignerHost.GetService(typeof(IComponentChangeService));
                    if (loChanges != null)
                        loChanges.ComponentAdded -= new ComponentEventHandler(Host_ComponentAdded);
                }
                mDesignerHost = value;
                if (mDesignerHost != null)
                {
                    loChanges = (IComponentChangeService)mDesignerHost.GetService(typeof(IComponentChangeService));
                    if (loChanges != null)
                        loChanges.ComponentAdded += new ComponentEventHandler(Host_ComponentAdded);
                }
            }
        }

        #region List

        /// <summary>Lists the tools: the pointer, the data controls, a separator and the layout controls.</summary>
        private void FillList()
        {
            lstTools.Items.Clear();
            lstTools.Items.Add("Pointer");
            foreach (ToolboxItem loItem in mItems)
            {
                if (!(loItem is ControlTypeToolboxItem) && lstTools.Items[lstTools.Items.Count - 1] is ControlTypeToolboxItem)
                    lstTools.Items.Add(ControlType.Seperator);
                lstTools.Items.Add(loItem);
            }
            lstTools.SelectedIndex = 0;
        }

        private void lstTools_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0)
                return;
            object loItem = lstTools.Items[e.Index];
            if (loItem is ControlType)
            {
                e.Graphics.FillRectangle(SystemBrushes.Window, e.Bounds);
                int liMiddle = e.Bounds.Top + e.Bounds.Height / 2;
                e.Graphics.DrawLine(SystemPens.ControlDark, e.Bounds.Left + 4, liMiddle, e.Bounds.Right - 4, liMiddle);
                return;
            }
            e.DrawBackground();
            string lstrText = loItem is ToolboxItem ? ((ToolboxItem)loItem).DisplayName : loItem.ToString();
            TextRenderer.DrawText(e.Graphics, lstrText, Font, e.Bounds, (e.State & DrawItemState.Selected) != 0 ? SystemColors.HighlightText : ForeColor, TextFormatFlags.VerticalCenter);
            e.DrawFocusRectangle();
        }

        private void lstTools_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstTools.SelectedItem is ControlType)
                lstTools.SelectedIndex = 0;
        }

        private void lstTools_DoubleClick(object sender, EventArgs e)
        {
            ToolboxItem loItem = lstTools.SelectedItem as ToolboxItem;
            IToolboxUser loUser = mDesignerHost == null ? null : mDesignerHost.GetDesigner(mDesignerHost.RootComponent) as IToolboxUser;
            if (loItem != null && loUser != null && loUser.GetToolSupported(loItem))
                loUser.ToolPicked(loItem);
        }

        private void chkPlusLabel_CheckedChanged(object sender, EventArgs e)
        {
            ToolboxUIManagerVS.IsPlusLabelSelected = chkPlusLabel.Checked;
        }

        private void Host_ComponentAdded(object sender, ComponentEventArgs e)
        {
            mLastAdded = e.Component as Control;
        }

        /// <summary>
        /// Puts a label linked to the control 100 pixels to its left, moving the control right
        /// when there is no room.
        /// </summary>
        private void AddLinkedLabel(Control control)
        {
            bool lblnPlusLabel = ToolboxUIManagerVS.IsPlusLabelSelected;
            ToolboxUIManagerVS.IsPlusLabelSelected = false;
            DesignerTransaction loTransaction = mDesignerHost.CreateTransaction("Add Label");
            try
            {
                if (control.Left < 100)
                    TypeDescriptor.GetProperties(control)["Location"].SetValue(control, new Point(100, control.Top));
                Label loLabel = (Label)mDesignerHost.CreateComponent(typeof(Label));
                loLabel.Text = "The Label";
                loLabel.AutoSize = true;
                loLabel.Font = StyleManager.DefaultFont;
                loLabel.Location = new Point(control.Left - 100, control.Top + 2);
                control.Parent.Controls.Add(loLabel);
                PropertyDescriptor loLinkedTo = TypeDescriptor.GetProperties(control)["LinkedTo"];
                if (loLinkedTo != null)
                    loLinkedTo.SetValue(control, loLabel.Name);
                loTransaction.Commit();
            }
            finally
            {
                ToolboxUIManagerVS.IsPlusLabelSelected = lblnPlusLabel;
            }
        }

        #endregion

        #region IToolboxService

        /// <summary>The one category of the toolbox.</summary>
        public CategoryNameCollection CategoryNames
        {
            get { return new CategoryNameCollection(new string[] { CATEGORY }); }
        }

        /// <summary>The selected category; there is only one.</summary>
        public string SelectedCategory
        {
            get { return CATEGORY; }
            set { }
        }

        /// <summary>Creators of tools from other data formats are not used.</summary>
        public void AddCreator(ToolboxItemCreatorCallback creator, string format) { }
        /// <summary>Creators of tools from other data formats are not used.</summary>
        public void AddCreator(ToolboxItemCreatorCallback creator, string format, IDesignerHost host) { }
        /// <summary>Creators of tools from other data formats are not used.</summary>
        public void RemoveCreator(string format) { }
        /// <summary>Creators of tools from other data formats are not used.</summary>
        public void RemoveCreator(string format, IDesignerHost host) { }

        /// <summary>Adds a tool for one form.</summary>
        public void AddLinkedToolboxItem(ToolboxItem toolboxItem, IDesignerHost host)
        {
            AddToolboxItem(toolboxItem);
        }

        /// <summary>Adds a tool for one form.</summary>
        public void AddLinkedToolboxItem(ToolboxItem toolboxItem, string category, IDesignerHost host)
        {
            AddToolboxItem(toolboxItem);
        }

        /// <summary>Adds a tool.</summary>
        public void AddToolboxItem(ToolboxItem toolboxItem)
        {
            if (!lstTools.Items.Contains(toolboxItem))
                lstTools.Items.Add(toolboxItem);
        }

        /// <summary>Adds a tool.</summary>
        public void AddToolboxItem(ToolboxItem toolboxItem, string category)
        {
            AddToolboxItem(toolboxItem);
        }

        /// <summary>Removes a tool.</summary>
        public void RemoveToolboxItem(ToolboxItem toolboxItem)
        {
            lstTools.Items.Remove(toolboxItem);
        }

        /// <summary>Removes a tool.</summary>
        public void RemoveToolboxItem(ToolboxItem toolboxItem, string category)
        {
            RemoveToolboxItem(toolboxItem);
        }

        /// <summary>The tool in a dragged data object, or null.</summary>
        public ToolboxItem DeserializeToolboxItem(object serializedObject)
        {
            IDataObject loData = serializedObject as IDataObject;
            return loData == null ? null : loData.GetData(typeof(ToolboxItem)) as ToolboxItem;
        }

        /// <summary>The tool in a dragged data object, or null.</summary>
        public ToolboxItem DeserializeToolboxItem(object serializedObject, IDesignerHost host)
        {
            return DeserializeToolboxItem(serializedObject);
        }

        /// <summary>A data object carrying the tool, for dragging.</summary>
        public object SerializeToolboxItem(ToolboxItem toolboxItem)
        {
            DataObject loData = new DataObject();
            loData.SetData(typeof(ToolboxItem), toolboxItem);
            return loData;
        }

        /// <summary>The selected tool; null for the pointer.</summary>
        public ToolboxItem GetSelectedToolboxItem()
        {
            return lstTools.SelectedItem as ToolboxItem;
        }

        /// <summary>The selected tool; null for the pointer or another form.</summary>
        public ToolboxItem GetSelectedToolboxItem(IDesignerHost host)
        {
            return host == null || host == mDesignerHost ? GetSelectedToolboxItem() : null;
        }

        /// <summary>Selects a tool; null selects the pointer.</summary>
        public void SetSelectedToolboxItem(ToolboxItem toolboxItem)
        {
            if (toolboxItem == null)
                lstTools.SelectedIndex = 0;
            else
                lstTools.SelectedItem = toolboxItem;
        }

        /// <summary>
        /// Called by the designer once it placed the selected tool: adds the linked label when
        /// "+ Label" is checked, and goes back to the pointer.
        /// </summary>
        public void SelectedToolboxItemUsed()
        {
            Control loPlaced = mLastAdded;
            mLastAdded = null;
            if (ToolboxUIManagerVS.IsPlusLabelSelected && loPlaced != null && !(loPlaced is Label) && loPlaced.Parent != null && mDesignerHost != null)
                AddLinkedLabel(loPlaced);
            SetSelectedToolboxItem(null);
        }

        /// <summary>All tools.</summary>
        public ToolboxItemCollection GetToolboxItems()
        {
            return mItems;
        }

        /// <summary>All tools.</summary>
        public ToolboxItemCollection GetToolboxItems(IDesignerHost host)
        {
            return mItems;
        }

        /// <summary>All tools.</summary>
        public ToolboxItemCollection GetToolboxItems(string category)
        {
            return mItems;
        }

        /// <summary>All tools.</summary>
        public ToolboxItemCollection GetToolboxItems(string category, IDesignerHost host)
        {
            return mItems;
        }

        /// <summary>Whether the data object carries a tool.</summary>
        public bool IsToolboxItem(object serializedObject)
        {
            return DeserializeToolboxItem(serializedObject) != null;
        }

        /// <summary>Whether the data object carries a tool.</summary>
        public bool IsToolboxItem(object serializedObject, IDesignerHost host)
        {
            return IsToolboxItem(serializedObject);
        }

        /// <summary>Whether the data object carries a tool.</summary>
        public bool IsSupported(object serializedObject, IDesignerHost host)
        {
            return IsToolboxItem(serializedObject);
        }

        /// <summary>Whether the data object carries a tool.</summary>
        public bool IsSupported(object serializedObject, ICollection filterAttributes)
        {
            return IsToolboxItem(serializedObject);
        }

        /// <summary>Lists the tools again.</summary>
        void IToolboxService.Refresh()
        {
            FillList();
        }

        /// <summary>Shows a cross over the form while a tool is selected.</summary>
        public bool SetCursor()
        {
            if (GetSelectedToolboxItem() == null)
                return false;
            Cursor.Current = Cursors.Cross;
            return true;
        }

        #endregion
    }
}
