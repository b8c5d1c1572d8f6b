/*
 * Edits a caller-supplied list of custom columns, where each entry pairs one SQL query that
 * returns a single field with a header text, a data type and a public flag. The caller sets
 * CustomSqlList, FieldTable and PropertyDataHelper before showing the form, then reads DataChange
 * afterwards. On load, the form fills the data-type combo, lists the entries in the tree and
 * starts a blank entry. Picking a tree node copies that entry into the inputs. Saving first checks
 * the inputs by running the SQL, then writes the inputs back into the entry, adds it to the list
 * if it is new and rebuilds the tree. Typing ':' in the SQL box opens the nested
 * ParameterPopupForm, which inserts a ":Value" parameter taken from FieldTable at the caret.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Priratec.Windows.Forms.Collections;
using Priratec.Windows.Forms.Helpers;
using Priratec.Windows.Forms.ResourceMng;

namespace Priratec.Windows.Forms
{
    public class CQueryCustomForm : CForm
    {
        #region class-level variable define
        /// <summary>
        /// Owned by the caller and edited in place; entries are identified by their index here, and
        /// the tree uses that index as its node key.
        /// </summary>
        private List<CCustomSql> _customSqlList;
        /// <summary>
        /// Entry shown in the input area: either an element of _customSqlList, or a fresh
        /// CCustomSql that joins the list only once it is saved successfully.
        /// </summary>
        private CCustomSql _currentCustomSql;
        /// <summary>
        /// Consulted only to decide whether the test query in initCompare runs in offline mode.
        /// </summary>
        private CPropertyDataHelper _propertyDataHelper = null;
        
        /// <summary>
        /// Rows with "Text" and "Value" columns; the Value strings are split on '.' to get a table
        /// prefix, and they feed the parameter popup.
        /// </summary>
        private DataTable _parameterTable;
        /// <summary>
        /// Unsaved-edit flag: true once any input changes after a load or a save; it drives the
        /// save button colour and the close prompt.
        /// </summary>
        private bool _totalRecordCount;
        /// <summary>
        /// Set by a successful save or delete and not cleared anywhere in this form.
        /// </summary>
        private bool _DataChange;

        private System.ComponentModel.IContainer components;
        private CPanel cPanel3;
        private CPanel cPanel1;
        private CPanel cPanel2;
        private CButtonXP btnAdd2;
        private CButtonXP btnDelete2;
        private CButtonXP btnSave2;
        private CButtonXP btnClose2;
        private CGroupBox cGroupBox5;
        private CTextBox txtReportSql;
        private CGroupBox cGroupBox3;
        private CTreeView tvCustom;
        private CComboBox txtDataType;
        private CTextBox txtName;
        private CLabel lblName;
        private CLabel lblDataType;
        private CCheckBox chkPublic;
        #endregion

        #region Property Define: DataChange, CustomSqlList, FieldDT, PropertyDataHelper

        /// <summary>
        /// Read by the caller after the dialog closes to learn whether the list was modified.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool DataChange
        {
            get
            {
                return _DataChange;
            }
        }

        /// <summary>
        /// Must be set before the form loads; if it is null, the tree stays empty.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public List<CCustomSql> CustomSqlList
        {
            set
            {
                _customSqlList = value;
            }
        }

        /// <summary>
        /// CreateSql reads this table starting from its first row, so it must hold rows before a
        /// save.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public DataTable FieldTable
        {
            set
            {
                _parameterTable = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public CPropertyDataHelper PropertyDataHelper
        {
            set
            {
                _propertyDataHelper = value;
            }
        }

        #endregion

        #region Constructed Method
        public CQueryCustomForm()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Form Event

        /// <summary>
        /// Order matters here: the combo items must exist before NewSql, because initInputArea
        /// selects index 0, and the change handlers are attached last so that filling the inputs
        /// does not mark them dirty.
        /// </summary>
        private void Report_DesignForm_Load(object sender, EventArgs e)
        {
            // The position of each item must match the index-to-enum switches in CreateSql and
            // initInputArea.
            this.txtDataType.Items.Add(CResourceManager.GetValue("CCUSTOMCOLUMNFORM.DATATYPE_TEXT"));
            this.txtDataType.Items.Add(CResourceManager.GetValue("CCUSTOMCOLUMNFORM.DATATYPE_ATM_DECIMAL"));
            this.txtDataType.Items.Add(CResourceManager.GetValue("CCUSTOMCOLUMNFORM.DATATYPE_UP_DECIMAL"));
            this.txtDataType.Items.Add(CResourceManager.GetValue("CCUSTOMCOLUMNFORM.DATATYPE_TAX_DECIMAL"));
            this.txtDataType.Items.Add(CResourceManager.GetValue("CCUSTOMCOLUMNFORM.DATATYPE_QTY_DECIMAL"));
            this.txtDataType.Items.Add(CResourceManager.GetValue("CCUSTOMCOLUMNFORM.DATATYPE_PERCENT"));
            this.txtDataType.Items.Add(CResourceManager.GetValue("CCUSTOMCOLUMNFORM.DATATYPE_WARNSIGN"));

            this.loadTreeView();

            this.NewSql();

            // Every input shares one handler, which only raises the unsaved-edit flag.
            this.txtReportSql.TextChanged += new EventHandler(this.input_Changed);
            this.txtName.TextChanged += new EventHandler(this.input_Changed);
            this.txtDataType.SelectedIndexChanged += new EventHandler(this.input_Changed);
            this.chkPublic.CheckedChanged += new EventHandler(this.input_Changed);
        }
        #endregion

        #region Private Method
        /// <summary>
        /// Rebuilds the tree from a flat table on each call; AfterSelect is detached while binding,
        /// so the selection changes made during DataBind do not reload the input area.
        /// </summary>
        private void loadTreeView()
        {
            this.tvCustom.AfterSelect -= new TreeViewEventHandler(this.tvCustom_AfterSelect);
            if (this._customSqlList != null)
            {
                DataTable dt = new DataTable("CUSTOM_SQL");
                dt.Columns.Add("ID");
                dt.Columns.Add("TEXT");
                dt.Columns.Add("UP");

                // Entries marked IsDefault, and entries with no columns, get no node, but the ID
                // still carries the original list index. For example, a list of [default, A, B]
                // yields rows with ID 1 and 2, so each node's Tag indexes _customSqlList directly.
                for (int i = 0; i < this._customSqlList.Count; i++)
                {
                    if (!this._customSqlList[i].IsDefault)
                    {
                        if (this._customSqlList[i].ColumnCollection.Count > 0)
                        {
                            CCustomColumn col = this._customSqlList[i].ColumnCollection[0];
                            // The node text is the header of the entry's first column; UP is left
                            // empty for every row, so no row names a parent.
                            dt.Rows.Add(new object[] { i, col.HeaderText, "" });
                        }
                    }
                }
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                this.tvCustom.DataSource = ds;
                this.tvCustom.DataMember = dt.TableName;
                this.tvCustom.DisplayField = "TEXT";
                this.tvCustom.PKField = "ID";
                this.tvCustom.RelationField = "UP";
                this.tvCustom.DataBind();

                this.tvCustom.ExpandAll();
            }
            this.tvCustom.AfterSelect += new TreeViewEventHandler(this.tvCustom_AfterSelect);
        }

        /// <summary>
        /// Maps the chosen node back to its list entry through the node Tag, which holds the ID
        /// column value.
        /// </summary>
        private void tvCustom_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode selectedNode = e.Node as TreeNode;
            // Climbs one level, so a click on a child node selects the entry of its parent.
            if (selectedNode.Parent != null)
            {
                selectedNode = selectedNode.Parent;
            }
            // Reloads only when a different entry is picked, so re-selecting the current node, as
            // CreateSql does after a save, keeps the inputs as they are.
            if (this._currentCustomSql != this._customSqlList[Convert.ToInt32(selectedNode.Tag)])
            {
                this._currentCustomSql = this._customSqlList[Convert.ToInt32(selectedNode.Tag)];
                this.initInputArea();
            }
        }

        /// <summary>
        /// Starts a blank entry that is not yet in the list; clearing the tree selection stops the
        /// tree from pointing at the previous entry.
        /// </summary>
        private void NewSql()
        {
            if (this.tvCustom.SelectedNode != null)
            {
                this.tvCustom.SelectedNode = null;
            }
            this._currentCustomSql = new CCustomSql();
            this.initInputArea();
        }
        /// <summary>
        /// Removes the current entry only if it is in the list; an unsaved new entry is simply
        /// replaced. Either way, the form ends on a blank entry.
        /// </summary>
        private void DelSQL()
        {
            if (this._customSqlList.Contains(this._currentCustomSql))
            {
                this._customSqlList.Remove(this._currentCustomSql);
                this.loadTreeView();
                this._DataChange = true;
            }
            this.NewSql();
            
        }

        #region initCompare
        /// <summary>
        /// Checks the inputs in a fixed order and stops at the first failure, showing a message and
        /// focusing the control at fault; it returns true only when every check passes.
        /// </summary>
        private bool initCompare()
        {
            bool rev = true;
            if (this.txtName.Text.Length == 0)
            {
                rev = false;
                CMessageBox.Show(CResourceManager.GetValue("CCUSTOMCOLUMNFORM.NAMEISEMPTY"));
                this.txtName.Focus();
            }
            else if (this.txtDataType.SelectedIndex == -1)
            {
                rev = false;
                CMessageBox.Show(CResourceManager.GetValue("CCUSTOMCOLUMNFORM.DATATYPEISEMPTY"));
                this.txtDataType.Focus();
            }
            else if (this.txtReportSql.Text.Trim().Length == 0)
            {
                rev = false;
                CMessageBox.Show(CResourceManager.GetValue("CCUSTOMCOLUMNFORM.NAMEISEMPTY"));
                this.txtReportSql.Focus();
            }
            else
            {
                try
                {
                    // The query runs on the text after CKeyHelper.ChangeToNull, while CreateSql
                    // stores the raw box text.
                    string sql = CKeyHelper.ChangeToNull(this.txtReportSql.Text);
                    string sqlSource = sql;

                    // The third argument is true only when the helper's init data source has an
                    // OFFLINE_MODE extended property.
                    CQueryDataHelper qdh = new CQueryDataHelper(sqlSource, true,
                        this._propertyDataHelper!=null && this._propertyDataHelper.InitDataInfo.InitDataSource!=null 
                        && this._propertyDataHelper.InitDataInfo.InitDataSource.ExtendedProperties.ContainsKey("OFFLINE_MODE"));
                    // The using block disposes the result set once its columns have been
                    // inspected.
                    using (DataSet ds = qdh.GetData())
                    {
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            // A query that returns more than one column is rejected, because each
                            // custom column maps to exactly one field.
                            if (ds.Tables[0].Columns.Count > 1)
                            {
                                rev = false;
                                CMessageBox.Show("只能查询单一字段,请检查");
                                this.txtReportSql.Focus();
                            }
                            else
                            {
                                DataColumn dc = ds.Tables[0].Columns[0];
                                // A decimal result cannot be paired with the first (text) data
                                // type; any other pairing is accepted.
                                if (dc.DataType == typeof(decimal) && this.txtDataType.SelectedIndex == 0)
                                {
                                    rev = false;
                                    CMessageBox.Show(CResourceManager.GetValue("CCUSTOMCOLUMNFORM.DATATYPENOTSAME"));
                                    this.txtDataType.Focus();
                                }
                                else
                                {
                                    // The result column name is kept in txtName.Tag, and CreateSql
                                    // reads it as SqlColumnName.
                                    this.txtName.Tag = dc.ColumnName;
                                }
                            }
                        }
                        else
                        {
                            rev = false;
                            CMessageBox.Show(CResourceManager.GetValue("CCUSTOMCOLUMNFORM.SQLEXPRESSIONERROR"));
                            this.txtReportSql.Focus();
                        }
                    }
                }
                catch (Exception e)
                {
                    rev = false;
                    CMessageBox.ShowDetail(CResourceManager.GetValue("CCUSTOMCOLUMNFORM.SQLEXPRESSIONERROR"),
                    CExceptionHelper.GetExceptionMessage(e));
                    this.txtReportSql.Focus();
                }
            }
            return rev;
        }
        #endregion

        /// <summary>
        /// Writes the inputs into the current entry only after initCompare passes; the column
        /// collection is cleared and refilled with a single column each time.
        /// </summary>
        private void CreateSql()
        {
            if (this.initCompare())
            {
                this._currentCustomSql.SqlString = this.txtReportSql.Text;
                this._currentCustomSql.Public = this.chkPublic.Checked;
                this._currentCustomSql.ColumnCollection.Clear();
                CCustomColumn column = new CCustomColumn();
                column.FromSql = true;
                column.HeaderText = this.txtName.Text;
                column.SqlColumnName = Convert.ToString(this.txtName.Tag);
                // Combo index to enum, in the same order as the items added in the Load handler.
                switch (this.txtDataType.SelectedIndex)
                {
                    case 0:
                        column.DataType = ECustomColumnDataType.Text;
                        break;
                    case 1:
                        column.DataType = ECustomColumnDataType.ATM_Decimal;
                        break;
                    case 2:
                        column.DataType = ECustomColumnDataType.UP_Decimal;
                        break;
                    case 3:
                        column.DataType = ECustomColumnDataType.TAX_Decimal;
                        break;
                    case 4:
                        column.DataType = ECustomColumnDataType.QTY_Decimal;
                        break;
                    case 5:
                        column.DataType = ECustomColumnDataType.Percent;
                        break;
                    case 6:
                        column.DataType = ECustomColumnDataType.WarnSign;
                        break;
                }
                // Marks the entry as a child table when the SQL uses a parameter from a table
                // prefix other than the first. The prefix is checked only when it changes from one
                // row to the next. For example, with Values "H.a", "H.b", "D.c" and SQL containing
                // ":D.c", the change to D at the third row finds ":D." and sets true; SQL using
                // only ":H.a" leaves it false.
                this._currentCustomSql.IsChildTable = false;
                string tmpString = this._parameterTable.Rows[0]["Value"].ToString();
                string tmpMain = tmpString.Split('.')[0];
                for (int i = 1; i < this._parameterTable.Rows.Count; i++)
                {
                    string tmp = this._parameterTable.Rows[i]["Value"].ToString();
                    string tmpTable = tmp.Split('.')[0];
                    if (tmpMain != tmpTable)
                    {
                        tmpMain = tmpTable;
                        if (this._currentCustomSql.SqlString.Contains(":" + tmpMain + "."))
                        {
                            this._currentCustomSql.IsChildTable = true;
                            break;
                        }
                    }
                }
                this._currentCustomSql.ColumnCollection.Add(column);
                // Only a new entry is appended; an edited one is already in the list and was
                // changed in place.
                if (!this._customSqlList.Contains(this._currentCustomSql))
                {
                    this._customSqlList.Add(this._currentCustomSql);
                }

                this.loadTreeView();
                // The node key is the list index as a string, matching the ID column built in
                // loadTreeView; the AfterSelect this may fire sees the same entry and does not
                // reload.
                this.tvCustom.SelectedNode = this.tvCustom.SelectNode(this._customSqlList.IndexOf(this._currentCustomSql).ToString());

                // Clears the unsaved flag after a successful save; a failed check leaves it set.
                this.setTotalRecordCount(false);

                this._DataChange = true;
            }
        }

        /// <summary>
        /// Copies the current entry into the inputs. Because the change handlers may fire while the
        /// fields are set, the method ends by clearing the unsaved flag.
        /// </summary>
        private void initInputArea()
        {
            this.txtReportSql.Text = _currentCustomSql.SqlString;
            if (_currentCustomSql.ColumnCollection.Count > 0)
            {
                this.txtName.Text = _currentCustomSql.ColumnCollection[0].HeaderText;
                this.txtName.Tag = _currentCustomSql.ColumnCollection[0].SqlColumnName;
                this.chkPublic.Checked = _currentCustomSql.Public;
                // Enum to combo index, the inverse of the switch in CreateSql; an unmatched value
                // leaves no selection, which initCompare then rejects.
                switch (_currentCustomSql.ColumnCollection[0].DataType)
                {
                    case ECustomColumnDataType.Text:
                        this.txtDataType.SelectedIndex = 0;
                        break;
                    case ECustomColumnDataType.ATM_Decimal:
                        this.txtDataType.SelectedIndex = 1;
                        break;
                    case ECustomColumnDataType.UP_Decimal:
                        this.txtDataType.SelectedIndex = 2;
                        break;
                    case ECustomColumnDataType.TAX_Decimal:
                        this.txtDataType.SelectedIndex = 3;
                        break;
                    case ECustomColumnDataType.QTY_Decimal:
                        this.txtDataType.SelectedIndex = 4;
                        break;
                    case ECustomColumnDataType.Percent:
                        this.txtDataType.SelectedIndex = 5;
                        break;
                    case ECustomColumnDataType.WarnSign:
                        this.txtDataType.SelectedIndex = 6;
                        break;
                    default:
                        this.txtDataType.SelectedIndex = -1;
                        break;
                }
            }
            else
            {
                // An entry with no column, such as a new one, gets empty fields and the first data
                // type.
                this.txtName.Tag = null;
                this.txtName.Text = "";
                this.txtDataType.SelectedIndex = 0;
                this.chkPublic.Checked = false;
            }
            this.setTotalRecordCount(false);
        }
        private void input_Changed(object sender, EventArgs e)
        {
            this.setTotalRecordCount(true);
        }
        /// <summary>
        /// Recolours the save button only when the flag actually flips, with red meaning unsaved
        /// edits.
        /// </summary>
        private void setTotalRecordCount(bool value)
        {
            if (this._totalRecordCount != value)
            {
                this._totalRecordCount = value;
                if (this._totalRecordCount)
                {
                    this.btnSave2.BackColor = Color.Red;
                }
                else
                {
                    // Restores the same colour the designer gives every button.
                    this.btnSave2.BackColor = Color.FromArgb(0, 0xbd, 0xde, 0xe7);
                }
            }
        }

        /// <summary>
        /// 警告修改了未保存的查询
        /// </summary>
        /// <returns>ture:直接退出区域编辑 false 焦点重定向回查询编辑区域</returns>
        private bool isChangeQuery()
        {
            //判断是否已输入信息但未保存
            bool rev = true;
            // Asks only when edits are unsaved; answering No returns false and keeps the user in
            // the form.
            if (this._totalRecordCount)
            {
                if (CMessageBox.Show(CResourceManager.GetValue("CCUSTOMCOLUMNFORM.IGNORECHANGINGALERT"),
                    CResourceManager.GetValue("CCUSTOMCOLUMNFORM.IGNORECHANGINGALERTHINT") , MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    rev = false;
                }
            }
            return rev;
        }




        #endregion

        #region ***Form-Control Event

        private void btnAdd2_Click(object sender, System.EventArgs e)
        {
            NewSql();
        }

        private void btnDelete2_Click(object sender, System.EventArgs e)
        {
            // Nothing is removed unless the user confirms.
            if (CMessageBox.Show(CResourceManager.GetValue("COMMON.DELETEALERTTEXT"), "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                DelSQL();
            }
        }

        private void CQueryCustomForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancels the close when the user chooses to keep unsaved edits.
            if (!isChangeQuery())
            {
                e.Cancel = true;
            }
        }

        private void btnSave2_Click(object sender, EventArgs e)
        {
            this.CreateSql();
        }

        private void btnClose2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens the parameter popup next to the caret when ':' is typed; the key itself is
        /// swallowed, and the popup inserts its own ":Value" text instead.
        /// </summary>
        private void txtReportSql_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == ':')
            {
                e.Handled = true;

                using (ParameterPopupForm pf = new ParameterPopupForm(this._parameterTable))
                {
                    CTextBox textBox = sender as CTextBox;
                    Graphics g = this.CreateGraphics();
                    int txtWidth = textBox.Width - 4;
                    // Measures the text before the caret as one line; an empty prefix is replaced
                    // by "A" so the measurement still has a line height.
                    string sqlLeft = textBox.Text.Substring(0, textBox.SelectionStart);
                    if (sqlLeft.Length == 0)
                    {
                        sqlLeft = "A";
                    }
                    SizeF sizeSqlLeft = g.MeasureString(sqlLeft, textBox.Font);
                    g.Dispose();

                    // Approximates the caret position by wrapping the measured width: for example,
                    // with txtWidth 200 and a measured size of 450×16, left = 450 % 200 = 50 and
                    // top = 16 × ceil(2.25) = 48.
                    int left = (int)sizeSqlLeft.Width % txtWidth;
                    int top = (int)Math.Floor(sizeSqlLeft.Height * Math.Ceiling(sizeSqlLeft.Width / txtWidth));

                    Point p = textBox.Parent.PointToScreen(textBox.Location);

                    pf.Location = new Point(p.X + left, p.Y + top);
                    // The caret position is saved before the modal popup opens, because focus
                    // moves away while it is shown.
                    int selectionStart = textBox.SelectionStart;
                    if (pf.ShowDialog() == DialogResult.Yes)
                    {
                        // Inserts the chosen parameter at the saved caret and places the caret
                        // just after it, which also raises the unsaved flag through TextChanged.
                        textBox.Text = textBox.Text.Insert(selectionStart, pf.GetSelectedText());
                        textBox.Focus();
                        textBox.SelectionStart = selectionStart + pf.GetSelectedText().Length;
                        textBox.SelectionLength = 0;
                    }

                }
            }
        }
        #endregion

        #region Compoment Definition

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Method InitializeComponent
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cPanel3 = new Priratec.Windows.Forms.CPanel();
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.chkPublic = new Priratec.Windows.Forms.CCheckBox();
            this.txtDataType = new Priratec.Windows.Forms.CComboBox();
            this.txtName = new Priratec.Windows.Forms.CTextBox();
            this.lblName = new Priratec.Windows.Forms.CLabel();
            this.lblDataType = new Priratec.Windows.Forms.CLabel();
            this.cGroupBox5 = new Priratec.Windows.Forms.CGroupBox();
            this.txtReportSql = new Priratec.Windows.Forms.CTextBox();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.btnAdd2 = new Priratec.Windows.Forms.CButtonXP();
            this.btnDelete2 = new Priratec.Windows.Forms.CButtonXP();
            this.btnSave2 = new Priratec.Windows.Forms.CButtonXP();
            this.btnClose2 = new Priratec.Windows.Forms.CButtonXP();
            this.cGroupBox3 = new Priratec.Windows.Forms.CGroupBox();
            this.tvCustom = new Priratec.Windows.Forms.CTreeView();
            this.cPanel3.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.cGroupBox5.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.cGroupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel3.Controls.Add(this.cPanel1);
            this.cPanel3.Controls.Add(this.cGroupBox3);
            this.cPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel3.Location = new System.Drawing.Point(0, 0);
            this.cPanel3.Name = "cPanel3";
            this.cPanel3.Size = new System.Drawing.Size(585, 321);
            this.cPanel3.TabIndex = 1;
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel1.Controls.Add(this.chkPublic);
            this.cPanel1.Controls.Add(this.txtDataType);
            this.cPanel1.Controls.Add(this.txtName);
            this.cPanel1.Controls.Add(this.lblName);
            this.cPanel1.Controls.Add(this.lblDataType);
            this.cPanel1.Controls.Add(this.cGroupBox5);
            this.cPanel1.Controls.Add(this.cPanel2);
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel1.Location = new System.Drawing.Point(136, 0);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(449, 321);
            this.cPanel1.TabIndex = 2;
            // 
            // chkPublic
            // 
            this.chkPublic.AutoSize = true;
            this.chkPublic.Location = new System.Drawing.Point(253, 69);
            this.chkPublic.Name = "chkPublic";
            this.chkPublic.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkPublic.Size = new System.Drawing.Size(98, 21);
            this.chkPublic.TabIndex = 12;
            this.chkPublic.Text = "所有人可视";
            this.chkPublic.UseCompatibleTextRendering = true;
            this.chkPublic.UseVisualStyleBackColor = true;
            // 
            // txtDataType
            // 
            this.txtDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtDataType.Location = new System.Drawing.Point(111, 41);
            this.txtDataType.Name = "txtDataType";
            this.txtDataType.Size = new System.Drawing.Size(232, 24);
            this.txtDataType.TabIndex = 9;
            // 
            // txtName
            // 
            this.txtName.BorderColor = System.Drawing.Color.Empty;
            this.txtName.Enter2Tab = true;
            this.txtName.FormatNullText = true;
            this.txtName.Location = new System.Drawing.Point(111, 17);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(232, 22);
            this.txtName.TabIndex = 8;
            // 
            // lblName
            // 
            this.lblName.BorderColor = System.Drawing.Color.Empty;
            this.lblName.Location = new System.Drawing.Point(31, 17);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(80, 23);
            this.lblName.TabIndex = 10;
            this.lblName.Text = "栏位名称";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblName.UseCompatibleTextRendering = true;
            // 
            // lblDataType
            // 
            this.lblDataType.BorderColor = System.Drawing.Color.Empty;
            this.lblDataType.Location = new System.Drawing.Point(31, 41);
            this.lblDataType.Name = "lblDataType";
            this.lblDataType.Size = new System.Drawing.Size(80, 23);
            this.lblDataType.TabIndex = 11;
            this.lblDataType.Text = "栏位种类";
            this.lblDataType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDataType.UseCompatibleTextRendering = true;
            // 
            // cGroupBox5
            // 
            this.cGroupBox5.Controls.Add(this.txtReportSql);
            this.cGroupBox5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cGroupBox5.Location = new System.Drawing.Point(0, 114);
            this.cGroupBox5.Name = "cGroupBox5";
            this.cGroupBox5.Size = new System.Drawing.Size(449, 174);
            this.cGroupBox5.TabIndex = 5;
            this.cGroupBox5.TabStop = false;
            this.cGroupBox5.Text = "Sql语句(:用于选择参数)";
            // 
            // txtReportSql
            // 
            this.txtReportSql.BorderColor = System.Drawing.Color.Empty;
            this.txtReportSql.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtReportSql.Enter2Tab = true;
            this.txtReportSql.FormatNullText = true;
            this.txtReportSql.Location = new System.Drawing.Point(3, 18);
            this.txtReportSql.Multiline = true;
            this.txtReportSql.Name = "txtReportSql";
            this.txtReportSql.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtReportSql.Size = new System.Drawing.Size(443, 153);
            this.txtReportSql.TabIndex = 2;
            this.txtReportSql.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtReportSql_KeyPress);
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel2.Controls.Add(this.btnAdd2);
            this.cPanel2.Controls.Add(this.btnDelete2);
            this.cPanel2.Controls.Add(this.btnSave2);
            this.cPanel2.Controls.Add(this.btnClose2);
            this.cPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cPanel2.Location = new System.Drawing.Point(0, 288);
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.Padding = new System.Windows.Forms.Padding(4);
            this.cPanel2.Size = new System.Drawing.Size(449, 33);
            this.cPanel2.TabIndex = 7;
            // 
            // btnAdd2
            // 
            this.btnAdd2.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnAdd2.BackColor = System.Drawing.Color.FromArgb(0, 189, 222, 231);
            this.btnAdd2.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAdd2.Location = new System.Drawing.Point(105, 4);
            this.btnAdd2.Name = "btnAdd2";
            this.btnAdd2.Size = new System.Drawing.Size(85, 25);
            this.btnAdd2.TabIndex = 4;
            this.btnAdd2.Text = "F2 新增";
            this.btnAdd2.UseVisualStyleBackColor = false;
            this.btnAdd2.Click += new System.EventHandler(this.btnAdd2_Click);
            // 
            // btnDelete2
            // 
            this.btnDelete2.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnDelete2.BackColor = System.Drawing.Color.FromArgb(0, 189, 222, 231);
            this.btnDelete2.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnDelete2.Location = new System.Drawing.Point(190, 4);
            this.btnDelete2.Name = "btnDelete2";
            this.btnDelete2.Size = new System.Drawing.Size(85, 25);
            this.btnDelete2.TabIndex = 3;
            this.btnDelete2.Text = "F4 删除";
            this.btnDelete2.UseVisualStyleBackColor = false;
            this.btnDelete2.Click += new System.EventHandler(this.btnDelete2_Click);
            // 
            // btnSave2
            // 
            this.btnSave2.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnSave2.BackColor = System.Drawing.Color.FromArgb(0, 189, 222, 231);
            this.btnSave2.BtnStyle = Priratec.Windows.Forms.XPStyle.Primary;
            this.btnSave2.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSave2.Location = new System.Drawing.Point(275, 4);
            this.btnSave2.Name = "btnSave2";
            this.btnSave2.Size = new System.Drawing.Size(85, 25);
            this.btnSave2.TabIndex = 2;
            this.btnSave2.Text = "F8 保存";
            this.btnSave2.UseVisualStyleBackColor = false;
            this.btnSave2.Click += new System.EventHandler(this.btnSave2_Click);
            // 
            // btnClose2
            // 
            this.btnClose2.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnClose2.BackColor = System.Drawing.Color.FromArgb(0, 189, 222, 231);
            this.btnClose2.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClose2.Location = new System.Drawing.Point(360, 4);
            this.btnClose2.Name = "btnClose2";
            this.btnClose2.Size = new System.Drawing.Size(85, 25);
            this.btnClose2.TabIndex = 1;
            this.btnClose2.Text = "ESC 关闭";
            this.btnClose2.UseVisualStyleBackColor = false;
            this.btnClose2.Click += new System.EventHandler(this.btnClose2_Click);
            // 
            // cGroupBox3
            // 
            this.cGroupBox3.Controls.Add(this.tvCustom);
            this.cGroupBox3.Dock = System.Windows.Forms.DockStyle.Left;
            this.cGroupBox3.Location = new System.Drawing.Point(0, 0);
            this.cGroupBox3.Name = "cGroupBox3";
            this.cGroupBox3.Size = new System.Drawing.Size(136, 321);
            this.cGroupBox3.TabIndex = 1;
            this.cGroupBox3.TabStop = false;
            this.cGroupBox3.Text = "自定义栏位";
            // 
            // tvCustom
            // 
            this.tvCustom.AutoRefresh = true;
            this.tvCustom.DataGrid = null;
            this.tvCustom.DataMember = "";
            this.tvCustom.DataSource = null;
            this.tvCustom.DisplayField = "";
            this.tvCustom.DisplayFormat = "";
            this.tvCustom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvCustom.Location = new System.Drawing.Point(3, 18);
            this.tvCustom.Name = "tvCustom";
            this.tvCustom.PKField = "";
            this.tvCustom.RelationField = "";
            this.tvCustom.RowFilter = "";
            this.tvCustom.Size = new System.Drawing.Size(130, 300);
            this.tvCustom.TabIndex = 0;
            // 
            // CQueryCustomForm
            // 
            this.ClientSize = new System.Drawing.Size(585, 321);
            this.Controls.Add(this.cPanel3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "CQueryCustomForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CQueryCustomForm_FormClosing);
            this.Load += new System.EventHandler(this.Report_DesignForm_Load);
            this.cPanel3.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            this.cPanel1.PerformLayout();
            this.cGroupBox5.ResumeLayout(false);
            this.cGroupBox5.PerformLayout();
            this.cPanel2.ResumeLayout(false);
            this.cGroupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion


        #region ParameterPopupForm
        /// <summary>
        /// Borderless, topmost picker that lists the parameter rows with a search box on top; the
        /// owner positions it and reads GetSelectedText after a Yes result.
        /// </summary>
        internal class ParameterPopupForm : CForm
        {

            #region class-level variable define
            private System.ComponentModel.IContainer components;
            private CListBox lstFilter;
            /// <summary>
            /// Applied to the selected Value, so "H.a" becomes ":H.a".
            /// </summary>
            private string parameterFormat = ":{0}";
            private CPanel cPanel1;
            private CTextBox txtSearch;
            #endregion

            #region Constructed Method
            public ParameterPopupForm(DataTable columnDt)
            {
                this.InitializeComponent();

                this.SubForm(columnDt);
            }
            #endregion

            #region Compoment Definition

            /// <summary>
            /// Clean up any resources being used.
            /// </summary>
            /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
            protected override void Dispose(bool disposing)
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

            #region Method InitializeComponent
            /// <summary>
            /// Required method for Designer support - do not modify
            /// the contents of this method with the code editor.
            /// </summary>
            private void InitializeComponent()
            {
                this.lstFilter = new Priratec.Windows.Forms.CListBox();
                this.cPanel1 = new Priratec.Windows.Forms.CPanel();
                this.txtSearch = new Priratec.Windows.Forms.CTextBox();
                this.cPanel1.SuspendLayout();
                this.SuspendLayout();
                // 
                // lstFilter
                // 
                this.lstFilter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.lstFilter.Dock = System.Windows.Forms.DockStyle.Fill;
                this.lstFilter.FormattingEnabled = true;
                this.lstFilter.ItemHeight = 14;
                this.lstFilter.Location = new System.Drawing.Point(0, 29);
                this.lstFilter.Name = "cListBox1";
                this.lstFilter.Size = new System.Drawing.Size(234, 253);
                this.lstFilter.TabIndex = 0;
                // 
                // cPanel1
                // 
                this.cPanel1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
                this.cPanel1.Controls.Add(this.txtSearch);
                this.cPanel1.Dock = System.Windows.Forms.DockStyle.Top;
                this.cPanel1.Location = new System.Drawing.Point(0, 0);
                this.cPanel1.Name = "cPanel1";
                this.cPanel1.Size = new System.Drawing.Size(234, 29);
                this.cPanel1.TabIndex = 1;
                // 
                // txtSearch
                // 
                this.txtSearch.BorderColor = System.Drawing.Color.Empty;
                this.txtSearch.FormatNullText = true;
                this.txtSearch.Location = new System.Drawing.Point(3, 4);
                this.txtSearch.Name = "txtSearch";
                this.txtSearch.Size = new System.Drawing.Size(228, 21);
                this.txtSearch.TabIndex = 0;
                this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
                // 
                // ParameterPopupForm
                // 
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
                this.ClientSize = new System.Drawing.Size(234, 282);
                this.Controls.Add(this.lstFilter);
                this.Controls.Add(this.cPanel1);
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                this.Name = "ParameterPopForm";
                this.Text = "ParameterPopForm";
                this.cPanel1.ResumeLayout(false);
                this.cPanel1.PerformLayout();
                this.ResumeLayout(false);

            }
            #endregion

            #endregion

            #region Methods Define
            /// <summary>
            /// Wires the list's confirm gestures (double-click and Enter) and the CForm submit and
            /// close events to the dialog results, then binds the rows. The first row is
            /// preselected so that Enter returns at once.
            /// </summary>
            private void SubForm(DataTable columnDt)
            {
                this.lstFilter.DoubleClick += new System.EventHandler(this.lstFilter_DoubleClick);
                this.lstFilter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lstFilter_KeyPress);
                this.StartPosition = FormStartPosition.Manual;
                this.TopMost = true;
                this.SubmitForm += new EventHandler(this.btnSubmit_Click);
                this.CloseForm += new EventHandler(this.btnClose_Click);

                this.lstFilter.DataSource = columnDt;
                this.lstFilter.DisplayMember = "Text";
                this.lstFilter.ValueMember = "Value";
                if (this.lstFilter.Items.Count > 0)
                {
                    this.lstFilter.SelectedIndex = 0;
                }
            }

            /// <summary>
            /// 获取参数名
            /// </summary>
            public string GetSelectedText()
            {
                // Returns an empty string when no row is selected; otherwise it returns the
                // formatted Value.
                if (this.lstFilter.SelectedValue == null) return string.Empty;
                string value = this.lstFilter.SelectedValue.ToString();
                if (this.parameterFormat.Length == 0)
                {
                    return value;
                }
                else
                {
                    return string.Format(this.parameterFormat, value);
                }
            }

            /// <summary>
            /// 确定返回对话框
            /// </summary>
            private void btnSubmit_Click(object sender, EventArgs e)
            {
                this.DialogResult = DialogResult.Yes;
            }

            /// <summary>
            /// 取消返回对话框
            /// </summary>
            private void btnClose_Click(object sender, EventArgs e)
            {
                this.DialogResult = DialogResult.No;
            }

            /// <summary>
            /// A double-click on a row confirms it like Enter does.
            /// </summary>
            private void lstFilter_DoubleClick(object sender, EventArgs e)
            {
                this.DialogResult = DialogResult.Yes;
            }

            private void lstFilter_KeyPress(object sender, KeyPressEventArgs e)
            {
                // Character 13 is Enter; it is marked handled so the list does not process it
                // further.
                if (e.KeyChar == 13)
                {
                    e.Handled = true;
                    this.DialogResult = DialogResult.Yes;
                }
            }

            /// <summary>
            /// Filters the DataView that the list is bound to, matching the search text as a
            /// substring of either the Text or the Value column; an empty search removes the
            /// filter.
            /// </summary>
            private void txtSearch_TextChanged(object sender, EventArgs e)
            {
                DataView dv = ((CurrencyManager)this.BindingContext[this.lstFilter.DataSource, this.lstFilter.DataMember]).List as DataView;
                if (string.IsNullOrEmpty(this.txtSearch.Text))
                {
                    dv.RowFilter = "";
                }
                else
                {
                    string search = EscapeRowFilterValue(this.txtSearch.Text);
                    dv.RowFilter = "Text LIKE '%" + search + "%' OR Value LIKE '%" + search + "%'";
                }
            }

            /// <summary>
            /// Makes user text literal inside a RowFilter LIKE pattern: wildcard and bracket
            /// characters are wrapped in brackets, and single quotes are doubled. For example,
            /// "50%" becomes "50[%]" and "O'Neil" becomes "O''Neil".
            /// </summary>
            private static string EscapeRowFilterValue(string value)
            {
                StringBuilder sb = new StringBuilder(value.Length);
                foreach (char c in value)
                {
                    if (c == '*' || c == '%' || c == '[' || c == ']')
                    {
                        sb.Append('[').Append(c).Append(']');
                    }
                    else if (c == '\'')
                    {
                        sb.Append("''");
                    }
                    else
                    {
                        sb.Append(c);
                    }
                }
                return sb.ToString();
            }

            #endregion
        }
        #endregion
    }
}
