// Stand-in for the global mouse and keyboard hook library (gma.System.Windows): only the window
// message numbers the program compares against.
namespace gma.System.Windows
{
    /// <summary>
    /// Window message numbers of mouse clicks and commands.
    /// </summary>
    public class UserActivityHook
    {
        public const int WM_COMMAND = 0x0111;
        public const int WM_LBUTTONDOWN = 0x0201;
        public const int WM_LBUTTONDBLCLK = 0x0203;
        public const int WM_RBUTTONDBLCLK = 0x0206;
        public const int WM_MBUTTONDBLCLK = 0x0209;
        public const int WM_REFLECT = 0x2000;
    }
}
