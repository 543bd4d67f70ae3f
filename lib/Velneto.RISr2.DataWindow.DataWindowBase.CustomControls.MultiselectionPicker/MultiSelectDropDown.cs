using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.MultiselectionPicker
{
    /// <summary>
    /// A drop-down list whose entries are checked: the box shows the checked entries' texts, the
    /// drop-down a check list (with Select All / Deselect All buttons if wanted).
    /// </summary>
    public class MultiSelectDropDown : ComboBox
    {
        private readonly CheckedListBox mList = new CheckedListBox();
        private readonly Panel mPanel = new Panel();
        private readonly FlowLayoutPanel mButtons = new FlowLayoutPanel();
        private readonly ToolTip mToolTip = new ToolTip();
        private ToolStripDropDown mDropDown;

        /// <summary>
        /// An empty drop-down.
        /// </summary>
        public MultiSelectDropDown()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            mList.BindingContext = new BindingContext();
            mList.CheckOnClick = true;
            mList.BorderStyle = BorderStyle.None;
            mList.Dock = DockStyle.Fill;
            mList.ItemCheck += new ItemCheckEventHandler(mList_ItemCheck);

            Button selectAll = new Button();
            selectAll.AutoSize = true;
            selectAll.Text = GUIIntercept.ApplyTranslation("Select All");
            selectAll.Click += delegate { SetAllChecked(true); };
            Button deselectAll = new Button();
            deselectAll.AutoSize = true;
            deselectAll.Text = GUIIntercept.ApplyTranslation("Deselect All");
            deselectAll.Click += delegate { SetAllChecked(false); };
            mButtons.Controls.AddRange(new Control[] { selectAll, deselectAll });
            mButtons.Dock = DockStyle.Bottom;
            mButtons.AutoSize = true;
            mButtons.Visible = false;

            mPanel.BorderStyle = BorderStyle.FixedSingle;
            mPanel.Controls.Add(mList);
            mPanel.Controls.Add(mButtons);
        }

        /// <summary>
        /// Raised when an entry is checked or unchecked.
        /// </summary>
        public event ChangeEventHandler OnCheckedChanged;

        /// <summary>The entries (a DataView, list ...).</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new object DataSource
        {
            get { return mList.DataSource; }
            set { mList.DataSource = value; }
        }

        /// <summary>The property or column shown for an entry.</summary>
        [DefaultValue("")]
        public new string DisplayMember
        {
            get { return mList.DisplayMember; }
            set { mList.DisplayMember = value; }
        }

        /// <summary>The property or column holding an entry's value.</summary>
        [DefaultValue("")]
        public new string ValueMember
        {
            get { return mList.ValueMember; }
            set { mList.ValueMember = value; }
        }

        /// <summary>The box's tool tip lists the checked entries.</summary>
        [DefaultValue(false)]
        public bool DisplayToolTip { get; set; }

        /// <summary>The drop-down has Select All and Deselect All buttons.</summary>
        [DefaultValue(false)]
        public bool ShowSelectAllDeselectAllButtons
        {
            get { return mButtons.Visible; }
            set { mButtons.Visible = value; }
        }

        /// <summary>
        /// Empties the drop-down: no entries, nothing checked.
        /// </summary>
        public void Init()
        {
            mList.DataSource = null;
            mList.Items.Clear();
            UpdateText();
        }

        /// <summary>
        /// The checked entries (DataRowViews for a DataView source).
        /// </summary>
        public object[] GetCheckedRows()
        {
            object[] rows = new object[mList.CheckedItems.Count];
            mList.CheckedItems.CopyTo(rows, 0);
            return rows;
        }

        /// <summary>
        /// The index of the entry with the text and value, or -1.
        /// </summary>
        public int GetItemIndexByValueAndDisplay(string display, decimal value)
        {
            for (int i = 0; i < mList.Items.Count; i++)
            {
                object item = mList.Items[i];
                if (mList.GetItemText(item) == display && Convert.ToDecimal(FilterItemOnProperty(item, ValueMember)) == value)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Checks or unchecks the entry at the index.
        /// </summary>
        public void SetItemChecked(int index, bool value)
        {
            if (index >= 0 && index < mList.Items.Count)
            {
                mList.SetItemChecked(index, value);
            }
        }

        /// <summary>
        /// Shows the checked entries' texts in the box.
        /// </summary>
        public void UpdateText()
        {
            UpdateText(-1, CheckState.Indeterminate);
        }

        /// <summary>
        /// Opens the check list instead of the plain list.
        /// </summary>
        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            BeginInvoke(new MethodInvoker(ShowCheckList));
        }

        private void ShowCheckList()
        {
            DroppedDown = false;
            if (mDropDown == null)
            {
                ToolStripControlHost host = new ToolStripControlHost(mPanel);
                host.Margin = Padding.Empty;
                host.Padding = Padding.Empty;
                host.AutoSize = false;
                host.ControlAlign = ContentAlignment.TopLeft;
                mDropDown = new ToolStripDropDown();
                mDropDown.Padding = Padding.Empty;
                mDropDown.Items.Add(host);
                mDropDown.Closed += delegate { UpdateText(); };
            }
            Size size = new Size(Width, Math.Max(DropDownHeight, 60));
            mPanel.Size = size;
            mDropDown.Items[0].Size = size;
            mDropDown.Show(this, new Point(0, Height));
        }

        private void SetAllChecked(bool value)
        {
            for (int i = 0; i < mList.Items.Count; i++)
            {
                mList.SetItemChecked(i, value);
            }
        }

        private void mList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            UpdateText(e.Index, e.NewValue);
            ChangeEventHandler handler = OnCheckedChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void UpdateText(int changedIndex, CheckState changedState)
        {
            List<string> texts = new List<string>();
            for (int i = 0; i < mList.Items.Count; i++)
            {
                bool isChecked = i == changedIndex ? changedState == CheckState.Checked : mList.GetItemChecked(i);
                if (isChecked)
                {
                    texts.Add(mList.GetItemText(mList.Items[i]));
                }
            }
            string text = string.Join(", ", texts.ToArray());
            Items.Clear();
            Items.Add(text);
            SelectedIndex = 0;
            mToolTip.SetToolTip(this, DisplayToolTip ? string.Join(Environment.NewLine, texts.ToArray()) : null);
        }
    }
}
