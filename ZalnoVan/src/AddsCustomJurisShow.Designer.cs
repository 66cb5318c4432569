using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalnoVan
{
	public partial class AddsCustomJurisShow
	{
		private System.ComponentModel.IContainer components;

		private Label label1;

		private Label label3;

		private Label label4;

		private CheckBox checkbProhibitTime;

		private Button btnConfirm;

		private Button btnCancel;

		private MaskedTextBox txtFunctionDescrip;

		private TextBox txtFunctionContent;

		private MaskedTextBox mtbFuncName;

		private GroupBox groupBox3;

		private GridControl gcMain;

		private GridView gvMain;

		private Panel panel1;

		private void InitializeComponent()
		{
			label1 = new Label();
			label3 = new Label();
			label4 = new Label();
			checkbProhibitTime = new CheckBox();
			btnConfirm = new Button();
			btnCancel = new Button();
			txtFunctionDescrip = new MaskedTextBox();
			txtFunctionContent = new TextBox();
			mtbFuncName = new MaskedTextBox();
			groupBox3 = new GroupBox();
			gcMain = new GridControl();
			gvMain = new GridView();
			panel1 = new Panel();
			groupBox3.SuspendLayout();
			((ISupportInitialize)gcMain).BeginInit();
			((ISupportInitialize)gvMain).BeginInit();
			SuspendLayout();
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(293, 22);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(56, 17);
			label1.TabIndex = 22;
			label1.Text = "函数名称";
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(293, 54);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(56, 17);
			label3.TabIndex = 24;
			label3.Text = "函数描述";
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point(293, 94);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(56, 17);
			label4.TabIndex = 25;
			label4.Text = "函数内容";
			checkbProhibitTime.AutoSize = true;
			checkbProhibitTime.Location = new System.Drawing.Point(296, 336);
			checkbProhibitTime.Name = "checkbProhibitTime";
			checkbProhibitTime.Size = new System.Drawing.Size(75, 21);
			checkbProhibitTime.TabIndex = 4;
			checkbProhibitTime.Text = "永久生效";
			checkbProhibitTime.UseVisualStyleBackColor = true;
			btnConfirm.Location = new System.Drawing.Point(463, 423);
			btnConfirm.Name = "btnConfirm";
			btnConfirm.Size = new System.Drawing.Size(90, 35);
			btnConfirm.TabIndex = 5;
			btnConfirm.Text = "确定";
			btnConfirm.UseVisualStyleBackColor = true;
			btnConfirm.Click += this.btnConfirm_Click;
			btnCancel.Location = new System.Drawing.Point(559, 423);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(90, 35);
			btnCancel.TabIndex = 6;
			btnCancel.Text = "取消";
			btnCancel.UseVisualStyleBackColor = true;
			btnCancel.Click += this.btnCancel_Click;
			txtFunctionDescrip.Location = new System.Drawing.Point(355, 51);
			txtFunctionDescrip.Name = "txtFunctionDescrip";
			txtFunctionDescrip.Size = new System.Drawing.Size(222, 23);
			txtFunctionDescrip.TabIndex = 2;
			txtFunctionContent.Location = new System.Drawing.Point(296, 117);
			txtFunctionContent.Multiline = true;
			txtFunctionContent.Name = "txtFunctionContent";
			txtFunctionContent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			txtFunctionContent.Size = new System.Drawing.Size(353, 208);
			txtFunctionContent.TabIndex = 3;
			mtbFuncName.Location = new System.Drawing.Point(355, 20);
			mtbFuncName.Name = "mtbFuncName";
			mtbFuncName.Size = new System.Drawing.Size(222, 23);
			mtbFuncName.TabIndex = 1;
			groupBox3.Controls.Add(gcMain);
			groupBox3.Location = new System.Drawing.Point(12, 12);
			groupBox3.Name = "groupBox3";
			groupBox3.Size = new System.Drawing.Size(250, 386);
			groupBox3.TabIndex = 0;
			groupBox3.TabStop = false;
			groupBox3.Text = "分帐户";
			gcMain.Dock = System.Windows.Forms.DockStyle.Fill;
			gcMain.Location = new System.Drawing.Point(3, 19);
			gcMain.MainView = gvMain;
			gcMain.Name = "gcMain";
			gcMain.Size = new System.Drawing.Size(244, 364);
			gcMain.TabIndex = 0;
			gcMain.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[1]
			{
				gvMain
			});
			AppearanceObject empty = gvMain.Appearance.Empty;
			empty.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			empty.Options.UseFont = true;
			AppearanceObject evenRow = gvMain.Appearance.EvenRow;
			evenRow.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			evenRow.Options.UseFont = true;
			AppearanceObject headerPanel = gvMain.Appearance.HeaderPanel;
			headerPanel.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			headerPanel.Options.UseFont = true;
			AppearanceObject oddRow = gvMain.Appearance.OddRow;
			oddRow.BackColor = System.Drawing.Color.FromArgb(196, 214, 219);
			oddRow.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			oddRow.Options.UseBackColor = true;
			oddRow.Options.UseFont = true;
			AppearanceObject row = gvMain.Appearance.Row;
			row.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			row.Options.UseFont = true;
			gvMain.GridControl = gcMain;
			gvMain.Name = "gvMain";
			gvMain.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
			gvMain.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
			gvMain.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.False;
			gvMain.OptionsSelection.MultiSelect = true;
			gvMain.OptionsView.ShowGroupPanel = false;
			gvMain.OptionsView.ShowIndicator = false;
			gvMain.OptionsView.ShowPreviewRowLines = DevExpress.Utils.DefaultBoolean.True;
			gvMain.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			panel1.BackColor = System.Drawing.Color.Silver;
			panel1.Location = new System.Drawing.Point(1, 412);
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size(670, 1);
			panel1.TabIndex = 27;
			base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 17f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(664, 466);
			base.Controls.Add(panel1);
			base.Controls.Add(groupBox3);
			base.Controls.Add(btnConfirm);
			base.Controls.Add(mtbFuncName);
			base.Controls.Add(txtFunctionContent);
			base.Controls.Add(txtFunctionDescrip);
			base.Controls.Add(btnCancel);
			base.Controls.Add(checkbProhibitTime);
			base.Controls.Add(label4);
			base.Controls.Add(label3);
			base.Controls.Add(label1);
			base.Font = new System.Drawing.Font("微软雅黑", 9f);
			base.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			base.MaximizeBox = false;
			base.MaximumSize = new System.Drawing.Size(680, 504);
			base.MinimizeBox = false;
			base.MinimumSize = new System.Drawing.Size(680, 504);
			base.Name = "AddsCustomJurisShow";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "自定义风控权限";
			base.Load += this.CustomJurisShow_Load;
			groupBox3.ResumeLayout(false);
			((ISupportInitialize)gcMain).EndInit();
			((ISupportInitialize)gvMain).EndInit();
			ResumeLayout(performLayout: false);
			PerformLayout();
		}
	}
}
