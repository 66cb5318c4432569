/*
 * Reads a value only from the config file's appSettings section, without ConfigValueTransform's
 * fallback to connectionStrings.
 */
using System.Configuration;

namespace RallaDex.Common.Global
{
    /// <summary>
    /// 应用程序全局设置（配置文件appSettings节）
    /// </summary>
    public static class AppGlobalSettings
    {
        /// <summary>
        /// 读取设置，没有时为null
        /// </summary>
        public static string Get(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }
    }
}
