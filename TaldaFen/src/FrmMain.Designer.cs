namespace TaldaFen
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
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnApply = new DevExpress.XtraEditors.SimpleButton();
            this.txtvalidpassword = new System.Windows.Forms.TextBox();
            this.txtpassword = new System.Windows.Forms.TextBox();
            this.txtoldpassword = new System.Windows.Forms.TextBox();
            this.lblvalidpassword = new System.Windows.Forms.Label();
            this.lblpassword = new System.Windows.Forms.Label();
            this.lbloldpassword = new System.Windows.Forms.Label();
            this.SuspendLayout();

            // 
            // btnCancel
            // 
            this.btnCancel.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Appearance.Options.UseFont = true;
            this.btnCancel.Location = new System.Drawing.Point(203, 128);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(97, 32);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取 消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            //btnApply
            //
            this.btnApply.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnApply.Appearance.Options.UseFont = true;
            this.btnApply.Location = new System.Drawing.Point(89, 128);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(97, 32);
            this.btnApply.TabIndex = 6;
            this.btnApply.Text = "确 认";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // txtvalidpassword
            // 
            this.txtvalidpassword.Location = new System.Drawing.Point(88, 97);
            this.txtvalidpassword.Name = "txtvalidpassword";
            this.txtvalidpassword.PasswordChar = '*';
            this.txtvalidpassword.Size = new System.Drawing.Size(212, 23);
            this.txtvalidpassword.TabIndex = 5;
            this.txtvalidpassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtvalidpassword_KeyDown);
            // 
            // txtpassword
            // 
            this.txtpassword.Location = new System.Drawing.Point(89, 55);
            this.txtpassword.Name = "txtpassword";
            this.txtpassword.PasswordChar = '*';
            this.txtpassword.Size = new System.Drawing.Size(212, 23);
            this.txtpassword.TabIndex = 4;
            // 
            // txtoldpassword
            // 
            this.txtoldpassword.Location = new System.Drawing.Point(89, 15);
            this.txtoldpassword.Name = "txtoldpassword";
            this.txtoldpassword.PasswordChar = '*';
            this.txtoldpassword.Size = new System.Drawing.Size(212, 23);
            this.txtoldpassword.TabIndex = 3;
            // 
            // lblvalidpassword
            // 
            this.lblvalidpassword.AutoSize = true;
            this.lblvalidpassword.Location = new System.Drawing.Point(14, 100);
            this.lblvalidpassword.Name = "lblvalidpassword";
            this.lblvalidpassword.Size = new System.Drawing.Size(68, 17);
            this.lblvalidpassword.TabIndex = 2;
            this.lblvalidpassword.Text = "确认新密码";
            // 
            // lblpassword
            // 
            this.lblpassword.AutoSize = true;
            this.lblpassword.Location = new System.Drawing.Point(38, 59);
            this.lblpassword.Name = "lblpassword";
            this.lblpassword.Size = new System.Drawing.Size(44, 17);
            this.lblpassword.TabIndex = 1;
            this.lblpassword.Text = "新密码";
            // 
            // lbloldpassword
            // 
            this.lbloldpassword.AutoSize = true;
            this.lbloldpassword.Location = new System.Drawing.Point(38, 18);
            this.lbloldpassword.Name = "lbloldpassword";
            this.lbloldpassword.Size = new System.Drawing.Size(44, 17);
            this.lbloldpassword.TabIndex = 0;
            this.lbloldpassword.Text = "旧密码";
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(332, 172);
            this.Controls.Add(this.txtvalidpassword);
            this.Controls.Add(this.txtpassword);
            this.Controls.Add(this.txtoldpassword);
            this.Controls.Add(this.lblvalidpassword);
            this.Controls.Add(this.lblpassword);
            this.Controls.Add(this.lbloldpassword);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3,4,3,4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMain";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "风控员密码修改";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMain_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnApply;
        private System.Windows.Forms.TextBox txtvalidpassword;
        private System.Windows.Forms.TextBox txtpassword;
        private System.Windows.Forms.TextBox txtoldpassword;
        private System.Windows.Forms.Label lblvalidpassword;
        private System.Windows.Forms.Label lblpassword;
        private System.Windows.Forms.Label lbloldpassword;
    }
}
