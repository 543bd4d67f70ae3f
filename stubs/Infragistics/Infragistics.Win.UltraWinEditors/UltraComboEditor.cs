// Part of the stand-in for the Infragistics WinForms controls: the combo editor.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// A drop-down list editor. Its items come from a bound list (DataSource with DisplayMember
    /// and ValueMember) or from Items; Value is the data value of the chosen item. As a grid
    /// column's editor control it gives the column its value list.
    /// </summary>
    public class UltraComboEditor : TextEditorControlBase, IValueList, IValueListItemsSource
    {
        private readonly ComboBox mComboBox = new ComboBox();
        private readonly ValueListItemsCollection mItems = new ValueListItemsCollection();
        private object mDataSource;
        private string mDataMember;
        private string mDisplayMember;
        private string mValueMember;
        private DropDownStyle mDropDownStyle;
        private IList<ValueListItem> mShownItems = new List<ValueListItem>();
        private bool mFilling;
        private IBindingList mBoundList;
        private bool mRefreshQueued;

        /// <summary>
        /// Creates an empty combo editor.
        /// </summary>
        public UltraComboEditor()
        {
            mComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            mComboBox.SelectedIndexChanged += ComboBox_SelectedIndexChanged;
            mComboBox.DropDown += delegate
            {
                if (!RaiseBeforeDropDown())
                {
                    mComboBox.DroppedDown = false;
                    return;
                }
                RefreshItems();
            };
            mComboBox.DropDownClosed += delegate
            {
                if (AfterCloseUp != null)
                {
                    AfterCloseUp(this, EventArgs.Empty);
                }
            };
            EditControl = mComboBox;
            Size = new Size(144, 21);
        }

        /// <summary>
        /// Raised after the list closed.
        /// </summary>
        public event EventHandler AfterCloseUp;

        /// <summary>
        /// Raised before the list opens; can be cancelled.
        /// </summary>
        public event CancelEventHandler BeforeDropDown;

        /// <summary>
        /// Raised when another item is chosen.
        /// </summary>
        public event EventHandler SelectionChanged;

        /// <summary>
        /// Raised when Value changed.
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// The list the items come from.
        /// </summary>
        public object DataSource
        {
            get { return mDataSource; }
            set
            {
                IBindingList oldList = mBoundList;
                if (oldList != null)
                {
                    oldList.ListChanged -= BoundList_ListChanged;
                }
                mDataSource = value;
                mBoundList = value == null ? null : ListBindingHelper.GetList(value, mDataMember ?? string.Empty) as IBindingList;
                if (mBoundList != null)
                {
                    mBoundList.ListChanged += BoundList_ListChanged;
                }
                RefreshItems();
            }
        }

        /// <summary>
        /// The member of DataSource holding the list.
        /// </summary>
        public string DataMember
        {
            get { return mDataMember; }
            set { mDataMember = value; RefreshItems(); }
        }

        /// <summary>
        /// The property shown as item text.
        /// </summary>
        public string DisplayMember
        {
            get { return mDisplayMember; }
            set { mDisplayMember = value; RefreshItems(); }
        }

        /// <summary>
        /// The property giving the item value.
        /// </summary>
        public string ValueMember
        {
            get { return mValueMember; }
            set { mValueMember = value; RefreshItems(); }
        }

        /// <summary>
        /// The items, used when there is no DataSource.
        /// </summary>
        public ValueListItemsCollection Items
        {
            get { return mItems; }
        }

        /// <summary>
        /// Whether text can be typed (DropDown) or only chosen (DropDownList).
        /// </summary>
        public DropDownStyle DropDownStyle
        {
            get { return mDropDownStyle; }
            set
            {
                mDropDownStyle = value;
                mComboBox.DropDownStyle = value == DropDownStyle.DropDown ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            }
        }

        /// <summary>
        /// The data value of the chosen item; null when none is chosen.
        /// </summary>
        [Bindable(true)]
        public object Value
        {
            get
            {
                int index = mComboBox.SelectedIndex;
                return index >= 0 && index < mShownItems.Count ? mShownItems[index].DataValue : null;
            }
            set
            {
                if (mShownItems.Count == 0)
                {
                    RefreshItems();
                }
                object old = Value;
                int index = IndexOfValue(value is DBNull ? null : value);
                mFilling = true;
                try
                {
                    mComboBox.SelectedIndex = index;
                }
                finally
                {
                    mFilling = false;
                }
                if (!ValueEquals(old, Value))
                {
                    OnValueChanged();
                }
            }
        }

        IList<ValueListItem> IValueListItemsSource.GetItems(string ownerKey)
        {
            return ReadItems(ownerKey);
        }

        private IList<ValueListItem> ReadItems(string ownerKey)
        {
            if (mDataSource != null)
            {
                return BindableValueList.ReadItems(mDataSource, mDataMember, mDisplayMember, mValueMember, ownerKey, ValueListSortStyle.None);
            }
            List<ValueListItem> items = new List<ValueListItem>();
            foreach (ValueListItem item in mItems)
            {
                items.Add(item);
            }
            return items;
        }

        private void RefreshItems()
        {
            object value = Value;
            mFilling = true;
            try
            {
                mShownItems = ReadItems(null);
                mComboBox.BeginUpdate();
                mComboBox.Items.Clear();
                foreach (ValueListItem item in mShownItems)
                {
                    mComboBox.Items.Add(item.DisplayText);
                }
                mComboBox.EndUpdate();
                mComboBox.SelectedIndex = IndexOfValue(value);
            }
            finally
            {
                mFilling = false;
            }
        }

        private bool RaiseBeforeDropDown()
        {
            CancelEventArgs e = new CancelEventArgs();
            if (BeforeDropDown != null)
            {
                BeforeDropDown(this, e);
            }
            return !e.Cancel;
        }

        private int IndexOfValue(object value)
        {
            if (value == null)
            {
                return -1;
            }
            for (int i = 0; i < mShownItems.Count; i++)
            {
                if (ValueEquals(mShownItems[i].DataValue, value))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Compares two data values, numbers by value whatever their type.
        /// </summary>
        internal static bool ValueEquals(object a, object b)
        {
            if (a == null || a is DBNull)
            {
                return b == null || b is DBNull;
            }
            if (b == null || b is DBNull)
            {
                return false;
            }
            if (a.Equals(b))
            {
                return true;
            }
            if (a is IConvertible && b is IConvertible && !(a is string) && !(b is string))
            {
                try
                {
                    return Convert.ToDecimal(a) == Convert.ToDecimal(b);
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return string.Equals(a.ToString(), b.ToString());
        }

        private void BoundList_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (mRefreshQueued || mComboBox.DroppedDown)
            {
                return;
            }
            if (IsHandleCreated)
            {
                mRefreshQueued = true;
                BeginInvoke(new MethodInvoker(delegate
                {
                    mRefreshQueued = false;
                    RefreshItems();
                }));
            }
            else
            {
                mShownItems = new List<ValueListItem>();
            }
        }

        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mFilling)
            {
                return;
            }
            if (SelectionChanged != null)
            {
                SelectionChanged(this, EventArgs.Empty);
            }
            OnValueChanged();
        }

        private void OnValueChanged()
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Reads the items again when the editor is shown, in case the list changed meanwhile.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            RefreshItems();
        }
    }
}
