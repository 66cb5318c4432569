/*
 * Lists the investor accounts in a checkable grid and, on confirm, sends one custom function-right
 * request per checked account through the callback, logging each result. The grid is filled on
 * Load from Investors, and the confirm handler reads rows back by the "Checked" and "AccountID"
 * column names that BindViewSource creates, so those names must stay in step. Exceptions in either
 * step are logged against the main account rather than shown.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using LorsaTra;
using LorsaTra.Trade;
using BralezaIPlugIn.IFactory;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace ZalnoVan
{
	public partial class AddsCustomJurisShow : Form
	{
		private IModuleRightCallBack CallBack;

		public Dictionary<string, CThostFtdcInvestorField> Investors;

		/// <summary>
		/// Rebuilt on every confirm click; holds the IDs of the rows ticked in the grid.
		/// </summary>
		public List<string> listUsers = new List<string>();

		public AddsCustomJurisShow(IModuleRightCallBack _callBack, Dictionary<string, CThostFtdcInvestorField> _investors)
		{
			this.InitializeComponent();
			this.Investors = _investors;
			this.CallBack = _callBack;
		}

		private void btnConfirm_Click(object sender, EventArgs e)
		{
			int rIndex;
			try
			{
				this.listUsers.Clear();
				rIndex = 0;
				while (rIndex < this.gvMain.RowCount)
				{
					if (Convert.ToBoolean(this.gvMain.GetRowCellValue(rIndex, "Checked")))
					{
						this.listUsers.Add(this.gvMain.GetRowCellValue(rIndex, "AccountID").ToString());
					}
					rIndex++;
				}
				// With nothing ticked, only a prompt is shown and the dialog stays open.
				if (this.listUsers.Count == 0)
				{
					MessageBox.Show("请设置分账户！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					string funcName = this.mtbFuncName.Text;
					string funcDescription = this.txtFunctionDescrip.Text;
					string funcContent = this.txtFunctionContent.Text;
					bool flag = this.checkbProhibitTime.Checked;
					System.Text.StringBuilder sb = new System.Text.StringBuilder();
					this.listUsers.ForEach((string s) =>
					{
						int bh = this.CallBack.ReqSetFuncRight(s, funcName, '0', funcContent, funcDescription, flag);
						this.CallBack.KNLogsWrite(LogEnum.INFO, this.CallBack.GetExchangeTime(), s, "CustomRight:<Type=Add><funcName=" + funcName + "><funcContent=" + funcContent + "><funcDescription=" + funcDescription + "><flag=" + flag + "><ReqSetFuncRight=" + bh + ">");
						// A result of 0 counts as success. A result of -100 adds the account to
						// one combined message shown after the loop. Any other value shows an
						// error box at once, and its return ends only this account's lambda call,
						// so the remaining accounts are still sent.
						if (bh != 0)
						{
							if (bh != -100)
							{
								MessageBox.Show("设置风控权限失败!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
								return;
							}
							sb.AppendFormat("操作失败，{0}账户已断开!\n\r", s);
						}
					});
					if (sb.Length > 0)
					{
						MessageBox.Show(sb.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					// Set even when some accounts failed, which closes the modal dialog.
					base.DialogResult = DialogResult.OK;
				}
			}
			catch (Exception ex)
			{
				this.CallBack.KNLogsWrite(LogEnum.ERROR, this.CallBack.GetExchangeTime(), this.CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
		}

		public void BindViewSource()
		{
			try
			{
				DataTable tempSource = new DataTable();
				tempSource.Columns.Add("Checked", typeof(bool));
				tempSource.Columns.Add("AccountID", typeof(string));
				tempSource.Columns.Add("AccountName", typeof(string));
				// Investors is locked while its keys and names are copied into the table.
				lock (this.Investors)
				{
					foreach (string accountid in this.Investors.Keys)
					{
						tempSource.Rows.Add(new object[]
						{
							false,
							accountid,
							this.Investors[accountid].InvestorName
						});
					}
				}
				// The grid builds its columns from the DataTable here, so the Columns lookups
				// below depend on this assignment coming first.
				this.gcMain.DataSource = tempSource;
				this.gvMain.Columns["Checked"].Caption = "选择";
				this.gvMain.Columns["Checked"].OptionsColumn.AllowEdit = true;
				this.gvMain.Columns["Checked"].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
				this.gvMain.Columns["Checked"].Width = 15;
				// Shows the Checked column as a checkbox, which the confirm handler later reads
				// with Convert.ToBoolean.
				this.gvMain.Columns["Checked"].ColumnEdit = new RepositoryItemCheckEdit();
				this.gvMain.Columns["AccountID"].Caption = "账户";
				this.gvMain.Columns["AccountID"].OptionsColumn.AllowEdit = false;
				this.gvMain.Columns["AccountID"].Width = 50;
				this.gvMain.Columns["AccountName"].Caption = "账户名称";
				this.gvMain.Columns["AccountName"].OptionsColumn.AllowEdit = false;
				this.gvMain.Columns["AccountName"].Width = 69;
			}
			catch (Exception ex)
			{
				this.CallBack.KNLogsWrite(LogEnum.ERROR, this.CallBack.GetExchangeTime(), this.CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
			}
		}

		/// <summary>
		/// Binding happens on Load, so the Investors dictionary from the constructor must be filled
		/// before the form is shown.
		/// </summary>
		private void CustomJurisShow_Load(object sender, EventArgs e)
		{
			this.BindViewSource();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
