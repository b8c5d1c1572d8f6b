/*
 * Decides whether a program runs in split mode and, if so, keeps a split detail table inside a
 * DataSet in step with the body table, linking the two by a shared item-number column. RunByMatrix
 * gates every entry point except CalculatePak and the two Update methods. Key_BeforeDataBind
 * builds the split table and its relation to the head table, then calls CreateMatrixData, which
 * groups body rows into split rows and sums the chosen fields through UpdateMatrixField.
 * Key_BeforeSave copies body-row errors up to their split rows. BreakDifferentUp moves body rows
 * whose chosen value differs from their group's first row into new split rows.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 颜色尺码拆分多身份证帮助类
    /// </summary>
    public sealed class MatrixHelper
    {
        /// <summary>
        /// The private constructor keeps the sealed class from being instantiated, so it is used
        /// only through its static methods.
        /// </summary>
        private MatrixHelper()
        { }

        /// <summary>
        /// 判断程序是否运行颜色尺码拆分，并且已经维护设置
        /// </summary>
        /// <returns>回传是否运行颜色尺码拆分并设置且已经启用</returns>
        public static bool RunByMatrix(string pgm)
        {
            // Starts false and is set true only when all three checks pass: the system flag, a
            // non-empty X1 in the first PRDT_MATRIX row, and the program being listed.
            bool enabled = false;
            if (Priratec.Global.CompHelper.Information.SystemInfo.MARK_ID)
            {
                // Only the first row of the local PRDT_MATRIX table is checked. An empty table
                // leaves the result false.
                DataRow[] drs = new DataAssistant().LocalDataAssistant("PRDT_MATRIX").Select("");
                if (drs != null && drs.Length > 0 && !string.IsNullOrEmpty(drs[0]["X1"].ToString()))
                {
                    string pmarkMatrixPgms = Priratec.Global.CompHelper.Information.DRP_Prop["PMARK_MATRIX_PGMS"].ToString();
                    // The program must appear wrapped in semicolons. For example, with ";P1;P2;"
                    // the program "P2" matches through ";P2;", but with "P1;P2" nothing matches,
                    // because neither entry is wrapped.
                    if (pmarkMatrixPgms.IndexOf(";" + pgm +";") >= 0)
                    {
                        enabled = true;
                    }
                    else
                    {
                        enabled = false;
                    }
                }
            }
            return enabled;
        }

        /// <summary>
        /// 添加拆分子表到数据集并绑定拆分子表到网格，设置绑定前网格运行程序
        /// 在DataBeforeBind或类似的方法中使用
        /// </summary>
        /// <param name="ctrl">绑定的CUserControl, CPage, CShadowPage等</param>
        /// <param name="ds">绑定的数据集</param>
        /// <param name="grid">数据网格</param>
        /// <param name="headTableName">表头表名</param>
        /// <param name="matrixTableName">拆分子表名</param>
        /// <param name="bodyTableName">表身表名</param>
        /// <param name="matrixItmFieldName">拆分子表与表身表ITM字段名（除表名外名字一致即可）</param>
        /// <param name="bodyItmFieldName">表身表ITM字段名</param>
        /// <param name="prdNoFieldName">表身表料号字段名</param>
        /// <param name="checkFieldName">拆分子表与表身表需要核对的字段，当拆分子表与表身表此字段要一致方可合并，此参数允许为null</param>
        /// <param name="sumFieldName">表身表向拆分子表求和的字段，此参数允许为null</param>
        public static void Key_BeforeDataBind(CUserControl ctrl, DataSet ds, CDataGrid grid, string headTableName, string matrixTableName, string bodyTableName,
            string matrixItmFieldName, string bodyItmFieldName, string prdNoFieldName, string[] checkFieldName, string[] sumFieldName)
        {
            // When split mode is off, no split table is built and the grid is unbound by clearing
            // its DataMember.
            if (MatrixHelper.RunByMatrix(ctrl.PGM))
            {
                if (!ds.Tables.Contains(matrixTableName))
                {
                    // The split table is a schema copy of the body table, so it has the same
                    // column names. Every later copy step matches columns by name.
                    DataTable dt = ds.Tables[bodyTableName].Clone();
                    dt.TableName = matrixTableName;
                    ds.Tables.Add(dt);
                    // Each head primary-key column is paired with the split column of the same
                    // name to form the relation. Every head key column must therefore also exist
                    // in the body table.
                    DataColumn[] dcPrimaryKeyParent = ds.Tables[headTableName].PrimaryKey;
                    DataColumn[] dc = new DataColumn[dcPrimaryKeyParent.Length];
                    for (int i = 0; i < dcPrimaryKeyParent.Length; i++)
                    {
                        dc[i] = ds.Tables[matrixTableName].Columns[dcPrimaryKeyParent[i].ColumnName];
                    }
                    ds.Relations.Add(headTableName + matrixTableName, dcPrimaryKeyParent, dc);
                    // The grid binds through the relation path. For a head table "H" and a split
                    // table "M" this gives "H.HM", so the grid shows only the split rows of the
                    // current head row.
                    grid.DataMember = headTableName + "." + headTableName + matrixTableName;         
                    grid.TableID = matrixTableName;

                    // This is called only when the split table is first created, so later binds on
                    // the same DataSet do not repeat it.
                    PMarkHelper.CreatePMark(ds.Tables[matrixTableName]);
                }

                // Hidden fields are appended on every call: PRD_MARK and then each FLDNAME in the
                // local PMARK table, one per line.
                grid.HideFields += "\nPRD_MARK";
                foreach (DataRow dr in (new DataAssistant()).LocalDataAssistant("PMARK").Select(""))
                {
                    grid.HideFields = grid.HideFields + "\n" + dr["FLDNAME"].ToString();
                }

                ds.Tables[matrixTableName].Columns[matrixItmFieldName].AutoIncrement = true;
                // The item column is seeded one past the largest existing value. For example, if
                // the split rows hold 3, 7 and 5, the seed is 8. An empty table starts at 1.
                ds.Tables[matrixTableName].Columns[matrixItmFieldName].AutoIncrementSeed = ds.Tables[matrixTableName].Rows.Count > 0 ? Convert.ToInt32(ds.Tables[matrixTableName].Select("", matrixItmFieldName + " desc")[0][matrixItmFieldName]) + 1 : 1;
                ds.Tables[matrixTableName].Columns[matrixItmFieldName].AutoIncrementStep = 1;
                // Unique stops two split rows from sharing an item number, which body rows use to
                // find their split row.
                ds.Tables[matrixTableName].Columns[matrixItmFieldName].Unique = true;

                MatrixHelper.CreateMatrixData(ctrl, ds, grid, bodyTableName, matrixItmFieldName, bodyItmFieldName, prdNoFieldName, checkFieldName, sumFieldName);
                // AcceptChanges marks the generated and updated split rows as unchanged, so
                // binding alone leaves no pending edits in the split table.
                ds.Tables[matrixTableName].AcceptChanges();
            }
            else
            {
                grid.DataMember = string.Empty;
            }
        }

        /// <summary>
        /// Before saving, copies each body row's errors onto the split row that owns it, so they
        /// show in the split grid. The split table must already exist when split mode is on.
        /// </summary>
        public static void Key_BeforeSave(DataSet ds, string matrixTableName, string bodyTableName, string matrixItmFieldName, string pgm)
        {
            if (MatrixHelper.RunByMatrix(pgm))
            {
                DataRow[] drMatrixs = ds.Tables[matrixTableName].Select();

                DataRow[] drs;
                string error;
                Hashtable htError;
                foreach (DataRow drMatrix in drMatrixs)
                {

                    // The item value goes into the filter unquoted, so it is compared as a number.
                    drs = ds.Tables[bodyTableName].Select(matrixItmFieldName + "=" + drMatrix[matrixItmFieldName].ToString());
                    error = string.Empty;
                    // The error text and the column-error table are reset for each split row, so
                    // one split row never receives another's errors.
                    htError = new Hashtable();
                    foreach (DataRow dr in drs)
                    {
                        // Row errors from all owned body rows are joined with newlines into one
                        // message.
                        if (!string.IsNullOrEmpty(dr.RowError))
                        {
                            if (!string.IsNullOrEmpty(error))
                            {
                                error += "\n";
                            }
                            error += dr.RowError;
                        }

                        foreach (DataColumn dc in ds.Tables[bodyTableName].Columns)
                        {
                            string columnError = dr.GetColumnError(dc);
                            if (!string.IsNullOrEmpty(columnError))
                            {
                                // A column error seen on several body rows is merged under its
                                // column name. For example, "qty bad" and "qty low" become "qty
                                // bad\nqty low".
                                if (htError.ContainsKey(dc.ColumnName))
                                {
                                    htError[dc.ColumnName] = htError[dc.ColumnName].ToString() + "\n" + columnError;
                                }
                                else
                                {
                                    htError[dc.ColumnName] = columnError;
                                }
                            }
                        }
                    }

                    // This always overwrites the split row's error. When no owned body row has an
                    // error, it becomes empty and clears any earlier message.
                    drMatrix.RowError = error;
                    foreach (DataColumn dc in ds.Tables[matrixTableName].Columns)
                    {
                        if (htError.ContainsKey(dc.ColumnName))
                        {
                            drMatrix.SetColumnError(dc, htError[dc.ColumnName].ToString());
                        }
                        else
                        {
                            // Split columns with no matching body error are set to empty, which
                            // clears stale errors from an earlier save attempt.
                            drMatrix.SetColumnError(dc, "");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ensures every body row points to a split row and every split row's sums are current.
        /// Body rows that already carry an item number are handled first, then unassigned rows are
        /// grouped. The grid's TableID names the split table, and new rows are added through the
        /// binding manager on the grid's relation path.
        /// </summary>
        public static void CreateMatrixData(CUserControl ctrl, DataSet ds, CDataGrid grid, string bodyTableName,
            string matrixItmFieldName, string bodyItmFieldName, string prdNoFieldName, string[] checkFieldName, string[] sumFieldName)
        {
            // The current grid position is saved now, because each AddNew moves it. It is restored
            // at the end.
            int position = ctrl.BindingContext[ds, grid.DataMember].Position;
            // This first pass handles body rows that already carry a split item number, such as
            // ones loaded from storage, in body item order.
            DataRow[] drBodys = ds.Tables[bodyTableName].Select(matrixItmFieldName + " is not null", bodyItmFieldName);
            if (drBodys.Length > 0)
            {
                // Auto-increment is turned off so the item number copied from the body row is kept
                // rather than replaced by a generated value.
                ds.Tables[grid.TableID].Columns[matrixItmFieldName].AutoIncrement = false;
                foreach (DataRow dr in drBodys)
                {
                    // A split row is created only when no row with this item number exists yet.
                    // Several body rows sharing one number produce only one split row.
                    DataRow[] drMatrixs = ds.Tables[grid.TableID].Select(matrixItmFieldName + "=" + dr[matrixItmFieldName].ToString());
                    if (drMatrixs.Length == 0)
                    {
                        // AddNew goes through the binding manager for the grid's relation path
                        // rather than straight into the table, so the new row belongs to the
                        // current head row.
                        ctrl.BindingContext[ds, grid.DataMember].AddNew();
                        DataRowView dataRowView = ctrl.BindingContext[ds, grid.DataMember].Current as DataRowView;
                        foreach (DataColumn dcBody in ds.Tables[bodyTableName].Columns)
                        {
                            bool isKeyColumn = false;
                            foreach (DataColumn dcMatrix in ds.Tables[grid.TableID].PrimaryKey)
                            {
                                if (dcBody.ColumnName == dcMatrix.ColumnName)
                                {
                                    isKeyColumn = true;
                                    break;
                                }
                            }

                            bool isSumField = false;
                            if (sumFieldName != null && sumFieldName.Length > 0)
                            {
                                foreach (string fName in sumFieldName)
                                {
                                    if (dcBody.ColumnName == fName)
                                    {
                                        isSumField = true;
                                        break;
                                    }
                                }
                            }

                            // A body column is copied only if the split table has it and it is not
                            // a split primary-key column, a sum field, auto-increment or
                            // read-only. Sum fields are filled later by UpdateMatrixField.
                            if (ds.Tables[grid.TableID].Columns.Contains(dcBody.ColumnName) && !isKeyColumn && !isSumField
                                && !ds.Tables[grid.TableID].Columns[dcBody.ColumnName].AutoIncrement
                                && !ds.Tables[grid.TableID].Columns[dcBody.ColumnName].ReadOnly)
                            {
                                dataRowView[dcBody.ColumnName] = dr[dcBody.ColumnName];
                            }
                        }

                        // When nothing filled the body item column, it gets one past the largest
                        // split value. For example, with 1, 2 and 4 present, the new row gets 5,
                        // or 1 in an empty table.
                        if (string.IsNullOrEmpty(dataRowView[bodyItmFieldName].ToString()))
                        {
                            DataRow[] drs = ds.Tables[grid.TableID].Select("", bodyItmFieldName + " desc");
                            if (drs.Length > 0)
                            {
                                dataRowView[bodyItmFieldName] = Convert.ToInt32(drs[0][bodyItmFieldName]) + 1;
                            }
                            else
                            {
                                dataRowView[bodyItmFieldName] = 1;
                            }
                        }

                        // EndCurrentEdit commits the new row, so the Select calls after it can see
                        // it.
                        ctrl.BindingContext[ds, grid.DataMember].EndCurrentEdit();
                    }
                }
                ds.Tables[grid.TableID].Columns[matrixItmFieldName].AutoIncrement = true;
                // Auto-increment is switched back on and seeded one past the highest item number
                // now present, so rows created in the next pass do not collide with the numbers
                // just copied in.
                ds.Tables[grid.TableID].Columns[matrixItmFieldName].AutoIncrementSeed = ds.Tables[grid.TableID].Rows.Count > 0 ? Convert.ToInt32(ds.Tables[grid.TableID].Select("", matrixItmFieldName + " desc")[0][matrixItmFieldName]) + 1 : 1;
                ds.Tables[grid.TableID].Columns[matrixItmFieldName].AutoIncrementStep = 1;
                ds.Tables[grid.TableID].Columns[matrixItmFieldName].Unique = true;
            }


            // This second pass handles body rows with no split item number. Each joins an existing
            // split row with the same part number and check fields, or gets a new one.
            drBodys = ds.Tables[bodyTableName].Select(matrixItmFieldName + " is null", bodyItmFieldName);
            if (drBodys.Length > 0)
            {
                string filter;
                foreach (DataRow dr in drBodys)
                {
                    // Single quotes are doubled for the filter syntax. For example, O'K becomes
                    // 'O''K'.
                    filter = prdNoFieldName + "='" + dr[prdNoFieldName].ToString().Replace("'", "''") + "'";
                    if (checkFieldName != null && checkFieldName.Length > 0)
                    {
                        foreach (string fName in checkFieldName)
                        {
                            if (ds.Tables[bodyTableName].Columns[fName].DataType == typeof(string))
                            {
                                // String check fields compare with null treated as empty, so a
                                // null in the body row matches an empty or null value in the split
                                // row.
                                filter = filter + " and isnull(" + fName + ",'')='" + dr[fName].ToString().Replace("'", "''") + "'";
                            }
                            else if (string.IsNullOrEmpty(dr[fName].ToString()))
                            {
                                // A non-string check field that is empty in the body row matches
                                // only split rows where that field is null.
                                filter = filter + " and " + fName + " is null";
                            }
                            else if (ds.Tables[bodyTableName].Columns[fName].DataType == typeof(int) || ds.Tables[bodyTableName].Columns[fName].DataType == typeof(decimal))
                            {
                                // int and decimal values are written unquoted. Other types, such
                                // as dates, fall through to a quoted literal.
                                filter = filter + " and " + fName + "=" + dr[fName].ToString();
                            }
                            else
                            {
                                filter = filter + " and " + fName + "='" + dr[fName].ToString().Replace("'", "''") + "'";
                            }
                        }
                    }

                    DataRow[] drMatrixs = ds.Tables[grid.TableID].Select(filter);
                    if (drMatrixs.Length > 0)
                    {
                        // The first match is reused. Because new split rows are committed right
                        // away, later body rows with the same part number and check values join
                        // the split row created for an earlier one.
                        dr[matrixItmFieldName] = drMatrixs[0][matrixItmFieldName];
                    }
                    else
                    {
                        ctrl.BindingContext[ds, grid.DataMember].AddNew();
                        DataRowView dataRowView = ctrl.BindingContext[ds, grid.DataMember].Current as DataRowView;
                        foreach (DataColumn dcBody in ds.Tables[bodyTableName].Columns)
                        {
                            bool isKeyColumn = false;
                            foreach (DataColumn dcMatrix in ds.Tables[grid.TableID].PrimaryKey)
                            {
                                if (dcBody.ColumnName == dcMatrix.ColumnName)
                                {
                                    isKeyColumn = true;
                                    break;
                                }
                            }

                            bool isSumField = false;
                            if (sumFieldName != null && sumFieldName.Length > 0)
                            {
                                foreach (string fName in sumFieldName)
                                {
                                    if (dcBody.ColumnName == fName)
                                    {
                                        isSumField = true;
                                        break;
                                    }
                                }
                            }

                            // This is the same column filter as in the first pass, except that the
                            // part number is also skipped here. It is then always set explicitly
                            // just below.
                            if (ds.Tables[grid.TableID].Columns.Contains(dcBody.ColumnName) && !isKeyColumn && !isSumField
                                && dcBody.ColumnName != prdNoFieldName && !ds.Tables[grid.TableID].Columns[dcBody.ColumnName].AutoIncrement
                                    && !ds.Tables[grid.TableID].Columns[dcBody.ColumnName].ReadOnly)
                            {
                                dataRowView[dcBody.ColumnName] = dr[dcBody.ColumnName];
                            }
                        }
                        dataRowView[prdNoFieldName] = dr[prdNoFieldName];

                        if (string.IsNullOrEmpty(dataRowView[bodyItmFieldName].ToString()))
                        {
                            DataRow[] drs = ds.Tables[grid.TableID].Select("", bodyItmFieldName + " desc");
                            if (drs.Length > 0)
                            {
                                dataRowView[bodyItmFieldName] = Convert.ToInt32(drs[0][bodyItmFieldName]) + 1;
                            }
                            else
                            {
                                dataRowView[bodyItmFieldName] = 1;
                            }
                        }

                        ctrl.BindingContext[ds, grid.DataMember].EndCurrentEdit();

                        // The item number is read back after EndCurrentEdit, when the
                        // auto-increment has filled it in, and stored on the body row to link the
                        // two.
                        dr[matrixItmFieldName] = dataRowView[matrixItmFieldName];
                    }
                }
            }

            // Every split row's sums are rebuilt from its body rows, including rows that existed
            // before this call.
            DataRow[] drMatrixs2 = ds.Tables[grid.TableID].Select();
            foreach (DataRow dr in drMatrixs2)
            {
                MatrixHelper.UpdateMatrixField(dr, bodyTableName, matrixItmFieldName, null, sumFieldName);
            }

            // The position is restored only when one was saved. It is -1 when the binding manager
            // had no current row.
            if (position >= 0)
            {
                ctrl.BindingContext[ds, grid.DataMember].Position = position;
            }
        }

        /// <summary>
        /// Splits each split row so that all its body rows share one value in the chosen field. The
        /// first body row, in body item order, keeps the original split row. Each other distinct
        /// value gets a new split row, and the sums of the original row are then recomputed.
        /// </summary>
        public static void BreakDifferentUp(CUserControl ctrl, DataSet ds, CDataGrid grid, string bodyTableName,
            string matrixItmFieldName, string bodyItmFieldName, string prdNoFieldName, string upFieldName, string[] sumFieldName)
        {
            int position = ctrl.BindingContext[ds, grid.DataMember].Position;
            DataRow[] drMatrixs = ds.Tables[grid.TableID].Select();
            foreach (DataRow dr in drMatrixs)
            {
                // d holds the first body row's value as the reference. An empty value counts as 0
                // for both the reference and the comparison.
                decimal d = 0;
                bool first = true;
                Hashtable htSplit = null;
                foreach (DataRow drBody in ds.Tables[bodyTableName].Select(matrixItmFieldName + "=" + dr[matrixItmFieldName].ToString(), bodyItmFieldName))
                {
                    decimal dBody = 0;
                    if (!string.IsNullOrEmpty(drBody[upFieldName].ToString()))
                    {
                        dBody = Convert.ToDecimal(drBody[upFieldName]);
                    }
                    if (first)
                    {
                        d = dBody;
                        first = false;
                    }
                    if (d != dBody)
                    {
                        if (htSplit == null)
                        {
                            htSplit = new Hashtable();
                        }
                        // Differing rows are grouped by value as a comma-separated list of body
                        // item numbers. For example, items 1, 2 and 3 with values 10, 12 and 12
                        // give d = 10 and one group {12: "2,3"}, while item 1 stays.
                        if (htSplit.ContainsKey(dBody))
                        {
                            htSplit[dBody] = htSplit[dBody].ToString() + "," + drBody[bodyItmFieldName];
                        }
                        else
                        {
                            htSplit[dBody] = drBody[bodyItmFieldName];
                        }
                    }
                }

                // Only split rows that had a differing value produce new rows and a recount. The
                // others are left untouched.
                if (htSplit != null && htSplit.Count > 0)
                {
                    // Hashtable enumeration order is not defined, so new split rows for different
                    // values may be created in any order.
                    IDictionaryEnumerator ide = htSplit.GetEnumerator();
                    while (ide.MoveNext())
                    {
                        ctrl.BindingContext[ds, grid.DataMember].AddNew();
                        DataRowView dataRowView = ctrl.BindingContext[ds, grid.DataMember].Current as DataRowView;

                        // The body item list from the group is used as an IN list, for example
                        // "ITM in (2,3)".
                        DataRow[] drBodys = ds.Tables[bodyTableName].Select(bodyItmFieldName + " in (" + ide.Value.ToString() + ")");
                        if (drBodys.Length == 0)
                        {
                            // If the selection finds no body rows, the just-added split row is
                            // deleted again.
                            dataRowView.Delete();
                        }
                        else
                        {
                            // The part number comes from the original split row. The new row's
                            // item number has already been generated by AddNew, because the column
                            // is auto-increment.
                            dataRowView[prdNoFieldName] = dr[prdNoFieldName];
                            foreach (DataRow drBody in drBodys)
                            {
                                // Each moved body row is re-pointed to the new split row, and its
                                // sum fields are added into that row as they go. Empty body values
                                // are skipped.
                                drBody[matrixItmFieldName] = dataRowView[matrixItmFieldName];
                                if (sumFieldName != null && sumFieldName.Length > 0)
                                {
                                    foreach (string fName in sumFieldName)
                                    {
                                        if (!string.IsNullOrEmpty(drBody[fName].ToString()))
                                        {
                                            if (string.IsNullOrEmpty(dataRowView[fName].ToString()))
                                            {
                                                dataRowView[fName] = drBody[fName];
                                            }
                                            else
                                            {
                                                dataRowView[fName] = Convert.ToDecimal(dataRowView[fName]) + Convert.ToDecimal(drBody[fName]);
                                            }
                                        }
                                    }
                                }
                                
                            }

                            foreach (DataColumn dcBody in ds.Tables[bodyTableName].Columns)
                            {
                                bool isKeyColumn = false;
                                foreach (DataColumn dcMatrix in ds.Tables[grid.TableID].PrimaryKey)
                                {
                                    if (dcBody.ColumnName == dcMatrix.ColumnName)
                                    {
                                        isKeyColumn = true;
                                        break;
                                    }
                                }

                                bool isSumField = false;
                                if (sumFieldName != null && sumFieldName.Length > 0)
                                {
                                    foreach (string fName in sumFieldName)
                                    {
                                        if (dcBody.ColumnName == fName)
                                        {
                                            isSumField = true;
                                            break;
                                        }
                                    }
                                }

                                if (ds.Tables[grid.TableID].Columns.Contains(dcBody.ColumnName) && !isKeyColumn && !isSumField
                                    && dcBody.ColumnName != prdNoFieldName && !ds.Tables[grid.TableID].Columns[dcBody.ColumnName].AutoIncrement
                                        && !ds.Tables[grid.TableID].Columns[dcBody.ColumnName].ReadOnly)
                                {
                                    // The other columns are taken from the first body row of the
                                    // group, using the same skip rules as CreateMatrixData.
                                    dataRowView[dcBody.ColumnName] = drBodys[0][dcBody.ColumnName];
                                }
                            }
                        }

                        // The body item number is set only if none was copied, at one past the
                        // largest in the split table, or 1 if it is empty.
                        if (string.IsNullOrEmpty(dataRowView[bodyItmFieldName].ToString()))
                        {
                            DataRow[] drs = ds.Tables[grid.TableID].Select("", bodyItmFieldName + " desc");
                            if (drs.Length > 0)
                            {
                                dataRowView[bodyItmFieldName] = Convert.ToInt32(drs[0][bodyItmFieldName]) + 1;
                            }
                            else
                            {
                                dataRowView[bodyItmFieldName] = 1;
                            }
                        }

                        ctrl.BindingContext[ds, grid.DataMember].EndCurrentEdit();
                    }


                    if (sumFieldName != null && sumFieldName.Length > 0)
                    {
                        foreach (string fName in sumFieldName)
                        {
                            // The original row's sums restart at 0, not null, so the re-sum below
                            // always takes the add branch and gives 0 when nothing remains.
                            dr[fName] = 0;
                        }
                    }
                    // This query runs after the moves above, so it finds only the body rows still
                    // pointing to the original split row.
                    DataRow[] drs2 = ds.Tables[bodyTableName].Select(matrixItmFieldName + "=" + dr[matrixItmFieldName].ToString());
                    foreach (DataRow drBody in drs2)
                    {
                        if (sumFieldName != null && sumFieldName.Length > 0)
                        {
                            foreach (string fName in sumFieldName)
                            {
                                if (!string.IsNullOrEmpty(drBody[fName].ToString()))
                                {
                                    if (string.IsNullOrEmpty(dr[fName].ToString()))
                                    {
                                        dr[fName] = drBody[fName];
                                    }
                                    else
                                    {
                                        dr[fName] = Convert.ToDecimal(dr[fName]) + Convert.ToDecimal(drBody[fName]);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Unlike CreateMatrixData, the saved position is restored without checking for -1.
            ctrl.BindingContext[ds, grid.DataMember].Position = position;
        }

        /// <summary>
        /// 拆分子表更改向表身更新
        /// </summary>
        /// <param name="drMatrix">拆分子表行</param>
        /// <param name="bodyTableName">表身表名</param>
        /// <param name="matrixItmFieldName">拆分子表与表身表ITM字段名（除表名外名字一致即可）</param>
        /// <param name="fieldName">拆分子表需要更新到表身相同字段名,不需更新则传入null</param>
        public static void UpdateBodyField(DataRow drMatrix, string bodyTableName,
            string matrixItmFieldName, string[] fieldName)
        {
            // Nothing is done when no field names are given. Otherwise each listed field is copied
            // to every body row that shares the split row's item number.
            if (fieldName != null && fieldName.Length > 0)
            {
                DataRow[] drsBody = drMatrix.Table.DataSet.Tables[bodyTableName].Select(matrixItmFieldName + "=" + drMatrix[matrixItmFieldName].ToString());
                foreach (DataRow drBody in drsBody)
                {
                    foreach (string fName in fieldName)
                    {
                        drBody[fName] = drMatrix[fName];
                    }
                }
            }
        }

        /// <summary>
        /// 表身表更改向拆分子表更新（使用本方法前面要用DataRowView访问拆分子表行才能进入UPDATING状态，使之不反向计算）
        /// </summary>
        /// <param name="drMatrix">拆分子表行</param>
        /// <param name="bodyTableName">表身表名</param>
        /// <param name="matrixItmFieldName">拆分子表与表身表ITM字段名（除表名外名字一致即可）</param>
        /// <param name="fieldName">表身表需要赋值到拆分子表相同字段名,不需赋值则传入null</param>
        /// <param name="sumFieldName">表身表需要求和拆分子表相同名字字段,不需求和则传入null</param>
        public static void UpdateMatrixField(DataRow drMatrix, string bodyTableName,
            string matrixItmFieldName, string[] fieldName, string[] sumFieldName)
        {
            // When no body row points to this split row, it is left unchanged, and its sum fields
            // are not cleared.
            DataRow[] drBodys = drMatrix.Table.DataSet.Tables[bodyTableName].Select(matrixItmFieldName + "=" + drMatrix[matrixItmFieldName].ToString());
            if (drBodys.Length > 0)
            {
                if (sumFieldName != null && sumFieldName.Length > 0)
                {
                    foreach (string fName in sumFieldName)
                    {
                        // Sum fields are cleared to null first, so a field stays null when every
                        // owned body value is empty.
                        drMatrix[fName] = DBNull.Value;
                    }
                }

                foreach (DataRow drBody in drBodys)
                {
                    if (sumFieldName != null && sumFieldName.Length > 0)
                    {
                        foreach (string fName in sumFieldName)
                        {
                            // Empty body values are skipped. The first non-empty value is assigned
                            // and later ones are added as decimals. For example, body values 2,
                            // null and 3 give null, then 2, then 5.
                            if (!string.IsNullOrEmpty(drBody[fName].ToString()))
                            {
                                if (string.IsNullOrEmpty(drMatrix[fName].ToString()))
                                {
                                    drMatrix[fName] = drBody[fName];
                                }
                                else
                                {
                                    drMatrix[fName] = Convert.ToDecimal(drMatrix[fName]) + Convert.ToDecimal(drBody[fName]);
                                }
                            }
                        }
                    }

                    // The non-summed fields are copied from the first body row in the selection
                    // only. Later rows never overwrite them.
                    if (drBody == drBodys[0] && fieldName != null && fieldName.Length > 0)
                    {
                        foreach (string fName in fieldName)
                        {
                            drMatrix[fName] = drBody[fName];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 计算拆分拆分子表中第一笔身份证的通用方法
        /// </summary>
        /// <param name="dtMatrix">拆分子表</param>
        /// <param name="qz">是否全套到拆分子表第一笔身份证</param>
        /// <param name="flag">是否打开窗口时的计算,打开窗口计算传入true，不使用WARN_SMIDNO</param>
        public static void CalculatePak(DataTable dtMatrix, bool qz, bool flag)
        {
            // Every row of the split table is passed in turn to CommonHelper.CalculatePak, with
            // both flags forwarded unchanged.
            foreach (DataRow dr in dtMatrix.Select())
            {
                CommonHelper.CalculatePak(dr, qz, flag);
            }
        }
    }
}
