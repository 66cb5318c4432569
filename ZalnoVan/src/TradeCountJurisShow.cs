/*
 * Edits one trading-volume permission, an open-volume limit, a cancel-count limit and a flag, for
 * one sub-account and product pair, and submits it through the callback. Either constructor stores
 * the shared dictionaries; the second also presets the pair and sets update mode. On Load, both
 * pickers are filled from the investor and instrument dictionaries, and any existing entry in
 * FundList is shown. Later picker changes look the pair up again. Confirm validates the input,
 * then calls ReqSetVolumeRight, and closes the dialog with OK only when that call returns 0.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LorsaTra;
using BralezaIPlugIn;
using BralezaIPlugIn.IFactory;
using LorsaTra.Trade;

namespace ZalnoVan
{
    public partial class TradeCountJurisShow : Form
    {
        /// <summary>
        /// Existing permissions, keyed by sub-account id followed directly by the product code:
        /// sub-account "A01" and product "cu" give the key "A01cu".
        /// </summary>
        Dictionary<string, VolumeRightField> FundList;
        /// <summary>
        /// Becomes true only in the second constructor; Load then disables both pickers so the
        /// edited pair cannot change.
        /// </summary>
        bool IsUpdate;
        public string DefaultSubUser = "";
        public string DefaultProduct = "";
        private IModuleRightCallBack CallBack;
        /// <summary>
        /// Keyed by sub-account id; Load uses each investor's name as the display text for the
        /// sub-account picker.
        /// </summary>
        public Dictionary<string, CThostFtdcInvestorField> Investors;
        private Dictionary<string, CThostFtdcInstrumentField> Instruments;
        /// <summary>
        /// Creates the form for a new entry: the pair defaults stay empty and IsUpdate stays false,
        /// so both pickers remain editable.
        /// </summary>
        public TradeCountJurisShow(Dictionary<string, VolumeRightField> _func, IModuleRightCallBack _callBack, Dictionary<string, CThostFtdcInvestorField> _investors, Dictionary<string, CThostFtdcInstrumentField> _instruments)
        {
            InitializeComponent();

            Investors = _investors;
            FundList = _func;
            Instruments = _instruments;
            CallBack = _callBack;
        }

        /// <summary>
        /// Creates the form for editing the permission of the given sub-account and product.
        /// </summary>
        public TradeCountJurisShow(Dictionary<string, VolumeRightField> _func, string _user, IModuleRightCallBack _callBack, string _product, Dictionary<string, CThostFtdcInvestorField> _investors, Dictionary<string, CThostFtdcInstrumentField> _instruments )
        {
            InitializeComponent();
            Investors = _investors;
            Instruments = _instruments;
            FundList = _func;
            DefaultSubUser = _user;
            DefaultProduct = _product;
            IsUpdate = true;
            CallBack = _callBack;
           
        }

        /// <summary>
        /// Runs when the sub-account picker's value changes. The new sub-account is stored before
        /// the product check, so it is kept even when no product is chosen yet and nothing is
        /// looked up.
        /// </summary>
        private void cbBox_TextChanged()
        {
            DefaultSubUser = this.cfcSubAccount.Value;
            if (cfcVarieties.Value != "")
            {
                DefaultProduct = this.cfcVarieties.Value;
            }
            else
            {
                return;
            }
         
            // Shows the stored limits for the new pair, or resets the inputs to zeros when the
            // pair has none.
            if(FundList.ContainsKey(DefaultSubUser + DefaultProduct))
            {
                SetInfo(FundList[DefaultSubUser + DefaultProduct]);
            }
            else
            {
                SetControlDefault();
            }

        }

        /// <summary>
        /// Copies a stored permission into the controls and reselects the current pair in both
        /// pickers. A failure is logged under the main account instead of being shown to the user.
        /// </summary>
        private void SetInfo(VolumeRightField _func)
        {
            try
            {
          
                Dictionary<string, string> items = cfcVarieties.DataSource;
                // Each picker is searched by key so SetValue gets both the key and its display
                // text.
                foreach (KeyValuePair<string, string> item in items)
                {
                    if (item.Key == DefaultProduct)
                    {
                        cfcVarieties.SetValue(item.Key, item.Value, true);
                        break;
                    }
                }
          
                Dictionary<string, string> items1 = cfcSubAccount.DataSource;
                foreach (KeyValuePair<string, string> item in items1)
                {
                    if (item.Key == DefaultSubUser)
                    {
                        cfcSubAccount.SetValue(item.Key, item.Value, true);
                        break;
                    }
                }

                this.txtOpenCount.Text = _func.order_open_volume.ToString();

                this.txtCancelCount.Text = _func.cancel_count.ToString();
                // A flag of '0' leaves the checkbox free to toggle. Any other value shows it
                // checked and locked, so a flag that is already set cannot be cleared from this
                // form.
                if (_func.flag == '0')
                {
                    this.checkbProhibitTime.Checked = false;
                    this.checkbProhibitTime.Enabled = true;
                }
                else
                {
                    this.checkbProhibitTime.Checked = true;
                    this.checkbProhibitTime.Enabled = false;
                }

            }
            catch (Exception exp)
            {
                CallBack.KNLogsWrite(LogEnum.LOGWARNING, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, exp.Message + "\r\n" + exp.StackTrace);
            }
        }

        /// <summary>
        /// The checks run in a fixed order: sub-account, product, open volume, then cancel count.
        /// The first failure shows a message and stops before any request is sent.
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.cfcSubAccount.Value != "")
                {
                    DefaultSubUser = this.cfcSubAccount.Value;
                }
                else
                {
                    MessageBox.Show("请设置分账户！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                if (this.cfcVarieties.Value != "")
                {
                    DefaultProduct = this.cfcVarieties.Value;
                }
                else
                {
                    MessageBox.Show("请设置品种代码！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                int openCount = 0;
                // TryParse rejects text that is not a whole number or that is out of Int32 range.
                // A negative value passes this check and is rejected by the next test.
                if (!int.TryParse(txtOpenCount.Text.Trim(), out openCount))
                {
                    MessageBox.Show("开仓手数不是整数类型或者不在限制范围内！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (openCount < 0)
                {
                    MessageBox.Show("开仓手数数值必须大于等于0！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                int cancleCount = 0;
                if (!int.TryParse(txtCancelCount.Text.Trim(), out cancleCount))
                {
                    MessageBox.Show("撤单手数不是整数类型或者不在限制范围内！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (cancleCount < 0)
                {
                    MessageBox.Show("撤单手数数值必须大于等于0！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                bool flag = checkbProhibitTime.Checked;
                // The two zeros are fixed arguments that this form never edits. The request result
                // is logged at debug level before it is checked.
                int iRet = CallBack.ReqSetVolumeRight(DefaultSubUser, DefaultProduct, openCount, 0, cancleCount, 0, flag);
                CallBack.KNLogsWrite(LogEnum.DEBUG, CallBack.GetExchangeTime(), DefaultSubUser, "TradeCountRight:<Type=Update><Product=" + DefaultProduct + "><openCount=" + openCount + "><cancelCount=" + cancleCount + "><flag=" + flag + "><ReqSetVolumeRight=" + iRet + ">");
                if (iRet != 0)
                {
                    // A return of -100 gets its own message; every other non-zero result gets the
                    // generic failure message. The form stays open in both cases.
                    if (iRet == -100)
                    {
                        MessageBox.Show("操作失败，此账户已断开!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    MessageBox.Show("设置交易数量权限失败!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Setting DialogResult closes a form shown with ShowDialog and reports OK to the
                // caller.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception exp)
            {
                CallBack.KNLogsWrite(LogEnum.LOGWARNING, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, exp.Message + "\r\n" + exp.StackTrace);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Connects the picker change handlers, fills both pickers, then shows the preset pair's
        /// entry or zeros.
        /// </summary>
        private void TradeCountJurisShow_Load(object sender, EventArgs e)
        {
            try
            {
                this.cfcVarieties.ValueChangeDelegate = cfcVarieties_SelectedIndexChanged;
                this.cfcSubAccount.ValueChangeDelegate = cbBox_TextChanged;
                if (this.IsUpdate)
                {
                    this.cfcSubAccount.Enabled = false;
                    this.cfcVarieties.Enabled = false;
                }

                Dictionary<string, string> subAccountItem = new Dictionary<string, string>();
                // The lock is held only while the dictionary is copied into the picker's item
                // list.
                lock (Investors)
                {
                    foreach (var item in Investors.Keys)
                    {
                        subAccountItem.Add(item, Investors[item].InvestorName);
                    }
                }
                cfcSubAccount.DataSource = subAccountItem;

                {
                    // The product list holds each distinct ProductID once, plus every instrument
                    // id. Each entry maps to itself, so key and display text are the same.
                    Dictionary<string, string> items = new Dictionary<string, string>();
                    lock (Instruments)
                    {
                        foreach (var item in Instruments.Keys)
                        {
                            if (items.ContainsKey(Instruments[item].ProductID) == false)
                            {
                                items.Add(Instruments[item].ProductID, Instruments[item].ProductID);
                            }
                            items.Add(item, item);
                        }
                    }
                    cfcVarieties.DataSource = items;
                    // In update mode this shows the limits of the preset pair. Otherwise the key
                    // is built from the empty defaults.
                    if (FundList.ContainsKey(DefaultSubUser + DefaultProduct))
                    {
                        SetInfo(FundList[DefaultSubUser + DefaultProduct]);
                    }
                    else
                    {
                        SetControlDefault();
                    }

                }
            }
            catch (Exception exp)
            {
                CallBack.KNLogsWrite(LogEnum.LOGWARNING, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, exp.Message + "\r\n" + exp.StackTrace);
            }

        }
        /// <summary>
        /// Resets the inputs for a pair that has no stored permission: both limits show 0 and the
        /// flag is unchecked and editable.
        /// </summary>
        private void SetControlDefault()
        {
            this.txtOpenCount.Text = "0";
            this.txtCancelCount.Text = "0";
            this.checkbProhibitTime.Enabled = true;
            this.checkbProhibitTime.Checked = false;
        }

        /// <summary>
        /// Runs when the product picker's value changes. Unlike the sub-account handler, it looks
        /// the pair up with the last stored sub-account rather than rereading that picker.
        /// </summary>
        private void cfcVarieties_SelectedIndexChanged()
        {
            if (cfcVarieties.Value != "")
            {
                DefaultProduct = this.cfcVarieties.Value;
            }
            else
            {
                return;
            }

            if (FundList.ContainsKey(DefaultSubUser + DefaultProduct))
            {
                SetInfo(FundList[DefaultSubUser + DefaultProduct]);
            }
            else
            {
                SetControlDefault();
            }
        }

        /// <summary>
        /// Hovering over the form calls ExpandTv(false) on both pickers.
        /// </summary>
        private void TradeCountJurisShow_MouseHover(object sender, EventArgs e)
        {
            this.cfcSubAccount.ExpandTv(false);
            this.cfcVarieties.ExpandTv(false);
        }

    }
}
