// Stand-in for the ActiveReports 9 page report (GrapeCity.ActiveReports.PageReport): keeps the RDL
// text it was loaded from, exposes its data sets' queries and code classes, and writes the RDL back.
using System.Collections.Generic;
using System.IO;
using System.Xml;
using GrapeCity.ActiveReports.PageReportModel;

namespace GrapeCity.ActiveReports.PageReportModel
{
    public class Query
    {
        public string CommandText { get; set; } = "";
    }

    public class DataSet
    {
        private readonly Query query = new Query();

        public string Name { get; set; } = "";

        public Query Query
        {
            get { return this.query; }
        }

        public List<Field> Fields { get; } = new List<Field>();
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

        public Body Body { get; internal set; }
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
            this.report.Body = new Body(this.rdl.SelectSingleNode("/*/*[local-name()='Body']") as XmlElement);
            foreach (XmlElement node in this.rdl.SelectNodes("//*[local-name()='Classes']/*[local-name()='Class']"))
            {
                XmlNode name = node.SelectSingleNode("*[local-name()='ClassName']");
                XmlNode instance = node.SelectSingleNode("*[local-name()='InstanceName']");
                this.report.Classes.Add(new CodeClass { ClassName = name != null ? name.InnerText : "", InstanceName = instance != null ? instance.InnerText : "" });
            }
        }

        public Report Report
        {
            get { return this.report; }
        }

        public GrapeCity.ActiveReports.Document.PageDocument Document
        {
            get { return this.document; }
        }

        // Runs the report: asks the document's LocateDataSource handlers for each data set's data. There
        // is no RDL renderer in the stand-ins, so the document gets no pages.
        public void Run()
        {
            foreach (DataSet dataSet in this.report.DataSets)
                this.document.OnLocateDataSource(dataSet.Name);
        }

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
