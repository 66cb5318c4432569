/*
 * Lets the user add or edit a computed numeric column on the owning FrmParam's subGridView. The
 * constructor stores the owner and the internal name of the column to edit; Load then fills the
 * parser with the columns a formula may use (from InitColumn) and picks add or update mode. An
 * empty param, or a name subGridView cannot find, means add mode. On confirm, the name is checked
 * and the formula is taken from parser.OK. A new column is then appended, or the existing one is
 * overwritten, before the dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using LorsaTra.Properties;

namespace LorsaTra.Module.Grid.ConfigForm
{
    public partial class FrmExpertParam : Form
    {
        private FrmParam frm_param;
        private string param = string.Empty;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_frm_param"></param>
        public FrmExpertParam(FrmParam _frm_param,string _param)
        {
            InitializeComponent();
            this.frm_param = _frm_param;
            this.param = _param;
        }

        private void ExpertParam_Load(object sender, EventArgs e)
        {
            parser.LoadUsable(this.InitColumn());
            // In add mode the title shows the add text and the name box stays empty and editable.
            if (string.IsNullOrEmpty(param) || frm_param.subGridView[param] == null)
            {
                this.Text = Resources.Control_Text_ComputeAdd;
                return;
            }
            this.Text = Resources.Control_Text_ComputeUpdate + "-“" + frm_param.subGridView[param].DisplayName + "”";            
            txtFundsParamName.Text = frm_param.subGridView[param].DisplayName;
            // The name is locked when editing, which is why the duplicate-name check on confirm
            // runs only in add mode.
            txtFundsParamName.Enabled = false;
        }
        #region 参数合法性判断
        //参数初始化
        public Dictionary<string, string> InitColumn()
        {
            //获取符合的条件
            var columns = (from i in frm_param.subGridView.Columns
                           where i.ColumnType == "1" || i.ColumnType == "2" || (i.ColumnType == "0" && i.DataType == "Double")
                           select i).ToList<Column>();
            
            Dictionary<string, string> dic = new Dictionary<string, string>();
            //将公式转换成字典
            var compCols = ((from i in frm_param.subGridView.Columns
                           where i.ColumnType == "2"
                           select i).ToList<Column>()).ToDictionary(i=>i.Name,i=>i.ColumnValue.ComputeField);

            // Candidates are columns of type "1" or "2", or type "0" with Double data.
            foreach (Column col in columns)
            {
                // The column being edited is never offered, so its formula cannot name itself.
                if(!string.IsNullOrEmpty(param) && col.Name == param)continue;

                if(col.ColumnType=="2")
                {                    
                    // A computed column is dropped when RepToValueParam returns true for its
                    // formula against the formula map and the bracketed edited name. In add mode
                    // that name is "[]".
                    bool isexists = StrOperation.RepToValueParam(col.ColumnValue.ComputeField, compCols, "[" + param + "]");
                    if (isexists) continue;
                }
                
                // The key is the bracketed display name the user sees and the value is the
                // bracketed internal name. Two columns with the same display name would make Add
                // throw.
                dic.Add("[" + col.DisplayName + "]", "[" + col.Name + "]");
            }
            return dic;
        }
        #endregion
        #region 保存公式
        /// <summary>
        /// 确认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simplebUse_Click(object sender, EventArgs e)
        {
            #region 计算
            if (string.IsNullOrEmpty(txtFundsParamName.Text.Trim()))
            {
                MessageBox.Show(Resources.Tip_Param_Compute_ParamName, Resources.System_Tip, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //如果是新建时判断参数是否存在
            if(string.IsNullOrEmpty(param) || frm_param.subGridView[param] == null)
            {
                // Display names must be unique among all columns when creating.
                if (this.frm_param.subGridView.Columns.Find(i => i.DisplayName == txtFundsParamName.Text.Trim()) != null)
                {
                    MessageBox.Show(Resources.Tip_Param_Const_ParamName_Exists, Resources.System_Tip, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            for (int i = 0; i < txtFundsParamName.Text.Trim().Length; i++)
            {
                // Any character from frm_param.ysf in the trimmed name rejects it.
                if (this.frm_param.ysf.Contains(txtFundsParamName.Text.Trim()[i]))
                {
                    MessageBox.Show(Resources.Tip_Param_Compute_SenChar + "（[、]）", Resources.System_Tip, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            //传出参数
            string param_ds = string.Empty;
            // OK returns the stored formula and outputs its display form. An empty result means
            // the formula did not compile.
            string param_es = parser.OK(out param_ds);
            if (string.IsNullOrEmpty(param_es))
            {
                MessageBox.Show(Resources.Tip_Param_Compute_NotCompile, Resources.System_Tip, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            #endregion
            #region 保存
            // A new column's internal name is "velrirel" plus the current time to the second, for
            // example "velrirel" followed by a 14-digit stamp.
            Column column =  (string.IsNullOrEmpty(param) || frm_param.subGridView[param]==null) ?
                         new Column { ColumnType = "1", DataType = "Double", Name = "velrirel" + DateTime.Now.ToString("yyyyMMddHHmmss") }
                         : this.frm_param.subGridView.Columns.Find(i=>i.Name==param);

            if (string.IsNullOrEmpty(param) || frm_param.subGridView[param] == null)
            {
                // Only a new column is appended; an edited one is already in Columns.
                this.frm_param.subGridView.Columns.Add(column);
            }
            
            column.DisplayName = txtFundsParamName.Text.Trim();
            column.ColumnValue.ComputeField=param_es;
            column.ColumnValue.DisplayComputeField=param_ds;
            // The type is set after creation, so a column built as type "1" ends up as computed
            // type "2".
            column.ColumnType="2";
            // Setting DialogResult closes the dialog and reports success to the caller.
            base.DialogResult = DialogResult.OK;
            #endregion
        }
        #endregion
        #region 关闭界面
        private void simplebCancel_Click(object sender, EventArgs e)
        {
            // Cancel closes without touching Columns, since nothing is added before confirm.
            base.DialogResult = DialogResult.Cancel;
        }
        #endregion
    }
}
