// Replaces DevExpress (DevExpress.LookAndFeel) for this program. The look-and-feel settings are
// kept so they can be read back; the replacement draws with the standard WinForms look.
namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

    public class UserLookAndFeel
    {
        public UserLookAndFeel()
        {
            UseDefaultLookAndFeel = true;
            Style = LookAndFeelStyle.Skin;
        }

        public string SkinName { get; set; }
        public LookAndFeelStyle Style { get; set; }
        public bool UseDefaultLookAndFeel { get; set; }
    }
}
