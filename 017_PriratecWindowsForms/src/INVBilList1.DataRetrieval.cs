/*
 * Serves the bill-list selection form by finding the newest customer number for a bill type,
 * resetting the query fields, checking an entered quantity, and fetching bill lines from a remote
 * data service. GetTop1CusNo builds one SQL string per bill type, optionally narrowed by currency.
 * It runs that string through the Query_Service.rem data set call and returns the CUS_NO of the
 * newest row, or an empty string. The GetData overloads and GetDataOthtable pack shared form state
 * into a condition dictionary of upper-case keys, send it to BilList.rem, and stamp the system
 * decimal-digit count on the result. CustomData, PGM, m_QtyPSID, _isImportZeroQty, _chkBilQty and
 * SourceID are among the state they share. btnClear_Click and QTY_ExitCell read and write form
 * fields such as _SelImport, CusNO, _cusNoFld, _curIDFld and NeedExit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.Global;
using Priratec.Interface;
using Priratec.Design;
using Priratec.RemotingManagement.Data;

namespace Priratec.Windows.Forms
{
    public partial class INVBilList1 : CMForm, IDesDesign
    {
        //取得Select Top 1 客戶編號From單號類型別
        private string GetTop1CusNo(string bilid, string curid)
        {
            // The string starts empty, so a bilid with no matching case, null included, skips the
            // query and the method returns an empty string at the length check below.
            string sqlText = string.Empty;
            // Doubling each single quote keeps the currency value inside the quoted SQL literal it
            // is pasted into. A null curid is left alone and, like an empty one, adds no currency
            // condition.
            if (curid != null)
                curid = curid.Replace("'", "''");
            // Each case selects the top row of one header table, filtered by its id column where
            // one is given and ordered by that table's date column descending, so the row chosen
            // is the latest by date. Only CUS_NO is read afterwards; the number and CUR_ID columns
            // are selected but not used here.
            switch (bilid)
            {
                case "CK":
                    sqlText = "Select Top 1 A.CK_NO,A.CUS_NO,A.CUR_ID From MF_CK A WITH(NOLOCK)  Left Join Cust B on A.Cus_no = b.Cus_no Where (CK_ID='CK')";
                    if (!string.IsNullOrEmpty(curid))
                    {
                        // A curid of "000000" matches rows whose CUR_ID is null or empty; any
                        // other non-empty value must equal CUR_ID exactly. For example, curid
                        // "USD" appends And (IsNull(A.CUR_ID,'')='USD') just before the ORDER BY.
                        if (curid == "000000")
                            sqlText += " And (IsNull(A.CUR_ID,'')='') ";
                        else
                            sqlText += " And (IsNull(A.CUR_ID,'')='" + curid + "') ";
                    }
                    // ORDER BY is appended after the optional currency condition because it must
                    // close the statement; placing it earlier would put the And clause after it
                    // and break the SQL.
                    sqlText += " ORDER BY A.CK_DD DESC";
                    break;
                case "LN":
                    sqlText = "Select Top 1 A.BL_NO,A.CUS_NO,A.CUR_ID From MF_BLN A WITH(NOLOCK)  Left Join Cust B on A.Cus_no = b.Cus_no Where (BL_ID='LN')";
                    if (!string.IsNullOrEmpty(curid))
                    {
                        if (curid == "000000")
                            sqlText += " And (IsNull(A.CUR_ID,'')='') ";
                        else
                            sqlText += " And (IsNull(A.CUR_ID,'')='" + curid + "') ";
                    }
                    sqlText += " ORDER BY A.BL_DD DESC";
                    break;
                case "SB":
                    sqlText = "Select Top 1 A.PS_NO,A.CUS_NO,A.CUR_ID From MF_PSS A WITH(NOLOCK)  Left Join Cust B on A.Cus_no = b.Cus_no Where (PS_ID='SB')";
                    if (!string.IsNullOrEmpty(curid))
                    {
                        if (curid == "000000")
                            sqlText += " And (IsNull(A.CUR_ID,'')='') ";
                        else
                            sqlText += " And (IsNull(A.CUR_ID,'')='" + curid + "') ";
                    }
                    sqlText += " ORDER BY A.PS_DD DESC";
                    break;
                // SO, SO1 and SO2 all filter MF_POS on OS_ID='SO' with the same currency rule, so
                // for one curid they pick the same row and differ only in locking hints.
                case "SO": //銷退單
                    sqlText = "Select Top 1 A.OS_NO,A.CUS_NO,A.CUR_ID From MF_POS A WITH(NOLOCK)  Left Join Cust B on A.Cus_no = b.Cus_no Where (OS_ID='SO')";
                    if (!string.IsNullOrEmpty(curid))
                    {
                        if (curid == "000000")
                            sqlText += " And (IsNull(A.CUR_ID,'')='') ";
                        else
                            sqlText += " And (IsNull(A.CUR_ID,'')='" + curid + "') ";
                    }
                    sqlText += " ORDER BY A.OS_DD DESC";
                    break;

                // FH has no WHERE clause and never uses curid. Its CUS_NO comes from the joined
                // TF_FHJH1 row (alias C), so a header with no line row yields a null CUS_NO, which
                // ToString turns into an empty string.
                case "FH":
                    sqlText = "Select Top 1 A.FH_NO,C.CUS_NO From TF_FHJH A WITH(NOLOCK) LEFT join TF_FHJH1 C ON C.FH_NO=A.FH_NO Left Join Cust B on A.Cus_no = b.Cus_no ORDER BY A.FH_DD DESC";
                    break;

                case "SQ": //訂單
                    // "Where 1=1" lets the optional currency condition always start with And. SQ
                    // has no id filter, so every MF_SQ row is a candidate.
                    sqlText = "Select Top 1 A.SQ_NO,A.CUS_NO,A.CUR_ID From MF_SQ A WITH(NOLOCK) Left Join Cust B on A.Cus_no = b.Cus_no Where 1=1";

                    if (!string.IsNullOrEmpty(curid))
                    {
                        if (curid == "000000")
                            sqlText += " And (IsNull(A.CUR_ID,'')='') ";
                        else
                            sqlText += " And (IsNull(A.CUR_ID,'')='" + curid + "') ";
                    }

                    sqlText += " ORDER BY A.SQ_DD DESC";
                    break;
                case "QS": //報價單(訂單)
                    // Here the customer comes from CUS_NO1, aliased to CUS_NO so the single column
                    // read at the end still finds it. No QT_ID filter is applied, unlike the QB
                    // case.
                    sqlText = "Select Top 1 A.QT_NO,A.CUS_NO1 AS CUS_NO,A.CUR_ID From MF_QTS A WITH(NOLOCK) Left Join Cust B on A.Cus_no1 = b.Cus_no Where 1=1";

                    if (!string.IsNullOrEmpty(curid))
                    {
                        if (curid == "000000")
                            sqlText += " And (IsNull(A.CUR_ID,'')='') ";
                        else
                            sqlText += " And (IsNull(A.CUR_ID,'')='" + curid + "') ";
                    }

                    sqlText += " ORDER BY A.QT_DD DESC";
                    break;
                // PO1 reads MF_POS with no OS_ID filter, so rows of every OS_ID compete by OS_DD.
                case "PO1": //進貨單(採購單)
                    sqlText = "Select Top 1 A.OS_NO,A.CUS_NO AS CUS_NO,A.CUR_ID From MF_POS A WITH(NOLOCK) Left Join Cust B on A.Cus_no = b.Cus_no Where 1=1";

                    if (!string.IsNullOrEmpty(curid))
                    {
                        if (curid == "000000")
                            sqlText += " And (IsNull(A.CUR_ID,'')='') ";
                        else
                            sqlText += " And (IsNull(A.CUR_ID,'')='" + curid + "') ";
                    }

                    sqlText += " ORDER BY A.OS_DD DESC";
                    break;
                // Both labels share one query limited to OS_ID='PO'; for the same curid it selects
                // the same row as the PO3 case.
                case "PO_CHK_PC"://委外進貨檢驗:下拉式廠商為採購單號
                case "PO2_CHK_PC"://委外進貨檢驗:下拉式廠商為採購單號
                    sqlText = "Select Top 1 A.OS_NO,A.CUS_NO,A.CUR_ID From MF_POS A  Left Join Cust B on A.Cus_no = b.Cus_no Where OS_ID='PO' and 1=1 ";

                    if (!string.IsNullOrEmpty(curid))
                    {
                        if (curid == "000000")
                            sqlText += " And (IsNull(A.CUR_ID,'')='') ";
                        else
                            sqlText += " And (IsNull(A.CUR_ID,'')='" + curid + "') ";
                    }

                    sqlText += " ORDER BY A.OS_DD DESC";
                    break;
                case "BN":
                    // BN uses the same MF_BLN table as LN but filters BL_ID='BN'.
                    sqlText = "Select Top 1 A.BL_NO,A.CUS_NO,A.CUR_ID From MF_BLN A  Left Join Cust B on A.Cus_no = b.Cus_no Where (BL_ID='BN') and 1=1 ";

                    if (!string.IsNullOrEmpty(curid))
                    {
                        if (curid == "000000")
                            sqlText += " And (IsNull(A.CUR_ID,'')='') ";
                        else
                            sqlText += " And (IsNull(A.CUR_ID,'')='" + curid + "') ";
                    }

                    sqlText += " ORDER BY A.BL_DD DESC";
                    break;

                case "ZG":
                    sqlText = "Select Top 1 A.ZG_NO,A.CUS_NO,A.CUR_ID From MF_ZG A  Left Join Cust B on A.Cus_no = b.Cus_no Where (ZG_ID='ZG') AND 1=1 ";

                    if (!string.IsNullOrEmpty(curid))
                    {
                        if (curid == "000000")
                            sqlText += " And (IsNull(A.CUR_ID,'')='') ";
                        else
                            sqlText += " And (IsNull(A.CUR_ID,'')='" + curid + "') ";
                    }

                    sqlText += " ORDER BY A.ZG_DD DESC";
                    break;

                // PB2 and PB build the same filter on MF_PSS with PS_ID='PB'. btnClear_Click also
                // treats PB2 as a fixed-customer bill type.
                case "PB2":
                    sqlText = "Select Top 1 A.PS_NO,A.CUS_NO,A.CUR_ID From MF_PSS A  Left Join Cust B on A.Cus_no = b.Cus_no Where (PS_ID='PB') AND 1=1 ";

                    if (!string.IsNullOrEmpty(curid))
                    {
                        if (curid == "000000")
                            sqlText += " And (IsNull(A.CUR_ID,'')='') ";
                        else
                            sqlText += " And (IsNull(A.CUR_ID,'')='" + curid + "') ";
                    }

                    sqlText += " ORDER BY A.PS_DD DESC";
                    break;
                case "SO2":
                    sqlText = "Select Top 1 A.OS_NO,A.CUS_NO,A.CUR_ID From MF_POS A with(nolock) Left Join Cust B with(nolock)  on A.Cus_no = b.Cus_no Where (OS_ID='SO') AND 1=1 ";

                    if (!string.IsNullOrEmpty(curid))
                    {
                        if (curid == "000000")
                            sqlText += " And (IsNull(A.CUR_ID,'')='') ";
                        else
                            sqlText += " And (IsNull(A.CUR_ID,'')='" + curid + "') ";
                    }

                    sqlText += " ORDER BY A.OS_DD DESC";
                    break;
                case "OM2":
                    sqlText = "Select Top 1 A.OM_NO,A.CUS_NO,A.CUR_ID From MF_FMOD A with(nolock) Left Join Cust B with(nolock) on A.Cus_no = b.Cus_no Where (OM_ID='OM') AND 1=1 ";

                    if (!string.IsNullOrEmpty(curid))
                    {
                        if (curid == "000000")
                            sqlText += " And (IsNull(A.CUR_ID,'')='') ";
                        else
                            sqlText += " And (IsNull(A.CUR_ID,'')='" + curid + "') ";
                    }

                    sqlText += " ORDER BY A.OM_DD DESC";
                    break;
                // MAFX, MONEA and OP return a literal empty CUR_ID and never append the currency
                // condition, so curid has no effect for them.
                case "MAFX":
                    sqlText = "Select Top 1 A.MA_NO,A.CUS_NO,'' as CUR_ID From MF_MA A with(nolock) Left Join Cust B with(nolock) on A.Cus_no = b.Cus_no Where (MA_ID='MA') and 1=1";
                    sqlText += " ORDER BY A.MA_DD DESC";
                    break;
                case "MONEA":
                    sqlText = "Select Top 1 A.ME_NO,A.CUS_NO,'' as CUR_ID From MF_ME A with(nolock) Left Join Cust B with(nolock) on A.Cus_no = b.Cus_no Where (ME_ID='EA') and 1=1  ";
                    sqlText += " ORDER BY A.ME_DD DESC";
                    break;
                case "PO3":
                    sqlText = "Select Top 1 A.OS_NO,A.CUS_NO,A.CUR_ID From MF_POS A with(nolock) Left Join Cust B with(nolock) on A.Cus_no = b.Cus_no Where (OS_ID='PO') and 1=1 ";

                    if (!string.IsNullOrEmpty(curid))
                    {
                        if (curid == "000000")
                            sqlText += " And (IsNull(A.CUR_ID,'')='') ";
                        else
                            sqlText += " And (IsNull(A.CUR_ID,'')='" + curid + "') ";
                    }

                    sqlText += " ORDER BY A.OS_DD DESC";
                    break;
                // QC and QC1 select a literal empty CUS_NO with no customer join. Whenever a row
                // exists the method returns an empty string, the same value it returns when no row
                // is found.
                case "QC1":
                case "QC":
                    sqlText = "Select Top 1 A.QT_NO,'' AS CUS_NO,A.CUR_ID From MF_QTS A with(nolock) Where (A.QT_ID='QC') and 1=1";
                    if (!string.IsNullOrEmpty(curid))
                    {
                        if (curid == "000000")
                            sqlText += " And (IsNull(A.CUR_ID,'')='') ";
                        else
                            sqlText += " And (IsNull(A.CUR_ID,'')='" + curid + "') ";
                    }
                    sqlText += " ORDER BY A.QT_DD DESC";
                    break;
                case "SO1":
                    sqlText = "Select Top 1 A.OS_NO,A.CUS_NO,A.CUR_ID From MF_POS A with(nolock) Left Join Cust B with(nolock) on A.Cus_no = b.Cus_no Where (OS_ID='SO') and 1=1 ";

                    if (!string.IsNullOrEmpty(curid))
                    {
                        if (curid == "000000")
                            sqlText += " And (IsNull(A.CUR_ID,'')='') ";
                        else
                            sqlText += " And (IsNull(A.CUR_ID,'')='" + curid + "') ";
                    }

                    sqlText += " ORDER BY A.OS_DD DESC";
                    break;
                // SA3 and SA7 share one query on MF_PSS with PS_ID='SA'.
                case "SA3":
                case "SA7":
                    sqlText = "Select Top 1 A.PS_NO,A.CUS_NO,A.CUR_ID From MF_PSS A with(nolock) Left Join Cust B with(nolock) on A.Cus_no = b.Cus_no Where (PS_ID='SA') and 1=1 ";

                    if (!string.IsNullOrEmpty(curid))
                    {
                        if (curid == "000000")
                            sqlText += " And (IsNull(A.CUR_ID,'')='') ";
                        else
                            sqlText += " And (IsNull(A.CUR_ID,'')='" + curid + "') ";
                    }

                    sqlText += " ORDER BY A.PS_DD DESC";
                    break;
                case "PB":
                    sqlText = "Select Top 1 A.PS_NO,A.CUS_NO,A.CUR_ID From MF_PSS A with(nolock) Left Join Cust B with(nolock) on A.Cus_no = b.Cus_no Where (PS_ID='PB') and 1=1 ";

                    if (!string.IsNullOrEmpty(curid))
                    {
                        if (curid == "000000")
                            sqlText += " And (IsNull(A.CUR_ID,'')='') ";
                        else
                            sqlText += " And (IsNull(A.CUR_ID,'')='" + curid + "') ";
                    }

                    sqlText += " ORDER BY A.PS_DD DESC";
                    break;
                case "YX":
                    sqlText = "Select Top 1 A.YH_NO,A.CUS_NO,A.CUR_ID From MF_DYH A with(nolock) Left Join Cust B with(nolock) on A.Cus_no = b.Cus_no Where (YH_ID='YX') and 1=1 ";

                    if (!string.IsNullOrEmpty(curid))
                    {
                        if (curid == "000000")
                            sqlText += " And (IsNull(A.CUR_ID,'')='') ";
                        else
                            sqlText += " And (IsNull(A.CUR_ID,'')='" + curid + "') ";
                    }

                    sqlText += " ORDER BY A.YH_DD DESC";
                    break;

                case "OP": // 工令的採購領料檢驗單,採購領料檢驗單廠商為申請人員
                    sqlText = "Select Top 1 A.OR_NO,A.CUS_NO,'' CUR_ID From MF_PJSQ A with(nolock) Left Join Cust B with(nolock) on A.Cus_no = b.Cus_no Where (OR_ID='OP') and 1=1 ";
                    sqlText += " ORDER BY A.OR_DD DESC";
                    break;
                case "SQ2": //訂單
                    sqlText = "Select Top 1 A.SQ_NO,A.CUS_NO,A.CUR_ID From MF_SQ A with(nolock) Left Join Cust B with(nolock) on A.Cus_no = b.Cus_no Where 1=1 ";

                    if (!string.IsNullOrEmpty(curid))
                    {
                        if (curid == "000000")
                            sqlText += " And (IsNull(A.CUR_ID,'')='') ";
                        else
                            sqlText += " And (IsNull(A.CUR_ID,'')='" + curid + "') ";
                    }

                    sqlText += " ORDER BY A.SQ_DD DESC";
                    break;

                // QB takes the customer from CUS_NO1 like QS, but also requires QT_ID='QB'.
                case "QB":
                    sqlText = "Select Top 1 A.QT_NO,A.CUS_NO1 CUS_NO,A.CUR_ID From MF_QTS A with(nolock) Left Join Cust B with(nolock) on A.CUS_NO1 = B.CUS_NO Where QT_ID='QB' and 1=1 ";

                    if (!string.IsNullOrEmpty(curid))
                    {
                        if (curid == "000000")
                            sqlText += " And (IsNull(A.CUR_ID,'')='') ";
                        else
                            sqlText += " And (IsNull(A.CUR_ID,'')='" + curid + "') ";
                    }

                    sqlText += " ORDER BY A.QT_DD DESC";
                    break;

                case "PC":
                    sqlText = "Select Top 1 A.PS_NO,A.CUS_NO,A.CUR_ID From MF_PSS A with(nolock) Left Join Cust B with(nolock) on A.Cus_no = b.Cus_no Where (PS_ID='PC') and 1=1 ";

                    if (!string.IsNullOrEmpty(curid))
                    {
                        if (curid == "000000")
                            sqlText += " And (IsNull(A.CUR_ID,'')='') ";
                        else
                            sqlText += " And (IsNull(A.CUR_ID,'')='" + curid + "') ";
                    }

                    sqlText += " ORDER BY A.PS_DD DESC";
                    break;

                case "PD":
                    sqlText = "Select Top 1 A.PS_NO,A.CUS_NO,A.CUR_ID From MF_PSS A with(nolock) Left Join Cust B with(nolock) on A.Cus_no = b.Cus_no Where (PS_ID='PD') and 1=1 ";
                    if (!string.IsNullOrEmpty(curid))
                    {
                        if (curid == "000000")
                            sqlText += " And (IsNull(A.CUR_ID,'')='') ";
                        else
                            sqlText += " And (IsNull(A.CUR_ID,'')='" + curid + "') ";
                    }

                    sqlText += " ORDER BY A.PS_DD DESC";
                    break;

                // CK4 repeats the CK filter on MF_CK with CK_ID='CK', adding a NOLOCK hint on the
                // customer join.
                case "CK4":
                    sqlText = "Select Top 1 A.CK_NO,A.CUS_NO,A.CUR_ID From MF_CK A with(nolock) Left Join Cust B with(nolock) on A.Cus_no = b.Cus_no Where (CK_ID='CK') and 1=1 ";
                    if (!string.IsNullOrEmpty(curid))
                    {
                        if (curid == "000000")
                            sqlText += " And (IsNull(A.CUR_ID,'')='') ";
                        else
                            sqlText += " And (IsNull(A.CUR_ID,'')='" + curid + "') ";
                    }

                    sqlText += " ORDER BY A.CK_DD DESC";
                    break;
            }
            // This return is reached for any bilid outside the cases above, before any service
            // call.
            if (sqlText.Trim().Length == 0)
                return "";

            // The whole statement travels to Query_Service.rem under the single key SQLSTRING.
            Dictionary<string, object> htCondition = new Dictionary<string, object>();
            htCondition.Add("SQLSTRING", sqlText);
            PriratecDataSet ds = CDataSetDataManager.GetDataSet("Query_Service.rem", htCondition);
            // Only the first row of the first table is read, and TOP 1 allows at most one. A null
            // data set and an empty table both give an empty string, so a caller cannot tell "no
            // row" from "row with blank customer".
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                return ds.Tables[0].Rows[0]["CUS_NO"].ToString();
            }
            return "";
        }

        #region [private Methods]
        /// <summary>
        /// Clears every query field, then re-applies default dates and, in select-import mode, the
        /// customer and currency state.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            txtCusNoB.Text = txtCusNoE.Text = string.Empty;
            txt_rem.Text = string.Empty;
            txtBillDDB.Text = txtBillDDE.Text = string.Empty;
            txtEstDDB.Text = txtEstDDE.Text = string.Empty;
            txtPrdNoB.Text = txtPrdNoE.Text = string.Empty;
            txtBilNoB.Text = txtBilNoE.Text = string.Empty;
            txtPrdMarkB.Text = txtPrdMarkE.Text = string.Empty;
            txtCusSo.Text = string.Empty;
            txtPrdName.Text = string.Empty;
            txtPoSoNoB.Text = txtPoSoNoE.Text = string.Empty;
            txtWhQuery.Text = string.Empty;
            txtBillType.Text = string.Empty;
            txtSupPrdB.Text = txtSupPrdE.Text = string.Empty;
            txtCasnNoB.Text = txtCasnNoE.Text = string.Empty;
            txtMark1.Text = txtMark2.Text = string.Empty;
            txtSendWhB.Text = txtSendWhE.Text = string.Empty;
            txtIndxB.Text = txtIndxE.Text = string.Empty;
            chkIdx0.Checked = false;
            // Text, Value and Checked are cleared on both date pickers before the defaults below
            // are set.
            txtBillDDB.Text = string.Empty;
            txtBillDDB.Value = string.Empty;
            txtBillDDB.Checked = false;
            txtBillDDE.Text = string.Empty;
            txtBillDDE.Value = string.Empty;
            txtBillDDE.Checked = false;
            txt_group_dep.Text = "";

            // ContainsKey is checked first, so a missing setting takes the else branch. With
            // "PRE_MONTH" a reset on the 15th starts the window on the 15th of the previous month.
            // Otherwise it starts on the 9th, six days back, giving seven days counting both ends.
            if (CompHelper.Information.SPC_Comp.ContainsKey("OL_QWDATE_RANGE")
                 && CompHelper.Information.SPC_Comp["OL_QWDATE_RANGE"].ToString() == "PRE_MONTH")
            {
                txtBillDDB.Value = DateTime.Today.AddMonths(-1);
            }
            else
            {
                txtBillDDB.Value = DateTime.Today.AddDays(-6);
            }

            // The end bound is always today, whichever start rule applied.
            txtBillDDE.Value = DateTime.Today;

            // Only when _SelImport is "1" are the customer and currency controls reset and the
            // grid's bound table emptied. In the else branch the dates just set are cleared again,
            // so both date bounds end up empty.
            if (_SelImport == "1")
            {
                // The end-customer box and its label are hidden here, leaving a single customer
                // box.
                txtCusNoE.Visible = false;
                cLabel7.Visible = false;

                // For IC and DS the customer box, CusNO and the field names are left unchanged.
                if (_bil_ID != "IC" && _bil_ID != "DS")
                {
                    //IBS-441382-A01 來單情況固定廠商
                    if (Bil_ID == "PO4_CHK"
                        || Bil_ID == "PB2")
                    {
                        // For PO4_CHK and PB2 the customer box is locked and refilled from CusNO,
                        // so the reset keeps the fixed customer.
                        txtCusNoB.Enabled = txtCusNoE.Enabled = false;
                        txtCusNoB.Text = CusNO;
                    }
                    else
                    {
                        // For every other id CusNO is blanked and the customer and currency field
                        // names go back to CUS_NO and CUR_ID.
                        CusNO = string.Empty;
                        txtCusNoB.Text = CusNO;
                        _cusNoFld = "CUS_NO";
                        _curIDFld = "CUR_ID";
                    }
                }
                
                // FH, IC and DS leave the currency list alone. Other ids re-enable it and select
                // its first item when it has any, since setting SelectedIndex 0 on an empty list
                // would throw.
                if (_bil_ID != "FH" && _bil_ID != "IC" && _bil_ID != "DS")
                {
                    lstCurID.Enabled = true;
                    if (lstCurID.Items.Count > 0)
                    {
                        lstCurID.SelectedIndex = 0;
                    }
                }
                
                ((DataSet)cDataGrid1.DataSource).Tables[cDataGrid1.DataMember].Clear();
            }
            else
            {
                txtBillDDB.Value = string.Empty;
                txtBillDDE.Value = string.Empty;
                // The currency list is disabled only when it has items and shows a selected text.
                if (lstCurID.Items.Count > 0 && lstCurID.Text.Length > 0)
                {
                    lstCurID.Enabled = false;
                }
            }
        }

        /// <summary>
        /// 進貨時數量的檢查
        /// </summary>
        private void QTY_ExitCell(object sender, CColumnEventArgs e)
        {
            // The check runs only while NeedExit is true and clears it at once, so a repeated exit
            // event for the same edit does nothing.
            if (!NeedExit)
                return;
            NeedExit = false;
            // The limit is BIL_OLD_QTY of the row at the current binding position for _contentData
            // and _dataMember.
            DataRowView drvTemp = (DataRowView)this.BindingContext[_contentData, _dataMember].Current;
            decimal decTempQty = Convert.ToDecimal(drvTemp["BIL_OLD_QTY"]);
            // A null or empty value, a value above BIL_OLD_QTY, or a negative value is invalid;
            // zero and values up to the old quantity pass. With BIL_OLD_QTY 10, entering 12 or -1
            // flags the QTY column, while 10 or 0 clears it.
            if (e.ExitValue == null || string.IsNullOrEmpty(e.ExitValue.ToString()) || (Convert.ToDecimal(e.ExitValue) > decTempQty) || Convert.ToDecimal(e.ExitValue) < 0)
            {
                // For Bil_ID "V42" an invalid value still clears the error, so that bill type
                // shows no quantity flag.
                if (Bil_ID != "V42")
                {
                    drvTemp.Row.SetColumnError("QTY", ResourceHelper.ResourceManager["INV.HINT.QTYLESSORINVALID"]);
                }
                else
                {
                    drvTemp.Row.SetColumnError("QTY", "");
                }
            }
            else
            {
                drvTemp.Row.SetColumnError("QTY", "");
            }
        }

        /// <summary>
        /// This overload sends the bill id, bill numbers and customer plus the shared settings. Of
        /// the four fetch methods, only it adds CompNo, and only when _BilCompNo is non-empty. It
        /// also sends CHKQC_NO as the string "2" when ChkQC_NO is "2".
        /// </summary>
        private PriratecDataSet GetData(string bil_ID, string[] bil_No, string cusNo)
        {
            Dictionary<string, object> htCondition = new Dictionary<string, object>();
            htCondition["BIL_ID"] = bil_ID;

            htCondition["BIL_NO"] = bil_No;
            htCondition["CUS_NO"] = cusNo;
            htCondition["CUSTOM"] = CustomData;    // for CommonCheckPartShortage引數

            // m_QtyPSID is sent as the text flag "T" or "F", not as a bool.
            htCondition["IS_TL"] = m_QtyPSID ? "T" : "F";    // ##R20040428-003-DT124 轉加工類旗標
            htCondition["PGM"] = PGM;

            // for NameSpace
            if (!string.IsNullOrEmpty(_BilCompNo))
            {
                htCondition["CompNo"] = _BilCompNo;
            }

            // Both flags are passed through as they stand in the form fields.
            htCondition["IMPORT_ZERO_QTY"] = _isImportZeroQty;
            htCondition["CHK_BIL_QTY"] = _chkBilQty;

            if (ChkQC_NO == "2")
                htCondition["CHKQC_NO"] = "2";
            // IBS-531002-A04
            if (ChkQC_VALID_DD == "T")
                htCondition["CHKQC_VALID_DD"] = "T";
            
            PriratecDataSet sd = CDataSetDataManager.GetDataSet("BilList.rem", htCondition);
            // The data set is given the system decimal-digit count before it is returned; every
            // fetch method here does the same.
            sd.DecimalDigits = CompHelper.Information.DecimalDigitsInfo.System;
            return sd;
        }

        /// <summary>
        /// Same keys as the first overload plus SAL_NO, but without CompNo, CHKQC_NO and
        /// CHKQC_VALID_DD, so those checks are never requested through this path.
        /// </summary>
        private PriratecDataSet GetData(string bil_ID, string[] bil_No, string cusNo, string SAL_NO)
        {
            Dictionary<string, object> htCondition = new Dictionary<string, object>();
            htCondition["BIL_ID"] = bil_ID;

            htCondition["BIL_NO"] = bil_No;
            htCondition["CUS_NO"] = cusNo;
            htCondition["CUSTOM"] = CustomData;    // for CommonCheckPartShortage引數

            htCondition["IS_TL"] = m_QtyPSID ? "T" : "F";    // ##R20040428-003-DT124 轉加工類旗標
            htCondition["PGM"] = PGM;
            htCondition["SAL_NO"] = SAL_NO;

            htCondition["IMPORT_ZERO_QTY"] = _isImportZeroQty;
            htCondition["CHK_BIL_QTY"] = _chkBilQty;

            PriratecDataSet sd = CDataSetDataManager.GetDataSet("BilList.rem", htCondition);
            sd.DecimalDigits = CompHelper.Information.DecimalDigitsInfo.System;
            return sd;
        }

        /// <summary>
        /// 取得單身匯入資料
        /// </summary>
        private PriratecDataSet GetData(string bil_ID, string[] bil_No, string cusNo, string SAL_NO, bool isfirst, Dictionary<string, object> _htSel)
        {
            // This overload adds FIRST_WHERE, SELIMPORT and SourceID, and adds SQLWhereByBil only
            // when it holds non-blank text. HTSEL is added only when the caller passes a selection
            // dictionary.
            Dictionary<string, object> htCondition = new Dictionary<string, object>();
            htCondition["BIL_ID"] = bil_ID;
            htCondition["BIL_NO"] = bil_No;
            htCondition["CUS_NO"] = cusNo;
            htCondition["CUSTOM"] = CustomData;    // for CommonCheckPartShortage引數

            htCondition["IS_TL"] = m_QtyPSID ? "T" : "F";    // ##R20040428-003-DT124 轉加工類旗標
            htCondition["PGM"] = PGM;
            htCondition["SAL_NO"] = SAL_NO;

            htCondition["IMPORT_ZERO_QTY"] = _isImportZeroQty;
            htCondition["CHK_BIL_QTY"] = _chkBilQty;

            htCondition["FIRST_WHERE"] = isfirst;
            htCondition["SELIMPORT"] = _SelImport;
            htCondition["SourceID"] = SourceID; // IBS240254 增加傳遞已加入單身SourceID聯集用
            // IBS525836 增加由Main指定的sql條件式
            if (SQLWhereByBil != null && SQLWhereByBil.Trim().Length > 0)
                htCondition["SQLWhereByBil"] = SQLWhereByBil;
            // When ChkQC_NO is "2", the caller's _htSel dictionary is itself changed to carry
            // CHKQC_NO as the string "2". The top-level key gets the integer 2, not the string the
            // first overload sends.
            if (ChkQC_NO == "2")
            {
                if (_htSel != null)
                    _htSel["CHKQC_NO"] = "2";
                htCondition["CHKQC_NO"] = 2;
            }
            
            // IBS-531002-A04
            if (ChkQC_VALID_DD == "T")
                htCondition["CHKQC_VALID_DD"] = "T";

            // IBS150442
            if (_htSel != null)
            {
                // _htSel is passed as the same dictionary object, so the CHKQC_NO entry written
                // above goes with it, and the caller still sees that entry after the call.
                htCondition["HTSEL"] = _htSel;
            }

            PriratecDataSet sd = CDataSetDataManager.GetDataSet("BilList.rem", htCondition);
            sd.DecimalDigits = CompHelper.Information.DecimalDigitsInfo.System;
            return sd;
        }

        // 專案：資料對應之單身匯入過濾
        private PriratecDataSet GetDataOthtable(string bil_ID, string[] bil_No, string cusNo, string SAL_NO, bool isfirst, bool getother)
        {
            // Differs from the previous overload by the GETOTHTABLE flag, and sends no
            // SQLWhereByBil, HTSEL, CHKQC_NO or CHKQC_VALID_DD keys.
            Dictionary<string, object> htCondition = new Dictionary<string, object>();
            htCondition["BIL_ID"] = bil_ID;
            htCondition["BIL_NO"] = bil_No;
            htCondition["CUS_NO"] = cusNo;
            htCondition["CUSTOM"] = CustomData;    // for CommonCheckPartShortage引數

            htCondition["IS_TL"] = m_QtyPSID ? "T" : "F";    // ##R20040428-003-DT124 轉加工類旗標
            htCondition["PGM"] = PGM;
            htCondition["SAL_NO"] = SAL_NO;

            htCondition["IMPORT_ZERO_QTY"] = _isImportZeroQty;
            htCondition["CHK_BIL_QTY"] = _chkBilQty;

            htCondition["FIRST_WHERE"] = isfirst;
            htCondition["SELIMPORT"] = _SelImport;
            htCondition["GETOTHTABLE"] = getother;
            htCondition["SourceID"] = SourceID; // IBS240254 增加傳遞已加入單身SourceID聯集用

            PriratecDataSet sd = CDataSetDataManager.GetDataSet("BilList.rem", htCondition);
            sd.DecimalDigits = CompHelper.Information.DecimalDigitsInfo.System;
            return sd;
        }
        #endregion

        private void cDataGrid1_LoadCustomFields(object sender, EventArgs e)
        {
            // The sender must be a CDataGrid, or the cast throws InvalidCastException.
            // PMarkHelper.CreateFieldsForGrid then adds its fields to that grid.
            CDataGrid cDataGrid = (CDataGrid)sender;
            PMarkHelper.CreateFieldsForGrid(cDataGrid);
        }
    }
}
