/*
 * Builds native messages in unmanaged memory and feeds them to KNTradeApi.ApiCallBack with a
 * message number and an ANSI account string. Number 1144 with an investor record must reach both
 * DataMemory.InvestorInfos and the plug-in's Investors. Number 1155 must turn the account's state
 * false. Number 1143 must leave all three collections without the account.
 */
using System;
using System.Runtime.InteropServices;
using BralezaDataManager;
using JalroNex;
using Xunit;
using ZenmeLia;

namespace Tests.Contract
{
    /// <summary>
    /// Native messages through ZenmeLia's ApiCallBack, laid out in unmanaged memory as traderapi sends
    /// them, into DataMemory and the plug-ins PlugInManages lists for them.
    /// </summary>
    public class ApiCallBackTests
    {
        // MsgLparam { void* data; ErrorInfo { int ErrorID; char ErrorMsg[81]; }; BOOL bIsLast; }
        // wrapping CThostFtdcInvestorField { char InvestorID[13]; char InvestorName[81]; }.
        static IntPtr InvestorMsg(string id, string name)
        {
            // 94 bytes is the 13-byte InvestorID plus the 81-byte InvestorName; the zero fill
            // keeps each shorter string terminated.
            IntPtr rec = Zeroed(94);
            Ansi(rec, 0, id);
            Ansi(rec, 13, name);
            // Only the data pointer is written, so ErrorID and bIsLast read zero.
            IntPtr msg = Zeroed(IntPtr.Size + 96);
            Marshal.WriteIntPtr(msg, rec);
            return msg;
        }

        static IntPtr Zeroed(int size)
        {
            // AllocHGlobal leaves memory uninitialized, hence the copy of a zeroed array.
            IntPtr p = Marshal.AllocHGlobal(size);
            Marshal.Copy(new byte[size], 0, p, size);
            return p;
        }

        static void Ansi(IntPtr p, int offset, string s)
        {
            for (int i = 0; i < s.Length; i++)
            {
                // One byte per character and no terminator, so it relies on the zeroed buffer and
                // only ASCII text comes through unchanged.
                Marshal.WriteByte(p, offset + i, (byte)s[i]);
            }
        }

        static ElsaLio.FrmMain ResetPasswordPlugIn()
        {
            // The plug-in comes from the assembly that defines ElsaLio.FrmMain and is fetched by
            // its registered name.
            PlugInManages.PluginManager.AddPlugin(typeof(ElsaLio.FrmMain).Assembly.Location);
            return (ElsaLio.FrmMain)PlugInManages.PluginManager.Plugins.AllPlugins["RestAccountPassword"].Instance;
        }

        [Fact]
        public void InvestorIsCachedAndReachesTheSubscribedPlugIn()
        {
            ElsaLio.FrmMain plugIn = ResetPasswordPlugIn();
            KNTradeInterface.KNTradeApi.ApiCallBack(1144, InvestorMsg("C7001", "Investor One"), Marshal.StringToHGlobalAnsi("C7001"));
            Assert.Equal("Investor One", DataMemory.InvestorInfos["C7001"].InvestorName);
            Assert.Equal("Investor One", plugIn.Investors["C7001"].InvestorName);
        }

        [Fact]
        public void DisconnectMarksTheAccountOffline()
        {
            // Preset to true so the assertion passes only if the callback changed it.
            DataMemory.AccountState["C7002"] = true;
            KNTradeInterface.KNTradeApi.ApiCallBack(1155, Zeroed(8), Marshal.StringToHGlobalAnsi("C7002"));
            Assert.False(DataMemory.AccountState["C7002"]);
        }

        [Fact]
        public void UnknownMessageNumberChangesNothing()
        {
            ElsaLio.FrmMain plugIn = ResetPasswordPlugIn();
            KNTradeInterface.KNTradeApi.ApiCallBack(1143, InvestorMsg("C7003", "Nobody"), Marshal.StringToHGlobalAnsi("C7003"));
            Assert.False(DataMemory.InvestorInfos.ContainsKey("C7003"));
            Assert.False(DataMemory.AccountState.ContainsKey("C7003"));
            Assert.False(plugIn.Investors.ContainsKey("C7003"));
        }
    }
}
