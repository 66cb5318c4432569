/*
 * Adds a 系统 menu to the host with two entries: one shows this form as a modal dialog for changing
 * the risk-control operator's password, and the other opens FrmModifyUser for a sub-account. After
 * the host calls Initialize with its callback, PushData keeps RtnInvestor records in Investors and
 * handles RspModifyUserCallBack answers. btnApply_Click checks the fields, parks the new password
 * in newMainPassword and sends the request. An answer with code "0" then copies the parked value
 * into the main account info, and the result is shown through FRM_MAIN. Only the menu click
 * handlers set FRM_MAIN.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using BralezaIPlugIn;
using IFactory = BralezaIPlugIn.IFactory;
using LorsaTra;
using LorsaTra.Trade;
using LorsaTra.Module.Login;
using LorsaTra.Trade.KNMessage;
using System.Resources;
using System.ComponentModel;

namespace TaldaFen
{
    /// <summary>
    /// 动态库类
    /// </summary>
    public partial class FrmMain : Form, IMenuStrip, IPlugIn
    {
        /// <summary>
        /// Form that owns the menu item last clicked. PushData runs its message boxes on that
        /// form's thread through Invoke.
        /// </summary>
        private Form FRM_MAIN = null;

        /// <summary>
        /// ICallBack
        /// </summary>
        public IFactory.IModifyOperatorPasswordCallBack ICALLBACK;

        /// <summary>
        /// Looks up message and title texts by key from the project's Resources type.
        /// </summary>
        private ComponentResourceManager resources;

        /// <summary>
        /// The operator's new password while its change awaits the answer; null otherwise.
        /// </summary>
        private string newMainPassword = null;

        /// <summary>
        /// Sub-accounts keyed by InvestorID, filled from RtnInvestor pushes. PushData writes under
        /// a lock on the dictionary itself. FrmModifyUser gets this same instance, not a copy, so
        /// it sees every record added before it loads.
        /// </summary>
        public Dictionary<string, CThostFtdcInvestorField> Investors = new Dictionary<string, CThostFtdcInvestorField>();

        public FrmMain()
        {
            resources = new ComponentResourceManager(typeof(TaldaFen.Properties.Resources));
            InitializeComponent();
        }

        /// <summary>
        /// 主菜单
        /// </summary>
        public ToolStripMenuItem toolStripMenuItem
        {
            // Builds new items on every read, each with its own Click handler bound to this
            // instance, so repeated reads never share menu objects.
            get
            {
                ToolStripMenuItem 系统ToolStripMenuItem = new ToolStripMenuItem();
                //
                // 系统ToolStripMenuItem
                //
                系统ToolStripMenuItem.Text = "系统";

                ToolStripMenuItem 修改操作员密码ToolStripMenuItem = new ToolStripMenuItem();
                //
                // 修改操作员密码ToolStripMenuItem
                //
                修改操作员密码ToolStripMenuItem.Text = "修改风控员密码";
                修改操作员密码ToolStripMenuItem.Click += new System.EventHandler(this._toolstripmenuitem_Click);

                ToolStripMenuItem 修改分账户密码ToolStripMenuItem = new ToolStripMenuItem();
                //
                // 修改分账户密码ToolStripMenuItem
                //
                修改分账户密码ToolStripMenuItem.Text = "修改分账户密码";
                修改分账户密码ToolStripMenuItem.Click += new System.EventHandler(this._toolstripmenuitem_Click2);
                //
                // 系统ToolStripMenuItem
                //
                // Add, not AddRange: under Mono items laid out by AddRange keep drawing on this
                // drop-down after the shell moves them into another 系统 menu, and show blank there.
                系统ToolStripMenuItem.DropDownItems.Add(修改操作员密码ToolStripMenuItem);
                系统ToolStripMenuItem.DropDownItems.Add(修改分账户密码ToolStripMenuItem);

                return 系统ToolStripMenuItem;
            }
        }

        public string PlugInName
        {
            get { return "TaldaFen"; }
        }
        public string Version
        {
            get { return "2.3.0.0"; }
        }
        public string Description
        {
            get { return "TaldaFen"; }
        }
        /// <summary>
        /// The form itself is the plug-in's control, so the menu handlers show this same instance
        /// each time.
        /// </summary>
        public object MainControl
        {
            get { return this; }
        }

        public void Initialize()
        {

        }

        /// <summary>
        /// Asks the host for RtnInvestor data before keeping the callback. The cast leaves
        /// ICALLBACK null when the callback does not implement IModifyOperatorPasswordCallBack.
        /// </summary>
        public void Initialize(BralezaIPlugIn.ICallBackBase callback)
        {
            callback.RequestSubscriptionData(KNApiEnumMsgType.RtnInvestor, this);
            ICALLBACK =callback as IFactory.IModifyOperatorPasswordCallBack;
        }

        public void UnInitialize()
        {

        }

        /// <summary>
        /// Names the two message types that PushData's switch handles.
        /// </summary>
        public List<KNApiEnumMsgType> Subscription()
        {
            return new List<KNApiEnumMsgType>() { KNApiEnumMsgType.RtnInvestor, KNApiEnumMsgType.RspModifyUserCallBack };
        }

        /// <summary>
        /// Any exception, such as obj not having the expected type, is logged through ICALLBACK
        /// when it is set and otherwise dropped.
        /// </summary>
        public void PushData(KNApiEnumMsgType MsgID, object obj)
        {
            try
            {
                switch (MsgID)
                {
                    //分账户查询
                    case KNApiEnumMsgType.RtnInvestor:
                        {
                            // A direct cast, so a wrong payload throws here and goes to the catch
                            // below.
                            CThostFtdcInvestorField _field = (CThostFtdcInvestorField)obj;

                            lock (Investors)
                            {
                                // Insert or replace: two pushes for the same InvestorID, say
                                // "1001", leave one entry holding the second record.
                                if (Investors.ContainsKey(_field.InvestorID))
                                    Investors[_field.InvestorID] =_field;
                                else
                                    Investors.Add(_field.InvestorID, _field);
                            }
                        }
                        break;
                    case KNApiEnumMsgType.RspModifyUserCallBack:
                        if (obj != null)
                        {
                            // Read as a status code at index 0, where "0" means success, and a
                            // message at index 1 that is shown on failure.
                            object[] objs = obj as object[];

                            // The same answer comes for sub-account changes, which leave it null.
                            string password = newMainPassword;
                            // Cleared before the check, so the first answer after a request uses
                            // up the parked value.
                            newMainPassword = null;
                            // On success with a parked value, the stored MainPassword changes, so
                            // the next old-password check in btnApply_Click compares against the
                            // new one.
                            if (objs[0].ToString() == "0" && password != null)
                                ICALLBACK.GetMainAccountInfos().MainPassword = password;

                            // Invoke is synchronous and the message box is modal, so PushData does
                            // not return until the user closes the box.
                            FRM_MAIN.Invoke(new Action(() =>
                            {
                                switch (objs[0].ToString())
                                {
                                    case "0":
                                        MessageBox.Show(resources.GetString("msg_ModifyUserSuccess"), resources.GetString("msg_FormTitle"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        break;
                                    default:
                                        MessageBox.Show(objs[1].ToString(), resources.GetString("msg_FormTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        break;
                                }
                            }));
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                if (ICALLBACK != null)
                {
                    ICALLBACK.KNLogsWrite(LogEnum.ERROR, ICALLBACK.GetExchangeTime(), ICALLBACK.GetMainAccountInfos().MainAccount, string.Concat(ex.Message, "\r\n", ex.StackTrace));
                }
            }
        }

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnApply_Click(object sender, EventArgs e)
        {
            // The checks run in order and each stops without sending a request. Old password must
            // equal the stored MainPassword after trimming; an empty new password returns
            // silently; the new password must match its confirmation.
            try
            {
                if (txtoldpassword.Text.Trim() != ICALLBACK.GetMainAccountInfos().MainPassword)
                {
                    MessageBox.Show(resources.GetString("msg_vaildpassword"), resources.GetString("msg_FormTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (txtpassword.Text.Trim() == "")
                {
                    return;
                }
                if (txtpassword.Text.Trim() != txtvalidpassword.Text.Trim())
                {
                    MessageBox.Show(resources.GetString("msg_validconfirmPassword"), resources.GetString("msg_FormTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Parked before the request is sent, so the answer handled in PushData can find
                // it.
                newMainPassword = txtpassword.Text.Trim();
                // Uses the first AccountMonitor entry's Account. An empty list throws here, and
                // the catch logs it.
                int ret = ICALLBACK.ReqModifyOperatorPassword(ICALLBACK.GetMainAccountInfos().AccountMonitor[0].Account, ICALLBACK.GetMainAccountInfos().MainAccount, txtoldpassword.Text.Trim(), txtpassword.Text.Trim());

                // Both passwords are logged as fixed asterisks; only the accounts and the return
                // code appear.
                ICALLBACK.KNLogsWrite(LogEnum.OPERATION, ICALLBACK.GetExchangeTime(), ICALLBACK.GetMainAccountInfos().MainAccount, string.Concat("ModifyOperatorPassword：<Account=", ICALLBACK.GetMainAccountInfos().AccountMonitor[0].Account, "><MainAccount=", ICALLBACK.GetMainAccountInfos().MainAccount, "><OldPassword=", "******", "><Password=", "******", "><ReqModifyOperatorPassword=", ret, ">"));

                // A zero return shows the success message and closes the dialog. Whether
                // MainPassword actually changes is decided later by the RspModifyUserCallBack
                // answer.
                if (ret == 0)
                {
                    MessageBox.Show(resources.GetString("msg_ModifySuccess"), resources.GetString("msg_FormTitle"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // Cleared on a nonzero return so that a later answer cannot apply a password
                    // whose request failed.
                    newMainPassword = null;
                    MessageBox.Show(resources.GetString("msg_ModifyNoSuccess"), resources.GetString("msg_FormTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                txtoldpassword.Text = txtpassword.Text = txtvalidpassword.Text = "";
                // Setting DialogResult closes the modal dialog opened by ShowDialog.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                if (ICALLBACK != null)
                {
                    ICALLBACK.KNLogsWrite(LogEnum.ERROR, ICALLBACK.GetExchangeTime(), ICALLBACK.GetMainAccountInfos().MainAccount, string.Concat(ex.Message, "\r\n", ex.StackTrace));
                }
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            txtoldpassword.Text = txtpassword.Text = txtvalidpassword.Text = "";
            // Closes the modal dialog without a request; FrmMain_FormClosed clears the fields
            // again.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 按键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtvalidpassword_KeyDown(object sender, KeyEventArgs e)
        {
            // Key value 13 is Enter, so pressing Enter in the confirmation box runs the same
            // checks and request as the button.
            if (e.KeyValue == 13)
                this.btnApply_Click(sender, new EventArgs());
        }


        /// <summary>
        /// 菜单选项事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _toolstripmenuitem_Click(object sender, EventArgs e)
        {
           
            // Records the owner form before showing the dialog. A form closed after ShowDialog is
            // hidden, not disposed, which lets this instance be shown again.
            FRM_MAIN = ControlsHelper.GetOwnerFormByControl(sender);
           
            this.ShowDialog();
        }

        /// <summary>
        /// 菜单选项事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _toolstripmenuitem_Click2(object sender, EventArgs e)
        {
            FRM_MAIN = ControlsHelper.GetOwnerFormByControl(sender);

            // A new dialog each time, sharing this plug-in's callback and its Investors
            // dictionary.
            FrmModifyUser _FRM = new FrmModifyUser();
            _FRM.ICALLBACK = ICALLBACK;
            _FRM.Investors = Investors;
            _FRM.ShowDialog();
        }

        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on every close, including the title-bar close button, so no password text stays
            // in the reused form.
            txtoldpassword.Text = txtpassword.Text = txtvalidpassword.Text = "";
        }
    }
}
