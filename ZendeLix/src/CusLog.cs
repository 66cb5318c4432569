/*
 * Shows risk alarm messages in a DevExpress grid and keeps them in a per-account, per-day XML log.
 * Alarms from the host enter through PushData into DataBufferApi. The BufferApi thread turns each
 * one into a row dictionary in QueueComputeWarning, which filters repeats, records the alarm in
 * tadayAlarm and queues the row in DataBufferComputeWarning. The BufferComputeWarning thread then
 * writes queued rows into dtSource on the UI thread. Investor responses supply account names and
 * release LoadXmlSource to replay the saved log; Initialize loads the layout and builds the table
 * before subscribing, and UnInitialize writes config and log back.
 */
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.CheckedColumnFilterPopup;
using DevExpress.XtraGrid.Views.Grid;
using LorsaTra;
using LorsaTra.Module.Grid;
using LorsaTra.Module.Grid.ConfigForm;
using LorsaTra.Trade;
using LorsaTra.Trade.KNMessage;
using BralezaIPlugIn;
using BralezaIPlugIn.IFactory;
using ZendeLix.Properties;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
 
 
namespace ZendeLix
{
    public partial class CusLog : UserControl, IPlate
    {
        /// <summary>
        /// Backing table bound to the grid. reg_DataTable replaces it with a new instance, and
        /// every read or write of it in this class is done under lock(dicSource).
        /// </summary>
        private DataTable dtSource = new DataTable();
        /// <summary>
        /// Maps a row's ID value to its DataRow in dtSource, so an alarm whose ID repeats updates
        /// the existing row instead of adding one. It is cleared together with the table in
        /// reg_DataTable, so it never points at rows of a discarded table.
        /// </summary>
        private Dictionary<string, DataRow> dicSource = new Dictionary<string, DataRow>();
        /// <summary>
        /// Layout and style settings, read from and written to the XML file under
        /// Resources.ConfigPath that is named after the plug-in.
        /// </summary>
        public PlugInConfig PlugInConfig = new PlugInConfig();
        /// <summary>
        /// Host interface, set in Initialize; used here for logging, account info, the trading day
        /// and subscriptions.
        /// </summary>
        private ILogCallBack CallBack;
        /// <summary>
        /// Created in code rather than taken from the designer. set_Grid makes it the grid's main
        /// view, and all event wiring, column setup and filtering in this class go through this
        /// view.
        /// </summary>
        GridView gridView = new GridView();
        /// <summary>
        /// Kept so that miColumnHeader_Click can resume the replay thread after it has suspended
        /// itself.
        /// </summary>
        private Thread loadData;
        /// <summary>
        /// Investor records keyed by InvestorID; QueueComputeWarning reads InvestorName from here
        /// for the account name column.
        /// </summary>
        public Dictionary<string, CThostFtdcInvestorField> Investors = new Dictionary<string, CThostFtdcInvestorField>();
        /// <summary>
        /// Raw alarm objects from PushData that are waiting for BufferApi; guarded by locking the
        /// list itself.
        /// </summary>
        public List<object> DataBufferApi = new List<object>();
        /// <summary>
        /// Finished row dictionaries that are waiting for BufferComputeWarning to write them into
        /// the grid; guarded by locking the list itself.
        /// </summary>
        public List<object> DataBufferComputeWarning = new List<object>();
        /// <summary>
        /// Last alarm level seen for each A_Mark. QueueComputeWarning uses it to drop a live alarm
        /// whose level has not changed.
        /// </summary>
        public Dictionary<string, int> OldAlarms = new Dictionary<string, int>();
        /// <summary>
        /// Becomes true on the first investor response and stays true; LoadXmlSource polls it
        /// before replaying the saved log.
        /// </summary>
        private bool investorIsGo = false;
        /// <summary>
        /// Trading day taken from the host in Initialize. DeleteNoInToDay compares it against alarm
        /// times formatted as yyyyMMdd.
        /// </summary>
        private string TradingDay = "";
        /// <summary>
        /// Alarms recorded today, loaded from and saved to the daily log file. The instance also
        /// serves as the lock object for its list.
        /// </summary>
        public AlarmInfos tadayAlarm = new AlarmInfos();
        /// <summary>
        /// Starts signaled, so grid updates flow at once. A mouse-down on the grid resets it, which
        /// pauses BufferComputeWarning until a mouse-up or a loss of focus sets it again.
        /// </summary>
        public AutoResetEvent uiEvent = new AutoResetEvent(true);

        public CusLog()
        {
            this.InitializeComponent();
            this.Dock = DockStyle.Fill;

        }

