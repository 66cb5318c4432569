using System;
using System.Collections.Generic;

namespace LorsaTra
{
    /// <summary>
    /// 报警信息
    /// </summary>
    [Serializable]
    public class AlarmInfo
    {
        public string A_PlugInName;  //插件名称
        public string A_Account;     //账户
        public string A_Level;       //报警级别 0 返回正常, 1-4 绿黄橙红
        public string A_Column;      //报警列
        public string A_Mark;        //报警标识
        public string A_Time;        //报警时间
        public string A_Content;     //报警内容
        public bool A_EnabledSound;  //是否声音报警
        /// <summary>
        /// Defaults to true. A sender that wants every repeat raised must set it to false.
        /// </summary>
        public bool A_Judge = true;  //是否判断重复报警（同一标识同一级别只报一次）
    }

    /// <summary>
    /// 当日报警信息
    /// </summary>
    [Serializable]
    public class AlarmInfos
    {
        /// <summary>
        /// Starts empty, never null, on a new instance.
        /// </summary>
        public List<AlarmInfo> ToDayAlarmInfo = new List<AlarmInfo>();
    }
}
