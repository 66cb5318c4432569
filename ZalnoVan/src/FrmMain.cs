/*
 * Hosts a modal form for viewing and editing per-sub-account risk rules in six grids, and plugs
 * into a host through IPlugIn and IMenuStrip. The host must call Initialize(callback) first: it
 * stores the callback, subscribes to investor and monitor-right messages, and loads OperJs, which
 * the menu getter and FrmMain_Load both read. On load, each DataTable gets its columns, the
 * callback is asked to re-query every rule kind for each known investor, and the Bind* methods
 * copy the callback's dictionaries into the tables. PushData receives host messages, keeps
 * Investors current and marshals table rebinds onto the UI thread. The add and edit buttons open
 * child dialogs, re-query the affected accounts on OK, and rebind.
 */
using DevExpress.XtraGrid.Views.Grid;
using BralezaIPlugIn;
using BralezaIPlugIn.IFactory;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LorsaTra;
using LorsaTra.Trade;
using DevExpress.XtraGrid.Views.Base;
using LorsaTra.Trade.KNMessage;

namespace ZalnoVan
{
    public partial class FrmMain : Form, IPlugIn, IMenuStrip
    {
        /// <summary>
        /// 权限插件回调对象
        /// </summary>
        private IModuleRightCallBack CallBack;
        //权限设置 true：表示具备权限，false：表示无权限
        public Dictionary<string, CThostFtdcInvestorField> Investors = new Dictionary<string, CThostFtdcInvestorField>();
        /// <summary>
        /// Every contract the callback returns, keyed by string; filled in FrmMain_Load and passed
        /// to the trade-count, product and product-volume dialogs, so those dialogs see an empty
        /// map until the form has loaded once.
        /// </summary>
        private Dictionary<string, CThostFtdcInstrumentField> Instruments = new Dictionary<string, CThostFtdcInstrumentField>();
        /// <summary>
        /// Monitor-right switches from CallBack.RequestMonitorRight(), assigned in
        /// Initialize(callback); key 1 controls the menu entry and key 16 the custom-rules tab, and
        /// a missing key is treated as false.
        /// </summary>
        private Dictionary<int, bool> OperJs;
        /// <summary>
        /// 交易指令权限
        /// </summary>
        private DataTable dtBuySell;
        /// <summary>
        /// 资金权限
        /// </summary>
        private DataTable dtFunds;
        /// <summary>
        /// 品种交易权限
        /// </summary>
        private DataTable dtProduct;
        /// <summary>
        /// 自定义风控权限
        /// </summary>
        private DataTable dtCustom;
        /// <summary>
        /// 交易数量权限
        /// </summary>
        private DataTable dtTradeNum;
        /// <summary>
        /// Product volume-limit rows (net position, total position, max lots per open order); its
        /// columns are built in FrmMain_Load like the other five tables.
        /// </summary>
        private DataTable dtProductVolum;

        /// <summary>
        /// Sub-account the grids are filtered to when the form loads; an empty string shows all
        /// accounts. The menu click clears it, while an N_OpenJurisdiction message sets it before
        /// showing the form.
        /// </summary>
        public string DefaultUser="";
        /// <summary>
        /// The single "权限设置" menu entry; it is kept as a field so PushData can change its
        /// visibility later when a monitor-right response arrives.
        /// </summary>
        private ToolStripMenuItem _toolstripmenuitem = new ToolStripMenuItem();
        /// <summary>
        /// After the designer layout is built, each of the six grids gets cell-level focus drawing
        /// and a RowClick handler that turns a double-click into that tab's edit button.
        /// </summary>
        public FrmMain()
        {
            InitializeComponent();
            this.gvBuySell.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.gvBuySell.RowClick += gvBuySell_RowClick;

            this.gvCustom.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.gvCustom.RowClick += gvCustom_RowClick;

            this.gvFund.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.gvFund.RowClick += gvFund_RowClick;

            this.gvProduct.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.gvProduct.RowClick += gvProduct_RowClick;

            this.gvTradeNum.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.gvTradeNum.RowClick += gvTradeNum_RowClick;

            this.gvProductVolum.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.gvProductVolum.RowClick += gvProductVolum_RowClick;        

            
        }

        /// <summary>
        /// Each RowClick handler reads Clicks from the event args, which RowClickEventArgs carries
        /// as a MouseEventArgs; only Clicks == 2 opens the editor, so a single click just moves the
        /// focused row.
        /// </summary>
        private void gvProductVolum_RowClick(object sender, RowClickEventArgs e)
        {
            if ((e as MouseEventArgs ).Clicks == 2)
            {
                // Calls the edit handler directly, so the same focused-row check and dialog flow
                // apply as for a button press.
                sbUpdateProductVolum_Click(sbUpdateProductVolum, new EventArgs());
            }
        }

        private void gvTradeNum_RowClick(object sender, RowClickEventArgs e)
        {
            if ((e as MouseEventArgs).Clicks == 2)
            {
                btnTradeNumUpdate_Click(btnTradeNumUpdate, new EventArgs());
            }
        }

        private void gvProduct_RowClick(object sender, RowClickEventArgs e)
        {
            if ((e as MouseEventArgs).Clicks == 2)
            {
                btnProductUpdate_Click(btnProductUpdate, new EventArgs());
            }
        }

