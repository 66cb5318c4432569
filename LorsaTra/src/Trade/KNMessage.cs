//交易api消息枚举类型
namespace LorsaTra.Trade.KNMessage
{
    /// <summary>
    /// Holds only message numbers, so sender and receiver must agree on every value.
    /// </summary>
    //public class KNMessage
    //{

        //交易系统消息
        public enum KNApiEnumMsgType
        {

            /// <summary>
            /// WM_USER is 0x400 (1024). Every WM_ and SubEx block below starts at or above it,
            /// while the shell block starts at 100, so the two families cannot share a number.
            /// </summary>
            WM_USER = 0x400,

            /// <summary>
            /// A member with no initializer takes the previous member's value plus one. This run
            /// goes from 0x465 (1125) to WM_MSG_INVESTOR at 0x478 (1144), so inserting, removing or
            /// reordering a line shifts every later number in the run and breaks agreement with the
            /// sender.
            /// </summary>
            WM_MSG_INSTRUMENT = 0x465,
            WM_MSG_ORDER_ORDER,
            WM_MSG_SETTLEMENT_CONFIRMED,
            WM_MSG_SETTLEMENT,
            WM_MSG_SETTLEMENT_CONFIRM,
            WM_MSG_POSITION_DETAIL,
            WM_MSG_POSITION_TOTAL,
            WM_MSG_TRADE_DETAIL,
            WM_MSG_TRADE_TOTAL,
            WM_MSG_CONTRACT_BANK,
            WM_MSG_BROKER_PARAMS,
            WM_MSG_TRADINGACCOUNTFUND,
            WM_MSG_POSITION_COMBINATION,
            WM_MSG_PARKED_ORDER,
            WM_MSG_PARKED_ACTION,
            WM_MSG_PARKED_DELETE_ORDER,
            WM_MSG_PARKED_DELETE_ACTION,
            WM_MSG_ORDER_ACTION,
            WM_MSG_NOTICE,
            WM_MSG_INVESTOR,

            /// <summary>
            /// The run restarts explicitly at 0x483 (1155), giving WM_MSG_CONNECTED 1157,
            /// WM_MSG_LOGIN 1158 and WM_MSG_STATISTICS 1176 (0x498). The numbers 1145 to 1154,
            /// between the two runs, belong to no member.
            /// </summary>
            WM_MSG_FRONT_DISCONNECT = 0x483,
            WM_MSG_FRONT_BEATWARNING,
            WM_MSG_CONNECTED,
            WM_MSG_LOGIN,
            WM_MSG_LOGOUT,
            WM_MSG_USERPASSWORD_MODIFY,
            WM_MSG_ACCOUNTPASSWORD_MODIFY,
            WM_MSG_CFMMCTRADINGACCOUNTKEY,
            WM_MSG_INSTRUMENT_STATUS,
            WM_MSG_MONEY_RSPBANKTOFUTUREBYFUTURE,
            WM_MSG_MONEY_RTNBANKTOFUTUREBYFUTURE,
            WM_MSG_MONEY_RSPFUTURETOBANKBYFUTURE,
            WM_MSG_MONEY_RTNFUTURETOBANKBYFUTURE,
            WM_MSG_MONEY_RSPQUERYBANKBYFUTURE,
            WM_MSG_MONEY_RTNQUERYBANKBYFUTURE,
            WM_MSG_MONEY_TRANSFERSERIALBYFUTURE,
            WM_MSG_MONEY_RTNBANKTOFUTUREBYBANK,
            WM_MSG_MONEY_RTNFUTURETOBANKBYBANK,
            WM_MSG_MONEY_RTNREPEALBANKTOFUTUREBYBANK,
            WM_MSG_MONEY_RTNREPEALFUTURETOBANKBYBANK,
            WM_MSG_INITQUERY_OVER,
            WM_MSG_STATISTICS,

            /// <summary>
            /// 行情系统消息
            /// </summary>
            WM_MSG_MD_LOGINED = 0x401,
            
            /// <summary>
            /// WM_MSG_MD_LOGINED above is pinned at 0x401 (1025) on its own. This run restarts at
            /// 0x4DD (1245), giving WM_MSG_MD_DEPTH 1246, WM_MSG_MD_DISCONNECT 1247 and
            /// WM_MSG_MD_CONNECTED 1248.
            /// </summary>
            WM_MSG_MD_SUBSCRIBEMARKET = 0x4DD,
            WM_MSG_MD_DEPTH,
            WM_MSG_MD_DISCONNECT,
            WM_MSG_MD_CONNECTED,

