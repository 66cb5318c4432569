// Replaces DevExpress (the footer of the XtraGrid) for this program: the strip under the rows that
// shows each column's summaries under the column; the right button changes a summary's type.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    internal class GridFooter : Control
    {
        private readonly GridControl owner;
        private bool recalcPosted;

        public GridFooter(GridControl owner)
        {
            this.owner = owner;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            Height = 22;
        }

        private GridView View
        {
            get { return owner.View; }
        }

        internal void ApplyOptions()
        {
            GridView view = View;
            bool show = view != null && view.OptionsView.ShowFooter;
            if (Visible != show)
            {
                Visible = show;
            }
            if (show)
            {
                Font font = view.Appearance.FooterPanel.Font ?? view.Appearance.Row.Font ?? owner.Font;
                int lines = Math.Max(1, view.Columns.ToList().Select(c => c.Summary.Count).DefaultIfEmpty(0).Max());
                int height = lines * (font.Height + 4) + 6;
                if (Height != height)
                {
                    Height = height;
                }
            }
            Invalidate();
        }

        /// <summary>Summaries are recomputed once for a burst of changes.</summary>
        internal void Recalculate()
        {
            if (View == null || recalcPosted)
            {
                return;
            }
            if (!owner.IsHandleCreated)
            {
                return;
            }
            recalcPosted = true;
            owner.BeginInvoke(new Action(() =>
            {
                recalcPosted = false;
                if (View != null)
                {
                    View.CalculateSummaries();
                    ApplyOptions();
                }
            }));
        }

        /// <summary>The shown column above a footer point (control coordinates).</summary>
        internal GridColumn ColumnAt(Point point)
        {
            foreach (KeyValuePair<GridColumn, Rectangle> cell in Cells())
            {
                if (point.X >= cell.Value.Left && point.X < cell.Value.Right)
                {
                    return cell.Key;
                }
            }
            return null;
        }

        /// <summary>Footer cells in footer coordinates, lined up with the shown columns.</summary>
        private IEnumerable<KeyValuePair<GridColumn, Rectangle>> Cells()
        {
            GridBox box = owner.Box;
            foreach (DataGridViewColumn boxColumn in box.Columns)
            {
                if (!boxColumn.Visible || !(boxColumn.Tag is GridColumn))
                {
                    continue;
                }
                Rectangle r = box.GetColumnDisplayRectangle(boxColumn.Index, false);
                if (r.Width > 0)
                {
                    yield return new KeyValuePair<GridColumn, Rectangle>((GridColumn)boxColumn.Tag, new Rectangle(r.Left + box.Left, 0, r.Width, Height));
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            GridView view = View;
            AppearanceObject appearance = view == null ? new AppearanceObject() : view.Appearance.FooterPanel;
            Color back = GridView.Opaque(appearance.BackColor, SystemColors.Control);
            e.Graphics.Clear(back);
            if (view == null)
            {
                return;
            }
            Font font = appearance.Font ?? view.Appearance.Row.Font ?? owner.Font;
            Color fore = GridView.Opaque(appearance.ForeColor, SystemColors.ControlText);
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine;
            foreach (KeyValuePair<GridColumn, Rectangle> cell in Cells())
            {
                GridColumn column = cell.Key;
                HorzAlignment alignment = appearance.TextOptions.HAlignment != HorzAlignment.Default ? appearance.TextOptions.HAlignment : column.AppearanceCell.TextOptions.HAlignment;
                TextFormatFlags align = alignment == HorzAlignment.Far ? TextFormatFlags.Right : alignment == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left;
                int lineHeight = font.Height + 4;
                for (int i = 0; i < column.Summary.Count; i++)
                {
                    string text = GridView.FormatSummary(column.Summary[i]);
                    if (text.Length == 0)
                    {
                        continue;
                    }
                    Rectangle r = new Rectangle(cell.Value.Left + 2, 3 + i * lineHeight, cell.Value.Width - 4, lineHeight - 1);
                    ControlPaint.DrawBorder(e.Graphics, r, SystemColors.ControlDark, ButtonBorderStyle.Solid);
                    TextRenderer.DrawText(e.Graphics, text, font, Rectangle.Inflate(r, -2, 0), fore, flags | align);
                }
            }
        }

        /// <summary>The right button offers the summary types for the column under it.</summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            GridColumn column = ColumnAt(e.Location);
            // Any right click over a column's footer cell opens this menu, and the stub never
            // consults OptionsMenu.EnableFooterMenu. In DevExpress that option must be true for
            // the footer menu to appear.
            if (e.Button != MouseButtons.Right || column == null || View == null)
            {
                return;
            }
            bool numeric = GridView.IsNumeric(column.ColumnType);
            ContextMenuStrip menu = new ContextMenuStrip();
            SummaryItemType current = column.Summary.Count > 0 ? column.Summary[0].SummaryType : SummaryItemType.None;
            string[] names = { "求和", "最小值", "最大值", "计数", "平均值", "无" };
            SummaryItemType[] types = { SummaryItemType.Sum, SummaryItemType.Min, SummaryItemType.Max, SummaryItemType.Count, SummaryItemType.Average, SummaryItemType.None };
            for (int i = 0; i < types.Length; i++)
            {
                SummaryItemType type = types[i];
                ToolStripMenuItem item = new ToolStripMenuItem(names[i], null, (s, a) => SetSummary(column, type));
                item.Checked = type == current;
                item.Enabled = numeric || (type != SummaryItemType.Sum && type != SummaryItemType.Average);
                menu.Items.Add(item);
            }
            menu.Closed += (s, a) => BeginInvoke(new Action(menu.Dispose));
            menu.Show(this, e.Location);
        }

        private void SetSummary(GridColumn column, SummaryItemType type)
        {
            if (column.Summary.Count == 0)
            {
                column.Summary.Add(type, column.FieldName, type == SummaryItemType.Count ? "{0}" : "{0:N2}");
            }
            else
            {
                column.Summary[0].SummaryType = type;
                column.Summary[0].DisplayFormat = type == SummaryItemType.Count ? "{0}" : "{0:N2}";
                View.SummaryChanged();
            }
        }
    }
}
