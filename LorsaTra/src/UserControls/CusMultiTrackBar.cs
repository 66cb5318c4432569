/*
 * Draws a horizontal bar split into coloured panels (green, yellow, orange and red by default),
 * with draggable handle images between them, and maps pixel positions to a value range that may
 * run up or down. Load builds the panels, handles, tooltips and text labels, and pairs each handle
 * with its two neighbouring panels in a TrackRule. SetValue sets the range and the pixel scale,
 * and refreshes every panel label once rules exist. Dragging a handle resizes its two panels and
 * rewrites their percent labels, value tags and region lines. The "a至b" Tag strings hold the
 * current ranges: GetRegionValue parses them back, and SetRegionValue moves the handles from a
 * list of values and rewrites the tags.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace LorsaTra.UserControls
{
    /// <summary>
    /// 滚动条
    /// </summary>
    public partial class CusMultiTrackBar : UserControl
    {
        /// <summary>
        /// 每个像素宽度对应的值
        /// </summary>
        public double px1Len; 
        /// <summary>
        /// Number of panels. Load reads trackColors[i] for each one, and the region labels name
        /// only four colours, so it must not exceed the four colours added in the constructor. It
        /// is read only in Load, so it has to be set before the control loads.
        /// </summary>
        public int trackCount = 4;
        public List<Color> trackColors = new List<Color>();
        public List<Color> trackColors1 = new List<Color>(); 
        /// <summary>
        /// Range ends that Load reads for layout; SetValue overwrites them. When startValue is
        /// larger, the bar counts downward.
        /// </summary>
        public double startValue;
        public double endValue = 100;
        /// <summary>
        /// Drag state: pbDownX is the mouse X inside the handle at press time, and pbDown is true
        /// from the press until release or until a drag hits a limit.
        /// </summary>
        private int pbDownX;
        private bool pbDown;
        /// <summary>
        /// One rule per handle, in left-to-right order, filled by Load. Neighbouring rules share a
        /// panel, since rule i's NextPanel is rule i+1's BackPanel.
        /// </summary>
        public List<TrackRule> trs = new List<TrackRule>();
        /// <summary>
        /// One tooltip per panel, tagged with the panel index as a string, which the hover handlers
        /// match against the Name of the panel's label.
        /// </summary>
        public List<ToolTip> toolTips = new List<ToolTip>();
        /// <summary>
        /// 值是否是从小到大增加的
        /// </summary>
        public bool psDic = true; 
        /// <summary>
        /// Labels for the two range ends and one text line per colour region; SetValue, dragging
        /// and SetRegionValue rewrite their text.
        /// </summary>
        private Label lblRangeLeft = new Label();
        private Label lblRangeRight = new Label();
        private Label lblGreenRegion = new Label();
        private Label lblYellowRegion = new Label();
        private Label lblOrangeRegion = new Label();
        private Label lblRedRegion = new Label();

        public CusMultiTrackBar()
        {
            InitializeComponent();
            // trackColors supplies the panel colours in index order, so its count limits
            // trackCount.
            trackColors.Add(Color.Green);
            trackColors.Add(Color.Yellow);
            trackColors.Add(Color.Orange);
            trackColors.Add(Color.Red);
            trackColors1.Add(Color.Green);
            trackColors1.Add(Color.Yellow);
            trackColors1.Add(Color.Orange);
            trackColors1.Add(Color.Red);
        }

        #region 事件
        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MultiTrackBar_Load(object sender, EventArgs e)
        {
            // trs is still empty here, so this only sets px1Len, psDic and the two end labels; the
            // panel labels are computed inline below.
            SetValue(startValue, endValue);

            for (int i = 0; i < trackCount; i++)
            {
                Panel pan = new Panel();
                pan.BorderStyle = BorderStyle.Fixed3D;
                // Integer division: with Width 500 and four tracks, each panel is 125 px wide and
                // starts at 125*i, and any remainder is left uncovered on the right.
                pan.Size = new Size(this.Width / trackCount, 18);
                pan.BackColor = trackColors[i];
                pan.Location = new Point(this.Width / trackCount * i, 13);

                Label la = new Label();
                // Values at the panel's left and right edges, walking from startValue by px1Len
                // per pixel, downward when psDic is false. Example: a range of 0 to 100 on 500 px
                // gives px1Len 0.2, so panel 1 (X 125, width 125) covers 25 to 50.
                double startValue2 = psDic ? startValue + pan.Location.X * px1Len : startValue - pan.Location.X * px1Len;
                double endValue2 = psDic ? startValue + (pan.Location.X + pan.Width) * px1Len : startValue - (pan.Location.X + pan.Width) * px1Len;
                // The label shows where the panel begins as a fraction of the whole range, not its
                // width: panel 1 above gives 25/100, shown as 25.00%. For a 100-to-0 range the
                // same panel spans 75 to 50 and also shows 25.00%.
                double percent =(psDic?(startValue2-startValue):(startValue-startValue2))/(psDic ? endValue - startValue : startValue - endValue);
                la.Text = (percent * 100).ToString("N2") + "%";
                la.Tag = startValue2.ToString("N2") + "至" + endValue2.ToString("N2");
                pan.Tag = startValue2.ToString("N2") + "至" + endValue2.ToString("N2");
                la.Font = FuncHelper.getFont("微软雅黑", "8.5", "8.5", "False", "False", "False", "False");
                la.ForeColor = Color.Black;
                // The label's Name is the panel index, the key that ties the panel to its tooltip.
                la.Name = i.ToString();
                la.Location = new Point(0, -1);
                // Hovering either the label or its panel shows all tooltips; leaving either hides
                // them.
                la.MouseEnter += new EventHandler(panel_MouseEnter);
                la.MouseLeave += new EventHandler(panel_MouseLeave);
                la.AutoSize = true;

                ToolTip tt = new ToolTip();
                tt.Tag = la.Name;
                toolTips.Add(tt);

                pan.Controls.Add(la);
                pan.MouseEnter += new EventHandler(panel_MouseEnter);
                pan.MouseLeave += new EventHandler(panel_MouseLeave);

                this.Controls.Add(pan);

                // A handle goes only between neighbouring panels, so there are trackCount-1
                // handles.
                if (trackCount - 1 != i)
                {
                    PictureBox pb = new PictureBox();
                    pb.Cursor = Cursors.Hand;
                    pb.BackgroundImageLayout = ImageLayout.Stretch;
                    // The path is relative to the process's current directory. A missing file
                    // throws and stops Load. The bytes are read through File so the backslash path
                    // also resolves under Mono, whose native image loader does not map it.
                    pb.BackgroundImage = Image.FromStream(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(".\\oem\\track.png")));
                    pb.Size = new Size(8, 15);
                    // The 8 px handle sits 4 px left of the boundary so that it is centred on it,
                    // e.g. at X 121 for the boundary at 125. Its Tag is the handle index, which
                    // later picks which region labels to update.
                    pb.Location = new Point(this.Width / trackCount * (i + 1) - 4, -1);
                    pb.MouseDown += new MouseEventHandler(pb_MouseDown);
                    pb.MouseMove += new MouseEventHandler(pb_MouseMove);
                    pb.MouseUp += new MouseEventHandler(pb_MouseUp);
                    pb.Tag = i;
                    this.Controls.Add(pb);
                }
            }
            // Relies on the add order above (panel, handle, panel, ...): for handle i,
            // Controls[2i] is the panel on its left, Controls[2i+1] the handle and Controls[2i+2]
            // the panel on its right. Any child control added before this point would shift these
            // indexes.
            for (int i = 0; i < trackCount - 1; i++)
            {
                TrackRule tr = new TrackRule();
                tr.BackPanel = this.Controls[i * 2] as Panel;
                tr.NextPanel = this.Controls[i * 2 + 2] as Panel;
                tr.PbTrack = this.Controls[i * 2 + 1] as PictureBox;
                trs.Add(tr);
            }

            lblRangeLeft.Font = FuncHelper.getFont("微软雅黑", "9", "9", "False", "False", "False", "False");
            lblRangeLeft.Location = new Point(0, 0);

            lblRangeRight.Font = FuncHelper.getFont("微软雅黑", "9", "9", "False", "False", "False", "False");
            lblRangeRight.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            // lblRangeRight keeps its default width because it is not AutoSize, so this
            // right-aligns it, and the Anchor keeps it there on resize.
            lblRangeRight.Location = new Point(this.Width - lblRangeRight.Width, 0);

            lblGreenRegion.Font = FuncHelper.getFont("微软雅黑", "9", "9", "False", "False", "False", "False");
            lblGreenRegion.AutoSize = true;
            lblGreenRegion.Location = new Point(0, 35);

            lblYellowRegion.Font = FuncHelper.getFont("微软雅黑", "9", "9", "False", "False", "False", "False");
            lblYellowRegion.AutoSize = true;
            lblYellowRegion.Location = new Point(0, 55);

            lblOrangeRegion.Font = FuncHelper.getFont("微软雅黑", "9", "9", "False", "False", "False", "False");
            lblOrangeRegion.AutoSize = true;
            lblOrangeRegion.Location = new Point(0, 75);

            lblRedRegion.Font = FuncHelper.getFont("微软雅黑", "9", "9", "False", "False", "False", "False");
            lblRedRegion.AutoSize = true;
            lblRedRegion.Location = new Point(0, 95);

            lblRangeRight.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblRangeRight.TextAlign = ContentAlignment.TopRight;
            
            // These labels are added after the panels and handles, so they do not disturb the
            // index scheme used for the rules.
            this.Controls.Add(lblRangeLeft);
            this.Controls.Add(lblRangeRight);
            this.Controls.Add(lblGreenRegion);
            this.Controls.Add(lblYellowRegion);
            this.Controls.Add(lblOrangeRegion);
            this.Controls.Add(lblRedRegion);
        }

        /// <summary>
        /// 设置值
        /// </summary>
        public void SetValue(double sv, double ev)
        {
            this.startValue = sv;
            this.endValue = ev;
            // Equal ends would give a zero-width range and divisions by zero below, so the end is
            // moved up by one: SetValue(5, 5) becomes 5 to 6.
            if (startValue == endValue)
                endValue++;

            // Value per pixel over the full control width; e.g. 0 to 100 and 100 to 0 on 500 px
            // both give 0.2.
            px1Len = ((endValue>startValue)?endValue - startValue:startValue-endValue) / this.Width;

            if (startValue > endValue)
                psDic = false;
            else
                psDic = true;

            lblRangeLeft.Text = startValue.ToString("N2");
            lblRangeRight.Text = endValue.ToString("N2");

            // Recomputes each rule's two panels from their current positions. sd/ed and es/ea are
            // the values at the back and next panels' left edges, ss and sa are those edges as
            // fractions of the range, and aa/ra is the value at the next panel's right edge.
            foreach (TrackRule tr in trs)
            {
                double sd = 0, ed = 0, ss = 0, es = 0, sa = 0, ea = 0, aa = 0, ra = 0;
                sd = tr.BackPanel.Location.X * px1Len;
                ed=psDic ? startValue + sd:startValue-sd;
                ss = (psDic ? ed - startValue : startValue - ed) / (psDic ? endValue - startValue : startValue - endValue);
                es = tr.NextPanel.Location.X * px1Len;
                ea=psDic ? startValue + es:startValue-es;
                sa=(psDic?ea - startValue:startValue-ea) / (psDic ? endValue - startValue : startValue - endValue);
                aa = (tr.NextPanel.Location.X + tr.NextPanel.Width) * px1Len;
                ra= (psDic ? startValue + aa : startValue - aa);

                // The back panel's range runs to the next panel's left edge rather than to its own
                // right edge; the two are the same while the panels touch.
                tr.BackPanel.Controls[0].Text = (ss * 100).ToString("N2") + "%";
                tr.BackPanel.Controls[0].Tag = ed.ToString("N2") + "至" + ea.ToString("N2");
                tr.BackPanel.Tag = ed.ToString("N2") + "至" + ea.ToString("N2");
                tr.NextPanel.Controls[0].Text = (sa * 100).ToString("N2") + "%";
                tr.NextPanel.Controls[0].Tag = ea.ToString("N2") + "至" + ra.ToString("N2");
                tr.NextPanel.Tag = ea.ToString("N2") + "至" + ra.ToString("N2");

                // The handle index picks the labels: handle 0 sits between green and yellow,
                // handle 1 between yellow and orange, and any other index is treated as
                // orange/red. Rules are processed left to right, so a shared label such as yellow
                // is written by both handle 0 and handle 1, and the later write wins.
                if (tr.PbTrack.Tag.ToString() == "0")
                {
                    lblGreenRegion.Text = "绿色区间：" + ed.ToString("N2") + " 至 " + ea.ToString("N2");
                    lblYellowRegion.Text = "黄色区间：" + ea.ToString("N2") + " 至 " + ra.ToString("N2");
                }
                else
                    if (tr.PbTrack.Tag.ToString() == "1")
                    {
                        lblYellowRegion.Text = "黄色区间：" + ed.ToString("N2") + " 至 " + ea.ToString("N2");
                        lblOrangeRegion.Text = "橙色区间：" + ea.ToString("N2") + " 至 " + ra.ToString("N2");
                    }
                    else
                    {
                        lblOrangeRegion.Text = "橙色区间：" + ed.ToString("N2") + " 至 " + ea.ToString("N2");
                        lblRedRegion.Text = "红色区间：" + ea.ToString("N2") + " 至 " + ra.ToString("N2");
                    }
            }

        }

        /// <summary>
        /// 鼠标移下事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pb_MouseDown(object sender, MouseEventArgs e)
        {
            pbDown = true;
            // e.X is relative to the handle itself, so this records where in the handle the user
            // grabbed it.
            pbDownX = e.X;
        }

        /// <summary>
        /// 鼠标移动事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pb_MouseMove(object sender, MouseEventArgs e)
        {
            PictureBox pbMove = (PictureBox)sender;
            double ebd = 0, edn = 0, dss = 0, ess = 0, bas = 0, ean = 0;
            if (pbDown)
            {
                // Finds the rule that owns the dragged handle by comparing Tag strings.
                List<TrackRule> trs1 = trs.Where(i => i.PbTrack.Tag.ToString() == pbMove.Tag.ToString()).ToList();
                if (trs1.Count > 0)
                {
                    // The limits are checked against the position left by the previous move,
                    // before this move's offset is applied, so a handle can overshoot by one step
                    // and is then snapped back. Hitting either limit also ends the drag.
                    if (trs1[0].PbTrack.Location.X < trs1[0].BackPanel.Location.X)
                    {
                        trs1[0].PbTrack.Location = new Point(trs1[0].BackPanel.Location.X, trs1[0].PbTrack.Location.Y);
                        pbDown = false;
                    }
                    else
                        if (trs1[0].PbTrack.Location.X > trs1[0].NextPanel.Location.X + trs1[0].NextPanel.Width - trs1[0].PbTrack.Width)
                        {
                            trs1[0].PbTrack.Location = new Point(trs1[0].NextPanel.Location.X - trs1[0].PbTrack.Width, trs1[0].PbTrack.Location.Y);
                            pbDown = false;
                        }
                        else
                            trs1[0].PbTrack.Location = new Point(trs1[0].PbTrack.Location.X + (e.X - pbDownX), trs1[0].PbTrack.Location.Y);

                    // Both panels meet at the handle's centre. Example: with the handle at X 131,
                    // width 8, and the back panel at X 0, the back panel's width becomes 135.
                    trs1[0].BackPanel.Width = trs1[0].PbTrack.Location.X - trs1[0].BackPanel.Location.X + trs1[0].PbTrack.Width / 2;

                    // nn saves the next panel's right edge before its location changes, so its
                    // width can keep that edge fixed: a right edge of 250 with the handle centre
                    // at 135 gives X 135 and width 115.
                    int nn = trs1[0].NextPanel.Location.X + trs1[0].NextPanel.Width;
                    trs1[0].NextPanel.Location = new Point(trs1[0].PbTrack.Location.X + trs1[0].PbTrack.Width / 2, trs1[0].NextPanel.Location.Y);
                    trs1[0].NextPanel.Width = nn - trs1[0].PbTrack.Location.X - trs1[0].PbTrack.Width / 2;

                    // Same value and percent computation as in SetValue, for just this handle's
                    // two panels; bbd is the value at the next panel's right edge.
                    ebd = trs1[0].BackPanel.Location.X * px1Len;
                    edn = psDic ? startValue + ebd : startValue - ebd;
                    dss =(psDic?edn - startValue:startValue-edn) / (psDic ? endValue - startValue : startValue - endValue);

                    ess = trs1[0].NextPanel.Location.X * px1Len;
                    bas = psDic ? startValue + ess : startValue - ess;
                    ean=(psDic?bas - startValue:startValue-bas) / (psDic ? endValue - startValue : startValue - endValue);
                    ebd = (trs1[0].NextPanel.Location.X + trs1[0].NextPanel.Width) * px1Len;
                    string bbd = (psDic ? startValue + ebd : startValue - ebd).ToString("N2");

                    trs1[0].BackPanel.Controls[0].Text = (dss * 100).ToString("N2") + "%";
                    trs1[0].BackPanel.Controls[0].Tag = edn.ToString("N2") + "至" + bas.ToString("N2");
                    trs1[0].BackPanel.Tag = edn.ToString("N2") + "至" + bas.ToString("N2");
                    trs1[0].NextPanel.Controls[0].Text = (ean * 100).ToString("N2") + "%";
                    trs1[0].NextPanel.Controls[0].Tag = bas.ToString("N2") + "至" + bbd;
                    trs1[0].NextPanel.Tag = bas.ToString("N2") + "至" + bbd;

                    // Region labels are picked by handle index, as in SetValue.
                    if (trs1[0].PbTrack.Tag.ToString() == "0")
                    {
                        lblGreenRegion.Text = "绿色区间：" + edn.ToString("N2") + " 至 " + bas.ToString("N2");
                        lblYellowRegion.Text = "黄色区间：" + bas.ToString("N2") + " 至 " + bbd;
                    }
                    else
                        if (trs1[0].PbTrack.Tag.ToString() == "1")
                        {
                            lblYellowRegion.Text = "黄色区间：" + edn.ToString("N2") + " 至 " + bas.ToString("N2");
                            lblOrangeRegion.Text = "橙色区间：" + bas.ToString("N2") + " 至 " + bbd;
                        }
                        else
                        {
                            lblOrangeRegion.Text = "橙色区间：" + edn.ToString("N2") + " 至 " + bas.ToString("N2");
                            lblRedRegion.Text = "红色区间：" + bas.ToString("N2") + " 至 " + bbd;
                        }
                }
            }
        }

        /// <summary>
        /// 获得当前4个区间的值
        /// </summary>
        /// <returns></returns>
        public List<double> GetRegionValue()
        {
            // Builds one pair per panel from the label Tags, larger value first. Example with four
            // equal panels over 0 to 100: 25, 0, 50, 25, 75, 50, 100, 75.
            List<double> list = new List<double>();
            int i = 0;
            foreach (TrackRule tr1 in trs)
            {
                // Splits the "a至b" tag; this throws if a tag is not in that form or its numbers
                // cannot be parsed in the current culture.
                string[] strs1 = tr1.BackPanel.Controls[0].Tag.ToString().Split('至');
                if (Convert.ToDouble(strs1[0]) > Convert.ToDouble(strs1[1]))
                {
                    list.Add(Math.Round(Convert.ToDouble(strs1[0]), 2));
                    list.Add(Math.Round(Convert.ToDouble(strs1[1]), 2));
                }
                else
                {
                    list.Add(Math.Round(Convert.ToDouble(strs1[1]), 2));
                    list.Add(Math.Round(Convert.ToDouble(strs1[0]), 2));
                }
                // Only the last rule's next panel is not also the back panel of a later rule, so
                // each panel is read exactly once.
                if (i == trs.Count - 1)
                {
                    string[] strs2 = tr1.NextPanel.Controls[0].Tag.ToString().Split('至');
                    if (Convert.ToDouble(strs2[0]) > Convert.ToDouble(strs2[1]))
                    {
                        list.Add(Math.Round(Convert.ToDouble(strs2[0]), 2));
                        list.Add(Math.Round(Convert.ToDouble(strs2[1]), 2));
                    }
                    else
                    {
                        list.Add(Math.Round(Convert.ToDouble(strs2[1]), 2));
                        list.Add(Math.Round(Convert.ToDouble(strs2[0]), 2));
                    }
                }
                i++;
            }
            return list;
        }

        /// <summary>
        /// 设置4个区间的值获得当前的区间颜色
        /// </summary>
        /// <param name="regions"></param>
        public void SetRegionValue(List<double> regions)
        {
            // Reads the list as one pair per panel, lower value first, in both directions: an
            // ascending bar uses each pair's upper value as the boundary after panel i, a
            // descending bar its lower value. It needs at least two values per panel (eight for
            // four panels) and works on the rules that Load creates.
            int i = 0;
            foreach (TrackRule tr1 in trs)
            {
                // Handle position from the boundary value: an ascending 0 to 100 range on 500 px
                // with regions[1] = 25 gives 25/0.2 = 125. Convert.ToInt32 rounds halves to even.
                // The handle's left edge, not its centre, goes there, so the panels below split
                // half a handle width further right.
                int pw = psDic ? Convert.ToInt32((regions[i * 2 + 1] - startValue) / px1Len) : Convert.ToInt32((startValue - regions[i * 2]) / px1Len);
                tr1.PbTrack.Location = new Point(pw, tr1.PbTrack.Location.Y);
                tr1.BackPanel.Width = tr1.PbTrack.Location.X - tr1.BackPanel.Location.X + tr1.PbTrack.Width / 2;

                // Rules run left to right, so each panel's left edge is moved here before the next
                // rule uses that panel as its BackPanel to compute its width.
                int nn = tr1.NextPanel.Location.X + tr1.NextPanel.Width;
                tr1.NextPanel.Location = new Point(tr1.PbTrack.Location.X + tr1.PbTrack.Width / 2, tr1.NextPanel.Location.Y);
                tr1.NextPanel.Width = nn - tr1.PbTrack.Location.X - tr1.PbTrack.Width / 2;

                // s1 and e1 are the two panels' start values as fractions of the range, taken from
                // the list rather than from pixel positions.
                double s1 = (psDic ? regions[psDic ? i * 2 : i * 2 + 1] - startValue : startValue - regions[psDic ? i * 2 : i * 2 + 1]) / (psDic ? endValue - startValue : startValue - endValue);
                double e1 = (psDic ? regions[psDic ? i * 2 + 2 : i * 2 + 3] - startValue : startValue - regions[psDic ? i * 2 + 2 : i * 2 + 3]) / (psDic ? endValue - startValue : startValue - endValue);

                tr1.BackPanel.Controls[0].Text = (s1 * 100).ToString("N2") + "%";
                // Values go into the tags with the default ToString, not N2, so they keep full
                // precision; each tag keeps the start-to-end order of the bar's direction.
                tr1.BackPanel.Controls[0].Tag = regions[psDic ? i * 2 : i * 2 + 1] + "至" + regions[psDic ? i * 2 + 1 : i * 2];
                tr1.BackPanel.Tag = regions[psDic ? i * 2 : i * 2 + 1] + "至" + regions[psDic ? i * 2 + 1 : i * 2];
                tr1.NextPanel.Controls[0].Text = (e1 * 100).ToString("N2") + "%";
                tr1.NextPanel.Controls[0].Tag = regions[psDic ? i * 2 + 2 : i * 2 + 3] + "至" + regions[psDic ? i * 2 + 3 : i * 2 + 2];
                tr1.NextPanel.Tag = regions[psDic ? i * 2 + 2 : i * 2 + 3] + "至" + regions[psDic ? i * 2 + 3 : i * 2 + 2];

                // Region labels are picked by handle index, as in SetValue, but show the list
                // values unformatted.
                if (tr1.PbTrack.Tag.ToString() == "0")
                {
                    lblGreenRegion.Text = "绿色区间：" + regions[psDic ? i * 2 : i * 2 + 1] + " 至 " + regions[psDic ? i * 2 + 1 : i * 2];
                    lblYellowRegion.Text = "黄色区间：" + regions[psDic ? i * 2 + 2 : i * 2 + 3] + " 至 " + regions[psDic ? i * 2 + 3 : i * 2 + 2];
                }
                else
                    if (tr1.PbTrack.Tag.ToString() == "1")
                    {
                        lblYellowRegion.Text = "黄色区间：" + regions[psDic ? i * 2 : i * 2 + 1] + " 至 " + regions[psDic ? i * 2 + 1 : i * 2];
                        lblOrangeRegion.Text = "橙色区间：" + regions[psDic ? i * 2 + 2 : i * 2 + 3] + " 至 " + regions[psDic ? i * 2 + 3 : i * 2 + 2];
                    }
                    else
                    {
                        lblOrangeRegion.Text = "橙色区间：" + regions[psDic ? i * 2 : i * 2 + 1] + " 至 " + regions[psDic ? i * 2 + 1 : i * 2];
                        lblRedRegion.Text = "红色区间：" + regions[psDic ? i * 2 + 2 : i * 2 + 3] + " 至 " + regions[psDic ? i * 2 + 3 : i * 2 + 2];
                    }
                i++;
            }
        }
        
        /// <summary>
        /// 鼠标抬起事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pb_MouseUp(object sender, MouseEventArgs e) { pbDown = false; }

        /// <summary>
        /// 设置滚动条间隔符的图片
        /// </summary>
        public void SetImageToTrack()
        {
        }

        /// <summary>
        /// 滚动条值提示框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panel_MouseEnter(object sender, EventArgs e)
        {
            // Entering any panel or label shows every panel's tooltip at once, 18 px below the
            // panel's top, just under its 18 px height. Inner panels belong to two rules, so they
            // are shown twice with the same text.
            foreach (TrackRule tr in trs)
            {
                toolTips.Find(i => i.Tag.ToString() == tr.BackPanel.Controls[0].Name).Show(tr.BackPanel.Tag.ToString(), tr.BackPanel, 0, 18);
                toolTips.Find(i => i.Tag.ToString() == tr.NextPanel.Controls[0].Name).Show(tr.NextPanel.Tag.ToString(), tr.NextPanel, 0, 18);
            }
        }
        
        /// <summary>
        /// 滚动条值提示框隐藏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panel_MouseLeave(object sender, EventArgs e)
        {
            // Hides every panel's tooltip, mirroring panel_MouseEnter.
            foreach (TrackRule tr in trs)
            {
                toolTips.Find(i => i.Tag.ToString() == tr.BackPanel.Controls[0].Name).Hide(tr.BackPanel);
                toolTips.Find(i => i.Tag.ToString() == tr.NextPanel.Controls[0].Name).Hide(tr.NextPanel);
            }
        }
        #endregion
    }

    /// <summary>
    /// 滚动条区间
    /// </summary>
    public class TrackRule
    {
        /// <summary>
        /// Groups one handle with the panel on its left (BackPanel) and the panel on its right
        /// (NextPanel); dragging the handle resizes both.
        /// </summary>
        private Panel backPanel;

        public Panel BackPanel
        {
            get { return backPanel; }
            set { backPanel = value; }
        }
        private Panel nextPanel;

        public Panel NextPanel
        {
            get { return nextPanel; }
            set { nextPanel = value; }
        }
        
        private PictureBox pbTrack;

        public PictureBox PbTrack
        {
            get { return pbTrack; }
            set { pbTrack = value; }
        }
        
    }

}
