namespace Priratec.Windows.Forms
{
    partial class INVTISignPreview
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(INVTISignPreview));
            this.pnlTop = new CPanel();
            this.pnlBilInfo = new CPanel();
            this.gbxSearch = new CGroupBox();
            this.viewer1 = new DataDynamics.ActiveReports.Viewer.Viewer();
            this.cPanel3 = new CPanel();
            this.btnOK = new CButtonXP();
            this.btnCancel = new CButtonXP();
            this.pnlTop.SuspendLayout();
            this.pnlBilInfo.SuspendLayout();
            this.gbxSearch.SuspendLayout();
            this.cPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.pnlTop.Controls.Add(this.pnlBilInfo);
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.Name = "pnlTop";
            // 
            // pnlBilInfo
            // 
            this.pnlBilInfo.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.pnlBilInfo.Controls.Add(this.gbxSearch);
            this.pnlBilInfo.Controls.Add(this.cPanel3);
            resources.ApplyResources(this.pnlBilInfo, "pnlBilInfo");
            this.pnlBilInfo.Name = "pnlBilInfo";
            // 
            // gbxSearch
            // 
            this.gbxSearch.Controls.Add(this.viewer1);
            resources.ApplyResources(this.gbxSearch, "gbxSearch");
            this.gbxSearch.Name = "gbxSearch";
            this.gbxSearch.TabStop = false;
            // 
            // viewer1
            // 
            this.viewer1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.viewer1, "viewer1");
            this.viewer1.Document = new DataDynamics.ActiveReports.Document.Document("ARNet Document");
            this.viewer1.Name = "viewer1";
            this.viewer1.ReportViewer.CurrentPage = 0;
            this.viewer1.ReportViewer.MultiplePageCols = 3;
            this.viewer1.ReportViewer.MultiplePageRows = 2;
            this.viewer1.ReportViewer.ViewType = DataDynamics.ActiveReports.Viewer.ViewType.Normal;
            this.viewer1.TableOfContents.Text = "Table Of Contents";
            this.viewer1.TableOfContents.Width = 200;
            this.viewer1.TabTitleLength = 35;
            this.viewer1.Toolbar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.viewer1.Toolbar.Visible = false;
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel3.Controls.Add(this.btnOK);
            this.cPanel3.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.cPanel3, "cPanel3");
            this.cPanel3.Name = "cPanel3";
            // 
            // btnOK
            // 
            this.btnOK.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BtnStyle = XPStyle.Silver;
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // INVTISignPreview
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlTop);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "INVTISignPreview";
            this.pnlTop.ResumeLayout(false);
            this.pnlBilInfo.ResumeLayout(false);
            this.gbxSearch.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private CPanel pnlTop;
        private CPanel pnlBilInfo;
        private CGroupBox gbxSearch;
        private CButtonXP btnOK;
        private CButtonXP btnCancel;
        private CPanel cPanel3;
        private DataDynamics.ActiveReports.Viewer.Viewer viewer1;
    }
}
