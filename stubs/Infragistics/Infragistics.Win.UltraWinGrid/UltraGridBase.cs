// Part of the stand-in for the Infragistics WinForms controls: the data side of the grids.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Base of UltraGrid, UltraCombo and UltraDropDown: binds to a data source (DataTable,
    /// DataView, DataSet with DataMember, BindingSource, list or DataRow array), builds the bands
    /// and columns from its item properties (child bands from its relations), keeps the rows in
    /// step with the list, and writes edits back to the list's items.
    /// </summary>
    public abstract class UltraGridBase : UltraControlBase
    {
        private readonly UltraGridLayout mLayout;
        private readonly Selected mSelected;
        private object mDataSource;
        private string mDataMember = string.Empty;
        private RowsCollection mRows;
        private bool mBindPending;
        private bool mBinding;
        private bool mSerializedBandsApplied;
        private bool mSyncQueued;
        private UltraGridRow mActiveRow;

        /// <summary>
        /// Creates an unbound grid.
        /// </summary>
        protected UltraGridBase()
        {
            mLayout = new UltraGridLayout(this);
            mSelected = new Selected(this);
        }

        /// <summary>
        /// Raised after the bands and columns were built for a data source; the handler sets up
        /// the columns.
        /// </summary>
        public event InitializeLayoutEventHandler InitializeLayout;

        /// <summary>
        /// Raised when a row was created for an item of the data source, and again when its data changed.
        /// </summary>
        public event InitializeRowEventHandler InitializeRow;

        /// <summary>
        /// Raised when a value or row cannot be written to the data source; unless cancelled the
        /// grid shows the message.
        /// </summary>
        public event ErrorEventHandler Error;

        #region Public members

        /// <summary>
        /// The layout: bands, columns, settings and value lists.
        /// </summary>
        public UltraGridLayout DisplayLayout
        {
            get { return mLayout; }
        }

        /// <summary>
        /// The data source the rows come from.
        /// </summary>
        public object DataSource
        {
            get { return mDataSource; }
            set { SetDataBinding(value, mDataMember); }
        }

        /// <summary>
        /// The member of DataSource holding the list (a table name of a DataSet).
        /// </summary>
        public string DataMember
        {
            get { return mDataMember; }
            set { SetDataBinding(mDataSource, value); }
        }

        /// <summary>
        /// Binds to dataMember of dataSource, building the layout anew and raising InitializeLayout.
        /// </summary>
        public void SetDataBinding(object dataSource, string dataMember)
        {
            mDataSource = dataSource;
            mDataMember = dataMember ?? string.Empty;
            if (Initializing)
            {
                mBindPending = true;
            }
            else
            {
                Bind();
            }
        }

        /// <summary>
        /// The top-level rows.
        /// </summary>
        public RowsCollection Rows
        {
            get
            {
                EnsureBound();
                return mRows;
            }
        }

        /// <summary>
        /// The selected items.
        /// </summary>
        public Selected Selected
        {
            get { return mSelected; }
        }

        /// <summary>
        /// The active row, or null.
        /// </summary>
        public virtual UltraGridRow ActiveRow
        {
            get
            {
                EnsureRowsSynced();
                return mActiveRow;
            }
            set { mActiveRow = value; }
        }

        /// <summary>
        /// The active cell, or null.
        /// </summary>
        public virtual UltraGridCell ActiveCell
        {
            get { return null; }
            set
            {
                if (value != null)
                {
                    ActiveRow = value.Row;
                }
            }
        }

        /// <summary>
        /// Ends the designer's initialisation and binds a data source set meanwhile.
        /// </summary>
        public override void EndInit()
        {
            base.EndInit();
            if (mBindPending)
            {
                Bind();
            }
        }

        #endregion

        #region Binding

        /// <summary>
        /// The row last made active; set by the views without raising events.
        /// </summary>
        internal UltraGridRow ActiveRowField
        {
            get { return mActiveRow; }
            set { mActiveRow = value; }
        }

        /// <summary>
        /// True while a new item is being added through the grid, so the list's change is not
        /// taken as a change from elsewhere.
        /// </summary>
        internal bool IsAddingNew { get; private set; }

        internal void EnsureBound()
        {
            if (mRows == null && !mBinding)
            {
                Bind();
            }
        }

        internal void EnsureRowsSynced()
        {
            if (mRows != null)
            {
                mRows.EnsureSynced();
            }
        }

        /// <summary>
        /// Builds bands and columns for the data source, merges the designed bands, raises
        /// InitializeLayout, then makes the rows (raising InitializeRow for each).
        /// </summary>
        private void Bind()
        {
            mBindPending = false;
            mBinding = true;
            try
            {
                if (mRows != null)
                {
                    mRows.Release();
                }
                mSelected.Rows.List.Clear();
                mActiveRow = null;
                string rootName;
                IList list = ResolveList(out rootName);
                List<UltraGridBand> old = new List<UltraGridBand>(mLayout.Bands);
                mLayout.Bands.Clear();
                UltraGridBand root = TakeBand(old, rootName, -1);
                mLayout.Bands.Add(root);
                if (list != null)
                {
                    BuildBand(root, list, ItemProperties(list), new List<string>(), 1);
                }
                if (!mSerializedBandsApplied && list != null)
                {
                    mSerializedBandsApplied = true;
                    IList<UltraGridBand> designed = mLayout.BandsSerializer.Bands;
                    for (int i = 0; i < designed.Count && i < mLayout.Bands.Count; i++)
                    {
                        mLayout.Bands[i].LoadFrom(designed[i], true);
                    }
                }
                mRows = new RowsCollection(this, root, null, list ?? new object[0]);
                if (list != null && InitializeLayout != null)
                {
                    InitializeLayout(this, new InitializeLayoutEventArgs(mLayout));
                }
            }
            finally
            {
                mBinding = false;
            }
            mRows.EnsureSynced();
            OnBound();
        }

        private UltraGridBand TakeBand(List<UltraGridBand> old, string key, int parentIndex)
        {
            foreach (UltraGridBand band in old)
            {
                if (string.Equals(band.Key, key, StringComparison.OrdinalIgnoreCase) && band.ParentIndex == parentIndex)
                {
                    old.Remove(band);
                    return band;
                }
            }
            if (parentIndex < 0 && old.Count > 0 && (old[0].Columns.Count == 0 || old[0].Key == "Band 0"))
            {
                UltraGridBand designed = old[0];
                old.RemoveAt(0);
                designed.Key = key;
                return designed;
            }
            return new UltraGridBand(key, parentIndex);
        }

        private void BuildBand(UltraGridBand band, IList list, PropertyDescriptorCollection properties, List<string> path, int depth)
        {
            List<UltraGridColumn> bound = new List<UltraGridColumn>();
            List<PropertyDescriptor> relations = new List<PropertyDescriptor>();
            foreach (PropertyDescriptor property in properties)
            {
                if (IsChildList(property))
                {
                    relations.Add(property);
                    continue;
                }
                UltraGridColumn column = band.Columns.Find(property.Name);
                if (column == null)
                {
                    column = new UltraGridColumn(property.Name, property);
                    band.Columns.AddColumn(column);
                }
                else
                {
                    column.Descriptor = property;
                    column.IsReadOnly = property.IsReadOnly;
                    column.DataType = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                }
                DataColumn dataColumn = DataColumnOf(list, property.Name);
                if (dataColumn != null)
                {
                    column.MaxLength = dataColumn.MaxLength > 0 ? dataColumn.MaxLength : column.MaxLength;
                    column.AllowDBNull = dataColumn.AllowDBNull;
                    if (dataColumn.DefaultValue != null && !(dataColumn.DefaultValue is DBNull) && column.DefaultCellValue == null)
                    {
                        column.DefaultCellValue = dataColumn.DefaultValue;
                    }
                }
                bound.Add(column);
            }
            foreach (UltraGridColumn column in new List<UltraGridColumn>((IEnumerable<UltraGridColumn>)ToList(band.Columns)))
            {
                if (column.IsBound && !bound.Contains(column))
                {
                    band.Columns.Remove(column);
                }
            }
            band.Layout = mLayout;
            if (depth >= Math.Min(mLayout.MaxBandDepth, 4))
            {
                return;
            }
            foreach (PropertyDescriptor relation in relations)
            {
                if (path.Contains(relation.Name))
                {
                    continue;
                }
                UltraGridBand child = TakeBand(new List<UltraGridBand>(), relation.Name, band.Index);
                child.RelationDescriptor = relation;
                mLayout.Bands.Add(child);
                PropertyDescriptorCollection childProperties = ListBindingHelper.GetListItemProperties(list, new PropertyDescriptor[] { relation });
                List<string> childPath = new List<string>(path);
                childPath.Add(relation.Name);
                BuildBand(child, list, childProperties, childPath, depth + 1);
            }
        }

        private static List<UltraGridColumn> ToList(ColumnsCollection columns)
        {
            List<UltraGridColumn> list = new List<UltraGridColumn>();
            foreach (UltraGridColumn column in columns)
            {
                list.Add(column);
            }
            return list;
        }

        private static bool IsChildList(PropertyDescriptor property)
        {
            Type type = property.PropertyType;
            return type != typeof(string) && type != typeof(byte[]) && typeof(IList).IsAssignableFrom(type);
        }

        private static DataColumn DataColumnOf(IList list, string name)
        {
            DataTable table = TableOf(list);
            return table != null && table.Columns.Contains(name) ? table.Columns[name] : null;
        }

        /// <summary>
        /// The table of a DataView or DataRow array. An empty array of typed rows has no row to ask,
        /// so its table is found in a new instance of the typed DataSet the row type belongs to.
        /// </summary>
        private static DataTable TableOf(IList list)
        {
            if (list is DataView)
            {
                return ((DataView)list).Table;
            }
            if (list.Count > 0)
            {
                return list[0] is DataRow ? ((DataRow)list[0]).Table : null;
            }
            Type rowType = ListBindingHelper.GetListItemType(list);
            Type dataSetType = rowType.DeclaringType;
            if (!typeof(DataRow).IsAssignableFrom(rowType) || dataSetType == null || !typeof(DataSet).IsAssignableFrom(dataSetType))
            {
                return null;
            }
            foreach (DataTable table in ((DataSet)Activator.CreateInstance(dataSetType)).Tables)
            {
                if (table.NewRow().GetType() == rowType)
                {
                    return table;
                }
            }
            return null;
        }

        /// <summary>
        /// The list the data source and member stand for, and the name of the top band.
        /// </summary>
        private IList ResolveList(out string rootName)
        {
            rootName = "Band 0";
            if (mDataSource == null)
            {
                return null;
            }
            string member = mDataMember;
            DataSet dataSet = mDataSource as DataSet;
            if (dataSet != null && string.IsNullOrEmpty(member))
            {
                if (dataSet.Tables.Count == 0)
                {
                    return null;
                }
                member = dataSet.Tables[0].TableName;
            }
            IList list = mDataSource is IList && string.IsNullOrEmpty(member) ? (IList)mDataSource : ListBindingHelper.GetList(mDataSource, member) as IList;
            if (!string.IsNullOrEmpty(member))
            {
                rootName = member.Substring(member.LastIndexOf('.') + 1);
            }
            else if (list is DataView)
            {
                rootName = ((DataView)list).Table.TableName;
            }
            else if (mDataSource is DataTable)
            {
                rootName = ((DataTable)mDataSource).TableName;
            }
            return list;
        }

        /// <summary>
        /// The properties of the list's items; for DataRow arrays, one per column of their table.
        /// </summary>
        private static PropertyDescriptorCollection ItemProperties(IList list)
        {
            Type itemType = ListBindingHelper.GetListItemType(list);
            if (typeof(DataRow).IsAssignableFrom(itemType))
            {
                List<PropertyDescriptor> properties = new List<PropertyDescriptor>();
                DataTable table = TableOf(list);
                if (table != null)
                {
                    foreach (DataColumn column in table.Columns)
                    {
                        properties.Add(new DataRowColumnDescriptor(column));
                    }
                }
                return new PropertyDescriptorCollection(properties.ToArray());
            }
            return ListBindingHelper.GetListItemProperties(list);
        }

        /// <summary>
        /// Called after binding; the views lay themselves out.
        /// </summary>
        internal virtual void OnBound()
        {
        }

        /// <summary>
        /// The columns of the data source changed: binds again when next used, and soon for the
        /// display.
        /// </summary>
        internal void SchemaChanged()
        {
            if (mRows != null)
            {
                mRows.Release();
                mRows = null;
            }
            if (IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(EnsureBound));
            }
        }

        #endregion

        #region Rows

        /// <summary>
        /// A collection's list changed: its rows are brought in step, now or when next used.
        /// </summary>
        internal void RowsDirty(RowsCollection rows)
        {
            if (mSyncQueued || !IsHandleCreated)
            {
                return;
            }
            mSyncQueued = true;
            BeginInvoke(new MethodInvoker(delegate
            {
                mSyncQueued = false;
                if (mRows != null)
                {
                    rows.EnsureSynced();
                    mRows.EnsureSynced();
                }
            }));
        }

        /// <summary>
        /// The rows of a collection changed (added, removed, sorted or filtered); views redraw.
        /// </summary>
        internal virtual void RowsChanged(RowsCollection rows)
        {
        }

        /// <summary>
        /// A row is gone from its list: it leaves the selection and stops being active.
        /// </summary>
        internal virtual void RowRemoved(UltraGridRow row)
        {
            mSelected.Rows.List.Remove(row);
            if (mActiveRow == row || mActiveRow != null && IsChildOf(mActiveRow, row))
            {
                mActiveRow = null;
            }
        }

        private static bool IsChildOf(UltraGridRow row, UltraGridRow parent)
        {
            for (UltraGridRow p = row.ParentRow; p != null; p = p.ParentRow)
            {
                if (p == parent)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The data of a row changed: InitializeRow is raised again and the row redrawn.
        /// </summary>
        internal void RowDataChanged(UltraGridRow row)
        {
            if (!row.Initializing)
            {
                FireInitializeRow(row, true);
            }
            InvalidateRow(row);
        }

        internal void FireInitializeRow(UltraGridRow row, bool reInitialize)
        {
            if (InitializeRow == null || row.Initializing)
            {
                return;
            }
            row.Initializing = true;
            try
            {
                InitializeRow(this, new InitializeRowEventArgs(row, reInitialize));
            }
            finally
            {
                row.Initializing = false;
            }
        }

        /// <summary>
        /// Redraws a row.
        /// </summary>
        internal virtual void InvalidateRow(UltraGridRow row)
        {
        }

        /// <summary>
        /// Shows or hides a row's child rows.
        /// </summary>
        internal virtual void RowExpandedChanged(UltraGridRow row)
        {
        }

        /// <summary>
        /// Sorts and filters every row collection again and redraws.
        /// </summary>
        internal void SortAndFilter()
        {
            if (mRows == null)
            {
                return;
            }
            mRows.EnsureSynced();
            mRows.SortAndFilter();
            RowsChanged(mRows);
            AfterSortAndFilter();
        }

        internal virtual void AfterSortAndFilter()
        {
        }

        /// <summary>
        /// A column filter changed: the rows are filtered again.
        /// </summary>
        internal virtual void FiltersChanged(UltraGridBand band, ColumnFilter filter)
        {
            SortAndFilter();
        }

        /// <summary>
        /// The rows of a band, up to limit: the top-level rows, or the child rows of each parent.
        /// </summary>
        internal IEnumerable<UltraGridRow> RowsOfBand(UltraGridBand band, int limit)
        {
            List<UltraGridRow> result = new List<UltraGridRow>();
            if (mRows == null || band == null)
            {
                return result;
            }
            CollectRows(mRows, band, limit, result);
            return result;
        }

        private static void CollectRows(RowsCollection rows, UltraGridBand band, int limit, List<UltraGridRow> result)
        {
            foreach (UltraGridRow row in rows)
            {
                if (result.Count >= limit)
                {
                    return;
                }
                if (rows.Band == band)
                {
                    result.Add(row);
                    continue;
                }
                foreach (UltraGridBand child in band.Layout.Bands)
                {
                    if (child.ParentBand == rows.Band && (child == band || IsBelow(band, child)))
                    {
                        CollectRows(row.GetChildRows(child), band, limit, result);
                    }
                }
            }
        }

        private static bool IsBelow(UltraGridBand band, UltraGridBand ancestor)
        {
            for (UltraGridBand b = band.ParentBand; b != null; b = b.ParentBand)
            {
                if (b == ancestor)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region Editing

        /// <summary>
        /// The control a cell of column is being edited in (of cell, or of any cell when cell is
        /// null), or null.
        /// </summary>
        internal virtual Control EditingControlFor(UltraGridColumn column, UltraGridCell cell)
        {
            return null;
        }

        /// <summary>
        /// Writes a value into a cell: raises BeforeCellUpdate (which may cancel), writes, raises
        /// AfterCellUpdate, or Error when the data source refuses the value. A row that is not
        /// the active row is committed at once.
        /// </summary>
        internal bool SetCellValue(UltraGridCell cell, object value)
        {
            if (cell is UltraGridFilterCell)
            {
                SetFilterOperand((UltraGridFilterCell)cell, value);
                return true;
            }
            if (cell.Row.IsTemplateAddRow)
            {
                return false;
            }
            if (cell.Column.DataFilter != null && cell.Column.IsCheckBox && (value is CheckState || value is bool))
            {
                value = cell.Column.Editor.Convert(ConversionDirection.EditorToOwner, value is bool ? ((bool)value ? CheckState.Checked : CheckState.Unchecked) : value);
            }
            if (!OnBeforeCellUpdate(cell, value))
            {
                OnAfterCellCancelUpdate(cell);
                InvalidateRow(cell.Row);
                return false;
            }
            try
            {
                cell.Row.WriteValue(cell.Column, value);
            }
            catch (Exception ex)
            {
                RaiseError("Unable to update the data value: " + Message(ex));
                InvalidateRow(cell.Row);
                return false;
            }
            OnAfterCellUpdate(cell);
            CellValueWritten(cell);
            if (cell.Row != ActiveRowField && cell.Row.InEdit && !cell.Row.IsAddRow)
            {
                CommitRow(cell.Row);
            }
            RowDataChanged(cell.Row);
            return true;
        }

        /// <summary>
        /// Commits the pending changes of a row to its item (EndEdit): raises BeforeRowUpdate,
        /// then AfterRowUpdate, or Error when the data source refuses the row.
        /// </summary>
        internal bool CommitRow(UltraGridRow row)
        {
            if (row == null || !row.InEdit && !row.IsAddRow)
            {
                return true;
            }
            CancelableRowEventArgs args = new CancelableRowEventArgs(row);
            OnBeforeRowUpdate(args);
            if (args.Cancel)
            {
                return false;
            }
            try
            {
                IEditableObject editable = row.ListObject as IEditableObject;
                if (editable != null)
                {
                    editable.EndEdit();
                }
            }
            catch (Exception ex)
            {
                RaiseError("Unable to update the row: " + Message(ex));
                return false;
            }
            row.InEdit = false;
            row.OriginalValues = null;
            row.IsAddRow = false;
            OnAfterRowUpdate(row);
            row.ParentCollection.MarkDirty();
            RowsDirty(row.ParentCollection);
            InvalidateRow(row);
            return true;
        }

        /// <summary>
        /// Discards the pending changes of a row; a new row is removed again.
        /// </summary>
        internal void CancelRow(UltraGridRow row)
        {
            if (row == null || !row.InEdit && !row.IsAddRow)
            {
                return;
            }
            bool wasAdd = row.IsAddRow;
            row.IsAddRow = false;
            row.InEdit = false;
            row.OriginalValues = null;
            IEditableObject editable = row.ListObject as IEditableObject;
            if (editable != null)
            {
                editable.CancelEdit();
            }
            if (wasAdd)
            {
                row.ParentCollection.MarkDirty();
                row.ParentCollection.EnsureSynced();
            }
            else
            {
                OnAfterRowCancelUpdate(row);
                RowDataChanged(row);
            }
        }

        /// <summary>
        /// Adds a new item to the rows of band (the rows of the active parent row for a child
        /// band), applies the columns' default values and activates it.
        /// </summary>
        internal UltraGridRow AddNewRow(UltraGridBand band)
        {
            RowsCollection target = RowsFor(band);
            return target == null ? null : AddNewRow(target, true, false);
        }

        /// <summary>
        /// Adds a new item to target; fromTemplate when the user started typing into the template
        /// add row (the view shows the row itself, and earlier new rows left uncommitted are dropped).
        /// </summary>
        internal UltraGridRow AddNewRow(RowsCollection target, bool activate, bool fromTemplate)
        {
            IBindingList list = target.List as IBindingList;
            if (list == null || !list.AllowNew)
            {
                return null;
            }
            target.EnsureSynced();
            if (!fromTemplate)
            {
                CommitRow(ActiveRowField);
            }
            foreach (UltraGridRow pending in target)
            {
                if (pending.IsAddRow && (fromTemplate || !CommitRow(pending)))
                {
                    CancelRow(pending);
                }
            }
            object item;
            IsAddingNew = true;
            try
            {
                item = list.AddNew();
            }
            catch (Exception ex)
            {
                RaiseError("Unable to add a row: " + Message(ex));
                return null;
            }
            finally
            {
                IsAddingNew = false;
            }
            UltraGridRow row = new UltraGridRow(target, item);
            row.IsAddRow = true;
            row.InEdit = true;
            AllowAddNew mode = mLayout.Resolve(target.Band, o => o.AllowAddNew, AllowAddNew.No);
            target.Register(row, mode == AllowAddNew.TemplateOnTop || mode == AllowAddNew.FixedAddRowOnTop);
            foreach (UltraGridColumn column in target.Band.Columns)
            {
                if (column.DefaultCellValue != null && column.IsBound)
                {
                    try
                    {
                        row.WriteValue(column, column.DefaultCellValue);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            FireInitializeRow(row, false);
            if (!fromTemplate)
            {
                RowsChanged(target);
            }
            if (activate)
            {
                ActiveRow = row;
            }
            return row;
        }

        /// <summary>
        /// The rows new rows of band go into.
        /// </summary>
        internal RowsCollection RowsFor(UltraGridBand band)
        {
            EnsureBound();
            if (band.ParentBand == null)
            {
                return mRows;
            }
            UltraGridRow parent = ActiveRowField;
            while (parent != null && parent.Band != band.ParentBand)
            {
                parent = parent.ParentRow;
            }
            return parent == null ? null : parent.GetChildRows(band);
        }

        /// <summary>
        /// Deletes rows: raises BeforeRowsDeleted (which may cancel or turn the prompt off), asks
        /// the user when prompting, deletes the items from the data source and raises
        /// AfterRowsDeleted.
        /// </summary>
        internal bool DeleteRows(UltraGridRow[] rows, bool displayPrompt)
        {
            List<UltraGridRow> deletable = new List<UltraGridRow>();
            foreach (UltraGridRow row in rows)
            {
                if (row.IsDataRow && row.ListObject != null)
                {
                    deletable.Add(row);
                }
            }
            if (deletable.Count == 0)
            {
                return false;
            }
            BeforeRowsDeletedEventArgs args = new BeforeRowsDeletedEventArgs(deletable.ToArray(), displayPrompt);
            OnBeforeRowsDeleted(args);
            if (args.Cancel)
            {
                return false;
            }
            if (args.DisplayPromptMsg)
            {
                string message = "You have selected " + deletable.Count + " row(s) for deletion.\nChoose Yes to delete the row(s) or No to exit.";
                if (MessageBox.Show(FindForm(), message, "Delete Rows", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return false;
                }
            }
            HashSet<RowsCollection> touched = new HashSet<RowsCollection>();
            foreach (UltraGridRow row in deletable)
            {
                touched.Add(row.ParentCollection);
                if (row.IsAddRow)
                {
                    CancelRow(row);
                    continue;
                }
                try
                {
                    if (row.InEdit)
                    {
                        CancelRow(row);
                    }
                    DataRowView view = row.ListObject as DataRowView;
                    if (view != null)
                    {
                        view.Delete();
                    }
                    else
                    {
                        IList list = row.ParentCollection.List;
                        if (list != null && !list.IsReadOnly && !list.IsFixedSize)
                        {
                            list.Remove(row.ListObject);
                        }
                    }
                }
                catch (Exception ex)
                {
                    RaiseError("Unable to delete the row: " + Message(ex));
                }
            }
            foreach (RowsCollection collection in touched)
            {
                collection.MarkDirty();
                collection.EnsureSynced();
            }
            OnAfterRowsDeleted();
            return true;
        }

        /// <summary>
        /// Raises Error; unless a handler cancels it, shows the message.
        /// </summary>
        internal void RaiseError(string text)
        {
            ErrorEventArgs args = new ErrorEventArgs(text, false);
            if (Error != null)
            {
                Error(this, args);
            }
            if (!args.Cancel)
            {
                MessageBox.Show(FindForm(), args.ErrorText, "Data Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private static string Message(Exception ex)
        {
            while (ex.InnerException != null && (ex is System.Reflection.TargetInvocationException))
            {
                ex = ex.InnerException;
            }
            return ex.Message;
        }

        /// <summary>
        /// Sets the operand of a filter row cell and filters the rows by it.
        /// </summary>
        internal void SetFilterOperand(UltraGridFilterCell cell, object value)
        {
            cell.SetOperand(value);
            ColumnFilter filter = cell.Column.Band.ColumnFilters[cell.Column];
            filter.FilterConditions.ClearSilently();
            if (!GridValues.IsNull(value) && value.ToString().Length > 0)
            {
                filter.FilterConditions.ClearSilently();
                filter.FilterConditions.Add(cell.FilterOperator, value);
            }
            else
            {
                filter.FilterConditions.Clear();
            }
            OnFilterCellValueChanged(cell, filter);
        }

        #endregion

        #region Selection and view hooks

        internal virtual void SetRowSelected(UltraGridRow row, bool selected)
        {
            List<UltraGridRow> list = mSelected.Rows.List;
            if (selected && !list.Contains(row))
            {
                list.Add(row);
            }
            else if (!selected)
            {
                list.Remove(row);
            }
        }

        internal virtual void ClearSelection()
        {
            mSelected.Rows.List.Clear();
        }

        internal virtual bool IsCellSelected(UltraGridCell cell)
        {
            return false;
        }

        internal virtual void SetCellSelected(UltraGridCell cell, bool selected)
        {
        }

        internal virtual void LayoutChanged(bool structural)
        {
        }

        internal virtual void ColumnWidthChanged(UltraGridColumn column)
        {
        }

        internal virtual UIElement RootElement
        {
            get { return null; }
        }

        internal virtual UltraGridRow FirstDisplayedRow
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// A cell got a new value; a view editing it reloads its editor.
        /// </summary>
        internal virtual void CellValueWritten(UltraGridCell cell)
        {
        }

        /// <summary>
        /// A cell's edit is cancelled; a view editing it shows the cell's value again.
        /// </summary>
        internal virtual void CancelCellEdit(UltraGridCell cell)
        {
        }

        internal virtual bool OnBeforeCellUpdate(UltraGridCell cell, object newValue)
        {
            return true;
        }

        internal virtual void OnAfterCellUpdate(UltraGridCell cell)
        {
        }

        internal virtual void OnAfterCellCancelUpdate(UltraGridCell cell)
        {
        }

        internal virtual void OnBeforeRowUpdate(CancelableRowEventArgs e)
        {
        }

        internal virtual void OnAfterRowUpdate(UltraGridRow row)
        {
        }

        internal virtual void OnAfterRowCancelUpdate(UltraGridRow row)
        {
        }

        internal virtual void OnBeforeRowsDeleted(BeforeRowsDeletedEventArgs e)
        {
        }

        internal virtual void OnAfterRowsDeleted()
        {
        }

        internal virtual void OnFilterCellValueChanged(UltraGridFilterCell cell, ColumnFilter filter)
        {
        }

        #endregion

        /// <summary>
        /// A column of a DataRow array: reads and writes the row's field.
        /// </summary>
        private class DataRowColumnDescriptor : PropertyDescriptor
        {
            private readonly DataColumn mColumn;

            internal DataRowColumnDescriptor(DataColumn column) : base(column.ColumnName, null)
            {
                mColumn = column;
            }

            public override Type ComponentType
            {
                get { return typeof(DataRow); }
            }

            public override bool IsReadOnly
            {
                get { return mColumn.ReadOnly; }
            }

            public override Type PropertyType
            {
                get { return mColumn.DataType; }
            }

            public override bool CanResetValue(object component)
            {
                return false;
            }

            public override object GetValue(object component)
            {
                DataRow row = (DataRow)component;
                return row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Detached && !row.HasVersion(DataRowVersion.Proposed) ? DBNull.Value : row[mColumn];
            }

            public override void ResetValue(object component)
            {
            }

            public override void SetValue(object component, object value)
            {
                ((DataRow)component)[mColumn] = value ?? DBNull.Value;
            }

            public override bool ShouldSerializeValue(object component)
            {
                return false;
            }
        }
    }
}
