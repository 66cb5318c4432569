/*
 * A modal dialog that edits one sub-account's trade restrictions: a night-trading ban, an opening
 * ban, a number of minutes before close during which opening is banned, and whether the setting is
 * permanent. On load it fills the sub-account picker from the investor map and shows either that
 * account's stored BSOffsetRightField or default values. Picking another account reloads the
 * controls the same way through cbBox_TextChanged. Confirm validates the inputs, turns the
 * checkboxes into '0'/'1' chars, sends them through the callback's ReqSetSubTradeRight, logs the
 * request, and closes with OK only when the call returns 0.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


using LorsaTra.Trade;
using BralezaIPlugIn.IFactory;
using BralezaIPlugIn;
using LorsaTra;
using UserControls = LorsaTra.UserControls;
namespace ZalnoVan
{
    public partial class BuySellJurisShow : Form
    {
        #region=========变量==============
        /// <summary>
        /// Empty in add mode; set by the edit constructor and overwritten whenever the picker holds
        /// a non-empty value.
        /// </summary>
        public string DefaultSubUser = "";             //当前设置的投资者
        /// <summary>
        /// 是否是修改模式
        /// </summary>
        private bool IsUpdate;

        /// <summary>
        /// Stored rights keyed by sub-account id; it is only read here, to prefill the controls,
        /// and never written back after a save.
        /// </summary>
        private Dictionary<string, BSOffsetRightField> BuySellList = new Dictionary<string, BSOffsetRightField>();

        /// <summary>
        /// Supplies the save request, exchange time, main account and logging; every exception path
        /// depends on it being non-null.
        /// </summary>
        IModuleRightCallBack CallBack;

        /// <summary>
        /// 投资者
        /// </summary>
        public Dictionary<string, CThostFtdcInvestorField> Investors = new Dictionary<string, CThostFtdcInvestorField>();
        #endregion
        #region========初始化============
        /// <summary>
        /// Add mode: IsUpdate stays false and DefaultSubUser stays empty, so the picker is left
        /// enabled. Both dictionaries are kept by reference, not copied.
        /// </summary>
        public BuySellJurisShow(Dictionary<string, BSOffsetRightField> _buySell, IModuleRightCallBack _callBack, Dictionary<string, CThostFtdcInvestorField> _investors)
        {
            InitializeComponent();
            this.Investors = _investors;
            BuySellList = _buySell;
            this.CallBack = _callBack;
        }

        /// <summary>
        /// Edit mode: the given user is preselected at load, and the picker is then disabled so the
        /// account cannot be switched.
        /// </summary>
        public BuySellJurisShow(Dictionary<string, BSOffsetRightField> _buySell, string _user, IModuleRightCallBack _callBack, Dictionary<string, CThostFtdcInvestorField> _investors)
        {
            InitializeComponent();
            this.Investors = _investors;
            BuySellList = _buySell;
            DefaultSubUser = _user;
            IsUpdate = true;
            this.CallBack = _callBack;
        }
        #endregion
        #region========控件处理==============
        /// <summary>
        /// 设置当前需要录入的账户的信息
        /// </summary>
        /// <param name="_buySell"></param>
        private void SetInfo(BSOffsetRightField _buySell)
        {
            try
            {
                // Selects DefaultSubUser in the picker with its display name; if the id is not in
                // the data source, the selection is left unchanged.
                Dictionary<string, string> _dic = cfcSubAccount.DataSource;
                foreach (var k in _dic)
                {
                    if (k.Key == DefaultSubUser)
                    {
                        cfcSubAccount.SetValue(k.Key, k.Value, true);
                        break;
                    }
                }

                // Stored '0' means banned, so '0' shows as checked; Confirm writes checked back as
                // '0', which keeps the round trip consistent.
                cbNight.Checked = _buySell.night_forbid == '0';
                cbOpen.Checked = _buySell.open_flag == '0';
                txtRemain_forbid.Text = _buySell.remain_forbid.ToString();
                // A stored permanent setting ('1' or any other non-'0' char) is shown checked and
                // locked, so it cannot be turned back to non-permanent from here.
                if (_buySell.flag == '0')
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
                // Any failure while filling the controls is logged at DEBUG under the main account
                // with its stack trace, and the form stays open.
                CallBack.KNLogsWrite(LogEnum.DEBUG, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ce.Message + "\r\n" + ce.StackTrace);
            }
        }
        #endregion

        #region====按钮处理=============
        /// <summary>
        /// 确认处理程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            try
            {
                // The account is checked first; each failed check shows a message and returns
                // without sending anything.
                if (cfcSubAccount.Value != "")
                {
                    DefaultSubUser = cfcSubAccount.Value;

                }
                else
                {
                    MessageBox.Show("请设置分账户！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                int _tmpRemain = 0;
                // TryParse rejects empty text, non-digits and values outside the int range, such
                // as "99999999999"; " 5 " is accepted as 5 after Trim.
                if (!int.TryParse(this.txtRemain_forbid.Text.Trim(), out _tmpRemain))
                {
                    MessageBox.Show("收盘前禁止开仓值不是整数类型或者不在范围内！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // "-3" parses, but it is still rejected here; 0 is allowed and is the default.
                if (_tmpRemain < 0)
                {
                    MessageBox.Show("收盘前禁止开仓值必须大于等于0！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }


                // A night ban is accepted only together with the permanent flag.
                if (cbNight.Checked && !checkbProhibitTime.Checked)
                {
                    MessageBox.Show("禁止夜盘必须勾选永久生效！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                char _night = cbNight.Checked ? '0' : '1';  //0是禁止/1是不禁止
                char _open = cbOpen.Checked ? '0' : '1';  //0是禁止/1是不禁止
                // Unlike the two bans, checked maps to '1' here, matching the '0'/'1' test in
                // SetInfo.
                char _tmFlag = checkbProhibitTime.Checked ? '1' : '0';   //'0'-非永久生效/'1'-永久生效

                int _ret = CallBack.ReqSetSubTradeRight(DefaultSubUser, _night, _tmpRemain, _open, _tmFlag);

                // For example, a night ban with 5 minutes, no opening ban and permanent set logs
                // <NightForbid=0><Remain_forbid=5><Open=1><Permanent=1>, followed by the return
                // code.
                CallBack.KNLogsWrite(LogEnum.INFO, CallBack.GetExchangeTime(), DefaultSubUser, "BuySellRight:<Type=Update>" + "<NightForbid=" + _night
                   + "><Remain_forbid=" + _tmpRemain + "><Open=" + _open + "><Permanent=" + _tmFlag + "><ReqSetSubTradeRight=" + _ret + ">");

                // -100 gets its own disconnected-account warning, and any other non-zero code gets
                // a generic error. Either way the dialog stays open so the user can retry.
                if (_ret != 0)
                {
                    if (_ret == -100)
                    {

                        MessageBox.Show("操作失败，此账户已断开!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        MessageBox.Show("设置交易权限失败!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return;
                }

                // Setting DialogResult on a modally shown form closes it; the caller sees OK only
                // after a zero return.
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

        #region========窗体初始化=============
        /// <summary>
        /// 设置默认值
        /// </summary>
        private void SetControlDefault()
        {
            // Defaults are no bans, 0 minutes and a non-permanent, editable permanent checkbox.
            cbNight.Checked = false;
            cbOpen.Checked = false;
            txtRemain_forbid.Text = "0";
            checkbProhibitTime.Enabled = true;
            checkbProhibitTime.Checked = false;
        }

        /// <summary>
        /// 窗体载入完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BuySellJurisShow_Load(object sender, EventArgs e)
        {
            try
            {
                // The change handler is attached before DataSource is assigned.
                cfcSubAccount.ValueChangeDelegate = new UserControls.CusFilterCombox.ValueChangedelegate(cbBox_TextChanged);
                if (IsUpdate)
                {
                    cfcSubAccount.Enabled = false;
                }

                Dictionary<string, string> _users = new Dictionary<string, string>();
                // The investor map is shared and locked while its ids and names are copied into a
                // new dictionary, so the picker gets its own map. There can be no duplicate keys
                // because the source is itself a dictionary.
                lock (this.Investors)
                {
                    foreach (var k in this.Investors.Keys)
                    {
                        _users.Add(k, Investors[k].InvestorName);
                    }
                }

           
                cfcSubAccount.DataSource = _users;

                // In add mode the lookup is for an empty id, so unless the map holds an empty key
                // the defaults are shown.
                if (BuySellList.ContainsKey(DefaultSubUser))
                {
                    SetInfo(BuySellList[DefaultSubUser]);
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
        #endregion

        #region========选择投资者发生变化=========
        /// <summary>
        /// 投资者选择改变
        /// </summary>
        private void cbBox_TextChanged()
        {
            // An empty picker value leaves both DefaultSubUser and the controls as they are.
            if (cfcSubAccount.Value != "")
                DefaultSubUser = cfcSubAccount.Value;
            else
                return;
            if (BuySellList.ContainsKey(DefaultSubUser))
            {
                SetInfo(BuySellList[DefaultSubUser]);
            }
            else
            {
                SetControlDefault();
            }
        }



        #endregion

        /// <summary>
        /// This handler and the three group-box hover handlers below all collapse the picker's
        /// tree, so it closes when the pointer rests on the form body or on any group.
        /// </summary>
        private void BuySellJurisShow_MouseHover(object sender, EventArgs e)
        {
            cfcSubAccount.ExpandTv(false);       //收缩树
        }

        private void groupBox1_MouseHover(object sender, EventArgs e)
        {
            cfcSubAccount.ExpandTv(false);       //收缩树
        }

        private void groupBox2_MouseHover(object sender, EventArgs e)
        {
            cfcSubAccount.ExpandTv(false);       //收缩树

        }

        private void groupBox4_MouseHover(object sender, EventArgs e)
        {
            cfcSubAccount.ExpandTv(false);       //收缩树
        }
    }
}
