namespace Priratec.Windows.Forms
{
    partial class CMFontSetup
    {
        /// <summary> 
        /// 必要的設計工具變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">有效的話為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所必須的方法 - 請勿使用
        /// 程式碼編輯器進行修改。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMFontSetup));
            this.brnOK = new Priratec.Windows.Forms.CButtonXP();
            this.btnCancel = new Priratec.Windows.Forms.CButtonXP();
            this.rbSmall = new Priratec.Windows.Forms.CRadioButton();
            this.rbNormal = new Priratec.Windows.Forms.CRadioButton();
            this.rbLarge = new Priratec.Windows.Forms.CRadioButton();
            this.lblDep = new Priratec.Windows.Forms.CLabel();
            this.rbCustom = new Priratec.Windows.Forms.CRadioButton();
            this.btnCustom = new Priratec.Windows.Forms.CButtonXP();
            this.panButton.SuspendLayout();
            this.panMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panButton
            // 
            this.panButton.Controls.Add(this.btnCancel);
            this.panButton.Controls.Add(this.brnOK);
            resources.ApplyResources(this.panButton, "panButton");
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.btnCustom);
            this.panMain.Controls.Add(this.rbCustom);
            this.panMain.Controls.Add(this.lblDep);
            this.panMain.Controls.Add(this.rbLarge);
            this.panMain.Controls.Add(this.rbNormal);
            this.panMain.Controls.Add(this.rbSmall);
            resources.ApplyResources(this.panMain, "panMain");
            // 
            // brnOK
            // 
            this.brnOK.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.brnOK.BtnStyle = Priratec.Windows.Forms.XPStyle.Highlight;
            resources.ApplyResources(this.brnOK, "brnOK");
            this.brnOK.Name = "brnOK";
            this.brnOK.UseVisualStyleBackColor = true;
            this.brnOK.Click += new System.EventHandler(this.brnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // rbSmall
            // 
            resources.ApplyResources(this.rbSmall, "rbSmall");
            this.rbSmall.Name = "rbSmall";
            this.rbSmall.TabStop = true;
            this.rbSmall.UseCompatibleTextRendering = true;
            this.rbSmall.UseVisualStyleBackColor = true;
            // 
            // rbNormal
            // 
            resources.ApplyResources(this.rbNormal, "rbNormal");
            this.rbNormal.Checked = true;
            this.rbNormal.Name = "rbNormal";
            this.rbNormal.TabStop = true;
            this.rbNormal.UseCompatibleTextRendering = true;
            this.rbNormal.UseVisualStyleBackColor = true;
            // 
            // rbLarge
            // 
            resources.ApplyResources(this.rbLarge, "rbLarge");
            this.rbLarge.Name = "rbLarge";
            this.rbLarge.TabStop = true;
            this.rbLarge.UseCompatibleTextRendering = true;
            this.rbLarge.UseVisualStyleBackColor = true;
            // 
            // lblDep
            // 
            this.lblDep.AutoEllipsis = true;
            resources.ApplyResources(this.lblDep, "lblDep");
            this.lblDep.BackColor = System.Drawing.Color.Transparent;
            this.lblDep.BorderColor = System.Drawing.Color.Empty;
            this.lblDep.ForeColor = System.Drawing.Color.Blue;
            this.lblDep.Name = "lblDep";
            this.lblDep.UseCompatibleTextRendering = true;
            // 
            // rbCustom
            // 
            resources.ApplyResources(this.rbCustom, "rbCustom");
            this.rbCustom.Name = "rbCustom";
            this.rbCustom.TabStop = true;
            this.rbCustom.UseCompatibleTextRendering = true;
            this.rbCustom.UseVisualStyleBackColor = true;
            this.rbCustom.CheckedChanged += new System.EventHandler(this.rbCustom_CheckedChanged);
            // 
            // btnCustom
            // 
            this.btnCustom.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnCustom.BtnStyle = Priratec.Windows.Forms.XPStyle.Default;
            resources.ApplyResources(this.btnCustom, "btnCustom");
            this.btnCustom.Name = "btnCustom";
            this.btnCustom.UseVisualStyleBackColor = true;
            this.btnCustom.Click += new System.EventHandler(this.btnCustom_Click);
            // 
            // CMFontSetup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Name = "CMFontSetup";
            this.Load += new System.EventHandler(this.CMFontSetup_Load);
            this.panButton.ResumeLayout(false);
            this.panMain.ResumeLayout(false);
            this.panMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private CButtonXP btnCancel;
        private CButtonXP brnOK;
        private CRadioButton rbLarge;
        private CRadioButton rbNormal;
        private CRadioButton rbSmall;
        private CLabel lblDep;
        private CButtonXP btnCustom;
        private CRadioButton rbCustom;
    }
}
