// Part of the stand-in for the Infragistics WinForms controls: the panes of the dock manager.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
    /// <summary>
    /// A pane of the dock manager: a control pane, a group of panes, or a whole dock area.
    /// </summary>
    public abstract class DockablePaneBase
    {
        private readonly DockablePaneSettings mSettings = new DockablePaneSettings();
        private string mText;
        private bool mClosed;

        /// <summary>
        /// The group the pane belongs to, or null for a dock area.
        /// </summary>
        internal DockableGroupPane ParentPane { get; set; }

        /// <summary>
        /// The dock area the pane is in.
        /// </summary>
        internal DockAreaPane DockArea
        {
            get
            {
                DockablePaneBase pane = this;
                while (pane.ParentPane != null)
                {
                    pane = pane.ParentPane;
                }
                return pane as DockAreaPane;
            }
        }

        /// <summary>
        /// The manager of the pane's dock area, or null.
        /// </summary>
        internal UltraDockManager Manager
        {
            get
            {
                DockAreaPane area = DockArea;
                return area == null ? null : area.Owner;
            }
        }

        /// <summary>
        /// Caption settings of the pane.
        /// </summary>
        public DockablePaneSettings Settings
        {
            get { return mSettings; }
        }

        /// <summary>
        /// Caption of the pane.
        /// </summary>
        public string Text
        {
            get { return mText ?? string.Empty; }
            set
            {
                mText = value;
                if (Manager != null)
                {
                    Manager.PaneChanged();
                }
            }
        }

        /// <summary>
        /// Whether the pane is closed (hidden).
        /// </summary>
        public bool Closed
        {
            get { return mClosed; }
            set
            {
                if (mClosed == value)
                {
                    return;
                }
                mClosed = value;
                if (Manager != null)
                {
                    Manager.PaneChanged();
                }
            }
        }

        /// <summary>
        /// Docks the pane's area again at its side.
        /// </summary>
        public void Pin()
        {
            if (Manager != null)
            {
                Manager.SetPinned(DockArea, true);
            }
        }

        /// <summary>
        /// Collapses the pane's area to a tab at the side of the host; pointing at the tab flies
        /// it out over the host.
        /// </summary>
        public void Unpin()
        {
            if (Manager != null)
            {
                Manager.SetPinned(DockArea, false);
            }
        }

        /// <summary>
        /// The control panes in and below this pane, in order.
        /// </summary>
        internal abstract IEnumerable<DockableControlPane> ControlPanes { get; }

        /// <summary>
        /// True when the pane or one of its groups is closed.
        /// </summary>
        internal bool IsHidden
        {
            get
            {
                for (DockablePaneBase pane = this; pane != null; pane = pane.ParentPane)
                {
                    if (pane.Closed)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
    }

    /// <summary>
    /// A pane that shows one control.
    /// </summary>
    public class DockableControlPane : DockablePaneBase
    {
        /// <summary>
        /// Creates a pane for control.
        /// </summary>
        public DockableControlPane(Control control)
        {
            Control = control;
        }

        /// <summary>
        /// The control shown in the pane.
        /// </summary>
        public Control Control { get; private set; }

        /// <summary>
        /// The window the pane is shown in, once laid out.
        /// </summary>
        internal DockableWindow Window { get; set; }

        internal override IEnumerable<DockableControlPane> ControlPanes
        {
            get { yield return this; }
        }
    }

    /// <summary>
    /// A pane made of other panes, stacked one above the other.
    /// </summary>
    public class DockableGroupPane : DockablePaneBase
    {
        private readonly DockablePanesCollection mPanes;

        /// <summary>
        /// Creates an empty group.
        /// </summary>
        public DockableGroupPane()
        {
            mPanes = new DockablePanesCollection(this);
        }

        /// <summary>
        /// The panes of the group.
        /// </summary>
        public DockablePanesCollection Panes
        {
            get { return mPanes; }
        }

        internal override IEnumerable<DockableControlPane> ControlPanes
        {
            get
            {
                foreach (DockablePaneBase pane in mPanes)
                {
                    foreach (DockableControlPane controlPane in pane.ControlPanes)
                    {
                        yield return controlPane;
                    }
                }
            }
        }
    }

    /// <summary>
    /// The top pane of one side of the host: its panes are docked together at that side.
    /// </summary>
    public class DockAreaPane : DockableGroupPane
    {
        /// <summary>
        /// Creates an area docked at location.
        /// </summary>
        public DockAreaPane(DockedLocation location)
        {
            DockedLocation = location;
            Pinned = true;
            Size = new Size(200, 200);
        }

        /// <summary>
        /// The side the area is docked at.
        /// </summary>
        public DockedLocation DockedLocation { get; private set; }

        /// <summary>
        /// Width (left and right areas) or height (top and bottom areas) of the area.
        /// </summary>
        public Size Size { get; set; }

        /// <summary>
        /// True when the area fills the host rather than sitting at one side.
        /// </summary>
        public bool IsFillPane
        {
            get { return DockedLocation == DockedLocation.Fill; }
        }

        /// <summary>
        /// Whether the area is docked (true) or collapsed to a tab (false).
        /// </summary>
        internal bool Pinned { get; set; }

        internal UltraDockManager Owner { get; set; }

        internal WindowDockingArea DockingArea { get; set; }

        internal DockStyle DockStyle
        {
            get
            {
                switch (DockedLocation)
                {
                    case DockedLocation.DockedRight:
                        return DockStyle.Right;
                    case DockedLocation.DockedTop:
                        return DockStyle.Top;
                    case DockedLocation.DockedBottom:
                        return DockStyle.Bottom;
                    case DockedLocation.Fill:
                        return DockStyle.Fill;
                    default:
                        return DockStyle.Left;
                }
            }
        }
    }

    /// <summary>
    /// The panes of a group.
    /// </summary>
    public class DockablePanesCollection : IEnumerable<DockablePaneBase>
    {
        private readonly DockableGroupPane mOwner;
        private readonly List<DockablePaneBase> mPanes = new List<DockablePaneBase>();

        internal DockablePanesCollection(DockableGroupPane owner)
        {
            mOwner = owner;
        }

        /// <summary>
        /// Number of panes.
        /// </summary>
        public int Count
        {
            get { return mPanes.Count; }
        }

        /// <summary>
        /// The pane at index.
        /// </summary>
        public DockablePaneBase this[int index]
        {
            get { return mPanes[index]; }
        }

        /// <summary>
        /// Adds a pane to the group.
        /// </summary>
        public void Add(DockablePaneBase pane)
        {
            pane.ParentPane = mOwner;
            mPanes.Add(pane);
        }

        /// <summary>
        /// Adds panes to the group.
        /// </summary>
        public void AddRange(DockablePaneBase[] panes)
        {
            foreach (DockablePaneBase pane in panes)
            {
                Add(pane);
            }
        }

        /// <summary>
        /// Enumerates the panes.
        /// </summary>
        public IEnumerator<DockablePaneBase> GetEnumerator()
        {
            return mPanes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// The dock areas of a dock manager.
    /// </summary>
    public class DockAreasCollection : IEnumerable<DockAreaPane>
    {
        private readonly UltraDockManager mOwner;
        private readonly List<DockAreaPane> mAreas = new List<DockAreaPane>();

        internal DockAreasCollection(UltraDockManager owner)
        {
            mOwner = owner;
        }

        /// <summary>
        /// Number of areas.
        /// </summary>
        public int Count
        {
            get { return mAreas.Count; }
        }

        /// <summary>
        /// The area at index.
        /// </summary>
        public DockAreaPane this[int index]
        {
            get { return mAreas[index]; }
        }

        /// <summary>
        /// Adds an area; it is laid out once the manager has a host.
        /// </summary>
        public void Add(DockAreaPane area)
        {
            area.Owner = mOwner;
            mAreas.Add(area);
            mOwner.PaneChanged();
        }

        /// <summary>
        /// Adds areas.
        /// </summary>
        public void AddRange(DockAreaPane[] areas)
        {
            foreach (DockAreaPane area in areas)
            {
                Add(area);
            }
        }

        /// <summary>
        /// Enumerates the areas.
        /// </summary>
        public IEnumerator<DockAreaPane> GetEnumerator()
        {
            return mAreas.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// The control panes of a dock manager, by their control.
    /// </summary>
    public class DockableControlPanesCollection
    {
        private readonly UltraDockManager mOwner;

        internal DockableControlPanesCollection(UltraDockManager owner)
        {
            mOwner = owner;
        }

        /// <summary>
        /// The pane showing control, or null.
        /// </summary>
        public DockableControlPane this[Control control]
        {
            get
            {
                foreach (DockAreaPane area in mOwner.DockAreas)
                {
                    foreach (DockableControlPane pane in area.ControlPanes)
                    {
                        if (pane.Control == control)
                        {
                            return pane;
                        }
                    }
                }
                return null;
            }
        }
    }

    /// <summary>
    /// Caption settings of a pane.
    /// </summary>
    public class DockablePaneSettings
    {
        private Appearance mCaptionAppearance;
        private Appearance mActiveCaptionAppearance;
        private Appearance mHotTrackingCaptionAppearance;

        /// <summary>
        /// Look of the caption.
        /// </summary>
        public Appearance CaptionAppearance
        {
            get { return mCaptionAppearance ?? (mCaptionAppearance = new Appearance()); }
            set { mCaptionAppearance = value; }
        }

        /// <summary>
        /// Look of the caption while the pane has the focus.
        /// </summary>
        public Appearance ActiveCaptionAppearance
        {
            get { return mActiveCaptionAppearance ?? (mActiveCaptionAppearance = new Appearance()); }
            set { mActiveCaptionAppearance = value; }
        }

        /// <summary>
        /// Look of the caption under the mouse.
        /// </summary>
        public Appearance HotTrackingCaptionAppearance
        {
            get { return mHotTrackingCaptionAppearance ?? (mHotTrackingCaptionAppearance = new Appearance()); }
            set { mHotTrackingCaptionAppearance = value; }
        }
    }

    /// <summary>
    /// The side of the host a dock area is docked at.
    /// </summary>
    public enum DockedLocation
    {
        DockedLeft,
        DockedRight,
        DockedTop,
        DockedBottom,
        Fill
    }

    /// <summary>
    /// The buttons of a pane caption.
    /// </summary>
    public enum PaneButton
    {
        Close,
        Pin
    }

    /// <summary>
    /// Arguments of AfterPaneButtonClick.
    /// </summary>
    public class PaneButtonEventArgs : EventArgs
    {
        internal PaneButtonEventArgs(DockablePaneBase pane, PaneButton button)
        {
            Pane = pane;
            Button = button;
        }

        /// <summary>
        /// The pane whose caption button was clicked.
        /// </summary>
        public DockablePaneBase Pane { get; private set; }

        /// <summary>
        /// The button clicked.
        /// </summary>
        public PaneButton Button { get; private set; }
    }

    /// <summary>
    /// Handler of AfterPaneButtonClick.
    /// </summary>
    public delegate void PaneButtonEventHandler(object sender, PaneButtonEventArgs e);
}
