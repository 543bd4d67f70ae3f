using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Velneto.RISr2.DataWindow.FormDesigner.Forms;
using Velneto.RISr2.DataWindow.FormDesigner.Loader;

namespace Velneto.RISr2.DataWindow.FormDesigner.Host
{
    /// <summary>
    /// The design surface of one form: a data window or a data window container as root
    /// component, loaded and saved by a BasicHostLoader, with the menu commands of the designer
    /// (undo, clipboard, alignment, tab order) and its own undo history.
    /// </summary>
    public class HostSurface : DesignSurface, IMessageFilter
    {
        private const int WM_RBUTTONUP = 0x205;
        private BasicHostLoader mLoader;
        private ISelectionService mSelectionService;
        private DesignerCommandSet mCommands;
        private readonly Stack<string> mUndo = new Stack<string>();
        private readonly Stack<string> mRedo = new Stack<string>();
        private string mStrState;
        private bool mBlnPending;
        private bool mBlnRestoring;
        private bool mBlnDisposed;

        /// <summary>Date controls are designed by the DateControlDesigner.</summary>
        static HostSurface()
        {
            TypeDescriptor.AddAttributes(typeof(DateTimePicker), new DesignerAttribute(typeof(DateControlDesigner), typeof(IDesigner)));
        }

        /// <summary>Creates a surface with no parent services.</summary>
        public HostSurface() : base()
        {
            AddServices();
        }

        /// <summary>Creates a surface that takes further services from the parent provider.</summary>
        public HostSurface(IServiceProvider parentProvider) : base(parentProvider)
        {
            AddServices();
        }

        private void AddServices()
        {
            ServiceContainer.AddService(typeof(IMenuCommandService), new HostMenuCommandService(this));
            ServiceContainer.AddService(typeof(INameCreationService), new NameCreationService());
            IComponentChangeService loChanges = (IComponentChangeService)GetService(typeof(IComponentChangeService));
            loChanges.ComponentAdded += new ComponentEventHandler(OnComponentAdded);
            loChanges.ComponentRemoved += new ComponentEventHandler(OnComponentChanged);
            loChanges.ComponentChanged += new ComponentChangedEventHandler(OnComponentChanged);
            loChanges.ComponentRename += new ComponentRenameEventHandler(OnComponentRename);
        }

        /// <summary>
        /// Finishes a loaded surface: lays its view out with the designed form first, then the
        /// splitter and the component tray, adds the designer commands and starts the undo history.
        /// </summary>
        internal void Initialize()
        {
            mSelectionService = (ISelectionService)GetService(typeof(ISelectionService));
            mSelectionService.SelectionChanged += new EventHandler(OnSelectionChanged);
            Control loView = View;
            if (loView != null && loView.Controls.ContainsKey("DesignerPanel"))
                loView.Controls.SetChildIndex(loView.Controls["DesignerPanel"], 0);
            mCommands = new DesignerCommandSet(this);
            mStrState = mLoader.SerializeRoot();
            Application.AddMessageFilter(this);
        }

        /// <summary>The loader that read the form and writes it.</summary>
        public BasicHostLoader Loader
        {
            get { return mLoader; }
            set { mLoader = value; }
        }

        /// <summary>The control that shows the designed form.</summary>
        public new Control View
        {
            get { return base.View as Control; }
        }

        /// <summary>The selection on the surface.</summary>
        public ISelectionService SelectionService
        {
            get { return mSelectionService ?? (ISelectionService)GetService(typeof(ISelectionService)); }
        }

        /// <summary>The designer host of the surface.</summary>
        public IDesignerHost GetHost()
        {
            return (IDesignerHost)GetService(typeof(IDesignerHost));
        }

        /// <summary>Replaces the selection.</summary>
        public void SetSelectedComponents(ICollection components)
        {
            SelectionService.SetSelectedComponents(components, SelectionTypes.Replace);
        }

        /// <summary>Whether the tab order editor is shown.</summary>
        public bool TabOrderMode
        {
            get { return mCommands != null && mCommands.TabOrderMode; }
        }

        /// <summary>Shows the selected components in the property grid.</summary>
        private void OnSelectionChanged(object sender, EventArgs e)
        {
            PropertyGrid loGrid = GetService(typeof(PropertyGrid)) as PropertyGrid;
            if (loGrid != null)
                loGrid.SelectedObjects = new ArrayList(mSelectionService.GetSelectedComponents()).ToArray();
        }

        #region Component names

        /// <summary>
        /// Gives a new control its component name; text and list boxes start empty rather than
        /// showing that name as text.
        /// </summary>
        private void OnComponentAdded(object sender, ComponentEventArgs e)
        {
            Control loControl = e.Component as Control;
            if (loControl != null && loControl.Site != null)
            {
                if (loControl.Name != loControl.Site.Name)
                    loControl.Name = loControl.Site.Name;
                if ((loControl is TextBoxBase || loControl is ListControl) && loControl.Text == loControl.Site.Name)
                    loControl.Text = "";
            }
            OnComponentChanged(sender, e);
        }

