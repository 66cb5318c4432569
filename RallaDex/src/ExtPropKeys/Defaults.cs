namespace ExtPropKeys
{
    /// <summary>
    /// DataTable、DataSet扩展属性的键名
    /// </summary>
    static class Defaults
    {
        /// <summary>
        /// 产生数据的SQL语句
        /// </summary>
        internal const string CommandTextKey = "CommandText";
    }
}
