/*
 * Runs the grid plug-ins end to end on one long-lived STA thread. The first Ui call starts that
 * thread's message loop, logs in through KNTradeApi and builds the shared CallBack, host form and
 * DockManager. Each test body then runs on that thread with the current directory in a fresh temp
 * folder holding copied default configs. Tests load a plug-in as the shell would, click its
 * context menu or caption buttons, and queue answers that a 50 ms timer hands, in order, to the
 * first visible form accepting each. Until polls with DoEvents so later results show up, and the
 * collection's Dispose ends the thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using BralezaDataManager;
using BralezaIPlugIn;
using BrasaTo;
using DevExpress.Utils.Win;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using JalroNex;
using LorsaTra;
using LorsaTra.Trade.KNMessage;
using Xunit;
using ZenmeLia;

namespace Tests.Grids
{
    /// <summary>
    /// Every test shares one UI thread, the process's current directory and the static answer
    /// queue, so they run one at a time; Dispose ends that thread once the collection is done.
    /// </summary>
    [CollectionDefinition("Grids", DisableParallelization = true)]
    public class GridsCollection : ICollectionFixture<GridsCollection>, IDisposable
    {
        public void Dispose()
        {
            GridScreensTests.End();
        }
    }

    /// <summary>
    /// The five grid screens (ZendeLix, VelraRix, BrariRia, ElneDex, RennoDex) as the shell takes them: each plug-in DLL
    /// loaded by PlugInManages from build/Plugins, initialized with BrasaTo's CallBack after the
    /// start's logins on the trade API replacement, its control in a floating dock panel that is
    /// handed back to it, in a program folder that holds only the shipped default configs (a new
    /// user's). Dialogs and message boxes are answered by a timer, in order.
    /// </summary>
    [Collection("Grids")]
    public class GridScreensTests
    {
        /// <summary>
        /// Three folders above the test assembly; the default configs are copied from this folder's
        /// siblings Config/Default and oem.
        /// </summary>
        static readonly string PluginDir = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(GridScreensTests).Assembly.Location), "../../../build/Plugins"));
        /// <summary>
        /// Created on the UI thread; Invoke on it is how each test body and the shutdown reach that
        /// thread, and null means the thread has not started yet.
        /// </summary>
        static Control ui;
        static CallBack callBack;
        static Form host;
        static DockManager docks;
        /// <summary>
        /// Answers for dialogs, taken strictly in order: the head is tried against open forms until
        /// one accepts it, and later steps wait behind it.
        /// </summary>
        static readonly Queue<Func<Form, bool>> steps = new Queue<Func<Form, bool>>();
        /// <summary>
        /// Message box texts in the order they were answered, cleared at the start of each test
        /// body.
        /// </summary>
        static readonly List<string> boxes = new List<string>();
        /// <summary>
        /// Fixed at type initialization from today's date, under the runner's startup folder.
        /// </summary>
        static readonly string DayLog = Path.Combine(Application.StartupPath, "Log", "log_admin_" + DateTime.Now.ToString("yyyy-MM-dd") + ".xml");

        static void Ui(Action act)
        {
            // The lock keeps two callers from both starting the UI thread.
            lock (typeof(GridScreensTests))
            {
                if (ui == null)
                {
                    // Invoke needs the control's handle, so the caller waits until the new thread
                    // has created it.
                    ManualResetEvent ready = new ManualResetEvent(false);
                    Thread thread = new Thread(() =>
                    {
                        ui = new Control();
                        ui.CreateControl();
                        ready.Set();
                        // A message loop with no form; it runs until End calls ExitThread.
                        Application.Run();
                    }) { IsBackground = true };
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.Start();
                    ready.WaitOne();
                    // Logins and shared objects are set up once, on the UI thread, before the
                    // first test body runs.
                    ui.Invoke(new Action(Start));
                }
            }
            // A fresh folder per call, so configs saved by one test are not read by the next; only
            // files directly inside each source folder are copied.
            string folder = Path.Combine(Path.GetTempPath(), "grids-" + Guid.NewGuid().ToString("N"));
            foreach (string dir in new[] { "Config/Default", "oem" })
            {
                Directory.CreateDirectory(Path.Combine(folder, dir));
                foreach (string file in Directory.GetFiles(Path.Combine(PluginDir, "..", dir)))
                {
                    File.Copy(file, Path.Combine(folder, dir, Path.GetFileName(file)));
                }
            }
            // ZendeLix keeps the day's alarms beside the running program (here the test runner).
            bool logged = File.Exists(DayLog);
            ui.Invoke(new Action(() =>
            {
                string old = Environment.CurrentDirectory;
                // Relative paths now resolve inside the temp folder, where the copied configs are.
                Environment.CurrentDirectory = folder;
                boxes.Clear();
                try
                {
                    // Runs on the UI thread; an exception thrown here comes back to the test's
                    // thread through Invoke.
                    act();
                }
                finally
                {
                    // Restored and removed in finally, so a failing test leaves neither the
                    // directory change nor the folder behind.
                    Environment.CurrentDirectory = old;
                    Directory.Delete(folder, true);
                    if (!logged)
                    {
                        File.Delete(DayLog);
                    }
                }
            }));
        }

        // The start's logins, one CallBack, a shown main window for the dock manager.
        static void Start()
        {
            KNTradeInterface.KNTradeApi.SetCallBack();
            KNTradeInterface.KNTradeApi.LoginOperator('1', "127.0.0.1", "admin", "888888");
            KNTradeInterface.KNTradeApi.ReqUserLogin(0, "127.0.0.1", "8001", "111111", "", "", "", "", false);
            KNTradeInterface.KNTradeApi.ReqUserLogin(0, "127.0.0.1", "8002", "222222", "", "", "", "", false);
            // Both dictionaries are locked while read; the wait ends once account 8002's investor
            // record and four exchange statuses are in.
            Until(() => { lock (DataMemory.InvestorInfos) lock (DataMemory.ExchangeStatus) return DataMemory.InvestorInfos.ContainsKey("8002") && DataMemory.ExchangeStatus.Count == 4; });
            // One CallBack is given to every plug-in that Load initializes.
            callBack = new CallBack(new MainAccountInfos { MainAccount = "admin", MainPassword = "888888" });
            host = new Form();
            host.Show();
            docks = new DockManager(new Container()) { Form = host };
            // A Windows Forms timer ticks on this thread even while a modal dialog runs its own
            // loop, which is how a dialog opened by a click gets answered.
            System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 50 };
            answer.Tick += (s, e) =>
            {
                // Visible forms are tried newest first; the head step is dequeued only when some
                // form accepts it, otherwise it is tried again on the next tick.
                if (steps.Count > 0 && Application.OpenForms.Cast<Form>().Reverse().Any(f => f.Visible && steps.Peek()(f)))
                {
                    steps.Dequeue();
                }
            };
            answer.Start();
        }

        internal static void End()
        {
            // Nothing to end when no test ever called Ui.
            if (ui != null)
            {
                ui.Invoke(new Action(() =>
                {
                    // Disposed on their own thread before the loop is left.
                    host.Dispose();
                    ui.Dispose();
                    Application.ExitThread();
                }));
            }
        }

        static void Until(Func<bool> done, [CallerLineNumber] int line = 0)
        {
            // At most 200 tries 50 ms apart, about ten seconds; DoEvents lets the UI thread, which
            // usually runs this, handle grid updates and dialogs queued to it meanwhile.
            for (int i = 0; i < 200 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            // The condition is checked once more so the final state decides, and a failure names
            // the caller's line.
            Assert.True(done(), "line " + line);
        }

        // MainForm.LoadPlugin and LoadPluginDockPanel: load, initialize, dock, hand the panel back.
        static IPlugIn Load(string name)
        {
            // Any earlier registration under the name is dropped first, so the new load replaces
            // it.
            Forget(name);
            IPlugIn p = (IPlugIn)PlugInManages.PluginManager.AddPlugin(Path.Combine(PluginDir, name + ".dll"));
            p.Initialize(callBack);
            DockPanel dp = docks.AddPanel(DockingStyle.Float);
            dp.Text = p.Description;
            dp.Controls.Add((Control)p.MainControl);
            // The panel is passed back through PushData under PluginCallStyle once the control
            // sits in it.
            p.PushData(KNApiEnumMsgType.PluginCallStyle, dp);
            // Big enough that no row or first column has to be scrolled to (Mono's scrolling can
            // wait for ever on an X event that another test's UI thread took).
            dp.FindForm().Bounds = new Rectangle(0, 0, 1260, 1000);
            // Lets the new form and grid lay out before the test reads them.
            Application.DoEvents();
            return p;
        }

        // The program's end for the plug-in: UnInitialize, then its panel goes.
        static void Unload(IPlugIn p)
        {
            // UnInitialize comes first; the panel is then found by walking up from the
            // still-parented control and disposed.
            p.UnInitialize();
            Forget(p.PlugInName);
            Panel(p).Dispose();
        }

        static void Forget(string name)
        {
            AvailablePlugins plugins = PlugInManages.PluginManager.Plugins;
            // An unknown name leaves everything as it is.
            if (plugins.AllPlugins.ContainsKey(name))
            {
                foreach (KNApiEnumMsgType msg in Enum.GetValues(typeof(KNApiEnumMsgType)))
                {
                    // Repeated until no listing of the name remains under this type, one Remove
                    // per pass.
                    while (plugins.Find(msg).Contains(name))
                    {
                        plugins.Remove(msg, plugins.AllPlugins[name].Instance);
                    }
                }
                // Subscriptions go before the entry, since each Remove needs the instance held in
                // it.
                plugins.AllPlugins.Remove(name);
            }
        }

        static DockPanel Panel(IPlugIn p)
        {
            Control c = (Control)p.MainControl;
            // Throws a NullReferenceException when no ancestor is a DockPanel.
            while (!(c is DockPanel))
            {
                c = c.Parent;
            }
            return (DockPanel)c;
        }

        static GridControl Grid(IPlugIn p)
        {
            // Exactly one GridControl must sit directly in the main control, or Single throws.
            return ((Control)p.MainControl).Controls.OfType<GridControl>().Single();
        }

        static GridView View(IPlugIn p)
        {
            return (GridView)Grid(p).MainView;
        }

        // The first row (handle) whose cells (as text, by field) match, or -1.
        static int Row(GridView v, Func<Func<string, string>, bool> match)
        {
            for (int i = 0; i < v.RowCount; i++)
            {
                int row = i;
                // Cells are compared as text, with null becoming an empty string; the loop index
                // serves as the row handle.
                if (match(field => Convert.ToString(v.GetRowCellValue(row, field))))
                {
                    return i;
                }
            }
            return -1;
        }

        static int Row(GridView v, string field, string value)
        {
            return Row(v, r => r(field) == value);
        }

        static int Holding(GridView v, string account, string instrument)
        {
            return Row(v, r => r("AccountID") == account && r("InstrumentID") == instrument);
        }

        static double Cell(GridView v, int row, string field)
        {
            // A null cell counts as 0.
            return Convert.ToDouble(v.GetRowCellValue(row, field) ?? 0);
        }

        static void Run(Action act, params Func<Form, bool>[] answers)
        {
            // Answers are queued before act, because a click that opens a modal dialog does not
            // return until the timer has answered it.
            Array.ForEach(answers, steps.Enqueue);
            act();
            // Waits until every answer has been taken, then pumps once more for what the last one
            // posted.
            Until(() => steps.Count == 0);
            Application.DoEvents();
        }

        static void Menu(IPlugIn p, string text, params Func<Form, bool>[] answers)
        {
            // The item is found by exact text among the menu's top-level items.
            Run(Grid(p).ContextMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == text).PerformClick, answers);
        }

        // A click on a caption button of the panel (what the panel raises for it).
        static void Header(IPlugIn p, string tag, params Func<Form, bool>[] answers)
        {
            DockPanel dp = Panel(p);
            // The button is chosen by tag, compared from the string side so a null tag does not
            // throw.
            CustomHeaderButton button = dp.CustomHeaderButtons.Single(b => tag.Equals(b.Tag));
            Assert.True(button.Visible);
            // The private event field is invoked directly, as the panel would on a click; with no
            // handler subscribed it is null.
            ButtonEventHandler click = (ButtonEventHandler)typeof(DockPanel).GetField("CustomButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dp);
            Run(() => click(dp, new ButtonEventArgs(button)), answers);
        }

        static Func<Form, bool> On(string type, Action<Form> act)
        {
            // Matches by full type name; the action is posted rather than run inside the timer
            // tick.
            return f => f.GetType().FullName == type && Later(f, () => act(f));
        }

        // A message box: its text is kept, and it is answered with the button.
        static Func<Form, bool> Box(string button = "OK")
        {
            return f => f.GetType().Name == "MessageBoxForm" && Later(f, () =>
            {
                // The text is read from the form's private field before the button is clicked.
                boxes.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                Find<Button>(f, b => b.Text == button).PerformClick();
            });
        }

        // A common dialog (colour, folder): the dialog object is set, then OK.
        static Func<Form, bool> Common<T>(Action<T> act) where T : CommonDialog
        {
            return f => f.GetType().Name == "DialogForm" && Later(f, () =>
            {
                // The dialog object is read from the form's private owner field so that act can
                // set it.
                act((T)f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                Find<Button>(f, b => b.Text == "OK").PerformClick();
            });
        }

        static bool Later(Form f, Action act)
        {
            // Posting lets the tick return and dequeue the step first; the action may open another
            // modal form, which would otherwise block the tick.
            f.BeginInvoke(act);
            return true;
        }

        static T Find<T>(Control c, Func<T, bool> match) where T : Control
        {
            foreach (Control child in c.Controls)
            {
                // Depth first in Controls order: a child that matches is returned before anything
                // inside it, and null comes back when nothing matches.
                T found = child is T && match((T)child) ? (T)child : Find(child, match);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        static T Find<T>(Control c, string name) where T : Control
        {
            return Find<T>(c, x => x.Name == name);
        }

        static void Press(Control c, string name)
        {
            Find<Button>(c, name).PerformClick();
        }

        // The style the cell is painted with, taken from the grid's own formatting of it.
        static DataGridViewCellStyle Style(IPlugIn p, int row, string caption)
        {
            DataGridView box = Grid(p).Controls.OfType<DataGridView>().Single();
            int column = box.Columns.Cast<DataGridViewColumn>().Single(c => c.HeaderText == caption).Index;
            DataGridViewCellStyle style = null;
            // Refresh paints synchronously and raises CellFormatting for the painted cells; the
            // style stays null if that cell was not formatted.
            DataGridViewCellFormattingEventHandler take = (s, e) => { if (e.RowIndex == row && e.ColumnIndex == column) style = e.CellStyle; };
            box.CellFormatting += take;
            box.Refresh();
            box.CellFormatting -= take;
            return style;
        }

        static void Trade(string account, string instrument, char direction, string offset, int volume)
        {
            // The request must return 0; the resulting rows arrive later, which is why callers
            // wait with Until.
            Assert.Equal(0, KNTradeInterface.KNTradeApi.ReqMarketOrderInsert(account, instrument, direction, offset, volume, "1"));
        }

        [Fact]
        public void OrdersGridCancelsTheSelectedWorkingOrderAndRefusesAFilledOne()
        {
            // Cancels a queued order by its caption button, then tries to cancel a filled one;
            // both attempts are answered with OK.
            Ui(() =>
            {
                IPlugIn p = Load("VelraRix");
                GridView v = View(p);
                int row = -1;
                // Waits for a row in status NoTradeQueueing; its OrderSysID identifies it after
                // later updates.
                Until(() => (row = Row(v, "OrderStatus", "NoTradeQueueing")) >= 0);
                string sysId = (string)v.GetRowCellValue(row, "OrderSysID");
                v.FocusedRowHandle = row;
                Header(p, "CancelOrder", Box());
                // The row is looked up by OrderSysID on every poll, so the check does not depend
                // on its handle staying the same.
                Until(() => "Canceled".Equals(v.GetRowCellValue(Row(v, "OrderSysID", sysId), "OrderStatus")));
                // The stored value is the status name, while the display text is a localized
                // status.
                Assert.Equal("已撤单", v.GetRowCellDisplayText(Row(v, "OrderSysID", sysId), v.Columns["OrderStatus"]));

                // Two market orders (open and close one lot) come in as new, filled rows.
                int count = v.RowCount;
                Trade("8002", "rb2601", '0', "0", 1);
                Trade("8002", "rb2601", '1', "3", 1);
                Until(() => v.RowCount == count + 2);
                v.FocusedRowHandle = Row(v, "OrderStatus", "AllTraded");
                Header(p, "CancelOrder", Box());
                // The first text comes from the accepted cancel, the second from the refused one.
                Assert.Equal(new[] { "已发送撤单命令！", "报单状态无法撤单！" }, boxes);
                Unload(p);
            });
        }

        [Fact]
        public void OrdersGridFiltersSortsFormatsSumsAndItsMenuShowsAllFitsAndExports()
        {
            // Filters the orders grid to one account through the header's filter list, sorts by
            // price, clears the filter from the menu, fits the columns and exports.
            Ui(() =>
            {
                IPlugIn p = Load("VelraRix");
                GridView v = View(p);
                DataGridView box = Grid(p).Controls.OfType<DataGridView>().Single();
                // The footer sum is read from the summary item's private Value and compared with a
                // sum of the visible cells computed here; total takes null to mean every account.
                Func<double> sum = () => Convert.ToDouble(typeof(DevExpress.XtraGrid.GridSummaryItem).GetField("Value", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(v.Columns["VolumeTotalOriginal"].Summary[0]));
                Func<string, double> total = account => Enumerable.Range(0, v.RowCount).Where(i => account == null || account.Equals(v.GetRowCellValue(i, "AccountID"))).Sum(i => Cell(v, i, "VolumeTotalOriginal"));
                Action<string, bool> header = (caption, filterButton) =>
                {
                    DataGridViewColumn c = box.Columns.Cast<DataGridViewColumn>().Single(x => x.HeaderText == caption);
                    // The header click lands 4 pixels from the column's right edge for the filter
                    // button, or 5 pixels from its left edge for a plain click.
                    int x0 = filterButton ? c.Width - 4 : 5;
                    typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(box, new object[] { new DataGridViewCellMouseEventArgs(c.Index, -1, x0, 5, new MouseEventArgs(MouseButtons.Left, 1, x0, 5, 0)) });
                };
                int sr = -1;
                // The summary must already agree with the cells before the filter is applied.
                Until(() => (sr = Row(v, "InstrumentID", "SR601")) >= 0 && Row(v, "AccountID", "8001") >= 0 && sum() == total(null));
                // The price shows four decimals; the expected text is built with the same
                // current-culture format.
                Assert.Equal(string.Format("{0:N4}", 5900.0), v.GetRowCellDisplayText(sr, v.Columns["LimitPrice"]));
                Assert.Equal("卖", v.GetRowCellValue(sr, "Direction"));
                int all = v.RowCount;

                // The account column's filter list, as the user ticks 8002 in it.
                FilterPopupCheckedListBoxEventHandler tick = (s, e) => e.CheckedComboBox.Popup += (s2, e2) =>
                {
                    Control popup = ((IPopupControl)s2).PopupWindow;
                    CheckedListBoxControl list = Find<CheckedListBoxControl>(popup, c => true);
                    // The list's second entry is the custom-filter item; the account value is
                    // ticked and the popup confirmed.
                    Assert.Equal("(自定义)", list.Items[1].ToString());
                    list.SetItemChecked(Enumerable.Range(0, list.Items.Count).Single(i => list.Items[i].ToString() == "8002"), true);
                    Find<Button>(popup, b => b.Text == "确定").PerformClick();
                };
                // Subscribed only for this one header click, so later popups are left alone.
                v.ShowFilterPopupCheckedListBox += tick;
                header("账户", true);
                v.ShowFilterPopupCheckedListBox -= tick;
                // Filtered means fewer rows, no 8001 row, and a footer sum equal to 8002's visible
                // total.
                Until(() => v.RowCount < all && Row(v, "AccountID", "8001") < 0 && sum() == total("8002"));

                // A plain click on the price caption sorts the rows, checked here as ascending.
                header("委托价", false);
                double[] prices = Enumerable.Range(0, v.RowCount).Select(i => Cell(v, i, "LimitPrice")).ToArray();
                Assert.Equal(prices.OrderBy(x => x), prices);

                Menu(p, "显示全部");
                // The menu item restores all rows and the full sum.
                Until(() => v.RowCount == all && sum() == total(null));

                int[] widths = Enumerable.Range(0, v.Columns.Count).Select(i => v.Columns[i].Width).ToArray();
                Menu(p, "最佳列宽");
                // Any changed width shows the best fit ran.
                Until(() => Enumerable.Range(0, v.Columns.Count).Any(i => v.Columns[i].Width != widths[i]));

                string folder = Environment.CurrentDirectory;
                // The folder dialog is pointed at the test's temp folder, where exactly one file
                // matching 委托*.csv is expected.
                Menu(p, "导出数据", Common<FolderBrowserDialog>(d => d.SelectedPath = folder));
                string csv = File.ReadAllText(Directory.GetFiles(folder, "委托*.csv").Single());
                // A byte order mark, if present, is trimmed before the header line is checked.
                Assert.StartsWith("账户,账户名称,合约", csv.TrimStart('\uFEFF'));
                Assert.Contains("SR601", csv);
                Unload(p);
            });
        }

        [Fact]
        public void PositionsGridClosesTheVolumeAskedOfTheSelectedPosition()
        {
            Ui(() =>
            {
                // Closes one lot of 8001's cu2601 via the caption button and a volume form, then
                // reopens it.
                IPlugIn p = Load("BrariRia");
                GridView v = View(p);
                Until(() => Holding(v, "8001", "cu2601") >= 0);
                double before = Cell(v, Holding(v, "8001", "cu2601"), "TotalVolume");
                v.FocusedRowHandle = Holding(v, "8001", "cu2601");
                // The volume form is recognized by its caption and given 1 lot.
                Header(p, "CloseSelected", f => f.Text == "手数" && Later(f, () =>
                {
                    Find<TextBox>(f, "txtVolume").Text = "1";
                    Find<Button>(f, b => b.Text == "确 定").PerformClick();
                }));
                Until(() => Cell(v, Holding(v, "8001", "cu2601"), "TotalVolume") == before - 1);
                // Back as it was for the other tests.
                Trade("8001", "cu2601", '0', "0", 1);
                Until(() => Cell(v, Holding(v, "8001", "cu2601"), "TotalVolume") == before);
                Unload(p);
            });
        }

        [Fact]
        public void PositionsGridClearsTheSelectedAccountAndAllAccountsInView()
        {
            Ui(() =>
            {
                // Clears one account, then all accounts in view, then both at once with the
                // clear-all held back, reopening 8001's positions after each clear.
                IPlugIn p = Load("BrariRia");
                GridView v = View(p);
                Until(() => Holding(v, "8001", "cu2601") >= 0 && Row(v, "AccountID", "8002") >= 0);
                // A snapshot of 8001's positions, which reopen uses to trade each one back to its
                // side and volume.
                var held = Enumerable.Range(0, v.RowCount).Where(i => "8001".Equals(v.GetRowCellValue(i, "AccountID")))
                    .Select(i => new { Instrument = (string)v.GetRowCellValue(i, "InstrumentID"), Buy = "Buy".Equals(v.GetRowCellValue(i, "Direction")), Volume = (int)Cell(v, i, "TotalVolume") }).ToList();
                Action reopen = () =>
                {
                    held.ForEach(h => Trade("8001", h.Instrument, h.Buy ? '0' : '1', "0", h.Volume));
                    Until(() => held.All(h => Cell(v, Holding(v, "8001", h.Instrument), "TotalVolume") == h.Volume));
                };

                v.FocusedRowHandle = Holding(v, "8001", "cu2601");
                // With 8001's row focused, clearing the user must take every 8001 row and leave
                // 8002's.
                Header(p, "CloseUser", Box("Yes"));
                Until(() => Row(v, "AccountID", "8001") < 0);
                Assert.True(Row(v, "AccountID", "8002") >= 0);
                reopen();

                // Only 8001's positions in view: clearing all leaves 8002's.
                v.ActiveFilterString = "[AccountID] = '8001'";
                Header(p, "CloseAll", Box("Yes"));
                Until(() => v.RowCount == 0);
                v.ActiveFilterString = "";
                Assert.True(Row(v, "AccountID", "8002") >= 0);
                reopen();
                // The two confirmations in the order asked: the selected account's first, then the
                // clear-all's.
                Assert.Equal(new[] { "是否要清账户[8001-张三]所有仓位?", "是否要清全部仓位?" }, boxes);

                // The account cleared while the clear-all (held at the order book's lock) still
                // sends its orders: the clear-all is let finish.
                v.ActiveFilterString = "[AccountID] = '8001'";
                Thread all;
                // The UI thread holds the order book's lock while both clears are started, so the
                // clear-all's thread waits on it; Monitor is reentrant, so the UI thread itself is
                // not blocked.
                lock (DataMemory.OrderInfos)
                {
                    Header(p, "CloseAll", Box("Yes"));
                    // The clear-all's worker thread is read from the plug-in's private field right
                    // after it starts.
                    all = (Thread)p.GetType().GetField("ThreadClearPosition", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(p);
                    v.FocusedRowHandle = Holding(v, "8001", "cu2601");
                    Header(p, "CloseUser", Box("Yes"));
                }
                all.Join();
                // Join returns once the thread ends; Stopped rather than Aborted shows it ran to
                // completion.
                Assert.Equal(ThreadState.Stopped, all.ThreadState);
                Until(() => v.RowCount == 0);
                v.ActiveFilterString = "";
                reopen();
                Unload(p);
            });
        }

        [Fact]
        public void PositionsGridGivesTheOppositeSideTheNettingOfAnUpdate()
        {
            Ui(() =>
            {
                IPlugIn p = Load("BrariRia");
                GridView v = View(p);
                // Finds 8001's rb2601 row on one side by its Direction text, or returns -1.
                Func<string, int> side = direction => Row(v, r => r("AccountID") == "8001" && r("InstrumentID") == "rb2601" && r("Direction") == direction);
                Until(() => side("Sell") >= 0);
                // A long lot beside 8001's short rb2601: the short row takes the long update's netting.
                Trade("8001", "rb2601", '0', "0", 1);
                Until(() => side("Buy") >= 0 && Cell(v, side("Sell"), "Netting") == Cell(v, side("Buy"), "Netting"));
                Trade("8001", "rb2601", '1', "3", 1);
                // Closing the long lot removes its row.
                Until(() => side("Buy") < 0);
                Unload(p);
            });
        }

        [Fact]
        public void AlarmBandsColourPositionCellsAndPostAlarmsToTheLogAndTheSoundAndAreKept()
        {
            Ui(() =>
            {
                // The alarm log is loaded first; the alarm the bands raise must appear in it.
                IPlugIn log = Load("ZendeLix");
                IPlugIn p = Load("BrariRia");
                GridView v = View(p);
                Until(() => Holding(v, "8001", "cu2601") >= 0);
                // n is the live volume, so the band edges follow whatever the position holds.
                double n = Cell(v, Holding(v, "8001", "cu2601"), "TotalVolume");
                // Bands over 0..2n for 8001's total volume: n lies in the yellow one (n/2..n).
                Menu(p, "预警阈值", On("LorsaTra.Module.Grid.ConfigForm.FrmAlarmThreshold", f =>
                {
                    Find<ComboBox>(f, "cbColumn").SelectedItem = "总持仓";
                    Find<TextBox>(f, "txtStart").Text = "0";
                    Find<TextBox>(f, "txtEnd").Text = (2 * n).ToString();
                    Press(f, "btnSetRange");
                    CheckedListBox accounts = Find<CheckedListBox>(f, "clbAccounts");
                    // Only account 8001 is ticked, found by the start of its list text.
                    accounts.SetItemChecked(Enumerable.Range(0, accounts.Items.Count).Single(i => accounts.Items[i].ToString().StartsWith("8001")), true);
                    Find<CheckBox>(f, "cbAlarmEnabled").Checked = true;
                    Find<CheckBox>(f, "cbSoundEnabled").Checked = true;
                    Press(f, "btnApply");
                    Press(f, "simplebConfirm");
                }));
                // This band's mark is two stars, and the cell's back colour is yellow.
                Until(() => "★★".Equals(v.GetRowCellValue(Holding(v, "8001", "cu2601"), "Alarm")));
                Assert.Equal(Color.Yellow.ToArgb(), Style(p, Holding(v, "8001", "cu2601"), "总持仓").BackColor.ToArgb());
                // 8001's rb2601 row gets an empty mark.
                Assert.Equal("", v.GetRowCellValue(Holding(v, "8001", "rb2601"), "Alarm"));
                Until(() => Row(View(log), r => r("AccountID") == "8001" && r("Content").StartsWith("cu2601") && r("Content").Contains("[总持仓=")) >= 0);
                // DataMemory's alarm level is 2 after this alarm.
                Assert.Equal(2, DataMemory.AlarmLevel);

                // The next start reads the bands from the screen's config file.
                Unload(p);
                // Assigned the plug-in's name around the reload; after the second assignment the
                // shared alarm level is back to 0.
                callBack.RemoveAlarmMsg = "BrariRia";
                p = Load("BrariRia");
                v = View(p);
                Until(() => "★★".Equals(v.GetRowCellValue(Holding(v, "8001", "cu2601"), "Alarm")));
                callBack.RemoveAlarmMsg = "BrariRia";
                Assert.Equal(0, DataMemory.AlarmLevel);
                Unload(p);
                Unload(log);
            });
        }

        [Fact]
        public void StyleColumnOrderAndFormulaColumnShowInTheGridAndAreKeptAcrossARestart()
        {
            Ui(() =>
            {
                // Sets a blue foreground, moves a column and adds a formula column, then checks
                // all three live and after a reload.
                IPlugIn p = Load("BrariRia");
                // A function, since p is replaced by each reload.
                Func<GridView> v = () => View(p);
                Until(() => Holding(v(), "8001", "cu2601") >= 0);
                Menu(p, "样式设置",
                    On("LorsaTra.Module.Grid.ConfigForm.FrmStyleConfig", f => Press(f, "ContentStyle_ForeColor")),
                    Common<ColorDialog>(d => d.Color = Color.Blue),
                    On("LorsaTra.Module.Grid.ConfigForm.FrmStyleConfig", f => Press(f, "simplebConfirm")));
                Menu(p, "列头设置", On("LorsaTra.Module.Grid.ConfigForm.FrmColumnConfig", f => { Press(f, "btnDown"); Press(f, "btnConfirm"); }));
                Menu(p, "自定义列",
                    On("LorsaTra.Module.Grid.ConfigForm.FrmParam", f => { Find<TabControl>(f, "tbcFundsParam").SelectedIndex = 1; Press(f, "simplebAddExpert"); }),
                    On("LorsaTra.Module.Grid.ConfigForm.FrmExpertParam", f =>
                    {
                        Find<Control>(f, "txtFundsParamName").Text = "双倍持仓";
                        // Built with clicks alone: each insertion goes in after the one before.
                        ListBox usable = Find<ListBox>(f, "lbUsable");
                        Action useTotal = () =>
                        {
                            usable.SelectedItem = "[总持仓]";
                            // The protected OnDoubleClick is called by reflection, raising what a
                            // user's double-click would.
                            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(usable, new object[] { EventArgs.Empty });
                        };
                        useTotal();
                        Press(f, "btnAdd");
                        useTotal();
                        Press(f, "simplebUse");
                    }),
                    On("LorsaTra.Module.Grid.ConfigForm.FrmParam", f => Press(f, "simplebUse")));
                // Pass 0 checks the live grid and pass 1 the grid rebuilt from the saved config;
                // the load left by the last pass is unloaded after the loop.
                for (int restart = 0; restart < 2; restart++)
                {
                    Until(() => Holding(v(), "8001", "cu2601") >= 0);
                    int row = Holding(v(), "8001", "cu2601");
                    // The formula column is found by its caption, and its field name is used to
                    // read the cell.
                    string formula = Enumerable.Range(0, v().Columns.Count).Select(i => v().Columns[i]).Single(c => c.Caption == "双倍持仓").FieldName;
                    Assert.Equal(2 * Cell(v(), row, "TotalVolume"), Cell(v(), row, formula));
                    Assert.Equal(Color.Blue.ToArgb(), Style(p, row, "账户").ForeColor.ToArgb());
                    // The column move leaves AccountName ahead of AccountID.
                    Assert.True(v().Columns["AccountName"].VisibleIndex < v().Columns["AccountID"].VisibleIndex);
                    Unload(p);
                    p = Load("BrariRia");
                }
                Unload(p);
            });
        }

        [Fact]
        public void StyleForAllGridsReachesEveryLoadedGridAndIsKeptAcrossARestart()
        {
            Ui(() =>
            {
                // Sets the style from the orders grid with cbUpdateAll ticked and expects both
                // grids blue, before and after a reload.
                string[] names = { "VelraRix", "BrariRia" };
                IPlugIn[] grids = names.Select(Load).ToArray();
                // Foreground of row 0 in the 账户 column.
                Func<IPlugIn, int> colour = g => Style(g, 0, "账户").ForeColor.ToArgb();
                Until(() => grids.All(g => View(g).RowCount > 0));
                Menu(grids[0], "样式设置",
                    On("LorsaTra.Module.Grid.ConfigForm.FrmStyleConfig", f => Press(f, "ContentStyle_ForeColor")),
                    Common<ColorDialog>(d => d.Color = Color.Blue),
                    On("LorsaTra.Module.Grid.ConfigForm.FrmStyleConfig", f => { Find<CheckBox>(f, "cbUpdateAll").Checked = true; Press(f, "simplebConfirm"); }));
                int[] seen = grids.Select(colour).ToArray();
                Array.ForEach(grids, Unload);
                // The restart: each grid reads its own saved config.
                grids = names.Select(Load).ToArray();
                Until(() => grids.All(g => View(g).RowCount > 0));
                seen = seen.Concat(grids.Select(colour)).ToArray();
                Array.ForEach(grids, Unload);
                // Four colours: two grids before the reload and two after.
                Assert.All(seen, c => Assert.Equal(Color.Blue.ToArgb(), c));
            });
        }

        [Fact]
        public void TradeDetailsAndTotalsShowNewTrades()
        {
            Ui(() =>
            {
                // Two trades on 8002 must add two detail rows and raise the open and close-today
                // totals by one each.
                IPlugIn details = Load("ElneDex");
                IPlugIn totals = Load("RennoDex");
                GridView d = View(details), t = View(totals);
                // Volume of the totals row for 8002's rb2601 with the given offset text.
                Func<string, double> total = offset => Cell(t, Row(t, r => r("AccountID") == "8002" && r("InstrumentID") == "rb2601" && r("OffsetFlag") == offset), "Volume");
                // Both grids must match DataMemory's counts, read under their locks, so the
                // baseline is complete.
                Until(() => { lock (DataMemory.TradeDetailInfos) lock (DataMemory.TradeTotalInfos) return d.RowCount == DataMemory.TradeDetailInfos.Count && t.RowCount == DataMemory.TradeTotalInfos.Count; });
                int trades = d.RowCount;
                double opened = total("开仓"), closed = total("平今");
                Trade("8002", "rb2601", '0', "0", 1);
                Trade("8002", "rb2601", '1', "3", 1);
                Until(() => d.RowCount == trades + 2);
                Assert.True(Row(d, r => r("AccountID") == "8002" && r("InstrumentID") == "rb2601" && r("AccountName") == "李四") >= 0);
                Until(() => total("开仓") == opened + 1 && total("平今") == closed + 1);
                Unload(details);
                Unload(totals);
            });
        }

        [Fact]
        public void AlarmLogKeepsTheDaysAlarmsInItsFileAndShowsThemAfterARestart()
        {
            Ui(() =>
            {
                // Unique content, so this run's alarm is told apart from earlier entries in the
                // day log.
                string content = "测试报警 " + Guid.NewGuid().ToString("N");
                IPlugIn log = Load("ZendeLix");
                // Posted straight into DataMemory under OnRtnRiskMarketInfo.
                DataMemory.PushData(KNApiEnumMsgType.OnRtnRiskMarketInfo, new AlarmInfo { A_PlugInName = "Grids", A_Account = "8001", A_Level = "3", A_Mark = content, A_Time = DateTime.Now.ToString(), A_Content = content, A_Judge = true });
                Until(() => Row(View(log), "Content", content) >= 0);
                // The alarm carries no account name; the log fills it in for account 8001.
                Assert.Equal("张三", View(log).GetRowCellValue(Row(View(log), "Content", content), "AccountName"));
                Unload(log);
                // The alarm is in the day file once the log is unloaded, and the reload then shows
                // it again.
                Assert.Contains(content, File.ReadAllText(DayLog));

                log = Load("ZendeLix");
                Until(() => Row(View(log), "Content", content) >= 0);
                Unload(log);
            });
        }
    }
}
