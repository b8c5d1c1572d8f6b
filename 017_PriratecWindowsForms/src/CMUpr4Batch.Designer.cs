using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    partial class CMUpr4Batch
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private CPanel pnlBottom;
        private CButtonXP btnCancel;
        private CButtonXP btnOk;
        private CPanel pnlTop;
        private CGroupBox cGroupBox2;
        private TableLayoutPanel tableLayoutPanel2;
        private CDateTimeTextBox txtDateE;
        private CComboBox lstVtype;
        private CCheckBox chkQty;
        private CDateTimeTextBox txtDateB;
        private CTextBox txtQty;
        private CLabel cLabel2;
        private CCheckBox chkUp;
        private CLabel cLabel1;
        private CTextBox txtUp;
        private CTextBox txtDisCnt;
        private CCheckBox chkDisCnt;
        private CLabel cLabel3;
        private CGroupBox cGroupBox1;
        private TableLayoutPanel tableLayoutPanel1;
        private CCheckBox chkCust;
        private CLabel cLabel4;
        private CTextBox4Button txtCustB;
        private CTextBox4Button txtIndex1E;
        private CCheckBox chkAreaPrdt;
        private CTextBox4Button txtIndex1B;
        private CLabel cLabel7;
        private CCheckBox chkIndx1;
        private CTextBox4Button txtCustE;
        private CLabel cLabel11;
        private CTextBox4Button txtCustN;
        private CTextBox txtPmark;
        private CTextBox4Button txtAreaE;
        private CLabel cLabel10;
        private CLabel cLabel13;
        private CLabel cLabel9;
        private CTextBox4Button txtAreaB;
        private CLabel cLabel14;
        private CTextBox4Button txtIndxE;
        private CCheckBox chkPrdNo;
        private CLabel cLabel12;
        private CCheckBox chkArea;
        private CTextBox4Button txtPrdNoB;
        private CTextBox4Button txtIndxB;
        private CLabel cLabel8;
        private CTextBox4Button txtPrdNoE;
        private CTextBox4Button txtBilType;
        private CTextBox4Button txtPrdNoN;
        private CCheckBox chkBilType;
        private CCheckBox chkIndx;
        private CCheckBox chkPmark;
        private CCheckBox chkPrdt1;
        private CTextBox4Button cTextBox4Button6;
        private CTextBox4Button cTextBox4Button5;
        private CTextBox4Button cTextBox4Button4;
        private CLabel cLabel5;
        private CCheckBox chkCusInc;
        private CCheckBox chkIdxInc;
        private CCheckBox chkAreaInc;
        private CLabel cLabel6;
        private CLabel cLabel15;
        private CTextBox4Button txtIndxN;
        private CTextBox4Button txtAreaN;
        private CLabel cLabel16;
        private CLabel cLabel17;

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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMUpr4Batch));
            this.pnlBottom = new CPanel();
            this.btnCancel = new CButtonXP();
            this.btnOk = new CButtonXP();
            this.pnlTop = new CPanel();
            this.cGroupBox2 = new CGroupBox();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.txtDateE = new CDateTimeTextBox();
            this.lstVtype = new CComboBox();
            this.chkQty = new CCheckBox();
            this.txtDateB = new CDateTimeTextBox();
            this.txtQty = new CTextBox();
            this.cLabel2 = new CLabel();
            this.chkUp = new CCheckBox();
            this.cLabel1 = new CLabel();
            this.txtUp = new CTextBox();
            this.txtDisCnt = new CTextBox();
            this.chkDisCnt = new CCheckBox();
            this.cLabel3 = new CLabel();
            this.cLabel5 = new CLabel();
            this.cGroupBox1 = new CGroupBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.chkCust = new CCheckBox();
            this.cLabel4 = new CLabel();
            this.txtCustB = new CTextBox4Button();
            this.txtIndex1E = new CTextBox4Button();
            this.txtIndex1B = new CTextBox4Button();
            this.cLabel7 = new CLabel();
            this.chkIndx1 = new CCheckBox();
            this.txtCustE = new CTextBox4Button();
            this.cLabel11 = new CLabel();
            this.txtCustN = new CTextBox4Button();
            this.txtPmark = new CTextBox();
            this.txtAreaE = new CTextBox4Button();
            this.cLabel10 = new CLabel();
            this.cLabel13 = new CLabel();
            this.cLabel9 = new CLabel();
            this.txtAreaB = new CTextBox4Button();
            this.cLabel14 = new CLabel();
            this.txtIndxE = new CTextBox4Button();
            this.chkPrdNo = new CCheckBox();
            this.cLabel12 = new CLabel();
            this.chkArea = new CCheckBox();
            this.txtPrdNoB = new CTextBox4Button();
            this.txtIndxB = new CTextBox4Button();
            this.cLabel8 = new CLabel();
            this.txtPrdNoE = new CTextBox4Button();
            this.txtBilType = new CTextBox4Button();
            this.txtPrdNoN = new CTextBox4Button();
            this.chkBilType = new CCheckBox();
            this.chkIndx = new CCheckBox();
            this.chkPmark = new CCheckBox();
            this.chkCusInc = new CCheckBox();
            this.chkIdxInc = new CCheckBox();
            this.chkAreaInc = new CCheckBox();
            this.cLabel6 = new CLabel();
            this.cLabel15 = new CLabel();
            this.txtIndxN = new CTextBox4Button();
            this.txtAreaN = new CTextBox4Button();
            this.cLabel16 = new CLabel();
            this.cLabel17 = new CLabel();
            this.chkPrdt1 = new CCheckBox();
            this.chkAreaPrdt = new CCheckBox();
            this.cTextBox4Button6 = new CTextBox4Button();
            this.cTextBox4Button5 = new CTextBox4Button();
            this.cTextBox4Button4 = new CTextBox4Button();
            this.pnlBottom.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.cGroupBox2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.cGroupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnOk);
            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            this.pnlBottom.Name = "pnlBottom";
            // 
            // btnCancel
            // 
            this.btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnOk.BtnStyle = Priratec.Windows.Forms.XPStyle.DEFAULT;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlTop.Controls.Add(this.cGroupBox2);
            this.pnlTop.Controls.Add(this.cGroupBox1);
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.Name = "pnlTop";
            // 
            // cGroupBox2
            // 
            this.cGroupBox2.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.cGroupBox2, "cGroupBox2");
            this.cGroupBox2.Name = "cGroupBox2";
            this.cGroupBox2.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.txtDateE, 4, 4);
            this.tableLayoutPanel2.Controls.Add(this.lstVtype, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.chkQty, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtDateB, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.txtQty, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.cLabel2, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.chkUp, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.cLabel1, 2, 3);
            this.tableLayoutPanel2.Controls.Add(this.txtUp, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtDisCnt, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.chkDisCnt, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.cLabel3, 2, 4);
            this.tableLayoutPanel2.Controls.Add(this.cLabel5, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // txtDateE
            // 
            this.txtDateE.Checked = false;
            resources.ApplyResources(this.txtDateE, "txtDateE");
            this.txtDateE.DataMember = "";
            this.txtDateE.DateRangeStartID = "";
            this.txtDateE.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtDateE.Name = "txtDateE";
            this.txtDateE.ShowCheckBox = true;
            this.txtDateE.Value = "2021-11-19";
            // 
            // lstVtype
            // 
            this.lstVtype.FormattingEnabled = true;
            resources.ApplyResources(this.lstVtype, "lstVtype");
            this.lstVtype.Name = "lstVtype";
            // 
            // chkQty
            // 
            resources.ApplyResources(this.chkQty, "chkQty");
            this.chkQty.Name = "chkQty";
            this.chkQty.UseCompatibleTextRendering = true;
            this.chkQty.UseVisualStyleBackColor = true;
            this.chkQty.CheckedChanged += new System.EventHandler(this.chkCust_CheckedChanged);
            // 
            // txtDateB
            // 
            this.txtDateB.Checked = false;
            resources.ApplyResources(this.txtDateB, "txtDateB");
            this.txtDateB.DataMember = "";
            this.txtDateB.DateRangeStartID = "";
            this.txtDateB.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtDateB.Name = "txtDateB";
            this.txtDateB.ShowCheckBox = true;
            this.txtDateB.Value = "2021-11-19";
            // 
            // txtQty
            // 
            this.txtQty.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.txtQty, "txtQty");
            this.txtQty.Enter2Tab = true;
            this.txtQty.FormatNullText = true;
            this.txtQty.Name = "txtQty";
            this.txtQty.TextDataType = Priratec.Windows.Forms.EDataType.FormatString;
            // 
            // cLabel2
            // 
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // chkUp
            // 
            resources.ApplyResources(this.chkUp, "chkUp");
            this.chkUp.Name = "chkUp";
            this.chkUp.UseCompatibleTextRendering = true;
            this.chkUp.UseVisualStyleBackColor = true;
            this.chkUp.CheckedChanged += new System.EventHandler(this.chkCust_CheckedChanged);
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // txtUp
            // 
            this.txtUp.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.txtUp, "txtUp");
            this.txtUp.Enter2Tab = true;
            this.txtUp.FormatNullText = true;
            this.txtUp.Name = "txtUp";
            this.txtUp.TextDataType = Priratec.Windows.Forms.EDataType.FormatString;
            // 
            // txtDisCnt
            // 
            this.txtDisCnt.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.txtDisCnt, "txtDisCnt");
            this.txtDisCnt.Enter2Tab = true;
            this.txtDisCnt.FormatNullText = true;
            this.txtDisCnt.Name = "txtDisCnt";
            this.txtDisCnt.TextDataType = Priratec.Windows.Forms.EDataType.FormatString;
            // 
            // chkDisCnt
            // 
            resources.ApplyResources(this.chkDisCnt, "chkDisCnt");
            this.chkDisCnt.Name = "chkDisCnt";
            this.chkDisCnt.UseCompatibleTextRendering = true;
            this.chkDisCnt.UseVisualStyleBackColor = true;
            this.chkDisCnt.CheckedChanged += new System.EventHandler(this.chkCust_CheckedChanged);
            // 
            // cLabel3
            // 
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // cLabel5
            // 
            resources.ApplyResources(this.cLabel5, "cLabel5");
            this.cLabel5.BorderColor = System.Drawing.Color.Empty;
            this.cLabel5.Name = "cLabel5";
            this.cLabel5.UseCompatibleTextRendering = true;
            // 
            // cGroupBox1
            // 
            this.cGroupBox1.Controls.Add(this.tableLayoutPanel1);
            this.cGroupBox1.Controls.Add(this.cTextBox4Button6);
            this.cGroupBox1.Controls.Add(this.cTextBox4Button5);
            this.cGroupBox1.Controls.Add(this.cTextBox4Button4);
            resources.ApplyResources(this.cGroupBox1, "cGroupBox1");
            this.cGroupBox1.Name = "cGroupBox1";
            this.cGroupBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.chkCust, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel4, 2, 7);
            this.tableLayoutPanel1.Controls.Add(this.txtCustB, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtIndex1E, 3, 7);
            this.tableLayoutPanel1.Controls.Add(this.txtIndex1B, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.cLabel7, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkIndx1, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.txtCustE, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel11, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtCustN, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtPmark, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtAreaE, 3, 6);
            this.tableLayoutPanel1.Controls.Add(this.cLabel10, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.cLabel13, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel9, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtAreaB, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.cLabel14, 6, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtIndxE, 3, 5);
            this.tableLayoutPanel1.Controls.Add(this.chkPrdNo, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cLabel12, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkArea, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.txtPrdNoB, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtIndxB, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.cLabel8, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtPrdNoE, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtBilType, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtPrdNoN, 5, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkBilType, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.chkIndx, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.chkPmark, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.chkCusInc, 7, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkIdxInc, 7, 5);
            this.tableLayoutPanel1.Controls.Add(this.chkAreaInc, 7, 6);
            this.tableLayoutPanel1.Controls.Add(this.cLabel6, 6, 6);
            this.tableLayoutPanel1.Controls.Add(this.cLabel15, 6, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtIndxN, 5, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtAreaN, 5, 6);
            this.tableLayoutPanel1.Controls.Add(this.cLabel16, 4, 5);
            this.tableLayoutPanel1.Controls.Add(this.cLabel17, 4, 6);
            this.tableLayoutPanel1.Controls.Add(this.chkPrdt1, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.chkAreaPrdt, 2, 8);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // chkCust
            // 
            resources.ApplyResources(this.chkCust, "chkCust");
            this.chkCust.Name = "chkCust";
            this.chkCust.UseCompatibleTextRendering = true;
            this.chkCust.UseVisualStyleBackColor = true;
            this.chkCust.CheckedChanged += new System.EventHandler(this.chkCust_CheckedChanged);
            // 
            // cLabel4
            // 
            resources.ApplyResources(this.cLabel4, "cLabel4");
            this.cLabel4.BorderColor = System.Drawing.Color.Empty;
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.UseCompatibleTextRendering = true;
            // 
            // txtCustB
            // 
            this.txtCustB.BackColor = System.Drawing.SystemColors.Window;
            this.txtCustB.BilNo = null;
            this.txtCustB.BlankSearchType = EBlankSearchType.Whatever;
            this.txtCustB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCustB.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtCustB.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCustB.ConditionType = EConditionType.AndOperation;
            this.txtCustB.CustomLocalDataJoin = null;
            this.txtCustB.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtCustB, "txtCustB");
            this.txtCustB.Name = "txtCustB";
            this.txtCustB.QueryWinID = "CUST1";
            this.txtCustB.SearchCaseSensitive = false;
            this.txtCustB.TabStop = false;
            this.txtCustB.Leave += new System.EventHandler(this.txtCustB_Leave);
            // 
            // txtIndex1E
            // 
            this.txtIndex1E.BackColor = System.Drawing.SystemColors.Window;
            this.txtIndex1E.BilNo = null;
            this.txtIndex1E.BlankSearchType = EBlankSearchType.Whatever;
            this.txtIndex1E.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtIndex1E.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtIndex1E.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtIndex1E.ConditionType = EConditionType.AndOperation;
            this.txtIndex1E.CustomLocalDataJoin = null;
            this.txtIndex1E.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtIndex1E, "txtIndex1E");
            this.txtIndex1E.Name = "txtIndex1E";
            this.txtIndex1E.QueryWinID = "INDX1";
            this.txtIndex1E.SearchCaseSensitive = false;
            this.txtIndex1E.TabStop = false;
            // 
            // txtIndex1B
            // 
            this.txtIndex1B.BackColor = System.Drawing.SystemColors.Window;
            this.txtIndex1B.BilNo = null;
            this.txtIndex1B.BlankSearchType = EBlankSearchType.Whatever;
            this.txtIndex1B.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtIndex1B.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtIndex1B.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtIndex1B.ConditionType = EConditionType.AndOperation;
            this.txtIndex1B.CustomLocalDataJoin = null;
            this.txtIndex1B.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtIndex1B, "txtIndex1B");
            this.txtIndex1B.Name = "txtIndex1B";
            this.txtIndex1B.QueryWinID = "INDX1";
            this.txtIndex1B.SearchCaseSensitive = false;
            this.txtIndex1B.TabStop = false;
            this.txtIndex1B.Leave += new System.EventHandler(this.txtCustB_Leave);
            // 
            // cLabel7
            // 
            resources.ApplyResources(this.cLabel7, "cLabel7");
            this.cLabel7.BorderColor = System.Drawing.Color.Empty;
            this.cLabel7.Name = "cLabel7";
            this.cLabel7.UseCompatibleTextRendering = true;
            // 
            // chkIndx1
            // 
            resources.ApplyResources(this.chkIndx1, "chkIndx1");
            this.chkIndx1.Name = "chkIndx1";
            this.chkIndx1.UseCompatibleTextRendering = true;
            this.chkIndx1.UseVisualStyleBackColor = true;
            this.chkIndx1.CheckedChanged += new System.EventHandler(this.chkCust_CheckedChanged);
            // 
            // txtCustE
            // 
            this.txtCustE.BackColor = System.Drawing.SystemColors.Window;
            this.txtCustE.BilNo = null;
            this.txtCustE.BlankSearchType = EBlankSearchType.Whatever;
            this.txtCustE.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCustE.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtCustE.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCustE.ConditionType = EConditionType.AndOperation;
            this.txtCustE.CustomLocalDataJoin = null;
            this.txtCustE.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtCustE, "txtCustE");
            this.txtCustE.Name = "txtCustE";
            this.txtCustE.QueryWinID = "CUST1";
            this.txtCustE.SearchCaseSensitive = false;
            this.txtCustE.TabStop = false;
            // 
            // cLabel11
            // 
            resources.ApplyResources(this.cLabel11, "cLabel11");
            this.cLabel11.BorderColor = System.Drawing.Color.Empty;
            this.cLabel11.Name = "cLabel11";
            this.cLabel11.UseCompatibleTextRendering = true;
            // 
            // txtCustN
            // 
            this.txtCustN.BackColor = System.Drawing.SystemColors.Window;
            this.txtCustN.BilNo = null;
            this.txtCustN.BlankSearchType = EBlankSearchType.Whatever;
            this.txtCustN.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCustN.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtCustN.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCustN.ConditionType = EConditionType.AndOperation;
            this.txtCustN.CustomLocalDataJoin = null;
            this.txtCustN.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtCustN, "txtCustN");
            this.txtCustN.MultiSelect = true;
            this.txtCustN.Name = "txtCustN";
            this.txtCustN.QueryWinID = "CUST1";
            this.txtCustN.SearchCaseSensitive = false;
            this.txtCustN.TabStop = false;
            this.txtCustN.ButtonClick += new System.EventHandler(this.txtCustN_ButtonClick);
            // 
            // txtPmark
            // 
            this.txtPmark.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.txtPmark, "txtPmark");
            this.txtPmark.Enter2Tab = true;
            this.txtPmark.FormatNullText = true;
            this.txtPmark.Name = "txtPmark";
            // 
            // txtAreaE
            // 
            this.txtAreaE.BackColor = System.Drawing.SystemColors.Window;
            this.txtAreaE.BilNo = null;
            this.txtAreaE.BlankSearchType = EBlankSearchType.Whatever;
            this.txtAreaE.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAreaE.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtAreaE.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtAreaE.ConditionType = EConditionType.AndOperation;
            this.txtAreaE.CustomLocalDataJoin = null;
            this.txtAreaE.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtAreaE, "txtAreaE");
            this.txtAreaE.Name = "txtAreaE";
            this.txtAreaE.QueryWinID = "AREA_ALL";
            this.txtAreaE.SearchCaseSensitive = false;
            this.txtAreaE.TabStop = false;
            // 
            // cLabel10
            // 
            resources.ApplyResources(this.cLabel10, "cLabel10");
            this.cLabel10.BorderColor = System.Drawing.Color.Empty;
            this.cLabel10.Name = "cLabel10";
            this.cLabel10.UseCompatibleTextRendering = true;
            // 
            // cLabel13
            // 
            resources.ApplyResources(this.cLabel13, "cLabel13");
            this.cLabel13.BorderColor = System.Drawing.Color.Empty;
            this.cLabel13.Name = "cLabel13";
            this.cLabel13.UseCompatibleTextRendering = true;
            // 
            // cLabel9
            // 
            resources.ApplyResources(this.cLabel9, "cLabel9");
            this.cLabel9.BorderColor = System.Drawing.Color.Empty;
            this.cLabel9.Name = "cLabel9";
            this.cLabel9.UseCompatibleTextRendering = true;
            // 
            // txtAreaB
            // 
            this.txtAreaB.BackColor = System.Drawing.SystemColors.Window;
            this.txtAreaB.BilNo = null;
            this.txtAreaB.BlankSearchType = EBlankSearchType.Whatever;
            this.txtAreaB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAreaB.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtAreaB.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtAreaB.ConditionType = EConditionType.AndOperation;
            this.txtAreaB.CustomLocalDataJoin = null;
            this.txtAreaB.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtAreaB, "txtAreaB");
            this.txtAreaB.Name = "txtAreaB";
            this.txtAreaB.QueryWinID = "AREA_ALL";
            this.txtAreaB.SearchCaseSensitive = false;
            this.txtAreaB.TabStop = false;
            this.txtAreaB.Leave += new System.EventHandler(this.txtCustB_Leave);
            // 
            // cLabel14
            // 
            resources.ApplyResources(this.cLabel14, "cLabel14");
            this.cLabel14.BorderColor = System.Drawing.Color.Empty;
            this.cLabel14.Name = "cLabel14";
            this.cLabel14.UseCompatibleTextRendering = true;
            // 
            // txtIndxE
            // 
            this.txtIndxE.BackColor = System.Drawing.SystemColors.Window;
            this.txtIndxE.BilNo = null;
            this.txtIndxE.BlankSearchType = EBlankSearchType.Whatever;
            this.txtIndxE.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtIndxE.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtIndxE.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtIndxE.ConditionType = EConditionType.AndOperation;
            this.txtIndxE.CustomLocalDataJoin = null;
            this.txtIndxE.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtIndxE, "txtIndxE");
            this.txtIndxE.Name = "txtIndxE";
            this.txtIndxE.QueryWinID = "INDX";
            this.txtIndxE.SearchCaseSensitive = false;
            this.txtIndxE.TabStop = false;
            // 
            // chkPrdNo
            // 
            resources.ApplyResources(this.chkPrdNo, "chkPrdNo");
            this.chkPrdNo.Name = "chkPrdNo";
            this.chkPrdNo.UseCompatibleTextRendering = true;
            this.chkPrdNo.UseVisualStyleBackColor = true;
            this.chkPrdNo.CheckedChanged += new System.EventHandler(this.chkCust_CheckedChanged);
            // 
            // cLabel12
            // 
            resources.ApplyResources(this.cLabel12, "cLabel12");
            this.cLabel12.BorderColor = System.Drawing.Color.Empty;
            this.cLabel12.Name = "cLabel12";
            this.cLabel12.UseCompatibleTextRendering = true;
            // 
            // chkArea
            // 
            resources.ApplyResources(this.chkArea, "chkArea");
            this.chkArea.Name = "chkArea";
            this.chkArea.UseCompatibleTextRendering = true;
            this.chkArea.UseVisualStyleBackColor = true;
            this.chkArea.CheckedChanged += new System.EventHandler(this.chkCust_CheckedChanged);
            // 
            // txtPrdNoB
            // 
            this.txtPrdNoB.BackColor = System.Drawing.SystemColors.Window;
            this.txtPrdNoB.BilNo = null;
            this.txtPrdNoB.BlankSearchType = EBlankSearchType.Whatever;
            this.txtPrdNoB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPrdNoB.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtPrdNoB.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtPrdNoB.ConditionType = EConditionType.AndOperation;
            this.txtPrdNoB.CustomLocalDataJoin = null;
            this.txtPrdNoB.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtPrdNoB, "txtPrdNoB");
            this.txtPrdNoB.Name = "txtPrdNoB";
            this.txtPrdNoB.QueryWinID = "PRDT2";
            this.txtPrdNoB.SearchCaseSensitive = false;
            this.txtPrdNoB.TabStop = false;
            this.txtPrdNoB.Leave += new System.EventHandler(this.txtCustB_Leave);
            // 
            // txtIndxB
            // 
            this.txtIndxB.BackColor = System.Drawing.SystemColors.Window;
            this.txtIndxB.BilNo = null;
            this.txtIndxB.BlankSearchType = EBlankSearchType.Whatever;
            this.txtIndxB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtIndxB.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtIndxB.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtIndxB.ConditionType = EConditionType.AndOperation;
            this.txtIndxB.CustomLocalDataJoin = null;
            this.txtIndxB.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtIndxB, "txtIndxB");
            this.txtIndxB.Name = "txtIndxB";
            this.txtIndxB.QueryWinID = "INDX";
            this.txtIndxB.SearchCaseSensitive = false;
            this.txtIndxB.TabStop = false;
            this.txtIndxB.Leave += new System.EventHandler(this.txtCustB_Leave);
            // 
            // cLabel8
            // 
            resources.ApplyResources(this.cLabel8, "cLabel8");
            this.cLabel8.BorderColor = System.Drawing.Color.Empty;
            this.cLabel8.Name = "cLabel8";
            this.cLabel8.UseCompatibleTextRendering = true;
            // 
            // txtPrdNoE
            // 
            this.txtPrdNoE.BackColor = System.Drawing.SystemColors.Window;
            this.txtPrdNoE.BilNo = null;
            this.txtPrdNoE.BlankSearchType = EBlankSearchType.Whatever;
            this.txtPrdNoE.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPrdNoE.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtPrdNoE.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtPrdNoE.ConditionType = EConditionType.AndOperation;
            this.txtPrdNoE.CustomLocalDataJoin = null;
            this.txtPrdNoE.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtPrdNoE, "txtPrdNoE");
            this.txtPrdNoE.Name = "txtPrdNoE";
            this.txtPrdNoE.QueryWinID = "PRDT2";
            this.txtPrdNoE.SearchCaseSensitive = false;
            this.txtPrdNoE.TabStop = false;
            // 
            // txtBilType
            // 
            this.txtBilType.BackColor = System.Drawing.SystemColors.Window;
            this.txtBilType.BilNo = null;
            this.txtBilType.BlankSearchType = EBlankSearchType.Whatever;
            this.txtBilType.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBilType.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtBilType.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtBilType.ConditionType = EConditionType.AndOperation;
            this.txtBilType.CustomLocalDataJoin = null;
            this.txtBilType.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtBilType, "txtBilType");
            this.txtBilType.Name = "txtBilType";
            this.txtBilType.QueryWinID = "BIL_SPC4";
            this.txtBilType.SearchCaseSensitive = false;
            this.txtBilType.SQLWhere = "BIL_ID=\'SA\' and SPC_ID=\'OB\'";
            this.txtBilType.TabStop = false;
            // 
            // txtPrdNoN
            // 
            this.txtPrdNoN.BackColor = System.Drawing.SystemColors.Window;
            this.txtPrdNoN.BilNo = null;
            this.txtPrdNoN.BlankSearchType = EBlankSearchType.Whatever;
            this.txtPrdNoN.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPrdNoN.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtPrdNoN.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtPrdNoN.ConditionType = EConditionType.AndOperation;
            this.txtPrdNoN.CustomLocalDataJoin = null;
            this.txtPrdNoN.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtPrdNoN, "txtPrdNoN");
            this.txtPrdNoN.MultiSelect = true;
            this.txtPrdNoN.Name = "txtPrdNoN";
            this.txtPrdNoN.QueryWinID = "PRDT2";
            this.txtPrdNoN.SearchCaseSensitive = false;
            this.txtPrdNoN.TabStop = false;
            this.txtPrdNoN.ButtonClick += new System.EventHandler(this.txtPrdNoN_ButtonClick);
            // 
            // chkBilType
            // 
            resources.ApplyResources(this.chkBilType, "chkBilType");
            this.chkBilType.Name = "chkBilType";
            this.chkBilType.UseCompatibleTextRendering = true;
            this.chkBilType.UseVisualStyleBackColor = true;
            this.chkBilType.CheckedChanged += new System.EventHandler(this.chkCust_CheckedChanged);
            // 
            // chkIndx
            // 
            resources.ApplyResources(this.chkIndx, "chkIndx");
            this.chkIndx.Name = "chkIndx";
            this.chkIndx.UseCompatibleTextRendering = true;
            this.chkIndx.UseVisualStyleBackColor = true;
            this.chkIndx.CheckedChanged += new System.EventHandler(this.chkCust_CheckedChanged);
            // 
            // chkPmark
            // 
            resources.ApplyResources(this.chkPmark, "chkPmark");
            this.chkPmark.Name = "chkPmark";
            this.chkPmark.UseCompatibleTextRendering = true;
            this.chkPmark.UseVisualStyleBackColor = true;
            this.chkPmark.CheckedChanged += new System.EventHandler(this.chkCust_CheckedChanged);
            // 
            // chkCusInc
            // 
            resources.ApplyResources(this.chkCusInc, "chkCusInc");
            this.chkCusInc.Name = "chkCusInc";
            this.chkCusInc.UseCompatibleTextRendering = true;
            this.chkCusInc.UseVisualStyleBackColor = true;
            this.chkCusInc.CheckedChanged += new System.EventHandler(this.chkCusInc_CheckedChanged);
            // 
            // chkIdxInc
            // 
            resources.ApplyResources(this.chkIdxInc, "chkIdxInc");
            this.chkIdxInc.Name = "chkIdxInc";
            this.chkIdxInc.UseCompatibleTextRendering = true;
            this.chkIdxInc.UseVisualStyleBackColor = true;
            this.chkIdxInc.CheckedChanged += new System.EventHandler(this.chkIdxInc_CheckedChanged);
            // 
            // chkAreaInc
            // 
            resources.ApplyResources(this.chkAreaInc, "chkAreaInc");
            this.chkAreaInc.Name = "chkAreaInc";
            this.chkAreaInc.UseCompatibleTextRendering = true;
            this.chkAreaInc.UseVisualStyleBackColor = true;
            this.chkAreaInc.CheckedChanged += new System.EventHandler(this.chkAreaInc_CheckedChanged);
            // 
            // cLabel6
            // 
            resources.ApplyResources(this.cLabel6, "cLabel6");
            this.cLabel6.BorderColor = System.Drawing.Color.Empty;
            this.cLabel6.Name = "cLabel6";
            this.cLabel6.UseCompatibleTextRendering = true;
            // 
            // cLabel15
            // 
            resources.ApplyResources(this.cLabel15, "cLabel15");
            this.cLabel15.BorderColor = System.Drawing.Color.Empty;
            this.cLabel15.Name = "cLabel15";
            this.cLabel15.UseCompatibleTextRendering = true;
            // 
            // txtIndxN
            // 
            this.txtIndxN.BackColor = System.Drawing.SystemColors.Window;
            this.txtIndxN.BilNo = null;
            this.txtIndxN.BlankSearchType = EBlankSearchType.Whatever;
            this.txtIndxN.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtIndxN.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtIndxN.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtIndxN.ConditionType = EConditionType.AndOperation;
            this.txtIndxN.CustomLocalDataJoin = null;
            this.txtIndxN.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtIndxN, "txtIndxN");
            this.txtIndxN.Name = "txtIndxN";
            this.txtIndxN.QueryWinID = "INDX";
            this.txtIndxN.SearchCaseSensitive = false;
            this.txtIndxN.TabStop = false;
            this.txtIndxN.ButtonClick += new System.EventHandler(this.txtIndxN_ButtonClick);
            // 
            // txtAreaN
            // 
            this.txtAreaN.BackColor = System.Drawing.SystemColors.Window;
            this.txtAreaN.BilNo = null;
            this.txtAreaN.BlankSearchType = EBlankSearchType.Whatever;
            this.txtAreaN.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAreaN.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtAreaN.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtAreaN.ConditionType = EConditionType.AndOperation;
            this.txtAreaN.CustomLocalDataJoin = null;
            this.txtAreaN.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtAreaN, "txtAreaN");
            this.txtAreaN.Name = "txtAreaN";
            this.txtAreaN.QueryWinID = "AREA_ALL";
            this.txtAreaN.SearchCaseSensitive = false;
            this.txtAreaN.TabStop = false;
            this.txtAreaN.ButtonClick += new System.EventHandler(this.txtAreaN_ButtonClick);
            // 
            // cLabel16
            // 
            resources.ApplyResources(this.cLabel16, "cLabel16");
            this.cLabel16.BorderColor = System.Drawing.Color.Empty;
            this.cLabel16.Name = "cLabel16";
            this.cLabel16.UseCompatibleTextRendering = true;
            // 
            // cLabel17
            // 
            resources.ApplyResources(this.cLabel17, "cLabel17");
            this.cLabel17.BorderColor = System.Drawing.Color.Empty;
            this.cLabel17.Name = "cLabel17";
            this.cLabel17.UseCompatibleTextRendering = true;
            // 
            // chkPrdt1
            // 
            resources.ApplyResources(this.chkPrdt1, "chkPrdt1");
            this.tableLayoutPanel1.SetColumnSpan(this.chkPrdt1, 2);
            this.chkPrdt1.Name = "chkPrdt1";
            this.chkPrdt1.UseCompatibleTextRendering = true;
            this.chkPrdt1.UseVisualStyleBackColor = true;
            // 
            // chkAreaPrdt
            // 
            resources.ApplyResources(this.chkAreaPrdt, "chkAreaPrdt");
            this.tableLayoutPanel1.SetColumnSpan(this.chkAreaPrdt, 2);
            this.chkAreaPrdt.Name = "chkAreaPrdt";
            this.chkAreaPrdt.UseCompatibleTextRendering = true;
            this.chkAreaPrdt.UseVisualStyleBackColor = true;
            this.chkAreaPrdt.CheckedChanged += new System.EventHandler(this.chkCust_CheckedChanged);
            // 
            // cTextBox4Button6
            // 
            this.cTextBox4Button6.BackColor = System.Drawing.SystemColors.Window;
            this.cTextBox4Button6.BilNo = null;
            this.cTextBox4Button6.BlankSearchType = EBlankSearchType.Whatever;
            this.cTextBox4Button6.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.cTextBox4Button6.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.cTextBox4Button6.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.cTextBox4Button6.ConditionType = EConditionType.AndOperation;
            this.cTextBox4Button6.CustomLocalDataJoin = null;
            this.cTextBox4Button6.CustomQueryWinItem = null;
            resources.ApplyResources(this.cTextBox4Button6, "cTextBox4Button6");
            this.cTextBox4Button6.Name = "cTextBox4Button6";
            this.cTextBox4Button6.SearchCaseSensitive = false;
            this.cTextBox4Button6.TabStop = false;
            // 
            // cTextBox4Button5
            // 
            this.cTextBox4Button5.BackColor = System.Drawing.SystemColors.Window;
            this.cTextBox4Button5.BilNo = null;
            this.cTextBox4Button5.BlankSearchType = EBlankSearchType.Whatever;
            this.cTextBox4Button5.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.cTextBox4Button5.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.cTextBox4Button5.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.cTextBox4Button5.ConditionType = EConditionType.AndOperation;
            this.cTextBox4Button5.CustomLocalDataJoin = null;
            this.cTextBox4Button5.CustomQueryWinItem = null;
            resources.ApplyResources(this.cTextBox4Button5, "cTextBox4Button5");
            this.cTextBox4Button5.Name = "cTextBox4Button5";
            this.cTextBox4Button5.SearchCaseSensitive = false;
            this.cTextBox4Button5.TabStop = false;
            // 
            // cTextBox4Button4
            // 
            this.cTextBox4Button4.BackColor = System.Drawing.SystemColors.Window;
            this.cTextBox4Button4.BilNo = null;
            this.cTextBox4Button4.BlankSearchType = EBlankSearchType.Whatever;
            this.cTextBox4Button4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.cTextBox4Button4.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.cTextBox4Button4.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.cTextBox4Button4.ConditionType = EConditionType.AndOperation;
            this.cTextBox4Button4.CustomLocalDataJoin = null;
            this.cTextBox4Button4.CustomQueryWinItem = null;
            resources.ApplyResources(this.cTextBox4Button4, "cTextBox4Button4");
            this.cTextBox4Button4.Name = "cTextBox4Button4";
            this.cTextBox4Button4.SearchCaseSensitive = false;
            this.cTextBox4Button4.TabStop = false;
            // 
            // CMUpr4Batch
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBottom);
            this.Name = "CMUpr4Batch";
            this.Load += new System.EventHandler(this.CMUpr4Batch_Load);
            this.pnlBottom.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.cGroupBox2.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.cGroupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