        private void OnComponentRename(object sender, ComponentRenameEventArgs e)
        {
            Control loControl = e.Component as Control;
            if (loControl != null)
                loControl.Name = e.NewName;
            OnComponentChanged(sender, e);
        }

        #endregion

        #region Undo

        private void OnComponentChanged(object sender, EventArgs e)
        {
            if (mBlnRestoring || mStrState == null)
                return;
            MainShell.FindInstance(View).MarkChangeOnSelectedTab();
            if (mBlnPending)
                return;
            mBlnPending = true;
            Application.Idle += new EventHandler(Application_Idle);
        }

        private void Application_Idle(object sender, EventArgs e)
        {
            if (Control.MouseButtons == MouseButtons.None && !GetHost().InTransaction)
                CaptureState();
        }

        /// <summary>
        /// Records the form as it is now as a step of the undo history, if it changed.
        /// </summary>
        internal void CaptureState()
        {
            Application.Idle -= new EventHandler(Application_Idle);
            if (!mBlnPending)
                return;
            mBlnPending = false;
            string lstrState = mLoader.SerializeRoot();
            if (lstrState == mStrState)
                return;
            mUndo.Push(mStrState);
            mRedo.Clear();
            mStrState = lstrState;
        }

        /// <summary>Takes the form back to its state before the last change.</summary>
        public void Undo()
        {
            CaptureState();
            if (mUndo.Count == 0)
                return;
            mRedo.Push(mStrState);
            Restore(mUndo.Pop());
        }

        /// <summary>Makes the last undone change again.</summary>
        public void Redo()
        {
            CaptureState();
            if (mRedo.Count == 0)
                return;
            mUndo.Push(mStrState);
            Restore(mRedo.Pop());
        }

        private void Restore(string state)
        {
            mBlnRestoring = true;
            try
            {
                SelectionService.SetSelectedComponents(new object[0], SelectionTypes.Replace);
                mLoader.RestoreRoot(state);
                mStrState = state;
            }
            finally
            {
                mBlnRestoring = false;
            }
            IComponentChangeService loChanges = (IComponentChangeService)GetService(typeof(IComponentChangeService));
            loChanges.OnComponentChanged(GetHost().RootComponent, null, null, null);
        }

        #endregion

        /// <summary>
        /// Stops listening to the message loop, takes the surface's components out of the property
        /// grid and releases the menu commands while the surface still answers their service
        /// requests.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (mBlnDisposed)
                return;
            mBlnDisposed = true;
            Application.Idle -= new EventHandler(Application_Idle);
            Application.RemoveMessageFilter(this);
            if (disposing)
            {
                if (mCommands != null)
                    mCommands.Dispose();
                PropertyGrid loGrid = GetService(typeof(PropertyGrid)) as PropertyGrid;
                if (loGrid != null && loGrid.SelectedObjects != null)
                {
                    foreach (object loSelected in loGrid.SelectedObjects)
                    {
                        IComponent loComponent = loSelected as IComponent;
                        if (loComponent != null && loComponent.Site != null && loComponent.Site.Container == ComponentContainer)
                        {
                            loGrid.SelectedObject = null;
                            break;
                        }
                    }
                }
                MenuCommandService loMenuCommands = GetService(typeof(IMenuCommandService)) as MenuCommandService;
                ServiceContainer.RemoveService(typeof(IMenuCommandService));
                if (loMenuCommands != null)
                    loMenuCommands.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A right click on the designed form opens the surface's context menu, which Windows
        /// asks for with WM_CONTEXTMENU and Mono does not.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            Control loTarget = Control.FromHandle(m.HWnd);
            if (m.Msg == WM_RBUTTONUP && loTarget != null && View.Contains(loTarget))
                ((IMenuCommandService)GetService(typeof(IMenuCommandService))).ShowContextMenu(MenuCommands.SelectionMenu, Control.MousePosition.X, Control.MousePosition.Y);
            return false;
        }

        /// <summary>
        /// The menu commands of a surface, whose context menu is the main window's designer
        /// surface menu.
        /// </summary>
        private class HostMenuCommandService : MenuCommandService
        {
            private readonly HostSurface mSurface;

            public HostMenuCommandService(HostSurface surface) : base(surface)
            {
                mSurface = surface;
            }

            /// <summary>Shows the designer surface menu at the screen point.</summary>
            public override void ShowContextMenu(CommandID menuID, int x, int y)
            {
                MainShell.FindInstance(mSurface.View).ctxMenuDesignerSurface.Show(x, y);
            }
        }
    }
}
