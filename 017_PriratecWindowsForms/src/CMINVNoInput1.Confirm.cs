/*
 * Confirms the invoice number for a bill and writes it into the INV_NO table of m_DataSource, with
 * buyer and seller fields filled from customer data and company or department info. The list, text
 * and radio handlers keep the invoice type, number length, tax amount and remark box in step with
 * the user's choices. btnEnter_Click runs the checks in a fixed order, and each failure shows a
 * message and returns early: invoice range, amounts, carrier fields, customer type, then number
 * length. Only after all of them pass does it find or create the row, fill its columns, and
 * publish INV_BOOK, YYMM, INV_ID and DEP as extended properties before returning OK. SqlText,
 * IsDigits, GetYYMM and GetInvid feed values into the query text and the save parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.RemotingManagement.Data;
#pragma warning disable 108,162
namespace Priratec.Windows.Forms
{
    /// <summary>
    /// CMINVNoInput1 的摘要描述。
    /// </summary>
    public partial class CMINVNoInput1 : Priratec.Windows.Forms.CMForm
    {
        #region SetCustInfoTW
        /// <summary>
        /// Copies the first row returned by GetCusInfoData to the customer side. In sale mode the
        /// customer is the buyer and the company or department is the payer; otherwise the two
        /// sides are swapped. SYS_Unicode chooses CUS_NAME or DW_NAME as the title. If the lookup
        /// yields no table or no row, the customer fields keep their old text.
        /// </summary>
        private void SetCustInfoTW(String cusNo)
        {

            PriratecDataSet custDs = GetCusInfoData(cusNo);

            if (custDs != null && custDs.Tables.Count > 0 && custDs.Tables[0].Rows.Count > 0)
            {
                DataRow row = custDs.Tables[0].Rows[0];

                if (m_IsSale)
                {
                    this.txtUniNoBuy.Text = row["UNI_NO"].ToString();
                    if (Global.CompHelper.Information.SYS_Unicode)
                    {
                        txtTitleBuy.Text = row["CUS_NAME"].ToString();
                    }
                    else
                    {
                        txtTitleBuy.Text = row["DW_NAME"].ToString();
                    }

                    this.txtInvAddr.Text = row["ZC_ADR"].ToString();
                }
                else
                {
                    if (Global.CompHelper.Information.SYS_Unicode)
                    {
                        txtTitlePay.Text = row["CUS_NAME"].ToString();
                    }
                    else
                    {
                        txtTitlePay.Text = row["DW_NAME"].ToString();
                    }

                    this.txtUniNoPay.Text = row["UNI_NO"].ToString();
                }
            }

            // The company side is written even when the customer lookup found nothing.
            if (m_IsSale)
            {
                String compUniNo = Priratec.Global.CompHelper.Information.CompanyInfo.UNI_NO;
                String compName = Priratec.Global.CompHelper.Information.CompanyInfo.NAME;

                // The company number and name are passed by ref, so the department's values
                // replace the company defaults only when getCompUniNo changes them.
                CommonHelper.getCompUniNo(ref compUniNo, ref compName, this.Dep, Priratec.Global.CompHelper.Information.CompanyInfo.COMPNO);//設定開立發票--部門統一編號
                //將統編旁的資料抓為該部門資料，可以更動
                txtUniNoPay.Text = compUniNo;
                txtTitlePay.Text = compName;
            }
            else
            {
                this.txtUniNoBuy.Text = Global.CompHelper.Information.CompanyInfo.UNI_NO;
                txtTitleBuy.Text = Global.CompHelper.Information.CompanyInfo.NAME;
                this.txtInvAddr.Text = Global.CompHelper.Information.CompanyInfo.CMP_ADR;
            }
        }
        #endregion

        private void btnGetNo_Click(object sender, EventArgs e)
        {
            // An empty book string reloads the invoice number list without a book filter.
            ReloadInvNo("");
        }

        private void txtInvNo_FormatString(object sender, System.Windows.Forms.ConvertEventArgs e)
        {
        }

        private void lstMethId_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Number length depends on the method index: 21 or above allows 14 characters, and
            // anything lower allows 10 (for example, index 20 gives 10).
            if (lstMethId.SelectedIndex >= 21)
            {
                txtInvNo2.MaxLength = 14;
            }
            else
            {
                txtInvNo2.MaxLength = 10;
            }
            // The return remark box is shown only for indices 6 through 13 inclusive.
            // btnEnter_Click saves BACK_REM only while the box is visible, so this also decides
            // whether the remark is stored.
            if (lstMethId.SelectedIndex >= 6 && lstMethId.SelectedIndex <= 13)
            {
                lblback.Visible = true;
                txtBackRem.Visible = true;
            }
            else
            {
                lblback.Visible = false;
                txtBackRem.Visible = false;
            }
        }

        private void txtInvBook_DoubleClick(object sender, EventArgs e)
        {
            // The invoice type index is passed shifted by two as a string (index 0 becomes "2"),
            // together with the invoice date and the department.
            using (CMINVCNBookSearch cbs = new CMINVCNBookSearch(Convert.ToDateTime(txtInvDd2.Value), Convert.ToString(lstInvId.SelectedIndex + 2), m_Dep))
            {
                if (cbs.ShowDialog() == DialogResult.OK)
                {
                    txtInvBook.Text = cbs.InvBook;
                    // The number is rebuilt from the chosen book's track id followed by its
                    // number, and then the list is reloaded for that book.
                    txtInvNo2.Text = cbs.TractId + cbs.InvNo;
                    ReloadInvNo(txtInvBook.Text);
                }
            }
        }

        #region 發票號碼下拉選單 ----lstInvNoSel_SelectedValueChanged
        private void lstInvNoSel_SelectedValueChanged(object sender, EventArgs e)
        {
            // Looks up the selected number among the INV_NO rows, skipping rows whose TAX_ID2 is
            // 'D'. Only the first match is bound.
            DataRow[] d = m_DataSource.Tables["INV_NO"].Select(String.Format("INV_NO = '{0}' AND ISNULL(TAX_ID2,'') <> 'D'", lstInvNoSel.SelectedItem));
            if (d.Length > 0)
            {
                BindingData(d[0]);
                // UP_KND "2" selects txtInvNo2 and any other value selects txtInvNo. The Leave
                // handler is then called directly with null event args.
                CTextBox t = Global.CompHelper.Information.CompanyInfo.UP_KND != "2" ? txtInvNo : txtInvNo2;
                txtInvNo_Leave(t, null);
            }
        }
        #endregion

        private void btnSetInvNo_Click(object sender, EventArgs e)
        {
            if (lstInvNo.Text != string.Empty)
            {
                // Setting m_InvNo here also changes the key btnEnter_Click uses to find an
                // existing row.
                txtInvNo2.Text = m_InvNo = lstInvNo.Text;
            }
        }

        private void txtTitleBuy_FormatString(object sender, System.Windows.Forms.ConvertEventArgs e)
        {

        }

        private void txtTitlePay_FormatString(object sender, System.Windows.Forms.ConvertEventArgs e)
        {
            // Only acts while the method list is visible and a title is present. It looks up the
            // title in the local CUST data and shows FP_NAME, or NAME when FP_NAME is empty. Only
            // the displayed value changes, not the stored text.
            if (lstMethId.Visible && !string.IsNullOrEmpty(txtTitlePay.Text))
            {
                DataRow row = DataAssistant.LocalDataAssistant("CUST").Find(this.txtTitlePay.Text);
                if (row != null)
                {
                    if (!string.IsNullOrEmpty(row["FP_NAME"].ToString()))
                    {
                        e.Value = row["FP_NAME"].ToString();
                    }
                    else
                    {
                        e.Value = row["NAME"].ToString();
                    }
                }
            }
        }

        private void txtUniNoPay_FormatString(object sender, System.Windows.Forms.ConvertEventArgs e)
        {

        }

        private void btnExpression_Click(object sender, EventArgs e)
        {
            using (CMINVNoChkCode dialog = new CMINVNoChkCode())
            {
                dialog.ShowDialog();
            }
        }

        private void txtInvDd_ValueChanged(object sender, EventArgs e)
        {
        }

        private void txtInvDd_Leave(object sender, EventArgs e)
        {
            CDateTimePicker control = sender as CDateTimePicker;
            // InvYm is recomputed only when the picker's text differs from its OldText, so leaving
            // without an edit keeps the current period.
            if (control.Text != control.OldText)
            {
                InvYm = Convert.ToDateTime(control.Value);
            }
        }

        private void btnEnter_Click(object sender, EventArgs e)
        {
            // An empty number stops the save before any other check runs.
            if (String.IsNullOrEmpty(txtInvNo2.Text))
            {
                CMessageBox.Show(Global.ResourceHelper.ResourceManager["INV.INV_NO.INV_NO_NULL1"]);
                txtInvNo2.Text = string.Empty;
                return;
            }

            #region 當為跨店耗用時再確認發票號碼、發票類型是否在發票下被星那上行
            // The range check applies only when the bill id is in this list and invoice type index
            // 5 is selected.
            string[] BIL_IDS = new string[] { "SA", "SO", "ER", "TX", "LX", "LN", "LB", "LZ", "LO" };
            if ((Array.IndexOf(BIL_IDS, m_BilId) > -1) && (lstInvId.SelectedIndex == 5))
            {
                //發票為公發票
                string INVID = string.Empty;
                // Rejecting numbers shorter than 10 characters keeps the two Substring calls below
                // from throwing. For "AB12345678", the track is "AB" and the sequence is
                // "12345678".
                if (txtInvNo2.Text.Length < 10)
                {
                    CMessageBox.Show(ResourceCenter.ResourceManager["COMMON.HINT.INVNO_NOIN_INVID"]);
                    return;
                }
                string INV_SEQNO = txtInvNo2.Text.ToString().Substring(2, 8);//發票號碼

                string EYYMM = txtInvNo2.Text.ToString().Substring(0, 2);//字軌號碼

                string YYMM = GetYYMM();
                INVID = GetInvid(lstInvId.SelectedIndex.ToString());

                // The sequence is placed unquoted into numeric comparisons in the query, so it
                // must contain only digits.
                if (!IsDigits(INV_SEQNO))
                {
                    CMessageBox.Show(ResourceCenter.ResourceManager["COMMON.HINT.INVNO_NOIN_INVID"]);
                    return;
                }

                // Looks for an INV_ID range row for the period, type code and track whose
                // F_SEQ_NO..E_SEQ_NO span contains the sequence. When the book box is filled, the
                // book must match as well.
                string SQLCOUNT = "SELECT * FROM INV_ID WHERE YYMM='" + SqlText(YYMM) + "' and INV_ID='" + SqlText(INVID) + "' AND TRACK_ID='" + SqlText(EYYMM) + "' AND  F_SEQ_NO<=" + INV_SEQNO + " and E_SEQ_NO>=" + INV_SEQNO;
                if (!string.IsNullOrEmpty(txtInvBook.Text))
                {
                    SQLCOUNT += " AND INV_BOOK='" + SqlText(txtInvBook.Text) + "'";
                }
                if (!string.IsNullOrEmpty(this.m_Dep))
                {
                    string dep = SqlText(this.m_Dep);
                    // When a department is set, the query also requires a match through USEDEP,
                    // DEP or the DEPT_CHK parent and child links.
                    SQLCOUNT += " AND ((';'+USEDEP+ ';' LIKE '%" + dep + "%' OR DEP='" + dep + "') or       ((EXISTS (  SELECT 1 FROM(  SELECT DEP_DW AS  DEP_NO FROM DEPT_CHK WHERE DEP_UP =DEP UNION ALL SELECT '" + dep + "' ) AS  DEP  WHERE  DEP.DEP_NO= '" + dep + "' )) or       (EXISTS (  SELECT 1 FROM(  SELECT DEP_DW AS  DEP_NO FROM DEPT_CHK WHERE DEP_UP =USEDEP UNION ALL SELECT '" + dep + "' ) AS  DEP  WHERE  DEP.DEP_NO= '" + dep + "' )))) ";
                }
                
                Dictionary<string, object> dic = new Dictionary<string, object>();
                dic.Add("SQLSTRING", SQLCOUNT);
                Priratec.Common.CommonVar.PriratecDataSet IDCOUNT = Priratec.RemotingManagement.Data.CDataSetDataManager.GetDataSet("Query_Service.rem", dic);

                // No matching range row means the number is outside the issued ranges, so the save
                // stops.
                if (IDCOUNT.Tables[0].Rows.Count == 0)
                {
                    CMessageBox.Show(ResourceCenter.ResourceManager["COMMON.HINT.INVNO_NOIN_INVID"]);
                    return;
                }
            }
            #endregion

            #region 當為公發票時
            // Runs under the same condition as the block above, which has already returned for
            // numbers shorter than 10 characters, so these Substring calls cannot throw.
            if ((Array.IndexOf(BIL_IDS, m_BilId) > -1) && (lstInvId.SelectedIndex == 5))
            {
                //發票為公發票
                string INVID = string.Empty;
                string INV_SEQNO = txtInvNo2.Text.ToString().Substring(2, 8);//發票號碼

                string EYYMM = txtInvNo2.Text.ToString().Substring(0, 2);//字軌號碼

                string YYMM = GetYYMM();
                INVID = GetInvid(lstInvId.SelectedIndex.ToString());

                if (!IsDigits(INV_SEQNO))
                {
                    CMessageBox.Show(ResourceCenter.ResourceManager["COMMON.HINT.INVNO_NOIN_INVID"]);
                    return;
                }

                string SQLCOUNT = "SELECT * FROM INV_ID WHERE YYMM='" + SqlText(YYMM) + "' and INV_ID='" + SqlText(INVID) + "' AND TRACK_ID='" + SqlText(EYYMM) + "' AND  F_SEQ_NO<=" + INV_SEQNO + " and E_SEQ_NO>=" + INV_SEQNO;
                if (!string.IsNullOrEmpty(txtInvBook.Text))
                {
                    SQLCOUNT += " AND INV_BOOK='" + SqlText(txtInvBook.Text) + "'";
                }
                if (!string.IsNullOrEmpty(this.m_Dep))
                {
                    string dep = SqlText(this.m_Dep);
                    SQLCOUNT += " AND ((';'+USEDEP+ ';' LIKE '%" + dep + "%' OR DEP='" + dep + "') or       ((EXISTS (  SELECT 1 FROM(  SELECT DEP_DW AS  DEP_NO FROM DEPT_CHK WHERE DEP_UP =DEP UNION ALL SELECT '" + dep + "' ) AS  DEP  WHERE  DEP.DEP_NO= '" + dep + "' )) or       (EXISTS (  SELECT 1 FROM(  SELECT DEP_DW AS  DEP_NO FROM DEPT_CHK WHERE DEP_UP =USEDEP UNION ALL SELECT '" + dep + "' ) AS  DEP  WHERE  DEP.DEP_NO= '" + dep + "' )))) ";
                }
                
                Dictionary<string, object> dic = new Dictionary<string, object>();
                dic.Add("SQLSTRING", SQLCOUNT);
                Priratec.Common.CommonVar.PriratecDataSet IDCOUNT = Priratec.RemotingManagement.Data.CDataSetDataManager.GetDataSet("Query_Service.rem", dic);
                if (IDCOUNT.Tables[0].Rows.Count == 0)
                {
                    CMessageBox.Show(ResourceCenter.ResourceManager["COMMON.HINT.INVNO_NOIN_INVID"]);
                    return;
                }
            }
            #endregion

            try
            {
                #region  金額檢查
                // Both values default to zero when their boxes are empty. The tax is read only
                // while rbTaxId11 is checked.
                decimal amt = new decimal(0);
                decimal tax2 = new decimal(0);
                if (!string.IsNullOrEmpty(txtAmt.Text))
                {
                    // Non-numeric text makes Convert.ToDecimal throw, and the catch at the end
                    // shows the message.
                    amt = Convert.ToDecimal(txtAmt.Text);
                }

                //帶出來的(m_TotalAmtn)不知道要幹嘛用
                if (rbTaxId11.Checked && !string.IsNullOrEmpty(txtTax2.Text))
                {
                    tax2 = Convert.ToDecimal(txtTax2.Text);
                }

                // Only checked when m_ValidAmtn is set. For example, bill totals of 1000 + 50
                // against an entered 1000 with zero tax differ, so the save stops.
                if (m_ValidAmtn && m_TotalAmtn + m_TotalTax != amt + tax2)
                {
                    CMessageBox.Show(ResourceCenter.ResourceManager["INV.INV_NO.NOEQUAL"]);
                    return;
                }

                #endregion

                #region  判斷輸入彈性是否有填寫
                // Carrier kind index 2 needs the CUST_STR control for this department to return
                // "T" from ELINV_SET.
                if (cbCARRIER_KND.SelectedIndex == 2)
                {
                    Dictionary<string, object> dic = new Dictionary<string, object>();
                    dic["CTRL_ID"] = "CUST_STR";
                    dic["DEP"] = m_Dep;

                    string chkctrl = CStringDataManager.GetString("ELINV_SET.rem", dic);
                    if (chkctrl != "T")
                    {
                        CMessageBox.Show(ResourceCenter.ResourceManager["INV.INV_NO.NOCUST_STR"]);
                        return;
                    }
                }

                // Every carrier kind except index 0 needs a carrier id.
                if (cbCARRIER_KND.SelectedIndex != 0 && string.IsNullOrEmpty(txtCARRIERID1.Text))
                {
                    CMessageBox.Show(ResourceCenter.ResourceManager["INV.INV_NO.NOCARRIER1"]);
                    return;
                }

                // Format checks use code 1 for kind 1, code 3 for kind 3, and code 100 for the
                // NPOBAN box whenever it is filled.
                if (cbCARRIER_KND.SelectedIndex == 1 && !CommonHelper.ChkCARRIERID1Format(txtCARRIERID1.Text, 1))
                {
                    CMessageBox.Show(ResourceCenter.ResourceManager["INV.INV_NO.MOBILECHK"]);
                    return;
                }
                if (cbCARRIER_KND.SelectedIndex == 3 && !CommonHelper.ChkCARRIERID1Format(txtCARRIERID1.Text, 3))
                {
                    CMessageBox.Show(ResourceCenter.ResourceManager["INV.INV_NO.NUCHK"]);
                    return;
                }
                if (!string.IsNullOrEmpty(txtNPOBAN.Text) && !CommonHelper.ChkCARRIERID1Format(txtNPOBAN.Text, 100))
                {
                    CMessageBox.Show(ResourceCenter.ResourceManager["INV.INV_NO.NPOBANCHK"]);
                    return;
                }

                if (!string.IsNullOrEmpty(CusNo))
                {
                    // Reads the customer's FP_TYPE to apply the rules below.
                    string strsql = "SELECT FP_TYPE FROM CUST where CUS_NO='" + SqlText(this.CusNo) + "'";
                    Dictionary<string, object> dic = new Dictionary<string, object>();
                    dic.Add("SQLSTRING", strsql);
                    PriratecDataSet dscust = Priratec.RemotingManagement.Data.CDataSetDataManager.GetDataSet("Query_Service.rem", dic);
                    // When FP_TYPE is "1" and type index 5 is selected, a buyer uni number is
                    // required.
                    if (dscust.Tables[0].Rows.Count > 0 && lstInvId.SelectedIndex == 5 && dscust.Tables[0].Rows[0]["FP_TYPE"].ToString() == "1" && string.IsNullOrEmpty(txtUniNoBuy.Text))
                    {
                        CMessageBox.Show(ResourceCenter.ResourceManager["INV.INV_NO.UNINOISNULL"]);
                        return;
                    }

                    if (dscust.Tables[0].Rows.Count > 0 && dscust.Tables[0].Rows[0]["FP_TYPE"].ToString() == "1")
                    {
                        // Whole days from the invoice date to today. A date 7 days back gives 7
                        // and is rejected, 6 days back passes, and a future date gives a negative
                        // value and passes.
                        TimeSpan ts = DateTime.Today - Convert.ToDateTime(txtInvDd2.Value);
                        if (ts.Days >= 7)//超過7天不能輸入B2B
                        {
                            CMessageBox.Show(ResourceCenter.ResourceManager["INV.INV_NO.B2B_INVDD_ERR"]);
                            return;
                        }
                    }
                }

                #endregion

                #region  存檔
                // For sales with type index 5, the trimmed number must be exactly 10 characters.
                if (m_IsSale && lstInvId.SelectedIndex == 5 && txtInvNo2.Text.TrimEnd().TrimStart().Length != 10)
                {
                    CMessageBox.Show(Global.ResourceHelper.ResourceManager["COMMON.HINT.INVNOISNULL"]);//發票號碼不可為空白
                    return;
                }
                // Key order is invoice number, bill id, bill number. Rows.Find needs the INV_NO
                // table to have a primary key in this order. m_InvNo holds the number found
                // earlier, so editing a row can change its INV_NO.
                object[] keys = new object[3];
                keys[0] = m_InvNo;
                keys[1] = m_BilId;
                keys[2] = m_BilNo;

                // A number picked in the dropdown takes the place of m_InvNo in the key.
                if (lstInvNoSel.SelectedItem != null && !string.IsNullOrEmpty(lstInvNoSel.SelectedItem.ToString()))
                { keys[0] = lstInvNoSel.SelectedItem; }
                DataRow dr = m_DataSource.Tables["INV_NO"].Rows.Find(keys);

                bool isNewRow = false;
                // A new row is created here but is added to the table only after the remaining
                // checks pass.
                if (dr == null)
                {
                    isNewRow = true;
                    dr = m_DataSource.Tables["INV_NO"].NewRow();
                }

                // If SetDefineValue returns false, the save stops before any column of the row is
                // written.
                if (!SetDefineValue(dr))
                {
                    return;
                }

                dr["INV_NO"] = txtInvNo2.Text.TrimEnd().TrimStart();
                dr["BIL_ID"] = m_BilId;
                dr["BIL_NO"] = m_BilNo;
                dr["DEP"] = m_Dep.TrimEnd().TrimStart();
                // _isCover chooses between CusNo and m_InvCusNo as the row's customer.
                dr["CUS_NO"] = _isCover ? CusNo.TrimEnd().TrimStart() : m_InvCusNo.TrimEnd().TrimStart();
                dr["INV_TYPE"] = DBNull.Value;
                InvNo = txtInvNo2.Text;

                // Purchase invoices map the type index to one set of codes and sales invoices to
                // another. Index 5 maps to "39" on both sides, and an index outside 0 to 5 stores
                // an empty code.
                if (!m_IsSale)//進貨發票
                {
                    switch (lstInvId.SelectedIndex.ToString())
                    {
                        case "0":
                            dr["INV_ID"] = "21";
                            break;
                        case "1":
                            dr["INV_ID"] = "22";
                            break;
                        case "2":
                            dr["INV_ID"] = "25";
                            break;
                        case "3":
                            dr["INV_ID"] = "26";
                            break;
                        case "4":
                            dr["INV_ID"] = "27";
                            break;
                        case "5":
                            dr["INV_ID"] = "39";
                            break;
                        default:
                            dr["INV_ID"] = "";
                            break;
                    }
                    // Method id is the index plus one, padded to two digits: index 0 gives "01"
                    // and index 11 gives "12". On the purchase side this is written even with no
                    // selection, which gives "00".
                    dr["METH_ID"] = (lstMethId.SelectedIndex + 1).ToString().PadLeft(2, '0');
                }
                else
                {
                    //銷貨發票
                    switch (lstInvId.SelectedIndex.ToString())
                    {
                        case "0":
                            dr["INV_ID"] = "31";
                            break;
                        case "1":
                            dr["INV_ID"] = "32";
                            break;
                        case "2":
                            dr["INV_ID"] = "35";
                            break;
                        case "3":
                            dr["INV_ID"] = "36";
                            break;
                        case "4":
                            dr["INV_ID"] = "37";
                            break;
                        case "5":
                            dr["INV_ID"] = "39";
                            break;
                        default:
                            dr["INV_ID"] = "";
                            break;
                    }
                    if (lstMethId.SelectedIndex != -1)
                    {
                        dr["METH_ID"] = (lstMethId.SelectedIndex + 1).ToString().PadLeft(2, '0');

                    }
                }
                // The track is taken from the first two characters of the number only while
                // m_TrackId is empty. Once set, the field keeps that value on later saves in this
                // form.
                if (string.IsNullOrEmpty(m_TrackId))
                {
                    m_TrackId = dr["INV_NO"].ToString().Substring(0, 2);
                }
                dr["TRACK_ID"] = m_TrackId;
                dr["INV_BOOK"] = txtInvBook.Text;
                dr["INV_DD"] = txtInvDd2.Value;
                dr["INV_YM"] = txtInvYm.Text;
                dr["UNI_NO_BUY"] = txtUniNoBuy.Text;
                dr["UNI_NO_PAY"] = txtUniNoPay.Text;
                dr["BUY_ADR"] = txtInvAddr.Text;
                dr["TITLE_BUY"] = txtTitleBuy.Text;
                dr["TITLE_PAY"] = txtTitlePay.Text;
                // The _U title columns are copied only if the table has them.
                if (dr.Table.Columns.Contains("TITLE_BUY_U"))//簡體切換
                {
                    dr["TITLE_BUY_U"] = dr["TITLE_BUY"];
                }
                if (dr.Table.Columns.Contains("TITLE_PAY_U"))//簡體切換
                {
                    dr["TITLE_PAY_U"] = dr["TITLE_PAY"];
                }
                // The electronic invoice columns are written only when iselstr is set.
                if (this.iselstr)
                {
                    dr["CARRIERID1"] = this.txtCARRIERID1.Text;
                    // Both carrier id columns take the same text box value.
                    dr["CARRIERID2"] = this.txtCARRIERID1.Text;
                    dr["RAND_NO"] = this.txtRAND_NO.Text;
                    dr["DONATE"] = cbDONATE.Checked ? "Y" : "N";
                    dr["NPOBAN"] = this.txtNPOBAN.Text;
                    dr["UPLOAD"] = cbUPLOAD.Checked ? "Y" : "N";
                    // SB_SD stores the list index plus one, while CARRIER_KND stores the raw
                    // index.
                    dr["SB_SD"] = (lstSB_SD.SelectedIndex + 1);
                    dr["CARRIER_KND"] = cbCARRIER_KND.SelectedIndex;
                    dr["MODIFY_DD"] = DateTime.Now.ToShortDateString();
                    dr["B2BTYPE"] = cbB2BType.Checked ? "T" : "F";
                    dr["SDCHK"] = cbSdChk.Checked ? "T" : "F";
                    // With no selection (index -1), OUT_MTH falls back to 0.
                    dr["OUT_MTH"] = cbcoutmth.SelectedIndex < 0 ? 0 : cbcoutmth.SelectedIndex;
                    dr["AUTH_NO"] = this.txtAuthNo.Text;//營改單參數設置
                    // JORCV_TYPE is empty when isformosa is false. Otherwise it is the FP type
                    // index plus one for B2B rows, or "3" for all others.
                    if (!isformosa)
                    {
                        dr["JORCV_TYPE"] = "";
                    }
                    else if (dr["B2BTYPE"].ToString() == "T")
                    {
                        dr["JORCV_TYPE"] = cbFpType.SelectedIndex + 1;//第二批上線 一般營業人公司適用
                    }
                    else
                    {
                        dr["JORCV_TYPE"] = "3";//第二批上線 非營業人公司、或營利小於120000元免營業稅。
                    }
                }
                dr["AMT"] = Convert.ToDecimal(amt);
                dr["TAX"] = tax2;
                // TAX_ID1 is "1", "2" or "3" for rbTaxId11, rbTaxId12 or neither.
                if (rbTaxId11.Checked)
                {
                    dr["TAX_ID1"] = "1";
                }
                else if (rbTaxId12.Checked)
                {
                    dr["TAX_ID1"] = "2";
                }
                else
                {
                    dr["TAX_ID1"] = "3";
                }

                // TAX_ID2 codes do not follow button order: 21 gives "1", 22 gives "3", 23 gives
                // "2", and none of them gives "4".
                if (rbTaxId21.Checked)
                {
                    dr["TAX_ID2"] = "1";
                }
                else if (rbTaxId22.Checked)
                {
                    dr["TAX_ID2"] = "3";
                }

                else if (rbTaxId23.Checked)
                {
                    dr["TAX_ID2"] = "2";
                }
                else
                {
                    dr["TAX_ID2"] = "4";
                }

                dr["CHK_CODE"] = txtChkCode.Text;

                //備註欄位顯示時需要存備註欄位
                if (txtBackRem.Visible)
                {
                    dr["BACK_REM"] = txtBackRem.Text;
                }
                else
                {
                    dr["BACK_REM"] = DBNull.Value;
                }

                //當為銷售i並且INV_ID 等於39 則發票號碼必下
                if (dr["INV_ID"].ToString() == "39" && m_IsSale)
                {
                    if (String.IsNullOrEmpty(dr["INV_NO"].ToString()) || dr["INV_NO"].ToString().Length != 10)
                    {
                        CMessageBox.Show(Global.ResourceHelper.ResourceManager["COMMON.HINT.INVNOISNULL"]);//發票號碼不可為空白
                        return;
                    }

                }


                // A new row is added to the table first. Then, if the number is not already in
                // lstInvNo's DataSet, Inv_Id.rem is saved with the period, type code, department,
                // customer and book. When the data source is not a DataSet, the number counts as
                // not repeated.
                if (isNewRow)
                {
                    m_DataSource.Tables["INV_NO"].Rows.Add(dr);

                    bool chkrepeat = false;
                    DataSet DsInvNoList = lstInvNo.DataSource as DataSet;
                    if (DsInvNoList != null && DsInvNoList.Tables["INV_NO"].Select("INV_NO = '" + SqlText(txtInvNo2.Text) + "'").Length > 0)
                    {
                        chkrepeat = true;
                    }

                    //2009/02/13發票號碼一旦輸入重複處理將更新來源使用者(INV_NO_ID)
                    if (!chkrepeat)
                    {
                        Dictionary<string, object> para = new Dictionary<string, object>();
                        para["UPDATE_SEQ_NO"] = "";

                        para["YYMM"] = InvYm; //發票本拿掉時間表更
                        para["INV_ID"] = GetInvid(lstInvId.SelectedIndex.ToString());
                        para["DEP"] = m_Dep;
                        para["CUS_NO"] = m_CusNo;
                        para["INV_BOOK"] = this.txtInvBook.Text;
                        CRemotingDataManager.Save("Inv_Id.rem", null, para);
                    }
                }

                // Runs only after every column of the row has been set.
                SetFromTableColumns(dr);

                m_DataSource.ExtendedProperties["INV_BOOK"] = txtInvBook.Text;

                // Copies AUTH_NO from the last Added INV_NO row into the first MF_PSS row, but
                // only when that table and column exist.
                if (m_DataSource.Tables.Contains("MF_PSS") && m_DataSource.Tables["MF_PSS"].Columns.Contains("AUTH_NO"))
                {
                    m_DataSource.Tables["MF_PSS"].Rows[0]["AUTH_NO"] = (GetINVNO_AUTHNO());
                }
                // With TIM_TAX "1", an odd month moves to the following even month: March becomes
                // April, and April stays April. GetYYMM uses the same rule.
                if (Global.CompHelper.Information.CompanyInfo.TIM_TAX == "1")
                {
                    if (Convert.ToDateTime(InvYm).Month % 2 > 0)
                    {
                        m_DataSource.ExtendedProperties["YYMM"] = Convert.ToDateTime(InvYm).AddMonths(1);
                    }
                    else
                    {
                        m_DataSource.ExtendedProperties["YYMM"] = InvYm;
                    }
                }
                else
                {
                    m_DataSource.ExtendedProperties["YYMM"] = InvYm; //銷售單不能夠修改時間也需要儲存
                }

                // Stores the code from GetInvid, not the INV_ID value written to the row.
                m_DataSource.ExtendedProperties["INV_ID"] = GetInvid(lstInvId.SelectedIndex.ToString()); //發票本號在該地區的流水號 


                // DEP is taken from m_InvDepNo rather than m_Dep.
                m_DataSource.ExtendedProperties["DEP"] = m_InvDepNo;
                this.m_InvNo = txtInvNo2.Text.TrimStart().TrimEnd();
                // Setting DialogResult on a form shown with ShowDialog closes it and reports OK to
                // the caller.
                this.DialogResult = DialogResult.OK;

                #endregion
            }
            catch (Exception ex)
            {
                // Any exception in the checks or the save is shown as a message. DialogResult is
                // not set, so the dialog stays open.
                CMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, turning O'Neil
        /// into O''Neil. Null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns false for null or empty text and for any character outside ASCII 0 to 9, so
        /// "1234567A" is false.
        /// </summary>
        private static bool IsDigits(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            foreach (char ch in value)
            {
                if (ch < '0' || ch > '9')
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the period start as year-MM-01 with a two-digit month. With TIM_TAX "1", an odd
        /// month is moved to the next month, so March gives year-04-01.
        /// </summary>
        private string GetYYMM()
        {
            DateTime yymm = m_InvYm;
            if (Global.CompHelper.Information.CompanyInfo.TIM_TAX == "1")
            {
                if (Convert.ToDateTime(m_InvYm).Month % 2 > 0)
                {
                    yymm = Convert.ToDateTime(m_InvYm).AddMonths(1);
                }
            }
            return yymm.Year + "-" + (yymm.Month > 9 ? yymm.Month.ToString() : "0" + yymm.Month.ToString()) + "-01";
        }


        //轉換程式使用沒有找到適合的作法就先使用手動修改
        private string GetInvid(string invidSelect)
        {
            // Maps the type index string to a code: "0" gives "3" and "1" gives "2", while "2" to
            // "5" give "4" to "7". Any other input gives an empty string.
            string InvID = string.Empty;
            switch (invidSelect)
            {
                case "1":
                    InvID = "2";
                    break;
                case "0":
                    InvID = "3";
                    break;
                case "2":
                    InvID = "4";
                    break;
                case "3":
                    InvID = "5";
                    break;
                case "4":
                    InvID = "6";
                    break;
                case "5":
                    InvID = "7";
                    break;
                default:
                    InvID = "";
                    break;
            }
            return InvID;
        }

        private string GetINVNO_AUTHNO()
        {
            string AUTH_NO = string.Empty;
            // The last Added row wins. If no row is in the Added state, the result is an empty
            // string.
            foreach (DataRow row in m_DataSource.Tables["INV_NO"].Rows)
            {
                if (row.RowState == DataRowState.Added)
                {
                    AUTH_NO = row["AUTH_NO"].ToString();
                }
            }
            return AUTH_NO;
        }
        #region INV_NO_MASK
        private void txtChkCode_ButtonClick(object sender, EventArgs e)
        {

            using (CMINVNoChkCode dialog = new CMINVNoChkCode())
            {
                // The check code is computed only when the dialog returns OK and an invoice number
                // has been entered.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    if (!String.IsNullOrEmpty(txtInvNo2.Text))
                    {
                        txtChkCode.Text = CommonHelper.CalcCheckCode(txtInvNo2.Text);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Changing the type clears the book and number, reloads the list and re-enables the date
        /// picker.
        /// </summary>
        private void lstInvId_SelectedIndexChanged(object sender, EventArgs e)
        {
            //清空已填寫資料
            this.txtInvBook.Text = "";
            this.txtInvNo2.Text = "";
            ReloadInvNo("");
            this.txtInvDd2.Enabled = true;

            //B2B的發票只能使用公發票
            if (CommonHelper.GETFP_TYPE(CusNo) == "2" && lstInvId.SelectedIndex == 5)
            {
                // When the customer's FP_TYPE is "2" and type index 5 is selected, the date is
                // locked.
                txtInvDd2.Enabled = false;
            }
        }

        /// <summary>
        /// Every tax button except rbTaxId11 sets the tax to "0". rbTaxId11 restores m_TotalTax
        /// with POI_TAX decimals, so 50 with 2 digits shows "50.00".
        /// </summary>
        private void rbTaxId12_CheckedChanged(object sender, EventArgs e)
        {
            if (sender != this.rbTaxId11)
            {
                txtTax2.Text = "0";
            }
            else
            {
                txtTax2.Text = m_TotalTax.ToString("F" + Global.CompHelper.Information.DecimalDigitsInfo.System.POI_TAX);
                txtTax2.Enabled = true;
            }
            // CheckedChanged fires for the button being cleared and for the one being set, so
            // CalculateAmt runs only for the checked one.
            if (((CRadioButton)sender).Checked)
            {
                CalculateAmt();
            }
        }

        private void txtAmt_Leave(object sender, EventArgs e)
        {
            // Amounts are recalculated whenever focus leaves the amount box.
            CalculateAmt();
        }

        private void txtTax2_Leave(object sender, EventArgs e)
        {
            // Leaving the tax box recalculates with the edited tax.
            CalculateAmt();
        }

        private void txtInvBook_Leave(object sender, EventArgs e)
        {
            // Reloads the invoice number list for the book just typed.
            ReloadInvNo(txtInvBook.Text);
        }
    }
}
#pragma warning restore 108,162
