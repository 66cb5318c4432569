namespace ZalnoVan
{
    partial class VarietiesJurisShow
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbAllContract = new System.Windows.Forms.RadioButton();
            this.rbMainContract = new System.Windows.Forms.RadioButton();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cfcSubAccount = new LorsaTra.UserControls.CusFilterCombox();
            this.cfcVarieties = new LorsaTra.UserControls.CusFilterCombox();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(30, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 17);
            this.label1.TabIndex = 5;
            this.label1.Text = "分账户";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 17);
            this.label2.TabIndex = 6;
            this.label2.Text = "品种代码";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbAllContract);
            this.groupBox2.Controls.Add(this.rbMainContract);
            this.groupBox2.Location = new System.Drawing.Point(21, 105);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(252, 60);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "合约类型";
            // 
            // rbAllContract
            // 
            this.rbAllContract.AutoSize = true;
            this.rbAllContract.Checked = true;
            this.rbAllContract.Location = new System.Drawing.Point(21, 25);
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
            this.rbMainContract.Location = new System.Drawing.Point(141, 25);
            this.rbMainContract.Name = "rbMainContract";
            this.rbMainContract.Size = new System.Drawing.Size(74, 21);
            this.rbMainContract.TabIndex = 1;
            this.rbMainContract.Text = "主力合约";
            this.rbMainContract.UseVisualStyleBackColor = true;
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(58, 180);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(90, 35);
            this.btnConfirm.TabIndex = 3;
            this.btnConfirm.Text = "确认";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(154, 180);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 35);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cfcSubAccount
            // 
            this.cfcSubAccount.FormatDisplayText = "{0}{1}";
            this.cfcSubAccount.Location = new System.Drawing.Point(80, 25);
            this.cfcSubAccount.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cfcSubAccount.Name = "cfcSubAccount";
            this.cfcSubAccount.Size = new System.Drawing.Size(193, 25);
            this.cfcSubAccount.TabIndex = 0;
            // 
            // cfcVarieties
            // 
            this.cfcVarieties.FormatDisplayText = "{0}";
            this.cfcVarieties.Location = new System.Drawing.Point(80, 67);
            this.cfcVarieties.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cfcVarieties.Name = "cfcVarieties";
            this.cfcVarieties.Size = new System.Drawing.Size(193, 25);
            this.cfcVarieties.TabIndex = 1;
            // 
            // VarietiesJurisShow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 235);
            this.Controls.Add(this.cfcVarieties);
            this.Controls.Add(this.cfcSubAccount);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(308, 273);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(308, 273);
            this.Name = "VarietiesJurisShow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "品种权限";
            this.Load += new System.EventHandler(this.VarietiesJurisShow_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbAllContract;
        private System.Windows.Forms.RadioButton rbMainContract;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Button btnCancel;
        private LorsaTra.UserControls.CusFilterCombox cfcSubAccount;
        private LorsaTra.UserControls.CusFilterCombox cfcVarieties;
    }
}
