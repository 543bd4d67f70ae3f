// Part of the stand-in for the Infragistics WinForms controls: the export of a grid to an Excel workbook.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using ClosedXML.Excel;
using Infragistics.Documents.Excel;

namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
    /// <summary>
    /// Writes a grid's visible columns and rows to an Excel workbook (.xlsx content): the band
    /// header when shown, the column captions, then one row per row the filters let through.
    /// BeginExport and CellExporting let the program format the worksheet as it is filled.
    /// </summary>
    public class UltraGridExcelExporter : Component
    {
        /// <summary>
        /// Raised before anything is written to the worksheet.
        /// </summary>
        public event BeginExportEventHandler BeginExport;

        /// <summary>
        /// Raised for each data cell before it is written; the handler may change the value.
        /// </summary>
        public event CellExportingEventHandler CellExporting;

        /// <summary>
        /// Exports grid to the workbook file fileName.
        /// </summary>
        public void Export(UltraGrid grid, string fileName)
        {
            Worksheet sheet = new Worksheet("Sheet1");
            if (BeginExport != null)
            {
                BeginExport(this, new BeginExportEventArgs(sheet));
            }
            UltraGridBand band = grid.DisplayLayout.Bands[0];
            List<UltraGridColumn> columns = new List<UltraGridColumn>();
            foreach (UltraGridColumn column in band.Columns.InDisplayOrder())
            {
                if (!column.Hidden)
                {
                    columns.Add(column);
                }
            }
            int rowIndex = 0;
            if (band.HeaderVisible)
            {
                sheet.Rows[rowIndex++].SetCellValue(0, band.Key);
            }
            WorksheetRow header = sheet.Rows[rowIndex++];
            for (int i = 0; i < columns.Count; i++)
            {
                header.SetCellValue(i, columns[i].Header.Caption);
                if (sheet.Columns[i].Width == 0 && columns[i].Width > 0)
                {
                    sheet.Columns[i].Width = columns[i].Width * 256 / 7;
                }
            }
            foreach (UltraGridRow row in grid.Rows.GetFilteredInNonGroupByRows())
            {
                if (row.Hidden)
                {
                    continue;
                }
                WorksheetRow target = sheet.Rows[rowIndex];
                for (int i = 0; i < columns.Count; i++)
                {
                    UltraGridColumn column = columns[i];
                    object value = column.ValueListSource != null ? row.Cells[column].Text : row.GetCellValue(column);
                    if (value is DBNull)
                    {
                        value = null;
                    }
                    CellExportingEventArgs args = new CellExportingEventArgs(sheet, i, rowIndex, column, value);
                    if (CellExporting != null)
                    {
                        CellExporting(this, args);
                    }
                    if (!args.Cancel)
                    {
                        target.SetCellValue(i, args.Value);
                    }
                }
                rowIndex++;
            }
            Write(sheet, fileName);
        }

        /// <summary>
        /// Writes the worksheet as an .xlsx workbook.
        /// </summary>
        private static void Write(Worksheet sheet, string fileName)
        {
            using (XLWorkbook book = new XLWorkbook())
            {
                IXLWorksheet target = book.Worksheets.Add(sheet.Name);
                foreach (KeyValuePair<int, WorksheetColumn> pair in sheet.Columns.Used)
                {
                    IXLColumn column = target.Column(pair.Key + 1);
                    if (pair.Value.Width > 0)
                    {
                        column.Width = pair.Value.Width / 256.0;
                    }
                    if (pair.Value.CellFormat.Font.Bold == ExcelDefaultableBoolean.True)
                    {
                        column.Style.Font.Bold = true;
                    }
                    if (!string.IsNullOrEmpty(pair.Value.CellFormat.FormatString))
                    {
                        column.Style.NumberFormat.Format = pair.Value.CellFormat.FormatString;
                    }
                    if (pair.Value.Hidden)
                    {
                        column.Hide();
                    }
                }
                foreach (KeyValuePair<int, WorksheetRow> pair in sheet.Rows.Used)
                {
                    IXLRow row = target.Row(pair.Key + 1);
                    if (pair.Value.CellFormat.Font.Bold == ExcelDefaultableBoolean.True)
                    {
                        row.Style.Font.Bold = true;
                    }
                    if (!string.IsNullOrEmpty(pair.Value.CellFormat.FormatString))
                    {
                        row.Style.NumberFormat.Format = pair.Value.CellFormat.FormatString;
                    }
                    foreach (KeyValuePair<int, object> cell in pair.Value.Values)
                    {
                        SetValue(row.Cell(cell.Key + 1), cell.Value);
                    }
                }
                using (MemoryStream stream = new MemoryStream())
                {
                    book.SaveAs(stream);
                    File.WriteAllBytes(fileName, stream.ToArray());
                }
            }
        }

        private static void SetValue(IXLCell cell, object value)
        {
            if (value == null)
            {
                return;
            }
            if (value is DateTime)
            {
                cell.SetValue((DateTime)value);
            }
            else if (value is bool)
            {
                cell.SetValue((bool)value);
            }
            else if (value is decimal || value is double || value is float || value is int || value is long || value is short || value is byte)
            {
                cell.SetValue(Convert.ToDouble(value));
            }
            else
            {
                cell.SetValue(value.ToString());
            }
        }
    }

    /// <summary>
    /// Arguments of BeginExport.
    /// </summary>
    public class BeginExportEventArgs : EventArgs
    {
        internal BeginExportEventArgs(Worksheet sheet)
        {
            CurrentWorksheet = sheet;
        }

        /// <summary>
        /// The worksheet being filled.
        /// </summary>
        public Worksheet CurrentWorksheet { get; private set; }
    }

    /// <summary>
    /// Arguments of CellExporting: the cell about to be written.
    /// </summary>
    public class CellExportingEventArgs : CancelEventArgs
    {
        internal CellExportingEventArgs(Worksheet sheet, int columnIndex, int rowIndex, UltraGridColumn column, object value)
        {
            CurrentWorksheet = sheet;
            CurrentColumnIndex = columnIndex;
            CurrentRowIndex = rowIndex;
            GridColumn = column;
            Value = value;
        }

        /// <summary>
        /// The worksheet being filled.
        /// </summary>
        public Worksheet CurrentWorksheet { get; private set; }

        /// <summary>
        /// The worksheet column of the cell (0-based).
        /// </summary>
        public int CurrentColumnIndex { get; private set; }

        /// <summary>
        /// The worksheet row of the cell (0-based).
        /// </summary>
        public int CurrentRowIndex { get; private set; }

        /// <summary>
        /// The grid column exported.
        /// </summary>
        public UltraGridColumn GridColumn { get; private set; }

        /// <summary>
        /// The value written; settable.
        /// </summary>
        public object Value { get; set; }
    }

    /// <summary>
    /// Handler of BeginExport.
    /// </summary>
    public delegate void BeginExportEventHandler(object sender, BeginExportEventArgs e);

    /// <summary>
    /// Handler of CellExporting.
    /// </summary>
    public delegate void CellExportingEventHandler(object sender, CellExportingEventArgs e);
}
