using System;
using System.Windows.Forms;

namespace Velneto.RISr2.r2Common.Utils
{
    /// <summary>
    /// Reports every key pressed in any window of the application, before the focused control
    /// handles it (an application message filter).
    /// </summary>
    public static class InterceptKeys
    {
        private const int WM_KEYDOWN = 0x100;
        private const int WM_SYSKEYDOWN = 0x104;

        private static KeyFilter msFilter;

        /// <summary>
        /// Raised for each key pressed; the sender is null.
        /// </summary>
        public static event KeyEventHandler GlobalKeyPress;

        /// <summary>
        /// Starts reporting key presses.
        /// </summary>
        public static void InitHook()
        {
            if (msFilter == null)
            {
                msFilter = new KeyFilter();
                Application.AddMessageFilter(msFilter);
            }
        }

        /// <summary>
        /// Stops reporting key presses.
        /// </summary>
        public static void DisposeHook()
        {
            if (msFilter != null)
            {
                Application.RemoveMessageFilter(msFilter);
                msFilter = null;
            }
        }

        private class KeyFilter : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                KeyEventHandler handler = GlobalKeyPress;
                if (handler != null && (m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN))
                {
                    Keys key = (Keys)(m.WParam.ToInt64() & (long)Keys.KeyCode);
                    handler(null, new KeyEventArgs(key | Control.ModifierKeys));
                }
                return false;
            }
        }
    }
}
