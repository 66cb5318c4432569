/*
 * Plugin that reacts to the host's connection messages: it logs each message, shows a disconnect
 * prompt at most once until it is cleared, and replaces this plugin's alarm entry with a connected
 * or disconnected notice for the account. Initialize(callback) has to run before PushData, because
 * every branch works through the stored callback. The shared isShow flag links the branches: a
 * front disconnect sets it when it shows the prompt, a connected message clears it, and
 * SYSYEM_MSG_Disconnect can set it to any boolean value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using LorsaTra;
using LorsaTra.Module.Grid;
using LorsaTra.Trade.KNMessage;
using BralezaIPlugIn;
using BralezaIPlugIn.IFactory;
using ElsaVel.Properties;


namespace ElsaVel
{
    public class Main : IPlugIn
    {
        public string PlugInName
        {
            get
            {
                return "ElsaVel";
            }
        }
        public string Version
        {
            get
            {
                return "2.3.0.0";
            }
        }
        public string Description
        {
            get
            {
                return "ElsaVel";
            }
        }
        
        /// <summary>
        /// Returns the plugin instance itself, not a separate UI control.
        /// </summary>
        public Object MainControl
        {
            get { return this; }
        }

        /// <summary>
        /// Set only by Initialize(callback); the 'as' cast leaves it null when the callback does
        /// not implement ISystemDisconnect.
        /// </summary>
        private ISystemDisconnect ICALLBACK;

        /// <summary>
        /// Boxed bool that records whether the disconnect prompt counts as shown. It is reassigned
        /// inside the locks below.
        /// </summary>
        private object isShow = false;

        /// <summary>
        /// Supplies the "msg_title" and "msg_infos" strings used for the disconnect prompt.
        /// </summary>
        ComponentResourceManager resources = new ComponentResourceManager(typeof(Resources));

        //初始化
        public void Initialize() { }
        //初始化回调用的接口对像
        public void Initialize(ICallBackBase callback) 
        {
            ICALLBACK = callback as ISystemDisconnect;
        }
        //退出
        public void UnInitialize() { }
        //获取消套信息
        public List<KNApiEnumMsgType> Subscription()
        {
            // These are the three message kinds that PushData handles; its switch has no case for
            // any other kind.
            List<KNApiEnumMsgType> Subscriptions = new List<KNApiEnumMsgType>();

            Subscriptions.Add(KNApiEnumMsgType.WM_MSG_FRONT_DISCONNECT);
            Subscriptions.Add(KNApiEnumMsgType.WM_MSG_CONNECTED);
            Subscriptions.Add(KNApiEnumMsgType.SYSYEM_MSG_Disconnect);
            return Subscriptions;
        }
        
        //接收回调过来的数据
        public void PushData(LorsaTra.Trade.KNMessage.KNApiEnumMsgType MsgID, Object obj)
        {
            try
            {
                switch (MsgID)
                {
                    case KNApiEnumMsgType.WM_MSG_CONNECTED:  //连接成功
                        {
                            // Logging happens before the lock, so it runs even if a later step
                            // throws.
                            ICALLBACK.KNLogsWrite(LogEnum.PLUGIN, ICALLBACK.GetExchangeTime(), Convert.ToString(obj),

                                "Disconnect：<Account=" + Convert.ToString(obj) + "><WM_MSG_CONNECTED=True>");

                            lock (isShow)
                            {
                                // Clearing the flag lets the next front disconnect show the prompt
                                // again.
                                isShow = false;

                                if (obj != null)
                                {
                                    // Account is null when obj is not a string, and the alarm
                                    // content then reads "[] 成功连接。".
                                    string Account = obj as string;

                                    // The plugin name is passed as the removal key before each new
                                    // alarm is added. The connected and disconnected branches both
                                    // follow this order.
                                    ICALLBACK.RemoveAlarmMsg = PlugInName;

                                    var alarminfo = new AlarmInfo
                                    {
                                        A_PlugInName = PlugInName,
                                        A_Account = Account,
                                        A_EnabledSound = false,
                                        A_Mark = PlugInName + Account + "connected" + DateTime.Now.ToString(),
                                        A_Time = DateTime.Now.ToString(),
                                        A_Content = "[" + Account + "] 成功连接。"
                                    };
                                    
                                    ICALLBACK.AddAlarmMsg = alarminfo;
                                }
                                // Runs on every connected message, even when obj is null. It
                                // passes empty texts and false.
                                ICALLBACK.ShowDisconnect("", "", false);
                            }
                        } break;
                    case KNApiEnumMsgType.WM_MSG_FRONT_DISCONNECT:  //断开连接
                        {
                            
                            ICALLBACK.KNLogsWrite(LogEnum.PLUGIN, ICALLBACK.GetExchangeTime(), Convert.ToString(obj),

                                "Disconnect：<Account=" + Convert.ToString(obj) + "><WM_MSG_FRONT_DISCONNECT=True>");

                            lock (isShow)
                            {
                                // With two front disconnects in a row, the first sets the flag and
                                // shows the prompt. The second skips the prompt but still logs and
                                // refreshes the alarm.
                                if (!Convert.ToBoolean(isShow))
                                {
                                    isShow = true;

                                    ICALLBACK.ShowDisconnect(resources.GetString("msg_title"), resources.GetString("msg_infos"), true);
                                    
                                }
                                if (obj != null)
                                {
                                    string Account = obj as string;

                                    ICALLBACK.RemoveAlarmMsg = PlugInName;

                                    var alarminfo = new AlarmInfo
                                    {
                                        A_PlugInName = PlugInName,
                                        A_Account = Account,
                                        A_EnabledSound = false,
                                        A_Mark = PlugInName + Account + "disconnect" + DateTime.Now.ToString(),
                                        A_Time = DateTime.Now.ToString(),
                                        A_Content = "[" + Account + "] 断开连接。"
                                    };
                                    
                                    ICALLBACK.AddAlarmMsg = alarminfo;
                                }

                            }

                        } break;
                    case KNApiEnumMsgType.SYSYEM_MSG_Disconnect:  
                        {
                            lock (isShow)
                            {
                                if (obj != null)
                                {
                                    // This is logged under the main account, not under obj.
                                    ICALLBACK.KNLogsWrite(LogEnum.PLUGIN, ICALLBACK.GetExchangeTime(), ICALLBACK.GetMainAccountInfos().MainAccount,

                                        "SYSYEM_MSG_Disconnect：<Value=" + Convert.ToString(obj) + ">");

                                    // Convert.ToBoolean accepts a bool or text such as "True".
                                    // Other values throw, and the catch below handles them.
                                    isShow = Convert.ToBoolean(obj);
                                }
                            }
                            
                        } break;
                }
            }
            catch (Exception ex)
            {
                // When the callback is null, the exception is dropped without being logged.
                if (ICALLBACK != null)
                    ICALLBACK.KNLogsWrite(LogEnum.ERROR, ICALLBACK.GetExchangeTime(), ICALLBACK.GetMainAccountInfos().MainAccount,
                        ex.Message + "\r\n" + ex.StackTrace);
            }
        }
    }
}
