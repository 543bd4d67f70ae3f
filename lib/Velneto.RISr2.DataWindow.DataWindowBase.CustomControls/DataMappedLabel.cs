using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.DataWindowBase.CustomControls
{
    /// <summary>
    /// A label that shows the value of its mapped field, laid out by the field mapping's
    /// DisplayFormat ("{0}" stands for the value).
    /// </summary>
    public class DataMappedLabel : Label
    {
        /// <summary>Creates a label that sizes itself to its text.</summary>
        public DataMappedLabel()
        {
            AutoSize = true;
        }
    }
}
