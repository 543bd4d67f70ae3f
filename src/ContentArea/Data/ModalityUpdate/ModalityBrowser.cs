using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.DataWindow.DataWindowBase.DWHelpers;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Base;
using Velneto.RISr2.r2Common.Controls;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Data.ModalityUpdate
{
    /// <summary>
    /// The organisation structure with each unit's modalities below it. When editable, Add puts a new
    /// modality (no type yet: key 0) under the active unit and Delete removes the active modality with its
    /// schedule group assignments; the rows change in <see cref="ModalityDataSet"/> and
    /// <see cref="ModalityScheduledGroupDataSet"/> only, for the owner to save.
    /// </summary>
    public class ModalityBrowser : BaseOrgStructureBrowser
    {
        private const string csModalityIdentifier = "MODALITY";

        private readonly Modality mModality = new Modality();
        private readonly ModalityScheduleGroup mScheduleGroups = new ModalityScheduleGroup();

        /// <summary>Whether the tool bar offers the schedule groups a modality is assigned to.</summary>
        public bool mBlnShowViewModalityAssignments = false;

        /// <summary>Raised after a modality's node became active.</summary>
        public event AfterNodeChangedEventHandler AfterModalityNodeActivated;

        /// <summary>Raised after Add put a new modality in the tree and activated it.</summary>
        public event AfterNodeChangedEventHandler ModalityRowAdded;

        /// <summary>Raised after Delete removed the active modality; no node is active then.</summary>
        public event EventHandler ModalityRowDeleted;

        /// <summary>Identifier of the nodes of modalities.</summary>
        public string Identifier
        {
            get { return csModalityIdentifier; }
        }

        /// <summary>The modalities the tree shows and edits.</summary>
        public Modality ModalityDataSet
        {
            get { return mModality; }
        }

        /// <summary>The schedule groups with the modalities assigned to them.</summary>
        public ModalityScheduleGroup ModalityScheduledGroupDataSet
        {
            get { return mScheduleGroups; }
        }

        /// <summary>Adds View Modality Assignments to the tool bar when asked for.</summary>
        protected override void OnLoad(EventArgs e)
        {
            if (mBlnShowViewModalityAssignments)
            {
                mToolStrip.Items.Add(new ToolStripButton("Assignments", null, delegate { ShowAssignments(); }, "btnAssignments"));
            }
            base.OnLoad(e);
        }

        /// <summary>Loads the units, the modalities and the schedule groups.</summary>
        protected override void LoadData()
        {
            base.LoadData();
            RISDataStore.getInstance().loadLookupTable(mModality);
            RISDataStore.getInstance().loadLookupTable(mScheduleGroups);
        }

        /// <summary>The node of a unit with its units and then its modalities, ordered by code.</summary>
        protected override UltraTreeNode CreateOrgNode(OrganizationStructure.ORG_STRUCTURERow row)
        {
            UltraTreeNode node = base.CreateOrgNode(row);
            foreach (Modality.MODALITYRow modality in mModality.MODALITY.Cast<Modality.MODALITYRow>()
                .Where(m => m.RowState != DataRowState.Deleted && !m.IsORG_STRUCTURE_KEYNull() && m.ORG_STRUCTURE_KEY == row.ORG_STRUCTURE_KEY)
                .OrderBy(m => m.IsCODENull() ? string.Empty : m.CODE, StringComparer.OrdinalIgnoreCase))
            {
                node.Nodes.Add(CreateModalityNode(modality));
            }
            return node;
        }

        /// <summary>The modality or unit row a node stands for.</summary>
        protected override DataRow RowOf(TreeNodeInfo info)
        {
            return info.Identifier == csModalityIdentifier ? mModality.MODALITY.FindByMODALITY_KEY(info.Key) : base.RowOf(info);
        }

        /// <summary>What the node of a modality or unit row holds in its Tag.</summary>
        protected override TreeNodeInfo NodeInfo(DataRow row)
        {
            Modality.MODALITYRow modality = row as Modality.MODALITYRow;
            return modality == null ? base.NodeInfo(row) : new TreeNodeInfo(csModalityIdentifier, modality.MODALITY_KEY);
        }

        /// <summary>Raises AfterModalityNodeActivated for a modality, AfterOrgNodeActivated for a unit.</summary>
        protected override void OnNodeActivated(NodeEventArgs e)
        {
            if (((TreeNodeInfo)e.TreeNode.Tag).Identifier != csModalityIdentifier)
            {
                base.OnNodeActivated(e);
            }
            else if (AfterModalityNodeActivated != null)
            {
                AfterModalityNodeActivated(this, e);
            }
        }

        /// <summary>Adds a modality under the active unit (or beside the active modality) and activates it.</summary>
        protected override void AddRow()
        {
            if (ActiveNode == null)
            {
                MessageBoxCS.Show("Select the unit the new modality belongs to.", "Modality maintenance");
                return;
            }
            UltraTreeNode orgNode = ((TreeNodeInfo)ActiveNode.Tag).Identifier == csModalityIdentifier ? ActiveNode.Parent : ActiveNode;
            if (!CanLeaveActiveNode())
            {
                return;
            }
            Modality.MODALITYRow row = mModality.MODALITY.NewMODALITYRow();
            row.CODE = string.Empty;
            row.DESCRIPTION = string.Empty;
            row.MODALITY_TYPE_KEY = 0;
            row.ORG_STRUCTURE_KEY = ((TreeNodeInfo)orgNode.Tag).Key;
            mModality.MODALITY.AddMODALITYRow(row);
            UltraTreeNode node = CreateModalityNode(row);
            orgNode.Nodes.Add(node);
            ActivateAdded(node, ModalityRowAdded);
        }

        /// <summary>Deletes the active modality and its schedule group assignments.</summary>
        protected override void DeleteRow()
        {
            Modality.MODALITYRow row = ActiveDatarow as Modality.MODALITYRow;
            if (row == null)
            {
                MessageBoxCS.Show("Select the modality to delete.", "Modality maintenance");
                return;
            }
            ModalityScheduleGroup.MODALITY_SCHEDULERow[] assignments = Assignments(row);
            string question = "Delete '" + ActiveNode.Text + "'?" + (assignments.Length == 0 ? string.Empty
                : " Its " + assignments.Length + " schedule group assignment(s) are deleted with it.");
            if (MessageBoxCS.Show(question, "Modality maintenance", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            foreach (ModalityScheduleGroup.MODALITY_SCHEDULERow assignment in assignments)
            {
                assignment.Delete();
            }
            row.Delete();
            RemoveActiveNode(ModalityRowDeleted);
        }

        private UltraTreeNode CreateModalityNode(Modality.MODALITYRow row)
        {
            UltraTreeNode node = new UltraTreeNode(csModalityIdentifier + row.MODALITY_KEY, row.IsCODENull() ? string.Empty : row.CODE);
            node.Tag = new TreeNodeInfo(csModalityIdentifier, row.MODALITY_KEY);
            return node;
        }

        private ModalityScheduleGroup.MODALITY_SCHEDULERow[] Assignments(Modality.MODALITYRow row)
        {
            return mScheduleGroups.MODALITY_SCHEDULE.Cast<ModalityScheduleGroup.MODALITY_SCHEDULERow>()
                .Where(s => s.RowState != DataRowState.Deleted && !s.IsMODALITY_KEYNull() && s.MODALITY_KEY == row.MODALITY_KEY).ToArray();
        }

        private void ShowAssignments()
        {
            Modality.MODALITYRow row = ActiveDatarow as Modality.MODALITYRow;
            if (row == null)
            {
                MessageBoxCS.Show("Select a modality.", "Modality maintenance");
                return;
            }
            string[] groups = Assignments(row)
                .Select(s => mScheduleGroups.MODALITY_SCHEDULE_GROUP.FindByMODALITY_SCHEDULE_GROUP_KEY(s.MODALITY_SCHEDULE_GROUP_KEY))
                .Where(g => g != null).Select(g => g.NAME).Distinct().OrderBy(n => n).ToArray();
            MessageBoxCS.Show(groups.Length == 0 ? "'" + ActiveNode.Text + "' is assigned to no schedule group."
                : "'" + ActiveNode.Text + "' is assigned to:\r\n" + string.Join("\r\n", groups), "Modality Assignments");
        }
    }
}
