/*
 * Builds and prints report documents for bill and barcode print jobs. GetStanderPrintDoc reads the
 * stored layout for a program, module and language from DRP_RPT and fetches rows through
 * GetPrintDocStanData or GetPrintDocDsCusSql. It returns a section document, a page document, or a
 * barcode command string whose @column placeholders are filled from data. Both data helpers group
 * the input rows by bill number and barcode, query "DrpPrt.rem" once per group, and repeat each
 * returned row by that group's copy count. PrintOldRptForServcie and PrintV9ForService print
 * stored content to a named printer without showing a print dialog. PrintPreView renders a layout
 * in a maximized viewer form, and if the page-report path fails it falls back to a section report
 * bound to a one-row placeholder query.
 */
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using Priratec.ActiveReport9;
using Priratec.Common.CommonVar;
using Priratec.RemotingManagement.Data;
using System;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using GrapeCity.ActiveReports.Viewer.Win;
using GrapeCity.ActiveReports.Data;
using Priratec.Global;
using Priratec.Common.CommonHelper;
using GrapeCity.ActiveReports.Design;

namespace Priratec.Windows.Forms
{
    public static partial class CommonHelper
    {
        /// <summary>
        /// pParas must hold PGM, MOD_ID and LANG, and dt must hold BIL_NO, BAR_CODE and COPYS for
        /// the data helpers. Type "4" loads a section layout, and any other non-empty type other
        /// than "1" is handled as a page report. On a data error the type "4" path returns null
        /// with pErrMsg set, while the page-report path throws.
        /// </summary>
        public static PrintStanderCls GetStanderPrintDoc(DataTable dt, Dictionary<string, object> pParas, ref string pErrMsg)
        {
            PrintStanderCls clsPrintData = new PrintStanderCls();
            clsPrintData.TypeId = CommonHelper.GetPrtTypeId(pParas["PGM"].ToString(), pParas["MOD_ID"].ToString(), pParas["LANG"].ToString());
            // An empty or "1" type id skips DRP_RPT entirely and returns a result with only
            // PrintDocV3 filled by GetPrintDocNew.
            if (string.IsNullOrEmpty(clsPrintData.TypeId) || clsPrintData.TypeId == "1")
            {
                clsPrintData.PrintDocV3 = GetPrintDocNew(dt, pParas, ref pErrMsg);
                return clsPrintData;
            }
            Dictionary<string, object> dicParas = new Dictionary<string, object>();
            // Single quotes in each value are doubled so the value stays inside its SQL string
            // literal.
            dicParas["SQLSTRING"] = "SELECT CONTENT,TYPE_ID,CHK_CODE,PRINT_CODE FROM DRP_RPT WHERE PGM ='" + pParas["PGM"].ToString().Replace("'", "''") + "' AND MOD_ID ='" + pParas["MOD_ID"].ToString().Replace("'", "''") + "' AND LANG_ID ='" + pParas["LANG"].ToString().Replace("'", "''") + "'";
            // Only the first row of the first table is read below, so a program with no DRP_RPT
            // row makes Rows[0] throw.
            DataSet dsDrpRpt = CDataSetDataManager.GetDataSet("Query_Service.rem", dicParas);

            ReportBase9 finalReport = new ReportBase9();
            switch (clsPrintData.TypeId)
            {
                case "4":
                    PriratecDataSet dsPageRptData = null;
                    using (MemoryStream stream = new MemoryStream())
                    using (StreamWriter sw = new StreamWriter(stream, Encoding.Unicode))
                    {
                        // The stored content is converted by ConvertFromAR3Content and written as
                        // UTF-16. The flush and the rewind to position 0 are both needed so
                        // LoadLayoutExtend reads the whole layout from the start.
                        sw.Write(ReportBase9.ConvertFromAR3Content(dsDrpRpt.Tables[0].Rows[0]["CONTENT"].ToString()));
                        sw.Flush();
                        stream.Position = 0;
                        finalReport.LoadLayoutExtend(stream);
                    }
                    FormatReport(finalReport);

                    // NoSql selects the standard-field path, which uses the layout's
                    // CommonDataSet. Otherwise the SQL text of the layout's SqlDBDataSource is run
                    // with the bill and barcode values substituted.
                    if (finalReport.NoSql)
                    {
                        dsPageRptData = GetPrintDocStanData(dt, finalReport.CommonDataSet, pParas["PGM"].ToString(), ref pErrMsg);
                    }
                    else
                    {
                        dsPageRptData = GetPrintDocDsCusSql(dt, (((SectionReport)finalReport).DataSource as SqlDBDataSource).SQL, ref pErrMsg);
                    }
                   
                    // Either helper sets pErrMsg and returns null on failure, so the method stops
                    // here before any table of the result is touched.
                    if (!string.IsNullOrEmpty(pErrMsg))
                    {
                        return null;
                    }

                    //直打条码
                    if (dsDrpRpt.Tables[0].Rows[0]["CHK_CODE"].ToString() == "T")
                    {
                        // With CHK_CODE "T" no report is run. Each "@COLUMN" in PRINT_CODE is
                        // replaced by that column's value from the first data row; for example,
                        // "@BAR_CODE" with BAR_CODE "A01" becomes "A01".
                        clsPrintData.PrintCode = dsDrpRpt.Tables[0].Rows[0]["PRINT_CODE"].ToString();
                        foreach (DataColumn item in ((DataSet)dsPageRptData).Tables[0].Columns)
                        {
                            clsPrintData.PrintCode = clsPrintData.PrintCode.Replace("@" + item.ColumnName, ((DataSet)dsPageRptData).Tables[0].Rows[0][item.ColumnName].ToString());
                        }
                    }
                    else
                    {
                        // HandleDataSet adjusts the rows with pParas before binding. The first
                        // table is used as DataMember, and Run renders the pages into the Document
                        // that is returned.
                        ArptDataSourceHelper.HandleDataSet(dsPageRptData, pParas);
                        ((SectionReport)finalReport).DataSource = dsPageRptData;
                        ((SectionReport)finalReport).DataMember = ((DataSet)dsPageRptData).Tables[0].TableName;
                        ((SectionReport)finalReport).Run();
                        clsPrintData.PrintSessionDocV9 = ((SectionReport)finalReport).Document;
                    }
                    break;
                default:
                    DataSet commonDs = new DataSet();
                    // commonDs is filled while the page report is parsed. A "FieldTable" in it
                    // selects the standard-field data path over the layout's own query.
                    PageReport pageReport_ = ReportBase9.FromPageReportString(dsDrpRpt.Tables[0].Rows[0]["CONTENT"].ToString(), commonDs);
                    //直打条码
                    if (dsDrpRpt.Tables[0].Rows[0]["CHK_CODE"].ToString() == "T")
                    {
                        clsPrintData.PrintCode = dsDrpRpt.Tables[0].Rows[0]["PRINT_CODE"].ToString();
                        PriratecDataSet dsPageRptData1 = null;
                        string strErrMsg = "";
                        if (commonDs.Tables.Contains("FieldTable"))
                        {
                            dsPageRptData1 = GetPrintDocStanData(dt, commonDs, pParas["PGM"].ToString(), ref strErrMsg);
                        }
                        else
                        {
                            dsPageRptData1 = GetPrintDocDsCusSql(dt, (string)pageReport_.Report.DataSets[0].Query.CommandText, ref strErrMsg);
                        }
                         if (!string.IsNullOrEmpty(strErrMsg))
                        {
                            // Unlike the type "4" branch, a data error here is thrown instead of
                            // returned through pErrMsg.
                            throw new Exception(strErrMsg);
                        }

                        foreach (DataColumn item in ((DataSet)dsPageRptData1).Tables[0].Columns)
                        {
                            clsPrintData.PrintCode = clsPrintData.PrintCode.Replace("@" + item.ColumnName, ((DataSet)dsPageRptData1).Tables[0].Rows[0][item.ColumnName].ToString());
                        }
                    }
                    else
                    {
                        // The code class is attached and formatting is applied before the data
                        // handler is registered and before Run.
                        pageReport_ = finalReport.SetCodeClass(pageReport_, DesignerReportType.Code) as PageReport;
                        FormatReport(pageReport_);
                        PageDocument _pagePrintDoc = pageReport_.Document;
                        // The data is fetched lazily when the report asks for it during Run, so
                        // any exception thrown inside this handler surfaces from pageReport_.Run
                        // below.
                        _pagePrintDoc.LocateDataSource += (object s, LocateDataSourceEventArgs args) =>
                        {
                            PriratecDataSet dsRptData = null;
                            string psErrMsg = "";
                            if ((commonDs.Tables.Contains("FieldTable")))
                            {
                                dsRptData = GetPrintDocStanData(dt, commonDs, pParas["PGM"].ToString(), ref psErrMsg);
                            }
                            else
                            {
                                // 非标准打印表格配置界面的SQL语句自行完成关联（含累计/复合）
                                dsRptData = GetPrintDocDsCusSql(dt, (string)pageReport_.Report.DataSets[0].Query.CommandText, ref psErrMsg);
                            }
                             if (!string.IsNullOrEmpty(psErrMsg))
                            {
                                throw new Exception(psErrMsg);
                            }
                            foreach (DataRow dr in ((DataSet)dsRptData).Tables[0].Rows)
                            {
                                // When both UNIT and PRD_NO exist, a unit code is replaced by the
                                // product's unit name from the local PRDT table. "1" maps to UT,
                                // "2" to PK2_UT and "3" to PK3_UT; for example, UNIT "2" for a
                                // product whose PK2_UT is "BOX" becomes "BOX". MaxLength is set to
                                // 20 so the name fits in the column.
                                if (((DataSet)dsRptData).Tables[0].Columns.Contains("UNIT")
                                && ((DataSet)dsRptData).Tables[0].Columns.Contains("PRD_NO"))
                                {
                                    ((DataSet)dsRptData).Tables[0].Columns["UNIT"].MaxLength = 20;
                                    // The product row is looked up by its PRD_NO key. If no row is
                                    // found, or the code is not 1 to 3, UNIT keeps its original
                                    // value.
                                    var row = new DataAssistant().LocalDataAssistant("PRDT").Find(new object[] { dr["PRD_NO"] });
                                    if (row != null)
                                    {
                                        switch (dr["UNIT"].ToString())
                                        {
                                            case "1":
                                                dr["UNIT"] = row["UT"].ToString();
                                                break;
                                            case "2":
                                                dr["UNIT"] = row["PK2_UT"].ToString();
                                                break;
                                            case "3":
                                                dr["UNIT"] = row["PK3_UT"].ToString();
                                                break;
                                        }
                                    }
                                }
                            }
                            ArptDataSourceHelper.HandleDataSet(dsRptData, pParas);
                            // Only the first table of the fetched dataset is handed to the report.
                            args.Data = ((DataSet)dsRptData).Tables[0];
                        };
                        pageReport_.Run();
                        // The rendered page document is returned in PrintPageDocV9, separately
                        // from the section-document property used by type "4".
                        clsPrintData.PrintPageDocV9 = pageReport_.Document;
                    }
                    break;
            }
            return clsPrintData;
        }
        /// <summary>
        /// Rows of dt are grouped by the key "BIL_NO;BAR_CODE". A repeated key passes its COPYS to
        /// AddCopys instead of creating a new group, so two rows for bill SO1 and barcode B1 form a
        /// single query. The layout SQL is then run once per group and the results are merged into
        /// one dataset.
        /// </summary>
        private static PriratecDataSet GetPrintDocDsCusSql(DataTable dt, string pSql, ref string pErrMsg)
        {
            Dictionary<string, PrintBilBarInfo> dicPrtInfo = new Dictionary<string, PrintBilBarInfo>();
            PrintBilBarInfo prtInfo = null;
            ArrayList alExtParas = new ArrayList();
            // Only the columns EXT_PARA1 through EXT_PARA5 that exist in dt are collected. Their
            // values are taken from the first row of each group.
            for (int i = 1; i <= 5; i++)
            {
                if (dt.Columns.Contains("EXT_PARA" + i.ToString()))
                {
                    alExtParas.Add("EXT_PARA" + i.ToString());
                }
            }
            foreach (DataRow dr in dt.Rows)
            {
                string strKey = dr["BIL_NO"].ToString() + ";" + dr["BAR_CODE"].ToString();
                if (!dicPrtInfo.ContainsKey(strKey))
                {
                    prtInfo = PrintBilBarInfo.NewCls(dr["BIL_NO"].ToString(), dr["BAR_CODE"].ToString(), Convert2Int(dr["COPYS"]));
                    foreach (string extParaValue in alExtParas)
                    {
                        if (prtInfo.ExtParaList == null)
                        {
                            prtInfo.ExtParaList = new Dictionary<string, string>();
                        }
                        prtInfo.ExtParaList.Add(extParaValue, dr[extParaValue].ToString());
                    }
                    dicPrtInfo.Add(strKey, prtInfo);
                }
                else
                {
                    dicPrtInfo[strKey].AddCopys(Convert2Int(dr["COPYS"]));
                }
            }

            PriratecDataSet dsPageRptData = null;
            try
            {
                var dicParas = new Dictionary<string, object>();
                dicParas.Add("GET_RPT_DATADS", "T");
                dicParas.Add("TABLENAME", "PRT_DATA");
                dicParas.Add("USR", LoginUserHelper.USERID);
                foreach (var item in dicPrtInfo)
                {
                    // The SQL template is copied for each group so that substitutions from one
                    // group do not carry into the next.
                    item.Value.TrimStart();
                    string strSql = pSql;
                    // Placeholders written as "<%NAME%>" become "@NAME". For example, "<%BIL_NO%>"
                    // turns into "@BIL_NO" and is then replaced below.
                    strSql = strSql.Replace("<%", "@").Replace("%>", "");
                    // Separators ";" and "^" become "','", which turns a list into an IN-ready
                    // literal: BilNos "A;B^C" becomes 'A','B','C'.
                    strSql = strSql.Replace("@BIL_NO", "'" + item.Value.BilNos.Replace("'", "''").Replace(";", "','").Replace("^", "','") + "'");
                    strSql = strSql.Replace("@BAR_CODE", "'" + item.Value.BarCodes.Replace("'", "''").Replace(";", "','").Replace("^", "','") + "'");
                    // A null department group is substituted as the empty literal ''.
                    strSql = strSql.Replace("@GROUP_DEP", "'" + (LoginUserHelper.DEPGROUP ?? "").Replace("'", "''") + "'");
                    if (item.Value.ExtParaList != null)
                    {
                        foreach (var extPara in item.Value.ExtParaList)
                        {
                            // Extra parameters get the same quoting and list splitting as bill
                            // numbers, and replace "@EXT_PARAn" in the SQL.
                            strSql = strSql.Replace("@" + extPara.Key, "'" + extPara.Value.Replace("'", "''").Replace(";", "','").Replace("^", "','") + "'");
                        }
                    }
                    dicParas["SQL"] = strSql;

                    // dicParas is reused across groups, and only its SQL entry changes between
                    // calls.
                    var dsNew = CDataSetDataManager.GetDataSet("DrpPrt.rem", dicParas);
                    if (dsPageRptData == null)
                    {
                        // Clone copies only the schema of the first result, so the merged dataset
                        // starts empty and takes rows through ImportRow.
                        dsPageRptData = dsNew.Clone();
                    }
                    int copys = item.Value.Copys;
                    // A copy count below 1 is treated as 1 so each row appears at least once. With
                    // Copys 3, each returned row is imported three times in a row.
                    if (copys < 1)
                    {
                        copys = 1;
                    }
                    foreach (DataRow dr in ((DataSet)dsNew).Tables[0].Rows)
                    {
                        for (int i = 1; i <= copys; i++)
                        {
                            ((DataSet)dsPageRptData).Tables[0].ImportRow(dr);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, in the service call or in the row import, is reported as a resource
                // message followed by the full exception text, and null is returned.
                pErrMsg = ResourceCenter.ResourceManager["SYS.HINT.CHKSQLERROR3"] + ex.ToString();
                return null;
            }
            // If dt has no rows there are no groups, so null is returned and pErrMsg is left
            // unchanged.
            return dsPageRptData;
        }
        /// <summary>
        /// Uses the same grouping as GetPrintDocDsCusSql but without extra parameters. Bill numbers
        /// go in the BIL_NO parameter, barcodes go in the "RPT_BAR_CODE" extended property of the
        /// layout dataset, and that dataset is sent as COMMON_DS.
        /// </summary>
        private static PriratecDataSet GetPrintDocStanData(DataTable dt, DataSet pRptCommDataSet, string pPgm, ref string pErrMsg)
        {//取得标准打印表格数据集
            Dictionary<string, PrintBilBarInfo> dicPrtInfo = new Dictionary<string, PrintBilBarInfo>();
            foreach (DataRow dr in dt.Rows)
            {
                string strKey = dr["BIL_NO"].ToString() + ";" + dr["BAR_CODE"].ToString();
                if (!dicPrtInfo.ContainsKey(strKey))
                {
                    dicPrtInfo.Add(strKey, PrintBilBarInfo.NewCls(dr["BIL_NO"].ToString(), dr["BAR_CODE"].ToString(), Convert2Int(dr["COPYS"])));
                }
                else
                {
                    dicPrtInfo[strKey].AddCopys(Convert2Int(dr["COPYS"]));
                }
            }
            PriratecDataSet dsPageRptData = null;
            try
            {
                var dicParas = new Dictionary<string, object>();
                dicParas.Add("GET_PRTDATASET", "T");
                dicParas.Add("PGM", pPgm);
                dicParas.Add("SQLSTRING", "");
                dicParas.Add("COMPNO", LoginUserHelper.COMPNO);
                dicParas.Add("USER_NO", LoginUserHelper.USERID);
                foreach (var item in dicPrtInfo)
                {
                    item.Value.TrimStart();
                    dicParas["BIL_NO"] = item.Value.BilNos.Replace(";", "','").Replace("^", "','");
                    // The same pRptCommDataSet object is changed on every group, so after the loop
                    // it holds the last group's barcodes.
                    pRptCommDataSet.ExtendedProperties["RPT_BAR_CODE"] = item.Value.BarCodes.Replace(";", "','").Replace("^", "','");
                    dicParas["COMMON_DS"] = pRptCommDataSet;

                    var dsNew = CDataSetDataManager.GetDataSet("DrpPrt.rem", dicParas);
                    if (dsPageRptData == null)
                    {
                        dsPageRptData = dsNew.Clone();
                    }
                    int copys = item.Value.Copys;
                    if (copys < 1)
                    {
                        copys = 1;
                    }
                    foreach (DataRow dr in ((DataSet)dsNew).Tables[0].Rows)
                    {
                        for (int i = 1; i <= copys; i++)
                        {
                            ((DataSet)dsPageRptData).Tables[0].ImportRow(dr);
                        }
                        #region 条码号用库条码号备注
                        // For these barcode programs, a REM value from an input row is copied onto
                        // every data row whose key matches that input row's BAR_CODE. The key is
                        // BAR_NO if present, else BOX_NO, else BAR_CODE. For example, input
                        // BAR_CODE "B1" with REM "x" sets REM "x" on each data row whose BAR_NO is
                        // "B1".
                        if (new string[] {"BILLBAR_PRINT","BILLBAR_PRINT_BOX","BILLBAR_PRINT_R2","BILLBAR_PRIN__R2","BILLBAR_PRINT_BOX_R2","BILLBAR_PRINT_BO__R2",
                        "BILLBAR_PRINT_BIL_R2","BILLBAR_PRINT_BI__R2"}.Contains(pPgm))
                        {
                            foreach (DataRow drPrint in dt.Rows)
                            {
                                if (drPrint.Table.Columns.Contains("REM"))
                                {
                                    var QueryColumns = "";
                                    if (((DataSet)dsPageRptData).Tables[0].Columns.Contains("BAR_NO"))
                                    {
                                        QueryColumns = "BAR_NO";
                                    }
                                    else if (((DataSet)dsPageRptData).Tables[0].Columns.Contains("BOX_NO"))
                                    {
                                        QueryColumns = "BOX_NO";
                                    }
                                    else
                                    {
                                        QueryColumns = "BAR_CODE";
                                    }
                                    // Select only checks that at least one data row matches. The
                                    // loop below then writes REM, and only when the data table
                                    // also has a REM column.
                                    var dataRowArray = ((DataSet)dsPageRptData).Tables[0].Select(QueryColumns + "='" + drPrint["BAR_CODE"].ToString().Replace("'", "''") + "'");
                                    if (dataRowArray.Length > 0)
                                    {
                                        foreach (DataRow drData in ((DataSet)dsPageRptData).Tables[0].Rows)
                                        {
                                            if (((DataSet)dsPageRptData).Tables[0].Columns.Contains("REM"))
                                            {
                                                if (drData[QueryColumns].ToString().Equals(drPrint["BAR_CODE"].ToString()))
                                                {
                                                    drData["REM"] = drPrint["REM"].ToString();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                pErrMsg = ResourceCenter.ResourceManager["SYS.HINT.CHKSQLERROR3"] + ex.ToString();
                return null;
            }
            return dsPageRptData;
        }

        /// <summary>
        /// contentB64 is a Base64 serialized document in the older document format, and an empty
        /// string prints nothing. paperKind is parsed as a PaperKind name, and for a custom kind
        /// the width and height are multiplied by 100 because PaperSize takes hundredths of an
        /// inch; 4.5 by 3 becomes 450 by 300.
        /// </summary>
        public static void PrintOldRptForServcie(string contentB64, string printerName, short copies, string paperKind, float paperWidth, float paperHeight)
        {
            try
            {
                if (!string.IsNullOrEmpty(contentB64))
                {
                    DataDynamics.ActiveReports.Document.Document rpt = new DataDynamics.ActiveReports.Document.Document();

                    byte[] b = Convert.FromBase64String(contentB64);
                    using (MemoryStream ms = new MemoryStream(b))
                    {
                        ms.Seek(0, SeekOrigin.Begin);
                        rpt.Load(ms);
                    }
                    rpt.Printer.PrinterName = printerName;
                    rpt.Printer.PrinterSettings.Copies = copies;
                    try
                    {
                        rpt.Printer.PaperKind = ConventToPaperKind(paperKind);
                    }
                    catch { }
                    // A custom size is applied only when paperKind parsed to Custom, for example
                    // the string "Custom".
                    if (rpt.Printer.PaperKind == PaperKind.Custom)
                        rpt.Printer.PaperSize = new PaperSize("ARPrintForm", Convert.ToInt32(paperWidth * 100), Convert.ToInt32(paperHeight * 100));
                    rpt.Print(false, false, false);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// RptTypeId chooses the format. "1" or "" means a Base64 older-format document, "4" means
        /// section layout text, and any other value, including null, means page report content.
        /// Paper kind and size are applied only in the first branch. CommonDs supplies the data for
        /// the other two.
        /// </summary>
        public static void PrintV9ForService(string contentB64, string printerName, short copies, string paperKind, float paperWidth, float paperHeight, string RptTypeId, DataSet CommonDs)
        {
            try
            {
                if (!string.IsNullOrEmpty(contentB64))
                {
                    if (RptTypeId == "1" || RptTypeId == "")
                    {
                        DataDynamics.ActiveReports.Document.Document rpt = new DataDynamics.ActiveReports.Document.Document();

                        byte[] b = Convert.FromBase64String(contentB64);
                        using (MemoryStream ms = new MemoryStream(b))
                        {
                            ms.Seek(0, SeekOrigin.Begin);
                            rpt.Load(ms);
                        }
                        rpt.Printer.PrinterName = printerName;
                        rpt.Printer.PrinterSettings.Copies = copies;
                        try
                        {
                            rpt.Printer.PaperKind = ConventToPaperKind(paperKind);
                        }
                        catch { }
                        if (rpt.Printer.PaperKind == PaperKind.Custom)
                            rpt.Printer.PaperSize = new PaperSize("ARPrintForm", Convert.ToInt32(paperWidth * 100), Convert.ToInt32(paperHeight * 100));
                        rpt.Print(false, false, false);
                    }
                    else if (RptTypeId == "4")
                    {
                        ReportBase9 rs = new ReportBase9();
                        using (MemoryStream stream = new MemoryStream())
                        using (StreamWriter sw = new StreamWriter(stream, Encoding.Unicode))
                        {
                            // Here contentB64 is written as UTF-16 layout text and is neither
                            // Base64-decoded nor passed through ConvertFromAR3Content.
                            sw.Write(contentB64);
                            sw.Flush();
                            stream.Position = 0;
                            rs.LoadLayoutExtend(stream);
                        }
                        FormatReport(rs);
                        ((SectionReport)rs).DataSource = CommonDs;
                        ((SectionReport)rs).DataMember = CommonDs.Tables[0].TableName;
                        ((SectionReport)rs).Run();
                        GrapeCity.ActiveReports.Document.SectionDocument report = ((SectionReport)rs).Document;
                        report.Printer.PrinterName = printerName;
                        report.Printer.PrinterSettings.Copies = copies;
                        report.Print(false, false, false);
                    }
                    else
                    {
                        ReportBase9 ars = new ReportBase9();
                        var ds = new DataSet();
                        PageReport pageReport_ = ReportBase9.FromPageReportString(contentB64, ds);
                        pageReport_ = ars.SetCodeClass(pageReport_, DesignerReportType.Code) as PageReport;
                        FormatReport(pageReport_);
                        PageDocument _pagePrintDoc = pageReport_.Document;
                        // Every data request from the report receives the whole CommonDs.
                        _pagePrintDoc.LocateDataSource += (object s, LocateDataSourceEventArgs args) =>
                        {
                            args.Data = CommonDs;
                            return;
                        };
                        pageReport_.Run();
                        PageDocument report = pageReport_.Document;
                        report.Printer.PrinterName = printerName;
                        report.Printer.PrinterSettings.Copies = copies;
                        var pWidth = report.Printer.PaperWidth;
                        var pHeight = report.Printer.PaperHeight;
                        report.Print(false, false, false);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Enum.Parse accepts a case-sensitive member name or a number, so "Letter" gives Letter.
        /// Null, "letter" or "xyz" all fall back to A4.
        /// </summary>
        private static PaperKind ConventToPaperKind(string pValue)
        {
            PaperKind result = PaperKind.A4;
            try
            {
                result = (PaperKind)Enum.Parse(typeof(PaperKind), pValue);
            }
            catch (Exception)
            {
                result = PaperKind.A4;
            }
            return result;
        }

        /// <summary>
        /// The first DRP_RPT row for the program, module and language is used, and the content is
        /// empty when there is none. BIL_NO is used for both bill and barcode filters. One blank
        /// row is appended to whatever data returns, so the preview shows a page even with no data.
        /// </summary>
        public static void PrintPreView(string PGM, string MOD_ID, string LANG_ID, string BIL_NO = "")
        {
            object _doc = null;
            PageReport pageReport_ = null;
            PriratecDataSet dsDrpRpt
                = CDataSetDataManager.GetDataSet("Query_Service.rem", new Dictionary<string, object>()
                    {
                        {"SQLSTRING", string.Format("SELECT CONTENT,TYPE_ID FROM DRP_RPT WHERE PGM ='{0}' AND MOD_ID ='{1}' AND LANG_ID ='{2}'", (PGM ?? "").Replace("'", "''"), (MOD_ID ?? "").Replace("'", "''"), (LANG_ID ?? "").Replace("'", "''")) }
                    });

            var _commonDs = new System.Data.DataSet();
            var pContent = ((DataSet)dsDrpRpt).Tables[0].Rows.Count > 0 ? ((DataSet)dsDrpRpt).Tables[0].Rows[0]["CONTENT"].ToString() : "";
            try
            {
                pageReport_ = ReportBase9.FromPageReportString(pContent, _commonDs);
                pageReport_ = new ReportBase9().SetCodeClass(pageReport_, DesignerReportType.Code) as PageReport;
                // The data type is read from _commonDs after parsing. The value 1 selects the
                // field-based source instead of the layout SQL.
                int m_DataType = ReportBase9.GetDataType(_commonDs);
                string m_SqlString = "";
                if (!string.IsNullOrEmpty((string)pageReport_.Report.DataSets[0].Query.CommandText))
                {
                    m_SqlString = (string)pageReport_.Report.DataSets[0].Query.CommandText;
                }
                pageReport_.Document.LocateDataSource += (object s, LocateDataSourceEventArgs args) =>
                {
                    PriratecDataSet _dsPageRptData = null;
                    if (m_DataType == 1)
                    {
                        // The same BIL_NO value is passed as both the bill number and the barcode
                        // filter.
                        _dsPageRptData = ArptHelper.GetNoSqlDataSource(PGM, _commonDs, false, new Dictionary<string, string>() { { "BIL_NO", BIL_NO }, { "BAR_CODE", BIL_NO } });
                    }
                    else if (!string.IsNullOrEmpty(m_SqlString))
                    {
                        // Placeholders "<%NAME%>" become "@NAME", and the result table is named
                        // ARDS.
                        _dsPageRptData = CDataSetDataManager.GetDataSet("Arpt.rem", new Dictionary<string, object>()                     {
                            {"SQLSTRING",m_SqlString.Replace("<%", "@").Replace("%>", "")},  {"BIL_NO",BIL_NO} ,{"TABLENAME", new string[] { "ARDS" } }
                        });
                    }
                    if (_dsPageRptData != null)
                    {
                        // Non-nullable columns get placeholder values in the blank row: today's
                        // date for DateTime, "" for string, and 0 for int, decimal, float and
                        // double.
                        DataRow nullData = ((DataSet)_dsPageRptData).Tables[0].NewRow();
                        foreach (DataColumn column in ((DataSet)_dsPageRptData).Tables[0].Columns)
                        {
                            if (!column.AllowDBNull)
                            {
                                if (column.DataType == typeof(DateTime))
                                {
                                    nullData[column.ColumnName] = DateTime.Today;
                                }
                                else if (column.DataType == typeof(string))
                                {
                                    nullData[column.ColumnName] = "";
                                }
                                else if (column.DataType == typeof(int) || column.DataType == typeof(decimal) || column.DataType == typeof(float) || column.DataType == typeof(double))
                                {
                                    nullData[column.ColumnName] = 0;
                                }
                            }
                        }
                        ((DataSet)_dsPageRptData).Tables[0].Rows.Add(nullData);
                        args.Data = ((DataSet)_dsPageRptData).Tables[0];
                    }
                    return;
                };
                pageReport_.Run();
                // Any exception in this block is swallowed and leaves _doc null, which triggers
                // the section-report fallback below.
                _doc = pageReport_.Document;
            }
            catch (Exception)
            {
            }

            if (_doc == null)
            {
                try
                {
                    // A dummy single-column query gives the section report something to bind to,
                    // so the layout can render without real data.
                    var dsArds = CDataSetDataManager.GetDataSet("Arpt.rem", new Dictionary<string, object>()
                        {{"SQLSTRING", "select '' as empty"},{"BIL_NO", ""}, 
                        {"TABLENAME", new string[] { "ARDS"}}});
                    ReportBase9 _report = new ReportBase9();
                    // The page content is reshaped for section loading. Encoded CR and LF become
                    // spaces, &lt; and &gt; are unescaped, and placeholders become "@NAME". Master
                    // settings and the paper name are adjusted, and the XML declaration is
                    // switched to utf-16 to match the Encoding.Unicode bytes written next.
                    pContent = pContent.Replace("&#xD;", " ").Replace("&#xA;", " ")
                        .Replace("&lt;", "<").Replace("&gt;", ">")
                        .Replace("<%", "@").Replace("%>", "")
                        .Replace("MasterReport=\"0\"", "MasterReport=\"0\" AutoAdjustPaperHeight=\"False\" FillBlank=\"True\"")
                        .Replace("PaperName=\"Custom paper\"", "PaperName=\"ARCustomForm\"")
                        .Replace(@"<?xml version=""1.0"" encoding=""UTF-8""?>", @"<?xml version=""1.0"" encoding=""utf-16""?>");
                    using (var ms = new MemoryStream(Encoding.Unicode.GetBytes(pContent)))
                    {
                        _report.LoadLayoutExtend(ms);
                    }
                    ((SectionReport)_report).DataSource = dsArds;
                    ((SectionReport)_report).DataMember = ((DataSet)dsArds).Tables[0].TableName;
                    ((SectionReport)_report).Run();
                    _doc = ((SectionReport)_report).Document;
                }
                catch (Exception)
                {

                }
            }
            if (_doc != null)
            {
                var viewer = new Viewer();
                // The viewer overload is chosen by the runtime type name, because _doc is held as
                // object after either path.
                if (_doc.GetType().Name == "PageDocument")
                {
                    viewer.LoadDocument(_doc as PageDocument);
                }
                else if (_doc.GetType().Name == "SectionDocument")
                {
                    viewer.LoadDocument(_doc as SectionDocument);
                }
                viewer.Dock = DockStyle.Fill;

                // The form is modal and is disposed once the user closes it.
                using (Form frm = new Form())
                {
                    frm.Controls.Add(viewer);
                    frm.WindowState = FormWindowState.Maximized;
                    frm.ShowDialog();
                }
            }
            else
            {
                // Shown when neither the page-report path nor the section fallback produced a
                // document.
                CMessageBox.Show("此套版无法预览");
            }
        }
    }
}
