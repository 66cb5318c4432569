/*
 * Dialog for changing a sub-account password. FrmMain creates it, sets ICALLBACK and Investors,
 * then shows it modally. On load, the combo is filled with each investor ID and its name.
 * btnApply_Click checks that the chosen account is one of the main account's AccountMonitor
 * entries and that the new password matches its confirmation. It then sends ReqUserPasswordUpdate,
 * logs the call and closes without waiting for an answer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BralezaIPlugIn;
using IFactory = BralezaIPlugIn.IFactory;
using LorsaTra;
using LorsaTra.Module.Login;
using LorsaTra.Trade;
using System.Resources;
using System.ComponentModel;

namespace TaldaFen
{
    public partial class FrmModifyUser : Form
    {
        /// <summary>
        /// Must be set before the form loads, because Load enumerates it.
        /// </summary>
        public Dictionary<string, CThostFtdcInvestorField> Investors;
        public IFactory.IModifyOperatorPasswordCallBack ICALLBACK;

        private ComponentResourceManager resources;

        public FrmModifyUser()
        {
            resources = new ComponentResourceManager(typeof(TaldaFen.Properties.Resources));
            InitializeComponent();
        }
        private void FrmModifyUser_Load(object sender, EventArgs e)
        {

            // Maps InvestorID to InvestorName for the combo. The keys come from a dictionary, so
            // Add never sees a duplicate.
            Dictionary<string, string> dic = new Dictionary<string, string>();

            foreach (string key in Investors.Keys)
            {
                dic.Add(key, Investors[key].InvestorName);
            }

            cfcUsers.DataSource = dic;

            
        }
        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnApply_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty selection returns with no message.
                if (cfcUsers.Value == "")
                {
                    return;
                }

                // The ID must appear among the main account's AccountMonitor entries; being listed
                // in Investors is not enough.
                Monitor userinfo = ICALLBACK.GetMainAccountInfos().AccountMonitor.Find(s => { return s.Account == cfcUsers.Value; });

                if (userinfo == null)
                {
                    MessageBox.Show(resources.GetString("msg_vaildNotAccount"), resources.GetString("msg_FormTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The old password is not checked here; it is passed as typed, after trimming, to
                // the request.
                if (txtpassword.Text.Trim() == "")
                {
                    return;
                }
                if (txtpassword.Text.Trim() != txtvalidpassword.Text.Trim())
                {
                    MessageBox.Show(resources.GetString("msg_validconfirmPassword"), resources.GetString("msg_FormTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The return code is only logged: the dialog closes and shows no message whatever
                // ret holds.
                int ret = ICALLBACK.ReqUserPasswordUpdate(cfcUsers.Value, txtoldpassword.Text.Trim(), txtpassword.Text.Trim());

                ICALLBACK.KNLogsWrite(LogEnum.OPERATION, ICALLBACK.GetExchangeTime(), ICALLBACK.GetMainAccountInfos().MainAccount, string.Concat("ModifyOperatorPassword：<UserID=", cfcUsers.Value, "><OldPassword=", "******", "><NewPasswprd=", "******", "><ReqUserPasswordUpdate=", ret, ">"));


                // Only the new-password boxes are cleared here; FrmModifyUser_FormClosed clears
                // all three.
                txtpassword.Text = txtvalidpassword.Text = "";
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                ICALLBACK.KNLogsWrite(LogEnum.ERROR, ICALLBACK.GetExchangeTime(), ICALLBACK.GetMainAccountInfos().MainAccount, string.Concat(ex.Message, "\r\n", ex.StackTrace));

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
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 按键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtvalidpassword_KeyDown(object sender, KeyEventArgs e)
        {
            // Key value 13 is Enter, which runs the apply checks and request.
            if (e.KeyValue == 13)
                this.btnApply_Click(sender, new EventArgs());
        }

        private void FrmModifyUser_FormClosed(object sender, FormClosedEventArgs e)
        {
            txtoldpassword.Text = txtpassword.Text = txtvalidpassword.Text = "";
            // Also resets the combo's selection, along with the password boxes, on every close.
            cfcUsers.SetValue("", "", true);
        }

        private void FrmModifyUser_MouseHover(object sender, EventArgs e)
        {
            cfcUsers.ExpandTv(false);
        }
    }
}
