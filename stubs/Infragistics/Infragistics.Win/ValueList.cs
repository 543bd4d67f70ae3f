// Part of the stand-in for the Infragistics WinForms controls: value lists that map stored values to display text.
using System;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Shared;

namespace Infragistics.Win
{
    /// <summary>
    /// A list of values with their display text that a grid column or editor can take its choices
    /// from: a ValueList, a BindableValueList, or a drop-down grid.
    /// </summary>
    public interface IValueList
    {
    }

    /// <summary>
    /// Gives the items of a value list; ownerKey is the key of the column or editor that shows it,
    /// used by bound lists that have no value member of their own.
    /// </summary>
    internal interface IValueListItemsSource
    {
        IList<ValueListItem> GetItems(string ownerKey);
    }

    /// <summary>
    /// A fixed list of data values, each with a display text.
    /// </summary>
    public class ValueList : KeyedSubObjectBase, IValueList, IValueListItemsSource
    {
        private readonly ValueListItemsCollection mItems;

        /// <summary>
        /// Creates an empty list.
        /// </summary>
        public ValueList()
        {
            mItems = new ValueListItemsCollection();
        }

        /// <summary>
        /// The items of the list.
        /// </summary>
        public ValueListItemsCollection ValueListItems
        {
            get { return mItems; }
        }

        IList<ValueListItem> IValueListItemsSource.GetItems(string ownerKey)
        {
            List<ValueListItem> items = new List<ValueListItem>();
            foreach (ValueListItem item in mItems)
            {
                items.Add(item);
            }
            return items;
        }
    }

    /// <summary>
    /// One entry of a value list.
    /// </summary>
    public class ValueListItem : SubObjectBase
    {
        private string mDisplayText;

        /// <summary>
        /// Creates an item whose display text is the value's text.
        /// </summary>
        public ValueListItem(object dataValue, string displayText)
        {
            DataValue = dataValue;
            mDisplayText = displayText;
        }

        /// <summary>
        /// The stored value.
        /// </summary>
        public object DataValue { get; set; }

        /// <summary>
        /// The text shown for the value; the value's own text when none was given.
        /// </summary>
        public string DisplayText
        {
            get { return mDisplayText ?? (DataValue == null ? string.Empty : DataValue.ToString()); }
            set { mDisplayText = value; }
        }

        /// <summary>
        /// The display text.
        /// </summary>
        public override string ToString()
        {
            return DisplayText;
        }
    }

    /// <summary>
    /// The items of a ValueList, in order.
    /// </summary>
    public class ValueListItemsCollection : IEnumerable
    {
        private readonly List<ValueListItem> mItems = new List<ValueListItem>();

        /// <summary>
        /// Number of items.
        /// </summary>
        public int Count
        {
            get { return mItems.Count; }
        }

        /// <summary>
        /// The item at index.
        /// </summary>
        public ValueListItem this[int index]
        {
            get { return mItems[index]; }
        }

        /// <summary>
        /// Adds a value shown with the given text.
        /// </summary>
        public ValueListItem Add(object dataValue, string displayText)
        {
            ValueListItem item = new ValueListItem(dataValue, displayText);
            mItems.Add(item);
            return item;
        }

        /// <summary>
        /// Adds a value shown as its own text.
        /// </summary>
        public ValueListItem Add(object dataValue)
        {
            return Add(dataValue, null);
        }

        /// <summary>
        /// Removes every item.
        /// </summary>
        public void Clear()
        {
            mItems.Clear();
        }

        /// <summary>
        /// Removes the item at index.
        /// </summary>
        public void RemoveAt(int index)
        {
            mItems.RemoveAt(index);
        }

        /// <summary>
        /// Enumerates the items.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return new List<ValueListItem>(mItems).GetEnumerator();
        }
    }

    /// <summary>
    /// The value lists of a grid layout, by key.
    /// </summary>
    public class ValueListsCollection : KeyedSubObjectsCollectionBase<ValueList>
    {
        /// <summary>
        /// Adds an empty list under the given key.
        /// </summary>
        public ValueList Add(string key)
        {
            if (Exists(key))
            {
                throw new ArgumentException("A value list with key '" + key + "' already exists.", "key");
            }
            ValueList list = new ValueList();
            list.Key = key;
            mItems.Add(list);
            return list;
        }

        internal void Add(ValueList list)
        {
            mItems.Add(list);
        }

        internal void Clear()
        {
            mItems.Clear();
        }
    }
}
