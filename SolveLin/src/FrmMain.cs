/*
 * A plug-in form that locks the host application and unlocks it when the operator types the main
 * account password. Locking starts either from a "System > Lock system" menu item the plug-in
 * supplies or from a DOLOCATE message pushed by the host. Both paths set isLockSystem and hand
 * notifyicon_Click to the host's lock callback. Initialize(ICallBackBase) must run first, since
 * locking, logging and the password check all go through that callback. A click on the notify icon
 * shows this form as a modal prompt; on OK the locked form's timer restarts, the icon handler is
 * detached and the window is restored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using BralezaIPlugIn;
using BralezaIPlugIn.IFactory;
using LorsaTra;
using LorsaTra.Trade;
using LorsaTra.Trade.KNMessage;
using SolveLin.Properties;

namespace SolveLin
{
    public partial class FrmMain : Form,IMenuStrip,IPlugIn
    {
        /// <summary>
        /// True from the moment a lock is requested until a successful unlock; while true, further
        /// DOLOCATE messages are ignored so a second lock is not stacked.
        /// </summary>
        private bool isLockSystem = false;
        /// <summary>
        /// Reads strings from the project's Resources type, used here for the wrong-password
        /// message.
        /// </summary>
        private System.ComponentModel.ComponentResourceManager resources = null;
        /// <summary>
        /// The host window being locked; set from the menu item's owner form, then overwritten from
        /// the notify icon's Tag on each icon click.
        /// </summary>
        private Form FRM_MAIN = null;
        /// <summary>
        /// Null until Initialize(callback) runs, and stays null if the callback does not implement
        /// ILockSystemCallBack.
        /// </summary>
        private ILockSystemCallBack ICALLBACK=null;
        public FrmMain()
        {
            resources = new System.ComponentModel.ComponentResourceManager(typeof(Resources));
            InitializeComponent();
        }
        #region IMenuStrip Members

        /// <summary>
        /// A new menu tree is built on every get, so each read returns distinct items, each with
        /// its own Click subscription.
        /// </summary>
        public ToolStripMenuItem toolStripMenuItem
        {
            get
            {
                ToolStripMenuItem menuitem = new ToolStripMenuItem();
                menuitem.Text = "系统";
                ToolStripMenuItem childitem = new ToolStripMenuItem();
                childitem.Text = "锁定系统";
                childitem.Click += new EventHandler(_toolstripmenuitem_Click);
                menuitem.DropDownItems.Add(childitem);
                return menuitem;
            }
        }
        #endregion

        #region IPlugIn Members

        public string PlugInName
        {
            get { return "LocKSystem"; }
        }

        public string Version
        {
            get { return "2.3.0.0"; }
        }

        public string Description
        {
            get { return "locaksystem"; }
        }

        public object MainControl
        {
            get { return this; }
        }

        public void Initialize()
        {
            
        }


        public void Initialize(ICallBackBase callback)
        {
            // The as cast yields null for other callback types instead of throwing.
            this.ICALLBACK = callback as ILockSystemCallBack;
        }


        public void UnInitialize()
        {
            
        }

        /// <summary>
        /// Only DOLOCATE is requested, matching the single case PushData handles.
        /// </summary>
        public List<KNApiEnumMsgType> Subscription()
        {
            List<KNApiEnumMsgType> list = new List<KNApiEnumMsgType>();
            list.Add(KNApiEnumMsgType.DOLOCATE);
            return list;
        }

        public void PushData(KNApiEnumMsgType MsgID, object obj)
        {
            try
            {
                switch (MsgID)
                {
                    case KNApiEnumMsgType.DOLOCATE:
                        // The payload must be a Form; any other object is ignored.
                        if (obj != null && !this.isLockSystem)
                        {
                            Form frm = obj as Form;
                            if (frm != null)
                            {
                                this.LockForm(frm);
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged through the host rather than rethrown; with no callback
                // they are dropped.
                if (ICALLBACK != null)
                {
                    ICALLBACK.KNLogsWrite(LogEnum.Faild, ICALLBACK.GetExchangeTime(), ICALLBACK.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                }
            }
        }

        #endregion
        private void LockForm(Form frm)
        {
            isLockSystem = true;
            // Locking consists of setting the flag and passing notifyicon_Click to the host
            // callback; that handler later reads the locked form from the clicking NotifyIcon's
            // Tag.
            this.ICALLBACK.LockSystemCallBack(this.notifyicon_Click);
        }
        private void _toolstripmenuitem_Click(object sender, EventArgs e)
        {
            // The form that owns the clicked menu item becomes the form to lock.
            Form frm = ControlsHelper.GetOwnerFormByControl(sender);
            this.FRM_MAIN = frm;
            this.LockForm(FRM_MAIN);
        }
        private void notifyicon_Click(object sender, EventArgs e)
        {
            try
            {
                NotifyIcon notifyicon = sender as NotifyIcon;
                this.FRM_MAIN = notifyicon.Tag as Form;
                if (notifyicon != null)
                {
                    // If the locked window is already visible, the click only turns a minimized
                    // window into a maximized one and asks for no password.
                    if (FRM_MAIN != null && FRM_MAIN.Visible)
                    {
                        if (FRM_MAIN.WindowState == FormWindowState.Minimized)
                        {
                            FRM_MAIN.WindowState = FormWindowState.Maximized;
                        }
                        return;
                    }
                    // Once this form has a handle, it is shown non-modally instead of opening a
                    // second modal dialog.
                    if (this.IsHandleCreated)
                    {
                        this.Show();
                        return;
                    }
                    else
                    {
                        // Blocks until btnUnlock_Click sets DialogResult to OK; closing the dialog
                        // any other way clears the password box.
                        DialogResult result = this.ShowDialog();
                        if (result == System.Windows.Forms.DialogResult.OK)
                        {
                            Timer timer = ControlsHelper.GetTimerLockByForm(FRM_MAIN);
                            if (timer != null)
                            {
                                timer.Start();
                            }
                            // Detaching stops further icon clicks from reopening the unlock prompt
                            // after a successful unlock.
                            notifyicon.Click -= this.notifyicon_Click;
                            notifyicon.BalloonTipText = FRM_MAIN.Text;
                            FRM_MAIN.Show();
                            FRM_MAIN.Activate();
                            FRM_MAIN.WindowState = FormWindowState.Normal;
                            isLockSystem = false;
                        }
                        else
                        {
                            txtpassword.Text = "";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (ICALLBACK != null)
                {
                    ICALLBACK.KNLogsWrite(LogEnum.Faild, ICALLBACK.GetExchangeTime(), ICALLBACK.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                }
            }
        }
        private void btnUnlock_Click(object sender, EventArgs e)
        {
            // The input is trimmed but the stored password is not, so " abc " matches a stored
            // "abc".
            if (txtpassword.Text.Trim() == ICALLBACK.GetMainAccountInfos().MainPassword)
            {
                txtpassword.Text = "";
                // Setting DialogResult closes the modal dialog and returns OK to ShowDialog.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            else
            {
                MessageBox.Show(resources.GetString("msg_vaildpassword"), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }



        private void txtpassword_KeyDown(object sender, KeyEventArgs e)
        {
            // Key value 13 is Enter, so pressing Enter in the box runs the same check as the
            // button.
            if (e.KeyValue == 13)
            {
                btnUnlock_Click(sender, new EventArgs());
            }
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            txtpassword.Focus();
        }


    }
}
