/*
 * Hosts a trade-totals grid as a plug-in control and keeps its layout, styling and formulas in an
 * XML configuration file. The host calls Initialize with a callback, which loads or creates the
 * configuration, prepares formula columns, builds the menu, grid style, data table and columns,
 * then subscribes to trade-total and investor messages. PushData receives those messages:
 * investors go into Investors, and trade totals go into DataBufferApi for the background loops
 * that turn them into rows. Menu handlers open configuration dialogs, rebuild the table and
 * columns, save the XML and request the data again. Grid events write layout and summaries back
 * into PlugInConfig, which UnInitialize saves.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using LorsaTra;
using LorsaTra.Module.Grid;
using LorsaTra.Module.Grid.ConfigForm;
using LorsaTra.Trade;
using LorsaTra.Trade.KNMessage;
using BralezaIPlugIn;
using IFactory = BralezaIPlugIn.IFactory;
using RennoDex.Properties;
using DevExpress.Data;
using System.Threading;
using System.Diagnostics;
using System.Linq;
using DevExpress.XtraEditors.Controls;

namespace RennoDex
{
    public partial class CusTradeTotals : UserControl, IPlate, IPlugIn
    {
        #region 重要成员

        /// <summary>
        /// Set by Initialize; it is null until then, and PushData checks for that before logging.
        /// </summary>
        private IFactory.ITradeTotalCallBack CallBack;
        /// <summary>
        /// Grid data source; reg_DataTable replaces it with a new table holding one column per
        /// configured column plus a hidden ID column last.
        /// </summary>
        private DataTable dtSource = new DataTable();
        /// <summary>
        /// Maps each row ID to its row in dtSource for in-place updates; it is also the lock object
        /// used for every access to dtSource.
        /// </summary>
        private Dictionary<string, DataRow> dicSource = new Dictionary<string, DataRow>();
        /// <summary>
        /// Persisted configuration; SubGridView.Columns defines the table's columns, their order,
        /// formulas, summaries and styles.
        /// </summary>
        public PlugInConfig PlugInConfig = new PlugInConfig();
        /// <summary>
        /// The view this code styles and binds to, separate from the designer's gridView1; set_Grid
        /// makes it the grid's main view only when the configuration says to show it.
        /// </summary>
        private GridView gridView = new GridView();
        /// <summary>
        /// Investor records keyed by InvestorID, filled by PushData and read for account names and
        /// by the parameter and alarm dialogs; guarded by locking the dictionary itself.
        /// </summary>
        public Dictionary<string, CThostFtdcInvestorField> Investors = new Dictionary<string, CThostFtdcInvestorField>();
        #endregion

        #region 构造与加载事件
        public CusTradeTotals()
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;
        }
        /// <summary>
        /// Wires grid events and starts the two buffer threads; everything else is set up later by
        /// Initialize.
        /// </summary>
        private void CusFunds_Load(object sender, EventArgs e)
        {
            gridView.ColumnPositionChanged += new EventHandler(gridview_ColumnPositionChanged);
            gridView.ColumnWidthChanged += new ColumnEventHandler(gridview_ColumnWidthChanged);
            gridView.CustomDrawCell += new RowCellCustomDrawEventHandler(gridview_CustomDrawCell);
            gridControl.MouseDown += new MouseEventHandler(gridControl_MouseDown);
            gridControl.MouseUp += new MouseEventHandler(gridControl_MouseUp);
            gridView.LostFocus += new EventHandler(gridView_LostFocus);
            gridView.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler(gridView_CustomColumnDisplayText);
            gridView.CustomSummaryExists += new CustomSummaryExistEventHandler(gridView_CustomSummaryExists);
            gridView.ShowFilterPopupCheckedListBox += new FilterPopupCheckedListBoxEventHandler(gridView_ShowFilterPopupCheckedListBox);
            DoubleBuffered = true;//设置双缓冲

            // Both threads loop forever; IsBackground lets the process end without stopping them.
            Thread updateThread = new Thread(UpdateDataBufferApi);
            updateThread.IsBackground = true;
            updateThread.Start();
            Thread updateThread2 = new Thread(UpdataComputeData);
            updateThread2.IsBackground = true;
            updateThread2.Start();
        }

        /// <summary>
        /// Adds a custom entry to the top of a column's checked filter list and records which
        /// column the popup belongs to, for use by CusFunds_MouseDown.
        /// </summary>
        void gridView_ShowFilterPopupCheckedListBox(object sender, FilterPopupCheckedListBoxEventArgs e)
        {
            CheckedColumn = e.Column;
            e.CheckedComboBox.PopupFormMinSize = new Size(250, 160);//新建窗口大小
            e.CheckedComboBox.BeginUpdate();
            try
            {
                CheckedListBoxItem item = new CheckedListBoxItem("(自定义)");//新建一项
                e.CheckedComboBox.Items.Insert(0, item);//只能插到0的位置
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            finally
            {
                e.CheckedComboBox.EndUpdate();
            }
            // Each time the popup opens, the checked list control inside it is looked up so its
            // clicks can be intercepted.
            e.CheckedComboBox.Popup += CheckedComboBox_Popup;
        }
        /// <summary>
        /// Finds the popup window behind the combo box and hooks its checked list control.
        /// </summary>
        void CheckedComboBox_Popup(object sender, EventArgs e)
        {
            object _sender = (sender as DevExpress.Utils.Win.IPopupControl).PopupWindow;
            DevExpress.XtraGrid.Views.Base.CheckedColumnFilterPopup.FilterCheckedPopupContainerForm popupForm = _sender as DevExpress.XtraGrid.Views.Base.CheckedColumnFilterPopup.FilterCheckedPopupContainerForm;
            SubscribeToEvent(popupForm);
        }
        /// <summary>
        /// Depth-first search for the first checked list control under the popup. Removing the
        /// handler before adding it keeps a single subscription even though the popup is hooked on
        /// every opening.
        /// </summary>
        private void SubscribeToEvent(Control control)
        {
            foreach (Control ctrl in control.Controls)
            {
                if (ctrl is DevExpress.XtraEditors.CheckedListBoxControl)
                {
                    (ctrl as DevExpress.XtraEditors.CheckedListBoxControl).MouseDown -= new MouseEventHandler(CusFunds_MouseDown);
                    (ctrl as DevExpress.XtraEditors.CheckedListBoxControl).MouseDown += new MouseEventHandler(CusFunds_MouseDown);
                    // Ends only the current level of recursion; sibling branches in parent calls
                    // are still searched.
                    return;
                }
                else
                {
                    SubscribeToEvent(ctrl);
                }
            }
        }
        GridColumn CheckedColumn;
        /// <summary>
        /// A click inside the item at index 1 opens the custom filter dialog for the recorded
        /// column and unchecks that item, so it does not act as a value filter.
        /// </summary>
        void CusFunds_MouseDown(object sender, MouseEventArgs e)//单击
        {
            DevExpress.XtraEditors.CheckedListBoxControl control = sender as DevExpress.XtraEditors.CheckedListBoxControl;
            if (control != null)
            {
                if (control.GetItemRectangle(1).Contains(e.Location))//防止卡死
                {
                    this.gridView.ShowCustomFilterDialog(this.CheckedColumn);
                    control.Items[1].CheckState = CheckState.Unchecked;
                }
            }
        }

        /// <summary>
        /// Copies the grid's current summary items into the configuration whenever the view asks
        /// about custom summaries.
        /// </summary>
        void gridView_CustomSummaryExists(object sender, CustomSummaryExistEventArgs e)
        {
            SaveSummary();
        }

        /// <summary>
        /// Pausing the row updates while the mouse is down keeps rows from moving under a click or
        /// drag.
        /// </summary>
        private void gridControl_MouseDown(object sender, MouseEventArgs e)
        {
            uiEvent.Reset();
        }
        private void gridControl_MouseUp(object sender, MouseEventArgs e)
        {
            // Reopens the gate so UpdataComputeData resumes.
            uiEvent.Set();
        }
        private void gridView_LostFocus(object sender, EventArgs e)
        {
            // Also reopens the gate if focus leaves the grid before the mouse-up arrives, so
            // updates do not stay paused.
            uiEvent.Set();
        }

        void gridView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            try
            {
                if (e != null)
                {
                    if (e.Column.ColumnType.FullName.ToLower() == "system.double")
                    {
                        if (Double.IsInfinity(Convert.ToDouble(e.Value)) || Double.IsNaN(Convert.ToDouble(e.Value)))
                        {
                            e.DisplayText = "-";
                        }
                        else
                        {
                            switch (e.Column.FieldName)
                            {
                                case "Volume":
                                    break;
                                case "Price":
                                    e.DisplayText = string.Format("{0:N4}", e.Value);
                                    break;
                                case "Commission":
                                    e.DisplayText = string.Format("{0:N2}", e.Value);
                                    break;
                                default:
                                    e.DisplayText = string.Format("{0:N3}", e.Value);
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.ToString());
            }
        }
        /// <summary>
        /// Colors a cell by alarm level from the row's AlarmStr value, a dictionary of AlarmInfo.
        /// Among entries for this column, the highest A_Level wins: 1 green, 2 yellow, 3 orange, 4
        /// red. Level 0 or other values leave the default look, and rows without such a dictionary
        /// are skipped.
        /// </summary>
        private void gridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            Dictionary<string, AlarmInfo> S_AlarmInfo = null;
            if (gridView.GetRowCellValue(e.RowHandle, "AlarmStr") is Dictionary<string, AlarmInfo>)
            {
                S_AlarmInfo = gridView.GetRowCellValue(e.RowHandle, "AlarmStr") as Dictionary<string, AlarmInfo>;
                if (S_AlarmInfo.Count <= 0)
                    return;
            }
            else
            {
                return;
            }

            if (S_AlarmInfo.Values.Where(i => i.A_Column == e.Column.Name).ToList().Count > 0)
            {
                // A_Level is stored as text, so it is converted before taking the maximum; text
                // that is not a number throws.
                int Max_Level = S_AlarmInfo.Values.Where(i => i.A_Column == e.Column.Name).Max(i => Convert.ToInt32(i.A_Level));
                if (Max_Level == 0)
                    return;
                switch (Max_Level)
                {
                    case 1:
                        e.Appearance.BackColor = Color.Green;
                        break;
                    case 2:
                        e.Appearance.BackColor = Color.Yellow;
                        break;
                    case 3:
                        e.Appearance.BackColor = Color.Orange;
                        break;
                    case 4:
                        e.Appearance.BackColor = Color.Red;
                        break;
                }
            }
        }
        //列位置变化时保存显示状态与顺序
        private void gridview_ColumnPositionChanged(object sender, EventArgs e)
        {
            // Saves each configured column's visibility and visible index; hidden columns get
            // IsShow "False" and ShowIndex "-1", which SaveDataTo later checks for.
            for (int i = 0; i < gridView.Columns.Count; i++)
            {
                string name = gridView.Columns[i].Name;
                if (PlugInConfig.SubGridView[name] != null)
                {
                    if (gridView.Columns[i].VisibleIndex == -1)
                    {
                        PlugInConfig.SubGridView[name].IsShow = "False";
                    }
                    else
                    {
                        PlugInConfig.SubGridView[name].IsShow = "True";
                    }
                    PlugInConfig.SubGridView[name].ShowIndex = gridView.Columns[i].VisibleIndex.ToString();
                }
            }
        }
        //列宽变化时保存列宽
        private void gridview_ColumnWidthChanged(object sender, ColumnEventArgs e)
        {
            // Saves the current width of every grid column that has a configuration entry, as
            // text.
            for (int i = 0; i < gridView.Columns.Count; i++)
            {
                string name = gridView.Columns[i].Name;
                if (PlugInConfig.SubGridView[name] != null)
                {
                    PlugInConfig.SubGridView[name].Width = gridView.Columns[i].Width.ToString();
                }
            }
        }
        #endregion

        #region 插件具体实现方法

        #region 右键菜单设置
        /// <summary>
        /// Builds the context menu in order: clear filter, then auto width, style and column
        /// headers, then column setup, then CSV export, with separators between groups.
        /// </summary>
        public void set_Menu()
        {
            ContextMenuStrip contextMenuStrip = new ContextMenuStrip();
            ToolStripMenuItem miThisAllData = new ToolStripMenuItem();
            miThisAllData.Text = Resources.Menu_ThisAllData;
            miThisAllData.Click += new EventHandler(miThisAllData_Click);
            contextMenuStrip.Items.Add(miThisAllData);
            ToolStripSeparator separator1 = new ToolStripSeparator();
            contextMenuStrip.Items.Add(separator1);
            ToolStripMenuItem miAuto = new ToolStripMenuItem();
            miAuto.Text = Resources.Menu_Auto;
            miAuto.Click += new EventHandler(miAuto_Click);
            contextMenuStrip.Items.Add(miAuto);
            ToolStripMenuItem miStyle = new ToolStripMenuItem();
            miStyle.Text = Resources.Menu_Style;
            miStyle.Click += new EventHandler(miStyle_Click);
            contextMenuStrip.Items.Add(miStyle);
            ToolStripMenuItem miColumnHeader = new ToolStripMenuItem();
            miColumnHeader.Text = Resources.Menu_ColumnHeader;
            miColumnHeader.Click += new EventHandler(miColumnHeader_Click);
            contextMenuStrip.Items.Add(miColumnHeader);
            ToolStripSeparator separator2 = new ToolStripSeparator();
            contextMenuStrip.Items.Add(separator2);
            ToolStripMenuItem miColumn = new ToolStripMenuItem();
            miColumn.Text = Resources.Menu_Column;
            miColumn.Click += new EventHandler(miColumn_Click);
            contextMenuStrip.Items.Add(miColumn);
            ToolStripSeparator separator3 = new ToolStripSeparator();
            contextMenuStrip.Items.Add(separator3);
            ToolStripMenuItem miImportData = new ToolStripMenuItem();
            miImportData.Text = Resources.Menu_ImportData;
            miImportData.Click += new EventHandler(miImportData_Click);
            contextMenuStrip.Items.Add(miImportData);
            gridControl.ContextMenuStrip = contextMenuStrip;
        }
        private void miThisAllData_Click(object sender, EventArgs e)
        {
            // An empty filter string clears any active filter, so all rows are shown.
            set_Filter("");
        }
        /// <summary>
        /// Applies the column setup dialog's result: the new column list, re-sorted indexes, a new
        /// empty table and columns. Then formula columns are recompiled, the config is saved and
        /// the data is requested again to refill the cleared table.
        /// </summary>
        private void miColumn_Click(object sender, EventArgs e)
        {
            try
            {
                FrmParam frm = new FrmParam(Investors, PlugInConfig.SubGridView);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    PlugInConfig.SubGridView = frm.subGridView;
                    SortColumnIndex();
                    reg_DataTable();
                    set_GridColumn();

                    // The name-to-formula map must be complete before the next loop, because
                    // expanding one formula can resolve references to other formula columns by
                    // name.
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
                            // RepField is the expanded formula, and ParamList its bracketed
                            // parameters, both used by QueueComputeWarning on each row.
                            column.ColumnValue.RepField = LorsaTra.StrOperation.RepToValueParam(column.ColumnValue.ComputeField, formulas, '[', ']');
                            column.ColumnValue.ParamList = LorsaTra.StrOperation.FindParam(column.ColumnValue.RepField);
                        }
                    }
                    XmlHelper.XmlSerializeToFile(PlugInConfig, Resources.ConfigPath + "\\" + Resources.PlugInName + ".xml");

                    // reg_DataTable discarded all rows, so the trade totals are requested again to
                    // repopulate them under the new layout.
                    CallBack.RequestSubscriptionData(KNApiEnumMsgType.CSI2_ASync_TradeTotal, this);
                }
            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.Error, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Same rebuild as miColumn_Click for header changes, except that formulas are not
        /// recompiled.
        /// </summary>
        private void miColumnHeader_Click(object sender, EventArgs e)
        {
            try
            {
                {
                    FrmColumnConfig frm = new FrmColumnConfig(PlugInConfig);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        PlugInConfig.SubGridView = frm.subGridView;
                        SortColumnIndex();
                        reg_DataTable();
                        set_GridColumn();
                        XmlHelper.XmlSerializeToFile(PlugInConfig, Resources.ConfigPath + "\\" + Resources.PlugInName + ".xml");

                        CallBack.RequestSubscriptionData(KNApiEnumMsgType.CSI2_ASync_TradeTotal, this);
                    }
                }
            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.Error, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }
        private void miAuto_Click(object sender, EventArgs e)
        {
            // Queues the best-fit on the grid's UI thread.
            gridControl.BeginInvoke(new Action(() => {
                gridView.BestFitColumns();
            }));
        }
        /// <summary>
        /// Applies alarm threshold changes and re-expands formulas using the existing
        /// name-to-formula map, which is not rebuilt here.
        /// </summary>
        private void miAlarmSet_Click(object sender, EventArgs e)
        {
            try
            {
                {
                    FrmAlarmThreshold frm = new FrmAlarmThreshold(Investors, PlugInConfig.SubGridView);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        PlugInConfig.SubGridView = frm.subGridView;

                        foreach (Column column in this.PlugInConfig.SubGridView.Columns)
                        {
                            if (column.ColumnType.Equals("2"))
                            {
                                column.ColumnValue.RepField = LorsaTra.StrOperation.RepToValueParam(column.ColumnValue.ComputeField, this.formulas, '[', ']');
                                column.ColumnValue.ParamList = LorsaTra.StrOperation.FindParam(column.ColumnValue.RepField);
                            }
                        }
                        XmlHelper.XmlSerializeToFile(PlugInConfig, Resources.ConfigPath + "\\" + Resources.PlugInName + ".xml");
                        CallBack.RequestSubscriptionData(KNApiEnumMsgType.CSI2_ASync_TradeTotal, this);
                    }
                }
            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.Error, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);

            }
        }
        private void miStyle_Click(object sender, EventArgs e)
        {
            try
            {
                FrmStyleConfig frm = new FrmStyleConfig(PlugInConfig);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // When the style should apply to all grids, it is handed to the host;
                    // otherwise it is applied and saved only for this grid.
                    if (frm.updateAll)
                    {
                        CallBack.AllGridStyle = frm.plugInConfig;
                    }
                    else
                    {
                        PlugInConfig = frm.plugInConfig;
                        set_Grid(gridControl, gridView, PlugInConfig);
                        XmlHelper.XmlSerializeToFile(PlugInConfig, Resources.ConfigPath + "\\" + Resources.PlugInName + ".xml");

                    }
                }
            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.Error, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Exports the visible grid to a CSV in the chosen folder, named by the view's display name
        /// followed by a yy_MM_ddHHmmss timestamp.
        /// </summary>
        private void miImportData_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog a_SaveFileDialog = new FolderBrowserDialog();
            a_SaveFileDialog.SelectedPath = CallBack.Setting.OutSavePath;
            if (a_SaveFileDialog.ShowDialog() == DialogResult.OK)//保存文件路径
            {
                gridControl.ExportToCsv(a_SaveFileDialog.SelectedPath + "\\" + PlugInConfig.SubGridView.DisplayName + DateTime.Now.ToString("yy_MM_ddHHmmss") + ".csv");
            }
        }
        #endregion

        #region 列颜色设置
        //设置买卖、开平列的颜色
        private void gridview_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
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
            if (e.Column.Name.Equals("Alarm"))
            {
                if (e.CellValue.ToString().Equals("★"))
                {
                    e.Appearance.ForeColor = Color.Green;
                }
                else if (e.CellValue.ToString().Equals("★★"))
                {
                    e.Appearance.ForeColor = Color.Yellow;
                }
                else if (e.CellValue.ToString().Equals("★★★"))
                {
                    e.Appearance.ForeColor = Color.Orange;
                }
                else if (e.CellValue.ToString().Equals("★★★★"))
                {
                    e.Appearance.ForeColor = Color.Red;
                }
            }
        }
        #endregion

        #region tip
        /// <summary>
        /// Shows an HTML tooltip only over the Alarm column, listing the row's AlarmStr entries in
        /// their level color under a title line. Entries with levels outside 1 to 4 are left out,
        /// and rows without alarm entries show no tooltip.
        /// </summary>
        void tpMsg_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl != gridControl)
            {
                return;
            }
            ToolTipControlInfo info = null;
            GridView view = gridControl.GetViewAt(e.ControlMousePosition) as GridView;
            if (view == null)
            {
                return;
            }
            GridHitInfo hitInfo = view.CalcHitInfo(e.ControlMousePosition);
            if (hitInfo != null && hitInfo.Column != null
                && hitInfo.Column.Name == "Alarm")
            {
                Dictionary<string, AlarmInfo> S_AlarmInfo = new Dictionary<string, AlarmInfo>();
                if (gridView.GetRowCellValue(hitInfo.RowHandle, "AlarmStr") is Dictionary<string, AlarmInfo>)
                {
                    S_AlarmInfo = gridView.GetRowCellValue(hitInfo.RowHandle, "AlarmStr") as Dictionary<string, AlarmInfo>;
                    if (S_AlarmInfo.Count <= 0)
                        return;
                }
                else
                {
                    return;
                }

                // The row handle text identifies the tooltip's object, so moving to another row
                // produces a new tooltip.
                Object o = hitInfo.RowHandle.ToString();
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("<b>" + Resources.Alarm_Tip_Title + "</b>\r\n");
                foreach (var item in S_AlarmInfo.Values)
                {
                    if (item.A_Level.Equals("1"))
                    {
                        sb.AppendLine("<Color=Green>" + item.A_Content);
                    }
                    else if (item.A_Level.Equals("2"))
                    {
                        sb.AppendLine("<Color=Yellow>" + item.A_Content);
                    }
                    else if (item.A_Level.Equals("3"))
                    {
                        sb.AppendLine("<Color=Orange>" + item.A_Content);
                    }
                    else if (item.A_Level.Equals("4"))
                    {
                        sb.AppendLine("<Color=Red>" + item.A_Content);
                    }
                }
                info = new ToolTipControlInfo(o, sb.ToString());
                info.AllowHtmlText = DefaultBoolean.True;
            }
            if (info != null)
            {
                e.Info = info;
            }
        }
        #endregion

        #region IPlug接口方法
        #region 插件基本属性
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
            get { return this; }
        }
        #endregion

        /// <summary>
        /// Stores trade totals by the same composite key that QueueComputeWarning uses as the row
        /// ID, keeping only the latest per key, and upserts investors by InvestorID. A payload of
        /// the wrong type throws InvalidCastException, which is logged only once CallBack is set.
        /// </summary>
        public void PushData(KNApiEnumMsgType MsgID, object obj)
        {
            try
            {
                switch (MsgID)
                {
                    case KNApiEnumMsgType.CSI2_ASync_TradeTotal:
                        CThostFtdcTradeTotalField tradetotal = (CThostFtdcTradeTotalField)obj;
                        if (CallBack != null)
                        {
                            string str = "TradeTotal：<InstrumentID=" + tradetotal.InstrumentID + "><Direction=" + tradetotal.Direction.ToString() +
                                "><OffsetFlag=" + tradetotal.OffsetFlag + "><Volume=" + tradetotal.Volume + "><Price=" + tradetotal.Price + ">";
                            CallBack.KNLogsWrite(LogEnum.Debug, CallBack.GetExchangeTime(), tradetotal.UserID, str);
                        }
                        // Account, instrument, direction, offset, exchange and hedge texts
                        // concatenated; two pushes that match on all six update the same grid row.
                        string key = tradetotal.UserID + tradetotal.InstrumentID + FuncHelper.get_BuyOrSell(tradetotal.Direction.ToString())
                            + FuncHelper.get_CombOffsetFlag(tradetotal.OffsetFlag.ToString())
                            + FuncHelper.get_ExchangeName(tradetotal.ExchangeID)
                            + FuncHelper.get_HedgeFlag(tradetotal.HedgeFlag.ToString());
                        lock (DataBufferApi)
                        {
                            if (DataBufferApi.ContainsKey(key))
                            {
                                DataBufferApi[key] = obj;
                            }
                            else
                            {
                                DataBufferApi.Add(key, obj);
                            }
                        }
                        break;
                    case KNApiEnumMsgType.CSI2_ASync_Investor:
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
            }
            catch (Exception ex)
            {
                if (CallBack != null)
                {
                    CallBack.KNLogsWrite(LogEnum.Error, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                }
            }
        }

        public void Initialize()
        {

        }

        /// <summary>
        /// The callback must be the trade-total callback type, since later steps log through it and
        /// request subscriptions from it.
        /// </summary>
        public void Initialize(ICallBackBase callback)
        {
            CallBack = callback as IFactory.ITradeTotalCallBack;
            try
            {
                // Forces the window handle to exist so the IsHandleCreated checks in the update
                // loops and PushTypeData pass before the control is shown.
                if (!IsHandleCreated)
                {
                    CreateHandle();
                }
                if (File.Exists(Resources.ConfigPath + "\\" + Resources.PlugInName + ".xml"))
                {
                    // An existing config is loaded, its indexes renumbered by SortColumnIndex and
                    // written straight back, so the file always holds contiguous indexes.
                    PlugInConfig = XmlHelper.XmlDeserializeFromFile<PlugInConfig>(Resources.ConfigPath + "\\" + Resources.PlugInName + ".xml");
                    SortColumnIndex();
                    XmlHelper.XmlSerializeToFile(PlugInConfig, Resources.ConfigPath + "\\" + Resources.PlugInName + ".xml");
                }
                else
                {
                    // With no config file, default naming, columns and style are built and saved
                    // as the new config file.
                    PlugInConfig.Descriptions = Resources.PlugInName;
                    PlugInConfig.SubGridView.Name = Resources.PlugInName;
                    PlugInConfig.SubGridView.DisplayName = Resources.PlugInDescription;
                    set_DefaultColumn(PlugInConfig);
                    CopyDefaultStyle();
                    XmlHelper.XmlSerializeToFile(PlugInConfig, Resources.ConfigPath + "\\" + Resources.PlugInName + ".xml");
                }

                foreach (Column column in PlugInConfig.SubGridView.Columns)
                {
                    if (column.ColumnType.Equals("2"))
                    {
                        // Maps formula column names to their raw formulas; a duplicate column name
                        // makes Add throw, which aborts the rest of Initialize into the catch.
                        formulas.Add(column.Name, column.ColumnValue.ComputeField);
                    }
                }
                foreach (Column column in PlugInConfig.SubGridView.Columns)
                {
                    if (column.ColumnType.Equals("2"))
                    {
                        column.ColumnValue.RepField = LorsaTra.StrOperation.RepToValueParam(column.ColumnValue.ComputeField, this.formulas, '[', ']');
                        column.ColumnValue.ParamList = LorsaTra.StrOperation.FindParam(column.ColumnValue.RepField);
                    }
                    // Rebuilds the per-account alarm lookup from the alarm list; two alarms with
                    // the same account name make Add throw.
                    column.AccountAlarms.Clear();
                    foreach (Alarm alarm in column.Alarm)
                    {
                        column.AccountAlarms.Add(alarm.AccountName, alarm);
                    }
                }
                set_Menu();
                // set_Grid attaches gridView as the main view before reg_DataTable binds the
                // table, so the view creates the columns that set_GridColumn then looks up by
                // name.
                set_Grid(gridControl, gridView, PlugInConfig);
                reg_DataTable();
                set_GridColumn();
                // Subscriptions come last so pushed data only arrives once the table and columns
                // exist.
                CallBack.RequestSubscriptionData(KNApiEnumMsgType.CSI2_ASync_TradeTotal, this);
                CallBack.RequestSubscriptionData(KNApiEnumMsgType.CSI2_ASync_Investor, this);


            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.Error, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// The same two message types that PushData handles.
        /// </summary>
        public List<KNApiEnumMsgType> Subscription()
        {
            List<KNApiEnumMsgType> MsgIDs = new List<KNApiEnumMsgType>()
            {
               KNApiEnumMsgType.CSI2_ASync_TradeTotal,KNApiEnumMsgType.CSI2_ASync_Investor
            };
            return MsgIDs;
        }

        public void set_DefaultStyle()
        {
            CopyDefaultStyle();
            set_Grid(gridControl, gridView, PlugInConfig);
        }
        /// <summary>
        /// Copies only the style sections from the default config file; the column list is kept.
        /// The deserialized objects are assigned directly rather than through Copy.
        /// </summary>
        private void CopyDefaultStyle()
        {
            PlugInConfig defaultPlugInConfig = XmlHelper.XmlDeserializeFromFile<PlugInConfig>(Resources.DefaultConfig_Path);

            PlugInConfig.Skin = defaultPlugInConfig.Skin;
            PlugInConfig.SubGridView.ContentStyle = defaultPlugInConfig.SubGridView.ContentStyle;
            PlugInConfig.SubGridView.FooterPanel = defaultPlugInConfig.SubGridView.FooterPanel;
            PlugInConfig.SubGridView.GridParam = defaultPlugInConfig.SubGridView.GridParam;
            PlugInConfig.SubGridView.HeaderStyle = defaultPlugInConfig.SubGridView.HeaderStyle;
            PlugInConfig.SubGridView.Other = defaultPlugInConfig.SubGridView.Other;
            PlugInConfig.SubGridView.RowHideSelectedStyle = defaultPlugInConfig.SubGridView.RowHideSelectedStyle;
            PlugInConfig.SubGridView.RowSelectedStyle = defaultPlugInConfig.SubGridView.RowSelectedStyle;
        }

        /// <summary>
        /// Writes current summaries into the config before saving it, so footer changes persist
        /// across sessions.
        /// </summary>
        public void UnInitialize()
        {
            SaveSummary();
            XmlHelper.XmlSerializeToFile(PlugInConfig, Resources.ConfigPath + "\\" + Resources.PlugInName + ".xml");
        }
        /// <summary>
        /// For each grid column with a config entry, replaces its saved summaries with the ones now
        /// on the grid, each paired with the format that InitSummaryFormat gives its type.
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
                        PlugInConfig.SubGridView[gridView.Columns[i].Name].Summarys.Add(
                            new ColumnSummary
                            {
                                Summary = ((GridSummaryItem)gridView.Columns[i].Summary[j]).SummaryType.ToString(),
                                SummaryFormat = InitSummaryFormat(((GridSummaryItem)gridView.Columns[i].Summary[j]).SummaryType)
                            });
                    }
                }
            }
        }

        /// <summary>
        /// Sets one cell on the UI thread. mark is a DataTable.Select filter expression, for
        /// example "ID = 'x'", and only the first matching row is changed. Calls made before the
        /// handle exists are dropped.
        /// </summary>
        public void PushTypeData(object data, string mark, string colName)
        {

            if (!this.IsHandleCreated)
            {
                return;
            }
            this.BeginInvoke(new Action(() =>
            {
                DataRow[] drs;
                lock (dicSource)
                {
                    drs = dtSource.Select(mark);
                    if (drs.Length > 0)
                    {
                        drs[0].BeginEdit();
                        drs[0][colName] = data;
                        drs[0].EndEdit();
                    }
                }
            }
           ));
        }

        public void RemoveExchangeAlarm(string mark, string key, string colName)
        {
        }

        /// <summary>
        /// Each style section is copied, so later changes to the passed config do not alter this
        /// grid's settings; the result is applied and saved.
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
            XmlHelper.XmlSerializeToFile(PlugInConfig, Resources.ConfigPath + "\\" + Resources.PlugInName + ".xml");
        }

        #endregion

        #region 公共方法
        /// <summary>
        /// 根据COLUMN统计类型返回格式化字符串
        /// </summary>
        private string InitSummaryFormat(DevExpress.Data.SummaryItemType summaryType)
        {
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
        /// 按序设置列排序
        /// </summary>
        private void SortColumnIndex()
        {
            // Orders columns by numeric ShowIndex, passing 0 as the fallback for text that
            // getNumber cannot read. List.Sort is not stable, so columns with equal indexes may
            // swap.
            PlugInConfig.SubGridView.Columns.Sort(new Comparison<Column>(
                delegate(Column left, Column right)
                {
                    if (FuncHelper.getNumber(left.ShowIndex, 0) > FuncHelper.getNumber(right.ShowIndex, 0))
                    {
                        return 1;
                    }
                    else if (FuncHelper.getNumber(left.ShowIndex, 0) == FuncHelper.getNumber(right.ShowIndex, 0))
                    {
                        return 0;
                    }
                    else
                    {
                        return -1;
                    }
                }
                ));
            // Renumbers indexes to 0..n-1 in sorted order; for example "3", "-1" and "7" become
            // "1", "0" and "2".
            for (int i = 0; i < PlugInConfig.SubGridView.Columns.Count; i++)
            {
                PlugInConfig.SubGridView.Columns[i].ShowIndex = i.ToString();
            }
        }
        /// <summary>
        /// 根据SubGridView设置表格样式
        /// </summary>
        public void set_Grid(GridControl gControl, GridView gView, PlugInConfig pluginConfig)
        {
            try
            {
                // Hiding the grid is done by detaching the view rather than hiding the control.
                if (FuncHelper.getBool(pluginConfig.SubGridView.IsShow))
                {
                    gControl.MainView = gView;
                }
                else
                {
                    gControl.MainView = null;
                }
                gControl.LookAndFeel.SkinName = pluginConfig.Skin.SkinName;
                // Enum.Parse throws on a name it does not know; the catch logs it, and the
                // settings after the failing line are not applied.
                gControl.LookAndFeel.Style = (LookAndFeelStyle)Enum.Parse(typeof(LookAndFeelStyle), pluginConfig.Skin.Style);
                gControl.LookAndFeel.UseDefaultLookAndFeel = FuncHelper.getBool(pluginConfig.Skin.UseDefault);
                gView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
                gView.Name = pluginConfig.SubGridView.Name;
                gView.FocusRectStyle = (DrawFocusRectStyle)Enum.Parse(typeof(DrawFocusRectStyle), pluginConfig.SubGridView.GridParam.FocusRectStyle);//高亮显示选中行
                gView.OptionsBehavior.Editable = FuncHelper.getBool(pluginConfig.SubGridView.GridParam.Editable);
                gView.OptionsSelection.EnableAppearanceFocusedCell = FuncHelper.getBool(pluginConfig.SubGridView.GridParam.EnableAppearanceFocusedCell);//高亮显示选中列
                gView.OptionsCustomization.AllowSort = FuncHelper.getBool(pluginConfig.SubGridView.GridParam.AllowSort);//允许排序
                gView.OptionsCustomization.AllowColumnMoving = FuncHelper.getBool(pluginConfig.SubGridView.GridParam.AllowColumnMoving);//允许拖动列
                gView.OptionsView.ColumnAutoWidth = FuncHelper.getBool(pluginConfig.SubGridView.GridParam.ColumnAutoWidth);//自动调整列宽
                gView.OptionsMenu.EnableColumnMenu = FuncHelper.getBool(pluginConfig.SubGridView.GridParam.EnableColumnMenu);//右键菜单
                gView.Appearance.FixedLine.BackColor = FuncHelper.getColor(pluginConfig.SubGridView.GridParam.FixedLineColor, Color.Black);//固定列颜色
                gView.FixedLineWidth = FuncHelper.getNumber(pluginConfig.SubGridView.GridParam.FixedLineWidth, 1);//固定列宽度
                gView.RowHeight = FuncHelper.getNumber(pluginConfig.SubGridView.GridParam.RowHeight, 25);//行高
                gView.OptionsView.ShowGroupPanel = FuncHelper.getBool(pluginConfig.SubGridView.GridParam.ShowGroupPanel);
                gView.OptionsView.ShowIndicator = FuncHelper.getBool(pluginConfig.SubGridView.GridParam.ShowIndicator);//行首

                gView.Appearance.Row.Font = FuncHelper.getFont(pluginConfig.SubGridView.ContentStyle.FontName,
                    pluginConfig.SubGridView.ContentStyle.FontSize,
                    Resources.FontSize,
                    pluginConfig.SubGridView.ContentStyle.IsBold,
                    pluginConfig.SubGridView.ContentStyle.IsItalic,
                    pluginConfig.SubGridView.ContentStyle.IsStriteout,
                    pluginConfig.SubGridView.ContentStyle.IsUnderline);//正常字体
                gView.Appearance.Row.ForeColor = FuncHelper.getColor(pluginConfig.SubGridView.ContentStyle.ForeColor, Color.Black);//字体颜色
                gView.Appearance.Empty.BackColor = FuncHelper.getColor(pluginConfig.SubGridView.ContentStyle.BackColor, Color.White);//正常背景
                gView.Appearance.Empty.BackColor2 = FuncHelper.getColor(pluginConfig.SubGridView.ContentStyle.BackColor2, Color.White);//渐变背景
                gView.Appearance.Empty.GradientMode = (LinearGradientMode)Enum.Parse(typeof(LinearGradientMode), pluginConfig.SubGridView.ContentStyle.GradientMode);//渐变模式

                gView.Appearance.HeaderPanel.Font = FuncHelper.getFont(pluginConfig.SubGridView.HeaderStyle.FontName,
                    pluginConfig.SubGridView.HeaderStyle.FontSize,
                    Resources.FontSize,
                    pluginConfig.SubGridView.HeaderStyle.IsBold,
                    pluginConfig.SubGridView.HeaderStyle.IsItalic,
                    pluginConfig.SubGridView.HeaderStyle.IsStriteout,
                    pluginConfig.SubGridView.HeaderStyle.IsUnderline);//正常字体
                gView.Appearance.HeaderPanel.ForeColor = FuncHelper.getColor(pluginConfig.SubGridView.HeaderStyle.ForeColor, Color.Black);//字体颜色
                gView.Appearance.HeaderPanel.BackColor = FuncHelper.getColor(pluginConfig.SubGridView.HeaderStyle.BackColor, Color.White);//正常背景
                gView.Appearance.HeaderPanel.BackColor2 = FuncHelper.getColor(pluginConfig.SubGridView.HeaderStyle.BackColor2, Color.White);//渐变背景
                gView.Appearance.HeaderPanel.GradientMode = (LinearGradientMode)Enum.Parse(typeof(LinearGradientMode), pluginConfig.SubGridView.HeaderStyle.GradientMode);//渐变模式

                gView.OptionsView.ShowFooter = FuncHelper.getBool(pluginConfig.SubGridView.FooterPanel.ShowFooter);//统计栏
                gView.Appearance.FooterPanel.Font = FuncHelper.getFont(pluginConfig.SubGridView.FooterPanel.FontName,
                    pluginConfig.SubGridView.FooterPanel.FontSize,
                    Resources.FontSize,
                    "False",
                    "False",
                    "False",
                    "False");//正常字体
                gView.Appearance.FooterPanel.ForeColor = FuncHelper.getColor(pluginConfig.SubGridView.FooterPanel.ForeColor, Color.Black);//字体颜色
                gView.Appearance.FooterPanel.BackColor = FuncHelper.getColor(pluginConfig.SubGridView.FooterPanel.BackColor, Color.White);//正常背景
                gView.Appearance.FooterPanel.BackColor2 = FuncHelper.getColor(pluginConfig.SubGridView.FooterPanel.BackColor2, Color.White);//渐变背景
                gView.Appearance.FooterPanel.TextOptions.HAlignment = (HorzAlignment)Enum.Parse(typeof(HorzAlignment), pluginConfig.SubGridView.FooterPanel.HAlignment);//左右
                gView.Appearance.FooterPanel.GradientMode = (LinearGradientMode)Enum.Parse(typeof(LinearGradientMode), pluginConfig.SubGridView.FooterPanel.GradientMode);//渐变模式

                gView.OptionsView.EnableAppearanceOddRow = true;//开启设置单数行外观
                gView.OptionsView.EnableAppearanceEvenRow = true;//开启设置偶数行外观
                gView.Appearance.OddRow.BackColor = FuncHelper.getColor(pluginConfig.SubGridView.Other.OddRowColor, Color.White);//单数行颜色
                gView.Appearance.EvenRow.BackColor = FuncHelper.getColor(pluginConfig.SubGridView.Other.EvenRowColor, Color.Gray);//偶数行颜色
                gView.Appearance.VertLine.BackColor = FuncHelper.getBool(pluginConfig.SubGridView.Other.ShowGridLine) ? FuncHelper.getColor(pluginConfig.SubGridView.Other.GridLineColor, Color.Blue) : Color.Transparent;//竖向分割线
                gView.Appearance.HorzLine.BackColor = FuncHelper.getBool(pluginConfig.SubGridView.Other.ShowGridLine) ? FuncHelper.getColor(pluginConfig.SubGridView.Other.GridLineColor, Color.Blue) : Color.Transparent;//横向分割线


                gView.Appearance.FocusedRow.Font = FuncHelper.getFont(pluginConfig.SubGridView.RowSelectedStyle.FontName,
                    pluginConfig.SubGridView.RowSelectedStyle.FontSize,
                    Resources.FontSize,
                    "False",
                    "False",
                    "False",
                    "False");//选中行正常字体
                gView.Appearance.FocusedRow.GradientMode = (LinearGradientMode)Enum.Parse(typeof(LinearGradientMode), pluginConfig.SubGridView.RowSelectedStyle.GradientMode);//选中行渐变模式
                gView.Appearance.FocusedRow.ForeColor = FuncHelper.getColor(pluginConfig.SubGridView.RowSelectedStyle.ForeColor, Color.Black);//选中行字体颜色
                gView.Appearance.FocusedRow.BackColor = FuncHelper.getColor(pluginConfig.SubGridView.RowSelectedStyle.BackColor, Color.White);//选中行正常背景
                gView.Appearance.FocusedRow.BackColor2 = FuncHelper.getColor(pluginConfig.SubGridView.RowSelectedStyle.BackColor2, Color.White);//选中行渐变背景
                gView.Appearance.HideSelectionRow.BackColor = FuncHelper.getColor(pluginConfig.SubGridView.RowHideSelectedStyle.BackColor, Color.White);//失去焦点选中行正常背景
                gView.Appearance.HideSelectionRow.ForeColor = FuncHelper.getColor(pluginConfig.SubGridView.RowHideSelectedStyle.ForeColor, Color.Black);//失去焦点选中行字体颜色
            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.Error, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Reads the whole file into an array sized to its length with a single Read call, then
        /// closes the stream.
        /// </summary>
        private byte[] get_ImageByte(string imagePath)
        {
            FileStream fs = new FileStream(imagePath, FileMode.Open);
            byte[] ImageBytes = new byte[fs.Length];
            fs.Read(ImageBytes, 0, ImageBytes.Length);
            fs.Close();
            return ImageBytes;
        }

        /// <summary>
        /// Rebuilds the table from the configured columns under the dicSource lock, clearing the ID
        /// map and grid columns so no stale row references survive. Each DataType is resolved as a
        /// System type, e.g. "Double" becomes System.Double.
        /// </summary>
        public void reg_DataTable()
        {
            lock (dicSource)
            {
                dtSource = new DataTable();
                dicSource.Clear();
                gridView.Columns.Clear();
                foreach (Column column in PlugInConfig.SubGridView.Columns)
                {
                    dtSource.Columns.Add(column.Name, Type.GetType("System." + column.DataType));
                }
                // ID is appended last, matching the value QueueComputeWarning adds last, and
                // set_GridColumn hides it.
                dtSource.Columns.Add("ID", typeof(String));
                // Binding the new table makes the grid create columns from it.
                gridControl.DataSource = dtSource;
            }
        }
        /// <summary>
        /// 根据SubGridView设置列样式
        /// </summary>
        public void set_GridColumn()
        {
            try
            {
                // Works on a copy of SubGridView, so the saved config is not changed while columns
                // are set up.
                SubGridView subGridView = PlugInConfig.SubGridView.Copy();
                foreach (Column column in subGridView.Columns)
                {
                    // Looks each configured column up by name in the grid's columns; one missing
                    // from the grid throws and is logged, leaving the remaining columns unset.
                    gridView.Columns[column.Name].OptionsFilter.FilterPopupMode = FilterPopupMode.CheckedList;
                    gridView.Columns[column.Name].Name = column.Name;
                    gridView.Columns[column.Name].Caption = column.DisplayName;
                    gridView.Columns[column.Name].Width = FuncHelper.getNumber(column.Width, 80);
                    gridView.Columns[column.Name].AppearanceCell.TextOptions.HAlignment = (HorzAlignment)Enum.Parse(typeof(HorzAlignment), column.Alignment);
                    gridView.Columns[column.Name].AppearanceHeader.TextOptions.HAlignment = (HorzAlignment)Enum.Parse(typeof(HorzAlignment), column.Alignment);
                    gridView.Columns[column.Name].Fixed = (FixedStyle)Enum.Parse(typeof(FixedStyle), column.Fixed);
                    gridView.Columns[column.Name].VisibleIndex = FuncHelper.getNumber(column.ShowIndex, 0);
                    gridView.Columns[column.Name].Visible = FuncHelper.getBool(column.IsShow);
                    foreach (ColumnSummary summary in column.Summarys)
                    {
                        gridView.Columns[column.Name].Summary.Add((DevExpress.Data.SummaryItemType)Enum.Parse(typeof(DevExpress.Data.SummaryItemType), summary.Summary), column.Name, summary.SummaryFormat);
                    }
                }
                // The ID column is kept in the grid only to match rows and is never shown.
                gridView.Columns["ID"].Name = "ID";
                gridView.Columns["ID"].Visible = false;
            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.Error, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }
        /// <summary>
        /// 设置查询
        /// </summary>
        public void set_Filter(string filter)
        {
            gridView.ActiveFilterString = filter;
        }
        /// <summary>
        /// 设置默认表格列
        /// </summary>
        /// <param name="pluginConfig"></param>
        public void set_DefaultColumn(LorsaTra.Module.Grid.PlugInConfig pluginConfig)
        {
            ColumnSummary summary1 = new ColumnSummary()
            {
                Summary = "Count",
                SummaryFormat = "N  {0}"
            };
            ColumnSummary summary2 = new ColumnSummary()
            {
                Summary = "Sum",
                SummaryFormat = "Σ  {0:N2}"
            };

            pluginConfig.SubGridView.Columns = new List<Column>
            {
                new Column{
                    Name="AccountID",
                    DisplayName="账户",
                    ShowIndex="0",
                    Alignment="Near",
                    Fixed="Left",
                    Width="87",
                    DataType="String",
                    Summarys=new List<ColumnSummary>{summary1}
                },
                new Column{
                    Name="AccountName",
                    DisplayName="账户名称",
                    ShowIndex="1",
                    Alignment="Near",
                    Fixed="Left",
                    Width="94",
                    DataType="String"
                },
                new Column{
                    Name="InstrumentID",
                    DisplayName="合约",
                    ShowIndex="2",
                    Alignment="Near",
                    Fixed="None",
                    Width="80",
                    DataType="String"
                },
                new Column{
                    Name="ProductID",
                    DisplayName="品种",
                    ShowIndex="3",
                    Alignment="Near",
                    Fixed="None",
                    Width="59",
                    DataType="String"
                },
                new Column{
                    Name="Direction",
                    DisplayName="买卖",
                    ShowIndex="4",
                    Alignment="Near",
                    Fixed="None",
                    Width="68",
                    DataType="String"
                },
                new Column{
                    Name="OffsetFlag",
                    DisplayName="开平",
                    ShowIndex="5",
                    Alignment="Near",
                    Fixed="None",
                    Width="52",
                    DataType="String"
                },
                new Column{
                    Name="Price",
                    DisplayName="成交均价",
                    ShowIndex="6",
                    Alignment="Near",
                    Fixed="None",
                    Width="80",
                    DataType="Double"
                },
                new Column{
                    Name="Volume",
                    DisplayName="成交手数",
                    ShowIndex="7",
                    Alignment="Far",
                    Fixed="None",
                    Width="80",
                    DataType="Double",
                    Summarys=new List<ColumnSummary>{summary2}
                },
                new Column{
                    Name="Commission",
                    DisplayName="手续费",
                    ShowIndex="8",
                    Alignment="Far",
                    Fixed="None",
                    Width="96",
                    DataType="Double",
                    Summarys=new List<ColumnSummary>{summary2}
                },
                new Column{
                    Name="HedgeFlag",
                    DisplayName="投保",
                    ShowIndex="9",
                    Alignment="Near",
                    Fixed="None",
                    Width="80",
                    DataType="String"
                },
                new Column{
                    Name="ExchangeID",
                    DisplayName="交易所",
                    ShowIndex="10",
                    Alignment="Near",
                    Fixed="None",
                    Width="80",
                    DataType="String"
                }
            };
        }

        /// <summary>
        /// Exports the table on the UI thread: snapshots the data and config under their locks,
        /// drops the ID, AlarmStr and Alarm columns, and renames columns to their display names.
        /// Hidden columns, whose ShowIndex is "-1", are moved to the end in configuration order.
        /// The file is named "TradeTotals_" plus a yy_MM_ddHHmmss timestamp.
        /// </summary>
        public void SaveDataTo(string path)
        {
            gridControl.BeginInvoke(new Action(() =>
            {
                try
                {
                    DataTable dt = new DataTable();
                    // This local deliberately shadows the field so the export works on a copy.
                    PlugInConfig PlugInConfig = null;
                    lock (dicSource)
                    {
                        dt = dtSource.Copy();
                    }
                    lock (this.PlugInConfig)
                    {
                        PlugInConfig = this.PlugInConfig.Copy();
                    }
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
                    PlugInConfig.SubGridView.Columns.ForEach((s) =>
                    {
                        if (dt.Columns.Contains(s.Name))
                        {
                            DataColumn column = dt.Columns[s.Name];
                            // Two configured columns with the same display name would make this
                            // rename throw; the catch logs it and nothing is exported.
                            column.ColumnName = s.DisplayName;
                            if (s.ShowIndex == "-1")
                            {
                                column.SetOrdinal(dt.Columns.Count - 1);
                            }
                        }
                    });
                    FuncHelper.ExportToSvc(dt, path, string.Format("{0}_{1}", "TradeTotals", DateTime.Now.ToString("yy_MM_ddHHmmss")));
                }
                catch (Exception ex)
                {
                    CallBack.KNLogsWrite(LogEnum.Error, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                }
            }));
        }
        #endregion
        #endregion
    }
}
