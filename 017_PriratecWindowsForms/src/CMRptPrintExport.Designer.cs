namespace Priratec.Windows.Forms
{
    partial class CMRptPrintExport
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMRptPrintExport));
            this.cGroupBox1 = new Priratec.Windows.Forms.CGroupBox();
            this.btnBrower = new Priratec.Windows.Forms.CButtonXP();
            this.txtFileName = new Priratec.Windows.Forms.CTextBox();
            this.btnOk = new Priratec.Windows.Forms.CButtonXP();
            this.btnCancel = new Priratec.Windows.Forms.CButtonXP();
            this.chkOpen = new Priratec.Windows.Forms.CCheckBox();
            this.cGroupBox2 = new Priratec.Windows.Forms.CGroupBox();
            this.cbExportType = new Priratec.Windows.Forms.CComboBox();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.cGroupBox1.SuspendLayout();
            this.cGroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cGroupBox1
            // 
            this.cGroupBox1.Controls.Add(this.btnBrower);
            this.cGroupBox1.Controls.Add(this.txtFileName);
            resources.ApplyResources(this.cGroupBox1, "cGroupBox1");
            this.cGroupBox1.Name = "cGroupBox1";
            this.cGroupBox1.TabStop = false;
            this.cGroupBox1.Tag = "";
            // 
            // btnBrower
            // 
            this.btnBrower.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnBrower.BtnStyle = Priratec.Windows.Forms.XPStyle.Browse;
            resources.ApplyResources(this.btnBrower, "btnBrower");
            this.btnBrower.Name = "btnBrower";
            this.btnBrower.UseVisualStyleBackColor = true;
            this.btnBrower.Click += new System.EventHandler(this.btnBrower_Click);
            // 
            // txtFileName
            // 
            this.txtFileName.BorderColor = System.Drawing.Color.Empty;
            this.txtFileName.Enter2Tab = true;
            this.txtFileName.FormatNullText = true;
            resources.ApplyResources(this.txtFileName, "txtFileName");
            this.txtFileName.Name = "txtFileName";
            // 
            // btnOk
            // 
            this.btnOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnOk.BtnStyle = Priratec.Windows.Forms.XPStyle.OK;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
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
            // chkOpen
            // 
            resources.ApplyResources(this.chkOpen, "chkOpen");
            this.chkOpen.Checked = true;
            this.chkOpen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOpen.Name = "chkOpen";
            this.chkOpen.UseCompatibleTextRendering = true;
            this.chkOpen.UseVisualStyleBackColor = true;
            // 
            // cGroupBox2
            // 
            this.cGroupBox2.Controls.Add(this.cbExportType);
            this.cGroupBox2.Controls.Add(this.cLabel1);
            this.cGroupBox2.Controls.Add(this.chkOpen);
            resources.ApplyResources(this.cGroupBox2, "cGroupBox2");
            this.cGroupBox2.Name = "cGroupBox2";
            this.cGroupBox2.TabStop = false;
            // 
            // cbExportType
            // 
            this.cbExportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbExportType.FormattingEnabled = true;
            this.cbExportType.Items.AddRange(new object[] {
            resources.GetString("cbExportType.Items"),
            resources.GetString("cbExportType.Items1"),
            resources.GetString("cbExportType.Items2")});
            resources.ApplyResources(this.cbExportType, "cbExportType");
            this.cbExportType.Name = "cbExportType";
            this.cbExportType.SelectedIndexChanged += new System.EventHandler(this.cbExportType_SelectedIndexChanged);
            // 
            // cLabel1
            // 
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // CMRptPrintExport
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cGroupBox2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.cGroupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CMRptPrintExport";
            this.Load += new System.EventHandler(this.CMRptPrintExport_Load);
            this.cGroupBox1.ResumeLayout(false);
            this.cGroupBox1.PerformLayout();
            this.cGroupBox2.ResumeLayout(false);
            this.cGroupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        private CGroupBox cGroupBox1;
        private CTextBox txtFileName;
        private CButtonXP btnOk;
        private CButtonXP btnCancel;
        private CCheckBox chkOpen;
        private CButtonXP btnBrower;
        private CGroupBox cGroupBox2;
        private CLabel cLabel1;
        private CComboBox cbExportType;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    }
}
