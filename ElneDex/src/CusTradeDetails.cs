/*
 * Shows live trade details in a DevExpress grid hosted as a plug-in. PushData keys each incoming
 * trade and parks it in DataBufferApi. A background loop started on Load turns each trade into a
 * row dictionary of system, custom and formula column values and queues it in
 * DataBufferComputeWarning. A second loop marshals those rows onto the UI thread, updating the
 * DataRow found through dicSource by ID or inserting a new one at the top. Initialize must run
 * before data flows: it loads or creates the XML column and style configuration, precomputes
 * formula fields, builds the menu, grid styling, DataTable and columns, and then subscribes to
 * messages. Mouse presses on the grid pause the UI loop through uiEvent until release or focus
 * loss.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using LorsaTra;
using LorsaTra.Module.Grid;
using LorsaTra.Module.Grid.ConfigForm;
using LorsaTra.Trade;
using LorsaTra.Trade.KNMessage;
using BralezaIPlugIn;
using IFactory = BralezaIPlugIn.IFactory;
using ElneDex.Properties;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System.Drawing.Drawing2D;
using DevExpress.LookAndFeel;
using System.IO;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.CheckedColumnFilterPopup;

namespace ElneDex
{
    /// <summary>
    /// Plug-in control with three host entry points: Initialize(ICallBackBase) sets up config, grid
    /// and subscriptions, PushData feeds trade and investor messages, and UnInitialize persists
    /// summaries and configuration to the XML file.
    /// </summary>
    public class CusTradeDetails : UserControl, IPlate, IPlugIn
    {
        /// <summary>
        /// Host callback, null until Initialize(ICallBackBase) casts its argument with 'as', so an
        /// argument of another type leaves it null. Logging, exchange time, account info,
        /// subscription requests and the shared style slot all go through it.
        /// </summary>
        IFactory.ITradeDetailsCallBack CallBack;
        /// <summary>
        /// Column, style and alarm settings, loaded from or written to the XML file under
        /// Resources.ConfigPath. Dialogs replace its SubGridView, and SortColumnIndex keeps Columns
        /// ordered by ShowIndex, which is the order reg_DataTable uses for the table's columns.
        /// </summary>
        public PlugInConfig PlugInConfig = new PlugInConfig();
        /// <summary>
        /// The view that actually shows data. It is created here rather than in
        /// InitializeComponent, becomes the grid's MainView in set_Grid, and gets its columns when
        /// reg_DataTable binds dtSource.
        /// </summary>
        GridView gridView = new GridView();
        /// <summary>
        /// Bound table. reg_DataTable replaces it with a fresh one whose columns follow the config
        /// order plus a trailing ID column; rows are written on the UI thread under the dicSource
        /// lock.
        /// </summary>
        private DataTable dtSource = new DataTable();
        /// <summary>
        /// Maps a row ID (exchange name, trade ID, direction text and hedge text joined) to its
        /// DataRow, so a repeat of the same trade updates in place instead of adding a row. Its
        /// lock also guards dtSource, and it is cleared whenever the table is rebuilt.
        /// </summary>
        Dictionary<string, DataRow> dicSource = new Dictionary<string, DataRow>();
        /// <summary>
        /// Column whose checked-list filter popup was opened last; the custom filter dialog is
        /// opened for this column.
        /// </summary>
        private GridColumn checkedColumn;

        /// <summary>
        /// Investor records keyed by InvestorID, filled from investor messages in PushData and read
        /// by the compute thread to fill AccountName. Both sides lock the dictionary itself.
        /// </summary>
        public Dictionary<string, CThostFtdcInvestorField> Investors = new Dictionary<string, CThostFtdcInvestorField>();
        /// <summary>
        /// Raw trade messages waiting for the compute thread, keyed like row IDs, so a newer
        /// message for the same key replaces the pending one instead of being processed twice.
        /// </summary>
        public Dictionary<string, object> DataBufferApi = new Dictionary<string, object>();
        /// <summary>
        /// Computed row dictionaries waiting for the UI loop. The compute thread appends under a
        /// lock on the list, and the UI loop copies and clears it under the same lock.
        /// </summary>
        public List<object> DataBufferComputeWarning = new List<object>();
        /// <summary>
        /// Formula column name to its ComputeField. It must hold every formula column before any
        /// RepField is built, because each RepField is expanded against the whole map.
        /// </summary>
        private Dictionary<string, string> formulas = new Dictionary<string, string>();

        /// <summary>
        /// Gate for the UI update loop. It starts signaled, so the loop runs; a mouse press on the
        /// grid resets it, and the loop then blocks in WaitOne until mouse up or focus loss sets it
        /// again.
        /// </summary>
        public AutoResetEvent uiEvent = new AutoResetEvent(true);

        private System.ComponentModel.IContainer components = null;
        private GridControl gridControl;
        private GridView gridView1;
        private ToolTipController tpMsg;

        public CusTradeDetails()
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Load handler: wires grid events and starts the two loops. Both loops run forever on
        /// background threads, so they never keep the process alive on their own. A failure while
        /// wiring is only logged, in which case the loops may not start.
        /// </summary>
        private void CusFunds_Load(object sender, EventArgs e)
        {
            try
            {
                // Position, width and summary events copy the user's changes to the grid back into
                // PlugInConfig, so the next save keeps them.
                this.gridView.ColumnPositionChanged += new EventHandler(gridview_ColumnPositionChanged);
                this.gridView.ColumnWidthChanged += new ColumnEventHandler(gridview_ColumnWidthChanged);
                this.gridView.CustomDrawCell += gridview_CustomDrawCell;

                // Mouse down and up on the grid reset and set uiEvent, so rows are not rewritten
                // while the user is clicking or dragging.
                this.gridControl.MouseDown += gridControl_MouseDown;
                this.gridControl.MouseUp += gridControl_MouseUp;

                // Losing focus also sets uiEvent, so a press released somewhere else cannot leave
                // the UI loop paused.
                this.gridView.LostFocus += gridView_LostFocus;
                this.gridView.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler(gridView_CustomColumnDisplayText);
                this.gridView.CustomSummaryExists += new CustomSummaryExistEventHandler(gridView_CustomSummaryExists);

                // Adds the custom-filter entry to every checked-list filter popup the view opens.
                gridView.ShowFilterPopupCheckedListBox += new FilterPopupCheckedListBoxEventHandler(gridView_ShowFilterPopupCheckedListBox);

                // Double buffering cuts flicker from the frequent repaints that row updates cause.
                this.DoubleBuffered = true;

                #region 计算预警

                // Compute loop: every 10 ms it takes all pending raw trades and turns each into a
                // row dictionary. Only the copy and clear run under the lock, so PushData is not
                // held up while formulas are evaluated.
                Action computeWarning = () =>
                {
                    while (true)
                    {
                        try
                        {
                            #region 从api收到的委托数据

                            Object[] buffer = null;

                            lock (DataBufferApi)
                            {
                                if (DataBufferApi.Count > 0)
                                {
                                    buffer = new Object[DataBufferApi.Count];
                                    // Copying and clearing in the same lock means a trade pushed
                                    // in between is neither lost nor handled twice; it simply
                                    // waits for the next pass.
                                    DataBufferApi.Values.ToList().CopyTo(buffer);
                                    DataBufferApi.Clear();
                                }
                            }

                            if (buffer != null)
                            {
                                foreach (Object bufferData in buffer)
                                {
                                    QueueComputeWarning(bufferData);
                                }
                            }

                            #endregion
                        }
                        catch (Exception ex)
                        {
                            // Per-trade failures are already caught inside QueueComputeWarning, so
                            // this catch sees only errors around the buffer swap. Either way the
                            // loop keeps running, and trades already taken from the buffer are not
                            // put back.
                            CallBack.KNLogsWrite(LogEnum.Exception, CallBack.GetExchangeTime(),
                                CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                        }
                        Thread.Sleep(10);
                    }
                };
                Thread thComputeWarning = new Thread(computeWarning.Invoke) { IsBackground = true };
                thComputeWarning.Start();

                #endregion

                #region 更新GridList

                // UI loop: waits on uiEvent, takes every queued row dictionary and applies them on
                // the UI thread. Invoke blocks this thread until the grid has been updated, so
                // batches never overlap.
                Action showAction = () =>
                {
                    while (true)
                    {
                        try
                        {
                            // WaitOne on an AutoResetEvent resets it, so the Set right after
                            // restores the signal. The pair therefore blocks only while a mouse
                            // press has reset the event and otherwise passes straight through.
                            uiEvent.WaitOne();
                            uiEvent.Set();

                            Object[] bufferData = null;
                            lock (DataBufferComputeWarning)
                            {
                                // Checking the handle inside the lock leaves rows queued until the
                                // grid has a window handle, instead of taking and dropping them.
                                if (DataBufferComputeWarning.Count > 0 && gridControl.IsHandleCreated)
                                {
                                    bufferData = new Object[DataBufferComputeWarning.Count()];
                                    DataBufferComputeWarning.CopyTo(bufferData);
                                    DataBufferComputeWarning.Clear();
                                }
                            }

                            // Invoke needs the window handle, so the buffer is drained only once
                            // it exists.
                            if (gridControl.IsHandleCreated && bufferData != null)
                            {
                                // Filled on the UI thread from gridView.Columns, which mirror
                                // dtSource: config columns plus ID. A row dictionary of another
                                // size, for example one computed before a column edit, is skipped.
                                var columnCount = 0;

                                // Example: 1500 queued rows take the large-batch path; 1000 or
                                // fewer go through the single-call path below.
                                if (bufferData.Count() > 1000)
                                {
                                    #region 大量数据逐步显示

                                    // For batches over 1000 rows, BeginDataUpdate, the row
                                    // writes and EndDataUpdate go to the UI thread as three
                                    // separate calls.
                                    Action actionBegin = () =>
                                    {
                                        columnCount = gridView.Columns.Count;
                                        gridView.BeginDataUpdate();
                                    };
                                    this.Invoke(actionBegin);

                                    // BeginDataUpdate ran in its own call, so the finally can pair
                                    // it with EndDataUpdate even when the write call throws.
                                    try
                                    {
                                        try
                                        {
                                            this.Invoke((Action)(() =>
                                            {
                                            DataRow row;
                                            // Cells are set by position from the dictionary
                                            // values, so the key order QueueComputeWarning builds
                                            // (config columns in order, then ID) must match the
                                            // table's column order. Holding dicSource keeps
                                            // reg_DataTable from swapping the table mid-write.
                                            lock (dicSource)
                                                foreach (Dictionary<string, object> tmp in bufferData)
                                                {
                                                    //防错
                                                    if (tmp.Count == columnCount)
                                                    {
                                                        //更新
                                                        if (dicSource.TryGetValue(tmp["ID"].ToString(), out row))
                                                        {
                                                            // Known ID: every cell of the existing row is
                                                            // overwritten, and the row keeps its place in the
                                                            // table.
                                                            row.ItemArray = tmp.Values.ToArray();
                                                        }
                                                        //显示
                                                        else
                                                        {
                                                            row = dtSource.NewRow();
                                                            row.ItemArray = tmp.Values.ToArray();
                                                            // New IDs go to position 0, so in table order the
                                                            // newest trades come first. The row is also indexed
                                                            // by ID so later messages for it update rather than
                                                            // insert.
                                                            dtSource.Rows.InsertAt(row, 0);
                                                            dicSource.Add(tmp["ID"].ToString(), row);
                                                        }
                                                    }
                                                }
                                            }));
                                        }
                                        catch (Exception ex)
                                        {
                                            // A failed write is logged. Rows written before the
                                            // failure stay, and EndDataUpdate still runs in the
                                            // finally.
                                            CallBack.KNLogsWrite(LogEnum.Exception, CallBack.GetExchangeTime(),
                                                CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                                        }
                                    }
                                    finally
                                    {
                                        #region EndUpdate

                                        // Ends the update opened in actionBegin, so the grid
                                        // refreshes once for the whole batch rather than once per
                                        // row.
                                        Action actionEnd = () =>
                                        {
                                            gridView.EndDataUpdate();
                                        };
                                        this.Invoke(actionEnd);

                                        #endregion
                                    }

                                    #endregion
                                }
                                else
                                {
                                    #region 小量数据直接处理

                                    // Small batch: column count, BeginDataUpdate, all writes and
                                    // EndDataUpdate run in a single UI-thread call.
                                    Action actionBatch = () =>
                                    {
                                        columnCount = gridView.Columns.Count;

                                        gridView.BeginDataUpdate();
                                        try
                                        {
                                            DataRow row;
                                            lock (dicSource)
                                                foreach (Dictionary<string, object> tmp in bufferData)
                                                {
                                                    //防错
                                                    if (tmp.Count == columnCount)
                                                    {
                                                        //更新
                                                        if (dicSource.TryGetValue(tmp["ID"].ToString(), out row))
                                                        {
                                                            row.ItemArray = tmp.Values.ToArray();
                                                        }
                                                        //显示
                                                        else
                                                        {
                                                            row = dtSource.NewRow();
                                                            row.ItemArray = tmp.Values.ToArray();
                                                            dtSource.Rows.InsertAt(row, 0);
                                                            dicSource.Add(tmp["ID"].ToString(), row);
                                                        }
                                                    }
                                                }
                                        }
                                        catch (Exception ex)
                                        {
                                            CallBack.KNLogsWrite(LogEnum.Exception, CallBack.GetExchangeTime(),
                                                CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                                        }
                                        // Placed after the catch, so a failed write still ends the
                                        // data update and the grid is not left frozen.
                                        gridView.EndDataUpdate();
                                    };
                                    this.Invoke(actionBatch);

                                    #endregion
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Loop errors are logged and the loop continues after its 1 ms pause;
                            // rows already taken from the queue are not put back.
                            CallBack.KNLogsWrite(LogEnum.Exception, CallBack.GetExchangeTime(),
                                CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                        }
                        Thread.Sleep(1);
                    }
                };
                Thread thUIShow = new Thread(showAction.Invoke) { IsBackground = true };
                thUIShow.Start();

                #endregion
            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.Exception, CallBack.GetExchangeTime(),
                     CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Runs when a checked-list filter popup is built. It remembers the column, sets a minimum
        /// popup size of 250 by 160, inserts an extra item at position 0, and hooks the popup's
        /// Popup event so the inner list box can be reached once the popup form exists.
        /// </summary>
        private void gridView_ShowFilterPopupCheckedListBox(object sender, FilterPopupCheckedListBoxEventArgs e)
        {
            checkedColumn = e.Column;
            e.CheckedComboBox.PopupFormMinSize = new Size(250, 160);
            // BeginUpdate and EndUpdate in try/finally stop the list from redrawing mid-change and
            // always close the update.
            e.CheckedComboBox.BeginUpdate();
            try
            {
                try
                {
                    CheckedListBoxItem item = new CheckedListBoxItem("(自定义)");
                    e.CheckedComboBox.Items.Insert(0, item);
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
            // The inner list box lives on the popup form, which exists only when Popup fires, so
            // wiring its mouse handler has to wait until then.
            e.CheckedComboBox.Popup += CheckedComboBox_Popup;


        }

        /// <summary>
        /// Gets the popup form behind the combo box and searches its controls for the checked list
        /// box.
        /// </summary>
        void CheckedComboBox_Popup(object sender, EventArgs e)
        {
            FilterCheckedPopupContainerForm form = (sender as IPopupControl).PopupWindow as FilterCheckedPopupContainerForm;

            SubscribeToEvent(form);
        }
        /// <summary>
        /// Depth-first search of the control tree that returns from the current level at the first
        /// CheckedListBoxControl found. Removing the handler before adding it keeps repeated popups
        /// from stacking duplicate MouseDown handlers on the same list box.
        /// </summary>
        private void SubscribeToEvent(Control control)
        {
            foreach (Control ctrl in control.Controls)
            {
                CheckedListBoxControl clb = ctrl as CheckedListBoxControl;
                if (clb != null)
                {
                    clb.MouseDown -= CusFunds_MouseDown;

                    clb.MouseDown += CusFunds_MouseDown;

                    return;
                }
                else
                    SubscribeToEvent(ctrl);
            }

        }
        /// <summary>
        /// A click inside the bounds of list item 1 opens the grid's custom filter dialog for the
        /// remembered column and unchecks that item, so it acts as a command and not as a filter
        /// value.
        /// </summary>
        private void CusFunds_MouseDown(object sender, MouseEventArgs e)
        {

            CheckedListBoxControl clb = sender as CheckedListBoxControl;
            if (clb != null)
            {
                if (clb.GetItemRectangle(1).Contains(e.Location))
                {
                    gridView.ShowCustomFilterDialog(checkedColumn);
                    clb.Items[1].CheckState = CheckState.Unchecked;

                }
            }
        }

        /// <summary>
        /// Each time the grid asks whether custom summaries exist, the current column summaries are
        /// copied into the config. Summary edits are therefore captured before UnInitialize saves
        /// the file.
        /// </summary>
        void gridView_CustomSummaryExists(object sender, CustomSummaryExistEventArgs e)
        {
            this.SaveSummary();
        }

        void gridControl_MouseDown(object sender, MouseEventArgs e)
        {
            uiEvent.Reset();
        }

        void gridControl_MouseUp(object sender, MouseEventArgs e)
        {
            uiEvent.Set();
        }
        void gridView_LostFocus(object sender, EventArgs e)
        {
            uiEvent.Set();
        }
        /// <summary>
        /// Formats double columns. Infinite or NaN values show Resources.Grid_Default_Value, Volume
        /// keeps the grid's own text, Price gets four decimals, Commission two and every other
        /// double column three. Example: Price 3.14159 shows 3.1416, and a formula that failed to
        /// compute holds negative infinity and shows the default value.
        /// </summary>
        void gridView_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            try
            {
                if (e != null)
                {
                    #region 显示文本

                    // Compares the column's CLR type name, so only columns created with DataType
                    // Double get this formatting; string columns pass through untouched.
                    if (e.Column.ColumnType.FullName.ToLower() == "system.double")
                    {
                        if (Double.IsInfinity(Convert.ToDouble(e.Value)) ||
                            Double.IsNaN(Convert.ToDouble(e.Value)))
                        {
                            e.DisplayText = Resources.Grid_Default_Value;
                        }
                        else
                        {
                            switch (e.Column.FieldName)
                            {
                                case "Volume": { break; }
                                case "Price": { e.DisplayText = string.Format("{0:N4}", e.Value); break; }
                                case "Commission": { e.DisplayText = string.Format("{0:N2}", e.Value); break; }
                                default: { e.DisplayText = string.Format("{0:N3}", e.Value); break; }
                            }

                        }

                    }

                    #endregion
                }

            }
            catch (Exception ex)
            {
                // Formatting errors go to the console, and the cell keeps the text the grid
                // produced.
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Colors a cell by the highest alarm level among the row's alarms whose A_Column equals
        /// the cell's column name. Example: alarms of levels 2 and 4 on that column give 4, so the
        /// cell turns red. Level 0, or a level outside 1 to 4, leaves the style unchanged.
        /// </summary>
        private void gridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            Dictionary<string, AlarmInfo> alarmInfo = null;
            // Rows whose AlarmStr value is not an alarm dictionary, or is an empty one, keep the
            // normal style.
            if (gridView.GetRowCellValue(e.RowHandle, "AlarmStr") is Dictionary<string, AlarmInfo>)
            {
                alarmInfo = gridView.GetRowCellValue(e.RowHandle, "AlarmStr") as Dictionary<string, AlarmInfo>;
                if (alarmInfo.Count <= 0)
                    return;
            }
            else
                return;

            var query = from i in alarmInfo.Values
                        where i.A_Column == e.Column.Name
                        select i;

            var list = query.ToList();
            if (list.Count > 0)
            {
                // A_Level goes through Convert.ToInt32, so it must hold an integer string for the
                // maximum to be found.
                var maxLevel = list.Max(i => Convert.ToInt32(i.A_Level));
                switch (maxLevel)
                {
                    case 0:
                        {
                            break;
                        }
                    case 1:
                        {
                            e.Appearance.BackColor = Color.Green;
                            break;
                        }
                    case 2:
                        {
                            e.Appearance.BackColor = Color.Yellow;
                            break;
                        }
                    case 3:
                        {
                            e.Appearance.BackColor = Color.Orange;
                            break;
                        }
                    case 4:
                        {
                            e.Appearance.BackColor = Color.Red;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// 接收原始数据转换处理后，放入显示数据队列
        /// </summary>
        /// <param name="bufferData"></param>
        private void QueueComputeWarning(object bufferData)
        {
            // Builds one row from a raw trade. NewData maps configured column names to trade
            // values; then each config column, in order, takes its value from NewData (type 0),
            // the per-account custom value (type 1) or its evaluated formula (type 2). ID is
            // appended last and the row is queued for the UI loop.
            try
            {
                // The cast expects only trade detail messages, which is all PushData buffers. Any
                // other object throws and is logged below.
                CThostFtdcTradeDetailField trade = (CThostFtdcTradeDetailField)bufferData;

                // Same key PushData builds, so the row ID equals the buffer key and a repeated
                // trade replaces its earlier row.
                String strTempKey = FuncHelper.get_ExchangeName(trade.TradeField.ExchangeID) + trade.TradeField.TradeID + FuncHelper.get_BuyOrSell(trade.TradeField.Direction.ToString()) + FuncHelper.get_HedgeFlag(trade.TradeField.HedgeFlag.ToString());

                string accountName;
                lock (Investors)
                {
                    // The trade's UserID is looked up as an InvestorID; accounts not yet received
                    // get an empty name.
                    accountName = Investors.ContainsKey(trade.UserID) ? Investors[trade.UserID].InvestorName : "";
                }
                // Each key is the configured name of a fixed system column. If one of these system
                // columns is missing from SubGridView, the indexer returns null and reading Name
                // throws, so the trade is dropped with a logged exception. Codes go through
                // FuncHelper to their display text.
                Dictionary<string, object> NewData = new Dictionary<string, object>()
                {
                    { PlugInConfig.SubGridView["AccountID"].Name                  , trade.UserID }
                    , { PlugInConfig.SubGridView["AccountName"].Name              , accountName }
                    , { PlugInConfig.SubGridView["TradeID"].Name                  , trade.TradeField.TradeID }
                    , { PlugInConfig.SubGridView["InstrumentID"].Name             , trade.TradeField.InstrumentID }
                    , { PlugInConfig.SubGridView["ProductID"].Name             , trade.ProductID }
                    , { PlugInConfig.SubGridView["Direction"].Name                , FuncHelper.get_BuyOrSell(trade.TradeField.Direction.ToString()) }
                    , { PlugInConfig.SubGridView["OffsetFlag"].Name               , FuncHelper.get_CombOffsetFlag(trade.TradeField.OffsetFlag.ToString()) }
                    , { PlugInConfig.SubGridView["Volume"].Name                   , trade.TradeField.Volume }
                    , { PlugInConfig.SubGridView["Price"].Name                    , trade.TradeField.Price }
                    , { PlugInConfig.SubGridView["Commission"].Name               , trade.Commission }
                    , { PlugInConfig.SubGridView["ExchangeID"].Name               , FuncHelper.get_ExchangeName(trade.TradeField.ExchangeID) }
                    , { PlugInConfig.SubGridView["TradeTime"].Name               , trade.TradeField.TradeTime }
                    , { PlugInConfig.SubGridView["HedgeFlag"].Name               , FuncHelper.get_HedgeFlag(trade.TradeField.HedgeFlag.ToString())}
                    , { PlugInConfig.SubGridView["SequenceNo"].Name               , trade.TradeField.SequenceNo }
                    , { PlugInConfig.SubGridView["OrderSysID"].Name               , trade.TradeField.OrderSysID }
                    , { PlugInConfig.SubGridView["UserForceClose"].Name               , FuncHelper.get_UserForceClose(trade.UserForceClose)}
                };

                // BufferData gets one entry per config column of type 0, 1 or 2, plus ID, so its
                // count equals the grid column count that the UI loop checks before writing.
                Dictionary<string, object> BufferData = new Dictionary<string, object>();
                //预警实例化
                Dictionary<string, AlarmInfo> alarmInfos = new Dictionary<string, AlarmInfo>();

                #region 规则

                foreach (Column column in PlugInConfig.SubGridView.Columns)
                {
                    #region 系统列

                    // System column: the value from NewData, or an empty string when this trade
                    // produced nothing under that name.
                    if (column.ColumnType.Equals("0"))
                    {
                        if (NewData.ContainsKey(column.Name))
                        {
                            BufferData.Add(column.Name, NewData[column.Name]);
                        }
                        else
                        {
                            BufferData.Add(column.Name, "");
                        }
                        continue;
                    }

                    #endregion

                    #region 自定义列

                    if (column.ColumnType.Equals("1"))
                    {
                        // Custom column: the value entered for this account, or 0 when the account
                        // has none.
                        if (column.ColumnValue[trade.UserID] != null)
                        {
                            BufferData.Add(column.Name, column.ColumnValue[trade.UserID].FieldValue);
                        }
                        else
                        {
                            BufferData.Add(column.Name, 0);
                        }
                    }

                    #endregion

                    #region 公式列

                    else if (column.ColumnType.Equals("2"))
                    {
                        //公式,{}中匹配项列表
                        Dictionary<String, String> parammodels = new Dictionary<string, string>();

                        // Each parameter carries one delimiter character on each side; stripping
                        // them gives the column name, for example '<Price>' yields 'Price'. The
                        // value starts as "0", a system value overrides it, and a custom value for
                        // this account overrides both.
                        foreach (string param in column.ColumnValue.ParamList)
                        {
                            string Value;
                            //去掉列名的<>号
                            string result = param.Substring(1, param.Length - 2);
                            //初始化计算字段的值
                            Value = "0";

                            #region 计算列

                            // A system value is converted to double, so a non-numeric system
                            // column used in a formula throws and the whole trade is dropped with
                            // a log entry.
                            if (NewData.ContainsKey(result))
                            {
                                Double temp = Convert.ToDouble(NewData[result]);

                                Value = temp.ToString();
                            }

                            #endregion

                            #region 自定义列

                            if (PlugInConfig.SubGridView[result] != null && PlugInConfig.SubGridView[result].ColumnValue[trade.UserID] != null)
                            {
                                Double temp = Convert.ToDouble((PlugInConfig.SubGridView[result].ColumnValue[trade.UserID].FieldValue));

                                Value = temp.ToString();
                            }

                            #endregion

                            // A parameter appearing twice is substituted with its first value
                            // only.
                            if (!parammodels.ContainsKey(result))
                            {
                                parammodels.Add(result, Value);
                            }
                        }

                        //配置公式
                        String strComputeNew = StrOperation.RepalceStr(column.ColumnValue.RepField, parammodels, new Char[2] { '[', ']' });

                        // With no parameters, the substituted text is discarded and RepField is
                        // evaluated as stored.
                        if (parammodels.Count == 0)
                        {
                            strComputeNew = column.ColumnValue.RepField;
                        }

                        //计算结果
                        Double d = 0;
                        // Compute reports success through its return value. A failed evaluation
                        // stores negative infinity, which the display handler shows as the default
                        // value. Example: with Price 10 and Volume 3, a formula multiplying the
                        // two stores 30.
                        bool flag = MathHelper.Compute(strComputeNew, out d);
                        if (flag)
                        {
                            BufferData.Add(column.Name, d);
                        }
                        else
                        {
                            BufferData.Add(column.Name, Double.NegativeInfinity);
                        }
                    }

                    #endregion
                }

                #endregion

                // Added after every config column, so it lands in the table's trailing ID column.
                BufferData.Add("ID", strTempKey);

                lock (DataBufferComputeWarning)
                {
                    DataBufferComputeWarning.Add(BufferData);
                }
            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.Exception, CallBack.GetExchangeTime(),
                    CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// 保存列的顺序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void gridview_ColumnPositionChanged(object sender, EventArgs e)
        {
            // Writes every configured column's visibility and VisibleIndex back to its config
            // entry. A hidden column gets IsShow False and ShowIndex -1, which SaveDataTo uses to
            // move it to the end. The ID column has no config entry and is skipped.
            for (int i = 0; i < gridView.Columns.Count; i++)
            {
                if (PlugInConfig.SubGridView[gridView.Columns[i].Name] != null)
                {
                    //判断列是否隐藏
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
        /// 保存列的宽度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void gridview_ColumnWidthChanged(object sender, DevExpress.XtraGrid.Views.Base.ColumnEventArgs e)
        {
            // Copies each configured column's current width into the config as text;
            // set_GridColumn reads it back, passing 80 as the default.
            for (int i = 0; i < gridView.Columns.Count; i++)
            {
                if (PlugInConfig.SubGridView[gridView.Columns[i].Name] != null)
                {
                    PlugInConfig.SubGridView[gridView.Columns[i].Name].Width = gridView.Columns[i].Width.ToString();
                }
            }

        }

        #region 自定义右键菜单
        /// <summary>
        /// Clears the active filter so every row shows again.
        /// </summary>
        private void miThisAllData_Click(object sender, EventArgs e)
        {
            this.set_Filter("");
        }
        /// <summary>
        /// 快捷菜单，属性列设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miColumn_Click(object sender, EventArgs e)
        {
            // After the parameter dialog confirms, the config is re-sorted, the table and columns
            // are rebuilt (which empties all rows and the ID index), formula fields are
            // recomputed, the file is rewritten and the trade subscription is requested again.
            try
            {
                FrmParam newF = new FrmParam(this.Investors, PlugInConfig.SubGridView);
                if (newF.ShowDialog() == DialogResult.OK)
                {
                    this.PlugInConfig.SubGridView = newF.subGridView;
                    //根据showIndex从小到大排序
                    this.SortColumnIndex();
                    this.reg_DataTable();
                    this.set_GridColumn();

                    // Two passes: the formulas map is filled completely before any RepField is
                    // built, since each expansion reads the whole map.
                    formulas.Clear();

                    foreach (Column column in PlugInConfig.SubGridView.Columns)
                    {
                        if (column.ColumnType.Equals("2"))
                        {
                            formulas.Add(column.Name, column.ColumnValue.ComputeField);
                        }
                    }

                    foreach (Column column in PlugInConfig.SubGridView.Columns)
                    {
                        if (column.ColumnType.Equals("2"))
                        {
                            column.ColumnValue.RepField = StrOperation.RepToValueParam(column.ColumnValue.ComputeField, formulas, new Char[2] { '[', ']' });
                            column.ColumnValue.ParamList = StrOperation.FindParam(column.ColumnValue.RepField);
                        }
                    }

                    XmlHelper.XmlSerializeToFile(this.PlugInConfig, Resources.ConfigPath + @"\" + Resources.PlugInName + ".xml");
                    //重新订阅数据
                    this.CallBack.RequestSubscriptionData(KNApiEnumMsgType.CThostFtdcTradeDetailType, this);
                }
            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.Exception, CallBack.GetExchangeTime(),
                    CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// 快捷菜单，方案列设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miColumnHeader_Click(object sender, EventArgs e)
        {
            try
            {
                // Same rebuild as the parameter dialog, without recomputing formula fields.
                FrmColumnConfig frmCc = new FrmColumnConfig(this.PlugInConfig);
                if (frmCc.ShowDialog() == DialogResult.OK)
                {
                    this.PlugInConfig.SubGridView = frmCc.subGridView;
                    this.SortColumnIndex();
                    this.reg_DataTable();
                    this.set_GridColumn();

                    XmlHelper.XmlSerializeToFile(this.PlugInConfig, Resources.ConfigPath + @"\" + Resources.PlugInName + ".xml");
                    //重新订阅数据
                    this.CallBack.RequestSubscriptionData(KNApiEnumMsgType.CThostFtdcTradeDetailType, this);
                }
            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.Exception, CallBack.GetExchangeTime(),
                    CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// 自动调整列宽
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miAuto_Click(object sender, EventArgs e)
        {
            // BeginInvoke queues the best fit to run after the menu click has returned, without
            // waiting for it.
            gridControl.BeginInvoke(new Action(() =>
            {
                this.gridView.BestFitColumns();
            }));
        }

        /// <summary>
        /// 打开预警配置界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miAlarmSet_Click(object sender, EventArgs e)
        {
            try
            {

                // After thresholds are edited, each column's AccountAlarms lookup is rebuilt from
                // its Alarm list keyed by account name. Two alarms with the same account name on
                // one column make Add throw, so the file is not saved and the error is logged.
                FrmAlarmThreshold frmAlarmThreshold = new FrmAlarmThreshold(this.Investors, PlugInConfig.SubGridView);
                if (frmAlarmThreshold.ShowDialog() == DialogResult.OK)
                {
                    PlugInConfig.SubGridView = frmAlarmThreshold.subGridView;

                    foreach (Column column in PlugInConfig.SubGridView.Columns)
                    {
                        column.AccountAlarms.Clear();
                        //账户预警
                        foreach (LorsaTra.Module.Grid.Alarm alarm in column.Alarm)
                        {
                            column.AccountAlarms.Add(alarm.AccountName, alarm);
                        }
                    }

                    XmlHelper.XmlSerializeToFile(this.PlugInConfig, Resources.ConfigPath + @"\" + Resources.PlugInName + ".xml");
                    this.CallBack.RequestSubscriptionData(KNApiEnumMsgType.CThostFtdcTradeDetailType, this);
                }
            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.Exception, CallBack.GetExchangeTime(),
                    CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// 打开样式设置界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miStyle_Click(object sender, EventArgs e)
        {
            try
            {
                FrmStyleConfig frmStyleConfig = new FrmStyleConfig(PlugInConfig);
                if (frmStyleConfig.ShowDialog() == DialogResult.OK)
                {
                    // With updateAll the edited config goes to the host's shared style slot and is
                    // not applied here; otherwise it replaces this control's config, is applied to
                    // this grid and is saved.
                    if (frmStyleConfig.updateAll)
                    {
                        CallBack.AllGridStyle = frmStyleConfig.plugInConfig;
                    }
                    else
                    {
                        this.PlugInConfig = frmStyleConfig.plugInConfig;
                        this.set_Grid(this.gridControl, gridView, this.PlugInConfig);
                        XmlHelper.XmlSerializeToFile(this.PlugInConfig, Resources.ConfigPath + @"\" + Resources.PlugInName + ".xml");
                    }
                }
            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.Exception, CallBack.GetExchangeTime(),
                    CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// 导出数据操作-本地
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miImportData_Click(object sender, EventArgs e)
        {
            // Exports the grid to a CSV in the chosen folder, starting at the host's output path;
            // the file name is the view's display name followed by a yy_MM_ddHHmmss timestamp.
            FolderBrowserDialog fd = new FolderBrowserDialog();
            fd.SelectedPath = CallBack.Setting.OutSavePath;
            if (fd.ShowDialog() == DialogResult.OK)
            {
                this.gridControl.ExportToCsv(fd.SelectedPath + "\\" + PlugInConfig.SubGridView.DisplayName + DateTime.Now.ToString("yy_MM_ddHHmmss") + ".csv");
            }
        }
        #endregion

        /// <summary>
        /// Colors cells by their text: buy text red and left-aligned, sell text green and
        /// right-aligned, and the offset texts for codes 0, 1 and 2 red, green and green. Every
        /// column is checked, so any cell whose text equals one of these strings is styled.
        /// </summary>
        private void gridview_CustomDrawCell(Object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.CellValue.ToString() == FuncHelper.get_BuyOrSell("Buy"))
            {
                e.Appearance.ForeColor = Color.Red;
                e.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            }
            else if (e.CellValue.ToString() == FuncHelper.get_BuyOrSell("Sell"))
            {
                e.Appearance.ForeColor = Color.Green;
                e.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            }
            else if (e.CellValue.ToString() == FuncHelper.get_CombOffsetFlag("0"))
            {
                e.Appearance.ForeColor = Color.Red;
            }
            else if (e.CellValue.ToString() == FuncHelper.get_CombOffsetFlag("1"))
            {
                e.Appearance.ForeColor = Color.Green;
            }
            else if (e.CellValue.ToString() == FuncHelper.get_CombOffsetFlag("2"))
            {
                e.Appearance.ForeColor = Color.Green;
            }
        }

        /// <summary>
        /// Tooltip for the Alarm column. Under a bold title it lists each alarm's content in a
        /// color by level (1 green, 2 yellow, 3 orange, 4 red), leaves other levels out, and shows
        /// it as HTML text. Nothing is shown outside the grid, outside that column, or for rows
        /// without alarms.
        /// </summary>
        private void tpMsg_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl != this.gridControl)
            {
                return;
            }

            ToolTipControlInfo info = null;
            GridView view = this.gridControl.GetViewAt(e.ControlMousePosition) as DevExpress.XtraGrid.Views.Grid.GridView;

            if (view == null)
            {
                return;
            }

            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo gridHitInfo = view.CalcHitInfo(e.ControlMousePosition);
            if (gridHitInfo != null && gridHitInfo.Column != null)
            {
                if (gridHitInfo.Column.Name == "Alarm")
                {
                    Dictionary<string, AlarmInfo> alarmInfo = new Dictionary<string, AlarmInfo>();
                    if (gridView.GetRowCellValue(gridHitInfo.RowHandle, "AlarmStr") is Dictionary<string, AlarmInfo>)
                    {
                        alarmInfo = gridView.GetRowCellValue(gridHitInfo.RowHandle, "AlarmStr") as Dictionary<string, AlarmInfo>;
                        if (alarmInfo.Count <= 0)
                            return;
                    }
                    else
                        return;

                    // The row handle as text is the tooltip's object key, so moving to another row
                    // produces a fresh tip.
                    object cellInfo = gridHitInfo.RowHandle.ToString();

                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("<b>" + Resources.Alarm_Tip_Title + "</b>\r\n");

                    foreach (AlarmInfo i in alarmInfo.Values)
                    {
                        if (i.A_Level.Equals("1"))
                        {
                            sb.AppendLine("<Color=Green>" + i.A_Content);
                        }
                        else if (i.A_Level.Equals("2"))
                        {
                            sb.AppendLine("<Color=Yellow>" + i.A_Content);
                        }
                        else if (i.A_Level.Equals("3"))
                        {
                            sb.AppendLine("<Color=Orange>" + i.A_Content);
                        }
                        else if (i.A_Level.Equals("4"))
                        {
                            sb.AppendLine("<Color=Red>" + i.A_Content);
                        }
                    }
                    info = new ToolTipControlInfo(cellInfo, sb.ToString());
                    info.AllowHtmlText = DefaultBoolean.True;
                }
            }

            if (info != null)
            {
                e.Info = info;
            }
        }

        #region 数据工厂调用接口

        public string PlugInName
        {
            get { return Resources.PlugInName; }
        }

        /// <summary>
        /// 插件版本
        /// </summary>
        public string Version
        {
            get { return Resources.PlugInVersion; }
        }

        public string Description
        {
            get { return Resources.PlugInDescription; }
        }

        /// <summary>
        /// The host embeds the control itself.
        /// </summary>
        public object MainControl
        {
            get { return this; }
        }

        /// <summary>
        /// Trade details are logged and buffered by key; investor records are stored or replaced by
        /// InvestorID. Only a lock and a dictionary write happen here, and all conversion waits for
        /// the compute thread.
        /// </summary>
        public void PushData(KNApiEnumMsgType MsgID, object obj)
        {
            try
            {
                switch (MsgID)
                {
                    #region 成交数据

                    case KNApiEnumMsgType.CThostFtdcTradeDetailType:
                        {
                            CThostFtdcTradeDetailField trade = (CThostFtdcTradeDetailField)obj;

                            if (CallBack != null)
                            {
                                // One info log line is written per trade received, before it is
                                // buffered.
                                var log = "TradeDetail："
                                 + "<InstrumentID=" + trade.TradeField.InstrumentID + ">"
                                 + "<Direction=" + trade.TradeField.Direction.ToString() + ">"
                                 + "<OffsetFlag=" + trade.TradeField.OffsetFlag + ">"
                                 + "<Volume=" + trade.TradeField.Volume + ">"
                                 + "<Price=" + trade.TradeField.Price + ">"
                                 + "<TradeTime=" + trade.TradeField.TradeTime + ">";

                                CallBack.KNLogsWrite(LogEnum.Info, CallBack.GetExchangeTime(), trade.UserID, log);
                            }

                            String strTempKey = FuncHelper.get_ExchangeName(trade.TradeField.ExchangeID) + trade.TradeField.TradeID + FuncHelper.get_BuyOrSell(trade.TradeField.Direction.ToString()) + FuncHelper.get_HedgeFlag(trade.TradeField.HedgeFlag.ToString());
                            //添加到原始数据队列
                            lock (this.DataBufferApi)
                            {
                                // A second message for the same key before the compute thread
                                // drains the buffer replaces the first, so only the latest version
                                // reaches the grid.
                                if (this.DataBufferApi.ContainsKey(strTempKey))
                                {
                                    this.DataBufferApi[strTempKey] = obj;
                                }
                                else
                                {
                                    this.DataBufferApi.Add(strTempKey, obj);
                                }
                            }
                            break;
                        }

                    #endregion

                    #region 投资者账户

                    case KNApiEnumMsgType.CThostFtdcInvestorField:
                        {
                            CThostFtdcInvestorField investorField = (CThostFtdcInvestorField)obj;

                            lock (this.Investors)
                            {
                                if (Investors.ContainsKey(investorField.InvestorID))
                                {
                                    Investors[investorField.InvestorID] = investorField;
                                }
                                else
                                {
                                    Investors.Add(investorField.InvestorID, investorField);
                                }
                            }
                            break;
                        }

                    #endregion
                }
            }
            catch (Exception ex)
            {
                // CallBack is checked here because messages may arrive when Initialize has not set
                // it.
                if (CallBack != null)
                    CallBack.KNLogsWrite(LogEnum.Exception, CallBack.GetExchangeTime(),
                   CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }
        public void Initialize()
        {

        }
        #endregion

        #region 皮肤后台接口

        /// <summary>
        /// 用户界面初始化
        /// </summary>
        /// <param name="callback"></param>
        public void Initialize(ICallBackBase callback)
        {
            // Order matters. The config is loaded and sorted before formula fields and alarms are
            // derived. set_Grid attaches gridView before reg_DataTable binds the table, and
            // set_GridColumn needs the columns that binding creates. Subscriptions come last, so
            // no data arrives before the table exists.
            this.CallBack = callback as IFactory.ITradeDetailsCallBack;

            try
            {
                // Forcing the handle lets Invoke and BeginInvoke on this control run before it is
                // first shown.
                if (!this.IsHandleCreated)
                    this.CreateHandle();

                // 配置文件存在？读取配置文件

                if (File.Exists(Resources.ConfigPath + @"\" + Resources.PlugInName + ".xml"))
                {
                    // An existing file is loaded, renumbered by SortColumnIndex and written back
                    // at once, so after load the file holds consecutive ShowIndex values.
                    this.PlugInConfig = XmlHelper.XmlDeserializeFromFile<PlugInConfig>(Resources.ConfigPath + @"\" + Resources.PlugInName + ".xml");
                    this.SortColumnIndex();
                    XmlHelper.XmlSerializeToFile(PlugInConfig, Resources.ConfigPath + @"\" + Resources.PlugInName + ".xml");
                }
                else
                {
                    // First run: default columns plus the style taken from the default config file
                    // form a new config, which is saved straight away.
                    PlugInConfig.Descriptions = Resources.PlugInName;
                    PlugInConfig.SubGridView.Name = Resources.PlugInName;
                    PlugInConfig.SubGridView.DisplayName = Resources.PlugInDescription;
                    this.set_DefaultColumn(this.PlugInConfig);

                    #region 样式备份

                    this.CopyDefaultStyle();

                    #endregion

                    XmlHelper.XmlSerializeToFile(PlugInConfig, Resources.ConfigPath + @"\" + Resources.PlugInName + ".xml");
                }

                foreach (Column column in PlugInConfig.SubGridView.Columns)
                {
                    if (column.ColumnType.Equals("2"))
                    {
                        // Formula column names must be unique here, since Add throws on a
                        // duplicate and the rest of Initialize is then skipped.
                        formulas.Add(column.Name, column.ColumnValue.ComputeField);
                    }
                }

                foreach (Column column in PlugInConfig.SubGridView.Columns)
                {
                    if (column.ColumnType.Equals("2"))
                    {
                        column.ColumnValue.RepField = StrOperation.RepToValueParam(column.ColumnValue.ComputeField, formulas, new Char[2] { '[', ']' });
                        column.ColumnValue.ParamList = StrOperation.FindParam(column.ColumnValue.RepField);
                    }
                    // AccountAlarms is rebuilt from the serialized Alarm list, keyed by account
                    // name.
                    column.AccountAlarms.Clear();
                    foreach (LorsaTra.Module.Grid.Alarm alarm in column.Alarm)
                    {
                        column.AccountAlarms.Add(alarm.AccountName, alarm);
                    }
                }

                this.set_Menu();
                this.set_Grid(this.gridControl, this.gridView, this.PlugInConfig);

                //注册列
                this.reg_DataTable();

                //设置列
                this.set_GridColumn();

                //订阅
                this.CallBack.RequestSubscriptionData(KNApiEnumMsgType.CThostFtdcTradeDetailType, this);
                this.CallBack.RequestSubscriptionData(KNApiEnumMsgType.CThostFtdcInvestorField, this);

            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.Exception, CallBack.GetExchangeTime(),
                   CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// The message types this control consumes; PushData handles exactly these two.
        /// </summary>
        public List<KNApiEnumMsgType> Subscription()
        {
            return new List<KNApiEnumMsgType> { KNApiEnumMsgType.CThostFtdcTradeDetailType, KNApiEnumMsgType.CThostFtdcInvestorField };
        }

        /// <summary>
        /// Reapplies the current config's style to the grid.
        /// </summary>
        public void set_DefaultStyle()
        {
            this.set_Grid(this.gridControl, this.gridView, this.PlugInConfig);
        }

        /// <summary>
        /// Takes the skin and every style section from the default config file; column definitions
        /// are not taken from it.
        /// </summary>
        private void CopyDefaultStyle()
        {
            PlugInConfig read = XmlHelper.XmlDeserializeFromFile<PlugInConfig>(Resources.DefaultConfig_Path);
            PlugInConfig.Skin = read.Skin;
            PlugInConfig.SubGridView.ContentStyle = read.SubGridView.ContentStyle;
            PlugInConfig.SubGridView.FooterPanel = read.SubGridView.FooterPanel;
            PlugInConfig.SubGridView.GridParam = read.SubGridView.GridParam;
            PlugInConfig.SubGridView.HeaderStyle = read.SubGridView.HeaderStyle;
            PlugInConfig.SubGridView.Other = read.SubGridView.Other;
            PlugInConfig.SubGridView.RowHideSelectedStyle = read.SubGridView.RowHideSelectedStyle;
            PlugInConfig.SubGridView.RowSelectedStyle = read.SubGridView.RowSelectedStyle;
        }

        /// <summary>
        /// Saves the grid's current summaries into the config and writes the config to its file.
        /// </summary>
        public void UnInitialize()
        {
            this.SaveSummary();
            XmlHelper.XmlSerializeToFile(this.PlugInConfig, Resources.ConfigPath + @"\" + Resources.PlugInName + ".xml");
        }

        /// <summary>
        /// Replaces each configured column's Summarys with the grid column's summary items, storing
        /// the type name and a format from InitSummaryFormat. The ID column has no config entry and
        /// is skipped. Example: a Sum item on Commission is stored as Summary "Sum" with format "Σ
        /// {0:N2}".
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
                            Summary = ((GridSummaryItem)gridView.Columns[i].Summary[j]).SummaryType.ToString(),
                            SummaryFormat = this.InitSummaryFormat(((GridSummaryItem)gridView.Columns[i].Summary[j]).SummaryType)
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Sets one cell asynchronously on the UI thread. mark is a DataTable.Select filter
        /// expression and only the first matching row changes; colName must be a column of
        /// dtSource. Calls made before the handle exists are ignored.
        /// </summary>
        public void PushTypeData(object data, string mark, string colName)
        {
            if (!this.IsHandleCreated)
                return;

            this.BeginInvoke(new Action(() =>
            {
                DataRow[] rows;
                lock (dicSource)
                {
                    rows = dtSource.Select(mark);
                    if (rows.Length > 0)
                    {
                        rows[0].BeginEdit();
                        rows[0][colName] = data;
                        rows[0].EndEdit();
                    }
                }
            })
                );
        }

        public void RemoveExchangeAlarm(string mark, string key, string colName)
        {
        }

        #endregion

        #region plugIn callBack

        /// <summary>
        /// Applies another grid's style: each style part of the given config is taken through
        /// Copy() into this config, then applied to the grid and saved. Columns are left as they
        /// are.
        /// </summary>
        public void set_AppiontStyle(PlugInConfig plugin)
        {
            #region 皮肤、样式

            PlugInConfig.Skin = plugin.Skin.Copy();
            PlugInConfig.SubGridView.ContentStyle = plugin.SubGridView.ContentStyle.Copy();
            PlugInConfig.SubGridView.FooterPanel = plugin.SubGridView.FooterPanel.Copy();
            PlugInConfig.SubGridView.GridParam = plugin.SubGridView.GridParam.Copy();
            PlugInConfig.SubGridView.HeaderStyle = plugin.SubGridView.HeaderStyle.Copy();
            PlugInConfig.SubGridView.Other = plugin.SubGridView.Other.Copy();
            PlugInConfig.SubGridView.RowHideSelectedStyle = plugin.SubGridView.RowHideSelectedStyle.Copy();
            PlugInConfig.SubGridView.RowSelectedStyle = plugin.SubGridView.RowSelectedStyle.Copy();
            #endregion

            this.set_Grid(this.gridControl, this.gridView, this.PlugInConfig);
            XmlHelper.XmlSerializeToFile(this.PlugInConfig, Resources.ConfigPath + @"\" + Resources.PlugInName + ".xml");

        }

        /// <summary>
        /// Format strings for saved summaries; a type not listed gets an empty format. Example:
        /// Average yields "Σ/n  {0:N2}", so a mean of 12.5 shows as "Σ/n  12.50".
        /// </summary>
        private String InitSummaryFormat(DevExpress.Data.SummaryItemType summaryType)
        {
            switch (summaryType)
            {
                case DevExpress.Data.SummaryItemType.Average: return "Σ/n  {0:N2}";
                case DevExpress.Data.SummaryItemType.Count: return "N  {0}";
                case DevExpress.Data.SummaryItemType.Max: return "↑  {0:N2}";
                case DevExpress.Data.SummaryItemType.Min: return "↓  {0:N2}";
                case DevExpress.Data.SummaryItemType.Sum: return "Σ  {0:N2}";
            }
            return String.Empty;
        }

        /// <summary>
        /// Orders config columns by numeric ShowIndex, then renumbers them 0 to n-1. Example:
        /// ShowIndex -1, 5 and 2 sort to -1, 2, 5 and become 0, 1, 2, so a hidden column keeps
        /// IsShow False but moves to the front. List.Sort is not stable, so columns with equal
        /// ShowIndex may swap.
        /// </summary>
        private void SortColumnIndex()
        {
            PlugInConfig.SubGridView.Columns.Sort(
            (Column left, Column right) =>
            {
                if (left.ShowIndex.getNumber(0) > right.ShowIndex.getNumber(0))
                {
                    return 1;
                }
                else if (left.ShowIndex.getNumber(0) == right.ShowIndex.getNumber(0))
                {
                    return 0;
                }
                else
                {
                    return -1;
                }

            }
           );

            for (int i = 0; i < PlugInConfig.SubGridView.Columns.Count; i++)
            {
                PlugInConfig.SubGridView.Columns[i].ShowIndex = i.ToString();
            }
        }

        /// <summary>
        /// 菜单设置
        /// </summary>
        public void set_Menu()
        {
            // Builds the grid's context menu, with separators between the groups of items; calling
            // it again replaces the earlier menu.
            ContextMenuStrip menu = new ContextMenuStrip();

            ToolStripMenuItem Item1 = new ToolStripMenuItem();
            Item1.Text = Resources.Menu_ThisAllData;
            Item1.Click += new EventHandler(this.miThisAllData_Click);
            menu.Items.Add(Item1);

            ToolStripSeparator Item11 = new ToolStripSeparator();
            menu.Items.Add(Item11);

            ToolStripMenuItem Item4 = new ToolStripMenuItem();
            Item4.Text = Resources.Menu_Auto;
            Item4.Click += new EventHandler(this.miAuto_Click);
            menu.Items.Add(Item4);

            ToolStripMenuItem Item12 = new ToolStripMenuItem();
            Item12.Text = Resources.Menu_Style;
            Item12.Click += new EventHandler(this.miStyle_Click);
            menu.Items.Add(Item12);

            ToolStripMenuItem Item9 = new ToolStripMenuItem();
            Item9.Text = Resources.Menu_ColumnHeader;
            Item9.Click += new EventHandler(this.miColumnHeader_Click);
            menu.Items.Add(Item9);

            ToolStripSeparator Item13 = new ToolStripSeparator();
            menu.Items.Add(Item13);

            ToolStripMenuItem Item5 = new ToolStripMenuItem();
            Item5.Text = Resources.Menu_Column;
            Item5.Click += new EventHandler(this.miColumn_Click);
            menu.Items.Add(Item5);

            ToolStripSeparator Item10 = new ToolStripSeparator();
            menu.Items.Add(Item10);

            ToolStripMenuItem Item2 = new ToolStripMenuItem();
            Item2.Text = Resources.Menu_ImportData;
            Item2.Click += new EventHandler(this.miImportData_Click);
            menu.Items.Add(Item2);

            this.gridControl.ContextMenuStrip = menu;
        }

        /// <summary>
        /// 绑定样式到GridControl上
        /// </summary>
        /// <param name="gControl">GridControl</param>
        /// <param name="gView">GridView</param>
        /// <param name="pluginConfig">PlugInConfig</param>
        public void set_Grid(GridControl gControl, GridView gView, PlugInConfig pluginConfig)
        {
            // A view whose IsShow is false is detached, leaving the grid with no main view.
            if (pluginConfig.SubGridView.IsShow.getBool())
            {
                gControl.MainView = gView;
            }
            else
            {
                gControl.MainView = null;
            }

            #region 皮肤

            gControl.LookAndFeel.SkinName = pluginConfig.Skin.SkinName;
            // Style strings from the config are parsed as enum names, so an unknown name throws
            // out of set_Grid and the settings after it are not applied.
            gControl.LookAndFeel.Style = (LookAndFeelStyle)Enum.Parse(typeof(LookAndFeelStyle), pluginConfig.Skin.Style);
            gControl.LookAndFeel.UseDefaultLookAndFeel = pluginConfig.Skin.UseDefault.getBool();
            gView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            #endregion

            gView.Name = pluginConfig.SubGridView.Name;
            gView.FocusRectStyle = (DrawFocusRectStyle)Enum.Parse(typeof(DrawFocusRectStyle), pluginConfig.SubGridView.GridParam.FocusRectStyle);
            gView.OptionsBehavior.Editable = pluginConfig.SubGridView.GridParam.Editable.getBool();
            gView.OptionsSelection.EnableAppearanceFocusedCell = pluginConfig.SubGridView.GridParam.EnableAppearanceFocusedCell.getBool();
            gView.OptionsCustomization.AllowSort = pluginConfig.SubGridView.GridParam.AllowSort.getBool();
            gView.OptionsCustomization.AllowColumnMoving = pluginConfig.SubGridView.GridParam.AllowColumnMoving.getBool();
            gView.OptionsView.ColumnAutoWidth = pluginConfig.SubGridView.GridParam.ColumnAutoWidth.getBool();
            gView.OptionsMenu.EnableColumnMenu = pluginConfig.SubGridView.GridParam.EnableColumnMenu.getBool();
            gView.Appearance.FixedLine.BackColor = pluginConfig.SubGridView.GridParam.FixedLineColor.getColor(Color.Black);
            gView.FixedLineWidth = pluginConfig.SubGridView.GridParam.FixedLineWidth.getNumber(1);
            gView.RowHeight = pluginConfig.SubGridView.GridParam.RowHeight.getNumber(25);
            gView.OptionsView.ShowGroupPanel = pluginConfig.SubGridView.GridParam.ShowGroupPanel.getBool();
            gView.OptionsView.ShowIndicator = pluginConfig.SubGridView.GridParam.ShowIndicator.getBool();
            //配置文件的读取  
            gView.Appearance.Row.Font = pluginConfig.SubGridView.ContentStyle.FontName.getFont(pluginConfig.SubGridView.ContentStyle.FontSize, Resources.FontSize,
                                                        pluginConfig.SubGridView.ContentStyle.IsBold, pluginConfig.SubGridView.ContentStyle.IsItalic,
                                                        pluginConfig.SubGridView.ContentStyle.IsStriteout, pluginConfig.SubGridView.ContentStyle.IsUnderline);
            gView.Appearance.Row.ForeColor = pluginConfig.SubGridView.ContentStyle.ForeColor.getColor(Color.Black);
            gView.Appearance.Empty.BackColor = pluginConfig.SubGridView.ContentStyle.BackColor.getColor(Color.White);
            gView.Appearance.Empty.BackColor2 = pluginConfig.SubGridView.ContentStyle.BackColor2.getColor(Color.White);
            gView.Appearance.Empty.GradientMode = (LinearGradientMode)Enum.Parse(typeof(LinearGradientMode), pluginConfig.SubGridView.ContentStyle.GradientMode);

            //表头样式
            gView.Appearance.HeaderPanel.Font = pluginConfig.SubGridView.HeaderStyle.FontName.getFont(pluginConfig.SubGridView.HeaderStyle.FontSize, Resources.FontSize);
            gView.Appearance.HeaderPanel.ForeColor = pluginConfig.SubGridView.HeaderStyle.ForeColor.getColor(Color.Black);
            gView.Appearance.HeaderPanel.BackColor = pluginConfig.SubGridView.HeaderStyle.BackColor.getColor(Color.White);
            gView.Appearance.HeaderPanel.BackColor2 = pluginConfig.SubGridView.HeaderStyle.BackColor2.getColor(Color.White);
            gView.Appearance.HeaderPanel.GradientMode = (LinearGradientMode)Enum.Parse(typeof(LinearGradientMode), pluginConfig.SubGridView.HeaderStyle.GradientMode);

            //底部合计
            gView.OptionsView.ShowFooter = pluginConfig.SubGridView.FooterPanel.ShowFooter.getBool();
            gView.Appearance.FooterPanel.Font = pluginConfig.SubGridView.FooterPanel.FontName.getFont(pluginConfig.SubGridView.FooterPanel.FontSize, Resources.FontSize);
            gView.Appearance.FooterPanel.ForeColor = pluginConfig.SubGridView.FooterPanel.ForeColor.getColor(Color.Black);
            gView.Appearance.FooterPanel.BackColor = pluginConfig.SubGridView.FooterPanel.BackColor.getColor(Color.White);
            gView.Appearance.FooterPanel.BackColor2 = pluginConfig.SubGridView.FooterPanel.BackColor2.getColor(Color.White);
            gView.Appearance.FooterPanel.TextOptions.HAlignment = (HorzAlignment)Enum.Parse(typeof(HorzAlignment), pluginConfig.SubGridView.FooterPanel.HAlignment);
            gView.Appearance.FooterPanel.GradientMode = (LinearGradientMode)Enum.Parse(typeof(LinearGradientMode), pluginConfig.SubGridView.FooterPanel.GradientMode);

            //其它
            gView.OptionsView.EnableAppearanceOddRow = true;
            gView.OptionsView.EnableAppearanceEvenRow = true;
            gView.Appearance.OddRow.BackColor = pluginConfig.SubGridView.Other.OddRowColor.getColor(Color.White);
            gView.Appearance.EvenRow.BackColor = pluginConfig.SubGridView.Other.EvenRowColor.getColor(Color.Gray);

            // Grid lines use the configured color only while ShowGridLine is true; otherwise they
            // are transparent.
            gView.Appearance.VertLine.BackColor = pluginConfig.SubGridView.Other.ShowGridLine.getBool() ? pluginConfig.SubGridView.Other.GridLineColor.getColor(Color.Blue) : Color.Transparent;
            gView.Appearance.HorzLine.BackColor = pluginConfig.SubGridView.Other.ShowGridLine.getBool() ? pluginConfig.SubGridView.Other.GridLineColor.getColor(Color.Blue) : Color.Transparent;

            //焦点单元格(选中行时)
            gView.Appearance.FocusedRow.Font = pluginConfig.SubGridView.RowSelectedStyle.FontName.getFont(pluginConfig.SubGridView.RowSelectedStyle.FontSize, Resources.FontSize);
            gView.Appearance.FocusedRow.GradientMode = (LinearGradientMode)Enum.Parse(typeof(LinearGradientMode), pluginConfig.SubGridView.RowSelectedStyle.GradientMode);
            gView.Appearance.FocusedRow.ForeColor = pluginConfig.SubGridView.RowSelectedStyle.ForeColor.getColor(Color.Black);
            gView.Appearance.FocusedRow.BackColor = pluginConfig.SubGridView.RowSelectedStyle.BackColor.getColor(Color.White);
            gView.Appearance.FocusedRow.BackColor2 = pluginConfig.SubGridView.RowSelectedStyle.BackColor2.getColor(Color.White);
            //焦点单元格(不选中行时)
            gView.Appearance.HideSelectionRow.BackColor = pluginConfig.SubGridView.RowHideSelectedStyle.BackColor.getColor(Color.White);
            gView.Appearance.HideSelectionRow.ForeColor = pluginConfig.SubGridView.RowHideSelectedStyle.ForeColor.getColor(Color.Black);
        }

        /// <summary>
        /// Returns the file's bytes in an array sized from the stream length.
        /// </summary>
        private byte[] get_ImageByte(string imagePath)
        {
            FileStream fs = new FileStream(imagePath, FileMode.Open);
            byte[] imageByte = new byte[fs.Length];
            fs.Read(imageByte, 0, imageByte.Length);
            fs.Close();
            return imageByte;
        }

        /// <summary>
        /// 注册列
        /// </summary>
        public void reg_DataTable()
        {
            // Replaces the bound table with an empty one typed from the config. Each DataType is
            // prefixed with "System." for Type.GetType, so "Double" becomes System.Double. All
            // rows and the ID index are dropped, and holding the dicSource lock keeps UI writes
            // and PushTypeData off the table during the swap.
            lock (dicSource)
            {
                dtSource = new DataTable();
                dicSource.Clear();
                this.gridView.Columns.Clear();
                foreach (Column column in this.PlugInConfig.SubGridView.Columns)
                {
                    dtSource.Columns.Add(column.Name, System.Type.GetType("System." + (column.DataType)));
                }

                // ID is the last column, matching the key QueueComputeWarning appends last.
                dtSource.Columns.Add("ID", typeof(string));

                // With its columns cleared, the view creates one column per table column on
                // binding, and set_GridColumn then configures those columns by name.
                gridControl.DataSource = dtSource;
            }
        }

        public void set_GridColumn()
        {
            // Works on a Copy of the view config; each setting goes to the grid column of the same
            // name, which must already exist from the binding.
            SubGridView subGridView = PlugInConfig.SubGridView.Copy();

            foreach (Column column in subGridView.Columns)
            {
                gridView.Columns[column.Name].OptionsFilter.FilterPopupMode = FilterPopupMode.CheckedList;
                gridView.Columns[column.Name].Name = column.Name;
                gridView.Columns[column.Name].Caption = column.DisplayName;
                gridView.Columns[column.Name].Width = column.Width.getNumber(80);
                gridView.Columns[column.Name].AppearanceCell.TextOptions.HAlignment = (HorzAlignment)Enum.Parse(typeof(HorzAlignment), column.Alignment);
                gridView.Columns[column.Name].AppearanceHeader.TextOptions.HAlignment = (HorzAlignment)Enum.Parse(typeof(HorzAlignment), column.Alignment);
                gridView.Columns[column.Name].Fixed = (FixedStyle)Enum.Parse(typeof(FixedStyle), column.Fixed);
                // VisibleIndex is set before Visible, so a column with IsShow False gets its
                // position and is then hidden.
                gridView.Columns[column.Name].VisibleIndex = column.ShowIndex.getNumber(0);
                gridView.Columns[column.Name].Visible = column.IsShow.getBool();
                foreach (ColumnSummary summary in column.Summarys)
                {
                    // Saved summary type names are parsed back into SummaryItemType and added with
                    // their stored format.
                    gridView.Columns[column.Name].Summary.Add((DevExpress.Data.SummaryItemType)Enum.Parse(typeof(DevExpress.Data.SummaryItemType), summary.Summary), column.Name, summary.SummaryFormat);
                }

            }
            // ID stays in the table for lookups but is hidden from the user.
            gridView.Columns["ID"].Name = "ID";
            gridView.Columns["ID"].Visible = false;

        }
        /// <summary>
        /// An empty string removes the filter.
        /// </summary>
        public void set_Filter(string filter)
        {
            gridView.ActiveFilterString = filter;

        }

        /// <summary>
        /// Default first-run layout: sixteen system columns at positions 0 to 15, account ID and
        /// name fixed left, and Volume, Commission and Price typed Double. AccountID has a count
        /// summary, and Volume and Commission share one sum summary instance.
        /// </summary>
        public void set_DefaultColumn(PlugInConfig pluginConfig)
        {
            ColumnSummary summaryCount = new ColumnSummary()
            {
                Summary = "Count",
                SummaryFormat = "N  {0}"
            };

            ColumnSummary summarySum = new ColumnSummary()
            {
                Summary = "Sum",
                SummaryFormat = "Σ  {0:N2}"
            };
            pluginConfig.SubGridView.Columns = new List<Column>()
            {
                new Column{Name = "AccountID", DisplayName = "账户", ShowIndex = "0", Alignment = HorzAlignment.Near.ToString()
                            ,Fixed = FixedStyle.Left.ToString(), Width = "80", DataType = "String"
                    , Summarys = new List<ColumnSummary>(){summaryCount}}

                , new Column{Name = "AccountName", DisplayName = "账户名称", ShowIndex = "1", Alignment = HorzAlignment.Near.ToString()
                            ,Fixed = FixedStyle.Left.ToString(), Width = "91", DataType = "String"}

                , new Column{Name = "InstrumentID", DisplayName = "合约", ShowIndex = "2", Alignment = HorzAlignment.Near.ToString()
                            ,Fixed = FixedStyle.None.ToString(), Width = "77", DataType = "String"}

                , new Column{Name = "Direction", DisplayName = "买卖", ShowIndex = "3", Alignment = HorzAlignment.Near.ToString()
                            ,Fixed = FixedStyle.None.ToString(), Width = "55", DataType = "String"}

                , new Column{Name = "OffsetFlag", DisplayName = "开平", ShowIndex = "4", Alignment = HorzAlignment.Near.ToString()
                            ,Fixed = FixedStyle.None.ToString(), Width = "60", DataType = "String"}

                , new Column{Name = "Volume", DisplayName = "数量", ShowIndex = "5", Alignment = HorzAlignment.Far.ToString()
                            , Fixed = FixedStyle.None.ToString(), Width = "65", DataType = "Double"
                , Summarys = new List<ColumnSummary>(){summarySum}}

                , new Column{Name = "Commission", DisplayName = "手续费", ShowIndex = "6", Alignment = HorzAlignment.Far.ToString()
                            , Fixed = FixedStyle.None.ToString(), Width = "91", DataType = "Double"
                , Summarys = new List<ColumnSummary>(){summarySum}}

                , new Column{Name = "Price", DisplayName = "成交价格", ShowIndex = "7", Alignment = HorzAlignment.Far.ToString()
                            , Fixed = FixedStyle.None.ToString(), Width = "90", DataType = "Double"}

                , new Column{Name = "TradeID", DisplayName = "成交编号", ShowIndex = "8", Alignment = HorzAlignment.Near.ToString()
                            , Fixed = FixedStyle.None.ToString(), Width = "80", DataType = "String"}

                , new Column{Name = "ProductID", DisplayName = "品种", ShowIndex = "9", Alignment = HorzAlignment.Near.ToString()
                            , Fixed = FixedStyle.None.ToString(), Width = "80", DataType = "String"}

                , new Column{Name = "SequenceNo", DisplayName = "序号", ShowIndex = "10", Alignment = HorzAlignment.Near.ToString()
                            , Fixed = FixedStyle.None.ToString(), Width = "80", DataType = "String"}

                , new Column{Name = "OrderSysID", DisplayName = "报单编号", ShowIndex = "11", Alignment = HorzAlignment.Near.ToString()
                            , Fixed = FixedStyle.None.ToString(), Width = "80", DataType = "String"}

                , new Column{Name = "UserForceClose", DisplayName = "强平标志", ShowIndex = "12", Alignment = HorzAlignment.Near.ToString()
                            , Fixed = FixedStyle.None.ToString(), Width = "80", DataType = "String"}

                , new Column{Name = "ExchangeID", DisplayName = "交易所", ShowIndex = "13", Alignment = HorzAlignment.Near.ToString()
                            , Fixed = FixedStyle.None.ToString(), Width = "80", DataType = "String"}

                , new Column{Name = "HedgeFlag", DisplayName = "投保", ShowIndex = "14", Alignment = HorzAlignment.Near.ToString()
                            , Fixed = FixedStyle.None.ToString(), Width = "80", DataType = "String"}


                ,new Column{Name = "TradeTime", DisplayName = "成交时间", ShowIndex = "15", Alignment = HorzAlignment.Near.ToString()
                            , Fixed = FixedStyle.None.ToString(), Width = "80", DataType = "String"}

            };
        }
        #endregion

        /// <summary>
        /// Exports a snapshot on the UI thread. Table and config are copied under their locks, ID
        /// is removed, columns are renamed to display names and those with ShowIndex -1 are moved
        /// to the end. The result is written by FuncHelper.ExportToSvc as "TradeDetails_" plus a
        /// timestamp, and errors go to standard error.
        /// </summary>
        public void SaveDataTo(string path)
        {
            gridControl.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        DataTable dt = new DataTable();
                        PlugInConfig config = null;

                        lock (dicSource)
                            dt = dtSource.Copy();

                        lock (PlugInConfig)
                            config = PlugInConfig.Copy();

                        if (dt.Columns.Contains("ID"))
                            dt.Columns.Remove("ID");

                        config.SubGridView.Columns.ForEach(s =>
                        {
                            if (dt.Columns.Contains(s.Name))
                            {
                                DataColumn dc = dt.Columns[s.Name];
                                dc.ColumnName = s.DisplayName;
                                if (s.ShowIndex == "-1")
                                {
                                    // SetOrdinal with the last index moves the column to the end,
                                    // so several hidden columns end up in config order after all
                                    // visible ones.
                                    dc.SetOrdinal(dt.Columns.Count - 1);
                                }
                            }
                        });


                        FuncHelper.ExportToSvc(dt, path, string.Format("{0}_{1}", "TradeDetails", DateTime.Now.ToString("yy_MM_ddHHmmss")));
                    }
                    catch (Exception ex)
                    {
                        Console.Error.WriteLine(ex.ToString());
                    }
                })
           );
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is released only on an explicit Dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the grid with an initial view gridView1 and an HTML tooltip controller, docks
        /// the grid to fill, and hooks Load to CusFunds_Load. set_Grid later makes gridView the
        /// main view.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tpMsg = new DevExpress.Utils.ToolTipController();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl
            // 
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(0, 0);
            this.gridControl.MainView = this.gridView1;
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new System.Drawing.Size(586, 207);
            this.gridControl.TabIndex = 0;
            this.gridControl.ToolTipController = this.tpMsg;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl;
            this.gridView1.Name = "gridView1";
            // 
            // tpMsg
            // 
            this.tpMsg.AllowHtmlText = true;
            this.tpMsg.Appearance.BackColor = System.Drawing.Color.White;
            this.tpMsg.Appearance.Options.UseBackColor = true;
            this.tpMsg.AutoPopDelay = 10000;
            this.tpMsg.Rounded = true;
            this.tpMsg.ShowBeak = true;
            // 
            // CusTradeDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl);
            this.Name = "CusTradeDetails";
            this.Size = new System.Drawing.Size(586, 207);
            this.Load += new System.EventHandler(this.CusFunds_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

        }

    }


}
