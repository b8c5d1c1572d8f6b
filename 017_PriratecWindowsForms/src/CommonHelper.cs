/*
 * Gathers shared static helpers for the Windows Forms client. Most data helpers send SQL through
 * the remote "SYSINV_PARAM.rem" service: GetDataSet builds the parameter dictionary, and
 * GetString, GetInt, GetDecimal and GetDataRowByFirst each read the first cell or row of the first
 * table it returns. When CompHelper.Information.SYS_Unicode is on, the ReplaceNChar helpers swap
 * plain NAME or PRD_NAME fields for their NCHAR_ counterparts in text boxes, grids and report SQL.
 * LoadLocalInitData reads company, rights and property tables from the offline connection and
 * pushes them into CompHelper.Information before building the returned init data. The POS helpers
 * build a remoting URI from the LocalServerAddress setting and cache one proxy per interface in
 * static fields.
 */
namespace Priratec.Windows.Forms {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Management;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Security.AccessControl;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using Priratec.Common.CommonVar;
    using Priratec.Global;
    using Priratec.Interface;
    using Priratec.RemotingManagement.Data;
    using Priratec.Windows.Forms.ResourceMng;
    using Microsoft.Win32;
    using System.Web;

    /// <summary>
    /// 公共常用类
    /// </summary>
    public static partial class CommonHelper {
        /// <summary>
        /// Shared static table; nothing in this file reads or writes it, so any caller sees
        /// whatever another part of the class last stored.
        /// </summary>
        public static DataTable DtBilFldDft;
        public static DataTable InitCompDt;
        /// <summary>
        /// Returns the process's OEM code page number, which LanguageID maps to a language index.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern int GetOEMCP();

        /// <summary>
        /// 計算運費單的折扣單价
        /// </summary>
        /// <returns></returns>
        public static bool isCalc_ZDZK() {
            // Always true, so callers that branch on it always take the discounted-unit-price
            // path.
            return true;
        }

        /// <summary>
        /// 转义XML的进出参数
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static string ToXmlString(string xml) {
            // A null input comes back as null rather than throwing.
            if (xml == null) return null;
            // The ampersand must be replaced first, or the ampersands inside the entities added
            // later would be escaped again; for example "a<b&c" becomes "a&lt;b&amp;c".
            return xml
                .Replace("&", "&amp;")
                .Replace("<", "&lt;")
                .Replace(">", "&gt;")
                .Replace("\"", "&quot;")
                .Replace("'", "&apos;");
        }

        /// <summary>
        /// 啟動ERPAPI.exe
        /// </summary>
        public static void LaunchErpApi() {
            // Becomes true only once the executable is found and started, and it decides whether
            // the warning at the end is shown.
            bool isStartERPAPI = false;
            //獲取電子發票執行ERPAPI路徑(64位系統)
            RegistryKey local = Registry.LocalMachine;
            // Read-only handle under HKLM; this one and each subkey opened below are closed before
            // the method returns.
            RegistryKey software = local.OpenSubKey("SOFTWARE");
            // Opens Online from the native view first, so a 32-bit process or a machine without
            // the redirected node still gets a key.
            RegistryKey online = software.OpenSubKey("Online", false);

            //判斷作業系統位置
            if (IntPtr.Size == 8) {
                //64位
                RegistryKey software1 = software.OpenSubKey("Wow6432Node", false);
                // In a 64-bit process, the entry under Wow6432Node replaces the native one
                // whenever that node exists, even if Online is missing there and online ends up
                // null.
                if (software1 != null) {
                    // Closes the first Online handle before it is overwritten, so it is not
                    // leaked.
                    if (online != null) online.Close();
                    online = software1.OpenSubKey("Online", false);
                    software1.Close();
                }
            }
            // If neither view has Online, nothing is started and the warning below is shown.
            if (online != null) {
                //再取ERPAPI臨時文件夾
                RegistryKey erpapi = online.OpenSubKey("ERPAPI", false);
                if (erpapi != null) {
                    // Convert.ToString turns a missing SystemPath value (null) into an empty
                    // string, which the next check rejects.
                    string erpapiPath = Convert.ToString(erpapi.GetValue("SystemPath"));
                    erpapi.Close();
                    // The executable path is SystemPath plus "\Config\ONLINEAC.exe", so SystemPath
                    // is expected to have no trailing backslash.
                    if (!string.IsNullOrEmpty(erpapiPath)) {
                        //拼接啟動exe地址
                        erpapiPath = erpapiPath + @"\Config\ONLINEAC.exe";
                        // Starts the process without waiting for it; the using block only releases
                        // the Process handle while the launched program keeps running.
                        if (File.Exists(erpapiPath)) {
                            isStartERPAPI = true;
                            //啟動exe
                            using (Process.Start(new ProcessStartInfo() { FileName = erpapiPath })) { }
                        }
                    }
                }
                // Closed here because every branch above has finished reading from it.
                online.Close();
            }
            software.Close();
            // Covers a missing key, an empty path and a missing file alike, and shows one message
            // for all three.
            if (!isStartERPAPI) {
                CMessageBox.Show("未安装ERPAPI程序,请检查");
            }
        }

