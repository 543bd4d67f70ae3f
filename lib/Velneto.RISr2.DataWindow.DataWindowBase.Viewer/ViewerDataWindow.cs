using System;
using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.DataWindowBase.Viewer
{
    /// <summary>
    /// A data window that only shows its data: when it is first shown, its text boxes turn read-only
    /// and its other inputs are disabled.
    /// </summary>
    public class ViewerDataWindow : DataWindow
    {
        /// <summary>Makes the inputs read-only when the data window is first shown.</summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (DesignMode)
                return;
            RefreshControlCollections();
            foreach (Control loControl in mControlsCachedExcludingLables)
            {
                if (loControl is TextBoxBase)
                    ((TextBoxBase)loControl).ReadOnly = true;
                else if (!(loControl is Panel || loControl is GroupBox || loControl is TabControl || loControl is TabPage))
                    loControl.Enabled = false;
            }
        }
    }
}
