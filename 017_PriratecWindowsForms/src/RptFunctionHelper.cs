/*
 * Builds and reshapes report DataSets for the Windows Forms reports. The MakeReport variants send
 * a parameter dictionary to the remote "RptFunction.rem" data manager, keep only rows that have an
 * account name, sort them by KEY_ITM then ITM, and round AMTN to the system amount precision. The
 * TidyData family then takes the table named by RepNo, rolls child amounts up into parent rows,
 * and copies the rows into a new table with rate and difference columns. It indents ACC_NAME by
 * level, blanks zero amounts and swaps the new table in for the old one, while a PlanForm dialog
 * shows progress. TidyDataSSA and TidyDataSSB instead build an "SSA" table from the ACCN, HEAD and
 * CURRE tables, netting debit and credit sums per account, object or department, and append a
 * grand total row. A tidy method can only run after its tables are in the shared PriratecDataSet
 * under the expected names, because each one reads, removes and re-adds tables by name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Priratec.Common.CommonVar;
using Priratec.RemotingManagement.Data;
using static Priratec.Global.CompHelper;
using Priratec.Global;


namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 用于应收账款，应付账款使用的函数列表
    /// </summary>
    public static class RptFunctionHelper
    {
        #region MakeReport
        #region 产生资产负债表，账户损益资料
        /// <summary>
        /// 产生资产负债表，账户损益资料
        /// </summary>
        /// <param name="RepNo"></param>        
        public static PriratecDataSet MakeReport(string RepNo, DateTime DateB, DateTime DateE, string DepNo, bool HasSubDep, string ObjID, string Obj, string ZhangID, string CaseList)
        {
            // The empty set created here is replaced by the GetDataSet result. The dictionary keys
            // are the parameter names the remote side receives, and a null or empty ObjID is sent
            // as "0" rather than as an empty value.
            PriratecDataSet _ds = new PriratecDataSet();
            Dictionary<string, object> _dic = new Dictionary<string, object>();
            _dic["REPNO"] = RepNo;
            _dic["DATEB"] = DateB;
            _dic["DATEE"] = DateE;
            _dic["DEPNO"] = DepNo;
            _dic["HASSUBDEP"] = HasSubDep;
            _dic["OBJID"] = string.IsNullOrEmpty(ObjID) ? "0" : ObjID;
            _dic["OBJ"] = Obj;
            _dic["ZHANGID"] = ZhangID;
            _dic["CASElIST"] = CaseList;
            // The returned set must contain a table named exactly RepNo; otherwise the indexer
            // below yields null and the Copy call throws a NullReferenceException before anything
            // else is done.
            _ds = CDataSetDataManager.GetDataSet("RptFunction.rem", _dic);

            DataTable dt = _ds.Tables[RepNo];
            // The copy snapshots every row so the live table can be cleared and refilled in a
            // fixed order. Rows whose ACC_NAME is null or empty are dropped, and the rest are
            // re-imported sorted by KEY_ITM then ITM. The tidy methods later pick a "first"
            // non-zero row, so they depend on this order. The copy is disposed as soon as the
            // refill ends.
            using (DataTable dtCopy = dt.Copy())
            {
                dt.Clear();
                foreach (DataRow dr in dtCopy.Select("ISNULL(ACC_NAME,'')<>''", "KEY_ITM,ITM"))
                {
                    dt.ImportRow(dr);
                }
            }

            // Each AMTN is parsed (unparseable or null becomes 0) and rounded to POI_AMT places by
            // the private Convert2Decimal overload. Math.Round on decimal rounds half to even, so
            // with 2 places 12.345 becomes 12.34 and 12.355 becomes 12.36.
            _ds.DecimalDigits = Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System;
            foreach (DataRow dr in dt.Select())
            {
                dr["AMTN"] = Convert2Decimal(dr["AMTN"], Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_AMT);
            }

            return _ds;
        }
        #endregion

        #region 产生资产负债表，账户损益资料
        /// <summary>
        /// Same report with no case list: the call is forwarded with an empty CaseList, so the
        /// dictionary still carries the CASElIST key.
        /// </summary>
        public static PriratecDataSet MakeReport(string RepNo, DateTime DateB, DateTime DateE, string DepNo, bool HasSubDep, string ObjID, string Obj, string ZhangID)
        {
            return MakeReport(RepNo, DateB, DateE, DepNo, HasSubDep, ObjID, Obj, ZhangID, string.Empty);
        }
        #endregion


        #region 产生整理资料,指定日期,年度 不控制部门
        /// <summary>
        /// This overload is keyed by SQLWHERE, DATEFIELD, date and account ranges, VOHID and
        /// OBJ_LIST instead of a report number. It does no row filtering or sorting; every returned
        /// table, whatever its name, is handed to CommonHelper.FormatDataSetAmtnPoi.
        /// </summary>
        public static PriratecDataSet MakeReport(string sqlWhere, string DateField, DateTime DateB, DateTime DateE, string AccNoB, string AccNoE, string VohId, string obj_list)
        {
            PriratecDataSet _ds = new PriratecDataSet();
            Dictionary<string, object> _dic = new Dictionary<string, object>();
            _dic["SQLWHERE"] = sqlWhere;
            _dic["DATEFIELD"] = DateField;
            _dic["DATEB"] = DateB;
            _dic["DATEE"] = DateE;
            _dic["ACCNOB"] = AccNoB;
            _dic["ACCNOE"] = AccNoE;
            _dic["VOHID"] = VohId;
            _dic["OBJ_LIST"] = obj_list;
            _ds = CDataSetDataManager.GetDataSet("RptFunction.rem", _dic);
            foreach (DataTable dt in _ds.Tables)
            {
                CommonHelper.FormatDataSetAmtnPoi(dt);
            }
            return _ds;
        }
        #endregion
        #endregion

        #region TidyData
        #region 整理报表资料
        /// <summary>
        /// 整理报表资料
        /// </summary>
        public static void TidyData(PriratecDataSet _ds, string RepNo)
        {
            // The dialog is shown non-modally, so the calculation keeps running on the same
            // thread. The Refresh calls inside the loop repaint it on each row, and the using
            // block closes it when tidying ends or throws.
            using (PlanForm dlg = new PlanForm())
            {
                dlg.ProgressBar1.Minimum = 0;
                // Maximum is the row count of the source table, while the loop below steps Value
                // once per row of the merged table, so the two counts have to agree for the bar to
                // end full.
                dlg.ProgressBar1.Maximum = Convert.ToInt32(_ds.Tables[RepNo].Rows.Count);
                dlg.Show();
                dlg.Group1.Text = "开始计算...";
                dlg.Group2.Visible = false;
                dlg.Invalidate();

                DataTable dtOrg = _ds.Tables[RepNo];
                decimal amtnTotal = new decimal(0);
                // The base for RATE1 is read before the roll-up, from the non-zero row with the
                // highest KEY_ITM and then the highest ITM. Example: non-zero rows (KEY_ITM 1, ITM
                // 5, 100), (2, 3, 400) and (2, 7, 250) give a total of 250. With no non-zero row
                // the total stays 0 and every RATE1 becomes 0.
                DataRow[] drs1 = dtOrg.Select("AMTN<>0", "KEY_ITM DESC,ITM DESC");
                if (drs1.Length > 0) amtnTotal = Convert2Decimal(drs1[0]["AMTN"]);

                //按report.cls分类汇总金额(含预算)
                GroupUpWithCls(dtOrg, "AMTN");
                // The budget column is rolled up under its source name AMTNBUDGET, because
                // GroupUpWithCls looks the field up by that name. The rename must come after both
                // roll-ups and before the Merge below, so the values land in the new table's
                // AMTN_BUDGET column.
                GroupUpWithCls(dtOrg, "AMTNBUDGET");
                dtOrg.Columns["AMTNBUDGET"].ColumnName = "AMTN_BUDGET";

                //创建临时资料表
                DataTable dt = new DataTable(RepNo);
                // The new table fixes the column order and types. Merge matches columns by name
                // and, by default, adds any source column not declared here, so extra columns from
                // the server still reach the report.
                dt.Columns.Add("ITM", typeof(int));
                dt.Columns.Add("KEY_ITM", typeof(int));
                dt.Columns.Add("CLS", typeof(int));
                dt.Columns.Add("REL_CLS", typeof(int));
                dt.Columns.Add("UP", typeof(string));
                dt.Columns.Add("ACC_NO", typeof(string));
                dt.Columns.Add("ACC_NAME", typeof(string));
                dt.Columns.Add("AMTN", typeof(decimal));
                dt.Columns.Add("AMTN_SUB", typeof(decimal));
                dt.Columns.Add("AMTN_SUM", typeof(decimal));
                dt.Columns.Add("RATE1", typeof(decimal));
                dt.Columns.Add("AMTN_BUDGET", typeof(decimal));
                dt.Columns.Add("AMTN_DIFF", typeof(decimal));
                dt.Columns.Add("RATE2", typeof(decimal));
                dt.Columns.Add("SEG3", typeof(string));
                dt.Columns.Add("SEG2", typeof(string));
                // ITM auto-increments from 1 and is the primary key. During Merge, source rows are
                // matched on ITM, so two source rows with the same ITM end up as a single row.
                dt.Columns["ITM"].AutoIncrement = true;
                dt.Columns["ITM"].AutoIncrementSeed = 1;
                dt.PrimaryKey = new DataColumn[] { dt.Columns["ITM"] };

                dt.Merge(dtOrg);

                // The list is built after Merge so it also covers decimal columns that Merge
                // added. It drives the zero-to-DBNull pass at the end of each row, which makes
                // zero amounts print as blanks.
                List<string> decimalHeaders = new List<string>();
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dc.DataType == typeof(decimal)) decimalHeaders.Add(dc.ColumnName);
                }

                //进阶显示
                string rel_cls, seg3, name, seg2;
                int intRel_cls;
                int intPad;
                // Select() with no arguments returns a separate array of rows, so the values can
                // be rewritten inside the loop without disturbing the enumeration.
                foreach (DataRow dr in dt.Select())
                {
                    dlg.Group1.Text = Convert.ToString(dr["ACC_NAME"]);
                    dlg.ProgressBar1.Value += 1;
                    dlg.Refresh();
                    dlg.Invalidate();

                    // RATE1 is the row amount as a percentage of the base total, taken before the
                    // SEG2 switch moves AMTN. For example, AMTN 50 with a total of 250 gives 20. A
                    // zero total stores 0 and avoids a division by zero.
                    dr["RATE1"] = amtnTotal != 0 ? Convert2Decimal(dr["AMTN"]) / amtnTotal * 100 : 0;
                    // With a non-zero budget, AMTN_DIFF is budget minus amount and RATE2 is amount
                    // over budget times 100: budget 200 with amount 150 gives 50 and 75. With a
                    // zero budget, AMTN_DIFF gets that zero and RATE2 is fixed at 100.
                    if (Convert2Decimal(dr["AMTN_BUDGET"]) != 0)
                    {
                        dr["AMTN_DIFF"] = Convert2Decimal(dr["AMTN_BUDGET"]) - Convert2Decimal(dr["AMTN"]);
                        dr["RATE2"] = Convert2Decimal(dr["AMTN"]) / Convert2Decimal(dr["AMTN_BUDGET"]) * 100;
                    }
                    else
                    {
                        dr["AMTN_DIFF"] = Convert2Decimal(dr["AMTN_BUDGET"]);
                        dr["RATE2"] = 100;
                    }
                    // Convert.ToString turns DBNull into an empty string, so a null REL_CLS leaves
                    // intRel_cls at 0 and the row gets no indentation. A non-numeric REL_CLS makes
                    // Convert.ToInt16 throw.
                    rel_cls = Convert.ToString(dr["REL_CLS"]);
                    seg3 = Convert.ToString(dr["SEG3"]);
                    name = Convert.ToString(dr["ACC_NAME"]);
                    seg2 = Convert.ToString(dr["SEG2"]);

                    intRel_cls = 0;
                    if (!string.IsNullOrEmpty(rel_cls))
                    {
                        intRel_cls = Convert.ToInt16(rel_cls);
                    }

                    #region 按照SEG2分别填入AMTN,AMTN_SUB,AMTN_SUM
                    // SEG2 decides which of three columns shows the amount. "1" leaves it in AMTN
                    // and "2" moves it to AMTN_SUB. Empty moves it to AMTN_SUB for REL_CLS 3 or 4,
                    // to AMTN_SUM for REL_CLS below 3, and leaves it in AMTN for REL_CLS above 4.
                    // Any other value moves it to AMTN_SUM. Each move writes 0 into AMTN, which
                    // the blanking pass then turns into DBNull.
                    switch (seg2)
                    {
                        case "1": break;
                        case "2":
                            dr["AMTN_SUB"] = dr["AMTN"];
                            dr["AMTN"] = 0;
                            break;
                        case "":
                            if (4 == intRel_cls || intRel_cls == 3)
                            {
                                dr["AMTN_SUB"] = dr["AMTN"];
                                dr["AMTN"] = 0;
                            }
                            else if (intRel_cls < 3)
                            {
                                dr["AMTN_SUM"] = dr["AMTN"];
                                dr["AMTN"] = 0;
                            }
                            break;
                        default:
                            dr["AMTN_SUM"] = dr["AMTN"];
                            dr["AMTN"] = 0;
                            break;
                    }
                    #endregion

                    // Indentation applies only for REL_CLS above 0. With SEG3 empty or 0, the pad
                    // is fixed: 6 spaces above level 4, 4 at level 4, 2 at level 3 and none at
                    // levels 1 and 2. Otherwise the pad is (REL_CLS - 1) * SEG3, so REL_CLS 3 with
                    // SEG3 2 gives 4 spaces. PadLeft to Length + pad adds exactly that many
                    // leading spaces.
                    if (intRel_cls > 0)
                    {
                        #region 名称显示方式的处理
                        if (string.IsNullOrEmpty(seg3) || Convert.ToInt16(seg3) == 0)
                        {
                            intPad = 0;
                            if (intRel_cls > 4)
                                intPad = 6;
                            else if (intRel_cls == 4)
                                intPad = 4;
                            else if (intRel_cls == 3)
                                intPad = 2;
                            dr["ACC_NAME"] = name.PadLeft(name.Length + intPad);
                        }
                        else
                        {
                            intPad = (intRel_cls - 1) * Convert.ToInt16(seg3);
                            dr["ACC_NAME"] = name.PadLeft(name.Length + intPad);
                        }
                        #endregion
                    }

                    foreach (string secHeader in decimalHeaders.ToArray())
                    {
                        // DBNull is tested first because Convert.ToDecimal throws on DBNull. Every
                        // remaining decimal column that equals 0 is then cleared.
                        if ((!(dr[secHeader] is DBNull)) && Convert.ToDecimal(dr[secHeader]) == 0) dr[secHeader] = DBNull.Value;
                    }
                }//foreach
                // The source table is removed before the new one is added, because both are named
                // RepNo and a DataSet cannot hold two tables with the same name.
                _ds.Tables.Remove(dtOrg);
                _ds.Tables.Add(dt);

            }//using-end
        }
        #endregion

        #region 整理报表资料
        /// <summary>
        /// 整理报表资料
        /// </summary>
        public static void TidyData(PriratecDataSet _ds, string RepNo, string DepNo)
        {
            // DepNo with its single quotes stripped becomes the suffix of the renamed columns
            // below. For example, "'D01'" gives AMTN__D01.
            string dep = DepNo.Replace("'","");
            using (PlanForm dlg = new PlanForm())
            {
                dlg.ProgressBar1.Minimum = 0;
                dlg.ProgressBar1.Maximum = Convert.ToInt32(_ds.Tables[RepNo].Rows.Count);
                dlg.Show();
                dlg.Group1.Text = "开始计算...";
                dlg.Group2.Visible = false;
                dlg.Invalidate();

                DataTable dtOrg = _ds.Tables[RepNo];
                DataRow[] drs1 = dtOrg.Select("AMTN<>0", "KEY_ITM DESC,ITM DESC");
                if (drs1.Length > 0) 
                    Convert2Decimal(drs1[0]["AMTN"]);

                //按report.cls分类汇总金额(含预算)
                GroupUpWithCls(dtOrg, "AMTN");
                GroupUpWithCls(dtOrg, "AMTNBUDGET");
                dtOrg.Columns["AMTNBUDGET"].ColumnName = "AMTN_BUDGET";

                //创建临时资料表
                DataTable dt = new DataTable(RepNo);
                // This layout has no AMTN_SUB or AMTN_SUM, and this overload never assigns RATE1.
                // RATE1 therefore keeps whatever Merge brought in and is blanked when it is zero.
                dt.Columns.Add("ITM", typeof(int));
                dt.Columns.Add("KEY_ITM", typeof(int));
                dt.Columns.Add("CLS", typeof(int));
                dt.Columns.Add("REL_CLS", typeof(int));
                dt.Columns.Add("UP", typeof(string));
                dt.Columns.Add("SEG3", typeof(string));
                dt.Columns.Add("SEG2", typeof(string));
                dt.Columns.Add("ACC_NO", typeof(string));
                dt.Columns.Add("ACC_NAME", typeof(string));
                dt.Columns.Add("AMTN", typeof(decimal));
                dt.Columns.Add("RATE1", typeof(decimal));
                dt.Columns.Add("AMTN_BUDGET", typeof(decimal));
                dt.Columns.Add("AMTN_DIFF", typeof(decimal));
                dt.Columns.Add("RATE2", typeof(decimal));
                dt.Columns["ITM"].AutoIncrement = true;
                dt.Columns["ITM"].AutoIncrementSeed = 1;
                dt.PrimaryKey = new DataColumn[] { dt.Columns["ITM"] };

                dt.Merge(dtOrg);

                List<string> decimalHeaders = new List<string>();
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dc.DataType == typeof(decimal)) decimalHeaders.Add(dc.ColumnName);
                }

                //进阶显示
                string rel_cls, seg3, name, seg2;
                int intRel_cls;
                int intPad;
                foreach (DataRow dr in dt.Select())
                {
                    dlg.Group1.Text = Convert.ToString(dr["ACC_NAME"]);
                    dlg.ProgressBar1.Value += 1;
                    dlg.Refresh();
                    dlg.Invalidate();

                   
                    // Budget difference and RATE2 follow the same rule as in the single-report
                    // overload: a zero budget gives a difference of 0 and a rate of 100.
                    if (Convert2Decimal(dr["AMTN_BUDGET"]) != 0)
                    {
                        dr["AMTN_DIFF"] = Convert2Decimal(dr["AMTN_BUDGET"]) - Convert2Decimal(dr["AMTN"]);
                        dr["RATE2"] = Convert2Decimal(dr["AMTN"]) / Convert2Decimal(dr["AMTN_BUDGET"]) * 100;
                    }
                    else
                    {
                        dr["AMTN_DIFF"] = Convert2Decimal(dr["AMTN_BUDGET"]);
                        dr["RATE2"] = 100;
                    }
                    rel_cls = Convert.ToString(dr["REL_CLS"]);
                    seg3 = Convert.ToString(dr["SEG3"]);
                    name = Convert.ToString(dr["ACC_NAME"]);
                    seg2 = Convert.ToString(dr["SEG2"]);

                    intRel_cls = 0;
                    if (!string.IsNullOrEmpty(rel_cls))
                    {
                        intRel_cls = Convert.ToInt16(rel_cls);
                    }



                    // There is no SEG2 switch in this overload, so amounts stay in AMTN and only
                    // the name indentation is applied.
                    if (intRel_cls > 0)
                    {
                        #region 名称显示方式的处理
                        if (string.IsNullOrEmpty(seg3) || Convert.ToInt16(seg3) == 0)
                        {
                            intPad = 0;
                            if (intRel_cls > 4)
                                intPad = 6;
                            else if (intRel_cls == 4)
                                intPad = 4;
                            else if (intRel_cls == 3)
                                intPad = 2;
                            dr["ACC_NAME"] = name.PadLeft(name.Length + intPad);
                        }
                        else
                        {
                            intPad = (intRel_cls - 1) * Convert.ToInt16(seg3);
                            dr["ACC_NAME"] = name.PadLeft(name.Length + intPad);
                        }
                        #endregion
                    }

                    foreach (string secHeader in decimalHeaders.ToArray())
                    {
                        if ((!(dr[secHeader] is DBNull)) && Convert.ToDecimal(dr[secHeader]) == 0) dr[secHeader] = DBNull.Value;
                    }

                }//foreach

                // The columns are renamed after the loop, because the loop addresses them by their
                // plain names. The budget and difference names also lose an underscore:
                // AMTN_BUDGET becomes AMTNBUDGET__ plus the suffix, and AMTN_DIFF becomes
                // AMTNDIFF__ plus the suffix.
                dt.Columns["AMTN"].ColumnName = "AMTN__" + dep;
                dt.Columns["RATE1"].ColumnName = "RATE1__" + dep;

                dt.Columns["AMTN_BUDGET"].ColumnName = "AMTNBUDGET__" + dep;
                dt.Columns["AMTN_DIFF"].ColumnName = "AMTNDIFF__" + dep;
                dt.Columns["RATE2"].ColumnName = "RATE2__" + dep;


                _ds.Tables.Remove(dtOrg);
                _ds.Tables.Add(dt);

            }//using-end
        }
        #endregion

        #region 整理报表资料
        /// <summary>
        /// 整理报表资料
        /// </summary>
        public static void TidyData(PriratecDataSet _ds, string RepNo, int Month)
        {
            using (PlanForm dlg = new PlanForm())
            {
                dlg.ProgressBar1.Minimum = 0;
                dlg.ProgressBar1.Maximum = Convert.ToInt32(_ds.Tables[RepNo].Rows.Count);
                dlg.Show();
                dlg.Group1.Text = "开始计算...";
                dlg.Group2.Visible = false;
                dlg.Invalidate();

                DataTable dtOrg = _ds.Tables[RepNo];
                decimal amtnTotal = new decimal(0);
                // Unlike the first overload, the base is the first non-zero AMTN in ascending
                // KEY_ITM, ITM order. For the example rows (1,5,100), (2,3,400) and (2,7,250),
                // that base is 100.
                DataRow[] drs1 = dtOrg.Select("AMTN<>0", "KEY_ITM,ITM");
                if (drs1.Length > 0) amtnTotal = Convert2Decimal(drs1[0]["AMTN"]);
                //按report.cls分类汇总金额(含预算)
                GroupUpWithCls(dtOrg, "AMTN");

                //创建临时资料表
                DataTable dt = new DataTable(RepNo);
                // No KEY_ITM column is declared here, so Merge adds it from the source. ITM
                // auto-increments without a seed, so new keys start at the default seed of 0.
                dt.Columns.Add("ITM", typeof(int));
                dt.Columns.Add("CLS", typeof(int));
                dt.Columns.Add("REL_CLS", typeof(int));
                dt.Columns.Add("UP", typeof(string));
                dt.Columns.Add("SEG3", typeof(string));
                dt.Columns.Add("SEG2", typeof(string));

                dt.Columns.Add("ACC_NO", typeof(string));
                dt.Columns.Add("ACC_NAME", typeof(string));

                dt.Columns.Add("AMTN", typeof(decimal));
                dt.Columns.Add("RATE1", typeof(decimal));
                dt.Columns["ITM"].AutoIncrement = true;
                dt.PrimaryKey = new DataColumn[] { dt.Columns["ITM"] };

                dt.Merge(dtOrg);

                List<string> decimalHeaders = new List<string>();
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dc.DataType == typeof(decimal)) decimalHeaders.Add(dc.ColumnName);
                }

                //进阶显示
                string rel_cls, seg3, name, seg2;
                int intRel_cls;
                int intPad;
                // This loop only indents names and blanks zeros. RATE1 is derived later by a
                // column expression rather than row by row.
                foreach (DataRow dr in dt.Select())
                {
                    dlg.Group1.Text = Convert.ToString(dr["ACC_NAME"]);
                    dlg.ProgressBar1.Value += 1;
                    dlg.Refresh();
                    dlg.Invalidate();
                    
                    rel_cls = Convert.ToString(dr["REL_CLS"]);
                    seg3 = Convert.ToString(dr["SEG3"]);
                    name = Convert.ToString(dr["ACC_NAME"]);
                    seg2 = Convert.ToString(dr["SEG2"]);

                    intRel_cls = 0;
                    if (!string.IsNullOrEmpty(rel_cls))
                    {
                        intRel_cls = Convert.ToInt16(rel_cls);
                    }

                    if (intRel_cls > 0)
                    {
                        #region 名称显示方式的处理
                        if (string.IsNullOrEmpty(seg3) || Convert.ToInt16(seg3) == 0)
                        {
                            intPad = 0;
                            if (intRel_cls > 4)
                                intPad = 6;
                            else if (intRel_cls == 4)
                                intPad = 4;
                            else if (intRel_cls == 3)
                                intPad = 2;
                            dr["ACC_NAME"] = name.PadLeft(name.Length + intPad);
                        }
                        else
                        {
                            intPad = (intRel_cls - 1) * Convert.ToInt16(seg3);
                            dr["ACC_NAME"] = name.PadLeft(name.Length + intPad);
                        }
                        #endregion
                    }

                    foreach (string secHeader in decimalHeaders.ToArray())
                    {
                        if ((!(dr[secHeader] is DBNull)) && Convert.ToDecimal(dr[secHeader]) == 0) dr[secHeader] = DBNull.Value;
                    }

                }//foreach

                // AMTN is renamed AMTN__M plus the month, and RATE1 becomes a computed column over
                // it. For month 3 with a base of 250, the expression is
                // "ISNULL(AMTN__M3,0)*100/250". A zero base divides by 1, so the rate then equals
                // the amount times 100. Setting an Expression makes the column read-only and
                // replaces its stored values.
                string amtnName = "AMTN__M" + Month.ToString();
                dt.Columns["AMTN"].ColumnName = amtnName;
                dt.Columns["RATE1"].ColumnName = "RATE1__M"+Month.ToString();
                dt.Columns["RATE1__M"+Month.ToString()].Expression = "ISNULL(" + amtnName 
                    + ",0)*100/" + (amtnTotal == 0?"1":amtnTotal.ToString());

                _ds.Tables.Remove(dtOrg);
                _ds.Tables.Add(dt);

            }//using-end
        }
        #endregion

        #region 整理报表资料
        /// <summary>
        /// 整理报表资料
        /// </summary>
        public static void TidyDataCasn(PriratecDataSet _ds, string RepNo, int Month,string casNo)
        {
            using (PlanForm dlg = new PlanForm())
            {
                dlg.ProgressBar1.Minimum = 0;
                dlg.ProgressBar1.Maximum = Convert.ToInt32(_ds.Tables[RepNo].Rows.Count);
                dlg.Show();
                dlg.Group1.Text = "开始计算...";
                dlg.Group2.Visible = false;
                dlg.Invalidate();

                DataTable dtOrg = _ds.Tables[RepNo];
                decimal amtnTotal = new decimal(0);
                // As in the monthly overload, the base is the first non-zero AMTN in ascending
                // KEY_ITM, ITM order, taken before the roll-up.
                DataRow[] drs1 = dtOrg.Select("AMTN<>0", "KEY_ITM,ITM");
                if (drs1.Length > 0) amtnTotal = Convert2Decimal(drs1[0]["AMTN"]);
                //按report.cls分类汇总金额(含预算)
                GroupUpWithCls(dtOrg, "AMTN");

                //创建临时资料表
                DataTable dt = new DataTable(RepNo);

                // ITM is the key here but is not auto-incremented, so its values come only from
                // the source rows. The CAS_ITM, CAS_NO and CAS_NAME columns are filled per row in
                // the loop.
                dt.Columns.Add("ITM", typeof(int));
                dt.Columns.Add("CAS_ITM", typeof(String));
                dt.Columns.Add("CLS", typeof(int));
                dt.Columns.Add("REL_CLS", typeof(int));
                dt.Columns.Add("UP", typeof(string));
                dt.Columns.Add("SEG3", typeof(string));
                dt.Columns.Add("SEG2", typeof(string));

                dt.Columns.Add("ACC_NO", typeof(string));
                dt.Columns.Add("ACC_NAME", typeof(string));
                dt.Columns.Add("CAS_NO", typeof(string));
                dt.Columns.Add("CAS_NAME", typeof(string));

                dt.Columns.Add("AMTN", typeof(decimal));
                dt.Columns.Add("RATE1", typeof(decimal));
                dt.PrimaryKey = new DataColumn[] { dt.Columns["ITM"] };

                dt.Merge(dtOrg);

                List<string> decimalHeaders = new List<string>();
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dc.DataType == typeof(decimal)) decimalHeaders.Add(dc.ColumnName);
                }

                //进阶显示
                string rel_cls, seg3, name, seg2;
                int intRel_cls;
                int intPad;
                foreach (DataRow dr in dt.Select())
                {
                    dlg.Group1.Text = Convert.ToString(dr["ACC_NAME"]);
                    dlg.ProgressBar1.Value += 1;
                    dlg.Refresh();
                    dlg.Invalidate();

                    rel_cls = Convert.ToString(dr["REL_CLS"]);
                    seg3 = Convert.ToString(dr["SEG3"]);
                    name = Convert.ToString(dr["ACC_NAME"]);
                    seg2 = Convert.ToString(dr["SEG2"]);

                    intRel_cls = 0;
                    if (!string.IsNullOrEmpty(rel_cls))
                    {
                        intRel_cls = Convert.ToInt16(rel_cls);
                    }

                    
                    if (intRel_cls > 0)
                    {
                        #region 名称显示方式的处理
                        if (string.IsNullOrEmpty(seg3) || Convert.ToInt16(seg3) == 0)
                        {
                            intPad = 0;
                            if (intRel_cls > 4)
                                intPad = 6;
                            else if (intRel_cls == 4)
                                intPad = 4;
                            else if (intRel_cls == 3)
                                intPad = 2;
                            dr["ACC_NAME"] = name.PadLeft(name.Length + intPad);
                        }
                        else
                        {
                            intPad = (intRel_cls - 1) * Convert.ToInt16(seg3);
                            dr["ACC_NAME"] = name.PadLeft(name.Length + intPad);
                        }
                        #endregion
                    }

                    foreach (string secHeader in decimalHeaders.ToArray())
                    {
                        if ((!(dr[secHeader] is DBNull)) && Convert.ToDecimal(dr[secHeader]) == 0) dr[secHeader] = DBNull.Value;
                    }

                    // CAS_ITM joins casNo, three underscores and the row ITM, so casNo "C1" with
                    // ITM 7 gives "C1___7". The value stays distinct for each row and case number.
                    dr["CAS_ITM"] = casNo+"___"+dr["ITM"].ToString();
                    dr["CAS_NO"] = casNo;
                    // The CASN lookup runs for every row with the same key. When no record
                    // matches, CAS_NAME stays null and the row is still kept.
                    DataRow _drCasn = new DataAssistant().LocalDataAssistant("CASN").Find(casNo);
                    if (_drCasn != null)
                    {
                        dr["CAS_NAME"] = _drCasn["NAME"];
                    }

                }//foreach



                // Rename and RATE1 expression match the monthly overload. This happens after the
                // loop, so the CAS columns were already filled using the plain column names.
                string amtnName = "AMTN__M" + Month.ToString();
                dt.Columns["AMTN"].ColumnName = amtnName;
                dt.Columns["RATE1"].ColumnName = "RATE1__M" + Month.ToString();
                dt.Columns["RATE1__M" + Month.ToString()].Expression = "ISNULL(" + amtnName
                    + ",0)*100/" + (amtnTotal == 0 ? "1" : amtnTotal.ToString());

                _ds.Tables.Remove(dtOrg);
                _ds.Tables.Add(dt);

            }//using-end
        }
        #endregion




        #region 整理应收账款账龄分析报表资料
        /// <summary>
        /// 整理应收账款账龄分析报表资料
        /// </summary>
        public static void TidyDataSSA(PriratecDataSet _ds, int _cls, string _obj_level)
        {
            // ACCN, HEAD and CURRE must all be present in the set. ACCN supplies the account list
            // with ACC_NO_UP, CLS, REL_CLS, NAME and SW_OBJ. HEAD and CURRE rows are summed by
            // ACC_NO, DC and optionally OBJ.
            DataTable dtAccn = _ds.Tables["ACCN"];

            DataTable dtHEAD = _ds.Tables["HEAD"];
            DataTable dtCURRE = _ds.Tables["CURRE"];
            string ACC_NO, OBJ;
            string[] decimalHeaders;



            string[] decimalHeaders2;

            using (PlanForm dlg = new PlanForm())
            {

                DataRow[] drs = null;
                // With _cls 0 only accounts with CLS '0' are taken. Otherwise accounts whose
                // REL_CLS is at least _cls are added too; the quoted literal is converted to the
                // column's type for the comparison.
                if (_cls == 0)
                    drs = dtAccn.Select("CLS='0'");
                else
                    drs = dtAccn.Select("CLS='0' OR REL_CLS>='" + _cls.ToString() + "'");

                // The bar starts at the number of selected accounts. In detail mode it is reset to
                // the number of account/object pairs, because that loop runs once per pair.
                dlg.ProgressBar1.Minimum = 0;
                dlg.ProgressBar1.Maximum = drs.Length;
                dlg.Show();
                dlg.Group1.Text = "开始计算...";
                dlg.Group2.Visible = false;
                dlg.Invalidate();

                //组合主table SSA
                DataTable dtSSA = new DataTable("SSA");

                // dtSSA is the final layout with no computed columns. dtSSB, cloned from it, is
                // the working table; Clone copies the schema, key and auto-increment settings but
                // no rows.
                dtSSA.Columns.Add("ITM", typeof(int));
                dtSSA.Columns.Add("CLS", typeof(int));
                dtSSA.Columns.Add("REL_CLS", typeof(int));
                dtSSA.Columns.Add("UP", typeof(string));
                dtSSA.Columns.Add("ACC_NO", typeof(string));
                dtSSA.Columns.Add("ACC_NAME", typeof(string));
                dtSSA.Columns.Add("AMTN_DH", typeof(decimal));
                dtSSA.Columns.Add("AMTN_CH", typeof(decimal));
                dtSSA.Columns.Add("AMTN_DC", typeof(decimal));
                dtSSA.Columns.Add("AMTN_CC", typeof(decimal));
                dtSSA.Columns.Add("AMTN_DT", typeof(decimal));
                dtSSA.Columns.Add("AMTN_CT", typeof(decimal));

                dtSSA.Columns.Add(new DataColumn("OBJ", typeof(string)));
                dtSSA.Columns.Add(new DataColumn("OBJ_NAME", typeof(string)));
                dtSSA.Columns.Add(new DataColumn("OBJ_NAME_F", typeof(string)));
                dtSSA.Columns.Add(new DataColumn("SW_OBJ", typeof(string)));
                dtSSA.Columns.Add(new DataColumn("HJ", typeof(string)));

                dtSSA.Columns.Add("SITM", typeof(int));



                dtSSA.Columns["ITM"].AutoIncrement = true;
                dtSSA.Columns["ITM"].AutoIncrementSeed = 1;
                dtSSA.PrimaryKey = new DataColumn[] { dtSSA.Columns["ITM"] };

                // In dtSSB the two totals are computed. Whichever side is larger (DH+DC against
                // CH+CC) shows the net difference and the other shows 0. Example: DH 100, DC 30,
                // CH 0, CC 50 gives 130 against 80, so AMTN_DT is 50 and AMTN_CT is 0.
                DataTable dtSSB = dtSSA.Clone();
                dtSSB.Columns["AMTN_DT"].Expression = "IIF((ISNULL(AMTN_DH,0)+ISNULL(AMTN_DC,0))>(ISNULL(AMTN_CH,0)+ISNULL(AMTN_CC,0)),ISNULL(AMTN_DH,0)+ISNULL(AMTN_DC,0)-ISNULL(AMTN_CH,0)-ISNULL(AMTN_CC,0),0)";
                dtSSB.Columns["AMTN_CT"].Expression = "IIF((ISNULL(AMTN_DH,0)+ISNULL(AMTN_DC,0))>(ISNULL(AMTN_CH,0)+ISNULL(AMTN_CC,0)),0,ISNULL(AMTN_CH,0)+ISNULL(AMTN_CC,0)-ISNULL(AMTN_DH,0)-ISNULL(AMTN_DC,0))";


                // The four input columns are the ones rolled up by GroupUpWithCls1. The second
                // list adds the two totals and is used only for the final zero blanking.
                decimalHeaders = new string[] {
                    "AMTN_DH",
                    "AMTN_CH",
                    "AMTN_DC",
                    "AMTN_CC"
                };
                decimalHeaders2 = new string[] {
                    "AMTN_DH",
                    "AMTN_CH",
                    "AMTN_DC",
                    "AMTN_CC",
                    "AMTN_DT",
                    "AMTN_CT"
                };

                // Keying on account and object means the distinct pairs merged from HEAD and then
                // CURRE appear once each, even when both tables contain the same pair.
                DataTable dtObj = new DataTable("OBJ");
                dtObj.Columns.Add("Acc_No", typeof(string));
                dtObj.Columns.Add("OBJ", typeof(string));
                dtObj.Columns.Add("CLS", typeof(string));
                dtObj.PrimaryKey = new DataColumn[] { dtObj.Columns[0], dtObj.Columns[1] };

                //只有查看明细才需要做into obj,所以只有当_obj_level="T"时执行
                if (_obj_level == "T")
                {
                    DataTable dtSource1Obj = dtHEAD.DefaultView.ToTable(true, new string[] { "ACC_NO", "OBJ" });
                    dtObj.Merge(dtSource1Obj, true, MissingSchemaAction.AddWithKey);

                    DataTable dtSource2Obj = dtCURRE.DefaultView.ToTable(true, new string[] { "ACC_NO", "OBJ" });
                    dtObj.Merge(dtSource2Obj, true, MissingSchemaAction.AddWithKey);

                    // Every selected account with CLS above 0 that has no pair yet gets an entry
                    // with an empty OBJ, so parent accounts still produce a row in detail mode.
                    foreach (DataRow drAccn in drs)
                    {
                        if (CommonHelper.Convert2Int(drAccn["CLS"]) > 0 && dtObj.Select("ACC_NO='" + drAccn["ACC_NO"] + "'").Length == 0)
                        {
                            DataRow drObj = dtObj.NewRow();
                            drObj["ACC_NO"] = drAccn["ACC_NO"];
                            drObj["OBJ"] = "";
                            drObj["CLS"] = drAccn["CLS"];

                            dtObj.Rows.Add(drObj);
                        }
                    }

                    dlg.ProgressBar1.Maximum = dtObj.Rows.Count;
                }

                // In summary mode each selected account gives at most one row. Its HEAD debit and
                // credit are netted against each other, while its CURRE debit and credit are kept
                // gross.
                if (_obj_level != "T")
                {
                    foreach (DataRow dr in drs)
                    {
                        ACC_NO = Convert.ToString(dr["ACC_NO"]);
                        string ACC_NAME = Convert.ToString(dr["NAME"]);

                        // Compute returns DBNull when no row matches. Convert2Decimal turns that
                        // into 0, so an account without movement gets zero sums instead of an
                        // error.
                        decimal AMTN_DH = Convert2Decimal(dtHEAD.Compute("SUM(AMTN)", "ACC_NO='" + ACC_NO + "' AND DC='D'"));
                        decimal AMTN_CH = Convert2Decimal(dtHEAD.Compute("SUM(AMTN)", "ACC_NO='" + ACC_NO + "' AND DC='C'"));
                        decimal AMTN_DC = Convert2Decimal(dtCURRE.Compute("SUM(AMTN)", "ACC_NO='" + ACC_NO + "' AND DC='D'"));
                        decimal AMTN_CC = Convert2Decimal(dtCURRE.Compute("SUM(AMTN)", "ACC_NO='" + ACC_NO + "' AND DC='C'"));

                        // A row is added when the account has CLS above 0 or when HEAD or CURRE
                        // has any row for it. Leaf accounts with no movement are left out.
                        if (Convert2Int16(dr["CLS"]) > 0 || dtHEAD.Select("ACC_NO='" + ACC_NO + "'").Length + dtCURRE.Select("ACC_NO='" + ACC_NO + "'").Length > 0)
                        {
                            DataRow newRow = dtSSB.NewRow();
                            newRow["UP"] = dr["ACC_NO_UP"];
                            newRow["CLS"] = dr["CLS"];
                            newRow["REL_CLS"] = dr["REL_CLS"];
                            newRow["ACC_NO"] = ACC_NO;
                            newRow["ACC_NAME"] = dr["NAME"];
                            newRow["SW_OBJ"] = dr["SW_OBJ"];

                            // Only one HEAD side is filled: DH 300 with CH 120 stores AMTN_DH 180
                            // and leaves AMTN_CH null. Equal sums store AMTN_CH 0.
                            if (AMTN_DH > AMTN_CH)
                            {
                                newRow["AMTN_DH"] = AMTN_DH - AMTN_CH;
                            }
                            else
                            {
                                newRow["AMTN_CH"] = AMTN_CH - AMTN_DH;
                            }

                            newRow["AMTN_DC"] = AMTN_DC;
                            newRow["AMTN_CC"] = AMTN_CC;

                            dtSSB.Rows.Add(newRow);
                        }
                        dlg.Group1.Text = ACC_NAME;
                        dlg.ProgressBar1.Value += 1;
                        dlg.Refresh();
                        dlg.Invalidate();
                    }
                }
                else if (_obj_level == "T")
                {
                    // Detail mode walks the pairs sorted by account and object. The ISNULL(OBJ,'')
                    // filters make an empty OBJ pair match source rows whose OBJ is either null or
                    // empty.
                    foreach (DataRow drObj in dtObj.Select("", "ACC_NO,OBJ"))
                    {
                        ACC_NO = Convert.ToString(drObj["ACC_NO"]);
                        OBJ = Convert.ToString(drObj["OBJ"]);

                        decimal AMTN_DH = Convert2Decimal(dtHEAD.Compute("SUM(AMTN)", "ACC_NO='" + ACC_NO + "' AND DC='D' AND ISNULL(OBJ,'')='" + OBJ + "'"));
                        decimal AMTN_CH = Convert2Decimal(dtHEAD.Compute("SUM(AMTN)", "ACC_NO='" + ACC_NO + "' AND DC='C' AND ISNULL(OBJ,'')='" + OBJ + "'"));
                        decimal AMTN_DC = Convert2Decimal(dtCURRE.Compute("SUM(AMTN)", "ACC_NO='" + ACC_NO + "' AND DC='D' AND ISNULL(OBJ,'')='" + OBJ + "'"));
                        decimal AMTN_CC = Convert2Decimal(dtCURRE.Compute("SUM(AMTN)", "ACC_NO='" + ACC_NO + "' AND DC='C' AND ISNULL(OBJ,'')='" + OBJ + "'"));

                        DataRow[] drsAccn = dtAccn.Select("ACC_NO='" + drObj["ACC_NO"].ToString() + "'");
                        string ACC_NAME = "";
                        if (drsAccn.Length > 0)
                        {
                            ACC_NAME = Convert.ToString(drsAccn[0]["NAME"]);
                        }

                        // A pair is skipped when dtSSB already holds that account/object row or
                        // when the account is missing from ACCN. The pairs come from all HEAD and
                        // CURRE rows, not only from the accounts selected in drs.
                        if (dtSSB.Select("ACC_NO='" + drObj["ACC_NO"].ToString() + "' AND ISNULL(OBJ,'')='" + drObj["OBJ"].ToString() + "'").Length == 0 && drsAccn.Length > 0)
                        {
                            DataRow newRow = dtSSB.NewRow();
                            newRow["UP"] = drsAccn[0]["ACC_NO_UP"];
                            newRow["CLS"] = drsAccn[0]["CLS"];
                            newRow["REL_CLS"] = drsAccn[0]["REL_CLS"];
                            newRow["ACC_NO"] = drsAccn[0]["ACC_NO"];
                            newRow["ACC_NAME"] = drsAccn[0]["NAME"];
                            newRow["SW_OBJ"] = drsAccn[0]["SW_OBJ"];
                            newRow["OBJ"] = OBJ;

                            // Object names are resolved only for a non-empty OBJ, with the
                            // account's SW_OBJ as the lookup style. The short form goes to
                            // OBJ_NAME and the full form to OBJ_NAME_F.
                            if (!string.IsNullOrEmpty(OBJ))
                            {
                                newRow["OBJ_NAME"] = FormatStringItem(OBJ, newRow["SW_OBJ"].ToString(), false, false);
                                newRow["OBJ_NAME_F"] = FormatStringItem(OBJ, newRow["SW_OBJ"].ToString(), true, false);
                            }


                            if (AMTN_DH > AMTN_CH)
                            {
                                newRow["AMTN_DH"] = AMTN_DH - AMTN_CH;
                            }
                            else
                            {
                                newRow["AMTN_CH"] = AMTN_CH - AMTN_DH;
                            }

                            newRow["AMTN_DC"] = AMTN_DC;
                            newRow["AMTN_CC"] = AMTN_CC;

                            if ((Convert2Decimal(newRow["AMTN_DH"]) + Convert2Decimal(newRow["AMTN_DC"])) > (Convert2Decimal(newRow["AMTN_CH"]) + Convert2Decimal(newRow["AMTN_CC"])))
                            {
                                newRow["AMTN_DT"] = Convert2Decimal(newRow["AMTN_DH"]) + Convert2Decimal(newRow["AMTN_DC"]) - Convert2Decimal(newRow["AMTN_CH"]) - Convert2Decimal(newRow["AMTN_CC"]);
                                newRow["AMTN_CT"] = 0;
                            }
                            else
                            {
                                newRow["AMTN_CT"] = Convert2Decimal(newRow["AMTN_CH"]) + Convert2Decimal(newRow["AMTN_CC"]) - Convert2Decimal(newRow["AMTN_DH"]) - Convert2Decimal(newRow["AMTN_DC"]);
                                newRow["AMTN_DT"] = 0;
                            }

                            dtSSB.Rows.Add(newRow);
                        }
                        dlg.Group1.Text = ACC_NAME;
                        dlg.ProgressBar1.Value += 1;
                        dlg.Refresh();
                        dlg.Invalidate();
                    }
                }


                //查看明细时,按会计科目增加合计行
                if (_obj_level == "T" && _cls == 0)
                {
                    
                    // The per-account subtotals are built only in detail mode without level
                    // grouping. The distinct ACC_NO values of CLS 0 rows are collected in account
                    // order.
                    List<string> accns = new List<string>();
                    DataRow[] dr = dtSSB.Select("CLS=0", "ACC_NO");
                    foreach (DataRow dr1 in dr)
                    {
                        if (!accns.Contains(dr1["ACC_NO"].ToString()))
                        {
                            accns.Add(dr1["ACC_NO"].ToString());
                        }
                    }

                    decimal AMTN_DH = new decimal(0);
                    decimal AMTN_CH = new decimal(0);
                    decimal AMTN_DC = new decimal(0);
                    decimal AMTN_CC = new decimal(0);

                    decimal AMTN_D = new decimal(0);
                    decimal AMTN_C = new decimal(0);

                    foreach (string strAccn in accns)
                    {
                        // drAccn[0] is present because detail rows were only added for accounts
                        // found in ACCN.
                        DataRow[] drAccn = dtAccn.Select("ACC_NO='" + strAccn + "'");
                        string ACC_NAME = Convert.ToString(drAccn[0]["NAME"]);

                        DataRow newRow = dtSSB.NewRow();
                        newRow["ACC_NO"] = strAccn;
                        newRow["ACC_NAME"] = ACC_NAME;
                        newRow["UP"] = drAccn[0]["ACC_NO_UP"];
                        newRow["CLS"] = drAccn[0]["CLS"];
                        newRow["REL_CLS"] = drAccn[0]["REL_CLS"];
                        // OBJ holds the localized total caption, and HJ "T" marks the row as a
                        // subtotal so the grand total filter can leave it out.
                        newRow["OBJ"] = ResourceHelper.ResourceManager    ["INV.DRPPREVIEW.TOTAL"];
                        newRow["HJ"] = "T";

                        // The sums are taken before this subtotal row is added, so it does not
                        // count itself. Subtotals of other accounts have a different ACC_NO and
                        // are not matched either.
                        AMTN_DH = Convert2Decimal(dtSSB.Compute("SUM(AMTN_DH)", "ACC_NO='" + strAccn + "'"));
                        AMTN_CH = Convert2Decimal(dtSSB.Compute("SUM(AMTN_CH)", "ACC_NO='" + strAccn + "'"));
                        AMTN_DC = Convert2Decimal(dtSSB.Compute("SUM(AMTN_DC)", "ACC_NO='" + strAccn + "'"));
                        AMTN_CC = Convert2Decimal(dtSSB.Compute("SUM(AMTN_CC)", "ACC_NO='" + strAccn + "'"));

                        AMTN_D = Convert2Decimal(dtSSB.Compute("SUM(AMTN_DT)", "ACC_NO='" + strAccn + "'"));
                        AMTN_C = Convert2Decimal(dtSSB.Compute("SUM(AMTN_CT)", "ACC_NO='" + strAccn + "'"));

                        // The HEAD sides are netted as for the detail rows. The two totals are
                        // netted the same way: AMTN_D 500 with AMTN_C 200 gives a DT of 300.
                        if ((AMTN_DH - AMTN_CH) > 0)
                        {
                            newRow["AMTN_DH"] = AMTN_DH - AMTN_CH;
                        }
                        else
                        {
                            newRow["AMTN_CH"] = AMTN_CH - AMTN_DH;
                        }

                        newRow["AMTN_DC"] = AMTN_DC;
                        newRow["AMTN_CC"] = AMTN_CC;

                        if ((AMTN_D - AMTN_C) > 0)
                        {
                            newRow["AMTN_DT"] = AMTN_D - AMTN_C;
                        }
                        else
                        {
                            newRow["AMTN_CT"] = AMTN_C - AMTN_D; ;
                        }

                        dtSSB.Rows.Add(newRow);
                    }
                }

                // Level grouping runs only for a positive _cls, and it replaces dtSSB's rows with
                // one row per account at or above that level.
                if (_cls > 0)
                    GroupUpWithCls1(dtAccn, dtSSB, decimalHeaders, _cls);

                dtSSA.Merge(dtSSB);

                // With _cls above 0 the total counts only rows with REL_CLS up to _cls. In detail
                // mode the HJ subtotal rows are also excluded, so amounts are not counted twice.
                // Summary mode with _cls 0 sums every row.
                string filter1 = (_cls > 0 ? "ISNULL(REL_CLS,0) <=" + _cls : "");
                if (_obj_level == "T")
                    filter1 = (_cls > 0 ? "ISNULL(REL_CLS,0) <=" + _cls + " AND ISNULL(HJ,'')=''" : "ISNULL(HJ,'')=''");

                decimal amtn_dh = Convert2Decimal(dtSSA.Compute("Sum(AMTN_DH)", filter1));
                decimal amtn_ch = Convert2Decimal(dtSSA.Compute("Sum(AMTN_CH)", filter1));
                decimal amtn_dc = Convert2Decimal(dtSSA.Compute("Sum(AMTN_DC)", filter1));
                decimal amtn_cc = Convert2Decimal(dtSSA.Compute("Sum(AMTN_CC)", filter1));

                decimal amtn_d = Convert2Decimal(dtSSA.Compute("Sum(AMTN_DT)", filter1));
                decimal amtn_c = Convert2Decimal(dtSSA.Compute("Sum(AMTN_CT)", filter1));

                // The total row is added only after all six sums are taken, so it is not part of
                // its own figures. It is identified by ACC_NO "TOTEL" and REL_CLS 0.
                DataRow drTotal = dtSSA.NewRow();
                drTotal["REL_CLS"] = 0;
                drTotal["ACC_NO"] = "TOTEL";
                drTotal["ACC_NAME"] = ResourceHelper.ResourceManager    ["INV.DRPPREVIEW.TOTAL"];
                drTotal["AMTN_DH"] = amtn_dh;
                drTotal["AMTN_CH"] = amtn_ch;
                drTotal["AMTN_DC"] = amtn_dc;
                drTotal["AMTN_CC"] = amtn_cc;

                drTotal["AMTN_DT"] = amtn_d;
                drTotal["AMTN_CT"] = amtn_c;

                dtSSA.Rows.Add(drTotal);

                // All six amount columns of every row, including the total row, have their zeros
                // replaced by DBNull before the table is merged into the caller's set.
                foreach (DataRow dr in dtSSA.Select())
                {
                    foreach (string secHeader in decimalHeaders2)
                    {
                        if ((!(dr[secHeader] is DBNull)) && Convert.ToDecimal(dr[secHeader]) == 0) dr[secHeader] = DBNull.Value;
                    }
                }
                _ds.Merge(dtSSA);

                dtSSB.Dispose();
                dtSSA.Dispose(); 
            }//using-end
        }
        #endregion

        #region 整理应收账款账龄分析报表资料部门小计
        /// <summary>
        /// ''整理应收账款账龄分析报表资料部门小计
        /// </summary>      
        public static void TidyDataSSB(PriratecDataSet _ds, int _cls, string _obj_level)
        {
            // This works like TidyDataSSA but adds department rows under each account. It reads
            // the DEP column of HEAD and CURRE.
            DataTable dtAccn = _ds.Tables["ACCN"];

            DataTable dtHEAD = _ds.Tables["HEAD"];
            DataTable dtCURRE = _ds.Tables["CURRE"];
            string ACC_NO;
            string[] decimalHeaders;
            string[] decimalHeaders2;

            using (PlanForm dlg = new PlanForm())
            {

                // The selection always includes the REL_CLS test, so with _cls 0 every account
                // with a non-negative REL_CLS is taken along with the CLS '0' accounts.
                DataRow[] drs = dtAccn.Select("CLS='0' OR REL_CLS>='" + _cls.ToString() + "'");

                dlg.ProgressBar1.Minimum = 0;
                dlg.ProgressBar1.Maximum = drs.Length;
                dlg.Show();
                dlg.Group1.Text = "开始计算...";
                dlg.Group2.Visible = false;
                dlg.Invalidate();

                //组合主table SSA
                DataTable dtSSA = new DataTable("SSA");

                dtSSA.Columns.Add("ITM", typeof(int));
                dtSSA.Columns.Add("CLS", typeof(int));
                dtSSA.Columns.Add("REL_CLS", typeof(int));
                dtSSA.Columns.Add("UP", typeof(string));
                dtSSA.Columns.Add("ACC_NO", typeof(string));
                dtSSA.Columns.Add("ACC_NAME", typeof(string));
                // ACC_NO_COPY is filled at the very end with the account number, before ACC_NO is
                // blanked on rows that have no account name.
                dtSSA.Columns.Add("ACC_NO_COPY", typeof(string));
                dtSSA.Columns.Add("DEP", typeof(string));
                dtSSA.Columns.Add("DEP_NAME", typeof(string));
                dtSSA.Columns.Add("AMTN_DH", typeof(decimal));
                dtSSA.Columns.Add("AMTN_CH", typeof(decimal));
                dtSSA.Columns.Add("AMTN_DC", typeof(decimal));
                dtSSA.Columns.Add("AMTN_CC", typeof(decimal));

                dtSSA.Columns.Add("AMTN_DT", typeof(decimal));
                dtSSA.Columns.Add("AMTN_CT", typeof(decimal));
                dtSSA.Columns.Add(new DataColumn("OBJ", typeof(string)));
                dtSSA.Columns.Add(new DataColumn("OBJ_NAME", typeof(string)));
                dtSSA.Columns.Add(new DataColumn("OBJ_NAME_F", typeof(string)));
                dtSSA.Columns.Add(new DataColumn("SW_OBJ", typeof(string)));

                dtSSA.Columns["ITM"].AutoIncrement = true;
                dtSSA.Columns["ITM"].AutoIncrementSeed = 1;
                dtSSA.PrimaryKey = new DataColumn[] { dtSSA.Columns["ITM"] };

                //有部门时 Obj不处理
                DataTable dtSSB = dtSSA.Clone();
                dtSSB.Columns["AMTN_DT"].Expression = "IIF((ISNULL(AMTN_DH,0)+ISNULL(AMTN_DC,0))>(ISNULL(AMTN_CH,0)+ISNULL(AMTN_CC,0)),ISNULL(AMTN_DH,0)+ISNULL(AMTN_DC,0)-ISNULL(AMTN_CH,0)-ISNULL(AMTN_CC,0),0)";
                dtSSB.Columns["AMTN_CT"].Expression = "IIF((ISNULL(AMTN_DH,0)+ISNULL(AMTN_DC,0))>(ISNULL(AMTN_CH,0)+ISNULL(AMTN_CC,0)),0,ISNULL(AMTN_CH,0)+ISNULL(AMTN_CC,0)-ISNULL(AMTN_DH,0)-ISNULL(AMTN_DC,0))";

                // Departments are collected in first-seen order, HEAD first and then CURRE. A null
                // DEP becomes an empty string and is kept as one entry.
                List<string> departments = new List<string>();
                foreach (DataRow dr in dtHEAD.Select())
                {
                    string dep = Convert.ToString(dr["DEP"]);

                    if (!departments.Contains(dep))
                        departments.Add(dep);
                }
                foreach (DataRow dr in dtCURRE.Select())
                {
                    string dep = Convert.ToString(dr["DEP"]);

                    if (!departments.Contains(dep))
                        departments.Add(dep);
                }


                decimalHeaders = new string[] {
                    "AMTN_DH",
                    "AMTN_CH",
                    "AMTN_DC",
                    "AMTN_CC"
                };
                decimalHeaders2 = new string[] {
                    "AMTN_DH",
                    "AMTN_CH",
                    "AMTN_DC",
                    "AMTN_CC",
                    "AMTN_DT",
                    "AMTN_CT"
                };
                
                // Keying on account, department and object gives one entry per distinct triple
                // across HEAD and CURRE.
                DataTable dtObj = new DataTable("OBJ");
                dtObj.Columns.Add("Acc_No", typeof(string));
                dtObj.Columns.Add("DEP", typeof(string));
                dtObj.Columns.Add("OBJ", typeof(string));
                dtObj.PrimaryKey = new DataColumn[] { dtObj.Columns[0], dtObj.Columns[1], dtObj.Columns[2] };

                //只有查看明细才需要做into obj,所以只有当_obj_level="T"时执行
                if (_obj_level == "T")
                {
                    DataTable dtSource1Obj = dtHEAD.DefaultView.ToTable(true, new string[] { "ACC_NO", "DEP", "OBJ" });
                    dtObj.Merge(dtSource1Obj, true, MissingSchemaAction.AddWithKey);

                    DataTable dtSource2Obj = dtCURRE.DefaultView.ToTable(true, new string[] { "ACC_NO", "DEP", "OBJ" });
                    dtObj.Merge(dtSource2Obj, true, MissingSchemaAction.AddWithKey);
                }

                //ACC_NO,AMTN_DH,AMTN_CH,AMTN_DC,AMTN_CC是必须的栏位
                if (_obj_level != "T")
                {
                    // Summary mode adds the account row and then one row per department that has
                    // any HEAD or CURRE rows for the account. Each department row nets its own
                    // HEAD sides.
                    foreach (DataRow dr in drs)
                    {
                        ACC_NO = Convert.ToString(dr["ACC_NO"]);
                        string ACC_NAME = Convert.ToString(dr["NAME"]);

                        decimal AMTN_DH = Convert2Decimal(dtHEAD.Compute("SUM(AMTN)", "ACC_NO='" + ACC_NO + "' AND DC='D'"));
                        decimal AMTN_CH = Convert2Decimal(dtHEAD.Compute("SUM(AMTN)", "ACC_NO='" + ACC_NO + "' AND DC='C'"));

                        decimal AMTN_DC = Convert2Decimal(dtCURRE.Compute("SUM(AMTN)", "ACC_NO='" + ACC_NO + "' AND DC='D'"));
                        decimal AMTN_CC = Convert2Decimal(dtCURRE.Compute("SUM(AMTN)", "ACC_NO='" + ACC_NO + "' AND DC='C'"));

                        if (Convert2Int16(dr["CLS"]) > 0 || dtHEAD.Select("ACC_NO='" + ACC_NO + "'").Length + dtCURRE.Select("ACC_NO='" + ACC_NO + "'").Length > 0)
                        {
                            DataRow newRow = dtSSB.NewRow();
                            newRow["UP"] = dr["ACC_NO_UP"];
                            newRow["CLS"] = dr["CLS"];
                            newRow["REL_CLS"] = dr["REL_CLS"];
                            newRow["ACC_NO"] = ACC_NO;
                            newRow["ACC_NAME"] = dr["NAME"];

                            if (AMTN_DH > AMTN_CH)
                            {
                                newRow["AMTN_DH"] = AMTN_DH - AMTN_CH;
                            }
                            else
                            {
                                newRow["AMTN_CH"] = AMTN_CH - AMTN_DH;
                            }

                            newRow["AMTN_DC"] = AMTN_DC;
                            newRow["AMTN_CC"] = AMTN_CC;

                            dtSSB.Rows.Add(newRow);

                            // Department rows get DEP and REL_CLS but no CLS or ACC_NAME. The
                            // CLS-based roll-ups therefore never treat them as parents, and the
                            // final pass blanks their ACC_NO.
                            foreach (string dep in departments)
                            {
                                if (
                                    dtHEAD.Select("DEP='" + dep + "' AND ACC_NO='" + ACC_NO + "'").Length
                                    + dtCURRE.Select("DEP='" + dep + "' AND ACC_NO='" + ACC_NO + "'").Length > 0)
                                {
                                    decimal amtDH = Convert2Decimal(dtHEAD.Compute("SUM(AMTN)", "DEP='" + dep + "' AND ACC_NO='" + ACC_NO + "' AND DC='D'"));
                                    decimal amtCH = Convert2Decimal(dtHEAD.Compute("SUM(AMTN)", "DEP='" + dep + "' AND ACC_NO='" + ACC_NO + "' AND DC='C'"));

                                    decimal amtDC = Convert2Decimal(dtCURRE.Compute("SUM(AMTN)", "DEP='" + dep + "' AND ACC_NO='" + ACC_NO + "' AND DC='D'"));
                                    decimal amtCC = Convert2Decimal(dtCURRE.Compute("SUM(AMTN)", "DEP='" + dep + "' AND ACC_NO='" + ACC_NO + "' AND DC='C'"));


                                    DataRow newRowDep = dtSSB.NewRow();

                                    newRowDep["ACC_NO"] = ACC_NO;
                                    newRowDep["DEP"] = dep;

                                    newRowDep["UP"] = newRowDep["DEP_NAME"] = dr["ACC_NO_UP"];
                                    newRowDep["REL_CLS"] = dr["REL_CLS"];

                                    if (amtDH > amtCH)
                                    {
                                        newRowDep["AMTN_DH"] = amtDH - amtCH;
                                    }
                                    else
                                    {
                                        newRowDep["AMTN_CH"] = amtCH - amtDH;
                                    }

                                    newRowDep["AMTN_DC"] = amtDC;
                                    newRowDep["AMTN_CC"] = amtCC;

                                    dtSSB.Rows.Add(newRowDep);
                                    
                                }
                            }
                        }
                        dlg.Group1.Text = ACC_NAME;
                        dlg.ProgressBar1.Value += 1;
                        dlg.Refresh();
                        dlg.Invalidate();
                    }
                }
                else
                {
                    // Detail mode adds the account row and then one row per department/object
                    // triple listed for that account. Object names are resolved with the account's
                    // SW_OBJ style.
                    foreach (DataRow dr in drs)
                    {
                        ACC_NO = Convert.ToString(dr["ACC_NO"]);
                        string ACC_NAME = Convert.ToString(dr["NAME"]);

                        decimal AMTN_DH = Convert2Decimal(dtHEAD.Compute("SUM(AMTN)", "ACC_NO='" + ACC_NO + "' AND DC='D'"));
                        decimal AMTN_CH = Convert2Decimal(dtHEAD.Compute("SUM(AMTN)", "ACC_NO='" + ACC_NO + "' AND DC='C'"));
                        decimal AMTN_DC = Convert2Decimal(dtCURRE.Compute("SUM(AMTN)", "ACC_NO='" + ACC_NO + "' AND DC='D'"));
                        decimal AMTN_CC = Convert2Decimal(dtCURRE.Compute("SUM(AMTN)", "ACC_NO='" + ACC_NO + "' AND DC='C'"));

                        if (Convert2Int16(dr["CLS"]) > 0 || dtHEAD.Select("ACC_NO='" + ACC_NO + "'").Length + dtCURRE.Select("ACC_NO='" + ACC_NO + "'").Length > 0)
                        {
                            DataRow newRow = dtSSB.NewRow();
                            newRow["UP"] = dr["ACC_NO_UP"];
                            newRow["CLS"] = dr["CLS"];
                            newRow["REL_CLS"] = dr["REL_CLS"];
                            newRow["ACC_NO"] = ACC_NO;
                            newRow["ACC_NAME"] = dr["NAME"];

                            if (AMTN_DH > AMTN_CH)
                            {
                                newRow["AMTN_DH"] = AMTN_DH - AMTN_CH;
                            }
                            else
                            {
                                newRow["AMTN_CH"] = AMTN_CH - AMTN_DH;
                            }

                            newRow["AMTN_DC"] = AMTN_DC;
                            newRow["AMTN_CC"] = AMTN_CC;

                            if ((Convert2Decimal(newRow["AMTN_DH"]) + Convert2Decimal(newRow["AMTN_DC"])) > (Convert2Decimal(newRow["AMTN_CH"]) + Convert2Decimal(newRow["AMTN_CC"])))
                            {
                                newRow["AMTN_DT"] = Convert2Decimal(newRow["AMTN_DH"]) + Convert2Decimal(newRow["AMTN_DC"]) - Convert2Decimal(newRow["AMTN_CH"]) - Convert2Decimal(newRow["AMTN_CC"]);
                                newRow["AMTN_CT"] = 0;
                            }
                            else
                            {
                                newRow["AMTN_CT"] = Convert2Decimal(newRow["AMTN_CH"]) + Convert2Decimal(newRow["AMTN_CC"]) - Convert2Decimal(newRow["AMTN_DH"]) - Convert2Decimal(newRow["AMTN_DC"]);
                                newRow["AMTN_DT"] = 0;
                            }

                            dtSSB.Rows.Add(newRow);

                            // Only triples with this ACC_NO are visited. An account that has no
                            // HEAD or CURRE rows therefore gets its account row only.
                            foreach (DataRow drObj in dtObj.Select("ACC_NO='" + ACC_NO + "'"))
                            {
                                string DEP = drObj["DEP"].ToString();
                                string OBJ = drObj["OBJ"].ToString();
                                string objAccNo = drObj["ACC_NO"].ToString();

                                decimal amtDH = Convert2Decimal(dtHEAD.Compute("SUM(AMTN)", "DEP='" + DEP + "' AND ACC_NO='" + objAccNo + "' AND ISNULL(OBJ,'')='" + OBJ + "' AND DC='D'"));
                                decimal amtCH = Convert2Decimal(dtHEAD.Compute("SUM(AMTN)", "DEP='" + DEP + "' AND ACC_NO='" + objAccNo + "' AND ISNULL(OBJ,'')='" + OBJ + "' AND DC='C'"));
                                decimal amtDC = Convert2Decimal(dtCURRE.Compute("SUM(AMTN)", "DEP='" + DEP + "' AND ACC_NO='" + objAccNo + "' AND ISNULL(OBJ,'')='" + OBJ + "' AND DC='D'"));
                                decimal amtCC = Convert2Decimal(dtCURRE.Compute("SUM(AMTN)", "DEP='" + DEP + "' AND ACC_NO='" + objAccNo + "' AND ISNULL(OBJ,'')='" + OBJ + "' AND DC='C'"));

                                DataRow newRowObj = dtSSB.NewRow();
                                newRowObj["ACC_NO"] = ACC_NO;
                                newRowObj["DEP"] = DEP;
                                newRowObj["UP"] = newRowObj["DEP_NAME"] = dr["ACC_NO_UP"];
                                newRowObj["REL_CLS"] = dr["REL_CLS"];
                                newRowObj["OBJ"] = drObj["OBJ"];
                                newRowObj["OBJ_NAME"] = FormatStringItem(newRowObj["OBJ"].ToString(), dr["SW_OBJ"].ToString(), false, false);
                                newRowObj["OBJ_NAME_F"] = FormatStringItem(newRowObj["OBJ"].ToString(), dr["SW_OBJ"].ToString(), true, false);

                                if (amtDH > amtCH)
                                {
                                    newRowObj["AMTN_DH"] = amtDH - amtCH;
                                }
                                else
                                {
                                    newRowObj["AMTN_CH"] = amtCH - amtDH;
                                }

                                newRowObj["AMTN_DC"] = amtDC;
                                newRowObj["AMTN_CC"] = amtCC;

                                dtSSB.Rows.Add(newRowObj);
                            }
                        }
                        dlg.Group1.Text = ACC_NAME;
                        dlg.ProgressBar1.Value += 1;
                        dlg.Refresh();
                        dlg.Invalidate();
                    }
                }

                // Department roll-up runs only for a positive _cls. It adds department rows for
                // parent accounts and re-sums account rows from rows without a department.
                if (_cls > 0)
                    GroupUpWithClsDep(dtSSB, decimalHeaders, _cls);

                dtSSA.Merge(dtSSB);

                // The copy loses its primary key so ITM can be rewritten freely. Rows sorted by
                // ACC_NO, DEP and OBJ get ITM 1, 2, 3 and so on, and a null DEP sorts first, which
                // places each account row ahead of its department rows. The cleared dtSSA then
                // receives them in that order.
                DataTable dtSSC = dtSSA.Copy();
                dtSSA.Clear();
                dtSSC.PrimaryKey = null;

                DataRow[] drsss = dtSSC.Select("","ACC_NO,DEP,OBJ");
                for (int i = 0; i < drsss.Length;i++ )
                {
                    drsss[i]["ITM"] = i + 1;
                    decimal AMTN_DH = Convert2Decimal(drsss[i]["AMTN_DH"]);
                    decimal AMTN_CH = Convert2Decimal(drsss[i]["AMTN_CH"]);
                    // Both sides are zeroed before one is set again, because the roll-up may have
                    // summed both. For example, DH 50 with CH 80 becomes DH 0 and CH 30.
                    drsss[i]["AMTN_DH"] = drsss[i]["AMTN_CH"] = 0;
                    if (AMTN_DH > AMTN_CH)
                    {
                        drsss[i]["AMTN_DH"] = AMTN_DH - AMTN_CH;
                    }
                    else
                    {
                        drsss[i]["AMTN_CH"] = AMTN_CH - AMTN_DH;
                    }

                    dtSSA.ImportRow(drsss[i]);
                }

                // The grand total sums only rows with a department. The account rows already
                // contain those amounts and would double them.
                string filter1 = (_cls > 0 ? "ISNULL(DEP,'')<>'' AND ISNULL(REL_CLS,0) <=" + _cls : "ISNULL(DEP,'')<>''");

                decimal amtn_dh = Convert2Decimal(dtSSA.Compute("Sum(AMTN_DH)", filter1));
                decimal amtn_ch = Convert2Decimal(dtSSA.Compute("Sum(AMTN_CH)", filter1));
                decimal amtn_dc = Convert2Decimal(dtSSA.Compute("Sum(AMTN_DC)", filter1));
                decimal amtn_cc = Convert2Decimal(dtSSA.Compute("Sum(AMTN_CC)", filter1));

                decimal amtn_d = Convert2Decimal(dtSSA.Compute("Sum(AMTN_DT)", filter1));
                decimal amtn_c = Convert2Decimal(dtSSA.Compute("Sum(AMTN_CT)", filter1));


                DataRow drTotal = dtSSA.NewRow();
                drTotal["REL_CLS"] = 0;
                drTotal["ACC_NO"] = "TOTEL";
                drTotal["ACC_NAME"] = ResourceHelper.ResourceManager["INV.DRPPREVIEW.TOTAL"];

                drTotal["AMTN_DH"] = amtn_dh;
                drTotal["AMTN_CH"] = amtn_ch;
                drTotal["AMTN_DC"] = amtn_dc;
                drTotal["AMTN_CC"] = amtn_cc;



                drTotal["AMTN_DT"] = amtn_d;
                drTotal["AMTN_CT"] = amtn_c;

                dtSSA.Rows.Add(drTotal);

                // Rows without an account name, which are the department and object rows, have
                // ACC_NO blanked after it is saved in ACC_NO_COPY. The total row has a name and
                // keeps "TOTEL".
                foreach (DataRow dr in dtSSA.Select())
                {
                    dr["ACC_NO_COPY"] = dr["ACC_NO"];
                    if (dr["ACC_NAME"] is System.DBNull)
                    {
                        dr["ACC_NO"] = "";
                    }
                    foreach (string secHeader in decimalHeaders2)
                    {
                        if ((!(dr[secHeader] is DBNull)) && Convert.ToDecimal(dr[secHeader]) == 0) dr[secHeader] = DBNull.Value;

                    }
                }
                _ds.Merge(dtSSA);
                // The DEPT master rows are merged in so the relation below can give each SSA row
                // its department name.
                _ds.Merge((new DataAssistant().LocalDataAssistant("DEPT")).ExecuteDataSet());

                // A DataRelation requires both tables to use the same CaseSensitive setting, so
                // both are set first. DEP_NAME then becomes the expression Parent.NAME over DEP.
                // Any exception from the relation or the expression is swallowed, and DEP_NAME
                // then keeps its stored values.
                try
                {
                    _ds.Tables["DEPT"].CaseSensitive = true;
                    _ds.Tables["SSA"].CaseSensitive = true;

                    _ds.Relations.Add("DEPT", _ds.Tables["DEPT"].Columns["DEP"], _ds.Tables["SSA"].Columns["DEP"]);

                    _ds.Tables["SSA"].Columns["DEP_NAME"].Expression = "Parent.NAME";
                }
                catch { }

                dtSSB.Dispose();
                dtSSA.Dispose();
            }
        }
        #endregion

        #region 整理损益表资料
        /// <summary>
        /// 整理损益表资料
        /// </summary>
        public static void TidyDataSYA(PriratecDataSet _ds, string RepNo, bool isAddUp, string rateMode, string casNo)
        {
            // Unlike TidyData, this method picks the RATE1 base after the roll-up and, in the
            // detailed mode, after the SEG2 switch. It also fills the CAS columns for every row.
            using (PlanForm dlg = new PlanForm())
            {
                dlg.ProgressBar1.Minimum = 0;
                dlg.ProgressBar1.Maximum = Convert.ToInt32(_ds.Tables[RepNo].Rows.Count);
                dlg.Show();
                dlg.Group1.Text = "开始计算...";
                dlg.Group2.Visible = false;
                dlg.Invalidate();

                DataTable dtOrg = _ds.Tables[RepNo];
                decimal amtnTotal = new decimal(0);
                // rateMode "0" takes the first non-zero row in ascending KEY_ITM, ITM order. Any
                // other value takes it in descending order.
                string keyItmSorting = "KEY_ITM DESC,ITM DESC";
                if (rateMode == "0")
                    keyItmSorting = "KEY_ITM,ITM";

                DataRow[] drs1 = null;
                //按report.cls分类汇总金额(含预算)
                GroupUpWithCls(dtOrg, "AMTN");
                GroupUpWithCls(dtOrg, "AMTNBUDGET");
                dtOrg.Columns["AMTNBUDGET"].ColumnName = "AMTN_BUDGET";

                //创建临时资料表
                DataTable dt = new DataTable(RepNo);
                // These columns are shared by both modes. The detailed mode adds the layout
                // columns below, and the add-up mode adds the cumulative columns.
                dt.Columns.Add("ITM", typeof(int));
                dt.Columns.Add("CAS_ITM", typeof(String));
                dt.Columns.Add("CAS_NO", typeof(String));
                dt.Columns.Add("CAS_NAME", typeof(String));
                dt.Columns.Add("AMTN", typeof(decimal));
                dt.Columns.Add("AMTN_BUDGET", typeof(decimal));
                dt.Columns["ITM"].AutoIncrement = true;
                dt.Columns["ITM"].AutoIncrementSeed = 1;
                dt.PrimaryKey = new DataColumn[] { dt.Columns["ITM"] };

                string rel_cls, seg3, name, seg2;
                int intRel_cls;
                int intPad;
                if (!isAddUp)
                {
                    dt.Columns.Add("KEY_ITM", typeof(int));

                    dt.Columns.Add("CLS", typeof(int));
                    dt.Columns.Add("REL_CLS", typeof(int));

                    dt.Columns.Add("UP", typeof(string));
                    dt.Columns.Add("ACC_NO", typeof(string));
                    dt.Columns.Add("ACC_NAME", typeof(string));

                    dt.Columns.Add("AMTN_SUB", typeof(decimal));
                    dt.Columns.Add("AMTN_SUM", typeof(decimal));
                    dt.Columns.Add("RATE1", typeof(decimal));
                    dt.Columns.Add("AMTN_DIFF", typeof(decimal));
                    dt.Columns.Add("RATE2", typeof(decimal));

                    dt.Columns.Add("SEG3", typeof(string));
                    dt.Columns.Add("SEG2", typeof(string));

                    // AMTN_DIFF and RATE2 are computed from the sum of AMTN_SUM, AMTN_SUB and
                    // AMTN, so moving the amount between the three columns leaves them unchanged.
                    // Budget 200 with a sum of 150 gives 50 and 75. A zero budget gives a
                    // difference of 0, and a rate of 100 when the sum is non-zero, else 0.
                    dt.Columns["AMTN_DIFF"].Expression = "IIF(ISNULL(AMTN_BUDGET,0)=0,0,ISNULL(AMTN_BUDGET,0)-(ISNULL(AMTN_SUM,0)+ISNULL(AMTN_SUB,0)+ISNULL(AMTN,0)))";
                    dt.Columns["RATE2"].Expression = "IIF(ISNULL(AMTN_BUDGET,0)=0,(IIF(ISNULL(AMTN_SUM,0)+ISNULL(AMTN_SUB,0)+ISNULL(AMTN,0)=0,0,100)),(ISNULL(AMTN_SUM,0)+ISNULL(AMTN_SUB,0)+ISNULL(AMTN,0))*100/ISNULL(AMTN_BUDGET,0))";
                    
                    // The expressions are attached before Merge, so the merged rows are evaluated
                    // against them at once.
                    dt.Merge(dtOrg);

                    
                    //进阶显示
                    foreach (DataRow dr in dt.Select())
                    {
                        dlg.Group1.Text = Convert.ToString(dr["ACC_NAME"]);
                        dlg.ProgressBar1.Value += 1;
                        dlg.Refresh();
                        dlg.Invalidate();
                        rel_cls = Convert.ToString(dr["REL_CLS"]);
                        seg3 = Convert.ToString(dr["SEG3"]);
                        name = Convert.ToString(dr["ACC_NAME"]);
                        seg2 = Convert.ToString(dr["SEG2"]);
                        intRel_cls = 0;
                        if (!string.IsNullOrEmpty(rel_cls))
                        {
                            intRel_cls = Convert.ToInt16(rel_cls);
                        }

                        #region 按照SEG2分别填入AMTN,AMTN_SUB,AMTN_SUM
                        // The SEG2 switch follows the same rule as in TidyData. Here it has to run
                        // before the base is picked, because the base is read from all three
                        // columns.
                        switch (seg2)
                        {
                            case "1": break;
                            case "2":
                                dr["AMTN_SUB"] = dr["AMTN"];
                                dr["AMTN"] = 0;
                                break;
                            case "":
                                if (4 == intRel_cls || intRel_cls == 3)
                                {
                                    dr["AMTN_SUB"] = dr["AMTN"];
                                    dr["AMTN"] = 0;
                                }
                                else if (intRel_cls < 3)
                                {
                                    dr["AMTN_SUM"] = dr["AMTN"];
                                    dr["AMTN"] = 0;
                                }
                                
                                break;
                            default:
                                dr["AMTN_SUM"] = dr["AMTN"];
                                dr["AMTN"] = 0;
                                break;
                        }
                        #endregion

                        if (intRel_cls > 0)
                        {
                            #region 名称显示方式的处理
                            if (string.IsNullOrEmpty(seg3) || Convert.ToInt16(seg3) == 0)
                            {
                                intPad = 0;
                                if (intRel_cls > 4)
                                    intPad = 6;
                                else if (intRel_cls == 4)
                                    intPad = 4;
                                else if (intRel_cls == 3)
                                    intPad = 2;

                                dr["ACC_NAME"] = name.PadLeft(name.Length + intPad);
                            }
                            else
                            {
                                intPad = (intRel_cls - 1) * Convert.ToInt16(seg3);
                                dr["ACC_NAME"] = name.PadLeft(name.Length + intPad);
                            }
                            #endregion
                        }
                    }//进阶显示--foreach

                    // Comparisons with null are false, so a row qualifies only when one of the
                    // three columns is non-zero. The base is the sum of that row's three columns.
                    drs1 = dt.Select("AMTN<>0 OR AMTN_SUB<>0 OR AMTN_SUM<>0",keyItmSorting);
                    if (drs1.Length > 0) amtnTotal = Convert2Decimal(drs1[0]["AMTN"]) + Convert2Decimal(drs1[0]["AMTN_SUB"]) + Convert2Decimal(drs1[0]["AMTN_SUM"]);

                    // RATE1 is the row's three-column sum as a percentage of the base, with a
                    // divisor of 1 when the base is 0.
                    dt.Columns["RATE1"].Expression = "(ISNULL(AMTN_SUM,0)+ISNULL(AMTN_SUB,0)+ISNULL(AMTN,0))*100/" + (amtnTotal == 0 ? "1" : amtnTotal.ToString());
                }
                else
                {
                    // In add-up mode the base comes straight from the rolled-up source, because no
                    // SEG2 switch runs.
                    drs1 = dtOrg.Select("AMTN<>0",keyItmSorting);
                    if (drs1.Length > 0) amtnTotal = Convert2Decimal(drs1[0]["AMTN"]);

                    dt.Columns.Add("AMTN_ADDUP", typeof(decimal));
                    dt.Columns.Add("AMTN_BUDGET_ADDUP", typeof(decimal));
                    dt.Columns.Add("RATE3", typeof(decimal));
                    //无进阶累进显示

                    DataTable tempdt = dt.Clone();
                    // In the clone, the cumulative columns copy AMTN and AMTN_BUDGET, and RATE3 is
                    // the cumulative amount over the base times 100. dt's own copies of these
                    // columns have no expression. After the merges, AMTN, AMTN_BUDGET and ACC_NAME
                    // are removed from dt.
                    tempdt.Columns["AMTN_ADDUP"].Expression = "AMTN";
                    tempdt.Columns["AMTN_BUDGET_ADDUP"].Expression = "AMTN_BUDGET";
                    tempdt.Columns["RATE3"].Expression = "ISNULL(AMTN_ADDUP,0)*100/" + (amtnTotal == 0 ? "1" : amtnTotal.ToString());
                    tempdt.Merge(dtOrg);
                    dt.Merge(tempdt);

                    dt.Columns.Remove("AMTN");
                    dt.Columns.Remove("AMTN_BUDGET");

                    dt.Columns.Remove("ACC_NAME");
                }

                // The set gets a table named RepNo back through Merge, so it is read again by name
                // rather than through the local dt.
                _ds.Tables.Remove(dtOrg);

                _ds.Merge(dt);

                DataTable dtRpt = _ds.Tables[RepNo];
                #region 将不含栏位定义为!ReadOnly的汇总列
                // Only writable decimal columns are blanked, because expression columns are
                // read-only and assigning to them would throw.
                List<string> decimalHeaders = new List<string>();
                foreach (DataColumn dc in dtRpt.Columns)
                {
                    if (dc.DataType == typeof(decimal) && (!dc.ReadOnly)) decimalHeaders.Add(dc.ColumnName);
                }
                #endregion

                #region 把所有的栏位为0设成NULL
                foreach (DataRow dr in dtRpt.Select())
                {
                    foreach (string secHeader in decimalHeaders.ToArray())
                    {
                        if ((!(dr[secHeader] is DBNull)) && Convert.ToDecimal(dr[secHeader]) == 0) dr[secHeader] = DBNull.Value;

                    }

                    // The CAS columns are filled as in TidyDataCasn. The CASN record is looked up
                    // once per row with the same casNo.
                    dr["CAS_ITM"] = casNo+"___"+dr["ITM"].ToString();
                    dr["CAS_NO"] = casNo;
                    DataRow _drCasn = new DataAssistant().LocalDataAssistant("CASN").Find(casNo);
                    if (_drCasn != null)
                    {
                        dr["CAS_NAME"] = _drCasn["NAME"];
                    }


                }
                #endregion
            }//using-end
        }
        #endregion

        #region 整理损益表资料---比较表格
        /// <summary>
        /// 整理损益表资料
        /// </summary>
        public static void TidyDataZFA(PriratecDataSet _ds, string RepNo, bool ZeroShow)
        {
            // Unlike TidyData, the RATE1 base here is picked after the roll-up, from the highest
            // KEY_ITM and ITM row. No budget columns are built.
            using (PlanForm dlg = new PlanForm())
            {
                dlg.ProgressBar1.Minimum = 0;
                dlg.ProgressBar1.Maximum = Convert.ToInt32(_ds.Tables[RepNo].Rows.Count);
                dlg.Show();
                dlg.Group1.Text = "开始计算...";
                dlg.Group2.Visible = false;
                dlg.Invalidate();
                
                DataTable dtOrg = _ds.Tables[RepNo];
                //按report.cls分类汇总金额
                GroupUpWithCls(dtOrg, "AMTN");

                decimal amtnTotal = new decimal(0);
                string keyItmSorting = "KEY_ITM DESC,ITM DESC";
                DataRow[] drs1 = dtOrg.Select("AMTN<>0", keyItmSorting);
                if (drs1.Length > 0) amtnTotal = Convert2Decimal(drs1[0]["AMTN"]);

                //创建临时资料表
                DataTable dt = new DataTable(RepNo);
                dt.Columns.Add("ITM", typeof(int));
                dt.Columns.Add("AMTN", typeof(decimal));
                dt.Columns["ITM"].AutoIncrement = true;
                dt.Columns["ITM"].AutoIncrementSeed = 1;
                dt.PrimaryKey = new DataColumn[] { dt.Columns["ITM"] };

                dt.Columns.Add("KEY_ITM", typeof(int));

                dt.Columns.Add("CLS", typeof(int));
                dt.Columns.Add("REL_CLS", typeof(int));

                dt.Columns.Add("UP", typeof(string));
                dt.Columns.Add("ACC_NO", typeof(string));
                dt.Columns.Add("ACC_NAME", typeof(string));

                dt.Columns.Add("AMTN_SUB", typeof(decimal));
                dt.Columns.Add("AMTN_SUM", typeof(decimal));
                dt.Columns.Add("RATE1", typeof(decimal));
                

                dt.Columns.Add("SEG3", typeof(string));
                dt.Columns.Add("SEG2", typeof(string));

                // RATE1 sums the three amount columns over the base, so it does not change when
                // the SEG2 switch moves the amount.
                dt.Columns["RATE1"].Expression = "(ISNULL(AMTN_SUM,0)+ISNULL(AMTN_SUB,0)+ISNULL(AMTN,0))*100/" + (amtnTotal == 0 ? "1" : amtnTotal.ToString());
                
                dt.Merge(dtOrg);

                // When zero rows are hidden, only rows whose rolled-up AMTN is exactly 0 and that
                // have an ACC_NO are removed. A null AMTN does not match AMTN=0, so such rows
                // stay.
                if (!ZeroShow)
                {
                    foreach (DataRow drShow in dt.Select("AMTN=0 AND ACC_NO IS NOT NULL"))
                    {
                        dt.Rows.Remove(drShow);
                    }
                }

                string rel_cls, seg3, name, seg2;
                int intRel_cls;
                int intPad;

                //查看明细数据
                foreach (DataRow dr in dt.Select())
                {
                    dlg.Group1.Text = Convert.ToString(dr["ACC_NAME"]);
                    dlg.ProgressBar1.Value += 1;
                    dlg.Refresh();
                    dlg.Invalidate();
                    rel_cls = Convert.ToString(dr["REL_CLS"]);
                    seg3 = Convert.ToString(dr["SEG3"]);
                    name = Convert.ToString(dr["ACC_NAME"]);
                    seg2 = Convert.ToString(dr["SEG2"]);
                    intRel_cls = 0;
                    if (!string.IsNullOrEmpty(rel_cls))
                    {
                        intRel_cls = Convert.ToInt16(rel_cls);
                    }

                    #region 按照SEG2分别填入AMTN,AMTN_SUB,AMTN_SUM
                    // SEG2 placement follows the same rule as in TidyData. No zero blanking runs
                    // inside this loop; it happens after the table is merged back.
                    switch (seg2)
                    {
                        case "1": break;
                        case "2":
                            dr["AMTN_SUB"] = dr["AMTN"];
                            dr["AMTN"] = 0;
                            break;
                        case "":
                            if (4 == intRel_cls || intRel_cls == 3)
                            {
                                dr["AMTN_SUB"] = dr["AMTN"];
                                dr["AMTN"] = 0;
                            }
                            else if (intRel_cls < 3)
                            {
                                dr["AMTN_SUM"] = dr["AMTN"];
                                dr["AMTN"] = 0;
                            }
                            break;
                        default:
                            dr["AMTN_SUM"] = dr["AMTN"];
                            dr["AMTN"] = 0;
                            break;
                    }
                    #endregion

                    if (intRel_cls > 0)
                    {
                        #region 名称显示方式的处理
                        if (string.IsNullOrEmpty(seg3) || Convert.ToInt16(seg3) == 0)
                        {
                            intPad = 0;
                            if (intRel_cls > 4)
                                intPad = 6;
                            else if (intRel_cls == 4)
                                intPad = 4;
                            else if (intRel_cls == 3)
                                intPad = 2;
                            dr["ACC_NAME"] = name.PadLeft(name.Length + intPad);
                        }
                        else
                        {
                            intPad = (intRel_cls - 1) * Convert.ToInt16(seg3);
                            dr["ACC_NAME"] = name.PadLeft(name.Length + intPad);
                        }
                        #endregion
                    }


                }//查看明细数据--foreach
                // The table is replaced through Merge and read again by name, then its writable
                // decimal columns have their zeros blanked.
                _ds.Tables.Remove(dtOrg);
                _ds.Merge(dt);
                DataTable dtRpt = _ds.Tables[RepNo];
                #region 将不含栏位定义为!ReadOnly的汇总列
                List<string> decimalHeaders = new List<string>();
                foreach (DataColumn dc in dtRpt.Columns)
                {
                    if (dc.DataType == typeof(decimal) && (!dc.ReadOnly)) decimalHeaders.Add(dc.ColumnName);
                }
                #endregion

                #region 把所有的栏位为0设成NULL
                foreach (DataRow dr in dtRpt.Select())
                {
                    foreach (string secHeader in decimalHeaders.ToArray())
                    {
                        if ((!(dr[secHeader] is DBNull)) && Convert.ToDecimal(dr[secHeader]) == 0) dr[secHeader] = DBNull.Value;

                    }
                }
                #endregion

            }//using-end
        }
        #endregion
        #endregion

        #region Convert2Int16
        /// <summary>
        /// Returns 0 for null or any value whose text does not parse as Int16. For example, "12"
        /// gives 12, while "1.5", "40000" and DBNull give 0.
        /// </summary>
        public static Int16 Convert2Int16(object p)
        {
            Int16 ret = Int16.MinValue;
            try
            {
                if (p == null || !Int16.TryParse(Convert.ToString(p), out ret))
                {
                    ret = 0;
                }
            }
            catch (Exception)
            {
                ret = 0;
            }
            return ret;
        }
        #endregion

        #region Convert2Decimal
        /// <summary>
        /// Parses the value's string form with TryParse, so null and DBNull become an empty string
        /// and return 0. For example, "12.50" gives 12.50 and "abc" gives 0.
        /// </summary>
        public static decimal Convert2Decimal(object p)
        {
            decimal ret = Decimal.MinValue;
            if (!Decimal.TryParse(Convert.ToString(p), out ret))
            {
                ret = 0;
            }
            return ret;
        }
        #endregion

        #region private method
        #region Convert2Decimal(object obj, int i)
        /// <summary>
        /// Parses the value as above, then rounds to i decimals with Math.Round's default
        /// half-to-even rule, so 2.345 becomes 2.34 at 2 places.
        /// </summary>
        private static decimal Convert2Decimal(object obj, int i)
        {
            decimal ret = decimal.MinValue;
            ret = Convert2Decimal(obj);
            return Math.Round(ret, i);

        }
        #endregion
        #region GroupUpWithCls
        /// <summary>
        /// For each KEY_ITM from the highest down to 1, and each CLS from the highest down to 1,
        /// every row's field becomes the sum of that field over the rows with the same KEY_ITM
        /// whose UP equals its ACC_NO. Higher CLS levels run first, so a parent sums children that
        /// are already rolled up. CLS 0 rows keep their own values.
        /// </summary>
        private static void GroupUpWithCls(DataTable dtOrg, string groupField)
        {
            // Compute returns DBNull for an empty table or all-null CLS, which Convert.ToString
            // turns into an empty string, so the check below skips all work. A parent row with no
            // children gets 0, because a SUM over no rows is DBNull and converts to 0.
            string max_cls = Convert.ToString(dtOrg.Compute("Max(CLS)", ""));
            string max_keyItm = Convert.ToString(dtOrg.Compute("Max(KEY_ITM)", ""));

            if (!string.IsNullOrEmpty(max_cls))
            {
                int i, j;
                for (i = Convert.ToInt16(max_keyItm); i > 0; i--)
                {
                    for (j = Convert.ToInt16(max_cls); j > 0; j--)
                    {
                        #region 执行
                        DataRow[] dr = dtOrg.Select("CLS='" + j + "' AND KEY_ITM='" + i + "'");
                        for (int m = 0; m < dr.Length; m++)
                        {
                            DataRow drow = dr[m];
                            string ACC_NO = drow["ACC_NO"].ToString();

                            // Example within one KEY_ITM: C (10) and D (20) have UP B, and B has
                            // UP A. The CLS 2 pass sets B to 30, and the CLS 1 pass then sets A to
                            // 30.
                            decimal amtn = (Convert2Decimal(dtOrg.Compute("SUM(" + groupField + ")", "ISNULL(UP,'')='" + ACC_NO + "' AND KEY_ITM='" + i + "'")));
                            drow[groupField] = amtn;

                        }//for

                        #endregion
                    }
                }
            }
        }
        /// <summary>
        /// This overload rolls several fields at once and nets AMTN_DH against AMTN_CH on each
        /// parent, without the KEY_ITM split.
        /// </summary>
        private static void GroupUpWithCls(DataTable dtOrg, string[] groupFields, int cls)
        {
            string max_cls = Convert.ToString(dtOrg.Compute("Max(CLS)", ""));
            int _cls = cls;
            if (cls > Convert.ToInt16(max_cls))
            {
                _cls = cls;
            }
            else
            {
                // The starting level is the CLS of the first row, ordered by CLS, whose REL_CLS
                // matches. The search runs from cls downward until a level with CLS above 0 is
                // found.
                for (int i = cls; i >= 1; i--)
                {
                    DataRow[] drs = dtOrg.Select("REL_CLS='" + i + "' AND CLS >'0'", "CLS");
                    if (drs.Length > 0)
                    {
                        _cls = CommonHelper.Convert2Int(drs[0]["CLS"]);
                        break;
                    }
                }
            }
            if (!string.IsNullOrEmpty(max_cls))
            {
                for (int i = Convert.ToInt16(max_cls); i >= _cls; i--)
                {
                    foreach (DataRow drow in dtOrg.Select("ISNULL(CLS,0)='" + i + "'"))
                    {
                        string ACC_NO = drow["ACC_NO"].ToString();

                        foreach (string groupField in groupFields)
                        {
                            drow[groupField] = dtOrg.Compute("SUM(" + groupField + ")", "ISNULL(UP,'')='" + ACC_NO + "'");
                        }

                        // Netting leaves only one side filled: DH 90 with CH 40 gives DH 50 and CH
                        // 0.
                        decimal _amtn_dh = Convert2Decimal(drow["AMTN_DH"]);
                        decimal _amtn_ch = Convert2Decimal(drow["AMTN_CH"]);

                        drow["AMTN_DH"] = drow["AMTN_CH"] = 0;
                        if (_amtn_dh > _amtn_ch)
                        {
                            drow["AMTN_DH"] = _amtn_dh - _amtn_ch;
                        }
                        else
                        {
                            drow["AMTN_CH"] = _amtn_ch - _amtn_dh;
                        }//if
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 按科目层级重新处理报表
        /// </summary>
        /// <param name="accn"></param>
        /// <param name="dtOrg"></param>
        /// <param name="groupFields"></param>
        /// <param name="cls"></param>
        private static void GroupUpWithCls1(DataTable accn, DataTable dtOrg, string[] groupFields, int cls)
        {
            //复制一个空备份表
            DataTable dt = dtOrg.Clone();

            // Rebuilds dtOrg from its CLS 0 rows in account order. A row whose REL_CLS is at or
            // below cls is kept and summed with earlier rows of the same account. A deeper row is
            // folded into its ancestor at level cls. OBJ is not part of the match, so rows for
            // different objects of one account combine.
            DataRow[] drs = null;
            DataRow dr1st = null;
            foreach (DataRow dr in dtOrg.Select("CLS=0", "ACC_NO"))
            {
                string acc_no = dr["ACC_NO"].ToString();
                string obj = dr["OBJ"].ToString();

                string filter = "ACC_NO='" + acc_no + "'";

                if (Convert.ToInt16(dr["Rel_Cls"]) <= cls)
                {
                    drs = dt.Select(filter);
                    if (drs.Length == 0)
                    {
                        dt.ImportRow(dr);
                    }
                    else
                    {
                        drs[0]["AMTN_DH"] = CommonHelper.Convert2Decimal(drs[0]["AMTN_DH"]) + CommonHelper.Convert2Decimal(dr["AMTN_DH"]);
                        drs[0]["AMTN_CH"] = CommonHelper.Convert2Decimal(drs[0]["AMTN_CH"]) + CommonHelper.Convert2Decimal(dr["AMTN_CH"]);
                        drs[0]["AMTN_DC"] = CommonHelper.Convert2Decimal(drs[0]["AMTN_DC"]) + CommonHelper.Convert2Decimal(dr["AMTN_DC"]);
                        drs[0]["AMTN_CC"] = CommonHelper.Convert2Decimal(drs[0]["AMTN_CC"]) + CommonHelper.Convert2Decimal(dr["AMTN_CC"]);
                    }
                }
                else
                {
                    // accn.Rows.Find needs ACCN to have its primary key on ACC_NO. The walk starts
                    // at the parent and stops at the first ancestor whose REL_CLS equals cls, or
                    // at a top account with no ACC_NO_UP. For example, with cls 1, an account at
                    // level 3 under a level 2 parent under a level 1 account ends at the level 1
                    // account.
                    dr1st = accn.Rows.Find(acc_no);
                    string acc_no_up = "";
                    if (dr1st != null)
                    {
                        acc_no_up = dr1st["ACC_NO_UP"].ToString();
                        if (acc_no_up != "")
                        {
                            dr1st = accn.Rows.Find(acc_no_up);
                            while (dr1st != null)
                            {
                                acc_no_up = dr1st["ACC_NO_UP"].ToString();
                                if (Convert.ToInt16(dr1st["REL_CLS"]) == cls || acc_no_up == "")
                                {
                                    break;
                                }
                                if (acc_no_up != "")
                                {
                                    dr1st = accn.Rows.Find(acc_no_up);
                                }
                            }
                        }
                    }
                    if (dr1st != null)
                    {
                        acc_no = dr1st["ACC_NO"].ToString();
                    }

                    obj = dr["OBJ"].ToString();
                    filter = "ACC_NO='" + acc_no + "'";

                    // A first row for an ancestor copies its ACC_NO, NAME, CLS and REL_CLS from
                    // ACCN but leaves UP empty. Later rows for the same ancestor add their four
                    // amounts to it.
                    drs = dt.Select(filter);
                    if (drs.Length == 0)
                    {
                        DataRow newRow = dt.NewRow();
                        newRow["ACC_NO"] = dr1st["ACC_NO"];
                        newRow["ACC_NAME"] = dr1st["NAME"];
                        newRow["CLS"] = dr1st["CLS"];
                        newRow["REL_CLS"] = dr1st["REL_CLS"];
                        newRow["AMTN_DH"] = dr["AMTN_DH"];
                        newRow["AMTN_CH"] = dr["AMTN_CH"];
                        newRow["AMTN_DC"] = dr["AMTN_DC"];
                        newRow["AMTN_CC"] = dr["AMTN_CC"];
                        dt.Rows.Add(newRow);
                    }
                    else
                    {
                        drs[0]["AMTN_DH"] = CommonHelper.Convert2Decimal(drs[0]["AMTN_DH"]) + CommonHelper.Convert2Decimal(dr["AMTN_DH"]);
                        drs[0]["AMTN_CH"] = CommonHelper.Convert2Decimal(drs[0]["AMTN_CH"]) + CommonHelper.Convert2Decimal(dr["AMTN_CH"]);
                        drs[0]["AMTN_DC"] = CommonHelper.Convert2Decimal(drs[0]["AMTN_DC"]) + CommonHelper.Convert2Decimal(dr["AMTN_DC"]);
                        drs[0]["AMTN_CC"] = CommonHelper.Convert2Decimal(drs[0]["AMTN_CC"]) + CommonHelper.Convert2Decimal(dr["AMTN_CC"]);
                    }
                }

            }//for

            //借贷余额相抵
            decimal _amtn_dh, _amtn_ch;
            // Each regrouped row nets HEAD debit against credit, so only one side keeps a value;
            // equal sides leave both 0.
            foreach (DataRow dr in dt.Select())
            {
                _amtn_dh = Convert2Decimal(dr["AMTN_DH"]);
                _amtn_ch = Convert2Decimal(dr["AMTN_CH"]);

                dr["AMTN_DH"] = dr["AMTN_CH"] = 0;
                if (_amtn_dh > _amtn_ch)
                {
                    dr["AMTN_DH"] = _amtn_dh - _amtn_ch;
                }
                else
                {
                    dr["AMTN_CH"] = _amtn_ch - _amtn_dh;
                }//if
            }

            // dtOrg is emptied and refilled from dt, so the caller sees only the regrouped rows.
            // dtOrg's computed DT and CT columns derive again from the merged amounts.
            dt.AcceptChanges();
            dtOrg.Clear();
            dtOrg.Merge(dt);

        }

        /// <summary>
        /// Runs in two passes. The first adds department rows for parent accounts on a copy. The
        /// second re-sums each parent account row from the rows without a department.
        /// </summary>
        private static void GroupUpWithClsDep(DataTable dtOrg, string[] groupFields, int cls)
        {
            string max_cls = Convert.ToString(dtOrg.Compute("Max(CLS)", ""));

            if (!string.IsNullOrEmpty(max_cls))
            {
                // The first pass reads and writes the copy, so department rows created for a child
                // level are already there when the level above is processed.
                DataTable dtTemp = dtOrg.Copy();

                for (int i = Convert.ToInt16(max_cls); i >= cls; i--)
                {
                    foreach (DataRow drow in dtOrg.Select("ISNULL(CLS,0)='" + i + "'"))
                    {
                        string ACC_NO = drow["ACC_NO"].ToString();
                        string UP = drow["UP"].ToString();

                        List<string> departments = new List<string>();
                        // Child department rows carry their account's parent in UP, so filtering
                        // on UP equal to this ACC_NO finds them. For example, department D01 rows
                        // under B and C, both with UP A, sum into one D01 row for A.
                        foreach (DataRow dr in dtTemp.Select("ISNULL(DEP,'')<>'' AND ISNULL(UP,'')='" + ACC_NO + "'"))
                        {
                            string dep = Convert.ToString(dr["DEP"]);

                            if (!departments.Contains(dep))
                            {
                                DataRow newRow = dtTemp.NewRow();

                                newRow["ACC_NO"] = ACC_NO;
                                newRow["DEP"] = dep;

                                // The new row takes REL_CLS from the loop level and UP from the
                                // parent, so the next level up finds it. It has no CLS, so later
                                // CLS-based selects never treat it as a parent.
                                newRow["REL_CLS"] = i;
                                newRow["UP"] = UP;

                                foreach (string groupField in groupFields)
                                {
                                    newRow[groupField] = dtTemp.Compute("SUM(" + groupField + ")", "ISNULL(DEP,'')='" + dep + "' AND ISNULL(UP,'')='" + ACC_NO + "'");
                                }

                                dtTemp.Rows.Add(newRow);
                                departments.Add(dep);
                            }
                        }
                    }
                }

                // Merge matches the existing rows by the ITM key and appends the department rows
                // created on the copy.
                dtOrg.Merge(dtTemp);

                string ACC_NO1;
                // Highest level first, each account row becomes the sum of the rows without a
                // department whose UP is that account. Parents therefore sum children that are
                // already updated.
                for (int i = Convert.ToInt16(max_cls); i >= cls; i--)
                {
                    foreach (DataRow drow in dtOrg.Select("ISNULL(CLS,0)='" + i + "'"))
                    {

                        ACC_NO1 = drow["ACC_NO"].ToString();

                        foreach (string groupField in groupFields)
                        {
                            drow[groupField] = dtOrg.Compute("SUM(" + groupField + ")", "ISNULL(DEP,'')='' AND ISNULL(UP,'')='" + ACC_NO1 + "'");
                        }
                    }
                }
            }
        }


        #region FormatStringItem
        /// <summary>
        /// 格式化显示字串
        /// </summary>
        /// <param name="Value">欲格式化的内容</param>
        /// <param name="Style">格式样式</param>
        /// <param name="isFullName">是否取全称</param>
        /// <param name="isEngName">是否取英文</param>
        /// <returns></returns>
        private static string FormatStringItem(string Value, string Style, bool isFullName, bool isEngName)
        {
            // Returns an empty string when Value or Style is empty, when the style is not handled,
            // or when the lookup finds nothing. The style is upper-cased, so "prdtmark" matches
            // too. Styles "1", "2" and "5" read CUST, giving NAME for the full form and SNM
            // otherwise. "3" reads OBJN, "4" reads SALM, "7" reads CASN and PRDTMARK reads PRDT,
            // each giving NAME. "6" reads BACC, giving NAME when BACC_TYPE is "2" and ID_CODE
            // otherwise. "8" returns the value itself.
            string temp = "";
            if (string.IsNullOrEmpty(Value) || string.IsNullOrEmpty(Style))
            {
                return temp;
            }
            DataRow dr = null;
            switch (Style.ToUpper())
            {
                case "2":
                case "5":
                    //客户
                    dr = new DataAssistant().LocalDataAssistant("CUST").Find(Value);
                    if (dr != null)
                    {
                        if (isFullName)
                        {
                            temp = dr["NAME"].ToString();
                        }
                        else
                        {
                            temp = dr["SNM"].ToString();
                        }
                        if (isEngName)
                        {
                            temp = "";//暂时没有发现英文名字的出处
                        }
                    }
                    break;
                case "1":
                    //供应商
                    dr = new DataAssistant().LocalDataAssistant("CUST").Find(Value);
                    if (dr != null)
                    {
                        if (isFullName)
                        {
                            temp = dr["NAME"].ToString();
                        }
                        else
                        {
                            temp = dr["SNM"].ToString();
                        }
                        if (isEngName)
                        {
                            temp = "";//暂时没有发现英文名字的出处
                        }
                    }
                    break;
                case "3": //个人
                    dr = new DataAssistant().LocalDataAssistant("OBJN").Find(Value);
                    if (dr != null)
                    {
                        temp = dr["NAME"].ToString();
                    }
                    break;

                case "4": //业务员
                    dr = new DataAssistant().LocalDataAssistant("SALM").Find(Value);
                    if (dr != null)
                    {
                        temp = dr["NAME"].ToString();
                    }
                    break;
                case "6":
                    dr = new DataAssistant().LocalDataAssistant("BACC").Find(Value);
                    if (dr != null)
                    {
                        if (dr["BACC_TYPE"].ToString() == "2")
                        {
                            temp = dr["NAME"].ToString();
                        }
                        else
                        {
                            temp = dr["ID_CODE"].ToString();
                        }
                    }
                    break;
                case "PRDTMARK":
                    dr = new DataAssistant().LocalDataAssistant("PRDT").Find(Value);
                    if (dr != null)
                    {
                        temp = dr["NAME"].ToString();
                    }
                    break;
                case "7":
                    dr = new DataAssistant().LocalDataAssistant("CASN").Find(Value);
                    if (dr != null)
                    {
                        temp = dr["NAME"].ToString();
                    }
                    break;
                case "8":
                    temp = Value;
                    break;
                default: break;
            }

            return temp;
        }
        #endregion
        #endregion
        #region

        #region 产生盘点表报表
        /// <summary>
        /// 产生盘点表报表
        /// </summary>
        /// <param name="RepNo"></param>        
        public static PriratecDataSet MakeReport4Check(string cgpNo, string RepNo, DateTime DateB, DateTime DateE, string depNo)
        {
            // Same flow as MakeReport: only the dictionary keys differ (REPNO4CHK, CGP_NO, DEP).
            // The returned table named RepNo is then filtered to named rows, sorted by KEY_ITM and
            // ITM, and has AMTN rounded to POI_AMT places.
            PriratecDataSet _ds = new PriratecDataSet();
            Dictionary<string, object> _dic = new Dictionary<string, object>();
            _dic["REPNO4CHK"] = RepNo;
            _dic["CGP_NO"] = cgpNo;
            _dic["DATEB"] = DateB;
            _dic["DATEE"] = DateE;
            _dic["DEP"] = depNo;
            _ds = CDataSetDataManager.GetDataSet("RptFunction.rem", _dic);

            DataTable dt = _ds.Tables[RepNo];
            using (DataTable dtCopy = dt.Copy())
            {
                dt.Clear();
                foreach (DataRow dr in dtCopy.Select("ISNULL(ACC_NAME,'')<>''", "KEY_ITM,ITM"))
                {
                    dt.ImportRow(dr);
                }
            }

            _ds.DecimalDigits = Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System;
            foreach (DataRow dr in dt.Select())
            {
                dr["AMTN"] = Convert2Decimal(dr["AMTN"], Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_AMT);
            }

            return _ds;
        }
        #endregion


        #region 整理合并报表的资料

        /// <summary>
        /// 整理损益表资料
        /// </summary>
        public static void TidyDataSYA4Check(PriratecDataSet _ds, string RepNo, bool isAddUp, string rateMode)
        {
            // Forwards to TidyDataSYA with an empty case number, so CAS_NO is empty and CAS_ITM is
            // just the separator followed by ITM.
            TidyDataSYA(_ds, RepNo, isAddUp, rateMode, string.Empty);
        }
        #endregion

        #endregion


        /// <summary>
        /// 产生合并报表,指定日期,控制部门
        /// </summary>
        public static PriratecDataSet MakeReport4Merge(string RepNo, DateTime DateB, DateTime DateE, string depNo)
        {
            // The single department value is sent both as DEP and as DEPNO, with HasSubDep false
            // and an empty ZhangID.
            return MakeReport4Merge(RepNo, DateB, DateE, depNo, depNo, false, "");
        }
        public static PriratecDataSet MakeReport4Merge(string RepNo, DateTime DateB, DateTime DateE, string dep, string depNo, bool HasSubDep, string ZhangID)
        {
            // The REPNO4MEG key carries the report number. The returned table then gets the same
            // named-row filter, KEY_ITM/ITM ordering and AMTN rounding as in MakeReport.
            PriratecDataSet _ds = new PriratecDataSet();
            Dictionary<string, object> _dic = new Dictionary<string, object>();
            _dic["REPNO4MEG"] = RepNo;
            _dic["DATEB"] = DateB;
            _dic["DATEE"] = DateE;
            _dic["DEPNO"] = depNo;
            _dic["DEP"] = dep;
            _dic["HASSUBDEP"] = HasSubDep;
            _dic["ZHANGID"] = ZhangID;
            _ds = CDataSetDataManager.GetDataSet("RptFunction.rem", _dic);

            DataTable dt = _ds.Tables[RepNo];
            using (DataTable dtCopy = dt.Copy())
            {
                dt.Clear();
                foreach (DataRow dr in dtCopy.Select("ISNULL(ACC_NAME,'')<>''", "KEY_ITM,ITM"))
                {
                    dt.ImportRow(dr);
                }
            }

            _ds.DecimalDigits = Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System;
            foreach (DataRow dr in dt.Select())
            {
                dr["AMTN"] = Convert2Decimal(dr["AMTN"], Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_AMT);
            }
            return _ds;
        }


        #region 整理合并损益表的资料

        /// <summary>
        /// 整理损益表资料
        /// </summary>
        public static void TidyDataSYA4Merge(PriratecDataSet _ds, string RepNo, bool isAddUp, string rateMode)
        {
            // Forwards to TidyDataSYA with an empty case number; the add-up and rate-mode choices
            // pass through unchanged.
            TidyDataSYA(_ds, RepNo, isAddUp, rateMode, string.Empty);
        }
        #endregion
    }
}
