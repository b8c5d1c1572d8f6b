/*
 * Validation and lookup helpers for MRP forms. CheckPrd_NO, ChkPrdRenrafen, IsNumeric, CheckY and
 * CheckRenrafen_Rto check the ';'-separated part lists and "numerator,denominator" ratio lists
 * that MrpComm's DecodePrdRenrafen and GenPRDT_RENRAFEN_AGB parse. The BOM checks look for BOM_NO
 * in the MF_BOM and MF_BOM_SO tables from LocalDataAssistant, optionally requiring a CHK_MAN
 * value. Lock and estimate checks pass a parameter dictionary to a .rem service, whose first
 * entry, with an empty value, names the operation. DnHaveNode walks TF_BOM rows recursively,
 * sharing one list of BOM numbers on the current chain.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Priratec.RemotingManagement.Data;
using Priratec.Common.CommonVar;
 

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 视窗应用程式自定义控制项.此类提供了MRP中的常用方法。
    /// </summary>
    public class MrpCtl
    {
        /// <summary>
        /// 测试料号是否存在
        /// </summary>
        /// <param name="rPRD_NO">料号</param>
        public static bool CheckPrd_NO(string rPRD_NO)
        {
            // A part number counts as existing exactly when GetPrdtByPrd_No returns a row.
            DataRow rowprd = CommonHelper.GetPrdtByPrd_No(rPRD_NO);

            if (rowprd == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 验证产品替代料和替代料比例
        /// </summary>
        /// <param name="rPrdChgs">替代料</param>
        /// <param name="rPrd_No">主料</param>
        public static bool ChkPrdRenrafen(string rPrdChgs, string rPrd_No)
        {
            string prdchgs = "";
            prdchgs = rPrdChgs;
            // Each entry of the ';' list must be non-empty, differ from the main part rPrd_No,
            // exist as a product, and appear only once. With main part "C", "A;B" passes if A and
            // B exist, while "A;A" or "A;" fails. Comparisons use ordinal, case-sensitive string
            // equality.
            if (!prdchgs.Contains(";"))
            {
                if (string.IsNullOrEmpty(prdchgs))
                {
                    return false;
                }
                // 替代料不可以是自己本身 
                if (prdchgs == rPrd_No || !CheckPrd_NO(prdchgs))
                {
                    return false;
                }
            }
            else
            {
                string[] ChkArr = prdchgs.Split(new char[] { ';' });
                for (int i = 0; i < ChkArr.Length; i++)
                {
                    if (string.IsNullOrEmpty(ChkArr[i]))
                    {
                        return false;
                    }
                    // 替代料不可以是自己本身 
                    if (ChkArr[i] == rPrd_No || !CheckPrd_NO(ChkArr[i]))
                    {
                        return false;
                    }
                    // Compares each entry with every later one, so any repeated part number fails.
                    for (int j = i + 1; j < ChkArr.Length; j++)
                    {
                        if (ChkArr[j] == ChkArr[i])
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 验证字符串是否为数字
        /// </summary>
        /// <param name="S">要测试的字符串</param>
        /// <returns>是数字返回true</returns>
        public static bool IsNumeric(string S)
        {
            // Accepts digits with at most one dot: "12", "1.5", ".5" and "5." pass, while "-1",
            // "1e3", "1,5", " 1" and "." fail.
            bool result = true;
            if (string.IsNullOrEmpty(S))
            {
                result = false;
                return result;
            }
            string SForChk = S;
            int P = 0;
            foreach (char c in SForChk)
            {
                if (c == '.')
                {
                    P++;  // 小数点计数器
                }
                else if (c < '0' || c > '9')
                {
                    result = false;
                    break;
                }
            }
            // P == Length catches strings made only of dots, such as ".", which hold no digit.
            if (P > 1 || P == SForChk.Length)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 检查替代料比例
        /// </summary>
        /// <param name="s">分子,分母</param>
        /// <returns>为true通过验证，为false不通过验证</returns>
        public static bool CheckY(string s)
        {
            // Blank text passes. Otherwise there must be exactly two comma-separated parts, each
            // numeric per IsNumeric and greater than zero. "3,4" passes, while "3", "1,2,3", "0,4"
            // and "-1,2" fail. A null s throws on Trim.
            bool result = true;
            if (s.Trim() == "")
            {
                return result;
            }
            string[] CRTO = s.Split(new char[] { ',' });
            // 测试是否有分子分母
            if (!string.IsNullOrEmpty(s) && CRTO.Length <= 1)
            {
                result = false;
                return result;
            }
            // RENRAFEN_RTO 分子分母有部分不是数字
            if (CRTO.Length > 2)
            {
                result = false;
                return result;
            }

            if (!IsNumeric(CRTO[0]) || !IsNumeric(CRTO[1]))
            {
                result = false;
                return result;
            }

            // After IsNumeric, each part holds only digits and at most one dot, so this test
            // rejects zero values such as "0" or "0.00".
            if (Convert.ToDecimal(CRTO[0]) <= 0 || Convert.ToDecimal(CRTO[1]) <= 0)
            {
                result = false;
                return result;
            }

            return result;
        }

        // 验证Chg_Rto
        /// <summary>
        /// 验证替代比
        /// </summary>
        /// <param name="Prd_Renrafen_NO">RENRAFEN_NO或PRD_NO_RENRAFEN</param>
        /// <param name="Renrafen_Rto">Renrafen_Rto</param>
        /// <returns>为True是验证通过，否则反之</returns>
        public static bool CheckRenrafen_Rto(string Prd_Renrafen_NO, string Renrafen_Rto)
        {
            bool result = true;
            int renrafenNoLen, renrafenRtoLen;
            // Splitting always yields at least one entry, so an empty part list or ratio list
            // counts as one empty entry.
            string[] RenrafenNoArr = Prd_Renrafen_NO.Split(new char[] { ';' });
            string[] RenrafenRtoArr = Renrafen_Rto.Split(new char[] { ';' });
            renrafenNoLen = RenrafenNoArr.Length;
            renrafenRtoLen = RenrafenRtoArr.Length;
            if (renrafenNoLen == renrafenRtoLen && renrafenNoLen == 0)
            {
                return result;
            }
            // 替代料和替代比，一个替代料对应一个比
            else if (renrafenNoLen == renrafenRtoLen && renrafenNoLen == 1)
            {
                // With one part and one ratio, an empty ratio is allowed, and GenPRDT_RENRAFEN_AGB
                // reads it as 1.
                if (!string.IsNullOrEmpty(RenrafenRtoArr[0]))
                {
                    if (!CheckY(RenrafenRtoArr[0]))
                    {
                        result = false;
                        return result;
                    }
                }
            }
            else if (renrafenNoLen == renrafenRtoLen && renrafenNoLen >= 1)         // 替代料和替代比，替代料对应匹配的比
            {
                // With equal counts, each non-empty ratio entry must pass CheckY. For example,
                // "A;B" with "1,2;3,4" passes, and "A;B" with "1,2;x" fails.
                for (int i = 0; i < renrafenRtoLen; i++)
                {
                    if (!string.IsNullOrEmpty(RenrafenRtoArr[i]))
                    {
                        if (!(CheckY(RenrafenRtoArr[i])))
                        {
                            result = false;
                            break;
                        }
                    }
                }
            }
            else                                                // 替代料和替代比，替代料多余替代比
            {
                if (renrafenRtoLen != renrafenNoLen)
                {
                    // Together the two alternatives cover every part count, so any count mismatch
                    // with two or more ratio entries fails. For example, "A;B;C" with "1,2;3,4" is
                    // rejected.
                    if ((renrafenNoLen >= 3 && renrafenRtoLen >= 2) || (renrafenNoLen <= 2 && renrafenRtoLen >= 2))
                    {
                        result = false;
                        return result;
                    }
                }

                // A single ratio for several parts is allowed and shared, matching how MrpComm
                // applies one ratio to all parts; "A;B;C" with "1,2" passes.
                if (renrafenNoLen >= 2 && renrafenRtoLen == 1)  // 替代料2个或2个以上
                {
                    if (!string.IsNullOrEmpty(RenrafenRtoArr[0]))
                    {
                        // 已填充的代替比不是分子与分母
                        if (!(CheckY(RenrafenRtoArr[0])))
                        {
                            result = false;
                        }
                    }

                }
            }
            return result;
        }

        /// <summary>
        /// 检查MF_BOM是否存在
        /// </summary>
        /// <param name="rId_NO">物料清单编号</param>
        /// <param name="Tablename">要检查的物料清单名称</param>
        /// <param name="ChkSH">检查物料清单表中是否有审核人</param>
        /// <returns>有返回true</returns>
        public static bool CheckID_NOFromBOM(string rId_NO, string Tablename, params bool[] ChkSH)
        {
            bool result = false;
            // True when Tablename has a row with BOM_NO = rId_NO. When ChkSH[0] is true, the first
            // such row must also have a non-empty CHK_MAN; any further ChkSH values are ignored.
            bool rowIDNOCount = new DataAssistant().LocalDataAssistant(Tablename).Select("BOM_NO='" + rId_NO + "'").Length > 0;
            if (rowIDNOCount && ChkSH.Length > 0 && ChkSH[0])
            {
                // 检查BOM单是否审核.
                if (string.IsNullOrEmpty(new DataAssistant().LocalDataAssistant(Tablename).Select("BOM_NO='" + rId_NO + "'")[0]["CHK_MAN"].ToString()))
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            else if (rowIDNOCount)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// 提供从MRPHelper.rem判断PRD_NO与BOM_NO是否存在于MF_BOM表
        /// </summary>
        /// <param name="bomNo">物料清单编号</param>
        /// <param name="prdNo">产品编号</param>
        /// <returns>true=存在,false=不存在</returns>
        public static bool ExistsPrdNoWithMfBom(string bomNo, string prdNo)
        {
            Dictionary<string, Object> fPList = new Dictionary<string, Object>();

            fPList.Add("ExistsPrdNoWithMfBom", "");
            fPList.Add("BOM_NO", bomNo);
            fPList.Add("PRD_NO", prdNo);

            // The answer is computed by the MRPHelper.rem service from the BOM_NO and PRD_NO
            // entries.
            return CBooleanDataManager.GetBoolean("MRPHelper.rem", fPList);
        }

        public static bool Bil_LockFindKey(string bilId, string bilNo)
        {
            Dictionary<string, Object> fPList = new Dictionary<string, Object>();
            // Uses the same layout as the other Mrpcond.rem calls: an operation-name key with an
            // empty value, then BIL_ID and BIL_NO.
            fPList.Add("Bil_LockFindKey", "");
            fPList.Add("BIL_ID", bilId);
            fPList.Add("BIL_NO", bilNo);
            return CBooleanDataManager.GetBoolean("Mrpcond.rem", fPList);
        }

        public static bool DeleteBil_lock(string bilId, string bilNo)
        {
            Dictionary<string, Object> fPList = new Dictionary<string, Object>();
            fPList.Add("DeleteBil_lock", "");
            fPList.Add("BIL_ID", bilId);
            fPList.Add("BIL_NO", bilNo);
            return CBooleanDataManager.GetBoolean("Mrpcond.rem", fPList);
        }

        public static DataRow Bil_LockFindKey_Data(string bilId, string bilNo)
        {
            Dictionary<string, Object> fPList = new Dictionary<string, Object>();
            fPList.Add("Bil_LockFindKey_Data", "");
            fPList.Add("BIL_ID", bilId);
            fPList.Add("BIL_NO", bilNo);
            // Returns the first row of the reply's first table, or null when that table has no
            // rows.
            PriratecDataSet ds = CDataSetDataManager.GetDataSet("Mrpcond.rem", fPList) as PriratecDataSet;
            DataRow retRow = null;
            if (ds.Tables[0].Rows.Count > 0)
            {
                retRow = ds.Tables[0].Rows[0];
            }
            return retRow;
        }

        /// <summary>
        /// 在单据上锁BIL_LOCK表中增加上锁表格的资料
        /// </summary>
        /// <param name="bilId">单据类型编号</param>
        /// <param name="bilNo">单据号码</param>
        /// <returns>成功返回true</returns>
        public static bool AppendBil_Lock(string bilId, string bilNo)
        {
            //初始化方法呼叫的参数
            Dictionary<string, Object> fPList = new Dictionary<string, Object>();

            fPList.Add("AppendBil_Lock", "");

            fPList.Add("BIL_ID", bilId);
            fPList.Add("BIL_NO", bilNo);

            return CBooleanDataManager.GetBoolean("Mrpcond.rem", fPList);
        }

        /// <summary>
        /// 預估
        /// 檢查預估序號是否已經存在
        /// </summary>
        /// <param name="bilNo">預估單號</param>
        /// <param name="bilId">單據類別</param>
        /// <param name="estItm">預估序號</param>
        /// <returns>有返回true</returns>
        public static bool CheckTi(string bilNo, string bilId, int estItm)
        {
            Dictionary<string, Object> fPList = new Dictionary<string, Object>();
            fPList.Add("CheckTi", "");
            fPList.Add("BIL_NO", bilNo);
            fPList.Add("BIL_ID", bilId);
            // EST_ITM is sent as a boxed int, while the other values are strings.
            fPList.Add("EST_ITM", estItm);

            return CBooleanDataManager.GetBoolean("Mrpcond.rem", fPList);
        }

        #region 从TF_BOM中拿数据
        /// <summary>
        /// 检查MF_BOM是否存在
        /// </summary>
        /// <param name="rId_no">物料清单编号</param>
        /// <param name="ChkSH">检查物料清单表中是否有审核人</param>
        /// <returns>存在返回true</returns>
        public static bool CheckID_NO(string rId_no, params bool[] ChkSH)
        {
            // Looks in MF_BOM first and in MF_BOM_SO only when that check fails, applying the same
            // ChkSH rule to both. This is the same order GetBomID uses.
            if (!CheckID_NOFromBOM(rId_no, "MF_BOM", ChkSH) && !CheckID_NOFromBOM(rId_no, "MF_BOM_SO", ChkSH))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        #endregion

        /// <summary>
        /// 判断BOM节点是否成节点
        /// </summary>
        /// <param name="_TmpDsTF_BOM">临时物料清单DataSet</param>
        /// <param name="TfBom_No">单身中的底层物料清单</param>
        /// <param name="UpBom">上层物料清单</param>
        /// <param name="Temp_List">临时存储变量</param>
        /// <returns>下节点又出现下节点，返回True，否则返回False</returns>
        public static bool DnHaveNode(DataSet _TmpDsTF_BOM, string TfBom_No, string UpBom, List<string> Temp_List)
        {
            bool Res = false;
            // Reads the first table of the data set once a table named TF_BOM is present. If no
            // row has key (TfBom_No, 1), the rows with BOM_NO = TfBom_No are followed through
            // their ID_NO values. The result is true when an ID_NO already in Temp_List turns up
            // along the chain. For example, with A→B and B→A, DnHaveNode(A) adds B, then A, then
            // meets B again and returns true.
            if (_TmpDsTF_BOM != null &&
                _TmpDsTF_BOM.Tables.Count > 0 &&
                _TmpDsTF_BOM.Tables.Contains("TF_BOM"))
            {
                DataTable _DataTable = _TmpDsTF_BOM.Tables[0];
                // Rows.Find needs a two-column primary key on the table, or it throws
                // MissingPrimaryKeyException. A row found with key (TfBom_No, 1) ends this branch
                // with false.
                if (_DataTable.Rows.Find(new object[] { TfBom_No, 1 }) != null)
                {
                    //存在节点信息，返回False
                    int indexitem = Temp_List.IndexOf(TfBom_No);
                    if (indexitem >= 0)
                        Temp_List.RemoveAt(indexitem);

                    return Res;
                }
                else
                {
                    //根据bom_no找一遍所有的专案，如果专案中存在节点信息就返回True
                    DataRow[] Temp_Rows = _DataTable.Select("BOM_NO='" + TfBom_No + "'");
                    //对于所有的ID_NO继续检查，查看是否存在节点信息
                    foreach (DataRow _DataRow in Temp_Rows)
                    {
                        string id_no = _DataRow["ID_NO"].ToString();
                        if (id_no.Length > 0)
                        {
                            // An ID_NO not seen yet is added before recursing, so deeper calls can
                            // detect it.
                            if (Temp_List.IndexOf(id_no) == -1)
                            {
                                Temp_List.Add(id_no);

                                //此处为递归算法。
                                if (DnHaveNode(_TmpDsTF_BOM, id_no, UpBom, Temp_List))
                                {
                                    Res = true;
                                    break;
                                }
                            }
                            else
                            {
                                //重复对的话，存在，勾选
                                Res = true;
                                break;
                            }
                        }
                    }
                    //remove指定的值
                    int indexitem = Temp_List.IndexOf(TfBom_No);
                    if (indexitem >= 0)
                        Temp_List.RemoveAt(indexitem);
                }
            }

            return Res;
        }
    }
}
