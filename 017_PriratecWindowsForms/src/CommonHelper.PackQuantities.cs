/*
 * Helper routines for document detail rows and document-type rules. Three CalculatePak variants
 * take a product's pack conversion factor and per-pack weights and volume from locally cached
 * tables and turn a row's quantity into pack counts, weights and volume. They write straight into
 * the caller's DataRow, and each variant reads and writes its own set of columns. Other helpers
 * read company switches to decide per document type, build SQL filter fragments, ask the server
 * for close-date and permission-scope checks, collect DataSet row and column errors, and work out
 * a row's amount, unit price or discount from its other amount fields.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using Priratec.Global;
using Priratec.RemotingManagement.Data;
using Priratec.Common.CommonVar;
using System.Resources;
using System.Data;
using Priratec.Design.Windows;
using System.Windows.Forms;
using System.Collections.Generic;
using static Priratec.Global.CompHelper;
using System.Management;
using Newtonsoft.Json;



namespace Priratec.Windows.Forms
{
    public static partial class CommonHelper
    {
        #region 物料編號屬性設置
        /// <summary>
        /// 只包含英文、數字及部分符號
        /// </summary>
        /// <param name="content">内容</param>
        /// <returns></returns>
        public static bool IsMatch(string content)
        {
            // The pattern is a character class, so each match is exactly one character; the match
            // count can only equal the length when every character belongs to the class. An empty
            // string gives 0 == 0 and returns true.
            System.Text.RegularExpressions.Regex Reg = new System.Text.RegularExpressions.Regex("[!$(-*--.0-:<-~]");
            return (content.Length == Reg.Matches(content).Count);
        }
        #endregion


        #region 返回異常
        public static void PublishException(Exception ex)
        {
            Exception InnerException = ex;

            // Walks the exception and each nested InnerException in turn. If any of them carries
            // one of the seven RCID messages below, the outermost exception passed in is thrown,
            // not the inner one that matched.
            while (true)
            {
                // A match needs the whole message to be equal, case included; a message that only
                // contains one of these codes does not match.
                if (InnerException.Message == "RCID=COMMON.HINT.AUTHTIMEOUT")
                {
                    throw ex;
                }
                if (InnerException.Message == "RCID=COMMON.HINT.AUTHINVALID")
                {
                    throw ex;
                }
                if (InnerException.Message == "RCID=COMMON.HINT.DATABASEINVALID")
                {
                    throw ex;
                }
                if (InnerException.Message == "RCID=COMMON.HINT.COMPNOINVALID")
                {
                    throw ex;
                }
                if (InnerException.Message == "RCID=COMMON.HINT.REGERRKEY")
                {
                    throw ex;
                }
                if (InnerException.Message == "RCID=COMMON.HINT.REGERRMSG_MAC")
                {
                    throw ex;
                }
                if (InnerException.Message == "RCID=COMMON.HINT.REGERRMSG_INVALID")
                {
                    throw ex;
                }
                // The end of the chain was reached with no listed code, so the method returns
                // normally and the exception is not rethrown here.
                if (InnerException.InnerException == null)
                {
                    break;
                }
                InnerException = InnerException.InnerException;
            }

        }
        #endregion

        #region 禁止所有單別記帳處理
        public static bool CheckBilType(string billId)
        {
            // Company switch: "F" or empty turns the check off for all documents, "T" turns it on
            // for all, and any other value is read as a semicolon-separated list of document types
            // it covers.
            string val = Priratec.Global.CompHelper.Information.CompanyInfo.CHK_BILTYPE;
            if ((val == "F") || (String.IsNullOrEmpty(val)))
            {
                return true;
            }
            else if (val == "T")
            {
                return false;
            }
            else
            {
                // Adding a semicolon on each side lets every entry, including the first and last,
                // be matched as ";id;". For example "SA;PC" becomes ";SA;PC;", so "PC" is found
                // but "P" is not. Found means false: this document type is blocked.
                val = ";" + val + ";";
                if (val.IndexOf(";" + billId + ";") >= 0)
                {
                    return false;
                }
                return true;
            }
        }
        #endregion


        /// <summary>
        /// 傳票是否強制要棄稅號資料不同
        /// </summary>
        /// <param name="billId"></param>
        /// <returns></returns>
        public static bool CheckTaxIddiff(string billId)
        {
            // Reads the same kind of switch as CheckBilType but from SystemInfo, and with the
            // opposite meaning: "T" or a listed type returns true, while "F" or empty returns
            // false.
            string val = Priratec.Global.CompHelper.Information.SystemInfo.CHKTAX_IDDIFF;
            if ((val == "F") || (String.IsNullOrEmpty(val)))
            {
                return false;
            }
            else if (val == "T")
            {
                return true;
            }
            else
            {
                // Same semicolon wrapping as in CheckBilType, so only whole entries match. A
                // listed billId returns true.
                val = ";" + val + ";";
                if (val.IndexOf(";" + billId + ";") >= 0)
                {
                    return true;
                }
                return false;
            }
        }

        #region 計算關帳日
        /// <summary>
        /// 抓取關帳日
        /// </summary>
        /// <param name="billDD">單據日期</param>
        /// <param name="dep">部門</param>
        /// <param name="fieldName">銷貨/採購</param>
        /// <param name="bil_id">單別</param>
        /// <returns></returns>
        public static bool HasCloseBill(DateTime billDD, string dep, string fieldName, string bil_id)
        {
            // The empty "HasCloseBill" entry marks which check is being asked for. The other four
            // entries carry the bill date, department, field name and bill type. The server's
            // "MRPHelper.rem" handler decides the answer, and nothing is computed on the client.
            Dictionary<string, object> rq = new Dictionary<string, object>();
            rq.Add("HasCloseBill", "");
            rq.Add("billDD", billDD);
            rq.Add("dep", dep);
            rq.Add("fieldName", fieldName);
            rq.Add("bil_id", bil_id);
            return CBooleanDataManager.GetBoolean("MRPHelper.rem", rq);
        }
        #endregion



        //單身物料計價包裝
        public static void CalculatePak(DataRow dr, bool qz, bool flag)
        {
            // Reading a column of a deleted row throws, and a detached row has no table context,
            // so both are left untouched.
            if (dr.RowState == DataRowState.Deleted || dr.RowState == DataRowState.Detached)
            {
                return;
            }

            // A non-empty BZ_KND marks a combination-price row. Its weights come from the BZZL
            // table rather than from the product master.
            if (dr.Table.Columns.Contains("BZ_KND") && !string.IsNullOrEmpty(dr["BZ_KND"].ToString()))
            {
                //來源於組合價
                if (dr.Table.Columns.Contains("PRD_NO"))
                {
                    // BZZL is looked up by the BZ_KND and PRD_NO pair. If PRD_NO is missing from
                    // the table or no BZZL row matches, the row keeps its current values.
                    DataRow dr_BZZL = new DataAssistant().LocalDataAssistant("BZZL").Find(dr["BZ_KND"].ToString(), dr["PRD_NO"].ToString());
                    if (dr_BZZL != null)
                    {
                        // Scales the BZZL per-pack weight by QTY / QTY_BAS. For example PAK_NW 2,
                        // QTY 10 and QTY_BAS 5 give nw = 4, and a detail QTY of 3 then writes
                        // PAK_NW 12.
                        decimal nw = Convert2Decimal(dr_BZZL["PAK_NW"]) * Convert2Decimal(dr_BZZL["QTY"]) / Convert2Decimal(dr_BZZL["QTY_BAS"]);
                        decimal gw = Convert2Decimal(dr_BZZL["PAK_GW"]) * Convert2Decimal(dr_BZZL["QTY"]) / Convert2Decimal(dr_BZZL["QTY_BAS"]);
                        dr["PAK_NW"] = Convert2Decimal(dr["QTY"]) * nw;
                        dr["PAK_GW"] = Convert2Decimal(dr["QTY"]) * gw;
                    }
                }
            }
            else
            {
                //來源為一般商品
                DataRow dr_prdt = new DataAssistant().LocalDataAssistant("PRDT").Find(dr["PRD_NO"]);
                // If the product is not in the local PRDT table, this method changes nothing.
                // CalculatePak3 clears the pack fields in that case instead.
                if (dr_prdt != null)
                {
                    decimal pakexc = 0;
                    decimal qty = 0;
                    //優先取明細轉換量計算
                    if (!string.IsNullOrEmpty(dr["PAK_EXC"].ToString()) && !flag)
                    {
                        // A factor already on the row wins unless flag is set. With flag true, the
                        // product master's factor is always used.
                        pakexc = Convert.ToDecimal(dr["PAK_EXC"]);
                    }
                    //提前求出量
                    if (pakexc == 0 && !string.IsNullOrEmpty(dr_prdt["PAK_EXC"].ToString()))
                    {
                        // A row factor of 0 is treated as missing, so the product's PAK_EXC is
                        // used. If both are empty or 0, the row's pack fields are cleared below.
                        pakexc = Convert.ToDecimal(dr_prdt["PAK_EXC"]);
                    }
                    if (!string.IsNullOrEmpty(dr["QTY"].ToString()))
                    {
                        qty = Convert.ToDecimal(dr["QTY"]);
                        string unit = dr["UNIT"].ToString();
                        // Unit "2" or "3" means the quantity is in a secondary unit, so it is
                        // converted to base units with the product's PK2_QTY or PK3_QTY. For
                        // example QTY 4, UNIT "2" and PK2_QTY 12 give 48. Any other unit uses QTY
                        // as it is.
                        if (unit == "2" || unit == "3")
                        {
                            if (!string.IsNullOrEmpty(dr_prdt["PK" + unit + "_QTY"].ToString()))
                            {
                                qty = qty * Convert.ToDecimal(dr_prdt["PK" + unit + "_QTY"]);
                            }
                        }
                    }

                    // A zero quantity or a zero factor would give no packs or a division by zero,
                    // so either one sends the row to the clearing branch.
                    if (qty != 0 && pakexc != 0)
                    {
                        // Units the user has already filled in are kept, unless flag asks for
                        // every value to be reloaded from the product.
                        if (string.IsNullOrEmpty(dr["PAK_WEIGHT_UNIT"].ToString()) || flag)
                        {
                            dr["PAK_WEIGHT_UNIT"] = dr_prdt["PAK_WEIGHT_UNIT"];
                        }
                        if (string.IsNullOrEmpty(dr["PAK_MEAST_UNIT"].ToString()) || flag)
                        {
                            dr["PAK_MEAST_UNIT"] = dr_prdt["PAK_MEAST_UNIT"];
                        }

                        // The factor used is written back, so the next call with flag false picks
                        // up this same value.
                        dr["PAK_EXC"] = pakexc;
                        //轉換量
                        decimal unitqty = 0;
                        if (qz)
                        {
                            // When qz is set, the displayed pack count is rounded up to whole
                            // packs. The weight and volume below use the rounded ratio from the
                            // next line, not this whole number. With qty 48 and factor 10,
                            // PAK_UNIT shows 5 packs while the weights are worked from 4.8.
                            unitqty = Math.Ceiling(qty / pakexc);
                            dr["PAK_UNIT"] = unitqty.ToString() + dr_prdt["PAK_UNIT"].ToString();
                            unitqty = Math.Round(qty / pakexc, Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_QTY);
                        }
                        else
                        {
                            // The ratio is rounded to the POI_QTY decimal places, and PAK_UNIT is
                            // formatted with that many decimals before the product's pack unit.
                            // With POI_QTY 2, 48 / 10 gives "4.80".
                            unitqty = Math.Round(qty / pakexc, Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_QTY);
                            dr["PAK_UNIT"] = string.Format("{0:F" + Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_QTY + "}", unitqty) + dr_prdt["PAK_UNIT"].ToString();
                        }

                        // Volume, gross weight and net weight are each the unit count times the
                        // product's per-pack value. A blank product value clears the row field
                        // rather than writing 0.
                        if (!string.IsNullOrEmpty(dr_prdt["PAK_MEAST"].ToString()))
                        {
                            dr["PAK_MEAST"] = unitqty * Convert.ToDecimal(dr_prdt["PAK_MEAST"]);
                        }
                        else
                        {
                            dr["PAK_MEAST"] = DBNull.Value;
                        }


                        if (!string.IsNullOrEmpty(dr_prdt["PAK_GW"].ToString()))
                        {
                            dr["PAK_GW"] = unitqty * Convert.ToDecimal(dr_prdt["PAK_GW"]);
                        }
                        else
                        {
                            dr["PAK_GW"] = DBNull.Value;
                        }

                        if (!string.IsNullOrEmpty(dr_prdt["PAK_NW"].ToString()))
                        {
                            dr["PAK_NW"] = unitqty * Convert.ToDecimal(dr_prdt["PAK_NW"]);

                        }
                        else
                        {
                            dr["PAK_NW"] = DBNull.Value;
                        }
                    }
                    else
                    {
                        // Clears all seven pack fields together, so a later recalculation starts
                        // with none of the old values.
                        dr["PAK_UNIT"] = DBNull.Value;
                        dr["PAK_WEIGHT_UNIT"] = DBNull.Value;
                        dr["PAK_MEAST"] = DBNull.Value;
                        dr["PAK_MEAST_UNIT"] = DBNull.Value;
                        dr["PAK_GW"] = DBNull.Value;
                        dr["PAK_EXC"] = DBNull.Value;
                        dr["PAK_NW"] = DBNull.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Same calculation as CalculatePak, but it reads the product, quantity and unit from
        /// BZ_KND_1, PRD_NO_1, QTY_1 and UNIT_1, and it still writes the shared PAK_* columns. It
        /// skips only deleted rows, not detached ones. With qz set, the weights use the whole
        /// rounded-up pack count, so 48 / 10 gives weights for 5 packs. A product missing from PRDT
        /// clears the pack fields.
        /// </summary>
        public static void CalculatePak3(DataRow dr, bool qz, bool flag)
        {
            if (dr.RowState == DataRowState.Deleted)
            {
                return;
            }

            if (dr.Table.Columns.Contains("BZ_KND_1") && !string.IsNullOrEmpty(dr["BZ_KND_1"].ToString()))
            {
                //來源於組合價
                if (dr.Table.Columns.Contains("PRD_NO_1"))
                {
                    DataRow dr_BZZL = new DataAssistant().LocalDataAssistant("BZZL").Find(dr["BZ_KND_1"].ToString(), dr["PRD_NO_1"].ToString());
                    if (dr_BZZL != null)
                    {
                        // The combination-price weights use Convert.ToDecimal here, where
                        // CalculatePak uses Convert2Decimal. The formula is PAK_NW × QTY / QTY_BAS
                        // per unit.
                        decimal nw = Convert.ToDecimal(dr_BZZL["PAK_NW"]) * Convert.ToDecimal(dr_BZZL["QTY"]) / Convert.ToDecimal(dr_BZZL["QTY_BAS"]);
                        decimal gw = Convert.ToDecimal(dr_BZZL["PAK_GW"]) * Convert.ToDecimal(dr_BZZL["QTY"]) / Convert.ToDecimal(dr_BZZL["QTY_BAS"]);
                        dr["PAK_NW"] = Convert.ToDecimal(dr["QTY"]) * nw;
                        dr["PAK_GW"] = Convert.ToDecimal(dr["QTY"]) * gw;
                    }
                }
            }
            else
            {
                //來源為一般商品
                DataRow dr_prdt = new DataAssistant().LocalDataAssistant("PRDT").Find(dr["PRD_NO_1"]);
                if (dr_prdt != null)
                {
                    decimal pakexc = 0;
                    decimal qty = 0;
                    //優先取明細轉換量計算
                    if (!string.IsNullOrEmpty(dr["PAK_EXC"].ToString()) && !flag)
                    {
                        pakexc = Convert.ToDecimal(dr["PAK_EXC"]);
                    }
                    //提前求出量
                    if (pakexc == 0 && !string.IsNullOrEmpty(dr_prdt["PAK_EXC"].ToString()))
                    {
                        pakexc = Convert.ToDecimal(dr_prdt["PAK_EXC"]);
                    }
                    if (!string.IsNullOrEmpty(dr["QTY_1"].ToString()))
                    {
                        qty = Convert.ToDecimal(dr["QTY_1"]);
                        string unit = dr["UNIT_1"].ToString();
                        if (unit == "2" || unit == "3")
                        {
                            if (!string.IsNullOrEmpty(dr_prdt["PK" + unit + "_QTY"].ToString()))
                            {
                                qty = qty * Convert.ToDecimal(dr_prdt["PK" + unit + "_QTY"]);
                            }
                        }
                    }

                    if (qty != 0 && pakexc != 0)
                    {
                        if (string.IsNullOrEmpty(dr["PAK_WEIGHT_UNIT"].ToString()) || flag)
                        {
                            dr["PAK_WEIGHT_UNIT"] = dr_prdt["PAK_WEIGHT_UNIT"];
                        }
                        if (string.IsNullOrEmpty(dr["PAK_MEAST_UNIT"].ToString()) || flag)
                        {
                            dr["PAK_MEAST_UNIT"] = dr_prdt["PAK_MEAST_UNIT"];
                        }

                        dr["PAK_EXC"] = pakexc;
                        //轉換量
                        decimal unitqty = 0;
                        if (qz)
                        {
                            // Unlike CalculatePak, unitqty keeps this whole pack count, so the
                            // volume and weights below are worked from it.
                            unitqty = Math.Ceiling(qty / pakexc);
                            dr["PAK_UNIT"] = unitqty.ToString() + dr_prdt["PAK_UNIT"].ToString();
                        }
                        else
                        {
                            unitqty = Math.Round(qty / pakexc, Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_QTY);
                            dr["PAK_UNIT"] = string.Format("{0:F" + Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_QTY + "}", unitqty) + dr_prdt["PAK_UNIT"].ToString();
                        }

                        if (!string.IsNullOrEmpty(dr_prdt["PAK_MEAST"].ToString()))
                        {
                            dr["PAK_MEAST"] = unitqty * Convert.ToDecimal(dr_prdt["PAK_MEAST"]);
                        }
                        else
                        {
                            dr["PAK_MEAST"] = DBNull.Value;
                        }


                        if (!string.IsNullOrEmpty(dr_prdt["PAK_GW"].ToString()))
                        {
                            dr["PAK_GW"] = unitqty * Convert.ToDecimal(dr_prdt["PAK_GW"]);
                        }
                        else
                        {
                            dr["PAK_GW"] = DBNull.Value;
                        }

                        if (!string.IsNullOrEmpty(dr_prdt["PAK_NW"].ToString()))
                        {
                            dr["PAK_NW"] = unitqty * Convert.ToDecimal(dr_prdt["PAK_NW"]);

                        }
                        else
                        {
                            dr["PAK_NW"] = DBNull.Value;
                        }
                    }
                    else
                    {
                        dr["PAK_UNIT"] = DBNull.Value;
                        dr["PAK_WEIGHT_UNIT"] = DBNull.Value;
                        dr["PAK_MEAST"] = DBNull.Value;
                        dr["PAK_MEAST_UNIT"] = DBNull.Value;
                        dr["PAK_GW"] = DBNull.Value;
                        dr["PAK_EXC"] = DBNull.Value;
                        dr["PAK_NW"] = DBNull.Value;
                    }
                }
                else
                {
                    // The product was not found, so the pack fields are cleared rather than left
                    // with values from an earlier product.
                    dr["PAK_UNIT"] = DBNull.Value;
                    dr["PAK_WEIGHT_UNIT"] = DBNull.Value;
                    dr["PAK_MEAST"] = DBNull.Value;
                    dr["PAK_MEAST_UNIT"] = DBNull.Value;
                    dr["PAK_GW"] = DBNull.Value;
                    dr["PAK_EXC"] = DBNull.Value;
                    dr["PAK_NW"] = DBNull.Value;
                }
            }
        }



        /// <summary>
        /// 單據資料過濾
        /// </summary>
        /// <param name="tmpId"></param>
        /// <param name="bilId"></param>
        /// <returns></returns>
        public static string GetBilTypeFilter(string tmpId, string bilId)
        {
            // Each value goes through EscapeSqlValue before it is joined into the filter text.
            string usr = EscapeSqlValue(LoginUserHelper.USERID);
            tmpId = EscapeSqlValue(tmpId);
            bilId = EscapeSqlValue(bilId);
            // Keeps BIL_SPC rows whose BIL_ID is tmpId. Then a user with no BIL_TYPE rows for
            // bilId sees every type, and a user with some BIL_TYPE rows sees only the types whose
            // BIL_TYPE equals BIL_SPC.SPC_NO. The outer query must therefore expose BIL_SPC.
            return "((BIL_ID='" + tmpId + "') And ( (Not Exists(Select BIL_TYPE.USR From BIL_TYPE Where BIL_TYPE.USR='" + usr + "' And BIL_TYPE.BIL_ID='" + bilId + "')) Or Exists(Select BIL_TYPE.BIL_TYPE From BIL_TYPE Where BIL_TYPE.USR='" + usr + "' And BIL_TYPE.BIL_ID='" + bilId + "' And BIL_TYPE.BIL_TYPE=BIL_SPC.SPC_NO)) ) ";
        }


        public static string GetVohIdFromBilType(string tmpId, string spcID, string spcNo, string bilId, string defVoh)
        {

            string vohID = defVoh;
            // The BILTYPE_VOH lookup uses all four keys. If nothing matches, defVoh is returned.
            // If a row matches with a null VOH_ID, the result is an empty string, because DBNull
            // converts to "".
            DataRow dr = new DataAssistant().LocalDataAssistant("BILTYPE_VOH").Find(tmpId, spcID, spcNo, bilId);
            if (dr != null)
            {
                vohID = dr["VOH_ID"].ToString();
            }
            return vohID;
        }

        //單身物料計價包裝
        /// <summary>
        /// 單身物料計價包裝
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="qz">是否取整</param>
        /// <param name="flag"></param>
        public static void CalculatePak2(DataRow dr, bool qz, bool flag)
        {
            // Fills a packing-list layout: whole packs, leftover quantity, per-pack and total
            // weights, and volume worked from dimensions. It writes different columns from
            // CalculatePak. Only deleted rows are skipped.
            if (dr.RowState == DataRowState.Deleted)
            {
                return;
            }

            if (dr.Table.Columns.Contains("BZ_KND") && !string.IsNullOrEmpty(dr["BZ_KND"].ToString()))
            {
                //來源於組合價
                if (dr.Table.Columns.Contains("PRD_NO"))
                {
                    DataRow dr_BZZL = new DataAssistant().LocalDataAssistant("BZZL").Find(dr["BZ_KND"].ToString(), dr["PRD_NO"].ToString());
                    if (dr_BZZL != null)
                    {
                        // For combination-price rows, per-pack NW and GW come from BZZL scaled by
                        // QTY / QTY_BAS and are then multiplied by the row QTY, as in CalculatePak
                        // but with the NW/GW columns.
                        decimal nw = Convert.ToDecimal(dr_BZZL["NW"]) * Convert.ToDecimal(dr_BZZL["QTY"]) / Convert.ToDecimal(dr_BZZL["QTY_BAS"]);
                        decimal gw = Convert.ToDecimal(dr_BZZL["GW"]) * Convert.ToDecimal(dr_BZZL["QTY"]) / Convert.ToDecimal(dr_BZZL["QTY_BAS"]);
                        dr["NW"] = Convert.ToDecimal(dr["QTY"]) * nw;
                        dr["GW"] = Convert.ToDecimal(dr["QTY"]) * gw;
                    }
                }
            }
            else
            {
                //來源為一般商品
                DataRow dr_prdt = new DataAssistant().LocalDataAssistant("PRDT").Find(dr["PRD_NO"]);
                // A product missing from PRDT leaves the row unchanged.
                if (dr_prdt != null)
                {
                    decimal pakexc = 0;
                    decimal qty = 0;
                    //優先取明細轉換量計算
                    if (!string.IsNullOrEmpty(dr["PAK_EXC"].ToString()) && !flag)
                    {
                        pakexc = Convert.ToDecimal(dr["PAK_EXC"]);
                    }
                    //提前求出量
                    if (pakexc == 0 && !string.IsNullOrEmpty(dr_prdt["PAK_EXC"].ToString()))
                    {
                        pakexc = Convert.ToDecimal(dr_prdt["PAK_EXC"]);
                    }

                    if (!string.IsNullOrEmpty(dr["QTY"].ToString()))
                    {
                        qty = Convert.ToDecimal(dr["QTY"]);
                        string unit = dr["UNIT"].ToString();
                        if (unit == "2" || unit == "3")
                        {
                            if (!string.IsNullOrEmpty(dr_prdt["PK" + unit + "_QTY"].ToString()))
                            {
                                qty = qty * Convert.ToDecimal(dr_prdt["PK" + unit + "_QTY"]);
                            }
                        }
                    }

                    if (qty != 0 && pakexc != 0)
                    {
                        //轉換量
                        decimal unitqty = 0;
                        if (qz)
                        {
                            // When qz is set, the count is rounded down, so only full packs are
                            // counted and the remainder goes to QTY_L. With qty 48 and factor 10,
                            // QTY_PAK is 4 and QTY_L is 8.
                            unitqty = Math.Floor(qty / pakexc);
                        }
                        else
                        {
                            // Without qz, the ratio is rounded to POI_QTY decimals, and QTY_L only
                            // holds the rounding gap. For example qty 10, factor 3 and 2 decimals
                            // give 3.33 packs and QTY_L 10 − 9.99 = 0.01.
                            unitqty = Math.Round(qty / pakexc, Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_QTY);
                        }

                        // Here PAK_UNIT holds only the product's pack unit text. The count goes to
                        // QTY_PAK.
                        dr["PAK_UNIT"] = dr_prdt["PAK_UNIT"].ToString();
                        dr["PAK_EXC"] = pakexc;

                        if (!string.IsNullOrEmpty(dr_prdt["PAK_NW"].ToString()))
                        {
                            // NW and GW hold per-pack values taken from the product. A blank
                            // product value becomes 0, so the totals below still come out as
                            // numbers.
                            dr["NW"] = Convert.ToDecimal(dr_prdt["PAK_NW"]);
                        }
                        else
                        {
                            dr["NW"] = 0;
                        }

                        if (!string.IsNullOrEmpty(dr_prdt["PAK_GW"].ToString()))
                        {
                            dr["GW"] = Convert.ToDecimal(dr_prdt["PAK_GW"]);
                        }
                        else
                        {
                            dr["GW"] = 0;
                        }


                        dr["QTY_PAK"] = unitqty;
                        dr["QTY_L"] = qty - pakexc * unitqty;
                        // The totals are per-pack weight times the pack count. For example NW 2.5
                        // with 4 packs gives NW_T 10.
                        dr["NW_T"] = unitqty * Convert.ToDecimal(dr["NW"]);
                        dr["GW_T"] = unitqty * Convert.ToDecimal(dr["GW"]);

                        // Blank dimensions default to 0 and Parm1 defaults to 1, so the volume
                        // product below always has four numbers. Any missing dimension makes the
                        // volume 0.
                        if (string.IsNullOrEmpty(dr["LENG"].ToString()))
                        {
                            dr["LENG"] = 0;
                        }
                        if (string.IsNullOrEmpty(dr["WIDTH"].ToString()))
                        {
                            dr["WIDTH"] = 0;
                        }
                        if (string.IsNullOrEmpty(dr["HIGH"].ToString()))
                        {
                            dr["HIGH"] = 0;
                        }
                        if (string.IsNullOrEmpty(dr["Parm1"].ToString()))
                        {
                            dr["Parm1"] = 1;
                        }

                        // Volume per pack is LENG × WIDTH × HIGH × Parm1, and the total is that
                        // times the pack count. For example 0.5 × 0.4 × 0.3 × 1 = 0.06 per pack,
                        // or 0.24 for 4 packs.
                        dr["PAK_MEAST"] = Convert.ToDecimal(dr["LENG"]) * Convert.ToDecimal(dr["WIDTH"]) * Convert.ToDecimal(dr["HIGH"]) * Convert.ToDecimal(dr["Parm1"]);
                        dr["PAK_MEAST_T"] = Convert.ToDecimal(dr["PAK_MEAST"]) * unitqty;
                    }
                    else
                    {
                        // Each column is checked for existence before it is cleared, because the
                        // layouts that use this method do not all have every column. PKUNIT is
                        // cleared here although the branch above never sets it.
                        if (dr.Table.Columns.Contains("PAK_EXC"))
                        {
                            dr["PAK_EXC"] = DBNull.Value;
                        }
                        if (dr.Table.Columns.Contains("NW"))
                        {
                            dr["NW"] = DBNull.Value;
                        }
                        if (dr.Table.Columns.Contains("GW"))
                        {
                            dr["GW"] = DBNull.Value;
                        }
                        if (dr.Table.Columns.Contains("QTY_PAK"))
                        {
                            dr["QTY_PAK"] = DBNull.Value;
                        }
                        if (dr.Table.Columns.Contains("QTY_L"))
                        {
                            dr["QTY_L"] = DBNull.Value;
                        }
                        if (dr.Table.Columns.Contains("NW_T"))
                        {
                            dr["NW_T"] = DBNull.Value;
                        }
                        if (dr.Table.Columns.Contains("GW_T"))
                        {
                            dr["GW_T"] = DBNull.Value;
                        }
                        if (dr.Table.Columns.Contains("LENG"))
                        {
                            dr["LENG"] = DBNull.Value;
                        }
                        if (dr.Table.Columns.Contains("WIDTH"))
                        {
                            dr["WIDTH"] = DBNull.Value;
                        }
                        if (dr.Table.Columns.Contains("HIGH"))
                        {
                            dr["HIGH"] = DBNull.Value;
                        }
                        if (dr.Table.Columns.Contains("PKUNIT"))
                        {
                            dr["PKUNIT"] = DBNull.Value;
                        }
                        if (dr.Table.Columns.Contains("Parm1"))
                        {
                            dr["Parm1"] = DBNull.Value;
                        }
                        if (dr.Table.Columns.Contains("PAK_MEAST"))
                        {
                            dr["PAK_MEAST"] = DBNull.Value;
                        }
                        if (dr.Table.Columns.Contains("PAK_MEAST_T"))
                        {
                            dr["PAK_MEAST_T"] = DBNull.Value;
                        }
                        if (dr.Table.Columns.Contains("PAK_UNIT"))
                        {
                            dr["PAK_UNIT"] = DBNull.Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 根據控制項查詢密碼temp數據是否分別存在
        /// </summary>
        /// <param name="dictSpcType">key-value要屬於SpcPswdHelper.SpcTempType/value 字符串結尾用,隔開,沒有類型值用null</param>
        /// <param name="compBoss"  >是否為上級公司</param>
        /// <returns></returns>
        public static StringBuilder GetSpcPswdTempReturnExistWhereStr(Dictionary<SpcPswdHelper.SpcTempType, string> dictSpcType, string compBoss)
        {
            // Returns the EXISTS condition text that the server builds for the caller's permission
            // scope, with the company group condition from the first department value appended to
            // it.
            StringBuilder whereExists = new StringBuilder();

            //判斷條件數據是否存在
            string compStrWhere = " ";
            // Only the first comma-separated department value is passed to SetGroupSqlWhere, which
            // can extend compStrWhere through ref. The starting single space lets the length check
            // at the end tell whether anything was added.
            if ((dictSpcType.ContainsKey(SpcPswdHelper.SpcTempType.Department) == true)
                && (string.IsNullOrEmpty(dictSpcType[SpcPswdHelper.SpcTempType.Department]) == false))
            {
                SetGroupSqlWhere(dictSpcType[SpcPswdHelper.SpcTempType.Department].ToString().Split(',')[0], false, ref compStrWhere);
            }


            // When the general switch is on and the caller is not a superior company, every
            // requested type is sent as given. Otherwise the types whose own report switch is off
            // are removed first.
            if (IsOpenSpcCtrl() && compBoss != "T")
            {
                Dictionary<string, object> jsonInput = new Dictionary<string, object>();
                // Keys become enum names, so a member such as Department is sent as the string
                // "Department". A null value is sent as null.
                foreach (KeyValuePair<SpcPswdHelper.SpcTempType, string> dicRow in dictSpcType)
                {
                    jsonInput[dicRow.Key.ToString()] = dicRow.Value;
                }

                //客戶端直接傳給伺服器端做
                if (!jsonInput.ContainsKey("GET_SPC_PSWD_TEMP_EXIST_WHERE"))
                {
                    // This marker tells the SpcPswdTemp.rem handler which request this is. A value
                    // the caller has already set is not overwritten.
                    jsonInput["GET_SPC_PSWD_TEMP_EXIST_WHERE"] = "T";
                }

                Dictionary<string, object> json_data = CDictionaryDataManager.GetDictionary("SpcPswdTemp.rem", jsonInput);
                if (json_data != null)
                {
                    if (json_data.ContainsKey("EXIST_SQL") == true)
                    {
                        // The server's EXIST_SQL entry replaces the empty builder. If the reply is
                        // null or has no such key, the empty builder is returned, possibly with
                        // the group condition added.
                        whereExists = json_data["EXIST_SQL"] as StringBuilder;
                    }
                }
            }
            else
            {
                // This branch calls Remove on the caller's own dictionary, so the caller sees the
                // switched-off types gone after the call. Each check is a separate IsOpenSpcCtrl
                // request.
                if (dictSpcType.ContainsKey(SpcPswdHelper.SpcTempType.Department) == true && !IsOpenSpcCtrl("RPT_SPC_CTRL_DEP"))
                {
                    dictSpcType.Remove(SpcPswdHelper.SpcTempType.Department);
                }
                if (dictSpcType.ContainsKey(SpcPswdHelper.SpcTempType.Product) == true && !IsOpenSpcCtrl("RPT_SPC_CTRL_PRDT"))
                {
                    dictSpcType.Remove(SpcPswdHelper.SpcTempType.Product);
                }
                if (dictSpcType.ContainsKey(SpcPswdHelper.SpcTempType.Warehouse) == true && !IsOpenSpcCtrl("RPT_SPC_CTRL_WH"))
                {
                    dictSpcType.Remove(SpcPswdHelper.SpcTempType.Warehouse);
                }
                if (dictSpcType.ContainsKey(SpcPswdHelper.SpcTempType.Salesman) == true && !IsOpenSpcCtrl("RPT_SPC_CTRL_SALM"))
                {
                    dictSpcType.Remove(SpcPswdHelper.SpcTempType.Salesman);
                }
                if (dictSpcType.ContainsKey(SpcPswdHelper.SpcTempType.Customer) == true && !IsOpenSpcCtrl("RPT_SPC_CTRL_CUST"))
                {
                    dictSpcType.Remove(SpcPswdHelper.SpcTempType.Customer);
                }

                Dictionary<string, object> jsonInput = new Dictionary<string, object>();
                foreach (KeyValuePair<SpcPswdHelper.SpcTempType, string> dicRow in dictSpcType)
                {
                    jsonInput[dicRow.Key.ToString()] = dicRow.Value;
                }

                //客戶端直接傳給伺服器端做
                if (!jsonInput.ContainsKey("GET_SPC_PSWD_TEMP_EXIST_WHERE"))
                {
                    jsonInput["GET_SPC_PSWD_TEMP_EXIST_WHERE"] = "T";
                }

                Dictionary<string, object> json_data = CDictionaryDataManager.GetDictionary("SpcPswdTemp.rem", jsonInput);
                if (json_data != null)
                {
                    if (json_data.ContainsKey("EXIST_SQL") == true)
                    {
                        whereExists = json_data["EXIST_SQL"] as StringBuilder;
                    }
                }
            }

            // Only a group condition longer than the starting single space is appended.
            if (compStrWhere.Length > 1)
            {
                whereExists.Append(compStrWhere);
            }

            return whereExists;
        }

        /// <summary>
        /// Asks Report.rem for the "RPT_SPC_CTRL" setting. Only the exact string "T" counts as on;
        /// null, empty or any other value means off. Nothing is cached, so each call makes a new
        /// request.
        /// </summary>
        public static bool IsOpenSpcCtrl()
        {
            Dictionary<string, object> jsonInput = new Dictionary<string, object>();
            jsonInput["CTRL_ID"] = "RPT_SPC_CTRL";
            string open = CStringDataManager.GetString("Report.rem", jsonInput);

            return (open == "T");
        }

        /// <summary>
        /// 查詢開關 后台设定的時候開關的設定
        /// </summary>
        public static bool IsOpenSpcCtrl(string CTRL_ID)
        {
            // Same lookup as the overload without parameters, but for any control ID, such as the
            // per-type report switches used above.
            Dictionary<string, object> jsonInput = new Dictionary<string, object>();
            jsonInput["CTRL_ID"] = CTRL_ID;
            string open = CStringDataManager.GetString("Report.rem", jsonInput);
            return (open == "T");
        }

        public static bool CheckBacExist(string bacno, string curId, string id)
        {
            // An empty account type defaults to "1".
            if (string.IsNullOrEmpty(id)) id = "1";
            // The account number is left as a {0} placeholder and filled in by string.Format
            // below. ISNULL lets accounts with no currency match an empty curId.
            string sql = "( BACC_TYPE='" + EscapeSqlValue(id) + "' AND BACC_NO='{0}' AND ISNULL(CURID,'')='" + EscapeSqlValue(curId) + "' ) ";
            // When the company uses multiple currencies, an account of CUR_TYPE '3' with this
            // number and type also counts, whatever its currency.
            if (Priratec.Global.CompHelper.Information.CompanyInfo.ISMULTICUR_ID == "T")
                sql += "or (BACC_TYPE='" + EscapeSqlValue(id) + "' and CUR_TYPE='3' AND BACC_NO='{0}' ) ";
            // Runs the filter against the locally cached BACC table. Any matching row means the
            // account exists.
            return new DataAssistant().LocalDataAssistant("BACC").Select(string.Format(sql, EscapeSqlValue(bacno))).Length > 0;
        }

        /// <summary>
        /// 簡繁體轉換
        /// </summary>
        /// <param name="str"></param>
        /// <param name="toLang"></param>
        /// <returns></returns>
        public static string StringConvert(string str, Priratec.Global.ECollation toLang)
        {
            // BIG5 converts to traditional characters and GB to simplified. Any other collation
            // returns the string unchanged.
            if (toLang == ECollation.BIG5)
            {
                return Microsoft.VisualBasic.Strings.StrConv(str, Microsoft.VisualBasic.VbStrConv.TraditionalChinese, 0x409);
            }
            if (toLang == ECollation.GB)
            {
                return Microsoft.VisualBasic.Strings.StrConv(str, Microsoft.VisualBasic.VbStrConv.SimplifiedChinese, 0);
            }
            return str;
        }

        public static string GetErrorsString(DataSet ds)
        {
            // Gathers every row error and column error in the DataSet into one string, each
            // followed by ";". Trim removes only surrounding whitespace, so the result ends with
            // ";", for example "Qty required;Price invalid;". A DataSet without errors gives "".
            System.Text.StringBuilder sb = new System.Text.StringBuilder("");
            if (ds.HasErrors)
            {
                foreach (DataTable dt in ds.Tables)
                {
                    if (dt.HasErrors)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (dt.Rows[i].HasErrors)
                            {
                                if (dt.Rows[i].RowError.Length > 0)
                                {
                                    sb.Append(dt.Rows[i].RowError + ";");
                                }
                                DataColumn[] cols = dt.Rows[i].GetColumnsInError();
                                for (int j = 0; j < cols.Length; j++)
                                {
                                    sb.Append(dt.Rows[i].GetColumnError(cols[j]) + ";");
                                }
                            }
                        }
                    }
                }
            }
            return sb.ToString().Trim();
        }

        /// <summary>
        /// 獲取錯誤阿ErrorTable
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public static DataTable GetAllErrors(DataSet ds)
        {
            // Each error becomes a row named ONLINE_ERR: the table name, the column name (left
            // empty for a row-level error), ITM as the zero-based row index within its table, and
            // REM as the message.
            using (DataTable errTable = new DataTable())
            {
                errTable.TableName = "ONLINE_ERR";
                if (ds.HasErrors)
                {
                    // The errors are read from a copy, and the copy is disposed once all of them
                    // are collected.
                    DataSet dsCopy = ds.Copy();
                    // The columns are added only when the DataSet has errors. Without errors, the
                    // returned table has its name but no columns.
                    errTable.Columns.Add("TableName", System.Type.GetType("System.String"));
                    errTable.Columns.Add("ColumnName", System.Type.GetType("System.String"));
                    errTable.Columns.Add("ITM", System.Type.GetType("System.Int32"));
                    errTable.Columns.Add("REM", System.Type.GetType("System.String"));
                    foreach (DataTable dt in dsCopy.Tables)
                    {
                        if (dt.HasErrors)
                        {
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                if (dt.Rows[i].HasErrors)
                                {
                                    if (dt.Rows[i].RowError.Length > 0)
                                    {
                                        DataRow row = errTable.NewRow();
                                        row["TableName"] = dt.TableName;
                                        row["ITM"] = i;
                                        row["REM"] = dt.Rows[i].RowError;
                                        errTable.Rows.Add(row);
                                    }
                                    DataColumn[] cols = dt.Rows[i].GetColumnsInError();
                                    for (int j = 0; j < cols.Length; j++)
                                    {
                                        DataRow row = errTable.NewRow();
                                        row["TableName"] = dt.TableName;
                                        row["ColumnName"] = cols[j].ColumnName;
                                        row["ITM"] = i;
                                        row["REM"] = dt.Rows[i].GetColumnError(cols[j]);
                                        errTable.Rows.Add(row);
                                    }
                                }
                            }
                        }
                    }
                    dsCopy.Dispose();
                }
                return errTable;
            }
        }

        /// <summary>
        /// 計算金額
        /// </summary>
        public static void CalculateAmt(DataRow dataRow, string amtFieldName, string qtyFieldName, string upFieldName, string disCntFieldName, string amtDisCntFieldName, int amtChanged)
        {
            #region 取值
            // Missing quantity, price or amount are read as 0. The discount rate is a percentage
            // that defaults to 100, meaning no reduction.
            decimal qty = 0;
            decimal up = 0;
            decimal disCnt = 100;
            decimal amtDisCnt = 0;
            decimal amt = 0;
            if (!string.IsNullOrEmpty(dataRow[qtyFieldName].ToString()))
            {
                qty = Convert.ToDecimal(dataRow[qtyFieldName]);
            }
            if (!string.IsNullOrEmpty(dataRow[upFieldName].ToString()))
            {
                up = Convert.ToDecimal(dataRow[upFieldName]);
            }
            if (!string.IsNullOrEmpty(dataRow[amtFieldName].ToString()))
            {
                amt = Convert.ToDecimal(dataRow[amtFieldName]);
            }
            // The rate and amount-discount columns are optional. A missing column keeps the
            // default.
            if (dataRow.Table.Columns.Contains(disCntFieldName) && !string.IsNullOrEmpty(dataRow[disCntFieldName].ToString()))
            {
                disCnt = Convert.ToDecimal(dataRow[disCntFieldName]);
            }
            // A negative rate is a reduction from 100. For example −10 becomes 90.
            if (disCnt < 0)
            {
                disCnt = 100 + disCnt;
            }
            if (dataRow.Table.Columns.Contains(amtDisCntFieldName) && !string.IsNullOrEmpty(dataRow[amtDisCntFieldName].ToString()))
            {
                amtDisCnt = Convert.ToDecimal(dataRow[amtDisCntFieldName]);
            }
            #endregion

            #region 數量,單價,折扣率,折扣金額異動時計算金額
            // Only mode 0 recomputes the amount. The other modes keep the amount read from the
            // row, and use it afterwards to work out a unit price or a discount.
            switch (amtChanged)
            {
                case 0: //數量,單價,折扣率,折扣金額，異動時
                    // A rate of 0 is treated as no rate, not as a free item. For example qty 3,
                    // price 20, rate 90 and amount discount 5 give 3 × 20 × 0.9 − 5 = 49.
                    if (amtDisCnt != 0 && disCnt != 0)
                    {
                        amt = qty * up * disCnt / 100 - amtDisCnt;
                    }
                    else if (amtDisCnt != 0)
                    {
                        amt = qty * up - amtDisCnt;
                    }
                    else if (disCnt != 0)
                    {
                        amt = qty * up * disCnt / 100;
                    }
                    else
                    {
                        amt = qty * up;
                    }
                    break;
                default:
                    break;
            }
            #endregion
            //POS單數量=0時，金額設定為=0
            if (dataRow.Table.DataSet.ExtendedProperties.Contains("POSDATA") && qty == 0)
            {
                // In a DataSet marked POSDATA, a zero quantity forces the amount to 0 whatever the
                // other fields hold.
                amt = 0;
            }
            //將算得的值寫回
            dataRow[amtFieldName] = amt;
            // The amount has been written back above. This switch then fills in the one field the
            // mode works out from it.
            switch (amtChanged)
            {
                case 0: break;
                // Mode 1 works the unit price back out of the amount, so a rate of 0 is read as
                // 100 to avoid dividing by zero. For example amount 49, discount 5, rate 90 and
                // qty 3 give 54 / 0.9 / 3 = 20.
                case 1: //單價異動時,反算
                    if (qty != 0) //除數不為0
                    {
                        if (disCnt == 0)
                        {
                            disCnt = 100;
                        }
                        dataRow[upFieldName] = (amt + amtDisCnt) / (disCnt / 100) / qty;
                    }
                    break;
                case 2: break;
                // Mode 3 works out a discount from the amount. With an amount discount and no
                // rate, the amount discount becomes qty × price − amount. Otherwise the rate
                // becomes (amount + discount) / (qty × price) × 100, so 54 / 60 × 100 = 90.
                case 3: if (up != 0 && qty != 0)
                    {
                        if (amtDisCnt != 0 && disCnt == 0)
                        {
                            dataRow[amtDisCntFieldName] = qty * up - amt;
                        }
                        else
                        {
                            dataRow[disCntFieldName] = (amt + amtDisCnt) / (qty * up) * 100;
                        }
                    }
                    break;
                default: break;
            }
        }
    }
}
