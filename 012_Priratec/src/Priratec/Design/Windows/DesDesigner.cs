/*
 * Hosts a form-layout editor: a DesDiagram preview in the centre, with a property grid, a flat
 * control list and a data-table list on the right. LoadContainer must run first. It resets undo
 * history, flattens the container tree into the control list that feeds the combo box, and loads
 * the container's data set. Diagram, combo box and property grid are kept in step through
 * selection events. Mouse, key and menu handlers then change the tree, the flat list and the combo
 * box together and repaint the diagram. Table add, edit, delete and import raise public events
 * first; a handler can set Handle so the built-in dialog or removal is skipped.
 */
namespace Priratec.Design.Windows
{
    using App.Design;
    using Priratec.Design;
    using Priratec.Design.Controls;
    using Priratec.Design.Data;
    using Priratec.Design.ResourceMng;
    using Priratec.Design.UI;
    using Priratec.Windows.Forms;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Designer surface. Nearly every handler reads the flat control list, so LoadContainer with a
    /// non-null container is a precondition for editing controls. The toolbox form is created in
    /// OnLoad, so placing controls by mouse needs the control to have loaded.
    /// </summary>
    public class DesDesigner : CContainer
    {
        /// <summary>
        /// Right-click menu for the diagram; OnSelectedControlChanged clears and rebuilds it for
        /// every selection.
        /// </summary>
        private CContextMenu commonPopMenu;
        /// <summary>
        /// Flat list of every collected control, in CollectControls order; new or pasted controls
        /// are appended at the end, so "Count - 1" selects the newest one.
        /// </summary>
        private DesControlCollection controls;
        /// <summary>
        /// Undo history tied to the loaded container; LoadContainer stops and replaces it on each
        /// load.
        /// </summary>
        private DesHistory history;
        private ToolboxForm toolboxForm;
        private CPanel cPanel2;
        private CGroupBox gbDataSource;
        private CGroupBox gbPropertiesView;
        private PropertyGrid pgControlProp;
        private CComboBox cmbControlList;
        private CSplitter cSplitter1;
        private Splitter splitter2;
        private CPanel cPanel1;
        private DesDiagram desViewer;
        private CListBox lstDataTable;
        private CContextMenu tablePopMenu;
        /// <summary>
        /// Requested toolbox visibility; it is stored even before the toolbox form exists and is
        /// applied in OnLoad.
        /// </summary>
        private bool toolbarVisible;
        private ToolStrip toolStrip1;
        private ToolStripButton tsbLeft;
        private ToolStripButton tsbCenter;
        private ToolStripButton tsbRight;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsbTop;
        private ToolStripButton tsbMiddle;
        private ToolStripButton tsbBottom;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsbSameWidth;
        private ToolStripButton tsbSameHeight;
        private ToolStripButton tsbSameSize;
        private CPanel cPanel4;
        private CPanel cPanel3;
        private CButtonXP btnDelTable;
        private CButtonXP btnSetRelation;
        private CButtonXP btnAddTable;
        private CPanel cPanel5;
        /// <summary>
        /// Data set of the loaded container, set only when that container implements
        /// IDesDataSourceControl.
        /// </summary>
        private DesDataSet desDataSet;
        /// <summary>
        /// Backing delegates for the table events; each handler chain is invoked directly and then
        /// its Handle flag is read.
        /// </summary>
        private DesDataTableEventHandler addTable;
        private DesDataTableEventHandler modifyTable;
        private DesDataTableEventHandler deleteTable;
        private DesDataTableEventHandler importTable;
        private System.Drawing.Font font = System.Windows.Forms.Control.DefaultFont;

