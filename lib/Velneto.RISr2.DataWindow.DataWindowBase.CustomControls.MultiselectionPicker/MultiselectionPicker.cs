/*
 * Keeps two DataTables, the records not picked and the picked ones, each shown through a DataView
 * in its own grid on one side of a split container. loadData builds both tables: the picked side
 * is a copy of the given table, and the available side takes every remaining record of the full
 * table whose key is not already picked. The arrow buttons and double clicks all go through
 * MoveRows, which copies rows into the other table, removes them from their source and then raises
 * changesMade. UnloadData drops both tables, and MoveRows does nothing until loadData runs again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.MultiselectionPicker
{
    /// <summary>
    /// Picks records from a list: the available records on the left, the picked ones on the
    /// right, moved with the arrow buttons or a double click.
    /// </summary>
    public class MultiselectionPicker : UserControl
    {
        /// <summary>
        /// Handles a change of the picked records.
        /// </summary>
        public delegate void changedMadeDelegate();

        private SplitContainer mSplit;
        private DataGridView mAvailableGrid;
        private DataGridView mSelectedGrid;
        /// <summary>
        /// Records not picked, with the schema of the full table; null before loadData and after
        /// UnloadData.
        /// </summary>
        private DataTable mAvailable;
        /// <summary>
        /// Picked records; always a copy or an empty clone, so moving rows never changes the tables
        /// the caller passed in.
        /// </summary>
        private DataTable mSelected;

        /// <summary>
        /// An empty picker.
        /// </summary>
        public MultiselectionPicker()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Width of the available side.
        /// </summary>
        public int SplitterDistance
        {
            get { return mSplit.SplitterDistance; }
            // Clamps the value between Panel1MinSize and the largest width that still leaves
            // Panel2MinSize for the picked side. For example, with width 500 and splitter width 4,
            // a value of 600 becomes 500 - 70 - 4 = 426 and a value of 5 becomes 20. The inner Max
            // stops the upper bound from falling below Panel1MinSize when the control is narrower
            // than both minimums together.
            set { mSplit.SplitterDistance = Math.Max(mSplit.Panel1MinSize, Math.Min(value, Math.Max(mSplit.Panel1MinSize, mSplit.Width - mSplit.Panel2MinSize - mSplit.SplitterWidth))); }
        }

        /// <summary>
        /// Raised when records are picked or put back.
        /// </summary>
        public event changedMadeDelegate changesMade;

        /// <summary>
        /// Loads the records, showing the given columns (all when null). The records of
        /// <paramref name="all"/> whose key is among <paramref name="selected"/> start on the
        /// picked side; <paramref name="showHeaders"/> shows the column headers.
        /// </summary>
        public void loadData(DataTable all, DataTable selected, string[] columns, bool showHeaders, string keyColumn)
        {
            // The same names serve as column keys and captions on both sides, and no sort is
            // applied.
            loadData(all, selected, ToTitles(columns), ToTitles(columns), showHeaders, keyColumn, null);
        }

        /// <summary>
        /// Loads the records as above, both sides sorted by <paramref name="sortColumn"/>.
        /// </summary>
        public void loadData(DataTable all, DataTable selected, string[] columns, bool showHeaders, string keyColumn, string sortColumn)
        {
            loadData(all, selected, ToTitles(columns), ToTitles(columns), showHeaders, keyColumn, sortColumn);
        }

        /// <summary>
        /// Loads the records, showing on each side the columns given with their captions.
        /// </summary>
        public void loadData(DataTable all, DataTable selected, KeyValuePair<string, string>[] allColumns, KeyValuePair<string, string>[] selectedColumns, bool showHeaders, string keyColumn)
        {
            loadData(all, selected, allColumns, selectedColumns, showHeaders, keyColumn, null);
        }

        /// <summary>
        /// The picked records.
        /// </summary>
        public DataTable getSelectedDataDT()
        {
            // Callers get a copy they can change freely. Before loading or after UnloadData they
            // get an empty table with no columns.
            return mSelected == null ? new DataTable() : mSelected.Copy();
        }

        /// <summary>
        /// How many records are picked.
        /// </summary>
        public int getSelectedCount()
        {
            return mSelected == null ? 0 : mSelected.Rows.Count;
        }

        /// <summary>
        /// Empties both sides.
        /// </summary>
        public void UnloadData()
        {
            // Unbinds the grids before dropping the tables. Once both tables are null, the button
            // and double-click handlers do nothing.
            mAvailableGrid.DataSource = null;
            mSelectedGrid.DataSource = null;
            mAvailable = null;
            mSelected = null;
        }

        private void loadData(DataTable all, DataTable selected, KeyValuePair<string, string>[] allColumns, KeyValuePair<string, string>[] selectedColumns, bool showHeaders, string keyColumn, string sortColumn)
        {
            // Without a picked table, the picked side starts empty but with the schema of the full
            // table, so rows can be imported into it later.
            mSelected = selected == null ? all.Clone() : selected.Copy();
            mAvailable = all.Clone();
            // Keys are compared as strings, so a numeric key and its text form match. A picked
            // record that is missing from the full table stays on the picked side.
            HashSet<string> pickedKeys = new HashSet<string>();
            foreach (DataRow row in mSelected.Rows)
            {
                pickedKeys.Add(Convert.ToString(row[keyColumn]));
            }
            foreach (DataRow row in all.Rows)
            {
                // The row-state test comes first, so the key of a deleted row is never read;
                // DataRow does not allow reading the current values of a deleted row.
                if (row.RowState != DataRowState.Deleted && !pickedKeys.Contains(Convert.ToString(row[keyColumn])))
                {
                    mAvailable.ImportRow(row);
                }
            }
            // Both sides use the same sort column, and Bind ignores it when a table lacks that
            // column.
            Bind(mAvailableGrid, mAvailable, allColumns, showHeaders, sortColumn);
            Bind(mSelectedGrid, mSelected, selectedColumns, showHeaders, sortColumn);
        }

        private static KeyValuePair<string, string>[] ToTitles(string[] columns)
        {
            if (columns == null)
            {
                return null;
            }
            KeyValuePair<string, string>[] titles = new KeyValuePair<string, string>[columns.Length];
            for (int i = 0; i < columns.Length; i++)
            {
                titles[i] = new KeyValuePair<string, string>(columns[i], columns[i]);
            }
            return titles;
        }

        private static void Bind(DataGridView grid, DataTable table, KeyValuePair<string, string>[] columns, bool showHeaders, string sortColumn)
        {
            // The sort lives only on the view; the table's own row order is unchanged.
            DataView view = new DataView(table);
            if (!string.IsNullOrEmpty(sortColumn) && table.Columns.Contains(sortColumn))
            {
                view.Sort = sortColumn;
            }
            grid.DataSource = view;
            grid.ColumnHeadersVisible = showHeaders;
            foreach (DataGridViewColumn column in grid.Columns)
            {
                // With no column list, every column is shown under its own name. With a list, all
                // columns are hidden first and only the listed ones are shown again.
                column.Visible = columns == null;
            }
            if (columns != null)
            {
                int order = 0;
                foreach (KeyValuePair<string, string> title in columns)
                {
                    // Names that match no grid column are skipped. DisplayIndex follows the order
                    // of the array, so the first listed column is shown first.
                    DataGridViewColumn column = grid.Columns[title.Key];
                    if (column != null)
                    {
                        column.Visible = true;
                        column.HeaderText = title.Value;
                        column.DisplayIndex = order++;
                    }
                }
            }
        }

        /// <summary>
        /// With all set, the whole source table is moved. Otherwise only the rows selected in the
        /// grid are moved, each mapped back to its DataRow through the bound DataRowView.
        /// </summary>
        private void MoveRows(DataGridView fromGrid, DataTable from, DataTable to, bool all)
        {
            if (from == null)
            {
                return;
            }
            List<DataRow> rows = new List<DataRow>();
            if (all)
            {
                // Rows are gathered into a list first, because removing rows from a collection
                // while enumerating it would throw.
                foreach (DataRow row in from.Rows)
                {
                    rows.Add(row);
                }
            }
            else
            {
                foreach (DataGridViewRow gridRow in fromGrid.SelectedRows)
                {
                    DataRowView view = gridRow.DataBoundItem as DataRowView;
                    if (view != null)
                    {
                        rows.Add(view.Row);
                    }
                }
            }
            // Nothing moved, so changesMade is not raised.
            if (rows.Count == 0)
            {
                return;
            }
            foreach (DataRow row in rows)
            {
                // The row is imported while it still belongs to the source table, so its values
                // can still be read; Remove then takes the original out of the source.
                to.ImportRow(row);
                from.Rows.Remove(row);
            }
            // Copying the handler to a local keeps the null check and the call on the same
            // delegate.
            changedMadeDelegate handler = changesMade;
            if (handler != null)
            {
                handler();
            }
        }

        private static DataGridView CreateGrid(string name)
        {
            DataGridView grid = new DataGridView();
            grid.Name = name;
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            // Full-row selection makes SelectedRows hold the highlighted records that MoveRows
            // reads.
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.BackgroundColor = SystemColors.Window;
            return grid;
        }

        private Button CreateButton(string name, string text, EventHandler click)
        {
            Button button = new Button();
            button.Name = name;
            button.Text = text;
            button.Size = new Size(40, 25);
            button.Click += click;
            return button;
        }

        /// <summary>
        /// The handlers read the table fields when they run, not when they are wired, so they pick
        /// up the tables that loadData sets later.
        /// </summary>
        private void InitializeComponent()
        {
            mAvailableGrid = CreateGrid("ugAvailable");
            mSelectedGrid = CreateGrid("ugSelected");
            mAvailableGrid.CellDoubleClick += delegate { MoveRows(mAvailableGrid, mAvailable, mSelected, false); };
            mSelectedGrid.CellDoubleClick += delegate { MoveRows(mSelectedGrid, mSelected, mAvailable, false); };

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.FlowDirection = FlowDirection.TopDown;
            buttons.Dock = DockStyle.Left;
            buttons.Width = 50;
            buttons.Padding = new Padding(4, 30, 0, 0);
            buttons.Controls.Add(CreateButton("btnAdd", ">", delegate { MoveRows(mAvailableGrid, mAvailable, mSelected, false); }));
            buttons.Controls.Add(CreateButton("btnAddAll", ">>", delegate { MoveRows(mAvailableGrid, mAvailable, mSelected, true); }));
            buttons.Controls.Add(CreateButton("btnRemove", "<", delegate { MoveRows(mSelectedGrid, mSelected, mAvailable, false); }));
            buttons.Controls.Add(CreateButton("btnRemoveAll", "<<", delegate { MoveRows(mSelectedGrid, mSelected, mAvailable, true); }));

            GroupBox available = new GroupBox();
            available.Dock = DockStyle.Fill;
            available.Text = GUIIntercept.ApplyTranslation("Available");
            available.Controls.Add(mAvailableGrid);
            GroupBox selected = new GroupBox();
            selected.Dock = DockStyle.Fill;
            selected.Text = GUIIntercept.ApplyTranslation("Selected");
            selected.Controls.Add(mSelectedGrid);

            mSplit = new SplitContainer();
            mSplit.Dock = DockStyle.Fill;
            mSplit.Panel1MinSize = 20;
            mSplit.Panel2MinSize = 70;
            mSplit.Panel1.Controls.Add(available);
            mSplit.Panel2.Controls.Add(selected);
            mSplit.Panel2.Controls.Add(buttons);

            SuspendLayout();
            Controls.Add(mSplit);
            Name = "MultiselectionPicker";
            Size = new Size(500, 220);
            ResumeLayout(false);
        }
    }
}
