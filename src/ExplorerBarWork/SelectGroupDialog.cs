using System.Drawing;
using System.Windows.Forms;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;

namespace ExplorerBarWork
{
    /// <summary>
    /// Lists the groups and items of every navigation bar; a group or item dragged from here onto a
    /// bar in editor mode is copied into that bar.
    /// </summary>
    public class SelectGroupDialog : Form
    {
        /// <summary>Fills the list from the data store's navigation bars.</summary>
        public SelectGroupDialog()
        {
            ExplorerBar loBar = new ExplorerBar();
            loBar.Dock = DockStyle.Fill;
            loBar.IsDragDropSource = true;
            loBar.IsInEditorMode = true;
            GuiScreenDetail lds = (GuiScreenDetail)RISDataStore.getInstance().getLookupTable(new GuiScreenDetail().DataSetName);
            loBar.setDataSet(lds);
            NavBarSaveLoad loLoad = new NavBarSaveLoad(loBar.ueBar, true);
            foreach (GuiScreenDetail.GUI_NAV_BARRow loRow in lds.GUI_NAV_BAR)
                loLoad.loadGroups(lds, loRow.GUI_NAV_BAR_KEY, true);
            loLoad.loadItems(lds, -1, true);
            Text = "Import Group or Item";
            Size = new Size(260, 450);
            Controls.Add(loBar);
        }
    }
}
