/*
 * Checks the grid plug-in's configuration model and its formula helpers without opening any
 * window. One test writes a nested PlugInConfig to a temporary XML file with XmlHelper and reads
 * values back through the model's name indexers. The other expands a formula column into data
 * columns with StrOperation, puts in values and evaluates the result with MathHelper.
 */
using System.Collections.Generic;
using System.IO;
using LorsaTra;
using LorsaTra.Module.Grid;
using Xunit;

namespace Tests
{
    public class GridConfigTests
    {
        [Fact]
        public void PlugInConfigSurvivesXmlSaveAndLoad()
        {
            PlugInConfig config = new PlugInConfig { Descriptions = "Position" };
            config.SubGridView.Name = "Position";
            config.SubGridView.ContentStyle.ForeColor = "Red";
            Column column = new Column { Name = "velrirel1", DisplayName = "参数", ColumnType = "1", DataType = "Double" };
            column.ColumnValue.ConstFields.Add(new ConstField { AccountName = "1001", FieldValue = "2.5" });
            column.Summarys.Add(new ColumnSummary { Summary = "Sum", SummaryFormat = "Σ  {0:N2}" });
            Alarm alarm = new Alarm { AccountName = "1001", AlarmEnabled = "True" };
            alarm.Ranges.Add(new AlarmRange { Name = "Red", Min = 80, Max = 100 });
            column.Alarm.Add(alarm);
            config.SubGridView.Columns.Add(column);

            // A fixed name in the temp folder, overwritten on each run.
            string path = Path.Combine(Path.GetTempPath(), "lorsatra_plugin.xml");
            XmlHelper.XmlSerializeToFile(config, path);
            PlugInConfig loaded = XmlHelper.XmlDeserializeFromFile<PlugInConfig>(path);

            Column col = loaded.SubGridView["velrirel1"];
            Assert.Equal("Red", loaded.SubGridView.ContentStyle.ForeColor);
            Assert.Equal("2.5", col.ColumnValue["1001"].FieldValue);
            Assert.Equal("Sum", col.Summarys[0].Summary);
            // Only a Red range from 80 to 100 was added, so 90 falls in it; asking for Green still
            // yields an object whose Between is false rather than throwing.
            Assert.True(col.Alarm[0]["Red"].Between(90));
            Assert.False(col.Alarm[0]["Green"].Between(90));
            // A freshly made Column has ColumnType "0", unlike the "1" given to the saved one.
            Assert.Equal("0", new Column().ColumnType);
        }

        [Fact]
        public void CustomColumnFormulaIsExpandedAndComputed()
        {
            // c2 uses the formula column c1, which uses the data column A.
            Dictionary<string, string> formulas = new Dictionary<string, string> { { "c1", "[A]*2" }, { "c2", "[c1]-[B]/4" } };
            // The [c1] reference is replaced by c1's own formula, so the expanded text names only
            // the data columns A and B.
            string rep = StrOperation.RepToValueParam(formulas["c2"], formulas, '[', ']');
            Assert.Equal(new List<string> { "[A]", "[B]" }, StrOperation.FindParam(rep));
            // This overload returns true because c2, once expanded through c1, depends on [A].
            Assert.True(StrOperation.RepToValueParam(formulas["c2"], formulas, "[A]"));

            // Values are keyed without brackets, which are passed separately; with A = 3 and B =
            // -4 the formula gives 3*2 - (-4)/4 = 6 + 1 = 7.
            string formula = StrOperation.RepalceStr(rep, new Dictionary<string, string> { { "A", "3" }, { "B", "-4" } }, new[] { '[', ']' });
            double value;
            Assert.True(MathHelper.Compute(formula, out value));
            Assert.Equal(7, value);
            // A division by zero yields false instead of a value.
            Assert.False(MathHelper.Compute("1/(2-2)", out value));
        }
    }
}
