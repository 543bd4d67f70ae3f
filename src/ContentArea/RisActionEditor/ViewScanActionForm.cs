using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using GUI_ACTIONRow = Velneto.RISr2.Datastore.WebReference.GuiScreenDetail.GUI_ACTIONRow;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.RisActionEditor
{
    /// <summary>
    /// Edits a ViewScanAction action: the document type whose scanned documents the RIS shows.
    /// </summary>
    public class ViewScanActionForm : GenericRISActionForm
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
        /// A new ViewScanAction action.
        /// </summary>
        public ViewScanActionForm(GuiScreenDetail dsGuiScreenDetail)
            : this(null, dsGuiScreenDetail)
        {
        }

        /// <summary>
        /// Edits the ViewScanAction action of the row.
        /// </summary>
        public ViewScanActionForm(GUI_ACTIONRow row, GuiScreenDetail dsGuiScreenDetail)
        {
            DocumentType documentTypes = new DocumentType();
            RISDataStore.getInstance().loadLookupTable(documentTypes);
            AddActionParameter("DocumentType", "Document Type", CreateChoice(documentTypes.DOCUMENT_TYPE, documentTypes.DOCUMENT_TYPE.NAMEColumn.ColumnName, null), true);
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
