namespace Priratec.Windows.Forms
{
    partial class CMBillArp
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMBillArp));
            this.cPanel1 = new CPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtBilType = new CLabel();
            this.lblBilType = new CLabel();
            this.txtCasNo = new CLabel();
            this.lblCasNo = new CLabel();
            this.cLabel2 = new CLabel();
            this.cLabel1 = new CLabel();
            this.LBDQYSZK = new CLabel();
            this.LBDQXYED = new CLabel();
            this.cLabel3 = new CLabel();
            this.lbCus_no = new CLabel();
            this.cPanel2 = new CPanel();
            this.cButtonXP1 = new CButtonXP();
            this.palMain.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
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
            this.cPanel1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.txtBilType, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblBilType, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtCasNo, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblCasNo, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.cLabel2, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.cLabel1, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.LBDQYSZK, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.LBDQXYED, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.cLabel3, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lbCus_no, 2, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // txtBilType
            // 
            resources.ApplyResources(this.txtBilType, "txtBilType");
            this.txtBilType.BorderColor = System.Drawing.Color.Empty;
            this.txtBilType.Name = "txtBilType";
            this.txtBilType.UseCompatibleTextRendering = true;
            // 
            // lblBilType
            // 
            resources.ApplyResources(this.lblBilType, "lblBilType");
            this.lblBilType.BorderColor = System.Drawing.Color.Empty;
            this.lblBilType.Name = "lblBilType";
            this.lblBilType.UseCompatibleTextRendering = true;
            // 
            // txtCasNo
            // 
            resources.ApplyResources(this.txtCasNo, "txtCasNo");
            this.txtCasNo.BorderColor = System.Drawing.Color.Empty;
            this.txtCasNo.Name = "txtCasNo";
            this.txtCasNo.UseCompatibleTextRendering = true;
            // 
            // lblCasNo
            // 
            resources.ApplyResources(this.lblCasNo, "lblCasNo");
            this.lblCasNo.BorderColor = System.Drawing.Color.Empty;
            this.lblCasNo.Name = "lblCasNo";
            this.lblCasNo.UseCompatibleTextRendering = true;
            // 
            // cLabel2
            // 
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // LBDQYSZK
            // 
            resources.ApplyResources(this.LBDQYSZK, "LBDQYSZK");
            this.LBDQYSZK.BorderColor = System.Drawing.Color.Empty;
            this.LBDQYSZK.Name = "LBDQYSZK";
            this.LBDQYSZK.UseCompatibleTextRendering = true;
            // 
            // LBDQXYED
            // 
            resources.ApplyResources(this.LBDQXYED, "LBDQXYED");
            this.LBDQXYED.BorderColor = System.Drawing.Color.Empty;
            this.LBDQXYED.Name = "LBDQXYED";
            this.LBDQXYED.UseCompatibleTextRendering = true;
            // 
            // cLabel3
            // 
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // lbCus_no
            // 
            resources.ApplyResources(this.lbCus_no, "lbCus_no");
            this.lbCus_no.BorderColor = System.Drawing.Color.Empty;
            this.lbCus_no.Name = "lbCus_no";
            this.lbCus_no.UseCompatibleTextRendering = true;
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel2.Controls.Add(this.cButtonXP1);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // cButtonXP1
            // 
            this.cButtonXP1.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.cButtonXP1.BtnStyle = XPStyle.Default;
            resources.ApplyResources(this.cButtonXP1, "cButtonXP1");
            this.cButtonXP1.Name = "cButtonXP1";
            this.cButtonXP1.UseVisualStyleBackColor = true;
            this.cButtonXP1.Click += new System.EventHandler(this.cButtonXP1_Click);
            // 
            // CMBillArp
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Name = "CMBillArp";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.CMBillArp_Load);
            this.palMain.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.cPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private CPanel cPanel2;
        private CPanel cPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CLabel cLabel1;
        private CLabel cLabel2;
        private CLabel LBDQYSZK;
        private CLabel LBDQXYED;
        private CLabel cLabel3;
        private CLabel lbCus_no;
        private CButtonXP cButtonXP1;
        private CLabel lblCasNo;
        private CLabel txtCasNo;
        private CLabel txtBilType;
        private CLabel lblBilType;
    }
}
