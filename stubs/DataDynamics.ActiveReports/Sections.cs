// Stand-in for the ActiveReports 3 section model (DataDynamics.ActiveReports): sections and
// controls hold what the code and the layout set; a run binds each control's DataField.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace DataDynamics.ActiveReports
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

        // Layout and look the screens set; the text stand-in prints the text only.
        public Border Border { get; } = new Border();
        public System.Drawing.Font Font { get; set; }
        public TextAlignment Alignment { get; set; }
        public VerticalTextAlignment VerticalAlignment { get; set; }
        public bool MultiLine { get; set; }
        public bool CanGrow { get; set; } = true;

        public System.Drawing.SizeF Size
        {
            get { return new System.Drawing.SizeF(this.Width, this.Height); }
            set { this.Width = value.Width; this.Height = value.Height; }
        }

        public System.Drawing.PointF Location
        {
            get { return new System.Drawing.PointF(this.Left, this.Top); }
            set { this.Left = value.X; this.Top = value.Y; }
        }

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
    public enum SummaryType { None, SubTotal, GrandTotal, PageTotal, PageCount }
    public enum SummaryRunning { None, Group, All }
    public enum LineStyle { Transparent, Solid, Dash, Dot, DashDot, DashDotDot }

    public class Border
    {
        public BorderLineStyle TopStyle { get; set; }
        public BorderLineStyle BottomStyle { get; set; }
        public BorderLineStyle LeftStyle { get; set; }
        public BorderLineStyle RightStyle { get; set; }
        public System.Drawing.Color TopColor { get; set; } = System.Drawing.Color.Black;
        public System.Drawing.Color BottomColor { get; set; } = System.Drawing.Color.Black;
        public System.Drawing.Color LeftColor { get; set; } = System.Drawing.Color.Black;
        public System.Drawing.Color RightColor { get; set; } = System.Drawing.Color.Black;
    }

    /// <summary>A drawn line; it prints no text.</summary>
    public class Line : ARControl
    {
        public LineStyle LineStyle { get; set; } = LineStyle.Solid;
        public float LineWeight { get; set; } = 1f;
        public float X1 { get; set; }
        public float Y1 { get; set; }
        public float X2 { get; set; }
        public float Y2 { get; set; }
    }

    public class TextBox : ARControl
    {
        /// <summary>
        /// SummaryType and SummaryRunning are only stored, so a summary field shows its bound value
        /// or Text; in the real report it shows a computed total or count.
        /// </summary>
        public SummaryType SummaryType { get; set; }
        public SummaryRunning SummaryRunning { get; set; }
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

    /// <summary>A chart placed in a section; it draws from its own DataSource and prints no text.</summary>
    public class ChartControl : ARControl
    {
        public object DataSource { get; set; }
    }

    /// <summary>A field of the report's current record.</summary>
    public class Field
    {
        public string Name { get; set; } = "";
        public object Value { get; set; }
    }

    /// <summary>The fields of the report's current record, by name.</summary>
    public class FieldCollection
    {
        private readonly Dictionary<string, Field> fields = new Dictionary<string, Field>(StringComparer.OrdinalIgnoreCase);

        public Field this[string name]
        {
            get
            {
                Field f;
                if (!this.fields.TryGetValue(name, out f))
                {
                    f = new Field { Name = name };
                    this.fields[name] = f;
                }
                return f;
            }
        }

        internal void SetRow(System.Data.DataRow row)
        {
            foreach (Field f in this.fields.Values)
            {
                f.Value = null;
            }
            if (row == null)
            {
                return;
            }
            foreach (System.Data.DataColumn c in row.Table.Columns)
            {
                this[c.ColumnName].Value = row[c];
            }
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
        public NewPage NewPage { get; set; } = NewPage.None;
    }

    public class GroupFooter : Section
    {
    }

    /// <summary>Page break around a detail section.</summary>
    public enum NewPage
    {
        None,
        Before,
        After,
        BeforeAfter
    }

    public class Detail : Section
    {
        public NewPage NewPage { get; set; } = NewPage.None;
        public bool CanGrow { get; set; } = true;
        public bool KeepTogether { get; set; }
        public System.Drawing.Color BackColor { get; set; } = System.Drawing.Color.Transparent;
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

        public DataDynamics.ActiveReports.Document.PageOrientation Orientation { get; set; } = DataDynamics.ActiveReports.Document.PageOrientation.Portrait;
        public float PaperHeight { get; set; } = 11f;
        public float PaperWidth { get; set; } = 8.5f;
        public System.Drawing.Printing.PaperKind PaperKind { get; set; } = System.Drawing.Printing.PaperKind.Letter;
        public bool DefaultPaperSize { get; set; } = true;

        public Margins Margins
        {
            get { return this.margins; }
        }
    }
}
