using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.DataWindowBase
{
    /// <summary>
    /// Marks the controls of a data window that must have a value before the data is saved.
    /// </summary>
    [ProvideProperty("IsRequired", typeof(Control))]
    public class ValidationiProvider : Component, IExtenderProvider
    {
        private readonly List<Control> mRequired = new List<Control>();

        /// <summary>Every control can be required.</summary>
        public bool CanExtend(object extendee)
        {
            return extendee is Control && !(extendee is DataWindow);
        }

        /// <summary>Whether the control must have a value.</summary>
        [Category("Validation"), DefaultValue(false)]
        public bool GetIsRequired(Control control)
        {
            return mRequired.Contains(control);
        }

        /// <summary>Sets whether the control must have a value.</summary>
        public void SetIsRequired(Control control, bool value)
        {
            if (!value)
                mRequired.Remove(control);
            else if (!mRequired.Contains(control))
                mRequired.Add(control);
        }

        /// <summary>
        /// Shows or (with an empty text) clears the error of a control, the icon placed to its right
        /// without blinking. A tab page has no place for the icon beside it and gets none.
        /// </summary>
        public static void MySetError(ErrorProvider provider, Control control, string text)
        {
            if (control is TabPage)
            {
                return;
            }
            provider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            provider.SetIconAlignment(control, ErrorIconAlignment.MiddleRight);
            provider.SetError(control, text ?? "");
        }
    }
}
