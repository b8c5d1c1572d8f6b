// Stand-in for the ActiveReports 3 report (DataDynamics.ActiveReports.ActiveReport3): Run raises
// ReportStart, DataInitialize, FetchData per record and ReportEnd over the DataSource it was given,
// binds each section's fields, raises Format and BeforePrint, breaks pages by section heights and
// keeps the printed text in Document. Layouts are saved and loaded as RPX-style XML (twips, UTF-16).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using DataDynamics.ActiveReports.Document;

namespace DataDynamics.ActiveReports
{
    public class FetchEventArgs : EventArgs
    {
        public bool EOF { get; set; }
    }

    public delegate void FetchEventHandler(object sender, FetchEventArgs eArgs);

    public class ActiveReport3 : Component
    {
        private const float Twips = 1440f;
        private readonly SectionCollection sections = new SectionCollection();
        private readonly PageSettings pageSettings = new PageSettings();
        private readonly DataDynamics.ActiveReports.Document.Document document = new DataDynamics.ActiveReports.Document.Document();

        public event EventHandler ReportStart;
        public event EventHandler DataInitialize;
        public event FetchEventHandler FetchData;
        public event EventHandler ReportEnd;

        public object DataSource { get; set; }

        private readonly FieldCollection fields = new FieldCollection();

        /// <summary>The fields of the record being printed.</summary>
        public FieldCollection Fields
        {
            get { return this.fields; }
        }

        /// <summary>The component licence key; the stand-in keeps it and checks nothing.</summary>
        public string LicenseKey { get; private set; }

        public void SetLicense(string licenseKey)
        {
            this.LicenseKey = licenseKey;
        }
        public string DataMember { get; set; } = "";

        // Printable width of the report body, in inches; a sub-report sets MasterReport to false.
        public float PrintWidth { get; set; } = 6.5f;
        public bool MasterReport { get; set; } = true;

        public SectionCollection Sections
        {
            get { return this.sections; }
        }

        public PageSettings PageSettings
        {
            get { return this.pageSettings; }
        }

        public DataDynamics.ActiveReports.Document.Document Document
        {
            get { return this.document; }
        }

