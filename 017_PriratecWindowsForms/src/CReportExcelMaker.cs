/*
 * Exports report rows to an Excel workbook through Office interop and the Windows clipboard.
 * Initialize asks the user for a target file and checks its folder. It then takes the columns and
 * sort order from the report viewer and starts an Excel instance with one new workbook. Each Build
 * call turns a DataSet into tab-separated text, sets number or text formats on the target ranges,
 * and pastes the text at the row held in _curPosition; only the first Build after Initialize also
 * writes print-header lines and a column-header line. Save writes the workbook, closes it, ends
 * the Excel process and offers to open the file, so the calls must come in the order Initialize,
 * Build, Save.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.IO;
using Priratec.Global;
using Priratec.Windows.Forms.Collections;
using Priratec.Windows.Forms.ResourceMng;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 导出Excel工具类
    /// </summary>
    public class CReportExcelMaker
    {
        /// <summary>
        /// Full path chosen in the save dialog. Save also uses it to open the file, appending
        /// _excelSuffix when the name does not already end with it.
        /// </summary>
        private string _fileName = "";        //文件名
        /// <summary>
        /// 1-based Excel row where the next Build pastes. Initialize resets it to 1, which makes
        /// Build write the header lines; each Build then moves it to one past the last row it
        /// wrote.
        /// </summary>
        private int _curPosition = 1;  //当前导出位置
        /// <summary>
        /// Default suggested extension. Initialize switches it to ".xls" when the registry check
        /// finds Excel.exe.
        /// </summary>
        private string _excelSuffix = ".xlsx";     //Excel文件后缀
        /// <summary>
        /// Build gives column names in this list per-cell decimal formats, the same as amount
        /// columns in rows flagged isLocalCurrency, whatever their prefix or currency.
        /// </summary>
        private List<string> m_AMT_WBAColumns = new List<string>();

        /// <summary>
        /// Sort spec made of lines "column|D" or "column|A" joined by "\n". Build drops entries
        /// whose column is missing from the table and stores the filtered spec back here, so later
        /// calls reuse it.
        /// </summary>
        private string _sortColumns;
        private bool _hasInitialize;
        /// <summary>
        /// Columns in display order from the report viewer. Build's column indexes are positions in
        /// this list, including columns whose state keeps them out of the export.
        /// </summary>
        private CColumnStyleInfoCollection _columnStylesInfo;
        private CReportKEY cReportKEY1;
        private CPrintDocInfo _printDocInfo;
        /// <summary>
        /// Excel instance, workbook and worksheet, all created by Initialize. Build fills them and
        /// Save releases them.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Application _eExcel;
        private _Workbook _eBook;
        private _Worksheet _eSheet;

        /// <summary>
        /// 获取窗口所属的进程ID
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="ID"></param>
        /// <returns></returns>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        public static extern int GetWindowThreadProcessId(IntPtr hwnd, out int ID);

        /// <summary>
        /// 是否已初始化
        /// </summary>
        public bool HasInitialize
        {
            // Set true at the end of a successful Initialize and cleared by reportKey_MakeReport;
            // nothing else here changes it.
            get { return _hasInitialize; }
        }

        #region Public方法


        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="reportKey">CReportKey对象</param>
        /// <param name="printDocInfo">CPrintDocInfo对象</param>
        /// <returns></returns>
        public bool Initialize(CReportKEY reportKey, CPrintDocInfo printDocInfo)
        {
            // Removing the handler before adding it keeps a single subscription when Initialize
            // runs repeatedly on the same report key, so the handler fires once per MakeReport.
            reportKey.MakeReport -= new ReportEventHandler(reportKey_MakeReport);
            reportKey.MakeReport += new ReportEventHandler(reportKey_MakeReport);
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                // Reads an Excel install path from the registry; if the key exists and Excel.exe
                // is found under its Path value, the default suffix becomes ".xls". Any failure
                // here, such as a missing Path value, is ignored and ".xlsx" stays.
                try
                {
                    Microsoft.Win32.RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine;
                    Microsoft.Win32.RegistryKey Key = localMachine.OpenSubKey("SOFTWARE\\\\Microsoft\\\\Office\\\\11.0\\\\Excel\\\\InstallRoot\\\\");

                    if (Key != null && File.Exists(Key.GetValue("Path").ToString() + "Excel.exe"))
                    {
                        this._excelSuffix = ".xls";
                    }
                }
                catch { }
                // Overwrite prompting is off because CheckLocalFile asks about an existing file
                // itself and deletes it on confirmation.
                dialog.OverwritePrompt = false;
                dialog.FilterIndex = 1;
                dialog.RestoreDirectory = true;
                string desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                // Suggested name is the viewer's DataMember on the desktop, e.g. a DataMember of
                // "SALES" gives "...\Desktop\SALES.xlsx".
                dialog.FileName = desktopPath + "\\" + reportKey.ReportViewer.DataMember + _excelSuffix;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this._fileName = dialog.FileName.ToString();
                    // When the user declines creating the folder or overwriting the file, this
                    // returns false before any Excel object is created. CheckLocalFile can also
                    // throw DirectoryNotFoundException for a bad path, which escapes from here.
                    if (!this.CheckLocalFile(this._fileName)) return false;

                    this.cReportKEY1 = reportKey;
                    this._printDocInfo = printDocInfo;
                    //需要导出的列
                    this._columnStylesInfo = this.cReportKEY1.ReportViewer.ColumnStylesInfo.GetDisplayList();
                    // Reset so that the first Build after this call writes the header lines at row
                    // 1.
                    _curPosition = 1;
                    // Viewer sort fields take priority over the report key's SortColumns; an empty
                    // viewer value falls back to the key.
                    if (!string.IsNullOrEmpty(this.cReportKEY1.ReportViewer.SortFields))
                    {
                        _sortColumns = this.cReportKEY1.ReportViewer.SortFields;
                    }
                    else
                    {
                        _sortColumns = cReportKEY1.SortColumns;
                    }
                    object missing = System.Reflection.Missing.Value;
                    // A new Excel instance is started on every successful Initialize. With
                    // DisplayAlerts off, Excel does not show its confirmation prompts, such as
                    // during the SaveAs in Save.
                    _eExcel = new Microsoft.Office.Interop.Excel.ApplicationClass();
                    _eExcel.DisplayAlerts = false;
                    Workbooks books = _eExcel.Workbooks;
                    // Missing.Value stands for the omitted template argument, so a default blank
                    // workbook is added; its first worksheet receives all Build output.
                    _eBook = (_Workbook)(books.Add(missing));
                    Sheets sheets = _eBook.Worksheets;
                    _eSheet = (_Worksheet)(sheets.get_Item(1));

                    _hasInitialize = true;
                    return true;
                }
            }
            // Reached only when the dialog is cancelled; the event subscription made above
            // remains.
            return false;
        }

        /// <summary>
        /// 重制数据查询条件，需要重新加载表头
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void reportKey_MakeReport(CReportKEY sender, ReportEventArgs e)
        {
            // Only the flag is cleared; the Excel objects and _curPosition keep their values.
            _hasInitialize = false;
        }

        /// <summary>
        /// 生成导出数据
        /// </summary>
        /// <param name="ds">数据</param>
        public void Build(DataSet ds)
        {
            #region 初始化数据
            // maxRow counts the data rows and headerRow the header lines written by this call;
            // together with _curPosition they fix the last row, rowAmount.
            int maxRow = 0; //最大行
            int headerRow = 0;  //表头数量
            StringBuilder sbStringTemp = new StringBuilder();
            // Each of these three builders starts with "|" and collects ";"-terminated entries.
            // decmailSB holds "col,digits" for column-wide decimal formats, decmailAMT holds "col"
            // for text-format columns, and decmailLocAMT holds "row,col,digits" for single cells.
            // Every col is an index into _columnStylesInfo.
            StringBuilder decmailSB = new StringBuilder();      // 需要特别处理的小数范围    
            StringBuilder decmailAMT = new StringBuilder();      // 需要设置为文本格式的列    
            StringBuilder decmailLocAMT = new StringBuilder();      // 需要特别处理的小数范围    
            // Excel column letters of string columns, filled only while the column-header line is
            // written; used as the text-format fallback.
            List<string> columnsName = new List<string>();      //字符串列
            List<List<string>> alpList = new List<List<string>>();  //单元格    
            #endregion

            #region 导出表头
            // Header text is written only on the first Build after Initialize, so later calls
            // append their rows directly below.
            if (_curPosition == 1)
            {
                #region 单据表头
                //表头
                if (_printDocInfo.PrintHeaders != null)
                {
                    for (int j = 0; j < _printDocInfo.PrintHeaders.Length; j++)
                    {
                        if (_printDocInfo.PrintHeaders[j] != null)
                        {
                            CPrintDocument.PrintParamater print
                                = _printDocInfo.PrintHeaders[j];
                            // Each print header becomes its own line, with the title landing in
                            // column A and the content in column B after the paste.
                            sbStringTemp.Append(print.Title + " :\t" + print.Content + "\r\n");
                            headerRow++;
                        }

                    }
                }
                #endregion
                #region 列表列头
                bool isFirstCol = true; //是否第一行
                for (int i = 0; i < _columnStylesInfo.Count; i++)
                {
                    CColumnStyleInfo tempStyleinfo = _columnStylesInfo[i];
                    // Only Visible and Compel columns are exported. The same test appears in the
                    // row loop and in GetVisibleColumn, which keeps header and data positions
                    // lined up.
                    if (tempStyleinfo.ColumnState == EColumnState.Visible || tempStyleinfo.ColumnState == EColumnState.Compel)
                    {
                        if (!isFirstCol)
                            sbStringTemp.Append("\t");
                        else
                            isFirstCol = false;

                        sbStringTemp.Append(CDataGrid.GetColumnHeaderText(tempStyleinfo));

                        //当为字符类型时记下位置，方便设置单元格为文本格式
                        if (tempStyleinfo.DataType == EDataType.String &&
                            tempStyleinfo.DBType != typeof(DateTime))
                        {
                            // GetVisibleColumn(i) + 1 is the 1-based Excel column; e.g. if the
                            // first two listed columns are exported and this is the third, the
                            // letter is "C".
                            columnsName.Add(this.GetExcelRange(this.GetVisibleColumn(i) + 1));
                        }
                    }
                }
                // The column-header line counts as one more header row.
                headerRow++;  //表头数量 
                #endregion
            }
            #endregion

            #region 导出明细
            DataRow[] Drows;

            //判断是否带有排序信息
            if (this._sortColumns != null && this._sortColumns.Length > 0)
            {
                //过滤排序列
                string sortColumn = "";
                // Example: "COL1|D\nCOL9|A" with no COL9 in the table becomes "COL1|D", which the
                // Select below turns into the sort "COL1 DESC".
                string[] temp = this._sortColumns.Split('\n');
                foreach (string tempStr in temp)
                {
                    if (ds.Tables[0].Columns.Contains(tempStr.Split('|')[0]))
                    {
                        if (sortColumn.Length > 0)
                        {
                            sortColumn += "\n";
                        }
                        sortColumn += tempStr;
                    }
                }
                this._sortColumns = sortColumn;

                //排序
                Drows = ds.Tables[0].Select("",
                    this._sortColumns.Replace("|D", " DESC").Replace("|A", " ASC")
                    .Replace("\n", ",")
                    );
            }
            else
            {
                //不排序
                Drows = ds.Tables[0].Select();
            }
            maxRow += Drows.Length;

            {
                int rowCount = 0;   // 行
                #region 获取方格信息
                // The leading "|" means the later Split('|')[1] always finds an element, even when
                // no entries follow.
                decmailSB.Append("|");
                decmailAMT.Append("|");
                decmailLocAMT.Append("|");
                foreach (DataRow dr in Drows)
                {
                    bool isLocalCurrency = true;    //是否为当前币别
                    // isLocalCurrency is false when a CUR_ID column exists and is empty for this
                    // row; CUR_NAME is checked only when there is no CUR_ID column or it is
                    // filled.
                    if (dr.Table.Columns.Contains("CUR_ID") && string.IsNullOrEmpty(dr["CUR_ID"].ToString()))
                    {
                        isLocalCurrency = false;
                    }
                    else if (dr.Table.Columns.Contains("CUR_NAME") && string.IsNullOrEmpty(dr["CUR_NAME"].ToString()))
                    {
                        isLocalCurrency = false;
                    }

                    bool isFirst = true;
                    // Rows are separated by a line break written before each row. On the first
                    // Build the first row also gets one, to end the column-header line; on later
                    // Builds the first row opens the text.
                    if (rowCount > 0 || _curPosition == 1)
                    {
                        sbStringTemp.Append("\r\n");
                    }
                    for (int colCount = 0; colCount < _columnStylesInfo.Count; colCount++)
                    {
                        //是否需要特别处理小数范围，由哪个系统前来
                        ESysModule sys = cReportKEY1.Module;
                        CColumnStyleInfo tempStyleinfo = _columnStylesInfo[colCount];
                        if (tempStyleinfo.ColumnState == EColumnState.Visible || tempStyleinfo.ColumnState == EColumnState.Compel)
                        {
                            if (!isFirst)
                                sbStringTemp.Append("\t");
                            else
                                isFirst = false;


                            //根据列名称特殊处理字段
                            if (tempStyleinfo.DataType == EDataType.String)
                            {
                                // Date columns that hold a value are written as yyyy-MM-dd; empty
                                // ones fall through to the plain text branch below.
                                if (tempStyleinfo.DBType == typeof(DateTime)
                                    && dr.Table.Columns.Contains(tempStyleinfo.ColumnName)
                                    && dr[tempStyleinfo.ColumnName].ToString().Length > 0)
                                {
                                    if (dr.Table.Columns.Contains(tempStyleinfo.ColumnName))
                                    {
                                        sbStringTemp.Append(Convert.ToDateTime(dr[tempStyleinfo.ColumnName]).ToString("yyyy-MM-dd"));
                                    }
                                }
                                else
                                {
                                    if (dr.Table.Columns.Contains(tempStyleinfo.ColumnName))
                                    {
                                        // Line breaks become four spaces and double tabs are
                                        // removed, so the value stays in one cell of the
                                        // tab-separated text.
                                        sbStringTemp.Append(dr[tempStyleinfo.ColumnName].ToString().Replace("\r\n", "    ").Replace("\t\t", "").Replace("\n", "    "));
                                    }
                                }

                                // Non-date string columns are recorded once, from the first row,
                                // to receive the text format "@".
                                if (tempStyleinfo.DBType != typeof(DateTime) && rowCount < 1)
                                {
                                    decmailAMT.Append(colCount + ";");
                                }
                            }
                            else if (tempStyleinfo.DataType == EDataType.Object)
                            {
                                // Columns starting with AMTN or CST get the module's report
                                // decimal digits for the whole column, except UP_CST, CST_STD_UNIT
                                // and listed amount columns. The entry is recorded from the first
                                // row only, and a module not in the switch adds no entry.
                                if ((tempStyleinfo.ColumnName.StartsWith("AMTN") || tempStyleinfo.ColumnName.StartsWith("CST"))
                                    && tempStyleinfo.ColumnName != "UP_CST" && tempStyleinfo.ColumnName != "CST_STD_UNIT" && !m_AMT_WBAColumns.Contains(tempStyleinfo.ColumnName))
                                {
                                    if (rowCount < 1)
                                    {
                                        switch (sys)
                                        {
                                            case ESysModule.ACC:
                                                decmailSB.Append(colCount + "," + CompHelper.Information.DecimalDigitsInfo.Report.ACC + ";");
                                                break;
                                            case ESysModule.FIX:
                                                decmailSB.Append(colCount + "," + CompHelper.Information.DecimalDigitsInfo.Report.FIX + ";");
                                                break;
                                            case ESysModule.INV:
                                                decmailSB.Append(colCount + "," + CompHelper.Information.DecimalDigitsInfo.Report.INV + ";");
                                                break;
                                            case ESysModule.MNG:
                                                decmailSB.Append(colCount + "," + CompHelper.Information.DecimalDigitsInfo.Report.MNG + ";");
                                                break;
                                            case ESysModule.MON:
                                                decmailSB.Append(colCount + "," + CompHelper.Information.DecimalDigitsInfo.Report.MON + ";");
                                                break;
                                            case ESysModule.MRP:
                                                decmailSB.Append(colCount + "," + CompHelper.Information.DecimalDigitsInfo.Report.MRP + ";");
                                                break;
                                            case ESysModule.POS:
                                                decmailSB.Append(colCount + "," + CompHelper.Information.DecimalDigitsInfo.Report.POS + ";");
                                                break;
                                            case ESysModule.TAX:
                                                decmailSB.Append(colCount + "," + CompHelper.Information.DecimalDigitsInfo.Report.TAX + ";");
                                                break;
                                            case ESysModule.WAG:
                                                decmailSB.Append(colCount + "," + CompHelper.Information.DecimalDigitsInfo.Report.WAG + ";");
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                }
                                else if (tempStyleinfo.ColumnName.StartsWith("AMT") || m_AMT_WBAColumns.Contains(tempStyleinfo.ColumnName))
                                {
                                    if (rowCount < 1 || isLocalCurrency || m_AMT_WBAColumns.Contains(tempStyleinfo.ColumnName))
                                    {
                                        if (isLocalCurrency || m_AMT_WBAColumns.Contains(tempStyleinfo.ColumnName))
                                        {
                                            decmailLocAMT.Append(rowCount + "," + colCount + "," + CompHelper.Information.DecimalDigitsInfo.System.POI_WBA + ";");
                                        }
                                        else
                                        {
                                            switch (sys)
                                            {
                                                case ESysModule.ACC:
                                                    decmailSB.Append(colCount + "," + CompHelper.Information.DecimalDigitsInfo.Report.ACC + ";");
                                                    break;
                                                case ESysModule.FIX:
                                                    decmailSB.Append(colCount + "," + CompHelper.Information.DecimalDigitsInfo.Report.FIX + ";");
                                                    break;
                                                case ESysModule.INV:
                                                    decmailSB.Append(colCount + "," + CompHelper.Information.DecimalDigitsInfo.Report.INV + ";");
                                                    break;
                                                case ESysModule.MNG:
                                                    decmailSB.Append(colCount + "," + CompHelper.Information.DecimalDigitsInfo.Report.MNG + ";");
                                                    break;
                                                case ESysModule.MON:
                                                    decmailSB.Append(colCount + "," + CompHelper.Information.DecimalDigitsInfo.Report.MON + ";");
                                                    break;
                                                case ESysModule.MRP:
                                                    decmailSB.Append(colCount + "," + CompHelper.Information.DecimalDigitsInfo.Report.MRP + ";");
                                                    break;
                                                case ESysModule.POS:
                                                    decmailSB.Append(colCount + "," + CompHelper.Information.DecimalDigitsInfo.Report.POS + ";");
                                                    break;
                                                case ESysModule.TAX:
                                                    decmailSB.Append(colCount + "," + CompHelper.Information.DecimalDigitsInfo.Report.TAX + ";");
                                                    break;
                                                case ESysModule.WAG:
                                                    decmailSB.Append(colCount + "," + CompHelper.Information.DecimalDigitsInfo.Report.WAG + ";");
                                                    break;
                                                default:
                                                    break;
                                            }
                                        }
                                    }
                                }
                                else if (tempStyleinfo.ColumnName.StartsWith("QTY"))
                                {
                                    if (rowCount < 1)
                                    {
                                        decmailSB.Append(colCount + "," + CompHelper.Information.DecimalDigitsInfo.System.POI_QTY + ";");
                                    }
                                }
                                else if (tempStyleinfo.ColumnName.StartsWith("TAX"))
                                {
                                    if (rowCount < 1)
                                    {
                                        decmailSB.Append(colCount + "," + CompHelper.Information.DecimalDigitsInfo.System.POI_TAX + ";");
                                    }
                                }
                                else if (tempStyleinfo.ColumnName.StartsWith("UP") || tempStyleinfo.ColumnName == "CST_STD_UNIT")
                                {
                                    if (rowCount < 1)
                                    {
                                        decmailSB.Append(colCount + "," + CompHelper.Information.DecimalDigitsInfo.System.POI_UPR + ";");
                                    }
                                }
                                // The value is written whichever branch chose its format; a column
                                // missing from the table leaves an empty cell between tabs.
                                if (dr.Table.Columns.Contains(tempStyleinfo.ColumnName))
                                {
                                    sbStringTemp.Append(dr[tempStyleinfo.ColumnName].ToString());
                                }
                            }
                            else
                            {
                                // Other data types are written with their default ToString.
                                if (dr.Table.Columns.Contains(tempStyleinfo.ColumnName))
                                {
                                    sbStringTemp.Append(dr[tempStyleinfo.ColumnName].ToString());
                                }
                            }
                        }
                    }

                    rowCount++;
                }
                #endregion

                string result = sbStringTemp.ToString();
                //替换前双引号
                result = result.Replace("\"", "＂");

                // Empty only when there are no header lines and no rows; then nothing is pasted
                // and _curPosition stays unchanged.
                if (string.IsNullOrEmpty(result))
                    return;

                Clipboard.Clear();

                #region 截到剪贴板
                // copy is false, so the data is not kept once the application exits; setting the
                // clipboard is retried 2 times, 100 ms apart, if it is busy.
                Clipboard.SetDataObject(result, false, 2, 100);

                int curPosition = _curPosition;      //当前位置
                // Example: a first Build with two print headers has headerRow 3. With 10 rows,
                // rowAmount = 1 + 3 + 10 - 1 = 13, so rows 1-2 hold print headers, row 3 the
                // column header and rows 4-13 the data.
                int rowAmount = curPosition + headerRow + maxRow - 1;  //尾行

                //excel
                if (!string.IsNullOrEmpty(decmailSB.ToString().Split('|')[1]))
                {
                    string[] cells = decmailSB.ToString().Split('|')[1].Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string cell in cells)
                    {
                        string[] pos = cell.Split(',');
                        // The range runs from curPosition to rowAmount in the column's Excel
                        // position. E.g. entry "5,2" whose column has four exported columns before
                        // it targets Excel column 5 and gets the format "0.00".
                        _eSheet.get_Range(_eSheet.Cells[curPosition, GetVisibleColumn(Convert.ToInt32(pos[0])) + 1], _eSheet.Cells[rowAmount, GetVisibleColumn(Convert.ToInt32(pos[0])) + 1]).NumberFormatLocal = GetDecmailRange(Convert.ToInt32(pos[1]));
                    }
                    string[] metaCellColumns = decmailAMT.ToString().Split('|')[1].Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string cellStr in metaCellColumns)
                    {
                        _eSheet.get_Range(_eSheet.Cells[curPosition, GetVisibleColumn(Convert.ToInt32(cellStr.Split(',')[0])) + 1], _eSheet.Cells[rowAmount, GetVisibleColumn(Convert.ToInt32(cellStr.Split(',')[0])) + 1]).NumberFormat = "@";
                    }
                    string[] metaLocCellColumns = decmailLocAMT.ToString().Split('|')[1].Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string cellStr in metaLocCellColumns)
                    {
                        string[] format = cellStr.Split(',');
                        if (format.Length == 3)
                        {
                            // Targets a single cell whose row is curPosition + headerRow + the
                            // data row index, e.g. 1 + 3 + 0 = 4 for the first data row of the
                            // first Build.
                            _eSheet.get_Range(_eSheet.Cells[curPosition + headerRow + Convert.ToInt32(format[0]), GetVisibleColumn(Convert.ToInt32(format[1])) + 1], _eSheet.Cells[curPosition + headerRow + Convert.ToInt32(format[0]), GetVisibleColumn(Convert.ToInt32(format[1])) + 1]).NumberFormatLocal = GetDecmailRange(Convert.ToInt32(format[2]));
                        }
                    }
                }
                else
                {
                    // columnsName is filled only on the first Build, so a later Build without
                    // decimal entries sets no text formats.
                    foreach (string cellStr in columnsName)
                    {
                        List<string> strList = new List<string>();
                        // e.g. column "B" with curPosition 1 and rowAmount 13 gives the range
                        // B1:B13.
                        strList.Add(cellStr + curPosition.ToString());
                        strList.Add(cellStr + rowAmount.ToString());
                        alpList.Add(strList);
                    }
                    foreach (List<string> strList in alpList)
                    {
                        Microsoft.Office.Interop.Excel.Range range = _eSheet.get_Range(strList[0], strList[1]);
                        range.NumberFormat = "@";
                    }
                }

                //粘贴
                object missing = System.Reflection.Missing.Value;
                // Pasting at column A of curPosition lets Excel split the clipboard text on tabs
                // and line breaks into cells, landing in the ranges formatted above.
                Range r1 = _eSheet.get_Range("A" + curPosition.ToString(), missing);
                _eSheet.Paste(r1, false);
                // The next Build continues directly below the last row written here.
                _curPosition = rowAmount + 1;
                #endregion
            }
            #endregion
        }

        /// <summary>
        /// 保存excel
        /// </summary>
        public void Save()
        {
            using (CWaitingForm waiting = new CWaitingForm())
            {
                waiting.SetTips("正在保存EXCEL文件...");
                waiting.Show();
                // DoEvents lets the wait form paint before the blocking SaveAs call.
                System.Windows.Forms.Application.DoEvents();

                object missing = System.Reflection.Missing.Value;
                try
                {
                    // SaveAs is the only step that writes the file to disk.
                    _eBook.SaveAs(this._fileName, missing, missing, missing, false, false,
                        Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, missing, missing, missing,
                        missing, missing);
                }
                finally
                {
                    // Runs even when SaveAs throws; the exception then continues past this method,
                    // so the open prompt below is skipped.
                    _eBook.Close(false, missing, missing); // 这种写法表示不保存并关闭文件

                    #region 杀掉进程，完全退出Excel
                    // After Quit, the process id that owns Excel's main window is looked up and
                    // that process is killed, so no Excel process from this export stays running.
                    // A zero id skips the kill.
                    _eExcel.Quit();
                    int iExcelHwnd = 0;
                    GetWindowThreadProcessId((IntPtr)_eExcel.Hwnd, out iExcelHwnd);
                    if (iExcelHwnd > 0)
                    { Process.GetProcessById(iExcelHwnd).Kill(); }
                    #endregion
                }
            }

            if (CMessageBox.Show("导出成功，是否立即打开?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Appends the suffix when the chosen name lacks it, e.g. "report" becomes
                // "report.xlsx", so the path handed to Process.Start carries the extension.
                Process.Start(this._fileName + (this._fileName.ToLower().EndsWith(this._excelSuffix) ? "" : this._excelSuffix));
            }
        }
        #endregion

        #region Private方法
        /// <summary>
        /// 获取Excel单元格位置
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private string GetExcelRange(int index)
        {
            // Converts a 1-based column number into one or two letters and expects values from 1
            // to 702 (A to ZZ). For example, 3 gives i 0 and j 3, which is "C"; 28 gives i 1 and j
            // 2, which is "AB".
            string range = "";
            string[] alp = { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
            int i = index / alp.Length;
            int j = index % alp.Length;
            if (i > 0)
            {
                if (j > 0)
                {
                    range += alp[i - 1];
                    range += alp[j - 1];
                }
                else
                {
                    // When j is 0 the last letter is Z and the leading letter is one lower: 26
                    // gives just "Z", 52 gives "AZ".
                    if (i > 1)
                    {
                        range += alp[i - 2];
                    }
                    range += alp[alp.Length - 1];
                }
            }
            else
            {
                range += alp[j - 1];
            }

            return range;
        }
        /// <summary>
        /// 初始化文件
        /// </summary>
        /// <param name="fileName">文件名称</param>
        /// <returns>是否成功</returns>
        private bool CheckLocalFile(string fileName)
        {
            // Returns false when the user declines creating the folder or overwriting the file,
            // and true when the path can be used.
            bool result = true;
            try
            {
                string strDirectory = System.IO.Path.GetDirectoryName(fileName);

                // A path with no file name or no folder part is rejected.
                if (System.IO.Path.GetFileName(fileName).Length == 0 ||
                    strDirectory.Length == 0)
                {
                    throw new DirectoryNotFoundException(CResourceManager.
                        GetValue("CEXPORTFORM.DIRECTORYERROR"));
                }
                if (!System.IO.Directory.Exists(strDirectory))
                {
                    // For a missing folder the user is asked to create it; answering No makes the
                    // method return false.
                    if (CMessageBox.Show(CResourceManager.GetValue("CEXPORTFORM.DIRECTORYCREATE")
                        + "(" + strDirectory + ")", " ",
                        MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        System.IO.Directory.CreateDirectory(strDirectory);
                    }
                    else
                    {
                        result = false;
                    }
                }
            }
            catch
            {
                // Any failure in the block, including the rejection above or a failed
                // CreateDirectory, is rethrown as DirectoryNotFoundException with the localized
                // message, so callers see one exception type.
                result = false;
                throw new DirectoryNotFoundException(CResourceManager.
                    GetValue("CEXPORTFORM.DIRECTORYERROR"));
            }
            //文件已存在 是否确认要覆盖该文件 ?
            if (System.IO.File.Exists(fileName))
            {
                // An existing file is deleted on confirmation, so SaveAs later writes a new file;
                // declining returns false.
                if (CMessageBox.Show(CResourceManager.GetValue("CEXPORTFORM.FILEISEXIST"),
                    " ", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    System.IO.File.Delete(fileName);
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }

        private int GetVisibleColumn(int index)
        {
            // Counts exported columns before index, which gives the column's 0-based position
            // among exported columns. For states Visible, another state, Compel, index 2 gives 1
            // and index 3 gives 2.
            int visible = 0;
            for (int i = 0; i < index; i++)
            {
                EColumnState state = _columnStylesInfo[i].ColumnState;
                if (state == EColumnState.Visible || state == EColumnState.Compel)
                    visible++;
            }
            return visible;
        }

        private string GetDecmailRange(int num)
        {
            // Builds a number format with num decimal places: 0 gives "0", 1 gives "0.0" and 3
            // gives "0.000"; a negative num gives an empty string.
            string result = num == 0 ? "0" : "";
            for (int i = 0; i < num; i++)
            {
                if (string.IsNullOrEmpty(result))
                    result = "0.0";
                else
                    result += "0";
            }
            return result;
        }
        #endregion
    }
}
