// Part of the stand-in for the Infragistics WinForms controls: the grid control.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinEditors.UltraWinCalc;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// The data grid: shows the rows of band 0 in a DataGridView and, when the data source has
    /// related child lists, the child rows of the active row in a second one below it. Cells are
    /// edited in place (text, value list combo, check box), rows are added through the template
    /// add row or Band.AddNew and deleted with Delete, all reaching the bound list; sorting by
    /// header click, the filter row, selection and activation work as in the original and raise
    /// its events.
    /// </summary>
    public class UltraGrid : UltraGridBase
    {
        private readonly GridPane mPane;
        private GridPane mChildPane;
        private SplitContainer mSplit;
        private GridPane mActivePane;
        private readonly RowScrollRegion mScrollRegion;
        private GridRootUIElement mRootElement;
        private bool mViewQueued;
        private bool mColumnsDirty = true;
        private UltraGridRow mRaisedActiveRow;
        private UltraGridCell mRaisedActiveCell;

        /// <summary>
        /// Creates an unbound grid.
        /// </summary>
        public UltraGrid()
        {
            mPane = new GridPane(this);
            mPane.Dock = DockStyle.Fill;
            Controls.Add(mPane);
            mActivePane = mPane;
            mScrollRegion = new RowScrollRegion(this);
            Size = new Size(400, 200);
            SetStyle(ControlStyles.Selectable | ControlStyles.ContainerControl, true);
        }

        #region Events

        /// <summary>Raised after another row became active.</summary>
        public event EventHandler AfterRowActivate;

        /// <summary>Raised after another cell became active.</summary>
        public event EventHandler AfterCellActivate;

        /// <summary>Raised before another cell becomes active; can be cancelled.</summary>
        public event CancelableCellEventHandler BeforeCellActivate;

        /// <summary>Raised before the active cell is left; can be cancelled.</summary>
        public event CancelEventHandler BeforeCellDeactivate;

        /// <summary>Raised before the active row is left; can be cancelled.</summary>
        public event CancelEventHandler BeforeRowDeactivate;

        /// <summary>Raised before the selection changes; can be cancelled.</summary>
        public event BeforeSelectChangeEventHandler BeforeSelectChange;

        /// <summary>Raised after the selection changed.</summary>
        public event AfterSelectChangeEventHandler AfterSelectChange;

        /// <summary>Raised before a cell's new value is written; can be cancelled.</summary>
        public event BeforeCellUpdateEventHandler BeforeCellUpdate;

        /// <summary>Raised after a cell's new value was written.</summary>
        public event CellEventHandler AfterCellUpdate;

        /// <summary>Raised after a cell's update was cancelled.</summary>
        public event CellEventHandler AfterCellCancelUpdate;

        /// <summary>Raised while a cell is edited, on each change.</summary>
        public event CellEventHandler CellChange;

        /// <summary>Raised before a row's changes are committed; can be cancelled.</summary>
        public event CancelableRowEventHandler BeforeRowUpdate;

        /// <summary>Raised after a row's changes were committed.</summary>
        public event RowEventHandler AfterRowUpdate;

        /// <summary>Raised after a row's changes were discarded.</summary>
        public event RowEventHandler AfterRowCancelUpdate;

        /// <summary>Raised before rows are deleted; can be cancelled or the prompt turned off.</summary>
        public event BeforeRowsDeletedEventHandler BeforeRowsDeleted;

        /// <summary>Raised after rows were deleted.</summary>
        public event EventHandler AfterRowsDeleted;

        /// <summary>Raised before a cell enters edit mode; can be cancelled.</summary>
        public event CancelEventHandler BeforeEnterEditMode;

        /// <summary>Raised before a cell leaves edit mode; can be cancelled.</summary>
        public event BeforeExitEditModeEventHandler BeforeExitEditMode;

        /// <summary>Raised before a cell's list opens; can be cancelled.</summary>
        public event CancelableCellEventHandler BeforeCellListDropDown;

        /// <summary>Raised after a cell's list closed.</summary>
        public event CellEventHandler AfterCellListCloseUp;

        /// <summary>Raised after the rows were sorted by a header click.</summary>
        public event BandEventHandler AfterSortChange;

        /// <summary>Raised when a cell is clicked.</summary>
        public event ClickCellEventHandler ClickCell;

        /// <summary>Raised when a row is double-clicked.</summary>
        public event DoubleClickRowEventHandler DoubleClickRow;

        /// <summary>Raised when the user starts dragging selected rows.</summary>
        public event CancelEventHandler SelectionDrag;

        /// <summary>Raised when the mouse enters a row.</summary>
        public event UIElementEventHandler MouseEnterElement;

        /// <summary>Raised when the mouse leaves a row.</summary>
        public event UIElementEventHandler MouseLeaveElement;

        /// <summary>Raised when a filter row cell changed.</summary>
        public event FilterCellValueChangedEventHandler FilterCellValueChanged;

        /// <summary>Raised after a column filter changed.</summary>
        public event AfterRowFilterChangedEventHandler AfterRowFilterChanged;

        /// <summary>Raised before a column's filter list opens; the handler may change it.</summary>
        public event BeforeRowFilterDropDownEventHandler BeforeRowFilterDropDown;

        #endregion

        #region Properties

        /// <summary>
        /// The active row; setting it moves the current row there.
        /// </summary>
        public override UltraGridRow ActiveRow
        {
            get { return base.ActiveRow; }
            set
            {
                if (value == null)
                {
                    ActiveRowField = null;
                    foreach (GridPane pane in Panes)
                    {
                        pane.SetCurrent(null);
                    }
                    RaiseActivation();
                    return;
                }
                GridPane target = PaneShowing(value, true);
                ActiveRowField = value;
                if (target != null)
                {
                    mActivePane = target;
                    target.MoveTo(value, null);
                }
                RaiseActivation();
            }
        }

        /// <summary>
        /// The active cell, or null; setting it moves the current cell there.
        /// </summary>
        public override UltraGridCell ActiveCell
        {
            get
            {
                EnsureView();
                DataGridViewCell current = mActivePane.CurrentCell;
                return current == null ? null : mActivePane.CellAt(current.RowIndex, current.ColumnIndex);
            }
            set
            {
                if (value == null)
                {
                    mActivePane.SetCurrent(null);
                    return;
                }
                CancelableCellEventArgs before = new CancelableCellEventArgs(value);
                if (BeforeCellActivate != null)
                {
                    BeforeCellActivate(this, before);
                }
                if (before.Cancel)
                {
                    return;
                }
                GridPane target = PaneShowing(value.Row, true);
                ActiveRowField = value.Row;
                if (target != null)
                {
                    mActivePane = target;
                    target.MoveTo(value.Row, value.Column);
                }
                RaiseActivation();
            }
        }

        /// <summary>
        /// What the grid is doing, as flags.
        /// </summary>
        public UltraGridState CurrentState
        {
            get
            {
                // Only the edit, row-dirty, add-row, template and edit-on-enter flags are ever set
                // here. Infragistics' grid reports further states, such as whether a row or cell
                // is active, which this stub never sets.
                UltraGridState state = UltraGridState.None;
                if (mActivePane.IsCurrentCellInEditMode)
                {
                    state |= UltraGridState.InEdit;
                }
                UltraGridRow row = ActiveRowField;
                if (row != null)
                {
                    if (row.InEdit)
                    {
                        state |= UltraGridState.RowDirty;
                    }
                    if (row.IsAddRow)
                    {
                        state |= UltraGridState.AddRow;
                    }
                    if (row.IsTemplateAddRow)
                    {
                        state |= UltraGridState.TemplateValid;
                    }
                }
                UltraGridCell cell = ActiveCell;
                if (cell != null && mActivePane.EditMode == DataGridViewEditMode.EditOnEnter && cell.ResolvedActivation == Activation.AllowEdit)
                {
                    state |= UltraGridState.EditOnEnter;
                }
                return state;
            }
        }

        /// <summary>
        /// The scrolled area of the rows.
        /// </summary>
        public RowScrollRegion ActiveRowScrollRegion
        {
            get { return mScrollRegion; }
        }

        /// <summary>
        /// Whether the grid accepts dropped data.
        /// </summary>
        public new bool AllowDrop
        {
            get { return base.AllowDrop; }
            set
            {
                base.AllowDrop = value;
                foreach (GridPane pane in Panes)
                {
                    pane.AllowDrop = value;
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Performs an action as the keyboard would; false when it could not be done.
        /// </summary>
        public bool PerformAction(UltraGridAction action)
        {
            return PerformAction(action, false, false);
        }

        /// <summary>
        /// Performs an action as the keyboard would, with Shift and Ctrl as given; false when it
        /// could not be done.
        /// </summary>
        public bool PerformAction(UltraGridAction action, bool shift, bool control)
        {
            EnsureView();
            GridPane pane = mActivePane;
            DataGridViewCell current = pane.CurrentCell;
            switch (action)
            {
                case UltraGridAction.EnterEditMode:
                case UltraGridAction.EnterEditModeAndDropdown:
                    if (current == null || !pane.BeginEdit(true))
                    {
                        return false;
                    }
                    ComboBox combo = pane.EditingControl as ComboBox;
                    if (action == UltraGridAction.EnterEditModeAndDropdown && combo != null)
                    {
                        combo.DroppedDown = true;
                    }
                    return true;
                case UltraGridAction.ExitEditMode:
                    return !pane.IsCurrentCellInEditMode || pane.EndEdit();
                case UltraGridAction.CommitRow:
                    return (!pane.IsCurrentCellInEditMode || pane.EndEdit()) && CommitRow(ActiveRowField);
                case UltraGridAction.AddNewRow:
                    return Rows.Band.AddNew() != null;
                case UltraGridAction.EnterCell:
                    if (current == null)
                    {
                        UltraGridRow row = ActiveRowField ?? (Rows.Count > 0 ? Rows[0] : null);
                        return row != null && pane.MoveTo(row, null);
                    }
                    return true;
                case UltraGridAction.AboveCell:
                case UltraGridAction.BelowCell:
                    if (current == null)
                    {
                        return false;
                    }
                    int rowIndex = current.RowIndex + (action == UltraGridAction.AboveCell ? -1 : 1);
                    if (rowIndex < 0 || rowIndex >= pane.RowCount)
                    {
                        return false;
                    }
                    pane.SetCurrent(pane[current.ColumnIndex, rowIndex]);
                    return true;
                case UltraGridAction.NextCellByTab:
                case UltraGridAction.PrevCell:
                    return MoveToNeighbourCell(pane, action == UltraGridAction.NextCellByTab ? 1 : -1);
            }
            // Any other action returns false without doing anything. Infragistics' grid also
            // carries out actions such as row-to-row, page and first/last-row moves, which this
            // stub does not handle.
            return false;
        }

        /// <summary>
        /// Deletes the selected rows, asking the user first.
        /// </summary>
        public void DeleteSelectedRows()
        {
            DeleteSelectedRows(true);
        }

        /// <summary>
        /// Deletes the selected rows, asking the user first when displayPrompt is true.
        /// </summary>
        public void DeleteSelectedRows(bool displayPrompt)
        {
            List<UltraGridRow> rows = new List<UltraGridRow>(Selected.Rows.List);
            if (rows.Count > 0)
            {
                DeleteRows(rows.ToArray(), displayPrompt);
            }
        }

        /// <summary>
        /// Puts the layout back to its defaults (bands, columns, settings and value lists) and
        /// lays out the data source again.
        /// </summary>
        public void ResetDisplayLayout()
        {
            UltraGridLayout layout = DisplayLayout;
            layout.Bands.Clear();
            layout.Override.CopyFrom(new UltraGridOverride());
            layout.ValueLists.Clear();
            layout.AutoFitStyle = AutoFitStyle.None;
            SetDataBinding(DataSource, DataMember);
        }

        /// <summary>
        /// Commits the cell being edited and the active row's changes to the data source.
        /// </summary>
        public void UpdateData()
        {
            foreach (GridPane pane in Panes)
            {
                if (pane.IsCurrentCellInEditMode)
                {
                    pane.EndEdit();
                }
            }
            CommitRow(ActiveRowField);
        }

        #endregion

        #region Views

        private IEnumerable<GridPane> Panes
        {
            get
            {
                yield return mPane;
                if (mChildPane != null)
                {
                    yield return mChildPane;
                }
            }
        }

        /// <summary>
        /// The element tree for hit testing.
        /// </summary>
        internal override UIElement RootElement
        {
            get
            {
                if (mRootElement == null)
                {
                    mRootElement = new GridRootUIElement(this);
                }
                mRootElement.Rect = ClientRectangle;
                return mRootElement;
            }
        }

        /// <summary>
        /// The panes and the points they cover, for hit testing.
        /// </summary>
        internal GridPane PaneAt(Point point, out Point panePoint)
        {
            foreach (GridPane pane in Panes)
            {
                if (!pane.Visible)
                {
                    continue;
                }
                Point p = pane.PointToClient(PointToScreen(point));
                if (pane.ClientRectangle.Contains(p))
                {
                    panePoint = p;
                    return pane;
                }
            }
            panePoint = Point.Empty;
            return null;
        }

        /// <summary>
        /// Lays the views out for the new rows; an edit still open belongs to a row that is gone,
        /// so it ends without being written.
        /// </summary>
        internal override void OnBound()
        {
            foreach (GridPane pane in Panes)
            {
                if (pane.IsCurrentCellInEditMode)
                {
                    pane.CancelEdit();
                }
            }
            mColumnsDirty = true;
            RefreshView();
        }

        internal override void LayoutChanged(bool structural)
        {
            if (structural)
            {
                mColumnsDirty = true;
            }
            QueueView();
        }

        internal override void RowsChanged(RowsCollection rows)
        {
            foreach (GridPane pane in Panes)
            {
                if (pane.RowsShown == rows && !mColumnsDirty)
                {
                    pane.RebuildRows();
                }
            }
        }

        internal override void InvalidateRow(UltraGridRow row)
        {
            foreach (GridPane pane in Panes)
            {
                pane.InvalidateRow(row);
            }
        }

        internal override void ColumnWidthChanged(UltraGridColumn column)
        {
            foreach (GridPane pane in Panes)
            {
                pane.ApplyWidth(column);
            }
        }

        internal override void RowExpandedChanged(UltraGridRow row)
        {
            if (row.Expanded && mChildPane != null && row.Band.Index == 0 && row == ActiveRowField)
            {
                ShowChildren(row);
            }
        }

        internal override void RowRemoved(UltraGridRow row)
        {
            base.RowRemoved(row);
            if (mRaisedActiveRow == row)
            {
                mRaisedActiveRow = null;
            }
        }

        internal override UltraGridRow FirstDisplayedRow
        {
            get
            {
                int index = mPane.FirstDisplayedScrollingRowIndex;
                return mPane.RowAt(index);
            }
            set
            {
                int index = value == null ? -1 : mPane.IndexOfRow(value);
                if (index >= 0)
                {
                    mPane.FirstDisplayedScrollingRowIndex = index;
                }
            }
        }

        internal override Control EditingControlFor(UltraGridColumn column, UltraGridCell cell)
        {
            foreach (GridPane pane in Panes)
            {
                UltraGridCell editing = pane.EditingCell;
                if (editing != null && editing.Column == column && (cell == null || editing == cell))
                {
                    return pane.EditingControl;
                }
            }
            return null;
        }

        internal override void SetRowSelected(UltraGridRow row, bool selected)
        {
            SelectType type = DisplayLayout.Resolve(row.Band, o => o.SelectTypeRow, SelectType.Extended);
            if (selected && (type == SelectType.Single || type == SelectType.SingleAutoDrag))
            {
                Selected.Rows.List.Clear();
            }
            base.SetRowSelected(row, selected);
            GridPane pane = PaneShowing(row, false);
            if (pane != null)
            {
                pane.SelectOnly(Selected.Rows.List);
            }
            RaiseSelectChange();
        }

        internal override void ClearSelection()
        {
            base.ClearSelection();
            foreach (GridPane pane in Panes)
            {
                pane.SelectOnly(new UltraGridRow[0]);
            }
            RaiseSelectChange();
        }

        internal override void FiltersChanged(UltraGridBand band, ColumnFilter filter)
        {
            base.FiltersChanged(band, filter);
            if (filter != null && AfterRowFilterChanged != null)
            {
                AfterRowFilterChanged(this, new AfterRowFilterChangedEventArgs(filter));
            }
        }

        internal override void OnFilterCellValueChanged(UltraGridFilterCell cell, ColumnFilter filter)
        {
            RaiseFilterCellValueChanged(cell);
        }

        private void QueueView()
        {
            if (mViewQueued || !IsHandleCreated)
            {
                return;
            }
            mViewQueued = true;
            BeginInvoke(new MethodInvoker(RefreshView));
        }

        /// <summary>
        /// Builds the views when layout changes are pending.
        /// </summary>
        private void EnsureView()
        {
            EnsureBound();
            if (mColumnsDirty)
            {
                RefreshView();
            }
        }

        /// <summary>
        /// Lays the views out for the current layout: band 0 in the main view, and a child view
        /// when there is a visible child band.
        /// </summary>
        private void RefreshView()
        {
            mViewQueued = false;
            RowsCollection rows = Rows;
            mColumnsDirty = false;
            UltraGridBand child = VisibleChildBand();
            if (child != null && mChildPane == null)
            {
                CreateChildPane();
            }
            else if (child == null && mChildPane != null)
            {
                RemoveChildPane();
            }
            mPane.Show(rows);
            mPane.RebuildColumns();
            if (mChildPane != null)
            {
                ShowChildren(ActiveRowField != null && ActiveRowField.Band.Index == 0 ? ActiveRowField : null);
            }
            UltraGridRow active = ActiveRowField;
            if (active != null)
            {
                GridPane pane = PaneShowing(active, false);
                if (pane != null && pane.CurrentCell == null)
                {
                    pane.MoveTo(active, null);
                }
            }
        }

        private UltraGridBand VisibleChildBand()
        {
            UltraGridLayout layout = DisplayLayout;
            if (layout.ViewStyle == ViewStyle.SingleBand)
            {
                return null;
            }
            foreach (UltraGridBand band in layout.Bands)
            {
                if (band.ParentBand != null && band.ParentBand.Index == 0 && !band.Hidden)
                {
                    return band;
                }
            }
            return null;
        }

        private void CreateChildPane()
        {
            SuspendLayout();
            Controls.Remove(mPane);
            mSplit = new SplitContainer();
            mSplit.Dock = DockStyle.Fill;
            mSplit.Orientation = Orientation.Horizontal;
            mChildPane = new GridPane(this);
            mChildPane.Dock = DockStyle.Fill;
            mChildPane.AllowDrop = AllowDrop;
            mChildPane.ContextMenuStrip = ContextMenuStrip;
            mSplit.Panel1.Controls.Add(mPane);
            mSplit.Panel2.Controls.Add(mChildPane);
            Controls.Add(mSplit);
            mSplit.SplitterDistance = Math.Max(20, Height * 3 / 5);
            ResumeLayout(true);
        }

        private void RemoveChildPane()
        {
            SuspendLayout();
            mSplit.Panel1.Controls.Remove(mPane);
            Controls.Remove(mSplit);
            mSplit.Dispose();
            mSplit = null;
            mChildPane = null;
            mActivePane = mPane;
            mPane.Dock = DockStyle.Fill;
            Controls.Add(mPane);
            ResumeLayout(true);
        }

        /// <summary>
        /// Shows the child rows of parent (band 0) in the child view.
        /// </summary>
        private void ShowChildren(UltraGridRow parent)
        {
            if (mChildPane == null)
            {
                return;
            }
            UltraGridBand band = VisibleChildBand();
            RowsCollection rows = parent == null || band == null ? null : parent.GetChildRows(band);
            if (rows == null && band != null)
            {
                rows = new RowsCollection(this, band, null, new object[0]);
            }
            mChildPane.Show(rows);
        }

        /// <summary>
        /// The view showing row; when makeShown, a child row's parent is activated so that the
        /// child view shows it.
        /// </summary>
        private GridPane PaneShowing(UltraGridRow row, bool makeShown)
        {
            EnsureView();
            if (mPane.IndexOfRow(row) >= 0)
            {
                return mPane;
            }
            if (mChildPane != null)
            {
                if (mChildPane.IndexOfRow(row) < 0 && makeShown && row.ParentRow != null && row.ParentRow.Band.Index == 0)
                {
                    mPane.MoveTo(row.ParentRow, null);
                    ShowChildren(row.ParentRow);
                }
                if (mChildPane.IndexOfRow(row) >= 0)
                {
                    return mChildPane;
                }
            }
            return null;
        }

        private static bool MoveToNeighbourCell(GridPane pane, int step)
        {
            DataGridViewCell current = pane.CurrentCell;
            if (current == null)
            {
                return false;
            }
            List<DataGridViewColumn> visible = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn column in pane.Columns)
            {
                if (column.Visible)
                {
                    visible.Add(column);
                }
            }
            visible.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
            int position = visible.IndexOf(pane.Columns[current.ColumnIndex]) + step;
            int row = current.RowIndex;
            if (position >= visible.Count)
            {
                position = 0;
                row++;
            }
            else if (position < 0)
            {
                position = visible.Count - 1;
                row--;
            }
            if (row < 0 || row >= pane.RowCount || visible.Count == 0)
            {
                return false;
            }
            pane.SetCurrent(pane[visible[position].Index, row]);
            return true;
        }

        #endregion

        #region Pane callbacks

        internal void PaneCurrentCellChanged(GridPane pane)
        {
            if (!pane.Moving && !pane.ContainsFocus)
            {
                return;
            }
            DataGridViewCell current = pane.CurrentCell;
            UltraGridRow row = current == null ? null : pane.RowAt(current.RowIndex);
            if (row == null)
            {
                return;
            }
            mActivePane = pane;
            UltraGridRow previous = ActiveRowField;
            if (previous != null && previous != row && previous.IsDataRow && pane.IndexOfRow(previous) < 0)
            {
                CommitRow(previous);
            }
            ActiveRowField = row;
            if (previous != row)
            {
                foreach (GridPane other in Panes)
                {
                    other.Invalidate();
                }
            }
            if (pane == mPane && mChildPane != null && (mChildPane.RowsShown == null || mChildPane.RowsShown.ParentRow != (row.IsDataRow ? row : null)))
            {
                ShowChildren(row.IsDataRow ? row : null);
            }
            RaiseActivation();
        }

        internal void PaneSelectionChanged(GridPane pane)
        {
            DataGridViewCell current = pane.CurrentCell;
            UltraGridRow row = current == null ? null : pane.RowAt(current.RowIndex);
            if (row != null)
            {
                ActiveRowField = row;
            }
            List<UltraGridRow> newRows = pane.SelectedGridRows();
            UltraGridBand band = pane.Band;
            if (band != null && DisplayLayout.Resolve(band, o => o.SelectTypeRow, SelectType.Extended) == SelectType.None)
            {
                newRows.Clear();
            }
            List<UltraGridRow> list = Selected.Rows.List;
            if (SameRows(list, newRows))
            {
                return;
            }
            if (BeforeSelectChange != null)
            {
                BeforeSelectChangeEventArgs args = new BeforeSelectChangeEventArgs(Selected);
                BeforeSelectChange(this, args);
                if (args.Cancel)
                {
                    pane.SelectOnly(list);
                    return;
                }
            }
            list.Clear();
            list.AddRange(newRows);
            if (AfterSelectChange != null)
            {
                AfterSelectChange(this, new AfterSelectChangeEventArgs());
            }
        }

        private static bool SameRows(List<UltraGridRow> a, List<UltraGridRow> b)
        {
            if (a.Count != b.Count)
            {
                return false;
            }
            for (int i = 0; i < a.Count; i++)
            {
                if (!b.Contains(a[i]))
                {
                    return false;
                }
            }
            return true;
        }

        private void RaiseSelectChange()
        {
            if (AfterSelectChange != null)
            {
                AfterSelectChange(this, new AfterSelectChangeEventArgs());
            }
        }

        /// <summary>
        /// Raises AfterRowActivate and AfterCellActivate when the active row or cell changed
        /// since they were last raised.
        /// </summary>
        private void RaiseActivation()
        {
            UltraGridRow row = ActiveRowField;
            if (row != mRaisedActiveRow)
            {
                mRaisedActiveRow = row;
                if (AfterRowActivate != null)
                {
                    AfterRowActivate(this, EventArgs.Empty);
                }
            }
            UltraGridCell cell = ActiveCell;
            if (cell != mRaisedActiveCell)
            {
                mRaisedActiveCell = cell;
                if (cell != null && AfterCellActivate != null)
                {
                    AfterCellActivate(this, EventArgs.Empty);
                }
            }
        }

        internal void DeleteRowsFromUser(UltraGridRow[] rows)
        {
            DeleteRows(rows, true);
        }

        internal void RaiseBeforeEnterEditMode(CancelEventArgs e)
        {
            if (BeforeEnterEditMode != null)
            {
                BeforeEnterEditMode(this, e);
            }
        }

        internal void RaiseBeforeExitEditMode(BeforeExitEditModeEventArgs e)
        {
            if (BeforeExitEditMode != null)
            {
                BeforeExitEditMode(this, e);
            }
        }

        internal void RaiseBeforeCellDeactivate()
        {
            if (BeforeCellDeactivate != null)
            {
                // The Cancel flag of these arguments is never read, so a handler cannot keep the
                // cell active here. Infragistics keeps the cell active when a BeforeCellDeactivate
                // handler sets Cancel.
                BeforeCellDeactivate(this, new CancelEventArgs());
            }
        }

        internal void RaiseBeforeRowDeactivate(CancelEventArgs e)
        {
            if (BeforeRowDeactivate != null)
            {
                BeforeRowDeactivate(this, e);
            }
        }

        internal void RaiseCellChange(UltraGridCell cell)
        {
            if (CellChange != null)
            {
                CellChange(this, new CellEventArgs(cell));
            }
        }

        internal bool RaiseBeforeCellListDropDown(UltraGridCell cell)
        {
            CancelableCellEventArgs args = new CancelableCellEventArgs(cell);
            if (BeforeCellListDropDown != null)
            {
                BeforeCellListDropDown(this, args);
            }
            return !args.Cancel;
        }

        internal void RaiseAfterCellListCloseUp(UltraGridCell cell)
        {
            if (AfterCellListCloseUp != null)
            {
                AfterCellListCloseUp(this, new CellEventArgs(cell));
            }
        }

        internal void RaiseAfterSortChange(UltraGridBand band)
        {
            if (AfterSortChange != null)
            {
                AfterSortChange(this, new BandEventArgs(band));
            }
        }

        internal void RaiseClickCell(UltraGridCell cell)
        {
            if (ClickCell != null)
            {
                ClickCell(this, new ClickCellEventArgs(cell));
            }
            UltraTextEditor editor = cell.ResolvedEditorControl as UltraTextEditor;
            UltraCalculatorDropDown calculator = cell.ResolvedEditorControl as UltraCalculatorDropDown;
            if (editor == null && calculator == null)
            {
                return;
            }
            Point p = mActivePane.PointToClient(Cursor.Position);
            Rectangle bounds = mActivePane.GetCellDisplayRectangle(mActivePane.IndexOfColumn(cell.Column), mActivePane.IndexOfRow(cell.Row), false);
            if (p.X < bounds.Right - 20)
            {
                return;
            }
            foreach (EditorButtonBase button in ((TextEditorControlBase)cell.ResolvedEditorControl).ButtonsRight)
            {
                if (!button.Visible)
                {
                    continue;
                }
                SpinEditorButton spin = button as SpinEditorButton;
                if (spin != null && calculator != null)
                {
                    UltraGridCell target = cell;
                    spin.Editor = new CalcDropDownEditor(() => target.Value, v => target.Value = v, () => EditingControlFor(target.Column, target));
                    calculator.RaiseSpinButtonClick(spin, p.Y < bounds.Top + bounds.Height / 2 ? SpinButtonItem.NextItem : SpinButtonItem.PreviousItem);
                    return;
                }
                EditorButton push = button as EditorButton;
                if (push != null && editor != null)
                {
                    push.Editor = cell.EditorResolved;
                    editor.OnEditorButtonClick(push);
                    return;
                }
            }
        }

        internal void RaiseDoubleClickRow(UltraGridRow row)
        {
            if (DoubleClickRow != null)
            {
                DoubleClickRow(this, new DoubleClickRowEventArgs(row));
            }
        }

        internal void RaiseSelectionDrag()
        {
            if (SelectionDrag != null)
            {
                SelectionDrag(this, new CancelEventArgs());
            }
        }

        internal void RaiseMouseElement(bool enter, UIElement element)
        {
            UIElementEventHandler handler = enter ? MouseEnterElement : MouseLeaveElement;
            if (handler != null)
            {
                handler(this, new UIElementEventArgs(element));
            }
        }

        internal void RaiseFilterCellValueChanged(UltraGridFilterCell cell)
        {
            if (FilterCellValueChanged != null)
            {
                FilterCellValueChanged(this, new FilterCellValueChangedEventArgs(cell));
            }
        }

        internal void RaiseMouse(GridPane pane, MouseEventArgs e, int kind)
        {
            Point p = PointToClient(pane.PointToScreen(e.Location));
            MouseEventArgs args = new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
            switch (kind)
            {
                case 0:
                    OnMouseDown(args);
                    break;
                case 1:
                    OnMouseMove(args);
                    break;
                case 2:
                    OnMouseUp(args);
                    break;
                default:
                    OnMouseClick(args);
                    OnClick(EventArgs.Empty);
                    break;
            }
        }

        internal void RaiseDoubleClick()
        {
            OnDoubleClick(EventArgs.Empty);
        }

        internal void RaiseKey(KeyEventArgs e, int kind)
        {
            if (kind == 0)
            {
                OnKeyDown(e);
            }
            else
            {
                OnKeyUp(e);
            }
        }

        internal void RaiseKeyPress(KeyPressEventArgs e)
        {
            OnKeyPress(e);
        }

        internal void RaiseDrag(DragEventArgs e, int kind)
        {
            switch (kind)
            {
                case 0:
                    OnDragEnter(e);
                    break;
                case 1:
                    OnDragOver(e);
                    break;
                default:
                    OnDragDrop(e);
                    break;
            }
        }

        internal void RaiseDragLeave()
        {
            OnDragLeave(EventArgs.Empty);
        }

        #endregion

        #region Base hooks

        internal override bool OnBeforeCellUpdate(UltraGridCell cell, object newValue)
        {
            BeforeCellUpdateEventArgs args = new BeforeCellUpdateEventArgs(cell, newValue);
            if (BeforeCellUpdate != null)
            {
                BeforeCellUpdate(this, args);
            }
            return !args.Cancel;
        }

        internal override void CellValueWritten(UltraGridCell cell)
        {
            foreach (GridPane pane in Panes)
            {
                pane.RefreshEditOf(cell);
            }
        }

        internal override void CancelCellEdit(UltraGridCell cell)
        {
            foreach (GridPane pane in Panes)
            {
                pane.CancelEditOf(cell);
            }
        }

        internal override void OnAfterCellUpdate(UltraGridCell cell)
        {
            if (AfterCellUpdate != null)
            {
                AfterCellUpdate(this, new CellEventArgs(cell));
            }
        }

        internal override void OnAfterCellCancelUpdate(UltraGridCell cell)
        {
            if (AfterCellCancelUpdate != null)
            {
                AfterCellCancelUpdate(this, new CellEventArgs(cell));
            }
        }

        internal override void OnBeforeRowUpdate(CancelableRowEventArgs e)
        {
            if (BeforeRowUpdate != null)
            {
                BeforeRowUpdate(this, e);
            }
        }

        internal override void OnAfterRowUpdate(UltraGridRow row)
        {
            if (AfterRowUpdate != null)
            {
                AfterRowUpdate(this, new RowEventArgs(row));
            }
        }

        internal override void OnAfterRowCancelUpdate(UltraGridRow row)
        {
            if (AfterRowCancelUpdate != null)
            {
                AfterRowCancelUpdate(this, new RowEventArgs(row));
            }
        }

        internal override void OnBeforeRowsDeleted(BeforeRowsDeletedEventArgs e)
        {
            if (BeforeRowsDeleted != null)
            {
                BeforeRowsDeleted(this, e);
            }
        }

        internal override void OnAfterRowsDeleted()
        {
            if (AfterRowsDeleted != null)
            {
                AfterRowsDeleted(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Control overrides

        /// <summary>
        /// Lays the views out once the grid has a window.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!Initializing)
            {
                EnsureView();
            }
        }

        /// <summary>
        /// Lays the views out after the designer's initialisation.
        /// </summary>
        public override void EndInit()
        {
            base.EndInit();
            mColumnsDirty = true;
            QueueView();
        }

        /// <summary>
        /// Commits the active row's changes when the focus leaves the grid.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            // This stub commits the active row on every loss of focus and never checks the
            // layout's update mode. Infragistics' grid commits at this point only when the update
            // mode asks for it, as its default OnRowChangeOrLostFocus does.
            foreach (GridPane pane in Panes)
            {
                if (pane.IsCurrentCellInEditMode)
                {
                    pane.EndEdit();
                }
            }
            CommitRow(ActiveRowField);
            base.OnLeave(e);
        }

        /// <summary>
        /// Passes the focus to the view.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            mActivePane.Focus();
        }

        /// <summary>
        /// Gives the views the grid's context menu.
        /// </summary>
        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
            foreach (GridPane pane in Panes)
            {
                pane.ContextMenuStrip = ContextMenuStrip;
            }
        }

        /// <summary>
        /// Passes the enabled state to the views.
        /// </summary>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            foreach (GridPane pane in Panes)
            {
                pane.Font = Font;
            }
        }

        #endregion
    }
}
