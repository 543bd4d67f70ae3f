// Part of the stand-in for the Infragistics WinForms controls: grid rows, cells and their collections.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// A row of a band: one item of the bound list (ListObject), or the template add row, or the
    /// filter row. Its cells read and write the item's properties.
    /// </summary>
    public class UltraGridRow
    {
        private readonly CellsCollection mCells;
        private Dictionary<UltraGridColumn, object> mUnboundValues;
        private Dictionary<UltraGridBand, RowsCollection> mChildRows;
        private Appearance mAppearance;
        private Appearance mRowSelectorAppearance;
        private bool mHidden;
        private Activation mActivation;
        private bool mExpanded;

        internal UltraGridRow(RowsCollection parentCollection, object listObject)
        {
            ParentCollection = parentCollection;
            ListObject = listObject;
            mCells = new CellsCollection(this);
        }

        /// <summary>
        /// The collection the row belongs to.
        /// </summary>
        internal RowsCollection ParentCollection { get; private set; }

        internal UltraGridBase Grid
        {
            get { return ParentCollection.Grid; }
        }

        /// <summary>
        /// The band of the row.
        /// </summary>
        public UltraGridBand Band
        {
            get { return ParentCollection.Band; }
        }

        /// <summary>
        /// The item of the bound list the row shows (a DataRowView for a DataTable or DataView);
        /// null for the template add row and the filter row.
        /// </summary>
        public object ListObject { get; internal set; }

        /// <summary>
        /// The row's cells, by column.
        /// </summary>
        public CellsCollection Cells
        {
            get { return mCells; }
        }

        /// <summary>
        /// The row this row is a child of, or null for a top-level row.
        /// </summary>
        public UltraGridRow ParentRow
        {
            get { return ParentCollection.ParentRow; }
        }

        /// <summary>
        /// Any object the program keeps with the row.
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// Position of the row in its collection, in the order shown; -1 for special rows.
        /// </summary>
        public int Index
        {
            get { return ParentCollection.IndexOf(this); }
        }

        /// <summary>
        /// Position among the rows shown of its collection, or -1 when it is not shown.
        /// </summary>
        public int VisibleIndex
        {
            get { return ParentCollection.VisibleIndexOf(this); }
        }

        /// <summary>
        /// Whether the row is hidden.
        /// </summary>
        public bool Hidden
        {
            get { return mHidden; }
            set
            {
                mHidden = value;
                Grid.RowsChanged(ParentCollection);
            }
        }

        /// <summary>
        /// True when the column filters exclude the row.
        /// </summary>
        public bool IsFilteredOut { get; internal set; }

        /// <summary>
        /// Whether the row is selected.
        /// </summary>
        public bool Selected
        {
            get { return Grid.Selected.Rows.IndexOf(this) >= 0; }
            set { Grid.SetRowSelected(this, value); }
        }

        /// <summary>
        /// True when the row is the active row; setting true activates it.
        /// </summary>
        public bool Activated
        {
            get { return Grid.ActiveRow == this; }
            set
            {
                if (value)
                {
                    Grid.ActiveRow = this;
                }
            }
        }

        /// <summary>
        /// How far the row's cells can be used.
        /// </summary>
        public Activation Activation
        {
            get { return mActivation; }
            set
            {
                mActivation = value;
                Grid.InvalidateRow(this);
            }
        }

        /// <summary>
        /// Look of the row.
        /// </summary>
        public Appearance Appearance
        {
            get
            {
                if (mAppearance == null)
                {
                    mAppearance = new Appearance();
                    mAppearance.Changed += delegate { Grid.InvalidateRow(this); };
                }
                return mAppearance;
            }
            set
            {
                mAppearance = value;
                Grid.InvalidateRow(this);
            }
        }

        internal Appearance PeekAppearance
        {
            get { return mAppearance; }
        }

        /// <summary>
        /// Look of the row's selector.
        /// </summary>
        public Appearance RowSelectorAppearance
        {
            get { return mRowSelectorAppearance ?? (mRowSelectorAppearance = new Appearance()); }
            set { mRowSelectorAppearance = value; }
        }

        /// <summary>
        /// Whether the row's child rows are shown.
        /// </summary>
        public bool Expanded
        {
            get { return mExpanded; }
            set
            {
                mExpanded = value;
                Grid.RowExpandedChanged(this);
            }
        }

        /// <summary>
        /// True for a row of the data source (not the template add row or the filter row).
        /// </summary>
        public bool IsDataRow
        {
            get { return !IsTemplateAddRow && !IsFilterRow; }
        }

        /// <summary>
        /// True while the row is a new row not yet committed to the data source.
        /// </summary>
        public bool IsAddRow { get; internal set; }

        /// <summary>
        /// True for the template row new rows are typed into.
        /// </summary>
        public bool IsTemplateAddRow { get; internal set; }

        /// <summary>
        /// True for the template add row before anything was typed into it.
        /// </summary>
        public bool IsUnmodifiedTemplateAddRow
        {
            get { return IsTemplateAddRow; }
        }

        /// <summary>
        /// True for the filter row.
        /// </summary>
        public virtual bool IsFilterRow
        {
            get { return false; }
        }

        /// <summary>
        /// True while changes to the row's item are pending (BeginEdit was called on it).
        /// </summary>
        internal bool InEdit { get; set; }

        /// <summary>
        /// Values of the row's cells at the start of the pending edit.
        /// </summary>
        internal Dictionary<UltraGridColumn, object> OriginalValues { get; set; }

        /// <summary>
        /// True while InitializeRow runs for the row.
        /// </summary>
        internal bool Initializing { get; set; }

        /// <summary>
        /// Makes the row the active row.
        /// </summary>
        public void Activate()
        {
            Grid.ActiveRow = this;
        }

        /// <summary>
        /// Deletes the row's item from the data source, asking the user first when displayPrompt
        /// is true; false when it was not deleted.
        /// </summary>
        public bool Delete(bool displayPrompt)
        {
            return Grid.DeleteRows(new UltraGridRow[] { this }, displayPrompt);
        }

        /// <summary>
        /// The value of the row's cell in column.
        /// </summary>
        public object GetCellValue(UltraGridColumn column)
        {
            if (column.IsBound)
            {
                if (ListObject == null)
                {
                    return DBNull.Value;
                }
                try
                {
                    object value = column.Descriptor.GetValue(ListObject);
                    return value ?? DBNull.Value;
                }
                catch (Exception)
                {
                    return DBNull.Value;
                }
            }
            object unbound;
            if (mUnboundValues != null && mUnboundValues.TryGetValue(column, out unbound))
            {
                return unbound;
            }
            return column.DataType == typeof(bool) ? (object)false : DBNull.Value;
        }

        /// <summary>
        /// Writes a value into the row's item (or keeps it, for an unbound column), starting an
        /// edit of the item first.
        /// </summary>
        internal void WriteValue(UltraGridColumn column, object value)
        {
            if (!column.IsBound)
            {
                if (mUnboundValues == null)
                {
                    mUnboundValues = new Dictionary<UltraGridColumn, object>();
                }
                mUnboundValues[column] = value;
                return;
            }
            if (ListObject == null)
            {
                return;
            }
            BeginEdit();
            object converted = GridValues.ConvertTo(value, column.Descriptor.PropertyType == typeof(object) ? null : Nullable.GetUnderlyingType(column.Descriptor.PropertyType) ?? column.Descriptor.PropertyType);
            if (converted is DBNull && !(ListObject is DataRowView) && !column.Descriptor.PropertyType.IsValueType)
            {
                converted = null;
            }
            column.Descriptor.SetValue(ListObject, converted);
        }

        /// <summary>
        /// Starts an edit of the item, remembering the cells' values, if none is pending.
        /// </summary>
        internal void BeginEdit()
        {
            if (InEdit)
            {
                return;
            }
            OriginalValues = new Dictionary<UltraGridColumn, object>();
            foreach (UltraGridColumn column in Band.Columns)
            {
                OriginalValues[column] = GetCellValue(column);
            }
            IEditableObject editable = ListObject as IEditableObject;
            if (editable != null)
            {
                editable.BeginEdit();
            }
            InEdit = true;
        }

        /// <summary>
        /// Commits the pending changes of the row to the data source; false when that failed.
        /// </summary>
        public bool Update()
        {
            return Grid.CommitRow(this);
        }

        /// <summary>
        /// Discards the pending changes of the row.
        /// </summary>
        public void CancelUpdate()
        {
            Grid.CancelRow(this);
        }

        /// <summary>
        /// Moves the row to its place in the sort order.
        /// </summary>
        public void RefreshSortPosition()
        {
            ParentCollection.SortAndFilter();
            Grid.RowsChanged(ParentCollection);
        }

        /// <summary>
        /// The child rows of this row in a child band.
        /// </summary>
        internal RowsCollection GetChildRows(UltraGridBand band)
        {
            if (mChildRows == null)
            {
                mChildRows = new Dictionary<UltraGridBand, RowsCollection>();
            }
            RowsCollection rows;
            if (!mChildRows.TryGetValue(band, out rows))
            {
                IList list = null;
                try
                {
                    list = ListObject == null ? null : band.RelationDescriptor.GetValue(ListObject) as IList;
                }
                catch (Exception)
                {
                    list = null;
                }
                rows = new RowsCollection(Grid, band, this, list ?? new object[0]);
                mChildRows[band] = rows;
            }
            return rows;
        }

        internal void ReleaseChildren()
        {
            if (mChildRows != null)
            {
                foreach (RowsCollection rows in mChildRows.Values)
                {
                    rows.Release();
                }
                mChildRows = null;
            }
        }
    }

    /// <summary>
    /// The filter row: its cells hold the operands the band's rows are filtered by.
    /// </summary>
    public class UltraGridFilterRow : UltraGridRow
    {
        internal UltraGridFilterRow(RowsCollection rows) : base(rows, null)
        {
        }

        /// <summary>
        /// True.
        /// </summary>
        public override bool IsFilterRow
        {
            get { return true; }
        }
    }

    /// <summary>
    /// The cells of a row.
    /// </summary>
    public class CellsCollection : IEnumerable
    {
        private readonly UltraGridRow mRow;
        private readonly Dictionary<UltraGridColumn, UltraGridCell> mCells = new Dictionary<UltraGridColumn, UltraGridCell>();

        internal CellsCollection(UltraGridRow row)
        {
            mRow = row;
        }

        /// <summary>
        /// Number of cells (one per column).
        /// </summary>
        public int Count
        {
            get { return mRow.Band.Columns.Count; }
        }

        /// <summary>
        /// The cell of the column at index.
        /// </summary>
        public UltraGridCell this[int index]
        {
            get { return this[mRow.Band.Columns[index]]; }
        }

        /// <summary>
        /// The cell of the column with the given key.
        /// </summary>
        public UltraGridCell this[string key]
        {
            get { return this[mRow.Band.Columns[key]]; }
        }

        /// <summary>
        /// The cell of column.
        /// </summary>
        public UltraGridCell this[UltraGridColumn column]
        {
            get
            {
                UltraGridCell cell;
                if (!mCells.TryGetValue(column, out cell))
                {
                    cell = mRow.IsFilterRow ? new UltraGridFilterCell(mRow, column) : new UltraGridCell(mRow, column);
                    mCells[column] = cell;
                }
                return cell;
            }
        }

        /// <summary>
        /// True when the band has a column with the given key.
        /// </summary>
        public bool Exists(string key)
        {
            return mRow.Band.Columns.Exists(key);
        }

        /// <summary>
        /// Enumerates the cells in column order.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            List<UltraGridCell> cells = new List<UltraGridCell>();
            foreach (UltraGridColumn column in mRow.Band.Columns)
            {
                cells.Add(this[column]);
            }
            return cells.GetEnumerator();
        }
    }

    /// <summary>
    /// A cell: the value of one column in one row.
    /// </summary>
    public class UltraGridCell
    {
        private Activation mActivation;
        private Control mEditorComponent;

        internal UltraGridCell(UltraGridRow row, UltraGridColumn column)
        {
            Row = row;
            Column = column;
        }

        /// <summary>
        /// The row.
        /// </summary>
        public UltraGridRow Row { get; private set; }

        /// <summary>
        /// The column.
        /// </summary>
        public UltraGridColumn Column { get; private set; }

        /// <summary>
        /// The value; setting it writes it to the data source, raising BeforeCellUpdate and
        /// AfterCellUpdate.
        /// </summary>
        public virtual object Value
        {
            get { return Row.GetCellValue(Column); }
            set { Row.Grid.SetCellValue(this, value); }
        }

        /// <summary>
        /// The text shown, or the text being typed while the cell is edited.
        /// </summary>
        public virtual string Text
        {
            get
            {
                Control editor = Row.Grid.EditingControlFor(Column, this);
                return editor != null ? editor.Text : Column.FormatValue(Value);
            }
        }

        /// <summary>
        /// Discards what is being typed into the cell; its editor shows the cell's value again.
        /// </summary>
        public void CancelUpdate()
        {
            Row.Grid.CancelCellEdit(this);
        }

        /// <summary>
        /// The value at the start of the row's pending edit.
        /// </summary>
        public object OriginalValue
        {
            get
            {
                object value;
                if (Row.OriginalValues != null && Row.OriginalValues.TryGetValue(Column, out value))
                {
                    return value;
                }
                return Value;
            }
        }

        /// <summary>
        /// How far this cell can be used.
        /// </summary>
        public Activation Activation
        {
            get { return mActivation; }
            set
            {
                mActivation = value;
                Row.Grid.InvalidateRow(Row);
            }
        }

        /// <summary>
        /// A control whose editor edits this cell instead of the column's.
        /// </summary>
        public Control EditorComponent
        {
            get { return mEditorComponent; }
            set
            {
                mEditorComponent = value;
                Row.Grid.InvalidateRow(Row);
            }
        }

        /// <summary>
        /// The editor of this cell; in edit mode it gives the caret position and text length.
        /// </summary>
        public EmbeddableEditorBase EditorResolved
        {
            get
            {
                EmbeddableEditorBase editor = new EditorWithText(() => Row.Grid.EditingControlFor(Column, this));
                editor.DataFilter = Column.DataFilter;
                return editor;
            }
        }

        /// <summary>
        /// The value list of the cell's column.
        /// </summary>
        public IValueList ValueListResolved
        {
            get { return Column.ValueList ?? Column.EditorControl as IValueList; }
        }

        /// <summary>
        /// True while the cell is being edited.
        /// </summary>
        public bool IsInEditMode
        {
            get { return Row.Grid.EditingControlFor(Column, this) != null; }
        }

        /// <summary>
        /// Whether the cell is selected.
        /// </summary>
        public bool Selected
        {
            get { return Row.Grid.IsCellSelected(this); }
            set { Row.Grid.SetCellSelected(this, value); }
        }

        /// <summary>
        /// Makes the cell the active cell.
        /// </summary>
        public void Activate()
        {
            Row.Grid.ActiveCell = this;
        }

        /// <summary>
        /// Redraws the cell.
        /// </summary>
        public void Refresh()
        {
            Row.Grid.InvalidateRow(Row);
        }

        /// <summary>
        /// The activation in effect: the most restrictive of the grid's, column's, row's and cell's.
        /// </summary>
        internal Activation ResolvedActivation
        {
            get
            {
                Activation result = (Activation)Math.Max((int)mActivation, Math.Max((int)Row.Activation, (int)Column.CellActivation));
                if (Row.IsFilterRow)
                {
                    return Activation.AllowEdit;
                }
                UltraGridLayout layout = Row.Band.Layout;
                if (layout.Resolve(Row.Band, o => o.AllowUpdate, DefaultableBoolean.True) == DefaultableBoolean.False || Column.IsReadOnly && Column.IsBound)
                {
                    result = (Activation)Math.Max((int)result, (int)Activation.NoEdit);
                }
                return result;
            }
        }

        internal Control ResolvedEditorControl
        {
            get { return mEditorComponent ?? Column.EditorControl; }
        }
    }

    /// <summary>
    /// A cell of the filter row: its value is the operand the column is filtered by.
    /// </summary>
    public class UltraGridFilterCell : UltraGridCell
    {
        private object mOperand = DBNull.Value;

        internal UltraGridFilterCell(UltraGridRow row, UltraGridColumn column) : base(row, column)
        {
            FilterOperator = DefaultOperator(column);
        }

        /// <summary>
        /// The comparison the column's cells are filtered by.
        /// </summary>
        public FilterComparisionOperator FilterOperator { get; set; }

        /// <summary>
        /// The operand; setting it filters the rows.
        /// </summary>
        public override object Value
        {
            get { return mOperand; }
            set { Row.Grid.SetFilterOperand(this, value); }
        }

        /// <summary>
        /// The operand as text.
        /// </summary>
        public override string Text
        {
            get
            {
                Control editor = Row.Grid.EditingControlFor(Column, this);
                return editor != null ? editor.Text : GridValues.IsNull(mOperand) ? string.Empty : mOperand.ToString();
            }
        }

        internal object Operand
        {
            get { return mOperand; }
        }

        internal void SetOperand(object value)
        {
            mOperand = value ?? DBNull.Value;
        }

        private static FilterComparisionOperator DefaultOperator(UltraGridColumn column)
        {
            FilterOperatorDefaultValue value = column.FilterOperatorDefaultValue;
            if (value == FilterOperatorDefaultValue.Default && column.Band != null && column.Band.Layout != null)
            {
                value = column.Band.Layout.Resolve(column.Band, o => o.FilterOperatorDefaultValue, FilterOperatorDefaultValue.StartsWith);
            }
            switch (value)
            {
                case FilterOperatorDefaultValue.Equals:
                    return FilterComparisionOperator.Equals;
                case FilterOperatorDefaultValue.NotEquals:
                    return FilterComparisionOperator.NotEquals;
                case FilterOperatorDefaultValue.Contains:
                    return FilterComparisionOperator.Contains;
                default:
                    return column.DataType == typeof(string) || column.DataType == typeof(object) ? FilterComparisionOperator.StartsWith : FilterComparisionOperator.Equals;
            }
        }
    }

    /// <summary>
    /// The selected items of a grid.
    /// </summary>
    public class Selected
    {
        internal Selected(UltraGridBase grid)
        {
            Rows = new SelectedRowsCollection(grid);
        }

        /// <summary>
        /// The selected rows.
        /// </summary>
        public SelectedRowsCollection Rows { get; private set; }
    }

    /// <summary>
    /// The selected rows of a grid.
    /// </summary>
    public class SelectedRowsCollection : ICollection
    {
        private readonly UltraGridBase mGrid;
        private readonly List<UltraGridRow> mRows = new List<UltraGridRow>();

        internal SelectedRowsCollection(UltraGridBase grid)
        {
            mGrid = grid;
        }

        /// <summary>
        /// Number of selected rows.
        /// </summary>
        public int Count
        {
            get
            {
                mGrid.EnsureRowsSynced();
                return mRows.Count;
            }
        }

        /// <summary>
        /// The selected row at index.
        /// </summary>
        public UltraGridRow this[int index]
        {
            get { return mRows[index]; }
        }

        /// <summary>
        /// Selects a row as well.
        /// </summary>
        public void Add(UltraGridRow row)
        {
            mGrid.SetRowSelected(row, true);
        }

        /// <summary>
        /// Unselects every row.
        /// </summary>
        public void Clear()
        {
            mGrid.ClearSelection();
        }

        /// <summary>
        /// Index of row among the selected rows, or -1.
        /// </summary>
        public int IndexOf(UltraGridRow row)
        {
            return mRows.IndexOf(row);
        }

        /// <summary>
        /// Puts the selected rows in the order they are shown.
        /// </summary>
        public void Sort()
        {
            mRows.Sort((a, b) => a.Index.CompareTo(b.Index));
        }

        /// <summary>
        /// Enumerates the selected rows.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return mRows.ToArray().GetEnumerator();
        }

        /// <summary>
        /// Copies the selected rows into array from index on.
        /// </summary>
        public void CopyTo(Array array, int index)
        {
            ((ICollection)mRows).CopyTo(array, index);
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        object ICollection.SyncRoot
        {
            get { return this; }
        }

        internal List<UltraGridRow> List
        {
            get { return mRows; }
        }
    }

    /// <summary>
    /// The rows of a band under one parent (or the top-level rows), in the order shown, kept in
    /// step with the bound list.
    /// </summary>
    public class RowsCollection : IEnumerable<UltraGridRow>, IEnumerable
    {
        private readonly List<UltraGridRow> mRows = new List<UltraGridRow>();
        private readonly Dictionary<object, UltraGridRow> mMap = new Dictionary<object, UltraGridRow>();
        private IList mList;
        private IBindingList mBindingList;
        private bool mDirty = true;
        private bool mSyncing;
        private UltraGridFilterRow mFilterRow;
        private UltraGridRow mTemplateRow;

        internal RowsCollection(UltraGridBase grid, UltraGridBand band, UltraGridRow parentRow, IList list)
        {
            Grid = grid;
            Band = band;
            ParentRow = parentRow;
            SetList(list);
        }

        internal UltraGridBase Grid { get; private set; }

        internal UltraGridRow ParentRow { get; private set; }

        internal IList List
        {
            get { return mList; }
        }

        /// <summary>
        /// The band of the rows.
        /// </summary>
        public UltraGridBand Band { get; private set; }

        /// <summary>
        /// Number of rows, filtered out ones included.
        /// </summary>
        public int Count
        {
            get
            {
                EnsureSynced();
                return mRows.Count;
            }
        }

        /// <summary>
        /// The row at index, in the order shown.
        /// </summary>
        public UltraGridRow this[int index]
        {
            get
            {
                EnsureSynced();
                return mRows[index];
            }
        }

        /// <summary>
        /// The rows as an array.
        /// </summary>
        public object[] All
        {
            get
            {
                EnsureSynced();
                return mRows.ToArray();
            }
        }

        /// <summary>
        /// The filters of the band.
        /// </summary>
        public ColumnFiltersCollection ColumnFilters
        {
            get { return Band.ColumnFilters; }
        }

        /// <summary>
        /// The filter row of these rows.
        /// </summary>
        public UltraGridFilterRow FilterRow
        {
            get { return mFilterRow ?? (mFilterRow = new UltraGridFilterRow(this)); }
        }

        /// <summary>
        /// Number of rows the filters let through.
        /// </summary>
        public int FilteredInRowCount
        {
            get { return GetFilteredInNonGroupByRows().Length; }
        }

        /// <summary>
        /// Number of data rows the filters let through.
        /// </summary>
        public int FilteredInNonGroupByRowCount
        {
            get { return GetFilteredInNonGroupByRows().Length; }
        }

        /// <summary>
        /// The rows the filters let through.
        /// </summary>
        public UltraGridRow[] GetFilteredInNonGroupByRows()
        {
            EnsureSynced();
            List<UltraGridRow> rows = new List<UltraGridRow>();
            foreach (UltraGridRow row in mRows)
            {
                if (!row.IsFilteredOut)
                {
                    rows.Add(row);
                }
            }
            return rows.ToArray();
        }

        /// <summary>
        /// Refreshes the rows: FireInitializeRow raises InitializeRow for each, ReloadData reads
        /// the list again, RefreshDisplay redraws.
        /// </summary>
        public void Refresh(RefreshRow action)
        {
            if (action == RefreshRow.ReloadData)
            {
                mDirty = true;
            }
            EnsureSynced();
            if (action == RefreshRow.FireInitializeRow)
            {
                foreach (UltraGridRow row in mRows.ToArray())
                {
                    Grid.FireInitializeRow(row, true);
                }
            }
            Grid.RowsChanged(this);
        }

        /// <summary>
        /// Enumerates the rows in the order shown.
        /// </summary>
        public IEnumerator<UltraGridRow> GetEnumerator()
        {
            EnsureSynced();
            return new List<UltraGridRow>(mRows).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// The template add row of these rows.
        /// </summary>
        internal UltraGridRow TemplateAddRow
        {
            get
            {
                if (mTemplateRow == null)
                {
                    mTemplateRow = new UltraGridRow(this, null);
                    mTemplateRow.IsTemplateAddRow = true;
                }
                return mTemplateRow;
            }
        }

        internal int IndexOf(UltraGridRow row)
        {
            EnsureSynced();
            return mRows.IndexOf(row);
        }

        internal int VisibleIndexOf(UltraGridRow row)
        {
            int index = 0;
            bool hideFiltered = Band.Layout.Resolve(Band, o => o.RowFilterAction, RowFilterAction.HideFilteredOutRows) == RowFilterAction.HideFilteredOutRows;
            foreach (UltraGridRow other in this)
            {
                if (other.Hidden || hideFiltered && other.IsFilteredOut)
                {
                    continue;
                }
                if (other == row)
                {
                    return index;
                }
                index++;
            }
            return -1;
        }

        /// <summary>
        /// The row showing item, or null.
        /// </summary>
        internal UltraGridRow RowOf(object item)
        {
            EnsureSynced();
            UltraGridRow row;
            return item != null && mMap.TryGetValue(KeyOf(item), out row) ? row : null;
        }

        /// <summary>
        /// Uses list as the source of the rows.
        /// </summary>
        internal void SetList(IList list)
        {
            if (mBindingList != null)
            {
                mBindingList.ListChanged -= List_ListChanged;
            }
            mList = list;
            mBindingList = list as IBindingList;
            if (mBindingList != null && mBindingList.SupportsChangeNotification)
            {
                mBindingList.ListChanged += List_ListChanged;
            }
            mDirty = true;
        }

        /// <summary>
        /// Stops following the list.
        /// </summary>
        internal void Release()
        {
            if (mBindingList != null)
            {
                mBindingList.ListChanged -= List_ListChanged;
                mBindingList = null;
            }
            foreach (UltraGridRow row in mRows)
            {
                row.ReleaseChildren();
            }
        }

        /// <summary>
        /// Takes in a new item added through the grid, so the list's change does not add it again.
        /// </summary>
        internal void Register(UltraGridRow row, bool atTop)
        {
            mMap[KeyOf(row.ListObject)] = row;
            if (!mRows.Contains(row))
            {
                mRows.Insert(atTop ? 0 : mRows.Count, row);
            }
        }

        internal void EnsureSynced()
        {
            if (mDirty && !mSyncing)
            {
                Sync();
            }
        }

        internal void MarkDirty()
        {
            mDirty = true;
        }

        /// <summary>
        /// Brings the rows in step with the list: keeps the row of each item still there, makes
        /// rows for new items (raising InitializeRow), drops the rest, then sorts and filters.
        /// </summary>
        private void Sync()
        {
            mSyncing = true;
            List<UltraGridRow> created = new List<UltraGridRow>();
            try
            {
                mDirty = false;
                Dictionary<object, UltraGridRow> old = new Dictionary<object, UltraGridRow>(mMap);
                List<UltraGridRow> pendingAdds = new List<UltraGridRow>();
                foreach (UltraGridRow row in mRows)
                {
                    if (row.IsAddRow)
                    {
                        pendingAdds.Add(row);
                    }
                }
                mMap.Clear();
                mRows.Clear();
                if (mList != null)
                {
                    foreach (object item in mList)
                    {
                        object key = KeyOf(item);
                        if (key == null || mMap.ContainsKey(key))
                        {
                            continue;
                        }
                        UltraGridRow row;
                        if (old.TryGetValue(key, out row))
                        {
                            old.Remove(key);
                            row.ListObject = item;
                        }
                        else
                        {
                            row = new UltraGridRow(this, item);
                            created.Add(row);
                        }
                        mMap[key] = row;
                        mRows.Add(row);
                    }
                }
                foreach (UltraGridRow row in pendingAdds)
                {
                    if (row.ListObject != null && !mMap.ContainsKey(KeyOf(row.ListObject)) && old.ContainsKey(KeyOf(row.ListObject)))
                    {
                        old.Remove(KeyOf(row.ListObject));
                        mMap[KeyOf(row.ListObject)] = row;
                        mRows.Add(row);
                    }
                }
                foreach (UltraGridRow gone in old.Values)
                {
                    gone.ReleaseChildren();
                    Grid.RowRemoved(gone);
                }
                SortAndFilter();
            }
            finally
            {
                mSyncing = false;
            }
            foreach (UltraGridRow row in created)
            {
                Grid.FireInitializeRow(row, false);
            }
            Grid.RowsChanged(this);
        }

        /// <summary>
        /// Orders the rows by the band's sort columns and marks those the filters exclude.
        /// </summary>
        internal void SortAndFilter()
        {
            SortedColumnsCollection sorted = Band.SortedColumns;
            if (sorted.Count > 0)
            {
                UltraGridColumn[] columns = new UltraGridColumn[sorted.Count];
                for (int i = 0; i < columns.Length; i++)
                {
                    columns[i] = sorted[i];
                }
                List<KeyValuePair<int, UltraGridRow>> keyed = new List<KeyValuePair<int, UltraGridRow>>();
                for (int i = 0; i < mRows.Count; i++)
                {
                    keyed.Add(new KeyValuePair<int, UltraGridRow>(i, mRows[i]));
                }
                keyed.Sort((a, b) =>
                {
                    foreach (UltraGridColumn column in columns)
                    {
                        int c = column.ValueListSource != null
                            ? string.Compare(a.Value.Cells[column].Text, b.Value.Cells[column].Text, StringComparison.CurrentCultureIgnoreCase)
                            : GridValues.Compare(a.Value.GetCellValue(column), b.Value.GetCellValue(column));
                        if (c != 0)
                        {
                            return column.SortIndicator == SortIndicator.Descending ? -c : c;
                        }
                    }
                    return a.Key.CompareTo(b.Key);
                });
                mRows.Clear();
                foreach (KeyValuePair<int, UltraGridRow> pair in keyed)
                {
                    mRows.Add(pair.Value);
                }
            }
            bool filtering = Band.ColumnFilters.HasConditions;
            foreach (UltraGridRow row in mRows)
            {
                row.IsFilteredOut = filtering && !Band.ColumnFilters.Matches(row);
            }
        }

        private static object KeyOf(object item)
        {
            DataRowView view = item as DataRowView;
            return view != null ? view.Row : item;
        }

        private void List_ListChanged(object sender, ListChangedEventArgs e)
        {
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemChanged:
                    if (!mDirty && e.NewIndex >= 0 && e.NewIndex < mList.Count)
                    {
                        UltraGridRow row;
                        if (mMap.TryGetValue(KeyOf(mList[e.NewIndex]), out row))
                        {
                            Grid.RowDataChanged(row);
                            return;
                        }
                    }
                    break;
                case ListChangedType.PropertyDescriptorAdded:
                case ListChangedType.PropertyDescriptorChanged:
                case ListChangedType.PropertyDescriptorDeleted:
                    if (ParentRow == null)
                    {
                        Grid.SchemaChanged();
                        return;
                    }
                    break;
            }
            if (!Grid.IsAddingNew)
            {
                mDirty = true;
                Grid.RowsDirty(this);
            }
        }
    }

    /// <summary>
    /// The rows of a combo whose check box is ticked.
    /// </summary>
    public class CheckedRowsCollection : IEnumerable<UltraGridRow>
    {
        private readonly UltraCombo mCombo;

        internal CheckedRowsCollection(UltraCombo combo)
        {
            mCombo = combo;
        }

        /// <summary>
        /// Number of ticked rows.
        /// </summary>
        public int Count
        {
            get { return mCombo.GetCheckedRows().Count; }
        }

        /// <summary>
        /// Enumerates the ticked rows.
        /// </summary>
        public IEnumerator<UltraGridRow> GetEnumerator()
        {
            return mCombo.GetCheckedRows().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
