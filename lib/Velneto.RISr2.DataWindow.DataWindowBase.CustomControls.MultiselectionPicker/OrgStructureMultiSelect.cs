/*
 * Shows the organization structure as a dialog tree, loaded from the lookup table through
 * RISDataStore. In multi-select mode the tree has check boxes and the given keys start checked; in
 * single mode the node of a given key starts selected. Entries rejected by the filter get no Tag
 * and grey text, BeforeCheck stops them from being checked, and SelectedOrgStructure skips
 * untagged nodes. The mode must be set before InitializeComponent, because InitializeComponent
 * reads it to turn on the check boxes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.MultiselectionPicker
{
    /// <summary>
    /// Picks entries of the organization structure from its tree: several (checked) or one
    /// (selected).
    /// </summary>
    public class OrgStructureMultiSelect : Form
    {
        /// <summary>
        /// Fixed for the dialog's lifetime; it decides both the tree's check boxes and how
        /// SelectedOrgStructure reads the result.
        /// </summary>
        private readonly bool mMultiSelect;
        /// <summary>
        /// Keys are held as strings and compared with keys formatted in the invariant culture.
        /// </summary>
        private readonly HashSet<string> mInitialKeys;
        private TreeView tvOrgStructure;

        /// <summary>
        /// The tree with the entries of the given keys checked.
        /// </summary>
        public OrgStructureMultiSelect(string[] selectedKeys)
            : this(selectedKeys, true, null)
        {
        }

        /// <summary>
        /// The tree for picking several entries (checked) or one (selected); a filter limits the
        /// entries that can be picked.
        /// </summary>
        internal OrgStructureMultiSelect(string[] selectedKeys, bool multiSelect, Predicate<OrganizationStructure.ORG_STRUCTURERow> selectable)
        {
            mMultiSelect = multiSelect;
            // A null key array means nothing starts picked, and duplicate keys collapse into one.
            mInitialKeys = new HashSet<string>(selectedKeys ?? new string[0]);
            InitializeComponent();
            LoadTree(selectable);
        }

        /// <summary>
        /// The picked entries: ORG_STRUCTURE_KEY and the entry's text.
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> SelectedOrgStructure
        {
            get
            {
                List<KeyValuePair<string, string>> picked = new List<KeyValuePair<string, string>>();
                if (mMultiSelect)
                {
                    // Walks the whole tree depth first, so parents are listed before their
                    // children.
                    AddChecked(tvOrgStructure.Nodes, picked);
                }
                else if (tvOrgStructure.SelectedNode != null && tvOrgStructure.SelectedNode.Tag != null)
                {
                    picked.Add(new KeyValuePair<string, string>((string)tvOrgStructure.SelectedNode.Tag, tvOrgStructure.SelectedNode.Text));
                }
                return picked;
            }
        }

        private static void AddChecked(TreeNodeCollection nodes, List<KeyValuePair<string, string>> picked)
        {
            foreach (TreeNode node in nodes)
            {
                // An untagged node that started checked from the initial keys can still show as
                // checked, but it is never returned.
                if (node.Checked && node.Tag != null)
                {
                    picked.Add(new KeyValuePair<string, string>((string)node.Tag, node.Text));
                }
                // Children are searched whether or not their parent is checked.
                AddChecked(node.Nodes, picked);
            }
        }

        private void LoadTree(Predicate<OrganizationStructure.ORG_STRUCTURERow> selectable)
        {
            OrganizationStructure structure = new OrganizationStructure();
            RISDataStore.getInstance().loadLookupTable(structure);
            Dictionary<decimal, TreeNode> nodes = new Dictionary<decimal, TreeNode>();
            // The first pass creates every node and the second pass attaches them, so a parent
            // that sorts after its child is already in the dictionary. Sorting by description puts
            // siblings in description order.
            foreach (OrganizationStructure.ORG_STRUCTURERow row in structure.ORG_STRUCTURE.Select("", structure.ORG_STRUCTURE.DESCRIPTIONColumn.ColumnName))
            {
                // Invariant formatting keeps key text the same on every locale, so it matches the
                // keys passed in as strings.
                string key = row.ORG_STRUCTURE_KEY.ToString(System.Globalization.CultureInfo.InvariantCulture);
                // The node text is the description when there is one, otherwise the code,
                // otherwise the key itself.
                TreeNode node = new TreeNode(!row.IsDESCRIPTIONNull() && row.DESCRIPTION.Length > 0 ? row.DESCRIPTION : (row.IsCODENull() ? key : row.CODE));
                if (selectable == null || selectable(row))
                {
                    node.Tag = key;
                }
                else
                {
                    node.ForeColor = SystemColors.GrayText;
                }
                node.Checked = mMultiSelect && mInitialKeys.Contains(key);
                nodes[row.ORG_STRUCTURE_KEY] = node;
            }
            foreach (OrganizationStructure.ORG_STRUCTURERow row in structure.ORG_STRUCTURE.Select("", structure.ORG_STRUCTURE.DESCRIPTIONColumn.ColumnName))
            {
                TreeNode parent;
                // A row becomes a root when it has no parent, names itself as its own parent, or
                // names a parent key that is not in the table.
                if (!row.IsPARENT_ORG_STRUCTURE_KEYNull() && row.PARENT_ORG_STRUCTURE_KEY != row.ORG_STRUCTURE_KEY && nodes.TryGetValue(row.PARENT_ORG_STRUCTURE_KEY, out parent))
                {
                    parent.Nodes.Add(nodes[row.ORG_STRUCTURE_KEY]);
                }
                else
                {
                    tvOrgStructure.Nodes.Add(nodes[row.ORG_STRUCTURE_KEY]);
                }
                // When several of the given keys match, the last one in description order ends up
                // selected.
                if (!mMultiSelect && mInitialKeys.Contains(row.ORG_STRUCTURE_KEY.ToString(System.Globalization.CultureInfo.InvariantCulture)))
                {
                    tvOrgStructure.SelectedNode = nodes[row.ORG_STRUCTURE_KEY];
                }
            }
            tvOrgStructure.ExpandAll();
        }

        private void tvOrgStructure_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // Untagged nodes can be unchecked but never checked.
            e.Cancel = e.Node.Tag == null && !e.Node.Checked;
        }

        private void InitializeComponent()
        {
            tvOrgStructure = new TreeView();
            Button btnOK = new Button();
            Button btnCancel = new Button();
            SuspendLayout();

            tvOrgStructure.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tvOrgStructure.CheckBoxes = mMultiSelect;
            tvOrgStructure.HideSelection = false;
            tvOrgStructure.Location = new Point(12, 12);
            tvOrgStructure.Name = "tvOrgStructure";
            tvOrgStructure.Size = new Size(360, 380);
            tvOrgStructure.BeforeCheck += new TreeViewCancelEventHandler(tvOrgStructure_BeforeCheck);

            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(216, 402);
            btnOK.Name = "btnOK";
            btnOK.Text = GUIIntercept.ApplyTranslation("OK");

            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(297, 402);
            btnCancel.Name = "btnCancel";
            btnCancel.Text = GUIIntercept.ApplyTranslation("Cancel");

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(384, 437);
            Controls.AddRange(new Control[] { tvOrgStructure, btnOK, btnCancel });
            MinimizeBox = false;
            Name = "OrgStructureMultiSelect";
            ShowInTaskbar = false;
            Text = GUIIntercept.ApplyTranslation("Organization Structure");
            ResumeLayout(false);
        }
    }
}
