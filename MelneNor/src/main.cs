/*
 * Buffers log lines per user in memory and flushes them from a background thread to daily files,
 * one file per user. Initialize loads the application settings, or creates them with defaults. It
 * takes the maximum log level from them, registers Write as the host's log handler, makes sure the
 * log directory exists and starts the flushing thread. Write formats each accepted entry and adds
 * it to that user's queue; the thread drains up to 100 entries per user every half second. Both
 * sides lock the same dictionary, so a flush pass and incoming writes never run at the same time.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using BralezaIPlugIn;
using IFactory = BralezaIPlugIn.IFactory;
using System.IO;
using System.Threading;
using LorsaTra.Module.Config;
using LorsaTra.Trade.KNMessage;
using LorsaTra;
using System.Collections;

namespace MelneNor
{

    public class Main : IOperationlog, IPlugIn
    {
        #region  声明
        ApplicationSetting ApplicationSetting;
        private IFactory.IOperationlogCallBack ICALLBACK;
        private ComponentResourceManager resources;
        private string _systemLogPath = "";
        /// <summary>
        /// Keyed by the user string passed to Write; each queue holds formatted lines waiting for
        /// the flush thread, and this dictionary is also the lock shared by Write and ThreadStart.
        /// </summary>
        private Dictionary<string, Queue> listUsers = new Dictionary<string, Queue>();//用户日志记录集合
        /// <summary>
        /// Highest numeric LogEnum value that Write accepts, copied from the settings; with the
        /// default 4, levels that cast to 0 through 4 are kept and 5 is dropped.
        /// </summary>
        private int _level;
        private Queue _LogsBuffer = new Queue();
        #endregion

        #region 属性
        //插件名称
        public string PlugInName
        {
            get
            {
                return "Operationlog";//插件Dll 的文件名
            }
        }
        //版本
        public string Version
        {
            get
            {
                return "2.3.0";
            }
        }
        //描述
        public string Description
        {
            get
            {
                return "系统运行日志";
            }
        }
        //响应窗体
        public object MainControl
        {
            get
            {
                return this;
            }
        }
        #endregion

        #region  方法
        public void Initialize()
        {

        }


        public void Initialize(BralezaIPlugIn.ICallBackBase callback)
        {
            resources = new ComponentResourceManager(typeof(MelneNor.Properties.Resources));
            // The host must pass an IOperationlogCallBack; otherwise this cast yields null and
            // BindLogEvent below throws.
            ICALLBACK = callback as IFactory.IOperationlogCallBack;
            ApplicationSetting = new LorsaTra.Module.Config.ApplicationSetting();
            // An existing config file wins; otherwise the defaults are written to that path so the
            // next start reads them back.
            if (File.Exists(resources.GetString("ConfigApplicationSettingPath")))
            {
                string applicationSetting = File.ReadAllText(resources.GetString("ConfigApplicationSettingPath"), Encoding.Default);
                ApplicationSetting = LorsaTra.XmlHelper.XmlDeserialize<ApplicationSetting>(applicationSetting);
            }
            else
            {
                this.ApplicationSetting.Timeout = 180;
                this.ApplicationSetting.IsOpen = false;
                this.ApplicationSetting.LogLevel = 4;
                File.WriteAllText(resources.GetString("ConfigApplicationSettingPath"), LorsaTra.XmlHelper.XmlSerialize(ApplicationSetting), Encoding.Default);
            }
            _level = this.ApplicationSetting.LogLevel;

            // Bound only after _level is set, because Write filters on it; entries that arrive
            // before the thread starts stay queued until its first pass.
            ICALLBACK.BindLogEvent(Write);


            // GetDirectoryName drops the last path segment, so for a value ending in a separator
            // the log folder itself is created, and the full value is later combined with file
            // names.
            if (!Directory.Exists(Path.GetDirectoryName(resources.GetString("System_Logs_Path"))))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(resources.GetString("System_Logs_Path")));
            }
            _systemLogPath = resources.GetString("System_Logs_Path");

            // A background thread does not keep the process alive on exit; the loop has no stop
            // condition, and UnInitialize does nothing.
            Thread th = new Thread(ThreadStart);
            th.IsBackground = true;
            th.Start();
        }

        void ThreadStart()
        {
            while (true)
            {
                // The whole pass holds the lock, so Write callers wait while files are being
                // written.
                lock (listUsers)
                {
                    try
                    {
                        foreach (KeyValuePair<string, Queue> item in listUsers)
                        {
                            var count = item.Value.Count;

                            if (count > 0)
                            {
                                // Caps each user at 100 lines per pass; with 250 queued, three
                                // passes take 100, 100 and 50.
                                if (count > 100)
                                    count = 100;

                                // The name is the user plus the current date, so a new file starts
                                // after midnight.
                                string path = Path.Combine(_systemLogPath, item.Key + "_" + DateTime.Now.ToString("yyyy-MM-dd") + ".log");
                                if (!File.Exists(path))
                                {
                                    // A new file begins with the environment header before any log
                                    // lines.
                                    File.WriteAllText(path, SystemInformation(), Encoding.Default);
                                }

                                FileStream fs1 = new FileStream(path, FileMode.Append);
                                StreamWriter sw1 = new StreamWriter(fs1, Encoding.Default);
                                //开始写入
                                for (int i = 0; i < count; i++)
                                {
                                    sw1.WriteLine(Convert.ToString(item.Value.Dequeue()));
                                }
                                //清空缓冲区
                                sw1.Close();
                                //关闭流
                                fs1.Close();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception ends this pass for every remaining user; entries not yet
                        // dequeued stay queued for the next pass.
                        Console.WriteLine(ex.ToString());
                    }
                }

                // Sleeping outside the lock lets Write enqueue between passes.
                Thread.Sleep(500);
            }
        }

        public void UnInitialize()
        {

        }

        /// <summary>
        /// No message types are subscribed, and PushData ignores whatever it receives.
        /// </summary>
        public List<KNApiEnumMsgType> Subscription()
        {
            return null;
        }

        public void PushData(KNApiEnumMsgType MsgID, object obj)
        { }

        /// <summary>
        /// Lists OS, directories, processor count, user and runtime version, then blank lines; any
        /// failure is swallowed and the text built so far is returned.
        /// </summary>
        string SystemInformation()
        {
            StringBuilder sb = new StringBuilder(string.Empty);
            try
            {
                sb.AppendFormat("Operation System:  {0}\n", System.Environment.OSVersion);
                sb.AppendFormat("CurrentDirectory:  {0}\n", System.Environment.CurrentDirectory);
                sb.AppendFormat("SystemDirectory:  {0}\n", System.Environment.SystemDirectory);
                sb.AppendFormat("ProcessorCount:  {0}\n", System.Environment.ProcessorCount);
                sb.AppendFormat("UserDomainName:  {0}\n", System.Environment.UserDomainName);
                sb.AppendFormat("UserName: {0}\n", System.Environment.UserName);
                sb.AppendFormat("Version:  {0}", System.Environment.Version);
                sb.AppendLine("");
                sb.AppendLine("");
            }
            catch
            { }
            return sb.ToString();
        }

        /// <summary>
        /// Entries above _level are dropped before formatting; kept lines read [Level] [time]
        /// [user] [message], where hh is a 12-hour hour and ffff gives ten-thousandths of a second.
        /// </summary>
        private void Write(LogEnum level, DateTime time, string user, string msg)
        {
            try
            {
                if ((int)level <= _level)
                {
                    string log = string.Format("[{0}] [{1}] [{2}] [{3}]", Enum.GetName(typeof(LogEnum), level), time.ToString("yyyy-MM-dd hh:mm:ss ffff"), user, msg);
                    lock (listUsers)
                    {
                        Queue queue = null;
                        // The first entry from a new user creates its queue; queues are never
                        // removed, so the dictionary grows with each distinct user. A null user
                        // makes this lookup throw, which the catch below reports.
                        if (listUsers.TryGetValue(user, out queue))
                        {
                            queue.Enqueue(log);
                        }
                        else
                        {
                            var queue1 = new Queue();
                            queue1.Enqueue(log);
                            listUsers.Add(user, queue1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }
        #endregion
    }
}
