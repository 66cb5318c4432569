/*
 * Describes one grid view: its columns, each of which may carry per-account alarms, and its style
 * sections. Copy makes a deep copy through an XML round trip and then fills each column's
 * AccountAlarms from its Alarm list. The alarm and style forms both edit such copies.
 */
using System;
using System.Collections.Generic;

namespace LorsaTra.Module.Grid
{
    /// <summary>
    /// 表格视图：列及样式
    /// </summary>
    [Serializable]
    public class SubGridView
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string IsShow { get; set; } = "True";

        public List<Column> Columns { get; set; } = new List<Column>();

        public CellStyle ContentStyle { get; set; } = new CellStyle();
        public CellStyle HeaderStyle { get; set; } = new CellStyle();
        public FooterPanel FooterPanel { get; set; } = new FooterPanel();
        public GridParam GridParam { get; set; } = new GridParam();
        public OtherStyle Other { get; set; } = new OtherStyle();
        public RowStyle RowSelectedStyle { get; set; } = new RowStyle();
        public RowHideStyle RowHideSelectedStyle { get; set; } = new RowHideStyle();

        /// <summary>
        /// 按列名取列，没有时为 null
        /// </summary>
        public Column this[string name]
        {
            // List.Find returns the first column with exactly that name.
            get { return this.Columns.Find(i => i.Name == name); }
        }

        /// <summary>
        /// 深拷贝（各账户报警表按报警列表重建）
        /// </summary>
        public SubGridView Copy()
        {
            // The round trip creates new Column, Alarm and style objects instead of sharing this
            // view's.
            SubGridView view = XmlHelper.XmlDeserialize<SubGridView>(XmlHelper.XmlSerialize(this));
            foreach (Column column in view.Columns)
            {
                foreach (Alarm alarm in column.Alarm)
                {
                    // Because this is an indexer assignment, a later alarm for the same account
                    // replaces an earlier one in the lookup, while both stay in the Alarm list.
                    column.AccountAlarms[alarm.AccountName] = alarm;
                }
            }
            return view;
        }
    }
}
