/*
 * Shows each account's futures positions in a DevExpress grid, with configurable columns, formula
 * columns, per-account threshold alarms and close-out actions. PushData keeps only the latest
 * MarginMsg per position ID in DataBufferApi. A first background worker drains that buffer every
 * 50 ms and passes each update to QueueComputeWarning. QueueComputeWarning builds a complete row
 * with formula results and alarm levels and queues it in DataBufferComputeWarning. A second worker
 * drains that queue and applies the rows to dtSource and dicSource on the UI thread, pausing while
 * uiEvent is reset by a mouse press. Initialize loads or creates the XML config, expands the
 * formulas, builds the menu, grid and table, and subscribes to data. The configuration dialogs and
 * UnInitialize write the config back to the same file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Win;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.CheckedColumnFilterPopup;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using LorsaTra;
using LorsaTra.Module.Grid;
using LorsaTra.Module.Grid.ConfigForm;
using LorsaTra.Trade;
using LorsaTra.Trade.KNMessage;
using BralezaIPlugIn;
using BralezaIPlugIn.IFactory;

namespace BrariRia
{
    public partial class CusPosition : UserControl, IPlate, IPlugIn
    {
        /// <summary>
        /// Column definitions, alarms and styles for the grid. Initialize and the style dialog
        /// replace the whole object. It is written to ConfigPath\PlugInName.xml after each
        /// configuration change and in UnInitialize.
        /// </summary>
        public PlugInConfig PlugInConfig = new PlugInConfig();

        /// <summary>
        /// Keyed by InvestorID and filled by InvestorMsg. QueueComputeWarning reads InvestorName
        /// from it for the AccountName column, and the column and alarm dialogs receive it. Both
        /// sides lock the dictionary itself.
        /// </summary>
        public Dictionary<string, CThostFtdcInvestorField> Investors = new Dictionary<string, CThostFtdcInvestorField>();
        /// <summary>
        /// Keyed by the position ID built in PushData, and holds the raw object[] payload of the
        /// newest MarginMsg for that position. Access is guarded by locking the dictionary.
        /// </summary>
        public Dictionary<string, object> DataBufferApi = new Dictionary<string, object>();
        /// <summary>
        /// Rows computed by QueueComputeWarning wait here until the refresh worker applies them.
        /// Guarded by locking the list itself.
        /// </summary>
        public List<object> DataBufferComputeWarning = new List<object>();
        /// <summary>
        /// Key is position ID plus column name. The value says whether that column was alarming on
        /// the previous update.
        /// </summary>
        public Dictionary<string, bool> AccountBackIsAlarm = new Dictionary<string, bool>();

        /// <summary>
        /// Maps each formula column's name (ColumnType "2") to its ComputeField text.
        /// StrOperation.RepToValueParam uses it to expand a formula's references to other formula
        /// columns.
        /// </summary>
        private Dictionary<string, string> formulas = new Dictionary<string, string>();

        /// <summary>
        /// The grid's data source. Its columns are the configured columns in configuration order,
        /// followed by AlarmStr and ID. reg_DataTable replaces the instance whenever the layout
        /// changes.
        /// </summary>
        private DataTable dtSource = new DataTable();
        /// <summary>
        /// Maps position ID to its row in dtSource. The refresh worker keeps both in step.
        /// </summary>
        private Dictionary<string, DataRow> dicSource = new Dictionary<string, DataRow>();
        /// <summary>
        /// Lock object for ExternalSource, taken by the ExternalDataMsg case and by
        /// QueueComputeWarning.
        /// </summary>
        private object objLock = new object();
        /// <summary>
        /// Maps a position's UserID to the account ID searched for in ExternalSource's last column.
        /// MatchupMsg replaces the whole map.
        /// </summary>
        private Dictionary<string, string> Matchup = new Dictionary<string, string>();

        /// <summary>
        /// Header buttons that the DockPanelMsg handler places on the dock panel. Their Tag values
        /// are routed to the close actions in dp_CustomButtonClick. This one's caption follows the
        /// focused row's account.
        /// </summary>
        private CustomHeaderButton Chb_CloseOut_Account = new CustomHeaderButton();
        /// <summary>
        /// Dock-panel header button for clearing every account in view. Its Tag is "CloseAll".
        /// </summary>
        private CustomHeaderButton chb_CloseOut_All = new CustomHeaderButton();
        /// <summary>
        /// Dock-panel header button for closing the focused position. Its Tag is "CloseSelected".
        /// </summary>
        private CustomHeaderButton chb_CloseOut_Selected = new CustomHeaderButton();
        /// <summary>
        /// Context-menu counterparts of the header buttons. They are fields so the focus handlers
        /// can change this caption and MonitorRightMsg can change their visibility.
        /// </summary>
        private ToolStripMenuItem miCloseUser = new ToolStripMenuItem();
        private ToolStripMenuItem miCloseSelected = new ToolStripMenuItem();
        private ToolStripMenuItem miCloseAll = new ToolStripMenuItem();
        /// <summary>
        /// Separator placed after the close items. It is shown and hidden together with them.
        /// </summary>
        private ToolStripSeparator menuLine3 = new ToolStripSeparator();

        /// <summary>
        /// Host services used throughout: logging, subscriptions, alarm messages, order and
        /// clearing requests, and rights. It is set by the as-cast in Initialize(ICallBackBase), so
        /// it is null before that call or when the host object is not an IPositionCallBack.
        /// </summary>
        private IPositionCallBack CallBack;
        /// <summary>
        /// static: every instance of this plug-in in the process shares the fund information.
        /// </summary>
        public static Dictionary<string, CThostFtdcTradingAccountDetailFundField> FundInfos = new Dictionary<string, CThostFtdcTradingAccountDetailFundField>();

        /// <summary>
        /// The single view used for the grid. set_Grid makes it the grid's MainView only when the
        /// sub-view's IsShow is true.
        /// </summary>
        private GridView gridView = new GridView();

        /// <summary>
        /// Latest ExchangeStatus per exchange name (SHFE, CZCE, DCE, CFFEX, or the empty string for
        /// other IDs). The close actions allow trading only when instrumentStatus is '2'. Access is
        /// guarded by locking the dictionary.
        /// </summary>
        public Dictionary<string, ExchangeStatus> ExchangeStatu = new Dictionary<string, ExchangeStatus>();
        /// <summary>
        /// Starts signalled so the refresh worker runs until the first mouse press.
        /// </summary>
        public AutoResetEvent uiEvent = new AutoResetEvent(true);

        /// <summary>
        /// The most recently started clearing thread. miCloseUser waits on it before sending its
        /// own requests.
        /// </summary>
        private Thread ThreadClearPosition;

        /// <summary>
        /// Lock object that serializes the handling of DockPanelMsg pushes.
        /// </summary>
        object MenuControl = new object();

        /// <summary>
        /// Replaced by ExternalDataMsg and read by QueueComputeWarning, both under objLock.
        /// </summary>
        DataTable ExternalSource;
        /// <summary>
        /// Column whose checked-list filter popup was opened last. It is read when the "(自定义)" item
        /// is clicked.
        /// </summary>
        GridColumn CheckedColumn;

        /// <summary>
        /// The designer builds the child controls. The control then fills its host container.
        /// </summary>
        public CusPosition()
        {
            InitializeComponent();

            this.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CusFunds_Load(object sender, EventArgs e)
        {
            try
            {
                // Column layout changes are written back into PlugInConfig as they happen. The
                // cell-style and draw handlers colour cells from AlarmStr and Direction, and the
                // display-text handler formats numbers.
                gridView.ColumnPositionChanged += gridview_ColumnPositionChanged;
                gridView.ColumnWidthChanged += gridview_ColumnWidthChanged;
                gridView.CustomDrawCell += gridview_CustomDrawCell;
                gridView.RowCellStyle += gridView_RowCellStyle;
                // Mouse down and up on the grid close and reopen the gate for the second worker.
                gridControl.MouseDown += gridControl_MouseDown;
                gridControl.MouseUp += gridControl_MouseUp;
                gridView.LostFocus += gridView_LostFocus;
                // Each time the grid raises CustomSummaryExists, SaveSummary copies the column
                // summaries into the config.
                gridView.CustomSummaryExists += gridView_CustomSummaryExists;
                gridView.CustomColumnDisplayText += gridView_CustomColumnDisplayText;
                gridView.FocusedRowChanged += gridView_FocusedRowChanged;
                gridView.RowCountChanged += gridView_RowCountChanged;
                // Adds the custom-filter entry to every checked-list filter popup.
                gridView.ShowFilterPopupCheckedListBox += gridView_ShowFilterPopupCheckedListBox;
                // The tooltip controller asks this handler for the tooltip text shown over Alarm
                // cells.
                tpMsg.GetActiveObjectInfo += tpMsg_GetActiveObjectInfo;

                // Paints the control off-screen first, which reduces flicker while rows update
                // every 50 ms.
                DoubleBuffered = true;

                //*推送数据线程开启
                new Thread(new ThreadStart(() =>
                {
                    // Both workers loop for the life of the process. As background threads, they
                    // do not keep it running.
                    while (true)
                    {
                        try
                        {
                            object[] bufferData = null;
                            // DataBufferApi is keyed by position ID. Only the latest update per
                            // position between two 50 ms passes is processed, and earlier ones are
                            // overwritten in PushData.
                            lock (DataBufferApi)
                            {
                                if (DataBufferApi.Count > 0)
                                {
                                    // The values are copied and the buffer is cleared inside the
                                    // lock. PushData can then keep adding while this batch is
                                    // computed outside the lock.
                                    bufferData = new object[DataBufferApi.Count()];
                                    DataBufferApi.Values.ToList().CopyTo(bufferData);
                                    DataBufferApi.Clear();
                                }
                            }

                            // Null here means nothing arrived since the last pass.
                            if (bufferData != null)
                            {
                                foreach (var item in bufferData)
                                {
                                    // Alarm computation runs on this worker thread, not on the UI
                                    // thread. It must not touch grid controls.
                                    QueueComputeWarning(item);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Errors are logged and the loop continues. Updates already taken from
                            // the buffer in this pass are not retried.
                            CallBack.KNLogsWrite(LogEnum.Error, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                        }

                        // The 50 ms pause sets how long updates collect before each batch is
                        // processed.
                        Thread.Sleep(50);
                    }
                })) { IsBackground = true }.Start();

                //*计算预警值数据线程开启
                new Thread(new ThreadStart(() =>
                {
                    while (true)
                    {
                        try
                        {
                            // The mouse handlers use uiEvent as a pause gate. WaitOne blocks while
                            // a mouse button is held on the grid, because MouseDown calls Reset.
                            // The Set right after WaitOne reopens the gate at once. An
                            // AutoResetEvent clears itself when WaitOne returns, so without this
                            // Set the loop would stop after one pass and wait for the next MouseUp
                            // or LostFocus.
                            uiEvent.WaitOne();
                            uiEvent.Set();

                            object[] bufferData = null;
                            // The buffer is taken whole under the lock. QueueComputeWarning on the
                            // other worker appends to it under the same lock.
                            lock (DataBufferComputeWarning)
                            {
                                if (DataBufferComputeWarning.Count > 0 && gridControl.IsHandleCreated)
                                {
                                    bufferData = new object[DataBufferComputeWarning.Count()];
                                    DataBufferComputeWarning.CopyTo(bufferData);
                                    DataBufferComputeWarning.Clear();
                                }
                            }

                            // Rows are applied only once the grid has a handle. Until then,
                            // they stay in the buffer.
                            if (gridControl.IsHandleCreated && bufferData != null)
                            {
                                // dtSource is the grid's data source, so it is changed only on the
                                // UI thread. Invoke is synchronous, so the worker does not drain
                                // again until this batch is applied.
                                this.Invoke(new Action(() =>
                                {
                                    // Read on the UI thread inside the batch. The count includes
                                    // the hidden AlarmStr and ID columns that reg_DataTable adds.
                                    int columnCount = gridView.Columns.Count;
                                    try
                                    {
                                        DataRow NewRow;
                                        string ID = string.Empty;

                                        // SaveDataTo takes the same lock while it copies dtSource,
                                        // so an export never sees a half-applied batch.
                                        lock (dicSource)
                                        {
                                            foreach (Dictionary<string, object> Dic in bufferData)
                                            {
                                                // Each buffered row holds one entry per configured
                                                // column plus AlarmStr and ID. The grid view holds
                                                // the same set, because reg_DataTable adds those two
                                                // after the configured columns. A row built before a
                                                // column change has a different count and is
                                                // dropped, so a stale layout is never written into
                                                // the new table.
                                                if (Dic.Count == columnCount)
                                                {
                                                    // A hit means the position is already shown.
                                                    // Otherwise it is new, or it was removed earlier
                                                    // when its volume reached zero.
                                                    if (dicSource.TryGetValue(Dic["ID"].ToString(), out NewRow))
                                                    {
                                                        // A position whose TotalVolume drops to zero is
                                                        // removed from dicSource and dtSource together. The
                                                        // two collections must always hold the same rows
                                                        // under the same ID.
                                                        if (Convert.ToInt32(Dic["TotalVolume"]) != 0)
                                                        {
                                                            // ItemArray is filled by position. Dic.Values must
                                                            // come out in the order of dtSource's columns:
                                                            // configured columns in
                                                            // PlugInConfig.SubGridView.Columns order, then
                                                            // AlarmStr, then ID. QueueComputeWarning builds
                                                            // dicResult in exactly that order.
                                                            NewRow.ItemArray = Dic.Values.ToArray();
                                                        }
                                                        else
                                                        {
                                                            dicSource.Remove(Dic["ID"].ToString());
                                                            dtSource.Rows.Remove(NewRow);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // An update with zero TotalVolume for an unknown
                                                        // position adds nothing, so closed positions are not
                                                        // shown again.
                                                        if (Convert.ToInt32(Dic["TotalVolume"]) != 0)
                                                        {
                                                            NewRow = dtSource.NewRow();
                                                            NewRow.ItemArray = Dic.Values.ToArray();
                                                            // New positions are inserted at index 0, so they
                                                            // appear at the top of an unsorted grid.
                                                            dtSource.Rows.InsertAt(NewRow, 0);
                                                            dicSource.Add(Dic["ID"].ToString(), NewRow);
                                                        }
                                                    }

                                                    // Netting is copied onto the opposite-direction row
                                                    // only for positions still open.
                                                    if (Convert.ToInt32(Dic["TotalVolume"]) != 0)
                                                    {
                                                        DataRow NetRow;

                                                        // The key is account + instrument + the opposite
                                                        // direction text. When a row with that key exists,
                                                        // it receives this update's Netting and OutNetting
                                                        // values.
                                                        ID = Dic["AccountID"].ToString() + Dic["InstrumentID"].ToString() + FuncHelper.get_BuyOrSell((Dic["Direction"].ToString() == Properties.Resources.Buy) ? Properties.Resources.Sell : Properties.Resources.Buy) + FuncHelper.get_HedgeFlag(Dic["HedgeFlag"].ToString());
                                                        // With no opposite row, for example when the account
                                                        // holds only one direction, nothing is written.
                                                        if (dicSource.TryGetValue(ID, out NetRow))
                                                        {
                                                            NetRow["Netting"] = Dic["Netting"];
                                                            NetRow["OutNetting"] = Dic["OutNetting"];
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // An exception stops the rest of this batch. Those rows
                                        // were already taken out of the buffer, so their positions
                                        // change only on their next update.
                                        CallBack.KNLogsWrite(LogEnum.Error, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                                    }
                                }));
                            }
                        }
                        catch (Exception ex)
                        {
                            // Errors outside the Invoke, including those from Invoke itself, are
                            // logged and the loop keeps running.
                            CallBack.KNLogsWrite(LogEnum.Error, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                        }

                        // Rows are applied at most about every 50 ms, while the gate is open.
                        Thread.Sleep(50);
                    }
                })) { IsBackground = true }.Start();
            }
            catch (Exception ex)
            {
                // An exception while wiring the handlers is logged. In that case the two workers
                // may not have started.
                CallBack.KNLogsWrite(LogEnum.Error, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Runs each time a column's checked-list filter popup is about to show. The list is built
        /// again for each opening.
        /// </summary>
        private void gridView_ShowFilterPopupCheckedListBox(object sender, FilterPopupCheckedListBoxEventArgs e)
        {
            // The column is remembered because the list-box click handler only sees the list box.
            CheckedColumn = e.Column;

            // The minimum size keeps the popup large enough for the extra entry and the values.
            e.CheckedComboBox.PopupFormMinSize = new Size(250, 160);
            // BeginUpdate and EndUpdate group the insert into one list repaint.
            e.CheckedComboBox.BeginUpdate();
            try
            {
                // Inserted at the head of the list of filter values.
                CheckedListBoxItem item = new CheckedListBoxItem("(自定义)");
                e.CheckedComboBox.Items.Insert(0, item);
            }
            catch (Exception ex)
            {
                // A failure here only goes to the console. The popup still opens without the extra
                // entry.
                Console.WriteLine(ex.ToString());
            }
            finally
            {
                e.CheckedComboBox.EndUpdate();
            }

            // Popup is attached each time the filter list opens. SubscribeToEvent removes before
            // adding, so the list box never gets MouseDown twice.
            e.CheckedComboBox.Popup += CheckedComboBox_Popup;
        }

        /// <summary>
        /// The popup form exists only once the list opens. The list box is therefore found after
        /// the Popup event and not when the handler is attached.
        /// </summary>
        private void CheckedComboBox_Popup(object sender, EventArgs e)
        {
            FilterCheckedPopupContainerForm form = (sender as IPopupControl).PopupWindow as FilterCheckedPopupContainerForm;
            SubscribeToEvent(form);
        }

        /// <summary>
        /// Searches the control tree depth-first, child by child, for a CheckedListBoxControl.
        /// </summary>
        private void SubscribeToEvent(Control control)
        {
            foreach (Control c in control.Controls)
            {
                if (c is CheckedListBoxControl)
                {
                    (c as CheckedListBoxControl).MouseDown -= CusFunds_MouseDown;
                    (c as CheckedListBoxControl).MouseDown += CusFunds_MouseDown;
                    // Only the first CheckedListBoxControl found in the popup is wired.
                    return;
                }
                else
                {
                    SubscribeToEvent(c);
                }
            }
        }

        /// <summary>
        /// Handles mouse presses on the filter popup's list box.
        /// </summary>
        private void CusFunds_MouseDown(object sender, MouseEventArgs e)
        {
            CheckedListBoxControl cl = sender as CheckedListBoxControl;
            // The as-cast yields null for any other sender, and such a click is ignored.
            if (cl != null)
            {
                // Clicking the item at index 1 opens the custom filter dialog for the column saved
                // in CheckedColumn. The item is then unchecked so it is not applied as a filter
                // value.
                if (cl.GetItemRectangle(1).Contains(e.Location))
                {
                    // The dialog filters the column saved when the popup opened.
                    gridView.ShowCustomFilterDialog(CheckedColumn);
                    cl.Items[1].CheckState = CheckState.Unchecked;
                }
            }
        }

        #region >> 打开或关闭一键清仓

        private void gridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // The caption names the account of the focused row, or "无" when no row is focused.
            if (gridView.RowCount > 0 && e.FocusedRowHandle > -1)
            {
                // Either value can be null when the row has no such column. The caption then uses
                // an empty string, for example "清仓 [1001-]" when only AccountName is missing.
                var account = gridView.GetFocusedRowCellValue("AccountID");
                var accountName = gridView.GetFocusedRowCellValue("AccountName");

                string account1 = "";
                string accountName1 = "";

                if (account != null)
                {
                    account1 = account.ToString();
                }

                if (accountName != null)
                {
                    accountName1 = accountName.ToString();
                }

                // The header button and the context-menu item always show the same text.
                Chb_CloseOut_Account.Caption = "清仓 [" + account1 + "-" + accountName1 + "]";
                miCloseUser.Text = "清仓 [" + account1 + "-" + accountName1 + "]";
            }
            else
            {
                Chb_CloseOut_Account.Caption = "清仓 [无]";
                miCloseUser.Text = "清仓 [无]";
            }
        }

        /// <summary>
        /// Repeats the caption logic of FocusedRowChanged whenever rows are added or removed, so
        /// the caption follows the row that holds focus after the change.
        /// </summary>
        private void gridView_RowCountChanged(object sender, EventArgs e)
        {
            // FocusedRowHandle is negative when no data row has focus. Both the empty grid and
            // that case show "无".
            if (gridView.RowCount > 0 && gridView.FocusedRowHandle > -1)
            {
                var account = gridView.GetFocusedRowCellValue("AccountID");
                var accountName = gridView.GetFocusedRowCellValue("AccountName");

                string account1 = "";
                string accountName1 = "";

                if (account != null)
                {
                    account1 = account.ToString();
                }

                if (accountName != null)
                {
                    accountName1 = accountName.ToString();
                }

                Chb_CloseOut_Account.Caption = "清仓 [" + account1 + "-" + accountName1 + "]";
                miCloseUser.Text = "清仓 [" + account1 + "-" + accountName1 + "]";
            }
            else
            {
                Chb_CloseOut_Account.Caption = "清仓 [无]";
                miCloseUser.Text = "清仓 [无]";
            }
        }

        #endregion

        #region >> 列合计事件

        /// <summary>
        /// Summaries can change from the footer menu without any other event, so they are captured
        /// here as well as in UnInitialize.
        /// </summary>
        private void gridView_CustomSummaryExists(object sender, CustomSummaryExistEventArgs e)
        {
            SaveSummary();
        }

        #endregion

        #region >> 暂停焦点

        /// <summary>
        /// Mouse down pauses the grid refresh worker, so rows do not change under an in-progress
        /// click or selection.
        /// </summary>
        private void gridControl_MouseDown(object sender, MouseEventArgs e)
        {
            // AutoResetEvent.Reset closes the gate. The second worker then blocks in WaitOne on
            // its next pass until MouseUp or LostFocus calls Set.
            uiEvent.Reset();
        }

        #endregion

        #region >> 恢复焦点

        private void gridControl_MouseUp(object sender, MouseEventArgs e)
        {
            // Reopens the gate that MouseDown closed, and the worker resumes on its next pass.
            uiEvent.Set();
        }

        /// <summary>
        /// Losing focus also reopens the gate, in case the mouse button is released outside the
        /// grid and MouseUp never arrives.
        /// </summary>
        private void gridView_LostFocus(object sender, EventArgs e)
        {
            // Set on an already signalled event has no further effect, so calling it here and in
            // MouseUp is harmless.
            uiEvent.Set();
        }
        #endregion

        #region >> 自定义列数据显示

        /// <summary>
        /// Only text is changed here. The stored cell values stay numeric, so sorting and summaries
        /// work on the real numbers.
        /// </summary>
        private void gridView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            try
            {
                if (e != null)
                {
                    // Column types come from DataType in reg_DataTable, so only columns configured
                    // as Double or String reach the branches below.
                    if (e.Column.ColumnType.FullName.ToLower() == "system.double")
                    {
                        // Infinity and NaN arise from failed formulas (NegativeInfinity) or a zero
                        // denominator in PositionOf, and are shown as the default text.
                        if (Double.IsInfinity(Convert.ToDouble(e.Value)) || Double.IsNaN(Convert.ToDouble(e.Value)))
                        {
                            // Grid_Default_Value is a resource string shown in place of the
                            // number.
                            e.DisplayText = Properties.Resources.Grid_Default_Value;
                            return;
                        }

                        // Volumes, close counts and day counts keep the grid's default formatting.
                        // Prices get four decimals, amounts and percentages two, other doubles
                        // three. For example, 1234.5 in a Margin column shows as "1,234.50" where
                        // the culture groups with commas.
                        if (e.Column.Name == "TotalVolume" ||
                            e.Column.Name == "TodayVolume" ||
                            e.Column.Name == "daysRemainDeliveryMonth" ||
                            e.Column.Name == "daysRemainDeliveryDate" ||
                            e.Column.Name == "CloseNum")
                        {
                            return;
                        }
                        else if (e.Column.Name == "LastSettlementPrice" ||
                                 e.Column.Name == "LastPrice" ||
                                 e.Column.Name == "AvgPrice" ||
                                 e.Column.Name == "OpenAvgPrice")
                        {
                            // N4 gives four decimals with group separators, for example 3456.5
                            // shows as "3,456.5000" where the culture groups with commas.
                            e.DisplayText = string.Format("{0:N4}", e.Value);
                        }
                        else if (e.Column.Name == "ExchangeMargin" ||
                                 e.Column.Name == "Margin" ||
                                 e.Column.Name == "PositionProfitByDate" ||
                                 e.Column.Name == "TotalProfitByDate" ||
                                 e.Column.Name == "PositionScale" ||
                                 e.Column.Name == "FundValue" ||
                                 e.Column.Name == "Netting" ||
                                 e.Column.Name == "OutNetting" ||
                                 e.Column.Name == "PositionOf")
                        {
                            // N2 example: 0.5 shows as "0.50".
                            e.DisplayText = string.Format("{0:N2}", e.Value);
                        }
                        else
                        {
                            // Any other double column, including formula and per-account columns,
                            // gets three decimals: 0.12345 shows as "0.123".
                            e.DisplayText = string.Format("{0:N3}", e.Value);
                        }
                    }
                    else if (e.Column.ColumnType.FullName.ToLower() == "system.string")
                    {
                        // String codes stored in the row are shown through FuncHelper's name
                        // mappings. Other string columns keep their raw text.
                        switch (e.Column.Name)
                        {
                            case "ExchangeID":
                                // The stored value stays the raw exchange ID. Only the display
                                // changes.
                                e.DisplayText = FuncHelper.get_ExchangeName(e.Value.ToString());
                                break;
                            case "Direction":
                                e.DisplayText = FuncHelper.get_BuyOrSell(e.Value.ToString());
                                break;
                            case "HedgeFlag":
                                e.DisplayText = FuncHelper.get_HedgeFlag(e.Value.ToString());
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A conversion failure is logged, and the cell keeps the grid's default text.
                CallBack.KNLogsWrite(LogEnum.Error, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }
        #endregion

        #region >> 行样式刷新

        /// <summary>
        /// Runs per cell. It looks up alarms for this cell's column in the row's AlarmStr
        /// dictionary.
        /// </summary>
        private void gridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            Dictionary<string, AlarmInfo> AlarmStr = null;

            // AlarmStr is stored as an object column. A type check guards rows whose value is
            // DBNull or empty.
            if (gridView.GetRowCellValue(e.RowHandle, "AlarmStr") is Dictionary<string, AlarmInfo>)
            {
                AlarmStr = gridView.GetRowCellValue(e.RowHandle, "AlarmStr") as Dictionary<string, AlarmInfo>;
                if (AlarmStr.Count > 0)
                {
                    // Only alarms raised by this cell's own column colour it.
                    var Alarms = AlarmStr.Values.Where(i => i.A_Column == e.Column.Name).ToList();
                    if (Alarms.Count > 0)
                    {
                        // A_Level holds "1" to "4". When several alarms target one column, the
                        // highest level sets the cell colour.
                        int Level = Alarms.Max(i => Convert.ToInt32(i.A_Level));
                        // A level outside 1 to 4 leaves the background unchanged.
                        switch (Level)
                        {
                            case 1:
                                //绿
                                e.Appearance.BackColor = Color.Green;
                                break;
                            case 2:
                                //黄
                                e.Appearance.BackColor = Color.Yellow;
                                break;
                            case 3:
                                //橙
                                e.Appearance.BackColor = Color.Orange;
                                break;
                            case 4:
                                //红
                                e.Appearance.BackColor = Color.Red;
                                break;
                        }
                    }
                }
            }
        }
        #endregion

        #region >> 保存计算数据
        /// <summary>
        /// 保存计算数据
        /// </summary>
        /// <param name="bufferData"></param>
        private void QueueComputeWarning(object bufferData)
        {
            // Any failure, such as a payload that is not object[]{position, summary}, is logged
            // and drops this one update.
            try
            {
                // dataInfo is the payload that PushData stored for this position ID.
                object[] dataInfo = bufferData as object[];
                CThostFtdcInvestorPositionField Position = (CThostFtdcInvestorPositionField)dataInfo[0];
                KNSTPositionSummary Summary = (KNSTPositionSummary)dataInfo[1];

                // This ID is also the key of DataBufferApi in PushData and of dicSource. All three
                // must be built the same way.
                string ID = Position.UserID + Position.InstrumentID + FuncHelper.get_BuyOrSell(Position.Direction.ToString()) + FuncHelper.get_HedgeFlag(Position.HedgeFlag.ToString());

                // The defaults are "0", so missing external data or fund info adds nothing to the
                // PositionOf denominator.
                string matchupAccountID = "";
                string matchupAllValue = "0";
                string matchupFloatValue = "0";

                string margin = "0";
                string comm = "0";

                // The search runs under objLock, so a concurrent ExternalDataMsg cannot swap the
                // table in mid-search.
                lock (objLock)
                {
                    // Both an external table and a match for this account are required. Otherwise
                    // the "0" defaults stay.
                    if (ExternalSource != null && Matchup.ContainsKey(Position.UserID))
                    {
                        matchupAccountID = Matchup[Position.UserID];

                        for (int i = 0; i < ExternalSource.Rows.Count; i++)
                        {
                            // In ExternalSource the last column holds the matched account ID,
                            // column 0 the total value and column 2 the float value. If several
                            // rows match, the last one read wins.
                            if (Convert.ToString(ExternalSource.Rows[i][ExternalSource.Columns.Count - 1]) == matchupAccountID)
                            {
                                matchupAllValue = Convert.ToString(ExternalSource.Rows[i][0]);
                                matchupFloatValue = Convert.ToString(ExternalSource.Rows[i][2]);
                            }
                        }
                    }
                }

                // FundInfos is static and shared by every instance, so it is locked across
                // instances.
                lock (FundInfos)
                {
                    if (FundInfos.ContainsKey(Position.UserID))
                    {
                        // margin receives TotayDynamicFund, the account's dynamic fund. It is not
                        // a margin figure, and it is used only in the PositionOf denominator.
                        margin = FundInfos[Position.UserID].TotayDynamicFund.ToString();
                        comm = FundInfos[Position.UserID].TradingAccountField.Commission.ToString();
                    }
                }

                // hd becomes the PositionOf value of this row.
                double hd = 0;
                // PositionOf is FundValue as a percentage of the account's value. When the matched
                // external row has a non-zero float value, that value is used. Otherwise the
                // external total value plus the dynamic fund is used. Example: FundValue 60000,
                // float value 200000, TotalProfitByDate 10000, commission 10000 gives 60000 /
                // 200000 * 100 = 30. Fallback example: total 100000, dynamic fund 50000, no profit
                // or commission, FundValue 30000 gives 20.
                if (matchupFloatValue.Equals("") || matchupFloatValue.Equals("0"))
                {
                    // Without an external match, matchupAllValue stays "0". Without fund info,
                    // margin and comm stay "0". In that case the denominator reduces to
                    // TotalProfitByDate. A zero denominator yields infinity or NaN, which the
                    // display handler shows as Grid_Default_Value.
                    hd = Position.FundValue / (Convert.ToDouble(matchupAllValue) + Convert.ToDouble(margin) + Position.TotalProfitByDate - Convert.ToDouble(comm)) * 100;
                }
                else
                {
                    // This branch uses the float value alone. Neither the external total nor the
                    // dynamic fund is added.
                    hd = Position.FundValue / (Convert.ToDouble(matchupFloatValue) + Position.TotalProfitByDate - Convert.ToDouble(comm)) * 100;
                }

                // An account whose investor record has not arrived yet gets an empty name.
                string accountName;
                lock (Investors)
                {
                    accountName = Investors.ContainsKey(Position.UserID) ? Investors[Position.UserID].InvestorName : "";
                }
                // drSource holds every value a column can copy or a formula can reference, keyed
                // by field name. CloseNum is today's plus earlier available volume, for example 3
                // + 2 = 5.
                Dictionary<string, object> drSource = new Dictionary<string, object>
                {
                    {"Alarm", ""},
                    {"AccountID", Position.UserID},
                    {"AccountName", accountName},
                    {"InstrumentID", Position.InstrumentID},
                    {"ProductID", Position.ProductID},
                    {"Direction", Position.Direction.ToString()},
                    {"ExchangeID", Position.ExchangeID},
                    {"TotalVolume", Position.TotalVolume},
                    {"TodayVolume", Position.TodayVolume},
                    {"CloseNum", Position.AvailableVolumeToday + Position.AvailableVolumeLast},
                    {"LastSettlementPrice", Position.LastSettlementPrice},
                    {"CloseVolume", Position.CloseVolume},
                    {"ExchangeMargin", Position.ExchangeMargin},
                    {"LastPrice", Position.LastPrice},
                    {"AvgPrice", Position.AvgPrice},
                    {"OpenAvgPrice", Position.OpenAvgPrice},
                    {"Margin", Position.Margin},
                    {"PositionProfitByDate", Position.PositionProfitByDate},
                    {"TotalProfitByDate", Position.TotalProfitByDate},
                    {"PositionScale", Position.PositionScale},
                    {"HedgeFlag", Position.HedgeFlag.ToString()},
                    {"FundValue", Position.FundValue},
                    {"Netting", Summary.Netting},
                    {"OutNetting", Summary.OutNetting},
                    {"PositionOf", hd},
                    {"daysRemainDeliveryMonth", Position.daysRemainDeliveryMonth},
                    {"daysRemainDeliveryDate", Position.daysRemainDeliveryDate}
                };
                // dicResult becomes the grid row. Its insertion order is the column order that the
                // second worker relies on.
                Dictionary<string, object> dicResult = new Dictionary<string, object>();
                // AlarmStr collects the alarms raised in this update, keyed by A_Mark. It is
                // stored in the row's hidden AlarmStr column.
                Dictionary<string, AlarmInfo> AlarmStr = new Dictionary<string, AlarmInfo>();
                // AlarmColor holds the star string of the highest alarm level found so far in this
                // row.
                string AlarmColor = "";
                // Columns are built in configuration order, which must match dtSource's column
                // order. ColumnType "0" copies a field from drSource, or "" if drSource has no
                // such field. "1" takes the per-account value from ColumnValue, or 0 if none is
                // set. "2" evaluates a formula.
                foreach (Column i in PlugInConfig.SubGridView.Columns)
                {
                    // ColumnType values are compared as strings. A column with any other type adds
                    // no entry, which changes the row's count, and the second worker then drops
                    // that row.
                    if (i.ColumnType.Equals("0"))
                    {
                        if (drSource.ContainsKey(i.Name))
                        {
                            dicResult.Add(i.Name, drSource[i.Name]);
                        }
                        else
                        {
                            // An empty string, and not DBNull, is stored for a configured field
                            // that drSource lacks.
                            dicResult.Add(i.Name, "");
                        }
                    }
                    else if (i.ColumnType.Equals("1"))
                    {
                        // ColumnValue is indexed by account ID and returns null when no value is
                        // set for the account.
                        if (i.ColumnValue[Position.UserID] != null)
                        {
                            dicResult.Add(i.Name, i.ColumnValue[Position.UserID].FieldValue);
                        }
                        else
                        {
                            dicResult.Add(i.Name, 0);
                        }
                    }
                    else if (i.ColumnType.Equals("2"))
                    {
                        // repParam maps each bracketed parameter name to its numeric text for this
                        // position.
                        Dictionary<string, string> repParam = new Dictionary<string, string>();
                        foreach (string repItem in i.ColumnValue.ParamList)
                        {
                            // Parameters come wrapped in brackets. Stripping the first and last
                            // character turns "[Margin]" into "Margin".
                            string repKey = repItem.Substring(1, repItem.Length - 2);
                            // A name found neither in drSource nor in the per-account values is
                            // replaced by 0.
                            string repValue = "0";

                            if (drSource.ContainsKey(repKey))
                            {
                                repValue = Convert.ToDouble(drSource[repKey]).ToString();
                            }
                            // A configured per-account value for the same name overrides the
                            // position field from drSource. That is why this check runs second.
                            if (PlugInConfig.SubGridView[repKey] != null)
                            {
                                if (PlugInConfig.SubGridView[repKey].ColumnValue[Position.UserID] != null)
                                {
                                    repValue = Convert.ToDouble(PlugInConfig.SubGridView[repKey].ColumnValue[Position.UserID].FieldValue).ToString();
                                }
                            }

                            // A parameter repeated in one formula is substituted once, with the
                            // first value found.
                            if (!repParam.ContainsKey(repKey))
                            {
                                repParam.Add(repKey, repValue);
                            }
                        }
                        // RepField already has references to other formula columns expanded by
                        // Initialize or miColumn_Click. Only position fields and per-account
                        // values remain to be substituted.
                        string resultRE = StrOperation.RepalceStr(i.ColumnValue.RepField, repParam, new[] { '[', ']' });

                        // With no parameters the formula is a constant expression, and RepField is
                        // evaluated as it stands.
                        if (repParam.Count == 0)
                        {
                            resultRE = i.ColumnValue.RepField;
                        }

                        double doubleresult = 0;
                        // Compute reports success through its return value and gives the number
                        // through doubleresult.
                        bool flag = MathHelper.Compute(resultRE, out doubleresult);
                        if (flag)
                        {
                            // A successful result is stored as a double, so it gets the
                            // three-decimal display unless its name is listed in the display
                            // handler.
                            dicResult.Add(i.Name, doubleresult);
                        }
                        else
                        {
                            // An expression that fails to compute is stored as NegativeInfinity.
                            // The display handler then shows the default text instead of a number.
                            dicResult.Add(i.Name, Double.NegativeInfinity);
                        }
                    }

                    //* 报警计算
                    Alarm alarm = null;
                    // AccountAlarms is looked up with Position.UserID. An Alarm's AccountName must
                    // therefore hold the account ID for it to apply.
                    if (i.AccountAlarms.ContainsKey(Position.UserID))
                    {
                        // At most one alarm applies per column and account.
                        alarm = i.AccountAlarms[Position.UserID];
                    }
                    // isAlarm records whether this column is in any band on this update. It drives
                    // the return-to-normal message below.
                    bool isAlarm = false;
                    // Disabled alarms behave like no alarm. A column that was alarming therefore
                    // reports return-to-normal once it is disabled.
                    if (alarm != null && FuncHelper.getBool(alarm.AlarmEnabled))
                    {
                        double resultIsAlarm = 0;
                        // Alarms are evaluated only for values that parse as numbers. Empty
                        // strings from unmatched type "0" columns never raise an alarm.
                        if (double.TryParse(dicResult[i.Name].ToString(), out resultIsAlarm))
                        {
                            // T_Level stays 0 when the value lies in no band, and then no alarm is
                            // raised.
                            int T_Level = 0;
                            string RangeStr = string.Empty;
                            string text = string.Empty;
                            // Bands are tested Green, Yellow, Orange, Red, and the first band
                            // containing the value wins. If the bands overlap, a value in both
                            // Yellow and Red is reported as Yellow (level 2).
                            if (alarm["Green"].Between(resultIsAlarm))
                            {
                                T_Level = 1;
                                RangeStr = alarm["Green"].Min + "-" + alarm["Green"].Max;
                                text = Properties.Resources.Alarm_Green;
                            }
                            else if (alarm["Yellow"].Between(resultIsAlarm))
                            {
                                T_Level = 2;
                                RangeStr = alarm["Yellow"].Min + "-" + alarm["Yellow"].Max;
                                text = Properties.Resources.Alarm_Yellow;
                            }
                            else if (alarm["Orange"].Between(resultIsAlarm))
                            {
                                T_Level = 3;
                                text = Properties.Resources.Alarm_Orange;
                                RangeStr = alarm["Orange"].Min + "-" + alarm["Orange"].Max;
                            }
                            else if (alarm["Red"].Between(resultIsAlarm))
                            {
                                T_Level = 4;
                                RangeStr = alarm["Red"].Min + "-" + alarm["Red"].Max;
                                text = Properties.Resources.Alarm_Red;
                            }
                            // Only a value inside one of the four bands produces an alarm entry.
                            if (T_Level != 0)
                            {
                                AlarmInfo a = new AlarmInfo();
                                // A_Mark, A_Column and A_Level let the grid, tooltip and message
                                // box tell alarms apart.
                                a.A_PlugInName = PlugInName;
                                // A_Account takes alarm.AccountName, which holds the account ID
                                // used as the AccountAlarms key.
                                a.A_Account = alarm.AccountName;
                                a.A_EnabledSound = FuncHelper.getBool(alarm.SoundEnabled);
                                a.A_Level = T_Level.ToString();
                                a.A_Column = i.Name;
                                // The mark combines the plug-in name, position ID and column name,
                                // so each column of each position has one entry in AlarmStr.
                                a.A_Mark = PlugInName + ID + i.Name;
                                a.A_Time = DateTime.Now.ToString();
                                // The content holds the instrument, direction text, the column's
                                // display name with the value to two decimals, and the band's text
                                // and range.
                                a.A_Content = Position.InstrumentID + "  " + FuncHelper.get_BuyOrSell(Position.Direction.ToString()) + "  [" + i.DisplayName + "=" + resultIsAlarm.ToString("N2") + "] " + text + "[" + RangeStr + "]";

                                //将报警信息，放入消息盒子
                                AlarmInfo alarmInfo = a;
                                // set_AddAlarmMsg is called on every update while the value stays
                                // in a band, not only when it enters one. A_Mark is the same each
                                // time.
                                if (CallBack != null)
                                {
                                    CallBack.set_AddAlarmMsg(PlugInName, alarmInfo);
                                }

                                //将报警信息，放入Grid报警列的TIPS数据集
                                if (AlarmStr.ContainsKey(alarmInfo.A_Mark))
                                {
                                    // Replacing by mark keeps one entry per column, even if the
                                    // same mark is raised again.
                                    AlarmStr[alarmInfo.A_Mark] = alarmInfo;
                                }
                                else
                                {
                                    AlarmStr.Add(alarmInfo.A_Mark, alarmInfo);
                                }

                                // temp is built with one star per level.
                                string temp = "";
                                // The Alarm column shows one star per level, e.g. level 3 gives
                                // "★★★". AlarmColor keeps the longest string, so the row shows the
                                // highest level reached by any of its columns.
                                for (int z = 1; z <= T_Level; z++)
                                {
                                    temp += "★";
                                }
                                if (AlarmColor.Length < T_Level)
                                {
                                    AlarmColor = temp;
                                }
                                // Marks this column as alarming, for the comparison with the
                                // previous update.
                                isAlarm = true;
                            }
                        }
                    }
                    //*返回正常
                    if (AccountBackIsAlarm.ContainsKey(ID + i.Name))
                    {
                        // A message is sent only on the change from alarming to not alarming. It
                        // reuses the alarm's A_Mark and has level "0".
                        if (AccountBackIsAlarm[ID + i.Name] && isAlarm == false)
                        {
                            AlarmInfo a = new AlarmInfo();
                            a.A_PlugInName = PlugInName;
                            // A_Account here takes Position.UserID directly and not
                            // alarm.AccountName. The two hold the same ID when the alarm applies.
                            a.A_Account = Position.UserID;
                            a.A_EnabledSound = true;
                            a.A_Level = "0";
                            a.A_Column = i.Name;
                            a.A_Mark = PlugInName + ID + i.Name;
                            a.A_Time = "";
                            a.A_Content = Position.InstrumentID + "  " + FuncHelper.get_BuyOrSell(Position.Direction.ToString()) + "  [" + i.DisplayName + "] 停止报警";

                            //将返回正常信息，放入消息盒子
                            AlarmInfo alarmInfo = a;
                            if (CallBack != null)
                            {
                                CallBack.set_AddAlarmMsg(PlugInName, alarmInfo);
                            }
                        }
                        // Only the first worker touches AccountBackIsAlarm, so it needs no lock.
                        AccountBackIsAlarm[ID + i.Name] = isAlarm;
                    }
                    else
                    {
                        // The first update seen for a column only records the state and sends no
                        // message.
                        AccountBackIsAlarm.Add(ID + i.Name, isAlarm);
                    }
                }

                //将报警颜色放入Alarm列
                if (dicResult.ContainsKey("Alarm"))
                {
                    // Only a configured Alarm column gets the stars. It becomes an empty string
                    // when no column of the row is alarming.
                    dicResult["Alarm"] = AlarmColor;
                }

                // AlarmStr and ID must be added last, in this order, to line up with the two
                // trailing columns reg_DataTable appends to dtSource.
                dicResult.Add("AlarmStr", AlarmStr);
                dicResult.Add("ID", ID);

                // The finished row is handed to the second worker, which applies it to the grid on
                // the UI thread.
                lock (DataBufferComputeWarning)
                {
                    // The row is queued even when no alarm was raised. Every update is applied to
                    // the grid through this buffer.
                    DataBufferComputeWarning.Add(dicResult);
                }
            }
            catch (Exception ex)
            {
                // A failed update is logged. The position's row keeps its previous values until
                // the next update succeeds.
                CallBack.KNLogsWrite(LogEnum.Error, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        #endregion

        #region >> 保存列宽默认位置

        /// <summary>
        /// Runs after the user moves, shows or hides a column. Visibility and order are copied into
        /// the config, and they are saved with the next write.
        /// </summary>
        private void gridview_ColumnPositionChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < gridView.Columns.Count; i++)
            {
                if (PlugInConfig.SubGridView[gridView.Columns[i].Name] != null)
                {
                    // A hidden column has VisibleIndex -1, so IsShow becomes "False" and ShowIndex
                    // "-1". SortColumnIndex later moves such columns to the front of the list.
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
        /// All widths are copied, not only the resized column, so the config matches the grid after
        /// any width change.
        /// </summary>
        private void gridview_ColumnWidthChanged(object sender, ColumnEventArgs e)
        {
            for (int i = 0; i < gridView.Columns.Count; i++)
            {
                // Grid columns absent from the config, such as AlarmStr and ID, are skipped.
                if (PlugInConfig.SubGridView[gridView.Columns[i].Name] != null)
                {
                    PlugInConfig.SubGridView[gridView.Columns[i].Name].Width = gridView.Columns[i].Width.ToString();
                }
            }
        }

        #endregion

        #region >> 菜单栏

        #region >> 过滤本账户数据

        /// <summary>
        /// Clears whatever filter the user set, so every row is shown again.
        /// </summary>
        private void miThisAllData_Click(object sender, EventArgs e)
        {
            // An empty filter string clears the grid filter.
            set_Filter("");
        }
        #endregion

        #region >> 设置列

        /// <summary>
        /// Order matters here. The table and columns are rebuilt for the new layout, then formulas
        /// are expanded again, then the config is saved and data is requested.
        /// </summary>
        private void miColumn_Click(object sender, EventArgs e)
        {
            try
            {
                FrmParam fc = new FrmParam(Investors, PlugInConfig.SubGridView);
                if (fc.ShowDialog() == DialogResult.OK)
                {
                    PlugInConfig.SubGridView = fc.subGridView;
                    // Renumbers ShowIndex so set_GridColumn places the columns from 0 upwards.
                    SortColumnIndex();
                    // reg_DataTable discards all rows. MarginMsg is requested again below so
                    // positions arrive for the new layout.
                    reg_DataTable();
                    set_GridColumn();
                    // formulas is rebuilt from scratch because Add throws on a name already
                    // present.
                    formulas.Clear();

                    foreach (Column i in PlugInConfig.SubGridView.Columns)
                    {
                        if (i.ColumnType.Equals("2"))
                        {
                            // Two formula columns with the same name make Add throw. The catch
                            // logs it after the grid was rebuilt, and the file is not saved.
                            formulas.Add(i.Name, i.ColumnValue.ComputeField);
                        }
                    }
                    foreach (Column i in PlugInConfig.SubGridView.Columns)
                    {
                        if (i.ColumnType.Equals("2"))
                        {
                            // Formula expansion is recomputed so formulas added or edited in the
                            // dialog are used by QueueComputeWarning.
                            i.ColumnValue.RepField = StrOperation.RepToValueParam(i.ColumnValue.ComputeField, formulas, new[] { '[', ']' });
                            i.ColumnValue.ParamList = StrOperation.FindParam(i.ColumnValue.RepField);
                        }
                    }

                    // The config is saved only after the dialog returns OK.
                    XmlHelper.XmlSerializeToFile(PlugInConfig,
                                                 Properties.Resources.ConfigPath + "\\"
                                                                                            + Properties.Resources.PlugInName +
                                                                                            ".xml");
                    // MarginMsg is requested again because reg_DataTable discarded every row.
                    CallBack.RequestSubscriptionData(KNApiEnumMsgType.MarginMsg, this);
                }
            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.Error, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        #endregion

        #region >> 自动居中

        private void miAuto_Click(object sender, EventArgs e)
        {
            // BestFitColumns is queued with BeginInvoke, so it runs after the current UI message.
            gridControl.BeginInvoke(new Action(() =>
            {
                gridView.BestFitColumns();
            }));
        }

        #endregion

        #region >> 列标题设置

        /// <summary>
        /// Formula expansions are not recomputed here. RepField and ParamList keep the values set
        /// at load or by miColumn_Click.
        /// </summary>
        private void miColumnHeader_Click(object sender, EventArgs e)
        {
            try
            {
                FrmColumnConfig fc = new FrmColumnConfig(PlugInConfig);
                if (fc.ShowDialog() == DialogResult.OK)
                {
                    PlugInConfig.SubGridView = fc.subGridView;

                    SortColumnIndex();
                    // Rebuilding the table discards all rows. They come back with the MarginMsg
                    // requested below.
                    reg_DataTable();
                    set_GridColumn();

                    XmlHelper.XmlSerializeToFile(PlugInConfig, Properties.Resources.ConfigPath + "\\" + Properties.Resources.PlugInName + ".xml");
                    CallBack.RequestSubscriptionData(KNApiEnumMsgType.MarginMsg, this);
                }
            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.Error, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }
        #endregion

        #region >> 报警设置

        /// <summary>
        /// Only thresholds change here. The table is not rebuilt, and rows pick up new alarm levels
        /// on their next update.
        /// </summary>
        private void miAlarmSet_Click(object sender, EventArgs e)
        {
            try
            {
                FrmAlarmThreshold fc = new FrmAlarmThreshold(Investors, PlugInConfig.SubGridView);
                if (fc.ShowDialog() == DialogResult.OK)
                {
                    PlugInConfig.SubGridView = fc.subGridView;
                    foreach (Column i in PlugInConfig.SubGridView.Columns)
                    {
                        // AccountAlarms is rebuilt from the edited Alarm list so
                        // QueueComputeWarning sees the new thresholds.
                        i.AccountAlarms.Clear();
                        foreach (Alarm a in i.Alarm)
                        {
                            // Two alarms with the same AccountName make Add throw. The error is
                            // logged, and the config is not saved.
                            i.AccountAlarms.Add(a.AccountName, a);
                        }
                    }

                    XmlHelper.XmlSerializeToFile(PlugInConfig, Properties.Resources.ConfigPath + "\\" + Properties.Resources.PlugInName + ".xml");
                    // MarginMsg is requested again, as in the other configuration dialogs.
                    CallBack.RequestSubscriptionData(KNApiEnumMsgType.MarginMsg, this);
                }
            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.Error, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        #endregion

        #region >> 样式设置

        /// <summary>
        /// The style dialog works on the whole PlugInConfig and returns a config object.
        /// </summary>
        private void miStyle_Click(object sender, EventArgs e)
        {
            try
            {
                FrmStyleConfig fc = new FrmStyleConfig(PlugInConfig);
                if (fc.ShowDialog() == DialogResult.OK)
                {
                    // With updateAll the style is handed to CallBack.AllGridStyle, and this
                    // plug-in's own config and file are not changed here.
                    if (fc.updateAll)
                    {
                        // Whatever the host does with AllGridStyle decides whether other plug-ins
                        // restyle. This grid is restyled only when set_AppiontStyle is later
                        // called on it.
                        CallBack.AllGridStyle = fc.plugInConfig;
                    }
                    else
                    {
                        PlugInConfig = fc.plugInConfig;

                        // The grid is restyled at once, then the style is saved with the rest of
                        // the config.
                        set_Grid(gridControl, gridView, PlugInConfig);
                        XmlHelper.XmlSerializeToFile(PlugInConfig, Properties.Resources.ConfigPath + "\\" + Properties.Resources.PlugInName + ".xml");
                    }
                }
            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.Error, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        #endregion

        #region >> 导出数据

        /// <summary>
        /// Exports the grid as CSV into a folder the user picks.
        /// </summary>
        private void miImportData_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog saveCsvDialog = new FolderBrowserDialog();

            // The picker starts at the host's configured output folder.
            saveCsvDialog.SelectedPath = CallBack.Setting.OutSavePath;

            if (saveCsvDialog.ShowDialog() == DialogResult.OK)
            {
                // The file name is the view's DisplayName, a time stamp in yy_MM_ddHHmmss format,
                // and ".csv". ExportToCsv writes what the grid shows.
                gridControl.ExportToCsv(saveCsvDialog.SelectedPath + "\\" + PlugInConfig.SubGridView.DisplayName
                                                                 + DateTime.Now.ToString("yy_MM_ddHHmmss")
                                                                 + ".csv");
            }
        }
        #endregion

        #region >> 自定义行
        /// <summary>
        /// Runs per cell at paint time. Only appearance changes, and the stored values stay the
        /// same.
        /// </summary>
        private void gridview_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Direction is stored as the enum's text. Any cell whose value reads "Buy" or "Sell"
            // is coloured and aligned this way.
            if (e.CellValue.ToString() == "Buy")
            {
                e.Appearance.ForeColor = Color.Red;
                e.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            }
            else if (e.CellValue.ToString() == "Sell")
            {
                e.Appearance.ForeColor = Color.Green;
                e.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            }
            // The star count written by QueueComputeWarning chooses the Alarm cell's colour, the
            // same colours as the level backgrounds.
            if (e.Column.Name.Equals("Alarm"))
            {
                // Only one of these star strings can match, so returning after the first hit skips
                // the other checks.
                if (e.CellValue.ToString().Equals("★"))
                {
                    e.Appearance.ForeColor = Color.Green;
                    return;
                }
                if (e.CellValue.ToString().Equals("★★"))
                {
                    e.Appearance.ForeColor = Color.Yellow;
                    return;
                }
                if (e.CellValue.ToString().Equals("★★★"))
                {
                    e.Appearance.ForeColor = Color.Orange;
                    return;
                }
                if (e.CellValue.ToString().Equals("★★★★"))
                {
                    e.Appearance.ForeColor = Color.Red;
                }
            }
        }
        #endregion

        #region >> 鼠标单击显示报警信息

        /// <summary>
        /// Supplies a tooltip only for Alarm cells on this grid. Other places get no tooltip from
        /// this handler.
        /// </summary>
        private void tpMsg_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl != gridControl)
            {
                return;
            }
            ToolTipControlInfo info = null; ;

            // GetViewAt returns the view under the mouse point, which is null over an area with no
            // view.
            GridView view = gridControl.GetViewAt(e.ControlMousePosition) as GridView;
            if (view == null)
            {
                return;
            }
            // CalcHitInfo tells which row and column lie under the point.
            GridHitInfo hit = view.CalcHitInfo(e.ControlMousePosition);
            if (hit != null)
            {
                if (hit.Column != null && hit.Column.Name == "Alarm")
                {
                    Dictionary<string, AlarmInfo> AlarmStr = new Dictionary<string, AlarmInfo>();
                    if (gridView.GetRowCellValue(hit.RowHandle, "AlarmStr") is Dictionary<string, AlarmInfo>)
                    {
                        AlarmStr = gridView.GetRowCellValue(hit.RowHandle, "AlarmStr") as Dictionary<string, AlarmInfo>;
                        // A row without alarms gets no tooltip, so only cells with stars show one.
                        if (AlarmStr.Count > 0)
                        {

                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                    // The row handle identifies the tooltip, so moving to another row's Alarm cell
                    // shows that row's text.
                    object o = hit.RowHandle.ToString();
                    StringBuilder text = new StringBuilder();
                    // The text uses the tooltip's HTML tags. AllowHtmlText is set below so the
                    // bold and colour tags render.
                    text.AppendLine("<b>" + Properties.Resources.Alarm_Tip_Title + "</b>" + "\r\n");
                    // Entries with a level outside 1 to 4 are left out of the text.
                    foreach (AlarmInfo i in AlarmStr.Values)
                    {
                        if (i.A_Level.Equals("1"))
                        {
                            text.AppendLine("<Color=Green>" + i.A_Content);
                        }
                        else if (i.A_Level.Equals("2"))
                        {
                            text.AppendLine("<Color=Yellow>" + i.A_Content);
                        }
                        else if (i.A_Level.Equals("3"))
                        {
                            text.AppendLine("<Color=Orange>" + i.A_Content);
                        }
                        else if (i.A_Level.Equals("4"))
                        {
                            text.AppendLine("<Color=Red>" + i.A_Content);
                        }
                    }

                    // The row handle string is the tooltip's object identity.
                    info = new ToolTipControlInfo(o, text.ToString());
                    info.AllowHtmlText = DefaultBoolean.True;
                }
            }
            if (info != null)
            {
                e.Info = info;
            }
        }
        #endregion

        #endregion

        #region >> 一键清仓

        #region >> 对所有账户清仓

        /// <summary>
        /// Cancels orders and clears positions for every account that appears in the current view.
        /// </summary>
        private void miCloseAll_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty view has nothing to clear, so the action stops before any status check
                // or prompt.
                if (this.gridView.RowCount <= 0)
                {
                    return;
                }

                // ExchangeStatu is read under its lock because ExchangeStatusMsg updates it from
                // another thread.
                List<ExchangeStatus> contentstatus = null;
                lock (ExchangeStatu)
                {
                    // Clearing all accounts requires at least one exchange whose instrumentStatus
                    // is '2'. With no status received yet, the action is refused.
                    contentstatus = ExchangeStatu.Values.Where(i => i.instrumentStatus == '2').ToList();
                }

                // Here the check needs only one exchange with status '2'. The accounts' own
                // exchanges are not checked.
                if (contentstatus == null || contentstatus.Count() == 0)
                {
                    MessageBox.Show("交易所状态异常！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                // The default button is No, so pressing Enter does not clear.
                if (MessageBox.Show("是否要清全部仓位?", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    List<string> allAccount = new List<string>();
                    // Only rows currently in the view are read, so an active filter limits which
                    // accounts are cleared.
                    for (int i = 0; i < this.gridView.RowCount; i++)
                    {
                        // Row handles 0 to RowCount-1 follow the view's current sort and filter.
                        string Account = this.gridView.GetRowCellValue(i, "AccountID").ToString();

                        allAccount.Add(Account);
                    }

                    // Account IDs are read on the UI thread first. The background thread never
                    // touches the grid.
                    ThreadClearPosition = new Thread(new ThreadStart(() =>
                    {
                        // account lists the accounts already handled in this run.
                        List<string> account = new List<string>();
                        for (int i = 0; i < allAccount.Count; i++)
                        {
                            string _Account = allAccount[i];
                            // An account has one row per position. The seen list makes each
                            // account get one cancel and one clear.
                            if (!account.Contains(_Account))
                            {
                                // The account's orders are cancelled before its positions are
                                // cleared.
                                CallBack.CancelUserOrder(_Account);
                                CallBack.ClearPosition(_Account, 1, 1, 0);
                                account.Add(_Account);
                            }
                        }
                    }));

                    // A background thread does not keep the process alive if the application exits
                    // mid-run.
                    ThreadClearPosition.IsBackground = true;
                    ThreadClearPosition.Start();

                    // The message-box entry is marked with the time stamp, so repeated clear-all
                    // actions stay separate entries.
                    AlarmInfo inffor = new AlarmInfo();
                    inffor.A_PlugInName = PlugInName;
                    inffor.A_Account = "";
                    inffor.A_Mark = PlugInName + "clearHM" + System.DateTime.Now.ToString();
                    inffor.A_Time = System.DateTime.Now.ToString();
                    inffor.A_Content = "发送[全部清仓]指令";
                    CallBack.set_AddAlarmMsg(inffor.A_Mark, inffor);

                    // The operation log records that a clear-all was sent. It does not record its
                    // outcome.
                    CallBack.KNLogsWrite(LogEnum.Operation, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, "Position:<清所有仓位>");
                }
            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.Error, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        #endregion

        #region >> 按账户一键清仓

        /// <summary>
        /// Cancels orders and clears positions for the account of the focused row, after a status
        /// check and a confirmation.
        /// </summary>
        private void miCloseUser_Click(object sender, EventArgs e)
        {
            try
            {
                // A focused row is required. Its account fixes the target before any dialog is
                // shown.
                if (this.gridView.RowCount < 1 || this.gridView.FocusedRowHandle < 0)
                {
                    return;
                }

                string account = (this.gridView.GetFocusedRowCellValue("AccountID").ToString());

                string accountName = (this.gridView.GetFocusedRowCellValue("AccountName").ToString());


                List<ExchangeStatus> contentstatus = null;
                lock (ExchangeStatu)
                {
                    // Same rule as clear-all: at least one exchange must report status '2'. The
                    // account's own exchange is not checked.
                    contentstatus = ExchangeStatu.Values.Where(i => i.instrumentStatus == '2').ToList();
                }

                if (contentstatus == null || contentstatus.Count() == 0)
                {
                    MessageBox.Show("交易所状态异常！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                // The prompt names both the account ID and the name. Button2 (No) is the default.
                if (MessageBox.Show("是否要清账户[" + account + "-" + accountName + "]所有仓位?", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // Any earlier clearing thread, including a clear-all still running, is let
                    // finish before this one clears.
                    Thread earlier = ThreadClearPosition;
                    ThreadClearPosition = new Thread(new ThreadStart(() =>
                    {
                        if (earlier != null)
                        {
                            earlier.Join();
                        }
                        CallBack.CancelUserOrder(account);
                        CallBack.ClearPosition(account, 1, 1, 0);
                    }));
                    ThreadClearPosition.IsBackground = true;
                    ThreadClearPosition.Start();

                    // The message-box entry is created after the thread starts. It records the
                    // request, not its result.
                    AlarmInfo inffor = new AlarmInfo();
                    inffor.A_PlugInName = PlugInName;
                    inffor.A_Account = account;
                    inffor.A_Mark = PlugInName + account + "clearHM" + System.DateTime.Now.ToString();
                    inffor.A_Time = System.DateTime.Now.ToString();
                    inffor.A_Content = "发送[清账户[" + account + "-" + accountName + "]所有仓位]指令";
                    CallBack.KNLogsWrite(LogEnum.Operation, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, "Position:<Account=" + account + "><账户清仓>");
                    CallBack.set_AddAlarmMsg(inffor.A_Mark, inffor);
                }
            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.Error, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        #endregion

        #region >> 对选中的仓位进行平仓

        /// <summary>
        /// Closes part or all of the focused position with market orders, using a volume the user
        /// enters.
        /// </summary>
        private void miCloseSelected_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.gridView.RowCount < 1 || this.gridView.FocusedRowHandle < 0)
                {
                    return;
                }

                // CloseNum is read as text from the focused row and is also the maximum allowed in
                // the volume dialog.
                string Count = (this.gridView.GetFocusedRowCellValue("CloseNum").ToString());

                // ExchangeStatu is keyed by the names SHFE, CZCE, DCE and CFFEX. The check applies
                // only when the row's raw ExchangeID equals one of them.
                string _exchangeId = (this.gridView.GetFocusedRowCellValue("ExchangeID").ToString());

                lock (ExchangeStatu)
                {
                    // The close is refused only when a status is known for this row's exchange and
                    // it is not '2'. An exchange with no status is allowed.
                    if (ExchangeStatu.ContainsKey(_exchangeId) && ExchangeStatu[_exchangeId].instrumentStatus != '2')
                    {
                        MessageBox.Show("交易所状态异常！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }
                }

                int temp = 0;
                // A CloseNum that is not a whole number ends the action silently. A zero CloseNum
                // shows a message.
                if (Int32.TryParse(Count, out temp))
                {
                    if (temp == 0)
                    {
                        MessageBox.Show("可平量为0，无法平仓", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }
                }
                else
                {
                    return;
                }

                // The user enters the volume, defaulting to and capped at CloseNum. 0 means the
                // dialog was cancelled or left empty.
                int i = GetVolume(Count);

                // Zero comes from cancel or an empty box. Nothing is sent and nothing is logged.
                if (i == 0)
                {
                    return;
                }

                // These values are read after the dialog closes, while the grid was paused for it.
                // They are taken from the row that has focus at that point.
                string Account = (this.gridView.GetFocusedRowCellValue("AccountID").ToString());
                string Instrument = (this.gridView.GetFocusedRowCellValue("InstrumentID").ToString());
                string Direction = (this.gridView.GetFocusedRowCellValue("Direction").ToString());
                // Hedge stays '1' for any HedgeFlag text other than the three listed.
                char Hedge = '1';
                string Price = (this.gridView.GetFocusedRowCellValue("OpenAvgPrice").ToString());

                // HedgeFlag holds the enum name written by QueueComputeWarning. It is mapped here
                // to the flag character passed to the order calls.
                switch (this.gridView.GetFocusedRowCellValue("HedgeFlag").ToString())
                {
                    case "Speculation":
                        Hedge = '1';
                        break;
                    case "Arbitrage":
                        Hedge = '2';
                        break;
                    case "Hedge":
                        Hedge = '3';
                        break;
                }

                double priceDouble = 0;
                // If the price text does not parse, 0 is passed to AccountInvestorOffset.
                double.TryParse(Price, out priceDouble);

                int rule = 0;
                int closedCallNum = 0;
                int unCloseCallNum = 0;
                // Direction text "Buy" maps to '1', anything else to '0'. The same mapping is used
                // for the orders below.
                CallBack.AccountInvestorOffset(Account, Hedge, Direction == "Buy" ? '1' : '0', Instrument, priceDouble, ref rule, ref closedCallNum, ref unCloseCallNum);

                // closedCallNum comes from AccountInvestorOffset. Up to that many lots go out with
                // flag "3", and any remainder with flag "1". Example: 5 lots with closedCallNum 3
                // sends 3 with "3" and 2 with "1". With closedCallNum 0, all 5 go with "1".
                if (closedCallNum > 0)
                {
                    // When the requested volume fits within closedCallNum, a single order with
                    // flag "3" is sent.
                    if (i <= closedCallNum)
                    {
                        CallBack.ReqMarketOrderInsert(Account, Instrument, Direction == "Buy" ? '1' : '0', "3", i, Hedge.ToString());
                    }
                    else
                    {
                        CallBack.ReqMarketOrderInsert(Account, Instrument, Direction == "Buy" ? '1' : '0', "3", closedCallNum, Hedge.ToString());
                        CallBack.ReqMarketOrderInsert(Account, Instrument, Direction == "Buy" ? '1' : '0', "1", (i - closedCallNum), Hedge.ToString());
                    }
                }
                else
                {
                    CallBack.ReqMarketOrderInsert(Account, Instrument, Direction == "Buy" ? '1' : '0', "1", i, Hedge.ToString());
                }

                // One message-box entry is added per close action, even when two orders were sent.
                // It holds the total volume i.
                AlarmInfo infor = new AlarmInfo();
                infor.A_PlugInName = PlugInName;
                infor.A_Account = Account;
                infor.A_Mark = PlugInName + Account + "clearHM" + DateTime.Now.ToString();
                infor.A_Time = DateTime.Now.ToString();
                infor.A_Content = "发送[平选中]指令，账户：" + Account + " 合约：" + Instrument + " 方向：" + FuncHelper.get_BuyOrSell(Direction) + " 手数：" + i;

                // The operation log records the raw Direction text and the total requested volume.
                CallBack.KNLogsWrite(LogEnum.Operation, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, "Position:<Account=" + Account + "><instrumentID=" + Instrument + "><direction=" + Direction + "><Volum=" + i + ">");
                CallBack.set_AddAlarmMsg(infor.A_Mark, infor);
            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.Error, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }
        #endregion

        #region >> 面板按钮

        /// <summary>
        /// Routes header-button clicks to the same handlers the context menu uses, so both paths
        /// run the same checks and prompts.
        /// </summary>
        private void dp_CustomButtonClick(object sender, DevExpress.XtraBars.Docking2010.ButtonEventArgs e)
        {
            try
            {
                // Tags are set on the header buttons in the DockPanelMsg handler.
                string tag = e.Button.Properties.Tag.ToString();
                if (tag == "CloseSelected")
                {
                    // EventArgs.Empty is passed because the close handlers read nothing from their
                    // arguments.
                    miCloseSelected_Click(sender, EventArgs.Empty);
                }
                else if (tag == "CloseAll")
                {
                    miCloseAll_Click(sender, EventArgs.Empty);
                }
                else if (tag == "CloseUser")
                {
                    miCloseUser_Click(sender, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.Error, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        #endregion

        #endregion

        #region >> 插件信息

        /// <summary>
        /// PlugInName comes from resources. It also prefixes alarm marks and names the config file.
        /// </summary>
        public string PlugInName
        {
            get { return Properties.Resources.PlugInName; }
        }

        public string Version
        {
            get { return Properties.Resources.PlugInVersion; }
        }

        public string Description
        {
            get { return Properties.Resources.PlugInDescription; }
        }

        /// <summary>
        /// The host places this control, which fills its container.
        /// </summary>
        public object MainControl
        {
            get { return this; }
        }

        #endregion

        #region >> 数据推送

        /// <summary>
        /// Entry point for every subscribed message type. Each case locks the shared structure it
        /// changes, because the workers read them on other threads.
        /// </summary>
        public void PushData(KNApiEnumMsgType MsgID, object obj)
        {
            try
            {
                switch (MsgID)
                {
                    case KNApiEnumMsgType.MarginMsg:
                        {
                            // The payload is kept whole and unparsed in the buffer. Only the ID
                            // and the log line are taken from it here.
                            object[] dataInfo = obj as object[];
                            // Element 0 is the position and element 1 the KNSTPositionSummary.
                            // QueueComputeWarning reads both.
                            CThostFtdcInvestorPositionField Position = (CThostFtdcInvestorPositionField)dataInfo[0];

                            if (CallBack != null)
                            {
                                string log = "Position：<InstrumentID=" + Position.InstrumentID
                                             + "><Direction=" + Position.Direction.ToString()
                                             + "><TotalVolume=" + Position.TotalVolume
                                             + "><TodayVolume=" + Position.TodayVolume
                                             + "><AvailableVolumeToday=" + Position.AvailableVolumeToday
                                             + "><AvailableVolumeLast=" + Position.AvailableVolumeLast
                                             + "><PositionProfitByDate=" + Position.PositionProfitByDate
                                             + "><Margin=" + Position.Margin
                                             + "><AvgPrice=" + Position.AvgPrice
                                             + "><OpenAvgPrice=" + Position.OpenAvgPrice
                                             + "><LastPrice=" + Position.LastPrice + ">";
                                // Every position push is logged at Info level under the position's
                                // own account.
                                CallBack.KNLogsWrite(LogEnum.Info, CallBack.GetExchangeTime(), Position.UserID, log);
                            }

                            // The ID joins account, instrument, direction text and hedge text.
                            string ID = Position.UserID + Position.InstrumentID + FuncHelper.get_BuyOrSell(Position.Direction.ToString()) + FuncHelper.get_HedgeFlag(Position.HedgeFlag.ToString());
                            lock (DataBufferApi)
                            {
                                // A newer update replaces the pending one for the same position,
                                // so the worker sees at most one per ID per pass.
                                if (DataBufferApi.ContainsKey(ID))
                                {
                                    DataBufferApi[ID] = obj;
                                }
                                else
                                {
                                    DataBufferApi.Add(ID, obj);
                                }
                            }
                            break;
                        }
                    case KNApiEnumMsgType.InvestorMsg:
                        {
                            // A newer investor record replaces the old one for the same ID.
                            CThostFtdcInvestorField investor = (CThostFtdcInvestorField)obj;
                            lock (Investors)
                            {
                                if (Investors.ContainsKey(investor.InvestorID))
                                {
                                    Investors[investor.InvestorID] = investor;
                                }
                                else
                                {
                                    Investors.Add(investor.InvestorID, investor);
                                }
                            }
                            break;
                        }
                    case KNApiEnumMsgType.ExternalDataMsg:
                        {
                            lock (objLock)
                            {
                                // A copy is stored, so later changes to the pushed table do not
                                // affect the lookups in QueueComputeWarning.
                                ExternalSource = (obj as DataTable).Copy();
                            }
                            break;
                        }
                    case KNApiEnumMsgType.FundMsg:
                        {
                            lock (FundInfos)
                            {
                                // The payload is cast inside the lock. A wrong type throws here
                                // and is logged by the outer catch.
                                CThostFtdcTradingAccountDetailFundField fund = (CThostFtdcTradingAccountDetailFundField)obj;
                                if (FundInfos.ContainsKey(fund.TradingAccountField.AccountID))
                                {
                                    FundInfos[fund.TradingAccountField.AccountID] = fund;
                                }
                                else
                                {
                                    // FundInfos is keyed by the fund's
                                    // TradingAccountField.AccountID, and QueueComputeWarning looks
                                    // it up by the position's UserID.
                                    FundInfos.Add(fund.TradingAccountField.AccountID, fund);
                                }
                            }
                            break;
                        }
                    case KNApiEnumMsgType.MatchupMsg:
                        {
                            // The whole map is replaced by the pushed dictionary.
                            Matchup = obj as Dictionary<string, string>;
                            break;
                        }
                    case KNApiEnumMsgType.DockPanelMsg:
                        {
                            // Any other payload type is ignored.
                            if (obj is DockPanel)
                            {
                                lock (MenuControl)
                                {
                                    // Invoke runs the button setup on the UI thread and blocks the
                                    // pushing thread until it completes.
                                    this.Invoke(new Action(() =>
                                    {
                                        DockPanel dockPanel = obj as DockPanel;
                                        Font buttonFont = FuncHelper.getFont("微软雅黑", "9", "9", "False", "False", "False", "True");

                                        chb_CloseOut_All.Caption = "清仓 [全部]";
                                        chb_CloseOut_All.Appearance.Font = buttonFont;
                                        chb_CloseOut_All.Appearance.ForeColor = Color.Blue;
                                        chb_CloseOut_All.Tag = "CloseAll";
                                        // Visibility here uses the rights known at this point. A
                                        // later MonitorRightMsg overrides it.
                                        chb_CloseOut_All.Visible = HasCloseRight();
                                        // The buttons are added in this order: clear all, clear
                                        // account, close selected.
                                        dockPanel.CustomHeaderButtons.Add(chb_CloseOut_All);

                                        // The account caption is set from the focused row, using
                                        // the same texts as the focus handlers.
                                        if (gridView.RowCount > 0 && gridView.FocusedRowHandle >= 0)
                                        {
                                            string account = gridView.GetFocusedRowCellValue("AccountID").ToString();
                                            string accountName = gridView.GetFocusedRowCellValue("AccountName").ToString();
                                            Chb_CloseOut_Account.Caption = "清仓 [" + account + "-" + accountName + "]";
                                        }
                                        else
                                        {
                                            Chb_CloseOut_Account.Caption = "清仓 [无]";
                                        }
                                        Chb_CloseOut_Account.Appearance.Font = buttonFont;
                                        Chb_CloseOut_Account.Appearance.ForeColor = Color.Blue;
                                        Chb_CloseOut_Account.Tag = "CloseUser";
                                        Chb_CloseOut_Account.Visible = HasCloseRight();
                                        dockPanel.CustomHeaderButtons.Add(Chb_CloseOut_Account);

                                        chb_CloseOut_Selected.Caption = "平选中";
                                        chb_CloseOut_Selected.Appearance.Font = buttonFont;
                                        chb_CloseOut_Selected.Appearance.ForeColor = Color.Blue;
                                        chb_CloseOut_Selected.Tag = "CloseSelected";
                                        chb_CloseOut_Selected.Visible = HasCloseRight();
                                        dockPanel.CustomHeaderButtons.Add(chb_CloseOut_Selected);

                                        // The click handler is attached to the panel that came in
                                        // this message.
                                        dockPanel.CustomButtonClick += dp_CustomButtonClick;
                                    }));
                                }
                            }
                            break;
                        }
                    case KNApiEnumMsgType.MonitorRightMsg:
                        {
                            MonitorRightRsp getRight = (MonitorRightRsp)obj;
                            // Visibility is changed on the UI thread, because the message may
                            // arrive from any thread.
                            this.Invoke(new Action(() =>
                            {
                                // Closing actions are shown only when the bit with value 4 is set
                                // in right. This message overrides the visibility set from
                                // HasCloseRight.
                                bool canClose = (getRight.right & 4) == 4;
                                chb_CloseOut_All.Visible = canClose;
                                Chb_CloseOut_Account.Visible = canClose;
                                chb_CloseOut_Selected.Visible = canClose;
                                miCloseUser.Visible = canClose;
                                miCloseSelected.Visible = canClose;
                                miCloseAll.Visible = canClose;
                                menuLine3.Visible = canClose;
                            }));
                            break;
                        }
                    case KNApiEnumMsgType.ExchangeStatusMsg:
                        {
                            // The status is stored under the exchange name and not the numeric ID,
                            // to match how the close actions look it up.
                            ExchangeStatus status = (ExchangeStatus)obj;
                            string exchangeName = "";
                            // Only exchange IDs 1 to 4 get a name. Any other ID is stored under
                            // the empty-string key.
                            switch (status.exchangeID)
                            {
                                case 1:
                                    exchangeName = "SHFE";
                                    break;
                                case 2:
                                    exchangeName = "CZCE";
                                    break;
                                case 3:
                                    exchangeName = "DCE";
                                    break;
                                case 4:
                                    exchangeName = "CFFEX";
                                    break;
                            }

                            // Locked because the close actions read it on the UI thread.
                            lock (ExchangeStatu)
                            {
                                if (ExchangeStatu.ContainsKey(exchangeName))
                                {
                                    ExchangeStatu[exchangeName] = status;
                                }
                                else
                                {
                                    ExchangeStatu.Add(exchangeName, status);
                                }
                            }
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                // The callback is checked for null here, since a push can arrive before Initialize
                // has set it.
                if (CallBack != null)
                {
                    CallBack.KNLogsWrite(LogEnum.Error, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Decides the initial visibility of the close buttons and menu items.
        /// </summary>
        private bool HasCloseRight()
        {
            // The close actions need both RequestClose and a true entry under key 4 in the
            // monitor-right map. A missing key counts as no right.
            return CallBack.RequestClose() && CallBack.RequestMonitorRight().ContainsKey(4) && CallBack.RequestMonitorRight()[4];
        }

        /// <summary>
        /// Lets outside code update one cell of a row chosen by a filter expression such as
        /// "AccountID = 'X'". The update runs on the UI thread.
        /// </summary>
        public void PushTypeData(object data, string mark, string colName)
        {
            // Pushes arriving before the control has a handle are dropped. BeginInvoke needs a
            // handle.
            if (!this.IsHandleCreated)
            {
                return;
            }
            // BeginInvoke returns at once. The update runs later on the UI thread.
            this.BeginInvoke(new Action(() =>
            {
                lock (dtSource)
                {
                    // mark is a DataTable.Select filter expression. Only the first matching row is
                    // updated, and nothing happens if no row matches.
                    DataRow[] rows = dtSource.Select(mark);
                    if (rows.Length != 0)
                    {
                        // BeginEdit and EndEdit group the change, so the row raises a single
                        // change notification.
                        rows[0].BeginEdit();
                        rows[0][colName] = data;
                        rows[0].EndEdit();
                    }
                }
            }));
        }

        /// <summary>
        /// Same as the single-value overload, except that data[i] goes into colName[i]. colName
        /// must have at least as many entries as data.
        /// </summary>
        public void PushTypeData(object[] data, string mark, string[] colName)
        {
            if (!this.IsHandleCreated)
            {
                return;
            }
            this.BeginInvoke(new Action(() =>
            {
                lock (dtSource)
                {
                    DataRow[] rows = dtSource.Select(mark);
                    if (rows.Length != 0)
                    {
                        rows[0].BeginEdit();
                        for (int i = 0; i < data.Count(); i++)
                        {
                            rows[0][colName[i]] = data[i];
                        }
                        rows[0].EndEdit();
                    }
                }
            }));
        }

        public void RemoveExchangeAlarm(string mark, string key, string colName)
        {
        }

        #endregion

        #region >> 插件初始化

        public void Initialize()
        {
        }

        /// <summary>
        /// Loads or creates the config, prepares the formulas and alarms, builds the grid, then
        /// subscribes. The order matters because incoming data needs the table.
        /// </summary>
        public void Initialize(ICallBackBase callback)
        {
            // Every other method reaches the host through CallBack.
            CallBack = callback as IPositionCallBack;
            try
            {
                // The handle is created up front so Invoke and BeginInvoke work before the control
                // is first shown.
                if (!this.IsHandleCreated)
                {
                    this.CreateHandle();
                }

                // Every write of the config in this class goes to this same path.
                string configFile = Properties.Resources.ConfigPath + "\\" + Properties.Resources.PlugInName + ".xml";
                if (System.IO.File.Exists(configFile))
                {
                    // The loaded columns are sorted and renumbered, and then written back, so the
                    // file always holds ShowIndex values 0..n-1.
                    PlugInConfig = XmlHelper.XmlDeserializeFromFile<PlugInConfig>(configFile);
                    // Normalises ShowIndex before the columns are built from it.
                    SortColumnIndex();
                    XmlHelper.XmlSerializeToFile(PlugInConfig, configFile);
                }
                else
                {
                    // Without a config file, the default layout and the default style file are
                    // used, and the result is written so the next start reads it.
                    PlugInConfig.Descriptions = Properties.Resources.PlugInName;
                    PlugInConfig.SubGridView.Name = Properties.Resources.PlugInName;
                    PlugInConfig.SubGridView.DisplayName = Properties.Resources.PlugInDescription;
                    set_DefaultColumn(PlugInConfig);
                    CopyDefaultStyle();
                    XmlHelper.XmlSerializeToFile(PlugInConfig, configFile);
                }

                // All formulas are collected first. The second pass can then expand a formula that
                // refers to another formula column, whichever of the two comes first.
                foreach (Column i in PlugInConfig.SubGridView.Columns)
                {
                    if (i.ColumnType.Equals("2"))
                    {
                        // Add throws on duplicate formula names. The rest of Initialize is then
                        // skipped and the error is logged.
                        formulas.Add(i.Name, i.ColumnValue.ComputeField);
                    }
                }
                foreach (Column i in PlugInConfig.SubGridView.Columns)
                {
                    if (i.ColumnType.Equals("2"))
                    {
                        // References to other formula columns are expanded in place. FindParam
                        // then lists the bracketed names left for QueueComputeWarning to fill.
                        i.ColumnValue.RepField = StrOperation.RepToValueParam(i.ColumnValue.ComputeField, formulas, new[] { '[', ']' });
                        i.ColumnValue.ParamList = StrOperation.FindParam(i.ColumnValue.RepField);
                    }
                    // AccountAlarms is rebuilt from the serialized Alarm list, since only the list
                    // is stored in the file.
                    i.AccountAlarms.Clear();
                    foreach (Alarm a in i.Alarm)
                    {
                        i.AccountAlarms.Add(a.AccountName, a);
                    }
                }

                // set_Grid sets the main view before reg_DataTable assigns the data source, which
                // creates the view's columns. set_GridColumn can only style those columns after
                // that.
                set_Menu();
                // set_Grid applies the style and chooses whether the view is shown.
                set_Grid(gridControl, gridView, PlugInConfig);
                reg_DataTable();
                set_GridColumn();

                // Position data is subscribed last, once the grid and table exist to receive it.
                CallBack.RequestSubscriptionData(KNApiEnumMsgType.MarginMsg, this);
                // ExternalDataMsg, MatchupMsg and DockPanelMsg are not requested here. They appear
                // only in Subscription's list.
                CallBack.RequestSubscriptionData(KNApiEnumMsgType.InvestorMsg, this);
                CallBack.RequestSubscriptionData(KNApiEnumMsgType.FundMsg, this);
                CallBack.RequestSubscriptionData(KNApiEnumMsgType.MonitorRightMsg, this);
                CallBack.RequestSubscriptionData(KNApiEnumMsgType.ExchangeStatusMsg, this);
            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.Error, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Lists every message type that PushData handles.
        /// </summary>
        public List<KNApiEnumMsgType> Subscription()
        {
            return new List<KNApiEnumMsgType>
            {
                KNApiEnumMsgType.MarginMsg,
                KNApiEnumMsgType.InvestorMsg,
                KNApiEnumMsgType.ExternalDataMsg,
                KNApiEnumMsgType.FundMsg,
                KNApiEnumMsgType.MatchupMsg,
                KNApiEnumMsgType.DockPanelMsg,
                KNApiEnumMsgType.MonitorRightMsg,
                KNApiEnumMsgType.ExchangeStatusMsg
            };
        }

        /// <summary>
        /// The default style is applied to the grid, but the config file is not written here.
        /// </summary>
        public void set_DefaultStyle()
        {
            // Reloads style sections from the default file and restyles the grid.
            CopyDefaultStyle();
            set_Grid(gridControl, gridView, PlugInConfig);
        }

        /// <summary>
        /// Loads the default config file named in resources each time it runs.
        /// </summary>
        private void CopyDefaultStyle()
        {
            // Only style sections are taken from the default file. Columns and alarms stay as they
            // are.
            PlugInConfig defaultConfig = XmlHelper.XmlDeserializeFromFile<PlugInConfig>(Properties.Resources.DefaultConfig_Path);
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
        /// The summaries are captured first so the saved file holds the current footer.
        /// </summary>
        public void UnInitialize()
        {
            SaveSummary();
            XmlHelper.XmlSerializeToFile(PlugInConfig, Properties.Resources.ConfigPath + "\\" + Properties.Resources.PlugInName + ".xml");
        }

        /// <summary>
        /// Each summary is stored with its type name and a fixed format from InitSummaryFormat. For
        /// example, Sum becomes "Σ  {0:N2}".
        /// </summary>
        private void SaveSummary()
        {
            // The grid's current footer summaries are copied into the config, replacing what was
            // stored, so they are saved with it.
            for (int c = 0; c < gridView.Columns.Count; c++)
            {
                Column column = PlugInConfig.SubGridView[gridView.Columns[c].Name];
                if (column != null)
                {
                    column.Summarys.Clear();
                    for (int s = 0; s < gridView.Columns[c].Summary.Count; s++)
                    {
                        // Only the summary type is read from the grid. The format is derived again
                        // from the type.
                        SummaryItemType summaryType = gridView.Columns[c].Summary[s].SummaryType;
                        column.Summarys.Add(new ColumnSummary
                        {
                            Summary = summaryType.ToString(),
                            SummaryFormat = InitSummaryFormat(summaryType)
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Applies another grid's style sections to this grid and saves them.
        /// </summary>
        public void set_AppiontStyle(PlugInConfig plugin)
        {
            // Each section is copied, so later edits to plugin do not change this plug-in's style.
            PlugInConfig.Skin = plugin.Skin.Copy();
            PlugInConfig.SubGridView.ContentStyle = plugin.SubGridView.ContentStyle.Copy();
            PlugInConfig.SubGridView.FooterPanel = plugin.SubGridView.FooterPanel.Copy();
            PlugInConfig.SubGridView.GridParam = plugin.SubGridView.GridParam.Copy();
            PlugInConfig.SubGridView.HeaderStyle = plugin.SubGridView.HeaderStyle.Copy();
            PlugInConfig.SubGridView.Other = plugin.SubGridView.Other.Copy();
            PlugInConfig.SubGridView.RowHideSelectedStyle = plugin.SubGridView.RowHideSelectedStyle.Copy();
            PlugInConfig.SubGridView.RowSelectedStyle = plugin.SubGridView.RowSelectedStyle.Copy();
            set_Grid(gridControl, gridView, PlugInConfig);
            XmlHelper.XmlSerializeToFile(PlugInConfig, Properties.Resources.ConfigPath + "\\" + Properties.Resources.PlugInName + ".xml");
        }

        #endregion

        #region >> 输入接收

        /// <summary>
        /// Builds a small borderless dialog that asks for a volume between 1 and maxVolume. It
        /// returns the number, or 0 for cancel or an empty box.
        /// </summary>
        private int GetVolume(string maxVolume)
        {
            Form f = new Form();
            f.FormBorderStyle = FormBorderStyle.None;
            f.Text = "手数";
            f.Size = new Size(200, 92);
            f.MaximizeBox = false;
            f.MinimizeBox = false;
            f.StartPosition = FormStartPosition.CenterScreen;
            f.Font = new Font("微软雅黑", 9);
            f.ShowIcon = false;
            f.ShowInTaskbar = false;

            Panel preload = new Panel();
            preload.Dock = DockStyle.Fill;
            preload.BorderStyle = BorderStyle.FixedSingle;
            f.Controls.Add(preload);

            Label text = new Label();
            text.AutoSize = false;
            text.Location = new Point(0, 35);
            text.Size = new Size(200, 23);
            text.ForeColor = Color.Red;
            text.Font = new Font(new FontFamily("微软雅黑"), 8);
            text.TextAlign = ContentAlignment.MiddleCenter;
            preload.Controls.Add(text);

            TextBox txtVolume = new TextBox();
            // The box starts with the maximum, so pressing OK at once closes the full available
            // volume.
            txtVolume.Text = maxVolume;
            txtVolume.Name = "txtVolume";
            txtVolume.Size = new Size(150, 23);
            txtVolume.Location = new Point(25, 10);
            txtVolume.TabIndex = 0;
            // AccessibleDescription holds the maximum volume, and Tag the label for messages.
            // txtCount_KeyPress reads both.
            txtVolume.AccessibleDescription = maxVolume;
            txtVolume.Tag = text;
            txtVolume.KeyPress += txtCount_KeyPress;
            preload.Controls.Add(txtVolume);

            Button save = new Button();
            save.Size = new Size(80, 26);
            save.Location = new Point(10, 57);
            // The buttons only set the form's DialogResult, which ends ShowDialog.
            save.Click += btnConfirm_Click;
            save.TabIndex = 1;
            save.Text = "确 定";
            preload.Controls.Add(save);

            Button cancel = new Button();
            cancel.Size = new Size(80, 26);
            cancel.Location = new Point(110, 57);
            cancel.Click += btnCancel_Click;
            cancel.TabIndex = 2;
            cancel.Text = "取 消";
            preload.Controls.Add(cancel);

            // An empty box returns 0, the same as cancel, which the caller treats as no action.
            if (f.ShowDialog() == DialogResult.OK)
            {
                if (txtVolume.Text == "")
                {
                    return 0;
                }
                // Text reaching here was filtered key by key in txtCount_KeyPress.
                return Convert.ToInt32(txtVolume.Text);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Checks each key against what the box would contain after it. A rejected key is
        /// swallowed, and the label says why.
        /// </summary>
        private void txtCount_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                TextBox txt = (TextBox)sender;
                Label lbl = (Label)txt.Tag;
                //只允许输入数字和小数点

                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && e.KeyChar != '.')
                {
                    // Any key other than a digit, Backspace or '.' is rejected.
                    e.Handled = true;
                    lbl.Text = "必须录入整数";
                    return;
                }
                if (e.KeyChar == '.')
                {
                    // '.' passes the first check but is rejected here with the same message. Only
                    // whole numbers are accepted.
                    e.Handled = true;
                    lbl.Text = "必须录入整数";
                    return;
                }

                string str = txt.Text;

                // A selection is about to be overwritten, so it is removed before the resulting
                // value is computed. Example: text "12" with "2" selected and key '5' gives "15".
                if (txt.Text != "" && txt.SelectedText != "")
                {
                    str = txt.Text.Remove(txt.SelectionStart, txt.SelectionLength);
                }

                int targetValue = 0;
                // (char)8 is Backspace.
                if (e.KeyChar != (char)8)//Backspace键 
                {
                    // Each key is checked against the value it would produce. With a maximum of
                    // 10, text "1" and key '5' give 15, and the key is rejected.
                    targetValue = Convert.ToInt32(str.Insert(Math.Min(txt.SelectionStart, str.Length), e.KeyChar.ToString()));
                }
                else if (str != "")
                {
                    // For Backspace the check uses the text without the removed selection. With no
                    // selection, "7" gives 7 and the key is allowed. In an empty box it gives 0
                    // and the key is swallowed.
                    targetValue = Convert.ToInt32(str);
                }
                else
                {
                    targetValue = 0;
                }

                // Accepted values lie in 1..maximum. A rejected key is swallowed and the reason
                // shown in the label.
                if (targetValue <= 0 || targetValue > Convert.ToInt32(txt.AccessibleDescription))
                {
                    // For example, with a maximum of 10, typing '0' in an empty box gives 0 and is
                    // rejected.
                    e.Handled = true;
                    lbl.Text = "录入整数必须在范围（1-" + txt.AccessibleDescription + "）之间";
                }
            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.Error, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Cancel makes GetVolume return 0.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            // The button sits in a Panel on the form, so the form is two parents up. Setting
            // DialogResult closes the modal dialog.
            Form form = (Form)button.Parent.Parent;
            form.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// OK makes GetVolume read the box.
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            Form form = (Form)button.Parent.Parent;
            form.DialogResult = DialogResult.OK;
        }

        #endregion

        #region >> 表格设置

        /// <summary>
        /// These formats are stored with each summary and used when the columns are rebuilt.
        /// </summary>
        private string InitSummaryFormat(SummaryItemType summaryType)
        {
            // Example: a Sum of 1234.5 shows as "Σ  1,234.50", and a Count of 7 shows as "N  7".
            switch (summaryType)
            {
                case SummaryItemType.Average:
                    return "Σ/n  {0:N2}";
                case SummaryItemType.Count:
                    return "N  {0}";
                case SummaryItemType.Max:
                    return "↑  {0:N2}";
                case SummaryItemType.Min:
                    return "↓  {0:N2}";
                case SummaryItemType.Sum:
                    return "Σ  {0:N2}";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// List.Sort is not stable, so columns with equal ShowIndex may come out in any order.
        /// </summary>
        private void SortColumnIndex()
        {
            // Columns are ordered by ShowIndex, and a value that is not a number counts as 0. They
            // are then renumbered 0..n-1. Example: "-1", "-1", "0", "1" become "0", "1", "2", "3".
            PlugInConfig.SubGridView.Columns.Sort((left, right) =>
                FuncHelper.getNumber(left.ShowIndex, 0).CompareTo(FuncHelper.getNumber(right.ShowIndex, 0)));

            for (int i = 0; i < PlugInConfig.SubGridView.Columns.Count; i++)
            {
                PlugInConfig.SubGridView.Columns[i].ShowIndex = i.ToString();
            }
        }

        /// <summary>
        /// Builds the grid's context menu. The close items are the shared fields, so rights and
        /// focus changes can update them later.
        /// </summary>
        public void set_Menu()
        {
            ContextMenuStrip menu = new ContextMenuStrip();

            ToolStripMenuItem miThisAllData = new ToolStripMenuItem();
            miThisAllData.Text = Properties.Resources.Menu_ThisAllData;
            miThisAllData.Click += miThisAllData_Click;
            menu.Items.Add(miThisAllData);

            menu.Items.Add(new ToolStripSeparator());

            ToolStripMenuItem miAuto = new ToolStripMenuItem();
            miAuto.Text = Properties.Resources.Menu_Auto;
            miAuto.Click += miAuto_Click;
            menu.Items.Add(miAuto);

            ToolStripMenuItem miStyle = new ToolStripMenuItem();
            miStyle.Text = Properties.Resources.Menu_Style;
            miStyle.Click += miStyle_Click;
            menu.Items.Add(miStyle);

            ToolStripMenuItem miColumnHeader = new ToolStripMenuItem();
            miColumnHeader.Text = Properties.Resources.Menu_ColumnHeader;
            miColumnHeader.Click += miColumnHeader_Click;
            menu.Items.Add(miColumnHeader);

            menu.Items.Add(new ToolStripSeparator());

            ToolStripMenuItem miColumn = new ToolStripMenuItem();
            miColumn.Text = Properties.Resources.Menu_Column;
            miColumn.Click += miColumn_Click;
            menu.Items.Add(miColumn);

            ToolStripMenuItem miAlarmSet = new ToolStripMenuItem();
            miAlarmSet.Text = Properties.Resources.Menu_Alarm;
            miAlarmSet.Click += miAlarmSet_Click;
            menu.Items.Add(miAlarmSet);

            menu.Items.Add(new ToolStripSeparator());

            // The close items start visible or hidden according to HasCloseRight. A later
            // MonitorRightMsg overrides this.
            miCloseSelected.Text = "平选中";
            miCloseSelected.Click += miCloseSelected_Click;
            miCloseSelected.Visible = HasCloseRight();
            menu.Items.Add(miCloseSelected);

            miCloseUser.Text = "清仓 [无]";
            miCloseUser.Click += miCloseUser_Click;
            miCloseUser.Visible = HasCloseRight();
            menu.Items.Add(miCloseUser);

            miCloseAll.Text = "清仓 [全部]";
            miCloseAll.Click += miCloseAll_Click;
            miCloseAll.Visible = HasCloseRight();
            menu.Items.Add(miCloseAll);

            menuLine3.Visible = HasCloseRight();
            menu.Items.Add(menuLine3);

            ToolStripMenuItem miImportData = new ToolStripMenuItem();
            miImportData.Text = Properties.Resources.Menu_ImportData;
            miImportData.Click += miImportData_Click;
            menu.Items.Add(miImportData);

            gridControl.ContextMenuStrip = menu;
        }

        /// <summary>
        /// Applies one config's skin, options and appearances to a grid and view. Config strings
        /// are converted through FuncHelper, with the fallback values shown.
        /// </summary>
        public void set_Grid(GridControl gControl, GridView gView, PlugInConfig pluginConfig)
        {
            try
            {
                SubGridView subView = pluginConfig.SubGridView;

                // When the sub-view is hidden, the grid is left without a main view.
                if (FuncHelper.getBool(subView.IsShow))
                {
                    gControl.MainView = gView;
                }
                else
                {
                    gControl.MainView = null;
                }

                // The skin is applied before the per-element appearances.
                gControl.LookAndFeel.SkinName = pluginConfig.Skin.SkinName;
                // An unknown enum name in the config throws. The settings after it are not applied
                // and the error is logged.
                gControl.LookAndFeel.Style = (LookAndFeelStyle)Enum.Parse(typeof(LookAndFeelStyle), pluginConfig.Skin.Style);
                gControl.LookAndFeel.UseDefaultLookAndFeel = FuncHelper.getBool(pluginConfig.Skin.UseDefault);

                // The filter panel is always hidden, whatever the config says.
                gView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
                gView.Name = subView.Name;
                gView.FocusRectStyle = (DrawFocusRectStyle)Enum.Parse(typeof(DrawFocusRectStyle), subView.GridParam.FocusRectStyle);
                gView.OptionsBehavior.Editable = FuncHelper.getBool(subView.GridParam.Editable);
                gView.OptionsSelection.EnableAppearanceFocusedCell = FuncHelper.getBool(subView.GridParam.EnableAppearanceFocusedCell);
                gView.OptionsCustomization.AllowSort = FuncHelper.getBool(subView.GridParam.AllowSort);
                gView.OptionsCustomization.AllowColumnMoving = FuncHelper.getBool(subView.GridParam.AllowColumnMoving);
                gView.OptionsView.ColumnAutoWidth = FuncHelper.getBool(subView.GridParam.ColumnAutoWidth);
                gView.OptionsMenu.EnableColumnMenu = FuncHelper.getBool(subView.GridParam.EnableColumnMenu);
                // Each getColor or getNumber call falls back to its second argument for text it
                // cannot read, for example row height 25.
                gView.Appearance.FixedLine.BackColor = FuncHelper.getColor(subView.GridParam.FixedLineColor, Color.Black);
                gView.FixedLineWidth = FuncHelper.getNumber(subView.GridParam.FixedLineWidth, 1);
                gView.RowHeight = FuncHelper.getNumber(subView.GridParam.RowHeight, 25);
                gView.OptionsView.ShowGroupPanel = FuncHelper.getBool(subView.GridParam.ShowGroupPanel);
                gView.OptionsView.ShowIndicator = FuncHelper.getBool(subView.GridParam.ShowIndicator);

                gView.Appearance.Row.Font = FuncHelper.getFont(subView.ContentStyle.FontName, subView.ContentStyle.FontSize, Properties.Resources.FontSize, subView.ContentStyle.IsBold, subView.ContentStyle.IsItalic, subView.ContentStyle.IsStriteout, subView.ContentStyle.IsUnderline);
                gView.Appearance.Row.ForeColor = FuncHelper.getColor(subView.ContentStyle.ForeColor, Color.Black);
                gView.Appearance.Empty.BackColor = FuncHelper.getColor(subView.ContentStyle.BackColor, Color.White);
                gView.Appearance.Empty.BackColor2 = FuncHelper.getColor(subView.ContentStyle.BackColor2, Color.White);
                gView.Appearance.Empty.GradientMode = (LinearGradientMode)Enum.Parse(typeof(LinearGradientMode), subView.ContentStyle.GradientMode);

                gView.Appearance.HeaderPanel.Font = FuncHelper.getFont(subView.HeaderStyle.FontName, subView.HeaderStyle.FontSize, Properties.Resources.FontSize, subView.HeaderStyle.IsBold, subView.HeaderStyle.IsItalic, subView.HeaderStyle.IsStriteout, subView.HeaderStyle.IsUnderline);
                gView.Appearance.HeaderPanel.ForeColor = FuncHelper.getColor(subView.HeaderStyle.ForeColor, Color.Black);
                gView.Appearance.HeaderPanel.BackColor = FuncHelper.getColor(subView.HeaderStyle.BackColor, Color.White);
                gView.Appearance.HeaderPanel.BackColor2 = FuncHelper.getColor(subView.HeaderStyle.BackColor2, Color.White);
                gView.Appearance.HeaderPanel.GradientMode = (LinearGradientMode)Enum.Parse(typeof(LinearGradientMode), subView.HeaderStyle.GradientMode);

                gView.OptionsView.ShowFooter = FuncHelper.getBool(subView.FooterPanel.ShowFooter);
                gView.Appearance.FooterPanel.Font = FuncHelper.getFont(subView.FooterPanel.FontName, subView.FooterPanel.FontSize, Properties.Resources.FontSize, "False", "False", "False", "False");
                gView.Appearance.FooterPanel.ForeColor = FuncHelper.getColor(subView.FooterPanel.ForeColor, Color.Black);
                gView.Appearance.FooterPanel.BackColor = FuncHelper.getColor(subView.FooterPanel.BackColor, Color.White);
                gView.Appearance.FooterPanel.BackColor2 = FuncHelper.getColor(subView.FooterPanel.BackColor2, Color.White);
                gView.Appearance.FooterPanel.TextOptions.HAlignment = (HorzAlignment)Enum.Parse(typeof(HorzAlignment), subView.FooterPanel.HAlignment);
                gView.Appearance.FooterPanel.GradientMode = (LinearGradientMode)Enum.Parse(typeof(LinearGradientMode), subView.FooterPanel.GradientMode);

                // Odd and even row colours are always turned on. Only their colours come from the
                // config.
                gView.OptionsView.EnableAppearanceOddRow = true;
                gView.OptionsView.EnableAppearanceEvenRow = true;
                gView.Appearance.OddRow.BackColor = FuncHelper.getColor(subView.Other.OddRowColor, Color.White);
                gView.Appearance.EvenRow.BackColor = FuncHelper.getColor(subView.Other.EvenRowColor, Color.Gray);

                // When grid lines are off they are drawn transparent.
                Color gridLineColor = FuncHelper.getBool(subView.Other.ShowGridLine) ? FuncHelper.getColor(subView.Other.GridLineColor, Color.Blue) : Color.Transparent;
                gView.Appearance.VertLine.BackColor = gridLineColor;
                gView.Appearance.HorzLine.BackColor = gridLineColor;

                gView.Appearance.FocusedRow.Font = FuncHelper.getFont(subView.RowSelectedStyle.FontName, subView.RowSelectedStyle.FontSize, Properties.Resources.FontSize, "False", "False", "False", "False");
                gView.Appearance.FocusedRow.GradientMode = (LinearGradientMode)Enum.Parse(typeof(LinearGradientMode), subView.RowSelectedStyle.GradientMode);
                gView.Appearance.FocusedRow.ForeColor = FuncHelper.getColor(subView.RowSelectedStyle.ForeColor, Color.Black);
                gView.Appearance.FocusedRow.BackColor = FuncHelper.getColor(subView.RowSelectedStyle.BackColor, Color.White);
                gView.Appearance.FocusedRow.BackColor2 = FuncHelper.getColor(subView.RowSelectedStyle.BackColor2, Color.White);

                gView.Appearance.HideSelectionRow.BackColor = FuncHelper.getColor(subView.RowHideSelectedStyle.BackColor, Color.White);
                gView.Appearance.HideSelectionRow.ForeColor = FuncHelper.getColor(subView.RowHideSelectedStyle.ForeColor, Color.Black);
            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.Error, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Builds a fresh data table from the configured columns and binds it to the grid. All
        /// existing rows are dropped.
        /// </summary>
        public void reg_DataTable()
        {
            // Columns are cleared first so the new data source rebuilds them from the new table.
            gridView.Columns.Clear();
            lock (dtSource)
            {
                // dicSource is cleared together with the table, so the two stay in step with no
                // rows.
                dicSource.Clear();
                dtSource = new DataTable();
                foreach (Column column in PlugInConfig.SubGridView.Columns)
                {
                    // DataType must name a type in System, e.g. "Double" gives System.Double. The
                    // DisplayText handler also depends on the column type being Double or String.
                    dtSource.Columns.Add(column.Name, Type.GetType("System." + column.DataType));
                }
                // These two hidden columns must stay last and in this order, to match the entries
                // QueueComputeWarning appends.
                dtSource.Columns.Add("AlarmStr", typeof(object));
                dtSource.Columns.Add("ID", typeof(string));
                // Assigning the data source makes the view create one column per table column, and
                // set_GridColumn styles them afterwards.
                gridControl.DataSource = dtSource;
            }
        }

        /// <summary>
        /// Styles the view columns created from dtSource, using each column's settings from the
        /// config.
        /// </summary>
        public void set_GridColumn()
        {
            try
            {
                // The loop works on a copy of the column settings.
                SubGridView subView = PlugInConfig.SubGridView.Copy();
                foreach (Column column in subView.Columns)
                {
                    // A configured column missing from the view makes this lookup null and throws.
                    // The catch logs it, and the remaining columns keep default settings.
                    GridColumn gridColumn = gridView.Columns[column.Name];
                    gridColumn.OptionsFilter.FilterPopupMode = FilterPopupMode.CheckedList;
                    gridColumn.Name = column.Name;
                    gridColumn.Caption = column.DisplayName;
                    gridColumn.Width = FuncHelper.getNumber(column.Width, 80);
                    gridColumn.AppearanceCell.TextOptions.HAlignment = (HorzAlignment)Enum.Parse(typeof(HorzAlignment), column.Alignment);
                    gridColumn.AppearanceHeader.TextOptions.HAlignment = (HorzAlignment)Enum.Parse(typeof(HorzAlignment), column.Alignment);
                    gridColumn.Fixed = (FixedStyle)Enum.Parse(typeof(FixedStyle), column.Fixed);
                    // VisibleIndex is applied first, then Visible. A hidden column ends up hidden
                    // whatever index it was given.
                    gridColumn.VisibleIndex = FuncHelper.getNumber(column.ShowIndex, 0);
                    gridColumn.Visible = FuncHelper.getBool(column.IsShow);
                    foreach (ColumnSummary summary in column.Summarys)
                    {
                        // Summaries are added from the config on each rebuild. The old grid
                        // columns were cleared in reg_DataTable.
                        gridColumn.Summary.Add((SummaryItemType)Enum.Parse(typeof(SummaryItemType), summary.Summary), column.Name, summary.SummaryFormat);
                    }
                }

                // AlarmStr and ID are internal and always hidden.
                gridView.Columns["AlarmStr"].Name = "AlarmStr";
                gridView.Columns["AlarmStr"].Visible = false;
                gridView.Columns["ID"].Name = "ID";
                gridView.Columns["ID"].Visible = false;
            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.Error, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// The string uses the grid's filter syntax. An empty string removes the filter.
        /// </summary>
        public void set_Filter(string filter)
        {
            gridView.ActiveFilterString = filter;
        }

        /// <summary>
        /// Fills a config with the standard position columns, used when no config file exists yet.
        /// </summary>
        public void set_DefaultColumn(PlugInConfig pluginConfig)
        {
            ColumnSummary countSummary = new ColumnSummary { Summary = "Count", SummaryFormat = "N  {0}" };
            // sumSummary is one object shared by several columns' summary lists.
            ColumnSummary sumSummary = new ColumnSummary { Summary = "Sum", SummaryFormat = "Σ  {0:N2}" };

            // Default layout: helper columns are hidden with ShowIndex "-1", and the rest are
            // shown in the order given.
            pluginConfig.SubGridView.Columns = new List<Column>
            {
                new Column { Name = "daysRemainDeliveryDate", DisplayName = "距离交割日天数", ShowIndex = "-1", IsShow = "False", DataType = "Double" },
                new Column { Name = "daysRemainDeliveryMonth", DisplayName = "距离交割月天数", ShowIndex = "-1", IsShow = "False", DataType = "Double" },
                new Column { Name = "FundValue", DisplayName = "合约价值", ShowIndex = "-1", IsShow = "False", DataType = "Double" },
                new Column { Name = "ExchangeMargin", DisplayName = "交易所保证金", ShowIndex = "-1", IsShow = "False", DataType = "Double" },
                new Column { Name = "PositionScale", DisplayName = "持仓占比(%)", ShowIndex = "-1", IsShow = "False", DataType = "Double" },
                new Column { Name = "PositionOf", DisplayName = "持仓价值占比(%)", ShowIndex = "-1", IsShow = "False", DataType = "Double" },
                new Column { Name = "Netting", DisplayName = "轧差", ShowIndex = "-1", IsShow = "False", DataType = "Double" },
                new Column { Name = "OutNetting", DisplayName = "非轧差", ShowIndex = "-1", IsShow = "False", DataType = "Double" },
                new Column { Name = "Alarm", DisplayName = "报警", ShowIndex = "-1", IsShow = "False", DataType = "String" },
                new Column { Name = "AccountID", DisplayName = "账户", ShowIndex = "0", Alignment = "Near", Fixed = "Left", Width = "80", DataType = "String", Summarys = new List<ColumnSummary> { countSummary } },
                new Column { Name = "AccountName", DisplayName = "账户名称", ShowIndex = "1", Alignment = "Near", Fixed = "Left", Width = "83", DataType = "String" },
                new Column { Name = "ProductID", DisplayName = "品种", ShowIndex = "2", Alignment = "Near", Fixed = "None", Width = "48", DataType = "String" },
                new Column { Name = "InstrumentID", DisplayName = "合约", ShowIndex = "3", Alignment = "Near", Fixed = "None", Width = "80", DataType = "String" },
                new Column { Name = "Direction", DisplayName = "买卖", ShowIndex = "4", Alignment = "Near", Fixed = "None", Width = "61", DataType = "String" },
                new Column { Name = "TotalVolume", DisplayName = "总持仓", ShowIndex = "5", Alignment = "Far", Fixed = "None", Width = "68", DataType = "Double", Summarys = new List<ColumnSummary> { sumSummary } },
                new Column { Name = "TodayVolume", DisplayName = "今持仓", ShowIndex = "6", Alignment = "Far", Fixed = "None", Width = "80", DataType = "Double", Summarys = new List<ColumnSummary> { sumSummary } },
                new Column { Name = "CloseNum", DisplayName = "可平量", ShowIndex = "7", Alignment = "Far", Fixed = "None", Width = "80", DataType = "Double", Summarys = new List<ColumnSummary> { sumSummary } },
                new Column { Name = "PositionProfitByDate", DisplayName = "持仓盈亏", ShowIndex = "8", Alignment = "Far", Fixed = "None", Width = "115", DataType = "Double", Summarys = new List<ColumnSummary> { sumSummary } },
                new Column { Name = "Margin", DisplayName = "保证金", ShowIndex = "9", Alignment = "Far", Fixed = "None", Width = "94", DataType = "Double", Summarys = new List<ColumnSummary> { sumSummary } },
                new Column { Name = "TotalProfitByDate", DisplayName = "总盈亏", ShowIndex = "10", Alignment = "Far", Fixed = "None", Width = "117", DataType = "Double", Summarys = new List<ColumnSummary> { sumSummary } },
                new Column { Name = "AvgPrice", DisplayName = "持仓均价", ShowIndex = "11", Alignment = "Far", Fixed = "None", Width = "89", DataType = "Double" },
                new Column { Name = "OpenAvgPrice", DisplayName = "开仓均价", ShowIndex = "12", Alignment = "Far", Fixed = "None", Width = "89", DataType = "Double" },
                new Column { Name = "LastPrice", DisplayName = "最新价", ShowIndex = "13", Alignment = "Far", Fixed = "None", Width = "80", DataType = "Double" },
                new Column { Name = "LastSettlementPrice", DisplayName = "昨日结算价", ShowIndex = "14", Alignment = "Far", Fixed = "None", Width = "80", DataType = "Double" },
                new Column { Name = "ExchangeID", DisplayName = "交易所", ShowIndex = "15", Alignment = "Near", Fixed = "None", Width = "80", DataType = "String" },
                new Column { Name = "HedgeFlag", DisplayName = "投保", ShowIndex = "16", Alignment = "Near", Fixed = "None", Width = "80", DataType = "String" }
            };
        }

        /// <summary>
        /// Writes the current rows to a CSV file named "Positions_" plus a time stamp. It runs
        /// later on the UI thread, so the method returns before the file exists.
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
                    {
                        // Copy duplicates the table's structure and rows, so the export does not
                        // change the live grid.
                        dt = dtSource.Copy();
                    }
                    // The config is copied so renaming export columns to display names does not
                    // change the live settings.
                    lock (PlugInConfig)
                    {
                        // PlugInConfig is used as its own lock object while it is copied.
                        config = PlugInConfig.Copy();
                    }

                    // Internal columns are left out of the export.
                    if (dt.Columns.Contains("ID"))
                    {
                        dt.Columns.Remove("ID");
                    }
                    if (dt.Columns.Contains("AlarmStr"))
                    {
                        dt.Columns.Remove("AlarmStr");
                    }
                    if (dt.Columns.Contains("Alarm"))
                    {
                        dt.Columns.Remove("Alarm");
                    }

                    config.SubGridView.Columns.ForEach(column =>
                    {
                        if (dt.Columns.Contains(column.Name))
                        {
                            DataColumn dataColumn = dt.Columns[column.Name];
                            // Columns are renamed to their display names, so the file carries the
                            // captions.
                            dataColumn.ColumnName = column.DisplayName;
                            // Columns with ShowIndex "-1" are moved to the end in config order.
                            if (column.ShowIndex == "-1")
                            {
                                // Example: with Netting and Alarm hidden, Netting moves to the
                                // last position after the visible columns. Alarm was already
                                // removed.
                                dataColumn.SetOrdinal(dt.Columns.Count - 1);
                            }
                        }
                    });

                    // The file name is "Positions_" followed by the yy_MM_ddHHmmss stamp, written
                    // into path.
                    FuncHelper.ExportToSvc(dt, path, string.Format("{0}_{1}", "Positions", DateTime.Now.ToString("yy_MM_ddHHmmss")));
                }
                catch (Exception ex)
                {
                    CallBack.KNLogsWrite(LogEnum.Error, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                }
            }));
        }

        #endregion
    }
}
