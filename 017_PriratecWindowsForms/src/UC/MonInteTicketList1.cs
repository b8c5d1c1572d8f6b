/*
 * The sales-list (销货清单) window of the tax-invoice form MonInteTicket1: it shows the invoice
 * lines (Prdt) with their totals beside the bill's totals. OK accepts the lines for an invoice
 * issued with a sales list (the caller then prints with the list); Cancel drops the list. For an
 * invoice already issued (BilStatic View) the list can be printed through the tax device.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using static Priratec.Windows.Forms.UC.MonInteTicketEntity;

namespace Priratec.Windows.Forms.UC
{
    /// <summary>
    /// The caller sets the properties before showing the window. They are read at Load and by the
    /// print button, so changing Prdt after Load does not refresh the grid or the totals.
    /// </summary>
    public class MonInteTicketList1 : CForm
    {
        private DataGridView grid;
        private Label lblTotal;
        private Button btnPrint;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// infoKind, BilInvCode, BilInvNo, printType and TaxMNO feed only the PrintTax call. BilID,
        /// BilTaxID and DEP are not read by this class.
        /// </summary>
        public short infoKind { get; set; }
        public string BilID { get; set; }
        public int BilTaxID { get; set; }
        public decimal BIL_AMT_NET { get; set; }
        public decimal BIL_TAX { get; set; }
        public decimal BIL_AMT { get; set; }
        public MonInteTicket1.Bil_Static BilStatic { get; set; }
        public string BilInvCode { get; set; }
        public string BilInvNo { get; set; }
        public DataTable Prdt { get; set; }
        public short printType { get; set; }
        public string TaxMNO { get; set; }
        public string DEP { get; set; }

        public MonInteTicketList1()
        {
            this.grid = new DataGridView();
            this.lblTotal = new Label();
            this.btnPrint = new Button();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.grid.Dock = DockStyle.Fill;
            // The grid is read-only, with adding and deleting rows turned off, so this window
            // cannot change the lines it shows.
            this.grid.ReadOnly = true;
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            Panel bottom = new Panel();
            bottom.Dock = DockStyle.Bottom;
            bottom.Height = 64;
            this.lblTotal.Location = new Point(8, 6);
            this.lblTotal.Size = new Size(760, 20);
            this.btnPrint.Location = new Point(450, 32);
            this.btnPrint.Size = new Size(100, 26);
            this.btnPrint.Text = "打印清单";
            this.btnPrint.Click += new EventHandler(btnPrint_Click);
            this.btnOK.Location = new Point(560, 32);
            this.btnOK.Size = new Size(100, 26);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(btnOK_Click);
            this.btnCancel.Location = new Point(670, 32);
            this.btnCancel.Size = new Size(100, 26);
            this.btnCancel.Text = "取消";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            bottom.Controls.AddRange(new Control[] { this.lblTotal, this.btnPrint, this.btnOK, this.btnCancel });
            this.Controls.Add(this.grid);
            this.Controls.Add(bottom);
            // Only Cancel is bound to a key (Escape). With no AcceptButton, Enter does not
            // confirm; OK must be clicked.
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(780, 420);
            this.Name = "MonInteTicketList1";
            this.Text = "销货清单";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new EventHandler(MonInteTicketList1_Load);
            this.ResumeLayout(false);
        }

        private void MonInteTicketList1_Load(object sender, EventArgs e)
        {
            this.grid.DataSource = this.Prdt;
            // The list totals are Prdt's column sums, with net plus tax as the grand total (1000
            // and 130 give 1130). They are shown beside the bill's own totals so a mismatch can be
            // seen.
            decimal amtn = Sum("AMTN_NET"), tax = Sum("TAX");
            this.lblTotal.Text = string.Format("清单金额:{0}  税额:{1}  价税合计:{2}    单据金额:{3}  税额:{4}  价税合计:{5}",
                amtn, tax, amtn + tax, BIL_AMT_NET, BIL_TAX, BIL_AMT);
            // The list can only be printed for an invoice the device has issued.
            this.btnPrint.Enabled = this.BilStatic == MonInteTicket1.Bil_Static.View;
        }

        private decimal Sum(string column)
        {
            // A null Prdt or a missing column counts as 0 instead of throwing.
            if (this.Prdt == null || !this.Prdt.Columns.Contains(column))
            {
                return 0;
            }
            return CommonHelper.Convert2Decimal(this.Prdt.Compute("SUM(" + column + ")", ""));
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // The invoice code and number go to the device with confirmWin = 1. On failure the
            // device's message is shown; success shows nothing.
            ReturnMessage ret = MonInteTicketHelper.PrintTax(new PrintTax_In
            {
                infoKind = this.infoKind,
                infoTypeCode = this.BilInvCode,
                infoNumber = this.BilInvNo,
                printType = this.printType,
                confirmWin = 1
            }, TaxMNO);
            if (!ret.RetIsSucess)
            {
                CMessageBox.Show("打印出错：" + ret.RetMsg, "提示");
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal window and returns OK to the caller.
            this.DialogResult = DialogResult.OK;
        }
    }
}
