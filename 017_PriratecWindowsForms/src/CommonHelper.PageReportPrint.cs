/*
 * Builds rendered report documents for a batch of bills and prepares report layouts before they
 * run. GetPagRepPrint reads one stored layout by program, module and language, and chooses a
 * section-report path (type "4" or empty) or a page-report path. For each bill it fetches print
 * data through the DrpPrt.rem service and stores the run document in a hashtable keyed by bill
 * number. FormatReport and FormatPageReportTextBox apply the company's decimal-digit formats, and
 * FormatReport also splits some section text boxes into one column per PMARK row. HasPrint reads a
 * printed flag, and ReportBase9_OnGetErpData sends report SQL to Query_Service.rem.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Data;
using GrapeCity.ActiveReports.Design;
using GrapeCity.ActiveReports.PageReportModel;
using Priratec.ActiveReport9;
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.Common.CommonHelper;
using Priratec.RemotingManagement.Data;
using DataSet = System.Data.DataSet;
using Field = GrapeCity.ActiveReports.PageReportModel.Field;
using ReportBase = Priratec.ActiveReport9.ReportBase9;
using TextBox = GrapeCity.ActiveReports.PageReportModel.TextBox;

namespace Priratec.Windows.Forms
{
    public static partial class CommonHelper
    {
        /// <summary>
        /// Returns a Hashtable that maps each row's BIL_NO to its rendered document, plus a
        /// "NODATA_SKIP_PRT" entry of "T" when any fetched dataset asks for it. When _typeId is
        /// null, empty or "1", the rows are never read and the table comes back empty. A bill whose
        /// data fetch yields null or no tables gets no entry. Because Hashtable.Add is used, a
        /// BIL_NO that appears twice in dt throws ArgumentException.
        /// </summary>
        public static Hashtable GetPagRepPrint(DataTable dt, string pgm, string mobId, string langId, Dictionary<string, object> ht, string _typeId)
        {
            // The event is static, so removing the handler before adding it keeps exactly one
            // subscription however often this method is called; adding alone would stack one more
            // handler on each call.
            ReportBase.OnGetErpData -= ReportBase9_OnGetErpData;
            ReportBase.OnGetErpData += ReportBase9_OnGetErpData;
            var _htRpt = new Hashtable();
            // The caller's type only decides whether any work is done. Inside the loop it is
            // replaced by the TYPE_ID stored with the layout.
            if (!string.IsNullOrEmpty(_typeId) && _typeId != "1")
            {
                foreach (DataRow dr in dt.Rows)
                {
                    var _report = new ReportBase();
                    var _ht = new Dictionary<string, object>();
                    // The query does not depend on the current row, so every bill reads the same
                    // layout row. Null inputs become empty strings, and single quotes are doubled
                    // so each value stays inside its SQL string literal.
                    _ht["SQLSTRING"] = @"SELECT CONTENT,TYPE_ID FROM DRP_RPT WHERE PGM ='" + (pgm ?? "").Replace("'", "''") + @"' AND MOD_ID ='" + (mobId ?? "").Replace("'", "''") + @"' AND LANG_ID ='" + (langId ?? "").Replace("'", "''") + @"'";
                    var _tempDataSet = CDataSetDataManager.GetDataSet("Query_Service.rem", _ht);
                    // Only the first returned row is used. An empty TYPE_ID is treated as "4", so
                    // layouts without a type take the section-report path.
                    _typeId = _tempDataSet.Tables[0].Rows[0]["TYPE_ID"].ToString();
                    if (_typeId == "")
                    {
                        _typeId = "4";
                    }
                    // Type "4" loads the content into a ReportBase through LoadLayoutExtend. Every
                    // other type parses it as a page report in the else branch.
                    if (_typeId == "4")
                    {
                        // The converted layout is written as UTF-16 text. Flush moves the writer's
                        // buffered characters into the stream, and Position = 0 rewinds it;
                        // without either step LoadLayoutExtend would read an empty or partial
                        // stream.
                        using (var _stream = new MemoryStream())
                        using (var _sw = new StreamWriter(_stream, Encoding.Unicode))
                        {
                            _sw.Write(ReportBase.ConvertFromAR3Content(_tempDataSet.Tables[0].Rows[0]["CONTENT"].ToString()));
                            _sw.Flush();
                            _stream.Position = 0;
                            _report.LoadLayoutExtend(_stream);

                        }
                        // FormatReport acts only when the object is a PageReport or a
                        // SectionReport. It runs after the layout is loaded because it walks the
                        // loaded controls.
                        FormatReport(_report);
                        var eht = new Dictionary<string, object>();
                        eht["GET_PRTDATASET"] = "T";
                        eht["PGM"] = pgm;
                        eht["SQLSTRING"] = _report.NoSql ? "" : string.Format("/*OnlineTable=DRP_RPT,PGM={0},MOD_ID={1}*/", pgm, mobId) + (_report.DataSource as SqlDBDataSource).SQL;
                        eht["BIL_NO"] = dr["BIL_NO"].ToString();
                        eht["COMPNO"] = LoginUserHelper.COMPNO;
                        eht["USER_NO"] = LoginUserHelper.USERID;
                        // The optional caller keys are copied only when present, so an absent key
                        // stays absent from the request rather than arriving as null.
                        if (ht.ContainsKey("LOCAL_SOURCE_SQL"))
                        {
                            eht["LOCAL_SOURCE_SQL"] = ht["LOCAL_SOURCE_SQL"];
                        }
                        if (ht.ContainsKey("BIL_PGM"))
                        {
                            eht["BIL_PGM"] = ht["BIL_PGM"];
                        }
                        if (ht.ContainsKey("PDA_BIL_NO"))
                        {
                            eht["PDA_BIL_NO"] = ht["PDA_BIL_NO"];
                        }
                        if (ht.ContainsKey("SCAN_WH"))
                        {
                            eht["SCAN_WH"] = ht["SCAN_WH"];
                        }
                        if (ht.ContainsKey("ISMERGE"))
                        {
                            eht["ISMERGE"] = ht["ISMERGE"];
                        }
                        if (_report.NoSql)
                        {
                            eht["COMMON_DS"] = _report.CommonDataSet;
                        }
                        PriratecDataSet ds = CDataSetDataManager.GetDataSet("DrpPrt.rem", eht);
                        // This flag goes into the shared result table and is never reset. A single
                        // bill that signals it therefore marks the whole batch.
                        if (ds != null && ds.ExtendedProperties.ContainsKey("NODATA_SKIP_PRT") && ds.ExtendedProperties["NODATA_SKIP_PRT"].ToString() == "T")
                        {
                            _htRpt["NODATA_SKIP_PRT"] = "T";
                        }
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            // A report without its own CommonDataSet takes a reference to
                            // ArptHelper.CommonDataSet. Otherwise the shared tables are merged
                            // into the report's existing set.
                            if (_report.CommonDataSet == null)
                            {
                                _report.CommonDataSet = ArptHelper.CommonDataSet;
                            }
                            else
                            {
                                _report.CommonDataSet.Merge(ArptHelper.CommonDataSet);
                            }  
                            // The dataset is handed to HandleDataSet before binding, so the report
                            // sees whatever that helper changes. The report then binds to the
                            // first table, with the bill number as its parameter value.
                            ArptDataSourceHelper.HandleDataSet(ds, eht);
                            _report.DataSource = ds;
                            _report.DataMember = ds.Tables[0].TableName;
                            _report.ParameterValue = dr["BIL_NO"].ToString();
                            // Rights are passed to the report through ExtendParameter. NO_CLEAR_PN
                            // is set only for non-custom paper sizes, and any exception while
                            // reading PageSettings is swallowed so that Rights is still applied.
                            if (ds.ExtendedProperties.ContainsKey("Rights"))
                            {
                                _report.ExtendParameter = new Hashtable();
                                _report.ExtendParameter["Rights"] = ds.ExtendedProperties["Rights"];
                                try
                                {
                                    if (_report.PageSettings.PaperKind != PaperKind.Custom)
                                    {
                                        _report.ExtendParameter["NO_CLEAR_PN"] = "T";
                                    }
                                }
                                catch
                                {
                                }
                            }
                            // Run renders the layout with the bound data, and the finished
                            // Document is stored under the bill number.
                            _report.Run();
                            _htRpt.Add(dr["BIL_NO"].ToString(), _report.Document);
                        }
                    }
                    else
                    {
                        // _commonDs is handed to FromPageReportString; later the handler sends it
                        // to the service only when it contains a FieldTable table. SetCodeClass's
                        // result is cast with as, so the variable is replaced by that cast result.
                        DataSet _commonDs = new DataSet();
                        var _pagReport = ReportBase.FromPageReportString(_tempDataSet.Tables[0].Rows[0]["CONTENT"].ToString(), _commonDs);
                        _pagReport = _report.SetCodeClass(_pagReport, DesignerReportType.Page) as PageReport;
                        FormatReport(_pagReport);
                        // The data is fetched lazily: the handler fires when the document asks for
                        // a data source during Run below. Each time it fires it builds a fresh
                        // request and calls the service again. It captures this iteration's dr, so
                        // every document gets its own bill's data.
                        _pagReport.Document.LocateDataSource += (s, args) =>
                        {
                            var eht = new Dictionary<string, object>();
                            eht["GET_PRTDATASET"] = "T";
                            eht["PGM"] = pgm;
                            // Unlike the section path, the SQL is always sent: the same comment
                            // prefix plus the first dataset's command text.
                            eht["SQLSTRING"] = string.Format("/*OnlineTable=DRP_RPT,PGM={0},MOD_ID={1}*/", pgm, mobId) + _pagReport.Report.DataSets[0].Query.CommandText;
                            eht["BIL_NO"] = dr["BIL_NO"].ToString();
                            eht["COMPNO"] = LoginUserHelper.COMPNO;
                            eht["USER_NO"] = LoginUserHelper.USERID;
                            if (ht.ContainsKey("LOCAL_SOURCE_SQL"))
                            {
                                eht["LOCAL_SOURCE_SQL"] = ht["LOCAL_SOURCE_SQL"];
                            }
                            if (ht.ContainsKey("BIL_PGM"))
                            {
                                eht["BIL_PGM"] = ht["BIL_PGM"];
                            }
                            if (ht.ContainsKey("PDA_BIL_NO"))
                            {
                                eht["PDA_BIL_NO"] = ht["PDA_BIL_NO"];
                            }
                            if (ht.ContainsKey("SCAN_WH"))
                            {
                                eht["SCAN_WH"] = ht["SCAN_WH"];
                            }
                            if (ht.ContainsKey("ISMERGE"))
                            {
                                eht["ISMERGE"] = ht["ISMERGE"];
                            }
                            if(_commonDs.Tables.Contains("FieldTable")) 
                            {
                                eht["COMMON_DS"] = _commonDs;
                            }
                            PriratecDataSet ds = CDataSetDataManager.GetDataSet("DrpPrt.rem", eht);
                            if (ht.ContainsKey("EXT_PARA1"))
                            {
                                eht["EXT_PARA1"] = ht["EXT_PARA1"];
                            }
                            if (ds != null && ds.ExtendedProperties.ContainsKey("NODATA_SKIP_PRT") && ds.ExtendedProperties["NODATA_SKIP_PRT"].ToString() == "T")
                            {
                                _htRpt["NODATA_SKIP_PRT"] = "T";
                            }
                            if (ds != null && ds.Tables.Count > 0)
                            {
                                // The rights string masks columns by position, checking name
                                // prefixes without regard to case: character 0 for AMT, 1 for UP,
                                // 2 for QTY and 3 for CST. An "N" sets those cells to DBNull. For
                                // example, "YNYN" clears the UP* and CST* columns and keeps AMT*
                                // and QTY*. A shorter or empty string leaves the uncovered groups
                                // untouched.
                                var _rights = ds.ExtendedProperties.ContainsKey("Rights") ? ds.ExtendedProperties["Rights"].ToString() : "";
                                foreach (DataRow _dr in ds.Tables[0].Rows)
                                {
                                    foreach (DataColumn _dc in ds.Tables[0].Columns)
                                    {
                                        if (_dc.ColumnName.ToUpper().StartsWith("AMT"))
                                        {
                                            if (_rights.Length > 0 && _rights.Substring(0, 1) == "N")
                                            {
                                                _dr[_dc.ColumnName] = DBNull.Value;
                                            }
                                        }
                                        else if (_dc.ColumnName.ToUpper().StartsWith("UP"))
                                        {
                                            if (_rights.Length > 1 && _rights.Substring(1, 1) == "N")
                                            {
                                                _dr[_dc.ColumnName] = DBNull.Value;
                                            }
                                        }
                                        else if (_dc.ColumnName.ToUpper().StartsWith("QTY"))
                                        {
                                            if (_rights.Length > 2 && _rights.Substring(2, 1) == "N")
                                            {
                                                _dr[_dc.ColumnName] = DBNull.Value;
                                            }
                                        }
                                        else if (_dc.ColumnName.ToUpper().StartsWith("CST"))
                                        {
                                            if (_rights.Length > 3 && _rights.Substring(3, 1) == "N")
                                            {
                                                _dr[_dc.ColumnName] = DBNull.Value;
                                            }
                                        }
                                    }
                                    // ZHANG_ID codes "1" to "5" become localized text. MaxLength
                                    // is raised to 20 so the longer text fits a string column that
                                    // was limited. Any other code is left as it is.
                                    if (ds.Tables[0].Columns.Contains("ZHANG_ID"))
                                    {
                                        ds.Tables[0].Columns["ZHANG_ID"].MaxLength = 20;
                                        switch (_dr["ZHANG_ID"].ToString())
                                        {
                                            case "1":
                                                _dr["ZHANG_ID"] = ResourceHelper.ResourceManager["INV.DRPSA.CLS1"];
                                                break;
                                            case "2":
                                                _dr["ZHANG_ID"] = ResourceHelper.ResourceManager["INV.DRPSA.CLS2"];
                                                break;
                                            case "3":
                                                _dr["ZHANG_ID"] = ResourceHelper.ResourceManager["INV.DRPSA.CLS3"];
                                                break;
                                            case "4":
                                                _dr["ZHANG_ID"] = ResourceHelper.ResourceManager["INV.DRPSA.CLS4"];
                                                break;
                                            case "5":
                                                _dr["ZHANG_ID"] = ResourceHelper.ResourceManager["INV.DRPSA.CLS5"];
                                                break;
                                        }
                                    }
                                    // TAX_ID codes "1" to "3" become localized tax-mode hints in
                                    // the same way. Other codes stay unchanged.
                                    if (ds.Tables[0].Columns.Contains("TAX_ID"))
                                    {
                                        ds.Tables[0].Columns["TAX_ID"].MaxLength = 20;
                                        switch (_dr["TAX_ID"].ToString())
                                        {
                                            case "1":
                                                _dr["TAX_ID"] = ResourceHelper.ResourceManager["COMMON.HINT.NOTAX"];
                                                break;
                                            case "2":
                                                _dr["TAX_ID"] = ResourceHelper.ResourceManager["COMMON.HINT.CONTAX"];
                                                break;
                                            case "3":
                                                _dr["TAX_ID"] = ResourceHelper.ResourceManager["COMMON.HINT.ADDTAX"];
                                                break;
                                        }
                                    }
                                    // UNIT codes "1", "2" and "3" are replaced by the product's
                                    // UT, PK2_UT or PK3_UT, looked up by PRD_NO in the local PRDT
                                    // data. If the product is not found or the code is anything
                                    // else, the value stays unchanged. A new DataAssistant is
                                    // created for each row.
                                    if (ds.Tables[0].Columns.Contains("UNIT") && ds.Tables[0].Columns.Contains("PRD_NO"))
                                    {
                                        ds.Tables[0].Columns["UNIT"].MaxLength = 20;
                                        var _dataAssistant = new DataAssistant();
                                        var _drPrdt = _dataAssistant.LocalDataAssistant("PRDT").Find(_dr["PRD_NO"]);
                                        if (_drPrdt!=null)
                                        {
                                            switch (_dr["UNIT"].ToString())
                                            {
                                                case "1":
                                                    _dr["UNIT"] = _drPrdt["UT"].ToString();
                                                    break;
                                                case "2":
                                                    _dr["UNIT"] = _drPrdt["PK2_UT"].ToString();
                                                    break;
                                                case "3":
                                                    _dr["UNIT"] = _drPrdt["PK3_UT"].ToString();
                                                    break;
                                            }
                                        }
                                    }
                                }
                            }
                            // args.Data is set only when data exists. Otherwise the handler
                            // returns without supplying a table.
                            if (ds != null && ds.Tables.Count > 0)
                            {
                                ArptDataSourceHelper.HandleDataSet(ds, eht);
                                args.Data = ds.Tables[0];
                            }
                        };
                        // Run raises LocateDataSource, which fills the data. The resulting
                        // document is then stored under the bill number with the same duplicate
                        // rule as the section path.
                        _pagReport.Run();
                        _htRpt.Add(dr["BIL_NO"].ToString(), _pagReport.Document);
                    }
                    
                }
            }

            return _htRpt;
        }

        /// <summary>
        /// Passes the SQL unchanged to Query_Service.rem under SQLSTRING and returns that dataset.
        /// It is attached to the static ReportBase.OnGetErpData at the start of GetPagRepPrint.
        /// </summary>
        private static DataSet ReportBase9_OnGetErpData(string sql)
        {
            var _ht = new Dictionary<string, object>();
            _ht.Add("SQLSTRING", sql);
            return CDataSetDataManager.GetDataSet("Query_Service.rem", _ht);
        }

        /// <summary>
        /// For a PageReport, only FixedPage items directly in the body are visited. On each page it
        /// formats text boxes placed on the page and text boxes inside table header, detail and
        /// footer cells; other item kinds are not searched. For a SectionReport it sets numeric
        /// formats and expands marked text boxes. Any other object is left untouched.
        /// </summary>
        private static void FormatReport(object report)
        {
            if (report is PageReport)
            {
                var pageReport = report as PageReport;
                foreach (ReportItem item in pageReport.Report.Body.ReportItems)
                {
                    if (item is FixedPage)
                    {
                        var containter = item as FixedPage;
                        foreach (Page page in containter.Pages)
                        {
                            foreach (var _reportItem in page.ReportItems)
                            {
                                if (_reportItem is TextBox)
                                {
                                    FormatPageReportTextBox(pageReport, _reportItem as TextBox);
                                }
                                else if (_reportItem is GrapeCity.ActiveReports.PageReportModel.Table)
                                {
                                    var table = _reportItem as GrapeCity.ActiveReports.PageReportModel.Table;
                                    // Header, detail and footer rows are gathered into one list,
                                    // and null groups are skipped, so every cell text box is
                                    // formatted the same way.
                                    var tableRows = new List<TableRow>();
                                    if (table.Header != null)
                                    {
                                        tableRows.AddRange(table.Header.TableRows);
                                    }

                                    if (table.Details != null)
                                    {
                                        tableRows.AddRange(table.Details.TableRows);
                                    }

                                    if (table.Footer != null)
                                    {
                                        tableRows.AddRange(table.Footer.TableRows);
                                    }

                                    foreach (var _tableRow in tableRows)
                                    {
                                        foreach (TableCell _tableCell in _tableRow.TableCells)
                                        {
                                            foreach (var _item in _tableCell.ReportItems)
                                            {
                                                if (_item is TextBox)
                                                {
                                                    FormatPageReportTextBox(pageReport, _item as TextBox);
                                                }
                                            }
                                        }
                                    }
                                }
                            }    
                        }
                    }
                }
            }
            else if (report is SectionReport)
            {
                // Without company information the section report is not touched at all: no formats
                // are set and nothing is expanded.
                var companyInfo = CompHelper.Information;
                if (companyInfo != null)
                {
                    var sectionReport = report as SectionReport;
                    // The first pass collects, per section, the text boxes to expand: those tagged
                    // "PH", and those whose DataField contains PRD_MARK and splits into exactly
                    // three '|' parts, such as "A|B|C". Expansion is done in a second pass so no
                    // controls are added to a collection while it is being counted and indexed.
                    ArrayList _tagList = new ArrayList();
                    for (int i = 0; i < sectionReport.Sections.Count; i++)
                    {
                        _tagList = new ArrayList();
                        for (int j = 0; j < sectionReport.Sections[i].Controls.Count; j++)
                        {
                            var _txt = sectionReport.Sections[i].Controls[j] as GrapeCity.ActiveReports.SectionReportModel.TextBox;
                            if (_txt != null)
                            {
                                if (_txt.Tag != null && _txt.Tag.ToString() == "PH")
                                {
                                    _tagList.Add(_txt);
                                }
                                if (!string.IsNullOrEmpty(_txt.DataField))
                                {
                                    if (_txt.DataField.IndexOf("PRD_MARK") >= 0)
                                    {
                                        if (_txt.DataField.Split('|').Length == 3)
                                        {
                                            _tagList.Add(_txt);
                                        }
                                    }
                                    // Formats are set only where none exists. Each one is "#,##0",
                                    // plus "." when the digit count is above 0, padded with that
                                    // many zeros. For example, POI_UPR = 2 gives "#,##0.00" and 0
                                    // gives "#,##0". The prefixes are case-sensitive and do not
                                    // overlap, so at most one applies.
                                    if (string.IsNullOrEmpty(_txt.OutputFormat))
                                    {
                                        if (_txt.DataField.StartsWith("UP"))
                                        {
                                            _txt.OutputFormat = "#,##0";
                                            if (companyInfo.DecimalDigitsInfo.System.POI_UPR > 0)
                                            {
                                                _txt.OutputFormat += ".";
                                            }
                                            _txt.OutputFormat = _txt.OutputFormat.PadRight(_txt.OutputFormat.Length + companyInfo.DecimalDigitsInfo.System.POI_UPR, '0');
                                        }
                                        if (_txt.DataField.StartsWith("QTY"))
                                        {
                                            _txt.OutputFormat = "#,##0";
                                            if (companyInfo.DecimalDigitsInfo.System.POI_QTY > 0)
                                            {
                                                _txt.OutputFormat += ".";
                                            }
                                            _txt.OutputFormat = _txt.OutputFormat.PadRight(_txt.OutputFormat.Length + companyInfo.DecimalDigitsInfo.System.POI_QTY, '0');
                                        }
                                        if (_txt.DataField.StartsWith("AMT"))
                                        {
                                            _txt.OutputFormat = "#,##0";
                                            if (companyInfo.DecimalDigitsInfo.System.POI_AMT > 0)
                                            {
                                                _txt.OutputFormat += ".";
                                            }
                                            _txt.OutputFormat = _txt.OutputFormat.PadRight(_txt.OutputFormat.Length + companyInfo.DecimalDigitsInfo.System.POI_AMT, '0');
                                        }
                                        if (_txt.DataField.StartsWith("TAX"))
                                        {
                                            _txt.OutputFormat = "#,##0";
                                            if (companyInfo.DecimalDigitsInfo.System.POI_TAX > 0)
                                            {
                                                _txt.OutputFormat += ".";
                                            }
                                            _txt.OutputFormat = _txt.OutputFormat.PadRight(_txt.OutputFormat.Length + companyInfo.DecimalDigitsInfo.System.POI_TAX, '0');
                                        }
                                    }
                                }
                            }
                        }

                        // Each section's Tag is overwritten with its list, even an empty one,
                        // because the second pass reads the lists back from there.
                        sectionReport.Sections[i].Tag = _tagList;
                    }
                    for (int i = 0; i < sectionReport.Sections.Count; i++)
                    {
                        _tagList = sectionReport.Sections[i].Tag as ArrayList;
                        if (_tagList != null)
                        {
                            for (int j = 0; j < _tagList.Count; j++)
                            {
                                var _txt = (GrapeCity.ActiveReports.SectionReportModel.TextBox)_tagList[j];
                                var _location = _txt.Location;
                                var sizeTextBox = _txt.Size;
                                // The number of rows returned for PMARK decides how many columns
                                // replace the box. The box width is split evenly: a width of 3
                                // with 4 rows gives boxes 0.75 wide, placed left to right from the
                                // original location. The lookup is repeated for every listed box.
                                // With zero rows none are added, but the original is still hidden.
                                var dr = new DataAssistant().LocalDataAssistant("PMARK").Select("");
                                float x = (float)sizeTextBox.Width / dr.Length;
                                for (int k = 0; k < dr.Length; k++)
                                {
                                    var newTextBox = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
                                    if (_txt.Tag != null && _txt.Tag.ToString() == "PH")
                                    {
                                        // The index passed to the report's helper methods is
                                        // 1-based. For example, DataField "A|B|C" at k = 0 becomes
                                        // "=this.GetPMarkDetailText(A, B, C, 1)".
                                        newTextBox.DataField = string.Format("=this.GetPMarkHeaderText({0})", Convert.ToString(k + 1));
                                    }
                                    else
                                    {
                                        newTextBox.DataField = string.Format("=this.GetPMarkDetailText({0}, {1}, {2}, {3})", _txt.DataField.Split('|')[0], _txt.DataField.Split('|')[1], _txt.DataField.Split('|')[2], Convert.ToString(k + 1));
                                    }
                                    // Only font, grow, shrink, multiline, border styles and
                                    // alignments are copied from the original. Every other
                                    // property keeps the new control's default.
                                    newTextBox.Font = _txt.Font;
                                    newTextBox.CanGrow = _txt.CanGrow;
                                    newTextBox.CanShrink = _txt.CanShrink;
                                    newTextBox.MultiLine = _txt.MultiLine;
                                    newTextBox.Border.BottomStyle = _txt.Border.BottomStyle;
                                    newTextBox.Border.TopStyle = _txt.Border.TopStyle;
                                    newTextBox.Border.LeftStyle = _txt.Border.LeftStyle;
                                    newTextBox.Border.RightStyle = _txt.Border.RightStyle;
                                    newTextBox.Alignment = _txt.Alignment;
                                    newTextBox.VerticalAlignment = _txt.VerticalAlignment;
                                    newTextBox.Size = new SizeF(x, sizeTextBox.Height);
                                    newTextBox.Location = _location;
                                    _location = new PointF(_location.X + x, _location.Y);
                                    sectionReport.Sections[i].Controls.Add(newTextBox);
                                }
                                // The original stays in the section but is hidden, so only the
                                // generated columns print.
                                _txt.Visible = false;
                            }
                        }
                    }
                }
            }

            
        }

        /// <summary>
        /// Turns on CanGrow for any text box whose name contains GROW, in any case. Applies a
        /// company number format only when the current format expression is the literal "\"\"" and
        /// the report has at least one dataset.
        /// </summary>
        private static void FormatPageReportTextBox(PageReport pageReport, TextBox textbox)
        {
            //自动伸缩行高
            if (textbox.Name.ToUpper().IndexOf("GROW") >= 0)
            {
                textbox.CanGrow = true;
            }
            //格式化字段
            if (textbox.Style.Format.Expression == "\"\"" && pageReport.Report.DataSets.Count != 0)
            {
                // Only value expressions whose text begins with "Fields" are handled. Any other
                // expression, including one starting with "=", keeps its format.
                var _str = textbox.Value.Expression;
                if (_str.StartsWith("Fields"))
                {
                    string _format = "";
                    // "Fields!Total.Value" becomes "Total". The format is then chosen by the
                    // matched field's DataField prefix, not by its name, so a field Total bound to
                    // "AMT1" gets POI_AMT_FORMAT. The search stops at the first field with that
                    // name.
                    var _field = _str.Replace("Fields!", "").Replace(".Value", "");
                    foreach (Field field in pageReport.Report.DataSets[0].Fields)
                    {
                        if (field.Name == _field)
                        {
                            var _name = field.DataField;
                            if (_name.StartsWith("UP"))
                            {
                                _format = Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_UPR_FORMAT;
                            }
                            if (_name.StartsWith("QTY"))
                            {
                                _format = Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_QTY_FORMAT;
                            }
                            if (_name.StartsWith("AMT"))
                            {
                                _format = Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_AMT_FORMAT;
                            }
                            if (_name.StartsWith("TAX"))
                            {
                                _format = Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_TAX_FORMAT;
                            }
                            break;
                        }
                    }
                    // If no field matched, or its DataField has none of the four prefixes, the
                    // existing format is kept.
                    if (!string.IsNullOrEmpty(_format))
                    {
                        textbox.Style.Format = GrapeCity.ActiveReports.Expressions.ExpressionInfo.FromString(_format);
                    }
                }
            }
        }

        /// <summary>
        /// 检查是否已打印,用于联络箱及清单保存后确定打印
        /// </summary>
        public static bool HasPrint(string bilId, string bilNoField, string bilNoValue, string tableName, string column)
        {
            // Only bill types listed in the CTRL_PRINTED_NOT control string are checked. The match
            // is a substring search, so a bilId contained in a longer listed id also passes. For a
            // listed type, the given column is read for the row whose bilNoField equals
            // bilNoValue. A null or empty bilId, or any exception, yields false.
            try
            {
                var _dataParameters = new Dictionary<string, object>();
                _dataParameters["CTRL_ID"] = "CTRL_PRINTED_NOT";
                var bil_id_list = CStringDataManager.GetString("User.rem", _dataParameters);
                if (!string.IsNullOrEmpty(bilId) && bil_id_list.IndexOf(bilId) >= 0)
                {
                    string commandText = @"Select " + column + " from " + tableName + " where " + bilNoField + "='" + (bilNoValue ?? "").Replace("'", "''") + @"'";
                    _dataParameters = new Dictionary<string, object>();
                    _dataParameters["SQL_STRING"] = commandText;
                    var dataset = CDataSetDataManager.GetDataSet("Report.rem", _dataParameters);
                    if (dataset != null && dataset.Tables.Count > 0)
                    {
                        // True only when the first cell reads exactly "Y". When no row is found,
                        // Rows[0] throws, and the catch turns that into false.
                        return dataset.Tables[0].Rows[0][0].ToString() == "Y";
                    }
                }
            }
            catch 
            {
            }
            return false;
        }
    }

}
