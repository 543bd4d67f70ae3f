using System.Windows.Forms;

namespace Velneto.RISr2.r2Common.Utils
{
    /// <summary>
    /// Which modifier keys are held down, from the state Windows Forms keeps (this also works
    /// under Mono, which does not tell the left and right Shift keys apart).
    /// </summary>
    public static class Keyboard
    {
        /// <summary>
        /// Virtual key codes.
        /// </summary>
        public enum VirtualKeyStates
        {
            /// <summary>Shift (either).</summary>
            VK_SHIFT = 0x10,
            /// <summary>Ctrl (either).</summary>
            VK_CONTROL = 0x11,
            /// <summary>Alt (either).</summary>
            VK_MENU = 0x12,
            /// <summary>Left Shift.</summary>
            VK_LSHIFT = 0xA0,
            /// <summary>Right Shift.</summary>
            VK_RSHIFT = 0xA1,
            /// <summary>Left Ctrl.</summary>
            VK_LCONTROL = 0xA2,
            /// <summary>Right Ctrl.</summary>
            VK_RCONTROL = 0xA3
        }

        /// <summary>
        /// True while the key is held down.
        /// </summary>
        public static bool IsKeyPressed(VirtualKeyStates key)
        {
            Keys modifiers = Control.ModifierKeys;
            switch (key)
            {
                case VirtualKeyStates.VK_SHIFT:
                case VirtualKeyStates.VK_LSHIFT:
                case VirtualKeyStates.VK_RSHIFT:
                    return (modifiers & Keys.Shift) == Keys.Shift;
                case VirtualKeyStates.VK_CONTROL:
                case VirtualKeyStates.VK_LCONTROL:
                case VirtualKeyStates.VK_RCONTROL:
                    return (modifiers & Keys.Control) == Keys.Control;
                case VirtualKeyStates.VK_MENU:
                    return (modifiers & Keys.Alt) == Keys.Alt;
                default:
                    return false;
            }
        }
    }
}
