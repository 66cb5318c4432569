/*
 * Adds a new parameter column to the parent form's subGridView, or renames an existing one. It can
 * also set a default value for every investor account. The constructor receives the parent form
 * and a column name, and an empty name selects add mode. Load sets up the controls for that mode.
 * Confirm validates the input, then changes the parent's column list in place: it adds or renames
 * the column, writes the account values and rebuilds the display formulas of computed columns.
 * Only after all that does it set DialogResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LorsaTra.Trade;
using LorsaTra.Properties;
using DevExpress.XtraEditors;

namespace LorsaTra.Module.Grid.ConfigForm
{
    public partial class FrmParamItemAdd : Form
    {
        /// <summary>
        /// Name of the column being edited; empty means add mode, and both Load and Confirm branch
        /// on it.
        /// </summary>
        private String param = String.Empty;
        private string oldName = String.Empty;

        FrmParam frm_param;

        public FrmParamItemAdd(FrmParam _frm_param, String _param)
        {
            InitializeComponent();
            this.frm_param = _frm_param;
            this.param = _param;
            // Captured before any editing, so Confirm can tell whether the display name actually
            // changed.
            this.oldName = String.IsNullOrEmpty(param) ? "" : frm_param.subGridView[param].DisplayName;
        }

        private void FrmParamItemAdd_Load(object sender, EventArgs e)
        {
            this.InitControlText();//初始化界面
            this.Text = String.IsNullOrEmpty(param) ? Resources.Control_Text_ParamAdd : Resources.Control_Text_ParamUpdate + "-[" + frm_param.subGridView[param].DisplayName + "]";
            // In add mode the checkbox is hidden but checked, so a default value is always
            // required. In edit mode it starts unchecked and the value box stays disabled until it
            // is ticked.
            cbUseValue.Visible = !String.IsNullOrEmpty(param);
            cbUseValue.Checked = String.IsNullOrEmpty(param);
            txtDefaultValue.Enabled = String.IsNullOrEmpty(param);
            lblDefault.Visible = String.IsNullOrEmpty(param);
            txtParamName.Text = String.IsNullOrEmpty(param) ? "" : frm_param.subGridView[param].DisplayName;
        }

        private void InitControlText()
        {
            this.lblParamName.Text = Resources.Control_Text_ParamName;
            this.lblDefault.Text = Resources.Control_Text_ItemValue;
            this.cbUseValue.Text = Resources.Control_Text_UpdateItemValue;
            this.simplebConfirm.Text = Resources.Control_Text_Param_Btn4;
            this.simplebCancel.Text =Resources.Control_Text_Param_Btn5;
        }

        private void simplebConfirm_Click(object sender, EventArgs e)
        {
            //参数名不能为空，空时提示用户修改
            if (String.IsNullOrEmpty(txtParamName.Text.Trim()))
            {
                MessageBox.Show(Resources.Tip_Param_Const_ParamName, Resources.System_Tip, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            //如果是新增时，或修改参数时名称改变时，判断输入的名称是否已存在，存在时提示用户修改
            if (String.IsNullOrEmpty(param) || oldName != txtParamName.Text.Trim())
            {
                if (frm_param.subGridView.Columns.Find(i => i.DisplayName == txtParamName.Text.Trim()) != null)
                {
                    MessageBox.Show(Resources.Tip_Param_Const_ParamName_Exists1, Resources.System_Tip, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            //判断参数名是否包含特殊字符，如果包含则提示用户
            for (int i = 0; i < txtParamName.Text.Trim().Length; i++)
            {
                // The message names square brackets, the same delimiters used for the label tokens
                // built further down.
                if (frm_param.ysf.Contains(txtParamName.Text.Trim()[i]))
                {
                    MessageBox.Show(Resources.Tip_Param_Const_SenChar + "（[、]）", Resources.System_Tip, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            if (cbUseValue.Checked)
            {
                double value = 0;
                //合约默认参数不能为空且必须为数字
                if (String.IsNullOrEmpty(txtDefaultValue.Text.Trim()) || !double.TryParse(txtDefaultValue.Text.Trim(), out value) || (value < -100000000000.0) || (value > 100000000000.0))
                {
                    MessageBox.Show(Resources.Tip_Param_Const_RightDefaultValue, Resources.System_Tip, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            } 

            // A new column gets ColumnType "1", Double data and a Name of "velrirel" plus the
            // current time to the second. In edit mode the existing column is looked up by Name.
            Column col = String.IsNullOrEmpty(param) ? 
                     new Column() { ColumnType = "1", DataType = "Double", Name = "velrirel" + DateTime.Now.ToString("yyyyMMddHHmmss") } 
                    : frm_param.subGridView.Columns.Find(i => i.Name == param);
            if (String.IsNullOrEmpty(param))
                this.frm_param.subGridView.Columns.Add(col);

            col.DisplayName = txtParamName.Text.Trim();

            //需要同步更新参数值时，更新当前账户的参数值
            if (cbUseValue.Checked)
            {
                // Each investor account key gets one ConstField holding the trimmed text: an
                // existing entry is overwritten and a missing one is added.
                foreach (String accName in frm_param.investors.Keys)
                {
                    ConstField cf = col.ColumnValue.ConstFields.Find(i => i.AccountName == accName);
                    if (cf == null)
                        col.ColumnValue.ConstFields.Add(new ConstField() { AccountName = accName, FieldValue = txtDefaultValue.Text.Trim() });
                    else
                        cf.FieldValue = txtDefaultValue.Text.Trim();
                }
            }            

            //更新所有计算列的计算公式
            foreach(Column _col in frm_param.subGridView.Columns)
            {
                if(_col.ColumnType=="2")
                {
                    // Operands usable in formulas are type "1" and "2" columns plus type "0"
                    // Double columns. Dictionary.Add throws if two of them share a Name.
                    List<Column> cols = frm_param.subGridView.Columns.Where(i => i.ColumnType == "1" || i.ColumnType == "2" || (i.ColumnType=="0" && i.DataType=="Double")).ToList();

                    Dictionary<String,String> label_col = new Dictionary<String,String>();
                    foreach(Column _col1 in cols)
                    {
                        label_col.Add("["+_col1.Name+"]","["+_col1.DisplayName+"]");
                    }
                    // The stored formula uses "[Name]" tokens and is mapped to "[DisplayName]"
                    // tokens, so a rename shows up in every computed column's displayed formula.
                    String str = _col.ColumnValue.ComputeField.Clone().ToString();
                    _col.ColumnValue.DisplayComputeField = StrOperation.getDisName(str, label_col);

                }
            }
            // All changes are already applied to the parent's columns at this point; the OK result
            // only closes the modal dialog.
            this.DialogResult = DialogResult.OK;
        }

        private void simplebCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void cbUseValue_CheckedChanged(object sender, EventArgs e)
        {
            // In edit mode this is the only way the default value box becomes editable.
            txtDefaultValue.Enabled = cbUseValue.Checked;
        }
    }
}
