/*
 * Prepares a bill-detail selection list when the form loads. Detail rows are fetched according to
 * import mode and bill ID. The QTY value is copied into BIL_OLD_QTY and a SEL flag is added. The
 * grid's displayed and hidden fields are built, and the data is bound to the grid. Filter inputs
 * are shown or enabled depending on which filter field names are set, and the header panel shrinks
 * for each row of controls left hidden. A row-header mouse handler spreads one row's selection to
 * related rows, ShowForm reduces the filters to product and date ranges, and GetCurId supplies the
 * currency list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Priratec.Global;
using Priratec.Common.CommonVar;
using Priratec.Design;
using Priratec.RemotingManagement.Data;
using CommonVar = Priratec.Common.CommonVar;

namespace Priratec.Windows.Forms
{
    public partial class INVBilList1 : CMForm, Priratec.Design.IDesDesign
    {
        /// <summary>
        /// Step order matters here. Data is loaded first, then BIL_OLD_QTY, SEL and barcode columns
        /// are added before RefreshDBGrid so the grid binds them. The QTY ExitCell hook comes after
        /// the grid builds its column styles, and visibility is settled before the panel height is
        /// trimmed.
        /// </summary>
        private void BilList_Load(object sender, System.EventArgs e)
        {
            DefineSetup.CustomGetDefineData(PGM);
            // Any exception from styling is swallowed, so the form still loads with the grid's
            // existing style.
            try
            {
                //設置表格樣式 
                DefineSetup.SetDataGridStyle(PGM, cDataGrid1, "2");
            } catch { }

            // The customer lookup uses the filter as its query window. CUST2 and CUST4, compared
            // case-insensitively, take their label text from resources; any other value leaves the
            // designer label unchanged.
            if (!string.IsNullOrEmpty(CustFilt))
            {
                txtCusNo.QueryWinID = CustFilt;

                if (CustFilt.ToUpper() == "CUST2")
                {
                    lblCust.Text = CommonVar.ResourceCenter.ResourceManager["MON.TC_MON2.CUS_NO"];
                }
                else if (CustFilt.ToUpper() == "CUST4")
                {
                    lblCust.Text = CommonVar.ResourceCenter.ResourceManager["SYS.CUST.CUS_NO"];
                }
            }

            if (CustManufacturerFilt.Trim().Length > 0)
            {
                // IsShowAll switches the begin-customer lookup to CUST1_ALL, but bill PO3 always
                // keeps the filter value, overriding that choice.
                txtCusNoB.QueryWinID = IsShowAll() ? "CUST1_ALL" : CustManufacturerFilt;
                if (_bil_ID == "PO3")
                {
                    txtCusNoB.QueryWinID = CustManufacturerFilt;
                }

                if (CustManufacturerFilt.ToUpper() == "CUST2")
                {
                    cLabel8.Text = CommonVar.ResourceCenter.ResourceManager["MON.TC_MON2.CUS_NO"];
                    // For CUST2 the lookup row filter is also cleared, so every row of that query
                    // window is offered.
                    txtCusNoB.RowFilter = "";
                }
                else if (CustManufacturerFilt.ToUpper() == "CUST1_ALL" || CustManufacturerFilt.ToUpper() == "CUST4")
                {
                    cLabel8.Text = CommonVar.ResourceCenter.ResourceManager["SYS.CUST.CUS_NO"];
                }
                else
                {
                    cLabel8.Text = "客户/厂商";
                }
            }

            if (_bil_ID == "PO4_CHK")
            {
                lbl_group_dep.Visible = true;
                txt_group_dep.Visible = true;
            }

            // _recordStyle must convert to a number, and that number is used directly as the list
            // index; for example "1" selects the second entry.
            lstRecordStyle.SelectedIndex = Convert.ToInt16(_recordStyle);

            txtCusNo.RowFilter = CustRowFilter;

            lstRecordStyle.Enabled = LST_ENABLE;

            bool needBILOLDQTY = false;
            // 导入或中途复制数量
            if (_SelImport == "1")
            {
                //此種情況下PO_BAR時，不能復制數量
                if (_bil_ID == "PO_BAR")
                {
                    lstCurID.Enabled = false;
                    chkCopyQty.Visible = chkPrdtABC.Visible = false;
                    _contentData = GetEmptyDs("",true);
                }
                else
                {
                    _contentData = GetData(_bil_ID, _aryBilNo, _cusNo,salm,true, null);
                }
            }
            else
            {
                // Outside import mode, QB2 also passes salm; other bills use the three-argument
                // overload.
                if (Bil_ID == "QB2")
                {
                    _contentData = GetData(_bil_ID,_aryBilNo,_cusNo,salm);
                }
                else
                {
                    _contentData = GetData(_bil_ID,_aryBilNo,_cusNo);
                }
            }

            // 複製時將原始數量設定到 BIL_OLD_QTY
            DataTable tbl = _contentData.Tables[_dataMember];
            // This flag controls both the added BIL_OLD_QTY column and the later ExitCell hook on
            // QTY.
            needBILOLDQTY = tbl.Columns.Contains("QTY");

            // 將QTY欄位改為可編輯
            if (needBILOLDQTY)
            {
                tbl.Columns["QTY"].ReadOnly = false;
                // BIL_OLD_QTY takes QTY's data type so the stored value copies over unchanged.
                tbl.Columns.Add("BIL_OLD_QTY", tbl.Columns["QTY"].DataType);

                foreach (DataRow row in tbl.Rows)
                {
                    // BIL_OLD_QTY keeps the loaded quantity before any of the changes below.
                    // Example: QTY 10 and QTY_ORG 12 on bill SQ with copy checked gives
                    // BIL_OLD_QTY 10 and QTY 12; with copy unchecked, QTY becomes 0.
                    row["BIL_OLD_QTY"] = row["QTY"];
                    
                    if (Bil_ID == "SQ")
                    {
                        row["QTY"] = row["QTY_ORG"];
                    }
                            
                    if (!chkCopyQty.Checked)
                    {
                        row["QTY"] = 0;
                    }
                }
                // AcceptChanges makes these values the rows' original state. The handler is
                // attached only afterwards, so Column_Changed does not fire during this setup.
                tbl.AcceptChanges();
                tbl.ColumnChanged += new DataColumnChangeEventHandler(Column_Changed);
            }

            StringBuilder sfld = new StringBuilder();
            StringBuilder sfldhide = new StringBuilder();

            cDataGrid1.DisplayFields = "";
            cDataGrid1.HideFields = "";

            // Names are joined with newlines. Any name that contains "QTY" is dropped when the
            // user's QTY right is None, so ["PRD_NO","QTY","QTY_ORG","UNIT"] becomes
            // "PRD_NO\nUNIT".
            if ((_displayFields != null) && (_displayFields.Length > 0))
            {
                foreach (string sdf in _displayFields)
                {
                    if (sdf.Contains("QTY") && FormRights.QTY == CommonVar.Rights.ReadWriteRightsType.None)
                    {
                        continue;
                    }
                    if (string.IsNullOrEmpty(sfld.ToString()))
                    {
                        sfld.Append(sdf);
                    }
                    else
                    {
                        sfld.Append("\n" + sdf);
                    }
                }                
                cDataGrid1.DisplayFields = sfld.ToString();
            }

            if ((_hideFields != null) && (_hideFields.Length > 0))
            {
                foreach (string shdf in _hideFields)
                {
                    if (string.IsNullOrEmpty(sfldhide.ToString()))
                    {
                        sfldhide.Append(shdf);
                    }
                    else
                    {
                        sfldhide.Append("\n" + shdf);
                    }
                }
                cDataGrid1.HideFields = sfldhide.ToString();
            }
            // BIL_OLD_QTY is appended to the display list in every case. When the list is empty,
            // it becomes the only entry.
            if (!string.IsNullOrEmpty(cDataGrid1.DisplayFields))
            {
                cDataGrid1.DisplayFields += "\nBIL_OLD_QTY";
            }
            else
            {
                cDataGrid1.DisplayFields += "BIL_OLD_QTY";
            }

            CommonHelper.ReplaceNCharByGRID(cDataGrid1);

            lblWhin.Visible = txtWhIn.Visible = lblCWin.Visible = txtCWIn.Visible = ShowWhIn;

            lblWhout.Visible = txtWnOut.Visible = lblCWout.Visible = txtCWOut.Visible = ShowWhOut;

            // When ChkWHCW is not "T", the CW inputs stay hidden even if ShowWhIn or ShowWhOut is
            // set.
            if (CompHelper.Information.SPC_Comp["ChkWHCW"].ToString() != "T")
            {
                lblCWin.Visible = txtCWIn.Visible = lblCWout.Visible = txtCWOut.Visible = false;
            }


            if (ShowWhIn)
            {
                txtWhIn.Text = WhIn;
                // CW text is filled only when its box survived the ChkWHCW check above.
                if (txtCWIn.Visible)
                {
                    txtCWIn.Text = CwIn;
                }
            }

            if (ShowWhOut)
            {
                txtWnOut.Text = WhOut;
                if (txtCWOut.Visible)
                {
                    txtCWOut.Text = CwOut;
                }
            }

            lblCust.Visible = txtCusNo.Visible = ShowCust;
            if (ShowCust)
            {
                txtCusNo.Text = CusNo;
            }

            lblWh.Visible = txtWh.Visible = lblCW.Visible = txtCW.Visible = ShowWh;

            if (CompHelper.Information.SPC_Comp["ChkWHCW"].ToString() != "T")
            {
                lblCW.Visible = txtCW.Visible = false;
            }

            if (ShowWh)
            {
                txtWh.Text = WhNo;
                txtCW.Text = Chuw;
            }

            lbSalNo.Visible = txtSalNo.Visible = ShowSal;
            if (ShowSal)
            {
                txtSalNo.Text = SalNo;
            }

            lbDep.Visible = txtDep.Visible = ShowDep;
            if (ShowDep)
            {
                txtDep.Text = DepNo;
            }

            if (_showPrdWh)
            {
                chkPrdWh.Visible = true;
            }
            else
            {
                chkPrdWh.Visible = false;
            }

            // The ZDWH label and box appear only for case ID 167, program DRPSO and bill SO2.
            if (CommonVar.CompInfo.CaseID.Equals("167") && PGM == "DRPSO" && Bil_ID == "SO2")
            {
                this.cTxtBoxZDWH.Visible = true;
                this.cLabZDWH.Visible = true;  
            }
            else
            {
                this.cTxtBoxZDWH.Visible = false;
                this.cLabZDWH.Visible = false;
            }

            //177 收支單只需要記錄一筆數據 無需批量錄入
            if(CommonVar.CompInfo.CaseID.Equals("177") && PGM.Equals("MONEXP") && Bil_ID.Equals("1105"))
            {
                this.pnlTop.Visible = false;
                this.tableLayoutPanel1.Visible = false;
            }

            if (this.CallPGM == "DRPPC")
            {
                // When called from DRPPC, defaults come from the SAPC_DEF row keyed by the login
                // user's department. Because this runs after the Show* blocks, these values
                // overwrite them. If no row is found, the earlier values stay.
                DataRow drtemp = this.DataAssistant.LocalDataAssistant("SAPC_DEF").Find(LoginUserHelper.DEP);
                if (drtemp != null)
                {
                    this.txtCusNo.Text = drtemp["CUS_NO"].ToString();
                    this.txtWh.Text = drtemp["WH"].ToString();
                    this.txtSalNo.Text = drtemp["SAL_NO"].ToString();
                    this.txtDep.Text = drtemp["DEP"].ToString();
                    
                    this.SkipPrdMark = drtemp["SKIP_PM"].ToString() == "T"; 
                }
            }
            //PrdMark處理
            PMarkHelper.CreatePMark(_contentData);
            _contentData.Tables[_dataMember].Columns.Add("SEL", typeof(string));

            if (PGM == "BILLBAR_PRINT_BOX")
            {
                // One writable string column is added per _BarCodeAddition row, named by
                // SAVE_FIELD_NO. A name already in the table makes Columns.Add throw a
                // DuplicateNameException.
                foreach (DataRow row in _BarCodeAddition.Rows)
                {
                    DataColumn dc = _contentData.Tables[_dataMember].Columns.Add(row["SAVE_FIELD_NO"].ToString(), typeof(string));
                    dc.ReadOnly = false;
                }
            }
            
            foreach (DataRow dr in _contentData.Tables[_dataMember].Select())
            {
                dr["SEL"] = "T";
            }

            cDataGrid1.DataMember = _dataMember;
            cDataGrid1.ResourceID = _res;
            cDataGrid1.SortFields = sort;
            // RefreshDBGrid runs only after every extra column exists, so its column styles
            // include them.
            cDataGrid1.RefreshDBGrid(_contentData);
            cDataGrid1.AllowNew(false);
            cDataGrid1.AllowDelete(false);
            cDataGrid1.ShowRowHeaderCheckBox = IsShowCheckBox;

            if (needBILOLDQTY)
            {
                // The lookup is null when the grid has no QTY column style, and then no ExitCell
                // handler is attached.
                CGridTextBoxColumn tcol = (CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["QTY"];
                if (tcol != null)
                    tcol.ExitCell += new ColumnEventHandler(QTY_ExitCell);
            }

                // In multi-select mode, every row index of the table is selected. Otherwise only
                // the first row is selected, and only when one exists.
                if (cDataGrid1.MultiSelect)
                {
                    for (int i = 0; i < tbl.Rows.Count; i++)
                    {
                        cDataGrid1.Select(i);
                    }
                }
                else
                {
                    if (tbl.Rows.Count > 0) 
                        cDataGrid1.Select(0);
                }

            // The AMT header is renamed to the currency name only when all rows share the first
            // row's non-empty CUR_ID. For example, 5 rows with 5 matches rename it, while 4
            // matches leave it unchanged.
            if (tbl.Columns.Contains("CUR_ID") && tbl.Rows.Count > 0)
            {
                string id = tbl.Rows[0]["CUR_ID"].ToString();
                if(id != string.Empty && tbl.Rows.Count==tbl.Select("CUR_ID='"+id+"'").Length)
                {
                    CGridTextBoxColumn col = (CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["AMT"];
                    if (col != null)
                    {
                        DataRow dr = this.DataAssistant.LocalDataAssistant("CURID").Find(id);
                        if (dr != null)
                        {
                            col.HeaderText = dr["NAME"].ToString();
                        }
                    }
                }
            }

            // 製二 銷貨結算單展開明細時使用
            btnBack.Visible = (ViewPGM == "DRPSOQC" ? true : false);
            btnBack.Visible = _showBtnBack;

            lblCusNo2.Visible = (ViewPGM == "DRPPOSQ" ? true : false);
            txtCusNo2.Visible = (ViewPGM == "DRPPOSQ" ? true : false);

            // IsShowCus decides the visibility of the second customer label and box. CusNO fills
            // the box only when it is shown.
            lblCusNo2.Visible = txtCusNo2.Visible = IsShowCus;
            if (IsShowCus)
            {
                txtCusNo2.Text = CusNO;
            }

            // Both Text and Value are cleared so the estimated-date range starts blank.
            txtEstDDB.Text = "";
            txtEstDDB.Value = null;
            txtEstDDE.Text = "";
            txtEstDDE.Value = null;

            // From here on, each filter input is enabled only when its matching filter field name
            // is non-empty. An empty name means that filter has no column to apply to.
            if (!string.IsNullOrEmpty(_cusNoFld))
            {
                //NS133 客户欄位需开放可修改
                txtCusNoB.Enabled = txtCusNoE.Enabled = true;
            }
            else
            {
                txtCusNoB.Enabled = txtCusNoE.Enabled = false;
            }

            if (!string.IsNullOrEmpty(_curIDFld))
            {
                lstCurID.Enabled = true;
            }
            else
            {
                lstCurID.Enabled = false;
            }

            // Outside import mode ("0"), the customer range and currency list are locked, whatever
            // the field-name checks above decided.
            if (_SelImport == "0")
            {
                txtCusNoB.Enabled = txtCusNoE.Enabled = false;
                lstCurID.Enabled = false;
            }
            // 製二 銷貨結算單展開明細時使用
            if (!string.IsNullOrEmpty(_cusNoDftFld))
            {
                // The default customer comes from the first row of table 0, not from _dataMember.
                // It fills both range ends only when that column exists and holds a non-empty
                // value.
                if (_contentData!=null&&_contentData.Tables.Count>0&&_contentData.Tables[0].Rows.Count>0&&_contentData.Tables[0].Columns.Contains(_cusNoDftFld)&&_contentData.Tables[0].Rows[0][_cusNoDftFld]!=null&&!string.IsNullOrEmpty(_contentData.Tables[0].Rows[0][_cusNoDftFld].ToString()))
                {
                    txtCusNoB.Text = txtCusNoE.Text = _contentData.Tables[0].Rows[0][_cusNoDftFld].ToString();
                }
            }

            if (!string.IsNullOrEmpty(_billDDFld))
            {
                txtBillDDB.Enabled = txtBillDDE.Enabled = true;
            }
            else
            {
                txtBillDDB.Enabled = txtBillDDE.Enabled = false;
            }

            if (!string.IsNullOrEmpty(_estDDFld))
            {
                txtEstDDB.Enabled = txtEstDDE.Enabled = true;
            }
            else
            {
                txtEstDDB.Enabled = txtEstDDE.Enabled = false;
            }

            if (!string.IsNullOrEmpty(_prdNoFld))
            {
                txtPrdNoB.Enabled = txtPrdNoE.Enabled = true;
            }
            else
            {
                txtPrdNoB.Enabled = txtPrdNoE.Enabled = false;
            }

            if (!string.IsNullOrEmpty(_bilNoFld))
            {
                txtBilNoB.Enabled = txtBilNoE.Enabled = true;
            }
            else
            {
                txtBilNoB.Enabled = txtBilNoE.Enabled = false;
            }

            if (!string.IsNullOrEmpty(_prdMarkFld))
            {
                txtPrdMarkB.Enabled = txtPrdMarkE.Enabled = true;
            }
            else
            {
                txtPrdMarkB.Enabled = txtPrdMarkE.Enabled = false;
            }

            if (!string.IsNullOrEmpty(_cusSoFld))
            {
                this.txtCusSo.Enabled = true;
            }
            else
            {
                this.txtCusSo.Enabled = false;
            }

            if (!string.IsNullOrEmpty(_prdNameFld))
            {
                this.txtPrdName.Enabled = true;
            }
            else
            {
                this.txtPrdName.Enabled = false;
            }

            if (!string.IsNullOrEmpty(_bremFld))
            {
                this.txt_rem.Enabled = true;
            }
            else
            {
                this.txt_rem.Enabled = false;
            }

            if (!string.IsNullOrEmpty(_poSoNoFld))
            {
                //NS133 PO/SO單號欄位需開放可修改
                txtPoSoNoB.Enabled = txtPoSoNoE.Enabled = true;
            }
            else
            {
                txtPoSoNoB.Enabled = txtPoSoNoE.Enabled = false;
            }

            if (!string.IsNullOrEmpty(_whQueryFld))
            {
                txtWhQuery.Enabled= true;
            }
            else
            {
                txtWhQuery.Enabled = false;
            }

            if (!string.IsNullOrEmpty(_billTypeFld))
            {
                txtBillType.Enabled = true;
            }
            else
            {
                txtBillType.Enabled = false;
            }

            if (!string.IsNullOrEmpty(_supPrdFld))
            {
                txtSupPrdB.Enabled = txtSupPrdE.Enabled = true;
            }
            else
            {
                txtSupPrdB.Enabled = txtSupPrdE.Enabled = false;
            }


            if (!string.IsNullOrEmpty(_casnNoFld))
            {
                //NS133 客户单号欄位需开放可修改
                txtCasnNoB.Enabled = txtCasnNoE.Enabled = true;
            }
            else
            {
                txtCasnNoB.Enabled = txtCasnNoE.Enabled = false;
            }

            if (!string.IsNullOrEmpty(_markFld))
            {
                txtMark1.Enabled = txtMark2.Enabled = true;
            }
            else
            {
                txtMark1.Enabled = txtMark2.Enabled = false;
            }

            if (!string.IsNullOrEmpty(_sendWhFld))
            {
                this.txtSendWhB.Enabled = this.txtSendWhE.Enabled = true;
            }
            else
            {
                this.txtSendWhB.Enabled = this.txtSendWhE.Enabled = false;
            }

            if (!string.IsNullOrEmpty(_idxFld))
            {
                this.txtIndxB.Enabled = this.txtIndxE.Enabled = true;
            }
            else
            {
                this.txtIndxB.Enabled = this.txtIndxE.Enabled = false;
            }

            if (!string.IsNullOrEmpty(_billNoQwId))
            {
                txtBilNoB.QueryWinID = txtBilNoE.QueryWinID = _billNoQwId;
                // For bill PC2 with a non-blank query window ID, both bill-number lookups return
                // PS_NO.
                if (_billNoQwId.Trim().Length > 0 && Bil_ID == "PC2")
                {
                    this.txtBilNoB.ReturnFieldName = "PS_NO";
                    this.txtBilNoE.ReturnFieldName = "PS_NO";
                }
            }

            if (!string.IsNullOrEmpty(_poSoNoQwId))
            {
                txtPoSoNoB.QueryWinID = txtPoSoNoE.QueryWinID = _poSoNoQwId;
            }

            string dftID = string.Empty;
            // The first row's CUR_ID becomes the default currency. It is applied only after the
            // list has a data source, because SelectedValue needs the bound values.
            if (_contentData.Tables[0].Columns.Contains("CUR_ID") && _contentData.Tables[0].Rows.Count > 0)
            {
                dftID = _contentData.Tables[0].Rows[0]["CUR_ID"].ToString();
            }
            //貨幣別選單更新
            PriratecDataSet sds = GetCurId();
            lstCurID.DataSource = sds.Tables["CUR_ID"];
            lstCurID.DisplayMember = "NAME";
            lstCurID.ValueMember = "CUR_ID";
            if (dftID.Length > 0)
            {
                lstCurID.SelectedValue = dftID;
            }

            if (!string.IsNullOrEmpty(_cusnoTxt))
            {
                //此表單需要顯示客戶
                txtCusNo.Text = _cusnoTxt;
            }

            if (CompHelper.Information.SPC_Comp.ContainsKey("OL_QWDATE_RANGE") && CompHelper.Information.SPC_Comp["OL_QWDATE_RANGE"].ToString() == "PRE_MONTH")
            {
                // PRE_MONTH starts the bill-date range one month back. Otherwise it starts six
                // days back, so today the 10th gives a range from the 4th to the 10th, seven days
                // in all.
                txtBillDDB.Value = DateTime.Today.AddMonths(-1);
            }
            else
            {
                txtBillDDB.Value = DateTime.Today.AddDays(-6);
            }
            
            txtBillDDE.Value = DateTime.Today;

            if (_SelImport == "1")
            {
                txtCusNoE.Visible = false;
                cLabel7.Visible = false;
                // In import mode, bills other than IC and DS enable the begin customer and set the
                // customer and currency field names. Both are set after the enable checks above,
                // so they do not change enabled states in this method.
                if (_bil_ID != "IC" && _bil_ID != "DS")
                {
                    txtCusNoB.Enabled = true;
                    _cusNoFld = "CUS_NO";
                    _curIDFld = "CUR_ID";
                }
                // 帶入輸入框是供應商還是客戶，目前只有為客戶
                txtCusNoB.Text = (!string.IsNullOrEmpty(cusNO) ? cusNO : _cusNo);
                if (_bil_ID != "FH" && _bil_ID != "IC" && _bil_ID != "DS")
                {
                    lstCurID.Enabled = true;
                    // Selecting index 0 replaces the default currency chosen from the first row
                    // above.
                    lstCurID.SelectedIndex = 0;
                }

                btnBack.Visible = false;
            }
            else
            {
                // Outside import mode, the default bill-date range set above is cleared again.
                txtBillDDB.Value = string.Empty;
                txtBillDDE.Value = string.Empty;
            }
            
            DataAssistant.ControlDataAssistant.LoadControlData(true, null);
            
            if (Bil_ID.Equals("YCSA"))
            {
                // For YCSA the boxes show name values in place of the codes filled earlier.
                txtDep.Text = DepName;
                txtSalNo.Text = salName;
                txtCusNo.Text = cusName;
                txtWh.Text = WhName;
            }

            // 限制供应商只能看自己的单据
            string strRoleId = LoginUserHelper.ROLEID;
            // Role ID "4" under DRPTIWINPO4_CHK cannot change the begin customer or the end
            // customer-document number.
            if (ViewPGM == "DRPTIWINPO4_CHK" && strRoleId == "4")
            {
                txtCusNoB.Enabled = false;
                txtCasnNoE.Enabled = false;
            }
            if (ViewPGM == "DRPICIC" || ViewPGM == "DRPICDS")
            {
                txtWhQuery.Enabled = true;
                chkIsIC.Visible = true;
            }
            else
            {
                chkIsIC.Visible = false;
            }
            // For PO4_CHK and PB2, role "4" locks these filters and any other role enables them.
            // This overrides the field-name-based states set earlier.
            if (Bil_ID == "PO4_CHK" || Bil_ID == "PB2")
            {
                if (Priratec.Global.LoginUserHelper.ROLEID == "4")
                {
                    txtCusNoB.Enabled = false;
                    txtWhQuery.Enabled = false;
                    chkIsIC.Enabled = false;
                    txtSupPrdB.Enabled = false;
                    txtSupPrdE.Enabled = false;
                    txtIndxB.Enabled = false;
                    txtIndxE.Enabled = false;
                    chkIdx0.Enabled = false;
                    txtSendWhB.Enabled = false;
                    txtSendWhE.Enabled = false;
                }
                else
                {
                    txtCusNoB.Enabled = true;
                    txtWhQuery.Enabled = true;
                    chkIsIC.Enabled = true;
                    txtSupPrdB.Enabled = true;
                    txtSupPrdE.Enabled = true;
                    txtIndxB.Enabled = true;
                    txtIndxE.Enabled = true;
                    chkIdx0.Enabled = true;
                    txtSendWhB.Enabled = true;
                    txtSendWhE.Enabled = true;
                }
            }
            
            if (COMP_SELECT == "T")
            {
                ShowForm();
            }

            // Each row of controls that ended up fully hidden removes 22 pixels (20 for the ZDWH
            // row). With all five rows hidden, the panel loses 4 × 22 + 20 = 108 pixels. This must
            // run after every visibility change above, including ShowForm.
            if (!lblCust.Visible && !txtCusNo.Visible && !lblWh.Visible && !txtWh.Visible && !lblCW.Visible && !txtCW.Visible
                && !lbDep.Visible && !txtDep.Visible && !lbSalNo.Visible && !txtSalNo.Visible)
            {
                cPanel2.Height = cPanel2.Height - 22;
            }

            if (!lblWhout.Visible && !txtWnOut.Visible && !lblCWout.Visible && !txtCWOut.Visible && !lblCusNo2.Visible && !txtCusNo2.Visible)
            {
                cPanel2.Height = cPanel2.Height - 22;
            }

            if (!lblWhin.Visible && !txtWhIn.Visible && !lblCWin.Visible && !txtCWIn.Visible)
            {
                cPanel2.Height = cPanel2.Height - 22;
            }

            if (!chkPrdWh.Visible && !chkPrdtABC.Visible && !chkCopyQty.Visible && !cLabel1.Visible && !lstRecordStyle.Visible)
            {
                cPanel2.Height = cPanel2.Height - 22;
            }
            if (!cLabZDWH.Visible && !cTxtBoxZDWH.Visible)
            {
                cPanel2.Height = cPanel2.Height - 20;
            }

            // The linked-selection handler is wired only when the data has FUN_ITM_HZ and a
            // bill-number field name is set, because it compares both.
            if (_contentData.Tables[_dataMember].Columns.Contains("FUN_ITM_HZ") && !string.IsNullOrEmpty(CntBilNoFld))
            {
                this.cDataGrid1.MouseUp += new MouseEventHandler(CDataGrid1_MouseUp);
            }

            // With the large font, the top panel gains 20 pixels so its controls fit.
            if (AppTheme.Font.Size == AppTheme.LargeFont.Size)
            {
                this.pnlTop.Height += 20;
            }
        }

        private void CDataGrid1_MouseUp(object sender, MouseEventArgs e)
        {
            // Only case ID 132 acts. A row-header click right of x = 44 copies the clicked row's
            // selection state to related rows in the bound DataView, using the view's row order.
            if (CommonVar.CompInfo.CaseID == "132")
            {
                DataGrid.HitTestInfo htInfo = cDataGrid1.HitTest(e.X, e.Y);
                if (htInfo.Type == DataGrid.HitTestType.RowHeader && e.X > 44)
                {
                    CurrencyManager cm = (CurrencyManager)this.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember as string];
                    DataView dv = cm.List as DataView;
                    if (dv.Count > 0)
                    {
                        DataRowView drv = dv[htInfo.Row];
                        bool select = cDataGrid1.IsSelected(htInfo.Row);
                        for (int i = 0; i < dv.Count; i++)
                        {
                            DataRowView drv1 = dv[i];
                            // If the clicked row has FUN_ITM_HZ, rows of the same bill follow it
                            // when they share that value or their PRE_ITM equals it, which
                            // includes the clicked row itself. Example: FUN_ITM_HZ "3" also pulls
                            // rows whose PRE_ITM is "3".
                            if (drv["FUN_ITM_HZ"].ToString() != "")
                            {
                                if (drv1[CntBilNoFld].ToString() == drv[CntBilNoFld].ToString()
                                        && (drv1["FUN_ITM_HZ"].ToString() == drv["FUN_ITM_HZ"].ToString() || drv1["PRE_ITM"].ToString() == drv["FUN_ITM_HZ"].ToString())
                                    )
                                {
                                    if (select)
                                    {
                                        cDataGrid1.Select(i);
                                    }
                                    else
                                    {
                                        cDataGrid1.UnSelect(i);
                                    }
                                }
                            }
                            else
                            {
                                // If the clicked row has no FUN_ITM_HZ, rows of the same bill
                                // follow it when their FUN_ITM_HZ equals the clicked row's
                                // PRE_ITM.
                                if (drv1[CntBilNoFld].ToString() == drv[CntBilNoFld].ToString()
                                    && drv1["FUN_ITM_HZ"].ToString() == drv["PRE_ITM"].ToString()
                                    )
                                {
                                    if (select)
                                    {
                                        cDataGrid1.Select(i);
                                    }
                                    else
                                    {
                                        cDataGrid1.UnSelect(i);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        // 內購轉銷貨一開始需隱藏畫面上許多欄位
        // 生產領轉入退單也可能要求隱藏許多欄位，故設定此共用method以為因應
        #region 隱藏畫面欄位
        private void ShowForm()
        {
            // Every control in the filter table is hidden except the product range, bill-date
            // range, their labels and cPanel7. Both panels are fixed at 100 pixels, and the
            // product-range controls are moved into columns 0–3 of row 0.
            foreach (Control c in tableLayoutPanel2.Controls)
            {
                if (c.Name != "cLabel6" && c.Name != "txtPrdNoB" && c.Name != "txtPrdNoE" && c.Name != "cLabel9"
                    && c.Name != "cLabel2" && c.Name != "txtBillDDB" && c.Name != "txtBillDDE" && c.Name != "lblDate" && c.Name != "cPanel7")
                {
                    c.Visible = false;
                }
            }
            pnlTop.Height = 100;
            tableLayoutPanel2.Height = 100;
            tableLayoutPanel2.Controls.Add(cLabel6, 0, 0);
            tableLayoutPanel2.Controls.Add(txtPrdNoB, 1, 0);
            tableLayoutPanel2.Controls.Add(cLabel9, 2, 0);
            tableLayoutPanel2.Controls.Add(txtPrdNoE, 3, 0);
        }
        #endregion

        private PriratecDataSet GetCurId()
        {
            // A leading row with CUR_ID '000000' is labelled by the AMTN resource text, or empty
            // if that text is missing. Single quotes in the label are doubled so it stays one SQL
            // literal. All distinct currencies follow.
            string strsql = " SELECT '000000' as CUR_ID,'" + (ResourceHelper.ResourceManager["ACC.VOH_CHECK.AMTN"] ?? "").Replace("'", "''") + "' as NAME  union all " +
                "SELECT DISTINCT CUR_ID,NAME FROM CUR_ID";
            // The result table is named CUR_ID, the name Load uses when binding the currency list.
            return CQueryDataManager.DoSQLString("Query_Service.rem", "", "CUR_ID", strsql, "");
        }
    }
}
