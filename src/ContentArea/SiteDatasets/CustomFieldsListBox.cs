using System.Linq;


namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.SiteDatasets
{
    public class CustomFieldsListBox : System.Windows.Forms.ListBox
    {
        /// <summary>
        /// Must be set before any click or reflected command arrives, since the validity check
        /// dereferences it.
        /// </summary>
        public CustomFields frmCustomFields = null;

        /// <summary>
        /// Double-clicks in any mouse button are swallowed, and clicks or reflected commands are
        /// dropped while the current entry is invalid, so the selection stays put.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == gma.System.Windows.UserActivityHook.WM_LBUTTONDBLCLK ||
                    m.Msg == gma.System.Windows.UserActivityHook.WM_MBUTTONDBLCLK ||
                    m.Msg == gma.System.Windows.UserActivityHook.WM_RBUTTONDBLCLK)
            {
                //this prevents the listbox from having a white value and then traversing the list of options to reach 
                // what the user simply double cicks on.
            }
            else if ((m.Msg == gma.System.Windows.UserActivityHook.WM_REFLECT + gma.System.Windows.UserActivityHook.WM_COMMAND ||
                    m.Msg == gma.System.Windows.UserActivityHook.WM_LBUTTONDOWN) && frmCustomFields.IsValid() == false)
            {
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// Fills the list from the bound rows and selects the bound list's current row again, as
        /// the framework does (Mono leaves nothing selected after a row is removed).
        /// </summary>
        protected override void SetItemsCore(System.Collections.IList value)
        {
            base.SetItemsCore(value);
            if (DataManager != null && DataManager.Position < Items.Count)
            {
                SelectedIndex = DataManager.Position;
            }
        }
    }
}
