/*
 * Keeps product segment marks in step across ADO.NET DataSets, DataTables, DataRows and Windows
 * Forms grids. The mode comes from the MARK_ID system flag and from the local PMARK and PRD_MARK
 * tables. When PMARK has rows, a mark is built from ordered segment fields. Otherwise the whole
 * mark is looked up per product MOB_ID. CreatePMark splits a stored mark into per-segment columns,
 * the grid helpers show those columns with pickers and check their values, CheckPMarkIsNull and
 * CheckPMarkFillDone enforce required segments, and UpdatePrd_Mark rebuilds the stored mark from
 * the segments. Almost every method reads the PMARK table again, sorted by ITM, so segment order
 * and widths come from its ITM and SIZE values.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Data;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.Design.Controls;
using Priratec.Global;
using Priratec.Windows.Forms.ResourceMng;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Holds only static members, and the private constructor blocks instances. The one piece of
    /// shared state is the cached markRunType; every other input is read again from local tables
    /// and CompHelper settings on each call.
    /// </summary>
    public sealed class PMarkHelper
    {
        /// <summary>
        /// Computed on the first read and stored in markRunType. Later reads return that stored
        /// value and do not run RunByPMark or RunBySubsection again. The result is Subsection when
        /// PMARK has rows, MobId when only PRD_MARK turns the feature on, and No when the feature
        /// is off.
        /// </summary>
        public static EMarkRunType MarkRunType
        {
            get
            {
                if (markRunType == EMarkRunType.Unknow)
                {
                    if (RunByPMark())
                    {
                        // Subsection is tested first, so when both PMARK and PRD_MARK have rows
                        // the result is Subsection, not MobId.
                        if (RunBySubsection())
                        {
                            markRunType = EMarkRunType.Subsection;
                        }
                        else
                        {
                            markRunType = EMarkRunType.MobId;
                        }
                    }
                    else
                    {
                        markRunType = EMarkRunType.No;
                    }
                }
                return markRunType;
            }
        }
        /// <summary>
        /// Unknow marks the "not yet computed" state; MarkRunType replaces it with No, MobId or
        /// Subsection on first read.
        /// </summary>
        public enum EMarkRunType
        {
            No = 0,
            MobId = 1,
            Subsection = 2,
            Unknow = 3
        }
        /// <summary>
        /// Starts as Unknow, so the first MarkRunType read runs the mode checks.
        /// </summary>
        private static EMarkRunType markRunType = EMarkRunType.Unknow;
        private PMarkHelper()
        {
        }
        /// <summary>
        /// 需要处理的分段产品表集合(PMARK)
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public static ArrayList GetPrd_MarkTable(DataSet ds)
        {
            // Returns an empty list rather than null when the mark feature is off, so callers can
            // loop over it directly. When the DataSet has relations, only their child tables are
            // looked at, so a master table is not picked. When it has no relations, every table is
            // looked at. Only the presence of a PRD_MARK column is tested here, which is looser
            // than GetPMarkTable.
            ArrayList al = new ArrayList();
            if (RunByPMark())
            {
                if (ds.Relations.Count > 0)
                {
                    foreach (DataRelation dr in ds.Relations)
                    {
                        DataTable dt = dr.ChildTable;
                        if (dt.Columns.Contains("PRD_MARK"))
                        {
                            al.Add(dt);
                        }
                    }
                }
                else
                {
                    foreach (DataTable dt in ds.Tables)
                    {
                        if (dt.Columns.Contains("PRD_MARK"))
                        {
                            al.Add(dt);
                        }
                    }
                }
            }
            return al;
        }
        /// <summary>
        /// Picks the tables that need mark processing, with stricter rules than GetPrd_MarkTable.
        /// In subsection mode a table needs the pmarkName column and every PMARK FLDNAME column,
        /// upper-cased and with no suffix. In MobId mode it needs pmarkName and PRD_NO. Relation
        /// child tables are used when relations exist, otherwise all tables. The list is empty when
        /// neither mode applies.
        /// </summary>
        private static ArrayList GetPMarkTable(DataSet ds, string pmarkName)
        {
            ArrayList al = new ArrayList();
            if (RunByPMark() && RunBySubsection())
            {
                // PMARK rows sorted by ITM; each row names one segment column in FLDNAME and gives
                // its SIZE, DSC, NULLABLE and TYPE.
                DataRow[] drs = new DataAssistant().LocalDataAssistant("PMARK").Select("", "ITM");
                if (ds.Relations.Count > 0)
                {
                    foreach (DataRelation dr in ds.Relations)
                    {
                        // A table counts as a match until a required segment column is found
                        // missing. A table without the pmarkName column is turned down at once.
                        bool isContainPMarki = true;
                        DataTable dt = dr.ChildTable;
                        if (dt.Columns.Contains(pmarkName))
                        {
                            for (int i = 0; i < drs.Length; i++)
                            {
                                if (!dt.Columns.Contains(drs[i]["FLDNAME"].ToString().ToUpper()))
                                {
                                    isContainPMarki = false;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            isContainPMarki = false;
                        }
                        if (isContainPMarki)
                        {
                            al.Add(dt);
                        }
                    }
                }
                else
                {
                    foreach (DataTable dt in ds.Tables)
                    {
                        bool isContainPMarki = true;
                        if (dt.Columns.Contains(pmarkName))
                        {
                            for (int i = 0; i < drs.Length; i++)
                            {
                                if (!dt.Columns.Contains(drs[i]["FLDNAME"].ToString().ToUpper()))
                                {
                                    // On a DataSet without relations whose ExtendedProperties has
                                    // CANCHECK set to "T", a missing segment column does not turn
                                    // the table down. The scan goes on, so such a table is kept as
                                    // long as it has pmarkName.
                                    if (dt.DataSet.ExtendedProperties.ContainsKey("CANCHECK") && dt.DataSet.ExtendedProperties["CANCHECK"].ToString() == "T")
                                    {
                                        isContainPMarki = true;
                                    }
                                    else
                                    {
                                        isContainPMarki = false;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            isContainPMarki = false;
                        }
                        if (isContainPMarki)
                        {
                            al.Add(dt);
                        }
                    }
                }

            }
            else if (RunByPMark() && RunByMod())
            {
                // MobId mode needs only the whole-mark column plus PRD_NO, because the mark is
                // tied to the product's MOB_ID rather than split into segments.
                if (ds.Relations.Count > 0)
                {
                    foreach (DataRelation dr in ds.Relations)
                    {
                        bool isContainPMarki = true;
                        DataTable dt = dr.ChildTable;

                        if (dt.Columns.Contains(pmarkName) && dt.Columns.Contains("PRD_NO"))
                        {
                            isContainPMarki = true;
                        }
                        else
                        {
                            isContainPMarki = false;
                        }

                        if (isContainPMarki)
                        {
                            al.Add(dt);
                        }
                    }
                }
                else
                {
                    foreach (DataTable dt in ds.Tables)
                    {
                        bool isContainPMarki = true;

                        if (dt.Columns.Contains(pmarkName) && dt.Columns.Contains("PRD_NO"))
                        {
                            isContainPMarki = true;
                        }
                        else
                        {
                            isContainPMarki = false;
                        }
                        if (isContainPMarki)
                        {
                            al.Add(dt);
                        }
                    }
                }
            }

            return al;
        }
        /// <summary>
        /// Overloads without a name test the default PRD_MARK column. The named overloads handle
        /// suffixed mark columns such as PRD_MARK1 or PRD_MARK_DZ, whose segment columns carry the
        /// same suffix.
        /// </summary>
        public static bool ContainPMarkFields(DataSet ds)
        {
            return ContainDsPMarkFields(ds, "PRD_MARK");
        }
        public static bool ContainPMarkFields(DataSet ds, string pmarkName)
        {
            return ContainDsPMarkFields(ds, pmarkName);
        }
        /// <summary>
        /// Returns true in MobId mode without looking at any table. In subsection mode it returns
        /// false once any inspected table lacks pmarkName or any suffixed segment column, and true
        /// when all of them have every column. A DataSet with no tables and no relations therefore
        /// gives true.
        /// </summary>
        private static bool ContainDsPMarkFields(DataSet ds, string pmarkName)
        {
            bool result = true;
            if (!RunByPMark())
            {
                result = false;
            }
            else if (RunBySubsection())
            {
                DataRow[] drs = new DataAssistant().LocalDataAssistant("PMARK").Select("", "ITM");
                string fldnamePlus = string.Empty;
                // Segment columns carry the text that follows "PRD_MARK" in the mark column's
                // name. Example: "PRD_MARK_DZ" gives IndexOf 0, then Substring(8, 11 - 0 - 8) =
                // "_DZ", so segment COLOR is looked for as COLOR_DZ. "PRD_MARK" gives Substring(8,
                // 0) = "", and names shorter than 8 characters keep the empty suffix.
                if (pmarkName.Length >= 8)
                {
                    fldnamePlus = pmarkName.Substring(pmarkName.IndexOf("PRD_MARK") + 8, pmarkName.Length - pmarkName.IndexOf("PRD_MARK") - 8);
                }
                if (ds.Relations.Count > 0)
                {
                    foreach (DataRelation rel in ds.Relations)
                    {
                        DataTable dt = rel.ChildTable;
                        if (dt.Columns.Contains(pmarkName))
                        {
                            for (int i = 0; i < drs.Length; i++)
                            {
                                if (!dt.Columns.Contains(drs[i]["FLDNAME"].ToString().ToUpper() + fldnamePlus))
                                {
                                    // break leaves only the inner loop. The outer loop still
                                    // visits the remaining tables, but once result is false it
                                    // cannot become true again.
                                    result = false;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            result = false;
                        }
                    }
                }
                else
                {
                    foreach (DataTable dt in ds.Tables)
                    {
                        if (dt.Columns.Contains(pmarkName))
                        {
                            for (int i = 0; i < drs.Length; i++)
                            {
                                if (!dt.Columns.Contains(drs[i]["FLDNAME"].ToString().ToUpper() + fldnamePlus))
                                {
                                    result = false;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            result = false;
                        }
                    }
                }
            }
            return result;
        }
        public static bool ContainPMarkFields(DataTable dt)
        {
            return ContainDtPMarkFields(dt, "PRD_MARK");
        }
        public static bool ContainPMarkFields(DataTable dt, string pmarkName)
        {
            return ContainDtPMarkFields(dt, pmarkName);
        }
        /// <summary>
        /// Unlike the DataSet version, this returns false in MobId mode and when the table lacks
        /// pmarkName. It returns true only in subsection mode when every suffixed segment column
        /// exists.
        /// </summary>
        private static bool ContainDtPMarkFields(DataTable dt, string pmarkName)
        {
            bool result = true;
            if (!RunByPMark())
            {
                result = false;
            }
            else if (dt.Columns.Contains(pmarkName) && RunBySubsection())
            {
                DataRow[] drs = new DataAssistant().LocalDataAssistant("PMARK").Select("", "ITM");
                string pmarkNamePlus = string.Empty;
                if (pmarkName.Length >= 8)
                {
                    pmarkNamePlus = pmarkName.Substring(pmarkName.IndexOf("PRD_MARK") + 8, pmarkName.Length - pmarkName.IndexOf("PRD_MARK") - 8);
                }
                for (int i = 0; i < drs.Length; i++)
                {
                    if (!dt.Columns.Contains(drs[i]["FLDNAME"].ToString().ToUpper() + pmarkNamePlus))
                    {
                        result = false;
                        break;
                    }
                }
            }
            else
            {
                result = false;
            }
            return result;
        }
        public static bool ContainPMarkFields(DataRow dr)
        {
            return ContainDrPMarkFields(dr, "PRD_MARK");
        }
        public static bool ContainPMarkFields(DataRow dr, string pmarkName)
        {
            return ContainDrPMarkFields(dr, pmarkName);
        }
        /// <summary>
        /// Same test, made against the row's table. For a table named PMARK_CHK, only the two
        /// segments named by the DRP_Prop settings POS_GLASS_ZJMARK and POS_GLASS_QJMARK are
        /// required, and every other PMARK row is skipped.
        /// </summary>
        private static bool ContainDrPMarkFields(DataRow dr, string pmarkName)
        {
            bool result = true;
            if (!RunByPMark())
            {
                result = false;
            }
            else if (dr.Table.Columns.Contains(pmarkName) && RunBySubsection())
            {

                DataRow[] drs = new DataAssistant().LocalDataAssistant("PMARK").Select("", "ITM");
                string pmarkNamePlus = string.Empty;
                if (pmarkName.Length >= 8)
                {
                    pmarkNamePlus = pmarkName.Substring(pmarkName.IndexOf("PRD_MARK") + 8, pmarkName.Length - pmarkName.IndexOf("PRD_MARK") - 8);
                }
                for (int i = 0; i < drs.Length; i++)
                {
                    if (dr.Table.TableName == "PMARK_CHK" && drs[i]["FLDNAME"].ToString() != CompHelper.Information.DRP_Prop["POS_GLASS_ZJMARK"].ToString() && drs[i]["FLDNAME"].ToString() != CompHelper.Information.DRP_Prop["POS_GLASS_QJMARK"].ToString())
                    {
                        continue;
                    }
                    if (!dr.Table.Columns.Contains(drs[i]["FLDNAME"].ToString().ToUpper() + pmarkNamePlus))
                    {
                        result = false;
                        break;
                    }
                }
            }
            else
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Returns true when the row lacks a required mark value. In subsection mode, each segment
        /// is tested in ITM order. The first empty one stops the scan, and its DSC is stored in the
        /// DataSet's PMARK_DSC_NOT_NULL_FIELD property. MobId mode checks only when ischeckmod is
        /// true. Deleted rows skip the segment test, and exempt products return false.
        /// </summary>
        public static bool CheckPMarkIsNull(DataRow dr, bool ischeckmod)
        {
            bool re = false;
            if (RunBySubsection())
            {

                //TF_PSS  检查原材料属性
                if (
                (CaseInsensitiveComparer.Default.Compare(dr.Table.TableName, "TF_PSS") == 0 && dr.Table.Columns.Contains("PS_ID") && (dr["PS_ID"].ToString() == "SA" || dr["PS_ID"].ToString() == "SB")) ||
                (CaseInsensitiveComparer.Default.Compare(dr.Table.TableName, "TF_POS") == 0 && dr.Table.Columns.Contains("OS_ID") && (dr["OS_ID"].ToString() == "SO" || dr["OS_ID"].ToString() == "SR"))
                   )
                {
                    // Reached for TF_PSS rows with PS_ID SA or SB, or TF_POS rows with OS_ID SO or
                    // SR; table names are compared without case. When the product's KND contains
                    // A, B or C, the row is exempt and false is returned before any segment is
                    // read.
                    if (dr.Table.Columns.Contains("PRD_NO"))
                    {
                        DataRow drp = new DataAssistant().LocalDataAssistant("PRDT").Find(dr["PRD_NO"]);
                        if (drp != null)
                        {
                            //属性不是成品的不用检查分段
                            if (drp["KND"].ToString().IndexOfAny(new char[] { 'A', 'B', 'C' }) != -1)
                            {
                                return false;
                            }
                        }
                    }
                }

                DataRow[] drs = new DataAssistant().LocalDataAssistant("PMARK").Select("", "ITM");

                if (dr.RowState != DataRowState.Deleted)
                {
                    // Only products whose TPL_NO is "002" are checked, and any other known product
                    // returns false. A row without a PRD_NO column, or whose product is not in the
                    // local PRDT table, falls through and is checked.
                    DataRow drPrdt = dr.Table.Columns.Contains("PRD_NO") ? new DataAssistant().LocalDataAssistant("PRDT").Find(dr["PRD_NO"]) : null;
                    if (drPrdt != null && drPrdt["TPL_NO"].ToString() != "002")
                    {
                        return false;
                    }

                    for (int i = 0; i < drs.Length; i++)
                    {
                        // With ischeckmod every segment is required. Without it, segments whose
                        // NULLABLE is "Y" are skipped. In both cases a value of only spaces counts
                        // as empty because of the Trim.
                        if (ischeckmod)
                        {
                            string fieldName = drs[i]["FLDNAME"].ToString().ToUpper();
                            if (dr[fieldName] is System.DBNull || string.IsNullOrEmpty(dr[fieldName].ToString().Trim()))
                            {
                                string dsc = drs[i]["DSC"].ToString();
                                // GetNullAbleDSC(DataSet, bool) reads this property later to name
                                // the missing segment. The row's table must belong to a DataSet
                                // for this write.
                                dr.Table.DataSet.ExtendedProperties["PMARK_DSC_NOT_NULL_FIELD"] = dsc;
                                re = true;
                                break;
                            }
                        }
                        else
                        {
                            if (!drs[i]["NULLABLE"].ToString().Equals("Y"))
                            {
                                string fieldName = drs[i]["FLDNAME"].ToString().ToUpper();
                                string dsc = drs[i]["DSC"].ToString();
                                if (dr[fieldName] is System.DBNull || string.IsNullOrEmpty(dr[fieldName].ToString().Trim()))
                                {
                                    dr.Table.DataSet.ExtendedProperties["PMARK_DSC_NOT_NULL_FIELD"] = dsc;
                                    re = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else if (RunByMod())
            {
                // MobId mode: a product with a non-empty MOB_ID needs a non-blank PRD_MARK. The
                // same KND exemption applies first, and deleted rows are skipped.
                if (ischeckmod)
                {

                    //TF_PSS  检查原材料属性
                    if (
                    (CaseInsensitiveComparer.Default.Compare(dr.Table.TableName, "TF_PSS") == 0 && dr.Table.Columns.Contains("PS_ID") && (dr["PS_ID"].ToString() == "SA" || dr["PS_ID"].ToString() == "SB")) ||
                    (CaseInsensitiveComparer.Default.Compare(dr.Table.TableName, "TF_POS") == 0 && dr.Table.Columns.Contains("OS_ID") && (dr["OS_ID"].ToString() == "SO" || dr["OS_ID"].ToString() == "SR"))
                       )
                    {
                        if (dr.Table.Columns.Contains("PRD_NO"))
                        {
                            DataRow drp = new DataAssistant().LocalDataAssistant("PRDT").Find(dr["PRD_NO"]);
                            if (drp != null)
                            {
                                //属性不是成品的不用检查分段
                                if (drp["KND"].ToString().IndexOfAny(new char[] { 'A', 'B', 'C' }) != -1)
                                {
                                    return false;
                                }
                            }
                        }
                    }


                    if (dr.RowState != DataRowState.Deleted)
                    {
                        DataRow drPrdt = dr.Table.Columns.Contains("PRD_NO") ? new DataAssistant().LocalDataAssistant("PRDT").Find(dr["PRD_NO"]) : null;
                        if (drPrdt != null && !string.IsNullOrEmpty(drPrdt["MOB_ID"].ToString()))
                        {
                            if ((dr["PRD_MARK"] is System.DBNull) || string.IsNullOrEmpty(dr["PRD_MARK"].ToString().Trim()))
                            {
                                re = true;
                                // The error sits on the PRD_MARK cell, taken from the
                                // INV.UPR4_DEF.PMARKNOTNULL resource. This branch does not write
                                // the DataSet property.
                                dr.SetColumnError("PRD_MARK", ResourceCenter.ResourceManager["INV.UPR4_DEF.PMARKNOTNULL"]);
                            }
                        }
                    }
                }
            }
            return re;
        }
        /// <summary>
        /// 检查大爪模分段产品字段的值为空时，是否已经启用分段产品及产品属性为大爪模
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static bool CheckPMarkIsNullDz(DataRow dr, bool ischeckmod)
        {
            // Same rules as CheckPMarkIsNull, but segment values are read from columns with "_DZ"
            // added, so COLOR is read from COLOR_DZ. There are two differences: a product with an
            // empty TPL_NO is still checked, and the path without ischeckmod does not record
            // PMARK_DSC_NOT_NULL_FIELD. The MobId branch still reads the plain PRD_MARK column.
            bool re = false;
            if (RunBySubsection())
            {
                //TF_PSS  检查原材料属性
                if (
                (CaseInsensitiveComparer.Default.Compare(dr.Table.TableName, "TF_PSS") == 0 && dr.Table.Columns.Contains("PS_ID") && (dr["PS_ID"].ToString() == "SA" || dr["PS_ID"].ToString() == "SB")) ||
                (CaseInsensitiveComparer.Default.Compare(dr.Table.TableName, "TF_POS") == 0 && dr.Table.Columns.Contains("OS_ID") && (dr["OS_ID"].ToString() == "SO" || dr["OS_ID"].ToString() == "SR"))
                   )
                {
                    if (dr.Table.Columns.Contains("PRD_NO"))
                    {
                        DataRow drp = new DataAssistant().LocalDataAssistant("PRDT").Find(dr["PRD_NO"]);
                        if (drp != null)
                        {
                            //属性不是成品的不用检查分段
                            if (drp["KND"].ToString().IndexOfAny(new char[] { 'A', 'B', 'C' }) != -1)
                            {
                                return false;
                            }
                        }
                    }
                }


                DataRow[] drs = new DataAssistant().LocalDataAssistant("PMARK").Select("", "ITM");


                if (dr.RowState != DataRowState.Deleted)
                {
                    DataRow drPrdt = dr.Table.Columns.Contains("PRD_NO") ? new DataAssistant().LocalDataAssistant("PRDT").Find(dr["PRD_NO"]) : null;
                    // Only a product with a non-empty TPL_NO other than "002" is exempt. An empty
                    // TPL_NO, or no product row, goes on to the segment test.
                    if (drPrdt != null && !string.IsNullOrEmpty(drPrdt["TPL_NO"].ToString()) && drPrdt["TPL_NO"].ToString() != "002")
                    {
                        return false;
                    }
                    for (int i = 0; i < drs.Length; i++)
                    {
                        if (ischeckmod)
                        {
                            //大爪模字段要加_DZ
                            string fieldName = drs[i]["FLDNAME"].ToString().ToUpper() + "_DZ";
                            if (dr[fieldName] is System.DBNull || string.IsNullOrEmpty(dr[fieldName].ToString().Trim()))
                            {
                                string dsc = drs[i]["DSC"].ToString();
                                //保存分段描述到DataSet的扩展属性
                                dr.Table.DataSet.ExtendedProperties["PMARK_DSC_NOT_NULL_FIELD"] = dsc;
                                re = true;
                                break;
                            }
                        }
                        else
                        {
                            if (!drs[i]["NULLABLE"].ToString().Equals("Y"))
                            {
                                //大爪模字段要加_DZ
                                string fieldName = drs[i]["FLDNAME"].ToString().ToUpper() + "_DZ";
                                if (dr[fieldName] is System.DBNull || string.IsNullOrEmpty(dr[fieldName].ToString().Trim()))
                                {
                                    re = true;
                                    break;
                                }
                            }

                        }
                    }
                }
            }
            else if (RunByMod())
            {

                if (ischeckmod)
                {
                    //TF_PSS  检查原材料属性
                    if (
                        (CaseInsensitiveComparer.Default.Compare(dr.Table.TableName, "TF_PSS") == 0 && dr.Table.Columns.Contains("PS_ID") && (dr["PS_ID"].ToString() == "SA" || dr["PS_ID"].ToString() == "SB")) ||
                        (CaseInsensitiveComparer.Default.Compare(dr.Table.TableName, "TF_POS") == 0 && dr.Table.Columns.Contains("OS_ID") && (dr["OS_ID"].ToString() == "SO" || dr["OS_ID"].ToString() == "SR"))
                       )
                    {
                        if (dr.Table.Columns.Contains("PRD_NO"))
                        {
                            DataRow drp = new DataAssistant().LocalDataAssistant("PRDT").Find(dr["PRD_NO"]);
                            if (drp != null)
                            {
                                //属性不是成品的不用检查分段
                                if (drp["KND"].ToString().IndexOfAny(new char[] { 'A', 'B', 'C' }) != -1)
                                {
                                    return false;
                                }
                            }
                        }
                    }

                    if (dr.RowState != DataRowState.Deleted)
                    {
                        DataRow drPrdt = dr.Table.Columns.Contains("PRD_NO") ? new DataAssistant().LocalDataAssistant("PRDT").Find(dr["PRD_NO"]) : null;
                        if (drPrdt != null && !string.IsNullOrEmpty(drPrdt["MOB_ID"].ToString()))
                        {
                            if ((dr["PRD_MARK"] is System.DBNull) || string.IsNullOrEmpty(dr["PRD_MARK"].ToString().Trim()))
                            {
                                re = true;
                                dr.SetColumnError("PRD_MARK", ResourceCenter.ResourceManager["INV.UPR4_DEF.PMARKNOTNULL"]);
                            }
                        }
                    }
                }
            }
            return re;
        }
        public static bool CheckPMarkIsNull(DataTable dt, bool ischeckmod)
        {
            // The row check runs in subsection mode, or in MobId mode when ischeckmod is true, and
            // stops at the first row that reports a missing value. The assignment inside the if
            // both stores and tests each row's result, so re ends true only when the loop stopped
            // on a hit. Deleted rows are skipped.
            bool re = false;
            if (RunBySubsection() || (RunByMod() && ischeckmod == true))
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr.RowState != DataRowState.Deleted)
                    {
                        if (re = CheckPMarkIsNull(dr, ischeckmod))
                        {
                            break;
                        }
                    }
                }
            }
            return re;
        }
        /// <summary>
        /// Uses the online query service.
        /// </summary>
        public static bool CheckPMarkChk(DataSet ds)
        {
            return CheckPMarkChk(ds, false);
        }
        public static bool CheckPMarkChk(DataSet ds, bool offline)
        {
            // Checks two-segment marks against the server's PMARK_CHK table. This runs only when
            // DRP_Prop ENABLE_PMARK_CHK is "T" and subsection mode is on. It returns true at once
            // when PMARK does not hold exactly the two segments named by POS_GLASS_ZJMARK and
            // POS_GLASS_QJMARK. It returns false at the first failing row, leaving a column error
            // on its PRD_NO.
            if (CompHelper.Information.DRP_Prop["ENABLE_PMARK_CHK"].ToString() == "T" && RunBySubsection())
            {
                ArrayList al = GetPMarkTable(ds, "PRD_MARK");
                if (al != null && al.Count > 0)
                {
                    // offline picks the in-process local query service type; otherwise the
                    // remoting endpoint Query_Service.rem is used. Both queries below go to this
                    // target.
                    string remobject = offline ? "Priratec.LocalServer.QuerySvc,LocalServer" : "Query_Service.rem";
                    DataRow[] drs = new DataAssistant().LocalDataAssistant("PMARK").Select("FLDNAME='" + CompHelper.Information.DRP_Prop[("POS_GLASS_ZJMARK")] + "' OR FLDNAME='" + CompHelper.Information.DRP_Prop[("POS_GLASS_QJMARK")] + "'", "ITM");
                    if (drs.Length == 2)
                    {
                        for (int i = 0; i < al.Count; i++)
                        {
                            DataTable dt = (DataTable)al[i];
                            DataRow[] drows = dt.Select();
                            PriratecDataSet sd = null;
                            // A table without a PRD_TYPE column gets one query covering all its
                            // rows instead of one per row. The IN list starts with '' so the SQL
                            // stays valid even for an empty table, for example IN('','P1','P2').
                            if (!dt.Columns.Contains("PRD_TYPE"))
                            {
                                StringBuilder sbsql = new StringBuilder();
                                sbsql.Append("SELECT PRD_NO,PRD_TYPE FROM PRDT_GLASSES WHERE PRD_TYPE='3' AND PRD_NO IN(''");
                                foreach (DataRow drp in drows)
                                {
                                    // Each product number goes through SqlEscape before it is
                                    // placed in the SQL text.
                                    sbsql.Append(",'" + SqlEscape(drp["PRD_NO"]) + "'");

                                }
                                sbsql.Append(")");
                                Dictionary<string, object> param1 = new Dictionary<string, object>();
                                param1.Add("SQLSTRING", sbsql.ToString());
                                //打开DataSet
                                sd = Priratec.RemotingManagement.Data.CDataSetDataManager.GetDataSet(remobject, param1);
                            }
                            foreach (DataRow dr in drows)
                            {
                                // Only rows of PRD_TYPE "3" go on. The type is read from the row's
                                // own column, or, without that column, from whether its PRD_NO
                                // came back in the fetched result.
                                if (dt.Columns.Contains("PRD_TYPE"))
                                {
                                    if (dr["PRD_TYPE"].ToString() != "3")
                                    {
                                        continue;
                                    }
                                }
                                else
                                {
                                    if (sd.Tables[0].Rows.Find(dr["PRD_NO"]) == null)
                                    {
                                        continue;
                                    }
                                }
                                // Rebuilds the two-segment mark the way fixed-width marks are
                                // built elsewhere: each value is left-padded to its SIZE, with no
                                // trim and no separator. Example: SIZE 4 and 4 with values "1.5"
                                // and "2" give " 1.5" + "   2" = " 1.5   2".
                                string mark = "";
                                foreach (DataRow drp in drs)
                                {
                                    mark += dr[drp["FLDNAME"].ToString()].ToString().PadLeft(Convert.ToInt32(drp["SIZE"]));
                                }
                                // ISNULL on both columns makes a stored NULL compare as an empty
                                // string.
                                string sql1 = "SELECT STOP_ID FROM PMARK_CHK WHERE ISNULL(PRD_NO,'')='" + SqlEscape(dr["PRD_NO"]) + "' AND ISNULL(PRD_MARK,'')='" + SqlEscape(mark) + "'";
                                Dictionary<string, object> param = new Dictionary<string, object>();
                                param.Add("SQLSTRING", sql1);
                                //打开DataSet
                                using (PriratecDataSet sd1 = Priratec.RemotingManagement.Data.CDataSetDataManager.GetDataSet(remobject, param))
                                {
                                    // The check fails when no matching row exists or its STOP_ID
                                    // is "T". The using block disposes the result set on that
                                    // early return as well.
                                    if (sd1.Tables[0].Rows.Count == 0 || sd1.Tables[0].Rows[0]["STOP_ID"].ToString() == "T")
                                    {
                                        dr.SetColumnError("PRD_NO", ResourceHelper.ResourceManager["COMMON.HINT.PMARK_CHK_FAILED"]);
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Convert.ToString turns null and DBNull into an empty string, then each single quote is
        /// doubled: ab'c becomes ab''c.
        /// </summary>
        private static string SqlEscape(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
        public static bool CheckPMarkIsNull(DataSet ds, bool ischeckmod)
        {
            return CheckDsPMarkIsNull(ds, "PRD_MARK", ischeckmod);
        }
        public static bool CheckPMarkIsNull(DataSet ds, string PmarkName, bool ischeckmod)
        {
            return CheckDsPMarkIsNull(ds, PmarkName, ischeckmod);
        }
        /// <summary>
        /// Walks the tables picked by GetPMarkTable and stops at the first table that reports a
        /// missing value. The gate matches the DataTable overload, so MobId mode without ischeckmod
        /// returns false without scanning.
        /// </summary>
        private static bool CheckDsPMarkIsNull(DataSet ds, string pmarkName, bool ischeckmod)
        {
            bool re = false;
            if (RunBySubsection() || (RunByMod() && ischeckmod == true))
            {
                ArrayList al = GetPMarkTable(ds, pmarkName);
                if (al != null && al.Count > 0)
                {
                    for (int i = 0; i < al.Count; i++)
                    {
                        DataTable dt = (DataTable)al[i];
                        if (re = CheckPMarkIsNull(dt, ischeckmod))
                        {
                            break;
                        }
                    }
                }
            }
            return re;
        }
        /// <summary>
        /// The MARK_ID system flag must be on, and at least one of the local PMARK or PRD_MARK
        /// tables must hold rows; PRD_MARK is queried only when PMARK is empty. Nothing is cached,
        /// so each call reads the tables again, and most helpers call this several times.
        /// </summary>
        public static bool RunByPMark()
        {
            if (CompHelper.Information.SystemInfo.MARK_ID)
            {
                if (new DataAssistant().LocalDataAssistant("PMARK").Select("").Length > 0)
                {
                    return true;
                }
                else if (new DataAssistant().LocalDataAssistant("PRD_MARK").Select("").Length > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Subsection mode: the feature is on and PMARK has rows.
        /// </summary>
        public static bool RunBySubsection()
        {
            if (RunByPMark() && new DataAssistant().LocalDataAssistant("PMARK").Select("").Length > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public static bool RunByMod()
        {
            // MobId-mode test. It can be true together with RunBySubsection when both tables have
            // rows, so callers that test RunBySubsection first give subsection mode priority.
            if (RunByPMark() && new DataAssistant().LocalDataAssistant("PRD_MARK").Select("").Length > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public static string GetPrd_Mark(DataRow dr)
        {
            // Builds a mark string from the row's unsuffixed segment columns in ITM order,
            // skipping segment columns the table does not have. Without TZ_SPLIT each value is
            // right-aligned in a field of SIZE characters. With TZ_SPLIT the values are joined by
            // that separator. Outside subsection mode the result is an empty string.
            StringBuilder sb = new StringBuilder();
            if (RunBySubsection())
            {
                DataRow[] drs = new DataAssistant().LocalDataAssistant("PMARK").Select("", "ITM");
            
                for (int i = 0; i < drs.Length; i++)
                {
                    if (dr.Table.Columns.Contains(drs[i]["FLDNAME"].ToString().ToUpper()))
                    {
                        string value = dr[drs[i]["FLDNAME"].ToString().ToUpper()].ToString();
                        if (string.IsNullOrEmpty(CompHelper.Information.SystemInfo.TZ_SPLIT))
                        {
                            // For CaseID "999" the padding counts GBK bytes rather than
                            // characters, so a character that takes two bytes fills two positions.
                            // A value already at or over SIZE bytes gets no padding and is not
                            // cut.
                            if (CompInfo.CaseID == "999")
                            {
                                int pad = Convert.ToInt32(drs[i]["SIZE"]) - System.Text.Encoding.GetEncoding("GBK").GetByteCount(value);
                                if (pad > 0)
                                {
                                    sb.Append(' ', pad);
                                }
                                sb.Append(value);
                            }
                            else
                            {
                                // PadLeft right-aligns each value. Example: SIZE 3 and 2 with
                                // values "A" and "12" give "  A" + "12" = "  A12". PadLeft never
                                // shortens a value, so a value longer than SIZE moves every later
                                // segment along.
                                sb.Append(value.PadLeft(Convert.ToInt32(drs[i]["SIZE"])));
                            }
                        }
                        else
                        {
                            // No separator follows the last PMARK entry: with "-", values A and 12
                            // give "A-12".
                            sb.Append(i != drs.Length - 1 ? value + CompHelper.Information.SystemInfo.TZ_SPLIT : value);
                        }

                    }
                }
            }
            // Only trailing spaces and separators are trimmed, so empty final segments disappear:
            // "  A" + "  " becomes "  A", and "A-" becomes "A". Leading padding stays, because
            // BreakDownPrd_Mark splits fixed-width marks by position. TZ_SPLIT must be a single
            // character for Convert.ToChar.
            if (string.IsNullOrEmpty(CompHelper.Information.SystemInfo.TZ_SPLIT))
            {
                return sb.ToString().TrimEnd(new char[] { ' ' });
            }
            else
            {
                return sb.ToString().TrimEnd(new char[] { ' ', Convert.ToChar(CompHelper.Information.SystemInfo.TZ_SPLIT) });
            }
        }
        public static string GetPrd_Mark(DataRow dr, string pmarkName)
        {
            // Builds the mark the same way, but from suffixed columns, so PRD_MARK1 reads COLOR1.
            // It does not skip missing columns, so every suffixed segment column must exist on the
            // row. For a PMARK_CHK table only the POS_GLASS_ZJMARK and POS_GLASS_QJMARK segments
            // are used.
            StringBuilder sb = new StringBuilder();
            if (RunBySubsection())
            {
                DataRow[] drs = new DataAssistant().LocalDataAssistant("PMARK").Select("", "ITM");
                string fldnamePlus = string.Empty;
                if (pmarkName.Length >= 8)
                {
                    fldnamePlus = pmarkName.Substring(pmarkName.IndexOf("PRD_MARK") + 8, pmarkName.Length - pmarkName.IndexOf("PRD_MARK") - 8);
                }
                for (int i = 0; i < drs.Length; i++)
                {
                    if (dr.Table.TableName == "PMARK_CHK" && drs[i]["FLDNAME"].ToString() != CompHelper.Information.DRP_Prop["POS_GLASS_ZJMARK"].ToString() && drs[i]["FLDNAME"].ToString() != CompHelper.Information.DRP_Prop["POS_GLASS_QJMARK"].ToString())
                    {
                        continue;
                    }
                    string value = dr[drs[i]["FLDNAME"].ToString().ToUpper() + fldnamePlus].ToString();
                    if (string.IsNullOrEmpty(CompHelper.Information.SystemInfo.TZ_SPLIT))
                    {
                        if (CompInfo.CaseID == "999")
                        {
                            int pad = Convert.ToInt32(drs[i]["SIZE"]) - System.Text.Encoding.GetEncoding("GBK").GetByteCount(value);
                            if (pad > 0)
                            {
                                sb.Append(' ', pad);
                            }
                            sb.Append(value);
                        }
                        else
                        {
                            sb.Append(value.PadLeft(Convert.ToInt32(drs[i]["SIZE"])));
                        }
                    }
                    else
                    {
                        sb.Append(i != drs.Length - 1 ? value + CompHelper.Information.SystemInfo.TZ_SPLIT : value);
                    }
                }
            }

            if (string.IsNullOrEmpty(CompHelper.Information.SystemInfo.TZ_SPLIT))
            {
                return sb.ToString().TrimEnd(new char[] { ' ' });
            }
            else
            {
                return sb.ToString().TrimEnd(new char[] { ' ', Convert.ToChar(CompHelper.Information.SystemInfo.TZ_SPLIT) });
            }


        }

        /// <summary>
        /// 带有辅助分段参数的方法，若大爪模明细制令单则用此方法
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="drSrc">保留原机种的整组分段值(DataRow)</param>
        /// <param name="pmarkName">产品分段值 主键字段(string) eg:"PRD_MARK"</param>
        /// <param name="flag">写入标识(bool) eg:flag="T"时 写入分段值 的某个字段 ； flag="F" 则直接拼成分段值</param>
        /// <returns></returns>
        public static string GetPrd_Mark(DataRow dr, DataRow drSrc, string pmarkName, bool flag)
        {
            // With flag false the mark is built from dr alone. With flag true, each blank segment
            // in dr is filled from the same column of drSrc. Example: dr COLOR "" and drSrc COLOR
            // "R" contribute "R", padded to SIZE. Neither branch has the GBK byte padding or the
            // PMARK_CHK filter of the other overloads.
            StringBuilder sb = new StringBuilder();
            if (RunBySubsection())
            {
                DataRow[] drs = new DataAssistant().LocalDataAssistant("PMARK").Select("", "ITM");
                string fldnamePlus = string.Empty;
                if (pmarkName.Length >= 8)
                {
                    fldnamePlus = pmarkName.Substring(pmarkName.IndexOf("PRD_MARK") + 8, pmarkName.Length - pmarkName.IndexOf("PRD_MARK") - 8);
                }
                if (flag == false)
                {
                    for (int i = 0; i < drs.Length; i++)
                    {
                        string value = dr[drs[i]["FLDNAME"].ToString().ToUpper() + fldnamePlus].ToString();
                        if (string.IsNullOrEmpty(CompHelper.Information.SystemInfo.TZ_SPLIT))
                        {
                            sb.Append(value.PadLeft(Convert.ToInt32(drs[i]["SIZE"])));
                        }
                        else
                        {
                            sb.Append(i != drs.Length - 1 ? value + CompHelper.Information.SystemInfo.TZ_SPLIT : value);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < drs.Length; i++)
                    {
                        string fieldName = drs[i]["FLDNAME"].ToString().ToUpper() + fldnamePlus;
                        string valueSrc = drSrc[fieldName].ToString();
                        string value = dr[fieldName].ToString();
                        if (string.IsNullOrEmpty(value.Trim()))
                        {
                            if (string.IsNullOrEmpty(CompHelper.Information.SystemInfo.TZ_SPLIT))
                            {
                                sb.Append(valueSrc.PadLeft(Convert.ToInt32(drs[i]["SIZE"])));
                            }
                            else
                            {
                                sb.Append(i != drs.Length - 1 ? valueSrc + CompHelper.Information.SystemInfo.TZ_SPLIT : valueSrc);
                            }
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(CompHelper.Information.SystemInfo.TZ_SPLIT))
                            {
                                sb.Append(value.PadLeft(Convert.ToInt32(drs[i]["SIZE"])));
                            }
                            else
                            {
                                sb.Append(i != drs.Length - 1 ? value + CompHelper.Information.SystemInfo.TZ_SPLIT : value);
                            }
                        }
                        
                    }
                }
                
            }
            if (string.IsNullOrEmpty(CompHelper.Information.SystemInfo.TZ_SPLIT))
            {
                return sb.ToString().TrimEnd(new char[] { ' ' });
            }
            else
            {
                return sb.ToString().TrimEnd(new char[] { ' ', Convert.ToChar(CompHelper.Information.SystemInfo.TZ_SPLIT) });
            }
        }
      
        /// <summary>
        /// Entry points that rebuild the stored mark from segment columns. Overloads without a name
        /// write PRD_MARK.
        /// </summary>
        public static void UpdatePrd_Mark(DataRow dr)
        {
            UpdateDrPrd_Mark(dr, "PRD_MARK");
        }
        public static void UpdatePrd_Mark(DataRow dr, string pmarkName)
        {
            UpdateDrPrd_Mark(dr, pmarkName);
        }
        public static void UpdatePrd_Mark(DataRow dr, DataRow drSrc, string pmarkName, string pmarkNameTem, bool flag)
        {
            UpdateDrPrd_Mark(dr,drSrc, pmarkName, pmarkNameTem, flag);
        }

        private static void UpdateDrPrd_Mark(DataRow dr, string pmarkName)
        {
            // Writes the rebuilt mark back only when the row has every suffixed segment column and
            // is not deleted, and only when the value differs. Skipping equal values means an
            // Unchanged row is not assigned and keeps its state.
            if (ContainPMarkFields(dr, pmarkName) && RunBySubsection())
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    string prdMark = GetPrd_Mark(dr, pmarkName);
                    if (!dr[pmarkName].ToString().Equals(prdMark))
                    {
                        dr[pmarkName] = prdMark;
                    }
                }
            }
        }
        private static void UpdateDrPrd_Mark(DataRow dr, DataRow drSrc, string pmarkName, string pmarkNameTem, bool flag)
        {
            // The column test uses the default PRD_MARK segment columns, while the mark is built
            // from pmarkName's suffix and written into pmarkNameTem, a separate target column.
            if (ContainPMarkFields(dr) && RunBySubsection())
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    string prdMark = GetPrd_Mark(dr, drSrc, pmarkName, flag);
                    if (!dr[pmarkNameTem].ToString().Equals(prdMark))
                    {
                        dr[pmarkNameTem] = prdMark;
                    }
                }
            }
        }
        public static void UpdatePrd_Mark(DataTable dt)
        {
            UpdateDtPrd_Mark(dt, "PRD_MARK");
        }
        public static void UpdatePrd_Mark(DataTable dt, string pmarkName)
        {
            UpdateDtPrd_Mark(dt, pmarkName);
        }
        private static void UpdateDtPrd_Mark(DataTable dt, string pmarkName)
        {
            // Rebuilds the mark for every non-deleted row. The DBNull pass below runs whenever the
            // column exists, even with the mark feature off.
            if (ContainPMarkFields(dt, pmarkName) && RunBySubsection())
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr.RowState != DataRowState.Deleted)
                    {
                        string prdMark = GetPrd_Mark(dr, pmarkName);
                        if (!dr[pmarkName].ToString().Equals(prdMark))
                        {
                            dr[pmarkName] = prdMark;
                        }
                    }
                }
            }
            if (dt.Columns.Contains(pmarkName))
            {
                //原逻辑会将DBNull.Value 改写成空字符串，而新增模式下产品字段为空时不容许保存dataset，故添加下列步骤
                foreach (DataRow dr in dt.Select())
                {
                    // ToString on DBNull gives an empty string, so this catches both DBNull and
                    // "". Select() with no arguments returns current rows only, leaving out
                    // deleted rows whose values cannot be read.
                    if (string.IsNullOrEmpty(dr[pmarkName].ToString()))
                    {
                        dr[pmarkName] = "";
                    }
                }
            }
        }
        public static void UpdatePrd_Mark(DataSet ds)
        {
            UpdateDsPrd_Mark(ds, "PRD_MARK");
        }
        public static void UpdatePrd_Mark(DataSet ds, string pmarkName)
        {
            UpdateDsPrd_Mark(ds, pmarkName);
        }
        private static void UpdateDsPrd_Mark(DataSet ds, string pmarkName)
        {
            // Applies the per-row rebuild to each table GetPMarkTable picks. Unlike the DataTable
            // version, it does not replace DBNull marks with an empty string.
            ArrayList al = GetPMarkTable(ds, pmarkName);
            if (al != null && al.Count > 0)
            {
                for (int i = 0; i < al.Count; i++)
                {
                    DataTable dt = (DataTable)al[i];
                    if (ContainPMarkFields(dt, pmarkName) && RunBySubsection())
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            if (dr.RowState != DataRowState.Deleted)
                            {
                                string prdMark = GetPrd_Mark(dr, pmarkName);
                                if (!dr[pmarkName].ToString().Equals(prdMark))
                                {
                                    dr[pmarkName] = prdMark;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 检查分段值是否填充完整,若无此字段返回true!! CheckPMarkFillDone(DataRow)
        /// 此方法主要给编辑界面控制分段字段是否为空的状况，若不是则填充对应的分段列到产品属性字段
        /// </summary>
        /// <param name="dr">当前行</param>
        /// <param name="prdmarkField">分段字段名称</param>
        /// <returns></returns>
        public static bool CheckPMarkFillDone(DataRow dr, string prdmarkField)
        {
            // Returns true when no check applies: the feature is off, the row lacks the suffixed
            // columns, or the mode is not subsection. It uses ischeckmod false, so NULLABLE "Y"
            // segments may stay blank. The emptiness test reads the unsuffixed segment columns.
            // When a segment is missing it returns false and leaves the mark untouched; otherwise
            // it rebuilds the mark.
            bool isok = true;
            if (RunByPMark() && ContainPMarkFields(dr, prdmarkField) && RunBySubsection())
            {
                isok = !CheckPMarkIsNull(dr, false);//只有分段完全才返回true
                if (isok)
                {
                    UpdatePrd_Mark(dr, prdmarkField);
                }
            }
            return isok;
        }
        /// <summary>
        /// 检查分段值是否填充完整,若无此字段返回true!! CheckPMarkFillDone(DataRow)
        /// 此方法主要给编辑界面控制分段字段是否为空的状况，若不是则填充对应的分段列到产品属性字段
        /// </summary>
        /// <param name="dr">当前行</param>
        /// <returns></returns>
        public static bool CheckPMarkFillDone(DataRow dr)
        {
            // Uses the default PRD_MARK column.
            return CheckPMarkFillDone(dr, "PRD_MARK");
        }
        public static bool CheckPMarkFillDoneDz(DataRow dr, string prdmarkField)
        {
            // Same flow, but the emptiness test reads the _DZ segment columns. The mark is still
            // rebuilt from the columns that match prdmarkField's suffix.
            bool isok = true;
            if (RunByPMark() && ContainPMarkFields(dr, prdmarkField) && RunBySubsection())
            {
                isok = !CheckPMarkIsNullDz(dr, false);//只有分段完全才返回true
                if (isok)
                {
                    UpdatePrd_Mark(dr, prdmarkField);
                }
            }
            return isok;
        }
        /// <summary>
        /// 大爪模 明细制令单方法   分段值赋值给分段列 ( 从DataRow后台列 M_XXX to UI Column)
        /// </summary>
        /// <param name="dr"></param>
        public static void BreakDownPrd_Mark(DataRow dr)
        {
            // Uses the default PRD_MARK column.
            BreakDownPrd_Mark(dr, "PRD_MARK");
        }
        public static void BreakDownPrd_Mark(DataRow dr, string pmarkName)
        {
            // Reverse of GetPrd_Mark: splits the stored mark back into unsuffixed segment columns.
            // The row must not be deleted, and its table must hold the default PRD_MARK segment
            // columns, even when pmarkName names another column. An empty mark sets each segment
            // column to DBNull.
            if (dr.RowState != DataRowState.Deleted && RunBySubsection() && ContainPMarkFields(dr))
            {
                string mark = dr[pmarkName].ToString();
                DataRow[] drs = new DataAssistant().LocalDataAssistant("PMARK").Select("", "ITM");
                if (mark.Length > 0)
                {
                    int start = 0;
                    string s1 = CompHelper.Information.SystemInfo.TZ_SPLIT;
                    for (int i = 0; i < drs.Length; i++)
                    {
                        if (dr.Table.TableName == "PMARK_CHK" && drs[i]["FLDNAME"].ToString() != CompHelper.Information.DRP_Prop["POS_GLASS_ZJMARK"].ToString() && drs[i]["FLDNAME"].ToString() != CompHelper.Information.DRP_Prop["POS_GLASS_QJMARK"].ToString())
                        {
                            continue;
                        }
                        string name = drs[i]["FLDNAME"].ToString().ToUpper();
                        // Split widths come from each segment column's MaxLength, which
                        // CreatePMark sets from SIZE, so they line up with the widths used when
                        // the mark was built.
                        int length = dr.Table.Columns[name].MaxLength;
                        if (string.IsNullOrEmpty(CompHelper.Information.SystemInfo.TZ_SPLIT))
                        {
                            // Fixed-width split. Example: mark "  A12" with widths 3 and 2 gives
                            // Substring(0,3).Trim() = "A" and Substring(3,2) = "12". A short mark
                            // "  A" leaves 3 - 3 = 0 characters for the second segment, so it
                            // becomes an empty string.
                            dr[name] = mark.Length >= start + length ? mark.Substring(start, length).Trim() : (mark.Length - start) > 0 ? mark.Substring(start, mark.Length - start).Trim() : string.Empty;
                            start += length;
                            // For CaseID "147", one extra character is skipped after each segment.
                            // Example: "  A 12" with widths 3 and 2 splits into "A" and "12".
                            if (CompInfo.CaseID == "147")
                            {
                                start += 1;
                            }
                        }
                        else
                        {
                            // Separator split by ITM position: "A-12" gives ["A","12"]. A value
                            // longer than the column's MaxLength, or a position past the end,
                            // becomes an empty string rather than an error.
                            string[] values = mark.Split(new char[] { Convert.ToChar(s1) });
                            dr[name] = i < values.Length && values[i].Length <= length ? values[i] : string.Empty;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < drs.Length; i++)
                    {
                        if (dr.Table.TableName == "PMARK_CHK" && drs[i]["FLDNAME"].ToString() != CompHelper.Information.DRP_Prop["POS_GLASS_ZJMARK"].ToString() && drs[i]["FLDNAME"].ToString() != CompHelper.Information.DRP_Prop["POS_GLASS_QJMARK"].ToString())
                        {
                            continue;
                        }
                        string name = drs[i]["FLDNAME"].ToString().ToUpper();
                        dr[name] = System.DBNull.Value;
                    }
                }
            }
        }
        public static void BreakDownPrd_Mark(DataTable dt)
        {
            // Table version. It always reads the PRD_MARK column and writes unsuffixed segment
            // columns for every non-deleted row. It has no PMARK_CHK filter and no CaseID "147"
            // gap, and uses separator mode whenever the separator it resolved is non-empty.
            if (RunBySubsection() && ContainPMarkFields(dt))
            {
                DataRow[] drs = new DataAssistant().LocalDataAssistant("PMARK").Select("", "ITM");
                string s1 = CompHelper.Information.SystemInfo.TZ_SPLIT;

                // For CaseID "199" the separator comes from the TZ_SPLIT column of the comp row
                // for the logged-in company, read over the SunSystem connection. When no row comes
                // back, the system setting stays. An empty value from the database switches to
                // fixed-width splitting.
                if (CompInfo.CaseID == "199")
                {
                    Dictionary<string, object> param1 = new Dictionary<string, object>();
                    param1["SQLSTRING"] = "select TZ_SPLIT from comp where COMPNO='" + SqlEscape(LoginUserHelper.COMPNO) + "'";
                    param1["CONNECTION"] = "SunSystem";
                    PriratecDataSet sessionds = Priratec.RemotingManagement.Data.CDataSetDataManager.GetDataSet("Query_Service.rem", param1);
                    if (sessionds.Tables[0].Rows.Count > 0)
                    {
                        s1 = sessionds.Tables[0].Rows[0][0].ToString();
                    }
                }

                foreach (DataRow dr in dt.Rows)
                {
                    if (dr.RowState != DataRowState.Deleted)
                    {
                        string mark = dr["PRD_MARK"].ToString();

                        if (mark.Length > 0)
                        {
                            int start = 0;
                            for (int i = 0; i < drs.Length; i++)
                            {
                                
                                string name = drs[i]["FLDNAME"].ToString().ToUpper();
                                int length = dr.Table.Columns[name].MaxLength;
                                if (!string.IsNullOrEmpty(s1))
                                {
                                    if (mark.Length > 0)
                                    {
                                        string[] values = mark.Split(new char[] { Convert.ToChar(s1) });
                                        dr[name] = i < values.Length && values[i].Length <= length ? values[i] : string.Empty;
                                    }

                                }
                                else
                                {

                                    // Same fixed-width split as the row version, without the
                                    // CaseID "147" gap.
                                    dr[name] = mark.Length >= start + length ? mark.Substring(start, length).Trim() : (mark.Length - start) > 0 ? mark.Substring(start, mark.Length - start).Trim() : string.Empty;
                                    start += length;
                                }
                            }
                        }
                        else
                        {
                            for (int i = 0; i < drs.Length; i++)
                            {
                                string name = drs[i]["FLDNAME"].ToString().ToUpper();
                                dr[name] = System.DBNull.Value;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Data-entry form: adds segment columns only, with no description columns.
        /// </summary>
        public static void CreatePMark(DataTable dt)
        {
            CreatePMark(dt, "PRD_MARK");
        }
        /// <summary>
        /// Report form: adds a description column after each segment.
        /// </summary>
        public static void CreatePMarkForReport(DataTable dt)
        {
            CreatePMarkForReport(dt, "PRD_MARK");
        }
        public static void CreatePMarkForReport(DataTable dt, string PmarkName)
        {
            // The product column is used only for description lookups. An empty name makes those
            // lookups use an empty product number.
            string prdNoName = dt.Columns.Contains("PRD_NO") ? "PRD_NO" : "";
            CreatePMarkForReport(dt, prdNoName, PmarkName);
        }
        public static void CreatePMarkForReport(DataTable dt, string prdNoName, string PmarkName)
        {
            CreatePMark(dt, prdNoName, PmarkName, true);
        }
        public static void CreatePMark(DataTable dt, string PmarkName)
        {
            string prdNoName = dt.Columns.Contains("PRD_NO") ? "PRD_NO" : "";
            CreatePMark(dt, prdNoName, PmarkName, false);
        }
        public static void CreatePMark(DataTable dt, string prdNoName, string PmarkName)
        {
            CreatePMark(dt, prdNoName, PmarkName, false);
        }
        private static void CreatePMark(DataTable dt, string prdNoName, string PmarkName, bool forReport)//dt生成分段PRD_MARK
        {
            // Prepares a table for segment editing or reporting. In subsection mode it adds one
            // string column per PMARK segment and fills it from each row's stored mark; for
            // reports it also adds and fills a _DSC description column per segment. In MobId mode
            // only reports get a single description column. Changes are then accepted unless
            // errors exist. With the feature off, only the default value and caption are set.
            if (RunByPMark())
            {
                if (dt.Columns.Contains(PmarkName))
                {
                    // New rows start with an empty mark instead of DBNull.
                    dt.Columns[PmarkName].DefaultValue = "";
                    string fldnamePlus = "";
                    // Here the suffix rule gives "1" for names shorter than 8 characters.
                    // "PRD_MARK" gives "", "PRD_MARK1" gives "1", "PRD_MARK_DZ" gives "_DZ".
                    if (PmarkName.Length >= 8)
                    {
                        fldnamePlus = PmarkName.Substring(PmarkName.IndexOf("PRD_MARK") + 8, PmarkName.Length - PmarkName.IndexOf("PRD_MARK") - 8);
                    }
                    else
                    {
                        fldnamePlus = "1";
                    }
                    if (RunBySubsection())
                    {
                        DataRow[] drs = new DataAssistant().LocalDataAssistant("PMARK").Select("", "ITM");//分段主档
                        for (int i = 0; i < drs.Length; i++)
                        {
                            if (dt.TableName == "PMARK_CHK" && drs[i]["FLDNAME"].ToString() != CompHelper.Information.DRP_Prop["POS_GLASS_ZJMARK"].ToString() && drs[i]["FLDNAME"].ToString() != CompHelper.Information.DRP_Prop["POS_GLASS_QJMARK"].ToString())
                            {
                                continue;
                            }
                            // Each segment column is a nullable string with MaxLength = SIZE,
                            // which later serves as the split width. Its caption comes from DSC,
                            // and its ExtendedProperties get PMARK_DSC "T". A column that already
                            // exists is kept, so a second call does not fail on Add.
                            DataColumn dc = new DataColumn();
                            dc.ColumnName = drs[i]["FLDNAME"].ToString().ToUpper();
                            dc.ColumnName = dc.ColumnName + fldnamePlus;
                            dc.DataType = typeof(String);
                            dc.AllowDBNull = true;
                            dc.MaxLength = Convert.ToInt32(drs[i]["SIZE"]);
                            dc.Caption = drs[i]["DSC"].ToString();
                            dc.ExtendedProperties["PMARK_DSC"] = "T";
                            if (!dt.Columns.Contains(dc.ColumnName))
                            {
                                dt.Columns.Add(dc);
                            }
                            if (forReport)
                            {
                                dc = new DataColumn();
                                // Report tables get one description column per segment, named
                                // FLDNAME plus the suffix plus "_DSC". Its caption is DSC followed
                                // by the PMARK.FLDNAMEDSC resource text.
                                dc.ColumnName = drs[i]["FLDNAME"].ToString().ToUpper() + "_DSC";
                                dc.ColumnName = drs[i]["FLDNAME"].ToString().ToUpper() + fldnamePlus + "_DSC";
                                dc.Caption = drs[i]["DSC"].ToString() + ResourceHelper.ResourceManager["PMARK.FLDNAMEDSC", false];
                                dc.DataType = typeof(String);
                                dc.AllowDBNull = true;
                                dc.ExtendedProperties["PMARK_DSC"] = "T";
                                if (!dt.Columns.Contains(dc.ColumnName))
                                {
                                    dt.Columns.Add(dc);
                                }
                            }
                        }
                        // Resolves the separator the same way as BreakDownPrd_Mark(DataTable),
                        // including the CaseID "199" lookup in the comp table.
                        string fieldD = CompHelper.Information.SystemInfo.TZ_SPLIT;
                        if (CompInfo.CaseID == "199")
                        {
                            Dictionary<string, object> param1 = new Dictionary<string, object>();
                            param1["SQLSTRING"] = "select TZ_SPLIT from comp where COMPNO='" + SqlEscape(LoginUserHelper.COMPNO) + "'";
                            param1["CONNECTION"] = "SunSystem";
                            PriratecDataSet sessionds = Priratec.RemotingManagement.Data.CDataSetDataManager.GetDataSet("Query_Service.rem", param1);
                            if (sessionds.Tables[0].Rows.Count > 0)
                            {
                                fieldD = sessionds.Tables[0].Rows[0][0].ToString();
                            }
                        }
                        //逐条填充分段值
                        foreach (DataRow dr in dt.Rows)
                        {
                            if (dr.RowState != DataRowState.Deleted)
                            {
                                // Rows with an empty mark get no segment values, so newly added
                                // segment columns stay DBNull.
                                string maft = dr[PmarkName].ToString();
                                if (dr.RowState != DataRowState.Deleted && maft.Length > 0)
                                {
                                    int start = 0;
                                    for (int i = 0; i < drs.Length; i++)
                                    {
                                        if (dt.TableName == "PMARK_CHK" && drs[i]["FLDNAME"].ToString() != CompHelper.Information.DRP_Prop["POS_GLASS_ZJMARK"].ToString() && drs[i]["FLDNAME"].ToString() != CompHelper.Information.DRP_Prop["POS_GLASS_QJMARK"].ToString())
                                        {
                                            continue;
                                        }
                                        string name = drs[i]["FLDNAME"].ToString().ToUpper();
                                        name = name + fldnamePlus;
                                        int length = dr.Table.Columns[name].MaxLength;
                                        if (string.IsNullOrEmpty(fieldD))
                                        {
                                            // CaseID "999" slices the GBK byte array by the same
                                            // widths and decodes each slice back to text. This
                                            // matches the byte-counted padding GetPrd_Mark uses
                                            // for that case.
                                            if (CompInfo.CaseID == "999")
                                            {
                                                System.Text.Encoding ecode = System.Text.Encoding.GetEncoding("GBK");
                                                List<byte> lb = new List<byte>(ecode.GetBytes(maft));
                                                dr[name] = lb.Count >= start + length ? ecode.GetString(lb.GetRange(start, length).ToArray()) : (lb.Count - start) > 0 ? ecode.GetString(lb.GetRange(start, lb.Count - start).ToArray()) : string.Empty;
                                            }
                                            else
                                            {
                                               // Other cases slice by characters. Example: "  A12"
                                               // with widths 3 and 2 gives "  A" and "12", which
                                               // the Trim below cleans.
                                               dr[name] = maft.Length >= start + length ? maft.Substring(start, length) : (maft.Length - start) > 0 ? maft.Substring(start, maft.Length - start) : string.Empty;
                                            }
                                        }
                                        else
                                        {
                                            if (maft.Length > 0)
                                            {
                                                // Separator mode takes position i of the split. A
                                                // value longer than the column's MaxLength becomes
                                                // an empty string.
                                                string[] values = maft.Split(new char[] { Convert.ToChar(fieldD) });
                                                dr[name] = i < values.Length && values[i].Length <= length ? values[i] : string.Empty;
                                            }
                                        }
                                        // Trim removes the left padding added when the mark was
                                        // built.
                                        dr[name] = dr[name].ToString().Trim();
                                        if (forReport)
                                        {
                                            string prdNo = dt.Columns.Contains(prdNoName) ? dr[prdNoName].ToString() : "";
                                            EMarkType mt = EMarkType.PMark_Dsc;
                                            // The segment's TYPE picks the description source. "0"
                                            // uses PMARK_DSC, "1" uses PMARK_DSC1 for the product,
                                            // "2" uses PMARK_DSC2 for the product's IDX1, and "3"
                                            // uses PMARK_DSC2 searched up the INDX tree. Any other
                                            // TYPE keeps PMark_Dsc.
                                            switch (drs[i]["TYPE"].ToString())
                                            {
                                                case "0":
                                                    mt = EMarkType.PMark_Dsc;
                                                    break;
                                                case "1":
                                                    mt = EMarkType.PMark_Dsc1;
                                                    break;
                                                case "2":
                                                    mt = EMarkType.PMark_Dsc2;
                                                    break;
                                                case "3":
                                                    mt = EMarkType.PMark_Dsc3;
                                                    break;
                                            }
                                            dr[name + "_DSC"] = GetPMarkDsc(prdNo, drs[i]["FLDNAME"].ToString().ToUpper(), dr[name].ToString().Trim(), mt);
                                        }
                                        // CaseID "147" skips one character between segments, as
                                        // BreakDownPrd_Mark does.
                                        start += length;
                                        if (CompInfo.CaseID == "147")
                                        {
                                            start++;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (forReport)
                    {
                        // MobId-mode report: one description column, PRD_MARK_DSC plus the suffix.
                        // GetPMarkDsc fills it from the PRD_MARK table using the product's MOB_ID.
                        DataColumn dc = new DataColumn();
                        dc.ColumnName = "PRD_MARK_DSC";
                        dc.ColumnName = dc.ColumnName + fldnamePlus;
                        dc.DataType = typeof(String);
                        dc.AllowDBNull = true;
                        dc.Caption = CompHelper.Information.SystemInfo.MARK_NAME + ResourceHelper.ResourceManager["PMARK.FLDNAMEDSC", false];
                        if (!dt.Columns.Contains(dc.ColumnName))
                        {
                            dt.Columns.Add(dc);
                        }
                        foreach (DataRow dr in dt.Rows)
                        {
                            string prdNo = dt.Columns.Contains(prdNoName) ? dr[prdNoName].ToString() : "";
                            dr[dc.ColumnName] = GetPMarkDsc(prdNo, null, dr[PmarkName].ToString(), EMarkType.None);
                        }
                    }
                    // AcceptChanges turns the newly filled values into original values, so the
                    // rows go back to Unchanged. It is skipped when the DataSet, or a table
                    // standing alone, has errors, which leaves those rows' pending state as it
                    // was.
                    if (dt.DataSet != null)
                    {
                        if (!dt.DataSet.HasErrors)
                        {
                            //可以让报表只打印一次
                            dt.AcceptChanges();
                        }
                    }
                    else if (!dt.HasErrors)
                    {
                        dt.AcceptChanges();
                    }
                }
            }
            else
            {
                //分段不启用时要显示机种统一表的名称
                if (dt.Columns.Contains(PmarkName))
                {
                    dt.Columns[PmarkName].DefaultValue = "";
                    if (!string.IsNullOrEmpty(CompHelper.Information.SystemInfo.MARK_NAME))
                    {
                        dt.Columns[PmarkName].Caption = CompHelper.Information.SystemInfo.MARK_NAME;
                    }
                }
            }
        }
        //细化分段处理的方法
        public static void CreatePMark1(DataTable dt, string prdNoName, string PmarkName, bool forReport)//dt生成分段PRD_MARK
        {
            // A simpler variant of the private CreatePMark, with no PMARK_CHK filter, no
            // separator, no GBK slicing and no CaseID "199" lookup. Segments are always split by
            // fixed character widths. Each _DSC column gets the trimmed raw segment value, not a
            // description lookup, and its caption uses the MTN.WCTYPE.WCTYPE_NO resource text.
            if (RunByPMark())
            {
                if (dt.Columns.Contains(PmarkName))
                {
                    dt.Columns[PmarkName].DefaultValue = "";
                    string fldnamePlus = "";
                    if (PmarkName.Length >= 8)
                    {
                        fldnamePlus = PmarkName.Substring(PmarkName.IndexOf("PRD_MARK") + 8, PmarkName.Length - PmarkName.IndexOf("PRD_MARK") - 8);
                    }
                    else
                    {
                        fldnamePlus = "1";
                    }
                    if (RunBySubsection())
                    {
                        DataRow[] drs = new DataAssistant().LocalDataAssistant("PMARK").Select("", "ITM");//分段主档
                        for (int i = 0; i < drs.Length; i++)
                        {
                            DataColumn dc = new DataColumn();
                            dc.ColumnName = drs[i]["FLDNAME"].ToString().ToUpper();
                            dc.ColumnName = dc.ColumnName + fldnamePlus;
                            dc.DataType = typeof(String);
                            dc.AllowDBNull = true;
                            dc.MaxLength = Convert.ToInt32(drs[i]["SIZE"]);
                            dc.Caption = drs[i]["DSC"].ToString();
                            if (!dt.Columns.Contains(dc.ColumnName))
                            {
                                dt.Columns.Add(dc);
                            }
                            if (forReport)
                            {
                                dc = new DataColumn();
                                dc.ColumnName = drs[i]["FLDNAME"].ToString().ToUpper() + "_DSC";
                                dc.ColumnName = drs[i]["FLDNAME"].ToString().ToUpper() + fldnamePlus + "_DSC";
                                dc.Caption = drs[i]["DSC"].ToString() + ResourceHelper.ResourceManager["MTN.WCTYPE.WCTYPE_NO", false];
                                dc.DataType = typeof(String);
                                dc.AllowDBNull = true;
                                if (!dt.Columns.Contains(dc.ColumnName))
                                {
                                    dt.Columns.Add(dc);
                                }
                            }
                        }
                        //逐条填充分段值
                        foreach (DataRow dr in dt.Rows)
                        {
                            if (dr.RowState != DataRowState.Deleted)
                            {
                                string maft = dr[PmarkName].ToString();
                                if (dr.RowState != DataRowState.Deleted && maft.Length > 0)
                                {
                                    int start = 0;
                                    for (int i = 0; i < drs.Length; i++)
                                    {
                                        string name = drs[i]["FLDNAME"].ToString().ToUpper();
                                        name = name + fldnamePlus;
                                        int length = dr.Table.Columns[name].MaxLength;
                                        dr[name] = maft.Length >= start + length ? maft.Substring(start, length) : (maft.Length - start) > 0 ? maft.Substring(start, maft.Length - start) : string.Empty;
                                        dr[name] = dr[name].ToString().Trim();
                                        dr[name + "_DSC"] = dr[name].ToString().Trim();
                                        start += length;
                                        if (CompInfo.CaseID == "147")
                                        {
                                            start++;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (forReport)
                    {
                        DataColumn dc = new DataColumn();
                        dc.ColumnName = "PRD_MARK_DSC";
                        dc.ColumnName = dc.ColumnName + fldnamePlus;
                        dc.DataType = typeof(String);
                        dc.AllowDBNull = true;
                        dc.Caption = CompHelper.Information.SystemInfo.MARK_NAME + ResourceHelper.ResourceManager["PMARK.FLDNAMEDSC", false];
                        if (!dt.Columns.Contains(dc.ColumnName))
                        {
                            dt.Columns.Add(dc);
                        }
                        foreach (DataRow dr in dt.Rows)
                        {
                            string prdNo = dt.Columns.Contains(prdNoName) ? dr[prdNoName].ToString() : "";
                            dr[dc.ColumnName] = GetPMarkDsc(prdNo, null, dr[PmarkName].ToString(), EMarkType.None);
                        }
                    }
                    if (dt.DataSet != null)
                    {
                        if (!dt.DataSet.HasErrors)
                        {
                            dt.AcceptChanges();
                        }
                    }
                    else if (!dt.HasErrors)
                    {
                        dt.AcceptChanges();
                    }
                }
            }
            else
            {
                //分段不启用时要显示机种统一表的名称
                if (dt.Columns.Contains(PmarkName))
                {
                    dt.Columns[PmarkName].DefaultValue = "";
                    if (!string.IsNullOrEmpty(CompHelper.Information.SystemInfo.MARK_NAME))
                    {
                        dt.Columns[PmarkName].Caption = CompHelper.Information.SystemInfo.MARK_NAME;
                    }
                }
            }
        }
        /// <summary>
        /// Data-entry form for every PRD_MARK table in the DataSet.
        /// </summary>
        public static void CreatePMark(DataSet ds)
        {
            CreatePMark(ds, false);
        }
        /// <summary>
        /// Report form for every PRD_MARK table in the DataSet.
        /// </summary>
        public static void CreatePMarkForReport(DataSet ds)
        {
            CreatePMark(ds, true);
        }
        private static void CreatePMark(DataSet ds, bool forReport)//ds生成分段PRD_MARK
        {
            // Runs only in subsection mode, on the tables from GetPrd_MarkTable, always with the
            // PRD_MARK column. A table without PRD_NO gets an empty product column name.
            if (RunBySubsection())
            {
                ArrayList al = GetPrd_MarkTable(ds);
                if (al != null && al.Count > 0)
                {
                    for (int j = 0; j < al.Count; j++)
                    {
                        DataTable dt = (DataTable)al[j];
                        string prdNoName = dt.Columns.Contains("PRD_NO") ? "PRD_NO" : "";
                        CreatePMark(dt, prdNoName, "PRD_MARK", forReport);
                    }
                }
            }
        }
        public static void DeletePMark(DataTable dt)
        {
            // Removes the unsuffixed segment columns that CreatePMark adds for PRD_MARK. This
            // happens only when the table holds all of them, so Remove never meets a missing
            // column.
            if (RunBySubsection() && ContainPMarkFields(dt))
            {
                DataRow[] drs = new DataAssistant().LocalDataAssistant("PMARK").Select("", "ITM");
                for (int i = 0; i < drs.Length; i++)
                {
                    dt.Columns.Remove(drs[i]["FLDNAME"].ToString().ToUpper());
                }
            }
        }
        public static void DeletePMark(DataSet ds)
        {
            // Applies the table version to each table GetPrd_MarkTable picks. A table that lacks
            // any segment column is left unchanged.
            if (RunBySubsection())
            {
                ArrayList al = GetPrd_MarkTable(ds);
                if (al != null)
                {
                    for (int j = 0; j < al.Count; j++)
                    {
                        DataTable dt = (DataTable)al[j];
                        DeletePMark(dt);
                    }
                }
            }
        }
        public static string GetDsc(string fldName)
        {
            // Returns the DSC of the PMARK row whose FLDNAME matches fldName without regard to
            // case. In MobId mode only "PRD_MARK" maps, to MARK_NAME. The result is an empty
            // string when nothing matches or the feature is off.
            string dsc = "";
            if (RunByPMark())
            {
                if (RunBySubsection())
                {
                    DataRow[] drs = new DataAssistant().LocalDataAssistant("PMARK").Select("", "ITM");
                    for (int i = 0; i < drs.Length; i++)
                    {
                        if (CaseInsensitiveComparer.Default.Compare(fldName, drs[i]["FLDNAME"].ToString()) == 0)
                        {
                            dsc = drs[i]["DSC"].ToString();
                            break;
                        }
                    }
                }
                else
                {
                    if (fldName == "PRD_MARK")
                    {
                        dsc = CompHelper.Information.SystemInfo.MARK_NAME;
                    }
                }
            }
            return dsc;
        }
        public static string GetNullAbleDSC()
        {
            // Returns the description of the first segment in ITM order whose NULLABLE is exactly
            // "N". Any other NULLABLE value, including empty, is passed over. In MobId mode the
            // whole-mark name MARK_NAME is returned.
            string dsc = "";
            if (RunByPMark())
            {
                if (RunBySubsection())
                {
                    DataRow[] drs = new DataAssistant().LocalDataAssistant("PMARK").Select("", "ITM");
                    for (int i = 0; i < drs.Length; i++)
                    {
                        if (drs[i]["NULLABLE"].ToString() == "N")
                        {
                            dsc = drs[i]["DSC"].ToString();
                            break;
                        }
                    }
                }
                else
                {
                    dsc = CompHelper.Information.SystemInfo.MARK_NAME;
                }
            }
            return dsc;
        }

        public static string GetNullAbleDSC(DataSet ds, bool ischeckmod)
        {
            // Prefers the segment name CheckPMarkIsNull saved in PMARK_DSC_NOT_NULL_FIELD. With
            // ischeckmod, it returns that value, or "" when it is absent, on the first pass of the
            // loop. Without ischeckmod, it returns a saved value if there is one, and otherwise
            // the DSC of the first segment whose NULLABLE is "N".
            string dsc = "";
            if (RunByPMark())
            {
                if (RunBySubsection())
                {
                    DataRow[] drs = new DataAssistant().LocalDataAssistant("PMARK").Select("", "ITM");
                    for (int i = 0; i < drs.Length; i++)
                    {

                        if (ischeckmod)
                        {
                            string paraDsc = "";
                            if (ds.ExtendedProperties.ContainsKey("PMARK_DSC_NOT_NULL_FIELD"))
                            {
                                paraDsc = ds.ExtendedProperties["PMARK_DSC_NOT_NULL_FIELD"].ToString();
                            }
                            return paraDsc;
                        }

                        string paraDsc1 = "";
                        if (ds.ExtendedProperties.ContainsKey("PMARK_DSC_NOT_NULL_FIELD"))
                        {
                            paraDsc1 = ds.ExtendedProperties["PMARK_DSC_NOT_NULL_FIELD"].ToString();
                            return paraDsc1;
                        }

                        if (drs[i]["NULLABLE"].ToString() == "N")
                        {
                            dsc = drs[i]["DSC"].ToString();
                            break;
                        }
                        
                    }
                }
                else
                {
                    dsc = CompHelper.Information.SystemInfo.MARK_NAME;
                }
            }
            return dsc;
        }
        /// <summary>
        /// Picks the description source for GetPMarkDsc. CreatePMark maps PMARK TYPE "0" to "3"
        /// onto the first four values. None is used for whole-mark descriptions in MobId mode.
        /// </summary>
        public enum EMarkType
        {
            PMark_Dsc = 0,
            PMark_Dsc1 = 1,
            PMark_Dsc2 = 2,
            PMark_Dsc3 = 3,
            None = 4
        }
        public static string GetPMarkDsc(string prd_No, string markField, string markValue, EMarkType type)
        {
            // Starts from markValue and replaces it only when a description is found. An unknown
            // value, null or empty input, or a disabled feature returns the input unchanged. In
            // subsection mode the lookup keys are value and field, plus product or IDX1 depending
            // on type, and None returns the value. MobId mode ignores markField and type and reads
            // REM from PRD_MARK by value and the product's MOB_ID.
            string re = markValue;
            if (markValue != null && markValue.Length > 0 && RunByPMark())
            {
                if (RunBySubsection())
                {
                    switch (type)
                    {
                        case EMarkType.PMark_Dsc://整体分段
                            DataRow drPmD = new DataAssistant().LocalDataAssistant("PMARK_DSC").Find(markValue, markField);
                            if (drPmD != null)
                            {
                                re = drPmD["DSC"].ToString();
                            }
                            break;
                        case EMarkType.PMark_Dsc1://产品分段
                            DataRow drPmD1 = new DataAssistant().LocalDataAssistant("PMARK_DSC1").Find(markValue, markField, prd_No);
                            if (drPmD1 != null)
                            {
                                re = drPmD1["DSC"].ToString();
                            }
                            break;
                        case EMarkType.PMark_Dsc2://专用表分段
                            DataRow drPrdt = new DataAssistant().LocalDataAssistant("PRDT").Find(prd_No);
                            // TYPE 2 needs the product's IDX1. An unknown product, or a PRDT table
                            // without IDX1, returns the raw value.
                            if (drPrdt != null && drPrdt.Table.Columns.Contains("IDX1"))
                            {
                                DataRow drPmD2 = new DataAssistant().LocalDataAssistant("PMARK_DSC2").Find(markValue, markField, drPrdt["IDX1"].ToString());
                                if (drPmD2 != null)
                                {
                                    re = drPmD2["DSC"].ToString();
                                }
                            }
                            break;
                        case EMarkType.PMark_Dsc3://专用表分段递归处理
                            DataRow drPmdsc3 = new DataAssistant().LocalDataAssistant("PRDT").Find(prd_No);
                            if (drPmdsc3 != null && drPmdsc3.Table.Columns.Contains("IDX1"))
                            {
                                string idx1 = drPmdsc3["IDX1"].ToString();
                                DataRow drPmD2 = new DataAssistant().LocalDataAssistant("PMARK_DSC2").Find(markValue, markField, drPmdsc3["IDX1"].ToString());
                                // TYPE 3 climbs the INDX tree. When no description exists for the
                                // current IDX1, its IDX_UP parent is tried, and the climb stops at
                                // the first hit or when the chain ends with no INDX row or an
                                // empty IDX_UP. Example: IDX1 A has no row but its parent B does,
                                // so B's DSC is returned.
                                while (drPmD2 == null)
                                {
                                    DataRow dr = new DataAssistant().LocalDataAssistant("INDX").Find(idx1);
                                    if (dr != null) idx1 = dr["IDX_UP"].ToString();
                                    else idx1 = "";

                                    drPmD2 = new DataAssistant().LocalDataAssistant("PMARK_DSC2").Find(markValue, markField, idx1);
                                    if (string.IsNullOrEmpty(idx1))
                                    {
                                        break;
                                    }
                                }
                                if (drPmD2 != null)
                                {
                                    re = drPmD2["DSC"].ToString();
                                }
                            }
                            break;
                    }
                }
                else
                {
                    DataRow drPm = new DataAssistant().LocalDataAssistant("PRDT").Find(prd_No);
                    if (drPm != null && drPm.Table.Columns.Contains("MOB_ID") && drPm["MOB_ID"].ToString().Length > 0)
                    {
                        DataRow drPmD = new DataAssistant().LocalDataAssistant("PRD_MARK").Find(markValue, drPm["MOB_ID"].ToString());

                        if (drPmD != null)
                        {
                            re = drPmD["REM"].ToString();
                        }
                    }

                }
            }
            return re;
        }
        /// <summary>
        /// Grid overloads: the data-entry form adds picker styles and hides the mark column; the
        /// report form adds description columns instead.
        /// </summary>
        public static void CreateFieldsForGrid(CDataGrid grid)
        {
            CreateFieldsForGrid(grid, "PRD_MARK", false);
        }
        public static void CreateFieldsForGrid(CDataGrid grid, string pmarkName)
        {
            CreateFieldsForGrid(grid, pmarkName, false);
        }
        public static void CreateFieldsForReport(CDataGrid grid)
        {
            CreateFieldsForGrid(grid, "PRD_MARK", true);
        }
        public static void CreateFieldsForReport(CDataGrid grid, string pmarkName)
        {
            CreateFieldsForGrid(grid, pmarkName, true);
        }
        private static void CreateFieldsForGrid(CDataGrid grid, string pmarkName, bool forReport)
        {
            // Rewrites the grid's newline-separated DisplayFields, StyleFields and HideFields
            // strings. In subsection mode the segment columns take pmarkName's place in
            // DisplayFields, and for data entry each segment gets a picker style by TYPE and
            // pmarkName is hidden. For reports a _DSC column follows each segment. In MobId mode
            // the mark column gets the Q_PRD_MARK2 style, or for reports PRD_MARK_DSC is shown
            // after it.
            if (RunByPMark())
            {
                string fldnamePlus = "";
                if (pmarkName.Length >= 8)
                {
                    fldnamePlus = pmarkName.Substring(pmarkName.IndexOf("PRD_MARK") + 8, pmarkName.Length - pmarkName.IndexOf("PRD_MARK") - 8);
                }
                else
                {
                    fldnamePlus = "1";
                }
                if (RunBySubsection())
                {
                    DataRow[] drs = new DataAssistant().LocalDataAssistant("PMARK").Select("", "ITM");

                    ArrayList fields = new ArrayList();
                    // Blank lines and duplicates are dropped while the list is read.
                    if (grid.DisplayFields.Length > 0)
                    {
                        foreach (string fld in grid.DisplayFields.Split('\n'))
                        {
                            if (fld.Trim().Length > 0 && !fields.Contains(fld))
                            {
                                fields.Add(fld);
                            }
                        }
                    }
                    // When pmarkName is not in the list, DisplayFields is left as it was. Example:
                    // "PRD_NO\nPRD_MARK\nQTY" with segments COLOR and WIDTH becomes PRD_NO, COLOR,
                    // WIDTH, PRD_MARK, QTY. PRD_MARK is then dropped, giving
                    // "PRD_NO\nCOLOR\nWIDTH\nQTY".
                    int start = fields.IndexOf(pmarkName);
                    if (start >= 0)
                    {
                        for (int i = 0; i < drs.Length; i++)
                        {
                            if (grid.DataMember == "PMARK_CHK" && drs[i]["FLDNAME"].ToString() != CompHelper.Information.DRP_Prop["POS_GLASS_ZJMARK"].ToString() && drs[i]["FLDNAME"].ToString() != CompHelper.Information.DRP_Prop["POS_GLASS_QJMARK"].ToString())
                            {
                                continue;
                            }
                            string name = drs[i]["FLDNAME"].ToString().ToUpper();
                            string name_DSC = name + "_DSC";
                            name = name + fldnamePlus;
                            // The description name includes the suffix, so a PRD_MARK1 grid lists
                            // COLOR1_DSC, matching the column CreatePMark adds.
                            name_DSC = name + "_DSC";
                            if (!fields.Contains(name))
                            {
                                // start++ keeps the segments in ITM order, just before the mark's
                                // entry. A segment already listed elsewhere stays where it is.
                                fields.Insert(start++, name);
                                if (forReport)
                                {
                                    fields.Insert(start++, name_DSC);
                                }
                            }
                        }
                        // The string is rebuilt from the list without pmarkName and PRD_MARK_DSC,
                        // because the segment columns stand in for them.
                        grid.DisplayFields = string.Empty;
                        for (int i = 0; i < fields.Count; i++)
                        {
                            string s = fields[i].ToString();
                            if (!s.Equals(pmarkName) && !s.Equals("PRD_MARK_DSC"))
                            {
                                if (grid.DisplayFields.Length > 0)
                                {
                                    grid.DisplayFields = grid.DisplayFields + '\n';
                                }
                                grid.DisplayFields = grid.DisplayFields + s;
                            }
                        }
                    }
                    if (!forReport)
                    {
                        // Existing NAME=STYLE entries are collected so a segment that already has
                        // a style keeps it. Lines without exactly one '=' are ignored.
                        Hashtable ht = new Hashtable();
                        if (grid.StyleFields.Length > 0)
                        {
                            foreach (string fld in grid.StyleFields.Split('\n'))
                            {
                                string[] strs = fld.Split('=');
                                if (strs.Length == 2)
                                {
                                    if (ht[strs[0]] == null)
                                    {
                                        ht.Add(strs[0], strs[1]);
                                    }
                                }
                            }
                        }
                        for (int i = 0; i < drs.Length; i++)
                        {
                            if (grid.DataMember == "PMARK_CHK" && drs[i]["FLDNAME"].ToString() != CompHelper.Information.DRP_Prop["POS_GLASS_ZJMARK"].ToString() && drs[i]["FLDNAME"].ToString() != CompHelper.Information.DRP_Prop["POS_GLASS_QJMARK"].ToString())
                            {
                                continue;
                            }
                            if (!ht.ContainsKey(drs[i]["FLDNAME"].ToString().ToUpper() + fldnamePlus))
                            {
                                string name = drs[i]["FLDNAME"].ToString().ToUpper();
                                name = name + fldnamePlus;
                                if (!string.IsNullOrEmpty(grid.StyleFields.Trim()))
                                {
                                    grid.StyleFields = grid.StyleFields + '\n';
                                }
                                // TYPE "0" gets Q_PMARK_DSC, "1" gets Q_PMARK_DSC1, and "2" and
                                // "3" both get Q_PMARK_DSC2. Any other TYPE adds only the line
                                // break.
                                switch (drs[i]["TYPE"].ToString())
                                {
                                    case "0":
                                        grid.StyleFields = grid.StyleFields + name + "=Q_PMARK_DSC";
                                        break;
                                    case "1":
                                        grid.StyleFields = grid.StyleFields + name + "=Q_PMARK_DSC1";
                                        break;
                                    case "2":
                                    case "3":
                                        grid.StyleFields = grid.StyleFields + name + "=Q_PMARK_DSC2";
                                        break;
                                }
                            }
                        }
                    }
                    if (!forReport)
                    {
                        string hf = grid.HideFields;
                        if (hf.Length > 0)
                        {
                            // pmarkName is put at the front of HideFields unless "pmarkName\n" is
                            // already there. An empty HideFields becomes just pmarkName.
                            if (hf.IndexOf(pmarkName + "\n") == -1 || hf.IndexOf(pmarkName) == -1)
                            {
                                hf = pmarkName + '\n' + hf;
                            }
                        }
                        else
                        {
                            hf = pmarkName;
                        }
                        grid.HideFields = hf;
                    }
                }
                else
                {
                    if (!forReport)
                    {
                        if (!string.IsNullOrEmpty(grid.StyleFields.Trim()))
                        {
                            grid.StyleFields = grid.StyleFields + '\n';
                        }
                        grid.StyleFields = grid.StyleFields + pmarkName + "=Q_PRD_MARK2";
                    }
                    else
                    {
                        // Report in MobId mode: PRD_MARK_DSC is inserted after every occurrence of
                        // pmarkName, unless that pair is already present.
                        if (grid.DisplayFields.IndexOf(pmarkName + "\nPRD_MARK_DSC") < 0)
                        {
                            grid.DisplayFields = grid.DisplayFields.Replace(pmarkName, pmarkName + "\nPRD_MARK_DSC");
                        }
                    }
                }

            }
            else if (CompHelper.Information.SystemInfo.MARK_ID == false)
            {
                // Reached only when the MARK_ID flag itself is off. When the flag is on but both
                // mark tables are empty, the grid is left unchanged.
                string hf = grid.HideFields;
                if (hf.Length > 0)
                {
                    if (hf.IndexOf(pmarkName + "\n") == -1 || hf.IndexOf(pmarkName) == -1)
                    {
                        hf = pmarkName + '\n' + hf;
                    }
                }
                else
                {
                    hf = pmarkName;
                }
                grid.HideFields = hf;

                // The mark column is also taken out of DisplayFields, so it is neither listed nor
                // shown.
                string df = grid.DisplayFields;
                if (df.Length > 0)
                {
                    if (df.IndexOf(pmarkName + '\n') != -1 || df.IndexOf(pmarkName) != -1)
                    {
                        df = df.Replace(pmarkName + '\n', "").Replace(pmarkName, "");
                    }
                }
                grid.DisplayFields = df;
            }
        }


        //针对设计器UI控件RESX的PMARKGRID
        /// <summary>
        /// 设计器功能 重载
        /// </summary>
        /// <param name="desGrid"></param>
        public static void CreateFieldsForDesGrid(DesDataGrid desGrid)
        {
            // Uses the default PRD_MARK column.
            CreateFieldsForDesGrid(desGrid, "PRD_MARK");
        }
        public static void CreateFieldsForDesGrid(DesDataGrid desGrid, string pmarkName)
        {
            // Designer grid: inserts one text-button column per segment at the mark column's
            // position. Each copies the mark column's Enabled, Visible and ParentGrid, with width
            // 100 and a DSC header. The mark column is then hidden and disabled. The inserted
            // columns use unsuffixed names whatever pmarkName is.
            if (RunByPMark())
            {
                if (RunBySubsection() && desGrid.Columns.Contains(pmarkName))
                {
                    DesGridColumn mark = desGrid.Columns[pmarkName];
                    int start = desGrid.Columns.IndexOf(mark);
                    DataRow[] drs = new DataAssistant().LocalDataAssistant("PMARK").Select("", "ITM");
                    //名称列的样式
                    for (int i = 0; i < drs.Length; i++)
                    {
                        DesGridTextBox4ButtonColumn col = new DesGridTextBox4ButtonColumn();
                        col.ColumnName = drs[i]["FLDNAME"].ToString().ToUpper();
                        col.Enabled = mark.Enabled;
                        col.Visible = mark.Visible;
                        col.Width = 100;
                        col.HeaderText = drs[i]["DSC"].ToString();
                        col.ParentGrid = mark.ParentGrid;
                        desGrid.Columns.Insert(start + i, col);
                    }
                    mark.Visible = false;
                    mark.Enabled = false;
                }
            }
        }
        public static ICGridColumn[] SetPMarkColumnStyleForGrid(CDataGrid grid)
        {
            // Chooses the product and mark column names from the grid's DataMember, then styles
            // with width 100. MF_WCTPL.MF_WCTPLTF_WCTPL uses PRD_NO1 and PRD_MARK1, and the
            // UP_DEF...DZ members use PRD_NO_DZ and PRD_MARK_DZ. MF_BG.MF_BGTF_BG uses PRD_NO_1.
            // MF_MO, MF_TZ and MF_TW use MRP_NO with PRD_MARK.
            string prdColName = "PRD_NO";
            string pmarkName = "PRD_MARK";
            if (grid.DataMember == "MF_WCTPL.MF_WCTPLTF_WCTPL")
            {
                prdColName = "PRD_NO1";
                pmarkName = "PRD_MARK1";
            }
            else if (grid.DataMember == "UP_DEFDZ" || grid.DataMember == "UP_DEFDZ_O" || grid.DataMember == "UP_DEF1DZ_I" || grid.DataMember == "UP_DEFDZ_I" || grid.DataMember == "UP_DEF1DZ_O")
            {
                prdColName = "PRD_NO_DZ";
                pmarkName = "PRD_MARK_DZ";
            }
            else if (grid.DataMember == "MF_BG.MF_BGTF_BG")
            {
                prdColName = "PRD_NO_1";
                pmarkName = "PRD_MARK";
            }
            else if (grid.DataMember == "MF_MO" || grid.DataMember == "MF_TZ" || grid.DataMember == "MF_TW")
            {
                prdColName = "MRP_NO";
            }
            return SetPMarkColumnStyleForGrid(grid, prdColName, pmarkName, 100);
        }
        public static ICGridColumn[] SetPMarkColumnStyleForGrid(CDataGrid grid, int width)
        {
            return SetPMarkColumnStyleForGrid(grid, "PRD_NO", "PRD_MARK", width);
        }
        public static ICGridColumn[] SetPMarkColumnStyleForGrid(CDataGrid grid, string PrdColName, string pmarkName)
        {
            return SetPMarkColumnStyleForGrid(grid, PrdColName, pmarkName, 100);
        }
        private static ICGridColumn[] SetPMarkColumnStyleForGrid(CDataGrid grid, string PrdColName, string pmarkName, int width)
        {
            // Returns the column styles it set up, or null when none were found or the feature is
            // off. In subsection mode each segment column gets width, header, lock and editor
            // handlers. When a _DSC column exists, it gets width and header, and the segment
            // column drops to half width, so 100 becomes 50. In MobId mode only the mark column is
            // set up. With the feature off, the header becomes MARK_NAME.
            ICGridColumn[] cols = null;
            if (RunByPMark())
            {
                DataRow[] drs = new DataAssistant().LocalDataAssistant("PMARK").Select("", "ITM");
                int icols = 0;
                // Sized for the largest possible count; unused slots stay null and are removed at
                // the end. At least one slot exists for the MobId branch, which uses cols[0].
                cols = new ICGridColumn[drs.Length > 0 ? drs.Length : 1];
                if (RunBySubsection())
                {
                    for (int i = 0; i < drs.Length; i++)
                    {
                        if (grid.DataMember == "PMARK_CHK" && drs[i]["FLDNAME"].ToString() != CompHelper.Information.DRP_Prop["POS_GLASS_ZJMARK"].ToString() && drs[i]["FLDNAME"].ToString() != CompHelper.Information.DRP_Prop["POS_GLASS_QJMARK"].ToString())
                        {
                            continue;
                        }

                        //名称列的样式
                        string fldnamePlus = "";
                        if (pmarkName.Length >= 8)
                        {
                            // The suffix comes from Replace here: "PRD_MARK_NEW" gives "_NEW",
                            // "PRD_MARK" gives "", and a name shorter than 8 characters gives "1".
                            fldnamePlus = pmarkName.Replace("PRD_MARK", "");
                        }
                        else
                        { fldnamePlus = "1"; }
                        string markName = drs[i]["FLDNAME"].ToString().ToUpper() + fldnamePlus;

                        ICGridColumn column = (ICGridColumn)grid.DBGridTableStyle.GridColumnStyles[markName];
                        if (column != null)
                        {
                            column.Width = width;
                            string PmarkDsc = drs[i]["DSC"].ToString();
                            column.HeaderText = PmarkDsc;
                            // On the MF_BAR.MF_BAR_TF_BAR grid both PRD_MARK and PRD_MARK_NEW
                            // segment columns appear, so the header gets a fixed prefix that
                            // depends on which mark column is styled.
                            if (grid.DataMember == "MF_BAR.MF_BAR_TF_BAR" && pmarkName == "PRD_MARK")
                            {
                                column.HeaderText = "原" + column.HeaderText;
                            } else if (grid.DataMember == "MF_BAR.MF_BAR_TF_BAR" && pmarkName == "PRD_MARK_NEW")
                            {
                                column.HeaderText = "当前" + column.HeaderText;
                            }
                           

                            column.Lock = true;
                            CGridTextBox4ButtonColumn col = column as CGridTextBox4ButtonColumn;
                            // Event handlers get only the column as sender, so the product column
                            // name is kept in the editor control's Tag and the suffix in the
                            // TextBox's Tag; PMark_EnterCell and PMark_FormatText read them back.
                            if (col != null)
                            {
                                ((Control)col.Editor).Tag = PrdColName;
                                ((DataGridTextBoxColumn)col).TextBox.Tag = fldnamePlus;
                                // Each handler is removed before it is added, so styling the same
                                // grid again leaves a single subscription instead of several.
                                col.EnterCell -= new ColumnEventHandler(PMark_EnterCell);
                                col.EnterCell += new ColumnEventHandler(PMark_EnterCell);
                                col.FormatText -= new FormatTextEventHandler(PMark_FormatText);
                                col.FormatText += new FormatTextEventHandler(PMark_FormatText);
                                col.EnableCell -= new GridEnableEventHandler(Prd_Mark_EnableCell);
                                col.EnableCell += new GridEnableEventHandler(Prd_Mark_EnableCell);
                            }
                            cols[icols++] = column;
                        }

                        column = (ICGridColumn)grid.DBGridTableStyle.GridColumnStyles[markName + "_DSC"];
                        if (column != null)
                        {
                            if (grid.DBGridTableStyle.GridColumnStyles[markName] != null)
                            {
                                grid.DBGridTableStyle.GridColumnStyles[markName].Width = width / 2;
                            }
                            column.Width = width;
                            column.HeaderText = drs[i]["DSC"].ToString() + ResourceHelper.ResourceManager["PMARK.FLDNAMEDSC", false];
                            column.Lock = true;
                        }
                    }
                    // When no segment column exists in the grid, the result is null rather than an
                    // empty array.
                    if (icols == 0)
                    {
                        cols = null;
                    }
                }
                else
                {
                    if (grid.DBGridTableStyle.GridColumnStyles.Contains(pmarkName))
                    {
                        ICGridColumn column = (ICGridColumn)grid.DBGridTableStyle.GridColumnStyles[pmarkName];
                        column.HeaderText = CompHelper.Information.SystemInfo.MARK_NAME;
                        CGridTextBox4ButtonColumn col = column as CGridTextBox4ButtonColumn;
                        if (col != null)
                        {
                            ((Control)col.Editor).Tag = PrdColName;
                            col.EnterCell -= new ColumnEventHandler(Prd_Mark_EnterCell);
                            col.EnterCell += new ColumnEventHandler(Prd_Mark_EnterCell);
                            col.FormatText -= new FormatTextEventHandler(Prd_Mark_FormatText);
                            col.FormatText += new FormatTextEventHandler(Prd_Mark_FormatText);

                            col.EnableCell -= new GridEnableEventHandler(Prd_Mark_EnableCell);
                            col.EnableCell += new GridEnableEventHandler(Prd_Mark_EnableCell);
                        }
                        cols[0] = column;
                        // The description column's header is MARK_NAME followed by the
                        // PMARK.FLDNAMEDSC text.
                        if (grid.DBGridTableStyle.GridColumnStyles.Contains("PRD_MARK_DSC"))
                        {
                            grid.DBGridTableStyle.GridColumnStyles["PRD_MARK_DSC"].HeaderText = CompHelper.Information.SystemInfo.MARK_NAME + ResourceHelper.ResourceManager["PMARK.FLDNAMEDSC", false];
                        }

                    }
                }
            }
            else if (grid.DBGridTableStyle.GridColumnStyles.Contains(pmarkName))
            {
                ICGridColumn column = (ICGridColumn)grid.DBGridTableStyle.GridColumnStyles[pmarkName];
                if (!string.IsNullOrEmpty(CompHelper.Information.SystemInfo.MARK_NAME))
                {
                    column.HeaderText = CompHelper.Information.SystemInfo.MARK_NAME;
                }
            }
            // Removes the null slots. Example: 3 PMARK segments with only 2 matching columns turn
            // a 3-slot array into a 2-element array in the same order.
            if (cols != null)
            {
                int colsCount = 0;
                for (int i = 0; i < cols.Length; i++)
                {
                    if (cols[i] != null)
                    {
                        colsCount++;
                    }
                }
                ICGridColumn[] columns = new ICGridColumn[colsCount];
                int icols = 0;

                for (int i = 0; i < cols.Length; i++)
                {
                    if (cols[i] != null)
                    {
                        columns[icols++] = cols[i];
                    }
                }
                cols = columns;
            }
            return cols;
        }
        private static void Prd_Mark_EnableCell(object sender, GridEnableEventArgs e)
        {
            // Decides whether a mark cell can be edited. A blank product disables it. For a known
            // product, the DataSet flag CHK_ORG_BILL_NOT_RENRAFEN "T" disables it; otherwise only
            // TPL_NO "002" enables it, unless CHK_PRD_MARK is "F". An unknown product leaves the
            // earlier value. A BOX_ITM other than empty or "0" disables, and SPRD or SPRD1 rows
            // that are neither Added nor Detached are disabled.
            CGridTextBox4ButtonColumn col = (CGridTextBox4ButtonColumn)sender;
            string prdColName = (string)((Control)col.Editor).Tag;
            // The product column name was stored in the editor's Tag by
            // SetPMarkColumnStyleForGrid.
            string prd_No = e.CurrentRowView[prdColName].ToString();
            if (!string.IsNullOrEmpty(prd_No))
            {
                DataRow drPrdt = new DataAssistant().LocalDataAssistant("PRDT").Find(prd_No);
                if (drPrdt != null)
                {
                    //设置完工确认单上产品分段启用多面质检启用多面质检时产品分段为可用
                    if (e.CurrentRowView.Row.Table.DataSet.ExtendedProperties.Contains("CHK_ORG_BILL_NOT_RENRAFEN") && e.CurrentRowView.Row.Table.DataSet.ExtendedProperties["CHK_ORG_BILL_NOT_RENRAFEN"].ToString() == "T")
                    {
                        e.EnableCellValue = false;
                        return;
                    }

                    if (drPrdt["TPL_NO"].ToString() == "002")
                    {
                        e.EnableCellValue = true;
                        if (e.CurrentRowView.Row.Table.DataSet.ExtendedProperties.Contains("CHK_PRD_MARK") && e.CurrentRowView.Row.Table.DataSet.ExtendedProperties["CHK_PRD_MARK"].ToString() == "F")
                        {
                            e.EnableCellValue = false;
                            return;
                        }
                    }
                    else
                    {
                        e.EnableCellValue = false;
                    }
                }
                //如果BOX_ITM不为空，则表示该产品来在包材表，故产品分段不可编辑
                if (e.CurrentRowView.Row.Table.Columns.Contains("BOX_ITM") && !string.IsNullOrEmpty(e.CurrentRowView["BOX_ITM"].ToString()) && e.CurrentRowView["BOX_ITM"].ToString() != "0")
                {
                    e.EnableCellValue = false;
                }
            }
            else
            {

                e.EnableCellValue = false;
            }

            //过账，只能修改新增的行
            if (e.CurrentRowView.Row.Table.TableName == "SPRD" || e.CurrentRowView.Row.Table.TableName == "SPRD1")
            {
                if (e.CurrentRowView.Row.RowState != DataRowState.Added && e.CurrentRowView.Row.RowState != DataRowState.Detached)
                {
                    e.EnableCellValue = false;
                }
            }
        }
        private static void Prd_Mark_EnterCell(object sender, CColumnEventArgs e)
        {
            // MobId picker: limits the lookup list to marks of the product's MOB_ID. An unknown
            // product, or a row without the product column, leaves the earlier filter.
            CGridTextBox4ButtonColumn col = (CGridTextBox4ButtonColumn)sender;
            string prdColName = (string)((Control)col.Editor).Tag;
            if (e.CurrentRowView.Row.Table.Columns.Contains(prdColName))
            {
                string prd_No = e.CurrentRowView.Row[prdColName].ToString();
                DataRow drPrdt = new DataAssistant().LocalDataAssistant("PRDT").Find(prd_No);
                if (drPrdt != null)
                {
                    col.Editor.RowFilter = "MOB_ID = '" + drPrdt["MOB_ID"].ToString() + "'";
                }
            }
        }
        private static void Prd_Mark_FormatText(object sender, FormatTextArgs e)
        {
            // Shows REM from PRD_MARK for the stored value and the product's MOB_ID. Without a
            // MOB_ID or a matching row, the display text is left as the column set it.
            CGridTextBox4ButtonColumn col = (CGridTextBox4ButtonColumn)sender;
            string prdColName = (string)((Control)col.Editor).Tag;
            DataRow dr = e.Current.Row;
            if (dr.Table.Columns.Contains(prdColName))
            {
                string prd_No = dr[prdColName].ToString();
                string Mob_ID = "";
                DataRow drPrdt = new DataAssistant().LocalDataAssistant("PRDT").Find(prd_No);
                if (drPrdt != null && drPrdt.Table.Columns.Contains("MOB_ID"))
                {
                    Mob_ID = drPrdt["MOB_ID"].ToString();
                }
                if (!string.IsNullOrEmpty(Mob_ID))
                {
                    DataRow drPmD = new DataAssistant().LocalDataAssistant("PRD_MARK").Find(e.ValueMember, Mob_ID);
                    if (drPmD != null)
                    {
                        e.DisplayMember = drPmD["REM"].ToString();
                    }
                }
            }
        }
        private static void PMark_EnterCell(object sender, CColumnEventArgs e)
        {
            // Finds the PMARK row whose FLDNAME plus the stored suffix matches the column's
            // MappingName without regard to case, then filters the picker by TYPE. "0" filters by
            // field only, "1" by product and field, "2" by the product's IDX1 and field, and "3"
            // by the nearest IDX1 up the INDX chain that has values. The picker then allows a
            // single choice and returns VALUE.
            CGridTextBox4ButtonColumn col = (CGridTextBox4ButtonColumn)sender;
            string prdColName = (string)((Control)col.Editor).Tag;

            // The suffix stored in the TextBox Tag; it is empty for plain PRD_MARK grids.
            string markNamePlus = Convert.ToString(((DataGridTextBoxColumn)col).TextBox.Tag);

            DataRow[] drs = new DataAssistant().LocalDataAssistant("PMARK").Select("", "ITM");
            for (int i = 0; i < drs.Length; i++)
            {
                string markName = drs[i]["FLDNAME"].ToString() + markNamePlus;
                if (CaseInsensitiveComparer.Default.Compare(markName, ((DataGridColumnStyle)col).MappingName) == 0)
                {
                    string pmarkType = drs[i]["TYPE"].ToString();
                    string pmarkfldname = drs[i]["FLDNAME"].ToString();
                    if (!e.CurrentRowView.Row.Table.Columns.Contains(prdColName))
                    {
                        return;
                    }
                    string prd_No = e.CurrentRowView.Row[prdColName].ToString();
                    switch (pmarkType)
                    {
                        case "0":
                            col.Editor.RowFilter = "FLDNAME='" + pmarkfldname + "'";
                            break;
                        case "1":
                            col.Editor.RowFilter = "PRD_NO = '" + prd_No + "' and FLDNAME='" + pmarkfldname + "'";
                            break;
                        case "2":
                            DataRow prdtRow = new DataAssistant().LocalDataAssistant("PRDT").Find(prd_No);
                            if (prdtRow != null && prdtRow.Table.Columns.Contains("IDX1"))
                            {
                                col.Editor.RowFilter = "IDX1 = '" + prdtRow["IDX1"] + "' and FLDNAME='" + pmarkfldname + "'";
                            }
                            else
                            {
                                col.Editor.RowFilter = "IDX1 = ' ' and FLDNAME='" + pmarkfldname + "'";
                            }
                            break;
                        case "3":
                            DataRow prdtRow3 = new DataAssistant().LocalDataAssistant("PRDT").Find(prd_No);
                            // With an unknown product, break leaves the switch and the earlier
                            // RowFilter stays. The MultiSelect and ReturnFieldName settings below
                            // are still applied.
                            if (prdtRow3 == null)
                            {
                                break;
                            }
                            string idx = prdtRow3["IDX1"].ToString();
                            DataRow[] rows = new DataAssistant().LocalDataAssistant("PMARK_DSC2").Select("FLDNAME='" + pmarkfldname + "' AND IDX1='" + idx + "'");
                            // Climbs IDX_UP until some PMARK_DSC2 row exists for the field.
                            // Example: the product's IDX1 A has none and its parent B has rows, so
                            // the filter uses B.
                            while (rows.Length == 0)
                            {
                                DataRow indxRow = new DataAssistant().LocalDataAssistant("INDX").Find(idx);
                                if (indxRow == null || string.IsNullOrEmpty(indxRow["IDX_UP"].ToString()))
                                {
                                    break;
                                }
                                idx = indxRow["IDX_UP"].ToString();
                                rows = new DataAssistant().LocalDataAssistant("PMARK_DSC2").Select("FLDNAME='" + pmarkfldname + "' AND IDX1='" + idx + "'");
                            }
                            if (rows.Length > 0)
                            {
                                col.Editor.RowFilter = "IDX1 = '" + idx + "' and FLDNAME='" + pmarkfldname + "'";
                            }
                            else
                            {
                                //专用表里不存在该产品对应的IDX,不应将全部专用表值列表显示人员
                                col.Editor.RowFilter = "1<>1";
                            }
                            break;
                        default:
                            col.Editor.RowFilter = "";
                            break;
                    }
                    col.Editor.MultiSelect = false;
                    col.Editor.ReturnFieldName = "VALUE";
                    break;
                }
            }
        }
        private static void PMark_FormatText(object sender, FormatTextArgs e)
        {
            // Shows the description of a segment value and checks it, setting or clearing a column
            // error under the segment's FLDNAME. A value passes when it is empty, when its
            // description exists, when the segment is nullable and the value is exactly SIZE
            // spaces, or when NEEDCHK is not "Y".
            CGridTextBox4ButtonColumn col = (CGridTextBox4ButtonColumn)sender;
            string prdColName = (string)((Control)col.Editor).Tag;
            DataRow dr = e.Current.Row;
            bool isPmarkname = false;
            DataRow[] drs = new DataAssistant().LocalDataAssistant("PMARK").Select("", "ITM");
            bool isNullAble = false;
            int size = 0;
            string needchk = "";
            // The mapping name is turned into the PMARK FLDNAME. "_NEW" is removed on the
            // MF_BAR.MF_BAR_TF_BAR grid, and every "1" is removed, so COLOR1 on a PRD_MARK1 grid
            // maps to COLOR.
            string tcName = ((DataGridColumnStyle)col).MappingName.ToUpper();
            if (((DataGridColumnStyle)col).DataGridTableStyle.DataGrid.DataMember == "MF_BAR.MF_BAR_TF_BAR")
            {
                tcName = tcName.Replace("_NEW", "");
            }
            if (tcName.Contains("1"))
            {
                tcName = tcName.Replace("1", "");
            }
            string pmarkType = "";
            // On a match, tcName takes the FLDNAME spelling stored in PMARK, which becomes the
            // column name for SetColumnError.
            for (int i = 0; i < drs.Length; i++)
            {
                if (CaseInsensitiveComparer.Default.Compare(drs[i]["FLDNAME"].ToString(), tcName) == 0)
                {
                    isPmarkname = true;
                    pmarkType = drs[i]["TYPE"].ToString();
                    if (drs[i]["NULLABLE"].ToString() == "Y")
                    {
                        isNullAble = true;
                    }
                    // SIZE must fit Convert.ToUInt16, that is 0 to 65535.
                    size = Convert.ToUInt16(drs[i]["SIZE"]);
                    tcName = drs[i]["FLDNAME"].ToString();
                    needchk = drs[i]["NEEDCHK"].ToString();

                }
            }

            if (isPmarkname)
            {
                bool isok = false;
                string errmsg = "";

                switch (pmarkType)
                {
                    case "0":
                        if (!string.IsNullOrEmpty(e.ValueMember.ToString()))
                        {
                            // TYPE 0 descriptions are shared by all products, looked up by value
                            // and field.
                            DataRow dr1 = new DataAssistant().LocalDataAssistant("PMARK_DSC").Find(e.ValueMember.ToString(), tcName);
                            if (dr1 != null)
                            {
                                e.DisplayMember = dr1["DSC"].ToString();
                                isok = true;
                            }
                            // Nullable example: with SIZE 3, a value of three spaces passes, while
                            // two spaces fail the length test.
                            if (isNullAble && (e.ValueMember.ToString()).Length == size && string.IsNullOrEmpty(e.ValueMember.ToString().Trim()))
                            {
                                isok = true;
                            }
                            if (needchk != "Y")
                            {
                                isok = true;
                            }
                        }
                        else
                        {
                            isok = true;
                        }
                        if (!isok)
                        {
                            errmsg = CResourceManager.GetValue("CGRIDTEXTBOX4BUTTONCOLUMN.PMARKNOEXIST0");
                            dr.SetColumnError(tcName, errmsg);
                        }
                        else
                        {

                            // A valid value clears only this column's error, and only when the row
                            // has some error.
                            if (dr.HasErrors)
                            {
                                dr.SetColumnError(tcName, "");
                            }
                        }

                        break;
                    case "1":
                        if (!string.IsNullOrEmpty(e.ValueMember.ToString()))
                        {
                            // TYPE 1 descriptions are per product, keyed by value, field and the
                            // row's product number.
                            DataRow dr1 = new DataAssistant().LocalDataAssistant("PMARK_DSC1").Find(e.ValueMember.ToString(), tcName, dr[prdColName].ToString());
                            if (dr1 != null)
                            {
                                e.DisplayMember = dr1["DSC"].ToString();
                                isok = true;
                            }
                            if (isNullAble && (e.ValueMember.ToString()).Length == size && string.IsNullOrEmpty(e.ValueMember.ToString().Trim()))
                            {
                                isok = true;
                            }
                            if (needchk != "Y")
                            {
                                isok = true;
                            }
                        }
                        else
                        {
                            isok = true;
                        }
                        if (!isok)
                        {
                            errmsg = CResourceManager.GetValue("CGRIDTEXTBOX4BUTTONCOLUMN.PMARKNOEXIST1");
                            dr.SetColumnError(tcName, errmsg);
                        }
                        else
                        {
                            
                            if (dr.HasErrors)
                            {
                                dr.SetColumnError(tcName, "");
                            }
                        }
                        break;
                    case "2":
                        DataRow dr2 = new DataAssistant().LocalDataAssistant("PRDT").Find(dr[prdColName]);
                        // TYPE 2 with an unknown product, or a PRDT table without IDX1, leaves
                        // both the display text and the errors unchanged.
                        if (dr2 == null || !dr2.Table.Columns.Contains("IDX1"))
                        {
                            isok = true;//默认可以
                            break;
                        }

                        if (!string.IsNullOrEmpty(e.ValueMember.ToString()))
                        {
                            DataRow dr1 = new DataAssistant().LocalDataAssistant("PMARK_DSC2").Find(e.ValueMember.ToString(), tcName, dr2["IDX1"].ToString());
                            if (dr1 != null)
                            {
                                e.DisplayMember = dr1["DSC"].ToString();
                                isok = true;
                            }
                            if (isNullAble && (e.ValueMember.ToString()).Length == size && string.IsNullOrEmpty(e.ValueMember.ToString().Trim()))
                            {
                                isok = true;
                            }
                            if (needchk != "Y")
                            {
                                isok = true;
                            }
                        }
                        else
                        {
                            isok = true;
                        }
                        if (!isok)
                        {
                            errmsg = CResourceManager.GetValue("CGRIDTEXTBOX4BUTTONCOLUMN.PMARKNOEXIST2");
                            dr.SetColumnError(tcName, errmsg);
                        }
                        else
                        {
                           
                            if (dr.HasErrors)
                            {
                                dr.SetColumnError(tcName, "");
                            }
                        }
                        break;
                    case "3":
                        DataRow drPrdt = new DataAssistant().LocalDataAssistant("PRDT").Find(dr[prdColName].ToString());
                        // TYPE 3 uses the same INDX climb as GetPMarkDsc. An unknown product skips
                        // the check, so neither text nor errors change.
                        if (drPrdt != null && drPrdt.Table.Columns.Contains("IDX1"))
                        {
                            if (!string.IsNullOrEmpty(e.ValueMember.ToString()))
                            {
                                string IDX1 = drPrdt["IDX1"].ToString();
                                DataRow dr1 = new DataAssistant().LocalDataAssistant("PMARK_DSC2").Find(e.ValueMember.ToString(), tcName,drPrdt["IDX1"].ToString());
                                while (dr1 == null)
                                {
                                    DataRow te = new DataAssistant().LocalDataAssistant("INDX").Find(IDX1);
                                    if (te != null) IDX1 = te["IDX_UP"].ToString();
                                    else IDX1 = "";

                                    dr1 = new DataAssistant().LocalDataAssistant("PMARK_DSC2").Find(e.ValueMember.ToString(), tcName,IDX1);

                                    if (string.IsNullOrEmpty(IDX1))
                                    {
                                        break;
                                    }
                                }
                                if (dr1 != null)
                                {
                                    e.DisplayMember = dr1["DSC"].ToString();
                                    isok = true;
                                }
                                if (isNullAble && (e.ValueMember.ToString()).Length == size && string.IsNullOrEmpty(e.ValueMember.ToString().Trim()))
                                {
                                    isok = true;
                                }

                                if (needchk != "Y")
                                {
                                    isok = true;
                                }
                            }
                            else
                            {
                                isok = true;
                            }
                            if (!isok)
                            {
                                errmsg = CResourceManager.GetValue("CGRIDTEXTBOX4BUTTONCOLUMN.PMARKNOEXIST2");
                                dr.SetColumnError(tcName, errmsg);
                            }
                            else
                            {
                               
                                if (dr.HasErrors)
                                {
                                    dr.SetColumnError(tcName, "");
                                }
                            }
                        }
                        break;
                }
            }
        }
        public static string DeletePrd_MarkStr(string displayFields)
        {
            // Removes the PRD_MARK entry from a newline-separated field list in subsection mode.
            // It tries "PRD_MARK\n", then "\nPRD_MARK", then the bare name, and applies only the
            // first form found. Example: "A\nPRD_MARK\nB" becomes "A\nB". Replace removes every
            // occurrence of the chosen form.
            string retStr = displayFields;
            if (RunByPMark() && RunBySubsection())
            {
                if (retStr.IndexOf("PRD_MARK" + '\n') != -1)
                {
                    retStr = retStr.Replace("PRD_MARK" + '\n', "");
                }
                else if (retStr.IndexOf('\n' + "PRD_MARK") != -1)
                {
                    retStr = retStr.Replace('\n' + "PRD_MARK", "");
                }
                else if (retStr.IndexOf("PRD_MARK") != -1)
                {
                    retStr = retStr.Replace("PRD_MARK", "");
                }
            }
            return retStr;
        }
        public static bool CheckMarkMobNull(string usr, string bil_id)
        {
            // Offline always returns false. Online, it asks User.rem for the MARK_BIL_ID control
            // value. "T" returns true for any bill; otherwise the result is true when bil_id
            // occurs in the returned text.
            if (ConnectionHelper.CurrentState == Priratec.Global.ConnectionState.Offline)
            {
                return false;
            }
            else
            {
                Dictionary<string, object> param = new Dictionary<string, object>();
                param.Add("GET_SPC_PSWD", "T");
                param.Add("CTRLID", "MARK_BIL_ID");
                string ret1 = Priratec.RemotingManagement.Data.CStringDataManager.GetString("User.rem", param);
                if (!string.IsNullOrEmpty(ret1) && ret1 == "T")
                {
                    return true;
                }
                else if (!string.IsNullOrEmpty(ret1) && !string.IsNullOrEmpty(bil_id) && ret1.IndexOf(bil_id) != -1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Uses the default PRD_NO and PRD_MARK columns.
        /// </summary>
        public static void GetPrdtPmarkDft(DataRow drTf)
        {

            GetPrdtPmarkDft(drTf, "PRD_NO", "PRD_MARK");
        }

        public static void GetPrdtPmarkDft(DataRow drTf, string prdColName, string pmarkName)
        {

            //从product中获取product info信息
            if (RunByPMark())
            {
                DataRow[] drs = new DataAssistant().LocalDataAssistant("PMARK").Select("", "ITM");

                if (RunBySubsection())
                {
                    string prd_no = drTf[prdColName].ToString();
                    DataRow drPrdt = new DataAssistant().LocalDataAssistant("PRDT").Find(prd_no);
                    if (drPrdt != null && drPrdt.Table.Columns.Contains("TPL_NO") && drPrdt["TPL_NO"].ToString() == "002")
                    {
                        for (int i = 0; i < drs.Length; i++)
                        {
                            string fldnamePlus = "";
                            if (pmarkName.Length >= 8)
                            {
                                // Same suffix rule as SetPMarkColumnStyleForGrid, so the filled
                                // columns are the ones that grid styled.
                                fldnamePlus = pmarkName.Replace("PRD_MARK", "");
                            }
                            else
                            {
                                fldnamePlus = "1";
                            }

                            string markName = drs[i]["FLDNAME"].ToString().ToUpper() + fldnamePlus;
                            string fldName = drs[i]["FLDNAME"].ToString().ToUpper();

                            if (drTf.Table.Columns.Contains(markName))
                            {
                                string sql = "";
                                string sqlType = "";
                                string clname = "VALUE";

                                switch (drs[i]["TYPE"].ToString())
                                {
                                    case "0"://整体分段 不需要产品编号
                                        sqlType = "PMARK_DSC";
                                        sql = string.Format(" FLDNAME= '{0}' AND  CHK_DFT = 'T' ", fldName);
                                        break;

                                    case "1"://产品分段 需要产品编号
                                        sqlType = "PMARK_DSC1";
                                        sql = string.Format(" FLDNAME= '{0}' AND PRD_NO = '{1}' AND  CHK_DFT = 'T' ", fldName, prd_no);

                                        break;
                                    case "2":
                                        sqlType = "PMARK_DSC2";
                                        // TYPE 2 reads IDX1 directly, so the PRDT table must have
                                        // that column here.
                                        sql = string.Format("  FLDNAME= '{0}' AND IDX1 = '{1}' AND  CHK_DFT = 'T' ", fldName, drPrdt["IDX1"].ToString());
                                        break;

                                    case "3":
                                        string idx = drPrdt["IDX1"].ToString();
                                        DataRow[] rows = new DataAssistant().LocalDataAssistant("PMARK_DSC2").Select("FLDNAME='" + fldName + "' AND IDX1='" + idx + "'");
                                        while (rows.Length == 0)
                                        {
                                            DataRow tehRow = new DataAssistant().LocalDataAssistant("INDX").Find(idx);
                                            if (tehRow == null || string.IsNullOrEmpty(tehRow["IDX_UP"].ToString()))
                                            {
                                                break;
                                            }
                                            idx = tehRow["IDX_UP"].ToString();
                                            rows = new DataAssistant().LocalDataAssistant("PMARK_DSC2").Select("FLDNAME='" + fldName + "' AND IDX1='" + idx + "'");

                                        }
                                        // When no values exist anywhere up the chain, sql stays
                                        // empty and the column is left as it was.
                                        if (rows.Length > 0)
                                        {
                                            sqlType = "PMARK_DSC2";
                                            sql = string.Format(" FLDNAME= '{0}' AND IDX1 = '{1}' AND  CHK_DFT = 'T' ", fldName, idx);
                                        }
                                        break;
                                    default:
                                        break;
                                }                              

                                if (!string.IsNullOrEmpty(sql))
                                {
                                    //填充字段
                                    DataRow[] drsrc = new DataAssistant().LocalDataAssistant(sqlType).Select(sql);
                                    if (drsrc.Length > 0)
                                    {
                                        // When several defaults are flagged, only the first
                                        // matching row is used.
                                        drTf[markName] = drsrc[0][clname];
                                    }
                                }

                            }

                        }
                    }
                    // Runs with the default PRD_MARK name, and in subsection mode it runs even
                    // when the product's TPL_NO is not "002".
                    CheckPMarkFillDone(drTf);
                }
            }    
        }

    }
}
