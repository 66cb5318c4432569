// Replaces DevExpress (DevExpress.XtraEditors: button, label, text and combo editors, checked
// list) for this program, built on the WinForms controls.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Each editor here is a WinForms control that copies its AppearanceObject onto itself when the
    /// appearance changes. Unlike DevExpress, pressing the combo box's button opens no list of
    /// Properties.Items; it only raises ButtonClick.
    /// </summary>
    public enum WaitAnimationOptions { Default, Indicator, Panel }

    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => ApplyAppearance(this, Appearance);
        }

        public new AppearanceObject Appearance { get; private set; }

        internal static void ApplyAppearance(Control control, AppearanceObject appearance)
        {
            if (appearance.Font != null)
            {
                control.Font = appearance.Font;
            }
            if (!appearance.ForeColor.IsEmpty)
            {
                control.ForeColor = appearance.ForeColor;
            }
            if (!appearance.BackColor.IsEmpty && appearance.BackColor.A == 255)
            {
                control.BackColor = appearance.BackColor;
            }
        }
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => SimpleButton.ApplyAppearance(this, Appearance);
        }

        public AppearanceObject Appearance { get; private set; }
    }

    /// <summary>A text box; the editor's settings are in Properties.</summary>
    public class TextEdit : Control
    {
        internal readonly TextBox Box = new TextBox();
        private RepositoryItemTextEdit properties;

        public TextEdit()
        {
            Box.Dock = DockStyle.Fill;
            Box.TextChanged += (s, e) => OnTextChanged(e);
            Box.KeyDown += (s, e) => OnKeyDown(e);
            Controls.Add(Box);
            Size = new Size(100, 20);
        }

        public RepositoryItemTextEdit Properties
        {
            get
            {
                if (properties == null)
                {
                    properties = CreateProperties();
                    properties.Appearance.Changed += (s, e) => SimpleButton.ApplyAppearance(Box, properties.Appearance);
                }
                return properties;
            }
        }

        internal virtual RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemTextEdit();
        }

        public override string Text
        {
            get { return Box.Text; }
            set { Box.Text = value; }
        }

        public override bool Focused
        {
            get { return Box.Focused || base.Focused; }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (!Box.Focused)
            {
                Box.Focus();
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Box.Enabled = Enabled;
        }
    }

    /// <summary>A text box with drop buttons; a button press raises ButtonClick. In a grid cell it
    /// is the sender of the list's SelectedIndexChanged, holding the chosen item.</summary>
    public class ComboBoxEdit : TextEdit
    {
        private readonly Panel buttons = new Panel();

        public ComboBoxEdit()
        {
            buttons.Dock = DockStyle.Right;
            buttons.Width = 0;
            Controls.Add(buttons);
            Properties.Buttons.Changed += (s, e) => CreateButtons();
        }

        public new RepositoryItemComboBox Properties
        {
            get { return (RepositoryItemComboBox)base.Properties; }
        }

        internal override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemComboBox();
        }

        /// <summary>
        /// In this stub SelectedItem only stores the object. Setting it does not change the shown
        /// text, as it does in DevExpress's ComboBoxEdit.
        /// </summary>
        public object SelectedItem { get; set; }

        public event ButtonPressedEventHandler ButtonClick;

        private void CreateButtons()
        {
            buttons.Controls.Clear();
            int width = 0;
            foreach (EditorButton editorButton in Properties.Buttons)
            {
                EditorButton pressed = editorButton;
                Button button = new Button();
                button.Text = editorButton.Kind == ButtonPredefines.Combo ? "▼" : "…";
                button.Font = new Font(FontFamily.GenericSansSerif, 6F);
                button.FlatStyle = FlatStyle.Flat;
                button.TabStop = false;
                button.Dock = DockStyle.Right;
                button.Width = 20;
                button.Click += (s, e) =>
                {
                    if (ButtonClick != null)
                    {
                        ButtonClick(this, new ButtonPressedEventArgs(pressed));
                    }
                };
                buttons.Controls.Add(button);
                width += button.Width;
            }
            buttons.Width = width;
        }
    }

    /// <summary>A checked list box whose Items are CheckedListBoxItems.</summary>
    public class CheckedListBoxControl : CheckedListBox
    {
        public CheckedListBoxControl()
        {
            CheckOnClick = true;
            Items = new CheckedListBoxItemCollection();
            Items.Box = this;
        }

        public new CheckedListBoxItemCollection Items { get; private set; }

        protected override void OnItemCheck(ItemCheckEventArgs ice)
        {
            base.OnItemCheck(ice);
            if (ice.Index < Items.Count)
            {
                Items[ice.Index].SetShownState(ice.NewValue);
            }
        }
    }
}
