/*
 * Starts the program. It reads the settings and logs the operator in through the KN trade API,
 * waiting for the answer. It then requests the sub-account and market-data logins and runs
 * MainForm with a CallBack built from the accounts. The login answer reaches LoginReply through
 * the plug-in manager's tables, on the API's thread. LoginReply's Done event is what lets Main's
 * thread continue. After the main form closes, every registered plug-in is uninitialized before
 * the API is destroyed.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using BralezaDataManager;
using BralezaIPlugIn;
using JalroNex;
using LorsaTra;
using LorsaTra.Module.Login;
using LorsaTra.Trade;
using LorsaTra.Trade.KNMessage;
using ZenmeLia;

namespace BrasaTo
{
    static class Program
    {
        //系统设置（报警声音、自动锁定分钟数）
        private const string SystemSettingPath = @".\Config\SystemSetting.xml";

        /// <summary>
        /// Logs the operator in, then its sub-accounts and the market data, runs the shell and,
        /// once it closes, uninitializes the plug-ins and shuts the trade API down. Arguments:
        /// operator password [address]; without them the appSettings of BrasaTo.exe.config
        /// (Operator, Password, Address) are used.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Every path the program reads is relative to its own folder.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // User and password come from args only when at least two arguments are given, so a
            // single argument is ignored. The address needs a third: args {"op","pw"} gives user
            // op and password pw, with the address taken from appSettings.
            string user = args.Length > 1 ? args[0] : ConfigurationManager.AppSettings["Operator"];
            string password = args.Length > 1 ? args[1] : ConfigurationManager.AppSettings["Password"];
            string address = args.Length > 2 ? args[2] : ConfigurationManager.AppSettings["Address"];
            // Without the file, DataMemory.MainSystemSetting keeps whatever value it already has.
            if (File.Exists(SystemSettingPath))
            {
                DataMemory.MainSystemSetting = XmlHelper.XmlDeserializeFromFile<SystemSetting>(SystemSettingPath);
            }

            //操作员登录，回报为子账户列表或错误信息
            LoginReply reply = new LoginReply();
            AvailablePlugin listener = new AvailablePlugin { Instance = reply };
            // The listener is added before the login request is sent and removed right after the
            // wait. It is in the tables only for this exchange and is not among the plug-ins
            // uninitialized at shutdown.
            PlugInManages.PluginManager.Plugins.AllPlugins.Add(reply.PlugInName, listener);
            PlugInManages.PluginManager.Plugins.Add(KNApiEnumMsgType.KN_MSG_SUBACCOUNTINFO, listener);
            KNTradeInterface.KNTradeApi.SetCallBack();
            KNTradeInterface.KNTradeApi.LoginOperator('1', address, user, password);
            // Waits up to 10000 ms for a message flagged as the last. A timeout or a non-empty
            // Error ends the program once the API is destroyed.
            bool answered = reply.Done.WaitOne(10000);
            PlugInManages.PluginManager.Plugins.Remove(KNApiEnumMsgType.KN_MSG_SUBACCOUNTINFO, listener);
            PlugInManages.PluginManager.Plugins.AllPlugins.Remove(reply.PlugInName);
            if (!answered || reply.Error != "")
            {
                MessageBox.Show(answered ? reply.Error : "登录超时", "登录", MessageBoxButtons.OK, MessageBoxIcon.Error);
                KNTradeInterface.KNTradeApi.destroyAndQuit();
                return;
            }

            //子账户登录，行情登录
            MainAccountInfos mainAccountInfos = new MainAccountInfos { MainAccount = user, MainPassword = password };
            foreach (TSubAccountInfo sub in reply.SubAccounts)
            {
                mainAccountInfos.AccountMonitor.Add(new Monitor { Account = sub.UserID });
                lock (DataMemory.AccountState)
                {
                    // An account already in AccountState keeps its value; a new one starts as
                    // false.
                    if (!DataMemory.AccountState.ContainsKey(sub.UserID))
                    {
                        DataMemory.AccountState.Add(sub.UserID, false);
                    }
                }
                KNTradeInterface.KNTradeApi.ReqUserLogin(0, address, sub.UserID, sub.Password, "", "", "", "", false);
            }
            KNTradeInterface.KNTradeApi.ReqUserLoginMD(0, address, user, password, "", "", "");

            CallBack callBack = new CallBack(mainAccountInfos);
            // Blocks until MainForm closes; the logins above are only requested here, not awaited.
            Application.Run(new MainForm(callBack));

            foreach (AvailablePlugin plugin in PlugInManages.PluginManager.Plugins.AllPlugins.Values)
            {
                plugin.Instance.UnInitialize();
            }
            KNTradeInterface.KNTradeApi.destroyAndQuit();
        }

        /// <summary>
        /// Takes the operator login's answer, KN_MSG_SUBACCOUNTINFO { bIsLast, TSubAccountInfo or
        /// "", error text }, on the trade API's thread.
        /// </summary>
        private class LoginReply : IPlugIn
        {
            public System.Threading.ManualResetEvent Done = new System.Threading.ManualResetEvent(false);
            public List<TSubAccountInfo> SubAccounts = new List<TSubAccountInfo>();
            public string Error = "";

            public string PlugInName { get { return "BrasaTo.Login"; } }
            public string Version { get { return ""; } }
            public string Description { get { return ""; } }
            public object MainControl { get { return null; } }
            public void Initialize() { }
            public void Initialize(ICallBackBase callBack) { }
            public void UnInitialize() { }
            public List<KNApiEnumMsgType> Subscription() { return null; }

            public void PushData(KNApiEnumMsgType MsgID, object obj)
            {
                // answer[0] flags the last message. Any answer[1] that is not a TSubAccountInfo
                // makes answer[2] the error text. For example, two sub-accounts followed by a last
                // message carrying error text leave two accounts and a non-empty Error, so Main
                // stops.
                object[] answer = (object[])obj;
                if (answer[1] is TSubAccountInfo)
                {
                    this.SubAccounts.Add((TSubAccountInfo)answer[1]);
                }
                else
                {
                    this.Error = answer[2].ToString();
                }
                if ((bool)answer[0])
                {
                    this.Done.Set();
                }
            }
        }
    }
}
