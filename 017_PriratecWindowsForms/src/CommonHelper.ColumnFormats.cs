/*
 * Static helpers for business forms. RecalcuZDZK spreads a header-level discount percentage across
 * sales or POS detail rows and pushes rounding leftovers onto one row. Other methods walk the
 * local department table up or down its UP links, read single settings from remote services, draw
 * distinct random integers or numeric codes, and build a web URL with an encoded login key. The
 * rest format CDataGrid columns: decimal places, alignment, currency header text and display text
 * for eyewear columns. Lookups go through new DataAssistant instances against local tables such as
 * DEPT, COMP_GROUP, PRDT and CURID. The grid formatters pick rules by column-name prefix, so the
 * order of their tests decides which rule wins.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Security.Cryptography;

using CommonVar = Priratec.Common.CommonVar;
using XmlConfig = Priratec.Common.CommonVar.XmlConfig;
using CDataGrid = Priratec.Windows.Forms.CDataGrid;
using ResourceCenter = Priratec.Common.CommonVar.ResourceCenter;
using GlobalHelper = Priratec.Global.CompHelper;
using Priratec.Global;
using Priratec.RemotingManagement.Data;
using Priratec.Common.Utility;
using System.Resources;

using Priratec.Windows.Forms;

namespace Priratec.Windows.Forms
{
    public static partial class CommonHelper
    {
        /// <summary>
        /// 把主档的折扣分摊到明细的折扣上
        /// </summary>
        /// <param name="ds">DataSet</param>
        public static void RecalcuZDZK(CommonVar.PriratecDataSet ds)
        {
            String amt = "", amtn_net = "", tax = "";
            String amt_zdzk = "", amtn_net_zdzk = "", tax_zdzk = "";
            decimal dis_cnt = 0.0M;
            DataTable dt_tf = null;
            // Column names depend on the document kind. MF_PSS uses AMTN_NET and AMTN_NET_ZDZK for
            // the net amount, MF_POS uses AMTN and AMTN_ZDZK. The header's DIS_CNT percentage and
            // the matching detail table are taken in the same branch.
            if (ds.Tables.Contains("MF_PSS"))
            {
                amt = "AMT"; amtn_net = "AMTN_NET"; tax = "TAX";
                amt_zdzk = "AMT_ZDZK"; amtn_net_zdzk = "AMTN_NET_ZDZK"; tax_zdzk = "TAX_ZDZK";
                // Only the first header row is read, so the header table must hold at least one
                // row.
                dis_cnt = Convert2Decimal(ds.Tables["MF_PSS"].Rows[0]["DIS_CNT"]);
                dt_tf = ds.Tables["TF_PSS"];
            }
            else if (ds.Tables.Contains("MF_POS"))
            {

                amt = "AMT"; amtn_net = "AMTN"; tax = "TAX";
                amt_zdzk = "AMT_ZDZK"; amtn_net_zdzk = "AMTN_ZDZK"; tax_zdzk = "TAX_ZDZK";
                dis_cnt = Convert2Decimal(ds.Tables["MF_POS"].Rows[0]["DIS_CNT"]);
                dt_tf = ds.Tables["TF_POS"];
            }
            // DIS_CNT is a percentage, and both 0 and 100 send control to the branch that clears
            // the ZDZK columns. For any other value, each eligible row's ZDZK column is set to the
            // amount minus amount × DIS_CNT / 100. The last eligible row then absorbs the rounding
            // difference.
            if (dis_cnt != 100 && dis_cnt != 0)
            {//如果是折扣，考虑分摊问题
                decimal sum_amt = 0;
                decimal sum_amt_sfd = 0;
                decimal sum_amt_net = 0;
                decimal sum_amt_net_sfd = 0;
                decimal sum_tax = 0;
                decimal sum_tax_sfd = 0;

                decimal myamt_zdzk = 0;
                decimal myamt_net_zdzk = 0;
                decimal mytax_zdzk = 0;

                // Rows with VPRD_TYPE 2 or 3 take no part. ISNULL turns a missing type into an
                // empty string, so such rows are included.
                foreach (DataRow dr in dt_tf.Select("ISNULL(VPRD_TYPE,'') NOT IN('2','3')"))
                {
                    if (dr[amt] != DBNull.Value)
                    {
                        // Rows flagged NOZK_ID = 'T' keep their ZDZK values and stay out of every
                        // sum. When the table has no NOZK_ID column, every row qualifies.
                        if (!dt_tf.Columns.Contains("NOZK_ID") ||
                            (dt_tf.Columns.Contains("NOZK_ID") && dr["NOZK_ID"].ToString() != "T"))
                        {//排除无折扣商品后分摊
                            // Only the AMT value is rounded here, to POI_AMT digits. Math.Round on
                            // decimal uses banker's rounding by default, so 0.025 becomes 0.02.
                            dr[amt_zdzk] = Math.Round(Convert2Decimal(dr[amt]) - Convert2Decimal(dr[amt]) * dis_cnt / 100, ds.DecimalDigits.POI_AMT);
                            // sum_amt totals the original amounts and sum_amt_sfd the ZDZK
                            // results, so sum_amt − sum_amt_sfd is the discount share actually
                            // handed out.
                            sum_amt += Convert2Decimal(dr[amt]);
                            sum_amt_sfd += Convert2Decimal(dr[amt_zdzk]);
                        }
                    }
                    if (dr[amtn_net] != DBNull.Value)
                    {
                        if (!dt_tf.Columns.Contains("NOZK_ID") ||
                            (dt_tf.Columns.Contains("NOZK_ID") && dr["NOZK_ID"].ToString() != "T"))
                        {//排除无折扣商品后分摊
                            // Net and tax ZDZK values are stored unrounded, unlike AMT_ZDZK above.
                            dr[amtn_net_zdzk] = Convert2Decimal(dr[amtn_net]) - Convert2Decimal(dr[amtn_net]) * dis_cnt / 100;
                            sum_amt_net += Convert2Decimal(dr[amtn_net]);
                            sum_amt_net_sfd += Convert2Decimal(dr[amtn_net_zdzk]);
                        }
                    }
                    if (dr[tax] != DBNull.Value)
                    {
                        if (!dt_tf.Columns.Contains("NOZK_ID") ||
                            (dt_tf.Columns.Contains("NOZK_ID") && dr["NOZK_ID"].ToString() != "T"))
                        {//排除无折扣商品后分摊
                            dr[tax_zdzk] = Convert2Decimal(dr[tax]) - Convert2Decimal(dr[tax]) * dis_cnt / 100;
                            sum_tax += Convert2Decimal(dr[tax]);
                            sum_tax_sfd += Convert2Decimal(dr[tax_zdzk]);
                        }
                    }
                }

                {
                    //取差额分摊到按项次倒序的第1笔明细，且不是无折扣商品
                    string zkFilter = "ISNULL(VPRD_TYPE,'') NOT IN('2','3')" + (dt_tf.Columns.Contains("NOZK_ID") ? " AND ISNULL(NOZK_ID,'')<>'T'" : "");
                    // This filter expresses the loop's eligibility rules for Select. Sorting by
                    // ITM descending makes drs[0] the eligible row with the highest item number,
                    // and that row receives every correction below.
                    DataRow[] drs = dt_tf.Select(zkFilter, "ITM DESC");
                    // With no eligible row, nothing is corrected and the AMTPAY adjustment is
                    // skipped as well.
                    if (drs.Length == 0)//如果没有折扣订单明细，就不需要计算了
                        return;
                    DataRow dr = drs[0];
                    // dif compares the rounded total share with the sum of the per-row shares.
                    // Example with POI_AMT 2, DIS_CNT 50 and two rows of AMT 0.05: each AMT_ZDZK
                    // is Round(0.025) = 0.02, sum_amt is 0.10 and sum_amt_sfd is 0.04. So dif =
                    // 0.05 − 0.06 = −0.01, and the last row's AMT_ZDZK becomes 0.03.
                    decimal dif = Math.Round(sum_amt * dis_cnt / 100, ds.DecimalDigits.POI_AMT) - (sum_amt - sum_amt_sfd - myamt_zdzk);
                    if (dif != 0)
                    {
                        // Subtracting dif moves the difference into this row's share (AMT −
                        // AMT_ZDZK). Afterwards the shares of all eligible rows sum to exactly the
                        // rounded total; in the example above they are 0.03 + 0.02 = 0.05.
                        dr[amt_zdzk] = Convert2Decimal(dr[amt_zdzk]) - dif;//过账需要重新检查应收
                    }
                    // Same correction for the net amount. Its target total is rounded to POI_AMT
                    // digits even though its row values were not rounded.
                    dif = Math.Round(sum_amt_net * dis_cnt / 100, ds.DecimalDigits.POI_AMT) - (sum_amt_net - sum_amt_net_sfd - myamt_net_zdzk);
                    if (dif != 0)
                    {
                        dr[amtn_net_zdzk] = Convert2Decimal(dr[amtn_net_zdzk]) - dif;
                    }
                    // Same correction again for tax, applied to the same last eligible row.
                    dif = Math.Round(sum_tax * dis_cnt / 100, ds.DecimalDigits.POI_AMT) - (sum_tax - sum_tax_sfd - mytax_zdzk);
                    if (dif != 0)
                    {
                        dr[tax_zdzk] = Convert2Decimal(dr[tax_zdzk]) - dif;
                    }
                    //检查零头问题
                    if (ds.ExtendedProperties.Contains("AMTPAY"))
                    {
                        // AMTPAY is read from the DataSet's ExtendedProperties, so the caller must
                        // store it there before this call for the final adjustment to run.
                        decimal amtpay = Convert2Decimal(ds.ExtendedProperties["AMTPAY"]);//应收
                        decimal tnetsum = sum_amt;
                        // tnetsum starts from the discountable AMT total and subtracts each row's
                        // net and tax ZDZK values. This loop covers every row not of VPRD_TYPE 2
                        // or 3, including NOZK_ID rows, whose ZDZK values were not set above.
                        foreach (DataRow drt in dt_tf.Select("ISNULL(VPRD_TYPE,'') NOT IN('2','3')"))
                        {//分摊实收部分合计，剔除人为分摊的部分
                            tnetsum = tnetsum - Convert2Decimal(drt[amtn_net_zdzk]) - Convert2Decimal(drt[tax_zdzk]);
                        }
                        // amtpay becomes the gap between the expected figure and tnetsum. Lowering
                        // the last eligible row's TAX_ZDZK by that gap raises tnetsum by the same
                        // amount, so afterwards it equals AMTPAY. Example: AMTPAY 45.00 and
                        // tnetsum 44.99 give a gap of 0.01, so TAX_ZDZK falls by 0.01.
                        amtpay -= tnetsum;
                        if (amtpay != 0)
                        {
                            // Selecting again with zkFilter returns the same last eligible row.
                            // The result is non-empty because the early return already checked
                            // that.
                            drs = dt_tf.Select(zkFilter, "ITM DESC");
                            dr = drs[0];
                            dr[tax_zdzk] = Convert2Decimal(dr[tax_zdzk]) - amtpay;
                        }
                    }


                }
            }
            else
            {
                // Without spreading (DIS_CNT 0 or 100), the three ZDZK columns of every
                // non-type-2/3 row are reset to DBNull, NOZK_ID rows included.
                foreach (DataRow dr in dt_tf.Select("ISNULL(VPRD_TYPE,'') NOT IN('2','3')"))
                {
                    dr[amt_zdzk] = DBNull.Value;
                    dr[amtn_net_zdzk] = DBNull.Value;
                    dr[tax_zdzk] = DBNull.Value;
                }
            }

        }




        //得到该部门所属的群组部门(GROUP_ID为Y)，否则继续向上查找
        public static string GetDepUp(string dep)
        {
            DataAssistant da = new DataAssistant();
            // Finds the department by key in the local DEPT table. GROUP_ID Y ends the search;
            // otherwise the method recurses through UP. A department with no UP is returned as it
            // is, even without the flag. A code that is not found, including a missing parent,
            // yields an empty string. Example: A (no flag, UP = B) and B (GROUP_ID Y) gives B.
            DataRow dr = da.LocalDataAssistant("DEPT").Find(new object[] { dep });
            if (dr != null)
            {
                if (dr["GROUP_ID"].ToString() == "Y")
                {
                    return dep;
                }
                else
                {
                    if (dr["UP"].ToString() != "")
                        return GetDepUp(dr["UP"].ToString());
                    else
                        return dep;
                }
            }
            return "";
        }

        //递归得到该部门的所有下级部门
        public static DataSet GetSubDept(string dep)
        {
            // With no child departments, this empty DataSet, holding no tables, is returned.
            // Callers must therefore check Tables.Count, as the recursion below does.
            DataSet ds = new DataSet(); //结果集，无限级的部门
            // Apostrophes are doubled so a code containing one cannot break the Select expression.
            // A null code becomes empty, which matches rows whose UP is an empty string.
            string depFilter = dep == null ? "" : dep.Replace("'", "''");
            DataRow[] drs = new DataAssistant().LocalDataAssistant("DEPT").Select("UP = '" + depFilter + "'");
            if (drs != null && drs.Length > 0)
            {
                // Clone copies only the schema of the local DEPT DataSet, so rows are added
                // afterwards with ImportRow, which keeps their values and row state.
                ds = drs[0].Table.DataSet.Clone();
                foreach (DataRow dr in drs)
                {
                    ds.Tables[0].ImportRow(dr);
                    //递归
                    DataSet dsSub = GetSubDept(dr["DEP"].ToString());
                    if (dsSub.Tables.Count > 0)
                    foreach (DataRow drNew in dsSub.Tables[0].Rows)
                    {//将新的dataset的内容复制到原ds中
                        ds.Tables[0].ImportRow(drNew);
                    }
                }

            }
            return ds;
        }

        //是否有GROUP_ID为Y的部门
        public static bool IsOpenGroupId()
        {
            bool result = false;
            // The Select already keeps only GROUP_ID 'Y' rows, so the result is true as soon as
            // any such department exists in the local table.
            DataRow[] drs = new DataAssistant().LocalDataAssistant("DEPT").Select("GROUP_ID = 'Y'");
            foreach (DataRow dr in drs)
            {
                if (dr["GROUP_ID"].ToString() == "Y")
                {
                    result = true;
                    break;
                }
            }
            return result;
        }


        //取部门名称
        public static string GetDepName(string depNo)
        {
            string result = "";
            // Returns an empty string when the code is not in the local DEPT table.
            DataRow dr = new DataAssistant().LocalDataAssistant("DEPT").Find(new object[] { depNo });
            if (dr != null)
            {
                result = dr["NAME"].ToString();
            }
            return result;
        }

        //取默认预测期别
        public static string GetDftYfPrdNo()
        {
            string result = "";
            Dictionary<string, object> inputParameter = new Dictionary<string, object>();
            Dictionary<string, object> outputParameter = new Dictionary<string, object>();
            inputParameter.Add("GET_DFTYF_PRDT", "T");
            // The remote service answers the flag with a dictionary. Indexing DFTYF_PRDT throws
            // KeyNotFoundException if the reply lacks that key.
            outputParameter = CDictionaryDataManager.GetDictionary("AreaExp.rem", inputParameter);
            result = outputParameter["DFTYF_PRDT"].ToString();
            return result;
        }

        public static string GetSpecialCharCtrl()
        {
            string result = "";
            Dictionary<string, object> inputParameter = new Dictionary<string, object>();
            Dictionary<string, object> outputParameter = new Dictionary<string, object>();
            // The same service is asked with a different flag, and the reply must contain
            // SPECIALCHARCTRL or the indexer throws.
            inputParameter.Add("GET_SPECIALCHARCTRL", "T");
            outputParameter = CDictionaryDataManager.GetDictionary("AreaExp.rem", inputParameter);
            result = outputParameter["SPECIALCHARCTRL"].ToString();
            return result;
        }

        public static int[] getRandomNum(int num, int minValue, int maxValue)
        {

            // The seed is the clock's tick count cast to int.
            Random ran = new Random((int)DateTime.Now.Ticks);
            int[] arrNum = new int[num];
            // Every slot starts at minValue − 1, a value Next(minValue, maxValue) can never
            // return, so unfilled slots never match a drawn number. unchecked lets int.MinValue
            // wrap around instead of throwing in a checked build.
            for (int k = 0; k < num; k++) arrNum[k] = unchecked(minValue - 1);
            int tmp = 0;
            for (int i = 0; i <= num - 1; i++)
            {
                // Next excludes maxValue, so values lie in [minValue, maxValue). getNum redraws
                // until the value differs from every slot, giving num distinct numbers. This needs
                // num ≤ maxValue − minValue, otherwise the redraw loop cannot finish. Example: num
                // 3 with range 1 to 5 may yield {4, 1, 3}.
                tmp = ran.Next(minValue, maxValue);
                arrNum[i] = getNum(arrNum, tmp, minValue, maxValue, ran);

            }

            return arrNum;
        }
        ///   <summary> 
        ///   依次与数组中的值比较，相同则重新生成随机数
        ///   </summary> 
        ///   <param   name="arrNum">生成的随机数数组</param> 
        ///   <param   name="tmp">临时存储数据</param> 
        ///   <param   name="minValue">最小下限</param> 
        ///   <param   name="maxValue">最大下限</param> 
        ///   <param   name="ra">随机类</param> 
        private static int getNum(int[] arrNum, int tmp, int minValue, int maxValue, Random ra)
        {
            int j = 0;
            while (j < arrNum.Length)
            {
                if (arrNum[j] == tmp)
                {
                    tmp = ra.Next(minValue, maxValue);
                    // Resetting j to 0 after each redraw rechecks the new value against every
                    // slot, so no value that matches an earlier slot is ever kept.
                    j = 0;
                }
                else
                    j++;
            }
            return tmp;
        }

        /// <summary>
        /// 产生指定长度的自动代码(0...Length-1)位)
        /// </summary>
        /// <param name="pLen">长度</param>
        /// <returns>返回拼好的字符串</returns>
        public static string GenVcode(int pLen)
        {
            //随机生成验证码
            string result = "";
            int iMaxInt = 9;
            if (pLen > 1)
            {
                // iMaxInt becomes 10^pLen − 1: pLen 4 builds "10000" and gives 9999. For pLen 0 or
                // 1 it stays 9.
                iMaxInt = Convert2Int("1" + "".PadLeft(pLen, '0')) - 1;
            }

            // Four bytes from the cryptographic generator form one unsigned 32-bit number, and the
            // provider is disposed right after use.
            byte[] randomBytes = new byte[4];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(randomBytes);
            }
            // range is iMaxInt − 1 and the code is 1 + (number mod range). With pLen 4, range 9998
            // gives 1 to 9998 padded to four digits, so 42 becomes "0042". With pLen 1, range 8
            // gives 1 to 8.
            uint range = iMaxInt > 1 ? (uint)(iMaxInt - 1) : 1;
            result = (1 + (int)(BitConverter.ToUInt32(randomBytes, 0) % range)).ToString().PadLeft(pLen, '0');


            return result;
        }

        public static bool IsBillMutliTransfer(string qtyCurrentStr, string qtyOrgAllStr)
        {
            bool flag = false;
            decimal qtyCurrent = 0;
            decimal qtyOrgAll = 0;
            // Null or empty text counts as 0. Otherwise Convert.ToDecimal parses with the current
            // culture and throws FormatException on non-numeric text.
            if (!string.IsNullOrEmpty(qtyCurrentStr))
            {
                qtyCurrent = Convert.ToDecimal(qtyCurrentStr);

            }


            if (!string.IsNullOrEmpty(qtyOrgAllStr))
            {
                qtyOrgAll = Convert.ToDecimal(qtyOrgAllStr);

            }

            // True whenever the two quantities differ in either direction, for example "5" against
            // "" (0), or "3" against "5".
            if (qtyCurrent != qtyOrgAll)
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// 获取浏览器访问协同OA或者BI的URL
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string GetWebBrowerUrl(string url)
        {
            string browerUrl = "";
            // The upper-cased executable path is searched for three program names. Only those
            // hosts get the login-carrying URL; any other host gets SystemAddress plus url.
            string exePath = Application.ExecutablePath.ToUpper();
            if (exePath.IndexOf("ONLINEERP.EXE") >= 0 || exePath.IndexOf("ONLINEERP64.EXE") >= 0 || exePath.IndexOf("ONLINEPOS.EXE") >= 0)
            {
                browerUrl = XmlConfig.AppSettings["SystemAddress"] + "login.aspx?type=AUTO";
                // The lanid parameter follows the UI collation: ZH_TW and EN_US map to their own
                // codes, and anything else falls back to zh-cn.
                switch (CollationHelper.UICollation)
                {
                    case ECollation.ZH_TW:
                        browerUrl += "&lanid=zh-tw";
                        break;
                    case ECollation.EN_US:
                        browerUrl += "&lanid=en-us";
                        break;
                    default:
                        browerUrl += "&lanid=zh-cn";
                        break;
                }
                // winKey is LOGINID|ROLEID|kind|timestamp|DEP. kind is Cust for login mode 2,
                // Supplier for 3, and Group for 0, 1 or any other mode. The whole string is
                // encoded by EncodingCompData with the key ONLINE before it is appended.
                string winKeyV = Priratec.Global.LoginUserHelper.LOGINID + "|" +
                               Priratec.Global.LoginUserHelper.ROLEID + "|";
                switch (Priratec.Global.LoginUserHelper.LOGINMODE)
                {
                    case "2":
                        winKeyV += "Cust";
                        break;
                    case "3":
                        winKeyV += "Supplier";
                        break;
                    case "0":
                    case "1":
                    default:
                        winKeyV += "Group";
                        break;
                }
                winKeyV = winKeyV + "|" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "|" + Priratec.Global.CompHelper.Information.CompanyInfo.DEP;
                browerUrl += "&winKey=" + Priratec.Common.Utility.Security.EncodingCompData(winKeyV, "ONLINE");
                // Only ?, & and = in the target url are percent-encoded, so they are not read as
                // separators of the outer query string. Example: "a.aspx?x=1" becomes
                // "a.aspx%3fx%3d1".
                browerUrl += "&opentype=NEW&ReturnUrl=" + url.Replace("?", "%3f").Replace("&", "%26").Replace("=", "%3d");
            }
            else
            {
                // Here the url is appended directly to SystemAddress, with no language or login
                // parameters.
                browerUrl = XmlConfig.AppSettings["SystemAddress"].ToString() + url;
            }
            return browerUrl;
        }

        //根据小数位设置格式
        public static void FormatColumnPOILength(CDataGrid dg)
        {
            // Digit counts come from the system-wide decimal settings and become the precision of
            // the standard N format. For example, 2 gives "N2", which shows 1234.5 as 1,234.50 in
            // an en-US culture.
            string lenQty = Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_QTY.ToString();
            string lenWba = Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_WBA.ToString();
            string lenAMT = Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_AMT.ToString();
            if (!string.IsNullOrEmpty(lenQty) || !string.IsNullOrEmpty(lenWba))
            {
                foreach (DataGridColumnStyle dgc in dg.DBGridTableStyle.GridColumnStyles)
                {
                    if (dgc is CGridTextBoxColumn)
                    {
                        if (dgc as CGridTextBoxColumn != null)
                        {
                            var cColumn = dgc as CGridTextBoxColumn;
                            string cColumnName = cColumn.ColumnName;
                            // Test order decides the rule. AMTN-prefixed columns and the four
                            // listed AMT names use POI_AMT digits. Any other AMT-prefixed column
                            // uses POI_WBA, so AMTN_NET gets POI_AMT while AMT_ZDZK gets POI_WBA.
                            // Matched columns are also right-aligned; all other columns keep their
                            // format.
                            if (cColumnName.StartsWith("AMTN"))
                            {
                                cColumn.Format = "N" + lenAMT;
                                cColumn.TextAlign = HorizontalAlignment.Right;
                            }
                            else if (cColumnName == "AMT_QC" || cColumnName == "AMT_QM" || cColumnName == "AMT_D" || cColumnName == "AMT_C")
                            {
                                cColumn.Format = "N" + lenAMT;
                                cColumn.TextAlign = HorizontalAlignment.Right;
                            }
                            else if (cColumnName.StartsWith("AMT"))
                            {
                                cColumn.Format = "N" + lenWba;
                                cColumn.TextAlign = HorizontalAlignment.Right;
                            }
                            else if (cColumnName.StartsWith("QTY"))
                            {
                                cColumn.Format = "N" + lenQty;
                                cColumn.TextAlign = HorizontalAlignment.Right;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 根据公司群组档小数位设置格式
        /// </summary>
        /// <param name="dg">CDataGrid</param>
        /// <param name="cgpNo">公司群组</param>
        /// <param name="ulpoi">公司群组本位币是否与主体公司本位币相同</param>
        /// <param name="isRcv">是否转收销系统</param>

        public static void FormatColumnPOIGroupLength(CDataGrid dg, string cgpNo, string ulpoi, bool isRcv)
        {
            // Digit counts start at "0" and are replaced by the company group's POI values.
            // GetCompGroupRow supplies a row carrying the system digits when the group is not
            // found.
            string lenQty = "0", lenWba = "0", lenAMT = "0";
            DataRow dr = GetCompGroupRow(cgpNo);
            if (dr != null)
            {
                lenQty = dr["POI_QTY"].ToString();
                lenWba = dr["POI_WBA"].ToString();
                lenAMT = dr["POI_AMT"].ToString();
            }
            // System digits apply whenever ulpoi is not "1", and they always apply to QTY and
            // AMTN1 columns.
            string sysAMT = Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_AMT.ToString();
            string sysWba = Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_WBA.ToString();
            string sysQty = Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_QTY.ToString();
            if (!string.IsNullOrEmpty(lenQty) || !string.IsNullOrEmpty(lenWba))
            {
                foreach (DataGridColumnStyle dgc in dg.DBGridTableStyle.GridColumnStyles)
                {
                    if (dgc is CGridTextBoxColumn)
                    {
                        if (dgc as CGridTextBoxColumn != null)
                        {
                            var cColumn = dgc as CGridTextBoxColumn;
                            string cColumnName = cColumn.ColumnName;
                            //应收应付惯例报表本位币数量需特别处理
                            if (dg.DataMember == "ACCRPT_SPECIFIC")
                            {
                                // For the ACCRPT_SPECIFIC data member only AMTN and AMT prefixes
                                // are formatted, with AMTN always using system amount digits. QTY
                                // and CST columns in that grid are left untouched.
                                if (cColumnName.StartsWith("AMTN"))
                                {
                                    cColumn.Format = "N" + sysAMT;
                                }
                                else if (cColumnName.StartsWith("AMT"))
                                {
                                    //ulpoi为1时用公司群组本币小位数做格式化
                                    cColumn.Format = "N" + (ulpoi == "1" ? lenAMT : sysAMT);
                                }
                            }
                            else if (cColumnName.StartsWith("AMTN1"))
                            {
                                // AMTN1 is tested before AMTN, so these columns keep system amount
                                // digits even when ulpoi is "1".
                                cColumn.Format = "N" + sysAMT;
                            }
                            else if (cColumnName.StartsWith("AMTN") || cColumnName.StartsWith("CST"))
                            {
                                // Example: with ulpoi "1", group POI_AMT 0 and system POI_AMT 2,
                                // AMTN and CST columns show N0 while AMTN1 columns stay N2.
                                cColumn.Format = "N" + (ulpoi == "1" ? lenAMT : sysAMT);

                            }
                            else if (cColumnName.StartsWith("AMT"))
                            {
                                // Remaining AMT-prefixed columns use the WBA digits. Unlike
                                // FormatColumnPOILength, this method changes no column alignment.
                                cColumn.Format = "N" + (ulpoi == "1" ? lenWba : sysWba);
                            }
                            else if (cColumnName.StartsWith("QTY"))
                            {
                                cColumn.Format = "N" + sysQty;
                            }
                        }
                    }
                }
            }
        }

        // 根据公司群组ID得到公司群组资料
        public static DataRow GetCompGroupRow(string cgpNo)
        {
            // Looks up the group by key in the local COMP_GROUP table.
            DataRow dr = new DataAssistant().LocalDataAssistant("COMP_GROUP").Find(new object[] { cgpNo });
            if (dr == null)
            {
                // When the group is not found, a new row is built from the table schema and filled
                // from the current company's data and the system decimal digits. The row is never
                // added to the table, so it stays detached and changes to it do not reach the
                // local data.
                DataSet ds = new DataAssistant().LocalDataAssistant("COMP_GROUP").FillSchema(true);//获取DataSet
                dr = ds.Tables["COMP_GROUP"].NewRow();
                dr["CGP_NO"] = Priratec.Global.CompHelper.Information.CompanyInfo.COMPNO;
                dr["NAME"] = Priratec.Global.CompHelper.Information.CompanyInfo.NAME;
                dr["ACC_MD1"] = Priratec.Global.CompHelper.Information.CompanyInfo.ACC_MD1;
                dr["ACC_MD2"] = Priratec.Global.CompHelper.Information.CompanyInfo.ACC_MD1;
                dr["FIX_DPR"] = "";
                dr["INV_CST"] = Priratec.Global.CompHelper.Information.CompanyInfo.INV_CST;//存货计价方式
                dr["INV_ID"] = Priratec.Global.CompHelper.Information.CompanyInfo.INV_ID;

                dr["POI_AMT"] = Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_AMT;
                dr["POI_QTY"] = Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_QTY;
                dr["POI_WBA"] = Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_WBA;

            }
            return dr;
        }



        /// <summary>
        /// 格式化列对齐方式
        /// </summary>
        /// <param name="dg"></param>
        public static void FormatColumnTextAlign(CDataGrid dg)
        {
            // Right-aligns every text column whose name starts with AMT, which includes AMTN
            // columns; nothing else changes.
            foreach (DataGridColumnStyle dgc in dg.DBGridTableStyle.GridColumnStyles)
            {
                if (dgc is CGridTextBoxColumn)
                {
                    if (dgc as CGridTextBoxColumn != null)
                    {
                        var cColumn = dgc as CGridTextBoxColumn;
                        string cColumnName = cColumn.ColumnName;
                        if (cColumnName.StartsWith("AMT"))
                        {
                            cColumn.TextAlign = HorizontalAlignment.Right;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 格式化DataSet
        /// </summary>
        /// <param name="dataTable"></param>
        public static void FormatDataSetAmtnPoi(DataTable dataTable)
        {
            // Every decimal-typed cell in every row is rounded in place to the report ACC digits.
            int acc = Priratec.Global.CompHelper.Information.DecimalDigitsInfo.Report.ACC;
            foreach (DataRow dr in dataTable.Rows)
            {
                foreach (DataColumn dc in dataTable.Columns)
                {
                    if (dc.DataType == typeof(decimal))
                    {
                        // ReadOnly is cleared before writing, because assigning to a read-only
                        // column throws. The flag stays false afterwards.
                        dc.ReadOnly = false;
                        decimal d = Convert2Decimal(dr[dc]);
                        // AwayFromZero rounding differs from the banker's rounding used in
                        // RecalcuZDZK. With ACC 2, 2.345 becomes 2.35 here rather than 2.34.
                        dr[dc] = decimal.Round(d, acc, MidpointRounding.AwayFromZero);
                    }
                }
            }
        }

        /// <summary>
        /// 取上层定价售价
        /// </summary>
        /// <param name="fieldCurrent"></param>
        /// <param name="pricePara"></param>
        /// <returns></returns>
        public static Hashtable GetUpDefPrice(string fieldCurrent, Dictionary<string, object> pricePara)
        {
            // inPara refers to the caller's dictionary, not a copy, so GETUPDEF and KND are
            // written into pricePara itself and remain there after the call.
            Hashtable tab = new Hashtable(3);
            Dictionary<string, object> inPara = null;
            inPara = pricePara;
            inPara["GETUPDEF"] = "T";
            // pricePara must contain PRD_NO. The product's IDX1 from the local PRDT table becomes
            // the KND parameter.
            DataRow prductRowForKND = new DataAssistant().LocalDataAssistant("PRDT").Find(pricePara["PRD_NO"]);
            if (prductRowForKND != null)
            {
                inPara["KND"] = prductRowForKND["IDX1"].ToString();
            }
            else
            {
                /*--------WARNING--------*/
                //下面语句给出提示时有些情况下业务操作有一些隐藏错误：比如创建POS孤片账单，
                //录入货号回车，此时如果没有本地数据就只能给出提示信息，
                //但是之后由于弹出了此对话框，POS的集点逻辑会认为输入了会员，因此会错误查询会员
                //(孤片账单输入货号时仅查询商品表)，建议更新本地PRDT资料，以避免此提示(如果为POS)
                CMessageBox.Show(ResourceCenter.ResourceManager["COMMON.HINT.PRDTNOTEXIST"] + ResourceCenter.ResourceManager["INV.HINT.UPDATE_LOCALDATA"]);
            }
            // The remote price query runs even when the product was missing locally, just without
            // a KND entry. Its Hashtable result replaces the empty one created above.
            tab = (Hashtable)CObjectDataManager.GetObject("PrjSalCasn.rem", inPara);

            // For the WH field, when HasPriceProperty("3", ORDERS) is false, the returned UP is
            // replaced by UP_ORG, or by 0 when UP_ORG is absent or empty. ORDERS is read only in
            // this case because && stops when the field is not WH.
            if (string.Compare("WH", fieldCurrent) == 0 && !HasPriceProperty("3", inPara["ORDERS"].ToString()))
            {
                if (inPara.ContainsKey("UP_ORG") && !string.IsNullOrEmpty(inPara["UP_ORG"].ToString()))
                {
                    tab["UP"] = inPara["UP_ORG"];
                }
                else
                {
                    tab["UP"] = 0;
                }
            }
            // An empty UP becomes 0 and an empty DIS_CNT becomes "0", so callers can convert both
            // to numbers. DIS_CNT stays absent if the reply had no such key.
            if (string.IsNullOrEmpty(tab["UP"].ToString()))
            {
                tab["UP"] = 0;
            }
            if (tab.ContainsKey("DIS_CNT") && string.IsNullOrEmpty(tab["DIS_CNT"].ToString()))
            {
                tab["DIS_CNT"] = "0";
            }
            return tab;
        }

        /// <summary>
        ///   设置表头显示的币别
        /// </summary>
        public static void SetGridHeadtxt(CDataGrid dg, DataTable dt, string module, string columnname, DateTime dtime)
        {
            DataGridColumnStyle dgs = null;
            // The AMT header changes only when the grid has an AMT column style and the table has
            // CUR_ID. The currency is taken from the first row only.
            if (string.Compare(columnname, "AMT") == 0 && dg.DBGridTableStyle.GridColumnStyles.Contains("AMT"))
            {
                dgs = dg.DBGridTableStyle.GridColumnStyles["AMT"];
                if (dt.Columns.Contains("CUR_ID"))
                {
                    string cur_id = null;
                    if (dt.Rows.Count > 0)
                    {
                        cur_id = dt.Rows[0]["CUR_ID"].ToString();
                    }
                    else
                    {
                        cur_id = "";
                    }
                    // A non-empty code is resolved through the local CURID table and the header
                    // shows its NAME. An unknown code leaves the header unchanged.
                    if (!string.IsNullOrEmpty(cur_id))
                    {
                        DataRow dr = new DataAssistant().LocalDataAssistant("CURID").Find(cur_id);
                        if (dr != null)
                        {
                            dgs.HeaderText = dr["NAME"].ToString();
                        }
                    }
                    else
                    {
                        // With no rows or an empty first CUR_ID, the system currency is requested
                        // from the SCur_id.rem service. If that returns empty, the header falls
                        // back to the resource text keyed module.TableID.AMT.
                        Dictionary<string, object> inPara = new Dictionary<string, object>();
                        inPara.Add("CUR_IDFORSYS", "");
                        string curId = CStringDataManager.GetString("SCur_id.rem", inPara);
                        if (string.IsNullOrEmpty(curId))
                        {
                            dgs.HeaderText = ResourceHelper.ResourceManager[module + "." + dg.TableID + ".AMT", false];
                        }
                        else
                        {
                            dgs.HeaderText = curId;
                        }
                    }
                }
            }

            // The AMTN header is handled only when the grid lacks an AMT column, so at most one of
            // the two blocks changes a header per call. Its steps mirror the AMT block, including
            // the same .AMT resource key for the fallback.
            if (string.Compare(columnname, "AMTN") == 0 && !dg.DBGridTableStyle.GridColumnStyles.Contains("AMT") && dg.DBGridTableStyle.GridColumnStyles.Contains("AMTN"))
            {
                dgs = dg.DBGridTableStyle.GridColumnStyles["AMTN"];
                if (dt.Columns.Contains("CUR_ID"))
                {
                    string cur_id = null;
                    if (dt.Rows.Count > 0)
                    {
                        cur_id = dt.Rows[0]["CUR_ID"].ToString();
                    }
                    else
                    {
                        cur_id = "";
                    }
                    if (!string.IsNullOrEmpty(cur_id))
                    {
                        DataRow dr = new DataAssistant().LocalDataAssistant("CURID").Find(cur_id);
                        if (dr != null)
                        {
                            dgs.HeaderText = dr["NAME"].ToString();
                            return;
                        }
                    }
                    else
                    {
                        Dictionary<string, object> inPara = new Dictionary<string, object>();
                        inPara.Add("CUR_IDFORSYS", "");
                        string curId = CStringDataManager.GetString("SCur_id.rem", inPara);
                        if (string.IsNullOrEmpty(curId))
                        {
                            dgs.HeaderText = ResourceHelper.ResourceManager[module + "." + dg.TableID + ".AMT", false];
                            return;
                        }
                        else
                        {
                            dgs.HeaderText = curId;
                        }
                    }
                }
            }
        }

        public static int CharWidth(string str, Font font)
        {
            string theString = str;
            // A temporary Control supplies a Graphics for measuring, and both are disposed before
            // returning. The width is truncated to whole pixels, so 57.8 becomes 57.
            Control _control = new Control();
            Graphics _graphics = _control.CreateGraphics();
            SizeF size = _graphics.MeasureString(theString, font);
            _graphics.Dispose();
            _control.Dispose();
            return (int)size.Width;
        }

        /// <summary>
        /// 格式化眼镜录入有关列值显示
        /// </summary>
        /// <param name="dg"></param>
        public static void FormatColumnGlassesForDG(CDataGrid dg)
        {
            // Configures eyewear columns by mapping name, compared in upper case. Each column gets
            // a fixed width, an N0/N1/N2 format, or a FormatText handler that replaces stored
            // codes with display text.
            foreach (DataGridColumnStyle dgc in dg.DBGridTableStyle.GridColumnStyles)
            {
                if (dgc is CGridTextBoxColumn)
                {
                    if (dgc as CGridTextBoxColumn != null)
                    {
                        var cColumn = dgc as CGridTextBoxColumn;
                        switch (dgc.MappingName.ToUpper())
                        {
                            case "LR_ID":
                                cColumn.Width = 50;
                                break;

                            case "USE_ID":
                                // Each handler is removed before it is added, so calling this
                                // method again on the same grid does not attach it twice. Removing
                                // a handler that is not attached does nothing.
                                cColumn.FormatText -= new FormatTextEventHandler(_txtColGlasses1_FormatText);
                                cColumn.FormatText += new FormatTextEventHandler(_txtColGlasses1_FormatText);
                                break;

                            case "YXL":
                                cColumn.Format = "N1";
                                break;

                            case "ZJ":
                                cColumn.Format = "N1";
                                break;

                            // Sphere and cylinder values, like ADD_L below, get two decimals plus
                            // the handler that prefixes positive values with a plus sign.
                            case "SPH":
                            case "SPH1":
                            case "CYL":
                            case "CYL1":
                                cColumn.Format = "N2";
                                cColumn.FormatText -= new FormatTextEventHandler(_txtColGlasses_FormatText);
                                cColumn.FormatText += new FormatTextEventHandler(_txtColGlasses_FormatText);
                                break;

                            case "AXIS":
                                cColumn.Format = "N0";
                                break;

                            case "PRISM":
                                cColumn.Format = "N0";
                                break;

                            case "BASE":
                                cColumn.Format = "N0";
                                break;

                            case "BASE1":
                                cColumn.FormatText -= new FormatTextEventHandler(_txtColGlasses2_FormatText);
                                cColumn.FormatText += new FormatTextEventHandler(_txtColGlasses2_FormatText);
                                break;

                            case "V":
                                cColumn.Format = "N1";
                                break;

                            case "BC":
                                cColumn.Format = "N1";
                                break;

                            case "ADD_L":
                                cColumn.Format = "N2";
                                cColumn.FormatText -= new FormatTextEventHandler(_txtColGlasses_FormatText);
                                cColumn.FormatText += new FormatTextEventHandler(_txtColGlasses_FormatText);
                                break;

                            case "BV":
                                cColumn.Format = "N1";
                                break;

                            case "TD_ID":
                                cColumn.FormatText -= new FormatTextEventHandler(_txtColGlasses3_FormatText);
                                cColumn.FormatText += new FormatTextEventHandler(_txtColGlasses3_FormatText);
                                break;

                            case "PD_OLD":
                            case "RPD_OLD":
                            case "LPD_OLD":
                            case "GXJ_OLD":
                            case "RH_OLD":
                            case "LH_OLD":
                            case "PD_NEW":
                            case "RPD_NEW":
                            case "LPD_NEW":
                            case "GXJ_NEW":
                            case "RH_NEW":
                            case "LH_NEW":
                                cColumn.Format = "N1";
                                break;

                            default:
                                break;
                        }
                    }
                }
            }
        }

        private static void _txtColGlasses3_FormatText(object sender, FormatTextArgs e)
        {
            // Maps stored codes 1 and 2 to fixed channel texts. Any other value keeps its existing
            // display text.
            switch (e.ValueMember.ToString())
            {
                case "1":
                    e.DisplayMember = "豪雅:长通道14MM";
                    break;

                case "2":
                    e.DisplayMember = "豪雅:短通道11MM";
                    break;

                default:
                    break;
            }
        }

        private static void _txtColGlasses2_FormatText(object sender, FormatTextArgs e)
        {
            // Maps an empty value and codes 1 to 4 to direction texts. Other values keep their
            // display text.
            switch (e.ValueMember.ToString())
            {
                case "":
                    e.DisplayMember = "空";
                    break;

                case "1":
                    e.DisplayMember = "向上";
                    break;

                case "2":
                    e.DisplayMember = "向下";
                    break;

                case "3":
                    e.DisplayMember = "向内";
                    break;

                case "4":
                    e.DisplayMember = "向外";
                    break;

                default:
                    break;
            }
        }

        private static void _txtColGlasses1_FormatText(object sender, FormatTextArgs e)
        {
            // Codes 1 to 4 take their display text from resource keys under INV.TF_POSYL. Other
            // values are unchanged.
            switch (e.ValueMember.ToString())
            {
                case "1":
                    e.DisplayMember = ResourceHelper.ResourceManager["INV.TF_POSYL.FARAWAY"];
                    break;

                case "2":
                    e.DisplayMember = ResourceHelper.ResourceManager["INV.TF_POSYL.NEAR"];
                    break;

                case "3":
                    e.DisplayMember = ResourceHelper.ResourceManager["INV.TF_POSYL.MULTIPURPOSE"];
                    break;

                case "4":
                    e.DisplayMember = ResourceHelper.ResourceManager["INV.TF_POSYL.STEALTH"];
                    break;

                default:
                    break;
            }
        }

        private static void _txtColGlasses_FormatText(object sender, FormatTextArgs e)
        {
            // Only values above zero get a leading '+'. The text is built from the raw value's
            // ToString rather than the N2 format, so a stored 1.25 shows as +1.25. Zero and
            // negative values keep their normal text.
            if (Convert2Decimal(e.ValueMember) > 0)
            {
                e.DisplayMember = "+" + e.ValueMember.ToString();
            }
        }
    }
}
