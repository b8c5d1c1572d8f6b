/*
 * Lets the user choose columns of a data table, enter a condition for each one, and builds a
 * DataColumn-expression-style filter string from those conditions. The load handler runs once and
 * builds two things: a checked list of columns, and one hidden FilterRow panel per column. The
 * list's backing table, filterRows and columnStylesInfo share the same index order. Checking an
 * item shows its row and records that shared index in checkedIndexes. The submit handler walks
 * checkedIndexes in the order the columns were checked, joins every condition with AND, stores the
 * text for GetFilterExpression and closes the dialog with OK. The search box narrows the column
 * list and re-checks items whose index is still recorded.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using Priratec.Windows.Forms.ResourceMng;


namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Modal dialog whose result is read through GetFilterExpression after it returns OK; the close
    /// path sets Cancel and leaves the previous expression untouched.
    /// </summary>
    internal class FilterForm2 : CForm
    {
        private CPanel cPanel1;
        private CButtonXP btnSubmit;
        private CButtonXP btnClose;
        private CButtonXP btnClear;
        private CPanel cPanel2;
        private CGroupBox cGroupBox2;
        private CGroupBox cGroupBox1;
        private CCheckedListBox cCheckedListBox1;
        private CPanel panContainer;
        private CPanel cPanel4;
        private CPanel cPanel3;
        private CButtonXP btnFilter;
        private CTextBox txtFilter;
        private Priratec.Windows.Forms.Collections.CColumnStyleInfoCollection columnStylesInfo;
        /// <summary>
        /// Set only when rows were actually built, so a Load with an empty or null column
        /// collection changes nothing and a later Load can still build; a successful build is never
        /// repeated.
        /// </summary>
        private bool isLoaded = false;
        /// <summary>
        /// Last expression built by the submit handler; it stays empty when nothing was checked at
        /// submit.
        /// </summary>
        private string filter = string.Empty;
        /// <summary>
        /// One row per column, indexed like columnStylesInfo and like the rows of the column list's
        /// table; null until the first successful load.
        /// </summary>
        private List<FilterRow> filterRows;
        /// <summary>
        /// Table row indexes of checked columns, not list positions, kept without duplicates and in
        /// check order; they survive narrowing of the list by the search box.
        /// </summary>
        private List<int> checkedIndexes = new List<int>();
        private DataTable sourceTable;
        /// <summary>
        /// View over the column table that the list is bound to; its RowFilter changes with the
        /// search box, so list positions must be mapped back to table indexes before use.
        /// </summary>
        private DataView columnView;
        private System.ComponentModel.IContainer components;
        private CLabel cLabel1;

        /// <summary>
        /// Only stores the inputs; rows and the column list are built later by the load handler.
        /// </summary>
        public FilterForm2(Priratec.Windows.Forms.Collections.CColumnStyleInfoCollection columnStylesInfo, DataTable dataSouce)
        {
            InitializeComponent();
            this.columnStylesInfo = columnStylesInfo;
            this.sourceTable = dataSouce;
        }

        /// <summary>
        /// Bottom bar holds the clear, submit and close buttons; above it a left group has the
        /// search box and column list, and a right group has a scrolling container that receives
        /// the filter rows. The button and group texts set here are replaced from resource strings
        /// on load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterForm2));
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.btnSubmit = new Priratec.Windows.Forms.CButtonXP();
            this.btnClose = new Priratec.Windows.Forms.CButtonXP();
            this.btnClear = new Priratec.Windows.Forms.CButtonXP();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.cGroupBox2 = new Priratec.Windows.Forms.CGroupBox();
            this.panContainer = new Priratec.Windows.Forms.CPanel();
            this.cGroupBox1 = new Priratec.Windows.Forms.CGroupBox();
            this.cPanel4 = new Priratec.Windows.Forms.CPanel();
            this.cCheckedListBox1 = new Priratec.Windows.Forms.CCheckedListBox();
            this.cPanel3 = new Priratec.Windows.Forms.CPanel();
            this.btnFilter = new Priratec.Windows.Forms.CButtonXP();
            this.txtFilter = new Priratec.Windows.Forms.CTextBox();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.cPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.cGroupBox2.SuspendLayout();
            this.cGroupBox1.SuspendLayout();
            this.cPanel4.SuspendLayout();
            this.cPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cPanel1.Controls.Add(this.btnSubmit);
            this.cPanel1.Controls.Add(this.btnClose);
            this.cPanel1.Controls.Add(this.btnClear);
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cPanel1.Location = new System.Drawing.Point(0, 460);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(584, 37);
            this.cPanel1.TabIndex = 0;
            // 
            // btnSubmit
            // 
            this.btnSubmit.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnSubmit.BtnStyle = XPStyle.Primary;
            this.btnSubmit.Location = new System.Drawing.Point(336, 4);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(80, 27);
            this.btnSubmit.TabIndex = 1;
            this.btnSubmit.Text = "F8 过滤";
            this.btnSubmit.Click += new EventHandler(this.btnSubmit_Click);
            // 
            // btnClose
            // 
            this.btnClose.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnClose.Location = new System.Drawing.Point(432, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 27);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Esc 取消";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // btnClear
            // 
            this.btnClear.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnClear.Location = new System.Drawing.Point(16, 4);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(80, 27);
            this.btnClear.TabIndex = 1;
            this.btnClear.Text = "F2 清空";
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cPanel2.Controls.Add(this.cGroupBox2);
            this.cPanel2.Controls.Add(this.cGroupBox1);
            this.cPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel2.Location = new System.Drawing.Point(0, 0);
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.Size = new System.Drawing.Size(584, 460);
            this.cPanel2.TabIndex = 1;
            // 
            // cGroupBox2
            // 
            this.cGroupBox2.Controls.Add(this.panContainer);
            this.cGroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cGroupBox2.Location = new System.Drawing.Point(166, 0);
            this.cGroupBox2.Name = "cGroupBox2";
            this.cGroupBox2.Size = new System.Drawing.Size(416, 458);
            this.cGroupBox2.TabIndex = 1;
            this.cGroupBox2.TabStop = false;
            this.cGroupBox2.Text = "设置过滤范围";
            // 
            // panContainer
            // 
            this.panContainer.AutoScroll = true;
            this.panContainer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panContainer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panContainer.Location = new System.Drawing.Point(3, 18);
            this.panContainer.Name = "panContainer";
            this.panContainer.Size = new System.Drawing.Size(410, 437);
            this.panContainer.TabIndex = 0;
            // 
            // cGroupBox1
            // 
            this.cGroupBox1.Controls.Add(this.cPanel4);
            this.cGroupBox1.Controls.Add(this.cPanel3);
            this.cGroupBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.cGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.cGroupBox1.Name = "cGroupBox1";
            this.cGroupBox1.Size = new System.Drawing.Size(166, 458);
            this.cGroupBox1.TabIndex = 0;
            this.cGroupBox1.TabStop = false;
            this.cGroupBox1.Text = "选择过滤栏位";
            // 
            // cPanel4
            // 
            this.cPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel4.Controls.Add(this.cCheckedListBox1);
            this.cPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel4.Location = new System.Drawing.Point(3, 55);
            this.cPanel4.Name = "cPanel4";
            this.cPanel4.Size = new System.Drawing.Size(160, 400);
            this.cPanel4.TabIndex = 1;
            // 
            // cCheckedListBox1
            // 
            this.cCheckedListBox1.CheckOnClick = true;
            this.cCheckedListBox1.DataMember = null;
            this.cCheckedListBox1.DisplayField = null;
            this.cCheckedListBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cCheckedListBox1.Location = new System.Drawing.Point(0, 0);
            this.cCheckedListBox1.Name = "cCheckedListBox1";
            this.cCheckedListBox1.Size = new System.Drawing.Size(160, 400);
            this.cCheckedListBox1.TabIndex = 0;
            this.cCheckedListBox1.ThreeDCheckBoxes = true;
            this.cCheckedListBox1.ValueField = null;
            this.cCheckedListBox1.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.cCheckedListBox1_ItemCheck);
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel3.Controls.Add(this.btnFilter);
            this.cPanel3.Controls.Add(this.txtFilter);
            this.cPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.cPanel3.Location = new System.Drawing.Point(3, 18);
            this.cPanel3.Name = "cPanel3";
            this.cPanel3.Size = new System.Drawing.Size(160, 37);
            this.cPanel3.TabIndex = 0;
            // 
            // btnFilter
            // 
            this.btnFilter.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnFilter.Image = ((System.Drawing.Image)(resources.GetObject("btnFilter.Image")));
            this.btnFilter.Location = new System.Drawing.Point(129, 5);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(25, 27);
            this.btnFilter.TabIndex = 2;
            this.btnFilter.Click += new EventHandler(this.btnFilter_Click);
            // 
            // txtFilter
            // 
            this.txtFilter.BorderColor = System.Drawing.Color.Empty;
            this.txtFilter.Enter2Tab = true;
            this.txtFilter.FormatNullText = true;
            this.txtFilter.Location = new System.Drawing.Point(6, 7);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(119, 22);
            this.txtFilter.TabIndex = 0;
            this.txtFilter.TabStop = false;
            this.txtFilter.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtFilter_KeyUp);
            // 
            // cLabel1
            // 
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.DataMember = null;
            this.cLabel1.Location = new System.Drawing.Point(0, 0);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(100, 23);
            this.cLabel1.TabIndex = 0;
            this.cLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // CFilterForm
            // 
            this.ClientSize = new System.Drawing.Size(584, 497);
            this.Controls.Add(this.cPanel2);
            this.Controls.Add(this.cPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(600, 536);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 536);
            this.Name = "CFilterForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.SubmitForm += new EventHandler(this.btnSubmit_Click);
            this.CloseForm += new EventHandler(this.btnClose_Click);
            this.Load += new EventHandler(this.FilterForm2_Load);
            this.cPanel1.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.cGroupBox2.ResumeLayout(false);
            this.cGroupBox1.ResumeLayout(false);
            this.cPanel4.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            this.cPanel3.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Panel of inputs for one column, built in one of three layouts. DateTime columns get two
        /// date pickers; text columns get text boxes with pick buttons plus a value-list mode;
        /// other types get plain text boxes. Every layout has a start control, an end control and a
        /// null option.
        /// </summary>
        private class FilterRow : CPanel
        {
            /// <summary>
            /// Can become true only in the text layout, through the "&lt;&gt;" button; the other
            /// layouts never change it.
            /// </summary>
            private bool isSelectedValuesMode = false;
            /// <summary>
            /// selectedValuesControl exists only in the text layout, and withoutTextControl, a
            /// semicolon-separated exclusion list, is null in the date layout; callers must check
            /// for null.
            /// </summary>
            private Priratec.Windows.Forms.Interface.IControl startControl, endControl, selectedValuesControl, withoutTextControl;
            private CMultiSelectForm multiSelectForm;
            private SingleSelectForm singleSelectForm;
            /// <summary>
            /// Distinct non-empty values of the column, used as the lists of the pick forms; owned
            /// and disposed by this row.
            /// </summary>
            private DataSet valueSet;
            private CCheckBox withoutTextBox;
            private CComboBox nullOptionBox;
            private ToolTip toolTip = new ToolTip();


            public FilterRow(CColumnStyleInfo columnStyleInfo, DataTable dataSource)
            {
                // The 52-pixel height fits two lines of controls; rows start hidden and are shown
                // only while their column is checked.
                this.Size = new Size(370, 52);
                this.Dock = DockStyle.Top;
                this.Visible = false;

                CLabel col = new CLabel();
                col.Text = columnStyleInfo.HeaderText;
                col.Size = new Size(90, 24);
                col.Parent = this;
                col.Location = new Point(4, 4);

                CLabel cross = new CLabel();
                cross.Text = "-";
                cross.Size = new Size(16, 20);
                cross.Parent = this;
                cross.Location = new Point(206, 4);

                CLabel isnull = new CLabel();
                isnull.Text = CResourceManager.GetValue("CFILTERFORM.ISNULL");
                isnull.Size = new Size(90, 24);
                isnull.Parent = this;

                nullOptionBox = new CComboBox();
                nullOptionBox.Text = CResourceManager.GetValue("CFILTERFORM.ISNULL");
                nullOptionBox.Width = 90;
                nullOptionBox.Parent = this;
                // Item order matters: the submit handler reads index 0 as no null condition, 1 as
                // null-or-placeholder only and 2 as excluding those.
                nullOptionBox.Items.Add(CResourceManager.GetValue("CFILTERFORM.ISNULL.V1"));
                nullOptionBox.Items.Add(CResourceManager.GetValue("CFILTERFORM.ISNULL.V2"));
                nullOptionBox.Items.Add(CResourceManager.GetValue("CFILTERFORM.ISNULL.V3"));
                nullOptionBox.SelectedIndex = 0;

                // The date layout is chosen by DBType, not DataType; its null controls move to the
                // second line under the pickers.
                if (columnStyleInfo.DBType == typeof(DateTime))
                {
                    isnull.Location = new Point(4, 26);
                    nullOptionBox.Location = new Point(94, 26);
                    nullOptionBox.Width = 104;

                    string colName = columnStyleInfo.ColumnName;

                    CDateTimePicker StartDD = new CDateTimePicker();
                    StartDD.Format = DateTimePickerFormat.Short;
                    // The check box lets either end stay open, since the submit handler ignores an
                    // unchecked picker.
                    StartDD.ShowCheckBox = true;
                    StartDD.Width = 104;
                    StartDD.Parent = this;
                    StartDD.Name = "startDD_" + colName;
                    StartDD.Location = new Point(94, 4);
                    // Default range runs from today to the same day next month.
                    StartDD.Value = DateTime.Now.Date;
                    this.startControl = StartDD;

                    CDateTimePicker EndDD = new CDateTimePicker();
                    EndDD.Format = DateTimePickerFormat.Short;
                    EndDD.ShowCheckBox = true;
                    EndDD.Width = 104;
                    EndDD.Parent = this;
                    EndDD.Name = "endDD_" + colName;
                    // Links the end picker to the start picker by control name, which is why both
                    // names carry the column name.
                    EndDD.DateRangeStartID = "startDD_" + colName;
                    EndDD.Location = new Point(226, 4);
                    EndDD.Value = DateTime.Now.Date.AddMonths(1);
                    this.endControl = EndDD;
                }
                else
                {
                    if (columnStyleInfo.DataType == EDataType.DTText)
                    {
                        isnull.Location = new Point(206, 28);
                        nullOptionBox.Location = new Point(isnull.Location.X + isnull.Width + 4, 27);

                        valueSet = new DataSet();

                        DataTable txtCodeTable = new DataTable("TMP_" + columnStyleInfo.ColumnName);
                        txtCodeTable.Columns.Add("VALUE", typeof(string));
                        txtCodeTable.Columns[0].Caption = columnStyleInfo.HeaderText;
                        // The primary key lets Rows.Find spot repeats, so each distinct value is
                        // stored once; values are compared as text.
                        txtCodeTable.PrimaryKey = new DataColumn[] { txtCodeTable.Columns[0] };
                        valueSet.Tables.Add(txtCodeTable);

                        foreach (DataRow dr in dataSource.Rows)
                        {
                            // Empty values and DBNull, whose ToString is empty, are left out of
                            // the pick list.
                            if (dr[columnStyleInfo.ColumnName].ToString().Length > 0)
                            {
                                DataRow row = txtCodeTable.Rows.Find(dr[columnStyleInfo.ColumnName].ToString());
                                if (row == null)
                                {
                                    DataRow tmpRow = txtCodeTable.NewRow();
                                    tmpRow["VALUE"] = dr[columnStyleInfo.ColumnName].ToString();
                                    txtCodeTable.Rows.Add(tmpRow);
                                }
                            }
                        }


                        // The single-pick form serves the start and end buttons, the multi-pick
                        // form serves the value-list and exclusion boxes; both read the same value
                        // table.
                        singleSelectForm = new SingleSelectForm();
                        singleSelectForm.DataSource = valueSet;
                        singleSelectForm.DataMember = (valueSet.Tables[0]).TableName;
                        singleSelectForm.KeyColumn = "VALUE";
                        singleSelectForm.DisplayFieldNames = new string[] { "VALUE" };
                        singleSelectForm.Visible = false;

                        multiSelectForm = new CMultiSelectForm();
                        multiSelectForm.DataSource = valueSet.Tables[0];
                        multiSelectForm.SelectField = "VALUE";
                        multiSelectForm.DisplayFields = new string[] { "VALUE" };
                        multiSelectForm.CreateByTextBox = false;
                        multiSelectForm.Visible = false;

                        CTextBox4Button txtStart = new CTextBox4Button();
                        txtStart.Width = 104;
                        txtStart.Parent = this;
                        txtStart.Location = new Point(94, 4);
                        txtStart.TextDataType = columnStyleInfo.DataType;
                        txtStart.TextBox.MaxLength = columnStyleInfo.MaxLength;
                        txtStart.ButtonClick += new EventHandler(this.OnRangeButtonClick);
                        this.startControl = txtStart;

                        CTextBox4Button txtEnd = new CTextBox4Button();
                        txtEnd.Width = 104;
                        txtEnd.Parent = this;
                        txtEnd.Location = new Point(226, 4);
                        txtEnd.TextDataType = columnStyleInfo.DataType;
                        txtEnd.TextBox.MaxLength = columnStyleInfo.MaxLength;
                        txtEnd.ButtonClick += new EventHandler(this.OnRangeButtonClick);
                        this.endControl = txtEnd;

                        // Same position as the start box, sent to back and hidden until "<>" swaps
                        // it in; read-only, so its text comes only from the multi-pick form.
                        CTextBox4Button txtContains = new CTextBox4Button();
                        txtContains.Tag = dataSource;
                        txtContains.Width = 236;
                        txtContains.Parent = this;
                        txtContains.Location = new Point(94, 4);
                        txtContains.TextDataType = columnStyleInfo.DataType;
                        txtContains.ButtonClick += new EventHandler(this.OnMultiSelectButtonClick);
                        txtContains.SendToBack();
                        txtContains.Visible = false;
                        txtContains.TextBox.ReadOnly = true;
                        txtContains.TextBox.BackColor = Color.White;
                        this.selectedValuesControl = txtContains;

                        // Toggles between the start/end range and the value list.
                        Priratec.Windows.Forms.CButtonXP btnFour = new CButtonXP();
                        btnFour.Size = new Size(23, 23);
                        btnFour.Parent = this;
                        btnFour.Location = new Point(334, 3);
                        btnFour.Text = "<>";
                        btnFour.Click += new EventHandler(this.OnToggleSelectedValuesClick);

                        // Checking enables the exclusion box; unchecking clears and disables it,
                        // see the handler below.
                        CCheckBox wboxText = new CCheckBox();
                        wboxText.Text = CResourceManager.GetValue("CFILTERFORM.WITHOUTTEXT");
                        wboxText.Location = new Point(4, 26);
                        wboxText.Width = 90;
                        wboxText.Parent = this;
                        wboxText.CheckedChanged += new EventHandler(this.OnWithoutTextCheckedChanged);
                        this.withoutTextBox = wboxText;

                        // Read-only and disabled until the exclusion check box is ticked; filled
                        // through the multi-pick form.
                        CTextBox4Button multiText = new CTextBox4Button();
                        multiText.Tag = dataSource;
                        multiText.Width = 104;
                        multiText.Parent = this;
                        multiText.Location = new Point(94, 26);
                        multiText.TextDataType = columnStyleInfo.DataType;
                        multiText.TextBox.ReadOnly = true;
                        multiText.Enabled = false;
                        multiText.ButtonClick += new EventHandler(this.OnMultiSelectButtonClick);
                        this.withoutTextControl = multiText;
                    }
                    else
                    {
                        isnull.Location = new Point(206, 28);
                        nullOptionBox.Location = new Point(isnull.Location.X + isnull.Width + 4, 27);

                        valueSet = new DataSet();

                        DataTable tmpTable = new DataTable("TMP_" + columnStyleInfo.ColumnName);
                        tmpTable.Columns.Add("VALUE", typeof(string));
                        tmpTable.Columns[0].Caption = columnStyleInfo.HeaderText;
                        tmpTable.PrimaryKey = new DataColumn[] { tmpTable.Columns[0] };
                        valueSet.Tables.Add(tmpTable);

                        foreach (DataRow dr in dataSource.Rows)
                        {
                            if (dr[columnStyleInfo.ColumnName].ToString().Length > 0)
                            {
                                string seleValue;
                                // Decimals with a column format are stored as formatted text, e.g.
                                // 3.5 with format "0.00" becomes "3.50"; any other value is stored
                                // via ToString.
                                if (columnStyleInfo.DataType == EDataType.DTDecimal
                                    && dr[columnStyleInfo.ColumnName].ToString() != string.Empty
                                    && !string.IsNullOrEmpty(columnStyleInfo.ColumnStyle.Format))
                                {
                                    seleValue = string.Format("{0:" + columnStyleInfo.ColumnStyle.Format + "}",
                                            Convert.ToDecimal(dr[columnStyleInfo.ColumnName]));
                                }
                                else
                                {
                                    seleValue = dr[columnStyleInfo.ColumnName].ToString();
                                }

                                DataRow row = tmpTable.Rows.Find(seleValue);
                                if (row == null)
                                {
                                    DataRow tmpRow = tmpTable.NewRow();
                                    tmpRow["VALUE"] = seleValue;
                                    tmpTable.Rows.Add(tmpRow);
                                }
                            }
                        }

                        // Plain text boxes without pick buttons; for non-text types the submit
                        // handler inserts their text unquoted.
                        CTextBox txtStart = new CTextBox();
                        txtStart.Width = 104;
                        txtStart.Parent = this;
                        txtStart.Location = new Point(94, 4);
                        txtStart.TextDataType = columnStyleInfo.DataType;
                        txtStart.MaxLength = columnStyleInfo.MaxLength;
                        this.startControl = txtStart;

                        CTextBox txtEnd = new CTextBox();
                        txtEnd.Width = 104;
                        txtEnd.Parent = this;
                        txtEnd.Location = new Point(226, 4);
                        txtEnd.TextDataType = columnStyleInfo.DataType;
                        txtEnd.MaxLength = columnStyleInfo.MaxLength;
                        this.endControl = txtEnd;

                        multiSelectForm = new CMultiSelectForm();
                        multiSelectForm.DataSource = valueSet.Tables[0];
                        multiSelectForm.SelectField = "VALUE";
                        multiSelectForm.DisplayFields = new string[] { "VALUE" };
                        multiSelectForm.CreateByTextBox = false;
                        multiSelectForm.Visible = false;

                        CCheckBox wboxText = new CCheckBox();
                        wboxText.Text = CResourceManager.GetValue("CFILTERFORM.WITHOUTTEXT");
                        wboxText.Location = new Point(4, 26);
                        wboxText.Width = 90;
                        wboxText.Parent = this;
                        wboxText.CheckedChanged += new EventHandler(this.OnWithoutTextCheckedChanged);
                        this.withoutTextBox = wboxText;

                        // Free-text exclusion list typed by hand; the submit handler splits it on
                        // semicolons.
                        CTextBox multiText = new CTextBox();
                        toolTip.SetToolTip(multiText, CResourceManager.GetValue("CFILTERFORM.SPLITTEXT"));
                        multiText.Tag = dataSource;
                        multiText.Width = 104;
                        multiText.Parent = this;
                        multiText.Location = new Point(94, 26);
                        multiText.TextDataType = EDataType.DTText;
                        multiText.Enabled = false;
                        this.withoutTextControl = multiText;
                    }
                }
            }


            public Priratec.Windows.Forms.Interface.IControl GetStartControl()
            {
                return this.startControl;
            }

            public Priratec.Windows.Forms.Interface.IControl GetEndControl()
            {
                return this.endControl;
            }

            /// <summary>
            /// 文本框
            /// </summary>
            public Priratec.Windows.Forms.Interface.IControl GetSelectedValuesControl()
            {
                return this.selectedValuesControl;
            }

            public Priratec.Windows.Forms.Interface.IControl GetWithoutTextControl()
            {
                return this.withoutTextControl;
            }

            public bool IsSelectedValuesMode()
            {
                return isSelectedValuesMode;
            }

            /// <summary>
            /// 0 adds no null condition, 1 keeps only null or placeholder values, 2 excludes them.
            /// </summary>
            public int GetNullOption()
            {
                return nullOptionBox.SelectedIndex;
            }

            /// <summary>
            /// Preloads the single-pick form with the clicked box's text and writes the choice back
            /// only when the dialog returns Yes; focus returns to the box in both cases.
            /// </summary>
            private void OnRangeButtonClick(object sender, EventArgs e)
            {
                CTextBox4Button txtStart = (CTextBox4Button)sender;
                this.singleSelectForm.SelectedValue = txtStart.Text;
                if (this.singleSelectForm.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                {
                    ((Priratec.Windows.Forms.Interface.IControl)sender).Text = this.singleSelectForm.SelectedValue;
                }
                txtStart.Focus();
            }

            /// <summary>
            /// Same flow with the multi-pick form; the returned text is later split on semicolons
            /// by the submit handler.
            /// </summary>
            private void OnMultiSelectButtonClick(object sender, EventArgs e)
            {
                CTextBox4Button txtStart = (CTextBox4Button)sender;
                this.multiSelectForm.ReturnValue = txtStart.Text;
                if (this.multiSelectForm.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                {
                    ((Priratec.Windows.Forms.Interface.IControl)sender).Text = this.multiSelectForm.ReturnValue;
                }
                txtStart.Focus();
            }

            /// <summary>
            /// Switching on clears start and end so a range and a value list never apply together.
            /// It also unchecks and disables the exclusion box, whose CheckedChanged handler then
            /// clears the exclusion text. Switching off clears the value list and re-enables the
            /// exclusion box.
            /// </summary>
            private void OnToggleSelectedValuesClick(object sender, EventArgs e)
            {
                if (this.isSelectedValuesMode)
                {
                    ((CTextBox4Button)this.selectedValuesControl).SendToBack();
                    this.selectedValuesControl.Text = "";
                    ((CTextBox4Button)this.selectedValuesControl).Visible = false;

                    this.withoutTextBox.Enabled = true;
                    this.isSelectedValuesMode = false;
                }
                else
                {
                    ((CTextBox4Button)this.selectedValuesControl).BringToFront();
                    this.startControl.Text = "";
                    this.endControl.Text = "";
                    ((CTextBox4Button)this.selectedValuesControl).Visible = true;
                    this.isSelectedValuesMode = true;
                    this.withoutTextBox.Checked = false;
                    this.withoutTextBox.Enabled = false;
                }
            }

            /// <summary>
            /// Unchecking empties the exclusion list before disabling it, so a disabled box never
            /// contributes a NOT IN condition.
            /// </summary>
            private void OnWithoutTextCheckedChanged(object sender, EventArgs e)
            {
                CCheckBox check = (CCheckBox)sender;
                if (!check.Checked)
                {
                    this.withoutTextControl.Text = "";
                }
                // The exclusion control is a button box in the text layout and a plain text box
                // otherwise, hence the two casts.
                if (this.withoutTextControl is CTextBox4Button)
                {
                    ((CTextBox4Button)this.withoutTextControl).Enabled = check.Checked;
                }
                else
                {
                    ((CTextBox)this.withoutTextControl).Enabled = check.Checked;
                }
            }

            /// <summary>
            /// The value set, pick forms and tooltip are not in this panel's control tree, so they
            /// are released here before base disposal.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    if (valueSet != null)
                    {
                        valueSet.Dispose();
                    }
                    if (multiSelectForm != null)
                    {
                        multiSelectForm.Dispose();
                    }
                    if (singleSelectForm != null)
                    {
                        singleSelectForm.Dispose();
                    }
                    if (toolTip != null)
                    {
                        toolTip.Dispose();
                    }
                }
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Takes effect only before the first successful load, because rows and the column list are
        /// built once.
        /// </summary>
        public void SetColumnStyles(Priratec.Windows.Forms.Collections.CColumnStyleInfoCollection teTotalRecordCount)
        {
            this.columnStylesInfo = teTotalRecordCount;
        }

        /// <summary>
        /// Also read only when rows are built, so later calls do not refresh existing pick lists.
        /// </summary>
        public void SetSourceTable(DataTable teTotalRecordCount)
        {
            this.sourceTable = teTotalRecordCount;
        }

        /// <summary>
        /// Empty before any submit and after a submit with nothing checked.
        /// </summary>
        public string GetFilterExpression()
        {
            return this.filter;
        }

        private void FilterForm2_Load(object sender, EventArgs e)
        {
            if (!this.isLoaded)
            {
                if (this.columnStylesInfo != null && this.columnStylesInfo.Count > 0)
                {
                    cCheckedListBox1.Items.Clear();
                    this.filterRows = new List<FilterRow>();
                    this.isLoaded = true;

                    DataSet dsCode = new DataSet();
                    // VALUE holds the column name and TEXT the header; rows are added in
                    // columnStylesInfo order, so a row's table index is also its filterRows index.
                    DataTable cl = new DataTable("COLUMNSTYLEINFO");
                    cl.Columns.Add("VALUE", typeof(string));
                    cl.Columns.Add("TEXT", typeof(string));
                    dsCode.Tables.Add(cl);

                    for (int i = 0; i < this.columnStylesInfo.Count; i++)
                    {
                        CColumnStyleInfo columnStyleInfo = this.columnStylesInfo[i];
                        DataRow wRow = cl.NewRow();
                        wRow["VALUE"] = columnStyleInfo.ColumnName;
                        wRow["TEXT"] = columnStyleInfo.HeaderText;
                        cl.Rows.Add(wRow);

                        FilterRow accontrols = new FilterRow(columnStyleInfo, this.sourceTable);
                        this.filterRows.Add(accontrols);
                        this.panContainer.Controls.Add(accontrols);
                        // Date rows get their end picker's quick-select panel set up after the row
                        // is placed in the container.
                        if (columnStyleInfo.DBType == typeof(DateTime))
                        {
                            ((CDateTimePicker)accontrols.GetEndControl()).SetupQuickSelectPanel();
                        }
                    }

                    dsCode.AcceptChanges();
                    cCheckedListBox1.DataMember = "COLUMNSTYLEINFO";
                    cCheckedListBox1.DisplayField = "TEXT";
                    cCheckedListBox1.ValueField = "VALUE";

                    // Starts unfiltered and unsorted, so list positions equal table indexes until
                    // the search box filters the view.
                    this.columnView = new DataView(dsCode.Tables[0], "", "", DataViewRowState.CurrentRows);
                    cCheckedListBox1.DataBind(this.columnView);
                }

                // Replaces the designer texts with resource strings on each Load that passes the
                // isLoaded check.
                this.btnClear.Text = CResourceManager.GetValue("CFILTERFORM.CLEARTEXT");
                this.btnSubmit.Text = CResourceManager.GetValue("CFILTERFORM.SUBMITTEXT");
                this.btnClose.Text = CResourceManager.GetValue("CFILTERFORM.CLOSETEXT");
                this.cGroupBox1.Text = CResourceManager.GetValue("CFILTERFORM.GROUPBOXLEFT");
                this.cGroupBox2.Text = CResourceManager.GetValue("CFILTERFORM.GROUPBOXRIGHT");
            }
        }

        /// <summary>
        /// ItemCheck fires before the state changes, so e.NewValue is the state being applied, not
        /// the item's current one.
        /// </summary>
        private void cCheckedListBox1_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Closes any open quick-select panel of a visible date row before rows are shown or
            // hidden.
            for (int i = 0; i < this.filterRows.Count; i++)
            {
                FilterRow controlac = this.filterRows[i];
                if (controlac.Visible &&
                    controlac.GetEndControl() is CDateTimePicker)
                {
                    ((CDateTimePicker)controlac.GetEndControl()).CloseSelectPanel();
                }
            }

            DataTable dt = this.columnView.Table;
            // e.Index is a position in the possibly filtered list; IndexOf maps it to the table
            // index shared with filterRows. E.g. with the list narrowed to the 3rd and 5th
            // columns, position 1 maps to index 4.
            int index = dt.Rows.IndexOf(this.columnView[e.Index].Row);
            if (index < this.filterRows.Count)
            {
                FilterRow accontrols = this.filterRows[index];
                accontrols.Visible = e.NewValue == CheckState.Checked;
                if (!accontrols.Visible)
                {
                    // Unchecking clears only start and end; the null option, value list and
                    // exclusion list keep their values, but they are not read while the column is
                    // unchecked.
                    accontrols.GetStartControl().Text = "";
                    accontrols.GetEndControl().Text = "";
                }
                if (e.NewValue == CheckState.Checked)
                {
                    // The Contains check matters because the search button re-checks recorded
                    // items, which raises this event again for indexes already stored.
                    if (!checkedIndexes.Contains(index))
                    {
                        this.checkedIndexes.Add(index);
                    }
                }
                else
                {
                    if (checkedIndexes.Contains(index))
                    {
                        this.checkedIndexes.Remove(index);
                    }
                }
            }
        }

        /// <summary>
        /// Clears start/end and hides every row, then unchecks the items currently listed. Each
        /// uncheck raises ItemCheck, which removes that item's index. Clearing checkedIndexes
        /// afterwards also covers items hidden by the search box.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < filterRows.Count; i++)
            {
                filterRows[i].GetStartControl().Text = "";
                filterRows[i].GetEndControl().Text = "";
                this.filterRows[i].Visible = false;
            }

            for (int i = 0; i < this.cCheckedListBox1.Items.Count; i++)
            {
                this.cCheckedListBox1.SetItemChecked(i, false);
            }
            checkedIndexes.Clear();
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // Reset first, so a submit with nothing checked returns an empty expression.
            this.filter = string.Empty;
            if (this.checkedIndexes.Count > 0)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                for (int i = 0; i < checkedIndexes.Count; i++)
                {
                    // One recorded index addresses both columnStylesInfo and filterRows because
                    // both were built in the same order.
                    CColumnStyleInfo columnStyleInfo = this.columnStylesInfo[checkedIndexes[i]];

                    FilterRow acControls = this.filterRows[checkedIndexes[i]];

                    string colName = "";
                    if (columnStyleInfo != null)
                    {
                        colName = columnStyleInfo.ColumnName;
                        if (colName.Length > 0)
                        {
                            // Brackets the name and escapes a closing bracket with a backslash,
                            // e.g. a]b becomes [a\]b].
                            colName = string.Format("[{0}]", colName.Replace("]", "\\]"));
                        }
                    }

                    // In value-list mode only the IN condition is built; the range and exclusion
                    // inputs are skipped.
                    if (acControls.IsSelectedValuesMode())
                    {
                        if ((acControls.GetSelectedValuesControl() != null)
                            && acControls.GetSelectedValuesControl().Text.Length > 0)
                        {//指定文本

                            if (sb.Length > 0)
                            {
                                sb.Append(" AND ");
                            }

                            // Doubles single quotes, then turns each semicolon into a
                            // quote-comma-quote, e.g. x;o'k gives ([Name] IN ('x','o''k')).
                            sb.Append("(" + colName + " IN ('" + acControls.GetSelectedValuesControl().Text.Replace("'", "''").Replace(";", "','") + "'))");
                        }
                    }
                    else
                    {
                        string acControlsText1 = acControls.GetStartControl().Text;
                        string acControlsText2 = acControls.GetEndControl().Text;

                        // An unchecked picker leaves that end open; a checked one widens the date
                        // to the whole day by appending 00:00:00 to the start and 23:59:59 to the
                        // end.
                        if (acControls.GetStartControl() is DateTimePicker)
                        {
                            if (!((DateTimePicker)acControls.GetStartControl()).Checked)
                            {
                                acControlsText1 = string.Empty;
                            }
                            else
                            {
                                acControlsText1 = acControlsText1 + " 00:00:00";
                            }
                        }
                        if (acControls.GetEndControl() is DateTimePicker)
                        {
                            if (!((DateTimePicker)acControls.GetEndControl()).Checked)
                            {
                                acControlsText2 = string.Empty;
                            }
                            else
                            {
                                acControlsText2 = acControlsText2 + " 23:59:59";
                            }
                        }

                        // Start with end gives a closed range, start alone an equality, end alone
                        // an upper bound. Text types are quoted with doubled single quotes; other
                        // types are inserted as typed. E.g. text A to C gives ([Name]>='A' AND
                        // [Name]<='C'), and a number 5 alone gives ([Qty]=5).
                        if (acControlsText1.Length > 0)
                        {
                            if (sb.Length > 0)
                            {
                                sb.Append(" AND ");
                            }
                            if (!string.IsNullOrEmpty(acControlsText2))
                            {
                                if (columnStyleInfo.DataType == EDataType.DTText)
                                {
                                    sb.Append("(" + colName + ">='" + acControlsText1.Replace("'", "''") + "' AND " + colName + "<='" + acControlsText2.Replace("'", "''") + "')");
                                }
                                else
                                {
                                    sb.Append("(" + colName + ">=" + acControlsText1 + " AND " + colName + "<=" + acControlsText2 + ")");
                                }
                            }
                            else
                            {
                                if (columnStyleInfo.DataType == EDataType.DTText)
                                {
                                    sb.Append("(" + colName + "='" + acControlsText1.Replace("'", "''") + "')");
                                }
                                else
                                {
                                    sb.Append("(" + colName + "=" + acControlsText1 + ")");
                                }
                            }
                        }
                        else if (acControlsText2.Length > 0)
                        {
                            if (sb.Length > 0)
                            {
                                sb.Append(" AND ");
                            }
                            if (columnStyleInfo.DataType == EDataType.DTText)
                            {
                                sb.Append("(" + colName + "<='" + acControlsText2.Replace("'", "''") + "')");
                            }
                            else
                            {
                                sb.Append("(" + colName + "<=" + acControlsText2 + ")");
                            }
                        }

                        // The exclusion list is quoted and split on semicolons the same way in
                        // both branches, whatever the column type.
                        if ((acControls.GetWithoutTextControl() != null)
                            && acControls.GetWithoutTextControl().Text.Length > 0)
                        {//指定文本

                            if (sb.Length > 0)
                            {
                                sb.Append(" AND ");
                            }
                            if (columnStyleInfo.DataType == EDataType.DTText)
                            {
                                sb.Append("(" + colName + " NOT IN ('" + acControls.GetWithoutTextControl().Text.Replace("'", "''").Replace(";", "','") + "'))");
                            }
                            else
                            {
                                sb.Append("(" + colName + " NOT IN ('" + acControls.GetWithoutTextControl().Text.Replace("'", "''").Replace(";", "','") + "'))");
                            }
                        }
                    }

                    // Applies to every checked column whatever the mode. Option 1 keeps values
                    // that are null or equal to a placeholder; option 2 keeps all others. The
                    // placeholder is a fixed date literal for text-typed DateTime columns, an
                    // empty string for other text, and -1 for non-text types, so a stored -1
                    // counts as null there.
                    switch (acControls.GetNullOption())
                    {
                        case 1:
                            if (sb.Length > 0)
                            {
                                sb.Append(" AND ");
                            }
                            if (columnStyleInfo.DataType == EDataType.DTText)
                            {
                                if (columnStyleInfo.DBType == typeof(DateTime))
                                {
                                    sb.Append("IsNull(" + colName + ",'1899-1-1')='1899-1-1'");
                                }
                                else
                                {
                                    sb.Append("IsNull(" + colName + ",'')=''");
                                }
                            }
                            else
                            {
                                sb.Append("IsNull(" + colName + ",-1)=-1");
                            }
                            break;
                        case 2:
                            if (sb.Length > 0)
                            {
                                sb.Append(" AND ");
                            }
                            if (columnStyleInfo.DataType == EDataType.DTText)
                            {
                                if (columnStyleInfo.DBType == typeof(DateTime))
                                {
                                    sb.Append("IsNull(" + colName + ",'1899-1-1')<>'1899-1-1'");
                                }
                                else
                                {
                                    sb.Append("IsNull(" + colName + ",'')<>''");
                                }
                            }
                            else
                            {
                                sb.Append("IsNull(" + colName + ",-1)<>-1");
                            }
                            break;
                    }

                }

                this.filter = sb.ToString();
            }
            // OK is set even when the expression is empty; callers should check
            // GetFilterExpression.
            base.DialogResult = DialogResult.OK;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Leaves filter as it was, so a caller reading it after Cancel gets the previous
            // submit's text.
            base.DialogResult = DialogResult.Cancel;
        }

        private void txtFilter_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter in the search box runs the same search as the button.
            if (e.KeyCode == Keys.Return)
            {
                btnFilter.PerformClick();
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            // Escapes the text with SingleSelectForm.EscapeLikeValue and matches it anywhere in
            // either the header or the column name.
            string searchText = SingleSelectForm.EscapeLikeValue(txtFilter.Text);
            this.columnView.RowFilter = "TEXT LIKE '%" + searchText + "%' OR VALUE LIKE '%" + searchText + "%'";
            // After rebinding, items whose table index is still recorded are checked again; each
            // check raises ItemCheck, which shows the row without duplicating the index.
            cCheckedListBox1.DataBind(columnView);
            for (int i = 0; i < cCheckedListBox1.Items.Count; i++)
            {
                int index = this.columnView.Table.Rows.IndexOf(this.columnView[i].Row);
                if (this.checkedIndexes.Contains(index))
                {
                    cCheckedListBox1.SetItemChecked(i, true);
                }
            }
        }
    }
}