            /// <summary>
            /// 系统消息
            /// </summary>
            WM_MSG_SubEx_Rsp_OperatorLogin =         0x600,//登录回报
            /// <summary>
            /// Counting on from 0x600 (1536), these replies run to 1552; WM_MSG_SubEx_Rsp_Transfer
            /// lands on 1544 and WM_MSG_SubEx_Rsp_QryMonitorRight on 1545.
            /// </summary>
            WM_MSG_SubEx_Rsp_RightSet,                      //账户权限_增量回报
            WM_MSG_SubEx_Rsp_QryFundRight,                  //账户权限_查询资金对账户RE回报
            WM_MSG_SubEx_Rsp_QryVolumeRight,                //账户权限_查询指定账户的删改单权限及查询品种RE回报
            WM_MSG_SubEx_Rsp_QryProductRight,               //账户权限_查询指定账户的交易品种权限RE回报
            WM_MSG_SubEx_Rsp_QryBSOffsetRight,              //账户权限_查询指定账户的买卖开平权限RE回报
            WM_MSG_SubEx_Rtn_RightChanged,                  //账户权限_主动关闭账户权限回报
            WM_MSG_SubEx_Rsp_OperatorPassworModify,         //操作员修改自己密码回报
            WM_MSG_SubEx_Rsp_Transfer,                      //出入金回报 【兼容原有单账户下的出入金 与 原有资金账户间的转账】
            WM_MSG_SubEx_Rsp_QryMonitorRight,               //账户权限_查询指定账户的风控设置RE回报
            WM_MSG_SubEx_Rsp_QryFuncRight,                  //账户权限_查询指定账户的功能流水查询权限回报
            WM_MSG_SubEx_Rsp_QryFundAccountList,            //账户权限_查询指定账户的资金流水查询权限回报
            WM_MSG_SubEx_Rsp_SubChangeOwner,                //更改子账户的归属账户
            WM_MSG_SubEx_Rsp_ResetSubAccountPassword,       //重置子账户密码
            WM_MSG_SubEx_Rtn_PriorFundTransfer,             //资金划转结算前[已处于结算中的账户，不能进行该操作]
            WM_MSG_SubEx_Rsp_QrySubTradeRight,              //查询账户是否允许其归属账户查询交易记录
            WM_MSG_SubEx_Rsp_QryProductVolumeLimitRight,    //账户权限_查询指定账户品种报单手数限制权限回报

            /// <summary>
            /// The shell numbers restart at 100 and count through SYSTEM_MSG_Operationlog at 115,
            /// and the two messages after it take 116 and 117. Checked block by block, no two
            /// members with their own number share a value.
            /// </summary>
            SYSYEM_MSG_ModifyPassword = 100,//修改密码向父窗口发送消息
            SYSYEM_MSG_ModuleDispalyUpdateMenu,//更新菜单
            SYSYEM_MSG_Disconnect,//掉线
            SYSYEM_MSG_LockSystem,//锁定系统
            SYSTEM_MSG_ModuleDBRead,//数据库读取
            SYSTEM_MSG_AddPlugins,//增加插件
            SYSTEM_MSG_Alais,//别名
            SYSTEM_MSG_ModuleDBAccountMap,//账户映射
            SYSTEM_MSG_UpdateSystemSetting,//更新系统设置
            SYSTEM_MSG_AlarmLog,//风控日志
            SYSTEM_MSG_ButtonMsg,//按键消息
            SYSTEM_MSG_OpenTransferForm,//打开转账界面
            SYSTEM_MSG_OpenPower,//打开权限界面
            SYSTEM_MSG_OpenChangeOwner,  //操作权限_打开子账户变更归属账户界面
            SYSTEM_MSG_ChangeOwner,  //操作权限_子账户变更归属账户
            SYSTEM_MSG_Operationlog,//插入操作日志

