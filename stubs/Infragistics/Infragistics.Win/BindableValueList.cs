// Part of the stand-in for the Infragistics WinForms controls: a value list filled from a data source.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Infragistics.Win
{
    /// <summary>
    /// A value list whose items come from a bound list (DataView, DataTable, list of objects): the
    /// value member gives each item's value and the display member its text. The items are read
    /// afresh each time they are needed, so changes to the data show at once.
    /// </summary>
    public class BindableValueList : IValueList, IValueListItemsSource
    {
        /// <summary>
        /// The binding context the list is bound through.
        /// </summary>
        public BindingContext BindingContext { get; set; }

        /// <summary>
        /// The list the items come from.
        /// </summary>
        public object DataSource { get; set; }

        /// <summary>
        /// The property shown as the item text.
        /// </summary>
        public string DisplayMember { get; set; }

        /// <summary>
        /// The property stored as the item value. When empty, a property named like the column
        /// that shows the list is used, else the bound table's primary key, else the display member.
        /// </summary>
        public string ValueMember { get; set; }

        /// <summary>
        /// Order of the items.
        /// </summary>
        public ValueListSortStyle SortStyle { get; set; }

        IList<ValueListItem> IValueListItemsSource.GetItems(string ownerKey)
        {
            return ReadItems(DataSource, null, DisplayMember, ValueMember, ownerKey, SortStyle);
        }

        /// <summary>
        /// Reads value/text pairs from a bound list.
        /// </summary>
        internal static IList<ValueListItem> ReadItems(object dataSource, string dataMember, string displayMember, string valueMember, string ownerKey, ValueListSortStyle sortStyle)
        {
            List<ValueListItem> items = new List<ValueListItem>();
            if (dataSource == null)
            {
                return items;
            }
            IList list = ListBindingHelper.GetList(dataSource, dataMember ?? string.Empty) as IList;
            if (list == null)
            {
                return items;
            }
            PropertyDescriptorCollection props = ListBindingHelper.GetListItemProperties(list);
            PropertyDescriptor display = string.IsNullOrEmpty(displayMember) ? null : props.Find(displayMember, true);
            PropertyDescriptor value = string.IsNullOrEmpty(valueMember) ? null : props.Find(valueMember, true);
            if (value == null && string.IsNullOrEmpty(valueMember) && !string.IsNullOrEmpty(ownerKey))
            {
                DataView view = list as DataView;
                value = props.Find(ownerKey, true);
                if (value == null && view != null && view.Table.PrimaryKey.Length == 1)
                {
                    value = props.Find(view.Table.PrimaryKey[0].ColumnName, true);
                }
            }
            if (value == null)
            {
                value = display;
            }
            if (display == null)
            {
                display = value;
            }
            foreach (object row in list)
            {
                object v = value == null ? row : value.GetValue(row);
                object d = display == null ? row : display.GetValue(row);
                items.Add(new ValueListItem(v, d == null || d is DBNull ? string.Empty : d.ToString()));
            }
            if (sortStyle == ValueListSortStyle.Ascending)
            {
                items.Sort((a, b) => string.Compare(a.DisplayText, b.DisplayText, StringComparison.CurrentCultureIgnoreCase));
            }
            return items;
        }
    }
}
