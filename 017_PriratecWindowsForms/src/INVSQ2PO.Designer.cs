namespace Priratec.Windows.Forms
{
    partial class INVSQ2PO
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(INVSQ2PO));
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.btnClose = new Priratec.Windows.Forms.CButtonXP();
            this.btnSure = new Priratec.Windows.Forms.CButtonXP();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.txtExcRto = new Priratec.Windows.Forms.CLabel();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.txtCUR_ID = new Priratec.Windows.Forms.CLabel();
            this.btnCUR_ID = new Priratec.Windows.Forms.CButtonXP();
            this.ckTransBil = new Priratec.Windows.Forms.CCheckBox();
            this.txtBilType = new Priratec.Windows.Forms.CTextBox4Button();
            this.cmbBilType = new Priratec.Windows.Forms.CComboBox();
            this.lblBilType = new Priratec.Windows.Forms.CLabel();
            this.lblCUR_ID = new Priratec.Windows.Forms.CLabel();
            this.txtCUS_NO = new Priratec.Windows.Forms.CTextBox4Button();
            this.lblCUS_NO = new Priratec.Windows.Forms.CLabel();
            this.cmbPO_DD = new Priratec.Windows.Forms.CComboBox();
            this.lblPO_DD = new Priratec.Windows.Forms.CLabel();
            this.cPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.btnClose);
            this.cPanel1.Controls.Add(this.btnSure);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // btnClose
            // 
            this.btnClose.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSure
            // 
            this.btnSure.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnSure.BtnStyle = Priratec.Windows.Forms.XPStyle.Sure;
            resources.ApplyResources(this.btnSure, "btnSure");
            this.btnSure.Name = "btnSure";
            this.btnSure.UseVisualStyleBackColor = true;
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.Controls.Add(this.txtExcRto);
            this.cPanel2.Controls.Add(this.cLabel1);
            this.cPanel2.Controls.Add(this.txtCUR_ID);
            this.cPanel2.Controls.Add(this.btnCUR_ID);
            this.cPanel2.Controls.Add(this.ckTransBil);
            this.cPanel2.Controls.Add(this.txtBilType);
            this.cPanel2.Controls.Add(this.cmbBilType);
            this.cPanel2.Controls.Add(this.lblBilType);
            this.cPanel2.Controls.Add(this.lblCUR_ID);
            this.cPanel2.Controls.Add(this.txtCUS_NO);
            this.cPanel2.Controls.Add(this.lblCUS_NO);
            this.cPanel2.Controls.Add(this.cmbPO_DD);
            this.cPanel2.Controls.Add(this.lblPO_DD);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // txtExcRto
            // 
            this.txtExcRto.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.txtExcRto, "txtExcRto");
            this.txtExcRto.Name = "txtExcRto";
            this.txtExcRto.UseCompatibleTextRendering = true;
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // txtCUR_ID
            // 
            this.txtCUR_ID.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.txtCUR_ID, "txtCUR_ID");
            this.txtCUR_ID.Name = "txtCUR_ID";
            this.txtCUR_ID.UseCompatibleTextRendering = true;
            // 
            // btnCUR_ID
            // 
            this.btnCUR_ID.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnCUR_ID.BtnStyle = Priratec.Windows.Forms.XPStyle.Search;
            resources.ApplyResources(this.btnCUR_ID, "btnCUR_ID");
            this.btnCUR_ID.Name = "btnCUR_ID";
            this.btnCUR_ID.UseVisualStyleBackColor = true;
            this.btnCUR_ID.Click += new System.EventHandler(this.btnCUR_ID_Click);
            // 
            // ckTransBil
            // 
            resources.ApplyResources(this.ckTransBil, "ckTransBil");
            this.ckTransBil.Name = "ckTransBil";
            this.ckTransBil.UseCompatibleTextRendering = true;
            this.ckTransBil.UseVisualStyleBackColor = true;
            // 
            // txtBilType
            // 
            this.txtBilType.BackColor = System.Drawing.SystemColors.Window;
            this.txtBilType.BilNo = null;
            this.txtBilType.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.None;
            this.txtBilType.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBilType.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtBilType.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtBilType.ConditionType = Priratec.Windows.Forms.EConditionType.None;
            this.txtBilType.CustomLocalDataJoin = null;
            this.txtBilType.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtBilType, "txtBilType");
            this.txtBilType.Name = "txtBilType";
            this.txtBilType.QueryWinID = "BIL_SPC_ALL";
            this.txtBilType.SearchCaseSensitive = false;
            this.txtBilType.TabStop = false;
            this.txtBilType.Enter += new System.EventHandler(this.txtBilType_Enter);
            this.txtBilType.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtBilType_FormatString);
            // 
            // cmbBilType
            // 
            this.cmbBilType.FormattingEnabled = true;
            this.cmbBilType.Items.AddRange(new object[] {
            resources.GetString("cmbBilType.Items"),
            resources.GetString("cmbBilType.Items1"),
            resources.GetString("cmbBilType.Items2")});
            resources.ApplyResources(this.cmbBilType, "cmbBilType");
            this.cmbBilType.Name = "cmbBilType";
            this.cmbBilType.SelectedIndexChanged += new System.EventHandler(this.cmbBilType_SelectedIndexChanged);
            // 
            // lblBilType
            // 
            resources.ApplyResources(this.lblBilType, "lblBilType");
            this.lblBilType.BorderColor = System.Drawing.Color.Empty;
            this.lblBilType.Name = "lblBilType";
            this.lblBilType.UseCompatibleTextRendering = true;
            // 
            // lblCUR_ID
            // 
            resources.ApplyResources(this.lblCUR_ID, "lblCUR_ID");
            this.lblCUR_ID.BorderColor = System.Drawing.Color.Empty;
            this.lblCUR_ID.Name = "lblCUR_ID";
            this.lblCUR_ID.UseCompatibleTextRendering = true;
            // 
            // txtCUS_NO
            // 
            this.txtCUS_NO.BackColor = System.Drawing.SystemColors.Window;
            this.txtCUS_NO.BilNo = null;
            this.txtCUS_NO.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.None;
            this.txtCUS_NO.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCUS_NO.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtCUS_NO.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCUS_NO.ConditionType = Priratec.Windows.Forms.EConditionType.None;
            this.txtCUS_NO.CustomLocalDataJoin = null;
            this.txtCUS_NO.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtCUS_NO, "txtCUS_NO");
            this.txtCUS_NO.Name = "txtCUS_NO";
            this.txtCUS_NO.QueryWinID = "CUST2_ALL";
            this.txtCUS_NO.SearchCaseSensitive = false;
            this.txtCUS_NO.TabStop = false;
            this.txtCUS_NO.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtCUS_NO_FormatString);
            // 
            // lblCUS_NO
            // 
            resources.ApplyResources(this.lblCUS_NO, "lblCUS_NO");
            this.lblCUS_NO.BorderColor = System.Drawing.Color.Empty;
            this.lblCUS_NO.Name = "lblCUS_NO";
            this.lblCUS_NO.UseCompatibleTextRendering = true;
            // 
            // cmbPO_DD
            // 
            this.cmbPO_DD.FormattingEnabled = true;
            this.cmbPO_DD.Items.AddRange(new object[] {
            resources.GetString("cmbPO_DD.Items"),
            resources.GetString("cmbPO_DD.Items1")});
            resources.ApplyResources(this.cmbPO_DD, "cmbPO_DD");
            this.cmbPO_DD.Name = "cmbPO_DD";
            // 
            // lblPO_DD
            // 
            resources.ApplyResources(this.lblPO_DD, "lblPO_DD");
            this.lblPO_DD.BorderColor = System.Drawing.Color.Empty;
            this.lblPO_DD.Name = "lblPO_DD";
            this.lblPO_DD.UseCompatibleTextRendering = true;
            // 
            // INVSQ2PO
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cPanel2);
            this.Controls.Add(this.cPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "INVSQ2PO";
            this.Load += new System.EventHandler(this.INVSQ2PO_Load);
            this.cPanel1.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.cPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private CPanel cPanel1;
        private CPanel cPanel2;
        private CLabel lblPO_DD;
        private CComboBox cmbPO_DD;
        private CLabel lblCUS_NO;
        private CTextBox4Button txtCUS_NO;
        private CLabel lblCUR_ID;
        private CLabel lblBilType;
        private CComboBox cmbBilType;
        private CTextBox4Button txtBilType;
        private CCheckBox ckTransBil;
        private CButtonXP btnClose;
        private CButtonXP btnSure;
        private CButtonXP btnCUR_ID;
        private CLabel txtCUR_ID;
        private CLabel txtExcRto;
        private CLabel cLabel1;
    }
}
