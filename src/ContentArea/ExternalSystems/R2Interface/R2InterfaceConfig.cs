/*
 * Edits the interface engine's servers, their devices and the devices' channels, all held in one
 * R2iConfig DataSet loaded from the data store when the screen loads. A tree built from the live
 * rows, sorted by NAME, lets the user pick a row. Activating a node swaps in that row's editing
 * panel, which writes to the row through bindings. Row changes rename tree nodes. New and Delete
 * change the DataSet and rebuild the tree. Save validates and sends the whole DataSet back in one
 * call, then rebuilds the tree on the same row.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.r2Common.Controls;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ExternalSystems.R2Interface
{
    /// <summary>
    /// Configuration of the R2 interface engine: a tree of its servers, their devices and the
    /// devices' channels; the selected one is edited in its panel (<see cref="R2IServer"/>,
    /// <see cref="R2IDevice"/>, <see cref="R2IChannel"/>). Save sends the whole R2iConfig DataSet.
    /// </summary>
    public class R2InterfaceConfig : ContentAreaBase
    {
        /// <summary>
        /// Null until the Load handler runs, so the tree and panels have nothing to show before
        /// that.
        /// </summary>
        private R2iConfig mR2iConfig;
        private ToolStrip tsCommands;
        private Panel pnlDetail;

        /// <summary>The tree of servers, devices and channels; disabled while a panel shows an error.</summary>
        public UltraTree utR2IConfig;

        /// <summary>Whether the server panel's fields are valid.</summary>
        public bool bAllowSaveServer = true;

        /// <summary>Whether the device panel's fields are valid.</summary>
        public bool bAllowSaveDevice = true;

        /// <summary>Whether the channel panel's fields are valid.</summary>
        public bool bAllowSaveChannel = true;

        public R2InterfaceConfig()
        {
            InitializeComponent();
        }

        /// <summary>A new screen; the name is not used.</summary>
        public override ContentAreaBase Open(string fileName)
        {
            return new R2InterfaceConfig();
        }

        /// <summary>
        /// Sends the configuration to the server; refused while a panel or a grid row shows an error.
        /// </summary>
        public override bool Save()
        {
            // Validate commits a pending edit of the focused control, so the value reaches its row
            // before the checks below.
            Validate();
            // The three flags are set elsewhere; HasErrors reports rows of any table marked with
            // an error.
            if (!bAllowSaveServer || !bAllowSaveDevice || !bAllowSaveChannel || mR2iConfig.HasErrors)
            {
                MessageBoxCS.Show(GUIIntercept.ApplyTranslation("The configuration has errors. Please correct them before saving."), "Vue RIS");
                return false;
            }
            // The active row is taken before the update so that the rebuilt tree can reopen the
            // same node.
            DataRow current = RowOf(utR2IConfig.ActiveNode);
            try
            {
                // If the update throws, the error is shown and false is returned, leaving the
                // DataSet and its pending changes as they were.
                RISDataStore.getInstance().updateLookupTable(mR2iConfig);
            }
            catch (Exception ex)
            {
                MessageBoxCS.ShowException(ex);
                return false;
            }
            ClearChanges();
            FillTree(current);
            return true;
        }

        private void R2InterfaceConfig_Load(object sender, EventArgs e)
        {
            // In the designer nothing is loaded, so mR2iConfig stays null there.
            if (DesignMode)
            {
                return;
            }
            mR2iConfig = new R2iConfig();
            RISDataStore.getInstance().loadLookupTable(mR2iConfig);
            // All three tables share one handler that keeps node captions equal to the rows' NAME
            // values.
            mR2iConfig.R2I_SERVER.RowChanged += new DataRowChangeEventHandler(Entity_RowChanged);
            mR2iConfig.R2I_DEVICE.RowChanged += new DataRowChangeEventHandler(Entity_RowChanged);
            mR2iConfig.R2I_CHANNEL.RowChanged += new DataRowChangeEventHandler(Entity_RowChanged);
            FillTree(null);
            // Loading and showing the first panel are not user changes, so the change state is
            // cleared afterwards.
            ClearChanges();
        }

        /// <summary>Shows the tree again, expanded, with the node of the row (else the first node) active.</summary>
        private void FillTree(DataRow activeRow)
        {
            // Rows marked deleted stay in their tables until saved; Live skips them at every
            // level, and each level is sorted by NAME.
            utR2IConfig.Nodes.Clear();
            foreach (R2iConfig.R2I_SERVERRow server in Live(mR2iConfig.R2I_SERVER).Cast<R2iConfig.R2I_SERVERRow>().OrderBy(SortName))
            {
                UltraTreeNode serverNode = utR2IConfig.Nodes.Add(NewNode(server));
                foreach (R2iConfig.R2I_DEVICERow device in Live(server.GetR2I_DEVICERows()).Cast<R2iConfig.R2I_DEVICERow>().OrderBy(SortName))
                {
                    UltraTreeNode deviceNode = serverNode.Nodes.Add(NewNode(device));
                    foreach (DataRow channel in Live(device.GetR2I_CHANNELRows()).OrderBy(SortName))
                    {
                        deviceNode.Nodes.Add(NewNode(channel));
                    }
                }
            }
            // Every root node is expanded together with its whole subtree.
            foreach (UltraTreeNode node in utR2IConfig.Nodes.ToUltraTreeNodeEnumerable())
            {
                node.ExpandAll();
            }
            // A deleted or detached row has no node. In that case, or when the row is null, the
            // first server becomes active, if there is one.
            UltraTreeNode active = activeRow == null || activeRow.RowState == DataRowState.Deleted || activeRow.RowState == DataRowState.Detached
                ? null : utR2IConfig.GetNodeByKey(NodeKey(activeRow));
            utR2IConfig.ActiveNode = active ?? (utR2IConfig.Nodes.Count > 0 ? utR2IConfig.Nodes[0] : null);
            // With an empty tree no node becomes active, so the panel is cleared here.
            if (utR2IConfig.ActiveNode == null)
            {
                ShowPanel(null);
            }
        }

        /// <summary>
        /// Reading fields of a deleted row throws, so callers that read NAME go through Live first.
        /// </summary>
        private static DataRow[] Live(DataTable table)
        {
            return Live(table.Rows.Cast<DataRow>());
        }

        private static DataRow[] Live(System.Collections.Generic.IEnumerable<DataRow> rows)
        {
            // The result is copied into an array, so the tables may change while it is enumerated.
            return rows.Where(r => r.RowState != DataRowState.Deleted).ToArray();
        }

        private static string SortName(DataRow row)
        {
            // A null NAME gives an empty string here and sorts first.
            return Convert.ToString(row["NAME"]);
        }

        private static UltraTreeNode NewNode(DataRow row)
        {
            return new UltraTreeNode(NodeKey(row), SortName(row));
        }

        /// <summary>
        /// The key is the table name and the first column's value, for example "R2I_SERVER:5".
        /// RowOf parses it back as a decimal primary key.
        /// </summary>
        private static string NodeKey(DataRow row)
        {
            return row.Table.TableName + ":" + row[0];
        }

        /// <summary>
        /// Reverses NodeKey. Find returns null when no row has that key.
        /// </summary>
        private DataRow RowOf(UltraTreeNode node)
        {
            if (node == null)
            {
                return null;
            }
            string[] parts = node.Key.Split(':');
            return mR2iConfig.Tables[parts[0]].Rows.Find(decimal.Parse(parts[1]));
        }

        private void Entity_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            // Deleted rows are skipped because their NAME cannot be read. The caption is only
            // assigned when it actually differs.
            UltraTreeNode node = e.Row.RowState == DataRowState.Deleted ? null : utR2IConfig.GetNodeByKey(NodeKey(e.Row));
            if (node != null && node.Text != Convert.ToString(e.Row["NAME"]))
            {
                node.Text = Convert.ToString(e.Row["NAME"]);
            }
        }

        private void utR2IConfig_AfterActivate(object sender, NodeEventArgs e)
        {
            ShowPanel(RowOf(e.TreeNode));
        }

        /// <summary>
        /// Replaces the panel by the one editing the row; showing it (its bindings writing the row back
        /// once loaded) is not a change.
        /// </summary>
        private void ShowPanel(DataRow row)
        {
            // The change state is remembered before the old panel is removed and the new one
            // bound.
            bool hadChanges = HasChanges;
            // Focus is moved to the tree first, so no disposed control keeps it.
            if (pnlDetail.Contains(ActiveControl))
            {
                ActiveControl = utR2IConfig;
            }
            // The controls are copied into a list because the collection is changed inside the
            // loop.
            foreach (Control old in pnlDetail.Controls.Cast<Control>().ToList())
            {
                pnlDetail.Controls.Remove(old);
                old.Dispose();
            }
            Control panel = null;
            // A null row or one of another table leaves the detail area empty.
            if (row is R2iConfig.R2I_SERVERRow)
            {
                panel = new R2IServer((R2iConfig.R2I_SERVERRow)row, mR2iConfig);
            }
            else if (row is R2iConfig.R2I_DEVICERow)
            {
                panel = new R2IDevice((R2iConfig.R2I_DEVICERow)row, mR2iConfig);
            }
            else if (row is R2iConfig.R2I_CHANNELRow)
            {
                panel = new R2IChannel((R2iConfig.R2I_CHANNELRow)row, mR2iConfig);
            }
            if (panel != null)
            {
                panel.Dock = DockStyle.Fill;
                pnlDetail.Controls.Add(panel);
            }
            // If there were no changes before, they are cleared now and once more after the queued
            // messages have run. This also covers the bindings writing the row back once the panel
            // has loaded.
            if (!hadChanges)
            {
                ClearChanges();
                BeginInvoke(new MethodInvoker(ClearChanges));
            }
        }

        private void btnNewServer_Click(object sender, EventArgs e)
        {
            R2iConfig.R2I_SERVERRow server = mR2iConfig.R2I_SERVER.NewR2I_SERVERRow();
            // HOST and PORT start as empty strings rather than null.
            server.NAME = UniqueName("SERVER", mR2iConfig.R2I_SERVER);
            server.HOST = string.Empty;
            server.PORT = string.Empty;
            AddRow(server);
        }

        private void btnNewDevice_Click(object sender, EventArgs e)
        {
            DataRow selected = RowOf(utR2IConfig.ActiveNode);
            // The parent server comes from the selection: the server itself, the device's server,
            // or the channel's device's server.
            R2iConfig.R2I_SERVERRow server = selected as R2iConfig.R2I_SERVERRow ?? (selected is R2iConfig.R2I_DEVICERow
                ? ((R2iConfig.R2I_DEVICERow)selected).R2I_SERVERRow : selected is R2iConfig.R2I_CHANNELRow
                ? ((R2iConfig.R2I_CHANNELRow)selected).R2I_DEVICERow.R2I_SERVERRow : null);
            if (server == null)
            {
                MessageBoxCS.Show(GUIIntercept.ApplyTranslation("Please select the server of the new device."), "Vue RIS");
                return;
            }
            // The key is set before AddRow, so the new device hangs under that server in the
            // rebuilt tree.
            R2iConfig.R2I_DEVICERow device = mR2iConfig.R2I_DEVICE.NewR2I_DEVICERow();
            device.R2I_SERVER_KEY = server.R2I_SERVER_KEY;
            device.NAME = UniqueName("DEVICE", mR2iConfig.R2I_DEVICE);
            AddRow(device);
        }

        private void btnNewChannel_Click(object sender, EventArgs e)
        {
            DataRow selected = RowOf(utR2IConfig.ActiveNode);
            // A channel needs a device; a selected server is not enough, so that case is refused.
            R2iConfig.R2I_DEVICERow device = selected as R2iConfig.R2I_DEVICERow ??
                (selected is R2iConfig.R2I_CHANNELRow ? ((R2iConfig.R2I_CHANNELRow)selected).R2I_DEVICERow : null);
            if (device == null)
            {
                MessageBoxCS.Show(GUIIntercept.ApplyTranslation("Please select the device of the new channel."), "Vue RIS");
                return;
            }
            R2iConfig.R2I_CHANNELRow channel = mR2iConfig.R2I_CHANNEL.NewR2I_CHANNELRow();
            channel.R2I_DEVICE_KEY = device.R2I_DEVICE_KEY;
            channel.NAME = UniqueName("CHANNEL", mR2iConfig.R2I_CHANNEL);
            AddRow(channel);
        }

        /// <summary>
        /// The row is added, the change is reported, and the rebuilt tree activates the new row's
        /// node, which opens its panel.
        /// </summary>
        private void AddRow(DataRow row)
        {
            row.Table.Rows.Add(row);
            FireDataChange();
            FillTree(row);
        }

        /// <summary>
        /// Returns the prefix with the lowest number from 1 that no live row uses. For example,
        /// with SERVER1 and SERVER3 it returns SERVER2. Names of rows deleted but not yet saved may
        /// be reused.
        /// </summary>
        private static string UniqueName(string prefix, DataTable table)
        {
            int number = 1;
            while (Live(table).Any(r => Equals(r["NAME"], prefix + number)))
            {
                number++;
            }
            return prefix + number;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            DataRow selected = RowOf(utR2IConfig.ActiveNode);
            if (selected == null || MessageBoxCS.Show(string.Format(GUIIntercept.ApplyTranslation("Delete {0} and everything configured under it?"),
                selected["NAME"]), "Vue RIS", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            // The panel is removed before the row is deleted, so its bindings stop using that row.
            ShowPanel(null);
            selected.Delete();
            // The panel that could report an error is gone, so all three flags are reset.
            bAllowSaveServer = bAllowSaveDevice = bAllowSaveChannel = true;
            FireDataChange();
            FillTree(null);
        }

        /// <summary>
        /// Fill is added first, then the splitter, the left tree and the top toolbar. Later-added
        /// controls dock first, so the splitter sits just right of the tree. The toolbar follows
        /// the tree's Enabled state.
        /// </summary>
        private void InitializeComponent()
        {
            tsCommands = new ToolStrip { Name = "tsCommands", GripStyle = ToolStripGripStyle.Hidden };
            tsCommands.Items.Add(GUIIntercept.ApplyTranslation("New Server"), null, new EventHandler(btnNewServer_Click)).Name = "btnNewServer";
            tsCommands.Items.Add(GUIIntercept.ApplyTranslation("New Device"), null, new EventHandler(btnNewDevice_Click)).Name = "btnNewDevice";
            tsCommands.Items.Add(GUIIntercept.ApplyTranslation("New Channel"), null, new EventHandler(btnNewChannel_Click)).Name = "btnNewChannel";
            tsCommands.Items.Add(GUIIntercept.ApplyTranslation("Delete"), null, new EventHandler(btnDelete_Click)).Name = "btnDelete";
            utR2IConfig = new UltraTree { Name = "utR2IConfig", Dock = DockStyle.Left, Width = 240 };
            utR2IConfig.AfterActivate += new AfterNodeChangedEventHandler(utR2IConfig_AfterActivate);
            utR2IConfig.EnabledChanged += (sender, e) => tsCommands.Enabled = utR2IConfig.Enabled;
            pnlDetail = new Panel { Name = "pnlDetail", Dock = DockStyle.Fill, AutoScroll = true };
            Controls.Add(pnlDetail);
            Controls.Add(new Splitter { Dock = DockStyle.Left });
            Controls.Add(utR2IConfig);
            Controls.Add(tsCommands);
            AccessibleName = "Studio.Interfacing.R2InterfaceConfig";
            DisplayIndex = 1000;
            DisplayName = "R2I Interface Engine";
            DisplayNameSingular = "R2I Interface Engine";
            GroupName = "Interfacing";
            IconImage = Properties.Resources.dbs;
            Name = "R2InterfaceConfig";
            Size = new System.Drawing.Size(1100, 620);
            Suffix = "R2I";
            Load += new EventHandler(R2InterfaceConfig_Load);
        }
    }
}
