using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LorsaTra;
using LorsaTra.Module.Grid;
using LorsaTra.Trade.KNMessage;

namespace BralezaIPlugIn
{
    /// <summary>
    /// A plug-in of the shell: one per DLL, found by PlugInManages through this interface.
    /// </summary>
    public interface IPlugIn
    {
        string PlugInName { get; }
        string Version { get; }
        string Description { get; }
        object MainControl { get; }

        void Initialize();
        void Initialize(ICallBackBase callBack);
        void UnInitialize();

        /// <summary>The message types the plug-in receives from the start.</summary>
        List<KNApiEnumMsgType> Subscription();

        void PushData(KNApiEnumMsgType MsgID, object obj);
    }

    /// <summary>
    /// What every callback the shell hands to a plug-in offers.
    /// </summary>
    public interface ICallBackBase
    {
        void RequestSubscriptionData(KNApiEnumMsgType msgType, IPlugIn plugIn);
        void KNLogsWrite(LogEnum level, DateTime time, string account, string msg);
        DateTime GetExchangeTime();
        MainAccountInfos GetMainAccountInfos();
    }

    /// <summary>A plug-in shown in a dock panel of the shell.</summary>
    public interface IPlate : IPlugIn
    {
        /// <summary>Applies the style sections to the plug-in's grid and saves its config.</summary>
        void set_AppiontStyle(PlugInConfig plugin);
    }

    /// <summary>A plug-in whose control becomes the shell's status bar.</summary>
    public interface IStatusBar : IPlugIn
    {
        object GetControl();
    }

    /// <summary>A plug-in whose menu item the shell merges into its menu by caption.</summary>
    public interface IMenuStrip
    {
        ToolStripMenuItem toolStripMenuItem { get; }
    }

    public interface IOperationlog
    {
    }
}
