/*
 * Runs a bill query when the user clicks the query button and shows the matching rows in the grid
 * for picking. Input is checked first. The method then builds three sets of conditions from the
 * text boxes: a DataTable filter expression, a dictionary of field/value pairs, and, for the
 * barcode print program, a SQL WHERE fragment. When _SelImport is "1" the data is reloaded through
 * GetData or GetEmptyDs. Otherwise a copy of the cached table is filtered in memory. The chosen
 * rows then go into _cntTable and _cntDs, the original quantity is kept in BIL_OLD_QTY, and the
 * grid is rebound with quantity-edit handlers.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Excel=Microsoft.Office.Interop.Excel;
using Priratec.Common;
using System;

namespace Priratec.Windows.Forms
{
	public partial class INVBilList1 : Priratec.Windows.Forms.CMForm,Priratec.Design.IDesDesign
	{
        /// <summary>
        /// Doubles each single quote so that user text can sit inside a quoted SQL or DataTable
        /// literal; for example a'b becomes a''b. A null value is returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds three sets of conditions from the same input boxes, and each is used by only one
        /// path. filterString is used only by the in-memory branch. queryCondition is used only by
        /// GetData. strWhere is used only by GetEmptyDs when PGM is BILLBAR_PRINT_BOX. A failed
        /// check returns before _cntTable or the grid is touched.
        /// </summary>
        private void btnQuery_Click(object sender, System.EventArgs e)
        {
            // Required-field checks apply only to the import mode (_SelImport "1") and only when
            // IsShowAll() is false.
            if (!IsShowAll()&&_SelImport=="1")
            {
                //增加条件判断CustNo和营业日期不能为空
               if (_bil_ID != "IC" && _bil_ID != "DS")
                {
                    // A customer start value is required for every bill type except IC and DS. The
                    // message comes from the resource key, and focus moves to txtCusNo.
                    if (this.txtCusNoB.Text.Trim().Length == 0)
                    {
                        CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager["SYS.COMMON.CUSTISNULL"]);
                        this.txtCusNo.Focus();
                        this.txtCusNo.Select();
                        return;
                    }
                }
                // Both ends of the bill date range must be filled in import mode. Without them the
                // method stops before any data is loaded.
                if (string.IsNullOrEmpty(this.txtBillDDB.Text) || string.IsNullOrEmpty(this.txtBillDDE.Text))
                {
                    CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager["INV.MF_FMOD.OMDDNOTNULL"]);
                    this.txtCusNo.Focus();
                    this.txtCusNo.Select();
                    return;
                }
            }
            //检查单据日期条件，结束日期必须大于开始日期，否则报错，并停止执行。
            if (this.txtBillDDB.Text.Trim().Length > 0 && this.txtBillDDE.Text.Trim().Length > 0)
            {
                // This check runs in both modes whenever both dates are given. The pair is
                // rejected when IsRightDate returns false, and the method returns without changing
                // the grid.
                if (!IsRightDate(this.txtBillDDB.Text, this.txtBillDDE.Text))
                {
                    CMessageBox.Show("单据的结束日期，必须大于开始日期！");
                    return;
                }
            }
            // Set later, once the final table is known to have a QTY column. It decides whether
            // BIL_OLD_QTY handling and the QTY cell handler are wired up.
            bool isHasQty=false;
			// Starts with an always-true term so that every condition below can simply append "
			// AND ...".
			string filterString = " 1= 1 ";

            // Works on a copy so that the column checks below see the cached schema and the
            // in-memory filter never changes _contentData itself.
            _cntTable = _contentData.Tables[_dataMember].Copy();
            // Each entry holds either a two-item array of column name and raw text, or a plain
            // string. GetData receives the dictionary in import mode.
            Dictionary<String, Object> queryCondition = new Dictionary<string, object>();

			// The pattern repeats for every configured field: a condition is added only when the
			// field name is set and the column exists. Blank boxes add nothing. Both bounds are
			// inclusive and compare as text, so B = C001 and E = C099 keeps C001 through C099.
			if(!string.IsNullOrEmpty(_cusNoFld)&&_cntTable.Columns.Contains(_cusNoFld))
			{
                if (txtCusNoB.Text != "")
                {
                    filterString += String.Format(" AND {0} >= '{1}'  ", _cusNoFld, txtCusNoB.Text);
                    queryCondition["CUS_NOB"] = new String[] { _cusNoFld, txtCusNoB.Text };
                }
                if (txtCusNoE.Text != "")
                { 
                    filterString += String.Format(" AND {0} <= '{1}'  ", _cusNoFld, txtCusNoE.Text);
                    queryCondition["CUS_NOE"] = new String[] { _cusNoFld, txtCusNoE.Text };
                }
			}
			// A selected value of "000000" is written to the filter as an empty string, but
			// queryCondition keeps the raw value "000000".
			if(!string.IsNullOrEmpty(_curIDFld)&&_cntTable.Columns.Contains(_curIDFld)&&lstCurID.SelectedValue!=null)
			{
                filterString += String.Format(" AND {0} = '{1}'  ", _curIDFld, lstCurID.SelectedValue.ToString()=="000000"?"":lstCurID.SelectedValue.ToString());
                queryCondition["CUR_ID"] = new String[] {_curIDFld,lstCurID.SelectedValue.ToString() };
			}
			// Dates are compared as quoted literals, so the format of the text in the box decides
			// how the comparison behaves.
			if(!string.IsNullOrEmpty(_billDDFld)&&_cntTable.Columns.Contains(_billDDFld))
			{
                if (txtBillDDB.Text != "")
                {
                    filterString += String.Format(" AND {0} >= '{1}'  ", _billDDFld, txtBillDDB.Text);
                    queryCondition["BIL_DDB"] = new String[] { _billDDFld, txtBillDDB.Text };
                }
                if (txtBillDDE.Text != "")
                {
                    filterString += String.Format(" AND {0} <= '{1}'  ", _billDDFld, txtBillDDE.Text);
                    queryCondition["BIL_DDE"] = new String[] { _billDDFld, txtBillDDE.Text };
                }
			}
			if(!string.IsNullOrEmpty(_estDDFld)&&_cntTable.Columns.Contains(_estDDFld))
			{
                if (this.txtEstDDB.Text != "")
                {
                    filterString += String.Format(" AND {0} >= '{1}'  ", _estDDFld, txtEstDDB.Text);
                    queryCondition["EST_DDB"] = new String[] { _estDDFld, txtEstDDB.Text };
                }
                if (this.txtEstDDE.Text != "")
                {
                    filterString += String.Format(" AND {0} <= '{1}'  ", _estDDFld, txtEstDDE.Text);
                    queryCondition["EST_DDE"] = new String[] { _estDDFld, txtEstDDE.Text };
                }
			}
			if(!string.IsNullOrEmpty(_prdNoFld)&&_cntTable.Columns.Contains(_prdNoFld))
			{ 
				if(this.txtPrdNoB.Text!="")
				{
                    filterString += String.Format(" AND {0} >= '{1}'  ", _prdNoFld, txtPrdNoB.Text);
                    queryCondition["PRD_NOB"] = new String[] { _prdNoFld, txtPrdNoB.Text };
				}
				if(this.txtPrdNoE.Text!="")
				{
                    filterString += String.Format(" AND {0} <= '{1}'  ", _prdNoFld, txtPrdNoE.Text);
                    queryCondition["PRD_NOE"] = new String[] { _prdNoFld, txtPrdNoE.Text };
				}
			}
			if(!string.IsNullOrEmpty(_bilNoFld)&&_cntTable.Columns.Contains(_bilNoFld))
			{ 
				if(this.txtBilNoB.Text!="")
				{
                    filterString += String.Format(" AND {0} >= '{1}'  ", _bilNoFld, txtBilNoB.Text);
                    queryCondition["BIL_NOB"] = new String[] { _bilNoFld, txtBilNoB.Text };
				}
				if(this.txtBilNoE.Text!="")
				{
                    filterString += String.Format(" AND {0} <= '{1}'  ", _bilNoFld, txtBilNoE.Text);
                    queryCondition["BIL_NOE"] = new String[] { _bilNoFld, txtBilNoE.Text };
				}
			}
			if(!string.IsNullOrEmpty(_prdMarkFld)&&_cntTable.Columns.Contains(_prdMarkFld))
			{ 
				if(this.txtPrdMarkB.Text!="")
				{
                    filterString += String.Format(" AND {0} >= '{1}'  ", _prdMarkFld, txtPrdMarkB.Text);
                    queryCondition["PRDMARKB"] = new String[] { _prdMarkFld, txtPrdMarkB.Text };
				}
				if(this.txtPrdMarkE.Text!="")
				{
                    filterString += String.Format(" AND {0} <= '{1}'  ", _prdMarkFld, txtPrdMarkE.Text);
                    queryCondition["PRDMARKE"] = new String[] { _prdMarkFld, txtPrdMarkE.Text };
				}
			}
            // Substring match: the text is wrapped in % on both sides and quote-escaped for the
            // filter. queryCondition keeps the unescaped text.
            if (!string.IsNullOrEmpty(_cusSoFld) && _cntTable.Columns.Contains(_cusSoFld) && !string.IsNullOrEmpty(this.txtCusSo.Text))
            { 
                    filterString += String.Format(" AND {0} LIKE '%{1}%' ", _cusSoFld, EscapeSql(this.txtCusSo.Text));
                    queryCondition["CUS_SO"] = new String[] { _cusSoFld, this.txtCusSo.Text };
            }
            if (!string.IsNullOrEmpty(_prdNameFld) && _cntTable.Columns.Contains(_prdNameFld) && !string.IsNullOrEmpty(this.txtPrdName.Text))
            {
                filterString += String.Format(" AND {0} LIKE '%{1}%' ", _prdNameFld, EscapeSql(this.txtPrdName.Text));
                queryCondition["PRDNAME"] = new String[] { _prdNameFld, this.txtPrdName.Text };
            }
            if (!string.IsNullOrEmpty(_bremFld) && _cntTable.Columns.Contains(_bremFld) && !string.IsNullOrEmpty(this.txt_rem.Text))
            {
                filterString += String.Format(" AND {0} LIKE '%{1}%' ", _bremFld, EscapeSql(this.txt_rem.Text));
                queryCondition["BREM"] = new String[] { _bremFld, this.txt_rem.Text };
            }
            if (!string.IsNullOrEmpty(_poSoNoFld) && _cntTable.Columns.Contains(_poSoNoFld))
            { 
                    if (this.txtPoSoNoB.Text != "")
                    {
                        filterString += String.Format(" AND {0} >= '{1}'  ", _poSoNoFld, txtPoSoNoB.Text);
                        queryCondition["POSONOB"] = new String[] { _poSoNoFld, txtPoSoNoB.Text };
                    }
                    if (this.txtPoSoNoE.Text != "")
                    {
                        filterString += String.Format(" AND {0} <= '{1}'  ", _poSoNoFld, txtPoSoNoE.Text);
                        queryCondition["POSONOE"] = new String[] { _poSoNoFld, txtPoSoNoE.Text };
                    }
            }
            // A semicolon list becomes an IN list; for example A;B gives IN ('A','B'). The WH
            // entry is stored even when the box is empty, in which case its value is an empty
            // string.
            if (!string.IsNullOrEmpty(_whQueryFld) && _cntTable.Columns.Contains(_whQueryFld))
            { 
                if (this.txtWhQuery.Text != "")
                    {
                        filterString += String.Format(" AND {0} IN ('{1}')", _whQueryFld, txtWhQuery.Text.Replace(";", "','"));
                    }
                queryCondition["WH"] = new String[] { _whQueryFld, txtWhQuery.Text.Replace(";", "','") };
                // ISIC is "T" only when chkIsIC is both visible and checked; every other case
                // stores "F". The flag is set only when the warehouse column exists.
                if (this.chkIsIC.Visible)
                {
                if (this.chkIsIC.Checked)
                {
                    queryCondition["ISIC"] = "T";
                }
                else
                {
                    queryCondition["ISIC"] = "F";
                }
                }
                else
                {
                    queryCondition["ISIC"] = "F";
                }
            }

            // Same IN-list handling as the warehouse box. BILTYPE is stored even when the box is
            // empty.
            if (!string.IsNullOrEmpty(_billTypeFld) && _cntTable.Columns.Contains(_billTypeFld))
            { 
                    if (this.txtBillType.Text != "")
                    {
                        filterString += String.Format(" AND {0} IN ('{1}') ", _billTypeFld, txtBillType.Text.Replace(";", "','"));
                    }
                    queryCondition["BILTYPE"] = new String[] { _billTypeFld, txtBillType.Text.Replace(";", "','") };
            }
            if (!string.IsNullOrEmpty(_supPrdFld) && _cntTable.Columns.Contains(_supPrdFld))
            {
                    if (this.txtSupPrdB.Text != "")
                    {
                        filterString += String.Format(" AND {0} >= '{1}'  ", _supPrdFld, txtSupPrdB.Text);
                        queryCondition["SUP_PRDFLDB"] = new String[] { _supPrdFld, txtSupPrdB.Text };
                    }
                    if (this.txtSupPrdE.Text != "")
                    {
                        filterString += String.Format(" AND {0} <= '{1}'  ", _supPrdFld, txtSupPrdE.Text);
                        queryCondition["SUP_PRDFLDE"] = new String[] { _supPrdFld, txtSupPrdE.Text };
                    }
            }
            if (!string.IsNullOrEmpty(_casnNoFld) && _cntTable.Columns.Contains(_casnNoFld))
            {
                    if (this.txtCasnNoB.Text != "")
                    {
                        filterString += String.Format(" AND {0} >= '{1}'  ", _casnNoFld, txtCasnNoB.Text);
                        queryCondition["CAS_NOFLDB"] = new String[] { _casnNoFld, txtCasnNoB.Text };
                    }
                    if (this.txtCasnNoE.Text != "")
                    {
                        filterString += String.Format(" AND {0} <= '{1}'  ", _casnNoFld, txtCasnNoE.Text);
                        queryCondition["CAS_NOFLDE"] = new String[] { _casnNoFld, txtCasnNoE.Text };
                    }
            }
            if (!string.IsNullOrEmpty(_sendWhFld) && _cntTable.Columns.Contains(_sendWhFld))
            {
                    if (this.txtSendWhB.Text != "")
                    {
                        filterString += String.Format(" AND {0} >= '{1}'  ", _sendWhFld, txtSendWhB.Text);
                        queryCondition["SEND_WHFLDB"] = new String[] { _sendWhFld, txtSendWhB.Text };
                    }
                    if (this.txtSendWhE.Text != "")
                    {
                        filterString += String.Format(" AND {0} <= '{1}'  ", _sendWhFld, txtSendWhE.Text);
                        queryCondition["SEND_WHFLDE"] = new String[] { _sendWhFld, txtSendWhE.Text };
                    }
            }
            // The index field has two modes. With chkIdx0 unchecked it is a normal inclusive
            // range. With it checked, txtIndxB is passed to CommonHelper.GetSubIdxbyLocalFile and
            // txtIndxE is ignored.
            if (!string.IsNullOrEmpty(_idxFld) && _cntTable.Columns.Contains(_idxFld))
            {
                if (!this.chkIdx0.Checked)
                {
                    if (this.txtIndxB.Text != "")
                    {
                        filterString += String.Format(" AND {0} >= '{1}'  ", _idxFld, txtIndxB.Text);
                        queryCondition["INDXB"] = new String[] { _idxFld, txtIndxB.Text };
                    }
                    if (this.txtIndxE.Text != "")
                    {
                        filterString += String.Format(" AND {0} <= '{1}'  ", _idxFld, txtIndxE.Text);
                        queryCondition["INDXE"] = new String[] { _idxFld, txtIndxE.Text };
                    }
                }
                else if (this.txtIndxB.Text != "")
                {
                    string whereIN = "";
                    // Uses the first column of each returned row. Rows A, B and C join to
                    // A','B','C and then become IN ('A','B','C'). A null or empty result adds no
                    // index condition.
                    DataTable dt = CommonHelper.GetSubIdxbyLocalFile(this.txtIndxB.Text);
                    if (dt!=null&&dt.Rows.Count>0)
                    {
                        DataRow[] drs = dt.Select();
                        for (int ix = 0; ix < drs.Length; ix++)
                        {
                            if (ix == 0)
                            {
                                whereIN = drs[ix][0].ToString();
                            }
                            else
                            {
                                whereIN = whereIN + "','" + drs[ix][0].ToString();
                            }
                        }
                        if (!string.IsNullOrEmpty(whereIN))
                        {
                            filterString += String.Format(" AND {0} IN ('{1}') ", _idxFld, whereIN);
                            queryCondition["INDX"] = new String[] { _idxFld, whereIN };
                        }
                    }
                }
            }
            if (!string.IsNullOrEmpty(MarkFld) && _cntTable.Columns.Contains(MarkFld))
            {
                 
                    if (this.txtMark1.Text != "")
                    {
                        filterString += String.Format(" AND {0} >= '{1}'  ", MarkFld, txtMark1.Text);
                        queryCondition["MARKFLDB"] = new String[] { MarkFld, txtMark1.Text };
                    }
                    if (this.txtMark2.Text != "")
                    {
                        filterString += String.Format(" AND {0} <= '{1}'  ", MarkFld, txtMark2.Text);
                        queryCondition["MARKFLDE"] = new String[] { MarkFld, txtMark2.Text };
                    }
            }

            // Uses the literal column name GROUP_DEP and skips the column-exists check used
            // elsewhere. queryCondition gets the raw text with its semicolons still in it.
            if (!string.IsNullOrEmpty(Group_DepFLD)&&txt_group_dep.Text!="")
            {
                filterString += " AND GROUP_DEP IN ('" + txt_group_dep.Text.Replace(";", "','") + "')";
                queryCondition["GROUP_DEP"] = txt_group_dep.Text;
            }

            // Filled only for the barcode print program. It uses the aliases H, A and P and is
            // passed to GetEmptyDs in place of queryCondition.
            string strWhere = "";
    #region   条码查询条件
            if (PGM == "BILLBAR_PRINT_BOX") 
            {
                strWhere="";
                // The customer condition is always added, even when the box is blank, in which
                // case it becomes CUS_NO=''. Every value below is quote-escaped and trimmed.
                strWhere += " AND H.CUS_NO='" + EscapeSql(txtCusNoB.Text.Trim()) + "' ";
                if (!string.IsNullOrEmpty(txtBillDDB.Text.Trim()))
                {
                     strWhere += " AND H.OS_DD>='" + EscapeSql(txtBillDDB.Text.Trim()) + "' ";
                }
                if (!string.IsNullOrEmpty(txtBillDDE.Text.Trim()))
                {
                     strWhere += " AND H.OS_DD<='" + EscapeSql(txtBillDDE.Text.Trim()) + "' ";
                }
                if (!string.IsNullOrEmpty(txtEstDDB.Text.Trim()))
                {
                     strWhere += " AND H.EST_DD>='" + EscapeSql(txtEstDDB.Text.Trim()) + "' ";
                }
                if (!string.IsNullOrEmpty(txtEstDDE.Text.Trim()))
                {
                     strWhere += " AND  H.EST_DD<='" + EscapeSql(txtEstDDE.Text.Trim()) + "' ";
                }
                if (!string.IsNullOrEmpty(txtPrdNoB.Text.Trim()))
                {
                     strWhere += " AND A.PRD_NO>='" + EscapeSql(txtPrdNoB.Text.Trim()) + "' ";
                }
                if (!string.IsNullOrEmpty(txtPrdNoE.Text.Trim()))
                {
                     strWhere += " AND A.PRD_NO<='" + EscapeSql(txtPrdNoE.Text.Trim()) + "' ";
                }
                if (!string.IsNullOrEmpty(txtPrdMarkB.Text.Trim()))
                {
                     strWhere += " AND A.PRD_MARK>='" + EscapeSql(txtPrdMarkB.Text.Trim()) + "' ";
                }
                if (!string.IsNullOrEmpty(txtPrdMarkE.Text.Trim()))
                {
                     strWhere += " AND A.PRD_MARK<='" + EscapeSql(txtPrdMarkE.Text.Trim()) + "' ";
                }
                if (!string.IsNullOrEmpty(this.txtCusSo.Text.Trim()))
                {
                     strWhere += " AND A.CUS_OS_NO LIKE '%" + EscapeSql(this.txtCusSo.Text.Trim()) + "%' ";
                }
                if (!string.IsNullOrEmpty(txtWhQuery.Text.Trim()))
                {
                        strWhere += " AND A.WH IN ('" + EscapeSql(txtWhQuery.Text).Replace(";", "','") + "') ";
                }
                if (!string.IsNullOrEmpty(txtSupPrdB.Text.Trim()))
                {
                     strWhere += " AND A.SUP_PRD_NO>='" + EscapeSql(txtSupPrdB.Text.Trim()) + "' ";
                }
                if (!string.IsNullOrEmpty(txtSupPrdE.Text.Trim()))
                {
                     strWhere += " AND A.SUP_PRD_NO<='" + EscapeSql(txtSupPrdE.Text.Trim()) + "' ";
                }
                if (!string.IsNullOrEmpty(this.txtPrdName.Text))
                {
                   strWhere += String.Format(" AND P.NAME LIKE '%{0}%' ", EscapeSql(this.txtPrdName.Text));
                }
                // _sh_list 0 keeps only rows with a check person set, and 1 keeps only rows
                // without one. Any other value adds no CHK_MAN condition.
                if (this._sh_list==0)
                {
                     strWhere += " AND ISNULL(H.CHK_MAN,'')<>'' ";
                }
                else if (this._sh_list==1)
                {
                     strWhere += " AND ISNULL(H.CHK_MAN,'')='' ";
                }
                // Same two index modes as the filter above, but here they map to P.IDX1 for a
                // range or to P.IDX_NO for the list, and each list value is escaped.
                if (!this.chkIdx0.Checked)
                {
                    if (!string.IsNullOrEmpty(this.txtIndxB.Text.Trim()))
                    {
                         strWhere += " AND P.IDX1>='" + EscapeSql(txtIndxB.Text.Trim()) + "' ";
                    }
                    if (!string.IsNullOrEmpty(this.txtIndxE.Text.Trim()))
                    {
                         strWhere += " AND P.IDX1<='" + EscapeSql(txtIndxE.Text.Trim()) + "' ";
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(this.txtIndxB.Text.Trim()))
                    {
                        string whereIN = "";
                        DataTable dt = CommonHelper.GetSubIdxbyLocalFile(this.txtIndxB.Text);
                        if (dt!=null&&dt.Rows.Count>0)
                        {
                            DataRow[] drs = dt.Select();
                            for (int ix = 0; ix < drs.Length; ix++)
                            {
                                if (ix == 0)
                                {
                                    whereIN = EscapeSql(drs[ix][0].ToString());
                                }
                                else
                                {
                                    whereIN = whereIN + "','" + EscapeSql(drs[ix][0].ToString());
                                }
                            }
                            if (!string.IsNullOrEmpty(whereIN))
                            {
                                strWhere += " AND P.IDX_NO IN('" + whereIN + "') ";
                            }
                        }
                    }
                }
                if (!string.IsNullOrEmpty(this.txtSendWhB.Text.Trim()))
                {
                    strWhere += " AND H.SEND_WH>='" + EscapeSql(txtSendWhB.Text.Trim()) + "' ";
                }
                if (!string.IsNullOrEmpty(this.txtSendWhE.Text.Trim()))
                {
                    strWhere += " AND H.SEND_WH<='" + EscapeSql(txtSendWhE.Text.Trim()) + "' ";
                }
            }
    #endregion
            // Reused for three sorts: the row order in each branch, the reorder into _cntDs, and
            // finally the grid's SortFields.
            string strOrderBy = string.Empty;//用于引入整理
            DataRow[] drr = null;
            // In import mode the rows come fresh from the data source, and filterString is not
            // applied in this branch.
            if (_SelImport == "1")
            {
                //先记录原始数量，选入时用
                DataTable tempdt;
                //表体查询时需要处理条码
                if (PGM == "BILLBAR_PRINT_BOX")
                {
                    // Loads through GetEmptyDs with strWhere. A string column is added for each
                    // SAVE_FIELD_NO in _BarCodeAddition that the loaded table lacks, so those
                    // fields can hold values.
                    _contentData = GetEmptyDs(strWhere, false);
                    //条码加自定义列-------------------------
                    foreach (DataRow dr in _BarCodeAddition.Rows)
                    {
                        if (!_contentData.Tables[_dataMember].Columns.Contains(dr["SAVE_FIELD_NO"].ToString()))
                        {
                            DataColumn dc = _contentData.Tables[_dataMember].Columns.Add(dr["SAVE_FIELD_NO"].ToString(), typeof(string));
                            dc.ReadOnly = false;
                        }
                    }
                }
                else
                {
                    _contentData =this.GetData(_bil_ID, _aryBilNo, _cusNo,salm, false, queryCondition);
                }

                // QTY must be writable because it is reset to zero below and edited in the grid.
                _contentData.Tables[_dataMember].Columns["QTY"].ReadOnly = false;
                if (!_contentData.Tables[_dataMember].Columns.Contains("BIL_OLD_QTY"))
                {
                    // Typed like QTY in the pre-query copy from earlier, so that both columns hold
                    // the same kind of number.
                    _contentData.Tables[_dataMember].Columns.Add("BIL_OLD_QTY", _cntTable.Columns["QTY"].DataType);
                }
                if (!_contentData.Tables[_dataMember].Columns.Contains("SEL"))
                {
                    _contentData.Tables[_dataMember].Columns.Add("SEL", typeof(string));
                }
                // Every loaded row keeps its source quantity in BIL_OLD_QTY. QTY drops to 0 unless
                // chkCopyQty is checked. SEL is marked "T".
                foreach (DataRow dr in _contentData.Tables[_dataMember].Rows)
                {
                    dr["BIL_OLD_QTY"] = dr["QTY"];
                    if (this.chkCopyQty.Checked == false)
                    {
                        dr["QTY"] = 0;
                    }
                    dr["SEL"] = "T";
                }
                // _cntTable now becomes a copy of the reloaded data. tempdt is a second copy whose
                // rows are read in descending bill-number order.
                _cntTable = _contentData.Tables[_dataMember].Copy();
                tempdt = _cntTable.Copy();
                //通过单号排序
                if (tempdt.Columns.Contains(_bilNoFld))
                {
                    strOrderBy = _bilNoFld + " DESC ";
                }
                drr = tempdt.Select(string.Empty, strOrderBy);                
                
            }
            else
            {
                // Filters the cached copy in memory, ordered by bill number and then ITM, both
                // ascending. With both columns present the order is "<bilNoFld> ASC , ITM ASC".
                // With only ITM it is " ITM ASC ".
                DataTable dt = _cntTable.Copy();
                if (dt.Columns.Contains(_bilNoFld))
                {
                    strOrderBy = _bilNoFld + " ASC ";
                }
                if (dt.Columns.Contains("ITM"))
                {
                    if (!string.IsNullOrEmpty(strOrderBy))
                    {
                        strOrderBy = strOrderBy + ", ITM ASC ";
                    }
                    else
                    {
                        strOrderBy = strOrderBy + " ITM ASC ";
                    }
                }
                drr = dt.Select(filterString, strOrderBy);

            }
			// Clear keeps the schema, and ImportRow copies the chosen rows back in. The drr rows
			// belong to tempdt or dt, not to _cntTable.
			_cntTable.Clear();

			foreach (DataRow dr in drr)
			{
				_cntTable.ImportRow(dr);                
            }
			// Marks the imported rows unchanged so that the rows shown start with no pending
			// edits.
			_cntTable.AcceptChanges();
			isHasQty = _cntTable.Columns.Contains("QTY");
			if(isHasQty)
			{
                if (!_cntTable.Columns.Contains("BIL_OLD_QTY"))
                {
                    _cntTable.Columns.Add("BIL_OLD_QTY", _cntTable.Columns["QTY"].DataType);
                }
                // Only the in-memory path needs this step here, because the import path already
                // set BIL_OLD_QTY and cleared QTY on _contentData before copying.
                if (_SelImport != "1")
                foreach (DataRow dr in _cntTable.Rows)
                {
                    dr["BIL_OLD_QTY"] = dr["QTY"];
                    if (this.chkCopyQty.Checked == false)
                    {
                        dr["QTY"] = 0;
                    }
                }
				// Commits the QTY reset before the handler is attached, so the reset is not seen
				// as a user edit.
				_cntTable.AcceptChanges();
				
				// Attached to the table built in this run, so Column_Changed fires only for later
				// edits to its rows.
				_cntTable.ColumnChanged+=new DataColumnChangeEventHandler(Column_Changed);
			}
			
            // On the first run _cntTable itself becomes the dataset's table. On later runs its
            // rows are copied into the existing first table instead.
            if (_cntDs.Tables.Count == 0)
            {
                _cntDs.Tables.Add(_cntTable);
            }
            else
            {
                if (_cntTable != null)
                {
                    // Re-sorts by bill number descending. If the bill column is missing, the
                    // earlier order stays, for example " ITM ASC ". That order is also what
                    // reaches SortFields.
                    if (_cntTable.Columns.Contains(_bilNoFld))
                    {
                        strOrderBy = _bilNoFld + " DESC ";
                    }
                    drr = _cntTable.Select(string.Empty, strOrderBy);
                    _cntDs.Tables[0].Clear();

                    for (int ix = 0; ix < drr.Length; ix++)
                    {
                        _cntDs.Tables[0].ImportRow(drr[ix]);
                    }

                    _cntDs.AcceptChanges();
                }

            }
			// Renamed so that the table matches the grid's DataMember set just below.
			_cntDs.Tables[0].TableName=_dataMember;

            //设置标识列
            PMarkHelper.CreatePMark(_cntTable);
            // The grid is set up as read-only in shape: rows cannot be added or deleted, only
            // edited.
            this.cDataGrid1.DataMember=_dataMember;
            this.cDataGrid1.ResourceID=_res;
            this.cDataGrid1.AllowNew(false);
            this.cDataGrid1.AllowDelete(false);
            

            // Sets SortFields only when some order was chosen, which leaves the grid's existing
            // sort in place otherwise.
            if (strOrderBy.Trim().Length > 0)
            {
                this.cDataGrid1.SortFields = strOrderBy;
            }
            this.cDataGrid1.RefreshDBGrid(_cntDs);
			if(isHasQty)
			{
				// Hooks QTY_ExitCell to the QTY column style built by RefreshDBGrid, so this step
				// must follow the refresh.
				CGridTextBoxColumn objStyle=(CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["QTY"];
				objStyle.ExitCell+=new ColumnEventHandler(QTY_ExitCell);
			}
			// In multi-select mode every row starts selected. Otherwise only the first row is
			// selected, and only when at least one row exists.
			if(cDataGrid1.MultiSelect)
			{
				for(int rom=0;rom<_cntTable.Rows.Count;rom++)
				{
					this.cDataGrid1.Select(rom);
				}
			}
			else if(_cntTable.Rows.Count>0)
			{
				this.cDataGrid1.Select(0);
			}


            // When every row has the same non-empty CUR_ID, the AMT header shows that currency's
            // NAME from the CURID lookup. For example, three rows all with the same code give a
            // Select count of 3, which equals Rows.Count, so the header changes. Any mixed set
            // keeps the default header.
            if (_cntTable.Columns.Contains("CUR_ID") && _cntTable.Rows.Count > 0)
            {
                string curid = _cntTable.Rows[0]["CUR_ID"].ToString();
                if (curid != string.Empty && _cntTable.Rows.Count == _cntTable.Select("CUR_ID='" + curid + "'").Length)
                {
                    CGridTextBoxColumn cs = (CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["AMT"];
                    if (cs != null)
                    {
                        System.Data.DataRow rs = this.DataAssistant.LocalDataAssistant("CURID").Find(curid);
                        if (rs != null)
                            cs.HeaderText = rs["NAME"].ToString();
                    }

                }
            }
        }
    }
}
