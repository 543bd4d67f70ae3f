using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ExternalSystems.R2Interface
{
    /// <summary>
    /// What the interface engine logged in the last 24 hours for a server, device or channel, as the
    /// server reports it (<see cref="ServiceWse.GetR2IStatistics"/>).
    /// </summary>
    public class Statistics : UserControl
    {
        private readonly GroupBox gbStatistics;
        private readonly DataGridView dgvStatistics;
        private string msTitle = "Last 24 hours";

        public Statistics()
        {
            dgvStatistics = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                Name = "dgvStatistics"
            };
            dgvStatistics.DataBindingComplete += (sender, e) => SetCaptions(dgvStatistics);
            gbStatistics = new GroupBox { Dock = DockStyle.Fill, Name = "gbStatistics", Text = GUIIntercept.ApplyTranslation(msTitle, true) };
            gbStatistics.Controls.Add(dgvStatistics);
            Controls.Add(gbStatistics);
        }

        /// <summary>Key of the server, device or channel.</summary>
        public decimal Key { get; set; }

        /// <summary>Name of the server, device or channel, shown in the caption.</summary>
        public string EntityName { get; set; }

        /// <summary>Whether <see cref="Key"/> is a server's, a device's or a channel's.</summary>
        public EntityType R2IEntityType { get; set; }

        /// <summary>The caption.</summary>
        [Browsable(true)]
        public override string Text
        {
            get { return msTitle; }
            set { msTitle = value; gbStatistics.Text = GUIIntercept.ApplyTranslation(value, true); }
        }

        /// <summary>Reads the statistics of the entity from the server and shows them.</summary>
        public void UpdateStatistics()
        {
            gbStatistics.Text = GUIIntercept.ApplyTranslation(msTitle, true) + (string.IsNullOrEmpty(EntityName) ? string.Empty : ": " + EntityName);
            if (R2IEntityType == EntityType.r2iNone)
            {
                dgvStatistics.DataSource = null;
                return;
            }
            DataTable statistics = ((ServiceWse)RISDataStore.getInstance()).GetR2IStatistics(R2IEntityType, Key).Tables[0];
            dgvStatistics.DataSource = statistics;
        }

        /// <summary>Captions the grid's columns after their names ("error_text" becomes "Error text").</summary>
        internal static void SetCaptions(DataGridView grid)
        {
            foreach (DataGridViewColumn column in grid.Columns)
            {
                string caption = column.Name.Replace('_', ' ');
                column.HeaderText = GUIIntercept.ApplyTranslation(char.ToUpperInvariant(caption[0]) + caption.Substring(1), true);
            }
        }
    }
}
