// Part of the stand-in for the Infragistics WinForms controls: grid columns and their headers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// A column of a band: bound to a property of the band's list items, or unbound (its values
    /// kept by the rows). Holds how the cells are shown and edited: style, value list, editor
    /// control, format, activation, width and sort order.
    /// </summary>
    public class UltraGridColumn : KeyedSubObjectBase
    {
        private readonly ColumnHeader mHeader;
        private bool mHidden;
        private ColumnStyle mStyle;
        private IValueList mValueList;
        private SortIndicator mSortIndicator;
        private int mWidth;
        private int mMaxWidth;
        private Activation mCellActivation;
        private CellClickAction mCellClickAction;
        private string mFormat;
        private Control mEditorControl;
        private Appearance mCellAppearance;
        private Type mDataType;
        private int mMaxLength;
        private EmbeddableEditorBase mEditor;

        /// <summary>
        /// Creates a column for the given key, bound through descriptor (null for an unbound column).
        /// </summary>
        internal UltraGridColumn(string key, PropertyDescriptor descriptor)
        {
            Key = key;
            Descriptor = descriptor;
            mHeader = new ColumnHeader(this);
            if (descriptor != null)
            {
                mDataType = Nullable.GetUnderlyingType(descriptor.PropertyType) ?? descriptor.PropertyType;
                IsReadOnly = descriptor.IsReadOnly;
            }
            else
            {
                mDataType = typeof(object);
            }
            AllowDBNull = true;
        }

        /// <summary>
        /// The band the column belongs to.
        /// </summary>
        public UltraGridBand Band { get; internal set; }

        /// <summary>
        /// The property of the list items the column shows, or null for an unbound column.
        /// </summary>
        internal PropertyDescriptor Descriptor { get; set; }

        internal bool IsBound
        {
            get { return Descriptor != null; }
        }

        /// <summary>
        /// Whether the data source accepts empty values in the column.
        /// </summary>
        internal bool AllowDBNull { get; set; }

        /// <summary>
        /// The column header.
        /// </summary>
        public ColumnHeader Header
        {
            get { return mHeader; }
        }

        /// <summary>
        /// Position of the column in its band.
        /// </summary>
        public int Index
        {
            get { return Band == null ? -1 : Band.Columns.IndexOf(this); }
        }

        /// <summary>
        /// Whether the column is hidden.
        /// </summary>
        public bool Hidden
        {
            get { return mHidden; }
            set { mHidden = value; Changed(true); }
        }

        /// <summary>
        /// The editor style of the cells (check box, drop-down list, date ...).
        /// </summary>
        public ColumnStyle Style
        {
            get { return mStyle; }
            set { mStyle = value; Changed(true); }
        }

        /// <summary>
        /// The list mapping the cells' values to the text shown and offering the choices.
        /// </summary>
        public IValueList ValueList
        {
            get { return mValueList; }
            set { mValueList = value; Changed(true); }
        }

        /// <summary>
        /// A control whose editor edits the cells: an UltraTextEditor (buttons, password
        /// character), an UltraComboEditor (its items are the choices) or a calculator drop-down.
        /// </summary>
        public Control EditorControl
        {
            get { return mEditorControl; }
            set { mEditorControl = value; Changed(true); }
        }

        /// <summary>
        /// The editor of the column's cells; its data filter converts their values.
        /// </summary>
        public EmbeddableEditorBase Editor
        {
            get
            {
                if (mEditor == null)
                {
                    mEditor = new EditorWithText(() => Band != null && Band.Layout != null && Band.Layout.Grid != null ? Band.Layout.Grid.EditingControlFor(this, null) : null);
                }
                return mEditor;
            }
        }

        internal IEditorDataFilter DataFilter
        {
            get { return mEditor == null ? null : mEditor.DataFilter; }
        }

        /// <summary>
        /// Sort order of the column; setting Ascending or Descending sorts by it, None stops, and
        /// Disabled keeps the user from sorting by it.
        /// </summary>
        public SortIndicator SortIndicator
        {
            get { return mSortIndicator; }
            set
            {
                if (Band == null)
                {
                    mSortIndicator = value;
                    return;
                }
                if (value == SortIndicator.Ascending || value == SortIndicator.Descending)
                {
                    Band.SortedColumns.Add(this, value == SortIndicator.Descending, IsGroupByColumn);
                }
                else
                {
                    mSortIndicator = value;
                    Band.SortedColumns.Remove(this);
                }
            }
        }

        /// <summary>
        /// Width in pixels; 0 until set, then the layout's default applies.
        /// </summary>
        public int Width
        {
            get { return mWidth; }
            set
            {
                mWidth = mMaxWidth > 0 ? Math.Min(value, mMaxWidth) : value;
                if (Band != null && Band.Layout != null && Band.Layout.Grid != null)
                {
                    Band.Layout.Grid.ColumnWidthChanged(this);
                }
            }
        }

        /// <summary>
        /// Largest width; 0 for no limit.
        /// </summary>
        public int MaxWidth
        {
            get { return mMaxWidth; }
            set
            {
                mMaxWidth = value;
                if (value > 0 && mWidth > value)
                {
                    Width = value;
                }
            }
        }

        /// <summary>
        /// The value new rows get in this column.
        /// </summary>
        public object DefaultCellValue { get; set; }

        /// <summary>
        /// How far the column's cells can be used.
        /// </summary>
        public Activation CellActivation
        {
            get { return mCellActivation; }
            set { mCellActivation = value; Changed(false); }
        }

        /// <summary>
        /// What a click on the column's cells does.
        /// </summary>
        public CellClickAction CellClickAction
        {
            get { return mCellClickAction; }
            set { mCellClickAction = value; Changed(true); }
        }

        /// <summary>
        /// The type of the column's values.
        /// </summary>
        public Type DataType
        {
            get { return mDataType; }
            set { mDataType = value; }
        }

        /// <summary>
        /// .NET format string the values are shown with.
        /// </summary>
        public string Format
        {
            get { return mFormat; }
            set { mFormat = value; Changed(false); }
        }

        /// <summary>
        /// Largest number of characters that can be typed; 0 for no limit.
        /// </summary>
        public int MaxLength
        {
            get { return mMaxLength; }
            set { mMaxLength = value; }
        }

        /// <summary>
        /// Look of the column's cells.
        /// </summary>
        public Appearance CellAppearance
        {
            get { return mCellAppearance ?? (mCellAppearance = new Appearance()); }
            set { mCellAppearance = value; Changed(false); }
        }

        internal Appearance PeekCellAppearance
        {
            get { return mCellAppearance; }
        }

        /// <summary>
        /// Largest value that can be entered.
        /// </summary>
        public object MaxValue { get; set; }

        /// <summary>
        /// Smallest value that can be entered.
        /// </summary>
        public object MinValue { get; set; }

        /// <summary>
        /// The input mask; "n" positions take digits.
        /// </summary>
        public string MaskInput { get; set; }

        /// <summary>
        /// Character shown in unfilled mask positions.
        /// </summary>
        public char PromptChar { get; set; }

        /// <summary>
        /// Whether the column's cells can be filtered.
        /// </summary>
        public DefaultableBoolean AllowRowFiltering { get; set; }

        /// <summary>
        /// The comparison the filter row uses for this column.
        /// </summary>
        public FilterOperatorDefaultValue FilterOperatorDefaultValue { get; set; }

        /// <summary>
        /// The comparisons offered in this column's filter cell.
        /// </summary>
        public FilterOperatorDropDownItems FilterOperatorDropDownItems { get; set; }

        /// <summary>
        /// How this column's filter operand is entered.
        /// </summary>
        public FilterOperandStyle FilterOperandStyle { get; set; }

        /// <summary>
        /// When the buttons of the column's editor are shown.
        /// </summary>
        public ButtonDisplayStyle ButtonDisplayStyle { get; set; }

        /// <summary>
        /// Whether the column is left out of the column chooser.
        /// </summary>
        public ExcludeFromColumnChooser ExcludeFromColumnChooser { get; set; }

        /// <summary>
        /// True when the rows are grouped by this column.
        /// </summary>
        public bool IsGroupByColumn { get; internal set; }

        /// <summary>
        /// True when the data source does not let the column be changed.
        /// </summary>
        public bool IsReadOnly { get; internal set; }

        /// <summary>
        /// Sizes the column to fit its header and the text of the rows shown.
        /// </summary>
        public void PerformAutoResize()
        {
            PerformAutoResize(PerformAutoSizeType.VisibleRows, true);
        }

        /// <summary>
        /// Sizes the column to fit the text of the given rows, and of the header when
        /// includeHeader is true.
        /// </summary>
        public void PerformAutoResize(PerformAutoSizeType autoSizeType, bool includeHeader)
        {
            Width = CalculateAutoResizeWidth(autoSizeType, includeHeader);
        }

        /// <summary>
        /// The width that fits the text of the given rows, and of the header when includeHeader
        /// is true.
        /// </summary>
        public int CalculateAutoResizeWidth(PerformAutoSizeType autoSizeType, bool includeHeader)
        {
            UltraGridBase grid = Band != null && Band.Layout != null ? Band.Layout.Grid : null;
            Font font = grid != null ? grid.Font : Control.DefaultFont;
            int width = 20;
            if (includeHeader)
            {
                width = Math.Max(width, TextRenderer.MeasureText(mHeader.Caption, font).Width + 16);
            }
            if (grid != null && autoSizeType != PerformAutoSizeType.None)
            {
                int limit = autoSizeType == PerformAutoSizeType.VisibleRows ? 100 : int.MaxValue;
                foreach (UltraGridRow row in grid.RowsOfBand(Band, limit))
                {
                    width = Math.Max(width, TextRenderer.MeasureText(row.Cells[this].Text, font).Width + 10);
                }
            }
            return mMaxWidth > 0 ? Math.Min(width, mMaxWidth) : width;
        }

        /// <summary>
        /// The list the cells take their choices from: the value list, else the editor control.
        /// </summary>
        internal IValueListItemsSource ValueListSource
        {
            get { return (mValueList ?? mEditorControl as IValueList) as IValueListItemsSource; }
        }

        /// <summary>
        /// True when the cells are shown as check boxes.
        /// </summary>
        internal bool IsCheckBox
        {
            get { return mStyle == ColumnStyle.CheckBox || mStyle == ColumnStyle.Default && mDataType == typeof(bool) && ValueListSource == null; }
        }

        /// <summary>
        /// The items of the value list, or null when the column has none.
        /// </summary>
        internal IList<ValueListItem> GetValueListItems()
        {
            IValueListItemsSource source = ValueListSource;
            return source == null ? null : source.GetItems(Key);
        }

        /// <summary>
        /// The text a value is shown as: its value list text, formatted, or masked.
        /// </summary>
        internal string FormatValue(object value)
        {
            if (GridValues.IsNull(value))
            {
                return string.Empty;
            }
            IList<ValueListItem> items = GetValueListItems();
            if (items != null)
            {
                foreach (ValueListItem item in items)
                {
                    if (GridValues.Equal(item.DataValue, value))
                    {
                        return item.DisplayText;
                    }
                }
            }
            UltraTextEditor textEditor = mEditorControl as UltraTextEditor;
            if (textEditor != null && textEditor.PasswordChar != '\0')
            {
                return new string(textEditor.PasswordChar, value.ToString().Length);
            }
            if (value is byte[])
            {
                return "(" + ((byte[])value).Length + " bytes)";
            }
            IFormattable formattable = value as IFormattable;
            if (formattable != null)
            {
                string format = mFormat;
                if (string.IsNullOrEmpty(format) && value is DateTime)
                {
                    DateTime date = (DateTime)value;
                    format = mStyle == ColumnStyle.DateTime || mStyle == ColumnStyle.DateTimeWithoutDropDown || date.TimeOfDay != TimeSpan.Zero && mStyle != ColumnStyle.Date && mStyle != ColumnStyle.DateWithoutDropDown ? "g" : "d";
                }
                return formattable.ToString(string.IsNullOrEmpty(format) ? null : format, CultureInfo.CurrentCulture);
            }
            return value.ToString();
        }

        /// <summary>
        /// The value typed text stands for: a value list item's value, or the text converted to
        /// the column's type. Throws FormatException when it cannot be converted or is not one of
        /// the choices of a drop-down list.
        /// </summary>
        internal object ParseText(string text)
        {
            IList<ValueListItem> items = GetValueListItems();
            if (items != null)
            {
                foreach (ValueListItem item in items)
                {
                    if (string.Equals(item.DisplayText, text, StringComparison.CurrentCulture))
                    {
                        return GridValues.ConvertTo(item.DataValue, mDataType);
                    }
                }
                if (mStyle == ColumnStyle.DropDownList || mStyle == ColumnStyle.DropDownValidate)
                {
                    if (string.IsNullOrEmpty(text))
                    {
                        return DBNull.Value;
                    }
                    throw new FormatException("'" + text + "' is not one of the items of the list.");
                }
            }
            if (string.IsNullOrEmpty(text) && mDataType != typeof(string))
            {
                return DBNull.Value;
            }
            object value = GridValues.ConvertTo(text, mDataType);
            if (mStyle == ColumnStyle.IntegerNonNegative && Convert.ToDecimal(value) < 0)
            {
                throw new FormatException("The value must not be negative.");
            }
            if (MinValue != null && GridValues.Compare(value, MinValue) < 0 || MaxValue != null && GridValues.Compare(value, MaxValue) > 0)
            {
                throw new FormatException("The value must lie between " + MinValue + " and " + MaxValue + ".");
            }
            return value;
        }

        /// <summary>
        /// The key.
        /// </summary>
        public override string ToString()
        {
            return Key;
        }

        internal void SetWidthSilently(int width)
        {
            mWidth = width;
        }

        internal void SetSortSilently(SortIndicator indicator)
        {
            mSortIndicator = indicator;
        }

        internal void CopySettings(UltraGridColumn source)
        {
            mHidden = source.mHidden;
            mStyle = source.mStyle;
            mValueList = source.mValueList;
            mWidth = source.mWidth;
            mMaxWidth = source.mMaxWidth;
            mCellActivation = source.mCellActivation;
            mCellClickAction = source.mCellClickAction;
            mFormat = source.mFormat;
            mEditorControl = source.mEditorControl;
            mCellAppearance = source.mCellAppearance;
            if (source.mMaxLength > 0)
            {
                mMaxLength = source.mMaxLength;
            }
            DefaultCellValue = source.DefaultCellValue;
            MaxValue = source.MaxValue;
            MinValue = source.MinValue;
            MaskInput = source.MaskInput;
            PromptChar = source.PromptChar;
            AllowRowFiltering = source.AllowRowFiltering;
            FilterOperatorDefaultValue = source.FilterOperatorDefaultValue;
            FilterOperatorDropDownItems = source.FilterOperatorDropDownItems;
            ButtonDisplayStyle = source.ButtonDisplayStyle;
            ExcludeFromColumnChooser = source.ExcludeFromColumnChooser;
            if (source.mEditor != null && source.mEditor.DataFilter != null)
            {
                Editor.DataFilter = source.mEditor.DataFilter;
            }
            mHeader.CopyFrom(source.mHeader);
        }

        private void Changed(bool structural)
        {
            if (Band != null)
            {
                Band.Changed(structural);
            }
        }
    }

    /// <summary>
    /// Base of the headers.
    /// </summary>
    public abstract class HeaderBase
    {
        private string mCaption;

        /// <summary>
        /// Text of the header.
        /// </summary>
        public virtual string Caption
        {
            get { return mCaption ?? string.Empty; }
            set { mCaption = value; OnChanged(); }
        }

        internal bool HasCaption
        {
            get { return mCaption != null; }
        }

        internal abstract void OnChanged();
    }

    /// <summary>
    /// The header of a column: its caption, position and fixing.
    /// </summary>
    public class ColumnHeader : HeaderBase
    {
        private int mVisiblePosition = -1;
        private bool mFixed;

        internal ColumnHeader(UltraGridColumn column)
        {
            Column = column;
        }

        /// <summary>
        /// The column.
        /// </summary>
        public UltraGridColumn Column { get; private set; }

        /// <summary>
        /// Text of the header; the column's key until set.
        /// </summary>
        public override string Caption
        {
            get { return HasCaption ? base.Caption : Column.Key ?? string.Empty; }
            set { base.Caption = value; }
        }

        /// <summary>
        /// Position of the column among the band's columns as shown.
        /// </summary>
        public int VisiblePosition
        {
            get { return mVisiblePosition; }
            set { SetVisiblePosition(value, true); }
        }

        /// <summary>
        /// Whether the column stays at the left while the others scroll.
        /// </summary>
        public bool Fixed
        {
            get { return mFixed; }
            set { mFixed = value; OnChanged(); }
        }

        /// <summary>
        /// How the header shows it can be fixed.
        /// </summary>
        public FixedHeaderIndicator FixedHeaderIndicator { get; set; }

        /// <summary>
        /// When the header shows a check box.
        /// </summary>
        public HeaderCheckBoxVisibility CheckBoxVisibility { get; set; }

        /// <summary>
        /// Moves the column to position; with adjust the other columns shift to make room.
        /// </summary>
        public void SetVisiblePosition(int position, bool adjust)
        {
            UltraGridBand band = Column.Band;
            if (band != null && adjust)
            {
                List<UltraGridColumn> ordered = band.Columns.InDisplayOrder();
                ordered.Remove(Column);
                ordered.Insert(Math.Max(0, Math.Min(position, ordered.Count)), Column);
                for (int i = 0; i < ordered.Count; i++)
                {
                    ordered[i].Header.mVisiblePosition = i;
                }
            }
            else
            {
                mVisiblePosition = position;
            }
            OnChanged();
        }

        internal void SetPositionSilently(int position)
        {
            mVisiblePosition = position;
        }

        internal void CopyFrom(ColumnHeader source)
        {
            if (source.HasCaption)
            {
                base.Caption = source.Caption;
            }
            mVisiblePosition = source.mVisiblePosition;
            mFixed = source.mFixed;
        }

        internal override void OnChanged()
        {
            if (Column.Band != null)
            {
                Column.Band.Changed(true);
            }
        }
    }

    /// <summary>
    /// Comparison and conversion of cell values.
    /// </summary>
    internal static class GridValues
    {
        /// <summary>
        /// True for null and DBNull.
        /// </summary>
        internal static bool IsNull(object value)
        {
            return value == null || value is DBNull;
        }

        /// <summary>
        /// Equality of two values, numbers by value whatever their type.
        /// </summary>
        internal static bool Equal(object a, object b)
        {
            return UltraComboEditor.ValueEquals(a, b);
        }

        /// <summary>
        /// Order of two values: empty first, then numbers, dates and text by value.
        /// </summary>
        internal static int Compare(object a, object b)
        {
            bool an = IsNull(a);
            bool bn = IsNull(b);
            if (an || bn)
            {
                return an == bn ? 0 : an ? -1 : 1;
            }
            if (IsNumber(a) && IsNumber(b))
            {
                return Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b));
            }
            if (a.GetType() != b.GetType())
            {
                try
                {
                    b = ConvertTo(b, a.GetType());
                }
                catch (Exception)
                {
                    return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
                }
            }
            if (a is string)
            {
                return string.Compare((string)a, (string)b, StringComparison.CurrentCultureIgnoreCase);
            }
            IComparable comparable = a as IComparable;
            return comparable != null ? comparable.CompareTo(b) : string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
        }

        private static bool IsNumber(object value)
        {
            return value is decimal || value is int || value is long || value is short || value is double || value is float || value is byte;
        }

        /// <summary>
        /// value converted to type; empty text and null become DBNull. Throws FormatException.
        /// </summary>
        internal static object ConvertTo(object value, Type type)
        {
            if (IsNull(value))
            {
                return DBNull.Value;
            }
            if (type == null || type == typeof(object) || type.IsInstanceOfType(value))
            {
                return value;
            }
            string text = value as string;
            if (text != null && text.Trim().Length == 0 && type != typeof(string))
            {
                return DBNull.Value;
            }
            try
            {
                if (type == typeof(string))
                {
                    return Convert.ToString(value, CultureInfo.CurrentCulture);
                }
                if (type == typeof(bool) && text != null)
                {
                    return text == "Y" || bool.Parse(text);
                }
                if (type == typeof(DateTime) && text != null)
                {
                    return DateTime.Parse(text, CultureInfo.CurrentCulture);
                }
                if (type.IsEnum)
                {
                    return text != null ? Enum.Parse(type, text) : Enum.ToObject(type, value);
                }
                return Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
            }
            catch (Exception ex)
            {
                if (ex is FormatException)
                {
                    throw;
                }
                throw new FormatException("'" + value + "' is not a valid " + type.Name + ".", ex);
            }
        }
    }
}
