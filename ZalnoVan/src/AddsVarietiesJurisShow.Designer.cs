namespace ZalnoVan
{
    partial class AddsVarietiesJurisShow
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.gcMain = new DevExpress.XtraGrid.GridControl();
            this.gvMain = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gcMainProduct = new DevExpress.XtraGrid.GridControl();
            this.gvMainProduct = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbAllContract = new System.Windows.Forms.RadioButton();
            this.rbMainContract = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMain)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcMainProduct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMainProduct)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.gcMain);
            this.groupBox3.Location = new System.Drawing.Point(12, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(250, 386);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "分帐户";
            // 
            // gcMain
            // 
            this.gcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcMain.Location = new System.Drawing.Point(3, 19);
            this.gcMain.MainView = this.gvMain;
            this.gcMain.Name = "gcMain";
            this.gcMain.Size = new System.Drawing.Size(244, 364);
            this.gcMain.TabIndex = 0;
            this.gcMain.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gvMain });
            // 
            // gvMain
            // 
            this.gvMain.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(196, 214, 219);
            this.gvMain.Appearance.OddRow.Options.UseBackColor = true;
            this.gvMain.GridControl = this.gcMain;
            this.gvMain.Name = "gvMain";
            this.gvMain.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvMain.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvMain.OptionsSelection.MultiSelect = true;
            this.gvMain.OptionsView.ShowGroupPanel = false;
            this.gvMain.OptionsView.ShowIndicator = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.gcMainProduct);
            this.groupBox1.Location = new System.Drawing.Point(272, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(250, 386);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "品种代码";
            // 
            // gcMainProduct
            // 
            this.gcMainProduct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcMainProduct.Location = new System.Drawing.Point(3, 19);
            this.gcMainProduct.MainView = this.gvMainProduct;
            this.gcMainProduct.Name = "gcMainProduct";
            this.gcMainProduct.Size = new System.Drawing.Size(244, 364);
            this.gcMainProduct.TabIndex = 0;
            this.gcMainProduct.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gvMainProduct });
            // 
            // gvMainProduct
            // 
            this.gvMainProduct.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(196, 214, 219);
            this.gvMainProduct.Appearance.OddRow.Options.UseBackColor = true;
            this.gvMainProduct.GridControl = this.gcMainProduct;
            this.gvMainProduct.Name = "gvMainProduct";
            this.gvMainProduct.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvMainProduct.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvMainProduct.OptionsSelection.MultiSelect = true;
            this.gvMainProduct.OptionsView.ShowGroupPanel = false;
            this.gvMainProduct.OptionsView.ShowIndicator = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbAllContract);
            this.groupBox2.Controls.Add(this.rbMainContract);
            this.groupBox2.Location = new System.Drawing.Point(548, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(199, 66);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "合约类型";
            // 
            // rbAllContract
            // 
            this.rbAllContract.AutoSize = true;
            this.rbAllContract.Checked = true;
            this.rbAllContract.Location = new System.Drawing.Point(21, 27);
            this.rbAllContract.Name = "rbAllContract";
            this.rbAllContract.Size = new System.Drawing.Size(74, 21);
            this.rbAllContract.TabIndex = 0;
            this.rbAllContract.TabStop = true;
            this.rbAllContract.Text = "全部合约";
            this.rbAllContract.UseVisualStyleBackColor = true;
            // 
            // rbMainContract
            // 
            this.rbMainContract.AutoSize = true;
            this.rbMainContract.Location = new System.Drawing.Point(106, 27);
            this.rbMainContract.Name = "rbMainContract";
            this.rbMainContract.Size = new System.Drawing.Size(74, 21);
            this.rbMainContract.TabIndex = 1;
            this.rbMainContract.Text = "主力合约";
            this.rbMainContract.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Silver;
            this.panel1.Location = new System.Drawing.Point(0, 412);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(770, 1);
            this.panel1.TabIndex = 7;
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(565, 423);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(90, 35);
            this.btnConfirm.TabIndex = 5;
            this.btnConfirm.Text = "确认";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(661, 423);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 35);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // AddsVarietiesJurisShow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(767, 466);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox3);
            this.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(783, 504);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(783, 504);
            this.Name = "AddsVarietiesJurisShow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "品种权限";
            this.Load += new System.EventHandler(this.AddsVarietiesJurisShow_Load);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMain)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcMainProduct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMainProduct)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupBox3;
        private DevExpress.XtraGrid.GridControl gcMain;
        private DevExpress.XtraGrid.Views.Grid.GridView gvMain;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraGrid.GridControl gcMainProduct;
        private DevExpress.XtraGrid.Views.Grid.GridView gvMainProduct;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbAllContract;
        private System.Windows.Forms.RadioButton rbMainContract;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Button btnCancel;
    }
}
