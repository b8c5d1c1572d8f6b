/*
 * A modal dialog where the user picks one field from a caller-supplied field table and a search
 * mode, and the dialog builds a CConditionInfo describing that condition. The caller sets
 * FieldTable, and optionally KeyDataSet, before the form loads. Load binds the option lists and
 * the autocomplete to the field table. OK (or F8) validates the chosen field and fills
 * ConditionInfo from the controls. When KeyDataSet is set, OK also reads the column's data type
 * and date settings from it. Then it sets DialogResult to OK, and Cancel (or Esc) sets it to
 * Cancel.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Priratec.Windows.Forms.Helpers;
using ResourceManager = Priratec.Windows.Forms.ResourceMng.CResourceManager;

#endregion

namespace Priratec.Windows.Forms
{
    public class CQueryConditionFormNew : CForm
    {
        #region private variables

        // variables

        private bool fRangeInitialized = false;
        private DataSet fKeyDataSet = null; // for use set DateTime column display format
        /// <summary>
        /// Must be set before Load, which iterates its rows without a null check. It needs Value,
        /// Text and Pinyin columns and a primary key, because Rows.Find looks rows up by that key.
        /// </summary>
        private DataTable fFieldTable = null;
        /// <summary>
        /// Left null until OK passes validation. Each successful OK then replaces it with a new
        /// instance.
        /// </summary>
        private CConditionInfo fConditionInfo = null;

        #endregion
		
		#region public property
		
        /// <summary>
        /// FieldTable : 要加入填寫區間的FieldName,Text table
        /// </summary>
        public DataTable FieldTable
        {
            set 
            { 
                fFieldTable = value;
            }
        }

        public bool EnableOperator
        {
            set 
            {
                this.cboOperator.Enabled = value;
            }
        }

        public CConditionInfo ConditionInfo
        {
            get { return fConditionInfo; }
        }
        
        /// <summary>
        /// Tables are looked up by the part of the field name before the dot, and columns by the
        /// part after it. This gives the column's data type and, for DateTime columns, the date
        /// range and format.
        /// </summary>
        public DataSet KeyDataSet
        {
            get
            {
                return fKeyDataSet;
            }
            set
            {
                fKeyDataSet = value;
            }
        }
        #endregion
        
        #region constructors
        
        /// <summary>
        /// When enableRange is false, the range radio button is disabled, so OK can only produce
        /// the ordinary condition types.
        /// </summary>
        public CQueryConditionFormNew(bool enableRange = true)
        {
            InitializeComponent();
            this.rbSearch2.Enabled = enableRange;
        }
        
        #endregion

        #region methods

        /// <summary>
        /// The mask removes modifier bits, so Shift+F8 also counts as F8. Returning true consumes
        /// the key so the focused control never sees it.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            Keys key = (Keys)((int)m.WParam & (int)Keys.KeyCode);
            if (m.Msg == CWndMsg.WM_KEYDOWN)
            {
                switch (key)
                {
                    case Keys.Escape:
                        {
                            this.btnClose_Click(this, EventArgs.Empty);
                            return true;
                        }
                    case Keys.F8:
                        {
                            this.btnOK_Click(this, EventArgs.Empty);
                            return true;
                        }
                    default:
                        break;
                }
            }
            
            return base.ProcessKeyPreview(ref m);
        }

        private void CQueryConditionFormNew_Load(object sender, EventArgs e)
        {
            // 表單
            this.Text = ResourceManager.GetValue("CHBFILTERFORM.FORMTEXT");

            // 按鈕
            this.btnOK.Text = ResourceManager.GetValue("CCONDITIONFORM.OKBUTTONTEXT");
            this.btnClose.Text = ResourceManager.GetValue("CHBFILTERFORM.CLOSEBUTTONTEXT");

            // 文字
            this.lblColumn.Text = ResourceManager.GetValue("CHBFILTERFORM.COLUMNTEXT");
            this.lblContain.Text = ResourceManager.GetValue("CDBFILTERFORM.SEARCHTYPE");
            this.rbSearch1.Text = ResourceManager.GetValue("CDBFILTERFORM.SEARCHTYPE1");
            this.rbSearch2.Text = ResourceManager.GetValue("CDBFILTERFORM.SEARCHTYPE2");
            this.cLabel1.Text = ResourceManager.GetValue("CQUERYCONDITIONFORM.DATEFORMAT");

            // 初始化
            if (this.fRangeInitialized == false)
            {
                //區間來源
                DataTable tf = new DataTable("RangeSource");
                tf.Columns.Add("Text");
                tf.Columns.Add("Value");

                DataTable cf = new DataTable("ConditionSource");
                cf.Columns.Add("Text");
                cf.Columns.Add("Value");
                AddRow(cf, ResourceManager.GetValue("CQUERYCONDITIONFORM.EQUAL"), "Equal");
                AddRow(cf, ResourceManager.GetValue("CQUERYCONDITIONFORM.LIKE"), "Like");
                AddRow(cf, ResourceManager.GetValue("CQUERYCONDITIONFORM.STARTWITH"), "StartWith");

                this.cboCondition.DisplayMember = "Text";
                this.cboCondition.ValueMember = "Value";
                // Binding a DataSource takes the place of the Items lists the designer added. The
                // Value column holds the keys that btnOK_Click compares against.
                this.cboCondition.DataSource = cf;
                this.cboCondition.SelectedIndex = 0;

                //日期區間來源
                DataTable dr = new DataTable("DateRangeSource");
                dr.Columns.Add("Text");
                dr.Columns.Add("Value");
                AddRow(dr, ResourceManager.GetValue("CQUERYCONDITIONFORM.EMPTY"), "Empty");
                AddRow(dr, ResourceManager.GetValue("CQUERYCONDITIONFORM.DAY"), "Day");
                AddRow(dr, ResourceManager.GetValue("CQUERYCONDITIONFORM.WEEK"), "Week");
                AddRow(dr, ResourceManager.GetValue("CQUERYCONDITIONFORM.MONTH"), "Month");
                AddRow(dr, ResourceManager.GetValue("CQUERYCONDITIONFORM.YEAR"), "Year");

                this.cboDateRange.DisplayMember = "Text";
                this.cboDateRange.ValueMember = "Value";
                this.cboDateRange.DataSource = dr;
                this.cboDateRange.SelectedIndex = 0;

                //OperatorSource
                DataTable os = new DataTable("OperatorSource");
                os.Columns.Add("Text");
                os.Columns.Add("Value");
                AddRow(os, ResourceManager.GetValue("CHBFILTERFORM.OPERATIONTEXT1"), "And");
                AddRow(os, ResourceManager.GetValue("CHBFILTERFORM.OPERATIONTEXT2"), "Or");

                this.cboOperator.DisplayMember = "Text";
                this.cboOperator.ValueMember = "Value";
                this.cboOperator.DataSource = os;
                this.cboOperator.SelectedIndex = 0;

                // 文字拼音欄位
                foreach (DataRow dw in this.fFieldTable.Rows)
                {
                    dw["Pinyin"] = CPinyinHelper.GetPYString(dw["Text"].ToString());
                }

                this.txtColumnName.ReturnFieldName = "Value";
                // The text box returns the Value column, so txtColumnName.Text holds the field
                // name, while Text is what the list shows.
                this.txtColumnName.SetupAutoComplete(this.fFieldTable, "Value,Text", "Text|Pinyin", (CPropertyDataHelper)null);

                fRangeInitialized = true;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.ValidityCheck())
            {
                // A fresh object is built on each OK, so nothing from an earlier OK carries over.
                this.fConditionInfo = new CConditionInfo();

                this.fConditionInfo.ColumnName = this.txtColumnName.Text;
                
                // ValidityCheck has already ensured this row exists, so ColumnText is normally set
                // here.
                DataRow fieldRow = this.fFieldTable.Rows.Find(this.txtColumnName.Text);
                if (fieldRow != null)
                {
                    this.fConditionInfo.ColumnText = fieldRow["Text"].ToString();
                }

                // The range option wins over whatever cboCondition still shows.
                if (this.rbSearch2.Checked == true)
                {
                    this.fConditionInfo.ConditionType = EConditionType.Range;
                }
                else
                {
                    if (this.cboCondition.SelectedValue.ToString() == "Equal")
                    {
                        this.fConditionInfo.ConditionType = EConditionType.Equal;
                    }
                    else if (this.cboCondition.SelectedValue.ToString() == "Like")
                    {
                        this.fConditionInfo.ConditionType = EConditionType.Like;
                    }
                    else if (this.cboCondition.SelectedValue.ToString() == "StartWith")
                    {
                        this.fConditionInfo.ConditionType = EConditionType.StartWith;
                    }
                    else if (this.cboCondition.SelectedValue.ToString() == "EndWith")
                    {
                        this.fConditionInfo.ConditionType = EConditionType.EndWith;
                    }
                }

                // cboOperator is never shown, but it stays enabled unless the EnableOperator
                // setter turns it off. So the default result is And, the first row selected in
                // Load.
                if (this.cboOperator.Enabled == true)
                {
                    if (this.cboOperator.SelectedValue.ToString() == "And")
                    {
                        this.fConditionInfo.OperatorType = EOperatorType.And;
                    }
                    else if (this.cboOperator.SelectedValue.ToString() == "Or")
                    {
                        this.fConditionInfo.OperatorType = EOperatorType.Or;
                    }
                }
                else
                {
                    this.fConditionInfo.OperatorType = EOperatorType.None;
                }

                if (this.fKeyDataSet != null && this.fKeyDataSet.Tables.Count > 0)
                {
                    // The field name is read as "Table.Column". For example, "ORDERS.QTY" splits
                    // into two parts. A name with no dot, or with more than one dot, skips the
                    // type lookup, leaving ColumnType, DateRangeType and Format unset.
                    string[] temp = this.txtColumnName.Text.Split('.');
                    if (temp.Length == 2)
                    {
                        if (this.fKeyDataSet.Tables.Contains(temp[0]) && this.fKeyDataSet.Tables[temp[0]].Columns.Contains(temp[1]))
                        {
                            this.fConditionInfo.ColumnType = this.fKeyDataSet.Tables[temp[0]].Columns[temp[1]].DataType;

                            if(this.fConditionInfo.ColumnType == typeof(DateTime))
                            {
                                switch (Convert.ToString(this.cboDateRange.SelectedValue))
                                {
                                    case "Empty":
                                        this.fConditionInfo.DateRangeType = EDateRangeType.Empty;
                                        break;
                                    case "Day":
                                        this.fConditionInfo.DateRangeType = EDateRangeType.Day;
                                        break;
                                    case "Week":
                                        this.fConditionInfo.DateRangeType = EDateRangeType.Week;
                                        break;
                                    case "Month":
                                        this.fConditionInfo.DateRangeType = EDateRangeType.Month;
                                        break;
                                    case "Year":
                                        this.fConditionInfo.DateRangeType = EDateRangeType.Year;
                                        break;
                                }

                                // The match is case-insensitive and anywhere in the column name.
                                // For example, "ORDERS.sys_date_upd" gets date and time, while
                                // "ORDERS.BIL_DD" gets date only.
                                if (temp[1].ToUpper().IndexOf("SYS_DATE") >= 0 || temp[1].ToUpper().IndexOf("CLS_DATE") >= 0)
                                {
                                    this.fConditionInfo.Format = "yyyy-MM-dd HH:mm:ss";
                                }
                                else
                                {
                                    this.fConditionInfo.Format = "yyyy-MM-dd";
                                }
                            }
                        }
                    }
                }

                // Setting DialogResult on a form shown with ShowDialog closes it. The caller then
                // reads ConditionInfo.
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// ConditionInfo is left as it was, so after Cancel it may still hold the result of an
        /// earlier OK.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnColumnName_Click(object sender, EventArgs e)
        {
            // The selection form gets a copy of the table, so nothing it does to its table changes
            // FieldTable. The using block disposes it after the choice is read.
            using (CQueryColumnSelectForm queryForm = new CQueryColumnSelectForm(this.fFieldTable.Copy()))
            {
                DialogResult result = queryForm.ShowDialog();
                if (result == DialogResult.OK)
                {
                    this.txtColumnName.Text = queryForm.ColumnName;
                }
            }
        }

        /// <summary>
        /// Shows the field's Text in place of its stored name. A value with no matching key is
        /// shown unchanged.
        /// </summary>
        private void txtColumnName_FormatString(object sender, ConvertEventArgs e)
        {
            if (this.fFieldTable != null)
            {
                DataRow row = this.fFieldTable.Rows.Find(e.Value);
                if (row != null)
                {
                    e.Value = row["Text"].ToString();
                }
            }
        }

        /// <summary>
        /// Both radio handlers decide from rbSearch1 alone. As the two buttons are exclusive,
        /// whichever event fires last leaves the combos in the same state.
        /// </summary>
        private void rbSearch1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbSearch1.Checked)
            {
                this.cboCondition.Enabled = true;
                this.cboDateRange.Enabled = false;
            }
            else
            {
                this.cboCondition.Enabled = false;
                this.cboDateRange.Enabled = true;
            }
        }

        private void rbSearch2_CheckedChanged(object sender, EventArgs e)
        {            
            if (this.rbSearch1.Checked)
            {
                this.cboCondition.Enabled = true;
                this.cboDateRange.Enabled = false;
            }
            else
            {
                this.cboCondition.Enabled = false;
                this.cboDateRange.Enabled = true;
            }
        }

        /// <summary>
        /// Shows a message and returns false if the name is empty or not a key in FieldTable.
        /// Otherwise it returns true. OK does nothing further on false, so the dialog stays open.
        /// </summary>
        private bool ValidityCheck()
        {
            if (string.IsNullOrEmpty(this.txtColumnName.Text))
            {
                CMessageBox.Show(ResourceManager.GetValue("CQUERYCONFITIONFORM.VAILD1"));
                return false;
            }

            DataRow fieldRow = this.fFieldTable.Rows.Find(this.txtColumnName.Text);
            if (fieldRow == null)
            {
                CMessageBox.Show(ResourceManager.GetValue("CQUERYCONFITIONFORM.VAILD2"));
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Resets each option list to its first row and empties the field name. A list whose
        /// DataSource is not yet bound by Load is skipped. The radio buttons and ConditionInfo are
        /// not touched.
        /// </summary>
        public void Clear()
        {
            if (this.cboOperator.DataSource != null)
            {
                this.cboOperator.SelectedIndex = 0;
            }

            if (this.cboCondition.DataSource != null)
            {
                this.cboCondition.SelectedIndex = 0;
            }

            if (this.cboDateRange.DataSource != null)
            {
                this.cboDateRange.SelectedIndex = 0;
            }
            
            this.txtColumnName.Text = "";
        }

        #endregion
        
        #region Windows Form Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private CPanel cPanel1;
        private CPanel cPanel2;
        private CButtonXP btnClose;
        private CButtonXP btnOK;
        private CComboBox cboOperator;
        private CGroupBox cGroupBox2;
        private CTextBox4Button txtColumnName;
        private CLabel lblColumn;
        private CLabel lblContain;
        private CComboBox cboCondition;
        private CRadioButton rbSearch2;
        private CRadioButton rbSearch1;
        private CComboBox cboDateRange;
        private CComboBox cboDateFormat;
        private CLabel cLabel1;

        //Component overrides dispose to clean up the component list.
        protected override void Dispose( bool disposing )
        {
            // Only managed components are released, and only when called from Dispose rather than
            // from a finalizer.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
		
        #region 元件設計工具產生的程式碼
        /// <summary>
        /// Layout built by the designer. The operator, condition and date range combos sit hidden
        /// on the bottom panel, and the date format label and combo sit hidden in the group box.
        /// The button and label texts set here are replaced from resources on Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.btnClose = new Priratec.Windows.Forms.CButtonXP();
            this.cboOperator = new Priratec.Windows.Forms.CComboBox();
            this.cboDateRange = new Priratec.Windows.Forms.CComboBox();
            this.btnOK = new Priratec.Windows.Forms.CButtonXP();
            this.cboCondition = new Priratec.Windows.Forms.CComboBox();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.cGroupBox2 = new Priratec.Windows.Forms.CGroupBox();
            this.cboDateFormat = new Priratec.Windows.Forms.CComboBox();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.rbSearch2 = new Priratec.Windows.Forms.CRadioButton();
            this.rbSearch1 = new Priratec.Windows.Forms.CRadioButton();
            this.lblContain = new Priratec.Windows.Forms.CLabel();
            this.txtColumnName = new Priratec.Windows.Forms.CTextBox4Button();
            this.lblColumn = new Priratec.Windows.Forms.CLabel();
            this.cPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.cGroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cPanel1.Controls.Add(this.btnClose);
            this.cPanel1.Controls.Add(this.cboOperator);
            this.cPanel1.Controls.Add(this.cboDateRange);
            this.cPanel1.Controls.Add(this.btnOK);
            this.cPanel1.Controls.Add(this.cboCondition);
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cPanel1.Location = new System.Drawing.Point(0, 94);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(432, 33);
            this.cPanel1.TabIndex = 0;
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
            // cboOperator
            // 
            this.cboOperator.DataMember = null;
            this.cboOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOperator.ItemHeight = 16;
            this.cboOperator.Location = new System.Drawing.Point(13, 2);
            this.cboOperator.Name = "cboOperator";
            this.cboOperator.Size = new System.Drawing.Size(77, 24);
            this.cboOperator.TabIndex = 25;
            this.cboOperator.Visible = false;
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
            this.cboDateRange.Location = new System.Drawing.Point(338, 2);
            this.cboDateRange.Name = "cboDateRange";
            this.cboDateRange.Size = new System.Drawing.Size(30, 24);
            this.cboDateRange.TabIndex = 27;
            this.cboDateRange.Visible = false;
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
            // cboCondition
            // 
            this.cboCondition.DataMember = null;
            this.cboCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCondition.DropDownWidth = 100;
            this.cboCondition.ItemHeight = 16;
            this.cboCondition.Items.AddRange(new object[] {
            "Like",
            "Equal"});
            this.cboCondition.Location = new System.Drawing.Point(376, 2);
            this.cboCondition.Name = "cboCondition";
            this.cboCondition.Size = new System.Drawing.Size(26, 24);
            this.cboCondition.TabIndex = 24;
            this.cboCondition.Visible = false;
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cPanel2.Controls.Add(this.cGroupBox2);
            this.cPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel2.Location = new System.Drawing.Point(0, 0);
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.Size = new System.Drawing.Size(432, 94);
            this.cPanel2.TabIndex = 1;
            // 
            // cGroupBox2
            // 
            this.cGroupBox2.Controls.Add(this.cboDateFormat);
            this.cGroupBox2.Controls.Add(this.cLabel1);
            this.cGroupBox2.Controls.Add(this.rbSearch2);
            this.cGroupBox2.Controls.Add(this.rbSearch1);
            this.cGroupBox2.Controls.Add(this.lblContain);
            this.cGroupBox2.Controls.Add(this.txtColumnName);
            this.cGroupBox2.Controls.Add(this.lblColumn);
            this.cGroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cGroupBox2.Location = new System.Drawing.Point(0, 0);
            this.cGroupBox2.Name = "cGroupBox2";
            this.cGroupBox2.Size = new System.Drawing.Size(430, 92);
            this.cGroupBox2.TabIndex = 27;
            this.cGroupBox2.TabStop = false;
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
            this.cboDateFormat.Location = new System.Drawing.Point(113, 103);
            this.cboDateFormat.Name = "cboDateFormat";
            this.cboDateFormat.Size = new System.Drawing.Size(224, 24);
            this.cboDateFormat.TabIndex = 29;
            this.cboDateFormat.Visible = false;
            // 
            // cLabel1
            // 
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.DataMember = null;
            this.cLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cLabel1.Location = new System.Drawing.Point(45, 101);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(79, 27);
            this.cLabel1.TabIndex = 28;
            this.cLabel1.Text = "日期格式";
            this.cLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cLabel1.UseCompatibleTextRendering = true;
            this.cLabel1.Visible = false;
            // 
            // rbSearch2
            // 
            this.rbSearch2.Location = new System.Drawing.Point(229, 45);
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
            this.rbSearch1.Location = new System.Drawing.Point(113, 45);
            this.rbSearch1.Name = "rbSearch1";
            this.rbSearch1.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.rbSearch1.Size = new System.Drawing.Size(90, 27);
            this.rbSearch1.TabIndex = 25;
            this.rbSearch1.TabStop = true;
            this.rbSearch1.Text = "一般查询";
            this.rbSearch1.UseCompatibleTextRendering = true;
            this.rbSearch1.UseVisualStyleBackColor = true;
            this.rbSearch1.CheckedChanged += new System.EventHandler(this.rbSearch1_CheckedChanged);
            // 
            // lblContain
            // 
            this.lblContain.BorderColor = System.Drawing.Color.Empty;
            this.lblContain.DataMember = null;
            this.lblContain.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblContain.Location = new System.Drawing.Point(44, 45);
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
            this.txtColumnName.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.All;
            this.txtColumnName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtColumnName.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtColumnName.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtColumnName.ConditionType = Priratec.Windows.Forms.EConditionType.Equal;
            this.txtColumnName.CustomLocalDataJoin = null;
            this.txtColumnName.CustomQueryWinItem = null;
            this.txtColumnName.Location = new System.Drawing.Point(111, 16);
            this.txtColumnName.Name = "txtColumnName";
            this.txtColumnName.SearchCaseSensitive = false;
            this.txtColumnName.Size = new System.Drawing.Size(227, 25);
            this.txtColumnName.TabIndex = 16;
            this.txtColumnName.TabStop = false;
            this.txtColumnName.ButtonClick += new System.EventHandler(this.btnColumnName_Click);
            this.txtColumnName.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtColumnName_FormatString);
            // 
            // lblColumn
            // 
            this.lblColumn.BorderColor = System.Drawing.Color.Empty;
            this.lblColumn.DataMember = null;
            this.lblColumn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblColumn.Location = new System.Drawing.Point(45, 14);
            this.lblColumn.Name = "lblColumn";
            this.lblColumn.Size = new System.Drawing.Size(79, 27);
            this.lblColumn.TabIndex = 15;
            this.lblColumn.Text = "栏位名称";
            this.lblColumn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblColumn.UseCompatibleTextRendering = true;
            // 
            // CQueryConditionFormNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(432, 127);
            this.Controls.Add(this.cPanel2);
            this.Controls.Add(this.cPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CQueryConditionFormNew";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.CQueryConditionFormNew_Load);
            this.cPanel1.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.cGroupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }
}