            /// <summary>
            /// Shell-side messages with no number of the trade system: the plug-in descriptions
            /// after loading, and the dock panel handed to a plug-in.
            /// </summary>
            SYSTEM_MSG_LoadPluginDescription,//插件描述
            /// <summary>
            /// SYSTEM_MSG_PluginCallStyle (117) ends the last counted run. Every name below has an
            /// explicit initializer, so a new counted message has to go above this point to get the
            /// next number.
            /// </summary>
            SYSTEM_MSG_PluginCallStyle,//插件停靠窗口

            /// <summary>
            /// The names the parts use. A name that stands for a message above takes its value, so
            /// the native number, the pushed name and every reader's name meet on one value.
            /// </summary>
            KN_QRYINSTRUMENT = WM_MSG_INSTRUMENT,
            /// <summary>
            /// An alias copies its target's value instead of taking a new number, so KN_QRYORDER
            /// and the name on the next line are both 0x466 (1126). Because several names share one
            /// value, one switch cannot hold case labels for two of them. Enum.ToString or
            /// Enum.GetName on such a value also yields one of the names without saying which, so
            /// compare values, not printed names.
            /// </summary>
            KN_QRYORDER = WM_MSG_ORDER_ORDER,
            KN_RspSecurityFtdcMarginRateField1126 = KN_QRYORDER,
            /// <summary>
            /// MarginMsg follows KN_QRYPOSITION to WM_MSG_POSITION_TOTAL, 1131; an alias of an
            /// alias ends on the same number as the message it reaches.
            /// </summary>
            KN_QRYPOSITION = WM_MSG_POSITION_TOTAL,
            MarginMsg = KN_QRYPOSITION,
            KN_QRYTRADER = WM_MSG_TRADE_DETAIL,
            CThostFtdcTradeDetailType = KN_QRYTRADER,
            KN_QRYTRADERING = WM_MSG_TRADE_TOTAL,
            CSI2_ASync_TradeTotal = KN_QRYTRADERING,
            KN_QRYTRADINGACCOUNT = WM_MSG_TRADINGACCOUNTFUND,
            FundMsg = KN_QRYTRADINGACCOUNT,
            /// <summary>
            /// Ten names here all resolve to WM_MSG_INVESTOR, 1144, so any of them tests equal to
            /// the others.
            /// </summary>
            KN_QRYINVESTOR = WM_MSG_INVESTOR,
            N_CThostFtdcInvestorField = KN_QRYINVESTOR,
            OnRspQryInvestor = KN_QRYINVESTOR,
            RtnInvestor = KN_QRYINVESTOR,
            Trades_TradesBase_InvestorInfo = KN_QRYINVESTOR,
            KN_RspQryInvestorFtdcField1144 = KN_QRYINVESTOR,
            InvestorMsg = KN_QRYINVESTOR,
            YZQueryInvestorRsp = KN_QRYINVESTOR,
            CThostFtdcInvestorField = KN_QRYINVESTOR,
            CSI2_ASync_Investor = KN_QRYINVESTOR,
            /// <summary>
            /// Trade-front aliases: KN_TRADERDISCONNECT is 1155, KN_TRADERLOGIN 1157, KN_LOGINRESP
            /// 1158, and KN_LOGINOPERATORRESP and RspModifyUserCallBack are both 1160.
            /// </summary>
            KN_TRADERDISCONNECT = WM_MSG_FRONT_DISCONNECT,
            KN_TRADERLOGIN = WM_MSG_CONNECTED,
            KN_LOGINRESP = WM_MSG_LOGIN,
            KN_LOGINOPERATORRESP = WM_MSG_USERPASSWORD_MODIFY,
            RspModifyUserCallBack = KN_LOGINOPERATORRESP,
            KN_EXCHANGESTATUS = WM_MSG_INSTRUMENT_STATUS,
            ExchangeStatus = KN_EXCHANGESTATUS,
            ExchangeStatusMsg = KN_EXCHANGESTATUS,
            KN_STATISTICS = WM_MSG_STATISTICS,
            /// <summary>
            /// Market aliases: KN_RTNMARKET is 1246, OnFrontDisconnected 1247 and OnFrontConnected
            /// 1248. These are the market-data numbers, not the trade front's 1155 and 1157.
            /// </summary>
            KN_RTNMARKET = WM_MSG_MD_DEPTH,
            KN_MDDISCONNECT = WM_MSG_MD_DISCONNECT,
            OnFrontDisconnected = KN_MDDISCONNECT,
            KN_MDLOGRESP = WM_MSG_MD_CONNECTED,
            OnFrontConnected = KN_MDLOGRESP,
            /// <summary>
            /// From here each name takes the value of the SubEx member it names, whatever its own
            /// wording: KN_MSG_SUBACCOUNTINFO is 1536, N_Notify 1537 and KN_SUBCHANGEOWNERRESP
            /// 1549.
            /// </summary>
            KN_MSG_SUBACCOUNTINFO = WM_MSG_SubEx_Rsp_OperatorLogin,
            KN_MSG_ORGFUNDRESP = WM_MSG_SubEx_Rsp_RightSet,
            N_Notify = KN_MSG_ORGFUNDRESP,
            KN_USERFUNDRIGHT = WM_MSG_SubEx_Rsp_QryFundRight,
            N_FundRightField = KN_USERFUNDRIGHT,
            KN_RISKINSTRUMENTRIGHTINFO = WM_MSG_SubEx_Rsp_QryVolumeRight,
            N_VolumeRightField = KN_RISKINSTRUMENTRIGHTINFO,
            KN_ALLOWPRODUCTINFO = WM_MSG_SubEx_Rsp_QryProductRight,
            N_ProductRightField = KN_ALLOWPRODUCTINFO,
            KN_FUNDTRANSFERRESP = WM_MSG_SubEx_Rsp_Transfer,
            KN_SUBMONITORINFO = WM_MSG_SubEx_Rsp_QryMonitorRight,
            N_MonitorRightRsp = KN_SUBMONITORINFO,
            KN_MonitorRightReq1545 = KN_SUBMONITORINFO,
            MonitorRightMsg = KN_SUBMONITORINFO,
            KN_FUNCRIGHT = WM_MSG_SubEx_Rsp_QryFuncRight,
            N_FuncRightField = KN_FUNCRIGHT,
            KN_SUBACCOUNTTOKERNEL = WM_MSG_SubEx_Rsp_QryFundAccountList,
            KN_SUBACCOUNTTRANSFER = WM_MSG_SubEx_Rsp_SubChangeOwner,
            KN_SUBCHANGEOWNERRESP = WM_MSG_SubEx_Rsp_ResetSubAccountPassword,
            ReqModifyUserRespType = KN_SUBCHANGEOWNERRESP,
            KN_PRIORFUNDTRANSFERRTN = WM_MSG_SubEx_Rtn_PriorFundTransfer,
            KN_BSOFFSET = WM_MSG_SubEx_Rsp_QrySubTradeRight,
            N_BSOffsetRightField = KN_BSOFFSET,
            KN_PRODUCTVOLUMELIMITRIGHT = WM_MSG_SubEx_Rsp_QryProductVolumeLimitRight,
            N_ProductVolumeLimitRightField = KN_PRODUCTVOLUMELIMITRIGHT,
            /// <summary>
            /// Shell aliases land on the 100-based numbers: KN_MAIN_SYSTEM_SETTING_CHANGED is 108,
            /// DOLOCATE 103, ModuleVisibleChanged 101 and N_OpenJurisdiction 112.
            /// </summary>
            KN_MAIN_SYSTEM_SETTING_CHANGED = SYSTEM_MSG_UpdateSystemSetting,
            DOLOCATE = SYSYEM_MSG_LockSystem,
            ModuleVisibleChanged = SYSYEM_MSG_ModuleDispalyUpdateMenu,
            ModuleAdded = SYSTEM_MSG_AddPlugins,
            ExternalDataMsg = SYSTEM_MSG_ModuleDBRead,
            MatchupMsg = SYSTEM_MSG_ModuleDBAccountMap,
            SetPluginSkin = SYSTEM_MSG_Alais,
            OnRtnRiskMarketInfo = SYSTEM_MSG_AlarmLog,
            N_OpenJurisdiction = SYSTEM_MSG_OpenPower,
            LoadPluginDescription = SYSTEM_MSG_LoadPluginDescription,
            PluginCallStyle = SYSTEM_MSG_PluginCallStyle,
            /// <summary>
            /// DockPanelMsg and KN_QryModuleByWindow110 reach 117 through the PluginCallStyle
            /// alias, the same value as SYSTEM_MSG_PluginCallStyle.
            /// </summary>
            DockPanelMsg = PluginCallStyle,
            KN_QryModuleByWindow110 = PluginCallStyle,
        }
    


}
