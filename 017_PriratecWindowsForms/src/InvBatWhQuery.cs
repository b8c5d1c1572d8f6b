/*
 * Shows a dialog that lists the batch and location stock rows for one product, lets the user set a
 * quantity to take from each row, and returns the chosen rows. The caller sets PrdNo, Wh, PrdMark,
 * BillQty and BillQty1 before the form loads. GetSelBATNOPrdMarkByCondtion turns the filter
 * controls into a BatWhQuery and passes it to GetSelBATNOPrdMark, which fetches the rows into
 * cDataGrid2. It then pre-fills QTY and QTY1 according to lstQtyAutoValue. Any change to a filter
 * or sort control repeats that whole path, so edits already made in the grid are lost. btnOK_Click
 * keeps only the selected rows in the grid's own dataset and exposes that dataset through
 * SelectData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using static Priratec.Common.CommonVar.Rights;
using Priratec.Windows.Forms.Helpers;
using Priratec.Design;
using Priratec.Design.Windows;
using Priratec.Design.Controls;
using Priratec.Global;
using Priratec.RemotingManagement.Data;
using System.Linq;

namespace Priratec.Windows.Forms
{
    public class InvBatWhQuery : Priratec.Windows.Forms.CMForm, IDesDesign
    {
        /// <summary>
        /// Holds the query inputs as strings: flags are "T" or "F", and combo selections are index
        /// numbers such as "0". GetSelBATNOPrdMark copies them into "@"-prefixed parameters.
        /// </summary>
        public struct BatWhQuery
        {
            public string prd_no;
            public string prd_mark;
            public string wh;
            public string chkwh;                        //是否按倉庫進行領料
            public string showzero;                     //是否顯示數量為0資料
            public string showminus;                    //是否顯示數量為負資料
            public string dep_chk;                      //是否按倉庫進行檢查
            public string chkkcbyrk_dd;                 //是否按入庫日期查詢庫存
            public string qty_includnotranssa;          //庫存量是否包含未審核銷貨
            public string dep;                          //MQry dgstk->Text
            public string stzsplit;                     //MQry dgstk1->Text
            public string ssect;                        //MQry dgstk2->Text
            public string cbosort;                      //MQry lstSortStyle->SelectedIndex
            public string isFilterPrdPmark;
            public string usr;
            public string cbosortId;                    //MQry ddlSortID->SelectedIndex
            public string Prdt1IncludeBln;              //公式庫存扣減
        }

        /// <summary>
        /// Quantity still to allocate in the first unit when lstQtyAutoValue is at index 2. It is
        /// read only when the grid is requeried.
        /// </summary>
        private decimal _billQty = 0;
        /// <summary>
        /// Second-unit counterpart of _billQty; it fills QTY1 from QTY1_END in the same way.
        /// </summary>
        private decimal _billQty_fu = 0;
        private string _prdNo = "";
        private string _wh = "";
        private string _prd_mark = "";
        private string _isFilterPrdPmark = "";
        public bool FromPc = false;//是否pc抓批號庫位
        /// <summary>
        /// Dataset bound to cDataGrid2, captured when OK is pressed; rows that were not chosen are
        /// removed from it.
        /// </summary>
        private PriratecDataSet _contentData = null;
        /// <summary>
        /// Stays null until btnOK_Click finds at least one row to return.
        /// </summary>
        private PriratecDataSet _selectData = null;

        /// <summary>
        /// Picks the rights that cDataGrid2_EnableRow later checks for the QTY column.
        /// </summary>
        public InvBatWhQuery(string pgm, AdvanceRights formRights, CPropertyDataHelper propertyHelper) : base(pgm, formRights, propertyHelper)
        {
            // With a program id, offline mode is detected by the OFFLINE_MODE extended property on
            // the init data source; in that case the passed rights are kept, otherwise they are
            // looked up by pgm. A null propertyHelper also takes the lookup branch.
            if (!string.IsNullOrEmpty(pgm) && !FromPc)
            {
                //DesignMode == true實際是不會進來這邊的因為base會進入內函式DesignMode無法即時獲取
                if (!this.DesignMode)
                {
                    //有給DataSet且有知道OFFLINE_MODE值代表是這個模式 否則就是比照正常模式
                    if (propertyHelper != null && (propertyHelper.InitDataInfo.InitDataSource.ExtendedProperties.ContainsKey("OFFLINE_MODE")))
                        this.FormRights = formRights;
                    else
                        this.FormRights = CommonHelper.GetFormRights(pgm);
                }
            }
            else
            {
                // Without a program id a fixed rights set is built, with QTY set to Write so the
                // quantity column stays editable.
                AdvanceRights adv = new AdvanceRights();
                adv.Amount = ReadWriteRightsType.None;
                adv.Cost = ReadWriteRightsType.Write;
                adv.Delete = RangeRightsType.None;
                adv.Export = true;
                adv.Field = true;
                adv.Insert = true;
                adv.Lock = RangeRightsType.None;
                adv.Print = RangeRightsType.None;
                adv.Property = true;
                adv.QTY = ReadWriteRightsType.Write;
                adv.Query = RangeRightsType.None;
                adv.UnitPrice = ReadWriteRightsType.Write;
                adv.Update = RangeRightsType.None;
                this.FormRights = adv;
            }
            InitializeComponent();
        }
        /// <summary>
        /// Builds the controls only; FormRights stays as the base form sets it.
        /// </summary>
        public InvBatWhQuery()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 品號
        /// </summary>
        public string PrdNo
        {
            get
            {
                return _prdNo;
            }
            set
            {
                _prdNo = value;
            }
        }

        /// <summary>
        /// 倉庫
        /// </summary>
        public string Wh
        {
            get
            {
                return _wh;
            }
            set
            {
                _wh = value;
            }
        }

        public string PrdMark
        {
            get
            {
                return _prd_mark;
            }
            set
            {
                _prd_mark = value;
            }
        }

        /// <summary>
        /// 用量
        /// </summary>
        public decimal BillQty
        {
            get
            {
                return _billQty;
            }
            // Changing this after Load has effect only on the next requery, because only
            // GetSelBATNOPrdMarkByCondtion reads the value.
            set
            {
                _billQty = value;
            }
        }

        public decimal BillQty1
        {
            get
            {
                return _billQty_fu;
            }
            set
            {
                _billQty_fu = value;
            }
        }

        /// <summary>
        /// 領料記錄
        /// </summary>
        public PriratecDataSet SelectData
        {
            get
            {
                return _selectData;
            }
            set
            {
                _selectData = value;
            }
        }

        /// <summary>
        /// lstFilter overwrites this value on every requery whenever it has index 0 or 1 selected.
        /// </summary>
        public string IsFilterPrdPmark
        {
            get
            {
                return _isFilterPrdPmark;
            }
            set
            {
                _isFilterPrdPmark = value;
            }
        }

        /// <summary>
        /// Sets the default control state, loads the rows and then restores any control values
        /// saved through SaveConditonValue.
        /// </summary>
        private void InvBatWhQuery_Load(object sender, EventArgs e)
        {
            // Each assignment moves a combo off its initial index of -1 and raises
            // SelectedIndexChanged, which requeries. During the earlier calls the combos set later
            // still report -1.
            lstSortStyle.SelectedIndex = 0;
            ddlSortID.SelectedIndex = 0;
            // Index 2 is the default mode, which spreads BillQty across the rows.
            lstQtyAutoValue.SelectedIndex = 2;
            lstFilter.SelectedIndex = 0;

            BatWhQuery bwq;
            bwq.prd_no = _prdNo;
            bwq.wh = _wh;
            bwq.prd_mark = _prd_mark;
            bwq.chkwh = "F";
            bwq.showzero = "F";
            bwq.showminus = "F";
            bwq.dep_chk = CompHelper.Information.DRP_Prop["PRDT1_INCLUDE_BLN"].ToString();
            bwq.chkkcbyrk_dd = "F";
            bwq.cbosort = "0";
            bwq.cbosortId = "0";
            bwq.qty_includnotranssa = "F";
            bwq.dep = "";
            bwq.stzsplit = "";
            bwq.ssect = "";
            bwq.usr = LoginUserHelper.USERID;
            bwq.Prdt1IncludeBln = CompHelper.Information.DRP_Prop["PRDT1_INCLUDE_BLN"].ToString();
            
            // Index 0 filters by the product mark and sets "T"; index 1 sets "F".
            if ((lstFilter.SelectedIndex).ToString() == "0")
            {
                _isFilterPrdPmark = "T";
            }
            else if (lstFilter.SelectedIndex.ToString() == "1")
            {
                _isFilterPrdPmark = "F";
            }
            bwq.isFilterPrdPmark = _isFilterPrdPmark;

            // Loads the rows once all four combos have a selection. LoadControlData may then
            // change selections and trigger further requeries.
            GetSelBATNOPrdMarkByCondtion();
            //Load四個Combobox的特殊值 (LoadControlData是用Close儲存的設定值再去Select)
            this.DataAssistant.ControlDataAssistant.LoadControlData(true);
        }

        #region DataGrid事件宣告區

        /// <summary>
        /// DataGrid的AfterRefresh事件
        /// </summary>
        private void cDataGrid2_AfterRefresh(object sender, EventArgs e)
        {
            //重置壞掉的顯示格式
            //----------------------設定數量欄位顯示----------------------
            CGridTextBox4ButtonColumn dcQty = (CGridTextBox4ButtonColumn)cDataGrid2.DBGridTableStyle.GridColumnStyles["QTY"];
            // Runs after each grid refresh and applies the column formats and edit rules again,
            // because the refresh resets them.
            dcQty.ReadOnly = false;
            // For example, with POI_QTY set to 2 the format becomes "N2", and 1234.5 shows as
            // 1,234.50.
            dcQty.Format = "N" + CompHelper.Information.DecimalDigitsInfo.System.POI_QTY;
            dcQty.Width = CompHelper.Information.ColumnWidthInfo.COMMON.QTY;
            // Leaving a QTY cell runs dcQty_ExitCell, which checks the value against the stock and
            // recomputes QTY1.
            dcQty.ExitCell += new ColumnEventHandler(this.dcQty_ExitCell);
            // The cell button fills QTY with the row's full QTY_END. For example, QTY_END 12.5
            // with two digits gives "12.50". EndCurrentEdit commits the value to the row at once.
            dcQty.ButtonClick += (s1, e1) =>
            {
                DataRowView drvQty = this.BindingContext[cDataGrid2.DataSource, cDataGrid2.DataMember].Current as DataRowView;
                drvQty["QTY"] = dcQty.Editor.Text = CommonHelper.Convert2Decimal(drvQty["QTY_END"]).ToString("F" + CompHelper.Information.DecimalDigitsInfo.System.POI_QTY);
                this.BindingContext[cDataGrid2.DataSource, cDataGrid2.DataMember].EndCurrentEdit();
            };

            CGridTextBoxColumn colQtyEnd = (CGridTextBoxColumn)cDataGrid2.DBGridTableStyle.GridColumnStyles["QTY_END"];
            colQtyEnd.Format = "N" + CompHelper.Information.DecimalDigitsInfo.System.POI_QTY;
            CGridTextBoxColumn colQty1End = (CGridTextBoxColumn)cDataGrid2.DBGridTableStyle.GridColumnStyles["QTY1_END"];
            colQty1End.Format = "N" + CompHelper.Information.DecimalDigitsInfo.System.POI_QTY;
            CGridTextBoxColumn colCST = (CGridTextBoxColumn)cDataGrid2.DBGridTableStyle.GridColumnStyles["CST"];
            colCST.Format = "N" + CompHelper.Information.DecimalDigitsInfo.System.POI_AMT;

            //----------------------設定自定義欄位顯示----------------------
            ICGridColumn[] gcCols = PMarkHelper.SetPMarkColumnStyleForGrid(cDataGrid2);
            // Custom mark columns get dcCol_EnableCell, which refuses every cell. The handler is
            // removed before it is added so repeated refreshes leave only one subscription.
            if (gcCols != null)
            {
                for (int i = 0; i < gcCols.Length; i++)
                {
                    ((CGridTextBox4ButtonColumn)gcCols[i]).ReadOnly = false;
                    ((CGridTextBox4ButtonColumn)gcCols[i]).EnableCell -= new GridEnableEventHandler(this.dcCol_EnableCell);
                    ((CGridTextBox4ButtonColumn)gcCols[i]).EnableCell += new GridEnableEventHandler(this.dcCol_EnableCell);
                }
            }
            //----------------------設定欄位非編輯狀態----------------------
            string[] readOnlyCols = { "VALID_DD", "WH", "BAT_NO", "BAT_NAME", "DEP_RK", "RK_DD", "QTY_END", "QTY1_END", "CST", "WH_NAME" };
            // Locks the display-only columns. The two date columns need the date-time column cast;
            // any other cast would fail for them.
            foreach (string col in readOnlyCols)
            {
                if (col == "VALID_DD" || col == "RK_DD")
                {
                    CGridDateTimeColumn dcCol = (CGridDateTimeColumn)cDataGrid2.DBGridTableStyle.GridColumnStyles[col];
                    dcCol.EnableCell -= new GridEnableEventHandler(this.dcCol_EnableCell);
                    dcCol.EnableCell += new GridEnableEventHandler(this.dcCol_EnableCell);
                }
                else
                {
                    CGridTextBoxColumn dcCol = (CGridTextBoxColumn)cDataGrid2.DBGridTableStyle.GridColumnStyles[col];
                    dcCol.EnableCell -= new GridEnableEventHandler(this.dcCol_EnableCell);
                    dcCol.EnableCell += new GridEnableEventHandler(this.dcCol_EnableCell);
                }
            }
        }

        /// <summary>
        /// 重設數量和數量(庫位庫存)對應到的數量(庫位庫存)
        /// </summary>
        /// <param name="sender">1.DataGrid</param>
        /// <param name="e">2.Cell事件參數</param>
        private void dcQty_ExitCell(object sender, CColumnEventArgs e)
        {
            // Skips the check when ExitValue equals EnterValue, or when the cell was left blank.
            if (e.EnterValue == e.ExitValue || string.IsNullOrEmpty(e.ExitValue.ToString()))
            {
                return;
            }

            DataRowView drv = this.BindingContext[cDataGrid2.DataSource, cDataGrid2.DataMember].Current as DataRowView;
            decimal oldQty = 0;
            decimal oldQty1 = 0;
            decimal newQty = 0;

            oldQty = CommonHelper.Convert2Decimal(drv["QTY_END"]);
            oldQty1 = CommonHelper.Convert2Decimal(drv["QTY1_END"]);
            newQty = CommonHelper.Convert2Decimal(e.ExitValue);
            // The quantity cannot exceed the row's stock. For example, with QTY_END 10 an entry of
            // 12 shows the message and puts the previous value back.
            if (newQty > oldQty)
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["INV.SEL_BATNO_PRD_MARK.QTYERROR"]);
                // When the cell was empty before editing, nothing is restored.
                if (!string.IsNullOrEmpty(e.EnterValue.ToString()))
                {
                    drv["QTY"] = e.EnterValue;
                }
                return;
            }
            else
            {
                //存在庫位常用批號,且庫存量完全分配完,表示對應庫位常用量也填入,否則隨數量計算
                bool flage = false;
                // Looks up the product in the local PRDT table. A FORMULA whose first
                // ";"-separated part is "0" switches to the rule below.
                DataRow rowTemp = this.DataAssistant.LocalDataAssistant("PRDT").Find(drv["PRD_NO"]);
                if (rowTemp != null && !string.IsNullOrEmpty(rowTemp["FORMULA"].ToString()))
                {
                    string[] temp = rowTemp["FORMULA"].ToString().Split(';');
                    if (temp[0] == "0")
                    {
                        // Taking the whole stock copies QTY1_END directly. For example, QTY_END
                        // 10, QTY1_END 3 and an entry of 10 give QTY1 = 3, and the calculator is
                        // skipped.
                        if (newQty == oldQty)
                        {
                            drv["QTY1"] = oldQty1;
                            flage = true;
                        }
                        else
                        {
                            // A partial quantity clears QTY1, and UnitFormulaHelper.Calculator
                            // then fills it from QTY.
                            drv["QTY1"] = DBNull.Value;
                        }
                    }
                }

                // Also reached when the product has no PRDT row, no FORMULA, or a formula that
                // does not start with "0".
                if (!flage)
                {
                    UnitFormulaHelper.Calculator(drv.Row, "PRD_NO", "PRD_MARK", "BAT_NO", "QTY", "QTY1", UFChangeMode.QTY, "1");
                }
                //將另一組單位重新計算回來
            }
        }

        private void cDataGrid2_LoadCustomFields(object sender, EventArgs e)
        {
            PMarkHelper.CreateFieldsForGrid((CDataGrid)sender);
        }

        /// <summary>
        /// 設定某一行是否可編輯
        /// </summary>
        /// <param name="sender">1.cDataGrid2</param>
        /// <param name="e">2.RowEventArgs</param>
        private void cDataGrid2_EnableRow(object sender, GridEnableEventArgs e)
        {
            // Only the column named exactly "QTY" passes this test; every other column is locked.
            if (e.ColumnName != "QTY" || !e.ColumnName.Contains("QTY"))
            {
                e.EnableCellValue = false;
                return;
            }
            // Even the QTY column is locked when the form's QTY rights are None.
            if (this.FormRights.QTY == ReadWriteRightsType.None)
            {
                e.EnableCellValue = false;
                return;
            }
            e.EnableCellValue = true;
        }

        /// <summary>
        /// 設定欄位是否可編輯
        /// </summary>
        private void dcCol_EnableCell(object sender, GridEnableEventArgs e)
        {
            // Attached to every locked column, so none of their cells can be edited.
            e.EnableCellValue = false;
        }

        #endregion

        #region Button事件宣告區

        private void btnSearch_Click(object sender, EventArgs e)
        {
            bool flags = false;
            // Walks the grid's current view, so row indexes match the grid's display order.
            DataView dv = (DataView)((CurrencyManager)this.BindingContext[cDataGrid2.DataSource, cDataGrid2.DataMember]).List;
            for (int i = 0; i < dv.Count; i++)
            {
                // Clears every selection first. This also discards rows the user picked for
                // btnOK_Click.
                cDataGrid2.UnSelect(i);
                // Selects the first row whose BAT_NO starts with the typed text, ignoring case,
                // and makes it current. An empty text matches the first row that has a batch
                // number.
                if (!flags && !(dv[i]["BAT_NO"] is System.DBNull) && dv[i]["BAT_NO"].ToString().ToUpper().StartsWith(txtBatNo.Text.ToUpper()))
                {
                    cDataGrid2.Select(i);
                    cDataGrid2.CurrentRowIndex = i;
                    flags = true;
                }
            }
            txtBatNo.Focus();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            _contentData = cDataGrid2.DataSource as PriratecDataSet;
            // Clone copies the table name and columns but no rows. The name lets Merge target the
            // same table later.
            DataTable dtTemp = _contentData.Tables["SEL_BATNO_PRD_MARK"].Clone();
            // Reads rows through the currency manager's view, so index i lines up with
            // cDataGrid2.IsSelected(i).
            DataView dataView = (DataView)((CurrencyManager)this.BindingContext[_contentData, "SEL_BATNO_PRD_MARK"]).List;
            for (Int32 i = 0; i < dataView.Count; i++)
            {
                if (cDataGrid2.IsSelected(i))
                {
                    // A selected row is kept when its QTY is non-zero. In mode 0 (fill zero) a
                    // selected row with zero QTY is also kept; the two tests exclude each other,
                    // so no row is imported twice. For example, selected QTYs of 5, 0 and 2 in
                    // mode 2 return two rows.
                    if (CommonHelper.Convert2Decimal(dataView[i]["QTY"]) != 0)
                    {
                        dtTemp.ImportRow(dataView[i].Row);
                    }

                    //修改為分配數量為0的也帶出來
                    if (lstQtyAutoValue.SelectedIndex == 0 && CommonHelper.Convert2Decimal(dataView[i]["QTY"]) == 0)
                    {
                        dtTemp.ImportRow(dataView[i].Row);
                    }
                }
            }
            // Marks the copied rows unchanged before they are merged back.
            dtTemp.AcceptChanges();
            // When nothing qualifies the dialog stays open and the data is left as it was.
            if (dtTemp.Rows.Count > 0)
            {
                _contentData.Tables["SEL_BATNO_PRD_MARK"].Clear();
                // The table is emptied first, so after Merge it holds only the chosen rows.
                _contentData.Merge(dtTemp);
                _selectData = _contentData;
                // Setting DialogResult closes a modal dialog and returns OK to the caller.
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // The designer sets this button's DialogResult to Cancel, so the caller sees Cancel.
            this.Close();
        }

        private void btnSelectAllB_Click(object sender, EventArgs e)
        {
        }

        //保存设定值
        private void btnSaveDftCdn_Click(object sender, EventArgs e)
        {
            // Offers a one-item menu whose item calls SaveConditonValue.
            CContextMenuStrip cms = new CContextMenuStrip()
            {
                Items ={
                        { ResourceHelper.ResourceManager["COMMON.HINT.SAVECDTVALUE"],null,new EventHandler(this.SaveConditonValue)}
                }
            };
            // BeginInvoke delays Dispose until the menu's current event handling has finished.
            cms.Closed += (s1, e1) => this.BeginInvoke(new MethodInvoker(cms.Dispose));
            cms.Show(MousePosition);
        }
        #endregion

        #region 控件事件宣告區
        /// <summary>
        /// Each filter and sort handler below reruns the full query and auto-fill, which replaces
        /// any quantities entered in the grid.
        /// </summary>
        private void chkQtyMZero_CheckedChanged(object sender, EventArgs e)
        {
            GetSelBATNOPrdMarkByCondtion();
        }

        private void chkBatByWh_CheckedChanged(object sender, EventArgs e)
        {
            GetSelBATNOPrdMarkByCondtion();
        }

        private void chkQtyEZero_CheckedChanged(object sender, EventArgs e)
        {
            GetSelBATNOPrdMarkByCondtion();
        }
        private void lstSortStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            GetSelBATNOPrdMarkByCondtion();
        }

        private void ddlSortID_SelectedIndexChanged(object sender, EventArgs e)
        {
            GetSelBATNOPrdMarkByCondtion();
        }

        private void lstQtyAutoValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            GetSelBATNOPrdMarkByCondtion();
        }

        private void lstFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            GetSelBATNOPrdMarkByCondtion();
        }

        private void txtBatNo_TextChanged(object sender, EventArgs e)
        {
            // Uses the same prefix lookup as btnSearch_Click.
            bool flags = false;
            DataView dv = (DataView)((CurrencyManager)this.BindingContext[cDataGrid2.DataSource, cDataGrid2.DataMember]).List;
            for (int i = 0; i < dv.Count; i++)
            {
                cDataGrid2.UnSelect(i);
                if (!flags && !(dv[i]["BAT_NO"] is System.DBNull) && dv[i]["BAT_NO"].ToString().ToUpper().StartsWith(txtBatNo.Text.ToUpper()))
                {
                    cDataGrid2.Select(i);
                    cDataGrid2.CurrentRowIndex = i;
                    flags = true;
                }
            }
            txtBatNo.Focus();
        }
        #endregion

        #region 數據處理方法(定義結構類型傳遞參數)
        /// <summary>
        /// 獲取所要領料的批號
        /// </summary>
        /// <param name="bwq">批次查詢批號</param>
        public void GetSelBATNOPrdMark(BatWhQuery bwq)
        {
            Dictionary<string, object> para = new Dictionary<string, object>();
            PriratecDataSet ds = new PriratecDataSet();
            // This key has no "@" prefix, unlike the query parameters that follow.
            para["SEL_BATNO_PRD_MARK"] = "T";
            para["@PRD_NO"] = bwq.prd_no;
            // The field is checked rather than bwq.isFilterPrdPmark; both callers set them to the
            // same value before this call.
            if (_isFilterPrdPmark == "T")
            {
                para["@PRD_MARK"] = bwq.prd_mark;
            }
            else
            {
                para["@PRD_MARK"] = "";
            }
            para["@WH"] = bwq.wh;//要根據庫位排序需給WH
            para["@ChkWH"] = bwq.chkwh;
            para["@ShowZero"] = bwq.showzero;
            para["@ShowMinus"] = bwq.showminus;
            para["@Dep_Chk"] = bwq.dep_chk;
            para["@ChkKCByRK_DD"] = bwq.chkkcbyrk_dd;
            para["@CBOSort"] = bwq.cbosort;
            para["@CBOSortID"] = bwq.cbosortId;
            para["@Qty_IncludNoTransSA"] = bwq.qty_includnotranssa;
            para["@sTzSplit"] = bwq.stzsplit;
            para["@sSect"] = bwq.stzsplit;
            para["@IsFilterPrdPmark"] = bwq.isFilterPrdPmark;
            para["@USR"] = bwq.usr;
            para["@Prdt1IncludeBln"] = bwq.Prdt1IncludeBln;
            // In offline mode the query object address comes from the QueryObjectUri_OfflineMode
            // setting; otherwise "bat.rem" is used.
            if (PropertyDataHelper.InitDataInfo.InitDataSource.ExtendedProperties.ContainsKey("OFFLINE_MODE"))//區分線上與離線的使用方式
                ds = CDataSetDataManager.GetDataSet(XmlConfig.AppSettings["QueryObjectUri_OfflineMode"], para);
            else
                ds = CDataSetDataManager.GetDataSet("bat.rem", para);
            ds.DecimalDigits = CompHelper.Information.DecimalDigitsInfo.System;
            // Ensures a QTY1 column exists, because the auto-fill and dcQty_ExitCell write to it.
            if (!ds.Tables[0].Columns.Contains("QTY1"))
            {
                ds.Tables[0].Columns.Add("QTY1", typeof(decimal));
            }
            // Adds the product-mark columns to the first table before it is bound.
            PMarkHelper.CreatePMark(ds.Tables[0]);
            this.cDataGrid2.RefreshDBGrid(PriratecDataSet.ConvertTo(ds));

            // Rows can be neither added nor deleted. Clearing ReadOnly leaves cell access to the
            // EnableRow and EnableCell handlers.
            this.cDataGrid2.AllowNew(false);
            this.cDataGrid2.AllowDelete(false);
            this.cDataGrid2.ReadOnly = false;
		}

        #endregion

        #region 自訂方法
        /// <summary>
        /// Builds the query from the current controls, loads the rows, and then pre-fills QTY and
        /// QTY1 from the chosen auto-value mode.
        /// </summary>
        public void GetSelBATNOPrdMarkByCondtion()
        {
            BatWhQuery bwq;
            bwq.prd_no = _prdNo;
            bwq.prd_mark = _prd_mark;
            bwq.wh = _wh;
            // Each checked box becomes "T" and each unchecked one "F".
            bwq.chkwh = chkBatByWh.Checked ? "T" : "F";
            bwq.showzero = chkQtyEZero.Checked ? "T" : "F";
            bwq.showminus = chkQtyMZero.Checked ? "T" : "F";
            bwq.dep_chk = "F";
            bwq.chkkcbyrk_dd = "F";

            // A combo with no selection sends "-1".
            int lstsortstyleindex = lstSortStyle.SelectedIndex;
            bwq.cbosort = lstsortstyleindex.ToString();
            int ddlSortIDindex = ddlSortID.SelectedIndex;
            bwq.cbosortId = ddlSortIDindex.ToString();
            bwq.qty_includnotranssa = "F";
            bwq.dep = "";
            bwq.stzsplit = "";
            bwq.ssect = "";
            bwq.usr = LoginUserHelper.USERID;
            
            bwq.Prdt1IncludeBln = CompHelper.Information.DRP_Prop["PRDT1_INCLUDE_BLN"].ToString();
            // When lstFilter has no selection, _isFilterPrdPmark keeps its previous value.
            if (lstFilter.SelectedIndex.ToString() == "0")
            {
                _isFilterPrdPmark = "T";
            }
            else if (lstFilter.SelectedIndex.ToString() == "1")
            {
                _isFilterPrdPmark = "F";
            }
            bwq.isFilterPrdPmark = _isFilterPrdPmark;

            GetSelBATNOPrdMark(bwq);
            // The mode is compared as text: "0" fills zero, "1" fills the full stock, "2" spreads
            // the bill quantity. Any other value leaves the rows as the query returned them.
            string qtyAutoValue = lstQtyAutoValue.SelectedIndex.ToString();
            PriratecDataSet ds = this.cDataGrid2.DataSource as PriratecDataSet;
            ds.DecimalDigits = CompHelper.Information.DecimalDigitsInfo.System;
            decimal billQty = _billQty;
            decimal billQty1 = _billQty_fu;
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // "1=1" selects every row. The sort on ORD0 to ORD4 sets the order in which mode 2
                // consumes the stock, and the returned rows are the table's own rows.
                DataRow[] dr = ds.Tables[0].Select("1=1", "ORD0,ORD1,ORD2,ORD3,ORD4");
                for (int i = 0; i < dr.Length; i++)
                {
                    if (qtyAutoValue == "0")
                    {
                        dr[i]["QTY"] = 0;
                        dr[i]["QTY1"] = 0;
                    }
                    else if (qtyAutoValue == "1")
                    {
                        // Mode 1 offers each row's entire stock in both units.
                        dr[i]["QTY"] = dr[i]["QTY_END"];
                        dr[i]["QTY1"] = dr[i]["QTY1_END"];
                    }
                    else if (qtyAutoValue == "2")
                    {
                        //第一单位数量
                        if (billQty >= 0)
                        {
                            // Greedy fill. For example, with BillQty 15 and QTY_END values 10, 8,
                            // 6, the rows get 10 and then 5, and the remaining becomes -3. Once
                            // the remaining quantity is negative, later rows are left untouched. A
                            // remaining quantity of exactly 0 still writes 0 to the next row.
                            decimal temp = CommonHelper.Convert2Decimal(dr[i]["QTY_END"]);
                            if (temp < billQty)
                            {
                                dr[i]["QTY"] = temp;
                            }
                            else
                            {
                                dr[i]["QTY"] = billQty;
                            }
                            // The full row stock is subtracted, not the amount written, so the
                            // remaining quantity can drop below zero.
                            billQty = billQty - temp;
                        }
                        //第二单位数量
                        if (billQty1 >= 0)
                        {
                            // The second unit follows the same rule independently, driven by
                            // BillQty1 and QTY1_END.
                            decimal temp = CommonHelper.Convert2Decimal(dr[i]["QTY1_END"]);
                            if (temp < billQty1)
                            {
                                dr[i]["QTY1"] = temp;
                            }
                            else
                            {
                                dr[i]["QTY1"] = billQty1;
                            }

                            billQty1 = billQty1 - temp;
                        }
                    }
                }
            }
            // Rebinds the grid so the filled quantities are shown.
            this.cDataGrid2.RefreshDBGrid(ds);
            this.cDataGrid2.AllowNew(false);
            this.cDataGrid2.AllowDelete(false);
            this.cDataGrid2.ReadOnly = false;
        }

        /// <summary>
        /// 保存当前条件
        /// </summary>
        private void SaveConditonValue(object sender, EventArgs e)
        {
            // Stores the current control values; the Load handler reads them back with
            // LoadControlData.
            this.DataAssistant.ControlDataAssistant.SaveControlData(true);
        }
        #endregion
        #region 按F5鍵取資料
        /// <summary>
        /// 按F5鍵取資料
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // F5 repeats the batch-number prefix search. Returning true stops any further handling
            // of the key.
            if (!this.DesignMode && keyData == Keys.F5)
            {
                this.btnSearch_Click(this.btnSearch, EventArgs.Empty);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        #region IDesDesign 成員

        /// <summary>
        /// 取得設計時佈景視圖
        /// </summary>
        /// <returns></returns>
        public DesContainerControl GetDesignView()
        {
            // Builds the design-time view from this form.
            return DesManagement.ConvertFromWindows(this);
        }

        /// <summary>
        /// 取得設計時容器物件
        /// </summary>
        public System.Windows.Forms.Control GetContainer()
        {
            // The form itself is the design-time container.
            return this;
        }

        /// <summary>
        /// 自訂佈景視圖
        /// </summary>
        /// <param name="desContainer">設計時引動的畫面</param>
        /// <param name="actionStatus">執行的動作</param>
        public void CustomDesignView(DesContainerControl desContainer, EActionStatus actionStatus)
        { }
        #endregion
        private void cButtonXP1_Click(object sender, EventArgs e)
        {
            // Saves the control values directly, without the menu that btnSaveDftCdn shows.
            this.DataAssistant.ControlDataAssistant.SaveControlData(true);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private CPanel cPanel8;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private CLabel cLabel3;
        private CLabel cLabel4;
        private CCheckBox chkQtyEZero;
        public CButtonXP btnSearch;
        public CButtonXP btnSelectAllB;
        private CPanel cPanel7;
        public CComboBox lstSortStyle;
        private CDataGrid cDataGrid2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CCheckBox chkQtyMZero;
        private CCheckBox chkBatByWh;
        private CLabel cLabel5;
        public CComboBox lstQtyAutoValue;
        private CButtonXP btnClose;
        private CButtonXP btnOK;
        private CPanel cPanel1;
        private CTextBox txtBatNo;
        public CComboBox lstFilter;
        private CLabel cLabel1;
        private CButtonXP btnSaveDftCdn;
        public CComboBox ddlSortID;
        public CButtonXP cButtonXP1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It wires each filter control's change event to a requery, binds the
        /// grid to the SEL_BATNO_PRD_MARK table that btnOK_Click rebuilds, hides the ORD0 to ORD4
        /// sort keys and PRD_NO, and makes Enter press OK and Escape press Close.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InvBatWhQuery));
            this.cPanel8 = new CPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnSaveDftCdn = new CButtonXP();
            this.lstFilter = new CComboBox();
            this.cLabel1 = new CLabel();
            this.chkQtyEZero = new CCheckBox();
            this.btnSearch = new CButtonXP();
            this.txtBatNo = new CTextBox();
            this.chkQtyMZero = new CCheckBox();
            this.chkBatByWh = new CCheckBox();
            this.cLabel4 = new CLabel();
            this.btnSelectAllB = new CButtonXP();
            this.cButtonXP1 = new CButtonXP();
            this.lstSortStyle = new CComboBox();
            this.cLabel3 = new CLabel();
            this.cPanel7 = new CPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ddlSortID = new CComboBox();
            this.cLabel5 = new CLabel();
            this.lstQtyAutoValue = new CComboBox();
            this.cPanel1 = new CPanel();
            this.btnClose = new CButtonXP();
            this.btnOK = new CButtonXP();
            this.cDataGrid2 = new CDataGrid();
            this.cPanel8.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.cPanel7.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.cPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid2)).BeginInit();
            this.SuspendLayout();
            // 
            // cPanel8
            // 
            this.cPanel8.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel8.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.cPanel8, "cPanel8");
            this.cPanel8.Name = "cPanel8";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.btnSaveDftCdn, 10, 0);
            this.tableLayoutPanel2.Controls.Add(this.lstFilter, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.cLabel1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.chkQtyEZero, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.btnSearch, 7, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtBatNo, 6, 0);
            this.tableLayoutPanel2.Controls.Add(this.chkQtyMZero, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.chkBatByWh, 4, 1);
            this.tableLayoutPanel2.Controls.Add(this.cLabel4, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnSelectAllB, 10, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // btnSaveDftCdn
            // 
            this.btnSaveDftCdn.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnSaveDftCdn, "btnSaveDftCdn");
            this.btnSaveDftCdn.Name = "btnSaveDftCdn";
            this.btnSaveDftCdn.Click += new System.EventHandler(this.btnSaveDftCdn_Click);
            // 
            // lstFilter
            // 
            this.tableLayoutPanel2.SetColumnSpan(this.lstFilter, 2);
            this.lstFilter.DataMember = null;
            this.lstFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.lstFilter, "lstFilter");
            this.lstFilter.Items.AddRange(new object[] {
            resources.GetString("lstFilter.Items"),
            resources.GetString("lstFilter.Items1")});
            this.lstFilter.Name = "lstFilter";
            this.lstFilter.SelectedIndexChanged += new System.EventHandler(this.lstFilter_SelectedIndexChanged);
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.DataMember = null;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // chkQtyEZero
            // 
            resources.ApplyResources(this.chkQtyEZero, "chkQtyEZero");
            this.tableLayoutPanel2.SetColumnSpan(this.chkQtyEZero, 2);
            this.chkQtyEZero.DataMember = null;
            this.chkQtyEZero.Name = "chkQtyEZero";
            this.chkQtyEZero.UseCompatibleTextRendering = true;
            this.chkQtyEZero.CheckedChanged += new System.EventHandler(this.chkQtyEZero_CheckedChanged);
            // 
            // btnSearch
            // 
            this.btnSearch.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // txtBatNo
            // 
            this.txtBatNo.BorderColor = System.Drawing.Color.Empty;
            this.txtBatNo.Enter2Tab = true;
            this.txtBatNo.FormatNullText = true;
            resources.ApplyResources(this.txtBatNo, "txtBatNo");
            this.txtBatNo.Name = "txtBatNo";
            // 
            // chkQtyMZero
            // 
            resources.ApplyResources(this.chkQtyMZero, "chkQtyMZero");
            this.tableLayoutPanel2.SetColumnSpan(this.chkQtyMZero, 2);
            this.chkQtyMZero.DataMember = null;
            this.chkQtyMZero.Name = "chkQtyMZero";
            this.chkQtyMZero.UseCompatibleTextRendering = true;
            this.chkQtyMZero.CheckedChanged += new System.EventHandler(this.chkQtyMZero_CheckedChanged);
            // 
            // chkBatByWh
            // 
            resources.ApplyResources(this.chkBatByWh, "chkBatByWh");
            this.tableLayoutPanel2.SetColumnSpan(this.chkBatByWh, 4);
            this.chkBatByWh.DataMember = null;
            this.chkBatByWh.Name = "chkBatByWh";
            this.chkBatByWh.UseCompatibleTextRendering = true;
            this.chkBatByWh.CheckedChanged += new System.EventHandler(this.chkBatByWh_CheckedChanged);
            // 
            // cLabel4
            // 
            resources.ApplyResources(this.cLabel4, "cLabel4");
            this.cLabel4.BorderColor = System.Drawing.Color.Empty;
            this.cLabel4.DataMember = null;
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.UseCompatibleTextRendering = true;
            // 
            // btnSelectAllB
            // 
            this.btnSelectAllB.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnSelectAllB, "btnSelectAllB");
            this.btnSelectAllB.Name = "btnSelectAllB";
            this.btnSelectAllB.Click += new System.EventHandler(this.btnSelectAllB_Click);
            // 
            // cButtonXP1
            // 
            this.cButtonXP1.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.cButtonXP1, "cButtonXP1");
            this.cButtonXP1.Name = "cButtonXP1";
            this.cButtonXP1.Click += new System.EventHandler(this.cButtonXP1_Click);
            // 
            // lstSortStyle
            // 
            this.lstSortStyle.DataMember = null;
            this.lstSortStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.lstSortStyle, "lstSortStyle");
            this.lstSortStyle.Items.AddRange(new object[] {
            resources.GetString("lstSortStyle.Items"),
            resources.GetString("lstSortStyle.Items1"),
            resources.GetString("lstSortStyle.Items2"),
            resources.GetString("lstSortStyle.Items3"),
            resources.GetString("lstSortStyle.Items4")});
            this.lstSortStyle.Name = "lstSortStyle";
            this.lstSortStyle.SelectedIndexChanged += new System.EventHandler(this.lstSortStyle_SelectedIndexChanged);
            // 
            // cLabel3
            // 
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            this.cLabel3.DataMember = null;
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // cPanel7
            // 
            this.cPanel7.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel7.Controls.Add(this.tableLayoutPanel1);
            this.cPanel7.Controls.Add(this.cPanel1);
            resources.ApplyResources(this.cPanel7, "cPanel7");
            this.cPanel7.Name = "cPanel7";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.ddlSortID, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel5, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.lstQtyAutoValue, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lstSortStyle, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // ddlSortID
            // 
            this.ddlSortID.DataMember = null;
            this.ddlSortID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.ddlSortID, "ddlSortID");
            this.ddlSortID.Items.AddRange(new object[] {
            resources.GetString("ddlSortID.Items"),
            resources.GetString("ddlSortID.Items1")});
            this.ddlSortID.Name = "ddlSortID";
            this.ddlSortID.SelectedIndexChanged += new System.EventHandler(this.ddlSortID_SelectedIndexChanged);
            // 
            // cLabel5
            // 
            resources.ApplyResources(this.cLabel5, "cLabel5");
            this.cLabel5.BorderColor = System.Drawing.Color.Empty;
            this.cLabel5.DataMember = null;
            this.cLabel5.Name = "cLabel5";
            this.cLabel5.UseCompatibleTextRendering = true;
            // 
            // lstQtyAutoValue
            // 
            this.lstQtyAutoValue.DataMember = null;
            this.lstQtyAutoValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.lstQtyAutoValue, "lstQtyAutoValue");
            this.lstQtyAutoValue.Items.AddRange(new object[] {
            resources.GetString("lstQtyAutoValue.Items"),
            resources.GetString("lstQtyAutoValue.Items1"),
            resources.GetString("lstQtyAutoValue.Items2")});
            this.lstQtyAutoValue.Name = "lstQtyAutoValue";
            this.lstQtyAutoValue.SelectedIndexChanged += new System.EventHandler(this.lstQtyAutoValue_SelectedIndexChanged);
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel1.Controls.Add(this.btnClose);
            this.cPanel1.Controls.Add(this.btnOK);
            this.cPanel1.Controls.Add(this.cButtonXP1);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // btnClose
            // 
            this.btnClose.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnOK
            // 
            this.btnOK.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnOK.BtnStyle = XPStyle.Highlight;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cDataGrid2
            // 
            this.cDataGrid2.AllowNavigation = false;
            this.cDataGrid2.AllowSorting = false;
            this.cDataGrid2.AutoFillWidth = false;
            this.cDataGrid2.BackgroundColor = System.Drawing.Color.White;
            this.cDataGrid2.CaptionVisible = false;
            this.cDataGrid2.DataMember = "SEL_BATNO_PRD_MARK";
            this.cDataGrid2.DBGridTableStyle = null;
            this.cDataGrid2.DisableGetColumnStylesInfo = false;
            this.cDataGrid2.DisplayFields = "VALID_DD\nPRD_MARK\nWH\nWH_NAME\nBAT_NO\nBAT_NAME\nDEP_RK\nRK_DD\nQTY_END\nQTY1_END\nQTY\nCST\nQTYNOW\n";
            resources.ApplyResources(this.cDataGrid2, "cDataGrid2");
            this.cDataGrid2.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid2.HideFields = "ORD0\nORD1\nORD2\nORD3\nORD4\nPRD_NO";
            this.cDataGrid2.InCellAutoComplete = false;
            this.cDataGrid2.InitWidth = true;
            this.cDataGrid2.Name = "cDataGrid2";
            this.cDataGrid2.ResourceID = "INV.SEL_BATNO_PRD_MARK";
            this.cDataGrid2.RowHeaderWidth = 44;
            this.cDataGrid2.StyleFields = "QTY=Q_NULL";
            this.cDataGrid2.EnableRow += new GridEnableEventHandler(this.cDataGrid2_EnableRow);
            this.cDataGrid2.AfterRefresh += new System.EventHandler(this.cDataGrid2_AfterRefresh);
            this.cDataGrid2.LoadCustomFields += new System.EventHandler(this.cDataGrid2_LoadCustomFields);
            // 
            // InvBatWhQuery
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btnClose;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cDataGrid2);
            this.Controls.Add(this.cPanel7);
            this.Controls.Add(this.cPanel8);
            this.Name = "InvBatWhQuery";
            this.Load += new System.EventHandler(this.InvBatWhQuery_Load);
            this.cPanel8.ResumeLayout(false);
            this.cPanel8.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.cPanel7.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.cPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid2)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
