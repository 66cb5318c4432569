// Replaces DevExpress (DevExpress.XtraEditors.Repository) for this program: the settings of an
// editor, shared by a standalone editor and the grid cells that use it.
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public RepositoryItem()
        {
            Appearance = new AppearanceObject();
        }

        public AppearanceObject Appearance { get; private set; }

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub. In DevExpress they hold back change
        /// notifications until initialization ends.
        /// </summary>
        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
    }

    public class RepositoryItemComboBox : RepositoryItemTextEdit
    {
        public RepositoryItemComboBox()
        {
            Buttons = new EditorButtonCollection();
            Items = new ComboBoxItemCollection();
        }

        public EditorButtonCollection Buttons { get; private set; }
        public ComboBoxItemCollection Items { get; private set; }
        public TextEditStyles TextEditStyle { get; set; }

        /// <summary>Raised by the grid's cell editor with a ComboBoxEdit as sender.</summary>
        public event EventHandler SelectedIndexChanged;

        internal void RaiseSelectedIndexChanged(object editor)
        {
            if (SelectedIndexChanged != null)
            {
                SelectedIndexChanged(editor, EventArgs.Empty);
            }
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public CheckStyles CheckStyle { get; set; }

        public event QueryCheckStateByValueEventHandler QueryCheckStateByValue;

        /// <summary>The check state a cell value shows: the handler decides, else the value as a bool.</summary>
        internal bool IsChecked(object value)
        {
            if (QueryCheckStateByValue != null)
            {
                QueryCheckStateByValueEventArgs e = new QueryCheckStateByValueEventArgs(value);
                QueryCheckStateByValue(this, e);
                if (e.Handled)
                {
                    return e.CheckState == System.Windows.Forms.CheckState.Checked;
                }
            }
            if (value is bool)
            {
                return (bool)value;
            }
            bool b;
            return value != null && bool.TryParse(value.ToString(), out b) && b;
        }
    }

    /// <summary>The checked list a grid column's filter button opens.</summary>
    public class RepositoryItemCheckedComboBoxEdit : RepositoryItem
    {
        public RepositoryItemCheckedComboBoxEdit()
        {
            Items = new CheckedListBoxItemCollection();
        }

        public CheckedListBoxItemCollection Items { get; private set; }
        public Size PopupFormMinSize { get; set; }

        public event EventHandler Popup;

        /// <summary>
        /// BeginUpdate and EndUpdate do nothing in this stub. In DevExpress they hold back updates
        /// while the items change.
        /// </summary>
        public void BeginUpdate()
        {
        }

        public void EndUpdate()
        {
        }

        internal void RaisePopup(object popupControl)
        {
            if (Popup != null)
            {
                Popup(popupControl, EventArgs.Empty);
            }
        }
    }
}
