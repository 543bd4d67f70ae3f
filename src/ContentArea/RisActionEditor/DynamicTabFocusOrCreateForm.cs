using System.IO;
using System.Linq;
using System.Windows.Forms;
using Velneto.RISr2.Datastore.WebReference;
using GUI_ACTIONRow = Velneto.RISr2.Datastore.WebReference.GuiScreenDetail.GUI_ACTIONRow;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.RisActionEditor
{
    /// <summary>
    /// Edits a DynamicTabFocusOrCreate action: the data window container the RIS shows in a tab
    /// of its own, made when the action runs, and the tab's title.
    /// </summary>
    public class DynamicTabFocusOrCreateForm : GenericRISActionForm
    {
        /// <summary>
        /// Results after OK: the parameters, authorization and description.
        /// </summary>
        public string mActionParam, mAuthorization, mDescription;

        /// <summary>
        /// Result after OK: the icon (null for none).
        /// </summary>
        public byte[] mIcon;

        /// <summary>
        /// A new DynamicTabFocusOrCreate action.
        /// </summary>
        public DynamicTabFocusOrCreateForm()
            : this(null, null)
        {
        }

        /// <summary>
        /// Edits the DynamicTabFocusOrCreate action of the row.
        /// </summary>
        public DynamicTabFocusOrCreateForm(GUI_ACTIONRow row, GuiScreenDetail dsGuiScreenDetail)
        {
            // The containers are the "*.dwc.xml" form files of the working folder.
            ComboBox dwcNames = new ComboBox();
            dwcNames.Items.AddRange(Directory.GetFiles(".", "*.dwc.xml").Select(f => Path.GetFileName(f))
                .Select(f => f.Substring(0, f.Length - ".dwc.xml".Length)).OrderBy(f => f).ToArray<object>());
            AddActionParameter("DWCName", "DWC Name", dwcNames, true);
            AddActionParameter("Title", "Title", new TextBox(), false);
            BuildActionDialog(row, dsGuiScreenDetail, true, false);
        }

        /// <summary>
        /// Copies the dialog's values into the result fields.
        /// </summary>
        protected override void StoreResults()
        {
            mActionParam = ActionParameters;
            mAuthorization = ActionAuthorization;
            mDescription = ActionDescription;
            mIcon = ActionIcon;
        }
    }
}
