namespace ElsaLio
{
    partial class FrmMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtvalidpassword = new System.Windows.Forms.TextBox();
            this.txtpassword = new System.Windows.Forms.TextBox();
            this.lblvalidpassword = new System.Windows.Forms.Label();
            this.lblpassword = new System.Windows.Forms.Label();
            this.btnApply = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.cfcUsers = new LorsaTra.UserControls.CusFilterCombox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtoldpassword = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(57, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "分帐户";
            // 
            // txtvalidpassword
            // 
            this.txtvalidpassword.Location = new System.Drawing.Point(107, 165);
            this.txtvalidpassword.Name = "txtvalidpassword";
            this.txtvalidpassword.PasswordChar = '*';
            this.txtvalidpassword.Size = new System.Drawing.Size(188, 23);
            this.txtvalidpassword.TabIndex = 7;
            this.txtvalidpassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtvalidpassword_KeyDown);
            // 
            // txtpassword
            // 
            this.txtpassword.Location = new System.Drawing.Point(107, 121);
            this.txtpassword.Name = "txtpassword";
            this.txtpassword.PasswordChar = '*';
            this.txtpassword.Size = new System.Drawing.Size(188, 23);
            this.txtpassword.TabIndex = 6;
            // 
            // lblvalidpassword
            // 
            this.lblvalidpassword.AutoSize = true;
            this.lblvalidpassword.Location = new System.Drawing.Point(33, 168);
            this.lblvalidpassword.Name = "lblvalidpassword";
            this.lblvalidpassword.Size = new System.Drawing.Size(68, 17);
            this.lblvalidpassword.TabIndex = 3;
            this.lblvalidpassword.Text = "确认新密码";
            // 
            // lblpassword
            // 
            this.lblpassword.AutoSize = true;
            this.lblpassword.Location = new System.Drawing.Point(57, 123);
            this.lblpassword.Name = "lblpassword";
            this.lblpassword.Size = new System.Drawing.Size(44, 17);
            this.lblpassword.TabIndex = 2;
            this.lblpassword.Text = "新密码";
            // 
            // btnApply
            // 
            this.btnApply.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnApply.Appearance.Options.UseFont = true;
            this.btnApply.Location = new System.Drawing.Point(69, 213);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(97, 32);
            this.btnApply.TabIndex = 8;
            this.btnApply.Text = "确 认";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Appearance.Options.UseFont = true;
            this.btnCancel.Location = new System.Drawing.Point(183, 213);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(97, 32);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "取 消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cfcUsers
            // 
            this.cfcUsers.FormatDisplayText = "{0}{1}";
            this.cfcUsers.Location = new System.Drawing.Point(107, 31);
            this.cfcUsers.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cfcUsers.Name = "cfcUsers";
            this.cfcUsers.Size = new System.Drawing.Size(188, 25);
            this.cfcUsers.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(33, 79);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 17);
            this.label2.TabIndex = 1;
            this.label2.Text = "风控员密码";
            // 
            // txtoldpassword
            // 
            this.txtoldpassword.Location = new System.Drawing.Point(107, 77);
            this.txtoldpassword.Name = "txtoldpassword";
            this.txtoldpassword.PasswordChar = '*';
            this.txtoldpassword.Size = new System.Drawing.Size(188, 23);
            this.txtoldpassword.TabIndex = 5;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(344, 260);
            this.Controls.Add(this.cfcUsers);
            this.Controls.Add(this.txtvalidpassword);
            this.Controls.Add(this.txtoldpassword);
            this.Controls.Add(this.txtpassword);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblvalidpassword);
            this.Controls.Add(this.lblpassword);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMain";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "重置分帐户密码";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMain_FormClosed);
            this.Load += new System.EventHandler(this.FrmModifyUser_Load);
            this.MouseHover += new System.EventHandler(this.FrmMain_MouseHover);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtvalidpassword;
        private System.Windows.Forms.TextBox txtpassword;
        private System.Windows.Forms.Label lblvalidpassword;
        private System.Windows.Forms.Label lblpassword;
        private DevExpress.XtraEditors.SimpleButton btnApply;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private LorsaTra.UserControls.CusFilterCombox cfcUsers;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtoldpassword;
    }
}
