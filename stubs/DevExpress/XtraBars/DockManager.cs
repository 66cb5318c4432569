// Replaces DevExpress (DevExpress.XtraBars.Docking.DockManager) for this program.
//
// Every panel floats in a window of its own, owned by the manager's Form.
//
// Layout file written by SaveLayoutToXml and read by RestoreLayoutFromXml (this replacement's own
// format, UTF-8):
//   <DockLayout>
//     <Panel Name="委托" Text="委托" Visibility="Visible" X="120" Y="140" Width="600" Height="300" />
//     <Panel Name="持仓" Text="持仓" Visibility="Hidden" X="150" Y="470" Width="600" Height="300" />
//   </DockLayout>
// One Panel element per panel, in Panels order. Text is the caption (the shell matches plug-ins
// by it), Name the panel's name, Visibility a DockVisibility name (Visible, Hidden, AutoHide) and
// X/Y/Width/Height the floating window's screen bounds. Restoring reuses the panel of the same
// Name or adds one with an empty container. A file that is not XML or whose root is not
// DockLayout throws.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;

namespace DevExpress.XtraBars.Docking
{
    public class DockManager : Component, ISupportInitialize
    {
        private readonly List<DockPanel> panels = new List<DockPanel>();
        private ContainerControl form;
        private int updateCount;

        public DockManager()
        {
            Panels = new ReadOnlyCollection<DockPanel>(panels);
            TopZIndexControls = new StringCollection();
        }

        public DockManager(IContainer container) : this()
        {
            container.Add(this);
        }

        public BarAndDockingController Controller { get; set; }
        public StringCollection TopZIndexControls { get; private set; }
        public ReadOnlyCollection<DockPanel> Panels { get; private set; }

        /// <summary>The form that owns the floating windows; they show only while it is shown.</summary>
        public ContainerControl Form
        {
            get { return form; }
            set
            {
                if (form != null)
                {
                    form.VisibleChanged -= OnFormVisibleChanged;
                }
                form = value;
                if (form != null)
                {
                    form.VisibleChanged += OnFormVisibleChanged;
                }
            }
        }

        internal bool Updating { get { return updateCount > 0; } }

        private void OnFormVisibleChanged(object sender, EventArgs e)
        {
            ApplyVisibility();
        }

        private void ApplyVisibility()
        {
            foreach (DockPanel p in panels.ToArray())
            {
                p.ApplyVisibility();
            }
        }

        /// <summary>Adds a visible panel in a new floating window, cascaded from the form's corner.</summary>
        public DockPanel AddPanel(DockingStyle dock)
        {
            DockPanel p = new DockPanel(this);
            Point at = form != null ? form.Location : Point.Empty;
            int step = 30 * (panels.Count % 8);
            p.FloatForm.Bounds = new Rectangle(at.X + 40 + step, at.Y + 80 + step, 600, 300);
            panels.Add(p);
            p.ApplyVisibility();
            return p;
        }

        internal void Remove(DockPanel p)
        {
            panels.Remove(p);
        }

        /// <summary>Holds back showing and hiding windows until the matching EndUpdate.</summary>
        public void BeginUpdate()
        {
            updateCount++;
        }

        public void EndUpdate()
        {
            if (updateCount > 0 && --updateCount == 0)
            {
                ApplyVisibility();
            }
        }

        /// <summary>Disposes every panel, leaving the manager empty.</summary>
        public void Clear()
        {
            while (panels.Count > 0)
            {
                panels[panels.Count - 1].Dispose();
            }
        }

        public void SaveLayoutToXml(string path)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("DockLayout");
            doc.AppendChild(root);
            foreach (DockPanel p in panels)
            {
                XmlElement e = doc.CreateElement("Panel");
                Rectangle b = p.FloatForm.Bounds;
                e.SetAttribute("Name", p.Name);
                e.SetAttribute("Text", p.Text);
                e.SetAttribute("Visibility", p.Visibility.ToString());
                e.SetAttribute("X", b.X.ToString(CultureInfo.InvariantCulture));
                e.SetAttribute("Y", b.Y.ToString(CultureInfo.InvariantCulture));
                e.SetAttribute("Width", b.Width.ToString(CultureInfo.InvariantCulture));
                e.SetAttribute("Height", b.Height.ToString(CultureInfo.InvariantCulture));
                root.AppendChild(e);
            }
            doc.Save(path);
        }

        public void RestoreLayoutFromXml(string path)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            if (doc.DocumentElement.Name != "DockLayout")
            {
                throw new XmlException("Not a dock layout: " + path);
            }
            BeginUpdate();
            try
            {
                foreach (XmlElement e in doc.DocumentElement.SelectNodes("Panel"))
                {
                    string name = e.GetAttribute("Name");
                    DockPanel p = panels.Find(x => x.Name == name) ?? AddPanel(DockingStyle.Float);
                    p.Name = name;
                    p.Text = p.TabText = e.GetAttribute("Text");
                    p.FloatForm.Bounds = new Rectangle(Int(e, "X"), Int(e, "Y"), Int(e, "Width"), Int(e, "Height"));
                    p.Visibility = (DockVisibility)Enum.Parse(typeof(DockVisibility), e.GetAttribute("Visibility"));
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        private static int Int(XmlElement e, string attribute)
        {
            return int.Parse(e.GetAttribute(attribute), CultureInfo.InvariantCulture);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Clear();
            }
            base.Dispose(disposing);
        }
    }
}
