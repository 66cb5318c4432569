using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LorsaTra.Properties;

namespace LorsaTra.UserControls
{
    /// <summary>
    /// 公式编辑：由可用参数、数字及 + - * / ( ) 组成公式
    /// </summary>
    public partial class CusParser : UserControl
    {
        /// <summary>
        /// 可用参数：键为 [显示名]，值为 [列名]
        /// </summary>
        private Dictionary<string, string> usable = new Dictionary<string, string>();

        public CusParser()
        {
            InitializeComponent();
            this.lblUsable.Text = Resources.Control_Text_Parser_Usable;
            this.lblFormula.Text = Resources.Control_Text_Parser_Formula;
            this.btnClear.Text = Resources.Control_Text_Parser_Clear;
        }

        /// <summary>
        /// 载入可用参数
        /// </summary>
        public void LoadUsable(Dictionary<string, string> _usable)
        {
            this.usable = _usable;
            this.lbUsable.Items.Clear();
            foreach (string key in usable.Keys)
            {
                this.lbUsable.Items.Add(key);
            }
        }

        /// <summary>
        /// 返回以 [列名] 表示的公式，display 为以 [显示名] 表示的公式；公式有误时返回空串
        /// </summary>
        public string OK(out string display)
        {
            display = this.txtFormula.Text.Trim();
            string expression = display;
            string check = display;
            foreach (string param in StrOperation.FindParam(display))
            {
                if (!usable.ContainsKey(param))
                {
                    return string.Empty;
                }
                expression = expression.Replace(param, usable[param]);
                check = check.Replace(param, "1");
            }
            double value;
            return MathHelper.Compute(check, out value) ? expression : string.Empty;
        }

        private void Insert(string text)
        {
            int caret = this.txtFormula.SelectionStart + text.Length;
            this.txtFormula.SelectedText = text;
            this.txtFormula.Focus();
            // Focus may select the whole text (Mono): the caret goes after the insertion.
            this.txtFormula.Select(caret, 0);
        }

        private void lbUsable_DoubleClick(object sender, EventArgs e)
        {
            if (this.lbUsable.SelectedItem != null)
            {
                Insert(this.lbUsable.SelectedItem.ToString());
            }
        }

        private void btnOperator_Click(object sender, EventArgs e)
        {
            Insert(((Button)sender).Text);
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            this.txtFormula.Clear();
        }
    }
}
