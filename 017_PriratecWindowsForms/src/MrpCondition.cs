/*
 * Builds SQL condition text for MRP query screens and copies a begin-range text box into an empty
 * end box. The date and check-flag builders return fragments that can start with AND, so callers
 * append them to an existing WHERE clause. The department builder returns a standalone predicate
 * and the MF_BG builder a full SELECT. No state is shared: each method reads only its arguments
 * and, in two cases, company settings from CompHelper.
 */
using System;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    public class MrpCondition
    {   
        /// <summary>
        /// 複製起始的輸入框的內容
        /// </summary>
        public static void CopyBeginTextData(CTextBox B_Edit,CTextBox E_Edit )
        {
            // Fills the end box only when the begin box has text and the end box is empty, so an
            // end value the user typed is never overwritten.
            if(B_Edit.Text.Length >0 && E_Edit.Text.Length==0)
                E_Edit.Text=B_Edit.Text;
        }

        /// <summary>
        /// Same rule for the four-button text box control.
        /// </summary>
        public static void CopyBeginTextData(CTextBox4Button B_Edit, CTextBox4Button E_Edit)
        {
            if (B_Edit.Text.Length > 0 && E_Edit.Text.Length == 0)
                E_Edit.Text = B_Edit.Text;
        }

        /// <summary>
        /// 產生日期條件
        /// </summary>
        public static string GenDateSearChStr(string B_DD, string E_DD,string FieldName, bool WithAnd)
        {
            return MakeDateDiff(B_DD,E_DD,FieldName,WithAnd);
        }

        /// <summary>
        /// Example: B_DD "x", E_DD "y" and WithAnd true give " AND  ISNULL(f,...) &gt;= 'x'  AND
        /// ISNULL(f,...) &lt;= 'y' ". WithAnd only decides the leading AND, while the two bounds
        /// are always joined by AND; both values empty give an empty string.
        /// </summary>
        public static string MakeDateDiff(string B_DD, string E_DD, string fldName, bool WithAnd)
        {
            string sRS = string.Empty;
            if (!string.IsNullOrEmpty(B_DD))
            {
                if (WithAnd)
                {
                    sRS += " AND ";
                }
                // A null field is replaced by the latest SQL Server datetime, so rows with no date
                // pass the lower bound. Single quotes in the value are doubled; the field name
                // goes in as written.
                sRS += string.Format(" ISNULL({0},CAST( '9999-12-31' AS DATETIME)) >= '{1}' ", fldName, B_DD.Replace("'", "''"));
            }
            if (!string.IsNullOrEmpty(E_DD))
            {
                if (!string.IsNullOrEmpty(sRS))
                {
                    // Here a null is replaced by the earliest SQL Server datetime, so rows with no
                    // date pass the upper bound too; taken together, a null date passes any range.
                    sRS += string.Format(" AND ISNULL({0},CAST( '1753-01-01' AS DATETIME)) <= '{1}' ", fldName, E_DD.Replace("'", "''"));
                }
                else
                {
                    if (WithAnd)
                    {
                        sRS += " AND ";
                    }
                    sRS += string.Format(" ISNULL({0},CAST( '1753-01-01' AS DATETIME)) <= '{1}' ", fldName, E_DD.Replace("'", "''"));
                }
            }
            return sRS;
        }

        /// <summary>
        /// Returns " 1=1 " when the company DEP setting equals the fixed marker string. Otherwise
        /// it limits sFldName to DEP itself plus each DEP_DW listed under it in DEPT_CHK with
        /// DEP_UP equal to DEP.
        /// </summary>
        public static string GetDepSql(string sFldName)
        {
            string sRS = " 1=1 ";
            string sDep = Priratec.Global.CompHelper.Information.CompanyInfo.DEP;
            if (sDep.Equals("########"))
                return sRS;
            else
            {
                sRS = string.Format(@" {0} IN (
                            SELECT DEP_DW AS DEP FROM DEPT_CHK WHERE DEP_UP='{1}'
                            UNION 
                            SELECT '{1}' AS DEP
                             )", sFldName, sDep);
            }
            return sRS;
        }

        /// <summary>
        /// Returns a SELECT of BG_NO values of type sBG_ID that have a line in TF_BG or TF_BG1
        /// whose OS_NO matches sBilNo and whose CHK_MAN is null or empty; UNION ALL keeps
        /// duplicates from the two tables. sBilNo is placed without quotes, so the caller passes a
        /// column expression or an already quoted literal.
        /// </summary>
        public static string GetMF_BGSql(string sBG_ID,string sBilNo)
        {
            string sBgId = (sBG_ID ?? string.Empty).Replace("'", "''");
            string sRS=" Select BG.BG_NO From MF_BG BG,TF_BG  BGB Where (BG.BG_ID='" + sBgId + "') And (BG.BG_ID=BGB.BG_ID And BG.BG_NO=BGB.BG_NO) And (BGB.OS_NO=" + sBilNo + ") And (IsNull(BG.CHK_MAN,'')='')   Union All " + System.Environment.NewLine +
                "  Select BG.BG_NO From MF_BG BG,TF_BG1 BGB Where (BG.BG_ID='" + sBgId + "') And (BG.BG_ID=BGB.BG_ID And BG.BG_NO=BGB.BG_NO) And (BGB.OS_NO=" + sBilNo + ") And (IsNull(BG.CHK_MAN,'')='') ";
            
            return sRS;
        }
        
        /// <summary>
        /// Builds an extra AND filter for bill type sBIL_ID and source type sOS_ID; HPrefix and
        /// BPrefix are the SQL aliases of the header and body tables, and an empty result means no
        /// filter.
        /// </summary>
        public static string GetCHK_PC_TWSqlStr(string sBIL_ID, string sOS_ID, string HPrefix, string BPrefix)
        {
            string sRS = string.Empty;
            string sFld1 = string.Empty;
            string sFld2 = string.Empty;
            string sCHK_BIL = string.Empty;
            string sCHK_BIL_Value = string.Empty;

            // The customer side is always the header's CUS_NO.
            sFld1 = HPrefix + ".CUS_NO";
            // For these four bill/source pairs the product compared is the body's MRP_NO; all
            // others use PRD_NO.
            if ((sBIL_ID == "TB" && sOS_ID == "TW") || ((sBIL_ID == "T7" && sOS_ID == "TW") || (sBIL_ID == "MM" && sOS_ID == "MO") || (sBIL_ID == "T6" && sOS_ID == "MO")))
            {
                //託工 只檢查小包
                sFld2 = BPrefix + ".MRP_NO";
            }
            else
            {
                sFld2 = BPrefix + ".PRD_NO";
            }


            // PC, ZG and TI read the company CHK_PC setting, and TB and T7 read CHK_TW; a bill
            // type in neither this group nor the list below returns no filter at once.
            if (sBIL_ID == "PC" || sBIL_ID == "ZG" || sBIL_ID == "TI")
            {
                sCHK_BIL = "CHK_PC";

                sCHK_BIL_Value = Priratec.Global.CompHelper.Information.CompanyInfo.CHK_PC;

            }
            else if (sBIL_ID == "TB" || sBIL_ID == "T7")
            {
                sCHK_BIL = "CHK_TW";
                sCHK_BIL_Value = Priratec.Global.CompHelper.Information.CompanyInfo.CHK_TW;
            }
            else if (!(sBIL_ID == "SA" || sBIL_ID == "T2" || sBIL_ID == "SB" || sBIL_ID == "T4" 
                || sBIL_ID == "MM" || sBIL_ID == "T6" || sBIL_ID == "ML"
                || sBIL_ID == "M4" || sBIL_ID == "T9" || sBIL_ID == "M2" || sBIL_ID == "M5" || sBIL_ID == "T8"))
		        return sRS;

            // Without a company default value no filter is produced, so every branch below also
            // depends on a non-empty setting.
            if (sCHK_BIL_Value == "")
            {
                    return sRS;
            }


            // The effective flag for a row is the customer's PRDT_CUS value, else the product's
            // PRDT value, else the company default; when no PRDT_CUS row matches, the product
            // value or default is used. This branch keeps flags 1 and 2 and the next keeps 1, 3
            // and 4. The two after it skip the customer lookup and test only the product value or
            // default against 1 and 2, or 1 and 3. E.g. PC from PO, with no customer row, an empty
            // product flag and default "1", keeps the row.
            if (((sBIL_ID == "PC" || sBIL_ID == "ZG") && (sOS_ID == "PO" || sOS_ID == "PB")) || ((sBIL_ID == "TB" && sOS_ID == "TW") || ((sBIL_ID == "SA" && (sOS_ID == "CK" || sOS_ID == "SO")) || (sBIL_ID == "SB" && (sOS_ID == "SA" || sOS_ID == "YX")))))
            { 
                //1:大貨
                //2:大貨(辨)
                sRS = " And (IsNull((Select Top 1 (Case When IsNull(PC." + sCHK_BIL + ",'')<>'' " +
                            "Then PC." + sCHK_BIL + " When IsNull(PT." + sCHK_BIL + ",'')<>'' " +
                            "Then PT." + sCHK_BIL + " Else '" + sCHK_BIL_Value + "' End) " +
                             "From PRDT PT,PRDT_CUS PC " + System.Environment.NewLine +
                             "              Where " +  sFld2 + "=PT.PRD_NO And " + sFld2 + "=PC.PRD_NO And " +  sFld1 + "=PC.CUS_NO)," +
                            "(Select Top 1 (Case When IsNull(PT1."+sCHK_BIL+",'')<>'' " +
                            "Then PT1."+sCHK_BIL+" Else '"+ sCHK_BIL_Value + "' End) " +
                            "From PRDT PT1 Where PT1.PRD_NO=" +  sFld2 + ")) In ('1','2')) ";

            }
            else if ((sBIL_ID == "TI" && sOS_ID == "PO") || ((sBIL_ID == "TI" && sOS_ID == "PB") || ((sBIL_ID == "T7" && sOS_ID == "TW") || ((sBIL_ID == "T2" && sOS_ID == "CK") || (sBIL_ID == "T4" && ((sOS_ID == "SA" || sOS_ID == "YX")))))))
            { 
                //1:大貨
                //'3:外發
                //'4:強制外發
                sRS = " And (IsNull((Select Top 1 (Case When IsNull(PC." + sCHK_BIL + ",'')<>'' " +
                            "Then PC." + sCHK_BIL + " When IsNull(PT." + sCHK_BIL + ",'')<>'' " +
                            "Then PT." + sCHK_BIL + " Else '" + sCHK_BIL_Value + "' End) " +
                             "From PRDT PT,PRDT_CUS PC " + System.Environment.NewLine +
                             "              Where " + sFld2 + "=PT.PRD_NO And " + sFld2 + "=PC.PRD_NO And " + sFld1 + "=PC.CUS_NO)," +
                            "(Select Top 1 (Case When IsNull(PT1." + sCHK_BIL + ",'')<>'' " +
                            "Then PT1." + sCHK_BIL + " Else '" + sCHK_BIL_Value + "' End) " +
                            "From PRDT PT1 Where PT1.PRD_NO=" + sFld2 + ")) In ('1','3','4'))";

            }
            else if ((sBIL_ID == "MM" && sOS_ID == "MO") || ((sBIL_ID == "ML" || sBIL_ID == "M4") && (sOS_ID == "MO" || sOS_ID == "TZ" || sOS_ID == "TW")) ||
                ((sBIL_ID == "M2" || sBIL_ID == "M5") && (sOS_ID == "MO" || sOS_ID == "TZ" || sOS_ID == "TW")))
            {
                //1:大貨
                //'2:大貨(辨)
                sRS = " And ((Select Top 1 (Case When IsNull(PT1." + sCHK_BIL + ",'')<>'' " +
                                 "Then PT1." + sCHK_BIL + " Else '" + sCHK_BIL_Value + "' End) "
                                + "From PRDT PT1 Where PT1.PRD_NO=" + sFld2 +
                                ") In ('1','2')) ";


            }
            else if ((sBIL_ID == "T6" && sOS_ID == "MO") || ((sBIL_ID == "T9" && (sOS_ID == "MO" || sOS_ID == "TZ" || sOS_ID == "TW")) ||
                (sBIL_ID == "T8" && (sOS_ID == "MO" || sOS_ID == "TZ" || sOS_ID == "TW"))))
            {
                //1:大貨
                //'3:外發
                sRS = " And ((Select Top 1 (Case When IsNull(PT1." + sCHK_BIL + ",'')<>'' " +
                                 "Then PT1." + sCHK_BIL + " Else '" + sCHK_BIL_Value + "' End) " +
                                 "From PRDT PT1 Where PT1.PRD_NO=" + sFld2 +
                                ") In ('1','3')) ";

            }

            //--加上已轉入生產中心的WO排除在WO建議單之外
            else if (sBIL_ID == "PC" && sOS_ID == "SL")
            {
                // For source type SL the filter instead drops body rows whose MAKE_ID, with null
                // read as empty, is in the listed set; here 2, 3 and 4 are dropped, so 1, blank
                // and any other value stay.
                sRS = " And (Not (IsNull(" + BPrefix + ".MAKE_ID,'') In ('2','3','4')))";
            }
            else if (sBIL_ID == "ZG" && sOS_ID == "SL")
            {
                // ZG drops 1, 2 and 4, keeping 3 and blank.
                sRS = " And (Not (IsNull(" + BPrefix + ".MAKE_ID,'') In ('1','2','4')))";
            }
            else if (sBIL_ID == "TI" && sOS_ID == "SL")
            {
                // TI drops 1 and 3.
                sRS = " And (Not (IsNull(" + BPrefix + ".MAKE_ID,'') In ('1','3')))";
            }
            else if (sBIL_ID == "TB" && sOS_ID == "SL")
            {
                // TB drops 2 and 3.
                sRS = " And (Not (IsNull(" + BPrefix + ".MAKE_ID,'') In ('2','3')))";
            }
            else if (sBIL_ID == "T7" && sOS_ID == "SL")
            {
                // T7 drops only 1; a pair that matches no branch returns an empty string.
                sRS = " And (Not (IsNull(" + BPrefix + ".MAKE_ID,'') In ('1')))";
            }
            return sRS;
        }
    }//end class
}
