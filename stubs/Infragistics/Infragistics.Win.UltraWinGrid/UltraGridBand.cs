// Part of the stand-in for the Infragistics WinForms controls: bands, their column collections, sorting and filters.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// A band: the rows of one list of the data source (band 0 the top list, the others the child
    /// lists of relations) with their columns, settings, sort order and filters.
    /// </summary>
    public class UltraGridBand : KeyedSubObjectBase
    {
        private readonly ColumnsCollection mColumns;
        private readonly SortedColumnsCollection mSortedColumns;
        private readonly ColumnFiltersCollection mColumnFilters;
        private UltraGridOverride mOverride;
        private bool mHidden;
        private bool mColHeadersVisible = true;

        /// <summary>
        /// Creates a band with the given key under the band at parentIndex (-1 for the top band).
        /// </summary>
        public UltraGridBand(string key, int parentIndex)
        {
            Key = key;
            ParentIndex = parentIndex;
            mColumns = new ColumnsCollection(this);
            mSortedColumns = new SortedColumnsCollection(this);
            mColumnFilters = new ColumnFiltersCollection(this);
        }

        /// <summary>
        /// The layout the band belongs to.
        /// </summary>
        public UltraGridLayout Layout { get; internal set; }

        internal int ParentIndex { get; private set; }

        /// <summary>
        /// The band whose rows this band's rows belong to, or null for band 0.
        /// </summary>
        internal UltraGridBand ParentBand
        {
            get { return Layout == null || ParentIndex < 0 || ParentIndex >= Layout.Bands.Count ? null : Layout.Bands[ParentIndex]; }
        }

        /// <summary>
        /// For a child band: the property of the parent's items that gives the child list.
        /// </summary>
        internal PropertyDescriptor RelationDescriptor { get; set; }

        /// <summary>
        /// The columns.
        /// </summary>
        public ColumnsCollection Columns
        {
            get { return mColumns; }
        }

        /// <summary>
        /// Settings of the band; values left at Default come from the layout.
        /// </summary>
        public UltraGridOverride Override
        {
            get
            {
                if (mOverride == null)
                {
                    mOverride = new UltraGridOverride();
                    mOverride.Layout = Layout;
                }
                return mOverride;
            }
        }

        internal bool HasOverride
        {
            get { return mOverride != null; }
        }

        /// <summary>
        /// The columns the rows are sorted by, in order.
        /// </summary>
        public SortedColumnsCollection SortedColumns
        {
            get { return mSortedColumns; }
        }

        /// <summary>
        /// The filters of the band's columns.
        /// </summary>
        public ColumnFiltersCollection ColumnFilters
        {
            get { return mColumnFilters; }
        }

        /// <summary>
        /// Position of the band in the layout.
        /// </summary>
        public int Index
        {
            get { return Layout == null ? -1 : Layout.Bands.IndexOf(this); }
        }

        /// <summary>
        /// Whether the band is hidden.
        /// </summary>
        public bool Hidden
        {
            get { return mHidden; }
            set { mHidden = value; Changed(true); }
        }

        /// <summary>
        /// Whether the column headers are shown.
        /// </summary>
        public bool ColHeadersVisible
        {
            get { return mColHeadersVisible; }
            set { mColHeadersVisible = value; Changed(true); }
        }

        /// <summary>
        /// Whether a header with the band's name is shown above its rows (and on exports).
        /// </summary>
        public bool HeaderVisible { get; set; }

        /// <summary>
        /// Indentation of child rows in pixels.
        /// </summary>
        public int Indentation { get; set; }

        /// <summary>
        /// Number of text lines in the column headers.
        /// </summary>
        public int ColHeaderLines { get; set; }

        /// <summary>
        /// Adds a new row to the band's rows (of the active parent row for a child band) and
        /// activates it; it becomes a data row when it is committed.
        /// </summary>
        public UltraGridRow AddNew()
        {
            return Layout != null && Layout.Grid != null ? Layout.Grid.AddNewRow(this) : null;
        }

        /// <summary>
        /// Removes the group-by columns from the sort order.
        /// </summary>
        public void ClearGroupByColumns()
        {
            mSortedColumns.RemoveGroupBy();
        }

        internal void Changed(bool structural)
        {
            if (Layout != null)
            {
                Layout.OnChanged(structural);
            }
        }

        /// <summary>
        /// Copies the settings of from: band settings, override, column settings by key and the
        /// sort order. Columns missing here are added as unbound columns only when not bound.
        /// </summary>
        internal void LoadFrom(UltraGridBand from, bool bound)
        {
            mHidden = from.mHidden;
            mColHeadersVisible = from.mColHeadersVisible;
            HeaderVisible = from.HeaderVisible;
            Indentation = from.Indentation;
            ColHeaderLines = from.ColHeaderLines;
            if (from.mOverride != null)
            {
                Override.CopyFrom(from.mOverride);
            }
            foreach (UltraGridColumn source in from.mColumns)
            {
                UltraGridColumn target = mColumns.Find(source.Key);
                if (target == null)
                {
                    if (bound && source.IsBound)
                    {
                        continue;
                    }
                    target = mColumns.Add(source.Key);
                    target.DataType = source.DataType;
                }
                target.CopySettings(source);
            }
            mSortedColumns.ClearSilently();
            foreach (UltraGridColumn source in from.mSortedColumns)
            {
                UltraGridColumn target = mColumns.Find(source.Key);
                if (target != null)
                {
                    mSortedColumns.AddSilently(target, source.SortIndicator == SortIndicator.Descending, source.IsGroupByColumn);
                }
            }
        }
    }

    /// <summary>
    /// The columns of a band.
    /// </summary>
    public class ColumnsCollection : IEnumerable
    {
        private readonly UltraGridBand mBand;
        private readonly List<UltraGridColumn> mColumns = new List<UltraGridColumn>();

        internal ColumnsCollection(UltraGridBand band)
        {
            mBand = band;
        }

        /// <summary>
        /// Number of columns.
        /// </summary>
        public int Count
        {
            get { return mColumns.Count; }
        }

        /// <summary>
        /// The columns as an array.
        /// </summary>
        public object[] All
        {
            get { return mColumns.ToArray(); }
        }

        /// <summary>
        /// The column at index.
        /// </summary>
        public UltraGridColumn this[int index]
        {
            get { return mColumns[index]; }
        }

        /// <summary>
        /// The column with the given key; throws when there is none.
        /// </summary>
        public UltraGridColumn this[string key]
        {
            get
            {
                UltraGridColumn column = Find(key);
                if (column == null)
                {
                    throw new ArgumentException("Key not found: " + key, "key");
                }
                return column;
            }
        }

        /// <summary>
        /// True when a column with the given key exists.
        /// </summary>
        public bool Exists(string key)
        {
            return Find(key) != null;
        }

        /// <summary>
        /// Adds an unbound column with a generated key.
        /// </summary>
        public UltraGridColumn Add()
        {
            int n = mColumns.Count;
            while (Exists("Column " + n))
            {
                n++;
            }
            return Add("Column " + n);
        }

        /// <summary>
        /// Adds an unbound column with the given key; its values are kept by the rows.
        /// </summary>
        public UltraGridColumn Add(string key)
        {
            UltraGridColumn column = new UltraGridColumn(key, null);
            AddColumn(column);
            mBand.Changed(true);
            return column;
        }

        /// <summary>
        /// Adds an unbound column with the given key and header caption.
        /// </summary>
        public UltraGridColumn Add(string key, string caption)
        {
            UltraGridColumn column = Add(key);
            column.Header.Caption = caption;
            return column;
        }

        /// <summary>
        /// Enumerates the columns.
        /// </summary>
        public ColumnEnumerator GetEnumerator()
        {
            return new ColumnEnumerator(mColumns.ToArray());
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        internal UltraGridColumn Find(string key)
        {
            foreach (UltraGridColumn column in mColumns)
            {
                if (string.Equals(column.Key, key, StringComparison.OrdinalIgnoreCase))
                {
                    return column;
                }
            }
            return null;
        }

        internal void AddColumn(UltraGridColumn column)
        {
            column.Band = mBand;
            if (column.Header.VisiblePosition < 0)
            {
                column.Header.SetPositionSilently(mColumns.Count);
            }
            mColumns.Add(column);
        }

        internal void Remove(UltraGridColumn column)
        {
            mColumns.Remove(column);
        }

        internal int IndexOf(UltraGridColumn column)
        {
            return mColumns.IndexOf(column);
        }

        /// <summary>
        /// The columns ordered by their headers' visible positions.
        /// </summary>
        internal List<UltraGridColumn> InDisplayOrder()
        {
            List<UltraGridColumn> ordered = new List<UltraGridColumn>(mColumns);
            ordered.Sort((a, b) =>
            {
                int c = a.Header.VisiblePosition.CompareTo(b.Header.VisiblePosition);
                return c != 0 ? c : mColumns.IndexOf(a).CompareTo(mColumns.IndexOf(b));
            });
            return ordered;
        }
    }

    /// <summary>
    /// Enumerates the columns of a band.
    /// </summary>
    public class ColumnEnumerator : IEnumerator, IDisposable
    {
        private readonly UltraGridColumn[] mColumns;
        private int mIndex = -1;

        internal ColumnEnumerator(UltraGridColumn[] columns)
        {
            mColumns = columns;
        }

        /// <summary>
        /// The current column.
        /// </summary>
        public UltraGridColumn Current
        {
            get { return mColumns[mIndex]; }
        }

        object IEnumerator.Current
        {
            get { return Current; }
        }

        /// <summary>
        /// Moves to the next column; false after the last.
        /// </summary>
        public bool MoveNext()
        {
            mIndex++;
            return mIndex < mColumns.Length;
        }

        void IEnumerator.Reset()
        {
            mIndex = -1;
        }

        /// <summary>
        /// Ends the enumeration.
        /// </summary>
        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The columns a band's rows are sorted by, in order of precedence.
    /// </summary>
    public class SortedColumnsCollection : IEnumerable
    {
        private readonly UltraGridBand mBand;
        private readonly List<UltraGridColumn> mColumns = new List<UltraGridColumn>();

        internal SortedColumnsCollection(UltraGridBand band)
        {
            mBand = band;
        }

        /// <summary>
        /// Number of sort columns.
        /// </summary>
        public int Count
        {
            get { return mColumns.Count; }
        }

        /// <summary>
        /// The sort column at index.
        /// </summary>
        public UltraGridColumn this[int index]
        {
            get { return mColumns[index]; }
        }

        /// <summary>
        /// Sorts by the column with the given key.
        /// </summary>
        public void Add(string key, bool descending)
        {
            Add(mBand.Columns[key], descending);
        }

        /// <summary>
        /// Sorts by column (after the columns already sorted by).
        /// </summary>
        public void Add(UltraGridColumn column, bool descending)
        {
            Add(column, descending, false);
        }

        /// <summary>
        /// Sorts by column; groupBy also marks it as a group-by column.
        /// </summary>
        public void Add(UltraGridColumn column, bool descending, bool groupBy)
        {
            AddSilently(column, descending, groupBy);
            Resort();
        }

        /// <summary>
        /// True when the rows are sorted by column.
        /// </summary>
        public bool Contains(UltraGridColumn column)
        {
            return mColumns.Contains(column);
        }

        /// <summary>
        /// Removes every sort column.
        /// </summary>
        public void Clear()
        {
            ClearSilently();
            Resort();
        }

        /// <summary>
        /// Enumerates the sort columns.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return mColumns.ToArray().GetEnumerator();
        }

        internal void AddSilently(UltraGridColumn column, bool descending, bool groupBy)
        {
            if (!mColumns.Contains(column))
            {
                mColumns.Add(column);
            }
            column.SetSortSilently(descending ? SortIndicator.Descending : SortIndicator.Ascending);
            column.IsGroupByColumn = groupBy;
        }

        internal void ClearSilently()
        {
            foreach (UltraGridColumn column in mColumns)
            {
                column.SetSortSilently(SortIndicator.None);
                column.IsGroupByColumn = false;
            }
            mColumns.Clear();
        }

        internal void Remove(UltraGridColumn column)
        {
            if (mColumns.Remove(column))
            {
                column.IsGroupByColumn = false;
                Resort();
            }
        }

        internal void RemoveGroupBy()
        {
            foreach (UltraGridColumn column in mColumns.ToArray())
            {
                if (column.IsGroupByColumn)
                {
                    mColumns.Remove(column);
                    column.SetSortSilently(SortIndicator.None);
                    column.IsGroupByColumn = false;
                }
            }
            Resort();
        }

        internal void Resort()
        {
            if (mBand.Layout != null && mBand.Layout.Grid != null)
            {
                mBand.Layout.Grid.SortAndFilter();
            }
        }
    }

    /// <summary>
    /// The filters of a band's columns, one per column, made when first asked for.
    /// </summary>
    public class ColumnFiltersCollection : IEnumerable
    {
        private readonly UltraGridBand mBand;
        private readonly Dictionary<UltraGridColumn, ColumnFilter> mFilters = new Dictionary<UltraGridColumn, ColumnFilter>();

        internal ColumnFiltersCollection(UltraGridBand band)
        {
            mBand = band;
        }

        /// <summary>
        /// Number of filters (one per column).
        /// </summary>
        public int Count
        {
            get { return mBand.Columns.Count; }
        }

        /// <summary>
        /// The filter of the column at index.
        /// </summary>
        public ColumnFilter this[int index]
        {
            get { return this[mBand.Columns[index]]; }
        }

        /// <summary>
        /// The filter of the column with the given key.
        /// </summary>
        public ColumnFilter this[string key]
        {
            get { return this[mBand.Columns[key]]; }
        }

        /// <summary>
        /// The filter of column.
        /// </summary>
        public ColumnFilter this[UltraGridColumn column]
        {
            get
            {
                ColumnFilter filter;
                if (!mFilters.TryGetValue(column, out filter))
                {
                    filter = new ColumnFilter(column);
                    mFilters[column] = filter;
                }
                return filter;
            }
        }

        /// <summary>
        /// Removes the conditions of every filter and shows all rows again.
        /// </summary>
        public void ClearAllFilters()
        {
            foreach (ColumnFilter filter in mFilters.Values)
            {
                filter.FilterConditions.ClearSilently();
            }
            if (mBand.Layout != null && mBand.Layout.Grid != null)
            {
                mBand.Layout.Grid.FiltersChanged(mBand, null);
            }
        }

        /// <summary>
        /// Enumerates the filters that have conditions.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return new List<ColumnFilter>(mFilters.Values).GetEnumerator();
        }

        /// <summary>
        /// True when row passes every filter of the band.
        /// </summary>
        internal bool Matches(UltraGridRow row)
        {
            foreach (ColumnFilter filter in mFilters.Values)
            {
                if (!filter.Matches(row))
                {
                    return false;
                }
            }
            return true;
        }

        internal bool HasConditions
        {
            get
            {
                foreach (ColumnFilter filter in mFilters.Values)
                {
                    if (filter.FilterConditions.Count > 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
    }

    /// <summary>
    /// The filter of one column: the conditions a row's cell must meet (all of them).
    /// </summary>
    public class ColumnFilter
    {
        internal ColumnFilter(UltraGridColumn column)
        {
            Column = column;
            FilterConditions = new FilterConditionsCollection(this);
        }

        /// <summary>
        /// The column filtered.
        /// </summary>
        public UltraGridColumn Column { get; private set; }

        /// <summary>
        /// The conditions.
        /// </summary>
        public FilterConditionsCollection FilterConditions { get; private set; }

        internal bool Matches(UltraGridRow row)
        {
            foreach (FilterCondition condition in FilterConditions)
            {
                if (!condition.MeetsCriteria(row))
                {
                    return false;
                }
            }
            return true;
        }

        internal void Changed()
        {
            UltraGridBand band = Column.Band;
            if (band != null && band.Layout != null && band.Layout.Grid != null)
            {
                band.Layout.Grid.FiltersChanged(band, this);
            }
        }
    }

    /// <summary>
    /// The conditions of a column filter.
    /// </summary>
    public class FilterConditionsCollection : IList
    {
        private readonly ColumnFilter mFilter;
        private readonly List<FilterCondition> mConditions = new List<FilterCondition>();

        internal FilterConditionsCollection(ColumnFilter filter)
        {
            mFilter = filter;
        }

        /// <summary>
        /// Number of conditions.
        /// </summary>
        public int Count
        {
            get { return mConditions.Count; }
        }

        /// <summary>
        /// The conditions as an array.
        /// </summary>
        public object[] All
        {
            get { return mConditions.ToArray(); }
        }

        /// <summary>
        /// The condition at index.
        /// </summary>
        public FilterCondition this[int index]
        {
            get { return mConditions[index]; }
        }

        /// <summary>
        /// Adds a condition.
        /// </summary>
        public FilterCondition Add(FilterCondition condition)
        {
            if (condition.Column == null)
            {
                condition.Column = mFilter.Column;
            }
            mConditions.Add(condition);
            mFilter.Changed();
            return condition;
        }

        /// <summary>
        /// Adds a condition comparing the column's cells with compareValue.
        /// </summary>
        public FilterCondition Add(FilterComparisionOperator comparisionOperator, object compareValue)
        {
            return Add(new FilterCondition(mFilter.Column, comparisionOperator, compareValue));
        }

        /// <summary>
        /// Removes every condition.
        /// </summary>
        public void Clear()
        {
            ClearSilently();
            mFilter.Changed();
        }

        /// <summary>
        /// Enumerates the conditions.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return mConditions.ToArray().GetEnumerator();
        }

        internal void ClearSilently()
        {
            mConditions.Clear();
        }

        object IList.this[int index]
        {
            get { return mConditions[index]; }
            set { mConditions[index] = (FilterCondition)value; mFilter.Changed(); }
        }

        bool IList.IsFixedSize
        {
            get { return false; }
        }

        bool IList.IsReadOnly
        {
            get { return false; }
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        object ICollection.SyncRoot
        {
            get { return this; }
        }

        int IList.Add(object value)
        {
            Add((FilterCondition)value);
            return mConditions.Count - 1;
        }

        bool IList.Contains(object value)
        {
            return mConditions.Contains(value as FilterCondition);
        }

        int IList.IndexOf(object value)
        {
            return mConditions.IndexOf(value as FilterCondition);
        }

        void IList.Insert(int index, object value)
        {
            mConditions.Insert(index, (FilterCondition)value);
            mFilter.Changed();
        }

        void IList.Remove(object value)
        {
            mConditions.Remove(value as FilterCondition);
            mFilter.Changed();
        }

        void IList.RemoveAt(int index)
        {
            mConditions.RemoveAt(index);
            mFilter.Changed();
        }

        void ICollection.CopyTo(Array array, int index)
        {
            ((ICollection)mConditions).CopyTo(array, index);
        }
    }

    /// <summary>
    /// A condition on a column's cells: a comparison with a value. Text comparisons (StartsWith,
    /// Contains, and Equals with a text value) use the cell's displayed text, without regard to
    /// case; other comparisons use the values.
    /// </summary>
    public class FilterCondition
    {
        /// <summary>
        /// Creates a condition for the column of the filter it is added to.
        /// </summary>
        public FilterCondition(FilterComparisionOperator comparisionOperator, object compareValue) : this(null, comparisionOperator, compareValue)
        {
        }

        /// <summary>
        /// Creates a condition on column.
        /// </summary>
        public FilterCondition(UltraGridColumn column, FilterComparisionOperator comparisionOperator, object compareValue)
        {
            Column = column;
            ComparisionOperator = comparisionOperator;
            CompareValue = compareValue;
        }

        /// <summary>
        /// The column whose cells are compared.
        /// </summary>
        public UltraGridColumn Column { get; internal set; }

        /// <summary>
        /// The comparison.
        /// </summary>
        public FilterComparisionOperator ComparisionOperator { get; set; }

        /// <summary>
        /// The value the cells are compared with.
        /// </summary>
        public object CompareValue { get; set; }

        /// <summary>
        /// True when row's cell in the column meets the condition.
        /// </summary>
        public virtual bool MeetsCriteria(UltraGridRow row)
        {
            if (Column == null)
            {
                return true;
            }
            object value = row.GetCellValue(Column);
            string operand = CompareValue == null || CompareValue is DBNull ? string.Empty : CompareValue as string;
            if (operand != null || ComparisionOperator == FilterComparisionOperator.StartsWith || ComparisionOperator == FilterComparisionOperator.Contains)
            {
                string text = row.Cells[Column].Text ?? string.Empty;
                operand = operand ?? CompareValue.ToString();
                switch (ComparisionOperator)
                {
                    case FilterComparisionOperator.StartsWith:
                        return text.StartsWith(operand, StringComparison.CurrentCultureIgnoreCase);
                    case FilterComparisionOperator.Contains:
                        return text.IndexOf(operand, StringComparison.CurrentCultureIgnoreCase) >= 0;
                    case FilterComparisionOperator.Equals:
                        return string.Equals(text, operand, StringComparison.CurrentCultureIgnoreCase);
                    case FilterComparisionOperator.NotEquals:
                        return !string.Equals(text, operand, StringComparison.CurrentCultureIgnoreCase);
                }
                decimal number;
                if (!decimal.TryParse(operand, out number))
                {
                    int c = string.Compare(text, operand, StringComparison.CurrentCultureIgnoreCase);
                    return ComparisionOperator == FilterComparisionOperator.LessThan ? c < 0 : c > 0;
                }
            }
            int order = GridValues.Compare(value, CompareValue);
            switch (ComparisionOperator)
            {
                case FilterComparisionOperator.Equals:
                    return order == 0;
                case FilterComparisionOperator.NotEquals:
                    return order != 0;
                case FilterComparisionOperator.LessThan:
                    return order < 0;
                case FilterComparisionOperator.GreaterThan:
                    return order > 0;
                default:
                    return true;
            }
        }
    }
}
