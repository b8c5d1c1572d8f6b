/*
 * Converts text between Simplified and Traditional Chinese through the Visual Basic StrConv
 * function. The target is chosen by an ECollation value. ConvertString handles one string, and
 * ConvertDataTable rewrites every non-null string cell of a table in place. The
 * ConvertByClientLocale overloads call these only while the static Switch is ON; otherwise tables
 * are left as they are and strings come back unchanged.
 */
using System.Data;
using Priratec.Common.CommonVar;
using System;

namespace Priratec.Global
{
    public class ChineseConveter
    {
        public static bool SynonymConvert;
        /// <summary>
        /// Shared by every caller in the process, this is the only input IsAutoConvert reads. It
        /// holds the enum's default value until it is assigned.
        /// </summary>
        public static SwitchType Switch;


        private static bool IsAutoConvert()
        {

            return (ChineseConveter.Switch != SwitchType.ON) ? false : true;
        }

        /// <summary>
        /// GB2312 maps to SimplifiedChinese and BIG5 to TraditionalChinese, with locale ID 0. Any
        /// other collation falls through the switch and returns the input unchanged.
        /// </summary>
        public static string ConvertString(ECollation aimCol, string srcStr)
        {
            switch (aimCol)
            {
                case ECollation.GB2312:
                    srcStr =  Microsoft.VisualBasic.Strings.StrConv(srcStr,Microsoft.VisualBasic.VbStrConv.SimplifiedChinese, 0);
                    break;
                case ECollation.BIG5:
                    srcStr = Microsoft.VisualBasic.Strings.StrConv(srcStr, Microsoft.VisualBasic.VbStrConv.TraditionalChinese, 0);
                    break;
            }
            return srcStr;
        }

        /// <summary>
        /// The string columns are collected first by their DataType, so non-string columns are
        /// never touched. With zero rows, or with no string columns, the method returns without
        /// changes. DBNull cells are skipped so that they are not turned into text. Converted
        /// values are written back into the same rows.
        /// </summary>
        public static void ConvertDataTable(ECollation aimCol, DataTable srcTable, bool noReWrite)
        {
            System.Collections.Generic.List<int> colIndexList = new System.Collections.Generic.List<int>();
            if (srcTable.Rows.Count > 0)
            {

                foreach (DataColumn col in srcTable.Columns)
                {

                    if (col.DataType == System.Type.GetType("System.String"))
                    {
                        colIndexList.Add(col.Ordinal);
                    }
                }

                if (colIndexList.Count == 0)
                    return;

                foreach (DataRow row in srcTable.Rows)
                {
                    for (int j = 0; j < colIndexList.Count; j++)
                    {
                        if (!row.IsNull(colIndexList[j]))
                            row[colIndexList[j]] = ConvertString(aimCol, row[colIndexList[j]].ToString());
                    }
                }
            }
        }

        public static void ConvertByClientLocale(ECollation aimCol, DataTable srcTable)
        {
            if (IsAutoConvert())
                ConvertDataTable(aimCol, srcTable, false);
        }

        /// <summary>
        /// The switch is checked once, and then each table in the DataSet is converted in place in
        /// turn.
        /// </summary>
        public static void ConvertByClientLocale(ECollation aimCol, DataSet srcTable)
        {
            if (IsAutoConvert())
                foreach (DataTable dt in srcTable.Tables)
                    ConvertDataTable(aimCol, dt, false);

        }

        /// <summary>
        /// retStr stays null when the switch is off, so the method then falls back to returning
        /// srcStr as it was.
        /// </summary>
        public static string ConvertByClientLocale(ECollation aimCol, string srcStr)
        {

            string retStr = null;
            if (IsAutoConvert())
            {
                retStr = ConvertString(aimCol, srcStr);
            }

            if (retStr != null)
                return retStr;
            else
                return srcStr;
        }
    }
}