        public void Run()
        {
            this.document.PageLines.Clear();
            this.ReportStart?.Invoke(this, EventArgs.Empty);
            this.DataInitialize?.Invoke(this, EventArgs.Empty);
            DataTable table = this.BoundTable();
            List<DataRow> rows = new List<DataRow>();
            if (table != null)
            {
                foreach (DataRow row in table.Rows)
                {
                    if (row.RowState != DataRowState.Deleted)
                    {
                        rows.Add(row);
                    }
                }
            }
            Detail detail = this.Find<Detail>();
            PageHeader pageHeader = this.Find<PageHeader>();
            PageFooter pageFooter = this.Find<PageFooter>();
            // Only the first GroupHeader and the first GroupFooter in Sections are used, so there
            // is one level of grouping; the real report nests several groups and pairs headers
            // with footers by order.
            GroupHeader groupHeader = this.Find<GroupHeader>();
            GroupFooter groupFooter = this.Find<GroupFooter>();
            float paper = this.pageSettings.Orientation == PageOrientation.Landscape ? this.pageSettings.PaperWidth : this.pageSettings.PaperHeight;
            float room = paper - this.pageSettings.Margins.Top - this.pageSettings.Margins.Bottom
                - Height(pageHeader) - Height(pageFooter);
            List<string> page = null;
            float used = 0f;
            DataRow previous = null;
            string groupValue = null;
            int index = 0;
            bool breakAfter = false;
            while (true)
            {
                FetchEventArgs fetch = new FetchEventArgs { EOF = table != null && index >= rows.Count };
                this.FetchData?.Invoke(this, fetch);
                if (table != null ? index >= rows.Count : fetch.EOF)
                {
                    break;
                }
                DataRow row = table != null ? rows[index] : null;
                index++;
                if (page == null)
                {
                    page = this.OpenPage(pageHeader, row);
                    this.Print(this.Find<ReportHeader>(), row, table, page);
                    used = Height(this.Find<ReportHeader>());
                }
                string value = (groupHeader != null && row != null && table.Columns.Contains(groupHeader.DataField)) ? Convert.ToString(row[groupHeader.DataField]) : null;
                bool newGroup = groupHeader != null && (previous == null || value != groupValue);
                if (newGroup && previous != null)
                {
                    this.Print(groupFooter, previous, table, page);
                    used += Height(groupFooter);
                }
                // In an unbound run row is null, so this resets every Field value that FetchData
                // set to null, and Print binds no control; the real report fills controls bound by
                // DataField from the Fields set in FetchData.
                this.fields.SetRow(row);
                float need = Height(detail) + (newGroup ? Height(groupHeader) : 0f);
                bool breakBefore = detail != null && (detail.NewPage == NewPage.Before || detail.NewPage == NewPage.BeforeAfter);
                // Pages break only on the fixed Height of each section and on Detail.NewPage;
                // CanGrow, KeepTogether and GroupHeader.NewPage play no part, while the real
                // report grows sections to fit their content and honours those settings.
                if (used > 0f && ((need > 0f && used + need > room + 0.0001f) || breakBefore || breakAfter))
                {
                    this.Print(pageFooter, previous, table, page);
                    page = this.OpenPage(pageHeader, row);
                    used = 0f;
                }
                if (newGroup)
                {
                    this.Print(groupHeader, row, table, page);
                    used += Height(groupHeader);
                    groupValue = value;
                }
                this.Print(detail, row, table, page);
                used += Height(detail);
                breakAfter = detail != null && (detail.NewPage == NewPage.After || detail.NewPage == NewPage.BeforeAfter);
                previous = row;
            }
            if (page == null)
            {
                page = this.OpenPage(pageHeader, null);
                this.Print(this.Find<ReportHeader>(), null, table, page);
            }
            else if (groupHeader != null)
            {
                this.Print(groupFooter, previous, table, page);
            }
            this.Print(this.Find<ReportFooter>(), previous, table, page);
            this.Print(pageFooter, previous, table, page);
            this.ReportEnd?.Invoke(this, EventArgs.Empty);
        }

        private List<string> OpenPage(PageHeader header, DataRow row)
        {
            List<string> page = new List<string>();
            this.document.PageLines.Add(page);
            this.Print(header, row, this.BoundTable(), page);
            return page;
        }

        private void Print(Section section, DataRow row, DataTable table, List<string> page)
        {
            if (section == null)
            {
                return;
            }
            foreach (ARControl control in section.Controls)
            {
                if (row != null && !string.IsNullOrEmpty(control.DataField) && table.Columns.Contains(control.DataField))
                {
                    control.Bind(row[control.DataField]);
                }
            }
            section.RaiseFormat();
            section.RaiseBeforePrint();
            if (!section.Visible)
            {
                return;
            }
            List<string> cells = new List<string>();
            foreach (ARControl control in section.Controls)
            {
                if (control.Visible)
                {
                    cells.Add(control.PrintedText);
                }
            }
            // Each printed section becomes one tab-joined line of control text, with no position,
            // font or border; the real report renders the controls at their locations.
            page.Add(string.Join("\t", cells.ToArray()));
        }

        private DataTable BoundTable()
        {
            DataSet set = this.DataSource as DataSet;
            if (set != null)
            {
                if (!string.IsNullOrEmpty(this.DataMember) && set.Tables.Contains(this.DataMember))
                {
                    return set.Tables[this.DataMember];
                }
                return set.Tables.Count > 0 ? set.Tables[0] : null;
            }
            DataView view = this.DataSource as DataView;
            return view != null ? view.ToTable() : this.DataSource as DataTable;
        }

        private T Find<T>() where T : Section
        {
            foreach (Section section in this.sections)
            {
                if (section is T)
                {
                    return (T) section;
                }
            }
            return null;
        }

