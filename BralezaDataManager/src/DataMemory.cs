/*
 * Holds the program's shared state as public static fields. Keyed caches are copied for plug-ins
 * by CallBack or replayed to them when they subscribe, and scalars hold the trading day, the
 * market-data flag and the alarm level. Each cache is locked on the dictionary object itself, the
 * same object CallBack locks, so readers and writers must use that very instance as the lock.
 * PushData delivers a message on the caller's thread to each plug-in registered for its type.
 */
using System;
using System.Collections.Generic;
using BralezaIPlugIn;
using JalroNex;
using LorsaTra.Module.Config;
using LorsaTra.Trade;
using LorsaTra.Trade.KNMessage;

namespace BralezaDataManager
{
    /// <summary>
    /// The program's data: what the trade API has sent, cached by key, and the shell's state.
    /// Callers lock a cache while they use it.
    /// </summary>
    public static class DataMemory
    {
        /// <summary>
        /// CallBack.RequestInstorment hands plug-ins a copy of this, taken under its lock.
        /// </summary>
        public static Dictionary<string, CThostFtdcInstrumentField> InstrumentsList = new Dictionary<string, CThostFtdcInstrumentField>();
        /// <summary>
        /// CallBack.CancelUserOrder reads each value's OrderField and filters the orders by
        /// InvestorID.
        /// </summary>
        public static Dictionary<string, CThostFtdcOrderDetailField> OrderInfos = new Dictionary<string, CThostFtdcOrderDetailField>();
        //持仓：{ CThostFtdcInvestorPositionField, KNSTPositionSummary }
        public static Dictionary<string, object[]> PositionInfos = new Dictionary<string, object[]>();
        /// <summary>
        /// This cache and the order, position, fund, investor and exchange-status caches are
        /// replayed to a plug-in when it subscribes to the matching message type.
        /// </summary>
        public static Dictionary<string, CThostFtdcTradeDetailField> TradeDetailInfos = new Dictionary<string, CThostFtdcTradeDetailField>();
        public static Dictionary<string, CThostFtdcTradeTotalField> TradeTotalInfos = new Dictionary<string, CThostFtdcTradeTotalField>();
        public static Dictionary<string, CThostFtdcTradingAccountDetailFundField> FundInfos = new Dictionary<string, CThostFtdcTradingAccountDetailFundField>();
        public static Dictionary<string, CThostFtdcInvestorField> InvestorInfos = new Dictionary<string, CThostFtdcInvestorField>();
        public static Dictionary<int, ExchangeStatus> ExchangeStatus = new Dictionary<int, ExchangeStatus>();
        public static Dictionary<string, TKNStatistics> StatisticsInfos = new Dictionary<string, TKNStatistics>();
        public static Dictionary<string, sMarketField> MarketList = new Dictionary<string, sMarketField>();
        /// <summary>
        /// CallBack.ClearRight empties these six right caches together. Product rights are keyed by
        /// the user ID followed by the product ID.
        /// </summary>
        public static Dictionary<string, FundRightField> FundRightFields = new Dictionary<string, FundRightField>();
        public static Dictionary<string, VolumeRightField> VolumeRightFields = new Dictionary<string, VolumeRightField>();
        public static Dictionary<string, ProductRightField> ProductRightFields = new Dictionary<string, ProductRightField>();
        public static Dictionary<string, BSOffsetRightField> BSOffsetRightFields = new Dictionary<string, BSOffsetRightField>();
        public static Dictionary<string, ProductVolumeLimitRightField> ProductVolumeLimitRights = new Dictionary<string, ProductVolumeLimitRightField>();
        public static Dictionary<string, FuncRightField> FuncRightFields = new Dictionary<string, FuncRightField>();
        //监控权限：位值 → 是否有
        public static Dictionary<int, bool> OperJS = new Dictionary<int, bool>();
        //账户 → 是否连接
        public static Dictionary<string, bool> AccountState = new Dictionary<string, bool>();
        //交易所 → 本地时间与交易所时间之差
        public static Dictionary<string, TimeSpan> ExchangeTimeValue = new Dictionary<string, TimeSpan>();
        /// <summary>
        /// Empty until assigned, and returned as it stands through CallBack.TradingDay.
        /// </summary>
        public static string TradingDay = "";
        public static bool MdState;
        //当前报警级别 0 正常, 1-4 绿黄橙红
        public static int AlarmLevel;
        /// <summary>
        /// CallBack.UpdateNickNameData replaces this as a whole before plug-ins are told of the
        /// change.
        /// </summary>
        public static ModuleNickName MainNickName = new ModuleNickName();
        /// <summary>
        /// CallBack.Setting returns this very instance, so a field that one plug-in changes changes
        /// for all of them.
        /// </summary>
        public static SystemSetting MainSystemSetting = new SystemSetting();

        /// <summary>
        /// Hands the message to every plug-in the plug-in manager lists for it, on the caller's
        /// thread.
        /// </summary>
        public static void PushData(KNApiEnumMsgType msgID, object obj)
        {
            AvailablePlugins plugins = PlugInManages.PluginManager.Plugins;
            // Find gives the names of the plug-ins subscribed to the type, and each name is looked
            // up in AllPlugins and called in turn. A slow plug-in delays the plug-ins after it,
            // and one that throws stops delivery to them.
            foreach (string name in plugins.Find(msgID))
            {
                plugins.AllPlugins[name].Instance.PushData(msgID, obj);
            }
        }
    }
}
