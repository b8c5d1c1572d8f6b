/*
 * Edits a grid's column collection in place: a list box bound to the collection shows each
 * column's HeaderText, and a PropertyGrid shows whichever column is selected. The top, up, down,
 * bottom, add and delete buttons share one pattern: clear the list's DataSource, change the
 * collection, rebind with DisplayMember set, then restore a selection. The constructor subscribes
 * to each column's PropertyChanged so that a header edit made in the PropertyGrid rebinds the
 * list. Closing the dialog removes those handlers, and columns are subscribed or unsubscribed as
 * they are added or deleted.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Priratec.Design.Controls;
using Priratec.Design.ResourceMng;

namespace Priratec.Design.UI
{
    /// <summary>
    /// 表格栏位集合编辑器对话框。
    /// </summary>
    public sealed class DesGridColumnEditorDialog1 : Form
    {
        #region Private Fields

        private Panel panBottom;
        private Panel panMain;
        private GroupBox gbColumns;
        private Splitter splitter1;
        private GroupBox gbProperties;
        private PropertyGrid pgControlProp;
        private FlatButton btnClose;
        private ListBox lstColumns;
        private Panel btnRightButton;
        private FlatButton btnBottom;
        private FlatButton btnNext;
        private FlatButton btnPrev;
        private FlatButton btnTop;
        private Panel panel1;
        private Panel panel2;
        private FlatButton btnAdd;
        private FlatButton btnDel;
        /// <summary>
        /// The caller's collection, stored as given; reorders, additions and deletions are applied
        /// to it directly.
        /// </summary>
        private DesGridColumnCollection columns;
        /// <summary>
        /// Used here only as the ParentGrid of columns created by the add button.
        /// </summary>
        private DesDataGrid grid;

        #endregion

        #region Constructors

        /// <summary>
        /// 初始化<see cref="DesGridColumnEditorDialog1"/>类型的新实例。
        /// </summary>
        /// <param name="columns">表格栏位集合。</param>
        /// <param name="grid">当被编辑的表格。</param>
        public DesGridColumnEditorDialog1(DesGridColumnCollection columns, DesDataGrid grid)
        {
            this.InitializeComponent();
            this.columns = columns;
            this.grid = grid;

            // These subscriptions are removed again in OnFormClosed and by the close button;
            // columns added later subscribe in btnAdd_Click.
            foreach (DesGridColumn column in this.columns)
            {
                column.PropertyChanged += new DesPropertyEventHandler(this.OnColumnPropertyChanged);
            }
        }

        #endregion

        #region Private Event Handlers

        private void OnColumnPropertyChanged(object sender, DesPropertyEventArgs e)
        {
            // Only a header change alters what the list shows, so the list is rebound to pick up
            // the new text and the prior selection index is reapplied, keeping the same column
            // selected.
            if (e.PropertyName == "HeaderText")
            {
                int index = this.lstColumns.SelectedIndex;
                this.lstColumns.DataSource = null;
                this.lstColumns.DisplayMember = "HeaderText";
                this.lstColumns.DataSource = this.columns;
                this.lstColumns.SelectedIndex = index;
            }
        }

        #endregion

        #region Private Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.panBottom = new Panel();
            this.panMain = new Panel();
            this.gbColumns = new GroupBox();
            this.lstColumns = new ListBox();
            this.btnRightButton = new Panel();
            this.splitter1 = new Splitter();
            this.gbProperties = new GroupBox();
            this.pgControlProp = new PropertyGrid();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.btnAdd = new FlatButton();
            this.btnDel = new FlatButton();
            this.btnPrev = new FlatButton();
            this.btnNext = new FlatButton();
            this.btnBottom = new FlatButton();
            this.btnTop = new FlatButton();
            this.btnClose = new FlatButton();
            this.panBottom.SuspendLayout();
            this.panMain.SuspendLayout();
            this.gbColumns.SuspendLayout();
            this.btnRightButton.SuspendLayout();
            this.gbProperties.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            //
            // panBottom
            //
            this.panBottom.BackColor = Color.FromArgb(241, 241, 241);
            this.panBottom.Controls.Add(this.btnClose);
            this.panBottom.Dock = DockStyle.Bottom;
            this.panBottom.Location = new Point(0, 322);
            this.panBottom.Name = "panBottom";
            this.panBottom.Padding = new Padding(3, 3, 12, 3);
            this.panBottom.Size = new Size(493, 32);
            this.panBottom.TabIndex = 0;
            //
            // panMain
            //
            this.panMain.BackColor = Color.FromArgb(241, 241, 241);
            this.panMain.Controls.Add(this.gbColumns);
            this.panMain.Controls.Add(this.splitter1);
            this.panMain.Controls.Add(this.gbProperties);
            this.panMain.Dock = DockStyle.Fill;
            this.panMain.Location = new Point(0, 0);
            this.panMain.Name = "panMain";
            this.panMain.Size = new Size(493, 322);
            this.panMain.TabIndex = 1;
            //
            // gbColumns
            //
            this.gbColumns.Controls.Add(this.panel2);
            this.gbColumns.Controls.Add(this.panel1);
            this.gbColumns.Controls.Add(this.btnRightButton);
            this.gbColumns.Dock = DockStyle.Fill;
            this.gbColumns.Location = new Point(0, 0);
            this.gbColumns.Name = "gbColumns";
            this.gbColumns.Size = new Size(301, 322);
            this.gbColumns.TabIndex = 2;
            this.gbColumns.TabStop = false;
            this.gbColumns.Text = "栏位";
            //
            // lstColumns
            //
            this.lstColumns.Dock = DockStyle.Fill;
            this.lstColumns.Location = new Point(0, 0);
            this.lstColumns.Name = "lstColumns";
            this.lstColumns.Size = new Size(241, 264);
            this.lstColumns.TabIndex = 2;
            //
            // btnRightButton
            //
            this.btnRightButton.BackColor = Color.FromArgb(241, 241, 241);
            this.btnRightButton.Controls.Add(this.btnPrev);
            this.btnRightButton.Controls.Add(this.btnNext);
            this.btnRightButton.Controls.Add(this.btnBottom);
            this.btnRightButton.Controls.Add(this.btnTop);
            this.btnRightButton.Dock = DockStyle.Right;
            this.btnRightButton.Location = new Point(244, 16);
            this.btnRightButton.Name = "btnRightButton";
            this.btnRightButton.Size = new Size(54, 303);
            this.btnRightButton.TabIndex = 1;
            //
            // splitter1
            //
            this.splitter1.Dock = DockStyle.Right;
            this.splitter1.Location = new Point(301, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new Size(3, 322);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            //
            // gbProperties
            //
            this.gbProperties.Controls.Add(this.pgControlProp);
            this.gbProperties.Dock = DockStyle.Right;
            this.gbProperties.Location = new Point(304, 0);
            this.gbProperties.Name = "gbProperties";
            this.gbProperties.Size = new Size(189, 322);
            this.gbProperties.TabIndex = 0;
            this.gbProperties.TabStop = false;
            this.gbProperties.Text = "属性";
            //
            // pgControlProp
            //
            this.pgControlProp.CommandsBackColor = Color.FromArgb(241, 241, 241);
            this.pgControlProp.Dock = DockStyle.Fill;
            this.pgControlProp.HelpVisible = false;
            this.pgControlProp.LineColor = SystemColors.ScrollBar;
            this.pgControlProp.Location = new Point(3, 16);
            this.pgControlProp.Name = "pgControlProp";
            this.pgControlProp.Size = new Size(183, 303);
            this.pgControlProp.TabIndex = 3;
            this.pgControlProp.ToolbarVisible = false;
            //
            // panel1
            //
            this.panel1.Controls.Add(this.btnAdd);
            this.panel1.Controls.Add(this.btnDel);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(3, 287);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(241, 32);
            this.panel1.TabIndex = 3;
            //
            // panel2
            //
            this.panel2.Controls.Add(this.lstColumns);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(3, 16);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(241, 271);
            this.panel2.TabIndex = 4;
            //
            // btnAdd
            //
            this.btnAdd.BackColor = Color.FromArgb(0, 189, 222, 231);
            this.btnAdd.Location = new Point(9, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(75, 26);
            this.btnAdd.TabIndex = 28;
            this.btnAdd.Text = "新增";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            //
            // btnDel
            //
            this.btnDel.BackColor = Color.FromArgb(0, 189, 222, 231);
            this.btnDel.Location = new Point(90, 3);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new Size(75, 26);
            this.btnDel.TabIndex = 29;
            this.btnDel.Text = "删除";
            this.btnDel.UseVisualStyleBackColor = false;
            this.btnDel.Click += new EventHandler(this.btnDel_Click);
            //
            // btnPrev
            //
            this.btnPrev.BackColor = Color.FromArgb(0, 189, 222, 231);
            this.btnPrev.Location = new Point(6, 104);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new Size(41, 26);
            this.btnPrev.TabIndex = 28;
            this.btnPrev.Text = "上移";
            this.btnPrev.UseVisualStyleBackColor = false;
            this.btnPrev.Click += new EventHandler(this.btnPrev_Click);
            //
            // btnNext
            //
            this.btnNext.BackColor = Color.FromArgb(0, 189, 222, 231);
            this.btnNext.Location = new Point(6, 136);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new Size(41, 26);
            this.btnNext.TabIndex = 29;
            this.btnNext.Text = "下移";
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            //
            // btnBottom
            //
            this.btnBottom.BackColor = Color.FromArgb(0, 189, 222, 231);
            this.btnBottom.Location = new Point(6, 176);
            this.btnBottom.Name = "btnBottom";
            this.btnBottom.Size = new Size(41, 26);
            this.btnBottom.TabIndex = 30;
            this.btnBottom.Text = "底端";
            this.btnBottom.UseVisualStyleBackColor = false;
            this.btnBottom.Click += new EventHandler(this.btnBottom_Click);
            //
            // btnTop
            //
            this.btnTop.BackColor = Color.FromArgb(0, 189, 222, 231);
            this.btnTop.Location = new Point(6, 64);
            this.btnTop.Name = "btnTop";
            this.btnTop.Size = new Size(41, 26);
            this.btnTop.TabIndex = 27;
            this.btnTop.Text = "顶端";
            this.btnTop.UseVisualStyleBackColor = false;
            this.btnTop.Click += new EventHandler(this.btnTop_Click);
            //
            // btnClose
            //
            this.btnClose.Dock = DockStyle.Right;
            this.btnClose.Location = new Point(406, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 26);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new EventHandler(this.btnOK_Click);
            //
            // DesGridColumnEditorDialog1
            //
            this.BackColor = Color.FromArgb(241, 241, 241);
            this.ClientSize = new Size(493, 354);
            this.Controls.Add(this.panMain);
            this.Controls.Add(this.panBottom);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "DesGridColumnEditorDialog1";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "栏位编辑器";
            this.panBottom.ResumeLayout(false);
            this.panMain.ResumeLayout(false);
            this.gbColumns.ResumeLayout(false);
            this.btnRightButton.ResumeLayout(false);
            this.gbProperties.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// 当<see cref="Form.Load"/>事件发生时激发此事件。
        /// </summary>
        /// <param name="e">事件参数。</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.Text = CResourceManager.GetValue("DESGRIDCOLUMNEDITORDIALOG.TEXT");
            this.gbColumns.Text = CResourceManager.GetValue("DESGRIDCOLUMNEDITORDIALOG.COLUMNTEXT");
            this.gbProperties.Text = CResourceManager.GetValue("DESGRIDCOLUMNEDITORDIALOG.PROPERTYTEXT");
            this.btnBottom.Text = CResourceManager.GetValue("DESGRIDCOLUMNEDITORDIALOG.BOTTOMBUTTONTEXT");
            this.btnNext.Text = CResourceManager.GetValue("DESGRIDCOLUMNEDITORDIALOG.NEXTBUTTONTEXT");
            this.btnPrev.Text = CResourceManager.GetValue("DESGRIDCOLUMNEDITORDIALOG.PREVBUTTONTEXT");
            this.btnTop.Text = CResourceManager.GetValue("DESGRIDCOLUMNEDITORDIALOG.TOPBUTTONTEXT");
            this.btnAdd.Text = CResourceManager.GetValue("DESGRIDCOLUMNEDITORDIALOG.ADDBUTTONTEXT");
            this.btnDel.Text = CResourceManager.GetValue("DESGRIDCOLUMNEDITORDIALOG.DELBUTTONTEXT");
            this.btnClose.Text = CResourceManager.GetValue("DESGRIDCOLUMNEDITORDIALOG.CLOSEBUTTONTEXT");
            // DataSource is cleared and the selection handler removed before being re-added, so a
            // repeated Load does not stack a second handler; with a null collection the list stays
            // empty and the PropertyGrid is never fed.
            this.lstColumns.DataSource = null;            
            this.lstColumns.SelectedIndexChanged -= new EventHandler(this.lstColumns_SelectedIndexChanged);
            if (this.columns != null)
            {
                this.lstColumns.SelectedIndexChanged += new EventHandler(this.lstColumns_SelectedIndexChanged);
                this.lstColumns.DisplayMember = "HeaderText";
                this.lstColumns.DataSource = this.columns;
            }
        }

        /// <summary>
        /// 当<see cref="Form.FormClosed"/>事件发生时激发此事件。
        /// </summary>
        /// <param name="e">事件参数。</param>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Removing a handler that is not attached does nothing, so unsubscribing here after
            // the close button already did so is harmless.
            foreach (DesGridColumn column in this.columns)
            {
                column.PropertyChanged -= new DesPropertyEventHandler(this.OnColumnPropertyChanged);
            }

            base.OnFormClosed(e);
        }

        #endregion

        private void lstColumns_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Edits made in the PropertyGrid act on the selected column object itself; a null
            // SelectedItem leaves the grid empty.
            this.pgControlProp.SelectedObject = this.lstColumns.SelectedItem;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            foreach (DesGridColumn column in this.columns)
            {
                column.PropertyChanged -= new DesPropertyEventHandler(this.OnColumnPropertyChanged);
            }

            this.Close();
        }

        private void btnTop_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 with no selection and 0 for the first item, so both cases skip
            // the move. For example, with [A,B,C,D] and C selected, C is removed and then inserted
            // at 0, giving [C,A,B,D] with index 0 selected.
            if (this.lstColumns.SelectedIndex > 0)
            {
                DesGridColumn column = this.lstColumns.SelectedItem as DesGridColumn;
                
                // The list is unbound first so it is not tracking the collection while the column
                // is briefly out of it.
                this.lstColumns.DataSource = null;
                this.columns.Remove(column);
                this.columns.Insert(0, column);
                this.lstColumns.DisplayMember = "HeaderText";
                this.lstColumns.DataSource = this.columns;
                this.lstColumns.SelectedIndex = 0;
            }
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            if (this.lstColumns.SelectedIndex > 0)
            {
                // The target index is taken before removal. With [A,B,C,D] and C at 2, the index
                // is 1; after C is removed, inserting at 1 yields [A,C,B,D].
                int index = this.lstColumns.SelectedIndex - 1;
                DesGridColumn column = this.lstColumns.SelectedItem as DesGridColumn;
               
                this.lstColumns.DataSource = null;
                this.columns.Remove(column);
                this.columns.Insert(index, column);
                this.lstColumns.DisplayMember = "HeaderText";
                this.lstColumns.DataSource = this.columns;
                this.lstColumns.SelectedIndex = index;
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // The guard excludes both no selection and the last item. Because the column is
            // removed first, inserting at SelectedIndex + 1 places it after its old neighbour:
            // with [A,B,C,D] and B at 1, removal leaves [A,C,D], and inserting at 2 gives
            // [A,C,B,D].
            if ((-1 < this.lstColumns.SelectedIndex) && (this.lstColumns.SelectedIndex < this.columns.Count - 1))
            {
                int index = this.lstColumns.SelectedIndex + 1;
                DesGridColumn column = this.lstColumns.SelectedItem as DesGridColumn;
               
                this.lstColumns.DataSource = null;
                this.columns.Remove(column);
                this.columns.Insert(index, column);
                this.lstColumns.DisplayMember = "HeaderText";
                this.lstColumns.DataSource = this.columns;
                this.lstColumns.SelectedIndex = index;
            }
        }

        private void btnBottom_Click(object sender, EventArgs e)
        {
            if ((-1 < this.lstColumns.SelectedIndex) && (this.lstColumns.SelectedIndex < this.columns.Count - 1))
            {
                DesGridColumn column = this.lstColumns.SelectedItem as DesGridColumn;
              
                this.lstColumns.DataSource = null;
                this.columns.Remove(column);
                // Add appends, so after the removal the column ends up last; the guard has already
                // skipped the case where it was last.
                this.columns.Add(column);
                this.lstColumns.DisplayMember = "HeaderText";
                this.lstColumns.DataSource = this.columns;
                this.lstColumns.SelectedIndex = this.columns.Count - 1;
            }
        }
  
        private void btnAdd_Click(object sender, EventArgs e)
        {
            this.lstColumns.DataSource = null;
            DesGridTextBoxColumn column = new DesGridTextBoxColumn();
            
            // Finds the lowest free suffix: if Contains reports desGridColumn1 and desGridColumn2
            // as taken, i ends at 3, and the column is named desGridColumn3 with a header numbered
            // 3.
            int i = 1;
            while (columns.Contains("desGridColumn"+i.ToString()))
                i++;
            column.ColumnName = "desGridColumn" + i.ToString();
            column.HeaderText = "标题" + i.ToString();
            column.Width = 50;
            column.Visible = true;
            column.Enabled = true;
            column.Virtual = true;
            column.ParentGrid = this.grid;
            this.columns.Add(column);
           
            this.lstColumns.DisplayMember = "HeaderText";
            this.lstColumns.DataSource = this.columns;
            this.lstColumns.SelectedIndex = this.columns.Count - 1;
            // The new column is subscribed last, so later header edits to it also rebind the list,
            // like the columns attached in the constructor.
            column.PropertyChanged += new DesPropertyEventHandler(this.OnColumnPropertyChanged);
        }
       
        private void btnDel_Click(object sender, EventArgs e)
        {
            if (this.lstColumns.SelectedIndex > -1)
            {
                 DesGridColumn column = this.lstColumns.SelectedItem as DesGridColumn;
                 this.lstColumns.DataSource = null;
                 this.columns.Remove(column);
                 // The removed column is unsubscribed so its later changes no longer reach this
                 // dialog.
                 column.PropertyChanged -= new DesPropertyEventHandler(this.OnColumnPropertyChanged);
                 this.lstColumns.DisplayMember = "HeaderText";
                 this.lstColumns.DataSource = this.columns;
                 // After a delete, the last remaining column is selected; when the collection is
                 // now empty, Count - 1 is -1, which leaves nothing selected.
                 this.lstColumns.SelectedIndex = this.columns.Count - 1;
                
                this.lstColumns.DataSource = null;
                this.lstColumns.DisplayMember = "HeaderText";
                this.lstColumns.DataSource = this.columns;
                this.lstColumns.SelectedIndex = this.columns.Count - 1;
            } 
        }
    }
}