        private static float Height(Section section)
        {
            return section == null ? 0f : section.Height;
        }

        public void SaveLayout(Stream stream)
        {
            XmlWriterSettings settings = new XmlWriterSettings { Encoding = Encoding.Unicode, Indent = true, CloseOutput = false };
            using (XmlWriter writer = XmlWriter.Create(stream, settings))
            {
                this.LayoutDocument().Save(writer);
            }
        }

        public void SaveLayout(string fileName)
        {
            using (FileStream stream = File.Create(fileName))
            {
                this.SaveLayout(stream);
            }
        }

        public void LoadLayout(Stream stream)
        {
            XmlDocument doc = new XmlDocument { XmlResolver = null };
            using (XmlReader reader = XmlReader.Create(stream, new XmlReaderSettings { CloseInput = false }))
            {
                doc.Load(reader);
            }
            this.ReadLayout(doc);
        }

        public void LoadLayout(string fileName)
        {
            using (FileStream stream = File.OpenRead(fileName))
            {
                this.LoadLayout(stream);
            }
        }

        private XmlDocument LayoutDocument()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("ActiveReportsLayout");
            root.SetAttribute("Version", "3.1");
            doc.AppendChild(root);
            XmlElement page = doc.CreateElement("PageSettings");
            page.SetAttribute("TopMargin", ToTwips(this.pageSettings.Margins.Top));
            page.SetAttribute("BottomMargin", ToTwips(this.pageSettings.Margins.Bottom));
            page.SetAttribute("LeftMargin", ToTwips(this.pageSettings.Margins.Left));
            page.SetAttribute("RightMargin", ToTwips(this.pageSettings.Margins.Right));
            page.SetAttribute("PaperHeight", ToTwips(this.pageSettings.PaperHeight));
            page.SetAttribute("PaperWidth", ToTwips(this.pageSettings.PaperWidth));
            page.SetAttribute("Orientation", ((int) this.pageSettings.Orientation).ToString(CultureInfo.InvariantCulture));
            page.SetAttribute("PaperKind", ((int) this.pageSettings.PaperKind).ToString(CultureInfo.InvariantCulture));
            root.AppendChild(page);
            XmlElement sectionsNode = doc.CreateElement("Sections");
            root.AppendChild(sectionsNode);
            foreach (Section section in this.sections)
            {
                XmlElement node = doc.CreateElement("Section");
                node.SetAttribute("Type", section.GetType().Name);
                node.SetAttribute("Name", section.Name);
                node.SetAttribute("Height", ToTwips(section.Height));
                if (section.Tag != null)
                {
                    node.SetAttribute("Tag", section.Tag.ToString());
                }
                if (section is GroupHeader)
                {
                    node.SetAttribute("DataField", ((GroupHeader) section).DataField);
                }
                foreach (ARControl control in section.Controls)
                {
                    XmlElement item = doc.CreateElement("Control");
                    item.SetAttribute("Type", control is TextBox ? "AR.Field" : control is Label ? "AR.Label" : "AR.Control");
                    item.SetAttribute("Name", control.Name);
                    item.SetAttribute("DataField", control.DataField ?? "");
                    if (control.Tag != null)
                    {
                        item.SetAttribute("Tag", control.Tag.ToString());
                    }
                    item.SetAttribute("Left", ToTwips(control.Left));
                    item.SetAttribute("Top", ToTwips(control.Top));
                    item.SetAttribute("Width", ToTwips(control.Width));
                    item.SetAttribute("Height", ToTwips(control.Height));
                    item.SetAttribute("Visible", control.Visible ? "1" : "0");
                    if (control is TextBox)
                    {
                        item.SetAttribute("Text", ((TextBox) control).Text);
                        item.SetAttribute("OutputFormat", ((TextBox) control).OutputFormat);
                    }
                    else if (control is Label)
                    {
                        item.SetAttribute("Text", ((Label) control).Text);
                    }
                    node.AppendChild(item);
                }
                sectionsNode.AppendChild(node);
            }
            return doc;
        }

