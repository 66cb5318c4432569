// Replaces DevExpress (DevExpress.XtraEditors.Controls) for this program.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
    public enum CheckStyles { Standard, Radio }

    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public enum ButtonPredefines { Ellipsis, Combo, Close, Glyph }

    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; set; }
    }

    public class EditorButtonCollection : List<EditorButton>
    {
        internal event EventHandler Changed;

        public new void AddRange(IEnumerable<EditorButton> buttons)
        {
            base.AddRange(buttons);
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; private set; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class QueryCheckStateByValueEventArgs : EventArgs
    {
        public QueryCheckStateByValueEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; private set; }
        public CheckState CheckState { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void QueryCheckStateByValueEventHandler(object sender, QueryCheckStateByValueEventArgs e);

    public class CheckedListBoxItem
    {
        private CheckState checkState;
        internal CheckedListBoxItemCollection Owner;

        public CheckedListBoxItem(object value)
        {
            Value = value;
        }

        public object Value { get; set; }

        public CheckState CheckState
        {
            get { return checkState; }
            set
            {
                checkState = value;
                if (Owner != null)
                {
                    Owner.OnCheckStateSet(this);
                }
            }
        }

        /// <summary>Records a state the list box already shows.</summary>
        internal void SetShownState(CheckState value)
        {
            checkState = value;
        }

        public override string ToString()
        {
            return Value == null ? "" : Value.ToString();
        }
    }

    /// <summary>Items of a checked list; when it belongs to a list box, changes show there.</summary>
    public class CheckedListBoxItemCollection
    {
        private readonly List<CheckedListBoxItem> items = new List<CheckedListBoxItem>();
        internal CheckedListBox Box;

        public int Count { get { return items.Count; } }

        public CheckedListBoxItem this[int index] { get { return items[index]; } }

        public void Add(object value)
        {
            Insert(items.Count, value as CheckedListBoxItem ?? new CheckedListBoxItem(value));
        }

        public void Insert(int index, CheckedListBoxItem item)
        {
            item.Owner = this;
            items.Insert(index, item);
            if (Box != null)
            {
                Box.Items.Insert(index, item);
                Box.SetItemCheckState(index, item.CheckState);
            }
        }

        internal void OnCheckStateSet(CheckedListBoxItem item)
        {
            int index = items.IndexOf(item);
            if (Box != null && index >= 0 && Box.GetItemCheckState(index) != item.CheckState)
            {
                Box.SetItemCheckState(index, item.CheckState);
            }
        }
    }

    public class ComboBoxItemCollection : List<object>
    {
    }
}
