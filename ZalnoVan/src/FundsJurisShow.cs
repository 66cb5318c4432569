/*
 * Edits the fund right of one sub-account: risk rate, dynamic fund and a permanent flag. On Load
 * the account picker is filled from the shared investor dictionary under its lock and then
 * disabled. If FundList already has an entry for the account, SetInfo copies it into the controls.
 * Confirm validates both numbers and sends them through the callback, closing with OK only when
 * the call returns 0; a failed check, a failed call or an exception keeps the dialog open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LorsaTra;
using BralezaIPlugIn.IFactory;
using LorsaTra.Trade;

namespace ZalnoVan
{
    public partial class FundsJurisShow : Form
    {
        /// <summary>
        /// The account being edited; set by the constructor and replaced on confirm with the
        /// picker's value.
        /// </summary>
        public string DefaultSubUser = "";
        /// <summary>
        /// Fund right per sub-account, shared with the caller; this form only reads it.
        /// </summary>
        private Dictionary<string, FundRightField> FundList;
        private IModuleRightCallBack CallBack;
        /// <summary>
        /// Locked while the Load handler copies its keys and names into the picker.
        /// </summary>
        public Dictionary<string, CThostFtdcInvestorField> Investors;

        /// <summary>
        /// Opens the dialog to edit the fund right of one sub-account.
        /// </summary>
        public FundsJurisShow(Dictionary<string, FundRightField> _fund, string _user, IModuleRightCallBack _callBack, Dictionary<string, CThostFtdcInvestorField> _investors)
        {
            InitializeComponent();
            Investors = _investors;
            FundList = _fund;
            DefaultSubUser = _user;
            CallBack = _callBack;
        }

        /// <summary>
        /// Selects the picker item whose key equals DefaultSubUser by scanning DataSource, so
        /// DataSource must already be set, as the Load handler does. If no key matches, the picker
        /// is left as it is, but the text boxes are still filled.
        /// </summary>
        private void SetInfo(FundRightField _fund)
        {
            try
            {
                foreach (KeyValuePair<string, string> item in cfcSubAccount.DataSource)
                {
                    if (item.Key == DefaultSubUser)
                    {
                        cfcSubAccount.SetValue(item.Key, item.Value, true);
                        break;
                    }
                }
                txtRiskRate.Text = _fund.risk_rate.ToString();
                txtDynamicFund.Text = _fund.dynamic_fund.ToString();
                // As in the other rights dialogs, a permanent entry stays permanent.
                if (_fund.flag == '0')
                {
                    checkbProhibitTime.Checked = false;
                    checkbProhibitTime.Enabled = true;
                }
                else
                {
                    // Any flag other than '0', not only '1', is shown as permanent.
                    checkbProhibitTime.Checked = true;
                    checkbProhibitTime.Enabled = false;
                }
            }
            catch (Exception ce)
            {
                CallBack.KNLogsWrite(LogEnum.DEBUG, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ce.Message + "\r\n" + ce.StackTrace);
            }
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            try
            {
                // The picker was disabled on Load, so this value is whatever SetInfo selected, if
                // anything.
                if (cfcSubAccount.Value != "")
                {
                    DefaultSubUser = cfcSubAccount.Value;
                }
                else
                {
                    MessageBox.Show("请设置分账户！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                double riskRate = 0;
                // Each number is parsed first and then checked for being non-negative. For
                // example, "12.5" passes, "-1" parses but is rejected, and the designer default
                // "0" passes.
                if (!double.TryParse(txtRiskRate.Text.Trim(), out riskRate))
                {
                    MessageBox.Show("风险度不是数值类型或者不在范围内！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (riskRate < 0)
                {
                    MessageBox.Show("风险度数值必须大于等于0！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                double dynamicFund = 0;
                if (!double.TryParse(txtDynamicFund.Text.Trim(), out dynamicFund))
                {
                    MessageBox.Show("动态权益不是数值类型或者不在范围内！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (dynamicFund < 0)
                {
                    MessageBox.Show("动态权益数值必须大于等于0！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // The checkbox maps straight to a bool, while SetInfo reads the stored flag as a
                // '0' or other char.
                bool flag = checkbProhibitTime.Checked;
                int iRet = CallBack.ReqSetFundRight(DefaultSubUser, riskRate, dynamicFund, flag);
                CallBack.KNLogsWrite(LogEnum.INFO, CallBack.GetExchangeTime(), DefaultSubUser, "FundRight:<Type=Update><RiskRate=" + riskRate + "><DynamicFund=" + dynamicFund + "><flag=" + flag + "><ReqSetFundRight=" + iRet + ">");
                // -100 gets a warning and any other non-zero code gets an error box. Both return
                // without setting DialogResult, so the user can press confirm again.
                if (iRet != 0)
                {
                    if (iRet == -100)
                    {
                        MessageBox.Show("操作失败，此账户已断开!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    MessageBox.Show("设置资金权限失败!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ce)
            {
                // Logged at DEBUG level; the dialog stays open.
                CallBack.KNLogsWrite(LogEnum.DEBUG, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ce.Message + "\r\n" + ce.StackTrace);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void FundsJurisShow_Load(object sender, EventArgs e)
        {
            try
            {
                // The account is fixed by the caller's focused row.
                cfcSubAccount.Enabled = false;
                Dictionary<string, string> _users = new Dictionary<string, string>();
                lock (Investors)
                {
                    foreach (var k in Investors.Keys)
                    {
                        // Add cannot hit a duplicate here because the source keys come from a
                        // dictionary.
                        _users.Add(k, Investors[k].InvestorName);
                    }
                }
                cfcSubAccount.DataSource = _users;
                // Without an existing entry, the text boxes keep the designer default "0" and the
                // box stays unticked and enabled.
                if (FundList.ContainsKey(DefaultSubUser))
                {
                    SetInfo(FundList[DefaultSubUser]);
                }
            }
            catch (Exception ce)
            {
                CallBack.KNLogsWrite(LogEnum.DEBUG, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ce.Message + "\r\n" + ce.StackTrace);
            }
        }
    }
}
