namespace Priratec.Windows.Forms
{
    public partial class MrpCst_BG
    {
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MrpCst_BG));
            this.EscBtn = new Priratec.Windows.Forms.CButtonXP();
            this.F8Btn = new Priratec.Windows.Forms.CButtonXP();
            this.cGroupBox1 = new Priratec.Windows.Forms.CGroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.CST_ML = new Priratec.Windows.Forms.CTextBox();
            this.CST_MAN_ML = new Priratec.Windows.Forms.CTextBox();
            this.CST_PRD_ML = new Priratec.Windows.Forms.CTextBox();
            this.CST_MAK_ML = new Priratec.Windows.Forms.CTextBox();
            this.cLabel2 = new Priratec.Windows.Forms.CLabel();
            this.cLabel3 = new Priratec.Windows.Forms.CLabel();
            this.cLabel5 = new Priratec.Windows.Forms.CLabel();
            this.cLabel4 = new Priratec.Windows.Forms.CLabel();
            this.CST_OUT_ML = new Priratec.Windows.Forms.CTextBox();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.panButton.SuspendLayout();
            this.panMain.SuspendLayout();
            this.cGroupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panButton
            // 
            this.panButton.Controls.Add(this.EscBtn);
            this.panButton.Controls.Add(this.F8Btn);
            resources.ApplyResources(this.panButton, "panButton");
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.cGroupBox1);
            resources.ApplyResources(this.panMain, "panMain");
            // 
            // EscBtn
            // 
            this.EscBtn.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.EscBtn, "EscBtn");
            this.EscBtn.Name = "EscBtn";
            this.EscBtn.UseVisualStyleBackColor = true;
            this.EscBtn.Click += new System.EventHandler(this.EscBtn_Click);
            // 
            // F8Btn
            // 
            this.F8Btn.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.F8Btn.BtnStyle = Priratec.Windows.Forms.XPStyle.Emphasized;
            resources.ApplyResources(this.F8Btn, "F8Btn");
            this.F8Btn.Name = "F8Btn";
            this.F8Btn.UseVisualStyleBackColor = true;
            this.F8Btn.Click += new System.EventHandler(this.F8Btn_Click);
            // 
            // cGroupBox1
            // 
            this.cGroupBox1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.cGroupBox1, "cGroupBox1");
            this.cGroupBox1.Name = "cGroupBox1";
            this.cGroupBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.CST_ML, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.CST_MAN_ML, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.CST_PRD_ML, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.CST_MAK_ML, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.cLabel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cLabel3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cLabel5, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.cLabel4, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.CST_OUT_ML, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.cLabel1, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // CST_ML
            // 
            this.CST_ML.BorderColor = System.Drawing.Color.Empty;
            this.CST_ML.DataMember = "MF_MB.CST_ML";
            this.CST_ML.Enter2Tab = true;
            this.CST_ML.FormatNullText = true;
            resources.ApplyResources(this.CST_ML, "CST_ML");
            this.CST_ML.Name = "CST_ML";
            this.CST_ML.TextDataType = Priratec.Windows.Forms.EDataType.RNumber;
            // 
            // CST_MAN_ML
            // 
            this.CST_MAN_ML.BorderColor = System.Drawing.Color.Empty;
            this.CST_MAN_ML.DataMember = "MF_MB.CST_MAN_ML";
            this.CST_MAN_ML.Enter2Tab = true;
            this.CST_MAN_ML.FormatNullText = true;
            resources.ApplyResources(this.CST_MAN_ML, "CST_MAN_ML");
            this.CST_MAN_ML.Name = "CST_MAN_ML";
            this.CST_MAN_ML.TextDataType = Priratec.Windows.Forms.EDataType.RNumber;
            // 
            // CST_PRD_ML
            // 
            this.CST_PRD_ML.BorderColor = System.Drawing.Color.Empty;
            this.CST_PRD_ML.DataMember = "MF_MB.CST_PRD_ML";
            this.CST_PRD_ML.Enter2Tab = true;
            this.CST_PRD_ML.FormatNullText = true;
            resources.ApplyResources(this.CST_PRD_ML, "CST_PRD_ML");
            this.CST_PRD_ML.Name = "CST_PRD_ML";
            this.CST_PRD_ML.TextDataType = Priratec.Windows.Forms.EDataType.RNumber;
            // 
            // CST_MAK_ML
            // 
            this.CST_MAK_ML.BorderColor = System.Drawing.Color.Empty;
            this.CST_MAK_ML.DataMember = "MF_MB.CST_MAK_ML";
            this.CST_MAK_ML.Enter2Tab = true;
            this.CST_MAK_ML.FormatNullText = true;
            resources.ApplyResources(this.CST_MAK_ML, "CST_MAK_ML");
            this.CST_MAK_ML.Name = "CST_MAK_ML";
            this.CST_MAK_ML.TextDataType = Priratec.Windows.Forms.EDataType.RNumber;
            // 
            // cLabel2
            // 
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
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
            // cLabel4
            // 
            resources.ApplyResources(this.cLabel4, "cLabel4");
            this.cLabel4.BorderColor = System.Drawing.Color.Empty;
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.UseCompatibleTextRendering = true;
            // 
            // CST_OUT_ML
            // 
            this.CST_OUT_ML.BorderColor = System.Drawing.Color.Empty;
            this.CST_OUT_ML.DataMember = "MF_MB.CST_OUT_ML";
            this.CST_OUT_ML.Enter2Tab = true;
            this.CST_OUT_ML.FormatNullText = true;
            resources.ApplyResources(this.CST_OUT_ML, "CST_OUT_ML");
            this.CST_OUT_ML.Name = "CST_OUT_ML";
            this.CST_OUT_ML.TextDataType = Priratec.Windows.Forms.EDataType.RNumber;
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // MrpCst_BG
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Name = "MrpCst_BG";
            this.panButton.ResumeLayout(false);
            this.panMain.ResumeLayout(false);
            this.cGroupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private Priratec.Windows.Forms.CButtonXP EscBtn;
        private Priratec.Windows.Forms.CButtonXP F8Btn;
        public Priratec.Windows.Forms.CGroupBox cGroupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        public Priratec.Windows.Forms.CTextBox CST_ML;
        public Priratec.Windows.Forms.CTextBox CST_MAN_ML;
        public Priratec.Windows.Forms.CTextBox CST_PRD_ML;
        public Priratec.Windows.Forms.CTextBox CST_MAK_ML;
        public Priratec.Windows.Forms.CTextBox CST_OUT_ML;
        private Priratec.Windows.Forms.CLabel cLabel2;
        private Priratec.Windows.Forms.CLabel cLabel3;
        private Priratec.Windows.Forms.CLabel cLabel5;
        private Priratec.Windows.Forms.CLabel cLabel4;
        private Priratec.Windows.Forms.CLabel cLabel1;
    }
}
