using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Navigation.Editor
{
    /// <summary>
    /// Drop-down of the RIS actions (GUI_ACTION) for a navigation or context menu item: the chosen
    /// action's key goes to the item's RisActionKey and its description is the value shown.
    /// </summary>
    public class RisActionValueEditor : UITypeEditor
    {
        /// <summary>The actions are picked from a drop-down list.</summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>Lists the active actions and sets the chosen one on the item; the old value on cancel.</summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService loService = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            PropertyDescriptor loKey = context == null || context.Instance == null ? null : TypeDescriptor.GetProperties(context.Instance)["RisActionKey"];
            if (loService == null || loKey == null)
                return value;
            GuiScreenDetail lds = (GuiScreenDetail)RISDataStore.getInstance().getLookupTable(new GuiScreenDetail().DataSetName);
            ListBox loList = new ListBox();
            loList.DisplayMember = lds.GUI_ACTION.DESCRIPTIONColumn.ColumnName;
            foreach (DataRowView loRow in new DataView(lds.GUI_ACTION, "ACTIVE = 'Y'", "DESCRIPTION", DataViewRowState.CurrentRows))
            {
                loList.Items.Add(loRow);
                if (loRow[lds.GUI_ACTION.GUI_ACTION_KEYColumn.ColumnName].Equals(loKey.GetValue(context.Instance)))
                    loList.SelectedItem = loRow;
            }
            loList.Click += delegate { loService.CloseDropDown(); };
            loService.DropDownControl(loList);
            DataRowView loSelected = loList.SelectedItem as DataRowView;
            if (loSelected == null)
                return value;
            GuiScreenDetail.GUI_ACTIONRow loChosen = (GuiScreenDetail.GUI_ACTIONRow)loSelected.Row;
            loKey.SetValue(context.Instance, loChosen.GUI_ACTION_KEY);
            return loChosen.DESCRIPTION;
        }
    }
}
