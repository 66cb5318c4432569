/*
 * Hosts the main window of a plugin-based desktop application and merges plugin menus, dock panels
 * and status bars into one ribbon shell. The constructor registers delegates on the shared
 * CallBack object, which lets plugins toggle panels, raise disconnect alerts, lock the UI and
 * refresh the account count in the title. It also restores saved window geometry. Load defers
 * plugin loading until the form is shown, starts a one-second idle timer for auto-lock and starts
 * a background thread that plays alarm sounds. Mouse movement on hooked controls resets the idle
 * counter. A confirmed close writes the dock layout and window geometry to files whose paths come
 * from resource strings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Media;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using LorsaTra;
using LorsaTra.Module.Config;
using LorsaTra.Trade.KNMessage;
using BralezaDataManager;
using BralezaIPlugIn;
using static JalroNex.PlugInManages;
using BrasaTo.Properties;

namespace BrasaTo
{
    /// <summary>
    /// Main ribbon form; it owns the dock manager, tray icon, menu strip and idle timer that
    /// plugins reach only through the delegates registered on the CallBack passed to the
    /// constructor.
    /// </summary>
    public class MainForm : RibbonForm
    {
        /// <summary>
        /// Shared with every plugin through Initialize, so plugins can call back into this form;
        /// the logging paths check it for null because it is assigned inside the constructor's try
        /// block.
        /// </summary>
        private CallBack callBack = null;
        private ComponentResourceManager resources;
        /// <summary>
        /// Idle counter in seconds: each timerMain tick adds one and each hooked mouse move sets it
        /// back to zero, and timerMain_Tick compares it against the LockSystem minutes times 60.
        /// </summary>
        private int system_lockTime;
        private IContainer components;
        private BarAndDockingController bar;
        private DockManager dockManagerMain;
        private RibbonControl ribbon;
        private NotifyIcon notifyIconMain;
        private ContextMenuStrip contextMenuStripMain;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem tsmLoginOut;
        private MenuStrip menuStripMain;
        private System.Windows.Forms.Timer timerMain;
        /// <summary>
        /// Disconnect alert popup; the designer limits it to one form at a time and an
        /// AutoFormDelay of 10000 ms, and its FormClosing clears isShowAlterControl.
        /// </summary>
        private AlertControl AControl;
        /// <summary>
        /// Window position applied in MainForm_Load; it keeps (100, 100) when no geometry file
        /// existed at construction.
        /// </summary>
        private Point _mainLocation = new Point(100, 100);
        /// <summary>
        /// Boxed bool that records whether a disconnect alert is on screen; ShowDisconnect sets it
        /// to true and AControl_FormClosing sets it back to false, and it is read through
        /// Convert.ToBoolean.
        /// </summary>
        private object isShowAlterControl = false;

        /// <summary>
        /// Builds a fresh System root with a single exit child on every read;
        /// _toolstripmenuitem_Click recognises the child by its resource caption, so two reads give
        /// different objects that still behave the same.
        /// </summary>
        public ToolStripMenuItem _toolStripMenuItem_System
        {
            get
            {
                ToolStripMenuItem t1 = new ToolStripMenuItem();
                t1.Text = resources.GetString("ToolMenu_Root_system");
                ToolStripMenuItem t2 = new ToolStripMenuItem();
                t2.Text = resources.GetString("ToolMenu_Root_system_out");
                t2.Click += new EventHandler(_toolstripmenuitem_Click);
                t1.DropDownItems.Add(t2);
                t1.BackColor = Color.Transparent;
                return t1;
            }
        }

        /// <summary>
        /// Builds a fresh View root whose only child restores the default dock layout through
        /// Apply_DefaultStyle; as with System, it is matched by caption rather than by reference.
        /// </summary>
        public ToolStripMenuItem _toolStripMenuItem_View
        {
            get
            {
                ToolStripMenuItem t1 = new ToolStripMenuItem();
                t1.Text = resources.GetString("ToolMenu_Root_view");
                ToolStripMenuItem t2 = new ToolStripMenuItem();
                t2.Text = resources.GetString("ToolMenu_Root_view_default_style");
                t2.Click += new EventHandler(_toolstripmenuitem_Click);
                t1.DropDownItems.Add(t2);
                t1.BackColor = Color.Transparent;
                return t1;
            }
        }

        /// <summary>
        /// Top-level About item with no children; LoadPluginToolStripMenus appends one at the end
        /// of the strip and BindMenus merges a second copy into it by caption.
        /// </summary>
        public ToolStripMenuItem _toolStripMenuItem_About
        {
            get
            {
                ToolStripMenuItem t = new ToolStripMenuItem();
                t.Text = resources.GetString("ToolMenu_Root_About");
                t.BackColor = Color.Transparent;
                t.Click += new EventHandler(_toolstripmenuitem_Click);
                t.BackColor = Color.Transparent;
                return t;
            }
        }

        /// <summary>
        /// Order matters here: InitializeComponent creates the controls and resources must exist
        /// before any resource lookup. Everything after that is inside one try, so the first
        /// exception skips the rest of the setup and only logs.
        /// </summary>
        public MainForm(CallBack _callBack)
        {
            InitializeComponent();
            resources = new ComponentResourceManager(typeof(Resources));
            try
            {
                // Placing the menu strip inside the ribbon makes it draw on the ribbon bar at the
                // designer location (20, 2) instead of docking to the form.
                this.ribbon.Controls.Add(this.menuStripMain);

                this.callBack = _callBack;

                // These delegates must be set before LoadPlugin hands the same CallBack to each
                // plugin's Initialize, or plugin calls through them would find nothing.
                this.callBack.GetModuleVisibleDelegate = new Func<string, bool>(this.GetModuleVisible);
                this.callBack.SetModuleVisibleDelegate = new Func<string, bool>(this.SetModuleVisible);
                this.callBack.ShowDisconnectDelegate = new Action<string, string, bool>(this.ShowDisconnect);
                this.callBack.LockSystemCallBackDelegate = new Action<EventHandler>(this.LockSystemCallBack);
                this.callBack.UpdateMainHideAccountsDelegate = new Action<int>(this.UpdateMainHideAccounts);
                this.callBack.GetMainFormRibbonControlDelegate = new Func<object>(this.GetMainFormRibbonControl);

                notifyIconMain.Click += new EventHandler(notifyIconMain_Click);
                // Tray and form share one icon read from the path in Path_main_ico; if the file is
                // missing, the exception skips title and geometry setup, and the designer defaults
                // remain.
                FileStream fs = new FileStream(resources.GetString("Path_main_ico"), FileMode.Open);
                this.notifyIconMain.Icon = this.Icon = new Icon(fs);
                fs.Close();
                notifyIconMain.ContextMenuStrip = contextMenuStripMain;
                // The caption is the optional OEM text file content followed by a space and the
                // formatted account count. Without the file it begins with a single space.
                string tString = string.Empty;
                if (File.Exists(resources.GetString("Main_oem_path")))
                {
                    tString = File.ReadAllText(resources.GetString("Main_oem_path"));
                    notifyIconMain.Text = tString;
                }
                int i = 0;
                // Counts AccountState entries whose value is true while holding a lock on the
                // dictionary; for example, values {true, false, true} give 2.
                lock (DataMemory.AccountState)
                {
                    i = DataMemory.AccountState.Values.Where(s => s == true).Count();
                }
                // The format arguments are the number of active accounts and the size of the main
                // account's AccountMonitor collection, so 2 and 5 fill the resource pattern with
                // those two numbers.
                tString = tString + " " + string.Format(resources.GetString("Main_Form_Text_AccountCount"), i,callBack.GetMainAccountInfos().AccountMonitor.Count);
                this.notifyIconMain.Text = this.Text = tString;
                // Restores saved geometry when the XML file exists; otherwise a default
                // FormPostion is written so the next start finds one.
                FormPostion fp = new FormPostion();
                if (File.Exists(resources.GetString("Main_FormStyleConfig")))
                {
                    fp = XmlHelper.XmlDeserializeFromFile<FormPostion>(resources.GetString("Main_FormStyleConfig"));
                    // A saved top-left corner outside the combined screen area, for example after
                    // a monitor was removed, switches the form to maximized instead of placing it
                    // off-screen.
                    if (!SystemInformation.VirtualScreen.Contains(fp.frmLocation))
                    {
                        fp.isMaxForm = true;
                    }
                    // Width and height are each clamped to at least 500, so a saved 320 x 700 size
                    // becomes 500 x 700.
                    if (fp.width < 500)
                    {
                        fp.width = 500;
                    }
                    if (fp.height < 500)
                    {
                        fp.height = 500;
                    }
                    // Only stored here; MainForm_Load applies it after switching StartPosition to
                    // Manual.
                    this._mainLocation = fp.frmLocation;
                    this.Width = fp.width;
                    this.Height = fp.height;
                    if (fp.isMaxForm)
                    {
                        this.WindowState = FormWindowState.Maximized;
                    }
                }
                else
                {
                    XmlHelper.XmlSerializeToFile(fp, resources.GetString("Main_FormStyleConfig"));
                }
            }
            catch (Exception ex)
            {
                // Errors go to the console, and also to the callback log if the callback was
                // already assigned.
                Console.WriteLine(ex.ToString());
                if (this.callBack != null)
                {
                    this.callBack.KNLogsWrite(LogEnum.DebugError, DateTime.Now, this.callBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                }
            }
        }

        //窗体载入事件
        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The location is applied in Load rather than in the constructor, because the
                // designer sets StartPosition to CenterScreen. Mono centers after Load, so the
                // position is made manual here first.
                this.StartPosition = FormStartPosition.Manual;
                this.Location = this._mainLocation;
                // This placeholder title stays until UpdateMainHideAccounts(-100), inside the
                // deferred action, replaces it with the account count.
                this.Text = notifyIconMain.Text = "正在载入...";

                // BeginInvoke defers plugin loading until the Load handler has returned, so the
                // form shows "loading" first. The timer and alarm thread below therefore start
                // before the plugins are loaded; the mouse hooks are bound after their panels.
                this.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        // The dock layout is restored before plugins load so LoadPluginDockPanel
                        // can match restored panels by caption instead of creating floating ones.
                        // EndUpdate sits in finally so a failing plugin still releases the update
                        // batch.
                        dockManagerMain.BeginUpdate();

                        //载入插件Dock
                        LoadDockLayout();

                        //载入插件
                        LoadPlugin();
                    }
                    catch (Exception ex)
                    {
                        if (this.callBack != null)
                        {
                            this.callBack.KNLogsWrite(LogEnum.DebugError, DateTime.Now, this.callBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                        }
                    }
                    finally
                    {
                        dockManagerMain.EndUpdate();
                    }

                    // -100 is the sentinel that makes UpdateMainHideAccounts recount active
                    // accounts from AccountState instead of using a passed number.
                    this.UpdateMainHideAccounts(-100);

                    //绑定菜单
                    BindMenus();
                    //绑定鼠标移动事件
                    BindMouseMove();
                }));

                //启动定时器
                timerMain.Start();
                // Starts the alarm polling thread once; nothing stops it, and it ends with the
                // process because it is a background thread.
                AlarmMonitor();
            }
            catch (Exception ex)
            {
                // Failures in the synchronous part of Load are shown to the user and logged;
                // failures inside the deferred action are only logged.
                MessageBox.Show("Form loading error.\r\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (this.callBack != null)
                {
                    this.callBack.KNLogsWrite(LogEnum.DebugError, DateTime.Now, this.callBack.GetMainAccountInfos().MainAccount, "Form loading error.\r\n" + ex.Message + "\r\n" + ex.StackTrace);
                }
            }
        }

        //任务栏图标单击事件
        private void notifyIconMain_Click(object sender, EventArgs e)
        {
        }

        //窗体关闭时执行的事件
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // cancle == true means "allow the close"; it is set before the save attempt, so the
            // window still closes even when saving the layout or geometry throws.
            bool cancle = false;
            // The confirmation text embeds the current title, which includes the account count.
            DialogResult result = MessageBox.Show
            (
                    string.Format(resources.GetString("msg_Confirm_info"), this.Text),
                    resources.GetString("msg_Confirm_text"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1
             );
            if (result == DialogResult.Yes)
            {
                cancle = true;
                try
                {
                    //保存Dock布局
                    this.SaveDockLayout();
                    //写入配置文件
                    FormPostion fp = new FormPostion();
                    // Captures the current state so the constructor can restore it next start; a
                    // maximized form records its Location and size as reported at this moment.
                    fp.isMaxForm = this.WindowState == FormWindowState.Maximized ? true : false;
                    fp.frmLocation = this.Location;
                    fp.height = this.Height;
                    fp.width = this.Width;
                    XmlHelper.XmlSerializeToFile(fp, resources.GetString("Main_FormStyleConfig"));
                    // Disposing the tray icon removes it from the notification area at once
                    // instead of leaving it behind after exit.
                    notifyIconMain.Dispose();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                    if (this.callBack != null)
                    {
                        this.callBack.KNLogsWrite(LogEnum.DebugError, DateTime.Now, this.callBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                    }
                }
            }
            // Answering No keeps the form open.
            e.Cancel = !cancle;
        }

        //右键菜单退出
        private void tsmLoginOut_Click(object sender, EventArgs e)
        {
            // Goes through FormClosing, so the tray menu exit also asks for confirmation and saves
            // the layout.
            this.Close();
        }

        /// <summary>
        /// 顶部菜单单击
        /// </summary>
        private void _toolstripmenuitem_Click(object sender, EventArgs e)
        {
            try
            {
                // Menu items are identified by caption compared with resource strings, not by
                // reference; a null sender or an empty caption does nothing.
                ToolStripMenuItem menu = sender as ToolStripMenuItem;
                if (menu != null && menu.Text != "")
                {
                    if (menu.Text == resources.GetString("ToolMenu_Root_system_out"))
                    {
                        this.Close();
                    }
                    if (menu.Text == resources.GetString("ToolMenu_Root_view_default_style"))
                    {
                        // Resets the dock layout to the shipped default; see Apply_DefaultStyle.
                        this.Apply_DefaultStyle();
                    }
                    if (menu.Text == resources.GetString("ToolMenu_Root_About"))
                    {
                        // The About box is modal, so this handler returns only after it closes.
                        FrmAbout a = new FrmAbout();
                        a.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.ToString());
                if (this.callBack != null)
                {
                    this.callBack.KNLogsWrite(LogEnum.DebugError, DateTime.Now, this.callBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                }
            }
        }

        //主窗体计时器事件
        private void timerMain_Tick(object sender, EventArgs e)
        {
            // Every tick hooks MouseMove on every other open form. Removing before adding keeps
            // exactly one subscription per form, because removing an absent delegate is a no-op.
            if (Application.OpenForms.Count > 1)
            {
                foreach (var c in Application.OpenForms)
                {
                    Form f = (Form)c;
                    if (f.GetType() != this.GetType())
                    {
                        Control f1 = f as Control;
                        if (f1 != null)
                        {
                            f1.MouseMove -= new MouseEventHandler(mouseHook_MouseMove);
                            f1.MouseMove += new MouseEventHandler(mouseHook_MouseMove);
                        }
                    }
                }
            }

            // LockSystem is read as minutes; "0" disables auto-lock, and a value that does not
            // parse skips the idle check without counting.
            int lock_time = 0;
            //判断是否有自动锁定系统
            if (int.TryParse(DataMemory.MainSystemSetting.LockSystem, out lock_time))
            {
                if (lock_time == 0)
                {
                    return;
                }
                // The comparison uses the count from before this tick's increment. With LockSystem
                // "5" the limit is 300, so after 302 idle ticks the counter is 301 and the lock
                // fires.
                if ((lock_time * 60) < this.system_lockTime)
                {
                    // After locking, the counter is zeroed and the timer stops. Nothing in this
                    // class starts timerMain again, so counting resumes only if other code
                    // restarts it.
                    this.callBack.LockSystem(this);
                    this.system_lockTime = 0;
                    this.timerMain.Stop();
                }
                this.system_lockTime = this.system_lockTime + 1;
            }
        }

        //关闭alter窗体
        private void AControl_FormClosing(object sender, AlertFormClosingEventArgs e)
        {
            // Clearing the flag lets the next ShowDisconnect(…, true) display a new alert.
            lock (isShowAlterControl)
            {
                isShowAlterControl = false;
            }
        }

        #region 加载插件
        /// <summary>
        /// 加载插件
        /// </summary>
        private void LoadPlugin()
        {
            // Scans the resource-configured plugin folder; the extension test is an exact ".dll"
            // match. Each DLL that fails to load or initialise is reported and skipped, and the
            // others continue.
            string[] files = Directory.GetFiles(resources.GetString("Path_Plugin"));
            FileInfo file = null;
            IPlugIn plugin = null;
            foreach (string filename in files)
            {
                file = new FileInfo(filename);
                if (file.Extension.Equals(".dll"))
                {
                    try
                    {
                        //加载插件
                        plugin = PluginManager.AddPlugin(file.FullName) as IPlugIn;
                        //初始化插件
                        if (plugin != null)
                        {
                            //插件回传函数
                            plugin.Initialize(this.callBack);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Load (" + file.Name + ") plugin error.\r\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        if (this.callBack != null)
                        {
                            this.callBack.KNLogsWrite(LogEnum.DebugError, DateTime.Now, this.callBack.GetMainAccountInfos().MainAccount, "Load (" + file.Name + ") plugin error.\r\n" + ex.Message + "\r\n" + ex.StackTrace);
                        }
                    }
                }
            }

            // After every DLL has been tried, the Description of each IPlate plugin is pushed into
            // DataMemory as a LoadPluginDescription message.
            IPlate p = null;
            foreach (var item in PluginManager.Plugins.AllPlugins.Values)
            {
                p = item.Instance as IPlate;
                if (p != null)
                {
                    //记录所有插件名称
                    DataMemory.PushData(KNApiEnumMsgType.LoadPluginDescription, item.Instance.Description);
                }
            }

            //载入菜单
            this.LoadPluginToolStripMenus();

            //初始化插件面板,载入菜单
            this.LoadPluginDockPanel();

            //显示状态栏
            this.LoadPluginStatusBar();

            //切换皮肤
            DataMemory.PushData(KNApiEnumMsgType.SetPluginSkin, DataMemory.MainNickName);
        }

        /// <summary>
        /// 初始化插件菜单
        /// </summary>
        private void LoadPluginToolStripMenus()
        {
            // Each IMenuStrip plugin's root item is merged into an existing root with the same
            // caption, or appended when none matches; a failing plugin is logged and skipped.
            foreach (var item in PluginManager.Plugins.AllPlugins.Values)
            {
                try
                {
                    IMenuStrip menu = item.Instance as IMenuStrip;
                    if (menu != null)
                    {
                        ToolStripMenuItem t = menu.toolStripMenuItem;
                        if (t != null)
                        {
                            bool isAccess = false;
                            for (int i = 0; i < menuStripMain.Items.Count; i++)
                            {
                                if (menuStripMain.Items[i].Text == t.Text)
                                {
                                    //合并两代菜单
                                    this.CreateToolStripMenu(menuStripMain.Items[i] as ToolStripMenuItem, t);
                                    isAccess = true;
                                    break;
                                }
                            }
                            if (isAccess == false)
                            {
                                this.menuStripMain.Items.Add(t);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (this.callBack != null)
                    {
                        this.callBack.KNLogsWrite(LogEnum.DebugError, this.callBack.GetExchangeTime(), this.callBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                    }
                }
            }

            // Rebuilds the strip order: the System root first, the View root second, the remaining
            // roots in their previous order, and About last. At this point System and View exist
            // only if a plugin supplied roots with those captions.
            List<ToolStripItem> tts = new List<ToolStripItem>();
            foreach (var t in this.menuStripMain.Items)
            {
                ToolStripItem tt1 = ((ToolStripItem)t);
                tts.Add(tt1);
            }
            this.menuStripMain.Items.Clear();
            ToolStripItem toolmenu1 = tts.Find(new Predicate<ToolStripItem>(s => s.Text == resources.GetString("ToolMenu_Root_system")));
            if (toolmenu1 != null)
            {
                menuStripMain.Items.Add(toolmenu1);
                tts.Remove(toolmenu1);
            }
            ToolStripItem toolmenu2 = tts.Find(new Predicate<ToolStripItem>(s => s.Text == resources.GetString("ToolMenu_Root_view")));
            if (toolmenu2 != null)
            {
                menuStripMain.Items.Add(toolmenu2);
                tts.Remove(toolmenu2);
            }
            // The i++ and i-- cancel out, so each pass takes the item at index 0 and removes it;
            // [A, B] adds A, then B, and ends with an empty list.
            for (int i = 0; i < tts.Count; i++, i--)
            {
                menuStripMain.Items.Add(tts[i]);
                tts.RemoveAt(i);
            }
            // Inserting at Count appends a newly built About item. Because BindMenus runs
            // afterwards, built-in System and View roots that no plugin supplied end up after this
            // item.
            this.menuStripMain.Items.Insert(this.menuStripMain.Items.Count, this._toolStripMenuItem_About);
        }

        /// <summary>
        /// 加载插件Dock
        /// </summary>
        private void LoadPluginDockPanel()
        {
            //对整体界面进行初始化
            foreach (var item in PluginManager.Plugins.AllPlugins.Values)
            {
                try
                {
                    // Only IPlate plugins whose MainControl is a UserControl get a panel. A
                    // restored panel whose caption equals the Description is reused so its saved
                    // position is kept; otherwise a floating panel is created.
                    IPlate p = item.Instance as IPlate;
                    if (p != null)
                    {
                        // A plugin whose MainControl is not a UserControl is skipped entirely,
                        // including the UpdateMenuDockPanel call below.
                        Control uc = p.MainControl as UserControl;
                        if (uc != null)
                        {
                            bool isAccess = false;
                            // Only the first panel whose caption matches is used; the plugin then
                            // receives that panel through PluginCallStyle.
                            foreach (DockPanel pn in this.dockManagerMain.Panels)
                            {
                                if (pn.Text == p.Description)
                                {
                                    //载入模块名称
                                    pn.Name = p.Description;
                                    //载入模块控件
                                    pn.Controls.Add(uc);
                                    //注册窗口关闭事件
                                    pn.ClosedPanel += new DockPanelEventHandler(dp_ClosedPanel);
                                    isAccess = true;
                                    //给插件回调
                                    p.PushData(KNApiEnumMsgType.PluginCallStyle, pn);
                                    break;
                                }
                            }
                            if (isAccess == false)
                            {
                                // A new panel gets the Description as caption, name and tab text,
                                // so later lookups by Text in GetModuleVisible and
                                // SetModuleVisible can find it.
                                DockPanel dp = dockManagerMain.AddPanel(DockingStyle.Float);

                                dp.Text = p.Description;
                                dp.Name = p.Description;
                                dp.TabText = p.Description;
                                dp.ClosedPanel += new DockPanelEventHandler(dp_ClosedPanel);

                                dp.Controls.Add(uc);
                                p.PushData(KNApiEnumMsgType.PluginCallStyle, dp);
                            }

                            //载入菜单
                            this.callBack.UpdateMenuDockPanel(p.Description);
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (this.callBack != null)
                    {
                        this.callBack.KNLogsWrite(LogEnum.DebugError, this.callBack.GetExchangeTime(), this.callBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                    }
                }
            }

            // Disposes panels whose first child holds no controls, such as restored layout entries
            // for plugins that did not load. The i-- re-checks the same index because disposal is
            // expected to remove the panel from Panels: [A(empty), B] disposes A, and B is then
            // checked at index 0.
            for (int i = 0; i < this.dockManagerMain.Panels.Count; i++)
            {
                //移除无内容的空白窗口
                if (this.dockManagerMain.Panels[i].Controls.Count > 0)
                {
                    if (this.dockManagerMain.Panels[i].Controls[0].Controls.Count == 0)
                    {
                        this.dockManagerMain.Panels[i].Dispose();
                        i--;
                    }
                }
            }

        }

        /// <summary>
        /// 初始化插件状态栏
        /// </summary>
        private void LoadPluginStatusBar()
        {
            // Each IStatusBar plugin's RibbonStatusBar is added to the form; if several plugins
            // supply one, all are added and the last becomes the form's StatusBar.
            foreach (var item in PluginManager.Plugins.AllPlugins.Values)
            {
                IStatusBar status = item.Instance as IStatusBar;
                if (status != null)
                {
                    Control ss = status.GetControl() as RibbonStatusBar;
                    if (ss != null)
                    {
                        this.Controls.Add(ss);
                        base.StatusBar = ss as RibbonStatusBar;
                    }
                }
            }
        }

        /// <summary>
        /// Recursively merges t2's drop-down children into t1 by caption: a child whose caption
        /// already exists in t1 is merged one level deeper, and any other child is added to t1.
        /// </summary>
        private void CreateToolStripMenu(ToolStripMenuItem t1, ToolStripMenuItem t2)
        {
            if (t1.DropDownItems.Count == 0)
            {
                // When t1 has no children, all of t2's children are taken as they are and the
                // merge stops.
                t1.DropDownItems.AddRange(t2.DropDownItems);
                return;
            }
            for (int i = 0; i < t1.DropDownItems.Count; i++)
            {
                if (t2.DropDownItems.Count > 0)
                {
                    for (int j = 0; j < t2.DropDownItems.Count; j++)
                    {
                        ToolStripMenuItem submenu = null;
                        for (int a = 0; a < t1.DropDownItems.Count; a++)
                        {
                            if (t1.DropDownItems[a].Text == t2.DropDownItems[j].Text)
                            {
                                submenu = t1.DropDownItems[a] as ToolStripMenuItem;
                                break;
                            }
                        }
                        // For example, t1 = System[Settings] and t2 = System[Exit]: Exit has no
                        // match in t1, so it is added, giving System[Settings, Exit].
                        if (submenu != null)
                        {
                            this.CreateToolStripMenu(submenu, t2.DropDownItems[j] as ToolStripMenuItem);
                        }
                        else
                        {
                            t1.DropDownItems.Add(t2.DropDownItems[j]);
                        }
                    }
                }
            }
        }
        #endregion

        #region 绑定鼠标移动事件
        /// <summary>
        /// 绑定鼠标移动事件
        /// </summary>
        private void BindMouseMove()
        {
            // Called after the deferred plugin load, so panel contents exist. It hooks the form,
            // its direct children, and in each dock panel the first child container plus its
            // direct children. It also hooks grid controls one level inside each UserControl.
            // Panels created later by SetModuleVisible or Apply_DefaultStyle are not covered by
            // this pass.
            try
            {
                this.MouseMove += new MouseEventHandler(mouseHook_MouseMove);
                foreach (Control item in this.Controls)
                {
                    item.MouseMove += new MouseEventHandler(mouseHook_MouseMove);
                }

                foreach (DockPanel item in this.dockManagerMain.Panels)
                {
                    if (item.Controls.Count > 0)
                    {
                        item.Controls[0].MouseMove += new MouseEventHandler(mouseHook_MouseMove);
                        foreach (Control c in item.Controls[0].Controls)
                        {
                            // A UserControl is not hooked itself; only grid controls directly
                            // inside it are, and continue skips the general hook below.
                            if (c is UserControl)
                            {
                                foreach (Control c1 in c.Controls)
                                {
                                    if (c1 is DevExpress.XtraGrid.GridControl)
                                    {
                                        DevExpress.XtraGrid.GridControl gc = c1 as DevExpress.XtraGrid.GridControl;
                                        gc.MouseMove += new MouseEventHandler(mouseHook_MouseMove);
                                    }
                                }
                                continue;
                            }
                            else
                            {
                                c.MouseMove += new MouseEventHandler(mouseHook_MouseMove);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (this.callBack != null)
                {
                    this.callBack.KNLogsWrite(LogEnum.DebugError, this.callBack.GetExchangeTime(), this.callBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                }
            }
        }
        #endregion

        #region 绑定菜单
        /// <summary>
        /// 绑定菜单
        /// </summary>
        private void BindMenus()
        {
            // Merges the built-in System, View and About roots into the strip by caption, using
            // CreateToolStripMenu when a plugin or an earlier step already added a root with the
            // same caption.
            List<ToolStripMenuItem> ttts = new List<ToolStripMenuItem>();
            ttts.Add(this._toolStripMenuItem_System);
            ttts.Add(this._toolStripMenuItem_View);
            ttts.Add(this._toolStripMenuItem_About);
            foreach (ToolStripMenuItem t in ttts)
            {
                bool isAccess = false;
                for (int i = 0; i < menuStripMain.Items.Count; i++)
                {
                    if (menuStripMain.Items[i].Text == t.Text)
                    {
                        //合并两代菜单
                        this.CreateToolStripMenu(menuStripMain.Items[i] as ToolStripMenuItem, t);
                        isAccess = true;
                        break;
                    }
                }
                if (isAccess == false)
                {
                    this.menuStripMain.Items.Add(t);
                }
            }
        }
        #endregion

        #region 布局Dock
        /// <summary>
        /// 加载位置信息
        /// </summary>
        private void LoadDockLayout()
        {
            // Without a saved layout file nothing is restored, and LoadPluginDockPanel then
            // creates floating panels; a corrupt file is logged and treated the same way.
            if (File.Exists(resources.GetString("Path_DockPosition")))
            {
                try
                {
                    this.dockManagerMain.RestoreLayoutFromXml(resources.GetString("Path_DockPosition"));
                }
                catch (Exception ex)
                {
                    if (this.callBack != null)
                    {
                        this.callBack.KNLogsWrite(LogEnum.DebugError, this.callBack.GetExchangeTime(), this.callBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                    }
                }
            }
        }

        /// <summary>
        /// 保存布局位置信息
        /// </summary>
        private void SaveDockLayout()
        {
            // Called from the confirmed close; the old file is deleted before the current layout
            // is written to the same path.
            if (File.Exists(resources.GetString("Path_DockPosition")))
            {
                File.Delete(resources.GetString("Path_DockPosition"));
            }

            this.dockManagerMain.SaveLayoutToXml(resources.GetString("Path_DockPosition"));
        }

        /// <summary>
        /// 应用默认布局
        /// </summary>
        private void Apply_DefaultStyle()
        {
            // Overwrites the user layout with the default file. This line runs before the try, so
            // a missing default file throws to the menu click handler, which logs it.
            File.Copy(resources.GetString("Path_Default_DockPosition"), resources.GetString("Path_DockPosition"), true);
            this.dockManagerMain.BeginUpdate();
            try
            {
                // The i-- and i++ cancel, so every pass handles panel 0 until Panels is empty.
                // Each panel's first container is emptied before the panel is disposed, so
                // disposing the panel does not dispose the plugin controls that
                // LoadPluginDockPanel re-adds.
                for (int i = 0; i < this.dockManagerMain.Panels.Count; i--, i++)
                {
                    if (this.dockManagerMain.Panels.Count == 0)
                    {
                        break;
                    }
                    int c = 0;
                    // The same pattern: index c stays 0, so controls are removed from the front
                    // until the container is empty.
                    for (int j = 0; j < this.dockManagerMain.Panels[i].Controls[0].Controls.Count; j--, j++)
                    {
                        if (this.dockManagerMain.Panels[i].Controls[0].Controls.Count == 0)
                        {
                            break;
                        }
                        this.dockManagerMain.Panels[i].Controls[0].Controls.RemoveAt(c);
                        c--; c++;
                    }
                    this.dockManagerMain.Panels[i].Dispose();
                }
                // After clearing, the copied default layout is restored, and the plugin controls
                // are attached again by caption.
                this.dockManagerMain.Clear();
                if (File.Exists(resources.GetString("Path_DockPosition")))
                {
                    this.dockManagerMain.RestoreLayoutFromXml(resources.GetString("Path_DockPosition"));
                }
                this.LoadPluginDockPanel();
            }
            catch (Exception ex)
            {
                if (this.callBack != null)
                {
                    this.callBack.KNLogsWrite(LogEnum.DebugError, this.callBack.GetExchangeTime(), this.callBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                }
            }
            finally
            {
                this.dockManagerMain.EndUpdate();
            }
        }
        #endregion

        #region 回调方法
        /// <summary>
        /// 获取模块是否可见
        /// </summary>
        /// <param name="pluginname"></param>
        /// <returns></returns>
        public bool GetModuleVisible(string pluginname)
        {
            // Returns true when the first panel with this caption is Visible or AutoHide. It
            // returns false when that panel is Hidden or in any other state, or when no panel has
            // the caption.
            bool ret = false;
            try
            {
                foreach (DockPanel dp in this.dockManagerMain.Panels)
                {
                    if (dp.Text == pluginname)
                    {
                        if (dp.Visibility == DockVisibility.Visible || dp.Visibility == DockVisibility.AutoHide)
                        {
                            ret = true;
                            break;
                        }
                        else if (dp.Visibility == DockVisibility.Hidden)
                        {
                            ret = false;
                            break;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (this.callBack != null)
                {
                    this.callBack.KNLogsWrite(LogEnum.DebugError, this.callBack.GetExchangeTime(), this.callBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                }
            }
            return ret;
        }

        /// <summary>
        /// 设置模块是否可见
        /// </summary>
        /// <param name="pluginname"></param>
        public bool SetModuleVisible(string pluginname)
        {
            // Toggles the first panel with this caption and returns its new visibility: Hidden
            // becomes Visible and returns true, Visible or AutoHide becomes Hidden and returns
            // false. Any other state is left as it is and returns false.
            bool ret = false;

            try
            {
                bool isAccess = false;
                foreach (DockPanel dp in this.dockManagerMain.Panels)
                {
                    if (dp.Text == pluginname)
                    {
                        if (dp.Visibility == DockVisibility.Visible || dp.Visibility == DockVisibility.AutoHide)
                        {
                            dp.Visibility = DockVisibility.Hidden;
                            ret = false;
                        }
                        else if (dp.Visibility == DockVisibility.Hidden)
                        {
                            dp.Visibility = DockVisibility.Visible;
                            ret = true;
                        }
                        isAccess = true;
                        break;
                    }
                }
                // When no panel exists, the plugin is looked up by Description and a floating
                // panel is created. It returns true only if the plugin's MainControl is a
                // UserControl, and false if no plugin matches.
                if (isAccess == false)
                {
                    //如果没有这个模块添加模块
                    IPlugIn item = null;
                    foreach(var p in PluginManager.Plugins.AllPlugins)
                    {
                        if(p.Value.Instance.Description == pluginname)
                        {
                            item = p.Value.Instance;
                            break;
                        }
                    }
                    if (item != null)
                    {
                        DockPanel dp = dockManagerMain.AddPanel(DockingStyle.Float);

                        dp.Text = item.Description;
                        dp.Name = item.Description;
                        dp.TabText = item.Description;
                        dp.ClosedPanel += new DockPanelEventHandler(dp_ClosedPanel);

                        if (item.MainControl is UserControl)
                        {
                            dp.Controls.Add(item.MainControl as UserControl);
                            ret = true;
                        }
                        item.PushData(KNApiEnumMsgType.PluginCallStyle, dp);
                    }
                }
            }
            catch (Exception ex)
            {
                if (this.callBack != null)
                {
                    this.callBack.KNLogsWrite(LogEnum.DebugError, this.callBack.GetExchangeTime(), this.callBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                }
            }
            return ret;
        }

        /// <summary>
        /// 锁定系统回调
        /// </summary>
        private void LockSystemCallBack(EventHandler notifyicon_Click)
        {
            // The main form is found by its Name and is minimised and hidden. Every other open
            // form gets DialogResult OK, which closes forms that are shown modally.
            foreach (Form item in Application.OpenForms)
            {
                Console.WriteLine(item.Name);
                if (item.Name == "MainForm")
                {
                    item.WindowState = FormWindowState.Minimized;
                    item.Hide();
                }
                else
                {
                    item.DialogResult = DialogResult.OK;
                }
            }
            // The tray icon becomes the way back in: it carries this form in Tag and runs the
            // click handler supplied by the caller. The balloon shows for 3000 ms.
            this.notifyIconMain.Tag = this;
            this.notifyIconMain.Visible = true;
            this.notifyIconMain.Click += notifyicon_Click;
            this.notifyIconMain.ShowBalloonTip(3000, "提示", "已锁定 " + this.Text, ToolTipIcon.Info);
        }

        /// <summary>
        /// 提示帐户断开
        /// </summary>
        /// <param name="title"></param>
        /// <param name="info"></param>
        /// <param name="isshow"></param>
        private void ShowDisconnect(string title, string info, bool isshow)
        {
            // Does nothing until the window handle exists. Invoke runs the body on the UI thread
            // and waits for it, so callers on other threads block until it finishes.
            try
            {
                if (this.IsHandleCreated)
                {
                    this.Invoke(new Action(() =>
                    {
                        lock (isShowAlterControl)
                        {
                            // A true isshow shows an alert only when none is flagged as visible,
                            // so repeated disconnects do not stack popups.
                            if (isshow)
                            {
                                if (Convert.ToBoolean(isShowAlterControl) == false)
                                {
                                    this.AControl.Show(this, new AlertInfo(title, info));
                                    isShowAlterControl = true;
                                }
                            }
                            else
                            {
                                // When an alert is showing, AutoFormDelay is written as 0 and then
                                // restored to its earlier value, so the final setting is unchanged
                                // (10000 → 0 → 10000).
                                if (Convert.ToBoolean(isShowAlterControl) == true)
                                {
                                    int t = this.AControl.AutoFormDelay;
                                    this.AControl.AutoFormDelay = 0;
                                    this.AControl.AutoFormDelay = t;
                                }
                            }
                        }
                    }));
                }
            }
            catch (Exception ex)
            {
                if (this.callBack != null)
                {
                    this.callBack.KNLogsWrite(LogEnum.DebugError, this.callBack.GetExchangeTime(), this.callBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                }
            }
        }

        //dock窗体关闭事件
        private void dp_ClosedPanel(object sender, DockPanelEventArgs e)
        {
            // Reports the closed panel's caption so the callback can update the menu entry for
            // that module; an empty caption is ignored.
            DockPanel dp = sender as DockPanel;
            if (dp != null && dp.Text != "")
            {
                this.callBack.UpdateMenuDockPanel(dp.Text);
            }
        }

        /// <summary>
        /// 更新账户数量
        /// </summary>
        private void UpdateMainHideAccounts(int count)
        {
            // Any count except -100 is shown as passed; -100 makes this method recount active
            // accounts under the AccountState lock, as the constructor does.
            try
            {
                if (count == -100)
                {
                    lock (DataMemory.AccountState)
                    {
                        count = DataMemory.AccountState.Values.Where(s => s == true).Count();
                    }
                }
                // The title is rebuilt the same way as in the constructor, with the OEM text, a
                // space, then the formatted counts, and it is written to both the form and the
                // tray icon.
                string tString = string.Empty;
                if (File.Exists(resources.GetString("Main_oem_path")))
                {
                    tString = File.ReadAllText(resources.GetString("Main_oem_path"));
                }
                tString = tString + " " + string.Format(resources.GetString("Main_Form_Text_AccountCount"), count,this.callBack.GetMainAccountInfos().AccountMonitor.Count);
                this.notifyIconMain.Text = this.Text = tString;
            }
            catch (Exception ex)
            {
                if (this.callBack != null)
                {
                    this.callBack.KNLogsWrite(LogEnum.DebugError, this.callBack.GetExchangeTime(), this.callBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                }
            }
        }
        #endregion

        //窗体关闭后事件
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Writes a console trace when the form has closed.
            Console.WriteLine("MainForm_FormClosed");
        }

        //主从体鼠标移动事件
        private void mouseHook_MouseMove(object sender, MouseEventArgs e)
        {
            // Any hooked mouse movement restarts the idle countdown used by timerMain_Tick.
            if (this.system_lockTime > 0)
            {
                this.system_lockTime = 0;
            }
        }

        //获取MainControl
        private object GetMainFormRibbonControl()
        {
            // Returned as object so the callback can hand the ribbon to plugins without exposing
            // this form's type.
            return this.ribbon;
        }

        //报警功能
        private void AlarmMonitor()
        {
            // Polls DataMemory.AlarmLevel every 2.5 seconds on a background thread. Levels 1 to 4
            // each play the same sound only if their own setting is enabled, and level 0 or any
            // other value stays silent.
            new Thread(new ThreadStart(() =>
            {
                while (true)
                {
                    try
                    {
                        string soundPath = string.Empty;
                        if (DataMemory.AlarmLevel != 0)
                        {
                            switch (DataMemory.AlarmLevel)
                            {
                                case 1://绿色
                                    if (DataMemory.MainSystemSetting.IsGreenAlarm)
                                        soundPath = @".\Sound\alarm.wav";
                                    break;
                                case 2://黄色
                                    if (DataMemory.MainSystemSetting.IsYellowAlarm)
                                        soundPath = @".\Sound\alarm.wav";
                                    break;
                                case 3://橙色
                                    if (DataMemory.MainSystemSetting.IsOrangeAlarm)
                                        soundPath = @".\Sound\alarm.wav";
                                    break;
                                case 4://红色
                                    if (DataMemory.MainSystemSetting.IsRedAlarm)
                                        soundPath = @".\Sound\alarm.wav";
                                    break;
                                default:
                                    break;
                            }
                            // An empty path means the level is off or disabled, so no player is
                            // created this round.
                            if (soundPath != string.Empty)
                            {
                                using (SoundPlayer sp = new SoundPlayer(soundPath))
                                {
                                    sp.Play();
                                    sp.Dispose();
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        if (this.callBack != null)
                        {
                            this.callBack.KNLogsWrite(LogEnum.DebugError, this.callBack.GetExchangeTime(), this.callBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                        }
                    }
                    // The sleep also follows a failed round, so while a level stays enabled the
                    // sound is retried about every 2.5 seconds.
                    Thread.Sleep(2500);
                }
            }))
            {
                // A background thread does not keep the process alive after the main form closes.
                IsBackground = true
            }.Start();
        }

        /// <summary>
        /// 清理资源
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，则为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components container, which owns the timer, tray icon, alert
            // control and dock manager, before the base form disposes.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bar = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.dockManagerMain = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.notifyIconMain = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStripMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmLoginOut = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.timerMain = new System.Windows.Forms.Timer(this.components);
            this.AControl = new DevExpress.XtraBars.Alerter.AlertControl(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManagerMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            this.contextMenuStripMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // bar
            // 
            this.bar.AppearancesDocking.ActiveTab.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bar.AppearancesDocking.ActiveTab.ForeColor = System.Drawing.Color.Blue;
            this.bar.AppearancesDocking.ActiveTab.Options.UseFont = true;
            this.bar.AppearancesDocking.ActiveTab.Options.UseForeColor = true;
            this.bar.AppearancesDocking.FloatFormCaption.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bar.AppearancesDocking.FloatFormCaption.Options.UseBorderColor = true;
            this.bar.AppearancesDocking.FloatFormCaption.Options.UseFont = true;
            this.bar.AppearancesDocking.FloatFormCaptionActive.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bar.AppearancesDocking.FloatFormCaptionActive.Options.UseFont = true;
            this.bar.AppearancesDocking.HideContainer.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bar.AppearancesDocking.HideContainer.Options.UseFont = true;
            this.bar.AppearancesDocking.HidePanelButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bar.AppearancesDocking.HidePanelButton.Options.UseFont = true;
            this.bar.AppearancesDocking.HidePanelButtonActive.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bar.AppearancesDocking.HidePanelButtonActive.Options.UseFont = true;
            this.bar.AppearancesDocking.Panel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bar.AppearancesDocking.Panel.Options.UseBorderColor = true;
            this.bar.AppearancesDocking.Panel.Options.UseFont = true;
            this.bar.AppearancesDocking.PanelCaption.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bar.AppearancesDocking.PanelCaption.Options.UseFont = true;
            this.bar.AppearancesDocking.PanelCaptionActive.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bar.AppearancesDocking.PanelCaptionActive.Options.UseFont = true;
            this.bar.AppearancesDocking.Tabs.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bar.AppearancesDocking.Tabs.Options.UseBorderColor = true;
            this.bar.AppearancesDocking.Tabs.Options.UseFont = true;
            this.bar.AppearancesDocumentManager.View.BackColor = System.Drawing.Color.White;
            this.bar.AppearancesDocumentManager.View.Options.UseBackColor = true;
            this.bar.PropertiesBar.AllowLinkLighting = false;
            // 
            // dockManagerMain
            // 
            this.dockManagerMain.Controller = this.bar;
            this.dockManagerMain.Form = this;
            this.dockManagerMain.TopZIndexControls.AddRange(new string[] {
        "DevExpress.XtraBars.BarDockControl",
        "DevExpress.XtraBars.StandaloneBarDockControl",
        "System.Windows.Forms.StatusBar",
        "System.Windows.Forms.MenuStrip",
        "System.Windows.Forms.StatusStrip",
        "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
        "DevExpress.XtraBars.Ribbon.RibbonControl"});
            // 
            // ribbon
            // 
            this.ribbon.Controller = this.bar;
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 1;
            this.ribbon.Name = "ribbon";
            this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.MacOffice;
            this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            this.ribbon.ShowToolbarCustomizeItem = false;
            this.ribbon.Size = new System.Drawing.Size(1067, 27);
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            // 
            // notifyIconMain
            // 
            this.notifyIconMain.Tag = "MainForm";
            this.notifyIconMain.Text = "示例风控";
            this.notifyIconMain.Visible = true;
            // 
            // contextMenuStripMain
            // 
            this.contextMenuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator1,
            this.tsmLoginOut});
            this.contextMenuStripMain.Name = "contextMenuStripMain";
            this.contextMenuStripMain.Size = new System.Drawing.Size(173, 32);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(169, 6);
            // 
            // tsmLoginOut
            // 
            this.tsmLoginOut.Name = "tsmLoginOut";
            this.tsmLoginOut.Size = new System.Drawing.Size(172, 22);
            this.tsmLoginOut.Text = "退出示例风控系统";
            this.tsmLoginOut.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsmLoginOut.Click += new System.EventHandler(this.tsmLoginOut_Click);
            // 
            // menuStripMain
            // 
            this.menuStripMain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.menuStripMain.BackColor = System.Drawing.Color.Transparent;
            this.menuStripMain.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStripMain.Location = new System.Drawing.Point(20, 2);
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Size = new System.Drawing.Size(202, 24);
            this.menuStripMain.TabIndex = 2;
            this.menuStripMain.Text = "menuStrip1";
            // 
            // timerMain
            // 
            this.timerMain.Interval = 1000;
            this.timerMain.Tag = "MainForm";
            this.timerMain.Tick += new System.EventHandler(this.timerMain_Tick);
            // 
            // AControl
            // 
            this.AControl.AllowHotTrack = false;
            this.AControl.AppearanceHotTrackedText.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AControl.AppearanceHotTrackedText.Options.UseFont = true;
            this.AControl.AppearanceText.BackColor = System.Drawing.Color.Transparent;
            this.AControl.AppearanceText.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AControl.AppearanceText.ForeColor = System.Drawing.Color.Red;
            this.AControl.AppearanceText.Options.UseBackColor = true;
            this.AControl.AppearanceText.Options.UseFont = true;
            this.AControl.AppearanceText.Options.UseForeColor = true;
            this.AControl.AutoFormDelay = 10000;
            this.AControl.AutoHeight = true;
            this.AControl.FormMaxCount = 1;
            this.AControl.FormShowingEffect = DevExpress.XtraBars.Alerter.AlertFormShowingEffect.SlideHorizontal;
            this.AControl.ShowPinButton = false;
            this.AControl.FormClosing += new DevExpress.XtraBars.Alerter.AlertFormClosingEventHandler(this.AControl_FormClosing);
            // 
            // MainForm
            // 
            this.AllowFormGlass = DevExpress.Utils.DefaultBoolean.False;
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1067, 645);
            this.Controls.Add(this.menuStripMain);
            this.Controls.Add(this.ribbon);
            this.MainMenuStrip = this.menuStripMain;
            this.Name = "MainForm";
            this.Ribbon = this.ribbon;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManagerMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            this.contextMenuStripMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
