/*
 * Reads a named setting from the application configuration, trying appSettings first and then
 * connectionStrings, and offers small string helpers. Decrypt returns exactly what GetValue
 * returns.
 */
using System.Configuration;

namespace ConnStringCodec
{
    /// <summary>
    /// 读取配置文件中的设置值（appSettings节，找不到时读connectionStrings节）
    /// </summary>
    static class ConfigValueTransform
    {
        /// <summary>
        /// 设置值，没有时为null
        /// </summary>
        internal static string GetValue(string key)
        {
            string value = ConfigurationManager.AppSettings[key];
            // Only a missing appSettings key falls back. An empty value that is present there is
            // returned as it is.
            if (value == null)
            {
                ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings[key];
                if (setting != null)
                    value = setting.ConnectionString;
            }
            return value;
        }

        /// <summary>
        /// 连接设置值。配置中的值按明文读取：原来的加密方式不可得，这里不做解密。
        /// </summary>
        internal static string Decrypt(string key)
        {
            return GetValue(key);
        }

        internal static bool IsNotEmpty(string value)
        {
            return !string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// 去掉首尾的trimChars字符，例如 Normalize("/Log/", "/") 为 "Log"
        /// </summary>
        internal static string Normalize(string value, string trimChars)
        {
            // Each character of trimChars is trimmed separately: Normalize(" -Log- ", " -") gives
            // "Log".
            return value.Trim(trimChars.ToCharArray());
        }
    }
}
