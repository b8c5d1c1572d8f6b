/*
 * Lets an administrator choose a document type and edit the two field lists the mobile app uses
 * for it: the system field list in TF_FLD_M on the first tab, and the define list in TF_DEF_M on
 * the second. Picking a type in the query box runs txtPGM_DataLoad, which calls InitData to fetch
 * both tables from the server, add default rows where nothing is stored yet, and bind them to the
 * grids. The arrow buttons, search box and caption cells change those in-memory DataSets, which
 * are shared through the two dataset fields. btnOK, or F8, replaces the server rows with the local
 * ones in one update, and btnDefault deletes the stored system list so InitData can rebuild it.
 */
namespace Priratec.Windows.Forms {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using Priratec.PLM.Design.CommonVar;

    using Priratec.Common.CommonVar;
    using Priratec.Design;
    using Priratec.Global;
    using Priratec.RemotingManagement.Data;

    using System.Xml;

    /// <summary>
    /// MobileFieldEditor 的摘要描述。
    /// </summary>
    public class MobileFieldEditor : CUserControl, IDesDesign {
        #region Declare
        /// <summary>
        /// Holds the TF_FLD_M rows bound to dgSys; every InitData call replaces it, and HasChanges
        /// on it is the only test for unsaved edits before a type switch.
        /// </summary>
        private PriratecDataSet _dsMobileSysField;
        /// <summary>
        /// Holds only TF_DEF_M, bound to dgCus; InitData strips every other table from it before
        /// storing it here.
        /// </summary>
        private PriratecDataSet _dsMobileCusField;
        private System.ComponentModel.IContainer components;
        private CPanel cPanel1;
        private CPanel cPanel2;
        private CPanel cPanel3;
        private CLabel cLabel2;
        private CTextBox txtSearch;
        private CTextBox txtRem;
        private CLabel cLabel12;
        private CPanel cPanel5;
        private CPanel pnlButton;
        private CDataGrid dgCus;
        private Priratec.Windows.Forms.CButtonXP btnBottom;
        private Priratec.Windows.Forms.CButtonXP btnDown;
        private Priratec.Windows.Forms.CButtonXP btnTop;
        private Priratec.Windows.Forms.CButtonXP btnUp;
        /// <summary>
        /// The ERP program last passed to InitData; txtPGM_DataLoad compares against it to skip a
        /// reload, and the save and reset paths reuse it to address the define rows.
        /// </summary>
        private string _curErpPgm = "";
        private CLabel lblPGM;
        private CTextBox4Button txtPGM;
        private CButtonXP btnDefault;
        private CButtonXP btnOK;
        private CTabControl tabMain;
        private System.Windows.Forms.TabPage tabSys;
        private CPanel cPanel6;
        private CDataGrid dgSys;
        private System.Windows.Forms.TabPage tabCus;
        private CPanel cPanel7;
        #endregion

        #region Constructors and Destructor
        public MobileFieldEditor() {
            this.PGM_Module = LicenseModule.None;
            this.PGM = "MOBILE_FIELD";

            this.InitializeComponent();

            // The definition XML is loaded once into static state and then reused by every
            // instance; InitData looks entries up in it by document type.
            if (MobileDefineHelper.DefineInfo == null) {
                MobileDefineHelper.LoadXml(MobileDefineHelper.XmlPath);
            }
        }

        #endregion

        #region Events Handles
        private void MobileFieldEditor_Load(object sender, EventArgs e)
        {
            // The first check, keyed only by REGISTER, gates the whole control; the per-user check
            // below runs only when it passes, so a false from either leaves the control disabled.
            Dictionary<string, object> _newRegister = new Dictionary<string, object>();
            _newRegister["REGISTER"] = "T";
            bool _register = CBooleanDataManager.GetBoolean("SSYSDMT.rem", _newRegister);
            this.Enabled = _register;

            if (this.Enabled)
            {
                Dictionary<string, object> _oldRegister = new Dictionary<string, object>();
                _oldRegister["USERNAME"] = LoginUserHelper.USERID;
                _oldRegister["PGM"] = this.PGM;
                bool _isSupervisor = CBooleanDataManager.GetBoolean("SSYSDMT.rem", _oldRegister);
                this.Enabled = _isSupervisor;
            }

            // The document type can be changed only through the button's query window, which
            // raises DataLoad.
            this.txtPGM.TextBox.ReadOnly = true;
            // An empty ERP program is passed here, so before any type is picked the grids are
            // bound to whatever the server returns for the current txtPGM text.
            this.InitData("");
        }

        /// <summary>
        /// Runs after the query window returns a document type; reads ERP_PGM and REM from the
        /// first result row and reloads both grids unless the selection is unchanged.
        /// </summary>
        private void txtPGM_DataLoad(object sender, EventArgs e) {
            DataSet _ds = ((CTextBox4Button)sender).QueryWinDS;
            string _curERP_PGM = "";
            if (_ds.Tables[0].Rows.Count > 0) {
                _curERP_PGM = _ds.Tables[0].Rows[0]["ERP_PGM"].ToString();
            }
            // With no ERP program, the system grid is emptied and the description cleared, while
            // the define grid keeps its rows.
            if (string.IsNullOrEmpty(_curERP_PGM)) {
                if (_dsMobileSysField != null) {
                    _dsMobileSysField.Tables["TF_FLD_M"].Rows.Clear();
                }
                this.txtRem.Text = "";
                return;
            }
            // The same ERP program and the same text mean the same selection, so the grids are
            // left alone along with any unsaved edits.
            if (_curERP_PGM == _curErpPgm && this.txtPGM.Text == this.txtPGM.OldText) {
                return;
            }
            // Only the system list is checked for unsaved edits; cancelling the prompt puts the
            // previous text back and keeps the current data.
            if (_dsMobileSysField != null) {
                if (_dsMobileSysField.HasChanges()) {
                    if (CMessageBox.Show(ResourceCenter.ResourceManager["PDA.PAK_LIST.ASK_DATACHG"], ResourceCenter.ResourceManager["SYS.AUDIT_DESIGN.TIP"], MessageBoxButtons.OKCancel) != DialogResult.OK) {
                        this.txtPGM.Text = this.txtPGM.OldText;
                        return;
                    }
                }
            }
            this.txtRem.Text = _ds.Tables[0].Rows[0]["REM"].ToString();
            this.InitData(_curERP_PGM);
        }

