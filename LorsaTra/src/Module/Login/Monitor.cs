using System;

namespace LorsaTra.Module.Login
{
    /// <summary>
    /// 监控的账户
    /// </summary>
    [Serializable]
    public class Monitor
    {
        /// <summary>
        /// The only value kept for a monitored account.
        /// </summary>
        public string Account { get; set; }
    }
}
