// Stand-in for the ActiveReports 9 page report (GrapeCity.ActiveReports.PageReport): keeps the RDL
// text it was loaded from, exposes its data sets' queries, fields and code classes, its body's report
// items (text boxes, tables, fixed pages), and writes the RDL back. Its document holds the text boxes'
// values as the report's text (there is no RDL renderer here).
using System.Collections.Generic;
using System.IO;
using System.Xml;
using GrapeCity.ActiveReports.Expressions;
using GrapeCity.ActiveReports.PageReportModel;

namespace GrapeCity.ActiveReports.PageReportModel
{
    /// <summary>
    /// The constructor reads the RDL once into the Report model. It also fills the PageDocument
    /// with each text box's Value text in reading order. Run then appends rows supplied by
    /// LocateDataSource handlers. ToRdlString clones the loaded RDL and replaces only its Classes
    /// element from the model.
    /// </summary>
    public class Query
    {
        public string CommandText { get; set; } = "";
    }

    public class Field
    {
        public string Name { get; set; } = "";
        public string DataField { get; set; } = "";
    }

    public class ReportItem
    {
        public string Name { get; set; } = "";
    }

    public class Style
    {
        public GrapeCity.ActiveReports.Expressions.ExpressionInfo Format { get; set; } = GrapeCity.ActiveReports.Expressions.ExpressionInfo.FromString("\"\"");
    }

    public class TextBox : ReportItem
    {
        public bool CanGrow { get; set; }
        public GrapeCity.ActiveReports.Expressions.ExpressionInfo Value { get; set; } = GrapeCity.ActiveReports.Expressions.ExpressionInfo.FromString("");
        public Style Style { get; } = new Style();
    }

    public class TableCell
    {
        public List<ReportItem> ReportItems { get; } = new List<ReportItem>();
    }

    public class TableRow
    {
        public List<TableCell> TableCells { get; } = new List<TableCell>();
    }

    public class TableSection
    {
        public List<TableRow> TableRows { get; } = new List<TableRow>();
    }

    public class Table : ReportItem
    {
        public TableSection Header { get; set; }
        public TableSection Details { get; set; }
        public TableSection Footer { get; set; }
    }

    public class Page
    {
        public List<ReportItem> ReportItems { get; } = new List<ReportItem>();
    }

    public class FixedPage : ReportItem
    {
        public List<Page> Pages { get; } = new List<Page>();
    }

    public class Body
    {
        public List<ReportItem> ReportItems { get; } = new List<ReportItem>();
    }

    public class DataSet
    {
        private readonly Query query = new Query();

        public List<Field> Fields { get; } = new List<Field>();

        public string Name { get; set; } = "";

        public Query Query
        {
            get { return this.query; }
        }
    }

    public class CodeClass
    {
        public string ClassName { get; set; } = "";
        public string InstanceName { get; set; } = "";
    }

    public class Report
    {
        public List<DataSet> DataSets { get; } = new List<DataSet>();
        public List<CodeClass> Classes { get; } = new List<CodeClass>();
        public Body Body { get; } = new Body();
    }
}

namespace GrapeCity.ActiveReports.Expressions
{
    public class ExpressionInfo
    {
        public string Expression { get; private set; } = "";

        public static ExpressionInfo FromString(string expression)
        {
            return new ExpressionInfo { Expression = expression ?? "" };
        }
    }
}

namespace GrapeCity.ActiveReports
{
    public class PageReport
    {
        private readonly XmlDocument rdl = new XmlDocument { XmlResolver = null };
        private readonly Report report = new Report();
        private readonly GrapeCity.ActiveReports.Document.PageDocument document = new GrapeCity.ActiveReports.Document.PageDocument();

        public PageReport(TextReader reader)
        {
            this.rdl.Load(reader);
            foreach (XmlElement node in this.rdl.SelectNodes("//*[local-name()='DataSet']"))
            {
                DataSet dataSet = new DataSet { Name = node.GetAttribute("Name") };
                XmlNode text = node.SelectSingleNode("*[local-name()='Query']/*[local-name()='CommandText']");
                dataSet.Query.CommandText = text != null ? text.InnerText : "";
                foreach (XmlElement field in node.SelectNodes("*[local-name()='Fields']/*[local-name()='Field']"))
                {
                    XmlNode dataField = field.SelectSingleNode("*[local-name()='DataField']");
                    dataSet.Fields.Add(new Field { Name = field.GetAttribute("Name"), DataField = dataField != null ? dataField.InnerText : "" });
                }
                this.report.DataSets.Add(dataSet);
            }
            foreach (XmlElement node in this.rdl.SelectNodes("//*[local-name()='Classes']/*[local-name()='Class']"))
            {
                XmlNode name = node.SelectSingleNode("*[local-name()='ClassName']");
                XmlNode instance = node.SelectSingleNode("*[local-name()='InstanceName']");
                this.report.Classes.Add(new CodeClass { ClassName = name != null ? name.InnerText : "", InstanceName = instance != null ? instance.InnerText : "" });
            }
            XmlNode body = this.rdl.SelectSingleNode("/*/*[local-name()='Body']/*[local-name()='ReportItems']");
            if (body != null)
                this.report.Body.ReportItems.AddRange(this.ReadItems(body));
        }

