using System;

namespace Velneto.RISr2.r2Common.Utils
{
    /// <summary>
    /// A key with its display text, for list and combo boxes: shown by its text and sorted by it.
    /// </summary>
    public class KeyValuePair : IComparable
    {
        /// <summary>The key.</summary>
        public decimal key;

        /// <summary>The display text.</summary>
        public string value;

        /// <summary>
        /// An empty pair.
        /// </summary>
        public KeyValuePair()
        {
        }

        /// <summary>
        /// A pair of key and text.
        /// </summary>
        public KeyValuePair(decimal key, string value)
        {
            this.key = key;
            this.value = value;
        }

        /// <summary>The key.</summary>
        public decimal Key
        {
            get { return key; }
            set { key = value; }
        }

        /// <summary>The display text.</summary>
        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

        /// <summary>
        /// Orders by display text.
        /// </summary>
        public int CompareTo(object obj)
        {
            KeyValuePair other = obj as KeyValuePair;
            return other == null ? 1 : string.Compare(value, other.value, StringComparison.CurrentCulture);
        }

        /// <summary>
        /// The display text.
        /// </summary>
        public override string ToString()
        {
            return value;
        }
    }
}
