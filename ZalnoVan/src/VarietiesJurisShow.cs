/*
 * Edits the product right of one sub-account and product. The constructor stores the shared
 * dictionaries and the key of the entry. Load fills both filter combos, locks them, and preselects
 * the stored values when ProductList holds that entry. Confirm sends the chosen instrument type
 * through CallBack and logs the request code. The dialog closes with OK only when that code is 0.
 * Exceptions in Load, SetInfo and Confirm are logged as warnings against the main account and are
 * not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LorsaTra;
using BralezaIPlugIn.IFactory;
using LorsaTra.Trade;

namespace ZalnoVan
{
    public partial class VarietiesJurisShow : Form
    {
        /// <summary>
        /// Keyed by sub-account followed by product, as DataMemory keeps them.
        /// </summary>
        Dictionary<string, ProductRightField> ProductList;
        /// <summary>
        /// Load reads this and DefaultProduct to find the entry, and btnConfirm_Click overwrites
        /// both with the combo values before sending the request.
        /// </summary>
        public string DefaultSubUser = "";
        public string DefaultProduct = "";
        private IModuleRightCallBack CallBack;
        /// <summary>
        /// Load locks Investors and Instruments while it copies from them.
        /// </summary>
        public Dictionary<string, CThostFtdcInvestorField> Investors;
        private Dictionary<string, CThostFtdcInstrumentField> Instruments;

        /// <summary>
        /// Opens the dialog to edit the product right for one sub-account and product.
        /// </summary>
        public VarietiesJurisShow(Dictionary<string, ProductRightField> _rights, string _user, IModuleRightCallBack _callBack, string _product, Dictionary<string, CThostFtdcInvestorField> _investors, Dictionary<string, CThostFtdcInstrumentField> _instruments)
        {
            InitializeComponent();
            Investors = _investors;
            Instruments = _instruments;
            ProductList = _rights;
            DefaultSubUser = _user;
            DefaultProduct = _product;
            CallBack = _callBack;
        }

        /// <summary>
        /// Selects the first DataSource item whose key equals the default; when none matches, that
        /// combo stays without a selection. Must run after Load has assigned both DataSource
        /// values.
        /// </summary>
        private void SetInfo(ProductRightField _product)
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
                // '0' 全部合约, any other value 主力合约, as FrmMain shows it.
                rbAllContract.Checked = _product.instrument_type == '0';
                rbMainContract.Checked = _product.instrument_type != '0';
            }
            catch (Exception exp)
            {
                // The error is only logged, so a failure here leaves the dialog open with whatever
                // was set before it.
                CallBack.KNLogsWrite(LogEnum.LOGWARNING, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, exp.Message + "\r\n" + exp.StackTrace);
            }
        }

        /// <summary>
        /// An empty sub-account or product shows a prompt and returns without closing, so
        /// DefaultSubUser may already hold the new value when the product check fails.
        /// </summary>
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
                if (cfcVarieties.Value != "")
                {
                    DefaultProduct = cfcVarieties.Value;
                }
                else
                {
                    MessageBox.Show("请设置品种代码！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // Uses the same mapping that SetInfo reads back: main contract gives '1', all
                // contracts gives '0'.
                char instrumentType = rbMainContract.Checked ? '1' : '0';
                // operatorFlag '0' sets the right; FrmMain's delete sends '1'.
                int result = CallBack.ReqSetSubProductRight(DefaultSubUser, '0', DefaultProduct, instrumentType);
                // The log records the request code whether it succeeded or not.
                CallBack.KNLogsWrite(LogEnum.INFO, CallBack.GetExchangeTime(), DefaultSubUser, "ProductRight:<Type=Update><Product=" + DefaultProduct + "><InstrumentType=" + instrumentType + "><ReqSetSubProductRight=" + result + ">");
                // 0 means success. -100 reports a disconnected account, and any other code gets
                // the generic failure message; in both failure cases the dialog stays open.
                if (result != 0)
                {
                    if (result == -100)
                    {
                        MessageBox.Show("操作失败，此账户已断开!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    MessageBox.Show("设置品种权限失败!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Setting DialogResult closes a form shown with ShowDialog and hands OK to the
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

        private void VarietiesJurisShow_Load(object sender, EventArgs e)
        {
            try
            {
                // The sub-account and product are the key of the edited entry.
                cfcSubAccount.Enabled = false;
                cfcVarieties.Enabled = false;

                Dictionary<string, string> subAccountItem = new Dictionary<string, string>();
                lock (Investors)
                {
                    foreach (var item in Investors.Keys)
                    {
                        // Keys come from a dictionary's keys, so Add never meets a duplicate here.
                        subAccountItem.Add(item, Investors[item].InvestorName);
                    }
                }
                cfcSubAccount.DataSource = subAccountItem;

                Dictionary<string, string> items = new Dictionary<string, string>();
                lock (Instruments)
                {
                    foreach (var item in Instruments.Keys)
                    {
                        // Many instruments share one ProductID, and only the first adds it.
                        // Example: two instruments of product P give the single entry P→P.
                        if (items.ContainsKey(Instruments[item].ProductID) == false)
                        {
                            items.Add(Instruments[item].ProductID, Instruments[item].ProductID);
                        }
                    }
                }
                cfcVarieties.DataSource = items;
                // The key is the plain concatenation; sub-account A1 and product P look up "A1P".
                // If it is absent, SetInfo is skipped and rbAllContract keeps its designer
                // default.
                if (ProductList.ContainsKey(DefaultSubUser + DefaultProduct))
                {
                    SetInfo(ProductList[DefaultSubUser + DefaultProduct]);
                }
            }
            catch (Exception exp)
            {
                CallBack.KNLogsWrite(LogEnum.LOGWARNING, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, exp.Message + "\r\n" + exp.StackTrace);
            }
        }
    }
}
