/*
 * Runs real plug-in DLLs inside one running shell and checks their effects through menus, dialogs,
 * alerts, the status bar, files and the trade API callback. The first Ui call starts a background
 * STA thread with its own message loop and runs Start there once. Every test body is then invoked
 * on that thread, so the shell, callBack, the queued answer steps, the captured box texts, the
 * dialogs to dispose and the working directory's files are shared from test to test. With loads a
 * plug-in around a test and unregisters it afterwards. Click queues the answers a menu click
 * needs, Native sends a message in from another thread, and Until pumps messages while polling.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using BralezaDataManager;
using BralezaIPlugIn;
using BrasaTo;
using DevExpress.XtraGrid;
using JalroNex;
using LorsaTra;
using LorsaTra.Module.Config;
using LorsaTra.Trade;
using LorsaTra.Trade.KNMessage;
using Xunit;
using ZenmeLia;

namespace Tests.Plugins
{
    /// <summary>
    /// DisableParallelization keeps this collection from running beside others, and as its own
    /// collection fixture the class is created once and disposed after the collection's last test.
    /// </summary>
    [CollectionDefinition("Plugins", DisableParallelization = true)]
    public class PluginsCollection : ICollectionFixture<PluginsCollection>, IDisposable
    {
        // Windows left to the finalizers hang the end of the test run under Mono.
        public void Dispose()
        {
            PluginJobsTests.End();
        }
    }

    /// <summary>
    /// The menu and background plug-ins, each loaded by PlugInManages from the program's plug-in
    /// folder (build/Plugins) and initialized with BrasaTo's CallBack beside the shown MainForm, after
    /// the start's logins on the trade API replacement. Native messages go through ZenmeLia's
    /// ApiCallBack on a thread of their own. Dialogs and message boxes are answered in order by a
    /// timer, from whatever modal loop is running.
    /// </summary>
    [Collection("Plugins")]
    public class PluginJobsTests
    {
        /// <summary>
        /// The plug-in folder, three levels above the test assembly's folder.
        /// </summary>
        static readonly string PluginDir = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(PluginJobsTests).Assembly.Location), "../../../build/Plugins"));
        static Control ui;
        static CallBack callBack;
        static MainForm shell;
        /// <summary>
        /// Each step looks at one open form and returns true once it has taken that form in hand;
        /// the timer removes a step only then.
        /// </summary>
        static readonly Queue<Func<Form, bool>> steps = new Queue<Func<Form, bool>>();
        /// <summary>
        /// Texts of the message boxes answered with Box, cleared at the start of each Ui call.
        /// </summary>
        static readonly List<string> boxes = new List<string>();
        /// <summary>
        /// Forms used by the steps, disposed when With finishes.
        /// </summary>
        static readonly List<Form> dialogs = new List<Form>();

        static void Ui(Action act)
        {
            // The lock makes the thread and Start happen once even when tests call in from several
            // threads; later callers wait until Start is done.
            lock (typeof(PluginJobsTests))
            {
                if (ui == null)
                {
                    // The caller waits on this until the control's handle exists, since Invoke
                    // needs it.
                    ManualResetEvent ready = new ManualResetEvent(false);
                    Thread thread = new Thread(() =>
                    {
                        ui = new Control();
                        ui.CreateControl();
                        ready.Set();
                        // A message loop with no main form, which keeps running until End calls
                        // ExitThread.
                        Application.Run();
                    }) { IsBackground = true };
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.Start();
                    ready.WaitOne();
                    ui.Invoke(new Action(Start));
                }
            }
            // Invoke blocks until the body is done and hands its exceptions back to the calling
            // test thread, so a failed assertion fails the test.
            ui.Invoke(new Action(() => { boxes.Clear(); act(); }));
        }

        // The start: operator, sub-accounts and market data logged in, the CallBack, the shown shell.
        static void Start()
        {
            // Relative paths used later, such as oem, Config and Log, resolve against the test
            // assembly's folder.
            Environment.CurrentDirectory = Path.GetDirectoryName(typeof(PluginJobsTests).Assembly.Location);
            Directory.CreateDirectory("oem");
            File.Copy(Path.Combine(PluginDir, "../oem/selected.png"), "oem/selected.png", true);
            // The trade API answers in order, so the market data login's answer comes after all the others.
            DataMemory.MdState = false;
            KNTradeInterface.KNTradeApi.SetCallBack();
            KNTradeInterface.KNTradeApi.LoginOperator('1', "127.0.0.1", "admin", "888888");
            KNTradeInterface.KNTradeApi.ReqUserLogin(0, "127.0.0.1", "8001", "111111", "", "", "", "", false);
            KNTradeInterface.KNTradeApi.ReqUserLogin(0, "127.0.0.1", "8002", "222222", "", "", "", "", false);
            KNTradeInterface.KNTradeApi.ReqUserLoginMD(0, "127.0.0.1", "admin", "888888", "", "", "");
            // Waits for account 8002's data, four exchange statuses, and MdState (reset to false
            // above) turning true; the collections are read under their own locks.
            Until(() => { lock (DataMemory.InvestorInfos) lock (DataMemory.ExchangeStatus) return DataMemory.InvestorInfos.ContainsKey("8002") && DataMemory.ExchangeStatus.Count == 4 && DataMemory.MdState; });
            MainAccountInfos infos = new MainAccountInfos { MainAccount = "admin", MainPassword = "888888" };
            infos.AccountMonitor.AddRange(new[] { "8001", "8002" }.Select(s => new LorsaTra.Module.Login.Monitor { Account = s }));
            callBack = new CallBack(infos);
            shell = new MainForm(callBack);
            shell.Show();
            // Waits until the shown shell has filled its menu strip, which With and Item rely on.
            Until(() => shell.MainMenuStrip.Items.Count > 0);
            // Ticks every 50 ms on this thread, and only the step at the head of the queue is
            // tried, so steps are answered strictly in order, at most one per tick.
            System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 50 };
            answer.Tick += (s, e) =>
            {
                // The newest shown window the next step expects (windows of other tests may be open).
                if (steps.Count > 0 && Application.OpenForms.Cast<Form>().Reverse().Any(f => f.Visible && steps.Peek()(f)))
                {
                    steps.Dequeue();
                }
            };
            answer.Start();
        }

        /// <summary>
        /// Called from the collection fixture's Dispose, and does nothing if no test ever started
        /// the UI thread; ExitThread ends Application.Run so that thread can finish.
        /// </summary>
        internal static void End()
        {
            if (ui != null)
            {
                ui.Invoke(new Action(() =>
                {
                    shell.Dispose();
                    ui.Dispose();
                    Application.ExitThread();
                }));
            }
        }

        static void Until(Func<bool> done)
        {
            // At most 100 polls 50 ms apart, about five seconds, pumping messages each time
            // because it runs on the UI thread.
            for (int i = 0; i < 100 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            // The condition is checked once more, so one that came true on the last poll still
            // passes; otherwise the test fails here.
            Assert.True(done());
        }

        // Loads the plug-in as MainForm.LoadPlugin does (one already registered by name is taken as
        // it is), initializes it, puts its menu into the shell's menu strip, runs the test, unloads it.
        static void With(string dll, string name, Action<IPlugIn> test)
        {
            AvailablePlugins plugins = PlugInManages.PluginManager.Plugins;
            // If AddPlugin's result is not an IPlugIn, the instance already registered under the
            // name is used instead.
            IPlugIn plugIn = PlugInManages.PluginManager.AddPlugin(Path.Combine(PluginDir, dll)) as IPlugIn ?? plugins.AllPlugins[name].Instance;
            plugIn.Initialize(callBack);
            IMenuStrip menu = plugIn as IMenuStrip;
            if (menu != null)
            {
                // The plug-in's menu is appended last, which is why Item matches the top-level
                // menu with Last.
                shell.MainMenuStrip.Items.Add(menu.toolStripMenuItem);
            }
            try
            {
                test(plugIn);
            }
            finally
            {
                foreach (KNApiEnumMsgType msg in Enum.GetValues(typeof(KNApiEnumMsgType)))
                {
                    // Repeated because the plug-in's name may be listed more than once for a
                    // message type.
                    while (plugins.Find(msg).Contains(name))
                    {
                        plugins.Remove(msg, plugIn);
                    }
                }
                plugins.AllPlugins.Remove(name);
                // Disposed here on the UI thread, not left to the finalizers.
                dialogs.Add(plugIn as Form);
                dialogs.ForEach(f => f?.Dispose());
                dialogs.Clear();
            }
        }

        static ToolStripItem Item(params string[] path)
        {
            // The top level is matched with Last and the levels below with First; a missing text
            // throws, and so does a path step that is not a ToolStripMenuItem.
            ToolStripItem item = shell.MainMenuStrip.Items.Cast<ToolStripItem>().Last(i => i.Text == path[0]);
            foreach (string text in path.Skip(1))
            {
                item = ((ToolStripMenuItem)item).DropDownItems.Cast<ToolStripItem>().First(i => i.Text == text);
            }
            return item;
        }

        // Clicks the item, answers the windows it opens with the steps, and waits until all are answered.
        static void Click(ToolStripItem item, params Func<Form, bool>[] answers)
        {
            // The steps are queued before the click because the click may not return until they
            // have been answered.
            Array.ForEach(answers, steps.Enqueue);
            item.PerformClick();
            Until(() => steps.Count == 0);
        }

        /// <summary>
        /// Matches by full type name, schedules act on the form and keeps the form for disposal at
        /// the end of With.
        /// </summary>
        static Func<Form, bool> On(string type, Action<Form> act)
        {
            return f => f.GetType().FullName == type && Later(f, () => { dialogs.Add(f); act(f); });
        }

        // A message box: its text is kept, and it is closed.
        static readonly Func<Form, bool> Box = f => f.GetType().Name == "MessageBoxForm" && Later(f, () =>
        {
            // The text is read from a private field of the box's form by reflection.
            boxes.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
            f.Close();
        });

        static bool Later(Form f, Action act)
        {
            // Posting the action lets the timer's tick return and dequeue the step first, so an
            // action that opens another modal window does not hold up the answer to the next one.
            f.BeginInvoke(act);
            return true;
        }

        static T Find<T>(Control c, string name) where T : Control
        {
            return (T)c.Controls.Find(name, true)[0];
        }

        static void Type(Form f, params string[] nameText)
        {
            for (int i = 0; i < nameText.Length; i += 2)
            {
                Find<TextBox>(f, nameText[i]).Text = nameText[i + 1];
            }
        }

        static void Press(Form f, string button)
        {
            Find<Button>(f, button).PerformClick();
        }

        // A message of the trade API, laid out in unmanaged memory as traderapi sends it.
        static void Native(int type, string user, object record = null)
        {
            // With no record, the message carries a zero data pointer.
            IntPtr rec = IntPtr.Zero;
            if (record != null)
            {
                rec = Marshal.AllocHGlobal(Marshal.SizeOf(record));
                Marshal.StructureToPtr(record, rec, false);
            }
            MsgLparam msg = new MsgLparam { data = rec, ErrorInfo = new ErrorInfo { ErrorMsg = "" }, bIsLast = true };
            IntPtr data = Marshal.AllocHGlobal(Marshal.SizeOf(msg));
            Marshal.StructureToPtr(msg, data, false);
            Thread thread = new Thread(() => KNTradeInterface.KNTradeApi.ApiCallBack(type, data, Marshal.StringToHGlobalAnsi(user)));
            thread.Start();
            // Polling with Until, rather than Join, keeps this UI thread pumping messages, so
            // anything the callback thread passes to it with Invoke can run in the meantime.
            Until(() => !thread.IsAlive);
        }

        /// <summary>
        /// A minimal plug-in that records the A_Content of every object pushed to it, each of which
        /// must be an AlarmInfo or the cast throws.
        /// </summary>
        class AlarmProbe : IPlugIn
        {
            public List<string> Alarms = new List<string>();
            public string PlugInName { get { return "AlarmProbe"; } }
            public string Version { get { return ""; } }
            public string Description { get { return ""; } }
            public object MainControl { get { return null; } }
            public void Initialize() { }
            public void Initialize(ICallBackBase callBack) { }
            public void UnInitialize() { }
            public List<KNApiEnumMsgType> Subscription() { return null; }
            public void PushData(KNApiEnumMsgType MsgID, object obj) { lock (Alarms) Alarms.Add(((AlarmInfo)obj).A_Content); }
        }

        /// <summary>
        /// Captions of the open DevExpress alert windows, read from each window's private info
        /// field.
        /// </summary>
        static string[] Alerts()
        {
            return Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "AlertWindow")
                .Select(f => ((DevExpress.XtraBars.Alerter.AlertInfo)f.GetType().GetField("info", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).Caption).ToArray();
        }

        [Fact]
        public void AccountDisconnectShowsAlertAndAlarmAndReconnectClearsIt()
        {
            Ui(() => With("ElsaVel.dll", "ElsaVel", p =>
            {
                AlarmProbe probe = new AlarmProbe();
                // The probe is registered by name like a loaded plug-in before it subscribes to
                // OnRtnRiskMarketInfo.
                PlugInManages.PluginManager.Plugins.AllPlugins[probe.PlugInName] = new AvailablePlugin { Instance = probe };
                callBack.RequestSubscriptionData(KNApiEnumMsgType.OnRtnRiskMarketInfo, probe);
                try
                {
                    // Native message 1155 for account 8001 must raise an alert with the caption
                    // checked next and push the matching alarm text to the probe.
                    Native(1155, "8001");
                    Until(() => Alerts().Contains("连接断开"));
                    Assert.Contains("[8001] 断开连接。", probe.Alarms);

                    // Message 1157 for the same account must close that alert and push a second
                    // text.
                    Native(1157, "8001");
                    Until(() => !Alerts().Contains("连接断开"));
                    Assert.Contains("[8001] 成功连接。", probe.Alarms);
                }
                finally
                {
                    // Unsubscribed and unregistered even on failure, so later tests push nothing
                    // to it.
                    PlugInManages.PluginManager.Plugins.Remove(KNApiEnumMsgType.OnRtnRiskMarketInfo, probe);
                    PlugInManages.PluginManager.Plugins.AllPlugins.Remove(probe.PlugInName);
                }
            }));
        }

        [Fact]
        public void LockHidesTheShellAndTheTrayPromptUnlocksWithTheOperatorPassword()
        {
            Ui(() => With("SolveLin.dll", "LocKSystem", p =>
            {
                // The shell's private tray icon, whose protected OnClick is invoked as a user's
                // click would.
                NotifyIcon tray = (NotifyIcon)typeof(MainForm).GetField("notifyIconMain", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(shell);
                Action trayClick = () => typeof(NotifyIcon).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tray, new object[] { EventArgs.Empty });

                // Locking from the menu hides the shell at once.
                Item("系统", "锁定系统").PerformClick();
                Assert.False(shell.Visible);
                // Three answers are queued before the tray click: a wrong password, the box it
                // brings, then the right password.
                steps.Enqueue(On("SolveLin.FrmMain", f => { Type(f, "txtpassword", "123"); Press(f, "btnUnlock"); }));
                steps.Enqueue(Box);
                steps.Enqueue(On("SolveLin.FrmMain", f => { Type(f, "txtpassword", "888888"); Press(f, "btnUnlock"); }));
                trayClick();
                // Exactly one box appears, from the wrong password, and the right password shows
                // the shell again.
                Assert.Equal(new[] { "密码错误，请重新输入！" }, boxes);
                Assert.True(shell.Visible);

                // The idle lock: the shell's timer calls LockSystem, which pushes DOLOCATE.
                callBack.LockSystem(shell);
                Assert.False(shell.Visible);
                steps.Enqueue(On("SolveLin.FrmMain", f => { Type(f, "txtpassword", "888888"); Press(f, "btnUnlock"); }));
                trayClick();
                Assert.True(shell.Visible);
                // Off again on the UI thread: its balloon window left to the finalizers hangs the run's end.
                tray.Visible = false;
            }));
        }

        [Fact]
        public void StatusBarFollowsExchangeStatusClocksAndMarketDataState()
        {
            Ui(() => With("EvmeVel.dll", "MainStatusBar", p =>
            {
                // The plug-in hands out its bar through IStatusBar, and the test docks it in the
                // shell.
                Control bar = (Control)((IStatusBar)p).GetControl();
                shell.Controls.Add(bar);
                Label[] labels = bar.Controls.OfType<Label>().ToArray();
                // Labels are taken by their place among the bar's controls: number 1 is named shfe
                // here, and number 9 shows the market data state.
                Label shfe = labels[1], mdState = labels[9];
                // The first four labels follow the four exchange statuses that Start waited for.
                Until(() => labels.Take(4).All(l => l.ForeColor == System.Drawing.Color.Green) && mdState.Text == "连接正常");
                Until(() => labels[5].Text.StartsWith("上期所："));
                // The clock label's text after its four-character prefix must parse as a time
                // within 3 seconds of callBack.GetExchangeTime().
                Assert.InRange((DateTime.Parse(labels[5].Text.Substring(4)) - callBack.GetExchangeTime()).Duration().TotalSeconds, 0, 3);

                // Status '6' for exchange 1 turns shfe red, and '2' turns it green again.
                Native(1163, "8001", new ExchangeStatus { exchangeID = 1, instrumentStatus = '6' });
                Until(() => shfe.ForeColor == System.Drawing.Color.Red);
                Native(1163, "8001", new ExchangeStatus { exchangeID = 1, instrumentStatus = '2' });
                Until(() => shfe.ForeColor == System.Drawing.Color.Green);
                // Messages 1247 and 1248 for admin switch the market data label between its two
                // texts.
                Native(1247, "admin");
                Until(() => mdState.Text == "断开连接");
                Native(1248, "admin");
                Until(() => mdState.Text == "连接正常");
            }));
        }

        [Fact]
        public void OperatorAndSubAccountPasswordsChangeAfterTheFormChecks()
        {
            // The operator's password is put back at the end, for the sample logins of the other tests.
            Ui(() => With("TaldaFen.dll", "TaldaFen", p =>
            {
                // Steps: new passwords with a wrong old one, its box, the right old one, then two
                // boxes.
                Click(Item("系统", "修改风控员密码"),
                    On("TaldaFen.FrmMain", f => { Type(f, "txtoldpassword", "000000", "txtpassword", "654321", "txtvalidpassword", "654321"); Press(f, "btnApply"); }),
                    Box,
                    On("TaldaFen.FrmMain", f => { Type(f, "txtoldpassword", "888888"); Press(f, "btnApply"); }),
                    Box, Box);
                // The first box rejects the wrong old password.
                Assert.Equal("原密码错误！", boxes[0]);
                // The request's own box and the reply, in either order.
                Assert.Equal(new[] { "密码修改成功！", "修改密码请求已发送！" }.OrderBy(s => s), boxes.Skip(1).OrderBy(s => s));
                // The new password also lands in the CallBack's account info.
                Assert.Equal("654321", callBack.GetMainAccountInfos().MainPassword);

                boxes.Clear();
                Click(Item("系统", "修改分账户密码"),
                    On("TaldaFen.FrmModifyUser", f =>
                    {
                        // The sub-account is picked in the filter combo box before the fields are
                        // typed.
                        Find<LorsaTra.UserControls.CusFilterCombox>(f, "cfcUsers").SetValue("8002", "李四");
                        // The confirmation is one digit short, so the first apply gets the
                        // mismatch box; the second step types it again.
                        Type(f, "txtoldpassword", "222222", "txtpassword", "222222", "txtvalidpassword", "22222");
                        Press(f, "btnApply");
                    }),
                    Box,
                    On("TaldaFen.FrmModifyUser", f => { Type(f, "txtvalidpassword", "222222"); Press(f, "btnApply"); }),
                    Box);
                Assert.Equal(new[] { "两次输入的新密码不一致！", "密码修改成功！" }, boxes);
                Assert.Equal("654321", callBack.GetMainAccountInfos().MainPassword);

                // The old and new operator passwords swap back, again answered by two boxes.
                Click(Item("系统", "修改风控员密码"),
                    On("TaldaFen.FrmMain", f => { Type(f, "txtoldpassword", "654321", "txtpassword", "888888", "txtvalidpassword", "888888"); Press(f, "btnApply"); }),
                    Box, Box);
                Assert.Equal("888888", callBack.GetMainAccountInfos().MainPassword);
            }));
        }

        [Fact]
        public void ViewMenuListsModulePanelsAndAClickShowsOrHidesOne()
        {
            // Both plug-ins are loaded, the menu one outside and the panel one inside, so the
            // panel one is unloaded first.
            Ui(() => With("BraleTra.dll", "ModuleDispaly", p => With("ZendeLix.dll", "ZendeLix", plate =>
            {
                // What the shell does for each module panel it docks.
                callBack.UpdateMenuDockPanel(plate.Description);
                ToolStripItem entry = Item("视图", "模块显示", plate.Description);
                // An entry without an image means the panel is not shown, and each click flips
                // both the visibility and the image.
                Assert.Null(entry.Image);

                entry.PerformClick();
                Assert.True(callBack.GetModuleVisible(plate.Description));
                Assert.NotNull(entry.Image);
                entry.PerformClick();
                Assert.False(callBack.GetModuleVisible(plate.Description));
                Assert.Null(entry.Image);
            })));
        }

        [Fact]
        public void NicknamesAreSavedReloadedAtTheNextStartAndHandedOn()
        {
            // Deleted in a call of its own, so the plug-in below starts without saved nicknames.
            Ui(() => File.Delete(@"Config/NickName.xml"));
            Ui(() => With("QuataDex.dll", "QuataDex", p =>
            {
                Click(Item("设置", "别名设置"), On("QuataDex.FrmMain", f =>
                {
                    DataTable rows = (DataTable)Find<GridControl>(f, "gridControl1").DataSource;
                    // Column 0 holds the account and column 2 the alias; Single throws if 8001 is
                    // missing or listed twice.
                    rows.Rows.Cast<DataRow>().Single(r => (string)r[0] == "8001")[2] = "老张";
                    Press(f, "sbtnApply");
                }));
                Assert.Equal("老张", DataMemory.MainNickName.Alias.Single(a => a.MainAccount == "8001").AccountNickName);

                // The next start: a new instance of the plug-in reads the saved file.
                DataMemory.MainNickName = new ModuleNickName();
                // A fresh instance of the same plug-in type, run through Subscription and
                // Initialize without going through With.
                IPlugIn next = (IPlugIn)Activator.CreateInstance(p.GetType());
                next.Subscription();
                next.Initialize(callBack);
                Assert.Equal("老张", DataMemory.MainNickName.Alias.Single(a => a.MainAccount == "8001").AccountNickName);
            }));
        }

        [Fact]
        public void LogLinesAtOrAboveTheConfiguredLevelGoToTheDaysFilePerUser()
        {
            // The per-user log file is named after the user and today's date.
            string file = "Log/System/t013_" + DateTime.Now.ToString("yyyy-MM-dd") + ".log";
            // Both files are deleted first, so the log holds only this test's lines and the
            // settings file is written anew.
            Ui(() => { File.Delete(file); File.Delete(@"Config/ApplicationSetting.xml"); });
            Ui(() => With("MelneNor.dll", "Operationlog", p =>
            {
                callBack.KNLogsWrite(LogEnum.DebugError, DateTime.Now, "t013", "kept line");
                callBack.KNLogsWrite(LogEnum.PLUGIN, DateTime.Now, "t013", "dropped line");
                Until(() => File.Exists(file) && File.ReadAllText(file).Contains("kept line"));
                Assert.DoesNotContain("dropped line", File.ReadAllText(file));
                // The settings file written during the run holds LogLevel 4.
                Assert.Contains("<LogLevel>4</LogLevel>", File.ReadAllText(@"Config/ApplicationSetting.xml"));
            }));
        }

        [Fact]
        public void SubAccountPasswordResetAfterTheFormChecks()
        {
            Ui(() => With("ElsaLio.dll", "RestAccountPassword", p =>
            {
                // Steps: a wrong operator password, its box, the right one typed into the same
                // field, then the success box.
                Click(Item("系统", "重置分帐户密码"),
                    On("ElsaLio.FrmMain", f =>
                    {
                        Find<LorsaTra.UserControls.CusFilterCombox>(f, "cfcUsers").SetValue("8002", "李四");
                        Type(f, "txtoldpassword", "000000", "txtpassword", "222222", "txtvalidpassword", "222222");
                        Press(f, "btnApply");
                    }),
                    Box,
                    On("ElsaLio.FrmMain", f => { Type(f, "txtoldpassword", "888888"); Press(f, "btnApply"); }),
                    Box);
                Assert.Equal(new[] { "风控员密码错误！", "分帐户密码重置成功！" }, boxes);
            }));
        }
    }
}
