using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea
{
    /// <summary>
    /// Base of every screen (content area) of the studio. The main window lists each screen in the
    /// explorer bar and the View menu, opens it in a tab, and saves it through <see cref="Save"/>.
    /// </summary>
    public class ContentAreaBase : UserControl
    {
        /// <summary>
        /// Group name of screens that are not listed in the explorer bar or the View menu.
        /// </summary>
        public const string HiddenGroupName = "HIDE";

        private bool mPrivlidgedMode = false;

        /// <summary>
        /// Raised when the screen's data changed; the main window marks the tab.
        /// </summary>
        public event EventHandler DataChanged;

        /// <summary>
        /// Raised when the screen's changes were saved or dropped; the main window unmarks the tab.
        /// </summary>
        public event EventHandler DataUnchanged;

        public ContentAreaBase()
        {
            DisplayName = "";
            DisplayNameSingular = "";
            GroupName = "";
            Suffix = "";
            AllowNew = true;
            NameValidationRegex = @"^([_a-z][\w-\.]*)$";
        }

        #region Properties

        /// <summary>
        /// Text of the screen's explorer bar item and View menu item.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Name of one item of the screen, used by the New dialog.
        /// </summary>
        public string DisplayNameSingular { get; set; }

        /// <summary>
        /// Explorer bar group and View submenu of the screen.
        /// </summary>
        public string GroupName { get; set; }

        /// <summary>
        /// Order of the screen in the explorer bar.
        /// </summary>
        public int DisplayIndex { get; set; }

        /// <summary>
        /// Image of the screen's explorer bar item and tab.
        /// </summary>
        public Image IconImage { get; set; }

        /// <summary>
        /// Text added to the tab title of an item opened from the solution explorer.
        /// </summary>
        public string Suffix { get; set; }

        /// <summary>
        /// Name of the explorer bar item under which sibling screens are gathered.
        /// </summary>
        public string ParentItem { get; set; }

        /// <summary>
        /// Whether items can be created through the New button.
        /// </summary>
        public bool AllowNew { get; set; }

        /// <summary>
        /// Whether the screen lists its items in the solution explorer instead of opening at once.
        /// </summary>
        public bool ShowInSolutionExplorer { get; set; }

        /// <summary>
        /// Whether the toolbox, property grid and designer tools are shown with the screen.
        /// </summary>
        public bool ShowDesignerItems { get; set; }

        /// <summary>
        /// Whether the output window is shown with the screen.
        /// </summary>
        public bool ShowOuputPanel { get; set; }

        /// <summary>
        /// Whether the screen's tab menu offers close only.
        /// </summary>
        public bool ShowCloseOnly { get; set; }

        /// <summary>
        /// Input mask of the New dialog.
        /// </summary>
        public string NewNameMask { get; set; }

        /// <summary>
        /// Regular expression a new item's name must match; by default a name that starts with a
        /// letter or underscore.
        /// </summary>
        public virtual string NameValidationRegex { get; set; }

        /// <summary>
        /// The item the screen shows: its Name.
        /// </summary>
        public string Key
        {
            get { return Name; }
        }

        /// <summary>
        /// Level of detail the solution explorer lists the screen's items at.
        /// </summary>
        public decimal ExplorerLevel { get; set; }

        /// <summary>
        /// Whether the screen has unsaved changes.
        /// </summary>
        public bool HasChanges { get; set; }

        /// <summary>
        /// Whether the screen was opened in privileged ("R&amp;D Only") mode.
        /// </summary>
        protected bool PrivlidgedMode
        {
            get { return mPrivlidgedMode; }
        }

        #endregion

        #region Virtual members

        /// <summary>
        /// Returns the screen that shows the named item.
        /// </summary>
        public virtual ContentAreaBase Open(string name)
        {
            return this;
        }

        /// <summary>
        /// Creates a new item and returns the screen that shows it.
        /// </summary>
        public virtual ContentAreaBase CreateNew(string name)
        {
            return null;
        }

        /// <summary>
        /// Deletes the named item.
        /// </summary>
        public virtual bool Delete(string name)
        {
            return false;
        }

        /// <summary>
        /// Whether the named item may be deleted.
        /// </summary>
        public virtual bool DeleteAllowed(string name)
        {
            return true;
        }

        /// <summary>
        /// Renames an item.
        /// </summary>
        public virtual bool Rename(string oldName, string newName)
        {
            return false;
        }

        /// <summary>
        /// Saves the screen's changes.
        /// </summary>
        public virtual bool Save()
        {
            ClearChanges();
            return true;
        }

        /// <summary>
        /// The items listed under the screen in the solution explorer.
        /// </summary>
        public virtual List<TreeNode> GetExplorerItems()
        {
            return new List<TreeNode>();
        }

        /// <summary>
        /// Whether the solution explorer filters the screen's items by lookup level.
        /// </summary>
        public virtual bool ExplorerShowLevelsEnabled()
        {
            return false;
        }

        /// <summary>
        /// Called when the screen's tab is selected.
        /// </summary>
        public virtual void TabActivated()
        {
        }

        /// <summary>
        /// Called when another tab is selected.
        /// </summary>
        public virtual void TabDeActivated()
        {
        }

        internal virtual void DoUnitTest()
        {
        }

        #endregion

        /// <summary>
        /// Runs the screen's self test (main window's hidden Unit Test item).
        /// </summary>
        public void UnitTest()
        {
            DoUnitTest();
        }

        /// <summary>
        /// Turns privileged ("R&amp;D Only") mode on or off.
        /// </summary>
        public void EnablePrivlidgedMode(bool enabled)
        {
            mPrivlidgedMode = enabled;
        }

        /// <summary>
        /// Marks the screen as changed.
        /// </summary>
        public void FireDataChange()
        {
            HasChanges = true;
            if (DataChanged != null)
            {
                DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Marks the screen as unchanged.
        /// </summary>
        public void ClearChanges()
        {
            HasChanges = false;
            if (DataUnchanged != null)
            {
                DataUnchanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// One instance of every listed screen of the program, in display order.
        /// </summary>
        public static List<ContentAreaBase> GetAllContentAreas()
        {
            List<ContentAreaBase> contentAreas = new List<ContentAreaBase>();
            foreach (Type type in LoadableTypes())
            {
                if (type != null && type.IsSubclassOf(typeof(ContentAreaBase)) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
                {
                    ContentAreaBase cab = (ContentAreaBase)Activator.CreateInstance(type);
                    if (cab.GroupName == HiddenGroupName || cab.DisplayName.Length == 0)
                    {
                        cab.Dispose();
                    }
                    else
                    {
                        contentAreas.Add(cab);
                    }
                }
            }
            return contentAreas.OrderBy(cab => cab.DisplayIndex).ThenBy(cab => cab.DisplayName).ToList();
        }

        /// <summary>
        /// The program's types; where a type cannot load (the WPF document outline under Mono) its
        /// entry is null.
        /// </summary>
        private static Type[] LoadableTypes()
        {
            try
            {
                return typeof(ContentAreaBase).Assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types;
            }
        }

        /// <summary>
        /// The listed screens gathered under the given parent item.
        /// </summary>
        public static List<ContentAreaBase> GetAllContentAreas(string parentItem)
        {
            List<ContentAreaBase> children = new List<ContentAreaBase>();
            foreach (ContentAreaBase cab in GetAllContentAreas())
            {
                if (cab.ParentItem == parentItem)
                {
                    children.Add(cab);
                }
                else
                {
                    cab.Dispose();
                }
            }
            return children;
        }
    }
}