        /// <summary>
        /// Rebuilds both grids. TF_FLD_M is loaded by the txtPGM text and TF_DEF_M by ErpPgm, so
        /// callers set the text before calling.
        /// </summary>
        private void InitData(string ErpPgm) {
            _curErpPgm = ErpPgm;
            //同步字段列表
            PriratecDataSet _sds = null;
            _sds = CDataSetDataManager.GetDataSet("FieldMng.rem", new Dictionary<string, object>() { { "GET_DATA_MOBILE", "" }, { "PGM", txtPGM.Text } });
            // OLD_TEXT is a display-only caption column added locally; btnOK copies only the
            // columns the server table has, so this column is never sent.
            if (!_sds.Tables["TF_FLD_M"].Columns.Contains("OLD_TEXT")) {
                _sds.Tables["TF_FLD_M"].Columns.Add("OLD_TEXT").MaxLength = 50;
            }
            // With no stored rows, defaults come from the definition XML: each DataMember of the
            // form "table.field" becomes one row, and duplicates and members without a dot are
            // skipped.
            if (_sds.Tables["TF_FLD_M"].Rows.Count == 0) {
                if (MobileDefineHelper.DefineInfo.ContainsKey(this.txtPGM.Text)) {
                    DefineInfo di = MobileDefineHelper.DefineInfo[this.txtPGM.Text];
                    if (di != null) {
                        Dictionary<string, int> fieldDic= new Dictionary<string, int>();
                        List<string> exists=new List<string>();
                        string tmpSTR = "";
                        foreach (SystemField fi in di.Fields) {
                            string tableName = "";
                            string fieldName = "";
                            if (fi.DataMember.IndexOf('.') >= 0) {
                                tableName = fi.DataMember.Split('.')[0];
                                fieldName = fi.DataMember.Split('.')[1];
                            }
                            if (!string.IsNullOrEmpty(tableName) && !string.IsNullOrEmpty(fieldName)) {
                                tmpSTR = tableName + "^" + fieldName;
                                if (!exists.Contains(tmpSTR)) {
                                    exists.Add(tmpSTR);
                                    DataRow _drNew = _sds.Tables["TF_FLD_M"].NewRow();
                                    _drNew["PGM"] = this.txtPGM.Text;

                                    // FLD_INDEX counts from 1 within each table in definition
                                    // order; for members "A.X", "A.Y", "B.Z" the rows get A/1, A/2
                                    // and B/1.
                                    if (fieldDic.ContainsKey(tableName)) {
                                        fieldDic[tableName] += 1;
                                    } else {
                                        fieldDic[tableName] = 1;
                                    }
                                    _drNew["FLD_INDEX"] = fieldDic[tableName];

                                    _drNew["TABLE_NAME"] = tableName;
                                    _drNew["FLD_NAME"] = fieldName;
                                    _drNew["STOP_ID"] = "F";//停用
                                    _drNew["FLD_NOTNULL"] = "F";//非空
                                    _drNew["OLD_TEXT"] = ResourceHelper.ResourceManager[fi.ResourceId];
                                    _sds.Tables["TF_FLD_M"].Rows.Add(_drNew);
                                }
                            }
                        }
                    }
                }
            } else {
                // Stored rows only get their OLD_TEXT caption refreshed from the definition entry
                // whose DataMember equals "TABLE_NAME.FLD_NAME"; rows with no match keep it empty.
                if (MobileDefineHelper.DefineInfo.ContainsKey(this.txtPGM.Text)) {
                    DefineInfo di=MobileDefineHelper.DefineInfo[this.txtPGM.Text];
                    if (di != null) {
                        foreach (DataRow _drTmp in _sds.Tables["TF_FLD_M"].Select()) {
                            SystemField _field=di.Fields.Find(u=>u.DataMember==( _drTmp["TABLE_NAME"].ToString()+"."+_drTmp["FLD_NAME"].ToString()));
                            if (_field != null) {
                                _drTmp["OLD_TEXT"] = ResourceHelper.ResourceManager[_field.ResourceId];
                            }
                        }
                    }
                }
            }

            // Accepting here marks generated default rows as unchanged, so HasChanges reports only
            // the user's later edits.
            _sds.AcceptChanges();
            this._dsMobileSysField = _sds;
            // Sorting by table, then FLD_INDEX, makes the grid order follow the index values that
            // the arrow buttons swap.
            this.dgSys.SortFields = "TABLE_NAME|A\nFLD_INDEX|A";
            this.dgSys.DataMember = "TF_FLD_M";
            this.dgSys.RefreshDBGrid(_dsMobileSysField);
            this.dgSys.AllowNew(false);
            this.dgSys.AllowDelete(false);

            //key值处理
            PriratecDataSet _sdsDef = null;
            _sdsDef =CDataSetDataManager.GetDataSet("Define.rem", new Dictionary<string, object>() { {  "GET_DATA_MOBILE", "" }, { "PGM", ErpPgm } });
            // With no stored define rows, one is built from each TF_DEF row; otherwise only TF_DEF
            // rows that lack a TF_DEF_M row with the same table and field name are added, so
            // stored settings are kept.
            if (_sdsDef.Tables["TF_DEF_M"].Rows.Count == 0) {
                foreach (DataRow _drTmp in _sdsDef.Tables["TF_DEF"].Rows) {
                    DataRow _drNew = _sdsDef.Tables["TF_DEF_M"].NewRow();
                    _drNew["PGM"] = ErpPgm;
                    // Every "_Z" in the table name is removed, so "ORD_Z" becomes "ORD", the same
                    // form the lookup in the branch below uses.
                    _drNew["TABLE_NAME"] = _drTmp["TABLE_NAME"].ToString().Replace("_Z", "");
                    _drNew["FLD_NAME"] = _drTmp["FLD_NAME"];
                    _drNew["FLD_FLAG"] = _drTmp["FLD_FLAG"];
                    _drNew["FLD_INDEX"] = _drTmp["FLD_INDEX"];

                    GetCtrlType(_drTmp["CTRL_XML"].ToString(), _drNew);

                    _drNew["STOP_ID"] = _drTmp["STOP_ID"].ToString() == "T" ? "T" : "F";
                    // Both flags are inverted from the source: FLD_NULL "T" gives FLD_NOTNULL "F"
                    // and any other value gives "T"; FLD_READONLY maps to CHK_ENABLED the same
                    // way.
                    _drNew["FLD_NOTNULL"] = _drTmp["FLD_NULL"].ToString() == "T" ? "F" : "T";
                    _drNew["REM_GB"] = _drTmp["REM_GB"];
                    _drNew["REM_BIG5"] = _drTmp["REM_BIG5"];
                    _drNew["REM_ENG"] = _drTmp["REM_ENG"];
                    _drNew["CHK_ENABLED"] = _drTmp["FLD_READONLY"].ToString() == "T" ? "F" : "T";
                    _sdsDef.Tables["TF_DEF_M"].Rows.Add(_drNew);
                }
            } else {
                foreach (DataRow _drTmp in _sdsDef.Tables["TF_DEF"].Rows) {
                    // The match uses the stripped table name, the form written into new rows, so a
                    // field that is already present is not added twice.
                    if (_sdsDef.Tables["TF_DEF_M"].Select(string.Format("TABLE_NAME='{0}' AND FLD_NAME='{1}'", _drTmp["TABLE_NAME"].ToString().Replace("_Z", ""), _drTmp["FLD_NAME"])).Length == 0) {
                        DataRow _drNew = _sdsDef.Tables["TF_DEF_M"].NewRow();
                        _drNew["PGM"] = ErpPgm;
                        _drNew["TABLE_NAME"] = _drTmp["TABLE_NAME"].ToString().Replace("_Z", "");
                        _drNew["FLD_NAME"] = _drTmp["FLD_NAME"];
                        _drNew["FLD_FLAG"] = _drTmp["FLD_FLAG"];
                        _drNew["FLD_INDEX"] = _drTmp["FLD_INDEX"];

                        GetCtrlType(_drTmp["CTRL_XML"].ToString(), _drNew);

                        _drNew["STOP_ID"] = _drTmp["STOP_ID"].ToString() == "T" ? "T" : "F";
                        _drNew["FLD_NOTNULL"] = _drTmp["FLD_NULL"].ToString() == "T" ? "F" : "T";
                        _drNew["REM_GB"] = _drTmp["REM_GB"];
                        _drNew["REM_BIG5"] = _drTmp["REM_BIG5"];
                        _drNew["REM_ENG"] = _drTmp["REM_ENG"];
                        _drNew["CHK_ENABLED"] = _drTmp["FLD_READONLY"].ToString() == "T" ? "F" : "T";
                        _sdsDef.Tables["TF_DEF_M"].Rows.Add(_drNew);
                    }
                }
            }

            _sdsDef.AcceptChanges();
            // Relations and constraints are cleared first because a DataSet refuses to remove a
            // table that still takes part in them; looping backwards keeps the remaining indexes
            // valid during removal.
            _sdsDef.Relations.Clear();
            for (int r = _sdsDef.Tables.Count - 1; r >= 0; r--) {
                if (_sdsDef.Tables[r].TableName != "TF_DEF_M") {
                    _sdsDef.Tables[r].Constraints.Clear();
                    _sdsDef.Tables.RemoveAt(r);
                }
            }
            this._dsMobileCusField = _sdsDef;
            // Every TF_DEF_M column not listed in DisplayFields is hidden; with columns PGM,
            // FLD_NAME and QW_SQL and only FLD_NAME listed, hideFlds grows to ";PGM;QW_SQL" and
            // becomes "PGM\nQW_SQL".
            string[] arrFields = dgCus.DisplayFields.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
            List<string> lstFld = new List<string>(arrFields);
            string hideFlds = "";
            foreach (DataColumn dc in _dsMobileCusField.Tables["TF_DEF_M"].Columns) {
                if (!lstFld.Contains(dc.ColumnName)) {
                    hideFlds += ";" + dc.ColumnName;
                }
            }
            if (!string.IsNullOrEmpty(hideFlds)) {
                hideFlds = hideFlds.Remove(0, 1).Replace(";", "\n");
            }
            dgCus.HideFields = hideFlds;
            this.dgCus.DataMember = "TF_DEF_M";
            this.dgCus.RefreshDBGrid(_dsMobileCusField);
            this.dgCus.AllowNew(false);
            this.dgCus.AllowDelete(false);
        }

