/*
 * Shows the invoice kind, code and number set by the caller so the user can check them against the
 * paper in the printer. On confirm it sends a print request through MonInteTicketHelper.PrintTax.
 * If that succeeds, it saves a print record for the invoice number. The properties must be set
 * before ShowDialog, because the Load handler reads them once to fill the labels.
 */
using System;
using System.Collections.Generic;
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
    /// 发票打印确认界面
    /// </summary>
    public partial class MonInteTicketPrintConfirm : CForm
    {
        public MonInteTicketPrintConfirm()
        {
            InitializeComponent();
        }

        private void MonInteTicketPrintConfirm_Load(object sender, EventArgs e)
        {
            // Any infoKind other than 2 or 51 keeps the default label; for example, 0 or 1 shows
            // 专用发票.
            string KindDesc = "专用发票";
            if (infoKind == 2)
            {
                KindDesc = "普通发票";
            }
            if (infoKind == 51)
            {
                KindDesc = "电子票";
            }

            cLab_kind.Text = KindDesc;
            cLab_code.Text = infoTypeCode;
            cLab_NO.Text = infoNumber;
        }

        public string TaxMNO { get; set; }

        private void cBut_Confirm_Click(object sender, EventArgs e)
        {
            // The caller's printType and TaxMNO are passed through unchanged, with confirmWin 0;
            // the preview buttons in the print dialogs send confirmWin 1 instead.
            ReturnMessage new_Out = MonInteTicketHelper.PrintTax(new PrintTax_In
            {
                infoKind = this.infoKind,
                infoTypeCode = this.infoTypeCode,
                infoNumber = this.infoNumber,
                printType = printType,
                confirmWin = 0
            }, TaxMNO);

            if (!new_Out.RetIsSucess)
            {
                CMessageBox.Show("打印出错：" + new_Out.RetMsg, "提示");
            }
            else
            {
                // This runs only after a successful print: the row sets PRT_SW to "T", stores the
                // logged-in user ID and the local time as "yyyy-MM-dd HH:mm:ss", carries
                // infoNumber as INV_NO, and is saved through SYSINV_PARAM.rem.
                Dictionary<string, object> row = new Dictionary<string, object>();
                row.Add("INV_NO_PRINT", "INV_NO_PRINT");
                row.Add("PRT_SW", "T");
                row.Add("PRT_USR", LoginUserHelper.USERID);
                row.Add("PRT_DATE", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                row.Add("INV_NO", infoNumber);
                CDataSetDataManager.UpdateDataSet("SYSINV_PARAM.rem", null, row);
                CMessageBox.Show("打印成功！", "提示");
            }

            DialogResult = DialogResult.OK;
        }

        private void cBut_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The Load handler and the confirm click both read these four values as they stand;
        /// nothing here checks them.
        /// </summary>
        public short infoKind { get; set; }
        public string infoTypeCode { get; set; }
        public string infoNumber { get; set; }
        public short printType { get; set; }

    }
}
