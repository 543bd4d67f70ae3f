// Part of the stand-in for the Infragistics WinForms controls: the cells and editing controls of the grid's DataGridView.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// A text cell of the grid's DataGridView. It shows its UltraGridCell's value as the column
    /// formats it, parses typed text back through the column (value list text to data value,
    /// text to the column's type), and is edited in a combo box when the column has a value list.
    /// </summary>
    internal class GridCell : DataGridViewTextBoxCell
    {
        internal GridPane Pane
        {
            get { return DataGridView as GridPane; }
        }

        /// <summary>
        /// A combo box when the cell has choices, else a text box.
        /// </summary>
        public override Type EditType
        {
            get
            {
                GridPane pane = Pane;
                UltraGridCell cell = pane == null || RowIndex < 0 ? null : pane.CellAt(RowIndex, ColumnIndex);
                return cell != null && !cell.Row.IsFilterRow && cell.Column.ValueListSource != null ? typeof(ValueListEditingControl) : base.EditType;
            }
        }

        /// <summary>
        /// Fills the combo box with the choices, or sets up the text box (length limit, password
        /// character).
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            GridPane pane = Pane;
            UltraGridCell cell = pane.CellAt(rowIndex, ColumnIndex);
            ValueListEditingControl combo = pane.EditingControl as ValueListEditingControl;
            if (combo != null && cell != null)
            {
                combo.Fill(cell, initialFormattedValue as string, dataGridViewCellStyle);
                return;
            }
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            TextBox box = pane.EditingControl as TextBox;
            if (box != null && cell != null)
            {
                UltraTextEditor editor = cell.ResolvedEditorControl as UltraTextEditor;
                box.PasswordChar = editor != null && !cell.Row.IsFilterRow ? editor.PasswordChar : '\0';
                box.MaxLength = cell.Column.MaxLength > 0 && !cell.Row.IsFilterRow ? cell.Column.MaxLength : 32767;
                box.Text = initialFormattedValue as string ?? string.Empty;
            }
        }

        /// <summary>
        /// The text shown, with the row's and column's appearance applied to the style.
        /// </summary>
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            GridPane pane = Pane;
            UltraGridCell cell = pane == null || rowIndex < 0 ? null : pane.CellAt(rowIndex, ColumnIndex);
            if (cell == null)
            {
                return value == null ? string.Empty : value.ToString();
            }
            cellStyle = pane.StyleFor(cell, cellStyle);
            if (cell.Row.IsTemplateAddRow)
            {
                return string.Empty;
            }
            if (cell.Row.IsFilterRow)
            {
                return cell.Text;
            }
            return cell.Column.FormatValue(value);
        }

        /// <summary>
        /// The value typed text stands for; throws FormatException when it is not valid.
        /// </summary>
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            GridPane pane = Pane;
            UltraGridCell cell = pane == null ? null : pane.CellAt(RowIndex, ColumnIndex);
            string text = formattedValue as string ?? (formattedValue == null ? string.Empty : formattedValue.ToString());
            if (cell == null || cell.Row.IsFilterRow)
            {
                return text;
            }
            return cell.Column.ParseText(text);
        }

        /// <summary>
        /// A copy of the cell (the DataGridView makes the rows' cells from the column's template).
        /// </summary>
        public override object Clone()
        {
            GridCell copy = new GridCell();
            copy.Style = Style;
            copy.ValueType = ValueType;
            return copy;
        }
    }

    /// <summary>
    /// A check box cell of the grid's DataGridView, with the row's and column's appearance.
    /// </summary>
    internal class GridCheckBoxCell : DataGridViewCheckBoxCell
    {
        /// <summary>
        /// The check state, with the appearance applied to the style.
        /// </summary>
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            GridPane pane = DataGridView as GridPane;
            UltraGridCell cell = pane == null || rowIndex < 0 ? null : pane.CellAt(rowIndex, ColumnIndex);
            if (cell != null)
            {
                cellStyle = pane.StyleFor(cell, cellStyle);
            }
            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        /// <summary>
        /// Draws the check box, except in the filter row and the template add row.
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            GridPane pane = DataGridView as GridPane;
            UltraGridRow row = pane == null ? null : pane.RowAt(rowIndex);
            if (row != null && !row.IsDataRow)
            {
                paintParts &= ~(DataGridViewPaintParts.ContentForeground | DataGridViewPaintParts.ContentBackground);
            }
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
        }

        /// <summary>
        /// A copy of the cell.
        /// </summary>
        public override object Clone()
        {
            GridCheckBoxCell copy = new GridCheckBoxCell();
            copy.Style = Style;
            copy.ValueType = ValueType;
            return copy;
        }
    }

    /// <summary>
    /// The combo box a cell with choices is edited in: lists the display texts of the column's
    /// value list.
    /// </summary>
    internal class ValueListEditingControl : ComboBox, IDataGridViewEditingControl
    {
        private bool mFilling;

        /// <summary>
        /// Creates the combo box.
        /// </summary>
        public ValueListEditingControl()
        {
            TabStop = false;
        }

        public DataGridView EditingControlDataGridView { get; set; }

        public object EditingControlFormattedValue
        {
            get { return Text; }
            set { Text = value as string; }
        }

        public int EditingControlRowIndex { get; set; }

        public bool EditingControlValueChanged { get; set; }

        public Cursor EditingPanelCursor
        {
            get { return Cursors.Default; }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        /// <summary>
        /// Lists the choices of cell and selects the one shown.
        /// </summary>
        internal void Fill(UltraGridCell cell, string text, DataGridViewCellStyle style)
        {
            mFilling = true;
            try
            {
                ColumnStyle columnStyle = cell.Column.Style;
                bool editable = columnStyle == ColumnStyle.DropDown || columnStyle == ColumnStyle.Default && cell.Column.DataType == typeof(string);
                DropDownStyle = editable ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                Items.Clear();
                IList<ValueListItem> items = cell.Column.GetValueListItems() ?? new List<ValueListItem>();
                foreach (ValueListItem item in items)
                {
                    Items.Add(item.DisplayText);
                }
                int index = Items.IndexOf(text ?? string.Empty);
                SelectedIndex = index;
                if (index < 0 && editable)
                {
                    Text = text;
                }
                ApplyCellStyleToEditingControl(style);
            }
            finally
            {
                mFilling = false;
            }
            EditingControlValueChanged = false;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            Keys key = keyData & Keys.KeyCode;
            return key == Keys.Up || key == Keys.Down || key == Keys.F4 || DroppedDown && (key == Keys.Enter || key == Keys.Escape)
                || DropDownStyle == ComboBoxStyle.DropDown && (key == Keys.Left || key == Keys.Right || key == Keys.Home || key == Keys.End)
                || !dataGridViewWantsInputKey;
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return Text;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            if (selectAll && DropDownStyle == ComboBoxStyle.DropDown)
            {
                SelectAll();
            }
        }

        /// <summary>
        /// Marks the cell changed when another item is chosen.
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            NotifyChanged();
        }

        /// <summary>
        /// Marks the cell changed when text is typed.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            NotifyChanged();
        }

        private void NotifyChanged()
        {
            if (mFilling || EditingControlDataGridView == null)
            {
                return;
            }
            EditingControlValueChanged = true;
            EditingControlDataGridView.NotifyCurrentCellDirty(true);
        }
    }
}
