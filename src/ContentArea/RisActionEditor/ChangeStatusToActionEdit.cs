using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using GUI_ACTIONRow = Velneto.RISr2.Datastore.WebReference.GuiScreenDetail.GUI_ACTIONRow;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.RisActionEditor
{
    /// <summary>
    /// Edits a ChangeStatusTo action: the status the selected item of the RIS is set to.
    /// </summary>
    public class ChangeStatusToActionEdit : GenericRISActionForm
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
        /// A new ChangeStatusTo action.
        /// </summary>
        public ChangeStatusToActionEdit(GuiScreenDetail dsGuiScreenDetail)
            : this(null, dsGuiScreenDetail)
        {
        }

        /// <summary>
        /// Edits the ChangeStatusTo action of the row.
        /// </summary>
        public ChangeStatusToActionEdit(GUI_ACTIONRow row, GuiScreenDetail dsGuiScreenDetail)
        {
            Status statuses = new Status();
            RISDataStore.getInstance().loadLookupTable(statuses);
            AddActionParameter("Status", "Status", CreateChoice(statuses.STATUS, statuses.STATUS.NAMEColumn.ColumnName, null), true);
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
