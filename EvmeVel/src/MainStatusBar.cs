/*
 * Builds a DevExpress ribbon status bar that shows, for four futures exchanges, a star coloured by
 * trading status and a clock, plus the connection state of the market-data host.
 * Initialize(callback) attaches the bar to the main ribbon, takes the per-exchange time offsets,
 * places every label at a fixed x position and starts a background thread. Each second that thread
 * refreshes the clocks. On the first tick after the bar's window handle exists, it also subscribes
 * to exchange status and seeds the host-state label. PushData handles exchange status and front
 * connect or disconnect messages and marshals each label change to the UI thread with BeginInvoke.
 * It drops a change when the handle does not exist yet.
 */
using DevExpress.XtraBars.Ribbon;
using LorsaTra;
using LorsaTra.Trade;
using LorsaTra.Trade.KNMessage;
using BralezaIPlugIn;
using BralezaIPlugIn.IFactory;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace EvmeVel
{
    public class MainStatusBar : IStatusBar
    {
        /// <summary>
        /// Created in the constructor, so GetControl can hand out the bar before Initialize runs;
        /// every label in this class is added to its Controls.
        /// </summary>
        RibbonStatusBar _ribbonStatusBar;
        IStatusBarCallBack ICALLBACK;
        /// <summary>
        /// The four star labels turn green when PushData sees instrumentStatus '2' for their
        /// exchange and red for any other value; they start red.
        /// </summary>
        Label lblDCEState = new Label(); //大连商品期货
        Label lblCFFEXState = new Label(); //中金所
        Label lblSHFEState = new Label(); //上期所
        Label lblCZCEState = new Label(); //郑州期货
        /// <summary>
        /// Text and colour come from getMdState once on the timer thread, then from
        /// OnFrontConnected and OnFrontDisconnected messages.
        /// </summary>
        Label lblMdState = new Label(); // 行情主机状态

        /// <summary>
        /// Offsets keyed "CFFEX", "SHFE", "CZCE" and "DCE"; Initialize replaces this empty
        /// dictionary with the callback's ExchangeTime, which the timer thread reads every second.
        /// </summary>
        Dictionary<string, TimeSpan> ExchangeTimeSpan = new Dictionary<string, TimeSpan>();

        public MainStatusBar()
        {
            _ribbonStatusBar = new RibbonStatusBar();
            _ribbonStatusBar.Name = "MainRibbonStatusBar";
        }

        #region IPlugIn 成员
        public string PlugInName
        {
            get { return "MainStatusBar"; }
        }
        public string Version
        {
            get { return "2.3.0"; }
        }
        public string Description
        {
            get { return "MainStatusBar"; }
        }
        public object MainControl { get { return this; } }
        public void Initialize()
        {
        }
        /// <summary>
        /// Runs an endless loop; UnInitialize does not stop it, and it ends only with the process
        /// because it is a background thread.
        /// </summary>
        System.Threading.Thread timeThread;
        public void Initialize(BralezaIPlugIn.ICallBackBase callback)
        {
            ICALLBACK = callback as IStatusBarCallBack;
            var mainForm = ((IMainFormRibbonControl)ICALLBACK).GetMainFormRibbonControl() as RibbonControl;
            // If the host's ribbon is not a RibbonControl, the status bar is left without a
            // Ribbon, but the labels and thread are still set up.
            if (mainForm != null)
            {
                _ribbonStatusBar.Ribbon = mainForm;
            }
            ExchangeTimeSpan = ICALLBACK.ExchangeTime;

            #region 期货公司交易后台信息标签初始化
            // Stars sit at x 10, 210, 410 and 610, and each exchange clock label sits 20 px to the
            // right of its star.
            lblCFFEXState.BackColor = System.Drawing.Color.Transparent;
            lblCFFEXState.Text = "★";
            lblCFFEXState.ForeColor = Color.Red;
            lblCFFEXState.Location = new Point(10, 5);
            lblCFFEXState.AutoSize = true;
            _ribbonStatusBar.Controls.Add(lblCFFEXState);

            lblSHFEState.BackColor = System.Drawing.Color.Transparent;
            lblSHFEState.Text = "★";
            lblSHFEState.ForeColor = Color.Red;
            lblSHFEState.Location = new Point(210, 5);
            lblSHFEState.AutoSize = true;
            _ribbonStatusBar.Controls.Add(lblSHFEState);

            lblCZCEState.BackColor = System.Drawing.Color.Transparent;
            lblCZCEState.Text = "★";
            lblCZCEState.ForeColor = Color.Red;
            lblCZCEState.Location = new Point(410, 5);
            lblCZCEState.AutoSize = true;
            _ribbonStatusBar.Controls.Add(lblCZCEState);

            lblDCEState.BackColor = System.Drawing.Color.Transparent;
            lblDCEState.Text = "★";
            lblDCEState.ForeColor = Color.Red;
            lblDCEState.Location = new Point(610, 5);
            lblDCEState.AutoSize = true;
            _ribbonStatusBar.Controls.Add(lblDCEState);
            #endregion

            #region 行情服务器状态
            // The clock labels are locals, reachable only through the thread closure below, which
            // is the only code that sets their text.
            Label lblCFFEX = new Label();
            lblCFFEX.Font = new Font("微软雅黑", 9);
            lblCFFEX.BackColor = System.Drawing.Color.Transparent;
            lblCFFEX.Location = new Point(30, 5);
            lblCFFEX.AutoSize = true;
            _ribbonStatusBar.Controls.Add(lblCFFEX);

            Label lblSHFE = new Label();
            lblSHFE.Font = new Font("微软雅黑", 9);
            lblSHFE.BackColor = System.Drawing.Color.Transparent;
            lblSHFE.Location = new Point(230, 5);
            lblSHFE.AutoSize = true;
            _ribbonStatusBar.Controls.Add(lblSHFE);

            Label lblCZCE = new Label();
            lblCZCE.Font = new Font("微软雅黑", 9);
            lblCZCE.BackColor = System.Drawing.Color.Transparent;
            lblCZCE.Location = new Point(430, 5);
            lblCZCE.AutoSize = true;
            _ribbonStatusBar.Controls.Add(lblCZCE);

            Label lblDCE = new Label();
            lblDCE.Font = new Font("微软雅黑", 9);
            lblDCE.BackColor = System.Drawing.Color.Transparent;
            lblDCE.Location = new Point(630, 5);
            lblDCE.AutoSize = true;
            _ribbonStatusBar.Controls.Add(lblDCE);

            // Fixed caption at x 830, followed by the state text in lblMdState at x 900.
            Label lblMdStateMsg = new Label();
            lblMdStateMsg.Font = new Font("微软雅黑", 9);
            lblMdStateMsg.BackColor = System.Drawing.Color.Transparent;
            lblMdStateMsg.Location = new Point(830, 5);
            lblMdStateMsg.AutoSize = true;
            lblMdStateMsg.Text = "行情主机：";
            _ribbonStatusBar.Controls.Add(lblMdStateMsg);

            lblMdState.Font = new Font("微软雅黑", 9);
            lblMdState.BackColor = System.Drawing.Color.Transparent;
            lblMdState.Location = new Point(900, 5);
            lblMdState.AutoSize = true;
            _ribbonStatusBar.Controls.Add(lblMdState);
            #endregion

            timeThread = new Thread(() =>
            {
                while (true)
                {
                    // An exchange clock is local time minus that exchange's offset, for example
                    // local 10:00:05 with offset 00:00:02 shows 10:00:03. A missing key shows
                    // plain local time.
                    DateTime cffex = DateTime.Now;
                    if (ExchangeTimeSpan.ContainsKey("CFFEX"))
                        cffex = DateTime.Now.AddMilliseconds(-ExchangeTimeSpan["CFFEX"].TotalMilliseconds);
                    DateTime shfe = DateTime.Now;
                    if (ExchangeTimeSpan.ContainsKey("SHFE"))
                        shfe = DateTime.Now.AddMilliseconds(-ExchangeTimeSpan["SHFE"].TotalMilliseconds);
                    DateTime czce = DateTime.Now;
                    if (ExchangeTimeSpan.ContainsKey("CZCE"))
                        czce = DateTime.Now.AddMilliseconds(-ExchangeTimeSpan["CZCE"].TotalMilliseconds);
                    DateTime dce = DateTime.Now;
                    if (ExchangeTimeSpan.ContainsKey("DCE"))
                        dce = DateTime.Now.AddMilliseconds(-ExchangeTimeSpan["DCE"].TotalMilliseconds);

                    // BeginInvoke needs a window handle. Until the bar has one, the clock texts
                    // are cleared from this thread instead of being queued.
                    if (_ribbonStatusBar.IsHandleCreated)
                    {
                        _ribbonStatusBar.BeginInvoke(new Action(() =>
                        {
                            lblCFFEX.Text = "中金所：" + cffex.ToString("HH:mm:ss");
                            lblSHFE.Text = "上期所：" + shfe.ToString("HH:mm:ss");
                            lblCZCE.Text = "郑商所：" + czce.ToString("HH:mm:ss");
                            lblDCE.Text = "大商所：" + dce.ToString("HH:mm:ss");
                        }));
                    }
                    else
                    {
                        lblCFFEX.Text = "";
                        lblSHFE.Text = "";
                        lblCZCE.Text = "";
                        lblDCE.Text = "";
                    }

                    // IsCreate limits this block to the first tick on which the handle exists. The
                    // subscription passes this object, so ExchangeStatus messages reach PushData.
                    // The host label is seeded from getMdState, which is read once for the text
                    // and again for the colour.
                    if (_ribbonStatusBar.IsHandleCreated && !IsCreate)
                    {
                        callback.RequestSubscriptionData(KNApiEnumMsgType.ExchangeStatus, this);
                        _ribbonStatusBar.BeginInvoke(new Action(() =>
                        {
                            lblMdState.Text = ICALLBACK.getMdState() ? "连接正常" : "断开连接";
                            lblMdState.ForeColor = ICALLBACK.getMdState() ? Color.Green : Color.Red;
                        }));
                        // Set after the subscription and UI update are queued, so neither repeats
                        // on later ticks.
                        IsCreate = true;
                    }
                    // One-second period, so a displayed clock can lag the computed time by up to
                    // about a second.
                    Thread.Sleep(1000);
                }
            });
            // Background so this endless loop does not keep the process alive after the main form
            // closes.
            timeThread.IsBackground = true;
            timeThread.Start();
        }

        public void UnInitialize()
        {
        }
        #endregion

        #region IStatusBar 成员
        /// <summary>
        /// Read and written only by the timer thread in Initialize.
        /// </summary>
        private bool IsCreate = false;

        public List<KNApiEnumMsgType> Subscription()
        {
            // The three message types PushData acts on; any other MsgID falls to its default case
            // and is ignored.
            return new List<KNApiEnumMsgType>() { KNApiEnumMsgType.ExchangeStatus, KNApiEnumMsgType.OnFrontDisconnected, KNApiEnumMsgType.OnFrontConnected };
        }

        /// <summary>
        /// Every branch changes labels only through BeginInvoke, and only when the bar's handle
        /// exists. A message that arrives before then changes nothing.
        /// </summary>
        public void PushData(KNApiEnumMsgType MsgID, object obj)
        {
            switch (MsgID)
            {
                case KNApiEnumMsgType.ExchangeStatus:
                    ExchangeStatus exchangeStatus = (ExchangeStatus)obj;
                    // The exchangeID order (1 SHFE, 2 CZCE, 3 DCE, 4 CFFEX) differs from the
                    // left-to-right label order (CFFEX, SHFE, CZCE, DCE). Any other ID is ignored.
                    switch (exchangeStatus.exchangeID)
                    {
                        case 1: //上期所
                            if (_ribbonStatusBar.IsHandleCreated == true)
                            {
                                _ribbonStatusBar.BeginInvoke(new Action(() =>
                                {
                                    // exchangeStatus is captured by the queued delegate, so its
                                    // status is tested when the UI thread runs the delegate, not
                                    // when the message arrives.
                                    if (exchangeStatus.instrumentStatus == '2')
                                    {
                                        lblSHFEState.ForeColor = System.Drawing.Color.Green;
                                    }
                                    else
                                    {
                                        lblSHFEState.ForeColor = System.Drawing.Color.Red;
                                    }
                                }));
                            }
                            break;
                        case 2: //郑商所
                            if (_ribbonStatusBar.IsHandleCreated == true)
                            {
                                _ribbonStatusBar.BeginInvoke(new Action(() =>
                                {
                                    if (exchangeStatus.instrumentStatus == '2')
                                    {
                                        lblCZCEState.ForeColor = System.Drawing.Color.Green;
                                    }
                                    else
                                    {
                                        lblCZCEState.ForeColor = System.Drawing.Color.Red;
                                    }
                                }));
                            }
                            break;
                        case 3: //大商所
                            if (_ribbonStatusBar.IsHandleCreated == true)
                            {
                                _ribbonStatusBar.BeginInvoke(new Action(() =>
                                {
                                    if (exchangeStatus.instrumentStatus == '2')
                                    {
                                        lblDCEState.ForeColor = System.Drawing.Color.Green;
                                    }
                                    else
                                    {
                                        lblDCEState.ForeColor = System.Drawing.Color.Red;
                                    }
                                }));
                            }

                            break;
                        case 4: //中金所
                            if (_ribbonStatusBar.IsHandleCreated == true)
                            {
                                _ribbonStatusBar.BeginInvoke(new Action(() =>
                                {
                                    if (exchangeStatus.instrumentStatus == '2')
                                    {
                                        lblCFFEXState.ForeColor = System.Drawing.Color.Green;
                                    }
                                    else
                                    {
                                        lblCFFEXState.ForeColor = System.Drawing.Color.Red;
                                    }
                                }));
                            }
                            break;

                        default:
                            break;
                    }
                    break;
                // These two cases overwrite the state seeded by the timer thread; whichever update
                // the UI thread runs last decides what is shown.
                case KNApiEnumMsgType.OnFrontConnected:
                    if (_ribbonStatusBar.IsHandleCreated == true)
                    {
                        _ribbonStatusBar.BeginInvoke(new Action(() =>
                        {
                            lblMdState.Text = "连接正常";
                            lblMdState.ForeColor = Color.Green;
                        }));
                    }
                    break;
                case KNApiEnumMsgType.OnFrontDisconnected:
                    if (_ribbonStatusBar.IsHandleCreated == true)
                    {
                        _ribbonStatusBar.BeginInvoke(new Action(() =>
                        {
                            lblMdState.Text = "断开连接";
                            lblMdState.ForeColor = Color.Red;
                        }));
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns the same RibbonStatusBar on every call, whether or not Initialize has run.
        /// </summary>
        public object GetControl()
        {
            return _ribbonStatusBar;
        }
        #endregion
    }
}
