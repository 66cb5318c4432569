namespace LorsaTra.Module.Grid.ConfigForm
{
    partial class FrmParamItemAdd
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
            this.simplebConfirm = new DevExpress.XtraEditors.SimpleButton();
            this.simplebCancel = new DevExpress.XtraEditors.SimpleButton();
            this.lblParamName = new System.Windows.Forms.Label();
            this.lblDefault = new System.Windows.Forms.Label();
            this.txtParamName = new System.Windows.Forms.TextBox();
            this.txtDefaultValue = new System.Windows.Forms.TextBox();
            this.cbUseValue = new System.Windows.Forms.CheckBox();
            this.lblTip1 = new System.Windows.Forms.Label();
            this.lblTip2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // simplebConfirm
            // 
            this.simplebConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simplebConfirm.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.simplebConfirm.Appearance.Options.UseFont = true;
            this.simplebConfirm.Location = new System.Drawing.Point(106, 112);
            this.simplebConfirm.Name = "simplebConfirm";
            this.simplebConfirm.Size = new System.Drawing.Size(80, 25);
            this.simplebConfirm.TabIndex = 3;
            this.simplebConfirm.Click += new System.EventHandler(this.simplebConfirm_Click);
            // 
            // simplebCancel
            // 
            this.simplebCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simplebCancel.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.simplebCancel.Appearance.Options.UseFont = true;
            this.simplebCancel.Location = new System.Drawing.Point(197, 112);
            this.simplebCancel.Name = "simplebCancel";
            this.simplebCancel.Size = new System.Drawing.Size(80, 25);
            this.simplebCancel.TabIndex = 4;
            this.simplebCancel.Click += new System.EventHandler(this.simplebCancel_Click);
            // 
            // lblParamName
            // 
            this.lblParamName.AutoSize = true;
            this.lblParamName.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblParamName.Location = new System.Drawing.Point(37, 17);
            this.lblParamName.Name = "lblParamName";
            this.lblParamName.Size = new System.Drawing.Size(0, 17);
            this.lblParamName.TabIndex = 6;
            // 
            // lblDefault
            // 
            this.lblDefault.AutoSize = true;
            this.lblDefault.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDefault.Location = new System.Drawing.Point(49, 64);
            this.lblDefault.Name = "lblDefault";
            this.lblDefault.Size = new System.Drawing.Size(0, 17);
            this.lblDefault.TabIndex = 6;
            // 
            // txtParamName
            // 
            this.txtParamName.Location = new System.Drawing.Point(122, 16);
            this.txtParamName.Multiline = true;
            this.txtParamName.Name = "txtParamName";
            this.txtParamName.Size = new System.Drawing.Size(149, 21);
            this.txtParamName.TabIndex = 0;
            // 
            // txtDefaultValue
            // 
            this.txtDefaultValue.Location = new System.Drawing.Point(122, 64);
            this.txtDefaultValue.Multiline = true;
            this.txtDefaultValue.Name = "txtDefaultValue";
            this.txtDefaultValue.Size = new System.Drawing.Size(149, 21);
            this.txtDefaultValue.TabIndex = 1;
            // 
            // cbUseValue
            // 
            this.cbUseValue.AutoSize = true;
            this.cbUseValue.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbUseValue.Location = new System.Drawing.Point(18, 63);
            this.cbUseValue.Name = "cbUseValue";
            this.cbUseValue.Size = new System.Drawing.Size(15, 14);
            this.cbUseValue.TabIndex = 2;
            this.cbUseValue.UseVisualStyleBackColor = true;
            this.cbUseValue.CheckedChanged += new System.EventHandler(this.cbUseValue_CheckedChanged);
            // 
            // lblTip1
            // 
            this.lblTip1.AutoSize = true;
            this.lblTip1.Font = new System.Drawing.Font("微软雅黑", 8F);
            this.lblTip1.ForeColor = System.Drawing.Color.Red;
            this.lblTip1.Location = new System.Drawing.Point(120, 42);
            this.lblTip1.Name = "lblTip1";
            this.lblTip1.Size = new System.Drawing.Size(0, 16);
            this.lblTip1.TabIndex = 9;
            // 
            // lblTip2
            // 
            this.lblTip2.AutoSize = true;
            this.lblTip2.Font = new System.Drawing.Font("微软雅黑", 8F);
            this.lblTip2.ForeColor = System.Drawing.Color.Red;
            this.lblTip2.Location = new System.Drawing.Point(121, 90);
            this.lblTip2.Name = "lblTip2";
            this.lblTip2.Size = new System.Drawing.Size(0, 16);
            this.lblTip2.TabIndex = 10;
            // 
            // FrmParamItemAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(286, 147);
            this.Controls.Add(this.lblTip2);
            this.Controls.Add(this.lblTip1);
            this.Controls.Add(this.txtDefaultValue);
            this.Controls.Add(this.txtParamName);
            this.Controls.Add(this.lblParamName);
            this.Controls.Add(this.simplebCancel);
            this.Controls.Add(this.simplebConfirm);
            this.Controls.Add(this.lblDefault);
            this.Controls.Add(this.cbUseValue);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(302, 185);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(302, 185);
            this.Name = "FrmParamItemAdd";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmParamItemAdd_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.SimpleButton simplebConfirm;
        private DevExpress.XtraEditors.SimpleButton simplebCancel;
        private System.Windows.Forms.Label lblParamName;
        private System.Windows.Forms.Label lblDefault;
        private System.Windows.Forms.TextBox txtParamName;
        private System.Windows.Forms.TextBox txtDefaultValue;
        private System.Windows.Forms.CheckBox cbUseValue;
        private System.Windows.Forms.Label lblTip1;
        private System.Windows.Forms.Label lblTip2;
    }
}
