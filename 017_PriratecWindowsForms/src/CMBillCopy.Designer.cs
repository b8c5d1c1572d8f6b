namespace Priratec.Windows.Forms
{
    partial class CMBillCopy
    {
        /// <summary>
        /// 设计器必需的变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMBillCopy));
            this.cPanel3 = new Priratec.Windows.Forms.CPanel();
            this.cPanel5 = new Priratec.Windows.Forms.CPanel();
            this.gridExportTmpTable = new System.Windows.Forms.DataGridView();
            this.cPanel4 = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.cbtnFind = new Priratec.Windows.Forms.CButtonXP();
            this.ctxtFindRem = new Priratec.Windows.Forms.CTextBox();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.cbtnDel = new Priratec.Windows.Forms.CButtonXP();
            this.cbtnCancel = new Priratec.Windows.Forms.CButtonXP();
            this.cbtnConfirm = new Priratec.Windows.Forms.CButtonXP();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.chk_Public = new Priratec.Windows.Forms.CCheckBox();
            this.ctxtRem = new Priratec.Windows.Forms.CTextBox();
            this.cLabel2 = new Priratec.Windows.Forms.CLabel();
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.btnCancel = new Priratec.Windows.Forms.CButtonXP();
            this.btnOK = new Priratec.Windows.Forms.CButtonXP();
            this.tabMain = new Priratec.Windows.Forms.CTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.cPanel6 = new Priratec.Windows.Forms.CPanel();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.palMain.SuspendLayout();
            this.cPanel3.SuspendLayout();
            this.cPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridExportTmpTable)).BeginInit();
            this.cPanel4.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.cPanel6.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // palMain
            // 
            this.palMain.Controls.Add(this.tabMain);
            resources.ApplyResources(this.palMain, "palMain");
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel3.Controls.Add(this.cPanel5);
            this.cPanel3.Controls.Add(this.cPanel4);
            this.cPanel3.Controls.Add(this.cPanel2);
            resources.ApplyResources(this.cPanel3, "cPanel3");
            this.cPanel3.Name = "cPanel3";
            // 
            // cPanel5
            // 
            this.cPanel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel5.Controls.Add(this.gridExportTmpTable);
            resources.ApplyResources(this.cPanel5, "cPanel5");
            this.cPanel5.Name = "cPanel5";
            // 
            // gridExportTmpTable
            // 
            this.gridExportTmpTable.AllowUserToAddRows = false;
            this.gridExportTmpTable.AllowUserToDeleteRows = false;
            this.gridExportTmpTable.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(148)))), ((int)(((byte)(199)))), ((int)(((byte)(198)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9.5F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridExportTmpTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.gridExportTmpTable, "gridExportTmpTable");
            this.gridExportTmpTable.GridColor = System.Drawing.SystemColors.ActiveBorder;
            this.gridExportTmpTable.MultiSelect = false;
            this.gridExportTmpTable.Name = "gridExportTmpTable";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(148)))), ((int)(((byte)(199)))), ((int)(((byte)(198)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9.5F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(148)))), ((int)(((byte)(199)))), ((int)(((byte)(198)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridExportTmpTable.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridExportTmpTable.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToDisplayedHeaders;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(178)))), ((int)(((byte)(254)))));
            this.gridExportTmpTable.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridExportTmpTable.RowTemplate.Height = 23;
            this.gridExportTmpTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridExportTmpTable.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridExportTmpTable_CellClick);
            this.gridExportTmpTable.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridExportTmpTable_CellDoubleClick);
            this.gridExportTmpTable.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridExportTmpTable_RowHeaderMouseClick);
            this.gridExportTmpTable.RowHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridExportTmpTable_RowHeaderMouseDoubleClick);
            // 
            // cPanel4
            // 
            this.cPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel4.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.cPanel4, "cPanel4");
            this.cPanel4.Name = "cPanel4";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.cLabel1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.cbtnFind, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.ctxtFindRem, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // cbtnFind
            // 
            this.cbtnFind.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.cbtnFind, "cbtnFind");
            this.cbtnFind.Name = "cbtnFind";
            this.cbtnFind.UseVisualStyleBackColor = true;
            this.cbtnFind.Click += new System.EventHandler(this.cbtnFind_Click);
            // 
            // ctxtFindRem
            // 
            this.ctxtFindRem.BorderColor = System.Drawing.Color.Empty;
            this.ctxtFindRem.Enter2Tab = true;
            this.ctxtFindRem.FormatNullText = true;
            resources.ApplyResources(this.ctxtFindRem, "ctxtFindRem");
            this.ctxtFindRem.Name = "ctxtFindRem";
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.Controls.Add(this.cbtnDel);
            this.cPanel2.Controls.Add(this.cbtnCancel);
            this.cPanel2.Controls.Add(this.cbtnConfirm);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // cbtnDel
            // 
            this.cbtnDel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.cbtnDel, "cbtnDel");
            this.cbtnDel.Name = "cbtnDel";
            this.cbtnDel.Click += new System.EventHandler(this.cbtnDel_Click);
            // 
            // cbtnCancel
            // 
            this.cbtnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.cbtnCancel, "cbtnCancel");
            this.cbtnCancel.Name = "cbtnCancel";
            this.cbtnCancel.Click += new System.EventHandler(this.cbtnCancel_Click);
            // 
            // cbtnConfirm
            // 
            this.cbtnConfirm.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.cbtnConfirm.BtnStyle = Priratec.Windows.Forms.XPStyle.BLUE;
            resources.ApplyResources(this.cbtnConfirm, "cbtnConfirm");
            this.cbtnConfirm.Name = "cbtnConfirm";
            this.cbtnConfirm.Click += new System.EventHandler(this.cbtnConfirm_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.chk_Public, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.ctxtRem, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cLabel2, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // chk_Public
            // 
            resources.ApplyResources(this.chk_Public, "chk_Public");
            this.chk_Public.Name = "chk_Public";
            this.chk_Public.UseCompatibleTextRendering = true;
            this.chk_Public.UseVisualStyleBackColor = true;
            // 
            // ctxtRem
            // 
            this.ctxtRem.BackColor = System.Drawing.Color.White;
            this.ctxtRem.BorderColor = System.Drawing.Color.Empty;
            this.tableLayoutPanel1.SetColumnSpan(this.ctxtRem, 2);
            resources.ApplyResources(this.ctxtRem, "ctxtRem");
            this.ctxtRem.Enter2Tab = true;
            this.ctxtRem.FormatNullText = true;
            this.ctxtRem.Name = "ctxtRem";
            // 
            // cLabel2
            // 
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.btnCancel);
            this.cPanel1.Controls.Add(this.btnOK);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // btnCancel
            // 
            this.btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnOK.BtnStyle = Priratec.Windows.Forms.XPStyle.BLUE;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tabPage1);
            this.tabMain.Controls.Add(this.tabPage2);
            resources.ApplyResources(this.tabMain, "tabMain");
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.TabStop = false;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.cPanel6);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // cPanel6
            // 
            this.cPanel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel6.Controls.Add(this.cPanel1);
            this.cPanel6.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.cPanel6, "cPanel6");
            this.cPanel6.Name = "cPanel6";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.cPanel3);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // CMBillCopy
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Name = "CMBillCopy";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.CMBillCopy_Load);
            this.palMain.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            this.cPanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridExportTmpTable)).EndInit();
            this.cPanel4.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.cPanel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.cPanel1.ResumeLayout(false);
            this.tabMain.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.cPanel6.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
        private CPanel cPanel1;
        private CButtonXP btnCancel;
        private CButtonXP btnOK;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CTextBox ctxtRem;
        private CLabel cLabel2;
        private System.Windows.Forms.DataGridView gridExportTmpTable;
        private CPanel cPanel3;
        private CPanel cPanel2;
        private CButtonXP cbtnDel;
        private CButtonXP cbtnCancel;
        private CButtonXP cbtnConfirm;
        private CPanel cPanel4;
        private CPanel cPanel5;
        private CLabel cLabel1;
        private CButtonXP cbtnFind;
        private CTextBox ctxtFindRem;
        private CCheckBox chk_Public;
        private CTabControl tabMain;
        private System.Windows.Forms.TabPage tabPage1;
        private CPanel cPanel6;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;

    }
}
