// Part of the stand-in for the Infragistics WinForms controls: the grid's elements for hit testing.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// The root element of a grid. ElementFromPoint finds what lies under a point: a cell (inside
    /// its row's element), a row selector, or a column header (whose caption element is returned,
    /// inside the HeaderUIElement).
    /// </summary>
    internal class GridRootUIElement : UIElement
    {
        private readonly UltraGrid mGrid;

        internal GridRootUIElement(UltraGrid grid) : base(null)
        {
            mGrid = grid;
            OwnerControl = grid;
        }

        public override UIElement ElementFromPoint(Point point)
        {
            Point p;
            GridPane pane = mGrid.PaneAt(point, out p);
            if (pane == null)
            {
                return this;
            }
            DataGridView.HitTestInfo hit = pane.HitTest(p.X, p.Y);
            Point offset = mGrid.PointToClient(pane.PointToScreen(Point.Empty));
            switch (hit.Type)
            {
                case DataGridViewHitTestType.ColumnHeader:
                    UltraGridColumn column = pane.ColumnAt(hit.ColumnIndex);
                    HeaderUIElement header = new HeaderUIElement(this, column);
                    header.Rect = Shift(pane.GetCellDisplayRectangle(hit.ColumnIndex, -1, false), offset);
                    TextUIElement caption = new TextUIElement(header, column == null ? string.Empty : column.Header.Caption);
                    caption.Rect = header.Rect;
                    header.ChildElements.Add(caption);
                    return caption;
                case DataGridViewHitTestType.Cell:
                case DataGridViewHitTestType.RowHeader:
                    UltraGridRow row = pane.RowAt(hit.RowIndex);
                    if (row == null)
                    {
                        return this;
                    }
                    RowUIElement rowElement = new RowUIElement(this, row);
                    rowElement.Rect = Shift(pane.GetRowDisplayRectangle(hit.RowIndex, false), offset);
                    if (hit.Type == DataGridViewHitTestType.RowHeader)
                    {
                        RowSelectorUIElement selector = new RowSelectorUIElement(rowElement, row);
                        selector.Rect = Shift(pane.GetCellDisplayRectangle(-1, hit.RowIndex, false), offset);
                        rowElement.ChildElements.Add(selector);
                        return selector;
                    }
                    CellUIElement cell = new CellUIElement(rowElement, pane.CellAt(hit.RowIndex, hit.ColumnIndex));
                    cell.Rect = Shift(pane.GetCellDisplayRectangle(hit.ColumnIndex, hit.RowIndex, false), offset);
                    rowElement.ChildElements.Add(cell);
                    return cell;
                default:
                    return this;
            }
        }

        private static Rectangle Shift(Rectangle r, Point offset)
        {
            r.Offset(offset);
            return r;
        }
    }

    /// <summary>
    /// The element of a row.
    /// </summary>
    public class RowUIElement : UIElement
    {
        internal RowUIElement(UIElement parent, UltraGridRow row) : base(parent)
        {
            Row = row;
            Context = row;
        }

        /// <summary>
        /// The row.
        /// </summary>
        public UltraGridRow Row { get; private set; }
    }

    /// <summary>
    /// The selector at the left of a row.
    /// </summary>
    public class RowSelectorUIElement : UIElement
    {
        internal RowSelectorUIElement(UIElement parent, UltraGridRow row) : base(parent)
        {
            Row = row;
        }

        /// <summary>
        /// The row.
        /// </summary>
        public UltraGridRow Row { get; private set; }
    }

    /// <summary>
    /// The element of a column header.
    /// </summary>
    public class HeaderUIElement : UIElement
    {
        internal HeaderUIElement(UIElement parent, UltraGridColumn column) : base(parent)
        {
            Context = column;
        }
    }

    /// <summary>
    /// The area before a row's cells (its selector and indentation).
    /// </summary>
    public class PreRowAreaUIElement : UIElement
    {
        internal PreRowAreaUIElement(UIElement parent) : base(parent)
        {
        }
    }

    /// <summary>
    /// The element of a cell.
    /// </summary>
    internal class CellUIElement : UIElement
    {
        internal CellUIElement(UIElement parent, UltraGridCell cell) : base(parent)
        {
            Context = cell;
        }
    }
}
