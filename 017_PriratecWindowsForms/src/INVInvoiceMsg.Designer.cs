namespace Priratec.Windows.Forms
{
    partial class INVInvoiceMsg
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(INVInvoiceMsg));
            this.txtInvAmt = new CTextBox();
            this.cLabel34 = new CLabel();
            this.txtInvTitle = new CTextBox();
            this.cLabel33 = new CLabel();
            this.cbInvChk = new CCheckBox();
            this.cLabel32 = new CLabel();
            this.txtInvUniNo = new CTextBox();
            this.cLabel31 = new CLabel();
            this.btnSave = new CButtonXP();
            this.btnCancel = new CButtonXP();
            this.cLabel1 = new CLabel();
            this.lstInvId = new CComboBox();
            this.PanelMain = new System.Windows.Forms.Panel();
            this.PanelMain1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btn_update_fpinfo = new CButtonXP();
            this.PanelMain0 = new CPanel();
            this.palGrid = new CPanel();
            this.chkInvChk = new CCheckBox();
            this.cGroupBox1 = new CGroupBox();
            this.rbtInvType2 = new CRadioButton();
            this.rbtInvType1 = new CRadioButton();
            this.cLabel2 = new CLabel();
            this.cLabel8 = new CLabel();
            this.cGroupBox3 = new CGroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel9 = new CLabel();
            this.cLabel4 = new CLabel();
            this.cLabel5 = new CLabel();
            this.cLabel6 = new CLabel();
            this.txtDwName = new CTextBox();
            this.txtNsrCode = new CTextBox();
            this.txtZcAdr = new CTextBox();
            this.txtIdCode = new CTextBox();
            this.txtKhBank = new CTextBox();
            this.txtZcTel = new CTextBox();
            this.cLabel7 = new CLabel();
            this.cLabel10 = new CLabel();
            this.cLabel3 = new CLabel();
            this.lblInvNoType = new CLabel();
            this.cGroupBox2 = new CGroupBox();
            this.rbtInvTT2 = new CRadioButton();
            this.rbtInvTT1 = new CRadioButton();
            this.cGroupBox4 = new CGroupBox();
            this.rbtInvNr1 = new CRadioButton();
            this.rbtInvNr2 = new CRadioButton();
            this.txtOther = new CTextBox4Button();
            this.PanelMain.SuspendLayout();
            this.PanelMain1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.PanelMain0.SuspendLayout();
            this.palGrid.SuspendLayout();
            this.cGroupBox1.SuspendLayout();
            this.cGroupBox3.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.cGroupBox2.SuspendLayout();
            this.cGroupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtInvAmt
            // 
            this.txtInvAmt.BorderColor = System.Drawing.Color.Empty;
            this.txtInvAmt.DataMember = "MF_POS.AMTN_YJBX";
            this.txtInvAmt.Enter2Tab = true;
            this.txtInvAmt.FormatNullText = true;
            resources.ApplyResources(this.txtInvAmt, "txtInvAmt");
            this.txtInvAmt.Name = "txtInvAmt";
            // 
            // cLabel34
            // 
            resources.ApplyResources(this.cLabel34, "cLabel34");
            this.cLabel34.BorderColor = System.Drawing.Color.Empty;
            this.cLabel34.Name = "cLabel34";
            this.cLabel34.UseCompatibleTextRendering = true;
            // 
            // txtInvTitle
            // 
            this.txtInvTitle.BorderColor = System.Drawing.Color.Empty;
            this.txtInvTitle.DataMember = "MF_POS.AMTN_YJBX";
            this.txtInvTitle.Enter2Tab = true;
            this.txtInvTitle.FormatNullText = true;
            resources.ApplyResources(this.txtInvTitle, "txtInvTitle");
            this.txtInvTitle.Name = "txtInvTitle";
            // 
            // cLabel33
            // 
            resources.ApplyResources(this.cLabel33, "cLabel33");
            this.cLabel33.BorderColor = System.Drawing.Color.Empty;
            this.cLabel33.Name = "cLabel33";
            this.cLabel33.UseCompatibleTextRendering = true;
            // 
            // cbInvChk
            // 
            this.cbInvChk.DataMember = "MF_POS.BYBOX";
            resources.ApplyResources(this.cbInvChk, "cbInvChk");
            this.cbInvChk.Name = "cbInvChk";
            this.cbInvChk.UseCompatibleTextRendering = true;
            this.cbInvChk.CheckedChanged += new System.EventHandler(this.chkInvChk_CheckedChanged);
            // 
            // cLabel32
            // 
            resources.ApplyResources(this.cLabel32, "cLabel32");
            this.cLabel32.BorderColor = System.Drawing.Color.Empty;
            this.cLabel32.Name = "cLabel32";
            this.cLabel32.UseCompatibleTextRendering = true;
            // 
            // txtInvUniNo
            // 
            this.txtInvUniNo.BorderColor = System.Drawing.Color.Empty;
            this.txtInvUniNo.DataMember = "MF_POS.AMTN_YJBX";
            this.txtInvUniNo.Enter2Tab = true;
            this.txtInvUniNo.FormatNullText = true;
            resources.ApplyResources(this.txtInvUniNo, "txtInvUniNo");
            this.txtInvUniNo.Name = "txtInvUniNo";
            // 
            // cLabel31
            // 
            resources.ApplyResources(this.cLabel31, "cLabel31");
            this.cLabel31.BorderColor = System.Drawing.Color.Empty;
            this.cLabel31.Name = "cLabel31";
            this.cLabel31.UseCompatibleTextRendering = true;
            // 
            // btnSave
            // 
            this.btnSave.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.BtnStyle = XPStyle.Save;
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // lstInvId
            // 
            this.lstInvId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.lstInvId, "lstInvId");
            this.lstInvId.Name = "lstInvId";
            // 
            // PanelMain
            // 
            this.PanelMain.Controls.Add(this.PanelMain1);
            this.PanelMain.Controls.Add(this.panel2);
            resources.ApplyResources(this.PanelMain, "PanelMain");
            this.PanelMain.Name = "PanelMain";
            this.PanelMain.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // PanelMain1
            // 
            this.PanelMain1.Controls.Add(this.cLabel32);
            this.PanelMain1.Controls.Add(this.lstInvId);
            this.PanelMain1.Controls.Add(this.cLabel33);
            this.PanelMain1.Controls.Add(this.cLabel1);
            this.PanelMain1.Controls.Add(this.cbInvChk);
            this.PanelMain1.Controls.Add(this.cLabel31);
            this.PanelMain1.Controls.Add(this.txtInvTitle);
            this.PanelMain1.Controls.Add(this.txtInvAmt);
            this.PanelMain1.Controls.Add(this.cLabel34);
            this.PanelMain1.Controls.Add(this.txtInvUniNo);
            resources.ApplyResources(this.PanelMain1, "PanelMain1");
            this.PanelMain1.Name = "PanelMain1";
            this.PanelMain1.Paint += new System.Windows.Forms.PaintEventHandler(this.PanelMain1_Paint);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btn_update_fpinfo);
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btnSave);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // btn_update_fpinfo
            // 
            this.btn_update_fpinfo.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btn_update_fpinfo, "btn_update_fpinfo");
            this.btn_update_fpinfo.Name = "btn_update_fpinfo";
            this.btn_update_fpinfo.UseVisualStyleBackColor = true;
            this.btn_update_fpinfo.Click += new System.EventHandler(this.btn_update_fpinfo_Click);
            // 
            // PanelMain0
            // 
            this.PanelMain0.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.PanelMain0.Controls.Add(this.palGrid);
            resources.ApplyResources(this.PanelMain0, "PanelMain0");
            this.PanelMain0.Name = "PanelMain0";
            // 
            // palGrid
            // 
            this.palGrid.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.palGrid.Controls.Add(this.chkInvChk);
            this.palGrid.Controls.Add(this.cGroupBox1);
            this.palGrid.Controls.Add(this.cLabel2);
            this.palGrid.Controls.Add(this.cLabel8);
            this.palGrid.Controls.Add(this.cGroupBox3);
            this.palGrid.Controls.Add(this.cLabel3);
            this.palGrid.Controls.Add(this.lblInvNoType);
            this.palGrid.Controls.Add(this.cGroupBox2);
            this.palGrid.Controls.Add(this.cGroupBox4);
            resources.ApplyResources(this.palGrid, "palGrid");
            this.palGrid.Name = "palGrid";
            // 
            // chkInvChk
            // 
            this.chkInvChk.DataMember = "MF_POS.BYBOX";
            resources.ApplyResources(this.chkInvChk, "chkInvChk");
            this.chkInvChk.Name = "chkInvChk";
            this.chkInvChk.UseCompatibleTextRendering = true;
            this.chkInvChk.CheckedChanged += new System.EventHandler(this.chkInvChk_CheckedChanged);
            // 
            // cGroupBox1
            // 
            this.cGroupBox1.Controls.Add(this.rbtInvType2);
            this.cGroupBox1.Controls.Add(this.rbtInvType1);
            resources.ApplyResources(this.cGroupBox1, "cGroupBox1");
            this.cGroupBox1.Name = "cGroupBox1";
            this.cGroupBox1.TabStop = false;
            // 
            // rbtInvType2
            // 
            resources.ApplyResources(this.rbtInvType2, "rbtInvType2");
            this.rbtInvType2.Name = "rbtInvType2";
            this.rbtInvType2.TabStop = true;
            this.rbtInvType2.UseCompatibleTextRendering = true;
            this.rbtInvType2.UseVisualStyleBackColor = true;
            this.rbtInvType2.CheckedChanged += new System.EventHandler(this.rbtInvType1_CheckedChanged);
            // 
            // rbtInvType1
            // 
            resources.ApplyResources(this.rbtInvType1, "rbtInvType1");
            this.rbtInvType1.Name = "rbtInvType1";
            this.rbtInvType1.TabStop = true;
            this.rbtInvType1.UseCompatibleTextRendering = true;
            this.rbtInvType1.UseVisualStyleBackColor = true;
            this.rbtInvType1.CheckedChanged += new System.EventHandler(this.rbtInvType1_CheckedChanged);
            // 
            // cLabel2
            // 
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // cLabel8
            // 
            resources.ApplyResources(this.cLabel8, "cLabel8");
            this.cLabel8.BorderColor = System.Drawing.Color.Empty;
            this.cLabel8.Name = "cLabel8";
            this.cLabel8.UseCompatibleTextRendering = true;
            // 
            // cGroupBox3
            // 
            this.cGroupBox3.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.cGroupBox3, "cGroupBox3");
            this.cGroupBox3.Name = "cGroupBox3";
            this.cGroupBox3.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.cLabel9, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.cLabel4, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel5, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cLabel6, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtDwName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtNsrCode, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtZcAdr, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtIdCode, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtKhBank, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtZcTel, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.cLabel7, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.cLabel10, 0, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cLabel9
            // 
            resources.ApplyResources(this.cLabel9, "cLabel9");
            this.cLabel9.BorderColor = System.Drawing.Color.Empty;
            this.cLabel9.Name = "cLabel9";
            this.cLabel9.UseCompatibleTextRendering = true;
            // 
            // cLabel4
            // 
            resources.ApplyResources(this.cLabel4, "cLabel4");
            this.cLabel4.BorderColor = System.Drawing.Color.Empty;
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.UseCompatibleTextRendering = true;
            // 
            // cLabel5
            // 
            resources.ApplyResources(this.cLabel5, "cLabel5");
            this.cLabel5.BorderColor = System.Drawing.Color.Empty;
            this.cLabel5.Name = "cLabel5";
            this.cLabel5.UseCompatibleTextRendering = true;
            // 
            // cLabel6
            // 
            resources.ApplyResources(this.cLabel6, "cLabel6");
            this.cLabel6.BorderColor = System.Drawing.Color.Empty;
            this.cLabel6.Name = "cLabel6";
            this.cLabel6.UseCompatibleTextRendering = true;
            // 
            // txtDwName
            // 
            resources.ApplyResources(this.txtDwName, "txtDwName");
            this.txtDwName.BorderColor = System.Drawing.Color.Empty;
            this.tableLayoutPanel1.SetColumnSpan(this.txtDwName, 2);
            this.txtDwName.Enter2Tab = true;
            this.txtDwName.FormatNullText = true;
            this.txtDwName.Name = "txtDwName";
            // 
            // txtNsrCode
            // 
            resources.ApplyResources(this.txtNsrCode, "txtNsrCode");
            this.txtNsrCode.BorderColor = System.Drawing.Color.Empty;
            this.tableLayoutPanel1.SetColumnSpan(this.txtNsrCode, 2);
            this.txtNsrCode.Enter2Tab = true;
            this.txtNsrCode.FormatNullText = true;
            this.txtNsrCode.Name = "txtNsrCode";
            // 
            // txtZcAdr
            // 
            this.txtZcAdr.BorderColor = System.Drawing.Color.Empty;
            this.txtZcAdr.Enter2Tab = true;
            this.txtZcAdr.FormatNullText = true;
            resources.ApplyResources(this.txtZcAdr, "txtZcAdr");
            this.txtZcAdr.Name = "txtZcAdr";
            // 
            // txtIdCode
            // 
            this.txtIdCode.BorderColor = System.Drawing.Color.Empty;
            this.txtIdCode.Enter2Tab = true;
            this.txtIdCode.FormatNullText = true;
            resources.ApplyResources(this.txtIdCode, "txtIdCode");
            this.txtIdCode.Name = "txtIdCode";
            // 
            // txtKhBank
            // 
            this.txtKhBank.BorderColor = System.Drawing.Color.Empty;
            this.txtKhBank.Enter2Tab = true;
            this.txtKhBank.FormatNullText = true;
            resources.ApplyResources(this.txtKhBank, "txtKhBank");
            this.txtKhBank.Name = "txtKhBank";
            // 
            // txtZcTel
            // 
            this.txtZcTel.BorderColor = System.Drawing.Color.Empty;
            this.txtZcTel.Enter2Tab = true;
            this.txtZcTel.FormatNullText = true;
            resources.ApplyResources(this.txtZcTel, "txtZcTel");
            this.txtZcTel.Name = "txtZcTel";
            // 
            // cLabel7
            // 
            resources.ApplyResources(this.cLabel7, "cLabel7");
            this.cLabel7.BorderColor = System.Drawing.Color.Empty;
            this.cLabel7.Name = "cLabel7";
            this.cLabel7.UseCompatibleTextRendering = true;
            // 
            // cLabel10
            // 
            resources.ApplyResources(this.cLabel10, "cLabel10");
            this.cLabel10.BorderColor = System.Drawing.Color.Empty;
            this.cLabel10.Name = "cLabel10";
            this.cLabel10.UseCompatibleTextRendering = true;
            // 
            // cLabel3
            // 
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // lblInvNoType
            // 
            resources.ApplyResources(this.lblInvNoType, "lblInvNoType");
            this.lblInvNoType.BorderColor = System.Drawing.Color.Empty;
            this.lblInvNoType.Name = "lblInvNoType";
            this.lblInvNoType.UseCompatibleTextRendering = true;
            // 
            // cGroupBox2
            // 
            this.cGroupBox2.Controls.Add(this.rbtInvTT2);
            this.cGroupBox2.Controls.Add(this.rbtInvTT1);
            resources.ApplyResources(this.cGroupBox2, "cGroupBox2");
            this.cGroupBox2.Name = "cGroupBox2";
            this.cGroupBox2.TabStop = false;
            // 
            // rbtInvTT2
            // 
            resources.ApplyResources(this.rbtInvTT2, "rbtInvTT2");
            this.rbtInvTT2.Name = "rbtInvTT2";
            this.rbtInvTT2.TabStop = true;
            this.rbtInvTT2.UseCompatibleTextRendering = true;
            this.rbtInvTT2.UseVisualStyleBackColor = true;
            this.rbtInvTT2.CheckedChanged += new System.EventHandler(this.rbtInvType1_CheckedChanged);
            // 
            // rbtInvTT1
            // 
            resources.ApplyResources(this.rbtInvTT1, "rbtInvTT1");
            this.rbtInvTT1.Name = "rbtInvTT1";
            this.rbtInvTT1.TabStop = true;
            this.rbtInvTT1.UseCompatibleTextRendering = true;
            this.rbtInvTT1.UseVisualStyleBackColor = true;
            this.rbtInvTT1.CheckedChanged += new System.EventHandler(this.rbtInvType1_CheckedChanged);
            // 
            // cGroupBox4
            // 
            this.cGroupBox4.Controls.Add(this.rbtInvNr1);
            this.cGroupBox4.Controls.Add(this.rbtInvNr2);
            this.cGroupBox4.Controls.Add(this.txtOther);
            resources.ApplyResources(this.cGroupBox4, "cGroupBox4");
            this.cGroupBox4.Name = "cGroupBox4";
            this.cGroupBox4.TabStop = false;
            // 
            // rbtInvNr1
            // 
            resources.ApplyResources(this.rbtInvNr1, "rbtInvNr1");
            this.rbtInvNr1.Name = "rbtInvNr1";
            this.rbtInvNr1.TabStop = true;
            this.rbtInvNr1.UseCompatibleTextRendering = true;
            this.rbtInvNr1.UseVisualStyleBackColor = true;
            this.rbtInvNr1.CheckedChanged += new System.EventHandler(this.rbtInvType1_CheckedChanged);
            // 
            // rbtInvNr2
            // 
            resources.ApplyResources(this.rbtInvNr2, "rbtInvNr2");
            this.rbtInvNr2.Name = "rbtInvNr2";
            this.rbtInvNr2.TabStop = true;
            this.rbtInvNr2.UseCompatibleTextRendering = true;
            this.rbtInvNr2.UseVisualStyleBackColor = true;
            this.rbtInvNr2.CheckedChanged += new System.EventHandler(this.rbtInvType1_CheckedChanged);
            // 
            // txtOther
            // 
            this.txtOther.BackColor = System.Drawing.SystemColors.Window;
            this.txtOther.BilNo = null;
            this.txtOther.BlankSearchType = EBlankSearchType.None;
            this.txtOther.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtOther.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtOther.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtOther.ConditionType = EConditionType.None;
            this.txtOther.CustomLocalDataJoin = null;
            this.txtOther.CustomQueryWinItem = null;
            this.txtOther.DataMember = "MF_PSS.VOH_ID";
            resources.ApplyResources(this.txtOther, "txtOther");
            this.txtOther.MaxLength = 4;
            this.txtOther.Name = "txtOther";
            this.txtOther.PGM = null;
            this.txtOther.QueryWinID = "BIL_SPC4";
            this.txtOther.SearchCaseSensitive = false;
            this.txtOther.TabStop = false;
            this.txtOther.Enter += new System.EventHandler(this.txtOther_Enter);
            this.txtOther.Leave += new System.EventHandler(this.txtOther_Leave);
            this.txtOther.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtOther_FormatString);
            // 
            // INVInvoiceMsg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.PanelMain0);
            this.Controls.Add(this.PanelMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "INVInvoiceMsg";
            this.Load += new System.EventHandler(this.INVInvoiceMsg_Load);
            this.PanelMain.ResumeLayout(false);
            this.PanelMain1.ResumeLayout(false);
            this.PanelMain1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.PanelMain0.ResumeLayout(false);
            this.palGrid.ResumeLayout(false);
            this.palGrid.PerformLayout();
            this.cGroupBox1.ResumeLayout(false);
            this.cGroupBox1.PerformLayout();
            this.cGroupBox3.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.cGroupBox2.ResumeLayout(false);
            this.cGroupBox2.PerformLayout();
            this.cGroupBox4.ResumeLayout(false);
            this.cGroupBox4.PerformLayout();
            this.ResumeLayout(false);

        }

        private CTextBox txtInvAmt;
        private CLabel cLabel34;
        private CTextBox txtInvTitle;
        private CLabel cLabel33;
        private CCheckBox cbInvChk;
        private CLabel cLabel32;
        private CTextBox txtInvUniNo;
        private CLabel cLabel31;
        private CButtonXP btnSave;
        private CButtonXP btnCancel;
        private CLabel cLabel1;
        private CComboBox lstInvId;
        private System.Windows.Forms.Panel PanelMain;
        private System.Windows.Forms.Panel PanelMain1;
        private System.Windows.Forms.Panel panel2;
        private CPanel PanelMain0;
        private CPanel palGrid;
        private CLabel cLabel8;
        private CRadioButton rbtInvNr1;
        private CRadioButton rbtInvNr2;
        private CTextBox4Button txtOther;
        private CGroupBox cGroupBox3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CLabel cLabel7;
        private CLabel cLabel4;
        private CLabel cLabel5;
        private CLabel cLabel6;
        private CTextBox txtDwName;
        private CTextBox txtNsrCode;
        private CTextBox txtZcAdr;
        private CTextBox txtKhBank;
        private CTextBox txtZcTel;
        private CTextBox txtIdCode;
        private CLabel cLabel3;
        private CGroupBox cGroupBox1;
        private CRadioButton rbtInvType2;
        private CRadioButton rbtInvType1;
        private CLabel lblInvNoType;
        private CGroupBox cGroupBox2;
        private CRadioButton rbtInvTT2;
        private CRadioButton rbtInvTT1;
        private CGroupBox cGroupBox4;
        private CLabel cLabel2;
        private CCheckBox chkInvChk;
        private CButtonXP btn_update_fpinfo;
        private CLabel cLabel9;
        private CLabel cLabel10;
    }
}
