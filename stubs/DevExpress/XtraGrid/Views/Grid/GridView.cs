// Replaces DevExpress (DevExpress.XtraGrid.Views.Grid.GridView) for this program. The view binds
// the grid control's DataTable through a DataView: row handles are the DataView's indexes (the
// visible rows after filter and sort). Its GridControl's DataGridView shows the rows in virtual
// mode and asks the view for every value, text and style.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView : BaseView
    {
        /// <summary>The handle of "no row".</summary>
        internal const int InvalidRowHandle = int.MinValue;

        private DataTable table;
        private DataView view;
        private string activeFilter = "";
        /// <summary>Filters set from the column filter popups, by column.</summary>
        internal readonly Dictionary<GridColumn, string> ColumnFilters = new Dictionary<GridColumn, string>();
        /// <summary>The values checked in a column's filter list, when that list set its filter.</summary>
        internal readonly Dictionary<GridColumn, object[]> CheckedValues = new Dictionary<GridColumn, object[]>();
        /// <summary>
        /// There is at most one sort column: SortBy replaces the previous one, whereas DevExpress
        /// can sort by several columns at once.
        /// </summary>
        private GridColumn sortColumn;
        private ListSortDirection sortDirection;
        private DataRow focusedRow;
        /// <summary>The focused row FocusedRowChanged last reported.</summary>
        private DataRow reportedRow;
        private int focusedIndex = InvalidRowHandle;
        private int lastRowCount, rowHeight = -1;
        private volatile bool updating, rowsDirty, syncPosted;
        private bool layoutDirty = true;
        private bool syncing;
        private ComboBoxEdit cellCombo;
        internal ToolStripDropDown FilterDropDown;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
            OptionsView = new GridOptionsView();
            OptionsCustomization = new GridOptionsCustomization();
            OptionsMenu = new GridOptionsMenu();
            OptionsSelection = new GridOptionsSelection();
            OptionsBehavior = new GridOptionsBehavior();
            Appearance = new GridViewAppearances();
            AppearancePrint = new GridViewPrintAppearances();
            OptionsView.Changed = OptionsCustomization.Changed = OptionsSelection.Changed = OptionsBehavior.Changed = ApplyOptions;
            Appearance.OnChanged((s, e) => ApplyOptions());
            FocusRectStyle = DrawFocusRectStyle.CellFocus;
        }

        public GridColumnCollection Columns { get; private set; }
        public GridOptionsView OptionsView { get; private set; }
        public GridOptionsCustomization OptionsCustomization { get; private set; }
        public GridOptionsMenu OptionsMenu { get; private set; }
        public GridOptionsSelection OptionsSelection { get; private set; }
        public GridOptionsBehavior OptionsBehavior { get; private set; }
        public GridViewAppearances Appearance { get; private set; }
        public GridViewPrintAppearances AppearancePrint { get; private set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public int FixedLineWidth { get; set; }
        public string PaintStyleName { get; set; }

        public int RowHeight
        {
            get { return rowHeight; }
            set
            {
                rowHeight = value;
                LayoutChanged();
            }
        }

        public event CellValueChangedEventHandler CellValueChanged;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event RowCellStyleEventHandler RowCellStyle;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event RowClickEventHandler RowClick;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event EventHandler RowCountChanged;
        public event EventHandler ColumnPositionChanged;
        public event ColumnEventHandler ColumnWidthChanged;
        public event EventHandler LostFocus;
        public event CustomSummaryExistEventHandler CustomSummaryExists;
        public event FilterPopupCheckedListBoxEventHandler ShowFilterPopupCheckedListBox;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseMove;

        internal GridBox Box
        {
            get { return GridControl != null && GridControl.MainView == this ? GridControl.Box : null; }
        }

        #region Data

        /// <summary>The bound list: a DataView over the grid control's DataTable.</summary>
        public object DataSource
        {
            get { return view; }
        }

        public int RowCount
        {
            // Counts data rows only. DevExpress's RowCount also includes group rows, and this view
            // never makes any.
            get
            {
                DataView v = view;
                return v == null ? 0 : v.Count;
            }
        }

        internal void Attach()
        {
            layoutDirty = true;
            Bind();
        }

        internal void Detach()
        {
            SetView(null);
        }

        /// <summary>Takes the grid control's data source; creates one column per table column when
        /// the view has none, and keeps existing columns otherwise. Assigning the bound table again
        /// changes nothing.</summary>
        internal void Bind()
        {
            // Only a DataTable or a DataView is bound. Any other source, such as a list of
            // objects, leaves the view with no rows, whereas DevExpress binds lists too. A
            // DataView source is replaced by a new DataView over its table, so its own RowFilter
            // and Sort don't carry over.
            object source = GridControl == null ? null : GridControl.DataSource;
            DataTable newTable = source as DataTable;
            if (newTable == null && source is DataView)
            {
                newTable = ((DataView)source).Table;
            }
            if (newTable != null && newTable == table && Columns.Count > 0)
            {
                return;
            }
            SetView(newTable);
            if (newTable != null && Columns.Count == 0)
            {
                foreach (DataColumn dataColumn in newTable.Columns)
                {
                    Columns.AddField(dataColumn.ColumnName);
                }
            }
            ApplyFilter();
            ApplySort();
            focusedIndex = RowCount > 0 ? 0 : InvalidRowHandle;
            focusedRow = focusedIndex >= 0 ? view[0].Row : null;
            layoutDirty = true;
            Sync();
            if (reportedRow != focusedRow)
            {
                RaiseFocusedRowChanged(InvalidRowHandle);
            }
        }

        private void SetView(DataTable newTable)
        {
            if (view != null)
            {
                view.ListChanged -= View_ListChanged;
            }
            table = newTable;
            view = newTable == null ? null : new DataView(newTable);
            if (view != null)
            {
                view.ListChanged += View_ListChanged;
            }
        }

        private void View_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorChanged || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted)
            {
                return;
            }
            rowsDirty = true;
            if (!updating)
            {
                PostSync();
            }
        }

        internal Type GetColumnType(string fieldName)
        {
            DataTable t = table;
            return t != null && fieldName != null && t.Columns.Contains(fieldName) ? t.Columns[fieldName].DataType : null;
        }

        /// <summary>Stops following table changes; a worker may change the table until EndDataUpdate.</summary>
        public void BeginDataUpdate()
        {
            updating = true;
        }

        public void EndDataUpdate()
        {
            updating = false;
            rowsDirty = true;
            Sync();
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            return column == null ? null : GetRowCellValue(rowHandle, column.FieldName);
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            DataView v = view;
            try
            {
                if (v == null || rowHandle < 0 || rowHandle >= v.Count || !v.Table.Columns.Contains(fieldName))
                {
                    return null;
                }
                return v[rowHandle][fieldName];
            }
            catch (Exception)
            {
                return null;
            }
        }

        public object GetFocusedRowCellValue(string fieldName)
        {
            if (rowsDirty)
            {
                FindFocusedRow();
            }
            DataRow row = focusedRow;
            try
            {
                if (row == null || row.RowState == DataRowState.Detached || row.RowState == DataRowState.Deleted || !row.Table.Columns.Contains(fieldName))
                {
                    return null;
                }
                return row[fieldName];
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>The text a cell shows: the default text, then CustomColumnDisplayText.</summary>
        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            return GetDisplayText(rowHandle, column, GetRowCellValue(rowHandle, column));
        }

        internal string GetDisplayText(int rowHandle, GridColumn column, object value)
        {
            // The column's display format and editor take no part here. The text is the value
            // converted in the current culture, and null or DBNull shows as empty text, unlike
            // DevExpress, which formats through the column's DisplayFormat and editor.
            string text = value == null || value is DBNull ? "" : Convert.ToString(value, CultureInfo.CurrentCulture);
            if (CustomColumnDisplayText != null && column != null)
            {
                CustomColumnDisplayTextEventArgs e = new CustomColumnDisplayTextEventArgs(rowHandle, column, value ?? DBNull.Value, text);
                try
                {
                    CustomColumnDisplayText(this, e);
                    text = e.DisplayText;
                }
                catch (Exception)
                {
                }
            }
            return text ?? "";
        }

        internal bool CanEdit(GridColumn column)
        {
            return OptionsBehavior.Editable && column.OptionsColumn.AllowEdit;
        }

        /// <summary>Writes an edited value to the row, converted to the column's type, and raises
        /// CellValueChanged when it changed.</summary>
        internal void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            DataView v = view;
            if (v == null || rowHandle < 0 || rowHandle >= v.Count || column == null || !v.Table.Columns.Contains(column.FieldName))
            {
                return;
            }
            DataRow row = v[rowHandle].Row;
            DataColumn dataColumn = v.Table.Columns[column.FieldName];
            try
            {
                object stored = value == null ? DBNull.Value : value;
                if (!(stored is DBNull) && dataColumn.DataType != typeof(object) && !dataColumn.DataType.IsInstanceOfType(stored))
                {
                    stored = dataColumn.DataType == typeof(string) ? stored.ToString() : Convert.ChangeType(stored, dataColumn.DataType, CultureInfo.CurrentCulture);
                }
                if (Equals(row[dataColumn], stored))
                {
                    return;
                }
                row[dataColumn] = stored;
            }
            catch (Exception)
            {
                return;
            }
            if (CellValueChanged != null)
            {
                CellValueChanged(this, new CellValueChangedEventArgs(rowHandle, column, row[dataColumn]));
            }
        }

        #endregion

        #region Focus and selection

        public int FocusedRowHandle
        {
            get
            {
                if (rowsDirty)
                {
                    FindFocusedRow();
                }
                return focusedIndex;
            }
            set
            {
                int old = FocusedRowHandle;
                DataView v = view;
                // Row handles here are only data-row indexes. A negative handle, which in
                // DevExpress can name a group row or the new-item row, is ignored and the focus
                // stays where it was.
                if (v == null || value < 0 || value >= v.Count)
                {
                    return;
                }
                focusedIndex = value;
                focusedRow = v[value].Row;
                ShowFocus();
                if (old != value)
                {
                    RaiseFocusedRowChanged(old);
                }
            }
        }

        public void MoveBy(int delta)
        {
            int count = RowCount;
            if (count > 0)
            {
                int from = FocusedRowHandle < 0 ? 0 : FocusedRowHandle;
                FocusedRowHandle = Math.Max(0, Math.Min(count - 1, from + delta));
            }
        }

        /// <summary>Finds the focused DataRow's new index after the rows changed. A row that left
        /// the view passes the focus to the row now at its place.</summary>
        private void FindFocusedRow()
        {
            rowsDirty = false;
            DataView v = view;
            int count = v == null ? 0 : v.Count;
            if (count == 0)
            {
                focusedIndex = InvalidRowHandle;
                focusedRow = null;
                return;
            }
            try
            {
                if (focusedRow != null)
                {
                    if (focusedIndex >= 0 && focusedIndex < count && v[focusedIndex].Row == focusedRow)
                    {
                        return;
                    }
                    for (int i = 0; i < count; i++)
                    {
                        if (v[i].Row == focusedRow)
                        {
                            focusedIndex = i;
                            return;
                        }
                    }
                }
                focusedIndex = Math.Max(0, Math.Min(count - 1, focusedIndex));
                focusedRow = v[focusedIndex].Row;
            }
            catch (Exception)
            {
                focusedIndex = InvalidRowHandle;
                focusedRow = null;
            }
        }

        private void RaiseFocusedRowChanged(int old)
        {
            reportedRow = focusedRow;
            if (FocusedRowChanged != null)
            {
                FocusedRowChanged(this, new FocusedRowChangedEventArgs(old, focusedIndex));
            }
        }

        /// <summary>Moves the DataGridView's current cell to the focused row, keeping the scroll.</summary>
        private void ShowFocus()
        {
            GridBox box = Box;
            if (box == null || syncing || focusedIndex < 0 || focusedIndex >= box.RowCount)
            {
                return;
            }
            if (box.CurrentCell != null && box.CurrentCell.RowIndex == focusedIndex)
            {
                return;
            }
            DataGridViewColumn first = box.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).FirstOrDefault();
            if (first == null)
            {
                return;
            }
            syncing = true;
            try
            {
                int top = box.FirstDisplayedScrollingRowIndex;
                int column = box.CurrentCell != null && box.Columns[box.CurrentCell.ColumnIndex].Visible ? box.CurrentCell.ColumnIndex : first.Index;
                box.CurrentCell = box[column, focusedIndex];
                if (top >= 0 && top < box.RowCount && box.FirstDisplayedScrollingRowIndex != top)
                {
                    box.FirstDisplayedScrollingRowIndex = top;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                syncing = false;
            }
        }

        internal void BoxCurrentCellChanged()
        {
            GridBox box = Box;
            if (syncing || box == null || box.CurrentCell == null)
            {
                return;
            }
            int row = box.CurrentCell.RowIndex;
            if (row != FocusedRowHandle && view != null && row < view.Count)
            {
                int old = focusedIndex;
                focusedIndex = row;
                focusedRow = view[row].Row;
                RaiseFocusedRowChanged(old);
                box.Invalidate();
            }
        }

        public int SelectedRowsCount
        {
            get { return GetSelectedRows().Length; }
        }

        /// <summary>The selected rows; without multi-select, the focused row.</summary>
        public int[] GetSelectedRows()
        {
            GridBox box = Box;
            if (OptionsSelection.MultiSelect && box != null)
            {
                SortedSet<int> rows = new SortedSet<int>();
                foreach (DataGridViewCell cell in box.SelectedCells)
                {
                    rows.Add(cell.RowIndex);
                }
                return rows.ToArray();
            }
            int focused = FocusedRowHandle;
            return focused >= 0 ? new[] { focused } : new int[0];
        }

        public GridCell[] GetSelectedCells()
        {
            GridBox box = Box;
            if (box == null)
            {
                return new GridCell[0];
            }
            return box.SelectedCells.Cast<DataGridViewCell>().OrderBy(c => c.RowIndex).ThenBy(c => c.ColumnIndex)
                .Select(c => new GridCell(c.RowIndex, (GridColumn)box.Columns[c.ColumnIndex].Tag)).ToArray();
        }

        public void SelectCell(int rowHandle, GridColumn column)
        {
            GridBox box = Box;
            DataGridViewColumn boxColumn = BoxColumn(column);
            if (box != null && boxColumn != null && rowHandle >= 0 && rowHandle < box.RowCount)
            {
                box[boxColumn.Index, rowHandle].Selected = true;
            }
        }

        /// <summary>Unselects the cells from the first row and column to the last, columns taken in
        /// their shown order.</summary>
        public void UnSelectCells(int startRowHandle, GridColumn startColumn, int endRowHandle, GridColumn endColumn)
        {
            GridBox box = Box;
            DataGridViewColumn from = BoxColumn(startColumn), to = BoxColumn(endColumn);
            if (box == null || from == null || to == null)
            {
                return;
            }
            int low = Math.Min(from.DisplayIndex, to.DisplayIndex), high = Math.Max(from.DisplayIndex, to.DisplayIndex);
            foreach (DataGridViewCell cell in box.SelectedCells.Cast<DataGridViewCell>().ToList())
            {
                int display = box.Columns[cell.ColumnIndex].DisplayIndex;
                if (cell.RowIndex >= Math.Min(startRowHandle, endRowHandle) && cell.RowIndex <= Math.Max(startRowHandle, endRowHandle) && display >= low && display <= high)
                {
                    cell.Selected = false;
                }
            }
        }

        internal DataGridViewColumn BoxColumn(GridColumn column)
        {
            GridBox box = Box;
            if (box == null || column == null)
            {
                return null;
            }
            EnsureSynced();
            foreach (DataGridViewColumn boxColumn in box.Columns)
            {
                if (boxColumn.Tag == column)
                {
                    return boxColumn;
                }
            }
            return null;
        }

        public GridHitInfo CalcHitInfo(Point point)
        {
            GridBox box = Box;
            if (box == null)
            {
                return new GridHitInfo(InvalidRowHandle, null);
            }
            EnsureSynced();
            Point p = box.PointToClient(GridControl.PointToScreen(point));
            if (!box.ClientRectangle.Contains(p))
            {
                return new GridHitInfo(InvalidRowHandle, null);
            }
            DataGridView.HitTestInfo hit = box.HitTest(p.X, p.Y);
            GridColumn column = hit.ColumnIndex >= 0 ? box.Columns[hit.ColumnIndex].Tag as GridColumn : null;
            int row = hit.Type == DataGridViewHitTestType.Cell || hit.Type == DataGridViewHitTestType.RowHeader ? hit.RowIndex : InvalidRowHandle;
            return new GridHitInfo(row, column);
        }

        #endregion

        #region Filter and sort

        /// <summary>A filter in criteria syntax ("[Field] = 'x' And ..."); it replaces the view's
        /// whole filter, the column filters too, so "" shows all rows.</summary>
        public string ActiveFilterString
        {
            // The getter gives only the string last assigned; filters set from the column popups
            // aren't part of it. In DevExpress they show in ActiveFilterString too.
            get { return activeFilter; }
            set
            {
                // ToRowFilter rewrites only Contains, StartsWith, EndsWith, IsNullOrEmpty, != and
                // ==. Any other criteria function reaches the DataView unchanged, and a filter it
                // can't parse is dropped so that all rows show. DevExpress accepts the whole
                // criteria language.
                activeFilter = value ?? "";
                ColumnFilters.Clear();
                CheckedValues.Clear();
                ApplyFilter();
            }
        }

        /// <summary>Turns the criteria operators the DataView does not know into its own.</summary>
        internal static string ToRowFilter(string criteria)
        {
            if (string.IsNullOrEmpty(criteria))
            {
                return "";
            }
            string s = criteria.Replace("!=", "<>").Replace("==", "=");
            s = Regex.Replace(s, @"(?i)\bContains\(\s*(\[[^\]]+\]|\w+)\s*,\s*'((?:[^']|'')*)'\s*\)", "$1 LIKE '*$2*'");
            s = Regex.Replace(s, @"(?i)\bStartsWith\(\s*(\[[^\]]+\]|\w+)\s*,\s*'((?:[^']|'')*)'\s*\)", "$1 LIKE '$2*'");
            s = Regex.Replace(s, @"(?i)\bEndsWith\(\s*(\[[^\]]+\]|\w+)\s*,\s*'((?:[^']|'')*)'\s*\)", "$1 LIKE '*$2'");
            s = Regex.Replace(s, @"(?i)\bIsNullOrEmpty\(\s*(\[[^\]]+\]|\w+)\s*\)", "($1 IS NULL OR $1 = '')");
            return s;
        }

        internal void ApplyFilter()
        {
            DataView v = view;
            if (v == null)
            {
                return;
            }
            List<string> parts = new List<string>();
            if (activeFilter.Trim().Length > 0)
            {
                parts.Add("(" + ToRowFilter(activeFilter) + ")");
            }
            foreach (KeyValuePair<GridColumn, string> pair in ColumnFilters)
            {
                if (Columns[pair.Key.FieldName] == pair.Key)
                {
                    parts.Add("(" + pair.Value + ")");
                }
            }
            try
            {
                v.RowFilter = string.Join(" AND ", parts);
            }
            catch (Exception)
            {
                // A filter naming an unknown column or badly formed is dropped, and all rows show.
                try
                {
                    v.RowFilter = "";
                }
                catch (Exception)
                {
                }
            }
            rowsDirty = true;
            PostSync();
        }

        internal static string FieldRef(string fieldName)
        {
            return "[" + fieldName.Replace("\\", "\\\\").Replace("]", "\\]") + "]";
        }

        internal static string Literal(object value)
        {
            if (value == null || value is DBNull)
            {
                return "NULL";
            }
            if (value is string || value is char || value is Guid)
            {
                return "'" + value.ToString().Replace("'", "''") + "'";
            }
            if (value is DateTime)
            {
                return "#" + ((DateTime)value).ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#";
            }
            if (value is bool)
            {
                return (bool)value ? "true" : "false";
            }
            IConvertible convertible = value as IConvertible;
            if (convertible != null && !(value is Enum))
            {
                return convertible.ToString(CultureInfo.InvariantCulture);
            }
            return "'" + value.ToString().Replace("'", "''") + "'";
        }

        internal void SetColumnFilter(GridColumn column, string filter)
        {
            CheckedValues.Remove(column);
            if (string.IsNullOrEmpty(filter))
            {
                ColumnFilters.Remove(column);
            }
            else
            {
                ColumnFilters[column] = filter;
            }
            ApplyFilter();
            if (Box != null)
            {
                Box.Invalidate();
            }
        }

        internal void SortBy(GridColumn column, ListSortDirection direction)
        {
            sortColumn = column;
            sortDirection = direction;
            ApplySort();
        }

        private void ApplySort()
        {
            DataView v = view;
            if (v == null)
            {
                return;
            }
            try
            {
                if (sortColumn != null && Columns[sortColumn.FieldName] == sortColumn && v.Table.Columns.Contains(sortColumn.FieldName) && IsSortable(v.Table.Columns[sortColumn.FieldName]))
                {
                    v.Sort = FieldRef(sortColumn.FieldName) + (sortDirection == ListSortDirection.Ascending ? " ASC" : " DESC");
                }
                else
                {
                    sortColumn = null;
                    v.Sort = "";
                }
            }
            catch (Exception)
            {
                sortColumn = null;
            }
            rowsDirty = true;
            PostSync();
        }

        internal static bool IsSortable(DataColumn column)
        {
            return typeof(IComparable).IsAssignableFrom(column.DataType);
        }

        internal GridColumn SortColumn
        {
            get { return sortColumn; }
        }

        internal ListSortDirection SortDirection
        {
            get { return sortDirection; }
        }

        #endregion

        #region Columns

        internal int VisibleColumnCount()
        {
            return Columns.ToList().Count(c => c.visibleIndex >= 0);
        }

        /// <summary>Places the column at an index among the visible columns (shifting the others),
        /// or hides it with -1.</summary>
        internal void SetVisibleIndex(GridColumn column, int index)
        {
            List<GridColumn> order = Columns.ToList().Where(c => c.visibleIndex >= 0 && c != column).OrderBy(c => c.visibleIndex).ToList();
            if (index >= 0)
            {
                order.Insert(Math.Min(index, order.Count), column);
            }
            else
            {
                column.visibleIndex = -1;
            }
            for (int i = 0; i < order.Count; i++)
            {
                order[i].visibleIndex = i;
            }
            LayoutChanged();
        }

        /// <summary>The visible columns as shown: left-fixed, then unfixed, then right-fixed.</summary>
        internal List<GridColumn> ShownColumns()
        {
            return Columns.ToList().Where(c => c.visibleIndex >= 0)
                .OrderBy(c => c.Fixed == FixedStyle.Left ? 0 : c.Fixed == FixedStyle.None ? 1 : 2).ThenBy(c => c.visibleIndex).ToList();
        }

        internal void LayoutChanged()
        {
            layoutDirty = true;
            PostSync();
        }

        internal void SummaryChanged()
        {
            if (GridControl != null && GridControl.MainView == this)
            {
                GridControl.Footer.Recalculate();
            }
        }

        public void BestFitColumns()
        {
            GridBox box = Box;
            if (box == null)
            {
                return;
            }
            EnsureSynced();
            syncing = true;
            try
            {
                foreach (DataGridViewColumn boxColumn in box.Columns)
                {
                    if (boxColumn.Visible)
                    {
                        int width = Math.Max(boxColumn.GetPreferredWidth(DataGridViewAutoSizeColumnMode.AllCells, true), 30);
                        boxColumn.Width = width;
                        ((GridColumn)boxColumn.Tag).Width = width;
                    }
                }
            }
            finally
            {
                layoutDirty = false;
                syncing = false;
            }
            GridControl.Footer.Invalidate();
        }

        /// <summary>The user dragged columns in the DataGridView: take its order.</summary>
        internal void BoxColumnsReordered()
        {
            GridBox box = Box;
            if (syncing || box == null)
            {
                return;
            }
            List<DataGridViewColumn> shown = box.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            for (int i = 0; i < shown.Count; i++)
            {
                ((GridColumn)shown[i].Tag).visibleIndex = i;
            }
            if (ColumnPositionChanged != null)
            {
                ColumnPositionChanged(this, EventArgs.Empty);
            }
            GridControl.Footer.Invalidate();
        }

        internal void BoxColumnWidthChanged(DataGridViewColumn boxColumn)
        {
            if (syncing)
            {
                return;
            }
            GridColumn column = (GridColumn)boxColumn.Tag;
            column.Width = boxColumn.Width;
            layoutDirty = false;
            FitColumns(Box);
            if (ColumnWidthChanged != null)
            {
                ColumnWidthChanged(this, new ColumnEventArgs(column));
            }
            GridControl.Footer.Invalidate();
        }

        internal void MoveColumn(GridColumn column, int visibleIndex)
        {
            column.VisibleIndex = visibleIndex;
            if (ColumnPositionChanged != null)
            {
                ColumnPositionChanged(this, EventArgs.Empty);
            }
        }

        internal void HideColumn(GridColumn column)
        {
            column.VisibleIndex = -1;
            if (ColumnPositionChanged != null)
            {
                ColumnPositionChanged(this, EventArgs.Empty);
            }
        }

        internal void ShowColumn(GridColumn column)
        {
            column.Visible = true;
            if (ColumnPositionChanged != null)
            {
                ColumnPositionChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Synchronising the DataGridView

        /// <summary>Schedules one Sync on the UI thread; without a window the next access syncs.</summary>
        private void PostSync()
        {
            GridBox box = Box;
            if (box == null || syncPosted)
            {
                return;
            }
            if (box.IsHandleCreated)
            {
                syncPosted = true;
                try
                {
                    box.BeginInvoke(new Action(() =>
                    {
                        syncPosted = false;
                        if (!updating)
                        {
                            Sync();
                        }
                    }));
                }
                catch (Exception)
                {
                    syncPosted = false;
                }
            }
        }

        internal void EnsureSynced()
        {
            GridBox box = Box;
            if (box != null && !box.InvokeRequired && !updating && (layoutDirty || rowsDirty || box.RowCount != RowCount))
            {
                Sync();
            }
        }

        /// <summary>Makes the DataGridView match the view: columns when the layout changed, then the
        /// row count and the focused row, and raises RowCountChanged and FocusedRowChanged.</summary>
        internal void Sync()
        {
            GridBox box = Box;
            if (box == null || syncing)
            {
                return;
            }
            int oldFocus = focusedIndex;
            FindFocusedRow();
            syncing = true;
            try
            {
                if (layoutDirty)
                {
                    layoutDirty = false;
                    BuildColumns(box);
                }
                int count = RowCount;
                if (box.ColumnCount == 0)
                {
                    count = 0;
                }
                if (box.RowCount != count)
                {
                    if (box.IsCurrentCellInEditMode)
                    {
                        box.CancelEdit();
                    }
                    box.RowCount = count;
                }
                ApplyOptions();
            }
            catch (Exception)
            {
            }
            finally
            {
                syncing = false;
            }
            ShowFocus();
            box.Invalidate();
            GridControl.Footer.Recalculate();
            int rowCount = RowCount;
            if (rowCount != lastRowCount)
            {
                lastRowCount = rowCount;
                if (RowCountChanged != null)
                {
                    RowCountChanged(this, EventArgs.Empty);
                }
            }
            if (reportedRow != focusedRow)
            {
                RaiseFocusedRowChanged(oldFocus);
            }
        }

        private void BuildColumns(GridBox box)
        {
            if (box.IsCurrentCellInEditMode)
            {
                box.CancelEdit();
            }
            box.RowCount = 0;
            box.Columns.Clear();
            if (rowHeight > 0)
            {
                box.RowTemplate.Height = rowHeight;
            }
            // Columns are added in the order they show, hidden ones last, so that no display index
            // has to be set.
            List<GridColumn> shown = ShownColumns();
            foreach (GridColumn column in shown.Concat(Columns.ToList().Where(c => c.visibleIndex < 0)))
            {
                DataGridViewColumn boxColumn;
                // Only check-box and combo-box repository items get a cell type of their own. Any
                // other editor set in ColumnEdit shows as a plain text cell, whereas DevExpress
                // edits the cell with that editor.
                if (column.ColumnEdit is RepositoryItemCheckEdit || (column.ColumnEdit == null && column.ColumnType == typeof(bool)))
                {
                    boxColumn = new DataGridViewCheckBoxColumn();
                }
                else if (column.ColumnEdit is RepositoryItemComboBox)
                {
                    DataGridViewComboBoxColumn combo = new DataGridViewComboBoxColumn();
                    combo.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                    combo.FlatStyle = FlatStyle.Flat;
                    foreach (object item in ((RepositoryItemComboBox)column.ColumnEdit).Items)
                    {
                        combo.Items.Add(item);
                    }
                    boxColumn = combo;
                }
                else
                {
                    boxColumn = new DataGridViewTextBoxColumn();
                }
                boxColumn.Tag = column;
                boxColumn.Name = column.FieldName;
                boxColumn.HeaderText = column.Caption;
                boxColumn.Width = Math.Max(column.Width, 5);
                boxColumn.MinimumWidth = 5;
                boxColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                boxColumn.Visible = column.visibleIndex >= 0;
                box.Columns.Add(boxColumn);
            }
            int fixedLeft = shown.Count(c => c.Fixed == FixedStyle.Left);
            for (int i = 0; i < shown.Count; i++)
            {
                DataGridViewColumn boxColumn = BoxColumnOf(box, shown[i]);
                // Only left-fixed columns freeze, because a DataGridView can freeze columns only
                // on its left. Right-fixed columns are placed last but scroll with the rest,
                // unlike DevExpress, where they stay pinned to the right edge.
                boxColumn.Frozen = i < fixedLeft;
                boxColumn.DividerWidth = i == fixedLeft - 1 ? Math.Max(FixedLineWidth, 1) : 0;
            }
            if (sortColumn != null)
            {
                DataGridViewColumn sorted = BoxColumnOf(box, sortColumn);
                if (sorted != null)
                {
                    sorted.HeaderCell.SortGlyphDirection = sortDirection == ListSortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending;
                }
            }
        }

        /// <summary>With ColumnAutoWidth the shown columns share the grid's width in proportion to
        /// their Width.</summary>
        internal void FitColumns(GridBox box)
        {
            if (!OptionsView.ColumnAutoWidth || box.InvokeRequired)
            {
                return;
            }
            List<DataGridViewColumn> shown = box.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).ToList();
            bool scrollBar = box.Controls.OfType<VScrollBar>().Any(v => v.Visible);
            int available = box.ClientSize.Width - (box.RowHeadersVisible ? box.RowHeadersWidth : 0) - (scrollBar ? SystemInformation.VerticalScrollBarWidth : 0) - 2;
            int total = shown.Sum(c => Math.Max(((GridColumn)c.Tag).Width, 5));
            if (shown.Count == 0 || available < shown.Count * 5)
            {
                return;
            }
            bool wasSyncing = syncing;
            syncing = true;
            try
            {
                int used = 0;
                for (int i = 0; i < shown.Count; i++)
                {
                    int width = i == shown.Count - 1 ? available - used : Math.Max(5, Math.Max(((GridColumn)shown[i].Tag).Width, 5) * available / total);
                    if (shown[i].Width != width)
                    {
                        shown[i].Width = Math.Max(5, width);
                    }
                    used += width;
                }
            }
            finally
            {
                syncing = wasSyncing;
            }
        }

        private static DataGridViewColumn BoxColumnOf(GridBox box, GridColumn column)
        {
            foreach (DataGridViewColumn boxColumn in box.Columns)
            {
                if (boxColumn.Tag == column)
                {
                    return boxColumn;
                }
            }
            return null;
        }

        /// <summary>Applies options and appearance to the DataGridView.</summary>
        internal void ApplyOptions()
        {
            GridBox box = Box;
            if (box == null || box.InvokeRequired)
            {
                return;
            }
            box.RowHeadersVisible = OptionsView.ShowIndicator;
            box.MultiSelect = OptionsSelection.MultiSelect;
            DataGridViewSelectionMode mode = OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
            if (box.SelectionMode != mode)
            {
                box.SelectionMode = mode;
            }
            FitColumns(box);
            Font font = Appearance.Row.Font ?? GridControl.Font;
            box.DefaultCellStyle.Font = font;
            box.DefaultCellStyle.ForeColor = Opaque(Appearance.Row.ForeColor, SystemColors.ControlText);
            box.DefaultCellStyle.BackColor = Opaque(Appearance.Row.BackColor, Color.White);
            box.BackgroundColor = Opaque(Appearance.Empty.BackColor, Color.White);
            box.ColumnHeadersDefaultCellStyle.Font = Appearance.HeaderPanel.Font ?? font;
            box.ColumnHeadersDefaultCellStyle.ForeColor = Opaque(Appearance.HeaderPanel.ForeColor, SystemColors.ControlText);
            box.ColumnHeadersDefaultCellStyle.BackColor = Opaque(Appearance.HeaderPanel.BackColor, SystemColors.Control);
            box.RowHeadersDefaultCellStyle.BackColor = box.ColumnHeadersDefaultCellStyle.BackColor;
            ApplySelectionColors(box);
            // VertLine and HorzLine share one colour here: VertLine's, or HorzLine's when
            // VertLine's is empty. A DataGridView has a single GridColor, while DevExpress paints
            // each kind of line with its own appearance.
            Color line = Appearance.VertLine.BackColor.IsEmpty ? Appearance.HorzLine.BackColor : Appearance.VertLine.BackColor;
            bool vertical = OptionsView.ShowVerticalLines != DefaultBoolean.False && !IsTransparent(Appearance.VertLine.BackColor);
            bool horizontal = OptionsView.ShowHorizontalLines != DefaultBoolean.False && !IsTransparent(Appearance.HorzLine.BackColor);
            box.CellBorderStyle = vertical && horizontal ? DataGridViewCellBorderStyle.Single : vertical ? DataGridViewCellBorderStyle.SingleVertical : horizontal ? DataGridViewCellBorderStyle.SingleHorizontal : DataGridViewCellBorderStyle.None;
            box.GridColor = Opaque(line, SystemColors.ControlDark);
            GridControl.Footer.ApplyOptions();
        }

        internal void ApplySelectionColors(GridBox box)
        {
            bool focused = box.ContainsFocus;
            AppearanceObject selected = !focused && (!Appearance.HideSelectionRow.BackColor.IsEmpty || !Appearance.HideSelectionRow.ForeColor.IsEmpty) ? Appearance.HideSelectionRow : Appearance.FocusedRow;
            box.DefaultCellStyle.SelectionBackColor = Opaque(selected.BackColor, SystemColors.Highlight);
            box.DefaultCellStyle.SelectionForeColor = Opaque(selected.ForeColor, SystemColors.HighlightText);
        }

        internal static bool IsTransparent(Color color)
        {
            return !color.IsEmpty && color.A == 0;
        }

        /// <summary>The DataGridView takes no transparent colours: those and empty ones give the default.</summary>
        internal static Color Opaque(Color color, Color fallback)
        {
            return color.IsEmpty || color.A == 0 ? fallback : Color.FromArgb(255, color);
        }

        #endregion

        #region Cells

        internal object BoxCellValue(int row, DataGridViewColumn boxColumn)
        {
            GridColumn column = (GridColumn)boxColumn.Tag;
            object value = GetRowCellValue(row, column);
            if (boxColumn is DataGridViewCheckBoxColumn)
            {
                RepositoryItemCheckEdit check = column.ColumnEdit as RepositoryItemCheckEdit;
                return check != null ? check.IsChecked(value is DBNull ? null : value) : value is bool && (bool)value;
            }
            if (boxColumn is DataGridViewComboBoxColumn)
            {
                if (value == null || value is DBNull)
                {
                    return null;
                }
                DataGridViewComboBoxColumn combo = (DataGridViewComboBoxColumn)boxColumn;
                if (!combo.Items.Contains(value))
                {
                    combo.Items.Add(value);
                }
            }
            return value;
        }

        /// <summary>Text and style of a cell: Row, even/odd, focused-row and column appearance, then
        /// RowCellStyle and CustomDrawCell.</summary>
        internal void FormatCell(DataGridViewCellFormattingEventArgs e, DataGridViewColumn boxColumn)
        {
            GridColumn column = (GridColumn)boxColumn.Tag;
            int row = e.RowIndex;
            object value = GetRowCellValue(row, column);
            string text = null;
            if (!(boxColumn is DataGridViewCheckBoxColumn))
            {
                text = GetDisplayText(row, column, value);
                e.Value = text;
                e.FormattingApplied = true;
            }
            DataGridViewCellStyle style = e.CellStyle;
            AppearanceObject alternate = row % 2 == 1 ? (OptionsView.EnableAppearanceEvenRow ? Appearance.EvenRow : null) : (OptionsView.EnableAppearanceOddRow ? Appearance.OddRow : null);
            if (alternate != null)
            {
                Use(style, alternate, false);
            }
            if (row == focusedIndex && Appearance.FocusedRow.Font != null)
            {
                style.Font = Appearance.FocusedRow.Font;
            }
            HorzAlignment alignment = column.AppearanceCell.TextOptions.HAlignment;
            if (alignment == HorzAlignment.Default)
            {
                alignment = IsNumeric(column.ColumnType) ? HorzAlignment.Far : HorzAlignment.Near;
            }
            if (RowCellStyle != null)
            {
                AppearanceObject appearance = new AppearanceObject();
                RowCellStyleEventArgs args = new RowCellStyleEventArgs(row, column, appearance);
                try
                {
                    RowCellStyle(this, args);
                }
                catch (Exception)
                {
                }
                Use(style, appearance, true);
                if (appearance.TextOptions.HAlignment != HorzAlignment.Default)
                {
                    alignment = appearance.TextOptions.HAlignment;
                }
            }
            // No painting happens through CustomDrawCell here. The call passes no Graphics or
            // bounds, and only the appearance and DisplayText the handler leaves are used. In
            // DevExpress the handler draws the cell itself and can set Handled.
            if (CustomDrawCell != null)
            {
                AppearanceObject appearance = new AppearanceObject();
                appearance.TextOptions.HAlignment = alignment;
                RowCellCustomDrawEventArgs args = new RowCellCustomDrawEventArgs(row, column, value ?? DBNull.Value, text, appearance);
                try
                {
                    CustomDrawCell(this, args);
                }
                catch (Exception)
                {
                }
                Use(style, appearance, true);
                alignment = appearance.TextOptions.HAlignment;
                if (text != null && args.DisplayText != text)
                {
                    e.Value = args.DisplayText;
                }
            }
            if (!(boxColumn is DataGridViewCheckBoxColumn))
            {
                style.Alignment = alignment == HorzAlignment.Far ? DataGridViewContentAlignment.MiddleRight : alignment == HorzAlignment.Center ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;
            }
        }

        private static void Use(DataGridViewCellStyle style, AppearanceObject appearance, bool selectedToo)
        {
            if (!appearance.BackColor.IsEmpty && appearance.BackColor.A > 0)
            {
                style.BackColor = Color.FromArgb(255, appearance.BackColor);
                if (selectedToo)
                {
                    style.SelectionBackColor = style.BackColor;
                }
            }
            if (!appearance.ForeColor.IsEmpty && appearance.ForeColor.A > 0)
            {
                style.ForeColor = Color.FromArgb(255, appearance.ForeColor);
                if (selectedToo)
                {
                    style.SelectionForeColor = style.ForeColor;
                }
            }
            if (appearance.Font != null)
            {
                style.Font = appearance.Font;
            }
        }

        internal static bool IsNumeric(Type type)
        {
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
            }
            return false;
        }

        /// <summary>A list-only combo editor in a cell: its choice is reported through the
        /// repository item, with a ComboBoxEdit holding the item as sender.</summary>
        internal void BoxComboSelected(DataGridViewColumn boxColumn, object item)
        {
            RepositoryItemComboBox repository = ((GridColumn)boxColumn.Tag).ColumnEdit as RepositoryItemComboBox;
            if (repository == null || item == null)
            {
                return;
            }
            if (cellCombo == null)
            {
                cellCombo = new ComboBoxEdit();
            }
            cellCombo.SelectedItem = item;
            cellCombo.Text = item.ToString();
            repository.RaiseSelectedIndexChanged(cellCombo);
        }

        #endregion

        #region Mouse

        internal void BoxMouseDown(MouseEventArgs e)
        {
            if (MouseDown != null)
            {
                MouseDown(this, e);
            }
        }

        internal void BoxMouseMove(MouseEventArgs e)
        {
            if (MouseMove != null)
            {
                MouseMove(this, e);
            }
        }

        internal void BoxRowClick(MouseEventArgs e, int row)
        {
            if (RowClick != null && row >= 0)
            {
                RowClick(this, new RowClickEventArgs(e, row));
            }
        }

        internal void BoxLostFocus()
        {
            if (LostFocus != null)
            {
                LostFocus(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Summaries and export

        /// <summary>Computes each summary over the visible rows and raises CustomSummaryExists.</summary>
        internal void CalculateSummaries()
        {
            DataView v = view;
            bool any = false;
            // CustomSummaryExists is raised at most once, after all values are computed, with no
            // summary item named, and what the handler sets is never read. DevExpress raises it
            // for each item before calculating, so a handler can turn one off. Custom summaries
            // get null, and no event here lets code supply their value.
            foreach (GridColumn column in Columns.ToList())
            {
                for (int i = 0; i < column.Summary.Count; i++)
                {
                    any = true;
                    GridSummaryItem item = column.Summary[i];
                    item.Value = Calculate(v, item.SummaryType, string.IsNullOrEmpty(item.FieldName) ? column.FieldName : item.FieldName);
                }
            }
            if (any && CustomSummaryExists != null)
            {
                CustomSummaryExists(this, new CustomSummaryExistEventArgs { Exists = true });
            }
        }

        private static object Calculate(DataView v, SummaryItemType type, string fieldName)
        {
            if (type == SummaryItemType.None || type == SummaryItemType.Custom)
            {
                return null;
            }
            int count = v == null ? 0 : v.Count;
            if (type == SummaryItemType.Count)
            {
                return count;
            }
            if (v == null || !v.Table.Columns.Contains(fieldName))
            {
                return null;
            }
            bool numeric = IsNumeric(v.Table.Columns[fieldName].DataType);
            double sum = 0;
            int n = 0;
            object min = null, max = null;
            try
            {
                for (int i = 0; i < count; i++)
                {
                    object value = v[i][fieldName];
                    if (value == null || value is DBNull)
                    {
                        continue;
                    }
                    if (numeric || type == SummaryItemType.Sum || type == SummaryItemType.Average)
                    {
                        double d;
                        if (!double.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out d))
                        {
                            continue;
                        }
                        sum += d;
                        value = d;
                    }
                    n++;
                    IComparable comparable = value as IComparable;
                    if (comparable != null)
                    {
                        if (min == null || comparable.CompareTo(min) < 0)
                        {
                            min = value;
                        }
                        if (max == null || comparable.CompareTo(max) > 0)
                        {
                            max = value;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            switch (type)
            {
                case SummaryItemType.Sum:
                    return sum;
                case SummaryItemType.Average:
                    return n == 0 ? (object)null : sum / n;
                case SummaryItemType.Min:
                    return min;
                default:
                    return max;
            }
        }

        internal static string FormatSummary(GridSummaryItem item)
        {
            if (item.SummaryType == SummaryItemType.None || (item.Value == null && item.SummaryType != SummaryItemType.Sum))
            {
                return "";
            }
            try
            {
                return string.IsNullOrEmpty(item.DisplayFormat) ? Convert.ToString(item.Value) : string.Format(item.DisplayFormat, item.Value);
            }
            catch (FormatException)
            {
                return Convert.ToString(item.Value);
            }
        }

        /// <summary>The shown columns and rows as shown, with the captions first.</summary>
        internal void ExportToCsv(string filePath)
        {
            List<GridColumn> shown = ShownColumns();
            StringBuilder csv = new StringBuilder();
            csv.AppendLine(string.Join(",", shown.Select(c => CsvField(c.Caption))));
            int count = RowCount;
            for (int row = 0; row < count; row++)
            {
                csv.AppendLine(string.Join(",", shown.Select(c => CsvField(GetRowCellDisplayText(row, c)))));
            }
            File.WriteAllText(filePath, csv.ToString(), new UTF8Encoding(true));
        }

        private static string CsvField(string text)
        {
            text = text ?? "";
            return text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0 ? "\"" + text.Replace("\"", "\"\"") + "\"" : text;
        }

        #endregion

        #region Filter popup

        /// <summary>Opens the checked list of a column's values under its header.</summary>
        internal void ShowFilterPopup(GridColumn column, Rectangle headerBounds)
        {
            GridFilterPopup.Show(this, column, headerBounds);
        }

        internal bool RaiseShowFilterPopupCheckedListBox(GridColumn column, RepositoryItemCheckedComboBoxEdit edit)
        {
            if (column.OptionsFilter.FilterPopupMode != FilterPopupMode.CheckedList || ShowFilterPopupCheckedListBox == null)
            {
                return false;
            }
            ShowFilterPopupCheckedListBox(this, new FilterPopupCheckedListBoxEventArgs(column, edit));
            return true;
        }

        /// <summary>The distinct values of a column over the rows the other filters let through.</summary>
        internal List<object> DistinctValues(GridColumn column)
        {
            List<object> values = new List<object>();
            DataTable t = table;
            if (t == null || !t.Columns.Contains(column.FieldName))
            {
                return values;
            }
            try
            {
                string others = string.Join(" AND ", ColumnFilters.Where(p => p.Key != column).Select(p => "(" + p.Value + ")")
                    .Concat(activeFilter.Trim().Length > 0 ? new[] { "(" + ToRowFilter(activeFilter) + ")" } : new string[0]));
                DataView v = new DataView(t, others, "", DataViewRowState.CurrentRows);
                HashSet<object> seen = new HashSet<object>();
                foreach (DataRowView rowView in v)
                {
                    object value = rowView[column.FieldName];
                    if (!(value is DBNull) && seen.Add(value))
                    {
                        values.Add(value);
                    }
                }
                values.Sort((a, b) =>
                {
                    try
                    {
                        return a is IComparable && a.GetType() == b.GetType() ? ((IComparable)a).CompareTo(b) : string.CompareOrdinal(a.ToString(), b.ToString());
                    }
                    catch (Exception)
                    {
                        return 0;
                    }
                });
            }
            catch (Exception)
            {
            }
            return values;
        }

        /// <summary>Asks for one condition on the column and filters by it.</summary>
        public void ShowCustomFilterDialog(GridColumn column)
        {
            // The condition comes from GridFilterPopup.AskCondition and gives one condition only.
            // DevExpress's custom filter dialog takes two conditions, joined by And or Or.
            if (column == null)
            {
                return;
            }
            string filter = GridFilterPopup.AskCondition(this, column);
            if (filter != null)
            {
                SetColumnFilter(column, filter);
            }
        }

        #endregion
    }
}
