/*
 * Builds a case-insensitive map from item name to level for the signed-in user, cached in msLevels
 * until the user ID changes or UpdateAuthorizationDs saves, and every check reads that map.
 * Register and ApplySecurity walk a control tree. They look up each control, and each context-menu
 * or tool-strip item, by AccessibleName and then AccessibleDescription. They hide it at Hidden and
 * disable it at any other level short of full use. Register also hooks ControlAdded so that
 * children added later get the same treatment. For editing, one user's or group's assignments are
 * loaded and padded with denied rows for every item, and the changes to save are later taken from
 * them, dropping new rows still at denied.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.r2Common.Utils;

namespace Velneto.RISr2.r2Common.Login
{
    /// <summary>
    /// The signed-in user's rights on the authorization items (AUTH_ITEM, AUTH_LEVEL,
    /// AUTH_ASSIGNMENT), and their application to controls named after an item by their
    /// AccessibleName (or AccessibleDescription). A user's level on an item is the user's own
    /// assignment unless that is <see cref="AuthLevelEnum.ACCESS_DENIED"/>, else the best level
    /// of the user's groups, else <see cref="AuthLevelEnum.ACCESS_DENIED"/>.
    /// </summary>
    public static class AuthorizationManager
    {
        /// <summary>
        /// Named levels.
        /// </summary>
        public static class AuthorizationLevel
        {
            /// <summary>Full use.</summary>
            public const AuthLevelEnum ReadWrite = AuthLevelEnum.ACCESS_ALLOWED;
        }

        /// <summary>
        /// Weakest to strongest; Rank uses this order only to choose the best of several group
        /// levels, and a level not listed ranks -1, below all of these.
        /// </summary>
        private static readonly AuthLevelEnum[] msRanking =
        {
            AuthLevelEnum.ACCESS_EXPLICIT_DENIED, AuthLevelEnum.ACCESS_DENIED, AuthLevelEnum.Hidden, AuthLevelEnum.Disabled,
            AuthLevelEnum.ReadOnly, AuthLevelEnum.ACCESS_ALLOWED, AuthLevelEnum.Admin, AuthLevelEnum.HasAllRights
        };

        /// <summary>
        /// Valid only while msLevelsUser equals the signed-in user's ID; setting it to null forces
        /// a reload on the next check.
        /// </summary>
        private static Dictionary<string, AuthLevelEnum> msLevels;
        private static string msLevelsUser;

        /// <summary>
        /// The signed-in user's level on the item; an empty name needs no right, an unknown item
        /// is denied.
        /// </summary>
        public static AuthLevelEnum GetAuthLevelCurrentUser(string itemName)
        {
            // A control that names no item needs no right, so it stays usable.
            if (string.IsNullOrEmpty(itemName))
            {
                return AuthLevelEnum.ACCESS_ALLOWED;
            }
            AuthLevelEnum level;
            // The name is trimmed and case is ignored, matching how the map is built from trimmed
            // item names with OrdinalIgnoreCase.
            return CurrentLevels().TryGetValue(itemName.Trim(), out level) ? level : AuthLevelEnum.ACCESS_DENIED;
        }

        /// <summary>
        /// The user's assignments, with a new assignment at <see cref="AuthLevelEnum.ACCESS_DENIED"/>
        /// for each item the user has none on, so that every item can be edited.
        /// </summary>
        public static AuthAssignment GetAuthorizationDs(decimal personKey)
        {
            return GetAssignments(personKey, true);
        }

        /// <summary>
        /// The group's assignments, completed like those of <see cref="GetAuthorizationDs"/>.
        /// </summary>
        public static AuthAssignment GetAuthorizationDsForGroups(decimal userGroupKey)
        {
            return GetAssignments(userGroupKey, false);
        }

        /// <summary>
        /// The changes to save of a user's (or group's) edited assignments: changed and removed
        /// assignments, and new ones that give a level other than
        /// <see cref="AuthLevelEnum.ACCESS_DENIED"/>, made out to the user or group.
        /// </summary>
        public static AuthAssignment GetUpdateAuthorizationDs(AuthAssignment assignments, decimal userOrGroupKey, bool isUser)
        {
            // GetChanges gives null when nothing was edited, and the empty set then saves nothing.
            AuthAssignment changes = (AuthAssignment)assignments.GetChanges() ?? new AuthAssignment();
            object deniedKey = LevelKey(AuthLevelEnum.ACCESS_DENIED);
            // Padding rows from GetAssignments are still in the Added state, so GetChanges returns
            // all of them. A row still at denied would only record what having no assignment
            // already means, so it is dropped. Every other new row is made out to the user or
            // group.
            foreach (AuthAssignment.AUTH_ASSIGNMENTRow row in changes.AUTH_ASSIGNMENT.Select("", "", DataViewRowState.Added))
            {
                // deniedKey is null when no level row has the denied code, and then no row is
                // dropped.
                if (deniedKey != null && !row.IsAUTH_LEVEL_KEYNull() && row.AUTH_LEVEL_KEY == (decimal)deniedKey)
                {
                    changes.AUTH_ASSIGNMENT.RemoveAUTH_ASSIGNMENTRow(row);
                    continue;
                }
                // Exactly one of USER_KEY and USER_GROUP_KEY ends up set, as isUser chooses.
                SetOwner(row, userOrGroupKey, isUser);
            }
            return changes;
        }

        /// <summary>
        /// Saves the assignments to the server; the signed-in user's rights are read again.
        /// </summary>
        public static void UpdateAuthorizationDs(AuthAssignment assignments)
        {
            RISDataStore.getInstance().updateLookupTable(assignments);
            // The next check reloads from the server, so a change to the signed-in user's own
            // rights takes effect without signing in again.
            msLevels = null;
        }

        /// <summary>
        /// Applies the signed-in user's rights to the form's controls and menu items, and to
        /// controls added to it later.
        /// </summary>
        public static void Register(Form form)
        {
            if (form == null)
            {
                return;
            }
            // With watch true, every control in the tree also gets the ControlAdded handler.
            ApplyToTree(form, true);
        }

        /// <summary>
        /// Applies the signed-in user's rights to the controls and menu items of the screen.
        /// </summary>
        public static void ApplySecurity(Control screen)
        {
            if (screen != null)
            {
                ApplyToTree(screen, false);
            }
        }

        /// <summary>
        /// Shows and enables the control as asked, as far as the signed-in user's right on its
        /// item allows (hidden when Hidden, disabled unless full use).
        /// </summary>
        public static void ChangeAccessiblity(Control control, bool visible, bool enabled)
        {
            AuthLevelEnum? level = LevelOf(control.AccessibleName, control.AccessibleDescription);
            // Hidden hides the control even when visible is asked for. A control tied to no item
            // (level null) keeps the requested state.
            control.Visible = visible && level != AuthLevelEnum.Hidden;
            // Only full-use levels leave the control enabled; for example, ReadOnly with enabled
            // true gives Enabled false.
            control.Enabled = enabled && (level == null || IsUsable(level.Value));
        }

        /// <summary>
        /// Shows and enables the menu item as asked, as far as the signed-in user's right on its
        /// item allows.
        /// </summary>
        public static void ChangeAccessiblity(ToolStripItem item, bool visible, bool enabled)
        {
            AuthLevelEnum? level = LevelOf(item.AccessibleName, item.AccessibleDescription);
            item.Visible = visible && level != AuthLevelEnum.Hidden;
            item.Enabled = enabled && (level == null || IsUsable(level.Value));
        }

        private static bool IsUsable(AuthLevelEnum level)
        {
            // These are the levels that count as full use. Every other level, including ReadOnly
            // and both denied levels, disables the control.
            return level == AuthLevelEnum.ACCESS_ALLOWED || level == AuthLevelEnum.Admin || level == AuthLevelEnum.HasAllRights;
        }

        private static AuthLevelEnum? LevelOf(string name, string description)
        {
            Dictionary<string, AuthLevelEnum> levels = CurrentLevels();
            // AccessibleName wins. The description is looked up only when the name is empty or
            // names no item.
            foreach (string key in new string[] { name, description })
            {
                AuthLevelEnum level;
                if (!string.IsNullOrEmpty(key) && levels.TryGetValue(key.Trim(), out level))
                {
                    return level;
                }
            }
            // Null means the control is tied to no item, which callers treat as no restriction.
            return null;
        }

        private static void Restrict(AuthLevelEnum? level, Action hide, Action disable)
        {
            // Hidden takes precedence over disabling. Restrict only ever turns Visible or Enabled
            // off, never on, so applying rights again never undoes a restriction the screen made
            // itself.
            if (level == AuthLevelEnum.Hidden)
            {
                hide();
            }
            else if (level != null && !IsUsable(level.Value))
            {
                disable();
            }
        }

        private static void ApplyToTree(Control parent, bool watch)
        {
            ApplyToItems(parent);
            if (watch)
            {
                // Removing the handler before adding it keeps a single subscription per control
                // when the same tree is walked more than once.
                parent.ControlAdded -= new ControlEventHandler(Parent_ControlAdded);
                parent.ControlAdded += new ControlEventHandler(Parent_ControlAdded);
            }
            // Only the children are restricted here, not the parent passed in; each child is
            // restricted before its own subtree is walked.
            foreach (Control control in parent.Controls)
            {
                Restrict(LevelOf(control.AccessibleName, control.AccessibleDescription), delegate { control.Visible = false; }, delegate { control.Enabled = false; });
                ApplyToTree(control, watch);
            }
        }

        private static void Parent_ControlAdded(object sender, ControlEventArgs e)
        {
            // A newly added control is restricted and then fully walked with watching on, so
            // controls nested inside it are covered as well.
            Restrict(LevelOf(e.Control.AccessibleName, e.Control.AccessibleDescription), delegate { e.Control.Visible = false; }, delegate { e.Control.Enabled = false; });
            ApplyToTree(e.Control, true);
        }

        private static void ApplyToItems(Control control)
        {
            // The control's context menu, and the items of any ToolStrip such as a menu bar or
            // toolbar, are restricted too.
            if (control.ContextMenuStrip != null)
            {
                ApplyToItems(control.ContextMenuStrip.Items);
            }
            ToolStrip strip = control as ToolStrip;
            if (strip != null)
            {
                ApplyToItems(strip.Items);
            }
        }

        private static void ApplyToItems(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                Restrict(LevelOf(item.AccessibleName, item.AccessibleDescription), delegate { item.Visible = false; }, delegate { item.Enabled = false; });
                ToolStripDropDownItem dropDown = item as ToolStripDropDownItem;
                // Submenus are walked recursively, so a nested item is restricted whatever level
                // its parent item has.
                if (dropDown != null && dropDown.HasDropDownItems)
                {
                    ApplyToItems(dropDown.DropDownItems);
                }
            }
        }

        private static Dictionary<string, AuthLevelEnum> CurrentLevels()
        {
            UserContext user = UserContext.getInstance();
            // The cache is keyed by userID, so signing in as someone else rebuilds the map.
            if (msLevels != null && msLevelsUser == user.userID)
            {
                return msLevels;
            }
            Dictionary<string, AuthLevelEnum> levels = new Dictionary<string, AuthLevelEnum>(StringComparer.OrdinalIgnoreCase);
            // Without user details an empty map is returned and nothing is cached, so every named
            // item is denied until the details exist.
            if (user.userDetail == null)
            {
                return levels;
            }
            RISDataStore store = RISDataStore.getInstance();
            AuthItem items = new AuthItem();
            AuthLevel authLevels = new AuthLevel();
            AuthAssignment assignments = new AuthAssignment();
            store.loadLookupTable(items);
            store.loadLookupTable(authLevels);
            store.loadLookupTable(assignments);

            // Holds the group keys of the signed-in person's memberships; rows of other persons
            // are ignored.
            HashSet<decimal> groups = new HashSet<decimal>();
            foreach (ApplicationUser.USER_X_USER_GROUPRow membership in user.userDetail.USER_X_USER_GROUP)
            {
                if (!membership.IsUSER_GROUP_KEYNull() && !membership.IsPERSON_KEYNull() && membership.PERSON_KEY == user.userPersonKey)
                {
                    groups.Add(membership.USER_GROUP_KEY);
                }
            }

            Dictionary<decimal, AuthLevelEnum> own = new Dictionary<decimal, AuthLevelEnum>();
            Dictionary<decimal, AuthLevelEnum> best = new Dictionary<decimal, AuthLevelEnum>();
            // Each assignment's level key is resolved to the OBJ_CODE of its AUTH_LEVEL row, which
            // is cast to AuthLevelEnum. Rows with no level row, or with no OBJ_CODE, are skipped.
            foreach (AuthAssignment.AUTH_ASSIGNMENTRow row in assignments.AUTH_ASSIGNMENT)
            {
                if (row.IsAUTH_ITEM_KEYNull() || row.IsAUTH_LEVEL_KEYNull())
                {
                    continue;
                }
                AuthLevel.AUTH_LEVELRow levelRow = authLevels.AUTH_LEVEL.FindByAUTH_LEVEL_KEY(row.AUTH_LEVEL_KEY);
                if (levelRow == null || levelRow.IsOBJ_CODENull())
                {
                    continue;
                }
                AuthLevelEnum level = (AuthLevelEnum)levelRow.OBJ_CODE;
                // A row owned by the user counts as the user's own even if it also carries a group
                // key; with several own rows for one item, the last one read wins.
                if (!row.IsUSER_KEYNull() && row.USER_KEY == user.userPersonKey)
                {
                    own[row.AUTH_ITEM_KEY] = level;
                }
                else if (!row.IsUSER_GROUP_KEYNull() && groups.Contains(row.USER_GROUP_KEY))
                {
                    AuthLevelEnum current;
                    // Among groups the higher rank wins; for example, group levels ReadOnly and
                    // ACCESS_ALLOWED on one item give ACCESS_ALLOWED.
                    if (!best.TryGetValue(row.AUTH_ITEM_KEY, out current) || Rank(level) > Rank(current))
                    {
                        best[row.AUTH_ITEM_KEY] = level;
                    }
                }
            }

            foreach (AuthItem.AUTH_ITEMRow item in items.AUTH_ITEM)
            {
                if (item.IsNAMENull())
                {
                    continue;
                }
                AuthLevelEnum level;
                // The user's own level stands unless it is missing or ACCESS_DENIED, in which case
                // the best group level is used, and failing that, denied. For example, own
                // ReadOnly with group Admin gives ReadOnly, while own ACCESS_DENIED with group
                // Admin gives Admin. An own ACCESS_EXPLICIT_DENIED is kept, so it overrides every
                // group.
                if (!own.TryGetValue(item.AUTH_ITEM_KEY, out level) || level == AuthLevelEnum.ACCESS_DENIED)
                {
                    if (!best.TryGetValue(item.AUTH_ITEM_KEY, out level))
                    {
                        level = AuthLevelEnum.ACCESS_DENIED;
                    }
                }
                // Items whose trimmed names differ only in case share one entry, and the last one
                // read wins.
                levels[item.NAME.Trim()] = level;
            }
            msLevels = levels;
            msLevelsUser = user.userID;
            return levels;
        }

        private static int Rank(AuthLevelEnum level)
        {
            // Gives -1 for a level not in msRanking.
            return Array.IndexOf(msRanking, level);
        }

        private static object LevelKey(AuthLevelEnum level)
        {
            AuthLevel authLevels = new AuthLevel();
            RISDataStore.getInstance().loadLookupTable(authLevels);
            // The level lookup is reloaded on every call. The first row whose OBJ_CODE equals the
            // enum's numeric value supplies the key, and null is returned when there is none.
            DataRow[] rows = authLevels.AUTH_LEVEL.Select(authLevels.AUTH_LEVEL.OBJ_CODEColumn.ColumnName + " = " + (int)level);
            return rows.Length == 0 ? null : rows[0][authLevels.AUTH_LEVEL.AUTH_LEVEL_KEYColumn];
        }

        private static void SetOwner(AuthAssignment.AUTH_ASSIGNMENTRow row, decimal userOrGroupKey, bool isUser)
        {
            if (isUser)
            {
                row.USER_KEY = userOrGroupKey;
                row.SetUSER_GROUP_KEYNull();
            }
            else
            {
                row.USER_GROUP_KEY = userOrGroupKey;
                row.SetUSER_KEYNull();
            }
        }

        private static AuthAssignment GetAssignments(decimal userOrGroupKey, bool isUser)
        {
            AuthAssignment assignments = new AuthAssignment();
            // Only rows whose USER_KEY (or USER_GROUP_KEY for a group) equals the key are read.
            // AcceptChanges marks them unchanged, so only later edits and the padding rows below
            // count as changes.
            RISDataStore.getInstance().getLookupTable(assignments, assignments.AUTH_ASSIGNMENT,
                isUser ? assignments.AUTH_ASSIGNMENT.USER_KEYColumn : assignments.AUTH_ASSIGNMENT.USER_GROUP_KEYColumn, userOrGroupKey);
            assignments.AcceptChanges();

            AuthItem items = new AuthItem();
            RISDataStore.getInstance().loadLookupTable(items);
            object deniedKey = LevelKey(AuthLevelEnum.ACCESS_DENIED);
            foreach (AuthItem.AUTH_ITEMRow item in items.AUTH_ITEM)
            {
                // An item that already has any assignment is left as it is; every other item gets
                // one padding row.
                if (assignments.AUTH_ASSIGNMENT.Select(assignments.AUTH_ASSIGNMENT.AUTH_ITEM_KEYColumn.ColumnName + " = " + item.AUTH_ITEM_KEY).Length > 0)
                {
                    continue;
                }
                AuthAssignment.AUTH_ASSIGNMENTRow row = assignments.AUTH_ASSIGNMENT.NewAUTH_ASSIGNMENTRow();
                row.AUTH_ITEM_KEY = item.AUTH_ITEM_KEY;
                // Without a denied level row, the padding row is left with no level key.
                if (deniedKey != null)
                {
                    row.AUTH_LEVEL_KEY = (decimal)deniedKey;
                }
                SetOwner(row, userOrGroupKey, isUser);
                assignments.AUTH_ASSIGNMENT.AddAUTH_ASSIGNMENTRow(row);
            }
            return assignments;
        }
    }
}
