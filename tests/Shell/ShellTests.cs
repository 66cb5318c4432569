/*
 * Runs BrasaTo's MainForm on a dedicated STA UI thread, with a test plug-in, Plate, placed
 * straight into the shared PlugInManages.PluginManager before the form is built. Ui starts that
 * thread on first use, runs Start on it once, then marshals each test body onto it. The tests
 * share static DataMemory state and the one main form, and each puts back the account and lock
 * values it changes. When the collection ends, its Dispose calls End, which unregisters the plate,
 * disposes the window and stops the message loop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BralezaDataManager;
using BralezaIPlugIn;
using BrasaTo;
using JalroNex;
using LorsaTra;
using Monitor = LorsaTra.Module.Login.Monitor;
using LorsaTra.Trade.KNMessage;
using Xunit;

namespace Tests.Shell
{
    // The shell shares DataMemory and the plug-in manager with every other test: it runs alone,
    // after them, and takes its plug-in and window away at the end.
    [CollectionDefinition("Shell", DisableParallelization = true)]
    public class ShellCollection : ICollectionFixture<ShellCollection>, IDisposable
    {
        /// <summary>
        /// Runs once, after the last test of the "Shell" collection, so teardown never happens
        /// while another test still needs the form.
        /// </summary>
        public void Dispose()
        {
            ShellTests.End();
        }
    }

    /// <summary>
    /// BrasaTo's MainForm on its CallBack, shown from the test folder (which holds the program
    /// folder's oem, Config and Sound files) with one plug-in that has a menu and a panel.
    /// </summary>
    [Collection("Shell")]
    public class ShellTests
    {
        /// <summary>
        /// Supplies both a menu item with the caption 系统, which the menu test expects merged into
        /// the shell's item of the same caption, and a panel control holding a grid.
        /// </summary>
        public class Plate : IPlate, IMenuStrip
        {
            /// <summary>
            /// PushData and the tests reach Got from different threads, so every access locks the
            /// list.
            /// </summary>
            public List<object> Got = new List<object>();
            public string PlugInName { get { return "ShellTestPlate"; } }
            public string Version { get { return ""; } }
            public string Description { get { return "持仓"; } }
            public object MainControl { get; } = new UserControl { Controls = { new DevExpress.XtraGrid.GridControl() } };
            public ToolStripMenuItem toolStripMenuItem { get; } = new ToolStripMenuItem("系统", null, new ToolStripMenuItem("测试项"));
            public void Initialize() { }
            public void Initialize(ICallBackBase callBack) { }
            public void UnInitialize() { }
            /// <summary>
            /// The idle test waits for the form itself to arrive through one of these
            /// subscriptions, and the alarm test counts the AlarmInfo objects pushed through them.
            /// </summary>
            public List<KNApiEnumMsgType> Subscription() { return new List<KNApiEnumMsgType> { KNApiEnumMsgType.DOLOCATE, KNApiEnumMsgType.OnRtnRiskMarketInfo }; }
            public void PushData(KNApiEnumMsgType MsgID, object obj) { lock (Got) Got.Add(obj); }
            public void set_AppiontStyle(LorsaTra.Module.Grid.PlugInConfig plugin) { }
        }

        /// <summary>
        /// Created on the UI thread only as a target for Invoke; it stays null until the first call
        /// to Ui.
        /// </summary>
        static Control ui;
        static Plate plate = new Plate();
        /// <summary>
        /// The three monitored accounts added in Start are what make the title end in 监控账户：3.
        /// </summary>
        static MainAccountInfos infos = new MainAccountInfos { MainAccount = "admin", MainPassword = "888888" };
        static CallBack callBack;
        static MainForm form;

        // One UI thread holds the shown main window for all the tests.
        static void Ui(Action act)
        {
            // Keeps two callers from each starting a UI thread.
            lock (typeof(ShellTests))
            {
                if (ui == null)
                {
                    // Invoke needs a control whose handle exists, so the caller blocks until the
                    // new thread has created ui.
                    ManualResetEvent ready = new ManualResetEvent(false);
                    Thread thread = new Thread(() =>
                    {
                        ui = new Control();
                        ui.CreateControl();
                        ready.Set();
                        // A message loop with no form keeps running until End calls ExitThread.
                        Application.Run();
                    }) { IsBackground = true };
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.Start();
                    ready.WaitOne();
                    // Start runs exactly once, on the UI thread, before the first test body.
                    ui.Invoke(new Action(Start));
                }
            }
            // The body runs synchronously on the UI thread, and an assertion it throws comes back
            // through Invoke to fail the calling test.
            ui.Invoke(act);
        }

        static void Start()
        {
            Directory.CreateDirectory("Plugins");
            AvailablePlugin plugin = new AvailablePlugin { Instance = plate };
            // Registers the plate in AllPlugins and under each of its subscribed types before
            // MainForm is built, so the form finds it without any folder loading.
            PlugInManages.PluginManager.Plugins.AllPlugins[plate.PlugInName] = plugin;
            plate.Subscription().ForEach(i => PlugInManages.PluginManager.Plugins.Add(i, plugin));
            infos.AccountMonitor.AddRange(new[] { "S1", "S2", "S3" }.Select(s => new Monitor { Account = s }));
            callBack = new CallBack(infos);
            form = new MainForm(callBack);
            form.Show();
            // Waits until the form's menu strip holds a top-level 系统 item before any test runs.
            Until(() => Menu("系统") != null);
        }

        internal static void End()
        {
            if (ui != null)
            {
                ui.Invoke(new Action(() =>
                {
                    // Undoes the two registrations from Start, so no other code using the shared
                    // manager still sees the plate.
                    plate.Subscription().ForEach(i => PlugInManages.PluginManager.Plugins.Remove(i, plate));
                    PlugInManages.PluginManager.Plugins.AllPlugins.Remove(plate.PlugInName);
                    form.Dispose();
                    ui.Dispose();
                    Application.ExitThread();
                }));
            }
        }

        static void Until(Func<bool> done)
        {
            // Polls up to 100 times, 50 ms apart (about 5 s), pumping messages so that work queued
            // for the UI thread can run while the caller occupies it. It then asserts once more.
            for (int i = 0; i < 100 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            Assert.True(done());
        }

        static ToolStripMenuItem Menu(string text)
        {
            // Returns null when no item has the caption, and throws if two top-level items share
            // it.
            return form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SingleOrDefault(i => i.Text == text);
        }

        static int Online()
        {
            lock (DataMemory.AccountState)
            {
                return DataMemory.AccountState.Values.Count(s => s);
            }
        }

        [Fact]
        public void TitleCountsOnlineAndMonitoredAccountsAndFollowsAConnect()
        {
            Ui(() =>
            {
                lock (DataMemory.AccountState)
                {
                    // S1 is marked offline before a second form is built. Online() recounts the
                    // shared dictionary, so the expected title does not depend on the other
                    // accounts' states.
                    DataMemory.AccountState["S1"] = false;
                }
                CallBack titleCallBack = new CallBack(infos);
                MainForm title = new MainForm(titleCallBack);
                Assert.EndsWith("在线账户：" + Online() + "  监控账户：3", title.Text);
                lock (DataMemory.AccountState)
                {
                    DataMemory.AccountState["S1"] = true;
                }
                // After S1 turns online, a connected alarm for S1 is expected to refresh the title
                // to the new count.
                titleCallBack.AddAlarmMsg = new AlarmInfo { A_PlugInName = "ElsaVel", A_Account = "S1", A_Mark = "S1connected" };
                Assert.EndsWith("在线账户：" + Online() + "  监控账户：3", title.Text);
                title.Dispose();
                lock (DataMemory.AccountState)
                {
                    // Takes S1 out again, so later tests see AccountState as it was.
                    DataMemory.AccountState.Remove("S1");
                }
            });
        }

        [Fact]
        public void PlugInMenusMergeIntoTheShellMenusByCaption()
        {
            Ui(() =>
            {
                // The plate's item and the shell's own exit item must end up under one 系统 menu.
                string[] system = Menu("系统").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
                Assert.Contains("测试项", system);
                Assert.Contains("退出系统", system);
                Assert.Contains("默认布局", Menu("视图").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                Assert.NotNull(Menu("关于"));
            });
        }

        [Fact]
        public void IdleTimeLocksTheSystem()
        {
            Ui(() =>
            {
                // A mouse move over a plug-in's grid in its panel counts as activity.
                FieldInfo idle = typeof(MainForm).GetField("system_lockTime", BindingFlags.NonPublic | BindingFlags.Instance);
                // A mouse move over the grid inside the plate's panel must reset the idle counter
                // from 30 to 0.
                idle.SetValue(form, 30);
                Control box = ((UserControl)plate.MainControl).Controls.OfType<DevExpress.XtraGrid.GridControl>().Single().Controls.OfType<DataGridView>().Single();
                typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new MouseEventArgs(MouseButtons.None, 0, 1, 1, 0) });
                Assert.Equal(0, idle.GetValue(form));

                // With locking enabled and the counter at 60, the form is expected to push itself
                // to the plate. Until pumps messages while it waits.
                DataMemory.MainSystemSetting.LockSystem = "1";
                idle.SetValue(form, 60);
                Until(() => { lock (plate.Got) return plate.Got.Contains(form); });
                DataMemory.MainSystemSetting.LockSystem = "";
            });
        }

        [Fact]
        public void AlarmLevelIsTheHighestSoundingAlarm()
        {
            Func<string, string, bool, AlarmInfo> alarm = (mark, level, sound) => new AlarmInfo { A_PlugInName = "P", A_Mark = mark, A_Level = level, A_EnabledSound = sound };
            // An empty body only makes sure the form and callBack exist; the rest of the test runs
            // on the test thread.
            Ui(() => { });
            callBack.set_AddAlarmMsg("P", alarm("a", "2", true));
            callBack.set_AddAlarmMsg("P", alarm("b", "3", false));
            // Alarm b has level 3 but no sound, so the highest sounding level is a's 2.
            Assert.Equal(2, DataMemory.AlarmLevel);
            callBack.set_AddAlarmMsg("P", alarm("c", "4", true));
            Assert.Equal(4, DataMemory.AlarmLevel);
            // Re-adding mark c with level 0 replaces the level 4 entry, so the highest sounding
            // level falls back to a's 2.
            callBack.set_AddAlarmMsg("P", alarm("c", "0", true));
            Assert.Equal(2, DataMemory.AlarmLevel);
            // Removing by plug-in name clears every alarm from P, so the level drops to 0.
            callBack.RemoveAlarmMsg = "P";
            Assert.Equal(0, DataMemory.AlarmLevel);
            lock (plate.Got)
            {
                // Each of the four adds pushed its AlarmInfo to the plate, and no earlier test in
                // this file raises alarms from P.
                Assert.Equal(4, plate.Got.OfType<AlarmInfo>().Count(a => a.A_PlugInName == "P"));
            }
        }

        [Fact]
        public void DefaultLayoutRestoresTheShippedLayout()
        {
            Ui(() =>
            {
                // The default layout copies the shipped DockPosition.xml over the current one. It
                // also puts the plate's panel, two parents above its control and captioned with
                // its Description, in a window at (0, 150) sized 640×280.
                Menu("视图").DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "默认布局").PerformClick();
                Assert.Equal(File.ReadAllText(@"Config/Default/DockPosition.xml"), File.ReadAllText(@"Config/DockPosition.xml"));
                Control panel = ((UserControl)plate.MainControl).Parent.Parent;
                Assert.Equal("持仓", panel.Text);
                Assert.Equal(new System.Drawing.Rectangle(0, 150, 640, 280), panel.FindForm().Bounds);
            });
        }
    }
}
