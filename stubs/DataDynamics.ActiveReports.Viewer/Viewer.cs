// Stand-in for the ActiveReports 3 viewer control: shows the run document's printed text.
using System.Windows.Forms;

namespace DataDynamics.ActiveReports.Viewer
{
    public class Viewer : UserControl
    {
        private readonly TextBox text = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Both };
        private DataDynamics.ActiveReports.Document.Document document;

        public Viewer()
        {
            this.Controls.Add(this.text);
        }

        // Page layout, table of contents and tool bar settings of the viewer.
        public ReportViewerSettings ReportViewer { get; } = new ReportViewerSettings();

        public TableOfContentsSettings TableOfContents { get; } = new TableOfContentsSettings();

        public int TabTitleLength { get; set; }

        public ToolStrip Toolbar { get; } = new ToolStrip();

        public DataDynamics.ActiveReports.Document.Document Document
        {
            get { return this.document; }
            set
            {
                // Shows each page's lines as plain text with a blank line after every page, and
                // the ReportViewer settings change nothing; the real viewer draws the rendered
                // pages.
                this.document = value;
                var lines = new System.Collections.Generic.List<string>();
                if (value != null)
                {
                    foreach (var page in value.PageLines)
                    {
                        lines.AddRange(page);
                        lines.Add("");
                    }
                }
                this.text.Lines = lines.ToArray();
            }
        }
    }

    public enum ViewType
    {
        Normal,
        Multipage,
        Continuous
    }

    public class ReportViewerSettings
    {
        public int CurrentPage { get; set; }

        public int MultiplePageCols { get; set; }

        public int MultiplePageRows { get; set; }

        public ViewType ViewType { get; set; }
    }

    public class TableOfContentsSettings
    {
        public string Text { get; set; }

        public int Width { get; set; }
    }
}
