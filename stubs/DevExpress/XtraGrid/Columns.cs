// Replaces DevExpress (DevExpress.XtraGrid.Columns) for this program: a grid column and its
// settings; the GridView shows it as a DataGridView column.
using System;
using System.Collections.Generic;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Columns
{
    public enum FixedStyle { None, Left, Right }

    public enum FilterPopupMode { Default, List, CheckedList }

    public class OptionsColumn
    {
        public OptionsColumn()
        {
            AllowEdit = true;
        }

        public bool AllowEdit { get; set; }
    }

    public class OptionsColumnFilter
    {
        public FilterPopupMode FilterPopupMode { get; set; }
    }

    public class GridColumn
    {
        private string caption, name;
        private int width = 75;
        private FixedStyle fixedStyle;
        private RepositoryItem columnEdit;
        internal GridView View;
        /// <summary>Place among the visible columns, -1 when hidden.</summary>
        internal int visibleIndex = -1;

        public GridColumn()
        {
            OptionsColumn = new OptionsColumn();
            OptionsFilter = new OptionsColumnFilter();
            AppearanceCell = new AppearanceObject();
            AppearanceHeader = new AppearanceObject();
            Summary = new GridColumnSummaryItemCollection(this);
        }

        public string FieldName { get; set; }

        public string Name
        {
            get { return name ?? ""; }
            set { name = value; }
        }

        public string Caption
        {
            get { return caption ?? FieldName; }
            set { caption = value; Changed(); }
        }

        public int Width
        {
            get { return width; }
            set { width = value; Changed(); }
        }

        public int VisibleIndex
        {
            get { return visibleIndex; }
            set
            {
                if (View != null)
                {
                    View.SetVisibleIndex(this, value);
                }
                else
                {
                    visibleIndex = value;
                }
            }
        }

        public bool Visible
        {
            get { return visibleIndex >= 0; }
            set
            {
                if (value != Visible)
                {
                    VisibleIndex = value ? int.MaxValue : -1;
                }
            }
        }

        public FixedStyle Fixed
        {
            get { return fixedStyle; }
            set { fixedStyle = value; Changed(); }
        }

        public RepositoryItem ColumnEdit
        {
            get { return columnEdit; }
            set { columnEdit = value; Changed(); }
        }

        /// <summary>The type of the bound DataColumn.</summary>
        public Type ColumnType
        {
            get
            {
                Type type = View == null ? null : View.GetColumnType(FieldName);
                return type ?? typeof(object);
            }
        }

        public OptionsColumn OptionsColumn { get; private set; }
        public OptionsColumnFilter OptionsFilter { get; private set; }
        public AppearanceObject AppearanceCell { get; private set; }
        public AppearanceObject AppearanceHeader { get; private set; }
        public GridColumnSummaryItemCollection Summary { get; private set; }

        internal void Changed()
        {
            if (View != null)
            {
                View.LayoutChanged();
            }
        }

        public override string ToString()
        {
            return Caption;
        }
    }

    /// <summary>The view's columns in creation order; a string index looks up the field name.</summary>
    public class GridColumnCollection
    {
        private readonly List<GridColumn> list = new List<GridColumn>();
        private readonly GridView view;

        internal GridColumnCollection(GridView view)
        {
            this.view = view;
        }

        public int Count { get { return list.Count; } }

        public GridColumn this[int index] { get { return list[index]; } }

        public GridColumn this[string fieldName]
        {
            get { return list.Find(c => c.FieldName == fieldName); }
        }

        public void Clear()
        {
            foreach (GridColumn column in list)
            {
                column.View = null;
            }
            list.Clear();
            view.LayoutChanged();
        }

        internal GridColumn AddField(string fieldName)
        {
            GridColumn column = new GridColumn { FieldName = fieldName, Name = "col" + fieldName };
            column.View = view;
            list.Add(column);
            column.visibleIndex = view.VisibleColumnCount();
            return column;
        }

        internal List<GridColumn> ToList()
        {
            return new List<GridColumn>(list);
        }
    }

    public class GridColumnSummaryItemCollection
    {
        private readonly List<GridSummaryItem> items = new List<GridSummaryItem>();
        private readonly GridColumn column;

        internal GridColumnSummaryItemCollection(GridColumn column)
        {
            this.column = column;
        }

        public int Count { get { return items.Count; } }

        public GridSummaryItem this[int index] { get { return items[index]; } }

        public GridColumnSummaryItem Add(SummaryItemType summaryType, string fieldName, string displayFormat)
        {
            GridColumnSummaryItem item = new GridColumnSummaryItem(summaryType, fieldName, displayFormat);
            items.Add(item);
            if (column.View != null)
            {
                column.View.SummaryChanged();
            }
            return item;
        }

        public void Clear()
        {
            items.Clear();
            if (column.View != null)
            {
                column.View.SummaryChanged();
            }
        }
    }
}

namespace DevExpress.XtraGrid
{
    using DevExpress.Data;

    /// <summary>A footer summary: type, field and String.Format pattern.</summary>
    public class GridSummaryItem
    {
        public GridSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
        {
            SummaryType = summaryType;
            FieldName = fieldName;
            DisplayFormat = displayFormat;
        }

        public SummaryItemType SummaryType { get; set; }
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
        internal object Value;
    }

    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
            : base(summaryType, fieldName, displayFormat)
        {
        }
    }
}
