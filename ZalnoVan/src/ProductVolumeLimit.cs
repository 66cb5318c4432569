/*
 * Edits the volume limits of one sub-account on one product: net position, total position and
 * largest single open, plus a permanent flag. On Load both pickers are filled from the shared
 * investor and instrument dictionaries under their locks and then disabled. An existing entry,
 * found under the key DefaultSubUser + DefaultProduct, is copied into the controls by SetInfo.
 * Confirm reads both picker values, checks all three volumes as non-negative integers and sends
 * them through the callback with the flag as '1' or '0'. It closes with OK only when the call
 * returns 0.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LorsaTra;
using BralezaIPlugIn.IFactory;
using LorsaTra.Trade;

namespace ZalnoVan
{
    public partial class ProductVolumeLimit : Form
    {
        /// <summary>
        /// Keyed by sub-account followed by product, as DataMemory keeps them.
        /// </summary>
        Dictionary<string, ProductVolumeLimitRightField> LimitList;
        /// <summary>
        /// The two key parts of the edited entry. The constructor sets them, and confirm overwrites
        /// them with the picker values before sending.
        /// </summary>
        public string DefaultSubUser = "";
        public string DefaultProduct = "";
        private IModuleRightCallBack CallBack;
        public Dictionary<string, CThostFtdcInvestorField> Investors;
        /// <summary>
        /// Read only on Load, to list the distinct product IDs.
        /// </summary>
        private Dictionary<string, CThostFtdcInstrumentField> Instruments;

        public ProductVolumeLimit(Dictionary<string, ProductVolumeLimitRightField> _limit, string _user, IModuleRightCallBack _callBack, string _product, Dictionary<string, CThostFtdcInvestorField> _investors, Dictionary<string, CThostFtdcInstrumentField> _instruments)
        {
            InitializeComponent();
            Investors = _investors;
            Instruments = _instruments;
            LimitList = _limit;
            DefaultSubUser = _user;
            DefaultProduct = _product;
            CallBack = _callBack;
        }

        /// <summary>
        /// Selects the product first and then the account, scanning each picker's DataSource for
        /// the matching key. Both DataSource assignments in the Load handler must therefore come
        /// first; an unmatched key leaves that picker unselected while the text boxes are still
        /// filled.
        /// </summary>
        private void SetInfo(ProductVolumeLimitRightField _limit)
        {
            try
            {
                foreach (KeyValuePair<string, string> item in cfcVarieties.DataSource)
                {
                    if (item.Key == DefaultProduct)
                    {
                        cfcVarieties.SetValue(item.Key, item.Value, true);
                        break;
                    }
                }
                foreach (KeyValuePair<string, string> item in cfcSubAccount.DataSource)
                {
                    if (item.Key == DefaultSubUser)
                    {
                        cfcSubAccount.SetValue(item.Key, item.Value, true);
                        break;
                    }
                }
                txtpositionNetVolume.Text = _limit.position_net_volume.ToString();
                txtpositionTotalVolume.Text = _limit.position_total_volume.ToString();
                txtonceOpenVolume.Text = _limit.once_open_volume.ToString();
                // Flag '0' leaves the box unticked and editable; any other value ticks and locks
                // it, so the limit stays permanent in this dialog.
                if (_limit.flag == '0')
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
            catch (Exception exp)
            {
                CallBack.KNLogsWrite(LogEnum.LOGWARNING, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, exp.Message + "\r\n" + exp.StackTrace);
            }
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            try
            {
                if (cfcSubAccount.Value != "")
                {
                    DefaultSubUser = cfcSubAccount.Value;
                }
                else
                {
                    MessageBox.Show("请设置分账户！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // The product check runs only after the account check passes; each failure shows
                // its own message and keeps the dialog open.
                if (cfcVarieties.Value != "")
                {
                    DefaultProduct = cfcVarieties.Value;
                }
                else
                {
                    MessageBox.Show("请设置品种代码！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                int positionNetVolume = 0;
                int positionTotalVolume = 0;
                int onceOpenVolume = 0;
                // The fields are checked in order: net, total, then single open, and the first bad
                // field stops the confirm. Integer parsing rejects "3.5", "-2" parses but fails
                // the range check, and "0" passes.
                if (!int.TryParse(txtpositionNetVolume.Text.Trim(), out positionNetVolume))
                {
                    MessageBox.Show("净持仓数量限制输入有误！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if (positionNetVolume < 0)
                {
                    MessageBox.Show("净持仓数量限制数值必须大于等于0！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (!int.TryParse(txtpositionTotalVolume.Text.Trim(), out positionTotalVolume))
                {
                    MessageBox.Show("总持仓数量限制输入有误！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if (positionTotalVolume < 0)
                {
                    MessageBox.Show("总持仓数量限制数值必须大于等于0！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (!int.TryParse(txtonceOpenVolume.Text.Trim(), out onceOpenVolume))
                {
                    MessageBox.Show("单次开仓最大手数限制输入有误！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if (onceOpenVolume < 0)
                {
                    MessageBox.Show("单次开仓最大手数限制数值必须大于等于0！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // Produces the same '1'/'0' char form that SetInfo reads back from the flag field.
                char isPermanent = checkbProhibitTime.Checked ? '1' : '0';
                int result = CallBack.ReqSetProductVolumeLimitRight(DefaultSubUser, DefaultProduct, positionNetVolume, positionTotalVolume, onceOpenVolume, isPermanent);
                CallBack.KNLogsWrite(LogEnum.Info, CallBack.GetExchangeTime(), DefaultSubUser, "ProductRight:<Type=Update><Product=" + DefaultProduct + "><positionNetVolume=" + positionNetVolume
                    + "><positionTotalVolume=" + positionTotalVolume + "><onceOpenVolume=" + onceOpenVolume + "><isPermanent=" + isPermanent + "><ReqSetProductVolumeLimitRight=" + result + ">");
                // -100 gets a warning and any other non-zero code gets an error box. Both return
                // without a DialogResult, so the user can retry.
                if (result != 0)
                {
                    if (result == -100)
                    {
                        MessageBox.Show("操作失败，此账户已断开!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    MessageBox.Show("设置品种数量权限失败!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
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

        private void ProductVolumeLimit_Load(object sender, EventArgs e)
        {
            try
            {
                // The sub-account and product are the key of the edited entry.
                cfcSubAccount.Enabled = false;
                cfcVarieties.Enabled = false;

                // Add cannot hit a duplicate here because the keys come from a dictionary.
                Dictionary<string, string> subAccountItem = new Dictionary<string, string>();
                lock (Investors)
                {
                    foreach (var item in Investors.Keys)
                    {
                        subAccountItem.Add(item, Investors[item].InvestorName);
                    }
                }
                cfcSubAccount.DataSource = subAccountItem;

                Dictionary<string, string> items = new Dictionary<string, string>();
                lock (Instruments)
                {
                    foreach (var item in Instruments.Keys)
                    {
                        // Several instruments share one ProductID, and ContainsKey keeps only the
                        // first, so Add never meets a duplicate. Key and value are both the
                        // product ID, which suits the picker's "{0}" display format.
                        if (items.ContainsKey(Instruments[item].ProductID) == false)
                        {
                            items.Add(Instruments[item].ProductID, Instruments[item].ProductID);
                        }
                    }
                }
                cfcVarieties.DataSource = items;
                // The key is the account and product joined with no separator; for example,
                // account 8001 and product ag give "8001ag". It must match the way LimitList was
                // filled.
                if (LimitList.ContainsKey(DefaultSubUser + DefaultProduct))
                {
                    SetInfo(LimitList[DefaultSubUser + DefaultProduct]);
                }
            }
            catch (Exception exp)
            {
                // An exception thrown inside either lock block releases that lock as it leaves the
                // block; it is then logged as a warning under the main account.
                CallBack.KNLogsWrite(LogEnum.LOGWARNING, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, exp.Message + "\r\n" + exp.StackTrace);
            }
        }
    }
}
