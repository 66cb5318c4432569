/*
 * Splits the shell's single callback object into views, one per plug-in kind, so each plug-in sees
 * just the calls it needs. Grid views get style and settings, and order and position views get
 * rights checks and trade requests. The rights editor gets query and set requests plus copies of
 * the right caches, and the other plug-ins get password, nickname, menu, lock, disconnect,
 * status-bar and log hooks. CallBack implements all of them, so each cast from the object passed
 * to Initialize succeeds. The status-bar, ribbon and log interfaces do not derive from
 * ICallBackBase, but a plug-in reaches them by casting that same object.
 */
using System;
using System.Collections.Generic;
using LorsaTra;
using LorsaTra.Module.Config;
using LorsaTra.Module.Grid;
using LorsaTra.Trade;

namespace BralezaIPlugIn.IFactory
{
    // What the shell's callback offers each plug-in. A plug-in casts the ICallBackBase handed to
    // Initialize to the interface of its kind; requests answer 0 when sent.

    //风控日志
    public interface ILogCallBack : ICallBackBase
    {
        /// <summary>
        /// Setting this pushes the style to every loaded IPlate plug-in, the caller included.
        /// </summary>
        PlugInConfig AllGridStyle { set; }
        SystemSetting Setting { get; }
        string TradingDay { get; }
    }

    //委托
    public interface IOrderCallBack : ICallBackBase
    {
        PlugInConfig AllGridStyle { set; }
        SystemSetting Setting { get; }
        /// <summary>
        /// This is the live offset dictionary, not a copy, so lock it while reading.
        /// </summary>
        Dictionary<string, TimeSpan> ExchangeTime { get; }
        int ReqCancelOrderAction(string userID, string orderSysID, string exchangeID);
        /// <summary>
        /// True only when the monitor right has an entry for bit 8 and that entry is true.
        /// </summary>
        bool RequestCancelOrder();
        /// <summary>
        /// Returns a copy of the monitor right, one entry per bit, taken under its lock.
        /// </summary>
        Dictionary<int, bool> RequestMonitorRight();
    }

    //持仓
    public interface IPositionCallBack : ICallBackBase
    {
        PlugInConfig AllGridStyle { set; }
        SystemSetting Setting { get; }
        Dictionary<int, bool> RequestMonitorRight();
        /// <summary>
        /// True only when the monitor right has an entry for bit 4 and that entry is true.
        /// </summary>
        bool RequestClose();
        void CancelUserOrder(string userID);
        int ClearPosition(string userID, int volumeType, int priceType, int exchangeType);
        int ReqMarketOrderInsert(string userID, string instrumentID, char direction, string combOffsetFlag, int volumeTotalOriginal, string combHedgeFlag);
        /// <summary>
        /// The three volumes are forwarded to the trade API by reference, so the caller reads back
        /// whatever values the API leaves in them.
        /// </summary>
        void AccountInvestorOffset(string userID, char hedgeFlag, char direction, string instrumentID, double openPrice, ref int openVolume, ref int closeTodayVolume, ref int closeVolume);
        /// <summary>
        /// The alarm is filed under info.A_Mark, and a level of 0 or a non-number clears that mark.
        /// </summary>
        void set_AddAlarmMsg(string key, AlarmInfo info);
    }

    //成交明细
    public interface ITradeDetailsCallBack : ICallBackBase
    {
        PlugInConfig AllGridStyle { set; }
        SystemSetting Setting { get; }
    }

    //成交汇总
    public interface ITradeTotalCallBack : ICallBackBase
    {
        PlugInConfig AllGridStyle { set; }
        SystemSetting Setting { get; }
    }

