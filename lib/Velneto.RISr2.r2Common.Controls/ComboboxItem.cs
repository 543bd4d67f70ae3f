using System;

namespace Velneto.RISr2.r2Common.Controls
{
    /// <summary>
    /// A combo box entry carrying a type, shown by its text.
    /// </summary>
    public class ComboboxItem
    {
        /// <summary>The text shown.</summary>
        public string Text { get; set; }

        /// <summary>The type the entry stands for.</summary>
        public Type type { get; set; }

        /// <summary>
        /// The text shown.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }
    }
}
