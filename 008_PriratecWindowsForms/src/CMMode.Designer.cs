namespace Priratec.Windows.Forms
{
    partial class CMMode
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMMode));
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.rb2 = new Priratec.Windows.Forms.CRadioButton();
            this.rb1 = new Priratec.Windows.Forms.CRadioButton();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.cLine1 = new Priratec.Windows.Forms.CLine();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.cButtonXP1 = new Priratec.Windows.Forms.CButtonXP();
            this.btnOK = new Priratec.Windows.Forms.CButtonXP();
            this.cPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.AccessibleDescription = null;
            this.cPanel1.AccessibleName = null;
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.cPanel1.BackgroundImage = null;
            this.cPanel1.Controls.Add(this.rb2);
            this.cPanel1.Controls.Add(this.rb1);
            this.cPanel1.Controls.Add(this.cLabel1);
            this.cPanel1.Font = null;
            this.cPanel1.Name = "cPanel1";
            // 
            // rb2
            // 
            this.rb2.AccessibleDescription = null;
            this.rb2.AccessibleName = null;
            resources.ApplyResources(this.rb2, "rb2");
            this.rb2.BackgroundImage = null;
            this.rb2.Font = null;
            this.rb2.Name = "rb2";
            this.rb2.UseCompatibleTextRendering = true;
            this.rb2.UseVisualStyleBackColor = true;
            // 
            // rb1
            // 
            this.rb1.AccessibleDescription = null;
            this.rb1.AccessibleName = null;
            resources.ApplyResources(this.rb1, "rb1");
            this.rb1.BackgroundImage = null;
            this.rb1.Checked = true;
            this.rb1.Font = null;
            this.rb1.Name = "rb1";
            this.rb1.TabStop = true;
            this.rb1.UseCompatibleTextRendering = true;
            this.rb1.UseVisualStyleBackColor = true;
            // 
            // cLabel1
            // 
            this.cLabel1.AccessibleDescription = null;
            this.cLabel1.AccessibleName = null;
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.Font = null;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // cLine1
            // 
            this.cLine1.AccessibleDescription = null;
            this.cLine1.AccessibleName = null;
            resources.ApplyResources(this.cLine1, "cLine1");
            this.cLine1.BackgroundImage = null;
            this.cLine1.Font = null;
            this.cLine1.Name = "cLine1";
            // 
            // cPanel2
            // 
            this.cPanel2.AccessibleDescription = null;
            this.cPanel2.AccessibleName = null;
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.cPanel2.BackgroundImage = null;
            this.cPanel2.Controls.Add(this.cButtonXP1);
            this.cPanel2.Controls.Add(this.btnOK);
            this.cPanel2.Font = null;
            this.cPanel2.Name = "cPanel2";
            // 
            // cButtonXP1
            // 
            this.cButtonXP1.AccessibleDescription = null;
            this.cButtonXP1.AccessibleName = null;
            this.cButtonXP1.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.cButtonXP1, "cButtonXP1");
            this.cButtonXP1.BackgroundImage = null;
            this.cButtonXP1.Font = null;
            this.cButtonXP1.Name = "cButtonXP1";
            this.cButtonXP1.UseVisualStyleBackColor = true;
            this.cButtonXP1.Click += new System.EventHandler(this.cButtonXP1_Click);
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            this.btnOK.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
            this.btnOK.Font = null;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // CMMode
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.cPanel2);
            this.Controls.Add(this.cLine1);
            this.Controls.Add(this.cPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = null;
            this.Name = "CMMode";
            this.cPanel1.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private CPanel cPanel1;
        private CRadioButton rb2;
        private CRadioButton rb1;
        private CLabel cLabel1;
        private CLine cLine1;
        private CPanel cPanel2;
        private CButtonXP btnOK;
        private CButtonXP cButtonXP1;
    }
}
