/*
 * Event handlers for an invoice line grid and its buyer header. When a product name or unit price
 * cell is left, they recompute a row's net amount, tax and gross amount in the mode chosen by
 * BilTaxID, then refresh the totals with SetTotal. They also format the tax-rate and unit columns
 * for display, fill the buyer fields from a customer lookup, and decide how the escape button
 * closes the dialog.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Priratec.Common.Utility;
using Priratec.Common.CommonVar;
namespace Priratec.Windows.Forms.UC
{
    public partial class MonInteTicket1 : CMForm, Priratec.Design.IDesDesign
    {
        #region Event
        private void PRD_NAME_ExitCell(object sender, CColumnEventArgs e)
        {
            // An empty product name leaves the row and totals untouched.
            if (e.ExitValue.ToString().Length == 0) { return; }
            var currentRow = e.CurrentRowView;
            string prdName = e.ExitValue.ToString();
            int dig = 2;
            decimal amt = CommonHelper.Convert2Decimal(currentRow["AMTN_NET"].ToString());
            decimal tax_rto = CommonHelper.Convert2Decimal(currentRow["TAX_RTO"].ToString());
            // The first estimate of tax comes from the row's current AMTN_NET. Modes 1 and 2 below
            // overwrite it.
            decimal tax = amt * tax_rto / 100;
            tax = Decimal.Round(tax, dig);
            currentRow["TAX"] = tax;
            var tmptaxrate = new Decimal(0, 0, 0, false, 8);
            // The rate is rounded to two places before the divisions below use it.
            tmptaxrate = Decimal.Round(CommonHelper.Convert2Decimal(currentRow["TAX_RTO"]), dig);
            var tmpUp = CommonHelper.Convert2Decimal(currentRow["UP"].ToString());
            var tmpQty = CommonHelper.Convert2Decimal(currentRow["QTY"].ToString());
            var tmpAmt = CommonHelper.Convert2Decimal(currentRow["AMT"].ToString());
            var tmpPamt = new Decimal(0, 0, 0, false, 8);
            var tmptax = tax;
            switch (BilTaxID)
            {
                case 1:
                case 2:  //金额含税/价格不含税
                    // AMT is treated as tax-inclusive. For example, AMT 113 at rate 13 gives 113 /
                    // 1.13 = 100.00 net and 13.00 tax. Tax is taken as the difference so that net
                    // plus tax always equals AMT.
                    tmpPamt = tmpAmt / (1 + (tmptaxrate / 100));
                    tmpPamt = Decimal.Round(tmpPamt, dig);
                    currentRow["AMTN_NET"] = tmpPamt;
                    tmptax = tmpAmt - tmpPamt;
                    tmptax = Decimal.Round(tmptax, dig);
                    currentRow["TAX"] = tmptax;
                    break;
                case 3:
                    // Mode 3 rebuilds net from UP times QTY and leaves TAX as computed above. Any
                    // other BilTaxID changes nothing further.
                    tmpPamt = tmpUp * tmpQty;
                    tmpPamt = Decimal.Round(tmpPamt, dig);
                    currentRow["AMTN_NET"] = tmpPamt;
                    break;
            }

            Priratec.Common.CommonVar.PriratecDataSet ds = this.cDataGrid1.DataSource as Priratec.Common.CommonVar.PriratecDataSet;
            // AcceptChanges marks every row of the data set as unchanged before the totals are
            // recomputed.
            ds.AcceptChanges();
            SetTotal(ds.Tables[0]);
        }
        private void UP_ExitCell(object sender, CColumnEventArgs e)
        {
            // A value that has not changed, or that parses to zero, skips all recalculation.
            if (e.EnterValue.ToString() == e.ExitValue.ToString())
            {
                return;
            }
            if (CommonHelper.Convert2Decimal(e.ExitValue.ToString()) == 0)
            {
                return;
            }

            // The edited row is the current position of the grid's binding, not a row taken from
            // the event arguments.
            DataRowView drv = (DataRowView)this.BindingContext[this.cDataGrid1.DataSource, this.cDataGrid1.DataMember].Current;
            decimal up = CommonHelper.Convert2Decimal(e.ExitValue.ToString());
            decimal qty = CommonHelper.Convert2Decimal(drv["QTY"].ToString());
            decimal amt = CommonHelper.Convert2Decimal(drv["AMT"].ToString());
            decimal tax_rto = CommonHelper.Convert2Decimal(drv["TAX_RTO"].ToString());
            int dig = 2;
            var tmpPamt = new Decimal(0, 0, 0, false, 8);
            var tmptax = new Decimal(0, 0, 0, false, 8);
            switch (BilTaxID)
            {
                case 1:
                case 2: //价格=金额/数量
                    // In modes 1 and 2 the gross amount follows the price. For example, UP 11.3
                    // and QTY 10 give AMT 113.00, which splits at 13% into 100.00 net and 13.00
                    // tax.
                    amt = up * qty;
                    amt = Decimal.Round(amt, dig);
                    drv["AMT"] = amt;
                    tmpPamt = amt / (1 + (tax_rto / 100));
                    tmpPamt = Decimal.Round(tmpPamt, dig);
                    drv["AMTN_NET"] = tmpPamt;
                    tmptax = amt - tmpPamt;
                    tmptax = Decimal.Round(tmptax, dig);
                    drv["TAX"] = tmptax;
                    break;
                case 3:
                    // In mode 3 the price is tax-exclusive and the amount is built upward. For
                    // example, UP 10 and QTY 10 give 100.00 net, 13.00 tax at 13%, and AMT 113.00.
                    tmpPamt = up * qty;
                    tmpPamt = Decimal.Round(tmpPamt, dig);
                    drv["AMTN_NET"] = tmpPamt;
                    tmptax = tmpPamt * tax_rto / 100;
                    tmptax = Decimal.Round(tmptax, dig);
                    drv["TAX"] = tmptax;
                    amt = tmpPamt + tmptax;
                    amt = Decimal.Round(amt, dig);
                    drv["AMT"] = amt;
                    break;
            }
            // Unlike the product-name handler, this one does not call AcceptChanges before
            // refreshing the totals.
            Priratec.Common.CommonVar.PriratecDataSet ds = this.cDataGrid1.DataSource as Priratec.Common.CommonVar.PriratecDataSet;
            SetTotal(ds.Tables[0]);
        }
        private void TAX_RTO_FormatText(object sender, FormatTextArgs e)
        {
            e.ValueMember = e.ValueMember + "%";
        }
        private void UNIT_FormatText(object sender, FormatTextArgs e)
        {
            // Unit codes 1, 2 and 3 are shown as the UT, PK2_UT or PK3_UT column of the PRDT
            // record for the row's PRD_NO. Other values are displayed as they are.
            if (e.ValueMember.ToString() == "1" || e.ValueMember.ToString() == "2" || e.ValueMember.ToString() == "3")
            {
                LocalDataAssistant localData = this.DataAssistant.LocalDataAssistant("PRDT");
                localData.FormatText(new object[] { e.Current["PRD_NO"].ToString() }, e.ValueMember.ToString() == "1" ? "UT" : e.ValueMember.ToString() == "2" ? "PK2_UT" : "PK3_UT", e);
            }
        }
        private void txt_gh_name_DataLoad(object sender, EventArgs e)
        {
            var code = txt_gh_name.Text;
            // The typed text is the lookup key and is then replaced by the found name.
            System.Data.DataRow dr_cust = GetData_ByCust(code);
            string CustName = string.Empty, FP_CODE = string.Empty, ADR_TEL = string.Empty, CODE_NAME = string.Empty;
            // When no customer is found, the text box and labels are cleared, but the buy_ fields
            // keep their earlier values.
            if (dr_cust != null)
            {
                CustName = dr_cust["FP_NAME"].ToString();
                FP_CODE = dr_cust["NSR_CODE"].ToString();
                // Address and phone are joined without a separator, and so are bank name and ID
                // code below.
                ADR_TEL = dr_cust["ADR1"].ToString() + dr_cust["TEL1"].ToString();
                CODE_NAME = dr_cust["CODE_NAME"].ToString() + dr_cust["ID_CODE"].ToString();
                title_buy = dr_cust["FP_NAME"].ToString();
                uni_no_buy = dr_cust["NSR_CODE"].ToString();
                buy_adr = dr_cust["ADR1"].ToString();
                buy_tel = dr_cust["TEL1"].ToString();
                buy_kh_bank = dr_cust["CODE_NAME"].ToString();
                buy_id_code = dr_cust["ID_CODE"].ToString();
            }
            txt_gh_name.Text = CustName;
            lab_gh_code.Text = FP_CODE;
            cLab_gh_adr.Text = ADR_TEL;
            cLab_gh_CID.Text = CODE_NAME;
        }
        private void cBut_Esc_Click(object sender, EventArgs e)
        {
            // A disabled name box means the header is locked. The dialog then returns the number
            // in cLab_No and closes with Cancel.
            if (!txt_gh_name.Enabled)
            {
                Ret_Inv_No = cLab_No.Text;
                DialogResult = DialogResult.Cancel;
                return;
            }
            DialogResult dr = CMessageBox.Show("当前视窗内容尚未开具发票，确定要退出！", "提示", MessageBoxButtons.YesNo);
            if (dr == DialogResult.Yes)
            {
                DialogResult = DialogResult.OK;
                return;
            }
            // Answering No sets None, which keeps the dialog open.
            DialogResult = DialogResult.None;
        }
        #endregion
    }
}
