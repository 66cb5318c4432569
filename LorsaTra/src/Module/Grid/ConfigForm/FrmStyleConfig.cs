/*
 * Builds a tabbed style editor for a copied plug-in config by reflecting over each style section's
 * properties. Load adds one tab per section. AddPage chooses an editor for each property from its
 * name and current string value, and every editor writes its string straight back into the section
 * through PropertyInfo.SetValue whenever it changes. Font name, size and the Is* flags share one
 * font-dialog button, while colors use a color-dialog button. After OK the caller reads
 * plugInConfig and updateAll.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;
using LorsaTra.Properties;

namespace LorsaTra.Module.Grid.ConfigForm
{
    public partial class FrmStyleConfig : Form
    {
        /// <summary>
        /// 编辑的是传入配置的拷贝，确定后由调用方取回
        /// </summary>
        public PlugInConfig plugInConfig;

        /// <summary>
        /// 是否应用到所有表格
        /// </summary>
        public bool updateAll = false;

        public FrmStyleConfig(PlugInConfig _plugInConfig)
        {
            InitializeComponent();
            // The copy takes every live edit as it happens, so Cancel needs no undo.
            this.plugInConfig = _plugInConfig.Copy();
        }

        private void FrmStyleConfig_Load(object sender, EventArgs e)
        {
            this.Text = Resources.Control_Text_StyleConfig + " [" + this.plugInConfig.SubGridView.DisplayName + "]";
            this.cbUpdateAll.Text = Resources.Control_Text_StyleConfig_UpdateAll;
            this.simplebConfirm.Text = Resources.Control_Text_Param_Btn4;
            this.simplebCancel.Text = Resources.Control_Text_Param_Btn5;

            SubGridView view = this.plugInConfig.SubGridView;
            // 每页编辑一个样式节，页名和各项名称取资源 Style_属性名
            AddPage("ContentStyle", view.ContentStyle);
            AddPage("HeaderStyle", view.HeaderStyle);
            AddPage("FooterPanel", view.FooterPanel);
            AddPage("RowSelectedStyle", view.RowSelectedStyle);
            AddPage("RowHideSelectedStyle", view.RowHideSelectedStyle);
            AddPage("GridParam", view.GridParam);
            AddPage("Other", view.Other);
            // Skin belongs to the config rather than the view, but it is edited on its own tab in
            // the same way.
            AddPage("Skin", this.plugInConfig.Skin);
        }

        /// <summary>
        /// 按样式节的属性生成编辑控件：字体按钮、颜色按钮、勾选框、下拉框、数字框或文本框
        /// </summary>
        private void AddPage(string name, object section)
        {
            TabPage page = new TabPage(GetText(name));
            page.AutoScroll = true;
            TableLayoutPanel panel = new TableLayoutPanel();
            panel.Dock = DockStyle.Top;
            panel.AutoSize = true;
            panel.ColumnCount = 2;
            panel.Padding = new Padding(10);
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 220F));

            // Properties are handled in reflection order, each adding a label and editor row to
            // the two-column panel; every value is treated as a string.
            foreach (PropertyInfo p in section.GetType().GetProperties())
            {
                // Convert.ToString gives "" for a null value. Unless the name picks another
                // editor, such a property ends up with a text box.
                string value = Convert.ToString(p.GetValue(section, null));
                Control editor;
                // Branch order matters: name tests run before value tests. A property like
                // FixedLineColor therefore always gets a color button, and a property named Style
                // gets the enum list unless its value is "True" or "False".
                if (p.Name == "FontName")
                {
                    editor = FontEditor(section);
                }
                else if (p.Name == "FontSize" || p.Name.StartsWith("Is"))
                {
                    // 字号及粗体等由字体按钮一并设置
                    continue;
                }
                else if (p.Name.EndsWith("Color") || p.Name.StartsWith("ForeColor") || p.Name.StartsWith("BackColor"))
                {
                    // StartsWith catches BackColor2, which does not end in Color.
                    editor = ColorEditor(section, p);
                }
                else if (value == "True" || value == "False")
                {
                    // Any property holding "True" or "False", such as ShowFooter or UseDefault,
                    // becomes a check box. Checked is set before the handler is attached, so
                    // filling the box writes nothing back.
                    CheckBox cb = new CheckBox();
                    cb.Checked = FuncHelper.getBool(value);
                    // foreach gives a fresh p on each pass, so each handler writes only its own
                    // property.
                    cb.CheckedChanged += (s, e) => p.SetValue(section, cb.Checked.ToString(), null);
                    editor = cb;
                }
                else if (EnumOf(p.Name) != null)
                {
                    ComboBox combo = new ComboBox();
                    combo.DropDownStyle = ComboBoxStyle.DropDownList;
                    // The items are the member names of the enum that EnumOf returns, so the
                    // stored string stays a member name, e.g. Horizontal for GradientMode.
                    combo.Items.AddRange(Enum.GetNames(EnumOf(p.Name)));
                    combo.SelectedItem = value;
                    combo.SelectedIndexChanged += (s, e) => p.SetValue(section, combo.SelectedItem.ToString(), null);
                    editor = combo;
                }
                else if (value != "" && FuncHelper.getNumber(value, -1) >= 0)
                {
                    // Reached for non-empty values that getNumber reads as zero or more, such as
                    // RowHeight 25 or FixedLineWidth 1. The box spans 0, its default Minimum, to
                    // 200.
                    NumericUpDown num = new NumericUpDown();
                    num.Maximum = 200;
                    num.Value = FuncHelper.getNumber(value, 0);
                    num.ValueChanged += (s, e) => p.SetValue(section, num.Value.ToString(), null);
                    editor = num;
                }
                else
                {
                    // Fallback for everything else, including empty values such as the default
                    // SkinName; the trimmed text is stored on every change.
                    TextBox txt = new TextBox();
                    txt.Text = value;
                    txt.TextChanged += (s, e) => p.SetValue(section, txt.Text.Trim(), null);
                    editor = txt;
                }
                Label label = new Label();
                label.Text = GetText(p.Name);
                label.AutoSize = true;
                label.Anchor = AnchorStyles.Left;
                // The section prefix keeps editor names distinct across tabs, since several
                // sections share property names such as ForeColor.
                editor.Name = name + "_" + p.Name;
                editor.Width = 200;
                panel.Controls.Add(label);
                panel.Controls.Add(editor);
            }
            page.Controls.Add(panel);
            this.tbcStyle.TabPages.Add(page);
        }

        /// <summary>
        /// Maps the four property names that hold enum member names to their enum types; any other
        /// name gets null and skips the combo branch.
        /// </summary>
        private static Type EnumOf(string propertyName)
        {
            switch (propertyName)
            {
                case "GradientMode": return typeof(LinearGradientMode);
                case "HAlignment": return typeof(HorzAlignment);
                case "FocusRectStyle": return typeof(DrawFocusRectStyle);
                case "Style": return typeof(LookAndFeelStyle);
                default: return null;
            }
        }

        private static string GetText(string name)
        {
            // ResourceManager.GetString returns null for a missing key, so an untranslated entry
            // shows the raw section or property name.
            return Resources.ResourceManager.GetString("Style_" + name) ?? name;
        }

        /// <summary>
        /// The button shows "name, size" and opens a font dialog seeded from the section's current
        /// strings. On OK all six font values are written back and the caption is refreshed; Cancel
        /// changes nothing.
        /// </summary>
        private Control FontEditor(object section)
        {
            Button btn = new Button();
            btn.Text = FontText(section);
            btn.Click += (s, e) =>
            {
                FontDialog dialog = new FontDialog();
                dialog.Font = FuncHelper.getFont(Get(section, "FontName"), Get(section, "FontSize"), Resources.FontSize, Get(section, "IsBold"), Get(section, "IsItalic"), Get(section, "IsStriteout"), Get(section, "IsUnderline"));
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    Set(section, "FontName", dialog.Font.Name);
                    // Set skips properties the section lacks. For FooterPanel and RowStyle, which
                    // have no Is* properties, only name and size are stored.
                    Set(section, "FontSize", dialog.Font.Size.ToString());
                    Set(section, "IsBold", dialog.Font.Bold.ToString());
                    Set(section, "IsItalic", dialog.Font.Italic.ToString());
                    Set(section, "IsStriteout", dialog.Font.Strikeout.ToString());
                    Set(section, "IsUnderline", dialog.Font.Underline.ToString());
                    btn.Text = FontText(section);
                }
            };
            return btn;
        }

        private static string FontText(object section)
        {
            // With the defaults this reads as the default font name followed by ", 9".
            return Get(section, "FontName") + ", " + Get(section, "FontSize");
        }

        /// <summary>
        /// The button's own BackColor holds the current color, read with White as getColor's
        /// fallback, and it seeds the dialog. OK updates both the button and the property, in the
        /// string form that setColor produces.
        /// </summary>
        private Control ColorEditor(object section, PropertyInfo p)
        {
            Button btn = new Button();
            btn.BackColor = FuncHelper.getColor(Convert.ToString(p.GetValue(section, null)), Color.White);
            btn.Click += (s, e) =>
            {
                ColorDialog dialog = new ColorDialog();
                dialog.Color = btn.BackColor;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    btn.BackColor = dialog.Color;
                    p.SetValue(section, FuncHelper.setColor(dialog.Color), null);
                }
            };
            return btn;
        }

        /// <summary>
        /// A missing property reads as "False", so the font dialog treats absent bold, italic and
        /// similar flags as off.
        /// </summary>
        private static string Get(object section, string name)
        {
            PropertyInfo p = section.GetType().GetProperty(name);
            return p == null ? "False" : Convert.ToString(p.GetValue(section, null));
        }

        /// <summary>
        /// Names the section does not have are ignored without error.
        /// </summary>
        private static void Set(object section, string name, string value)
        {
            PropertyInfo p = section.GetType().GetProperty(name);
            if (p != null)
            {
                p.SetValue(section, value, null);
            }
        }

        private void simplebConfirm_Click(object sender, EventArgs e)
        {
            // updateAll is recorded only on OK; after Cancel it keeps its initial false.
            this.updateAll = this.cbUpdateAll.Checked;
            this.DialogResult = DialogResult.OK;
        }

        private void simplebCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
