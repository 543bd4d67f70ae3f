using System.ComponentModel;
using System.Windows.Forms;

namespace Velneto.RISr2.r2Common.Controls
{
    /// <summary>
    /// An error provider whose icon stands still (no blinking) and for which a null message
    /// clears the error.
    /// </summary>
    public class ErrorProviderFixed : ErrorProvider
    {
        /// <summary>
        /// An error provider of the container.
        /// </summary>
        public ErrorProviderFixed(IContainer container)
            : base(container)
        {
            BlinkStyle = ErrorBlinkStyle.NeverBlink;
        }

        /// <summary>
        /// Shows the message beside the control; an empty or null message clears it.
        /// </summary>
        public new void SetError(Control control, string value)
        {
            base.SetError(control, value ?? string.Empty);
        }
    }
}
