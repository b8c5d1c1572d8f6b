/*
 * The browser window that WebContainer opens when a hosted page asks for a new window: a form
 * filled by one WebBrowser, which the caller reaches through the public webBrowser field, with the
 * page title as the window text.
 */
using System;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    public class IEForm : Form
    {
        public WebBrowser webBrowser;

        public IEForm()
        {
            this.webBrowser = new WebBrowser();
            this.SuspendLayout();
            this.webBrowser.Dock = DockStyle.Fill;
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.DocumentTitleChanged += new EventHandler(webBrowser_DocumentTitleChanged);
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.webBrowser);
            this.Name = "IEForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        private void webBrowser_DocumentTitleChanged(object sender, EventArgs e)
        {
            this.Text = this.webBrowser.DocumentTitle;
        }
    }
}
