/*
 * Holds the navigation bar's NavGroup and NavItem collections and offers lookups by text or key,
 * plus add methods that reject duplicate text. The "Click here to add..." placeholder is handled
 * separately: any number of placeholder groups may be added, and key lookups skip placeholder
 * groups and items. Removing or clearing items disposes them, while groups are only dropped from
 * the list.
 */
using System.Collections.Generic;

namespace ExplorerBarWork
{
#pragma warning disable 1591
    public class NavBarContainerClass
    {
        private static readonly string ClickHereToAdd = "Click here to add...";
        private ICollection<NavGroup> mNavGroups      = null;
        private ICollection<NavItem>  mNavItems       = null;

        public NavBarContainerClass()
        {
            mNavGroups = new List<NavGroup>();
            mNavItems = new List<NavItem>();
        }

        public ICollection<NavGroup> NavGroupList
        {
            get { return mNavGroups; }
            set { mNavGroups = value; }
        }

        public ICollection<NavItem> NavItemList
        {
            get { return mNavItems; }
            set { mNavItems = value; }
        }

        public bool NavGroupListContains(NavGroup group)
        {
            foreach (NavGroup g in mNavGroups)
            {
                if (g == group)
                {
                    return true;
                }
            }
            return false;
        }

        public bool NavGroupListContains(string GroupText)
        {
            foreach (NavGroup g in mNavGroups)
            {
                // Text comparison uses ordinal, case-sensitive string equality, so "Orders" and
                // "orders" count as different groups.
                if (g.Text == GroupText)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the first group whose text matches, or null when none does.
        /// </summary>
        public NavGroup getNavGroup(string GroupText)
        {
            NavGroup group = null;
            foreach (NavGroup g in mNavGroups)
            {
                if (g.Text == GroupText)
                {
                    return g;
                }
            }
            return group;
        }

        public NavGroup getNavGroup(decimal GroupKey)
        {
            NavGroup group = null;
            foreach (NavGroup g in mNavGroups)
            {
                // Placeholder groups are skipped so that their key never answers a key lookup.
                if (g.Text == ClickHereToAdd)
                {
                    continue;
                }

                if (g.Key == GroupKey)
                {
                    return g;
                }
            }
            return group;
        }

        public NavItem getNavItem(string ItemText)
        {
            NavItem retVal = null;
            foreach (NavItem i in mNavItems)
            {
                if (i.Text == ItemText)
                {
                    return i;
                }
            }
            return retVal;
        }

        public NavItem getNavItem(decimal NavItemKey)
        {
            NavItem retVal = null;
            foreach (NavItem i in mNavItems)
            {
                if (i.Text == ClickHereToAdd)
                {
                    continue;
                }

                if (i.Key == NavItemKey)
                {
                    return i;
                }
            }
            return retVal;
        }

        public bool NavItemListContains(NavItem item)
        {
            foreach (NavItem i in mNavItems)
            {
                if (i == item)
                {
                    return true;
                }
            }

            return false;
        }

        public bool NavItemListContains(string ItemText)
        {
            foreach (NavItem i in mNavItems)
            {
                if (i.Text == ItemText)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Disposes every item, then swaps in new empty lists instead of clearing the old ones. A
        /// collection obtained earlier through NavGroupList or NavItemList therefore keeps its
        /// previous contents.
        /// </summary>
        public void ClearGroupsAndItems()
        {
            //leak fix
            foreach (NavItem i in mNavItems)
            {
                i.Dispose();
            }

            foreach (NavGroup g in mNavGroups)
            {
            }

            mNavGroups = new List<NavGroup>();
            mNavItems = new List<NavItem>();
        }

        public void Remove(NavGroup g)
        {
            if (g == null)
            {
                return;
            }
            // The group is dropped from the list but not disposed.
            mNavGroups.Remove(g);
        }

        public void Remove(NavItem i)
        {
            if (i == null)
            {
                return;
            }
            // The item is disposed even when it is not in the list.
            i.Dispose();
            mNavItems.Remove(i);
        }
        /// <summary>
        /// verify title
        /// </summary>
        /// <param name="g"></param>
        public bool Add(NavGroup g)
        {
            
            // For example, with a group "Orders" present, adding another "Orders" returns false
            // and changes nothing, while a placeholder group is always appended.
            if (g.Text == ClickHereToAdd || !NavGroupListContains(g.Text)) { mNavGroups.Add(g); return true; }
            return false;
        }
        /// <summary>
        /// verify title
        /// </summary>
        /// <param name="i"></param>
        public bool Add(NavItem i)
        {
            // Items get no placeholder exception, so a second item with the placeholder text is
            // rejected.
            if (!NavItemListContains(i.Text))
            {
                mNavItems.Add(i);
                return true;
            }

            return false;
        }
    }
#pragma warning restore 1591
}
