/// <summary>
/// 字符串目录。
/// The first commit reads some of its strings (function names of filter expressions, the schema
/// table's names, a replacement in string constants) by id from a catalog that is not shipped.
/// Those strings stay hidden: GetString gives no text (null) for every id.
/// </summary>
internal static class MessageCatalog
{
    internal static class Decoder
    {
        /// <summary>
        /// 按编号取字符串；目录未随代码提供，总是返回null。
        /// </summary>
        /// <param name="id">字符串编号</param>
        internal static string GetString(int id)
        {
            return null;
        }
    }
}
