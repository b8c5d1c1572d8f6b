namespace Priratec.Windows.Forms
{
    partial class CMUnitFormula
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMUnitFormula));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cbGetQty = new System.Windows.Forms.ComboBox();
            this.cbSaveType = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtUnitQty1 = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.txtUnitQty = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pnlFormula3 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtFormula3 = new CTextBox4Button();
            this.pnlFormula = new System.Windows.Forms.Panel();
            this.pnlFormula2 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.txtFormula2 = new CTextBox4Button();
            this.pnlFormula1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFormula1 = new CTextBox4Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbType1 = new System.Windows.Forms.RadioButton();
            this.rbType0 = new System.Windows.Forms.RadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnClose = new CButtonXP();
            this.btnEnter = new CButtonXP();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.btnPM = new CButtonXP();
            this.btnUT1 = new CButtonXP();
            this.btnUT = new CButtonXP();
            this.btn9 = new CButtonXP();
            this.btn5 = new CButtonXP();
            this.btn1 = new CButtonXP();
            this.btnDivi = new CButtonXP();
            this.btn8 = new CButtonXP();
            this.btn4 = new CButtonXP();
            this.btn7 = new CButtonXP();
            this.btn0 = new CButtonXP();
            this.btn3 = new CButtonXP();
            this.btn6 = new CButtonXP();
            this.btnMulti = new CButtonXP();
            this.btn2 = new CButtonXP();
            this.btnR = new CButtonXP();
            this.btnL = new CButtonXP();
            this.btnMinus = new CButtonXP();
            this.btnPlus = new CButtonXP();
            this.panel1.SuspendLayout();
            this.panel7.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUnitQty1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUnitQty)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.pnlFormula3.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlFormula.SuspendLayout();
            this.pnlFormula2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.pnlFormula1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel7);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.groupBox4);
            this.panel7.Controls.Add(this.groupBox3);
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cbGetQty);
            this.groupBox4.Controls.Add(this.cbSaveType);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.label5);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // cbGetQty
            // 
            this.cbGetQty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGetQty.FormattingEnabled = true;
            this.cbGetQty.Items.AddRange(new object[] {
            resources.GetString("cbGetQty.Items"),
            resources.GetString("cbGetQty.Items1"),
            resources.GetString("cbGetQty.Items2")});
            resources.ApplyResources(this.cbGetQty, "cbGetQty");
            this.cbGetQty.Name = "cbGetQty";
            // 
            // cbSaveType
            // 
            this.cbSaveType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSaveType.FormattingEnabled = true;
            this.cbSaveType.Items.AddRange(new object[] {
            resources.GetString("cbSaveType.Items"),
            resources.GetString("cbSaveType.Items1"),
            resources.GetString("cbSaveType.Items2")});
            resources.ApplyResources(this.cbSaveType, "cbSaveType");
            this.cbSaveType.Name = "cbSaveType";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtUnitQty1);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.txtUnitQty);
            this.groupBox3.Controls.Add(this.label3);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // txtUnitQty1
            // 
            resources.ApplyResources(this.txtUnitQty1, "txtUnitQty1");
            this.txtUnitQty1.Name = "txtUnitQty1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txtUnitQty
            // 
            resources.ApplyResources(this.txtUnitQty, "txtUnitQty");
            this.txtUnitQty.Name = "txtUnitQty";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pnlFormula3);
            this.groupBox2.Controls.Add(this.pnlFormula);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // pnlFormula3
            // 
            this.pnlFormula3.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.pnlFormula3, "pnlFormula3");
            this.pnlFormula3.Name = "pnlFormula3";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.txtFormula3, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // txtFormula3
            // 
            this.txtFormula3.BackColor = System.Drawing.SystemColors.Window;
            this.txtFormula3.BilNo = null;
            this.txtFormula3.BlankSearchType = default(EBlankSearchType);
            this.txtFormula3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtFormula3.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtFormula3.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtFormula3.ConditionType = default(EConditionType);
            this.txtFormula3.CustomLocalDataJoin = null;
            this.txtFormula3.CustomQueryWinItem = null;
            this.txtFormula3.DataMember = "INV_NO.TITLE_BUY";
            resources.ApplyResources(this.txtFormula3, "txtFormula3");
            this.txtFormula3.Name = "txtFormula3";
            this.txtFormula3.PGM = null;
            this.txtFormula3.SearchCaseSensitive = false;
            this.txtFormula3.TabStop = false;
            this.txtFormula3.GotFocus += new System.EventHandler(this.txtFormula1_GotFocus);
            this.txtFormula3.ButtonClick += new System.EventHandler(this.txtFormula1_ButtonClick);
            // 
            // pnlFormula
            // 
            this.pnlFormula.Controls.Add(this.pnlFormula2);
            this.pnlFormula.Controls.Add(this.pnlFormula1);
            resources.ApplyResources(this.pnlFormula, "pnlFormula");
            this.pnlFormula.Name = "pnlFormula";
            // 
            // pnlFormula2
            // 
            this.pnlFormula2.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.pnlFormula2, "pnlFormula2");
            this.pnlFormula2.Name = "pnlFormula2";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.label2, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtFormula2, 2, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtFormula2
            // 
            this.txtFormula2.BackColor = System.Drawing.SystemColors.Window;
            this.txtFormula2.BilNo = null;
            this.txtFormula2.BlankSearchType = default(EBlankSearchType);
            this.txtFormula2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtFormula2.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtFormula2.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtFormula2.ConditionType = default(EConditionType);
            this.txtFormula2.CustomLocalDataJoin = null;
            this.txtFormula2.CustomQueryWinItem = null;
            this.txtFormula2.DataMember = "INV_NO.TITLE_BUY";
            resources.ApplyResources(this.txtFormula2, "txtFormula2");
            this.txtFormula2.Name = "txtFormula2";
            this.txtFormula2.PGM = null;
            this.txtFormula2.SearchCaseSensitive = false;
            this.txtFormula2.TabStop = false;
            this.txtFormula2.GotFocus += new System.EventHandler(this.txtFormula1_GotFocus);
            this.txtFormula2.ButtonClick += new System.EventHandler(this.txtFormula1_ButtonClick);
            // 
            // pnlFormula1
            // 
            this.pnlFormula1.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.pnlFormula1, "pnlFormula1");
            this.pnlFormula1.Name = "pnlFormula1";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.label1, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.txtFormula1, 2, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtFormula1
            // 
            this.txtFormula1.BackColor = System.Drawing.SystemColors.Window;
            this.txtFormula1.BilNo = null;
            this.txtFormula1.BlankSearchType = default(EBlankSearchType);
            this.txtFormula1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtFormula1.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtFormula1.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtFormula1.ConditionType = default(EConditionType);
            this.txtFormula1.CustomLocalDataJoin = null;
            this.txtFormula1.CustomQueryWinItem = null;
            this.txtFormula1.DataMember = "INV_NO.TITLE_BUY";
            resources.ApplyResources(this.txtFormula1, "txtFormula1");
            this.txtFormula1.Name = "txtFormula1";
            this.txtFormula1.PGM = null;
            this.txtFormula1.SearchCaseSensitive = false;
            this.txtFormula1.TabStop = false;
            this.txtFormula1.GotFocus += new System.EventHandler(this.txtFormula1_GotFocus);
            this.txtFormula1.ButtonClick += new System.EventHandler(this.txtFormula1_ButtonClick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbType1);
            this.groupBox1.Controls.Add(this.rbType0);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // rbType1
            // 
            resources.ApplyResources(this.rbType1, "rbType1");
            this.rbType1.Name = "rbType1";
            this.rbType1.UseVisualStyleBackColor = true;
            this.rbType1.CheckedChanged += new System.EventHandler(this.rbType0_CheckedChanged);
            // 
            // rbType0
            // 
            resources.ApplyResources(this.rbType0, "rbType0");
            this.rbType0.Name = "rbType0";
            this.rbType0.UseVisualStyleBackColor = true;
            this.rbType0.CheckedChanged += new System.EventHandler(this.rbType0_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnClose);
            this.panel2.Controls.Add(this.btnEnter);
            this.panel2.Controls.Add(this.groupBox5);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // btnClose
            // 
            this.btnClose.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnEnter
            // 
            this.btnEnter.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnEnter.BtnStyle = XPStyle.Blue;
            resources.ApplyResources(this.btnEnter, "btnEnter");
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.btnPM);
            this.groupBox5.Controls.Add(this.btnUT1);
            this.groupBox5.Controls.Add(this.btnUT);
            this.groupBox5.Controls.Add(this.btn9);
            this.groupBox5.Controls.Add(this.btn5);
            this.groupBox5.Controls.Add(this.btn1);
            this.groupBox5.Controls.Add(this.btnDivi);
            this.groupBox5.Controls.Add(this.btn8);
            this.groupBox5.Controls.Add(this.btn4);
            this.groupBox5.Controls.Add(this.btn7);
            this.groupBox5.Controls.Add(this.btn0);
            this.groupBox5.Controls.Add(this.btn3);
            this.groupBox5.Controls.Add(this.btn6);
            this.groupBox5.Controls.Add(this.btnMulti);
            this.groupBox5.Controls.Add(this.btn2);
            this.groupBox5.Controls.Add(this.btnR);
            this.groupBox5.Controls.Add(this.btnL);
            this.groupBox5.Controls.Add(this.btnMinus);
            this.groupBox5.Controls.Add(this.btnPlus);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // btnPM
            // 
            this.btnPM.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnPM, "btnPM");
            this.btnPM.Name = "btnPM";
            this.btnPM.TabStop = false;
            this.btnPM.Click += new System.EventHandler(this.btnPlus_Click);
            // 
            // btnUT1
            // 
            this.btnUT1.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnUT1, "btnUT1");
            this.btnUT1.Name = "btnUT1";
            this.btnUT1.TabStop = false;
            this.btnUT1.Click += new System.EventHandler(this.btnPlus_Click);
            // 
            // btnUT
            // 
            this.btnUT.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnUT, "btnUT");
            this.btnUT.Name = "btnUT";
            this.btnUT.TabStop = false;
            this.btnUT.Click += new System.EventHandler(this.btnPlus_Click);
            // 
            // btn9
            // 
            this.btn9.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btn9, "btn9");
            this.btn9.Name = "btn9";
            this.btn9.TabStop = false;
            this.btn9.Click += new System.EventHandler(this.btnPlus_Click);
            // 
            // btn5
            // 
            this.btn5.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btn5, "btn5");
            this.btn5.Name = "btn5";
            this.btn5.TabStop = false;
            this.btn5.Click += new System.EventHandler(this.btnPlus_Click);
            // 
            // btn1
            // 
            this.btn1.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btn1, "btn1");
            this.btn1.Name = "btn1";
            this.btn1.TabStop = false;
            this.btn1.Click += new System.EventHandler(this.btnPlus_Click);
            // 
            // btnDivi
            // 
            this.btnDivi.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnDivi, "btnDivi");
            this.btnDivi.Name = "btnDivi";
            this.btnDivi.TabStop = false;
            this.btnDivi.Click += new System.EventHandler(this.btnPlus_Click);
            // 
            // btn8
            // 
            this.btn8.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btn8, "btn8");
            this.btn8.Name = "btn8";
            this.btn8.TabStop = false;
            this.btn8.Click += new System.EventHandler(this.btnPlus_Click);
            // 
            // btn4
            // 
            this.btn4.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btn4, "btn4");
            this.btn4.Name = "btn4";
            this.btn4.TabStop = false;
            this.btn4.Click += new System.EventHandler(this.btnPlus_Click);
            // 
            // btn7
            // 
            this.btn7.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btn7, "btn7");
            this.btn7.Name = "btn7";
            this.btn7.TabStop = false;
            this.btn7.Click += new System.EventHandler(this.btnPlus_Click);
            // 
            // btn0
            // 
            this.btn0.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btn0, "btn0");
            this.btn0.Name = "btn0";
            this.btn0.TabStop = false;
            this.btn0.Click += new System.EventHandler(this.btnPlus_Click);
            // 
            // btn3
            // 
            this.btn3.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btn3, "btn3");
            this.btn3.Name = "btn3";
            this.btn3.TabStop = false;
            this.btn3.Click += new System.EventHandler(this.btnPlus_Click);
            // 
            // btn6
            // 
            this.btn6.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btn6, "btn6");
            this.btn6.Name = "btn6";
            this.btn6.TabStop = false;
            this.btn6.Click += new System.EventHandler(this.btnPlus_Click);
            // 
            // btnMulti
            // 
            this.btnMulti.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnMulti, "btnMulti");
            this.btnMulti.Name = "btnMulti";
            this.btnMulti.TabStop = false;
            this.btnMulti.Click += new System.EventHandler(this.btnPlus_Click);
            // 
            // btn2
            // 
            this.btn2.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btn2, "btn2");
            this.btn2.Name = "btn2";
            this.btn2.TabStop = false;
            this.btn2.Click += new System.EventHandler(this.btnPlus_Click);
            // 
            // btnR
            // 
            this.btnR.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnR, "btnR");
            this.btnR.Name = "btnR";
            this.btnR.TabStop = false;
            this.btnR.Click += new System.EventHandler(this.btnPlus_Click);
            // 
            // btnL
            // 
            this.btnL.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnL, "btnL");
            this.btnL.Name = "btnL";
            this.btnL.TabStop = false;
            this.btnL.Click += new System.EventHandler(this.btnPlus_Click);
            // 
            // btnMinus
            // 
            this.btnMinus.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnMinus, "btnMinus");
            this.btnMinus.Name = "btnMinus";
            this.btnMinus.TabStop = false;
            this.btnMinus.Click += new System.EventHandler(this.btnPlus_Click);
            // 
            // btnPlus
            // 
            this.btnPlus.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnPlus, "btnPlus");
            this.btnPlus.Name = "btnPlus";
            this.btnPlus.TabStop = false;
            this.btnPlus.Click += new System.EventHandler(this.btnPlus_Click);
            // 
            // CMUnitFormula
            // 
            this.AcceptButton = this.btnEnter;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btnClose;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CMUnitFormula";
            this.Load += new System.EventHandler(this.CMUnitFormula_Load);
            this.panel1.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUnitQty1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUnitQty)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.pnlFormula3.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlFormula.ResumeLayout(false);
            this.pnlFormula2.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.pnlFormula1.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbType1;
        private System.Windows.Forms.RadioButton rbType0;
        private System.Windows.Forms.Panel pnlFormula;
        private System.Windows.Forms.Label label1;
        private CTextBox4Button txtFormula2;
        private System.Windows.Forms.Label label2;
        private CTextBox4Button txtFormula1;
        private System.Windows.Forms.Panel pnlFormula1;
        private System.Windows.Forms.Panel pnlFormula2;
        private System.Windows.Forms.Panel pnlFormula3;
        private CTextBox4Button txtFormula3;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.NumericUpDown txtUnitQty1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown txtUnitQty;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbGetQty;
        private System.Windows.Forms.ComboBox cbSaveType;
        private System.Windows.Forms.GroupBox groupBox5;
        private CButtonXP btn9;
        private CButtonXP btn5;
        private CButtonXP btn1;
        private CButtonXP btnDivi;
        private CButtonXP btn8;
        private CButtonXP btn4;
        private CButtonXP btn7;
        private CButtonXP btn0;
        private CButtonXP btn3;
        private CButtonXP btn6;
        private CButtonXP btnMulti;
        private CButtonXP btn2;
        private CButtonXP btnR;
        private CButtonXP btnL;
        private CButtonXP btnMinus;
        private CButtonXP btnPlus;
        private CButtonXP btnClose;
        private CButtonXP btnEnter;
        private CButtonXP btnPM;
        private CButtonXP btnUT1;
        private CButtonXP btnUT;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
    }
}
