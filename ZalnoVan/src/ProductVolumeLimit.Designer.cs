namespace ZalnoVan
{
    partial class ProductVolumeLimit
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
            this.lblpositionNetVolume = new System.Windows.Forms.Label();
            this.lblpositionTotalVolume = new System.Windows.Forms.Label();
            this.lblonceOpenVolume = new System.Windows.Forms.Label();
            this.txtpositionNetVolume = new System.Windows.Forms.TextBox();
            this.txtpositionTotalVolume = new System.Windows.Forms.TextBox();
            this.txtonceOpenVolume = new System.Windows.Forms.TextBox();
            this.checkbProhibitTime = new System.Windows.Forms.CheckBox();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cfcSubAccount = new LorsaTra.UserControls.CusFilterCombox();
            this.cfcVarieties = new LorsaTra.UserControls.CusFilterCombox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(66, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 17);
            this.label1.TabIndex = 8;
            this.label1.Text = "分账户";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(54, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 17);
            this.label2.TabIndex = 9;
            this.label2.Text = "品种代码";
            // 
            // lblpositionNetVolume
            // 
            this.lblpositionNetVolume.AutoSize = true;
            this.lblpositionNetVolume.Location = new System.Drawing.Point(42, 111);
            this.lblpositionNetVolume.Name = "lblpositionNetVolume";
            this.lblpositionNetVolume.Size = new System.Drawing.Size(68, 17);
            this.lblpositionNetVolume.TabIndex = 10;
            this.lblpositionNetVolume.Text = "净持仓手数";
            // 
            // lblpositionTotalVolume
            // 
            this.lblpositionTotalVolume.AutoSize = true;
            this.lblpositionTotalVolume.Location = new System.Drawing.Point(42, 151);
            this.lblpositionTotalVolume.Name = "lblpositionTotalVolume";
            this.lblpositionTotalVolume.Size = new System.Drawing.Size(68, 17);
            this.lblpositionTotalVolume.TabIndex = 11;
            this.lblpositionTotalVolume.Text = "总持仓手数";
            // 
            // lblonceOpenVolume
            // 
            this.lblonceOpenVolume.AutoSize = true;
            this.lblonceOpenVolume.Location = new System.Drawing.Point(6, 191);
            this.lblonceOpenVolume.Name = "lblonceOpenVolume";
            this.lblonceOpenVolume.Size = new System.Drawing.Size(104, 17);
            this.lblonceOpenVolume.TabIndex = 12;
            this.lblonceOpenVolume.Text = "单笔开仓最大手数";
            // 
            // txtpositionNetVolume
            // 
            this.txtpositionNetVolume.Location = new System.Drawing.Point(116, 109);
            this.txtpositionNetVolume.Name = "txtpositionNetVolume";
            this.txtpositionNetVolume.Size = new System.Drawing.Size(193, 23);
            this.txtpositionNetVolume.TabIndex = 2;
            this.txtpositionNetVolume.Text = "0";
            // 
            // txtpositionTotalVolume
            // 
            this.txtpositionTotalVolume.Location = new System.Drawing.Point(116, 149);
            this.txtpositionTotalVolume.Name = "txtpositionTotalVolume";
            this.txtpositionTotalVolume.Size = new System.Drawing.Size(193, 23);
            this.txtpositionTotalVolume.TabIndex = 3;
            this.txtpositionTotalVolume.Text = "0";
            // 
            // txtonceOpenVolume
            // 
            this.txtonceOpenVolume.Location = new System.Drawing.Point(116, 189);
            this.txtonceOpenVolume.Name = "txtonceOpenVolume";
            this.txtonceOpenVolume.Size = new System.Drawing.Size(193, 23);
            this.txtonceOpenVolume.TabIndex = 4;
            this.txtonceOpenVolume.Text = "0";
            // 
            // checkbProhibitTime
            // 
            this.checkbProhibitTime.AutoSize = true;
            this.checkbProhibitTime.Location = new System.Drawing.Point(133, 229);
            this.checkbProhibitTime.Name = "checkbProhibitTime";
            this.checkbProhibitTime.Size = new System.Drawing.Size(75, 21);
            this.checkbProhibitTime.TabIndex = 5;
            this.checkbProhibitTime.Text = "永久生效";
            this.checkbProhibitTime.UseVisualStyleBackColor = true;
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(76, 263);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(90, 35);
            this.btnConfirm.TabIndex = 6;
            this.btnConfirm.Text = "确认";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(172, 263);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 35);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cfcSubAccount
            // 
            this.cfcSubAccount.FormatDisplayText = "{0}{1}";
            this.cfcSubAccount.Location = new System.Drawing.Point(116, 25);
            this.cfcSubAccount.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cfcSubAccount.Name = "cfcSubAccount";
            this.cfcSubAccount.Size = new System.Drawing.Size(193, 25);
            this.cfcSubAccount.TabIndex = 0;
            // 
            // cfcVarieties
            // 
            this.cfcVarieties.FormatDisplayText = "{0}";
            this.cfcVarieties.Location = new System.Drawing.Point(116, 67);
            this.cfcVarieties.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cfcVarieties.Name = "cfcVarieties";
            this.cfcVarieties.Size = new System.Drawing.Size(193, 25);
            this.cfcVarieties.TabIndex = 1;
            // 
            // ProductVolumeLimit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(328, 318);
            this.Controls.Add(this.cfcVarieties);
            this.Controls.Add(this.cfcSubAccount);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.checkbProhibitTime);
            this.Controls.Add(this.txtonceOpenVolume);
            this.Controls.Add(this.txtpositionTotalVolume);
            this.Controls.Add(this.txtpositionNetVolume);
            this.Controls.Add(this.lblonceOpenVolume);
            this.Controls.Add(this.lblpositionTotalVolume);
            this.Controls.Add(this.lblpositionNetVolume);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(344, 356);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(344, 356);
            this.Name = "ProductVolumeLimit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "品种数量权限";
            this.Load += new System.EventHandler(this.ProductVolumeLimit_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblpositionNetVolume;
        private System.Windows.Forms.Label lblpositionTotalVolume;
        private System.Windows.Forms.Label lblonceOpenVolume;
        private System.Windows.Forms.TextBox txtpositionNetVolume;
        private System.Windows.Forms.TextBox txtpositionTotalVolume;
        private System.Windows.Forms.TextBox txtonceOpenVolume;
        private System.Windows.Forms.CheckBox checkbProhibitTime;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Button btnCancel;
        private LorsaTra.UserControls.CusFilterCombox cfcSubAccount;
        private LorsaTra.UserControls.CusFilterCombox cfcVarieties;
    }
}
