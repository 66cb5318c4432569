using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LorsaTra.Trade;
using BralezaIPlugIn.IFactory;
using LorsaTra;
using BralezaIPlugIn;
namespace ZalnoVan
{
    public partial class CustomJurisShow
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
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.checkbProhibitTime = new System.Windows.Forms.CheckBox();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtFunctionDescrip = new System.Windows.Forms.MaskedTextBox();
            this.txtFunctionContent = new System.Windows.Forms.TextBox();
            this.mtbFuncName = new System.Windows.Forms.MaskedTextBox();
            this.cfcSubAccount = new LorsaTra.UserControls.CusFilterCombox();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 17);
            this.label2.TabIndex = 21;
            this.label2.Text = "分账户";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 17);
            this.label1.TabIndex = 22;
            this.label1.Text = "函数名称";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 17);
            this.label3.TabIndex = 24;
            this.label3.Text = "函数描述";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 109);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 17);
            this.label4.TabIndex = 25;
            this.label4.Text = "函数内容";
            // 
            // checkbProhibitTime
            // 
            this.checkbProhibitTime.AutoSize = true;
            this.checkbProhibitTime.Location = new System.Drawing.Point(13, 351);
            this.checkbProhibitTime.Name = "checkbProhibitTime";
            this.checkbProhibitTime.Size = new System.Drawing.Size(75, 21);
            this.checkbProhibitTime.TabIndex = 4;
            this.checkbProhibitTime.Text = "永久生效";
            this.checkbProhibitTime.UseVisualStyleBackColor = true;
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(251, 375);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(90, 35);
            this.btnConfirm.TabIndex = 5;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(347, 375);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 35);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtFunctionDescrip
            // 
            this.txtFunctionDescrip.Location = new System.Drawing.Point(72, 77);
            this.txtFunctionDescrip.Name = "txtFunctionDescrip";
            this.txtFunctionDescrip.Size = new System.Drawing.Size(222, 23);
            this.txtFunctionDescrip.TabIndex = 2;
            // 
            // txtFunctionContent
            // 
            this.txtFunctionContent.Location = new System.Drawing.Point(13, 132);
            this.txtFunctionContent.Multiline = true;
            this.txtFunctionContent.Name = "txtFunctionContent";
            this.txtFunctionContent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtFunctionContent.Size = new System.Drawing.Size(424, 208);
            this.txtFunctionContent.TabIndex = 3;
            // 
            // mtbFuncName
            // 
            this.mtbFuncName.Location = new System.Drawing.Point(72, 46);
            this.mtbFuncName.Name = "mtbFuncName";
            this.mtbFuncName.Size = new System.Drawing.Size(222, 23);
            this.mtbFuncName.TabIndex = 1;
            // 
            // cfcSubAccount
            // 
            this.cfcSubAccount.FormatDisplayText = "{0}{1}";
            this.cfcSubAccount.Location = new System.Drawing.Point(72, 13);
            this.cfcSubAccount.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cfcSubAccount.Name = "cfcSubAccount";
            this.cfcSubAccount.Size = new System.Drawing.Size(222, 25);
            this.cfcSubAccount.TabIndex = 0;
            // 
            // CustomJurisShow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(446, 418);
            this.Controls.Add(this.cfcSubAccount);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.mtbFuncName);
            this.Controls.Add(this.txtFunctionContent);
            this.Controls.Add(this.txtFunctionDescrip);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.checkbProhibitTime);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomJurisShow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "自定义风控权限";
            this.Load += new System.EventHandler(this.CustomJurisShow_Load);
            this.MouseHover += new System.EventHandler(this.CustomJurisShow_MouseHover);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox checkbProhibitTime;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.MaskedTextBox txtFunctionDescrip;
        private System.Windows.Forms.TextBox txtFunctionContent;
        private System.Windows.Forms.MaskedTextBox mtbFuncName;
        private LorsaTra.UserControls.CusFilterCombox cfcSubAccount;
        #endregion
    }
}