    //权限
    public interface IModuleRightCallBack : ICallBackBase
    {
        /// <summary>
        /// Empties the six cached right tables locally, without sending anything to the server.
        /// </summary>
        void ClearRight();
        /// <summary>
        /// Returns -100 for an account that is not connected, and otherwise 0 after dropping the
        /// cache entry.
        /// </summary>
        int DeleteProductRight(string userID, string productID);
        int ReqQrySubTradeRight(string userID);
        int ReqQryFundRight(string userID);
        int ReqQryFuncRight(string userID);
        int ReqQryProductRight(string userID, string productID);
        int ReqQryVolumeRight(string userID, string productID);
        int ReqQryProductVolumeLimitRight(string userID, string productID);
        int ReqSetFundRight(string userID, double risk_rate, double dynamic_fund, bool bPermanent);
        int ReqSetFuncRight(string userID, string funcName, char funcType, string funcBody, string description, bool bPermanent);
        int ReqSetProductVolumeLimitRight(string userID, string productID, int positionNetVolume, int positionTotalVolume, int onceOpenVolume, char permanentFlag);
        int ReqSetSubProductRight(string userID, char operatorFlag, string productID, char instrumentType);
        int ReqSetSubTradeRight(string userID, char nightForbid, int remain_forbid, char openFlag, char permanentFlag);
        int ReqSetVolumeRight(string userID, string productID, int order_open_volume, int trade_volume, int cancel_count, int order_open_count, bool bPermanent);
        /// <summary>
        /// These methods return copies taken under each cache's lock, so editing a copy leaves the
        /// cache unchanged.
        /// </summary>
        Dictionary<string, CThostFtdcInstrumentField> RequestInstorment();
        Dictionary<int, bool> RequestMonitorRight();
        Dictionary<string, BSOffsetRightField> RequestQrySubTradeRight();
        Dictionary<string, FundRightField> RequestQryFundRight();
        Dictionary<string, FuncRightField> RequestQryFuncRight();
        Dictionary<string, ProductRightField> RequestQryProductRight();
        Dictionary<string, VolumeRightField> RequestQryVolumeRight();
        Dictionary<string, ProductVolumeLimitRightField> RequestQryProductVolumeLimitRight();
    }

    //修改密码
    public interface IModifyOperatorPasswordCallBack : ICallBackBase
    {
        int ReqModifyOperatorPassword(string userID, string operatorID, string passOrg, string passNew);
        int ReqUserPasswordUpdate(string userID, string oldPassword, string newPassword);
    }

    //重置子账户密码
    public interface IRestOperatorPasswordCallBack : ICallBackBase
    {
        int ReqResetSubAccountPassword(string userID, string password);
    }

    //账户别名
    public interface IModuleNickNameCallBack : ICallBackBase
    {
        /// <summary>
        /// Replaces the shared nickname and broadcasts it to plug-ins as SetPluginSkin.
        /// </summary>
        void UpdateNickNameData(ModuleNickName nickName);
    }

    //视图菜单
    public interface IModuleDispalyCallBack : ICallBackBase
    {
        bool GetModuleVisible(string description);
        /// <summary>
        /// Returns what the main window reports, and broadcasts ModuleVisibleChanged to plug-ins.
        /// </summary>
        bool SetModuleVisible(string description);
    }

    //锁定
    public interface ILockSystemCallBack : ICallBackBase
    {
        void LockSystemCallBack(EventHandler notifyiconClick);
    }

    //掉线提醒
    public interface ISystemDisconnect : ICallBackBase
    {
        /// <summary>
        /// Files the alarm and also refreshes the main window's account count.
        /// </summary>
        AlarmInfo AddAlarmMsg { set; }
        /// <summary>
        /// The value is a plug-in name, and every alarm filed with that name is removed.
        /// </summary>
        string RemoveAlarmMsg { set; }
        void ShowDisconnect(string title, string msg, bool show);
    }

    //状态栏
    public interface IStatusBarCallBack
    {
        Dictionary<string, TimeSpan> ExchangeTime { get; }
        bool getMdState();
    }

    public interface IMainFormRibbonControl
    {
        object GetMainFormRibbonControl();
    }

    //操作日志
    public interface IOperationlogCallBack
    {
        /// <summary>
        /// Handlers accumulate, so each log write reaches all of them.
        /// </summary>
        void BindLogEvent(Action<LogEnum, DateTime, string, string> logWrite);
    }
}
