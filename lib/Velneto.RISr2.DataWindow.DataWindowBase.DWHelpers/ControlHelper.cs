using System;
using System.Collections;
using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.DataWindowBase.DWHelpers
{
    /// <summary>
    /// Helpers for walking and clearing control trees.
    /// </summary>
    public static partial class ControlHelper
    {
        /// <summary>
        /// Every control below the given one (children, grandchildren ...), parents before their
        /// children; the control itself is not included.
        /// </summary>
        public static ControlList GetControls(this Control parent)
        {
            ControlList controls = new ControlList();
            AddControls(parent, controls);
            return controls;
        }

        /// <summary>
        /// The first control below the given one with the name, or null.
        /// </summary>
        public static Control FindControlByName(string name, Control parent)
        {
            Control[] found = parent.Controls.Find(name, true);
            return found.Length > 0 ? found[0] : null;
        }

        /// <summary>
        /// Empties the collection and disposes the items it held.
        /// </summary>
        public static void ClearControlsWithDispose(IList items)
        {
            object[] removed = new object[items.Count];
            items.CopyTo(removed, 0);
            items.Clear();
            foreach (object item in removed)
            {
                IDisposable disposable = item as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        private static void AddControls(Control parent, ControlList controls)
        {
            foreach (Control child in parent.Controls)
            {
                controls.Add(child);
                AddControls(child, controls);
            }
        }
    }
}
