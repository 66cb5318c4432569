/*
 * Calls the trade API's static entry points and waits for the answers that arrive on the library's
 * own thread, either in DataMemory or in probe plug-ins. Listen registers a Probe under a unique
 * name and for each listed message type, so payloads of those types are pushed to it. Wait polls
 * for about five seconds. Each test calls SetCallBack before logging in. Shared DataMemory
 * collections are read under their own locks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BralezaDataManager;
using BralezaIPlugIn;
using JalroNex;
using LorsaTra.Trade;
using LorsaTra.Trade.KNMessage;
using Xunit;
using ZenmeLia;

namespace Tests.Traderapi
{
    /// <summary>
    /// The trade API replacement (stubs/traderapi, data in traderapi.dat) through ZenmeLia's imports:
    /// its answers come back on the library's own thread into ApiCallBack and DataMemory.
    /// </summary>
    public class TraderapiTests
    {
        // Takes what DataMemory hands to subscribers of the listed messages.
        class Probe : IPlugIn
        {
            /// <summary>
            /// The library's thread adds to Got while the test thread reads it, so both sides lock
            /// it.
            /// </summary>
            public List<object> Got = new List<object>();
            /// <summary>
            /// A fresh GUID keeps each probe's key in AllPlugins distinct across tests.
            /// </summary>
            public string PlugInName { get; } = "TraderapiProbe" + Guid.NewGuid();
            public string Version { get { return ""; } }
            public string Description { get { return ""; } }
            public object MainControl { get { return null; } }
            public void Initialize() { }
            public void Initialize(ICallBackBase callBack) { }
            public void UnInitialize() { }
            /// <summary>
            /// Returns no types, because Listen registers the probe for its message types directly
            /// in the plug-in manager.
            /// </summary>
            public List<KNApiEnumMsgType> Subscription() { return new List<KNApiEnumMsgType>(); }
            public void PushData(KNApiEnumMsgType MsgID, object obj) { lock (Got) Got.Add(obj); }
            /// <summary>
            /// Every stored payload must be an object[]; Cast throws on any other value.
            /// </summary>
            public object[][] Records() { lock (Got) return Got.Cast<object[]>().ToArray(); }
        }

        static Probe Listen(params KNApiEnumMsgType[] ids)
        {
            Probe probe = new Probe();
            AvailablePlugin plugin = new AvailablePlugin { Instance = probe };
            // The probe is inserted by hand under its name and then once per message id, without
            // going through an assembly load.
            PlugInManages.PluginManager.Plugins.AllPlugins[probe.PlugInName] = plugin;
            foreach (KNApiEnumMsgType id in ids)
            {
                PlugInManages.PluginManager.Plugins.Add(id, plugin);
            }
            return probe;
        }

        static void Wait(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++)
            {
                // A plain sleep is enough here, because the test thread runs no message loop;
                // about 100 × 50 ms pass before the final assert.
                Thread.Sleep(50);
            }
            Assert.True(done());
        }

        static bool HasPosition(string key)
        {
            lock (DataMemory.PositionInfos)
            {
                // Positions are keyed by a filter-style string of account, instrument, direction
                // and hedge flag, as built in the tests.
                return DataMemory.PositionInfos.ContainsKey(key);
            }
        }

        static int Login(string account, string password)
        {
            return KNTradeInterface.KNTradeApi.ReqUserLogin(0, "127.0.0.1", account, password, "", "", "", "", false);
        }

        [Fact]
        public void OperatorAndItsSubAccountsLogIn()
        {
            Probe subAccounts = Listen(KNApiEnumMsgType.KN_MSG_SUBACCOUNTINFO);
            KNTradeInterface.KNTradeApi.SetCallBack();
            Assert.Equal(0, KNTradeInterface.KNTradeApi.LoginOperator('1', "127.0.0.1", "admin", "888888"));
            // The test waits for a record whose first element is true, then logs in each reported
            // sub-account with its own UserID and Password.
            Wait(() => subAccounts.Records().Any(r => (bool)r[0]));
            foreach (object[] record in subAccounts.Records())
            {
                TSubAccountInfo info = (TSubAccountInfo)record[1];
                Assert.Equal(0, Login(info.UserID, info.Password));
            }
            // After both logins, 8001's cu2601 Buy position and an order of 8002 must reach
            // DataMemory.
            Wait(() => HasPosition("AccountID='8001' and InstrumentID='cu2601' and Direction='Buy' and HedgeFlag='Speculation'"));
            Wait(() => { lock (DataMemory.OrderInfos) return DataMemory.OrderInfos.Values.Any(o => o.OrderField.InvestorID == "8002"); });
            lock (DataMemory.InvestorInfos)
            {
                Assert.Equal("张三", DataMemory.InvestorInfos["8001"].InvestorName);
            }
            Assert.True(DataMemory.AccountState["8002"]);
            // Element 4 of OperJS is expected to be true after the operator login.
            Assert.True(DataMemory.OperJS[4]);
        }

        [Fact]
        public void MarketOrderOpensAndClosesAPosition()
        {
            string key = "AccountID='8002' and InstrumentID='rb2601' and Direction='Buy' and HedgeFlag='Speculation'";
            KNTradeInterface.KNTradeApi.SetCallBack();
            Login("8002", "222222");
            // The first order creates 8002's Buy position on rb2601 with TotalVolume 2. The second
            // order, which differs in its third and fourth arguments, removes that position.
            Assert.Equal(0, KNTradeInterface.KNTradeApi.ReqMarketOrderInsert("8002", "rb2601", '0', "0", 2, "1"));
            Wait(() => HasPosition(key));
            lock (DataMemory.PositionInfos)
            {
                Assert.Equal(2, ((CThostFtdcInvestorPositionField)DataMemory.PositionInfos[key][0]).TotalVolume);
            }
            Assert.Equal(0, KNTradeInterface.KNTradeApi.ReqMarketOrderInsert("8002", "rb2601", '1', "3", 2, "1"));
            Wait(() => !HasPosition(key));
        }

        [Fact]
        public void WrongPasswordsAreRefused()
        {
            // Operator and sub-account replies go to the same probe. The operator's reply has a
            // bool in slot 0, and 8001's reply has the account in slot 0.
            Probe replies = Listen(KNApiEnumMsgType.KN_MSG_SUBACCOUNTINFO, KNApiEnumMsgType.KN_LOGINRESP);
            KNTradeInterface.KNTradeApi.SetCallBack();
            KNTradeInterface.KNTradeApi.LoginOperator('1', "127.0.0.1", "admin", "wrong");
            Login("8001", "wrong");
            Wait(() => replies.Records().Any(r => "8001".Equals(r[0])));
            object[] operatorReply = replies.Records().First(r => r[0] is bool);
            // The refused operator login has an empty second element and a non-empty third, and
            // 8001's reply carries false.
            Assert.Equal("", operatorReply[1]);
            Assert.NotEqual("", operatorReply[2]);
            Assert.False((bool)replies.Records().First(r => "8001".Equals(r[0]))[1]);
        }
    }
}
