// Replaces DevExpress (DevExpress.Utils.Win) for this program.
using System.Windows.Forms;

namespace DevExpress.Utils.Win
{
    /// <summary>An editor that shows a popup window.</summary>
    public interface IPopupControl
    {
        Control PopupWindow { get; }
    }
}
