namespace RallaDex.Data
{
    /// <summary>
    /// 表达式结果要转换成的类型的种类，按此顺序比较：Uri及以前的种类不转换DBNull。
    /// </summary>
    internal enum ResultKind
    {
        /// <summary>未指定类型</summary>
        Empty,
        /// <summary>object 或其他不能转换的类型，结果不转换</summary>
        Object,
        /// <summary>实现IConvertible的类型（数值、bool、DateTime、string等）</summary>
        Convertible,
        /// <summary>System.Uri</summary>
        Uri,
        /// <summary>System.Data.SqlTypes中的类型</summary>
        SqlType
    }
}
