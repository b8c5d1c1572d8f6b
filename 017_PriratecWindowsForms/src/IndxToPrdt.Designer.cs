namespace Priratec.Windows.Forms
{
    partial class IndxToPrdt
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IndxToPrdt));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.cPanel9 = new Priratec.Windows.Forms.CPanel();
            this.cButtonXP4 = new Priratec.Windows.Forms.CButtonXP();
            this.pnlTypePub = new Priratec.Windows.Forms.CPanel();
            this.cGroupBox2 = new Priratec.Windows.Forms.CGroupBox();
            this.cPanel4 = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.txtPRD_NO = new Priratec.Windows.Forms.CTextBox4Button();
            this.cLabel2 = new Priratec.Windows.Forms.CLabel();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.cLabel27 = new Priratec.Windows.Forms.CLabel();
            this.cbNAME = new Priratec.Windows.Forms.CComboBox();
            this.cbMARK = new Priratec.Windows.Forms.CComboBox();
            this.txtPRD_MARK = new Priratec.Windows.Forms.CTextBox();
            this.txtPRD_NAME = new Priratec.Windows.Forms.CTextBox();
            this.cPanel3 = new Priratec.Windows.Forms.CPanel();
            this.cPanel5 = new Priratec.Windows.Forms.CPanel();
            this.cPanel6 = new Priratec.Windows.Forms.CPanel();
            this.cPanel8 = new Priratec.Windows.Forms.CPanel();
            this.cPanel7 = new Priratec.Windows.Forms.CPanel();
            this.cLabel3 = new Priratec.Windows.Forms.CLabel();
            this.cDataGrid1 = new Priratec.Windows.Forms.CDataGrid();
            this.cButtonXP2 = new Priratec.Windows.Forms.CButtonXP();
            this.cButtonXP6 = new Priratec.Windows.Forms.CButtonXP();
            this.cLabel4 = new Priratec.Windows.Forms.CLabel();
            this.txtSEL = new Priratec.Windows.Forms.CTextBox();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ckTotal = new Priratec.Windows.Forms.CCheckBox();
            this.txtSUM = new Priratec.Windows.Forms.CTextBox();
            this.cLabel8 = new Priratec.Windows.Forms.CLabel();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnlTypePub.SuspendLayout();
            this.cGroupBox2.SuspendLayout();
            this.cPanel4.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.cPanel3.SuspendLayout();
            this.cPanel5.SuspendLayout();
            this.cPanel6.SuspendLayout();
            this.cPanel8.SuspendLayout();
            this.cPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.cPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.cPanel9);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.cButtonXP4);
            // 
            // cPanel9
            // 
            resources.ApplyResources(this.cPanel9, "cPanel9");
            this.cPanel9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel9.Name = "cPanel9";
            // 
            // cButtonXP4
            // 
            this.cButtonXP4.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.cButtonXP4, "cButtonXP4");
            this.cButtonXP4.Name = "cButtonXP4";
            this.cButtonXP4.UseVisualStyleBackColor = true;
            this.cButtonXP4.Click += new System.EventHandler(this.cButtonXP4_Click);
            // 
            // pnlTypePub
            // 
            this.pnlTypePub.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlTypePub.Controls.Add(this.cGroupBox2);
            resources.ApplyResources(this.pnlTypePub, "pnlTypePub");
            this.pnlTypePub.Name = "pnlTypePub";
            // 
            // cGroupBox2
            // 
            this.cGroupBox2.Controls.Add(this.cPanel4);
            this.cGroupBox2.Controls.Add(this.cPanel3);
            resources.ApplyResources(this.cGroupBox2, "cGroupBox2");
            this.cGroupBox2.Name = "cGroupBox2";
            this.cGroupBox2.TabStop = false;
            // 
            // cPanel4
            // 
            this.cPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel4.Controls.Add(this.tableLayoutPanel6);
            resources.ApplyResources(this.cPanel4, "cPanel4");
            this.cPanel4.Name = "cPanel4";
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            // The column count stood in the form resources (LayoutSettings), which Mono cannot apply; txtPRD_NO spans columns 1-2.
            this.tableLayoutPanel6.ColumnCount = 3;
            this.tableLayoutPanel6.Controls.Add(this.txtPRD_NO, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.cLabel2, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.cLabel1, 0, 2);
            this.tableLayoutPanel6.Controls.Add(this.cLabel27, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.cbNAME, 2, 1);
            this.tableLayoutPanel6.Controls.Add(this.cbMARK, 2, 2);
            this.tableLayoutPanel6.Controls.Add(this.txtPRD_MARK, 1, 2);
            this.tableLayoutPanel6.Controls.Add(this.txtPRD_NAME, 1, 1);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // txtPRD_NO
            // 
            this.txtPRD_NO.BackColor = System.Drawing.SystemColors.Window;
            this.txtPRD_NO.BilNo = null;
            this.txtPRD_NO.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.ShowSearchWinForm;
            this.txtPRD_NO.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPRD_NO.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtPRD_NO.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.tableLayoutPanel6.SetColumnSpan(this.txtPRD_NO, 2);
            this.txtPRD_NO.ConditionType = Priratec.Windows.Forms.EConditionType.LIKE_R;
            this.txtPRD_NO.CustomLocalDataJoin = null;
            this.txtPRD_NO.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtPRD_NO, "txtPRD_NO");
            this.txtPRD_NO.Name = "txtPRD_NO";
            this.txtPRD_NO.PGM = null;
            this.txtPRD_NO.SearchCaseSensitive = false;
            this.txtPRD_NO.TabStop = false;
            this.txtPRD_NO.ButtonClick += new System.EventHandler(this.txtPRD_NO_ButtonClick);
            // 
            // cLabel2
            // 
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            this.cLabel2.DataMember = null;
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.DataMember = null;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // cLabel27
            // 
            resources.ApplyResources(this.cLabel27, "cLabel27");
            this.cLabel27.BorderColor = System.Drawing.Color.Empty;
            this.cLabel27.DataMember = null;
            this.cLabel27.Name = "cLabel27";
            this.cLabel27.UseCompatibleTextRendering = true;
            // 
            // cbNAME
            // 
            this.cbNAME.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbNAME, "cbNAME");
            this.cbNAME.Items.AddRange(new object[] {
            resources.GetString("cbNAME.Items"),
            resources.GetString("cbNAME.Items1"),
            resources.GetString("cbNAME.Items2")});
            this.cbNAME.Name = "cbNAME";
            this.cbNAME.Tag = "0";
            // 
            // cbMARK
            // 
            this.cbMARK.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbMARK, "cbMARK");
            this.cbMARK.Items.AddRange(new object[] {
            resources.GetString("cbMARK.Items"),
            resources.GetString("cbMARK.Items1"),
            resources.GetString("cbMARK.Items2")});
            this.cbMARK.Name = "cbMARK";
            // 
            // txtPRD_MARK
            // 
            this.txtPRD_MARK.BorderColor = System.Drawing.Color.Empty;
            this.txtPRD_MARK.DataMember = "CASN.NAME";
            this.txtPRD_MARK.Enter2Tab = true;
            this.txtPRD_MARK.FormatNullText = true;
            resources.ApplyResources(this.txtPRD_MARK, "txtPRD_MARK");
            this.txtPRD_MARK.Name = "txtPRD_MARK";
            // 
            // txtPRD_NAME
            // 
            this.txtPRD_NAME.BorderColor = System.Drawing.Color.Empty;
            this.txtPRD_NAME.Enter2Tab = true;
            this.txtPRD_NAME.FormatNullText = true;
            resources.ApplyResources(this.txtPRD_NAME, "txtPRD_NAME");
            this.txtPRD_NAME.Name = "txtPRD_NAME";
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel3.Controls.Add(this.cPanel5);
            resources.ApplyResources(this.cPanel3, "cPanel3");
            this.cPanel3.Name = "cPanel3";
            // 
            // cPanel5
            // 
            this.cPanel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel5.Controls.Add(this.cPanel6);
            resources.ApplyResources(this.cPanel5, "cPanel5");
            this.cPanel5.Name = "cPanel5";
            // 
            // cPanel6
            // 
            this.cPanel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel6.Controls.Add(this.cPanel8);
            this.cPanel6.Controls.Add(this.cPanel7);
            resources.ApplyResources(this.cPanel6, "cPanel6");
            this.cPanel6.Name = "cPanel6";
            // 
            // cPanel8
            // 
            this.cPanel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel8.Controls.Add(this.splitContainer1);
            resources.ApplyResources(this.cPanel8, "cPanel8");
            this.cPanel8.Name = "cPanel8";
            // 
            // cPanel7
            // 
            this.cPanel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel7.Controls.Add(this.cLabel3);
            resources.ApplyResources(this.cPanel7, "cPanel7");
            this.cPanel7.Name = "cPanel7";
            // 
            // cLabel3
            // 
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            this.cLabel3.DataMember = null;
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // cDataGrid1
            // 
            this.cDataGrid1.AllowNavigation = false;
            this.cDataGrid1.AllowSorting = false;
            this.cDataGrid1.AutoFillWidth = false;
            this.cDataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.cDataGrid1.CaptionVisible = false;
            this.cDataGrid1.DBGridTableStyle = null;
            this.cDataGrid1.DisableGetColumnStylesInfo = false;
            resources.ApplyResources(this.cDataGrid1, "cDataGrid1");
            this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid1.InCellAutoComplete = false;
            this.cDataGrid1.Increment = true;
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.ResourceID = "SYS.PRDT";
            this.cDataGrid1.RowHeaderWidth = 44;
            this.cDataGrid1.StyleFields = "SEL_ID=B";
            // 
            // cButtonXP2
            // 
            this.cButtonXP2.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.cButtonXP2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cButtonXP2, "cButtonXP2");
            this.cButtonXP2.Name = "cButtonXP2";
            this.cButtonXP2.UseVisualStyleBackColor = true;
            this.cButtonXP2.Click += new System.EventHandler(this.cButtonXP2_Click);
            // 
            // cButtonXP6
            // 
            this.cButtonXP6.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.cButtonXP6.BtnStyle = Priratec.Windows.Forms.XPStyle.Blue;
            resources.ApplyResources(this.cButtonXP6, "cButtonXP6");
            this.cButtonXP6.Name = "cButtonXP6";
            this.cButtonXP6.UseVisualStyleBackColor = true;
            this.cButtonXP6.Click += new System.EventHandler(this.cButtonXP6_Click);
            // 
            // cLabel4
            // 
            resources.ApplyResources(this.cLabel4, "cLabel4");
            this.cLabel4.BorderColor = System.Drawing.Color.Empty;
            this.cLabel4.DataMember = null;
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.UseCompatibleTextRendering = true;
            // 
            // txtSEL
            // 
            resources.ApplyResources(this.txtSEL, "txtSEL");
            this.txtSEL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.txtSEL.BorderColor = System.Drawing.Color.Empty;
            this.txtSEL.Enter2Tab = true;
            this.txtSEL.FormatNullText = true;
            this.txtSEL.Name = "txtSEL";
            this.txtSEL.ReadOnly = true;
            this.txtSEL.UseMultilineForm = true;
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
            this.tableLayoutPanel1.Controls.Add(this.ckTotal, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cButtonXP2, 12, 0);
            this.tableLayoutPanel1.Controls.Add(this.cButtonXP6, 11, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtSUM, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtSEL, 8, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel8, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel4, 7, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // ckTotal
            // 
            resources.ApplyResources(this.ckTotal, "ckTotal");
            this.ckTotal.Name = "ckTotal";
            this.ckTotal.UseCompatibleTextRendering = true;
            this.ckTotal.CheckedChanged += new System.EventHandler(this.ckCHK_CRD_CheckedChanged);
            // 
            // txtSUM
            // 
            resources.ApplyResources(this.txtSUM, "txtSUM");
            this.txtSUM.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.txtSUM.BorderColor = System.Drawing.Color.Empty;
            this.txtSUM.Enter2Tab = true;
            this.txtSUM.FormatNullText = true;
            this.txtSUM.Name = "txtSUM";
            this.txtSUM.ReadOnly = true;
            this.txtSUM.UseMultilineForm = true;
            // 
            // cLabel8
            // 
            resources.ApplyResources(this.cLabel8, "cLabel8");
            this.cLabel8.BorderColor = System.Drawing.Color.Empty;
            this.cLabel8.DataMember = null;
            this.cLabel8.Name = "cLabel8";
            this.cLabel8.UseCompatibleTextRendering = true;
            // 
            // IndxToPrdt
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cDataGrid1);
            this.Controls.Add(this.cPanel2);
            this.Controls.Add(this.pnlTypePub);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IndxToPrdt";
            this.CloseForm += new System.EventHandler(this.IndxToPrdt_CloseForm);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.IndxToPrdt_FormClosing);
            this.Load += new System.EventHandler(this.IndxToPrdt_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.pnlTypePub.ResumeLayout(false);
            this.cGroupBox2.ResumeLayout(false);
            this.cPanel4.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.cPanel3.ResumeLayout(false);
            this.cPanel5.ResumeLayout(false);
            this.cPanel6.ResumeLayout(false);
            this.cPanel8.ResumeLayout(false);
            this.cPanel7.ResumeLayout(false);
            this.cPanel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.cPanel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private CPanel pnlTypePub;
        private CGroupBox cGroupBox2;
        private CDataGrid cDataGrid1;
        private CPanel cPanel4;
        private CPanel cPanel3;
        private CPanel cPanel5;
        private CPanel cPanel6;
        private CPanel cPanel8;
        private CPanel cPanel7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private CLabel cLabel27;
        private CLabel cLabel2;
        private CLabel cLabel1;
        private CLabel cLabel3;
        private CTextBox4Button txtPRD_NO;
        private CComboBox cbNAME;
        private CComboBox cbMARK;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private CButtonXP cButtonXP4;
        private CPanel cPanel9;
        private CTextBox txtPRD_MARK;
        private CTextBox txtPRD_NAME;
        private CButtonXP cButtonXP2;
        private CButtonXP cButtonXP6;
        private CLabel cLabel4;
        private CTextBox txtSEL;
        private CPanel cPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CCheckBox ckTotal;
        private CTextBox txtSUM;
        private CLabel cLabel8;
    }
}
