namespace ZalnoVan
{
    partial class TradeCountJurisShow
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
            this.label4 = new System.Windows.Forms.Label();
            this.txtOpenCount = new System.Windows.Forms.TextBox();
            this.txtCancelCount = new System.Windows.Forms.TextBox();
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
            this.label1.Location = new System.Drawing.Point(30, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 17);
            this.label1.TabIndex = 3;
            this.label1.Text = "分账户";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 17);
            this.label2.TabIndex = 16;
            this.label2.Text = "品种代码";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(18, 111);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 17);
            this.label3.TabIndex = 18;
            this.label3.Text = "开仓手数";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(18, 151);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 17);
            this.label4.TabIndex = 19;
            this.label4.Text = "撤单笔数";
            // 
            // txtOpenCount
            // 
            this.txtOpenCount.Location = new System.Drawing.Point(80, 109);
            this.txtOpenCount.Name = "txtOpenCount";
            this.txtOpenCount.Size = new System.Drawing.Size(193, 23);
            this.txtOpenCount.TabIndex = 2;
            // 
            // txtCancelCount
            // 
            this.txtCancelCount.Location = new System.Drawing.Point(80, 149);
            this.txtCancelCount.Name = "txtCancelCount";
            this.txtCancelCount.Size = new System.Drawing.Size(193, 23);
            this.txtCancelCount.TabIndex = 3;
            // 
            // checkbProhibitTime
            // 
            this.checkbProhibitTime.AutoSize = true;
            this.checkbProhibitTime.Location = new System.Drawing.Point(115, 193);
            this.checkbProhibitTime.Name = "checkbProhibitTime";
            this.checkbProhibitTime.Size = new System.Drawing.Size(75, 21);
            this.checkbProhibitTime.TabIndex = 4;
            this.checkbProhibitTime.Text = "永久生效";
            this.checkbProhibitTime.UseVisualStyleBackColor = true;
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(58, 227);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(90, 35);
            this.btnConfirm.TabIndex = 5;
            this.btnConfirm.Text = "确认";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(154, 227);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 35);
            this.btnCancel.TabIndex = 6;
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
            // TradeCountJurisShow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 282);
            this.Controls.Add(this.cfcVarieties);
            this.Controls.Add(this.cfcSubAccount);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.checkbProhibitTime);
            this.Controls.Add(this.txtCancelCount);
            this.Controls.Add(this.txtOpenCount);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(308, 320);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(308, 320);
            this.Name = "TradeCountJurisShow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "交易数量权限";
            this.Load += new System.EventHandler(this.TradeCountJurisShow_Load);
            this.MouseHover += new System.EventHandler(this.TradeCountJurisShow_MouseHover);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtOpenCount;
        private System.Windows.Forms.TextBox txtCancelCount;
        private System.Windows.Forms.CheckBox checkbProhibitTime;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Button btnCancel;
        private LorsaTra.UserControls.CusFilterCombox cfcSubAccount;
        private LorsaTra.UserControls.CusFilterCombox cfcVarieties;
    }
}
