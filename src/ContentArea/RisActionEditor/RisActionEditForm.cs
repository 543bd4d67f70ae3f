using System.Windows.Forms;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using GUI_ACTIONRow = Velneto.RISr2.Datastore.WebReference.GuiScreenDetail.GUI_ACTIONRow;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.RisActionEditor
{
    /// <summary>
    /// Edits an OpenWorkList action: the worklist to open and an optional filter on one of its
    /// columns ("&lt;CURRENTUSER&gt;" and "&lt;CURRENTDATE&gt;" are filled in by the RIS).
    /// </summary>
    public class RisActionEditForm : GenericRISActionForm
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
        /// Result after OK: "Y" when the action depends on the status, else "N".
        /// </summary>
        public string mStatusDependant;

        /// <summary>
        /// Result after OK: the overrides of the built-in action are to be removed.
        /// </summary>
        public bool mRemoveOverride;

        /// <summary>
        /// A new OpenWorkList action.
        /// </summary>
        public RisActionEditForm(GuiScreenDetail dsGuiScreenDetail)
            : this(null, dsGuiScreenDetail)
        {
        }

        /// <summary>
        /// Edits the OpenWorkList action of the row.
        /// </summary>
        public RisActionEditForm(GUI_ACTIONRow row, GuiScreenDetail dsGuiScreenDetail)
        {
            WorklistSpec worklists = new WorklistSpec();
            RISDataStore.getInstance().loadLookupTable(worklists);
            AddActionParameter("WorklistName", "Worklist", CreateChoice(worklists.WORKLIST_SPEC, worklists.WORKLIST_SPEC.WORKLIST_NAMEColumn.ColumnName, null), true);
            AddActionParameter("FilterColumnName", "Filter Column", new TextBox(), false);
            AddActionParameter("FilterColumnValue", "Filter Value", new TextBox(), false);
            BuildActionDialog(row, dsGuiScreenDetail, true, true);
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
            mStatusDependant = ActionStatusDependant;
            mRemoveOverride = ActionOverridesRemoved;
        }
    }
}
