using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Data.CodeMaintenance
{
    /// <summary>
    /// Base of the code tables screens: a grid of codes in a group box with Add and Delete.
    /// </summary>
    public class CodeMaintenanceBase : ContentAreaBase
    {
        protected UltraGroupBox ultraGroupBox1;
        protected UltraGrid ultraGrid1;
        protected Button AddButton;
        protected Button DeleteButton;
        protected ContextMenuStrip gridContextMenuStrip;
        protected ToolStripMenuItem addToolStripMenuItem;
        protected ToolStripMenuItem deleteToolStripMenuItem;

        /// <summary>
        /// Set while a new row is being added, so its default values skip validation.
        /// </summary>
        protected bool mAdding = false;

        /// <summary>
        /// Set when the grid reported a data error for the active row.
        /// </summary>
        protected bool mError = false;

        public CodeMaintenanceBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lays out the grid's columns once it is bound.
        /// </summary>
        public virtual void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
        }

        /// <summary>
        /// Handles a data error of the grid.
        /// </summary>
        public virtual void ultraGrid1_Error(object sender, ErrorEventArgs e)
        {
        }

        /// <summary>
        /// Runs before the active cell loses focus.
        /// </summary>
        public virtual void ultraGrid1_BeforeCellDeactivate(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Lays the group box and the buttons out against the screen's size when it is shown: a screen
        /// that sets its own size while its layout is suspended would leave them anchored to the old one.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            ultraGroupBox1.Bounds = new Rectangle(3, 3, ClientSize.Width - 6, ClientSize.Height - 40);
            AddButton.Top = DeleteButton.Top = ClientSize.Height - 31;
            base.OnLoad(e);
        }

        private void Add_Click(object sender, EventArgs e)
        {
            mAdding = true;
            try
            {
                ultraGrid1.DisplayLayout.Bands[0].AddNew();
            }
            finally
            {
                mAdding = false;
            }
            FireDataChange();
        }

        private void Delete_Click(object sender, EventArgs e)
        {
            if (ultraGrid1.Selected.Rows.Count == 0 && ultraGrid1.ActiveRow != null)
            {
                ultraGrid1.ActiveRow.Selected = true;
            }
            if (ultraGrid1.Selected.Rows.Count > 0)
            {
                ultraGrid1.DeleteSelectedRows();
                FireDataChange();
            }
        }

        private void InitializeComponent()
        {
            ultraGroupBox1 = new UltraGroupBox();
            ultraGrid1 = new UltraGrid();
            AddButton = new Button();
            DeleteButton = new Button();
            gridContextMenuStrip = new ContextMenuStrip();
            addToolStripMenuItem = new ToolStripMenuItem();
            deleteToolStripMenuItem = new ToolStripMenuItem();
            ((ISupportInitialize)ultraGroupBox1).BeginInit();
            ultraGroupBox1.SuspendLayout();
            ((ISupportInitialize)ultraGrid1).BeginInit();
            SuspendLayout();

            addToolStripMenuItem.Text = "Add";
            addToolStripMenuItem.Click += Add_Click;
            deleteToolStripMenuItem.Text = "Delete";
            deleteToolStripMenuItem.Click += Delete_Click;
            gridContextMenuStrip.Items.AddRange(new ToolStripItem[] { addToolStripMenuItem, deleteToolStripMenuItem });

            ultraGrid1.Dock = DockStyle.Fill;
            ultraGrid1.Name = "ultraGrid1";
            ultraGrid1.ContextMenuStrip = gridContextMenuStrip;
            ultraGrid1.InitializeLayout += ultraGrid1_InitializeLayout;
            ultraGrid1.Error += ultraGrid1_Error;
            ultraGrid1.BeforeCellDeactivate += ultraGrid1_BeforeCellDeactivate;

            ultraGroupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ultraGroupBox1.Location = new Point(3, 3);
            ultraGroupBox1.Name = "ultraGroupBox1";
            ultraGroupBox1.Size = new Size(722, 594);
            ultraGroupBox1.Controls.Add(ultraGrid1);

            AddButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            AddButton.Location = new Point(3, 603);
            AddButton.Name = "AddButton";
            AddButton.Size = new Size(75, 25);
            AddButton.Text = "Add";
            AddButton.Click += Add_Click;

            DeleteButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            DeleteButton.Location = new Point(84, 603);
            DeleteButton.Name = "DeleteButton";
            DeleteButton.Size = new Size(75, 25);
            DeleteButton.Text = "Delete";
            DeleteButton.Click += Delete_Click;

            Controls.Add(ultraGroupBox1);
            Controls.Add(AddButton);
            Controls.Add(DeleteButton);
            Size = new Size(728, 634);
            ((ISupportInitialize)ultraGrid1).EndInit();
            ((ISupportInitialize)ultraGroupBox1).EndInit();
            ultraGroupBox1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
