// Part of the stand-in for the Infragistics WinForms controls: the dock manager.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinDock
{
    /// <summary>
    /// Docks panes of controls at the sides of a host form, around the form's fill content. Each
    /// dock area is a WindowDockingArea at its side with a splitter to resize it; each control
    /// pane sits in a DockableWindow with a caption, a pin and a close button. An unpinned area
    /// collapses to a tab in an UnpinnedTabArea and flies out over the content in the
    /// AutoHideControl. Docking areas, windows, tab areas and the fly-out panel that the form
    /// itself created (with Owner set to this manager) are used; missing ones are created.
    /// </summary>
    public class UltraDockManager : Component, ISupportInitialize
    {
        private readonly DockAreasCollection mDockAreas;
        private readonly DockableControlPanesCollection mControlPanes;
        private Control mHostControl;
        private bool mInitializing;
        private bool mVisible = true;
        private AutoHideControl mAutoHideControl;
        private DockableControlPane mFlyoutPane;
        private DockAreaPane mFlyoutArea;

        /// <summary>
        /// Creates a manager without a host.
        /// </summary>
        public UltraDockManager()
        {
            mDockAreas = new DockAreasCollection(this);
            mControlPanes = new DockableControlPanesCollection(this);
        }

        /// <summary>
        /// Creates a manager and adds it to container.
        /// </summary>
        public UltraDockManager(IContainer container) : this()
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        /// <summary>
        /// Raised after a caption button (pin or close) of a pane was clicked.
        /// </summary>
        public event PaneButtonEventHandler AfterPaneButtonClick;

        /// <summary>
        /// Raised when a property of the manager or of one of its panes changed, e.g. when an area
        /// was pinned or unpinned (the innermost change has PropId "Pinned").
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The form (or container) the panes are docked in.
        /// </summary>
        public Control HostControl
        {
            get { return mHostControl; }
            set
            {
                mHostControl = value;
                PaneChanged();
            }
        }

        /// <summary>
        /// The dock areas, one per docked side.
        /// </summary>
        public DockAreasCollection DockAreas
        {
            get { return mDockAreas; }
        }

        /// <summary>
        /// The control panes, by control.
        /// </summary>
        public DockableControlPanesCollection ControlPanes
        {
            get { return mControlPanes; }
        }

        /// <summary>
        /// Whether the docked panes are shown at all.
        /// </summary>
        public bool Visible
        {
            get { return mVisible; }
            set
            {
                mVisible = value;
                if (!value)
                {
                    FlyIn(false);
                }
                PaneChanged();
            }
        }

        /// <summary>
        /// The pane currently flown out, or null.
        /// </summary>
        public DockableControlPane FlyoutPane
        {
            get { return mFlyoutPane; }
        }

        /// <summary>
        /// Starts the designer's initialisation.
        /// </summary>
        public void BeginInit()
        {
            mInitializing = true;
        }

        /// <summary>
        /// Ends the designer's initialisation and lays the panes out.
        /// </summary>
        public void EndInit()
        {
            mInitializing = false;
            PaneChanged();
        }

        /// <summary>
        /// Hides the pane flown out, if any; animate is accepted for the callers, the pane hides at once.
        /// </summary>
        public void FlyIn(bool animate)
        {
            if (mFlyoutPane == null)
            {
                return;
            }
            DockableControlPane pane = mFlyoutPane;
            mFlyoutPane = null;
            mFlyoutArea = null;
            if (mAutoHideControl != null)
            {
                mAutoHideControl.Visible = false;
                if (pane.Window != null && pane.Window.Parent == mAutoHideControl)
                {
                    mAutoHideControl.Controls.Remove(pane.Window);
                }
            }
        }

        internal void OnAfterPaneButtonClick(DockablePaneBase pane, PaneButton button)
        {
            if (AfterPaneButtonClick != null)
            {
                AfterPaneButtonClick(this, new PaneButtonEventArgs(pane, button));
            }
        }

        /// <summary>
        /// Pins or unpins a dock area and reports it through PropertyChanged; an area just unpinned
        /// is still flown out when that is reported, as it slides away only afterwards.
        /// </summary>
        internal void SetPinned(DockAreaPane area, bool pinned)
        {
            if (area == null || area.Pinned == pinned)
            {
                return;
            }
            if (mFlyoutArea == area)
            {
                FlyIn(false);
            }
            area.Pinned = pinned;
            PaneChanged();
            if (!pinned && mHostControl != null)
            {
                foreach (DockableControlPane pane in area.ControlPanes)
                {
                    FlyOut(pane, FindOrCreateTabArea(area.DockStyle));
                    break;
                }
            }
            if (PropertyChanged != null)
            {
                PropChangeInfo change = new PropChangeInfo("Pinned", null);
                change = new PropChangeInfo("Settings", change);
                change = new PropChangeInfo("Pane", change);
                change = new PropChangeInfo("Panes", change);
                change = new PropChangeInfo("DockAreas", change);
                PropertyChanged(this, new PropertyChangedEventArgs(change));
            }
        }

        /// <summary>
        /// Shows pane over the host next to the tab strip it was pointed at in.
        /// </summary>
        internal void FlyOut(DockableControlPane pane, UnpinnedTabArea tabArea)
        {
            if (mHostControl == null || pane.Window == null)
            {
                return;
            }
            FlyIn(false);
            AutoHideControl flyout = FindOrCreateAutoHideControl();
            DockAreaPane area = pane.DockArea;
            Rectangle host = mHostControl is Form ? ((Form)mHostControl).ClientRectangle : mHostControl.ClientRectangle;
            Rectangle strip = tabArea.Bounds;
            int width = area.DockingArea != null && area.DockingArea.Width > 0 ? area.DockingArea.Width : area.Size.Width;
            int height = area.DockingArea != null && area.DockingArea.Height > 0 ? area.DockingArea.Height : area.Size.Height;
            Rectangle bounds;
            switch (tabArea.Dock)
            {
                case DockStyle.Right:
                    bounds = new Rectangle(strip.Left - width, strip.Top, width, strip.Height);
                    break;
                case DockStyle.Top:
                    bounds = new Rectangle(strip.Left, strip.Bottom, strip.Width, height);
                    break;
                case DockStyle.Bottom:
                    bounds = new Rectangle(strip.Left, strip.Top - height, strip.Width, height);
                    break;
                default:
                    bounds = new Rectangle(strip.Right, strip.Top, width, strip.Height);
                    break;
            }
            bounds.Intersect(host);
            flyout.Bounds = bounds;
            pane.Window.Dock = DockStyle.Fill;
            pane.Window.Shown = true;
            flyout.Controls.Add(pane.Window);
            mFlyoutPane = pane;
            mFlyoutArea = area;
            flyout.Visible = true;
            flyout.BringToFront();
        }

        /// <summary>
        /// Lays every area, window and tab strip out for the current state.
        /// </summary>
        internal void PaneChanged()
        {
            if (mInitializing || mHostControl == null)
            {
                return;
            }
            mHostControl.SuspendLayout();
            try
            {
                Dictionary<DockStyle, UnpinnedTabArea> tabAreas = new Dictionary<DockStyle, UnpinnedTabArea>();
                foreach (DockAreaPane area in mDockAreas)
                {
                    LayoutArea(area, tabAreas);
                }
                foreach (Control control in mHostControl.Controls)
                {
                    UnpinnedTabArea strip = control as UnpinnedTabArea;
                    if (strip != null && strip.Owner == this)
                    {
                        UnpinnedTabArea used;
                        if (!tabAreas.TryGetValue(strip.Dock, out used) || used != strip)
                        {
                            strip.Panes.Clear();
                            strip.Visible = false;
                        }
                        else
                        {
                            strip.Visible = mVisible && strip.Panes.Count > 0;
                            strip.Invalidate();
                        }
                    }
                }
            }
            finally
            {
                mHostControl.ResumeLayout(true);
            }
        }

        private void LayoutArea(DockAreaPane area, Dictionary<DockStyle, UnpinnedTabArea> tabAreas)
        {
            WindowDockingArea dockingArea = area.DockingArea ?? FindDockingArea(area);
            if (dockingArea == null)
            {
                dockingArea = new WindowDockingArea();
                dockingArea.Owner = this;
                dockingArea.Dock = area.DockStyle;
                if (area.DockStyle == DockStyle.Left || area.DockStyle == DockStyle.Right)
                {
                    dockingArea.Width = area.Size.Width;
                }
                else
                {
                    dockingArea.Height = area.Size.Height;
                }
                AddAtEdge(dockingArea);
            }
            area.DockingArea = dockingArea;
            bool anyShown = false;
            List<DockableControlPane> unpinned = new List<DockableControlPane>();
            foreach (DockableControlPane pane in area.ControlPanes)
            {
                if (pane.Control == null)
                {
                    continue;
                }
                DockableWindow window = pane.Window ?? pane.Control.Parent as DockableWindow;
                if (window == null)
                {
                    window = new DockableWindow();
                    window.Owner = this;
                    pane.Control.Dock = DockStyle.Fill;
                    window.Controls.Add(pane.Control);
                }
                window.Owner = this;
                pane.Window = window;
                bool shown = mVisible && !pane.IsHidden;
                if (area.Pinned || area.IsFillPane)
                {
                    if (window.Parent != dockingArea)
                    {
                        dockingArea.Controls.Add(window);
                    }
                    window.Shown = shown;
                    anyShown |= shown;
                }
                else if (shown)
                {
                    unpinned.Add(pane);
                    if (window.Parent == dockingArea)
                    {
                        dockingArea.Controls.Remove(window);
                    }
                }
                else if (pane == mFlyoutPane)
                {
                    FlyIn(false);
                }
            }
            dockingArea.Visible = anyShown;
            dockingArea.PerformLayout();
            if (unpinned.Count > 0)
            {
                UnpinnedTabArea strip;
                if (!tabAreas.TryGetValue(area.DockStyle, out strip))
                {
                    strip = FindOrCreateTabArea(area.DockStyle);
                    strip.Panes.Clear();
                    tabAreas[area.DockStyle] = strip;
                }
                strip.Panes.AddRange(unpinned);
            }
        }

        private WindowDockingArea FindDockingArea(DockAreaPane area)
        {
            foreach (Control control in mHostControl.Controls)
            {
                WindowDockingArea dockingArea = control as WindowDockingArea;
                if (dockingArea == null || dockingArea.Owner != this)
                {
                    continue;
                }
                foreach (Control window in dockingArea.Controls)
                {
                    foreach (Control child in window.Controls)
                    {
                        foreach (DockableControlPane pane in area.ControlPanes)
                        {
                            if (pane.Control == child)
                            {
                                return dockingArea;
                            }
                        }
                    }
                }
            }
            return null;
        }

        private UnpinnedTabArea FindOrCreateTabArea(DockStyle side)
        {
            foreach (Control control in mHostControl.Controls)
            {
                UnpinnedTabArea strip = control as UnpinnedTabArea;
                if (strip != null && strip.Owner == this && strip.Dock == side)
                {
                    return strip;
                }
            }
            UnpinnedTabArea created = new UnpinnedTabArea();
            created.Owner = this;
            created.Dock = side;
            created.Size = new Size(22, 22);
            AddAtEdge(created);
            return created;
        }

        private AutoHideControl FindOrCreateAutoHideControl()
        {
            if (mAutoHideControl != null)
            {
                return mAutoHideControl;
            }
            foreach (Control control in mHostControl.Controls)
            {
                AutoHideControl flyout = control as AutoHideControl;
                if (flyout != null && flyout.Owner == this)
                {
                    mAutoHideControl = flyout;
                    return flyout;
                }
            }
            mAutoHideControl = new AutoHideControl();
            mAutoHideControl.Owner = this;
            mHostControl.Controls.Add(mAutoHideControl);
            return mAutoHideControl;
        }

        /// <summary>
        /// Adds a docked control outside the host's other docked controls, but inside its menus,
        /// tool strips and status bars.
        /// </summary>
        private void AddAtEdge(Control control)
        {
            mHostControl.Controls.Add(control);
            control.SendToBack();
            List<Control> bars = new List<Control>();
            foreach (Control other in mHostControl.Controls)
            {
                if ((other is ToolStrip || other is StatusBar) && other.Dock != DockStyle.Fill && other.Dock != DockStyle.None)
                {
                    bars.Add(other);
                }
            }
            foreach (Control bar in bars)
            {
                bar.SendToBack();
            }
        }
    }
}
