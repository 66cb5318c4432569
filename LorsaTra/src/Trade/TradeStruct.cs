using System;
using System.Runtime.InteropServices;

//交易api回调结构体
namespace LorsaTra.Trade
{
    /// <summary>
    /// Every struct mirrors the native layout field by field: same order, natural alignment,
    /// strings as fixed ANSI buffers of SizeConst bytes (terminator included). Changing a field
    /// or a size here means changing the native side too.
    /// </summary>
    //错误信息
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct ErrorInfo
    {
        public int ErrorID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 81)]
        public string ErrorMsg;
    }

    /// <summary>
    /// Wrapper of most messages: data points to the message's struct (null when the reply is an
    /// error), bIsLast marks the last record of a multi-part reply.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct MsgLparam
    {
        public IntPtr data;
        public ErrorInfo ErrorInfo;
        public bool bIsLast;
    }

    //合约
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct CThostFtdcInstrumentField
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string InstrumentID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string ProductID;
    }

    //报单
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct CThostFtdcOrderField
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
        public string InvestorID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string InstrumentID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
        public string OrderRef;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string UserID;
        public TThostFtdcOrderPriceTypeType OrderPriceType;
        public TThostFtdcDirectionType Direction;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
        public string CombOffsetFlag;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
        public string CombHedgeFlag;
        public double LimitPrice;
        public int VolumeTotalOriginal;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string ExchangeID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
        public string OrderSysID;
        public TThostFtdcOrderStatusType OrderStatus;
        public int VolumeTraded;
        public int VolumeTotal;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string InsertTime;
        public int FrontID;
        public int SessionID;
        public int UserForceClose;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 81)]
        public string StatusMsg;
    }

    //报单明细
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct CThostFtdcOrderDetailField
    {
        public CThostFtdcOrderField OrderField;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string UserID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string ProductID;
        public double TradeAvgPrice;
        public double PriceDiffer;
        public double FrozenMargin;
        public double FrozenCommission;
    }

    //持仓汇总的轧差
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct KNSTPositionSummary
    {
        public double Netting;
        public double OutNetting;
    }

    /// <summary>
    /// Summary points to a KNSTPositionSummary owned by the native side.
    /// </summary>
    //持仓
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct CThostFtdcInvestorPositionField
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string InstrumentID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string UserID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string ProductID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string ExchangeID;
        public TThostFtdcDirectionType Direction;
        public TThostFtdcHedgeFlagType HedgeFlag;
        public int TotalVolume;
        public int TodayVolume;
        public int AvailableVolumeToday;
        public int AvailableVolumeLast;
        public int CloseVolume;
        public double LastSettlementPrice;
        public double ExchangeMargin;
        public double LastPrice;
        public double AvgPrice;
        public double OpenAvgPrice;
        public double Margin;
        public double PositionProfitByDate;
        public double TotalProfitByDate;
        public double FundValue;
        public double PositionScale;
        public int daysRemainDeliveryMonth;
        public int daysRemainDeliveryDate;
        public IntPtr Summary;
    }

    //成交
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct CThostFtdcTradeField
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string InstrumentID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string ExchangeID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
        public string TradeID;
        public TThostFtdcDirectionType Direction;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
        public string OrderSysID;
        public char OffsetFlag;
        public TThostFtdcHedgeFlagType HedgeFlag;
        public double Price;
        public int Volume;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string TradeTime;
        public int SequenceNo;
    }

    //成交明细
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct CThostFtdcTradeDetailField
    {
        public CThostFtdcTradeField TradeField;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string UserID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string ProductID;
        public double Commission;
        public int UserForceClose;
    }

    //成交汇总
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct CThostFtdcTradeTotalField
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string UserID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string InstrumentID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string ProductID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string ExchangeID;
        public TThostFtdcDirectionType Direction;
        public char OffsetFlag;
        public TThostFtdcHedgeFlagType HedgeFlag;
        public double Price;
        public int Volume;
        public double Commission;
    }

    //资金账户
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct CThostFtdcTradingAccountField
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
        public string AccountID;
        public double Commission;
    }

    //资金明细
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct CThostFtdcTradingAccountDetailFundField
    {
        public CThostFtdcTradingAccountField TradingAccountField;
        public double TotayDynamicFund;
    }

    //投资者
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct CThostFtdcInvestorField
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
        public string InvestorID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 81)]
        public string InvestorName;
    }

    //登录应答
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct CThostFtdcRspUserLoginField
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string TradingDay;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string SHFETime;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string DCETime;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string CZCETime;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string FFEXTime;
    }

    /// <summary>
    /// exchangeID: 1 SHFE, 2 CZCE, 3 DCE, 4 CFFEX; instrumentStatus '2' is continuous trading.
    /// </summary>
    //交易所状态
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct ExchangeStatus
    {
        public int exchangeID;
        public char instrumentStatus;
    }

    //统计
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct TKNStatistics
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string UserID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string InstrumentID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string ProductID;
    }

    //深度行情
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct CThostFtdcDepthMarketDataField
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string InstrumentID;
    }

    //行情
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct sMarketField
    {
        public CThostFtdcDepthMarketDataField marketField;
    }
}
