namespace Priratec.Windows.Forms
{
    partial class CXPMBINFO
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CXPMBINFO));
            this.cPanel1 = new CPanel();
            this.cButtonXP1 = new CButtonXP();
            this.cPanel2 = new CPanel();
            this.cxpmbinfoBase1 = new CXPMBINFOBase();
            this.palMain.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // palMain
            // 
            this.palMain.Controls.Add(this.cPanel2);
            this.palMain.Controls.Add(this.cPanel1);
            resources.ApplyResources(this.palMain, "palMain");
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel1.Controls.Add(this.cButtonXP1);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // cButtonXP1
            // 
            this.cButtonXP1.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.cButtonXP1.BtnStyle = XPStyle.Silver;
            resources.ApplyResources(this.cButtonXP1, "cButtonXP1");
            this.cButtonXP1.Name = "cButtonXP1";
            this.cButtonXP1.UseVisualStyleBackColor = true;
            this.cButtonXP1.Click += new System.EventHandler(this.cButtonXP1_Click);
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel2.Controls.Add(this.cxpmbinfoBase1);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // cxpmbinfoBase1
            // 
            this.cxpmbinfoBase1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cxpmbinfoBase1.BIL_DD = new System.DateTime(((long)(0)));
            resources.ApplyResources(this.cxpmbinfoBase1, "cxpmbinfoBase1");
            this.cxpmbinfoBase1.IsAdd = false;
            this.cxpmbinfoBase1.ItmField = null;
            this.cxpmbinfoBase1.Msg = null;
            this.cxpmbinfoBase1.Name = "cxpmbinfoBase1";
            this.cxpmbinfoBase1.OnlyCanEditQty = null;
            this.cxpmbinfoBase1.SourceDr = null;
            this.cxpmbinfoBase1.SourceDt = null;
            this.cxpmbinfoBase1.Tf_dyh_xp = null;
            this.cxpmbinfoBase1.YH_NO = null;
            // 
            // CXPMBINFO
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Name = "CXPMBINFO";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.CXPMBINFO_Load);
            this.palMain.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private CPanel cPanel2;
        private CPanel cPanel1;
        private CButtonXP cButtonXP1;
        private CXPMBINFOBase cxpmbinfoBase1;
    }
}
