// Replaces DevExpress (the column filter popup and custom filter dialog of the XtraGrid) for this
// program: a checked list of "(Select All)", the items the ShowFilterPopupCheckedListBox handler
// inserted, then the column's distinct values; checking values filters the view.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base.CheckedColumnFilterPopup;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    internal class GridFilterPopup : IPopupControl
    {
        private const string SelectAll = "(Select All)";

        private readonly FilterCheckedPopupContainerForm form = new FilterCheckedPopupContainerForm();

        public Control PopupWindow
        {
            get { return form; }
        }

        internal static void Show(GridView view, GridColumn column, Rectangle headerScreenBounds)
        {
            // A new editor for every opening, so Popup handlers attached last time are gone.
            RepositoryItemCheckedComboBoxEdit edit = new RepositoryItemCheckedComboBoxEdit();
            List<object> values = view.DistinctValues(column);
            object[] current;
            view.CheckedValues.TryGetValue(column, out current);
            HashSet<CheckedListBoxItem> valueItems = new HashSet<CheckedListBoxItem>();
            foreach (object value in values)
            {
                CheckedListBoxItem item = new CheckedListBoxItem(value);
                if (current != null && Array.IndexOf(current, value) >= 0)
                {
                    item.CheckState = CheckState.Checked;
                }
                valueItems.Add(item);
                edit.Items.Add(item);
            }
            view.RaiseShowFilterPopupCheckedListBox(column, edit);

            GridFilterPopup popup = new GridFilterPopup();
            FilterCheckedPopupContainerForm form = popup.form;
            Size size = new Size(Math.Max(200, edit.PopupFormMinSize.Width), Math.Max(220, edit.PopupFormMinSize.Height));
            form.Size = size;
            CheckedListBoxControl list = new CheckedListBoxControl();
            list.Dock = DockStyle.Fill;
            list.IntegralHeight = false;
            list.Font = view.GridControl.Box.DefaultCellStyle.Font;
            list.Items.Add(SelectAll);
            for (int i = 0; i < edit.Items.Count; i++)
            {
                CheckedListBoxItem item = edit.Items[i];
                CheckState state = item.CheckState;
                list.Items.Add(item);
                item.CheckState = state;
            }
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            Button ok = new Button { Text = "确定", Width = 70, Top = 3, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            Button cancel = new Button { Text = "取消", Width = 70, Top = 3, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            ok.Left = size.Width - 150;
            cancel.Left = size.Width - 76;
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            form.Controls.Add(list);
            form.Controls.Add(buttons);

            bool settingAll = false;
            list.ItemCheck += (s, e) =>
            {
                if (e.Index == 0 && !settingAll)
                {
                    settingAll = true;
                    for (int i = 1; i < list.Items.Count; i++)
                    {
                        if (valueItems.Contains(list.Items[i]))
                        {
                            list.Items[i].CheckState = e.NewValue;
                        }
                    }
                    settingAll = false;
                }
            };

            // The previous list is disposed here rather than when it closes, because the dialog
            // closes it from inside its own mouse handler.
            if (view.FilterDropDown != null)
            {
                view.FilterDropDown.Dispose();
            }
            ToolStripDropDown dropDown = new ToolStripDropDown();
            view.FilterDropDown = dropDown;
            dropDown.Padding = Padding.Empty;
            ToolStripControlHost host = new ToolStripControlHost(form) { Padding = Padding.Empty, Margin = Padding.Empty, AutoSize = false, Size = size };
            dropDown.Items.Add(host);
            ok.Click += (s, e) =>
            {
                object[] chosen = Enumerable.Range(1, list.Items.Count - 1).Select(i => list.Items[i])
                    .Where(item => valueItems.Contains(item) && item.CheckState == CheckState.Checked).Select(item => item.Value).ToArray();
                dropDown.Close();
                bool all = chosen.Length == 0 || chosen.Length == valueItems.Count;
                view.SetColumnFilter(column, all ? null : InFilter(column, chosen));
                if (!all)
                {
                    view.CheckedValues[column] = chosen;
                }
            };
            cancel.Click += (s, e) => dropDown.Close();
            dropDown.Show(new Point(headerScreenBounds.Left, headerScreenBounds.Bottom));
            edit.RaisePopup(popup);
        }

        private static string InFilter(GridColumn column, IEnumerable<object> values)
        {
            return GridView.FieldRef(column.FieldName) + " IN (" + string.Join(", ", values.Select(GridView.Literal)) + ")";
        }

        /// <summary>A dialog for one condition on a column; returns the filter, or null if cancelled.</summary>
        internal static string AskCondition(GridView view, GridColumn column)
        {
            // The dialog takes the place of an open value list.
            if (view.FilterDropDown != null && !view.FilterDropDown.IsDisposed)
            {
                view.FilterDropDown.Close();
            }
            // Offers a single condition from eight operators, unlike the DevExpress custom filter
            // dialog, which takes two conditions joined by And or Or.
            string[] names = { "等于", "不等于", "大于", "大于或等于", "小于", "小于或等于", "包含", "开头是" };
            string[] operators = { "=", "<>", ">", ">=", "<", "<=", "LIKE '*{0}*'", "LIKE '{0}*'" };
            using (Form dialog = new Form())
            {
                dialog.Text = "自定义筛选 - " + column.Caption;
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.MinimizeBox = dialog.MaximizeBox = dialog.ShowInTaskbar = false;
                dialog.ClientSize = new Size(360, 90);
                ComboBox operation = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Left = 10, Top = 12, Width = 110 };
                operation.Items.AddRange(names);
                operation.SelectedIndex = 0;
                ComboBox value = new ComboBox { Left = 130, Top = 12, Width = 220 };
                value.Items.AddRange(view.DistinctValues(column).Select(v => (object)v.ToString()).ToArray());
                Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Left = 190, Top = 52, Width = 75 };
                Button cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Left = 275, Top = 52, Width = 75 };
                dialog.Controls.AddRange(new Control[] { operation, value, ok, cancel });
                dialog.ActiveControl = value;
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;
                if (dialog.ShowDialog(view.GridControl == null ? null : view.GridControl.FindForm()) != DialogResult.OK)
                {
                    return null;
                }
                if (value.Text.Length == 0)
                {
                    return "";
                }
                string field = GridView.FieldRef(column.FieldName);
                string op = operators[operation.SelectedIndex];
                if (op.StartsWith("LIKE"))
                {
                    string pattern = value.Text.Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]").Replace("'", "''");
                    return "CONVERT(" + field + ", 'System.String') " + string.Format(op, pattern);
                }
                object typed = value.Text;
                Type type = column.ColumnType;
                try
                {
                    if (type != typeof(object) && type != typeof(string))
                    {
                        typed = Convert.ChangeType(value.Text, type);
                    }
                }
                catch (Exception)
                {
                }
                return field + " " + op + " " + GridView.Literal(typed);
            }
        }
    }
}
