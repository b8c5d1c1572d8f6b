/*
 * Shows a dialog listing receipt or payment header rows fetched from a remote data service, lets
 * the user narrow them with local filters, and hands the chosen rows back through SelectData with
 * DialogResult OK. The constructor decides the query rights. Load then sets up the query windows,
 * the current-month date range and the grid columns, fetches data with GetData, enables only the
 * inputs whose field-name property is set, and runs one query. Each query copies the full
 * _contentData table, filters and sorts it with DataTable.Select, and rebinds the grid to _cntDs.
 * btnOk_Click writes the filtered rows back into _contentData, then reduces them to the selected
 * rows. Callers set DataMember, the Cnt*Fld names and the bill and customer keys before the form
 * loads, because Load reads them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.Drawing;

using Priratec.Design;
using Priratec.Design.Windows;
using Priratec.Design.Controls;

using Priratec.Common.CommonVar;
using static Priratec.Common.CommonVar.Rights;
using Priratec.Common.Utility;
using Priratec.Global;
using Priratec.RemotingManagement;
using Priratec.RemotingManagement.Data;
using Priratec.Windows.Forms.Helpers;

namespace Priratec.Windows.Forms {
    /// <summary>
    /// 收付款單內容查詢
    /// </summary>
    public class CM2BaCnt : CMForm, IDesDesign {
        #region 宣告

        /// <summary>
        /// Dataset bound to the grid after each query. The first query adds _cntTable itself to it;
        /// later queries refill its first table row by row.
        /// </summary>
        DataSet _cntDs = new DataSet();

        /// <summary>
        /// Compared with "T" in btnQuery_Click. While it holds "F", every query builds the full
        /// filter from the inputs.
        /// </summary>
        string _isFormLoad = "F";

        /// <summary>
        /// Read once, in the constructor's rights branch.
        /// </summary>
        public bool FromPc = false;

        /// <summary>
        /// Full result of GetData. btnQuery_Click only copies from it. btnOk_Click overwrites its
        /// _dataMember table with the filtered rows and then with the selected rows, and exposes it
        /// as SelectData.
        /// </summary>
        private PriratecDataSet _contentData;
        /// <summary>
        /// Working copy of the _dataMember table, holding only the rows that passed the latest
        /// query, in its sort order.
        /// </summary>
        private DataTable _cntTable;
        private DataSet _selectData;
        /// <summary>
        /// Bill numbers passed unchanged to the remote query as the BIL_NO parameter.
        /// </summary>
        private string[] _aryBilNo;
        /// <summary>
        /// Column names shown in the grid; Load joins them with newlines.
        /// </summary>
        private string[] _displayFields;
        private string[] _hideFields;

        private string _bil_ID = "";
        private string _cusNo = "";
        private string _currentRpMlNo = "";
        private string _dataMember = "";
        /// <summary>
        /// "T" when the query right is NoSee. Load then hides the query, clear and OK buttons and
        /// loads no data.
        /// </summary>
        private string btnChk = "F";//權限查詢
        //預設取訂單
        private string cusFile = string.Empty;
        /// <summary>
        /// Row filter copied to both customer range boxes in Load.
        /// </summary>
        private string rowFilter = string.Empty;
        private string _res = "";
        /// <summary>
        /// Column names in the content table that each filter input maps to. When a name is empty,
        /// Load disables the matching input, and btnQuery_Click also skips a name the table lacks.
        /// </summary>
        private string _billDDFld;
        private string _bilNoFld;
        private string _cusNoFld;
        private string _cusNoDftFld;
        private string _deptNoFld;
        private string _salmFld;
        private string _fkIdFld;
        private string _cxIdFld;
        private string _billNoQwId;
        #endregion

        #region public

        /// <summary>
        /// Result handed to the caller; set only by btnOk_Click, to the same dataset object as
        /// _contentData.
        /// </summary>
        public DataSet SelectData {
            get { return _selectData; }
            set { _selectData = value; }
        }

        /// <summary>
        /// Query window ID for the customer boxes. When set, it replaces the per-PGM default, and
        /// "CUST2" or "CUST4" (any case) also relabels the customer caption.
        /// </summary>
        public string CustFilt {
            get { return cusFile; }
            set { cusFile = value; }
        }

        public string CustRowFilter {
            get { return rowFilter; }
            set { rowFilter = value; }
        }

        /// <summary>
        /// Passed to the remote query as BIL_ID.
        /// </summary>
        public string Bil_ID {
            get {
                return _bil_ID;
            }
            set {
                _bil_ID = value;
            }
        }

        public string[] ArrayBilNo {
            get { return _aryBilNo; }
            set { _aryBilNo = value; }
        }

        /// <summary>
        /// 客戶編號
        /// </summary>
        public string CusNo {
            get {
                return _cusNo;
            }
            set {
                _cusNo = value;
            }
        }

        /// <summary>
        /// 上層單號
        /// </summary>
        public string CurrentRpMlNo {
            get { return _currentRpMlNo; }
            set { _currentRpMlNo = value; }
        }

        /// <summary>
        /// Name of the table in the fetched dataset that the grid shows and all filtering works on.
        /// </summary>
        public string DataMember {
            get { return _dataMember; }
            set { _dataMember = value; }
        }

        /// <summary>
        /// When a QTY-related field is listed here but the QTY right is NoSee, Load drops that
        /// field from the grid.
        /// </summary>
        public string[] DisplayFields {
            get {
                return _displayFields;
            }
            set {
                _displayFields = value;
            }
        }
        /// <summary>
        /// 隱藏欄位
        /// </summary>
        public string[] HideFields {
            get {
                return _hideFields;
            }
            set {
                _hideFields = value;
            }
        }

        /// <summary>
        /// Resource ID given to the grid for its captions.
        /// </summary>
        public string ResourceID {
            get { return _res; }
            set { _res = value; }
        }

        /// <summary>
        /// Date column filtered by the txtBillDDB/txtBillDDE range. It is also the first descending
        /// sort key.
        /// </summary>
        public string CntBillDDFld {
            get { return _billDDFld; }
            set { _billDDFld = value; }
        }
        /// <summary>
        /// Bill-number column filtered by the txtBilNoB/txtBilNoE range. It is also the second
        /// descending sort key.
        /// </summary>
        public string CntBilNoFld {
            get { return _bilNoFld; }
            set { _bilNoFld = value; }
        }
        public string CntCusNoFld {
            get { return _cusNoFld; }
            set { _cusNoFld = value; }
        }
        public string CntCusNoDftFld {
            get { return _cusNoDftFld; }
            set { _cusNoDftFld = value; }
        }
        public string CntDeptNoFld {
            get { return _deptNoFld; }
            set { _deptNoFld = value; }
        }
        public string CntSalmFld {
            get { return _salmFld; }
            set { _salmFld = value; }
        }
        /// <summary>
        /// Kind column compared with the index chosen in ddlKndFk.
        /// </summary>
        public string CntFkIdFld {
            get { return _fkIdFld; }
            set { _fkIdFld = value; }
        }
        /// <summary>
        /// Column filtered by ddlCxId. Index 0 matches '1' or null, index 1 matches '2'.
        /// </summary>
        public string CntCxIdFld {
            get { return _cxIdFld; }
            set { _cxIdFld = value; }
        }
        /// <summary>
        /// 查詢內容框虛號QWCNTTFMONSA
        /// </summary>
        public string CntBillNoQwId {
            get { return _billNoQwId; }
            set { _billNoQwId = value; }
        }

        #endregion public

        #region constructor

        /// <summary>
        /// Parameterless form used by the designer; it skips all rights setup.
        /// </summary>
        public CM2BaCnt() {
            InitializeComponent();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pgm"></param>
        public CM2BaCnt(string pgm, AdvanceRights formRights, CPropertyDataHelper propertyHelper)
            : base(pgm, formRights, propertyHelper) {
            // Local rights used only to set btnChk below. It stays a fresh AdvanceRights unless a
            // role branch fetches the program's rights.
            AdvanceRights rights = new AdvanceRights();

            #region TF_ROLE
            //是單號 && 這是由PC開啟的 && 是對應的單號主程式 && 決定是否是TF_ROLE
            if (!string.IsNullOrEmpty(pgm) && this.FromPc == false)
            {
                // Fetches per-program rights only outside design mode and only when the
                // FINDBILL_ROLE property is "T".
                if (!this.DesignMode && CompHelper.Information.DRP_Prop[DRP.FINDBILL_ROLE].ToString() == "T")
                {
                    rights = CommonHelper.GetFormRights(pgm);
                }
            }
            else if (!string.IsNullOrEmpty(pgm) && pgm != "DRPSA" && CompHelper.Information.DRP_Prop[DRP.FINDBILL_ROLE].ToString() == "T")  //DRPBA是TF_MONTP
            {
                // Reached only when pgm is non-empty and FromPc is true. It also skips "DRPSA".
                if (!this.DesignMode && CompHelper.Information.DRP_Prop[DRP.FINDBILL_ROLE].ToString() == "T")
                {
                    rights = CommonHelper.GetFormRights(pgm);
                }
            }
            else   //給預設權限
            {
                // Default rights for an empty pgm, or for FromPc with DRPSA or a role flag other
                // than "T". They replace FormRights from the base, not the local rights, so btnChk
                // still reads the fresh object.
                AdvanceRights pcRights = new AdvanceRights();
                pcRights.Amount = 0;
                pcRights.Cost = 0;
                pcRights.Delete = 0;
                pcRights.Export = true;
                pcRights.Field = true;
                pcRights.Insert = true;
                pcRights.Lock = 0;
                pcRights.Print = 0;
                pcRights.Property = true;
                pcRights.QTY = 0;
                pcRights.Query = 0;
                pcRights.UnitPrice = 0;
                pcRights.Update = 0;
                this.FormRights = pcRights;
            }
            #endregion TF_ROLE

            // NoSee on the query right turns the form into a read-only shell; see btnChk.
            if (rights.Query == RangeRightsType.NoSee) {
                this.btnChk = "T";
            }

            // Runs after the rights logic and before ViewPGM, so Name is already "CM2BaCnt" when
            // it is appended below.
            InitializeComponent();

            // Example: pgm "MONCM" with no ViewPGM gives "MONCMCM2BaCnt". GetData then checks this
            // value's prefix for MONAA or MONBA.
            if (string.IsNullOrEmpty(ViewPGM)) {
                ViewPGM = pgm + this.Name;
            }

            //額外處理
            CompHelper.Information.DRP_Prop[DRP.ENABLE_WIN_DEFINE] = "T";

        }
        #endregion constructor

        #region Event

        /// <summary>
        /// 單號區間查詢
        /// </summary>

        private void CM2BaCnt_Load(object sender, EventArgs e) {

            // MONCM uses the CM bill window with CUST2. Every other program uses the CN window
            // with CUST1.
            if (this.PGM == COM.MONCM) {
                this.txtBilNoB.QueryWinID = "TFMONMLCM";
                this.txtBilNoE.QueryWinID = "TFMONMLCM";
                this.txtCusNoB.QueryWinID = "CUST2";
                this.txtCusNoE.QueryWinID = "CUST2";
            } else {
                this.txtBilNoB.QueryWinID = "TFMONMLCN";
                this.txtBilNoE.QueryWinID = "TFMONMLCN";
                this.txtCusNoB.QueryWinID = "CUST1";
                this.txtCusNoE.QueryWinID = "CUST1";
            }



            // Default range is the whole current month: first day at 00:00:00 to last day at
            // 23:59:59. AddMonths(1) then minus one second gives, for a 30-day month, day 30 at
            // 23:59:59.
            DateTime firstDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            firstDate = firstDate.Date;

            DateTime lastDateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            lastDateTime = lastDateTime.AddMonths(1).AddSeconds(-1);



            txtBillDDB.Value = firstDate;
            txtBillDDE.Value = lastDateTime;

            //500001罐頭畫面
            if (this.btnChk == "T") {
                btnQuery.Visible = false;
                btnClear.Visible = false;
                btnOk.Visible = false;
            }

            // pgm mirrors PGM, with a null PGM turned into an empty string. It keys the window
            // definitions and the grid style.
            string pgm = "";
            if (string.IsNullOrEmpty(this.PGM)) {
                pgm = "";
            } else if (this.PGM == COM.MONAA) {
                pgm = PGM;
            } else {
                pgm = PGM;
            }

            //get define
            this.DefineSetup.CustomGetDefineData(pgm);

            // A failure to apply the saved grid style is swallowed so the form still opens with
            // default columns.
            try {
                this.DefineSetup.SetDataGridStyle(pgm, cDataGrid1, "2");
            } catch {
            }




            // A caller-supplied customer window overrides the per-program default set above.
            if (!string.IsNullOrEmpty(this.CustFilt)) {
                //設定來源
                txtCusNoB.QueryWinID = txtCusNoE.QueryWinID = this.CustFilt;

                //訂單=客戶編號  進銷貨=客戶編號  銷退=客戶編號
                if (this.CustFilt.ToUpper() == "CUST2") {
                    this.lblCusNo.Text = ResourceCenter.ResourceManager["MON.TC_MON2.CUS_NO"];
                } else if (this.CustFilt.ToUpper() == "CUST4") {
                    this.lblCusNo.Text = ResourceCenter.ResourceManager["SYS.CUST.CUS_NO"];
                }
            }

            txtCusNoB.RowFilter = txtCusNoE.RowFilter = CustRowFilter;

            //500001
            if (btnChk != "T") {
                // Data is fetched and the grid configured only when the query is allowed.
                _contentData = GetData(_bil_ID, _aryBilNo, _cusNo);

                DataTable dataTable = _contentData.Tables[_dataMember];

                StringBuilder displayFields = new StringBuilder();
                StringBuilder hideFields = new StringBuilder();

                cDataGrid1.DisplayFields = "";
                cDataGrid1.HideFields = "";
                // Joins the fields with '\n', skipping fields that contain "QTY" when the QTY
                // right is NoSee. Example: {"RP_ML_NO","QTY","AMT"} with NoSee gives
                // "RP_ML_NO\nAMT".
                if (_displayFields != null && _displayFields.Length > 0) {
                    foreach (string fld in _displayFields) {
                        if (fld.Contains("QTY") && this.FormRights.QTY == ReadWriteRightsType.NoSee) {
                            continue;
                        }

                        if (string.IsNullOrEmpty(displayFields.ToString())) {
                            displayFields.Append(fld);
                        } else {
                            displayFields.Append('\n' + fld);
                        }
                    }
                    cDataGrid1.DisplayFields = displayFields.ToString();
                }

                if (_hideFields != null && _hideFields.Length > 0) {
                    foreach (string fld in _hideFields) {
                        if (string.IsNullOrEmpty(hideFields.ToString())) {
                            hideFields.Append(fld);
                        } else {
                            hideFields.Append('\n' + fld);
                        }
                    }
                    cDataGrid1.HideFields = hideFields.ToString();
                }

                // Grid sort spec: "field|D" entries separated by newlines, so date then bill
                // number, both descending.
                cDataGrid1.SortFields = "RP_ML_DD|D" + '\n' + "RP_ML_NO|D";
                cDataGrid1.DataMember = _dataMember;
                cDataGrid1.ResourceID = _res;



                this.cDataGrid1.RefreshDBGrid(_contentData);

                cDataGrid1.AllowNew(false);
                cDataGrid1.AllowDelete(false);

                // Multi-select grids select every row. Otherwise only the first row is selected,
                // when there is one.
                if (cDataGrid1.MultiSelect) {
                    for (int i = 0; i < dataTable.Rows.Count; i++) {
                        cDataGrid1.Select(i);
                    }
                } else if (dataTable.Rows.Count > 0) {
                    cDataGrid1.Select(0);
                }

                // Renames the AMT column only when every row carries the same non-empty CUR_ID.
                // Example: three rows with one currency, Select returns 3, so the header becomes
                // that currency's cached NAME. With a second currency present, the count differs
                // and the header stays.
                if (dataTable.Columns.Contains("CUR_ID") && dataTable.Rows.Count > 0) {
                    string curid = dataTable.Rows[0]["CUR_ID"].ToString();
                    if (curid != string.Empty && dataTable.Rows.Count == dataTable.Select("CUR_ID='" + curid + "'").Length) {
                        CGridTextBoxColumn amt = (CGridTextBoxColumn)this.cDataGrid1.DBGridTableStyle.GridColumnStyles["AMT"];
                        if (amt != null) {
                            DataRow drCur = this.DataAssistant.LocalDataAssistant(CACHE.CURID).Find(curid);
                            if (drCur != null) {
                                amt.HeaderText = drCur["NAME"].ToString();
                            }
                        }
                    }
                }
                #region Enabled  設定
                // Each input is enabled only when its column name is configured, matching the
                // checks btnQuery_Click makes before adding a condition.
                if (!string.IsNullOrEmpty(_billDDFld)) {
                    this.txtBillDDB.Enabled = this.txtBillDDE.Enabled = true;
                } else {
                    this.txtBillDDB.Enabled = this.txtBillDDE.Enabled = false;
                }
                if (!string.IsNullOrEmpty(_bilNoFld)) {
                    this.txtBilNoB.Enabled = this.txtBilNoE.Enabled = true;
                } else {
                    this.txtBilNoB.Enabled = this.txtBilNoE.Enabled = false;
                }
                if (!string.IsNullOrEmpty(_cusNoFld)) {
                    this.txtCusNoB.Enabled = this.txtCusNoE.Enabled = true;
                } else {
                    this.txtCusNoB.Enabled = this.txtCusNoE.Enabled = false;
                }

                if (!string.IsNullOrEmpty(_deptNoFld)) {
                    this.txtDeptNo.Enabled = true;
                } else {
                    this.txtDeptNo.Enabled = false;
                }
                if (!string.IsNullOrEmpty(_salmFld)) {
                    this.txtSalm.Enabled = true;
                } else {
                    this.txtSalm.Enabled = false;
                }
                if (!string.IsNullOrEmpty(_fkIdFld)) {
                    this.ddlKndFk.Enabled = true;
                } else {
                    this.ddlKndFk.Enabled = false;
                }
                if (!string.IsNullOrEmpty(_cxIdFld)) {
                    this.ddlCxId.Enabled = true;
                } else {
                    this.ddlCxId.Enabled = false;
                }
                #endregion Enabled 設定
                // Index 2 of ddlCxId adds no CX condition, and index 0 of ddlKndFk adds no kind
                // condition, so the first query shows all kinds.
                this.ddlCxId.SelectedIndex = 2;
                this.ddlKndFk.SelectedIndex = 0;

                // Counterpart of SaveControlData in SaveConditonValue. It runs after the
                // hard-coded defaults, so values it loads into the controls take precedence.
                this.DataAssistant.ControlDataAssistant.LoadControlData(true, null);

                // With a parent bill number, its header row is fetched. If it has a KND_FK, the
                // kind combo is fixed to that code, e.g. KND_FK "2" selects index 2, and then
                // disabled.
                if (!string.IsNullOrEmpty(this.CurrentRpMlNo)) {
                    Dictionary<string, object> sqlParams = new Dictionary<string, object>();
                    if (this.PGM == COM.MONCM) {
                        sqlParams.Add("FLAG", "GETMONCMML");
                        sqlParams.Add("RP_ML_ID", "2");
                    } else {
                        sqlParams.Add("FLAG", "GETMONCNML");
                        sqlParams.Add("RP_ML_ID", "1");
                    }
                    sqlParams.Add("RP_ML_NO", this.CurrentRpMlNo);
                    sqlParams.Add("PGM", pgm);
                    // Remote service name is PGM plus ".rem". The header rows come back in table
                    // TF_MONML.
                    PriratecDataSet ds = CDataSetDataManager.GetDataSet(this.PGM + ".rem", sqlParams);
                    if (ds != null && ds.Tables["TF_MONML"].Select().Length > 0) {
                        DataRow dr = ds.Tables["TF_MONML"].Select()[0];
                        if (dr != null && dr["KND_FK"].ToString() != "") {
                            this.ddlKndFk.Enabled = false;
                            this.ddlKndFk.SelectedIndex = Convert.ToInt32(dr["KND_FK"]);
                        }
                    }
                }

                // Runs one query with the defaults so the grid opens already filtered.
                this.btnQuery_Click(this.btnQuery, EventArgs.Empty);
            }
        }

        #region 查詢方式多選

        /// <summary>
        /// 部門
        /// </summary>
        private void txtDeptNo_ButtonClick(object sender, EventArgs e) {
            // Opens a multi-select dialog seeded with the current text. Only DialogResult.Yes
            // writes the result back. btnQuery_Click splits this text on ';'.
            CTextBox4Button textBox = sender as CTextBox4Button;

            using (CMultiSelectForm multiSelectForm = new CMultiSelectForm()) {
                multiSelectForm.QueryWinID = "DEPT_ALL";
                multiSelectForm.CreateByTextBox = true;
                multiSelectForm.ReturnValue = textBox.Text;
                if (multiSelectForm.ShowDialog() == DialogResult.Yes) {
                    string value = multiSelectForm.ReturnValue;
                    textBox.Text = value;
                }
            }
        }

        /// <summary>
        /// 業務
        /// </summary>
        private void txtSalm_ButtonClick(object sender, EventArgs e) {
            // Same pattern as txtDeptNo_ButtonClick, for salespeople.
            using (CMultiSelectForm multiSelectForm = new CMultiSelectForm()) {
                multiSelectForm.QueryWinID = "SALM_ALL";
                multiSelectForm.CreateByTextBox = true;
                multiSelectForm.ReturnValue = ((CTextBox4Button)sender).Text;
                if (multiSelectForm.ShowDialog() == DialogResult.Yes) {
                    string value = multiSelectForm.ReturnValue;
                    ((CTextBox4Button)sender).Text = value;
                }
            }
        }
        #endregion 查詢方式多選

        /// <summary>
        /// 查詢
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e) {
            // Always-true seed, so every condition below can start with AND.
            string qw = " 1= 1 ";

            //原表
            _cntTable = _contentData.Tables[_dataMember].Copy();

            if (_isFormLoad == "T") {//第一次Load query
                if (!this.ddlKndFk.Enabled) {
                    if (!string.IsNullOrEmpty(_fkIdFld) && _cntTable.Columns.Contains(_fkIdFld)) {
                    }
                }
            } else {
                // Each condition is added only when its column name is set, the table has that
                // column, and the input is not empty.
                if (!string.IsNullOrEmpty(_billDDFld) && _cntTable.Columns.Contains(_billDDFld)) {
                    if (!string.IsNullOrEmpty(txtBillDDB.Text)) {
                        qw += string.Format(" AND {0} >= '{1}'  ", _billDDFld, txtBillDDB.Text);
                    }
                    if (!string.IsNullOrEmpty(txtBillDDE.Text)) {
                        qw += string.Format(" AND {0} <= '{1}'  ", _billDDFld, txtBillDDE.Text);
                    }
                }

                if (!string.IsNullOrEmpty(_bilNoFld) && _cntTable.Columns.Contains(_bilNoFld)) {
                    if (!string.IsNullOrEmpty(txtBilNoB.Text)) {
                        // Single quotes are doubled to form a valid literal: O'Neil becomes
                        // 'O''Neil'.
                        qw += string.Format(" AND {0} >= '{1}'  ", _bilNoFld, txtBilNoB.Text.Replace("'", "''"));
                    }
                    if (!string.IsNullOrEmpty(txtBilNoE.Text)) {
                        qw += string.Format(" AND {0} <= '{1}'  ", _bilNoFld, txtBilNoE.Text.Replace("'", "''"));
                    }
                }

                if (!string.IsNullOrEmpty(_cusNoFld) && _cntTable.Columns.Contains(_cusNoFld)) {
                    if (!string.IsNullOrEmpty(txtCusNoB.Text)) {
                        qw += string.Format(" AND {0} >= '{1}'  ", _cusNoFld, txtCusNoB.Text.Replace("'", "''"));
                    }
                    if (!string.IsNullOrEmpty(txtCusNoE.Text)) {
                        qw += string.Format(" AND {0} <= '{1}'  ", _cusNoFld, txtCusNoE.Text.Replace("'", "''"));
                    }
                }

                if (!string.IsNullOrEmpty(_deptNoFld) && _cntTable.Columns.Contains(_deptNoFld)) {
                    if (!string.IsNullOrEmpty(txtDeptNo.Text)) {
                        // Semicolon-separated codes become an IN list: "D01;D02" gives IN
                        // ('D01','D02').
                        qw += string.Format(" AND {0} IN ('{1}')  ", _deptNoFld, txtDeptNo.Text.Replace("'", "''").Replace(";", "','"));
                    }
                }

                if (!string.IsNullOrEmpty(_salmFld) && _cntTable.Columns.Contains(_salmFld)) {
                    if (!string.IsNullOrEmpty(txtSalm.Text)) {
                        qw += string.Format(" AND {0} IN ('{1}')  ", _salmFld, txtSalm.Text.Replace("'", "''").Replace(";", "','"));
                    }
                }

                if (!string.IsNullOrEmpty(_fkIdFld) && _cntTable.Columns.Contains(_fkIdFld)) {
                    if (ddlKndFk.SelectedIndex > 0) {
                        // The kind code is the combo index itself: index 3 adds = '3'. Index 0
                        // adds nothing.
                        qw += string.Format(" AND {0} = '" + ddlKndFk.SelectedIndex + "' ", _fkIdFld);
                    }
                }

                if (!string.IsNullOrEmpty(_cxIdFld) && _cntTable.Columns.Contains(_cxIdFld)) {
                    // Index 0 keeps rows with '1' or no value, index 1 keeps '2', and any other
                    // index leaves CX unfiltered.
                    if (ddlCxId.SelectedIndex == 0) {
                        qw += string.Format(" AND ({0} = '1' OR {0} IS NULL) ", _cxIdFld);

                    } else if (ddlCxId.SelectedIndex == 1) {
                        qw += string.Format(" AND {0} = '2'  ", _cxIdFld);
                    }
                }

            
            }

            DataTable dtFilter = _cntTable.Copy();

            // Both columns present gives "D DESC, B DESC". Only the date column gives "D DESC, ",
            // which the trim below turns into "D DESC".
            string sort = "";
            if (dtFilter.Columns.Contains(_billDDFld)) {
                sort += _billDDFld + " DESC" + ", ";
            }
            if (dtFilter.Columns.Contains(_bilNoFld)) {
                sort +=_bilNoFld+ " DESC" + " ";
            }
            if (sort.Trim().EndsWith(",")) {
                sort = sort.Trim().TrimEnd(',');
            }
            
            // Filter and sort in one step; the rows returned belong to dtFilter, and ImportRow
            // copies them.
            DataRow[] drFilter = dtFilter.Select(qw, sort);

            _cntTable.Clear();

            for (int i = 0; i < drFilter.Length; i++) {
                _cntTable.ImportRow(drFilter[i]);
            }

            _cntTable.AcceptChanges();

            // A DataTable can join only one DataSet. The first table is therefore added once, and
            // later queries copy their rows into it. dr and drFilter have the same length because
            // _cntTable holds exactly the filtered rows.
            if (_cntDs.Tables.Count == 0) {
                _cntDs.Tables.Add(_cntTable);
            } else if (_cntTable != null) {
                DataRow[] dr = _cntTable.Select("", sort);

                _cntDs.Tables[0].Clear();
                for (int i = 0; i < drFilter.Length; i++) {
                    _cntDs.Tables[0].ImportRow(dr[i]);
                }

                _cntDs.AcceptChanges();
            }

            //_cntDs 跟替換到_cntTable 這要注意!
            _cntDs.Tables[0].TableName = _dataMember;

            cDataGrid1.DataMember = _dataMember;
            cDataGrid1.ResourceID = _res;

            cDataGrid1.RefreshDBGrid(_cntDs);

            cDataGrid1.AllowNew(false);
            cDataGrid1.AllowDelete(false);

            // Reapplies the row selection as in Load.
            if (cDataGrid1.MultiSelect) {
                for (int i = 0; i < _cntTable.Rows.Count; i++) {
                    cDataGrid1.Select(i);
                }
            } else if (_cntTable.Rows.Count > 0) {
                cDataGrid1.Select(0);
            }

            // Same single-currency AMT header rule as in Load, applied to the filtered rows.
            if (_cntTable.Columns.Contains("CUR_ID") && _cntTable.Rows.Count > 0) {
                string curid = _cntTable.Rows[0]["CUR_ID"].ToString();
                if (curid != string.Empty && _cntTable.Rows.Count == _cntTable.Select("CUR_ID='" + curid + "'").Length) {
                    CGridTextBoxColumn amt = (CGridTextBoxColumn)this.cDataGrid1.DBGridTableStyle.GridColumnStyles["AMT"];
                    if (amt != null) {
                        DataRow drCur = this.DataAssistant.LocalDataAssistant(CACHE.CURID).Find(curid);
                        if (drCur != null) {
                            amt.HeaderText = drCur["NAME"].ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 清除
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e) {
            // Clears every text filter and sets CX to index 0, so the next query keeps only '1' or
            // empty CX rows. The kind combo is left as it is.
            txtBillDDB.Text = txtBillDDE.Text = string.Empty;
            txtBilNoB.Text = txtBilNoE.Text = string.Empty;
            txtCusNoB.Text = txtCusNoE.Text = string.Empty;
            txtDeptNo.Text = string.Empty;
            txtSalm.Text = string.Empty;
            this.ddlCxId.SelectedIndex = 0;//500001
        }

        /// <summary>
        /// Save Default Condition Value
        /// </summary>
        private void btnSaveDftCdn_Click(object sender, EventArgs e) {
            // Shows a one-item context menu at the mouse. Dispose is deferred with BeginInvoke so
            // the menu is not disposed inside its own Closed handler.
            CContextMenuStrip ccxms = new CContextMenuStrip();
            ccxms.Items.Add(ResourceHelper.ResourceManager["COMMON.HINT.SAVECDTVALUE"], null, new EventHandler(SaveConditonValue));
            ccxms.Closed += delegate { this.BeginInvoke(new MethodInvoker(ccxms.Dispose)); };
            ccxms.Show(MousePosition);
        }

        /// <summary>
        /// Save Condition Value 
        /// </summary>
        private void SaveConditonValue(object sender, EventArgs e) {
            // Stores the current control values as defaults, which LoadControlData restores in
            // Load.
            this.DataAssistant.ControlDataAssistant.SaveControlData(true, null);
        }

        /// <summary>
        /// 選取
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e) {

            // With no rows in the grid, the form closes with DialogResult.No.
            if (this.BindingContext[cDataGrid1.DataSource, this.cDataGrid1.DataMember].Count == 0) {
                this.DialogResult = DialogResult.No;
                this.Close();
                return;
            }

            // Puts the filtered rows back into _contentData, in descending RP_ML_DD then RP_ML_NO
            // order, before row indexes are compared with grid selections.
            if (_cntTable != null) {
                DataRow[] drFilter = _cntTable.Select("", "RP_ML_DD DESC" + "," + "RP_ML_NO DESC");

                _contentData.Tables[_dataMember].Clear();

                for (int i = 0; i < drFilter.Length; i++) {
                    _contentData.Tables[_dataMember].ImportRow(drFilter[i]);
                }

                _contentData.AcceptChanges();
            }

            // Empty table with the same schema, to collect the chosen rows.
            DataTable selectTable = _contentData.Tables[_dataMember].Clone();

            DataView dvSource = (DataView)((CurrencyManager)BindingContext[_contentData, _dataMember]).List;

            for (int i = 0; i < dvSource.Count; i++) {
                // A row counts as chosen when it is selected or is the current row, so
                // single-select grids still return the row under the cursor.
                if (this.cDataGrid1.IsSelected(i) || (this.cDataGrid1.CurrentRowIndex == i)) {
                    selectTable.ImportRow(dvSource[i].Row);
                }
            }

            selectTable.AcceptChanges();

            // With chosen rows, the table is replaced by them through Merge. Otherwise every
            // filtered row is returned. Both cases end with OK.
            if (selectTable.Rows.Count > 0) {
                _contentData.Tables[_dataMember].Clear();
                _contentData.Merge(selectTable);
                this._selectData = this._contentData;
                this.DialogResult = DialogResult.OK;
            } else {
                this._selectData = this._contentData;
                this.DialogResult = DialogResult.OK;
            }

        }

        /// <summary>
        /// 取消
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) {
            // Closes the form; the designer gives this button DialogResult.Cancel.
            this.Close();
        }


        private void cDataGrid1_EnableRow(object sender, GridEnableEventArgs e) {
            // Only a column named exactly "QTY" gets past this check, because any other name fails
            // the first comparison.
            if (e.ColumnName != "QTY" || !e.ColumnName.Contains("QTY")) {
                e.EnableCellValue = false;
                return;
            }

            // QTY cells are editable only with write access to quantities.
            if (this.FormRights.QTY != ReadWriteRightsType.Write) {
                e.EnableCellValue = false;
                return;
            }

            e.EnableCellValue = true;
        }

        private void cDataGrid1_AfterRefresh(object sender, EventArgs e) {
            // Runs after each grid refresh. It looks up fixed column names, attaches the
            // code-to-text formatters, and applies widths, amount rights and number formats.
            CGridTextBoxColumn kndFk = (CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["KND_FK"];

            kndFk.FormatText += new FormatTextEventHandler(dcKndFk_FormatText);

            if (PGM == COM.MONCN) {
                kndFk.HeaderText = ResourceHelper.ResourceManager["MON.TF_MONML.KND_FK_1"];
            }

            CGridTextBoxColumn cxId = (CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["CX_ID"];
            cxId.FormatText += new FormatTextEventHandler(dcCxId_FormatText);

            //issue 166463
            CGridTextBoxColumn rpMlNo = (CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["RP_ML_NO"];
            // Bill-number width comes from the shared column-width settings.
            rpMlNo.Width = CompHelper.Information.ColumnWidthInfo.COMMON.BIL_NO;

            CGridTextBoxColumn amtnFkYz = (CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["AMTN_FK_YZ"];
            amtnFkYz.Width = CompHelper.Information.ColumnWidthInfo.COMMON.AMTN;

            // Amount columns get the form's amount right, which governs whether they can be seen.
            CommonHelper.SetupRights(new object[] { cDataGrid1.ColumnStylesInfo["AMTN_FK_YZ"] }, this.FormRights.Amount);

            // Format "N" plus the system decimal digits, e.g. 2 digits gives "N2", shown as
            // 1,234.50.
            amtnFkYz.Format = "N" + CompHelper.Information.DecimalDigitsInfo.System.POI_AMT;

            // MONCN uses alternate headers for the amount columns.
            if (this.PGM == COM.MONCN) {
                amtnFkYz.HeaderText = ResourceHelper.ResourceManager["MON.TF_MONML.AMTN_FK_YZ_1"];
            }

            CGridTextBoxColumn amtnFk = (CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["AMTN_FK"];
            amtnFk.Width = CompHelper.Information.ColumnWidthInfo.COMMON.AMTN;

            CommonHelper.SetupRights(new object[] { cDataGrid1.ColumnStylesInfo["AMTN_FK"] }, this.FormRights.Amount);

            amtnFk.Format = "N" + CompHelper.Information.DecimalDigitsInfo.System.POI_AMT;

            CGridTextBoxColumn amtnFk1 = (CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["AMTN_FK1"];
            amtnFk1.Width = CompHelper.Information.ColumnWidthInfo.COMMON.AMTN;

            CommonHelper.SetupRights(new object[] { cDataGrid1.ColumnStylesInfo["AMTN_FK1"] }, this.FormRights.Amount);

            amtnFk1.Format = "N" + CompHelper.Information.DecimalDigitsInfo.System.POI_AMT;

            if (this.PGM == COM.MONCN) {
                amtnFk1.HeaderText = ResourceHelper.ResourceManager["MON.TF_MONML.AMTN_FK1_1"];
            }

            CGridTextBoxColumn amtnFk1_Unsh = (CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["AMTN_FK1_UNSH"];
            amtnFk1_Unsh.Width = CompHelper.Information.ColumnWidthInfo.COMMON.AMTN;

            CommonHelper.SetupRights(new object[] { cDataGrid1.ColumnStylesInfo["AMTN_FK1_UNSH"] }, this.FormRights.Amount);

            amtnFk1_Unsh.Format = "N" + CompHelper.Information.DecimalDigitsInfo.System.POI_AMT;

            if (this.PGM == COM.MONCN) {
                amtnFk1_Unsh.HeaderText = ResourceHelper.ResourceManager["MON.TF_MONML.AMTN_FK1_UNSH_1"];
            }

            CGridTextBoxColumn sal_Name = (CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["SAL_NAME"];
            sal_Name.Width = CompHelper.Information.ColumnWidthInfo.SALM.NAME;
        }

        /// <summary>
        /// Maps kind codes 1 to 8 to captions. MONCM gets payment wording and other programs
        /// receipt wording, while codes 3 and 4 are shared. Any other value keeps its original
        /// text.
        /// </summary>
        private void dcKndFk_FormatText(object sender, FormatTextArgs e) {
            switch (e.ValueMember.ToString()) {
                case "1":
                    if (PGM == COM.MONCM) {
                        e.DisplayMember = ResourceCenter.ResourceManager["MON.TF_MONML.FK"];
                    } else {
                        e.DisplayMember = ResourceCenter.ResourceManager["MON.TF_MONML.SK"];
                    }
                    break;
                case "2":
                    if (PGM == COM.MONCM) {
                        e.DisplayMember = ResourceCenter.ResourceManager["MON.TF_MONML.YFK"];
                    } else {
                        e.DisplayMember = ResourceCenter.ResourceManager["MON.TF_MONML.YSK"];
                    }
                    break;
                case "3":
                    e.DisplayMember = ResourceCenter.ResourceManager["MON.TF_MONML.BZJ"];
                    break;
                case "4":
                    e.DisplayMember = ResourceCenter.ResourceManager["MON.TF_MONML.DJ"];
                    break;
                case "5":
                    if (PGM == COM.MONCM) {
                        e.DisplayMember = ResourceCenter.ResourceManager["MON.TF_MONML.BZJTOYF"];
                    } else {
                        e.DisplayMember = ResourceCenter.ResourceManager["MON.TF_MONML.BZJTOYS"];
                    }
                    break;
                case "6":
                    if (PGM == COM.MONCM) {
                        e.DisplayMember = ResourceCenter.ResourceManager["MON.TF_MONML.DJTOYF"];
                    } else {
                        e.DisplayMember = ResourceCenter.ResourceManager["MON.TF_MONML.DJTOYS"];
                    }
                    break;
                case "7":
                    if (PGM == COM.MONCM) {
                        e.DisplayMember = ResourceCenter.ResourceManager["MON.TF_MONML.YFTOBZJ"];
                    } else {
                        e.DisplayMember = ResourceCenter.ResourceManager["MON.TF_MONML.YSTOBZJ"];
                    }
                    break;
                case "8":
                    if (PGM == COM.MONCM) {
                        e.DisplayMember = ResourceCenter.ResourceManager["MON.TF_MONML.YFTODJ"];
                    } else {
                        e.DisplayMember = ResourceCenter.ResourceManager["MON.TF_MONML.YSTODJ"];
                    }
                    break;
            }
        }

        /// <summary>
        /// CX code "2" shows the multi caption. "1", empty and anything else show the single
        /// caption, matching the query that treats null as '1'.
        /// </summary>
        private void dcCxId_FormatText(object sender, FormatTextArgs e) {
            switch (e.ValueMember.ToString()) {
                case "1":
                    e.DisplayMember = ResourceCenter.ResourceManager["MON.TF_MONML.CX_ID_ONE"];
                    break;
                case "2":
                    e.DisplayMember = ResourceCenter.ResourceManager["MON.TF_MONML.CX_ID_MUL"];
                    break;
                default:
                    e.DisplayMember = ResourceCenter.ResourceManager["MON.TF_MONML.CX_ID_ONE"];
                    break;
            }
        }

        #endregion Event

        #region function

        /// <summary>
        /// Builds the remote query parameters and returns the dataset, with its decimal digits set
        /// to the system settings.
        /// </summary>
        private PriratecDataSet GetData(string bil_ID, string[] bil_No, string cusNo) {
            // 取單頭資料
            Dictionary<string, object> sqlParams = new Dictionary<string, object>();

            // With the FINDBILL_ROLE property "T", MONCM fetches CM data. Otherwise MONBA fetches
            // CM data. Every other case fetches CN data.
            if (CompHelper.Information.DRP_Prop[DRP.FINDBILL_ROLE].ToString() == "T") {
                if (this.PGM == COM.MONCM) {
                    sqlParams.Add("FLAG", "GETMONCM");
                } else {
                    sqlParams.Add("FLAG", "GETMONCN");
                }
            } else {
                if (this.PGM == COM.MONBA) {
                    sqlParams.Add("FLAG", "GETMONCM");
                } else {
                    sqlParams.Add("FLAG", "GETMONCN");
                }
            }

            sqlParams.Add("BIL_ID", bil_ID);
            // The bill-number array is sent as a single parameter value.
            sqlParams.Add("BIL_NO", bil_No);
            sqlParams.Add("CUS_NO", cusNo);
            sqlParams.Add("PGM", this.PGM);

            // Views launched from MONAA or MONBA add FILTER_CLSID = "T".
            if (!string.IsNullOrEmpty(this.ViewPGM)) {
                if (ViewPGM.StartsWith(COM.MONAA) || ViewPGM.StartsWith(COM.MONBA)) {
                    sqlParams["FILTER_CLSID"] = "T";
                }
            }

            // MONAA reads from the MONCN service and MONBA from the MONCM service; any other
            // program uses its own name plus ".rem".
            string pgm = "";
            if (this.PGM == COM.MONAA) {
                pgm = "MONCN" + ".rem";
            } else if (this.PGM == COM.MONBA) {
                pgm = "MONCM" + ".rem";
            } else {
                pgm = PGM + ".rem";
            }

            PriratecDataSet ds = CDataSetDataManager.GetDataSet(pgm, sqlParams);

            ds.DecimalDigits = CompHelper.Information.DecimalDigitsInfo.System;

            return ds;
        }

        #endregion function

        /// <summary>
        /// 需要Handle IsKeyLocked(Keys.CapsLock) 和 IsKeyLocked(Keys.NumLock)

        /// 在F5 Query判定有 "F5 +  Caps Lock" 時 會永遠是False 無法query
        /// 所以需要寫ProcessCmdKey來特別判斷F5

        /// 各子畫面如有需要覆蓋F5之需求
        /// 可改Handle F5 即可 ProcessCmdKey 不需改寫 ( ctrl＋q 存檔 方式相同)
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            // F5 runs the query and returns true, so the key is consumed. Every other key goes to
            // the base handling.
            if (!this.DesignMode && keyData == Keys.F5) {
                this.btnQuery_Click(this.btnQuery, EventArgs.Empty);
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
        #region Design

        /// <summary>
        /// Converts this form into the designer's container model.
        /// </summary>
        public DesContainerControl GetDesignView() {
            return DesManagement.ConvertFromWindows(this);
        }

        public Control GetContainer() {
            return this;
        }

        /// <summary>
        /// No custom design changes for this form.
        /// </summary>
        public void CustomDesignView(DesContainerControl desContainer, EActionStatus actionStatus) { }

        #endregion Design

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private CPanel cPanel5;
        private CPanel cPanel6;
        private CPanel cPanel1;
        private CPanel cPanel3;
        /// <summary>
        /// Result grid. Its EnableRow and AfterRefresh handlers control cell editing and column
        /// formatting.
        /// </summary>
        private CDataGrid cDataGrid1;
        private CPanel cPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CPanel cPanel4;
        private CButtonXP btnOk;
        private CButtonXP btnCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private CLabel cLabel26;
        private CLabel cLabel7;
        private CLabel cLabel25;
        private CPanel cPanel7;
        private CButtonXP btnSaveDftCdn;
        private CButtonXP btnClear;
        private CButtonXP btnQuery;
        private CLabel lblDate;
        private CDateTimeTextBox txtBillDDB;
        private CDateTimeTextBox txtBillDDE;
        private CLabel lblCusNo;
        private CTextBox4Button txtCusNoB;
        private CLabel cLabel1;
        private CTextBox4Button txtCusNoE;
        private CLabel lblDep;
        private CTextBox4Button txtDeptNo;
        private CLabel cLabel3;
        private CTextBox4Button txtSalm;
        private CLabel cLabel6;
        /// <summary>
        /// Nine items, indexes 0 to 8. Index 0 means all kinds, and the other indexes are the
        /// KND_FK codes.
        /// </summary>
        private CComboBox ddlKndFk;
        private CLabel cLabel9;
        /// <summary>
        /// Three items. Index 0 means single, index 1 means multi, and index 2 applies no CX
        /// filter.
        /// </summary>
        private CComboBox ddlCxId;
        private CTextBox4Button txtBilNoB;
        private CTextBox4Button txtBilNoE;

        /// <summary>
        /// Releases the designer components before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. Note that btnOk carries DialogResult.OK and btnCancel carries
        /// DialogResult.Cancel, in addition to their click handlers.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CM2BaCnt));
            this.cPanel5 = new CPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel7 = new CLabel();
            this.lblDate = new CLabel();
            this.txtBillDDB = new CDateTimeTextBox();
            this.txtBillDDE = new CDateTimeTextBox();
            this.lblCusNo = new CLabel();
            this.txtCusNoB = new CTextBox4Button();
            this.cLabel1 = new CLabel();
            this.txtCusNoE = new CTextBox4Button();
            this.cLabel26 = new CLabel();
            this.cLabel25 = new CLabel();
            this.txtDeptNo = new CTextBox4Button();
            this.lblDep = new CLabel();
            this.cLabel3 = new CLabel();
            this.txtSalm = new CTextBox4Button();
            this.ddlKndFk = new CComboBox();
            this.cLabel6 = new CLabel();
            this.cLabel9 = new CLabel();
            this.ddlCxId = new CComboBox();
            this.cPanel7 = new CPanel();
            this.btnSaveDftCdn = new CButtonXP();
            this.btnClear = new CButtonXP();
            this.btnQuery = new CButtonXP();
            this.txtBilNoB = new CTextBox4Button();
            this.txtBilNoE = new CTextBox4Button();
            this.cPanel6 = new CPanel();
            this.cPanel1 = new CPanel();
            this.cPanel3 = new CPanel();
            this.cDataGrid1 = new CDataGrid();
            this.cPanel2 = new CPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cPanel4 = new CPanel();
            this.btnOk = new CButtonXP();
            this.btnCancel = new CButtonXP();
            this.cPanel5.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.cPanel7.SuspendLayout();
            this.cPanel6.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.cPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.cPanel2.SuspendLayout();
            this.cPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // cPanel5
            // 
            this.cPanel5.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel5.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.cPanel5, "cPanel5");
            this.cPanel5.Name = "cPanel5";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            // The counts stood in the form resources (LayoutSettings), which Mono cannot apply; cPanel7 spans rows 6-7.
            this.tableLayoutPanel2.ColumnCount = 9;
            this.tableLayoutPanel2.RowCount = 8;
            this.tableLayoutPanel2.Controls.Add(this.cLabel7, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblDate, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtBillDDB, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtBillDDE, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblCusNo, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.txtCusNoB, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.cLabel1, 2, 3);
            this.tableLayoutPanel2.Controls.Add(this.txtCusNoE, 3, 3);
            this.tableLayoutPanel2.Controls.Add(this.cLabel26, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.cLabel25, 7, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtDeptNo, 6, 3);
            this.tableLayoutPanel2.Controls.Add(this.lblDep, 5, 3);
            this.tableLayoutPanel2.Controls.Add(this.cLabel3, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.txtSalm, 1, 5);
            this.tableLayoutPanel2.Controls.Add(this.ddlKndFk, 6, 5);
            this.tableLayoutPanel2.Controls.Add(this.cLabel6, 5, 5);
            this.tableLayoutPanel2.Controls.Add(this.cLabel9, 0, 6);
            this.tableLayoutPanel2.Controls.Add(this.ddlCxId, 1, 6);
            this.tableLayoutPanel2.Controls.Add(this.cPanel7, 5, 6);
            this.tableLayoutPanel2.Controls.Add(this.txtBilNoB, 6, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtBilNoE, 8, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // cLabel7
            // 
            resources.ApplyResources(this.cLabel7, "cLabel7");
            this.cLabel7.BorderColor = System.Drawing.Color.Empty;
            this.cLabel7.DataMember = null;
            this.cLabel7.Name = "cLabel7";
            this.cLabel7.UseCompatibleTextRendering = true;
            // 
            // lblDate
            // 
            resources.ApplyResources(this.lblDate, "lblDate");
            this.lblDate.BorderColor = System.Drawing.Color.Empty;
            this.lblDate.Name = "lblDate";
            this.lblDate.UseCompatibleTextRendering = true;
            // 
            // txtBillDDB
            // 
            this.txtBillDDB.Checked = false;
            resources.ApplyResources(this.txtBillDDB, "txtBillDDB");
            this.txtBillDDB.DataMember = "";
            this.txtBillDDB.DateRangeStartID = "";
            this.txtBillDDB.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtBillDDB.Name = "txtBillDDB";
            this.txtBillDDB.ShowCheckBox = true;
            this.txtBillDDB.Value = "2021-12-08";
            // 
            // txtBillDDE
            // 
            this.txtBillDDE.Checked = false;
            resources.ApplyResources(this.txtBillDDE, "txtBillDDE");
            this.txtBillDDE.DataMember = "";
            this.txtBillDDE.DateRangeStartID = "";
            this.txtBillDDE.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtBillDDE.Name = "txtBillDDE";
            this.txtBillDDE.ShowCheckBox = true;
            this.txtBillDDE.Value = "2021-12-08";
            // 
            // lblCusNo
            // 
            resources.ApplyResources(this.lblCusNo, "lblCusNo");
            this.lblCusNo.BorderColor = System.Drawing.Color.Empty;
            this.lblCusNo.DataMember = null;
            this.lblCusNo.Name = "lblCusNo";
            this.lblCusNo.UseCompatibleTextRendering = true;
            // 
            // txtCusNoB
            // 
            this.txtCusNoB.BackColor = System.Drawing.SystemColors.Window;
            this.txtCusNoB.BilNo = null;
            this.txtCusNoB.BlankSearchType = default(EBlankSearchType);
            this.txtCusNoB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCusNoB.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtCusNoB.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCusNoB.ConditionType = default(EConditionType);
            this.txtCusNoB.CustomLocalDataJoin = null;
            this.txtCusNoB.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtCusNoB, "txtCusNoB");
            this.txtCusNoB.Name = "txtCusNoB";
            this.txtCusNoB.QueryWinID = "CUST2";
            this.txtCusNoB.SearchCaseSensitive = false;
            this.txtCusNoB.TabStop = false;
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.DataMember = null;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // txtCusNoE
            // 
            this.txtCusNoE.BackColor = System.Drawing.SystemColors.Window;
            this.txtCusNoE.BilNo = null;
            this.txtCusNoE.BlankSearchType = default(EBlankSearchType);
            this.txtCusNoE.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCusNoE.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtCusNoE.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCusNoE.ConditionType = default(EConditionType);
            this.txtCusNoE.CustomLocalDataJoin = null;
            this.txtCusNoE.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtCusNoE, "txtCusNoE");
            this.txtCusNoE.Name = "txtCusNoE";
            this.txtCusNoE.QueryWinID = "CUST2";
            this.txtCusNoE.SearchCaseSensitive = false;
            this.txtCusNoE.TabStop = false;
            // 
            // cLabel26
            // 
            resources.ApplyResources(this.cLabel26, "cLabel26");
            this.cLabel26.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cLabel26.BorderColor = System.Drawing.Color.Empty;
            this.cLabel26.DataMember = null;
            this.cLabel26.Name = "cLabel26";
            this.cLabel26.UseCompatibleTextRendering = true;
            // 
            // cLabel25
            // 
            resources.ApplyResources(this.cLabel25, "cLabel25");
            this.cLabel25.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cLabel25.BorderColor = System.Drawing.Color.Empty;
            this.cLabel25.DataMember = null;
            this.cLabel25.Name = "cLabel25";
            this.cLabel25.UseCompatibleTextRendering = true;
            // 
            // txtDeptNo
            // 
            resources.ApplyResources(this.txtDeptNo, "txtDeptNo");
            this.txtDeptNo.BackColor = System.Drawing.SystemColors.Window;
            this.txtDeptNo.BilNo = null;
            this.txtDeptNo.BlankSearchType = default(EBlankSearchType);
            this.txtDeptNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDeptNo.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtDeptNo.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.tableLayoutPanel2.SetColumnSpan(this.txtDeptNo, 3);
            this.txtDeptNo.ConditionType = default(EConditionType);
            this.txtDeptNo.CustomLocalDataJoin = null;
            this.txtDeptNo.CustomQueryWinItem = null;
            this.txtDeptNo.Name = "txtDeptNo";
            this.txtDeptNo.QueryWinID = "CUST2";
            this.txtDeptNo.SearchCaseSensitive = false;
            this.txtDeptNo.TabStop = false;
            this.txtDeptNo.ButtonClick += new System.EventHandler(this.txtDeptNo_ButtonClick);
            // 
            // lblDep
            // 
            resources.ApplyResources(this.lblDep, "lblDep");
            this.lblDep.BorderColor = System.Drawing.Color.Empty;
            this.lblDep.Name = "lblDep";
            this.lblDep.UseCompatibleTextRendering = true;
            // 
            // cLabel3
            // 
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // txtSalm
            // 
            resources.ApplyResources(this.txtSalm, "txtSalm");
            this.txtSalm.BackColor = System.Drawing.SystemColors.Window;
            this.txtSalm.BilNo = null;
            this.txtSalm.BlankSearchType = default(EBlankSearchType);
            this.txtSalm.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSalm.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtSalm.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.tableLayoutPanel2.SetColumnSpan(this.txtSalm, 3);
            this.txtSalm.ConditionType = default(EConditionType);
            this.txtSalm.CustomLocalDataJoin = null;
            this.txtSalm.CustomQueryWinItem = null;
            this.txtSalm.Name = "txtSalm";
            this.txtSalm.QueryWinID = "CUST2";
            this.txtSalm.SearchCaseSensitive = false;
            this.txtSalm.TabStop = false;
            this.txtSalm.ButtonClick += new System.EventHandler(this.txtSalm_ButtonClick);
            // 
            // ddlKndFk
            // 
            this.ddlKndFk.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.ddlKndFk, "ddlKndFk");
            this.ddlKndFk.Items.AddRange(new object[] {
            resources.GetString("ddlKndFk.Items"),
            resources.GetString("ddlKndFk.Items1"),
            resources.GetString("ddlKndFk.Items2"),
            resources.GetString("ddlKndFk.Items3"),
            resources.GetString("ddlKndFk.Items4"),
            resources.GetString("ddlKndFk.Items5"),
            resources.GetString("ddlKndFk.Items6"),
            resources.GetString("ddlKndFk.Items7"),
            resources.GetString("ddlKndFk.Items8")});
            this.ddlKndFk.Name = "ddlKndFk";
            // 
            // cLabel6
            // 
            resources.ApplyResources(this.cLabel6, "cLabel6");
            this.cLabel6.BorderColor = System.Drawing.Color.Empty;
            this.cLabel6.Name = "cLabel6";
            this.cLabel6.UseCompatibleTextRendering = true;
            // 
            // cLabel9
            // 
            resources.ApplyResources(this.cLabel9, "cLabel9");
            this.cLabel9.BorderColor = System.Drawing.Color.Empty;
            this.cLabel9.Name = "cLabel9";
            this.cLabel9.UseCompatibleTextRendering = true;
            // 
            // ddlCxId
            // 
            this.ddlCxId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.ddlCxId, "ddlCxId");
            this.ddlCxId.Items.AddRange(new object[] {
            resources.GetString("ddlCxId.Items"),
            resources.GetString("ddlCxId.Items1"),
            resources.GetString("ddlCxId.Items2")});
            this.ddlCxId.Name = "ddlCxId";
            // 
            // cPanel7
            // 
            this.cPanel7.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.tableLayoutPanel2.SetColumnSpan(this.cPanel7, 4);
            this.cPanel7.Controls.Add(this.btnSaveDftCdn);
            this.cPanel7.Controls.Add(this.btnClear);
            this.cPanel7.Controls.Add(this.btnQuery);
            resources.ApplyResources(this.cPanel7, "cPanel7");
            this.cPanel7.Name = "cPanel7";
            this.tableLayoutPanel2.SetRowSpan(this.cPanel7, 2);
            // 
            // btnSaveDftCdn
            // 
            this.btnSaveDftCdn.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnSaveDftCdn, "btnSaveDftCdn");
            this.btnSaveDftCdn.Name = "btnSaveDftCdn";
            this.btnSaveDftCdn.Click += new System.EventHandler(this.btnSaveDftCdn_Click);
            // 
            // btnClear
            // 
            this.btnClear.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnQuery
            // 
            this.btnQuery.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnQuery, "btnQuery");
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // txtBilNoB
            // 
            this.txtBilNoB.BackColor = System.Drawing.SystemColors.Window;
            this.txtBilNoB.BilNo = null;
            this.txtBilNoB.BlankSearchType = default(EBlankSearchType);
            this.txtBilNoB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBilNoB.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtBilNoB.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtBilNoB.ConditionType = default(EConditionType);
            this.txtBilNoB.CustomLocalDataJoin = null;
            this.txtBilNoB.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtBilNoB, "txtBilNoB");
            this.txtBilNoB.Name = "txtBilNoB";
            this.txtBilNoB.QueryWinID = "TFMONML";
            this.txtBilNoB.SearchCaseSensitive = false;
            this.txtBilNoB.TabStop = false;
            // 
            // txtBilNoE
            // 
            this.txtBilNoE.BackColor = System.Drawing.SystemColors.Window;
            this.txtBilNoE.BilNo = null;
            this.txtBilNoE.BlankSearchType = default(EBlankSearchType);
            this.txtBilNoE.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBilNoE.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtBilNoE.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtBilNoE.ConditionType = default(EConditionType);
            this.txtBilNoE.CustomLocalDataJoin = null;
            this.txtBilNoE.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtBilNoE, "txtBilNoE");
            this.txtBilNoE.Name = "txtBilNoE";
            this.txtBilNoE.QueryWinID = "TFMONML";
            this.txtBilNoE.SearchCaseSensitive = false;
            this.txtBilNoE.TabStop = false;
            // 
            // cPanel6
            // 
            this.cPanel6.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel6.Controls.Add(this.cPanel1);
            resources.ApplyResources(this.cPanel6, "cPanel6");
            this.cPanel6.Name = "cPanel6";
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel1.Controls.Add(this.cPanel3);
            this.cPanel1.Controls.Add(this.cPanel2);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel3.Controls.Add(this.cDataGrid1);
            resources.ApplyResources(this.cPanel3, "cPanel3");
            this.cPanel3.Name = "cPanel3";
            // 
            // cDataGrid1
            // 
            this.cDataGrid1.AllowNavigation = false;
            this.cDataGrid1.AllowSorting = false;
            this.cDataGrid1.AutoFillWidth = false;
            this.cDataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.cDataGrid1.CaptionVisible = false;
            this.cDataGrid1.DBGridTableStyle = null;
            this.cDataGrid1.DisableGetColumnStylesInfo = false;
            resources.ApplyResources(this.cDataGrid1, "cDataGrid1");
            this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid1.InCellAutoComplete = false;
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.MultiSelect = false;
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.PaintRowNum = true;
            this.cDataGrid1.RowHeaderWidth = 44;
            this.cDataGrid1.EnableRow += new GridEnableEventHandler(this.cDataGrid1_EnableRow);
            this.cDataGrid1.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel2.Controls.Add(this.tableLayoutPanel1);
            this.cPanel2.Controls.Add(this.cPanel4);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cPanel4
            // 
            this.cPanel4.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel4.Controls.Add(this.btnOk);
            this.cPanel4.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.cPanel4, "cPanel4");
            this.cPanel4.Name = "cPanel4";
            // 
            // btnOk
            // 
            this.btnOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BtnStyle = XPStyle.Blue;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // CM2BaCnt
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cPanel6);
            this.Controls.Add(this.cPanel5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CM2BaCnt";
            this.Load += new System.EventHandler(this.CM2BaCnt_Load);
            this.cPanel5.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.cPanel7.ResumeLayout(false);
            this.cPanel6.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.cPanel2.ResumeLayout(false);
            this.cPanel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
