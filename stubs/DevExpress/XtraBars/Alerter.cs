// Replaces DevExpress (DevExpress.XtraBars.Alerter: pop-up alerts) for this program.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Alerter
{
    /// <summary>
    /// Replaces the DevExpress alert control with plain borderless forms that are stacked upward
    /// from the bottom right of the working area, each closing after AutoFormDelay milliseconds or
    /// on a click and then raising FormClosing. A window's place is fixed when it is shown, and the
    /// others do not move when one closes.
    /// </summary>
    public enum AlertFormShowingEffect { FadeIn, SlideHorizontal, SlideVertical, MoveHorizontal, MoveVertical }

    public class AlertInfo
    {
        public AlertInfo(string caption, string text)
        {
            Caption = caption;
            Text = text;
        }

        public string Caption { get; set; }
        public string Text { get; set; }
    }

    public class AlertFormClosingEventArgs : EventArgs
    {
        public AlertFormClosingEventArgs(AlertInfo info)
        {
            Info = info;
        }

        public AlertInfo Info { get; private set; }
    }

    public delegate void AlertFormClosingEventHandler(object sender, AlertFormClosingEventArgs e);

    /// <summary>
    /// Shows alerts as small windows at the bottom right of the owner's screen. Each closes itself
    /// after AutoFormDelay ms, or on a click; FormClosing is raised on every close.
    /// </summary>
    public class AlertControl : Component
    {
        private readonly List<AlertWindow> windows = new List<AlertWindow>();
        private int autoFormDelay = 7000;

        public AlertControl()
        {
            AppearanceHotTrackedText = new AppearanceObject();
            AppearanceText = new AppearanceObject();
            FormMaxCount = 0;
        }

        public AlertControl(IContainer container) : this()
        {
            container.Add(this);
        }

        /// <summary>
        /// AllowHotTrack and AppearanceHotTrackedText are only stored; the window never hot-tracks
        /// its text.
        /// </summary>
        public bool AllowHotTrack { get; set; }
        public AppearanceObject AppearanceHotTrackedText { get; private set; }
        public AppearanceObject AppearanceText { get; private set; }
        public bool AutoHeight { get; set; }
        /// <summary>Most alerts on screen at once (0 = no limit); the oldest closes to make room.</summary>
        public int FormMaxCount { get; set; }
        /// <summary>
        /// Only stored; every alert appears at once, without the fade, slide or move that
        /// DevExpress animates.
        /// </summary>
        public AlertFormShowingEffect FormShowingEffect { get; set; }
        /// <summary>
        /// Only stored; no pin button is drawn, so an alert cannot be pinned open.
        /// </summary>
        public bool ShowPinButton { get; set; }

        public event AlertFormClosingEventHandler FormClosing;

        /// <summary>Restarts the open alerts' countdown with the new delay; 0 closes them at once.</summary>
        public int AutoFormDelay
        {
            get { return autoFormDelay; }
            set
            {
                autoFormDelay = value;
                foreach (AlertWindow w in windows.ToArray())
                {
                    w.Restart(value);
                }
            }
        }

        public void Show(Form owner, AlertInfo info)
        {
            while (FormMaxCount > 0 && windows.Count >= FormMaxCount)
            {
                AlertWindow old = windows[0];
                windows.Remove(old);
                old.Close();
            }
            AlertWindow w = new AlertWindow(this, info);
            Rectangle area = owner != null ? Screen.FromControl(owner).WorkingArea : Screen.PrimaryScreen.WorkingArea;
            w.Location = new Point(area.Right - w.Width - 8, area.Bottom - (w.Height + 8) * (windows.Count + 1));
            w.FormClosed += (s, e) =>
            {
                windows.Remove(w);
                if (FormClosing != null)
                {
                    FormClosing(this, new AlertFormClosingEventArgs(info));
                }
            };
            windows.Add(w);
            w.Show();
            w.Restart(autoFormDelay);
        }

        private class AlertWindow : Form
        {
            private readonly AlertControl control;
            private readonly AlertInfo info;
            private readonly Timer timer = new Timer();
            private readonly Font captionFont;

            public AlertWindow(AlertControl control, AlertInfo info)
            {
                this.control = control;
                this.info = info;
                FormBorderStyle = FormBorderStyle.None;
                ShowInTaskbar = false;
                TopMost = true;
                StartPosition = FormStartPosition.Manual;
                BackColor = Color.FromArgb(240, 244, 250);
                captionFont = new Font(TextFont, FontStyle.Bold);
                int height = 100;
                if (control.AutoHeight)
                {
                    height = Math.Max(60, 34 + TextRenderer.MeasureText(info.Text ?? "", TextFont, new Size(280, 0), TextFormatFlags.WordBreak).Height + 12);
                }
                Size = new Size(300, height);
                timer.Tick += (s, e) => Close();
                Click += (s, e) => Close();
            }

            protected override bool ShowWithoutActivation { get { return true; } }

            private Font TextFont { get { return control.AppearanceText.Font ?? Font; } }

            public void Restart(int delay)
            {
                timer.Stop();
                if (delay <= 0)
                {
                    Close();
                    return;
                }
                timer.Interval = delay;
                timer.Start();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                Graphics g = e.Graphics;
                Color textBack = control.AppearanceText.BackColor;
                if (!textBack.IsEmpty && textBack.A == 255)
                {
                    g.Clear(textBack);
                }
                g.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
                TextRenderer.DrawText(g, info.Caption, captionFont, new Rectangle(10, 6, Width - 40, 22), ForeColor, TextFormatFlags.EndEllipsis);
                // The close glyph is only drawn; a click anywhere on the window closes it.
                TextRenderer.DrawText(g, "×", Font, new Rectangle(Width - 26, 6, 18, 18), ForeColor, TextFormatFlags.HorizontalCenter);
                Color fore = control.AppearanceText.ForeColor.IsEmpty ? ForeColor : control.AppearanceText.ForeColor;
                TextRenderer.DrawText(g, info.Text, TextFont, new Rectangle(10, 34, Width - 20, Height - 40), fore, TextFormatFlags.WordBreak);
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    timer.Dispose();
                    captionFont.Dispose();
                }
                base.Dispose(disposing);
            }
        }
    }
}