        /// <summary>
        /// Swaps FLD_INDEX with the nearest smaller index in the same table; the first row of a
        /// table stays as it is. For indexes 1,2,3 with the third row current, that row and the row
        /// at 2 trade values.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e) {
            CurrencyManager _cm = GetCurrencyManager();
            if (_cm.Position < 0) {
                return;
            }
            DataRowView drv = (DataRowView)_cm.Current;
            if (drv == null) {
                return;
            }
            DataRow[] rows = drv.DataView.Table.Select("TABLE_NAME='" + drv["TABLE_NAME"] + "' AND FLD_INDEX<" + drv["FLD_INDEX"].ToString(), "FLD_INDEX DESC");
            if (rows.Length > 0) {
                string index = drv["FLD_INDEX"].ToString();
                drv["FLD_INDEX"] = rows[0]["FLD_INDEX"];
                rows[0]["FLD_INDEX"] = index;
            }
            // Ending the edit commits the change to the view, which re-sorts, so the row is found
            // again by DoGridSelect and not by its old position.
            _cm.EndCurrentEdit();
            this.DoGridSelect(drv);
        }

        /// <summary>
        /// Mirrors btnUp_Click: the nearest larger index in the same table comes first in an
        /// ascending select and is swapped in.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e) {
            CurrencyManager _cm = GetCurrencyManager();
            if (_cm.Position < 0) {
                return;
            }
            DataRowView drv = (DataRowView)_cm.Current;
            if (drv == null) {
                return;
            }
            DataRow[] rows = drv.DataView.Table.Select("TABLE_NAME='" + drv["TABLE_NAME"] + "' AND FLD_INDEX>" + drv["FLD_INDEX"].ToString(), "FLD_INDEX");
            if (rows.Length > 0) {
                string index = drv["FLD_INDEX"].ToString();
                drv["FLD_INDEX"] = rows[0]["FLD_INDEX"];
                rows[0]["FLD_INDEX"] = index;
            }
            _cm.EndCurrentEdit();
            this.DoGridSelect(drv);
        }

        /// <summary>
        /// Shifts every smaller index in the table up by one and gives the current row 1. With
        /// indexes 1,2,3,4 and the row at 3, rows 1 and 2 become 2 and 3 and the row becomes 1, so
        /// the sequence stays 1 to 4.
        /// </summary>
        private void btnTop_Click(object sender, EventArgs e) {
            CurrencyManager _cm = GetCurrencyManager();
            if (_cm.Position < 0) {
                return;
            }
            DataRowView drv = (DataRowView)_cm.Current;
            if (drv == null) {
                return;
            }
            DataRow[] rows = drv.DataView.Table.Select("TABLE_NAME='" + drv["TABLE_NAME"] + "' AND FLD_INDEX<" + drv["FLD_INDEX"].ToString(), "FLD_INDEX");
            foreach (DataRow dr in rows) {
                dr["FLD_INDEX"] = Convert.ToInt32(dr["FLD_INDEX"]) + 1;
            }
            drv["FLD_INDEX"] = 1;
            _cm.EndCurrentEdit();
            this.DoGridSelect(drv);
        }

        /// <summary>
        /// Takes the table's maximum index, shifts every larger index down by one, then gives the
        /// row that maximum. With 1,2,3,4 and the row at 2, the maximum is 4, rows 3 and 4 become
        /// 2 and 3 and the row gets 4.
        /// </summary>
        private void btnBottom_Click(object sender, EventArgs e) {
            CurrencyManager _cm = GetCurrencyManager();
            if (_cm.Position < 0) {
                return;
            }
            DataRowView drv = (DataRowView)_cm.Current;
            if (drv == null) {
                return;
            }
            DataRow[] rows = drv.DataView.Table.Select("TABLE_NAME='" + drv["TABLE_NAME"] + "' AND FLD_INDEX>" + drv["FLD_INDEX"].ToString(), "FLD_INDEX");
            int maxIndex = CommonHelper.Convert2Int(drv.DataView.Table.Compute("MAX(FLD_INDEX)", "TABLE_NAME='" + drv["TABLE_NAME"] + "'"));
            foreach (DataRow dr in rows) {
                dr["FLD_INDEX"] = Convert.ToInt32(dr["FLD_INDEX"]) - 1;
            }
            drv["FLD_INDEX"] = maxIndex;
            _cm.EndCurrentEdit();
            this.DoGridSelect(drv);
        }

        /// <summary>
        /// The arrow buttons and DoGridSelect act on the grid of the open tab: index 0 means the
        /// system grid, any other index the define grid.
        /// </summary>
        private CurrencyManager GetCurrencyManager() {
            if (tabMain.SelectedIndex == 0) {
                return (CurrencyManager)this.dgSys.BindingContext[this.dgSys.DataSource, dgSys.DataMember];
            } else {
                return (CurrencyManager)this.dgCus.BindingContext[this.dgCus.DataSource, dgCus.DataMember];
            }
        }

        /// <summary>
        /// Scans the sorted view for the row and selects it at its new position; both grids allow
        /// only a single selection.
        /// </summary>
        private void DoGridSelect(DataRowView drv) {
            CurrencyManager _cm = GetCurrencyManager();
            DataView _dv = (DataView)_cm.List;
            for (int i = 0; i < _dv.Count; i++) {
                if (_dv[i].Equals(drv)) {
                    if (tabMain.SelectedIndex == 0) {
                        dgSys.Select(i);
                    } else {
                        dgCus.Select(i);
                    }
                }
            }
        }
        /// <summary>
        /// Only the hidden and required flags and the three captions are editable; every other
        /// column, including FLD_INDEX, changes only through the arrow buttons.
        /// </summary>
        private void dgSys_EnableRow(object sender, GridEnableEventArgs e) {
            if (e.ColumnName == "STOP_ID"
                || e.ColumnName == "FLD_NOTNULL"
                || e.ColumnName == "REM_GB"
                || e.ColumnName == "REM_BIG5"
                || e.ColumnName == "REM_ENG") {

                e.EnableCellValue = true;
            } else {
                e.EnableCellValue = false;
            }
        }

        private void dgSys_AfterRefresh(object sender, EventArgs e) {
            dgSys.DBGridTableStyle.GridColumnStyles["FLD_INDEX"].Width = 100;
            dgSys.DBGridTableStyle.GridColumnStyles["STOP_ID"].Width = 100;
            dgSys.DBGridTableStyle.GridColumnStyles["FLD_NOTNULL"].Width = 100;
            dgSys.DBGridTableStyle.GridColumnStyles["TABLE_NAME"].Width = 150;
            dgSys.DBGridTableStyle.GridColumnStyles["FLD_NAME"].Width = 150;
            dgSys.DBGridTableStyle.GridColumnStyles["OLD_TEXT"].Width = 150;
            this.dgSys.GetColumnStyles<CGridTextBoxColumn>("OLD_TEXT").HeaderText = ResourceHelper.ResourceManager["SYS.SH_OBJECT.FIELD_NAME"];
            // When this cell's enable state is requested and only the traditional caption is
            // filled, the simplified caption is filled by converting it with locale 2052; the
            // handler below does the reverse, so a caption typed in one script appears in the
            // other.
            this.dgSys.GetColumnStyles<CGridTextBoxColumn>("REM_GB").EnableCell += new GridEnableEventHandler(delegate(object s1, GridEnableEventArgs e1) {
                if (e1.CurrentRowView["REM_BIG5"].ToString() != "" && e1.CurrentRowView["REM_GB"].ToString() == "") {
                    e1.CurrentRowView["REM_GB"] = Microsoft.VisualBasic.Strings.StrConv(e1.CurrentRowView["REM_BIG5"].ToString(), Microsoft.VisualBasic.VbStrConv.SimplifiedChinese, 2052);
                }
            });

            this.dgSys.GetColumnStyles<CGridTextBoxColumn>("REM_BIG5").EnableCell += new GridEnableEventHandler(delegate(object s1, GridEnableEventArgs e1) {
                if (e1.CurrentRowView["REM_GB"].ToString() != "" && e1.CurrentRowView["REM_BIG5"].ToString() == "") {
                    e1.CurrentRowView["REM_BIG5"] = Microsoft.VisualBasic.Strings.StrConv(e1.CurrentRowView["REM_GB"].ToString(), Microsoft.VisualBasic.VbStrConv.TraditionalChinese, 2052);
                }
            });
        }

        /// <summary>
        /// The define grid allows edits to the same columns as the system grid.
        /// </summary>
        private void dgCus_EnableRow(object sender, GridEnableEventArgs e) {
            if (e.ColumnName == "STOP_ID"
                || e.ColumnName == "FLD_NOTNULL"
                || e.ColumnName == "REM_GB"
                || e.ColumnName == "REM_BIG5"
                || e.ColumnName == "REM_ENG") {
                e.EnableCellValue = true;
            } else {
                e.EnableCellValue = false;
            }
        }

        private void dgCus_AfterRefresh(object sender, EventArgs e) {
            dgCus.DBGridTableStyle.GridColumnStyles["FLD_INDEX"].Width = 100;
            dgCus.DBGridTableStyle.GridColumnStyles["STOP_ID"].Width = 100;
            dgCus.DBGridTableStyle.GridColumnStyles["FLD_NOTNULL"].Width = 100;
            dgCus.DBGridTableStyle.GridColumnStyles["TABLE_NAME"].Width = 150;
            dgCus.DBGridTableStyle.GridColumnStyles["FLD_NAME"].Width = 150;
            dgCus.DBGridTableStyle.GridColumnStyles["CTRL_TYPE"].Width = 150;
            dgCus.DBGridTableStyle.GridColumnStyles["REM_GB"].Width = 150;
            dgCus.DBGridTableStyle.GridColumnStyles["REM_BIG5"].Width = 150;
            dgCus.DBGridTableStyle.GridColumnStyles["REM_ENG"].Width = 150;
            CGridTextBoxColumn _dcCtrlType = (CGridTextBoxColumn)dgCus.DBGridTableStyle.GridColumnStyles["CTRL_TYPE"];
            // Shows each stored control code as a localized control name instead of the raw code.
            _dcCtrlType.FormatText += new FormatTextEventHandler(_dcCtrlType_FormatText);
        }

        /// <summary>
        /// Codes with no case, including an empty value, leave the display text unchanged; all
        /// three date codes show the same interval label.
        /// </summary>
        private void _dcCtrlType_FormatText(object sender, FormatTextArgs e) {
            switch (e.ValueMember.ToString()) {
                case "L":
                    e.DisplayMember = ResourceCenter.ResourceManager["COMMON.CONTROL.CHECKBOX"];
                    break;
                case "D1":
                case "D2":
                case "D3":
                    e.DisplayMember = ResourceCenter.ResourceManager["COMMON.CONTROL.INTERVALS"];
                    break;
                case "S":
                    e.DisplayMember = ResourceCenter.ResourceManager["COMMON.CONTROL.SELECT"];
                    break;
                case "T":
                    e.DisplayMember = ResourceCenter.ResourceManager["COMMON.CONTROL.TEXTBOX"];
                    break;
                case "Q":
                    e.DisplayMember = ResourceCenter.ResourceManager["COMMON.CONTROL.QUERY"];
                    break;
                case "TA":
                    e.DisplayMember = ResourceCenter.ResourceManager["COMMON.CONTROL.TEXTAREA"];
                    break;
                case "G":
                    e.DisplayMember = ResourceCenter.ResourceManager["COMMON.CONTROL.LIST"];
                    break;
                case "H":
                    e.DisplayMember = ResourceCenter.ResourceManager["COMMON.CONTROL.HIDDEN"];
                    break;
                default:
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Deletes every system row locally and, when any existed, deletes the stored list for this
        /// type on the server; InitData then finds no rows and rebuilds the defaults from the
        /// definition XML. The define list is not reset here.
        /// </summary>
        private void btnDefault_Click(object sender, EventArgs e) {
            if (CMessageBox.Show("是否恢复初始值","",MessageBoxButtons.YesNo) == DialogResult.Yes){
                PriratecDataSet sds=this.dgSys.DataSource as PriratecDataSet;
                DataRow[] rows=sds.Tables["TF_FLD_M"].Select();
                foreach(DataRow dr in rows){
                    dr.Delete();
                }
                // GetChanges is non-null only when rows were deleted, so an already empty list
                // makes no server call.
                if (sds.GetChanges() != null) {
                    CStringDataManager.UpdateString("FieldMng.rem", "", new Dictionary<string, object>() { { "DELETE_DATA_MOBILE", "" }, { "PGM", this.txtPGM.Text.Trim() } });
                    sds.AcceptChanges();
                }
                this.InitData(_curErpPgm);
            }
        }

        #region IDesDesign 成员
        public Priratec.Design.Controls.DesContainerControl GetDesignView() {
            return Priratec.Design.Windows.DesManagement.ConvertFromWindows(this);
        }
        public Control GetContainer() {
            return this;
        }
        public void CustomDesignView(Priratec.Design.Controls.DesContainerControl desContainer, EActionStatus actionStatus) {

        }
        #endregion

        /// <summary>
        /// Reads the control XML of one TF_DEF row and writes the matching control code and options
        /// into the new TF_DEF_M row; any other type leaves CTRL_TYPE unset.
        /// </summary>
        private void GetCtrlType(string xmlStr, DataRow _drNew) {
            XmlDocument xdCtrl = new XmlDocument();
            xdCtrl.LoadXml(xmlStr);
            XmlNode xn = xdCtrl.FirstChild;
            // The Type attribute of the first node picks the code: TextBox gives T, TextBox4Button
            // Q, ComboBox S, DateTimePicker D1 and CheckBox L.
            string type = xn.Attributes["Type"].Value;
            switch (type) {
                case "TextBox":
                    _drNew["CTRL_TYPE"] = "T";
                    break;
                case "TextBox4Button":
                    _drNew["CTRL_TYPE"] = "Q";
                    // The "//Atrributes" path searches the whole document, and SelectSingleNode
                    // matches the name exactly as spelled; each child's Name and Value pair sets
                    // the query window id, the display field or the SQL.
                    foreach (XmlNode item in (xn.SelectSingleNode("//Atrributes") as XmlNode).ChildNodes) {
                        string name = item.Attributes["Name"].Value;
                        string value = item.Attributes["Value"].Value;
                        if (name == "LocalDataID") {
                            _drNew["QW_ID"] = value;
                        } else if (name == "SelectField") {
                            _drNew["QW_DISPLAYMEMBER"] = value;
                        } else if (name == "SqlContent") {
                            _drNew["QW_SQL"] = value;
                        }
                    }
                    break;
                case "ComboBox":
                    _drNew["CTRL_TYPE"] = "S";
                    string text = "";
                    foreach (XmlNode item in (xn.SelectSingleNode("//Atrributes") as XmlNode).ChildNodes) {
                        string name = item.Attributes["Name"].Value;
                        string value = item.Attributes["Value"].Value;
                        if (name == "Collection") {
                            text = value;
                        }
                    }
                    // Each line of the Collection text becomes one item whose value and text are
                    // the same; "A\r\nB" gives <root><Item Value="A">A</Item><Item
                    // Value="B">B</Item></root>.
                    StringBuilder _retXML = new StringBuilder("<root>");
                    foreach (string valueTemp in text.Replace("\r\n", "\n").Split('\n')) {
                        _retXML.Append(string.Format("<Item Value=\"{0}\">{0}</Item>", System.Security.SecurityElement.Escape(valueTemp)));
                    }
                    _retXML.Append("</root>");
                    _drNew["CTRL_OPT"] = _retXML.ToString();
                    break;
                case "DateTimePicker":
                    _drNew["CTRL_TYPE"] = "D1";
                    break;
                case "CheckBox":
                    _drNew["CTRL_TYPE"] = "L";
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// F8 saves from anywhere in the control, and returning true stops the key from going
        /// further; in the designer the key is passed on.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            if (!this.DesignMode && keyData == Keys.F8) {
                btnOK_Click(btnOK, EventArgs.Empty);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btnOK_Click(object sender, EventArgs e) {
            //必须启用资料栏位后,否则程式异常
            if (this._dsMobileSysField == null || this._dsMobileSysField.Tables["TF_FLD_M"].Rows.Count == 0) {
                // Nothing is saved without system rows, and the same message covers a type that
                // was never loaded.
                CMessageBox.Show(ResourceCenter.ResourceManager["COMMON.HINT.NODATAFLD_ERR"]);
                return;
            }

            DataRow _drNew = null;
            //检查是否修改
            if (_dsMobileSysField.HasChanges() || (_dsMobileCusField != null && _dsMobileCusField.Tables["TF_DEF_M"].Rows.Count > 0)) {
                PriratecDataSet newSDS = null;
                //同步字段列表 TF_FLD_M
                newSDS = CDataSetDataManager.GetDataSet("FieldMng.rem", new Dictionary<string, object>() { { "GET_DATA_MOBILE", "" }, { "PGM", this.txtPGM.Text } });
                foreach (DataRow dr in newSDS.Tables["TF_FLD_M"].Rows) {
                    dr.Delete();
                }
                foreach (DataRow dr in this._dsMobileSysField.Tables["TF_FLD_M"].Rows) {
                    _drNew = newSDS.Tables["TF_FLD_M"].NewRow();
                    // Columns are copied by the server table's schema, so local-only columns such
                    // as OLD_TEXT are left out, and the local table must have every server column.
                    foreach (DataColumn dc in newSDS.Tables["TF_FLD_M"].Columns) {
                        _drNew[dc.ColumnName] = dr[dc.ColumnName];
                    }
                    newSDS.Tables["TF_FLD_M"].Rows.Add(_drNew);
                }

                //同步字段列表 TF_DEF_M
                PriratecDataSet _sdsDef = CDataSetDataManager.GetDataSet("Define.rem", new Dictionary<string, object>() { { "GET_DATA_MOBILE_ONLY", "" }, { "PGM", _curErpPgm } });
                foreach (DataRow _drDef in _sdsDef.Tables["TF_DEF_M"].Rows) {
                    _drDef.Delete();
                }
                foreach (DataRow dr in this._dsMobileCusField.Tables["TF_DEF_M"].Rows) {
                    _drNew = _sdsDef.Tables["TF_DEF_M"].NewRow();
                    foreach (DataColumn dc in _sdsDef.Tables["TF_DEF_M"].Columns) {
                        _drNew[dc.ColumnName] = dr[dc.ColumnName];
                    }
                    _sdsDef.Tables["TF_DEF_M"].Rows.Add(_drNew);
                }

                // A DataTable can belong to only one DataSet, so TF_DEF_M is removed from its own
                // set before it joins newSDS, and both lists go in a single update.
                DataTable dtDef = _sdsDef.Tables["TF_DEF_M"];
                _sdsDef.Tables.Remove("TF_DEF_M");
                newSDS.Tables.Add(dtDef);
                CDataSetDataManager.UpdateDataSet("FieldMng.rem", newSDS, new Dictionary<string, object>() { {  "UPDATE_DATA_MOBILE", "" } });

                // After the update both local sets are marked unchanged, so the next type switch
                // does not prompt about unsaved edits.
                _dsMobileSysField.AcceptChanges();
                _dsMobileCusField.AcceptChanges();
            }
            // The success message appears even when nothing needed saving.
            CMessageBox.Show(ResourceCenter.ResourceManager["COMMON.HINT.MODIFY_SUCCESS"]);
        }

        /// <summary>
        /// Selects every row in both grids whose field name or caption contains the text, ignoring
        /// case; the system grid also matches OLD_TEXT. Each grid moves to its first match, or to
        /// row 0 when nothing matches or the text is empty.
        /// </summary>
        private void txtSearch_TextChanged(object sender, EventArgs e) {
            string intext = this.txtSearch.Text.ToUpper();
            bool SysRow = false;
            bool CusRow = false;
            bool _isUS;
            // Pass 0 covers the system grid and pass 1 the define grid, so both are searched
            // whichever tab is open.
            for (int i = 0; i < 2; i++) {
                DataView _dv = null;
                CDataGrid _dg = null;
                if (i == 0) {
                    _dg = dgSys;
                } else {
                    _dg = dgCus;
                }
                _dv = ((CurrencyManager)this.BindingContext[_dg.DataSource, _dg.DataMember]).List as DataView;
                int _FirstRow = -1;
                for (int j = 0; j < _dv.Count; j++) {
                    _isUS = false;
                    if (string.IsNullOrEmpty(intext)) {
                        _dg.UnSelect(j);
                    } else {
                        if (i == 0) {
                            if (_dv[j]["FLD_NAME"].ToString().ToUpper().IndexOf(intext) >= 0
                                || _dv[j]["OLD_TEXT"].ToString().ToUpper().IndexOf(intext) >= 0
                                || _dv[j]["REM_GB"].ToString().ToUpper().IndexOf(intext) >= 0
                                || _dv[j]["REM_BIG5"].ToString().ToUpper().IndexOf(intext) >= 0
                                || _dv[j]["REM_ENG"].ToString().ToUpper().IndexOf(intext) >= 0) {
                                _isUS = true;
                            }
                        } else {
                            if (_dv[j]["FLD_NAME"].ToString().ToUpper().IndexOf(intext) >= 0
                                || _dv[j]["REM_GB"].ToString().ToUpper().IndexOf(intext) >= 0
                                || _dv[j]["REM_BIG5"].ToString().ToUpper().IndexOf(intext) >= 0
                                || _dv[j]["REM_ENG"].ToString().ToUpper().IndexOf(intext) >= 0) {
                                _isUS = true;
                            }
                        }

                        if (_isUS) {
                            _dg.Select(j);
                            if (_FirstRow < 0) {
                                _FirstRow = j;
                            }
                            if (i == 0) {
                                SysRow = true;
                            } else {
                                CusRow = true;
                            }
                        } else {
                            _dg.UnSelect(j);
                        }
                    }
                }
                if (_FirstRow < 0) {
                    _FirstRow = 0;
                }
                this.BindingContext[_dg.DataSource, _dg.DataMember].Position = _FirstRow;
            }
            //上层选中,下层未选中(或上层不选中,下层选中) 切换到相应页
            if (tabMain.SelectedIndex == 0 && SysRow == false && CusRow != false) {
                tabMain.SelectedIndex = 1;
            } else if (tabMain.SelectedIndex == 1) {
                if (SysRow && !CusRow) {
                    tabMain.SelectedIndex = 0;
                }
            }
            // Focus and caret return to the end of the search box so typing can go on after the
            // selection and tab changes.
            this.txtSearch.Focus();
            this.txtSearch.SelectionStart = this.txtSearch.Text.Length;
        }
        #region Release Resources
        /// <summary>
        /// 清除任何使用中的资源。
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Only the designer's components container is released here.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MobileFieldEditor));
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.txtPGM = new Priratec.Windows.Forms.CTextBox4Button();
            this.lblPGM = new Priratec.Windows.Forms.CLabel();
            this.cLabel2 = new Priratec.Windows.Forms.CLabel();
            this.txtSearch = new Priratec.Windows.Forms.CTextBox();
            this.txtRem = new Priratec.Windows.Forms.CTextBox();
            this.cLabel12 = new Priratec.Windows.Forms.CLabel();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.btnDefault = new Priratec.Windows.Forms.CButtonXP();
            this.btnOK = new Priratec.Windows.Forms.CButtonXP();
            this.cPanel3 = new Priratec.Windows.Forms.CPanel();
            this.cPanel5 = new Priratec.Windows.Forms.CPanel();
            this.tabMain = new Priratec.Windows.Forms.CTabControl();
            this.tabSys = new System.Windows.Forms.TabPage();
            this.cPanel6 = new Priratec.Windows.Forms.CPanel();
            this.dgSys = new Priratec.Windows.Forms.CDataGrid();
            this.tabCus = new System.Windows.Forms.TabPage();
            this.cPanel7 = new Priratec.Windows.Forms.CPanel();
            this.dgCus = new Priratec.Windows.Forms.CDataGrid();
            this.pnlButton = new Priratec.Windows.Forms.CPanel();
            this.btnBottom = new Priratec.Windows.Forms.CButtonXP();
            this.btnDown = new Priratec.Windows.Forms.CButtonXP();
            this.btnTop = new Priratec.Windows.Forms.CButtonXP();
            this.btnUp = new Priratec.Windows.Forms.CButtonXP();
            ((System.ComponentModel.ISupportInitialize)(this._dsShUsr)).BeginInit();
            this.cPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.cPanel3.SuspendLayout();
            this.cPanel5.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tabSys.SuspendLayout();
            this.cPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSys)).BeginInit();
            this.tabCus.SuspendLayout();
            this.cPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgCus)).BeginInit();
            this.pnlButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.txtPGM);
            this.cPanel1.Controls.Add(this.lblPGM);
            this.cPanel1.Controls.Add(this.cLabel2);
            this.cPanel1.Controls.Add(this.txtSearch);
            this.cPanel1.Controls.Add(this.txtRem);
            this.cPanel1.Controls.Add(this.cLabel12);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // txtPGM
            // 
            this.txtPGM.BackColor = System.Drawing.SystemColors.Window;
            this.txtPGM.BilNo = null;
            this.txtPGM.BlankSearchType = ((Priratec.Windows.Forms.EBlankSearchType)(0));
            this.txtPGM.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPGM.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtPGM.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtPGM.ConditionType = ((Priratec.Windows.Forms.EConditionType)(0));
            this.txtPGM.CustomLocalDataJoin = null;
            this.txtPGM.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtPGM, "txtPGM");
            this.txtPGM.Name = "txtPGM";
            this.txtPGM.QueryWinID = "MOBILE_BIL";
            this.txtPGM.SearchCaseSensitive = false;
            this.txtPGM.TabStop = false;
            this.txtPGM.DataLoad += new System.EventHandler(this.txtPGM_DataLoad);
            // 
            // lblPGM
            // 
            this.lblPGM.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.lblPGM, "lblPGM");
            this.lblPGM.Name = "lblPGM";
            this.lblPGM.UseCompatibleTextRendering = true;
            // 
            // cLabel2
            // 
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // txtSearch
            // 
            this.txtSearch.BorderColor = System.Drawing.Color.Empty;
            this.txtSearch.Enter2Tab = true;
            this.txtSearch.FormatNullText = true;
            resources.ApplyResources(this.txtSearch, "txtSearch");
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            // 
            // txtRem
            // 
            this.txtRem.BorderColor = System.Drawing.Color.Empty;
            this.txtRem.Enter2Tab = true;
            this.txtRem.FormatNullText = true;
            resources.ApplyResources(this.txtRem, "txtRem");
            this.txtRem.Name = "txtRem";
            this.txtRem.ReadOnly = true;
            // 
            // cLabel12
            // 
            this.cLabel12.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel12, "cLabel12");
            this.cLabel12.Name = "cLabel12";
            this.cLabel12.UseCompatibleTextRendering = true;
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.Controls.Add(this.btnDefault);
            this.cPanel2.Controls.Add(this.btnOK);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // btnDefault
            // 
            this.btnDefault.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnDefault, "btnDefault");
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // btnOK
            // 
            this.btnOK.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnOK.BtnStyle = Priratec.Windows.Forms.XPStyle.Custom1;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel3.Controls.Add(this.cPanel5);
            this.cPanel3.Controls.Add(this.pnlButton);
            resources.ApplyResources(this.cPanel3, "cPanel3");
            this.cPanel3.Name = "cPanel3";
            // 
            // cPanel5
            // 
            this.cPanel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel5.Controls.Add(this.tabMain);
            resources.ApplyResources(this.cPanel5, "cPanel5");
            this.cPanel5.Name = "cPanel5";
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tabSys);
            this.tabMain.Controls.Add(this.tabCus);
            resources.ApplyResources(this.tabMain, "tabMain");
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.TabStop = false;
            // 
            // tabSys
            // 
            this.tabSys.Controls.Add(this.cPanel6);
            resources.ApplyResources(this.tabSys, "tabSys");
            this.tabSys.Name = "tabSys";
            this.tabSys.UseVisualStyleBackColor = true;
            // 
            // cPanel6
            // 
            this.cPanel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel6.Controls.Add(this.dgSys);
            resources.ApplyResources(this.cPanel6, "cPanel6");
            this.cPanel6.Name = "cPanel6";
            // 
            // dgSys
            // 
            this.dgSys.AllowNavigation = false;
            this.dgSys.AllowSorting = false;
            this.dgSys.AutoFillWidth = false;
            this.dgSys.BackgroundColor = System.Drawing.Color.White;
            this.dgSys.CaptionVisible = false;
            this.dgSys.DataMember = "MF_FLD.MF_FLDTF_FLD";
            this.dgSys.DBGridTableStyle = null;
            this.dgSys.DisableGetColumnStylesInfo = false;
            this.dgSys.DisplayFields = "FLD_FLAG\nGROUP_ID\nFLD_INDEX\nTABLE_NAME\nFLD_NAME\nOLD_TEXT\nFLD_NOTNULL\nFLD_SQL\nSTO" +
                "P_ID\nREM_GB\nREM_BIG5\nREM_ENG";
            resources.ApplyResources(this.dgSys, "dgSys");
            this.dgSys.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgSys.InCellAutoComplete = false;
            this.dgSys.InitWidth = true;
            this.dgSys.MultiSelect = false;
            this.dgSys.Name = "dgSys";
            this.dgSys.ResourceID = "SYS.DESIGN_FLD";
            this.dgSys.RowHeaderWidth = 44;
            this.dgSys.StyleFields = "FLD_NOTNULL=B\nSTOP_ID=B\nFLD_SQL=Q_AAA";
            this.dgSys.EnableRow += new Priratec.Windows.Forms.GridEnableEventHandler(this.dgSys_EnableRow);
            this.dgSys.AfterRefresh += new System.EventHandler(this.dgSys_AfterRefresh);
            // 
            // tabCus
            // 
            this.tabCus.Controls.Add(this.cPanel7);
            resources.ApplyResources(this.tabCus, "tabCus");
            this.tabCus.Name = "tabCus";
            this.tabCus.UseVisualStyleBackColor = true;
            // 
            // cPanel7
            // 
            this.cPanel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel7.Controls.Add(this.dgCus);
            resources.ApplyResources(this.cPanel7, "cPanel7");
            this.cPanel7.Name = "cPanel7";
            // 
            // dgCus
            // 
            this.dgCus.AllowNavigation = false;
            this.dgCus.AllowSorting = false;
            this.dgCus.AutoFillWidth = false;
            this.dgCus.BackgroundColor = System.Drawing.Color.White;
            this.dgCus.CaptionVisible = false;
            this.dgCus.DBGridTableStyle = null;
            this.dgCus.DisableGetColumnStylesInfo = false;
            this.dgCus.DisplayFields = "FLD_INDEX\nTABLE_NAME\nFLD_NAME\nCTRL_TYPE\nFLD_NOTNULL\nSTOP_ID\nREM_GB\nREM_BIG5\nR" +
                "EM_ENG";
            resources.ApplyResources(this.dgCus, "dgCus");
            this.dgCus.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgCus.InCellAutoComplete = false;
            this.dgCus.InitWidth = true;
            this.dgCus.MultiSelect = false;
            this.dgCus.Name = "dgCus";
            this.dgCus.ResourceID = "SYS.FORM_DEF_M";
            this.dgCus.RowHeaderWidth = 44;
            this.dgCus.SortFields = "TABLE_NAME|A\nFLD_INDEX|A";
            this.dgCus.StyleFields = "STOP_ID=B\nFLD_NOTNULL=B";
            this.dgCus.EnableRow += new Priratec.Windows.Forms.GridEnableEventHandler(this.dgCus_EnableRow);
            this.dgCus.AfterRefresh += new System.EventHandler(this.dgCus_AfterRefresh);
            // 
            // pnlButton
            // 
            this.pnlButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlButton.Controls.Add(this.btnBottom);
            this.pnlButton.Controls.Add(this.btnDown);
            this.pnlButton.Controls.Add(this.btnTop);
            this.pnlButton.Controls.Add(this.btnUp);
            resources.ApplyResources(this.pnlButton, "pnlButton");
            this.pnlButton.Name = "pnlButton";
            // 
            // btnBottom
            // 
            this.btnBottom.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnBottom, "btnBottom");
            this.btnBottom.Name = "btnBottom";
            this.btnBottom.UseVisualStyleBackColor = true;
            this.btnBottom.Click += new System.EventHandler(this.btnBottom_Click);
            // 
            // btnDown
            // 
            this.btnDown.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.Name = "btnDown";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnTop
            // 
            this.btnTop.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnTop, "btnTop");
            this.btnTop.Name = "btnTop";
            this.btnTop.UseVisualStyleBackColor = true;
            this.btnTop.Click += new System.EventHandler(this.btnTop_Click);
            // 
            // btnUp
            // 
            this.btnUp.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnUp, "btnUp");
            this.btnUp.Name = "btnUp";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // MobileFieldEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.cPanel3);
            this.Controls.Add(this.cPanel2);
            this.Controls.Add(this.cPanel1);
            this.Name = "MobileFieldEditor";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.MobileFieldEditor_Load);
            ((System.ComponentModel.ISupportInitialize)(this._dsShUsr)).EndInit();
            this.cPanel1.ResumeLayout(false);
            this.cPanel1.PerformLayout();
            this.cPanel2.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            this.cPanel5.ResumeLayout(false);
            this.tabMain.ResumeLayout(false);
            this.tabSys.ResumeLayout(false);
            this.cPanel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgSys)).EndInit();
            this.tabCus.ResumeLayout(false);
            this.cPanel7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgCus)).EndInit();
            this.pnlButton.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
