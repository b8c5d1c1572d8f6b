/*
 * Dialog that closes with OK only when both the project number and the void reason contain
 * non-blank text; Cancel, being the CancelButton, closes with DialogResult.Cancel without checks.
 */
using System;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Asks for the project number and the reason when an invoice number is voided (作废).
    /// CMINVNoInput1 and CMINVNoInputDetail read txtPrjNo and txtCanCelRem after OK.
    /// </summary>
    public class CMInvNoCancel : CMForm
    {
        public CTextBox txtPrjNo;
        public CTextBox txtCanCelRem;
        private CLabel lblPrjNo;
        private CLabel lblCanCelRem;
        private CButtonXP btnOK;
        private CButtonXP btnCancel;

        public CMInvNoCancel()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Whitespace-only text counts as empty: the field gets focus and, with DialogResult
            // unset, the dialog stays open.
            if (txtPrjNo.Text.Trim().Length == 0)
            {
                txtPrjNo.Focus();
                return;
            }
            if (txtCanCelRem.Text.Trim().Length == 0)
            {
                txtCanCelRem.Focus();
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblPrjNo = new CLabel();
            this.txtPrjNo = new CTextBox();
            this.lblCanCelRem = new CLabel();
            this.txtCanCelRem = new CTextBox();
            this.btnOK = new CButtonXP();
            this.btnCancel = new CButtonXP();
            this.SuspendLayout();
            this.lblPrjNo.SetBounds(12, 15, 80, 20);
            this.lblPrjNo.Text = "专案代号";
            this.txtPrjNo.SetBounds(96, 12, 220, 21);
            this.lblCanCelRem.SetBounds(12, 45, 80, 20);
            this.lblCanCelRem.Text = "作废原因";
            this.txtCanCelRem.SetBounds(96, 42, 220, 60);
            this.txtCanCelRem.Multiline = true;
            this.btnOK.SetBounds(150, 112, 80, 26);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.SetBounds(236, 112, 80, 26);
            this.btnCancel.Text = "取消";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.ClientSize = new System.Drawing.Size(330, 148);
            this.Controls.AddRange(new Control[] { lblPrjNo, txtPrjNo, lblCanCelRem, txtCanCelRem, btnOK, btnCancel });
            this.Text = "发票作废";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ResumeLayout(false);
        }
    }
}
