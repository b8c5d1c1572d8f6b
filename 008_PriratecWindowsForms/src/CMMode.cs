using System;
using Priratec.Common;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    public partial class CMMode : CForm
    {
        private string loginMode;
        public string LoginMode
        {
            get { return loginMode; }
            set { loginMode = value; }
        }

        public CMMode()
        {
            //
            // Windows Form 設計工具支援的必要項
            //
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (rb1.Checked)
            {
                loginMode = "Online";
            }
            else if (rb2.Checked)
            {
                loginMode = "OfflinePos";
            }
            DialogResult = DialogResult.OK;
        }

        private void cButtonXP1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F8)
            {
                btnOK.PerformClick();
            }
            else if (keyData == Keys.Escape)            
            {
                cButtonXP1.PerformClick();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