        private void gvFund_RowClick(object sender, RowClickEventArgs e)
        {
            if ((e as MouseEventArgs).Clicks == 2)
            {
                btnFundUpdate_Click(btnFundUpdate, new EventArgs());
            }
        }

        private void gvCustom_RowClick(object sender, RowClickEventArgs e)
        {
            if ((e as MouseEventArgs).Clicks == 2)
            {
                btnCustomUpdate_Click(btnCustomUpdate, new EventArgs());
            }
        }

        private void gvBuySell_RowClick(object sender,RowClickEventArgs e)
        {
            if ((e as MouseEventArgs).Clicks == 2)
            {
                btnUpdate_Click(btnUpdate, new EventArgs());
            }
        }

        /// <summary>
        /// Runs when the form is first shown and needs CallBack and OperJs from
        /// Initialize(callback); its first step puts the custom-rules tab back into the tab control
        /// only when OperJs has key 16 set to true, and otherwise detaches it.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            try
            {
                //打开权限设置
                tpCostom.Parent = OperJs.ContainsKey(16) ? (OperJs[16] ? tcJurisdiction : null) : null;

                // The same filter string goes to all six grids, so opening the form for one
                // sub-account limits every tab to that account's rows; for example DefaultUser
                // "A01" gives the filter 分账户='A01'.
                string sFilter = "";
                //设置当前用户
                if (DefaultUser != "")
                {
                    sFilter = "分账户='" + DefaultUser + "'";
                }
                this.gvBuySell.ActiveFilterString = sFilter;
                this.gvCustom.ActiveFilterString = sFilter;
                this.gvFund.ActiveFilterString = sFilter;
                this.gvProduct.ActiveFilterString = sFilter;
                this.gvTradeNum.ActiveFilterString = sFilter;
                this.gvProductVolum.ActiveFilterString = sFilter;

                gvBuySell.OptionsView.ShowFooter = false;
                gvCustom.OptionsView.ShowFooter = false;
                gvFund.OptionsView.ShowFooter = false;
                gvProduct.OptionsView.ShowFooter = false;
                gvTradeNum.OptionsView.ShowFooter = false;
                gvProductVolum.OptionsView.ShowFooter = false;

                // New tables are created on each load, so rows bound earlier are not carried over;
                // PushData and the button handlers later rebind these same instances.
                dtBuySell = new DataTable();
                dtFunds = new DataTable();
                dtProduct = new DataTable();
                dtCustom = new DataTable();
                dtTradeNum = new DataTable();
                dtProductVolum = new DataTable();

                // Column order here must match the order of values each Bind* method passes to
                // Rows.Add, since rows are added by position, and the column-width code below also
                // picks columns by index.
                dtBuySell.Columns.AddRange(new DataColumn[]{
                    new DataColumn("分账户", typeof(string)),
                    new DataColumn("账户名称", typeof(string)),
                    new DataColumn("开仓权限", typeof(string)),
                    new DataColumn("夜盘交易权限", typeof(string)),
                    new DataColumn("收盘前禁止开仓（分）", typeof(string)),
                    new DataColumn("权限类别", typeof(string))
                });

                dtFunds.Columns.AddRange(new DataColumn[]{
                    new DataColumn("分账户", typeof(string)),
                    new DataColumn("账户名称", typeof(string)),
                    new DataColumn("风险度(%)", typeof(string)),
                    new DataColumn("动态权益", typeof(string)),
                    new DataColumn("权限类别", typeof(string))
                });

                dtProduct.Columns.AddRange(new DataColumn[]{
                    new DataColumn("分账户", typeof(string)),
                    new DataColumn("账户名称", typeof(string)),
                    new DataColumn("品种代码", typeof(string)),
                    new DataColumn("合约类型", typeof(string))
                    });

                dtTradeNum.Columns.AddRange(new DataColumn[]{
                    new DataColumn("分账户", typeof(string)),
                    new DataColumn("账户名称", typeof(string)),
                    new DataColumn("品种代码", typeof(string)),
                    new DataColumn("委托开仓手数", typeof(string)),
                    new DataColumn("撤单笔数", typeof(string)),
                    new DataColumn("权限类别", typeof(string))
                    });

                dtCustom.Columns.AddRange(new DataColumn[]{
                    new DataColumn("分账户", typeof(string)),
                    new DataColumn("账户名称", typeof(string)),
                    new DataColumn("函数类型", typeof(string)),
                    new DataColumn("函数名称", typeof(string)),
                    new DataColumn("函数描述", typeof(string)),
                    new DataColumn("函数内容", typeof(string)),
                    new DataColumn("权限类别", typeof(string))
                    });

				//品种数量
				dtProductVolum.Columns.AddRange(new DataColumn[]{
                    new DataColumn("分账户", typeof(string)),
                    new DataColumn("账户名称", typeof(string)),
                    new DataColumn("品种代码", typeof(string)),
					new DataColumn("净持仓（手）", typeof(string)),
					new DataColumn("总持仓（手）", typeof(string)),
					new DataColumn("单笔开仓最大手数", typeof(string)),
                    new DataColumn("权限类别", typeof(string))
                    });
                // The callback's stored rules are cleared and then re-requested per investor with
                // an empty product, so the Bind calls below read whatever the callback holds after
                // these requests; later pushes of the matching message types rebind each table
                // through PushData.
                CallBack.ClearRight();
                // Investors is enumerated here without taking its lock, while PushData adds to it
                // under lock from the host's calls.
                foreach (string key in Investors.Keys)
                {
                    //交易指令权限
                    CallBack.ReqQrySubTradeRight(key);
                    //资金权限
                    CallBack.ReqQryFundRight(key);
                    //自定义函数权限
                    CallBack.ReqQryFuncRight(key);
                    //品种交易权限
                    CallBack.ReqQryProductRight(key, "");
                    //交易数量权限
                    CallBack.ReqQryVolumeRight(key, "");
					//品种数量权限
					CallBack.ReqQryProductVolumeLimitRight(key,"");
                }

                //展示自定义函数权限
                BindFuncRight(dtCustom);
                //交易指令权限
                BindBSOffsetRight(dtBuySell);
                //品种交易权限
                BindProductRight(dtProduct);
                //资金权限
                BindFundRight(dtFunds);
                //交易数量权限
                BindVolumeRight(dtTradeNum);
				//品种数量权限
                BindProductVolumeRight(dtProductVolum);

                //获取全部合约
                Instruments = CallBack.RequestInstorment();

                // The grid builds its columns from the DataTable when DataSource is set, so the
                // width settings indexed by position come after this line; index 4 here is the
                // minutes-before-close column.
                gcBuySell.DataSource = dtBuySell;
                // The display-text and cell-colour handlers are shared by all six grids; the
                // colour handler works on the display text, so it depends on the translation done
                // by the display-text handler.
                gvBuySell.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler(gv_CustomColumnDisplayText);
                gvBuySell.RowCellStyle += new RowCellStyleEventHandler(gv_RowCellStyle);
                gvBuySell.Columns[2].Width = 80;
                gvBuySell.Columns[3].Width = 80;
                gvBuySell.Columns[4].Width = 160;

                gcCustom.DataSource = dtCustom;
                gvCustom.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler(gv_CustomColumnDisplayText);
                gvCustom.RowCellStyle += new RowCellStyleEventHandler(gv_RowCellStyle);

                gcFund.DataSource = dtFunds;
                gvFund.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler(gv_CustomColumnDisplayText);
                gvFund.RowCellStyle += new RowCellStyleEventHandler(gv_RowCellStyle);

                gcProduct.DataSource = dtProduct;
                gvProduct.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler(gv_CustomColumnDisplayText);
                gvProduct.RowCellStyle += new RowCellStyleEventHandler(gv_RowCellStyle);

                gcTradeNum.DataSource = dtTradeNum;
                gvTradeNum.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler(gv_CustomColumnDisplayText);
                gvTradeNum.RowCellStyle += new RowCellStyleEventHandler(gv_RowCellStyle);

                gcProductVolum.DataSource = dtProductVolum;
                gvProductVolum.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler(gv_CustomColumnDisplayText);
                gvProductVolum.RowCellStyle += new RowCellStyleEventHandler(gv_RowCellStyle);
				
                // Widths for product code, net position, total position and max lots per open
                // order, in the column order defined above.
                gvProductVolum.Columns[2].Width = 70;
                gvProductVolum.Columns[3].Width = 86;
                gvProductVolum.Columns[4].Width = 75;
                gvProductVolum.Columns[5].Width = 125;
            }
            catch (Exception ex)
            {
                // Any failure during load, such as an index out of range or a missing investor
                // name, is written to the host log with the exchange time and main account, and
                // leaves the remaining setup steps undone.
                CallBack.KNLogsWrite(LogEnum.Error, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
            
        }


        /// <summary>
        /// Colours a cell by its shown text: "禁止" turns red, "允许" or a literal "0" turns green, and
        /// any other text keeps the default colour. For example an open-permission value "1" is
        /// shown as "允许" and drawn green.
        /// </summary>
        void gv_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            GridView view = sender as GridView;
            switch (view.GetRowCellDisplayText(e.RowHandle, e.Column))
            { 
                case "禁止":
                    e.Appearance.ForeColor = Color.Red;
                    break;
                case "允许":
                case "0":
                    e.Appearance.ForeColor = Color.Green;
                    break;
            }
        }

