// Part of the stand-in for the Infragistics WinForms controls: the tooltip manager.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolTip
{
    /// <summary>
    /// Shows tooltips with a title for the controls of a containing control.
    /// </summary>
    public class UltraToolTipManager : Component
    {
        private readonly ToolTip mToolTip = new ToolTip();

        /// <summary>
        /// Creates the manager and adds it to container.
        /// </summary>
        public UltraToolTipManager(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
            mToolTip.ShowAlways = true;
        }

        /// <summary>
        /// The control whose child controls get the tooltips.
        /// </summary>
        public Control ContainingControl { get; set; }

        /// <summary>
        /// Sets the tooltip of control; null removes it.
        /// </summary>
        public void SetUltraToolTip(Control control, UltraToolTipInfo info)
        {
            mToolTip.SetToolTip(control, info == null ? null : info.ToolTipText);
            if (info != null && !string.IsNullOrEmpty(info.ToolTipTitle))
            {
                mToolTip.ToolTipTitle = info.ToolTipTitle;
            }
        }

        /// <summary>
        /// Releases the tooltip window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                mToolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// The text and title of one control's tooltip.
    /// </summary>
    public class UltraToolTipInfo
    {
        /// <summary>
        /// Creates a tooltip with the given text and title.
        /// </summary>
        public UltraToolTipInfo(string toolTipText, string toolTipTitle)
        {
            ToolTipText = toolTipText;
            ToolTipTitle = toolTipTitle;
        }

        /// <summary>
        /// The tooltip text.
        /// </summary>
        public string ToolTipText { get; set; }

        /// <summary>
        /// The tooltip title.
        /// </summary>
        public string ToolTipTitle { get; set; }
    }
}
