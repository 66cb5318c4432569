using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LorsaTra.Trade;
using LorsaTra;
using BralezaIPlugIn.IFactory;
namespace ZalnoVan
{
    public partial class BuySellJurisShow
    {
        #region============自动生成代码==================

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
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.checkbProhibitTime = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbOpen = new System.Windows.Forms.CheckBox();
            this.cbNight = new System.Windows.Forms.CheckBox();
            this.cfcSubAccount = new LorsaTra.UserControls.CusFilterCombox();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtRemain_forbid = new System.Windows.Forms.TextBox();
            this.groupBox4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.checkbProhibitTime);
            this.groupBox4.Location = new System.Drawing.Point(7, 175);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(277, 51);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "生效时限";
            this.groupBox4.MouseHover += new System.EventHandler(this.groupBox4_MouseHover);
            // 
            // checkbProhibitTime
            // 
            this.checkbProhibitTime.AutoSize = true;
            this.checkbProhibitTime.Location = new System.Drawing.Point(21, 22);
            this.checkbProhibitTime.Name = "checkbProhibitTime";
            this.checkbProhibitTime.Size = new System.Drawing.Size(75, 21);
            this.checkbProhibitTime.TabIndex = 0;
            this.checkbProhibitTime.Text = "永久生效";
            this.checkbProhibitTime.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbOpen);
            this.groupBox1.Controls.Add(this.cbNight);
            this.groupBox1.Location = new System.Drawing.Point(7, 45);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Size = new System.Drawing.Size(277, 66);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "交易限制";
            this.groupBox1.MouseHover += new System.EventHandler(this.groupBox1_MouseHover);
            // 
            // cbOpen
            // 
            this.cbOpen.AutoSize = true;
            this.cbOpen.Location = new System.Drawing.Point(22, 27);
            this.cbOpen.Name = "cbOpen";
            this.cbOpen.Size = new System.Drawing.Size(75, 21);
            this.cbOpen.TabIndex = 0;
            this.cbOpen.Text = "禁止开仓";
            this.cbOpen.UseVisualStyleBackColor = true;
            // 
            // cbNight
            // 
            this.cbNight.AutoSize = true;
            this.cbNight.Location = new System.Drawing.Point(162, 27);
            this.cbNight.Name = "cbNight";
            this.cbNight.Size = new System.Drawing.Size(99, 21);
            this.cbNight.TabIndex = 1;
            this.cbNight.Text = "禁止夜盘交易";
            this.cbNight.UseVisualStyleBackColor = true;
            // 
            // cfcSubAccount
            // 
            this.cfcSubAccount.FormatDisplayText = "{0}{1}";
            this.cfcSubAccount.Location = new System.Drawing.Point(74, 12);
            this.cfcSubAccount.Name = "cfcSubAccount";
            this.cfcSubAccount.Size = new System.Drawing.Size(194, 25);
            this.cfcSubAccount.TabIndex = 1;
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(57, 239);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(90, 35);
            this.btnConfirm.TabIndex = 5;
            this.btnConfirm.Text = "确认";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(153, 239);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 35);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "分账户";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtRemain_forbid);
            this.groupBox2.Location = new System.Drawing.Point(7, 118);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(277, 51);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "距离收盘前几分钟禁止开仓";
            this.groupBox2.MouseHover += new System.EventHandler(this.groupBox2_MouseHover);
            // 
            // txtRemain_forbid
            // 
            this.txtRemain_forbid.Location = new System.Drawing.Point(20, 22);
            this.txtRemain_forbid.Name = "txtRemain_forbid";
            this.txtRemain_forbid.Size = new System.Drawing.Size(193, 23);
            this.txtRemain_forbid.TabIndex = 0;
            // 
            // BuySellJurisShow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(296, 287);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.cfcSubAccount);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(312, 325);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(312, 325);
            this.Name = "BuySellJurisShow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "交易权限";
            this.Load += new System.EventHandler(this.BuySellJurisShow_Load);
            this.MouseHover += new System.EventHandler(this.BuySellJurisShow_MouseHover);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox checkbProhibitTime;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox cbOpen;
        private System.Windows.Forms.CheckBox cbNight;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label1;
        private LorsaTra.UserControls.CusFilterCombox cfcSubAccount;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtRemain_forbid;
        #endregion
    }
}
