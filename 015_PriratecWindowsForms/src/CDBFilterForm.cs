/*
 * Dialog that lets the user pick one column, type a "contains" value and/or a start and end bound,
 * and turns them into a parenthesized SQL WHERE fragment exposed through SQLWhere. On Load the
 * caption and labels come from the resource manager, and the combo box is bound to a Text/Value
 * table built from the newline-separated NameFields, with display text looked up under ResourceID
 * plus "." plus the field name. Each column change reads that column's DataType from the first
 * table of KeyDataSet, swaps the text boxes for date pickers on DateTime columns, sets the numeric
 * input type and clears every input. Filter, or SubmitForm, calls QueryString, wraps the result
 * and closes with OK. Table, NameFields, ResourceID and KeyDataSet must be set before the form
 * loads, because the column list is built only once.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Priratec.Global;
using Priratec.Windows.Forms.ResourceMng;
using Priratec.Windows.Forms.Helpers;

namespace Priratec.Windows.Forms
{
	/// <summary>
	/// Filter the Database with element
	/// </summary>
	public class CDBFilterForm : CForm
	{
        /// <summary>
        /// Passed through DecorateString by the Table setter and put before the column name in
        /// every clause QueryString builds.
        /// </summary>
        private string _table = "";
        private string _resourceID = "";
        private string _nameFields = "";
        /// <summary>
        /// The finished filter text. Only btnOK_Click writes it, and it stays empty when no
        /// criterion was entered.
        /// </summary>
        private string sqlWhere = "";
        #region Windows 設計工具產生的變數

        private CPanel cPanel1;
		private CPanel cPanel2;
		private CTextBox txtENDValue;
		private CTextBox txtSTTValue;
		private CLabel lblArrange;
		private CTextBox txtContain;
		private CLabel lblContain;
		private CComboBox cboColumn;
		private CLabel lblColumn;
		private CButtonXP btnClose;
		private CButtonXP btnFilter;
		/// <summary>
		/// Created on the first Load. Because it is then non-null, later loads do not rebuild the
		/// column list or attach the handler a second time.
		/// </summary>
		private DataTable ComboBoxDataTable;
		/// <summary>
		/// Only the column types of Tables[0] are read. If it is null or has no tables, a column
		/// change leaves the inputs exactly as they were.
		/// </summary>
		private DataSet _KeyDataSet;
        private CDateTimeTextBox dtContain;
        private CDateTimeTextBox dtSTTValue;
        private CDateTimeTextBox dtENDValue;

        public DataSet KeyDataSet
		{
			get{ return _KeyDataSet;}
			set{
				_KeyDataSet = value;
			}
		}

        public String Table
        {
            get
            {
                return _table;
            }
            set
            {
                _table = CConvertHelper.DecorateString(value);
            }
        }

        public String ResourceID
        {
            get
            {
                return _resourceID;
            }
            set
            {
                _resourceID = CConvertHelper.DecorateString(value);
            }
        }

        /// <summary>
        /// Newline-separated column names. Each entry is both the combo value inserted into SQL and
        /// part of the resource key for its display text.
        /// </summary>
        public String NameFields
        {
            get
            {
                return _nameFields;
            }
            set
            {
                _nameFields = CConvertHelper.DecorateString(value);
            }
        }

        /// <summary>
        /// Read by the caller after the dialog returns OK. A value set here is overwritten whenever
        /// btnOK_Click runs.
        /// </summary>
        [CategoryAttribute("OnlineERP")]
        public string SQLWhere
        {
            get
            {
                return sqlWhere;
            }
            set
            {
                sqlWhere = value;
            }
        }

        #endregion 

		#region class constructors ﹠ destructors
		public CDBFilterForm()
		{
			InitializeComponent();
		}
		#endregion
		#region 設計工具產生的方法
		/// 這個方法是 Windows 窗體設計工具所需的。
		/// 使用程式碼編輯器修改這個方法的內容。
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CDBFilterForm));
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.btnClose = new Priratec.Windows.Forms.CButtonXP();
            this.btnFilter = new Priratec.Windows.Forms.CButtonXP();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.dtContain = new Priratec.Windows.Forms.CDateTimeTextBox();
            this.dtSTTValue = new Priratec.Windows.Forms.CDateTimeTextBox();
            this.dtENDValue = new Priratec.Windows.Forms.CDateTimeTextBox();
            this.txtENDValue = new Priratec.Windows.Forms.CTextBox();
            this.txtSTTValue = new Priratec.Windows.Forms.CTextBox();
            this.lblArrange = new Priratec.Windows.Forms.CLabel();
            this.txtContain = new Priratec.Windows.Forms.CTextBox();
            this.lblContain = new Priratec.Windows.Forms.CLabel();
            this.cboColumn = new Priratec.Windows.Forms.CComboBox();
            this.lblColumn = new Priratec.Windows.Forms.CLabel();
            this.cPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cPanel1.Controls.Add(this.btnClose);
            this.cPanel1.Controls.Add(this.btnFilter);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // btnClose
            // 
            this.btnClose.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnFilter
            // 
            this.btnFilter.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnFilter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.btnFilter.BtnStyle = XPStyle.Primary;
            this.btnFilter.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnFilter, "btnFilter");
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.UseVisualStyleBackColor = false;
            this.btnFilter.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cPanel2.Controls.Add(this.dtContain);
            this.cPanel2.Controls.Add(this.dtSTTValue);
            this.cPanel2.Controls.Add(this.dtENDValue);
            this.cPanel2.Controls.Add(this.txtENDValue);
            this.cPanel2.Controls.Add(this.txtSTTValue);
            this.cPanel2.Controls.Add(this.lblArrange);
            this.cPanel2.Controls.Add(this.txtContain);
            this.cPanel2.Controls.Add(this.lblContain);
            this.cPanel2.Controls.Add(this.cboColumn);
            this.cPanel2.Controls.Add(this.lblColumn);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // dtContain
            // 
            this.dtContain.Checked = false;
            resources.ApplyResources(this.dtContain, "dtContain");
            this.dtContain.DataMember = "";
            this.dtContain.DateRangeStartID = "";
            this.dtContain.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtContain.Name = "dtContain";
            this.dtContain.ShowCheckBox = true;
            this.dtContain.Value = "2021-11-24";
            // 
            // dtSTTValue
            // 
            this.dtSTTValue.Checked = false;
            resources.ApplyResources(this.dtSTTValue, "dtSTTValue");
            this.dtSTTValue.DataMember = "";
            this.dtSTTValue.DateRangeStartID = "";
            this.dtSTTValue.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtSTTValue.Name = "dtSTTValue";
            this.dtSTTValue.ShowCheckBox = true;
            this.dtSTTValue.Value = "2021-11-24";
            // 
            // dtENDValue
            // 
            this.dtENDValue.Checked = false;
            resources.ApplyResources(this.dtENDValue, "dtENDValue");
            this.dtENDValue.DataMember = "";
            this.dtENDValue.DateRangeStartID = "";
            this.dtENDValue.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtENDValue.Name = "dtENDValue";
            this.dtENDValue.ShowCheckBox = true;
            this.dtENDValue.Value = "2021-11-24";
            // 
            // txtENDValue
            // 
            this.txtENDValue.BorderColor = System.Drawing.Color.Empty;
            this.txtENDValue.DataMember = null;
            this.txtENDValue.Enter2Tab = true;
            this.txtENDValue.FormatNullText = true;
            resources.ApplyResources(this.txtENDValue, "txtENDValue");
            this.txtENDValue.Name = "txtENDValue";
            // 
            // txtSTTValue
            // 
            this.txtSTTValue.BorderColor = System.Drawing.Color.Empty;
            this.txtSTTValue.DataMember = null;
            this.txtSTTValue.Enter2Tab = true;
            this.txtSTTValue.FormatNullText = true;
            resources.ApplyResources(this.txtSTTValue, "txtSTTValue");
            this.txtSTTValue.Name = "txtSTTValue";
            // 
            // lblArrange
            // 
            this.lblArrange.BorderColor = System.Drawing.Color.Empty;
            this.lblArrange.DataMember = null;
            resources.ApplyResources(this.lblArrange, "lblArrange");
            this.lblArrange.Name = "lblArrange";
            this.lblArrange.UseCompatibleTextRendering = true;
            // 
            // txtContain
            // 
            this.txtContain.BorderColor = System.Drawing.Color.Empty;
            this.txtContain.DataMember = null;
            this.txtContain.Enter2Tab = true;
            this.txtContain.FormatNullText = true;
            resources.ApplyResources(this.txtContain, "txtContain");
            this.txtContain.Name = "txtContain";
            // 
            // lblContain
            // 
            this.lblContain.BorderColor = System.Drawing.Color.Empty;
            this.lblContain.DataMember = null;
            resources.ApplyResources(this.lblContain, "lblContain");
            this.lblContain.Name = "lblContain";
            this.lblContain.UseCompatibleTextRendering = true;
            // 
            // cboColumn
            // 
            this.cboColumn.DataMember = null;
            this.cboColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboColumn, "cboColumn");
            this.cboColumn.Name = "cboColumn";
            // 
            // lblColumn
            // 
            this.lblColumn.BorderColor = System.Drawing.Color.Empty;
            this.lblColumn.DataMember = null;
            resources.ApplyResources(this.lblColumn, "lblColumn");
            this.lblColumn.Name = "lblColumn";
            this.lblColumn.UseCompatibleTextRendering = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.cPanel2);
            this.Controls.Add(this.cPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CDBFilterForm";
            this.ShowInTaskbar = false;
            this.SubmitForm += new System.EventHandler(this.btnOK_Click);
            this.CloseForm += new System.EventHandler(this.btnCancel_Click);
            this.Load += new System.EventHandler(this.CDBFilterForm_Load);
            this.cPanel1.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.cPanel2.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion		

		#region private method
		/// <summary>
		/// Escape a value placed inside a quoted SQL literal
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private static string EscapeSql(string value)
		{
            // Doubles each single quote so the value stays inside its quoted literal, e.g. O'Neil
            // becomes O''Neil. A null value is returned unchanged.
            return value == null ? value : value.Replace("'", "''");
		}

		/// <summary>
		/// Assemble the SQLWhere string
		/// </summary>
		/// <returns></returns>
		private string QueryString()
		{
            string columnText = "";
            // An empty column list means there is nothing to filter on, so the result is empty and
            // SQLWhere ends up empty.
            if (cboColumn.Items.Count == 0)
            {
                return columnText;
            }
            // With Table "ORD" and selected value "QTY", columnText is " ORD.QTY ", with spaces on
            // both sides.
            columnText += " " + _table + "." + cboColumn.SelectedValue.ToString() + " ";

            string filterText = "";
            // A visible date picker means the column is DateTime, which gives exact equality on
            // the picker text. Text columns get a LIKE match with % on both sides instead.
            if (dtContain.Visible)
            {
                filterText = dtContain.Text;
                if (filterText.Trim().Length > 0)
                {
                    filterText = columnText + " = '" + EscapeSql(filterText) + "'";
                }
            }
            else
            {
                filterText = txtContain.Text;
                if (filterText.Trim().Length > 0)
                {
                    filterText = columnText + " like N'%" + EscapeSql(filterText) + "%'";
                }
                else
                {
                    filterText = "";
                }
            }
            // Each bound is joined with " and " if a clause already exists, otherwise it starts
            // the text. For example, contains "ab" and start "10" on ORD.QTY give " ORD.QTY  like
            // N'%ab%' and  ORD.QTY  >= N'10'".
            if (dtContain.Visible)
            {
                // Date bounds are tested with IsNullOrEmpty without trimming, unlike the text
                // bounds below.
                if (!string.IsNullOrEmpty(dtSTTValue.Text))
                {
                    if (filterText.Length > 0)
                    {
                        filterText += " and " + columnText + " >= N'" + EscapeSql(dtSTTValue.Text) + "'";
                    }
                    else
                    {
                        filterText = filterText + columnText + " >= '" + EscapeSql(dtSTTValue.Text) + "'";
                    }
                }

                if (!string.IsNullOrEmpty(dtENDValue.Text))
                {
                    if (filterText.Length > 0)
                    {
                        filterText += " and " + columnText + " <= N'" + EscapeSql(dtENDValue.Text) + "'";
                    }
                    else
                    {
                        filterText = filterText + columnText + " <= '" + EscapeSql(dtENDValue.Text) + "'";
                    }
                }
            }
            else
            {
                //起始值
                if (txtSTTValue.Text.Trim().Length > 0)
                {
                    if (filterText.Length > 0)
                    {
                        filterText = filterText + " and " + columnText + " >= N'" + EscapeSql(txtSTTValue.Text) + "'";
                    }
                    else
                    {
                        filterText = filterText + columnText + " >= '" + EscapeSql(txtSTTValue.Text) + "'";
                    }
                }

                //結束數值
                if (txtENDValue.Text.Trim().Length > 0)
                {
                    if (filterText.Length > 0)
                    {
                        filterText = filterText + " and " + columnText + " <= N'" + EscapeSql(txtENDValue.Text) + "'";
                    }
                    else
                    {
                        filterText = filterText + columnText + " <= '" + EscapeSql(txtENDValue.Text) + "'";
                    }
                }
            }

            // May begin with spaces; btnOK_Click trims it and adds the parentheses.
            return filterText;
		}
		#endregion

		#region event handling

		/// <summary>
		/// When Load the Form
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CDBFilterForm_Load(object sender, EventArgs e)
		{
            // The caption is the resource text followed directly by Table.
            this.Text = CResourceManager.GetValue("CDBFILTERFORM.FORMTEXT") + Table;
            lblColumn.Text = CResourceManager.GetValue("CDBFILTERFORM.COLUMNTEXT");
            lblContain.Text = CResourceManager.GetValue("CDBFILTERFORM.CONTIANTEXT");
            lblArrange.Text = CResourceManager.GetValue("CDBFILTERFORM.ARRANGETEXT");
            btnFilter.Text = CResourceManager.GetValue("CDBFILTERFORM.FILTERBUTTONTEXT");
            btnClose.Text = CResourceManager.GetValue("CDBFILTERFORM.CANCELBUTTONTEXT");

            if (ComboBoxDataTable == null)
            {
                ComboBoxDataTable = new DataTable("ComboBoxTable");

                DataColumn textColumn = new DataColumn("Text", System.Type.GetType("System.String"));
                DataColumn valueColumn = new DataColumn("Value", System.Type.GetType("System.String"));

                ComboBoxDataTable.Columns.Add(textColumn);
                ComboBoxDataTable.Columns.Add(valueColumn);

                // Making Value the primary key lets Rows.Find spot field names that appear more
                // than once, so the first occurrence is kept.
                DataColumn[] PrimaryKeyColumns = new DataColumn[1];
                PrimaryKeyColumns[0] = ComboBoxDataTable.Columns["Value"];
                ComboBoxDataTable.PrimaryKey = PrimaryKeyColumns;
                string[] strFields = NameFields.Split('\n');
                // Splitting an empty string still yields one empty element, so the count is forced
                // to 0 when NameFields is blank.
                int fldCount = NameFields.Trim().Length == 0 ? 0 : strFields.Length;
                string[] showFields = new string[fldCount];
                for (int i = 0; i < fldCount; i++)
                {
                    string rid = ResourceID.Trim() + "." + strFields[i].Trim();
                    showFields[i] = ResourceHelper.ResourceManager[rid, false];
                    // Falls back to the trimmed field name when the lookup returns null or blank
                    // text, or returns the key itself.
                    if (showFields[i] == null || showFields[i].Trim().Length == 0 || showFields[i].Equals(rid))
                    {
                        showFields[i] = strFields[i].Trim();
                    }
                }
                for (int i = 0; i < fldCount; i++)
                {
                    DataRow myDataRow = ComboBoxDataTable.Rows.Find(strFields[i]);
                    if (myDataRow == null)
                    {
                        AddRow(ComboBoxDataTable, showFields[i], strFields[i]);
                    }
                }
                cboColumn.DataSource = ComboBoxDataTable;
                cboColumn.DisplayMember = "Text";
                cboColumn.ValueMember = "Value";
                // The handler is attached only after DataSource, DisplayMember and ValueMember are
                // set, so binding does not trigger it. The direct call then sets up the inputs for
                // the first selected column.
                cboColumn.SelectedIndexChanged += new System.EventHandler(this.cboColumn_SelectedIndexChanged);
                this.cboColumn_SelectedIndexChanged(null, null);
            }
		}
		/// <summary>
		/// When Column Select Change
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cboColumn_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_KeyDataSet != null && _KeyDataSet.Tables.Count > 0)
			{
				try
				{
					// Any failure here, such as no selection or a column missing from Tables[0],
					// jumps to the catch block. In that case visibility stays as it was and the
					// text boxes fall back to plain text.
					string ColumnName = cboColumn.SelectedValue.ToString();
					Type fldtype = _KeyDataSet.Tables[0].Columns[ColumnName].DataType;
					// QueryString relies on dtContain.Visible to choose date or text logic, so the
					// pickers and text boxes must always be shown in opposite states.
					txtSTTValue.Visible = !(fldtype == typeof(DateTime));
					txtENDValue.Visible = !(fldtype == typeof(DateTime));
					txtContain.Visible = !(fldtype == typeof(DateTime));

                    dtSTTValue.Visible = (fldtype == typeof(DateTime));
                    dtENDValue.Visible = (fldtype == typeof(DateTime));
                    dtContain.Visible = (fldtype == typeof(DateTime));

                    // Column types not listed here, such as Double or Boolean, keep whatever
                    // TextDataType the previous column set.
                    if (fldtype == typeof(Decimal))
					{
						txtSTTValue.TextDataType = EDataType.DTDecimal;
						txtENDValue.TextDataType = EDataType.DTDecimal;
						txtContain.TextDataType = EDataType.DTDecimal;
					}
					else if (fldtype == typeof(Int16))
					{
						txtSTTValue.TextDataType = EDataType.DTInt16;
						txtENDValue.TextDataType = EDataType.DTInt16;
						txtContain.TextDataType = EDataType.DTInt16;
					}
					else if (fldtype == typeof(Int32))
					{
						txtSTTValue.TextDataType = EDataType.DTInt32;
						txtENDValue.TextDataType = EDataType.DTInt32;
						txtContain.TextDataType = EDataType.DTInt32;
					}
					else if (fldtype == typeof(Int64))
					{
						txtSTTValue.TextDataType = EDataType.DTInt64;
						txtENDValue.TextDataType = EDataType.DTInt64;
						txtContain.TextDataType = EDataType.DTInt64;
					}
					else if (fldtype == typeof(UInt16))
					{
						txtSTTValue.TextDataType = EDataType.DTUInt16;
						txtENDValue.TextDataType = EDataType.DTUInt16;
						txtContain.TextDataType = EDataType.DTUInt16;
					}
					else if (fldtype == typeof(UInt32))
					{
						txtSTTValue.TextDataType = EDataType.DTUInt32;
						txtENDValue.TextDataType = EDataType.DTUInt32;
						txtContain.TextDataType = EDataType.DTUInt32;
					}
					else if (fldtype == typeof(UInt64))
					{
						txtSTTValue.TextDataType = EDataType.DTUInt64;
						txtENDValue.TextDataType = EDataType.DTUInt64;
						txtContain.TextDataType = EDataType.DTUInt64;
					}
					else if (fldtype == typeof(string))
					{
						txtSTTValue.TextDataType = EDataType.DTText;
						txtENDValue.TextDataType = EDataType.DTText;
						txtContain.TextDataType = EDataType.DTText;
					}
				}
				catch
				{
					txtSTTValue.TextDataType = EDataType.DTText;
					txtENDValue.TextDataType = EDataType.DTText;
					txtContain.TextDataType = EDataType.DTText;
				}

				// Clearing after each change keeps values typed for one column from being applied
				// to the next one.
				txtENDValue.Text = string.Empty;
				txtSTTValue.Text = string.Empty;
				txtContain.Text = string.Empty;

                dtENDValue.Text = string.Empty;
                dtSTTValue.Text = string.Empty;
                dtContain.Text = string.Empty;
            }
		}
		/// <summary>
		///  When Filter the Table
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnOK_Click(object sender, EventArgs e)
		{
            // This local variable hides the field. The field is reset first so an empty query
            // leaves SQLWhere empty. For example, " ORD.QTY  >= '5'" becomes "(ORD.QTY  >= '5')".
            string sqlWhere = QueryString();
            this.sqlWhere = "";
            if (!(sqlWhere.Trim().Length == 0))
            {
                this.sqlWhere += sqlWhere.Trim();
                this.sqlWhere = "(" + this.sqlWhere + ")";
            }
            // Set explicitly because the SubmitForm event also runs this handler, not just
            // btnFilter, which already carries DialogResult OK.
            DialogResult = DialogResult.OK;
            Close();
		}

		/// <summary>
		/// When Close this Form
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnCancel_Click(object sender, EventArgs e)
		{
            // Used by both btnClose, whose DialogResult is Cancel, and CloseForm. SQLWhere is left
            // untouched.
            Close();
		}

		#endregion

	}
}
