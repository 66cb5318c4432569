/*
 * The parser picks Int32 for digit-only numbers, Double for other numbers, and String or DateTime
 * for quoted literals.
 */
namespace ValueExpressions
{
    /// <summary>
    /// 常量节点的值的种类，决定常量文本的转换方式。
    /// </summary>
    internal enum ValueKind
    {
        None,
        Boolean,
        Int32,
        Double,
        Single,
        String,
        DateTime
    }
}
