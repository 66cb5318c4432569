using System.Windows.Forms;
using LorsaTra.Module.Grid;
using LorsaTra.Module.Grid.ConfigForm;
using Xunit;

namespace Tests
{
    public class FrmColumnConfigTests
    {
        [Fact]
        public void ColumnConfigChangesVisibilityAndOrder()
        {
            PlugInConfig config = new PlugInConfig();
            config.SubGridView.Columns.Add(new Column { Name = "AccountID", DisplayName = "账户", ShowIndex = "0" });
            config.SubGridView.Columns.Add(new Column { Name = "InstrumentID", DisplayName = "合约", ShowIndex = "1" });
            config.SubGridView.Columns.Add(new Column { Name = "Price", DisplayName = "价格", ShowIndex = "2", DataType = "Double" });

            FrmColumnConfig frm = new FrmColumnConfig(config);
            frm.Show();
            Application.DoEvents();
            // The first row moves down one place, then every column is hidden and the dialog confirmed.
            Click(frm, "btnDown");
            Click(frm, "btnShowNone");
            Click(frm, "btnConfirm");

            Assert.Equal(DialogResult.OK, frm.DialogResult);
            Assert.Equal("1", frm.subGridView["AccountID"].ShowIndex);
            Assert.Equal("0", frm.subGridView["InstrumentID"].ShowIndex);
            Assert.Equal("False", frm.subGridView["Price"].IsShow);
            // The config passed in stays as it was until the caller takes subGridView.
            Assert.Equal("0", config.SubGridView["AccountID"].ShowIndex);
            frm.Close();
        }

        private static void Click(Form frm, string name)
        {
            ((Button)frm.Controls.Find(name, true)[0]).PerformClick();
            Application.DoEvents();
        }
    }
}
