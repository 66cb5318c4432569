//交易api字段枚举类型
namespace LorsaTra.Trade
{
    /// <summary>
    /// The trade API sends these as one byte holding an ASCII digit or letter; each enum is a byte
    /// so the structs marshal them at that size. Screens show and compare the member names.
    /// </summary>
    //买卖方向
    public enum TThostFtdcDirectionType : byte
    {
        Buy = (byte)'0',
        Sell = (byte)'1'
    }

    //投机套保标志
    public enum TThostFtdcHedgeFlagType : byte
    {
        Speculation = (byte)'1',
        Arbitrage = (byte)'2',
        Hedge = (byte)'3'
    }

    //报单状态
    public enum TThostFtdcOrderStatusType : byte
    {
        AllTraded = (byte)'0',
        PartTradedQueueing = (byte)'1',
        PartTradedNotQueueing = (byte)'2',
        NoTradeQueueing = (byte)'3',
        NoTradeNotQueueing = (byte)'4',
        Canceled = (byte)'5',
        Unknown = (byte)'a',
        NotTouched = (byte)'b',
        Touched = (byte)'c'
    }

    //报单价格条件
    public enum TThostFtdcOrderPriceTypeType : byte
    {
        AnyPrice = (byte)'1',
        LimitPrice = (byte)'2'
    }
}