        /// <summary>
        /// 產品種類
        /// </summary>
        /// <returns></returns>
        public static DataTable GetPrdtKnd() {
            // dict holds the Traditional Chinese labels, dict2 the English labels and dict3 the
            // Simplified Chinese labels; all three map to the same codes 1-7 and A-C.
            Dictionary<string, string> dict = new Dictionary<string, string>();
            Dictionary<string, string> dict2 = new Dictionary<string, string>();
            Dictionary<string, string> dict3 = new Dictionary<string, string>();
            dict.Add("1.商品", "1");
            dict.Add("2.制成品", "2");
            dict.Add("3.半成品", "3");
            dict.Add("4.原料", "4");
            dict.Add("5.物料", "5");
            dict.Add("6.下腳品", "6");
            dict.Add("7.包裝物", "7");
            dict.Add("A.人工", "A");
            dict.Add("B.費用", "B");
            dict.Add("C.外包", "C");

            dict3.Add("1.商品", "1");
            dict3.Add("2.制成品", "2");
            dict3.Add("3.半成品", "3");
            dict3.Add("4.原料", "4");
            dict3.Add("5.物料", "5");
            dict3.Add("6.下脚品", "6");
            dict3.Add("7.包装物", "7");
            dict3.Add("A.人工", "A");
            dict3.Add("B.费用", "B");
            dict3.Add("C.外包", "C");

            dict2.Add("1.Goods", "1");
            dict2.Add("2.Finished Product", "2");
            dict2.Add("3.Semi-finished Prodcuts", "3");
            dict2.Add("4.Material", "4");
            dict2.Add("5.Mateiral", "5");
            dict2.Add("6.Mill Cull", "6");
            dict2.Add("7.Package", "7");
            dict2.Add("A.Labour Cost", "A");
            dict2.Add("B.Expenses", "B");
            dict2.Add("C.Contact-Out", "C");
            // col1 holds the display label and col2 the product-kind code, so a combo binds
            // DisplayMember to col1 and ValueMember to col2.
            DataTable dt = new DataTable();
            dt.Columns.Add("col1", typeof(string));
            dt.Columns.Add("col2", typeof(string));
            DataRow drow;
            // The culture must match "zh-TW" or "en-US" exactly; any other UI culture, such as
            // "zh-CN" or "en-GB", falls through to the Simplified Chinese list.
            if (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString() == "zh-TW") {
                foreach (KeyValuePair<string, string> kp in dict) {
                    drow = dt.NewRow();
                    drow["col1"] = kp.Key.ToString();
                    drow["col2"] = kp.Value.ToString();
                    dt.Rows.Add(drow);
                }
            } else if (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString() == "en-US") {
                foreach (KeyValuePair<string, string> kp in dict2) {
                    drow = dt.NewRow();
                    drow["col1"] = kp.Key.ToString();
                    drow["col2"] = kp.Value.ToString();
                    dt.Rows.Add(drow);
                }
            } else {
                foreach (KeyValuePair<string, string> kp in dict3) {
                    drow = dt.NewRow();
                    drow["col1"] = kp.Key.ToString();
                    drow["col2"] = kp.Value.ToString();
                    dt.Rows.Add(drow);
                }
            }
            return dt;
        }

