namespace LorsaTra.Module.Grid.ConfigForm
{
    partial class FrmExpertParam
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
            this.txtFundsParamName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.simplebCancel = new DevExpress.XtraEditors.SimpleButton();
            this.simplebUse = new DevExpress.XtraEditors.SimpleButton();
            this.lblTip = new System.Windows.Forms.Label();
            this.parser = new LorsaTra.UserControls.CusParser();
            ((System.ComponentModel.ISupportInitialize)(this.txtFundsParamName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtFundsParamName
            // 
            this.txtFundsParamName.Location = new System.Drawing.Point(103, 14);
            this.txtFundsParamName.Name = "txtFundsParamName";
            this.txtFundsParamName.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFundsParamName.Properties.Appearance.Options.UseFont = true;
            this.txtFundsParamName.Size = new System.Drawing.Size(268, 24);
            this.txtFundsParamName.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(13, 15);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(84, 17);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "资金参数名称：";
            // 
            // simplebCancel
            // 
            this.simplebCancel.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.simplebCancel.Appearance.Options.UseFont = true;
            this.simplebCancel.Location = new System.Drawing.Point(395, 336);
            this.simplebCancel.Name = "simplebCancel";
            this.simplebCancel.Size = new System.Drawing.Size(83, 27);
            this.simplebCancel.TabIndex = 5;
            this.simplebCancel.Text = "取消";
            this.simplebCancel.Click += new System.EventHandler(this.simplebCancel_Click);
            // 
            // simplebUse
            // 
            this.simplebUse.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.simplebUse.Appearance.Options.UseFont = true;
            this.simplebUse.Location = new System.Drawing.Point(293, 336);
            this.simplebUse.Name = "simplebUse";
            this.simplebUse.Size = new System.Drawing.Size(83, 27);
            this.simplebUse.TabIndex = 4;
            this.simplebUse.Text = "确定";
            this.simplebUse.Click += new System.EventHandler(this.simplebUse_Click);
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.Font = new System.Drawing.Font("微软雅黑", 8F);
            this.lblTip.ForeColor = System.Drawing.Color.Red;
            this.lblTip.Location = new System.Drawing.Point(399, 18);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(0, 16);
            this.lblTip.TabIndex = 15;
            // 
            // parser
            // 
            this.parser.BackColor = System.Drawing.Color.Transparent;
            this.parser.Location = new System.Drawing.Point(5, 39);
            this.parser.Name = "parser";
            this.parser.Size = new System.Drawing.Size(482, 300);
            this.parser.TabIndex = 16;
            // 
            // FrmExpertParam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(492, 371);
            this.Controls.Add(this.txtFundsParamName);
            this.Controls.Add(this.simplebCancel);
            this.Controls.Add(this.simplebUse);
            this.Controls.Add(this.parser);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.labelControl1);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(508, 409);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(508, 409);
            this.Name = "FrmExpertParam";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ExpertParam";
            this.Load += new System.EventHandler(this.ExpertParam_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtFundsParamName.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DevExpress.XtraEditors.TextEdit txtFundsParamName;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton simplebCancel;
        private DevExpress.XtraEditors.SimpleButton simplebUse;
        private System.Windows.Forms.Label lblTip;
        private UserControls.CusParser parser;
    }
}
