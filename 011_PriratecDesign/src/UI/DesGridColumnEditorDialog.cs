/*
 * Modal form that lists a DesGridColumnCollection by HeaderText, shows the selected column in a
 * PropertyGrid for direct editing, and reorders columns with top, up, down and bottom buttons. The
 * collection passed to the constructor is edited in place and never copied. Property changes and
 * new orderings therefore reach the caller as they happen, and there is no save or cancel step.
 * OnLoad swaps the built-in labels for localized text and binds the list. Each reorder handler
 * unbinds the list, moves the column inside the collection, rebinds the list and reselects the
 * column.
 */
using System;
using System.Collections.Generic;
using Priratec.Design.Controls;
using System.Windows.Forms;
using System.Drawing;
using Priratec.Design.Xml;
using Priratec.Design.ResourceMng;

namespace Priratec.Design.UI
{
    /// <summary>
    /// Des栏位编辑器Dialog
    /// </summary>
    public sealed class DesGridColumnEditorDialog : Form
    {
        #region Fields
        /// <summary>
        /// 底容器
        /// </summary>
        private Panel panBottom;

        /// <summary>
        /// 主容器
        /// </summary>
        private Panel panMain;

        /// <summary>
        /// 属性表组
        /// </summary>
        private GroupBox gbProperties;

        /// <summary>
        /// 分割条
        /// </summary>
        private Splitter splitter1;

        /// <summary>
        /// 表格列组
        /// </summary>
        private GroupBox gbColumns;

        /// <summary>
        /// 属性控制器
        /// </summary>
        private PropertyGrid pgControlProp;

        /// <summary>
        /// 取消按钮
        /// </summary>
        private FlatButton btnClose;

        /// <summary>
        /// 栏位列表
        /// </summary>
        private ListBox lstColumns;

        /// <summary>
        /// 按钮容器
        /// </summary>
        private Panel btnRightButton;

        /// <summary>
        /// Reorder buttons; their Click handlers move the selected column up one, down one, to the
        /// bottom or to the top.
        /// </summary>
        private FlatButton btnPrev;
        private FlatButton btnNext;
        private FlatButton btnBottom;
        private FlatButton btnTop;

        /// <summary>
        /// 栏位
        /// </summary>
        private DesGridColumnCollection m_listColumns;
        #endregion

        #region Constructors
        /// <summary>
        /// 构造函数
        /// 默认构造
        /// </summary>
        public DesGridColumnEditorDialog(DesGridColumnCollection columns)
        {
            // The layout is built before the collection is stored, and binding waits until OnLoad.
            this.InitializeComponent();
            this.m_listColumns = columns;
        }
        #endregion

