using System;
using System.Linq;
using System.Drawing.Design;
using System.ComponentModel;
using Velneto.RISr2.r2Common.Controls;
using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Navigation.Editor
{
    /// <summary>
    /// Modal editor for a context menu item's shortcut that rejects a shortcut already used by
    /// another item on the same menu.
    /// </summary>
    class ContextMenuShortCutSelectorValueEditor : UITypeEditor
    {
        Velneto.RISr2.Datastore.WebReference.GuiScreenDetail mdsGuiScreen = new Velneto.RISr2.Datastore.WebReference.GuiScreenDetail();

        /// <summary>
        /// Sets the mode of the pop-up shortcut selector tool
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Creates the selection object and handles the set value
        /// </summary>
        /// <param name="context">Context of the edit</param>
        /// <param name="provider">Service provider (optional)</param>
        /// <param name="value">Initial value of the editor</param>
        /// <returns></returns>
        public override object EditValue(
            ITypeDescriptorContext context,
            IServiceProvider provider,
            object value)
        {
            
            // A null value is treated as an empty shortcut.
            string shortCut = value == null ? string.Empty : value.ToString();
            if (context.Instance is ExplorerBarWork.ContextMenuItem)
            {
                ExplorerBarWork.ContextMenuItem thisMenu = context.Instance as ExplorerBarWork.ContextMenuItem;


                ContextMenuShortCutSelectorPopup selector = new ContextMenuShortCutSelectorPopup();

                selector.ShortcutKeyString = shortCut;
                selector.SetShortCutKey(shortCut);

                if ((selector.ShowDialog()) == DialogResult.OK)
                {
                    shortCut = selector.ShortcutKeyString;

                    // The lookup table is fetched only while the cached copy has no rows, so later
                    // edits reuse it.
                    if (mdsGuiScreen.GUI_CONTEXT_ITEM.Rows.Count < 1)
                        mdsGuiScreen = Velneto.RISr2.Datastore.RISDataStore.getInstance().getLookupTable(mdsGuiScreen.DataSetName) as Velneto.RISr2.Datastore.WebReference.GuiScreenDetail;

                    // Must uniquely identify GUI_CONTEXT_MENU_KEY and GUI_CONTEXT_ITEM_KEY
                    string strSelect = mdsGuiScreen.GUI_CONTEXT_ITEM.GUI_CONTEXT_MENU_KEYColumn.ColumnName + " = " + thisMenu.Parent_Menu_Key.ToString() + 
                              " AND " + mdsGuiScreen.GUI_CONTEXT_ITEM.GUI_CONTEXT_ITEM_KEYColumn.ColumnName + " <> '" + thisMenu.Key + "'" +
                              " AND Trim(" + mdsGuiScreen.GUI_CONTEXT_ITEM.SHORTCUT_KEYColumn.ColumnName + ") = '" + Velneto.RISr2.UI.Utils.UtilsLib.EscapeChars(shortCut.Trim().ToString()) + "'";

                    Velneto.RISr2.Datastore.WebReference.GuiScreenDetail.GUI_CONTEXT_ITEMRow[] rows =
                        (Velneto.RISr2.Datastore.WebReference.GuiScreenDetail.GUI_CONTEXT_ITEMRow[])mdsGuiScreen.GUI_CONTEXT_ITEM.Select(strSelect);

                    if (rows.Length != 0)
                    {
                        Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show("Shortcut assignments must be unique on each context menu.");
                        // On a duplicate, the incoming value is returned and ShortCutKey keeps its old value.
                        return value;
                    }

                    thisMenu.ShortCutKey = shortCut;
                }
            }
            
            // On cancel, or when the instance is not a context menu item, the incoming value comes
            // back as a string.
            return shortCut;
        }
    }
}
