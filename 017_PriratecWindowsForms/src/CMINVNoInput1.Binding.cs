/*
 * Loads invoice data into the invoice-entry form and fills its controls. ReloadInvNo asks the
 * remote "Inv_Id.rem" service for invoice number ranges, picks the first range allowed for the
 * current department and user, and binds the unused numbers of that book to lstInvNo. BindingData
 * and BindingDataSR copy one invoice DataRow into the controls. They can write a derived INV_YM
 * and METH_ID back into that row, and they set the shared fields TrackId, m_InvCusNo, m_InvDepNo
 * and _isCover, which later code reads. CalculateAmt recomputes the total from the amount and tax
 * boxes, and txtTitleBuy_DataLoad fills the buyer title after a customer is picked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Web.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Priratec.Common;
using Priratec.Common.CommonVar;
using CommonVar = Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.RemotingManagement.Data;
using Priratec.Global;
using static Priratec.Global.CompHelper;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// CMINVNoInput1 的摘要说明。
    /// 功能 : 发票输入 (适用于发票上传格式)。
    /// </summary>
    public partial class CMINVNoInput1 : CMForm
    {

        /// <summary>
        /// Fills the next invoice number, book, check code and the list of unused numbers for the
        /// given book, or for any book when invBook is null or empty. The lookup only runs when
        /// m_IsSale is set. The save-state reset at the end runs in every case.
        /// </summary>
        private void ReloadInvNo(string invBook)
        {
            if (m_IsSale)
            {
                // The button is turned back on only when a matching range is found. If the service
                // returns no rows, it stays disabled.
                btnGetNo.Enabled = false;
                Dictionary<string, object> ps = new Dictionary<string, object>();
                DateTime tmpInvDate = this.InvYm;
                // When TIM_TAX is "1", an odd month moves forward one month before the period is
                // sent. For example, InvYm in March 2024 is queried as April 2024, and April stays
                // April.
                if (Information.CompanyInfo.TIM_TAX == "1")
                {
                    DateTime tmp = Convert.ToDateTime(this.InvYm);
                    if (tmp.Month % 2 > 0)//取开立双月
                    {
                        tmpInvDate = Convert.ToDateTime(this.InvYm).AddMonths(1);
                    }
                }
                ps["GETDATA"] = "";
                ps["YYMM"] = Convert.ToDateTime(tmpInvDate);
                int tmpInvId = 0;
                // Maps the list index to the category sent to the service. Index 0 gives 0+2=2,
                // which sends 3. Index 1 gives 3, which sends 2. Any other index is sent as
                // index+2, so index 4 sends 6.
                if (lstInvId.SelectedIndex + 2 == 3)//类别3就是类别2
                {
                    tmpInvId = 2;
                }
                else if (lstInvId.SelectedIndex + 2 == 2)
                {
                    tmpInvId = 3;
                }
                else
                {
                    tmpInvId = lstInvId.SelectedIndex + 2;
                }
                ps["INV_ID"] = tmpInvId;
                ps["DEP"] = m_Dep;
                DataSet dsTemp = CRemotingDataManager.Load("Inv_Id.rem", ps);
                // Both the primary filter and the fallback filter run only when the INV_ID table
                // has at least one row.
                if (dsTemp.Tables["INV_ID"].Rows.Count > 0)
                {
                    // The optional book condition is appended to both the primary filter and the
                    // fallback filter, so a given invBook limits both.
                    string strExpr = "";
                    if (!string.IsNullOrEmpty(invBook))
                    {
                        strExpr = string.Format(" AND INV_BOOK = '{0}'", invBook);
                    }
                    // A row passes when ISPOS is not 'T' and SEQ_RULE is 'F' or null. It also
                    // passes when SEQ_RULE is 'T' and the department matches: either m_Dep appears
                    // in the semicolon list USEDEP, or USEDEP is empty and DEP equals m_Dep. In
                    // every case BuyUser must list m_Usr or be empty, and ISELINV must be 'T' or
                    // empty. Wrapping a list in semicolons makes matches whole items only. For
                    // example, USEDEP "A01;B02" becomes ";A01;B02;", which matches "%;B02;%" but
                    // not "%;B0;%".
                    DataRow[] pr = dsTemp.Tables["INV_ID"].Select("(ISNULL(ISPOS,'F')<>'T') And "
                        + "(((isnull(SEQ_RULE,'F')='T') or (isnull(SEQ_RULE,'F')='F')) And "
                        + "((';'+USEDEP+';' Like '%;" + m_Dep + ";%' or "
                        + "(ISNULL(USEDep,'')='' AND DEP='" + m_Dep + "') "
                        + "AND isnull(SEQ_RULE,'F')='T') or (isnull(SEQ_RULE,'F')='F')))"
                        + " AND (';'+BuyUser+';' Like '%;" + m_Usr + ";%' or "
                        + "ISNULL(BuyUser,'')='') "
                        + "AND (Isnull(ISELINV,'')='T' or Isnull(ISELINV,'')='') " + strExpr);
                    // If no range fits this department or user, the code falls back to ranges
                    // stored under DEP '00000000', still limited by the optional book condition.
                    if (pr.Length == 0)
                    {
                        pr = dsTemp.Tables["INV_ID"].Select("DEP='00000000'" + strExpr);
                    }
                    // Only the first row returned by Select is used. The number shown is TRACK_ID
                    // followed by SEQ_NO.
                    if (pr.Length > 0)
                    {
                        txtInvNo2.Text = pr[0]["TRACK_ID"].ToString() + pr[0]["SEQ_NO"].ToString();
                        txtInvBook.Text = pr[0]["INV_BOOK"].ToString();	//发票本号
                        this.txtChkCode.Text = CommonHelper.CalcCheckCode(this.txtInvNo2.Text);
                        // A second call to the same service passes the whole first result set plus
                        // the chosen book. Its INV_NO table becomes the data source of lstInvNo.
                        ps = new Dictionary<string, object>();
                        ps["NOT_IN_USE"] = "";
                        ps["INV_ID"] = dsTemp;
                        ps["INV_BOOK"] = txtInvBook.Text;
                        PriratecDataSet ds = CRemotingDataManager.Load("Inv_Id.rem", ps);
                        // The "INV_NO.INV_NO" member path binds to the INV_NO column of the INV_NO
                        // table inside the returned data set.
                        lstInvNo.DisplayMember = "INV_NO.INV_NO";
                        lstInvNo.ValueMember = "INV_NO.INV_NO";
                        lstInvNo.DataSource = ds;
                        this.txtInvDd2.Value = InvYm;
                        btnGetNo.Enabled = true;
                    }
                    else
                    {
                        // When no range matches, the book, the number and the list of numbers are
                        // cleared, so no value from a previous book is left on screen.
                        if (m_IsSale)
                        {
                            this.txtInvBook.Text = "";
                            this.txtInvNo2.Text = "";
                            this.lstInvNo.DataSource = null;
                        }
                    }
                }
            }
            this.cCmdButton1.btnSaveChangState = EChagenType.NotSaved;  //自动查号后，不需保存查号记录，主要是为了解决变更产生的多次保存记录问题
        }

        /// <summary>
        /// Sets the total to amount plus tax. An empty box counts as zero, so amount "100" and an
        /// empty tax box give "100". Convert.ToDecimal throws a FormatException on text that is not
        /// numeric. Unlike BindingData, the result is not formatted to a fixed number of decimal
        /// places.
        /// </summary>
        private void CalculateAmt()
        {
            decimal amt = 0;
            if (!string.IsNullOrEmpty(txtAmt.Text))
            {
                amt = Convert.ToDecimal(txtAmt.Text);
            }
            decimal tax = 0;
            if (!string.IsNullOrEmpty(txtTax2.Text))
            {
                tax = Convert.ToDecimal(txtTax2.Text);
            }
            this.txtAmtTot.Text = Convert.ToString(amt + tax);
        }

        /// <summary>
        /// Copies an invoice row into every control on the form. It may write INV_YM and METH_ID
        /// back into the row, and it sets TrackId, m_InvCusNo, m_InvDepNo and _isCover. It can show
        /// a Yes/No prompt and runs a SQL query, so it is not a pure UI copy.
        /// </summary>
        private void BindingData(System.Data.DataRow dr)
        {
            this.txtInvBook.Text = dr["INV_BOOK"].ToString();
            TrackId = dr["TRACK_ID"].ToString();
            // The selection handlers are detached while their lists are set from code, so those
            // handlers do not run during loading. Each handler is reattached after its list is
            // set.
            this.lstInvId.SelectedIndexChanged -= new System.EventHandler(this.lstInvId_SelectedIndexChanged);
            // Each INV_ID code maps to a fixed list position, and the 2x and 3x codes share
            // positions 0 and 1. A code not listed here leaves the current selection unchanged.
            switch (dr["INV_ID"].ToString())
            {
                case "31":
                case "21":
                    this.lstInvId.SelectedIndex = 0;
                    break;
                case "32":
                case "22":
                    this.lstInvId.SelectedIndex = 1;
                    break;
                case "35":
                    this.lstInvId.SelectedIndex = 2;
                    break;
                case "36":
                    this.lstInvId.SelectedIndex = 3;
                    break;
                case "37":
                    this.lstInvId.SelectedIndex = 4;
                    break;
                case "39":
                    this.lstInvId.SelectedIndex = 5;
                    break;
            }
            this.lstInvId.SelectedIndexChanged += new System.EventHandler(this.lstInvId_SelectedIndexChanged);

            lstMethId.SelectedIndexChanged -= new System.EventHandler(this.lstMethId_SelectedIndexChanged);
            // METH_ID is stored one-based and the list index is zero-based, so a stored value of 3
            // selects index 2. An empty METH_ID leaves the previous selection in place.
            if (!string.IsNullOrEmpty(dr["METH_ID"].ToString()))
            {
                this.lstMethId.SelectedIndex = Convert.ToInt32(dr["METH_ID"]) - 1;
                if (this.m_BilId == "PB" || this.m_BilId == "PD")
                {
                    if (this.m_DataSource.Tables.Contains("MF_PSS"))
                    {
                        DataRow pss = this.m_DataSource.Tables["MF_PSS"].Rows[0];
                        if (!string.IsNullOrEmpty(pss["OS_ID"].ToString()))
                        {
                            // For PB and PD bills whose MF_PSS header has an OS_ID, the current
                            // method is replaced through the PcToPbPd map. The chained assignment
                            // gives both the list index and the row's METH_ID the mapped value
                            // minus one.
                            if (CommonHelper.PcToPbPd.ContainsKey(this.lstMethId.SelectedIndex + 1))
                            {
                                dr["METH_ID"] = this.lstMethId.SelectedIndex = CommonHelper.PcToPbPd[this.lstMethId.SelectedIndex + 1] - 1;
                            }
                        }
                    }
                }
            }//采购单据采购业务开立进项发票时增加开立方式判断
            // For SB and SD bills with an OS_NO, the map is keyed by the row's INV_ID rather than
            // by the method, and the result overrides whatever METH_ID was loaded above.
            if (this.m_BilId == "SB" || this.m_BilId == "SD")
            {
                if (this.m_DataSource.Tables.Contains("MF_PSS"))
                {
                    DataRow pss = this.m_DataSource.Tables["MF_PSS"].Rows[0];
                    if (!string.IsNullOrEmpty(pss["OS_NO"].ToString()))
                    {
                        if (CommonHelper.PcToPbPd.ContainsKey(Convert.ToInt32(dr["INV_ID"])))
                        {
                            dr["METH_ID"] = this.lstMethId.SelectedIndex = CommonHelper.PcToPbPd[Convert.ToInt32(dr["INV_ID"])] - 1;
                        }
                    }
                }
            }
            // The allowed length of the invoice number depends on the method index: 14 characters
            // from index 21 onward, and 10 below that. It is set before the number text is
            // assigned.
            if (this.lstMethId.SelectedIndex >= 21)
            {
                this.txtInvNo2.MaxLength = 14;
            }
            else
            {
                this.txtInvNo2.MaxLength = 10;
            }
            this.txtInvNo2.Text = dr["INV_NO"].ToString();
            this.lstMethId.SelectedIndexChanged += new System.EventHandler(this.lstMethId_SelectedIndexChanged);

            this.txtInvDd2.Value = Convert.ToDateTime(dr["INV_DD"]);
            // This uses the same odd-to-even month shift as ReloadInvNo. The shifted date is only
            // used when the row has no INV_YM.
            DateTime tmpInvDate = this.InvYm;
            if (Information.CompanyInfo.TIM_TAX == "1")
            {
                DateTime tmp = Convert.ToDateTime(this.InvYm);
                if (tmp.Month % 2 > 0)
                {
                    tmpInvDate = Convert.ToDateTime(this.InvYm).AddMonths(1);
                }
            }
            // An empty INV_YM is filled in both the text box and the row as year*100+month. When
            // MNY_ID is "1", 1911 is subtracted from the year first. For example, April 2024
            // becomes 11304 with MNY_ID "1" and 202404 otherwise.
            if (string.IsNullOrEmpty(dr["INV_YM"].ToString()))
            {
                if (Information.CompanyInfo.MNY_ID == "1")
                {
                    dr["INV_YM"] = this.txtInvYm.Text = Convert.ToString((tmpInvDate.Year - 1911) * 100 + tmpInvDate.Month);
                }
                else
                {
                    dr["INV_YM"] = this.txtInvYm.Text = Convert.ToString(tmpInvDate.Year  * 100 + tmpInvDate.Month);
                }
            }
            else
            {
                this.txtInvYm.Text = dr["INV_YM"].ToString();
            }
            //表头没有换，改一下新的公司代号。
            m_InvCusNo = dr["CUS_NO"].ToString();
            // Finds the department that owns this number's range. Substring(2) drops the first two
            // characters of INV_NO, which matches how ReloadInvNo builds a number as TRACK_ID
            // followed by SEQ_NO. The remainder must fall between F_SEQ_NO and E_SEQ_NO. Single
            // quotes in the values are doubled so they stay inside the SQL string literals.
            if (!string.IsNullOrEmpty(dr["INV_NO"].ToString()))
            {
                string sql = " SELECT DEP FROM INV_ID WHERE YYMM='" + this.GetYYMM() + "'"
                     + " and INV_ID='" + this.GetInvid(this.lstInvId.SelectedIndex.ToString())
                     + "' AND TRACK_ID='" + TrackId.Replace("'", "''") + "'"
                     + " AND  F_SEQ_NO<='" + dr["INV_NO"].ToString().Substring(2).Replace("'", "''") + "' and E_SEQ_NO>='" + dr["INV_NO"].ToString().Substring(2).Replace("'", "''") + "'";
                Dictionary<string, object> paramDic = new Dictionary<string, object>();
                paramDic.Add("SQLSTRING", sql);
                PriratecDataSet ds = CDataSetDataManager.GetDataSet("Query_Service.rem", paramDic);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    m_InvDepNo = ds.Tables[0].Rows[0]["DEP"].ToString();
                }
            }
            // The row's DEP is used only when m_InvDepNo is still empty after the range lookup.
            if (string.IsNullOrEmpty(m_InvDepNo))
            {
                m_InvDepNo = dr["DEP"].ToString();
            }
            // The prompt appears only when the trimmed customer or department differs from the
            // form's values. Yes sets _isCover, and No clears it. When both values match, there is
            // no prompt and _isCover keeps whatever value it had before.
            if (m_CusNo.TrimEnd().TrimStart() != dr["CUS_NO"].ToString().TrimStart().TrimEnd() || m_Dep.TrimEnd().TrimStart() != dr["DEP"].ToString().TrimEnd().TrimStart())
            {
                System.Windows.Forms.DialogResult dr1 =
                    CMessageBox.Show(CommonVar.ResourceCenter.ResourceManager["INV.INV_NO.CUSDEP_MODIFY"], CommonVar.ResourceCenter.ResourceManager["INV.INV_NO.PROP"],
                    MessageBoxButtons.YesNo);
                if (dr1 == System.Windows.Forms.DialogResult.Yes)
                {
                    _isCover = true;
                }
                else
                {
                    _isCover = false;
                }
            }
            // With _isCover set, the buyer details come from the form's current customer through
            // SetCustInfoTW. Otherwise they come from the invoice row.
            if (_isCover)
            {
                SetCustInfoTW(m_CusNo);
            }
            else
            {
                txtUniNoBuy.Text = dr["UNI_NO_BUY"].ToString();
                txtUniNoPay.Text = dr["UNI_NO_PAY"].ToString();
                txtInvAddr.Text = dr["BUY_ADR"].ToString();
                // In Unicode mode each title prefers the _U column and falls back to the plain
                // column when that column is empty.
                if (Information.SYS_Unicode)
                {
                    this.txtTitleBuy.Text = !string.IsNullOrEmpty(dr["TITLE_BUY_U"].ToString()) ? dr["TITLE_BUY_U"].ToString() : dr["TITLE_BUY"].ToString();
                    this.txtTitlePay.Text = !string.IsNullOrEmpty(dr["TITLE_PAY_U"].ToString()) ? dr["TITLE_PAY_U"].ToString() : dr["TITLE_PAY"].ToString();
                }
                else
                {
                    this.txtTitleBuy.Text = dr["TITLE_BUY"].ToString();
                    this.txtTitlePay.Text = dr["TITLE_PAY"].ToString();
                }
            }
            this.txtCARRIERID1.Text = dr["CARRIERID1"].ToString();
            this.txtRAND_NO.Text = dr["RAND_NO"].ToString();
            // Each checkbox is cleared first and then set only on its exact flag value. DONATE and
            // UPLOAD use "Y", while B2BTYPE and SDCHK use "T".
            this.cbDONATE.Checked = false;
            if (dr["DONATE"].ToString() == "Y")
                cbDONATE.Checked = true;
            this.cbB2BType.Checked = false;
            // isload is set before cbB2BType may be checked.
            this.isload = true;
            if (dr["B2BTYPE"].ToString() == "T")
                cbB2BType.Checked = true;
            this.cbSdChk.Checked = false;
            if (dr["SDCHK"].ToString() == "T")
                cbSdChk.Checked = true;
            this.txtNPOBAN.Text = dr["NPOBAN"].ToString();
            this.cbUPLOAD.Checked = false;
            if (dr["UPLOAD"].ToString() == "Y")
                cbUPLOAD.Checked = true;
            // CARRIER_KND and OUT_MTH are used directly as list indexes. JORCV_TYPE is one-based
            // and applied only below 3, so 2 selects index 1, and 3 or more leaves the selection
            // unchanged.
            if (!string.IsNullOrEmpty(dr["CARRIER_KND"].ToString()))
                cbCARRIER_KND.SelectedIndex = Convert.ToInt32(dr["CARRIER_KND"].ToString());
            if (!string.IsNullOrEmpty(dr["JORCV_TYPE"].ToString()) && CommonHelper.Convert2Int(dr["JORCV_TYPE"].ToString()) < 3)
                cbFpType.SelectedIndex = Convert.ToInt32(dr["JORCV_TYPE"].ToString()) - 1;
            if (!string.IsNullOrEmpty(dr["OUT_MTH"].ToString()))
                cbcoutmth.SelectedIndex = Convert.ToInt32(dr["OUT_MTH"].ToString());
            if (!string.IsNullOrEmpty(dr["AUTH_NO"].ToString()))
                this.txtAuthNo.Text = dr["AUTH_NO"].ToString();
            // A missing MODIFY_DD is shown as today's date in the short date format of the current
            // culture.
            if (!string.IsNullOrEmpty(dr["MODIFY_DD"].ToString()))
                this.txtMODIFY_DD.Text = dr["MODIFY_DD"].ToString();
            else
                this.txtMODIFY_DD.Text = System.DateTime.Now.ToShortDateString();
            // When the row's buyer address is empty and the row values were kept, the address is
            // filled from the ZC_ADR column of the first customer row, if one is returned.
            if (!_isCover && string.IsNullOrEmpty(txtInvAddr.Text))
            {
                PriratecDataSet sds = GetCusInfoData(m_CusNo);
                if (sds != null && sds.Tables.Count > 0 && sds.Tables[0].Rows.Count > 0)
                {
                    DataRow r = sds.Tables[0].Rows[0];

                    txtInvAddr.Text = r["ZC_ADR"].ToString();
                }
            }
            this.txtChkCode.Text = dr["CHK_CODE"].ToString();
            // TAX_ID1 "1" to "3" selects the matching button, and any other value selects
            // rbTaxId13.
            switch (dr["TAX_ID1"].ToString())
            {
                case "1":
                    this.rbTaxId11.Checked = true;
                    break;
                case "2":
                    this.rbTaxId12.Checked = true;
                    break;
                case "3":
                    this.rbTaxId13.Checked = true;
                    break;
                default:
                    this.rbTaxId13.Checked = true;
                    break;
            }
            // The TAX_ID2 codes do not follow button order: "3" selects rbTaxId22 and "2" selects
            // rbTaxId23. Any value not listed selects rbTaxId21.
            switch (dr["TAX_ID2"].ToString())
            {
                case "1":
                    this.rbTaxId21.Checked = true;
                    break;
                case "3":
                    this.rbTaxId22.Checked = true;
                    break;
                case "2":
                    this.rbTaxId23.Checked = true;
                    break;
                case "4":
                    this.rbTaxId24.Checked = true;
                    break;
                default:
                    this.rbTaxId21.Checked = true;
                    break;
            }
            decimal amt = 0;
            decimal tax = 0;
            if (!string.IsNullOrEmpty(dr["AMT"].ToString()))
            {
                amt = Convert.ToDecimal(dr["AMT"]);
            }
            if (!string.IsNullOrEmpty(dr["TAX"].ToString()))
            {
                tax = Convert.ToDecimal(dr["TAX"]);
            }
            // When IsReInvNo is set, the row's amounts are replaced by the totals held in
            // m_TotalAmtn and m_TotalTax.
            if (IsReInvNo)
            {
                amt = m_TotalAmtn;
                tax = m_TotalTax;
            }
            // The format string is built from the configured number of decimals. With POI_AMT set
            // to 2 it becomes "{0:F2}", so 1234.5 is shown as "1234.50". The total uses the
            // amount's precision, not the tax precision.
            this.txtAmt.Text = string.Format("{0:F" + Information.DecimalDigitsInfo.System.POI_AMT.ToString() + "}", amt);
            this.txtTax2.Text = string.Format("{0:F" + Information.DecimalDigitsInfo.System.POI_TAX.ToString() + "}", tax);
            this.txtAmtTot.Text = string.Format("{0:F" + Information.DecimalDigitsInfo.System.POI_AMT.ToString() + "}", amt + tax);

            this.txtBackRem.Text = dr["BACK_REM"].ToString();
            // The category list is locked once a row is bound.
            this.lstInvId.Enabled = false;
            // For category 39 rows that have an UPDFILE value, the delete and save buttons are
            // disabled.
            if (dr["INV_ID"].ToString() == "39" && !string.IsNullOrEmpty(dr["UPDFILE"].ToString()))
            {
                this.cCmdButton2.btnDel.Enabled = false;
                this.cCmdButton2.btnSave.Enabled = false;
            }
        }
        /// <summary>
        /// Binds a row for the SR path. It differs from BindingData in several ways. METH_ID is
        /// never read from the row, so the method only changes through the PcToPbPd map. m_InvDepNo
        /// comes straight from the row's DEP. The Unicode titles and the IsReInvNo totals are not
        /// used, and the category list and buttons are not locked.
        /// </summary>
        private void BindingDataSR(System.Data.DataRow dr)
        {
            this.txtInvBook.Text = dr["INV_BOOK"].ToString();
            TrackId = dr["TRACK_ID"].ToString();
            // The category mapping is the same as in BindingData, with the selection handler
            // detached while the index is set.
            this.lstInvId.SelectedIndexChanged -= new System.EventHandler(this.lstInvId_SelectedIndexChanged);
            switch (dr["INV_ID"].ToString())
            {
                case "31":
                case "21":
                    this.lstInvId.SelectedIndex = 0;
                    break;
                case "32":
                case "22":
                    this.lstInvId.SelectedIndex = 1;
                    break;
                case "35":
                    this.lstInvId.SelectedIndex = 2;
                    break;
                case "36":
                    this.lstInvId.SelectedIndex = 3;
                    break;
                case "37":
                    this.lstInvId.SelectedIndex = 4;
                    break;
                case "39":
                    this.lstInvId.SelectedIndex = 5;
                    break;
            }
            this.lstInvId.SelectedIndexChanged += new System.EventHandler(this.lstInvId_SelectedIndexChanged);

            lstMethId.SelectedIndexChanged -= new System.EventHandler(this.lstMethId_SelectedIndexChanged);
            // Applies only to SR bills with an MF_POS header that has a QT_NO or a PO_SO_NO. The
            // row's INV_ID is mapped, and both the list index and the row's METH_ID get the mapped
            // value minus one.
            if (m_BilId == "SR" &&
                this.m_DataSource.Tables.Contains("MF_POS"))
            {
                DataRow pss = this.m_DataSource.Tables["MF_POS"].Rows[0];
                if (!string.IsNullOrEmpty(pss["QT_NO"].ToString())
                    || !string.IsNullOrEmpty(pss["PO_SO_NO"].ToString()))
                {
                    if (CommonHelper.PcToPbPd.ContainsKey(Convert.ToInt32(dr["INV_ID"])))
                    {
                        dr["METH_ID"] = this.lstMethId.SelectedIndex = CommonHelper.PcToPbPd[Convert.ToInt32(dr["INV_ID"])] - 1;
                    }
                }
            }
            // The number length rule is the same as in BindingData: 14 characters from method
            // index 21 onward, and 10 below that.
            if (this.lstMethId.SelectedIndex >= 21)
            {
                this.txtInvNo2.MaxLength = 14;
            }
            else
            {
                this.txtInvNo2.MaxLength = 10;
            }
            this.txtInvNo2.Text = dr["INV_NO"].ToString();
            this.lstMethId.SelectedIndexChanged += new System.EventHandler(this.lstMethId_SelectedIndexChanged);

            this.txtInvDd2.Value = Convert.ToDateTime(dr["INV_DD"]);
            // The period shift and the INV_YM derivation match BindingData. For example, March
            // 2024 with TIM_TAX "1" yields 202404, or 11304 when MNY_ID is "1".
            DateTime tmpInvDate = this.InvYm;
            if (Information.CompanyInfo.TIM_TAX == "1")
            {
                DateTime tmp = Convert.ToDateTime(this.InvYm);
                if (tmp.Month % 2 > 0)
                {
                    tmpInvDate = Convert.ToDateTime(this.InvYm).AddMonths(1);
                }
            }
            if (string.IsNullOrEmpty(dr["INV_YM"].ToString()))
            {
                if (Information.CompanyInfo.MNY_ID == "1")
                {
                    dr["INV_YM"] = this.txtInvYm.Text = Convert.ToString((tmpInvDate.Year - 1911) * 100 + tmpInvDate.Month);
                }
                else
                {
                    dr["INV_YM"] = this.txtInvYm.Text = Convert.ToString(tmpInvDate.Year * 100 + tmpInvDate.Month);
                }
            }
            else
            {
                this.txtInvYm.Text = dr["INV_YM"].ToString();
            }
            //表头没有换，改一下新的公司代号。
            m_InvCusNo = dr["CUS_NO"].ToString();
            // No range lookup is done here. The department is always taken from the row.
            m_InvDepNo = dr["DEP"].ToString();
            // The Yes/No prompt and the rule for keeping _isCover are the same as in BindingData.
            if (m_CusNo.TrimEnd().TrimStart() != dr["CUS_NO"].ToString().TrimStart().TrimEnd() || m_Dep.TrimEnd().TrimStart() != dr["DEP"].ToString().TrimEnd().TrimStart())
            {
                System.Windows.Forms.DialogResult dr1 =
                    CMessageBox.Show(CommonVar.ResourceCenter.ResourceManager["INV.INV_NO.CUSDEP_MODIFY"], CommonVar.ResourceCenter.ResourceManager["INV.INV_NO.PROP"],
                    MessageBoxButtons.YesNo);
                if (dr1 == System.Windows.Forms.DialogResult.Yes)
                {
                    _isCover = true;
                }
                else
                {
                    _isCover = false;
                }
            }
            if (_isCover)
            {
                SetCustInfoTW(m_CusNo);
            }
            else
            {
                txtUniNoBuy.Text = dr["UNI_NO_BUY"].ToString();
                txtUniNoPay.Text = dr["UNI_NO_PAY"].ToString();
                txtInvAddr.Text = dr["BUY_ADR"].ToString();
                // Only the plain title columns are read here, regardless of the Unicode setting.
                this.txtTitleBuy.Text = dr["TITLE_BUY"].ToString();
                this.txtTitlePay.Text = dr["TITLE_PAY"].ToString();
            }
            this.txtCARRIERID1.Text = dr["CARRIERID1"].ToString();
            this.txtRAND_NO.Text = dr["RAND_NO"].ToString();
            this.cbDONATE.Checked = false;
            if (dr["DONATE"].ToString() == "Y")
                cbDONATE.Checked = true;
            this.cbB2BType.Checked = false;
            this.isload = true;
            if (dr["B2BTYPE"].ToString() == "T")
                cbB2BType.Checked = true;
            this.cbSdChk.Checked = false;
            if (dr["SDCHK"].ToString() == "T")
                cbSdChk.Checked = true;
            this.txtNPOBAN.Text = dr["NPOBAN"].ToString();
            this.cbUPLOAD.Checked = false;
            if (dr["UPLOAD"].ToString() == "Y")
                cbUPLOAD.Checked = true;
            // The index rules match BindingData: CARRIER_KND and OUT_MTH are used directly, and
            // JORCV_TYPE is one-based and applied only below 3.
            if (!string.IsNullOrEmpty(dr["CARRIER_KND"].ToString()))
                cbCARRIER_KND.SelectedIndex = Convert.ToInt32(dr["CARRIER_KND"].ToString());
            if (!string.IsNullOrEmpty(dr["JORCV_TYPE"].ToString()) && CommonHelper.Convert2Int(dr["JORCV_TYPE"].ToString()) < 3)
                cbFpType.SelectedIndex = Convert.ToInt32(dr["JORCV_TYPE"].ToString()) - 1;
            if (!string.IsNullOrEmpty(dr["OUT_MTH"].ToString()))
                cbcoutmth.SelectedIndex = Convert.ToInt32(dr["OUT_MTH"].ToString());
            if (!string.IsNullOrEmpty(dr["AUTH_NO"].ToString()))
                this.txtAuthNo.Text = dr["AUTH_NO"].ToString();
            if (!string.IsNullOrEmpty(dr["MODIFY_DD"].ToString()))
                this.txtMODIFY_DD.Text = dr["MODIFY_DD"].ToString();
            else
                this.txtMODIFY_DD.Text = System.DateTime.Now.ToShortDateString();
            // Falls back to the customer's ZC_ADR address when the row supplied no buyer address.
            if (!_isCover && string.IsNullOrEmpty(txtInvAddr.Text))
            {
                PriratecDataSet sds = GetCusInfoData(m_CusNo);
                if (sds != null && sds.Tables.Count > 0 && sds.Tables[0].Rows.Count > 0)
                {
                    DataRow r = sds.Tables[0].Rows[0];

                    txtInvAddr.Text = r["ZC_ADR"].ToString();
                }
            }
            this.txtChkCode.Text = dr["CHK_CODE"].ToString();
            switch (dr["TAX_ID1"].ToString())
            {
                case "1":
                    this.rbTaxId11.Checked = true;
                    break;
                case "2":
                    this.rbTaxId12.Checked = true;
                    break;
                case "3":
                    this.rbTaxId13.Checked = true;
                    break;
                default:
                    this.rbTaxId13.Checked = true;
                    break;
            }
            // The same non-sequential TAX_ID2 mapping is used as in BindingData.
            switch (dr["TAX_ID2"].ToString())
            {
                case "1":
                    this.rbTaxId21.Checked = true;
                    break;
                case "3":
                    this.rbTaxId22.Checked = true;
                    break;
                case "2":
                    this.rbTaxId23.Checked = true;
                    break;
                case "4":
                    this.rbTaxId24.Checked = true;
                    break;
                default:
                    this.rbTaxId21.Checked = true;
                    break;
            }
            decimal amt = 0;
            decimal tax = 0;
            if (!string.IsNullOrEmpty(dr["AMT"].ToString()))
            {
                amt = Convert.ToDecimal(dr["AMT"]);
            }
            if (!string.IsNullOrEmpty(dr["TAX"].ToString()))
            {
                tax = Convert.ToDecimal(dr["TAX"]);
            }

            // The amounts always come from the row here, formatted to the configured decimal
            // places.
            this.txtAmt.Text = string.Format("{0:F" + Information.DecimalDigitsInfo.System.POI_AMT.ToString() + "}", amt);
            this.txtTax2.Text = string.Format("{0:F" + Information.DecimalDigitsInfo.System.POI_TAX.ToString() + "}", tax);
            this.txtAmtTot.Text = string.Format("{0:F" + Information.DecimalDigitsInfo.System.POI_AMT.ToString() + "}", amt + tax);
            this.txtBackRem.Text = dr["BACK_REM"].ToString();
        }

        /// <summary>
        /// Runs after a customer is picked for the buyer title. The first CUST row's CUS_NO is
        /// looked up in the local CUST data. The title is set to that record's ADR1 when ADR1 is
        /// non-empty, and to NAME otherwise. Nothing changes when no row is returned or the lookup
        /// fails.
        /// </summary>
        private void txtTitleBuy_DataLoad(object sender, EventArgs e)
        {
            DataSet ds = txtTitleBuy.QueryWinDS;
            if (ds.Tables["CUST"].Rows.Count > 0)
            {
                string cus_no = ds.Tables["CUST"].Rows[0]["CUS_NO"].ToString();
                DataRow dr = DataAssistant.LocalDataAssistant("CUST").Find(new object[] { cus_no });
                if (dr != null)
                {
                    if (!string.IsNullOrEmpty(dr["ADR1"].ToString()))
                    {
                        txtTitleBuy.Text = dr["ADR1"].ToString();
                    }
                    else
                    {
                        txtTitleBuy.Text = dr["NAME"].ToString();
                    }
                }
            }
        }

        private void txtInvYm_TextChanged(object sender, EventArgs e)
        {
        }
    }
}
