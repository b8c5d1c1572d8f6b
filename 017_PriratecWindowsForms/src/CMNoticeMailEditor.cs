using System;
using System.Drawing;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Editor of a notice mail's HTML body, opened by double-clicking the body box of CNOTICEINFO:
    /// LoadHmtl puts the body in the editor and the preview; OK writes the edited HTML back into
    /// Ctextbox. Visiparabox shows or hides the preview pane beside the source.
    /// </summary>
    public class CMNoticeMailEditor : CForm
    {
        private SplitContainer split;
        private CTextBox txtHtml;
        private WebBrowser browser;
        private CButtonXP btnOk;
        private CButtonXP btnCancel;

        public CMNoticeMailEditor()
        {
            txtHtml = new CTextBox();
            txtHtml.Multiline = true;
            txtHtml.ScrollBars = ScrollBars.Both;
            txtHtml.AcceptsReturn = true;
            txtHtml.Dock = DockStyle.Fill;
            txtHtml.TextChanged += delegate { ShowPreview(); };

            split = new SplitContainer();
            split.Dock = DockStyle.Fill;
            split.Panel1.Controls.Add(txtHtml);

            btnOk = new CButtonXP();
            btnOk.Text = "OK";
            btnOk.Click += btnOk_Click;
            btnCancel = new CButtonXP();
            btnCancel.Text = "Cancel";
            btnCancel.Click += delegate { Close(); };

            FlowLayoutPanel pnlButtons = new FlowLayoutPanel();
            pnlButtons.FlowDirection = FlowDirection.RightToLeft;
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.Height = 34;
            pnlButtons.Controls.Add(btnCancel);
            pnlButtons.Controls.Add(btnOk);

            Controls.Add(split);
            Controls.Add(pnlButtons);
            ClientSize = new Size(800, 520);
            StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>The body box the edited HTML goes back to.</summary>
        public TextBox Ctextbox { get; set; }

        /// <summary>Shows (true) or hides (false) the preview pane.</summary>
        public bool Visiparabox
        {
            get { return !split.Panel2Collapsed; }
            set { split.Panel2Collapsed = !value; }
        }

        /// <summary>Puts an HTML body into the editor.</summary>
        public void LoadHmtl(string html)
        {
            txtHtml.Text = html;
        }

        private void ShowPreview()
        {
            if (split.Panel2Collapsed)
                return;
            if (browser == null)
            {
                browser = new WebBrowser();
                browser.Dock = DockStyle.Fill;
                split.Panel2.Controls.Add(browser);
            }
            browser.DocumentText = txtHtml.Text;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (Ctextbox != null)
                Ctextbox.Text = txtHtml.Text;
            Close();
        }
    }
}
