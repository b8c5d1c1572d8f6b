namespace Priratec.Windows.Forms
{
    partial class CMChangePswd
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMChangePswd));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtPswdConfirm = new CTextBox();
            this.txtPswdNew = new CTextBox();
            this.cLabel1 = new CLabel();
            this.cLabel2 = new CLabel();
            this.cLabel3 = new CLabel();
            this.txtPswdOld = new CTextBox();
            this.cPanel1 = new CPanel();
            this.cPanel2 = new CPanel();
            this.btnCancel = new CButtonXP();
            this.btnOK = new CButtonXP();
            this.tableLayoutPanel1.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.txtPswdConfirm, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtPswdNew, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cLabel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cLabel3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtPswdOld, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // txtPswdConfirm
            // 
            resources.ApplyResources(this.txtPswdConfirm, "txtPswdConfirm");
            this.txtPswdConfirm.Name = "txtPswdConfirm";
            this.txtPswdConfirm.UseSystemPasswordChar = true;
            // 
            // txtPswdNew
            // 
            resources.ApplyResources(this.txtPswdNew, "txtPswdNew");
            this.txtPswdNew.Name = "txtPswdNew";
            this.txtPswdNew.UseSystemPasswordChar = true;
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // cLabel2
            // 
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // cLabel3
            // 
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // txtPswdOld
            // 
            resources.ApplyResources(this.txtPswdOld, "txtPswdOld");
            this.txtPswdOld.Name = "txtPswdOld";
            this.txtPswdOld.UseSystemPasswordChar = true;
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(189, 222, 231);
            this.cPanel1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(189, 222, 231);
            this.cPanel2.Controls.Add(this.btnCancel);
            this.cPanel2.Controls.Add(this.btnOK);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // btnCancel
            // 
            this.btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // CMChangePswd
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cPanel2);
            this.Controls.Add(this.cPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CMChangePswd";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.cPanel1.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CTextBox txtPswdConfirm;
        private CTextBox txtPswdNew;
        private CLabel cLabel1;
        private CLabel cLabel2;
        private CLabel cLabel3;
        private CTextBox txtPswdOld;
        private CPanel cPanel1;
        private CPanel cPanel2;
        private CButtonXP btnCancel;
        private CButtonXP btnOK;
    }
}
