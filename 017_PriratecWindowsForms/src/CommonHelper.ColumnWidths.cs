/*
 * Sets on-screen widths for data grid columns, and reads a multi-customer flag for a report
 * record. FormatColumnWidthForDG walks each column's style info and picks a width from the shared
 * CompHelper.Information.ColumnWidthInfo table, using the first name or type rule that matches.
 * Under the en-US UI culture it then widens the column so the header fits, and writes the result
 * to the column style or, when there is none, to its default width. CheckMONAAorMONAB builds a
 * quote-escaped SQL query, runs it through CDataSetDataManager and returns the flag, or "F" when
 * nothing comes back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.RemotingManagement.Data;

namespace Priratec.Windows.Forms
{
    public static partial class CommonHelper
    {

        /// <summary>
        /// The if/else chain is ordered and only the first matching rule applies, so moving a
        /// branch changes results. For example, "UP_STD" matches the amount rule before the later
        /// StartsWith("UP") price rule, and "AMTN_X" is caught by Contains("AMTN") before
        /// StartsWith("AMT").
        /// </summary>
        public static void FormatColumnWidthForDG(CDataGrid dg)
        {
            int CalcWidth;
            string ColumnNameUpper;
            int StrOfHeaderTextWidth;
            string[] sp;

            foreach (CColumnStyleInfo ColumnStyleInfo in dg.ColumnStylesInfo)
            {
                // Starts from the column's own width, which is kept when no rule matches. That
                // happens only for columns that are neither DateTime nor string and match no name
                // pattern.
                CalcWidth = ColumnStyleInfo.Width;//列宽
                ColumnNameUpper = ColumnStyleInfo.ColumnName.ToUpper();//列名

                // The type test runs before any name test, so a DateTime column always gets the
                // date width whatever its name.
                if (ColumnStyleInfo.DBType == typeof(DateTime))// 日期类型
                {
                    CalcWidth = CompHelper.Information.ColumnWidthInfo.COMMON.DATE;
                }
                else if (ColumnNameUpper.Contains("DEP"))
                {//部门
                    CalcWidth = CompHelper.Information.ColumnWidthInfo.DEPT.NAME;
                }
                else if (ColumnNameUpper.Contains("PRD_NO"))//品号 
                {
                    CalcWidth = CompHelper.Information.ColumnWidthInfo.PRDT.PRD_NO;
                }
                else if (ColumnNameUpper.Contains("MRP_NO"))//品号 MRP_NO
                {
                    CalcWidth = CompHelper.Information.ColumnWidthInfo.PRDT.PRD_NO;
                }
                else if (ColumnNameUpper.Contains("PRDNO"))//品号 PRDNO
                {
                    CalcWidth = CompHelper.Information.ColumnWidthInfo.PRDT.PRD_NO;
                }
                else if (ColumnNameUpper.StartsWith("PRD_MARK"))//货品标识
                {
                    CalcWidth = CompHelper.Information.ColumnWidthInfo.PRDT.PRD_MARK;
                }
                else if (ColumnNameUpper.Contains("PRD_NAME"))//品名
                {
                    CalcWidth = CompHelper.Information.ColumnWidthInfo.PRDT.NAME;
                }
                else if (ColumnNameUpper.StartsWith("MRP_NAME"))//品名 MRP_NAME
                {
                    CalcWidth = CompHelper.Information.ColumnWidthInfo.PRDT.NAME;
                }
                else if (ColumnNameUpper.Contains("CUS_NO") || ColumnNameUpper.Equals("CARD_NO"))//CARD_NO
                {//客户/供应商 编号
                    CalcWidth = CompHelper.Information.ColumnWidthInfo.CUST.CUS_NO;
                }
                else if (ColumnNameUpper.IndexOf("CNT_NO") != -1)//客户/供应商 编号
                {
                    CalcWidth = CompHelper.Information.ColumnWidthInfo.CUST.CUS_NO;
                }
                else if (ColumnNameUpper.IndexOf("CNT_NAME") != -1)//客户/供应商 名称
                {
                    CalcWidth = CompHelper.Information.ColumnWidthInfo.CUST.NAME;
                }
                else if (ColumnNameUpper.Contains("CUS_NAME"))//客户/供应商 名称
                {
                    CalcWidth = CompHelper.Information.ColumnWidthInfo.CUST.NAME;
                }
                else if (ColumnNameUpper.Contains("ACC_NO"))//科目号
                {
                    CalcWidth = CompHelper.Information.ColumnWidthInfo.ACCN.NAME;
                }
                else if (ColumnNameUpper.Contains("AREA"))//地区
                {
                    CalcWidth = CompHelper.Information.ColumnWidthInfo.AREA.NAME;
                }
                else if (ColumnNameUpper.StartsWith("BAT_NO"))//批号
                {
                    CalcWidth = CompHelper.Information.ColumnWidthInfo.BAT_NO.BAT_NO;
                }
                else if (ColumnNameUpper.StartsWith("IDX_NO"))//货位
                {
                    CalcWidth = CompHelper.Information.ColumnWidthInfo.INDX.IDX_NO;
                }
                else if (ColumnNameUpper.StartsWith("SAL_NO"))//业务员
                {
                    CalcWidth = CompHelper.Information.ColumnWidthInfo.SALM.SAL_NO;
                }
                else if (ColumnNameUpper.StartsWith("WH"))//仓库
                {
                    CalcWidth = CompHelper.Information.ColumnWidthInfo.WH.NAME;
                }
                else if (ColumnNameUpper.StartsWith("CHUW"))//仓库
                {
                    CalcWidth = CompHelper.Information.ColumnWidthInfo.WH.NAME;
                }
                else if (ColumnNameUpper.StartsWith("CST") || ColumnNameUpper == "UP_STD" || ColumnNameUpper.Contains("AMTN"))//金额
                {
                    CalcWidth = CompHelper.Information.ColumnWidthInfo.COMMON.AMTN;
                }
                else if (ColumnNameUpper.StartsWith("AMT"))//总金额
                {
                    CalcWidth = CompHelper.Information.ColumnWidthInfo.COMMON.AMT;
                }
                else if (ColumnNameUpper.StartsWith("TAX"))//税金
                {
                    CalcWidth = CompHelper.Information.ColumnWidthInfo.COMMON.TAX;
                }
                else if (ColumnNameUpper.Contains("QTY"))//数量
                {
                    CalcWidth = CompHelper.Information.ColumnWidthInfo.COMMON.QTY;
                }
                else if (ColumnNameUpper.StartsWith("UP"))//单价
                {
                    CalcWidth = CompHelper.Information.ColumnWidthInfo.COMMON.UP;
                }
                else if (ColumnNameUpper.Contains("_UP"))//单价(_UP)
                {
                    CalcWidth = CompHelper.Information.ColumnWidthInfo.COMMON.UP;
                }
                else if (ColumnNameUpper.StartsWith("DIS_CNT"))//折扣
                {
                    CalcWidth = CompHelper.Information.ColumnWidthInfo.COMMON.DIS_CNT;
                }
                else if (ColumnNameUpper.StartsWith("SPC"))//货号
                {
                    CalcWidth = CompHelper.Information.ColumnWidthInfo.PRDT.SPC;
                }
                else if (ColumnNameUpper.IndexOf("REM") != -1)//备注
                {
                    CalcWidth = CompHelper.Information.ColumnWidthInfo.COMMON.REM;
                }
                else if (ColumnNameUpper.IndexOf("TASK_ID") != -1 || ColumnNameUpper.Equals("CAS_NO"))//案号 TASK_ID, TA_CAS_NO, TC_CAS_NO,CAS_NO
                {
                    CalcWidth = CompHelper.Information.ColumnWidthInfo.COMMON.BIL_NO;
                }
                else if (ColumnNameUpper.IndexOf("__") != -1)//备注
                {
                    CalcWidth = CompHelper.Information.ColumnWidthInfo.COMMON.REM;
                }
                else if (ColumnNameUpper.StartsWith("BIL_NO"))//单据编号
                {
                    CalcWidth = CompHelper.Information.ColumnWidthInfo.COMMON.BIL_NO;
                }
                else if (ColumnNameUpper.Contains("UNIT") || ColumnNameUpper.StartsWith("CHK_"))//计量单位
                {
                    // The unit width is three quarters of the tax-rate width, and Convert.ToInt32
                    // rounds halves to even. For example, TAX_RTO 50 gives 37.5, which becomes 38,
                    // and TAX_RTO 30 gives 22.5, which becomes 22.
                    CalcWidth = Convert.ToInt32(CompHelper.Information.ColumnWidthInfo.COMMON.TAX_RTO * 0.75);
                }
                else if (ColumnNameUpper.Length == 5 && ColumnNameUpper.EndsWith("_NO"))//单据编号
                {
                    CalcWidth = CompHelper.Information.ColumnWidthInfo.COMMON.BIL_NO;
                }
                else if (ColumnNameUpper.EndsWith("_DD") && ColumnStyleInfo.DBType == typeof(string))//日期(数据库中日期型的值)
                {
                    CalcWidth = CompHelper.Information.ColumnWidthInfo.COMMON.DATE;
                }
                else if (ColumnNameUpper.Equals("USR") || ColumnNameUpper.EndsWith("_MAN"))//操作员
                {
                    CalcWidth = CompHelper.Information.ColumnWidthInfo.PSWD.USR;
                }
                else if (ColumnNameUpper.StartsWith("ADR"))//地址
                {
                    CalcWidth = CompHelper.Information.ColumnWidthInfo.COMMON.Long;
                }
                else if (ColumnNameUpper.StartsWith("IDX1"))//货位(调出)
                {
                    CalcWidth = CompHelper.Information.ColumnWidthInfo.INDX.NAME;
                }
                else if (ColumnStyleInfo.DBType == typeof(string))//字符串
                {
                    CalcWidth = CompHelper.Information.ColumnWidthInfo.COMMON.Normal;
                }

                //如果是 en-US ，计算标题宽度
                if (Thread.CurrentThread.CurrentUICulture.Name == "en-US")
                {
                    StrOfHeaderTextWidth = CharWidth(ColumnStyleInfo.HeaderText, dg.Font);
                    // The width only grows here. A calculated width already at least as wide as
                    // the header is left unchanged.
                    if (CalcWidth < StrOfHeaderTextWidth)
                    {//如果单元格宽度小于标题栏宽度
                        //防止单词隐藏，多加(多少个单词)个字符
                        sp = ColumnStyleInfo.HeaderText.Split(' ');
                        // Adds one unit for each space-separated piece of the header. For example,
                        // header "Unit Price" measured at 60 against a width of 50 becomes 60 + 2
                        // = 62.
                        CalcWidth = StrOfHeaderTextWidth + sp.Length;
                    }
                }

                // Columns with a ColumnStyle get the width set directly. Columns without one store
                // it as DefaultWidth instead.
                if (ColumnStyleInfo.ColumnStyle != null)
                {
                    //不继承滚动条类
                    ColumnStyleInfo.ColumnStyle.Width = CalcWidth;
                }
                else
                {
                    //继承的滚动条类
                    ColumnStyleInfo.DefaultWidth = CalcWidth;
                }
            }
        }

        /// <summary>
        /// 判断客服指标状态表中是否新表，新表为T,旧表为F
        /// </summary>
        public static string CheckMONAAorMONAB(string rpID, string rpNo)
        {

            // "F" is returned when the query yields no dataset, no table or no rows.
            string msg = "F";
            Dictionary<string, object> cDictionary = new Dictionary<string, object>();
            // A null argument becomes an empty string, and single quotes are doubled so a value
            // like O'B becomes O''B inside the literal. ISNULL makes a null ISMULTCUS read as 'F'.
            cDictionary["SQLSTRING"] = string.Format(@"  SELECT  ISNULL(ISMULTCUS,'F') AS  ISMULTCUS FROM MF_MON WHERE  RP_ID='{0}'  AND RP_NO='{1}'", (rpID ?? string.Empty).Replace("'", "''"), (rpNo ?? string.Empty).Replace("'", "''"));
            // The SQL text is passed under the "SQLSTRING" key to the Query_Service.rem remote
            // call.
            DataSet ds = CDataSetDataManager.GetDataSet("Query_Service.rem", cDictionary);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // Only the first row is read. Any further rows for the same RP_ID and RP_NO are
                // ignored.
                return ds.Tables[0].Rows[0]["ISMULTCUS"].ToString();
            }
            return msg;
        }
    }
}
