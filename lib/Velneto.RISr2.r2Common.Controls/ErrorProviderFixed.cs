using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Velneto.RISr2.r2Common.Controls
{
    /// <summary>
    /// An error provider whose icon stands still (no blinking) and for which a null message
    /// clears the error. A control that never had an error is left alone when its error is
    /// cleared or read, so no error icon is added beside it (Mono adds one to the control's
    /// parent for every control it is asked about).
    /// </summary>
    public class ErrorProviderFixed : ErrorProvider
    {
        private readonly Dictionary<Control, string> mErrors = new Dictionary<Control, string>();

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
            if (string.IsNullOrEmpty(value) && !mErrors.ContainsKey(control))
            {
                return;
            }
            mErrors[control] = value ?? string.Empty;
            base.SetError(control, value ?? string.Empty);
        }

        /// <summary>
        /// The message shown beside the control, or an empty string.
        /// </summary>
        public new string GetError(Control control)
        {
            string value;
            return mErrors.TryGetValue(control, out value) ? value : string.Empty;
        }

        /// <summary>
        /// Clears every message.
        /// </summary>
        public new void Clear()
        {
            mErrors.Clear();
            base.Clear();
        }
    }
}
