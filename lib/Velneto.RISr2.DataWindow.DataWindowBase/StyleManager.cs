using System.Drawing;

namespace Velneto.RISr2.DataWindow.DataWindowBase
{
    /// <summary>
    /// The look shared by the controls of data windows.
    /// </summary>
    public static class StyleManager
    {
        private static readonly Font msDefaultFont = new Font("Tahoma", 8.25f);

        /// <summary>Font of new labels and controls placed on a data window.</summary>
        public static Font DefaultFont
        {
            get { return msDefaultFont; }
        }
    }
}
