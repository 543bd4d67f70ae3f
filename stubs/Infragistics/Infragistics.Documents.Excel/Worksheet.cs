// Part of the stand-in for the Infragistics WinForms controls: the worksheet model of the Excel export.
using System;
using System.Collections.Generic;

namespace Infragistics.Documents.Excel
{
    /// <summary>
    /// A worksheet: its rows (with their cell values) and columns, with their formats.
    /// </summary>
    public class Worksheet
    {
        internal Worksheet(string name)
        {
            Name = name;
            Rows = new WorksheetRowCollection();
            Columns = new WorksheetColumnCollection();
        }

        internal string Name { get; private set; }

        /// <summary>
        /// The rows, made when first asked for.
        /// </summary>
        public WorksheetRowCollection Rows { get; private set; }

        /// <summary>
        /// The columns, made when first asked for.
        /// </summary>
        public WorksheetColumnCollection Columns { get; private set; }
    }

    /// <summary>
    /// The rows of a worksheet.
    /// </summary>
    public class WorksheetRowCollection
    {
        private readonly SortedDictionary<int, WorksheetRow> mRows = new SortedDictionary<int, WorksheetRow>();

        /// <summary>
        /// The row at index (0-based).
        /// </summary>
        public WorksheetRow this[int index]
        {
            get
            {
                WorksheetRow row;
                if (!mRows.TryGetValue(index, out row))
                {
                    row = new WorksheetRow();
                    mRows[index] = row;
                }
                return row;
            }
        }

        internal IEnumerable<KeyValuePair<int, WorksheetRow>> Used
        {
            get { return mRows; }
        }
    }

    /// <summary>
    /// A row of a worksheet.
    /// </summary>
    public class WorksheetRow
    {
        private readonly SortedDictionary<int, object> mValues = new SortedDictionary<int, object>();
        private readonly WorksheetCellFormat mCellFormat = new WorksheetCellFormat();

        /// <summary>
        /// The format of the row's cells.
        /// </summary>
        public IWorksheetCellFormat CellFormat
        {
            get { return mCellFormat; }
        }

        internal void SetCellValue(int column, object value)
        {
            mValues[column] = value;
        }

        internal IEnumerable<KeyValuePair<int, object>> Values
        {
            get { return mValues; }
        }
    }

    /// <summary>
    /// The columns of a worksheet.
    /// </summary>
    public class WorksheetColumnCollection
    {
        private readonly SortedDictionary<int, WorksheetColumn> mColumns = new SortedDictionary<int, WorksheetColumn>();

        /// <summary>
        /// The column at index (0-based).
        /// </summary>
        public WorksheetColumn this[int index]
        {
            get
            {
                WorksheetColumn column;
                if (!mColumns.TryGetValue(index, out column))
                {
                    column = new WorksheetColumn();
                    mColumns[index] = column;
                }
                return column;
            }
        }

        internal IEnumerable<KeyValuePair<int, WorksheetColumn>> Used
        {
            get { return mColumns; }
        }
    }

    /// <summary>
    /// A column of a worksheet.
    /// </summary>
    public class WorksheetColumn
    {
        private readonly WorksheetCellFormat mCellFormat = new WorksheetCellFormat();

        /// <summary>
        /// Width in 1/256ths of the width of a character; 0 for the default.
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// Whether the column is hidden.
        /// </summary>
        public bool Hidden { get; set; }

        /// <summary>
        /// The format of the column's cells.
        /// </summary>
        public IWorksheetCellFormat CellFormat
        {
            get { return mCellFormat; }
        }
    }

    /// <summary>
    /// The format of cells.
    /// </summary>
    public interface IWorksheetCellFormat
    {
        /// <summary>
        /// The font.
        /// </summary>
        IWorkbookFont Font { get; }

        /// <summary>
        /// The Excel number format, e.g. "0" or "yyyy-mm-dd".
        /// </summary>
        string FormatString { get; set; }
    }

    /// <summary>
    /// The font of cells.
    /// </summary>
    public interface IWorkbookFont
    {
        /// <summary>
        /// Whether the text is bold.
        /// </summary>
        ExcelDefaultableBoolean Bold { get; set; }
    }

    /// <summary>
    /// A boolean format setting that can also be left at its default.
    /// </summary>
    public enum ExcelDefaultableBoolean
    {
        Default,
        True,
        False
    }

    /// <summary>
    /// The format of cells of a row or column.
    /// </summary>
    internal class WorksheetCellFormat : IWorksheetCellFormat, IWorkbookFont
    {
        public IWorkbookFont Font
        {
            get { return this; }
        }

        public string FormatString { get; set; }

        public ExcelDefaultableBoolean Bold { get; set; }
    }
}
