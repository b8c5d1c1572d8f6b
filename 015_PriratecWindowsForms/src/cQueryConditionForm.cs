/*
 * Collects one query condition from the user and hands it back as a CConditionInfo after the
 * dialog closes with OK. The caller sets FieldTable before showing the form, and can also set
 * KeyDataSet and EnableOperator. Load localizes the captions, binds the match-type, date-range and
 * and/or lists once, fills each field row's Pinyin column and sets up autocomplete on the field
 * box. OK or F8 checks the typed field key against FieldTable and builds a fresh condition from
 * the controls. When KeyDataSet has a matching Table.Column, it also records the column's type
 * and, for dates, the range and format; Close or Esc returns Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.XPath;
using Priratec.Windows.Forms.ResourceMng;
using Priratec.Windows.Forms.Helpers;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 查询栏位Form
    /// </summary>
    public class CQueryConditionForm : CForm
    {
        #region -----局部变量-----
        /// <summary>
        /// Set when the first Load finishes, so a later Load on the same instance keeps its
        /// bindings and does not run the pinyin pass again.
        /// </summary>
        private bool bgLoad = false;
        private IContainer components;
        private DataSet dsKeyDataSource;
        /// <summary>
        /// Field list shared by autocomplete, validation, display and the picker. Rows need Value,
        /// Text and Pinyin columns, and Rows.Find is called with the typed field key, so the table
        /// needs a primary key over those keys.
        /// </summary>
        private DataTable dtFields;
        /// <summary>
        /// Rebuilt on every successful OK. Close leaves any earlier condition in place, so read
        /// ConditionInfo only after an OK result.
        /// </summary>
        private CConditionInfo mobjCondition;
        #endregion

        #region -----属性-----
        /// <summary>
        /// Must be assigned before the form loads, because Load writes into its Pinyin column and
        /// so changes the caller's table in place.
        /// </summary>
        public DataTable FieldTable
        {
            set { dtFields = value; }
        }

        /// <summary>
        /// When false, OK records EOperatorType.None instead of reading the and/or list.
        /// </summary>
        public bool EnableOperator
        {
            set { cboOperator.Enabled = value; }
        }

        public CConditionInfo ConditionInfo
        {
            get { return mobjCondition; }
        }

        /// <summary>
        /// Optional schema used only to look up a field's data type. Field keys take the form
        /// Table.Column, so Orders.CreateDate maps to column CreateDate of table Orders.
        /// </summary>
        public DataSet KeyDataSet
        {
            get { return dsKeyDataSource; }
            set { dsKeyDataSource = value; }
        }
        #endregion

        #region -----建构函式-----
        public CQueryConditionForm()
        {
            this.InitializeComponent();
        }
        #endregion

        #region -----ProcessKeyPreview-----
        /// <summary>
        /// Catches Esc and F8 before the focused control sees them, and only for messages whose Msg
        /// is 0x100; the low 16 bits of WParam carry the key code. Returning true swallows the key
        /// so it does not also reach the control, and all other keys and messages go to the base
        /// handling.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            // check for key messages
            Keys keyCode = (Keys)((int)(long)m.WParam & 0xFFFF);

            if (m.Msg == CWndMsg.WM_KEYDOWN)
            {
                Keys key = keyCode;
                switch (key)
                {
                    case Keys.Escape:
                        {
                            btnClose_Click(this, EventArgs.Empty);
                            return true;
                        }
                    case Keys.F8:
                        {
                            btnOK_Click(this, EventArgs.Empty);
                            return true;
                        }
                }
            }

            // Do base processing
            return base.ProcessKeyPreview(ref m);
        }
        #endregion

        #region -----控件事件-----

        /// <summary>
        /// Captions are refreshed on every Load, but the list bindings and the pinyin pass run only
        /// on the first one (see bgLoad).
        /// </summary>
        private void CConditionForm_Load(object sender, EventArgs e)
        {
            //Init Resource
            this.Text = CResourceManager.GetValue("CHBFILTERFORM.FORMTEXT");
            btnOK.Text = CResourceManager.GetValue("CCONDITIONFORM.OKBUTTONTEXT");
            btnClose.Text = CResourceManager.GetValue("CHBFILTERFORM.CLOSEBUTTONTEXT");
            lblColumn.Text = CResourceManager.GetValue("CHBFILTERFORM.COLUMNTEXT");
            lblContain.Text = CResourceManager.GetValue("CDBFILTERFORM.SEARCHTYPE");
            lblOperator.Text = CResourceManager.GetValue("CHBFILTERFORM.OPERATORTEXT");
            rbSearch1.Text = CResourceManager.GetValue("CDBFILTERFORM.SEARCHTYPE1");
            rbSearch2.Text = CResourceManager.GetValue("CDBFILTERFORM.SEARCHTYPE2");
            lblDateFormat.Text = CResourceManager.GetValue("CQUERYCONDITIONFORM.DATEFORMAT");

            if (!bgLoad)
            {
                //Init SearchCondion Combox
                DataTable tbRangeSource = new DataTable("RangeSource");
                tbRangeSource.Columns.Add("Text");
                tbRangeSource.Columns.Add("Value");

                // The Value column holds the fixed tokens that btnOK_Click switches on, while Text
                // is only the localized display, so a token must match in both places.
                DataTable tbConditionSource = new DataTable("ConditionSource");
                tbConditionSource.Columns.Add("Text");
                tbConditionSource.Columns.Add("Value");
                AddRow(tbConditionSource, CResourceManager.GetValue("CQUERYCONDITIONFORM.EQUAL"), "Equal");
                AddRow(tbConditionSource, CResourceManager.GetValue("CQUERYCONDITIONFORM.LIKE"), "Like");
                AddRow(tbConditionSource, CResourceManager.GetValue("CQUERYCONDITIONFORM.STARTWITH"), "StartWith");

                this.cboCondition.DisplayMember = "Text";
                this.cboCondition.ValueMember = "Value";
                this.cboCondition.DataSource = tbConditionSource;
                // Index 0, Equal, is the default match type, and Clear returns to it.
                this.cboCondition.SelectedIndex = 0;

                DataTable tbDateRangeSource = new DataTable("DateRangeSource");
                tbDateRangeSource.Columns.Add("Text");
                tbDateRangeSource.Columns.Add("Value");
                AddRow(tbDateRangeSource, CResourceManager.GetValue("CQUERYCONDITIONFORM.EMPTY"), "Empty");
                AddRow(tbDateRangeSource, CResourceManager.GetValue("CQUERYCONDITIONFORM.DAY"), "Day");
                AddRow(tbDateRangeSource, CResourceManager.GetValue("CQUERYCONDITIONFORM.WEEK"), "Week");
                AddRow(tbDateRangeSource, CResourceManager.GetValue("CQUERYCONDITIONFORM.MONTH"), "Month");
                AddRow(tbDateRangeSource, CResourceManager.GetValue("CQUERYCONDITIONFORM.YEAR"), "Year");

                this.cboDateRange.DisplayMember = "Text";
                this.cboDateRange.ValueMember = "Value";
                this.cboDateRange.DataSource = tbDateRangeSource;
                // Index 0, Empty, is the default range.
                this.cboDateRange.SelectedIndex = 0;

                //Bind Operator ComboBox
                DataTable tbOperatorSource = new DataTable("OperatorSource");
                tbOperatorSource.Columns.Add("Text");
                tbOperatorSource.Columns.Add("Value");
                AddRow(tbOperatorSource, CResourceManager.GetValue("CHBFILTERFORM.OPERATIONTEXT1"), "And");
                AddRow(tbOperatorSource, CResourceManager.GetValue("CHBFILTERFORM.OPERATIONTEXT2"), "Or");

                this.cboOperator.DisplayMember = "Text";
                this.cboOperator.ValueMember = "Value";
                this.cboOperator.DataSource = tbOperatorSource;
                // Index 0, And, is the default link.
                this.cboOperator.SelectedIndex = 0;

                //Add Pinyin String
                foreach (DataRow dr in dtFields.Rows)
                {
                    // Adding the phonetic spelling of the display text lets users find a field by
                    // typing its pinyin. This fails if the caller's table has no Pinyin column.
                    dr["Pinyin"] = CPinyinHelper.GetPYString(dr["Text"].ToString());
                }

                this.txtColumnName.ReturnFieldName = "Value";
                // Autocomplete matches the input against Text or Pinyin and puts the row's Value
                // into the box, and that Value is the key later looked up in dtFields.
                this.txtColumnName.SetupAutoComplete(dtFields, "Value,Text", "Text|Pinyin", null);

                bgLoad = true;
            }
        }

        /// <summary>
        /// Ok按钮--生成筛选信息
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // When validation fails, nothing changes and the dialog stays open; ValidateData has
            // already shown the message.
            if (ValidateData() == true)
            {
                mobjCondition = new CConditionInfo();
                mobjCondition.ColumnName = txtColumnName.Text;
                // The condition keeps the typed key as ColumnName, and the matching row supplies
                // the localized ColumnText.
                DataRow drFind = this.dtFields.Rows.Find(this.txtColumnName.Text);

                if (drFind != null)
                {
                    mobjCondition.ColumnText = drFind["Text"].ToString();
                }

                // Range mode takes precedence, and the match-type selection is then ignored.
                if (rbSearch2.Checked)
                {
                    mobjCondition.ConditionType = EConditionType.Range;
                }
                else
                {
                    // Maps the bound token to the enum. A token that matches none of these cases
                    // leaves ConditionType at its default.
                    switch (cboCondition.SelectedValue.ToString())
                    {
                        case "Equal":
                            mobjCondition.ConditionType = EConditionType.Equal;
                            break;
                        case "Like":
                            mobjCondition.ConditionType = EConditionType.Like;
                            break;
                        case "StartWith":
                            mobjCondition.ConditionType = EConditionType.StartWith;
                            break;
                        case "EndWith":
                            mobjCondition.ConditionType = EConditionType.EndWith;
                            break;
                    }
                }

                //条件关系--加上
                if (cboOperator.Enabled == true)
                {
                    // Whether a link is read at all depends on the list's enabled state, which is
                    // set through EnableOperator.
                    switch (cboOperator.SelectedValue.ToString())
                    {
                        case "And":
                            mobjCondition.OperatorType = EOperatorType.And;
                            break;
                        case "Or":
                            mobjCondition.OperatorType = EOperatorType.Or;
                            break;
                    }
                }
                else
                {
                    mobjCondition.OperatorType = EOperatorType.None;
                }

                if (dsKeyDataSource != null && dsKeyDataSource.Tables.Count > 0)
                {
                    // A key such as Orders.CreateDate splits into 2 parts. A key with no dot, or
                    // with more than one dot, fails the length test, and ColumnType keeps its
                    // default.
                    string[] arrColumns = txtColumnName.Text.Split('.');

                    if (arrColumns.Length == 2 && dsKeyDataSource.Tables.Contains(arrColumns[0])
                        && dsKeyDataSource.Tables[arrColumns[0]].Columns.Contains(arrColumns[1]))
                    {
                        mobjCondition.ColumnType = dsKeyDataSource.Tables[arrColumns[0]].Columns[arrColumns[1]].DataType;

                        // Only DateTime columns get a date range and format, and both are read
                        // whichever search mode is chosen.
                        if (mobjCondition.ColumnType == typeof(DateTime))
                        {
                            switch (Convert.ToString(cboDateRange.SelectedValue))
                            {
                                case "Empty":
                                    mobjCondition.DateRangeType = EDateRangeType.Empty;
                                    break;
                                case "Day":
                                    mobjCondition.DateRangeType = EDateRangeType.Day;
                                    break;
                                case "Week":
                                    mobjCondition.DateRangeType = EDateRangeType.Week;
                                    break;
                                case "Month":
                                    mobjCondition.DateRangeType = EDateRangeType.Month;
                                    break;
                                case "Year":
                                    mobjCondition.DateRangeType = EDateRangeType.Year;
                                    break;
                            }

                            // cboDateFormat starts with no selection, and Convert.ToString turns a
                            // null SelectedItem into an empty string instead of failing.
                            mobjCondition.Format = Convert.ToString(cboDateFormat.SelectedItem);
                        }
                    }
                }
                // Setting DialogResult on a modal form closes it and returns OK from ShowDialog.
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// 关闭按钮--关闭Form
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // ConditionInfo is not reset here.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 点击Text按钮--出现选择栏位清单Form
        /// </summary>
        private void txtColumnName_ButtonClick(object sender, EventArgs e)
        {
            // The picker gets a copy, so nothing it does to its table touches dtFields; only the
            // chosen ColumnName comes back.
            using (CQueryColumnSelectForm frmForm = new CQueryColumnSelectForm(dtFields.Copy()))
            {
                if (frmForm.ShowDialog() == DialogResult.OK)
                {
                    this.txtColumnName.Text = frmForm.ColumnName;
                }
            }
        }
        #endregion

        #region -----私有方法-----

        /// <summary>
        /// Both radio handlers have the same body and read only rbSearch1, so the outcome is the
        /// same whichever button's event fires. Normal search enables the match-type list, and
        /// range search enables the date-range list.
        /// </summary>
        private void rbSearch1_CheckedChanged(object sender, EventArgs e)
        {
            if (rbSearch1.Checked)
            {
                cboCondition.Enabled = true;
                cboDateRange.Enabled = false;
            }
            else
            {
                cboCondition.Enabled = false;
                cboDateRange.Enabled = true;
            }
        }
        private void rbSearch2_CheckedChanged(object sender, EventArgs e)
        {
            if (rbSearch1.Checked)
            {
                cboCondition.Enabled = true;
                cboDateRange.Enabled = false;
            }
            else
            {
                cboCondition.Enabled = false;
                cboDateRange.Enabled = true;
            }
        }

        /// <summary>
        /// 栏位名称Text转中文
        /// </summary>
        private void txtColumnName_FormatString(object sender, ConvertEventArgs e)
        {
            // Shows the row's localized Text in place of the field key. A key not found in
            // dtFields, or any key while dtFields is null, is shown unchanged.
            if (dtFields != null)
            {
                DataRow dr = this.dtFields.Rows.Find(e.Value);

                if (dr != null)
                {
                    e.Value = dr["Text"].ToString();
                }
            }
        }

        /// <summary>
        /// 检查输入
        /// </summary>
        private bool ValidateData()
        {
            // Two checks, each with its own localized message: the field box must not be empty,
            // and its text must be a key in dtFields.
            if (string.IsNullOrEmpty(txtColumnName.Text))
            {
                CMessageBox.Show(CResourceManager.GetValue("CQUERYCONFITIONFORM.VAILD1"));
                return false;
            }

            DataRow dr = this.dtFields.Rows.Find(this.txtColumnName.Text);

            //NULL=>表示栏位名称不对
            if (dr == null)
            {
                CMessageBox.Show(CResourceManager.GetValue("CQUERYCONFITIONFORM.VAILD2"));
                return false;
            }

            return true;
        }

        /// <summary>
        /// 清除输入
        /// </summary>
        public void Clear()
        {
            // Before the first Load the lists have no data source, so only lists that are already
            // bound are reset. The search mode, the date format and ConditionInfo are left
            // unchanged.
            if (cboOperator.DataSource != null)
            {
                this.cboOperator.SelectedIndex = 0;
            }

            if (cboCondition.DataSource != null)
            {
                this.cboCondition.SelectedIndex = 0;
            }

            if (cboDateRange.DataSource != null)
            {
                this.cboDateRange.SelectedIndex = 0;
            }

            this.txtColumnName.Text = "";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// The bottom panel holds OK and Close. The fill panel holds the and/or list on the left
        /// and the group box with the field, match type, date range and date format. Load later
        /// binds data tables to the condition and range boxes, which are given item lists here.
        /// </summary>
        private void InitializeComponent()
        {         
            this.panel1 = new Priratec.Windows.Forms.CPanel();
            this.btnClose = new Priratec.Windows.Forms.CButtonXP();
            this.btnOK = new Priratec.Windows.Forms.CButtonXP();
            this.panel2 = new Priratec.Windows.Forms.CPanel();
            this.grpCondition = new Priratec.Windows.Forms.CGroupBox();
            this.cboDateFormat = new Priratec.Windows.Forms.CComboBox();
            this.lblDateFormat = new Priratec.Windows.Forms.CLabel();
            this.cboDateRange = new Priratec.Windows.Forms.CComboBox();
            this.rbSearch2 = new Priratec.Windows.Forms.CRadioButton();
            this.rbSearch1 = new Priratec.Windows.Forms.CRadioButton();
            this.cboCondition = new Priratec.Windows.Forms.CComboBox();
            this.lblContain = new Priratec.Windows.Forms.CLabel();
            this.txtColumnName = new Priratec.Windows.Forms.CTextBox4Button();
            this.lblColumn = new Priratec.Windows.Forms.CLabel();
            this.cboOperator = new Priratec.Windows.Forms.CComboBox();
            this.lblOperator = new Priratec.Windows.Forms.CLabel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.grpCondition.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 141);
            this.panel1.Name = "cPanel1";
            this.panel1.Size = new System.Drawing.Size(450, 33);
            this.panel1.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.btnClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnClose.Location = new System.Drawing.Point(229, 1);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(103, 29);
            this.btnClose.TabIndex = 18;
            this.btnClose.Text = "ESC 关闭";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnOK
            // 
            this.btnOK.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.btnOK.BtnStyle = XPStyle.Primary;
            this.btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnOK.Location = new System.Drawing.Point(118, 1);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(103, 29);
            this.btnOK.TabIndex = 17;
            this.btnOK.Text = "F8 确定";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.grpCondition);
            this.panel2.Controls.Add(this.cboOperator);
            this.panel2.Controls.Add(this.lblOperator);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "cPanel2";
            this.panel2.Size = new System.Drawing.Size(450, 141);
            this.panel2.TabIndex = 1;
            // 
            // grpCondition
            // 
            this.grpCondition.Controls.Add(this.cboDateFormat);
            this.grpCondition.Controls.Add(this.lblDateFormat);
            this.grpCondition.Controls.Add(this.cboDateRange);
            this.grpCondition.Controls.Add(this.rbSearch2);
            this.grpCondition.Controls.Add(this.rbSearch1);
            this.grpCondition.Controls.Add(this.cboCondition);
            this.grpCondition.Controls.Add(this.lblContain);
            this.grpCondition.Controls.Add(this.txtColumnName);
            this.grpCondition.Controls.Add(this.lblColumn);
            this.grpCondition.Location = new System.Drawing.Point(108, 2);
            this.grpCondition.Name = "cGroupBox2";
            this.grpCondition.Size = new System.Drawing.Size(336, 133);
            this.grpCondition.TabIndex = 27;
            this.grpCondition.TabStop = false;
            // 
            // cboDateFormat
            // 
            this.cboDateFormat.DataMember = null;
            this.cboDateFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDateFormat.DropDownWidth = 100;
            this.cboDateFormat.ItemHeight = 16;
            this.cboDateFormat.Items.AddRange(new object[] {
            "yyyy-MM-dd",
            "yyyy-MM-dd HH:mm:ss"});
            this.cboDateFormat.Location = new System.Drawing.Point(86, 103);
            this.cboDateFormat.Name = "cboDateFormat";
            this.cboDateFormat.Size = new System.Drawing.Size(224, 24);
            this.cboDateFormat.TabIndex = 29;
            // 
            // lblDateFormat
            // 
            this.lblDateFormat.BorderColor = System.Drawing.Color.Empty;
            this.lblDateFormat.DataMember = null;
            this.lblDateFormat.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblDateFormat.Location = new System.Drawing.Point(19, 101);
            this.lblDateFormat.Name = "cLabel1";
            this.lblDateFormat.Size = new System.Drawing.Size(79, 27);
            this.lblDateFormat.TabIndex = 28;
            this.lblDateFormat.Text = "日期格式";
            this.lblDateFormat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDateFormat.UseCompatibleTextRendering = true;
            // 
            // cboDateRange
            // 
            this.cboDateRange.DataMember = null;
            this.cboDateRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDateRange.DropDownWidth = 100;
            this.cboDateRange.ItemHeight = 16;
            this.cboDateRange.Items.AddRange(new object[] {
            "空",
            "本日",
            "本周",
            "本月",
            "本年"});
            this.cboDateRange.Location = new System.Drawing.Point(215, 74);
            this.cboDateRange.Name = "cboDateRange";
            this.cboDateRange.Size = new System.Drawing.Size(96, 24);
            this.cboDateRange.TabIndex = 27;
            // 
            // rbSearch2
            // 
            this.rbSearch2.Location = new System.Drawing.Point(86, 73);
            this.rbSearch2.Name = "rbSearch2";
            this.rbSearch2.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.rbSearch2.Size = new System.Drawing.Size(121, 27);
            this.rbSearch2.TabIndex = 26;
            this.rbSearch2.Text = "区间查找";
            this.rbSearch2.UseCompatibleTextRendering = true;
            this.rbSearch2.UseVisualStyleBackColor = true;
            this.rbSearch2.CheckedChanged += new System.EventHandler(this.rbSearch2_CheckedChanged);
            // 
            // rbSearch1
            // 
            this.rbSearch1.Checked = true;
            this.rbSearch1.Location = new System.Drawing.Point(86, 42);
            this.rbSearch1.Name = "rbSearch1";
            this.rbSearch1.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.rbSearch1.Size = new System.Drawing.Size(121, 27);
            this.rbSearch1.TabIndex = 25;
            this.rbSearch1.TabStop = true;
            this.rbSearch1.Text = "一般查询";
            this.rbSearch1.UseCompatibleTextRendering = true;
            this.rbSearch1.UseVisualStyleBackColor = true;
            this.rbSearch1.CheckedChanged += new System.EventHandler(this.rbSearch1_CheckedChanged);
            // 
            // cboCondition
            // 
            this.cboCondition.DataMember = null;
            this.cboCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCondition.DropDownWidth = 100;
            this.cboCondition.ItemHeight = 16;
            this.cboCondition.Items.AddRange(new object[] {
            "Like",
            "Equal"});
            this.cboCondition.Location = new System.Drawing.Point(215, 45);
            this.cboCondition.Name = "cboCondition";
            this.cboCondition.Size = new System.Drawing.Size(96, 24);
            this.cboCondition.TabIndex = 24;
            // 
            // lblContain
            // 
            this.lblContain.BorderColor = System.Drawing.Color.Empty;
            this.lblContain.DataMember = null;
            this.lblContain.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblContain.Location = new System.Drawing.Point(19, 41);
            this.lblContain.Name = "lblContain";
            this.lblContain.Size = new System.Drawing.Size(79, 27);
            this.lblContain.TabIndex = 17;
            this.lblContain.Text = "查询方式";
            this.lblContain.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblContain.UseCompatibleTextRendering = true;
            // 
            // txtColumnName
            // 
            this.txtColumnName.BackColor = System.Drawing.SystemColors.Window;
            this.txtColumnName.BilNo = null;
            this.txtColumnName.BlankSearchType = EBlankSearchType.All;
            this.txtColumnName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtColumnName.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtColumnName.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtColumnName.ConditionType = EConditionType.Equal;
            this.txtColumnName.CustomLocalDataJoin = null;
            this.txtColumnName.CustomQueryWinItem = null;
            this.txtColumnName.Location = new System.Drawing.Point(84, 16);
            this.txtColumnName.Name = "txtColumnName";
            this.txtColumnName.SearchCaseSensitive = false;
            this.txtColumnName.Size = new System.Drawing.Size(227, 25);
            this.txtColumnName.TabIndex = 16;
            this.txtColumnName.TabStop = false;
            this.txtColumnName.ButtonClick += new System.EventHandler(this.txtColumnName_ButtonClick);
            this.txtColumnName.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtColumnName_FormatString);
            // 
            // lblColumn
            // 
            this.lblColumn.BorderColor = System.Drawing.Color.Empty;
            this.lblColumn.DataMember = null;
            this.lblColumn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblColumn.Location = new System.Drawing.Point(19, 14);
            this.lblColumn.Name = "lblColumn";
            this.lblColumn.Size = new System.Drawing.Size(79, 27);
            this.lblColumn.TabIndex = 15;
            this.lblColumn.Text = "栏位名称";
            this.lblColumn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblColumn.UseCompatibleTextRendering = true;
            // 
            // cboOperator
            // 
            this.cboOperator.DataMember = null;
            this.cboOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOperator.ItemHeight = 16;
            this.cboOperator.Location = new System.Drawing.Point(23, 54);
            this.cboOperator.Name = "cboOperator";
            this.cboOperator.Size = new System.Drawing.Size(77, 24);
            this.cboOperator.TabIndex = 25;
            // 
            // lblOperator
            // 
            this.lblOperator.BorderColor = System.Drawing.Color.Empty;
            this.lblOperator.DataMember = null;
            this.lblOperator.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblOperator.Location = new System.Drawing.Point(30, 22);
            this.lblOperator.Name = "lblOperator";
            this.lblOperator.Size = new System.Drawing.Size(56, 27);
            this.lblOperator.TabIndex = 26;
            this.lblOperator.Text = "逻辑符";
            this.lblOperator.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblOperator.UseCompatibleTextRendering = true;
            // 
            // cQueryConditionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 174);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CQueryConditionForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.CConditionForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.grpCondition.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private CPanel panel1;
        private CPanel panel2;
        private CButtonXP btnClose;
        private CButtonXP btnOK;
        private CComboBox cboOperator;
        private CLabel lblOperator;
        private CGroupBox grpCondition;
        private CComboBox cboCondition;
        private CLabel lblContain;
        private CTextBox4Button txtColumnName;
        private CLabel lblColumn;
        private CComboBox cboDateRange;
        private CRadioButton rbSearch2;
        private CRadioButton rbSearch1;
        private CComboBox cboDateFormat;
        private CLabel lblDateFormat;
    }
}
