/*
 * Dialog that lets the user tick sub-accounts in a grid, enter one set of trade restrictions, and
 * send that same setting to each ticked account through the callback. When the form loads, the
 * grid is filled from the shared Investors dictionary. On OK, the ticked rows are read into
 * listUsers, the inputs are validated, and ReqSetSubTradeRight is called and logged once per
 * account. A validation failure shows a message and leaves the dialog open; Cancel just returns
 * Cancel.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using LorsaTra;
using LorsaTra.Trade;
using BralezaIPlugIn.IFactory;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace ZalnoVan
{
    /// <summary>
    /// Sets one trade right for every ticked sub-account; FrmMain re-queries each account in
    /// listUsers after OK.
    /// </summary>
    public partial class AddsBuySellJurisShow : Form
    {
        /// <summary>
        /// Host callback that sends the right request, supplies the exchange time stamped on every
        /// log entry, and names the main account in error logs.
        /// </summary>
        private IModuleRightCallBack CallBack;

        /// <summary>
        /// Shared map from account ID to investor record; this dialog only reads it, under a lock,
        /// when building the grid.
        /// </summary>
        public Dictionary<string, CThostFtdcInvestorField> Investors;

        public List<string> listUsers = new List<string>();

        public AddsBuySellJurisShow(IModuleRightCallBack _callBack, Dictionary<string, CThostFtdcInvestorField> _investors)
        {
            InitializeComponent();
            Investors = _investors;
            CallBack = _callBack;
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            try
            {
                // Cleared first so that a second OK click, after a failed validation, does not
                // keep IDs from the earlier attempt.
                listUsers.Clear();
                for (int i = 0; i < gvMain.RowCount; i++)
                {
                    // Rows are created with false, so a row the user never touched counts as
                    // unticked.
                    if (Convert.ToBoolean(gvMain.GetRowCellValue(i, "Checked")))
                    {
                        listUsers.Add(gvMain.GetRowCellValue(i, "AccountID").ToString());
                    }
                }
                if (listUsers.Count == 0)
                {
                    MessageBox.Show("请设置分账户！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                int _tmpRemain = 0;
                // TryParse rejects decimals and values beyond int range, such as "1.5" or
                // "99999999999". A negative such as "-3" parses and is caught by the next check.
                if (!int.TryParse(txtRemain_forbid.Text.Trim(), out _tmpRemain))
                {
                    MessageBox.Show("收盘前禁止开仓值不是整数类型或者不在范围内！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (_tmpRemain < 0)
                {
                    MessageBox.Show("收盘前禁止开仓值必须大于等于0！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // Forbidding night trading is accepted only together with the permanent flag.
                if (cbNight.Checked && !checkbProhibitTime.Checked)
                {
                    MessageBox.Show("禁止夜盘必须勾选永久生效！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // With night ticked, open unticked and permanent ticked, the request gets '0', '1'
                // and '1'. The permanent flag maps the other way round, with '1' meaning ticked.
                char _night = cbNight.Checked ? '0' : '1';  //0是禁止/1是不禁止
                char _open = cbOpen.Checked ? '0' : '1';  //0是禁止/1是不禁止
                char _tmFlag = checkbProhibitTime.Checked ? '1' : '0';   //'0'-非永久生效/'1'-永久生效
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // Accounts are sent one at a time. The return below leaves only this account's
                // lambda, so ForEach goes on with the next account, and DialogResult is still set
                // afterward.
                listUsers.ForEach(s =>
                {
                    int _ret = CallBack.ReqSetSubTradeRight(s, _night, _tmpRemain, _open, _tmFlag);
                    // For the example above, with 5 minutes and a zero result, the entry ends with
                    // <NightForbid=0><Remain_forbid=5><Open=1><Permanent=1><ReqSetSubTradeRight=0>.
                    CallBack.KNLogsWrite(LogEnum.INFO, CallBack.GetExchangeTime(), s, "BuySellRight:<Type=Add>" + "<NightForbid=" + _night
                       + "><Remain_forbid=" + _tmpRemain + "><Open=" + _open + "><Permanent=" + _tmFlag + "><ReqSetSubTradeRight=" + _ret + ">");
                    if (_ret != 0)
                    {
                        // -100 is gathered into one box after the loop, as in the other add dialogs.
                        if (_ret != -100)
                        {
                            MessageBox.Show("设置交易权限失败!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        sb.AppendFormat("操作失败，{0}账户已断开!\n\r", s);
                    }
                });
                if (sb.Length > 0)
                {
                    MessageBox.Show(sb.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                // Setting DialogResult closes a form shown with ShowDialog and hands OK to the
                // caller.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Exceptions are only logged against the main account; DialogResult stays unset,
                // so the dialog remains open.
                CallBack.KNLogsWrite(LogEnum.ERROR, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Builds one unticked row per investor with columns Checked, AccountID and AccountName.
        /// The column lookups below rely on the grid creating its columns from this table.
        /// </summary>
        public void BindViewSource()
        {
            try
            {
                DataTable tempSource = new DataTable();
                tempSource.Columns.Add("Checked", typeof(bool));
                tempSource.Columns.Add("AccountID", typeof(string));
                tempSource.Columns.Add("AccountName", typeof(string));
                // Locking the dictionary object keeps out other code that locks the same instance
                // while the keys are enumerated.
                lock (Investors)
                {
                    foreach (string accountid in Investors.Keys)
                    {
                        tempSource.Rows.Add(new object[] { false, accountid, Investors[accountid].InvestorName });
                    }
                }
                gcMain.DataSource = tempSource;
                gvMain.Columns["Checked"].Caption = "选择";
                gvMain.Columns["Checked"].OptionsColumn.AllowEdit = true;
                gvMain.Columns["Checked"].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                gvMain.Columns["Checked"].Width = 15;
                // The check editor turns the bool cell into a clickable box; this is the only
                // editable column.
                gvMain.Columns["Checked"].ColumnEdit = new RepositoryItemCheckEdit();
                gvMain.Columns["AccountID"].Caption = "账户";
                gvMain.Columns["AccountID"].OptionsColumn.AllowEdit = false;
                gvMain.Columns["AccountID"].Width = 50;
                gvMain.Columns["AccountName"].Caption = "账户名称";
                gvMain.Columns["AccountName"].OptionsColumn.AllowEdit = false;
                gvMain.Columns["AccountName"].Width = 69;
            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.ERROR, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        private void AddsBuySellJurisShow_Load(object sender, EventArgs e)
        {
            // The grid is rebuilt each time the form loads, so every row starts unticked.
            BindViewSource();
        }
    }
}
