/*
 * Drives the rights plug-in's main window through its real menu item, on a single shared STA
 * thread that runs a message loop, so every form, timer and grid is used from the thread that owns
 * it. Ui starts that thread once, and Start logs in through the trade API and loads the plug-in
 * there. Each test then goes through Rights, which opens the rights form modally. Modal, Confirm
 * and When arm a UI timer before the click that shows a dialog: ShowDialog blocks the click, and
 * the timer's tick is what reaches the dialog inside the nested loop. Row, Cell and Focus locate
 * grid rows by the account and product columns.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BralezaDataManager;
using BralezaIPlugIn;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using JalroNex;
using Xunit;
using ZalnoVan;
using ZenmeLia;

namespace Tests.Rights
{
    /// <summary>
    /// ZalnoVan's rights dialog opened as the program opens it (设置 → 权限设置), on BrasaTo's CallBack, ZenmeLia
    /// and the trade API replacement: per tab, a refused entry, an add and a modify (and the
    /// product tab's delete), each seen in the tab's grid. All windows live on one UI thread.
    /// </summary>
    public class RightsTests
    {
        /// <summary>
        /// This control is created on the UI thread, and its Invoke is how test threads hand work
        /// to that thread.
        /// </summary>
        static Control ui;
        /// <summary>
        /// The plug-in's menu entry is set once by Start and clicked by every test.
        /// </summary>
        static ToolStripItem menu;

        static void Ui(Action act)
        {
            // The lock makes concurrent callers start only one UI thread, and Start runs before
            // the first act.
            lock (typeof(RightsTests))
            {
                if (ui == null)
                {
                    // The caller waits on ready until the control has been created, because Invoke
                    // needs its handle.
                    ManualResetEvent ready = new ManualResetEvent(false);
                    Thread thread = new Thread(() =>
                    {
                        ui = new Control();
                        ui.CreateControl();
                        ready.Set();
                        // Application.Run with no form keeps the message loop alive for the rest
                        // of the process; IsBackground still lets the process exit.
                        Application.Run();
                    }) { IsBackground = true };
                    // Windows Forms expects its UI thread to be STA.
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.Start();
                    ready.WaitOne();
                    // Start runs on the UI thread, so the plug-in's forms and timers belong to it.
                    ui.Invoke(new Action(Start));
                }
            }
            // Invoke blocks the test thread until act ends and raises act's exception on the test
            // thread, so assertion failures reach xunit.
            ui.Invoke(act);
        }

        // The start's logins, then the plug-in loaded and initialized as MainForm does it.
        static void Start()
        {
            KNTradeInterface.KNTradeApi.SetCallBack();
            KNTradeInterface.KNTradeApi.LoginOperator('1', "127.0.0.1", "admin", "888888");
            KNTradeInterface.KNTradeApi.ReqUserLogin(0, "127.0.0.1", "8001", "111111", "", "", "", "", false);
            KNTradeInterface.KNTradeApi.ReqUserLogin(0, "127.0.0.1", "8002", "222222", "", "", "", "", false);
            // Both locks are taken because the library's thread fills these dictionaries. The wait
            // ends once instrument m2601 and account 8002 have arrived.
            Until(() => { lock (DataMemory.InstrumentsList) lock (DataMemory.AccountState) return DataMemory.InstrumentsList.ContainsKey("m2601") && DataMemory.AccountState.ContainsKey("8002"); });
            // The plug-in is loaded from the assembly holding FrmMain and is then looked up by its
            // registered name.
            PlugInManages.PluginManager.AddPlugin(typeof(FrmMain).Assembly.Location);
            IPlugIn plugIn = PlugInManages.PluginManager.Plugins.AllPlugins["ZalnoVan"].Instance;
            // Initialize receives a callback built from the same operator login used above.
            plugIn.Initialize(new BrasaTo.CallBack(new MainAccountInfos { MainAccount = "admin", MainPassword = "888888" }));
            // The first drop-down item of the plug-in's menu is the one that opens the rights
            // form.
            menu = ((IMenuStrip)plugIn).toolStripMenuItem.DropDownItems[0];
        }

        static void Until(Func<bool> done)
        {
            // Polling runs on the UI thread, so it pumps messages between checks to let grids
            // refresh and timers tick. It gives up after about 100 × 50 ms and fails through the
            // final assert.
            for (int i = 0; i < 100 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            Assert.True(done());
        }

        // Runs act on the first shown form that matches, from the modal loop that shows it.
        static void When(Func<Form, bool> match, Action<Form> act)
        {
            // A Windows Forms timer ticks on the UI thread, including inside the modal loop of a
            // ShowDialog started after it.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // LastOrDefault picks the most recently opened visible match, which is the dialog
                // on top.
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && match(f));
                if (form != null)
                {
                    // Disposing before act stops further ticks, so act runs once even if it opens
                    // another modal form and waits in its loop.
                    timer.Dispose();
                    act(form);
                }
            };
            timer.Start();
        }

        // Opens a modal window with open() and runs act in it; a failure closes it and is rethrown.
        static void Modal<T>(Action open, Action<T> act) where T : Form
        {
            // An exception thrown in the tick would surface in the message loop, so it is stored
            // instead. Setting DialogResult closes the modal form, which lets open() return so the
            // error can be rethrown here.
            Exception error = null;
            When(f => f is T, f =>
            {
                try { act((T)f); }
                catch (Exception e) { error = e; f.DialogResult = DialogResult.Cancel; }
            });
            // The watcher is armed before open, whose ShowDialog returns only once act, or the
            // error path, closes the form.
            open();
            if (error != null)
            {
                // The form type's name is put in front of the message, so a failing step shows
                // which dialog it came from.
                throw new Exception(typeof(T).Name + ": " + error.Message, error);
            }
        }

        static void Rights(Action<FrmMain> act)
        {
            Ui(() =>
            {
                // The check makes a hidden menu item fail here, rather than leave the test waiting
                // for a form that never opens.
                Assert.True(menu.Available);
                // btnClose after act ends the rights form's ShowDialog, so the menu click, and
                // with it Rights, returns.
                Modal<FrmMain>(menu.PerformClick, f => { act(f); Click(f, "btnClose"); });
            });
        }

        static T Find<T>(Control c, string name) where T : Control
        {
            // The search covers all descendants and uses the first match; a missing name throws on
            // the empty result.
            return (T)c.Controls.Find(name, true)[0];
        }

        static void Click(Control c, string name)
        {
            Find<Button>(c, name).PerformClick();
        }

        static void Tab(FrmMain frm, string name)
        {
            TabPage page = Find<TabPage>(frm, name);
            ((TabControl)page.Parent).SelectedTab = page;
        }

        // Clicks 确认 and returns the text of the message box it shows, answering it with OK.
        static string Confirm(Form dlg)
        {
            // The message box is recognized by its type name, and its text is read by reflection
            // from the non-public msgbox_text field. Answering OK closes it, so the click below
            // returns.
            string text = null;
            When(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                text = (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                f.DialogResult = DialogResult.OK;
            });
            // The watcher must already be armed, because the message box blocks inside this click.
            Click(dlg, "btnConfirm");
            return text;
        }

        static void Tick(Form dlg, string grid, string value)
        {
            // Checked is set directly on the grid's bound DataTable, for every row whose column 1
            // text equals value.
            foreach (DataRow row in ((DataTable)Find<GridControl>(dlg, grid).DataSource).Rows)
            {
                if (row[1].ToString() == value)
                {
                    row["Checked"] = true;
                }
            }
        }

        static int Row(FrmMain frm, string grid, string account, string product)
        {
            GridView view = (GridView)Find<GridControl>(frm, grid).MainView;
            for (int i = 0; i < view.RowCount; i++)
            {
                // A null product matches the first row of the account, for tabs whose rights are
                // per account only.
                if (view.GetRowCellValue(i, "分账户").ToString() == account && (product == null || view.GetRowCellValue(i, "品种代码").ToString() == product))
                {
                    return i;
                }
            }
            return -1;
        }

        static string Cell(FrmMain frm, string grid, string account, string product, string column)
        {
            int row = Row(frm, grid, account, product);
            // Returning null when no row matches lets Until wait for a row to appear or, after a
            // delete, to vanish.
            return row < 0 ? null : ((GridView)Find<GridControl>(frm, grid).MainView).GetRowCellValue(row, column).ToString();
        }

        static void Focus(FrmMain frm, string grid, string account, string product)
        {
            ((GridView)Find<GridControl>(frm, grid).MainView).FocusedRowHandle = Row(frm, grid, account, product);
        }

        [Fact]
        public void TradeRightIsAddedAndModified()
        {
            Rights(frm =>
            {
                Tab(frm, "tpBuySell");
                Modal<AddsBuySellJurisShow>(() => Click(frm, "btnAdd"), dlg =>
                {
                    Tick(dlg, "gcMain", "8001");
                    // With 8001 ticked and this field blank, Confirm gets the validation message
                    // and the dialog stays open for the second attempt below.
                    Find<TextBox>(dlg, "txtRemain_forbid").Text = "";
                    Assert.Equal("收盘前禁止开仓值不是整数类型或者不在范围内！", Confirm(dlg));
                    Find<TextBox>(dlg, "txtRemain_forbid").Text = "5";
                    Find<CheckBox>(dlg, "cbOpen").Checked = true;
                    // This confirm passes validation and closes the add dialog, which ends Modal.
                    Click(dlg, "btnConfirm");
                });
                // Until polls, pumping messages, until the saved value shows in 8001's row of the
                // tab's grid.
                Until(() => Cell(frm, "gcBuySell", "8001", null, "收盘前禁止开仓（分）") == "5");
                // Checking cbOpen shows up as 0 in the open-right column.
                Assert.Equal("0", Cell(frm, "gcBuySell", "8001", null, "开仓权限"));
                // The modify dialog is opened for the focused row, so 8001's row is focused first.
                Focus(frm, "gcBuySell", "8001", null);
                Modal<BuySellJurisShow>(() => Click(frm, "btnUpdate"), dlg =>
                {
                    Find<TextBox>(dlg, "txtRemain_forbid").Text = "9";
                    Click(dlg, "btnConfirm");
                });
                Until(() => Cell(frm, "gcBuySell", "8001", null, "收盘前禁止开仓（分）") == "9");
            });
        }

        [Fact]
        public void FundRightIsAddedAndModified()
        {
            Rights(frm =>
            {
                Tab(frm, "tpFunds");
                Modal<AddsFundsJurisShow>(() => Click(frm, "btnFundAdd"), dlg =>
                {
                    Tick(dlg, "gcMain", "8001");
                    Find<TextBox>(dlg, "txtRiskRate").Text = "";
                    // A blank risk rate is refused in the same way before valid values are
                    // entered.
                    Assert.Equal("风险度不是数值类型或者不在范围内！", Confirm(dlg));
                    Find<TextBox>(dlg, "txtRiskRate").Text = "80";
                    Find<TextBox>(dlg, "txtDynamicFund").Text = "100000";
                    Click(dlg, "btnConfirm");
                });
                Until(() => Cell(frm, "gcFund", "8001", null, "风险度(%)") == "80");
                Assert.Equal("100000", Cell(frm, "gcFund", "8001", null, "动态权益"));
                Focus(frm, "gcFund", "8001", null);
                Modal<FundsJurisShow>(() => Click(frm, "btnFundUpdate"), dlg =>
                {
                    Find<TextBox>(dlg, "txtRiskRate").Text = "90";
                    Click(dlg, "btnConfirm");
                });
                Until(() => Cell(frm, "gcFund", "8001", null, "风险度(%)") == "90");
            });
        }

        [Fact]
        public void OrderCountRightIsAddedAndModified()
        {
            Rights(frm =>
            {
                Tab(frm, "tpTradeCount");
                Modal<AddsTradeCountJurisShow>(() => Click(frm, "btnTradeNumAdd"), dlg =>
                {
                    Tick(dlg, "gcMain", "8001");
                    // This tab also needs a product ticked in the second grid, so its rows are
                    // looked up by account and by product cu.
                    Tick(dlg, "gcMainProduct", "cu");
                    Find<TextBox>(dlg, "txtOpenCount").Text = "";
                    Assert.Equal("开仓手数不是整数类型或者不在限制范围内！", Confirm(dlg));
                    Find<TextBox>(dlg, "txtOpenCount").Text = "10";
                    Find<TextBox>(dlg, "txtCancelCount").Text = "3";
                    Click(dlg, "btnConfirm");
                });
                Until(() => Cell(frm, "gcTradeNum", "8001", "cu", "委托开仓手数") == "10");
                Assert.Equal("3", Cell(frm, "gcTradeNum", "8001", "cu", "撤单笔数"));
                Focus(frm, "gcTradeNum", "8001", "cu");
                Modal<TradeCountJurisShow>(() => Click(frm, "btnTradeNumUpdate"), dlg =>
                {
                    Find<TextBox>(dlg, "txtOpenCount").Text = "20";
                    Click(dlg, "btnConfirm");
                });
                Until(() => Cell(frm, "gcTradeNum", "8001", "cu", "委托开仓手数") == "20");
            });
        }

        [Fact]
        public void ProductRightIsAddedModifiedAndDeleted()
        {
            Rights(frm =>
            {
                Tab(frm, "tpProdute");
                Modal<AddsVarietiesJurisShow>(() => Click(frm, "btnProductAdd"), dlg =>
                {
                    Tick(dlg, "gcMain", "8001");
                    // With an account ticked but no product, the dialog refuses; rb is ticked only
                    // after this.
                    Assert.Equal("请设置品种代码！", Confirm(dlg));
                    Tick(dlg, "gcMainProduct", "rb");
                    Click(dlg, "btnConfirm");
                });
                // A new product right shows contract type 0, and choosing rbMainContract in the
                // modify dialog turns it to 1.
                Until(() => Cell(frm, "gcProduct", "8001", "rb", "合约类型") == "0");
                Focus(frm, "gcProduct", "8001", "rb");
                Modal<VarietiesJurisShow>(() => Click(frm, "btnProductUpdate"), dlg =>
                {
                    Find<RadioButton>(dlg, "rbMainContract").Checked = true;
                    Click(dlg, "btnConfirm");
                });
                Until(() => Cell(frm, "gcProduct", "8001", "rb", "合约类型") == "1");
                Focus(frm, "gcProduct", "8001", "rb");
                // Delete asks for confirmation in a message box, so the watcher answering OK is
                // armed before the click. The row then disappears and Cell returns null.
                When(f => f.GetType().Name == "MessageBoxForm", f => f.DialogResult = DialogResult.OK);
                Click(frm, "sbProductDelete");
                Until(() => Cell(frm, "gcProduct", "8001", "rb", "合约类型") == null);
            });
        }

        [Fact]
        public void ProductVolumeLimitIsAddedAndModified()
        {
            Rights(frm =>
            {
                Tab(frm, "tpProductVolum");
                Modal<AddsProductVolumeLimit>(() => Click(frm, "sbAddProductVolum"), dlg =>
                {
                    Tick(dlg, "gcMain", "8001");
                    // Product m is ticked along with 8001, and a blank net volume is refused
                    // before both limits are filled in.
                    Tick(dlg, "gcMainProduct", "m");
                    Find<TextBox>(dlg, "txtpositionNetVolume").Text = "";
                    Assert.Equal("净持仓数量限制输入有误！", Confirm(dlg));
                    Find<TextBox>(dlg, "txtpositionNetVolume").Text = "10";
                    Find<TextBox>(dlg, "txtpositionTotalVolume").Text = "20";
                    Click(dlg, "btnConfirm");
                });
                Until(() => Cell(frm, "gcProductVolum", "8001", "m", "净持仓（手）") == "10");
                Assert.Equal("20", Cell(frm, "gcProductVolum", "8001", "m", "总持仓（手）"));
                Focus(frm, "gcProductVolum", "8001", "m");
                Modal<ProductVolumeLimit>(() => Click(frm, "sbUpdateProductVolum"), dlg =>
                {
                    Find<TextBox>(dlg, "txtpositionNetVolume").Text = "15";
                    Click(dlg, "btnConfirm");
                });
                Until(() => Cell(frm, "gcProductVolum", "8001", "m", "净持仓（手）") == "15");
            });
        }

        [Fact]
        public void CustomRightIsAddedAndModified()
        {
            Rights(frm =>
            {
                Tab(frm, "tpCostom");
                Modal<AddsCustomJurisShow>(() => Click(frm, "btnCustomAdd"), dlg =>
                {
                    // Confirming before any account is ticked is refused first.
                    Assert.Equal("请设置分账户！", Confirm(dlg));
                    Tick(dlg, "gcMain", "8001");
                    // The function name goes into a masked box, and the row is matched later by
                    // its function content alone.
                    Find<MaskedTextBox>(dlg, "mtbFuncName").Text = "f1";
                    Find<TextBox>(dlg, "txtFunctionContent").Text = "x>1";
                    Click(dlg, "btnConfirm");
                });
                Until(() => Cell(frm, "gcCustom", "8001", null, "函数内容") == "x>1");
                Focus(frm, "gcCustom", "8001", null);
                Modal<CustomJurisShow>(() => Click(frm, "btnCustomUpdate"), dlg =>
                {
                    Find<TextBox>(dlg, "txtFunctionContent").Text = "x>2";
                    Click(dlg, "btnConfirm");
                });
                Until(() => Cell(frm, "gcCustom", "8001", null, "函数内容") == "x>2");
            });
        }
    }
}