        /// <summary>
        /// Raised by OnAddTableClick after the new table has already been added to the data set. If
        /// a handler sets Handle, the table stays in the set and the list is not refreshed.
        /// </summary>
        public event DesDataTableEventHandler AddTable
        {
            // Lock-free subscribe: combine against a snapshot, then swap only if the field still
            // holds that snapshot; if another thread changed it meanwhile, retry with the value
            // CompareExchange returned.
            add
            {
                DesDataTableEventHandler previous;
                DesDataTableEventHandler current = this.addTable;
                do
                {
                    previous = current;
                    DesDataTableEventHandler updated = (DesDataTableEventHandler) Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange<DesDataTableEventHandler>(ref this.addTable, updated, previous);
                }
                while (current != previous);
            }
            // Same compare-and-retry loop as add, using Delegate.Remove so a concurrent change is
            // never overwritten.
            remove
            {
                DesDataTableEventHandler previous;
                DesDataTableEventHandler current = this.addTable;
                do
                {
                    previous = current;
                    DesDataTableEventHandler updated = (DesDataTableEventHandler) Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange<DesDataTableEventHandler>(ref this.addTable, updated, previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Raised by DeleteSelectedTable after the user confirms. Setting Handle stops the built-in
        /// removal from the data set; the add/remove accessors use the same retry loop as AddTable.
        /// </summary>
        public event DesDataTableEventHandler DeleteTable
        {
            add
            {
                DesDataTableEventHandler previous;
                DesDataTableEventHandler current = this.deleteTable;
                do
                {
                    previous = current;
                    DesDataTableEventHandler updated = (DesDataTableEventHandler) Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange<DesDataTableEventHandler>(ref this.deleteTable, updated, previous);
                }
                while (current != previous);
            }
            remove
            {
                DesDataTableEventHandler previous;
                DesDataTableEventHandler current = this.deleteTable;
                do
                {
                    previous = current;
                    DesDataTableEventHandler updated = (DesDataTableEventHandler) Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange<DesDataTableEventHandler>(ref this.deleteTable, updated, previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Raised by the import button with a null table. Handle is never read here, so import does
        /// nothing unless some subscriber acts.
        /// </summary>
        public event DesDataTableEventHandler ImportTable
        {
            add
            {
                DesDataTableEventHandler previous;
                DesDataTableEventHandler current = this.importTable;
                do
                {
                    previous = current;
                    DesDataTableEventHandler updated = (DesDataTableEventHandler) Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange<DesDataTableEventHandler>(ref this.importTable, updated, previous);
                }
                while (current != previous);
            }
            remove
            {
                DesDataTableEventHandler previous;
                DesDataTableEventHandler current = this.importTable;
                do
                {
                    previous = current;
                    DesDataTableEventHandler updated = (DesDataTableEventHandler) Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange<DesDataTableEventHandler>(ref this.importTable, updated, previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Raised by EditSelectedTable before the built-in DataTableEditorForm opens; setting
        /// Handle skips the dialog and the list refresh.
        /// </summary>
        public event DesDataTableEventHandler ModifyTable
        {
            add
            {
                DesDataTableEventHandler previous;
                DesDataTableEventHandler current = this.modifyTable;
                do
                {
                    previous = current;
                    DesDataTableEventHandler updated = (DesDataTableEventHandler) Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange<DesDataTableEventHandler>(ref this.modifyTable, updated, previous);
                }
                while (current != previous);
            }
            remove
            {
                DesDataTableEventHandler previous;
                DesDataTableEventHandler current = this.modifyTable;
                do
                {
                    previous = current;
                    DesDataTableEventHandler updated = (DesDataTableEventHandler) Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange<DesDataTableEventHandler>(ref this.modifyTable, updated, previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Subscribers attach straight to the diagram's event, so they are called next to this
        /// class's own OnSelectedControlChanged handler.
        /// </summary>
        public event EventHandler SelectedControlChanged
        {
            add
            {
                this.desViewer.SelectedControlChanged += value;
            }
            remove
            {
                this.desViewer.SelectedControlChanged -= value;
            }
        }

        /// <summary>
        /// The diagram stays hidden and the control list and history stay null until LoadContainer
        /// is called.
        /// </summary>
        public DesDesigner()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Builds the layout: a right panel with the property group (combo box over the grid) and a
        /// hidden data-source group, a splitter, and a centre panel with the alignment toolbar over
        /// a scrollable, initially hidden diagram. The combo box's SelectedIndexChanged is wired
        /// only by LoadContainer. The fixed texts set here are replaced by localized resources in
        /// OnLoad.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DesDesigner));
            this.commonPopMenu = new CContextMenu();
            this.cPanel2 = new CPanel();
            this.gbPropertiesView = new CGroupBox();
            this.pgControlProp = new PropertyGrid();
            this.cmbControlList = new CComboBox();
            this.cSplitter1 = new CSplitter();
            this.gbDataSource = new CGroupBox();
            this.cPanel4 = new CPanel();
            this.lstDataTable = new CListBox();
            this.cPanel3 = new CPanel();
            this.btnSetRelation = new CButtonXP();
            this.btnAddTable = new CButtonXP();
            this.btnDelTable = new CButtonXP();
            this.splitter2 = new Splitter();
            this.cPanel1 = new CPanel();
            this.toolStrip1 = new ToolStrip();
            this.tsbLeft = new ToolStripButton();
            this.tsbCenter = new ToolStripButton();
            this.tsbRight = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tsbTop = new ToolStripButton();
            this.tsbMiddle = new ToolStripButton();
            this.tsbBottom = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.tsbSameWidth = new ToolStripButton();
            this.tsbSameHeight = new ToolStripButton();
            this.tsbSameSize = new ToolStripButton();
            this.tablePopMenu = new CContextMenu();
            this.cPanel5 = new CPanel();
            this.desViewer = new DesDiagram();
            this.cPanel2.SuspendLayout();
            this.gbPropertiesView.SuspendLayout();
            this.gbDataSource.SuspendLayout();
            this.cPanel4.SuspendLayout();
            this.cPanel3.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.cPanel5.SuspendLayout();
            base.SuspendLayout();
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = Color.FromArgb(241, 241, 241);
            this.cPanel2.Controls.Add(this.gbPropertiesView);
            this.cPanel2.Controls.Add(this.cSplitter1);
            this.cPanel2.Controls.Add(this.gbDataSource);
            this.cPanel2.Dock = DockStyle.Right;
            this.cPanel2.Location = new Point(452, 0);
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.Size = new Size(260, 488);
            this.cPanel2.TabIndex = 5;
            // 
            // gbPropertiesView
            // 
            this.gbPropertiesView.Controls.Add(this.pgControlProp);
            this.gbPropertiesView.Controls.Add(this.cmbControlList);
            this.gbPropertiesView.Dock = DockStyle.Fill;
            this.gbPropertiesView.Location = new Point(0, 0);
            this.gbPropertiesView.Name = "gbPropertiesView";
            this.gbPropertiesView.Size = new Size(260, 223);
            this.gbPropertiesView.TabIndex = 4;
            this.gbPropertiesView.TabStop = false;
            this.gbPropertiesView.Text = "属性";
            // 
            // pgControlProp
            // 
            this.pgControlProp.CommandsBackColor = Color.FromArgb(241, 241, 241);
            this.pgControlProp.Dock = DockStyle.Fill;
            this.pgControlProp.HelpVisible = false;
            this.pgControlProp.LineColor = SystemColors.ScrollBar;
            this.pgControlProp.Location = new Point(3, 44);
            this.pgControlProp.Name = "pgControlProp";
            this.pgControlProp.Size = new Size(254, 176);
            this.pgControlProp.TabIndex = 2;
            this.pgControlProp.PropertyValueChanged += new PropertyValueChangedEventHandler(this.OnPropertyValueChanged);
            this.pgControlProp.GotFocus += new EventHandler(this.OnPropertyGridGotFocus);
            // 
            // cmbControlList
            // 
            this.cmbControlList.BorderStyle = BorderStyle.Fixed3D;
            this.cmbControlList.Dock = DockStyle.Top;
            this.cmbControlList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbControlList.Location = new Point(3, 20);
            this.cmbControlList.Name = "cmbControlList";
            this.cmbControlList.Size = new Size(254, 24);
            this.cmbControlList.TabIndex = 1;
            // 
            // cSplitter1
            // 
            this.cSplitter1.BackColor = Color.FromArgb(241, 241, 241);
            this.cSplitter1.Dock = DockStyle.Bottom;
            this.cSplitter1.Location = new Point(0, 223);
            this.cSplitter1.Name = "cSplitter1";
            this.cSplitter1.Size = new Size(260, 3);
            this.cSplitter1.TabIndex = 3;
            this.cSplitter1.TabStop = false;
            this.cSplitter1.Visible = false;
            // 
            // gbDataSource
            // 
            this.gbDataSource.Controls.Add(this.cPanel4);
            this.gbDataSource.Controls.Add(this.cPanel3);
            this.gbDataSource.Dock = DockStyle.Bottom;
            this.gbDataSource.Location = new Point(0, 226);
            this.gbDataSource.Name = "gbDataSource";
            this.gbDataSource.Size = new Size(260, 262);
            this.gbDataSource.TabIndex = 2;
            this.gbDataSource.TabStop = false;
            this.gbDataSource.Text = "数据源";
            this.gbDataSource.Visible = false;
            // 
            // cPanel4
            // 
            this.cPanel4.BackColor = Color.FromArgb(241, 241, 241);
            this.cPanel4.Controls.Add(this.lstDataTable);
            this.cPanel4.Dock = DockStyle.Fill;
            this.cPanel4.Location = new Point(3, 20);
            this.cPanel4.Name = "cPanel4";
            this.cPanel4.Size = new Size(254, 204);
            this.cPanel4.TabIndex = 2;
            // 
            // lstDataTable
            // 
            this.lstDataTable.Dock = DockStyle.Fill;
            this.lstDataTable.FormattingEnabled = true;
            this.lstDataTable.ItemHeight = 16;
            this.lstDataTable.Location = new Point(0, 0);
            this.lstDataTable.Name = "lstDataTable";
            this.lstDataTable.Size = new Size(254, 204);
            this.lstDataTable.TabIndex = 0;
            this.lstDataTable.DoubleClick += new EventHandler(this.OnTableDoubleClick);
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = Color.FromArgb(241, 241, 241);
            this.cPanel3.Controls.Add(this.btnSetRelation);
            this.cPanel3.Controls.Add(this.btnAddTable);
            this.cPanel3.Controls.Add(this.btnDelTable);
            this.cPanel3.Dock = DockStyle.Bottom;
            this.cPanel3.Location = new Point(3, 224);
            this.cPanel3.Name = "cPanel3";
            this.cPanel3.Size = new Size(254, 35);
            this.cPanel3.TabIndex = 1;
            // 
            // btnSetRelation
            // 
            this.btnSetRelation.AdjustImageLocation = new Point(0, 0);
            this.btnSetRelation.Location = new Point(160, 6);
            this.btnSetRelation.Name = "btnSetRelation";
            this.btnSetRelation.Size = new Size(85, 24);
            this.btnSetRelation.TabIndex = 2;
            this.btnSetRelation.Text = "设定关联";
            this.btnSetRelation.UseVisualStyleBackColor = true;
            this.btnSetRelation.Click += new EventHandler(this.OnSetRelationClick);
            // 
            // btnAddTable
            // 
            this.btnAddTable.AdjustImageLocation = new Point(0, 0);
            this.btnAddTable.Location = new Point(3, 6);
            this.btnAddTable.Name = "btnAddTable";
            this.btnAddTable.Size = new Size(70, 24);
            this.btnAddTable.TabIndex = 1;
            this.btnAddTable.Text = "导入";
            this.btnAddTable.UseVisualStyleBackColor = true;
            this.btnAddTable.Click += new EventHandler(this.OnImportTableClick);
            // 
            // btnDelTable
            // 
            this.btnDelTable.AdjustImageLocation = new Point(0, 0);
            this.btnDelTable.Location = new Point(75, 6);
            this.btnDelTable.Name = "btnDelTable";
            this.btnDelTable.Size = new Size(70, 24);
            this.btnDelTable.TabIndex = 0;
            this.btnDelTable.Text = "删除";
            this.btnDelTable.UseVisualStyleBackColor = true;
            this.btnDelTable.Click += new EventHandler(this.OnDeleteTableClick);
            // 
            // splitter2
            // 
            this.splitter2.Dock = DockStyle.Right;
            this.splitter2.Location = new Point(449, 0);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new Size(3, 488);
            this.splitter2.TabIndex = 7;
            this.splitter2.TabStop = false;
            // 
            // cPanel1
            // 
            this.cPanel1.AutoScroll = true;
            this.cPanel1.BackColor = Color.Gainsboro;
            this.cPanel1.BorderStyle = BorderStyle.Fixed3D;
            this.cPanel1.Controls.Add(this.desViewer);
            this.cPanel1.Dock = DockStyle.Fill;
            this.cPanel1.Location = new Point(0, 25);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Padding = new Padding(4);
            this.cPanel1.Size = new Size(449, 463);
            this.cPanel1.TabIndex = 0;
            // 
            // desViewer
            // 
            this.desViewer.BackColor = Color.White;
            this.desViewer.DesContainer = null;
            this.desViewer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (134)));
            this.desViewer.Location = new Point(8, 8);
            this.desViewer.Name = "desViewer";
            this.desViewer.SelectedControl = null;
            this.desViewer.ShowDisable = true;
            this.desViewer.ShowInvisible = true;
            this.desViewer.Size = new Size(200, 200);
            this.desViewer.TabIndex = 0;
            this.desViewer.Visible = false;
            this.desViewer.SelectedControlChanged += new EventHandler(this.OnSelectedControlChanged);
            this.desViewer.SelectedControlLocationChanged += new EventHandler(this.OnSelectedControlLocationChanged);
            this.desViewer.KeyDown += new KeyEventHandler(this.OnDiagramKeyDown);
            this.desViewer.MouseDown += new MouseEventHandler(this.OnDiagramMouseDown);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.tsbLeft,
                this.tsbCenter,
                this.tsbRight,
                this.toolStripSeparator1,
                this.tsbTop,
                this.tsbMiddle,
                this.tsbBottom,
                this.toolStripSeparator2,
                this.tsbSameWidth,
                this.tsbSameHeight,
                this.tsbSameSize});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(449, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbLeft
            // 
            this.tsbLeft.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbLeft.Image = (Image) resources.GetObject("tsbLeft.Image");
            this.tsbLeft.ImageTransparentColor = Color.Magenta;
            this.tsbLeft.Name = "tsbLeft";
            this.tsbLeft.Size = new Size(23, 22);
            this.tsbLeft.Text = "toolStripButton1";
            this.tsbLeft.ToolTipText = "左对齐";
            this.tsbLeft.Click += new EventHandler(this.OnAlignLeft);
            // 
            // tsbCenter
            // 
            this.tsbCenter.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbCenter.Image = (Image) resources.GetObject("tsbCenter.Image");
            this.tsbCenter.ImageTransparentColor = Color.Magenta;
            this.tsbCenter.Name = "tsbCenter";
            this.tsbCenter.Size = new Size(23, 22);
            this.tsbCenter.Text = "toolStripButton2";
            this.tsbCenter.ToolTipText = "居中对齐";
            this.tsbCenter.Click += new EventHandler(this.OnAlignCenter);
            // 
            // tsbRight
            // 
            this.tsbRight.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbRight.Image = (Image) resources.GetObject("tsbRight.Image");
            this.tsbRight.ImageTransparentColor = Color.Magenta;
            this.tsbRight.Name = "tsbRight";
            this.tsbRight.Size = new Size(23, 22);
            this.tsbRight.Text = "toolStripButton3";
            this.tsbRight.ToolTipText = "右对齐";
            this.tsbRight.Click += new EventHandler(this.OnAlignRight);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // tsbTop
            // 
            this.tsbTop.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbTop.Image = (Image) resources.GetObject("tsbTop.Image");
            this.tsbTop.ImageTransparentColor = Color.Magenta;
            this.tsbTop.Name = "tsbTop";
            this.tsbTop.Size = new Size(23, 22);
            this.tsbTop.Text = "toolStripButton4";
            this.tsbTop.ToolTipText = "顶端对齐";
            this.tsbTop.Click += new EventHandler(this.OnAlignTop);
            // 
            // tsbMiddle
            // 
            this.tsbMiddle.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbMiddle.Image = (Image) resources.GetObject("tsbMiddle.Image");
            this.tsbMiddle.ImageTransparentColor = Color.Magenta;
            this.tsbMiddle.Name = "tsbMiddle";
            this.tsbMiddle.Size = new Size(23, 22);
            this.tsbMiddle.Text = "toolStripButton5";
            this.tsbMiddle.ToolTipText = "中间对齐";
            this.tsbMiddle.Click += new EventHandler(this.OnAlignMiddle);
            // 
            // tsbBottom
            // 
            this.tsbBottom.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbBottom.Image = (Image) resources.GetObject("tsbBottom.Image");
            this.tsbBottom.ImageTransparentColor = Color.Magenta;
            this.tsbBottom.Name = "tsbBottom";
            this.tsbBottom.Size = new Size(23, 22);
            this.tsbBottom.Text = "toolStripButton6";
            this.tsbBottom.ToolTipText = "底端对齐";
            this.tsbBottom.Click += new EventHandler(this.OnAlignBottom);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 25);
            // 
            // tsbSameWidth
            // 
            this.tsbSameWidth.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbSameWidth.Image = (Image) resources.GetObject("tsbSameWidth.Image");
            this.tsbSameWidth.ImageTransparentColor = Color.Magenta;
            this.tsbSameWidth.Name = "tsbSameWidth";
            this.tsbSameWidth.Size = new Size(23, 22);
            this.tsbSameWidth.Text = "toolStripButton7";
            this.tsbSameWidth.ToolTipText = "使宽度相同";
            this.tsbSameWidth.Click += new EventHandler(this.OnSameWidth);
            // 
            // tsbSameHeight
            // 
            this.tsbSameHeight.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbSameHeight.Image = (Image) resources.GetObject("tsbSameHeight.Image");
            this.tsbSameHeight.ImageTransparentColor = Color.Magenta;
            this.tsbSameHeight.Name = "tsbSameHeight";
            this.tsbSameHeight.Size = new Size(23, 22);
            this.tsbSameHeight.Text = "toolStripButton8";
            this.tsbSameHeight.ToolTipText = "使高度相同";
            this.tsbSameHeight.Click += new EventHandler(this.OnSameHeight);
            // 
            // tsbSameSize
            // 
            this.tsbSameSize.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbSameSize.Image = (Image) resources.GetObject("tsbSameSize.Image");
            this.tsbSameSize.ImageTransparentColor = Color.Magenta;
            this.tsbSameSize.Name = "tsbSameSize";
            this.tsbSameSize.Size = new Size(23, 22);
            this.tsbSameSize.Text = "toolStripButton9";
            this.tsbSameSize.ToolTipText = "使大小相同";
            this.tsbSameSize.Click += new EventHandler(this.OnSameSize);
            // 
            // cPanel5
            // 
            this.cPanel5.BackColor = Color.FromArgb(241, 241, 241);
            this.cPanel5.Controls.Add(this.cPanel1);
            this.cPanel5.Controls.Add(this.toolStrip1);
            this.cPanel5.Dock = DockStyle.Fill;
            this.cPanel5.Location = new Point(0, 0);
            this.cPanel5.Name = "cPanel5";
            this.cPanel5.Size = new Size(449, 488);
            this.cPanel5.TabIndex = 9;
            // 
            // DesDesigner
            // 
            base.Controls.Add(this.cPanel5);
            base.Controls.Add(this.splitter2);
            base.Controls.Add(this.cPanel2);
            base.Name = "DesDesigner";
            base.Size = new Size(712, 488);
            this.cPanel2.ResumeLayout(false);
            this.gbPropertiesView.ResumeLayout(false);
            this.gbDataSource.ResumeLayout(false);
            this.cPanel4.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.cPanel5.ResumeLayout(false);
            this.cPanel5.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Repaints the preview when the grid gets focus while its selected row has the localized
        /// columns property label, so changes made through that row show in the diagram.
        /// </summary>
        private void OnPropertyGridGotFocus(object sender, EventArgs e)
        {
            if (this.pgControlProp.SelectedGridItem != null)
            {
                if (this.pgControlProp.SelectedGridItem.Label == CResourceManager.GetValue("PROPERTYDISPLAYNAME.COLUMNS"))
                {
                    this.desViewer.Invalidate();
                }
            }
        }

        /// <summary>
        /// Only a container that implements IDesDataSourceControl supplies a data set. In that case
        /// the table list is bound to it and gets the table context menu; other containers leave
        /// both unchanged.
        /// </summary>
        private void LoadDataSource(Priratec.Design.Controls.DesContainerControl container)
        {
            Priratec.Design.Controls.IDesDataSourceControl control = container as Priratec.Design.Controls.IDesDataSourceControl;
            if (control != null)
            {
                this.desDataSet = control.DataSource;
                this.RefreshTables();
                this.lstDataTable.ContextMenu = this.tablePopMenu;
            }
        }

        /// <summary>
        /// Depth-first walk that adds a container and then its descendants. A disabled or invisible
        /// container is skipped with its whole subtree unless ShowDisable or ShowInvisible allows
        /// it. Non-container children are added without checking their own state. Tab pages are
        /// reached through DesTabControl.Pages, so they pass the same container filter.
        /// </summary>
        private void CollectControls(Priratec.Design.Controls.DesContainerControl container, Priratec.Design.Controls.DesControlCollection collection)
        {
            if (container.Enabled || this.ShowDisable)
            {
                if (container.Visible || this.ShowInvisible)
                {
                    collection.Add(container);
                    foreach (Priratec.Design.Controls.DesControl control in container.Controls)
                    {
                        if (control is Priratec.Design.Controls.DesContainerControl)
                        {
                            this.CollectControls(control as Priratec.Design.Controls.DesContainerControl, collection);
                        }
                        else
                        {
                            collection.Add(control);
                            if (control is Priratec.Design.Controls.DesTabControl)
                            {
                                foreach (Priratec.Design.Controls.DesTabPage page in ((Priratec.Design.Controls.DesTabControl) control).Pages)
                                {
                                    this.CollectControls(page, collection);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first search by exact, case-sensitive name. It returns the first match, or null if
        /// none is found. A container child is searched through Controls and a tab control through
        /// each of its Pages, and the outer loop stops as soon as any branch returns a control.
        /// </summary>
        private Priratec.Design.Controls.DesControl FindControl(Priratec.Design.Controls.DesContainerControl container, string name)
        {
            Priratec.Design.Controls.DesControl control = null;
            foreach (Priratec.Design.Controls.DesControl child in container.Controls)
            {
                if (child.Name.Equals(name))
                {
                    control = child;
                }
                else if (child is Priratec.Design.Controls.DesContainerControl)
                {
                    control = this.FindControl(child as Priratec.Design.Controls.DesContainerControl, name);
                }
                else if (child is Priratec.Design.Controls.DesTabControl)
                {
                    Priratec.Design.Controls.DesTabControl tabControl = child as Priratec.Design.Controls.DesTabControl;
                    foreach (Priratec.Design.Controls.DesTabPage page in tabControl.Pages)
                    {
                        control = this.FindControl(page, name);
                        if (control != null)
                        {
                            break;
                        }
                    }
                }
                if (control != null)
                {
                    break;
                }
            }
            return control;
        }

        /// <summary>
        /// Combo box to grid to diagram. The inequality test stops a loop with
        /// OnSelectedControlChanged, which sets the combo box index from the diagram selection.
        /// </summary>
        private void OnControlListSelectedIndexChanged(object sender, EventArgs e)
        {
            this.pgControlProp.SelectedObject = this.cmbControlList.SelectedItem;
            if (this.desViewer.SelectedControl != this.pgControlProp.SelectedObject)
            {
                this.desViewer.SelectedControl = (Priratec.Design.Controls.DesControl) this.pgControlProp.SelectedObject;
                this.desViewer.Invalidate();
            }
        }

        /// <summary>
        /// A right click opens the context menu only when the current selection has given it items.
        /// </summary>
        private void OnDiagramMouseDown(object sender, MouseEventArgs e)
        {
            if (System.Windows.Forms.Control.MouseButtons == MouseButtons.Right)
            {
                if (this.commonPopMenu.MenuItems.Count > 0)
                {
                    this.commonPopMenu.Show(this, base.PointToClient(System.Windows.Forms.Control.MousePosition));
                }
            }
            // Placing a control needs a selected container, a type chosen in the toolbox, and a
            // click inside the container's rectangle. That rectangle is built from GetScreen and
            // compared directly with e.Location.
            Priratec.Design.Controls.DesContainerControl selectedControl = this.desViewer.SelectedControl as Priratec.Design.Controls.DesContainerControl;
            if (selectedControl != null)
            {
                Type type = this.toolboxForm.GetSelectedDesignType();
                if (type != null)
                {
                    Point point = selectedControl.GetScreen();
                    Rectangle rectangle = new Rectangle(point.X, point.Y, selectedControl.Width, selectedControl.Height);
                    if (rectangle.Contains(e.Location))
                    {
                        // Converts the click to a position relative to the container, e.g. a click
                        // at (150, 90) on a container at (100, 40) places the control at (50, 50).
                        point = new Point(e.X - point.X, e.Y - point.Y);
                        Priratec.Design.Controls.DesControl control = (Priratec.Design.Controls.DesControl) Activator.CreateInstance(type);
                        // Finds the first free numbered name across the whole loaded tree, e.g. if
                        // DesButton1 and DesButton2 exist the new control is DesButton3.
                        int num = 1;
                        string str;
                        while (true)
                        {
                            str = string.Format("{0}{1}", type.Name, num);
                            if (this.FindControl(this.desViewer.DesContainer, str) == null)
                            {
                                break;
                            }
                            num++;
                        }
                        control.Name = str;
                        control.Text = type.Name;
                        // Marks the control as placed in the designer; OnGridColumnSettingClick
                        // picks the grid column editor from this flag.
                        control.Virtual = true;
                        // Uses a size of 88 by 21 for any dimension the new instance reports as
                        // zero or less.
                        int width = control.Width;
                        if (width <= 0)
                        {
                            width = 0x58;
                        }
                        int height = control.Height;
                        if (height <= 0)
                        {
                            height = 0x15;
                        }
                        control.Initialize(point, new Size(width, height));
                        control.Parent = selectedControl;
                        selectedControl.Controls.Add(control);
                        this.controls.Add(control);
                        // Clearing DataSource before binding the same collection again forces the
                        // combo box to rebuild its items; then the appended control is selected.
                        this.cmbControlList.DataSource = null;
                        this.cmbControlList.DataSource = this.controls;
                        this.cmbControlList.SelectedIndex = this.controls.Count - 1;
                        this.desViewer.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Controls docked Fill, Left or Top have their position set by docking, so an edit to Top
        /// or Left is written back to its old value through the property descriptor and the repaint
        /// is skipped. Rows are matched by their displayed label text.
        /// </summary>
        private void OnPropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
        {
            Priratec.Design.Controls.DesControl selectedObject = this.pgControlProp.SelectedObject as Priratec.Design.Controls.DesControl;
            if (((selectedObject.Dock == DockStyle.Fill) || (selectedObject.Dock == DockStyle.Left)) || (selectedObject.Dock == DockStyle.Top))
            {
                if (e.ChangedItem.Label.Equals("Top") || e.ChangedItem.Label.Equals("Left"))
                {
                    e.ChangedItem.PropertyDescriptor.SetValue(this.pgControlProp.SelectedObject, e.OldValue);
                    return;
                }
            }
            this.desViewer.Invalidate();
        }

        private void RemoveFromList(Priratec.Design.Controls.DesControl control)
        {
            this.controls.Remove(control);
            if (control is Priratec.Design.Controls.DesContainerControl)
            {
                foreach (Priratec.Design.Controls.DesControl child in ((Priratec.Design.Controls.DesContainerControl) control).Controls)
                {
                    this.RemoveFromList(child);
                }
            }
            else if (control is Priratec.Design.Controls.DesTabControl)
            {
                foreach (Priratec.Design.Controls.DesTabPage page in ((Priratec.Design.Controls.DesTabControl) control).Pages)
                {
                    this.RemoveFromList(page);
                }
            }
        }

        private void OnDiagramKeyDown(object sender, KeyEventArgs e)
        {
            // Delete key removes the selected control. Names of three characters or fewer, and
            // names starting with "Sys_", are never deleted.
            if (e.KeyData == Keys.Delete)
            {
                Priratec.Design.Controls.DesControl selectedControl = this.desViewer.SelectedControl;
                if ((selectedControl.Name.Length > 3) && (selectedControl.Name.Substring(0, 4) != "Sys_") && (selectedControl.Parent != null))
                {
                    Priratec.Design.Controls.DesControl parent = selectedControl.Parent;
                    // A tab page is emptied first: each direct child leaves the flat list and the
                    // page. Then the page is removed from its tab control, and both the selected
                    // and displayed index move to the last remaining page (-1 if none remain).
                    if (selectedControl is Priratec.Design.Controls.DesTabPage)
                    {
                        while (((Priratec.Design.Controls.DesTabPage) selectedControl).Controls.Count > 0)
                        {
                            this.RemoveFromList(((Priratec.Design.Controls.DesTabPage) selectedControl).Controls[0]);
                            ((Priratec.Design.Controls.DesTabPage) selectedControl).Controls.Remove(((Priratec.Design.Controls.DesTabPage) selectedControl).Controls[0]);
                        }
                        ((Priratec.Design.Controls.DesTabControl) parent).Pages.Remove((Priratec.Design.Controls.DesTabPage) selectedControl);
                        ((Priratec.Design.Controls.DesTabControl) parent).SelectedIndex = ((Priratec.Design.Controls.DesTabControl) parent).Pages.Count - 1;
                        ((Priratec.Design.Controls.DesTabControl) parent).DisplayIndex = ((Priratec.Design.Controls.DesTabControl) parent).Pages.Count - 1;
                    }
                    else
                    {
                        ((Priratec.Design.Controls.DesContainerControl) parent).Controls.Remove(selectedControl);
                    }
                    // Rebinds the combo box and moves selection to the parent, so neither keeps a
                    // reference to the removed control.
                    this.RemoveFromList(selectedControl);
                    this.cmbControlList.DataSource = null;
                    this.cmbControlList.DataSource = this.controls;
                    this.cmbControlList.SelectedItem = parent;
                    this.desViewer.SelectedControl = parent;
                    this.desViewer.Invalidate();
                }
            }
            else if (e.KeyData == (Keys.Control | Keys.V))
            {
                // Walks up from the selection to the nearest DesContainerControl or
                // DesUserControl. If the walk stops at something that is not a
                // DesContainerControl, container is null and nothing is pasted.
                Priratec.Design.Controls.DesControl parent = this.desViewer.SelectedControl;
                while (!(parent is DesContainerControl) && !(parent is DesUserControl))
                {
                    parent = parent.Parent;
                }
                DesContainerControl container = parent as DesContainerControl;
                if ((((this.desViewer.CopyedControls != null) && (this.desViewer.CopyedControls.Count > 0)) && (container != null)))
                {
                    // Computes the bounding box of the copied controls: smallest Left and Top, and
                    // largest right and bottom edge plus one, starting from int.MaxValue and 0.
                    int left = int.MaxValue;
                    int right = 0;
                    int top = int.MaxValue;
                    int bottom = 0;
                    foreach (Priratec.Design.Controls.DesControl control in this.desViewer.CopyedControls)
                    {
                        if (control.Left < left)
                        {
                            left = control.Left;
                        }
                        // The +1 is stored only when a larger edge is found, e.g. copies at Left
                        // 10 Width 50 and Left 70 Width 20 give left = 10 and right = 91.
                        if ((control.Left + control.Width) > right)
                        {
                            right = (control.Left + control.Width) + 1;
                        }
                        if (control.Top < top)
                        {
                            top = control.Top;
                        }
                        if ((control.Top + control.Height) > bottom)
                        {
                            bottom = (control.Top + control.Height) + 1;
                        }
                    }
                    // Each clone shifts by the group's width and height plus one, so the pasted
                    // set sits clear below and to the right of the originals. In the example above
                    // every clone moves 81 pixels right.
                    foreach (Priratec.Design.Controls.DesControl copied in this.desViewer.CopyedControls)
                    {
                        Priratec.Design.Controls.DesControl clone = copied.Clone() as Priratec.Design.Controls.DesControl;
                        int suffix = 1;
                        while (true)
                        {
                            // Names the clone after the last segment of its type's full name plus
                            // the first free number. FindControl also sees clones already pasted
                            // in this loop, so each gets a distinct number.
                            string[] typeNameParts = clone.GetType().ToString().Split(new char[] { '.' });
                            string name = typeNameParts[typeNameParts.Length - 1] + suffix;
                            if (this.FindControl(this.desViewer.DesContainer, name) == null)
                            {
                                clone.Name = name;
                                clone.Left += right - left;
                                clone.Top += bottom - top;
                                clone.Parent = container;
                                container.Controls.Add(clone);
                                this.controls.Add(clone);
                                this.cmbControlList.DataSource = null;
                                this.cmbControlList.DataSource = this.controls;
                                this.cmbControlList.SelectedIndex = this.controls.Count - 1;
                                this.desViewer.Invalidate();
                                break;
                            }
                            suffix++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called once from OnLoad. The menu reaches the table list only when LoadDataSource finds
        /// a data-source container.
        /// </summary>
        private void BuildTablePopMenu()
        {
            CMenuItem item = new CMenuItem(CResourceManager.GetValue("DESDESIGNER.DELTABLE"));
            item.Click += new EventHandler(this.DeleteSelectedTable);
            this.tablePopMenu.MenuItems.Add(item);
        }

        /// <summary>
        /// The combo box index comes from the flat list; a control missing from the list gives
        /// IndexOf -1, which clears the combo box selection.
        /// </summary>
        private void OnSelectedControlChanged(object sender, EventArgs e)
        {
            this.commonPopMenu.MenuItems.Clear();
            if (this.desViewer.SelectedControl != null)
            {
                this.cmbControlList.SelectedIndex = this.controls.IndexOf(this.desViewer.SelectedControl);
                // Plain containers, but not DesDetailBaseForm, get auto-layout and select-all
                // items. Each item's Tag holds the control selected at the time the menu was
                // built, and the return keeps other menu kinds out.
                if ((this.desViewer.SelectedControl is DesContainerControl) && !(this.desViewer.SelectedControl is DesDetailBaseForm))
                {
                    CMenuItem layoutItem = new CMenuItem(CResourceManager.GetValue("DESDESIGNER.CONTAINERAUTOLAYOUT"));
                    layoutItem.Tag = this.desViewer.SelectedControl;
                    layoutItem.Click += new EventHandler(this.OnAutoLayoutClick);
                    this.commonPopMenu.MenuItems.Add(layoutItem);
                    CMenuItem selectAllItem = new CMenuItem("全选");
                    selectAllItem.Tag = this.desViewer.SelectedControl;
                    selectAllItem.Click += new EventHandler(this.OnSelectAllClick);
                    this.commonPopMenu.MenuItems.Add(selectAllItem);
                    return;
                }
                if (this.desViewer.SelectedControl is Priratec.Design.Controls.DesDataGrid)
                {
                    CMenuItem columnItem = new CMenuItem(CResourceManager.GetValue("DESDESIGNER.GRIDFILEDSETTING"));
                    columnItem.Tag = this.desViewer.SelectedControl;
                    columnItem.Click += new EventHandler(this.OnGridColumnSettingClick);
                    this.commonPopMenu.MenuItems.Add(columnItem);
                    return;
                }
                // Adds one checked-or-unchecked item per page in page order, so a page item's menu
                // index equals its page index; OnTabPageMenuClick relies on this.
                if (this.desViewer.SelectedControl is Priratec.Design.Controls.DesTabControl)
                {
                    Priratec.Design.Controls.DesTabControl tabControl = (Priratec.Design.Controls.DesTabControl) this.desViewer.SelectedControl;
                    int index = 0;
                    foreach (Priratec.Design.Controls.DesTabPage page in tabControl.Pages)
                    {
                        CMenuItem pageItem = new CMenuItem(page.Text);
                        pageItem.Checked = index++ == tabControl.DisplayIndex;
                        pageItem.Tag = page;
                        pageItem.Click += new EventHandler(this.OnTabPageMenuClick);
                        this.commonPopMenu.MenuItems.Add(pageItem);
                    }
                    // The separator and the "new edit tab" item appear only when the second page's
                    // name starts with "Sys_", which marks that page as the template
                    // OnNewEditTabClick clones.
                    if ((tabControl.Pages.Count > 1) && (((Priratec.Design.Controls.DesTabPage) tabControl.Pages[1]).Name.StartsWith("Sys_", StringComparison.Ordinal)))
                    {
                        CMenuItem item = new CMenuItem("-");
                        item.Checked = false;
                        this.commonPopMenu.MenuItems.Add(item);
                        item = new CMenuItem("新建编辑页签");
                        item.Checked = false;
                        item.Tag = tabControl;
                        item.Click += new EventHandler(this.OnNewEditTabClick);
                        this.commonPopMenu.MenuItems.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Runs on list double-click and edit. The dialog's result is ignored and the list is
        /// refreshed either way, since the editor works on the table object itself.
        /// </summary>
        private void EditSelectedTable()
        {
            if (this.lstDataTable.SelectedItem != null)
            {
                Priratec.Design.Data.DesDataTable tableTemplate = this.lstDataTable.SelectedItem as Priratec.Design.Data.DesDataTable;
                if (this.modifyTable != null)
                {
                    DesDataTableEventArgs args = new DesDataTableEventArgs(tableTemplate);
                    this.modifyTable(this, args);
                    if (args.Handle)
                    {
                        return;
                    }
                }
                using (DataTableEditorForm dialog = new DataTableEditorForm(tableTemplate))
                {
                    dialog.ShowDialog(this);
                    this.RefreshTables();
                }
            }
        }

        /// <summary>
        /// Selects every child of the container stored in the menu item's Tag, then repaints.
        /// </summary>
        private void OnSelectAllClick(object sender, EventArgs e)
        {
            CMenuItem item = (CMenuItem) sender;
            DesContainerControl tag = (DesContainerControl) item.Tag;
            this.desViewer.SelectedAll(tag);
            this.desViewer.Invalidate();
        }

        /// <summary>
        /// Clones page 1 as a template and empties it. The name uses the page count before adding,
        /// e.g. with 3 pages the page is NewTabPage3 and its panel NewPanel4. Page 1's first
        /// control must be a DesPanel, which is cloned and emptied as the new page's only child.
        /// </summary>
        private void OnNewEditTabClick(object sender, EventArgs e)
        {
            CMenuItem item = (CMenuItem) sender;
            Priratec.Design.Controls.DesTabControl tag = (Priratec.Design.Controls.DesTabControl) item.Tag;
            Priratec.Design.Controls.DesTabPage page = ((Priratec.Design.Controls.DesTabPage) tag.Pages[1]).Clone() as Priratec.Design.Controls.DesTabPage;
            page.Text = "编辑窗口";
            page.Name = "NewTabPage" + tag.Pages.Count;
            page.Controls.Clear();
            tag.Pages.Add(page);
            this.controls.Add(page);
            Priratec.Design.Controls.DesPanel panel = ((Priratec.Design.Controls.DesTabPage) tag.Pages[1]).Controls[0].Clone() as Priratec.Design.Controls.DesPanel;
            panel.Name = "NewPanel" + tag.Pages.Count;
            panel.Controls.Clear();
            panel.Parent = page;
            ((Priratec.Design.Controls.DesTabPage) page).Controls.Add(panel);
            this.controls.Add(panel);
            // Rebinds the list so both new controls appear, and leaves the tab control selected
            // rather than the new page.
            this.cmbControlList.DataSource = null;
            this.cmbControlList.DataSource = this.controls;
            this.cmbControlList.SelectedItem = tag;
            this.desViewer.SelectedControl = tag;
            this.desViewer.Invalidate();
        }

        /// <summary>
        /// Checks only the clicked page's item. It sets the tab control's displayed and selected
        /// index to the item's menu index, which matches the page index because page items are
        /// added first.
        /// </summary>
        private void OnTabPageMenuClick(object sender, EventArgs e)
        {
            CMenuItem item = (CMenuItem) sender;
            Priratec.Design.Controls.DesTabPage page = (Priratec.Design.Controls.DesTabPage) item.Tag;
            Priratec.Design.Controls.DesTabControl tabControl = (Priratec.Design.Controls.DesTabControl) page.Parent;
            for (int i = 0; i < this.commonPopMenu.MenuItems.Count; i++)
            {
                CMenuItem menuItem = (CMenuItem) this.commonPopMenu.MenuItems[i];
                if (menuItem.Tag == page)
                {
                    menuItem.Checked = true;
                    tabControl.DisplayIndex = i;
                    tabControl.SelectedIndex = i;
                }
                else
                {
                    menuItem.Checked = false;
                }
            }
            this.desViewer.Invalidate();
        }

        /// <summary>
        /// Used by both the delete button and the table context menu. Nothing changes unless the
        /// user answers Yes and no DeleteTable handler sets Handle.
        /// </summary>
        private void DeleteSelectedTable(object sender, EventArgs e)
        {
            if (this.lstDataTable.SelectedItem != null)
            {
                if (CMessageBox.Show(CResourceManager.GetValue("DESDESIGNER.SUREDELETE"), CResourceManager.GetValue("DESDESIGNER.ISDELETE"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    Priratec.Design.Data.DesDataTable item = this.lstDataTable.SelectedItem as Priratec.Design.Data.DesDataTable;
                    if (this.deleteTable != null)
                    {
                        DesDataTableEventArgs args = new DesDataTableEventArgs(item);
                        this.deleteTable(this, args);
                        if (args.Handle)
                        {
                            return;
                        }
                    }
                    this.desDataSet.Tables.Remove(item);
                    this.RefreshTables();
                }
            }
        }

        /// <summary>
        /// Grids placed from the toolbox (Virtual) open DesGridColumnEditorDialog1, which also gets
        /// the grid; other grids open DesGridColumnEditorDialog with only the column collection.
        /// The return inside using still disposes the dialog.
        /// </summary>
        private void OnGridColumnSettingClick(object sender, EventArgs e)
        {
            CMenuItem item = (CMenuItem) sender;
            Priratec.Design.Controls.DesDataGrid tag = (Priratec.Design.Controls.DesDataGrid) item.Tag;
            if (tag.Virtual)
            {
                using (DesGridColumnEditorDialog1 dialog = new DesGridColumnEditorDialog1(tag.Columns, tag))
                {
                    dialog.ShowDialog();
                    this.desViewer.Invalidate();
                    return;
                }
            }
            using (DesGridColumnEditorDialog dialog = new DesGridColumnEditorDialog(tag.Columns))
            {
                dialog.ShowDialog();
                this.desViewer.Invalidate();
            }
        }

        /// <summary>
        /// Asks the container stored in the menu item's Tag to lay out its own children, then
        /// repaints.
        /// </summary>
        private void OnAutoLayoutClick(object sender, EventArgs e)
        {
            CMenuItem item = (CMenuItem) sender;
            DesContainerControl tag = (DesContainerControl) item.Tag;
            tag.AutoLayout();
            this.desViewer.Invalidate();
        }

        /// <summary>
        /// The blank table joins the data set before the event and dialog, so both see it in place.
        /// Cancelling the dialog removes it again, and the list is refreshed either way.
        /// </summary>
        private void OnAddTableClick(object sender, EventArgs e)
        {
            Priratec.Design.Data.DesDataTable tableTemplate = new Priratec.Design.Data.DesDataTable();
            tableTemplate.Virtual = true;
            this.desDataSet.Tables.Add(tableTemplate);
            if (this.addTable != null)
            {
                DesDataTableEventArgs args = new DesDataTableEventArgs(tableTemplate);
                this.addTable(this, args);
                if (args.Handle)
                {
                    return;
                }
            }
            using (DataTableEditorForm dialog = new DataTableEditorForm(tableTemplate))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    this.desDataSet.Tables.Remove(tableTemplate);
                }
                this.RefreshTables();
            }
        }

        private void OnEditTableClick(object sender, EventArgs e)
        {
            this.EditSelectedTable();
        }

        private void OnSameHeight(object sender, EventArgs e)
        {
            this.desViewer.SetSize(DesDiagram.SizeType.Height);
        }

        private void OnAlignLeft(object sender, EventArgs e)
        {
            this.desViewer.SetAlignment(DesDiagram.AlignmentType.Left);
        }

        private void OnAlignCenter(object sender, EventArgs e)
        {
            this.desViewer.SetAlignment(DesDiagram.AlignmentType.Center);
        }

        /// <summary>
        /// Replaces the designer-time texts with localized resources. It also creates the toolbox
        /// form, which is shown only at run time and only when ToolbarVisible was already set.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            this.gbPropertiesView.Text = CResourceManager.GetValue("DESDESIGNER.PROPERTYTEXT");
            this.gbDataSource.Text = CResourceManager.GetValue("DESDESIGNER.DATASOURCETEXT");
            this.tsbLeft.ToolTipText = CResourceManager.GetValue("DESDESIGNER.LEFTALIGNTEXT");
            this.tsbCenter.ToolTipText = CResourceManager.GetValue("DESDESIGNER.CENTERALIGNTEXT");
            this.tsbRight.ToolTipText = CResourceManager.GetValue("DESDESIGNER.RIGHTALIGNTEXT");
            this.tsbTop.ToolTipText = CResourceManager.GetValue("DESDESIGNER.TOPALIGNTEXT");
            this.tsbMiddle.ToolTipText = CResourceManager.GetValue("DESDESIGNER.MIDDLEALIGNTEXT");
            this.tsbBottom.ToolTipText = CResourceManager.GetValue("DESDESIGNER.BOTTOMALIGNTEXT");
            this.tsbSameWidth.ToolTipText = CResourceManager.GetValue("DESDESIGNER.WIDTHSAMETEXT");
            this.tsbSameHeight.ToolTipText = CResourceManager.GetValue("DESDESIGNER.HEIGHTSAMETEXT");
            this.tsbSameSize.ToolTipText = CResourceManager.GetValue("DESDESIGNER.SIZESAMETEXT");
            this.btnAddTable.Text = CResourceManager.GetValue("DESDESIGNER.ADDTABLETEXT");
            this.btnDelTable.Text = CResourceManager.GetValue("DESDESIGNER.DELTABLETEXT");
            this.btnSetRelation.Text = CResourceManager.GetValue("DESDESIGNER.SETRELATIONTEXT");
            this.toolboxForm = new ToolboxForm();
            this.toolboxForm.FormClosing += new FormClosingEventHandler(this.OnToolboxFormClosing);
            if (this.toolbarVisible && !base.DesignMode)
            {
                this.toolboxForm.Show(this);
            }
            this.BuildTablePopMenu();
            base.OnLoad(e);
        }

        /// <summary>
        /// Keeps ToolbarVisible in step when the user closes the toolbox window; the close itself
        /// is not cancelled.
        /// </summary>
        private void OnToolboxFormClosing(object sender, FormClosingEventArgs e)
        {
            this.toolbarVisible = false;
        }

        /// <summary>
        /// Does nothing before the first LoadContainer. Afterwards it repaints and refreshes the
        /// grid, because the undo can change the selected control's values.
        /// </summary>
        public void Undo()
        {
            if (this.history != null)
            {
                this.history.Undo();
                this.desViewer.Invalidate();
                this.pgControlProp.Refresh();
            }
        }

        /// <summary>
        /// Keeps the grid's position values in step while a control is moved on the diagram.
        /// </summary>
        private void OnSelectedControlLocationChanged(object sender, EventArgs e)
        {
            this.pgControlProp.Refresh();
        }

        private void OnAlignRight(object sender, EventArgs e)
        {
            this.desViewer.SetAlignment(DesDiagram.AlignmentType.Right);
        }

        /// <summary>
        /// Public repaint for callers that change controls outside this designer.
        /// </summary>
        public void RefreshPreview()
        {
            this.desViewer.Invalidate();
        }

        private void OnSameWidth(object sender, EventArgs e)
        {
            this.desViewer.SetSize(DesDiagram.SizeType.Width);
        }

        private void OnTableDoubleClick(object sender, EventArgs e)
        {
            this.EditSelectedTable();
        }

        /// <summary>
        /// Rebinding after a null forces the list to rebuild from the same collection. It then
        /// selects the last table, or index -1 (no selection) when the set is empty.
        /// </summary>
        public void RefreshTables()
        {
            this.lstDataTable.DataSource = null;
            this.lstDataTable.DataSource = this.desDataSet.Tables;
            this.lstDataTable.SelectedIndex = this.desDataSet.Tables.Count - 1;
        }

        /// <summary>
        /// Loads a new root container; null hides the diagram. The old history is stopped and
        /// cleared first so it records nothing from the new load.
        /// </summary>
        public void LoadContainer(Priratec.Design.Controls.DesContainerControl desContainer)
        {
            if (this.history != null)
            {
                this.history.Stop();
                this.history.Clear();
                this.history = null;
            }
            this.desViewer.Visible = desContainer != null;
            this.desViewer.DesContainer = desContainer;
            this.cmbControlList.DataSource = null;
            this.pgControlProp.SelectedObject = null;
            // The combo box handler is removed while rebinding. It is added back before DataSource
            // is set, and only for a real container, so the item selected by the new binding
            // reaches the grid and the diagram.
            this.cmbControlList.SelectedIndexChanged -= new EventHandler(this.OnControlListSelectedIndexChanged);
            if (desContainer != null)
            {
                this.controls = new DesControlCollection();
                this.CollectControls(desContainer, this.controls);
                this.cmbControlList.SelectedIndexChanged += new EventHandler(this.OnControlListSelectedIndexChanged);
                this.cmbControlList.DataSource = this.controls;
                this.LoadDataSource(desContainer);
            }
            // A new history is created and started even for a null container.
            this.history = new DesHistory(desContainer);
            this.history.Start();
        }

        private void OnDeleteTableClick(object sender, EventArgs e)
        {
            this.DeleteSelectedTable(sender, e);
        }

        /// <summary>
        /// Import has no built-in fallback; it only raises ImportTable with a null table.
        /// </summary>
        private void OnImportTableClick(object sender, EventArgs e)
        {
            if (this.importTable != null)
            {
                DesDataTableEventArgs args = new DesDataTableEventArgs(null);
                this.importTable(this, args);
            }
        }

        private void OnAlignTop(object sender, EventArgs e)
        {
            this.desViewer.SetAlignment(DesDiagram.AlignmentType.Top);
        }

        private void OnAlignMiddle(object sender, EventArgs e)
        {
            this.desViewer.SetAlignment(DesDiagram.AlignmentType.Middle);
        }

        private void OnAlignBottom(object sender, EventArgs e)
        {
            this.desViewer.SetAlignment(DesDiagram.AlignmentType.Bottom);
        }

        /// <summary>
        /// Opens the relation editor for the selected table. The dialog result is ignored and the
        /// table list is not refreshed.
        /// </summary>
        private void OnSetRelationClick(object sender, EventArgs e)
        {
            if (this.lstDataTable.SelectedItem != null)
            {
                using (DesDataRelationEditor editor = new DesDataRelationEditor(this.lstDataTable.SelectedItem as Priratec.Design.Data.DesDataTable))
                {
                    editor.ShowDialog();
                }
            }
        }

        private void OnSameSize(object sender, EventArgs e)
        {
            this.desViewer.SetSize(DesDiagram.SizeType.All);
        }

        /// <summary>
        /// Returns the data set from the last container that supplied one, or null if none has.
        /// </summary>
        public Priratec.Design.Data.DesDataSet DesDataSet
        {
            get
            {
                return this.desDataSet;
            }
        }

        public Priratec.Design.Controls.DesContainerControl DesContainer
        {
            get
            {
                return this.desViewer.DesContainer;
            }
        }

        /// <summary>
        /// Setting the font also applies it to the diagram, so the preview's text follows the
        /// designer's font.
        /// </summary>
        public override System.Drawing.Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                // CContainer's constructor sets Font before the diagram exists.
                base.Font = value;
                if (this.desViewer != null)
                {
                    this.desViewer.Font = value;
                }
            }
        }

        public CContextMenu CommonPopMenu
        {
            get
            {
                return this.commonPopMenu;
            }
        }

        /// <summary>
        /// The splitter is shown and hidden with the data-source group, so it never appears without
        /// the group below it.
        /// </summary>
        public bool DataSourceVisible
        {
            get
            {
                return this.gbDataSource.Visible;
            }
            set
            {
                this.cSplitter1.Visible = this.gbDataSource.Visible = value;
            }
        }

        /// <summary>
        /// Changes both the diagram's drawing and which subtrees CollectControls includes, but the
        /// control list changes only at the next LoadContainer.
        /// </summary>
        public bool ShowDisable
        {
            get
            {
                return this.desViewer.ShowDisable;
            }
            set
            {
                this.desViewer.ShowDisable = value;
            }
        }

        public bool ShowInvisible
        {
            get
            {
                return this.desViewer.ShowInvisible;
            }
            set
            {
                this.desViewer.ShowInvisible = value;
            }
        }

        public Priratec.Design.Controls.DesControl SelectedControl
        {
            get
            {
                return this.desViewer.SelectedControl;
            }
        }

        public CContextMenu TablePopMenu
        {
            get
            {
                return this.tablePopMenu;
            }
        }

        /// <summary>
        /// Returns the table selected in the list, or null when nothing is selected.
        /// </summary>
        public Priratec.Design.Data.DesDataTable TablePopMenuDataSource
        {
            get
            {
                return (this.lstDataTable.SelectedItem as Priratec.Design.Data.DesDataTable);
            }
        }

        /// <summary>
        /// Before OnLoad creates the toolbox form, only the flag is stored. Afterwards the form is
        /// shown or hidden at once, except in design mode.
        /// </summary>
        public bool ToolbarVisible
        {
            get
            {
                return this.toolbarVisible;
            }
            set
            {
                this.toolbarVisible = value;
                if (this.toolboxForm != null)
                {
                    if (!base.DesignMode)
                    {
                        if (this.toolbarVisible)
                        {
                            this.toolboxForm.Show(this);
                        }
                        else
                        {
                            this.toolboxForm.Hide();
                        }
                    }
                }
            }
        }
    }
}
