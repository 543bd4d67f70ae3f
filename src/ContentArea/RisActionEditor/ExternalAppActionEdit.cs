using System.Windows.Forms;
using Velneto.RISr2.Datastore.WebReference;
using GUI_ACTIONRow = Velneto.RISr2.Datastore.WebReference.GuiScreenDetail.GUI_ACTIONRow;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.RisActionEditor
{
    /// <summary>
    /// Edits a LaunchExternalApp action: the program the RIS starts and its command line arguments.
    /// </summary>
    public class ExternalAppActionEdit : GenericRISActionForm
    {
        /// <summary>
        /// Results after OK: the parameters, authorization and description.
        /// </summary>
        public string mAction_Param, mAuthorization, mDescription;

        /// <summary>
        /// Result after OK: the icon (null for none).
        /// </summary>
        public byte[] mIcon;

        /// <summary>
        /// A new LaunchExternalApp action.
        /// </summary>
        public ExternalAppActionEdit(GuiScreenDetail dsGuiScreenDetail)
            : this(null, dsGuiScreenDetail)
        {
        }

        /// <summary>
        /// Edits the LaunchExternalApp action of the row.
        /// </summary>
        public ExternalAppActionEdit(GUI_ACTIONRow row, GuiScreenDetail dsGuiScreenDetail)
        {
            AddActionParameter("Application", "Application", new TextBox(), true);
            AddActionParameter("Arguments", "Arguments", new TextBox(), false);
            BuildActionDialog(row, dsGuiScreenDetail, true, false);
        }

        /// <summary>
        /// Copies the dialog's values into the result fields.
        /// </summary>
        protected override void StoreResults()
        {
            mAction_Param = ActionParameters;
            mAuthorization = ActionAuthorization;
            mDescription = ActionDescription;
            mIcon = ActionIcon;
        }
    }
}
