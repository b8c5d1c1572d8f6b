/*
 * Shows the server's version-mismatch page in an embedded browser and lets the user skip it. The
 * page address is built at load time from the configured SystemAddress and the company and
 * department passed to the constructor. Both Esc and the skip button return DialogResult.Ignore,
 * which closes the dialog when it is shown modally.
 */
using System;
using System.Windows.Forms;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
    public partial class CMVersionError : CForm
    {
        string _compNo = "";
        string _dep = string.Empty;
        public CMVersionError(string compNo, string dep)
        {
            InitializeComponent();
            _compNo = compNo;
            _dep = dep;
        }

        private void CMVersionError_Load(object sender, EventArgs e)
        {
            webBrowser1.Navigate(ConfigHelper.AppSettings["SystemAddress"] + "\\public\\SysVersionError.aspx?FromClient=T&CompNo=" + _compNo + "&Dep=" + _dep);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.DialogResult = DialogResult.Ignore;
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btnSkip_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Ignore;
        }
    }
}
