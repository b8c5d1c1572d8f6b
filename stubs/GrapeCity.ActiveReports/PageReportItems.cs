// Stand-in for the ActiveReports 9 page-report object model (GrapeCity.ActiveReports.PageReportModel):
// the body's report items, fixed pages, text boxes, tables and data-set fields, read from and
// written to the RDL the PageReport was loaded from (so ToRdlString carries the changes).
using System.Collections.Generic;
using System.Xml;

namespace GrapeCity.ActiveReports.Expressions
{
    /// <summary>An RDL value: "=..." is an expression (Expression without the "="), other text a string constant (Expression quoted).</summary>
    public class ExpressionInfo
    {
        private ExpressionInfo(string text)
        {
            this.Text = text ?? "";
        }

        internal string Text { get; private set; }

        public string Expression
        {
            get { return this.Text.StartsWith("=") ? this.Text.Substring(1) : "\"" + this.Text + "\""; }
        }

        public static ExpressionInfo FromString(string text)
        {
            return new ExpressionInfo(text);
        }
    }
}

namespace GrapeCity.ActiveReports.PageReportModel
{
    using GrapeCity.ActiveReports.Expressions;

    internal static class Rdl
    {
        internal static XmlElement Child(XmlElement parent, string name)
        {
            if (parent == null)
                return null;
            foreach (XmlNode node in parent.ChildNodes)
                if (node is XmlElement && node.LocalName == name)
                    return (XmlElement)node;
            return null;
        }

        internal static List<XmlElement> Children(XmlElement parent, string name)
        {
            List<XmlElement> list = new List<XmlElement>();
            if (parent != null)
                foreach (XmlNode node in parent.ChildNodes)
                    if (node is XmlElement && (name == null || node.LocalName == name))
                        list.Add((XmlElement)node);
            return list;
        }

        internal static string Text(XmlElement parent, string name)
        {
            XmlElement child = Child(parent, name);
            return child != null ? child.InnerText : "";
        }

        internal static XmlElement Ensure(XmlElement parent, string name)
        {
            XmlElement child = Child(parent, name);
            return child ?? (XmlElement)parent.AppendChild(parent.OwnerDocument.CreateElement(name, parent.NamespaceURI));
        }

        /// <summary>The report items under an element's ReportItems.</summary>
        internal static List<ReportItem> Items(XmlElement owner)
        {
            List<ReportItem> items = new List<ReportItem>();
            foreach (XmlElement e in Children(Child(owner, "ReportItems"), null))
            {
                switch (e.LocalName)
                {
                    case "Textbox": items.Add(new TextBox(e)); break;
                    case "Table": items.Add(new Table(e)); break;
                    case "FixedPage": items.Add(new FixedPage(e)); break;
                    default: items.Add(new ReportItem(e)); break;
                }
            }
            return items;
        }
    }

    public class ReportItem
    {
        internal readonly XmlElement Element;

        internal ReportItem(XmlElement element)
        {
            this.Element = element;
        }

        public string Name
        {
            get { return this.Element.GetAttribute("Name"); }
        }
    }

    public class Body
    {
        private readonly XmlElement element;

        internal Body(XmlElement element)
        {
            this.element = element;
        }

        public List<ReportItem> ReportItems
        {
            get { return Rdl.Items(this.element); }
        }
    }

    public class Page
    {
        private readonly XmlElement element;

        internal Page(XmlElement element)
        {
            this.element = element;
        }

        public List<ReportItem> ReportItems
        {
            get { return Rdl.Items(this.element); }
        }
    }

    public class FixedPage : ReportItem
    {
        internal FixedPage(XmlElement element) : base(element)
        {
        }

        public List<Page> Pages
        {
            get { return Rdl.Children(Rdl.Child(this.Element, "Pages"), "Page").ConvertAll(e => new Page(e)); }
        }
    }

    public class Style
    {
        private readonly XmlElement owner;

        internal Style(XmlElement owner)
        {
            this.owner = owner;
        }

        public ExpressionInfo Format
        {
            get { return ExpressionInfo.FromString(Rdl.Text(Rdl.Child(this.owner, "Style"), "Format")); }
            set { Rdl.Ensure(Rdl.Ensure(this.owner, "Style"), "Format").InnerText = value.Text; }
        }
    }

    public class TextBox : ReportItem
    {
        internal TextBox(XmlElement element) : base(element)
        {
        }

        public bool CanGrow
        {
            get { return Rdl.Text(this.Element, "CanGrow").ToLower() == "true"; }
            set { Rdl.Ensure(this.Element, "CanGrow").InnerText = value ? "true" : "false"; }
        }

        public ExpressionInfo Value
        {
            get { return ExpressionInfo.FromString(Rdl.Text(this.Element, "Value")); }
        }

        public Style Style
        {
            get { return new Style(this.Element); }
        }
    }

    public class TableCell
    {
        private readonly XmlElement element;

        internal TableCell(XmlElement element)
        {
            this.element = element;
        }

        public List<ReportItem> ReportItems
        {
            get { return Rdl.Items(this.element); }
        }
    }

    public class TableRow
    {
        private readonly XmlElement element;

        internal TableRow(XmlElement element)
        {
            this.element = element;
        }

        public List<TableCell> TableCells
        {
            get { return Rdl.Children(Rdl.Child(this.element, "TableCells"), "TableCell").ConvertAll(e => new TableCell(e)); }
        }
    }

    /// <summary>A table's header, details or footer: its rows.</summary>
    public class TableRowsPart
    {
        private readonly XmlElement element;

        internal TableRowsPart(XmlElement element)
        {
            this.element = element;
        }

        public List<TableRow> TableRows
        {
            get { return Rdl.Children(Rdl.Child(this.element, "TableRows"), "TableRow").ConvertAll(e => new TableRow(e)); }
        }
    }

    public class Table : ReportItem
    {
        internal Table(XmlElement element) : base(element)
        {
        }

        public TableRowsPart Header
        {
            get { return Part("Header"); }
        }

        public TableRowsPart Details
        {
            get { return Part("Details"); }
        }

        public TableRowsPart Footer
        {
            get { return Part("Footer"); }
        }

        private TableRowsPart Part(string name)
        {
            XmlElement part = Rdl.Child(this.Element, name);
            return part != null ? new TableRowsPart(part) : null;
        }
    }

    public class Field
    {
        public string Name { get; set; } = "";
        public string DataField { get; set; } = "";
    }
}
