/*
 * Shows five cost boxes bound through DataMember to MF_MB columns; the two button handlers report
 * the user's confirm or cancel choice through DialogResult.
 */
using System;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    public partial class MrpCst_BG : CMDialogForm
    {
        public int ModalResult;
        public MrpCst_BG()
        {
            InitializeComponent();
        }
        private void F8Btn_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }
        private void EscBtn_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
