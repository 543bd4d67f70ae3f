using System;
using System.Collections.Generic;

namespace Velneto.RISr2.r2Common.RISShortcuts
{
    /// <summary>
    /// Reads and writes shortcut texts such as "Ctrl+Shift+U", "Shift+Ctrl+Page Down" or "Ctrl++".
    /// </summary>
    public class ShortcutHelper
    {
        private static readonly ShortcutHelper msInstance = new ShortcutHelper();

        private ShortcutHelper()
        {
        }

        /// <summary>
        /// The shared helper.
        /// </summary>
        public static ShortcutHelper getInstance()
        {
            return msInstance;
        }

        /// <summary>
        /// Splits a shortcut text into its modifiers and key; modifiers may come in any order and
        /// case ("CTRL", "Control", "Ctrl").
        /// </summary>
        public void Parse(string shortcut, out bool ctrl, out bool alt, out bool shift, out string key)
        {
            ctrl = alt = shift = false;
            string rest = (shortcut ?? string.Empty).Trim();
            while (true)
            {
                int plus = rest.IndexOf('+');
                if (plus <= 0)
                {
                    break;
                }
                string modifier = rest.Substring(0, plus).Trim().ToUpperInvariant();
                if (modifier == "CTRL" || modifier == "CONTROL")
                {
                    ctrl = true;
                }
                else if (modifier == "ALT")
                {
                    alt = true;
                }
                else if (modifier == "SHIFT")
                {
                    shift = true;
                }
                else
                {
                    break;
                }
                rest = rest.Substring(plus + 1);
            }
            key = rest.Trim().Length == 0 ? rest : rest.Trim();
        }

        /// <summary>
        /// The text of a shortcut: "Ctrl+", "Alt+" and "Shift+" in that order, then the key.
        /// </summary>
        public string Format(bool ctrl, bool alt, bool shift, string key)
        {
            List<string> parts = new List<string>();
            if (ctrl)
            {
                parts.Add("Ctrl");
            }
            if (alt)
            {
                parts.Add("Alt");
            }
            if (shift)
            {
                parts.Add("Shift");
            }
            parts.Add(key ?? string.Empty);
            return string.Join("+", parts.ToArray());
        }

        /// <summary>
        /// The shortcut text in the standard form of <see cref="Format"/>, so that two texts of
        /// the same shortcut compare equal.
        /// </summary>
        public string ConvertToStandardFormat(string shortcut)
        {
            bool ctrl, alt, shift;
            string key;
            Parse(shortcut, out ctrl, out alt, out shift, out key);
            return Format(ctrl, alt, shift, key.Length == 1 ? key.ToUpperInvariant() : key);
        }
    }
}
