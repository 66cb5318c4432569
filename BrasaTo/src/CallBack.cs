/*
 * Routes each plug-in call to one of three places. Subscriptions and broadcasts go through the
 * plug-in registry and DataMemory.PushData, and queries hand back copies of DataMemory caches made
 * under their locks. Alarm updates keep a private table keyed by mark, and DataMemory.AlarmLevel
 * is recomputed from it after each change. Subscription replays and alarm pushes run the receiving
 * plug-in's PushData on the calling thread once the cache or alarm lock is released. The delegate
 * properties are invoked as they stand, so MainForm must assign each one before the call that uses
 * it arrives.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BralezaDataManager;
using BralezaIPlugIn;
using BralezaIPlugIn.IFactory;
using JalroNex;
using LorsaTra;
using LorsaTra.Module.Config;
using LorsaTra.Module.Grid;
using LorsaTra.Trade;
using LorsaTra.Trade.KNMessage;
using ZenmeLia;

namespace BrasaTo
{
    /// <summary>
    /// The shell's side of the plug-in contract: one instance, handed to MainForm and to every
    /// plug-in's Initialize, which casts it to the interface of its kind. Requests go to the trade
    /// API import of the same name, queries answer from DataMemory, and what needs the main window
    /// goes through the delegates MainForm sets.
    /// </summary>
    public class CallBack : ILogCallBack, IOrderCallBack, IPositionCallBack, ITradeDetailsCallBack, ITradeTotalCallBack,
        IModuleRightCallBack, IModifyOperatorPasswordCallBack, IRestOperatorPasswordCallBack, IModuleNickNameCallBack,
        IModuleDispalyCallBack, ILockSystemCallBack, ISystemDisconnect, IStatusBarCallBack, IMainFormRibbonControl, IOperationlogCallBack
    {
        /// <summary>
        /// Each of these is invoked without a null check by the method of matching name, so each
        /// must be set before plug-ins start calling.
        /// </summary>
        public Func<string, bool> GetModuleVisibleDelegate { get; set; }
        public Func<string, bool> SetModuleVisibleDelegate { get; set; }
        public Action<string, string, bool> ShowDisconnectDelegate { get; set; }
        public Action<EventHandler> LockSystemCallBackDelegate { get; set; }
        public Action<int> UpdateMainHideAccountsDelegate { get; set; }
        public Func<object> GetMainFormRibbonControlDelegate { get; set; }

        /// <summary>
        /// The same instance is returned to every plug-in that asks, so a change one plug-in makes
        /// is seen by all.
        /// </summary>
        private MainAccountInfos mainAccountInfos;
        /// <summary>
        /// A multicast delegate that combines every handler passed to BindLogEvent, and null until
        /// the first bind.
        /// </summary>
        private Action<LogEnum, DateTime, string, string> logWrite;
        //报警中的信息：报警标识 → 报警
        private Dictionary<string, AlarmInfo> alarms = new Dictionary<string, AlarmInfo>();
        //已有菜单的模块
        private List<string> modules = new List<string>();
        private PlugInConfig allGridStyle;

        public CallBack(MainAccountInfos mainAccountInfos)
        {
            this.mainAccountInfos = mainAccountInfos;
        }

        #region 基础
        /// <summary>
        /// Subscribes the plug-in to the message (once) and hands it what DataMemory already holds
        /// of that kind, since the login pushed its data before the plug-ins were loaded.
        /// </summary>
        public void RequestSubscriptionData(KNApiEnumMsgType msgType, IPlugIn plugIn)
        {
            AvailablePlugins plugins = PlugInManages.PluginManager.Plugins;
            // Membership is checked by PlugInName, so a plug-in that subscribes twice to one type
            // is registered once. The cache is still replayed on every call, so a repeat
            // subscription delivers the cached data again.
            if (!plugins.Find(msgType).Contains(plugIn.PlugInName))
            {
                plugins.Add(msgType, new AvailablePlugin { Instance = plugIn });
            }
            foreach (object data in this.CachedData(msgType))
            {
                plugIn.PushData(msgType, data);
            }
        }

        /// <summary>
        /// Copies the cache for the type into a new list while holding the cache's lock, so the
        /// plug-in's PushData later runs with no cache locked. Types not listed in the switch give
        /// an empty list.
        /// </summary>
        private List<object> CachedData(KNApiEnumMsgType msgType)
        {
            List<object> data = new List<object>();
            IDictionary cache = null;
            switch (msgType)
            {
                case KNApiEnumMsgType.KN_QRYINVESTOR: cache = DataMemory.InvestorInfos; break;
                case KNApiEnumMsgType.KN_QRYORDER: cache = DataMemory.OrderInfos; break;
                case KNApiEnumMsgType.KN_QRYPOSITION: cache = DataMemory.PositionInfos; break;
                case KNApiEnumMsgType.KN_QRYTRADER: cache = DataMemory.TradeDetailInfos; break;
                case KNApiEnumMsgType.KN_QRYTRADERING: cache = DataMemory.TradeTotalInfos; break;
                case KNApiEnumMsgType.KN_QRYTRADINGACCOUNT: cache = DataMemory.FundInfos; break;
                case KNApiEnumMsgType.KN_EXCHANGESTATUS: cache = DataMemory.ExchangeStatus; break;
                // Holds the level 1-4 alarms that are still active, so a newly subscribed alarm
                // view sees what is still raised.
                case KNApiEnumMsgType.OnRtnRiskMarketInfo: cache = this.alarms; break;
                case KNApiEnumMsgType.KN_SUBMONITORINFO:
                    // OperJS keeps the monitor right as one entry per bit.
                    lock (DataMemory.OperJS)
                    {
                        if (DataMemory.OperJS.Count > 0)
                        {
                            // Sums the keys whose value is true to rebuild the mask, so {2:false,
                            // 4:true, 8:true} sends right 12. With no entries nothing is sent for
                            // this type.
                            data.Add(new MonitorRightRsp { right = DataMemory.OperJS.Where(s => s.Value).Sum(s => s.Key) });
                        }
                    }
                    break;
            }
            if (cache != null)
            {
                lock (cache)
                {
                    // Values are read through the non-generic IDictionary view and handed on as
                    // object. For PositionInfos each value is the object[] pair itself.
                    foreach (object value in cache.Values)
                    {
                        data.Add(value);
                    }
                }
            }
            return data;
        }

        public void KNLogsWrite(LogEnum level, DateTime time, string account, string msg)
        {
            // Reads the field once so that the null check and the call use the same delegate. With
            // no log handler bound, the message is dropped.
            Action<LogEnum, DateTime, string, string> write = this.logWrite;
            if (write != null)
            {
                write(level, time, account, msg);
            }
        }

        //操作日志插件写日志
        public void BindLogEvent(Action<LogEnum, DateTime, string, string> logWrite)
        {
            // Combines rather than replaces, so every bound handler receives each KNLogsWrite.
            this.logWrite += logWrite;
        }

        /// <summary>
        /// Local time moved by the SHFE offset that the first login answer gave.
        /// </summary>
        public DateTime GetExchangeTime()
        {
            TimeSpan span;
            lock (DataMemory.ExchangeTimeValue)
            {
                // With no SHFE entry the span stays zero and local time is returned. For example,
                // a local time of 10:00:05 with an offset of 5 seconds gives 10:00:00.
                DataMemory.ExchangeTimeValue.TryGetValue("SHFE", out span);
            }
            return DateTime.Now - span;
        }

        public MainAccountInfos GetMainAccountInfos()
        {
            return this.mainAccountInfos;
        }

        public PlugInConfig AllGridStyle
        {
            set
            {
                // The style is stored first and then given to each loaded plug-in. Plug-ins that
                // are not IPlate drop out at the as-cast.
                this.allGridStyle = value;
                // Every grid plug-in the program has loaded takes the style and saves it.
                foreach (AvailablePlugin plugin in PlugInManages.PluginManager.Plugins.AllPlugins.Values)
                {
                    (plugin.Instance as IPlate)?.set_AppiontStyle(value);
                }
            }
        }

        public SystemSetting Setting
        {
            // Returns the shared instance itself, not a copy.
            get { return DataMemory.MainSystemSetting; }
        }

        public string TradingDay
        {
            get { return DataMemory.TradingDay; }
        }

        public Dictionary<string, TimeSpan> ExchangeTime
        {
            // Returns the live dictionary, so a caller must lock it while reading, as
            // GetExchangeTime does.
            get { return DataMemory.ExchangeTimeValue; }
        }

        public bool getMdState()
        {
            return DataMemory.MdState;
        }

        public object GetMainFormRibbonControl()
        {
            return this.GetMainFormRibbonControlDelegate();
        }

        /// <summary>
        /// Builds a new dictionary with the same entries while holding the cache's lock, so the
        /// caller can iterate or edit it without racing the writers. Later changes to the cache do
        /// not show in it.
        /// </summary>
        private static Dictionary<TKey, TValue> Copy<TKey, TValue>(Dictionary<TKey, TValue> cache)
        {
            lock (cache)
            {
                return new Dictionary<TKey, TValue>(cache);
            }
        }
        #endregion

        #region 委托、持仓
        public Dictionary<int, bool> RequestMonitorRight()
        {
            return Copy(DataMemory.OperJS);
        }

        //撤单权限
        public bool RequestCancelOrder()
        {
            bool right;
            // Bit 8 must be present and true, and a missing entry means the right is absent.
            return this.RequestMonitorRight().TryGetValue(8, out right) && right;
        }

        //平仓权限
        public bool RequestClose()
        {
            bool right;
            // The same test for bit 4.
            return this.RequestMonitorRight().TryGetValue(4, out right) && right;
        }

        /// <summary>
        /// Forwards to the trade API and returns its code unchanged, as the other Req methods in
        /// this class do.
        /// </summary>
        public int ReqCancelOrderAction(string userID, string orderSysID, string exchangeID)
        {
            return KNTradeInterface.KNTradeApi.ReqCancelOrderAction(userID, orderSysID, exchangeID);
        }

        /// <summary>
        /// Cancels every order of the account that is still working (queueing or not yet
        /// queueing, traded in part or not at all).
        /// </summary>
        public void CancelUserOrder(string userID)
        {
            List<CThostFtdcOrderField> orders;
            lock (DataMemory.OrderInfos)
            {
                // The account's orders are copied under the lock, and the cancels are sent outside
                // it, so no API call runs while OrderInfos is locked.
                orders = DataMemory.OrderInfos.Values.Select(s => s.OrderField).Where(s => s.InvestorID == userID).ToList();
            }
            foreach (CThostFtdcOrderField order in orders)
            {
                // Only these four working states are cancelled; every other status is skipped.
                switch (order.OrderStatus)
                {
                    case TThostFtdcOrderStatusType.PartTradedQueueing:
                    case TThostFtdcOrderStatusType.PartTradedNotQueueing:
                    case TThostFtdcOrderStatusType.NoTradeQueueing:
                    case TThostFtdcOrderStatusType.NoTradeNotQueueing:
                        this.ReqCancelOrderAction(userID, order.OrderSysID, order.ExchangeID);
                        break;
                }
            }
        }

        public int ClearPosition(string userID, int volumeType, int priceType, int exchangeType)
        {
            return KNTradeInterface.KNTradeApi.ClearPosition(userID, volumeType, priceType, exchangeType);
        }

        public int ReqMarketOrderInsert(string userID, string instrumentID, char direction, string combOffsetFlag, int volumeTotalOriginal, string combHedgeFlag)
        {
            return KNTradeInterface.KNTradeApi.ReqMarketOrderInsert(userID, instrumentID, direction, combOffsetFlag, volumeTotalOriginal, combHedgeFlag);
        }

        public void AccountInvestorOffset(string userID, char hedgeFlag, char direction, string instrumentID, double openPrice, ref int openVolume, ref int closeTodayVolume, ref int closeVolume)
        {
            KNTradeInterface.KNTradeApi.AccountInvestorOffset(userID, hedgeFlag, direction, instrumentID, openPrice, ref openVolume, ref closeTodayVolume, ref closeVolume);
        }
        #endregion

        #region 报警
        //持仓报警
        public void set_AddAlarmMsg(string key, AlarmInfo info)
        {
            // Takes the same mark-keyed path as AddAlarmMsg, but leaves the online count
            // untouched.
            this.AddAlarm(info);
        }

        /// <summary>
        /// Set by the connect plug-in on every account connect and disconnect, so the title's
        /// online count is brought up to date here too.
        /// </summary>
        public AlarmInfo AddAlarmMsg
        {
            set
            {
                this.AddAlarm(value);
                // Refreshes the main window after the alarm has been filed and pushed.
                this.UpdateMainHideAccountsDelegate(-100);
            }
        }

        //移除插件的报警
        public string RemoveAlarmMsg
        {
            set
            {
                lock (this.alarms)
                {
                    // The marks are copied with ToList first, because removing entries from a
                    // dictionary while enumerating it throws InvalidOperationException.
                    foreach (string mark in this.alarms.Where(s => s.Value.A_PlugInName == value).Select(s => s.Key).ToList())
                    {
                        this.alarms.Remove(mark);
                    }
                    // Recomputed inside the same lock so the level matches the list just left.
                    // Nothing is pushed to plug-ins here, unlike in AddAlarm.
                    this.UpdateAlarmLevel();
                }
            }
        }

        /// <summary>
        /// An alarm of level 1-4 stays in the list under its mark until the same mark comes back
        /// with level 0 (back to normal); every message goes to the alarm log.
        /// </summary>
        private void AddAlarm(AlarmInfo info)
        {
            lock (this.alarms)
            {
                int level;
                // A level of "3" keeps or replaces the alarm under its mark. A level of "0", an
                // empty string or any non-number removes the mark, and removing an absent mark
                // does nothing.
                if (int.TryParse(info.A_Level, out level) && level > 0)
                {
                    this.alarms[info.A_Mark] = info;
                }
                else
                {
                    this.alarms.Remove(info.A_Mark);
                }
                this.UpdateAlarmLevel();
            }
            // Pushed after the lock is released, for every message including level 0, so alarm
            // views see alarms end as well as start.
            DataMemory.PushData(KNApiEnumMsgType.OnRtnRiskMarketInfo, info);
        }

        //声音报警取报警中的最高级别
        private void UpdateAlarmLevel()
        {
            // Only alarms with sound enabled count: levels 2 and 4 where only the 2 has sound give
            // 2, and none with sound gives 0. Parse cannot fail, because AddAlarm stores only
            // levels that parsed above 0. The callers already hold the alarms lock.
            DataMemory.AlarmLevel = this.alarms.Values.Where(s => s.A_EnabledSound).Select(s => int.Parse(s.A_Level)).DefaultIfEmpty(0).Max();
        }

        public void ShowDisconnect(string title, string msg, bool show)
        {
            this.ShowDisconnectDelegate(title, msg, show);
        }
        #endregion

        #region 权限
        public void ClearRight()
        {
            // Each cache is cleared under its own lock, one after another, so a reader between the
            // steps can find some tables empty and others still full.
            lock (DataMemory.FundRightFields)
            {
                DataMemory.FundRightFields.Clear();
            }
            lock (DataMemory.VolumeRightFields)
            {
                DataMemory.VolumeRightFields.Clear();
            }
            lock (DataMemory.ProductRightFields)
            {
                DataMemory.ProductRightFields.Clear();
            }
            lock (DataMemory.BSOffsetRightFields)
            {
                DataMemory.BSOffsetRightFields.Clear();
            }
            lock (DataMemory.ProductVolumeLimitRights)
            {
                DataMemory.ProductVolumeLimitRights.Clear();
            }
            lock (DataMemory.FuncRightFields)
            {
                DataMemory.FuncRightFields.Clear();
            }
        }

        /// <summary>
        /// Drops the product right from the cache (the caller then sends the delete); -100 when
        /// the account is not connected.
        /// </summary>
        public int DeleteProductRight(string userID, string productID)
        {
            bool online;
            lock (DataMemory.AccountState)
            {
                // TryGetValue leaves online false for an account missing from AccountState, so
                // that account counts as offline.
                DataMemory.AccountState.TryGetValue(userID, out online);
            }
            if (!online)
            {
                return -100;
            }
            lock (DataMemory.ProductRightFields)
            {
                // The key is the user ID followed by the product ID, so "A01" and "cu" give
                // "A01cu".
                DataMemory.ProductRightFields.Remove(userID + productID);
            }
            return 0;
        }

        public int ReqQrySubTradeRight(string userID)
        {
            return KNTradeInterface.KNTradeApi.ReqQrySubTradeRight(userID);
        }

        public int ReqQryFundRight(string userID)
        {
            return KNTradeInterface.KNTradeApi.ReqQryFundRight(userID);
        }

        public int ReqQryFuncRight(string userID)
        {
            return KNTradeInterface.KNTradeApi.ReqQryFuncRight(userID);
        }

        public int ReqQryProductRight(string userID, string productID)
        {
            return KNTradeInterface.KNTradeApi.ReqQryProductRight(userID, productID);
        }

        public int ReqQryVolumeRight(string userID, string productID)
        {
            return KNTradeInterface.KNTradeApi.ReqQryVolumeRight(userID, productID);
        }

        public int ReqQryProductVolumeLimitRight(string userID, string productID)
        {
            return KNTradeInterface.KNTradeApi.ReqQryProductVolumeLimitRight(userID, productID);
        }

        public int ReqSetFundRight(string userID, double risk_rate, double dynamic_fund, bool bPermanent)
        {
            return KNTradeInterface.KNTradeApi.ReqSetFundRight(userID, risk_rate, dynamic_fund, bPermanent);
        }

        public int ReqSetFuncRight(string userID, string funcName, char funcType, string funcBody, string description, bool bPermanent)
        {
            return KNTradeInterface.KNTradeApi.ReqSetFuncRight(userID, funcName, funcType, funcBody, description, bPermanent);
        }

        public int ReqSetProductVolumeLimitRight(string userID, string productID, int positionNetVolume, int positionTotalVolume, int onceOpenVolume, char permanentFlag)
        {
            return KNTradeInterface.KNTradeApi.ReqSetProductVolumeLimitRight(userID, productID, positionNetVolume, positionTotalVolume, onceOpenVolume, permanentFlag);
        }

        public int ReqSetSubProductRight(string userID, char operatorFlag, string productID, char instrumentType)
        {
            return KNTradeInterface.KNTradeApi.ReqSetSubProductRight(userID, operatorFlag, productID, instrumentType);
        }

        public int ReqSetSubTradeRight(string userID, char nightForbid, int remain_forbid, char openFlag, char permanentFlag)
        {
            return KNTradeInterface.KNTradeApi.ReqSetSubTradeRight(userID, nightForbid, remain_forbid, openFlag, permanentFlag);
        }

        public int ReqSetVolumeRight(string userID, string productID, int order_open_volume, int trade_volume, int cancel_count, int order_open_count, bool bPermanent)
        {
            return KNTradeInterface.KNTradeApi.ReqSetVolumeRight(userID, productID, order_open_volume, trade_volume, cancel_count, order_open_count, bPermanent);
        }

        public Dictionary<string, CThostFtdcInstrumentField> RequestInstorment()
        {
            // These Request methods hand out copies made by Copy, so plug-ins can edit what they
            // receive without touching the caches.
            return Copy(DataMemory.InstrumentsList);
        }

        public Dictionary<string, BSOffsetRightField> RequestQrySubTradeRight()
        {
            return Copy(DataMemory.BSOffsetRightFields);
        }

        public Dictionary<string, FundRightField> RequestQryFundRight()
        {
            return Copy(DataMemory.FundRightFields);
        }

        public Dictionary<string, FuncRightField> RequestQryFuncRight()
        {
            return Copy(DataMemory.FuncRightFields);
        }

        public Dictionary<string, ProductRightField> RequestQryProductRight()
        {
            return Copy(DataMemory.ProductRightFields);
        }

        public Dictionary<string, VolumeRightField> RequestQryVolumeRight()
        {
            return Copy(DataMemory.VolumeRightFields);
        }

        public Dictionary<string, ProductVolumeLimitRightField> RequestQryProductVolumeLimitRight()
        {
            return Copy(DataMemory.ProductVolumeLimitRights);
        }
        #endregion

        #region 密码
        public int ReqModifyOperatorPassword(string userID, string operatorID, string passOrg, string passNew)
        {
            return KNTradeInterface.KNTradeApi.ReqModifyOperatorPassword(userID, operatorID, passOrg, passNew);
        }

        public int ReqUserPasswordUpdate(string userID, string oldPassword, string newPassword)
        {
            return KNTradeInterface.KNTradeApi.ReqUserPasswordUpdate(userID, oldPassword, newPassword);
        }

        public int ReqResetSubAccountPassword(string userID, string password)
        {
            return KNTradeInterface.KNTradeApi.ReqResetSubAccountPassword(userID, password);
        }
        #endregion

        #region 主窗体
        //别名更新后通知各插件
        public void UpdateNickNameData(ModuleNickName nickName)
        {
            // Replaced before the push, so a plug-in that reads DataMemory.MainNickName while
            // handling SetPluginSkin gets the new value.
            DataMemory.MainNickName = nickName;
            DataMemory.PushData(KNApiEnumMsgType.SetPluginSkin, nickName);
        }

        public bool GetModuleVisible(string description)
        {
            return this.GetModuleVisibleDelegate(description);
        }

        //切换模块显示，视图菜单随之更新
        public bool SetModuleVisible(string description)
        {
            bool visible = this.SetModuleVisibleDelegate(description);
            // Pushed after the main window toggles the module, wrapped in an object[]. ModuleAdded
            // below sends the bare string, so receivers get two shapes.
            DataMemory.PushData(KNApiEnumMsgType.ModuleVisibleChanged, new object[] { description });
            return visible;
        }

        /// <summary>
        /// Called for each module panel the shell loads and whenever one closes: the first call
        /// adds the module to the view menu, later ones refresh its mark.
        /// </summary>
        public void UpdateMenuDockPanel(string description)
        {
            if (this.modules.Contains(description))
            {
                // Sent in the same object[] shape that SetModuleVisible uses.
                DataMemory.PushData(KNApiEnumMsgType.ModuleVisibleChanged, new object[] { description });
            }
            else
            {
                this.modules.Add(description);
                DataMemory.PushData(KNApiEnumMsgType.ModuleAdded, description);
            }
        }

        //锁定插件锁定主窗体
        public void LockSystem(Form form)
        {
            // The form reaches a plug-in only through a DOLOCATE subscription, and with no
            // subscriber the call has no effect.
            DataMemory.PushData(KNApiEnumMsgType.DOLOCATE, form);
        }

        public void LockSystemCallBack(EventHandler notifyiconClick)
        {
            // Hands the tray-icon click handler to the main window through MainForm's delegate.
            this.LockSystemCallBackDelegate(notifyiconClick);
        }
        #endregion
    }
}