        private void ReadLayout(XmlDocument doc)
        {
            this.sections.Clear();
            XmlElement page = doc.DocumentElement["PageSettings"];
            if (page != null)
            {
                this.pageSettings.Margins.Top = FromTwips(page, "TopMargin", this.pageSettings.Margins.Top);
                this.pageSettings.Margins.Bottom = FromTwips(page, "BottomMargin", this.pageSettings.Margins.Bottom);
                this.pageSettings.Margins.Left = FromTwips(page, "LeftMargin", this.pageSettings.Margins.Left);
                this.pageSettings.Margins.Right = FromTwips(page, "RightMargin", this.pageSettings.Margins.Right);
                this.pageSettings.PaperHeight = FromTwips(page, "PaperHeight", this.pageSettings.PaperHeight);
                this.pageSettings.PaperWidth = FromTwips(page, "PaperWidth", this.pageSettings.PaperWidth);
                if (page.HasAttribute("Orientation"))
                {
                    this.pageSettings.Orientation = (PageOrientation) int.Parse(page.GetAttribute("Orientation"), CultureInfo.InvariantCulture);
                }
                if (page.HasAttribute("PaperKind"))
                {
                    this.pageSettings.PaperKind = (System.Drawing.Printing.PaperKind) int.Parse(page.GetAttribute("PaperKind"), CultureInfo.InvariantCulture);
                }
            }
            XmlNodeList nodes = doc.DocumentElement.SelectNodes("Sections/Section");
            foreach (XmlElement node in nodes)
            {
                Section section = NewSection(node.GetAttribute("Type"));
                if (section == null)
                {
                    continue;
                }
                section.Name = node.GetAttribute("Name");
                section.Height = FromTwips(node, "Height", 0f);
                if (node.HasAttribute("Tag"))
                {
                    section.Tag = node.GetAttribute("Tag");
                }
                if (section is GroupHeader)
                {
                    ((GroupHeader) section).DataField = node.GetAttribute("DataField");
                }
                foreach (XmlElement item in node.SelectNodes("Control"))
                {
                    string type = item.GetAttribute("Type");
                    ARControl control = type == "AR.Field" ? new TextBox() : type == "AR.Label" ? (ARControl) new Label() : new ARControl();
                    control.Name = item.GetAttribute("Name");
                    control.DataField = item.GetAttribute("DataField");
                    if (item.HasAttribute("Tag"))
                    {
                        control.Tag = item.GetAttribute("Tag");
                    }
                    control.Left = FromTwips(item, "Left", 0f);
                    control.Top = FromTwips(item, "Top", 0f);
                    control.Width = FromTwips(item, "Width", 0f);
                    control.Height = FromTwips(item, "Height", 0f);
                    control.Visible = item.GetAttribute("Visible") != "0";
                    if (control is TextBox)
                    {
                        ((TextBox) control).Text = item.GetAttribute("Text");
                        ((TextBox) control).OutputFormat = item.GetAttribute("OutputFormat");
                    }
                    else if (control is Label)
                    {
                        ((Label) control).Text = item.GetAttribute("Text");
                    }
                    section.Controls.Add(control);
                }
                this.sections.Add(section);
            }
        }

        private static Section NewSection(string type)
        {
            switch (type)
            {
                case "ReportHeader": return new ReportHeader();
                case "ReportFooter": return new ReportFooter();
                case "PageHeader": return new PageHeader();
                case "PageFooter": return new PageFooter();
                case "GroupHeader": return new GroupHeader();
                case "GroupFooter": return new GroupFooter();
                case "Detail": return new Detail();
                default: return null;
            }
        }

        private static string ToTwips(float inches)
        {
            return Math.Round(inches * Twips).ToString(CultureInfo.InvariantCulture);
        }

        private static float FromTwips(XmlElement node, string name, float fallback)
        {
            return node.HasAttribute(name) ? float.Parse(node.GetAttribute(name), CultureInfo.InvariantCulture) / Twips : fallback;
        }
    }
}
