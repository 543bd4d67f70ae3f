// Part of the stand-in for the Infragistics WinForms controls: the grid event arguments and handlers.
using System;
using System.ComponentModel;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Arguments of InitializeLayout: the layout just built for the data source.
    /// </summary>
    public class InitializeLayoutEventArgs : EventArgs
    {
        internal InitializeLayoutEventArgs(UltraGridLayout layout)
        {
            Layout = layout;
        }

        /// <summary>
        /// The grid's layout.
        /// </summary>
        public UltraGridLayout Layout { get; private set; }
    }

    /// <summary>
    /// Arguments of InitializeRow: a row that was created, or whose data changed.
    /// </summary>
    public class InitializeRowEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the arguments for row; reInitialize when its data changed.
        /// </summary>
        public InitializeRowEventArgs(UltraGridRow row, bool reInitialize)
        {
            Row = row;
            ReInitialize = reInitialize;
        }

        /// <summary>
        /// The row.
        /// </summary>
        public UltraGridRow Row { get; private set; }

        /// <summary>
        /// True when the row existed and its data changed.
        /// </summary>
        public bool ReInitialize { get; private set; }
    }

    /// <summary>
    /// Arguments of the events about one row.
    /// </summary>
    public class RowEventArgs : EventArgs
    {
        internal RowEventArgs(UltraGridRow row)
        {
            Row = row;
        }

        /// <summary>
        /// The row.
        /// </summary>
        public UltraGridRow Row { get; private set; }
    }

    /// <summary>
    /// Arguments of the cancelable events about one row.
    /// </summary>
    public class CancelableRowEventArgs : CancelEventArgs
    {
        internal CancelableRowEventArgs(UltraGridRow row)
        {
            Row = row;
        }

        /// <summary>
        /// The row.
        /// </summary>
        public UltraGridRow Row { get; private set; }
    }

    /// <summary>
    /// Arguments of the events about one cell.
    /// </summary>
    public class CellEventArgs : EventArgs
    {
        internal CellEventArgs(UltraGridCell cell)
        {
            Cell = cell;
        }

        /// <summary>
        /// The cell.
        /// </summary>
        public UltraGridCell Cell { get; private set; }
    }

    /// <summary>
    /// Arguments of the cancelable events about one cell.
    /// </summary>
    public class CancelableCellEventArgs : CancelEventArgs
    {
        internal CancelableCellEventArgs(UltraGridCell cell)
        {
            Cell = cell;
        }

        /// <summary>
        /// The cell.
        /// </summary>
        public UltraGridCell Cell { get; private set; }
    }

    /// <summary>
    /// Arguments of BeforeCellUpdate: the value about to be written.
    /// </summary>
    public class BeforeCellUpdateEventArgs : CancelableCellEventArgs
    {
        internal BeforeCellUpdateEventArgs(UltraGridCell cell, object newValue) : base(cell)
        {
            NewValue = newValue;
        }

        /// <summary>
        /// The value about to be written.
        /// </summary>
        public object NewValue { get; private set; }
    }

    /// <summary>
    /// Arguments of ClickCell.
    /// </summary>
    public class ClickCellEventArgs : CellEventArgs
    {
        internal ClickCellEventArgs(UltraGridCell cell) : base(cell)
        {
        }
    }

    /// <summary>
    /// Arguments of DoubleClickRow.
    /// </summary>
    public class DoubleClickRowEventArgs : RowEventArgs
    {
        internal DoubleClickRowEventArgs(UltraGridRow row) : base(row)
        {
        }
    }

    /// <summary>
    /// Arguments of the events about one band.
    /// </summary>
    public class BandEventArgs : EventArgs
    {
        internal BandEventArgs(UltraGridBand band)
        {
            Band = band;
        }

        /// <summary>
        /// The band.
        /// </summary>
        public UltraGridBand Band { get; private set; }
    }

    /// <summary>
    /// Arguments of BeforeRowsDeleted: the rows about to be deleted, and whether the user is asked first.
    /// </summary>
    public class BeforeRowsDeletedEventArgs : CancelEventArgs
    {
        internal BeforeRowsDeletedEventArgs(UltraGridRow[] rows, bool displayPromptMsg)
        {
            Rows = rows;
            DisplayPromptMsg = displayPromptMsg;
        }

        /// <summary>
        /// The rows about to be deleted.
        /// </summary>
        public UltraGridRow[] Rows { get; private set; }

        /// <summary>
        /// Whether the user is asked to confirm; settable.
        /// </summary>
        public bool DisplayPromptMsg { get; set; }
    }

    /// <summary>
    /// Arguments of AfterSelectChange.
    /// </summary>
    public class AfterSelectChangeEventArgs : EventArgs
    {
        internal AfterSelectChangeEventArgs()
        {
        }
    }

    /// <summary>
    /// Arguments of BeforeSelectChange: the selection about to be made.
    /// </summary>
    public class BeforeSelectChangeEventArgs : CancelEventArgs
    {
        internal BeforeSelectChangeEventArgs(Selected newSelections)
        {
            NewSelections = newSelections;
        }

        /// <summary>
        /// The selection about to be made.
        /// </summary>
        public Selected NewSelections { get; private set; }
    }

    /// <summary>
    /// Arguments of BeforeExitEditMode.
    /// </summary>
    public class BeforeExitEditModeEventArgs : CancelEventArgs
    {
        internal BeforeExitEditModeEventArgs()
        {
        }
    }

    /// <summary>
    /// Arguments of Error: a data error; Cancel suppresses the grid's message.
    /// </summary>
    public class ErrorEventArgs : EventArgs
    {
        internal ErrorEventArgs(string errorText, bool cancel)
        {
            ErrorText = errorText;
            Cancel = cancel;
        }

        /// <summary>
        /// The message; settable.
        /// </summary>
        public string ErrorText { get; set; }

        /// <summary>
        /// Set to suppress the grid's own message.
        /// </summary>
        public bool Cancel { get; set; }
    }

    /// <summary>
    /// Arguments of FilterCellValueChanged.
    /// </summary>
    public class FilterCellValueChangedEventArgs : EventArgs
    {
        internal FilterCellValueChangedEventArgs(UltraGridFilterCell filterCell)
        {
            FilterCell = filterCell;
        }

        /// <summary>
        /// The filter row cell that changed.
        /// </summary>
        public UltraGridFilterCell FilterCell { get; private set; }
    }

    /// <summary>
    /// Arguments of AfterRowFilterChanged.
    /// </summary>
    public class AfterRowFilterChangedEventArgs : EventArgs
    {
        internal AfterRowFilterChangedEventArgs(ColumnFilter newColumnFilter)
        {
            NewColumnFilter = newColumnFilter;
        }

        /// <summary>
        /// The column filter now in effect.
        /// </summary>
        public ColumnFilter NewColumnFilter { get; private set; }
    }

    /// <summary>
    /// Arguments of BeforeRowFilterDropDown: the list of filter choices about to be shown, which the handler may change.
    /// </summary>
    public class BeforeRowFilterDropDownEventArgs : CancelEventArgs
    {
        internal BeforeRowFilterDropDownEventArgs(UltraGridColumn column, ValueList valueList)
        {
            Column = column;
            ValueList = valueList;
        }

        /// <summary>
        /// The column.
        /// </summary>
        public UltraGridColumn Column { get; private set; }

        /// <summary>
        /// The choices.
        /// </summary>
        public ValueList ValueList { get; private set; }
    }

    /// <summary>
    /// Handler of the grid events with AfterRowFilterChangedEventArgs.
    /// </summary>
    public delegate void AfterRowFilterChangedEventHandler(object sender, AfterRowFilterChangedEventArgs e);

    /// <summary>
    /// Handler of the grid events with AfterSelectChangeEventArgs.
    /// </summary>
    public delegate void AfterSelectChangeEventHandler(object sender, AfterSelectChangeEventArgs e);

    /// <summary>
    /// Handler of the grid events with BandEventArgs.
    /// </summary>
    public delegate void BandEventHandler(object sender, BandEventArgs e);

    /// <summary>
    /// Handler of the grid events with BeforeCellUpdateEventArgs.
    /// </summary>
    public delegate void BeforeCellUpdateEventHandler(object sender, BeforeCellUpdateEventArgs e);

    /// <summary>
    /// Handler of the grid events with BeforeExitEditModeEventArgs.
    /// </summary>
    public delegate void BeforeExitEditModeEventHandler(object sender, BeforeExitEditModeEventArgs e);

    /// <summary>
    /// Handler of the grid events with BeforeRowFilterDropDownEventArgs.
    /// </summary>
    public delegate void BeforeRowFilterDropDownEventHandler(object sender, BeforeRowFilterDropDownEventArgs e);

    /// <summary>
    /// Handler of the grid events with BeforeRowsDeletedEventArgs.
    /// </summary>
    public delegate void BeforeRowsDeletedEventHandler(object sender, BeforeRowsDeletedEventArgs e);

    /// <summary>
    /// Handler of the grid events with BeforeSelectChangeEventArgs.
    /// </summary>
    public delegate void BeforeSelectChangeEventHandler(object sender, BeforeSelectChangeEventArgs e);

    /// <summary>
    /// Handler of the grid events with CancelableCellEventArgs.
    /// </summary>
    public delegate void CancelableCellEventHandler(object sender, CancelableCellEventArgs e);

    /// <summary>
    /// Handler of the grid events with CancelableRowEventArgs.
    /// </summary>
    public delegate void CancelableRowEventHandler(object sender, CancelableRowEventArgs e);

    /// <summary>
    /// Handler of the grid events with CellEventArgs.
    /// </summary>
    public delegate void CellEventHandler(object sender, CellEventArgs e);

    /// <summary>
    /// Handler of the grid events with ClickCellEventArgs.
    /// </summary>
    public delegate void ClickCellEventHandler(object sender, ClickCellEventArgs e);

    /// <summary>
    /// Handler of the grid events with DoubleClickRowEventArgs.
    /// </summary>
    public delegate void DoubleClickRowEventHandler(object sender, DoubleClickRowEventArgs e);

    /// <summary>
    /// Handler of the grid events with ErrorEventArgs.
    /// </summary>
    public delegate void ErrorEventHandler(object sender, ErrorEventArgs e);

    /// <summary>
    /// Handler of the grid events with FilterCellValueChangedEventArgs.
    /// </summary>
    public delegate void FilterCellValueChangedEventHandler(object sender, FilterCellValueChangedEventArgs e);

    /// <summary>
    /// Handler of the grid events with InitializeLayoutEventArgs.
    /// </summary>
    public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);

    /// <summary>
    /// Handler of the grid events with InitializeRowEventArgs.
    /// </summary>
    public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);

    /// <summary>
    /// Handler of the grid events with RowEventArgs.
    /// </summary>
    public delegate void RowEventHandler(object sender, RowEventArgs e);
}
