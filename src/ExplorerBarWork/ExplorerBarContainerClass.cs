using System;
using System.Windows;

using Infragistics.Shared;
using Infragistics.Win.UltraWinExplorerBar;

namespace ExplorerBarWork
{
	/// <summary>
    /// The NavGroup EventArgs holds a navGroup.
    /// </summary>
    public class NavGroupEventArgs : EventArgs 
    {
        /// <summary>
        /// Stored as given; a null group is not rejected.
        /// </summary>
        private NavGroup mNavGroup;

        /// <summary>
        /// Constructor takes a navGroup
        /// </summary>
        /// <param name="g">the navGroup</param>
        public NavGroupEventArgs(NavGroup g) 
        {
            mNavGroup = g;
        }

        /// <summary>
        /// Returns the navGroup for this event.
        /// </summary>
        public NavGroup Group 
        {
            get { return(mNavGroup); }
        }
    }



    /// <summary>
    /// The NavItem EventArgs holds a navItem.
    /// </summary>
    public class NavItemEventArgs : EventArgs
    {
        /// <summary>
        /// Stored as given; a null item is not rejected.
        /// </summary>
        private NavItem mNavItem;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="i"></param>
        public NavItemEventArgs(NavItem i)
        {
            mNavItem = i;
        }

        /// <summary>
        /// Returns the navItem for this event.
        /// </summary>
        public NavItem Item
        {
            get { return( mNavItem ); }
        }
    }


    /// <summary>
    /// The NavContent EventArgs holds the container, the screen detail,
    /// the bar name and the screen key of a navigation bar.
    /// </summary>
    public class NavContentEventArgs : EventArgs 
	{
		/// <summary>
		/// The container may be replaced after construction through the Container setter; the other
		/// three values are fixed once the event is created.
		/// </summary>
		private NavBarContainerClass mContainer;
		private string mNavBarName = string.Empty;
		private decimal mScreenKey = 0;
		/// <summary>
		/// Holds the screen detail passed in; it is exposed read-only through NavBarDS and may be
		/// null if the caller passed null.
		/// </summary>
		private Velneto.RISr2.Datastore.WebReference.GuiScreenDetail dsNavBar;

		/// <summary>
		/// The container which DataWindow embedded in which is going to show the DataWindow.
		/// </summary>
        public NavBarContainerClass Container 
		{
			set { mContainer = value; }
			get { return(mContainer); }
		}

		/// <summary>
		/// A DataWindow's metadata including screen definition and field definition.
		/// </summary>
		public Velneto.RISr2.Datastore.WebReference.GuiScreenDetail NavBarDS 
		{
			get { return dsNavBar; }
		}

		/// <summary>
		/// The name of the navigation bar.
		/// </summary>
		public string BarName 
		{
			get { return mNavBarName; }
		}

		/// <summary>
		/// The screen key of the navigation bar.
		/// </summary>
		public decimal ScreenKey 
		{
			get { return mScreenKey; }
		}

		/// <summary>
		/// Constructor takes the container, the screen detail,
		/// the bar name and the screen key.
		/// </summary>
        public NavContentEventArgs(NavBarContainerClass container, Velneto.RISr2.Datastore.WebReference.GuiScreenDetail theDataSet, string BarName, decimal ScreenKey) 
		{
			// Values are stored as given, with no null checks, so BarName can be null even though
			// the field starts as an empty string.
			mContainer		= container;
			dsNavBar		= theDataSet;
			mNavBarName		= BarName;
			mScreenKey		= ScreenKey;
		}
	}
}
