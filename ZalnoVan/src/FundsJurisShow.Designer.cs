namespace ZalnoVan
{
    partial class FundsJurisShow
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
            this.label3 = new System.Windows.Forms.Label();
            this.txtRiskRate = new System.Windows.Forms.TextBox();
            this.txtDynamicFund = new System.Windows.Forms.TextBox();
            this.checkbProhibitTime = new System.Windows.Forms.CheckBox();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cfcSubAccount = new LorsaTra.UserControls.CusFilterCombox();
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
            this.label2.Location = new System.Drawing.Point(8, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 17);
            this.label2.TabIndex = 6;
            this.label2.Text = "风险度(%)";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(18, 111);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 17);
            this.label3.TabIndex = 7;
            this.label3.Text = "动态权益";
            // 
            // txtRiskRate
            // 
            this.txtRiskRate.Location = new System.Drawing.Point(80, 67);
            this.txtRiskRate.Name = "txtRiskRate";
            this.txtRiskRate.Size = new System.Drawing.Size(193, 23);
            this.txtRiskRate.TabIndex = 1;
            this.txtRiskRate.Text = "0";
            // 
            // txtDynamicFund
            // 
            this.txtDynamicFund.Location = new System.Drawing.Point(80, 109);
            this.txtDynamicFund.Name = "txtDynamicFund";
            this.txtDynamicFund.Size = new System.Drawing.Size(193, 23);
            this.txtDynamicFund.TabIndex = 2;
            this.txtDynamicFund.Text = "0";
            // 
            // checkbProhibitTime
            // 
            this.checkbProhibitTime.AutoSize = true;
            this.checkbProhibitTime.Location = new System.Drawing.Point(115, 150);
            this.checkbProhibitTime.Name = "checkbProhibitTime";
            this.checkbProhibitTime.Size = new System.Drawing.Size(75, 21);
            this.checkbProhibitTime.TabIndex = 3;
            this.checkbProhibitTime.Text = "永久生效";
            this.checkbProhibitTime.UseVisualStyleBackColor = true;
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(58, 184);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(90, 35);
            this.btnConfirm.TabIndex = 4;
            this.btnConfirm.Text = "确认";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(154, 184);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 35);
            this.btnCancel.TabIndex = 5;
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
            // FundsJurisShow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 239);
            this.Controls.Add(this.cfcSubAccount);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.checkbProhibitTime);
            this.Controls.Add(this.txtDynamicFund);
            this.Controls.Add(this.txtRiskRate);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(308, 277);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(308, 277);
            this.Name = "FundsJurisShow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "资金权限";
            this.Load += new System.EventHandler(this.FundsJurisShow_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtRiskRate;
        private System.Windows.Forms.TextBox txtDynamicFund;
        private System.Windows.Forms.CheckBox checkbProhibitTime;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Button btnCancel;
        private LorsaTra.UserControls.CusFilterCombox cfcSubAccount;
    }
}
