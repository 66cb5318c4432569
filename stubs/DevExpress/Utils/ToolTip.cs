// Replaces DevExpress (DevExpress.Utils tooltips) for this program: asks its owner for the text
// under the mouse and shows it in a WinForms ToolTip, with the HTML-like tags removed.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// Replaces the DevExpress tooltip controller; it does not watch controls itself, so a control
    /// must call OnMouseMove, and the text is shown in a plain WinForms ToolTip after the owner
    /// fills in the GetActiveObjectInfo event.
    /// </summary>
    public class ToolTipControlInfo
    {
        public ToolTipControlInfo(object key, string text)
        {
            Object = key;
            Text = text;
        }

        public object Object { get; private set; }
        public string Text { get; set; }
        public DefaultBoolean AllowHtmlText { get; set; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point position)
        {
            SelectedControl = control;
            ControlMousePosition = position;
        }

        public Control SelectedControl { get; private set; }
        public Point ControlMousePosition { get; private set; }
        public ToolTipControlInfo Info { get; set; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    public class ToolTipController : Component
    {
        private ToolTip tip;
        private object shownKey;
        private Control shownOn;

        public ToolTipController()
        {
            Appearance = new AppearanceObject();
            AutoPopDelay = 5000;
        }

        public ToolTipController(IContainer container) : this()
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        /// <summary>
        /// AllowHtmlText, Rounded and ShowBeak are only stored here; the ToolTip is always a plain
        /// rectangle.
        /// </summary>
        public bool AllowHtmlText { get; set; }
        public AppearanceObject Appearance { get; private set; }
        public int AutoPopDelay { get; set; }
        public bool Rounded { get; set; }
        public bool ShowBeak { get; set; }

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        /// <summary>Called by a control on mouse move: owner is the control the user sees, surface
        /// the child that has the mouse, position is relative to owner.</summary>
        internal void OnMouseMove(Control owner, Control surface, Point position)
        {
            if (GetActiveObjectInfo == null)
            {
                return;
            }
            ToolTipControllerGetActiveObjectInfoEventArgs e = new ToolTipControllerGetActiveObjectInfoEventArgs(owner, position);
            GetActiveObjectInfo(this, e);
            if (e.Info == null || string.IsNullOrEmpty(e.Info.Text))
            {
                Hide();
                return;
            }
            if (shownOn == surface && Equals(shownKey, e.Info.Object))
            {
                return;
            }
            Hide();
            if (tip == null)
            {
                tip = new ToolTip();
                tip.OwnerDraw = false;
            }
            // Of the appearance, only BackColor reaches the ToolTip; the font and ForeColor are
            // ignored.
            if (!Appearance.BackColor.IsEmpty)
            {
                tip.BackColor = Appearance.BackColor;
            }
            tip.IsBalloon = false;
            // Tags are removed rather than rendered as formatting, as DevExpress would with HTML
            // text allowed; for example "<b>Name</b>" shows as "Name".
            string text = Regex.Replace(e.Info.Text, "<[^>]*>", "");
            tip.Show(text, surface, surface.PointToClient(Control.MousePosition) + new Size(12, 16), AutoPopDelay);
            shownKey = e.Info.Object;
            shownOn = surface;
        }

        internal void Hide()
        {
            if (tip != null && shownOn != null && !shownOn.IsDisposed)
            {
                tip.Hide(shownOn);
            }
            shownKey = null;
            shownOn = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && tip != null)
            {
                tip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
