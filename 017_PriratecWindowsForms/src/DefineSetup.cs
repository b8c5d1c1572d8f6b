/*
 * Loads and applies user-defined field settings for a form, dialog or user control. Prepare
 * inspects the parent control and decides whether field definitions apply. It then loads
 * definition and field data, either from the "Define.rem" service or from the MF_/TF_ tables in
 * the key control's InitDataSet, and hooks the key control's refresh, save, binding and
 * data-return events. TF_DEF rows that carry a formula or an SQL lookup are turned into
 * FormulaInfo and SqlInfo lists, which DoCalculate applies to every row of the head or body table
 * of an edit data set. An image viewer attached to the parent sends a picture together with the
 * current row's primary key values to the service, then marks that row's IMAGE__ column. The
 * handlers all read the table names, key control and caches that Prepare fills, so Prepare has to
 * run before any of them.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;
using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.Windows.Forms.Helpers;
using Priratec.RemotingManagement.Data;
using Priratec.Interface;
using Priratec.Global;
using Priratec.RemotingManagement;
using ConnectionState = Priratec.Global.ConnectionState;
namespace Priratec.Windows.Forms {
    /**/
    /// <summary>
    /// 字段定义设置类。完成检查存在定义、数据初始化、生成字段等。
    /// </summary>
    public sealed partial class DefineSetup : Component {
        /**/
        /// <summary>
        /// 定义字段所属的容器名称。
        /// </summary>
        private const string DEFINE_PANEL_NAME = "DefineTableLayoutPanel";

        /// <summary>
        /// Program identifier sent as "PGM" when field data is read; it comes from a user control's
        /// PGM, or for forms and dialogs from ViewPGM, falling back to PGM followed by the form's
        /// Name.
        /// </summary>
        private string _pgm = string.Empty;
        /// <summary>
        /// Identifier for reading definition data in the non-IDefineField path; when it is empty,
        /// Prepare stops after the field data, so _defineDataSet and the table name and key lists
        /// are not loaded.
        /// </summary>
        private string _definePGM = string.Empty;
        /// <summary>
        /// Head and body table names are either set through the properties or filled by Prepare;
        /// the IDefineField path only fills them while they are still empty.
        /// </summary>
        private string _headTableName = "";
        private string _bodyTableName = "";
        /// <summary>
        /// Key control whose events Prepare hooks; for a user control it may be null, and
        /// InitDataSet is then taken from the user control itself.
        /// </summary>
        private Priratec.Windows.Forms.Interface.IKey _keyCtrl;
        /// <summary>
        /// Set through FieldContainer, or, if still null, from GetFieldContainer of an IDefineField
        /// parent.
        /// </summary>
        private Control _container = null;
        private Control _bottomContainer = null;
        private Control _parent = null;
        /// <summary>
        /// Holds the definition tables (MF_DEF/TF_DEF when built from InitDataSet); TF_DEF rows are
        /// the source of the formula and SQL lists.
        /// </summary>
        private DataSet _defineDataSet;
        /// <summary>
        /// Holds field data (MF_FLD/TF_FLD, or the "GET_FIELDDATA" result from the service).
        /// </summary>
        private DataSet _fieldDataSet;
        /// <summary>
        /// Cache from table name to its comma-separated primary key column names, filled once per
        /// table by GetPKFieldValue so the schema query is not repeated.
        /// </summary>
        private Dictionary<string, string> _oriPkFields = new Dictionary<string, string>();

        /**/
        /// <summary>
        /// 定义数据集。
        /// </summary>
        [Browsable(false)]
        public DataSet DefineDataSet {
            get { return _defineDataSet; }
        }

        /**/
        /// <summary>
        /// 主表名称。
        /// </summary>
        public string HeadTableName {
            get { return this._headTableName; }
            set { this._headTableName = value; }
        }

        /**/
        /// <summary>
        /// 明细表名称。
        /// </summary>
        public string BodyTableName {
            get { return this._bodyTableName; }
            set { this._bodyTableName = value; }
        }

        /**/
        /// <summary>
        /// 定义字段所属的容器。
        /// </summary>
        public CPanel FieldContainer {
            // The stored control may come from GetFieldContainer as any Control, so this getter
            // returns null whenever that control is not a CPanel.
            get { return _container as CPanel; }
            set { _container = value; }
        }

        /**/
        /// <summary>
        /// 定义字段所属的底部容器。
        /// </summary>
        public CPanel BottomFieldContainer {
            // Like FieldContainer, returns null when the stored control is not a CPanel.
            get { return _bottomContainer as CPanel; }
            set { _bottomContainer = value; }
        }

        private List<FieldInfo> propertyCataLogInfo = new List<FieldInfo>();
        private List<FieldInfo> propertyStringInfo = new List<FieldInfo>();
        private List<FieldInfo> _headerFieldInfo = new List<FieldInfo>();
        private List<FieldInfo> _bodyFieldInfo = new List<FieldInfo>();
        /// <summary>
        /// Image viewer created by Prepare only for IDefineField parents whose InitDataSet has
        /// tables or which are not user controls; it stays null otherwise.
        /// </summary>
        private CMImageShow _img;
        /// <summary>
        /// Default data set taken from the key control or user control; its MF_DEF, TF_DEF, MF_FLD
        /// and TF_FLD tables are merged into the definition and field sets.
        /// </summary>
        private DataSet _initDataSet;
        /// <summary>
        /// Key and field lists are split from comma-separated extended properties, so "ID,ITM"
        /// gives two items and an empty string gives a single empty item.
        /// </summary>
        private List<string> _headerTablePK = null;
        private List<string> _bodyTablePK = null;
        private List<string> _headerTableFields = null;
        private List<string> _bodyTableFields = null;
        private List<CDataGrid> _listGrid = new List<CDataGrid>();
        private List<CDataGrid> _listGridOther = new List<CDataGrid>();
        /// <summary>
        /// Row height is two pixels above the theme control height; a ControlHeight of 22 gives 24.
        /// </summary>
        private readonly int ROW_HEIGHT = AppTheme.ControlHeight + 2;
        /// <summary>
        /// Becomes true when the parent is a supported type, and is reset to false when field
        /// design or the global ENABLE_WIN_DEFINE switch turns it off.
        /// </summary>
        private bool _doInitialize = false;
        /// <summary>
        /// Stays null until Prepare finds a TF_DEF row with a formula; the calculation methods
        /// check for null before use, as they do for _sqlInfo.
        /// </summary>
        private List<FormulaInfo> _formulaInfo = null;
        private List<SqlInfo> _sqlInfo = null;
        /// <summary>
        /// Column used for descriptions; Prepare switches it by UI culture and otherwise keeps
        /// REM_GB.
        /// </summary>
        private string _remField = "REM_GB";
        private bool _notShowCustomDefineMenu = false;
        /**/
        /// <summary>
        /// 控制是否能显示字段定义菜单
        /// </summary>
        public bool notShowCustomDefineMenu
        {
            get { return _notShowCustomDefineMenu; }
            set { _notShowCustomDefineMenu = value; }
        }

        private List<TableLayoutPanel> _listTableLayoutPanel = new List<TableLayoutPanel>();
        private List<Control> _listDefineContaner = new List<Control>();
        private int _fldFlag = 3;

        //形成动态字段组的主键值
        private int _groupId = 2;

        #region Constructor

        /**/
        /// <summary>
        /// 构造此类的实例。
        /// </summary>
        public DefineSetup() {
        }

        #endregion

        #region Prepare
        /**/
        /// <summary>
        /// 检查客户定义情况，初始数据集，判断是否要产生相应控件。
        /// </summary>
        private void Prepare(Control parent) {
            // Returning here leaves _doInitialize false and hooks no events, so offline sessions
            // get no defined fields.
            if (ConnectionHelper.CurrentState == ConnectionState.OfflineMode) {
                return;
            }
            if (parent is CUserControl && ((CUserControl)parent).OfflineMode) {
                return;
            }

            // zh-TW selects REM_BIG5 and en-US selects REM_ENG; any other culture leaves the
            // current value, which starts as REM_GB.
            if (Thread.CurrentThread.CurrentUICulture.ToString() == "zh-TW") {
                _remField = "REM_BIG5";
            } else if (Thread.CurrentThread.CurrentUICulture.ToString() == "en-US") {
                _remField = "REM_ENG";
            }
            _parent = parent;
            //首先判断parent是否实现了IDefineField接口
            Priratec.Interface.IDefineField ctrl = parent as Priratec.Interface.IDefineField;
            // Without IDefineField, only CMForm, CMDialogForm and CUserControl are handled; any
            // other parent falls through both blocks and nothing is set up.
            if (ctrl == null) {
                if (parent is CMForm || parent is CMDialogForm || parent is CUserControl) {
                    _doInitialize = true;
                    if (parent is CUserControl) {
                        CUserControl ctrl1 = parent as CUserControl;
                        // A user control with InitializeFieldDesign off returns before any data is
                        // read.
                        if (!ctrl1.InitializeFieldDesign) {
                            _doInitialize = false;
                            return;
                        }
                        _keyCtrl = ctrl1.KeyControl;
                        #region 获取默认定义
                        // The key control's InitDataSet is preferred; the user control's own set
                        // is used only when it has no key control.
                        _initDataSet = _keyCtrl == null ? ctrl1.InitDataSet : _keyCtrl.InitDataSet;
                        _definePGM = ctrl1.DefinePGM;
                        _pgm = ctrl1.PGM;
                        #endregion
                    } else if (parent is CMForm) {
                        // Forms and dialogs also need the global DRP_Prop value ENABLE_WIN_DEFINE
                        // to equal "T"; a null DRP_Prop or any other value disables them.
                        if (CompHelper.Information.DRP_Prop == null || CompHelper.Information.DRP_Prop["ENABLE_WIN_DEFINE"].ToString() != "T") {
                            _doInitialize = false;
                            return;
                        }
                        CMForm ctrl2 = parent as CMForm;
                        if (!ctrl2.InitializeFieldDesign) {
                            _doInitialize = false;
                            return;
                        }
                        // With no ViewPGM, a form whose PGM is "SAL" and Name is "FrmMain" is read
                        // as "SALFrmMain".
                        if (!string.IsNullOrEmpty(ctrl2.ViewPGM))
                            _pgm = ctrl2.ViewPGM;
                        else
                            _pgm = ctrl2.PGM + ctrl2.Name;
                    }
                    else if (parent is CMDialogForm)
                    {
                        if (CompHelper.Information.DRP_Prop == null || CompHelper.Information.DRP_Prop["ENABLE_WIN_DEFINE"].ToString() != "T") {
                            _doInitialize = false;
                            return;
                        }
                        CMDialogForm ctrl3 = parent as CMDialogForm;
                        if (!ctrl3.InitializeFieldDesign) {
                            _doInitialize = false;
                            return;
                        }
                        if (!string.IsNullOrEmpty(ctrl3.ViewPGM))
                            _pgm = ctrl3.ViewPGM;
                        else
                            _pgm = ctrl3.PGM + ctrl3.Name;
                    }
                    //自定义栏位定义数据集
                    #region 读取自定义栏位相关数据
                    Dictionary<string, object> ddd = new Dictionary<string, object>();
                    // Field data is always requested for _pgm; in this block _definePGM is
                    // assigned only for a user control, so forms and dialogs normally stop at the
                    // next check.
                    ddd["GET_FIELDDATA"] = "T";
                    ddd["PGM"] = _pgm;
                    _fieldDataSet = CDataSetDataManager.GetDataSet("Define.rem", ddd);
                    if (string.IsNullOrEmpty(_definePGM)) return;
                    Dictionary<string, object> ddd1 = new Dictionary<string, object>();
                    ddd1["GET_DEFINEDATA"] = "T";
                    ddd1["PGM"] = _definePGM;
                    _defineDataSet = CDataSetDataManager.GetDataSet("Define.rem", ddd1);

                    // These extended properties must come back from the service; a missing key
                    // yields null and ToString throws.
                    _headTableName = _defineDataSet.ExtendedProperties["HEADER_TABLE_NAME"].ToString();
                    _bodyTableName = _defineDataSet.ExtendedProperties["BODY_TABLE_NAME"].ToString();
                    _headerTablePK = new List<string>(_defineDataSet.ExtendedProperties["HEADER_TABLE_PK"].ToString().Split(','));
                    _bodyTablePK = new List<string>(_defineDataSet.ExtendedProperties["BODY_TABLE_PK"].ToString().Split(','));
                    _headerTableFields = new List<string>(_defineDataSet.ExtendedProperties["HEADER_TABLE_FIELDS"].ToString().Split(','));
                    _bodyTableFields = new List<string>(_defineDataSet.ExtendedProperties["BODY_TABLE_FIELDS"].ToString().Split(','));
                    // For a report key, the viewer grid's AfterRefresh is hooked; removing before
                    // adding keeps a single subscription if Prepare runs again.
                    if (_keyCtrl is CReportKEY) {
                        CReportKEY _tmp = _keyCtrl as CReportKEY;
                        CDataGrid _rv = _tmp.ReportViewer;
                        _rv.AfterRefresh -= new EventHandler(_ReportGrid_AfterRefresh);
                        _rv.AfterRefresh += new EventHandler(_ReportGrid_AfterRefresh);
                    }

                    #endregion
                    // Returning keeps the IDefineField block below from running for this parent.
                    return;
                }
            }//实现了IDefineField接口
            if (ctrl != null) {
                _doInitialize = true;
                // Values already set through the properties are kept; the parent only supplies
                // what is missing.
                if (_container == null) _container = ctrl.GetFieldContainer();

                if (string.IsNullOrEmpty(_headTableName)) _headTableName = ctrl.GetHeadTableName();
                if (string.IsNullOrEmpty(_bodyTableName)) _bodyTableName = ctrl.GetBodyTableName();
                if (parent is CUserControl) {
                    CUserControl ctrl1 = parent as CUserControl;
                    _keyCtrl = ctrl1.KeyControl;
                    #region 获取默认定义
                    _definePGM = ctrl1.DefinePGM;
                    _pgm = ctrl1.PGM;
                    if (_keyCtrl == null)
                        _initDataSet = ctrl1.InitDataSet;
                    else
                        _initDataSet = _keyCtrl.InitDataSet;
                    // An InitDataSet without tables returns before any event is hooked and before
                    // the image viewer is created.
                    if (_initDataSet.Tables.Count == 0) return;
                    // Each handler is removed before it is added, so repeated Prepare calls leave
                    // exactly one subscription per event.
                    if (_keyCtrl is CHBKEY) {
                        CHBKEY _tmp = (CHBKEY)_keyCtrl;
                        ((CBaseKEY)_tmp).CmdRefresh -= new System.EventHandler(CHBKEY_CmdRefresh);
                        ((CBaseKEY)_tmp).CmdRefresh += new System.EventHandler(CHBKEY_CmdRefresh);
                        ((CBaseKEY)_tmp).CmdBeforeSave -= new CKeyEventHandler(CHBKEY_CmdBeforeSave);
                        ((CBaseKEY)_tmp).CmdBeforeSave += new CKeyEventHandler(CHBKEY_CmdBeforeSave);
                        ((CBaseKEY)_tmp).CmdAfterSave -= new CKeyEventHandler(_chbKey_CmdAfterSave);
                        ((CBaseKEY)_tmp).CmdAfterSave += new CKeyEventHandler(_chbKey_CmdAfterSave);
                        ((CBaseKEY)_tmp).BeforeDataBind -= new CKeyEventHandler(KEY_BeforeDataBind);
                        ((CBaseKEY)_tmp).BeforeDataBind += new CKeyEventHandler(KEY_BeforeDataBind);
                        _tmp.AfterDataReturn -= new CKeyEventHandler(KEY_AfterDataReturn);
                        _tmp.AfterDataReturn += new CKeyEventHandler(KEY_AfterDataReturn);
                    }
                    #endregion
                } else if (parent is CDetailBaseForm) {
                    // A detail form takes its key from ParentKey, and the direct cast to CDBKEY
                    // throws if that key has another type.
                    CDetailBaseForm ctrl1 = parent as CDetailBaseForm;
                    #region 获取默认定义
                    _keyCtrl = ctrl1.ParentKey;
                    _pgm = _keyCtrl.Pgm;
                    _initDataSet = _keyCtrl.InitDataSet;
                    CDBKEY _tmp = (CDBKEY)_keyCtrl;
                    ((CBaseKEY)_tmp).CmdRefresh -= new System.EventHandler(CDBKEY_CmdRefresh);
                    ((CBaseKEY)_tmp).CmdRefresh += new System.EventHandler(CDBKEY_CmdRefresh);
                    ((CBaseKEY)_tmp).CmdBeforeSave -= new CKeyEventHandler(CDBKEY_CmdBeforeSave);
                    ((CBaseKEY)_tmp).CmdBeforeSave += new CKeyEventHandler(CDBKEY_CmdBeforeSave);
                    ((CBaseKEY)_tmp).AfterDataBind -= new CKeyEventHandler(CDBKEY_AfterDataBind);
                    ((CBaseKEY)_tmp).AfterDataBind += new CKeyEventHandler(CDBKEY_AfterDataBind);
                    ((CBaseKEY)_tmp).BeforeDataBind -= new CKeyEventHandler(KEY_BeforeDataBind);
                    ((CBaseKEY)_tmp).BeforeDataBind += new CKeyEventHandler(KEY_BeforeDataBind);
                    _tmp.AfterDataReturn -= new CKeyEventHandler(KEY_AfterDataReturn);
                    _tmp.AfterDataReturn += new CKeyEventHandler(KEY_AfterDataReturn);
                    #endregion 获取默认定义
                }
                // The definition and field sets are rebuilt from the init tables; Merge copies
                // each table into the new set.
                if (_keyCtrl != null && _initDataSet != null) {
                    #region 自定义栏位定义的集合
                    _defineDataSet = new DataSet();
                    _defineDataSet.Merge(_initDataSet.Tables["MF_DEF"]);
                    _defineDataSet.Merge(_initDataSet.Tables["TF_DEF"]);
                    _fieldDataSet = new DataSet();
                    _fieldDataSet.Merge(_initDataSet.Tables["MF_FLD"]);
                    _fieldDataSet.Merge(_initDataSet.Tables["TF_FLD"]);

                    // Rows whose STOP_ID is "T" are skipped, with null treated as empty. A formula
                    // takes precedence over SQL when a row has both, and FLD_FLAG "1" targets the
                    // head table while any other flag targets the body.
                    foreach (DataRow dr in _defineDataSet.Tables["TF_DEF"].Select("ISNULL(STOP_ID,'')<>'T'")) {
                        if (!string.IsNullOrEmpty(dr["FLD_FORMULA"].ToString())) {
                            if (_formulaInfo == null) _formulaInfo = new List<FormulaInfo>();
                            _formulaInfo.Add(new FormulaInfo(dr["FLD_NAME"].ToString(), dr["FLD_FORMULA"].ToString(), (dr["FLD_FLAG"].ToString() == "1" ? _headTableName : _bodyTableName)));
                        } else if (!string.IsNullOrEmpty(dr["FLD_SQL"].ToString())) {
                            if (_sqlInfo == null) _sqlInfo = new List<SqlInfo>();
                            string _sqlString = dr["FLD_SQL"].ToString();
                            ArrayList _sqlParams = CKeyHelper.GetParameters(_sqlString);
                            foreach (object _sqlParam in _sqlParams) {
                                // Parameters lacking an H. or B. prefix get one from FLD_FLAG.
                                // With flag "2", ":cus_no" becomes ":B.cus_no" and then
                                // ":B.CUS_NO", and every occurrence of the old text in the SQL is
                                // replaced.
                                if (!_sqlParam.ToString().StartsWith(":H.") && !_sqlParam.ToString().StartsWith(":B.")) {
                                    string _sqlParamFlag = dr["FLD_FLAG"].ToString() == "1" ? "H" : "B";
                                    string _sqlParamValue = _sqlParam.ToString().Replace(":", ":" + _sqlParamFlag + ".").ToUpper();
                                    _sqlString = _sqlString.Replace(_sqlParam.ToString(), _sqlParamValue);
                                }
                            }
                            SqlInfo _sqlInfoItem = new SqlInfo(dr["FLD_NAME"].ToString(), _sqlString, (dr["FLD_FLAG"].ToString() == "1" ? _headTableName : _bodyTableName));
                            _sqlInfo.Add(_sqlInfoItem);
                        }
                    }
                    #endregion
                }
                // The viewer is hidden, added to the parent and brought to the front, so it can
                // later be shown over the fields; SaveImage is hooked only once.
                _img = new CMImageShow();
                _img.Parent = _parent;
                _parent.Controls.Add(_img);
                _img.BringToFront();
                _img.Visible = false;
                _img.SaveImage -= new CMImageShow.ImageHandler(_img_SaveImage); //图片预览器的内容改变事件
                _img.SaveImage += new CMImageShow.ImageHandler(_img_SaveImage); //图片预览器的内容改变事件
            }
        }
        #endregion

        #region GetCurrencyManager
        /// <summary>
        /// For a detail form, the binding manager always uses the parent key's DataMember, whatever
        /// table is asked for. Otherwise, with a CHBKEY, the head table uses DataMember and the
        /// body uses the relation path head + "." + head + body, for example "MF_X.MF_XTF_X". Other
        /// names, key types or a non-CurrencyManager result give null.
        /// </summary>
        private CurrencyManager GetCurrencyManager(string tableName) {
            BindingManagerBase bindingManager = null;
            if (_parent is CDetailBaseForm) {
                CDetailBaseForm _tmpDB = _parent as CDetailBaseForm;
                bindingManager = _tmpDB.BindingContext[_tmpDB.ParentKey.EditDataSet, _tmpDB.ParentKey.DataMember];
            } else {
                CHBKEY _tmpKEY = _keyCtrl as CHBKEY;
                if (_tmpKEY != null) {
                    if (tableName == _headTableName) {
                        bindingManager = _parent.BindingContext[_tmpKEY.EditDataSet, _tmpKEY.DataMember];
                    } else if (tableName == _bodyTableName) {
                        bindingManager = _parent.BindingContext[_tmpKEY.EditDataSet, _headTableName + "." + _headTableName + _bodyTableName];
                    }
                }
            }
            return bindingManager as CurrencyManager;
        }
        #endregion
        #region GetPKFieldValue
        /// <summary>
        /// Both outputs stay empty when there is no binding manager or current row; callers treat
        /// empty pkFields as no record.
        /// </summary>
        private void GetPKFieldValue(string tableName, out string pkFields, out string pkValues) {
            pkFields = "";
            pkValues = "";
            CurrencyManager cm = GetCurrencyManager(tableName);
            if (cm != null && cm.Position >= 0 && cm.Current != null) {
                if (!_oriPkFields.ContainsKey(tableName)) {
                    // The query "WHERE 1<>1" returns no rows, only the schema, and the returned
                    // table's PrimaryKey columns give the key names; a table with no key caches
                    // "".
                    string _sql = "SELECT * FROM " + tableName + " WHERE 1<>1";
                    Dictionary<string, object> ddd = new Dictionary<string, object>();
                    ddd.Add("SQLSTRING", _sql);
                    PriratecDataSet ds = CDataSetDataManager.GetDataSet("Query_Service.rem", ddd);
                    string fields = "";
                    foreach (DataColumn c in ds.Tables[0].PrimaryKey) {
                        if (fields.Length > 0) fields += ",";
                        fields += c.ColumnName;
                    }
                    _oriPkFields.Add(tableName, fields);
                }
                pkFields = _oriPkFields[tableName];
                // Values are joined in key order, so key "ID,ITM" on a row with A01 and 2 gives
                // "A01,2".
                DataRowView drv = cm.Current as DataRowView;
                foreach (string p in pkFields.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)) {
                    if (pkValues.Length > 0) {
                        pkValues += ",";
                    }
                    pkValues += drv[p].ToString();
                }
            }
        }
        #endregion
        #region _img_SaveImage
        private void _img_SaveImage(object sender, CMImageShow.ImageEventArgs e) {
            string pkFields = "", pkValues = "";
            // The viewer's Tag must hold "TABLE|FIELD"; a Tag without "|" makes the index 1 lookup
            // throw.
            string tableName = (((Control)sender).Tag.ToString().Split('|'))[0];
            string fieldName = (((Control)sender).Tag.ToString().Split('|'))[1];
            GetPKFieldValue(tableName, out pkFields, out pkValues);
            // Without primary key fields the save is skipped silently, since the row cannot be
            // identified.
            if (!string.IsNullOrEmpty(pkFields)) {
                Dictionary<string, object> ddd = new Dictionary<string, object>();
                ddd.Add("SAVEPIC", "");
                ddd.Add("TABLE_NAME", tableName);
                ddd.Add("FIELD_NAME", fieldName);
                ddd.Add("PK_FIELDS", pkFields);
                ddd.Add("PK_VALUES", pkValues);
                // The service reply is compared as text: "T" means saved, "NODATA" is shown as the
                // not-found resource, and any other reply is shown as the error text.
                string after_save = (string)CObjectDataManager.UpdateObject("Define.rem", e.CImage, ddd);

                if (after_save == "T") {
                    CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.SAVE_SUCESS"] + "!");
                    CurrencyManager cm = GetCurrencyManager(tableName);
                    if (cm != null) {
                        // The IMAGE__ column of the current row is cleared when the image was
                        // removed and set to the check text otherwise; EndCurrentEdit commits that
                        // change to the row.
                        if (e.CImage == null) {
                            ((DataRowView)cm.Current)["IMAGE__" + fieldName] = "";
                            cm.EndCurrentEdit();
                        } else {
                            ((DataRowView)cm.Current)["IMAGE__" + fieldName] = ResourceHelper.ResourceManager["COMMON.BUTTON.CHECK"];
                            cm.EndCurrentEdit();
                        }
                    }
                } else {
                    if (after_save == "NODATA") {
                        after_save = ResourceHelper.ResourceManager["SYS.COMMON.UNFOUND"];
                    }
                    CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.NOSUCESS"] + "!--" + after_save);
                }
            }
        }
        #endregion
        #region DefineSetup_PositionChanged
        private void DefineSetup_PositionChanged(object sender, EventArgs e) {
            // The null check covers parents for which Prepare never created a viewer.
            if (_img != null) _img.Close();
        }
        #endregion

        #region KEY_AfterDataReturn
        /// <summary>
        /// The "_Z" tables for head and body are dropped from the returned edit set. Their parent
        /// relations are removed first, walking backwards because each removal shrinks the
        /// collection, since a DataSet refuses to remove a table that still takes part in a
        /// relation.
        /// </summary>
        private void KEY_AfterDataReturn(object sender, CKeyEventArgs e) {
            if (e.EditDataSet != null) {
                if (!string.IsNullOrEmpty(_headTableName) && e.EditDataSet.Tables.Contains(_headTableName + "_Z")) {
                    for (int i = e.EditDataSet.Tables[_headTableName + "_Z"].ParentRelations.Count - 1; i >= 0; i--) {
                        e.EditDataSet.Relations.Remove(e.EditDataSet.Tables[_headTableName + "_Z"].ParentRelations[i].RelationName);
                    }
                    e.EditDataSet.Tables.Remove(_headTableName + "_Z");
                }
                if (!string.IsNullOrEmpty(_bodyTableName) && e.EditDataSet.Tables.Contains(_bodyTableName + "_Z")) {
                    for (int i = e.EditDataSet.Tables[_bodyTableName + "_Z"].ParentRelations.Count - 1; i >= 0; i--) {
                        e.EditDataSet.Relations.Remove(e.EditDataSet.Tables[_bodyTableName + "_Z"].ParentRelations[i].RelationName);
                    }
                    e.EditDataSet.Tables.Remove(_bodyTableName + "_Z");
                }
            }
        }
        #endregion

        #region KEY_BeforeDataBind
        /// <summary>
        /// ColumnChanged is hooked on the head and body tables with remove-then-add so it fires
        /// once per change; a named table missing from the edit set makes the indexer return null
        /// and the call throw.
        /// </summary>
        private void KEY_BeforeDataBind(object sender, CKeyEventArgs e) {
            if (!string.IsNullOrEmpty(_headTableName)) {
                e.EditDataSet.Tables[_headTableName].ColumnChanged -= new DataColumnChangeEventHandler(KEY_ColumnChanged);
                e.EditDataSet.Tables[_headTableName].ColumnChanged += new DataColumnChangeEventHandler(KEY_ColumnChanged);
            }
            if (!string.IsNullOrEmpty(_bodyTableName)) {
                e.EditDataSet.Tables[_bodyTableName].ColumnChanged -= new DataColumnChangeEventHandler(KEY_ColumnChanged);
                e.EditDataSet.Tables[_bodyTableName].ColumnChanged += new DataColumnChangeEventHandler(KEY_ColumnChanged);
            }
        }
        #endregion

        #region GetFormulaValue
        /// <summary>
        /// 获得公式中指定内容的值
        /// </summary>
        /// <param name="content">指定的公式内容</param>
        /// <returns>指定的公式内容对应的值</returns>
        private object GetFormulaValue(DataRow dataRow, string content) {
            // Returns 0 when the operand refers to another table with no rows. SUM/AVG/MAX/MIN run
            // Compute on the table picked by "H.", for example "SUM(B.QTY)" computes "SUM(QTY)"
            // over the body table with no filter.
            object returnValue = 0;
            string item = content.ToUpper();
            if (item.StartsWith("SUM(") || item.StartsWith("AVG(") || item.StartsWith("MAX(") || item.StartsWith("MIN(")) {
                DataTable dt = dataRow.Table.DataSet.Tables[(content.ToUpper().IndexOf("H.") >= 0 ? _headTableName : _bodyTableName)];
                returnValue = dt.Compute(item.Replace("H.", "").Replace("B.", ""), "");
            } else {
                // Prefixed references read from the given row when it belongs to the target table,
                // otherwise from that table's first row.
                if (item.IndexOf("H.") >= 0 || item.IndexOf("B.") >= 0) {
                    DataTable dt = dataRow.Table.DataSet.Tables[(content.ToUpper().IndexOf("H.") >= 0 ? _headTableName : _bodyTableName)];
                    if (dataRow.Table.TableName == dt.TableName) {
                        returnValue = dataRow[item.Replace("H.", "").Replace("B.", "")];
                    } else {
                        if (dt.Rows.Count > 0) {
                            returnValue = dt.Rows[0][item.Replace("H.", "").Replace("B.", "")];
                        }
                    }
                } else {
                    // The name is upper-cased, and DataColumnCollection lookup ignores case; an
                    // unknown column makes this null and the exception is caught by
                    // CalculateFormula.
                    Type columntype = dataRow.Table.Columns[item].DataType;
                    if (columntype == typeof(short) || columntype == typeof(int) || columntype == typeof(long) || columntype == typeof(decimal) || columntype == typeof(float)) {
                        returnValue = CommonHelper.Convert2Decimal(dataRow[item]);
                    } else {
                        returnValue = dataRow[item];
                    }
                }
            }
            return returnValue;
        }
        #endregion

        #region CalculateFormula
        /// <summary>
        /// Only formulas referring to an H. or B. operand are recalculated here, over every row of
        /// the formula's table; DoCalculate runs all formulas plus the SQL lookups.
        /// </summary>
        private void CalculateFormula(DataSet editDataSet) {
            if (_formulaInfo != null) {
                foreach (FormulaInfo info in _formulaInfo) {
                    if (info.Formula.IndexOf("H.") >= 0 || info.Formula.IndexOf("B.") >= 0) {
                        foreach (DataRow r in editDataSet.Tables[info.TableName].Select()) {
                            CalculateFormula(r, info);
                        }
                    }
                }
            }
        }
        #endregion

        #region DoCalculate
        /// <summary>
        /// Formulas are applied before SQL lookups, so a lookup that uses a formula field sees the
        /// new value; Select() takes a snapshot of the rows before values are written.
        /// </summary>
        public void DoCalculate(DataSet editDataSet) {
            if (_formulaInfo != null) {
                foreach (FormulaInfo info in _formulaInfo) {
                    foreach (DataRow r in editDataSet.Tables[info.TableName].Select()) {
                        CalculateFormula(r, info);
                    }
                }
            }
            if (_sqlInfo != null) {
                foreach (SqlInfo info in _sqlInfo) {
                    foreach (DataRow r in editDataSet.Tables[info.TableName].Select()) {
                        CalculateSql(r, info);
                    }
                }
            }
        }
        #endregion

        #region CalculateFormula
        /// <summary>
        /// Operands are combined strictly left to right, with no operator precedence. Content
        /// ["QTY","UP","10"] with signs ["*","+"] and QTY 2, UP 3 gives (2*3)+10 = 16. The result
        /// goes to this row when it belongs to the formula's table, otherwise to that table's first
        /// row.
        /// </summary>
        private void CalculateFormula(DataRow _dr, FormulaInfo formula) {
            //获得运算列
            string fieldName = formula.FieldName;
            //获得运算表达式
            string[] content = formula.ContentList;
            //获得连接符
            string[] linkSign = formula.LinkSignList;
            try {
                Type fieldtype;
                // A target column missing from the formula's table ends the method with no change
                // and no error.
                if (_dr.Table.TableName == formula.TableName) {
                    if (!_dr.Table.Columns.Contains(fieldName)) {
                        return;
                    }
                    fieldtype = _dr.Table.Columns[fieldName].DataType;
                } else {
                    if (!_dr.Table.DataSet.Tables[formula.TableName].Columns.Contains(fieldName)) {
                        return;
                    }
                    fieldtype = _dr.Table.DataSet.Tables[formula.TableName].Columns[fieldName].DataType;
                }
                if (fieldtype != typeof(string)) {
                    //判断起始值是否是空的
                    object myResult = GetFormulaValue(_dr, content[0]);
                    // When the first operand is null or empty, the target is left unchanged.
                    if (myResult != null && myResult.ToString().Length > 0) {
                        decimal sum = Convert.ToDecimal(myResult);
                        for (int i = 0; i < linkSign.Length; i++) {  //表达式的运算符长度要遍历
                            // The first null operator or right operand ends the loop; fewer
                            // operands than operators raise an index error, which the catch below
                            // records.
                            if (linkSign[i] == null || content[i + 1] == null) {  //表达式的运算符或者表达式的右值有一个为空即跳出循环
                                break;
                            }
                            decimal temp = new decimal(0);  //临时变量存储内容的结果值
                            bool result = false;    //此值用于判断是否能转化为decimal型
                            // An operand is taken as a literal when Convert.ToDecimal accepts it;
                            // a thrown conversion marks it as a column or aggregate reference.
                            try {
                                Convert.ToDecimal(content[i + 1]);
                            } catch {
                                result = true;
                            }
                            if (result) {
                                object tempResult = GetFormulaValue(_dr, content[i + 1]);
                                // A reference with an empty value counts as 0, so "QTY+UP" with UP
                                // empty gives QTY.
                                if (tempResult != null && tempResult.ToString().Length > 0) {
                                    temp = Convert.ToDecimal(tempResult);
                                } else {
                                    temp = new decimal(0);
                                }
                            } else {
                                temp = decimal.Parse(content[i + 1]);
                            }
                            switch (linkSign[i]) {
                                case "+":
                                    sum = sum + temp;
                                    break;
                                case "-":
                                    sum = sum - temp;
                                    break;
                                case "*":
                                    sum = sum * temp;
                                    break;
                                case "/":
                                    // Dividing by 0 yields 0 instead of throwing, so "10/QTY" with
                                    // QTY 0 stores 0.
                                    sum = temp == 0 ? 0 : sum / temp;
                                    break;
                                default:
                                    break;
                            }
                        }
                        if (_dr.Table.TableName == formula.TableName) {
                            _dr[fieldName] = sum;
                        } else {
                            DataTable dt = _dr.Table.DataSet.Tables[formula.TableName];
                            if (dt.Rows.Count > 0) {
                                dt.Rows[0][fieldName] = sum;
                            }
                        }
                    }
                } else {
                    // For string targets the first operand must be a column of this row; later
                    // operands are column values when such a column exists, otherwise literal
                    // text, and only "+" appends.
                    StringBuilder result = new StringBuilder(_dr[content[0]].ToString());
                    for (int i = 0; i < linkSign.Length; i++) {
                        if (linkSign[i] == null || content[i + 1] == null) {
                            break;
                        }
                        string content_value = string.Empty;
                        if (_dr.Table.Columns.Contains(content[i + 1])) {
                            content_value = _dr[content[i + 1]].ToString();
                        } else {
                            content_value = content[i + 1];
                        }
                        switch (linkSign[i]) {
                            case "+":
                                result.Append(content_value);
                                break;
                        }
                    }
                    _dr[fieldName] = result.ToString();
                }
            } catch (Exception ex) {
                // Any failure is stored as a column error on the target row instead of being
                // thrown to the caller.
                if (_dr.Table.TableName == formula.TableName) {
                    _dr.SetColumnError(fieldName, ex.Message);
                } else {
                    DataTable dt = _dr.Table.DataSet.Tables[formula.TableName];
                    if (dt.Rows.Count > 0) {
                        dt.Rows[0].SetColumnError(fieldName, ex.Message);
                    }
                }
            }
        }
        #endregion

        #region CalculateSql
        /// <summary>
        /// The edit set may name its own head and body tables through the HEAD_TAB and BODY_TAB
        /// extended properties, which override the names from Prepare.
        /// </summary>
        private void CalculateSql(DataRow dr, SqlInfo sqlInfo) {
            string _headTable = this._headTableName;
            if (dr.Table.DataSet.ExtendedProperties.ContainsKey("HEAD_TAB")) {
                _headTable = dr.Table.DataSet.ExtendedProperties["HEAD_TAB"].ToString();
            }
            string _bodyTable = this._bodyTableName;
            if (dr.Table.DataSet.ExtendedProperties.ContainsKey("BODY_TAB")) {
                _bodyTable = dr.Table.DataSet.ExtendedProperties["BODY_TAB"].ToString();
            }

            List<DataRow> _drList = new List<DataRow>();
            // A head row with a lookup defined on another table refreshes every body row; in every
            // other case only the given row is queried.
            if (sqlInfo.TableName != dr.Table.TableName && dr.Table.TableName == _headTable) {
                foreach (DataRow _dr in dr.Table.DataSet.Tables[_bodyTable].Select()) {
                    _drList.Add(_dr);
                }
            } else {
                _drList.Add(dr);
            }
            foreach (DataRow _dr in _drList) {
                if (_dr.Table.Columns.Contains(sqlInfo.FieldName)) {
                    // Clearing first means a query with no rows leaves the field null instead of
                    // keeping a stale value.
                    _dr[sqlInfo.FieldName] = DBNull.Value;
                    string _sqlString = sqlInfo.SqlString;
                    for (int i = 0; i < sqlInfo.SqlParams.Count; i++) {
                        string _paramValue = "NULL";
                        string _paramName = sqlInfo.SqlParams[i].ToString();
                        // ":B.CUS_NO" becomes "B.CUS_NO", so the table is the body table and the
                        // column is CUS_NO.
                        string _paramTable = _paramName.Substring(1).Split('.')[0];
                        string _paramColumn = _paramName.Substring(1).Split('.')[1];
                        _paramTable = _paramTable == "H" ? _headTable : _bodyTable;
                        DataRow _drp = null;
                        // A parameter on the lookup's own table is read from the row being filled,
                        // any other from the first row of its table; when neither has a value,
                        // NULL is inserted.
                        if (_paramTable == sqlInfo.TableName) {
                            _drp = _dr;
                        } else if (_dr.Table.DataSet.Tables[_paramTable].Select().Length > 0) {
                            _drp = _dr.Table.DataSet.Tables[_paramTable].Select()[0];
                        }
                        if (_drp != null && _drp.Table.Columns.Contains(_paramColumn) && _drp[_paramColumn] != DBNull.Value) {
                            if (_drp.Table.Columns[_paramColumn].DataType == typeof(string) || _drp.Table.Columns[_paramColumn].DataType == typeof(DateTime)) {
                                // Strings and dates are quoted with inner quotes doubled, so
                                // O'Neil becomes 'O''Neil'; other types are inserted as their
                                // text.
                                _paramValue = "'" + _drp[_paramColumn].ToString().Replace("'", "''") + "'";
                            } else {
                                _paramValue = _drp[_paramColumn].ToString();
                            }
                        }
                        _sqlString = _sqlString.Replace(_paramName, _paramValue);
                    }
                    CQueryDataHelper myQuery = new CQueryDataHelper(_sqlString, true);
                    // The using block disposes the result set once the value is taken; only the
                    // first cell of the first row is used.
                    using (DataSet qds = myQuery.GetData()) {
                        // The field was just cleared, so its text is ""; the assignment is skipped
                        // only when the result's text is also empty.
                        if (qds != null && qds.Tables.Count > 0 && qds.Tables[0].Rows.Count > 0 && !(_dr[sqlInfo.FieldName].ToString().Equals(qds.Tables[0].Rows[0][0].ToString()))) {
                            _dr[sqlInfo.FieldName] = qds.Tables[0].Rows[0][0];
                        }
                    }
                }
            }
        }
        #endregion
    }
}
