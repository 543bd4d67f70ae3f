namespace Velneto.RISr2.r2Common.RISShortcuts
{
    /// <summary>
    /// A shortcut of an action within a group, e.g. Ctrl+E for Close in the File group.
    /// </summary>
    public class RISAppShortcut
    {
        /// <summary>
        /// The shortcut given as text ("Ctrl+Shift+U"; empty for an action without one).
        /// </summary>
        public RISAppShortcut(ShortcutsEnums.ShortcutGroup groupName, ShortcutsEnums.ShortcutAction actionName, string shortcut)
        {
            GroupName = groupName;
            ActionName = actionName;
            bool ctrl, alt, shift;
            string key;
            ShortcutHelper.getInstance().Parse(shortcut, out ctrl, out alt, out shift, out key);
            IsCtrl = ctrl;
            IsAlt = alt;
            IsShift = shift;
            Key = key;
        }

        /// <summary>The group.</summary>
        public ShortcutsEnums.ShortcutGroup GroupName { get; private set; }

        /// <summary>The action.</summary>
        public ShortcutsEnums.ShortcutAction ActionName { get; private set; }

        /// <summary>Ctrl is part of the shortcut.</summary>
        public bool IsCtrl { get; private set; }

        /// <summary>Alt is part of the shortcut.</summary>
        public bool IsAlt { get; private set; }

        /// <summary>Shift is part of the shortcut.</summary>
        public bool IsShift { get; private set; }

        /// <summary>The key ("U", "F12", "Page Down"); empty when there is none.</summary>
        public string Key { get; private set; }

        /// <summary>
        /// The shortcut as text; empty when there is no shortcut.
        /// </summary>
        public override string ToString()
        {
            if (!IsCtrl && !IsAlt && !IsShift && string.IsNullOrEmpty(Key))
            {
                return string.Empty;
            }
            return ShortcutHelper.getInstance().Format(IsCtrl, IsAlt, IsShift, Key);
        }
    }
}
