/*
 * Shows a dialog for giving investor accounts nicknames and keeps those nicknames in an XML file
 * whose path comes from the resources. The host calls Subscription, which adds the three table
 * columns that every later step reads by index. It then calls Initialize with a callback, which
 * subscribes to investor info, loads or creates the file and pushes the nickname set to the host.
 * PushData fills account rows as investor records arrive. The menu item opens the form modally:
 * Load merges stored nicknames into the rows, and Apply writes edits back to the alias list, the
 * host and the file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using LorsaTra;
using LorsaTra.Module.Config;
using LorsaTra.Trade;
using LorsaTra.Trade.KNMessage;
using BralezaIPlugIn;
using BralezaIPlugIn.IFactory;
namespace QuataDex
{
    public class FrmMain : Form, IMenuStrip, IPlugIn
    {
        /// <summary>
        /// Host callback, set in Initialize(ICallBackBase) and then used for subscribing, pushing
        /// nickname data and logging errors.
        /// </summary>
        private IModuleNickNameCallBack ICALLBACK = null;
        /// <summary>
        /// Working nickname set: replaced by the file's contents in Initialize and Load, changed in
        /// place by Apply, then serialized back.
        /// </summary>
        private ModuleNickName _moduleNickName = new ModuleNickName();
        /// <summary>
        /// Grid source: column 0 is the investor ID, column 1 the investor name, column 2 the
        /// nickname; columns come from Subscription, rows from PushData.
        /// </summary>
        private DataTable dtData = new DataTable();
        private System.ComponentModel.ComponentResourceManager resources;
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton sbtnApply;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        public FrmMain()
        {
            InitializeComponent();
            // Reads the nickname file path and the column captions from the project resources by
            // key.
            this.resources = new System.ComponentModel.ComponentResourceManager(typeof(global::QuataDex.Properties.Resources));
            // Row, header, footer and focused-row appearances all get a font from the same getFont
            // arguments.
            this
                .gridView1
                .Appearance
                .Row
                .Font
                = FuncHelper.getFont("微软雅黑", "9", "9", "False", "False", "False", "False"); 
            this
                .gridView1
                .Appearance
                .HeaderPanel.Font = FuncHelper.getFont("微软雅黑", "9", "9", "False", "False", "False", "False"); 
            this
                .gridView1
                .Appearance
                .FooterPanel.Font = FuncHelper.getFont("微软雅黑", "9", "9", "False", "False", "False", "False"); 
            this
                .gridView1
                .Appearance
                .FocusedRow.Font = FuncHelper.getFont("微软雅黑", "9", "9", "False", "False", "False", "False");
        }

        #region IMenuStrip成员

        /// <summary>
        /// Each get builds a new parent item holding one child item, whose click opens this form as
        /// a modal dialog.
        /// </summary>
        public ToolStripMenuItem toolStripMenuItem
        {
            get
            {
                ToolStripMenuItem tMenu_CarculatePage;
                tMenu_CarculatePage = new ToolStripMenuItem();
                tMenu_CarculatePage.Text = "设置";
                ToolStripMenuItem tMenu_ConfigPage;
                tMenu_ConfigPage = new ToolStripMenuItem();
                tMenu_ConfigPage.Text = "别名设置";
                tMenu_ConfigPage.Click += new EventHandler(_toolstripmenuitem_Click);
                tMenu_CarculatePage.DropDownItems.Add(tMenu_ConfigPage);
                return tMenu_CarculatePage;
            }
        }

        private void _toolstripmenuitem_Click(object sender, EventArgs e)
        {
            // Blocks until Apply or Cancel sets DialogResult, which closes the modal form.
            this.ShowDialog();
        }
        #endregion
        #region IPlugIn成员
        public string PlugInName
        {
            get { return "QuataDex"; }
        }

        public string Version
        {
            get { return "2.3.0.0"; }
        }

        public string Description
        {
            get { return "QuataDex"; }
        }

        public object MainControl
        {
            get { return this; }
        }

        /// <summary>
        /// Does nothing; all setup happens in the overload that takes a callback.
        /// </summary>
        public void Initialize()
        {

        }

        public void Initialize(ICallBackBase callback)
        {
            ICALLBACK = callback as IModuleNickNameCallBack;
            // Registers this plug-in as the receiver of investor-info messages, which arrive
            // through PushData.
            ICALLBACK.RequestSubscriptionData(KNApiEnumMsgType.Trades_TradesBase_InvestorInfo, this);
            try
            {
           
                // If the file exists, its contents replace the in-memory set; otherwise the empty
                // default set is written so the file exists for Load and Apply.
                if (File.Exists(this.resources.GetString("Path_ModuleNickPath")))
                {
                    this._moduleNickName =
                        XmlHelper.XmlDeserializeFromFile<ModuleNickName>(this.resources.GetString("Path_ModuleNickPath"));
                }
                else
                {
                    XmlHelper.XmlSerializeToFile(this._moduleNickName, this.resources.GetString("Path_ModuleNickPath"));
                }
                // Gives the host the current nickname set.
                ICALLBACK.UpdateNickNameData(this._moduleNickName);
            }
            catch (Exception ex)
            {
                // Logging goes through the callback, so it is skipped when the callback is null.
                if (ICALLBACK != null)
                    ICALLBACK.KNLogsWrite(LogEnum.LogError, ICALLBACK.GetExchangeTime(), ICALLBACK.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        public void UnInitialize()
        {

        }


        public List<KNApiEnumMsgType> Subscription()
        {
            // Column order matters because the rest of the class reads cells by index, not by
            // caption.
            dtData.Columns.Add(resources.GetString("dt_columns_account"), typeof(string));
            dtData.Columns.Add(resources.GetString("dt_columns_accountName"), typeof(string));
            dtData.Columns.Add(resources.GetString("dt_columns_nickname"), typeof(string));
            return new List<KNApiEnumMsgType>()
            {
                KNApiEnumMsgType.Trades_TradesBase_InvestorInfo
            };
        }

        /// <summary>
        /// Adds or updates a row keyed by investor ID. If ID "A1" arrives first with name "X" and
        /// then with "Y", one row remains, its name becomes "Y" and its nickname is left as it was.
        /// </summary>
        public void PushData(KNApiEnumMsgType MsgID, object obj)
        {
            try
            {
                switch (MsgID)
                {
                    case KNApiEnumMsgType.Trades_TradesBase_InvestorInfo:
                        if (obj != null && obj is CThostFtdcInvestorField)
                        {
                            CThostFtdcInvestorField investorField = (CThostFtdcInvestorField)obj;
                            bool bExist = false;
                            for (int i = 0; i < dtData.Rows.Count; i++)
                            {
                                if (dtData.Rows[i][0].ToString() == investorField.InvestorID)
                                {
                                    dtData.Rows[i][1] = investorField.InvestorName;
                                    bExist = true;
                                    break;
                                }
                            }
                            if (!bExist)
                            {
                                // New rows start with an empty nickname; Load fills in stored
                                // ones.
                                dtData.Rows.Add(investorField.InvestorID, investorField.InvestorName, "");
                            }
                        }
                        break;
                }


            }
            catch (Exception ex)
            {
                if (ICALLBACK != null)
                    ICALLBACK.KNLogsWrite(LogEnum.LogError, ICALLBACK.GetExchangeTime(), ICALLBACK.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }
        #endregion

        private void sbtnApply_Click(object sender, EventArgs e)
        {
            try
            {
                // Copies the grid's data into a separate table, so the loop below reads the values
                // currently shown, including nickname edits.
                DataView view = this.gridView1.DataSource as DataView;
                DataTable dt = view.ToTable();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    bool bExist = false;
                    // No break here, so every alias entry with the same account gets the new
                    // nickname.
                    for (int k = 0; k < this._moduleNickName.Alias.Count; k++)
                    {
                        if (this._moduleNickName.Alias[k].MainAccount == dt.Rows[i][0].ToString())
                        {
                            this._moduleNickName.Alias[k].AccountNickName = dt.Rows[i][2].ToString();
                            bExist = true;
                        }
                    }
                    if (this._moduleNickName.Alias.FindAll(s=>s.MainAccount==dt.Rows[i][0].ToString()&&s.AccountNickName==dt.Rows[i][2].ToString()).Count > 0)
                    {
                        bExist = true;
                    }
                    // A row with no alias entry is appended, even when its nickname is empty.
                    // Example: account "B2" with nickname "" and no alias yields a new entry
                    // ("B2", "").
                    if (!bExist)
                    {
                        var da = new INickName
                        {
                            MainAccount = dt.Rows[i][0].ToString(),
                            AccountNickName = dt.Rows[i][2].ToString()
                        };
                        this._moduleNickName.Alias.Add(da);
                    }
                }
                // The host is updated before the file is written, so a failed write still leaves
                // the host with the new names.
                ICALLBACK.UpdateNickNameData(this._moduleNickName);
                XmlHelper.XmlSerializeToFile(this._moduleNickName, this.resources.GetString("Path_ModuleNickPath"));
            }
            catch (Exception ex)
            {
                ICALLBACK.KNLogsWrite(LogEnum.LogError, ICALLBACK.GetExchangeTime(), ICALLBACK.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
            // Runs even after an exception, so the dialog closes with OK either way.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void sbtnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            try
            {
                // Reloads from the file, so changes not written by Apply are replaced by the saved
                // set.
                if (File.Exists(this.resources.GetString("Path_ModuleNickPath")))
                {
                    this._moduleNickName =
                        XmlHelper.XmlDeserializeFromFile<ModuleNickName>(this.resources.GetString("Path_ModuleNickPath"));
                }
                else
                {
                    XmlHelper.XmlSerializeToFile(this._moduleNickName, this.resources.GetString("Path_ModuleNickPath"));
                }
                ICALLBACK.UpdateNickNameData(this._moduleNickName);
                if (dtData.Rows.Count > 0)
                {
                    // When several aliases share an account, the one later in the list sets the
                    // nickname.
                    foreach (var item in _moduleNickName.Alias)
                    {
                        for (int i = 0; i < dtData.Rows.Count; i++)
                        {
                            if (dtData.Rows[i][0].ToString() == item.MainAccount)
                            {
                                dtData.Rows[i][2] = item.AccountNickName;
                            }
                        }
                    }
                }
                // Binding happens after the merge, so the grid opens with stored nicknames already
                // in place.
                this.gridControl1.DataSource = this.dtData;
                // ID and name are read-only, so only the nickname column can be edited.
                this.gridView1.Columns[0].OptionsColumn.AllowEdit = false;
                this.gridView1.Columns[1].OptionsColumn.AllowEdit = false;
            }
            catch (Exception ex)
            {
                ICALLBACK.KNLogsWrite(LogEnum.LogError, ICALLBACK.GetExchangeTime(), ICALLBACK.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Disposes designer components when disposing, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a fixed, topmost, centred dialog with the grid above the Apply and Cancel
        /// buttons and wires their click handlers and the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.sbtnApply = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // sbtnApply
            // 
            this.sbtnApply.Location = new System.Drawing.Point(181, 324);
            this.sbtnApply.Name = "sbtnApply";
            this.sbtnApply.Size = new System.Drawing.Size(100, 30);
            this.sbtnApply.TabIndex = 0;
            this.sbtnApply.Text = "确定";
            this.sbtnApply.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.sbtnApply.Click += new System.EventHandler(this.sbtnApply_Click);
            // 
            // sbtnCancel
            // 
            this.sbtnCancel.Location = new System.Drawing.Point(307, 324);
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Size = new System.Drawing.Size(100, 30);
            this.sbtnCancel.TabIndex = 0;
            this.sbtnCancel.Text = "取消";
            this.sbtnCancel.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.sbtnCancel.Click += new System.EventHandler(this.sbtnCancel_Click);
            // 
            // gridControl1
            // 
            this.gridControl1.Location = new System.Drawing.Point(12, 12);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(410, 302);
            this.gridControl1.TabIndex = 1;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 362);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.sbtnCancel);
            this.Controls.Add(this.sbtnApply);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMain";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "别名设置";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FrmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
