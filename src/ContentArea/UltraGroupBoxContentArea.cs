/*
 * Base screen with one docked grid and New, Edit and Delete buttons that subclasses fill in by
 * overriding the virtual hooks. The buttons, the Load event and grid double-clicks all reach those
 * hooks through the virtual methods. Overrides of EditAction and DeleteAction should call the base
 * first, which makes the active row count as selected before the override reads Selected.Rows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea
{
    /// <summary>
    /// Base of the screens that show one grid in a group box with New, Edit and Delete buttons.
    /// </summary>
    public class UltraGroupBoxContentArea : ContentAreaBase
    {
        protected UltraGroupBox ContentAreaGroupBox;
        protected UltraGrid ContentAreaGrid;
        protected Button NewButton;
        protected Button EditButton;
        protected Button DeleteButton;

        public UltraGroupBoxContentArea()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the screen's data into the grid.
        /// </summary>
        protected virtual void ContentArea_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Lays out the grid's columns once it is bound.
        /// </summary>
        protected virtual void ContentAreaGrid_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
        }

        /// <summary>
        /// Adds a row.
        /// </summary>
        protected virtual void NewAction(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Edits the selected row; the active row is selected first.
        /// </summary>
        protected virtual void EditAction(object sender, EventArgs e)
        {
            SelectActiveRow();
        }

        /// <summary>
        /// Deletes the selected rows; the active row is selected first.
        /// </summary>
        protected virtual void DeleteAction(object sender, EventArgs e)
        {
            SelectActiveRow();
        }

        private void SelectActiveRow()
        {
            // An existing selection is kept as it is. Only when there is none is the active row
            // selected, and with no active row nothing changes.
            if (ContentAreaGrid.Selected.Rows.Count == 0 && ContentAreaGrid.ActiveRow != null)
            {
                ContentAreaGrid.ActiveRow.Selected = true;
            }
        }

        private void ContentAreaGrid_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            // Double-clicking a row acts like pressing the Edit button.
            EditAction(sender, e);
        }

        private void InitializeComponent()
        {
            ContentAreaGroupBox = new UltraGroupBox();
            ContentAreaGrid = new UltraGrid();
            NewButton = new Button();
            EditButton = new Button();
            DeleteButton = new Button();
            ((ISupportInitialize)ContentAreaGroupBox).BeginInit();
            ContentAreaGroupBox.SuspendLayout();
            ((ISupportInitialize)ContentAreaGrid).BeginInit();
            SuspendLayout();

            ContentAreaGrid.Dock = DockStyle.Fill;
            ContentAreaGrid.Name = "ContentAreaGrid";
            ContentAreaGrid.InitializeLayout += ContentAreaGrid_InitializeLayout;
            ContentAreaGrid.DoubleClickRow += ContentAreaGrid_DoubleClickRow;

            ContentAreaGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ContentAreaGroupBox.Location = new Point(3, 3);
            ContentAreaGroupBox.Name = "ContentAreaGroupBox";
            ContentAreaGroupBox.Size = new Size(722, 594);
            ContentAreaGroupBox.Controls.Add(ContentAreaGrid);

            NewButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            NewButton.Location = new Point(3, 603);
            NewButton.Name = "NewButton";
            NewButton.Size = new Size(75, 25);
            NewButton.Text = "New";
            NewButton.Click += (sender, e) => NewAction(sender, e);

            EditButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            EditButton.Location = new Point(84, 603);
            EditButton.Name = "EditButton";
            EditButton.Size = new Size(75, 25);
            EditButton.Text = "Edit";
            EditButton.Click += (sender, e) => EditAction(sender, e);

            DeleteButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            DeleteButton.Location = new Point(165, 603);
            DeleteButton.Name = "DeleteButton";
            DeleteButton.Size = new Size(75, 25);
            DeleteButton.Text = "Delete";
            DeleteButton.Click += (sender, e) => DeleteAction(sender, e);

            Controls.Add(ContentAreaGroupBox);
            Controls.Add(NewButton);
            Controls.Add(EditButton);
            Controls.Add(DeleteButton);
            Size = new Size(728, 634);
            Load += (sender, e) => ContentArea_Load(sender, e);
            ((ISupportInitialize)ContentAreaGrid).EndInit();
            ((ISupportInitialize)ContentAreaGroupBox).EndInit();
            ContentAreaGroupBox.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
