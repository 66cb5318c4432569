/*
 * A modal dialog that edits a custom function right for one sub-account: a function name, a
 * description, a body text and a permanent flag. Load fills the sub-account picker from the
 * investor map, then shows the chosen account's stored FuncRightField or empty fields. Selecting
 * another account repeats that through cbBox_TextChanged. Confirm sends the fields through the
 * callback's ReqSetFuncRight, logs them, and closes with OK only when the call returns 0.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using LorsaTra.Trade;
using BralezaIPlugIn.IFactory;
using LorsaTra;
using UserControls = LorsaTra.UserControls;
using BralezaIPlugIn;
namespace ZalnoVan
{
    public partial class CustomJurisShow : Form
    {
        #region=========变量===============
        /// <summary>
        /// Empty in add mode; set by the edit constructor or by the picker's current non-empty
        /// value.
        /// </summary>
        public string DefaultSubUser = "";
        /// <summary>
        /// 是否是修改模式
        /// </summary>
        private bool IsUpdate;

        /// <summary>
        /// Stored function rights keyed by sub-account id; it is read only to prefill the fields.
        /// </summary>
        private Dictionary<string, FuncRightField> FuncList = new Dictionary<string, FuncRightField>();

        /// <summary>
        /// Provides the save request, exchange time, main account and logging used by every
        /// handler.
        /// </summary>
        IModuleRightCallBack CallBack;

        /// <summary>
        /// 投资者
        /// </summary>
        public Dictionary<string, CThostFtdcInvestorField> Investors = new Dictionary<string, CThostFtdcInvestorField>();
        #endregion

        #region=======初始化==============
        /// <summary>
        /// Add mode: the picker stays enabled and no account is preselected. The dictionaries are
        /// kept by reference.
        /// </summary>
        public CustomJurisShow(Dictionary<string, FuncRightField> _func, IModuleRightCallBack _callBack, Dictionary<string, CThostFtdcInvestorField> _investors)
        {
            InitializeComponent();
            this.Investors = _investors;
            FuncList = _func;
            this.CallBack = _callBack;
        }
        /// <summary>
        /// Edit mode: the given user is preselected, and the picker is disabled at load.
        /// </summary>
        public CustomJurisShow(Dictionary<string, FuncRightField> _func, string _user, IModuleRightCallBack _callBack, Dictionary<string, CThostFtdcInvestorField> _investors)
        {
            InitializeComponent();
            this.Investors = _investors;
            FuncList = _func;
            IsUpdate = true;
            DefaultSubUser = _user;
            this.CallBack = _callBack;
        }
        #endregion

        #region========投资者发生变化=======
        /// <summary>
        /// 分账户选择改变
        /// </summary>
        private void cbBox_TextChanged()
        {
            // An empty selection returns early and keeps the current fields.
            if (cfcSubAccount.Value != "")
                DefaultSubUser = cfcSubAccount.Value;
            else
                return;
            if (FuncList.ContainsKey(DefaultSubUser))
            {
                SetInfo(FuncList[DefaultSubUser]);
            }
            else
            {
                SetControlDefault();
            }
        }

        
        /// <summary>
        /// 设置当前需要录入的账户的信息
        /// </summary>
        /// <param name="_func"></param>
        private void SetInfo(FuncRightField _func)
        {
            try
            {
                // Selects DefaultSubUser with its display name only when the id is among the
                // picker's entries.
                Dictionary<string, string> _dic =cfcSubAccount.DataSource;
                foreach (var k in _dic)
                {
                    if (k.Key == DefaultSubUser)
                    {
                        cfcSubAccount.SetValue(k.Key, k.Value, true);
                        break;
                    }
                }
                mtbFuncName.Text = _func.func_name;
                txtFunctionDescrip.Text = _func.description;
                txtFunctionContent.Text = _func.func_body;
                // A non-'0' stored flag counts as permanent and locks the checkbox checked; '0'
                // leaves it unchecked and editable.
                if (_func.flag == '0')
                {
                    checkbProhibitTime.Checked = false;
                    checkbProhibitTime.Enabled = true;
                }
                else
                {
                    checkbProhibitTime.Checked = true;
                    checkbProhibitTime.Enabled = false;
                }
            }
            catch (Exception ce)
            {
                CallBack.KNLogsWrite(LogEnum.DEBUG, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ce.Message + "\r\n" + ce.StackTrace);
            }
        }
        #endregion

        #region======按钮动作=======
        /// <summary>
        /// 确认处理程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the account is checked; name, description and body are passed on exactly as
                // typed.
                if (cfcSubAccount.Value != "")
                {
                    DefaultSubUser = cfcSubAccount.Value;

                }
                else
                {
                    MessageBox.Show("请设置分账户！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                string _funcName = mtbFuncName.Text;
                string _description = txtFunctionDescrip.Text;
                string _content = txtFunctionContent.Text;
                // The permanent flag goes out as a bool here, while SetInfo reads the stored flag
                // as a char.
                bool _flag = checkbProhibitTime.Checked;

                // The third argument is fixed at '0' for every request made from this dialog.
                int _ret = CallBack.ReqSetFuncRight(DefaultSubUser, _funcName, '0', _content, _description, _flag);

                // The full function body is written into the INFO log entry along with the name,
                // description, flag and return code.
                CallBack.KNLogsWrite(LogEnum.INFO, CallBack.GetExchangeTime(), DefaultSubUser, "CustomRight:<Type=Update>" + "<funcName=" + _funcName + "><funcContent="
                   + _content + "><funcDescription=" + _description + "><flag=" + _flag + "><ReqSetFuncRight=" + _ret + ">");

                // -100 shows the disconnected-account warning, and any other non-zero code shows a
                // generic failure. The form stays open in both cases.
                if (_ret != 0)
                {
                    if (_ret == -100)
                    {

                        MessageBox.Show("操作失败，此账户已断开!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        MessageBox.Show("设置风控权限失败!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    return;
                }

                // On a modally shown form this closes the dialog with OK.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ce)
            {
                CallBack.KNLogsWrite(LogEnum.DEBUG, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ce.Message + "\r\n" + ce.StackTrace);
            }
        }
        /// <summary>
        /// 取消事件处理程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion
        #region========窗体初始化============
        /// <summary>
        /// 窗体载入完成时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CustomJurisShow_Load(object sender, EventArgs e)
        {
            try
            {
                cfcSubAccount.ValueChangeDelegate = new UserControls.CusFilterCombox.ValueChangedelegate(cbBox_TextChanged);
                if (IsUpdate)
                {
                    // Disabling the picker keeps edit mode tied to the account it was opened for.
                    cfcSubAccount.Enabled = false;
                }

                Dictionary<string, string> _users = new Dictionary<string, string>();
                // The shared investor map is locked while ids and names are copied into a fresh
                // dictionary for the picker.
                lock (this.Investors)
                {
                    foreach (var k in this.Investors.Keys)
                    {
                        _users.Add(k, Investors[k].InvestorName);
                    }
                }


                cfcSubAccount.DataSource = _users;

                // If there is no stored right for the current id, which includes the empty id in
                // add mode, SetControlDefault clears the fields.
                if (FuncList.ContainsKey(DefaultSubUser))
                {
                    SetInfo(FuncList[DefaultSubUser]);
                }
                else
                {
                    SetControlDefault();
                }
            }
            catch (Exception ce)
            {
                CallBack.KNLogsWrite(LogEnum.DEBUG, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ce.Message + "\r\n" + ce.StackTrace);
            }
        }
        /// <summary>
        /// Clears all three text fields and leaves the permanent checkbox unchecked and editable.
        /// </summary>
        private void SetControlDefault()
        {

            mtbFuncName.Text = "";
            txtFunctionDescrip.Text = "";
            txtFunctionContent.Text = "";
            checkbProhibitTime.Enabled = true;
            checkbProhibitTime.Checked = false;
        }
        #endregion

        /// <summary>
        /// Hovering over the form body collapses the picker's tree list.
        /// </summary>
        private void CustomJurisShow_MouseHover(object sender, EventArgs e)
        {
            cfcSubAccount.ExpandTv(false);       //收缩树
        }
    }
}
