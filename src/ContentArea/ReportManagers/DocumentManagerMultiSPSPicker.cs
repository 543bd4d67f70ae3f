using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ReportManagers
{
    /// <summary>
    /// Picks several rows of a lookup table: the available rows on the left, the selected rows on
    /// the right, moved with the buttons between them or by double-click.
    /// </summary>
    public class DocumentManagerMultiSPSPicker : UserControl
    {
        /// <summary>
        /// Shows a column of the picker's grids through a value list (the text for a key).
        /// </summary>
        public class ColumnMapping
        {
            /// <summary>
            /// Maps the column to the value list.
            /// </summary>
            public ColumnMapping(string columnName, IValueList valueList)
            {
                ColumnName = columnName;
                ValueList = valueList;
            }

            /// <summary>Name of the column.</summary>
            public string ColumnName { get; private set; }

            /// <summary>The value list that shows the column.</summary>
            public IValueList ValueList { get; private set; }
        }

        private readonly GroupBox mSourceBox = new GroupBox();
        private readonly GroupBox mTargetBox = new GroupBox();
        private readonly UltraGrid mSourceGrid = new UltraGrid();
        private readonly UltraGrid mTargetGrid = new UltraGrid();
        private readonly Panel mButtons = new Panel();
        private DataSet mAllItemsDS;
        private DataSet mAvailableDS;
        private DataSet mSelectedItemsDS;
        private string mTableName;
        private string[] mColumns = new string[0];
        private List<ColumnMapping> mMappings;
        private bool mHasChanges;
        private string mSourceGridCaption = "Available";
        private string mTargetGridCaption = "Selected";

        /// <summary>
        /// Raised after the user changed the selection.
        /// </summary>
        public event EventHandler DataChanged;

        public DocumentManagerMultiSPSPicker()
        {
            Size = new System.Drawing.Size(600, 250);
            mSourceBox.Text = mSourceGridCaption;
            mTargetBox.Text = mTargetGridCaption;
            foreach (UltraGrid grid in new UltraGrid[] { mSourceGrid, mTargetGrid })
            {
                grid.Dock = DockStyle.Fill;
                grid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
                grid.DisplayLayout.Override.AllowAddNew = AllowAddNew.No;
                grid.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
                grid.DisplayLayout.Override.SelectTypeRow = SelectType.Extended;
                grid.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
                grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
                grid.InitializeLayout += new InitializeLayoutEventHandler(grid_InitializeLayout);
            }
            mSourceGrid.DoubleClickRow += new DoubleClickRowEventHandler(mSourceGrid_DoubleClickRow);
            mTargetGrid.DoubleClickRow += new DoubleClickRowEventHandler(mTargetGrid_DoubleClickRow);
            mSourceBox.Controls.Add(mSourceGrid);
            mTargetBox.Controls.Add(mTargetGrid);

            AddButton(">", 20, new EventHandler(btnAdd_Click));
            AddButton(">>", 50, new EventHandler(btnAddAll_Click));
            AddButton("<", 90, new EventHandler(btnRemove_Click));
            AddButton("<<", 120, new EventHandler(btnRemoveAll_Click));
            mButtons.Width = 50;

            TableLayoutPanel layout = new TableLayoutPanel();
            layout.Dock = DockStyle.Fill;
            layout.ColumnCount = 3;
            layout.RowCount = 1;
            layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Percent, 50f));
            layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 50f));
            layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Percent, 50f));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            mSourceBox.Dock = mButtons.Dock = mTargetBox.Dock = DockStyle.Fill;
            layout.Controls.Add(mSourceBox, 0, 0);
            layout.Controls.Add(mButtons, 1, 0);
            layout.Controls.Add(mTargetBox, 2, 0);
            Controls.Add(layout);
        }

        #region Properties

        /// <summary>Whether the cells of the selected rows may be edited.</summary>
        public bool AllowRowUpdatesInTargetGrid
        {
            get { return mTargetGrid.DisplayLayout.Override.AllowUpdate == DefaultableBoolean.True; }
            set { mTargetGrid.DisplayLayout.Override.AllowUpdate = value ? DefaultableBoolean.True : DefaultableBoolean.False; }
        }

        /// <summary>Whether a cell of the selected rows is being edited.</summary>
        public bool UltraGridTargetIsInEditMode
        {
            get { return mTargetGrid.ActiveCell != null && mTargetGrid.ActiveCell.IsInEditMode; }
            set
            {
                if (!value && mTargetGrid.ActiveCell != null && mTargetGrid.ActiveCell.IsInEditMode)
                {
                    mTargetGrid.PerformAction(UltraGridAction.ExitEditMode);
                }
            }
        }

        /// <summary>The object that uses the picker.</summary>
        public object CallingClass { get; set; }

        /// <summary>
        /// Data sets already loaded by the caller; one of the picker's type is used for the
        /// available rows instead of loading the lookup.
        /// </summary>
        public List<DataSet> DriverSourceDataSets { get; set; }

        /// <summary>The procedure plan of the caller's procedure codes.</summary>
        public ProcedurePlan RPPlan { get; set; }

        /// <summary>How the columns of both grids fill their width.</summary>
        public AutoFitStyle PickerAutoFitStyle
        {
            get { return mSourceGrid.DisplayLayout.AutoFitStyle; }
            set { mSourceGrid.DisplayLayout.AutoFitStyle = mTargetGrid.DisplayLayout.AutoFitStyle = value; }
        }

        /// <summary>Caption of the available rows.</summary>
        public string SourceGridCaption
        {
            get { return mSourceGridCaption; }
            set { mSourceGridCaption = mSourceBox.Text = value; }
        }

        /// <summary>Caption of the selected rows.</summary>
        public string TargetGridCaption
        {
            get { return mTargetGridCaption; }
            set { mTargetGridCaption = mTargetBox.Text = value; }
        }

        /// <summary>Whether the user changed the selection since it was last set.</summary>
        public bool HasChanges
        {
            get { return mHasChanges; }
        }

        /// <summary>The selected rows, in a data set of the picker's type.</summary>
        public DataSet SelectedItemsDS
        {
            get { return mSelectedItemsDS; }
        }

        #endregion

        #region Setting up

        /// <summary>
        /// Offers the rows of the lookup table of that data set type (from DriverSourceDataSets or
        /// loaded from the server), showing the given columns; nothing is selected.
        /// </summary>
        public void Initialize(Type dataSetType, string tableName, string[] columns, List<ColumnMapping> mappings)
        {
            DataSet source = DriverSourceDataSets == null ? null : DriverSourceDataSets.FirstOrDefault(d => d.GetType() == dataSetType);
            if (source == null)
            {
                source = (DataSet)Activator.CreateInstance(dataSetType);
                RISDataStore.getInstance().loadLookupTable(source);
            }
            Initialize(source, tableName, columns, mappings);
        }

        /// <summary>
        /// Offers the rows of the table of the given data set, showing the given columns; nothing
        /// is selected.
        /// </summary>
        public void Initialize(DataSet source, string tableName, string[] columns, List<ColumnMapping> mappings)
        {
            mAllItemsDS = source;
            mTableName = tableName;
            mColumns = columns ?? new string[0];
            mMappings = mappings;
            InitValues(source.GetType(), tableName, new DataRow[0], "", 0);
        }

        /// <summary>
        /// Selects the given rows (null entries are passed over) of the table; description names
        /// what the selection belongs to (the row of the given key) and is shown over the selected
        /// rows.
        /// </summary>
        public void InitValues(Type dataSetType, string tableName, DataRow[] selectedRows, string description, decimal ownerKey)
        {
            mTableName = tableName;
            mSelectedItemsDS = NewDataSet(dataSetType);
            mAvailableDS = NewDataSet(dataSetType);
            DataTable selected = mSelectedItemsDS.Tables[tableName];
            foreach (DataRow row in selectedRows.Where(r => r != null))
            {
                selected.ImportRow(row);
            }
            if (mAllItemsDS != null && mAllItemsDS.Tables.Contains(tableName))
            {
                foreach (DataRow row in mAllItemsDS.Tables[tableName].Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted && selected.Rows.Find(KeyOf(r)) == null))
                {
                    mAvailableDS.Tables[tableName].ImportRow(row);
                }
            }
            mTargetBox.Text = string.IsNullOrEmpty(description) ? mTargetGridCaption : mTargetGridCaption + " - " + description;
            mHasChanges = false;
            Bind();
        }

        private static DataSet NewDataSet(Type dataSetType)
        {
            DataSet dataSet = (DataSet)Activator.CreateInstance(dataSetType);
            dataSet.EnforceConstraints = false;
            return dataSet;
        }

        private object[] KeyOf(DataRow row)
        {
            return row.Table.PrimaryKey.Select(c => row[c.ColumnName]).ToArray();
        }

        private void Bind()
        {
            mSourceGrid.DataSource = mAvailableDS.Tables[mTableName];
            mTargetGrid.DataSource = mSelectedItemsDS.Tables[mTableName];
        }

        private void grid_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            if (mColumns.Length > 0)
            {
                foreach (UltraGridColumn column in e.Layout.Bands[0].Columns)
                {
                    column.Hidden = Array.IndexOf(mColumns, column.Key) < 0;
                }
                for (int i = 0; i < mColumns.Length; i++)
                {
                    if (e.Layout.Bands[0].Columns.Exists(mColumns[i]))
                    {
                        e.Layout.Bands[0].Columns[mColumns[i]].Header.VisiblePosition = i;
                    }
                }
            }
            if (mMappings != null)
            {
                foreach (ColumnMapping mapping in mMappings.Where(m => e.Layout.Bands[0].Columns.Exists(m.ColumnName)))
                {
                    e.Layout.Bands[0].Columns[mapping.ColumnName].ValueList = mapping.ValueList;
                }
            }
        }

        #endregion

        #region Moving rows

        /// <summary>
        /// Returns every selected row to the available rows.
        /// </summary>
        public void ClearTargetGrid()
        {
            Move(mSelectedItemsDS.Tables[mTableName].Rows.Cast<DataRow>().ToList(), mSelectedItemsDS, mAvailableDS);
        }

        /// <summary>
        /// Selects the available rows whose column holds one of the values (compared as text).
        /// </summary>
        public void MoveItemsByColumnValues(string columnName, List<string> values)
        {
            Move(mAvailableDS.Tables[mTableName].Rows.Cast<DataRow>().Where(r => values.Contains(r[columnName].ToString())).ToList(), mAvailableDS, mSelectedItemsDS);
        }

        /// <summary>
        /// Fits the grid's columns to their contents; the named columns get the width of their
        /// header only.
        /// </summary>
        public static void AdjustColumnsSize(UltraGrid grid, string[] narrowColumns)
        {
            foreach (UltraGridColumn column in grid.DisplayLayout.Bands[0].Columns)
            {
                column.PerformAutoResize(narrowColumns.Contains(column.Key) ? PerformAutoSizeType.None : PerformAutoSizeType.AllRowsInBand, true);
            }
        }

        private void Move(List<DataRow> rows, DataSet from, DataSet to)
        {
            foreach (DataRow row in rows)
            {
                to.Tables[mTableName].ImportRow(row);
                from.Tables[mTableName].Rows.Remove(row);
            }
            Bind();
        }

        private void MoveByUser(IEnumerable<UltraGridRow> gridRows, DataSet from, DataSet to)
        {
            if (!Enabled || mTableName == null)
            {
                return;
            }
            List<DataRow> rows = gridRows.Where(r => r.ListObject is DataRowView).Select(r => ((DataRowView)r.ListObject).Row).ToList();
            if (rows.Count == 0)
            {
                return;
            }
            Move(rows, from, to);
            mHasChanges = true;
            if (DataChanged != null)
            {
                DataChanged(this, EventArgs.Empty);
            }
        }

        private void AddButton(string text, int top, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.SetBounds(5, top, 40, 25);
            button.Click += click;
            mButtons.Controls.Add(button);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            MoveByUser(mSourceGrid.Selected.Rows.Cast<UltraGridRow>().ToList(), mAvailableDS, mSelectedItemsDS);
        }

        private void btnAddAll_Click(object sender, EventArgs e)
        {
            MoveByUser(mSourceGrid.Rows.Cast<UltraGridRow>().ToList(), mAvailableDS, mSelectedItemsDS);
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            MoveByUser(mTargetGrid.Selected.Rows.Cast<UltraGridRow>().ToList(), mSelectedItemsDS, mAvailableDS);
        }

        private void btnRemoveAll_Click(object sender, EventArgs e)
        {
            MoveByUser(mTargetGrid.Rows.Cast<UltraGridRow>().ToList(), mSelectedItemsDS, mAvailableDS);
        }

        private void mSourceGrid_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            MoveByUser(new UltraGridRow[] { e.Row }, mAvailableDS, mSelectedItemsDS);
        }

        private void mTargetGrid_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            MoveByUser(new UltraGridRow[] { e.Row }, mSelectedItemsDS, mAvailableDS);
        }

        #endregion
    }
}
