/*
 * Provides a static logging front end that forwards every call to one ILogger. That logger is
 * built when the type initialises, as a LoggFile from the "LoggerInstance" setting, and its folder
 * is rooted under the application base directory. LoggBase holds the folder path and a
 * per-instance lock. LoggFile prefixes each message with a level label and hands it to a
 * thread-pool delegate, which appends it to a per-day text file inside a per-month folder. Debug
 * messages go back through Log.Info, go to Trace, or are dropped, depending on a position setting
 * read from configuration.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.Remoting.Messaging;
using System.Diagnostics;
using LoggerFactories;

namespace RallaDex.Logger
{
    /// <summary>
    /// 日志组件
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// 日志接口
        /// </summary>
        public static ILogger ILog;

        /// <summary>
        /// 位置
        /// </summary>
        internal static LogPosition CurrentPosition;

        /// <summary>
        /// 构造
        /// </summary>
        static Log()
        {
            // The config value becomes the folder path; if it is null or empty, the FilePath
            // setter turns it into "Log".
            ILog = LoggerFactory.CreateFileLogger(ConnStringCodec.ConfigValueTransform.GetValue("LoggerInstance"));
            CurrentPosition = LogPosition.None;
            if (ConnStringCodec.ConfigValueTransform.IsNotEmpty(ILog.FilePath))
            {
                // The configured path goes through Normalize with "/" and then ":". It is then
                // placed after the base directory (normalized with a backslash) and one backslash,
                // with doubled backslashes in the configured part collapsed.
                ILog.FilePath = ConnStringCodec.ConfigValueTransform.Normalize(ILog.FilePath, "/");
                ILog.FilePath = ConnStringCodec.ConfigValueTransform.Normalize(ILog.FilePath, ":");
                ILog.FilePath = ConnStringCodec.ConfigValueTransform.Normalize(AppDomain.CurrentDomain.BaseDirectory, @"\") + @"\" + ILog.FilePath.Replace(@"\\", @"\");

                // A failure to create the folder is swallowed; WriteTxtExceptionInfo also creates
                // its month subfolder on every write.
                try
                {
                    if (!Directory.Exists(ILog.FilePath))
                    {
                        Directory.CreateDirectory(ILog.FilePath);
                    }
                }
                catch
                {

                }
            }

            //获取默认位置
            var position = ConnStringCodec.ConfigValueTransform.GetValue("LogPosition");
            // "LoggPosition" is read only when "LogPosition" is null or empty.
            if (string.IsNullOrEmpty(position))
            {
                position = ConnStringCodec.ConfigValueTransform.GetValue("LoggPosition");
            }

            if (string.IsNullOrEmpty(position))
            {
                CurrentPosition = LogPosition.None;
            }
            else
            {
                // Matching ignores case, so "LOG" maps to Log and "Trace" or "DEBUG" to Trace; any
                // other non-empty value leaves the None set earlier.
                position = position.ToLower();
                if (position == "log")
                {
                    CurrentPosition = LogPosition.Log;
                }
                else if (position == "trace" || position == "debug")
                {
                    CurrentPosition = LogPosition.Trace;
                }
            }
        }

        
        /// <summary>
        /// 记录错误
        /// </summary>
        /// <param name="msg">消息</param>
        public static void Error(string msg)
        {
            // With LoggFile this returns before the text is written, because the write runs
            // asynchronously.
            ILog.Error(msg);
        }
        /// <summary>
        /// 记录错误
        /// </summary>
        /// <param name="msg">消息</param>
        /// <param name="ex">错误</param>
        public static void Error(string msg, Exception ex)
        {
            ILog.Error(msg, ex);
        }

        /// <summary>
        /// 记录信息           
        /// </summary>
        /// <param name="msg">消息</param>
        public static void Info(string msg)
        {
            ILog.Info(msg);
        }
        /// <summary>
        /// 记录信息
        /// </summary>
        /// <param name="msg">信息</param>
        /// <param name="ex">错误</param>
        public static void Info(string msg, Exception ex)
        {
            ILog.Info(msg, ex);
        }

        /// <summary>
        /// 记录警告信息
        /// </summary>
        /// <param name="msg">消息</param>
        public static void Warning(string msg)
        {
            ILog.Warning(msg);
        }
        /// <summary>
        /// 记录警告信息
        /// </summary>
        /// <param name="msg">消息</param>
        /// <param name="ex">错误</param>
        public static void Warning(string msg, Exception ex)
        {
            ILog.Warning(msg, ex);
        }

        /// <summary>
        /// 记录调试信息
        /// </summary>
        /// <param name="msg">消息</param>
        public static void Debug(string msg)
        {
            // With LoggFile this resolves to Debug(msg, Log.CurrentPosition), so a None position
            // drops the message.
            ILog.Debug(msg);
        }
        /// <summary>
        /// 记录调试信息
        /// </summary>
        /// <param name="msg">消息</param>
        /// <param name="position">位置</param>
        public static void Debug(string msg, LogPosition position)
        {
            ILog.Debug(msg, position);
        }
    }


    /// <summary>
    /// 日志操作基类
    /// </summary>
    public abstract class LoggBase : ILogger
    {
        /// <summary>
        /// 锁
        /// </summary>
        protected object lockObj = new object();

        /// <summary>
        /// 取得或设置日志文件路径
        /// </summary>
        public string FilePath
        {
            get
            {
                return _FilePath;
            }
            set
            {
                _FilePath = value;
                // Null or empty becomes "Log", so FilePath is never null or empty after any
                // assignment.
                if (string.IsNullOrEmpty(_FilePath))
                {
                    _FilePath = "Log";
                }
            }
        }
        /// <summary>
        /// 文件路径
        /// </summary>
        string _FilePath;


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="filePath"></param>
        protected LoggBase(string filePath)
        {
            // Goes through the setter, so the "Log" default also applies to the constructor
            // argument.
            FilePath = filePath;
        }

        /// <summary>
        /// 记录错误
        /// </summary>
        /// <param name="msg">消息</param>
        public abstract void Error(string msg);
        /// <summary>
        /// 记录错误
        /// </summary>
        /// <param name="msg">消息</param>
        /// <param name="ex">错误</param>
        public abstract void Error(string msg, Exception ex);

        /// <summary>
        /// 记录信息           
        /// </summary>
        /// <param name="msg">消息</param>
        public abstract void Info(string msg);
        /// <summary>
        /// 记录信息
        /// </summary>
        /// <param name="msg">信息</param>
        /// <param name="ex">错误</param>
        public abstract void Info(string msg, Exception ex);

        /// <summary>
        /// 记录警告信息
        /// </summary>
        /// <param name="msg">消息</param>
        public abstract void Warning(string msg);
        /// <summary>
        /// 记录警告信息
        /// </summary>
        /// <param name="msg">消息</param>
        /// <param name="ex">错误</param>
        public abstract void Warning(string msg, Exception ex);

        /// <summary>
        /// 记录调试信息
        /// </summary>
        /// <param name="msg">消息</param>
        public abstract void Debug(string msg);
        /// <summary>
        /// 记录调试信息
        /// </summary>
        /// <param name="msg">消息</param>
        /// <param name="position">位置</param>
        public abstract void Debug(string msg, LogPosition position);
    }

    /// <summary>
    /// 文件日志实现
    /// </summary>
    public class LoggFile : LoggBase
    {

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="filePath"></param>
        public LoggFile(string filePath) : base(filePath)
        {

        }

        /// <summary>
        /// 向文件中写入内容
        /// </summary>
        /// <param name="msg">消息</param>
        /// <param name="ex">错误</param>
        protected virtual void WriteTxtExceptionInfo(string msg, Exception ex)
        {
            // The lock is per instance; it keeps concurrent thread-pool writes from one LoggFile
            // from interleaving within a file.
            lock (lockObj)
            {
                try
                {
                    // Year and month are joined without padding, so month 3 yields the year
                    // followed by "3" and month 11 the year followed by "11". The file inside is
                    // named by day, e.g. "5_ErrorLog.txt" on day 5.
                    string filePath = FilePath + "\\" + DateTime.Now.Year + "" + DateTime.Now.Month;
                    if (!Directory.Exists(filePath))
                    {
                        Directory.CreateDirectory(filePath);
                    }
                    filePath = filePath + "\\" + DateTime.Now.Day + "_ErrorLog.txt";
                    // Append mode adds each entry after the earlier ones of the same day; text is
                    // written with Encoding.Default.
                    using (StreamWriter sw = new StreamWriter(filePath, true, Encoding.Default))
                    {
                        sw.WriteLine("---------- ---------------");
                        // Messages from the Error, Info and Warning overrides always carry a
                        // label, so this block is written even when the caller passed null.
                        if (!string.IsNullOrEmpty(msg))
                        {
                            sw.WriteLine("备注：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff"));
                            sw.WriteLine(msg);
                        }
                        // Exception details appear only when an exception was passed; a null
                        // TargetSite or DeclaringType is written as an empty string.
                        if (ex != null)
                        {
                            sw.WriteLine("错误发生时间: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff"));
                            sw.WriteLine("发生源: " + ex.Source);
                            sw.WriteLine("方法: " + (ex.TargetSite == null ? "" : ex.TargetSite.Name));
                            sw.WriteLine("(类) 方法所在类: " + (ex.TargetSite == null || ex.TargetSite.DeclaringType == null ? "" : ex.TargetSite.DeclaringType.Name));
                            sw.WriteLine("堆栈信息: " + ex.StackTrace);
                            sw.WriteLine("信息: " + ex.Message);
                        }
                        sw.WriteLine("--------------------------------------------------");
                        sw.Flush();
                        sw.Close();
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 异步回调
        /// </summary>
        /// <param name="c"></param>
        void WriteExceptionMsg_CallBack(IAsyncResult c)
        {
            // The IAsyncResult from BeginInvoke is an AsyncResult, which exposes the delegate so
            // EndInvoke can complete the call it started.
            WriteTxtExceptionHandler de = (WriteTxtExceptionHandler)((AsyncResult)c).AsyncDelegate;
            de.EndInvoke(c);
        }
        /// <summary>
        /// 异步消息
        /// </summary>
        /// <param name="msg">消息</param>
        /// <param name="ex">错误</param>
        protected virtual void WriteExceptionMsg(string msg, Exception ex)
        {
            // Runs WriteTxtExceptionInfo on a thread-pool thread, so callers don't wait for file
            // I/O, and entries may land in a different order than the calls were made.
            WriteTxtExceptionHandler de = new WriteTxtExceptionHandler(WriteTxtExceptionInfo);
            de.BeginInvoke(msg, ex, new AsyncCallback(WriteExceptionMsg_CallBack), null);
        }

        /// <summary>
        /// 记录错误
        /// </summary>
        /// <param name="msg">消息</param>
        public override void Error(string msg)
        {
            // Null for the exception writes only the labelled text; e.g. Error("x") writes
            // "错误信息：x".
            WriteExceptionMsg("错误信息：" + msg, null);
        }
        /// <summary>
        /// 记录错误
        /// </summary>
        /// <param name="msg">消息</param>
        /// <param name="ex">错误</param>
        public override void Error(string msg, Exception ex)
        {
            WriteExceptionMsg("错误信息：" + msg, ex);
        }

        /// <summary>
        /// 记录信息           
        /// </summary>
        /// <param name="msg">消息</param>
        public override void Info(string msg)
        {
            WriteExceptionMsg("普通信息：" + msg, null);
        }
        /// <summary>
        /// 记录信息
        /// </summary>
        /// <param name="msg">信息</param>
        /// <param name="ex">错误</param>
        public override void Info(string msg, Exception ex)
        {
            WriteExceptionMsg("普通信息：" + msg, ex);
        }

        /// <summary>
        /// 记录警告信息
        /// </summary>
        /// <param name="msg">消息</param>
        public override void Warning(string msg)
        {
            WriteExceptionMsg("警告信息：" + msg, null);
        }
        /// <summary>
        /// 记录警告信息
        /// </summary>
        /// <param name="msg">消息</param>
        /// <param name="ex">错误</param>
        public override void Warning(string msg, Exception ex)
        {
            WriteExceptionMsg("警告信息：" + msg, ex);
        }

        /// <summary>
        /// 记录调试信息
        /// </summary>
        /// <param name="msg">消息</param>
        public override void Debug(string msg)
        {
            Debug(msg, Log.CurrentPosition);
        }
        /// <summary>
        /// 记录调试信息
        /// </summary>
        /// <param name="msg">消息</param>
        /// <param name="position">位置</param>
        public override void Debug(string msg, LogPosition position)
        {
            // Example: Debug("x", LogPosition.Log) calls Log.Info("调试信息：x"); if Log.ILog is a
            // LoggFile, that writes "普通信息：调试信息：x". Trace sends the text to Trace listeners, and
            // any other value, such as None, writes nothing.
            switch (position)
            {
                case LogPosition.Log:
                    Log.Info("调试信息：" + msg);
                    break;
                case LogPosition.Trace:
                    Trace.WriteLine("调试信息：" + msg);
                    break;
            }
        }
    }
}
