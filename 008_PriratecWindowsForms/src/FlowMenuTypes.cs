/*
 * The flow-menu pieces FlowMenuControl and CMFlowMenu use: the node kinds of a flow XML (as the
 * designer in 011 writes them: DesFlowLink, DesFlowMenu and DesRoundButton with DesFlowMenuItem
 * children carrying Text and LinkPGM, DesFlowLineShape with ShapeDirect and BackColor), the panel a
 * module's diagram is drawn on (it paints the arrow lines), the image button, and the builders for
 * menu buttons, round buttons and lines. Link buttons are built by FMButtonCreateWin.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 流程圖控制項種類 (XML 節點名)
    /// </summary>
    public enum FMControlTypeWin
    {
        DesFlowLink,
        DesFlowMenu,
        DesRoundButton,
        DesFlowLineShape
    }

    /// <summary>
    /// 流程圖主題
    /// </summary>
    public enum ThemeType
    {
        Normal,
        POS,
        CUST
    }

    /// <summary>
    /// 按鈕文字位置
    /// </summary>
    public enum FontLocation
    {
        Center,
        Bottom
    }

    /// <summary>
    /// 由 XML 節點產生控制項
    /// </summary>
    public interface IFMCrlCreateWin
    {
        Control CreateFMControlWin(XmlNode pNode, Control pnl_parent, int pbtnIndex, List<Delegate> pListEvent);
    }

    /// <summary>
    /// One arrow line of a diagram: its box and the ShapeDirect value of 011's designer.
    /// </summary>
    public class FMLineInfo
    {
        public Rectangle Bounds;
        public int Direct;
        public Color LineColor;
    }

    /// <summary>
    /// 流程圖面板
    /// </summary>
    public class FMPanel : Panel
    {
        // Corners of the line box per ShapeDirect (0 Left2Right .. 11 RightBottom2LeftTop2), as
        // (x, y) pairs where 0 = left/top, 1 = middle, 2 = right/bottom; the arrow is at the end.
        private static readonly int[][] LinePaths =
        {
            new[] { 0, 1, 2, 1 }, new[] { 2, 1, 0, 1 }, new[] { 1, 0, 1, 2 }, new[] { 1, 2, 1, 0 },
            new[] { 0, 0, 0, 2, 2, 2 }, new[] { 0, 0, 2, 0, 2, 2 }, new[] { 0, 2, 2, 2, 2, 0 }, new[] { 0, 2, 0, 0, 2, 0 },
            new[] { 2, 0, 0, 0, 0, 2 }, new[] { 2, 0, 2, 2, 0, 2 }, new[] { 2, 2, 0, 2, 0, 0 }, new[] { 2, 2, 2, 0, 0, 0 }
        };

        private readonly List<FMLineInfo> _listLineInfo = new List<FMLineInfo>();

        public FMPanel()
        {
            this.DoubleBuffered = true;
        }

        public ThemeType MyThemeType { get; set; }
        public bool ChkSmallFont { get; set; }
        public Image BgImg { get; set; }
        public Image Bg1Img { get; set; }
        public Image TitleBG { get; set; }
        public string Title { get; set; }

        public List<FMLineInfo> oListLineInfo
        {
            get { return _listLineInfo; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            foreach (FMLineInfo line in _listLineInfo)
            {
                if (line.Direct < 0 || line.Direct >= LinePaths.Length)
                    continue;
                int[] path = LinePaths[line.Direct];
                Point[] points = new Point[path.Length / 2];
                for (int i = 0; i < points.Length; i++)
                {
                    points[i] = new Point(line.Bounds.Left + line.Bounds.Width * path[2 * i] / 2,
                        line.Bounds.Top + line.Bounds.Height * path[2 * i + 1] / 2);
                }
                using (Pen pen = new Pen(line.LineColor, 3))
                {
                    pen.EndCap = LineCap.ArrowAnchor;
                    e.Graphics.DrawLines(pen, points);
                }
            }
        }
    }

    /// <summary>
    /// 可換背景圖的按鈕: ListThemeImage[0] 平常, [1] 滑鼠移入
    /// </summary>
    public class ThemeButton : Button
    {
        public List<Image> ListThemeImage { get; set; }

        public void AddMouseEvent()
        {
            this.MouseEnter += (s, e) => { if (ListThemeImage != null && ListThemeImage.Count > 1) BackgroundImage = ListThemeImage[1]; };
            this.MouseLeave += (s, e) => { if (ListThemeImage != null && ListThemeImage.Count > 0) BackgroundImage = ListThemeImage[0]; };
        }
    }

    /// <summary>
    /// 方型選單按鈕: a button whose DesFlowMenuItem children become its context menu. The button
    /// gets pListEvent[0] (it opens LinkPGM, or shows the menu when LinkPGM is empty), every menu
    /// item pListEvent[1] with its LinkPGM as Tag.
    /// </summary>
    public class FMMenuBtnCreateWin : FMBaseControlWin, IFMCrlCreateWin
    {
        public virtual Control CreateFMControlWin(XmlNode pNode, Control pnl_parent, int pbtnIndex, List<Delegate> pListEvent)
        {
            ThemeButton btn = new ThemeButton();
            btn.Name = string.Format("button{0}", Convert.ToString(pbtnIndex));
            this.SetControlPro(pNode, btn);
            btn.Click += (EventHandler)pListEvent[0];
            btn.BackColor = Color.Transparent;
            ContextMenuStrip menu = new ContextMenuStrip();
            AddMenuItems(menu.Items, pNode, (EventHandler)pListEvent[1]);
            btn.ContextMenuStrip = menu;
            btn.Parent = pnl_parent;
            pnl_parent.Controls.Add(btn);
            if (this.GetNodeValue(pNode, "FlowItemImage").Trim() != "" || this.GetNodeValue(pNode, "CustomFlowItemImage").Trim() != "")
            {
                this.SetButtonTheme(pNode, btn, pnl_parent);
            }
            return btn;
        }

        private void AddMenuItems(ToolStripItemCollection items, XmlNode pNode, EventHandler click)
        {
            foreach (XmlNode itemNode in pNode.ChildNodes)
            {
                if (itemNode.Name != "DesFlowMenuItem")
                    continue;
                ToolStripMenuItem tsmi = new ToolStripMenuItem(GetNodeValue(itemNode, "Text"));
                tsmi.Tag = GetNodeValue(itemNode, "LinkPGM");
                tsmi.Click += click;
                AddMenuItems(tsmi.DropDownItems, itemNode, click);
                items.Add(tsmi);
            }
        }
    }

    /// <summary>
    /// 圓形按鈕: a menu button with the node's colours, font and a rounded outline (Radius).
    /// </summary>
    public class FMRButtonCreateWin : FMMenuBtnCreateWin
    {
        public override Control CreateFMControlWin(XmlNode pNode, Control pnl_parent, int pbtnIndex, List<Delegate> pListEvent)
        {
            Button btn = (Button)base.CreateFMControlWin(pNode, pnl_parent, pbtnIndex, pListEvent);
            btn.FlatStyle = FlatStyle.Flat;
            if (GetNodeValue(pNode, "BackColor") != "")
                btn.BackColor = ColorTranslator.FromHtml(GetNodeValue(pNode, "BackColor"));
            if (GetNodeValue(pNode, "ForeColor") != "")
                btn.ForeColor = ColorTranslator.FromHtml(GetNodeValue(pNode, "ForeColor"));
            if (GetNodeValue(pNode, "BorderColor") != "")
                btn.FlatAppearance.BorderColor = ColorTranslator.FromHtml(GetNodeValue(pNode, "BorderColor"));
            if (GetNodeValue(pNode, "Font") != "")
                btn.Font = (Font)new FontConverter().ConvertFromString(GetNodeValue(pNode, "Font"));
            int radius = GetNodeValue(pNode, "Radius") != "" ? Convert.ToInt32(GetNodeValue(pNode, "Radius")) : 8;
            radius = Math.Max(1, Math.Min(radius, Math.Min(btn.Width, btn.Height) / 2));
            GraphicsPath gp = new GraphicsPath();
            gp.AddArc(0, 0, radius * 2, radius * 2, 180, 90);
            gp.AddArc(btn.Width - radius * 2, 0, radius * 2, radius * 2, 270, 90);
            gp.AddArc(btn.Width - radius * 2, btn.Height - radius * 2, radius * 2, radius * 2, 0, 90);
            gp.AddArc(0, btn.Height - radius * 2, radius * 2, radius * 2, 90, 90);
            gp.CloseFigure();
            btn.Region = new Region(gp);
            return btn;
        }
    }

    /// <summary>
    /// 線條: the line is kept on the FMPanel and painted by it, so no control is returned.
    /// </summary>
    public class FMLineCreateWin : FMBaseControlWin, IFMCrlCreateWin
    {
        public Control CreateFMControlWin(XmlNode pNode, Control pnl_parent, int pbtnIndex, List<Delegate> pListEvent)
        {
            Label box = new Label();
            this.SetControlPro(pNode, box);
            FMLineInfo line = new FMLineInfo();
            line.Bounds = new Rectangle(box.Left, box.Top, box.Width, box.Height);
            line.Direct = GetNodeValue(pNode, "ShapeDirect") != "" ? Convert.ToInt32(GetNodeValue(pNode, "ShapeDirect")) : 0;
            line.LineColor = GetNodeValue(pNode, "BackColor") != "" ? ColorTranslator.FromHtml(GetNodeValue(pNode, "BackColor")) : Color.FromArgb(123, 174, 186);
            box.Dispose();
            FMPanel panel = pnl_parent as FMPanel;
            if (panel != null)
            {
                panel.oListLineInfo.Add(line);
                panel.Invalidate();
            }
            return null;
        }
    }
}
