/*
 * Exposes the ReturnIdentityType setting, looked up again on every read through
 * ConfigValueTransform.GetValue.
 */
namespace DbConnectionConfig
{
    /// <summary>
    /// 数据库连接相关设置
    /// </summary>
    static class DbConnectionString
    {
        /// <summary>
        /// 插入后取回自动增长值的方式（配置键ReturnIdentityType）
        /// </summary>
        internal static string ReturnIdentityType
        {
            get { return ConnStringCodec.ConfigValueTransform.GetValue("ReturnIdentityType"); }
        }
    }
}
