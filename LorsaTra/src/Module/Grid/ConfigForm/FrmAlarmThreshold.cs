/*
 * Edits per-account alarm thresholds on the alarm-capable columns of a copied grid view. Load
 * fills the column combo and account list from two parallel lists, so a list index maps to the
 * same column or account in both. On first show the first entries are selected, and ShowAlarm
 * loads that pair's four colored ranges into the range control. Set range re-splits a typed start
 * and end into four equal parts. Apply writes the control's ranges and switches to every checked
 * account, and Delete removes them. The caller reads subGridView back after OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LorsaTra.Properties;
using LorsaTra.Trade;

namespace LorsaTra.Module.Grid.ConfigForm
{
    public partial class FrmAlarmThreshold : Form
    {
        /// <summary>
        /// 编辑的是传入视图的拷贝，确定后由调用方取回
        /// </summary>
        public SubGridView subGridView;

        /// <summary>
        /// Maps account id to investor record; only the keys and InvestorName are read here.
        /// </summary>
        private Dictionary<string, CThostFtdcInvestorField> investors;
        /// <summary>
        /// Filtered columns in combo order, so item i of cbColumn is columns[i]; the Alarm lists
        /// reached through them belong to subGridView.
        /// </summary>
        private List<Column> columns;
        /// <summary>
        /// Account keys in the same order as the clbAccounts items, so a checked or selected index
        /// maps back to its account here.
        /// </summary>
        private List<string> accounts;
        /// <summary>
        /// Level order is region order: level i owns slots 2i and 2i+1 of every region list read or
        /// written below.
        /// </summary>
        private static readonly string[] Levels = { "Green", "Yellow", "Orange", "Red" };

        public FrmAlarmThreshold(Dictionary<string, CThostFtdcInvestorField> _investors, SubGridView _subGridView)
        {
            InitializeComponent();
            this.investors = _investors;
            // Because the form works on a copy, Cancel discards everything by simply dropping it.
            this.subGridView = _subGridView.Copy();
        }

        private void FrmAlarmThreshold_Load(object sender, EventArgs e)
        {
            this.Text = Resources.Control_Text_Alarm + " [" + subGridView.DisplayName + "]";
            this.lblColumn.Text = Resources.Control_Text_Alarm_Column;
            this.lblAccount.Text = Resources.Control_Text_Alarm_Account;
            this.lblRange.Text = Resources.Control_Text_Alarm_Range;
            this.btnSetRange.Text = Resources.Control_Text_Alarm_SetRange;
            this.cbAlarmEnabled.Text = Resources.Control_Text_Alarm_Enabled;
            this.cbSoundEnabled.Text = Resources.Control_Text_Alarm_Sound;
            this.btnApply.Text = Resources.Control_Text_Alarm_Apply;
            this.btnDelete.Text = Resources.Control_Text_Alarm_Delete;
            this.simplebConfirm.Text = Resources.Control_Text_Param_Btn4;
            this.simplebCancel.Text = Resources.Control_Text_Param_Btn5;

            // 可报警的列与公式可用的参数列相同：固定参数列、计算列及数值数据列
            columns = subGridView.Columns.Where(i => i.ColumnType == "1" || i.ColumnType == "2" || (i.ColumnType == "0" && i.DataType == "Double")).ToList();
            foreach (Column col in columns)
            {
                cbColumn.Items.Add(col.DisplayName);
            }
            // The keys are taken once, so index positions stay fixed for the life of the form.
            accounts = investors.Keys.ToList();
            foreach (string acc in accounts)
            {
                // Each item shows id and name for display only; code maps an item index back
                // through accounts and never parses this text.
                clbAccounts.Items.Add(acc + "  " + investors[acc].InvestorName);
            }
        }

        private void FrmAlarmThreshold_Shown(object sender, EventArgs e)
        {
            // 区间控件在显示时才建立色块，之后才能设置区间
            if (cbColumn.Items.Count > 0) cbColumn.SelectedIndex = 0;
            if (clbAccounts.Items.Count > 0) clbAccounts.SelectedIndex = 0;
            // Called explicitly so the range control still gets the default split when either list
            // is empty and nothing was selected.
            ShowAlarm();
        }

        /// <summary>
        /// 显示所选列、所选账户的报警设置；没有设置时为 0 至 100 四等分
        /// </summary>
        private void ShowAlarm()
        {
            Alarm alarm = null;
            // An alarm is looked up only when both a column and an account are selected; otherwise
            // the defaults are shown.
            if (cbColumn.SelectedIndex >= 0 && clbAccounts.SelectedIndex >= 0)
            {
                // Find returns the first alarm for the account, or null when it has none.
                alarm = columns[cbColumn.SelectedIndex].Alarm.Find(i => i.AccountName == accounts[clbAccounts.SelectedIndex]);
            }
            List<double> regions = new List<double>();
            double start = 0, end = 100;
            // Only an alarm with exactly four ranges is shown as stored; a missing alarm, or one
            // with another count, falls back to 0–100 split into quarters.
            if (alarm != null && alarm.Ranges.Count == Levels.Length)
            {
                foreach (string level in Levels)
                {
                    // Each level adds Min then Max, which matches the smaller-first pairs that
                    // Split produces.
                    regions.Add(alarm[level].Min);
                    regions.Add(alarm[level].Max);
                }
                // 绿区在红区之下为递增，否则为递减
                bool ascending = alarm["Green"].Max <= alarm["Red"].Min;
                // Example: Green 0–25 and Red 75–100 give start 0 and end 100; Green 75–100 and
                // Red 0–25 give start 100 and end 0, so the control runs from high to low.
                start = ascending ? alarm["Green"].Min : alarm["Green"].Max;
                end = ascending ? alarm["Red"].Max : alarm["Red"].Min;
            }
            else
            {
                regions = Split(start, end);
            }
            // An alarm that is not stored shows both switches off; a stored one has its
            // "True"/"False" strings read through getBool.
            cbAlarmEnabled.Checked = alarm != null && FuncHelper.getBool(alarm.AlarmEnabled);
            cbSoundEnabled.Checked = alarm != null && FuncHelper.getBool(alarm.SoundEnabled);
            txtStart.Text = start.ToString();
            txtEnd.Text = end.ToString();
            // Bounds go in before the region values, the same order btnSetRange uses.
            trackBar.SetValue(start, end);
            trackBar.SetRegionValue(regions);
        }

        /// <summary>
        /// 把 start 至 end 四等分，每区小值在前
        /// </summary>
        private static List<double> Split(double start, double end)
        {
            List<double> regions = new List<double>();
            for (int i = 0; i < Levels.Length; i++)
            {
                // Example: with start 0 and end 100 the pairs are 0–25, 25–50, 50–75 and 75–100.
                // With start 100 and end 0, i=0 gives a=100 and b=75, stored as 75, 100. Min/Max
                // keep each pair smaller-first in both directions.
                double a = start + (end - start) * i / Levels.Length;
                double b = start + (end - start) * (i + 1) / Levels.Length;
                regions.Add(Math.Min(a, b));
                regions.Add(Math.Max(a, b));
            }
            return regions;
        }

        private void cbColumn_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the column reloads the display and drops any range edits that have not been
            // applied.
            ShowAlarm();
        }

        private void clbAccounts_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting another account reloads the display in the same way; checking a box alone
            // does not change what is shown.
            ShowAlarm();
        }

        private void btnSetRange_Click(object sender, EventArgs e)
        {
            double start, end;
            // Unparsable bounds are rejected, and so are equal bounds, which would collapse all
            // four regions to zero width. A start above the end is accepted and gives a descending
            // split.
            if (!double.TryParse(txtStart.Text.Trim(), out start) || !double.TryParse(txtEnd.Text.Trim(), out end) || start == end)
            {
                MessageBox.Show(Resources.Tip_Alarm_Range, Resources.System_Tip, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            trackBar.SetValue(start, end);
            // Only the control changes here; nothing is stored until Apply.
            trackBar.SetRegionValue(Split(start, end));
        }

        /// <summary>
        /// 把当前区间及开关写入所选列上每个勾选账户的报警设置
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            // Apply acts on the checked accounts, not the highlighted one, so at least one box
            // must be ticked.
            if (cbColumn.SelectedIndex < 0 || clbAccounts.CheckedIndices.Count == 0)
            {
                MessageBox.Show(Resources.Tip_Alarm_Account, Resources.System_Tip, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // 每区两个值，大值在前
            List<double> values = trackBar.GetRegionValue();
            Column col = columns[cbColumn.SelectedIndex];
            foreach (int index in clbAccounts.CheckedIndices)
            {
                // An existing alarm is reused so the account keeps a single entry on this column;
                // otherwise a new one is appended.
                Alarm alarm = col.Alarm.Find(i => i.AccountName == accounts[index]);
                if (alarm == null)
                {
                    alarm = new Alarm { AccountName = accounts[index] };
                    col.Alarm.Add(alarm);
                }
                // Switches are stored as bool.ToString() strings, "True" or "False".
                alarm.AlarmEnabled = cbAlarmEnabled.Checked.ToString();
                alarm.SoundEnabled = cbSoundEnabled.Checked.ToString();
                // The ranges are replaced wholesale and rebuilt in Levels order.
                alarm.Ranges.Clear();
                for (int i = 0; i < Levels.Length; i++)
                {
                    // The control returns each pair larger-first, so slot 2i is Max and slot 2i+1
                    // is Min. For example, a Green region read back as 25, 0 is stored as Min 0,
                    // Max 25.
                    alarm.Ranges.Add(new AlarmRange { Name = Levels[i], Min = values[i * 2 + 1], Max = values[i * 2] });
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (cbColumn.SelectedIndex < 0 || clbAccounts.CheckedIndices.Count == 0)
            {
                MessageBox.Show(Resources.Tip_Alarm_Account, Resources.System_Tip, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            foreach (int index in clbAccounts.CheckedIndices)
            {
                // RemoveAll drops every alarm with that account name on the selected column,
                // including any duplicates.
                columns[cbColumn.SelectedIndex].Alarm.RemoveAll(i => i.AccountName == accounts[index]);
            }
            // Refreshing makes the highlighted account show the defaults if its alarm was just
            // removed.
            ShowAlarm();
        }

        private void simplebConfirm_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal form, after which the caller takes
            // subGridView.
            this.DialogResult = DialogResult.OK;
        }

        private void simplebCancel_Click(object sender, EventArgs e)
        {
            // Only the copy was edited, so the caller's view stays as it was.
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
