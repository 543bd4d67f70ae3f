using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.DataWindowBase
{
    /// <summary>
    /// Settings every control of a data window has: whether its text is translated for the user's
    /// language when the data window is shown.
    /// </summary>
    [ProvideProperty("AutoTranslate", typeof(Control))]
    public class CommonProvider : Component, IExtenderProvider
    {
        private readonly List<Control> mNotTranslated = new List<Control>();

        /// <summary>Every control can be left untranslated.</summary>
        public bool CanExtend(object extendee)
        {
            return extendee is Control;
        }

        /// <summary>Whether the control's text is translated.</summary>
        [Category("Appearance"), DefaultValue(true)]
        public bool GetAutoTranslate(Control control)
        {
            return !mNotTranslated.Contains(control);
        }

        /// <summary>Sets whether the control's text is translated.</summary>
        public void SetAutoTranslate(Control control, bool value)
        {
            if (value)
                mNotTranslated.Remove(control);
            else if (!mNotTranslated.Contains(control))
                mNotTranslated.Add(control);
        }
    }
}
