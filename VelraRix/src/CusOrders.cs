/*
 * Shows live order details in a grid that the user can configure, as a plug-in for a host that
 * pushes messages and supplies logging, rights and settings through CallBack. Each order detail
 * from PushData is stored by order key in DataBufferApi. A background thread takes that buffer
 * every 10 ms and turns each order into a column-name-to-value dictionary in QueueComputeWarning.
 * A second thread moves those dictionaries into dtSource on the UI thread, updating rows already
 * indexed in dicSource or inserting new ones at the top. Column layout, formulas, alarms and
 * styling come from PlugInConfig, which Initialize(ICallBackBase) loads or creates as an XML file,
 * applies to the grid and saves again whenever grid events or menu dialogs change it. uiEvent ties
 * mouse input to the second thread, and both threads use CallBack and PlugInConfig, which
 * Initialize sets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LorsaTra;
using LorsaTra.Module.Grid;
using LorsaTra.Module.Grid.ConfigForm;
using BralezaIPlugIn;
using IFactory = BralezaIPlugIn.IFactory;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using LorsaTra.Trade;
using KNMessage = LorsaTra.Trade.KNMessage;

namespace VelraRix
{
    /// <summary>
    /// The host drives this control through IPlugIn: Initialize, Subscription, PushData and
    /// UnInitialize, with MainControl returning the control itself.
    /// </summary>
    public class CusOrders : UserControl, IPlate, IPlugIn
    {
        /// <summary>
        /// Set only by Initialize(ICallBackBase) through an 'as' cast, so it stays null until then.
        /// Of the logging paths, only PushData checks it for null before use.
        /// </summary>
        IFactory.IOrderCallBack CallBack;
        /// <summary>
        /// Column whose checked-list filter popup was opened most recently. CusFunds_MouseDown
        /// passes it to the custom filter dialog.
        /// </summary>
        GridColumn CheckedColumn;

        private IContainer components;
        private DevExpress.XtraGrid.GridControl gridControl;
        /// <summary>
        /// The designer's view. set_Grid replaces it as MainView with the gridView field, and every
        /// grid event handler is attached to that field.
        /// </summary>
        private GridView gridView1;
        /// <summary>
        /// Attached to gridControl in InitializeComponent with HTML text enabled, so alarm tooltips
        /// can carry color tags.
        /// </summary>
        private ToolTipController tpMsg;

        /// <summary>
        /// gridView数据源
        /// </summary>
        DataTable dtSource = new DataTable();

        /// <summary>
        /// key为ID
        /// </summary>
        Dictionary<string, DataRow> dicSource = new Dictionary<string, DataRow>();


        /// <summary>
        /// Drives the DataTable schema, the grid columns and the per-order value computation.
        /// Initialize replaces the whole object when the XML file exists, and miStyle_Click can
        /// replace it too.
        /// </summary>
        public PlugInConfig PlugInConfig = new PlugInConfig();

        /// <summary>
        /// 视图设置
        /// </summary>
        private GridView gridView = new GridView();

        //账户界面指标
        public Dictionary<string, CThostFtdcInvestorField> Investors = new Dictionary<string, CThostFtdcInvestorField>();


        //TC-监控
        /// <summary>
        /// api数据缓存
        /// </summary>
        public Dictionary<string, CThostFtdcOrderDetailField> DataBufferApi = new Dictionary<string, CThostFtdcOrderDetailField>();


        /// <summary>
        /// 计算好的初始数据
        /// </summary>
        public List<object> DataBufferComputeWarning = new List<object>();

        /// <summary>
        /// 交易所时间
        /// </summary>
        public Dictionary<string, TimeSpan> ExchangeTimeValue = new Dictionary<string, TimeSpan>();


        /// <summary>
        /// 账户刷新时触发指标计算
        /// </summary>
        public Dictionary<string, bool> AccountBackIsAlarm = new Dictionary<string, bool>();

        /// <summary>
        /// 列公式列表
        /// </summary>
        private Dictionary<string, string> formulas = new Dictionary<string, string>();

        /// <summary>
        /// Header button added to the host's dock panel. Its Tag "CancelOrder" is what
        /// dp_CustomButtonClick matches. The field also serves as the lock object for both places
        /// that change the button.
        /// </summary>
        CustomHeaderButton chb_Order_Revoke = new CustomHeaderButton();

        /// <summary>
        /// 界面重置信号
        /// </summary>
        public AutoResetEvent uiEvent = new AutoResetEvent(true);

        /// <summary>
        /// Only builds the designer controls and fills the parent. Configuration, data table and
        /// subscriptions wait for Initialize(ICallBackBase).
        /// </summary>
        public CusOrders()
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;
        }


        /// <summary>
        /// Load handler wired in InitializeComponent. It attaches the grid event handlers and
        /// starts the two loops of the data pipeline as background threads, so neither keeps the
        /// process alive when the host exits.
        /// </summary>
        private void CusFunds_Load(object sender, EventArgs e)
        {
            try
            {
                // Handlers go on the gridView field, not the designer view, because set_Grid makes
                // that field the MainView.
                this.gridView.ColumnPositionChanged += gridview_ColumnPositionChanged;
                this.gridView.ColumnWidthChanged += gridview_ColumnWidthChanged;
                this.gridView.CustomDrawCell += gridview_CustomDrawCell;
                this.gridView.CustomColumnDisplayText += gridView_CustomColumnDisplayText;
                this.gridView.CustomSummaryExists += gridView_CustomSummaryExists;
                // Mouse down and up toggle uiEvent, which gates the batch writer thread.
                this.gridControl.MouseDown += gridControl_MouseDown;
                this.gridControl.MouseUp += gridControl_MouseUp;
                this.gridView.LostFocus += gridView_LostFocus;
                this.gridView.ShowFilterPopupCheckedListBox += gridView_ShowFilterPopupCheckedListBox;
                this.DoubleBuffered = true;
                #region 数据界面刷新线程
                // Stage one. Every 10 ms this loop takes all pending order details, clearing
                // DataBufferApi under its lock. PushData can keep adding while this loop computes
                // row values outside the lock.
                System.Action uiThread = () =>
                {
                    while (true)
                    {
                        try
                        {
                            CThostFtdcOrderDetailField[] checkBufferResult = null;
                            lock (DataBufferApi)
                            {
                                if (DataBufferApi.Count > 0)
                                {
                                    // The array is sized while the lock is still held, so its
                                    // length matches the values copied into it.
                                    checkBufferResult = new CThostFtdcOrderDetailField[DataBufferApi.Count()];
                                    DataBufferApi.Values.ToList().CopyTo(checkBufferResult);
                                    // Because PushData overwrites by key, an order pushed several
                                    // times between two passes is computed once, with its latest
                                    // detail.
                                    DataBufferApi.Clear();
                                }
                            }

                            //以5毫秒频率按顺序计算处理数据

                            if (checkBufferResult != null)
                            {

                                foreach (CThostFtdcOrderDetailField detail in checkBufferResult)
                                {
                                    object bufferData = detail as object;
                                    // Each detail becomes one row dictionary in
                                    // DataBufferComputeWarning. Errors inside QueueComputeWarning
                                    // are caught there, so one bad order does not stop the rest of
                                    // the snapshot.
                                    QueueComputeWarning(bufferData);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // An exception here, such as from the snapshot copy, is logged and the
                            // loop carries on after the sleep.
                            CallBack.KNLogsWrite(LogEnum.ERROR, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                        }
                        Thread.Sleep(10);
                    }
                };
                var uiThreadTask = new Thread(uiThread.Invoke);
                uiThreadTask.IsBackground = true;
                uiThreadTask.Start();

                #endregion

                #region 控制批量刷新
                // Stage two. This loop takes every row dictionary computed so far and writes it
                // into dtSource on the UI thread, wrapped in BeginDataUpdate/EndDataUpdate so the
                // view recalculates once per batch.
                System.Action uiThread4 = () =>
                {
                    while (true)
                    {
                        try
                        {
                            // WaitOne blocks while a mouse button is held on the grid, because
                            // gridControl_MouseDown resets uiEvent. An AutoResetEvent resets
                            // itself when it releases a waiter, so the immediate Set is what keeps
                            // the gate open for the next pass.
                            uiEvent.WaitOne();
                            uiEvent.Set();
                            object[] bufferData = null;
                            lock (DataBufferComputeWarning)
                            {
                                // Dictionaries are taken only once the grid handle exists. Until
                                // then they stay in the list, because Invoke needs a created
                                // handle.
                                if (DataBufferComputeWarning.Count() > 0 && this.gridControl.IsHandleCreated)
                                {
                                    bufferData = new object[DataBufferComputeWarning.Count()];
                                    DataBufferComputeWarning.CopyTo(bufferData);
                                    DataBufferComputeWarning.Clear();
                                }
                            }
                            //以5毫秒频率按顺序计算处理数据

                            if (this.gridControl.IsHandleCreated && bufferData != null)
                            {
                                // Read on the UI thread inside the invoked delegates. It is the
                                // width a row dictionary must match to be written.
                                int columnCount = 0;
                                // Above 1000 rows, BeginDataUpdate, the row writes and
                                // EndDataUpdate go to the UI thread as three separate calls.
                                // Smaller batches are applied entirely on the UI thread.
                                if (bufferData.Count() > 1000)  //批量渲染
                                {
                                    // First of three synchronous Invoke calls. It captures the
                                    // column count and opens the data update before the rows are
                                    // written.
                                    Action uiA = () =>
                                    {
                                        columnCount = this.gridView.Columns.Count;
                                        this.gridView.BeginDataUpdate();
                                    };
                                    this.Invoke(uiA);
                                    try
                                    {
                                        // Invoke is synchronous, so EndDataUpdate in the finally
                                        // block cannot run before the writes finish.
                                        this.Invoke((Action)(() =>
                                        {
                                        DataRow dr;
                                        // dicSource guards dtSource as well. reg_DataTable
                                        // replaces the table and clears the map under this lock,
                                        // and PushTypeData and SaveDataTo read the table under it.
                                        lock (dicSource)
                                        {
                                            foreach (Dictionary<string, object> dic in bufferData)
                                            {
                                                // A dictionary is written only when its entry count
                                                // equals the grid's column count. That count is one
                                                // entry per configured column plus the five hidden
                                                // ones (ID, OrderType, SessionID, OrderRef,
                                                // FrontID). Dictionaries built for an earlier column
                                                // layout fail the test and are skipped.
                                                if (dic.Count == columnCount)
                                                {
                                                    // Existing orders are found by the same key
                                                    // QueueComputeWarning stores under "ID".
                                                    if (dicSource.TryGetValue(dic["ID"].ToString(), out dr))
                                                    {
                                                        // ItemArray is assigned by position. The
                                                        // dictionary's enumeration order must therefore
                                                        // follow dtSource's column order: configured columns
                                                        // in SubGridView order, then ID, OrderType,
                                                        // SessionID, OrderRef and FrontID, the order in
                                                        // which reg_DataTable adds them.
                                                        dr.ItemArray = dic.Values.ToArray();
                                                    }
                                                    else
                                                    {
                                                        // A new order is inserted at index 0, so it comes
                                                        // first in the table's own order, and its key is
                                                        // added to dicSource for later updates.
                                                        dr = dtSource.NewRow();
                                                        dr.ItemArray = dic.Values.ToArray();
                                                        dtSource.Rows.InsertAt(dr, 0);
                                                        dicSource.Add(dic["ID"].ToString(), dr);
                                                    }
                                                }
                                            }
                                        }
                                        }));
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failure while writing is logged here. The finally
                                        // block still closes the data update.
                                        CallBack.KNLogsWrite(LogEnum.ERROR, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                                    }
                                    finally
                                    {
                                        // Runs even when the row writes failed, so the view is not
                                        // left in its BeginDataUpdate state.
                                        Action ui2 = () =>
                                        {
                                            this.gridView.EndDataUpdate();
                                        };
                                        this.Invoke(ui2);
                                    }
                                }
                                else
                                {
                                    // For batches of 1000 dictionaries or fewer, the count, the
                                    // data update and the row writes all run in one Invoke.
                                    Action uiA = () =>
                                    {
                                        DataRow dr;
                                        columnCount = this.gridView.Columns.Count;
                                        this.gridView.BeginDataUpdate();
                                        lock (dicSource)
                                        {
                                            foreach (Dictionary<string, object> dic in bufferData)
                                            {
                                                if (dic.Count == columnCount)
                                                {
                                                    if (dicSource.TryGetValue(dic["ID"].ToString(), out dr))
                                                    {
                                                        dr.ItemArray = dic.Values.ToArray();
                                                    }
                                                    else
                                                    {
                                                        dr = dtSource.NewRow();
                                                        dr.ItemArray = dic.Values.ToArray();
                                                        dtSource.Rows.InsertAt(dr, 0);
                                                        dicSource.Add(dic["ID"].ToString(), dr);
                                                    }
                                                }
                                            }
                                        }
                                        // Closes the update in the same delegate. An exception
                                        // before this line leaves the batch open and reaches the
                                        // outer catch.
                                        this.gridView.EndDataUpdate();
                                    };
                                    this.Invoke(uiA);
                                }
                            }

                        }
                        catch (Exception ex) {
                            CallBack.KNLogsWrite(LogEnum.ERROR, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                        }
                        // A 1 ms pause between passes. Dictionaries keep collecting in
                        // DataBufferComputeWarning between them.
                        Thread.Sleep(1);
                    }
                };
                var uiThreadTask4 = new Thread(uiThread4.Invoke);
                uiThreadTask4.IsBackground = true;
                uiThreadTask4.Start();
                #endregion
            }
            catch (Exception ex)
            {
                // Catches failures while attaching handlers or starting threads. Logging through
                // CallBack assumes Initialize(ICallBackBase) has already run.
                CallBack.KNLogsWrite(LogEnum.ERROR, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Inserts a "(自定义)" item into a column's checked-list filter popup and records the column.
        /// When the popup opens, its list box is found so that a click on that list's item 1 can
        /// open the custom filter dialog instead.
        /// </summary>
        void gridView_ShowFilterPopupCheckedListBox(object sender, FilterPopupCheckedListBoxEventArgs e)
        {
            CheckedColumn = e.Column;
            e.CheckedComboBox.PopupFormMinSize = new Size(250, 160); // Regulates the popup window size

            // BeginUpdate is paired with EndUpdate in the finally block, so the popup list
            // repaints once after the insert, even if the insert fails.
            e.CheckedComboBox.BeginUpdate();
            try
            {
                DevExpress.XtraEditors.Controls.CheckedListBoxItem CheckAll;
                CheckAll = new DevExpress.XtraEditors.Controls.CheckedListBoxItem("(自定义)");
                e.CheckedComboBox.Items.Insert(0, CheckAll);

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            finally
            {
                e.CheckedComboBox.EndUpdate();
            }

            // The list box exists only inside the popup form, so it is reached from the Popup
            // event rather than here.
            e.CheckedComboBox.Popup += CheckedComboBox_Popup;
        }
        /// <summary>
        /// The popup window is cast to the grid's checked-filter container form, and its controls
        /// are searched for the list box.
        /// </summary>
        void CheckedComboBox_Popup(object sender, EventArgs e)
        {
            DevExpress.XtraGrid.Views.Base.CheckedColumnFilterPopup.FilterCheckedPopupContainerForm form =
                   (sender as DevExpress.Utils.Win.IPopupControl).PopupWindow as DevExpress.XtraGrid.Views.Base.CheckedColumnFilterPopup.FilterCheckedPopupContainerForm;
            SubscribeToEvent(form);
        }
        /// <summary>
        /// Searches the control tree depth-first. Finding a CheckedListBoxControl ends the scan of
        /// that container, and the handler is removed before it is added so repeated popups leave
        /// one subscription per list box.
        /// </summary>
        private void SubscribeToEvent(Control control)
        {
            foreach (Control ctrl in control.Controls)
            {
                if (ctrl is DevExpress.XtraEditors.CheckedListBoxControl)
                {
                    (ctrl as DevExpress.XtraEditors.CheckedListBoxControl).MouseDown -= CusFunds_MouseDown;
                    (ctrl as DevExpress.XtraEditors.CheckedListBoxControl).MouseDown += CusFunds_MouseDown;
                    return;
                }
                SubscribeToEvent(ctrl);
            }
        }
        /// <summary>
        /// A press inside the rectangle of list item 1 opens the grid's custom filter dialog for
        /// CheckedColumn. The item is then unchecked so it is not applied as a filter value.
        /// </summary>
        private void CusFunds_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (sender is DevExpress.XtraEditors.CheckedListBoxControl)
            {
                if ((sender as DevExpress.XtraEditors.CheckedListBoxControl).GetItemRectangle(1).Contains(e.Location))
                {
                    gridView.ShowCustomFilterDialog(CheckedColumn);
                    (sender as DevExpress.XtraEditors.CheckedListBoxControl).Items[1].CheckState = System.Windows.Forms.CheckState.Unchecked;
                }
            }
        }

        /// <summary>
        /// Raised when the grid checks for custom summaries. It is used as a point to copy the
        /// current column summaries into PlugInConfig.
        /// </summary>
        void gridView_CustomSummaryExists(object sender, DevExpress.Data.CustomSummaryExistEventArgs e)
        {
            SaveSummary();
        }
        /// <summary>
        /// Closes the gate, so the batch writer waits while the user presses on the grid and rows
        /// do not shift under a click or a drag.
        /// </summary>
        void gridControl_MouseDown(object sender, MouseEventArgs e)
        {
            uiEvent.Reset();
        }

        /// <summary>
        /// Reopens the gate on release so buffered rows are written again.
        /// </summary>
        void gridControl_MouseUp(object sender, MouseEventArgs e)
        {
            uiEvent.Set();
        }

        /// <summary>
        /// Also reopens the gate on focus loss, so a press that ends outside the grid does not
        /// leave updates paused.
        /// </summary>
        void gridView_LostFocus(object sender, EventArgs e)
        {
            uiEvent.Set();
        }


        /// <summary>
        /// Handles the header button tagged "CancelOrder". The focused order is cancelled only when
        /// its OrderStatus text is one of the four names for not-yet-finished orders (no trade or
        /// partly traded, queueing or not). Account, OrderSysID and exchange go to
        /// CallBack.ReqCancelOrderAction. Any other status shows an error box, and nothing is sent.
        /// </summary>
        void dp_CustomButtonClick(object sender, DevExpress.XtraBars.Docking2010.ButtonEventArgs e)
        {
            if (e.Button.Properties.Tag.ToString() == "CancelOrder")
            {
                // A negative handle means no data row is focused (no rows, or a group row), so
                // there is nothing to cancel.
                if (this.gridView.FocusedRowHandle < 0)
                {
                    return;
                }
                // The AccountID, OrderSysID and ExchangeID cells read next must be present in the
                // grid for the request to be built.
                string orderStatus = this.gridView.GetFocusedRowCellValue("OrderStatus").ToString();
                if (orderStatus == "NoTradeNotQueueing" ||
                    orderStatus == "NoTradeQueueing" ||
                    orderStatus == "PartTradedNotQueueing" ||
                    orderStatus == "PartTradedQueueing")
                {
                    string userID = this.gridView.GetFocusedRowCellValue("AccountID").ToString();
                    string orderSysID = this.gridView.GetFocusedRowCellValue("OrderSysID").ToString();
                    string exchangeID = this.gridView.GetFocusedRowCellValue("ExchangeID").ToString();
                    CallBack.ReqCancelOrderAction(userID, orderSysID, exchangeID);
                    MessageBox.Show("已发送撤单命令！",
                                    "系统提示",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("报单状态无法撤单！",
                                    "系统提示",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                }

            }
        }

        /// <summary>
        /// Colors a cell by the highest level among the row's AlarmStr alarms aimed at this column.
        /// Levels 1 to 4 map to green, yellow, orange and red. For example, alarms of levels 2 and
        /// 4 on one column give red. A row without an AlarmStr dictionary, or with an empty one,
        /// keeps its normal style.
        /// </summary>
        void gridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            Dictionary<string, AlarmInfo> dicAlarm = null;
            if (this.gridView.GetRowCellValue(e.RowHandle, "AlarmStr") is Dictionary<string, AlarmInfo>)
            {
                dicAlarm = this.gridView.GetRowCellValue(e.RowHandle, "AlarmStr") as Dictionary<string, AlarmInfo>;
                if (dicAlarm.Count <= 0) return;
            }
            else
            {
                return;
            }
            // Alarms are matched to the cell by comparing A_Column with the column's Name.
            List<AlarmInfo> alarms = dicAlarm.Values.Where(i => i.A_Column == e.Column.Name).ToList();
            if (alarms.Count > 0)
            {
                // A_Level is converted to a number here. A value that does not convert throws out
                // of this handler.
                int maxLevel = alarms.Max(i => Convert.ToInt32(i.A_Level));
                if (maxLevel > 0)
                {
                    switch (maxLevel)
                    {
                        case 1:     //绿色
                            e.Appearance.BackColor = Color.Green;
                            break;
                        case 2:     //黄色
                            e.Appearance.BackColor = Color.Yellow;
                            break;
                        case 3:     //橙色
                            e.Appearance.BackColor = Color.Orange;
                            break;
                        case 4:     //红色
                            e.Appearance.BackColor = Color.Red;
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Changes only the displayed text. The cell values stay numeric for sorting, filtering and
        /// summaries. NaN and infinite doubles show the Grid_Default_Value resource;
        /// QueueComputeWarning stores NegativeInfinity for a formula it cannot compute. Any
        /// exception in formatting is written to the console and the default text stays.
        /// </summary>
        void gridView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            try
            {
                if (e != null)
                {
                    // The column type is compared by full type name, so only System.Double and
                    // System.String columns are reformatted.
                    if (e.Column.ColumnType.FullName.ToLower() == "system.double")
                    {
                        if (double.IsInfinity(Convert.ToDouble(e.Value)) || double.IsNaN(Convert.ToDouble(e.Value)))
                        {
                            e.DisplayText = Properties.Resources.Grid_Default_Value;
                        }
                        else
                        {
                            // Volumes and the default case use three decimals, prices four, and
                            // money fields two. For example, 1234.5 in an N3 column shows as
                            // 1,234.500 under a culture with comma grouping.
                            switch (e.Column.FieldName)
                            {
                                case "VolumeTotalOriginal":
                                    e.DisplayText = string.Format("{0:N3}", e.Value);
                                    break;
                                case "VolumeTraded":
                                    e.DisplayText = string.Format("{0:N3}", e.Value);
                                    break;
                                case "VolumeTotal":
                                    e.DisplayText = string.Format("{0:N3}", e.Value);
                                    break;
                                case "LimitPrice":
                                    // LimitPrice reads the hidden OrderType cell of the same row.
                                    // The cast requires that cell to hold a
                                    // TThostFtdcOrderPriceTypeType, which QueueComputeWarning
                                    // stores there.
                                    object obj = this.gridView.GetRowCellValue(e.RowHandle, "OrderType");
                                    TThostFtdcOrderPriceTypeType orderPriceType = (TThostFtdcOrderPriceTypeType)obj;
                                    if (orderPriceType == TThostFtdcOrderPriceTypeType.AnyPrice)
                                    {
                                        e.DisplayText = VelraRix.Properties.Resources.AnyPrice;
                                    }
                                    else
                                    {
                                        e.DisplayText = string.Format("{0:N4}", e.Value);
                                    }
                                    break;
                                case "TradeAvgPrice":
                                    e.DisplayText = string.Format("{0:N4}", e.Value);
                                    break;
                                case "ExchangeID":
                                    e.DisplayText = FuncHelper.get_ExchangeName(e.Value.ToString());
                                    break;
                                case "PriceDiffer":
                                case "FrozenCommission":
                                case "FrozenMargin":
                                    e.DisplayText = string.Format("{0:N2}", e.Value);
                                    break;
                                default:
                                    e.DisplayText = string.Format("{0:N3}", e.Value);
                                    break;
                            }
                        }
                    }
                    else if (e.Column.ColumnType.FullName.ToLower() == "system.string")
                    {
                        // String columns other than ExchangeID and OrderStatus keep their raw
                        // text. Those two are turned into display names by FuncHelper.
                        switch (e.Column.FieldName)
                        {
                            case "ExchangeID":
                                e.DisplayText = FuncHelper.get_ExchangeName(e.Value.ToString());
                                break;
                            case "OrderStatus":
                                e.DisplayText = FuncHelper.get_OrderState(e.Value.ToString());
                                break;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }
        #region 缓存数据处理
        /// <summary>
        /// 缓冲数据计算队列
        /// 时间列根据设定的字段数显示
        /// </summary>
        /// <param name="bufferData"></param>
        private void QueueComputeWarning(object bufferData)
        {
            try
            {
                // Turns one order detail into a dictionary that holds a value for each configured
                // column plus five hidden ones, then hands it to the batch writer. Any exception
                // drops this order until it is pushed again.
                CThostFtdcOrderDetailField field = (CThostFtdcOrderDetailField)bufferData;
                // Row key. FrontID and SessionID are joined with + before ToString, so when both
                // are numeric their sum is used. For example, FrontID 1 and SessionID 20 give
                // "21", followed by OrderRef and the hedge-flag text. PushData builds the key the
                // same way.
                string id = (field.OrderField.FrontID + field.OrderField.SessionID).ToString() + field.OrderField.OrderRef.ToString() + FuncHelper.get_HedgeFlag(field.OrderField.CombHedgeFlag);
                string insertTime = field.OrderField.InsertTime;
                // An empty or "00:00:00" insert time is replaced by the local clock minus that
                // exchange's TimeSpan from ExchangeTimeValue, with "CFFEX" used when the exchange
                // ID is empty. For example, 10:00:05 minus 5 s shows 10:00:00. An exchange missing
                // from the map throws and the order is skipped.
                if (field.OrderField.InsertTime == "" || field.OrderField.InsertTime == "00:00:00")
                {
                    DateTime dt = DateTime.Now;
                    TimeSpan PingTai = ExchangeTimeValue[field.OrderField.ExchangeID == "" ? "CFFEX" : field.OrderField.ExchangeID];
                    DateTime dt1 = dt.AddMilliseconds(-PingTai.TotalMilliseconds);
                    insertTime = dt1.ToString("HH:mm:ss");
                }
                string accountName;
                // Investors is locked because PushData updates it from the host's message path.
                lock (Investors)
                {
                    accountName = Investors.ContainsKey(field.OrderField.InvestorID) ? Investors[field.OrderField.InvestorID].InvestorName : "";
                }
                //方向数据
                Dictionary<string, object> dicDirection = new Dictionary<string, object>()
                {
                    {"FrontID",field.OrderField.FrontID},//前置编号
                    {"SessionID",field.OrderField.SessionID},//会话标识
                    {"OrderRef",field.OrderField.OrderRef},
                    {"UserID",field.OrderField.UserID},
                    {"AccountID",field.OrderField.InvestorID},//账户ID
                    {"AccountName",accountName},//账户名称
                    {"OrderSysID",field.OrderField.OrderSysID},//报单编号
                    {"InstrumentID",field.OrderField.InstrumentID},//合约代码
                    {"Direction",FuncHelper.get_BuyOrSell(field.OrderField.Direction.ToString())},//方向
                    {"CombOffsetFlag",FuncHelper.get_CombOffsetFlag(field.OrderField.CombOffsetFlag)},//开平标志
                    {"OrderStatus",field.OrderField.OrderStatus},//报单状态
                    {"LimitPrice",field.OrderField.LimitPrice},//委托价格
                    {"VolumeTotalOriginal",field.OrderField.VolumeTotalOriginal},//手数
                    {"VolumeTraded",field.OrderField.VolumeTraded},//已成交手
                    {"VolumeTotal",field.OrderField.VolumeTotal},//剩余手数
                    {"InsertTime",insertTime},//委托时间
                    {"StatusMsg",field.OrderField.StatusMsg},//报单提示信息
                    {"TradeAvgPrice",field.TradeAvgPrice},//成交均价
                    {"PriceDiffer",field.PriceDiffer},//滑点
                    {"ExchangeID",field.OrderField.ExchangeID},//交易所
                    {"HedgeFlag",FuncHelper.get_HedgeFlag(field.OrderField.CombHedgeFlag)},//投保
                    {"FrozenCommission",field.FrozenCommission},//冻结手续费
                    {"FrozenMargin",field.FrozenMargin},//冻结保证金
                    {"ProductID",field.ProductID},//品种
                    {"UserForceClose",FuncHelper.get_UserForceClose(field.OrderField.UserForceClose)},//强平标志
                };
                // Builds the row in configured column order. A type "0" column takes the
                // same-named field from dicDirection, or "" if there is none. A type "1" column
                // takes the per-user FieldValue of its ColumnValue, or 0. A type "2" column
                // evaluates a formula. A column of any other type gets no entry, and the resulting
                // count mismatch keeps the row from being written.
                Dictionary<string, object> dicValue = new Dictionary<string, object>();
                foreach (Column col in PlugInConfig.SubGridView.Columns)
                {
                    if (col.ColumnType.Equals("0"))
                    {
                        if (dicDirection.ContainsKey(col.Name))
                        {
                            dicValue.Add(col.Name, dicDirection[col.Name]);
                        }
                        else
                        {
                            dicValue.Add(col.Name, "");
                        }
                        continue;
                    }
                    else if (col.ColumnType.Equals("1"))
                    {
                        // ColumnValue is looked up by the order detail's UserID, so type "1"
                        // values are configured per user.
                        if (col.ColumnValue[field.UserID] != null)
                        {
                            dicValue.Add(col.Name, col.ColumnValue[field.UserID].FieldValue);
                        }
                        else
                        {
                            dicValue.Add(col.Name, 0);  //临时赋值
                        }
                        continue;
                    }
                    else if (col.ColumnType.Equals("2"))
                    {
                        var dicParam = new Dictionary<string, string>();
                        foreach (string param in col.ColumnValue.ParamList)
                        {
                            var tempKey = param.Substring(1, param.Length - 2);
                            var tempValue = "0";
                            if (dicDirection.ContainsKey(tempKey))
                            {
                                tempValue = Convert.ToDouble(dicDirection[tempKey]).ToString();
                            }
                            if (PlugInConfig.SubGridView[tempKey] != null && PlugInConfig.SubGridView[tempKey].ColumnValue[field.UserID] != null)
                            {
                                tempValue = Convert.ToDouble(PlugInConfig.SubGridView[tempKey].ColumnValue[field.UserID].FieldValue).ToString();
                            }
                            // A parameter that appears twice in a formula is substituted once.
                            if (!dicParam.ContainsKey(tempKey))
                            {
                                dicParam.Add(tempKey, tempValue);
                            }
                        }
                        //将DATASET 公式参数替换变量值作为一个新的公式
                        var formula = StrOperation.RepalceStr(col.ColumnValue.RepField, dicParam, '[', ']');
                        // With no parameters, the stored RepField is computed as it is. For
                        // example, RepField "[VolumeTraded]/[VolumeTotalOriginal]" with values 2
                        // and 5 becomes "2/5" and yields 0.4.
                        if (dicParam.Count == 0) formula = col.ColumnValue.RepField;
                        double value = 0;
                        // A formula that MathHelper cannot compute is stored as NegativeInfinity,
                        // which the display handler shows as the default text.
                        var result = MathHelper.Compute(formula, out value);
                        if (result)
                        {
                            dicValue.Add(col.Name, value);
                        }
                        else
                        {
                            dicValue.Add(col.Name, double.NegativeInfinity);
                        }
                    }
                }
                // The hidden values come last, in the same order reg_DataTable adds their columns,
                // because the writer assigns ItemArray by position.
                dicValue.Add("ID", id);
                dicValue.Add("OrderType", field.OrderField.OrderPriceType);
                dicValue.Add("SessionID", dicDirection["SessionID"]);
                dicValue.Add("OrderRef", dicDirection["OrderRef"]);
                dicValue.Add("FrontID", dicDirection["FrontID"]);
                // Shared with the batch writer thread, which copies and clears the list under the
                // same lock.
                lock (DataBufferComputeWarning)
                {
                    DataBufferComputeWarning.Add(dicValue);
                }
            }
            catch (Exception ex)
            {
                // Errors only go to the console. The order stays out of the grid until its next
                // push.
                Console.WriteLine(ex.ToString());
            }
        }
        #endregion

        #region 以下是处理方法
        /// <summary>
        /// 表格的数据显示位置变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void gridview_ColumnPositionChanged(object sender, EventArgs e)
        {
            // Copies each grid column's visibility and position back into the config, where
            // VisibleIndex -1 means hidden. Grid columns not in the config, such as the hidden ID
            // ones, are skipped because the config's indexer returns null for them. A hidden
            // column keeps ShowIndex "-1" until SortColumnIndex renumbers the list.
            for (int i = 0; i < this.gridView.Columns.Count; i++)
            {
                if (PlugInConfig.SubGridView[this.gridView.Columns[i].Name] != null)
                {
                    if (this.gridView.Columns[i].VisibleIndex == -1)
                    {
                        PlugInConfig.SubGridView[this.gridView.Columns[i].Name].IsShow = "False";
                    }
                    else
                    {
                        PlugInConfig.SubGridView[this.gridView.Columns[i].Name].IsShow = "True";
                    }
                    PlugInConfig.SubGridView[this.gridView.Columns[i].Name].ShowIndex = this.gridView.Columns[i].VisibleIndex.ToString();

                }
            }
        }


        /// <summary>
        /// 表格的列宽度变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void gridview_ColumnWidthChanged(object sender, ColumnEventArgs e)
        {
            // Widths are stored as strings, and set_GridColumn reads them back with a fallback of
            // 80.
            for (int i = 0; i < this.gridView.Columns.Count; i++)
            {
                if (PlugInConfig.SubGridView[this.gridView.Columns[i].Name] != null)
                {
                    PlugInConfig.SubGridView[this.gridView.Columns[i].Name].Width = this.gridView.Columns[i].Width.ToString();
                }
            }
        }



        /// <summary>
        /// An empty filter string removes every filter, so all rows show again.
        /// </summary>
        private void miThisAllData_Click(object sender, EventArgs e)
        {
            set_Filter("");
        }

        /// <summary>
        /// 选择列
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miColumn_Click(object sender, EventArgs e)
        {
            // Applies the column dialog's result. reg_DataTable discards all rows and dicSource,
            // so the grid stays empty until orders are pushed again. The subscription is then
            // requested again.
            try
            {
                FrmParam form = new FrmParam(this.Investors, this.PlugInConfig.SubGridView);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    PlugInConfig.SubGridView = form.subGridView;
                    SortColumnIndex();
                    reg_DataTable();
                    set_GridColumn();
                    // Cleared first because Dictionary.Add throws on a name that is already
                    // present.
                    formulas.Clear();
                    foreach (Column col in PlugInConfig.SubGridView.Columns)
                    {
                        if (col.ColumnType.Equals("2"))
                        {
                            formulas.Add(col.Name, col.ColumnValue.ComputeField);
                        }
                    }
                    // A second loop is needed because RepToValueParam receives the whole map, so
                    // every formula must be in the map before any column is expanded. The
                    // resulting RepField and ParamList are what QueueComputeWarning evaluates for
                    // each order.
                    foreach (Column col in PlugInConfig.SubGridView.Columns)
                    {
                        if (col.ColumnType.Equals("2"))
                        {
                            col.ColumnValue.RepField = StrOperation.RepToValueParam(col.ColumnValue.ComputeField, formulas, '[', ']');
                            col.ColumnValue.ParamList = StrOperation.FindParam(col.ColumnValue.RepField);
                        }
                    }
                    // The config is saved under ConfigPath with the plug-in name, the same file
                    // Initialize reads at startup.
                    XmlHelper.XmlSerializeToFile(this.PlugInConfig, Properties.Resources.ConfigPath + "\\" + Properties.Resources.PlugInName + ".xml");
                    CallBack.RequestSubscriptionData(KNMessage.KNApiEnumMsgType.KN_RspSecurityFtdcMarginRateField1126, (IPlugIn)this);
                }
            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.ERROR, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// 列头设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miColumnHeader_Click(object sender, EventArgs e)
        {
            // Same rebuild as the column dialog, without recomputing formulas, because this dialog
            // edits headers and layout.
            try
            {
                FrmColumnConfig form = new FrmColumnConfig(PlugInConfig);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    PlugInConfig.SubGridView = form.subGridView;
                    SortColumnIndex();
                    reg_DataTable();
                    set_GridColumn();
                    XmlHelper.XmlSerializeToFile(this.PlugInConfig, Properties.Resources.ConfigPath + "\\" + Properties.Resources.PlugInName + ".xml");
                    CallBack.RequestSubscriptionData(KNMessage.KNApiEnumMsgType.KN_RspSecurityFtdcMarginRateField1126, (IPlugIn)this);
                }
            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.ERROR, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// 最佳列宽
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miAuto_Click(object sender, EventArgs e)
        {
            // Runs through BeginInvoke on the grid control's thread, so the menu handler returns
            // first.
            this.gridControl.BeginInvoke(new Action(() =>
            {
                gridView.BestFitColumns();
            }));
        }

        /// <summary>
        /// 预警阈值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miAlarmSet_Click(object sender, EventArgs e)
        {
            // Rebuilds each column's AccountAlarms as a lookup from account name to alarm.
            // Dictionary.Add throws if one column has two alarms for the same account name; the
            // catch logs it and the config is not saved.
            try
            {
                FrmAlarmThreshold form = new FrmAlarmThreshold(Investors, PlugInConfig.SubGridView);

                if (form.ShowDialog() == DialogResult.OK)
                {
                    PlugInConfig.SubGridView = form.subGridView;
                    foreach (Column col in PlugInConfig.SubGridView.Columns)
                    {
                        col.AccountAlarms.Clear();
                        foreach (Alarm alarm in col.Alarm)
                        {
                            col.AccountAlarms.Add(alarm.AccountName, alarm);
                        }
                    }
                    XmlHelper.XmlSerializeToFile(this.PlugInConfig, Properties.Resources.ConfigPath + "\\" + Properties.Resources.PlugInName + ".xml");
                    CallBack.RequestSubscriptionData(KNMessage.KNApiEnumMsgType.KN_RspSecurityFtdcMarginRateField1126, (IPlugIn)this);
                }
            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.ERROR, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// 样式设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miStyle_Click(object sender, EventArgs e)
        {
            // When updateAll is set, the chosen style goes to the host through
            // CallBack.AllGridStyle and is neither applied nor saved here. Otherwise it replaces
            // the local config, is applied to the grid and is saved.
            try
            {
                FrmStyleConfig frmStyleConfig = new FrmStyleConfig(this.PlugInConfig);
                if (frmStyleConfig.ShowDialog() == DialogResult.OK)
                {
                    if (frmStyleConfig.updateAll == true)
                    {
                        CallBack.AllGridStyle = frmStyleConfig.plugInConfig;
                    }
                    else
                    {
                        PlugInConfig = frmStyleConfig.plugInConfig;
                        set_Grid(gridControl, gridView, PlugInConfig);
                        XmlHelper.XmlSerializeToFile(this.PlugInConfig, Properties.Resources.ConfigPath + "\\" + Properties.Resources.PlugInName + ".xml");
                    }
                }
            }
            catch(Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.ERROR, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// 数据导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miImportData_Click(object sender, EventArgs e)
        {
            // Exports the grid as shown to CSV in the chosen folder, starting from the host's
            // OutSavePath. The file name is the grid's DisplayName followed by a yy_MM_ddHHmmss
            // timestamp.
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.SelectedPath = CallBack.Setting.OutSavePath;
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                this.gridControl.ExportToCsv(fbd.SelectedPath + "\\" + PlugInConfig.SubGridView.DisplayName + DateTime.Now.ToString("yy_MM_ddHHmmss") + ".csv");
            }
        }
        #endregion

        /// <summary>
        /// Colors cells by their text, in any column: the buy text red and centered, the sell text
        /// green and right-aligned, and the texts FuncHelper gives for offset flags "0", "1" and
        /// "2" red, green and green. In the OrderStatus column the status then decides the text
        /// color, and unlisted statuses are red.
        /// </summary>
        private void gridview_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.CellValue.ToString() == FuncHelper.get_BuyOrSell("Buy"))
            {
                e.Appearance.ForeColor = Color.Red;
                e.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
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
            // Checked after the buy/sell and offset-flag tests, so in the OrderStatus column the
            // status color wins.
            if (e.Column.Name == "OrderStatus")
            {
                if (e.CellValue.ToString() == "AllTraded") //全部成交
                {
                    e.Appearance.ForeColor = Color.Green;
                }
                else if (e.CellValue.ToString() == "Canceled")//已撤销
                {
                    e.Appearance.ForeColor = Color.Purple;
                }
                else if (e.CellValue.ToString() == "NoTradeNotQueueing") //未成交
                {
                    e.Appearance.ForeColor = Color.Blue;
                }
                else if (e.CellValue.ToString() == "NoTradeQueueing") //未成交
                {
                    e.Appearance.ForeColor = Color.Blue;
                }
                else if (e.CellValue.ToString() == "NotTouched")
                {
                    e.Appearance.ForeColor = Color.Yellow;
                }
                else if (e.CellValue.ToString() == "PartTradedNotQueueing")//部分成交
                {
                    e.Appearance.ForeColor = Color.Yellow;
                }
                else if (e.CellValue.ToString() == "PartTradedQueueing")
                {
                    e.Appearance.ForeColor = Color.Yellow;
                }
                else if (e.CellValue.ToString() == "Touched")
                {
                    e.Appearance.ForeColor = Color.Yellow;
                }
                else if (e.CellValue.ToString() == "Unknown")
                {
                    e.Appearance.ForeColor = Color.Red;
                }
                else
                {
                    e.Appearance.ForeColor = Color.Red;
                }
            }
        }

        /// <summary>
        /// 预警列提示信息
        /// </summary>
        private void tpMsg_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // Shows an HTML tooltip over the column named "Alarm". It lists every entry in the
            // row's AlarmStr dictionary, colored by level 1 to 4, with other levels left out. A
            // missing or empty AlarmStr leaves e.Info unset, so no tooltip appears.
            if (e.SelectedControl != gridControl)
            {
                return;
            }
            ToolTipControlInfo info = null;
            //Get the view at the current mouse position  
            GridView view = gridControl.GetViewAt(e.ControlMousePosition) as GridView;
            if (view == null)
            {
                return;
            }
            // Hit info locates the column and row handle under the mouse.
            GridHitInfo hitInfo = view.CalcHitInfo(e.ControlMousePosition);
            //Display hint for row indicator cells  
            if (hitInfo != null
                && hitInfo.Column != null
                && hitInfo.Column.Name == "Alarm")
            {
                Dictionary<string, AlarmInfo> dicAlarm = new Dictionary<string, AlarmInfo>();
                if (this.gridView.GetRowCellValue(hitInfo.RowHandle, "AlarmStr") is Dictionary<string, AlarmInfo>)
                {
                    dicAlarm = this.gridView.GetRowCellValue(hitInfo.RowHandle, "AlarmStr") as Dictionary<string, AlarmInfo>;
                    if (dicAlarm.Count <= 0) return;
                }
                else
                {
                    return;
                }
                //will be used as a DataRow's number  
                object hint = hitInfo.RowHandle.ToString();
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("<b>" + Properties.Resources.Alarm_Tip_Title + "</b>\r\n");
                foreach (AlarmInfo alarm in dicAlarm.Values)
                {
                    if (alarm.A_Level.Equals("1"))
                    {
                        sb.AppendLine("<Color=Green>" + alarm.A_Content);
                    }
                    else if (alarm.A_Level.Equals("2"))
                    {
                        sb.AppendLine("<Color=Yellow>" + alarm.A_Content);
                    }
                    else if (alarm.A_Level.Equals("3"))
                    {
                        sb.AppendLine("<Color=Orange>" + alarm.A_Content);
                    }
                    else if (alarm.A_Level.Equals("4"))
                    {
                        sb.AppendLine("<Color=Red>" + alarm.A_Content);
                    }
                }
                // AllowHtmlText lets the <b> and <Color=...> tags render instead of showing as
                // text.
                info = new ToolTipControlInfo(hint, sb.ToString());
                info.AllowHtmlText = DefaultBoolean.True;
            }
            if (info != null)
            {
                e.Info = info;
            }
        }

        #region IPlugIn 成员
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
        /// IPlugIn 界面
        /// </summary>
        public object MainControl
        {
            // The host docks this object, so the control itself is the plug-in's UI.
            get { return this; }
        }

        /// <summary>
        ///推送数据
        /// </summary>
        /// <param name="MsgID"></param>
        /// <param name="obj"></param>
        public void PushData(LorsaTra.Trade.KNMessage.KNApiEnumMsgType MsgID, object obj)
        {
            // Dispatches host messages by type. Order details are only logged and buffered here,
            // and all computing and grid work happens on the two Load threads, so this call
            // returns quickly.
            try
            {
                switch (MsgID)
                {
                    case KNMessage.KNApiEnumMsgType.KN_RspSecurityFtdcMarginRateField1126:
                        #region API指标
                        // The cast requires the object to be an order detail. A wrong type goes to
                        // the catch and is logged.
                        CThostFtdcOrderDetailField data = (CThostFtdcOrderDetailField)obj;
                        if (CallBack != null)
                        {
                            string log = "Order：<UserID=" + data.UserID + "><InstrumentID=" + data.OrderField.InstrumentID + "><Direction=" +
                                data.OrderField.Direction + "><CombOffsetFlag=" + data.OrderField.CombOffsetFlag + "><OrderStatus=" +
                               data.OrderField.OrderStatus + "><LimitPrice=" + data.OrderField.LimitPrice + "><VolumeTotalOriginal=" +
                               data.OrderField.VolumeTotalOriginal + "><VolumeTraded=" + data.OrderField.VolumeTraded + "><InsertTime=" +
                               data.OrderField.InsertTime + "><FrozenMargin=" + data.FrozenMargin + "><UserForceClose=" + data.OrderField.UserForceClose + ">";
                            CallBack.KNLogsWrite(LogEnum.DEBUG, CallBack.GetExchangeTime(), data.OrderField.InvestorID, log);
                        }
                        #region 压入缓存
                        // Same key as QueueComputeWarning. A later push for the same order
                        // replaces the pending one, so only the latest state is processed.
                        string id = (data.OrderField.FrontID + data.OrderField.SessionID).ToString() + data.OrderField.OrderRef.ToString() + FuncHelper.get_HedgeFlag(data.OrderField.CombHedgeFlag);
                        lock (DataBufferApi)
                        {
                            if (DataBufferApi.ContainsKey(id))
                            {
                                DataBufferApi[id] = data;

                            }
                            else
                            {
                                DataBufferApi.Add(id, data);
                            }
                        }
                        #endregion
                        #endregion
                        break;
                    case KNMessage.KNApiEnumMsgType.KN_RspQryInvestorFtdcField1144:
                        {
                            #region  投资者帐户
                            // Investor records are kept by InvestorID, and QueueComputeWarning
                            // reads them for the AccountName column.
                            CThostFtdcInvestorField field = (CThostFtdcInvestorField)obj;
                            lock (this.Investors)
                            {
                                if (Investors.ContainsKey(field.InvestorID))
                                {
                                    this.Investors[field.InvestorID] = field;
                                }
                                else
                                {
                                    Investors.Add(field.InvestorID, field);
                                }
                            }
                            #endregion
                        }
                        break;
                    // Adds the cancel button to the host's dock panel on the UI thread. It is
                    // visible only if CallBack.RequestCancelOrder() is true and right 8 in
                    // RequestMonitorRight() is true.
                    case KNMessage.KNApiEnumMsgType.KN_QryModuleByWindow110:
                        lock (chb_Order_Revoke)
                        {
                            if (obj is DevExpress.XtraBars.Docking.DockPanel)
                            {
                                this.Invoke(new Action(() =>
                                {
                                    DevExpress.XtraBars.Docking.DockPanel dp = obj as DevExpress.XtraBars.Docking.DockPanel;
                                    System.Drawing.Font font = FuncHelper.getFont("微软雅黑", "9", "9", "False", "False", "False", "True");
                                    chb_Order_Revoke.Caption = "撤选中单";
                                    chb_Order_Revoke.Appearance.Font = font;
                                    chb_Order_Revoke.Tag = "CancelOrder";
                                    chb_Order_Revoke.Visible = CallBack.RequestCancelOrder() ? (CallBack.RequestMonitorRight().ContainsKey(8) ? CallBack.RequestMonitorRight()[8] : false) : false;
                                    chb_Order_Revoke.Appearance.ForeColor = Color.Blue;
                                    dp.CustomHeaderButtons.Add(chb_Order_Revoke);
                                    dp.CustomButtonClick += dp_CustomButtonClick;
                                }));
                            }
                        }
                        break;
                    // Visibility follows bit 8 of the rights mask. For example, right 12 (8 + 4)
                    // shows the button and right 4 hides it.
                    case KNMessage.KNApiEnumMsgType.KN_MonitorRightReq1545:
                        {
                            LorsaTra.Trade.MonitorRightRsp getRight = (LorsaTra.Trade.MonitorRightRsp)obj;
                            lock (chb_Order_Revoke)
                            {
                                {
                                    this.Invoke(new Action(() =>
                                    {
                                        chb_Order_Revoke.Visible = (getRight.right & 8) == 8;
                                    }));
                                }
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Checked because this can run before Initialize has set CallBack.
                if (CallBack != null)
                {
                    CallBack.KNLogsWrite(LogEnum.ERROR, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// 插件初始化
        /// </summary>
        public void Initialize()
        {
        }

        /// <summary>
        /// 插件初始化传值
        /// </summary>
        /// <param name="callback"></param>
        public void Initialize(ICallBackBase callback)
        {
            // Order matters here. CallBack is stored first; the handle is then forced so Invoke
            // and BeginInvoke work before the control is shown. The config is loaded or created,
            // formulas and alarm lookups are expanded, and the menu, grid style, DataTable and
            // columns are built before subscribing. set_GridColumn looks up grid columns by name,
            // so reg_DataTable has to run before it.
            CallBack = callback as IFactory.IOrderCallBack;
            try
            {
                if (!this.IsHandleCreated)
                {
                    this.CreateHandle();
                }
                //读取配置文件
                if (System.IO.File.Exists(Properties.Resources.ConfigPath + "\\" + Properties.Resources.PlugInName + ".xml"))
                {
                    // The loaded config replaces the field entirely.
                    this.PlugInConfig = XmlHelper.XmlDeserializeFromFile<PlugInConfig>(Properties.Resources.ConfigPath + "\\" + Properties.Resources.PlugInName + ".xml");
                    //按index值排序列顺序
                    SortColumnIndex();
                    // Saved straight back so the renumbered ShowIndex values are kept.
                    XmlHelper.XmlSerializeToFile(this.PlugInConfig, Properties.Resources.ConfigPath + "\\" + Properties.Resources.PlugInName + ".xml");
                }
                else
                {
                    // With no saved file, the default names, the 22 default columns and the style
                    // from the default config are written to a new file.
                    this.PlugInConfig.Descriptions = Properties.Resources.PlugInName;
                    this.PlugInConfig.SubGridView.Name = Properties.Resources.PlugInName;
                    this.PlugInConfig.SubGridView.DisplayName = Properties.Resources.PlugInDescription;
                    set_DefaultColumn(PlugInConfig);
                    CopyDefaultStyle();

                    XmlHelper.XmlSerializeToFile(this.PlugInConfig, Properties.Resources.ConfigPath + "\\" + Properties.Resources.PlugInName + ".xml");
                }

                // formulas is not cleared here, so Add throws on a formula column name that is
                // already present.
                foreach (Column col in this.PlugInConfig.SubGridView.Columns)
                {
                    if (col.ColumnType.Equals("2"))
                    {
                        formulas.Add(col.Name, col.ColumnValue.ComputeField);
                    }
                }
                foreach (Column col in this.PlugInConfig.SubGridView.Columns)
                {
                    if (col.ColumnType.Equals("2"))
                    {
                        col.ColumnValue.RepField = StrOperation.RepToValueParam(col.ColumnValue.ComputeField, formulas, '[', ']');
                        col.ColumnValue.ParamList = StrOperation.FindParam(col.ColumnValue.RepField);
                    }
                    // The account lookup is rebuilt from each column's Alarm list, as in
                    // miAlarmSet_Click.
                    col.AccountAlarms.Clear();
                    foreach (Alarm alarm in col.Alarm)
                    {
                        col.AccountAlarms.Add(alarm.AccountName, alarm);
                    }
                }
                //右键菜单
                set_Menu();
                //表格
                set_Grid(gridControl, gridView, PlugInConfig);
                //表格数据列
                reg_DataTable();
                //数据列设置
                set_GridColumn();

                // Taken from the host and used by QueueComputeWarning to set insert times.
                ExchangeTimeValue = CallBack.ExchangeTime;
                // Order details, investor records and rights are requested here. The dock-panel
                // message is listed only in Subscription.
                CallBack.RequestSubscriptionData(KNMessage.KNApiEnumMsgType.KN_RspSecurityFtdcMarginRateField1126, (IPlugIn)this);     // 订阅 KN_RspSecurityFtdcMarginRateField
                CallBack.RequestSubscriptionData(KNMessage.KNApiEnumMsgType.KN_RspQryInvestorFtdcField1144, (IPlugIn)this);     // 订阅 KN_RspQryInvestorFtdcField
                CallBack.RequestSubscriptionData(KNMessage.KNApiEnumMsgType.KN_MonitorRightReq1545, (IPlugIn)this);   //KN_MonitorRightReq
            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.ERROR, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// 订阅数据
        /// </summary>
        /// <returns></returns>
        public List<KNMessage.KNApiEnumMsgType> Subscription()
        {
            // The four message types this control handles in PushData.
            return new List<KNMessage.KNApiEnumMsgType> {
                KNMessage.KNApiEnumMsgType.KN_RspSecurityFtdcMarginRateField1126,
                KNMessage.KNApiEnumMsgType.KN_RspQryInvestorFtdcField1144,
                KNMessage.KNApiEnumMsgType.KN_QryModuleByWindow110,
                KNMessage.KNApiEnumMsgType.KN_MonitorRightReq1545
            };
        }

        /// <summary>
        /// 默认样式
        /// </summary>
        public void set_DefaultStyle()
        {
            // Resets the style sections to the default file's values and reapplies them. Columns
            // and data are untouched, and the result is not saved here.
            CopyDefaultStyle();
            set_Grid(gridControl, gridView, PlugInConfig);
        }

        /// <summary>
        /// 复制默认样式
        /// </summary>
        private void CopyDefaultStyle()
        {
            // Reads the default config file each time and takes its style sections, leaving
            // columns and formulas unchanged.
            PlugInConfig defaultPlugInConfig = XmlHelper.XmlDeserializeFromFile<PlugInConfig>(Properties.Resources.DefaultConfig_Path);
            this.PlugInConfig.Skin = defaultPlugInConfig.Skin;
            this.PlugInConfig.SubGridView.ContentStyle = defaultPlugInConfig.SubGridView.ContentStyle;
            this.PlugInConfig.SubGridView.FooterPanel = defaultPlugInConfig.SubGridView.FooterPanel;
            this.PlugInConfig.SubGridView.GridParam = defaultPlugInConfig.SubGridView.GridParam;
            this.PlugInConfig.SubGridView.HeaderStyle = defaultPlugInConfig.SubGridView.HeaderStyle;
            this.PlugInConfig.SubGridView.Other = defaultPlugInConfig.SubGridView.Other;
            this.PlugInConfig.SubGridView.RowHideSelectedStyle = defaultPlugInConfig.SubGridView.RowHideSelectedStyle;
            this.PlugInConfig.SubGridView.RowSelectedStyle = defaultPlugInConfig.SubGridView.RowSelectedStyle;
        }
        /// <summary>
        /// 插件销毁,方法需自行调用
        /// </summary>
        public void UnInitialize()
        {
            // Captures the current summaries before the final save. The host has to call this;
            // nothing here calls it on close.
            SaveSummary();
            XmlHelper.XmlSerializeToFile(this.PlugInConfig, Properties.Resources.ConfigPath + "\\" + Properties.Resources.PlugInName + ".xml");
        }

        private void SaveSummary()
        {
            // Replaces each configured column's Summarys with the grid's current summary items,
            // deriving the display format from the summary type. Grid columns not in the config
            // are skipped.
            for (int i = 0; i < gridView.Columns.Count; i++)
            {
                if (PlugInConfig.SubGridView[gridView.Columns[i].Name] != null)
                {
                    PlugInConfig.SubGridView[gridView.Columns[i].Name].Summarys.Clear();
                    for (int j = 0; j < gridView.Columns[i].Summary.Count; j++)
                    {
                        PlugInConfig.SubGridView[gridView.Columns[i].Name].Summarys.Add(new ColumnSummary
                        {
                            Summary = gridView.Columns[i].Summary[j].SummaryType.ToString(),
                            SummaryFormat = InitSummaryFormat(gridView.Columns[i].Summary[j].SummaryType)
                        });
                    }
                }
            }
        }
        #endregion   

        #region API调用函数

        /// <summary>
        /// 单值推送
        /// </summary>
        /// <param name="data"></param>
        /// <param name="mark">ID标记</param>
        /// <param name="colName">列名</param>
        public void PushTypeData(object data, string mark, string colName)
        {
            // Sets one cell on the UI thread. mark is a DataTable.Select filter expression, such
            // as "ID = 'x'", and only the first matching row changes. Nothing happens when no row
            // matches or the handle does not exist yet.
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(new Action(() =>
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

                    }
                }));
            }
        }

        /// <summary>
        /// 清除预警列
        /// </summary>
        /// <param name="mark"></param>
        /// <param name="key"></param>
        /// <param name="colName"></param>
        public void RemoveExchangeAlarm(string mark, string key, string colName)
        {
        }

        /// <summary>
        /// 指定样式
        /// </summary>
        /// <param name="plugin"></param>
        public void set_AppiontStyle(PlugInConfig plugin)
        {
            // Takes each style section from the given config through its Copy() method, reapplies
            // the grid style and saves.
            this.PlugInConfig.Skin = plugin.Skin.Copy();
            this.PlugInConfig.SubGridView.ContentStyle = plugin.SubGridView.ContentStyle.Copy();
            this.PlugInConfig.SubGridView.FooterPanel = plugin.SubGridView.FooterPanel.Copy();
            this.PlugInConfig.SubGridView.GridParam = plugin.SubGridView.GridParam.Copy();
            this.PlugInConfig.SubGridView.HeaderStyle = plugin.SubGridView.HeaderStyle.Copy();
            this.PlugInConfig.SubGridView.Other = plugin.SubGridView.Other.Copy();
            this.PlugInConfig.SubGridView.RowHideSelectedStyle = plugin.SubGridView.RowHideSelectedStyle.Copy();
            this.PlugInConfig.SubGridView.RowSelectedStyle = plugin.SubGridView.RowSelectedStyle.Copy();
            set_Grid(gridControl, gridView, PlugInConfig);
            XmlHelper.XmlSerializeToFile(this.PlugInConfig, Properties.Resources.ConfigPath + "\\" + Properties.Resources.PlugInName + ".xml");
        }
        /// <summary>
        /// 初始化合计显示方式
        /// </summary>
        /// <param name="summaryType"></param>
        /// <returns></returns>
        private string InitSummaryFormat(DevExpress.Data.SummaryItemType summaryType)
        {
            // Chooses the footer format for a summary type. For example, Sum over 12.5 shows "Σ
            // 12.50" and Count over 7 rows shows "N  7". Types other than these five get an empty
            // format.
            switch (summaryType)
            {
                case DevExpress.Data.SummaryItemType.Average:
                    return "Σ/n  {0:N2}";
                case DevExpress.Data.SummaryItemType.Count:
                    return "N  {0}";
                case DevExpress.Data.SummaryItemType.Max:
                    return "↑  {0:N2}";
                case DevExpress.Data.SummaryItemType.Min:
                    return "↓  {0:N2}";
                case DevExpress.Data.SummaryItemType.Sum:
                    return "Σ  {0:N2}";
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        ///按PluginConfig ShowIndex排序
        /// </summary>
        private void SortColumnIndex()
        {
            // Sorts the configured columns by numeric ShowIndex, using getNumber with 0 as its
            // fallback argument. The result is then renumbered 0..n-1 so the indexes are
            // contiguous; for example, ShowIndex -1, 3 and 7 become 0, 1 and 2. List.Sort is not
            // stable, so columns with equal indexes may change places.
            this.PlugInConfig.SubGridView.Columns.Sort(delegate(Column left, Column right)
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
            // Renumbering turns a hidden column's "-1" into a normal index. Its IsShow value still
            // controls whether it is visible.
            for (int i = 0; i < this.PlugInConfig.SubGridView.Columns.Count; i++)
            {
                this.PlugInConfig.SubGridView.Columns[i].ShowIndex = i.ToString();
            }
        }
        /// <summary>
        /// 右键菜单的注册
        /// </summary>
        public void set_Menu()
        {
            // Builds the grid's context menu: show all data, best fit, style, column headers,
            // columns and export, with separators. Each call replaces the grid's previous menu.
            ContextMenuStrip cm = new ContextMenuStrip();

            System.Windows.Forms.ToolStripMenuItem miThisAllData = new ToolStripMenuItem();
            miThisAllData.Text = Properties.Resources.Menu_ThisAllData;
            miThisAllData.Click += new EventHandler(miThisAllData_Click);
            cm.Items.Add(miThisAllData);

            System.Windows.Forms.ToolStripSeparator tss4 = new ToolStripSeparator();
            tss4.Text = "-";
            cm.Items.Add(tss4);

            System.Windows.Forms.ToolStripMenuItem miAuto = new ToolStripMenuItem();
            miAuto.Text = Properties.Resources.Menu_Auto;
            miAuto.Click += new EventHandler(miAuto_Click);
            cm.Items.Add(miAuto);

            System.Windows.Forms.ToolStripMenuItem miStyle = new ToolStripMenuItem();
            miStyle.Text = Properties.Resources.Menu_Style;
            miStyle.Click += new EventHandler(miStyle_Click);
            cm.Items.Add(miStyle);

            System.Windows.Forms.ToolStripMenuItem miColumnHeader = new ToolStripMenuItem();
            miColumnHeader.Text = Properties.Resources.Menu_ColumnHeader;
            miColumnHeader.Click += new EventHandler(miColumnHeader_Click);
            cm.Items.Add(miColumnHeader);

            System.Windows.Forms.ToolStripSeparator tss5 = new ToolStripSeparator();
            tss5.Text = "-";
            cm.Items.Add(tss5);

            System.Windows.Forms.ToolStripMenuItem miColumn = new ToolStripMenuItem();
            miColumn.Text = Properties.Resources.Menu_Column;
            miColumn.Click += new EventHandler(miColumn_Click);
            cm.Items.Add(miColumn);

            System.Windows.Forms.ToolStripSeparator tss6 = new ToolStripSeparator();
            tss6.Text = "-";
            cm.Items.Add(tss6);

            System.Windows.Forms.ToolStripMenuItem miImportData = new ToolStripMenuItem();
            miImportData.Text = Properties.Resources.Menu_ImportData;
            miImportData.Click += new EventHandler(miImportData_Click);
            cm.Items.Add(miImportData);

            this.gridControl.ContextMenuStrip = cm;
        }


        /// <summary>
        /// 表格控件样式设置
        /// </summary>
        /// <param name="gControl"></param>
        /// <param name="gView"></param>
        /// <param name="pluginConfig"></param>
        public void set_Grid(DevExpress.XtraGrid.GridControl gControl, DevExpress.XtraGrid.Views.Grid.GridView gView, PlugInConfig pluginConfig)
        {
            // Applies every style setting from the config to the given control and view. Making
            // gView the MainView is what puts the gridView field and its handlers into use. IsShow
            // false detaches the view altogether.
            try
            {
                if (FuncHelper.getBool(pluginConfig.SubGridView.IsShow))
                {
                    gControl.MainView = gView;
                }
                else
                {
                    gControl.MainView = null;
                }

                gControl.LookAndFeel.SkinName = pluginConfig.Skin.SkinName;
                // Enum.Parse throws on a name that is not in the enum. The catch logs it, and the
                // settings after that point are not applied.
                gControl.LookAndFeel.Style = (DevExpress.LookAndFeel.LookAndFeelStyle)Enum.Parse(typeof(DevExpress.LookAndFeel.LookAndFeelStyle), pluginConfig.Skin.Style);
                gControl.LookAndFeel.UseDefaultLookAndFeel = FuncHelper.getBool(pluginConfig.Skin.UseDefault);
                gView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
                gView.Name = pluginConfig.SubGridView.Name;
                gView.FocusRectStyle = (DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle)Enum.Parse(typeof(DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle), pluginConfig.SubGridView.GridParam.FocusRectStyle);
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
                gView.Appearance.Row.Font = FuncHelper.getFont(pluginConfig.SubGridView.ContentStyle.FontName, pluginConfig.SubGridView.ContentStyle.FontSize, Properties.Resources.FontSize, pluginConfig.SubGridView.ContentStyle.IsBold, pluginConfig.SubGridView.ContentStyle.IsItalic, pluginConfig.SubGridView.ContentStyle.IsStriteout, pluginConfig.SubGridView.ContentStyle.IsUnderline);
                gView.Appearance.Row.ForeColor = FuncHelper.getColor(pluginConfig.SubGridView.ContentStyle.ForeColor, Color.Black);
                gView.Appearance.Empty.BackColor = FuncHelper.getColor(pluginConfig.SubGridView.ContentStyle.BackColor, Color.White);
                gView.Appearance.Empty.BackColor2 = FuncHelper.getColor(pluginConfig.SubGridView.ContentStyle.BackColor2, Color.White);
                gView.Appearance.Empty.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)Enum.Parse(typeof(System.Drawing.Drawing2D.LinearGradientMode), pluginConfig.SubGridView.ContentStyle.GradientMode);
                gView.Appearance.HeaderPanel.Font = FuncHelper.getFont(pluginConfig.SubGridView.HeaderStyle.FontName, pluginConfig.SubGridView.HeaderStyle.FontSize, Properties.Resources.FontSize, pluginConfig.SubGridView.HeaderStyle.IsBold, pluginConfig.SubGridView.HeaderStyle.IsItalic, pluginConfig.SubGridView.HeaderStyle.IsStriteout, pluginConfig.SubGridView.HeaderStyle.IsUnderline);
                gView.Appearance.HeaderPanel.ForeColor = FuncHelper.getColor(pluginConfig.SubGridView.HeaderStyle.ForeColor, Color.Black);
                gView.Appearance.HeaderPanel.BackColor = FuncHelper.getColor(pluginConfig.SubGridView.HeaderStyle.BackColor, Color.White);
                gView.Appearance.HeaderPanel.BackColor2 = FuncHelper.getColor(pluginConfig.SubGridView.HeaderStyle.BackColor2, Color.White);
                gView.Appearance.HeaderPanel.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)Enum.Parse(typeof(System.Drawing.Drawing2D.LinearGradientMode), pluginConfig.SubGridView.HeaderStyle.GradientMode);
                gView.OptionsView.ShowFooter = FuncHelper.getBool(pluginConfig.SubGridView.FooterPanel.ShowFooter);
                gView.Appearance.FooterPanel.Font = FuncHelper.getFont(pluginConfig.SubGridView.FooterPanel.FontName, pluginConfig.SubGridView.FooterPanel.FontSize, Properties.Resources.FontSize, "False", "False", "False", "False");
                gView.Appearance.FooterPanel.ForeColor = FuncHelper.getColor(pluginConfig.SubGridView.FooterPanel.ForeColor, Color.Black);
                gView.Appearance.FooterPanel.BackColor = FuncHelper.getColor(pluginConfig.SubGridView.FooterPanel.BackColor, Color.White);
                gView.Appearance.FooterPanel.BackColor2 = FuncHelper.getColor(pluginConfig.SubGridView.FooterPanel.BackColor2, Color.White);
                gView.Appearance.FooterPanel.TextOptions.HAlignment = (DevExpress.Utils.HorzAlignment)Enum.Parse(typeof(DevExpress.Utils.HorzAlignment), pluginConfig.SubGridView.FooterPanel.HAlignment);
                gView.Appearance.FooterPanel.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)Enum.Parse(typeof(System.Drawing.Drawing2D.LinearGradientMode), pluginConfig.SubGridView.FooterPanel.GradientMode);
                gView.OptionsView.EnableAppearanceOddRow = true;    //奇偶行颜色
                gView.OptionsView.EnableAppearanceEvenRow = true;   //奇偶行颜色
                gView.Appearance.OddRow.BackColor = FuncHelper.getColor(pluginConfig.SubGridView.Other.OddRowColor, Color.White);
                gView.Appearance.EvenRow.BackColor = FuncHelper.getColor(pluginConfig.SubGridView.Other.EvenRowColor, Color.Gray);
                gView.Appearance.VertLine.BackColor = FuncHelper.getBool(pluginConfig.SubGridView.Other.ShowGridLine) ? FuncHelper.getColor(pluginConfig.SubGridView.Other.GridLineColor, Color.Blue) : Color.Transparent;
                gView.Appearance.HorzLine.BackColor = FuncHelper.getBool(pluginConfig.SubGridView.Other.ShowGridLine) ? FuncHelper.getColor(pluginConfig.SubGridView.Other.GridLineColor, Color.Blue) : Color.Transparent;
                gView.Appearance.FocusedRow.Font = FuncHelper.getFont(pluginConfig.SubGridView.RowSelectedStyle.FontName, pluginConfig.SubGridView.RowSelectedStyle.FontSize, Properties.Resources.FontSize, "False", "False", "False", "False");
                gView.Appearance.FocusedRow.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)Enum.Parse(typeof(System.Drawing.Drawing2D.LinearGradientMode), pluginConfig.SubGridView.RowSelectedStyle.GradientMode);
                gView.Appearance.FocusedRow.ForeColor = FuncHelper.getColor(pluginConfig.SubGridView.RowSelectedStyle.ForeColor, Color.Black);
                gView.Appearance.FocusedRow.BackColor = FuncHelper.getColor(pluginConfig.SubGridView.RowSelectedStyle.BackColor, Color.White);
                gView.Appearance.FocusedRow.BackColor2 = FuncHelper.getColor(pluginConfig.SubGridView.RowSelectedStyle.BackColor2, Color.White);
                gView.Appearance.HideSelectionRow.BackColor = FuncHelper.getColor(pluginConfig.SubGridView.RowHideSelectedStyle.BackColor, Color.White);
                gView.Appearance.HideSelectionRow.ForeColor = FuncHelper.getColor(pluginConfig.SubGridView.RowHideSelectedStyle.ForeColor, Color.Black);
            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.ERROR, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Reads the file at imagePath into a byte array sized to the file's length.
        /// </summary>
        private byte[] get_ImageByte(string imagePath)
        {
            System.IO.FileStream fs = new System.IO.FileStream(imagePath, System.IO.FileMode.Open);
            byte[] byteData = new byte[fs.Length];
            fs.Read(byteData, 0, byteData.Length);
            fs.Close();
            return byteData;
        }


        /// <summary>
        /// 表格数据列注册
        /// </summary>
        public void reg_DataTable()
        {
            // Builds a new DataTable with one column per configured column, typed as "System."
            // plus DataType (for example "Double" gives System.Double), then the ID key and four
            // hidden columns. Old rows and dicSource entries are discarded. The batch writer
            // depends on this column order.
            lock (dicSource)
            {
                dtSource = new DataTable();
                dicSource.Clear();
                // Cleared so the grid rebuilds its columns from the new data source.
                this.gridView.Columns.Clear();
                foreach (Column col in PlugInConfig.SubGridView.Columns)
                {
                    dtSource.Columns.Add(col.Name, System.Type.GetType("System." + col.DataType));
                }
                // ID is the primary key, so keys are unique. The writer checks dicSource before
                // inserting, so an order is not added twice.
                dtSource.PrimaryKey = new DataColumn[] { dtSource.Columns.Add("ID", typeof(string)) };
                dtSource.Columns.Add("OrderType", typeof(object)); //报单价格类型
                dtSource.Columns.Add("SessionID", typeof(string)); //会话标识
                dtSource.Columns.Add("OrderRef", typeof(string));
                dtSource.Columns.Add("FrontID", typeof(string)); //前置编号
                this.gridControl.DataSource = this.dtSource;
            }
        }

        /// <summary>
        /// 数据列设置
        /// </summary>
        public void set_GridColumn()
        {
            try
            {
                // Uses a Copy() of SubGridView. Every configured name must already exist as a grid
                // column, so this runs after reg_DataTable. Setting the checked-list filter mode
                // is what makes the grid raise ShowFilterPopupCheckedListBox.
                SubGridView tempSubGridView = PlugInConfig.SubGridView.Copy();
                foreach (Column col in tempSubGridView.Columns)
                {
                    gridView.Columns[col.Name].OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
                    gridView.Columns[col.Name].Name = col.Name;
                    gridView.Columns[col.Name].Caption = col.DisplayName;
                    gridView.Columns[col.Name].Width = FuncHelper.getNumber(col.Width, 80);
                    gridView.Columns[col.Name].AppearanceCell.TextOptions.HAlignment = (DevExpress.Utils.HorzAlignment)Enum.Parse(typeof(DevExpress.Utils.HorzAlignment), col.Alignment);
                    gridView.Columns[col.Name].AppearanceHeader.TextOptions.HAlignment = (DevExpress.Utils.HorzAlignment)Enum.Parse(typeof(DevExpress.Utils.HorzAlignment), col.Alignment);
                    gridView.Columns[col.Name].Fixed = (DevExpress.XtraGrid.Columns.FixedStyle)Enum.Parse(typeof(DevExpress.XtraGrid.Columns.FixedStyle), col.Fixed);
                    gridView.Columns[col.Name].VisibleIndex = FuncHelper.getNumber(col.ShowIndex, 0);
                    gridView.Columns[col.Name].Visible = FuncHelper.getBool(col.IsShow);
                    // Summaries from the config are added to the column, with the type name parsed
                    // into SummaryItemType.
                    foreach (var summary in col.Summarys)
                    {
                        gridView.Columns[col.Name].Summary.Add((DevExpress.Data.SummaryItemType)Enum.Parse(typeof(DevExpress.Data.SummaryItemType), summary.Summary), col.Name, summary.SummaryFormat);
                    }
                }
                // These columns stay in the table but are hidden. ID keys the rows, and OrderType
                // is read by CustomColumnDisplayText for LimitPrice.
                gridView.Columns["ID"].Name = "ID";
                gridView.Columns["ID"].Visible = false;

                gridView.Columns["OrderType"].Name = "OrderType";
                gridView.Columns["OrderType"].Visible = false;
                gridView.Columns["SessionID"].Name = "SessionID";
                gridView.Columns["SessionID"].Visible = false;
                gridView.Columns["OrderRef"].Name = "OrderRef";
                gridView.Columns["OrderRef"].Visible = false;
                gridView.Columns["FrontID"].Name = "FrontID";
                gridView.Columns["FrontID"].Visible = false;
            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.ERROR, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// 表格内容过滤器
        /// </summary>
        /// <param name="filter"></param>
        public void set_Filter(string filter)
        {
            // Applies a grid filter expression; an empty string removes all filters.
            this.gridView.ActiveFilterString = filter;
        }

        /// <summary>
        /// 默认列设置
        /// </summary>
        /// <param name="pluginConfig"></param>
        public void set_DefaultColumn(PlugInConfig pluginConfig)
        {

            // Sets the default layout of 22 columns with ShowIndex 0 to 21. Count is summed on the
            // account column and Sum on the volume and frozen-amount columns, each column getting
            // its own Copy() of the summary template.
            ColumnSummary sumCount = new ColumnSummary { Summary = "Count", SummaryFormat = "N  {0}" };
            ColumnSummary sumSum = new ColumnSummary { Summary = "Sum", SummaryFormat = "Σ  {0:N2}" };
            pluginConfig.SubGridView.Columns = new List<Column>
            {                
                new Column {Name = "AccountID", DisplayName = "账户", ShowIndex = "0", DataType = "String", Fixed = "Left", Alignment = "Near", Width = "80",Summarys =new List<ColumnSummary> { sumCount.Copy()} },
                new Column {Name = "AccountName", DisplayName = "账户名称", ShowIndex = "1", DataType = "String", Fixed = "Left", Alignment = "Near", Width = "90" },
                
                new Column {Name = "InstrumentID", DisplayName = "合约", ShowIndex = "2", DataType = "String", Fixed = "None", Alignment = "Near", Width = "80" },
                new Column {Name = "Direction", DisplayName = "买卖", ShowIndex = "3", DataType = "String", Fixed = "None", Alignment = "Near", Width = "60" },
                new Column {Name = "CombOffsetFlag", DisplayName = "开平", ShowIndex = "4", DataType = "String", Fixed = "None", Alignment = "Near", Width = "60" },
                new Column {Name = "OrderStatus", DisplayName = "委托状态", ShowIndex = "5", DataType = "String", Fixed = "None", Alignment = "Near", Width = "95" },
                new Column {Name = "LimitPrice", DisplayName = "委托价", ShowIndex = "6", DataType = "Double", Fixed = "None", Alignment = "Far", Width = "80" },
                new Column {Name = "VolumeTotalOriginal", DisplayName = "委托手数", ShowIndex = "7", DataType = "Double", Fixed = "None", Alignment = "Far", Width = "80",Summarys =new List<ColumnSummary> { sumSum.Copy()}  },
                new Column {Name = "VolumeTraded", DisplayName = "成交手数", ShowIndex = "8", DataType = "Double", Fixed = "None", Alignment = "Far", Width = "80",Summarys =new List<ColumnSummary> { sumSum.Copy()} },
                new Column {Name = "VolumeTotal", DisplayName = "剩余手数", ShowIndex = "9", DataType = "Double", Fixed = "None", Alignment = "Far", Width = "83",Summarys =new List<ColumnSummary> { sumSum.Copy()} },
                new Column {Name = "FrozenCommission", DisplayName = "冻结手续费", ShowIndex = "10", DataType = "Double", Fixed = "None", Alignment = "Far", Width = "80" ,Summarys =new List<ColumnSummary> { sumSum.Copy()}},
                new Column {Name = "FrozenMargin", DisplayName = "冻结保证金", ShowIndex = "11", DataType = "Double", Fixed = "None", Alignment = "Far", Width = "80" ,Summarys =new List<ColumnSummary> { sumSum.Copy()}},
                new Column {Name = "StatusMsg", DisplayName = "状态信息", ShowIndex = "12", DataType = "String", Fixed = "None", Alignment = "Near", Width = "92" },
                new Column {Name = "OrderSysID", DisplayName = "报单编号", ShowIndex = "13", DataType = "String", Fixed = "None", Alignment = "Near", Width = "80" },
                new Column {Name = "InsertTime", DisplayName = "委托时间", ShowIndex = "14", DataType = "String", Fixed = "None", Alignment = "Near", Width = "80" },
                new Column {Name = "UserID", DisplayName = "操作员", ShowIndex = "15", DataType = "String", Fixed = "None", Alignment = "Near", Width = "80" },
                new Column {Name = "TradeAvgPrice", DisplayName = "成交均价", ShowIndex = "16", DataType = "Double", Fixed = "None", Alignment = "Far", Width = "80" },
                new Column {Name = "PriceDiffer", DisplayName = "滑点", ShowIndex = "17", DataType = "Double", Fixed = "None", Alignment = "Far", Width = "80" },
                new Column {Name = "ExchangeID", DisplayName = "交易所", ShowIndex = "18", DataType = "String", Fixed = "None", Alignment = "Near", Width = "80" },
                new Column {Name = "ProductID", DisplayName = "品种", ShowIndex = "19", DataType = "String", Fixed = "None", Alignment = "Near", Width = "80" },
                new Column {Name = "HedgeFlag", DisplayName = "投保", ShowIndex = "20", DataType = "String", Fixed = "None", Alignment = "Near", Width = "80" },
                new Column {Name = "UserForceClose", DisplayName = "强平标志", ShowIndex = "21", DataType = "String", Fixed = "None", Alignment = "Near", Width = "80" }
            };
        }

        /// <summary>
        /// 导出表格数据
        /// </summary>
        /// <param name="path"></param>
        public void SaveDataTo(string path)
        {
            // Runs on the grid's UI thread. It copies the table under the dicSource lock and the
            // config under its own lock. It then drops ID, renames columns to their display names
            // and moves columns with ShowIndex "-1" to the end. The file name is "Orders_"
            // followed by a timestamp.
            this.gridControl.BeginInvoke(new Action(() =>
            {
                try
                {
                    DataTable dt = new DataTable();
                    PlugInConfig pluginConfig = null;
                    lock (dicSource)
                    {
                        dt = dtSource.Copy();
                    }

                    lock (PlugInConfig)
                    {
                        pluginConfig = PlugInConfig.Copy();
                    }

                    if (dt.Columns.Contains("ID"))
                    {
                        dt.Columns.Remove("ID");
                    }

                    pluginConfig.SubGridView.Columns.ForEach(s =>
                    {
                        if (dt.Columns.Contains(s.Name))
                        {
                            var dc = dt.Columns[s.Name];
                            dc.ColumnName = s.DisplayName;

                            if (s.ShowIndex == "-1")
                            {
                                // A column hidden in the grid moves to the last place in the
                                // export, after the columns still shown.
                                dc.SetOrdinal(dt.Columns.Count - 1);
                            }
                        }
                    });

                    FuncHelper.ExportToSvc(dt, path, string.Format("{0}_{1}", "Orders", DateTime.Now.ToString("yy_MM_ddHHmmss")));
                }
                catch (Exception ex)
                {
                    CallBack.KNLogsWrite(LogEnum.ERROR, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                }
            }));

        }
        #endregion

        /// <summary>
        /// components holds the tooltip controller, so disposing it releases tpMsg together with
        /// the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: the grid fills the control and uses tpMsg for tooltips, which stay up
        /// for 10000 ms and render HTML. Load is wired here to CusFunds_Load, which starts the data
        /// threads.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tpMsg = new DevExpress.Utils.ToolTipController(this.components);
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
            // CusOrders
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl);
            this.Name = "CusOrders";
            this.Size = new System.Drawing.Size(586, 207);
            this.Load += new System.EventHandler(this.CusFunds_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
