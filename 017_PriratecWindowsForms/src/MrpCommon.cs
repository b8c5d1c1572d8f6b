using System;
using System.Collections.Generic;
using System.Data;
using Priratec.Common.CommonVar;
using System.Windows.Forms;
using System.Drawing.Design;
using Priratec.Common.Utility;
using System.Web.UI;
using System.IO.IsolatedStorage;
using Priratec.RemotingManagement.Data;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 提供MRP模块的常用方法。
    /// </summary>
    public partial class MrpComm
    {
        /// <summary>
        /// Copies the Code and Name columns of each source row into TYPE_ID and NAME, then shows
        /// the multi-select dialog. The result is written back only when the dialog returns Yes. If
        /// sender is not a CTextBox4Button, no dialog is shown, but the form is still created and
        /// disposed.
        /// </summary>
        public static void SelectConditionClick(object sender, DataRow[] Source, string Code, string Name)
        {
            CMultiSelectForm myForm = null;
           System.Data.DataTable tmpDataTable = new System.Data.DataTable();

           tmpDataTable.Columns.Add("TYPE_ID", typeof(string));
           tmpDataTable.Columns.Add("NAME", typeof(string));
            foreach (DataRow row in Source)
            {
                // A DBNull cell turns into an empty string here, so a null code still produces a
                // row.
                string strCode = row[Code].ToString();
                string strName = row[Name].ToString();
                DataRow RowName;
                RowName = tmpDataTable.NewRow();
                RowName[0] = strCode;
                RowName[1] = strName;
                tmpDataTable.Rows.Add(RowName);
            }
            tmpDataTable.AcceptChanges();
            if ( myForm == null)
            {
                myForm = new CMultiSelectForm();
                myForm.DataSource = tmpDataTable;
                myForm.SelectField = "TYPE_ID";
                myForm.DisplayFields = new string[] { "TYPE_ID", "NAME" };
                myForm.CreateByTextBox = false;
            }
            CTextBox4Button txt = sender as CTextBox4Button;
            if(txt != null)
            {
                // The box's current text is handed to the dialog before it opens. Any result other
                // than Yes leaves the box unchanged.
                myForm.ReturnValue = txt.Text;

                if (myForm.ShowDialog() == DialogResult.Yes)
                {
                    txt.Text = myForm.ReturnValue;
                }
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is released here
            // explicitly.
            myForm.Dispose();
        }

        /// <summary>
        /// Same flow as SelectConditionClick, but each row comes from a string split at its first
        /// dot: "A01.Steel plate" gives TYPE_ID "A01" and NAME "Steel plate". Every string needs a
        /// dot, because IndexOf returns -1 otherwise and Substring(0, -1) throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static void SelectStrClick(object sender, List<string> StrArr)
        {
            CMultiSelectForm myForm = null;
            System.Data.DataTable tmpDataTable = new System.Data.DataTable();
             

            tmpDataTable.Columns.Add("TYPE_ID", typeof(string));
            tmpDataTable.Columns.Add("NAME", typeof(string));
            foreach (string str in StrArr)
            {
                // Only the first dot splits, so "A.B.C" gives code "A" and name "B.C".
                int index = str.IndexOf(".");
                string tmp1 = str.Substring(0, index);
                string tmp2 = str.Substring(index + 1);

                DataRow RowName;
                RowName = tmpDataTable.NewRow();
                RowName[0] = tmp1;
                RowName[1] = tmp2;
                tmpDataTable.Rows.Add(RowName);
            }
            tmpDataTable.AcceptChanges();
            if (myForm == null)
            {
                myForm = new CMultiSelectForm();
                myForm.DataSource = tmpDataTable;
                myForm.SelectField = "TYPE_ID";
                myForm.DisplayFields = new string[] { "TYPE_ID", "NAME" };
                myForm.CreateByTextBox = false;
            }
            CTextBox4Button txt = sender as CTextBox4Button;
            if(txt != null)
            {
                myForm.ReturnValue = txt.Text;

                if (myForm.ShowDialog() == DialogResult.Yes)
                {
                    txt.Text = myForm.ReturnValue;
                }  
            }            
            myForm.Dispose();
        }

        /// <summary>
        /// Returns a table name: MF_BOM when ExistsBomNo finds BomNo in MF_BOM, and otherwise
        /// MF_BOM_SO, without checking that second table.
        /// </summary>
        public static string GetBomID(string BomNo)
        {
            string BomID;
            if (ExistsBomNo(BomNo, "MF_BOM"))
            {
                BomID = "MF_BOM";
            }
            else
            {
                BomID = "MF_BOM_SO";
            }
            return BomID;
        }

        private static string EscapeSqlValue(string value)
        {
            // Doubles single quotes so the value can sit inside a '...' literal: O'Neil becomes
            // O''Neil. Null stays null. Field names are never passed through this.
            return value == null ? null : value.Replace("'", "''");
        }

        //前從後至條件組合成TSQL的條件。
        public static string FormatBToECondition(string fldName, 
            string strBegin, string strEnd)
        {
            // A blank field name yields no condition at all.
            if (fldName.Trim() == string.Empty)
            {
                return string.Empty;
            }

            //工單代號
            if (fldName.ToUpper().Contains("TASK_ID")) //這個起名很差
            {
                // When the upper-cased field name contains TASK_ID, any non-empty bound that is
                // not an int gives " AND (1=2) ", which matches no rows. For example, a begin
                // value of "12A" filters everything out. Valid bounds are still compared below as
                // quoted strings.
                int result;
                if ((!string.IsNullOrEmpty(strBegin) && !int.TryParse(strBegin, out result)) ||
                    (!string.IsNullOrEmpty(strEnd) && !int.TryParse(strEnd, out result)))
                {
                    return " AND (1=2) ";
                }
            }

            // Both bounds give a closed range, one bound gives a one-sided test, and neither gives
            // an empty string. For example, ("MO_NO", "A1", "A9") yields " AND MO_NO >= 'A1' AND
            // MO_NO <= 'A9'".
            if (!string.IsNullOrEmpty(strBegin))
            {
                if (!string.IsNullOrEmpty(strEnd))
                {
                    return " AND " + fldName + " >= '" + EscapeSqlValue(strBegin) + "'" +
                    " AND " + fldName + " <= '" + EscapeSqlValue(strEnd) + "'";
                }
                else
                {
                    return " AND " + fldName + " >= '" + EscapeSqlValue(strBegin) + "'";
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(strEnd))
                {
                    // With only an upper bound, NULL values also pass. A lower bound alone
                    // excludes NULLs, because NULL >= x is never true in SQL.
                    return " AND ( " + fldName + " <= '" + EscapeSqlValue(strEnd) + "' OR " + fldName + " IS NULL )";
                }
            }

            return string.Empty;
        }

        public static string FormatBToECondition(string fldName,
            CTextBox4Button controlB, CTextBox4Button controlE)
        {
            // Uses the two boxes' Text as the begin and end values; both controls must be
            // non-null.
            return FormatBToECondition(fldName, controlB.Text, controlE.Text);
        }

        public static string FormatLikeCondition(string fldName, string fldValue)
        {
            if (string.IsNullOrEmpty(fldValue))
            {
                return string.Empty;
            }
            // For example, ("NAME", "ab") gives " AND NAME LIKE N'%ab%'". The N prefix makes the
            // literal Unicode. Any % or _ inside the value still works as a wildcard.
            return string.Format( " AND {0} LIKE N'%{1}%'", fldName, EscapeSqlValue(fldValue) );
        }

        public static string FormatEqualCondition(string fldName, string fldValue)
        {
            if (string.IsNullOrEmpty(fldValue))
            {
                return string.Empty;
            }
            // Unlike the LIKE form, this literal has no N prefix.
            return string.Format(" AND {0} = '{1}'", fldName, EscapeSqlValue(fldValue));
        }

        /// <summary>
        /// A ';' list becomes an IN test: ("DEP", "D1;D2") gives " AND ISNULL(DEP,'') IN
        /// ('D1','D2')". Because ISNULL maps NULL to '', an empty entry such as in "D1;" also
        /// matches NULL rows. The case-sensitive token "IsNull" is deleted from the text, so a
        /// value of "IsNull" selects NULL or empty rows.
        /// </summary>
        public static string FormatInCondition(string fldName, string formatText)
        {
            string result = string.Empty;
            if (string.IsNullOrEmpty(formatText))
            {
                return string.Empty;
            }
            if (formatText.Contains(";"))
            {
                // Escaping runs before ';' is replaced, so the quotes added by the replacement are
                // not doubled.
                result = string.Format(" AND ISNULL({0},'') IN ('{1}')",
                    fldName, EscapeSqlValue(formatText).Replace(";", "','").Replace("IsNull", "").ToString());
            }
            else
            {
                return string.Format(" AND ISNULL({0},'') = '{1}'",
                    fldName, EscapeSqlValue(formatText).Replace("IsNull", "").ToString());
            }
            return result;
        }

        /// <summary>
        /// 得到类似于IN(a,b,c) 这样的条件语句。
        /// </summary>
        /// <param name="fldName">搜索的字段名。</param>
        /// <param name="strDep">要搜索的条件。</param>
        /// <returns>IN(a,b,c) 这样的搜索语句。</returns>
        public static string GetSearchStrForDep(string fldName, string strDep)
        {
            // Builds the same IN or = test as FormatInCondition, but without the leading " AND ".
            string result = string.Empty;
            if (string.IsNullOrEmpty(strDep))
            {
                return string.Empty;
            }

            if (strDep.Contains(";"))
            {
                result = string.Format(" ISNULL({0},'') IN ('{1}')",
                    fldName, EscapeSqlValue(strDep).Replace(";", "','").Replace("IsNull", "").ToString());
            }
            else
            {
                return string.Format(" ISNULL({0},'') = '{1}'",
                    fldName, EscapeSqlValue(strDep).Replace("IsNull", "").ToString());
            }
            return result;

        }

        public static string GetMfCsStatusSql(string bilId, string bilNoField)
        {
            //過濾MF_CS 狀態為3(取消)的單據
            //過濾MF_CG 狀態為3(取消)的單據) 
            string sql = String.Format(
                @"AND (NOT EXISTS(
                               SELECT TF_CS.MO_NO 
                                FROM MF_CS 
                                JOIN TF_CS ON MF_CS.CS_NO = TF_CS.CS_NO
                                WHERE ISNULL(MF_CS.STATUS,'') <> '3' 
                                AND TF_CS.BIL_ID = '{0}'
                                AND TF_CS.MO_NO = {1}
                               UNION ALL  
                               SELECT TF_CG.BIL_NO 
                                FROM MF_CG
                                JOIN TF_CG ON MF_CG.CG_NO = TF_CG.CG_NO
                                WHERE ISNULL(MF_CG.STATUS,'') <> '3' 
                                AND TF_CG.BIL_ID = '{0}' 
                                AND TF_CG.BIL_NO = {1}
                              ))", EscapeSqlValue(bilId), bilNoField); 
            return sql;
        }

        #region Old方法

        /// <summary>
        /// 每笔产品代替料产出 
        /// </summary>
        /// <param name="rPRD_NO">产品</param>
        /// <param name="rPRD_NO_RENRAFEN">产品代替</param>
        /// <param name="rRENRAFEN_RTO">代替比率(OLD)</param>
        /// <param name="rEST_ITM">预估序号</param>
        /// <returns>每笔代替料</returns>
        public static DataTable GenPRDT_RENRAFEN_AGB(string rPRD_NO, string rPRD_NO_RENRAFEN, string rRENRAFEN_RTO, int rEST_ITM)
        {
            // Builds one row per substitute for product rPRD_NO, copying rEST_ITM into
            // RENRAFEN_ITM on every row. A non-empty rPRD_NO_RENRAFEN supplies parts and ratio
            // strings; otherwise the rows come from the PRDT_RENRAFEN table. Each substitute's
            // NAME and SPC are looked up through CommonHelper.GetPrdtByPrd_No.
            DataTable prdtItm = new DataTable();
            prdtItm.Columns.Add("ITM", typeof(int));                             // 替代序号
            prdtItm.Columns.Add("PRD_NO_RENRAFEN", typeof(string));                   // 替代料号 
            prdtItm.Columns.Add("RENRAFEN_ITM", typeof(int));                         // 预估序号 
            prdtItm.Columns.Add("PRD_NO", typeof(string));                       // 成品料号  
            prdtItm.Columns.Add("QTY_RENRAFEN_RTO", typeof(decimal));                 // 替代比 
            prdtItm.Columns.Add("PRD_MARK_RENRAFEN", typeof(string));                 // 替代说明备注 
            prdtItm.Columns.Add("PRD_NO_RENRAFEN_NAME", typeof(string));              // 替代料名称 
            prdtItm.Columns.Add("PRD_NO_RENRAFEN_SPC", typeof(string));              // 替代料规格 

            int iItmNo = 0;
            int iRenrafenRtoNo = 0;

            if (rPRD_NO_RENRAFEN.Length > 0)
            {
                //BEGIN-----当PRD_NO_CHG数据都已经填充好的情况下
                string[] RenrafenRtoArray = null;                //表示替代比分数字符串数组
                // This calls the string[] overload: parts and ratio entries are split on ';', and
                // "1,1" is used when the ratio text is empty.
                string[] PrdNoArray = DecodePrdRenrafen(rPRD_NO_RENRAFEN, rRENRAFEN_RTO, out RenrafenRtoArray);
                iItmNo = PrdNoArray.Length;
                iRenrafenRtoNo = RenrafenRtoArray.Length;
                string[] sArray = null;
                string prdNoRenrafen = string.Empty;
                // A single ratio entry is shared by every part: parts "P1;P2" with ratio "1,2"
                // give 0.5 for both. Otherwise entry i goes with part i. In that case there must
                // be at least as many entries as parts, and each entry needs a comma, or indexing
                // throws.
                if (iRenrafenRtoNo == 1)
                {
                    sArray = RenrafenRtoArray[0].Split(new char[] { ',' });  //只有一个替代比
                }
                for (int i = 0; i < iItmNo; i++)
                {
                    string tempNumerator = string.Empty;    //分子
                    string tempDenominator = string.Empty; //分母
                    decimal renrafenRto = new decimal(1);   //替换比
                    prdNoRenrafen = PrdNoArray[i];

                    if (iRenrafenRtoNo == 1)
                    {
                        tempNumerator = sArray[0];
                        tempDenominator = sArray[1];
                    }
                    else
                    {
                        //取出每个替代比的分子和分母
                        sArray = RenrafenRtoArray[i].Split(new char[] { ',' });

                        tempNumerator = sArray[0];
                        tempDenominator = sArray[1];
                    }
                    // 替代比值
                    renrafenRto = (Convert2Decimal(tempNumerator) / Convert2Decimal(tempDenominator));

                    // A zero ratio, such as from "0,5", is stored as 1.
                    if (renrafenRto == 0)
                    {
                        renrafenRto = new decimal(1);
                    }
                    DataRow dr = prdtItm.NewRow();

                    dr["ITM"] = i + 1;                                   // 替代序号
                    dr["PRD_NO_RENRAFEN"] = prdNoRenrafen;                         // 替代料号
                    dr["RENRAFEN_ITM"] = rEST_ITM;                            // 预估序号  
                    dr["PRD_NO"] = rPRD_NO;                    // 成品料号
                    dr["QTY_RENRAFEN_RTO"] = renrafenRto;                          // 替代比
                    dr["PRD_MARK_RENRAFEN"] = "";                   // 替代说明
                    // Each substitute must resolve to a product row, since NAME and SPC are read
                    // from it directly. MrpCtl.ChkPrdRenrafen checks that existence.
                    DataRow drPrdt = CommonHelper.GetPrdtByPrd_No(prdNoRenrafen);
                    dr["PRD_NO_RENRAFEN_NAME"] = drPrdt["NAME"].ToString() ;
                    dr["PRD_NO_RENRAFEN_SPC"] = drPrdt["SPC"].ToString();

                    prdtItm.Rows.Add(dr);
                }
                //END-----当PRD_NO_CHG数据都已经填充好的情况下
            }
            else // 从PRDT_CHG获得数据 
            {
                //BEGIN   没有填充改变料件 


                DataAssistant da = new DataAssistant();
                // Selects the rows whose PRD_NO matches, using a DataTable.Select filter on the
                // table returned by LocalDataAssistant.
                DataRow[] Prdchgrow = da.LocalDataAssistant("PRDT_RENRAFEN").Select(" PRD_NO='" + rPRD_NO + "'");

                if (Prdchgrow.Length > 0)
                {
                    int j = 0;
                    foreach (DataRow rowprd in Prdchgrow)
                    {
                        DataRow dr = prdtItm.NewRow();

                        // ITM counts from 1 in Select order. With no matching rows, an empty table
                        // that still has all its columns is returned.
                        dr["ITM"] = j + 1;
                        dr["PRD_NO_RENRAFEN"] = rowprd["PRD_NO_RENRAFEN"].ToString();
                        dr["RENRAFEN_ITM"] = rEST_ITM;
                        dr["PRD_NO"] = rPRD_NO;
                        // Here the stored RENRAFEN_RTO is treated as a percentage, so 50 becomes
                        // 0.5. Unlike the string branch, a zero is not replaced by 1.
                        dr["QTY_RENRAFEN_RTO"] = ( Convert2Decimal(rowprd["RENRAFEN_RTO"]) / 100 );
                        dr["PRD_MARK_RENRAFEN"] = rowprd["PRD_MARK_RENRAFEN"].ToString();
                        DataRow drPrdt = CommonHelper.GetPrdtByPrd_No(rowprd["PRD_NO_RENRAFEN"].ToString());
                        dr["PRD_NO_RENRAFEN_NAME"] = drPrdt["NAME"].ToString();
                        dr["PRD_NO_RENRAFEN_SPC"] = drPrdt["SPC"].ToString();
                        prdtItm.Rows.Add(dr);
                        j++;
                    }
                }

                //END
            }
            return prdtItm;
        }

        /// <summary>
        /// 解析代替料 
        /// </summary>
        /// <param name="rPrd_Renrafen">代替料字符串</param>
        /// <param name="rRenrafen_Rto">代替料分子分母字符串</param>
        /// <param name="DblArr">代替料分子分母数组</param>
        public static string[] DecodePrdRenrafen( string rPrd_Renrafen, string rRenrafen_Rto, out decimal[] DblArr)
        {

            // Returns the parts split on ';', with one decimal ratio per part through DblArr. With
            // one part, empty ratio text gives 1; otherwise the first "a,b" entry gives a/b. With
            // several parts, a single entry is applied to all; otherwise entry i goes with part i.
            // For example, ("P1;P2", "1,2;3,4") gives [0.5, 0.75].
            string[] prdchg = rPrd_Renrafen.Split(new Char[] { ';' });
            string[] chgrto = rRenrafen_Rto.Split(new char[] { ';' });
            int idx = prdchg.Length;
            if (idx == 1)
            {
                DblArr = new decimal[1];
                if (chgrto.Length == 0)
                {
                    DblArr[0] = 1;
                    return prdchg;
                }
                // Splitting empty text gives one empty entry, which yields ratio 1. Extra entries
                // after the first are ignored when there is only one part.
                string s = chgrto[0];
                if (s.Length == 0)
                {
                    DblArr[0] = 1;
                }
                else
                {
                    string[] chrtoArr = chgrto[0].Split(new char[] { ',' });

                    DblArr[0] = Convert2Decimal(chrtoArr[0]) / Convert2Decimal(chrtoArr[1]);
                }
            }
            else
            {
                DblArr = new decimal[idx];
                for (int i = 0; i <= idx - 1; i++)
                {
                    // With several parts the ratio text must be non-empty and each entry must
                    // contain a comma, because chrtoArr[1] is read unconditionally.
                    string[] chrtoArr = chgrto[chgrto.Length == 1 ? 0 : i].Split(new char[] { ',' });
                    DblArr[i] = (Convert2Decimal(chrtoArr[0]) / Convert2Decimal(chrtoArr[1]));
                }
            }
            return prdchg;
        }

        /// <summary>
        /// 解析代替料 
        /// </summary>
        /// <param name="rPrd_Renrafen">代替料字符串</param>
        /// <param name="rRenrafen_Rto">代替料分子分母字符串</param>
        /// <param name="RtoArr">代替料分子分母数组</param>
        public static string[] DecodePrdRenrafen(string rPrd_Renrafen, string rRenrafen_Rto, out string[] RtoArr)
        {

            // Returns the parts and the raw ratio entries without parsing them. Empty ratio text
            // becomes the single entry "1,1", which GenPRDT_RENRAFEN_AGB reads as a ratio of 1
            // shared by all parts.
            string[] prdchg = rPrd_Renrafen.Split(new Char[] { ';' });
            RtoArr = rRenrafen_Rto.Split(new char[] { ';' });
            if (rRenrafen_Rto.Length == 0)
            {
                RtoArr = new string[1];
                RtoArr[0] = "1,1";
                return prdchg;
            }
            

            return prdchg;
        }

        #endregion

        #region New方法
        /// <summary>
        /// Maps each part number to its ratio. Null or empty ratio text gives 1 for every part;
        /// otherwise a single entry is shared and several entries pair by position. For example,
        /// ("P1;P2", "2,1") gives P1 = 2 and P2 = 2. A repeated part number makes Dictionary.Add
        /// throw ArgumentException.
        /// </summary>
        public static Dictionary<string, decimal> DecodePrdRenrafen(string prdRenrafenString, string renrafenRtoString)
        {
            Dictionary<string, decimal> result = new Dictionary<string, decimal>();
            string[] prdchg = prdRenrafenString.Split(new Char[] { ';' });
            if (string.IsNullOrEmpty(renrafenRtoString))
            {
                foreach(string prd in prdchg )
                {
                    // Keys are the raw segments, so "P1;" also adds an empty-string key.
                    result.Add(prd, 1);
                }
                
            }
            else
            {
                string[] chgrto = renrafenRtoString.Split(new char[] { ';' });
                for (int i = 0; i < prdchg.Length; i++)   
                {
                    string[] chrtoArr = chgrto[chgrto.Length == 1 ? 0 : i].Split(new char[] { ',' });
                    decimal value = (Convert2Decimal(chrtoArr[0]) / Convert2Decimal(chrtoArr[1]));
                    result.Add(prdchg[i], value);
                }
            }
            return result;
        }
        #endregion
    }
}
