/*
 * Confirmation dialog for deducting a fee from amounts the caller supplies: the caller sets the
 * three Amtn_ fields before showing it, Load displays them read-only, and OK validates them before
 * returning the chosen date and checkbox state through RP_DD and SubFromQQ.
 */
using System;
using System.Windows.Forms;
using static Priratec.Global.CompHelper;

namespace Priratec.Windows.Forms
{
    public partial class SchtSetFK_SCFY : CForm
    {
        /// <summary>
        /// Set by the caller before the form loads; this form only reads them.
        /// </summary>
        public decimal Amtn_scfy;
        public decimal Amtn_bqys;
        public decimal Amtn_qqys;
        public bool SubFromQQ;

        public DateTime RP_DD = DateTime.Today;

        public SchtSetFK_SCFY()
        {
            InitializeComponent();
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            //需扣除从前期
            SubFromQQ = this.chk_fromQQ.Checked;

            if (this.Amtn_scfy == 0)
            {
                CMessageBox.Show("商场费用必须大于0");
                return;
            }

            if (this.Amtn_bqys + this.Amtn_qqys == 0)
            {
                CMessageBox.Show("本期应收和前期应收必须大于0");
                return;
            }
            // Which amount must be nonzero depends on the checkbox: with bqys 0 and qqys 50 the
            // sum check passes, but this step rejects it unless the box is ticked.
            if (!this.SubFromQQ)
            {
                if (this.Amtn_bqys == 0)
                {
                    CMessageBox.Show("本期应收必须大于0");
                    return;
                }
            }
            else
            {
                if (this.Amtn_qqys == 0)
                {
                    CMessageBox.Show("前期应收必须大于0");
                    return;
                }
            }
            
            RP_DD = Convert.ToDateTime(this.txt_rp_dd.Value);
            // btn_ok has no DialogResult in the designer, so the dialog closes as OK only after
            // every check passes; an early return keeps it open.
            this.DialogResult = DialogResult.OK;

        }

        private void SchtSetFK_SCFY_Load(object sender, EventArgs e)
        {
            this.txt_rp_dd.Value = DateTime.Today;
            this.txt_scfy.Text = String.Format("{0:" + Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_AMT_FORMAT + "}", this.Amtn_scfy);
            this.txt_bqys.Text = String.Format("{0:" + Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_AMT_FORMAT + "}", this.Amtn_bqys);
            this.txt_qqys.Text = String.Format("{0:" + Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_AMT_FORMAT + "}", this.Amtn_qqys);
            this.btn_ok.Focus();

        }
    }

}
