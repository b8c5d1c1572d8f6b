namespace Priratec.Windows.Forms
{
    partial class CMUpBatch_New
    {

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMUpBatch_New));
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.cGroupBox1 = new Priratec.Windows.Forms.CGroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtmrk = new Priratec.Windows.Forms.CTextBox4Button();
            this.cLabel3 = new Priratec.Windows.Forms.CLabel();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.btnCancel = new Priratec.Windows.Forms.CButtonXP();
            this.btnOk = new Priratec.Windows.Forms.CButtonXP();
            this.cPanel3 = new Priratec.Windows.Forms.CPanel();
            this.cGroupBox2 = new Priratec.Windows.Forms.CGroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.txt_salway = new Priratec.Windows.Forms.CTextBox4Button();
            this.cLabel2 = new Priratec.Windows.Forms.CLabel();
            this.txt_gs = new Priratec.Windows.Forms.CTextBox();
            this.cPanel1.SuspendLayout();
            this.cGroupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.cPanel3.SuspendLayout();
            this.cGroupBox2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.cGroupBox1);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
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
            this.tableLayoutPanel1.Controls.Add(this.txtmrk, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel3, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // txtmrk
            // 
            this.txtmrk.BackColor = System.Drawing.SystemColors.Window;
            this.txtmrk.BilNo = null;
            this.txtmrk.BlankSearchType = EBlankSearchType.CanBlank;
            this.txtmrk.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtmrk.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtmrk.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtmrk.ConditionType = EConditionType.Equal;
            this.txtmrk.CustomLocalDataJoin = null;
            this.txtmrk.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtmrk, "txtmrk");
            this.txtmrk.Name = "txtmrk";
            this.txtmrk.QueryWinID = "MARK";
            this.txtmrk.SearchCaseSensitive = false;
            this.txtmrk.TabStop = false;
            // 
            // cLabel3
            // 
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.Controls.Add(this.btnCancel);
            this.cPanel2.Controls.Add(this.btnOk);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // btnCancel
            // 
            this.btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnOk.BtnStyle = XPStyle.Default;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel3.Controls.Add(this.cGroupBox2);
            resources.ApplyResources(this.cPanel3, "cPanel3");
            this.cPanel3.Name = "cPanel3";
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
            this.tableLayoutPanel2.Controls.Add(this.cLabel1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.txt_salway, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.cLabel2, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.txt_gs, 1, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // txt_salway
            // 
            this.txt_salway.BackColor = System.Drawing.SystemColors.Window;
            this.txt_salway.BilNo = null;
            this.txt_salway.BlankSearchType = EBlankSearchType.CanBlank;
            this.txt_salway.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_salway.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txt_salway.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txt_salway.ConditionType = EConditionType.Equal;
            this.txt_salway.CustomLocalDataJoin = null;
            this.txt_salway.CustomQueryWinItem = null;
            resources.ApplyResources(this.txt_salway, "txt_salway");
            this.txt_salway.Name = "txt_salway";
            this.txt_salway.QueryWinID = "MARKET_CHL";
            this.txt_salway.SearchCaseSensitive = false;
            this.txt_salway.TabStop = false;
            this.txt_salway.Enter += new System.EventHandler(this.txt_salway_Enter);
            // 
            // cLabel2
            // 
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // txt_gs
            // 
            this.txt_gs.BorderColor = System.Drawing.Color.Empty;
            this.txt_gs.Enter2Tab = true;
            this.txt_gs.FormatNullText = true;
            resources.ApplyResources(this.txt_gs, "txt_gs");
            this.txt_gs.Name = "txt_gs";
            // 
            // CMUpBatch_New
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;            
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cPanel3);
            this.Controls.Add(this.cPanel2);
            this.Controls.Add(this.cPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CMUpBatch_New";
            this.cPanel1.ResumeLayout(false);
            this.cGroupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.cPanel2.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            this.cGroupBox2.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
        private CPanel cPanel1;
        private CPanel cPanel2;
        private CPanel cPanel3;
        private CButtonXP btnCancel;
        private CButtonXP btnOk;
        private CGroupBox cGroupBox1;
        private CGroupBox cGroupBox2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CTextBox4Button txtmrk;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private CLabel cLabel3;
        private CLabel cLabel1;
        private CTextBox4Button txt_salway;
        private CLabel cLabel2;
        private CTextBox txt_gs;


    }
}
