namespace RallaDex.Xml
{
    /// <summary>
    /// 配置键名常量
    /// </summary>
    public static class Contans
    {
        /// <summary>
        /// 存储过程参数缓存开关（true/false）
        /// </summary>
        public const string RallaDexConfigAppCache_OnOff = "RallaDexConfigAppCache_OnOff";
    }
}
