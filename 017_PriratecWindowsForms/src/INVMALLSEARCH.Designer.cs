namespace Priratec.Windows.Forms
{
    partial class INVMALLSEARCH
    {
        private Priratec.Windows.Forms.CPanel cPanel1;
        private Priratec.Windows.Forms.CPanel cPanel2;
        private Priratec.Windows.Forms.CPanel cPanel3;
        private Priratec.Windows.Forms.CGroupBox cGroupBox1;
        private Priratec.Windows.Forms.CLabel lblDate;
        private Priratec.Windows.Forms.CDateTimePicker dtDateB;
        private Priratec.Windows.Forms.CLabel cLabel2;
        private Priratec.Windows.Forms.CDateTimePicker dtDateE;
        private Priratec.Windows.Forms.CDataGrid cDataGrid1;
        private Priratec.Windows.Forms.CCheckBox cCheckAll;
        private Priratec.Windows.Forms.CButtonXP cbtnOk;
        private Priratec.Windows.Forms.CButtonXP cbtnCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private CButtonXP btnSearch;
        private CPanel cPanel4;
        private CPanel cPanel5;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.cGroupBox1 = new Priratec.Windows.Forms.CGroupBox();
            this.btnSearch = new Priratec.Windows.Forms.CButtonXP();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lblDate = new Priratec.Windows.Forms.CLabel();
            this.dtDateB = new Priratec.Windows.Forms.CDateTimePicker();
            this.cLabel2 = new Priratec.Windows.Forms.CLabel();
            this.dtDateE = new Priratec.Windows.Forms.CDateTimePicker();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.cDataGrid1 = new Priratec.Windows.Forms.CDataGrid();
            this.cPanel3 = new Priratec.Windows.Forms.CPanel();
            this.cbtnOk = new Priratec.Windows.Forms.CButtonXP();
            this.cbtnCancel = new Priratec.Windows.Forms.CButtonXP();
            this.cCheckAll = new Priratec.Windows.Forms.CCheckBox();
            this.cPanel4 = new Priratec.Windows.Forms.CPanel();
            this.cPanel5 = new Priratec.Windows.Forms.CPanel();
            this.cPanel1.SuspendLayout();
            this.cGroupBox1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.cPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.cPanel3.SuspendLayout();
            this.cPanel4.SuspendLayout();
            this.cPanel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.cGroupBox1);
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.cPanel1.Location = new System.Drawing.Point(0, 0);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(388, 62);
            this.cPanel1.TabIndex = 0;
            // 
            // cGroupBox1
            // 
            this.cGroupBox1.Controls.Add(this.btnSearch);
            this.cGroupBox1.Controls.Add(this.tableLayoutPanel2);
            this.cGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.cGroupBox1.Name = "cGroupBox1";
            this.cGroupBox1.Size = new System.Drawing.Size(388, 62);
            this.cGroupBox1.TabIndex = 0;
            this.cGroupBox1.TabStop = false;
            this.cGroupBox1.Text = "按客户查单";
            // 
            // btnSearch
            // 
            this.btnSearch.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnSearch.Location = new System.Drawing.Point(294, 21);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(80, 24);
            this.btnSearch.TabIndex = 12;
            this.btnSearch.Text = "查 询";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click_1);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 10;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.lblDate, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.dtDateB, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.cLabel2, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.dtDateE, 3, 0);
            this.tableLayoutPanel2.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(12, 20);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(279, 27);
            this.tableLayoutPanel2.TabIndex = 124;
            // 
            // lblDate
            // 
            this.lblDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDate.AutoSize = true;
            this.lblDate.BorderColor = System.Drawing.Color.Empty;
            this.lblDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblDate.Location = new System.Drawing.Point(3, 1);
            this.lblDate.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(62, 26);
            this.lblDate.TabIndex = 7;
            this.lblDate.Text = "单据日期";
            this.lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDate.UseCompatibleTextRendering = true;
            // 
            // dtDateB
            // 
            this.dtDateB.CustomFormat = "yyyy-MM-dd";
            this.dtDateB.DataMember = "";
            this.dtDateB.DateRangeStartID = "";
            this.dtDateB.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtDateB.Location = new System.Drawing.Point(71, 1);
            this.dtDateB.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.dtDateB.Name = "dtDateB";
            this.dtDateB.Size = new System.Drawing.Size(85, 22);
            this.dtDateB.TabIndex = 8;
            this.dtDateB.Value = new System.DateTime(2005, 10, 9, 0, 0, 0, 0);
            // 
            // cLabel2
            // 
            this.cLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cLabel2.AutoSize = true;
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            this.cLabel2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cLabel2.Location = new System.Drawing.Point(162, 1);
            this.cLabel2.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.Size = new System.Drawing.Size(13, 19);
            this.cLabel2.TabIndex = 121;
            this.cLabel2.Text = "--";
            this.cLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // dtDateE
            // 
            this.tableLayoutPanel2.SetColumnSpan(this.dtDateE, 3);
            this.dtDateE.CustomFormat = "yyyy-MM-dd";
            this.dtDateE.DataMember = "";
            this.dtDateE.DateRangeStartID = "dtDateB";
            this.dtDateE.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtDateE.Location = new System.Drawing.Point(181, 1);
            this.dtDateE.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.dtDateE.Name = "dtDateE";
            this.dtDateE.Size = new System.Drawing.Size(90, 22);
            this.dtDateE.TabIndex = 9;
            this.dtDateE.Value = new System.DateTime(2005, 10, 9, 0, 0, 0, 0);
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.Controls.Add(this.cDataGrid1);
            this.cPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel2.Location = new System.Drawing.Point(0, 62);
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.Size = new System.Drawing.Size(388, 318);
            this.cPanel2.TabIndex = 1;
            // 
            // cDataGrid1
            // 
            this.cDataGrid1.AllowNavigation = false;
            this.cDataGrid1.AllowSorting = false;
            this.cDataGrid1.AutoColumnWidth = true;
            this.cDataGrid1.AutoFillWidth = false;
            this.cDataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.cDataGrid1.CaptionVisible = false;
            this.cDataGrid1.CausesValidation = false;
            this.cDataGrid1.DBGridTableStyle = null;
            this.cDataGrid1.DisableGetColumnStylesInfo = false;
            this.cDataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid1.HideFields = "CUS_NO1";
            this.cDataGrid1.InCellAutoComplete = false;
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.Location = new System.Drawing.Point(0, 0);
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.ResourceID = "SYS.SAPGM";
            this.cDataGrid1.RowHeaderWidth = 44;
            this.cDataGrid1.Size = new System.Drawing.Size(388, 318);
            this.cDataGrid1.TabIndex = 0;
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel3.Controls.Add(this.cbtnOk);
            this.cPanel3.Controls.Add(this.cbtnCancel);
            this.cPanel3.Controls.Add(this.cCheckAll);
            this.cPanel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cPanel3.Location = new System.Drawing.Point(0, 380);
            this.cPanel3.Name = "cPanel3";
            this.cPanel3.Size = new System.Drawing.Size(388, 40);
            this.cPanel3.TabIndex = 2;
            // 
            // cbtnOk
            // 
            this.cbtnOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.cbtnOk.BtnStyle = Priratec.Windows.Forms.XPStyle.Default;
            this.cbtnOk.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.cbtnOk.Location = new System.Drawing.Point(292, 8);
            this.cbtnOk.Name = "cbtnOk";
            this.cbtnOk.Size = new System.Drawing.Size(85, 24);
            this.cbtnOk.TabIndex = 12;
            this.cbtnOk.Text = "确 认";
            this.cbtnOk.UseVisualStyleBackColor = true;
            this.cbtnOk.Click += new System.EventHandler(this.cbtnOk_Click);
            // 
            // cbtnCancel
            // 
            this.cbtnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.cbtnCancel.Location = new System.Drawing.Point(189, 8);
            this.cbtnCancel.Name = "cbtnCancel";
            this.cbtnCancel.Size = new System.Drawing.Size(85, 24);
            this.cbtnCancel.TabIndex = 11;
            this.cbtnCancel.Text = "取 消";
            this.cbtnCancel.UseVisualStyleBackColor = true;
            this.cbtnCancel.Click += new System.EventHandler(this.cbtnCancel_Click);
            // 
            // cCheckAll
            // 
            this.cCheckAll.Location = new System.Drawing.Point(19, 7);
            this.cCheckAll.Name = "cCheckAll";
            this.cCheckAll.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.cCheckAll.Size = new System.Drawing.Size(56, 24);
            this.cCheckAll.TabIndex = 10;
            this.cCheckAll.Text = "全选";
            this.cCheckAll.UseCompatibleTextRendering = true;
            this.cCheckAll.UseVisualStyleBackColor = true;
            this.cCheckAll.CheckedChanged += new System.EventHandler(this.cCheckAll_CheckedChanged);
            // 
            // cPanel4
            // 
            this.cPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel4.Controls.Add(this.cPanel5);
            this.cPanel4.Controls.Add(this.cPanel3);
            this.cPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel4.Location = new System.Drawing.Point(0, 0);
            this.cPanel4.Name = "cPanel4";
            this.cPanel4.Size = new System.Drawing.Size(388, 420);
            this.cPanel4.TabIndex = 3;
            // 
            // cPanel5
            // 
            this.cPanel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel5.Controls.Add(this.cPanel2);
            this.cPanel5.Controls.Add(this.cPanel1);
            this.cPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel5.Location = new System.Drawing.Point(0, 0);
            this.cPanel5.Name = "cPanel5";
            this.cPanel5.Size = new System.Drawing.Size(388, 380);
            this.cPanel5.TabIndex = 3;
            // 
            // INVMALLSEARCH
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(388, 420);
            this.Controls.Add(this.cPanel4);
            this.Name = "INVMALLSEARCH";
            this.Text = "子查询窗体";
            this.Load += new System.EventHandler(this.INVPGMSEARCH_Load);
            this.cPanel1.ResumeLayout(false);
            this.cGroupBox1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.cPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.cPanel3.ResumeLayout(false);
            this.cPanel4.ResumeLayout(false);
            this.cPanel5.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
