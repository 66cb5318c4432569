/*
 * Drives the column-configuration dialog the way a user would and checks the column settings it
 * holds after confirming. Each test builds a PlugInConfig, shows FrmColumnConfig and pumps
 * messages with Application.DoEvents. It then acts either through buttons or, in the drag test,
 * through the inner DataGridView's own mouse and drop handlers via GridDialogTests.Raise. Results
 * are read from frm.subGridView, the dialog's own copy of the columns.
 */
using System.Drawing;
using System.Linq;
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
            // ShowIndex is a string; the three columns start in the order 0, 1, 2, so a one-place
            // move shows up as a swap of two values.
            config.SubGridView.Columns.Add(new Column { Name = "AccountID", DisplayName = "账户", ShowIndex = "0" });
            config.SubGridView.Columns.Add(new Column { Name = "InstrumentID", DisplayName = "合约", ShowIndex = "1" });
            config.SubGridView.Columns.Add(new Column { Name = "Price", DisplayName = "价格", ShowIndex = "2", DataType = "Double" });

            FrmColumnConfig frm = new FrmColumnConfig(config);
            frm.Show();
            // Pumping messages after Show lets the form finish loading before any button is
            // clicked.
            Application.DoEvents();
            // The first row moves down one place, then every column is hidden and the dialog confirmed.
            Click(frm, "btnDown");
            Click(frm, "btnShowNone");
            Click(frm, "btnConfirm");

            Assert.Equal(DialogResult.OK, frm.DialogResult);
            // btnDown on the first row swaps it with the second: AccountID goes from 0 to 1 and
            // InstrumentID from 1 to 0, while Price keeps 2.
            Assert.Equal("1", frm.subGridView["AccountID"].ShowIndex);
            Assert.Equal("0", frm.subGridView["InstrumentID"].ShowIndex);
            Assert.Equal("False", frm.subGridView["Price"].IsShow);
            // The config passed in stays as it was until the caller takes subGridView.
            Assert.Equal("0", config.SubGridView["AccountID"].ShowIndex);
            frm.Close();
        }

        [Fact]
        public void RowDraggedUpGoesToTheRowItIsDroppedOn()
        {
            PlugInConfig config = new PlugInConfig();
            string[] names = { "A", "B", "C", "D" };
            foreach (string name in names)
            {
                // Each index is the column count before the Add, so A to D get 0 to 3.
                config.SubGridView.Columns.Add(new Column { Name = name, DisplayName = name, ShowIndex = config.SubGridView.Columns.Count.ToString() });
            }
            FrmColumnConfig frm = new FrmColumnConfig(config);
            frm.Show();
            Application.DoEvents();
            // D is pressed, then dropped on the lower part of B's row.
            DataGridView box = frm.Controls.Find("gridControl1", true)[0].Controls.OfType<DataGridView>().Single();
            Rectangle from = box.GetRowDisplayRectangle(3, false), to = box.GetRowDisplayRectangle(1, false);
            GridDialogTests.Raise(box, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, from.X + 20, from.Y + from.Height / 2, 0));
            // DragEventArgs carries screen coordinates, unlike MouseEventArgs, so the drop point 3
            // pixels above the bottom of B's row is converted with PointToScreen.
            Point drop = box.PointToScreen(new Point(to.X + 20, to.Bottom - 3));
            GridDialogTests.Raise(box, "OnDragDrop", new DragEventArgs(null, 0, drop.X, drop.Y, DragDropEffects.Move, DragDropEffects.Move));
            Click(frm, "btnConfirm");

            // Dropped on B, D takes B's place and B and C move down one: A 0, D 1, B 2, C 3, so
            // sorting the names by ShowIndex gives A, D, B, C.
            Assert.Equal(new[] { "A", "D", "B", "C" }, names.OrderBy(n => int.Parse(frm.subGridView[n].ShowIndex)));
            frm.Close();
        }

        /// <summary>
        /// Finds the button anywhere below the form, and Find(...)[0] throws if no control has that
        /// name; the DoEvents afterwards lets whatever the click posted run before the next step.
        /// </summary>
        private static void Click(Form frm, string name)
        {
            ((Button)frm.Controls.Find(name, true)[0]).PerformClick();
            Application.DoEvents();
        }
    }
}
