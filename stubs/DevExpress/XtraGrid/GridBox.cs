// Replaces DevExpress (the painting and mouse handling of the XtraGrid) for this program: the
// DataGridView inside a GridControl, in virtual mode, passing everything to the main GridView.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// The grid is drawn by a WinForms DataGridView in virtual mode, which takes each cell's value
    /// and formatting from the main GridView. Unlike the DevExpress grid, which edits cells with
    /// the column's in-place editor, a cell here is edited in one of three ways: a plain text box,
    /// a menu of the combo's items, or a direct toggle of a check box.
    /// </summary>
    internal class GridBox : DataGridView
    {
        /// <summary>Width of the filter button at the right of a column header.</summary>
        internal const int FilterButtonWidth = 14;

        private readonly GridControl owner;
        private readonly TextBox editBox = new TextBox();
        private int editRow = -1;
        private DataGridViewColumn editColumn;
        private DataGridViewCell cellAtMouseDown;
        /// <summary>A header pressed for moving, and where.</summary>
        private GridColumn pressedHeader;
        private Point pressedAt;
        private bool headerDragged;

        public GridBox(GridControl owner)
        {
            this.owner = owner;
            DoubleBuffered = true;
            VirtualMode = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            RowHeadersWidth = 22;
            RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            ColumnHeadersHeight = 24;
            EnableHeadersVisualStyles = false;
            BorderStyle = BorderStyle.None;
            ShowCellToolTips = false;
            StandardTab = true;
            // Cells are edited by the view's own editors, not the DataGridView's.
            ReadOnly = true;
            EditMode = DataGridViewEditMode.EditProgrammatically;
            editBox.Visible = false;
            editBox.BorderStyle = BorderStyle.FixedSingle;
            editBox.KeyDown += EditBox_KeyDown;
            editBox.LostFocus += (s, e) => EndTextEdit(true);
            Controls.Add(editBox);
        }

        private GridView View
        {
            get { return owner.View; }
        }

        internal void Clear()
        {
            RowCount = 0;
            Columns.Clear();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (View != null)
            {
                View.Sync();
            }
        }

        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            base.OnCellValueNeeded(e);
            if (View != null && e.RowIndex < View.RowCount)
            {
                e.Value = View.BoxCellValue(e.RowIndex, Columns[e.ColumnIndex]);
            }
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);
            if (View != null && e.RowIndex >= 0 && e.ColumnIndex >= 0 && e.RowIndex < View.RowCount)
            {
                View.FormatCell(e, Columns[e.ColumnIndex]);
            }
        }

        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
        }

        /// <summary>Headers: the column's header alignment, and a filter button when filtering is on.
        /// Text cells: their text as Mono paints it, but clipped to the cell where the font is taller
        /// than the row (Mono's own painting leaves out a line that does not fit).</summary>
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && Columns[e.ColumnIndex] is DataGridViewTextBoxColumn)
            {
                e.Paint(e.ClipBounds, e.PaintParts & ~DataGridViewPaintParts.ContentForeground);
                DataGridViewContentAlignment align = e.CellStyle.Alignment;
                TextFormatFlags flags = TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter | (align == DataGridViewContentAlignment.MiddleRight ? TextFormatFlags.Right : align == DataGridViewContentAlignment.MiddleCenter ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left);
                bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
                TextRenderer.DrawText(e.Graphics, Convert.ToString(e.FormattedValue), e.CellStyle.Font, new Rectangle(e.CellBounds.Location, e.CellBounds.Size - new Size(2, 2)), selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor, flags);
                e.Handled = true;
                return;
            }
            if (e.RowIndex != -1 || e.ColumnIndex < 0 || View == null)
            {
                return;
            }
            GridColumn column = Columns[e.ColumnIndex].Tag as GridColumn;
            if (column == null)
            {
                return;
            }
            switch (column.AppearanceHeader.TextOptions.HAlignment)
            {
                case DevExpress.Utils.HorzAlignment.Center:
                    e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    break;
                case DevExpress.Utils.HorzAlignment.Far:
                    e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    break;
                default:
                    e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    break;
            }
            if (!View.OptionsCustomization.AllowFilter)
            {
                return;
            }
            e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
            bool active = View.ColumnFilters.ContainsKey(column);
            Rectangle r = e.CellBounds;
            int x = r.Right - FilterButtonWidth + 3, y = r.Top + r.Height / 2 - 2;
            using (Brush brush = new SolidBrush(active ? Color.RoyalBlue : Color.Gray))
            {
                e.Graphics.FillPolygon(brush, new[] { new Point(x, y), new Point(x + 7, y), new Point(x + 3, y + 4) });
            }
            e.Handled = true;
        }

        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnColumnHeaderMouseClick(e);
            if (View == null || e.ColumnIndex < 0 || e.Button != MouseButtons.Left)
            {
                return;
            }
            GridColumn column = (GridColumn)Columns[e.ColumnIndex].Tag;
            Rectangle header = GetCellDisplayRectangle(e.ColumnIndex, -1, false);
            if (headerDragged)
            {
                return;
            }
            if (View.OptionsCustomization.AllowFilter && e.X >= header.Width - FilterButtonWidth)
            {
                View.ShowFilterPopup(column, RectangleToScreen(header));
            }
            else if (View.OptionsCustomization.AllowSort && e.Clicks == 1)
            {
                ListSortDirection direction = View.SortColumn == column && View.SortDirection == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;
                Sort(column, direction);
            }
        }

        internal void Sort(GridColumn column, ListSortDirection direction)
        {
            foreach (DataGridViewColumn boxColumn in Columns)
            {
                boxColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
            }
            View.SortBy(column, direction);
            DataGridViewColumn sorted = View.BoxColumn(column);
            if (sorted != null && View.SortColumn == column)
            {
                sorted.HeaderCell.SortGlyphDirection = direction == ListSortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending;
            }
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            if (View != null)
            {
                View.BoxCurrentCellChanged();
            }
        }

        protected override void OnColumnDisplayIndexChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnDisplayIndexChanged(e);
            if (View != null)
            {
                // Moving one column renumbers several; the new order is read once they are done.
                BeginInvokeIfCreated(() => View.BoxColumnsReordered());
            }
        }

        private bool reorderPosted;

        private void BeginInvokeIfCreated(Action action)
        {
            if (!IsHandleCreated || reorderPosted)
            {
                return;
            }
            reorderPosted = true;
            BeginInvoke(new Action(() =>
            {
                reorderPosted = false;
                if (View != null)
                {
                    action();
                }
            }));
        }

        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            if (View != null && e.Column.Tag is GridColumn)
            {
                View.BoxColumnWidthChanged(e.Column);
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (View != null)
            {
                View.FitColumns(this);
            }
        }

        protected override void OnScroll(ScrollEventArgs e)
        {
            EndTextEdit(true);
            base.OnScroll(e);
            owner.Footer.Invalidate();
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (View != null)
            {
                View.ApplySelectionColors(this);
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            if (View != null)
            {
                View.ApplySelectionColors(this);
            }
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            if (View != null && !ContainsFocus)
            {
                View.BoxLostFocus();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            EndTextEdit(true);
            cellAtMouseDown = CurrentCell;
            pressedHeader = null;
            headerDragged = false;
            HitTestInfo hit = HitTest(e.X, e.Y);
            if (e.Button == MouseButtons.Left && hit.Type == DataGridViewHitTestType.ColumnHeader && View != null && View.OptionsCustomization.AllowColumnMoving)
            {
                Rectangle header = GetCellDisplayRectangle(hit.ColumnIndex, -1, false);
                if (e.X > header.Left + 4 && e.X < header.Right - 4)
                {
                    pressedHeader = Columns[hit.ColumnIndex].Tag as GridColumn;
                    pressedAt = e.Location;
                }
            }
            if (View != null)
            {
                View.BoxMouseDown(e);
            }
            owner.RaiseMouseDown(e);
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            headerDragged = pressedHeader != null && Math.Abs(e.X - pressedAt.X) >= SystemInformation.DragSize.Width * 2;
            base.OnMouseUp(e);
            MoveHeader(e.Location);
            owner.RaiseMouseUp(e);
            if (e.Button == MouseButtons.Right)
            {
                ShowColumnMenu(e.Location);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (View != null)
            {
                View.BoxMouseMove(e);
            }
            owner.RaiseMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (owner.ToolTipController != null)
            {
                owner.ToolTipController.Hide();
            }
        }

        protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseClick(e);
            if (View != null && e.RowIndex >= 0)
            {
                View.BoxRowClick(new MouseEventArgs(e.Button, 1, e.Location.X, e.Location.Y, e.Delta), e.RowIndex);
                if (e.Button == MouseButtons.Left && e.ColumnIndex >= 0)
                {
                    StartEdit(e.RowIndex, Columns[e.ColumnIndex], cellAtMouseDown == this[e.ColumnIndex, e.RowIndex]);
                }
            }
        }

        protected override void OnCellMouseDoubleClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseDoubleClick(e);
            if (View != null && e.RowIndex >= 0)
            {
                View.BoxRowClick(new MouseEventArgs(e.Button, 2, e.Location.X, e.Location.Y, e.Delta), e.RowIndex);
            }
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            owner.RaiseDragOver(e);
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            owner.RaiseDragDrop(e);
        }

        /// <summary>Right button on a header: the column menu. Elsewhere the grid control's own
        /// menu opens, as for any child control.</summary>
        private void ShowColumnMenu(Point location)
        {
            HitTestInfo hit = HitTest(location.X, location.Y);
            if (hit.Type == DataGridViewHitTestType.ColumnHeader && View != null && View.OptionsMenu.EnableColumnMenu)
            {
                ColumnMenu((GridColumn)Columns[hit.ColumnIndex].Tag).Show(this, location);
            }
        }

        /// <summary>A header dragged onto another header takes that column's place.</summary>
        private void MoveHeader(Point location)
        {
            GridColumn moved = pressedHeader;
            pressedHeader = null;
            if (moved == null || View == null || !headerDragged)
            {
                return;
            }
            HitTestInfo hit = HitTest(location.X, Math.Min(location.Y, ColumnHeadersHeight - 2));
            GridColumn target = hit.ColumnIndex >= 0 ? Columns[hit.ColumnIndex].Tag as GridColumn : null;
            if (target != null && target != moved)
            {
                View.MoveColumn(moved, target.VisibleIndex);
            }
        }

        internal bool IsOverHeader(Point screenPoint)
        {
            Point p = PointToClient(screenPoint);
            return HitTest(p.X, p.Y).Type == DataGridViewHitTestType.ColumnHeader;
        }

        #region Editing

        /// <summary>A click on an editable cell: a check box toggles, a list opens its items, and a
        /// text cell that was already current gets a text box.</summary>
        private void StartEdit(int row, DataGridViewColumn boxColumn, bool wasCurrent)
        {
            GridColumn column = boxColumn.Tag as GridColumn;
            if (column == null || !View.CanEdit(column))
            {
                return;
            }
            if (boxColumn is DataGridViewCheckBoxColumn)
            {
                View.SetRowCellValue(row, column, !(bool)View.BoxCellValue(row, boxColumn));
            }
            else if (boxColumn is DataGridViewComboBoxColumn)
            {
                ShowList(row, boxColumn, (RepositoryItemComboBox)column.ColumnEdit);
            }
            else if (wasCurrent)
            {
                BeginTextEdit(row, boxColumn, null);
            }
        }

        private void ShowList(int row, DataGridViewColumn boxColumn, RepositoryItemComboBox repository)
        {
            Rectangle cell = GetCellDisplayRectangle(boxColumn.Index, row, false);
            ContextMenuStrip list = new ContextMenuStrip();
            list.ShowImageMargin = false;
            list.Font = DefaultCellStyle.Font;
            object current = View.GetRowCellValue(row, (GridColumn)boxColumn.Tag);
            foreach (object item in repository.Items)
            {
                object chosen = item;
                ToolStripMenuItem menuItem = new ToolStripMenuItem(Convert.ToString(item), null, (s, e) =>
                {
                    View.BoxComboSelected(boxColumn, chosen);
                    View.SetRowCellValue(row, (GridColumn)boxColumn.Tag, chosen);
                });
                menuItem.Checked = Equals(item, current);
                list.Items.Add(menuItem);
            }
            list.MinimumSize = new Size(cell.Width, 0);
            list.Closed += (s, e) => BeginInvoke(new Action(list.Dispose));
            list.Show(this, new Point(cell.Left, cell.Bottom));
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2 && CurrentCell != null && View != null && !(Columns[CurrentCell.ColumnIndex] is DataGridViewCheckBoxColumn))
            {
                GridColumn column = Columns[CurrentCell.ColumnIndex].Tag as GridColumn;
                if (column != null && View.CanEdit(column))
                {
                    if (Columns[CurrentCell.ColumnIndex] is DataGridViewComboBoxColumn)
                    {
                        ShowList(CurrentCell.RowIndex, Columns[CurrentCell.ColumnIndex], (RepositoryItemComboBox)column.ColumnEdit);
                    }
                    else
                    {
                        BeginTextEdit(CurrentCell.RowIndex, Columns[CurrentCell.ColumnIndex], null);
                    }
                    e.Handled = true;
                    return;
                }
            }
            base.OnKeyDown(e);
        }

        /// <summary>Typing on an editable text cell starts editing it with the typed character.</summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!char.IsControl(e.KeyChar) && CurrentCell != null && View != null && Columns[CurrentCell.ColumnIndex] is DataGridViewTextBoxColumn)
            {
                GridColumn column = Columns[CurrentCell.ColumnIndex].Tag as GridColumn;
                if (column != null && View.CanEdit(column))
                {
                    BeginTextEdit(CurrentCell.RowIndex, Columns[CurrentCell.ColumnIndex], e.KeyChar.ToString());
                    editBox.SelectionStart = editBox.Text.Length;
                    e.Handled = true;
                }
            }
        }

        private void BeginTextEdit(int row, DataGridViewColumn boxColumn, string text)
        {
            Rectangle cell = GetCellDisplayRectangle(boxColumn.Index, row, false);
            if (cell.Width <= 0)
            {
                return;
            }
            object value = View.GetRowCellValue(row, (GridColumn)boxColumn.Tag);
            editRow = row;
            editColumn = boxColumn;
            editBox.Font = DefaultCellStyle.Font;
            editBox.Text = text ?? (value == null || value is DBNull ? "" : Convert.ToString(value));
            editBox.Bounds = cell;
            editBox.Visible = true;
            editBox.Focus();
            editBox.SelectAll();
        }

        private void EditBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
            {
                EndTextEdit(e.KeyCode == Keys.Enter);
                Focus();
                e.Handled = e.SuppressKeyPress = true;
            }
        }

        /// <summary>Posts (or drops) the text box's value and hides it.</summary>
        internal void EndTextEdit(bool post)
        {
            if (editColumn == null)
            {
                return;
            }
            DataGridViewColumn column = editColumn;
            editColumn = null;
            editBox.Visible = false;
            if (post && View != null)
            {
                View.SetRowCellValue(editRow, (GridColumn)column.Tag, editBox.Text);
            }
        }

        #endregion

        private ContextMenuStrip ColumnMenu(GridColumn column)
        {
            GridView view = View;
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Font = ColumnHeadersDefaultCellStyle.Font;
            if (view.OptionsCustomization.AllowSort)
            {
                menu.Items.Add("升序排序", null, (s, e) => Sort(column, ListSortDirection.Ascending));
                menu.Items.Add("降序排序", null, (s, e) => Sort(column, ListSortDirection.Descending));
                menu.Items.Add("清除排序", null, (s, e) => Sort(null, ListSortDirection.Ascending));
                menu.Items.Add(new ToolStripSeparator());
            }
            if (view.OptionsCustomization.AllowColumnMoving)
            {
                menu.Items.Add("隐藏此列", null, (s, e) => view.HideColumn(column));
                ToolStripMenuItem show = new ToolStripMenuItem("显示列");
                foreach (GridColumn hidden in view.Columns.ToList().Where(c => !c.Visible))
                {
                    GridColumn h = hidden;
                    show.DropDownItems.Add(hidden.Caption, null, (s, e) => view.ShowColumn(h));
                }
                show.Enabled = show.DropDownItems.Count > 0;
                menu.Items.Add(show);
            }
            menu.Items.Add("最佳列宽(所有列)", null, (s, e) => view.BestFitColumns());
            if (view.ColumnFilters.Count > 0)
            {
                menu.Items.Add("清除筛选", null, (s, e) =>
                {
                    view.ColumnFilters.Clear();
                    view.CheckedValues.Clear();
                    view.ApplyFilter();
                });
            }
            menu.Closed += (s, e) => BeginInvoke(new Action(menu.Dispose));
            return menu;
        }
    }
}
