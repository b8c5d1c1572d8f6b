/*
 * Handles keyboard shortcuts, amount and tax splitting, the check on the invoice date against the
 * invoice period, and a few field checks for this invoice input form. F4, F7, F8 and F9 go to the
 * same command-button handler with a matching event type, and F8 first runs the invoice-number
 * leave handler. Enter and Leave handlers compare a field's text with a value saved earlier, so
 * recalculation or confirmation runs only after a real edit. If the user confirms a new invoice
 * date, the book and number fields are cleared and numbers are reloaded. InvYm holds the date to
 * restore if they decline.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Data;
using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using static Priratec.Global.CompHelper;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
    public partial class CMINVNoInput1 : CMForm
    {
        /// <summary>
        /// Copies method, date, period, amount and tax from dr into row m_Index of table
        /// m_TableName. Each column is written only if the target table has it, so tables with
        /// fewer columns still work. dr's AMT and TAX feed AMT_INV and TAX_INV. Nothing is written
        /// if the table is absent.
        /// </summary>
        private void SetFromTableColumns(DataRow dr)
        {
            if (this.m_DataSource.Tables.Contains(m_TableName))
            {
                if (this.m_DataSource.Tables[m_TableName].Columns.Contains("METH_ID"))
                {
                    this.m_DataSource.Tables[m_TableName].Rows[m_Index]["METH_ID"] = dr["METH_ID"];
                }
                if (this.m_DataSource.Tables[m_TableName].Columns.Contains("INV_DD"))
                {
                    this.m_DataSource.Tables[m_TableName].Rows[m_Index]["INV_DD"] = dr["INV_DD"];
                }
                if (this.m_DataSource.Tables[m_TableName].Columns.Contains("INV_YM"))
                {
                    this.m_DataSource.Tables[m_TableName].Rows[m_Index]["INV_YM"] = dr["INV_YM"];
                }
                if (this.m_DataSource.Tables[m_TableName].Columns.Contains("AMT_INV"))
                {
                    this.m_DataSource.Tables[m_TableName].Rows[m_Index]["AMT_INV"] = dr["AMT"];
                }
                if (this.m_DataSource.Tables[m_TableName].Columns.Contains("TAX_INV"))
                {
                    this.m_DataSource.Tables[m_TableName].Rows[m_Index]["TAX_INV"] = dr["TAX"];
                }
            }
        }

        private void txtKhBank_FormatString(object sender, ConvertEventArgs e)
        {

        }
        /// <summary>
        /// Returning true marks the key as handled so the base class skips it; unlisted keys fall
        /// through to the base implementation.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            CCmdButtonEventArgs args = null;
            switch (keyData)
            {
                case Keys.F4:
                    args = new CCmdButtonEventArgs(ECmdButtonEventType.Save);
                    this.cCmdButton1_CmdButton(this, args);
                    break;
                case Keys.F8:
                    // The leave handler runs on txtInvNo2 when UP_KND is "2", otherwise on
                    // txtInvNo, before the delete command is issued.
                    if (CompHelper.Information.CompanyInfo.UP_KND != "2")
                    {
                        this.txtInvNo_Leave(txtInvNo, null);
                    }
                    else
                    {
                        this.txtInvNo_Leave(txtInvNo2, null);
                    }
                    args = new CCmdButtonEventArgs(ECmdButtonEventType.Delete);
                    this.cCmdButton1_CmdButton(this, args);
                    break;
                case Keys.F7:
                    args = new CCmdButtonEventArgs(ECmdButtonEventType.Undo);
                    this.cCmdButton1_CmdButton(this, args);
                    break;
                case Keys.F9:
                    args = new CCmdButtonEventArgs(ECmdButtonEventType.Exit);
                    this.cCmdButton1_CmdButton(this, args);
                    break;
                default: return base.ProcessDialogKey(keyData);
            }

            return true;
        }
        /// <summary>
        /// 清除 承运商
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbCARRIER_KND_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the first entry clears the carrier ID; other selections keep what was typed.
            if (cbCARRIER_KND.SelectedIndex == 0)
            {
                this.txtCARRIERID1.Text = string.Empty;
            }
        }

        private void txtAmtTot_Enter(object sender, EventArgs e)
        {
            // Saved on entry so Leave can tell whether the total was edited.
            oldtxtAmtTot = this.txtAmtTot.Text;
        }
        private void txtAmtTot_Leave(object sender, EventArgs e)
        {
            if (this.txtAmtTot.Text != oldtxtAmtTot)
            {
                this.CalculateAmt2();
            }

        }
        private void CalculateAmt2()
        {
            // Splitting applies only when m_BilId is "BX" and a total has been entered.
            if (m_BilId != "BX")
                return;
            if (string.IsNullOrEmpty(this.txtAmtTot.Text))
                return;
            if ((rbTaxId11.Checked))
            {
                // The percentage becomes a fraction, e.g. PS1_TAX 5 gives 0.05.
                decimal am_yushui1 = CompHelper.Information.SystemInfo.PS1_TAX / 100;

                switch (m_TaxId)
                {
                    // With m_TaxId 1 the whole total is the amount and tax is zero; values other
                    // than 1, 2 or 3 leave both fields unchanged.
                    case 1: this.txtAmt.Text = this.txtAmtTot.Text;
                        this.txtTax2.Text = "0"; break;
                    case 2:
                    case 3:
                        {
                            // Example: total 105, rate 0.05, two decimals gives amount 105 / 1.05
                            // = 100.00, then tax 105 - 100.00 = 5.00. Tax is taken from the
                            // rounded amount so the two displayed parts add back to the total.
                            decimal decAmt = CommonHelper.Convert2Decimal(this.txtAmtTot.Text) / (1 + am_yushui1);
                            this.txtAmt.Text = string.Format("{0:F" + _amtnPoi + "}", decAmt);
                            decimal decTax = CommonHelper.Convert2Decimal(this.txtAmtTot.Text) - CommonHelper.Convert2Decimal(this.txtAmt.Text);
                            this.txtTax2.Text = string.Format("{0:F" + _amtnPoi + "}", decTax);
                        }
                        break; 
                }
            }
            else
            {
                // When rbTaxId11 is unchecked, no tax is split off.
                this.txtAmt.Text = this.txtAmtTot.Text;
                this.txtTax2.Text = "0";
            }
        }
        /// <summary>
        /// 发票开立日期
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtInvDd2_Leave(object sender, EventArgs e)
        {
            // Runs only if the date differs from OldText and the bill type is not PC, LI or LP.
            if (this.txtInvDd2.Text != this.txtInvDd2.OldText && m_BilId != "PC" && m_BilId != "LI" && m_BilId != "LP")
            {
                string stryyyymm = string.Empty;
                DateTime dtmInvDd = Convert.ToDateTime(this.txtInvDd2.Value);

                var temp = CompHelper.Information.CompanyInfo;

                // When TIM_TAX is "1", an odd month moves forward one month, e.g. March becomes
                // April while April stays.
                if (temp.TIM_TAX == "1")
                {//如果是双月对冲 则将日期变为双月
                    DateTime temp2 = Convert.ToDateTime(dtmInvDd);
                    if (temp2.Month % 2 > 0)
                    {
                        dtmInvDd = Convert.ToDateTime(dtmInvDd).AddMonths(1);
                    }
                }

                // The period is year * 100 + month; when MNY_ID is "1", 1911 is subtracted from
                // the year first, e.g. April 2024 gives 11304 instead of 202404.
                if (CompHelper.Information.CompanyInfo.MNY_ID == "1")
                {
                    stryyyymm = Convert.ToString((dtmInvDd.Year - 1911 )* 100 + dtmInvDd.Month);
                }
                else
                {
                    stryyyymm = Convert.ToString(dtmInvDd.Year * 100 + dtmInvDd.Month);
                }
                if (stryyyymm != this.txtInvYm.Text)
                {
                    // Yes clears book and number, stores the new date in InvYm and reloads
                    // numbers; No restores the previous date from InvYm.
                    if (CMessageBox.Show(ResourceCenter.ResourceManager["INV.INV_NO.INV_DD_CHANGE"], ResourceCenter.ResourceManager["INV.INV_NO.PROP"], MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        this.txtInvBook.Text = "";
                        this.txtInvNo2.Text = "";
                        InvYm = Convert.ToDateTime(this.txtInvDd2.Value);
                        ReloadInvNo("");
                    }
                    else
                    {
                        this.txtInvDd2.Value = this.InvYm;
                    }
                }
            }
        }

        private void cbB2BType_CheckedChanged(object sender, EventArgs e)
        {
            this.chkformosa();
        }

        private void chkformosa()
        {
            // Both controls are hidden first so they show only when isformosa is set and cbB2BType
            // is checked.
            lblFbType.Visible = false;
            cbFpType.Visible = false;
            if(this.isformosa && this.cbB2BType.Checked)
            {
                lblFbType.Visible = true;
                cbFpType.Visible = true;
                // The selection is set only when isload is false. fptype "3" selects index 0, and
                // other non-empty values shift down by one, e.g. "2" selects index 1.
                if (!isload)
                {
                    if (this.fptype != "3")
                    {
                        cbFpType.SelectedIndex = (String.IsNullOrEmpty(this.fptype)) ? CommonHelper.Convert2Int(this.fptype) : CommonHelper.Convert2Int(this.fptype) - 1;
                    }
                    else
                        cbFpType.SelectedIndex = 0;
                }
            }
        }

        private void txtUniNoBuy_Leave(object sender, EventArgs e)
        {
            // The buyer ID is checked only when UP_KND is "2" and the field is not empty; a failed
            // CheckCompanyN shows a hint and clears the field.
            if (CompHelper.Information.CompanyInfo.UP_KND == "2" && !String.IsNullOrEmpty(this.txtUniNoBuy.Text) && !CommonHelper.CheckCompanyN(this.txtUniNoBuy.Text))
            {
                CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager["COMMON.HINT.UNINOERROR"], "", MessageBoxButtons.OK);
                this.txtUniNoBuy.Text = "";
            }
        }

        /// <summary>
        /// 清除所有使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is released only on explicit disposal; base disposal runs either way.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
