/*
 * Holds the grid plug-in's settings as a tree of serializable classes whose properties are all
 * strings: a Skin plus a SubGridView, which owns the style sections defined here. Flags are
 * "True"/"False", numbers are digit strings, colors are names or # hex values, and a few fields
 * hold enum member names. The style form builds its editors from these names and values, so
 * renaming a property or changing the form of a default changes which editor it gets. Each class's
 * Copy gives an independent object for a dialog to edit.
 */
using System;

namespace LorsaTra.Module.Grid
{
    /// <summary>
    /// 表格插件配置（保存在 ConfigPath\插件名.xml）
    /// </summary>
    [Serializable]
    public class PlugInConfig
    {
        public string Descriptions { get; set; }

        public Skin Skin { get; set; } = new Skin();

        public SubGridView SubGridView { get; set; } = new SubGridView();

        public PlugInConfig Copy()
        {
            // MemberwiseClone carries Descriptions over, which is enough for an immutable string.
            // Skin and SubGridView are then replaced with copies, so edits to the copy do not
            // reach the original.
            PlugInConfig config = (PlugInConfig)this.MemberwiseClone();
            config.Skin = this.Skin.Copy();
            config.SubGridView = this.SubGridView.Copy();
            return config;
        }
    }

    /// <summary>
    /// 皮肤
    /// </summary>
    [Serializable]
    public class Skin
    {
        public string SkinName { get; set; } = "";
        /// <summary>
        /// Holds a LookAndFeelStyle member name; the style form lists that enum for any property
        /// named Style.
        /// </summary>
        public string Style { get; set; } = "Flat";
        /// <summary>
        /// A "True"/"False" string, shown as a check box in the style form.
        /// </summary>
        public string UseDefault { get; set; } = "False";

        public Skin Copy()
        {
            // A shallow clone is enough here and in the section classes below, because every
            // property is a string and strings cannot change in place.
            return (Skin)this.MemberwiseClone();
        }
    }

    /// <summary>
    /// 内容及列标题样式
    /// </summary>
    [Serializable]
    public class CellStyle
    {
        public string FontName { get; set; } = "微软雅黑";
        public string FontSize { get; set; } = "9";
        public string IsBold { get; set; } = "False";
        public string IsItalic { get; set; } = "False";
        /// <summary>
        /// The style form's font editor reads and writes this property by the exact string
        /// IsStriteout, so the two must change together.
        /// </summary>
        public string IsStriteout { get; set; } = "False";
        public string IsUnderline { get; set; } = "False";
        public string ForeColor { get; set; } = "Black";
        public string BackColor { get; set; } = "White";
        public string BackColor2 { get; set; } = "White";
        /// <summary>
        /// A LinearGradientMode member name, offered as a drop-down in the style form.
        /// </summary>
        public string GradientMode { get; set; } = "Horizontal";

        public CellStyle Copy()
        {
            return (CellStyle)this.MemberwiseClone();
        }
    }

    /// <summary>
    /// 表尾合计栏样式
    /// </summary>
    [Serializable]
    public class FooterPanel
    {
        /// <summary>
        /// A "True"/"False" flag. This section has no Is* properties, so the font editor stores
        /// only name and size for it.
        /// </summary>
        public string ShowFooter { get; set; } = "True";
        public string FontName { get; set; } = "微软雅黑";
        public string FontSize { get; set; } = "9";
        public string ForeColor { get; set; } = "Black";
        public string BackColor { get; set; } = "White";
        public string BackColor2 { get; set; } = "White";
        /// <summary>
        /// A HorzAlignment member name.
        /// </summary>
        public string HAlignment { get; set; } = "Default";
        public string GradientMode { get; set; } = "Horizontal";

        public FooterPanel Copy()
        {
            return (FooterPanel)this.MemberwiseClone();
        }
    }

    /// <summary>
    /// 表格参数
    /// </summary>
    [Serializable]
    public class GridParam
    {
        /// <summary>
        /// A DrawFocusRectStyle member name.
        /// </summary>
        public string FocusRectStyle { get; set; } = "RowFocus";
        public string Editable { get; set; } = "False";
        public string EnableAppearanceFocusedCell { get; set; } = "False";
        public string AllowSort { get; set; } = "True";
        public string AllowColumnMoving { get; set; } = "True";
        public string ColumnAutoWidth { get; set; } = "False";
        public string EnableColumnMenu { get; set; } = "False";
        public string FixedLineColor { get; set; } = "Black";
        /// <summary>
        /// Digit strings like this one and RowHeight get a 0–200 number box in the style form.
        /// </summary>
        public string FixedLineWidth { get; set; } = "1";
        public string RowHeight { get; set; } = "25";
        public string ShowGroupPanel { get; set; } = "False";
        public string ShowIndicator { get; set; } = "False";

        public GridParam Copy()
        {
            return (GridParam)this.MemberwiseClone();
        }
    }

    /// <summary>
    /// 奇偶行及网格线
    /// </summary>
    [Serializable]
    public class OtherStyle
    {
        public string OddRowColor { get; set; } = "White";
        /// <summary>
        /// Colors may be names or # hex strings, and both go through the same color editor.
        /// </summary>
        public string EvenRowColor { get; set; } = "#F0F0F0";
        public string ShowGridLine { get; set; } = "True";
        public string GridLineColor { get; set; } = "#D3D3D3";

        public OtherStyle Copy()
        {
            return (OtherStyle)this.MemberwiseClone();
        }
    }

    /// <summary>
    /// 选中行样式
    /// </summary>
    [Serializable]
    public class RowStyle
    {
        /// <summary>
        /// This section has no Is* properties, so the font dialog reads its style flags as "False".
        /// </summary>
        public string FontName { get; set; } = "微软雅黑";
        public string FontSize { get; set; } = "9";
        public string ForeColor { get; set; } = "White";
        public string BackColor { get; set; } = "#71ABFA";
        public string BackColor2 { get; set; } = "#71ABFA";
        public string GradientMode { get; set; } = "Horizontal";

        public RowStyle Copy()
        {
            return (RowStyle)this.MemberwiseClone();
        }
    }

    /// <summary>
    /// 表格失去焦点时选中行的样式
    /// </summary>
    [Serializable]
    public class RowHideStyle
    {
        /// <summary>
        /// With no font properties, this section's tab shows only two color buttons.
        /// </summary>
        public string ForeColor { get; set; } = "Black";
        public string BackColor { get; set; } = "#D3D3D3";

        public RowHideStyle Copy()
        {
            return (RowHideStyle)this.MemberwiseClone();
        }
    }
}
