namespace LorsaTra.Module.Grid.ConfigForm
{
    partial class FrmStyleConfig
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
            this.tbcStyle = new System.Windows.Forms.TabControl();
            this.cbUpdateAll = new System.Windows.Forms.CheckBox();
            this.simplebConfirm = new DevExpress.XtraEditors.SimpleButton();
            this.simplebCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // tbcStyle
            // 
            this.tbcStyle.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbcStyle.Location = new System.Drawing.Point(12, 12);
            this.tbcStyle.Name = "tbcStyle";
            this.tbcStyle.SelectedIndex = 0;
            this.tbcStyle.Size = new System.Drawing.Size(420, 380);
            this.tbcStyle.TabIndex = 0;
            // 
            // cbUpdateAll
            // 
            this.cbUpdateAll.AutoSize = true;
            this.cbUpdateAll.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbUpdateAll.Location = new System.Drawing.Point(14, 408);
            this.cbUpdateAll.Name = "cbUpdateAll";
            this.cbUpdateAll.Size = new System.Drawing.Size(15, 14);
            this.cbUpdateAll.TabIndex = 1;
            this.cbUpdateAll.UseVisualStyleBackColor = true;
            // 
            // simplebConfirm
            // 
            this.simplebConfirm.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.simplebConfirm.Appearance.Options.UseFont = true;
            this.simplebConfirm.Location = new System.Drawing.Point(247, 402);
            this.simplebConfirm.Name = "simplebConfirm";
            this.simplebConfirm.Size = new System.Drawing.Size(83, 27);
            this.simplebConfirm.TabIndex = 2;
            this.simplebConfirm.Click += new System.EventHandler(this.simplebConfirm_Click);
            // 
            // simplebCancel
            // 
            this.simplebCancel.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.simplebCancel.Appearance.Options.UseFont = true;
            this.simplebCancel.Location = new System.Drawing.Point(349, 402);
            this.simplebCancel.Name = "simplebCancel";
            this.simplebCancel.Size = new System.Drawing.Size(83, 27);
            this.simplebCancel.TabIndex = 3;
            this.simplebCancel.Click += new System.EventHandler(this.simplebCancel_Click);
            // 
            // FrmStyleConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(444, 441);
            this.Controls.Add(this.tbcStyle);
            this.Controls.Add(this.cbUpdateAll);
            this.Controls.Add(this.simplebConfirm);
            this.Controls.Add(this.simplebCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmStyleConfig";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmStyleConfig_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tbcStyle;
        private System.Windows.Forms.CheckBox cbUpdateAll;
        private DevExpress.XtraEditors.SimpleButton simplebConfirm;
        private DevExpress.XtraEditors.SimpleButton simplebCancel;
    }
}
