/*
 * A dialog for applying three volume limits to every pairing of selected sub-accounts and
 * products. On load, BindViewSource fills an account grid and a product grid from the Investors
 * and Instruments dictionaries. On confirm, the checked rows are collected and the three text
 * boxes are parsed and checked. One ReqSetProductVolumeLimitRight request is then sent through the
 * callback for each account-product pair, and each request is logged with its result. Any
 * validation failure shows a message and returns before any request is sent.
 */
namespace ZalnoVan
{
   using System.Collections.Generic;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using System.Data;
using BralezaIPlugIn.IFactory;
using LorsaTra;
using LorsaTra.Trade;
using System.Windows.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;

    public class AddsProductVolumeLimit : Form
    {
        /// <summary>
        /// The host callback. It sends the limit requests, writes the logs and supplies the
        /// exchange time and main account used in log entries.
        /// </summary>
        private IModuleRightCallBack CallBack;
        /// <summary>
        /// The grid rows are built from these keys and values. BindViewSource locks on this
        /// dictionary instance while enumerating it.
        /// </summary>
        public Dictionary<string, CThostFtdcInvestorField> Investors;
        /// <summary>
        /// Only each entry's ProductID is used, to build the distinct product list.
        /// </summary>
        public Dictionary<string, CThostFtdcInstrumentField> Instruments;
        private IContainer components;
        private Button btnCancel;
        private Button btnConfirm;
        private GroupBox groupBox4;
        private CheckBox checkbProhibitTime;
        private Label lblpositionNetVolume;
        private Label lblpositionTotalVolume;
        private Label lblonceOpenVolume;
        private TextBox txtpositionNetVolume;
        private TextBox txtpositionTotalVolume;
        private TextBox txtonceOpenVolume;
        private GroupBox groupBox3;
        private GridControl gcMain;
        private GridView gvMain;
        private GroupBox groupBox1;
        private GridControl gcMainProduct;
        private GridView gvMainProduct;
        private Panel panel1;
        /// <summary>
        /// Filled from the checked account rows on each confirm. After OK it holds the accounts
        /// that were last chosen.
        /// </summary>
        public List<string> listUsers = new List<string>();
        /// <summary>
        /// Filled from the checked product rows on each confirm, after the account list passes its
        /// check.
        /// </summary>
        public List<string> listProducts = new List<string>();

        /// <summary>
        /// Only stores references here. The grids are populated later, when the Load event runs
        /// BindViewSource.
        /// </summary>
        public AddsProductVolumeLimit(IModuleRightCallBack _callBack, Dictionary<string, CThostFtdcInvestorField> _investors, Dictionary<string, CThostFtdcInstrumentField> _instruments)
        {
            InitializeComponent();
            Investors = _investors;
            Instruments = _instruments;
            CallBack = _callBack;
        }

