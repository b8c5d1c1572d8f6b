/*
 * Turns a serialized bill, carried as data XML and schema XML joined by "|***|", into a
 * PriratecDataSet, and copies such a dataset into a new record of a CHBKEY editor. OnCopyProcess
 * first snapshots the editor's data and may ask the user to confirm when changes are pending. It
 * then aligns columns and loads the source rows into EditDataSet. After AddNew it fills the first
 * master row from the source, restores date columns from the snapshot, and adds detail rows
 * through BindingContext currency managers in parent-before-child order. Remaining tables are
 * merged in, and _cUserControl.Copy runs after all of that.
 */
using System;
using Priratec.Design;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Data;

using Priratec.Common.CommonVar;
using Priratec.Windows.Forms.ResourceMng;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 单据单据复制基类.
    /// </summary>
    public class CBilCopyBase
    {
        /// <summary>
        /// 转该prtINFO字符串转换成DataSet
        /// </summary>
        /// <param name="xml">字符串格式xml</param>
        /// <returns>PriratecDataSet</returns>
        public static PriratecDataSet ConvertXMLToDataSet(string xml)
        {
            //接收时以|***|分割成DataSet及schema格式xml

            string[] xmls = xml.Split(new string[] { "|***|" }, StringSplitOptions.None);

            // Readers are declared outside the try so the finally block can close whichever ones
            // were created before a failure.
            StringReader stream = null;
            XmlTextReader reader = null;
            StringReader stream1 = null;
            XmlTextReader reader1 = null;

            try
            {
                PriratecDataSet ds = new PriratecDataSet();

                // xmls[0] is the data part and xmls[1] the schema part; when the input holds no
                // separator, reading xmls[1] throws inside the try and the method returns null.
                stream = new StringReader(xmls[0]);
                reader = new XmlTextReader(stream);
                // With no resolver, external DTDs or entities named in the XML are not fetched.
                reader.XmlResolver = null;

                stream1 = new StringReader(xmls[1]);
                reader1 = new XmlTextReader(stream1);
                reader1.XmlResolver = null;

                // The schema is loaded first so the tables, column types and keys exist before
                // ReadXml fills rows into them.
                ds.ReadXmlSchema(reader1);
                ds.ReadXml(reader);
                // Locale follows the thread's UI culture compared in lower case: "zh-CN" gives
                // zh-cn, "zh-TW" gives zh-tw, and any other culture, e.g. "ja-JP", falls back to
                // en-US.
                if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn")
                {
                    ds.Locale = System.Globalization.CultureInfo.GetCultureInfo("zh-cn");
                }
                else if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-tw")
                {
                    ds.Locale = System.Globalization.CultureInfo.GetCultureInfo("zh-tw");
                }
                else
                {
                    ds.Locale = System.Globalization.CultureInfo.GetCultureInfo("en-US");
                }
                return ds;
            }
            catch (Exception ex)
            {
                // Any parse or schema error is swallowed and reaches the caller only as a null
                // result.
                string strmsg = ex.Message;
                return null;
            }
            finally
            {
                if (reader != null) reader.Close();
                if (reader1 != null) reader1.Close();
                
            }
        }

        /// <summary>
        /// OnCopyProcess
        /// </summary>
        /// <param name="_chbkey">CHBKEY</param>
        /// <param name="ds">PriratecDataSet</param>
        /// <param name="needSave">needSave</param>
        /// <param name="_editDataSet">_editDataSet</param>
        /// <param name="_dataMember">_dataMember</param>
        /// <param name="_cUserControl">_cUserControl</param>
        /// <returns>bool</returns>
        public static bool OnCopyProcess( CHBKEY _chbkey, PriratecDataSet ds, string needSave, DataSet _editDataSet, string _dataMember, CUserControl _cUserControl)
        {
            // Stays true unless the user answers No to the prompt; it is also the return value,
            // and when it is false nothing is copied.
            bool bCheck = true;
	
            // Snapshot taken before any clearing; its master table later supplies the date columns
            // and AV_NO that the new record keeps from the bill that was being edited.
            DataSet dataSet_old = _chbkey.EditDataSet.Copy();

            // The prompt appears only when there are unsaved changes and needSave is exactly "T";
            // a value such as "t" or "Y" skips it and the copy proceeds.
            if (_chbkey.EditDataSet.HasChanges() && needSave == "T")
            {
                if (CMessageBox.Show(CResourceManager.GetValue("CHBKEY.ADDALERTTEXT"), CResourceManager.GetValue("CHBKEY.SAVEALERTCAPTION"), MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    bCheck = false;
                }
            }
            // needSave is a by-value parameter, so this assignment is not seen by the caller.
            needSave = "F";

            if (bCheck)
            {
                // Adds to each matching source table any column that the editor's table has and
                // the source lacks, with the same type, so later row imports find every editor
                // column; a failure on one column is ignored and the loop goes on.
                foreach (DataTable dtt in _chbkey.EditDataSet.Tables)
                {
                    if (ds.Tables.Contains(dtt.TableName))
                    {
                        foreach (DataColumn dc in dtt.Columns)
                        {
                            try
                            {
                                if (!ds.Tables[dtt.TableName].Columns.Contains(dc.ColumnName))
                                {
                                    ds.Tables[dtt.TableName].Columns.Add(dc.ColumnName,dc.DataType);
                                }
                            }catch{}
                        }
                    }
                }

                // Removes every row from every editor table while keeping the schema and
                // relations.
                _chbkey.EditDataSet.Clear();
                
                foreach (DataTable dt in ds.Tables)
                {
                    // Tables the editor already has receive imported rows, and ImportRow keeps
                    // each row's values and row state.
                    if (_chbkey.EditDataSet.Tables.Contains(dt.TableName))
                    {
                        foreach (DataRow dRow in dt.Rows)
                        {
                            _chbkey.EditDataSet.Tables[dt.TableName].ImportRow(dRow);
                        }
                    }
                    else
                    {
                        // Source tables unknown to the editor are copied whole, schema and rows,
                        // and added; this reads Tables[0], so the editor must already hold at
                        // least one table.
                        DataTable newDT = dt.Copy();
                        newDT.CaseSensitive = _chbkey.EditDataSet.Tables[0].CaseSensitive;
                        _chbkey.EditDataSet.Tables.Add(newDT);
                    }
                }
                
                // Like needSave, _editDataSet and _dataMember are by-value parameters; from here
                // on they act only as locals, with _dataMember naming the master table.
                _editDataSet = _chbkey.EditDataSet;
                _dataMember = _chbkey.DataMember;

                // _copyDataSet is taken after the column alignment above, so its tables carry the
                // added columns; it is the source for everything written into the new record.
                using (DataSet _copyDataSet = ds.Copy())
                {
                    using (MemoryStream stream = new MemoryStream())
                    {
                        // The editor's schema is written to memory and read back into a new, empty
                        // DataSet held by _editDataSet; the variable is pointed back at the
                        // editor's dataset right after AddNew.
                        _editDataSet.WriteXmlSchema(stream);
                        stream.Flush();
                        stream.Position = 0;
                        _editDataSet.Dispose();
                        _editDataSet = new DataSet();
                        _editDataSet.ReadXmlSchema(stream);
                    }

                    // Everything after AddNew writes into the first row of the editor's master
                    // table as returned by Select()[0], so that row must exist at this point or
                    // the lookup throws.
                    _chbkey.AddNew();
                    _editDataSet = _chbkey.EditDataSet;
                    
                    // Each source master row writes into the same first editor row, so with
                    // several source rows the last one decides each copied column.
                    DataTable dtUpdate = _copyDataSet.Tables[_dataMember];
                    foreach (DataRow dr in dtUpdate.Rows)
                    {
                        DataRow masterRow = _chbkey.EditDataSet.Tables[_dataMember].Select()[0];

                        foreach (DataColumn dc in dtUpdate.Columns)
                        {
                            // Each column is tried on its own, and the empty catch skips any
                            // column that is missing or cannot take the value.
                            try
                            {
                                // A source value is copied when the new row's column is DBNull or
                                // empty text, when the table is MF_SCHT, or when the column is one
                                // of the listed names, which overwrite whatever the new row holds.
                                // Example: a column already holding a value keeps it, but EXC_RTO
                                // always takes the source's value.
                                if (masterRow[dc.ColumnName.Trim().ToUpper()] == DBNull.Value || string.IsNullOrEmpty(masterRow[dc.ColumnName.Trim().ToUpper()].ToString())
                                    || dc.Table.TableName == "MF_SCHT"
                                    || dc.ColumnName.ToUpper().Trim() == "TAX_ID" //码点_20240126_单头金额计算有税_非主币币种时_明细金额计算错误"
                                    || dc.ColumnName.ToUpper().Trim() == "EST_DD" //码点_20240126_收付款日期"
                                    || dc.ColumnName.ToUpper().Trim() == "ZHANG_ID"
                                    || dc.ColumnName.ToUpper().Trim() == "FIX_CST"
                                    || dc.ColumnName.ToUpper().Trim() == "FIX_CST1"
                                    || dc.ColumnName.ToUpper().Trim() == "PT_MTH"
                                    || dc.ColumnName.ToUpper().Trim() == "EXP_MTH"
                                    || dc.ColumnName.ToUpper().Trim() == "MTN_FLOW"
                                    || dc.ColumnName.ToUpper().Trim() == "SHARE_MTH"
                                    || dc.ColumnName.ToUpper().Trim() == "FX_GET_MTH"
                                    || dc.ColumnName.ToUpper().Trim() == "OPN_ID"
                                    || dc.ColumnName.ToUpper().Trim() == "JK_TYPE"
                                    || dc.ColumnName.ToUpper().Trim() == "FK_TYPE"
                                    || dc.ColumnName.ToUpper().Trim() == "BACC_SW"
                                    || dc.ColumnName.ToUpper().Trim() == "EXC_RTO"
                                    || dc.ColumnName.ToUpper().Trim() == "CHK_KND"
                                    || dc.ColumnName.ToUpper().Trim() == "INT_STS"
                                    || dc.ColumnName.ToUpper().Trim() == "CFM_SW"
                                    || dc.ColumnName.ToUpper().Trim() == "BL_MOD"
                                    || dc.ColumnName.ToUpper().Trim() == "SAVE_ID"
                                    || dc.ColumnName.ToUpper().Trim() == "CUST_TYPE"
                                    || dc.ColumnName.ToUpper().Trim() == "DW_ID"
                                    || dc.ColumnName.ToUpper().Trim() == "OBJ_ID"
                                    || dc.ColumnName.ToUpper().Trim() == "MTH_ID"
                                    || dc.ColumnName.ToUpper().Trim() == "START_DD"
                                    || dc.ColumnName.ToUpper().Trim() == "END_DD"
                                     )
                                {
                                    // Read-only columns of the new row are left as they are.
                                    if (!masterRow.Table.Columns[dc.ColumnName].ReadOnly)
                                    {
                                        masterRow[dc.ColumnName] = dr[dc.ColumnName];
                                    }
                                }

                                // USR is set to the logged-in user's ID on every pass, regardless
                                // of the copy rule above.
                                if (dc.ColumnName.ToUpper().Trim() == "USR")
                                {
                                    masterRow[dc.ColumnName] = Priratec.Global.LoginUserHelper.USERID;
                                }

                            }
                            catch { }
                        }
                    }


                    // dt_old is the master table as it was before the copy; when it had no rows,
                    // the loop below does nothing.
                    DataTable dt_old = dataSet_old.Tables[_dataMember];

                    // Each listed date column is copied from the old master row into the new one,
                    // replacing any value taken from the source; with several old rows the last
                    // one wins.
                    foreach (DataRow dr_old in dt_old.Rows)
                    {
                        DataRow masterRow_old = _chbkey.EditDataSet.Tables[_dataMember].Select()[0];

                        foreach (DataColumn dc_old in dt_old.Columns)
                        {
                            try
                            {
                                // 复制外销订单单据时，给订金、收款、折扣、优惠项目、赠品项目计算交日赋值
                                if (dc_old.ColumnName.ToUpper().Trim() == "CK_DD"
                                    || dc_old.ColumnName.ToUpper().Trim() == "OS_DD"
                                    || dc_old.ColumnName.ToUpper().Trim() == "PS_DD"
                                    || dc_old.ColumnName.ToUpper().Trim() == "QC_DD"
                                    || dc_old.ColumnName.ToUpper().Trim() == "ZG_DD"
                                    || dc_old.ColumnName.ToUpper().Trim() == "FH_DD"
                                    || dc_old.ColumnName.ToUpper().Trim() == "OM_DD"
                                    || dc_old.ColumnName.ToUpper().Trim() == "ON_DD"
                                    || dc_old.ColumnName.ToUpper().Trim() == "IJ_DD"
                                    || dc_old.ColumnName.ToUpper().Trim() == "IO_DD"
                                    || dc_old.ColumnName.ToUpper().Trim() == "BL_DD"
                                    || dc_old.ColumnName.ToUpper().Trim() == "YH_DD")
                               {
                                    masterRow_old[dc_old.ColumnName] = dr_old[dc_old.ColumnName];
                               }

                            }
                            catch { }
                        }
                    }



                    DataRowView drview;

                    // _editDataSet is the editor's dataset again here, so masterCm is the currency
                    // manager that the editor's BindingContext holds for the master table.
                    DataTable masterTable = _editDataSet.Tables[_dataMember];
                    CurrencyManager masterCm = (CurrencyManager)_chbkey.BindingContext[_editDataSet, masterTable.TableName];
                    //按上下级关系排序后的明细表
                    ArrayList sortedTables = new ArrayList();
                    //明细表 -> 其上级明细表名称
                    Hashtable htParents = new Hashtable();

                    // Details are copied only when the master manager has a current row, since
                    // each new detail row is attached to it.
                    if (masterCm.Current != null && masterCm.Position >= 0)
                    {
                        // Keys of htParents are the master's direct child tables, and each value
                        // starts as an empty list of the sibling detail tables that it depends on.
                        foreach (DataRelation rel in masterTable.ChildRelations)
                        {
                            htParents[rel.ChildTable.TableName] = new ArrayList();
                        }

                        if (htParents.Keys.Count > 0)
                        {
                            foreach (DataRelation rel in _editDataSet.Relations)
                            {
                                // Only relations between two direct children count, and
                                // self-relations are skipped, so the lists name only detail-level
                                // parent tables.
                                if (rel.ParentTable != rel.ChildTable && htParents.ContainsKey(rel.ParentTable.TableName) && htParents.ContainsKey(rel.ChildTable.TableName))
                                {
                                    ArrayList parents = (ArrayList)htParents[rel.ChildTable.TableName];
                                    if (!parents.Contains(rel.ParentTable.TableName))
                                    {
                                        parents.Add(rel.ParentTable.TableName);
                                    }
                                }
                            }

                            // Topological ordering: each pass takes a table whose parent list is
                            // empty, appends it and removes its name from the other lists.
                            // Example: details A and B with a relation from A to B give {A:[],
                            // B:[A]}; A is taken first, B's list empties, and sortedTables ends as
                            // [A, B]. When several tables are ready, the Hashtable's enumeration
                            // order decides which one is taken.
                            while (htParents.Count > 0)
                            {
                                string tableName = string.Empty;
                                foreach (DictionaryEntry entry in htParents)
                                {
                                    if (((ArrayList)entry.Value).Count == 0)
                                    {
                                        tableName = entry.Key.ToString();
                                        break;
                                    }
                                }

                                sortedTables.Add(_editDataSet.Tables[tableName]);
                                htParents.Remove(tableName);

                                foreach (DictionaryEntry entry in htParents)
                                {
                                    ArrayList parents = (ArrayList)entry.Value;
                                    if (parents.Count > 0)
                                    {
                                        parents.Remove(tableName);
                                    }
                                }
                            }

                            // Every sorted table is a direct child of the master, so each one has
                            // a relation whose parent is masterTable, and only that relation is
                            // used to add rows.
                            for (int k = 0; k < sortedTables.Count; k++)
                            {
                                DataTable childTable = (DataTable)sortedTables[k];
                                foreach (DataRelation rel in childTable.ParentRelations)
                                {
                                    if (rel.ParentTable == masterTable)
                                    {
                                        // The "Master.Relation" member yields the manager of child
                                        // rows under the current master row, so AddNew on it fills
                                        // the relation's key columns from that row.
                                        CurrencyManager cm = (CurrencyManager)_chbkey.BindingContext[_editDataSet, rel.ParentTable.TableName + "." + rel.RelationName];
                                        // Key columns named in listPK are not copied, so the new
                                        // rows keep whatever key values AddNew gives them rather
                                        // than the source's values.
                                        List<string> listPK = new List<string>();

                                        if (_copyDataSet.Tables.Contains(rel.ChildTable.TableName))
                                        {
                                            DataTable _dt = _copyDataSet.Tables[rel.ChildTable.TableName];
                                            if (_dt.PrimaryKey != null)
                                            {
                                                foreach (DataColumn _trPk in _dt.PrimaryKey)
                                                {
                                                    listPK.Add(_trPk.ColumnName);
                                                }

                                                // For tables whose name contains "TF_SCHT_", only
                                                // CAS_NO is withheld. Example: a key of (X, CAS_NO)
                                                // would skip both columns elsewhere, but here X is
                                                // copied and only CAS_NO is left out.
                                                if (_dt.TableName.Contains("TF_SCHT_"))
                                                {
                                                    listPK.Clear();
                                                    foreach (DataColumn _trPk in _dt.PrimaryKey)
                                                    {
                                                        if (_trPk.ColumnName == "CAS_NO")
                                                        {
                                                            listPK.Add(_trPk.ColumnName);
                                                        }
                                                    }
                                                }
                                            }

                                            // When the child table carries the constraint named
                                            // MF_QTSTF_QTS, constraint checking is switched off
                                            // for the whole editor dataset, and nothing in this
                                            // method switches it back on.
                                            if (rel.ChildTable.Constraints.Contains("MF_QTSTF_QTS"))
                                            {
                                                _chbkey.EditDataSet.EnforceConstraints = false;
                                            }

                                            // ii counts source rows so that the six listed tables
                                            // are cleared only once, before their first row.
                                            int ii = 0;
                                            foreach (DataRow _dtr in _dt.Rows)
                                            {
                                                // Rows of every table except the six listed go
                                                // through the currency manager, so each is linked to
                                                // the current master row.
                                                if (_dt.TableName.ToUpper() != "POSPM_DW"
                                                    && _dt.TableName.ToUpper() != "TF_POSZH1"
                                                    && _dt.TableName.ToUpper() != "TF_POSDP1"
                                                    && _dt.TableName.ToUpper() != "TF_POSDZ2"
                                                    && _dt.TableName.ToUpper() != "TF_POSJT2"
                                                    && _dt.TableName.ToUpper() != "TF_POSZD1")
                                                {
                                                    try
                                                    {
                                                        cm.AddNew();
                                                        drview = (DataRowView)cm.Current;

                                                        foreach (DataColumn _dct in _dt.Columns)
                                                        {
                                                            if (!listPK.Contains(_dct.ColumnName))
                                                            {
                                                                // The listed date columns come from the first row of
                                                                // the old master table, when that table has the
                                                                // column, instead of from the source detail row.
                                                                if (_dct.ColumnName.ToUpper().Trim() == "CK_DD"
                                                                    || _dct.ColumnName.ToUpper().Trim() == "OS_DD"
                                                                    || _dct.ColumnName.ToUpper().Trim() == "PS_DD"
                                                                    || _dct.ColumnName.ToUpper().Trim() == "QC_DD"
                                                                    || _dct.ColumnName.ToUpper().Trim() == "ZG_DD"
                                                                    || _dct.ColumnName.ToUpper().Trim() == "FH_DD"
                                                                    || _dct.ColumnName.ToUpper().Trim() == "OM_DD"
                                                                    || _dct.ColumnName.ToUpper().Trim() == "ON_DD"
                                                                    || _dct.ColumnName.ToUpper().Trim() == "IJ_DD"
                                                                    || _dct.ColumnName.ToUpper().Trim() == "IO_DD"
                                                                    || _dct.ColumnName.ToUpper().Trim() == "BL_DD"
                                                                    || _dct.ColumnName.ToUpper().Trim() == "YH_DD")
                                                                {
                                                                    if (dt_old != null && dt_old.Rows.Count > 0 && dt_old.Columns.Contains(_dct.ColumnName))
                                                                    {
                                                                        drview[_dct.ColumnName] = dt_old.Rows[0][_dct.ColumnName];
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    drview[_dct.ColumnName] = _dtr[_dct];
                                                                }
                                                            }

                                                            // In TF_FX2, DSC_NO is copied from the source even
                                                            // when it is a key column skipped above.
                                                            if(_dt.TableName.ToUpper().Trim() == "TF_FX2" && _dct.ColumnName.ToUpper().Trim() == "DSC_NO")
                                                            {
                                                                drview[_dct.ColumnName] = _dtr[_dct];
                                                            }
                                                        }
                                                    }
                                                    catch { cm.CancelCurrentEdit(); }
                                                    finally
                                                    {
                                                        // A failed row has already been cancelled in the
                                                        // catch, so only good rows are committed here, and
                                                        // Refresh updates the manager's list either way.
                                                        cm.EndCurrentEdit();
                                                        cm.Refresh();
                                                    }


                                                }
                                                else
                                                {
                                                    // The six listed tables bypass the currency manager:
                                                    // the editor's table is emptied before the first
                                                    // source row, and rows are added directly with every
                                                    // column copied by name, key columns included,
                                                    // except AV_NO.
                                                    if (ii == 0)
                                                    {
                                                        _chbkey.EditDataSet.Tables[_dt.TableName].Clear();
                                                    }

                                                    DataRow _newdr = _chbkey.EditDataSet.Tables[_dt.TableName].NewRow();
                                                    foreach (DataColumn _dct in _dt.Columns)
                                                    {
                                                        if (_dct.ColumnName.ToUpper().Trim() == "AV_NO")
                                                        {
                                                            // AV_NO comes from the old master row, and when
                                                            // there are no old rows it is left unset.
                                                            if (dt_old != null && dt_old.Rows.Count > 0)
                                                            {
                                                                _newdr[_dct.ColumnName] = dt_old.Rows[0][_dct.ColumnName];
                                                            }
                                                        }
                                                        else
                                                        {
                                                            _newdr[_dct.ColumnName] = _dtr[_dct.ColumnName];
                                                        }
                                                    }

                                                    _chbkey.EditDataSet.Tables[_dt.TableName].Rows.Add(_newdr);
                                                }
                                                ii++;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // _listTable holds upper-case names of the detail tables already handled
                    // above, so the merge below does not add their rows a second time.
                    List<string> _listTable = new List<string>();
                    //已复制的明细表
                    foreach (DataTable _dt in sortedTables)
                    {
                        _listTable.Add(_dt.TableName.ToUpper().Trim());
                    }

                    //复制结果
                    for (int i = 0; i < _copyDataSet.Tables.Count; i++)
                    {
                        // The same index i addresses both datasets, so this relies on the editor
                        // and the copy listing their tables in the same order; the master table
                        // and the details already copied are skipped.
                        if ((!_listTable.Contains(_copyDataSet.Tables[i].TableName.ToUpper().Trim())) && _copyDataSet.Tables[i].TableName.ToUpper().Trim() != _dataMember.ToUpper().Trim())
                        {
                            _chbkey.EditDataSet.Tables[i].Merge(_copyDataSet.Tables[i].Copy());
                            // 复制外销订单单据时，给出运费用通路赋值 Begin
                            if (_chbkey.EditDataSet.Tables[i].TableName.ToUpper() == "TF_POSDP2"
                               || _chbkey.EditDataSet.Tables[i].TableName.ToUpper() == "TF_POSDZ3"
                               || _chbkey.EditDataSet.Tables[i].TableName.ToUpper() == "TF_POSJT3"
                               || _chbkey.EditDataSet.Tables[i].TableName.ToUpper() == "TF_POSZD2")
                            {
                                for (int iPos = 0; iPos < _chbkey.EditDataSet.Tables[i].Rows.Count; iPos++)
                                {
                                    DataRow _drPos = _chbkey.EditDataSet.Tables[i].Rows[iPos];
                                    if (_drPos.Table.Columns.Contains("AV_NO")
                                        && _drPos["AV_NO"] != null
                                        && string.IsNullOrEmpty(_drPos["AV_NO"].ToString())
                                        && dt_old != null
                                        && dt_old.Rows.Count > 0)
                                    {
                                        _drPos["AV_NO"] = dt_old.Rows[0]["AV_NO"];
                                    }
                                }
                            }
                            // 复制外销订单单据时，给出运费用通路赋值 End
                        }
                    }
                    // Runs only after every table has been filled.
                    _cUserControl.Copy(_chbkey);
                }
            }
            // False only when the user answered No to the prompt, in which case the editor's data
            // was left untouched.
            return bCheck;
        }
    }
}
