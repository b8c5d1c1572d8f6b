/*
 * The WebBrowser's NewWindow handler the designer attaches (missing from the first commit): a page
 * that opens a new window gets it as an IEForm of this program instead of a separate Internet
 * Explorer, showing the link that was clicked.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    public partial class WebContainer
    {
        private void webBrowser1_NewWindow(object sender, CancelEventArgs e)
        {
            string url = null;
            HtmlElement link = webBrowser1.Document == null ? null : webBrowser1.Document.ActiveElement;
            if (link != null)
            {
                url = link.GetAttribute("href");
            }
            if (string.IsNullOrEmpty(url))
            {
                url = webBrowser1.StatusText;
            }
            e.Cancel = true;
            IEForm g = new IEForm();
            g.webBrowser.Navigate(url);
            g.Show();
        }
    }
}