        #region Methods and delegate
        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitializeComponent()
        {
            this.panBottom = new Panel();
            this.btnClose = new FlatButton();
            this.panMain = new Panel();
            this.gbProperties = new GroupBox();
            this.splitter1 = new Splitter();
            this.gbColumns = new GroupBox();
            this.pgControlProp = new PropertyGrid();
            this.btnRightButton = new Panel();
            this.lstColumns = new ListBox();
            this.btnPrev = new FlatButton();
            this.btnNext = new FlatButton();
            this.btnBottom = new FlatButton();
            this.btnTop = new FlatButton();
            this.panBottom.SuspendLayout();
            this.panMain.SuspendLayout();
            this.gbColumns.SuspendLayout();
            this.gbProperties.SuspendLayout();
            this.btnRightButton.SuspendLayout();
            this.SuspendLayout();
            //
            //panBottom
            //
            this.panBottom.BackColor = Color.FromArgb(241, 241, 241);
            this.panBottom.Controls.Add(btnClose);
            this.panBottom.Dock = DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 322);
            this.panBottom.Name = "panBottom";
            this.panBottom.Padding = new Padding(3, 3, 12, 3);
            this.panBottom.Size = new System.Drawing.Size(493, 32);
            this.panBottom.TabIndex = 0;
            //
            //btnClose
            //
            this.btnClose.Dock = DockStyle.Right;
            this.btnClose.Location = new System.Drawing.Point(406, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 26);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new EventHandler(btnClose_Click);
            //
            //panMain
            //
            this.panMain.BackColor = Color.FromArgb(241, 241, 241);
            this.panMain.Controls.Add(this.gbColumns);
            this.panMain.Controls.Add(this.splitter1);
            this.panMain.Controls.Add(this.gbProperties);
            this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMain.Location = new System.Drawing.Point(0, 0);
            this.panMain.Name = "panMain";
            this.panMain.Size = new System.Drawing.Size(493, 322);
            this.panMain.TabIndex = 1;
            //
            //gbColumns
            //
            this.gbColumns.Controls.Add(this.lstColumns);
            this.gbColumns.Controls.Add(btnRightButton);
            this.gbColumns.Dock = DockStyle.Fill;
            this.gbColumns.Location = new System.Drawing.Point(0, 0);
            this.gbColumns.Name = "gbColumns";
            this.gbColumns.Size = new System.Drawing.Size(301, 322);
            this.gbColumns.TabIndex = 2;
            this.gbColumns.TabStop = false;
            this.gbColumns.Text = "栏位";
            //
            //gbProperties
            //
            this.gbProperties.Controls.Add(this.pgControlProp);
            this.gbProperties.Dock = System.Windows.Forms.DockStyle.Right;
            this.gbProperties.Location = new System.Drawing.Point(304, 0);
            this.gbProperties.Name = "gbProperties";
            this.gbProperties.Size = new System.Drawing.Size(189, 322);
            this.gbProperties.TabIndex = 0;
            this.gbProperties.TabStop = false;
            this.gbProperties.Text = "属性";
            //
            //pgControlProp
            //
            this.pgControlProp.CommandsBackColor = Color.FromArgb(241, 241, 241);
            this.pgControlProp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgControlProp.HelpVisible = false;
            this.pgControlProp.LineColor = SystemColors.ScrollBar;
            this.pgControlProp.Location = new System.Drawing.Point(3, 16);
            this.pgControlProp.Name = "pgControlProp";
            this.pgControlProp.Size = new System.Drawing.Size(183, 303);
            this.pgControlProp.TabIndex = 3;
            this.pgControlProp.ToolbarVisible = false;
            //
            //splitter1
            //
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter1.Location = new System.Drawing.Point(301, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 322);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            //
            //btnRightButton
            //
            this.btnRightButton.BackColor = Color.FromArgb(241, 241, 241);
            this.btnRightButton.Controls.Add(this.btnTop);
            this.btnRightButton.Controls.Add(this.btnPrev);
            this.btnRightButton.Controls.Add(this.btnNext);
            this.btnRightButton.Controls.Add(this.btnBottom);
            this.btnRightButton.Dock = DockStyle.Right;
            this.btnRightButton.Location = new System.Drawing.Point(244, 16);
            this.btnRightButton.Name = "btnRightButton";
            this.btnRightButton.Size = new System.Drawing.Size(54, 303);
            this.btnRightButton.TabIndex = 1;
            //
            //lstColumns
            //
            this.lstColumns.Dock = DockStyle.Fill;
            this.lstColumns.Location = new System.Drawing.Point(3, 16);
            this.lstColumns.Name = "lstColumns";
            this.lstColumns.Size = new System.Drawing.Size(241, 303);
            this.lstColumns.TabIndex = 2;
            //
            //btnPrev
            //
            this.btnPrev.BackColor = Color.FromArgb(0, 189, 222, 231);
            this.btnPrev.Location = new System.Drawing.Point(6, 104);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(41, 26);
            this.btnPrev.TabIndex = 28;
            this.btnPrev.Text = "上移";
            this.btnPrev.UseVisualStyleBackColor = false;
            this.btnPrev.Click += new EventHandler(this.ColumnPrev_Click);
            //
            //btnNext
            //
            this.btnNext.BackColor = Color.FromArgb(0, 189, 222, 231);
            this.btnNext.Location = new System.Drawing.Point(6, 136);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(41, 26);
            this.btnNext.TabIndex = 29;
            this.btnNext.Text = "下移";
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new EventHandler(this.ColumnNext_Click);
            //
            //btnBottom
            //
            this.btnBottom.BackColor = Color.FromArgb(0, 189, 222, 231);
            this.btnBottom.Location = new System.Drawing.Point(6, 176);
            this.btnBottom.Name = "btnBottom";
            this.btnBottom.Size = new System.Drawing.Size(41, 26);
            this.btnBottom.TabIndex = 30;
            this.btnBottom.Text = "底端";
            this.btnBottom.UseVisualStyleBackColor = false;
            this.btnBottom.Click += new EventHandler(btnBottom_Click);
            //
            //btnTop
            //
            this.btnTop.BackColor = Color.FromArgb(0, 189, 222, 231);
            this.btnTop.Location = new System.Drawing.Point(6, 64);
            this.btnTop.Name = "btnTop";
            this.btnTop.Size = new System.Drawing.Size(41, 26);
            this.btnTop.TabIndex = 27;
            this.btnTop.Text = "顶端";
            this.btnTop.UseVisualStyleBackColor = false;
            this.btnTop.Click += new EventHandler(this.btnTop_Click);
            //
            //DesGridColumnEditorDialog
            //
            this.BackColor = Color.FromArgb(241, 241, 241);
            this.ClientSize = new System.Drawing.Size(493, 354);
            this.Controls.Add(this.panMain);
            this.Controls.Add(this.panBottom);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "DesGridColumnEditorDialog";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "栏位编辑器";
            this.panBottom.ResumeLayout(false);
            this.panMain.ResumeLayout(false);
            this.gbColumns.ResumeLayout(false);
            this.gbProperties.ResumeLayout(false);
            this.btnRightButton.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 装载事件
        /// </summary>
        /// <param name="e">装载事件参数</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Each label set in InitializeComponent is replaced here. When no resource entry
            // exists, GetValue returns the key, so the key text itself appears as the label.
            this.Text = CResourceManager.GetValue("DESGRIDCOLUMNEDITORDIALOG.TEXT");
            this.gbColumns.Text = CResourceManager.GetValue("DESGRIDCOLUMNEDITORDIALOG.COLUMNTEXT");
            this.gbProperties.Text = CResourceManager.GetValue("DESGRIDCOLUMNEDITORDIALOG.PROPERTYTEXT");
            this.btnBottom.Text = CResourceManager.GetValue("DESGRIDCOLUMNEDITORDIALOG.BOTTOMBUTTONTEXT");
            this.btnNext.Text = CResourceManager.GetValue("DESGRIDCOLUMNEDITORDIALOG.NEXTBUTTONTEXT");
            this.btnPrev.Text = CResourceManager.GetValue("DESGRIDCOLUMNEDITORDIALOG.PREVBUTTONTEXT");
            this.btnTop.Text = CResourceManager.GetValue("DESGRIDCOLUMNEDITORDIALOG.TOPBUTTONTEXT");
            this.btnClose.Text = CResourceManager.GetValue("DESGRIDCOLUMNEDITORDIALOG.CLOSEBUTTONTEXT");