        /// <summary>
        /// Runs on the Load event wired in the designer. It hooks the events of the code-created
        /// gridView and of the grid control, then starts the three worker threads, all marked as
        /// background threads so none of them keeps the process alive at exit.
        /// </summary>
        private void CusFunds_Load(object sender, EventArgs e)
        {
            try
            {
                gridView.ColumnPositionChanged += new EventHandler(gridview_ColumnPositionChanged);
                gridView.ColumnWidthChanged += new ColumnEventHandler(gridview_ColumnWidthChanged);
                this.gridControl.MouseDown += new MouseEventHandler(gridControl_MouseDown);
                this.gridControl.MouseUp += new MouseEventHandler(gridControl_MouseUp);
                gridView.CustomSummaryExists += new CustomSummaryExistEventHandler(gridView_CustomSummaryExists);
                gridView.LostFocus += new EventHandler(gridView_LostFocus);
                gridView.ShowFilterPopupCheckedListBox += new FilterPopupCheckedListBoxEventHandler(gridView_ShowFilterPopupCheckedListBox);
                this.DoubleBuffered = true;

                //开启缓存线程
                Thread thread = new Thread(BufferApi);
                thread.IsBackground = true;
                // BufferApi turns raw alarms into row dictionaries, and the second thread moves
                // those rows into the grid.
                thread.Start();

                //开启缓存线程
                Thread thread2 = new Thread(BufferComputeWarning);
                thread2.IsBackground = true;
                thread2.Start();

                //获取数据线程
                loadData = new Thread(LoadXmlSource);
                loadData.IsBackground = true;
                // LoadXmlSource waits for the first investor response, replays the saved log and
                // then suspends itself. loadData keeps the reference for the later Resume.
                loadData.Start();

            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.DLLError, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Runs when a column's checked-list filter popup opens. It remembers the column for
        /// CusFunds_MouseDown, widens the popup, inserts an extra item at the top of the list, and
        /// hooks the popup's Popup event to reach the list control itself.
        /// </summary>
        private void gridView_ShowFilterPopupCheckedListBox(object sender, FilterPopupCheckedListBoxEventArgs e)
        {
            this.CheckedColumn = e.Column;
            e.CheckedComboBox.PopupFormMinSize = new Size(250, 160);
            e.CheckedComboBox.BeginUpdate();
            try
            {
                try
                {
                    CheckedListBoxItem claCLBItem = new CheckedListBoxItem("(自定义)");
                    // The insert has its own try, so a failure is written to the console instead
                    // of stopping the handler before the Popup event is hooked.
                    e.CheckedComboBox.Items.Insert(0, claCLBItem);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }
            }

            finally
            {
                e.CheckedComboBox.EndUpdate();
            }
            e.CheckedComboBox.Popup += new EventHandler(CheckedComboBox_Popup);
        }
        void CheckedComboBox_Popup(object sender, EventArgs e)
        {
            // The popup window is a FilterCheckedPopupContainerForm; SubscribeToEvent searches its
            // control tree for the list.
            FilterCheckedPopupContainerForm frm = ((sender as DevExpress.Utils.Win.IPopupControl).PopupWindow as DevExpress.XtraGrid.Views.Base.CheckedColumnFilterPopup.FilterCheckedPopupContainerForm);
            SubscribeToEvent(frm);
        }

        /// <summary>
        /// Depth-first search of a control tree that hooks MouseDown on the first
        /// CheckedListBoxControl found at a level. The handler is removed before it is added, so
        /// calling this again on the same list leaves a single subscription.
        /// </summary>
        void SubscribeToEvent(Control control)
        {
            foreach (Control childControl in control.Controls)
            {
                if (childControl is DevExpress.XtraEditors.CheckedListBoxControl)
                {
                    (childControl as DevExpress.XtraEditors.CheckedListBoxControl).MouseDown -= new MouseEventHandler(CusFunds_MouseDown);
                    (childControl as DevExpress.XtraEditors.CheckedListBoxControl).MouseDown += new MouseEventHandler(CusFunds_MouseDown);
                    // The break ends the search at this level only. The outer recursive calls
                    // still go on through their remaining siblings.
                    break;
                }
                else
                {
                    SubscribeToEvent(childControl);
                }
            }
        }

        void CusFunds_MouseDown(object sender, MouseEventArgs e)
        {
            DevExpress.XtraEditors.CheckedListBoxControl listbox = (sender as DevExpress.XtraEditors.CheckedListBoxControl);
            if (listbox != null)
            {
                // A click inside the rectangle of list item 1 opens the custom filter dialog for
                // the column saved in CheckedColumn, and then unchecks that item.
                if (listbox.GetItemRectangle(1).Contains(e.Location))
                {
                    this.gridView.ShowCustomFilterDialog(CheckedColumn);
                    listbox.Items[1].CheckState = CheckState.Unchecked;
                }
            }
        }

        /// <summary>
        /// 合计规则
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void gridView_CustomSummaryExists(object sender, CustomSummaryExistEventArgs e)
        {
            // Any check for custom summaries is used as a moment to copy the grid's current
            // summary items back into PlugInConfig.
            SaveSummary();
        }

        /// <summary>
        /// 表格事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void gridControl_MouseDown(object sender, MouseEventArgs e)
        {
            // Pauses BufferComputeWarning: its WaitOne blocks while the event is reset, so rows do
            // not change while a mouse button is held on the grid.
            uiEvent.Reset();
        }

        /// <summary>
        /// 表格事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void gridControl_MouseUp(object sender, MouseEventArgs e)
        {
            // Releases the wait begun by gridControl_MouseDown.
            uiEvent.Set();
        }

        /// <summary>
        /// 表格事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void gridView_LostFocus(object sender, EventArgs e)
        {
            // Also releases the pause, so updates resume when the view loses focus even without a
            // mouse-up on the grid.
            uiEvent.Set();
        }

        /// <summary>
        /// 表格事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void gridview_ColumnPositionChanged(object sender, EventArgs e)
        {
            // Writes every column's visibility and position back into the config. A hidden column
            // has VisibleIndex -1, stored as IsShow "False" and ShowIndex "-1"; a column shown
            // third gets "True" and "2". Columns for which the config indexer returns null are
            // skipped.
            for (int i = 0; i < gridView.Columns.Count; i++)
            {
                if (PlugInConfig.SubGridView[gridView.Columns[i].Name] != null)
                {
                    if (gridView.Columns[i].VisibleIndex == -1)
                    {
                        PlugInConfig.SubGridView[gridView.Columns[i].Name].IsShow = "False";
                    }
                    else
                    {
                        PlugInConfig.SubGridView[gridView.Columns[i].Name].IsShow = "True";
                    }
                    PlugInConfig.SubGridView[gridView.Columns[i].Name].ShowIndex = gridView.Columns[i].VisibleIndex.ToString();
                }
            }
        }

        /// <summary>
        /// 表格事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void gridview_ColumnWidthChanged(object sender, ColumnEventArgs e)
        {
            // Copies each configured column's current width into the config as a string, for all
            // columns rather than only the one that changed.
            for (int i = 0; i < gridView.Columns.Count; i++)
            {
                if (PlugInConfig.SubGridView[gridView.Columns[i].Name] != null)
                {
                    PlugInConfig.SubGridView[gridView.Columns[i].Name].Width = gridView.Columns[i].Width.ToString();
                }
            }
        }

        /// <summary>
        /// 当前所有
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miThisAllData_Click(object sender, EventArgs e)
        {
            // An empty filter string clears the active filter, so every row is shown.
            set_Filter("");
        }

        /// <summary>
        /// 适应全部
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miAuto_Click(object sender, EventArgs e)
        {
            // Queued on the grid's UI thread with BeginInvoke, so the click handler returns before
            // the columns are resized to fit their content.
            gridControl.BeginInvoke(new MethodInvoker(()=>
            {
                //表格整体调整
                gridView.BestFitColumns();
            }));
        }

        /// <summary>
        /// 表头配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miColumnHeader_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog edits the config. On OK, its column set replaces SubGridView and the
                // table is rebuilt.
                FrmColumnConfig frm = new FrmColumnConfig(PlugInConfig);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    PlugInConfig.SubGridView = frm.subGridView;

                    // Order matters here. SortColumnIndex renumbers ShowIndex, reg_DataTable
                    // builds a new empty table with the new columns, and set_GridColumn then
                    // styles the grid columns created from that table.
                    SortColumnIndex();
                    reg_DataTable();
                    set_GridColumn();
                    //保存插件配置信息
                    XmlHelper.XmlSerializeToFile(this.PlugInConfig, Resources.ConfigPath + @"\" + Resources.PlugInName + ".xml");
                    // reg_DataTable dropped every row. Every alarm shown is also kept in
                    // tadayAlarm, so resuming the suspended replay thread pushes them all again
                    // into the new table.
                    loadData.Resume();
                }
            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.DLLError, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// 样式配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miStyle_Click(object sender, EventArgs e)
        {
            try
            {
                FrmStyleConfig frm = new FrmStyleConfig(PlugInConfig);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // With updateAll, the chosen style is handed to the host through
                    // CallBack.AllGridStyle and a copy is kept here. This branch neither restyles
                    // the local grid nor writes the config file.
                    if (frm.updateAll)
                    {
                        PlugInConfig = frm.plugInConfig.Copy();
                        CallBack.AllGridStyle = frm.plugInConfig;
                    }
                    else
                    {
                        // Otherwise the dialog's config object itself becomes this control's
                        // config, is applied to the grid and is saved.
                        PlugInConfig = frm.plugInConfig;
                        set_Grid(gridControl, gridView, PlugInConfig);
                        //保存插件配置信息
                        XmlHelper.XmlSerializeToFile(this.PlugInConfig, Resources.ConfigPath + @"\" + Resources.PlugInName + ".xml");
                    }
                }
            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.DLLError, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// 导出数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miImportData_Click(object sender, EventArgs e)
        {
            // Exports what the grid shows to a CSV file in the chosen folder; the dialog starts at
            // the host's OutSavePath. The file name is the view's display name followed by a
            // yy_MM_ddHHmmss timestamp.
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.SelectedPath = CallBack.Setting.OutSavePath;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.gridControl.ExportToCsv(dialog.SelectedPath + "\\" + PlugInConfig.SubGridView.DisplayName + DateTime.Now.ToString("yy_MM_ddHHmmss") + ".csv");
            }
        }

        #region IPlugIn 成员

        public string PlugInName
        {
            get { return Resources.PlugInName; }
        }

        public string Version
        {
            get { return Resources.PlugInVersion; }
        }

        public string Description
        {
            get { return Resources.PlugInDescription; }
        }

        public object MainControl
        {
            // The control itself is the UI that the host embeds.
            get { return this; }
        }

        /// <summary>
        /// Entry point for host messages. It only buffers or records data, using locks around the
        /// shared collections, and never touches the grid directly.
        /// </summary>
        public void PushData(KNApiEnumMsgType MsgID, object obj)
        {
            try
            {
                switch (MsgID)
                {
                    case KNApiEnumMsgType.OnRtnRiskMarketInfo: //提示行情风险通知
                        // Risk alarms are only queued here. BufferApi picks them up within about
                        // 50 ms and does the real work.
                        lock (this.DataBufferApi)
                        {
                            this.DataBufferApi.Add(obj);
                        }
                        break;

                    case KNApiEnumMsgType.OnRspQryInvestor:     //投资者信息响应
                        CThostFtdcInvestorField investor = (CThostFtdcInvestorField)obj;
                        // Any investor response, new or updated, releases LoadXmlSource for its
                        // first replay.
                        investorIsGo = true;
                        bool isNewInvestor = false;
                        // Upsert by InvestorID. isNewInvestor records whether this ID was unseen,
                        // so saved alarms are replayed only on the first response for each
                        // account.
                        lock (this.Investors)
                        {
                            if (this.Investors.ContainsKey(investor.InvestorID))
                            {
                                this.Investors[investor.InvestorID] = investor;
                            }
                            else
                            {
                                this.Investors.Add(investor.InvestorID, investor);
                                isNewInvestor = true;
                            }
                        }
                        // Saved alarms of an account that arrives after the first replay are
                        // replayed here. A repeat maps to the same grid row by its ID.
                        if (isNewInvestor)
                        {
                            lock (tadayAlarm)
                            {
                                foreach (AlarmInfo item in tadayAlarm.ToDayAlarmInfo)
                                {
                                    if (item.A_Account == investor.InvestorID)
                                    {
                                        // A_Judge false makes QueueComputeWarning skip the repeat
                                        // check, so a replayed alarm is shown even if OldAlarms
                                        // already holds its level.
                                        item.A_Judge = false;
                                        // The recursive call takes the alarm branch above and only
                                        // queues the item. The DataBufferApi lock is taken inside
                                        // the tadayAlarm lock here.
                                        PushData(KNApiEnumMsgType.OnRtnRiskMarketInfo, item);
                                    }
                                }
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Logging is skipped when Initialize has not set CallBack yet.
                if (CallBack != null)
                {
                    CallBack.KNLogsWrite(LogEnum.DLLError, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                }
            }
        }

        public void Initialize() { }

        public void Initialize(ICallBackBase callback)
        {
            // The host object must implement ILogCallBack; otherwise the as-cast leaves CallBack
            // null.
            this.CallBack = callback as ILogCallBack;
            try
            {
                // A handle is forced here so that the IsHandleCreated checks in PushTypeData and
                // the BeginInvoke calls work before the control is first shown.
                if (!this.IsHandleCreated)
                {
                    this.CreateHandle();
                }

                #region 配置文件相关
                // An existing config is loaded, its ShowIndex values are renumbered, and it is
                // written straight back so the file holds the normalized order.
                if (File.Exists(Resources.ConfigPath + @"\" + Resources.PlugInName + ".xml"))
                {
                    PlugInConfig = XmlHelper.XmlDeserializeFromFile<PlugInConfig>(Resources.ConfigPath + @"\" + Resources.PlugInName + ".xml");
                    SortColumnIndex();
                    XmlHelper.XmlSerializeToFile(this.PlugInConfig, Resources.ConfigPath + @"\" + Resources.PlugInName + ".xml");
                }
                else
                {
                    // First run: build a default config with the four default columns and the
                    // style sections from the default config file, then save it.
                    PlugInConfig.Descriptions = Resources.PlugInName;
                    PlugInConfig.SubGridView.Name = Resources.PlugInName;
                    PlugInConfig.SubGridView.DisplayName = Resources.PlugInDescription;
                    set_DefaultColumn(PlugInConfig);
                    this.CopyDefaultStyle();
                    XmlHelper.XmlSerializeToFile(this.PlugInConfig, Resources.ConfigPath + @"\" + Resources.PlugInName + ".xml");
                }

                // Reloads today's alarm log for this main account, keyed by the local date as
                // yyyy-MM-dd. With no file, tadayAlarm keeps its empty initial instance.
                lock (tadayAlarm)
                {
                    if (File.Exists(Application.StartupPath + @"\Log\log_" + CallBack.GetMainAccountInfos().MainAccount + "_" + DateTime.Now.ToString("yyyy-MM-dd") + ".xml"))
                    {
                        tadayAlarm = XmlHelper.XmlDeserializeFromFile<AlarmInfos>(Application.StartupPath + @"\Log\log_" + CallBack.GetMainAccountInfos().MainAccount + "_" + DateTime.Now.ToString("yyyy-MM-dd") + ".xml");
                    }
                }
                #endregion
                // Order matters here. set_Grid assigns gridView as the main view when the config
                // shows the view, reg_DataTable then binds the table, and set_GridColumn looks up
                // the columns by name only after that binding.
                set_Menu();
                set_Grid(gridControl, gridView, PlugInConfig);
                reg_DataTable();
                set_GridColumn();

                TradingDay = CallBack.TradingDay;
                // Subscriptions are requested last, once the table and columns exist to receive
                // rows.
                CallBack.RequestSubscriptionData(KNApiEnumMsgType.OnRtnRiskMarketInfo, this);
                CallBack.RequestSubscriptionData(KNApiEnumMsgType.OnRspQryInvestor, this);
            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.DLLError, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        public List<KNApiEnumMsgType> Subscription()
        {
            // Lists the same two message types that Initialize subscribes to, which are exactly
            // the two that PushData handles.
            return new List<KNApiEnumMsgType>() { KNApiEnumMsgType.OnRtnRiskMarketInfo, KNApiEnumMsgType.OnRspQryInvestor };
        }

        /// <summary>
        /// Restores the style sections from the default config file and applies them to the grid,
        /// without saving the config file.
        /// </summary>
        public void set_DefaultStyle()
        {
            this.CopyDefaultStyle();
            this.set_Grid(gridControl, gridView, PlugInConfig);
        }

        private void CopyDefaultStyle()
        {
            // Only style sections are copied. Columns, names and descriptions in PlugInConfig stay
            // as they are, and the objects come from a freshly read file.
            PlugInConfig defaultConfig = XmlHelper.XmlDeserializeFromFile<PlugInConfig>(Resources.DefaultConfig_Path);
            PlugInConfig.Skin = defaultConfig.Skin;
            PlugInConfig.SubGridView.ContentStyle = defaultConfig.SubGridView.ContentStyle;
            PlugInConfig.SubGridView.FooterPanel = defaultConfig.SubGridView.FooterPanel;
            PlugInConfig.SubGridView.GridParam = defaultConfig.SubGridView.GridParam;
            PlugInConfig.SubGridView.HeaderStyle = defaultConfig.SubGridView.HeaderStyle;
            PlugInConfig.SubGridView.Other = defaultConfig.SubGridView.Other;
            PlugInConfig.SubGridView.RowHideSelectedStyle = defaultConfig.SubGridView.RowHideSelectedStyle;
            PlugInConfig.SubGridView.RowSelectedStyle = defaultConfig.SubGridView.RowSelectedStyle;

        }

        /// <summary>
        /// Called on shutdown. Summaries are saved into the config first, so the config file
        /// written next includes them. Then today's alarm log is written, creating the Log folder
        /// if needed.
        /// </summary>
        public void UnInitialize()
        {
            SaveSummary();
            //插件配置文件
            XmlHelper.XmlSerializeToFile(this.PlugInConfig, Resources.ConfigPath + @"\" + Resources.PlugInName + ".xml");
            //重要提示日志
            lock (tadayAlarm)
            {
                if (!Directory.Exists(Application.StartupPath + @"\Log\"))
                {
                    Directory.CreateDirectory(Application.StartupPath + @"\Log\");
                }
                // The file name uses the date at the time of saving, so a session that crosses
                // midnight writes to the next day's file.
                XmlHelper.XmlSerializeToFile(tadayAlarm, Application.StartupPath + @"\Log\log_" + CallBack.GetMainAccountInfos().MainAccount + "_" + DateTime.Now.ToString("yyyy-MM-dd") + ".xml");
            }
        }

        /// <summary>
        /// Replaces each configured column's summary list with the grid's current summary items,
        /// each formatted by InitSummaryFormat. A column with no summaries ends up with an empty
        /// list.
        /// </summary>
        private void SaveSummary()
        {
            for (int i = 0; i < gridView.Columns.Count; i++)
            {
                if (PlugInConfig.SubGridView[gridView.Columns[i].Name] != null)
                {
                    PlugInConfig.SubGridView[gridView.Columns[i].Name].Summarys.Clear();
                    for (int j = 0; j < gridView.Columns[i].Summary.Count; j++)
                    {
                        PlugInConfig.SubGridView[gridView.Columns[i].Name].Summarys.Add(new ColumnSummary()
                        {
                            Summary = gridView.Columns[i].Summary[j].SummaryType.ToString(),
                            SummaryFormat = InitSummaryFormat(gridView.Columns[i].Summary[j].SummaryType)
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Updates one cell on the UI thread, in the first row matched by mark, a DataTable.Select
        /// filter expression such as "ID = 'abc'". It returns at once when no handle exists yet and
        /// changes nothing when no row matches.
        /// </summary>
        public void PushTypeData(object data, string mark, string colName)
        {
            if (!this.IsHandleCreated)
            {
                return;
            }
            this.BeginInvoke(
            new MethodInvoker(() =>
            {
                lock (dicSource)
                {
                    DataRow[] dr = dtSource.Select(mark);
                    if (dr.Length != 0)
                    {
                        dr[0].BeginEdit();
                        dr[0][colName] = data;
                        dr[0].EndEdit();
                    }
                    gridControl.DataSource = dtSource;
                }
            }));
        }

        /// <summary>
        /// Array form of PushTypeData. data[i] goes to column colName[i], so colName needs at least
        /// as many entries as data; all changes land between one BeginEdit and one EndEdit.
        /// </summary>
        public void PushTypeData(object[] data, string mark, string[] colName)
        {
            if (!this.IsHandleCreated)
            {
                return;
            }
            this.BeginInvoke(
            new MethodInvoker(() =>
            {
                lock (dicSource)
                {
                    DataRow[] dr = dtSource.Select(mark);
                    if (dr.Length != 0)
                    {
                        dr[0].BeginEdit();
                        for (int i = 0; i < data.Count(); i++)
                        {
                            dr[0][colName[i]] = data[i];
                        }
                        dr[0].EndEdit();
                    }
                    gridControl.DataSource = dtSource;
                }
            }));
        }

        /// <summary>
        /// Copies each style section through Copy, so later changes to plugin's objects do not
        /// reach this control. It then applies the style and saves the config; columns are left
        /// untouched.
        /// </summary>
        public void set_AppiontStyle(PlugInConfig plugin)
        {
            PlugInConfig.Skin = plugin.Skin.Copy();
            PlugInConfig.SubGridView.ContentStyle = plugin.SubGridView.ContentStyle.Copy();
            PlugInConfig.SubGridView.FooterPanel = plugin.SubGridView.FooterPanel.Copy();
            PlugInConfig.SubGridView.GridParam = plugin.SubGridView.GridParam.Copy();
            PlugInConfig.SubGridView.HeaderStyle = plugin.SubGridView.HeaderStyle.Copy();
            PlugInConfig.SubGridView.Other = plugin.SubGridView.Other.Copy();
            PlugInConfig.SubGridView.RowHideSelectedStyle = plugin.SubGridView.RowHideSelectedStyle.Copy();
            PlugInConfig.SubGridView.RowSelectedStyle = plugin.SubGridView.RowSelectedStyle.Copy();
            set_Grid(gridControl, gridView, PlugInConfig);
            XmlHelper.XmlSerializeToFile(this.PlugInConfig, Resources.ConfigPath + @"\" + Resources.PlugInName + ".xml");
        }

        /// <summary>
        /// Footer format for a summary type. A Sum of 1234.5 renders as "Σ  1,234.50" under an
        /// English culture, and a Count of 7 renders as "N  7". Custom and None get an empty
        /// format.
        /// </summary>
        private string InitSummaryFormat(SummaryItemType summaryType)
        {
            switch (summaryType)
            {
                case SummaryItemType.Sum:
                    return "Σ  {0:N2}";
                case SummaryItemType.Min:
                    return "↓  {0:N2}";
                case SummaryItemType.Max:
                    return "↑  {0:N2}";
                case SummaryItemType.Count:
                    return "N  {0}";
                case SummaryItemType.Average:
                    return "Σ/n  {0:N2}";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 排序列索引
        /// </summary>
        private void SortColumnIndex()
        {
            // Sorts the columns by ShowIndex read through FuncHelper.getNumber, then renumbers
            // them. If getNumber reads "3", "-1" and "1" as those numbers, the columns end up
            // ordered -1, 1, 3 and are renumbered "0", "1", "2", so a "-1" becomes a non-negative
            // index.
            PlugInConfig.SubGridView.Columns.Sort((left, right) =>
            {
                if (FuncHelper.getNumber(left.ShowIndex, 0) > FuncHelper.getNumber(right.ShowIndex, 0))
                {
                    return 1;
                }
                else if (FuncHelper.getNumber(left.ShowIndex, 0) < FuncHelper.getNumber(right.ShowIndex, 0))
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            });

            // After renumbering, ShowIndex matches list position; set_GridColumn later uses it as
            // VisibleIndex.
            for (int i = 0; i < PlugInConfig.SubGridView.Columns.Count; i++)
            {
                PlugInConfig.SubGridView.Columns[i].ShowIndex = i.ToString();
            }
        }

        /// <summary>
        /// Builds the grid's right-click menu: show all rows, fit columns, style settings, column
        /// settings and CSV export, with separators between the groups. Each call replaces any
        /// earlier menu.
        /// </summary>
        public void set_Menu()
        {
            //统计_表格右键菜单
            ContextMenuStrip _contextMenuStrip = new ContextMenuStrip();

            ToolStripMenuItem miThisAllData = new ToolStripMenuItem();//当前全部
            miThisAllData.Text = Resources.Menu_ThisAllData;
            miThisAllData.Click += new EventHandler(miThisAllData_Click);
            _contextMenuStrip.Items.Add(miThisAllData);

            ToolStripSeparator _toolStripSeparator = new ToolStripSeparator();
            _contextMenuStrip.Items.Add(_toolStripSeparator);

            ToolStripMenuItem miAuto = new ToolStripMenuItem();//适应全部宽度
            miAuto.Text = Resources.Menu_Auto;
            miAuto.Click += new EventHandler(miAuto_Click);
            _contextMenuStrip.Items.Add(miAuto);

            ToolStripMenuItem miStyle = new ToolStripMenuItem();//样式配置
            miStyle.Text = Resources.Menu_Style;
            miStyle.Click += new EventHandler(miStyle_Click);
            _contextMenuStrip.Items.Add(miStyle);

            ToolStripMenuItem miColumnHeader = new ToolStripMenuItem();//表头配置
            miColumnHeader.Text = Resources.Menu_ColumnHeader;
            miColumnHeader.Click += new EventHandler(miColumnHeader_Click);
            _contextMenuStrip.Items.Add(miColumnHeader);

            ToolStripSeparator _toolStripSeparator2 = new ToolStripSeparator();
            _contextMenuStrip.Items.Add(_toolStripSeparator2);

            ToolStripMenuItem miImportData = new ToolStripMenuItem();//导出
            miImportData.Text = Resources.Menu_ImportData;
            miImportData.Click += new EventHandler(miImportData_Click);
            _contextMenuStrip.Items.Add(miImportData);

            gridControl.ContextMenuStrip = _contextMenuStrip;
        }

        /// <summary>
        /// Applies the settings from pluginConfig to the given control and view. Config values are
        /// strings: booleans, numbers, colors and fonts go through FuncHelper with the fallback
        /// shown, and enum names go through Enum.Parse, which throws on an unknown name. The catch
        /// then logs the error, and the settings after that point stay unapplied.
        /// </summary>
        public void set_Grid(DevExpress.XtraGrid.GridControl gControl, DevExpress.XtraGrid.Views.Grid.GridView gView, PlugInConfig pluginConfig)
        {
            try
            {
                // With IsShow off, the control gets no main view, so nothing is displayed.
                if (FuncHelper.getBool(pluginConfig.SubGridView.IsShow))
                {
                    gControl.MainView = gView;
                }
                else
                {
                    gControl.MainView = null;
                }
                gControl.LookAndFeel.SkinName = pluginConfig.Skin.SkinName;
                gControl.LookAndFeel.Style = (LookAndFeelStyle)Enum.Parse(typeof(LookAndFeelStyle), pluginConfig.Skin.Style);
                gControl.LookAndFeel.UseDefaultLookAndFeel = FuncHelper.getBool(pluginConfig.Skin.UseDefault);
                // The filter panel is always hidden, whatever the config says.
                gView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
                gView.Name = pluginConfig.SubGridView.Name;

                //表样式
                gView.FocusRectStyle = (DrawFocusRectStyle)Enum.Parse(typeof(DrawFocusRectStyle), pluginConfig.SubGridView.GridParam.FocusRectStyle);
                gView.OptionsBehavior.Editable = FuncHelper.getBool(pluginConfig.SubGridView.GridParam.Editable);
                gView.OptionsSelection.EnableAppearanceFocusedCell = FuncHelper.getBool(pluginConfig.SubGridView.GridParam.EnableAppearanceFocusedCell);
                gView.OptionsCustomization.AllowSort = FuncHelper.getBool(pluginConfig.SubGridView.GridParam.AllowSort);
                gView.OptionsCustomization.AllowColumnMoving = FuncHelper.getBool(pluginConfig.SubGridView.GridParam.AllowColumnMoving);
                gView.OptionsView.ColumnAutoWidth = FuncHelper.getBool(pluginConfig.SubGridView.GridParam.ColumnAutoWidth);
                gView.OptionsMenu.EnableColumnMenu = FuncHelper.getBool(pluginConfig.SubGridView.GridParam.EnableColumnMenu);
                gView.Appearance.FixedLine.BackColor = FuncHelper.getColor(pluginConfig.SubGridView.GridParam.FixedLineColor, Color.Black);
                gView.FixedLineWidth = FuncHelper.getNumber(pluginConfig.SubGridView.GridParam.FixedLineWidth, 1);
                gView.RowHeight = FuncHelper.getNumber(pluginConfig.SubGridView.GridParam.RowHeight, 25);
                gView.OptionsView.ShowGroupPanel = FuncHelper.getBool(pluginConfig.SubGridView.GridParam.ShowGroupPanel);
                gView.OptionsView.ShowIndicator = FuncHelper.getBool(pluginConfig.SubGridView.GridParam.ShowIndicator);

                //内容样式
                gView.Appearance.Row.Font = FuncHelper.getFont(pluginConfig.SubGridView.ContentStyle.FontName, pluginConfig.SubGridView.ContentStyle.FontSize, Resources.FontSize, pluginConfig.SubGridView.ContentStyle.IsBold, pluginConfig.SubGridView.ContentStyle.IsItalic, pluginConfig.SubGridView.ContentStyle.IsStriteout, pluginConfig.SubGridView.ContentStyle.IsUnderline);
                gView.Appearance.Row.ForeColor = FuncHelper.getColor(pluginConfig.SubGridView.ContentStyle.ForeColor, Color.Black);
                gView.Appearance.Empty.BackColor = FuncHelper.getColor(pluginConfig.SubGridView.ContentStyle.BackColor, Color.White);
                gView.Appearance.Empty.BackColor2 = FuncHelper.getColor(pluginConfig.SubGridView.ContentStyle.BackColor2, Color.White);
                gView.Appearance.Empty.GradientMode = (LinearGradientMode)Enum.Parse(typeof(LinearGradientMode), pluginConfig.SubGridView.ContentStyle.GradientMode);

                //表头样式
                gView.Appearance.HeaderPanel.Font = FuncHelper.getFont(pluginConfig.SubGridView.HeaderStyle.FontName, pluginConfig.SubGridView.HeaderStyle.FontSize, Resources.FontSize, pluginConfig.SubGridView.HeaderStyle.IsBold, pluginConfig.SubGridView.HeaderStyle.IsItalic, pluginConfig.SubGridView.HeaderStyle.IsStriteout, pluginConfig.SubGridView.HeaderStyle.IsUnderline);
                gView.Appearance.HeaderPanel.ForeColor = FuncHelper.getColor(pluginConfig.SubGridView.HeaderStyle.ForeColor, Color.Black);
                gView.Appearance.HeaderPanel.BackColor = FuncHelper.getColor(pluginConfig.SubGridView.HeaderStyle.BackColor, Color.White);
                gView.Appearance.HeaderPanel.BackColor2 = FuncHelper.getColor(pluginConfig.SubGridView.HeaderStyle.BackColor2, Color.White);
                gView.Appearance.HeaderPanel.GradientMode = (LinearGradientMode)Enum.Parse(typeof(LinearGradientMode), pluginConfig.SubGridView.HeaderStyle.GradientMode);

                //底部面板样式
                gView.OptionsView.ShowFooter = FuncHelper.getBool(pluginConfig.SubGridView.FooterPanel.ShowFooter);
                // Footer and focused-row fonts always pass "False" for bold, italic, strikeout and
                // underline, so only the font name and size come from the config.
                gView.Appearance.FooterPanel.Font = FuncHelper.getFont(pluginConfig.SubGridView.FooterPanel.FontName, pluginConfig.SubGridView.FooterPanel.FontSize, Resources.FontSize, "False", "False", "False", "False");
                gView.Appearance.FooterPanel.ForeColor = FuncHelper.getColor(pluginConfig.SubGridView.FooterPanel.ForeColor, Color.Black);
                gView.Appearance.FooterPanel.BackColor = FuncHelper.getColor(pluginConfig.SubGridView.FooterPanel.BackColor, Color.White);
                gView.Appearance.FooterPanel.BackColor2 = FuncHelper.getColor(pluginConfig.SubGridView.FooterPanel.BackColor2, Color.White);
                gView.Appearance.FooterPanel.TextOptions.HAlignment = (HorzAlignment)Enum.Parse(typeof(HorzAlignment), pluginConfig.SubGridView.FooterPanel.HAlignment);
                gView.Appearance.FooterPanel.GradientMode = (LinearGradientMode)Enum.Parse(typeof(LinearGradientMode), pluginConfig.SubGridView.FooterPanel.GradientMode);

                //其他
                gView.OptionsView.EnableAppearanceOddRow = true;
                gView.OptionsView.EnableAppearanceEvenRow = true;
                gView.Appearance.OddRow.BackColor = FuncHelper.getColor(pluginConfig.SubGridView.Other.OddRowColor, Color.White);
                gView.Appearance.EvenRow.BackColor = FuncHelper.getColor(pluginConfig.SubGridView.Other.EvenRowColor, Color.Gray);
                // Grid lines are drawn in GridLineColor when ShowGridLine is on and are made
                // transparent otherwise.
                gView.Appearance.VertLine.BackColor = FuncHelper.getBool(pluginConfig.SubGridView.Other.ShowGridLine) ? FuncHelper.getColor(pluginConfig.SubGridView.Other.GridLineColor, Color.Blue) : Color.Transparent;
                gView.Appearance.HorzLine.BackColor = FuncHelper.getBool(pluginConfig.SubGridView.Other.ShowGridLine) ? FuncHelper.getColor(pluginConfig.SubGridView.Other.GridLineColor, Color.Blue) : Color.Transparent;

                //行获取焦点时样式
                gView.Appearance.FocusedRow.Font = FuncHelper.getFont(pluginConfig.SubGridView.RowSelectedStyle.FontName, pluginConfig.SubGridView.RowSelectedStyle.FontSize, Resources.FontSize, "False", "False", "False", "False");
                gView.Appearance.FocusedRow.GradientMode = (LinearGradientMode)Enum.Parse(typeof(LinearGradientMode), pluginConfig.SubGridView.RowSelectedStyle.GradientMode);
                gView.Appearance.FocusedRow.ForeColor = FuncHelper.getColor(pluginConfig.SubGridView.RowSelectedStyle.ForeColor, Color.Black);
                gView.Appearance.FocusedRow.BackColor = FuncHelper.getColor(pluginConfig.SubGridView.RowSelectedStyle.BackColor, Color.White);
                gView.Appearance.FocusedRow.BackColor2 = FuncHelper.getColor(pluginConfig.SubGridView.RowSelectedStyle.BackColor2, Color.White);

                //行失去焦点时样式
                gView.Appearance.HideSelectionRow.BackColor = FuncHelper.getColor(pluginConfig.SubGridView.RowHideSelectedStyle.BackColor, Color.White);
                gView.Appearance.HideSelectionRow.ForeColor = FuncHelper.getColor(pluginConfig.SubGridView.RowHideSelectedStyle.ForeColor, Color.Black);

            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.DLLError, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        private byte[] get_ImageByte(string imagePath)
        {
            // Reads the whole file at imagePath into an array sized to the file's length.
            FileStream fs = new FileStream(imagePath, FileMode.Open);
            byte[] imageData = new byte[fs.Length];
            fs.Read(imageData, 0, imageData.Length);
            fs.Close();
            return imageData;
        }

        /// <summary>
        /// 注册数据源
        /// </summary>
        public void reg_DataTable()
        {
            // Rebuilds the data source from scratch. The new table's columns follow the config
            // order, with types named "System." plus DataType (for example, "String" gives
            // System.String). An extra string column ID comes last, and all existing rows and the
            // ID index are discarded.
            lock (dicSource)
            {
                dtSource = new DataTable();
                this.dicSource.Clear();
                this.gridView.Columns.Clear();
                foreach (Column v in PlugInConfig.SubGridView.Columns)
                {
                    dtSource.Columns.Add(v.Name, Type.GetType("System." + v.DataType));
                }
                dtSource.Columns.Add("ID", typeof(string));
                // Binding the new table to a view whose columns were just cleared lets the view
                // create its columns from the table; set_GridColumn then looks these columns up by
                // name.
                gridControl.DataSource = dtSource;
            }
        }

        /// <summary>
        /// 表格列显示
        /// </summary>
        public void set_GridColumn()
        {
            // Works on a copy of the column list, so the config is only read. Each config column
            // needs a grid column of the same name.
            SubGridView subGridView = PlugInConfig.SubGridView.Copy();
            foreach (Column v in subGridView.Columns)
            {
                // CheckedList filter popups are what trigger
                // gridView_ShowFilterPopupCheckedListBox.
                gridView.Columns[v.Name].OptionsFilter.FilterPopupMode = FilterPopupMode.CheckedList;
                gridView.Columns[v.Name].Name = v.Name;
                gridView.Columns[v.Name].Caption = v.DisplayName;
                gridView.Columns[v.Name].Width = FuncHelper.getNumber(v.Width, 80);
                gridView.Columns[v.Name].AppearanceCell.TextOptions.HAlignment = (HorzAlignment)Enum.Parse(typeof(HorzAlignment), v.Alignment);
                gridView.Columns[v.Name].AppearanceHeader.TextOptions.HAlignment = (HorzAlignment)Enum.Parse(typeof(HorzAlignment), v.Alignment);
                gridView.Columns[v.Name].Fixed = (FixedStyle)Enum.Parse(typeof(FixedStyle), v.Fixed);
                // Visible is set after VisibleIndex, so IsShow "False" hides the column whatever
                // index it was given.
                gridView.Columns[v.Name].VisibleIndex = FuncHelper.getNumber(v.ShowIndex, 0);
                gridView.Columns[v.Name].Visible = FuncHelper.getBool(v.IsShow);
                foreach (ColumnSummary s in v.Summarys)
                {
                    // Summaries are added to those already on the column. Every caller here runs
                    // reg_DataTable first, and that clears the columns, so only the configured
                    // summaries remain.
                    gridView.Columns[v.Name].Summary.Add((SummaryItemType)Enum.Parse(typeof(SummaryItemType), s.Summary), v.Name, s.SummaryFormat);
                }
            }
            //隐藏数据源的ID列
            gridView.Columns["ID"].Name = "ID";
            // The ID column only keys rows for dicSource and is never shown.
            gridView.Columns["ID"].Visible = false;

        }
        /// <summary>
        /// 设置列表过滤器
        /// </summary>
        public void set_Filter(string filter)
        {
            //设置列表表头过滤器
            gridView.ActiveFilterString = filter;
        }

        /// <summary>
        /// Default layout written on first run: account ID, account name, time and content, in that
        /// order, with the two account columns fixed to the left. Only AccountID carries a Count
        /// summary, formatted "N  {0}" as InitSummaryFormat would give.
        /// </summary>
        public void set_DefaultColumn(PlugInConfig pluginConfig)
        {
            ColumnSummary cs = new ColumnSummary() { Summary = "Count", SummaryFormat = "N  {0}" };
            pluginConfig.SubGridView.Columns = new List<Column>() {
                new Column() { Name = "AccountID", DisplayName = "账户", ShowIndex="0", Alignment= "Near", Fixed= "Left", Width= "91",Summarys=new List<ColumnSummary>(){ cs} },
                new Column() { Name = "AccountName", DisplayName = "账户名称", ShowIndex="1", Alignment= "Near", Fixed= "Left", Width= "93" },
                new Column() { Name = "Time", DisplayName = "时间", ShowIndex="2",  Alignment= "Near", Fixed= "None", Width= "142" },
                new Column() { Name = "Content", DisplayName = "详细信息", ShowIndex="3",  Alignment= "Near", Fixed= "None", Width= "354" },
            };
        }

        #endregion

        /// <summary>
        /// Removes alarms whose A_Time falls on a date other than TradingDay, compared as yyyyMMdd.
        /// Matches are collected first and removed afterwards, because a List cannot change while
        /// foreach walks it. An A_Time that cannot be parsed throws in the first loop, so nothing
        /// is removed and the error goes to the console.
        /// </summary>
        public void DeleteNoInToDay()
        {
            try
            {
                List<AlarmInfo> alarmInfos = new List<AlarmInfo>();
                lock (tadayAlarm)
                {
                    foreach (var item in tadayAlarm.ToDayAlarmInfo)
                    {
                        if (Convert.ToDateTime(item.A_Time).ToString("yyyyMMdd") != this.TradingDay)
                        {
                            alarmInfos.Add(item);
                        }
                    }
                    foreach (var item in alarmInfos)
                    {
                        tadayAlarm.ToDayAlarmInfo.Remove(item);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Runs on the BufferApi thread. It turns one buffered alarm into a row dictionary for the
        /// grid and records the alarm in tadayAlarm for the daily log.
        /// </summary>
        private void QueueComputeWarning(Object bufferData)
        {
            try
            {
                AlarmInfo alarm = bufferData as AlarmInfo;
                //判断报警是否已报过及更新OldAlarms的值
                if (alarm.A_Judge)
                {
                    lock (OldAlarms)
                    {
                        if (OldAlarms.ContainsKey(alarm.A_Mark))
                        {
                            int level = OldAlarms[alarm.A_Mark];
                            if (level.ToString() != alarm.A_Level)
                            {
                                OldAlarms[alarm.A_Mark] = Convert.ToInt32(alarm.A_Level);
                            }
                            else
                            {
                                return;
                            }
                        }
                        else
                        {
                            OldAlarms.Add(alarm.A_Mark, Convert.ToInt32(alarm.A_Level));
                        }
                    }
                }

                string accountName;
                lock (Investors)
                {
                    // An account not yet known from an investor response gets an empty name.
                    accountName = Investors.ContainsKey(alarm.A_Account) ? Investors[alarm.A_Account].InvestorName : "";
                }
                Dictionary<string, object> info = new Dictionary<string, object>() { 
                    { "AccountID", alarm.A_Account }, 
                    { "AccountName", accountName }, 
                    { "Time", alarm.A_Time }, 
                    { "Content", alarm.A_Content } 
                };
                Dictionary<string, object> fillData = new Dictionary<string, object>();
                Dictionary<string, string> headingParam = new Dictionary<string, string>();
                // Only columns with ColumnType "0" receive a value: taken from info when the name
                // is one of the four known fields, otherwise Resources.Grid_Default_Value. The
                // dictionary is built in config column order, which is the order reg_DataTable
                // gave the table.
                foreach (var item in PlugInConfig.SubGridView.Columns)
                {
                    if (item.ColumnType.Equals("0"))
                    {

                        if (info.ContainsKey(item.Name))
                        {
                            if (!fillData.ContainsKey(item.Name))
                                fillData.Add(item.Name, info[item.Name]);
                        }
                        else
                        {
                            if (!fillData.ContainsKey(item.Name))
                                fillData.Add(item.Name, Properties.Resources.Grid_Default_Value);
                        }
                    }
                }
                // The row ID joins mark, time and level without separators. The same alarm
                // replayed later produces the same ID and so updates the same row.
                fillData.Add("ID", alarm.A_Mark + alarm.A_Time + alarm.A_Level);

                //保存数据到本地
                lock (tadayAlarm)
                {
                    // An alarm with the same mark, time and level is already in the list and is
                    // not added a second time.
                    AlarmInfo alarmInfo = tadayAlarm.ToDayAlarmInfo.Find(i => i.A_Mark == alarm.A_Mark && i.A_Time == alarm.A_Time && i.A_Level == alarm.A_Level);
                    if (alarmInfo != null)
                    {
                        alarmInfo = alarm;
                    }
                    else
                    {
                        tadayAlarm.ToDayAlarmInfo.Add(alarm);
                    }
                }
                lock (DataBufferComputeWarning)
                {
                    // The row waits here until BufferComputeWarning writes it into the grid.
                    DataBufferComputeWarning.Add(fillData);
                }
            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.DLLError, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Background loop that runs every 50 ms. It takes the whole of DataBufferApi under its
        /// lock, empties it, and processes the snapshot outside the lock, so PushData is not held
        /// up while QueueComputeWarning runs.
        /// </summary>
        private void BufferApi()
        {
            while (true)
            {
                try
                {
                    Object[] objs = null;
                    lock (this.DataBufferApi)
                    {
                        if (this.DataBufferApi.Count > 0)
                        {
                            objs = new Object[this.DataBufferApi.Count];
                            this.DataBufferApi.CopyTo(objs);
                            this.DataBufferApi.Clear();
                        }
                    }
                    if (objs != null)
                    {
                        foreach (var item in objs)
                        {
                            this.QueueComputeWarning(item);
                        }
                    }
                }
                catch (Exception ex)
                {
                    CallBack.KNLogsWrite(LogEnum.DLLError, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                }

                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Background loop that runs every 50 ms. It moves queued row dictionaries into dtSource on
        /// the UI thread, batching each pass between BeginDataUpdate and EndDataUpdate.
        /// </summary>
        private void BufferComputeWarning()
        {
            while (true)
            {
                try
                {
                     // WaitOne blocks while a mouse button is held on the grid. Because returning
                     // from WaitOne resets the auto-reset event, Set restores the signal so the
                     // next pass does not block.
                     uiEvent.WaitOne();
                     uiEvent.Set();

                    Object[] objs = null;
                    lock (this.DataBufferComputeWarning)
                    {
                        if (this.DataBufferComputeWarning.Count > 0 && gridControl.IsHandleCreated)
                        {
                            objs = new Object[this.DataBufferComputeWarning.Count];
                            this.DataBufferComputeWarning.CopyTo(objs);
                            this.DataBufferComputeWarning.Clear();
                        }
                    }
                    // Until the grid has a handle, the alarms stay in the buffer.
                    if (objs != null && gridControl.IsHandleCreated)
                    {
                        int columnCount = 0;

                        // Invoke runs the update synchronously on the UI thread, so this loop does
                        // not start its next pass until the rows are in.
                        this.Invoke(new MethodInvoker(() =>
                        {
                            columnCount = gridView.Columns.Count;
                            gridView.BeginDataUpdate();
                            try
                            {
                                lock (dicSource)
                                {
                                    foreach (Dictionary<string, object> info in objs)
                                    {
                                        // Only a dictionary with one value per grid column is
                                        // written. When a config column has a ColumnType other
                                        // than "0", the counts differ and the row is not written.
                                        if (info.Count == columnCount)
                                        {
                                            DataRow dr;
                                            if (dicSource.TryGetValue(info["ID"].ToString(), out dr))
                                            {
                                                // A known ID overwrites its row in place. ItemArray
                                                // is filled by position from values that were added
                                                // in table column order, with ID last.
                                                dr.ItemArray = info.Values.ToArray();
                                            }
                                            else
                                            {
                                                dr = dtSource.NewRow();
                                                dr.ItemArray = info.Values.ToArray();
                                                // New rows go in at index 0, so the newest alarm is
                                                // at the top of the table.
                                                dtSource.Rows.InsertAt(dr, 0);
                                                dicSource.Add(info["ID"].ToString(), dr);
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                CallBack.KNLogsWrite(LogEnum.DLLError, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                            }
                            finally
                            {
                                gridView.EndDataUpdate();
                            }
                        }));
                    }
                }
                catch (Exception ex)
                {
                    CallBack.KNLogsWrite(LogEnum.DLLError, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                }
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Replay thread. It polls every millisecond until investorIsGo is set, then pushes each
        /// saved alarm whose account is known or empty through PushData with A_Judge false, and
        /// suspends itself until miColumnHeader_Click resumes it for another replay.
        /// </summary>
        private void LoadXmlSource()
        {
            while (true)
            {
                if (investorIsGo)
                {
                    Thread.Sleep(1);
                    lock (tadayAlarm)
                    {
                        foreach (AlarmInfo item in tadayAlarm.ToDayAlarmInfo)
                        {
                            // && binds tighter than ||, so an alarm passes if its account is
                            // non-empty and in Investors, or if its account is empty. Alarms of
                            // accounts that arrive later are replayed by PushData instead.
                            if (item.A_Account != "" && Investors.ContainsKey(item.A_Account) || item.A_Account == "")
                            {
                                item.A_Judge = false;
                                PushData(KNApiEnumMsgType.OnRtnRiskMarketInfo, item);
                            }
                        }
                    }
                    Thread.CurrentThread.Suspend();
                }
                else
                {
                    Thread.Sleep(1);
                }
            }
        }

        /// <summary>
        /// Writes the current table to a file under path through FuncHelper.ExportToSvc, named
        /// "Log_" plus a yy_MM_ddHHmmss timestamp. The work is queued on the grid's UI thread, so
        /// the call returns before the file is written.
        /// </summary>
        public void SaveDataTo(string path)
        {
            gridControl.BeginInvoke(new MethodInvoker(() =>
            {
                try
                {
                    DataTable dt = new DataTable();
                    lock (dicSource)
                    {
                        // Works on copies of the table and the config, so the export never changes
                        // what the grid shows or the saved settings.
                        dt = dtSource.Copy();
                    }
                    PlugInConfig config = null;
                    lock (PlugInConfig)
                    {
                        config = this.PlugInConfig.Copy();
                    }
                    // The internal ID column is dropped, and the remaining columns are renamed to
                    // their display names.
                    if (dt.Columns.Contains("ID"))
                    {
                        dt.Columns.Remove("ID");
                    }
                    config.SubGridView.Columns.ForEach(s =>
                    {
                        if (dt.Columns.Contains(s.Name))
                        {
                            DataColumn dtCol = dt.Columns[s.Name];
                            dtCol.ColumnName = s.DisplayName;
                            // A column whose ShowIndex is "-1" is moved to the last position.
                            if (s.ShowIndex == "-1")
                            {
                                dtCol.SetOrdinal(dt.Columns.Count - 1);
                            }
                        }
                    });
                    FuncHelper.ExportToSvc(dt, path, string.Format("{0}_{1}", "Log", DateTime.Now.ToString("yy_MM_ddHHmmss")));
                }
                catch (Exception ex)
                {
                    CallBack.KNLogsWrite(LogEnum.DLLError, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                }
            }));
        }
    }
}
