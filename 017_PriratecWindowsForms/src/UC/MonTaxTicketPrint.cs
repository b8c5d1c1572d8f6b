/*
 * Two dialogs with the same behaviour, each with three buttons: preview, print and no-print. Print
 * copies the invoice kind, code, number, print type and TaxMNO into MonInteTicketPrintConfirm,
 * which does the real print. The caller sets these properties before showing the dialog, and both
 * preview and print read them at click time. Preview is enabled only when CommonHelper.GetAllowYL
 * returns true on load.
 */
using System;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.RemotingManagement.Data;
using Priratec.Global;
using static Priratec.Windows.Forms.UC.MonInteTicketEntity;
using Priratec.Common.Utility;

namespace Priratec.Windows.Forms.UC
{
    /// <summary>
    /// 税局发票票面选择和打印界面(电子票或纸质票)
    /// </summary>
    public partial class MonInteTicketPrint : CForm
    {
        public MonInteTicketPrint()
        {
            InitializeComponent();
        }
        private void MonInteTicketPrint_Load(object sender, EventArgs e)
        {
            // The enabled state is read only once, when the form loads, so a change to that
            // setting while the dialog is open has no effect here.
            cBut_preview.Enabled = CommonHelper.GetAllowYL();
        }

        #region API底层服务调用操作
        private void cBut_preview_Click(object sender, EventArgs e)
        {
            // Preview always sends printType 0 and confirmWin 1 and ignores the printType
            // property; only the confirm dialog sends the caller's printType.
            ReturnMessage new_Out = MonInteTicketHelper.PrintTax(new PrintTax_In
            {
                infoKind = this.infoKind,
                infoTypeCode = this.infoTypeCode,
                infoNumber = this.infoNumber,
                printType = 0,
                confirmWin = 1
            }, TaxMNO);

            // A failed preview only shows the message, and the dialog stays open so the user can
            // try again or pick another button.
            if (!new_Out.RetIsSucess)
            {
                CMessageBox.Show("预览出错：" + new_Out.RetMsg, "提示");
            }
        }
        #endregion

        public string TaxMNO { get; set; }


        private void cBut_print_Click(object sender, EventArgs e)
        {
            // The confirm dialog is modal, so the values are copied at the moment print is
            // clicked, and the using block disposes the dialog as soon as ShowDialog returns.
            using (MonInteTicketPrintConfirm frm2 = new MonInteTicketPrintConfirm())
            {
                frm2.infoKind = infoKind;
                frm2.infoTypeCode = infoTypeCode;
                frm2.infoNumber = infoNumber;
                frm2.printType = printType;
                frm2.TaxMNO = TaxMNO;
                frm2.ShowDialog();
            }
            DialogResult = DialogResult.OK;
        }

        private void cBut_noPrint_Click(object sender, EventArgs e)
        {
            // The designer also gives this button a DialogResult of Cancel and makes it the form's
            // CancelButton, so pressing Esc closes the dialog the same way.
            DialogResult = DialogResult.Cancel;
        }

        public short infoKind { get; set; }
        public string infoTypeCode { get; set; }
        public string infoNumber { get; set; }
        public short printType { get; set; }
    }


    /// <summary>
    /// 税局发票票面选择和打印界面(电子票或纸质票)
    /// </summary>
    public partial class MonInteTicketPrint1 : CForm
    {
        /// <summary>
        /// Its Load, preview, print and no-print handlers work exactly like those of
        /// MonInteTicketPrint above.
        /// </summary>
        public MonInteTicketPrint1()
        {
            InitializeComponent();
        }

        private void MonInteTicketPrint_Load(object sender, EventArgs e)
        {
            cBut_preview.Enabled = CommonHelper.GetAllowYL();
        }

        #region API底层服务调用操作
        private void cBut_preview_Click(object sender, EventArgs e)
        {
            ReturnMessage new_Out = MonInteTicketHelper.PrintTax(new PrintTax_In
            {
                infoKind = this.infoKind,
                infoTypeCode = this.infoTypeCode,
                infoNumber = this.infoNumber,
                printType = 0,
                confirmWin = 1
            },TaxMNO);

            if (!new_Out.RetIsSucess)
            {
                CMessageBox.Show("预览出错：" + new_Out.RetMsg, "提示");
            }
        }
        #endregion

        public string TaxMNO { get; set; }

        private void cBut_print_Click(object sender, EventArgs e)
        {
            using (MonInteTicketPrintConfirm frm2 = new MonInteTicketPrintConfirm())
            {
                frm2.infoKind = infoKind;
                frm2.infoTypeCode = infoTypeCode;
                frm2.infoNumber = infoNumber;
                frm2.printType = printType;
                frm2.TaxMNO = TaxMNO;
                frm2.ShowDialog();
            }
            DialogResult = DialogResult.OK;
        }

        private void cBut_noPrint_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        public short infoKind { get; set; }
        public string infoTypeCode { get; set; }
        public string infoNumber { get; set; }
        public short printType { get; set; }
    }
}
