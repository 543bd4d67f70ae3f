using System.Windows.Forms;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using GUI_ACTIONRow = Velneto.RISr2.Datastore.WebReference.GuiScreenDetail.GUI_ACTIONRow;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.RisActionEditor
{
    /// <summary>
    /// Edits a LabelsAndFormsActions action: the document template the RIS prints, and how many copies.
    /// </summary>
    public class LabelsAndFormsActionForm : GenericRISActionForm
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
        /// A new LabelsAndFormsActions action.
        /// </summary>
        public LabelsAndFormsActionForm(GuiScreenDetail dsGuiScreenDetail)
            : this(null, dsGuiScreenDetail)
        {
        }

        /// <summary>
        /// Edits the LabelsAndFormsActions action of the row.
        /// </summary>
        public LabelsAndFormsActionForm(GUI_ACTIONRow row, GuiScreenDetail dsGuiScreenDetail)
        {
            ReportTemplate templates = new ReportTemplate();
            RISDataStore.getInstance().loadLookupTable(templates);
            NumericUpDown copies = new NumericUpDown();
            copies.Minimum = 1;
            copies.Maximum = 99;
            AddActionParameter("Template", "Template", CreateChoice(templates.REPORT_TEMPLATE, templates.REPORT_TEMPLATE.NAMEColumn.ColumnName, null), true);
            AddActionParameter("Copies", "Copies", copies, true);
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
