/*
 * A filtering drop-down: text typed into the combo box narrows the DataSource dictionary, and the
 * matches fill a TreeView shown as a popup under the box. ExpandTv moves that tree onto the host
 * Form found on Load so it can draw past the control's 25-pixel height, which means DataBind, and
 * any text change that reaches it, needs Load to have run. Arrow keys move a highlighted node.
 * Enter or a mouse click copies the node's text into the box and its key into Value, then calls
 * ValueChangeDelegate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace  LorsaTra.UserControls
{
    public partial class CusFilterCombox : UserControl
    {
        /// <summary>
        /// Keys are what Value and each node's Tag hold, and values are descriptions that fill slot
        /// {1} of FormatDisplayText. The text-change handler matches the whole box text against
        /// both.
        /// </summary>
        public Dictionary<string, string> DataSource = new Dictionary<string, string>();
        public string Value = "";
        bool isExpand;
        /// <summary>
        /// Slot {0} gets the key padded to 15 characters and slot {1} the description. Trim strips
        /// only the ends, so with this default the key "IF" shows as "[IF" plus 13 spaces and "]",
        /// and no description is shown.
        /// </summary>
        private string _formatDisplayText = "[{0}]";
        /// <summary>
        /// Caps the popup at maxItem rows of 20 pixels each; with 10, twenty-five matches still
        /// give a 200-pixel tree.
        /// </summary>
        public int maxItem = 10;
        public delegate void ValueChangedelegate();
        public ValueChangedelegate ValueChangeDelegate;
        public CusFilterCombox()
        {
            InitializeComponent();
        }

        private Form form;
        private void FilterCombox_Load(object sender, EventArgs e)
        {
            GetForm(this.Parent, ref form);
            // Converts the point just under the 24-pixel combo box from control to form
            // coordinates, because the tree will live on the form.
            tvSoruce.Location = form.PointToClient(this.PointToScreen(new System.Drawing.Point(0, 24)));
            tvSoruce.Width = this.Width;
        }

        /// <summary>
        /// _value plays the part of a DataSource key (it fills slot {0} and Value) and _key the
        /// description (slot {1}); isshow matters only when clearing.
        /// </summary>
        public void SetValue(string _value, string _key, bool isshow = true)
        {

            if (_value == "" && _key == "")
            {
                // With isshow false the handler is unhooked, so clearing neither runs the filter
                // nor rebinds the list.
                if (!isshow)
                {
                    cbBox.TextChanged -= cbBox_TextChanged;
                }
                cbBox.Text = "";
                if (!isshow)
                {
                    cbBox.TextChanged += cbBox_TextChanged;
                }
                Value = "";

            }
            else
            {
                // TextChanged stays hooked here, so this runs the handler's lookup and DataBind.
                // Assigning Value on the next line afterwards makes _value win over whatever the
                // lookup found.
                cbBox.Text = string.Format(FormatDisplayText, _value.PadRight(15, ' '), _key).Trim();
                Value = _value;
            }
            this.tvSoruce.Height = 0;
        }

        public void DataBind(string _filter)
        {
            this.tvSoruce.BeginUpdate();
            this.tvSoruce.Nodes.Clear();
            Dictionary<string, string> _datasource = new Dictionary<string, string>();
            if (_filter != "")
            {
                // Raw Contains is case-sensitive while the ChineseToSpell forms are lower-cased,
                // so an upper-case filter can match only the raw key or description.
                _datasource = DataSource.Where(model => model.Key.Contains(_filter) || model.Value.Contains(_filter) || ChineseToSpell.Convert(model.Key).ToLower().Contains(_filter) || ChineseToSpell.Convert(model.Value).ToLower().Contains(_filter)).ToDictionary(i => i.Key, i => i.Value);
            }
            else
            {
                _datasource = DataSource;
            }
            foreach (string _key in _datasource.Keys)
            {
                TreeNode _node = new TreeNode();
                _node.Text = string.Format(FormatDisplayText, _key.PadRight(15, ' '), _datasource[_key] == "" ? "" : _datasource[_key]).Trim();
                // Text carries the formatted display and Tag the raw key; both picks, Enter and
                // click, read Value from Tag.
                _node.Tag = _key;
                this.tvSoruce.Nodes.Add(_node);
            }
            try
            {
                // Height is 20 pixels per match up to maxItem rows: 3 matches give 60 and none
                // give 0, and a height of 0 hides the popup.
                if (_datasource.Count > maxItem)
                {
                    this.tvSoruce.Height = maxItem * 20;
                }
                else
                {
                    this.tvSoruce.Height = _datasource.Count * 20;
                }

                if (this.tvSoruce.Height != 0)
                {
                    ExpandTv(true);
                }
                else
                {
                    ExpandTv(false);
                }

                if (this.tvSoruce.Nodes.Count > 0)
                {
                    this.tvSoruce.SelectedNode = this.tvSoruce.Nodes[0];
                    this.tvSoruce.SelectedNode.ForeColor = Color.White;
                    this.tvSoruce.SelectedNode.BackColor = Color.FromArgb(51, 153, 255);
                }
            }
            finally
            {
                this.tvSoruce.EndUpdate();
            }

        }

        private void cbBox_TextChanged(object sender, EventArgs e)
        {

            if (cbBox.Text.Trim() == "")
            {
                Value = "";
            }
            else if (DataSource.Keys.Contains(cbBox.Text))
            {
                Value = cbBox.Text;
            }
            else if (DataSource.Values.Contains(cbBox.Text))
            {

                // With duplicate descriptions, the first matching entry in enumeration order
                // supplies the key.
                Value = DataSource.Where(i => i.Value == cbBox.Text).ToDictionary(i => i.Key, i => i.Value).Keys.ElementAt(0);
            }

            else
            {
                Value = "";

            }
            DataBind(cbBox.Text);
        }

        private void cbBox_KeyDown(object sender, KeyEventArgs e)
        {
            // End is excluded because Enter sends {End} after closing the popup, and that key must
            // not rebind and reopen the list. Otherwise a key press while the popup is closed
            // rebinds the full list and selects the node whose Tag equals Value.
            if (!isExpand && e.KeyCode != Keys.End)
            {
                DataBind("");
                if (Value != "")
                {
                    foreach (TreeNode _node in this.tvSoruce.Nodes)
                    {
                        if (_node.Tag.ToString() != "")
                        {
                            if (_node.Tag.ToString() == Value)
                            {
                                this.tvSoruce.SelectedNode = _node;
                            }
                        }

                    }
                }
            }
            if (e.KeyCode == Keys.Down)
            {
                if (this.tvSoruce.SelectedNode != null)
                {
                    // Down wraps from the last node to the first, and Up from the first to the
                    // last: with 3 nodes, Down on index 2 selects index 0.
                    if (this.tvSoruce.SelectedNode.Index + 1 >= this.tvSoruce.Nodes.Count)
                    {
                        this.tvSoruce.SelectedNode = this.tvSoruce.Nodes[0];
                    }
                    else
                    {
                        this.tvSoruce.SelectedNode = this.tvSoruce.Nodes[this.tvSoruce.SelectedNode.Index + 1];
                    }
                }
                else if (this.tvSoruce.Nodes.Count > 0)
                {
                    this.tvSoruce.SelectedNode = this.tvSoruce.Nodes[0];
                }
            }
            else if (e.KeyCode == Keys.Up)
            {
                if (this.tvSoruce.SelectedNode != null)
                {
                    if (this.tvSoruce.SelectedNode.Index == 0)
                    {
                        this.tvSoruce.SelectedNode = this.tvSoruce.Nodes[this.tvSoruce.Nodes.Count - 1];
                    }
                    else
                    {
                        this.tvSoruce.SelectedNode = this.tvSoruce.Nodes[this.tvSoruce.SelectedNode.Index - 1];
                    }
                }
                else if (this.tvSoruce.Nodes.Count > 0)
                {
                    this.tvSoruce.SelectedNode = this.tvSoruce.Nodes[this.tvSoruce.Nodes.Count - 1];
                }
            }


            // AfterSelect resets only the other nodes' colours, so the new selection is painted
            // here after every key.
            if (this.tvSoruce.SelectedNode != null)
            {
                this.tvSoruce.SelectedNode.ForeColor = Color.White;
                this.tvSoruce.SelectedNode.BackColor = Color.FromArgb(51, 153, 255);
            }
            if (e.KeyCode == Keys.Return)
            {
                if (this.tvSoruce.SelectedNode != null)
                {
                    // The handler is unhooked while the formatted node text goes into the box, so
                    // the text is not re-filtered and Value comes from Tag instead.
                    cbBox.TextChanged -= cbBox_TextChanged;

                    cbBox.Text = this.tvSoruce.SelectedNode.Text;
                    cbBox.TextChanged += cbBox_TextChanged;
                    Value = this.tvSoruce.SelectedNode.Tag.ToString();
                    if (ValueChangeDelegate != null)
                    {
                        ValueChangeDelegate();
                    }
                    // Moves the caret to the end of the text; the resulting End key passes the
                    // check at the top without reopening the list.
                    SendKeys.Send("{End}");
                    ExpandTv(false);
                }
            }
        }

        private void tvSoruce_AfterSelect(object sender, TreeViewEventArgs e)
        {
            foreach (TreeNode _node in this.tvSoruce.Nodes)
            {
                if (_node != this.tvSoruce.SelectedNode)
                {
                    _node.BackColor = Color.Empty;
                    _node.ForeColor = Color.Black;

                }
            }
        }

        private void tvSoruce_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Here TextChanged stays hooked, so the filter runs on the node text before Value is
            // overwritten from Tag and the popup is closed.
            cbBox.Text = e.Node.Text;
            Value = e.Node.Tag.ToString();

            if (ValueChangeDelegate != null)
            {
                ValueChangeDelegate();
            }
            ExpandTv(false);
        }

        private void cbBox_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (isExpand)
            {
                ExpandTv(false);
            }
            else
            {
                DataBind("");
                foreach (TreeNode _node in this.tvSoruce.Nodes)
                {
                    if (_node.Tag.ToString() != "")
                    {
                        if (_node.Tag.ToString() == Value)
                        {
                            this.tvSoruce.SelectedNode = _node;
                        }
                    }
                    
                }
                if (this.tvSoruce.SelectedNode != null)
                {
                    this.tvSoruce.SelectedNode.ForeColor = Color.White;
                    this.tvSoruce.SelectedNode.BackColor = Color.FromArgb(51, 153, 255);
                }
            }
        }

        public void GetForm(Object _obj, ref Form _form)
        {
            // Walks up the Parent chain until it reaches a Form; it has no other stopping case, so
            // the control must sit on a Form when Load fires.
            if (_obj is Form)
            {
                _form = _obj as Form;
            }
            else
            {
                Control _cs = _obj as Control;
                GetForm(_cs.Parent, ref _form);
            }
        }

        [Description("DisplayText")]
        [Browsable(true), Category("Layout")]
        public string FormatDisplayText
        {
            get { return _formatDisplayText; }
            set { _formatDisplayText = value; }
        }


        private void CusFilterCombox_Leave(object sender, EventArgs e)
        {
            // Once expanded, the tree is a child of the form, so focus moving into it fires this
            // Leave. The popup closes only when none of the three controls holds focus.
            if (!this.Focused && !this.cbBox.Focused && !this.tvSoruce.Focused)
            {
                ExpandTv(false);
            }

        }

        private void tvSoruce_Leave(object sender, EventArgs e)
        {
            if (!this.Focused && !this.cbBox.Focused && !this.tvSoruce.Focused)
            {
                ExpandTv(false);
            }
        }

        /// <summary>
        /// 获取字符串长度
        /// </summary>
        /// <param name="str">string类型字符串</param>
        /// <returns>中文为2个字节，英文为1个字节</returns>
        public static int GetLength(string str)
        {
            if (str == null || str.Length == 0)
            {
                return 0;
            }
            else
            {
                int length = str.Length;
                int count1 = length;
                for (int i = 0; i < length; i++)
                {
                    // Any char above 128 counts twice and 128 itself once: "ab中" gives 3 + 1 = 4.
                    if (str[i] > 128)
                    {
                        count1++;
                    }
                }
                return count1;
            }
        }


        public void ExpandTv(bool arg)
        {
            // Showing recomputes the position each time, adds the tree to the form only once and
            // brings it above the form's other controls; hiding also sets the height to 0.
            this.tvSoruce.BeginUpdate();

            if (arg)
            {
                Point pos = new Point();
                pos = form.PointToClient(this.PointToScreen(new System.Drawing.Point(0, 24)));
                tvSoruce.Location = pos;
                if (!form.Controls.Contains(tvSoruce))
                {
                    form.Controls.Add(tvSoruce);
                }
                this.tvSoruce.BringToFront();
                isExpand = true;
                this.tvSoruce.Visible = true;
            }
            else
            {
                this.tvSoruce.Visible = false;
                this.tvSoruce.Height = 0;
                isExpand = false;
            }
            this.tvSoruce.EndUpdate();
        }
    }
}