        private void ProductVolumeLimit_Load(object sender, EventArgs e)
        {
            BindViewSource();
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            try
            {
                // Cleared first so that a retry after a failed validation does not add the same
                // accounts again.
                listUsers.Clear();
                for (int i = 0; i < gvMain.RowCount; i++)
                {
                    // The Checked cell comes from a bool column that starts as false, so unticked
                    // rows are skipped.
                    if (Convert.ToBoolean(gvMain.GetRowCellValue(i, "Checked")))
                    {
                        listUsers.Add(gvMain.GetRowCellValue(i, "AccountID").ToString());
                    }
                }
                // The checks run in order: accounts, then products, then the three numbers. The
                // first failure stops the method with nothing sent.
                if (listUsers.Count == 0)
                {
                    MessageBox.Show("请设置分账户！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                listProducts.Clear();
                for (int j = 0; j < gvMainProduct.RowCount; j++)
                {
                    if (Convert.ToBoolean(gvMainProduct.GetRowCellValue(j, "Checked")))
                    {
                        listProducts.Add(gvMainProduct.GetRowCellValue(j, "Product").ToString());
                    }
                }
                if (listProducts.Count == 0)
                {
                    MessageBox.Show("请设置品种代码！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                int positionNetVolume = 0;
                int positionTotalVolume = 0;
                int onceOpenVolume = 0;
                // The text is trimmed before parsing, so " 5 " gives 5. Empty or non-numeric text
                // fails, while 0 is accepted.
                if (!int.TryParse(txtpositionNetVolume.Text.Trim(), out positionNetVolume))
                {
                    MessageBox.Show("净持仓数量限制输入有误！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if (positionNetVolume < 0)
                {
                    MessageBox.Show("净持仓数量限制数值必须大于等于0！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (!int.TryParse(txtpositionTotalVolume.Text.Trim(), out positionTotalVolume))
                {
                    MessageBox.Show("总持仓数量限制输入有误！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if (positionTotalVolume < 0)
                {
                    MessageBox.Show("总持仓数量限制数值必须大于等于0！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (!int.TryParse(txtonceOpenVolume.Text.Trim(), out onceOpenVolume))
                {
                    MessageBox.Show("单次开仓最大手数限制输入有误！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if (onceOpenVolume < 0)
                {
                    MessageBox.Show("单次开仓最大手数限制数值必须大于等于0！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // The permanent-effect checkbox is sent as the character '1' when checked and '0'
                // when not.
                char isPermanent = checkbProhibitTime.Checked ? '1' : '0';
                StringBuilder sb = new StringBuilder();
                // This is a cross product of the two lists. For example, 2 accounts and 3 products
                // give 6 requests, and each one is logged with its numeric result.
                listUsers.ForEach(s =>
                {
                    listProducts.ForEach(p =>
                    {
                        int result = CallBack.ReqSetProductVolumeLimitRight(s, p, positionNetVolume, positionTotalVolume, onceOpenVolume, isPermanent);
                        CallBack.KNLogsWrite(LogEnum.Info, CallBack.GetExchangeTime(), s, string.Concat(new object[]
                        {
                            "ProductRight:<Type=Add><Product=", p,
                            "><positionNetVolume=", positionNetVolume,
                            "><positionTotalVolume=", positionTotalVolume,
                            "><onceOpenVolume=", onceOpenVolume,
                            "><isPermanent=", isPermanent,
                            "><ReqSetProductVolumeLimitRight=", result, ">"
                        }));
                        if (result != 0)
                        {
                            // A result of -100 is collected rather than shown at once. The return
                            // only leaves this lambda call, so the loop carries on with the next
                            // product.
                            if (result == -100)
                            {
                                sb.AppendFormat("操作失败，{0} {1} 账户已断开!\n\r", s, p);
                                return;
                            }
                            // Any other non-zero result shows its own dialog per failing pair, and
                            // the loop still continues.
                            MessageBox.Show("设置品种数量权限失败!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    });
                });
                // All collected disconnect messages are shown together in one dialog after every
                // pair has been tried.
                if (sb.Length > 0)
                {
                    MessageBox.Show(sb.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                // This is reached even when some requests returned non-zero, so the dialog closes
                // with OK despite partial failures.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // An exception skips setting DialogResult, so the form stays open. The error is
                // logged under the main account.
                CallBack.KNLogsWrite(LogEnum.Error, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Builds two DataTables and binds them. The column setup that follows each binding relies
        /// on the grid having created its columns from the table when DataSource is assigned.
        /// </summary>
        public void BindViewSource()
        {
            try
            {
                DataTable accountTable = new DataTable();
                accountTable.Columns.Add("Checked", typeof(bool));
                accountTable.Columns.Add("AccountID", typeof(string));
                accountTable.Columns.Add("AccountName", typeof(string));
                lock (Investors)
                {
                    foreach (string key in Investors.Keys)
                    {
                        // Each row starts unchecked, and its AccountID is the dictionary key.
                        accountTable.Rows.Add(new object[] { false, key, Investors[key].InvestorName });
                    }
                }
                gcMain.DataSource = accountTable;
                gvMain.Columns["Checked"].Caption = "选择";
                gvMain.Columns["Checked"].OptionsColumn.AllowEdit = true;
                gvMain.Columns["Checked"].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                gvMain.Columns["Checked"].Width = 15;
                // A check editor is attached so the bool column can be ticked in place. It is the
                // only editable column.
                gvMain.Columns["Checked"].ColumnEdit = new RepositoryItemCheckEdit();
                gvMain.Columns["AccountID"].Caption = "账户";
                gvMain.Columns["AccountID"].OptionsColumn.AllowEdit = false;
                gvMain.Columns["AccountID"].Width = 50;
                gvMain.Columns["AccountName"].Caption = "账户名称";
                gvMain.Columns["AccountName"].OptionsColumn.AllowEdit = false;
                gvMain.Columns["AccountName"].Width = 69;

                DataTable productTable = new DataTable();
                productTable.Columns.Add("Checked", typeof(bool));
                DataColumn productColumn = new DataColumn("Product", typeof(string));
                productTable.Columns.Add(productColumn);
                // The primary key lets Rows.Find act as a lookup. Because of this, instruments
                // sharing one ProductID, such as two delivery months of one product, produce a
                // single row.
                productTable.PrimaryKey = new DataColumn[] { productColumn };
                lock (Instruments)
                {
                    foreach (string key in Instruments.Keys)
                    {
                        if (productTable.Rows.Find(Instruments[key].ProductID) == null)
                        {
                            productTable.Rows.Add(new object[] { false, Instruments[key].ProductID });
                        }
                    }
                }
                gcMainProduct.DataSource = productTable;
                gvMainProduct.Columns["Checked"].Caption = "选择";
                gvMainProduct.Columns["Checked"].OptionsColumn.AllowEdit = true;
                gvMainProduct.Columns["Checked"].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                gvMainProduct.Columns["Checked"].Width = 15;
                gvMainProduct.Columns["Checked"].ColumnEdit = new RepositoryItemCheckEdit();
                gvMainProduct.Columns["Product"].Caption = "产品";
                gvMainProduct.Columns["Product"].OptionsColumn.AllowEdit = false;
                gvMainProduct.Columns["Product"].Width = 69;
            }
            catch (Exception ex)
            {
                // A failure here is logged and leaves any grid that was not yet bound empty.
                CallBack.KNLogsWrite(LogEnum.Error, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the base class handles the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the fixed-size dialog, where the minimum and maximum size are equal. The three
        /// volume text boxes start with the text "0". Load is wired to ProductVolumeLimit_Load, and
        /// the two buttons to their click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new Button();
            this.btnConfirm = new Button();
            this.groupBox4 = new GroupBox();
            this.checkbProhibitTime = new CheckBox();
            this.lblpositionNetVolume = new Label();
            this.lblpositionTotalVolume = new Label();
            this.lblonceOpenVolume = new Label();
            this.txtpositionNetVolume = new TextBox();
            this.txtpositionTotalVolume = new TextBox();
            this.txtonceOpenVolume = new TextBox();
            this.groupBox3 = new GroupBox();
            this.gcMain = new GridControl();
            this.gvMain = new GridView();
            this.groupBox1 = new GroupBox();
            this.gcMainProduct = new GridControl();
            this.gvMainProduct = new GridView();
            this.panel1 = new Panel();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((ISupportInitialize)this.gcMain).BeginInit();
            ((ISupportInitialize)this.gvMain).BeginInit();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)this.gcMainProduct).BeginInit();
            ((ISupportInitialize)this.gvMainProduct).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.btnCancel.Location = new Point(661, 423);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(90, 35);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.btnConfirm.Location = new Point(565, 423);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new Size(90, 35);
            this.btnConfirm.TabIndex = 6;
            this.btnConfirm.Text = "确认";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new EventHandler(this.btnConfirm_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.checkbProhibitTime);
            this.groupBox4.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.groupBox4.Location = new Point(548, 189);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(199, 51);
            this.groupBox4.TabIndex = 5;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "生效时限";
            // 
            // checkbProhibitTime
            // 
            this.checkbProhibitTime.AutoSize = true;
            this.checkbProhibitTime.Location = new Point(22, 22);
            this.checkbProhibitTime.Name = "checkbProhibitTime";
            this.checkbProhibitTime.Size = new Size(75, 21);
            this.checkbProhibitTime.TabIndex = 0;
            this.checkbProhibitTime.Text = "永久生效";
            this.checkbProhibitTime.UseVisualStyleBackColor = true;
            // 
            // lblpositionNetVolume
            // 
            this.lblpositionNetVolume.AutoSize = true;
            this.lblpositionNetVolume.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.lblpositionNetVolume.Location = new Point(545, 21);
            this.lblpositionNetVolume.Name = "lblpositionNetVolume";
            this.lblpositionNetVolume.Size = new Size(68, 17);
            this.lblpositionNetVolume.TabIndex = 26;
            this.lblpositionNetVolume.Text = "净持仓手数";
            // 
            // lblpositionTotalVolume
            // 
            this.lblpositionTotalVolume.AutoSize = true;
            this.lblpositionTotalVolume.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.lblpositionTotalVolume.Location = new Point(545, 76);
            this.lblpositionTotalVolume.Name = "lblpositionTotalVolume";
            this.lblpositionTotalVolume.Size = new Size(68, 17);
            this.lblpositionTotalVolume.TabIndex = 27;
            this.lblpositionTotalVolume.Text = "总持仓手数";
            // 
            // lblonceOpenVolume
            // 
            this.lblonceOpenVolume.AutoSize = true;
            this.lblonceOpenVolume.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.lblonceOpenVolume.Location = new Point(545, 130);
            this.lblonceOpenVolume.Name = "lblonceOpenVolume";
            this.lblonceOpenVolume.Size = new Size(128, 17);
            this.lblonceOpenVolume.TabIndex = 28;
            this.lblonceOpenVolume.Text = "单笔开仓最大手数限制";
            // 
            // txtpositionNetVolume
            // 
            this.txtpositionNetVolume.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.txtpositionNetVolume.Location = new Point(548, 41);
            this.txtpositionNetVolume.Name = "txtpositionNetVolume";
            this.txtpositionNetVolume.Size = new Size(199, 23);
            this.txtpositionNetVolume.TabIndex = 2;
            this.txtpositionNetVolume.Text = "0";
            // 
            // txtpositionTotalVolume
            // 
            this.txtpositionTotalVolume.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.txtpositionTotalVolume.Location = new Point(548, 96);
            this.txtpositionTotalVolume.Name = "txtpositionTotalVolume";
            this.txtpositionTotalVolume.Size = new Size(199, 23);
            this.txtpositionTotalVolume.TabIndex = 3;
            this.txtpositionTotalVolume.Text = "0";
            // 
            // txtonceOpenVolume
            // 
            this.txtonceOpenVolume.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.txtonceOpenVolume.Location = new Point(548, 150);
            this.txtonceOpenVolume.Name = "txtonceOpenVolume";
            this.txtonceOpenVolume.Size = new Size(199, 23);
            this.txtonceOpenVolume.TabIndex = 4;
            this.txtonceOpenVolume.Text = "0";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.gcMain);
            this.groupBox3.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.groupBox3.Location = new Point(12, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(250, 386);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "分帐户";
            // 
            // gcMain
            // 
            this.gcMain.Dock = DockStyle.Fill;
            this.gcMain.Location = new Point(3, 19);
            this.gcMain.MainView = this.gvMain;
            this.gcMain.Name = "gcMain";
            this.gcMain.Size = new Size(244, 364);
            this.gcMain.TabIndex = 0;
            this.gcMain.ViewCollection.AddRange(new BaseView[] { this.gvMain });
            // 
            // gvMain
            // 
            this.gvMain.Appearance.Empty.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.gvMain.Appearance.Empty.Options.UseFont = true;
            this.gvMain.Appearance.EvenRow.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.gvMain.Appearance.EvenRow.Options.UseFont = true;
            this.gvMain.Appearance.HeaderPanel.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.gvMain.Appearance.HeaderPanel.Options.UseFont = true;
            this.gvMain.Appearance.OddRow.BackColor = Color.FromArgb(196, 214, 219);
            this.gvMain.Appearance.OddRow.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.gvMain.Appearance.OddRow.Options.UseBackColor = true;
            this.gvMain.Appearance.OddRow.Options.UseFont = true;
            this.gvMain.Appearance.Row.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.gvMain.Appearance.Row.Options.UseFont = true;
            this.gvMain.GridControl = this.gcMain;
            this.gvMain.Name = "gvMain";
            this.gvMain.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
            this.gvMain.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
            this.gvMain.OptionsBehavior.AllowFixedGroups = DefaultBoolean.True;
            this.gvMain.OptionsSelection.MultiSelect = true;
            this.gvMain.OptionsView.ShowGroupPanel = false;
            this.gvMain.OptionsView.ShowIndicator = false;
            this.gvMain.OptionsView.ShowPreviewRowLines = DefaultBoolean.False;
            this.gvMain.OptionsView.ShowVerticalLines = DefaultBoolean.True;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.gcMainProduct);
            this.groupBox1.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.groupBox1.Location = new Point(272, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(250, 386);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "品种代码";
            // 
            // gcMainProduct
            // 
            this.gcMainProduct.Dock = DockStyle.Fill;
            this.gcMainProduct.Location = new Point(3, 19);
            this.gcMainProduct.MainView = this.gvMainProduct;
            this.gcMainProduct.Name = "gcMainProduct";
            this.gcMainProduct.Size = new Size(244, 364);
            this.gcMainProduct.TabIndex = 0;
            this.gcMainProduct.ViewCollection.AddRange(new BaseView[] { this.gvMainProduct });
            // 
            // gvMainProduct
            // 
            this.gvMainProduct.Appearance.Empty.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.gvMainProduct.Appearance.Empty.Options.UseFont = true;
            this.gvMainProduct.Appearance.EvenRow.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.gvMainProduct.Appearance.EvenRow.Options.UseFont = true;
            this.gvMainProduct.Appearance.HeaderPanel.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.gvMainProduct.Appearance.HeaderPanel.Options.UseFont = true;
            this.gvMainProduct.Appearance.OddRow.BackColor = Color.FromArgb(196, 214, 219);
            this.gvMainProduct.Appearance.OddRow.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.gvMainProduct.Appearance.OddRow.Options.UseBackColor = true;
            this.gvMainProduct.Appearance.OddRow.Options.UseFont = true;
            this.gvMainProduct.Appearance.Row.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.gvMainProduct.Appearance.Row.Options.UseFont = true;
            this.gvMainProduct.GridControl = this.gcMainProduct;
            this.gvMainProduct.Name = "gvMainProduct";
            this.gvMainProduct.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
            this.gvMainProduct.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
            this.gvMainProduct.OptionsBehavior.AllowFixedGroups = DefaultBoolean.True;
            this.gvMainProduct.OptionsSelection.MultiSelect = true;
            this.gvMainProduct.OptionsView.ShowGroupPanel = false;
            this.gvMainProduct.OptionsView.ShowIndicator = false;
            this.gvMainProduct.OptionsView.ShowPreviewRowLines = DefaultBoolean.False;
            this.gvMainProduct.OptionsView.ShowVerticalLines = DefaultBoolean.True;
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.Silver;
            this.panel1.Location = new Point(0, 412);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(770, 1);
            this.panel1.TabIndex = 30;
            // 
            // AddsProductVolumeLimit
            // 
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(767, 466);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.txtonceOpenVolume);
            this.Controls.Add(this.txtpositionTotalVolume);
            this.Controls.Add(this.txtpositionNetVolume);
            this.Controls.Add(this.lblonceOpenVolume);
            this.Controls.Add(this.lblpositionTotalVolume);
            this.Controls.Add(this.lblpositionNetVolume);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.groupBox4);
            this.MaximizeBox = false;
            this.MaximumSize = new Size(783, 504);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(783, 504);
            this.Name = "AddsProductVolumeLimit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "品种数量权限";
            this.Load += new EventHandler(this.ProductVolumeLimit_Load);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            ((ISupportInitialize)this.gcMain).EndInit();
            ((ISupportInitialize)this.gvMain).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((ISupportInitialize)this.gcMainProduct).EndInit();
            ((ISupportInitialize)this.gvMainProduct).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