        /// <summary>
        /// NVARCHAR单据内代号自动匹配
        /// </summary>
        /// <param name="textBox"></param>
        /// <param name="editDataSet"></param>
        public static void ReplaceNCharDataMember(CTextBox textBox, DataSet editDataSet) {
            // Does nothing unless the company runs in Unicode mode, so the text box keeps its
            // original binding.
            if (CompHelper.Information.SYS_Unicode) {
                string _nCharDataMember = "";
                // Only these three bindings have an NCHAR counterpart; any other DataMember leaves
                // _nCharDataMember empty and the method returns with no change.
                if (textBox.DataMember == "PRDT.NAME") _nCharDataMember = "PRDT.NCHAR_PRD_NAME";
                else if (textBox.DataMember == "CUST.NAME") _nCharDataMember = "CUST.NCHAR_CUS_NAME";
                else if (textBox.DataMember == "SALM.NAME") _nCharDataMember = "SALM.NCHAR_SAL_NAME";
                if (_nCharDataMember != "") {
                    textBox.DataMember = _nCharDataMember;
                    // The part before the dot is the table name; for "PRDT.NCHAR_PRD_NAME" this is
                    // table "PRDT" and column "NCHAR_PRD_NAME".
                    DataTable dt = editDataSet.Tables[_nCharDataMember.Split('.')[0]];
                    // Whenever the NCHAR column changes, its value is copied into NAME, so code
                    // that still reads NAME sees what the user typed. A handler is added on each
                    // call.
                    dt.ColumnChanged += (a, b) => {
                        if (b.Column.ColumnName == _nCharDataMember.Split('.')[1]) b.Row["NAME"] = b.Row[b.Column.ColumnName];
                    };

                    // Climbs the parent chain to the nearest CUserControl so the hook below can
                    // reach that form's key control. If no ancestor is a CUserControl, ctrl ends
                    // at the top-level control and the hook is skipped.
                    Control ctrl = textBox.GetContainerControl() as Control;
                    while (ctrl.Parent != null) {
                        ctrl = ctrl.Parent;
                        if (ctrl is CUserControl) break;
                    }
                    if (ctrl is CUserControl) {
                        // The cast to CDBKEY yields null for other key-control types, and then no
                        // grid hook is added.
                        CBaseKEY keyCtrl = (ctrl as CUserControl).KeyControl as CDBKEY;
                        if (keyCtrl != null) {
                            // Runs before each control is bound; only grids bound to the same
                            // table are changed.
                            keyCtrl.BingingManager.BeforeControlDataBind += (a, b) => {
                                if (b.CtrlType == typeof(CDataGrid)) {
                                    CDataGrid grid = b.Ctrl as CDataGrid;
                                    string dataMember = _nCharDataMember.Split('.')[0];
                                    string NcharData = _nCharDataMember.Split('.')[1];
                                    if (grid.DataMember == dataMember) {
                                        // IndexOf is a substring test, so if the NCHAR column
                                        // already appears anywhere in DisplayFields the grid is
                                        // left alone.
                                        if (grid.DisplayFields.IndexOf(NcharData) == -1) {
                                            // DisplayFields is a newline-separated list. The entry
                                            // that equals "NAME" exactly is replaced in place, so
                                            // the column keeps its position; for "PRD_NO\nNAME"
                                            // the result is "PRD_NO\nNCHAR_PRD_NAME".
                                            List<string> gridFields = new List<string>(grid.DisplayFields.Split('\n'));
                                            int idx = gridFields.FindIndex(s => s == "NAME");
                                            if (idx != -1) gridFields[idx] = NcharData;
                                            grid.DisplayFields = string.Join("\n", gridFields.ToArray());
                                            // Removes the column from the hidden list only where
                                            // it is preceded by a newline, so it shows now that it
                                            // is displayed.
                                            grid.HideFields = grid.HideFields.Replace("\n" + NcharData, "");
                                        }
                                    }
                                }
                            };
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 過濾因多加NCHAR_PRD_NAME影響datagrid列顯示
        /// </summary>
        /// <param name="dg"></param>
        public static void ReplaceNCharDataMember(CDataGrid dg) {
            //啟用雙語言的時候 過濾掉NCHAR_PRD_NAME
            if (CompHelper.Information.SYS_Unicode && dg.DisplayFields.IndexOf("NCHAR_PRD_NAME") >= 0)
                dg.DisplayFields = dg.DisplayFields.Replace("\nNCHAR_PRD_NAME", "");
        }

        /// <summary>
        /// datagrid的prd_name替換成nchar_prd_name
        /// </summary>
        /// <param name="dg"></param>
        public static void ReplaceNCharByGRID(CDataGrid dg) {
            // Outside Unicode mode the grid keeps its PRD_NAME column.
            if (CompHelper.Information.SYS_Unicode) {
                // The swap happens in place; "PRD_NO\nPRD_NAME\nQTY" becomes
                // "PRD_NO\nNCHAR_PRD_NAME\nQTY".
                List<string> gridFields = new List<string>(dg.DisplayFields.Split('\n'));
                int idx = gridFields.FindIndex(s => s == "PRD_NAME");
                if (idx != -1) gridFields[idx] = "NCHAR_PRD_NAME";
                dg.DisplayFields = string.Join("\n", gridFields.ToArray());
                // PRD_NAME is hidden only when a swap actually took place, so grids without that
                // field keep their hidden list.
                if (idx != -1) dg.HideFields = dg.HideFields = dg.HideFields + "\nPRD_NAME";
            }
        }

        /// <summary>
        /// 報表人名替換,一次只能替換一個
        /// </summary>
        /// <param name="sqlGroupByHead">sql語句</param>
        public static string ReplaceNCharByRPT(string sqlGroupByHead) {
            // Each pattern is treated as a case-insensitive regular expression, and every match in
            // the string is rewritten, not just the first one.
            if (CompHelper.Information.SYS_Unicode) {//驗證是不是多语言
                // For example "SELECT TOP 1 name from prdt WHERE …" becomes "SELECT  TOP 1
                // NCHAR_PRD_NAME AS NAME FROM PRDT_Z  WHERE …". The NAME alias keeps the result
                // column name the same for the caller.
                sqlGroupByHead = Regex.Replace(sqlGroupByHead, "TOP 1 NAME FROM PRDT", " TOP 1 NCHAR_PRD_NAME AS NAME FROM PRDT_Z ", RegexOptions.IgnoreCase);
                sqlGroupByHead = Regex.Replace(sqlGroupByHead, "TOP 1 NAME FROM CUST", " TOP 1 NCHAR_CUS_NAME AS NAME FROM CUST_Z ", RegexOptions.IgnoreCase);
                sqlGroupByHead = Regex.Replace(sqlGroupByHead, "TOP 1 NAME FROM SALM", " TOP 1 NCHAR_SAL_NAME AS NAME FROM SALM_Z ", RegexOptions.IgnoreCase);
                // The user table keeps its source table and falls back to NAME when NAME_UN is
                // null.
                sqlGroupByHead = Regex.Replace(sqlGroupByHead, "TOP 1 NAME FROM DB_PSWD", " TOP 1 ISNULL(NAME_UN,NAME) AS NAME FROM DB_PSWD", RegexOptions.IgnoreCase);
            }
            // When Unicode mode is off, the SQL is returned unchanged.
            return sqlGroupByHead;
        }

        /// <summary>
        /// 获取 目录+文件名+文件日期+文件大小字符串
        /// </summary>
        /// <param name="_this">想要得到的对象</param>
        /// <returns>需要的字符串</returns>
        public static string GetAssemblyInfo(object _this) {
            // Describes the assembly that holds the runtime type of _this, not the caller's
            // assembly. The result has five lines separated by CRLF.
            string assemblyPath = _this.GetType().Assembly.Location;
            // In the file-date format "yyyy-M-dd", the month has no leading zero while the day
            // always has two digits.
            return "FullName : " + _this.GetType().FullName + "\r\n" +
                 "Directory : " + Path.GetDirectoryName(assemblyPath) + "\r\n" +
                 "FileName : " + Path.GetFileName(assemblyPath) + "\r\n" +
                 "Version   : " + _this.GetType().Assembly.GetName().Version.ToString() + "\r\n" +
                 "FileDate  : " + File.GetLastWriteTime(_this.GetType().Assembly.Location).ToString("yyyy-M-dd,HH:mm:ss");
        }

        //WinForm.vb 中用到的公共方法
        /// <summary>
        /// 轉network文字
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string UrlEncode(string value) {
            // Encodes for a URL query string, so spaces become "+" and non-ASCII characters become
            // UTF-8 percent escapes.
            return HttpUtility.UrlEncode(value);
        }

        /// <summary>
        /// 取當天日期
        /// </summary>
        /// <returns></returns>
        public static string GetTimeNow() {
            // Uses the local clock. The date is always in the fixed "yyyy-MM-dd" pattern, whatever
            // the culture's date pattern is.
            return DateTime.Now.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// 取當月第一天
        /// </summary>
        /// <returns></returns>
        public static string GetTimeMonStart() {
            DateTime now = DateTime.Now;
            // Day 1 of the current local month.
            DateTime monStart = new DateTime(now.Year, now.Month, 1);
            return monStart.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// 取當月最後一天
        /// </summary>
        /// <returns></returns>
        public static string GetTimeMonEnd() {
            DateTime now = DateTime.Now;
            DateTime monStart = new DateTime(now.Year, now.Month, 1);
            // Going one month past day 1 and back one day gives the last day of the month, so leap
            // years and 30-day months need no special case.
            DateTime monEnd = monStart.AddMonths(1).AddDays(-1);
            return monEnd.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// 是否安装WPS(32位OS)
        /// </summary>
        /// <returns></returns>
        public static bool HasWpsInstall() {
            // Looks under the current user's hive for a specific office-suite key.
            RegistryKey software = Registry.CurrentUser.OpenSubKey("Software\\Kingsoft\\Office\\6.0\\common");
            // IntPtr.Size tests the bitness of this process, not of the OS, so a 64-bit process
            // always gets false even when the key exists.
            return IntPtr.Size != 8 && software != null;
        }

        /// <summary>
        /// 根据SQL方法请求获取DataSet
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static PriratecDataSet GetDataSet(string sql) {
            // Uses the default connection; pass true to the overload to target the SunSystem
            // connection.
            return GetDataSet(sql, false);
        }

        public static PriratecDataSet GetDataSet(string sql, bool isSunSystem) {
            // An empty SQL string returns null without a remote call, and a null string throws
            // NullReferenceException on Length.
            if (sql.Length == 0) return null;
            Dictionary<string, object> param = new Dictionary<string, object>();
            // The remote service takes the statement under the SQLSTRING key. CONNECTION is added
            // only for SunSystem, so leaving it out selects the default database.
            param.Add("SQLSTRING", sql);
            if (isSunSystem) param.Add("CONNECTION", "SunSystem");
            return CDataSetDataManager.GetDataSet("SYSINV_PARAM.rem", param);
        }

        /// <summary>
        /// 根据SQL方法请求获取String
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static string GetString(string sql) {
            return GetString(sql, false);
        }

        /// <summary>
        /// 根据SQL方法请求获取String
        /// </summary>
        /// <param name="sql">sql</param>
        /// <param name="isSunSystem">是否Sunsystem或Priratec</param>
        /// <returns></returns>
        public static string GetString(string sql, bool isSunSystem) {
            // Both a null dataset (empty SQL) and an empty first table give string.Empty, so
            // callers cannot tell "no row" apart from an empty value.
            PriratecDataSet ds = GetDataSet(sql, isSunSystem);
            if (ds == null) return string.Empty;
            // Only the first table is read; extra result sets from a batch are ignored.
            if (ds.Tables[0].Rows.Count == 0) return string.Empty;
            return ds.Tables[0].Rows[0][0].ToString();
        }

        /// <summary>
        /// 网络发票二开检测
        /// </summary>
        /// <param name="action">检测类型</param>
        /// <returns></returns>
        public static bool GetRights(bool isAdmin, int action, bool isTK, bool isZH, bool isYLDZ) {
            // Administrators pass every check without looking at the action or the flags.
            if (isAdmin) return true;
            // Zero and negative actions are denied. Actions above 3 hit no case and are also
            // denied.
            if (action < 1) return false;
            switch (action) {
                case 1:
                    // Only action 1 shows a message when denied; actions 2 and 3 return false
                    // silently.
                    if (isTK) return true;
                    else CMessageBox.Show("无增值税发票填开权限！", "提示"); break;
                case 2:
                    if (isZH) return true; break;
                case 3:
                    if (isYLDZ) return true; break;
            }
            return false;
        }

        /// <summary>
        /// Asks the remote service for a single boolean under the key isAllowInvnoYL and returns it
        /// unchanged.
        /// </summary>
        public static bool GetAllowYL() {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            bool result = false;
            dict.Add("isAllowInvnoYL", "isAllowInvnoYL");
            result = CBooleanDataManager.GetBoolean("SYSINV_PARAM.rem", dict);
            bool allowYL = false;
            if (result) allowYL = true;
            return allowYL;
        }
        /// <summary>
        /// 根据SQL方法请求获取Int
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static int GetInt(string sql) {
            // Delegates to the default connection, like GetString.
            return GetInt(sql, false);
        }

        /// <summary>
        /// 根据SQL方法请求获取Int
        /// </summary>
        /// <param name="sql">sql</param>
        /// <param name="isSunSystem">是否Sunsystem或Priratec</param>
        /// <returns></returns>
        public static int GetInt(string sql, bool isSunSystem) {
            // A null dataset or no rows gives 0, the same as a stored zero; otherwise the first
            // cell goes through Convert2Int as a string.
            PriratecDataSet ds = GetDataSet(sql, isSunSystem);
            if (ds == null) return 0;
            if (ds.Tables[0].Rows.Count == 0) return 0;
            return Convert2Int(ds.Tables[0].Rows[0][0].ToString());
        }

        /// <summary>
        /// 根据SQL方法请求获取Decimal
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static decimal GetDecimal(string sql) {
            return GetDecimal(sql, false);
        }

        /// <summary>
        /// 根据SQL方法请求获取Decimal
        /// </summary>
        /// <param name="sql">sql</param>
        /// <param name="isSunSystem">是否Sunsystem或Priratec</param>
        /// <returns></returns>
        public static decimal GetDecimal(string sql, bool isSunSystem) {
            // A null dataset or no rows gives 0m; otherwise the first cell's text goes through
            // Convert2Decimal.
            PriratecDataSet ds = GetDataSet(sql, isSunSystem);
            if (ds == null) return 0;
            if (ds.Tables[0].Rows.Count == 0) return 0;
            return Convert2Decimal(ds.Tables[0].Rows[0][0].ToString());
        }

        /// <summary>
        /// 取数据表的第一行
        /// </summary>
        /// <param name="sql">sql</param>
        /// <returns>第一行</returns>
        public static System.Data.DataRow GetDataRowByFirst(string sql) {
            return GetDataRowByFirst(sql, false);
        }

        /// <summary>
        /// Returns the live row of the fetched table, so edits to it do not reach the database
        /// unless the caller saves them.
        /// </summary>
        public static System.Data.DataRow GetDataRowByFirst(string sql, bool isSunSystem) {
            PriratecDataSet ds = GetDataSet(sql, isSunSystem);
            if (ds == null) return null;
            if (ds.Tables[0].Rows.Count == 0) return null;
            return ds.Tables[0].Rows[0];
        }

        //列表的Grid,单据的Grid中 Column均是DataGrid控件
        //内容框编辑值选择的Grid,Column是DataGridText控件

        /// <summary>
        /// 类似 Priratec.Windows.Forms.DataFormat.GetComboDataTable2()和BindDataGridCombo()
        /// Grid中牵涉到数据库的产品名称及类型显示中文(类型的格式is:"转中文列名称"^"转代码列名称";"显示中文列名称")
        /// </summary>
        /// <param name="cDataGrid1">grid</param>
        /// <param name="gridColumn">列名称</param>
        /// <param name="datasource">数据源</param>
        /// <param name="value">值列</param>
        /// <param name="text">显示列</param>
        /// <param name="selectedValue">选中值</param>
        public static void BindDataGridCombo(CDataGrid cDataGrid1, string gridColumn, DataTable datasource, string value, string text, string selectedValue) {
            // Returns quietly when the named column is missing or is not a combo column.
            CGridComboColumn gridColumnComb = cDataGrid1.DBGridTableStyle.GridColumnStyles[gridColumn] as CGridComboColumn;
            if (gridColumnComb == null) {
                return;
            }
            // The drop-down style is set before the null-datasource check, so the column becomes
            // list-only even when no data is given.
            gridColumnComb.Editor.DropDownStyle = ComboBoxStyle.DropDownList;
            if (datasource == null) return;
            // Binds only the first time; later calls with another table keep the original source
            // and member names and only change the selection and width.
            if (gridColumnComb.Editor.DataSource == null) {
                gridColumnComb.Editor.DataSource = datasource.DefaultView;
                gridColumnComb.Editor.ValueMember = value;
                gridColumnComb.Editor.DisplayMember = text;
                gridColumnComb.Editor.Refresh();
            }
            // Trim on a null selectedValue throws, so callers pass an empty string when nothing
            // should be selected.
            if (selectedValue.Trim().Length > 0) {
                gridColumnComb.Editor.SelectedValue = selectedValue;
            }
            // Every call resets the column to the standard normal width.
            gridColumnComb.Width = CompHelper.Information.ColumnWidthInfo.COMMON.Normal;
        }

        /// <summary>
        /// 各产品DRPt的获取本单号
        /// </summary>
        /// <returns></returns>
        public static string GetInvNO() {
            string str = string.Empty;
            // 17 digits down to milliseconds, followed below by a three-digit random suffix, for a
            // 20-character number.
            str = System.DateTime.Now.ToString("yyyyMMddHHmmssfff");
            // Waits at least a millisecond after reading the clock, so the next call on the same
            // thread usually gets a later timestamp.
            System.Threading.Thread.Sleep(1);
            Random rnd = new Random();
            // Next's upper bound is exclusive, so the suffix is between 100 and 998.
            int myRandom = rnd.Next(100, 999);
            str = str + myRandom.ToString();
            return str;
        }

        /// <summary>
        /// 存储备份单类型对应原单列类型
        /// </summary>
        public static Dictionary<int, int> PcToPbPd {
            get {
                // Built lazily on first use and rebuilt if found empty. Keys are backup document
                // types; values are the matching original document types.
                if (m_pcToPbPd == null || m_pcToPbPd.Count == 0) {
                    m_pcToPbPd = new Dictionary<int, int>();
                    m_pcToPbPd.Add(1, 11);//采购订单
                    m_pcToPbPd.Add(2, 13);//调拨订单
                    m_pcToPbPd.Add(3, 11);//委外订单
                    m_pcToPbPd.Add(4, 11);//委外发料
                    m_pcToPbPd.Add(5, 12);//入库单
                    m_pcToPbPd.Add(6, 14);//退货单
                    m_pcToPbPd.Add(20, 12);//採購入库
                    m_pcToPbPd.Add(21, 14);//採供退貨
                    m_pcToPbPd.Add(22, 24);//一般進貨
                    m_pcToPbPd.Add(23, 25);//退貨
                }
                return m_pcToPbPd;
            }
        }
        private static Dictionary<int, int> m_pcToPbPd;

        /// <summary>
        /// 存储预订单类型对应原预下单类型
        /// </summary>
        public static Dictionary<int, string> SaToSbSd {
            // Same lazy build as PcToPbPd. Values are two-character type codes kept as strings, so
            // leading zeros survive.
            get {
                if (m_saToSbSd == null || m_saToSbSd.Count == 0) {
                    m_saToSbSd = new Dictionary<int, string>();
                    m_saToSbSd.Add(31, "07");//銷貨需求單
                    m_saToSbSd.Add(32, "08");//銷售單
                    m_saToSbSd.Add(35, "07");//採購需求單
                    m_saToSbSd.Add(36, "08");//採購單
                    m_saToSbSd.Add(37, "07");//委外訂製單
                    m_saToSbSd.Add(39, "07");//订制需求单
                }
                return m_saToSbSd;
            }
        }
        private static Dictionary<int, string> m_saToSbSd;

        /// <summary>
        /// Code page 936 gives 0 and 950 gives 1; any other OEM code page falls back to 2.
        /// </summary>
        public static int LanguageID() {
            int languageID = 2;
            int cidID = GetOEMCP();
            if (cidID == 936) languageID = 0;
            else if (cidID == 950) languageID = 1;
            return languageID;
        }

        /// <summary>
        /// Shows a waiting form for the whole load and closes it when the using block ends, even on
        /// an exception.
        /// </summary>
        public static CInitDataInfo LoadLocalInitData(string pgm) {
            using (CWaitingForm waitingForm = new CWaitingForm()) {
                waitingForm.SetTips(CResourceManager.GetValue("CBASEKEY.CONNECTALERT"));
                waitingForm.Show();
                // Lets the waiting form paint before the blocking database call below.
                Application.DoEvents();
                CInitDataInfo localInitdata = new CInitDataInfo();
                localInitdata.PGM = pgm;
                DataSet initDataSource = new DataSet();
                PriratecDataSet propertyDataSource = null;
                string password = "", depro_nos = "";
                // Single quotes are doubled before being put into the SQL literals; for example
                // A'B becomes A''B.
                string userId = (LoginUserHelper.USERID ?? "").Replace("'", "''");
                string pgmValue = (pgm ?? "").Replace("'", "''");

                // Six statements in one batch. The table order here must match the name array and
                // the renaming by position below.
                string txtSql = "SELECT * FROM COMP;" +
                    "SELECT * FROM DRP_PROP;" +
                    "SELECT * FROM RIGHTS WHERE USR='" + userId + "' AND PGM='" + pgmValue + "';" +
                    "SELECT * FROM PSWD_PROP WHERE USR='" + userId + "' AND PGM='" + pgmValue + "';"
                    + "SELECT * FROM FX_SPC_PSWD WHERE USR='" + userId + "';"
                    + "SELECT * FROM SPC_PSWD WHERE USR='" + userId + "';";
                SqlHelper.FillDataset(ConnectionHelper.OffLineConnString, CommandType.Text, txtSql, initDataSource, new string[] { "COMP", "DRP_PROP", "RIGHTS", "PSWD_PROP", "FX_SPC_PSWD", "SPC_PSWD" });

                // Renames by index so later lookups by name work no matter how FillDataset named
                // the result sets.
                initDataSource.Tables[0].TableName = "COMP";
                initDataSource.Tables[1].TableName = "DRP_PROP";
                initDataSource.Tables[2].TableName = "RIGHTS";
                initDataSource.Tables[3].TableName = "PSWD_PROP";
                initDataSource.Tables[4].TableName = "FX_SPC_PSWD";
                initDataSource.Tables[5].TableName = "SPC_PSWD";

                // The first COMP row and the whole dataset feed the shared company information
                // before anything else reads it.
                if (initDataSource != null && initDataSource.Tables.Contains("COMP") && initDataSource.Tables["COMP"].Rows.Count > 0)
                    CompHelper.Information.Import(initDataSource.Tables["COMP"].Rows[0], initDataSource);
                // Only the first RIGHTS row counts. With no row, password stays empty and
                // FormRights is not set below.
                if (initDataSource != null && initDataSource.Tables.Contains("RIGHTS") && initDataSource.Tables["RIGHTS"].Rows.Count > 0) {
                    password = initDataSource.Tables["RIGHTS"].Rows[0]["PSWD"].ToString();
                    depro_nos = initDataSource.Tables["RIGHTS"].Rows[0]["DEPRO_NOS"].ToString();
                }
                if (initDataSource != null && initDataSource.Tables.Contains("PSWD_PROP")) {
                    // A copy is used, so the returned property set does not share the table with
                    // initDataSource; case sensitivity is carried over so lookups behave the same.
                    propertyDataSource = new PriratecDataSet();
                    propertyDataSource.CaseSensitive = initDataSource.CaseSensitive;
                    propertyDataSource.Tables.Add(initDataSource.Tables["PSWD_PROP"].Copy());
                }
                if (initDataSource != null) {
                    CollationHelper.DBCollation = ECollation.CompareDBCulture;

                    SystemInfo systemInfo = CompHelper.Information.SystemInfo;
                    // Falls back to "yyyy-MM-dd" and "HH:mm:ss" when the dataset has no pattern
                    // properties. SystemInfo is read, changed and then assigned back so the change
                    // is stored.
                    systemInfo.DATEPATTERN = initDataSource.ExtendedProperties.ContainsKey("DatePattern") ? initDataSource.ExtendedProperties["DatePattern"].ToString() : "yyyy-MM-dd";
                    systemInfo.TIMEPATTERN = initDataSource.ExtendedProperties.ContainsKey("TimePattern") ? initDataSource.ExtendedProperties["TimePattern"].ToString() : "HH:mm:ss";
                    CompHelper.Information.SystemInfo = systemInfo;
                }
                localInitdata.InitDataSource = initDataSource;
                localInitdata.PropertyDataSource = propertyDataSource;
                // Advanced rights are worked out only when the user has a password row for this
                // program.
                if (!string.IsNullOrEmpty(password))
                    localInitdata.FormRights = Rights.GetAdvanceRights(password, depro_nos);
                return localInitdata;
            }
        }

        public static void FormateTextForPRD_NAME(CUserControl userControl, FormatTextArgs e) {
            // Without a user control there is no data assistant to fall back on, so the display is
            // left untouched.
            if (userControl == null) return;
            // In Unicode mode, a non-empty NCHAR_PRD_NAME in the current row is shown directly.
            if (CompHelper.Information.SYS_Unicode && e.Current.Row.Table.Columns.Contains("NCHAR_PRD_NAME") && !string.IsNullOrEmpty(e.Current["NCHAR_PRD_NAME"].ToString()))
                e.DisplayMember = e.Current["NCHAR_PRD_NAME"];
            else if (!CompHelper.Information.SYS_Unicode && e.Current.Row.Table.Columns.Contains("PRD_NAME") && !string.IsNullOrEmpty(e.Current["PRD_NAME"].ToString()) && !string.IsNullOrEmpty(e.ValueMember.ToString()))
                e.DisplayMember = e.Current["PRD_NAME"];
            else
                userControl.DataAssistant.LocalDataAssistant("PRDT").FormatText(new object[] { e.ValueMember }, CompHelper.Information.SYS_Unicode ? "NCHAR_PRD_NAME" : "NAME", e);
        }

        //POS用GetDataSet
        public static string GetPosRemotingUri(string host) {
            return host + ":8083/possvc/Function.rem";
        }
        public static IStringData GetPosStringProxy() {
            // The setting may come with or without a scheme and with a trailing slash or
            // backslash; the lines below normalize it.
            string uri = ConfigHelper.AppSettings["LocalServerAddress"];
            if (!uri.StartsWith("http:", StringComparison.OrdinalIgnoreCase) && !uri.StartsWith("https:", StringComparison.OrdinalIgnoreCase)) uri = "HTTP://" + uri;
            // Only one trailing separator is removed per check.
            if (uri.EndsWith("/")) uri = uri.Substring(0, uri.Length - 1);
            if (uri.EndsWith(@"\")) uri = uri.Substring(0, uri.Length - 1);
            uri = GetPosRemotingUri(uri);
            // The proxy is created on the first call and reused afterwards. The URI is still
            // computed each time but is used only while the cache is empty.
            if (_stringProxy == null) {
                _stringProxy = (IStringData)Activator.GetObject(typeof(IStringData), uri);
            }
            return _stringProxy;
        }
        public static IDataSetData GetPosDataSetProxy() {
            // Same normalization as the string proxy, but cached in its own field.
            string uri = ConfigHelper.AppSettings["LocalServerAddress"];
            if (!uri.StartsWith("http:", StringComparison.OrdinalIgnoreCase) && !uri.StartsWith("https:", StringComparison.OrdinalIgnoreCase)) uri = "HTTP://" + uri;
            if (uri.EndsWith("/")) uri = uri.Substring(0, uri.Length - 1);
            if (uri.EndsWith(@"\")) uri = uri.Substring(0, uri.Length - 1);
            uri = GetPosRemotingUri(uri);
            if (_dataSetProxy == null) {
                _dataSetProxy = (IDataSetData)Activator.GetObject(typeof(IDataSetData), uri);
            }
            return _dataSetProxy;
        }

        //POS重新上传数据
        public static void ReUploadPOSData(string pgm) {
            // UPLOAD_BIL_DATA set to "T" tells the POS service to upload again the bills of the
            // given program; the empty string arguments and the returned value are not used.
            Dictionary<string, object> param = new Dictionary<string, object>();
            param["UPLOAD_BIL_DATA"] = "T";
            param["PGM"] = pgm;
            GetPosStringProxy().GetString("", "", param);
        }

        /// <summary>
        /// Fills the payment-term and due-date columns of the header row _drMf, either from
        /// sourceDR or from the customer record, and then recalculates the dates.
        /// </summary>
        public static void ChangePaydd(string cusno, DataRow sourceDR, DataRow _drMf, string payType, DateTime clacDD) {
            // Without a customer number no column is touched.
            if (string.IsNullOrEmpty(cusno)) {
                return;
            }

            // Copies only the payment columns that the source table actually has; _drMf must have
            // every one of them or the assignment throws.
            if (sourceDR != null) {
                //PAY_MTH
                if (sourceDR.Table.Columns.Contains("PAY_MTH")) {
                    _drMf["PAY_MTH"] = sourceDR["PAY_MTH"];
                }
                //PAY_DAYS
                if (sourceDR.Table.Columns.Contains("PAY_DAYS")) {
                    _drMf["PAY_DAYS"] = sourceDR["PAY_DAYS"];
                }
                //INT_DAYS
                if (sourceDR.Table.Columns.Contains("INT_DAYS")) {
                    _drMf["INT_DAYS"] = sourceDR["INT_DAYS"];
                }
                //CHK_DAYS
                if (sourceDR.Table.Columns.Contains("CHK_DAYS")) {
                    _drMf["CHK_DAYS"] = sourceDR["CHK_DAYS"];
                }
                //PAY_DD
                if (sourceDR.Table.Columns.Contains("PAY_DD")) {
                    _drMf["PAY_DD"] = sourceDR["PAY_DD"];
                }
                //CHK_DD
                if (sourceDR.Table.Columns.Contains("CHK_DD")) {
                    _drMf["CHK_DD"] = sourceDR["CHK_DD"];
                }
                //PAY_REM
                if (sourceDR.Table.Columns.Contains("PAY_REM")) {
                    _drMf["PAY_REM"] = sourceDR["PAY_REM"];
                }
                //CLS_REM
                if (sourceDR.Table.Columns.Contains("CLS_REM")) {
                    _drMf["CLS_REM"] = sourceDR["CLS_REM"];
                }
            }

            // Type "0" means copy only: no customer lookup and no date recalculation.
            if (payType == "0") {
                return;
            }
            // The customer is looked up in local CUST data for every non-"0" type, but its fields
            // are read only when payType is not "1".
            DataRow drCust = new DataAssistant().LocalDataAssistant("CUST").Find(cusno);
            // Type "1" keeps the header's own terms, which may just have been copied from
            // sourceDR; any other value takes the customer's closing method, days, month-end,
            // check day and remark.
            string cls_mth = payType == "1" ? _drMf["PAY_MTH"].ToString() : drCust["CLS_MTH"].ToString();
            string cls_dd = payType == "1" ? _drMf["PAY_DAYS"].ToString() : drCust["CLS_DD"].ToString();
            string mm_end = payType == "1" ? _drMf["INT_DAYS"].ToString() : drCust["MM_END"].ToString();
            string chk_dd = payType == "1" ? _drMf["CHK_DAYS"].ToString() : drCust["CHK_DD"].ToString();
            string cls1 = payType == "1" ? _drMf["CLS_REM"].ToString() : drCust["CLS1"].ToString();

            // Empty numeric fields become "0", so the conversions below get a number; for example
            // an empty CLS_DD stores PAY_DAYS as "0".
            if (cls_dd == null || string.IsNullOrEmpty(cls_dd)) { cls_dd = "0"; }
            if (mm_end == null || string.IsNullOrEmpty(mm_end)) { mm_end = "0"; }
            if (mm_end == null || string.IsNullOrEmpty(mm_end)) { mm_end = "0"; }
            if (chk_dd == null || string.IsNullOrEmpty(chk_dd)) { chk_dd = "0"; }

            _drMf["PAY_MTH"] = cls_mth;
            _drMf["PAY_DAYS"] = cls_dd;
            _drMf["INT_DAYS"] = mm_end;
            _drMf["CHK_DAYS"] = chk_dd;
            // The remark is written back only for closing method "6" and only if it is at most 80
            // characters.
            if (string.Compare("6", cls_mth) == 0 && cls1.Length <= 80) {
                _drMf["CLS_REM"] = cls1;
            }
            DateTime paydd, chkdd;
            string payrem = "";
            // Pay and interest days go through Convert2Int, but the check day goes through
            // Convert.ToInt16, which throws FormatException on non-numeric text.
            int payday = Convert2Int(cls_dd);
            int intday = Convert2Int(mm_end);
            // Works out the pay date, the check date and the payment remark from the method, the
            // day counts, the remark and the base date clacDD.
            CommonHelper.GetPayAndChkDD(cls_mth, payday, intday, Convert.ToInt16(chk_dd), cls1, clacDD, out paydd, out chkdd, out payrem);
            // Dates are stored as short-date strings in the current culture's format.
            _drMf["PAY_DD"] = paydd.ToShortDateString();
            _drMf["CHK_DD"] = chkdd.ToShortDateString();
            _drMf["PAY_REM"] = payrem;
        }

        /// <summary>
        /// 將所有的空值改為是否有效模式
        /// </summary>
        /// <param name="c"></param>
        /// <param name="ivalue"></param>
        public static void FormatNullText(Control.ControlCollection c, bool ivalue) {
            // Walks the control tree depth-first, setting FormatNullText on every CTextBox,
            // including those inside nested containers.
            if (c.Count > 0) {
                foreach (Control cInC in c) {
                    if (cInC is CTextBox) {
                        ((CTextBox)cInC).FormatNullText = ivalue;
                    }
                    if (cInC != null) {
                        // Recurses into each child's own Controls; a leaf control has an empty
                        // collection, so the recursion stops there.
                        FormatNullText(cInC.Controls, ivalue);
                    } else break;
                }
            }
        }
    }
}
