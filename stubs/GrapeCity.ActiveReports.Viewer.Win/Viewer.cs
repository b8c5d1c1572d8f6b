// Stand-in for the ActiveReports 9 viewer control: shows a section document's printed text; a page
// document has no rendered pages here (no RDL renderer in the stand-ins), so it shows nothing.
using System.Collections.Generic;
using System.Windows.Forms;
using GrapeCity.ActiveReports.Document;

namespace GrapeCity.ActiveReports.Viewer.Win
{
    public class Viewer : UserControl
    {
        private readonly TextBox text = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Both };

        public Viewer()
        {
            this.Controls.Add(this.text);
        }

        public int CurrentPage { get; set; }

        public int PreviewPages { get; set; }

        public SidebarSettings Sidebar { get; } = new SidebarSettings();

        public void LoadDocument(SectionDocument document)
        {
            List<string> lines = new List<string>();
            foreach (List<string> page in document.PageLines)
            {
                lines.AddRange(page);
                lines.Add("");
            }
            this.text.Lines = lines.ToArray();
        }

        public void LoadDocument(PageDocument document)
        {
            this.text.Lines = new string[0];
        }
    }

    // The viewer's side bar panels (parameters, search, thumbnails, table of contents); kept as set.
    public class SidebarPanel
    {
        public ContextMenu ContextMenu { get; set; }

        public string Text { get; set; }

        public int Width { get; set; }

        public double Zoom { get; set; }

        public bool Expanded { get; set; }
    }

    public class SidebarSettings
    {
        public SidebarPanel ParametersPanel { get; } = new SidebarPanel();

        public SidebarPanel SearchPanel { get; } = new SidebarPanel();

        public SidebarPanel ThumbnailsPanel { get; } = new SidebarPanel();

        public SidebarPanel TocPanel { get; } = new SidebarPanel();

        public int Width { get; set; }
    }
}
