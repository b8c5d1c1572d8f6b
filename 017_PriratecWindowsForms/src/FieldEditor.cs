/*
 * Edits one field-definition record: a single MF_FLD header row (program, namespace, column count,
 * remark, control SQL) and its TF_FLD detail rows, one per field, each with flag, group, order,
 * labels and switches. chbkey1 loads and saves the record through FieldMng.rem. Its events run the
 * setup in turn: Load picks the mode and the query filter, KeyInit sets rights and finds an
 * existing record, CmdRefresh sets column defaults, and the DataBind events trim rows and then
 * call GetFields. GetFields merges the known field lists into TF_FLD, adding missing rows and
 * deleting rows for unknown fields. The grid stays sorted by FLD_FLAG, GROUP_ID and FLD_INDEX, and
 * the move buttons rewrite FLD_INDEX within a group. Before saving, the code checks that the
 * namespace is set, that the program is set, that the body is not empty, and that no duplicate
 * record exists on the server.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using static Priratec.Common.CommonVar.Rights;
using Priratec.Design;
using Priratec.Design.Controls;
using Priratec.Design.Windows;
using Priratec.Global;
using Priratec.PLM.Design.CommonVar;


namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 此文件是制单设计模块子生成器用于显示bil定义使用的组件
    /// </summary>
    public class FieldEditor : CUserControl,IDesDesign
    {
        /// <summary>
        /// Set in chbkey1_Load to true whenever the parent is not a CMForm. In that mode the field
        /// lists are built from DefineHelper.DefineInfo for the program chosen in txtPGM. Otherwise
        /// the caller supplies them along with BilPgm.
        /// </summary>
        private bool forWebForm = false;
        /// <summary>
        /// Set in KeyInit when the header list holds a field flagged "@". When true, the grid hides
        /// its ordering columns and BeforeDataBind drops every detail row whose flag is not in the
        /// header list.
        /// </summary>
        private bool forProperty = false;

        /// <summary>
        /// Program code used as the default PGM of new headers, in the non-web query filter and in
        /// the KeyInit lookup. "MONAB" and "MONBB" get special field naming in GetFields.
        /// </summary>
        private string _bilPgm = "";
        /// <summary>
        /// Header-side fields: the head table plus fields with no table prefix. In web mode
        /// GetFields rebuilds this list; otherwise the caller supplies it.
        /// </summary>
        private List<FieldInfo> _headerFieldInfo;
        /// <summary>
        /// Fields of every table other than the head table, matched by table and name when
        /// GetFields removes stale rows.
        /// </summary>
        private List<FieldInfo> _bodyFieldInfo;
        /// <summary>
        /// Optional. Only its TF_DEF rows are read, and they are added to the choices shown by the
        /// FLD_SQL editor.
        /// </summary>
        private DataSet _defineDS;

        private System.ComponentModel.IContainer components = null;
        private CPanel cPanel1;
        private CPanel cPanel2;
        private CPanel cPanel3;
        private CLabel cLabel2;
        private CTextBox txtSearch;
        private CLabel cLabel1;
        private CTextBox cTextBox3;
        private CLabel cLabel12;
        private CTextBox4Button txtNameSpace;
        private CPanel cPanel5;
        private CPanel pnlButton;
        private CDataGrid cDataGrid1;
        private CButtonXP btnBottom;
        private CButtonXP btnDown;
        private CButtonXP btnTop;
        private CButtonXP btnUp;
        /// <summary>
        /// Record key and toolbar control. It owns EditDataSet with the MF_FLD and TF_FLD tables,
        /// and it raises the Cmd and DataBind events handled below.
        /// </summary>
        private CHBKEY chbkey1;
        private CLabel lblPGM;
        private CTextBox4Button txtPGM;
        private CButtonXP btnMobileSet;
        private CButtonXP btnCtrlSql;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private CLabel cLabel17;
        private CTextBox cTextBox1;

        #region 属性
        /// <summary>
        /// bil号
        /// </summary>
        public string BilPgm
        {
            get { return _bilPgm; }
            // chbkey1_Load and KeyInit read this value when they build their SQL, so it has to be
            // set before those events run or the filter compares PGM with an empty string.
            set { _bilPgm = value; }
        }
        /// <summary>
        /// 文件头栏位集合
        /// </summary>
        public List<FieldInfo> HeaderFieldInfo
        {
            get { return _headerFieldInfo; }
            // KeyInit reads this list to decide forProperty. In non-web mode GetFields walks it as
            // given.
            set { _headerFieldInfo = value; }
        }
        /// <summary>
        /// 文件体栏位集合
        /// </summary>
        public List<FieldInfo> BodyFieldInfo
        {
            get { return _bodyFieldInfo; }
            // Walked by GetFields together with the header list, and searched by table and name in
            // its removal pass.
            set { _bodyFieldInfo = value; }
        }

        /// <summary>
        /// 栏位定义的DATASET
        /// </summary>
        public DataSet DefineDS
        {
            get
            {
                return _defineDS;
            }
            set
            {
                // Consulted only when the FLD_SQL cell button builds its field list.
                _defineDS = value;
            }
        }
        #endregion

        /// <summary>
        /// The definitions are static and shared, so they are loaded from DefineHelper.XmlPath only
        /// on the first construction, when DefineInfo is still null.
        /// </summary>
        public FieldEditor()
        {
            InitializeComponent();
            if (DefineHelper.DefineInfo == null)
            {
                DefineHelper.LoadXml(DefineHelper.XmlPath);
            }
        }

        #region 事件
        /// <summary>
        /// In web mode, opening the screen needs a COMP_BOSS value of "T" on the init dataset, or
        /// an FX_SPC_PSWD row for SPC_PSWD_DEFINE_FIELD with SPC_ID "T". Without either, a message
        /// is shown and the whole control is disabled instead of closed.
        /// </summary>
        private void DefineEditor_Load(object sender, EventArgs e)
        {
            if (forWebForm)
            {
                bool hasAdvRight = false;
                if (chbkey1.InitDataSet.ExtendedProperties["COMP_BOSS"].ToString() == "T")
                    hasAdvRight = true;
                //设计高阶权限
                else
                {
                    // Only the first matching row is checked. An empty result leaves hasAdvRight
                    // false.
                    DataRow[] r = chbkey1.InitDataSet.Tables["FX_SPC_PSWD"].Select("CTRL_ID='SPC_PSWD_DEFINE_FIELD'");
                    if (r.Length > 0 && r[0]["SPC_ID"].ToString() == "T")
                    {
                        hasAdvRight = true;
                    }
                }
                if (!hasAdvRight)
                {
                    CMessageBox.Show("权限不足");
                    this.Enabled = false;
                    return;
                }

                // Web hosting has no dialog to close and no mobile setup, so both buttons are
                // hidden.
                btnMobileSet.Visible = false;
                chbkey1.CloseVisible = false;
            }
            else
            {
                // In non-web mode the program is fixed by BilPgm, so the program picker and its
                // label are hidden.
                txtPGM.Visible = false;
                lblPGM.Visible = false;
            }
            // The program can change only through the picker button, because that path also reruns
            // GetFields for the new program.
            txtPGM.TextBox.ReadOnly = true;
            chbkey1.DisplayHint = ResourceHelper.ResourceManager["SYS.DEFINE_FLD.NOTE"];

            // For zh-TW the column list leaves out FLD_SQL and CHK_READONLY and puts REM_BIG5
            // before REM_GB. That is why AfterRefresh tests FLD_SQL for null before touching it.
            if (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString() == "zh-TW")
            {
                cDataGrid1.DisplayFields = "FLD_FLAG\nGROUP_ID\nFLD_INDEX\nFLD_NAME\nFLD_TEXT\nFLD_NOTNULL\nSTOP_ID\nREM_BIG5\nREM_GB\nREM_ENG\n";
            }
            
        }

        /// <summary>
        /// GetFields, the sort string and the grid all write or read GROUP_ID and FLD_TEXT, so the
        /// columns are added when the loaded data lacks them. Added without a type, they hold
        /// strings, so GROUP_ID sorts as text.
        /// </summary>
        private void chbkey1_BeforeDataBind(object sender, CKeyEventArgs e)
        {
            if (!chbkey1.EditDataSet.Tables["TF_FLD"].Columns.Contains("GROUP_ID"))
            {
                chbkey1.EditDataSet.Tables["TF_FLD"].Columns.Add("GROUP_ID");
            }
            if (!chbkey1.EditDataSet.Tables["TF_FLD"].Columns.Contains("FLD_TEXT"))
            {
                chbkey1.EditDataSet.Tables["TF_FLD"].Columns.Add("FLD_TEXT");
            }

            //属性定义不允许文件体
            if (forProperty)
            {
                // Delete only marks loaded rows, so it is safe to call inside this foreach.
                // AcceptChanges then drops them for good, and the save does not send them as
                // deletions.
                foreach (DataRow dr in e.EditDataSet.Tables["TF_FLD"].Rows)
                {
                    if (_headerFieldInfo.FindIndex(delegate(FieldInfo u) { return u.FieldFlag == dr["FLD_FLAG"].ToString(); }) == -1)
                    {
                        dr.Delete();
                    }
                }

                e.EditDataSet.Tables["TF_FLD"].AcceptChanges();
            }
        }

        /// <summary>
        /// GetFields runs after every bind, so the detail rows always match the current field lists
        /// before the view is sorted.
        /// </summary>
        private void chbkey1_AfterDataBind(object sender, CKeyEventArgs e)
        {
            GetFields();
            CurrencyManager c = (CurrencyManager)this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember];
            (c.List as DataView).Sort = "FLD_FLAG,GROUP_ID,FLD_INDEX";
            // Removing the handler before adding it keeps exactly one subscription, no matter how
            // many times the record is rebound.
            c.ListChanged -= CurrencyManagerr_ListChanged;
            c.ListChanged += CurrencyManagerr_ListChanged;
        }

        /// <summary>
        /// Reapplies the sort after any change to the list, so a row whose FLD_INDEX was just
        /// changed by a move button goes straight to its new place.
        /// </summary>
        void CurrencyManagerr_ListChanged(object sender, ListChangedEventArgs e)
        {
            CurrencyManager c = (CurrencyManager)this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember];
            (c.List as DataView).Sort = "FLD_FLAG,GROUP_ID,FLD_INDEX";
        }

        /// <summary>
        /// Defaults for new rows. A new header gets PGM from BilPgm and a column count of 4. A new
        /// detail row is a header field (flag "1") that is not read-only.
        /// </summary>
        private void chbkey1_CmdRefresh(object sender, EventArgs e)
        {
            chbkey1.EditDataSet.Tables["MF_FLD"].Columns["FLD_NO"].DefaultValue = "";
            chbkey1.EditDataSet.Tables["MF_FLD"].Columns["PGM"].DefaultValue = _bilPgm;
            chbkey1.EditDataSet.Tables["MF_FLD"].Columns["NS_NO"].DefaultValue = "";

            chbkey1.EditDataSet.Tables["MF_FLD"].Columns["COL_COUNT"].DefaultValue = 4;//默认栏位的列数为4
            chbkey1.EditDataSet.Tables["TF_FLD"].Columns["FLD_FLAG"].DefaultValue = "1";
            chbkey1.EditDataSet.Tables["TF_FLD"].Columns["FLD_NAME"].DefaultValue = "";
            chbkey1.EditDataSet.Tables["TF_FLD"].Columns["CHK_READONLY"].DefaultValue = "F";
        }

        /// <summary>
        /// FLD_NO is the record key (fPKFields), so each new record gets a fresh Guid. In non-web
        /// mode the detail rows are filled at once from the supplied lists. Web mode waits until a
        /// program is picked in txtPGM.
        /// </summary>
        private void chbkey1_CmdAdd(object sender, EventArgs e)
        {
            DataRowView drv = (DataRowView)BindingContext[chbkey1.EditDataSet, "MF_FLD"].Current;
            drv["FLD_NO"] = System.Guid.NewGuid();

            if (!forWebForm)
            {
                GetFields();
            }
            ErrorAssistant.ClearAll();
        }

        /// <summary>
        /// Only reached when the close button is visible. DefineEditor_Load hides it in web mode,
        /// so the parent here is expected to be a CMForm.
        /// </summary>
        private void chbkey1_CmdClose(object sender, EventArgs e)
        {
            (this.Parent as CMForm).DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Allows insert, export, field and property actions. Forbids delete, query, update, lock
        /// and print, and forbids access to the amount, cost, quantity and unit price rights.
        /// </summary>
        private void chbkey1_KeyInit(object sender, CKeyEventArgs e)
        {
            AdvanceRights af = new AdvanceRights();
            af.Amount = ReadWriteRightsType.Forbid;
            af.Cost = ReadWriteRightsType.Forbid;
            af.Delete = RangeRightsType.Forbid;
            af.Export = true;
            af.Field = true;
            af.Insert = true;
            af.Lock = RangeRightsType.Forbid;
            af.Print = RangeRightsType.Forbid;
            af.Property = true;
            af.QTY = ReadWriteRightsType.Forbid;
            af.Query = RangeRightsType.Forbid;
            af.UnitPrice = ReadWriteRightsType.Forbid;
            af.Update = RangeRightsType.Forbid;

            this.chbkey1.FormRights = af;

            // An "@" flag in the header list marks a property definition, e.g. a header list whose
            // flags are "@", "@" makes forProperty true.
            forProperty = (_headerFieldInfo != null && !(_headerFieldInfo.FindIndex(delegate(FieldInfo u) { return u.FieldFlag == "@"; }) == -1));
            //属性定义时的隐藏
            if (forProperty)
            {
                // Property definitions have no grouping, ordering, required flag or SQL, so those
                // columns are hidden. The names are joined with newlines, like the other field
                // lists.
                cDataGrid1.HideFields += "GROUP_ID\nFLD_INDEX\nFLD_NOTNULL\nFLD_SQL";
            }

            if(!forWebForm)
            {
                // In non-web mode, looks up an existing record for this program under the first
                // namespace flagged INC_SYS='T' that is linked to the login company. The query
                // runs through Query_Service.rem on the SunSystem connection, and quotes in the
                // program code are doubled.
                string sSql = string.Format("SELECT TOP 1 FLD_NO FROM MF_FLD A WHERE A.PGM='{0}' AND A.NS_NO= (SELECT TOP 1 A.NS_NO  FROM DEF_NS A INNER JOIN  DEF_NS_COMP B ON A.NS_NO=B.NS_NO  INNER JOIN COMP C ON B.COMPNO=C.COMPNO WHERE  A.INC_SYS='T' AND C.DEP='########' AND C.COMPNO='{1}') ", (_bilPgm ?? "").Replace("'", "''"), LoginUserHelper.COMPNO);

                Dictionary<string, object> param = new Dictionary<string, object>();
                param.Add("SQLSTRING", sSql);
                param.Add("CONNECTION", "SunSystem");
                PriratecDataSet ds = Priratec.RemotingManagement.Data.CDataSetDataManager.GetDataSet("Query_Service.rem", param);
                // When a record is found, its key is handed over as "FLD_NO=<value>". With no
                // match, fPKFieldRows keeps the designer's empty string.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    chbkey1.fPKFieldRows = "FLD_NO=" + ds.Tables[0].Rows[0]["FLD_NO"].ToString();
                }
            }
            
        }

        /// <summary>
        /// Decides the mode from the parent type and builds chbkey1's record filter. In web mode
        /// the filter lists every program known to DefineHelper, e.g. keys A and B give " WHERE PGM
        /// IN (NULL,'A','B')". The leading NULL keeps the IN list valid even when there are no
        /// keys.
        /// </summary>
        private void chbkey1_Load(object sender, EventArgs e)
        {
            forWebForm = !(this.Parent is CMForm);
            if (forWebForm)
            {
                chbkey1.fSQLWhere = " WHERE PGM IN (NULL";
                foreach (KeyValuePair<string, Priratec.PLM.Design.CommonVar.DefineInfo> kv in Priratec.PLM.Design.CommonVar.DefineHelper.DefineInfo)
                {
                    chbkey1.fSQLWhere += ",'" + kv.Key.Replace("'", "''") + "'";
                }
                chbkey1.fSQLWhere += ")";
            }
            else
            {
                // In non-web mode only records of BilPgm are listed, with quotes in the code
                // doubled.
                chbkey1.fSQLWhere = " WHERE PGM='" + (_bilPgm ?? "").Replace("'", "''") + "'";
            }
        }

        /// <summary>
        /// Each check that fails shows a message, sets CanSave to false and returns, so only the
        /// first problem is reported. The checks assume the header row exists at Rows[0].
        /// </summary>
        private void chbkey1_CmdBeforeSave(object sender, CKeyEventArgs e)
        {
            if (string.IsNullOrEmpty(chbkey1.EditDataSet.Tables["MF_FLD"].Rows[0]["NS_NO"].ToString()))
            {
                this.ErrorAssistant.SetError(this.txtNameSpace,ResourceHelper.ResourceManager["SYS.DEF_NS.ALERT_TEXT1"]);
                CMessageBox.Show(ResourceHelper.ResourceManager["SYS.DEF_NS.ALERT_TEXT1"]);
                chbkey1.CanSave = false;
                return;
            }    
                
            if (string.IsNullOrEmpty(chbkey1.EditDataSet.Tables["MF_FLD"].Rows[0]["PGM"].ToString()))
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["INV.HINT.BIL_NO_ERROR"]);
                chbkey1.CanSave = false;
                return;
            }
            // Select() skips deleted rows, so a body whose rows were all removed by GetFields
            // counts as empty here.
            if (chbkey1.EditDataSet.Tables["TF_FLD"].Select().Length == 0)
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.BODYEMPTY"]);
                chbkey1.CanSave = false;
                return;
            }

            // The server is asked, with CHK_NS_NO set, about this program, namespace and key. A
            // true answer is shown as the TYPE_EXIST message on the namespace box and blocks the
            // save.
            Dictionary<string, object> param = new Dictionary<string, object>();
            param["CHK_NS_NO"] = "T";
            param["PGM"] = chbkey1.EditDataSet.Tables["MF_FLD"].Rows[0]["PGM"].ToString();
            param["NS_NO"] = chbkey1.EditDataSet.Tables["MF_FLD"].Rows[0]["NS_NO"].ToString();
            param["FLD_NO"] = chbkey1.EditDataSet.Tables["MF_FLD"].Rows[0]["FLD_NO"].ToString();
            if (Priratec.RemotingManagement.Data.CBooleanDataManager.GetBoolean("FieldMng.rem", param))
            {
                String sStr = Priratec.Common.CommonVar.ResourceCenter.ResourceManager.GetResource("COMMON.HINT.TYPE_EXIST");
                this.ErrorAssistant.SetError(this.txtNameSpace,sStr);
                CMessageBox.Show(sStr);
                chbkey1.CanSave = false;
            }
        }

        /// <summary>
        /// The row delete is marked as handled and nothing is removed, so grid deletes have no
        /// effect. Rows leave only through GetFields.
        /// </summary>
        private void cDataGrid1_DBGridCustomRowDelete(object sender, GridRowDeleteEventArgs e)
        {
            e.IsHandled = true;
        }

        /// <summary>
        /// Opens adding and deleting while the grid rebuilds. AfterRefresh closes them again, the
        /// same way GetFields opens and closes them around its own AddNew calls.
        /// </summary>
        private void cDataGrid1_BeforeRefresh(object sender, EventArgs e)
        {
            if (cDataGrid1.DataSource != null)
            {
                cDataGrid1.AllowNew(true);
                cDataGrid1.AllowDelete(true);
            }
        }

        /// <summary>
        /// Wires cell handlers and sets widths after each refresh. FLD_SQL, GROUP_ID and
        /// FLD_NOTNULL are tested for presence because the culture and property modes can leave
        /// them out of the grid.
        /// </summary>
        private void cDataGrid1_AfterRefresh(object sender, EventArgs e)
        {
            if (cDataGrid1.DBGridTableStyle.GridColumnStyles["FLD_SQL"] != null)
            {
                CGridTextBox4ButtonColumn _fldSql = (CGridTextBox4ButtonColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["FLD_SQL"];
                _fldSql.Width = 100;
                _fldSql.ButtonClick += new EventHandler(_fldSql_ButtonClick);                
            }

            if (cDataGrid1.DBGridTableStyle.GridColumnStyles["FLD_FLAG"] != null)
            {
                CGridTextBoxColumn _grid = (CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["FLD_FLAG"];
                _grid.FormatText += new FormatTextEventHandler(_fldFlag_FormatText);
            }

            if (cDataGrid1.DBGridTableStyle.GridColumnStyles["GROUP_ID"] != null)
            {
                cDataGrid1.DBGridTableStyle.GridColumnStyles["GROUP_ID"].Width = 70;
            }
            cDataGrid1.DBGridTableStyle.GridColumnStyles["FLD_NAME"].Width = 70;
            
            cDataGrid1.DBGridTableStyle.GridColumnStyles["FLD_TEXT"].Width =100;
            cDataGrid1.DBGridTableStyle.GridColumnStyles["REM_GB"].Width = 100;
            cDataGrid1.DBGridTableStyle.GridColumnStyles["REM_BIG5"].Width = 100;
            cDataGrid1.DBGridTableStyle.GridColumnStyles["REM_ENG"].Width = 100;

            if (cDataGrid1.DBGridTableStyle.GridColumnStyles["FLD_NOTNULL"] != null)
            {
                // A row with an empty flag cannot be marked required. The FLD_SQL column below
                // follows the same rule.
                cDataGrid1.GetColumnStyles<CGridBoolColumn>("FLD_NOTNULL").EnableCell +=
                    delegate(object a, GridEnableEventArgs b)
                    {
                        //当FLD_FLAG为空时,不允许编辑FLD_NOTNULL
                        b.EnableCellValue = (b.CurrentRowView["FLD_FLAG"].ToString() != "");
                    };
            }

            if (cDataGrid1.DBGridTableStyle.GridColumnStyles["FLD_SQL"] != null)
            {
                cDataGrid1.GetColumnStyles<CGridTextBox4ButtonColumn>("FLD_SQL").EnableCell +=
                    delegate(object a, GridEnableEventArgs b)
                    {
                        //当FLD_FLAG为空时,不允许编辑FLD_SQL
                        b.EnableCellValue = (b.CurrentRowView["FLD_FLAG"].ToString() != "");
                    };
            }

            // Users edit only cell values. The set of rows is decided by GetFields.
            cDataGrid1.AllowNew(false);
            cDataGrid1.AllowDelete(false);
        }

        /// <summary>
        /// Builds a three-column choice table (Fld_Flag, Value, Text) from the TF_FLD header and
        /// body rows, plus the TF_DEF rows of DefineDS when it is set. The Text column reads e.g.
        /// "QTY(Quantity)". The current row's FLD_SQL is then edited in the FieldEditor1 dialog.
        /// </summary>
        void _fldSql_ButtonClick(object sender, EventArgs e)
        {
            DataRowView drv = (DataRowView)this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Current;
            if (drv != null)
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("Fld_Flag");
                dt.Columns.Add("Value");
                dt.Columns.Add("Text");
                DataRow[] drs = chbkey1.EditDataSet.Tables["TF_FLD"].Select();
                foreach (DataRow dr in drs)
                {
                    // Only flags "1" and "2" are offered. Rows flagged "@", "#" or "" are left
                    // out.
                    if (dr["FLD_FLAG"].ToString() == "1" || dr["FLD_FLAG"].ToString() == "2")
                    {
                        dt.Rows.Add(new object[] { dr["FLD_FLAG"], dr["FLD_NAME"],dr["FLD_NAME"].ToString()+"("+ dr["FLD_TEXT"].ToString()+")"});
                    }
                }
                if (_defineDS != null)
                {
                    drs = _defineDS.Tables["TF_DEF"].Select();
                    foreach (DataRow dr in drs)
                    {
                        // DefineDS rows are labelled from REM_GB instead of FLD_TEXT.
                        dt.Rows.Add(new object[] { dr["FLD_FLAG"], dr["FLD_NAME"], dr["FLD_NAME"].ToString() + "(" + dr["REM_GB"].ToString() + ")" });
                    }
                }
                using (FieldEditor1 ds = new FieldEditor1(dt))
                {
                    ds.SqlStr = drv["FLD_SQL"].ToString();
                    if (ds.ShowDialog() == DialogResult.OK)
                    {
                        drv["FLD_SQL"] = ds.SqlStr;
                    }
                }
                // Runs whether or not the dialog returned OK, so any pending edit on the row is
                // committed either way.
                this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].EndCurrentEdit();
                   
            }
        }

        /// <summary>
        /// Decides cell by cell whether editing is allowed. Name, label, flag, group and order are
        /// read-only; the other columns are editable. STOP_ID is also locked on body rows (flag
        /// "2"). The STOP_ID check comes after the general rule so that it overrides it.
        /// </summary>
        private void cDataGrid1_EnableRow(object sender, GridEnableEventArgs e)
        {
            if (e.ColumnName == "FLD_FLAG" || e.ColumnName == "FLD_NAME" || e.ColumnName == "FLD_TEXT" || e.ColumnName == "GROUP_ID" || e.ColumnName == "FLD_INDEX")
            {
                e.EnableCellValue = false;
            }
            else
            {
                e.EnableCellValue = true;
            }

            if (e.ColumnName == "STOP_ID" && e.CurrentRowView["FLD_FLAG"].ToString() == "2")
            {
                e.EnableCellValue = false;
            }
            // When an empty REM_GB cell is checked, it is filled with a simplified-Chinese
            // conversion of REM_BIG5 (LCID 2052). The next block fills REM_BIG5 from REM_GB the
            // other way.
            if (e.ColumnName == "REM_GB" && string.IsNullOrEmpty(e.CurrentRowView["REM_GB"].ToString()))
            {
                e.CurrentRowView["REM_GB"] = Microsoft.VisualBasic.Strings.StrConv(e.CurrentRowView["REM_BIG5"].ToString(), Microsoft.VisualBasic.VbStrConv.SimplifiedChinese, 2052);
            }
            if (e.ColumnName == "REM_BIG5" && string.IsNullOrEmpty(e.CurrentRowView["REM_BIG5"].ToString()))
            {
                e.CurrentRowView["REM_BIG5"] = Microsoft.VisualBasic.Strings.StrConv(e.CurrentRowView["REM_GB"].ToString(), Microsoft.VisualBasic.VbStrConv.TraditionalChinese, 2052);
            }
        }

        /// <summary>
        /// Shows the stored flag as a resource text: "" or "#" use OPTION_CARD, "1" uses
        /// SYSAUDITSUB.BT, "@" uses SETPARA.PROPERTY, and any other value, such as "2", uses
        /// TABLEBODY.
        /// </summary>
        void _fldFlag_FormatText(object sender, FormatTextArgs e)
        {
            if (e.ValueMember.ToString() == "" || e.ValueMember.ToString() == "#")
            {
                e.DisplayMember = ResourceHelper.ResourceManager["COMMON.HINT.OPTION_CARD"];
            }
            else if (e.ValueMember.ToString() == "1")
            {
                e.DisplayMember = ResourceHelper.ResourceManager["SYS.SYSAUDITSUB.BT"];
            }
            else if (e.ValueMember.ToString() == "@")
            {
                e.DisplayMember = ResourceHelper.ResourceManager["SYS.SETPARA.PROPERTY"];
            }
            else
            {
                e.DisplayMember = ResourceHelper.ResourceManager["COMMON.HINT.TABLEBODY"];
            }
        }
        #endregion

        /// <summary>
        /// Merges the field lists into TF_FLD and does nothing until a header row exists. Each
        /// listed field gets a row keyed by FLD_NAME and FLD_FLAG: missing rows are added with
        /// defaults, and existing rows only have their blanks filled. A second pass then deletes
        /// every row that matches no listed field, so changing the program swaps out the whole
        /// detail.
        /// </summary>
        private void GetFields()
        {
            //启用单身
            if (chbkey1.EditDataSet.Tables["MF_FLD"].Rows.Count > 0)
            {
                if (cDataGrid1.DataSource != null)
                {
                    cDataGrid1.AllowNew(true);
                    cDataGrid1.AllowDelete(true);
                }
                if (forWebForm)
                {
                    _headerFieldInfo = new List<FieldInfo>();
                    _bodyFieldInfo = new List<FieldInfo>();
                    // Commits any pending header edit, such as a program just chosen in txtPGM, so
                    // Rows[0]["PGM"] holds the new value before the lookup.
                    this.BindingContext[chbkey1.EditDataSet, chbkey1.DataMember].EndCurrentEdit();
                    if (DefineHelper.DefineInfo.ContainsKey(chbkey1.EditDataSet.Tables["MF_FLD"].Rows[0]["PGM"].ToString()))
                    {

                        DefineInfo defineInfo = DefineHelper.DefineInfo[chbkey1.EditDataSet.Tables["MF_FLD"].Rows[0]["PGM"].ToString()];

                        if (defineInfo != null)
                        {
                            // A running per-table counter that numbers fields from 1 in definition
                            // order. For example, members H.A, H.B, T.C and X get 1 and 2 for H, 1
                            // for T, and 1 under the "" key.
                            Dictionary<string, int> tbFldIndex = new Dictionary<string, int>();

                            foreach (SystemField systemField in defineInfo.Fields)
                            {
                                string tableName = "";
                                string fieldName = "";
                                // A member like "T.QTY" gives table T and field QTY. A member with
                                // no dot has no table.
                                if (systemField.DataMember.IndexOf('.') >= 0)
                                {
                                    tableName = systemField.DataMember.Split('.')[0];
                                    fieldName = systemField.DataMember.Split('.')[1];
                                }
                                else
                                {
                                    fieldName = systemField.DataMember;
                                }

                                FieldInfo fieldInfo = new FieldInfo();
                                // No table gives flag "". The head table gives "1". Any other
                                // table gives "2".
                                if (tableName.Length == 0)
                                {
                                    fieldInfo.FieldFlag = "";
                                }
                                else
                                {
                                    fieldInfo.FieldFlag = defineInfo.HeadTableName == tableName ? "1" : "2";
                                }
                                
                                fieldInfo.FieldTableType = (defineInfo.HeadTableName == tableName ? EFieldTableType.Head : EFieldTableType.Body);
                                fieldInfo.FieldName = fieldName;
                                fieldInfo.TableName = tableName;
                                fieldInfo.FieldOriginalText = ResourceHelper.ResourceManager[systemField.ResourceId];

                                if (tbFldIndex.ContainsKey(tableName))
                                {
                                    tbFldIndex[tableName] += 1;
                                }
                                else
                                {
                                    tbFldIndex[tableName] = 1;
                                }

                                fieldInfo.FieldIndex = tbFldIndex[tableName];
                                fieldInfo.FieldOriginaIndex = tbFldIndex[tableName];

                                // The group is the table name, so the move buttons reorder fields
                                // only within their own table.
                                fieldInfo.FieldGroupId = tableName;
                                fieldInfo.FieldGroupName = tableName;

                                // Fields with no table go to the header list together with the
                                // head table's fields.
                                if (defineInfo.HeadTableName == tableName || string.IsNullOrEmpty(tableName))
                                {
                                    _headerFieldInfo.Add(fieldInfo);
                                }
                                else
                                {
                                    _bodyFieldInfo.Add(fieldInfo);
                                }
                            }
                        }
                    }
                }
                List<List<FieldInfo>> _fieldInfoList = new List<List<FieldInfo>>();
                _fieldInfoList.Add(_headerFieldInfo);
                _fieldInfoList.Add(_bodyFieldInfo);
                for (int i = 0; i < _fieldInfoList.Count; i++)
                {
                    foreach (FieldInfo fieldInfo in _fieldInfoList[i])
                    {
                        // For these two programs, BIL_NO and REM fields whose group is "3" get
                        // "^1" added to their name before matching, e.g. "REM" becomes "REM^1".
                        if (_bilPgm == "MONAB" || _bilPgm == "MONBB")
                        {
                            if (fieldInfo.FieldName == "BIL_NO" || fieldInfo.FieldName == "REM")   //以下代码是为了解决制造生产工单BOM建立整合A+B问题
                            {
                                if (fieldInfo.FieldGroupId == "3")
                                {
                                    fieldInfo.FieldName = fieldInfo.FieldName + "^1";
                                }
                            }
                        }

                        DataRow[] drs = chbkey1.EditDataSet.Tables["TF_FLD"].Select("FLD_NAME='" + fieldInfo.FieldName + "' AND FLD_FLAG='" + fieldInfo.FieldFlag + "'");
                        if (drs.Length == 0)
                        {
                            // Adding through the relation's currency manager (MF_FLD.MF_FLDTF_FLD)
                            // makes the new row a child of the current header row.
                            this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].AddNew();
                            DataRowView drv = this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Current as DataRowView;

                            drv["FLD_TEXT"] = fieldInfo.FieldOriginalText;
                            drv["FLD_NAME"] = fieldInfo.FieldName;
                            drv["TABLE_NAME"] = fieldInfo.TableName;
                            drv["FLD_FLAG"] = fieldInfo.FieldFlag;
                            drv["FLD_NOTNULL"] = "F";
                            drv["STOP_ID"] = "F";
                            drv["CHK_READONLY"] = "F";

                            drv["GROUP_ID"] = fieldInfo.FieldGroupId;
                            drv["FLD_INDEX"] = fieldInfo.FieldOriginaIndex;
                            this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].EndCurrentEdit();
                        }
                        else
                        {
                            // Existing rows keep the user's values. Only an empty label or group,
                            // an empty or zero FLD_INDEX (when the original index is above 0), and
                            // an empty STOP_ID are filled in.
                            if (string.IsNullOrEmpty(drs[0]["FLD_TEXT"].ToString()) && !string.IsNullOrEmpty(fieldInfo.FieldOriginalText))
                            {
                                drs[0]["FLD_TEXT"] = fieldInfo.FieldOriginalText;
                            }
                            if (string.IsNullOrEmpty(drs[0]["GROUP_ID"].ToString()) && !string.IsNullOrEmpty(fieldInfo.FieldGroupId))
                            {
                                drs[0]["GROUP_ID"] = fieldInfo.FieldGroupId;
                            }

                            if (string.IsNullOrEmpty(drs[0]["FLD_INDEX"].ToString()) || Convert.ToInt32(drs[0]["FLD_INDEX"].ToString()) == 0)
                            {
                                if (fieldInfo.FieldOriginaIndex > 0)
                                {
                                    drs[0]["FLD_INDEX"] = fieldInfo.FieldOriginaIndex;
                                }
                            }

                            if (string.IsNullOrEmpty(drs[0]["STOP_ID"].ToString()))
                            {
                                drs[0]["STOP_ID"] = "F";
                            }
                        }
                    }
                }
                
                // Runs backwards because Delete on a newly added row removes it from Rows, and
                // walking down keeps the remaining indexes valid. Flags "1", "@", "#" and "" are
                // matched by name against the header list with CheckFieldName. All other rows are
                // matched by table and name against the body list.
                for (int i= chbkey1.EditDataSet.Tables["TF_FLD"].Rows.Count - 1; i >= 0; i--)
                {
                    if (chbkey1.EditDataSet.Tables["TF_FLD"].Rows[i].RowState == DataRowState.Deleted)
                        continue;
                    FieldInfo fieldInfo = null;
                    if (chbkey1.EditDataSet.Tables["TF_FLD"].Rows[i]["FLD_FLAG"].ToString() == "1" ||
                        chbkey1.EditDataSet.Tables["TF_FLD"].Rows[i]["FLD_FLAG"].ToString() == "@" ||
                        chbkey1.EditDataSet.Tables["TF_FLD"].Rows[i]["FLD_FLAG"].ToString() == "#" ||
                        chbkey1.EditDataSet.Tables["TF_FLD"].Rows[i]["FLD_FLAG"].ToString() == "")
                    {
                        fieldInfo = _headerFieldInfo.Find(delegate(FieldInfo fieldInfo1) { return fieldInfo1.CheckFieldName(chbkey1.EditDataSet.Tables["TF_FLD"].Rows[i]["FLD_NAME"].ToString()); });
                    }
                    else
                    {
                        fieldInfo = _bodyFieldInfo.Find(delegate(FieldInfo fieldInfo1) { return fieldInfo1.CheckTableFieldName(chbkey1.EditDataSet.Tables["TF_FLD"].Rows[i]["TABLE_NAME"].ToString(), chbkey1.EditDataSet.Tables["TF_FLD"].Rows[i]["FLD_NAME"].ToString()); });
                    }
                    
                    if(fieldInfo == null)
                    {
                        chbkey1.EditDataSet.Tables["TF_FLD"].Rows[i].Delete();
                    }
                }
                
                // Moves to the first row of the sorted view, then locks adding and deleting again.
                this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Position = 0;
                cDataGrid1.AllowNew(false);
                cDataGrid1.AllowDelete(false);
            }
        }

        /// <summary>
        /// Compares in upper case, so "qty" matches "QTY". Every row whose name or label contains
        /// the text is selected, the rest are unselected, and the current row becomes the first
        /// match, or row 0 when nothing matches. Empty text just clears the selection.
        /// </summary>
        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            string sSearch = txtSearch.Text.ToUpper();

            DataView dv = (((CurrencyManager)this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember]).List as DataView);
            int iFirstIndex = -1;
            for (int i = 0; i < dv.Count; i++)
            {
                if (string.IsNullOrEmpty(sSearch))
                {
                    cDataGrid1.UnSelect(i);
                }
                else
                {
                    if (dv[i]["FLD_NAME"].ToString().ToUpper().IndexOf(sSearch) >= 0 || dv[i]["FLD_TEXT"].ToString().ToUpper().IndexOf(sSearch) >= 0)
                    {
                        cDataGrid1.Select(i);
                        if (iFirstIndex < 0)
                        {
                            iFirstIndex = i;
                        }
                    }
                    else
                    {
                        cDataGrid1.UnSelect(i);
                    }
                }
            }
            if (iFirstIndex < 0)
            {
                iFirstIndex = 0;
            }
            this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Position = iFirstIndex;
        }

        /// <summary>
        /// Restricts the namespace lookup to namespaces flagged INC_SYS='T', the same condition
        /// used by the KeyInit query.
        /// </summary>
        private void txtNameSpace_Enter(object sender, EventArgs e)
        {
            txtNameSpace.RowFilter = "INC_SYS='T'";
        }

        /// <summary>
        /// After a move button has changed the sort position, finds the row in the sorted view and
        /// selects it at its new index.
        /// </summary>
        private void DoGridSelect(DataRowView drv)
        {
            CurrencyManager c = (CurrencyManager)this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember];
            DataView dv = (c.List as DataView);
            for (int i = 0; i < dv.Count; i++)
            {
                if(dv[i].Equals(drv))
                {
                    cDataGrid1.Select(i);
                }
            }
        }

        /// <summary>
        /// Works only on header rows (flag "1"). Every row in the same group with a lower index
        /// moves up one number, and the current row gets 1. For example, indexes 1,2,3,4 with 3
        /// moved to the top give 2,3,1,4.
        /// </summary>
        private void btnTop_Click(object sender, EventArgs e)
        {
            if (this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Position >= 0)
            {
                DataRowView a_drv = this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Current as DataRowView;
                if (a_drv != null && a_drv["FLD_FLAG"].ToString() == "1")
                {
                    DataRow[] drs = chbkey1.EditDataSet.Tables["TF_FLD"].Select("GROUP_ID='" + a_drv["GROUP_ID"].ToString() + "' AND FLD_INDEX<" + a_drv["FLD_INDEX"].ToString(), "FLD_INDEX");
                    foreach (DataRow dr in drs)
                    {
                        dr["FLD_INDEX"] = Convert.ToInt32(dr["FLD_INDEX"]) + 1;
                    }
                    a_drv["FLD_INDEX"] = 1;
                    this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].EndCurrentEdit();
                    DoGridSelect(a_drv);
                }
            }
        }

        /// <summary>
        /// Swaps the index with the nearest lower index in the group. From 3 among 1..4, the row
        /// swaps with 2. At the top nothing changes, but the edit is still committed.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            if (this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Position >= 0)
            {
                DataRowView a_drv = this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Current as DataRowView;
                if (a_drv != null && a_drv["FLD_FLAG"].ToString() == "1")
                {

                    DataRow[] drs = chbkey1.EditDataSet.Tables["TF_FLD"].Select("GROUP_ID='" + a_drv["GROUP_ID"].ToString() + "' AND FLD_INDEX<" + a_drv["FLD_INDEX"].ToString(), "FLD_INDEX DESC");
                    if (drs.Length > 0)
                    {
                        string sIndex = a_drv["FLD_INDEX"].ToString();
                        a_drv["FLD_INDEX"] = drs[0]["FLD_INDEX"];
                        drs[0]["FLD_INDEX"] = sIndex;
                    }
                    this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].EndCurrentEdit();
                    DoGridSelect(a_drv);
                }
            }
        }

        /// <summary>
        /// Swaps the index with the nearest higher index in the group. At the bottom the index
        /// stays as it is.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            if (this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Position >= 0)
            {
                DataRowView a_drv = this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Current as DataRowView;
                if (a_drv != null && a_drv["FLD_FLAG"].ToString() == "1")
                {
                    DataRow[] drs = chbkey1.EditDataSet.Tables["TF_FLD"].Select("GROUP_ID='" + a_drv["GROUP_ID"].ToString() + "' AND FLD_INDEX>" + a_drv["FLD_INDEX"].ToString(), "FLD_INDEX");
                    if (drs.Length > 0)
                    {
                        string sIndex = a_drv["FLD_INDEX"].ToString();
                        a_drv["FLD_INDEX"] = drs[0]["FLD_INDEX"];
                        drs[0]["FLD_INDEX"] = sIndex;
                    }
                    this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].EndCurrentEdit();
                    DoGridSelect(a_drv);
                }
            }
        }

        /// <summary>
        /// Rows in the group after the current one drop by one, and the current row takes the
        /// group's row count. For example, moving 2 among 1..4 gives 3→2, 4→3 and current→4. This
        /// assumes the indexes run 1..n without gaps.
        /// </summary>
        private void btnBottom_Click(object sender, EventArgs e)
        {
            if (this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Position >= 0)
            {
                DataRowView a_drv = this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Current as DataRowView;
                if (a_drv != null && a_drv["FLD_FLAG"].ToString() == "1")
                {
                    DataRow[] drs = chbkey1.EditDataSet.Tables["TF_FLD"].Select("GROUP_ID='" + a_drv["GROUP_ID"].ToString() + "' AND FLD_INDEX>" + a_drv["FLD_INDEX"].ToString(), "FLD_INDEX");
                    foreach (DataRow dr in drs)
                    {
                        dr["FLD_INDEX"] = Convert.ToInt32(dr["FLD_INDEX"]) - 1;
                    }
                    a_drv["FLD_INDEX"] = chbkey1.EditDataSet.Tables["TF_FLD"].Select("GROUP_ID='" + a_drv["GROUP_ID"].ToString() + "'").Length;
                    this.BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].EndCurrentEdit();
                    DoGridSelect(a_drv);
                }
            }
        }

        #region IDesDesign 成员

        /// <summary>
        /// Gives the designer a design view built by converting this control through DesManagement.
        /// </summary>
        public DesContainerControl GetDesignView()
        {
            IDesDesign _design = (IDesDesign)this;
            return  DesManagement.ConvertFromWindows(_design.GetContainer() as Control);
        }

        /// <summary>
        /// The control is its own container.
        /// </summary>
        public Control GetContainer()
        {
            return this;
        }

        /// <summary>
        /// Leaves the design view unchanged for every action status.
        /// </summary>
        public void CustomDesignView(DesContainerControl desContainer, Priratec.Design.EActionStatus actionStatus)
        {
        }

        #endregion

        /// <summary>
        /// Only an edited code is checked. The DEF_NS data assistant is asked whether the code
        /// exists, and if not it shows "[code]" followed by the NO_NOT_EXIST text.
        /// </summary>
        private void txtNameSpace_Leave(object sender, EventArgs e)
        {
            if (txtNameSpace.Text != txtNameSpace.OldText)
            {
                string _NotFindText = Priratec.Common.CommonVar.ResourceCenter.ResourceManager.GetResource("OS.ALERT.NO_NOT_EXIST");
                new DataAssistant().LocalDataAssistant("DEF_NS").IsExists(sender, new string[] { txtNameSpace.Text }, String.Format("[{0}]{1}", txtNameSpace.Text, _NotFindText));
            }
        }

        /// <summary>
        /// Formatting is done by the DEF_NS data assistant using its NAME column.
        /// </summary>
        private void txtNameSpace_FormatString(object sender, ConvertEventArgs e)
        {
            new DataAssistant().LocalDataAssistant("DEF_NS").FormatString("NAME", e);
        }

        /// <summary>
        /// After a program is picked, GetFields rebuilds the web-mode lists for it. This adds rows
        /// for the new fields and deletes the rows of fields the new program lacks.
        /// </summary>
        private void txtPGM_ButtonClick(object sender, EventArgs e)
        {
            using (DefinePGM bilSelect = new DefinePGM())
            {
                if (bilSelect.ShowDialog() == DialogResult.OK)
                {
                    txtPGM.Text = bilSelect.SelectPgm;
                    GetFields();
                }
            }
        }

        /// <summary>
        /// The mobile dialog gets the program text and the same EditDataSet that this control
        /// edits.
        /// </summary>
        private void btnMobileSet_Click(object sender, EventArgs e)
        {
            List<List<FieldInfo>> _fieldInfoList = new List<List<FieldInfo>>();
            _fieldInfoList.Add(_headerFieldInfo);
            _fieldInfoList.Add(_bodyFieldInfo);
            using (FieldEditorMobile mob = new FieldEditorMobile(txtPGM.Text,this.chbkey1.EditDataSet))
            {
                mob.ShowDialog();
            }
        }

        /// <summary>
        /// Edits CTRL_SQL on the current header row in CMSqlForm. The value is written and
        /// committed only when the dialog returns OK.
        /// </summary>
        private void btnCtrlSql_Click(object sender, EventArgs e)
        {
            DataRowView drv = this.BindingContext[chbkey1.EditDataSet, chbkey1.DataMember].Current as DataRowView;
            using (CMSqlForm ds = new CMSqlForm())
            {
                ds.SQL = drv["CTRL_SQL"].ToString();
                if (ds.ShowDialog() == DialogResult.OK)
                {
                    drv["CTRL_SQL"] = ds.SQL;
                    this.BindingContext[chbkey1.EditDataSet, chbkey1.DataMember].EndCurrentEdit();
                }
            }
        }

        /// <summary>
        /// Disposes the designer container together with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls and sets the bindings: PGM, NS_NO (looked up through DEF_NS), REM
        /// and COL_COUNT (Int) on the header. chbkey1 reads MF_FLD through FieldMng.rem with key
        /// FLD_NO, 200 rows per page. The grid shows the MF_FLD to TF_FLD relation, with check-box
        /// columns and a button column for FLD_SQL. Every handler used above is wired up here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FieldEditor));
            this.cPanel1 = new CPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblPGM = new CLabel();
            this.txtPGM = new CTextBox4Button();
            this.cLabel1 = new CLabel();
            this.txtSearch = new CTextBox();
            this.cLabel2 = new CLabel();
            this.txtNameSpace = new CTextBox4Button();
            this.cLabel12 = new CLabel();
            this.cTextBox3 = new CTextBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnMobileSet = new CButtonXP();
            this.btnCtrlSql = new CButtonXP();
            this.cLabel17 = new CLabel();
            this.cTextBox1 = new CTextBox();
            this.cPanel2 = new CPanel();
            this.chbkey1 = new CHBKEY();
            this.cPanel3 = new CPanel();
            this.cPanel5 = new CPanel();
            this.cDataGrid1 = new CDataGrid();
            this.pnlButton = new CPanel();
            this.btnBottom = new CButtonXP();
            this.btnDown = new CButtonXP();
            this.btnTop = new CButtonXP();
            this.btnUp = new CButtonXP();
            ((System.ComponentModel.ISupportInitialize)(this._dsShUsr)).BeginInit();
            this.cPanel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.cPanel3.SuspendLayout();
            this.cPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.pnlButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            // The counts stood in the form resources (LayoutSettings), which Mono cannot apply; flowLayoutPanel1 spans both rows.
            this.tableLayoutPanel1.ColumnCount = 9;
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.Controls.Add(this.lblPGM, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtPGM, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel1, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtSearch, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cLabel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtNameSpace, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel12, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.cTextBox3, 7, 0);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 8, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel17, 6, 1);
            this.tableLayoutPanel1.Controls.Add(this.cTextBox1, 7, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblPGM
            // 
            resources.ApplyResources(this.lblPGM, "lblPGM");
            this.lblPGM.BorderColor = System.Drawing.Color.Empty;
            this.lblPGM.Name = "lblPGM";
            this.lblPGM.UseCompatibleTextRendering = true;
            // 
            // txtPGM
            // 
            this.txtPGM.BackColor = System.Drawing.SystemColors.Window;
            this.txtPGM.BilNo = null;
            this.txtPGM.BlankSearchType = EBlankSearchType.None;
            this.txtPGM.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPGM.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtPGM.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtPGM.ConditionType = EConditionType.None;
            this.txtPGM.CustomLocalDataJoin = null;
            this.txtPGM.CustomQueryWinItem = null;
            this.txtPGM.DataMember = "MF_FLD.PGM";
            resources.ApplyResources(this.txtPGM, "txtPGM");
            this.txtPGM.Name = "txtPGM";
            this.txtPGM.SearchCaseSensitive = false;
            this.txtPGM.TabStop = false;
            this.txtPGM.ButtonClick += new System.EventHandler(this.txtPGM_ButtonClick);
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // txtSearch
            // 
            resources.ApplyResources(this.txtSearch, "txtSearch");
            this.txtSearch.BorderColor = System.Drawing.Color.Empty;
            this.tableLayoutPanel1.SetColumnSpan(this.txtSearch, 4);
            this.txtSearch.Enter2Tab = true;
            this.txtSearch.FormatNullText = true;
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            // 
            // cLabel2
            // 
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // txtNameSpace
            // 
            this.txtNameSpace.BackColor = System.Drawing.SystemColors.Window;
            this.txtNameSpace.BilNo = null;
            this.txtNameSpace.BlankSearchType = EBlankSearchType.None;
            this.txtNameSpace.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtNameSpace.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtNameSpace.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtNameSpace.ConditionType = EConditionType.None;
            this.txtNameSpace.CustomLocalDataJoin = null;
            this.txtNameSpace.CustomQueryWinItem = null;
            this.txtNameSpace.DataMember = "MF_FLD.NS_NO";
            resources.ApplyResources(this.txtNameSpace, "txtNameSpace");
            this.txtNameSpace.Name = "txtNameSpace";
            this.txtNameSpace.QueryWinID = "DEF_NS";
            this.txtNameSpace.SearchCaseSensitive = false;
            this.txtNameSpace.TabStop = false;
            this.txtNameSpace.Enter += new System.EventHandler(this.txtNameSpace_Enter);
            this.txtNameSpace.Leave += new System.EventHandler(this.txtNameSpace_Leave);
            this.txtNameSpace.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtNameSpace_FormatString);
            // 
            // cLabel12
            // 
            resources.ApplyResources(this.cLabel12, "cLabel12");
            this.cLabel12.BorderColor = System.Drawing.Color.Empty;
            this.cLabel12.Name = "cLabel12";
            this.cLabel12.UseCompatibleTextRendering = true;
            // 
            // cTextBox3
            // 
            this.cTextBox3.BorderColor = System.Drawing.Color.Empty;
            this.cTextBox3.DataMember = "MF_FLD.REM";
            this.cTextBox3.Enter2Tab = true;
            this.cTextBox3.FormatNullText = true;
            resources.ApplyResources(this.cTextBox3, "cTextBox3");
            this.cTextBox3.Name = "cTextBox3";
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.btnMobileSet);
            this.flowLayoutPanel1.Controls.Add(this.btnCtrlSql);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.tableLayoutPanel1.SetRowSpan(this.flowLayoutPanel1, 2);
            // 
            // btnMobileSet
            // 
            this.btnMobileSet.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnMobileSet, "btnMobileSet");
            this.btnMobileSet.Name = "btnMobileSet";
            this.btnMobileSet.UseVisualStyleBackColor = true;
            this.btnMobileSet.Click += new System.EventHandler(this.btnMobileSet_Click);
            // 
            // btnCtrlSql
            // 
            this.btnCtrlSql.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnCtrlSql, "btnCtrlSql");
            this.btnCtrlSql.Name = "btnCtrlSql";
            this.btnCtrlSql.UseVisualStyleBackColor = true;
            this.btnCtrlSql.Click += new System.EventHandler(this.btnCtrlSql_Click);
            // 
            // cLabel17
            // 
            resources.ApplyResources(this.cLabel17, "cLabel17");
            this.cLabel17.BorderColor = System.Drawing.Color.Empty;
            this.cLabel17.Name = "cLabel17";
            this.cLabel17.UseCompatibleTextRendering = true;
            // 
            // cTextBox1
            // 
            this.cTextBox1.BorderColor = System.Drawing.Color.Empty;
            this.cTextBox1.DataMember = "MF_FLD.COL_COUNT";
            this.cTextBox1.Enter2Tab = true;
            this.cTextBox1.FormatNullText = true;
            resources.ApplyResources(this.cTextBox1, "cTextBox1");
            this.cTextBox1.Name = "cTextBox1";
            this.cTextBox1.TextDataType = EDataType.Int;
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel2.Controls.Add(this.chbkey1);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // chbkey1
            // 
            this.chbkey1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.chbkey1.CloseVisible = true;
            this.chbkey1.DataMember = "MF_FLD";
            this.chbkey1.DeleteAlertText = null;
            resources.ApplyResources(this.chbkey1, "chbkey1");
            this.chbkey1.fBlankSearchType = EBlankSearchType.None;
            this.chbkey1.fPageFields = "REM|PGM,PGM_NAME,REM";
            this.chbkey1.fPKFieldRows = "";
            this.chbkey1.fPKFields = "FLD_NO";
            this.chbkey1.fResourceID = "INV.MF_FLD";
            this.chbkey1.fSelectFields = "PGM\nconvert(varchar(100),REM) as REM\nFLD_NO";
            this.chbkey1.fTable = "MF_FLD WITH(NOLOCK)";
            this.chbkey1.HelpVisible = true;
            this.chbkey1.LicModule = 0;
            this.chbkey1.LoadQuiet = false;
            this.chbkey1.Name = "chbkey1";
            this.chbkey1.ObjectUri = "FieldMng.rem";
            this.chbkey1.Pgm = "FIELD_EDITOR";
            this.chbkey1.PrintVisible = false;
            this.chbkey1.PropertyVisible = false;
            this.chbkey1.RowsPerPage = 200;
            this.chbkey1.CmdRefresh += new System.EventHandler(this.chbkey1_CmdRefresh);
            this.chbkey1.CmdAdd += new System.EventHandler(this.chbkey1_CmdAdd);
            this.chbkey1.CmdBeforeSave += new CKeyEventHandler(this.chbkey1_CmdBeforeSave);
            this.chbkey1.CmdClose += new System.EventHandler(this.chbkey1_CmdClose);
            this.chbkey1.BeforeDataBind += new CKeyEventHandler(this.chbkey1_BeforeDataBind);
            this.chbkey1.AfterDataBind += new CKeyEventHandler(this.chbkey1_AfterDataBind);
            this.chbkey1.KeyInit += new CKeyEventHandler(this.chbkey1_KeyInit);
            this.chbkey1.Load += new System.EventHandler(this.chbkey1_Load);
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel3.Controls.Add(this.cPanel5);
            this.cPanel3.Controls.Add(this.pnlButton);
            resources.ApplyResources(this.cPanel3, "cPanel3");
            this.cPanel3.Name = "cPanel3";
            // 
            // cPanel5
            // 
            this.cPanel5.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel5.Controls.Add(this.cDataGrid1);
            resources.ApplyResources(this.cPanel5, "cPanel5");
            this.cPanel5.Name = "cPanel5";
            // 
            // cDataGrid1
            // 
            this.cDataGrid1.AllowNavigation = false;
            this.cDataGrid1.AllowSorting = false;
            this.cDataGrid1.AutoFillWidth = false;
            this.cDataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.cDataGrid1.CaptionVisible = false;
            this.cDataGrid1.DataMember = "MF_FLD.MF_FLDTF_FLD";
            this.cDataGrid1.DBGridTableStyle = null;
            this.cDataGrid1.DisableGetColumnStylesInfo = false;
            this.cDataGrid1.DisplayFields = "FLD_FLAG\nGROUP_ID\nFLD_INDEX\nFLD_NAME\nFLD_TEXT\nFLD_NOTNULL\nFLD_SQL\nSTOP_ID\nCHK_READONLY\nREM_GB\nREM_BIG5\nREM_ENG";
            resources.ApplyResources(this.cDataGrid1, "cDataGrid1");
            this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid1.InCellAutoComplete = false;
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.MultiSelect = false;
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.ResourceID = "SYS.DESIGN_FLD";
            this.cDataGrid1.RowHeaderWidth = 44;
            this.cDataGrid1.StyleFields = "FLD_NOTNULL=B\nSTOP_ID=B\nFLD_SQL=Q_AAA\nCHK_READONLY=B";
            this.cDataGrid1.DBGridCustomRowDelete += new GridRowDeleteEventHandler(this.cDataGrid1_DBGridCustomRowDelete);
            this.cDataGrid1.EnableRow += new GridEnableEventHandler(this.cDataGrid1_EnableRow);
            this.cDataGrid1.BeforeRefresh += new System.EventHandler(this.cDataGrid1_BeforeRefresh);
            this.cDataGrid1.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
            // 
            // pnlButton
            // 
            this.pnlButton.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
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
            // FieldEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.cPanel3);
            this.Controls.Add(this.cPanel2);
            this.Controls.Add(this.cPanel1);
            this.Name = "FieldEditor";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.DefineEditor_Load);
            ((System.ComponentModel.ISupportInitialize)(this._dsShUsr)).EndInit();
            this.cPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            this.cPanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.pnlButton.ResumeLayout(false);
            this.ResumeLayout(false);
        }


    }
}
