using System.Runtime.InteropServices;

//分账户与风控权限结构体
namespace LorsaTra.Trade
{
    /// <summary>
    /// Same layout rules as TradeStruct.cs. In the right records flag is '1' for permanent and
    /// '0' otherwise; open_flag and night_forbid use '0' for forbidden.
    /// </summary>
    //分账户信息（操作员登录应答）
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct TSubAccountInfo
    {
        /// <summary>
        /// With Sequential layout, field order sets the native offsets; reordering breaks the
        /// match. ByValTStr counts the terminating null, so 16 carries at most 15 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string UserID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
        public string Password;
    }

    /// <summary>
    /// Bits: 1 rights menu, 2, 4 close position, 8 cancel order, 16 custom rights tab, 32.
    /// </summary>
    //监控权限
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct MonitorRightRsp
    {
        /// <summary>
        /// Test each bit with &amp;. Several bits may be set at once.
        /// </summary>
        public int right;
    }

    //资金权限
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct FundRightField
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string account;
        public double risk_rate;
        public double dynamic_fund;
        /// <summary>
        /// Under CharSet.Ansi a char marshals as a single byte.
        /// </summary>
        public char flag;
    }

    //交易数量权限
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct VolumeRightField
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string account;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string product_id;
        public int order_open_volume;
        public int cancel_count;
        public char flag;
    }

    //品种交易权限
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct ProductRightField
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string account;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string product_id;
        public char instrument_type;
    }

    //交易指令权限
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct BSOffsetRightField
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string account;
        public char open_flag;
        public char night_forbid;
        public int remain_forbid;
        public char flag;
    }

    //品种数量限制权限
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct ProductVolumeLimitRightField
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string account;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string product_id;
        public int position_net_volume;
        public int position_total_volume;
        public int once_open_volume;
        public char flag;
    }

    //自定义风控权限
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct FuncRightField
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string account;
        public char func_type;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
        public string func_name;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string description;
        /// <summary>
        /// At most 1023 characters fit, since one byte holds the terminating null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string func_body;
        public char flag;
    }

    /// <summary>
    /// The fund transfer and fund account messages are read by no screen; they carry no fields.
    /// </summary>
    //出入金应答
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct FundTransferResp
    {
    }

    //优先出入金回报
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct PriorFundTransferRtn
    {
    }

    //机构资金账户
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct KNOrgFundAccountsField
    {
    }

    //分账户划转
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct KNSubAccountTransferField
    {
    }
}
