namespace LorsaTra.Module.Grid.ConfigForm
{
    partial class FrmAlarmThreshold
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
        /// 设计所需支持 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblColumn = new System.Windows.Forms.Label();
            this.cbColumn = new System.Windows.Forms.ComboBox();
            this.lblAccount = new System.Windows.Forms.Label();
            this.clbAccounts = new System.Windows.Forms.CheckedListBox();
            this.lblRange = new System.Windows.Forms.Label();
            this.txtStart = new System.Windows.Forms.TextBox();
            this.lblTo = new System.Windows.Forms.Label();
            this.txtEnd = new System.Windows.Forms.TextBox();
            this.btnSetRange = new System.Windows.Forms.Button();
            this.trackBar = new LorsaTra.UserControls.CusMultiTrackBar();
            this.cbAlarmEnabled = new System.Windows.Forms.CheckBox();
            this.cbSoundEnabled = new System.Windows.Forms.CheckBox();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.simplebConfirm = new DevExpress.XtraEditors.SimpleButton();
            this.simplebCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblColumn
            // 
            this.lblColumn.AutoSize = true;
            this.lblColumn.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblColumn.Location = new System.Drawing.Point(12, 15);
            this.lblColumn.Name = "lblColumn";
            this.lblColumn.Size = new System.Drawing.Size(0, 17);
            this.lblColumn.TabIndex = 0;
            // 
            // cbColumn
            // 
            this.cbColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbColumn.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbColumn.Location = new System.Drawing.Point(90, 12);
            this.cbColumn.Name = "cbColumn";
            this.cbColumn.Size = new System.Drawing.Size(200, 25);
            this.cbColumn.TabIndex = 1;
            this.cbColumn.SelectedIndexChanged += new System.EventHandler(this.cbColumn_SelectedIndexChanged);
            // 
            // lblAccount
            // 
            this.lblAccount.AutoSize = true;
            this.lblAccount.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAccount.Location = new System.Drawing.Point(12, 48);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Size = new System.Drawing.Size(0, 17);
            this.lblAccount.TabIndex = 2;
            // 
            // clbAccounts
            // 
            this.clbAccounts.CheckOnClick = true;
            this.clbAccounts.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.clbAccounts.Location = new System.Drawing.Point(12, 70);
            this.clbAccounts.Name = "clbAccounts";
            this.clbAccounts.Size = new System.Drawing.Size(200, 292);
            this.clbAccounts.TabIndex = 3;
            this.clbAccounts.SelectedIndexChanged += new System.EventHandler(this.clbAccounts_SelectedIndexChanged);
            // 
            // lblRange
            // 
            this.lblRange.AutoSize = true;
            this.lblRange.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRange.Location = new System.Drawing.Point(230, 48);
            this.lblRange.Name = "lblRange";
            this.lblRange.Size = new System.Drawing.Size(0, 17);
            this.lblRange.TabIndex = 4;
            // 
            // txtStart
            // 
            this.txtStart.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtStart.Location = new System.Drawing.Point(310, 45);
            this.txtStart.Name = "txtStart";
            this.txtStart.Size = new System.Drawing.Size(100, 23);
            this.txtStart.TabIndex = 5;
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Text = "至";
            this.lblTo.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTo.Location = new System.Drawing.Point(416, 48);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(0, 17);
            this.lblTo.TabIndex = 6;
            // 
            // txtEnd
            // 
            this.txtEnd.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtEnd.Location = new System.Drawing.Point(440, 45);
            this.txtEnd.Name = "txtEnd";
            this.txtEnd.Size = new System.Drawing.Size(100, 23);
            this.txtEnd.TabIndex = 7;
            // 
            // btnSetRange
            // 
            this.btnSetRange.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSetRange.Location = new System.Drawing.Point(560, 44);
            this.btnSetRange.Name = "btnSetRange";
            this.btnSetRange.Size = new System.Drawing.Size(90, 25);
            this.btnSetRange.TabIndex = 8;
            this.btnSetRange.Click += new System.EventHandler(this.btnSetRange_Click);
            // 
            // trackBar
            // 
            this.trackBar.Location = new System.Drawing.Point(230, 90);
            this.trackBar.Name = "trackBar";
            this.trackBar.Size = new System.Drawing.Size(500, 113);
            this.trackBar.TabIndex = 9;
            // 
            // cbAlarmEnabled
            // 
            this.cbAlarmEnabled.AutoSize = true;
            this.cbAlarmEnabled.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbAlarmEnabled.Location = new System.Drawing.Point(230, 220);
            this.cbAlarmEnabled.Name = "cbAlarmEnabled";
            this.cbAlarmEnabled.Size = new System.Drawing.Size(0, 21);
            this.cbAlarmEnabled.TabIndex = 10;
            // 
            // cbSoundEnabled
            // 
            this.cbSoundEnabled.AutoSize = true;
            this.cbSoundEnabled.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbSoundEnabled.Location = new System.Drawing.Point(360, 220);
            this.cbSoundEnabled.Name = "cbSoundEnabled";
            this.cbSoundEnabled.Size = new System.Drawing.Size(0, 21);
            this.cbSoundEnabled.TabIndex = 11;
            // 
            // btnApply
            // 
            this.btnApply.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnApply.Location = new System.Drawing.Point(230, 260);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(140, 27);
            this.btnApply.TabIndex = 12;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDelete.Location = new System.Drawing.Point(390, 260);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(160, 27);
            this.btnDelete.TabIndex = 13;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // simplebConfirm
            // 
            this.simplebConfirm.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.simplebConfirm.Appearance.Options.UseFont = true;
            this.simplebConfirm.Location = new System.Drawing.Point(545, 380);
            this.simplebConfirm.Name = "simplebConfirm";
            this.simplebConfirm.Size = new System.Drawing.Size(83, 27);
            this.simplebConfirm.TabIndex = 14;
            this.simplebConfirm.Click += new System.EventHandler(this.simplebConfirm_Click);
            // 
            // simplebCancel
            // 
            this.simplebCancel.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.simplebCancel.Appearance.Options.UseFont = true;
            this.simplebCancel.Location = new System.Drawing.Point(647, 380);
            this.simplebCancel.Name = "simplebCancel";
            this.simplebCancel.Size = new System.Drawing.Size(83, 27);
            this.simplebCancel.TabIndex = 15;
            this.simplebCancel.Click += new System.EventHandler(this.simplebCancel_Click);
            // 
            // FrmAlarmThreshold
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(745, 420);
            this.Controls.Add(this.lblColumn);
            this.Controls.Add(this.cbColumn);
            this.Controls.Add(this.lblAccount);
            this.Controls.Add(this.clbAccounts);
            this.Controls.Add(this.lblRange);
            this.Controls.Add(this.txtStart);
            this.Controls.Add(this.lblTo);
            this.Controls.Add(this.txtEnd);
            this.Controls.Add(this.btnSetRange);
            this.Controls.Add(this.trackBar);
            this.Controls.Add(this.cbAlarmEnabled);
            this.Controls.Add(this.cbSoundEnabled);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.simplebConfirm);
            this.Controls.Add(this.simplebCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAlarmThreshold";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmAlarmThreshold_Load);
            this.Shown += new System.EventHandler(this.FrmAlarmThreshold_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblColumn;
        private System.Windows.Forms.ComboBox cbColumn;
        private System.Windows.Forms.Label lblAccount;
        private System.Windows.Forms.CheckedListBox clbAccounts;
        private System.Windows.Forms.Label lblRange;
        private System.Windows.Forms.TextBox txtStart;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.TextBox txtEnd;
        private System.Windows.Forms.Button btnSetRange;
        private LorsaTra.UserControls.CusMultiTrackBar trackBar;
        private System.Windows.Forms.CheckBox cbAlarmEnabled;
        private System.Windows.Forms.CheckBox cbSoundEnabled;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnDelete;
        private DevExpress.XtraEditors.SimpleButton simplebConfirm;
        private DevExpress.XtraEditors.SimpleButton simplebCancel;
    }
}
