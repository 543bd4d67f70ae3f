/*
 * Exercises the form designer end to end through the shared main window. A form is made through
 * the New link and its name dialog, and controls are placed from the toolbox onto the design
 * surface. Menu handlers and named actions are then called by name through TestSupport, often
 * followed by save, close and reopen to see what the file kept. Properties are set through
 * TypeDescriptor as the property grid would set them, which also reaches DataSet, DataTable and
 * Field, whose values the tests read back from the form's fieldInfoProvider. Form names carry a
 * short Guid part so files from earlier runs don't collide.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Velneto.RISr2.DataWindow.DataWindowBase;
using Velneto.RISr2.DataWindow.FormDesigner.Forms;
using Velneto.RISr2.DataWindow.FormDesigner.Host;
using Xunit;

namespace Velneto.RISr2.DataWindow.FormDesigner.Tests
{
    /// <summary>
    /// Shares the collection with the data store tests so they never run in parallel, since saving
    /// forms and checking mappings may reach the same server.
    /// </summary>
    [Collection("RIS server")]
    public class DesignerTests : IDisposable
    {
        /// <summary>Closes the tabs the test opened, dropping their changes.</summary>
        public void Dispose()
        {
            TestSupport.MainWindow.CloseAll(false);
        }

        /// <summary>
        /// Makes a new form on the screen ("Data Windows" or "DW Containers") through the main
        /// window's New link and its name dialog; returns the designer tab's host.
        /// </summary>
        internal static HostControl NewForm(string screen, string name)
        {
            MainShell shell = TestSupport.MainWindow;
            TestSupport.OpenScreen(screen);
            Exception refused = null;
            // The link handler is called directly with the shell as sender, and the callback
            // receives each modal form it opens.
            TestSupport.WhileDialogsOpen(() => TestSupport.Invoke(shell, "linkLabel1_LinkClicked", shell, new LinkLabelLinkClickedEventArgs(null)), form =>
            {
                FrmNewDataWindow dialog = (FrmNewDataWindow)form;
                // An exception thrown inside the callback would leave the dialog open. So any
                // failure is caught, the dialog is cancelled to end its modal loop, and the
                // exception is rethrown once the dialog has closed.
                try
                {
                    // The name is checked first so that a name the dialog rejects fails the test
                    // instead of being typed in.
                    Assert.True(dialog.isValidClassname(name));
                    dialog.input.Text = name;
                    TestSupport.Find<Button>(dialog, "btnOK").PerformClick();
                }
                catch (Exception e)
                {
                    refused = e;
                    TestSupport.Find<Button>(dialog, "btnCancel").PerformClick();
                }
                return true;
            });
            if (refused != null)
            {
                throw refused;
            }
            // The new form's designer tab becomes the current document.
            return shell.CurrentDocumentsHostControl;
        }

        private static void Menu(string handler)
        {
            // Calls a private click handler by name with a null sender and empty arguments, as a
            // menu click would.
            TestSupport.Invoke(TestSupport.MainWindow, handler, null, EventArgs.Empty);
        }

        internal static Control Place(HostControl host, string tool, Point location)
        {
            // CreateComponents with the designer host makes the control a sited, named component
            // of that host rather than a bare control.
            ToolboxItem item = TestSupport.MainWindow.toolbox1.GetToolboxItems().Cast<ToolboxItem>().First(i => i.DisplayName == tool);
            Control control = (Control)item.CreateComponents(host.DesignerHost)[0];
            ((Control)host.DesignerHost.RootComponent).Controls.Add(control);
            // Location is set through the property descriptor, not by direct assignment, so the
            // designer's change notifications fire.
            TypeDescriptor.GetProperties(control)["Location"].SetValue(control, location);
            return control;
        }

        private static void Set(object component, string property, object value)
        {
            // On a sited component this raises the designer's component-change notifications,
            // which a direct assignment skips.
            TypeDescriptor.GetProperties(component)[property].SetValue(component, value);
        }

        [Fact]
        public void ANewFormIsDesignedSavedAndReopenedWithItsControlsAndMapping()
        {
            string name = "Form" + Guid.NewGuid().ToString("N").Substring(0, 6);
            HostControl host = NewForm("Data Windows", name);
            // The text box ends at (120, 20) with size 160x20 and is mapped to
            // ApplicationUser.APPLICATION_USER.USERID.
            Control textBox = Place(host, "TextBox", new Point(120, 20));
            Set(textBox, "Size", new Size(160, 20));
            Set(textBox, "DataSet", "ApplicationUser");
            Set(textBox, "DataTable", "APPLICATION_USER");
            Set(textBox, "Field", "USERID");
            Place(host, "Label", new Point(10, 22)).Text = "User";

            Menu("saveToolStripMenuItem_Click");
            Menu("closeToolStripMenuItem_Click");
            // Reopening builds a new root DataWindow in a fresh host, so the saved controls are
            // looked up again by Name.
            TestSupport.MainWindow.DoOpen(new HostControl(), name + ".dw");
            DataWindowBase.DataWindow form = (DataWindowBase.DataWindow)TestSupport.MainWindow.CurrentDocumentsHostControl.DesignerHost.RootComponent;

            Control reopened = form.Controls[textBox.Name];
            Assert.Equal(2, form.Controls.Count);
            // Location plus Size must come back as the single rectangle (120, 20, 160, 20).
            Assert.Equal(new Rectangle(120, 20, 160, 20), reopened.Bounds);
            Assert.Equal("ApplicationUser.APPLICATION_USER.USERID", form.fieldInfoProvider.GetDataSet(reopened) + "." + form.fieldInfoProvider.GetDataTable(reopened) + "." + form.fieldInfoProvider.GetField(reopened));
            Assert.Contains(form.Controls.Cast<Control>(), c => c is Label && c.Text == "User");
        }

        [Fact]
        public void ViewMappingWithNoFormOpenReportsTheMappingErrorsOfEveryForm()
        {
            string name = "Unmapped" + Guid.NewGuid().ToString("N").Substring(0, 6);
            Place(NewForm("Data Windows", name), "TextBox", new Point(10, 10));
            Menu("saveToolStripMenuItem_Click");
            Menu("closeToolStripMenuItem_Click");

            // With no form open, the mapping report covers every saved form. The pattern expects
            // the form's header, then a TextBox line marked <Not Mapped>; [^\n]* keeps the match
            // within that line.
            Menu("viewMappingToolStripMenuItem_Click");

            Assert.Matches("DataWindow: " + name + @"\s+TextBox[^\n]*<Not Mapped>", TestSupport.MainWindow.OutputWindow.RichTextBox.Text);
        }

        private static void Action(string text)
        {
            // PerformAction is called with the action's text, for example "Lefts" or "Undo".
            TestSupport.Invoke(TestSupport.MainWindow, "PerformAction", text);
        }

        private static ISelectionService Selection(HostControl host)
        {
            return (ISelectionService)host.DesignerHost.GetService(typeof(ISelectionService));
        }

        private static Control Named(HostControl host, string name)
        {
            // Tests look controls up by name after Undo, Redo or reopening rather than reusing the
            // references they held.
            return ((Control)host.DesignerHost.RootComponent).Controls[name];
        }

        [Fact]
        public void TheEditCommandsArrangeCopyAndUndoControls()
        {
            HostControl host = NewForm("Data Windows", "Edit" + Guid.NewGuid().ToString("N").Substring(0, 6));
            Control first = Place(host, "TextBox", new Point(10, 10));
            Control second = Place(host, "TextBox", new Point(40, 60));
            Control third = Place(host, "TextBox", new Point(70, 150));
            // The three boxes start at tops 10, 60 and 150. Lefts moves them all to the first
            // box's Left, and equal spacing leaves the end boxes in place while moving the middle
            // one to (10 + 150) / 2 = 80, so both gaps are equal for boxes of the same height.
            Selection(host).SetSelectedComponents(new[] { first, second, third });
            Action("Lefts");
            Action("VerticalSpacingEqual");
            Assert.All(new[] { second, third }, c => Assert.Equal(first.Left, c.Left));
            Assert.Equal(second.Top - first.Bottom, third.Top - second.Bottom);

            // Undo reverses only the spacing step, putting the middle box back at 60, and Redo
            // returns it to 80.
            Action("Undo");
            Assert.Equal(60, Named(host, second.Name).Top);
            Action("Redo");
            Assert.Equal(80, Named(host, second.Name).Top);

            Control root = (Control)host.DesignerHost.RootComponent;
            Selection(host).SetSelectedComponents(new[] { Named(host, third.Name) });
            Action("Bring To Front");
            // Child index 0 is the front of the z-order.
            Assert.Equal(0, root.Controls.GetChildIndex(Named(host, third.Name)));
            Action("Copy");
            Action("Paste");
            // The test expects Paste to leave the copy selected, so Delete brings the count back
            // to three, as Select All then confirms.
            Assert.Equal(4, root.Controls.Count);
            Action("Delete");
            Action("Select All");
            Assert.Equal(3, Selection(host).SelectionCount);
            // Tab Editor toggles a mode: while it is on, the three controls found on the root have
            // no designer site, and a second Tab Editor leaves three controls again.
            Action("Tab Editor");
            Assert.Equal(3, ((Control)host.DesignerHost.RootComponent).Controls.Cast<Control>().Count(c => c.Site == null));
            Action("Tab Editor");
            Assert.Equal(3, ((Control)host.DesignerHost.RootComponent).Controls.Count);
        }

        [Fact]
        public void TheSurfaceSelectionAndTheControlDropDownShowInThePropertyGrid()
        {
            MainShell shell = TestSupport.MainWindow;
            HostControl host = NewForm("Data Windows", "Sel" + Guid.NewGuid().ToString("N").Substring(0, 6));
            Control first = Place(host, "TextBox", new Point(10, 10));
            Control second = Place(host, "TextBox", new Point(10, 40));
            Selection(host).SetSelectedComponents(new[] { first, second });
            // A multiple selection on the surface reaches the grid's SelectedObjects in the same
            // order.
            Assert.Equal(new object[] { first, second }, shell.propertyGrid1.SelectedObjects);

            ComboBox items = TestSupport.Field<ComboBox>(shell, "cbxFormItems");
            // The Enter handler is called as focus would call it, before the list's items are
            // read. The component's entry begins with its name and a space.
            TestSupport.Invoke(shell, "cbxFormItems_Enter", items, EventArgs.Empty);
            items.SelectedItem = items.Items.Cast<string>().First(i => i.StartsWith("fieldInfoProvider "));
            // Committing the choice must show exactly that component, by reference, in the
            // property grid.
            TestSupport.Invoke(shell, "cbxFormItems_SelectionChangeCommitted", items, EventArgs.Empty);
            Assert.Same(((DataWindowBase.DataWindow)host.DesignerHost.RootComponent).fieldInfoProvider, shell.propertyGrid1.SelectedObject);
        }

        [Fact]
        public void ASurfaceEditMarksTheTabSoCloseAsksToSaveIt()
        {
            MainShell shell = TestSupport.MainWindow;
            HostControl host = NewForm("Data Windows", "Mark" + Guid.NewGuid().ToString("N").Substring(0, 6));
            // Saving first leaves the tab clean, so the placed TextBox is the only change the
            // close prompt can report.
            Menu("saveToolStripMenuItem_Click");
            Place(host, "TextBox", new Point(10, 10));

            // Answering Cancel keeps the tab open, which is why the host is still the current
            // document.
            var messages = TestSupport.AnswerMessages(() => Menu("closeToolStripMenuItem_Click"), "Cancel");
            Assert.EndsWith("has changes. Do you want to save them?", messages.Single());
            Assert.Same(host, shell.CurrentDocumentsHostControl);
        }

        [Fact]
        public void UndoAndRedoLeaveALiveComponentInThePropertyGrid()
        {
            MainShell shell = TestSupport.MainWindow;
            HostControl host = NewForm("Data Windows", "Undo" + Guid.NewGuid().ToString("N").Substring(0, 6));
            Control text = Place(host, "TextBox", new Point(10, 10));
            // The control is selected through the shell by its ToString text, so the grid shows it
            // before Undo and Redo.
            TestSupport.Invoke(shell, "SelectControlInDesignSurface", text.ToString());
            foreach (string step in new[] { "Undo", "Redo" })
            {
                Action(step);
                // Undo and Redo must not leave the grid holding a component the designer has
                // dropped; such a component would have no Site.
                Assert.NotNull(((IComponent)shell.propertyGrid1.SelectedObject).Site);
            }
        }

        [Fact]
        public void ARightClickOnTheSurfaceOpensItsMenuWhoseResetTabOrdersIsSaved()
        {
            MainShell shell = TestSupport.MainWindow;
            string name = "Tabs" + Guid.NewGuid().ToString("N").Substring(0, 6);
            HostControl host = NewForm("Data Windows", name);
            // The controls are placed with tops 150, 100 and 200, so their placement order differs
            // from their vertical order.
            Control[] controls = { Place(host, "TextBox", new Point(10, 150)), Place(host, "TextBox", new Point(10, 100)), Place(host, "TextBox", new Point(10, 200)) };
            // 0x205 is the Win32 right-button-up message. It is built for the root's handle and
            // passed straight to the surface's message filter.
            Message rightClick = Message.Create(((Control)host.DesignerHost.RootComponent).Handle, 0x205, IntPtr.Zero, IntPtr.Zero);
            host.HostSurface.PreFilterMessage(ref rightClick);
            Assert.True(shell.ctxMenuDesignerSurface.Visible);
            shell.ctxMenuDesignerSurface.Items.Cast<ToolStripItem>().Single(i => i.Text == "Reset Tab Orders").PerformClick();

            Menu("saveToolStripMenuItem_Click");
            Menu("closeToolStripMenuItem_Click");
            TestSupport.MainWindow.DoOpen(new HostControl(), name + ".dw");
            // Reset Tab Orders numbers the controls top to bottom in steps of 10: top 100 gets 10,
            // top 150 gets 20 and top 200 gets 30, which is { 20, 10, 30 } in placement order. The
            // check runs after reopening, so the file must have kept the numbers.
            Assert.Equal(new[] { 20, 10, 30 }, controls.Select(c => Named(shell.CurrentDocumentsHostControl, c.Name).TabIndex));
        }

        [Fact]
        public void MappingIsCopiedAndControlsAreMadeDynamicallyEnabled()
        {
            MainShell shell = TestSupport.MainWindow;
            HostControl host = NewForm("Data Windows", "Map" + Guid.NewGuid().ToString("N").Substring(0, 6));
            Control check = Place(host, "CheckBox", new Point(10, 10));
            Control text = Place(host, "TextBox", new Point(10, 40));
            Set(check, "DataSet", "ApplicationUser");
            Set(check, "DataTable", "APPLICATION_USER");
            Set(check, "Field", "ENABLED");
            shell.propertyGrid1.SelectedObject = check;
            // Copy and paste both act on the grid's selected object, so the selection is switched
            // between the two calls.
            Menu("copyMappingToolStripMenuItem_Click");
            shell.propertyGrid1.SelectedObject = text;
            Menu("pasteMappingToolStripMenuItem_Click");
            DataWindowBase.DataWindow form = (DataWindowBase.DataWindow)host.DesignerHost.RootComponent;
            Assert.Equal("ENABLED", form.fieldInfoProvider.GetField(text));

            shell.propertyGrid1.SelectedObjects = new object[] { check, text };
            // With both controls selected, the command asks one question, which is answered Yes.
            TestSupport.AnswerMessages(() => Menu("makeDynamicEnabledToolStripMenuItem_Click"), "Yes");

            // The controls are moved into a new panel. That panel takes the check box's Field and
            // the exact disable-values string the test expects.
            Panel panel = (Panel)text.Parent;
            Assert.StartsWith("pnlDynamicEnabled", panel.Name);
            Assert.Equal("N,,F", form.fieldInfoProvider.GetDisableValuesPnl(panel));
            Assert.Equal("ENABLED", form.fieldInfoProvider.GetField(panel));
        }

        [Fact]
        public void AContainerKeepsItsTabsDefaultTabAndControllerAndGuardsItsForms()
        {
            string form = "Tab" + Guid.NewGuid().ToString("N").Substring(0, 6);
            NewForm("Data Windows", form);
            // The form is saved first so that it exists to be added to the container.
            Menu("saveToolStripMenuItem_Click");
            HostControl host = NewForm("DW Containers", "Box" + form);
            // The container's designer tab holds exactly one DWCTabsPopup, where the form is
            // chosen, added and given a controller name.
            DWCTabsPopup popup = host.Controls.OfType<DWCTabsPopup>().Single();
            TestSupport.Find<ComboBox>(popup, "cmbDataWindows").Text = form;
            TestSupport.Find<Button>(popup, "btnAdd").PerformClick();
            TestSupport.Find<TextBox>(popup, "txtController").Text = "BoxController";
            Menu("saveToolStripMenuItem_Click");
            Menu("closeToolStripMenuItem_Click");

            // Containers reopen with a DWCHostControl and a ".dwc" name.
            TestSupport.MainWindow.DoOpen(new DWCHostControl(), "Box" + form + ".dwc");
            DWContainer container = (DWContainer)TestSupport.MainWindow.CurrentDocumentsHostControl.DesignerHost.RootComponent;
            Assert.Equal(form, container.dwTabs1.DWCTabs);
            Assert.Equal("BoxController", container.dwTabs1.ControllerName);
            // Deleting a form that a container uses shows one message naming the container.
            // Answering Cancel keeps the file on disk.
            var messages = TestSupport.AnswerMessages(() => new HostControl().Delete(form + ".dw"), "Cancel");
            Assert.Contains("Box" + form, messages.Single());
            Assert.True(File.Exists("DataWindow." + form + ".dw.xml"));
        }

        [Fact]
        public void AnImportedFrmOpensInTheDesigner()
        {
            string name = "Imp" + Guid.NewGuid().ToString("N").Substring(0, 6);
            string frm = Path.Combine(Path.GetTempPath(), name + ".frm");
            // Writes a .frm with one text box whose caption contains a space.
            File.WriteAllText(frm, string.Join("\n", "Begin Form frm", "   Height = 3000", "   Width = 4500",
                "   Begin VB.TextBox \"Last Name\"", "      Height = 300", "      Left = 1500", "      Top = 360", "      Width = 1215", "   End", "End", ""));
            TestSupport.OpenScreen("Data Windows");
            // The converter writes "DataWindow.dwImport." plus the name plus ".dw.xml", which
            // DoOpen then opens as "dwImport." plus the name plus ".dw".
            FRMConvert.FRMConverter.ConvertFRMToXML(frm, "DataWindow.dwImport." + name + ".dw.xml");
            TestSupport.MainWindow.DoOpen(new HostControl(), "dwImport." + name + ".dw");

            Control root = (Control)TestSupport.MainWindow.CurrentDocumentsHostControl.DesignerHost.RootComponent;
            // Left 1500, Top 360, Width 1215 and Height 300 divided by 15 give the expected 100,
            // 24, 81 and 20. The control is named from its type and its caption with the space
            // dropped.
            Assert.Equal(new Rectangle(100, 24, 81, 20), root.Controls["TextBoxLastName"].Bounds);
        }

        [Fact]
        public void AFormIsRenamedAndDeleted()
        {
            string name = "Ren" + Guid.NewGuid().ToString("N").Substring(0, 6);
            NewForm("Data Windows", name);
            Menu("saveToolStripMenuItem_Click");
            Menu("closeToolStripMenuItem_Click");

            // Rename works on ".dw" names. It must remove the old file and rewrite the root's name
            // attribute to the new name inside the new file.
            Assert.True(new HostControl().Rename(name + ".dw", name + "B.dw"));
            Assert.False(File.Exists("DataWindow." + name + ".dw.xml"));
            Assert.Contains(" name=\"" + name + "B\" ", File.ReadAllText("DataWindow." + name + "B.dw.xml"));
            Assert.True(new HostControl().Delete(name + "B.dw"));
            Assert.False(File.Exists("DataWindow." + name + "B.dw.xml"));
        }
    }
}
