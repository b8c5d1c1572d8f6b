/*
 * Edits the relations that link one table to the other tables of its data set. On load it builds
 * the two grid columns, offers every other table as a parent, lists each relation in which the
 * current table is parent or child, and selects the last one. curRelation is the relation being
 * edited, and add, reselect, submit and close each run ValidateRelation on it first.
 * ValidateRelation writes the typed name and the grid's column pairs back into the relation. The
 * grid is bound to colRelationColumnInfo, a list of parent/child column pairs that is rebuilt from
 * the relation and padded to the parent table's primary-key length.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Priratec.Windows.Forms;
using Priratec.Design.Data;
using Priratec.Design.ResourceMng;

namespace Priratec.Design.Windows
{
    /// <summary>
    /// <para>数据表关系编辑器</para>
    /// <para>Type:Priratec.Design.Windows.DesDataRelationEditor</para>
    /// <para>BaseType:Priratec.Windows.Forms.CDialogForm</para>
    /// </summary>
    public class DesDataRelationEditor : CDialogForm
    {
        #region 属性变量

        /// <summary>
        /// Grid column whose drop-down lists the parent table's columns. The parent-table change
        /// handler recreates it, so this field always points at the grid's current column.
        /// </summary>
        private DesDataColumnColumn dcplParentColumn;
        private DesDataColumnColumn dcplChildColumn;
        /// <summary>
        /// Rows of the grid. UpdateCurrentRelationColumns clears and refills this same list
        /// instance, and it is rebound to the grid afterwards.
        /// </summary>
        private List<RelationColumnInfo> colRelationColumnInfo = new List<RelationColumnInfo>();
        /// <summary>
        /// Relation shown in the properties panel, or null before any selection. Delete resets it
        /// to null so the following reselection does not validate a removed relation.
        /// </summary>
        private DesDataRelation curRelation;
        /// <summary>
        /// Table whose relations are listed. Selecting a relation whose child is a different table
        /// replaces it with that child.
        /// </summary>
        private DesDataTable curTable;
        #endregion 属性变量

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="desTable"></param>
        public DesDataRelationEditor(DesDataTable desTable)
        {
            InitializeComponent();
            curTable = desTable;
        }

        #endregion 构造函数

        #region Event
        /// <summary>
        /// Load
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">EventArgs</param>
        private void DesRelationViewer_Load(object sender, EventArgs e)
        {
            // Order matters here. Setting the list's DataSource and SelectedIndex in
            // ShowTableRelation can raise SelectedIndexChanged, and that handler needs the grid
            // columns and the filled parent combo.
            CreateDataGridViewColumn();
            ShowCurTableInfo();
            ShowTableRelation();
            InitContextMenu();
            SetResourceValue();
        }
        /// <summary>
        /// 资源语系设置
        /// </summary>
        private void SetResourceValue()
        {
            this.Text = CResourceManager.GetValue("DESDATARELATION.TITLE");
            gbRelations.Text = CResourceManager.GetValue("DESDATARELATION.RELATIONS");
            btnAdd.Text = CResourceManager.GetValue("DESDATARELATION.ADD");
            btnDelete.Text = CResourceManager.GetValue("DESDATARELATION.DELETE");
            gbPropertiesView.Text = CResourceManager.GetValue("DESDATARELATION.PROPERTIES");
            lblRelationName.Text = CResourceManager.GetValue("DESDATARELATION.RELATIONNAME");
            lblParentTable.Text = CResourceManager.GetValue("DESDATARELATION.PARENTTABLE");
            lblChildTable.Text = CResourceManager.GetValue("DESDATARELATION.CHILDTABLE");
            btnSubmit.Text = CResourceManager.GetValue("DESDATARELATION.SUBMIT");
        }

        #endregion Event

        #region 私有方法

        /// <summary>
        /// 创建DataGridView列
        /// </summary>
        private void CreateDataGridViewColumn()
        {
            dcplParentColumn = new DesDataColumnColumn();
            dcplParentColumn.DataPropertyName = "ParentColumn";
            dcplParentColumn.Name = "dcParentColumn";
            dcplParentColumn.HeaderText = CResourceManager.GetValue("DESDATARELATION.PARENTCOLUMN");

            dcplChildColumn = new DesDataColumnColumn();
            dcplChildColumn.DataPropertyName = "ChildColumn";
            dcplChildColumn.Name = "dcChildColumn";
            dcplChildColumn.HeaderText = CResourceManager.GetValue("DESDATARELATION.CHILDCOLUMN");

            gridRealtion.Columns.Add(dcplParentColumn);
            gridRealtion.Columns.Add(dcplChildColumn);
        }

        /// <summary>
        /// 显示当前表信息
        /// </summary>
        private void ShowCurTableInfo()
        {
            // The child table is fixed to the current table. The designer disables this combo, so
            // it only displays the table.
            cmbChildTable.Text = curTable.ToString();

            //数据表可选列表
            List<DesDataTable> dtList = new List<DesDataTable>();
            foreach (DesDataTable dt in curTable.DataSet.Tables)
            {
                // The current table is left out, so neither the picker nor Add's default parent
                // can make a table its own parent.
                if (dt != curTable)
                {
                    dtList.Add(dt);
                }
            }

            cmbParentTable.DataSource = dtList;
            // Nothing is selected until a relation is chosen and sets the combo to that relation's
            // parent.
            cmbParentTable.SelectedIndex = -1;
        }

        /// <summary>
        /// 显示表的关系
        /// </summary>
        private void ShowTableRelation()
        {
            lstRelations.DisplayMember = "RelationName";

            List<DesDataRelation> dtRelationList = new List<DesDataRelation>();
            foreach (DesDataRelation dr in curTable.DataSet.Relations)
            {
                // Relations where the current table is the parent are listed too. Selecting one
                // switches curTable to that relation's child.
                if (dr.ParentTable == curTable || dr.ChildTable == curTable)
                {
                    dtRelationList.Add(dr);
                }
            }

            // Name, parent and grid are editable only while at least one relation is listed.
            if (dtRelationList.Count > 0)
            {
                txtRelationName.Enabled = true;
                cmbParentTable.Enabled = true;
                gridRealtion.Enabled = true;
            }
            else
            {
                txtRelationName.Enabled = false;
                cmbParentTable.Enabled = false;
                gridRealtion.Enabled = false;
            }

            lstRelations.DataSource = dtRelationList;
            // Selects the last listed relation. With an empty list this is -1, which clears the
            // selection.
            lstRelations.SelectedIndex = dtRelationList.Count - 1;
        }

        /// <summary>
        /// 初始化右键菜单
        /// </summary>
        private void InitContextMenu()
        {
            CMenuItem clickMeunAdd = new CMenuItem(CResourceManager.GetValue("DESDATARELATION.ADD"));
            // Both menu items reuse the button handlers, so the menu and the buttons behave the
            // same.
            clickMeunAdd.Click += new EventHandler(btnAdd_Click);
            cContextMenu1.MenuItems.Add(clickMeunAdd);
            CMenuItem clickMeunDelete = new CMenuItem(CResourceManager.GetValue("DESDATARELATION.DELETE"));
            clickMeunDelete.Click += new EventHandler(btnDelete_Click);
            cContextMenu1.MenuItems.Add(clickMeunDelete);
            lstRelations.ContextMenu = cContextMenu1;
        }
        #endregion 私有方法

        #region Event
        #region 关系设置

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">EventArgs</param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The relation being edited must pass validation before another is created. On failure
            // it stays selected with focus on its name.
            if (curRelation != null && !ValidateRelation(curRelation))
            {
                lstRelations.SelectedItem = curRelation;
                txtRelationName.Focus();
                return;
            }

            // With no other table in the data set there is no possible parent, so the error is
            // shown on the combo.
            if (cmbParentTable.Items.Count == 0)
            {
                dpErrorProvider.SetError(cmbParentTable, CResourceManager.GetValue("DESDATARELATION.PARENTTABLENULL"));
                return;
            }

            DesDataRelation rel = new DesDataRelation();
            rel.Virtual = true;
            int i = 1;
            string name;
            // Picks the first unused name across the whole data set. For example, if Relation1 and
            // Relation2 exist, the new relation is named Relation3.
            while (true)
            {
                name = string.Format("Relation{0}", i);
                if (!curTable.DataSet.Relations.Contains(name))
                {
                    break;
                }
                else
                {
                    i++;
                }
            }
            rel.RelationName = name;
            // The default parent is the first candidate table; the user can change it through the
            // combo.
            rel.ParentTable = cmbParentTable.Items[0] as DesDataTable;
            rel.ChildTable = curTable;

            curTable.DataSet.Relations.Add(rel);
            // Refreshing reselects the last item, which runs the selection handler. That handler
            // binds the new relation and disables the parent combo.
            ShowTableRelation();

            // Re-enables the parent combo after the selection handler locked it. Only a newly
            // added relation lets the user pick its parent.
            cmbParentTable.Enabled = true;
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">EventArgs</param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lstRelations.SelectedItem != null)
            {
                curTable.DataSet.Relations.Remove(lstRelations.SelectedItem as DesDataRelation);
                // Cleared before the refresh so the following selection change skips validation
                // and binds whatever is now selected.
                curRelation = null;
                ShowTableRelation();
            }
        }
        /// <summary>
        /// 选择
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">EventArgs</param>
        private void lstRelations_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Leaving an invalid relation is refused by selecting it again. That re-entry finds
            // the relation still selected and changes nothing.
            if (curRelation != null && !ValidateRelation(curRelation))
            {
                lstRelations.SelectedItem = curRelation;
                txtRelationName.Focus();
                return;
            }

            DesDataRelation rel = lstRelations.SelectedItem as DesDataRelation;
            if (rel != curRelation)
            {
                // Detached so that resetting and setting the combo below does not rewrite
                // ParentTable or rebuild the grid halfway through binding.
                cmbParentTable.SelectedIndexChanged -= new EventHandler(cmbParentTable_SelectedIndexChanged);
                curRelation = rel;
                // do the binding
                txtRelationName.Text = curRelation.RelationName;
                dcplParentColumn.DataSource = curRelation.ParentTable.Columns;
                dcplChildColumn.DataSource = curRelation.ChildTable.Columns;
                // The comparison is by display text. If the selected relation's child is another
                // table, the candidate parent list is rebuilt for that child.
                if (cmbChildTable.Text != curRelation.ChildTable.ToString())
                {
                    curTable = curRelation.ChildTable;
                    ShowCurTableInfo();
                }
                cmbParentTable.SelectedIndex = -1;
                cmbParentTable.SelectedItem = curRelation.ParentTable;

                // An existing relation's parent table is locked; only btnAdd_Click re-enables the
                // combo.
                cmbParentTable.Enabled = false;

                UpdateCurrentRelationColumns();
                gridRealtion.DataSource = colRelationColumnInfo;

                cmbParentTable.SelectedIndexChanged += new EventHandler(cmbParentTable_SelectedIndexChanged);
                // Re-attached, then called directly. This recreates the grid columns and rebinds
                // the rows against the relation's tables.
                cmbParentTable_SelectedIndexChanged(cmbParentTable, null);
            }
        }

        #endregion 关系设置

        #region 属性设置

        /// <summary>
        /// Checks the editor's inputs and commits them into rel as it goes, so passing validation
        /// also saves the edits. It stops at the first failure and reports it on the control or on
        /// the grid row.
        /// </summary>
        private bool ValidateRelation(DesDataRelation rel)
        {
            dpErrorProvider.Clear();

            // Nothing is validated while the list is empty.
            if (lstRelations.Items.Count == 0)
            {
                return true;
            }

            if (string.IsNullOrEmpty(txtRelationName.Text))
            {
                dpErrorProvider.SetError(txtRelationName, CResourceManager.GetValue("DESDATARELATION.RELATIONNAMENULL"));
                txtRelationName.Focus();
                return false;
            }

            // The name is committed before the column checks, so a later failure still keeps the
            // new name.
            rel.RelationName = txtRelationName.Text;//关系名称

            List<DesDataColumn> lstParentDC = new List<DesDataColumn>();
            List<DesDataColumn> lstChildDC = new List<DesDataColumn>();
            for (int i = 0; i < colRelationColumnInfo.Count; i++)
            {
                RelationColumnInfo info = colRelationColumnInfo[i];

                gridRealtion.Rows[i].ErrorText = string.Empty;    //清空错误提示
                gridRealtion.UpdateRowErrorText(i);

                // Blank rows, such as primary-key padding, are skipped; a row with only one side
                // filled is an error.
                if (info.ParentColumn == null && info.ChildColumn == null)
                {
                    continue;
                }
                else if (info.ParentColumn == null || info.ChildColumn == null)
                {
                    gridRealtion.Rows[i].ErrorText = CResourceManager.GetValue("DESDATARELATION.COLUMNINFOINCOMPLETE");
                    gridRealtion.UpdateRowErrorText(i);
                    return false;
                }

                // Types must match, and strings must also have the same MaxLength. For example,
                // String 20 against String 50 fails.
                bool isTypeMatch = (info.ParentColumn.DataType == info.ChildColumn.DataType);//类型是否匹配
                if (isTypeMatch && info.ParentColumn.DataType == DesDataType.String)
                {
                    isTypeMatch = (info.ParentColumn.MaxLength == info.ChildColumn.MaxLength);
                }
                if (!isTypeMatch)
                {
                    gridRealtion.Rows[i].ErrorText = CResourceManager.GetValue("DESDATARELATION.TYPENOTMATCH");
                    gridRealtion.UpdateRowErrorText(i);
                    return false;
                }

                // Each parent column and each child column may be used in at most one pair.
                if (lstParentDC.Contains(info.ParentColumn) || lstChildDC.Contains(info.ChildColumn))
                {
                    gridRealtion.Rows[i].ErrorText = CResourceManager.GetValue("DESDATARELATION.COLUMNUSEDMORE");
                    gridRealtion.UpdateRowErrorText(i);
                    return false;
                }
                else
                {
                    lstParentDC.Add(info.ParentColumn);
                    lstChildDC.Add(info.ChildColumn);
                }
            }

            // At least one complete pair is required. Pairs are stored in grid order, so
            // ParentColumns[i] matches ChildColumns[i].
            if (lstParentDC.Count > 0)
            {
                DesDataColumn[] dcParentColumnArray = new DesDataColumn[lstParentDC.Count];
                DesDataColumn[] dcChildColumnArray = new DesDataColumn[lstChildDC.Count];
                lstParentDC.CopyTo(dcParentColumnArray);
                lstChildDC.CopyTo(dcChildColumnArray);

                rel.ParentColumns = dcParentColumnArray;
                rel.ChildColumns = dcChildColumnArray;
            }
            else
            {
                // With no pairs the result is false. The message goes on the first row only if the
                // grid has rows.
                if (gridRealtion.Rows.Count > 0)
                {
                    gridRealtion.Rows[0].ErrorText = CResourceManager.GetValue("DESDATARELATION.COLUMNNULL");
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// 更新当前关系的列信息
        /// </summary>
        private void UpdateCurrentRelationColumns()
        {
            colRelationColumnInfo.Clear();

            // Stored pairs are loaded only when both arrays are non-empty and of equal length;
            // otherwise the list starts empty.
            if (curRelation.ParentColumns != null
                && curRelation.ChildColumns != null
                && curRelation.ParentColumns.Length > 0
                && curRelation.ChildColumns.Length > 0
                && curRelation.ParentColumns.Length == curRelation.ChildColumns.Length)
            {
                RelationColumnInfo info;
                for (int i = 0; i < curRelation.ParentColumns.Length; i++)
                {
                    info = new RelationColumnInfo();
                    info.ParentColumn = curRelation.ParentColumns[i];
                    info.ChildColumn = curRelation.ChildColumns[i];
                    colRelationColumnInfo.Add(info);
                }
            }

            // Pads with blank rows up to the parent's primary-key length, and never removes rows.
            // For example, a three-column key with one stored pair adds two blank rows.
            if (curRelation.ParentTable.PrimaryKey != null && curRelation.ParentTable.PrimaryKey.Length > colRelationColumnInfo.Count)
            {
                int n = curRelation.ParentTable.PrimaryKey.Length - colRelationColumnInfo.Count;
                for (int i = 0; i < n; i++)
                {
                    colRelationColumnInfo.Add(new RelationColumnInfo());
                }
            }
        }

        /// <summary>
        /// 主表变更
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">EventArgs</param>
        private void cmbParentTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Does nothing until a relation is selected.
            if (curRelation != null)
            {
                // Unbinds, clears and recreates the columns so that their drop-downs list the
                // newly chosen parent table's columns.
                gridRealtion.DataSource = null;
                gridRealtion.Columns.Clear();//清空列
                CreateDataGridViewColumn();//创建列

                // A null selection keeps the relation's existing ParentTable.
                if (cmbParentTable.SelectedItem != null)
                {
                    curRelation.ParentTable = cmbParentTable.SelectedItem as DesDataTable;
                }
                dcplParentColumn.DataSource = curRelation.ParentTable.Columns;
                dcplChildColumn.DataSource = curRelation.ChildTable.Columns;

                // Rows are rebuilt from the relation's stored column arrays, which only
                // ValidateRelation writes.
                UpdateCurrentRelationColumns();
                gridRealtion.DataSource = colRelationColumnInfo;
            }
        }

        /// <summary>
        /// Closing with an invalid relation asks whether to delete it. Yes removes it and lets the
        /// form close; No reselects it and cancels the close.
        /// </summary>
        private void DesRelationEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (curRelation != null && !ValidateRelation(curRelation))
            {
                if (CMessageBox.Show(CResourceManager.GetValue("DESDATARELATION.SUREDELETE"), CResourceManager.GetValue("DESDATARELATION.ISDELETE"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    btnDelete_Click(null, null);
                    return;
                }
                else
                {
                    lstRelations.SelectedItem = curRelation;
                    txtRelationName.Focus();
                    e.Cancel = true;
                }
            }
        }

        #endregion 属性设置

        #region 右键菜单

        /// <summary>
        /// The designer wires the Add and Delete buttons to these wrappers, which forward to the
        /// shared handlers.
        /// </summary>
        private void clickMeunAdd_Click(object sender, EventArgs e)
        {
            btnAdd_Click(sender, e);
        }

        private void clickMeunDelete_Click(object sender, EventArgs e)
        {
            btnDelete_Click(sender, e);
        }

        #endregion

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // A valid current relation, or none at all, lets the dialog return OK. FormClosing
            // then validates once more.
            if (curRelation != null && !ValidateRelation(curRelation))
            {
                txtRelationName.Focus();
                return;
            }
            else
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        #endregion Event

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private CContextMenu cContextMenu1;
        private CGroupBox gbRelations;
        private CListBox lstRelations;
        private CButtonXP btnSubmit;
        private CGroupBox gbPropertiesView;
        private CSplitter cSplitter1;
        private CLabel lblRelationName;
        private CTextBox txtRelationName;
        private CLabel lblChildTable;
        private CLabel lblParentTable;
        private CComboBox cmbParentTable;
        private CComboBox cmbChildTable;
        private DataGridView gridRealtion;
        /// <summary>
        /// Shows the messages for the name box and the parent combo; grid errors use row ErrorText
        /// instead.
        /// </summary>
        private ErrorProvider dpErrorProvider;
        private CPanel cPanel1;
        private CPanel cPanel3;
        private CButtonXP btnDelete;
        private CButtonXP btnAdd;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the relation list with its Add and Delete buttons on the left, and the name,
        /// parent, read-only child and column grid on the right, with Submit in the button panel.
        /// It wires the load, closing, list-selection and button events; the parent combo's
        /// selection event is attached later by lstRelations_SelectedIndexChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.cContextMenu1 = new CContextMenu();
            this.gbRelations = new CGroupBox();
            this.cPanel1 = new CPanel();
            this.lstRelations = new CListBox();
            this.cPanel3 = new CPanel();
            this.btnDelete = new CButtonXP();
            this.btnAdd = new CButtonXP();
            this.btnSubmit = new CButtonXP();
            this.cSplitter1 = new CSplitter();
            this.gbPropertiesView = new CGroupBox();
            this.gridRealtion = new DataGridView();
            this.cmbParentTable = new CComboBox();
            this.cmbChildTable = new CComboBox();
            this.lblChildTable = new CLabel();
            this.lblParentTable = new CLabel();
            this.lblRelationName = new CLabel();
            this.txtRelationName = new CTextBox();
            this.dpErrorProvider = new ErrorProvider(this.components);
            this.panButton.SuspendLayout();
            this.panMain.SuspendLayout();
            this.gbRelations.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.cPanel3.SuspendLayout();
            this.gbPropertiesView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridRealtion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // panButton
            // 
            this.panButton.Controls.Add(this.btnSubmit);
            this.panButton.Location = new Point(0, 349);
            this.panButton.Padding = new Padding(6, 6, 16, 6);
            this.panButton.Size = new Size(563, 37);
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.gbPropertiesView);
            this.panMain.Controls.Add(this.cSplitter1);
            this.panMain.Controls.Add(this.gbRelations);
            this.panMain.Size = new Size(563, 347);
            // 
            // gbRelations
            // 
            this.gbRelations.Controls.Add(this.cPanel1);
            this.gbRelations.Controls.Add(this.cPanel3);
            this.gbRelations.Dock = DockStyle.Left;
            this.gbRelations.Location = new Point(0, 0);
            this.gbRelations.Name = "gbRelations";
            this.gbRelations.Size = new Size(194, 347);
            this.gbRelations.TabIndex = 8;
            this.gbRelations.TabStop = false;
            this.gbRelations.Text = "关联";
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = Color.FromArgb(241, 241, 241);
            this.cPanel1.Controls.Add(this.lstRelations);
            this.cPanel1.Dock = DockStyle.Fill;
            this.cPanel1.Location = new Point(3, 18);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new Size(188, 286);
            this.cPanel1.TabIndex = 3;
            // 
            // lstRelations
            // 
            this.lstRelations.Dock = DockStyle.Fill;
            this.lstRelations.FormattingEnabled = true;
            this.lstRelations.ItemHeight = 16;
            this.lstRelations.Location = new Point(0, 0);
            this.lstRelations.Name = "lstRelations";
            this.lstRelations.Size = new Size(188, 286);
            this.lstRelations.TabIndex = 0;
            this.lstRelations.SelectedIndexChanged += new EventHandler(this.lstRelations_SelectedIndexChanged);
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = Color.FromArgb(241, 241, 241);
            this.cPanel3.Controls.Add(this.btnDelete);
            this.cPanel3.Controls.Add(this.btnAdd);
            this.cPanel3.Dock = DockStyle.Bottom;
            this.cPanel3.Location = new Point(3, 304);
            this.cPanel3.Name = "cPanel3";
            this.cPanel3.Size = new Size(188, 40);
            this.cPanel3.TabIndex = 2;
            // 
            // btnDelete
            // 
            this.btnDelete.AdjustImageLocation = new Point(0, 0);
            this.btnDelete.Location = new Point(65, 7);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(55, 26);
            this.btnDelete.TabIndex = 1;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new EventHandler(this.clickMeunDelete_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.AdjustImageLocation = new Point(0, 0);
            this.btnAdd.Location = new Point(3, 7);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(55, 26);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "新建";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.clickMeunAdd_Click);
            // 
            // btnSubmit
            // 
            this.btnSubmit.AdjustImageLocation = new Point(0, 0);
            this.btnSubmit.BtnStyle = XPStyle.Primary;
            this.btnSubmit.Dock = DockStyle.Right;
            this.btnSubmit.Location = new Point(460, 6);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new Size(87, 25);
            this.btnSubmit.TabIndex = 1;
            this.btnSubmit.Text = "F8 确定";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new EventHandler(this.btnSubmit_Click);
            // 
            // cSplitter1
            // 
            this.cSplitter1.BackColor = Color.FromArgb(241, 241, 241);
            this.cSplitter1.Location = new Point(194, 0);
            this.cSplitter1.Name = "cSplitter1";
            this.cSplitter1.Size = new Size(3, 347);
            this.cSplitter1.TabIndex = 9;
            this.cSplitter1.TabStop = false;
            // 
            // gbPropertiesView
            // 
            this.gbPropertiesView.Controls.Add(this.gridRealtion);
            this.gbPropertiesView.Controls.Add(this.cmbParentTable);
            this.gbPropertiesView.Controls.Add(this.cmbChildTable);
            this.gbPropertiesView.Controls.Add(this.lblChildTable);
            this.gbPropertiesView.Controls.Add(this.lblParentTable);
            this.gbPropertiesView.Controls.Add(this.lblRelationName);
            this.gbPropertiesView.Controls.Add(this.txtRelationName);
            this.gbPropertiesView.Dock = DockStyle.Fill;
            this.gbPropertiesView.Location = new Point(197, 0);
            this.gbPropertiesView.Name = "gbPropertiesView";
            this.gbPropertiesView.Size = new Size(366, 347);
            this.gbPropertiesView.TabIndex = 10;
            this.gbPropertiesView.TabStop = false;
            this.gbPropertiesView.Text = "属性";
            // 
            // gridRealtion
            // 
            this.gridRealtion.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.gridRealtion.BackgroundColor = Color.White;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(148, 199, 199);
            dataGridViewCellStyle1.Font = new Font("Arial", 9.5f);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.gridRealtion.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridRealtion.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.White;
            dataGridViewCellStyle2.Font = new Font("Arial", 9.5f);
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(178, 178, 255);
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.gridRealtion.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridRealtion.Dock = DockStyle.Bottom;
            this.gridRealtion.GridColor = Color.FromArgb(176, 176, 176);
            this.dpErrorProvider.SetIconAlignment(this.gridRealtion, ErrorIconAlignment.TopLeft);
            this.gridRealtion.Location = new Point(3, 107);
            this.gridRealtion.Name = "gridRealtion";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = Color.FromArgb(148, 199, 199);
            dataGridViewCellStyle3.Font = new Font("Arial", 9.5f);
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.gridRealtion.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.gridRealtion.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gridRealtion.Size = new Size(360, 237);
            this.gridRealtion.TabIndex = 9;
            // 
            // cmbParentTable
            // 
            this.cmbParentTable.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbParentTable.FormattingEnabled = true;
            this.cmbParentTable.Location = new Point(104, 47);
            this.cmbParentTable.Name = "cmbParentTable";
            this.cmbParentTable.Size = new Size(196, 24);
            this.cmbParentTable.TabIndex = 7;
            // 
            // cmbChildTable
            // 
            this.cmbChildTable.Enabled = false;
            this.cmbChildTable.FormattingEnabled = true;
            this.cmbChildTable.Location = new Point(104, 75);
            this.cmbChildTable.Name = "cmbChildTable";
            this.cmbChildTable.Size = new Size(196, 24);
            this.cmbChildTable.TabIndex = 6;
            // 
            // lblChildTable
            // 
            this.lblChildTable.BorderColor = Color.Empty;
            this.lblChildTable.Location = new Point(6, 77);
            this.lblChildTable.Margin = new Padding(2);
            this.lblChildTable.Name = "lblChildTable";
            this.lblChildTable.Size = new Size(93, 24);
            this.lblChildTable.TabIndex = 5;
            this.lblChildTable.Text = "从表";
            this.lblChildTable.TextAlign = ContentAlignment.MiddleRight;
            this.lblChildTable.UseCompatibleTextRendering = true;
            // 
            // lblParentTable
            // 
            this.lblParentTable.BorderColor = Color.Empty;
            this.lblParentTable.Location = new Point(6, 48);
            this.lblParentTable.Margin = new Padding(2);
            this.lblParentTable.Name = "lblParentTable";
            this.lblParentTable.Size = new Size(93, 24);
            this.lblParentTable.TabIndex = 4;
            this.lblParentTable.Text = "主表";
            this.lblParentTable.TextAlign = ContentAlignment.MiddleRight;
            this.lblParentTable.UseCompatibleTextRendering = true;
            // 
            // lblRelationName
            // 
            this.lblRelationName.BorderColor = Color.Empty;
            this.lblRelationName.Location = new Point(6, 19);
            this.lblRelationName.Margin = new Padding(2);
            this.lblRelationName.Name = "lblRelationName";
            this.lblRelationName.Size = new Size(93, 24);
            this.lblRelationName.TabIndex = 2;
            this.lblRelationName.Text = "关联名称";
            this.lblRelationName.TextAlign = ContentAlignment.MiddleRight;
            this.lblRelationName.UseCompatibleTextRendering = true;
            // 
            // txtRelationName
            // 
            this.txtRelationName.BorderColor = Color.Empty;
            this.txtRelationName.Enter2Tab = true;
            this.txtRelationName.FormatNullText = true;
            this.txtRelationName.Location = new Point(104, 19);
            this.txtRelationName.Margin = new Padding(2);
            this.txtRelationName.Name = "txtRelationName";
            this.txtRelationName.Size = new Size(197, 22);
            this.txtRelationName.TabIndex = 3;
            // 
            // dpErrorProvider
            // 
            this.dpErrorProvider.ContainerControl = this;
            // 
            // DesDataRelationEditor
            // 
            this.AutoScaleDimensions = new SizeF(7f, 16f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(563, 386);
            this.Name = "DesDataRelationEditor";
            this.Text = "数据表关联编辑器";
            this.FormClosing += new FormClosingEventHandler(this.DesRelationEditor_FormClosing);
            this.Load += new EventHandler(this.DesRelationViewer_Load);
            this.panButton.ResumeLayout(false);
            this.panMain.ResumeLayout(false);
            this.gbRelations.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            this.gbPropertiesView.ResumeLayout(false);
            this.gbPropertiesView.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridRealtion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Column Used
        /// </summary>
        public class RelationColumnInfo
        {

            /// <summary>
            /// One grid row, holding a parent column and the child column it matches. Both null
            /// marks a blank padding row, and exactly one null marks an incomplete row.
            /// </summary>
            private DesDataColumn parentColumn;
            /// <summary>
            /// Parent DesDataColumn
            /// </summary>
            public DesDataColumn ParentColumn
            {
                get { return parentColumn; }
                set { parentColumn = value; }
            }
            private DesDataColumn childColumn;
            /// <summary>
            /// Child DesDataColumn
            /// </summary>
            public DesDataColumn ChildColumn
            {
                get { return childColumn; }
                set { childColumn = value; }
            }
        }

    }
}
