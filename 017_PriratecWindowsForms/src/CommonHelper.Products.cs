/*
 * Product lookups, grid and text-box event wiring, unit and price conversion, and small service
 * calls, all kept as static members of the partial CommonHelper class. The barcode lookup reads
 * the local PRDT table and the PRDT_BARCODE table, which comes either from a remote SQL query or
 * from local data. When a barcode matches more than one product it lets the user pick one in a
 * dialog, then copies PRD_MARK and BAT_NO onto a one-row copy of the product row. The Set* wiring
 * methods store the header date picker in a Tag and attach Enter handlers that read it back and
 * rebuild the lookup's row filter each time the field is entered. They remove each handler before
 * adding it, so repeated setup leaves one subscription. The remaining members convert prices and
 * quantities using PK2_QTY and PK3_QTY, format exchange rates, sum columns, and forward requests
 * to remoting services using the logged-in user's context.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Priratec.RemotingManagement.Data;
using Priratec.Global;
using Priratec.Windows.Forms;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 實現業務相關的一些方法類
    /// </summary>
    public static partial class CommonHelper
    {
        #region 獲得條碼代指的商品信息
        /// <summary>
        /// 獲得條碼代指的商品信息
        /// </summary>
        /// <param name="bar_Code">商品條碼</param>
        /// <param name="showBarForm">是否顯示條碼窗口,是：查詢內部條碼，否：查詢外部條碼</param>
        /// <returns>商品信息，若是沒有則返回null</returns>
        public static DataRow GetPrdtByBar_Code2(string bar_Code, bool showBarForm,string doc_no)
        {
            // dr stays null when bar_Code is null or empty, and PrdtName2Unicode ignores a null
            // row, so such input returns null.
            DataRow dr = null;
            if (!string.IsNullOrEmpty(bar_Code))
            {
                //優先從商品條碼附檔中進行查詢
                DataRow[] drsPrdt = null;
                // A null drsBarcode means PRDT_BARCODE has not been queried yet; the null check
                // further down uses this to avoid querying it twice.
                DataRow[] drsBarcode = null;
                // With showBarForm set, both PRDT and PRDT_BARCODE are searched first, so the
                // distinct matches across both sources can be counted before deciding whether to
                // show the picker.
                if (showBarForm)
                {
                    //從商品貨品中查詢是否有內碼
                    drsPrdt = new DataAssistant().LocalDataAssistant("PRDT").Select("BAR_CODE = '" + bar_Code.Replace("'", "''") + "'");

                    #region 離線服務未啟用并且商品條碼附檔禁用離線查詢則連線查詢
                    // PRDT_BARCODE is queried on the server only when no offline connection string
                    // is set and the company flag OL_PRDT_BARCODE is not "T"; otherwise the local
                    // copy is filtered.
                    if (string.IsNullOrEmpty(ConnectionHelper.OffLineConnString)
                        && CompHelper.Information.SPC_Comp["OL_PRDT_BARCODE"].ToString() != "T")
                    {
                        // Single quotes in the barcode are doubled so a value such as O'K stays
                        // inside the SQL string literal.
                        string strSQL = "SELECT * FROM PRDT_BARCODE WHERE BAR_CODE='" + bar_Code.Replace("'", "''") + "'";

                        // Query_Service.rem receives the raw SQL under the key SQLSTRING; the
                        // matches are read from the first table of the returned DataSet.
                        DataSet ds_PrdtBarCode = (DataSet)CDataSetDataManager.GetDataSet("Query_Service.rem", new Dictionary<string, object> { { "SQLSTRING", strSQL } });
                        // Select() with no filter returns every row, since the SQL already
                        // restricted them to this barcode.
                        drsBarcode = ds_PrdtBarCode.Tables[0].Select();
                    }
                    else
                    {
                        drsBarcode = new DataAssistant().LocalDataAssistant("PRDT_BARCODE").Select("BAR_CODE = '" + bar_Code.Replace("'", "''") + "'");
                    }
                    #endregion

                    // items holds distinct "PRD_NO^PRD_MARK" keys, with an empty mark for PRDT
                    // rows. Example: PRDT has P1 and PRDT_BARCODE has P1 with no mark and P1 with
                    // mark A, giving "P1^" and "P1^A" and a count of 2. A DBNull mark formats as
                    // empty, so it merges with the PRDT key.
                    List<string> items = new List<string>();
                    foreach (DataRow dritem in drsPrdt)
                    {
                        //唯一重復
                        if (!items.Contains(string.Format("{0}^{1}", dritem["PRD_NO"], "")))
                        {
                            items.Add(string.Format("{0}^{1}", dritem["PRD_NO"], ""));
                        }
                    }
                    // Rows from PRDT_BARCODE add their mark, so the same product under two marks
                    // counts as two choices.
                    foreach (DataRow dritem in drsBarcode)
                    {
                        if (!items.Contains(string.Format("{0}^{1}", dritem["PRD_NO"], dritem["PRD_MARK"])))
                        {
                            items.Add(string.Format("{0}^{1}", dritem["PRD_NO"], dritem["PRD_MARK"]));
                        }
                    }
                    // The dialog appears only for two or more distinct keys; with zero or one,
                    // control falls through to the ordinary lookup below.
                    if (items.Count > 1) //對應多個商品
                    {
                        // The dialog gets the barcode and the document number, and the using block
                        // disposes it once it closes.
                        using (CMBarcodePrdt f = new CMBarcodePrdt(bar_Code, doc_no))
                        {
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                // If the dialog returns OK with a null DrPrdt, dr stays null and
                                // the ordinary lookup below still runs.
                                dr = f.DrPrdt;
                            }
                            else
                            {
                                // On cancel the method returns a row from a one-column "cancel"
                                // table holding the text "cancel". This lets a caller tell a
                                // cancelled choice apart from a barcode that matched nothing,
                                // which returns null.
                                DataTable dtcancel = new DataTable();
                                dtcancel.Columns.Add("cancel");
                                dr = dtcancel.Rows.Add("cancel");
                            }
                        }
                    }
                    // Returning here skips PrdtName2Unicode, so dialog and cancel rows come back
                    // without the Unicode name swap.
                    if (dr != null) return dr;
                }
                // drsBarcode is still null only when showBarForm was false; the query below uses
                // the same online/offline rule as above.
                if (drsBarcode == null)
                {
                    #region 離線服務未啟用并且商品條碼附檔禁用離線查詢則連線查詢
                    if (string.IsNullOrEmpty(ConnectionHelper.OffLineConnString)
                        && CompHelper.Information.SPC_Comp["OL_PRDT_BARCODE"].ToString() != "T")
                    {
                        string strSQL = "SELECT * FROM PRDT_BARCODE WHERE BAR_CODE='" + bar_Code.Replace("'", "''") + "'";

                        DataSet ds_PrdtBarCode = (DataSet)CDataSetDataManager.GetDataSet("Query_Service.rem", new Dictionary<string, object> { { "SQLSTRING", strSQL } });
                        drsBarcode = ds_PrdtBarCode.Tables[0].Select();
                    }
                    else
                    {
                        drsBarcode = new DataAssistant().LocalDataAssistant("PRDT_BARCODE").Select("BAR_CODE = '" + bar_Code.Replace("'", "''") + "'");
                    }
                    #endregion
                }

                // Only the first PRDT_BARCODE match is used; its PRD_NO is looked up in local PRDT
                // by key.
                if (drsBarcode.Length > 0)
                {
                    string strPrd_No = drsBarcode[0]["PRD_NO"].ToString();
                    string strPrd_Mark = drsBarcode[0]["PRD_MARK"].ToString();
                    string strBat_No = drsBarcode[0]["BAT_NO"].ToString();
                    // Find returns null when the product is missing from local PRDT, which sends
                    // control on to the BAR_CODE search in PRDT.
                    dr = new DataAssistant().LocalDataAssistant("PRDT").Find(strPrd_No);
                    #region 將原本商品信息和條碼中查詢獲得的貨品與批號等信息重新組建
                    if (dr != null)
                    {
                        DataTable dtTemp = new DataTable();
                        // A mark or batch is added by cloning the schema, adding the column and
                        // importing the row. The PRDT table and its row are not changed; dr
                        // becomes the only row of a new standalone table.
                        if (!string.IsNullOrEmpty(strPrd_Mark))
                        {
                            // Clone copies only the structure, so ImportRow is needed to bring the
                            // product's values across before the new column is set.
                            dtTemp = dr.Table.Clone();
                            dtTemp.Columns.Add("PRD_MARK");
                            dtTemp.ImportRow(dr);
                            dr = dtTemp.Rows[0];
                            dr["PRD_MARK"] = strPrd_Mark;
                        }
                        if (!string.IsNullOrEmpty(strBat_No))
                        {
                            // Cloning dr.Table here keeps any PRD_MARK column added just above.
                            // With mark "A" and batch "B01", the result has the PRDT columns plus
                            // PRD_MARK and BAT_NO.
                            dtTemp = dr.Table.Clone();
                            dtTemp.Columns.Add("BAT_NO");
                            dtTemp.ImportRow(dr);
                            dr = dtTemp.Rows[0];
                            dr["BAT_NO"] = strBat_No;
                        }
                    }
                    #endregion
                }
                //若是在商品條碼附擋中沒有找到，則查找商品的條碼信息
                if (dr == null && !string.IsNullOrEmpty(bar_Code))
                {
                    // drsPrdt is still null when showBarForm was false, so the PRDT BAR_CODE
                    // search happens only now.
                    if (drsPrdt == null)
                    {
                        drsPrdt = new DataAssistant().LocalDataAssistant("PRDT").Select("BAR_CODE = '" + bar_Code.Replace("'", "''") + "'");
                    }
                    if (drsPrdt.Length > 0)
                    {
                        // When several PRDT rows share the barcode, the first one returned is
                        // used.
                        dr = drsPrdt[0];
                    }
                }
            }
            // Only rows from the barcode-table path or the PRDT fallback reach this point and get
            // the Unicode name swap.
            PrdtName2Unicode(dr);
            return dr;
        }
        /// <summary>
        /// 若是系統啓用Unicode,則該商品名稱為Unicode字段對應的字段值。
        /// </summary>
        /// <param name="dr">商品資料</param>
        public static void PrdtName2Unicode(DataRow dr)
        {
            // The swap happens only when the system runs in Unicode mode and dr is not null.
            if (CompHelper.Information.SYS_Unicode && dr != null)
            {
                // Rows lacking either column, such as the "cancel" row, are left unchanged.
                if (dr.Table.Columns.Contains("NCHAR_PRD_NAME") && dr.Table.Columns.Contains("NAME"))
                {
                    // Assigning to a read-only column throws, so the flag is cleared first. This
                    // changes the column for every row of dr's table, not just this row.
                    if (dr.Table.Columns["NAME"].ReadOnly) dr.Table.Columns["NAME"].ReadOnly = false;//這句針對DATAGRIDVIEW
                    // NAME is overwritten in place with NCHAR_PRD_NAME, including a DBNull value.
                    dr["NAME"] = dr["NCHAR_PRD_NAME"];
                }
            }
        }
        #endregion

        #region 通過商品貨號經過商品表查找商品信息
        /// <summary>
        /// 通過商品貨號經過商品表查找商品信息
        /// </summary>
        /// <param name="prd_No">商品貨號</param>
        /// <returns>商品信息，如果沒有則該變量為null</returns>
        public static DataRow GetPrdtByPrd_No(string prd_No)
        {
            // Looks up the product by the primary key of the local PRDT table and returns null
            // when no row has that key.
            return new DataAssistant().LocalDataAssistant("PRDT").Find(prd_No);
        }
        #endregion

        #region 通過商品獲得用做庫存的檢查字段值
        /// <summary>
        /// 通過商品獲得用做庫存的檢查字段值
        /// </summary>
        /// <param name="prdNo">商品貨號</param>
        /// <returns>true:用做庫存的檢查字段有值，false:用做庫存的檢查字段無值</returns>
        public static bool IsUT1ValueByPrdt(string prdNo)
        {
            bool result = false;
            DataRow dr = null;
            dr = new DataAssistant().LocalDataAssistant("PRDT").Find(prdNo);
            // A DataRow field is never C# null; a DBNull UT1 converts to an empty string, so a
            // missing value gives false, and so does a product that is not found.
            if (dr != null && dr["UT1"] != null && !string.IsNullOrEmpty(dr["UT1"].ToString()))
            {
                result = true;
            }
            return result;
        }
        #endregion

        #region 商品字段選中和失去焦點事件
        /// <summary>
        /// 商品字段
        /// </summary>
        /// <param name="columnStyle">DataGridTextBox控件 商品字段</param>
        public static void SetPrdt_ColumnStyle(ICGridColumn columnStyle)
        {
            // Removing a handler that was never attached does nothing, so remove-then-add keeps
            // exactly one subscription however often this is called.
            columnStyle.EnterCell -= GridPrdt_EnterCell;
            columnStyle.EnterCell += GridPrdt_EnterCell;
            columnStyle.ExitCell -= GridPrdt_ExitCell;
            columnStyle.ExitCell += GridPrdt_ExitCell;
        }
        /// <summary>
        /// 商品字段獲得焦點事件
        /// </summary>
        /// <param name="sender">結構中商品字段為ColumnStyle</param>
        /// <param name="e">事件參數</param>
        private static void GridPrdt_EnterCell(object sender, CColumnEventArgs e)
        {
            ICGridColumn columnStyle = sender as ICGridColumn;
            // Entering the cell switches the column header to the product-number caption, and
            // leaving it switches back to the product-name caption.
            columnStyle.HeaderText = ResourceHelper.ResourceManager["PRDT.PRD_NO",false];
        }

        /// <summary>
        /// 商品字段失去焦點事件
        /// </summary>
        /// <param name="e">事件參數</param>
        private static void GridPrdt_ExitCell(object sender, CColumnEventArgs e)
        {
            ICGridColumn columnStyle = sender as ICGridColumn;
            columnStyle.HeaderText = ResourceHelper.ResourceManager["PRDT.PRD_NAME",false];
        }
        #endregion

        #region 資方服務商家的商品字段改變
        /// <summary>
        /// 設置商品編號
        /// </summary>
        /// <param name="grid">DataGrid控件</param>
        /// <param name="prdField">商品字段名</param>
        public static void SetPrdNoForDataGrid(CDataGrid grid, string prdField)
        {
            // Uses "PRDNO" as the name of the added display field.
            SetPrdNoForDataGrid(grid, prdField, "PRDNO");
        }

        /// <summary>
        /// 設置商品編號
        /// </summary>
        /// <param name="grid">DataGrid控件</param>
        /// <param name="prdField">商品字段名</param>
        public static void SetPrdNoForDataGrid(CDataGrid grid, string prdField,string prdFieldNew)
        {
            // Empty names fall back to PRD_NO and PRDNO.
            if (string.IsNullOrEmpty(prdField))
            {
                prdField = "PRD_NO";
            }
            if (string.IsNullOrEmpty(prdFieldNew))
            {
                prdFieldNew = "PRDNO";
            }
            if (!String.IsNullOrEmpty(grid.DisplayFields))
            {
                // DisplayFields is a newline-separated list; the new name is inserted after each
                // "prdField\n". Example: "PRD_NO\nQTY\n" becomes "PRD_NO\nPRDNO\nQTY\n". A name
                // last in the list without a trailing newline is not matched, and Replace also
                // matches names that merely end in prdField.
                grid.DisplayFields = grid.DisplayFields.Replace(prdField + "\n", prdField + "\n" + prdFieldNew + "\n");
            }
        }

        /// <summary>
        /// 創建顯示商品編號的字段
        /// </summary>
        /// <param name="dt">主檔單身資料源</param>
        /// <param name="prdField">商品編號字段名</param>
        public static void CreatPrdNoForDataGrid(DataTable dt, string prdField)
        {
            // Uses "PRDNO" as the name of the copy column.
            CreatPrdNoForDataGrid(dt, prdField, "PRDNO");
        }

        /// <summary>
        /// 創建顯示商品編號的字段
        /// </summary>
        /// <param name="dt">主檔單身資料源</param>
        /// <param name="prdField">商品編號字段名</param>
        public static void CreatPrdNoForDataGrid(DataTable dt, string prdField,string prdFieldNew)
        {
            // Nothing happens when dt is null or has no prdField column.
            if (dt != null)
            {
                if (string.IsNullOrEmpty(prdField))
                {
                    prdField = "PRD_NO";
                }
                if (dt.Columns.Contains(prdField))
                {
                    //創建字段
                    DataColumn dc = new DataColumn();
                    // The caption comes from the MTN.TF_MA.PRDNO resource and the column is a
                    // nullable string.
                    if(string.IsNullOrEmpty(prdFieldNew)) prdFieldNew="PRDNO";
                    dc.ColumnName = prdFieldNew;
                    dc.Caption = ResourceHelper.ResourceManager["MTN.TF_MA.PRDNO"];
                    dc.DataType = typeof(string);
                    dc.AllowDBNull = true;
                    //為資料源添加字段
                    if (!dt.Columns.Contains(dc.ColumnName))
                    {
                        // If a column with this name already exists it is reused as it is, with
                        // its existing type and caption.
                        dt.Columns.Add(dc);
                    }
                    //為顯示的字段賦值
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Each row's product number, including DBNull, is copied into the display
                        // column.
                        dr[prdFieldNew] = dr[prdField];
                    }
                    //保存修改值
                    if (!dt.HasErrors)
                    {
                        // AcceptChanges runs only when neither the table nor its DataSet has row
                        // errors. It marks the copied values as unchanged and also commits every
                        // other pending change in dt.
                        if (dt.DataSet == null || (dt.DataSet != null && !dt.DataSet.HasErrors))
                        {
                            dt.AcceptChanges();
                        }
                    }
                }
            }
        }
        #endregion

        #region 商品未使用日期,該方法表明若是商品檔中未使用日期小於錄入日期則不顯示
        /// <summary>
        /// 商品於交易日期對比,该方法用于GRID在其他单身中
        /// </summary>
        /// <param name="columnStyle">列</param>
        /// <param name="date">表头日期DateTimePicker</param>
        public static void SetPrdt_NouseDate(CGridTextBox4ButtonColumn columnStyle, CDateTimePicker date)
        {
            // The date picker goes in the editor's Tag, and the handler reads its text on each
            // entry, so a header date edited later is picked up.
            columnStyle.Editor.Tag = date;
            columnStyle.EnterCell -= GridPrd_No_EnterCell;
            columnStyle.EnterCell += GridPrd_No_EnterCell;
        }
        /// <summary>
        /// 商品於交易日期對比,该方法用于TEXT的单身
        /// </summary>
        /// <param name="textBox">文本列</param>
        /// <param name="date">表头日期DateTimePicker</param>
        public static void SetPrdt_NouseDate(CTextBox4Button textBox, CDateTimePicker date)
        {
            textBox.Tag = date;
            textBox.Enter -= TextPrd_No_Enter;
            textBox.Enter += TextPrd_No_Enter;
        }

        private static void GridPrd_No_EnterCell(object sender, CColumnEventArgs e)
        {
            CGridTextBox4ButtonColumn gridColumnStyle = sender as CGridTextBox4ButtonColumn;
            // An empty picker text means today's date. Convert.ToDateTime parses with the current
            // culture and throws on text it cannot parse.
            string strDate = ((CDateTimePicker)gridColumnStyle.Editor.Tag).Text;
            DateTime toDate = strDate != null && strDate.Length > 0
                              ? Convert.ToDateTime(strDate)
                              : DateTime.Today;
            // The walk starts at the date picker, not the editor, and climbs parent controls until
            // it finds a CUserControl; if none is found, bilid stays empty.
            Control parent = gridColumnStyle.Editor.Tag as Control;
            while (parent != null)
            {
                if (parent is CUserControl) break;

                parent = parent.Parent;
            }
            string bilid = string.Empty;
            if (parent is CUserControl)
            {
                bilid = (parent as CUserControl).BilID;
                // A bill id of "SA" is passed on as "SA;1"; other ids pass unchanged.
                if (bilid == "SA") bilid += ";1";
            }

            // The column, the bill id and the header date go to SetPrdNouseFilter, which applies
            // the product filter.
            SetPrdNouseFilter(gridColumnStyle, bilid, toDate);
        }

        private static void TextPrd_No_Enter(object sender, EventArgs e)
        {
            //這種比較方法,同時滿足 業務編號為NULL時,按系統當日;非NULL時,按表頭的日期變化(客戶調整日期時)
            CTextBox4Button textBox = sender as CTextBox4Button;
            string strDate = ((CDateTimePicker)textBox.Tag).Text;
            // Unlike the grid variant, an empty date here falls back to DateTime.Now, which
            // includes the time of day.
            DateTime toDate = strDate != null && strDate.Length > 0
                              ? Convert.ToDateTime(strDate)
                              : DateTime.Now;
            Control parent = textBox.Tag as Control;
            while (parent != null)
            {
                if (parent is CUserControl) break;

                parent = parent.Parent;
            }
            string bilid = string.Empty;
            if (parent is CUserControl)
            {
                bilid = (parent as CUserControl).BilID;
                if (bilid == "SA") bilid += ";1";
            }

            // The same bill-id and date lookup as the grid handler, applied to the text box.
            SetPrdNouseFilter(textBox, bilid, toDate);
        }
        #endregion

        #region 領用人的到職日期和領退日的對比
        /// <summary>
        /// 領用人的到職日期和領退日的對比，該方法用于單身在DataGridTextBox中
        /// </summary>
        /// <param name="columnStyle">列</param>
        /// <param name="date">表頭日期DateTimePicker</param>
        public static void SetSalm_DUT_OT_D(CGridTextBox4ButtonColumn columnStyle, CDateTimePicker date)
        {
            // Same Tag-and-handler wiring as the product variant, for the DUT_OT_D date filter.
            columnStyle.Editor.Tag = date;
            columnStyle.EnterCell -= GridSalm_EnterCell;
            columnStyle.EnterCell += GridSalm_EnterCell;
        }
        /// <summary>
        /// 領用人的到職日期和領退日的對比，該方法用于單身的CTextBox4Button
        /// </summary>
        /// <param name="textBox">文本列</param>
        /// <param name="date">表頭日期DateTimePicker</param>
        public static void SetSalm_DUT_OT_D(CTextBox4Button textBox, CDateTimePicker date)
        {
            textBox.Tag = date;
            textBox.Enter -= TextSalm_Enter;
            textBox.Enter += TextSalm_Enter;
        }

        private static void GridSalm_EnterCell(object sender, CColumnEventArgs e)
        {
            CGridTextBox4ButtonColumn gridColumnStyle = sender as CGridTextBox4ButtonColumn;
            string strDate = ((CDateTimePicker)gridColumnStyle.Editor.Tag).Text;
            DateTime toDate = strDate != null && strDate.Length > 0
                              ? Convert.ToDateTime(strDate)
                              : DateTime.Now;
            // The filter is rebuilt so repeated entries do not pile up date clauses. Any clause
            // added earlier is cut off at " AND (DUT_OT_D IS NULL", and a filter whose text, after
            // leading parentheses, starts with DUT_OT_D is cleared entirely. Otherwise " AND " is
            // appended before the new clause.
            if (gridColumnStyle.Editor.RowFilter.Length > 0)
            {
                // Example: "STATUS='A' AND (DUT_OT_D IS NULL OR DUT_OT_D > 'd1')" is cut back to
                // "STATUS='A'". A filter holding only "(DUT_OT_D IS NULL ...)" gives -1 here and
                // is cleared by the next test instead.
                int idx = gridColumnStyle.Editor.RowFilter.IndexOf(" AND (DUT_OT_D IS NULL");
                if (idx > 0) gridColumnStyle.Editor.RowFilter = gridColumnStyle.Editor.RowFilter.Substring(0, idx);
                if (gridColumnStyle.Editor.RowFilter.TrimStart('(').IndexOf("DUT_OT_D") == 0)
                {
                    gridColumnStyle.Editor.RowFilter = "";
                }
                else
                {
                    gridColumnStyle.Editor.RowFilter += " AND ";
                }
            }

            // Rows are kept when DUT_OT_D is null or strictly later than the header date, so a
            // DUT_OT_D equal to that date is excluded. The date is written in the system's
            // DATEPATTERN.
            gridColumnStyle.Editor.RowFilter += "(DUT_OT_D IS NULL OR DUT_OT_D > '" + toDate.ToString(CompHelper.Information.SystemInfo.DATEPATTERN) + "')";
        }

        private static void TextSalm_Enter(object sender, EventArgs e)
        {
            CTextBox4Button textBox = sender as CTextBox4Button;
            string strDate = ((CDateTimePicker)textBox.Tag).Text;
            DateTime toDate = strDate != null && strDate.Length > 0
                              ? Convert.ToDateTime(strDate)
                              : DateTime.Now;
            // Same strip-and-rebuild of the DUT_OT_D clause as the grid handler, applied to the
            // text box's own RowFilter.
            if (textBox.RowFilter.Length > 0)
            {
                int idx = textBox.RowFilter.IndexOf(" AND (DUT_OT_D IS NULL");
                if (idx > 0) textBox.RowFilter = textBox.RowFilter.Substring(0, idx);
                if (textBox.RowFilter.TrimStart('(').IndexOf("DUT_OT_D") == 0)
                {
                    textBox.RowFilter = "";
                }
                else
                {
                    textBox.RowFilter += " AND ";
                }
            }

            textBox.RowFilter += "(DUT_OT_D IS NULL OR DUT_OT_D > '" + toDate.ToString(CompHelper.Information.SystemInfo.DATEPATTERN) + "')";
        }
        #endregion

        #region 員工的離職日期和日期的對比
        /// <summary>
        /// 員工的離職日期和日期的對比，該方法用于單身在DataGridTextBox中
        /// </summary>
        /// <param name="columnStyle">列</param>
        /// <param name="date">表頭日期DateTimePicker</param>
        public static void SetStop_DD(CGridTextBox4ButtonColumn columnStyle, CDateTimePicker date)
        {
            // Same wiring pattern as the other Set* methods, for the STOP_DD filter.
            columnStyle.Editor.Tag = date;
            columnStyle.EnterCell -= GridStop_DD_EnterCell;
            columnStyle.EnterCell += GridStop_DD_EnterCell;
        }
        /// <summary>
        /// 員工的離職日期和日期的對比，該方法用于單身的CTextBox4Button
        /// </summary>
        /// <param name="textBox">文本列</param>
        /// <param name="date">表頭日期DateTimePicker</param>
        public static void SetStop_DD(CTextBox4Button textBox, CDateTimePicker date)
        {
            textBox.Tag = date;
            textBox.Enter -= TextStop_DD_Enter;
            textBox.Enter += TextStop_DD_Enter;
        }

        private static void GridStop_DD_EnterCell(object sender, CColumnEventArgs e)
        {
            CGridTextBox4ButtonColumn gridColumnStyle = sender as CGridTextBox4ButtonColumn;
            string strDate = ((CDateTimePicker)gridColumnStyle.Editor.Tag).Text;
            DateTime toDate = strDate != null && strDate.Length > 0
                              ? Convert.ToDateTime(strDate)
                              : DateTime.Now;
            // Same rebuild as the DUT_OT_D handlers, keyed on STOP_DD: an old clause is cut off, a
            // filter made only of that clause is cleared, and any other filter is joined with "
            // AND ".
            if (gridColumnStyle.Editor.RowFilter.Length > 0)
            {
                int idx = gridColumnStyle.Editor.RowFilter.IndexOf(" AND (STOP_DD IS NULL");
                if (idx > 0) gridColumnStyle.Editor.RowFilter = gridColumnStyle.Editor.RowFilter.Substring(0, idx);
                if (gridColumnStyle.Editor.RowFilter.TrimStart('(').IndexOf("STOP_DD") == 0)
                {
                    gridColumnStyle.Editor.RowFilter = "";
                }
                else
                {
                    gridColumnStyle.Editor.RowFilter += " AND ";
                }
            }

            // Rows with no STOP_DD, or a STOP_DD strictly after the header date, stay selectable.
            gridColumnStyle.Editor.RowFilter += "(STOP_DD IS NULL OR STOP_DD > '" + toDate.ToString(CompHelper.Information.SystemInfo.DATEPATTERN) + "')";
        }

        private static void TextStop_DD_Enter(object sender, EventArgs e)
        {
            CTextBox4Button textBox = sender as CTextBox4Button;
            string strDate = ((CDateTimePicker)textBox.Tag).Text;
            DateTime toDate = strDate != null && strDate.Length > 0
                                    ? Convert.ToDateTime(strDate)
                                    : DateTime.Now;
            // Text-box version of the STOP_DD rebuild, working on the text box's RowFilter.
            if (textBox.RowFilter.Length > 0)
            {
                int idx = textBox.RowFilter.IndexOf(" AND (STOP_DD IS NULL");
                if (idx > 0) textBox.RowFilter = textBox.RowFilter.Substring(0, idx);
                if (textBox.RowFilter.TrimStart('(').IndexOf("STOP_DD") == 0)
                {
                    textBox.RowFilter = "";
                }
                else
                {
                    textBox.RowFilter += " AND ";
                }
            }

            textBox.RowFilter += "(STOP_DD IS NULL OR STOP_DD > '" + toDate.ToString(CompHelper.Information.SystemInfo.DATEPATTERN) + "')";
        }
        #endregion

        #region 用于单位换算
        /// <summary>
        /// 主要用于在操作某档中,用户在单身1在录入数量和单位后自动计算出单身2的数量及其他栏
        /// </summary>
        /// <param name="prdNo">商品编号</param>
        /// <param name="oldUp">原有单价</param>
        /// <param name="oldUnit">原有单位</param>
        /// <param name="newUnit">新单位</param>
        public static decimal GetUp(string prdNo, decimal oldUp, string oldUnit, string newUnit)
        {
            // Returns 0 when the product is not in local PRDT.
            decimal result = 0;
            DataRow drPrdt = new DataAssistant().LocalDataAssistant("PRDT").Find(prdNo);
            if (drPrdt != null)
            {
                // Unit "1" and any unknown code count as factor 1; "2" and "3" use PK2_QTY and
                // PK3_QTY when those fields are not empty.
                decimal oldUnitQty = 1;
                decimal newUnitQty = 1;
                if (oldUnit == "2" && !string.IsNullOrEmpty(drPrdt["PK2_QTY"].ToString()))
                {
                    oldUnitQty = Convert.ToDecimal(drPrdt["PK2_QTY"]);
                }
                if (oldUnit == "3" && !string.IsNullOrEmpty(drPrdt["PK3_QTY"].ToString()))
                {
                    oldUnitQty = Convert.ToDecimal(drPrdt["PK3_QTY"]);
                }
                if (newUnit == "2" && !string.IsNullOrEmpty(drPrdt["PK2_QTY"].ToString()))
                {
                    newUnitQty = Convert.ToDecimal(drPrdt["PK2_QTY"]);
                }
                if (newUnit == "3" && !string.IsNullOrEmpty(drPrdt["PK3_QTY"].ToString()))
                {
                    newUnitQty = Convert.ToDecimal(drPrdt["PK3_QTY"]);
                }

                if (oldUnitQty != 0)
                {
                    // Price scales by newFactor / oldFactor. Example: PK2_QTY = 12 and a price of
                    // 5 per unit 1 gives 5 × 12 / 1 = 60 per unit 2; 60 going from unit 2 to 1
                    // gives 60 × 1 / 12 = 5. An old factor of 0 leaves the result at 0.
                    result = (oldUp * newUnitQty) / oldUnitQty;
                }
            }
            return result;
        }

        /// <summary>
        /// Converts a quantity between units 1, 2 and 3 of a product in local PRDT, the inverse of
        /// GetUp's scaling.
        /// </summary>
        public static decimal GetUnitQty(string prdNo, decimal qtyOld, string unitOld, string unitNew)
        {
            decimal result = 0;
            DataRow drPrdt = new DataAssistant().LocalDataAssistant("PRDT").Find(prdNo);
            if (drPrdt != null)
            {
                // Factors start at 0, so an unknown or empty unit code, or an empty PK field,
                // yields 0 instead of 1 as in GetUp.
                decimal unitQtyNew = 0;
                decimal unitQtyOld = 0;
                if (unitOld == "1")
                {
                    unitQtyOld = 1;
                }
                else if (unitOld == "2")
                {
                    if (!string.IsNullOrEmpty(drPrdt["PK2_QTY"].ToString()))
                    {
                        unitQtyOld = Convert.ToDecimal(drPrdt["PK2_QTY"]);
                    }
                }
                else if (unitOld == "3")
                {
                    if (!string.IsNullOrEmpty(drPrdt["PK3_QTY"].ToString()))
                    {
                        unitQtyOld = Convert.ToDecimal(drPrdt["PK3_QTY"]);
                    }
                }

                if (unitNew == "1")
                {
                    unitQtyNew = 1;
                }
                else if (unitNew == "2")
                {
                    if (!string.IsNullOrEmpty(drPrdt["PK2_QTY"].ToString()))
                    {
                        unitQtyNew = Convert.ToDecimal(drPrdt["PK2_QTY"]);
                    }
                }
                else if (unitNew == "3")
                {
                    if (!string.IsNullOrEmpty(drPrdt["PK3_QTY"].ToString()))
                    {
                        unitQtyNew = Convert.ToDecimal(drPrdt["PK3_QTY"]);
                    }
                }

                if (unitQtyNew != 0)
                {
                    // Example: 24 in unit 1 with PK2_QTY = 12 converts to 24 × 1 / 12 = 2 in unit
                    // 2. A zero new factor leaves 0, and a zero old factor makes the product 0.
                    result = qtyOld * unitQtyOld / unitQtyNew;
                }
            }
            return result;
        }


        /// <summary>
        /// 提供給開單時，主單身正確的情況下，若是修改單位由第一單位改成第二單位時，用來重新計算第二單位的庫存，單價及對應的業務數量和金額
        /// </summary>
        /// <param name="pRowPrdt">商品檔Row</param>
        /// <param name="qtyOld">調整前的第二單位的庫存數量或其他字段</param>
        /// <param name="unitOld">調整前的資料是不是第二單位的</param>
        /// <param name="unitNew">更改後的單位，相對應該的數量的來源欄位或是其他字段的位欄值</param>
        public static decimal GetUnitQtyByRow(DataRow pRowPrdt, decimal qtyOld, string unitOld, string unitNew)
        {
            // Works like GetUnitQty but takes the product row directly instead of looking it up.
            decimal result = 0;
            DataRow drPrdt = pRowPrdt;
            if (drPrdt != null)
            {
                decimal unitQtyNew = 0;
                decimal unitQtyOld = 0;
                // An empty old unit counts as unit 1; an empty new unit still gets factor 0, so
                // the result is 0.
                if (String.IsNullOrEmpty(unitOld)) unitOld = "1";
                if (unitOld == "1")
                {
                    unitQtyOld = 1;
                }
                else if (unitOld == "2")
                {
                    if (!string.IsNullOrEmpty(drPrdt["PK2_QTY"].ToString()))
                    {
                        unitQtyOld = Convert.ToDecimal(drPrdt["PK2_QTY"]);
                    }
                }
                else if (unitOld == "3")
                {
                    if (!string.IsNullOrEmpty(drPrdt["PK3_QTY"].ToString()))
                    {
                        unitQtyOld = Convert.ToDecimal(drPrdt["PK3_QTY"]);
                    }
                }

                if (unitNew == "1")
                {
                    unitQtyNew = 1;
                }
                else if (unitNew == "2")
                {
                    if (!string.IsNullOrEmpty(drPrdt["PK2_QTY"].ToString()))
                    {
                        unitQtyNew = Convert.ToDecimal(drPrdt["PK2_QTY"]);
                    }
                }
                else if (unitNew == "3")
                {
                    if (!string.IsNullOrEmpty(drPrdt["PK3_QTY"].ToString()))
                    {
                        unitQtyNew = Convert.ToDecimal(drPrdt["PK3_QTY"]);
                    }
                }

                if (unitQtyNew != 0)
                {
                    // Example: 3 in unit 2 with PK2_QTY = 12 converts to 3 × 12 / 1 = 36 in unit
                    // 1.
                    result = qtyOld * unitQtyOld / unitQtyNew;
                }
            }
            return result;
        }
        #endregion

        #region 匯率（去掉的匯率為1以及0的尾數,返回值為STRING型）

        public static string FormattedExcRto(string excRto)
        {
            if (!string.IsNullOrEmpty(excRto))
            {
                decimal ret = 0;
                // If parsing fails, ret stays 0 and the result is "0". Parsing uses the current
                // culture.
                decimal.TryParse(excRto, out ret);
                // "0.########" drops trailing zeros and keeps at most eight decimals, rounding the
                // rest: "1.50000000" becomes "1.5".
                excRto = ret.ToString("0.########");
            }
            return excRto;
        }

        public static string FormattedExcRto(string curId, string excRto)
        {
            if (!string.IsNullOrEmpty(excRto))
            {
                if (!string.IsNullOrEmpty(curId))
                {
                    decimal ret = 0;
                    decimal.TryParse(excRto, out ret);
                    excRto = ret.ToString("0.########");
                }
                else
                {
                    decimal ret = 0;
                    decimal.TryParse(excRto, out ret);
                    // Without a currency id, a rate that formats as exactly "1" (for example
                    // "1.0000") becomes an empty string; other rates are formatted as in the
                    // one-argument overload.
                    excRto = ret.ToString("0.########") == "1" ? "" : ret.ToString("0.########");
                }
            }
            return excRto;
        }
        #endregion

        #region 獲得總計
        /// <summary>
        /// 獲得總計
        /// </summary>
        /// <param name="columnName">列名</param>
        /// <param name="dataSource">數據源</param>
        /// <returns>列總和</returns>
        public static decimal GetTotal(string columnName, DataTable dataSource)
        {
            decimal result = 0;
            // A missing column gives 0; a null dataSource throws here, before the try block.
            if (dataSource.Columns.Contains(columnName))
            {
                try
                {
                    // The column name is inserted into the expression without brackets. Any
                    // exception from Compute or the conversion, such as a name with spaces, is
                    // swallowed and the total stays 0.
                    result = Convert2Decimal(dataSource.Compute("SUM(" + columnName + ")", ""));
                }
                catch
                {
                }
            }
            return result;
        }
        #endregion

        #region 通過商品貨號獲得商品條碼
        /// <summary>
        /// 通過商品貨號獲得商品條碼
        /// </summary>
        /// <param name="prd_No">商品貨號</param>
        /// <returns>商品條碼</returns>
        public static string GetBarCodeByPrd_No(string prd_No)
        {
            string barCode = string.Empty;
            DataRow dr = new DataAssistant().LocalDataAssistant("PRDT").Find(prd_No);
            if (dr != null)
            {
                // A DBNull BAR_CODE becomes an empty string, the same result as a product that is
                // not found.
                barCode = dr["BAR_CODE"].ToString();
            }
            return barCode;
        }
        #endregion

        #region 獲得密碼
        /// <summary>
        /// 根據用戶和控件id返回控件的ControlPassword
        /// </summary>
        /// <param name="usr">用戶</param>
        /// <param name="ctrl_id">窗體GetHashCode</param>
        /// <returns>密碼</returns>
        public static string GetSpcPswd(string usr, string ctrl_id)
        {
            Dictionary<string, object> pList = new Dictionary<string, object>();
            pList.Add("GET_SPC_PSWD", "T");
            pList.Add("CTRLID", ctrl_id);
            // The request carries the GET_SPC_PSWD flag and the control id to User.rem and returns
            // its string result.
            return CStringDataManager.GetString("User.rem", pList);
        }
        #endregion

        #region 獲得是否為主案
        /// <summary>
        /// 獲得是否為主案
        /// </summary>
        /// <param name="usr">用戶</param>
        /// <returns>true:主案，false:不是</returns>
        public static bool ISCompBoss(string usr)
        {
            Dictionary<string, object> pList = new Dictionary<string,object>();
            pList["ISCOMPBOSS"] = "T";
            pList["USERID"] = usr;
            pList["COMPNO"] = LoginUserHelper.COMPNO;
            // Asks User.rem whether the user is ISCOMPBOSS for the logged-in company, passing the
            // user id and COMPNO.
            return CBooleanDataManager.GetBoolean("User.rem",pList);
        }
        #endregion

        #region 獲得SQL的條件語句
        /// <summary>
        /// 獲得SQL的條件語句
        /// </summary>
        /// <param name="rrt">范圍靜態類</param>
        /// <param name="aryDeproNo">組織設定檔</param>
        /// <param name="tableName">表名[表字段].[字段]</param>
        public static string GetSQLWhere(Priratec.Common.CommonVar.Rights.RangeRightsType rrt, string[] aryDeproNo, string tableName)
        {
            // Uses DEP and USR as the department and user field names.
            return GetSQLWhere(rrt, aryDeproNo, tableName, "DEP", "USR");
        }

        public static string GetSQLWhere(Priratec.Common.CommonVar.Rights.RangeRightsType rrt, string[] aryDeproNo, string tableName, string depFieldName, string usrFieldName)
        {
            // The range rights and organisation list are combined with the logged-in user's
            // company, id, department and DEPUP to build the WHERE text.
            string strWhere = Priratec.Common.CommonVar.Rights.GetRightsSQLWhere(rrt, aryDeproNo, tableName, depFieldName, usrFieldName, LoginUserHelper.COMPNO, LoginUserHelper.USERID, LoginUserHelper.DEP, LoginUserHelper.DEPUP);
            if (tableName == "VDTL")
            {
                // For VDTL, every "VDTL.USR" reference is redirected to VHED.USR, so the user
                // check applies to the VHED table.
                strWhere = strWhere.Replace("VDTL.USR", "VHED.USR");
            }

            return strWhere;
        }
        #endregion
    }
}
