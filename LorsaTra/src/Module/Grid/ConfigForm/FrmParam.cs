/*
 * Lets the user edit a copy of a SubGridView's parameter columns: fixed numeric values per account
 * on the first tab, and formula columns on the second. On load, dtSource is built from the
 * ColumnType "1" columns with one row per investor, and dtComputeSource is built from the
 * ColumnType "2" columns. Both are bound to their grids. Cell edits are written straight back into
 * the copy. The add and edit dialogs (FrmParamItemAdd, FrmExpertParam) receive this form, and
 * after they return OK the affected tables are rebuilt from subGridView. A parameter or formula
 * cannot be deleted while any formula's expression is reported as using it, and a formula also
 * cannot be deleted while it has alarms.
 */
namespace LorsaTra.Module.Grid.ConfigForm
{
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using LorsaTra.Trade;
    using LorsaTra.Properties;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using LorsaTra;

    public class FrmParam : Form
    {
        /// <summary>
        /// The working copy of the grid definition that every handler reads and changes. It is
        /// public, and the child dialogs are given this form; after they return OK the tables are
        /// rebuilt from this object.
        /// </summary>
        public SubGridView subGridView;
        /// <summary>
        /// Table bound to gcControl, with Account, AccountName and one double column per fixed
        /// parameter. InitConstColumns replaces it each time the parameter list changes.
        /// </summary>
        private System.Data.DataTable dtSource;
        /// <summary>
        /// Table bound to gcExpert, with three untyped columns and one row per formula column.
        /// InitComputeColumns replaces it.
        /// </summary>
        private System.Data.DataTable dtComputeSource;
        /// <summary>
        /// The bracket pair that wraps a parameter name inside formula text, as in the "[name]"
        /// strings the delete handlers search for.
        /// </summary>
        public char[] ysf = new char[] { '[', ']' };

        /// <summary>
        /// Investors keyed by account. The keys decide which rows exist, and InvestorName fills the
        /// AccountName column.
        /// </summary>
        public Dictionary<string, CThostFtdcInvestorField> investors;

        /// <summary>
        /// Designer container, disposed in Dispose. InitializeComponent here does not assign it, so
        /// it stays null.
        /// </summary>
        private IContainer components = null;
        private System.Windows.Forms.TabControl tbcFundsParam;
        private System.Windows.Forms.TabPage tpBasic;
        private System.Windows.Forms.TabPage tpExpert;
        private SimpleButton simplebAdd;
        private GridControl gcControl;
        private GridView lyGrid;
        private SimpleButton simplebUse;
        private SimpleButton simplebCancel;
        private GridControl gcExpert;
        private GridView lyExpert;
        private SimpleButton simplebUpdateExpert;
        private SimpleButton simplebAddExpert;
        private SimpleButton simplebDeleteExpert;
        private SimpleButton simplebDelete;
        private SimpleButton simplebUpdateItem;
        private System.Windows.Forms.Label lblTip;

        /// <summary>
        /// Both arguments must be non-null: the first is read in InitConstRows and Copy is called
        /// on the second.
        /// </summary>
        public FrmParam(Dictionary<string, CThostFtdcInvestorField> _investors, SubGridView _subGridView)
        {
            InitializeComponent();
            this.investors = _investors;
            // The dialog edits the object returned by Copy(), not _subGridView itself; every
            // change below is made on this.subGridView.
            this.subGridView = _subGridView.Copy();
        }