        private static XmlNode Child(XmlNode node, string name)
        {
            return node.SelectSingleNode("*[local-name()='" + name + "']");
        }

        private List<ReportItem> ReadItems(XmlNode items)
        {
            List<ReportItem> list = new List<ReportItem>();
            foreach (XmlElement node in items.SelectNodes("*"))
            {
                if (node.LocalName == "TextBox")
                {
                    TextBox box = new TextBox { Name = node.GetAttribute("Name") };
                    XmlNode value = Child(node, "Value"), canGrow = Child(node, "CanGrow"), format = node.SelectSingleNode("*[local-name()='Style']/*[local-name()='Format']");
                    box.Value = ExpressionInfo.FromString(value != null ? value.InnerText : "");
                    box.CanGrow = canGrow != null && canGrow.InnerText.ToLowerInvariant() == "true";
                    if (format != null)
                        box.Style.Format = ExpressionInfo.FromString(format.InnerText);
                    // This stores the raw expression text rather than its evaluated value, unlike
                    // ActiveReports, which renders evaluated results.
                    this.document.Lines.Add(box.Value.Expression);
                    list.Add(box);
                }
                else if (node.LocalName == "Table")
                {
                    Table table = new Table { Name = node.GetAttribute("Name") };
                    table.Header = this.ReadRows(Child(node, "Header"));
                    table.Details = this.ReadRows(Child(node, "Details"));
                    table.Footer = this.ReadRows(Child(node, "Footer"));
                    list.Add(table);
                }
                else if (node.LocalName == "FixedPage")
                {
                    FixedPage fixedPage = new FixedPage { Name = node.GetAttribute("Name") };
                    foreach (XmlNode pageNode in node.SelectNodes("*[local-name()='Pages']/*[local-name()='Page']"))
                    {
                        Page page = new Page();
                        XmlNode pageItems = Child(pageNode, "ReportItems");
                        if (pageItems != null)
                            page.ReportItems.AddRange(this.ReadItems(pageItems));
                        fixedPage.Pages.Add(page);
                    }
                    list.Add(fixedPage);
                }
                else
                {
                    list.Add(new ReportItem { Name = node.GetAttribute("Name") });
                }
            }
            return list;
        }

        private TableSection ReadRows(XmlNode part)
        {
            if (part == null)
                return null;
            TableSection rows = new TableSection();
            foreach (XmlNode rowNode in part.SelectNodes("*[local-name()='TableRows']/*[local-name()='TableRow']"))
            {
                TableRow row = new TableRow();
                foreach (XmlNode cellNode in rowNode.SelectNodes("*[local-name()='TableCells']/*[local-name()='TableCell']"))
                {
                    TableCell cell = new TableCell();
                    XmlNode cellItems = Child(cellNode, "ReportItems");
                    if (cellItems != null)
                        cell.ReportItems.AddRange(this.ReadItems(cellItems));
                    row.TableCells.Add(cell);
                }
                rows.TableRows.Add(row);
            }
            return rows;
        }

        public Report Report
        {
            get { return this.report; }
        }

        public GrapeCity.ActiveReports.Document.PageDocument Document
        {
            get { return this.document; }
        }

        // Asks the document's LocateDataSource handlers for each data set's data and adds its rows
        // (values tab-separated) to the document's text after the text boxes' values.
        public void Run()
        {
            foreach (DataSet dataSet in this.report.DataSets)
            {
                LocateDataSourceEventArgs args = new LocateDataSourceEventArgs(dataSet.Name);
                this.document.OnLocateDataSource(args);
                System.Data.DataTable table = args.Data as System.Data.DataTable;
                if (table == null && args.Data is System.Data.DataSet && ((System.Data.DataSet) args.Data).Tables.Count > 0)
                    table = ((System.Data.DataSet) args.Data).Tables[0];
                if (table == null)
                    continue;
                foreach (System.Data.DataRow row in table.Rows)
                    this.document.Lines.Add(string.Join("\t", System.Array.ConvertAll(row.ItemArray, System.Convert.ToString)));
            }
        }

        /// <summary>
        /// Only the Classes list from the model is written back. Changes to data set queries,
        /// fields or report items do not appear in the output, whereas ActiveReports serializes its
        /// whole report model.
        /// </summary>
        public string ToRdlString()
        {
            XmlDocument copy = (XmlDocument) this.rdl.Clone();
            XmlElement root = copy.DocumentElement;
            foreach (XmlNode old in copy.SelectNodes("/*/*[local-name()='Classes']"))
            {
                root.RemoveChild(old);
            }
            if (this.report.Classes.Count > 0)
            {
                XmlElement classes = copy.CreateElement("Classes", root.NamespaceURI);
                foreach (CodeClass codeClass in this.report.Classes)
                {
                    XmlElement item = copy.CreateElement("Class", root.NamespaceURI);
                    item.AppendChild(copy.CreateElement("ClassName", root.NamespaceURI)).InnerText = codeClass.ClassName;
                    item.AppendChild(copy.CreateElement("InstanceName", root.NamespaceURI)).InnerText = codeClass.InstanceName;
                    classes.AppendChild(item);
                }
                root.AppendChild(classes);
            }
            return copy.OuterXml;
        }
    }
}
