namespace Priratec.Windows.Forms
{
    partial class ListBoxSelector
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

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListBoxSelector));
            this.gpOptionRule = new Priratec.Windows.Forms.CGroupBox();
            this.lstOption = new System.Windows.Forms.ListBox();
            this.gpSelected = new Priratec.Windows.Forms.CGroupBox();
            this.lstSelected = new System.Windows.Forms.ListBox();
            this.pnlTextBox = new Priratec.Windows.Forms.CPanel();
            this.btnBack = new Priratec.Windows.Forms.CButtonXP();
            this.btnBackAll = new Priratec.Windows.Forms.CButtonXP();
            this.btnSelect = new Priratec.Windows.Forms.CButtonXP();
            this.btnSelAll = new Priratec.Windows.Forms.CButtonXP();
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.btnDown = new Priratec.Windows.Forms.CButtonXP();
            this.btnUp = new Priratec.Windows.Forms.CButtonXP();
            this.gpOptionRule.SuspendLayout();
            this.gpSelected.SuspendLayout();
            this.pnlTextBox.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpOptionRule
            // 
            this.gpOptionRule.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.gpOptionRule.Controls.Add(this.lstOption);
            resources.ApplyResources(this.gpOptionRule, "gpOptionRule");
            this.gpOptionRule.Name = "gpOptionRule";
            this.gpOptionRule.TabStop = false;
            // 
            // lstOption
            // 
            resources.ApplyResources(this.lstOption, "lstOption");
            this.lstOption.FormattingEnabled = true;
            this.lstOption.Name = "lstOption";
            this.lstOption.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstOption.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstOption_MouseDoubleClick);
            // 
            // gpSelected
            // 
            this.gpSelected.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.gpSelected.Controls.Add(this.lstSelected);
            resources.ApplyResources(this.gpSelected, "gpSelected");
            this.gpSelected.Name = "gpSelected";
            this.gpSelected.TabStop = false;
            // 
            // lstSelected
            // 
            resources.ApplyResources(this.lstSelected, "lstSelected");
            this.lstSelected.FormattingEnabled = true;
            this.lstSelected.Name = "lstSelected";
            this.lstSelected.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstSelected.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstSelected_MouseDoubleClick);
            // 
            // pnlTextBox
            // 
            this.pnlTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlTextBox.Controls.Add(this.btnBack);
            this.pnlTextBox.Controls.Add(this.btnBackAll);
            this.pnlTextBox.Controls.Add(this.btnSelect);
            this.pnlTextBox.Controls.Add(this.btnSelAll);
            resources.ApplyResources(this.pnlTextBox, "pnlTextBox");
            this.pnlTextBox.Name = "pnlTextBox";
            // 
            // btnBack
            // 
            this.btnBack.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnBack, "btnBack");
            this.btnBack.Name = "btnBack";
            this.btnBack.Tag = "Back";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.Btn_Click);
            // 
            // btnBackAll
            // 
            this.btnBackAll.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnBackAll, "btnBackAll");
            this.btnBackAll.Name = "btnBackAll";
            this.btnBackAll.Tag = "BackAll";
            this.btnBackAll.UseVisualStyleBackColor = true;
            this.btnBackAll.Click += new System.EventHandler(this.Btn_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnSelect, "btnSelect");
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Tag = "Sel";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.Btn_Click);
            // 
            // btnSelAll
            // 
            this.btnSelAll.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnSelAll, "btnSelAll");
            this.btnSelAll.Name = "btnSelAll";
            this.btnSelAll.Tag = "SelAll";
            this.btnSelAll.UseVisualStyleBackColor = true;
            this.btnSelAll.Click += new System.EventHandler(this.Btn_Click);
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.btnDown);
            this.cPanel1.Controls.Add(this.btnUp);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // btnDown
            // 
            this.btnDown.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.Name = "btnDown";
            this.btnDown.Tag = "Down";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.Btn_Click);
            // 
            // btnUp
            // 
            this.btnUp.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnUp, "btnUp");
            this.btnUp.Name = "btnUp";
            this.btnUp.Tag = "Up";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.Btn_Click);
            // 
            // ListBoxSelector
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.Controls.Add(this.pnlTextBox);
            this.Controls.Add(this.gpSelected);
            this.Controls.Add(this.cPanel1);
            this.Controls.Add(this.gpOptionRule);
            this.Name = "ListBoxSelector";
            resources.ApplyResources(this, "$this");
            this.gpOptionRule.ResumeLayout(false);
            this.gpSelected.ResumeLayout(false);
            this.pnlTextBox.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private CGroupBox gpOptionRule;
        private System.Windows.Forms.ListBox lstOption;
        private CGroupBox gpSelected;
        private System.Windows.Forms.ListBox lstSelected;
        private CPanel pnlTextBox;
        private CPanel cPanel1;
        private CButtonXP btnSelect;
        private CButtonXP btnSelAll;
        private CButtonXP btnBack;
        private CButtonXP btnBackAll;
        private CButtonXP btnDown;
        private CButtonXP btnUp;
    }
}
