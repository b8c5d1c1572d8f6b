/*
 * Adds derived name columns beside product, brand and batch code columns and keeps them current,
 * looks up customer-specific product codes and names, and offers assorted form helpers.
 * CreateNameFields fills each new "__NAME" column from local lookup data, accepts the changes,
 * then attaches dt_ColumnChanged and dt_RowChanged, which find their work through tags stored in
 * the source columns' ExtendedProperties. Customer product lookups use local CUST, AREA and
 * PRDT_CUS1 data or the "Prdt.rem" service, batching rows for a whole body table. Other members
 * trim barcode rows, map accounts to standard accounts, copy text between paired boxes, collect
 * sub-customers and prepend a recursive department query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using System.Globalization;

using Priratec.Common.CommonVar;

using Priratec.Global;

using Priratec.Interface;
using Priratec.Common.Utility;
using Priratec.RemotingManagement.Data;
using System.Data.SqlClient;

namespace Priratec.Windows.Forms
{
    public static partial class CommonHelper
    {
        #region CreateNameFields 产生品号,品牌,批号的名称栏位
        /// <summary>
        /// 产生品号(PRD_NAME),品牌(PRD_MARK)的名称栏位
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="prdNoField"></param>
        /// <param name="prdNameField"></param>
        /// <param name="prdMarkField"></param>
        /// <remarks></remarks>
        public static void CreateNameFields(DataTable dt, string prdNoField, string prdNameField, string prdMarkField, string batNoField)
        {
            // When all three format switches in DRP_Prop are "T", no name column could be added,
            // so the method returns before accepting changes or attaching the handlers; such a
            // table gets no automatic name refresh.
            if (CompHelper.Information.DRP_Prop["PRD_NO_NAME_FORMAT"].ToString() == "T" && CompHelper.Information.DRP_Prop["PRD_MARK_NAME_FORMAT"].ToString() == "T" && CompHelper.Information.DRP_Prop["BAT_NO_NAME_FORMAT"].ToString() == "T")
            {
                return;
            }

            //如果table中有产品代码栏位,但没有名称相应的栏位, 则增加名称栏位
            if (dt.Columns.Contains(prdNoField) && CompHelper.Information.DRP_Prop["PRD_NO_NAME_FORMAT"].ToString() != "T")
            {
                // The derived column is the code column plus "__NAME", e.g. PRD_NO gives
                // PRD_NO__NAME; if that column already exists the whole block is skipped, so it is
                // neither retagged nor refilled.
                string strNameField = prdNoField + "__NAME";
                if (!dt.Columns.Contains(strNameField))
                {
                    DataColumn dcNew = new DataColumn(strNameField, typeof(string));
                    dcNew.AllowDBNull = true;
                    // AllowDBNull lets rows whose code has no lookup match keep an empty name.
                    dcNew.Caption = ResourceHelper.ResourceManager["SYS.PRDT.PRD_NAME"];

                    dt.Columns.Add(dcNew);
                    // This tag tells dt_ColumnChanged and dt_RowChanged which column to refill
                    // from the local PRDT data when this code column changes.
                    dt.Columns[prdNoField].ExtendedProperties["PRD_NAME_FIELD"] = strNameField;
                    if (dt.Columns.Contains(prdNameField))
                    {
                        // When the table also has its own product name column, that column is
                        // tagged too, so later edits to it are copied verbatim into the derived
                        // column instead of being looked up.
                        dt.Columns[prdNameField].ExtendedProperties["PRD_NAME_FIELD1"] = strNameField; //使用名称为自己
                    }
                    foreach (DataRow dr in dt.Rows)
                    {
                       
                            if (dt.Columns.Contains(prdNameField))
                            {
                                // Without Unicode mode the row's own name column is copied; in
                                // Unicode mode NCHAR_PRD_NAME is preferred, and only if the table
                                // lacks it is NAME looked up from PRDT by product code. A code
                                // with no PRDT match leaves the new cell null.
                                if (!CompHelper.Information.SYS_Unicode)
                                    dr[strNameField] = dr[prdNameField];
                                else if (dr.Table.Columns.Contains("NCHAR_PRD_NAME"))
                                    dr[strNameField] = dr["NCHAR_PRD_NAME"];
                                else
                                {
                                    //因为手機上是沒有NCHAR_PRD_NAME的,所以要抓出來置入
                                    DataRow nowRow = new DataAssistant().LocalDataAssistant("PRDT").Find(dr[prdNoField]);
                                    if (nowRow != null)
                                        dr[strNameField] = nowRow["NAME"];
                                }
                        }
                            else
                            {
                                // With no own name column in the table, the name always comes from
                                // the PRDT lookup.
                                DataRow nowRow = new DataAssistant().LocalDataAssistant("PRDT").Find(dr[prdNoField]);
                                if (nowRow!=null)
                                    dr[strNameField] = nowRow["NAME"];
                        }
                    }
                }
            }

            //如果table中有产品代码栏位及其被服的品牌栏位， 且设定字段开关已开启,检查并增加名称栏位
            if (dt.Columns.Contains(prdMarkField) && CompHelper.Information.DRP_Prop["PRD_MARK_NAME_FORMAT"].ToString() != "T" && PMarkHelper.RunByPMark())
            {
                // Subsection mode creates one name column for each PMARK definition whose FLDNAME
                // column is present in the table; otherwise a single name column is made for
                // prdMarkField. This branch also requires prdMarkField to be present and
                // RunByPMark to be true.
                if (PMarkHelper.RunBySubsection())
                {
                    //分段系统启用的情况下
                    DataRow[] dr_pmarks = new DataAssistant().LocalDataAssistant("PMARK").Select("", "ITM");

                    // Definitions are read in ITM order, so their name columns are appended in
                    // that order; FLDNAME is upper-cased before it is used as a column name.
                    for (int i = 0; i < dr_pmarks.Length; i++)
                    {
                        if (dt.Columns.Contains(dr_pmarks[i]["FLDNAME"].ToString().ToUpper()))
                        {
                            string strNameField = dr_pmarks[i]["FLDNAME"].ToString().ToUpper() + "__NAME";

                            //如果table中有品牌栏位, 但没有名称相应的栏位, 则增加名称栏位
                            if (!dt.Columns.Contains(strNameField))
                            {
                                DataColumn dcNew = new DataColumn();
                                dcNew.ColumnName = strNameField;
                                dcNew.Caption = dr_pmarks[i]["DSC"].ToString() + ResourceHelper.ResourceManager["PMARK.FLDNAMEDSC", false];
                                dcNew.DataType = typeof(string);
                                dcNew.AllowDBNull = true;
                                dt.Columns.Add(dcNew);
                                // The tag packs the product code column and the name column into
                                // one comma-separated string, e.g. prdNoField PRD_NO and FLDNAME X
                                // give "PRD_NO,X__NAME"; the change handlers split it at the
                                // comma, so neither column name may contain one.
                                dt.Columns[dr_pmarks[i]["FLDNAME"].ToString().ToUpper()].ExtendedProperties["PRD_MARK_NAME_FIELD"] = prdNoField + "," + strNameField;

                                //增加完新栏位后, 初始化栏位值
                                foreach (DataRow dr in dt.Rows)
                                {                                  
                                        // TYPE selects which description GetPMarkDsc returns: "0"
                                        // to "3" map to PMark_Dsc through PMark_Dsc3, and any
                                        // other value keeps the PMark_Dsc default. The same
                                        // mapping is repeated in both change handlers, so all
                                        // three copies must stay alike.
                                        PMarkHelper.EMarkType emarkType = PMarkHelper.EMarkType.PMark_Dsc;
                                        switch (dr_pmarks[i]["TYPE"].ToString())
                                        {
                                            case "0":
                                                emarkType = PMarkHelper.EMarkType.PMark_Dsc;
                                                break;
                                            case "1":
                                                emarkType = PMarkHelper.EMarkType.PMark_Dsc1;
                                                break;
                                            case "2":
                                                emarkType = PMarkHelper.EMarkType.PMark_Dsc2;
                                                break;
                                            case "3":
                                                emarkType = PMarkHelper.EMarkType.PMark_Dsc3;
                                                break;
                                        }
                                        // Each row's description is computed from its product
                                        // code, the definition's field name and the row's own
                                        // value in that field.
                                        dr[dcNew.ColumnName] = PMarkHelper.GetPMarkDsc(dr[prdNoField].ToString(), dr_pmarks[i]["FLDNAME"].ToString().ToUpper(), dr[dr_pmarks[i]["FLDNAME"].ToString().ToUpper()].ToString(), emarkType);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Without subsection mode there is one name column, prdMarkField plus
                    // "__NAME", captioned with the system MARK_NAME followed by a resource suffix.
                    if (!dt.Columns.Contains(prdMarkField + "__NAME"))
                    {
                        DataColumn dcNew = new DataColumn();
                        dcNew.ColumnName = prdMarkField + "__NAME";
                        dcNew.DataType = typeof(string);
                        dcNew.AllowDBNull = true;
                        dcNew.Caption = CompHelper.Information.SystemInfo.MARK_NAME + ResourceHelper.ResourceManager["PMARK.FLDNAMEDSC"];

                        dt.Columns.Add(dcNew);
                        dt.Columns[prdMarkField].ExtendedProperties["PRD_MARK_NAME_FIELD"] = prdNoField + "," + prdMarkField + "__NAME";

                        //增加完新栏位后, 初始化栏位值
                        foreach (DataRow dr in dt.Rows)
                        {
                            // In this mode GetPMarkDsc gets a null field name and EMarkType.None,
                            // the same call the change handlers make.
                            dr[dcNew.ColumnName] = PMarkHelper.GetPMarkDsc(dr[prdNoField].ToString(), null, dr[prdMarkField].ToString(), PMarkHelper.EMarkType.None);
                        }
                    }
                }
            }

            //如果table中有批号栏位,但没有名称相应的栏位, 则增加名称栏位
            if (dt.Columns.Contains(batNoField) && CompHelper.Information.DRP_Prop["BAT_NO_NAME_FORMAT"].ToString() != "T")
            {
                string strNameField = batNoField + "__NAME";
                if (!dt.Columns.Contains(strNameField))
                {
                    // The batch code column's caption is replaced only when its name column is
                    // first added.
                    dt.Columns[batNoField].Caption = ResourceHelper.ResourceManager["INV.TF_PSS.BAT_NO_NO"];

                    DataColumn dcNew = new DataColumn();
                    dcNew.ColumnName = strNameField;
                    dcNew.DataType = typeof(string);
                    dcNew.Caption = ResourceHelper.ResourceManager["SYS.BAT_NO.NAME"];// "批号名称";
                    dcNew.AllowDBNull = true;
                    dt.Columns.Add(dcNew);
                    // The new column is moved to sit right after the batch column: with the batch
                    // column at index 3, the name column's ordinal becomes 4 and later columns
                    // shift right by one.
                    int p = dt.Columns.IndexOf(batNoField);
                    if (p >= 0)
                    {
                        dcNew.SetOrdinal(p += 1);
                    }
                    dt.Columns[batNoField].ExtendedProperties["BAT_NAME_FIELD"] = strNameField;
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Names come from the local BAT_NO data; a batch code with no match leaves
                        // the cell null.
                        DataRow nowRow = new DataAssistant().LocalDataAssistant("BAT_NO").Find(dr[batNoField]);
                        if (nowRow != null)
                        {
                            dr[strNameField] = nowRow["NAME"];
                        }
                    }
                }
            }

            // Accepting changes marks the filled name cells as unchanged so they do not count as
            // edits; it is skipped while the owning data set, or the table itself when it has no
            // data set, has errors. It also accepts any pending changes the caller made before
            // this call.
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

            // Removing each handler before adding it keeps repeated calls on the same table from
            // attaching it twice, which would run every refresh twice.
            dt.RowChanged -= new DataRowChangeEventHandler(dt_RowChanged);
            dt.RowChanged += new DataRowChangeEventHandler(dt_RowChanged);
            dt.ColumnChanged -= new DataColumnChangeEventHandler(dt_ColumnChanged);
            dt.ColumnChanged += new DataColumnChangeEventHandler(dt_ColumnChanged);
        }

        /// <summary>
        /// Runs after any cell change and refreshes a derived name when the changed column carries
        /// one of the four tags; the first matching tag wins, in the order product code, own name
        /// column, brand, batch. Writing the name cell raises this event again for the name column,
        /// which carries no tag, so nothing further happens.
        /// </summary>
        private static void dt_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (e.Column.ExtendedProperties.ContainsKey("PRD_NAME_FIELD"))
            {
                // A code with no PRDT match clears the name to DBNull rather than leaving the
                // previous name in place.
                DataRow nowRow = new DataAssistant().LocalDataAssistant("PRDT").Find(e.Row[e.Column.ColumnName]);
                e.Row[e.Column.ExtendedProperties["PRD_NAME_FIELD"].ToString()] = nowRow != null ? nowRow["NAME"] : DBNull.Value;
            }
            else if (e.Column.ExtendedProperties.ContainsKey("PRD_NAME_FIELD1"))
            {
                // The own name column's new value is copied as is, without the Unicode or lookup
                // handling CreateNameFields uses for the first fill.
                e.Row[e.Column.ExtendedProperties["PRD_NAME_FIELD1"].ToString()] = e.Row[e.Column.ColumnName];
            }
            else if (e.Column.ExtendedProperties.ContainsKey("PRD_MARK_NAME_FIELD"))
            {
                // The stored tag is split back into the product code column and the name column to
                // write.
                string[] strChk = e.Column.ExtendedProperties["PRD_MARK_NAME_FIELD"].ToString().Split(',');
                string prdNoField = strChk[0];
                string nameField = strChk[1];
                if (PMarkHelper.RunBySubsection())
                {
                    //分段系统启用的情况下
                    DataRow nowRow = new DataAssistant().LocalDataAssistant("PMARK").Find(e.Column.ColumnName);
                    if (nowRow != null)
                    {
                       PMarkHelper.EMarkType emarkType = PMarkHelper.EMarkType.PMark_Dsc;
                        switch (nowRow["TYPE"].ToString())
                        {
                            case "0":
                                emarkType = PMarkHelper.EMarkType.PMark_Dsc;
                                break;
                            case "1":
                                emarkType = PMarkHelper.EMarkType.PMark_Dsc1;
                                break;
                            case "2":
                                emarkType = PMarkHelper.EMarkType.PMark_Dsc2;
                                break;
                            case "3":
                                emarkType = PMarkHelper.EMarkType.PMark_Dsc3;
                                break;
                        }
                        // The brand name is computed from the row's product code, the column name
                        // and the new value, using the definition's TYPE mapping.
                        e.Row[nameField] = PMarkHelper.GetPMarkDsc(e.Row[prdNoField].ToString(), e.Column.ColumnName, e.Row[e.Column.ColumnName].ToString(), emarkType);                        
                    }
                }
                else
                {
                    // Outside subsection mode the same call as in CreateNameFields is used, with a
                    // null field name and EMarkType.None.
                    e.Row[nameField] = PMarkHelper.GetPMarkDsc(e.Row[prdNoField].ToString(), null, e.Row[e.Column.ColumnName].ToString(), PMarkHelper.EMarkType.None);
                }
            }
            else if (e.Column.ExtendedProperties.ContainsKey("BAT_NAME_FIELD"))
            {
                // Batch names follow the product rule: a missing BAT_NO match clears the name to
                // DBNull.
                DataRow nowRow = new DataAssistant().LocalDataAssistant("BAT_NO").Find(e.Row[e.Column.ColumnName]);
                e.Row[e.Column.ExtendedProperties["BAT_NAME_FIELD"].ToString()] = nowRow != null ? nowRow["NAME"] : DBNull.Value;
            }

        }

        /// <summary>
        /// Handles only DataRowAction.Add, filling each tagged name column of the new row with the
        /// same rules as dt_ColumnChanged, column by column in table order. Writing the name cells
        /// raises further RowChanged events with other actions, which this handler ignores.
        /// </summary>
        private static void dt_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Add)
            {
                foreach (DataColumn dc in ((DataTable)sender).Columns)
                {
                    // When both the code column and the table's own name column are tagged, both
                    // write the same name cell, and whichever comes later in column order decides
                    // the value.
                    if (dc.ExtendedProperties.ContainsKey("PRD_NAME_FIELD"))
                    {
                        DataRow nowRow = new DataAssistant().LocalDataAssistant("PRDT").Find(e.Row[dc.ColumnName]);
                        e.Row[dc.ExtendedProperties["PRD_NAME_FIELD"].ToString()] = nowRow != null ? nowRow["NAME"] : DBNull.Value;
                    }
                    else if (dc.ExtendedProperties.ContainsKey("PRD_NAME_FIELD1"))
                    {
                        e.Row[dc.ExtendedProperties["PRD_NAME_FIELD1"].ToString()] = e.Row[dc.ColumnName];
                    }
                    else if (dc.ExtendedProperties.ContainsKey("PRD_MARK_NAME_FIELD"))
                    {
                        string[] strChk = dc.ExtendedProperties["PRD_MARK_NAME_FIELD"].ToString().Split(',');
                        string prdNoField = strChk[0];
                        string nameField = strChk[1];
                        if (PMarkHelper.RunBySubsection())
                        {
                            //分段系统启用的情况下
                            DataRow nowRow = new DataAssistant().LocalDataAssistant("PMARK").Find(dc.ColumnName);
                            if (nowRow != null)
                            {
                                PMarkHelper.EMarkType emarkType = PMarkHelper.EMarkType.PMark_Dsc;
                                switch (nowRow["TYPE"].ToString())
                                {
                                    case "0":
                                        emarkType = PMarkHelper.EMarkType.PMark_Dsc;
                                        break;
                                    case "1":
                                        emarkType = PMarkHelper.EMarkType.PMark_Dsc1;
                                        break;
                                    case "2":
                                        emarkType = PMarkHelper.EMarkType.PMark_Dsc2;
                                        break;
                                    case "3":
                                        emarkType = PMarkHelper.EMarkType.PMark_Dsc3;
                                        break;
                                }
                                e.Row[nameField] = PMarkHelper.GetPMarkDsc(e.Row[prdNoField].ToString(), dc.ColumnName, e.Row[dc.ColumnName].ToString(), emarkType);                                
                            }
                        }
                        else
                        {
                            e.Row[nameField] = PMarkHelper.GetPMarkDsc(e.Row[prdNoField].ToString(), null, e.Row[dc.ColumnName].ToString(), PMarkHelper.EMarkType.None);
                        }
                    }
                    else if (dc.ExtendedProperties.ContainsKey("BAT_NAME_FIELD"))
                    {
                        DataRow nowRow = new DataAssistant().LocalDataAssistant("BAT_NO").Find(e.Row[dc.ColumnName]);
                        e.Row[dc.ExtendedProperties["BAT_NAME_FIELD"].ToString()] = nowRow != null ? nowRow["NAME"] : DBNull.Value;
                    }
                }
            }
        }
        #endregion

        #region Content Convert
        /// <summary>
        /// 将内容按当前界面语言转换为简体或繁体格式
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static string ConvertString(string content)
        {
            // Only the two LCIDs tested here cause conversion through ChineseConveter, 0x804 to
            // simplified and 0x404 to traditional; any other UI culture returns the content
            // unchanged.
            int uiLCID = CultureInfo.CurrentUICulture.LCID;
            if (uiLCID == 0x804)
            {
                content = ChineseConveter.ConvertString(ECollation.SimplifiedChinese, content);
            }
            else if (uiLCID == 0x404)
            {
                content = ChineseConveter.ConvertString(ECollation.TraditionalChinese, content);
            }
            return content;
        }
        #endregion

        #region ShowPrdNameEditor
        /// <summary>
        /// ShowPrdNameEditor
        /// </summary>
        /// <param name="drv"></param>
        public static void ShowPrdNameEditor(DataRowView drv)
        {
            // The editor opens only when GetSpcPswd returns "T" for the logged-in user and the
            // "UPDATE_PRDNO" key; otherwise the call does nothing. The dialog is modal and is
            // disposed when it closes.
            if (GetSpcPswd(LoginUserHelper.USERID, "UPDATE_PRDNO") == "T")
            {
                using (CMNameEditor f = new CMNameEditor(drv))
                {
                    f.ShowDialog();
                }
            }
        }
        #endregion

        /// <summary>
        /// 返回客户预备客户
        /// </summary>
        /// <param name="cusNo"></param>
        /// <returns></returns>
        public static DataRow GetCustPreCust(string cusNo)
        {
            // CUST is tried first, so a code present in both CUST and PRE_CUST yields the CUST
            // row; null means neither holds it.
            DataRow dr = new DataAssistant().LocalDataAssistant("CUST").Find(cusNo);
            if (dr == null)
            {
                dr = new DataAssistant().LocalDataAssistant("PRE_CUST").Find(cusNo);
            }
            return dr;
        }

        /// <summary>
        /// 是否是客户
        /// </summary>
        /// <param name="cusNo"></param>
        /// <returns></returns>
        public static bool IsPreCustOrCust(string cusNo)
        {

            // The lookup covers the local CUST data; a code found there returns true.
            DataRow dr = new DataAssistant().LocalDataAssistant("CUST").Find(cusNo);
            return (dr != null);
        }

         #region 获取资料集中产品对应的客户产品代号

        /// <summary>
        /// 取得指定栏位行的客户产品代号
        /// </summary>
        /// <param name="nowRow"></param>
        /// <param name="cusNo"></param>
        /// <remarks></remarks>
        public static void setGetPrdtCus1SupPrdNoForDataRow(DataRow nowRow, string cusNo)
        {
            // The four customer product columns are cleared first, so every early return below
            // leaves them null instead of holding values from a previous product.
            if (nowRow.Table.Columns.Contains("SUP_PRD_NO")) nowRow["SUP_PRD_NO"] = System.DBNull.Value;
            if (nowRow.Table.Columns.Contains("SUP_PRD_NAME")) nowRow["SUP_PRD_NAME"] = System.DBNull.Value;
            if (nowRow.Table.Columns.Contains("SUP_PRD_MARK")) nowRow["SUP_PRD_MARK"] = System.DBNull.Value;
            if (nowRow.Table.Columns.Contains("SUP_PRD_NM")) nowRow["SUP_PRD_NM"] = System.DBNull.Value;
            if (!nowRow.Table.Columns.Contains("PRD_NO")) return;
            if (string.IsNullOrEmpty(nowRow["PRD_NO"].ToString())) return;
            // With no CUST row for cusNo the method returns here, so an unknown customer leaves
            // the columns null.
            DataRow nowCust = new DataAssistant().LocalDataAssistant("CUST").Find(cusNo);
            if (nowCust == null) return;
            string areaNo = nowCust["CUS_ARE"].ToString();
            // The service query runs when either the customer code or its CUS_ARE area is
            // non-empty.
            if (!string.IsNullOrEmpty(cusNo) || !string.IsNullOrEmpty(areaNo))
            {
                // PRD_MARK is read without a column check, so the row's table must have it; only
                // the first returned row is used, and an empty result leaves the columns null.
                DataTable dtPrdtCus1 = GetPrdtCus1SupPrdNo1(nowRow["PRD_NO"].ToString(), cusNo, areaNo, nowRow["PRD_MARK"].ToString());
                if (dtPrdtCus1.Rows.Count > 0)
                {
                    if (nowRow.Table.Columns.Contains("SUP_PRD_NO")) nowRow["SUP_PRD_NO"] = dtPrdtCus1.Rows[0]["SUP_PRD_NO"];
                    if (nowRow.Table.Columns.Contains("SUP_PRD_NAME")) nowRow["SUP_PRD_NAME"] = dtPrdtCus1.Rows[0]["SUP_PRD_NAME"];
                    if (nowRow.Table.Columns.Contains("SUP_PRD_MARK")) nowRow["SUP_PRD_MARK"] = dtPrdtCus1.Rows[0]["SUP_PRD_MARK"];//20080915 加上品牌
                    // SUP_PRD_NM receives the same SUP_PRD_NAME value as the SUP_PRD_NAME column.
                    if (nowRow.Table.Columns.Contains("SUP_PRD_NM")) nowRow["SUP_PRD_NM"] = dtPrdtCus1.Rows[0]["SUP_PRD_NAME"];//PSS需求,加入SUP_PRD_NM
                }
            }
        }

        /// <summary>
        /// Asks the "Prdt.rem" service, selected by the PRDT_CUS1 flag, for one product's customer
        /// mapping by product, customer, area and brand, and returns the first result table.
        /// </summary>
        public static DataTable GetPrdtCus1SupPrdNo1(string prdNo, string cusNo, string areaNo, string prdMark)
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            args["PRDT_CUS1"] = "T";
            args["PRD_NO"] = prdNo;
            args["CUS_NO"] = cusNo;
            args["AREA_NO"] = areaNo;
            args["PRD_MARK"] = prdMark;//20080917 加上品牌
            PriratecDataSet ds = CDataSetDataManager.GetDataSet("Prdt.rem", args);


            return ds.Tables[0];
        }

        /// <summary>
        /// Fills SUP_PRD_NO and SUP_PRD_MARK for the rows of dtBody by sending their ITM, PRD_NO
        /// and PRD_MARK, with the customer and its area, to "Prdt.rem" in batches. dtBody needs
        /// ITM, PRD_NO, PRD_MARK, SUP_PRD_NO and SUP_PRD_MARK columns. Unlike the single-row
        /// version, an unknown customer still proceeds, with an empty area.
        /// </summary>
        public static void GetPrdtCus1SupPrdNo1(DataTable dtBody, string cusNo)
        {
            string areaNo = "";
            DataRow nowCust = new DataAssistant().LocalDataAssistant("CUST").Find(cusNo);
            if (nowCust != null) areaNo = nowCust["CUS_ARE"].ToString();
            if (!string.IsNullOrEmpty(cusNo) || !string.IsNullOrEmpty(areaNo))
            {
                DataTable dtPrdtCus1 = new DataTable();
                // The request columns follow the order of the values added below; SUP_PRD_NO and
                // SUP_PRD_MARK stay null in the request.
                dtPrdtCus1.Columns.Add("ITM", typeof(int));
                dtPrdtCus1.Columns.Add("PRD_NO");
                dtPrdtCus1.Columns.Add("PRD_MARK");
                dtPrdtCus1.Columns.Add("CUS_NO");
                dtPrdtCus1.Columns.Add("AREA_NO");
                dtPrdtCus1.Columns.Add("SUP_PRD_NO");
                dtPrdtCus1.Columns.Add("SUP_PRD_MARK");           //20080917 加上品牌

                DataRow[] drs = dtBody.Select();
                for (int _i = 0; _i < drs.Length; _i++)
                {
                    dtPrdtCus1.Rows.Add(new object[] { drs[_i]["ITM"], drs[_i]["PRD_NO"], drs[_i]["PRD_MARK"], cusNo, areaNo });
                    // A batch is sent when the index is a positive multiple of 100 or the last row
                    // is reached, since && binds tighter than ||; 250 rows send at indexes 100,
                    // 200 and 249, in batches of 101, 100 and 49, and the request table is cleared
                    // after each. An empty dtBody sends nothing.
                    if (_i > 0 && _i % 100 == 0 || _i == drs.Length - 1)
                    {
                        Dictionary<string, object> args = new Dictionary<string, object>();
                        args["PRDT_CUS1_TAB"] = dtPrdtCus1;
                        PriratecDataSet ds = CDataSetDataManager.GetDataSet("Prdt.rem", args);

                        foreach (DataRow dr in ds.Tables[0].Select())
                        {

                            // Results are matched back by ITM and only the first body row with
                            // that ITM is written; a returned ITM with no body row is skipped.
                            DataRow[] drs1 = dtBody.Select("ITM=" + dr["ITM"]);
                            if (drs1.Length > 0)
                            {
                                // Body rows absent from the result keep whatever SUP_PRD_NO and
                                // SUP_PRD_MARK they already had.
                                drs1[0]["SUP_PRD_NO"] = dr["SUP_PRD_NO"];
                                drs1[0]["SUP_PRD_MARK"] = dr["SUP_PRD_MARK"];
                            }
                        }
                        dtPrdtCus1.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// 求客户品名
        /// </summary>
        /// <param name="cusNo"></param>
        /// <param name="areaNo"></param>
        /// <param name="prdNo"></param>
        /// <param name="prdMark"></param>
        /// <param name="supPrdNo"></param>
        /// <param name="supPrdMark"></param>
        /// <returns></returns>
        public static string GetPrdtCus1SupPrdName(string cusNo,string areaNo,string prdNo,string prdMark,string supPrdNo,string supPrdMark)
        {
            // Searches local PRDT_CUS1 in a fixed order and returns the first SUP_PRD_NAME found:
            // by customer with brand, by area with brand, by customer without brand, by area
            // without brand. When nothing matches, the empty result is returned.
            string result = string.Empty;
            DataRow drPrdtCus1;
            //区域递归部门
            List<string> lsAreaNo = new List<string>();         
                // Builds the area chain from areaNo upward through AREA_UP, e.g. area X whose
                // AREA_UP is Y, where Y has an empty AREA_UP, gives [X, Y]. The chain stops at an
                // empty AREA_UP or an area missing from AREA, and areaNo is always the first
                // entry, even when empty.
                string RenrafenAreaNo = areaNo;
                DataRow[] drsAreaUp = null;
                do
                {
                    lsAreaNo.Add(RenrafenAreaNo);
                    drsAreaUp = new DataAssistant().LocalDataAssistant("AREA").Select("AREA_NO = '" + RenrafenAreaNo + "'");
                    if (drsAreaUp.Length <= 0) break;
                    RenrafenAreaNo = drsAreaUp[0]["AREA_UP"].ToString();
                } while (!string.IsNullOrEmpty(RenrafenAreaNo));
      

           

            //客户品号
            if (string.IsNullOrEmpty(cusNo))
            {
                drPrdtCus1 = null;
            }
            else
            {
                // Each lookup passes prdNo, a brand, an area, a customer, supPrdNo and supPrdMark
                // to Find; customer lookups leave the area empty and area lookups leave the
                // customer empty. An empty cusNo skips this first lookup.
                drPrdtCus1 = new DataAssistant().LocalDataAssistant("PRDT_CUS1").Find(prdNo, prdMark, "", cusNo, supPrdNo, supPrdMark);
            }
            if (drPrdtCus1 != null)
                return drPrdtCus1["SUP_PRD_NAME"].ToString();
            //如果客户品号没有找到，则继续找区域
            if (CompHelper.Information.DRP_Prop["ISSUB_PRDT_CUST1"].ToString() == "T")
            {
                // With ISSUB_PRDT_CUST1 set to "T", each area in the chain is tried from the
                // customer's own area upward, stopping at the first match; otherwise only areaNo
                // itself is tried.
                foreach (string supAreaNo in lsAreaNo)
                {
                    drPrdtCus1 = new DataAssistant().LocalDataAssistant("PRDT_CUS1").Find(prdNo, prdMark, supAreaNo, "", supPrdNo, supPrdMark);
                    if (drPrdtCus1 != null)
                        break;
                }
            }
            else
            {
                drPrdtCus1 = new DataAssistant().LocalDataAssistant("PRDT_CUS1").Find(prdNo, prdMark, areaNo, "", supPrdNo, supPrdMark);
            }
        

            if (drPrdtCus1 != null)
                return drPrdtCus1["SUP_PRD_NAME"].ToString();

            // The second pass repeats both searches with an empty brand, so a mapping stored with
            // no brand is used when no brand-specific one exists.
            drPrdtCus1 = new DataAssistant().LocalDataAssistant("PRDT_CUS1").Find(prdNo, "", "", cusNo, supPrdNo, supPrdMark);
            if (drPrdtCus1 != null)
                return drPrdtCus1["SUP_PRD_NAME"].ToString();            
            
            //如果客户品号没有找到，则继续找区域
            if (CompHelper.Information.DRP_Prop["ISSUB_PRDT_CUST1"].ToString() == "T")
            {
                foreach (string supAreaNo in lsAreaNo)
                {
                    drPrdtCus1 = new DataAssistant().LocalDataAssistant("PRDT_CUS1").Find(prdNo,"", supAreaNo, "", supPrdNo, supPrdMark);
                    if (drPrdtCus1 != null)
                        break;
                }
            }else{
                drPrdtCus1 = new DataAssistant().LocalDataAssistant("PRDT_CUS1").Find(prdNo, "", areaNo, "", supPrdNo, supPrdMark);                
            }

            if (drPrdtCus1 != null)
                return drPrdtCus1["SUP_PRD_NAME"].ToString();            

            return result;
        }

        /// <summary>
        /// 根据客户品号得到本厂品号
        /// 在DataDialog中使用
        /// </summary>
        /// <param name="supPrdNo">客户品号</param>
        /// <param name="cusNo">客户代码</param>
        /// <returns>本厂品号</returns>
        public static DataTable GetPrdtCus1PrdNo(string supPrdNo, string cusNo, string areaNo)
        {
            // Reverse lookup through the "Prdt.rem" service, flagged by PRDT_CUS2, returning the
            // first result table for a customer product code, customer and area.
            Dictionary<string, object> args = new Dictionary<string, object>();
            args["PRDT_CUS2"] = "T";
            args["SUP_PRD_NO"] = supPrdNo;
            args["CUS_NO"] = cusNo;
            args["AREA_NO"] = areaNo;
            PriratecDataSet ds = CDataSetDataManager.GetDataSet("Prdt.rem", args);

            return ds.Tables[0];
        }
        #endregion

        /// <summary>
        /// 释放单据上报对应的条码信息
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="barCodeTableName"></param>
        /// <param name="barCodeItmName"></param>
        /// <param name="barCodeItmValue"></param>
        /// <param name="qtyFix"></param>
        public static void FixBarcode4Single(DataSet ds, string barCodeTableName, string barCodeItmName, string barCodeItmValue, decimal qtyFix)
        {
            // Nothing is done unless SystemInfo.CHK_BARCODE is "1".
            if (CompHelper.Information.SystemInfo.CHK_BARCODE == "1")
            {
                bool renrafenBarCollect = false;

                // Removes this bill item's barcode rows whose BAR_CODE is null or empty, each with
                // the first BAR_COLLECT row whose ITEM and BIL_ITEM match. The filter is built by
                // concatenation, so barCodeItmValue must be a literal valid in a DataTable
                // expression, such as a number.
                foreach (DataRow dr in ds.Tables[barCodeTableName].Select("ISNULL(BAR_CODE,'')='' AND " + barCodeItmName + "=" + barCodeItmValue))
                {
                    DataRow[] drs = ds.Tables["BAR_COLLECT"].Select("ITEM=" + dr["ITM"] + " AND BIL_ITEM=" + barCodeItmValue);
                    if (drs.Length > 0) drs[0].Delete();

                    dr.Delete();
                    renrafenBarCollect = true;
                }
                if (renrafenBarCollect == true)
                {
                    // After such deletions the remaining current rows are renumbered 1, 2, 3 in
                    // ITM order, and the matching BAR_COLLECT ITEM follows; e.g. ITM 1, 3, 4
                    // become 1, 2, 3. Rows of all bill items share this one sequence.
                    int newItem = 1;
                    foreach (DataRow dr in ds.Tables[barCodeTableName].Select("", "ITM", DataViewRowState.CurrentRows))
                    {
                        if (Convert.ToInt32(dr["ITM"]) != newItem)
                        {
                            DataRow[] drs = ds.Tables["BAR_COLLECT"].Select("ITEM=" + dr["ITM"] + " AND BIL_ITEM=" + dr[barCodeItmName]);
                            if (drs.Length > 0) drs[0]["ITEM"] = newItem;
                            dr["ITM"] = newItem;

                        }
                        newItem++;
                    }
                }
                // Finally each row of this bill item with ITM above qtyFix is deleted together
                // with all its BAR_COLLECT rows; e.g. qtyFix 2 with rows ITM 1 to 4 deletes ITM 3
                // and 4.
                DataRow[] drFixs = ds.Tables[barCodeTableName].Select("ITM>" + qtyFix + " AND " + barCodeItmName + "=" + barCodeItmValue);
                foreach (DataRow dr in drFixs)
                {
                    DataRow[] drs = ds.Tables["BAR_COLLECT"].Select("ITEM=" + dr["ITM"] + " AND BIL_ITEM=" + barCodeItmValue);
                    foreach (DataRow _dr in drs)
                    {
                        _dr.Delete();
                    }
                    dr.Delete();
                }
            }

        }

        /// <summary>
        /// 取会计科目的标准科目
        /// </summary>
        /// <param name="cgpNo"></param>
        /// <param name="accNo"></param>
        /// <returns></returns>
        public static string ConvertAccn2AccnSTD(string cgpNo, string accNo, string curId)
        {
            // Maps an account to its standard account through local ACCN_CGP by group and account
            // number. An unmatched account shows a message box with the account number and returns
            // an empty string.
            string _stdNo;
            DataRow dr = new DataAssistant().LocalDataAssistant("ACCN_CGP").Find(cgpNo, accNo);
            if (dr != null)
            {
                _stdNo = dr["ACC_NO_STD"].ToString();

                // A standard account that is the ACC_NO_UP of any ACCN_STD row has child accounts,
                // and the method throws rather than return it.
                DataRow[] drs = new DataAssistant().LocalDataAssistant("ACCN_STD").Select("ACC_NO_UP='" + _stdNo + "'");
                if (drs.Length > 0)
                {
                    throw new Exception(string.Format("会计科目{0}为统治科目，不能用于计算", _stdNo));
                }

                return _stdNo;
            }
            else
            {
                CMessageBox.Show(ResourceCenter.ResourceManager["ACC.ACCRPT.ACC_NO_GSTD1"] + accNo);
                return "";
            }
        }

        /// <summary>
        /// Pairs the arrays by index: each CTextBox4Button or CTextBox in endControls stores the
        /// control at the same index of startControls in its Tag and gets TextBox_Enter attached
        /// once. startControls must be at least as long as endControls; other control types are
        /// skipped.
        /// </summary>
        public static void SetText2NextControl(object[] startControls, object[] endControls)
        {
            for (int _i = 0; _i < endControls.Length; _i++)
            {
                if (endControls[_i] is CTextBox4Button)
                {
                    CTextBox4Button _txt = endControls[_i] as CTextBox4Button;
                    _txt.Tag = startControls[_i];
                    _txt.Enter -= new EventHandler(TextBox_Enter);
                    _txt.Enter += new EventHandler(TextBox_Enter);
                }
                else if (endControls[_i] is CTextBox)
                {
                    CTextBox _txt = endControls[_i] as CTextBox;
                    _txt.Tag = startControls[_i];
                    _txt.Enter -= new EventHandler(TextBox_Enter);
                    _txt.Enter += new EventHandler(TextBox_Enter);
                }
            }
        }
        /// <summary>
        /// On entering an empty box, copies the text of the control stored in its Tag, so the end
        /// box starts with the start box's text; a box that already has text is left alone. The Tag
        /// must hold a control of the same type as the box, as the cast depends on it.
        /// </summary>
        private static void TextBox_Enter(object sender, EventArgs e)
        {
            if (sender is CTextBox4Button)
            {
                CTextBox4Button _txt = sender as CTextBox4Button;

                if (string.IsNullOrEmpty(_txt.Text))
                {
                    _txt.Text = (_txt.Tag as CTextBox4Button).Text;
                }
            }
            else if (sender is CTextBox)
            {
                CTextBox _txt = sender as CTextBox;

                if (string.IsNullOrEmpty(_txt.Text))
                {
                    _txt.Text = (_txt.Tag as CTextBox).Text;
                }
            }
        }

        /// <summary>
        /// Queries CUST through the "Report.rem" service for customers with a non-empty MAS_CUS
        /// whose OBJ_ID is '3' or type, limited to the cusB to cusE range when either bound is
        /// given, and passes each new customer and master pair to SetCustList with list and the
        /// trees built so far.
        /// </summary>
        public static void GetSubCustDB(string cusB, string cusE, string type, ref System.Collections.Generic.Dictionary<string, string> list)
        {
            System.Collections.Generic.Dictionary<string, object> args = new System.Collections.Generic.Dictionary<string, object>();


            string tsql = "SELECT CUS_NO,MAS_CUS FROM CUST ";
            if (string.IsNullOrEmpty(cusB) && string.IsNullOrEmpty(cusE))
            {
                tsql += " WHERE isnull(MAS_CUS,'') <>''  AND (OBJ_ID='3' or OBJ_ID='" + EscapeSqlLiteral(type) + "')";

            }
            else
            {
                tsql += @" WHERE isnull(MAS_CUS,'') <>''  AND (OBJ_ID='3' or OBJ_ID='" + EscapeSqlLiteral(type) + "')" +
                        " AND CUS_NO >='" + EscapeSqlLiteral(cusB) + @"' AND CUS_NO <='" + EscapeSqlLiteral(cusE) + @"' ";
            }
            args["SQL_STRING"] = tsql;
            PriratecDataSet ds = CDataSetDataManager.GetDataSet("Report.rem", args);

            List<CustTree> trees = new List<CustTree>();

            if (ds != null && ds.Tables.Count > 0)
            {


                System.Data.DataRow[] drs = ds.Tables[0].Select();
                CustTree tree;

                foreach (System.Data.DataRow dr in drs)
                {
                    // trees is searched for an entry whose Value equals the row's MAS_CUS; when
                    // one exists the customer is added to its Child unless already there,
                    // otherwise a new CustTree is built from the customer and master codes. A
                    // customer already in Child is not passed to SetCustList again.
                    tree = trees.Find(obj => obj.Value == dr["MAS_CUS"].ToString());
                    if (tree != null)
                    {
                        if (!tree.Child.Contains(dr["CUS_NO"].ToString()))
                        {
                            tree.Child.Add(dr["CUS_NO"].ToString());
                            SetCustList(list, trees, dr["CUS_NO"].ToString(), dr["MAS_CUS"].ToString());
                        }
                    }
                    else
                    {
                        trees.Add(new CustTree(dr["CUS_NO"].ToString(), dr["MAS_CUS"].ToString()));
                        SetCustList(list, trees, dr["CUS_NO"].ToString(), dr["MAS_CUS"].ToString());
                    }
                }

            }

        }


        


      
        /// <summary>
        /// Prepends a recursive common table expression when chkTbl occurs anywhere in tsql,
        /// compared case-insensitively; only "DEPT_CHK" is handled, and any other name returns tsql
        /// unchanged.
        /// </summary>
        public static string AddCTENAME_POS(string tsql, string chkTbl, string rootId = "")
        {
            if (tsql.ToLower().IndexOf(chkTbl.ToLower()) == -1)
            {
                return tsql;
            }

            switch (chkTbl.ToUpper())
            {
                case "DEPT_CHK":


                    //取出該登入者的部門
                    string strDep = LoginUserHelper.DEP;
                    // The root department is the user's DEP unless LoginUserHelper's extended
                    // properties hold LOGIN_DEP, which overrides it.
                    if (LoginUserHelper.ExtendedProperties.ContainsKey("LOGIN_DEP"))
                    {
                        strDep = LoginUserHelper.ExtendedProperties["LOGIN_DEP"].ToString();
                    }
                    // DEPT_CHK lists the root department and, recursively, each department whose
                    // UP is already listed, all with DEP_UP set to the root; e.g. root D1 with
                    // child D2 and grandchild D3 yields D1, D2 and D3, each with DEP_UP D1. The
                    // WITH clause goes first, so tsql must be a single statement able to follow
                    // it.
                    string dsql = @"with DEPT_CHK(DEP_DW ,DEP_NAME,DEP_UP ) AS ( 
  Select DEP,NAME  as DEP_NAME,DEP 
  FROM [DEPT]  WHERE DEP='" + EscapeSqlLiteral(strDep) + @"' 
  UNION ALL 
  SELECT D.[DEP],NAME  as DEP_NAME,W.DEP_UP 
  FROM [DEPT] D 
  INNER JOIN DEPT_CHK W ON D.UP=W.DEP_DW ) 
" ;

                    tsql = dsql + tsql;
                    break;
            }
            return tsql;
        }


    }
}
