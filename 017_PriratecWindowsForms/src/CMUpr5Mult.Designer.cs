namespace Priratec.Windows.Forms
{
    partial class CMUpr5Mult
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
            this.pnlBottom = new CPanel();
            this.btnCancel = new CButtonXP();
            this.btnOk = new CButtonXP();
            this.pnlTop = new CPanel();
            this.cGroupBox2 = new CGroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.txtDateE = new CDateTimeTextBox();
            this.lstVtype = new CComboBox();
            this.chkQty = new CCheckBox();
            this.txtDateB = new CDateTimeTextBox();
            this.txtQty = new CTextBox();
            this.chkUp = new CCheckBox();
            this.cLabel1 = new CLabel();
            this.txtUp = new CTextBox();
            this.txtDisCnt = new CTextBox();
            this.chkDisCnt = new CCheckBox();
            this.chkDateB = new CCheckBox();
            this.chkDateE = new CCheckBox();
            this.cLabel5 = new CLabel();
            this.cGroupBox1 = new CGroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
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
            this.chkPrdt1 = new CCheckBox();
            this.chkAreaPrdt = new CCheckBox();
            this.cLabel16 = new CLabel();
            this.txtIndxN = new CTextBox4Button();
            this.cLabel15 = new CLabel();
            this.chkIdxInc = new CCheckBox();
            this.chkAreaInc = new CCheckBox();
            this.cLabel6 = new CLabel();
            this.txtAreaN = new CTextBox4Button();
            this.cLabel17 = new CLabel();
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
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 384);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(752, 34);
            this.pnlBottom.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnCancel.Location = new System.Drawing.Point(657, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 26);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "ESC关闭";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnOk.BtnStyle = XPStyle.Blue;
            this.btnOk.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnOk.Location = new System.Drawing.Point(568, 3);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(85, 26);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "F8修改";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlTop.Controls.Add(this.cGroupBox2);
            this.pnlTop.Controls.Add(this.cGroupBox1);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(752, 384);
            this.pnlTop.TabIndex = 4;
            // 
            // cGroupBox2
            // 
            this.cGroupBox2.Controls.Add(this.tableLayoutPanel2);
            this.cGroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cGroupBox2.Location = new System.Drawing.Point(0, 227);
            this.cGroupBox2.Name = "cGroupBox2";
            this.cGroupBox2.Size = new System.Drawing.Size(752, 157);
            this.cGroupBox2.TabIndex = 3;
            this.cGroupBox2.TabStop = false;
            this.cGroupBox2.Text = "取值";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 6;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.txtDateE, 4, 4);
            this.tableLayoutPanel2.Controls.Add(this.lstVtype, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.chkQty, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtDateB, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.txtQty, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.chkUp, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.cLabel1, 2, 3);
            this.tableLayoutPanel2.Controls.Add(this.txtUp, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtDisCnt, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.chkDisCnt, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.chkDateB, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.chkDateE, 2, 4);
            this.tableLayoutPanel2.Controls.Add(this.cLabel5, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.Padding = new System.Windows.Forms.Padding(10);
            this.tableLayoutPanel2.RowCount = 6;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(746, 136);
            this.tableLayoutPanel2.TabIndex = 49;
            // 
            // txtDateE
            // 
            this.txtDateE.Checked = false;
            this.txtDateE.CustomFormat = "yyyy-MM-dd";
            this.txtDateE.DataMember = "";
            this.txtDateE.DateRangeStartID = "";
            this.txtDateE.Enabled = false;
            this.txtDateE.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtDateE.Location = new System.Drawing.Point(319, 101);
            this.txtDateE.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.txtDateE.Name = "txtDateE";
            this.txtDateE.ShowCheckBox = true;
            this.txtDateE.Size = new System.Drawing.Size(120, 22);
            this.txtDateE.TabIndex = 32;
            this.txtDateE.Value = "2021-11-19";
            // 
            // lstVtype
            // 
            this.lstVtype.FormattingEnabled = true;
            this.lstVtype.Location = new System.Drawing.Point(103, 11);
            this.lstVtype.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lstVtype.Name = "lstVtype";
            this.lstVtype.Size = new System.Drawing.Size(120, 24);
            this.lstVtype.TabIndex = 24;
            // 
            // chkQty
            // 
            this.chkQty.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.chkQty.AutoSize = true;
            this.chkQty.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkQty.Location = new System.Drawing.Point(13, 32);
            this.chkQty.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.chkQty.Name = "chkQty";
            this.chkQty.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkQty.Size = new System.Drawing.Size(55, 22);
            this.chkQty.TabIndex = 25;
            this.chkQty.Text = "数量";
            this.chkQty.UseCompatibleTextRendering = true;
            this.chkQty.UseVisualStyleBackColor = true;
            this.chkQty.CheckedChanged += new System.EventHandler(this.chkCust_CheckedChanged);
            // 
            // txtDateB
            // 
            this.txtDateB.Checked = false;
            this.txtDateB.CustomFormat = "yyyy-MM-dd";
            this.txtDateB.DataMember = "";
            this.txtDateB.DateRangeStartID = "";
            this.txtDateB.Enabled = false;
            this.txtDateB.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtDateB.Location = new System.Drawing.Point(103, 101);
            this.txtDateB.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.txtDateB.Name = "txtDateB";
            this.txtDateB.ShowCheckBox = true;
            this.txtDateB.Size = new System.Drawing.Size(120, 22);
            this.txtDateB.TabIndex = 31;
            this.txtDateB.Value = "2021-11-19";
            // 
            // txtQty
            // 
            this.txtQty.BorderColor = System.Drawing.Color.Empty;
            this.txtQty.Enabled = false;
            this.txtQty.Enter2Tab = true;
            this.txtQty.FormatNullText = true;
            this.txtQty.Location = new System.Drawing.Point(103, 32);
            this.txtQty.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.txtQty.Name = "txtQty";
            this.txtQty.Size = new System.Drawing.Size(120, 22);
            this.txtQty.TabIndex = 26;
            this.txtQty.TextDataType = EDataType.Decimal;
            // 
            // chkUp
            // 
            this.chkUp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.chkUp.AutoSize = true;
            this.chkUp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkUp.Location = new System.Drawing.Point(13, 55);
            this.chkUp.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.chkUp.Name = "chkUp";
            this.chkUp.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkUp.Size = new System.Drawing.Size(55, 22);
            this.chkUp.TabIndex = 27;
            this.chkUp.Text = "单价";
            this.chkUp.UseCompatibleTextRendering = true;
            this.chkUp.UseVisualStyleBackColor = true;
            this.chkUp.Visible = false;
            this.chkUp.CheckedChanged += new System.EventHandler(this.chkCust_CheckedChanged);
            // 
            // cLabel1
            // 
            this.cLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.cLabel1.AutoSize = true;
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cLabel1.Location = new System.Drawing.Point(229, 78);
            this.cLabel1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(16, 22);
            this.cLabel1.TabIndex = 37;
            this.cLabel1.Text = "%";
            this.cLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cLabel1.UseCompatibleTextRendering = true;
            this.cLabel1.Visible = false;
            // 
            // txtUp
            // 
            this.txtUp.BorderColor = System.Drawing.Color.Empty;
            this.txtUp.Enabled = false;
            this.txtUp.Enter2Tab = true;
            this.txtUp.FormatNullText = true;
            this.txtUp.Location = new System.Drawing.Point(103, 55);
            this.txtUp.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.txtUp.Name = "txtUp";
            this.txtUp.Size = new System.Drawing.Size(120, 22);
            this.txtUp.TabIndex = 28;
            this.txtUp.TextDataType = EDataType.Decimal;
            this.txtUp.Visible = false;
            // 
            // txtDisCnt
            // 
            this.txtDisCnt.BorderColor = System.Drawing.Color.Empty;
            this.txtDisCnt.Enabled = false;
            this.txtDisCnt.Enter2Tab = true;
            this.txtDisCnt.FormatNullText = true;
            this.txtDisCnt.Location = new System.Drawing.Point(103, 78);
            this.txtDisCnt.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.txtDisCnt.Name = "txtDisCnt";
            this.txtDisCnt.Size = new System.Drawing.Size(120, 22);
            this.txtDisCnt.TabIndex = 30;
            this.txtDisCnt.TextDataType = EDataType.Decimal;
            this.txtDisCnt.Visible = false;
            // 
            // chkDisCnt
            // 
            this.chkDisCnt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.chkDisCnt.AutoSize = true;
            this.chkDisCnt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkDisCnt.Location = new System.Drawing.Point(13, 78);
            this.chkDisCnt.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.chkDisCnt.Name = "chkDisCnt";
            this.chkDisCnt.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkDisCnt.Size = new System.Drawing.Size(55, 22);
            this.chkDisCnt.TabIndex = 29;
            this.chkDisCnt.Text = "折扣";
            this.chkDisCnt.UseCompatibleTextRendering = true;
            this.chkDisCnt.UseVisualStyleBackColor = true;
            this.chkDisCnt.Visible = false;
            this.chkDisCnt.CheckedChanged += new System.EventHandler(this.chkCust_CheckedChanged);
            // 
            // chkDateB
            // 
            this.chkDateB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.chkDateB.AutoSize = true;
            this.chkDateB.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkDateB.Location = new System.Drawing.Point(13, 101);
            this.chkDateB.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.chkDateB.Name = "chkDateB";
            this.chkDateB.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkDateB.Size = new System.Drawing.Size(84, 26);
            this.chkDateB.TabIndex = 48;
            this.chkDateB.Text = "启用日期";
            this.chkDateB.UseCompatibleTextRendering = true;
            this.chkDateB.UseVisualStyleBackColor = true;
            this.chkDateB.CheckedChanged += new System.EventHandler(this.chkCust_CheckedChanged);
            // 
            // chkDateE
            // 
            this.chkDateE.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.chkDateE.AutoSize = true;
            this.chkDateE.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkDateE.Location = new System.Drawing.Point(229, 103);
            this.chkDateE.Name = "chkDateE";
            this.chkDateE.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkDateE.Size = new System.Drawing.Size(84, 21);
            this.chkDateE.TabIndex = 49;
            this.chkDateE.Text = "截止日期";
            this.chkDateE.UseCompatibleTextRendering = true;
            this.chkDateE.UseVisualStyleBackColor = true;
            this.chkDateE.CheckedChanged += new System.EventHandler(this.chkCust_CheckedChanged);
            // 
            // cLabel5
            // 
            this.cLabel5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.cLabel5.AutoSize = true;
            this.cLabel5.BorderColor = System.Drawing.Color.Empty;
            this.cLabel5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cLabel5.Location = new System.Drawing.Point(13, 11);
            this.cLabel5.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.cLabel5.Name = "cLabel5";
            this.cLabel5.Size = new System.Drawing.Size(62, 20);
            this.cLabel5.TabIndex = 50;
            this.cLabel5.Text = "取值类型";
            this.cLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cLabel5.UseCompatibleTextRendering = true;
            // 
            // cGroupBox1
            // 
            this.cGroupBox1.Controls.Add(this.tableLayoutPanel1);
            this.cGroupBox1.Controls.Add(this.cTextBox4Button6);
            this.cGroupBox1.Controls.Add(this.cTextBox4Button5);
            this.cGroupBox1.Controls.Add(this.cTextBox4Button4);
            this.cGroupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.cGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.cGroupBox1.Name = "cGroupBox1";
            this.cGroupBox1.Size = new System.Drawing.Size(752, 227);
            this.cGroupBox1.TabIndex = 0;
            this.cGroupBox1.TabStop = false;
            this.cGroupBox1.Text = "条件";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 8;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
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
            this.tableLayoutPanel1.Controls.Add(this.chkPrdt1, 2, 8);
            this.tableLayoutPanel1.Controls.Add(this.chkAreaPrdt, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.cLabel16, 4, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtIndxN, 5, 5);
            this.tableLayoutPanel1.Controls.Add(this.cLabel15, 6, 5);
            this.tableLayoutPanel1.Controls.Add(this.chkIdxInc, 7, 5);
            this.tableLayoutPanel1.Controls.Add(this.chkAreaInc, 7, 6);
            this.tableLayoutPanel1.Controls.Add(this.cLabel6, 6, 6);
            this.tableLayoutPanel1.Controls.Add(this.txtAreaN, 5, 6);
            this.tableLayoutPanel1.Controls.Add(this.cLabel17, 4, 6);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(10);
            this.tableLayoutPanel1.RowCount = 9;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(746, 206);
            this.tableLayoutPanel1.TabIndex = 44;
            // 
            // chkCust
            // 
            this.chkCust.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.chkCust.AutoSize = true;
            this.chkCust.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkCust.Location = new System.Drawing.Point(13, 11);
            this.chkCust.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.chkCust.Name = "chkCust";
            this.chkCust.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkCust.Size = new System.Drawing.Size(84, 22);
            this.chkCust.TabIndex = 0;
            this.chkCust.Text = "起止客户";
            this.chkCust.UseCompatibleTextRendering = true;
            this.chkCust.UseVisualStyleBackColor = true;
            this.chkCust.CheckedChanged += new System.EventHandler(this.chkCust_CheckedChanged);
            // 
            // cLabel4
            // 
            this.cLabel4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cLabel4.AutoSize = true;
            this.cLabel4.BorderColor = System.Drawing.Color.Empty;
            this.cLabel4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cLabel4.Location = new System.Drawing.Point(229, 149);
            this.cLabel4.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.Size = new System.Drawing.Size(19, 22);
            this.cLabel4.TabIndex = 41;
            this.cLabel4.Text = "至";
            this.cLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cLabel4.UseCompatibleTextRendering = true;
            this.cLabel4.Visible = false;
            // 
            // txtCustB
            // 
            this.txtCustB.BackColor = System.Drawing.SystemColors.Window;
            this.txtCustB.BilNo = null;
            this.txtCustB.BlankSearchType = EBlankSearchType.None;
            this.txtCustB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCustB.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtCustB.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCustB.ConditionType = EConditionType.None;
            this.txtCustB.CustomLocalDataJoin = null;
            this.txtCustB.CustomQueryWinItem = null;
            this.txtCustB.Enabled = false;
            this.txtCustB.Location = new System.Drawing.Point(103, 11);
            this.txtCustB.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.txtCustB.Name = "txtCustB";
            this.txtCustB.QueryWinID = "CUST1";
            this.txtCustB.SearchCaseSensitive = false;
            this.txtCustB.Size = new System.Drawing.Size(120, 22);
            this.txtCustB.TabIndex = 1;
            this.txtCustB.TabStop = false;
            this.txtCustB.Leave += new System.EventHandler(this.txtCustB_Leave);
            // 
            // txtIndex1E
            // 
            this.txtIndex1E.BackColor = System.Drawing.SystemColors.Window;
            this.txtIndex1E.BilNo = null;
            this.txtIndex1E.BlankSearchType = EBlankSearchType.None;
            this.txtIndex1E.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtIndex1E.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtIndex1E.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtIndex1E.ConditionType = EConditionType.None;
            this.txtIndex1E.CustomLocalDataJoin = null;
            this.txtIndex1E.CustomQueryWinItem = null;
            this.txtIndex1E.Enabled = false;
            this.txtIndex1E.Location = new System.Drawing.Point(254, 149);
            this.txtIndex1E.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.txtIndex1E.Name = "txtIndex1E";
            this.txtIndex1E.QueryWinID = "INDX1";
            this.txtIndex1E.SearchCaseSensitive = false;
            this.txtIndex1E.Size = new System.Drawing.Size(120, 22);
            this.txtIndex1E.TabIndex = 21;
            this.txtIndex1E.TabStop = false;
            this.txtIndex1E.Visible = false;
            // 
            // txtIndex1B
            // 
            this.txtIndex1B.BackColor = System.Drawing.SystemColors.Window;
            this.txtIndex1B.BilNo = null;
            this.txtIndex1B.BlankSearchType = EBlankSearchType.None;
            this.txtIndex1B.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtIndex1B.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtIndex1B.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtIndex1B.ConditionType = EConditionType.None;
            this.txtIndex1B.CustomLocalDataJoin = null;
            this.txtIndex1B.CustomQueryWinItem = null;
            this.txtIndex1B.Enabled = false;
            this.txtIndex1B.Location = new System.Drawing.Point(103, 149);
            this.txtIndex1B.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.txtIndex1B.Name = "txtIndex1B";
            this.txtIndex1B.QueryWinID = "INDX1";
            this.txtIndex1B.SearchCaseSensitive = false;
            this.txtIndex1B.Size = new System.Drawing.Size(120, 22);
            this.txtIndex1B.TabIndex = 20;
            this.txtIndex1B.TabStop = false;
            this.txtIndex1B.Visible = false;
            this.txtIndex1B.Leave += new System.EventHandler(this.txtCustB_Leave);
            // 
            // cLabel7
            // 
            this.cLabel7.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cLabel7.AutoSize = true;
            this.cLabel7.BorderColor = System.Drawing.Color.Empty;
            this.cLabel7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cLabel7.Location = new System.Drawing.Point(229, 11);
            this.cLabel7.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.cLabel7.Name = "cLabel7";
            this.cLabel7.Size = new System.Drawing.Size(19, 22);
            this.cLabel7.TabIndex = 29;
            this.cLabel7.Text = "至";
            this.cLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cLabel7.UseCompatibleTextRendering = true;
            // 
            // chkIndx1
            // 
            this.chkIndx1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.chkIndx1.AutoSize = true;
            this.chkIndx1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkIndx1.Location = new System.Drawing.Point(13, 149);
            this.chkIndx1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.chkIndx1.Name = "chkIndx1";
            this.chkIndx1.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkIndx1.Size = new System.Drawing.Size(84, 22);
            this.chkIndx1.TabIndex = 19;
            this.chkIndx1.Text = "费用项目";
            this.chkIndx1.UseCompatibleTextRendering = true;
            this.chkIndx1.UseVisualStyleBackColor = true;
            this.chkIndx1.Visible = false;
            this.chkIndx1.CheckedChanged += new System.EventHandler(this.chkCust_CheckedChanged);
            // 
            // txtCustE
            // 
            this.txtCustE.BackColor = System.Drawing.SystemColors.Window;
            this.txtCustE.BilNo = null;
            this.txtCustE.BlankSearchType = EBlankSearchType.None;
            this.txtCustE.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCustE.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtCustE.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCustE.ConditionType = EConditionType.None;
            this.txtCustE.CustomLocalDataJoin = null;
            this.txtCustE.CustomQueryWinItem = null;
            this.txtCustE.Enabled = false;
            this.txtCustE.Location = new System.Drawing.Point(254, 11);
            this.txtCustE.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.txtCustE.Name = "txtCustE";
            this.txtCustE.QueryWinID = "CUST1";
            this.txtCustE.SearchCaseSensitive = false;
            this.txtCustE.Size = new System.Drawing.Size(120, 22);
            this.txtCustE.TabIndex = 2;
            this.txtCustE.TabStop = false;
            // 
            // cLabel11
            // 
            this.cLabel11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cLabel11.AutoSize = true;
            this.cLabel11.BorderColor = System.Drawing.Color.Empty;
            this.cLabel11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cLabel11.Location = new System.Drawing.Point(380, 11);
            this.cLabel11.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.cLabel11.Name = "cLabel11";
            this.cLabel11.Size = new System.Drawing.Size(19, 22);
            this.cLabel11.TabIndex = 33;
            this.cLabel11.Text = "除";
            this.cLabel11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cLabel11.UseCompatibleTextRendering = true;
            // 
            // txtCustN
            // 
            this.txtCustN.BackColor = System.Drawing.SystemColors.Window;
            this.txtCustN.BilNo = null;
            this.txtCustN.BlankSearchType = EBlankSearchType.None;
            this.txtCustN.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCustN.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtCustN.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCustN.ConditionType = EConditionType.None;
            this.txtCustN.CustomLocalDataJoin = null;
            this.txtCustN.CustomQueryWinItem = null;
            this.txtCustN.Enabled = false;
            this.txtCustN.Location = new System.Drawing.Point(405, 11);
            this.txtCustN.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.txtCustN.MultiSelect = true;
            this.txtCustN.Name = "txtCustN";
            this.txtCustN.QueryWinID = "CUST1";
            this.txtCustN.SearchCaseSensitive = false;
            this.txtCustN.Size = new System.Drawing.Size(120, 22);
            this.txtCustN.TabIndex = 3;
            this.txtCustN.TabStop = false;
            this.txtCustN.ButtonClick += new System.EventHandler(this.txtCustN_ButtonClick);
            // 
            // txtPmark
            // 
            this.txtPmark.BorderColor = System.Drawing.Color.Empty;
            this.txtPmark.Enabled = false;
            this.txtPmark.Enter2Tab = true;
            this.txtPmark.FormatNullText = true;
            this.txtPmark.Location = new System.Drawing.Point(103, 80);
            this.txtPmark.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.txtPmark.Name = "txtPmark";
            this.txtPmark.Size = new System.Drawing.Size(120, 22);
            this.txtPmark.TabIndex = 11;
            // 
            // txtAreaE
            // 
            this.txtAreaE.BackColor = System.Drawing.SystemColors.Window;
            this.txtAreaE.BilNo = null;
            this.txtAreaE.BlankSearchType = EBlankSearchType.None;
            this.txtAreaE.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAreaE.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtAreaE.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtAreaE.ConditionType = EConditionType.None;
            this.txtAreaE.CustomLocalDataJoin = null;
            this.txtAreaE.CustomQueryWinItem = null;
            this.txtAreaE.Enabled = false;
            this.txtAreaE.Location = new System.Drawing.Point(254, 126);
            this.txtAreaE.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.txtAreaE.Name = "txtAreaE";
            this.txtAreaE.QueryWinID = "AREA_ALL";
            this.txtAreaE.SearchCaseSensitive = false;
            this.txtAreaE.Size = new System.Drawing.Size(120, 22);
            this.txtAreaE.TabIndex = 17;
            this.txtAreaE.TabStop = false;
            // 
            // cLabel10
            // 
            this.cLabel10.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cLabel10.AutoSize = true;
            this.cLabel10.BorderColor = System.Drawing.Color.Empty;
            this.cLabel10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cLabel10.Location = new System.Drawing.Point(229, 126);
            this.cLabel10.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.cLabel10.Name = "cLabel10";
            this.cLabel10.Size = new System.Drawing.Size(19, 22);
            this.cLabel10.TabIndex = 32;
            this.cLabel10.Text = "至";
            this.cLabel10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cLabel10.UseCompatibleTextRendering = true;
            // 
            // cLabel13
            // 
            this.cLabel13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cLabel13.AutoSize = true;
            this.cLabel13.BorderColor = System.Drawing.Color.Empty;
            this.cLabel13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cLabel13.Location = new System.Drawing.Point(531, 11);
            this.cLabel13.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.cLabel13.Name = "cLabel13";
            this.cLabel13.Size = new System.Drawing.Size(33, 20);
            this.cLabel13.TabIndex = 35;
            this.cLabel13.Text = "以外";
            this.cLabel13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cLabel13.UseCompatibleTextRendering = true;
            // 
            // cLabel9
            // 
            this.cLabel9.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cLabel9.AutoSize = true;
            this.cLabel9.BorderColor = System.Drawing.Color.Empty;
            this.cLabel9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cLabel9.Location = new System.Drawing.Point(229, 103);
            this.cLabel9.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.cLabel9.Name = "cLabel9";
            this.cLabel9.Size = new System.Drawing.Size(19, 22);
            this.cLabel9.TabIndex = 31;
            this.cLabel9.Text = "至";
            this.cLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cLabel9.UseCompatibleTextRendering = true;
            // 
            // txtAreaB
            // 
            this.txtAreaB.BackColor = System.Drawing.SystemColors.Window;
            this.txtAreaB.BilNo = null;
            this.txtAreaB.BlankSearchType = EBlankSearchType.None;
            this.txtAreaB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAreaB.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtAreaB.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtAreaB.ConditionType = EConditionType.None;
            this.txtAreaB.CustomLocalDataJoin = null;
            this.txtAreaB.CustomQueryWinItem = null;
            this.txtAreaB.Enabled = false;
            this.txtAreaB.Location = new System.Drawing.Point(103, 126);
            this.txtAreaB.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.txtAreaB.Name = "txtAreaB";
            this.txtAreaB.QueryWinID = "AREA_ALL";
            this.txtAreaB.SearchCaseSensitive = false;
            this.txtAreaB.Size = new System.Drawing.Size(120, 22);
            this.txtAreaB.TabIndex = 16;
            this.txtAreaB.TabStop = false;
            this.txtAreaB.Leave += new System.EventHandler(this.txtCustB_Leave);
            // 
            // cLabel14
            // 
            this.cLabel14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cLabel14.AutoSize = true;
            this.cLabel14.BorderColor = System.Drawing.Color.Empty;
            this.cLabel14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cLabel14.Location = new System.Drawing.Point(531, 34);
            this.cLabel14.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.cLabel14.Name = "cLabel14";
            this.cLabel14.Size = new System.Drawing.Size(33, 20);
            this.cLabel14.TabIndex = 36;
            this.cLabel14.Text = "以外";
            this.cLabel14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cLabel14.UseCompatibleTextRendering = true;
            // 
            // txtIndxE
            // 
            this.txtIndxE.BackColor = System.Drawing.SystemColors.Window;
            this.txtIndxE.BilNo = null;
            this.txtIndxE.BlankSearchType = EBlankSearchType.None;
            this.txtIndxE.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtIndxE.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtIndxE.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtIndxE.ConditionType = EConditionType.None;
            this.txtIndxE.CustomLocalDataJoin = null;
            this.txtIndxE.CustomQueryWinItem = null;
            this.txtIndxE.Enabled = false;
            this.txtIndxE.Location = new System.Drawing.Point(254, 103);
            this.txtIndxE.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.txtIndxE.Name = "txtIndxE";
            this.txtIndxE.QueryWinID = "INDX";
            this.txtIndxE.SearchCaseSensitive = false;
            this.txtIndxE.Size = new System.Drawing.Size(120, 22);
            this.txtIndxE.TabIndex = 14;
            this.txtIndxE.TabStop = false;
            // 
            // chkPrdNo
            // 
            this.chkPrdNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.chkPrdNo.AutoSize = true;
            this.chkPrdNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkPrdNo.Location = new System.Drawing.Point(13, 34);
            this.chkPrdNo.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.chkPrdNo.Name = "chkPrdNo";
            this.chkPrdNo.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkPrdNo.Size = new System.Drawing.Size(84, 22);
            this.chkPrdNo.TabIndex = 4;
            this.chkPrdNo.Text = "起止货号";
            this.chkPrdNo.UseCompatibleTextRendering = true;
            this.chkPrdNo.UseVisualStyleBackColor = true;
            this.chkPrdNo.CheckedChanged += new System.EventHandler(this.chkCust_CheckedChanged);
            // 
            // cLabel12
            // 
            this.cLabel12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cLabel12.AutoSize = true;
            this.cLabel12.BorderColor = System.Drawing.Color.Empty;
            this.cLabel12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cLabel12.Location = new System.Drawing.Point(380, 34);
            this.cLabel12.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.cLabel12.Name = "cLabel12";
            this.cLabel12.Size = new System.Drawing.Size(19, 22);
            this.cLabel12.TabIndex = 34;
            this.cLabel12.Text = "除";
            this.cLabel12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cLabel12.UseCompatibleTextRendering = true;
            // 
            // chkArea
            // 
            this.chkArea.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.chkArea.AutoSize = true;
            this.chkArea.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkArea.Location = new System.Drawing.Point(13, 126);
            this.chkArea.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.chkArea.Name = "chkArea";
            this.chkArea.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkArea.Size = new System.Drawing.Size(84, 22);
            this.chkArea.TabIndex = 15;
            this.chkArea.Text = "起止区域";
            this.chkArea.UseCompatibleTextRendering = true;
            this.chkArea.UseVisualStyleBackColor = true;
            this.chkArea.CheckedChanged += new System.EventHandler(this.chkCust_CheckedChanged);
            // 
            // txtPrdNoB
            // 
            this.txtPrdNoB.BackColor = System.Drawing.SystemColors.Window;
            this.txtPrdNoB.BilNo = null;
            this.txtPrdNoB.BlankSearchType = EBlankSearchType.None;
            this.txtPrdNoB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPrdNoB.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtPrdNoB.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtPrdNoB.ConditionType = EConditionType.None;
            this.txtPrdNoB.CustomLocalDataJoin = null;
            this.txtPrdNoB.CustomQueryWinItem = null;
            this.txtPrdNoB.Enabled = false;
            this.txtPrdNoB.Location = new System.Drawing.Point(103, 34);
            this.txtPrdNoB.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.txtPrdNoB.Name = "txtPrdNoB";
            this.txtPrdNoB.QueryWinID = "PRDT2";
            this.txtPrdNoB.SearchCaseSensitive = false;
            this.txtPrdNoB.Size = new System.Drawing.Size(120, 22);
            this.txtPrdNoB.TabIndex = 5;
            this.txtPrdNoB.TabStop = false;
            this.txtPrdNoB.Leave += new System.EventHandler(this.txtCustB_Leave);
            // 
            // txtIndxB
            // 
            this.txtIndxB.BackColor = System.Drawing.SystemColors.Window;
            this.txtIndxB.BilNo = null;
            this.txtIndxB.BlankSearchType = EBlankSearchType.None;
            this.txtIndxB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtIndxB.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtIndxB.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtIndxB.ConditionType = EConditionType.None;
            this.txtIndxB.CustomLocalDataJoin = null;
            this.txtIndxB.CustomQueryWinItem = null;
            this.txtIndxB.Enabled = false;
            this.txtIndxB.Location = new System.Drawing.Point(103, 103);
            this.txtIndxB.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.txtIndxB.Name = "txtIndxB";
            this.txtIndxB.QueryWinID = "INDX";
            this.txtIndxB.SearchCaseSensitive = false;
            this.txtIndxB.Size = new System.Drawing.Size(120, 22);
            this.txtIndxB.TabIndex = 13;
            this.txtIndxB.TabStop = false;
            this.txtIndxB.Leave += new System.EventHandler(this.txtCustB_Leave);
            // 
            // cLabel8
            // 
            this.cLabel8.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cLabel8.AutoSize = true;
            this.cLabel8.BorderColor = System.Drawing.Color.Empty;
            this.cLabel8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cLabel8.Location = new System.Drawing.Point(229, 34);
            this.cLabel8.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.cLabel8.Name = "cLabel8";
            this.cLabel8.Size = new System.Drawing.Size(19, 22);
            this.cLabel8.TabIndex = 30;
            this.cLabel8.Text = "至";
            this.cLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cLabel8.UseCompatibleTextRendering = true;
            // 
            // txtPrdNoE
            // 
            this.txtPrdNoE.BackColor = System.Drawing.SystemColors.Window;
            this.txtPrdNoE.BilNo = null;
            this.txtPrdNoE.BlankSearchType = EBlankSearchType.None;
            this.txtPrdNoE.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPrdNoE.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtPrdNoE.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtPrdNoE.ConditionType = EConditionType.None;
            this.txtPrdNoE.CustomLocalDataJoin = null;
            this.txtPrdNoE.CustomQueryWinItem = null;
            this.txtPrdNoE.Enabled = false;
            this.txtPrdNoE.Location = new System.Drawing.Point(254, 34);
            this.txtPrdNoE.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.txtPrdNoE.Name = "txtPrdNoE";
            this.txtPrdNoE.QueryWinID = "PRDT2";
            this.txtPrdNoE.SearchCaseSensitive = false;
            this.txtPrdNoE.Size = new System.Drawing.Size(120, 22);
            this.txtPrdNoE.TabIndex = 6;
            this.txtPrdNoE.TabStop = false;
            // 
            // txtBilType
            // 
            this.txtBilType.BackColor = System.Drawing.SystemColors.Window;
            this.txtBilType.BilNo = null;
            this.txtBilType.BlankSearchType = EBlankSearchType.None;
            this.txtBilType.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBilType.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtBilType.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtBilType.ConditionType = EConditionType.None;
            this.txtBilType.CustomLocalDataJoin = null;
            this.txtBilType.CustomQueryWinItem = null;
            this.txtBilType.Enabled = false;
            this.txtBilType.Location = new System.Drawing.Point(103, 57);
            this.txtBilType.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.txtBilType.Name = "txtBilType";
            this.txtBilType.QueryWinID = "BIL_SPC4";
            this.txtBilType.ReturnFieldName = "SPC_NO";
            this.txtBilType.SearchCaseSensitive = false;
            this.txtBilType.Size = new System.Drawing.Size(120, 22);
            this.txtBilType.SQLWhere = "BIL_ID='SA' and SPC_ID='OB'";
            this.txtBilType.TabIndex = 9;
            this.txtBilType.TabStop = false;
            this.txtBilType.Visible = false;
            // 
            // txtPrdNoN
            // 
            this.txtPrdNoN.BackColor = System.Drawing.SystemColors.Window;
            this.txtPrdNoN.BilNo = null;
            this.txtPrdNoN.BlankSearchType = EBlankSearchType.None;
            this.txtPrdNoN.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPrdNoN.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtPrdNoN.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtPrdNoN.ConditionType = EConditionType.None;
            this.txtPrdNoN.CustomLocalDataJoin = null;
            this.txtPrdNoN.CustomQueryWinItem = null;
            this.txtPrdNoN.Enabled = false;
            this.txtPrdNoN.Location = new System.Drawing.Point(405, 34);
            this.txtPrdNoN.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.txtPrdNoN.MultiSelect = true;
            this.txtPrdNoN.Name = "txtPrdNoN";
            this.txtPrdNoN.QueryWinID = "PRDT2";
            this.txtPrdNoN.SearchCaseSensitive = false;
            this.txtPrdNoN.Size = new System.Drawing.Size(120, 22);
            this.txtPrdNoN.TabIndex = 7;
            this.txtPrdNoN.TabStop = false;
            this.txtPrdNoN.ButtonClick += new System.EventHandler(this.txtPrdNoN_ButtonClick);
            // 
            // chkBilType
            // 
            this.chkBilType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.chkBilType.AutoSize = true;
            this.chkBilType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkBilType.Location = new System.Drawing.Point(13, 57);
            this.chkBilType.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.chkBilType.Name = "chkBilType";
            this.chkBilType.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkBilType.Size = new System.Drawing.Size(84, 22);
            this.chkBilType.TabIndex = 8;
            this.chkBilType.Text = "单据类别";
            this.chkBilType.UseCompatibleTextRendering = true;
            this.chkBilType.UseVisualStyleBackColor = true;
            this.chkBilType.Visible = false;
            this.chkBilType.CheckedChanged += new System.EventHandler(this.chkCust_CheckedChanged);
            // 
            // chkIndx
            // 
            this.chkIndx.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.chkIndx.AutoSize = true;
            this.chkIndx.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkIndx.Location = new System.Drawing.Point(13, 103);
            this.chkIndx.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.chkIndx.Name = "chkIndx";
            this.chkIndx.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkIndx.Size = new System.Drawing.Size(84, 22);
            this.chkIndx.TabIndex = 12;
            this.chkIndx.Text = "起止中类";
            this.chkIndx.UseCompatibleTextRendering = true;
            this.chkIndx.UseVisualStyleBackColor = true;
            this.chkIndx.CheckedChanged += new System.EventHandler(this.chkCust_CheckedChanged);
            // 
            // chkPmark
            // 
            this.chkPmark.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.chkPmark.AutoSize = true;
            this.chkPmark.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkPmark.Location = new System.Drawing.Point(13, 80);
            this.chkPmark.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.chkPmark.Name = "chkPmark";
            this.chkPmark.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkPmark.Size = new System.Drawing.Size(84, 22);
            this.chkPmark.TabIndex = 10;
            this.chkPmark.Text = "货品特征";
            this.chkPmark.UseCompatibleTextRendering = true;
            this.chkPmark.UseVisualStyleBackColor = true;
            this.chkPmark.CheckedChanged += new System.EventHandler(this.chkCust_CheckedChanged);
            // 
            // chkCusInc
            // 
            this.chkCusInc.AutoSize = true;
            this.chkCusInc.Enabled = false;
            this.chkCusInc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkCusInc.Location = new System.Drawing.Point(570, 11);
            this.chkCusInc.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.chkCusInc.Name = "chkCusInc";
            this.chkCusInc.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkCusInc.Size = new System.Drawing.Size(106, 21);
            this.chkCusInc.TabIndex = 43;
            this.chkCusInc.Text = "  客户含所属";
            this.chkCusInc.UseCompatibleTextRendering = true;
            this.chkCusInc.UseVisualStyleBackColor = true;
            this.chkCusInc.CheckedChanged += new System.EventHandler(this.chkCusInc_CheckedChanged);
            // 
            // chkPrdt1
            // 
            this.chkPrdt1.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.chkPrdt1, 2);
            this.chkPrdt1.Enabled = false;
            this.chkPrdt1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkPrdt1.Location = new System.Drawing.Point(229, 172);
            this.chkPrdt1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.chkPrdt1.Name = "chkPrdt1";
            this.chkPrdt1.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkPrdt1.Size = new System.Drawing.Size(127, 21);
            this.chkPrdt1.TabIndex = 22;
            this.chkPrdt1.Text = "库存不足显示否";
            this.chkPrdt1.UseCompatibleTextRendering = true;
            this.chkPrdt1.UseVisualStyleBackColor = true;
            // 
            // chkAreaPrdt
            // 
            this.chkAreaPrdt.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.chkAreaPrdt, 2);
            this.chkAreaPrdt.Enabled = false;
            this.chkAreaPrdt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkAreaPrdt.Location = new System.Drawing.Point(13, 172);
            this.chkAreaPrdt.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.chkAreaPrdt.Name = "chkAreaPrdt";
            this.chkAreaPrdt.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkAreaPrdt.Size = new System.Drawing.Size(113, 21);
            this.chkAreaPrdt.TabIndex = 18;
            this.chkAreaPrdt.Text = "区域库存货品";
            this.chkAreaPrdt.UseCompatibleTextRendering = true;
            this.chkAreaPrdt.UseVisualStyleBackColor = true;
            this.chkAreaPrdt.CheckedChanged += new System.EventHandler(this.chkCust_CheckedChanged);
            // 
            // cLabel16
            // 
            this.cLabel16.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cLabel16.AutoSize = true;
            this.cLabel16.BorderColor = System.Drawing.Color.Empty;
            this.cLabel16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cLabel16.Location = new System.Drawing.Point(380, 103);
            this.cLabel16.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.cLabel16.Name = "cLabel16";
            this.cLabel16.Size = new System.Drawing.Size(19, 22);
            this.cLabel16.TabIndex = 50;
            this.cLabel16.Text = "除";
            this.cLabel16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cLabel16.UseCompatibleTextRendering = true;
            // 
            // txtIndxN
            // 
            this.txtIndxN.BackColor = System.Drawing.SystemColors.Window;
            this.txtIndxN.BilNo = null;
            this.txtIndxN.BlankSearchType = EBlankSearchType.None;
            this.txtIndxN.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtIndxN.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtIndxN.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtIndxN.ConditionType = EConditionType.None;
            this.txtIndxN.CustomLocalDataJoin = null;
            this.txtIndxN.CustomQueryWinItem = null;
            this.txtIndxN.Enabled = false;
            this.txtIndxN.Location = new System.Drawing.Point(405, 103);
            this.txtIndxN.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.txtIndxN.Name = "txtIndxN";
            this.txtIndxN.QueryWinID = "INDX";
            this.txtIndxN.SearchCaseSensitive = false;
            this.txtIndxN.Size = new System.Drawing.Size(120, 22);
            this.txtIndxN.TabIndex = 51;
            this.txtIndxN.TabStop = false;
            this.txtIndxN.ButtonClick += new System.EventHandler(this.txtIndxN_ButtonClick);
            // 
            // cLabel15
            // 
            this.cLabel15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cLabel15.AutoSize = true;
            this.cLabel15.BorderColor = System.Drawing.Color.Empty;
            this.cLabel15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cLabel15.Location = new System.Drawing.Point(531, 103);
            this.cLabel15.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.cLabel15.Name = "cLabel15";
            this.cLabel15.Size = new System.Drawing.Size(33, 20);
            this.cLabel15.TabIndex = 52;
            this.cLabel15.Text = "以外";
            this.cLabel15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cLabel15.UseCompatibleTextRendering = true;
            // 
            // chkIdxInc
            // 
            this.chkIdxInc.AutoSize = true;
            this.chkIdxInc.Enabled = false;
            this.chkIdxInc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkIdxInc.Location = new System.Drawing.Point(570, 103);
            this.chkIdxInc.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.chkIdxInc.Name = "chkIdxInc";
            this.chkIdxInc.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkIdxInc.Size = new System.Drawing.Size(106, 21);
            this.chkIdxInc.TabIndex = 53;
            this.chkIdxInc.Text = "  中类含所属";
            this.chkIdxInc.UseCompatibleTextRendering = true;
            this.chkIdxInc.UseVisualStyleBackColor = true;
            this.chkIdxInc.CheckedChanged += new System.EventHandler(this.chkIdxInc_CheckedChanged);
            // 
            // chkAreaInc
            // 
            this.chkAreaInc.AutoSize = true;
            this.chkAreaInc.Enabled = false;
            this.chkAreaInc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkAreaInc.Location = new System.Drawing.Point(570, 126);
            this.chkAreaInc.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.chkAreaInc.Name = "chkAreaInc";
            this.chkAreaInc.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkAreaInc.Size = new System.Drawing.Size(106, 21);
            this.chkAreaInc.TabIndex = 54;
            this.chkAreaInc.Text = "  区域含所属";
            this.chkAreaInc.UseCompatibleTextRendering = true;
            this.chkAreaInc.UseVisualStyleBackColor = true;
            this.chkAreaInc.CheckedChanged += new System.EventHandler(this.chkAreaInc_CheckedChanged);
            // 
            // cLabel6
            // 
            this.cLabel6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cLabel6.AutoSize = true;
            this.cLabel6.BorderColor = System.Drawing.Color.Empty;
            this.cLabel6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cLabel6.Location = new System.Drawing.Point(531, 126);
            this.cLabel6.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.cLabel6.Name = "cLabel6";
            this.cLabel6.Size = new System.Drawing.Size(33, 20);
            this.cLabel6.TabIndex = 55;
            this.cLabel6.Text = "以外";
            this.cLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cLabel6.UseCompatibleTextRendering = true;
            // 
            // txtAreaN
            // 
            this.txtAreaN.BackColor = System.Drawing.SystemColors.Window;
            this.txtAreaN.BilNo = null;
            this.txtAreaN.BlankSearchType = EBlankSearchType.None;
            this.txtAreaN.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAreaN.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtAreaN.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtAreaN.ConditionType = EConditionType.None;
            this.txtAreaN.CustomLocalDataJoin = null;
            this.txtAreaN.CustomQueryWinItem = null;
            this.txtAreaN.Enabled = false;
            this.txtAreaN.Location = new System.Drawing.Point(405, 126);
            this.txtAreaN.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.txtAreaN.Name = "txtAreaN";
            this.txtAreaN.QueryWinID = "AREA_ALL";
            this.txtAreaN.SearchCaseSensitive = false;
            this.txtAreaN.Size = new System.Drawing.Size(120, 22);
            this.txtAreaN.TabIndex = 56;
            this.txtAreaN.TabStop = false;
            this.txtAreaN.ButtonClick += new System.EventHandler(this.txtAreaN_ButtonClick);
            // 
            // cLabel17
            // 
            this.cLabel17.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cLabel17.AutoSize = true;
            this.cLabel17.BorderColor = System.Drawing.Color.Empty;
            this.cLabel17.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cLabel17.Location = new System.Drawing.Point(380, 126);
            this.cLabel17.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.cLabel17.Name = "cLabel17";
            this.cLabel17.Size = new System.Drawing.Size(19, 22);
            this.cLabel17.TabIndex = 57;
            this.cLabel17.Text = "除";
            this.cLabel17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cLabel17.UseCompatibleTextRendering = true;
            // 
            // cTextBox4Button6
            // 
            this.cTextBox4Button6.BackColor = System.Drawing.SystemColors.Window;
            this.cTextBox4Button6.BilNo = null;
            this.cTextBox4Button6.BlankSearchType = EBlankSearchType.None;
            this.cTextBox4Button6.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.cTextBox4Button6.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.cTextBox4Button6.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.cTextBox4Button6.ConditionType = EConditionType.None;
            this.cTextBox4Button6.CustomLocalDataJoin = null;
            this.cTextBox4Button6.CustomQueryWinItem = null;
            this.cTextBox4Button6.Location = new System.Drawing.Point(341, 47);
            this.cTextBox4Button6.Name = "cTextBox4Button6";
            this.cTextBox4Button6.SearchCaseSensitive = false;
            this.cTextBox4Button6.Size = new System.Drawing.Size(0, 22);
            this.cTextBox4Button6.TabIndex = 17;
            this.cTextBox4Button6.TabStop = false;
            this.cTextBox4Button6.Text = "cTextBox4Button1";
            // 
            // cTextBox4Button5
            // 
            this.cTextBox4Button5.BackColor = System.Drawing.SystemColors.Window;
            this.cTextBox4Button5.BilNo = null;
            this.cTextBox4Button5.BlankSearchType = EBlankSearchType.None;
            this.cTextBox4Button5.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.cTextBox4Button5.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.cTextBox4Button5.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.cTextBox4Button5.ConditionType = EConditionType.None;
            this.cTextBox4Button5.CustomLocalDataJoin = null;
            this.cTextBox4Button5.CustomQueryWinItem = null;
            this.cTextBox4Button5.Location = new System.Drawing.Point(206, 47);
            this.cTextBox4Button5.Name = "cTextBox4Button5";
            this.cTextBox4Button5.SearchCaseSensitive = false;
            this.cTextBox4Button5.Size = new System.Drawing.Size(0, 22);
            this.cTextBox4Button5.TabIndex = 16;
            this.cTextBox4Button5.TabStop = false;
            this.cTextBox4Button5.Text = "cTextBox4Button1";
            // 
            // cTextBox4Button4
            // 
            this.cTextBox4Button4.BackColor = System.Drawing.SystemColors.Window;
            this.cTextBox4Button4.BilNo = null;
            this.cTextBox4Button4.BlankSearchType = EBlankSearchType.None;
            this.cTextBox4Button4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.cTextBox4Button4.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.cTextBox4Button4.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.cTextBox4Button4.ConditionType = EConditionType.None;
            this.cTextBox4Button4.CustomLocalDataJoin = null;
            this.cTextBox4Button4.CustomQueryWinItem = null;
            this.cTextBox4Button4.Location = new System.Drawing.Point(89, 45);
            this.cTextBox4Button4.Name = "cTextBox4Button4";
            this.cTextBox4Button4.SearchCaseSensitive = false;
            this.cTextBox4Button4.Size = new System.Drawing.Size(0, 22);
            this.cTextBox4Button4.TabIndex = 15;
            this.cTextBox4Button4.TabStop = false;
            this.cTextBox4Button4.Text = "cTextBox4Button1";
            // 
            // CMUpr5Mult
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(752, 418);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBottom);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CMUpr5Mult";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CMUpr4Mult";
            this.Load += new System.EventHandler(this.CMUpr5Mult_Load);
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

        private CPanel pnlBottom;
        private CButtonXP btnCancel;
        private CButtonXP btnOk;
        private CPanel pnlTop;
        private CGroupBox cGroupBox2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private CDateTimeTextBox txtDateE;
        private CComboBox lstVtype;
        private CCheckBox chkQty;
        private CDateTimeTextBox txtDateB;
        private CTextBox txtQty;
        private CCheckBox chkUp;
        private CLabel cLabel1;
        private CTextBox txtUp;
        private CTextBox txtDisCnt;
        private CCheckBox chkDisCnt;
        private CCheckBox chkDateB;
        private CCheckBox chkDateE;
        private CGroupBox cGroupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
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
        private CLabel cLabel16;
        private CTextBox4Button txtIndxN;
        private CLabel cLabel15;
        private CCheckBox chkIdxInc;
        private CCheckBox chkAreaInc;
        private CLabel cLabel6;
        private CTextBox4Button txtAreaN;
        private CLabel cLabel17;
    }
}
