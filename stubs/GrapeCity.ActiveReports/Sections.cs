// Stand-in for the ActiveReports 9 section model (GrapeCity.ActiveReports.SectionReportModel): sections and
// controls hold what the code and the layout set; a run binds each control's DataField.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace GrapeCity.ActiveReports.SectionReportModel
{
    public class ARControl
    {
        public string Name { get; set; } = "";
        public string DataField { get; set; } = "";
        public object Tag { get; set; }
        public bool Visible { get; set; } = true;
        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }

        internal virtual void Bind(object value)
        {
        }

        internal virtual string PrintedText
        {
            get { return ""; }
        }
    }

    public enum BorderLineStyle { None, Solid, Dash, Dot, DashDot, DashDotDot, Double, ThickSolid, ThickDash, ThickDot, ThickDashDot, ThickDashDotDot, ThickDouble }
    public enum TextAlignment { Left, Center, Right, Justify }
    public enum VerticalTextAlignment { Top, Middle, Bottom }

    public class Border
    {
        public BorderLineStyle TopStyle { get; set; }
        public BorderLineStyle BottomStyle { get; set; }
        public BorderLineStyle LeftStyle { get; set; }
        public BorderLineStyle RightStyle { get; set; }
    }

    public class TextBox : ARControl
    {
        // Position and size (inches) over Left/Top/Width/Height; font, growth, border and alignment as set.
        public System.Drawing.PointF Location
        {
            get { return new System.Drawing.PointF(this.Left, this.Top); }
            set { this.Left = value.X; this.Top = value.Y; }
        }

        public System.Drawing.SizeF Size
        {
            get { return new System.Drawing.SizeF(this.Width, this.Height); }
            set { this.Width = value.Width; this.Height = value.Height; }
        }

        public System.Drawing.Font Font { get; set; }
        public bool CanGrow { get; set; } = true;
        public bool CanShrink { get; set; }
        public bool MultiLine { get; set; } = true;
        public Border Border { get; } = new Border();
        public TextAlignment Alignment { get; set; }
        public VerticalTextAlignment VerticalAlignment { get; set; }

        public string Text { get; set; } = "";
        public object Value { get; set; }
        public string OutputFormat { get; set; } = "";

        internal override void Bind(object value)
        {
            this.Value = value;
            if (value == null || value == DBNull.Value)
            {
                this.Text = "";
            }
            else if (!string.IsNullOrEmpty(this.OutputFormat) && value is IFormattable)
            {
                this.Text = ((IFormattable) value).ToString(this.OutputFormat, CultureInfo.CurrentCulture);
            }
            else
            {
                this.Text = Convert.ToString(value, CultureInfo.CurrentCulture);
            }
        }

        internal override string PrintedText
        {
            get { return this.Text; }
        }
    }

    public class Label : ARControl
    {
        public string Text { get; set; } = "";

        internal override string PrintedText
        {
            get { return this.Text; }
        }
    }

    public class ControlCollection : IEnumerable
    {
        private readonly List<ARControl> items = new List<ARControl>();

        public int Count
        {
            get { return this.items.Count; }
        }

        public ARControl this[int index]
        {
            get { return this.items[index]; }
        }

        public void Add(ARControl control)
        {
            this.items.Add(control);
        }

        public IEnumerator GetEnumerator()
        {
            return this.items.GetEnumerator();
        }
    }

    public abstract class Section
    {
        private readonly ControlCollection controls = new ControlCollection();

        public string Name { get; set; } = "";
        public float Height { get; set; }
        public object Tag { get; set; }
        public bool Visible { get; set; } = true;

        public ControlCollection Controls
        {
            get { return this.controls; }
        }

        public event EventHandler Format;
        public event EventHandler BeforePrint;

        internal void RaiseFormat()
        {
            this.Format?.Invoke(this, EventArgs.Empty);
        }

        internal void RaiseBeforePrint()
        {
            this.BeforePrint?.Invoke(this, EventArgs.Empty);
        }
    }

    public class ReportHeader : Section
    {
    }

    public class ReportFooter : Section
    {
    }

    public class PageHeader : Section
    {
    }

    public class PageFooter : Section
    {
    }

    public class GroupHeader : Section
    {
        public string DataField { get; set; } = "";
    }

    public class GroupFooter : Section
    {
    }

    public class Detail : Section
    {
    }

    public class SectionCollection : IEnumerable
    {
        private readonly List<Section> items = new List<Section>();

        public int Count
        {
            get { return this.items.Count; }
        }

        public Section this[int index]
        {
            get { return this.items[index]; }
        }

        public void Add(Section section)
        {
            this.items.Add(section);
        }

        public void Clear()
        {
            this.items.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return this.items.GetEnumerator();
        }
    }

    public class Margins
    {
        public float Top { get; set; } = 1f;
        public float Bottom { get; set; } = 1f;
        public float Left { get; set; } = 1f;
        public float Right { get; set; } = 1f;
    }

    public class PageSettings
    {
        private readonly Margins margins = new Margins();

        public GrapeCity.ActiveReports.Document.Section.PageOrientation Orientation { get; set; } = GrapeCity.ActiveReports.Document.Section.PageOrientation.Portrait;
        public float PaperHeight { get; set; } = 11f;
        public float PaperWidth { get; set; } = 8.5f;
        public System.Drawing.Printing.PaperKind PaperKind { get; set; } = System.Drawing.Printing.PaperKind.Letter;

        public Margins Margins
        {
            get { return this.margins; }
        }
    }
}
