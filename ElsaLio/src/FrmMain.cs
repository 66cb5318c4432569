/*
 * A plug-in dialog that resets a sub-account's password through the host callback. The host calls
 * Initialize, which keeps the callback and subscribes this object to investor query responses.
 * PushData then fills Investors, and the Load handler binds those investors to the account picker
 * each time the dialog opens. The menu item opens the dialog modally and records the owner form.
 * Apply validates the input and sends the reset request, and the later ReqModifyUserRespType
 * message reports the outcome on that owner form's thread.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using LorsaTra;
using BralezaIPlugIn;
using BralezaIPlugIn.IFactory;
using LorsaTra.Trade;
using LorsaTra.Trade.KNMessage;

#endregion

namespace ElsaLio
{
    public partial class FrmMain : Form, IMenuStrip, IPlugIn
    {
        /// <summary>
        /// Set only when the menu item is clicked; PushData uses it to marshal the result message
        /// box onto the UI thread.
        /// </summary>
        private Form FRM_MAIN;
        /// <summary>
        /// Keyed by InvestorID and filled only by PushData, so a later response for the same ID
        /// replaces the earlier record.
        /// </summary>
        public Dictionary<string, CThostFtdcInvestorField> Investors = new Dictionary<string, CThostFtdcInvestorField>();
        /// <summary>
        /// Assigned with an "as" cast in Initialize, so it is null when the host's callback does
        /// not implement this interface.
        /// </summary>
        public IRestOperatorPasswordCallBack ICALLBACK;
        private ComponentResourceManager resources;

        public FrmMain()
        {
            resources = new ComponentResourceManager(typeof (Properties.Resources));
            InitializeComponent();
        }

        /// <summary>
        /// The picker's source is rebuilt from Investors on every load, mapping InvestorID to
        /// InvestorName, so investors that arrived after an earlier opening also appear. Any
        /// exception is logged through the callback rather than shown.
        /// </summary>
        private void FrmModifyUser_Load(object sender, EventArgs e)
        {
            try
            {
                var ddsource = new Dictionary<string, string>();
                foreach (var key in Investors.Keys)
                {
                    ddsource.Add(key, Investors[key].InvestorName);
                }
                cfcUsers.DataSource = ddsource;
            }
            catch (Exception ex)
            {
                if (ICALLBACK != null)
                    ICALLBACK.KNLogsWrite(LogEnum.ERROR, ICALLBACK.GetExchangeTime(),
                        ICALLBACK.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// The checks run in a fixed order. An empty account or blank new password returns
        /// silently. The old password must match the main account password, then new and confirm
        /// must match after Trim, so "abc " and "abc" count as equal. Only then is the request
        /// sent.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            try
            {
                if (cfcUsers.Value == "")
                {
                    return;
                }

                if (txtpassword.Text.Trim() == "")
                {
                    return;
                }
                if (txtoldpassword.Text.Trim() != ICALLBACK.GetMainAccountInfos().MainPassword)
                {
                    MessageBox.Show(resources.GetString("msg_validOldPassword"), resources.GetString("msg_FormTitle"),
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (txtpassword.Text.Trim() != txtvalidpassword.Text.Trim())
                {
                    MessageBox.Show(resources.GetString("msg_validconfirmPassword"), resources.GetString("msg_FormTitle"),
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // The returned value is only logged here; success or failure is reported later by
                // the ReqModifyUserRespType message in PushData.
                var reqResetSubAccountPassword = ICALLBACK.ReqResetSubAccountPassword(cfcUsers.Value, txtpassword.Text.Trim());
                ICALLBACK.KNLogsWrite(LogEnum.INFO, ICALLBACK.GetExchangeTime(), ICALLBACK.GetMainAccountInfos().MainAccount, "RestOperatorPassword：<UserID=" + cfcUsers.Value + "><ReqResetSubAccountPassword=" + reqResetSubAccountPassword + ">");
                txtpassword.Text = txtoldpassword.Text = txtvalidpassword.Text = "";
                // Setting DialogResult on a form shown with ShowDialog closes it, after the three
                // password boxes have been cleared.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                if (ICALLBACK != null)
                    ICALLBACK.KNLogsWrite(LogEnum.ERROR, ICALLBACK.GetExchangeTime(),
                        ICALLBACK.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            txtoldpassword.Text = txtpassword.Text = txtvalidpassword.Text = "";
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Key value 13 is Enter, so pressing Enter in the confirm box runs the same validation and
        /// request path as the Apply button.
        /// </summary>
        private void txtvalidpassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 13)
            {
                btnApply_Click(sender, new EventArgs());
            }
        }

        #region IMenuStrip 成员

        /// <summary>
        /// Each read builds a new 系统 item holding one new entry whose click handler opens this
        /// dialog.
        /// </summary>
        public ToolStripMenuItem toolStripMenuItem
        {
            get
            {
                var item = new ToolStripMenuItem();
                item.Text = "系统";
                var menuitem = new ToolStripMenuItem();
                menuitem.Text = "重置分帐户密码";
                menuitem.Click += _toolstripmenuitem_Click;
                // Add, not AddRange: under Mono an item laid out by AddRange keeps drawing on this
                // drop-down after the shell moves it into its own 系统 menu, and shows blank there.
                item.DropDownItems.Add(menuitem);
                return item;
            }
        }

        #endregion

        private void _toolstripmenuitem_Click(object sender, EventArgs e)
        {
            // Keeps the owner form for PushData's Invoke before blocking in the modal ShowDialog.
            FRM_MAIN = sender.GetOwnerFormByControl();
            ShowDialog();
        }

        #region IPlugIn 成员

        public string PlugInName
        {
            get { return "RestAccountPassword"; }
        }

        public string Version
        {
            get { return "2.3.0.0"; }
        }

        public string Description
        {
            get { return "重置分帐户密码"; }
        }

        /// <summary>
        /// The plug-in's main control is this form itself.
        /// </summary>
        public object MainControl
        {
            get { return this; }
        }

        public void Initialize()
        {
        }

        /// <summary>
        /// Stores the typed callback, then asks the host to push YZQueryInvestorRsp messages to
        /// this object so Investors is populated before the dialog opens.
        /// </summary>
        public void Initialize(ICallBackBase callback)
        {
            ICALLBACK = callback as IRestOperatorPasswordCallBack;
            callback.RequestSubscriptionData(KNApiEnumMsgType.YZQueryInvestorRsp, this);
        }

        public void UnInitialize()
        {
        }

        /// <summary>
        /// Lists the two message types that PushData handles; any other type falls through its
        /// switch untouched.
        /// </summary>
        public List<KNApiEnumMsgType> Subscription()
        {
            return new List<KNApiEnumMsgType>
            {
                KNApiEnumMsgType.ReqModifyUserRespType,
                KNApiEnumMsgType.YZQueryInvestorRsp

            };
        }

        /// <summary>
        /// Investor responses are upserted into Investors. Modify-user responses are expected as an
        /// object array where element 0 equal to "0" means success; otherwise element 1 holds the
        /// text shown in an error box. Exceptions are logged, not rethrown.
        /// </summary>
        public void PushData(KNApiEnumMsgType MsgID, object obj)
        {
            try
            {
                switch (MsgID)
                {
                    case KNApiEnumMsgType.YZQueryInvestorRsp:
                        var InvestorField = (CThostFtdcInvestorField)obj;
                        // The lock serialises updates to Investors between overlapping PushData
                        // calls.
                        lock (Investors)
                        {
                            if (Investors.ContainsKey(InvestorField.InvestorID))
                            {
                                Investors[InvestorField.InvestorID] = InvestorField;
                            }
                            else
                            {
                                Investors.Add(InvestorField.InvestorID, InvestorField);
                            }
                        }
                        break;
                    case KNApiEnumMsgType.ReqModifyUserRespType:
                        if (obj != null)
                        {
                            var objs = obj as object[];
                            // Control.Invoke runs the message box on the owner form's thread and
                            // does not return until that delegate finishes, so this call waits
                            // until the box is closed.
                            FRM_MAIN.Invoke(new Action(() =>
                            {
                                if (objs[0].ToString() == "0")
                                {
                                    MessageBox.Show(resources.GetString("msg_ModifyUserSuccess"), resources.GetString("msg_FormTitle"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    return;
                                }
                                MessageBox.Show(objs[1].ToString(), resources.GetString("msg_FormTitle"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }));
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                if (ICALLBACK != null)
                    ICALLBACK.KNLogsWrite(LogEnum.ERROR, ICALLBACK.GetExchangeTime(),
                        ICALLBACK.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        #endregion

        /// <summary>
        /// On close, the new-password boxes are emptied and the picker's value is reset through
        /// SetValue, so the next opening starts without a selected account.
        /// </summary>
        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            txtpassword.Text = txtvalidpassword.Text = "";
            cfcUsers.SetValue("", "", true);
        }

        private void FrmMain_MouseHover(object sender, EventArgs e)
        {
            cfcUsers.ExpandTv(false);
        }
    }
}
