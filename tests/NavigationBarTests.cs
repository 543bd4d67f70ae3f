/*
 * Round-trips a navigation bar through the form designer on the server. The test seeds a screen
 * row and an action row, places an ExplorerBar on a new form, and gives the bar a group and an
 * item bound to the action. It then saves the bar and the form, reopens the .dw file, and checks
 * the name, group and action text. Dispose closes every open document without saving, so the next
 * test in the collection starts with an empty main window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using ExplorerBarWork;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.DataWindow.FormDesigner.Host;
using Xunit;

namespace Velneto.RISr2.DataWindow.FormDesigner.Tests
{
    /// <summary>The navigation bar placed on a form in the designer.</summary>
    [Collection("RIS server")]
    public class NavigationBarTests : IDisposable
    {
        public void Dispose()
        {
            TestSupport.MainWindow.CloseAll(false);
        }

        [Fact]
        public void ANavigationBarOnAFormKeepsItsGroupsAndItems()
        {
            // A short random suffix keeps this run's screen name, rows and file apart from any
            // left on the shared server.
            string name = "Nav" + Guid.NewGuid().ToString("N").Substring(0, 6);
            GuiScreenDetail ds = new GuiScreenDetail();
            GuiScreenDetail.GUI_SCREENRow screen = ds.GUI_SCREEN.NewGUI_SCREENRow();
            screen.SCREEN_NAME = name;
            ds.GUI_SCREEN.AddGUI_SCREENRow(screen);
            GuiScreenDetail.GUI_ACTIONRow action = ds.GUI_ACTION.NewGUI_ACTIONRow();
            action.DESCRIPTION = "Open " + name;
            action.SHELL_ACTION = "OpenWorkList";
            action.SYSTEM = "N";
            action.ACTIVE = "Y";
            ds.GUI_ACTION.AddGUI_ACTIONRow(action);
            // The rows go to the server first, because bar.New and RisActionKey below read
            // GUI_SCREEN_KEY and GUI_ACTION_KEY from them after this update.
            RISDataStore.getInstance().updateLookupTable(ds);

            HostControl host = DesignerTests.NewForm("Data Windows", name);
            ExplorerBar bar = (ExplorerBar)DesignerTests.Place(host, "ExplorerBar", new Point(0, 0));
            TypeDescriptor.GetProperties(bar)["NavBarName"].SetValue(bar, name);
            bar.New(screen.GUI_SCREEN_KEY, name);
            NavGroup group = (NavGroup)bar.addGroup("Orders", null).Tag;
            ((NavItem)bar.addItem(group, "Today", null).Tag).RisActionKey = action.GUI_ACTION_KEY;
            // AnswerMessages clicks OK and returns every message text, so the assert also proves
            // no other box appeared.
            Assert.Equal(new[] { "Changes saved." }, TestSupport.AnswerMessages(() => bar.Save(true), "OK"));
            TestSupport.Invoke(TestSupport.MainWindow, "saveToolStripMenuItem_Click", null, EventArgs.Empty);
            TestSupport.Invoke(TestSupport.MainWindow, "closeToolStripMenuItem_Click", null, EventArgs.Empty);

            // Opening the saved file into a fresh HostControl shows the bar came from the .dw
            // file; it must be the only ExplorerBar on the root form.
            TestSupport.MainWindow.DoOpen(new HostControl(), name + ".dw");
            ExplorerBar reopened = ((System.Windows.Forms.Control)TestSupport.MainWindow.CurrentDocumentsHostControl.DesignerHost.RootComponent)
                .Controls.OfType<ExplorerBar>().Single();
            NavItem item = reopened.GetItem("Today");
            Assert.Equal(name, reopened.NavBarName);
            Assert.Equal("Orders", item.UltraItem.Group.Text);
            Assert.Equal("Open " + name, item.RISAction);
        }
    }
}
