namespace Priratec.Windows.Forms
{
    partial class CMExcelImport
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMExcelImport));
            this.pnlTop = new CPanel();
            this.GroupBox1 = new CGroupBox();
            this.btnFile = new CTextBox4Button();
            this.btnRead = new CButtonXP();
            this.pnlBind = new CPanel();
            this.tabBind = new CTabControl();
            this.pnlWait = new CPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.progressBar1 = new CProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlView = new CPanel();
            this.tabView = new CTabControl();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.btnPreview = new CButtonXP();
            this.btnNext = new CButtonXP();
            this.btnSave = new CButtonXP();
            this.panButton.SuspendLayout();
            this.panMain.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.GroupBox1.SuspendLayout();
            this.pnlBind.SuspendLayout();
            this.pnlWait.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlView.SuspendLayout();
            this.SuspendLayout();
            // 
            // panButton
            // 
            this.panButton.Controls.Add(this.btnSave);
            this.panButton.Controls.Add(this.btnNext);
            this.panButton.Controls.Add(this.btnPreview);
            resources.ApplyResources(this.panButton, "panButton");
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.pnlView);
            this.panMain.Controls.Add(this.pnlWait);
            this.panMain.Controls.Add(this.pnlBind);
            this.panMain.Controls.Add(this.pnlTop);
            resources.ApplyResources(this.panMain, "panMain");
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.pnlTop.Controls.Add(this.GroupBox1);
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.Name = "pnlTop";
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.btnFile);
            this.GroupBox1.Controls.Add(this.btnRead);
            resources.ApplyResources(this.GroupBox1, "GroupBox1");
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.TabStop = false;
            // 
            // btnFile
            // 
            this.btnFile.BackColor = System.Drawing.SystemColors.Window;
            this.btnFile.BilNo = null;
            this.btnFile.BlankSearchType = EBlankSearchType.Normal;
            this.btnFile.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.btnFile.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.btnFile.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.btnFile.ConditionType = EConditionType.None;
            this.btnFile.CustomLocalDataJoin = null;
            this.btnFile.CustomQueryWinItem = null;
            resources.ApplyResources(this.btnFile, "btnFile");
            this.btnFile.Name = "btnFile";
            this.btnFile.SearchCaseSensitive = false;
            this.btnFile.TabStop = false;
            this.btnFile.ButtonClick += new System.EventHandler(this.btnFile_ButtonClick);
            // 
            // btnRead
            // 
            this.btnRead.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnRead, "btnRead");
            this.btnRead.Name = "btnRead";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // pnlBind
            // 
            this.pnlBind.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.pnlBind.Controls.Add(this.tabBind);
            resources.ApplyResources(this.pnlBind, "pnlBind");
            this.pnlBind.Name = "pnlBind";
            // 
            // tabBind
            // 
            resources.ApplyResources(this.tabBind, "tabBind");
            this.tabBind.Name = "tabBind";
            this.tabBind.SelectedIndex = 0;
            this.tabBind.TabStop = false;
            // 
            // pnlWait
            // 
            this.pnlWait.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.pnlWait.Controls.Add(this.panel1);
            resources.ApplyResources(this.pnlWait, "pnlWait");
            this.pnlWait.Name = "pnlWait";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.progressBar1);
            this.panel1.Controls.Add(this.label1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // pnlView
            // 
            this.pnlView.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.pnlView.Controls.Add(this.tabView);
            resources.ApplyResources(this.pnlView, "pnlView");
            this.pnlView.Name = "pnlView";
            // 
            // tabView
            // 
            resources.ApplyResources(this.tabView, "tabView");
            this.tabView.Name = "tabView";
            this.tabView.SelectedIndex = 0;
            this.tabView.TabStop = false;
            // 
            // openFileDialog1
            // 
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // btnPreview
            // 
            this.btnPreview.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnPreview, "btnPreview");
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // btnNext
            // 
            this.btnNext.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnSave
            // 
            this.btnSave.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnSave.BtnStyle = XPStyle.Blue;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // CMExcelImport
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Name = "CMExcelImport";
            this.Load += new System.EventHandler(this.CMExcelHelper_Load);
            this.panButton.ResumeLayout(false);
            this.panMain.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.GroupBox1.ResumeLayout(false);
            this.pnlBind.ResumeLayout(false);
            this.pnlWait.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pnlView.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private CPanel pnlView;
        private CPanel pnlWait;
        private CPanel pnlBind;
        private CPanel pnlTop;
        private CGroupBox GroupBox1;
        private CButtonXP btnRead;
        private CTextBox4Button btnFile;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private CButtonXP btnSave;
        private CButtonXP btnNext;
        private CButtonXP btnPreview;
        private CTabControl tabView;
        private CTabControl tabBind;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label label1;
    }
}