        /// <summary>
        /// Converts raw stored codes into words for display only; the underlying cell values stay
        /// as codes, which the delete handler relies on when it reads the contract type.
        /// </summary>
        void gv_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            try
            {
                if (e != null)
                {
                    switch (e.Column.FieldName)
                    { 
                        case "夜盘交易权限":
                        case "开仓权限":
                        case "撤单":
                             // Only "1" means allowed; any other value, including "0" or an empty
                             // string, is shown as forbidden.
                             e.DisplayText = e.Value.ToString() == "1" ? "允许" : "禁止";
                            break;
                        case "权限类别":
                            // "0" is shown as temporary and anything else as permanent; the same
                            // rule holds for the rule-class column in every table.
                            e.DisplayText = e.Value.ToString() == "0" ? "临时" : "永久";
                            break;
                        case "合约类型":
                            // "0" is shown as all contracts and anything else as main contracts.
                            e.DisplayText = e.Value.ToString() == "0" ? "全部合约" : "主力合约";
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // A null cell value makes ToString throw here; the error goes to the console and
                // the cell keeps its default text.
                Console.Error.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// 审单权限
        /// </summary>
        /// <param name="dtTradeNum"></param>
        private void BindVolumeRight(DataTable dtTradeNum)
        {
            // The table is locked while it is cleared and refilled, and Investors is locked
            // separately for each name lookup because PushData writes it from the host's calls.
            lock (dtTradeNum)
            {
                dtTradeNum.Rows.Clear();
                // Each row comes from the callback's current dictionary; the dictionary keys are
                // only used to read the entries, and the account and product are taken from each
                // entry.
                Dictionary<string, VolumeRightField> dicTradeNum = CallBack.RequestQryVolumeRight();

                foreach (string key in dicTradeNum.Keys)
                {
                    string sInvestorName = "";
                    lock (Investors)
                    {
                        // The indexer throws KeyNotFoundException when a rule's account has no
                        // investor entry yet, so investor records must arrive before the rules are
                        // bound.
                        sInvestorName = Investors[dicTradeNum[key].account].InvestorName;   
                    }
                    // Values are added in the column order set up in FrmMain_Load: account, name,
                    // product, open lots per order, cancel count, rule class.
                    dtTradeNum.Rows.Add(new object[]{
                        dicTradeNum[key].account,
                        sInvestorName,
                        dicTradeNum[key].product_id,
                        dicTradeNum[key].order_open_volume,
                        dicTradeNum[key].cancel_count,
                        dicTradeNum[key].flag});
                }
            }
        }

		//品种数量权限
		private void BindProductVolumeRight(DataTable dtProductVolume)
		{
            // Rebuilds the product volume-limit table the same way as the other Bind methods, with
            // net position, total position, max lots per open order and rule class after account,
            // name and product.
            lock (dtTradeNum)
            {
                dtProductVolume.Rows.Clear();
                Dictionary<string, ProductVolumeLimitRightField> dicTradeNum = CallBack.RequestQryProductVolumeLimitRight();

                foreach (string key in dicTradeNum.Keys)
                {
                    string sInvestorName = "";
                    lock (Investors)
                    {
                        sInvestorName = Investors[dicTradeNum[key].account].InvestorName;   
                    }
                    dtProductVolume.Rows.Add(new object[]{
                        dicTradeNum[key].account,
                        sInvestorName,
                        dicTradeNum[key].product_id,
						dicTradeNum[key].position_net_volume,
						dicTradeNum[key].position_total_volume,
                        dicTradeNum[key].once_open_volume,
                        dicTradeNum[key].flag});
                }
            }			
		}

        /// <summary>
        /// 资金权限
        /// </summary>
        /// <param name="dtFunds"></param>
        private void BindFundRight(DataTable dtFunds)
        {
            // Fills the funds table with risk ratio and dynamic equity per account; a missing
            // investor entry throws, as in the other Bind methods.
            lock (dtFunds)
            {
                dtFunds.Rows.Clear();
                Dictionary<string, FundRightField> dicFunds=CallBack.RequestQryFundRight();
                foreach(string key in dicFunds.Keys)
                {
                    string sInvestorName = "";
                    lock (Investors)
                    {
                        sInvestorName = Investors[dicFunds[key].account].InvestorName;
                    }
                    dtFunds.Rows.Add(new object[]{
                        dicFunds[key].account,
                        sInvestorName,
                        dicFunds[key].risk_rate,
                        dicFunds[key].dynamic_fund,
                        dicFunds[key].flag});
                }
            }
            
        }

        /// <summary>
        /// 品种交易权限
        /// </summary>
        /// <param name="dtProduct"></param>
        private void BindProductRight(DataTable dtProduct)
        {
            // Product rows carry no rule-class column, only account, name, product code and
            // contract type, matching the four columns defined for dtProduct.
            lock (dtProduct)
            {
                dtProduct.Rows.Clear();
                Dictionary<string, ProductRightField> dicProduct=CallBack.RequestQryProductRight();
                foreach(string key in dicProduct.Keys)
                {
                    string sInvestorName = "";
                    lock (Investors)
                    {
                        sInvestorName = Investors[dicProduct[key].account].InvestorName;
                    }
                    dtProduct.Rows.Add(new object[]{
                        dicProduct[key].account,
                        sInvestorName,
                        dicProduct[key].product_id,
                        dicProduct[key].instrument_type});
                }
            }
        }

        /// <summary>
        /// 交易指令权限
        /// </summary>
        /// <param name="dtBuySell"></param>
        private void BindBSOffsetRight(DataTable dtBuySell)
        {
            // Rows hold the open permission, night-session permission, minutes before close and
            // rule class, which the display handler turns into allowed or forbidden and temporary
            // or permanent.
            lock (dtBuySell)
            {
                dtBuySell.Rows.Clear();
                Dictionary<string, BSOffsetRightField> dicBSOff = CallBack.RequestQrySubTradeRight();
                foreach (string key in dicBSOff.Keys)
                {
                    string sInvestorName = "";
                    lock (Investors)
                    {
                        sInvestorName = Investors[dicBSOff[key].account].InvestorName;
                    }
                    dtBuySell.Rows.Add(new object[]{
                        dicBSOff[key].account,
                        sInvestorName,
                        dicBSOff[key].open_flag,   
                        dicBSOff[key].night_forbid,
                        dicBSOff[key].remain_forbid,
                        dicBSOff[key].flag
                    });
                }
            }
        }

        /// <summary>
        /// 自定义风控权限
        /// </summary>
        /// <param name="dtCustom"></param>
        private void BindFuncRight(DataTable dtCustom)
        {
            // Custom-function rows keep the function type, name, description and body as text next
            // to the account and its rule class.
            lock (dtCustom)
            {
                dtCustom.Rows.Clear();
                Dictionary<string, FuncRightField> dicCustom = CallBack.RequestQryFuncRight();
                foreach (string key in dicCustom.Keys)
                {
                    string sInvestorName = "";
                    lock (Investors)
                    {
                        sInvestorName = Investors[dicCustom[key].account].InvestorName;
                    }
                    dtCustom.Rows.Add(new object[]{
                        dicCustom[key].account,
                        sInvestorName,
                        dicCustom[key].func_type,
                        dicCustom[key].func_name,
                        dicCustom[key].description,
                        dicCustom[key].func_body,
                        dicCustom[key].flag
                    });
                }
            }
        }

        

        /// <summary>
        /// The getter builds a new "设置" parent item on each read and puts the shared child item
        /// under it; it reads OperJs, so the host must call Initialize(callback) before asking for
        /// the menu.
        /// </summary>
        public ToolStripMenuItem toolStripMenuItem
        {
            get { 
                ToolStripMenuItem item= new ToolStripMenuItem();
                item.Text = "设置";
                this._toolstripmenuitem.Text = "权限设置";
                // A Click handler is added to the same child item each time the getter runs.
                this._toolstripmenuitem.Click += new System.EventHandler(this._toolstripmenuitem_Click);                              
                // The entry is hidden unless OperJs has key 1 set to true; later monitor-right
                // responses can change this through PushData.
                this._toolstripmenuitem.Visible = OperJs.ContainsKey(1) ? OperJs[1] : false;
                item.DropDownItems.Add(this._toolstripmenuitem);   
                return item;
            }
        }

        /// <summary>
        /// Opening from the menu clears DefaultUser so the grids are unfiltered, then shows the
        /// form as a modal dialog.
        /// </summary>
        private void _toolstripmenuitem_Click(object sender, System.EventArgs e)
        {
            this.DefaultUser = "";
            this.ShowDialog();
        }

        #region IPlugIn 成员

        /// <summary>
        /// Name, version and description come from the plug-in's resource strings.
        /// </summary>
        public string PlugInName
        {
            get { return Properties.Resources.PluginName; }
        }

        public string Version
        {
            get { return Properties.Resources.Version; }
        }

        public string Description
        {
            get { return Properties.Resources.Description; }
        }

        public object MainControl
        {
            get { return this; }
        }

        public void Initialize() { }

        /// <summary>
        /// Must run before the form is shown or the menu is read, since both use CallBack and
        /// OperJs. The callback is cast with as, so a callback of another type gives null and the
        /// next line throws.
        /// </summary>
        public void Initialize(ICallBackBase callback)
        {
            this.CallBack = callback as IModuleRightCallBack;
            this.CallBack.RequestSubscriptionData(KNApiEnumMsgType.N_CThostFtdcInvestorField, this);   	//请求订阅账户信息
            this.CallBack.RequestSubscriptionData(KNApiEnumMsgType.N_MonitorRightRsp, this);//监控权限通知
            // The monitor rights are read once here; PushData only changes the menu entry and the
            // custom tab afterwards, and does not write this map.
            this.OperJs = this.CallBack.RequestMonitorRight();//获取监控权限
        }

        public void UnInitialize() { }

        /// <summary>
        /// Lists the message types the host should route to PushData; each one has a case there
        /// except the ones that need no handling.
        /// </summary>
        public List<KNApiEnumMsgType> Subscription()
        {
            return new List<KNApiEnumMsgType>()
            {
                KNApiEnumMsgType.N_CThostFtdcInvestorField,
                KNApiEnumMsgType.N_BSOffsetRightField,
                KNApiEnumMsgType.N_ProductRightField,
                KNApiEnumMsgType.N_FundRightField,
                KNApiEnumMsgType.N_VolumeRightField,
                
                KNApiEnumMsgType.N_FuncRightField,
				
				KNApiEnumMsgType.N_ProductVolumeLimitRightField,
                KNApiEnumMsgType.N_OpenJurisdiction,
                KNApiEnumMsgType.N_Notify,
                KNApiEnumMsgType.N_MonitorRightRsp
            };
        }

        /// <summary>
        /// Called by the host, possibly off the UI thread. Investor and notify messages are handled
        /// at once, rule-change messages queue a rebind on a grid's UI thread, and monitor-right
        /// and open messages re-enter this method on a UI control when needed.
        /// </summary>
        public void PushData(KNApiEnumMsgType MsgID, object obj)
        {
            try
            {
                switch (MsgID)
                {
                    case KNApiEnumMsgType.N_CThostFtdcInvestorField:
                        CThostFtdcInvestorField pInvestor = (CThostFtdcInvestorField)obj;
                        lock (Investors)
                        {
                            // Works as an upsert keyed by InvestorID: a repeated ID replaces the
                            // stored record, so names shown in later rebinds follow the newest
                            // push.
                            if (Investors.ContainsKey(pInvestor.InvestorID))
                            {
                                Investors[pInvestor.InvestorID] = pInvestor;
                            }
                            else
                            {
                                Investors.Add(pInvestor.InvestorID, pInvestor);
                            }
                        }
                        break;
                    case KNApiEnumMsgType.N_Notify:
                        if (obj != null)
                        {
                            // The notify payload is an object array whose second element is the
                            // text shown; an empty text shows nothing.
                            object[] objs = obj as object[];
                            if (objs[1].ToString() != "")
                            {
                                MessageBox.Show(objs[1].ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        break;
                    case KNApiEnumMsgType.N_BSOffsetRightField:
                        // Before the form has a window handle BeginInvoke cannot be used, so the
                        // message is dropped; the next FrmMain_Load re-queries and binds
                        // everything anyway.
                        if (!this.IsHandleCreated)
                        {
                            return;
                        }
                        // BeginInvoke queues the rebind on the grid's UI thread and returns at
                        // once, so the table is only changed on that thread.
                        gcBuySell.BeginInvoke(new Action(() =>
                        {
                            BindBSOffsetRight(dtBuySell);
                        }));
                        break;
                    case KNApiEnumMsgType.N_ProductRightField:
                        if (!this.IsHandleCreated)
                        {
                            return;
                        }
                        gcProduct.BeginInvoke(new Action(() =>
                        {
                            BindProductRight(dtProduct);
                        }));
                        break;
                    case KNApiEnumMsgType.N_FundRightField:
                        if (!this.IsHandleCreated)
                        {
                            return;
                        }
                        gcFund.BeginInvoke(new Action(() =>
                        {
                            BindFundRight(dtFunds);
                        }));
                        break;
                    case KNApiEnumMsgType.N_VolumeRightField:
                        if (!this.IsHandleCreated)
                        {
                            return;
                        }
                        gcTradeNum.BeginInvoke(new Action(() =>
                        {
                            BindVolumeRight(dtTradeNum);
                        }));
                        break;

                    case KNApiEnumMsgType.N_FuncRightField:
                        if (!this.IsHandleCreated)
                        {
                            return;
                        }
                        gcCustom.BeginInvoke(new Action(() =>
                        {
                            BindFuncRight(dtCustom);
                        }));
                        break;

                    case KNApiEnumMsgType.N_ProductVolumeLimitRightField:
                        if (!this.IsHandleCreated)
                        {
                            return;
                        }
                        gcProductVolum.BeginInvoke(new Action(() =>
                        {
                            BindProductVolumeRight(dtProductVolum);
                        }));
                        break;
                     // If a UI control needs an invoke, this call is queued on it with the same
                     // arguments and the current call stops; the queued call then passes the check
                     // and updates the controls.
                     case KNApiEnumMsgType.N_MonitorRightRsp:
                        Control uiRight = UiControl();
                        if (uiRight != null && uiRight.InvokeRequired)
                        {
                            uiRight.BeginInvoke(new Action(() => PushData(MsgID, obj)));
                            break;
                        }
                        MonitorRightRsp pField=(MonitorRightRsp)obj;
                        // Bit 0x1 of the rights value shows or hides the menu entry and bit 0x10
                        // puts back or removes the custom tab; for example 0x11 enables both,
                        // while 0x01 shows the menu but detaches the tab.
                        this._toolstripmenuitem.Visible = (pField.right & 0x00000001) == 0x00000001;
                        this.tpCostom.Parent = (pField.right & 0x00000010) == 0x00000010 ? tcJurisdiction : null;
                        break;
                    case KNApiEnumMsgType.N_OpenJurisdiction:
                        Control uiOpen = UiControl();
                        if (uiOpen != null && uiOpen.InvokeRequired)
                        {
                            uiOpen.BeginInvoke(new Action(() => PushData(MsgID, obj)));
                            break;
                        }
                        // The payload names the sub-account the grids are filtered to; a payload
                        // that is not a string gives null.
                        this.DefaultUser = obj as string;
                        ShowDialog();
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged when a callback exists, since logging goes through it.
                if (this.CallBack != null) CallBack.KNLogsWrite(LogEnum.Error, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        #endregion

        /// <summary>
        /// Picks a control for thread marshalling: the form itself once it has a handle, otherwise
        /// the first open form of the application, or null when none is open, in which case the
        /// caller runs the work on its own thread.
        /// </summary>
        private Control UiControl()
        {
            if (this.IsHandleCreated) return this;
            return Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
        }

        /// <summary>
        /// Edits the focused row's trade-instruction rule. A negative row handle means no data row
        /// is focused, so nothing opens.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if(gvBuySell.FocusedRowHandle<0)
            {
                return;
            }
            // The dialog gets the callback's current rule dictionary and the focused row's raw
            // sub-account value, plus the callback and investors for its own use.
            BuySellJurisShow bsShow = new BuySellJurisShow(CallBack.RequestQrySubTradeRight(), gvBuySell.GetFocusedRowCellValue("分账户").ToString(), CallBack, Investors);
            if (bsShow.ShowDialog() == DialogResult.OK)
            {
                // Only an OK result re-queries that sub-account; the table is rebound either way,
                // so a cancel still refreshes from the callback's current data.
                CallBack.ReqQrySubTradeRight(bsShow.DefaultSubUser);
            }
            bsShow.Close();
            BindBSOffsetRight(dtBuySell);
        }

        /// <summary>
        /// The add dialog can cover several accounts; on OK each account in its listUsers is
        /// re-queried before the table is rebound.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            AddsBuySellJurisShow show=new AddsBuySellJurisShow(CallBack, Investors);
            if (show.ShowDialog() == DialogResult.OK)
            {
                // The re-queries are sent one account at a time in listUsers order.
                show.listUsers.ForEach(s => {
                    CallBack.ReqQrySubTradeRight(s);
                });
            }
            show.Close();
            BindBSOffsetRight(dtBuySell);
        }

        /// <summary>
        /// Same add flow for custom-function rules: one re-query per chosen account on OK, then a
        /// rebind.
        /// </summary>
        private void btnCustomAdd_Click(object sender, EventArgs e)
        {
            AddsCustomJurisShow show = new AddsCustomJurisShow(CallBack, Investors);
            if (show.ShowDialog() == DialogResult.OK)
            {
                show.listUsers.ForEach(s => {
                    CallBack.ReqQryFuncRight(s);
                });
            }
            show.Close();
            BindFuncRight(dtCustom);
        }

        /// <summary>
        /// Same edit flow for custom-function rules, keyed by the focused row's sub-account.
        /// </summary>
        private void btnCustomUpdate_Click(object sender, EventArgs e)
        {
            if (gvCustom.FocusedRowHandle < 0)
            {
                return;
            }
            CustomJurisShow customShow = new CustomJurisShow(CallBack.RequestQryFuncRight(), gvCustom.GetFocusedRowCellValue("分账户").ToString(), CallBack, Investors);
            if (customShow.ShowDialog() == DialogResult.OK)
            {
                CallBack.ReqQryFuncRight(customShow.DefaultSubUser);
            }
            customShow.Close();
            BindFuncRight(dtCustom);
        }

        /// <summary>
        /// Same add flow for fund rules.
        /// </summary>
        private void btnFundAdd_Click(object sender, EventArgs e)
        {
            AddsFundsJurisShow show = new AddsFundsJurisShow(CallBack, Investors);
            if (show.ShowDialog() == DialogResult.OK)
            {
                show.listUsers.ForEach(s => {
                    CallBack.ReqQryFundRight(s);
                });
            }
            show.Close();
            BindFundRight(dtFunds);

        }

        /// <summary>
        /// Same edit flow for fund rules; the dialog reports the account it edited through
        /// DefaultSubUser.
        /// </summary>
        private void btnFundUpdate_Click(object sender, EventArgs e)
        {
            if (gvFund.FocusedRowHandle < 0)
            {
                return;
            }
            FundsJurisShow jurShow = new FundsJurisShow(CallBack.RequestQryFundRight(), gvFund.GetFocusedRowCellValue("分账户").ToString(), CallBack, Investors);
            if (jurShow.ShowDialog() == DialogResult.OK)
            {
                CallBack.ReqQryFundRight(jurShow.DefaultSubUser);
            }
            jurShow.Close();
            BindFundRight(dtFunds);
        }

        /// <summary>
        /// Trade-count rules are per account and product, so on OK every chosen account is
        /// re-queried with every chosen product; for example 2 accounts and 3 products send 6
        /// requests.
        /// </summary>
        private void btnTradeNumAdd_Click(object sender, EventArgs e)
        {
            AddsTradeCountJurisShow tradeCount = new AddsTradeCountJurisShow(CallBack, Investors,Instruments);
            if (tradeCount.ShowDialog() == DialogResult.OK)
            {
                tradeCount.listUsers.ForEach(s => {
                    tradeCount.listProducts.ForEach(p => {
                        CallBack.ReqQryVolumeRight(s,p);
                    });
                });
            }
            tradeCount.Close();
            BindVolumeRight(dtTradeNum);
        }

        /// <summary>
        /// Editing a trade-count rule passes both the focused row's sub-account and product code,
        /// and the re-query uses the pair the dialog reports back.
        /// </summary>
        private void btnTradeNumUpdate_Click(object sender, EventArgs e)
        {
            if (gvTradeNum.FocusedRowHandle < 0)
            {
                return;
            }
            TradeCountJurisShow tradeCountShow = new TradeCountJurisShow(CallBack.RequestQryVolumeRight(), gvTradeNum.GetFocusedRowCellValue("分账户").ToString(), CallBack, gvTradeNum.GetFocusedRowCellValue("品种代码").ToString(),Investors,Instruments);
            if (tradeCountShow.ShowDialog() == DialogResult.OK)
            {
                CallBack.ReqQryVolumeRight(tradeCountShow.DefaultSubUser, tradeCountShow.DefaultProduct);
            }
            tradeCountShow.Close();
            BindVolumeRight(dtTradeNum);
        }

        /// <summary>
        /// Product rules are also re-queried per account and product pair, as in the trade-count
        /// add flow.
        /// </summary>
        private void btnProductAdd_Click(object sender, EventArgs e)
        {
            AddsVarietiesJurisShow product = new AddsVarietiesJurisShow(CallBack, Investors, Instruments);
            if (product.ShowDialog() == DialogResult.OK)
            {
                product.listUsers.ForEach(s => {
                    product.listProducts.ForEach(p =>
                    {
                        CallBack.ReqQryProductRight(s,p);
                    });
                });
            }
            product.Close();
            BindProductRight(dtProduct);
        }

        /// <summary>
        /// Edits one product rule picked by the focused row's sub-account and product code, then
        /// re-queries the pair the dialog returns.
        /// </summary>
        private void btnProductUpdate_Click(object sender, EventArgs e)
        {
            if (gvProduct.FocusedRowHandle < 0)
            {
                return;
            }
            VarietiesJurisShow varietiesShow = new VarietiesJurisShow(CallBack.RequestQryProductRight(), gvProduct.GetFocusedRowCellValue("分账户").ToString(), CallBack, gvProduct.GetFocusedRowCellValue("品种代码").ToString(), Investors, Instruments);
            if (varietiesShow.ShowDialog() == DialogResult.OK)
            {
                CallBack.ReqQryProductRight(varietiesShow.DefaultSubUser, varietiesShow.DefaultProduct);
            }
            varietiesShow.Close();
            BindProductRight(dtProduct);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it and returns OK to the caller of
            // ShowDialog.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Adds product volume limits; each chosen account is re-queried with each chosen product
        /// on OK, then the table is rebound.
        /// </summary>
        private void sbAddProductVolum_Click(object sender, EventArgs e)
        {
            AddsProductVolumeLimit product = new AddsProductVolumeLimit(CallBack, Investors, Instruments);
            if (product.ShowDialog() == DialogResult.OK)
            {
                product.listUsers.ForEach(s =>
                {
                    product.listProducts.ForEach(p =>
                    {
                        CallBack.ReqQryProductVolumeLimitRight(s, p);
                    });
                });
            }
            product.Close();
            BindProductVolumeRight(dtProductVolum);
        }

        /// <summary>
        /// Edits the focused product volume-limit row by sub-account and product, then re-queries
        /// the returned pair and rebinds.
        /// </summary>
        private void sbUpdateProductVolum_Click(object sender, EventArgs e)
        {
            if (gvProductVolum.FocusedRowHandle < 0)
            {
                return;
            }
            ProductVolumeLimit productVolumeLimit = new ProductVolumeLimit(CallBack.RequestQryProductVolumeLimitRight(), gvProductVolum.GetFocusedRowCellValue("分账户").ToString(), CallBack, gvProductVolum.GetFocusedRowCellValue("品种代码").ToString(), Investors, Instruments);
            if (productVolumeLimit.ShowDialog() == DialogResult.OK)
            {
                CallBack.ReqQryProductVolumeLimitRight(productVolumeLimit.DefaultSubUser, productVolumeLimit.DefaultProduct);
            }
            productVolumeLimit.Close();
            BindProductVolumeRight(dtProductVolum);
        }

        /// <summary>
        /// Deletes one product rule after the user confirms, then updates the callback and the
        /// grid. With no focused data row, nothing happens.
        /// </summary>
        private void sbProductDelete_Click(object sender, EventArgs e)
        {
            if (gvProduct.FocusedRowHandle < 0)
            {
                return;
            }
            string sInvestorID = gvProduct.GetFocusedRowCellValue("分账户").ToString();
            string sProductID = gvProduct.GetFocusedRowCellValue("品种代码").ToString();
            // GetFocusedRowCellValue returns the stored code, not the "全部合约" or "主力合约" text shown
            // in the grid, so the first character taken later is the raw type code.
            string sType = gvProduct.GetFocusedRowCellValue("合约类型").ToString();
            if (MessageBox.Show("是否要删除品种权限[" + sInvestorID + "-" + sProductID + "]", "系统提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
            {
                // A result of 0 counts as success; any other value stops the handler after a
                // message, without updating the grid.
                int nRes = CallBack.DeleteProductRight(sInvestorID, sProductID);
                // Every delete attempt is logged with the account, product and result code,
                // whether it worked or not.
                CallBack.KNLogsWrite(LogEnum.Info, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, "Jurisdiction：<Account=" + sInvestorID + "><Product=" + sProductID + "><DeleteProductRight=" + nRes + ">");
                if (nRes != 0)
                {
                    // -100 shows a warning that the account is disconnected; any other non-zero
                    // code shows a general delete-failed error.
                    if (nRes == -100)
                    {
                        MessageBox.Show("操作失败，此账户已断开!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        MessageBox.Show("删除品种权限失败!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    return;
                }
                // After a successful delete the rule is also set through the callback with the
                // fixed flag '1' and the first character of the row's contract-type code; an empty
                // type string would throw here.
                CallBack.ReqSetSubProductRight(sInvestorID, '1', sProductID, sType.ToCharArray()[0]);
                
                // Re-queries only the deleted account and product pair before rebinding the
                // product table from the callback's dictionary.
                CallBack.ReqQryProductRight(sInvestorID, sProductID);
                BindProductRight(dtProduct);
            }
        }
    }
}
