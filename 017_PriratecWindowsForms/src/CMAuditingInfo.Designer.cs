namespace Priratec.Windows.Forms
{
    partial class CMAuditingInfo
    {
        /// <summary>
        /// 必需的設計器變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 設計工具支援所需的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMAuditingInfo));
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.cDataGrid1 = new Priratec.Windows.Forms.CDataGrid();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.cDataGrid2 = new Priratec.Windows.Forms.CDataGrid();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.txtClsDate = new Priratec.Windows.Forms.CTextBox();
            this.cLabel2 = new Priratec.Windows.Forms.CLabel();
            this.txtChkMan = new Priratec.Windows.Forms.CTextBox();
            this.cLabel3 = new Priratec.Windows.Forms.CLabel();
            this.txtStatus = new Priratec.Windows.Forms.CTextBox();
            this.btnClose = new Priratec.Windows.Forms.CButtonXP();
            this.panButton.SuspendLayout();
            this.panMain.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid2)).BeginInit();
            this.cPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panButton
            // 
            this.panButton.Controls.Add(this.btnClose);
            resources.ApplyResources(this.panButton, "panButton");
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.cPanel1);
            this.panMain.Controls.Add(this.cPanel2);
            resources.ApplyResources(this.panMain, "panMain");
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.tabControl1);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.cDataGrid1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // cDataGrid1
            // 
            this.cDataGrid1.AllowNavigation = false;
            this.cDataGrid1.AllowSorting = false;
            this.cDataGrid1.AutoFillWidth = false;
            this.cDataGrid1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.cDataGrid1.CaptionVisible = false;
            this.cDataGrid1.DataMember = "SH_LIST";
            this.cDataGrid1.DBGridTableStyle = null;
            this.cDataGrid1.DisableGetColumnStylesInfo = false;
            this.cDataGrid1.DisplayFields = "SH_ITM\nYN\nCHK_MAN\nNAME\nCHK_DATE\nREM";
            resources.ApplyResources(this.cDataGrid1, "cDataGrid1");
            this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid1.HideFields = "BIL_ID\nBIL_NO\nBIL_ITM\nITM\nCHK_MAN_MAIN\nYN1";
            this.cDataGrid1.InCellAutoComplete = false;
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.ReadOnly = true;
            this.cDataGrid1.ResourceID = "INV.SH_LIST";
            this.cDataGrid1.RowHeaderWidth = 44;
            this.cDataGrid1.EnableRow += new Priratec.Windows.Forms.GridEnableEventHandler(this.cDataGrid1_EnableRow);
            this.cDataGrid1.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.cDataGrid2);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // cDataGrid2
            // 
            this.cDataGrid2.AllowNavigation = false;
            this.cDataGrid2.AllowSorting = false;
            this.cDataGrid2.AutoFillWidth = false;
            this.cDataGrid2.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.cDataGrid2.CaptionVisible = false;
            this.cDataGrid2.DataMember = "FLOW";
            this.cDataGrid2.DBGridTableStyle = null;
            this.cDataGrid2.DisableGetColumnStylesInfo = false;
            this.cDataGrid2.DisplayFields = "HDL_ITM\nHDL_ITM_NAME\nHDL_MAN\nHDL_STATE\nHDL_DATE\nREM";
            resources.ApplyResources(this.cDataGrid2, "cDataGrid2");
            this.cDataGrid2.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid2.InCellAutoComplete = false;
            this.cDataGrid2.InitWidth = true;
            this.cDataGrid2.Name = "cDataGrid2";
            this.cDataGrid2.ReadOnly = true;
            this.cDataGrid2.ResourceID = "INV.SH_LIST";
            this.cDataGrid2.RowHeaderWidth = 44;
            this.cDataGrid2.AfterRefresh += new System.EventHandler(this.cDataGrid2_AfterRefresh);
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.cLabel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtClsDate, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtChkMan, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cLabel3, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtStatus, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // txtClsDate
            // 
            this.txtClsDate.BorderColor = System.Drawing.Color.Empty;
            this.txtClsDate.Enter2Tab = true;
            this.txtClsDate.FormatNullText = true;
            resources.ApplyResources(this.txtClsDate, "txtClsDate");
            this.txtClsDate.Name = "txtClsDate";
            this.txtClsDate.ReadOnly = true;
            // 
            // cLabel2
            // 
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // txtChkMan
            // 
            this.txtChkMan.BorderColor = System.Drawing.Color.Empty;
            this.txtChkMan.Enter2Tab = true;
            this.txtChkMan.FormatNullText = true;
            resources.ApplyResources(this.txtChkMan, "txtChkMan");
            this.txtChkMan.Name = "txtChkMan";
            this.txtChkMan.ReadOnly = true;
            // 
            // cLabel3
            // 
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // txtStatus
            // 
            this.txtStatus.BorderColor = System.Drawing.Color.Empty;
            this.txtStatus.Enter2Tab = true;
            this.txtStatus.FormatNullText = true;
            resources.ApplyResources(this.txtStatus, "txtStatus");
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            // 
            // btnClose
            // 
            this.btnClose.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnClose.BtnStyle = Priratec.Windows.Forms.XPStyle.OK;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // CMAuditingInfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btnClose;
            resources.ApplyResources(this, "$this");
            this.Name = "CMAuditingInfo";
            this.Load += new System.EventHandler(this.CMAuditingInfo_Load);
            this.panButton.ResumeLayout(false);
            this.panMain.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid2)).EndInit();
            this.cPanel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private CDataGrid cDataGrid1;
        private CPanel cPanel1;
        private CPanel cPanel2;
        private CTextBox txtStatus;
        private CTextBox txtClsDate;
        private CLabel cLabel3;
        private CTextBox txtChkMan;
        private CLabel cLabel2;
        private CButtonXP btnClose;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private CDataGrid cDataGrid2;
        private CLabel cLabel1;


    }
}
