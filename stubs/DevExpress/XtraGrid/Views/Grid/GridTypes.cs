// Replaces DevExpress (DevExpress.XtraGrid.Views.Grid: options, appearances, event data) for this
// program. Option setters tell the view, which applies them to its DataGridView.
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    /// <summary>
    /// DevExpress also offers a CheckBoxRowSelect mode, which this stub lacks; only row and cell
    /// selection exist here.
    /// </summary>
    public enum GridMultiSelectMode { RowSelect, CellSelect }

    /// <summary>Base of the option groups: a change is passed on to the view.</summary>
    public abstract class GridViewOptionsBase
    {
        internal Action Changed;

        protected void Set<T>(ref T field, T value)
        {
            field = value;
            if (Changed != null)
            {
                Changed();
            }
        }
    }

    public class GridOptionsView : GridViewOptionsBase
    {
        private bool showGroupPanel = true, showIndicator = true, showFooter, columnAutoWidth = true, evenRow, oddRow;
        private DefaultBoolean horzLines = DefaultBoolean.Default, vertLines = DefaultBoolean.Default;

        public bool ShowGroupPanel { get { return showGroupPanel; } set { Set(ref showGroupPanel, value); } }
        public bool ShowIndicator { get { return showIndicator; } set { Set(ref showIndicator, value); } }
        public bool ShowFooter { get { return showFooter; } set { Set(ref showFooter, value); } }
        public bool ColumnAutoWidth { get { return columnAutoWidth; } set { Set(ref columnAutoWidth, value); } }
        public bool EnableAppearanceEvenRow { get { return evenRow; } set { Set(ref evenRow, value); } }
        public bool EnableAppearanceOddRow { get { return oddRow; } set { Set(ref oddRow, value); } }
        public DefaultBoolean ShowHorizontalLines { get { return horzLines; } set { Set(ref horzLines, value); } }
        public DefaultBoolean ShowVerticalLines { get { return vertLines; } set { Set(ref vertLines, value); } }
        /// <summary>
        /// These three properties, like AllowAddRows and AllowDeleteRows below, only store a value
        /// and don't go through Set. A change to them never reaches the view, whereas in DevExpress
        /// such options update the view.
        /// </summary>
        public DefaultBoolean ShowPreviewRowLines { get; set; }
        public WaitAnimationOptions WaitAnimationOptions { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
    }

    public class GridOptionsCustomization : GridViewOptionsBase
    {
        private bool allowSort = true, allowFilter = true, allowColumnMoving = true;

        public bool AllowSort { get { return allowSort; } set { Set(ref allowSort, value); } }
        public bool AllowFilter { get { return allowFilter; } set { Set(ref allowFilter, value); } }
        public bool AllowColumnMoving { get { return allowColumnMoving; } set { Set(ref allowColumnMoving, value); } }
    }

    public class GridOptionsMenu
    {
        public GridOptionsMenu()
        {
            EnableColumnMenu = true;
        }

        public bool EnableColumnMenu { get; set; }
    }

    public class GridOptionsSelection : GridViewOptionsBase
    {
        private bool multiSelect;
        private GridMultiSelectMode mode;

        public GridOptionsSelection()
        {
            EnableAppearanceFocusedCell = true;
        }

        public bool MultiSelect { get { return multiSelect; } set { Set(ref multiSelect, value); } }
        public GridMultiSelectMode MultiSelectMode { get { return mode; } set { Set(ref mode, value); } }
        public bool EnableAppearanceFocusedCell { get; set; }
    }

    public class GridOptionsBehavior : GridViewOptionsBase
    {
        private bool editable = true;

        public bool Editable { get { return editable; } set { Set(ref editable, value); } }
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
        public DefaultBoolean AllowFixedGroups { get; set; }
    }

    public class GridViewAppearances
    {
        public GridViewAppearances()
        {
            Row = new AppearanceObject();
            HeaderPanel = new AppearanceObject();
            FooterPanel = new AppearanceObject();
            EvenRow = new AppearanceObject();
            OddRow = new AppearanceObject();
            FocusedRow = new AppearanceObject();
            HideSelectionRow = new AppearanceObject();
            Empty = new AppearanceObject();
            FixedLine = new AppearanceObject();
            VertLine = new AppearanceObject();
            HorzLine = new AppearanceObject();
        }

        public AppearanceObject Row { get; private set; }
        public AppearanceObject HeaderPanel { get; private set; }
        public AppearanceObject FooterPanel { get; private set; }
        public AppearanceObject EvenRow { get; private set; }
        public AppearanceObject OddRow { get; private set; }
        public AppearanceObject FocusedRow { get; private set; }
        public AppearanceObject HideSelectionRow { get; private set; }
        public AppearanceObject Empty { get; private set; }
        public AppearanceObject FixedLine { get; private set; }
        public AppearanceObject VertLine { get; private set; }
        public AppearanceObject HorzLine { get; private set; }

        internal void OnChanged(EventHandler handler)
        {
            foreach (AppearanceObject a in new[] { Row, HeaderPanel, FooterPanel, EvenRow, OddRow, FocusedRow, HideSelectionRow, Empty, FixedLine, VertLine, HorzLine })
            {
                a.Changed += handler;
            }
        }
    }

    public class GridViewPrintAppearances
    {
        public GridViewPrintAppearances()
        {
            Row = new AppearanceObject();
        }

        public AppearanceObject Row { get; private set; }
    }

    /// <summary>
    /// Only the row handle is added to the mouse data here. DevExpress's RowClickEventArgs also
    /// carries HitInfo and a Handled flag.
    /// </summary>
    public class RowClickEventArgs : MouseEventArgs
    {
        public RowClickEventArgs(MouseEventArgs e, int rowHandle)
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            RowHandle = rowHandle;
        }

        public int RowHandle { get; private set; }
    }

    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

    /// <summary>
    /// DevExpress's RowCellStyleEventArgs also gives the cell's value and state, which this stub
    /// leaves out.
    /// </summary>
    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Column = column;
            Appearance = appearance;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class FilterPopupCheckedListBoxEventArgs : EventArgs
    {
        public FilterPopupCheckedListBoxEventArgs(GridColumn column, RepositoryItemCheckedComboBoxEdit checkedComboBox)
        {
            Column = column;
            CheckedComboBox = checkedComboBox;
        }

        public GridColumn Column { get; private set; }
        public RepositoryItemCheckedComboBoxEdit CheckedComboBox { get; private set; }
    }

    public delegate void FilterPopupCheckedListBoxEventHandler(object sender, FilterPopupCheckedListBoxEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>
    /// Only the row handle and column are filled here. DevExpress's hit info also reports the hit
    /// area, through HitTest, InRow, InColumn and the like.
    /// </summary>
    public class GridHitInfo
    {
        internal GridHitInfo(int rowHandle, GridColumn column)
        {
            RowHandle = rowHandle;
            Column = column;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
    }
}
