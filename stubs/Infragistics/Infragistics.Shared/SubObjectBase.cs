// Part of the stand-in for the Infragistics WinForms controls: the shared sub-object base classes.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Shared
{
    /// <summary>
    /// Base of the objects that belong to a control (appearances, settings, items) and carry a Tag.
    /// </summary>
    public abstract class SubObjectBase
    {
        /// <summary>
        /// Any object the program wants to keep with this one.
        /// </summary>
        public object Tag { get; set; }
    }

    /// <summary>
    /// A sub-object that can be found by a string key in its collection.
    /// </summary>
    public abstract class KeyedSubObjectBase : SubObjectBase
    {
        /// <summary>
        /// The key, unique within the owning collection (compared without regard to case).
        /// </summary>
        public virtual string Key { get; set; }

        /// <summary>
        /// The key, so that lists and messages show it.
        /// </summary>
        public override string ToString()
        {
            return Key ?? string.Empty;
        }
    }

    /// <summary>
    /// Describes one property change and the change that caused it, as a chain from the outer
    /// object down to the property that changed.
    /// </summary>
    public class PropChangeInfo
    {
        /// <summary>
        /// Creates the description of a change of property propId, caused by trigger.
        /// </summary>
        public PropChangeInfo(object propId, PropChangeInfo trigger)
        {
            PropId = propId;
            Trigger = trigger;
        }

        /// <summary>
        /// The identifier of the property that changed.
        /// </summary>
        public object PropId { get; private set; }

        /// <summary>
        /// The change one level further down that caused this one, or null.
        /// </summary>
        public PropChangeInfo Trigger { get; private set; }
    }

    /// <summary>
    /// An ordered collection of keyed sub-objects, reachable by index or by key.
    /// </summary>
    public class KeyedSubObjectsCollectionBase<T> : IEnumerable<T>, IEnumerable where T : KeyedSubObjectBase
    {
        /// <summary>
        /// The items in order.
        /// </summary>
        protected readonly List<T> mItems = new List<T>();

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
        public T this[int index]
        {
            get { return mItems[index]; }
        }

        /// <summary>
        /// The item with the given key; throws when there is none.
        /// </summary>
        public T this[string key]
        {
            get
            {
                int index = IndexOf(key);
                if (index < 0)
                {
                    throw new ArgumentException("Key not found: " + key, "key");
                }
                return mItems[index];
            }
        }

        /// <summary>
        /// Index of the item with the given key, or -1.
        /// </summary>
        public int IndexOf(string key)
        {
            for (int i = 0; i < mItems.Count; i++)
            {
                if (string.Equals(mItems[i].Key, key, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Index of the item, or -1.
        /// </summary>
        public int IndexOf(T item)
        {
            return mItems.IndexOf(item);
        }

        /// <summary>
        /// True when an item with the given key is in the collection.
        /// </summary>
        public bool Exists(string key)
        {
            return IndexOf(key) >= 0;
        }

        /// <summary>
        /// True when the item is in the collection.
        /// </summary>
        public bool Contains(T item)
        {
            return mItems.Contains(item);
        }

        /// <summary>
        /// Enumerates the items in order.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            return new List<T>(mItems).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
