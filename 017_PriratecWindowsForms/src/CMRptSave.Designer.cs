namespace Priratec.Windows.Forms
{
    partial class CMRptSave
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMRptSave));
            this.cLabel1 = new CLabel();
            this.cLabel2 = new CLabel();
            this.txtRptNo = new CTextBox();
            this.txtRptName = new CTextBox();
            this.cPanel1 = new CPanel();
            this.cbDefault = new CCheckBox();
            this.cbCommon = new CCheckBox();
            this.cPanel2 = new CPanel();
            this.btnCancel = new CButtonXP();
            this.btnOk = new CButtonXP();
            this.cLine1 = new CLine();
            this.cPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cLabel1
            // 
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // cLabel2
            // 
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // txtRptNo
            // 
            this.txtRptNo.BorderColor = System.Drawing.Color.Empty;
            this.txtRptNo.Enter2Tab = true;
            this.txtRptNo.FormatNullText = true;
            resources.ApplyResources(this.txtRptNo, "txtRptNo");
            this.txtRptNo.Name = "txtRptNo";
            // 
            // txtRptName
            // 
            this.txtRptName.BorderColor = System.Drawing.Color.Empty;
            this.txtRptName.Enter2Tab = true;
            this.txtRptName.FormatNullText = true;
            resources.ApplyResources(this.txtRptName, "txtRptName");
            this.txtRptName.Name = "txtRptName";
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel1.Controls.Add(this.cbDefault);
            this.cPanel1.Controls.Add(this.cbCommon);
            this.cPanel1.Controls.Add(this.txtRptNo);
            this.cPanel1.Controls.Add(this.txtRptName);
            this.cPanel1.Controls.Add(this.cLabel1);
            this.cPanel1.Controls.Add(this.cLabel2);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // cbDefault
            // 
            resources.ApplyResources(this.cbDefault, "cbDefault");
            this.cbDefault.Name = "cbDefault";
            this.cbDefault.UseCompatibleTextRendering = true;
            this.cbDefault.UseVisualStyleBackColor = true;
            // 
            // cbCommon
            // 
            resources.ApplyResources(this.cbCommon, "cbCommon");
            this.cbCommon.Name = "cbCommon";
            this.cbCommon.UseCompatibleTextRendering = true;
            this.cbCommon.UseVisualStyleBackColor = true;
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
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
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // cLine1
            // 
            resources.ApplyResources(this.cLine1, "cLine1");
            this.cLine1.Name = "cLine1";
            // 
            // CMRptSave
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cLine1);
            this.Controls.Add(this.cPanel2);
            this.Controls.Add(this.cPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CMRptSave";
            this.Load += new System.EventHandler(this.CMRptSave_Load);
            this.cPanel1.ResumeLayout(false);
            this.cPanel1.PerformLayout();
            this.cPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private CLabel cLabel1;
        private CLabel cLabel2;
        private CTextBox txtRptNo;
        private CTextBox txtRptName;
        private CPanel cPanel1;
        private CPanel cPanel2;
        private CButtonXP btnCancel;
        private CButtonXP btnOk;
        private CLine cLine1;
        private CCheckBox cbCommon;
        private CCheckBox cbDefault;
    }
}
