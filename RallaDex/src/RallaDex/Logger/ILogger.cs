/*
 * Logging contract with a settable FilePath. Error, Info and Warning each have an overload taking
 * an Exception, while Debug instead has one taking a LogPosition.
 */
using System;

namespace RallaDex.Logger{
    /// <summary>
    /// 记录日志的接口
    /// </summary>
    public interface ILogger
    {
        string FilePath { get; set; }
        void Error(string msg);
        void Error(string msg,Exception ex);
        void Info(string msg);
        void Info(string msg, Exception ex);
        void Warning(string msg);
        void Warning(string msg, Exception ex);
        void Debug(string msg);
        void Debug(string msg, LogPosition position);
    }
    }
