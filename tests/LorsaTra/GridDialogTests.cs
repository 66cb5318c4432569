/*
 * Shows the grid's configuration dialogs for style, alarm thresholds, per-account parameters and
 * expert formulas, sets their controls, clicks their buttons and reads back what they stored. Each
 * test builds a fresh view with View() and finds controls by name through Find and Click. It
 * checks the dialog's own subGridView or plugInConfig rather than the object passed in. Raise
 * feeds keyboard and mouse input to a grid through the control's own protected handlers, and
 * FrmColumnConfigTests uses it too.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LorsaTra.Module.Grid;
using LorsaTra.Module.Grid.ConfigForm;
using LorsaTra.Trade;
using Xunit;

namespace Tests
{
    public class GridDialogTests
    {
        /// <summary>
        /// Two columns: AccountID, and the Double column Margin that the alarm and expert tests
        /// refer to by name or by display name.
        /// </summary>
        private static SubGridView View()
        {
            SubGridView view = new SubGridView { Name = "Position", DisplayName = "持仓" };
            view.Columns.Add(new Column { Name = "AccountID", DisplayName = "账户", ShowIndex = "0" });
            view.Columns.Add(new Column { Name = "Margin", DisplayName = "保证金", ShowIndex = "1", DataType = "Double" });
            return view;
        }

        private static T Find<T>(Form frm, string name) where T : Control
        {
            // Throws if no control has the name, or throws an InvalidCastException if the control
            // found is of another type.
            return (T)frm.Controls.Find(name, true)[0];
        }

        private static void Click(Form frm, string name)
        {
            Find<Button>(frm, name).PerformClick();
            Application.DoEvents();
        }

        [Fact]
        public void StyleConfigKeepsEditedStyleAndAllGridsChoice()
        {
            PlugInConfig config = new PlugInConfig { SubGridView = View() };
            FrmStyleConfig frm = new FrmStyleConfig(config);
            frm.Show();
            Application.DoEvents();
            Find<NumericUpDown>(frm, "GridParam_RowHeight").Value = 30;
            Find<ComboBox>(frm, "FooterPanel_HAlignment").SelectedItem = "Far";
            // The dialog reports this box through its updateAll field.
            Find<CheckBox>(frm, "cbUpdateAll").Checked = true;
            Click(frm, "simplebConfirm");

            Assert.Equal(DialogResult.OK, frm.DialogResult);
            Assert.True(frm.updateAll);
            Assert.Equal("30", frm.plugInConfig.SubGridView.GridParam.RowHeight);
            Assert.Equal("Far", frm.plugInConfig.SubGridView.FooterPanel.HAlignment);
            // The config passed in keeps its row height of 25, so the edits went to a copy.
            Assert.Equal("25", config.SubGridView.GridParam.RowHeight);
            frm.Close();
        }

        [Fact]
        public void AlarmThresholdSetsBandsForCheckedAccount()
        {
            Dictionary<string, CThostFtdcInvestorField> investors = new Dictionary<string, CThostFtdcInvestorField>
            {
                { "1001", new CThostFtdcInvestorField { InvestorID = "1001", InvestorName = "张三" } }
            };
            FrmAlarmThreshold frm = new FrmAlarmThreshold(investors, View());
            frm.Show();
            Application.DoEvents();
            // Range 0..200 split in four: green 0-50 ... red 150-200.
            Find<TextBox>(frm, "txtStart").Text = "0";
            Find<TextBox>(frm, "txtEnd").Text = "200";
            Click(frm, "btnSetRange");
            // Index 0 is the only investor's entry in the list.
            Find<CheckedListBox>(frm, "clbAccounts").SetItemChecked(0, true);
            Find<CheckBox>(frm, "cbAlarmEnabled").Checked = true;
            Click(frm, "btnApply");
            Click(frm, "simplebConfirm");

            // Find returns null if the dialog stored no alarm for the account, and the next
            // assertion then fails with a NullReferenceException.
            Alarm alarm = frm.subGridView["Margin"].Alarm.Find(a => a.AccountName == "1001");
            Assert.Equal("True", alarm.AlarmEnabled);
            // 10 and 180 fall in the first and last bands, while 100 lies below the red band's
            // start at 150.
            Assert.True(alarm["Green"].Between(10));
            Assert.True(alarm["Red"].Between(180));
            Assert.False(alarm["Red"].Between(100));
            frm.Close();
        }

        [Fact]
        public void ParamTypedForAnAccountWithNoValueYetIsKept()
        {
            SubGridView view = View();
            // ColumnType 1 marks a column whose value is kept per account, as the ConstFields in
            // GridConfigTests show; Limit starts with no value for account 1001.
            view.Columns.Add(new Column { Name = "Limit", DisplayName = "限额", ShowIndex = "2", ColumnType = "1", DataType = "Double" });
            Dictionary<string, CThostFtdcInvestorField> investors = new Dictionary<string, CThostFtdcInvestorField>
            {
                { "1001", new CThostFtdcInvestorField { InvestorID = "1001", InvestorName = "张三" } }
            };
            FrmParam frm = new FrmParam(investors, view);
            frm.Show();
            Application.DoEvents();
            // 5 typed into the account's cell, then a click in the grid ends the edit.
            DataGridView box = frm.Controls.Find("gcControl", true)[0].Controls.OfType<DataGridView>().Single();
            // The current cell is row 0, the only account, in the column headed with Limit's
            // display name.
            box.CurrentCell = box.Rows[0].Cells[box.Columns.Cast<DataGridViewColumn>().Single(c => c.HeaderText == "限额").Index];
            // The key press goes through the grid's own OnKeyPress, as typing would.
            Raise(box, "OnKeyPress", new KeyPressEventArgs('5'));
            Raise(box, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));

            // The value is found under the account even though ColumnValue had no entry for it
            // before.
            Assert.Equal("5", frm.subGridView["Limit"].ColumnValue["1001"].FieldValue);
            frm.Close();
        }

        // A user's input to a control, through the control's own handler of it.
        internal static void Raise(Control control, string method, System.EventArgs e)
        {
            // GetMethod finds the protected On* method declared on Control, and Invoke dispatches
            // it virtually, so the override of the actual control, such as DataGridView, runs. An
            // unknown name makes GetMethod return null, and the call then throws.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
            Application.DoEvents();
        }

        [Fact]
        public void ExpertParamSavesParserFormulaAsComputedColumn()
        {
            SubGridView view = View();
            // With no investors, FrmParam serves only as the holder of the subGridView that the
            // expert form writes to.
            FrmParam frmParam = new FrmParam(new Dictionary<string, CThostFtdcInvestorField>(), view);
            FrmExpertParam frm = new FrmExpertParam(frmParam, string.Empty);
            frm.Show();
            Application.DoEvents();
            frm.Controls.Find("txtFundsParamName", true)[0].Text = "双倍保证金";
            Find<TextBox>(frm, "txtFormula").Text = "[保证金]*2";
            Click(frm, "simplebUse");

            Column col = frmParam.subGridView.Columns.Find(c => c.DisplayName == "双倍保证金");
            // ColumnType 2 sets this saved formula apart from the per-account kind 1 and the
            // default 0.
            Assert.Equal("2", col.ColumnType);
            // The stored formula uses the column's Name, while the display form keeps the display
            // name as typed.
            Assert.Equal("[Margin]*2", col.ColumnValue.ComputeField);
            Assert.Equal("[保证金]*2", col.ColumnValue.DisplayComputeField);
            frm.Close();
        }
    }
}
