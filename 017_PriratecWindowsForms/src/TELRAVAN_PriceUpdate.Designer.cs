namespace Priratec.Windows.Forms
{
    partial class TELRAVAN_PriceUpdate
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TELRAVAN_PriceUpdate));
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.txt_salway = new Priratec.Windows.Forms.CTextBox4Button();
            this.cLabel2 = new Priratec.Windows.Forms.CLabel();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.btnCancel = new Priratec.Windows.Forms.CButtonXP();
            this.btnOK = new Priratec.Windows.Forms.CButtonXP();
            this.cPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel1.Controls.Add(this.txt_salway);
            this.cPanel1.Controls.Add(this.cLabel2);
            this.cPanel1.Controls.Add(this.cLabel1);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // txt_salway
            // 
            this.txt_salway.BackColor = System.Drawing.SystemColors.Window;
            this.txt_salway.BilNo = null;
            this.txt_salway.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.None;
            this.txt_salway.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_salway.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txt_salway.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txt_salway.ConditionType = Priratec.Windows.Forms.EConditionType.None;
            this.txt_salway.CustomLocalDataJoin = null;
            this.txt_salway.CustomQueryWinItem = null;
            resources.ApplyResources(this.txt_salway, "txt_salway");
            this.txt_salway.Name = "txt_salway";
            this.txt_salway.QueryWinID = "MARKET_CHL";
            this.txt_salway.SearchCaseSensitive = false;
            this.txt_salway.TabStop = false;
            // 
            // cLabel2
            // 
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // cLabel1
            // 
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel2.Controls.Add(this.btnCancel);
            this.cPanel2.Controls.Add(this.btnOK);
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
            // btnOK
            // 
            this.btnOK.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnOK.BtnStyle = Priratec.Windows.Forms.XPStyle.Blue;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // TELRAVAN_PriceUpdate
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cPanel2);
            this.Controls.Add(this.cPanel1);
            this.Name = "TELRAVAN_PriceUpdate";
            this.cPanel1.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private CPanel cPanel1;
        private CPanel cPanel2;
        private CTextBox4Button txt_salway;
        private CLabel cLabel2;
        private CLabel cLabel1;
        private CButtonXP btnCancel;
        private CButtonXP btnOK;
    }
}
