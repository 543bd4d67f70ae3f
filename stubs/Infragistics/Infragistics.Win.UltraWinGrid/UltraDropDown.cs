// Part of the stand-in for the Infragistics WinForms controls: the drop-down grids (UltraDropDown, UltraCombo).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Base of the drop-down grids: bound rows whose ValueMember cells are the values and
    /// DisplayMember cells the texts; used as a column's value list.
    /// </summary>
    public abstract class UltraDropDownBase : UltraGridBase, IValueList, IValueListItemsSource
    {
        private string mDisplayMember;
        private string mValueMember;
        private UltraGridRow mSelectedRow;

        /// <summary>
        /// The column shown as the text of a row.
        /// </summary>
        public string DisplayMember
        {
            get { return mDisplayMember; }
            set { mDisplayMember = value; ItemsChanged(); }
        }

        /// <summary>
        /// The column whose value stands for a row.
        /// </summary>
        public string ValueMember
        {
            get { return mValueMember; }
            set { mValueMember = value; ItemsChanged(); }
        }

        /// <summary>
        /// The chosen row, or null.
        /// </summary>
        public virtual UltraGridRow SelectedRow
        {
            get { return mSelectedRow; }
            set
            {
                mSelectedRow = value;
                ActiveRowField = value;
            }
        }

        /// <summary>
        /// The value of row (its ValueMember cell, else its DisplayMember cell, else its first cell).
        /// </summary>
        internal object ValueOf(UltraGridRow row)
        {
            string member = !string.IsNullOrEmpty(mValueMember) ? mValueMember : !string.IsNullOrEmpty(mDisplayMember) ? mDisplayMember : FirstColumnKey(row);
            return !string.IsNullOrEmpty(member) && row.Band.Columns.Exists(member) ? row.Cells[member].Value : row.ListObject;
        }

        /// <summary>
        /// The text of row (its DisplayMember cell, else its ValueMember cell, else its first cell).
        /// </summary>
        internal string TextOf(UltraGridRow row)
        {
            string member = !string.IsNullOrEmpty(mDisplayMember) ? mDisplayMember : !string.IsNullOrEmpty(mValueMember) ? mValueMember : FirstColumnKey(row);
            return !string.IsNullOrEmpty(member) && row.Band.Columns.Exists(member) ? row.Cells[member].Text : Convert.ToString(row.ListObject);
        }

        private static string FirstColumnKey(UltraGridRow row)
        {
            return row.Band.Columns.Count > 0 ? row.Band.Columns[0].Key : null;
        }

        IList<ValueListItem> IValueListItemsSource.GetItems(string ownerKey)
        {
            List<ValueListItem> items = new List<ValueListItem>();
            foreach (UltraGridRow row in Rows)
            {
                items.Add(new ValueListItem(ValueOf(row), TextOf(row)));
            }
            return items;
        }

        internal override void RowsChanged(RowsCollection rows)
        {
            ItemsChanged();
        }

        internal override void InvalidateRow(UltraGridRow row)
        {
            ItemsChanged();
        }

        internal override void RowRemoved(UltraGridRow row)
        {
            base.RowRemoved(row);
            if (mSelectedRow == row)
            {
                mSelectedRow = null;
            }
        }

        /// <summary>
        /// The rows or members changed; the shown items follow.
        /// </summary>
        internal virtual void ItemsChanged()
        {
        }
    }

    /// <summary>
    /// A drop-down grid that is not shown on its own: a column's ValueList, offering its rows.
    /// </summary>
    public class UltraDropDown : UltraDropDownBase
    {
        /// <summary>
        /// Creates the drop-down, hidden.
        /// </summary>
        public UltraDropDown()
        {
            Visible = false;
        }

        /// <summary>
        /// Raised before the list opens; can be cancelled.
        /// </summary>
        public event CancelEventHandler BeforeDropDown;

        /// <summary>
        /// Width of the opened list; 0 for the column's width.
        /// </summary>
        public int DropDownWidth { get; set; }

        internal bool RaiseBeforeDropDown()
        {
            CancelEventArgs e = new CancelEventArgs();
            if (BeforeDropDown != null)
            {
                BeforeDropDown(this, e);
            }
            return !e.Cancel;
        }
    }

    /// <summary>
    /// A combo box whose list is a bound grid: choosing a row makes its ValueMember cell the
    /// Value. With a check state member (CheckedListSettings) each row has a check box and the
    /// Value is the list of the checked rows' values.
    /// </summary>
    public class UltraCombo : UltraDropDownBase
    {
        private readonly ComboBox mComboBox = new ComboBox();
        private readonly TextBox mCheckedText = new TextBox();
        private readonly Button mDropButton = new Button();
        private readonly List<UltraGridRow> mItemRows = new List<UltraGridRow>();
        private readonly CheckedListSettings mCheckedListSettings = new CheckedListSettings();
        private readonly CheckedRowsCollection mCheckedRows;
        private UltraComboStyle mDropDownStyle;
        private bool mFilling;

        /// <summary>
        /// Creates an empty combo.
        /// </summary>
        public UltraCombo()
        {
            mCheckedRows = new CheckedRowsCollection(this);
            mComboBox.Dock = DockStyle.Fill;
            mComboBox.DropDownStyle = ComboBoxStyle.DropDown;
            mComboBox.SelectedIndexChanged += ComboBox_SelectedIndexChanged;
            mComboBox.DropDown += delegate { FillItems(); };
            mCheckedText.ReadOnly = true;
            mCheckedText.Dock = DockStyle.Fill;
            mCheckedText.Visible = false;
            mDropButton.Text = "\u25BC";
            mDropButton.Dock = DockStyle.Right;
            mDropButton.Width = 20;
            mDropButton.Visible = false;
            mDropButton.Click += delegate { ShowCheckList(); };
            Controls.Add(mComboBox);
            Controls.Add(mCheckedText);
            Controls.Add(mDropButton);
            mCheckedListSettings.Changed += delegate { ItemsChanged(); };
            Size = new Size(150, 22);
        }

        /// <summary>
        /// Raised when the chosen row or the checked rows changed.
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// How the rows are checked.
        /// </summary>
        public CheckedListSettings CheckedListSettings
        {
            get { return mCheckedListSettings; }
        }

        /// <summary>
        /// The rows whose check box is ticked.
        /// </summary>
        public CheckedRowsCollection CheckedRows
        {
            get { return mCheckedRows; }
        }

        /// <summary>
        /// Whether text can be typed or only a row chosen.
        /// </summary>
        public UltraComboStyle DropDownStyle
        {
            get { return mDropDownStyle; }
            set
            {
                mDropDownStyle = value;
                mComboBox.DropDownStyle = value == UltraComboStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
                FillItems();
            }
        }

        /// <summary>
        /// The chosen row's value; with check boxes, the list of the checked rows' values.
        /// </summary>
        public object Value
        {
            get
            {
                if (IsCheckedList)
                {
                    List<object> values = new List<object>();
                    foreach (UltraGridRow row in GetCheckedRows())
                    {
                        values.Add(ValueOf(row));
                    }
                    return values;
                }
                return SelectedRow == null ? null : ValueOf(SelectedRow);
            }
            set
            {
                UltraGridRow match = null;
                foreach (UltraGridRow row in Rows)
                {
                    if (GridValues.Equal(ValueOf(row), value))
                    {
                        match = row;
                        break;
                    }
                }
                SelectedRow = match;
            }
        }

        /// <summary>
        /// The chosen row; setting it shows its text.
        /// </summary>
        public override UltraGridRow SelectedRow
        {
            get { return base.SelectedRow; }
            set
            {
                if (value == base.SelectedRow)
                {
                    return;
                }
                base.SelectedRow = value;
                ShowSelection();
                OnValueChanged();
            }
        }

        /// <summary>
        /// The text shown.
        /// </summary>
        public override string Text
        {
            get { return IsCheckedList ? mCheckedText.Text : mComboBox.Text; }
            set { mComboBox.Text = value; }
        }

        private bool IsCheckedList
        {
            get { return !string.IsNullOrEmpty(mCheckedListSettings.CheckStateMember); }
        }

        /// <summary>
        /// The rows whose check state member is true.
        /// </summary>
        internal List<UltraGridRow> GetCheckedRows()
        {
            List<UltraGridRow> rows = new List<UltraGridRow>();
            string member = mCheckedListSettings.CheckStateMember;
            if (string.IsNullOrEmpty(member) || Rows.Count == 0 || !Rows.Band.Columns.Exists(member))
            {
                return rows;
            }
            foreach (UltraGridRow row in Rows)
            {
                object value = row.Cells[member].Value;
                if (value is bool && (bool)value || value is CheckState && (CheckState)value == CheckState.Checked)
                {
                    rows.Add(row);
                }
            }
            return rows;
        }

        internal override void ItemsChanged()
        {
            mComboBox.Visible = !IsCheckedList;
            mCheckedText.Visible = IsCheckedList;
            mDropButton.Visible = IsCheckedList;
            FillItems();
        }

        private void FillItems()
        {
            if (mFilling)
            {
                return;
            }
            mFilling = true;
            try
            {
                mItemRows.Clear();
                mComboBox.BeginUpdate();
                mComboBox.Items.Clear();
                if (DataSource != null && !IsCheckedList)
                {
                    foreach (UltraGridRow row in Rows)
                    {
                        mItemRows.Add(row);
                        mComboBox.Items.Add(TextOf(row));
                    }
                }
                mComboBox.EndUpdate();
            }
            finally
            {
                mFilling = false;
            }
            ShowSelection();
        }

        private void ShowSelection()
        {
            if (mFilling)
            {
                return;
            }
            mFilling = true;
            try
            {
                if (IsCheckedList)
                {
                    List<string> texts = new List<string>();
                    foreach (UltraGridRow row in GetCheckedRows())
                    {
                        texts.Add(TextOf(row));
                    }
                    mCheckedText.Text = string.Join(mCheckedListSettings.ListSeparator ?? ", ", texts.ToArray());
                }
                else
                {
                    int index = SelectedRow == null ? -1 : mItemRows.IndexOf(SelectedRow);
                    mComboBox.SelectedIndex = index;
                    if (index < 0 && mDropDownStyle == UltraComboStyle.DropDownList)
                    {
                        mComboBox.Text = string.Empty;
                    }
                }
            }
            finally
            {
                mFilling = false;
            }
        }

        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mFilling)
            {
                return;
            }
            int index = mComboBox.SelectedIndex;
            SelectedRow = index >= 0 && index < mItemRows.Count ? mItemRows[index] : null;
        }

        /// <summary>
        /// Shows the rows with check boxes below the combo; ticking one sets its check state member.
        /// </summary>
        private void ShowCheckList()
        {
            string member = mCheckedListSettings.CheckStateMember;
            if (!Rows.Band.Columns.Exists(member))
            {
                return;
            }
            CheckedListBox list = new CheckedListBox();
            list.CheckOnClick = mCheckedListSettings.ItemCheckArea == ItemCheckArea.Item;
            List<UltraGridRow> rows = new List<UltraGridRow>(Rows);
            foreach (UltraGridRow row in rows)
            {
                object value = row.Cells[member].Value;
                list.Items.Add(TextOf(row), value is bool && (bool)value);
            }
            list.ItemCheck += delegate(object sender, ItemCheckEventArgs e)
            {
                rows[e.Index].Cells[member].Value = e.NewValue == CheckState.Checked;
                BeginInvoke(new MethodInvoker(delegate
                {
                    ShowSelection();
                    OnValueChanged();
                }));
            };
            list.Size = new Size(Math.Max(Width, 120), Math.Min(200, Math.Max(40, rows.Count * (list.ItemHeight + 2) + 6)));
            ToolStripDropDown popup = new ToolStripDropDown();
            ToolStripControlHost host = new ToolStripControlHost(list);
            host.AutoSize = false;
            host.Size = list.Size;
            popup.Items.Add(host);
            popup.Closed += delegate { popup.Dispose(); };
            popup.Show(this, new Point(0, Height));
            list.Focus();
        }

        private void OnValueChanged()
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// How an UltraCombo checks its rows.
    /// </summary>
    public class CheckedListSettings
    {
        private string mCheckStateMember;

        internal event EventHandler Changed;

        /// <summary>
        /// The (boolean) column holding each row's check state; empty for a single choice.
        /// </summary>
        public string CheckStateMember
        {
            get { return mCheckStateMember; }
            set
            {
                mCheckStateMember = value;
                if (Changed != null)
                {
                    Changed(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// What the combo's value is made of.
        /// </summary>
        public EditorWithComboValueSource EditorValueSource { get; set; }

        /// <summary>
        /// Text between the checked rows' texts.
        /// </summary>
        public string ListSeparator { get; set; }

        /// <summary>
        /// What part of a row toggles its check box.
        /// </summary>
        public ItemCheckArea ItemCheckArea { get; set; }
    }
}