        /// <summary>
        /// SetThisGrid runs before any binding so the view options are in place when columns are
        /// generated. The formula table is built after the parameter table and does not depend on
        /// it.
        /// </summary>
        private void FundsParam_Load(object sender, System.EventArgs e)
        {
            SetThisGrid();
            InitControlText();      //初始化界面
            // InitConstColumns must run first: it rebuilds dtSource with the current parameter
            // columns, and InitConstRows fills rows in that same column order.
            InitConstRows(InitConstColumns());       //初始化不变列
            InitComputeColumns();   //初始化计算列
            InitComputeRows();      //初始化计算行
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitControlText()
        {
            this.Text = Resources.Control_Text_Param + " [" + subGridView.DisplayName + "]";
            // Index 0 is tpBasic and index 1 is tpExpert, the order in which InitializeComponent
            // adds them to the tab control.
            this.tbcFundsParam.TabPages[0].Text = Resources.Control_Text_Param_Tab1;
            this.tbcFundsParam.TabPages[1].Text = Resources.Control_Text_Param_Tab2;

            // The label starts with a general tip. tbcFundsParam_SelectedIndexChanged replaces it
            // with a tab-specific tip only when the tab is switched.
            this.lblTip.Text = Resources.Control_Text_Param_Lbl1;

            this.simplebAdd.Text = Resources.Control_Text_Param_Btn1;
            this.simplebUpdateItem.Text = Resources.Control_Text_Param_Btn2;
            this.simplebDelete.Text = Resources.Control_Text_Param_Btn3;
            this.simplebUse.Text = Resources.Control_Text_Param_Btn4;
            this.simplebCancel.Text = Resources.Control_Text_Param_Btn5;

            // The formula tab's buttons reuse the same three resource captions as the parameter
            // tab's buttons.
            this.simplebAddExpert.Text = Resources.Control_Text_Param_Btn1;
            this.simplebUpdateExpert.Text = Resources.Control_Text_Param_Btn2;
            this.simplebDeleteExpert.Text = Resources.Control_Text_Param_Btn3;
        }

        /// <summary>
        /// 设置控件格式
        /// </summary>
        private void SetThisGrid()
        {
            lyGrid.OptionsView.ShowGroupPanel = false;
            // Load runs after InitializeComponent, so this overrides the designer's AllowSort =
            // false on lyGrid.
            lyGrid.OptionsCustomization.AllowSort = true;
            lyGrid.OptionsMenu.EnableColumnMenu = false;
            lyGrid.OptionsCustomization.AllowColumnMoving = false;
            // Cell multi-select lets a right-click on a header select a whole column. Delete and
            // Edit look for exactly such a column.
            lyGrid.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
            lyGrid.OptionsSelection.MultiSelect = true;
            lyGrid.OptionsSelection.EnableAppearanceFocusedCell = true;
            //设置焦点框
            lyGrid.FocusRectStyle = DrawFocusRectStyle.RowFocus;

            // The formula grid keeps a fixed row order and column layout, and its rows are picked
            // by row selection, not by cell selection.
            this.lyExpert.OptionsView.ShowGroupPanel = false;
            this.lyExpert.OptionsCustomization.AllowSort = false;
            this.lyExpert.OptionsMenu.EnableColumnMenu = false;
            this.lyExpert.OptionsCustomization.AllowColumnMoving = false;
            // Formula rows are read-only here and change only through FrmExpertParam.
            this.lyExpert.OptionsBehavior.Editable = false;
            this.lyExpert.FocusRectStyle = DrawFocusRectStyle.None;
            this.lyExpert.OptionsSelection.EnableAppearanceFocusedCell = false;
        }

        /// <summary>
        /// 初始化基本参数列
        /// </summary>
        /// <returns></returns>
        private List<string> InitConstColumns()
        {
            // A new table is created rather than cleared so that columns of deleted parameters
            // disappear. For example, columns A (type 1), F (type 2) and B (type 1) give Account,
            // AccountName, A, B and return [A, B].
            dtSource = new System.Data.DataTable();
            dtSource.Columns.Add("Account", typeof(string));
            dtSource.Columns.Add("AccountName", typeof(string));

            // ColumnType "1" marks fixed parameter columns and "2" marks formula columns; each
            // gets a double column after Account and AccountName.
            List<Column> constSubGridViewSourcelist = subGridView.Columns.Where(i => i.ColumnType == "1").ToList<Column>();        //不变列

            List<string> columnName = new List<string>();

            foreach (Column col in constSubGridViewSourcelist)
            {
                dtSource.Columns.Add(col.Name, typeof(double));
                columnName.Add(col.Name);
            }

            return columnName;
        }

        /// <summary>
        /// 初始化基本参数行
        /// </summary>
        private void InitConstRows(List<string> customColumn)
        {
            dtSource.Rows.Clear();
            //清除旧列
            lyGrid.Columns.Clear();

            // Each investor key gives one row. With no investors the grid has headers but no rows.
            foreach (string acc in investors.Keys)
            {
                DataRow dr = dtSource.NewRow();
                // The value order must match dtSource's columns: Account, AccountName, then
                // customColumn in the order InitConstColumns added them.
                ArrayList _arrValue = new ArrayList() { acc, investors[acc].InvestorName };
                for (int i = 0; i < customColumn.Count; i++)
                {
                    // The indexer finds the parameter column by name, and ColumnValue[acc] returns
                    // that account's entry, or null when there is none.
                    ConstField cf = subGridView[customColumn[i]].ColumnValue[acc];
                    // An account with no stored value for this parameter shows as 0.
                    _arrValue.Add(cf == null ? "0" : cf.FieldValue);
                }
                dr.ItemArray = _arrValue.ToArray();
                dtSource.Rows.Add(dr);
            }

            gcControl.DataSource = dtSource;
            this.lyGrid.Columns["Account"].Caption = Resources.Const_Col_Account;
            // Only the parameter columns stay editable. The Account cell is what
            // lyGrid_CellValueChanged reads to find the target account.
            this.lyGrid.Columns["Account"].OptionsColumn.AllowEdit = false;
            this.lyGrid.Columns["AccountName"].Caption = Resources.Const_Col_AccountName;
            this.lyGrid.Columns["AccountName"].OptionsColumn.AllowEdit = false;

            for (int i = 0; i < customColumn.Count; i++)
            {
                // The grid column's Name is set to the parameter name. CellValueChanged, Delete,
                // Edit and header double-click all look the parameter up by Column.Name.
                this.lyGrid.Columns[customColumn[i]].Name = subGridView[customColumn[i]].Name;
                this.lyGrid.Columns[customColumn[i]].Caption = subGridView[customColumn[i]].DisplayName;
                this.lyGrid.Columns[customColumn[i]].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                this.lyGrid.Columns[customColumn[i]].AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            }
        }

        /// <summary>
        /// 初始化参数方程列
        /// </summary>
        private void InitComputeColumns()
        {
            //初始化计算列
            dtComputeSource = new System.Data.DataTable();
            dtComputeSource.Columns.Add("ColName");
            dtComputeSource.Columns.Add("ColDisplayName");
            dtComputeSource.Columns.Add("ColValue");
        }

        /// <summary>
        /// 初始化参数方程行
        /// </summary>
        private void InitComputeRows()
        {
            // Each call replaces the table, so earlier rows are discarded rather than appended to.
            InitComputeColumns();
            this.lyExpert.Columns.Clear();      //清除旧列

            List<Column> computeColumn = this.subGridView.Columns.Where(i => i.ColumnType == "2").ToList<Column>();

            // If one formula fails, the loop stops there. Rows already added stay bound and the
            // error goes only to the console.
            try
            {
                for (int i = 0; i < computeColumn.Count; i++)
                {
                    // The grid shows DisplayComputeField, while the delete checks search
                    // ComputeField. The two texts of one formula can therefore differ.
                    dtComputeSource.Rows.Add(new object[] { computeColumn[i].Name, computeColumn[i].DisplayName, computeColumn[i].ColumnValue.DisplayComputeField });
                }
            }
            catch (Exception ie)
            {
                Console.WriteLine(ie.ToString());
            }

            this.gcExpert.DataSource = dtComputeSource;
            this.lyExpert.Columns["ColDisplayName"].Caption = Resources.Compute_Col_ColName;
            // ColName stays in the table although hidden; Edit and Delete read it as the key into
            // subGridView.
            this.lyExpert.Columns["ColName"].Visible = false;
            this.lyExpert.Columns["ColValue"].Caption = Resources.Compute_Col_ColValue;
        }
        
        /// <summary>
        /// 当修改单元格的值时,更新界面的对象
        /// </summary>
        private void lyGrid_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // The account is read from the edited row's own Account cell, so the match still holds
            // after the user sorts the grid.
            string acc = this.lyGrid.GetRowCellValue(e.RowHandle, "Account").ToString();
            // The edited cell is written back as text into the parameter's entry for that account,
            // which is made first for an account that has none yet.
            ConstField cf = subGridView[e.Column.Name].ColumnValue[acc];
            if (cf == null)
            {
                // The new entry's AccountName is set to the account key acc, not to the investor's
                // display name.
                cf = new ConstField { AccountName = acc };
                subGridView[e.Column.Name].ColumnValue.ConstFields.Add(cf);
            }
            // e.Value is the new cell value. A double such as 2.5 is stored as the text "2.5", the
            // same form InitConstRows reads back.
            cf.FieldValue = Convert.ToString(e.Value);
        }

