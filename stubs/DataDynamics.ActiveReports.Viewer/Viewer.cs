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

        public DataDynamics.ActiveReports.Document.Document Document
        {
            get { return this.document; }
            set
            {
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
}
