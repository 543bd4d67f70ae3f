using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using GUI_ACTIONRow = Velneto.RISr2.Datastore.WebReference.GuiScreenDetail.GUI_ACTIONRow;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.RisActionEditor
{
    /// <summary>
    /// Edits a MassSchedulingApplication action: the mass screening group type the RIS's mass
    /// scheduling application opens with. The action has no icon.
    /// </summary>
    public class MassSchedulingApplicationCreationForm : GenericRISActionForm
    {
        /// <summary>
        /// Results after OK: the parameters, authorization and description.
        /// </summary>
        public string mActionParam, mAuthorization, mDescription;

        /// <summary>
        /// A new MassSchedulingApplication action.
        /// </summary>
        public MassSchedulingApplicationCreationForm()
            : this(null, null)
        {
        }

        /// <summary>
        /// Edits the MassSchedulingApplication action of the row.
        /// </summary>
        public MassSchedulingApplicationCreationForm(GUI_ACTIONRow row, GuiScreenDetail dsGuiScreenDetail)
        {
            MassScreeningType types = new MassScreeningType();
            RISDataStore.getInstance().loadLookupTable(types);
            AddActionParameter("ScreeningGroupType", "Screening Group Type", CreateChoice(types.MASS_SCREENING_GROUP_TYPE,
                types.MASS_SCREENING_GROUP_TYPE.DESCRIPTIONColumn.ColumnName, types.MASS_SCREENING_GROUP_TYPE.ACTIVEColumn.ColumnName + " = 'Y'"), true);
            BuildActionDialog(row, dsGuiScreenDetail, false, false);
        }

        /// <summary>
        /// Copies the dialog's values into the result fields.
        /// </summary>
        protected override void StoreResults()
        {
            mActionParam = ActionParameters;
            mAuthorization = ActionAuthorization;
            mDescription = ActionDescription;
        }
    }
}
