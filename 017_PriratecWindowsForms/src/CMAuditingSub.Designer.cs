namespace Priratec.Windows.Forms
{
    partial class CMAuditingSub
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private CButtonXP btnOK;
        private CButtonXP btnCancel;
        private System.Windows.Forms.RichTextBox txtRem;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.RadioButton rb1;
        private System.Windows.Forms.RadioButton rb2;
        private CTextBox4Button txtShUsr;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label label1;
        private CComboBox lstNextItm;
        private System.Windows.Forms.Label lblNextChkMan;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMAuditingSub));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtRem = new System.Windows.Forms.RichTextBox();
            this.btnOK = new CButtonXP();
            this.btnCancel = new CButtonXP();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtShUsr = new CTextBox4Button();
            this.rb1 = new System.Windows.Forms.RadioButton();
            this.rb2 = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lstNextItm = new CComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblNextChkMan = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtRem);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // txtRem
            // 
            this.txtRem.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.txtRem, "txtRem");
            this.txtRem.Name = "txtRem";
            // 
            // btnOK
            // 
            this.btnOK.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnOK.BtnStyle = XPStyle.Default;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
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
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.txtShUsr, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.rb1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.rb2, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // txtShUsr
            // 
            this.txtShUsr.BackColor = System.Drawing.SystemColors.Window;
            this.txtShUsr.BilNo = null;
            this.txtShUsr.BlankSearchType = EBlankSearchType.Normal;
            this.txtShUsr.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtShUsr.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtShUsr.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtShUsr.ConditionType = EConditionType.None;
            this.txtShUsr.CustomLocalDataJoin = null;
            this.txtShUsr.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtShUsr, "txtShUsr");
            this.txtShUsr.Name = "txtShUsr";
            this.txtShUsr.PGM = null;
            this.txtShUsr.QueryWinID = "SALM1";
            this.txtShUsr.RowFilter = null;
            this.txtShUsr.SearchCaseSensitive = false;
            this.txtShUsr.TabStop = false;
            // 
            // rb1
            // 
            resources.ApplyResources(this.rb1, "rb1");
            this.rb1.Checked = true;
            this.rb1.Name = "rb1";
            this.rb1.TabStop = true;
            this.rb1.UseVisualStyleBackColor = true;
            this.rb1.CheckedChanged += new System.EventHandler(this.rb1_CheckedChanged);
            // 
            // rb2
            // 
            resources.ApplyResources(this.rb2, "rb2");
            this.rb2.Name = "rb2";
            this.rb2.TabStop = true;
            this.rb2.UseVisualStyleBackColor = true;
            this.rb2.CheckedChanged += new System.EventHandler(this.rb1_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOK);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.lstNextItm, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblNextChkMan, 2, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // lstNextItm
            // 
            this.lstNextItm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstNextItm.FormattingEnabled = true;
            resources.ApplyResources(this.lstNextItm, "lstNextItm");
            this.lstNextItm.Name = "lstNextItm";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblNextChkMan
            // 
            resources.ApplyResources(this.lblNextChkMan, "lblNextChkMan");
            this.lblNextChkMan.Name = "lblNextChkMan";
            // 
            // CMAuditingSub
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CMAuditingSub";
            this.Load += new System.EventHandler(this.CMAuditSub_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
