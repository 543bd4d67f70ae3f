// Part of the stand-in for the Infragistics WinForms controls: the base of the controls.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win
{
    /// <summary>
    /// Base of the controls: double-buffered, initialised through ISupportInitialize, with a
    /// creation filter that may change the elements the control lays out.
    /// </summary>
    public class UltraControlBase : Control, ISupportInitialize
    {
        private IUIElementCreationFilter mCreationFilter;

        /// <summary>
        /// Creates the control.
        /// </summary>
        public UltraControlBase()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// True between BeginInit and EndInit.
        /// </summary>
        internal bool Initializing { get; private set; }

        /// <summary>
        /// Filter called when the control creates its elements.
        /// </summary>
        public IUIElementCreationFilter CreationFilter
        {
            get { return mCreationFilter; }
            set { mCreationFilter = value; Invalidate(); }
        }

        /// <summary>
        /// Whether application styling applies; kept for the designer, styling is not used.
        /// </summary>
        public bool UseAppStyling { get; set; }

        /// <summary>
        /// Whether operating system themes are used; kept for the designer.
        /// </summary>
        public DefaultableBoolean UseOsThemes { get; set; }

        /// <summary>
        /// Starts the designer's initialisation.
        /// </summary>
        public virtual void BeginInit()
        {
            Initializing = true;
        }

        /// <summary>
        /// Ends the designer's initialisation.
        /// </summary>
        public virtual void EndInit()
        {
            Initializing = false;
        }

        /// <summary>
        /// Runs the creation filter around creating the children of parent: create is skipped when
        /// the filter asks for it.
        /// </summary>
        internal void CreateChildElements(UIElement parent, Action create)
        {
            if (mCreationFilter != null && mCreationFilter.BeforeCreateChildElements(parent))
            {
                return;
            }
            create();
            if (mCreationFilter != null)
            {
                mCreationFilter.AfterCreateChildElements(parent);
            }
        }
    }
}
