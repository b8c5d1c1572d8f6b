/*
 * A progress bar built on a label that paints one of two custom looks, chosen by Style, both when
 * Windows paints it and at once when Value changes. OnPaint keeps the supplied Graphics in
 * paintGraphics so the draw methods paint on it; called from the Value setter they create their
 * own Graphics and dispose it afterwards. Minimum, Maximum and Value share the range state: the
 * range setters keep minimum below maximum, and Value ignores numbers outside the range. For any
 * other style OnPaint draws nothing.
 */
namespace Priratec.Windows.Forms {
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    //一些列举变量的值
	/// <summary>
	/// ProcessBarStyle。
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(Priratec.Windows.Forms.CEnumConverter))]
	public enum ProcessBarStyle	{
		/// <summary>
		/// Only IntervalStyle and SquareStyle have drawing code in CProcessBar; the other values
		/// fall to the default branches and draw nothing.
		/// </summary>
		IntervalStyle,
		SquareStyle,
		Continuous,
		System,
		Block
	};

    [System.ComponentModel.ToolboxItem(true)]
    [System.ComponentModel.DesignTimeVisible(true)]
    [System.Drawing.ToolboxBitmap(typeof(ProgressBar))]
    public class CProcessBar : CLabel {

        /// <summary>
        /// Double buffering together with UserPaint and AllPaintingInWmPaint lets the whole bar be
        /// drawn in one pass, which limits flicker.
        /// </summary>
        public CProcessBar() {
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.CacheText, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.BackColor = System.Drawing.SystemColors.Control;
        }
        protected override void OnPaint(PaintEventArgs e) {
            // The draw methods reuse this Graphics and do not dispose it; it is reset to null
            // afterwards so calls from the Value setter create their own.
            paintGraphics = e.Graphics;
            switch (Style) {
                case ProcessBarStyle.IntervalStyle:
                    DrawIntervalStyle();
                    break;
                case ProcessBarStyle.SquareStyle:
                    DrawSquareStyle();
                    break;
                default:
                    break;
            }
            paintGraphics = null;
        }

        /// <summary>
        /// Cells are 12 px wide with 2 px gaps, and each cell is filled up to five times with the
        /// bar color at alpha 51*j. The alpha reaches 255 at j = 5, so a cell darkens one step for
        /// each fifth of its share of the range that Value passes.
        /// </summary>
        private void DrawSquareStyle() {
            Graphics g = null;
            Brush bluebrush = null, back = null, fore = null;
            try {
                //SquareStyle 中矩形的左上坐标
                int x = 1;
                g = paintGraphics ?? this.CreateGraphics();

                bluebrush = new SolidBrush(Color.FromArgb(51, ProcessBarColor));
                back = new SolidBrush(this.BackColor);
                fore = new SolidBrush(this.ForeColor);

                //输出文字
                if (!string.IsNullOrEmpty(text)) {
                    // Blanks the text area with the back color before the cells are drawn, so the
                    // text is later written on a clear patch.
                    g.FillRectangle(back, this.Width / 2 - g.MeasureString(Text, this.Font).Width / 2, this.Height / 2 - g.MeasureString(Text, this.Font).Height / 2, g.MeasureString(Text, this.Font).Width, g.MeasureString(Text, this.Font).Height);
                }

                //移动
                if (currentValue > minimum && currentValue <= maximum) {
                    try {
                        int rectangleCount = 0;
                        float fval = 0;
                        float fs = 0;
                        //计算size=单位矩形宽度，5=单格数量
                        if ((this.Width + vInterval - vInterval) % (SingleRectangleWidth + vInterval) == 0) {
                            rectangleCount = (Width + vInterval) / (SingleRectangleWidth + vInterval);
                        }
                        else {
                            rectangleCount = (Width + vInterval) / (SingleRectangleWidth + vInterval) + 1;
                        }
                        // With range 0..100 and 10 cells, fval = 101 / 10 = 10.1 per cell, and fs
                        // = 2.02 per darkening step.
                        fval = (maximum - minimum + 1) / (float)rectangleCount;                        

                        fs = fval / DividedNumber;
                        float i = minimum;
                        int j = 1;
                        // Each pass adds one fill at the next alpha step. For Value 5 the loop
                        // runs at i = 0, 2.02 and 4.04, giving three fills on the first cell and
                        // leaving j at 4.
                        while (i <= currentValue) {
                            bluebrush.Dispose();
                            bluebrush = new SolidBrush(Color.FromArgb(51 * j, ProcessBarColor));
                            g.FillRectangle(bluebrush, x, 1, SingleRectangleWidth, this.Height - 4);

                            j++;
                            if (j > DividedNumber) {
                                j = 1;
                                x += (SingleRectangleWidth + vInterval);
                            }
                            i += fs;
                        }
                        if (j <= DividedNumber) {
                            x += (vInterval + SingleRectangleWidth);
                        }
                        //还原剩余
                        g.FillRectangle(back, x, 1, this.Width - x, this.Height - 4);
                    }
                    catch (Exception err) {
                        // Errors in the cell arithmetic are shown in a message box; errors
                        // elsewhere are swallowed by the outer catch.
                        MessageBox.Show(err.Message);
                    }
                }
                if (!string.IsNullOrEmpty(text))
                {
                    g.DrawString(Text, this.Font, fore, (this.Width / 2 - g.MeasureString(Text, this.Font).Width / 2), this.Height / 2 - g.MeasureString(Text, this.Font).Height / 2);
                }

            }
            catch {

            }
            finally {
                if (bluebrush != null) bluebrush.Dispose();
                if (back != null) back.Dispose();
                if (fore != null) fore.Dispose();
                // Disposes only a Graphics this method created, never the one owned by OnPaint.
                if (g != null && g != paintGraphics) g.Dispose();
            }
        }

        /// <summary>
        /// Draws a solid bar in proportion to Value, then a 10 px gradient from the bar color to
        /// the back color, then the back color over the rest. With Width 202 and range 0..100,
        /// Value 25 gives borderSize 200 and scale 0.25, so the solid part is 50 px wide.
        /// </summary>
        private void DrawIntervalStyle() {
            Graphics g = null;
            Brush bluebrush = null, back = null, fore = null;
            try {
                g = paintGraphics ?? this.CreateGraphics();
                bluebrush = new SolidBrush(this.ProcessBarColor);
                back = new SolidBrush(this.BackColor);
                fore = new SolidBrush(this.ForeColor);

                //移动
                if (currentValue > minimum && currentValue <= maximum) {
                    try {
                        float borderSize = 0;
                        float height = 0;
                        float scale = 1F;
                        borderSize = this.Width - borderWide * 2;
                        height = this.Height - 4;
                        // The setters keep maximum above minimum, so the divisor is never zero.
                        // The guard above keeps scale in the range (0, 1].
                        scale = (float)(Convert.ToDouble(currentValue - minimum) / Convert.ToDouble(maximum - minimum));
                        LinearGradientBrush lgbrush = new LinearGradientBrush(new Point((int)(borderSize * scale), (int)height), new Point((int)(borderSize * scale + 10), (int)height), ProcessBarColor, this.BackColor);

                        //左边部分
                        g.FillRectangle(bluebrush, borderWide, borderWide, (float)(borderSize * scale), height);

                        //中间部分
                        g.FillRectangle(lgbrush, (float)(borderSize * scale) + borderWide, borderWide, (float)(10), height);

                        //右边部分
                        g.FillRectangle(back, (float)(borderSize * scale) + 8 + borderWide, borderWide, (float)(borderSize * (1 - scale) - 9), height);
                        lgbrush.Dispose();
                    }
                    catch {
                    }
                }
                if (!string.IsNullOrEmpty(text)) {
                    g.DrawString(Text, this.Font, fore, (this.Width / 2 - g.MeasureString(Text, this.Font).Width / 2), this.Height / 2 - g.MeasureString(Text, this.Font).Height / 2);
                }
            }
            catch {
            }
            finally {
                if (bluebrush != null) bluebrush.Dispose();
                if (back != null) back.Dispose();
                if (fore != null) fore.Dispose();
                if (g != null && g != paintGraphics) g.Dispose();
            }
        }

        private const int SingleRectangleWidth = 12;    //SquareStyle 单小块儿宽度
        private const int vInterval = 2;            //SquareStyle 间隔宽度
        private const int DividedNumber = 5;        //分块数目
        /// <summary>
        /// This is the inset, in pixels, of the IntervalStyle bar from the control's edges.
        /// </summary>
        private const int borderWide = 1;           // 边框宽度
        private const int borderHeight = 1;         //边框高度

        private int minimum = 0;                //最小值
        private int maximum = 100;              //最大值
        private int currentValue = 0;           //当前值
        /// <summary>
        /// This field is non-null only while OnPaint runs.
        /// </summary>
        private Graphics paintGraphics;         //OnPaint 提供的绘图对象

        private ProcessBarStyle style = ProcessBarStyle.IntervalStyle;
        [System.ComponentModel.Browsable(false)]
        public new bool AutoSize {
            get {
                return base.AutoSize;
            }
        }
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("OnlineERP")]
        [System.ComponentModel.Description("过程条外观")]
        public ProcessBarStyle Style {
            get {
                return this.style;
            }
            // The setter does not redraw; the new look appears on the next paint or the next
            // change of Value.
            set {
                this.style = value;
            }
        }
        [System.ComponentModel.Category("OnlineERP")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("过程条最大值")]
        public int Maximum {
            get {
                return this.maximum;
            }
            // A value not above Minimum becomes minimum + 1. For example, with Minimum 0, setting
            // -5 stores 1. The current value is left unchanged.
            set {
                if (value > this.minimum) {
                    this.maximum = value;
                }
                else {
                    this.maximum = this.minimum + 1;
                }
            }
        }
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("OnlineERP")]
        [System.ComponentModel.Description("过程条最小值")]
        public int Minimum {
            get {
                return this.minimum;
            }
            // A value not below Maximum becomes maximum - 1. For example, with Maximum 100,
            // setting 150 stores 99.
            set {
                if (value < this.maximum) {
                    this.minimum = value;
                }
                else {
                    this.minimum = this.maximum - 1;
                }
            }
        }
        [System.ComponentModel.Description("过程条当前值")]
        [System.ComponentModel.Category("OnlineERP")]
        [System.ComponentModel.Browsable(true)]
        public int Value {
            get {
                return this.currentValue;
            }
            // Out-of-range or unchanged values are ignored; for example, with range 0..100,
            // setting 150 does nothing. An accepted value is drawn immediately rather than through
            // invalidation.
            set {
                if ((value >= this.minimum) && (value <= this.maximum) && (this.currentValue != value)) {
                    this.currentValue = value;
                    switch (Style) {
                        case ProcessBarStyle.IntervalStyle:
                            DrawIntervalStyle();
                            break;
                        case ProcessBarStyle.SquareStyle:
                            DrawSquareStyle();
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// This is the starting bar color; both draw methods derive their fills from it.
        /// </summary>
        private Color processbarColor = AppTheme.ProgressBarColor;
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("OnlineERP")]
        [System.ComponentModel.Description("过程条颜色")]
        public Color ProcessBarColor {
            get {
                return this.processbarColor;
            }
            set {
                this.processbarColor = value;
            }
        }
        string text = "";
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("OnlineERP")]
        [System.ComponentModel.Description("显示内容")]
        public string Text {
            get {
                return this.text;
            }
            set {
                this.text = value;
            }
        }
    }
}
