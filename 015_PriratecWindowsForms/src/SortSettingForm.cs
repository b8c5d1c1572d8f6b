/*
 * Shows a fixed-size dialog in which the user picks which grid columns to sort by, puts them in
 * order and picks one direction that applies to all of them. The constructor splits the incoming
 * sort string into two DataTables keyed by column name: the chosen columns in their given order,
 * and every other valid column. It binds each table to a list box. Every move between or within
 * the lists edits these tables and then calls AcceptChanges, so deleted rows are purged and all
 * rows stay Unchanged. The search box filters one list at a time through its bound DataView.
 * Confirming rebuilds sortingColumns as "name|direction" lines joined by newlines, which the
 * caller reads through GetSortColumns together with GetLadderChecked.
 */
using Priratec.Windows.Forms.Collections;
using Priratec.Windows.Forms.Helpers;
using Priratec.Windows.Forms.ResourceMng;
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using XPStyle = Priratec.Windows.Forms.XPStyle;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Modal sort-setting dialog; the caller passes the column set, the current sort string and the
    /// ladder flag, then reads the results back after it closes.
    /// </summary>
    internal class SortSettingForm : CForm
    {
        /// <summary>
        /// After OK this holds the rebuilt "name|A" or "name|D" lines; before OK, or after Cancel,
        /// it holds the constructor's stripped input, which has no direction suffixes.
        /// </summary>
        public string GetSortColumns() {
            return sortingColumns;
        }

        private CPanel panel2;

        #region 成員

        private CButtonXP btnOK;
        private CButtonXP btnCancel;
        private CPanel cPanel1;
        private System.Windows.Forms.ToolTip toolTip;
        private CGroupBox gbParams;
        private CCheckBox chkLadderView;
        private CRadioButton rbAsc;
        private CRadioButton rbDesc;
        /// <summary>
        /// Columns that can still be chosen, keyed by Value (the column name) and bound to
        /// lstUnSelect.
        /// </summary>
        private System.Data.DataTable unSelectTable;
        private CGroupBox gbCustomCondition;
        private CButtonXP btnSearch;
        private CLabel lblCondition;
        private CTextBox txtCondition;
        private CCheckBox chkFuzzy;
        private CRadioButton rdoSelect;
        private CRadioButton rdoUnSelect;
        private CInertButton btnTurnOn;
        private System.Windows.Forms.Panel panBody;
        private CPanel cPanel2;
        private CButtonXP btnPrev;
        private CButtonXP btnNext;
        private CButtonXP btnBottom;
        private CButtonXP btnTop;
        private CGroupBox groupBox2;
        private CListBox lstSelect;
        private System.Windows.Forms.Panel panel3;
        private CButtonXP btnRemove;
        private CButtonXP btnAddAll;
        private CButtonXP btnAdd;
        private CButtonXP btnRemoveAll;
        private CGroupBox groupBox1;
        private CListBox lstUnSelect;
        private CButtonXP btnClear;
        /// <summary>
        /// Chosen sort columns in priority order, keyed by Value and bound to lstSelect;
        /// btnOK_Click reads its row order.
        /// </summary>
        private System.Data.DataTable selectTable;

        #endregion 成員

        /// <summary>
        /// 建構函式
        /// </summary>
        public SortSettingForm(CColumnStyleInfoCollection columnsInfo, string sortColumns, bool ladderView) {
            InitializeComponent();
            #region 實作部份

            // All setup, including creating toolTip, happens inside this branch;
            // SortSettingForm_Load uses toolTip without a null check.
            if (!DesignMode) {
                //設置排序列參數
                sortingColumns = CConvertHelper.DecorateString(sortColumns);
                chkLadderView.Checked = ladderView;
                // One direction covers the whole set: any "|D" after the first character makes
                // every column descending. For example, "Name|A\nAge|D" checks rbDesc.
                if (this.sortingColumns.IndexOf("|D") > 0) {
                    rbDesc.Checked = true;
                    rbAsc.Checked = false;
                } else {
                    rbDesc.Checked = false;
                    rbAsc.Checked = true;
                }
                // Strips the suffixes so each line is a bare column name for lookup, e.g.
                // "Name|A\nAge|D" becomes "Name\nAge".
                this.sortingColumns = this.sortingColumns.Replace("|A", "").Replace("|D", "");

                #region 初始化數據表列資訊

                unSelectTable = new DataTable("UnSelectDt");
                unSelectTable.Columns.Add("Text", Type.GetType("System.String"));
                unSelectTable.Columns.Add("Value", Type.GetType("System.String"));
                // The Value key lets Rows.Find look rows up by column name and makes Add fail on a
                // second row with the same Value.
                unSelectTable.PrimaryKey = new DataColumn[] { unSelectTable.Columns["Value"] };

                this.selectTable = new DataTable("SelectDt");
                selectTable.Columns.Add("Text", Type.GetType("System.String"));
                selectTable.Columns.Add("Value", Type.GetType("System.String"));
                selectTable.PrimaryKey = new DataColumn[] { selectTable.Columns["Value"] };

                if (columnsInfo.Count > 0) {
                    // First pass fills the chosen list in sort-string order; names that
                    // columnsInfo does not contain are dropped, and a repeated name is added only
                    // once because of the Find check.
                    foreach (string columnName in this.sortingColumns.Split('\n')) {
                        if (columnsInfo.Contains(columnName)) {
                            var columnInfo = columnsInfo[columnName];
                            var clmRow = selectTable.Rows.Find(columnInfo.ColumnName);
                            if (clmRow == null) {
                                AddRow(selectTable, CDataGrid.GetColumnHeaderText(columnInfo), columnInfo.ColumnName);
                            }
                        }
                    }
                    // Second pass puts each valid column that is not already chosen into the
                    // available list, in columnsInfo order.
                    for (int i = 0; i < columnsInfo.Count; i++) {
                        CColumnStyleInfo columnInfo = columnsInfo[i];
                        if (columnInfo.IsValid) {
                            DataRow selRow = selectTable.Rows.Find(columnInfo.ColumnName);
                            if (selRow == null) {
                                selRow = selectTable.Rows.Find(columnInfo.ColumnName);
                                if (selRow == null) {
                                    AddRow(unSelectTable, CDataGrid.GetColumnHeaderText(columnInfo), columnInfo.ColumnName);
                                }
                            }
                        }
                    }
                }
                // Marks every row Unchanged; the handlers rely on this, because Delete on an
                // Unchanged row only flags it and leaves it in Rows until the next AcceptChanges.
                unSelectTable.AcceptChanges();
                selectTable.AcceptChanges();
                // Binding to a table makes the list show its DefaultView, so the handlers map list
                // positions back through DefaultView.
                lstUnSelect.DataSource = unSelectTable;
                lstUnSelect.DisplayMember = "Text";
                lstUnSelect.ValueMember = "Value";
                lstSelect.DataSource = selectTable;
                lstSelect.DisplayMember = "Text";
                lstSelect.ValueMember = "Value";
                lstSelect.Refresh();
                lstUnSelect.Refresh();

                #endregion 初始化數據表列資訊

                toolTip = new ToolTip();
                toolTip.InitialDelay = 200;
            }
            #endregion 實作部份

        }

        #region 初始化元件

        /// <summary>
        /// Builds and lays out the controls. The four move buttons share MoveButton_Click, btnClear
        /// and btnSearch share btnSearch_Click, and the base form's SubmitForm and CloseForm run
        /// the same handlers as OK and Cancel.
        /// </summary>
        private void InitializeComponent() {
            panel2 = new CPanel();
            btnCancel = new CButtonXP();
            btnOK = new CButtonXP();
            cPanel1 = new CPanel();
            panBody = new System.Windows.Forms.Panel();
            cPanel2 = new CPanel();
            btnPrev = new CButtonXP();
            btnNext = new CButtonXP();
            btnBottom = new CButtonXP();
            btnTop = new CButtonXP();
            groupBox2 = new CGroupBox();
            lstSelect = new CListBox();
            panel3 = new System.Windows.Forms.Panel();
            btnRemove = new CButtonXP();
            btnAddAll = new CButtonXP();
            btnAdd = new CButtonXP();
            btnRemoveAll = new CButtonXP();
            groupBox1 = new CGroupBox();
            lstUnSelect = new CListBox();
            gbCustomCondition = new CGroupBox();
            btnClear = new CButtonXP();
            btnSearch = new CButtonXP();
            lblCondition = new CLabel();
            txtCondition = new CTextBox();
            chkFuzzy = new CCheckBox();
            rdoSelect = new CRadioButton();
            rdoUnSelect = new CRadioButton();
            btnTurnOn = new CInertButton();
            gbParams = new CGroupBox();
            rbDesc = new CRadioButton();
            rbAsc = new CRadioButton();
            chkLadderView = new CCheckBox();
            panel2.SuspendLayout();
            cPanel1.SuspendLayout();
            panBody.SuspendLayout();
            cPanel2.SuspendLayout();
            groupBox2.SuspendLayout();
            panel3.SuspendLayout();
            groupBox1.SuspendLayout();
            gbCustomCondition.SuspendLayout();
            gbParams.SuspendLayout();
            SuspendLayout();
            //
            // panel2
            //
            panel2.BackColor = Color.FromArgb(241, 241, 241);
            panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel2.Controls.Add(btnCancel);
            panel2.Controls.Add(btnOK);
            panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel2.Location = new Point(0, 460);
            panel2.Name = "panel2";
            panel2.Size = new Size(504, 37);
            panel2.TabIndex = 1;
            //
            // btnCancel
            //
            btnCancel.AdjustImageLocation = new Point(0, 0);
            btnCancel.BackColor = Color.FromArgb(0, 189, 222, 231);
            btnCancel.Location = new Point(262, 4);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(80, 27);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "取消";
            btnCancel.UseVisualStyleBackColor = false;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            //
            // btnOK
            //
            btnOK.AdjustImageLocation = new Point(0, 0);
            btnOK.BackColor = Color.FromArgb(0, 189, 222, 231);
            btnOK.BtnStyle = XPStyle.Primary;
            btnOK.Location = new Point(126, 4);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(80, 27);
            btnOK.TabIndex = 2;
            btnOK.Text = "确认";
            btnOK.UseVisualStyleBackColor = false;
            btnOK.Click += new EventHandler(btnOK_Click);
            //
            // cPanel1
            //
            cPanel1.BackColor = Color.FromArgb(241, 241, 241);
            cPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            cPanel1.Controls.Add(panBody);
            cPanel1.Controls.Add(gbCustomCondition);
            cPanel1.Controls.Add(gbParams);
            cPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            cPanel1.Location = new Point(0, 0);
            cPanel1.Name = "cPanel1";
            cPanel1.Size = new Size(504, 460);
            cPanel1.TabIndex = 0;
            //
            // panBody
            //
            panBody.Controls.Add(cPanel2);
            panBody.Controls.Add(groupBox2);
            panBody.Controls.Add(panel3);
            panBody.Controls.Add(groupBox1);
            panBody.Dock = System.Windows.Forms.DockStyle.Fill;
            panBody.Location = new Point(0, 77);
            panBody.Name = "panBody";
            panBody.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            panBody.Size = new Size(502, 330);
            panBody.TabIndex = 29;
            //
            // cPanel2
            //
            cPanel2.BackColor = Color.FromArgb(241, 241, 241);
            cPanel2.Controls.Add(btnPrev);
            cPanel2.Controls.Add(btnNext);
            cPanel2.Controls.Add(btnBottom);
            cPanel2.Controls.Add(btnTop);
            cPanel2.Dock = System.Windows.Forms.DockStyle.Left;
            cPanel2.Location = new Point(436, 4);
            cPanel2.Name = "cPanel2";
            cPanel2.Size = new Size(56, 326);
            cPanel2.TabIndex = 21;
            //
            // btnPrev
            //
            btnPrev.AdjustImageLocation = new Point(0, 0);
            btnPrev.BackColor = Color.FromArgb(0, 189, 222, 231);
            btnPrev.Location = new Point(8, 94);
            btnPrev.Name = "btnPrev";
            btnPrev.Size = new Size(41, 28);
            btnPrev.TabIndex = 24;
            btnPrev.Text = "上移";
            btnPrev.UseVisualStyleBackColor = false;
            btnPrev.Click += new EventHandler(MoveButton_Click);
            //
            // btnNext
            //
            btnNext.AdjustImageLocation = new Point(0, 0);
            btnNext.BackColor = Color.FromArgb(0, 189, 222, 231);
            btnNext.Location = new Point(8, 129);
            btnNext.Name = "btnNext";
            btnNext.Size = new Size(41, 27);
            btnNext.TabIndex = 25;
            btnNext.Text = "下移";
            btnNext.UseVisualStyleBackColor = false;
            btnNext.Click += new EventHandler(MoveButton_Click);
            //
            // btnBottom
            //
            btnBottom.AdjustImageLocation = new Point(0, 0);
            btnBottom.BackColor = Color.FromArgb(0, 189, 222, 231);
            btnBottom.Location = new Point(8, 171);
            btnBottom.Name = "btnBottom";
            btnBottom.Size = new Size(41, 28);
            btnBottom.TabIndex = 26;
            btnBottom.Text = "底端";
            btnBottom.UseVisualStyleBackColor = false;
            btnBottom.Click += new EventHandler(MoveButton_Click);
            //
            // btnTop
            //
            btnTop.AdjustImageLocation = new Point(0, 0);
            btnTop.BackColor = Color.FromArgb(0, 189, 222, 231);
            btnTop.Location = new Point(8, 51);
            btnTop.Name = "btnTop";
            btnTop.Size = new Size(41, 28);
            btnTop.TabIndex = 23;
            btnTop.Text = "顶端";
            btnTop.UseVisualStyleBackColor = false;
            btnTop.Click += new EventHandler(MoveButton_Click);
            //
            // groupBox2
            //
            groupBox2.Controls.Add(lstSelect);
            groupBox2.Dock = System.Windows.Forms.DockStyle.Left;
            groupBox2.Location = new Point(246, 4);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(190, 326);
            groupBox2.TabIndex = 20;
            groupBox2.TabStop = false;
            groupBox2.Text = " 选择栏位  ";
            //
            // lstSelect
            //
            lstSelect.DataMember = null;
            lstSelect.Dock = System.Windows.Forms.DockStyle.Fill;
            lstSelect.ItemHeight = 16;
            lstSelect.Location = new Point(3, 18);
            lstSelect.Name = "lstSelect";
            lstSelect.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            lstSelect.Size = new Size(184, 305);
            lstSelect.TabIndex = 0;
            lstSelect.DoubleClick += new EventHandler(lstSelect_DoubleClick);
            lstSelect.KeyDown += new System.Windows.Forms.KeyEventHandler(lstSelect_KeyDown);
            //
            // panel3
            //
            panel3.Controls.Add(btnRemove);
            panel3.Controls.Add(btnAddAll);
            panel3.Controls.Add(btnAdd);
            panel3.Controls.Add(btnRemoveAll);
            panel3.Dock = System.Windows.Forms.DockStyle.Left;
            panel3.Location = new Point(190, 4);
            panel3.Name = "panel3";
            panel3.Size = new Size(56, 326);
            panel3.TabIndex = 18;
            //
            // btnRemove
            //
            btnRemove.AdjustImageLocation = new Point(0, 0);
            btnRemove.BackColor = Color.FromArgb(0, 189, 222, 231);
            btnRemove.Location = new Point(8, 137);
            btnRemove.Name = "btnRemove";
            btnRemove.Size = new Size(41, 28);
            btnRemove.TabIndex = 21;
            btnRemove.Text = "<";
            btnRemove.UseVisualStyleBackColor = false;
            btnRemove.Click += new EventHandler(btnRemove_Click);
            //
            // btnAddAll
            //
            btnAddAll.AdjustImageLocation = new Point(0, 0);
            btnAddAll.BackColor = Color.FromArgb(0, 189, 222, 231);
            btnAddAll.Location = new Point(8, 51);
            btnAddAll.Name = "btnAddAll";
            btnAddAll.Size = new Size(41, 28);
            btnAddAll.TabIndex = 20;
            btnAddAll.Text = ">>";
            btnAddAll.UseVisualStyleBackColor = false;
            btnAddAll.Click += new EventHandler(btnAddAll_Click);
            //
            // btnAdd
            //
            btnAdd.AdjustImageLocation = new Point(0, 0);
            btnAdd.BackColor = Color.FromArgb(0, 189, 222, 231);
            btnAdd.Location = new Point(8, 94);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(41, 28);
            btnAdd.TabIndex = 18;
            btnAdd.Text = ">";
            btnAdd.UseVisualStyleBackColor = false;
            btnAdd.Click += new EventHandler(btnAdd_Click);
            //
            // btnRemoveAll
            //
            btnRemoveAll.AdjustImageLocation = new Point(0, 0);
            btnRemoveAll.BackColor = Color.FromArgb(0, 189, 222, 231);
            btnRemoveAll.Location = new Point(8, 171);
            btnRemoveAll.Name = "btnRemoveAll";
            btnRemoveAll.Size = new Size(41, 28);
            btnRemoveAll.TabIndex = 22;
            btnRemoveAll.Text = "<<";
            btnRemoveAll.UseVisualStyleBackColor = false;
            btnRemoveAll.Click += new EventHandler(btnRemoveAll_Click);
            //
            // groupBox1
            //
            groupBox1.Controls.Add(lstUnSelect);
            groupBox1.Dock = System.Windows.Forms.DockStyle.Left;
            groupBox1.Location = new Point(0, 4);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(190, 326);
            groupBox1.TabIndex = 17;
            groupBox1.TabStop = false;
            groupBox1.Text = " 可选栏位  ";
            //
            // lstUnSelect
            //
            lstUnSelect.DataMember = null;
            lstUnSelect.Dock = System.Windows.Forms.DockStyle.Fill;
            lstUnSelect.ItemHeight = 16;
            lstUnSelect.Location = new Point(3, 18);
            lstUnSelect.Name = "lstUnSelect";
            lstUnSelect.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            lstUnSelect.Size = new Size(184, 305);
            lstUnSelect.TabIndex = 0;
            lstUnSelect.DoubleClick += new EventHandler(lstUnSelect_DoubleClick);
            lstUnSelect.KeyDown += new System.Windows.Forms.KeyEventHandler(lstUnSelect_KeyDown);
            //
            // gbCustomCondition
            //
            gbCustomCondition.Controls.Add(btnClear);
            gbCustomCondition.Controls.Add(btnSearch);
            gbCustomCondition.Controls.Add(lblCondition);
            gbCustomCondition.Controls.Add(txtCondition);
            gbCustomCondition.Controls.Add(chkFuzzy);
            gbCustomCondition.Controls.Add(rdoSelect);
            gbCustomCondition.Controls.Add(rdoUnSelect);
            gbCustomCondition.Controls.Add(btnTurnOn);
            gbCustomCondition.Dock = System.Windows.Forms.DockStyle.Top;
            gbCustomCondition.Location = new Point(0, 0);
            gbCustomCondition.Name = "gbCustomCondition";
            gbCustomCondition.Size = new Size(502, 77);
            gbCustomCondition.TabIndex = 28;
            gbCustomCondition.TabStop = false;
            gbCustomCondition.Text = "栏位查找";
            //
            // btnClear
            //
            btnClear.AdjustImageLocation = new Point(0, 0);
            btnClear.Location = new Point(368, 43);
            btnClear.Name = "btnClear";
            btnClear.Size = new Size(56, 24);
            btnClear.TabIndex = 12;
            btnClear.Text = "清空";
            btnClear.Click += new EventHandler(btnSearch_Click);
            //
            // btnSearch
            //
            btnSearch.AdjustImageLocation = new Point(0, 0);
            btnSearch.Location = new Point(306, 43);
            btnSearch.Name = "btnSearch";
            btnSearch.Size = new Size(56, 24);
            btnSearch.TabIndex = 10;
            btnSearch.Text = "查询";
            btnSearch.Click += new EventHandler(btnSearch_Click);
            //
            // lblCondition
            //
            lblCondition.BorderColor = Color.Empty;
            lblCondition.Location = new Point(16, 43);
            lblCondition.Name = "lblCondition";
            lblCondition.Size = new Size(84, 24);
            lblCondition.TabIndex = 9;
            lblCondition.Text = "栏位名称";
            lblCondition.TextAlign = ContentAlignment.MiddleRight;
            lblCondition.UseCompatibleTextRendering = true;
            //
            // txtCondition
            //
            txtCondition.BorderColor = Color.Empty;
            txtCondition.Enter2Tab = true;
            txtCondition.FormatNullText = true;
            txtCondition.Location = new Point(106, 44);
            txtCondition.Name = "txtCondition";
            txtCondition.Size = new Size(192, 22);
            txtCondition.TabIndex = 8;
            //
            // chkFuzzy
            //
            chkFuzzy.Checked = true;
            chkFuzzy.CheckState = System.Windows.Forms.CheckState.Checked;
            chkFuzzy.Location = new Point(253, 17);
            chkFuzzy.Name = "chkFuzzy";
            chkFuzzy.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            chkFuzzy.Size = new Size(96, 26);
            chkFuzzy.TabIndex = 7;
            chkFuzzy.Text = "模糊查询";
            chkFuzzy.UseCompatibleTextRendering = true;
            //
            // rdoSelect
            //
            rdoSelect.Location = new Point(134, 17);
            rdoSelect.Name = "rdoSelect";
            rdoSelect.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            rdoSelect.Size = new Size(130, 26);
            rdoSelect.TabIndex = 6;
            rdoSelect.Text = "已选栏位区";
            rdoSelect.UseCompatibleTextRendering = true;
            //
            // rdoUnSelect
            //
            rdoUnSelect.Checked = true;
            rdoUnSelect.Location = new Point(16, 17);
            rdoUnSelect.Name = "rdoUnSelect";
            rdoUnSelect.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            rdoUnSelect.Size = new Size(130, 26);
            rdoUnSelect.TabIndex = 5;
            rdoUnSelect.TabStop = true;
            rdoUnSelect.Text = "可选栏位区";
            rdoUnSelect.UseCompatibleTextRendering = true;
            //
            // btnTurnOn
            //
            btnTurnOn.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnTurnOn.Location = new Point(453, 0);
            btnTurnOn.Name = "btnTurnOn";
            btnTurnOn.Size = new Size(16, 15);
            btnTurnOn.TabIndex = 4;
            btnTurnOn.Text = "-";
            btnTurnOn.Click += new EventHandler(btnTurnOn_Click);
            //
            // gbParams
            //
            gbParams.Controls.Add(rbDesc);
            gbParams.Controls.Add(rbAsc);
            gbParams.Controls.Add(chkLadderView);
            gbParams.Dock = System.Windows.Forms.DockStyle.Bottom;
            gbParams.Location = new Point(0, 407);
            gbParams.Name = "gbParams";
            gbParams.Size = new Size(502, 51);
            gbParams.TabIndex = 27;
            gbParams.TabStop = false;
            gbParams.Text = "排序参数设置";
            //
            // rbDesc
            //
            rbDesc.Location = new Point(246, 17);
            rbDesc.Name = "rbDesc";
            rbDesc.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            rbDesc.Size = new Size(100, 26);
            rbDesc.TabIndex = 2;
            rbDesc.Text = "降序";
            rbDesc.UseCompatibleTextRendering = true;
            //
            // rbAsc
            //
            rbAsc.Checked = true;
            rbAsc.Location = new Point(140, 17);
            rbAsc.Name = "rbAsc";
            rbAsc.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            rbAsc.Size = new Size(100, 26);
            rbAsc.TabIndex = 1;
            rbAsc.TabStop = true;
            rbAsc.Text = "升序";
            rbAsc.UseCompatibleTextRendering = true;
            //
            // chkLadderView
            //
            chkLadderView.Location = new Point(16, 17);
            chkLadderView.Name = "chkLadderView";
            chkLadderView.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            chkLadderView.Size = new Size(136, 26);
            chkLadderView.TabIndex = 0;
            chkLadderView.Text = "阶梯显示否";
            chkLadderView.UseCompatibleTextRendering = true;
            //
            // CSortSettingForm
            //
            this.ClientSize = new Size(504, 497);
            this.Controls.Add(cPanel1);
            this.Controls.Add(panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MaximumSize = new Size(520, 536);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(520, 536);
            this.Name = "CSortSettingForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "排序设置";
            this.TopMost = true;
            this.SubmitForm += new EventHandler(btnOK_Click);
            this.CloseForm += new EventHandler(btnCancel_Click);
            this.Load += new EventHandler(SortSettingForm_Load);
            this.panel2.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            this.panBody.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.gbCustomCondition.ResumeLayout(false);
            this.gbCustomCondition.PerformLayout();
            this.gbParams.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion 初始化元件

        public bool GetLadderChecked() {
            return chkLadderView.Checked;
        }

        /// <summary>
        /// Together with SetLadderVisible, lets the caller hide the ladder option when it does not
        /// apply.
        /// </summary>
        public bool GetLadderVisible() {
            return chkLadderView.Visible;
        }

        public void SetLadderVisible(bool visible) {
            chkLadderView.Visible = visible;
        }

        #region 屬性

        /// <summary>排序</summary>
        private string sortingColumns = "";

        #endregion 屬性

        #region 事件處理

        /// <summary>
        /// Replaces the designer's default captions with resource strings and attaches the button
        /// tooltips, using the toolTip created in the constructor.
        /// </summary>
        private void SortSettingForm_Load(object sender, EventArgs e) {
            //資源綁定
            this.Text = CResourceManager.GetValue("CSORTSETTINGFORM.FORMTEXT");
            gbParams.Text = CResourceManager.GetValue("CSORTSETTINGFORM.GBPARAMSTEXT");
            chkLadderView.Text = CResourceManager.GetValue("CSORTSETTINGFORM.CHKLADDERVIEWTEXT");
            rbAsc.Text = CResourceManager.GetValue("CSORTSETTINGFORM.RBASCTEXT");
            rbDesc.Text = CResourceManager.GetValue("CSORTSETTINGFORM.RBDESCTEXT");
            btnCancel.Text = CResourceManager.GetValue("CSETTINGFORM.CANCELBUTTONTEXT");
            btnOK.Text = CResourceManager.GetValue("CSETTINGFORM.SUBMITBUTTONTEXT");
            btnBottom.Text = CResourceManager.GetValue("CSETTINGFORM.BOTTOMBUTTONTEXT");
            btnNext.Text = CResourceManager.GetValue("CSETTINGFORM.NEXTBUTTONTEXT");
            btnPrev.Text = CResourceManager.GetValue("CSETTINGFORM.PREVBUTTONTEXT");
            btnTop.Text = CResourceManager.GetValue("CSETTINGFORM.TOPBUTTONTEXT");
            groupBox2.Text = CResourceManager.GetValue("CSETTINGFORM.SELECTEDBUTTONTEXT");
            groupBox1.Text = CResourceManager.GetValue("CSETTINGFORM.AVAILABLEBUTTONTEXT");
            gbCustomCondition.Text = CResourceManager.GetValue("CSETTINGFORM.GBCUSTOMCONDITION");
            rdoSelect.Text = CResourceManager.GetValue("CSETTINGFORM.RDOSELECT");
            rdoUnSelect.Text = CResourceManager.GetValue("CSETTINGFORM.RDOUNSELECT");
            chkFuzzy.Text = CResourceManager.GetValue("CSETTINGFORM.CHKFUZZY");
            lblCondition.Text = CResourceManager.GetValue("CSETTINGFORM.LBLCONDITION");
            btnSearch.Text = CResourceManager.GetValue("CSETTINGFORM.BTNSEARCH");
            btnClear.Text = CResourceManager.GetValue("CQUERYFORM.CLEAR");
            toolTip.SetToolTip(btnAddAll, CResourceManager.GetValue("CSETTINGFORM.ADDALLTIP"));
            toolTip.SetToolTip(btnAdd, CResourceManager.GetValue("CSETTINGFORM.ADDTIP"));
            toolTip.SetToolTip(btnRemove, CResourceManager.GetValue("CSETTINGFORM.REMOVETIP"));
            toolTip.SetToolTip(btnRemoveAll, CResourceManager.GetValue("CSETTINGFORM.REMOVEALLTIP"));
            toolTip.SetToolTip(btnTop, CResourceManager.GetValue("CSETTINGFORM.TOPTIP"));
            toolTip.SetToolTip(btnPrev, CResourceManager.GetValue("CSETTINGFORM.PREVTIP"));
            toolTip.SetToolTip(btnNext, CResourceManager.GetValue("CSETTINGFORM.NEXTTIP"));
            toolTip.SetToolTip(btnBottom, CResourceManager.GetValue("CSETTINGFORM.BOTTOMTIP"));
        }

        /// <summary>選擇到選擇列</summary>
        private void lstUnSelect_DoubleClick(object sender, EventArgs e) {
            // SelectedIndex is a position in the possibly filtered view, hence the DefaultView
            // lookup; with MultiExtended selection it is the lowest selected index, so only that
            // one row moves.
            if (lstUnSelect.SelectedIndex > -1) {
                DataRow curRow = null;
                DataRow objRow = unSelectTable.DefaultView[lstUnSelect.SelectedIndex].Row;
                curRow = this.selectTable.NewRow();
                curRow["Text"] = objRow["Text"];
                curRow["Value"] = objRow["Value"];
                // The copy goes to the end of the chosen list, so it becomes the lowest-priority
                // sort column.
                this.selectTable.Rows.Add(curRow);
                // Delete only flags the source row; the AcceptChanges calls below remove it and
                // commit the new row.
                objRow.Delete();
                this.selectTable.AcceptChanges();
                this.unSelectTable.AcceptChanges();
            }
        }

        /// <summary>選擇列移回選擇欄</summary>
        private void lstSelect_DoubleClick(object sender, EventArgs e) {
            if (lstSelect.SelectedIndex > -1) {
                DataRow curRow = null;
                DataRow objRow = selectTable.DefaultView[lstSelect.SelectedIndex].Row;
                curRow = this.unSelectTable.NewRow();
                curRow["Text"] = objRow["Text"];
                curRow["Value"] = objRow["Value"];
                this.unSelectTable.Rows.Add(curRow);
                objRow.Delete();
                this.selectTable.AcceptChanges();
                this.unSelectTable.AcceptChanges();
            }
        }

        /// <summary>全部選擇</summary>
        private void btnAddAll_Click(object sender, EventArgs e) {
            if (unSelectTable.Rows.Count > 0) {
                DataRow curRow = null;
                // Calling Delete inside this foreach does not change the collection, because every
                // row is Unchanged and is only flagged. Rows hidden by the search filter move as
                // well.
                foreach (DataRow objRow in unSelectTable.Rows) {
                    curRow = this.selectTable.NewRow();
                    curRow["Text"] = objRow["Text"];
                    curRow["Value"] = objRow["Value"];
                    this.selectTable.Rows.Add(curRow);
                    objRow.Delete();
                }
                this.selectTable.AcceptChanges();
                this.unSelectTable.AcceptChanges();
            }
        }

        /// <summary>批次選擇</summary>
        private void btnAdd_Click(object sender, EventArgs e) {
            if (lstUnSelect.SelectedIndices.Count > 0) {
                DataRow curRow = null;
                // Rows are collected first and deleted afterwards, because deleted rows drop out
                // of DefaultView and would shift the remaining indices. For example, with view
                // indices 0 and 1 selected, deleting the first row at once would make index 1
                // point at the former third row.
                DataRow[] selectedRows = new DataRow[lstUnSelect.SelectedIndices.Count];
                for (int i = 0; i < lstUnSelect.SelectedIndices.Count; i++) {
                    DataRow objRow = unSelectTable.DefaultView[lstUnSelect.SelectedIndices[i]].Row;
                    curRow = this.selectTable.NewRow();
                    curRow["Text"] = objRow["Text"];
                    curRow["Value"] = objRow["Value"];
                    this.selectTable.Rows.Add(curRow);
                    selectedRows[i] = objRow;
                }
                foreach (DataRow curObjRow in selectedRows)
                    curObjRow.Delete();

                this.selectTable.AcceptChanges();
                this.unSelectTable.AcceptChanges();
            }
        }

        /// <summary>批次取消選擇</summary>
        private void btnRemove_Click(object sender, EventArgs e) {
            if (lstSelect.SelectedIndices.Count > 0) {
                DataRow curRow = null;
                DataRow[] selectedRows = new DataRow[lstSelect.SelectedIndices.Count];
                for (int i = 0; i < lstSelect.SelectedIndices.Count; i++) {
                    DataRow objRow = selectTable.DefaultView[lstSelect.SelectedIndices[i]].Row;
                    curRow = this.unSelectTable.NewRow();
                    curRow["Text"] = objRow["Text"];
                    curRow["Value"] = objRow["Value"];
                    this.unSelectTable.Rows.Add(curRow);
                    selectedRows[i] = objRow;
                }
                foreach (DataRow curObjRow in selectedRows)
                    curObjRow.Delete();

                this.selectTable.AcceptChanges();
                this.unSelectTable.AcceptChanges();
            }
        }

        /// <summary>全部清除</summary>
        private void btnRemoveAll_Click(object sender, EventArgs e) {
            if (selectTable.Rows.Count > 0) {
                DataRow curRow = null;
                // Rows return to the end of the available list, so the original columnsInfo order
                // is not restored.
                foreach (DataRow CurRow in selectTable.Rows) {
                    curRow = this.unSelectTable.NewRow();
                    curRow["Text"] = CurRow["Text"];
                    curRow["Value"] = CurRow["Value"];
                    this.unSelectTable.Rows.Add(curRow);
                    CurRow.Delete();
                }
                this.selectTable.AcceptChanges();
                this.unSelectTable.AcceptChanges();
            }
        }

        /// <summary>選擇選擇列Key事件</summary>
        private void lstUnSelect_KeyDown(object sender, KeyEventArgs e) {
            // Enter does the same single-row move as a double-click.
            if (e.KeyData == Keys.Enter)
                lstUnSelect_DoubleClick(lstUnSelect, EventArgs.Empty);
        }

        /// <summary>選擇選擇欄Key事件</summary>
        private void lstSelect_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyData == Keys.Enter)
                lstSelect_DoubleClick(lstSelect, EventArgs.Empty);
        }

        /// <summary>上下移動</summary>
        private void MoveButton_Click(object sender, EventArgs e) {
            if (lstSelect.SelectedIndex > -1) {
                int viewIndex = lstSelect.SelectedIndex;
                // Converts the view position to a table position. Moves work on selectTable.Rows,
                // which also holds rows hidden by a filter, so one step can pass over a hidden
                // row.
                int index = selectTable.Rows.IndexOf(selectTable.DefaultView[viewIndex].Row);
                // The moved row is a copy: the original is deleted and the copy is inserted at the
                // target position.
                DataRow newRow = this.selectTable.NewRow();
                foreach (DataColumn column in selectTable.Columns) {
                    newRow[column] = selectTable.Rows[index][column];
                }
                // Each branch below deletes the original row, which keeps its slot until
                // AcceptChanges, so the insert positions still count it.
                lstSelect.SetSelected(viewIndex, false);

                if (sender == btnTop) {
                    selectTable.Rows[index].Delete();
                    selectTable.Rows.InsertAt(newRow, 0);
                    index = 0;
                } else if (sender == btnPrev && index >= 1) {
                    selectTable.Rows[index].Delete();
                    // Moving B up in A,B,C: inserting at 0 gives B',A,B(deleted),C, which becomes
                    // B',A,C. At index 0 (Prev) or at the last row (Next) no branch runs and the
                    // table is unchanged.
                    selectTable.Rows.InsertAt(newRow, index - 1);
                    index--;
                } else if (sender == btnNext && index < (selectTable.Rows.Count - 1)) {
                    selectTable.Rows[index].Delete();
                    // Index + 2 skips the flagged original. Moving B (index 1) down in A,B,C gives
                    // A,B(deleted),C,B', which becomes A,C,B' with B' at index 2.
                    selectTable.Rows.InsertAt(newRow, index + 2);
                    index++;
                } else if (sender == btnBottom) {
                    selectTable.Rows[index].Delete();
                    selectTable.Rows.Add(newRow);
                    // Count - 2 because Count still includes the flagged original until
                    // AcceptChanges.
                    index = selectTable.Rows.Count - 2;
                }
                selectTable.AcceptChanges();
                // Clears every selection and looks for the copy in the view, so the index that is
                // reselected is the copy's visible position even under a filter.
                for (int i = 0; i < lstSelect.Items.Count; i++) {
                    lstSelect.SetSelected(i, false);
                    if (selectTable.DefaultView[i].Row == newRow)
                        index = i;
                }
                lstSelect.SetSelected(index, true);
            }
        }

        /// <summary>縮放欄位查詢區</summary>
        private void btnTurnOn_Click(object sender, EventArgs e) {
            // The button's own text serves as the expanded or collapsed state: "-" shrinks the
            // search box to 16 pixels, and "+" restores it to 72.
            switch (btnTurnOn.Text) {
                case "+":
                    gbCustomCondition.Height = 72;
                    btnTurnOn.Text = "-";
                    break;

                case "-":
                    gbCustomCondition.Height = 16;
                    btnTurnOn.Text = "+";
                    break;
            }
        }

        /// <summary>查詢欄位</summary>
        private void btnSearch_Click(object sender, EventArgs e) {
            //清空
            if (sender == btnClear)
                txtCondition.Text = "";
            //查找
            FilterColumns();
        }

        private void FilterColumns() {
            if (lstUnSelect.DataSource != null && lstSelect.DataSource != null) {
                // The CurrencyManager's list is the DataView the list box actually draws, so
                // setting RowFilter here changes what it shows.
                DataView dvUnSelect = (this.BindingContext[lstUnSelect.DataSource] as System.Windows.Forms.CurrencyManager).List as DataView;
                DataView dvSelected = (this.BindingContext[lstSelect.DataSource] as System.Windows.Forms.CurrencyManager).List as DataView;

                // Only the area chosen by the radio buttons is filtered; the other area's filter
                // is reset so it shows all its rows.
                if (rdoUnSelect.Checked) {
                    dvSelected.RowFilter = "";
                    if (txtCondition.Text == "") {
                        dvUnSelect.RowFilter = "";
                    } else {
                        // A fuzzy search for "Date" gives Text Like '%Date%'; an exact search
                        // needs the whole caption, as in Text ='Date'.
                        dvUnSelect.RowFilter = chkFuzzy.Checked ? "Text Like '%" + EscapeFilterValue(txtCondition.Text, true) + "%'" : "Text ='" + EscapeFilterValue(txtCondition.Text, false) + "'";
                    }
                } else {
                    dvUnSelect.RowFilter = "";

                    if (txtCondition.Text == "") {
                        dvSelected.RowFilter = "";
                    } else {
                        dvSelected.RowFilter = chkFuzzy.Checked ? "Text Like '%" + EscapeFilterValue(txtCondition.Text, true) + "%'" : "Text ='" + EscapeFilterValue(txtCondition.Text, false) + "'";
                    }
                }
            }
        }

        private static string EscapeFilterValue(string value, bool isLike) {
            // Null becomes "" and an empty string is returned unchanged, so the filter text stays
            // well formed.
            if (string.IsNullOrEmpty(value))
                return value ?? "";
            StringBuilder sbValue = new StringBuilder();
            foreach (char ch in value) {
                // Single quotes are doubled to stay inside the quoted literal, e.g. "O'Neil"
                // becomes "O''Neil".
                if (ch == '\'') {
                    sbValue.Append("''");
                } else if (isLike && (ch == '*' || ch == '%' || ch == '[' || ch == ']')) {
                    sbValue.Append('[').Append(ch).Append(']');
                } else {
                    sbValue.Append(ch);
                }
            }
            return sbValue.ToString();
        }

        /// <summary>送出</summary>
        private void btnOK_Click(object sender, EventArgs e) {
            StringBuilder sbSortingColumn = new StringBuilder();
            // rbDesc takes precedence; the final "D" applies only if neither radio button is
            // checked.
            string sortDirection = rbDesc.Checked ? "D" : rbAsc.Checked ? "A" : "D";
            // Reads table order, which the move buttons set, and includes rows currently hidden by
            // the search filter.
            foreach (DataRow dr in selectTable.Rows) {
                if (sbSortingColumn.ToString().Length > 0) {
                    sbSortingColumn.Append("\n");
                }
                // Chosen rows Name and Age with ascending checked give "Name|A\nAge|A"; an empty
                // list gives "".
                sbSortingColumn.Append(dr["Value"].ToString() + "|" + sortDirection);
            }
            sortingColumns = sbSortingColumn.ToString();
            // Signals confirmation with Yes, not OK, so the caller must test for Yes.
            DialogResult = DialogResult.Yes;
        }

        /// <summary>離開</summary>
        private void btnCancel_Click(object sender, EventArgs e) {
            // Leaves sortingColumns as the constructor set it, bare names with no direction
            // suffixes.
            DialogResult = DialogResult.No;
        }

        #endregion 事件處理
    }
}
