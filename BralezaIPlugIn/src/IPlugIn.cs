using System.Collections.Generic;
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
    }
}