        /// <summary>
        /// 添加固定列
        /// </summary>
        private void simplebAdd_Click(object sender, System.EventArgs e)
        {
            // An empty name asks the dialog for a new parameter. After OK only the parameter table
            // is rebuilt, because a new parameter cannot yet appear in any formula.
            FrmParamItemAdd frm = new FrmParamItemAdd(this, string.Empty);

            if (frm.ShowDialog() == DialogResult.OK)
            {
                InitConstRows(InitConstColumns());
            }
        }

        /// <summary>
        /// 删除固定列
        /// </summary>
        private void simplebDelete_Click(object sender, System.EventArgs e)
        {
            bool isDel = false;
            string columnName = string.Empty;
            // A column counts as chosen only when its selected cells equal the row count. If
            // several qualify, the last in column order is used. With zero rows every parameter
            // column matches, so the last one is picked.
            for (int i = 0; i < this.lyGrid.Columns.Count; i++)
            {
                if (lyGrid.Columns[i].FieldName != "Account" && lyGrid.Columns[i].FieldName != "AccountName")
                {
                    // The full cell selection is fetched for each candidate column and filtered to
                    // cells whose column has the same Name.
                    GridCell[] gcs = lyGrid.GetSelectedCells();
                    int count = gcs.Where(j => j.Column.Name == lyGrid.Columns[i].Name).Count();
                    if (count == this.lyGrid.RowCount)
                    {
                        isDel = true;
                        columnName = this.lyGrid.Columns[i].Name;
                    }
                }
            }

            if (!isDel)
            {
                MessageBox.Show(Resources.Tip_Prarm_Const_DCol, Resources.System_Tip, MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            else
            {
                bool isRight = true;
                // rName starts as "(", and comparing against "(" tells whether a name has been
                // added yet. Two blocking formulas A and B give "(A、B)".
                string rName = "(";
                // The whole name-to-expression map is passed with each expression, so the helper
                // can look beyond the single expression it is given. Duplicate formula names would
                // make ToDictionary throw.
                Dictionary<string, string> computeExpressions = subGridView.Columns.Where(i => i.ColumnType == "2").ToDictionary(i => i.Name, i => i.ColumnValue.ComputeField);     //获取所有方程表达式

                foreach (string key in computeExpressions.Keys)
                {
                    // A true result counts as a use of [columnName]. Every formula reporting one
                    // is listed and the delete is refused.
                    bool isReplace = StrOperation.RepToValueParam(computeExpressions[key], computeExpressions, "[" + columnName + "]");
                    if (isReplace)
                    {
                        isRight = false;
                        if (rName != "(")
                        {
                            rName += "、";
                        }
                        // Formulas are named to the user by DisplayName, even though they are
                        // keyed by Name.
                        rName += subGridView[key].DisplayName;
                    }
                }

                rName += ")";

                if (!isRight)
                {
                    // The message lists every formula that blocked the delete, for example
                    // "(A、B)", and nothing is changed.
                    MessageBox.Show(Resources.Tip_Prarm_Const_NotDCol_Yy + rName, Resources.System_Tip, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The confirmation shows the parameter's DisplayName in brackets. Answering No
                // leaves everything as it was.
                if (MessageBox.Show(Resources.Tip_Prarm_Const_Del_YesNo + " [" + subGridView[columnName].DisplayName + "]?", Resources.System_Tip, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Removal happens only after the usage check passes and the user confirms.
                    subGridView.Columns.Remove(subGridView[columnName]);
                    // The formula table is not rebuilt here, since the check above ensured no
                    // formula used the removed parameter.
                    InitConstRows(InitConstColumns());
                }
            }
        }

        /// <summary>
        /// 点击按钮--使用
        /// </summary>
        private void simplebUse_Click(object sender, System.EventArgs e)
        {
            // This only closes the dialog with OK; the edits are already in subGridView.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 点击按钮--取消
        /// </summary>
        private void simplebCancel_Click(object sender, System.EventArgs e)
        {
            // The caller's own SubGridView is unchanged, because every edit in this dialog went to
            // the copy.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 添加计算方程列
        /// </summary>
        private void simplebAddExpert_Click(object sender, System.EventArgs e)
        {
            // An empty name opens the formula dialog in create mode. Only the formula table is
            // rebuilt afterwards.
            FrmExpertParam frm = new FrmExpertParam(this, string.Empty);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                InitComputeRows();
            }
        }

        /// <summary>
        /// 修改计算方程列
        /// </summary>
        private void simplebUpdateExpert_Click(object sender, System.EventArgs e)
        {
            // SelectedRowsCount is 0 when no row is selected, and then the click does nothing,
            // with no message.
            if (this.lyExpert.SelectedRowsCount > 0)
            {
                // Only the first selected row is edited.
                FrmExpertParam frm = new FrmExpertParam(this, this.lyExpert.GetRowCellValue(this.lyExpert.GetSelectedRows()[0], "ColName").ToString());
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    InitComputeRows();
                }
            }
        }

        /// <summary>
        /// 删除计算方程列
        /// </summary>
        private void simplebDeleteExpert_Click(object sender, System.EventArgs e)
        {
            // Unlike the edit button, a click with no selection shows a prompt (the else branch at
            // the end).
            if (this.lyExpert.GetSelectedRows().Count() > 0)
            {
                // The hidden ColName is the key into subGridView, while ColDisplayName is used
                // only in the confirmation text.
                string columnName = this.lyExpert.GetRowCellValue(this.lyExpert.GetSelectedRows()[0], "ColName").ToString();
                string columnDName = this.lyExpert.GetRowCellValue(this.lyExpert.GetSelectedRows()[0], "ColDisplayName").ToString();
                bool isRight = true;
                string rName = "(";
                // The formula being deleted is checked too, alongside every other formula.
                Dictionary<string, string> computeExpressions = subGridView.Columns.Where(i => i.ColumnType == "2").ToDictionary(i => i.Name, i => i.ColumnValue.ComputeField);     //获取所有方程表达式

                foreach (string key in computeExpressions.Keys)
                {
                    // The search text is "[" + name + "]", for example "[F1]" for a formula named
                    // F1.
                    bool isReplace = StrOperation.RepToValueParam(computeExpressions[key], computeExpressions, "[" + columnName + "]");
                    if (isReplace)
                    {
                        isRight = false;
                        if (rName != "(")
                        {
                            rName += "、";
                        }
                        rName += subGridView[key].DisplayName;
                    }
                }

                rName += ")";

                if (!isRight)
                {
                    MessageBox.Show(Resources.Tip_Prarm_Const_NotDCol_Yy + rName, Resources.System_Tip, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Alarms are checked after formula usage, so a formula blocked for both reasons
                // reports only the formula usage.
                if (subGridView[columnName].Alarm.Count > 0)       //已经拥有预警
                {
                    MessageBox.Show(Resources.Tip_Prarm_Const_NoDel_Alarm, Resources.System_Tip, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (MessageBox.Show(Resources.Tip_Prarm_Const_Del_YesNo + " [" + columnDName + "]?", Resources.System_Tip, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The formula is removed from the copy, and its row disappears when
                    // InitComputeRows rebuilds the table.
                    subGridView.Columns.Remove(subGridView[columnName]);
                    InitComputeRows();
                }
            }
            else
            {
                MessageBox.Show(Resources.Tip_Prarm_Const_PSCol, Resources.System_Tip, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
         
        }

        /// <summary>
        /// 选中列(双击-修改;右键-全选;其他-不触发任何事件)
        /// </summary>
        private void lyGrid_MouseDown(object sender, MouseEventArgs e)
        {
            // Hit testing is done on the view, so the point is the mouse position inside the grid
            // control.
            Point point = new Point(e.X, e.Y);
            GridHitInfo hInfo = lyGrid.CalcHitInfo(point);
            // A negative row handle means the pointer is not on a data row, such as on a column
            // header. Clicks on cells fall through untouched.
            if (hInfo != null && hInfo.Column != null && hInfo.RowHandle < 0)
            {
                //双击
                if (e.Clicks != 1)
                {
                    // Account and AccountName are fixed columns and cannot be edited as
                    // parameters.
                    if (hInfo.Column.FieldName == "Account" || hInfo.Column.FieldName == "AccountName")
                    {
                        return;
                    }
                    FrmParamItemAdd frm = new FrmParamItemAdd(this, hInfo.Column.Name);
                    // The dialog is shown with this form as owner. The formula table is rebuilt
                    // too, since an edit can change names that formulas display.
                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        // Both tables are rebuilt after a header edit, while Add rebuilds only the
                        // parameter rows.
                        InitConstRows(InitConstColumns());
                        InitComputeRows();
                    }
                }
                else if (e.Button == MouseButtons.Right)
                {
                    //单击右键-选择整列
                    lyGrid.UnSelectCells(0, this.lyGrid.Columns[0], this.lyGrid.RowCount - 1, this.lyGrid.Columns[this.lyGrid.Columns.Count - 1]);
                    for (int i = 0; i < this.lyGrid.RowCount; i++)
                    {
                        lyGrid.SelectCell(i, hInfo.Column);
                    }
                }
            }
        }

        /// <summary>
        /// 修改固定列
        /// </summary>
        private void simplebUpdateItem_Click(object sender, System.EventArgs e)
        {
            bool isSelected = false;
            string columnName = string.Empty;

            for (int i = 0; i < this.lyGrid.Columns.Count; i++)
            {

                if (lyGrid.Columns[i].FieldName != "Account" && lyGrid.Columns[i].FieldName != "AccountName")
                {
                    GridCell[] gcs = lyGrid.GetSelectedCells();
                    int count = gcs.Where(j => j.Column.Name == lyGrid.Columns[i].Name).Count();

                    // Same rule as Delete: the last fully selected parameter column wins.
                    if (count == this.lyGrid.RowCount)
                    {
                        isSelected = true;
                        columnName = this.lyGrid.Columns[i].Name;
                    }
                }
            }

            if (!isSelected)
            {
                MessageBox.Show(Resources.Tip_Prarm_Const_UCol, Resources.System_Tip, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // The chosen parameter name is also written to the console before the edit dialog
                // opens.
                Console.WriteLine(columnName);
                FrmParamItemAdd frm = new FrmParamItemAdd(this, columnName);

                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    InitConstRows(InitConstColumns());
                    InitComputeRows();
                }
            }
        }

        /// <summary>
        /// tab切换时改变tip文字
        /// </summary>
        private void tbcFundsParam_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Tab 0 holds fixed parameters and the other tab holds formulas.
            if (this.tbcFundsParam.SelectedTab == this.tbcFundsParam.TabPages[0])
            {
                this.lblTip.Text = Resources.Tip_Prarm_Const_tip;
            }
            else
            {
                this.lblTip.Text = Resources.Tip_Prarm_Compute_tip;
            }
        }

        /// <summary>
        /// Mouse down is handled on the grid control, not the view, and e.Clicks == 2 marks the
        /// second press of a double-click. This gives the same action as the formula edit button.
        /// </summary>
        private void gcExpert_MouseDown(object sender, MouseEventArgs e)
        {
            // The double-click acts on the row already selected; with nothing selected it does
            // nothing.
            if (e.Clicks == 2 && this.lyExpert.GetSelectedRows().Count() > 0)
            {
                // The key comes from the hidden ColName cell of the first selected row.
                FrmExpertParam frm = new FrmExpertParam(this, this.lyExpert.GetRowCellValue(this.lyExpert.GetSelectedRows()[0], "ColName").ToString());
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    InitComputeRows();
                }
            }
        }

        /// <summary>
        /// The base Dispose runs in every case; the components container is disposed only when
        /// disposing is true and it is non-null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbcFundsParam = new System.Windows.Forms.TabControl();
            this.tpBasic = new System.Windows.Forms.TabPage();
            this.gcControl = new DevExpress.XtraGrid.GridControl();
            this.lyGrid = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.simplebUpdateItem = new DevExpress.XtraEditors.SimpleButton();
            this.simplebDelete = new DevExpress.XtraEditors.SimpleButton();
            this.simplebAdd = new DevExpress.XtraEditors.SimpleButton();
            this.tpExpert = new System.Windows.Forms.TabPage();
            this.simplebDeleteExpert = new DevExpress.XtraEditors.SimpleButton();
            this.simplebUpdateExpert = new DevExpress.XtraEditors.SimpleButton();
            this.simplebAddExpert = new DevExpress.XtraEditors.SimpleButton();
            this.gcExpert = new DevExpress.XtraGrid.GridControl();
            this.lyExpert = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.simplebUse = new DevExpress.XtraEditors.SimpleButton();
            this.simplebCancel = new DevExpress.XtraEditors.SimpleButton();
            this.lblTip = new System.Windows.Forms.Label();
            this.tbcFundsParam.SuspendLayout();
            this.tpBasic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lyGrid)).BeginInit();
            this.tpExpert.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcExpert)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lyExpert)).BeginInit();
            this.SuspendLayout();
            // 
            // tbcFundsParam
            // 
            this.tbcFundsParam.Controls.Add(this.tpBasic);
            this.tbcFundsParam.Controls.Add(this.tpExpert);
            this.tbcFundsParam.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbcFundsParam.Location = new System.Drawing.Point(10, 10);
            this.tbcFundsParam.Name = "tbcFundsParam";
            this.tbcFundsParam.SelectedIndex = 0;
            this.tbcFundsParam.Size = new System.Drawing.Size(647, 395);
            this.tbcFundsParam.TabIndex = 0;
            this.tbcFundsParam.SelectedIndexChanged += new System.EventHandler(this.tbcFundsParam_SelectedIndexChanged);
            // 
            // tpBasic
            // 
            this.tpBasic.Controls.Add(this.gcControl);
            this.tpBasic.Controls.Add(this.simplebUpdateItem);
            this.tpBasic.Controls.Add(this.simplebDelete);
            this.tpBasic.Controls.Add(this.simplebAdd);
            this.tpBasic.Location = new System.Drawing.Point(4, 26);
            this.tpBasic.Name = "tpBasic";
            this.tpBasic.Padding = new System.Windows.Forms.Padding(3);
            this.tpBasic.Size = new System.Drawing.Size(639, 365);
            this.tpBasic.TabIndex = 0;
            this.tpBasic.UseVisualStyleBackColor = true;
            // 
            // gcControl
            // 
            this.gcControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.gcControl.Location = new System.Drawing.Point(3, 3);
            this.gcControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.gcControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gcControl.MainView = this.lyGrid;
            this.gcControl.Name = "gcControl";
            this.gcControl.Size = new System.Drawing.Size(539, 359);
            this.gcControl.TabIndex = 2;
            this.gcControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.lyGrid});
            // 
            // lyGrid
            // 
            this.lyGrid.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lyGrid.Appearance.EvenRow.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lyGrid.Appearance.EvenRow.Options.UseBackColor = true;
            this.lyGrid.Appearance.EvenRow.Options.UseFont = true;
            this.lyGrid.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(171)))), ((int)(((byte)(250)))));
            this.lyGrid.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(171)))), ((int)(((byte)(250)))));
            this.lyGrid.Appearance.FocusedRow.Options.UseBackColor = true;
            this.lyGrid.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(229)))), ((int)(((byte)(232)))));
            this.lyGrid.Appearance.HeaderPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.lyGrid.Appearance.HeaderPanel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lyGrid.Appearance.HeaderPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.lyGrid.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.lyGrid.Appearance.HeaderPanel.Options.UseFont = true;
            this.lyGrid.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.lyGrid.Appearance.OddRow.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lyGrid.Appearance.OddRow.Options.UseBackColor = true;
            this.lyGrid.Appearance.OddRow.Options.UseFont = true;
            this.lyGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.lyGrid.FixedLineWidth = 1;
            this.lyGrid.GridControl = this.gcControl;
            this.lyGrid.Name = "lyGrid";
            this.lyGrid.OptionsCustomization.AllowSort = false;
            this.lyGrid.OptionsView.ColumnAutoWidth = false;
            this.lyGrid.OptionsView.EnableAppearanceEvenRow = true;
            this.lyGrid.OptionsView.EnableAppearanceOddRow = true;
            this.lyGrid.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.lyGrid.OptionsView.ShowIndicator = false;
            this.lyGrid.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.lyGrid.OptionsView.WaitAnimationOptions = DevExpress.XtraEditors.WaitAnimationOptions.Panel;
            this.lyGrid.RowHeight = 22;
            this.lyGrid.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.lyGrid_CellValueChanged);
            this.lyGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lyGrid_MouseDown);
            // 
            // simplebUpdateItem
            // 
            this.simplebUpdateItem.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.simplebUpdateItem.Appearance.Options.UseFont = true;
            this.simplebUpdateItem.Location = new System.Drawing.Point(550, 54);
            this.simplebUpdateItem.Name = "simplebUpdateItem";
            this.simplebUpdateItem.Size = new System.Drawing.Size(83, 31);
            this.simplebUpdateItem.TabIndex = 2;
            this.simplebUpdateItem.Click += new System.EventHandler(this.simplebUpdateItem_Click);
            // 
            // simplebDelete
            // 
            this.simplebDelete.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.simplebDelete.Appearance.Options.UseFont = true;
            this.simplebDelete.Location = new System.Drawing.Point(550, 102);
            this.simplebDelete.Name = "simplebDelete";
            this.simplebDelete.Size = new System.Drawing.Size(83, 31);
            this.simplebDelete.TabIndex = 3;
            this.simplebDelete.Click += new System.EventHandler(this.simplebDelete_Click);
            // 
            // simplebAdd
            // 
            this.simplebAdd.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.simplebAdd.Appearance.Options.UseFont = true;
            this.simplebAdd.Location = new System.Drawing.Point(550, 6);
            this.simplebAdd.Name = "simplebAdd";
            this.simplebAdd.Size = new System.Drawing.Size(83, 31);
            this.simplebAdd.TabIndex = 1;
            this.simplebAdd.Click += new System.EventHandler(this.simplebAdd_Click);
            // 
            // tpExpert
            // 
            this.tpExpert.Controls.Add(this.simplebDeleteExpert);
            this.tpExpert.Controls.Add(this.simplebUpdateExpert);
            this.tpExpert.Controls.Add(this.simplebAddExpert);
            this.tpExpert.Controls.Add(this.gcExpert);
            this.tpExpert.Location = new System.Drawing.Point(4, 26);
            this.tpExpert.Name = "tpExpert";
            this.tpExpert.Padding = new System.Windows.Forms.Padding(3);
            this.tpExpert.Size = new System.Drawing.Size(639, 365);
            this.tpExpert.TabIndex = 1;
            this.tpExpert.UseVisualStyleBackColor = true;
            // 
            // simplebDeleteExpert
            // 
            this.simplebDeleteExpert.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.simplebDeleteExpert.Appearance.Options.UseFont = true;
            this.simplebDeleteExpert.Location = new System.Drawing.Point(550, 102);
            this.simplebDeleteExpert.Name = "simplebDeleteExpert";
            this.simplebDeleteExpert.Size = new System.Drawing.Size(83, 31);
            this.simplebDeleteExpert.TabIndex = 7;
            this.simplebDeleteExpert.Click += new System.EventHandler(this.simplebDeleteExpert_Click);
            // 
            // simplebUpdateExpert
            // 
            this.simplebUpdateExpert.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.simplebUpdateExpert.Appearance.Options.UseFont = true;
            this.simplebUpdateExpert.Location = new System.Drawing.Point(550, 54);
            this.simplebUpdateExpert.Name = "simplebUpdateExpert";
            this.simplebUpdateExpert.Size = new System.Drawing.Size(83, 31);
            this.simplebUpdateExpert.TabIndex = 6;
            this.simplebUpdateExpert.Click += new System.EventHandler(this.simplebUpdateExpert_Click);
            // 
            // simplebAddExpert
            // 
            this.simplebAddExpert.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.simplebAddExpert.Appearance.Options.UseFont = true;
            this.simplebAddExpert.Location = new System.Drawing.Point(550, 6);
            this.simplebAddExpert.Name = "simplebAddExpert";
            this.simplebAddExpert.Size = new System.Drawing.Size(83, 31);
            this.simplebAddExpert.TabIndex = 5;
            this.simplebAddExpert.Click += new System.EventHandler(this.simplebAddExpert_Click);
            // 
            // gcExpert
            // 
            this.gcExpert.Dock = System.Windows.Forms.DockStyle.Left;
            this.gcExpert.Location = new System.Drawing.Point(3, 3);
            this.gcExpert.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.gcExpert.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gcExpert.MainView = this.lyExpert;
            this.gcExpert.Name = "gcExpert";
            this.gcExpert.Size = new System.Drawing.Size(539, 359);
            this.gcExpert.TabIndex = 3;
            this.gcExpert.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.lyExpert});
            this.gcExpert.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gcExpert_MouseDown);
            // 
            // lyExpert
            // 
            this.lyExpert.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lyExpert.Appearance.EvenRow.Options.UseBackColor = true;
            this.lyExpert.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(171)))), ((int)(((byte)(250)))));
            this.lyExpert.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(171)))), ((int)(((byte)(250)))));
            this.lyExpert.Appearance.FocusedRow.Options.UseBackColor = true;
            this.lyExpert.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(229)))), ((int)(((byte)(232)))));
            this.lyExpert.Appearance.HeaderPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.lyExpert.Appearance.HeaderPanel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lyExpert.Appearance.HeaderPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.lyExpert.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.lyExpert.Appearance.HeaderPanel.Options.UseFont = true;
            this.lyExpert.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.lyExpert.Appearance.OddRow.Options.UseBackColor = true;
            this.lyExpert.Appearance.Row.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lyExpert.Appearance.Row.Options.UseFont = true;
            this.lyExpert.AppearancePrint.Row.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lyExpert.AppearancePrint.Row.Options.UseFont = true;
            this.lyExpert.FixedLineWidth = 1;
            this.lyExpert.GridControl = this.gcExpert;
            this.lyExpert.Name = "lyExpert";
            this.lyExpert.OptionsView.EnableAppearanceEvenRow = true;
            this.lyExpert.OptionsView.EnableAppearanceOddRow = true;
            this.lyExpert.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.lyExpert.OptionsView.ShowIndicator = false;
            this.lyExpert.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.lyExpert.OptionsView.WaitAnimationOptions = DevExpress.XtraEditors.WaitAnimationOptions.Panel;
            this.lyExpert.PaintStyleName = "Flat";
            this.lyExpert.RowHeight = 23;
            // 
            // simplebUse
            // 
            this.simplebUse.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.simplebUse.Appearance.Options.UseFont = true;
            this.simplebUse.Location = new System.Drawing.Point(472, 422);
            this.simplebUse.Name = "simplebUse";
            this.simplebUse.Size = new System.Drawing.Size(83, 31);
            this.simplebUse.TabIndex = 4;
            this.simplebUse.Click += new System.EventHandler(this.simplebUse_Click);
            // 
            // simplebCancel
            // 
            this.simplebCancel.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.simplebCancel.Appearance.Options.UseFont = true;
            this.simplebCancel.Location = new System.Drawing.Point(574, 422);
            this.simplebCancel.Name = "simplebCancel";
            this.simplebCancel.Size = new System.Drawing.Size(83, 31);
            this.simplebCancel.TabIndex = 5;
            this.simplebCancel.Click += new System.EventHandler(this.simplebCancel_Click);
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblTip.Location = new System.Drawing.Point(11, 411);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(0, 17);
            this.lblTip.TabIndex = 4;
            // 
            // FrmParam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(667, 467);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.simplebCancel);
            this.Controls.Add(this.simplebUse);
            this.Controls.Add(this.tbcFundsParam);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(683, 505);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(683, 505);
            this.Name = "FrmParam";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FundsParam_Load);
            this.tbcFundsParam.ResumeLayout(false);
            this.tpBasic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lyGrid)).EndInit();
            this.tpExpert.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcExpert)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lyExpert)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
