namespace Velneto.RISr2.DataWindow.FormDesigner.Forms
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Windows.Forms;
    using Infragistics.Win.UltraWinTabControl;
    using Velneto.RISr2.Datastore.WebReference;
    using Velneto.RISr2.DataWindow.FormDesigner.ContentArea;
    using Velneto.RISr2.DataWindow.FormDesigner.Host;
    using Velneto.RISr2.DataWindow.FormDesigner.Host.DocumentOutlineTree;
    using Velneto.RISr2.DataWindow.FormDesigner.Host.DocumentOutlineTree.ViewModel;
    using Velneto.RISr2.Lib.util;
    using Velneto.RISr2.r2Common.ControlIntercept;
    using Velneto.RISr2.r2Common.Controls;
    using Velneto.RISr2.r2Common.Login;

    /// <summary>
    /// Tabs, the open documents and the design surface selection of the main window.
    /// </summary>
    public partial class MainShell
    {
        private const string CHANGE_MARKER = "*";

        private static MainShell msLastCreated = null;

        /// <summary>
        /// False once the studio works against a RIS server rather than locally.
        /// </summary>
        public static bool IsDesignMode = true;

        /// <summary>
        /// Root of the build folders; each workstation folder has its own below it.
        /// </summary>
        public static string BUILD_DIR = Program.RisDatawindowRootDirectory + "build";

        /// <summary>
        /// The current workstation's build folder, ending in a backslash.
        /// </summary>
        public static string BUILD_DIR_RESOLVED = null;

        private static bool mBlnInitRan = false;

        /// <summary>
        /// The lookup levels the solution explorer can filter by.
        /// </summary>
        private static LookupLevels mDisplayLevelsDS = new LookupLevels();

        /// <summary>
        /// The main window that holds the control, else the main window of the studio.
        /// </summary>
        public static MainShell FindInstance(Control control = null)
        {
            Form form = control == null ? null : control.FindForm();
            if (form is MainShell)
            {
                return (MainShell)form;
            }
            foreach (Form openForm in Application.OpenForms)
            {
                if (openForm is MainShell && ((MainShell)openForm).ultraDockManager1.Visible)
                {
                    return (MainShell)openForm;
                }
            }
            return msLastCreated;
        }

        /// <summary>
        /// The form designer of the selected tab, if it shows one.
        /// </summary>
        public HostControl CurrentDocumentsHostControl
        {
            get
            {
                return ultraTabControl1.SelectedTab == null ? null : ultraTabControl1.SelectedTab.Tag as HostControl;
            }
        }

        /// <summary>
        /// The view of the selected document; forms are only edited in design view.
        /// </summary>
        public string CurrentDocumentView
        {
            get { return "Design"; }
        }

        /// <summary>
        /// The screen shown in the selected tab.
        /// </summary>
        private Control SelectedTab
        {
            get
            {
                return ultraTabControl1.SelectedTab == null ? null : ultraTabControl1.SelectedTab.Tag as Control;
            }
        }

        #region Tabs

        /// <summary>
        /// Creates the second window, the one without the dock panes, that tabs are undocked
        /// into, the first time a tab is undocked; it stays, hidden while it holds no tab.
        /// </summary>
        private void CreateSecondShell(object sender, EventArgs e)
        {
            if (ultraDockManager1.Visible && GetSecondShell() == null)
            {
                MainShell second = new MainShell();
                second.ultraDockManager1.Visible = false;
                second.dockToolStripMenuItem.Visible = true;
                second.Show();
                second.Hide();
            }
        }

        /// <summary>
        /// Opens the screen in a new tab titled "name - suffix" and selects it. A screen that still
        /// has to be saved once is removed from the solution explorer if its tab closes unsaved.
        /// </summary>
        public void AddTabForControl(string name, ContentAreaBase cab, bool requiresSave)
        {
            string key = name + " - " + GUIIntercept.ApplyTranslation(cab.Suffix, true);
            if (requiresSave)
            {
                cab.Tag = REQ_SAVE;
            }
            UltraTab tab = new UltraTab();
            tab.Key = key + "#" + (++mTabPageCounter);
            tab.Text = key;
            tab.Tag = cab;
            ultraTabControl1.Tabs.AddRange(new UltraTab[] { tab });
            tab.TabPage.Name = tab.Key;
            cab.Dock = DockStyle.Fill;
            tab.TabPage.Controls.Add(cab);
            ultraTabControl1.SelectedTab = tab;
            cab.PerformLayout();
        }

        /// <summary>
        /// Closes the tab, asking to save its changes first.
        /// </summary>
        public bool Close(UltraTab tp)
        {
            return Close(tp, true);
        }

        /// <summary>
        /// Saves the screen of the tab and clears its change mark; refused without the save right of
        /// a screen that names one.
        /// </summary>
        public bool Save(UltraTab tp)
        {
            if (tp == null || tp.Index == 0)
            {
                return true;
            }
            ContentAreaBase cab = (ContentAreaBase)tp.Tag;
            if (!string.IsNullOrEmpty(cab.AccessibleName)
                && AuthorizationManager.GetAuthLevelCurrentUser(cab.AccessibleName + ".Save") != AuthorizationManager.AuthorizationLevel.ReadWrite)
            {
                MessageBoxCS.Show("You do not have permissions to save this screen.", "Vue RIS");
                return false;
            }
            if (!cab.Save())
            {
                return false;
            }
            tp.Text = RemoveChangeMarker(tp.Text);
            return true;
        }

        /// <summary>
        /// Selects the tab titled key (with or without the change marker); false if there is none.
        /// </summary>
        public bool SwitchToTab(string key)
        {
            foreach (UltraTab tab in ultraTabControl1.Tabs)
            {
                if (tab.Index != 0 && RemoveChangeMarker(tab.Text) == key)
                {
                    ultraTabControl1.SelectedTab = tab;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Marks the selected tab as changed.
        /// </summary>
        public void MarkChangeOnSelectedTab()
        {
            if (ultraTabControl1.SelectedTab != null && ultraTabControl1.SelectedTab.Index != 0)
            {
                ultraTabControl1.SelectedTab.Text = AddChangeMarker(ultraTabControl1.SelectedTab.Text);
            }
        }

        /// <summary>
        /// Removes the change mark of the selected tab.
        /// </summary>
        public void RemoveChangeMarkerFromSelectedTab()
        {
            if (ultraTabControl1.SelectedTab != null)
            {
                ultraTabControl1.SelectedTab.Text = RemoveChangeMarker(ultraTabControl1.SelectedTab.Text);
            }
        }

        private string AddChangeMarker(string text)
        {
            return text.EndsWith(CHANGE_MARKER) ? text : text + CHANGE_MARKER;
        }

        private string RemoveChangeMarker(string text)
        {
            return text.TrimEnd().TrimEnd(CHANGE_MARKER[0]).TrimEnd();
        }

        #endregion

        #region Design surface selection

        private ISelectionService CurrentSelectionService
        {
            get
            {
                HostControl host = CurrentDocumentsHostControl;
                return host == null ? null : host.HostSurface.GetService(typeof(ISelectionService)) as ISelectionService;
            }
        }

        /// <summary>
        /// Selects the component of the current form whose text is componentString.
        /// </summary>
        private void SelectControlInDesignSurface(string componentString)
        {
            HostControl host = CurrentDocumentsHostControl;
            if (host == null)
            {
                return;
            }
            foreach (IComponent component in host.HostSurface.ComponentContainer.Components)
            {
                if (component.ToString() == componentString)
                {
                    if (component is Control)
                    {
                        CurrentSelectionService.SetSelectedComponents(new object[] { component });
                    }
                    propertyGrid1.SelectedObject = component;
                    return;
                }
            }
        }

        private void cbxFormItems_Enter(object sender, EventArgs e)
        {
            cbxFormItems.Items.Clear();
            HostControl host = CurrentDocumentsHostControl;
            if (host == null)
            {
                return;
            }
            foreach (IComponent component in host.HostSurface.ComponentContainer.Components)
            {
                cbxFormItems.Items.Add(component.ToString());
            }
        }

        private void cbxFormItems_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (cbxFormItems.SelectedItem != null)
            {
                SelectControlInDesignSurface(cbxFormItems.SelectedItem.ToString());
            }
        }

        private void propertyGrid1_SelectedObjectsChanged(object sender, EventArgs e)
        {
            if (_hostSurfaceManager.ActiveDesignSurface != null && propertyGrid1.SelectedObject != null)
            {
                prevSelection[_hostSurfaceManager.ActiveDesignSurface] = propertyGrid1.SelectedObject;
            }
            HostControl host = CurrentDocumentsHostControl;
            if (host != null && host.DesignerHost != null)
            {
                SetOutlineRoot(host.DesignerHost.RootComponent as Control);
            }
        }

        private void propertyGrid1_SelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e)
        {
            if (e.NewSelection != null && e.NewSelection.PropertyDescriptor != null)
            {
                toolTip1.SetToolTip(propertyGrid1, e.NewSelection.PropertyDescriptor.Description);
            }
        }

        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            if (CurrentDocumentsHostControl != null)
            {
                MarkChangeOnSelectedTab();
            }
        }

        #endregion

        #region Document outline

        /// <summary>
        /// Creates the WPF document outline; where WPF is not available the studio runs without it.
        /// </summary>
        private void CreateDocumentOutline()
        {
            try
            {
                CreateDocumentOutlineView();
            }
            catch (Exception)
            {
                documentOutLine = null;
                documentOutlineView1 = null;
            }
        }

        private void CreateDocumentOutlineView()
        {
            DocumentOutlineView view = new DocumentOutlineView();
            System.Windows.Forms.Integration.ElementHost host = new System.Windows.Forms.Integration.ElementHost();
            host.Child = view;
            host.Dock = DockStyle.Fill;
            host.Name = "documentOutLine";
            host.Text = "Document Outline";
            documentOutlineView1 = view;
            documentOutLine = host;
        }

        private void HookDocumentOutline()
        {
            if (documentOutlineView1 != null)
            {
                HookDocumentOutlineView();
            }
        }

        private void HookDocumentOutlineView()
        {
            EventHelper.RegisterEvent(
                ((DocumentOutlineView)this.documentOutlineView1).mvm,
                "OnTreeItemSelected",
                new DocumentOutlineViewModel.TreeItemSelectedEventHandler(Mvm_OnTreeItemSelected));
        }

        private void SetOutlineRoot(Control root)
        {
            if (documentOutlineView1 != null)
            {
                SetOutlineViewRoot(root);
            }
        }

        private void SetOutlineViewRoot(Control root)
        {
            ((DocumentOutlineView)documentOutlineView1).mvm.RootNodeControl = root;
        }

        #endregion

        private void InitDesignerToolButton(ToolStripButton button, string text, string action)
        {
            button.DisplayStyle = ToolStripItemDisplayStyle.Text;
            button.Text = text;
            button.Tag = action;
            button.Click += new EventHandler(this.ActionClick);
        }
    }
}
