/*
 * Copies user-defined field values from a source document into the document being created from it,
 * and adds those fields to grids and report SQL. GetSourceDefineData packs key values from the
 * bill's head and body rows into a PriratecDataSet with HEAD and BODY tables. It asks the
 * Define.rem data manager for the matching define values and writes them into empty define
 * columns, and when it used the bill's own rows it stores the field mappings in the edit DataSet's
 * ExtendedProperties. GetSourceDefineAttachment later reads those entries back, removes SOURCE_PGM
 * so the replay happens only once, and requests attachment data the same way. SetDataGridStyle
 * extends a grid's field lists from MF_DEF/TF_DEF and MF_FLD/TF_FLD, while BuildReportDictionary
 * and BuildReportSql turn head and body define fields into select expressions and left joins.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.Global;
using System.Collections;
using System.Collections.Generic;
using Priratec.Interface;
using Priratec.RemotingManagement.Data;
using Priratec.Common.Utility;
using Priratec.Windows.Forms.Helpers;
using Priratec.Windows.Forms;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 自定义栏位元件
    /// </summary>
    public sealed partial class DefineSetup : System.ComponentModel.Component
    {
        /// <summary>
        /// 获取转入单自定义栏位的资料
        /// </summary>
        public void GetSourceDefineAttachment()
        {
            // Work is done only when the owning control both implements IDefineField and derives
            // from CUserControl; for any other parent the call returns without touching data.
            if (_parent is IDefineField && _parent is CUserControl)
            {
                CUserControl bill = _parent as CUserControl;
                // The key control supplies the edit DataSet and the program name sent to the
                // server; the as cast yields null when the key control is not a CBaseKEY.
                CBaseKEY key = bill.KeyControl as CBaseKEY;

                DataSet ds = key.EditDataSet;
                DataTable _tdef = _defineDataSet.Tables["TF_DEF"];
                // With no rows in TF_DEF no define field exists, so there is nothing to fetch and
                // the server is not called.
                if (_tdef.Rows.Count == 0)
                {
                    return;
                }
                // SOURCE_PGM is present only after GetSourceDefineData ran with the bill's own
                // rows; without it there is no stored mapping to replay.
                if (ds.ExtendedProperties.ContainsKey("SOURCE_PGM"))
                {

                    // These five entries were stored together by GetSourceDefineData, so they are
                    // read as one set; Convert.ToString turns a missing entry into an empty
                    // string.
                    string sourcePGM = Convert.ToString(ds.ExtendedProperties["SOURCE_PGM"]);
                    string sourceHeadFields = Convert.ToString(ds.ExtendedProperties["SOURCE_HEADFIELDS"]);
                    string sourceBodyFields = Convert.ToString(ds.ExtendedProperties["SOURCE_BODYFIELDS"]);
                    string bilHeadFields = Convert.ToString(ds.ExtendedProperties["BILL_HEADFIELDS"]);
                    string bilBodyFields = Convert.ToString(ds.ExtendedProperties["BILL_BODYFIELDS"]);

                    // The head and body table names come from the bill and locate its rows inside
                    // the edit DataSet.
                    string _headTableName = ((IDefineField)bill).GetHeadTableName();
                    string _bodyTableName = ((IDefineField)bill).GetBodyTableName();

                    //  清空自定义用的Tag,前面使用Convert.ToString转成字符串,再使用Remove移除                    
                    ds.ExtendedProperties.Remove("SOURCE_PGM");

                    // SOURCE_PGM has already been removed, so returning here when no define field
                    // has type F or G still stops any later call from repeating the import; only
                    // those two types need attachment data.
                    if (_tdef.Select("FLD_TYPE='F' OR FLD_TYPE='G' ").Length == 0)
                    {
                        return;
                    }

                    // The lists are comma-separated and paired by position: the i-th bill field
                    // supplies the value for the i-th source field, so bill field X paired with
                    // source field Y puts the bill's X value into column Y.
                    string[] shf = ds.ExtendedProperties["SOURCE_HEADFIELDS"].ToString().Split(',');
                    string[] bhf = ds.ExtendedProperties["BILL_HEADFIELDS"].ToString().Split(',');
                    string[] sbf = ds.ExtendedProperties["SOURCE_BODYFIELDS"].ToString().Split(',');
                    string[] bbf = ds.ExtendedProperties["BILL_BODYFIELDS"].ToString().Split(',');


                    //组合构建sql依赖的临时数据集
                    #region

                    PriratecDataSet setDataSet = new PriratecDataSet();

                    #region 需要sql构建的数据集

                    // A HEAD table is built only when bill head fields were given; its columns are
                    // named after the source head fields.
                    if (!string.IsNullOrEmpty(bilHeadFields))
                    {
                        DataTable dtH = new DataTable("HEAD");
                        for (int i = 0; i < shf.Length; i++)
                        {
                            dtH.Columns.Add(shf[i]);
                        }
                        // One HEAD row is added for every row of the bill's head table, so bills
                        // whose keys repeat send repeated rows.
                        foreach (DataRow drH1 in ds.Tables[_headTableName].Select())
                        {
                            DataRow _drH = dtH.NewRow();
                            for (int i = 0; i < bhf.Length; i++)
                            {
                                string val = drH1[bhf[i].ToString()].ToString(); // 取转单档的栏位值如DNO
                                int index = val.IndexOf("-");                  //取“-”号以前的字符
                                // Everything from the first hyphen on is dropped, so "A001-2"
                                // becomes "A001" and "A-B-1" becomes "A"; a value without a hyphen
                                // is kept whole.
                                if (index >= 0)
                                {
                                    val = val.Substring(0, index);
                                }
                                // Columns are filled by position, so each bill field must line up
                                // with the source field at the same index and the bill list may
                                // not be longer than the source list.
                                _drH[i] = val;
                            }
                            dtH.Rows.Add(_drH);
                        }


                        setDataSet.Tables.Add(dtH);
                    }

                    // The BODY table is built like HEAD, but body values are copied as they are,
                    // with no hyphen trimming.
                    if (!string.IsNullOrEmpty(bilBodyFields))
                    {
                        DataTable dtB = new DataTable("BODY");
                        for (int i = 0; i < sbf.Length; i++)
                        {
                            dtB.Columns.Add(sbf[i]);
                        }
                        foreach (DataRow drB1 in ds.Tables[_bodyTableName].Select())
                        {
                            DataRow _drB = dtB.NewRow();
                            for (int i = 0; i < bbf.Length; i++)
                            {
                                _drB[i] = drB1[bbf[i].ToString()];
                            }
                            dtB.Rows.Add(_drB);
                        }


                        setDataSet.Tables.Add(dtB);
                    }

                    #endregion
                    #endregion

                    PriratecDataSet defineDataSet = null;
                    // The waiting form is shown and DoEvents lets it paint before the blocking
                    // server call; the using block disposes it when the call returns or throws.
                    using (CWaitingForm cWaitingForm = new CWaitingForm())
                    {
                        cWaitingForm.SetTips("导入来源自定义附件.....");
                        cWaitingForm.Show();
                        Application.DoEvents();

                        // The inputs carry the GET_SRC_DEFINEATTACHMENT flag, both program names,
                        // the key DataSet and all four field lists to the Define.rem data manager.
                        Dictionary<string, object> Inputs = new Dictionary<string, object>(); ;
                        Inputs.Add("GET_SRC_DEFINEATTACHMENT", "T");
                        Inputs.Add("SOURCE_PGM", sourcePGM);
                        Inputs.Add("BILL_PGM", key.Pgm);
                        Inputs.Add("DATASET", setDataSet);
                        Inputs.Add("BILL_HEADFIELDS", bilHeadFields);
                        Inputs.Add("SOURCE_HEADFIELDS", sourceHeadFields);
                        Inputs.Add("BILL_BODYFIELDS", bilBodyFields);
                        Inputs.Add("SOURCE_BODYFIELDS", sourceBodyFields);

                        defineDataSet = CDataSetDataManager.GetDataSet("Define.rem", Inputs);
                    }

                    // A null result leaves every bill row as it was.
                    if (defineDataSet != null)
                    {
                        bool changed = true;

                        if (!string.IsNullOrEmpty(bilHeadFields))  //处理表头
                        {

                            foreach (DataRow dr in ds.Tables[_headTableName].Select())
                            {
                                // The filter starts with 1=1 so each key can be appended as AND
                                // column='value'; a bill field holding "A001-2" paired with source
                                // field Y gives 1=1 AND Y='A001', the same trimmed value that was
                                // sent.
                                string filter = " 1=1 ";
                                for (int i = 0; i < bhf.Length; i++)
                                {
                                    string val = dr[bhf[i].ToString()].ToString(); // 取转单档的栏位值如DNO
                                    int index = val.IndexOf("-");                  //取“-”号以前的字符
                                    if (index >= 0)
                                    {
                                        val = val.Substring(0, index);
                                    }
                                    filter += string.Format(" AND {0}='{1}'", shf[i], val);
                                }
                                // When several returned rows match, only the first one supplies
                                // values.
                                DataRow[] drShareInfo = defineDataSet.Tables["HEAD"].Select(filter);
                                if (drShareInfo.Length > 0)
                                {
                                    // A returned column is copied only if the bill table has a
                                    // column of that name and type, the returned column's Caption
                                    // is @DEFINE_FIELD, and the bill value is empty, so values
                                    // already entered are kept.
                                    foreach (DataColumn dc in defineDataSet.Tables["HEAD"].Columns)
                                    {
                                        //如果栏位是在业务档中才取值
                                        if (ds.Tables[_headTableName].Columns.Contains(dc.ColumnName)
                                            && ds.Tables[_headTableName].Columns[dc.ColumnName].DataType == dc.DataType
                                            && dc.Caption == "@DEFINE_FIELD" && string.IsNullOrEmpty(dr[dc.ColumnName].ToString()))
                                        {
                                            dr[dc.ColumnName] = drShareInfo[0][dc.ColumnName];
                                            changed = true;
                                        }
                                    }
                                }
                            }
                        }

                        if (!string.IsNullOrEmpty(bilBodyFields)) //处理表身
                        {
                            foreach (DataRow dr in ds.Tables[_bodyTableName].Select())
                            {
                                string filter = " 1=1 ";
                                for (int i = 0; i < bbf.Length; i++)
                                {
                                    // Body keys use the raw bill value, matching the untrimmed
                                    // values placed in the BODY table.
                                    filter += string.Format(" AND {0}='{1}'", sbf[i], dr[bbf[i].ToString()]);
                                }
                                DataRow[] drShareInfo = defineDataSet.Tables["BODY"].Select(filter);
                                if (drShareInfo.Length > 0)
                                {
                                    foreach (DataColumn dc in defineDataSet.Tables["BODY"].Columns)
                                    {
                                        //如果栏位是在业务档中才取值
                                        if (ds.Tables[_bodyTableName].Columns.Contains(dc.ColumnName)
                                            && ds.Tables[_bodyTableName].Columns[dc.ColumnName].DataType == dc.DataType
                                            && dc.Caption == "@DEFINE_FIELD" && string.IsNullOrEmpty(dr[dc.ColumnName].ToString()))
                                        {
                                            dr[dc.ColumnName] = drShareInfo[0][dc.ColumnName];
                                            changed = true;
                                        }
                                    }
                                }
                            }
                        }

                        // AcceptChanges commits every pending change in the edit DataSet, not only
                        // the values filled here, so all rows end with the Unchanged state.
                        if (changed)
                        {
                            //触发单头和栏位的修改
                            ds.AcceptChanges();
                        }
                    }
                }
            }
        }




        /// <summary>
        /// 转单时根据来源档获取自定义栏位资料
        /// </summary>
        /// <param name="sourcePGM">来源程式名称,如果有表头和表身的自定义资料的，格式为 来源程式名:来源单头自定义表名,自定义表身名 </param>
        /// <param name="sourceHeadFields">来源表头继承栏位</param>
        /// <param name="sourceBodyFields">来源表身栏位(正常是业务档身栏位)</param>
        /// <param name="bilHeadFields">目的单头继承栏位</param>
        /// <param name="bilBodyFields">目的表身栏位</param>
        /// <param name="sourceHeadRows">来源单头档</param>
        /// <param name="sourceBodyRows">来源表身档</param>
        /// <param name="clearHeaderDefineData">是否还原单头自定义栏位</param>
        public void GetSourceDefineData(string sourcePGM, string sourceHeadFields, string sourceBodyFields, string bilHeadFields, string bilBodyFields, DataRow[] sourceHeadRows = null, DataRow[] sourceBodyRows = null, bool clearHeaderDefineData = true)
        {
            if (_parent is IDefineField && _parent is CUserControl)
            {
                // An empty array for either row set ends the call at once, while null means all
                // rows of the bill's own table are used.
                if (sourceHeadRows != null && sourceHeadRows.Length == 0)
                {
                    return;
                }

                if (sourceBodyRows != null && sourceBodyRows.Length == 0)
                {
                    return;
                }

                // The bill and its key control are resolved the same way as in
                // GetSourceDefineAttachment, and the edit DataSet is the one that receives the
                // copied values.
                CUserControl bill = _parent as CUserControl;
                CBaseKEY key = bill.KeyControl as CBaseKEY;

                DataSet ds = key.EditDataSet;
                DataTable _tdef = _defineDataSet.Tables["TF_DEF"];
                if (_tdef.Rows.Count == 0)
                {
                    return;
                }

                string _headTableName = ((IDefineField)bill).GetHeadTableName();
                string _bodyTableName = ((IDefineField)bill).GetBodyTableName();

                string sourceHeadTableName = "";
                string sourceBodyTableName = "";
                // rowsSpecified records whether the caller passed rows before the null arrays are
                // replaced; it later decides whether the mapping is saved for
                // GetSourceDefineAttachment.
                bool rowsSpecified = sourceHeadRows != null || sourceBodyRows != null;
                if (sourceHeadRows == null && !string.IsNullOrEmpty(_headTableName))
                {
                    sourceHeadRows = ds.Tables[_headTableName].Select();
                }
                if (sourceBodyRows == null && !string.IsNullOrEmpty(_bodyTableName))
                {
                    sourceBodyRows = ds.Tables[_bodyTableName].Select();
                }
                // sourcePGM may carry table names after a colon: "P:H,B" gives program P, source
                // head table H and source body table B, "P:H" gives only H, and with no colon both
                // names stay empty.
                if (sourcePGM.IndexOf(":") >= 0)
                {
                    string[] tables = sourcePGM.Split(':')[1].Split(',');
                    sourceHeadTableName = tables[0];
                    if (tables.Length > 1)
                    {
                        sourceBodyTableName = tables[1];
                    }
                    sourcePGM = sourcePGM.Split(':')[0];
                }

                // Only define fields with neither an SQL expression nor a formula are reset;
                // calculated fields are left to their own computation.
                foreach (DataRow drd in _tdef.Select("ISNULL(FLD_SQL,'')='' AND ISNULL(FLD_FORMULA,'')=''"))
                {
                    // Only head define fields (FLD_FLAG 1) are reset, and the reset runs on every
                    // source head row before the fetch, so the copy step later sees them empty and
                    // refills them.
                    if (drd["FLD_FLAG"].ToString() == "1")//如果是单头自定义栏位
                    {
                        //将自定义栏位设置为的预设值或清空
                        foreach (DataRow dr in sourceHeadRows)
                        {
                            if (!string.IsNullOrEmpty(drd["FLD_DEFAULT"].ToString()))
                            {
                                // For a DateTime column the default must be one of the three
                                // tokens below; any other default text leaves the date unchanged.
                                if (dr.Table.Columns[drd["FLD_NAME"].ToString()].DataType == typeof(DateTime))
                                {
                                    switch (drd["FLD_DEFAULT"].ToString())
                                    {
                                        case "@NOW":
                                            dr[drd["FLD_NAME"].ToString()] = DateTime.Today;
                                            break;
                                        case "@MONTH_START":
                                            dr[drd["FLD_NAME"].ToString()] = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                                            break;
                                        case "@MONTH_END":
                                            // Month end is the first of the current month plus one
                                            // month minus one day, so in a 30-day month it is the
                                            // 30th.
                                            dr[drd["FLD_NAME"].ToString()] = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1).AddDays(-1);
                                            break;
                                    }
                                }
                                else
                                {
                                    // Non-date columns receive the stored default value as it
                                    // stands.
                                    dr[drd["FLD_NAME"].ToString()] = drd["FLD_DEFAULT"];
                                }
                            }
                            else
                            {
                                // When clearHeaderDefineData is false, a field without a default
                                // keeps the value the bill already has.
                                if (clearHeaderDefineData)
                                {
                                    dr[drd["FLD_NAME"].ToString()] = DBNull.Value;
                                }
                            }
                        }
                    }
                }

                if (_tdef.Rows.Count > 0)
                {

                    PriratecDataSet setDataSet = new PriratecDataSet();

                    #region 需要sql构建的数据集

                    // Entries may have the form NAME=VALUE: NAME becomes a column and VALUE its
                    // DefaultValue, so a constant key can be sent without a bill field.
                    string[] shf = sourceHeadFields.Split(',');
                    string[] bhf = bilHeadFields.Split(',');
                    string[] sbf = sourceBodyFields.Split(',');
                    string[] bbf = bilBodyFields.Split(',');

                    if (!string.IsNullOrEmpty(bilHeadFields))
                    {
                        DataTable dtH = new DataTable("HEAD");
                        // With a source head table name, the HEAD table tells the data manager in
                        // its ExtendedProperties which table to read and which define fields it
                        // wants: all TF_DEF names with FLD_FLAG 1, comma-joined.
                        if (!string.IsNullOrEmpty(sourceHeadTableName))
                        {
                            StringBuilder customFields = new StringBuilder();
                            foreach (DataRow drh in _tdef.Select("FLD_FLAG='1'"))
                            {
                                if (customFields.Length > 0)
                                {
                                    customFields.Append(",");
                                }
                                customFields.Append(drh["FLD_NAME"].ToString());
                            }
                            dtH.ExtendedProperties["DEFINE_FIELD"] = customFields.ToString();

                            dtH.ExtendedProperties["TABLE_NAME"] = sourceHeadTableName;
                        }
                        for (int i = 0; i < shf.Length; i++)
                        {
                            // For example "TYPE=SO" creates column TYPE whose new rows default to
                            // SO.
                            string[] ss = shf[i].Split('=');
                            DataColumn dc = dtH.Columns.Add(ss[0]);
                            if (ss.Length > 1)
                            {
                                dc.DefaultValue = ss[1];
                            }
                        }
                        foreach (DataRow drH1 in sourceHeadRows)
                        {
                            DataRow _drH = dtH.NewRow();
                            for (int i = 0; i < bhf.Length; i++)
                            {
                                // A bill entry containing = is skipped, so that column keeps the
                                // DefaultValue set from the source entry at the same index;
                                // positions still pair by index.
                                if (bhf[i].ToString().IndexOf("=") < 0)
                                {
                                    string val = drH1[bhf[i].ToString()].ToString(); // 取转单档的栏位值如DNO

                                    //处理批号的“-”
                                    System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"\-[0-9]+$");
                                    // Only a trailing hyphen followed by digits is removed:
                                    // "A-B-12" becomes "A-B" while "A-B" stays as it is.
                                    if (regex.IsMatch(val))
                                    {
                                        int index = val.LastIndexOf("-");                  //取“-”号以前的字符
                                        if (index >= 0)
                                        {
                                            val = val.Substring(0, index);
                                        }
                                    }

                                    _drH[i] = val;
                                }
                            }
                            dtH.Rows.Add(_drH);
                        }


                        setDataSet.Tables.Add(dtH);
                    }

                    if (!string.IsNullOrEmpty(bilBodyFields))
                    {
                        DataTable dtB = new DataTable("BODY");
                        // The body table gets the same ExtendedProperties as the head table,
                        // listing define fields with FLD_FLAG 2.
                        if (!string.IsNullOrEmpty(sourceBodyTableName))
                        {
                            StringBuilder customFields = new StringBuilder();
                            foreach (DataRow drh in _tdef.Select("FLD_FLAG='2'"))
                            {
                                if (customFields.Length > 0)
                                {
                                    customFields.Append(",");
                                }
                                customFields.Append(drh["FLD_NAME"].ToString());
                            }
                            dtB.ExtendedProperties["DEFINE_FIELD"] = customFields.ToString();

                            dtB.ExtendedProperties["TABLE_NAME"] = sourceBodyTableName;
                        }
                        for (int i = 0; i < sbf.Length; i++)
                        {
                            string[] ss = sbf[i].Split('=');
                            DataColumn dc = dtB.Columns.Add(ss[0]);
                            if (ss.Length > 1)
                            {
                                dc.DefaultValue = ss[1];
                            }
                        }
                        foreach (DataRow drB1 in sourceBodyRows)
                        {
                            DataRow _drB = dtB.NewRow();
                            for (int i = 0; i < bbf.Length; i++)
                            {
                                // As for the head, constant bill entries leave the column's
                                // DefaultValue in place.
                                if (bbf[i].ToString().IndexOf("=") < 0)
                                {
                                    _drB[i] = drB1[bbf[i].ToString()];
                                }
                            }
                            dtB.Rows.Add(_drB);
                        }


                        setDataSet.Tables.Add(dtB);
                    }

                    #endregion

                    PriratecDataSet defineDataSet = null;
                    // The waiting form takes its tip text from the resources and is disposed once
                    // the fetch finishes.
                    using (CWaitingForm cWaitingForm = new CWaitingForm())
                    {
                        cWaitingForm.SetTips(ResourceHelper.ResourceManager["SYS.DEFINE_FLD.GET_DATA"]);
                        cWaitingForm.Show();
                        Application.DoEvents();

                        Dictionary<string, object> Inputs = new Dictionary<string, object>(); ;
                        // Only the flag, the source program and the key DataSet are sent; the
                        // table names and define field lists travel in the tables'
                        // ExtendedProperties.
                        Inputs.Add("GET_SRC_DEFINEDATA", "T");
                        Inputs.Add("PGM", sourcePGM);
                        Inputs.Add("DATASET", setDataSet);

                        defineDataSet = CDataSetDataManager.GetDataSet("Define.rem", Inputs);
                    }

                    if (defineDataSet != null)
                    {
                        if (!string.IsNullOrEmpty(bilHeadFields))  //处理表头
                        {

                            foreach (DataRow dr in sourceHeadRows)
                            {
                                string filter = " 1=1 ";
                                for (int i = 0; i < bhf.Length; i++)
                                {
                                    // Constant entries add no condition, since the bill row holds
                                    // no value for them.
                                    if (bhf[i].ToString().IndexOf("=") >= 0)
                                    {
                                        continue;
                                    }
                                    string val = dr[bhf[i].ToString()].ToString(); // 取转单档的栏位值如DNO
                                    // The same trailing-digits trim used when building HEAD is
                                    // applied, so the filter values equal the keys that were sent.
                                    int index = System.Text.RegularExpressions.Regex.IsMatch(val, @"\-[0-9]+$") ? val.LastIndexOf("-") : -1; //取“-”号以前的字符
                                    if (index >= 0)
                                    {
                                        val = val.Substring(0, index);
                                    }
                                    filter += string.Format(" AND {0}='{1}'", shf[i], val);
                                }
                                DataRow[] drShareInfo = defineDataSet.Tables["HEAD"].Select(filter);
                                if (drShareInfo.Length > 0)
                                {
                                    foreach (DataColumn dc in defineDataSet.Tables["HEAD"].Columns)
                                    {
                                        //如果栏位是在业务档中才取值
                                        if (ds.Tables[_headTableName].Columns.Contains(dc.ColumnName)
                                            && ds.Tables[_headTableName].Columns[dc.ColumnName].DataType == dc.DataType
                                            && dc.Caption == "@DEFINE_FIELD" && string.IsNullOrEmpty(dr[dc.ColumnName].ToString()))
                                        {
                                            // A value is copied only when TF_DEF has no head
                                            // define field of that name, or that field has neither
                                            // formula nor SQL, so calculated fields are never
                                            // overwritten with source data.
                                            var drs = _tdef.Select("FLD_FLAG='1' AND FLD_NAME='" + dc.ColumnName + "'");
                                            if (drs.Length <= 0 || (string.IsNullOrEmpty(drs[0]["FLD_FORMULA"].ToString()) && string.IsNullOrEmpty(drs[0]["FLD_SQL"].ToString())))
                                            {
                                                dr[dc.ColumnName] = drShareInfo[0][dc.ColumnName];
                                            }
                                        }
                                    }
                                }
                            }

                            // EndCurrentEdit on the head binding, found by key.DataMember, pushes
                            // any pending edit into the data so the filled values take effect.
                            bill.BindingContext[key.EditDataSet, key.DataMember].EndCurrentEdit();
                        }

                        if (!string.IsNullOrEmpty(bilBodyFields)) //处理表身
                        {
                            foreach (DataRow dr in sourceBodyRows)
                            {
                                string filter = " 1=1 ";
                                for (int i = 0; i < bbf.Length; i++)
                                {
                                    if (bbf[i].ToString().IndexOf("=") >= 0)
                                    {
                                        continue;
                                    }
                                    // Body keys use the raw bill value, as in the BODY table that
                                    // was sent.
                                    filter += string.Format(" AND {0}='{1}'", sbf[i], dr[bbf[i].ToString()]);
                                }
                                DataRow[] drShareInfo = defineDataSet.Tables["BODY"].Select(filter);
                                if (drShareInfo.Length > 0)
                                {
                                    foreach (DataColumn dc in defineDataSet.Tables["BODY"].Columns)
                                    {
                                        //如果栏位是在业务档中才取值
                                        if (ds.Tables[_bodyTableName].Columns.Contains(dc.ColumnName)
                                            && ds.Tables[_bodyTableName].Columns[dc.ColumnName].DataType == dc.DataType
                                            && dc.Caption == "@DEFINE_FIELD" && string.IsNullOrEmpty(dr[dc.ColumnName].ToString()))
                                        {
                                            var drs = _tdef.Select("FLD_FLAG='2' AND FLD_NAME='" + dc.ColumnName + "'");
                                            if (drs.Length <= 0 || (string.IsNullOrEmpty(drs[0]["FLD_FORMULA"].ToString()) && string.IsNullOrEmpty(drs[0]["FLD_SQL"].ToString())))
                                            {
                                                dr[dc.ColumnName] = drShareInfo[0][dc.ColumnName];
                                            }
                                        }
                                    }
                                }
                            }
                            // The body binding path is the head table name, a dot and the name of
                            // the body table's first parent relation, so the body table needs at
                            // least one parent relation.
                            bill.BindingContext[key.EditDataSet, _headTableName + "." + key.EditDataSet.Tables[_bodyTableName].ParentRelations[0].RelationName].EndCurrentEdit();
                        }


                        if (!rowsSpecified)//只有在单笔转入时才记录转单资料
                        {
                            //记录转单资讯
                            key.EditDataSet.ExtendedProperties["SOURCE_PGM"] = sourcePGM;
                            // These entries are what GetSourceDefineAttachment reads later; it
                            // removes SOURCE_PGM so the replay runs once.
                            key.EditDataSet.ExtendedProperties["SOURCE_HEADFIELDS"] = sourceHeadFields;
                            key.EditDataSet.ExtendedProperties["SOURCE_BODYFIELDS"] = sourceBodyFields;
                            key.EditDataSet.ExtendedProperties["BILL_HEADFIELDS"] = bilHeadFields;
                            key.EditDataSet.ExtendedProperties["BILL_BODYFIELDS"] = bilBodyFields;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 设置DataGrid样式及所有表栏位变化的Event
        /// </summary>
        /// <param name="PGM">程式名称</param>
        /// <param name="cDataGrid">DataGrid</param>
        public void SetDataGridStyle(string PGM, CDataGrid cDataGrid)
        {
            // An empty flag applies no FLD_FLAG filter, so define fields of every flag are added
            // to the grid.
            SetDataGridStyle(PGM, cDataGrid, "");
        }

        /// <summary>
        /// 设置DataGrid样式
        /// </summary>
        /// <param name="PGM"></param>
        /// <param name="cDataGrid"></param>
        /// <param name="fldFlag"></param>
        public void SetDataGridStyle(string PGM, CDataGrid cDataGrid, string fldFlag)
        {
            // lists always receives two entries, the define field rows or null and then the TF_FLD
            // rows with flag 1 or null, and is stored in the grid's Tag.
            List<DataRow[]> lists = new List<DataRow[]>();

            ////////////////////////////////////////////////////////////////////////////////////////
            //// Add Rows    Begin
            ////////////////////////////////////////////////////////////////////////////////////////
            DataRow[] drarr;

            //抓取自定义的栏位
            drarr = _defineDataSet.Tables["MF_DEF"].Select("PGM='" + PGM + "' ");
            // Only the first MF_DEF row for the program is used to find the definition number.
            if (drarr.Length > 0)
            {
                string defNo = drarr[0]["DEF_NO"].ToString();
                string flagFilter = "";
                if (!string.IsNullOrEmpty(fldFlag))
                {
                    flagFilter = " AND FLD_FLAG='" + fldFlag + "' ";
                }

                // Rows are sorted by FLD_INDEX, so fields are appended to the grid lists in that
                // order.
                DataRow[] drarr2 = _defineDataSet.Tables["TF_DEF"].Select("DEF_NO='" + defNo + "'" + flagFilter, "FLD_INDEX");
                foreach (DataRow dr in drarr2)
                {
                    // A stopped field (STOP_ID T) is only hidden and gets no style entry.
                    if (dr["STOP_ID"].ToString() == "T")
                    {
                        // The grid lists are newline-separated; appending to an empty list leaves
                        // a leading newline.
                        cDataGrid.HideFields = cDataGrid.HideFields + "\n" + dr["FLD_NAME"].ToString();
                    }
                    else
                    {
                        cDataGrid.StyleFields = cDataGrid.StyleFields + "\n" + GetDefineControlStyleField(dr);

                        // A type G field is displayed through an IMAGE__ prefixed column while the
                        // raw field itself is hidden.
                        if (dr["FLD_TYPE"].ToString() == "G")
                        {
                            // A display list is extended only when the grid already has one, so an
                            // empty list stays empty.
                            if (!string.IsNullOrEmpty(cDataGrid.DisplayFields))
                            {
                                cDataGrid.DisplayFields = cDataGrid.DisplayFields + "\nIMAGE__" + dr["FLD_NAME"].ToString();
                            }
                            cDataGrid.HideFields = cDataGrid.HideFields + "\n" + dr["FLD_NAME"].ToString();
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(cDataGrid.DisplayFields))
                            {
                                cDataGrid.DisplayFields = cDataGrid.DisplayFields + "\n" + dr["FLD_NAME"].ToString();
                            }
                        }
                    }
                }
                lists.Add(drarr2);
            }
            else
            {
                lists.Add(null);
            }

            // Ordinary field rows are found the same way: the first MF_FLD row for the program
            // gives FLD_NO, and TF_FLD rows with flag 1 are taken in FLD_INDEX order.
            drarr = _fieldDataSet.Tables["MF_FLD"].Select("PGM='" + PGM + "' ");
            if (drarr.Length > 0)
            {
                string fldNo = drarr[0]["FLD_NO"].ToString();
                lists.Add(_fieldDataSet.Tables["TF_FLD"].Select("FLD_NO='" + fldNo + "' AND FLD_FLAG='1' ", "FLD_INDEX"));
            }
            else
            {
                lists.Add(null);
            }
            cDataGrid.Tag = lists;

            // Removing the handler before adding it keeps a single subscription when this method
            // runs more than once on the same grid.
            cDataGrid.AfterRefresh -= new EventHandler(_dataGrid_AfterRefresh);
            cDataGrid.AfterRefresh += new EventHandler(_dataGrid_AfterRefresh);
        }


        /// <summary>
        /// 构建报表字典
        /// </summary>
        /// <param name="Dict">需要扩展的字典</param>
        public void BuildReportDictionary(Dictionary<string, string> Dict)
        {

            //基于业务档存在的表名（动态表可能不存在）、 栏位名,预设取主表的栏位,参照符为表名和栏位名组合 
            if (!string.IsNullOrEmpty(_headTableName))//设置表头自定义栏位
            {
                // Keys have the form field_table, and an existing key is overwritten; type M
                // fields are converted, so field F1 of head table H gives key F1_H with "
                // Convert(varchar(4000),H.F1) AS F1_H ", and other types give "H.F1 AS F1_H ".
                foreach (string fld_name in _headerTableFields)
                {
                    if (!string.IsNullOrEmpty(fld_name))
                    {

                        // The type is looked up by table and field name in TF_DEF; a field with no
                        // TF_DEF row is treated like a non-M field.
                        DataRow[] drarr = _defineDataSet.Tables["TF_DEF"].Select(string.Format("TABLE_NAME ='{0}' AND FLD_NAME ='{1}'", _headTableName, fld_name));
                        if (drarr.Length > 0 && drarr[0]["FLD_TYPE"].ToString().ToUpper() == "M")
                        {
                            Dict[fld_name + "_" + _headTableName] = string.Format(" Convert(varchar(4000),{0}.{1}) AS {2}_{3} ", _headTableName, fld_name, fld_name, _headTableName);
                        }
                        else
                        {
                            Dict[fld_name + "_" + _headTableName] = _headTableName + "." + fld_name + " AS " + fld_name + "_" + _headTableName + " ";
                        }
                    }
                }
            }

            // Body define fields are added the same way, keyed with the body table name.
            if (!string.IsNullOrEmpty(_bodyTableName))//设置表身自定义栏位
            {
                foreach (string fld_name in _bodyTableFields)
                {
                    if (!string.IsNullOrEmpty(fld_name))
                    {
                        DataRow[] drarr = _defineDataSet.Tables["TF_DEF"].Select(string.Format("TABLE_NAME ='{0}' AND FLD_NAME ='{1}'", _bodyTableName, fld_name));
                        if (drarr.Length > 0 && drarr[0]["FLD_TYPE"].ToString().ToUpper() == "M")
                        {
                            Dict[fld_name + "_" + _bodyTableName] = string.Format(" Convert(varchar(4000),{0}.{1}) AS {2}_{3} ", _bodyTableName, fld_name, fld_name, _bodyTableName);
                        }
                        else
                        {
                            Dict[fld_name + "_" + _bodyTableName] = _bodyTableName + "." + fld_name + " AS " + fld_name + "_" + _bodyTableName + " ";
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 构建报表SQL
        /// </summary>
        /// <param name="sqlHeadTableName">报表单头档名,用于SQL关联</param>
        /// <param name="sqlBodyTableName">报表表身档名,用于SQL关联</param>
        /// <param name="sqlString">需要返回的SQL字符</param>
        public void BuildReportSql(string sqlHeadTableName, string sqlBodyTableName, ref string sqlString)
        {

            // Both parts start empty, so the template's placeholders are removed when neither
            // table applies.
            string sqlSelect = "";
            string sqlJoin = "";


            //基于业务档存在的表名（动态表可能不存在）、 栏位名,预设取主表的栏位,参照符为表名和栏位名组合 
            if (!string.IsNullOrEmpty(sqlHeadTableName) && !string.IsNullOrEmpty(_headTableName))//设置表头自定义栏位
            {
                foreach (string fld_name in _headerTableFields)
                {
                    if (!string.IsNullOrEmpty(fld_name))
                    {
                        DataRow[] drarr = _defineDataSet.Tables["TF_DEF"].Select(string.Format("TABLE_NAME ='{0}' AND FLD_NAME ='{1}'", _headTableName, fld_name));
                        if (drarr.Length > 0 && drarr[0]["FLD_TYPE"].ToString().ToUpper() == "M")
                        {
                            // Each select entry starts with a comma so the placeholder can follow
                            // an existing column list.
                            sqlSelect += string.Format(" ,Convert(varchar(4000),{0}.{1}) AS {2}_{3} ", _headTableName, fld_name, fld_name, _headTableName);
                        }
                        else
                        {
                            sqlSelect += " ," + _headTableName + "." + fld_name + " AS " + fld_name + "_" + _headTableName + " ";
                        }
                    }
                }

                // The join starts with ON 1=1 and adds one equality per key field; with key fields
                // A and B, report table R and head table H it reads LEFT JOIN H ON 1=1 AND R.A=H.A
                // AND R.B=H.B.
                sqlJoin += " LEFT JOIN " + _headTableName + " ON 1=1 ";
                foreach (string fld_name in _headerTablePK)
                {
                    if (!string.IsNullOrEmpty(fld_name))
                    {
                        sqlJoin += " AND " + sqlHeadTableName + "." + fld_name + "=" + _headTableName + "." + fld_name + " ";
                    }
                }
            }

            // Body fields and the body join need both the report's body table and this bill's body
            // table.
            if (!string.IsNullOrEmpty(sqlBodyTableName) && !string.IsNullOrEmpty(_bodyTableName))//设置表身自定义栏位
            {
                foreach (string fld_name in _bodyTableFields)
                {
                    if (!string.IsNullOrEmpty(fld_name))
                    {
                        DataRow[] drarr = _defineDataSet.Tables["TF_DEF"].Select(string.Format("TABLE_NAME ='{0}' AND FLD_NAME ='{1}'", _bodyTableName, fld_name));
                        if (drarr.Length > 0 && drarr[0]["FLD_TYPE"].ToString().ToUpper() == "M")
                        {
                            sqlSelect += string.Format(" ,Convert(varchar(4000),{0}.{1}) AS {2}_{3} ", _bodyTableName, fld_name, fld_name, _bodyTableName);
                        }
                        else
                        {
                            sqlSelect += " ," + _bodyTableName + "." + fld_name + " AS " + fld_name + "_" + _bodyTableName + " ";
                        }
                    }
                }

                sqlJoin += " LEFT JOIN " + _bodyTableName + " ON 1=1 ";
                foreach (string fld_name in _bodyTablePK)
                {
                    if (!string.IsNullOrEmpty(fld_name))
                    {
                        sqlJoin += " AND " + sqlBodyTableName + "." + fld_name + "=" + _bodyTableName + "." + fld_name + " ";
                    }
                }
            }

            // Replace changes every occurrence of a placeholder, and a template without
            // placeholders is returned unchanged.
            if (sqlString.IndexOf("@SQL_SELECT") >= 0)
            {
                sqlString = sqlString.Replace("@SQL_SELECT", sqlSelect);
            }
            if (sqlString.IndexOf("@SQL_JOIN") >= 0)
            {
                sqlString = sqlString.Replace("@SQL_JOIN", sqlJoin);
            }
        }
    }

    /// <summary>
    /// 自定义栏位的SQL资讯
    /// </summary>
    public class SqlInfo
    {
        /// <summary>
        /// The fields are assigned only in the constructor and exposed through read-only
        /// properties.
        /// </summary>
        private string _fieldName;
        private string _sqlString;
        private string _tableName;
        private ArrayList _sqlParams;

        /// <summary>
        /// 栏位名
        /// </summary>
        public string FieldName
        {
            get { return _fieldName; }
        }

        /// <summary>
        /// 表名
        /// </summary>
        public string TableName
        {
            get { return _tableName; }
        }

        /// <summary>
        /// SQL语句
        /// </summary>
        public string SqlString
        {
            get { return _sqlString; }
        }

        /// <summary>
        /// SQL参数
        /// </summary>
        public ArrayList SqlParams
        {
            get { return _sqlParams; }
        }

        /// <summary>
        /// The parameter list is taken from CKeyHelper.GetParameters applied to the SQL text,
        /// before the other fields are assigned.
        /// </summary>
        public SqlInfo(string fieldName, string sqlString, string tableName)
        {
            _sqlParams = CKeyHelper.GetParameters(sqlString);
            _fieldName = fieldName;
            _sqlString = sqlString;
            _tableName = tableName;
        }
    }
}