            // Clearing the binding and detaching the handler first means the list is bound, and
            // the handler subscribed, at most once.
            this.lstColumns.DataSource = null;
            this.lstColumns.SelectedIndexChanged -= new EventHandler(lstControls_SelectedValueChanged);
            // With a null collection the list stays empty and SelectedIndex stays -1, so every
            // reorder handler's guard fails.
            if (this.m_listColumns != null)
            {

                this.lstColumns.SelectedIndexChanged += new EventHandler(lstControls_SelectedValueChanged);
                // DisplayMember is set before DataSource, so items show their HeaderText from the
                // first binding.
                this.lstColumns.DisplayMember = "HeaderText";
                this.lstColumns.DataSource = this.m_listColumns;
            }            
        }

        void lstControls_SelectedValueChanged(object sender, EventArgs e)
        {
            // The grid edits the selected DesGridColumn object itself, so changes land in the
            // caller's collection at once.
            this.pgControlProp.SelectedObject = this.lstColumns.SelectedItem;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnTop_Click(object sender, EventArgs e)
        {
            // Index 0 is already the top and -1 means nothing is selected; in both cases nothing
            // happens.
            if (this.lstColumns.SelectedIndex > 0)
            {
                DesGridColumn _objActiveColumn = this.lstColumns.SelectedItem as DesGridColumn;
                // The binding is dropped before the collection changes and restored afterwards, so
                // the ListBox reads the reordered collection afresh. Every reorder handler follows
                // this same sequence.
                this.lstColumns.DataSource = null;
                this.m_listColumns.Remove(_objActiveColumn);

                this.m_listColumns.Insert(0, _objActiveColumn);
                this.lstColumns.DisplayMember = "HeaderText";
                this.lstColumns.DataSource = this.m_listColumns;
                // Reselecting keeps the moved column highlighted at its new place.
                this.lstColumns.SelectedIndex = 0;
            }
        }

        private void ColumnPrev_Click(object sender, EventArgs e)
        {
            if (this.lstColumns.SelectedIndex > 0)
            {
                // Example: with [A, B, C, D] and C selected at index 2, removing C gives [A, B,
                // D]. Inserting it at 1 gives [A, C, B, D], and index 1 is selected.
                int _intPreInex = this.lstColumns.SelectedIndex - 1;
                DesGridColumn _objActiveColumn = this.lstColumns.SelectedItem as DesGridColumn;
                this.lstColumns.DataSource = null;
                this.m_listColumns.Remove(_objActiveColumn);

                this.m_listColumns.Insert(_intPreInex, _objActiveColumn);
                this.lstColumns.DisplayMember = "HeaderText";
                this.lstColumns.DataSource = this.m_listColumns;
                this.lstColumns.SelectedIndex = _intPreInex;
            }
        }

        private void ColumnNext_Click(object sender, EventArgs e)
        {
            // The last column has nowhere lower to go, so only indexes 0 to Count - 2 move. With
            // nothing selected, the -1 check ends the handler before the collection is touched.
            if ((this.lstColumns.SelectedIndex > -1) && (this.lstColumns.SelectedIndex < this.m_listColumns.Count - 1))
            {
                // Inserting at index + 1 after the removal moves the column past exactly one
                // neighbour: B at index 1 in [A, B, C, D] gives [A, C, B, D].
                int _intNexInex = this.lstColumns.SelectedIndex + 1;
                DesGridColumn _objActiveColumn = this.lstColumns.SelectedItem as DesGridColumn;
                this.lstColumns.DataSource = null;
                this.m_listColumns.Remove(_objActiveColumn);

                this.m_listColumns.Insert(_intNexInex, _objActiveColumn);
                this.lstColumns.DisplayMember = "HeaderText";
                this.lstColumns.DataSource = this.m_listColumns;
                this.lstColumns.SelectedIndex = _intNexInex;
            }
        }

        private void btnBottom_Click(object sender, EventArgs e)
        {
            // Same bounds as moving down: the last column, or no selection, does nothing.
            if ((this.lstColumns.SelectedIndex > -1) && (this.lstColumns.SelectedIndex < this.m_listColumns.Count - 1))
            {
                DesGridColumn _objActiveColumn = this.lstColumns.SelectedItem as DesGridColumn;
                this.lstColumns.DataSource = null;
                this.m_listColumns.Remove(_objActiveColumn);

                // Add appends, so the column ends up at Count - 1, the index selected below.
                this.m_listColumns.Add(_objActiveColumn);
                this.lstColumns.DisplayMember = "HeaderText";
                this.lstColumns.DataSource = this.m_listColumns;
                this.lstColumns.SelectedIndex = this.m_listColumns.Count - 1;
            }
        }
        #endregion
    }
}
