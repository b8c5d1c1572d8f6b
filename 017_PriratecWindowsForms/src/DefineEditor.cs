/*
 * Edits the user-defined extra fields of a document program. Each program has an MF_DEF header
 * row, with PGM naming the program, and TF_DEF child rows that hold each field's side (head or
 * body), name, type, length, default, captions and an XML description of its input control. The
 * chbkey1 key control loads and saves this data set, and the grid lists the TF_DEF rows sorted by
 * FLD_INDEX. When the grid's current row changes, that row is copied into the side panels; edits
 * to the control options are written back into the row's CTRL_XML. Before a save, every row is
 * checked against the live table schema. A parent that is not a CMForm switches to a web-form
 * mode, which checks permissions and offers only the programs DefineHelper knows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Xml;
using Microsoft.VisualBasic;
using Priratec.RemotingManagement.Data;
using Priratec.Windows.Forms.Helpers;
using Priratec.PLM.Design.CommonVar;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// A user control that edits one MF_DEF record and its TF_DEF field rows, using chbkey1 for
    /// loading and saving and cDataGrid1 for the field list. The side panels hold no data of their
    /// own. They are refilled from the current grid row on each position change, and handlers write
    /// them back into that row.
    /// </summary>
    public class DefineEditor : CUserControl
    {
        /// <summary>
        /// Text/Value list of H. and B. prefixed column names shown in the ':' popup of the SQL
        /// box. It is built on the first ':' key press and reused after that.
        /// </summary>
        DataTable _columnDt;
        /// <summary>
        /// Physical head table name. CmdBeforeSave checks field names against it and derives
        /// TABLE_NAME from it; in web-form mode CmdBeforeSave first replaces it from DefineHelper.
        /// </summary>
        string _headTableName;
        /// <summary>
        /// Physical body table name. An empty value means the program has no body, so the body
        /// option is removed from cbFldFlag and the body schema check is skipped.
        /// </summary>
        string _bodyTableName;
        /// <summary>
        /// Program id. It is the default PGM of new MF_DEF rows and the key used in KeyInit to find
        /// an existing record.
        /// </summary>
        string _bilPgm;
        /// <summary>
        /// Document id sent to the server in GetFaceFld to fetch the face fields that are imported
        /// as rows.
        /// </summary>
        string _bilId;
        /// <summary>
        /// Set in chbkey1_Load when the parent is not a CMForm. It selects the web-form branches in
        /// loading, saving, XML building, column lookup and the SQL test button.
        /// </summary>
        bool forWebForm;
        /// <summary>
        /// True only while DefineEditor_PositionChanged is copying a row into the controls. The
        /// radio handler checks it so that loading a row does not rewrite that row's CTRL_XML.
        /// </summary>
        bool _positionChanged;
        /// <summary>
        /// Key control of the calling form. GetColumnInfo reads head and body columns from its
        /// EditDataSet when it is a CBaseKEY.
        /// </summary>
        Interface.IKey _keyCtrl;
        List<FieldInfo> _headerFieldInfo;
        List<FieldInfo> _bodyFieldInfo;
        /// <summary>
        /// Cached column list (Fld_Flag, Value, Text) given to the formula and condition dialogs
        /// and to the SQL popup.
        /// </summary>
        DataTable _dtColumnInfo;
        /// <summary>
        /// Head table name set by the host before the control loads.
        /// </summary>
        public string HeadTableName
        {
            get { return _headTableName; }
            set { _headTableName = value; }
        }
        /// <summary>
        /// Body table name set by the host; leave it empty for programs with no body table.
        /// </summary>
        public string BodyTableName
        {
            get { return _bodyTableName; }
            set { _bodyTableName = value; }
        }
        public string BilPgm
        {
            get { return _bilPgm; }
            set { _bilPgm = value; }
        }
        public string BilId
        {
            get { return _bilId; }
            set { _bilId = value; }
        }
        /// <summary>
        /// Write-only. The value is read by GetColumnInfo in desktop mode.
        /// </summary>
        public Interface.IKey KeyCtrl
        {
            set { _keyCtrl = value; }
        }
        public List<FieldInfo> HeaderFieldInfo
        {
            set { _headerFieldInfo = value; }
        }
        public List<FieldInfo> BodyFieldInfo
        {
            set { _bodyFieldInfo = value; }
        }
        /// <summary>
        /// Lets GetFaceFld run only on the first activation of the parent form, because
        /// DefineEditor_Activated clears it before importing.
        /// </summary>
        private bool _loadFaceFld = true;
        /// <summary>
        /// Fills the type and local-data lists before any binding happens. It also loads the
        /// DefineHelper XML once, which is shared state: after the first instance, DefineInfo is no
        /// longer null and the load is skipped.
        /// </summary>
        public DefineEditor()
        {
            InitializeComponent();
            InitializeFldType();
            InitializeLocalTable();
            if (DefineHelper.DefineInfo == null)
            {
                DefineHelper.LoadXml(DefineHelper.XmlPath);
            }
        }

        /// <summary>
        /// Runs after chbkey1_Load has set forWebForm, so the mode is known here. The web branch
        /// may disable the whole control and return early, which skips the button layout at the
        /// end.
        /// </summary>
        private void DefineEditor_Load(object sender, System.EventArgs e)
        {
            // In web-form mode a user may edit only as company boss or with the special password
            // right on this control.
            if (forWebForm)
            {
                bool boolCheck = false;

                // The COMP_BOSS flag comes from the key control's initial data set; "T" grants
                // access right away.
                if (chbkey1.InitDataSet.ExtendedProperties["COMP_BOSS"].ToString() == "T")
                {
                    boolCheck = true;
                }
                else
                {
                    // Otherwise access needs an FX_SPC_PSWD row for this control whose SPC_ID is
                    // "T". No row at all means no access.
                    DataRow[] dr = chbkey1.InitDataSet.Tables["FX_SPC_PSWD"].Select("CTRL_ID='SPC_PSWD_DEFINE_FIELD'");
                    if (dr.Length > 0)
                    {
                        if (dr[0]["SPC_ID"].ToString() == "T")
                        {
                            boolCheck = true;
                        }
                    }
                }

                // Disabling the control, instead of closing it, leaves it visible but inert.
                if (!boolCheck)
                {
                    CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager["COMMON.HINT.NO_POWER"]);
                    this.Enabled = false;
                    return;
                }

                // The server supplies the query-window choices for the UI language. They replace
                // the local list built in InitializeLocalTable, and this table has the same
                // NAME/VALUE shape.
                Dictionary<string, object> param = new Dictionary<string, object>();
                param["GET_QUERY_WIN"] = "T";
                param["LANG_ID"] = Priratec.Global.CollationHelper.UICollation.ToString();
                // Beyond this point, web-form mode keeps column count, table, select and locate
                // fields read-only, and the Test button becomes an editor for the query-window
                // string.
                Priratec.Common.CommonVar.PriratecDataSet ds = CDataSetDataManager.GetDataSet("Define.rem", param);
                cbQWLocalDataID.DataSource = ds.Tables[0];
                cbQWLocalDataID.DisplayMember = "NAME";
                cbQWLocalDataID.ValueMember = "VALUE";
                txtColCount.ReadOnly = true;
                chbkey1.AddVisible = true;
                chbkey1.FindVisible = true;
                chbkey1.CloseVisible = false;
                txtQWTableName.ReadOnly = true;
                txtQWSelectField.ReadOnly = true;
                txtQWLocateField.ReadOnly = true;
                cbQWLocateType.Enabled = false;
                btnSqlTest.Text = Priratec.Global.ResourceHelper.ResourceManager["SYS.ALTNEWAlert.ROOP_AUTO"] + "...";
                lblQWReturnField.Text = Priratec.Global.ResourceHelper.ResourceManager["SYS.HINT.OTH_CONTROL"];
            }
            else
            {
                ((Form)this.Parent).Activated += new EventHandler(DefineEditor_Activated);

                // Desktop mode does not let the user choose a program, so the PGM picker is
                // hidden.
                txtPGM.Visible = false;
                lblPGM.Visible = false;
                // Item 1 of cbFldFlag is the body option. Without a body table only the head
                // option remains, so new rows can only target the head.
                if (string.IsNullOrEmpty(_bodyTableName))
                {
                    cbFldFlag.Items.RemoveAt(1);
                }
            }

            // Hint text and delete prompt come from resources. The delete button is relabelled and
            // widened below.
            chbkey1.HintLable.ForeColor = Color.Blue;
            chbkey1.HintLable.Text = Priratec.Global.ResourceHelper.ResourceManager["SYS.DEFINE_FLD.NOTE"];
            chbkey1.DeleteAlertText = Priratec.Global.ResourceHelper.ResourceManager["SYS.DEFINE_FLD.DEL_FIELD"];
            txtPGM.TextBox.ReadOnly = true;

            chbkey1.CmdButton.btnDel.Text = Priratec.Common.CommonVar.ResourceCenter.ResourceManager["SYS.DATA_HIS.DELHEAD"];
            chbkey1.CmdButton.btnDel.ForeColor = System.Drawing.Color.Red;
            chbkey1.CmdButton.btnDel.Width = 105;
            // Because Delete is widened, Save, Close and Help each move right by the width
            // difference plus 10. For example, a Delete width of 105 and a Save width of 75 move
            // each button 40 pixels.
            chbkey1.CmdButton.btnSave.Left = chbkey1.CmdButton.btnSave.Left + chbkey1.CmdButton.btnDel.Width - chbkey1.CmdButton.btnSave.Width + 10;
            chbkey1.CmdButton.btnClose.Left = chbkey1.CmdButton.btnClose.Left + chbkey1.CmdButton.btnDel.Width - chbkey1.CmdButton.btnSave.Width + 10;
            chbkey1.CmdButton.btnHelp.Left = chbkey1.CmdButton.btnHelp.Left + chbkey1.CmdButton.btnDel.Width - chbkey1.CmdButton.btnSave.Width + 10;
        }

        /// <summary>
        /// 获取界面字段信息
        /// </summary>
        private void GetFaceFld()
        {
            // Adds an untyped marker column to TF_DEF if it is missing. Imported rows are flagged
            // "T" in it, and _fldName_FormatText paints those names blue.
            if (!chbkey1.EditDataSet.Tables["TF_DEF"].Columns.Contains("PRIRATEC"))
            {
                chbkey1.EditDataSet.Tables["TF_DEF"].Columns.Add("PRIRATEC");
            }
            // Asks the server for the face fields of document _bilId; they come back in the
            // FACE_FLD table.
            Dictionary<string, object> param = new Dictionary<string, object>();
            param["GET_FACE_FLD"] = "";
            param["BIL_ID"] = _bilId;
            Priratec.Common.CommonVar.PriratecDataSet result = CDataSetDataManager.GetDataSet("Define.rem", param);

            // A face field is imported only when no TF_DEF row has the same FLD_FLAG (TABLE_SIGN)
            // and FLD_NAME, so running this again adds no duplicates.
            foreach (DataRow row in result.Tables["FACE_FLD"].Rows)
            {
                if (chbkey1.EditDataSet.Tables["TF_DEF"].Select("FLD_FLAG='" + row["TABLE_SIGN"] + "' AND FLD_NAME='" + row["FLD_NAME"] + "'").Length == 0)
                {
                    // The row is added through the grid's binding manager, so it becomes the
                    // current row and gets the column defaults set in CmdRefresh.
                    BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].AddNew();
                    DataRowView drv = BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Current as DataRowView;
                    drv["FLD_FLAG"] = row["TABLE_SIGN"];
                    // The new index is the current highest FLD_INDEX plus one, or 1 when TF_DEF is
                    // empty. For example, existing indexes 1, 2 and 5 give 6.
                    drv["FLD_INDEX"] = chbkey1.EditDataSet.Tables["TF_DEF"].Select().Length > 0 ? Convert.ToInt32(chbkey1.EditDataSet.Tables["TF_DEF"].Select("", "FLD_INDEX DESC")[0]["FLD_INDEX"]) + 1 : 1;
                    drv["FLD_NAME"] = row["FLD_NAME"];
                    drv["FLD_TYPE"] = row["FLD_TYPE"];
                    drv["FLD_LEN"] = row["FLD_LEN"];
                    drv["FLD_NAME"] = row["FLD_NAME"];
                    drv["REM_GB"] = row["REM_GB"];
                    drv["REM_BIG5"] = Encoding.GetEncoding("big5").GetString(Encoding.GetEncoding("gb2312").GetBytes(row["REM_BIG5"].ToString()));
                    drv["REM_ENG"] = row["REM_ENG"];
                    // Marks the row as imported so that the grid shows its name in blue.
                    drv["PRIRATEC"] = "T";
                    drv["FLD_DEFAULT"] = row["FLD_DEFAULT"];
                    drv["FLD_NULL"] = row["FLD_NOTNULL"];

                    // Builds a starter CTRL_XML in the format that SetCtrlXML reads: type D
                    // becomes a DateTimePicker without time, type L becomes a CheckBox, and every
                    // other type becomes a TextBox.
                    StringBuilder sb = new StringBuilder();
                    using (StringWriter stringWriter = new StringWriter(sb))
                    {
                        stringWriter.Write("<DefineControl FieldName=\"" + row["FLD_NAME"] + "\" ");
                        stringWriter.Write(" TableName=\"" + (drv["FLD_FLAG"].ToString() == "1" ? this._headTableName : this._bodyTableName) + "\" ");
                        // TableName follows FLD_FLAG: "1" selects the head table and any other
                        // flag the body table.
                        if (row["FLD_TYPE"].ToString() == "D")
                        {
                            stringWriter.Write("Type=\"DateTimePicker\">");
                            stringWriter.WriteLine("<Atrributes>");
                            stringWriter.WriteLine("<Add Name=\"DisplayTime\" Value=\"F\" />");
                            stringWriter.WriteLine("</Atrributes>");
                        }
                        else if (row["FLD_TYPE"].ToString() == "L")
                        {
                            stringWriter.Write("Type=\"CheckBox\">");
                            // A check box field with no length gets length 1.
                            if (string.IsNullOrEmpty(drv["FLD_LEN"].ToString()))
                            {
                                drv["FLD_LEN"] = 1;
                            }
                        }
                        else
                        {
                            stringWriter.Write("Type=\"TextBox\" >");
                        }
                        stringWriter.WriteLine("</DefineControl>");
                    }
                    // Storing the XML and then ending the edit commits the new row before the next
                    // face field is examined.
                    drv["CTRL_XML"] = sb.ToString();
                    BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].EndCurrentEdit();
                }
            }
        }

        /// <summary>
        /// Builds the code/name list for field types. The codes are the values stored in FLD_TYPE
        /// and tested in cbFldType_SelectedIndexChanged, GetFaceFld and CmdBeforeSave. The row
        /// order here is the order shown in the drop-down.
        /// </summary>
        private void InitializeFldType()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("VALUE", typeof(string)));
            dt.Columns.Add(new DataColumn("NAME", typeof(string)));
            dt.Rows.Add(new object[] { "I", Priratec.Global.ResourceHelper.ResourceManager["SYS.DEFINE_FLD.TYPE_I"] });
            dt.Rows.Add(new object[] { "A", Priratec.Global.ResourceHelper.ResourceManager["SYS.DEFINE_FLD.TYPE_A"] });
            dt.Rows.Add(new object[] { "N", Priratec.Global.ResourceHelper.ResourceManager["SYS.DEFINE_FLD.TYPE_N"] });
            dt.Rows.Add(new object[] { "L", Priratec.Global.ResourceHelper.ResourceManager["SYS.DEFINE_FLD.TYPE_L"] });
            dt.Rows.Add(new object[] { "M", Priratec.Global.ResourceHelper.ResourceManager["SYS.DEFINE_FLD.TYPE_M"] });
            dt.Rows.Add(new object[] { "D", Priratec.Global.ResourceHelper.ResourceManager["SYS.DEFINE_FLD.TYPE_D"] });
            dt.Rows.Add(new object[] { "G", Priratec.Global.ResourceHelper.ResourceManager["SYS.DEFINE_FLD.TYPE_G"] });
            dt.Rows.Add(new object[] { "F", Priratec.Global.ResourceHelper.ResourceManager["SYS.DEFINE_FLD.TYPE_F"] });
            // These last three names are literal text; the earlier ones come from resources.
            dt.Rows.Add(new object[] { "#", "float" });
            dt.Rows.Add(new object[] { "E", "文本(nvarchar)" });
            dt.Rows.Add(new object[] { "J", "备注(ntext)" });

            // Only the list is set here. The binding of SelectedValue to FLD_TYPE is added in
            // chbkey1_AfterDataBind.
            cbFldType.DataSource = dt;
            cbFldType.DisplayMember = "NAME";
            cbFldType.ValueMember = "VALUE";
        }

        /// <summary>
        /// Builds the desktop list of local data sources for the query-window control type. In
        /// web-form mode DefineEditor_Load replaces it with a server list.
        /// </summary>
        private void InitializeLocalTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("VALUE", typeof(string)));
            dt.Columns.Add(new DataColumn("NAME", typeof(string)));

            dt.Rows.Add(new object[] { "PRDT", Priratec.Global.ResourceHelper.ResourceManager["MRP.HINT.PRDT"] });
            dt.Rows.Add(new object[] { "INDX", Priratec.Global.ResourceHelper.ResourceManager["SYS.CLOCALDATAMNG.INDX"] });
            dt.Rows.Add(new object[] { "CUST", Priratec.Global.ResourceHelper.ResourceManager["INV.DRPFHJH.LBLCUSTNO"] });
            dt.Rows.Add(new object[] { "SALM", Priratec.Global.ResourceHelper.ResourceManager["SYS.RIGHTMNG.SALMDATA"] });
            dt.Rows.Add(new object[] { "DEPT", Priratec.Global.ResourceHelper.ResourceManager["SYS.CLOCALDATAMNG.DEPT"] });
            dt.Rows.Add(new object[] { "MY_WH", Priratec.Global.ResourceHelper.ResourceManager["SYS.CLOCALDATAMNG.WH1"] });
            dt.Rows.Add(new object[] { "BIL_SPC", Priratec.Global.ResourceHelper.ResourceManager["INV.DRPFHJH.BIL_TYPE"] });
            dt.Rows.Add(new object[] { "AREA", Priratec.Global.ResourceHelper.ResourceManager["SYS.CLOCALDATAMNG.AREA"] });
            dt.Rows.Add(new object[] { "BACC", Priratec.Global.ResourceHelper.ResourceManager["SYS.TAOBAO.SET11"] });
            dt.Rows.Add(new object[] { "CUS_INDX", Priratec.Global.ResourceHelper.ResourceManager["INV.REP_QC.CUS_IDX_NAME"] });
            // The empty VALUE entry means that no local data source is used. GetCtrlXMl then
            // writes SqlContent instead of LocalDataID and RowFilter.
            dt.Rows.Add(new object[] { "", Priratec.Global.ResourceHelper.ResourceManager["SYS.ALTNEWAlert.AUTO_SET"] });

            // VALUE is what GetCtrlXMl writes as LocalDataID and what SetCtrlXML looks for when it
            // restores a selection.
            cbQWLocalDataID.DataSource = dt;
            cbQWLocalDataID.DisplayMember = "NAME";
            cbQWLocalDataID.ValueMember = "VALUE";
        }

        /// <summary>
        /// Copies a CTRL_XML string into the control-type radios and option panels. It is the
        /// reader for what GetCtrlXMl and GetFaceFld write.
        /// </summary>
        private void SetCtrlXML(string xml)
        {
            // An empty or null XML clears every option field and selects the first local-data
            // entry. The radio choice is left unchanged.
            if (string.IsNullOrEmpty(xml))
            {
                btnSqlTest.Tag = "";
                txtQWTableName.Text = "";
                txtQWSelectField.Text = "";
                txtQWReturnField.Text = "";
                txtQWDisplayField.Text = "";
                txtQWSqlContent.Text = "";
                txtQWLocateField.Text = "";
                txtCBItem.Text = "";
                chkDisplayTime.Checked = false;
                // Index 0 is the first entry of whichever local-data list is bound at the time.
                cbQWLocalDataID.SelectedIndex = 0;
                return;
            }

            // The root element's Type attribute selects the radio. A Type value matching no branch
            // leaves the radios as they were.
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            XmlNode rootNode = doc.FirstChild;
            // A root without a Type attribute throws here, as does XML that fails to parse in
            // LoadXml.
            string text = rootNode.Attributes["Type"].Value;
            if (text.ToString() == "TextBox")
            {
                rbCtrlType1.Checked = true;
            }
            else if (text.ToString() == "TextBox4Button")
            {
                rbCtrlType2.Checked = true;
                // The writers spell the options element "Atrributes", and this lookup uses the
                // same spelling, so the two must stay identical. The "//" path searches the whole
                // document.
                XmlNode argumentNodes = rootNode.SelectSingleNode("//Atrributes");
                // Options are Add elements with Name and Value attributes. Unknown names are
                // ignored, so the order of the options does not matter.
                foreach (XmlNode argumentNode in argumentNodes.ChildNodes)
                {
                    string argumentName = argumentNode.Attributes["Name"].Value;
                    string argumentValue = argumentNode.Attributes["Value"].Value;
                    if (argumentName == "TableName")
                    {
                        txtQWTableName.Text = argumentValue;
                    }
                    else if (argumentName == "SelectField")
                    {
                        txtQWSelectField.Text = argumentValue;
                    }
                    else if (argumentName == "ReturnField")
                    {
                        txtQWReturnField.Text = argumentValue;
                    }
                    else if (argumentName == "DisplayField")
                    {
                        txtQWDisplayField.Text = argumentValue;
                    }
                    else if (argumentName == "LocateField")
                    {
                        txtQWLocateField.Text = argumentValue;
                    }
                    else if (argumentName == "LocateType")
                    {
                        if (argumentValue == "Date")
                        {
                            cbQWLocateType.SelectedIndex = 0;
                        }
                        else
                        {
                            cbQWLocateType.SelectedIndex = 1;
                        }
                    }
                    else if (argumentName == "LocalDataID")
                    {
                        // Selects the list entry whose VALUE matches. When nothing matches, the
                        // current selection stays.
                        DataTable dt = cbQWLocalDataID.DataSource as DataTable;
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (dt.Rows[i]["VALUE"].ToString() == argumentValue)
                            {
                                cbQWLocalDataID.SelectedIndex = i;
                            }
                        }
                    }
                    else if (argumentName == "SqlContent" || argumentName == "RowFilter")
                    {
                        // Turns "&lt;" and "&gt;" still present after XML parsing back into "<"
                        // and ">", so the box shows plain comparison operators.
                        txtQWSqlContent.Text = argumentValue.Replace("&lt;", "<").Replace("&gt;", ">");
                        // SqlContent is written only when no local data source is used, so reading
                        // it selects the empty "no local data" entry. A RowFilter is paired with a
                        // LocalDataID entry read on its own.
                        if (argumentName == "SqlContent")
                        {
                            cbQWLocalDataID.SelectedValue = "";
                        }
                    }
                    else if (argumentName == "QueryWinString")
                    {
                        // In web-form mode the query-window string lives in the Test button's Tag
                        // until GetCtrlXMl writes it out again.
                        btnSqlTest.Tag = argumentValue;
                    }
                }
            }
            else if (text.ToString() == "ComboBox")
            {
                rbCtrlType3.Checked = true;
                // ComboBox items are kept as a single Collection value and shown unchanged in
                // txtCBItem.
                XmlNode argumentNodes = rootNode.SelectSingleNode("//Atrributes");
                foreach (XmlNode argumentNode in argumentNodes.ChildNodes)
                {
                    string argumentName = argumentNode.Attributes["Name"].Value;
                    string argumentValue = argumentNode.Attributes["Value"].Value;
                    if (argumentName == "Collection")
                    {
                        txtCBItem.Text = argumentValue;
                    }
                }
            }
            else if (text.ToString() == "CheckBox")
            {
                this.rbCtrlType4.Checked = true;
            }
            else if (text.ToString() == "DateTimePicker")
            {
                this.rbCtrlType5.Checked = true;
                // Only DisplayTime matters for a date picker; "T" checks the box and any other
                // value clears it.
                XmlNode argumentNodes = rootNode.SelectSingleNode("//Atrributes");
                foreach (XmlNode argumentNode in argumentNodes.ChildNodes)
                {
                    string argumentName = argumentNode.Attributes["Name"].Value;
                    string argumentValue = argumentNode.Attributes["Value"].Value;
                    if (argumentName == "DisplayTime")
                    {
                        this.chkDisplayTime.Checked = argumentValue == "T";
                    }
                }
            }
            else if (text.ToString() == "Image")
            {
                this.rbCtrlType6.Checked = true;
            }
            else if (text == "File")
            {
                this.rbCtrlType7.Checked = true;
            }
        }

        /// <summary>
        /// 保存界面控件信息至XML格式
        /// </summary>
        private void GetCtrlXMl()
        {
            // Builds the CTRL_XML of the current grid row from the radios and option fields and
            // commits it. Nothing happens when the grid has no current row.
            if (BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Position >= 0 && BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Current != null)
            {
                DataRowView drv = (DataRowView)BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Current;
                if (drv != null)
                {
                    StringBuilder sb = new StringBuilder();
                    using (StringWriter stringWriter = new StringWriter(sb))
                    {
                        // FieldName comes from the name text box bound to the same row, so it
                        // matches FLD_NAME once bindings have pushed the value.
                        stringWriter.Write("<DefineControl FieldName=\"" + txtFldName.Text + "\" ");
                        // TableName follows FLD_FLAG, as in GetFaceFld: "1" selects the head table
                        // and anything else the body table.
                        if (drv["FLD_FLAG"].ToString() == "1")
                        {
                            stringWriter.Write(" TableName=\"" + _headTableName + "\" ");
                        }
                        else
                        {
                            stringWriter.Write(" TableName=\"" + _bodyTableName + "\" ");
                        }
                        // The first checked radio wins. If none is checked, the root element is
                        // closed with no Type attribute, which SetCtrlXML cannot read later.
                        if (rbCtrlType1.Checked)
                        {
                            stringWriter.Write("Type=\"TextBox\" >");
                        }
                        else if (rbCtrlType2.Checked)
                        {
                            stringWriter.Write("Type=\"TextBox4Button\" >");
                            stringWriter.WriteLine("<Atrributes>");
                            stringWriter.WriteLine("<Add Name=\"TableName\" Value=\"" + System.Security.SecurityElement.Escape(txtQWTableName.Text) + "\" />");
                            stringWriter.WriteLine("<Add Name=\"SelectField\" Value=\"" + System.Security.SecurityElement.Escape(txtQWSelectField.Text) + "\" />");
                            stringWriter.WriteLine("<Add Name=\"ReturnField\" Value=\"" + System.Security.SecurityElement.Escape(txtQWReturnField.Text) + "\" />");
                            stringWriter.WriteLine("<Add Name=\"DisplayField\" Value=\"" + System.Security.SecurityElement.Escape(txtQWDisplayField.Text) + "\" />");
                            stringWriter.WriteLine("<Add Name=\"LocateField\" Value=\"" + System.Security.SecurityElement.Escape(txtQWLocateField.Text) + "\" />");
                            // Only web-form mode stores the query-window string taken from the
                            // Test button's Tag.
                            if (forWebForm)
                            {
                                stringWriter.WriteLine("<Add Name=\"QueryWinString\" Value=\"" + System.Security.SecurityElement.Escape(Convert.ToString(btnSqlTest.Tag)) + "\" />");
                            }
                            if (cbQWLocateType.SelectedIndex == 0)
                            {
                                stringWriter.WriteLine("<Add Name=\"LocateType\" Value=\"Date\" />");
                            }
                            else
                            {
                                stringWriter.WriteLine("<Add Name=\"LocateType\" Value=\"String\" />");
                            }
                            // A chosen local data source stores its id and the box text as
                            // RowFilter; otherwise the box text is stored as SqlContent.
                            // SetCtrlXML relies on this split to restore the selection.
                            if (Convert.ToString(cbQWLocalDataID.SelectedValue) != "")
                            {
                                stringWriter.WriteLine("<Add Name=\"LocalDataID\" Value=\"" + cbQWLocalDataID.SelectedValue + "\" />");
                                stringWriter.WriteLine("<Add Name=\"RowFilter\" Value=\"" + System.Security.SecurityElement.Escape(txtQWSqlContent.Text) + "\" />");
                            }
                            else
                            {
                                stringWriter.WriteLine("<Add Name=\"SqlContent\" Value=\"" + System.Security.SecurityElement.Escape(txtQWSqlContent.Text) + "\" />");
                            }
                            stringWriter.WriteLine("</Atrributes>");
                        }
                        else if (rbCtrlType3.Checked)
                        {
                            stringWriter.Write("Type=\"ComboBox\">");
                            stringWriter.WriteLine("<Atrributes>");
                            stringWriter.WriteLine("<Add Name=\"Collection\" Value=\"" + System.Security.SecurityElement.Escape(txtCBItem.Text) + "\" />");
                            stringWriter.WriteLine("</Atrributes>");
                        }
                        else if (rbCtrlType4.Checked)
                        {
                            stringWriter.Write("Type=\"CheckBox\">");
                        }
                        else if (rbCtrlType5.Checked)
                        {
                            stringWriter.Write("Type=\"DateTimePicker\">");
                            stringWriter.WriteLine("<Atrributes>");
                            stringWriter.WriteLine("<Add Name=\"DisplayTime\" Value=\"" + (chkDisplayTime.Checked ? "T" : "F") + "\" />");
                            stringWriter.WriteLine("</Atrributes>");
                        }
                        else if (rbCtrlType6.Checked)
                        {
                            stringWriter.Write("Type=\"Image\">");
                        }
                        else if (rbCtrlType7.Checked)
                        {
                            stringWriter.Write("Type=\"File\">");
                        }
                        stringWriter.WriteLine("</DefineControl>");
                    }

                    // Ending the edit pushes the XML into the DataRow so that it is saved with the
                    // record.
                    drv["CTRL_XML"] = sb.ToString();
                    BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].EndCurrentEdit();
                }
            }
        }

        /// <summary>
        /// Shows at most one options panel, docked to fill: query window, combo box or date picker.
        /// Other control types show none.
        /// </summary>
        private void DisplayCtrl()
        {
            // All three panels are hidden first, so switching types never leaves two panels
            // visible.
            pnlQueryWin.Visible = false;
            pnlCombox.Visible = false;
            pnlDateTime.Visible = false;
            if (rbCtrlType2.Checked)
            {
                pnlQueryWin.Dock = DockStyle.Fill;
                pnlQueryWin.Visible = true;
            }
            else if (rbCtrlType3.Checked)
            {
                pnlCombox.Dock = DockStyle.Fill;
                pnlCombox.Visible = true;
            }
            else if (rbCtrlType5.Checked)
            {
                pnlDateTime.Dock = DockStyle.Fill;
                pnlDateTime.Visible = true;
            }

        }

        #region BO事件

        /// <summary>
        /// Sets the column defaults that new MF_DEF and TF_DEF rows receive on each refresh. New
        /// rows added through the binding managers pick these values up.
        /// </summary>
        private void chbkey1_CmdRefresh(object sender, EventArgs e)
        {
            chbkey1.EditDataSet.Tables["MF_DEF"].Columns["DEF_NO"].DefaultValue = "";
            // A column count of 3 is also the value txtColCount_Leave falls back to.
            chbkey1.EditDataSet.Tables["MF_DEF"].Columns["COL_COUNT"].DefaultValue = "3";
            chbkey1.EditDataSet.Tables["MF_DEF"].Columns["PGM"].DefaultValue = _bilPgm;

            chbkey1.EditDataSet.Tables["TF_DEF"].Columns["NS_NO"].DefaultValue = "";
            // New fields default to the head side ("1"), type A, length 10, FLD_NULL "T" and span
            // 1.
            chbkey1.EditDataSet.Tables["TF_DEF"].Columns["FLD_FLAG"].DefaultValue = "1";
            chbkey1.EditDataSet.Tables["TF_DEF"].Columns["FLD_NAME"].DefaultValue = "";
            chbkey1.EditDataSet.Tables["TF_DEF"].Columns["FLD_TYPE"].DefaultValue = "A";
            chbkey1.EditDataSet.Tables["TF_DEF"].Columns["FLD_LEN"].DefaultValue = 10;
            chbkey1.EditDataSet.Tables["TF_DEF"].Columns["FLD_NULL"].DefaultValue = "T";
            chbkey1.EditDataSet.Tables["TF_DEF"].Columns["COL_SPAN"].DefaultValue = 1;
        }

        private void chbkey1_CmdBeforeLoad(object sender, CKeyEventArgs e)
        {

        }

        /// <summary>
        /// Gives a new header record a fresh GUID as DEF_NO and sorts its detail view by FLD_INDEX,
        /// so the grid order follows the index numbers.
        /// </summary>
        private void chbkey1_CmdAdd(object sender, EventArgs e)
        {
            // The current MF_DEF row is the one the key control has just added.
            DataRowView drv = (DataRowView)BindingContext[chbkey1.EditDataSet, chbkey1.EditDataSet.Tables["MF_DEF"].TableName].Current;
            drv["DEF_NO"] = System.Guid.NewGuid();
            ((DataView)((CurrencyManager)BindingContext[chbkey1.EditDataSet, "MF_DEF.MF_DEFTF_DEF"]).List).Sort = "FLD_INDEX";
        }

        /// <summary>
        /// Runs each time the key control rebinds its data. The type combo is rebound, and the
        /// grid's position handler is removed before it is added, so repeated binds never attach it
        /// twice.
        /// </summary>
        private void chbkey1_AfterDataBind(object sender, CKeyEventArgs e)
        {
            // Clearing first avoids stacking a second binding on cbFldType after each rebind.
            cbFldType.DataBindings.Clear();
            cbFldType.DataBindings.Add(new Binding("SelectedValue", e.EditDataSet, "MF_DEF.MF_DEFTF_DEF.FLD_TYPE"));

            // Removing a handler that is not attached does nothing, so this line is safe on the
            // first bind too.
            BindingContext[e.EditDataSet, "MF_DEF.MF_DEFTF_DEF"].PositionChanged -= new EventHandler(DefineEditor_PositionChanged);
            BindingContext[e.EditDataSet, "MF_DEF.MF_DEFTF_DEF"].PositionChanged += new EventHandler(DefineEditor_PositionChanged);

            ((DataView)((CurrencyManager)BindingContext[chbkey1.EditDataSet, "MF_DEF.MF_DEFTF_DEF"]).List).Sort = "FLD_INDEX";

            // Called directly so that the side panels show the first row right after binding,
            // before any user navigation.
            DefineEditor_PositionChanged(null, null);
        }

        /// <summary>
        /// Checks the record before the key control saves it. The first failure shows a message or
        /// a grid error, sets CanSave to false and stops.
        /// </summary>
        private void chbkey1_CmdBeforeSave(object sender, CKeyEventArgs e)
        {
            // Both binding managers end their edits so that values still in text boxes are inside
            // the DataRows before they are checked.
            BindingContext[chbkey1.EditDataSet, chbkey1.DataMember].EndCurrentEdit();
            BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].EndCurrentEdit();

            // A record with no field rows cannot be saved.
            if (chbkey1.EditDataSet.Tables["TF_DEF"].Select().Length == 0)
            {
                CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager["COMMON.HINT.DATANOTNULL"]);
                chbkey1.CanSave = false;
                return;
            }

            // In web-form mode the table names come from DefineHelper for the record's PGM. Every
            // row's TABLE_NAME is set to that table plus "_Z".
            if (forWebForm)
            {
                string pgm = chbkey1.EditDataSet.Tables["MF_DEF"].Rows[0]["PGM"].ToString();
                if (DefineHelper.DefineInfo.ContainsKey(pgm))
                {
                    _headTableName = DefineHelper.DefineInfo[pgm].HeadTableName;
                    _bodyTableName = DefineHelper.DefineInfo[pgm].BodyTableName;

                    foreach (var row in chbkey1.EditDataSet.Tables["TF_DEF"].Select(""))
                    {
                        row["TABLE_NAME"] = row["FLD_FLAG"].ToString() == "1" ? _headTableName + "_Z" : _bodyTableName + "_Z";
                    }
                }
            }

            DataTable headerColumns = null;
            DataTable bodyColumns = null;

            // The condition 1<>1 returns no rows, only the schema. Its column list is used to
            // reject field names that already exist in the physical table.
            string sql = "SELECT * FROM " + _headTableName + " WHERE 1<>1";
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("SQLSTRING", sql);
            Priratec.Common.CommonVar.PriratecDataSet result = CDataSetDataManager.GetDataSet("Query_Service.rem", param);
            headerColumns = result.Tables[0];

            // The body schema is fetched only when there is a body table; otherwise bodyColumns
            // stays null and the body check is skipped.
            if (!string.IsNullOrEmpty(_bodyTableName))
            {
                sql = "SELECT * FROM " + _bodyTableName + " WHERE 1<>1";
                param = new Dictionary<string, object>();
                param.Add("SQLSTRING", sql);
                result = CDataSetDataManager.GetDataSet("Query_Service.rem", param);
                bodyColumns = result.Tables[0];
            }

            // Rows are taken in the grid's current sort order, so the index i used with
            // SetDataGridError points to the same grid row.
            string sort = ((DataView)((CurrencyManager)BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember]).List).Sort;
            DataRow[] rows = chbkey1.EditDataSet.Tables["TF_DEF"].Select("", sort);
            for (int i = 0; i < rows.Length; i++)
            {
                // Only live rows are checked and labelled; deleted or detached rows are passed
                // over.
                if (rows[i].RowState != DataRowState.Deleted && rows[i].RowState != DataRowState.Detached)
                {
                    if (string.IsNullOrEmpty(rows[i]["FLD_NAME"].ToString()))
                    {
                        CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager["COMMON.HINT.FIELDNAMENOTNULL"]);
                        chbkey1.CanSave = false;
                        return;
                    }

                    // An empty NS_NO is marked on the grid row's FLD_NAME cell, not shown in a
                    // message box.
                    if (string.IsNullOrEmpty(rows[i]["NS_NO"].ToString()))
                    {
                        ErrorAssistant.SetDataGridError(cDataGrid1, i, "FLD_NAME", Priratec.Global.ResourceHelper.ResourceManager["SYS.DEF_NS.ALERT_TEXT1"]);
                        chbkey1.CanSave = false;
                        return;
                    }

                    // Type A rows need a length, because the default-length check below converts
                    // FLD_LEN to an integer.
                    if (rows[i]["FLD_TYPE"].ToString() == "A" && string.IsNullOrEmpty(rows[i]["FLD_LEN"].ToString()))
                    {
                        CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager["SYS.DICT_FLD.FLD_NAME"] + "[" + rows[i]["FLD_NAME"].ToString() + "] " + Priratec.Global.ResourceHelper.ResourceManager["COMMON.HINT.ENTER_FIELD_LENGTH"]);
                        chbkey1.CanSave = false;
                        return;
                    }

                    // Rejects a default longer than the field. For example, FLD_LEN 10 and an
                    // 11-character default fail here.
                    if (rows[i]["FLD_TYPE"].ToString() == "A" && rows[i]["FLD_DEFAULT"].ToString().Length > Convert.ToInt32(rows[i]["FLD_LEN"]))
                    {
                        CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager["SYS.DICT_FLD.FLD_NAME"] + "[" + rows[i]["FLD_NAME"].ToString() + "] " + Priratec.Global.ResourceHelper.ResourceManager["COMMON.HINT.LENGTH_DEF_VALUE"]);
                        chbkey1.CanSave = false;
                        return;
                    }

                    // A head field may not repeat a head-table column; a body field may not repeat
                    // a body-table column.
                    if (rows[i]["FLD_FLAG"].ToString() == "1")
                    {
                        if (headerColumns.Columns.Contains(rows[i]["FLD_NAME"].ToString()))
                        {
                            ErrorAssistant.SetDataGridError(cDataGrid1, i, "FLD_NAME", Priratec.Global.ResourceHelper.ResourceManager["SYS.DICT_FLD.FLD_NAME"] + "[" + rows[i]["FLD_NAME"].ToString() + "] " + Priratec.Global.ResourceHelper.ResourceManager["COMMON.HINT.THE"] + "[" + _headTableName + "]" + Priratec.Global.ResourceHelper.ResourceManager["COMMON.HINT.EXISTED"]);

                            chbkey1.CanSave = false;
                            return;
                        }
                    }
                    else
                    {
                        if (bodyColumns != null &&bodyColumns.Columns.Contains(rows[i]["FLD_NAME"].ToString()))
                        {
                            ErrorAssistant.SetDataGridError(cDataGrid1, i, "FLD_NAME", Priratec.Global.ResourceHelper.ResourceManager["SYS.DICT_FLD.FLD_NAME"] + "[" + rows[i]["FLD_NAME"].ToString() + "] " + Priratec.Global.ResourceHelper.ResourceManager["COMMON.HINT.THE"] + "[" + _bodyTableName + "]" + Priratec.Global.ResourceHelper.ResourceManager["COMMON.HINT.EXISTED"]);
                            chbkey1.CanSave = false;
                            return;
                        }
                    }

                    // Rows that pass every check get TABLE_NAME set to the target table name plus
                    // "_Z".
                    rows[i]["TABLE_NAME"] = rows[i]["FLD_FLAG"].ToString() == "1" ? _headTableName + "_Z" : _bodyTableName + "_Z";
                }
            }
        }

        /// <summary>
        /// Closes the host dialog with OK. The code assumes the key control's parent is a CMForm.
        /// </summary>
        private void chbkey1_CmdClose(object sender, EventArgs e)
        {
            ((CMForm)chbkey1.Parent).DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void chbkey1_CmdAfterLoad(object sender, CKeyEventArgs e)
        {

        }

        /// <summary>
        /// Sets fixed rights for the key control: insert, export, field and property allowed;
        /// amount, cost, quantity and unit price set to None. It then points the control at the
        /// existing MF_DEF record for this program, if one exists.
        /// </summary>
        private void chbkey1_KeyInit(object sender, CKeyEventArgs e)
        {
            Priratec.Common.CommonVar.Rights.AdvanceRights keyRight = new Priratec.Common.CommonVar.Rights.AdvanceRights();
            keyRight.Amount = Priratec.Common.CommonVar.Rights.ReadWriteRightsType.None;
            keyRight.Cost = Priratec.Common.CommonVar.Rights.ReadWriteRightsType.None;
            keyRight.Delete = Priratec.Common.CommonVar.Rights.RangeRightsType.None;
            keyRight.Export = true;
            keyRight.Field = true;
            keyRight.Insert = true;
            keyRight.Lock = Priratec.Common.CommonVar.Rights.RangeRightsType.None;
            keyRight.Print = Priratec.Common.CommonVar.Rights.RangeRightsType.None;
            keyRight.Property = true;
            keyRight.QTY = Priratec.Common.CommonVar.Rights.ReadWriteRightsType.None;
            keyRight.Query = Priratec.Common.CommonVar.Rights.RangeRightsType.None;
            keyRight.UnitPrice = Priratec.Common.CommonVar.Rights.ReadWriteRightsType.None;
            keyRight.Update = Priratec.Common.CommonVar.Rights.RangeRightsType.None;
            chbkey1.FormRights = keyRight;

            // Single quotes in the program id are doubled so the value stays inside its string
            // literal. A null id becomes an empty string.
            string sql = "SELECT DEF_NO FROM MF_DEF WHERE PGM='" + (_bilPgm ?? "").Replace("'", "''") + "'";
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("SQLSTRING", sql);
            param.Add("CONNECTION", "SunSystem");
            Priratec.Common.CommonVar.PriratecDataSet result = CDataSetDataManager.GetDataSet("Query_Service.rem", param);
            // When the program already has a record, its DEF_NO becomes the key the control loads.
            // Otherwise nothing is preset.
            if (result.Tables[0].Rows.Count > 0)
            {
                chbkey1.fPKFieldRows = "DEF_NO=" + result.Tables[0].Rows[0]["DEF_NO"].ToString();
            }
        }

        /// <summary>
        /// Runs before DefineEditor_Load, so forWebForm is already set when the load handler reads
        /// it.
        /// </summary>
        private void chbkey1_Load(object sender, EventArgs e)
        {
            // Any parent other than a CMForm counts as web-form mode.
            forWebForm = !(this.Parent is CMForm);

            if (forWebForm)
            {
                // Limits the lookup to programs known to DefineHelper. The leading NULL keeps the
                // list valid when there are none: "IN (NULL)" is legal and matches nothing, while
                // "IN ()" would not parse.
                chbkey1.fSQLWhere = " WHERE PGM IN (NULL";
                foreach (var item in DefineHelper.DefineInfo)
                {
                    chbkey1.fSQLWhere += ",'" + item.Key.Replace("'", "''") + "'";
                }
                // For example, programs A and B give " WHERE PGM IN (NULL,'A','B')".
                chbkey1.fSQLWhere += ")";
            }
        }

        #endregion

        /// <summary>
        /// Deletes through the grid's own DeleteRows when a row delete is requested.
        /// </summary>
        private void cDataGrid1_DBGridCustomRowDelete(object sender, GridRowDeleteEventArgs e)
        {
            cDataGrid1.DeleteRows();
        }

        /// <summary>
        /// The sort by FLD_INDEX is set again before each grid refresh so the displayed order stays
        /// the index order.
        /// </summary>
        private void cDataGrid1_BeforeRefresh(object sender, EventArgs e)
        {
            ((DataView)((CurrencyManager)BindingContext[chbkey1.EditDataSet, "MF_DEF.MF_DEFTF_DEF"]).List).Sort = "FLD_INDEX";
        }

        /// <summary>
        /// After each refresh, attaches text formatters to the FLD_FLAG and FLD_NAME columns and
        /// sets fixed widths for the four visible columns.
        /// </summary>
        private void cDataGrid1_AfterRefresh(object sender, EventArgs e)
        {
            CGridTextBoxColumn fldFlag = (CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["FLD_FLAG"];
            fldFlag.FormatText += new FormatTextEventHandler(_fldFlag_FormatText);
            fldFlag.Width = 50;

            CGridTextBoxColumn fldName = (CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["FLD_NAME"];
            fldName.FormatText += new FormatTextEventHandler(_fldName_FormatText);
            fldName.Width = 90;

            cDataGrid1.DBGridTableStyle.GridColumnStyles["FLD_TYPE"].Width = 60;
            cDataGrid1.DBGridTableStyle.GridColumnStyles["STOP_ID"].Width = 50;
        }

        /// <summary>
        /// Shows imported face fields (marker "T" from GetFaceFld) in blue. The column check guards
        /// tables that lack the marker column.
        /// </summary>
        private void _fldName_FormatText(object sender, FormatTextArgs e)
        {
            if (e.Current.Row.Table.Columns.Contains("PRIRATEC") && e.Current.Row["PRIRATEC"].ToString() == "T")
            {
                SolidBrush solidBrush = new SolidBrush(Color.Blue);
                e.ForeBrush = solidBrush;
            }
        }

        /// <summary>
        /// Adds a blank field row after two checks: the record must name a program, and no existing
        /// row may have an empty name.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Reads PGM from the first MF_DEF row, so a header row must already exist.
            if (string.IsNullOrEmpty(chbkey1.EditDataSet.Tables["MF_DEF"].Rows[0]["PGM"].ToString()))
            {
                CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager["INV.HINT.BIL_NO_ERROR"]);
                return;
            }

            // ISNULL treats missing names as empty, so rows whose name is null are also caught.
            if (chbkey1.EditDataSet.Tables["TF_DEF"].Select("ISNULL(FLD_NAME,'')=''").Length > 0)
            {
                CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager["SYS.HINT.INPUT_FLD_NAME"]);
                return;
            }

            // The detail group boxes are enabled because the new row is about to become current.
            groupBox1.Enabled = true;
            groupBox2.Enabled = true;
            BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].AddNew();
            DataRowView drv = (DataRowView)BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Current;
            // The index is the highest FLD_INDEX plus one, or 1 for an empty table, as in
            // GetFaceFld.
            drv["FLD_INDEX"] = chbkey1.EditDataSet.Tables["TF_DEF"].Select().Length > 0 ? Convert.ToInt32(chbkey1.EditDataSet.Tables["TF_DEF"].Select("", "FLD_INDEX DESC")[0]["FLD_INDEX"]) + 1 : 1;

            BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].EndCurrentEdit();

            // A new field starts as a TextBox. GetCtrlXMl then gives the new row a CTRL_XML
            // straight away.
            this.rbCtrlType1.Checked = true;
            GetCtrlXMl();
        }

        /// <summary>
        /// Deletes the current grid row, if there is one, and commits through the binding manager.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Position >= 0 && BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Current != null)
            {
                DataRowView drv = (DataRowView)BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Current;
                drv.Delete();
                BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].EndCurrentEdit();
            }
        }

        /// <summary>
        /// 单元格位置改変
        /// </summary>
        private void DefineEditor_PositionChanged(object sender, EventArgs e)
        {
            // Set before the controls are filled, so the radio handler knows the change comes from
            // loading a row and not from the user.
            _positionChanged = true;

            // Without a current row the panels keep their last state; only the flag is reset.
            if (BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Position >= 0 && BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Current != null)
            {
                DataRowView drv = (DataRowView)BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Current;
                if (drv != null)
                {
                    groupBox1.Enabled = true;
                    groupBox2.Enabled = true;

                    // For date fields, FLD_DEFAULT tokens map to combo items 0 to 2, and any other
                    // value clears the selection. cbDefaultValue_SelectedIndexChanged uses the
                    // reverse mapping.
                    if (drv["FLD_TYPE"].ToString() == "D")
                    {
                        if (drv["FLD_DEFAULT"].ToString() == "@NOW")
                        {
                            cbDefaultValue.SelectedIndex = 0;
                        }
                        else if (drv["FLD_DEFAULT"].ToString() == "@MONTH_START")
                        {
                            cbDefaultValue.SelectedIndex = 1;
                        }
                        else if (drv["FLD_DEFAULT"].ToString() == "@MONTH_END")
                        {
                            cbDefaultValue.SelectedIndex = 2;
                        }
                        else
                        {
                            cbDefaultValue.SelectedIndex = -1;
                        }
                    }
                    else if (drv["FLD_TYPE"].ToString() == "L")
                    {
                        chkDefaultValue.Checked = drv["FLD_DEFAULT"].ToString() == "T";
                    }

                    // The XML is loaded before DisplayCtrl, so the panel shown matches the
                    // restored radio choice.
                    SetCtrlXML(drv["CTRL_XML"].ToString());

                    DisplayCtrl();

                    // Rows that exist in the source (Unchanged or Modified) keep side, type and
                    // name locked. Added rows stay fully editable.
                    if (drv.Row.RowState == DataRowState.Modified || drv.Row.RowState == DataRowState.Unchanged)
                    {
                        cbFldFlag.Enabled = false;
                        cbFldType.Enabled = false;
                        txtFldName.ReadOnly = true;
                    }
                    else
                    {
                        cbFldFlag.Enabled = true;
                        cbFldType.Enabled = true;
                        txtFldName.ReadOnly = false;
                    }
                }
            }

            // Cleared at the end so later radio clicks by the user rebuild CTRL_XML again.
            _positionChanged = false;
        }

        /// <summary>
        /// Enables the control types and the default-value editor that fit the selected field type.
        /// It runs when the user picks a type and also when binding sets the value.
        /// </summary>
        private void cbFldType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A length can be entered only for type A.
            if (Convert.ToString(cbFldType.SelectedValue) == "A")
            {
                txtFldLen.Enabled = true;
            }
            else
            {
                txtFldLen.Enabled = false;
            }

            // Every radio and default editor is switched off first; exactly one branch below turns
            // on the allowed set. An unknown or empty type leaves everything off.
            rbCtrlType1.Enabled = false;
            rbCtrlType2.Enabled = false;
            rbCtrlType3.Enabled = false;
            rbCtrlType4.Enabled = false;
            rbCtrlType5.Enabled = false;
            rbCtrlType6.Enabled = false;
            rbCtrlType7.Enabled = false;

            txtDefaultValue.Visible = false;
            cbDefaultValue.Visible = false;
            chkDefaultValue.Visible = false;

            // Text and number types allow TextBox, query window or ComboBox, with a free-text
            // default. L allows only CheckBox, D only DateTimePicker with the default combo, G
            // only Image and F only File.
            if (Convert.ToString(cbFldType.SelectedValue) == "I"
                || Convert.ToString(cbFldType.SelectedValue) == "A"
                || Convert.ToString(cbFldType.SelectedValue) == "N"
                || Convert.ToString(cbFldType.SelectedValue) == "#"
                || Convert.ToString(cbFldType.SelectedValue) == "M"
                || Convert.ToString(cbFldType.SelectedValue) == "E"
                || Convert.ToString(cbFldType.SelectedValue) == "J")
            {
                rbCtrlType1.Enabled = true;
                rbCtrlType2.Enabled = true;
                rbCtrlType3.Enabled = true;
                txtDefaultValue.Visible = true;
            }
            else if (Convert.ToString(cbFldType.SelectedValue) == "L")
            {
                rbCtrlType4.Enabled = true;
                chkDefaultValue.Visible = true;
            }
            else if (Convert.ToString(cbFldType.SelectedValue) == "D")
            {
                rbCtrlType5.Enabled = true;
                cbDefaultValue.Visible = true;
            }
            else if (Convert.ToString(cbFldType.SelectedValue) == "G")
            {
                rbCtrlType6.Enabled = true;
                txtDefaultValue.Visible = true;
            }
            else if (Convert.ToString(cbFldType.SelectedValue) == "F")
            {
                rbCtrlType7.Enabled = true;
                txtDefaultValue.Visible = true;
            }
        }

        /// <summary>
        /// Rebuilds CTRL_XML only when the text actually changed since focus entered, comparing
        /// against OldText.
        /// </summary>
        private void txtQWTableName_Leave(object sender, EventArgs e)
        {
            if (this.txtQWTableName.Text != this.txtQWTableName.OldText)
            {
                GetCtrlXMl();
            }
        }

        private void txtQWSelectField_Leave(object sender, EventArgs e)
        {
            if (this.txtQWSelectField.Text != this.txtQWSelectField.OldText)
            {
                GetCtrlXMl();
            }
        }

        private void txtQWReturnField_Leave(object sender, EventArgs e)
        {
            if (this.txtQWReturnField.Text != this.txtQWReturnField.OldText)
            {
                GetCtrlXMl();
            }
        }

        private void txtCBItem_Leave(object sender, EventArgs e)
        {
            if (this.txtCBItem.Text != this.txtCBItem.OldText)
            {
                GetCtrlXMl();
            }
        }

        /// <summary>
        /// Each change of the display-time box rewrites the XML; SetCtrlXML may trigger this too
        /// when it restores a row.
        /// </summary>
        private void chkDisplayTime_CheckedChanged(object sender, EventArgs e)
        {
            GetCtrlXMl();
        }

        /// <summary>
        /// Shows the flag codes as resource captions: "1" for head and "2" for body. Any other
        /// value is shown unchanged.
        /// </summary>
        private void _fldFlag_FormatText(object sender, FormatTextArgs e)
        {
            if (e.ValueMember.ToString() == "1")
            {
                e.DisplayMember = Priratec.Global.ResourceHelper.ResourceManager["SYS.SYSAUDITSUB.BT"];
            }
            else if (e.ValueMember.ToString() == "2")
            {

                e.DisplayMember = Priratec.Global.ResourceHelper.ResourceManager["COMMON.HINT.TABLEBODY"];
            }
        }

        /// <summary>
        /// The Test button does two jobs. In web-form mode it edits the query-window string kept in
        /// its Tag; on the desktop it runs the SQL from the box on the server.
        /// </summary>
        private void btnSqlTest_Click(object sender, EventArgs e)
        {
            try
            {
                // The string is written back to the Tag and into CTRL_XML only when the dialog
                // returns OK.
                if (forWebForm)
                {
                    using (Priratec.Design.UI.DesQueryWinStringEditorDialog dialog = new Priratec.Design.UI.DesQueryWinStringEditorDialog())
                    {
                        dialog.QueryWinString = Convert.ToString(btnSqlTest.Tag);
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            btnSqlTest.Tag = dialog.QueryWinString;
                            GetCtrlXMl();
                        }
                    }
                }
                else
                {
                    // The text goes through CKeyHelper.ChangeToNull before it is sent. Only
                    // success or failure of the run is reported; the returned data is discarded.
                    string sql = CKeyHelper.ChangeToNull(txtQWSqlContent.Text);
                    Dictionary<string, object> param = new Dictionary<string, object>();
                    param.Add("SQLSTRING", sql);
                    CDataSetDataManager.GetDataSet("Query_Service.rem", param);
                    CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager["COMMON.HINT.RUNSQL_SUCC"]);
                }
            }
            catch (Exception ex)
            {
                // Any failure, from either branch, is shown with the exception message as detail.
                CMessageBox.ShowDetail(Priratec.Global.ResourceHelper.ResourceManager["COMMON.HINT.RUNSQL_FAIL"], ex.Message);
            }
        }

        /// <summary>
        /// Same change check as the other leave handlers; text inserted by the ':' popup is also
        /// written when the box loses focus.
        /// </summary>
        private void txtQWSqlContent_Leave(object sender, EventArgs e)
        {
            if (this.txtQWSqlContent.Text != this.txtQWSqlContent.OldText)
            {
                GetCtrlXMl();
            }
        }

        private void txtQWLocateField_Leave(object sender, EventArgs e)
        {
            if (this.txtQWLocateField.Text != this.txtQWLocateField.OldText)
            {
                GetCtrlXMl();
            }
        }

        /// <summary>
        /// The locate type has no old-value check, so leaving the combo always rebuilds CTRL_XML.
        /// </summary>
        private void cbQWLocateType_Leave(object sender, EventArgs e)
        {
            GetCtrlXMl();
        }

        /// <summary>
        /// Shared by all seven control-type radios. It always switches the visible options panel
        /// but writes CTRL_XML only for user changes, not while a row is being loaded.
        /// </summary>
        private void rbCtrlType1_CheckedChanged(object sender, EventArgs e)
        {
            DisplayCtrl();

            // Without this guard, checking a radio during SetCtrlXML would rebuild the XML from
            // option fields not yet restored, and the stored options of the row would be lost.
            if (!_positionChanged)
            {
                GetCtrlXMl();
            }
        }

        /// <summary>
        /// Writes the check-box default as "T" or "F". The Visible test limits this to type L rows,
        /// because the box is hidden for other types.
        /// </summary>
        private void chkDefaultValue_CheckedChanged(object sender, EventArgs e)
        {
            // Setting Checked in DefineEditor_PositionChanged also lands here and writes the same
            // value back.
            if (chkDefaultValue.Visible)
            {
                if (BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Position >= 0 && BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Current != null)
                {
                    DataRowView drv = (DataRowView)BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Current;
                    if (drv != null)
                    {
                        drv["FLD_DEFAULT"] = chkDefaultValue.Checked ? "T" : "F";
                        BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].EndCurrentEdit();
                    }
                }
            }
        }

        /// <summary>
        /// Maps the date-default combo back to FLD_DEFAULT tokens. It acts only while the combo is
        /// visible, which means a type D row.
        /// </summary>
        private void cbDefaultValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbDefaultValue.Visible)
            {
                if (BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Position >= 0 && BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Current != null)
                {
                    DataRowView drv = (DataRowView)BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Current;
                    if (drv != null)
                    {
                        // Index 0 is @NOW, 1 is @MONTH_START, 2 is @MONTH_END; any other index
                        // stores DBNull, giving no default.
                        if (cbDefaultValue.SelectedIndex == 0)
                        {
                            drv["FLD_DEFAULT"] = "@NOW";
                        }
                        else if (cbDefaultValue.SelectedIndex == 1)
                        {
                            drv["FLD_DEFAULT"] = "@MONTH_START";
                        }
                        else if (cbDefaultValue.SelectedIndex == 2)
                        {
                            drv["FLD_DEFAULT"] = "@MONTH_END";
                        }
                        else
                        {
                            drv["FLD_DEFAULT"] = DBNull.Value;
                        }
                        BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].EndCurrentEdit();
                    }
                }
            }
        }

        /// <summary>
        /// Moves the current row up one place by swapping its FLD_INDEX with the nearest smaller
        /// index. It then reselects the row in its new grid position.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            if (BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Position >= 0 && BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Current != null)
            {
                DataRowView drv = (DataRowView)BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Current;
                if (drv != null)
                {
                    // Rows with a smaller index are sorted descending, so rows[0] is the direct
                    // neighbour above. For example, current 3 with others 1 and 2 swaps with 2.
                    DataRow[] rows = chbkey1.EditDataSet.Tables["TF_DEF"].Select("FLD_INDEX<" + drv["FLD_INDEX"].ToString(), "FLD_INDEX DESC");
                    if (rows.Length > 0)
                    {
                        // The old index is kept as text and assigned back; DataRow converts it to
                        // the column type.
                        string fldIndex = drv["FLD_INDEX"].ToString();
                        drv["FLD_INDEX"] = rows[0]["FLD_INDEX"];
                        rows[0]["FLD_INDEX"] = fldIndex;
                    }
                    BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].EndCurrentEdit();
                    DoGridSelect(drv);
                }
            }
        }

        /// <summary>
        /// Mirror of btnUp_Click: swaps with the nearest larger FLD_INDEX, so the row moves down
        /// one place. On the last row there is nothing to swap.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            if (BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Position >= 0 && BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Current != null)
            {
                DataRowView drv = (DataRowView)BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Current;
                if (drv != null)
                {
                    // Ascending sort puts the direct neighbour below at rows[0].
                    DataRow[] rows = chbkey1.EditDataSet.Tables["TF_DEF"].Select("FLD_INDEX>" + drv["FLD_INDEX"].ToString(), "FLD_INDEX");
                    if (rows.Length > 0)
                    {
                        string fldIndex = drv["FLD_INDEX"].ToString();
                        drv["FLD_INDEX"] = rows[0]["FLD_INDEX"];
                        rows[0]["FLD_INDEX"] = fldIndex;
                    }
                    BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].EndCurrentEdit();
                    DoGridSelect(drv);
                }
            }
        }

        /// <summary>
        /// Moves the current row to the top by shifting every smaller index up by one and giving
        /// this row index 1.
        /// </summary>
        private void btnTop_Click(object sender, EventArgs e)
        {
            if (BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Position >= 0 && BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Current != null)
            {
                DataRowView drv = (DataRowView)BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Current;
                if (drv != null)
                {
                    // For example, indexes 1 to 4 with the current row at 3: rows 1 and 2 become 2
                    // and 3, the current row becomes 1, and the indexes stay 1 to 4.
                    DataRow[] rows = chbkey1.EditDataSet.Tables["TF_DEF"].Select("FLD_INDEX<" + drv["FLD_INDEX"].ToString(), "FLD_INDEX");
                    foreach (var row in rows)
                    {
                        row["FLD_INDEX"] = Convert.ToInt32(row["FLD_INDEX"]) + 1;
                    }

                    // Position 1 is correct only when the indexes start at 1, as the add paths
                    // assign them.
                    drv["FLD_INDEX"] = 1;
                    BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].EndCurrentEdit();
                    DoGridSelect(drv);
                }
            }
        }

        /// <summary>
        /// Moves the current row to the bottom by shifting every larger index down by one and
        /// giving this row the row count.
        /// </summary>
        private void btnBottom_Click(object sender, EventArgs e)
        {
            if (BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Position >= 0 && BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Current != null)
            {
                DataRowView drv = (DataRowView)BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Current;
                if (drv != null)
                {
                    // For example, indexes 1 to 4 with the current row at 2: rows 3 and 4 become 2
                    // and 3, and the current row becomes 4, the row count.
                    DataRow[] rows = chbkey1.EditDataSet.Tables["TF_DEF"].Select("FLD_INDEX>" + drv["FLD_INDEX"].ToString(), "FLD_INDEX");
                    foreach (var row in rows)
                    {
                        row["FLD_INDEX"] = Convert.ToInt32(row["FLD_INDEX"]) - 1;
                    }

                    // Select() counts only current rows, so the count equals the highest index
                    // only when the indexes run 1 to n without gaps.
                    drv["FLD_INDEX"] = chbkey1.EditDataSet.Tables["TF_DEF"].Select().Length;
                    BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].EndCurrentEdit();
                    DoGridSelect(drv);
                }
            }
        }

        /// <summary>
        /// After a sort change the moved row has a new position in the view. This finds it by a
        /// linear scan and selects that grid row.
        /// </summary>
        private void DoGridSelect(DataRowView drv)
        {
            CurrencyManager m = (CurrencyManager)BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember];
            DataView dv = (DataView)m.List;

            // There is no break, so if more than one entry matched, the last one would stay
            // selected.
            for (int i = 0; i < dv.Count; i++)
            {
                if (dv[i].Equals(drv))
                {
                    cDataGrid1.Select(i);
                }
            }
        }

        /// <summary>
        /// Shows the name of the DEF_NS local data entry in place of the raw namespace code.
        /// </summary>
        private void txtNameSpace_FormatString(object sender, ConvertEventArgs e)
        {
            new DataAssistant().LocalDataAssistant("DEF_NS").FormatString("NAME", e);
        }

        /// <summary>
        /// Checks that a changed namespace code exists in the DEF_NS local data and shows a "[code]
        /// not found" message when it does not.
        /// </summary>
        private void txtNameSpace_Leave(object sender, EventArgs e)
        {
            if (txtNameSpace.Text != txtNameSpace.OldText)
            {
                new DataAssistant().LocalDataAssistant("DEF_NS").IsExists(sender, new object[] { txtNameSpace.Text }, string.Format("[{0}]{1}", txtNameSpace.Text, Priratec.Global.ResourceHelper.ResourceManager["CWK.KBQA.NOT_EXIST"]));
            }
        }

        /// <summary>
        /// Keeps the column count between 1 and 3; any other input becomes 3.
        /// </summary>
        private void txtColCount_Leave(object sender, EventArgs e)
        {
            if (this.txtColCount.Text != this.txtColCount.OldText)
            {
                int colCount = 0;
                // A failed parse leaves 0. For example, "abc" and "5" both become 3, while "2"
                // stays 2.
                int.TryParse(this.txtColCount.Text, out colCount);
                if (colCount <= 0 || colCount > 3)
                    colCount = 3;
                this.txtColCount.Text = colCount.ToString();
            }
        }

        /// <summary>
        /// The layout box (bound to TAB_ID) can be used only for head fields, which are item 0 of
        /// cbFldFlag.
        /// </summary>
        private void cbFldFlag_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbFldFlag.SelectedIndex == 0)
            {
                chkLayout.Enabled = true;
            }
            else
            {
                chkLayout.Enabled = false;
            }
        }

        /// <summary>
        /// Imports face fields the first time the parent form is activated. The flag is cleared
        /// first, so a later activation never imports again.
        /// </summary>
        private void DefineEditor_Activated(object sender, EventArgs e)
        {
            if (_loadFaceFld)
            {
                _loadFaceFld = false;
                GetFaceFld();
            }
        }

        /// <summary>
        /// When the simplified caption is empty on entry, it is filled by converting the
        /// traditional caption. The binding manager then commits the converted text into REM_GB.
        /// </summary>
        private void txtRemGB_Enter(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtRemGB.Text))
            {
                // StrConv performs the conversion, using the locale id passed in.
                txtRemGB.Text = Strings.StrConv(txtRemB5.Text, VbStrConv.SimplifiedChinese, 2052);
                BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].EndCurrentEdit();
            }
        }

        /// <summary>
        /// Reverse of txtRemGB_Enter: an empty traditional caption is filled from the simplified
        /// one on entry and committed into REM_BIG5.
        /// </summary>
        private void txtRemB5_Enter(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtRemB5.Text))
            {
                txtRemB5.Text = Strings.StrConv(txtRemGB.Text, VbStrConv.TraditionalChinese, 2052);
                BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].EndCurrentEdit();
            }
        }

        /// <summary>
        /// Builds the list of selectable columns (flag, name, "name(caption)") for formulas,
        /// conditions and the SQL popup. The result is cached in _dtColumnInfo.
        /// </summary>
        private DataTable GetColumnInfo(bool reload)
        {
            // The list is rebuilt when nothing is cached, when reload is requested or in web-form
            // mode. Every caller shown passes true, so each call rebuilds.
            if (_dtColumnInfo == null || reload || forWebForm)
            {
                _dtColumnInfo = new DataTable();
                _dtColumnInfo.Columns.Add("Fld_Flag");
                _dtColumnInfo.Columns.Add("Value");
                _dtColumnInfo.Columns.Add("Text");

                // In web-form mode the columns come from the DefineHelper field list of the
                // record's PGM. Programs DefineHelper does not know add no columns at this step.
                if (forWebForm)
                {
                    string pgm = chbkey1.EditDataSet.Tables["MF_DEF"].Rows[0]["PGM"].ToString();
                    if (DefineHelper.DefineInfo.ContainsKey(pgm))
                    {
                        DefineInfo info = DefineHelper.DefineInfo[pgm];
                        if (info != null)
                        {
                            foreach (var field in info.Fields)
                            {
                                string fldFlag = "";
                                string columnName = "";
                                // DataMember has the form "Table.Column". Entries without a dot
                                // leave columnName empty and are skipped.
                                if (field.DataMember.IndexOf('.') >= 0)
                                {
                                    fldFlag = field.DataMember.Split('.')[0];
                                    columnName = field.DataMember.Split('.')[1];
                                }
                                if(!string.IsNullOrEmpty(columnName))
                                {
                                    // A field whose table is the head table gets flag "1"; every
                                    // other table gets "2". For example, with head table H,
                                    // "H.QTY" adds ("1", "QTY", "QTY(caption)").
                                    if (fldFlag == info.HeadTableName)
                                    {
                                        //表头字段
                                        _dtColumnInfo.Rows.Add(new object[] { "1", columnName, columnName + "(" + Global.ResourceHelper.ResourceManager[field.ResourceId] + ")" });
                                    }
                                    else
                                    {
                                        //表身字段
                                        _dtColumnInfo.Rows.Add(new object[] { "2", columnName, columnName + "(" + Global.ResourceHelper.ResourceManager[field.ResourceId] + ")" });
                                    }
                                }
                            }
                        }
                    }
                }
                else if (this._keyCtrl is CBaseKEY)
                {
                    // Desktop mode reads the columns of the calling key control's data set. Its
                    // captions are resource keys of the form "table.column".
                    DataSet ds = (this._keyCtrl as CBaseKEY).EditDataSet;
                    if (ds.Tables.Contains(_headTableName))
                    {
                        foreach (DataColumn dc in ds.Tables[this._headTableName].Columns)
                        {
                            _dtColumnInfo.Rows.Add(new object[] { "1", dc.ColumnName, dc.ColumnName + "(" + Priratec.Common.CommonVar.ResourceCenter.ResourceManager[this._headTableName + "." + dc.ColumnName] + ")" });
                        }
                    }
                    if (ds.Tables.Contains(_bodyTableName))
                    {
                        foreach (DataColumn dc in ds.Tables[this._bodyTableName].Columns)
                        {
                            _dtColumnInfo.Rows.Add(new object[] { "2", dc.ColumnName, dc.ColumnName + "(" + Priratec.Common.CommonVar.ResourceCenter.ResourceManager[this._bodyTableName + "." + dc.ColumnName] + ")" });
                        }
                    }
                }
                // The record's own user fields are appended when no entry with the same flag and
                // name exists yet, with REM_GB as caption. This lets new fields refer to each
                // other.
                foreach (DataRow dr in chbkey1.EditDataSet.Tables["TF_DEF"].Select(""))
                {
                    if (_dtColumnInfo.Select("Fld_Flag='" + dr["FLD_FLAG"] + "' AND Value='" + dr["FLD_NAME"] + "'").Length == 0)
                    {
                        _dtColumnInfo.Rows.Add(new object[] { dr["FLD_FLAG"].ToString(), dr["FLD_NAME"].ToString(), dr["FLD_NAME"].ToString() + "(" + dr["REM_GB"].ToString() + ")" });
                    }
                }
            }
            // The returned table is the cached instance, so callers share it.
            return _dtColumnInfo;
        }

        /// <summary>
        /// Opens the formula editor for the current row, passing its flag, its type and the column
        /// list. FLD_FORMULA and FLD_SQL are written back only on OK.
        /// </summary>
        private void btnExp_Click(object sender, EventArgs e)
        {
            DataRowView row = (DataRowView)BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Current;
            if (row != null)
            {
                // The column list is rebuilt here, so fields added since the last call are
                // offered.
                DefineFormula df = new DefineFormula(GetColumnInfo(true), row["FLD_FLAG"].ToString(), row["FLD_TYPE"].ToString());
                df.FormulaStr = row["FLD_FORMULA"].ToString();
                df.SqlStr = row["FLD_SQL"].ToString();
                if (df.ShowDialog() == DialogResult.OK)
                {
                    row["FLD_FORMULA"] = df.FormulaStr;
                    row["FLD_SQL"] = df.SqlStr;
                }
                // Disposed after the result is read. Ending the edit then commits any values
                // written back.
                df.Dispose();
                BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].EndCurrentEdit();
            }
        }

        private void txtFldFormula_FormatString(object sender, ConvertEventArgs e)
        {
            e.Value = e.Value.ToString().Replace(":", "");
        }

        /// <summary>
        /// In desktop mode, picking a local data source enables the display field and disables the
        /// SQL test, because the text then acts as a row filter. The label changes to match.
        /// </summary>
        private void cbQWLocalDataID_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!forWebForm)
            {
                // An empty value ("no local data") has the opposite effect: the display field is
                // disabled and the SQL test is enabled.
                txtQWDisplayField.Enabled = Convert.ToString(cbQWLocalDataID.SelectedValue) != "";
                btnSqlTest.Enabled = !txtQWDisplayField.Enabled;
                lblQWSql.Text = btnSqlTest.Enabled ? Priratec.Global.ResourceHelper.ResourceManager["SYS.ALTNEWAlert.AUTO_SET"] : Priratec.Global.ResourceHelper.ResourceManager["COMMON.HINT.CONDITIONS"];
            }
        }

        private void txtQWDisplayField_Leave(object sender, EventArgs e)
        {
            if (this.txtQWDisplayField.Text != this.txtQWDisplayField.OldText)
            {
                GetCtrlXMl();
            }
        }

        private void cbQWLocalDataID_Leave(object sender, EventArgs e)
        {
            GetCtrlXMl();
        }

        /// <summary>
        /// Lets the user pick a program in web-form mode. It keeps the body option of cbFldFlag in
        /// step with whether that program has a body table.
        /// </summary>
        private void txtPGM_ButtonClick(object sender, EventArgs e)
        {
            using (DefinePGM dialog = new DefinePGM())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    txtPGM.Text = dialog.SelectPgm;

                    if (DefineHelper.DefineInfo.ContainsKey(txtPGM.Text))
                    {
                        DefineInfo currInfo = DefineHelper.DefineInfo[txtPGM.Text];
                        // The body option (item 1) is removed only when present, and added again
                        // only when missing, so repeated picks never duplicate or drop the head
                        // option.
                        if (string.IsNullOrEmpty(currInfo.BodyTableName) && cbFldFlag.Items.Count == 2)
                        {
                            cbFldFlag.Items.RemoveAt(1);
                        }
                        if (!string.IsNullOrEmpty(currInfo.BodyTableName) && cbFldFlag.Items.Count == 1)
                        {
                            cbFldFlag.Items.Add(Priratec.Global.ResourceHelper.ResourceManager["COMMON.HINT.TABLEBODY"]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Typing ':' in the SQL box opens a column picker at the caret instead of inserting the
        /// colon. The chosen value is inserted with a ':' prefix.
        /// </summary>
        private void txtQWSqlContent_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == ':')
            {
                // Handled suppresses the typed colon; the popup's format adds it back with the
                // chosen column, e.g. ":H.QTY".
                e.Handled = true;
                // The list is built only once per control. Fields added after the first ':' do not
                // appear until the control is created again.
                if (_columnDt == null)
                {
                    _columnDt = new DataTable();
                    _columnDt.Columns.Add("Text");
                    _columnDt.Columns.Add("Value");
                    // Head columns get the prefix "H." and body columns "B." in both text and
                    // value. Sorting by flag lists head columns first.
                    foreach (DataRow sdr in GetColumnInfo(true).Select("", "FLD_FLAG"))
                    {
                        if (sdr["FLD_FLAG"].ToString() == "1")
                        {
                            _columnDt.Rows.Add(new object[] { "H." + sdr["Text"].ToString(), "H." + sdr["Value"].ToString() });
                        }
                        else
                        {
                            _columnDt.Rows.Add(new object[] { "B." + sdr["Text"].ToString(), "B." + sdr["Value"].ToString() });
                        }
                    }
                }
                using (CParameterPopForm form = new CParameterPopForm(_columnDt))
                {
                    // The SelectedValue of the form already includes the colon, so the text is
                    // inserted unchanged.
                    form.SelectedValueFormat = ":{0}";
                    Graphics g = CreateGraphics();
                    // The caret position is estimated by measuring the text before the caret and
                    // wrapping it at the box width, less 4 pixels of border.
                    int width = txtQWSqlContent.Width - 4;
                    string text = txtQWSqlContent.Text.Substring(0, txtQWSqlContent.SelectionStart);
                    // An empty prefix is measured as "A", so the popup still drops one line below
                    // the top of the box.
                    if (text.Length == 0)
                    {
                        text = "A";
                    }
                    SizeF sizef = g.MeasureString(text, txtQWSqlContent.Font);
                    g.Dispose();
                    // For example, with text 250 pixels wide and a usable width of 200: x is 50
                    // and y is two line heights, which is the second wrapped line.
                    int x = (int)(sizef.Width % width);
                    int y = (int)Math.Floor(sizef.Height * Math.Ceiling(sizef.Width / width));

                    // The box location is in pnlQueryWin coordinates, so it is converted to screen
                    // coordinates before the offsets are added.
                    Point sc = pnlQueryWin.PointToScreen(txtQWSqlContent.Location);
                    form.Location = new Point(sc.X + x, sc.Y + y);

                    // Only a Yes result inserts the value, at the caret position that was current
                    // before the popup opened.
                    if (form.ShowDialog() == DialogResult.Yes)
                    {
                        txtQWSqlContent.Text = txtQWSqlContent.Text.Insert(txtQWSqlContent.SelectionStart, Convert.ToString(form.SelectedValue));
                    }
                    // Focus goes back to the box with the caret at the end of the text, whatever
                    // was inserted.
                    txtQWSqlContent.Focus();
                    txtQWSqlContent.SelectionLength = 0;
                    txtQWSqlContent.SelectionStart = txtQWSqlContent.TextLength;
                }
            }
        }

        /// <summary>
        /// Opens the mobile layout editor for the program shown in txtPGM.
        /// </summary>
        private void btnMobileSet_Click(object sender, EventArgs e)
        {
            using (DefineEditorMobile form = new DefineEditorMobile(this.txtPGM.Text))
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// The condition button works only while the FLD_NULL box is unchecked.
        /// </summary>
        private void cCheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            btnCond.Enabled = !cCheckBox1.Checked;
        }

        /// <summary>
        /// Edits the COND_NOTNULL expression of the current row with the column list. The value is
        /// written back on OK and committed afterwards.
        /// </summary>
        private void btnCond_Click(object sender, EventArgs e)
        {
            DataRowView row = (DataRowView)BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].Current;
            if (row != null)
            {
                FieldEditor1 fe = new FieldEditor1(GetColumnInfo(true));
                fe.SqlStr = row["COND_NOTNULL"].ToString();
                if (fe.ShowDialog() == DialogResult.OK)
                {
                    row["COND_NOTNULL"] = fe.SqlStr;
                }
                fe.Dispose();
                BindingContext[chbkey1.EditDataSet, cDataGrid1.DataMember].EndCurrentEdit();
            }
        }

        /// <summary>
        /// Designer container; Dispose releases it when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Standard dispose pattern: managed components are released only on explicit disposal, and
        /// the base class always runs.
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
        /// Builds the control tree. Most size, position and text come from the form resources. The
        /// DataMember paths "MF_DEF.x" bind to the header row and "MF_DEF.MF_DEFTF_DEF.x" to the
        /// current detail row through the relation. All seven type radios share
        /// rbCtrlType1_CheckedChanged. The grid is read-only and shows flag, name, type and
        /// STOP_ID, while the side panels edit the other columns.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DefineEditor));
            this.cPanel5 = new CPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.lblPGM = new CLabel();
            this.txtColCount1 = new CTextBox();
            this.txtPGM = new CTextBox4Button();
            this.cLabel7 = new CLabel();
            this.cLabel12 = new CLabel();
            this.txtColCount = new CTextBox();
            this.txtREM = new CTextBox();
            this.cLabel16 = new CLabel();
            this.cPanel7 = new CPanel();
            this.cPanel2 = new CPanel();
            this.cPanel4 = new CPanel();
            this.cbQwTable = new CPanel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pnlDateTime = new CPanel();
            this.chkDisplayTime = new CCheckBox();
            this.pnlCombox = new CPanel();
            this.txtCBItem = new CTextBox();
            this.cLabel10 = new CLabel();
            this.pnlQueryWin = new CPanel();
            this.cbQWLocalDataID = new CComboBox();
            this.cLabel21 = new CLabel();
            this.txtQWDisplayField = new CTextBox();
            this.cLabel20 = new CLabel();
            this.cbQWLocateType = new CComboBox();
            this.cLabel15 = new CLabel();
            this.txtQWLocateField = new CTextBox();
            this.cLabel9 = new CLabel();
            this.btnSqlTest = new CButtonXP();
            this.txtQWSqlContent = new CTextBox();
            this.lblQWSql = new CLabel();
            this.txtQWReturnField = new CTextBox();
            this.txtQWSelectField = new CTextBox();
            this.txtQWTableName = new CTextBox();
            this.cLabel8 = new CLabel();
            this.lblQWReturnField = new CLabel();
            this.cLabel6 = new CLabel();
            this.cPanel6 = new CPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel5 = new CLabel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.rbCtrlType7 = new CRadioButton();
            this.rbCtrlType1 = new CRadioButton();
            this.rbCtrlType6 = new CRadioButton();
            this.rbCtrlType2 = new CRadioButton();
            this.rbCtrlType5 = new CRadioButton();
            this.rbCtrlType3 = new CRadioButton();
            this.rbCtrlType4 = new CRadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.cbDefaultValue = new CComboBox();
            this.txtDefaultValue = new CTextBox();
            this.chkDefaultValue = new CCheckBox();
            this.cLabel18 = new CLabel();
            this.cLabel4 = new CLabel();
            this.cbFldFlag = new CComboBox();
            this.cLabel13 = new CLabel();
            this.lblFldName = new CLabel();
            this.txtFldName = new CTextBox();
            this.lblFldNo = new CLabel();
            this.cbFldType = new CComboBox();
            this.lblFldType = new CLabel();
            this.cLabel1 = new CLabel();
            this.txtFldLen = new CTextBox();
            this.cLabel2 = new CLabel();
            this.txtRemGB = new CTextBox();
            this.txtFldNo = new CTextBox();
            this.cLabel11 = new CLabel();
            this.txtNameSpace = new CTextBox4Button();
            this.cTextBox2 = new CTextBox();
            this.cLabel3 = new CLabel();
            this.txtRemB5 = new CTextBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.cCheckBox3 = new CCheckBox();
            this.cCheckBox2 = new CCheckBox();
            this.chkLayout = new CCheckBox();
            this.chkBottomId = new CCheckBox();
            this.cLabel17 = new CLabel();
            this.btnExp = new CButtonXP();
            this.txtColSpan = new CTextBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.cCheckBox1 = new CCheckBox();
            this.btnCond = new CButtonXP();
            this.cPanel3 = new CPanel();
            this.cPanel11 = new CPanel();
            this.cPanel9 = new CPanel();
            this.cPanel12 = new CPanel();
            this.cDataGrid1 = new CDataGrid();
            this.cPanel10 = new CPanel();
            this.btnMobileSet = new CButtonXP();
            this.btnDelete = new CButtonXP();
            this.btnAdd = new CButtonXP();
            this.cPanel8 = new CPanel();
            this.btnBottom = new CButtonXP();
            this.btnDown = new CButtonXP();
            this.btnTop = new CButtonXP();
            this.btnUp = new CButtonXP();
            this.chbkey1 = new CHBKEY();
            this.cPanel1 = new CPanel();
            this.cPanel13 = new CPanel();
            ((System.ComponentModel.ISupportInitialize)(this._dsShUsr)).BeginInit();
            this.cPanel5.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.cPanel7.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.cPanel4.SuspendLayout();
            this.cbQwTable.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.pnlDateTime.SuspendLayout();
            this.pnlCombox.SuspendLayout();
            this.pnlQueryWin.SuspendLayout();
            this.cPanel6.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.cPanel3.SuspendLayout();
            this.cPanel11.SuspendLayout();
            this.cPanel9.SuspendLayout();
            this.cPanel12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.cPanel10.SuspendLayout();
            this.cPanel8.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.cPanel13.SuspendLayout();
            this.SuspendLayout();
            // 
            // cPanel5
            // 
            this.cPanel5.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel5.Controls.Add(this.tableLayoutPanel4);
            resources.ApplyResources(this.cPanel5, "cPanel5");
            this.cPanel5.Name = "cPanel5";
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            // The counts stood in the form resources (LayoutSettings), which Mono cannot apply.
            this.tableLayoutPanel4.ColumnCount = 12;
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.Controls.Add(this.lblPGM, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.txtColCount1, 11, 0);
            this.tableLayoutPanel4.Controls.Add(this.txtPGM, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.cLabel7, 10, 0);
            this.tableLayoutPanel4.Controls.Add(this.cLabel12, 4, 0);
            this.tableLayoutPanel4.Controls.Add(this.txtColCount, 8, 0);
            this.tableLayoutPanel4.Controls.Add(this.txtREM, 5, 0);
            this.tableLayoutPanel4.Controls.Add(this.cLabel16, 7, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // lblPGM
            // 
            resources.ApplyResources(this.lblPGM, "lblPGM");
            this.lblPGM.BorderColor = System.Drawing.Color.Empty;
            this.lblPGM.Name = "lblPGM";
            this.lblPGM.UseCompatibleTextRendering = true;
            // 
            // txtColCount1
            // 
            resources.ApplyResources(this.txtColCount1, "txtColCount1");
            this.txtColCount1.BorderColor = System.Drawing.Color.Empty;
            this.txtColCount1.DataMember = "MF_DEF.COL_COUNT1";
            this.txtColCount1.Enter2Tab = true;
            this.txtColCount1.FormatNullText = true;
            this.txtColCount1.Name = "txtColCount1";
            // 
            // txtPGM
            // 
            resources.ApplyResources(this.txtPGM, "txtPGM");
            this.txtPGM.BackColor = System.Drawing.SystemColors.Window;
            this.txtPGM.BilNo = null;
            this.txtPGM.BlankSearchType = EBlankSearchType.None;
            this.txtPGM.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPGM.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtPGM.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtPGM.ConditionType = EConditionType.None;
            this.txtPGM.CustomLocalDataJoin = null;
            this.txtPGM.CustomQueryWinItem = null;
            this.txtPGM.DataMember = "MF_DEF.PGM";
            this.txtPGM.Name = "txtPGM";
            this.txtPGM.SearchCaseSensitive = false;
            this.txtPGM.TabStop = false;
            this.txtPGM.ButtonClick += new System.EventHandler(this.txtPGM_ButtonClick);
            // 
            // cLabel7
            // 
            resources.ApplyResources(this.cLabel7, "cLabel7");
            this.cLabel7.BorderColor = System.Drawing.Color.Empty;
            this.cLabel7.Name = "cLabel7";
            this.cLabel7.UseCompatibleTextRendering = true;
            // 
            // cLabel12
            // 
            resources.ApplyResources(this.cLabel12, "cLabel12");
            this.cLabel12.BorderColor = System.Drawing.Color.Empty;
            this.cLabel12.Name = "cLabel12";
            this.cLabel12.UseCompatibleTextRendering = true;
            // 
            // txtColCount
            // 
            resources.ApplyResources(this.txtColCount, "txtColCount");
            this.txtColCount.BorderColor = System.Drawing.Color.Empty;
            this.txtColCount.DataMember = "MF_DEF.COL_COUNT";
            this.txtColCount.Enter2Tab = true;
            this.txtColCount.FormatNullText = true;
            this.txtColCount.Name = "txtColCount";
            // 
            // txtREM
            // 
            resources.ApplyResources(this.txtREM, "txtREM");
            this.txtREM.BorderColor = System.Drawing.Color.Empty;
            this.txtREM.DataMember = "MF_DEF.REM";
            this.txtREM.Enter2Tab = true;
            this.txtREM.FormatNullText = true;
            this.txtREM.Name = "txtREM";
            // 
            // cLabel16
            // 
            resources.ApplyResources(this.cLabel16, "cLabel16");
            this.cLabel16.BorderColor = System.Drawing.Color.Empty;
            this.cLabel16.Name = "cLabel16";
            this.cLabel16.UseCompatibleTextRendering = true;
            // 
            // cPanel7
            // 
            this.cPanel7.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel7.Controls.Add(this.cPanel2);
            resources.ApplyResources(this.cPanel7, "cPanel7");
            this.cPanel7.Name = "cPanel7";
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel2.Controls.Add(this.cPanel4);
            this.cPanel2.Controls.Add(this.cPanel3);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // cPanel4
            // 
            this.cPanel4.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel4.Controls.Add(this.cbQwTable);
            resources.ApplyResources(this.cPanel4, "cPanel4");
            this.cPanel4.Name = "cPanel4";
            // 
            // cbQwTable
            // 
            this.cbQwTable.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cbQwTable.Controls.Add(this.groupBox2);
            this.cbQwTable.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.cbQwTable, "cbQwTable");
            this.cbQwTable.Name = "cbQwTable";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pnlDateTime);
            this.groupBox2.Controls.Add(this.pnlCombox);
            this.groupBox2.Controls.Add(this.pnlQueryWin);
            this.groupBox2.Controls.Add(this.cPanel6);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // pnlDateTime
            // 
            this.pnlDateTime.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.pnlDateTime.Controls.Add(this.chkDisplayTime);
            resources.ApplyResources(this.pnlDateTime, "pnlDateTime");
            this.pnlDateTime.Name = "pnlDateTime";
            // 
            // chkDisplayTime
            // 
            resources.ApplyResources(this.chkDisplayTime, "chkDisplayTime");
            this.chkDisplayTime.Name = "chkDisplayTime";
            this.chkDisplayTime.UseCompatibleTextRendering = true;
            this.chkDisplayTime.UseVisualStyleBackColor = true;
            this.chkDisplayTime.CheckedChanged += new System.EventHandler(this.chkDisplayTime_CheckedChanged);
            // 
            // pnlCombox
            // 
            this.pnlCombox.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.pnlCombox.Controls.Add(this.txtCBItem);
            this.pnlCombox.Controls.Add(this.cLabel10);
            resources.ApplyResources(this.pnlCombox, "pnlCombox");
            this.pnlCombox.Name = "pnlCombox";
            // 
            // txtCBItem
            // 
            this.txtCBItem.BorderColor = System.Drawing.Color.Empty;
            this.txtCBItem.Enter2Tab = true;
            this.txtCBItem.FormatNullText = true;
            resources.ApplyResources(this.txtCBItem, "txtCBItem");
            this.txtCBItem.Name = "txtCBItem";
            this.txtCBItem.Leave += new System.EventHandler(this.txtCBItem_Leave);
            // 
            // cLabel10
            // 
            this.cLabel10.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel10, "cLabel10");
            this.cLabel10.Name = "cLabel10";
            this.cLabel10.UseCompatibleTextRendering = true;
            // 
            // pnlQueryWin
            // 
            this.pnlQueryWin.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.pnlQueryWin.Controls.Add(this.cbQWLocalDataID);
            this.pnlQueryWin.Controls.Add(this.cLabel21);
            this.pnlQueryWin.Controls.Add(this.txtQWDisplayField);
            this.pnlQueryWin.Controls.Add(this.cLabel20);
            this.pnlQueryWin.Controls.Add(this.cbQWLocateType);
            this.pnlQueryWin.Controls.Add(this.cLabel15);
            this.pnlQueryWin.Controls.Add(this.txtQWLocateField);
            this.pnlQueryWin.Controls.Add(this.cLabel9);
            this.pnlQueryWin.Controls.Add(this.btnSqlTest);
            this.pnlQueryWin.Controls.Add(this.txtQWSqlContent);
            this.pnlQueryWin.Controls.Add(this.lblQWSql);
            this.pnlQueryWin.Controls.Add(this.txtQWReturnField);
            this.pnlQueryWin.Controls.Add(this.txtQWSelectField);
            this.pnlQueryWin.Controls.Add(this.txtQWTableName);
            this.pnlQueryWin.Controls.Add(this.cLabel8);
            this.pnlQueryWin.Controls.Add(this.lblQWReturnField);
            this.pnlQueryWin.Controls.Add(this.cLabel6);
            resources.ApplyResources(this.pnlQueryWin, "pnlQueryWin");
            this.pnlQueryWin.Name = "pnlQueryWin";
            // 
            // cbQWLocalDataID
            // 
            this.cbQWLocalDataID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbQWLocalDataID.FormattingEnabled = true;
            this.cbQWLocalDataID.Items.AddRange(new object[] {
            resources.GetString("cbQWLocalDataID.Items"),
            resources.GetString("cbQWLocalDataID.Items1")});
            resources.ApplyResources(this.cbQWLocalDataID, "cbQWLocalDataID");
            this.cbQWLocalDataID.Name = "cbQWLocalDataID";
            this.cbQWLocalDataID.SelectedIndexChanged += new System.EventHandler(this.cbQWLocalDataID_SelectedIndexChanged);
            this.cbQWLocalDataID.Leave += new System.EventHandler(this.cbQWLocalDataID_Leave);
            // 
            // cLabel21
            // 
            this.cLabel21.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel21, "cLabel21");
            this.cLabel21.Name = "cLabel21";
            this.cLabel21.UseCompatibleTextRendering = true;
            // 
            // txtQWDisplayField
            // 
            this.txtQWDisplayField.BorderColor = System.Drawing.Color.Empty;
            this.txtQWDisplayField.Enter2Tab = true;
            this.txtQWDisplayField.FormatNullText = true;
            resources.ApplyResources(this.txtQWDisplayField, "txtQWDisplayField");
            this.txtQWDisplayField.Name = "txtQWDisplayField";
            this.txtQWDisplayField.Leave += new System.EventHandler(this.txtQWDisplayField_Leave);
            // 
            // cLabel20
            // 
            this.cLabel20.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel20, "cLabel20");
            this.cLabel20.Name = "cLabel20";
            this.cLabel20.UseCompatibleTextRendering = true;
            // 
            // cbQWLocateType
            // 
            this.cbQWLocateType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbQWLocateType.FormattingEnabled = true;
            this.cbQWLocateType.Items.AddRange(new object[] {
            resources.GetString("cbQWLocateType.Items"),
            resources.GetString("cbQWLocateType.Items1")});
            resources.ApplyResources(this.cbQWLocateType, "cbQWLocateType");
            this.cbQWLocateType.Name = "cbQWLocateType";
            // 
            // cLabel15
            // 
            this.cLabel15.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel15, "cLabel15");
            this.cLabel15.Name = "cLabel15";
            this.cLabel15.UseCompatibleTextRendering = true;
            // 
            // txtQWLocateField
            // 
            this.txtQWLocateField.BorderColor = System.Drawing.Color.Empty;
            this.txtQWLocateField.Enter2Tab = true;
            this.txtQWLocateField.FormatNullText = true;
            resources.ApplyResources(this.txtQWLocateField, "txtQWLocateField");
            this.txtQWLocateField.Name = "txtQWLocateField";
            this.txtQWLocateField.Leave += new System.EventHandler(this.txtQWLocateField_Leave);
            // 
            // cLabel9
            // 
            this.cLabel9.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel9, "cLabel9");
            this.cLabel9.Name = "cLabel9";
            this.cLabel9.UseCompatibleTextRendering = true;
            // 
            // btnSqlTest
            // 
            this.btnSqlTest.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnSqlTest.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.btnSqlTest, "btnSqlTest");
            this.btnSqlTest.Name = "btnSqlTest";
            this.btnSqlTest.UseVisualStyleBackColor = true;
            this.btnSqlTest.Click += new System.EventHandler(this.btnSqlTest_Click);
            // 
            // txtQWSqlContent
            // 
            this.txtQWSqlContent.BorderColor = System.Drawing.Color.Empty;
            this.txtQWSqlContent.Enter2Tab = true;
            this.txtQWSqlContent.FormatNullText = true;
            resources.ApplyResources(this.txtQWSqlContent, "txtQWSqlContent");
            this.txtQWSqlContent.Name = "txtQWSqlContent";
            this.txtQWSqlContent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtQWSqlContent_KeyPress);
            this.txtQWSqlContent.Leave += new System.EventHandler(this.txtQWSqlContent_Leave);
            // 
            // lblQWSql
            // 
            this.lblQWSql.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.lblQWSql, "lblQWSql");
            this.lblQWSql.Name = "lblQWSql";
            this.lblQWSql.UseCompatibleTextRendering = true;
            // 
            // txtQWReturnField
            // 
            this.txtQWReturnField.BorderColor = System.Drawing.Color.Empty;
            this.txtQWReturnField.Enter2Tab = true;
            this.txtQWReturnField.FormatNullText = true;
            resources.ApplyResources(this.txtQWReturnField, "txtQWReturnField");
            this.txtQWReturnField.Name = "txtQWReturnField";
            this.txtQWReturnField.UseMultilineForm = true;
            this.txtQWReturnField.Leave += new System.EventHandler(this.txtQWReturnField_Leave);
            // 
            // txtQWSelectField
            // 
            this.txtQWSelectField.BorderColor = System.Drawing.Color.Empty;
            this.txtQWSelectField.Enter2Tab = true;
            this.txtQWSelectField.FormatNullText = true;
            resources.ApplyResources(this.txtQWSelectField, "txtQWSelectField");
            this.txtQWSelectField.Name = "txtQWSelectField";
            this.txtQWSelectField.Leave += new System.EventHandler(this.txtQWSelectField_Leave);
            // 
            // txtQWTableName
            // 
            this.txtQWTableName.BorderColor = System.Drawing.Color.Empty;
            this.txtQWTableName.Enter2Tab = true;
            this.txtQWTableName.FormatNullText = true;
            resources.ApplyResources(this.txtQWTableName, "txtQWTableName");
            this.txtQWTableName.Name = "txtQWTableName";
            this.txtQWTableName.Leave += new System.EventHandler(this.txtQWTableName_Leave);
            // 
            // cLabel8
            // 
            this.cLabel8.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel8, "cLabel8");
            this.cLabel8.Name = "cLabel8";
            this.cLabel8.UseCompatibleTextRendering = true;
            // 
            // lblQWReturnField
            // 
            this.lblQWReturnField.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.lblQWReturnField, "lblQWReturnField");
            this.lblQWReturnField.Name = "lblQWReturnField";
            this.lblQWReturnField.UseCompatibleTextRendering = true;
            // 
            // cLabel6
            // 
            this.cLabel6.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel6, "cLabel6");
            this.cLabel6.Name = "cLabel6";
            this.cLabel6.UseCompatibleTextRendering = true;
            // 
            // cPanel6
            // 
            this.cPanel6.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel6.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.cPanel6, "cPanel6");
            this.cPanel6.Name = "cPanel6";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            // The counts stood in the form resources (LayoutSettings), which Mono cannot apply.
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.Controls.Add(this.cLabel5, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // cLabel5
            // 
            resources.ApplyResources(this.cLabel5, "cLabel5");
            this.cLabel5.BorderColor = System.Drawing.Color.Empty;
            this.cLabel5.Name = "cLabel5";
            this.cLabel5.UseCompatibleTextRendering = true;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            // The counts stood in the form resources (LayoutSettings), which Mono cannot apply.
            this.tableLayoutPanel3.ColumnCount = 4;
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.Controls.Add(this.rbCtrlType7, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.rbCtrlType1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.rbCtrlType6, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.rbCtrlType2, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.rbCtrlType5, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.rbCtrlType3, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.rbCtrlType4, 3, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // rbCtrlType7
            // 
            resources.ApplyResources(this.rbCtrlType7, "rbCtrlType7");
            this.rbCtrlType7.Name = "rbCtrlType7";
            this.rbCtrlType7.TabStop = true;
            this.rbCtrlType7.UseCompatibleTextRendering = true;
            this.rbCtrlType7.UseVisualStyleBackColor = true;
            this.rbCtrlType7.CheckedChanged += new System.EventHandler(this.rbCtrlType1_CheckedChanged);
            // 
            // rbCtrlType1
            // 
            resources.ApplyResources(this.rbCtrlType1, "rbCtrlType1");
            this.rbCtrlType1.Name = "rbCtrlType1";
            this.rbCtrlType1.TabStop = true;
            this.rbCtrlType1.UseCompatibleTextRendering = true;
            this.rbCtrlType1.UseVisualStyleBackColor = true;
            this.rbCtrlType1.CheckedChanged += new System.EventHandler(this.rbCtrlType1_CheckedChanged);
            // 
            // rbCtrlType6
            // 
            resources.ApplyResources(this.rbCtrlType6, "rbCtrlType6");
            this.rbCtrlType6.Name = "rbCtrlType6";
            this.rbCtrlType6.TabStop = true;
            this.rbCtrlType6.UseCompatibleTextRendering = true;
            this.rbCtrlType6.UseVisualStyleBackColor = true;
            this.rbCtrlType6.CheckedChanged += new System.EventHandler(this.rbCtrlType1_CheckedChanged);
            // 
            // rbCtrlType2
            // 
            resources.ApplyResources(this.rbCtrlType2, "rbCtrlType2");
            this.rbCtrlType2.Name = "rbCtrlType2";
            this.rbCtrlType2.TabStop = true;
            this.rbCtrlType2.UseCompatibleTextRendering = true;
            this.rbCtrlType2.UseVisualStyleBackColor = true;
            this.rbCtrlType2.CheckedChanged += new System.EventHandler(this.rbCtrlType1_CheckedChanged);
            // 
            // rbCtrlType5
            // 
            resources.ApplyResources(this.rbCtrlType5, "rbCtrlType5");
            this.rbCtrlType5.Name = "rbCtrlType5";
            this.rbCtrlType5.TabStop = true;
            this.rbCtrlType5.UseCompatibleTextRendering = true;
            this.rbCtrlType5.UseVisualStyleBackColor = true;
            this.rbCtrlType5.CheckedChanged += new System.EventHandler(this.rbCtrlType1_CheckedChanged);
            // 
            // rbCtrlType3
            // 
            resources.ApplyResources(this.rbCtrlType3, "rbCtrlType3");
            this.rbCtrlType3.Name = "rbCtrlType3";
            this.rbCtrlType3.TabStop = true;
            this.rbCtrlType3.UseCompatibleTextRendering = true;
            this.rbCtrlType3.UseVisualStyleBackColor = true;
            this.rbCtrlType3.CheckedChanged += new System.EventHandler(this.rbCtrlType1_CheckedChanged);
            // 
            // rbCtrlType4
            // 
            resources.ApplyResources(this.rbCtrlType4, "rbCtrlType4");
            this.rbCtrlType4.Name = "rbCtrlType4";
            this.rbCtrlType4.TabStop = true;
            this.rbCtrlType4.UseCompatibleTextRendering = true;
            this.rbCtrlType4.UseVisualStyleBackColor = true;
            this.rbCtrlType4.CheckedChanged += new System.EventHandler(this.rbCtrlType1_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            // The counts stood in the form resources (LayoutSettings), which Mono cannot apply; flowLayoutPanel1/2 span all columns.
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.RowCount = 12;
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel3, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.cLabel18, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.cLabel4, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.cbFldFlag, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel13, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblFldName, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtFldName, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblFldNo, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbFldType, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblFldType, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.cLabel1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtFldLen, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.cLabel2, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtRemGB, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtFldNo, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel11, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.txtNameSpace, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.cTextBox2, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.cLabel3, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtRemB5, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel2, 0, 11);
            this.tableLayoutPanel1.Controls.Add(this.cLabel17, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.btnExp, 3, 8);
            this.tableLayoutPanel1.Controls.Add(this.txtColSpan, 3, 6);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 10);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Controls.Add(this.cbDefaultValue);
            this.flowLayoutPanel3.Controls.Add(this.txtDefaultValue);
            this.flowLayoutPanel3.Controls.Add(this.chkDefaultValue);
            resources.ApplyResources(this.flowLayoutPanel3, "flowLayoutPanel3");
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            // 
            // cbDefaultValue
            // 
            this.cbDefaultValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDefaultValue.FormattingEnabled = true;
            this.cbDefaultValue.Items.AddRange(new object[] {
            resources.GetString("cbDefaultValue.Items"),
            resources.GetString("cbDefaultValue.Items1"),
            resources.GetString("cbDefaultValue.Items2"),
            resources.GetString("cbDefaultValue.Items3")});
            resources.ApplyResources(this.cbDefaultValue, "cbDefaultValue");
            this.cbDefaultValue.Name = "cbDefaultValue";
            this.cbDefaultValue.SelectedIndexChanged += new System.EventHandler(this.cbDefaultValue_SelectedIndexChanged);
            // 
            // txtDefaultValue
            // 
            this.txtDefaultValue.BorderColor = System.Drawing.Color.Empty;
            this.txtDefaultValue.DataMember = "MF_DEF.MF_DEFTF_DEF.FLD_DEFAULT";
            this.txtDefaultValue.Enter2Tab = true;
            this.txtDefaultValue.FormatNullText = true;
            resources.ApplyResources(this.txtDefaultValue, "txtDefaultValue");
            this.txtDefaultValue.Name = "txtDefaultValue";
            // 
            // chkDefaultValue
            // 
            resources.ApplyResources(this.chkDefaultValue, "chkDefaultValue");
            this.chkDefaultValue.Name = "chkDefaultValue";
            this.chkDefaultValue.UseCompatibleTextRendering = true;
            this.chkDefaultValue.UseVisualStyleBackColor = true;
            this.chkDefaultValue.CheckedChanged += new System.EventHandler(this.chkDefaultValue_CheckedChanged);
            // 
            // cLabel18
            // 
            resources.ApplyResources(this.cLabel18, "cLabel18");
            this.cLabel18.BorderColor = System.Drawing.Color.Empty;
            this.cLabel18.Name = "cLabel18";
            this.cLabel18.UseCompatibleTextRendering = true;
            // 
            // cLabel4
            // 
            resources.ApplyResources(this.cLabel4, "cLabel4");
            this.cLabel4.BorderColor = System.Drawing.Color.Empty;
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.UseCompatibleTextRendering = true;
            // 
            // cbFldFlag
            // 
            this.cbFldFlag.DataMember = "MF_DEF.MF_DEFTF_DEF.FLD_FLAG";
            this.cbFldFlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFldFlag.FormattingEnabled = true;
            this.cbFldFlag.Items.AddRange(new object[] {
            resources.GetString("cbFldFlag.Items"),
            resources.GetString("cbFldFlag.Items1")});
            resources.ApplyResources(this.cbFldFlag, "cbFldFlag");
            this.cbFldFlag.Name = "cbFldFlag";
            this.cbFldFlag.SelectedIndexChanged += new System.EventHandler(this.cbFldFlag_SelectedIndexChanged);
            // 
            // cLabel13
            // 
            resources.ApplyResources(this.cLabel13, "cLabel13");
            this.cLabel13.BorderColor = System.Drawing.Color.Empty;
            this.cLabel13.DataMember = null;
            this.cLabel13.Name = "cLabel13";
            this.cLabel13.UseCompatibleTextRendering = true;
            // 
            // lblFldName
            // 
            resources.ApplyResources(this.lblFldName, "lblFldName");
            this.lblFldName.BorderColor = System.Drawing.Color.Empty;
            this.lblFldName.DataMember = null;
            this.lblFldName.Name = "lblFldName";
            this.lblFldName.UseCompatibleTextRendering = true;
            // 
            // txtFldName
            // 
            this.txtFldName.BorderColor = System.Drawing.Color.Empty;
            this.txtFldName.DataMember = "MF_DEF.MF_DEFTF_DEF.FLD_NAME";
            this.txtFldName.Enter2Tab = true;
            this.txtFldName.FormatNullText = true;
            resources.ApplyResources(this.txtFldName, "txtFldName");
            this.txtFldName.Name = "txtFldName";
            this.txtFldName.RegualarExpression = "[A-Za-z0-9_]";
            // 
            // lblFldNo
            // 
            resources.ApplyResources(this.lblFldNo, "lblFldNo");
            this.lblFldNo.BorderColor = System.Drawing.Color.Empty;
            this.lblFldNo.DataMember = null;
            this.lblFldNo.Name = "lblFldNo";
            this.lblFldNo.UseCompatibleTextRendering = true;
            // 
            // cbFldType
            // 
            this.cbFldType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFldType.FormattingEnabled = true;
            resources.ApplyResources(this.cbFldType, "cbFldType");
            this.cbFldType.Name = "cbFldType";
            this.cbFldType.SelectedIndexChanged += new System.EventHandler(this.cbFldType_SelectedIndexChanged);
            // 
            // lblFldType
            // 
            resources.ApplyResources(this.lblFldType, "lblFldType");
            this.lblFldType.BorderColor = System.Drawing.Color.Empty;
            this.lblFldType.Name = "lblFldType";
            this.lblFldType.UseCompatibleTextRendering = true;
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // txtFldLen
            // 
            this.txtFldLen.BorderColor = System.Drawing.Color.Empty;
            this.txtFldLen.DataMember = "MF_DEF.MF_DEFTF_DEF.FLD_LEN";
            this.txtFldLen.Enter2Tab = true;
            this.txtFldLen.FormatNullText = true;
            resources.ApplyResources(this.txtFldLen, "txtFldLen");
            this.txtFldLen.Name = "txtFldLen";
            // 
            // cLabel2
            // 
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // txtRemGB
            // 
            this.txtRemGB.BorderColor = System.Drawing.Color.Empty;
            this.txtRemGB.DataMember = "MF_DEF.MF_DEFTF_DEF.REM_GB";
            this.txtRemGB.Enter2Tab = true;
            this.txtRemGB.FormatNullText = true;
            resources.ApplyResources(this.txtRemGB, "txtRemGB");
            this.txtRemGB.Name = "txtRemGB";
            this.txtRemGB.Enter += new System.EventHandler(this.txtRemGB_Enter);
            // 
            // txtFldNo
            // 
            this.txtFldNo.BorderColor = System.Drawing.Color.Empty;
            this.txtFldNo.DataMember = "MF_DEF.MF_DEFTF_DEF.FLD_INDEX";
            this.txtFldNo.Enter2Tab = true;
            this.txtFldNo.FormatNullText = true;
            resources.ApplyResources(this.txtFldNo, "txtFldNo");
            this.txtFldNo.Name = "txtFldNo";
            // 
            // cLabel11
            // 
            resources.ApplyResources(this.cLabel11, "cLabel11");
            this.cLabel11.BorderColor = System.Drawing.Color.Empty;
            this.cLabel11.Name = "cLabel11";
            this.cLabel11.UseCompatibleTextRendering = true;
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
            this.txtNameSpace.DataMember = "MF_DEF.MF_DEFTF_DEF.NS_NO";
            resources.ApplyResources(this.txtNameSpace, "txtNameSpace");
            this.txtNameSpace.Name = "txtNameSpace";
            this.txtNameSpace.QueryWinID = "DEF_NS";
            this.txtNameSpace.SearchCaseSensitive = false;
            this.txtNameSpace.TabStop = false;
            this.txtNameSpace.Leave += new System.EventHandler(this.txtNameSpace_Leave);
            this.txtNameSpace.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtNameSpace_FormatString);
            // 
            // cTextBox2
            // 
            this.cTextBox2.BorderColor = System.Drawing.Color.Empty;
            this.cTextBox2.DataMember = "MF_DEF.MF_DEFTF_DEF.REM_ENG";
            this.cTextBox2.Enter2Tab = true;
            this.cTextBox2.FormatNullText = true;
            resources.ApplyResources(this.cTextBox2, "cTextBox2");
            this.cTextBox2.Name = "cTextBox2";
            // 
            // cLabel3
            // 
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // txtRemB5
            // 
            this.txtRemB5.BorderColor = System.Drawing.Color.Empty;
            this.txtRemB5.DataMember = "MF_DEF.MF_DEFTF_DEF.REM_BIG5";
            this.txtRemB5.Enter2Tab = true;
            this.txtRemB5.FormatNullText = true;
            resources.ApplyResources(this.txtRemB5, "txtRemB5");
            this.txtRemB5.Name = "txtRemB5";
            this.txtRemB5.Enter += new System.EventHandler(this.txtRemB5_Enter);
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.tableLayoutPanel1.SetColumnSpan(this.flowLayoutPanel2, 4);
            this.flowLayoutPanel2.Controls.Add(this.cCheckBox3);
            this.flowLayoutPanel2.Controls.Add(this.cCheckBox2);
            this.flowLayoutPanel2.Controls.Add(this.chkLayout);
            this.flowLayoutPanel2.Controls.Add(this.chkBottomId);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // cCheckBox3
            // 
            resources.ApplyResources(this.cCheckBox3, "cCheckBox3");
            this.cCheckBox3.DataMember = "MF_DEF.MF_DEFTF_DEF.FLD_READONLY";
            this.cCheckBox3.Name = "cCheckBox3";
            this.cCheckBox3.UseCompatibleTextRendering = true;
            this.cCheckBox3.UseVisualStyleBackColor = true;
            // 
            // cCheckBox2
            // 
            resources.ApplyResources(this.cCheckBox2, "cCheckBox2");
            this.cCheckBox2.DataMember = "MF_DEF.MF_DEFTF_DEF.STOP_ID";
            this.cCheckBox2.Name = "cCheckBox2";
            this.cCheckBox2.UseCompatibleTextRendering = true;
            this.cCheckBox2.UseVisualStyleBackColor = true;
            // 
            // chkLayout
            // 
            resources.ApplyResources(this.chkLayout, "chkLayout");
            this.chkLayout.DataMember = "MF_DEF.MF_DEFTF_DEF.TAB_ID";
            this.chkLayout.Name = "chkLayout";
            this.chkLayout.UseCompatibleTextRendering = true;
            this.chkLayout.UseVisualStyleBackColor = true;
            // 
            // chkBottomId
            // 
            resources.ApplyResources(this.chkBottomId, "chkBottomId");
            this.chkBottomId.DataMember = "MF_DEF.MF_DEFTF_DEF.BOTTOM_ID";
            this.chkBottomId.Name = "chkBottomId";
            this.chkBottomId.UseCompatibleTextRendering = true;
            this.chkBottomId.UseVisualStyleBackColor = true;
            // 
            // cLabel17
            // 
            resources.ApplyResources(this.cLabel17, "cLabel17");
            this.cLabel17.BorderColor = System.Drawing.Color.Empty;
            this.cLabel17.Name = "cLabel17";
            this.cLabel17.UseCompatibleTextRendering = true;
            // 
            // btnExp
            // 
            this.btnExp.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnExp, "btnExp");
            this.btnExp.Name = "btnExp";
            this.btnExp.UseVisualStyleBackColor = true;
            this.btnExp.Click += new System.EventHandler(this.btnExp_Click);
            // 
            // txtColSpan
            // 
            this.txtColSpan.BorderColor = System.Drawing.Color.Empty;
            this.txtColSpan.DataMember = "MF_DEF.MF_DEFTF_DEF.COL_SPAN";
            this.txtColSpan.Enter2Tab = true;
            this.txtColSpan.FormatNullText = true;
            resources.ApplyResources(this.txtColSpan, "txtColSpan");
            this.txtColSpan.Name = "txtColSpan";
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.tableLayoutPanel1.SetColumnSpan(this.flowLayoutPanel1, 4);
            this.flowLayoutPanel1.Controls.Add(this.cCheckBox1);
            this.flowLayoutPanel1.Controls.Add(this.btnCond);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // cCheckBox1
            // 
            resources.ApplyResources(this.cCheckBox1, "cCheckBox1");
            this.cCheckBox1.DataMember = "MF_DEF.MF_DEFTF_DEF.FLD_NULL";
            this.cCheckBox1.Name = "cCheckBox1";
            this.cCheckBox1.UseCompatibleTextRendering = true;
            this.cCheckBox1.UseVisualStyleBackColor = true;
            this.cCheckBox1.CheckedChanged += new System.EventHandler(this.cCheckBox1_CheckedChanged);
            // 
            // btnCond
            // 
            this.btnCond.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnCond, "btnCond");
            this.btnCond.Name = "btnCond";
            this.btnCond.UseVisualStyleBackColor = true;
            this.btnCond.Click += new System.EventHandler(this.btnCond_Click);
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel3.Controls.Add(this.cPanel11);
            resources.ApplyResources(this.cPanel3, "cPanel3");
            this.cPanel3.Name = "cPanel3";
            // 
            // cPanel11
            // 
            this.cPanel11.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel11.Controls.Add(this.cPanel9);
            this.cPanel11.Controls.Add(this.cPanel8);
            resources.ApplyResources(this.cPanel11, "cPanel11");
            this.cPanel11.Name = "cPanel11";
            // 
            // cPanel9
            // 
            this.cPanel9.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel9.Controls.Add(this.cPanel12);
            this.cPanel9.Controls.Add(this.cPanel10);
            resources.ApplyResources(this.cPanel9, "cPanel9");
            this.cPanel9.Name = "cPanel9";
            // 
            // cPanel12
            // 
            this.cPanel12.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel12.Controls.Add(this.cDataGrid1);
            resources.ApplyResources(this.cPanel12, "cPanel12");
            this.cPanel12.Name = "cPanel12";
            // 
            // cDataGrid1
            // 
            this.cDataGrid1.AllowNavigation = false;
            this.cDataGrid1.AllowSorting = false;
            this.cDataGrid1.AutoFillWidth = false;
            this.cDataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.cDataGrid1.CaptionVisible = false;
            this.cDataGrid1.DataMember = "MF_DEF.MF_DEFTF_DEF";
            this.cDataGrid1.DBGridTableStyle = null;
            this.cDataGrid1.DisableGetColumnStylesInfo = false;
            this.cDataGrid1.DisplayFields = "FLD_FLAG\nFLD_NAME\nFLD_TYPE\nSTOP_ID\n";
            resources.ApplyResources(this.cDataGrid1, "cDataGrid1");
            this.cDataGrid1.EntireRow = true;
            this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid1.HideFields = "DEF_NO\nTABLE_NAME\nFLD_LEN\nFLD_INDEX\nFLD_DEFAULT\nFLD_NULL\nCTRL_XML\nREM_GB\nREM_BIG5\nREM_ENG\nNS_NO\nTAB_ID\nCOL_SPAN";
            this.cDataGrid1.InCellAutoComplete = false;
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.MultiSelect = false;
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.ReadOnly = true;
            this.cDataGrid1.ResourceID = "SYS.DEFINE_FLD";
            this.cDataGrid1.RowHeaderWidth = 44;
            this.cDataGrid1.DBGridCustomRowDelete += new GridRowDeleteEventHandler(this.cDataGrid1_DBGridCustomRowDelete);
            this.cDataGrid1.BeforeRefresh += new System.EventHandler(this.cDataGrid1_BeforeRefresh);
            this.cDataGrid1.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
            // 
            // cPanel10
            // 
            this.cPanel10.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel10.Controls.Add(this.btnMobileSet);
            this.cPanel10.Controls.Add(this.btnDelete);
            this.cPanel10.Controls.Add(this.btnAdd);
            resources.ApplyResources(this.cPanel10, "cPanel10");
            this.cPanel10.Name = "cPanel10";
            // 
            // btnMobileSet
            // 
            this.btnMobileSet.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnMobileSet, "btnMobileSet");
            this.btnMobileSet.Name = "btnMobileSet";
            this.btnMobileSet.UseVisualStyleBackColor = true;
            this.btnMobileSet.Click += new System.EventHandler(this.btnMobileSet_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // cPanel8
            // 
            this.cPanel8.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel8.Controls.Add(this.btnBottom);
            this.cPanel8.Controls.Add(this.btnDown);
            this.cPanel8.Controls.Add(this.btnTop);
            this.cPanel8.Controls.Add(this.btnUp);
            resources.ApplyResources(this.cPanel8, "cPanel8");
            this.cPanel8.Name = "cPanel8";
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
            // chbkey1
            // 
            this.chbkey1.AddVisible = false;
            this.chbkey1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.chbkey1.CloseVisible = true;
            this.chbkey1.DataMember = "MF_DEF";
            this.chbkey1.DeleteAlertText = null;
            resources.ApplyResources(this.chbkey1, "chbkey1");
            this.chbkey1.fBlankSearchType = EBlankSearchType.None;
            this.chbkey1.FindVisible = false;
            this.chbkey1.fPageFields = "REM|PGM,PGM_NAME,REM";
            this.chbkey1.fPKFieldRows = "";
            this.chbkey1.fPKFields = "DEF_NO";
            this.chbkey1.fResourceID = "INV.MF_DEF";
            this.chbkey1.fSelectFields = "PGM\nconvert(varchar(100),REM) as REM\nDEF_NO";
            this.chbkey1.fTable = "MF_DEF WITH(NOLOCK)";
            this.chbkey1.HelpVisible = true;
            this.chbkey1.LicModule = 0;
            this.chbkey1.LoadQuiet = false;
            this.chbkey1.Name = "chbkey1";
            this.chbkey1.ObjectUri = "Define.rem";
            this.chbkey1.Pgm = "DEF_FLD";
            this.chbkey1.PrintVisible = false;
            this.chbkey1.PropertyVisible = false;
            this.chbkey1.RowsPerPage = 200;
            this.chbkey1.CmdRefresh += new System.EventHandler(this.chbkey1_CmdRefresh);
            this.chbkey1.CmdAdd += new System.EventHandler(this.chbkey1_CmdAdd);
            this.chbkey1.CmdBeforeSave += new CKeyEventHandler(this.chbkey1_CmdBeforeSave);
            this.chbkey1.CmdBeforeLoad += new CKeyEventHandler(this.chbkey1_CmdBeforeLoad);
            this.chbkey1.CmdAfterLoad += new CKeyEventHandler(this.chbkey1_CmdAfterLoad);
            this.chbkey1.AfterDataBind += new CKeyEventHandler(this.chbkey1_AfterDataBind);
            this.chbkey1.KeyInit += new CKeyEventHandler(this.chbkey1_KeyInit);
            this.chbkey1.Load += new System.EventHandler(this.chbkey1_Load);
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel1.Controls.Add(this.chbkey1);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // cPanel13
            // 
            this.cPanel13.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel13.Controls.Add(this.cPanel7);
            resources.ApplyResources(this.cPanel13, "cPanel13");
            this.cPanel13.Name = "cPanel13";
            // 
            // DefineEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.cPanel13);
            this.Controls.Add(this.cPanel1);
            this.Controls.Add(this.cPanel5);
            this.Name = "DefineEditor";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.DefineEditor_Load);
            ((System.ComponentModel.ISupportInitialize)(this._dsShUsr)).EndInit();
            this.cPanel5.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.cPanel7.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.cPanel4.ResumeLayout(false);
            this.cbQwTable.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.pnlDateTime.ResumeLayout(false);
            this.pnlCombox.ResumeLayout(false);
            this.pnlCombox.PerformLayout();
            this.pnlQueryWin.ResumeLayout(false);
            this.pnlQueryWin.PerformLayout();
            this.cPanel6.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.cPanel3.ResumeLayout(false);
            this.cPanel11.ResumeLayout(false);
            this.cPanel9.ResumeLayout(false);
            this.cPanel12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.cPanel10.ResumeLayout(false);
            this.cPanel8.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            this.cPanel13.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private CPanel cPanel5;
        /// <summary>
        /// Bound to MF_DEF.COL_COUNT and kept between 1 and 3 by txtColCount_Leave.
        /// </summary>
        private CTextBox txtColCount;
        private CLabel cLabel16;
        private CTextBox txtREM;
        private CLabel cLabel12;
        private CPanel cPanel7;
        private CPanel cPanel2;
        private CPanel cPanel4;
        private CPanel cbQwTable;
        private System.Windows.Forms.GroupBox groupBox2;
        private CPanel pnlDateTime;
        private CCheckBox chkDisplayTime;
        private CPanel pnlCombox;
        private CTextBox txtCBItem;
        private CLabel cLabel10;
        /// <summary>
        /// Options panel for the query-window control type; DisplayCtrl docks it to fill when
        /// rbCtrlType2 is checked.
        /// </summary>
        private CPanel pnlQueryWin;
        private CComboBox cbQWLocateType;
        private CLabel cLabel15;
        private CTextBox txtQWLocateField;
        private CLabel cLabel9;
        /// <summary>
        /// Besides its click action, its Tag holds the query-window string in web-form mode.
        /// </summary>
        private CButtonXP btnSqlTest;
        /// <summary>
        /// SQL text or row filter of the query-window type; typing ':' here opens the column
        /// picker.
        /// </summary>
        private CTextBox txtQWSqlContent;
        private CLabel lblQWSql;
        private CTextBox txtQWReturnField;
        private CTextBox txtQWSelectField;
        private CTextBox txtQWTableName;
        private CLabel cLabel8;
        private CLabel lblQWReturnField;
        private CLabel cLabel6;
        private CPanel cPanel6;
        private CRadioButton rbCtrlType6;
        private CRadioButton rbCtrlType5;
        private CRadioButton rbCtrlType4;
        private CRadioButton rbCtrlType3;
        private CRadioButton rbCtrlType2;
        /// <summary>
        /// rbCtrlType1 to rbCtrlType7 stand for TextBox, TextBox4Button, ComboBox, CheckBox,
        /// DateTimePicker, Image and File, in the order used by GetCtrlXMl and SetCtrlXML.
        /// </summary>
        private CRadioButton rbCtrlType1;
        private CLabel cLabel5;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CLabel cLabel18;
        private CLabel cLabel4;
        /// <summary>
        /// Bound to FLD_FLAG. Item 0 is the head side; the optional item 1, the body side, is
        /// removed or added by the load and program-pick handlers.
        /// </summary>
        private CComboBox cbFldFlag;
        private CLabel cLabel13;
        /// <summary>
        /// Free-text default, bound directly to FLD_DEFAULT and shown for text, number, image and
        /// file types.
        /// </summary>
        private CTextBox txtDefaultValue;
        /// <summary>
        /// Default editor for type L; writes "T" or "F" to FLD_DEFAULT from its CheckedChanged
        /// handler.
        /// </summary>
        private CCheckBox chkDefaultValue;
        private CComboBox cbDefaultValue;
        private CLabel lblFldName;
        /// <summary>
        /// Bound to FLD_NAME and limited to letters, digits and underscore. Read-only for rows that
        /// already exist.
        /// </summary>
        private CTextBox txtFldName;
        private CLabel lblFldNo;
        /// <summary>
        /// Type picker whose SelectedValue is bound to FLD_TYPE in chbkey1_AfterDataBind.
        /// </summary>
        private CComboBox cbFldType;
        private CLabel lblFldType;
        private CLabel cLabel1;
        private CTextBox txtFldLen;
        private CLabel cLabel2;
        /// <summary>
        /// Bound to REM_GB; it is filled on entry from the REM_BIG5 box when empty.
        /// </summary>
        private CTextBox txtRemGB;
        private CTextBox txtFldNo;
        private CLabel cLabel11;
        /// <summary>
        /// Bound to NS_NO, with a picker on the DEF_NS query window. CmdBeforeSave rejects rows
        /// where it is empty.
        /// </summary>
        private CTextBox4Button txtNameSpace;
        private CLabel cLabel17;
        private CTextBox txtColSpan;
        private CTextBox cTextBox2;
        private CLabel cLabel3;
        /// <summary>
        /// Bound to REM_BIG5; it is filled on entry from the REM_GB box when empty.
        /// </summary>
        private CTextBox txtRemB5;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        /// <summary>
        /// Bound to FLD_NULL; while it is checked, btnCond is disabled.
        /// </summary>
        private CCheckBox cCheckBox1;
        private CCheckBox cCheckBox2;
        /// <summary>
        /// Bound to TAB_ID; enabled only for head fields.
        /// </summary>
        private CCheckBox chkLayout;
        private CPanel cPanel3;
        private CPanel cPanel11;
        private CPanel cPanel9;
        private CPanel cPanel12;
        /// <summary>
        /// Read-only list of TF_DEF rows through the MF_DEF relation. Its DataMember is the binding
        /// path every row handler uses to reach the current field.
        /// </summary>
        private CDataGrid cDataGrid1;
        private CPanel cPanel10;
        private CButtonXP btnDelete;
        private CButtonXP btnAdd;
        private CPanel cPanel8;
        private CButtonXP btnBottom;
        private CButtonXP btnDown;
        private CButtonXP btnTop;
        private CButtonXP btnUp;
        /// <summary>
        /// Key control that owns EditDataSet, loads and saves MF_DEF with its TF_DEF rows, and
        /// raises the Cmd events handled above.
        /// </summary>
        private CHBKEY chbkey1;
        private CPanel cPanel1;
        private CPanel cPanel13;
        private CLabel lblPGM;
        private CRadioButton rbCtrlType7;
        private CTextBox txtQWDisplayField;
        private CLabel cLabel20;
        private CLabel cLabel21;
        /// <summary>
        /// Local data source of the query-window type. The empty VALUE entry means a plain SQL
        /// query.
        /// </summary>
        private CComboBox cbQWLocalDataID;
        /// <summary>
        /// Bound to MF_DEF.PGM; visible only in web-form mode, where its button opens the program
        /// picker.
        /// </summary>
        private CTextBox4Button txtPGM;
        private CButtonXP btnExp;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private CCheckBox cCheckBox3;
        private CCheckBox chkBottomId;
        private CTextBox txtColCount1;
        private CLabel cLabel7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private CButtonXP btnMobileSet;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private CButtonXP btnCond;
    }
}
