/*
 * Lets the user edit a grid's column settings (display order, visibility, alignment and fixed
 * side) on a copy of a SubGridView, and writes the final order into that copy on confirm. On load
 * the form styles its own grid from the plug-in config, fills labels and combo items, builds a
 * DataTable from the columns in BindSource, and only then attaches in-cell editors in InitData,
 * which need the bound grid columns. Each edit goes to subGridView first. Most handlers then call
 * BindSource, which re-sorts, renumbers ShowIndex and rebuilds the table. Up/down buttons and row
 * dragging both reorder through ChangeRow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using LorsaTra.Module.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Repository;
using LorsaTra.Properties;

namespace LorsaTra.Module.Grid.ConfigForm
{
    public partial class FrmColumnConfig : Form
    {
        /// <summary>
        /// Working column set that every handler writes to; btnConfirm leaves the final order in
        /// it. A ShowIndex of "-1" keeps a column out of the numbered order.
        /// </summary>
        public SubGridView subGridView;

        /// <summary>
        /// Read only by set_Grid, for the fonts and colors of this form's own grid.
        /// </summary>
        public PlugInConfig pluginConfig;

        /// <summary>
        /// Row handle under the pointer at the last mouse-down. DragDrop and MouseMove use it as
        /// the drag source, and BindSource passes it to MoveBy.
        /// </summary>
        private int FromIndex = 0;//拖动起始行
        /// <summary>
        /// Row handle under the drop point; set and read only inside LyGridControl_DragDrop.
        /// </summary>
        private int ToIndex = 0;//拖动目标行

        /// <summary>
        /// Hit info from the last mouse-down; only its RowHandle is used.
        /// </summary>
        private GridHitInfo downHitInfo = null;
        //拖动容差区
        private Rectangle dragBoxFromMouseDown;

        /// <summary>
        /// Grid data source, replaced on every BindSource call. Its rows follow subGridView.Columns
        /// after sorting, so grid row i and dtSource.Rows[i] name the same column.
        /// </summary>
        DataTable dtSource = new DataTable();
        /// <summary>
        /// Stores the results of Copy() for the sub view and the config, so later edits go to those
        /// returned objects, which are read back through the public fields.
        /// </summary>
        public FrmColumnConfig(PlugInConfig _pluginConfig)
        {
            InitializeComponent();

            this.subGridView = _pluginConfig.SubGridView.Copy();
            this.pluginConfig = _pluginConfig.Copy();

        }

        /// <summary>
        /// Sets localized texts. The order of items added to the two top combo boxes is what their
        /// index-based handlers rely on: alignment 0 Left, 1 Center, 2 Right; fixed 0 Left, 1
        /// Right, 2 None.
        /// </summary>
        private void InitControlText()
        {
            this.Text = Resources.Control_Text_ConfigSet + " [" + this.subGridView.DisplayName + "]";
            this.label1.Text = Resources.Control_Text_ConfigSet_Alignment;
            this.label2.Text = Resources.Control_Text_ConfigSet_Fixed;
            this.btnShowAll.Text = Resources.Control_Text_ConfigSet_ShowAll;
            this.btnShowNone.Text = Resources.Control_Text_ConfigSet_HideAll;
            this.btnConfirm.Text = Resources.Control_Text_Param_Btn4;
            this.btnClose.Text = Resources.Control_Text_Param_Btn5;
            this.comboBoxStyle.Items.Add(Resources.ConfigSet_Alignment_Left);
            this.comboBoxStyle.Items.Add(Resources.ConfigSet_Alignment_Center);
            this.comboBoxStyle.Items.Add(Resources.ConfigSet_Alignment_Right);
            this.cbFiexdAll.Items.Add(Resources.ConfigSet_Fixed_Left);
            this.cbFiexdAll.Items.Add(Resources.ConfigSet_Fixed_Right);
            this.cbFiexdAll.Items.Add(Resources.ConfigSet_Fixed_None);

        }
        //重新展现排序过的列
        private void SortColumnIndex()
        {

            // Columns with ShowIndex "-1" are set aside so they keep "-1" and end up after every
            // numbered column. Example: values "-1","4","1","2" end as "0","1","2" for the former
            // 1, 2, 4, followed by the "-1" column.
            List<Column> ShowIndexNullList = this.subGridView.Columns.Where(i => i.ShowIndex == "-1").ToList();
            // Compares the numbers FuncHelper.getNumber gives for each ShowIndex, with 0 as its
            // second argument. List.Sort is not stable, so columns with equal numbers may come out
            // in either order.
            this.subGridView.Columns.Sort((left, right) => { if (FuncHelper.getNumber(left.ShowIndex, 0) < FuncHelper.getNumber(right.ShowIndex, 0)) { return -1; } if (FuncHelper.getNumber(left.ShowIndex, 0) == FuncHelper.getNumber(right.ShowIndex, 0)) { return 0; } return 1; });
            int num = 0;
            // Renumbers the non "-1" columns 0, 1, 2, … in sorted order, closing gaps and
            // splitting duplicates, so a grid row handle can serve directly as a ShowIndex.
            for (int j = 0; j < this.subGridView.Columns.Count; j++)
            {
                if (this.subGridView.Columns[j].ShowIndex != "-1")
                {
                    this.subGridView.Columns[j].ShowIndex = num.ToString();
                    num++;
                }
            }
            // Removes as many leading entries as there were "-1" columns, relying on the sort to
            // have put them first, then appends those same objects at the end.
            this.subGridView.Columns.RemoveRange(0, ShowIndexNullList.Count());
            foreach (var item in ShowIndexNullList)
            {
                this.subGridView.Columns.Add(item);
            }
        }



        /// <summary>
        /// Configures the grid and its in-place editors. It must run after BindSource, because it
        /// reaches grid columns by position (2 Show, 3 alignment, 4 fixed, the order dtSource
        /// declares them) and by the "Name" and display-name field names.
        /// </summary>
        public void InitData()
        {

            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            RepositoryItemCheckEdit repositoryCheck = new RepositoryItemCheckEdit
            {
                CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Standard
            };
            // Maps the Show cell's stored text to a check state. Null is read as "True", and
            // anything but exactly "False" shows as checked.
            repositoryCheck.QueryCheckStateByValue += delegate(object s, DevExpress.XtraEditors.Controls.QueryCheckStateByValueEventArgs e)
            {
                string sRes = (e.Value != null) ? e.Value.ToString() : "True";
                string name = gridView1.GetRowCellValue(gridView1.FocusedRowHandle, gridView1.Columns["Name"]).ToString();
                
                string state = sRes;
                if (state == null || (state == "True") || !(state == "False"))
                {
                    e.CheckState = CheckState.Checked;
                }
                else
                {
                    e.CheckState = CheckState.Unchecked;
                }
                e.Handled = true;
            };
            this.gridView1.Columns[2].ColumnEdit = repositoryCheck;
            
            // This alignment editor offers Default as item 0, unlike the top combo box; its
            // handler maps choices back by text, not by index.
            RepositoryItemComboBox RstComboBox = new RepositoryItemComboBox();
            RstComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            RstComboBox.Items.Add(Resources.ConfigSet_Alignment_Default);
            RstComboBox.Items.Add(Resources.ConfigSet_Alignment_Left);
            RstComboBox.Items.Add(Resources.ConfigSet_Alignment_Center);
            RstComboBox.Items.Add(Resources.ConfigSet_Alignment_Right);
            gridView1.Columns[3].ColumnEdit = RstComboBox;
            RstComboBox.SelectedIndexChanged += new EventHandler(combobox_SelectedIndexChanged);

            // Item order None, Left, Right differs from cbFiexdAll (Left, Right, None); this
            // editor's handler also matches by text.
            RepositoryItemComboBox RstComboBoxFiexd = new RepositoryItemComboBox();
            RstComboBoxFiexd.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            RstComboBoxFiexd.Items.Add(Resources.ConfigSet_Fixed_None);
            RstComboBoxFiexd.Items.Add(Resources.ConfigSet_Fixed_Left);
            RstComboBoxFiexd.Items.Add(Resources.ConfigSet_Fixed_Right);
            gridView1.Columns[4].ColumnEdit = RstComboBoxFiexd;
            RstComboBoxFiexd.SelectedIndexChanged += new EventHandler(cbFixed_SelectedIndexChanged);
            

            // Name holds the key every handler passes to the subGridView indexer; it is hidden but
            // stays bound.
            gridView1.Columns["Name"].Visible = false;
            gridView1.Columns[Resources.ConfigSet_ColName].OptionsColumn.AllowEdit = false;
        }

        /// <summary>
        /// Rebuilds the grid from subGridView. It sorts and renumbers first, then creates a fresh
        /// five-column table whose rows follow the sorted list. The columns are added without a
        /// type, so they hold strings, and the bool from getBool is stored as "True" or "False".
        /// </summary>
        private void BindSource()
        {

            this.SortColumnIndex();
            this.dtSource = new DataTable();
            this.dtSource.Columns.Add("Name");
            this.dtSource.Columns.Add(Resources.ConfigSet_ColName);
            this.dtSource.Columns.Add(Resources.ConfigSet_Show);
            this.dtSource.Columns.Add(Resources.ConfigSet_Alignment);
            this.dtSource.Columns.Add(Resources.ConfigSet_Fixed);
            string alignment = string.Empty;
            string fixedText = string.Empty;
            foreach (var item in this.subGridView.Columns)
            {
                alignment = string.Empty;
                fixedText = string.Empty;
                // Maps stored codes to localized text: Near to Left, Far to Right, Center and
                // Default to their own names. Any other code leaves the cell empty.
                if (item.Alignment.Equals("Center"))
                {
                    alignment = Resources.ConfigSet_Alignment_Center;
                }
                else if (item.Alignment.Equals("Far"))
                {
                    alignment = Resources.ConfigSet_Alignment_Right;
                }
                else if (item.Alignment.Equals("Near"))
                {
                    alignment = Resources.ConfigSet_Alignment_Left;
                }
                else
                {
                    if (item.Alignment.Equals("Default"))
                    {
                        alignment = Resources.ConfigSet_Alignment_Default;
                    }
                }
                // Fixed codes None, Left and Right map to their texts; any other value leaves the
                // cell empty.
                if (item.Fixed.Equals("None"))
                {
                    fixedText = Resources.ConfigSet_Fixed_None;
                }
                else if (item.Fixed.Equals("Left"))
                {
                    fixedText = Resources.ConfigSet_Fixed_Left;
                }
                else
                {
                    if (item.Fixed.Equals("Right"))
                    {
                        fixedText = Resources.ConfigSet_Fixed_Right;
                    }
                }
                this.dtSource.Rows.Add(new object[] { item.Name, item.DisplayName, FuncHelper.getBool(item.IsShow.ToString()), alignment, fixedText });
            }
            this.gridControl1.DataSource = this.dtSource;
            // Widths are applied again after each rebind.
            this.gridView1.Columns[1].Width = 125;
            this.gridView1.Columns[2].Width = 50;
            // Moves focus by FromIndex rows, the handle of the last mouse-down, which is 0 before
            // any click.
            gridView1.MoveBy(this.FromIndex);
        }

        /// <summary>
        /// DragEventArgs carries screen coordinates, so the drop point is converted to grid client
        /// coordinates before hit-testing. The dragged data is not read; the source row comes from
        /// FromIndex, set at mouse-down.
        /// </summary>
        private void LyGridControl_DragDrop(object sender, DragEventArgs e)
        {
            Point point = this.gridControl1.PointToClient(new Point(e.X, e.Y));
            this.ToIndex = gridView1.CalcHitInfo(point).RowHandle;
            if (e.Effect == DragDropEffects.Move)
            {

                // A negative handle means the press or the drop was not on a data row, so nothing
                // moves.
                if ((this.FromIndex < 0) || (this.ToIndex < 0))
                {
                    return;
                }
                ChangeRow(this.FromIndex, this.ToIndex, this.subGridView);
            }
        }

        private void LyGridControl_DragOver(object sender, DragEventArgs e)
        {
            // Accepting every drag over the grid as Move is what lets the Move check in DragDrop
            // pass.
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Records the source row and a drag-threshold box of SystemInformation.DragSize centered
        /// on the press point. With a 4×4 size and a press at (100, 50), the box covers x 98–101
        /// and y 48–51. A press off any row clears the box, so MouseMove starts no drag.
        /// </summary>
        private void gridview_MouseDown(object sender, MouseEventArgs e)  //载入 鼠标按下时
        {
            downHitInfo = gridView1.CalcHitInfo(new Point(e.X, e.Y));
            FromIndex = downHitInfo.RowHandle;
            if (FromIndex != -1)
            {
                Size dragSize = SystemInformation.DragSize;
                dragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);
            }
            else
            {
                dragBoxFromMouseDown = Rectangle.Empty;
            }
        }
        private void gridview_MouseMove(object sender, MouseEventArgs e)
        {
            // A drag starts only while the left button is held after a press on a row, once the
            // pointer leaves the threshold box, and for a non-negative row handle.
            if (((e.Button & MouseButtons.Left) == MouseButtons.Left) && (dragBoxFromMouseDown != Rectangle.Empty))
            {
                if (!dragBoxFromMouseDown.Contains(e.X, e.Y) && this.FromIndex >= 0)
                {

                    try
                    {
                        // Any exception from starting the drag is swallowed by the empty catch.
                        DoDragDrop(dtSource.Rows[this.FromIndex], DragDropEffects.Move);
                    }
                    catch
                    {

                    }
                }
            }
        }
        /// <summary>
        /// Wires drag-and-drop in code, then runs setup in an order that matters: set_Grid, texts
        /// and combo items, BindSource to create the grid columns, and InitData last because it
        /// needs them.
        /// </summary>
        private void FrmColumnConfig_Load(object sender, EventArgs e)
        {

            this.gridControl1.AllowDrop = true;
            this.gridControl1.DragOver += new DragEventHandler(this.LyGridControl_DragOver);
            this.gridView1.MouseMove += new MouseEventHandler(this.gridview_MouseMove);
            this.gridView1.MouseDown += new MouseEventHandler(this.gridview_MouseDown);
            this.gridControl1.DragDrop += new DragEventHandler(this.LyGridControl_DragDrop);

            set_Grid(gridControl1,gridView1, pluginConfig);
            InitControlText();
            BindSource();
            InitData();
        }

        /// <summary>
        /// Gives each column its row position as ShowIndex, so every column leaves numbered
        /// 0..RowCount-1 in the displayed order, including any with "-1". Example: three numbered
        /// rows and one "-1" row end as 0, 1, 2, 3.
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {

            for (int i = 0; i < this.gridView1.RowCount; i++)
            {
                string name = this.gridView1.GetRowCellValue(i, this.gridView1.Columns["Name"]).ToString();
                this.subGridView[name].ShowIndex = i.ToString();
            }
            // Setting DialogResult closes a form shown with ShowDialog.
            this.DialogResult = DialogResult.OK;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Marks every listed column as shown and rebinds. ShowIndex is untouched, so the order
        /// stays as it is; btnShowNone does the same with "False".
        /// </summary>
        private void btnShowAll_Click(object sender, EventArgs e)
        {

            for (int i = 0; i < this.gridView1.RowCount; i++)
            {
                string name = this.gridView1.GetRowCellValue(i, this.gridView1.Columns["Name"]).ToString();
                this.subGridView[name].IsShow = "True";
            }
            this.BindSource();
        }

        private void btnShowNone_Click(object sender, EventArgs e)
        {

            for (int i = 0; i < this.gridView1.RowCount; i++)
            {
                string name = this.gridView1.GetRowCellValue(i, this.gridView1.Columns["Name"]).ToString();
                this.subGridView[name].IsShow = "False";
            }
            this.BindSource();
        }

        /// <summary>
        /// Swaps the focused row with the one above: ChangeRow moves the upper column down to the
        /// focused position and shifts the focused one up. Example: focus on 2 calls ChangeRow(1,
        /// 2), the former 2 becomes 1, and focus follows it to row 1. Row 0 is skipped.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            int focusedRowHandle = this.gridView1.FocusedRowHandle;
            if (focusedRowHandle != 0)
            {
                this.ChangeRow(focusedRowHandle - 1, focusedRowHandle, this.subGridView);
                this.gridView1.FocusedRowHandle = focusedRowHandle - 1;
            }
        }

        /// <summary>
        /// Moves the column whose ShowIndex is from to position to, and shifts each column in
        /// (from, to] down by one, or in [to, from) up by one, so the indices stay a gapless run.
        /// Example: from 1, to 3 gives the column at 1 index 3, and the columns at 2 and 3 get 1
        /// and 2. Row handles are used directly as ShowIndex values.
        /// </summary>
        private void ChangeRow(int from, int to, SubGridView dt)
        {
            // list gathers the columns to shift before any index is rewritten. If the moved column
            // were given its new index first, it would fall inside the range and be shifted again.
            List<string> list = new List<string>();
            string showIndex = string.Empty;

            try
            {
                // If no column has ShowIndex equal to from or to, as for a row holding a "-1"
                // column, Find returns null and the dereference throws. The empty catch swallows
                // it, and nothing has been written yet.
                showIndex = dt.Columns.Find(i => i.ShowIndex == from.ToString()).ShowIndex;
                string movedName = dt.Columns.Find(i => i.ShowIndex == from.ToString()).Name;
                string targetIndex = dt.Columns.Find(i => i.ShowIndex == to.ToString()).ShowIndex;

                // Every Convert.ToInt32 that can fail runs in this loop, before any write, so a
                // non-numeric ShowIndex leaves every index unchanged.
                foreach (Column column in dt.Columns)
                {
                    int idx = Convert.ToInt32(column.ShowIndex);
                    // When from and to are both at least 0, a "-1" column never falls in either
                    // range.
                    if ((from < to && idx > from && idx <= to) || (from > to && idx >= to && idx < from))
                    {
                        list.Add(column.Name);
                    }
                }
                // Only now does the moved column get the target index; the collected columns then
                // shift by one toward the gap it left.
                dt[movedName].ShowIndex = targetIndex;
                foreach (string name in list)
                {
                    int index = Convert.ToInt32(dt[name].ShowIndex) + (from < to ? -1 : 1);
                    dt[name].ShowIndex = index.ToString();
                }

            }
            catch (Exception)
            {

            }
            finally
            {
                // Rebinds even after a swallowed failure, so the grid is always re-sorted from
                // subGridView.
                BindSource();
            }

        }

        /// <summary>
        /// Swaps the focused row with the one below by moving it to focused+1; the last row is
        /// skipped. If the row below holds a "-1" column, ChangeRow finds no target and nothing
        /// moves, but focus still steps down.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            int focusedRowHandle = this.gridView1.FocusedRowHandle;
            if (focusedRowHandle != (this.gridView1.RowCount - 1))
            {
                this.ChangeRow(focusedRowHandle, focusedRowHandle + 1, this.subGridView);
                this.gridView1.FocusedRowHandle = focusedRowHandle + 1;
            }
        }

        /// <summary>
        /// Applies one alignment to every row by index (0 Near, 1 Center, 2 Far), matching the item
        /// order from InitControlText. Index -1 does nothing, and Default is not offered here.
        /// </summary>
        private void comboBoxStyle_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (comboBoxStyle.SelectedIndex == 0)
            {
                for (int i = 0; i < this.gridView1.RowCount; i++)
                {
                    string name = this.gridView1.GetRowCellValue(i, this.gridView1.Columns["Name"]).ToString();

                    this.subGridView[name].Alignment = "Near";
                }
                this.BindSource();
            }
            else if (comboBoxStyle.SelectedIndex == 1)
            {
                for (int j = 0; j < this.gridView1.RowCount; j++)
                {
                    string name = this.gridView1.GetRowCellValue(j, this.gridView1.Columns["Name"]).ToString();
                    this.subGridView[name].Alignment = "Center";
                }
                this.BindSource();
            }
            else if (comboBoxStyle.SelectedIndex == 2)
            {
                for (int k = 0; k < this.gridView1.RowCount; k++)
                {
                    string name = this.gridView1.GetRowCellValue(k, this.gridView1.Columns["Name"]).ToString();
                    this.subGridView[name].Alignment = "Far";
                }
                this.BindSource();
            }
        }

        /// <summary>
        /// Handles the in-cell alignment editor for the focused row, which is the row being edited;
        /// sender is the in-place ComboBoxEdit. Choosing Default matches no branch, so the stored
        /// code stays as it was. No rebind happens here, so the cell keeps the chosen text.
        /// </summary>
        private void combobox_SelectedIndexChanged(object sender, EventArgs e)
        {

            string name = this.gridView1.GetRowCellValue(this.gridView1.FocusedRowHandle, this.gridView1.Columns["Name"]).ToString();
            string chosen = ((DevExpress.XtraEditors.ComboBoxEdit)sender).SelectedItem.ToString();

            if (chosen.Equals(Resources.ConfigSet_Alignment_Center))
            {
                this.subGridView[name].Alignment = "Center";
            }
            else if (chosen.Equals(Resources.ConfigSet_Alignment_Left))
            {
                this.subGridView[name].Alignment = "Near";
            }
            else if (chosen.Equals(Resources.ConfigSet_Alignment_Right))
            {
                this.subGridView[name].Alignment = "Far";
            }

        }

        /// <summary>
        /// Same pattern for the fixed side: each of the three choices maps back to None, Left or
        /// Right by text, without a rebind.
        /// </summary>
        private void cbFixed_SelectedIndexChanged(object sender, EventArgs e)
        {

            string name = this.gridView1.GetRowCellValue(this.gridView1.FocusedRowHandle, this.gridView1.Columns["Name"]).ToString();
            string chosen = ((DevExpress.XtraEditors.ComboBoxEdit)sender).SelectedItem.ToString();
            if (chosen.Equals(Resources.ConfigSet_Fixed_None))
            {
                this.subGridView[name].Fixed = "None";
            }
            else if (chosen.Equals(Resources.ConfigSet_Fixed_Left))
            {
                this.subGridView[name].Fixed = "Left";
            }
            else if (chosen.Equals(Resources.ConfigSet_Fixed_Right))
            {
                this.subGridView[name].Fixed = "Right";
            }

        }

        /// <summary>
        /// Index 0 Left, 1 Right, 2 None, matching the cbFiexdAll item order; every row is updated,
        /// then the grid is rebound.
        /// </summary>
        private void cbFiexdAll_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (cbFiexdAll.SelectedIndex == 2)
            {
                for (int i = 0; i < this.gridView1.RowCount; i++)
                {
                    string name = this.gridView1.GetRowCellValue(i, this.gridView1.Columns["Name"]).ToString();
                    this.subGridView[name].Fixed = "None";
                }
                this.BindSource();
            }
            else if (cbFiexdAll.SelectedIndex == 0)
            {
                for (int j = 0; j < this.gridView1.RowCount; j++)
                {
                    string name = this.gridView1.GetRowCellValue(j, this.gridView1.Columns["Name"]).ToString();
                    this.subGridView[name].Fixed = "Left";
                }
                this.BindSource();
            }
            else if (cbFiexdAll.SelectedIndex == 1)
            {
                for (int k = 0; k < this.gridView1.RowCount; k++)
                {
                    string name = this.gridView1.GetRowCellValue(k, this.gridView1.Columns["Name"]).ToString();
                    this.subGridView[name].Fixed = "Right";

                }
                this.BindSource();
            }

        }

        /// <summary>
        /// Only the Show column is synced here. Alignment and fixed changes reach subGridView
        /// through their editors' SelectedIndexChanged handlers. The new cell value is stored in
        /// IsShow as text.
        /// </summary>
        private void gridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName == Resources.ConfigSet_Show)
            {
                string name = this.gridView1.GetRowCellValue(e.RowHandle, this.gridView1.Columns["Name"]).ToString();
                var sw= this.subGridView[name];
                sw.IsShow = e.Value.ToString();
            }
        }

        /// <summary>
        /// 设置Grid显示样式
        /// </summary>
        /// <param name="gControl"></param>
        /// <param name="gView"></param>
        public void set_Grid(DevExpress.XtraGrid.GridControl gControl, DevExpress.XtraGrid.Views.Grid.GridView gView, PlugInConfig pluginConfig)
        {

            gView.OptionsMenu.EnableColumnMenu = false;   //是否显示列菜单

            // Row and header fonts and colors come from the config copy's SubGridView content and
            // header styles. Resources.FontSize is passed with each stored font value, and
            // Color.Black with each stored color.
            gView.Appearance.Row.Font =
                FuncHelper.getFont(
                pluginConfig.SubGridView.ContentStyle.FontName,
                pluginConfig.SubGridView.ContentStyle.FontSize,
                Resources.FontSize,
                pluginConfig.SubGridView.ContentStyle.IsBold,
                pluginConfig.SubGridView.ContentStyle.IsItalic,
                pluginConfig.SubGridView.ContentStyle.IsStriteout,
                pluginConfig.SubGridView.ContentStyle.IsUnderline);
            gView.Appearance.Row.ForeColor = FuncHelper.getColor(pluginConfig.SubGridView.ContentStyle.ForeColor, Color.Black);

            gView.Appearance.HeaderPanel.Font =
                FuncHelper.getFont(
                pluginConfig.SubGridView.HeaderStyle.FontName,
                pluginConfig.SubGridView.HeaderStyle.FontSize,
                Resources.FontSize,
                pluginConfig.SubGridView.HeaderStyle.IsBold,
                pluginConfig.SubGridView.HeaderStyle.IsItalic,
                pluginConfig.SubGridView.HeaderStyle.IsStriteout,
                pluginConfig.SubGridView.HeaderStyle.IsUnderline);
            gView.Appearance.HeaderPanel.ForeColor = FuncHelper.getColor(pluginConfig.SubGridView.HeaderStyle.ForeColor, Color.Black);
        }
    }



}
