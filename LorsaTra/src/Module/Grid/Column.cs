/*
 * Defines the serializable configuration of a grid column: display settings stored as strings,
 * per-account constant values or a formula, summaries, and per-account alarm ranges. Alarm groups
 * named coloured ranges, and AlarmRange.Between tests a value against one. AccountAlarms is
 * excluded from XML, so it must be refilled from Alarm after loading.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LorsaTra.Module.Grid
{
    /// <summary>
    /// 表格列。ColumnType："0" 数据列，"1" 固定参数列（各账户取值），"2" 计算列（公式）
    /// </summary>
    [Serializable]
    public class Column
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        /// <summary>
        /// 显示顺序，"-1" 表示没有位置
        /// </summary>
        public string ShowIndex { get; set; } = "-1";
        public string IsShow { get; set; } = "True";
        /// <summary>
        /// System 下的类型名，如 String、Double
        /// </summary>
        public string DataType { get; set; } = "String";
        /// <summary>
        /// 对齐：Default、Near、Center、Far
        /// </summary>
        public string Alignment { get; set; } = "Default";
        /// <summary>
        /// 固定：None、Left、Right
        /// </summary>
        public string Fixed { get; set; } = "None";
        public string Width { get; set; } = "80";
        public string ColumnType { get; set; } = "0";

        /// <summary>
        /// Initialised so a new column's ConstFields and ParamList can be read without null checks.
        /// </summary>
        public ColumnValue ColumnValue { get; set; } = new ColumnValue();

        public List<ColumnSummary> Summarys { get; set; } = new List<ColumnSummary>();

        /// <summary>
        /// 各账户的报警阈值
        /// </summary>
        public List<Alarm> Alarm { get; set; } = new List<Alarm>();

        /// <summary>
        /// 按账户取报警阈值（由 Alarm 列表建立，不保存）
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, Alarm> AccountAlarms = new Dictionary<string, Alarm>();
    }

    /// <summary>
    /// 列值：固定参数的各账户取值，或计算列的公式
    /// </summary>
    [Serializable]
    public class ColumnValue
    {
        public List<ConstField> ConstFields { get; set; } = new List<ConstField>();
        /// <summary>
        /// 公式，参数为 [列名]
        /// </summary>
        public string ComputeField { get; set; }
        /// <summary>
        /// 显示用公式，参数为 [显示名]
        /// </summary>
        public string DisplayComputeField { get; set; }
        /// <summary>
        /// 展开其中计算列后的公式
        /// </summary>
        public string RepField { get; set; }
        /// <summary>
        /// RepField 中的参数，带方括号
        /// </summary>
        public List<string> ParamList { get; set; } = new List<string>();

        /// <summary>
        /// 按账户取值，没有时为 null
        /// </summary>
        public ConstField this[string accountName]
        {
            // When an account appears more than once, the first exact, case-sensitive match wins.
            get { return this.ConstFields.Find(i => i.AccountName == accountName); }
        }
    }

    [Serializable]
    public class ConstField
    {
        /// <summary>
        /// AccountName is the key the ColumnValue indexer matches on; FieldValue stays a string
        /// whatever DataType says.
        /// </summary>
        public string AccountName { get; set; }
        public string FieldValue { get; set; }
    }

    /// <summary>
    /// 合计：Summary 为合计类型名，SummaryFormat 为显示格式
    /// </summary>
    [Serializable]
    public class ColumnSummary
    {
        public string Summary { get; set; }
        public string SummaryFormat { get; set; }

        public ColumnSummary Copy()
        {
            // A shallow copy is enough because both members are strings, which are immutable.
            return (ColumnSummary)this.MemberwiseClone();
        }
    }

    /// <summary>
    /// 一个账户在一列上的报警设置：绿、黄、橙、红四个区间
    /// </summary>
    [Serializable]
    public class Alarm
    {
        public string AccountName { get; set; }
        public string AlarmEnabled { get; set; } = "False";
        public string SoundEnabled { get; set; } = "False";

        public List<AlarmRange> Ranges { get; set; } = new List<AlarmRange>();

        /// <summary>
        /// 按颜色（Green、Yellow、Orange、Red）取区间；没有设置的区间不含任何值
        /// </summary>
        public AlarmRange this[string name]
        {
            // An absent range gets NaN bounds, and every comparison with NaN is false, so Between
            // never matches it; the object returned for an absent name is not added to Ranges, so
            // changes to it are not kept.
            get { return this.Ranges.Find(i => i.Name == name) ?? new AlarmRange { Name = name, Min = double.NaN, Max = double.NaN }; }
        }
    }

    [Serializable]
    public class AlarmRange
    {
        public string Name { get; set; }
        public double Min { get; set; }
        public double Max { get; set; }

        public bool Between(double value)
        {
            // Both ends are inclusive: with Min 10 and Max 20, 10 and 20 match but 20.5 does not;
            // Min above Max matches nothing, and a NaN value never matches.
            return value >= this.Min && value <= this.Max;
        }
    }
}
