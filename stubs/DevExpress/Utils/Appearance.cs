// Replaces DevExpress (DevExpress.Utils appearance types) for this program.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.Utils
{
    /// <summary>
    /// The DevExpress appearance settings this program uses, kept as plain values; setting Font,
    /// ForeColor or BackColor also sets its Use flag and raises Changed, while the other colours
    /// and the gradient are only stored.
    /// </summary>
    public enum DefaultBoolean { True, False, Default }

    public enum HorzAlignment { Default, Near, Center, Far }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }

    /// <summary>Colours, font and alignment of a painted element; empty values mean "inherit".</summary>
    public class AppearanceObject
    {
        private Font font;
        private Color foreColor = Color.Empty, backColor = Color.Empty;

        public AppearanceObject()
        {
            Options = new AppearanceOptions();
            TextOptions = new TextOptions();
            BackColor2 = Color.Empty;
            BorderColor = Color.Empty;
        }

        public Font Font { get { return font; } set { font = value; Options.UseFont = value != null; OnChanged(); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; Options.UseForeColor = !value.IsEmpty; OnChanged(); } }
        public Color BackColor { get { return backColor; } set { backColor = value; Options.UseBackColor = !value.IsEmpty; OnChanged(); } }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public LinearGradientMode GradientMode { get; set; }
        public AppearanceOptions Options { get; private set; }
        public TextOptions TextOptions { get; private set; }

        /// <summary>Raised when Font, ForeColor or BackColor is set, so an owner can repaint.</summary>
        internal event EventHandler Changed;

        private void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }

        internal void Assign(AppearanceObject a)
        {
            font = a.font; foreColor = a.foreColor; backColor = a.backColor;
            BackColor2 = a.BackColor2; BorderColor = a.BorderColor; GradientMode = a.GradientMode;
            Options.UseFont = a.Options.UseFont; Options.UseBackColor = a.Options.UseBackColor;
            Options.UseForeColor = a.Options.UseForeColor; Options.UseBorderColor = a.Options.UseBorderColor;
            TextOptions.HAlignment = a.TextOptions.HAlignment;
        }
    }
}
