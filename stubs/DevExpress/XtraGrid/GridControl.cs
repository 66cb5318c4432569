// Replaces DevExpress (DevExpress.XtraGrid.GridControl) for this program: a control that shows
// its main view's data in a DataGridView, with a footer strip for the column summaries.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class ViewRepositoryCollection : List<BaseView>
    {
        public void AddRange(BaseView[] views)
        {
            base.AddRange(views);
        }
    }

    public class GridControl : Control, ISupportInitialize
    {
        internal readonly GridBox Box;
        internal readonly GridFooter Footer;
        private BaseView mainView;
        private object dataSource;
        private ToolTipController toolTipController;

        public GridControl()
        {
            ViewCollection = new ViewRepositoryCollection();
            LookAndFeel = new UserLookAndFeel();
            Box = new GridBox(this);
            Box.Dock = DockStyle.Fill;
            Footer = new GridFooter(this);
            Footer.Dock = DockStyle.Bottom;
            Footer.Visible = false;
            Controls.Add(Box);
            Controls.Add(Footer);
            Size = new Size(400, 200);
        }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                if (mainView == value)
                {
                    return;
                }
                GridView old = mainView as GridView;
                mainView = value;
                if (old != null)
                {
                    old.Detach();
                }
                if (value != null)
                {
                    value.GridControl = this;
                }
                GridView view = value as GridView;
                if (view != null)
                {
                    view.Attach();
                }
                else
                {
                    Box.Clear();
                    Footer.Visible = false;
                }
            }
        }

        /// <summary>A DataTable (or DataView); the main view shows it through a DataView.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                GridView view = mainView as GridView;
                if (view != null)
                {
                    view.Bind();
                }
            }
        }

        public ViewRepositoryCollection ViewCollection { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }

        public ToolTipController ToolTipController
        {
            get { return toolTipController; }
            set { toolTipController = value; }
        }

        internal GridView View
        {
            get { return mainView as GridView; }
        }

        public override bool AllowDrop
        {
            get { return base.AllowDrop; }
            set
            {
                base.AllowDrop = value;
                Box.AllowDrop = value;
            }
        }

        /// <summary>
        /// Returns the main view for any point inside the control and null outside it, unlike
        /// DevExpress, which returns the view actually under the point, including a detail view.
        /// </summary>
        public BaseView GetViewAt(Point point)
        {
            return ClientRectangle.Contains(point) ? mainView : null;
        }

        /// <summary>Writes the visible columns and rows, as displayed, to a CSV file.</summary>
        public void ExportToCsv(string filePath)
        {
            if (View != null)
            {
                View.ExportToCsv(filePath);
            }
        }

        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
            if (ContextMenuStrip != null)
            {
                ContextMenuStrip.Opening -= ContextMenuStrip_Opening;
                ContextMenuStrip.Opening += ContextMenuStrip_Opening;
            }
        }

        /// <summary>A column header shows the column menu instead of the control's menu.</summary>
        private void ContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            if (View != null && View.OptionsMenu.EnableColumnMenu && Box.IsOverHeader(MousePosition))
            {
                e.Cancel = true;
            }
        }

        internal void RaiseMouseDown(MouseEventArgs e)
        {
            OnMouseDown(e);
        }

        internal void RaiseMouseUp(MouseEventArgs e)
        {
            OnMouseUp(e);
        }

        internal void RaiseMouseMove(MouseEventArgs e)
        {
            OnMouseMove(e);
            if (toolTipController != null)
            {
                toolTipController.OnMouseMove(this, Box, e.Location);
            }
        }

        internal void RaiseDragOver(DragEventArgs e)
        {
            OnDragOver(e);
        }

        internal void RaiseDragDrop(DragEventArgs e)
        {
            OnDragDrop(e);
        }

        protected override void Dispose(bool disposing)
        {
            // An undisposed popup would be finalized after the display is gone.
            if (disposing && View != null && View.FilterDropDown != null)
            {
                View.FilterDropDown.Dispose();
                View.FilterDropDown = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Empty here, so nothing is held back between BeginInit and EndInit, unlike DevExpress,
        /// which defers the control's initialization until EndInit.
        /// </summary>
        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
