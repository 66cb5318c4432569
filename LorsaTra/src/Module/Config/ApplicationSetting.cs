using System;

namespace LorsaTra.Module.Config
{
    /// <summary>
    /// 程序设置
    /// </summary>
    [Serializable]
    public class ApplicationSetting
    {
        public int Timeout { get; set; }
        public bool IsOpen { get; set; }
        /// <summary>
        /// 日志级别，只写 (int)LogEnum 不大于它的日志
        /// </summary>
        public int LogLevel { get; set; }
    }
}
