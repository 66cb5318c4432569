/*
 * Lets the user tick accounts and products in two grids, enter an open-lot limit and a
 * cancel-count limit, and send one ReqSetVolumeRight call per ticked pair. The grids are filled
 * from the shared investor and instrument dictionaries in BindViewSource when the form loads.
 * btnConfirm_Click reads the ticks back, checks both numbers, then loops over the pairs and
 * reports failures. On success it leaves the chosen keys in listUsers and listProducts and sets
 * DialogResult to OK.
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
    /// Sets one order-count limit for every ticked account and product pair; FrmMain re-queries
    /// each pair in listUsers x listProducts after OK.
    /// </summary>
    public partial class AddsTradeCountJurisShow : Form
    {
        /// <summary>
        /// Used for the permission requests, the log writes and the exchange time stamped on each
        /// log entry.
        /// </summary>
        private IModuleRightCallBack CallBack;
        /// <summary>
        /// Held by reference, not copied; BindViewSource locks it while reading.
        /// </summary>
        public Dictionary<string, CThostFtdcInvestorField> Investors;
        public Dictionary<string, CThostFtdcInstrumentField> Instruments;
        /// <summary>
        /// Public so the opener can read the ticked keys after the dialog closes; cleared and
        /// refilled on each OK click.
        /// </summary>
        public List<string> listUsers = new List<string>();
        public List<string> listProducts = new List<string>();

        public AddsTradeCountJurisShow(IModuleRightCallBack _callBack, Dictionary<string, CThostFtdcInvestorField> _investors, Dictionary<string, CThostFtdcInstrumentField> _instruments)
        {
            // Grids are only created here; their data is bound later, on Load.
            InitializeComponent();
            Investors = _investors;
            Instruments = _instruments;
            CallBack = _callBack;
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            try
            {
                // Cleared first, so a click that failed validation leaves no stale entries for the
                // next try.
                listUsers.Clear();
                // Walks the view's row handles, so the values come from the rows as the grid
                // currently shows them.
                for (int i = 0; i < gvMain.RowCount; i++)
                {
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

                listProducts.Clear();
                for (int j = 0; j < gvMainProduct.RowCount; j++)
                {
                    if (Convert.ToBoolean(gvMainProduct.GetRowCellValue(j, "Checked")))
                    {
                        listProducts.Add(gvMainProduct.GetRowCellValue(j, "Product").ToString());
                    }
                }
                if (listProducts.Count == 0)
                {
                    MessageBox.Show("请设置品种代码！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                int openCount = 0;
                // TryParse also fails on values outside the Int32 range, such as "3000000000", and
                // this message covers both cases.
                if (!int.TryParse(txtOpenCount.Text.Trim(), out openCount))
                {
                    MessageBox.Show("开仓手数不是整数类型或者不在限制范围内！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // Zero passes this check; only negative values are rejected.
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
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // Sends one request per pair, so 2 accounts and 3 products make 6 calls, each
                // logged with its return code before that code is checked.
                listUsers.ForEach(s =>
                {
                    listProducts.ForEach(p =>
                    {
                        int iRet = CallBack.ReqSetVolumeRight(s, p, openCount, 0, cancleCount, 0, flag);
                        CallBack.KNLogsWrite(LogEnum.DEBUG, CallBack.GetExchangeTime(), s, "TradeCountRight:<Type=Add><Product=" + p + "><openCount=" + openCount + "><cancelCount=" + cancleCount + "><flag=" + flag + "><ReqSetVolumeRight=" + iRet + ">");
                        if (iRet != 0)
                        {
                            // A -100 result is gathered into sb and shown once after the loop, and
                            // the return only skips to the next product.
                            if (iRet == -100)
                            {
                                sb.AppendFormat("操作失败，{0} {1} 账户已断开!\n\r", s, p);
                                return;
                            }
                            // Any other nonzero result shows a box right away, once per failing
                            // pair, and the loop goes on.
                            MessageBox.Show("设置交易数量权限失败!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    });
                });
                if (sb.Length > 0)
                {
                    MessageBox.Show(sb.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                // This is reached after all pairs have been sent. Assigning DialogResult closes
                // the modal dialog.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // On an exception DialogResult is not set, so the dialog stays open and the error
                // goes to the log under the main account.
                CallBack.KNLogsWrite(LogEnum.Error, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Rebuilds both tables from scratch, so calling it again clears every tick.
        /// </summary>
        public void BindViewSource()
        {
            try
            {
                DataTable accountTable = new DataTable();
                accountTable.Columns.Add("Checked", typeof(bool));
                accountTable.Columns.Add("AccountID", typeof(string));
                accountTable.Columns.Add("AccountName", typeof(string));
                // Holding the lock during enumeration only shuts out writers that lock the same
                // dictionary object.
                lock (Investors)
                {
                    foreach (string key in Investors.Keys)
                    {
                        accountTable.Rows.Add(new object[] { false, key, Investors[key].InvestorName });
                    }
                }
                // The column lookups below need the grid to have built its columns from this
                // table, which happens once it is bound.
                gcMain.DataSource = accountTable;
                gvMain.Columns["Checked"].Caption = "选择";
                gvMain.Columns["Checked"].OptionsColumn.AllowEdit = true;
                gvMain.Columns["Checked"].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                gvMain.Columns["Checked"].Width = 15;
                // A check editor makes the bool column togglable in the cell; the other columns
                // are read-only.
                gvMain.Columns["Checked"].ColumnEdit = new RepositoryItemCheckEdit();
                gvMain.Columns["AccountID"].Caption = "账户";
                gvMain.Columns["AccountID"].OptionsColumn.AllowEdit = false;
                gvMain.Columns["AccountID"].Width = 50;
                gvMain.Columns["AccountName"].Caption = "账户名称";
                gvMain.Columns["AccountName"].OptionsColumn.AllowEdit = false;
                gvMain.Columns["AccountName"].Width = 69;

                DataTable productTable = new DataTable();
                productTable.Columns.Add("Checked", typeof(bool));
                DataColumn productColumn = new DataColumn("Product", typeof(string));
                productTable.Columns.Add(productColumn);
                // With Product as the primary key, Rows.Find can reject duplicates. For example,
                // instruments rb2405 and rb2410 that share product rb give three rows: rb, rb2405
                // and rb2410.
                productTable.PrimaryKey = new DataColumn[] { productColumn };
                lock (Instruments)
                {
                    // As in TradeCountJurisShow: each product once, then its contracts, so a limit
                    // can be set for a whole product or a single contract.
                    foreach (string key in Instruments.Keys)
                    {
                        if (productTable.Rows.Find(Instruments[key].ProductID) == null)
                        {
                            productTable.Rows.Add(new object[] { false, Instruments[key].ProductID });
                        }
                        // If a contract key equals its ProductID, this Find succeeds and no second
                        // row is added.
                        if (productTable.Rows.Find(key) == null)
                        {
                            productTable.Rows.Add(new object[] { false, key });
                        }
                    }
                }
                gcMainProduct.DataSource = productTable;
                gvMainProduct.Columns["Checked"].Caption = "选择";
                gvMainProduct.Columns["Checked"].OptionsColumn.AllowEdit = true;
                gvMainProduct.Columns["Checked"].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                gvMainProduct.Columns["Checked"].Width = 15;
                gvMainProduct.Columns["Checked"].ColumnEdit = new RepositoryItemCheckEdit();
                gvMainProduct.Columns["Product"].Caption = "品种";
                gvMainProduct.Columns["Product"].OptionsColumn.AllowEdit = false;
                gvMainProduct.Columns["Product"].Width = 69;
            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.Error, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        private void AddsTradeCountJurisShow_Load(object sender, EventArgs e)
        {
            // Binding happens here instead of in the constructor, so the dictionaries are read
            // when the form is shown.
            BindViewSource();
        }
    }
}
