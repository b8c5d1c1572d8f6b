namespace Priratec.Windows.Forms
{
    partial class CMBillAudit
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMBillAudit));
            this.cPanel1 = new CPanel();
            this.btnCancel = new CButtonXP();
            this.btnOK = new CButtonXP();
            this.cGroupBox1 = new CGroupBox();
            this.txtTypeYes = new CRadioButton();
            this.txtTypeNo = new CRadioButton();
            this.cLabel1 = new CLabel();
            this.txtRem = new CTextBox();
            this.lblMsg = new CLabel();
            this.palMain.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.cGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // palMain
            // 
            this.palMain.Controls.Add(this.lblMsg);
            this.palMain.Controls.Add(this.txtRem);
            this.palMain.Controls.Add(this.cLabel1);
            this.palMain.Controls.Add(this.cGroupBox1);
            this.palMain.Controls.Add(this.cPanel1);
            resources.ApplyResources(this.palMain, "palMain");
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel1.Controls.Add(this.btnCancel);
            this.cPanel1.Controls.Add(this.btnOK);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // btnCancel
            // 
            this.btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnOK.BtnStyle = XPStyle.Default;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cGroupBox1
            // 
            this.cGroupBox1.Controls.Add(this.txtTypeYes);
            this.cGroupBox1.Controls.Add(this.txtTypeNo);
            resources.ApplyResources(this.cGroupBox1, "cGroupBox1");
            this.cGroupBox1.Name = "cGroupBox1";
            this.cGroupBox1.TabStop = false;
            // 
            // txtTypeYes
            // 
            resources.ApplyResources(this.txtTypeYes, "txtTypeYes");
            this.txtTypeYes.DataMember = null;
            this.txtTypeYes.Name = "txtTypeYes";
            this.txtTypeYes.UseCompatibleTextRendering = true;
            // 
            // txtTypeNo
            // 
            resources.ApplyResources(this.txtTypeNo, "txtTypeNo");
            this.txtTypeNo.DataMember = null;
            this.txtTypeNo.Name = "txtTypeNo";
            this.txtTypeNo.UseCompatibleTextRendering = true;
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // txtRem
            // 
            this.txtRem.BorderColor = System.Drawing.Color.Empty;
            this.txtRem.Enter2Tab = true;
            this.txtRem.FormatNullText = true;
            resources.ApplyResources(this.txtRem, "txtRem");
            this.txtRem.Name = "txtRem";
            // 
            // lblMsg
            // 
            this.lblMsg.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.lblMsg, "lblMsg");
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.UseCompatibleTextRendering = true;
            // 
            // CMBillAudit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Name = "CMBillAudit";
            resources.ApplyResources(this, "$this");
            this.VisibleChanged += new System.EventHandler(this.CMBillAudit_VisibleChanged);
            this.palMain.ResumeLayout(false);
            this.palMain.PerformLayout();
            this.cPanel1.ResumeLayout(false);
            this.cGroupBox1.ResumeLayout(false);
            this.cGroupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private CPanel cPanel1;
        private CTextBox txtRem;
        private CLabel cLabel1;
        private CGroupBox cGroupBox1;
        private CRadioButton txtTypeYes;
        private CRadioButton txtTypeNo;
        private CButtonXP btnCancel;
        private CButtonXP btnOK;
        private CLabel lblMsg;
    }
}
