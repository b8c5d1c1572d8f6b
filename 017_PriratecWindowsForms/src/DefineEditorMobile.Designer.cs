namespace Priratec.Windows.Forms
{
    partial class DefineEditorMobile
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
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.cDataGrid1 = new Priratec.Windows.Forms.CDataGrid();
            this.cPanel3 = new Priratec.Windows.Forms.CPanel();
            this.btnBottom = new Priratec.Windows.Forms.CButtonXP();
            this.btnDown = new Priratec.Windows.Forms.CButtonXP();
            this.btnTop = new Priratec.Windows.Forms.CButtonXP();
            this.btnUp = new Priratec.Windows.Forms.CButtonXP();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.btnDefault = new Priratec.Windows.Forms.CButtonXP();
            this.btnCancel = new Priratec.Windows.Forms.CButtonXP();
            this.btnOK = new Priratec.Windows.Forms.CButtonXP();
            this.cPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.cPanel3.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel1.Controls.Add(this.cDataGrid1);
            this.cPanel1.Controls.Add(this.cPanel3);
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel1.Location = new System.Drawing.Point(0, 0);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(803, 397);
            this.cPanel1.TabIndex = 0;
            // 
            // cDataGrid1
            // 
            this.cDataGrid1.AllowNavigation = false;
            this.cDataGrid1.AllowSorting = false;
            this.cDataGrid1.AutoFillWidth = false;
            this.cDataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.cDataGrid1.CaptionVisible = false;
            this.cDataGrid1.DBGridTableStyle = null;
            this.cDataGrid1.DisableGetColumnStylesInfo = false;
            this.cDataGrid1.DisplayFields = "FLD_INDEX\nTABLE_NAME\nFLD_NAME\nCTRL_TYPE\nFLD_NOTNULL\nSTOP_ID\nREM_GB\nREM_BIG5\nREM_ENG";
            this.cDataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid1.InCellAutoComplete = false;
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.Location = new System.Drawing.Point(0, 0);
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.ResourceID = "SYS.FORM_DEF_M";
            this.cDataGrid1.RowHeaderWidth = 44;
            this.cDataGrid1.Size = new System.Drawing.Size(744, 397);
            this.cDataGrid1.SortFields = "TABLE_NAME|A\nFLD_INDEX|A";
            this.cDataGrid1.StyleFields = "STOP_ID=B\nFLD_NOTNULL=B";
            this.cDataGrid1.TabIndex = 3;
            this.cDataGrid1.EnableRow += new Priratec.Windows.Forms.GridEnableEventHandler(this.cDataGrid1_EnableRow);
            this.cDataGrid1.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel3.Controls.Add(this.btnBottom);
            this.cPanel3.Controls.Add(this.btnDown);
            this.cPanel3.Controls.Add(this.btnTop);
            this.cPanel3.Controls.Add(this.btnUp);
            this.cPanel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.cPanel3.Location = new System.Drawing.Point(744, 0);
            this.cPanel3.Name = "cPanel3";
            this.cPanel3.Size = new System.Drawing.Size(59, 397);
            this.cPanel3.TabIndex = 2;
            // 
            // btnBottom
            // 
            this.btnBottom.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnBottom.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnBottom.Location = new System.Drawing.Point(6, 232);
            this.btnBottom.Name = "btnBottom";
            this.btnBottom.Size = new System.Drawing.Size(46, 35);
            this.btnBottom.TabIndex = 12;
            this.btnBottom.Text = "底部";
            this.btnBottom.UseVisualStyleBackColor = true;
            this.btnBottom.Click += new System.EventHandler(this.btnBottom_Click);
            // 
            // btnDown
            // 
            this.btnDown.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnDown.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnDown.Location = new System.Drawing.Point(6, 196);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(46, 35);
            this.btnDown.TabIndex = 11;
            this.btnDown.Text = "下移";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnTop
            // 
            this.btnTop.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnTop.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnTop.Location = new System.Drawing.Point(6, 124);
            this.btnTop.Name = "btnTop";
            this.btnTop.Size = new System.Drawing.Size(46, 35);
            this.btnTop.TabIndex = 10;
            this.btnTop.Text = "顶部";
            this.btnTop.UseVisualStyleBackColor = true;
            this.btnTop.Click += new System.EventHandler(this.btnTop_Click);
            // 
            // btnUp
            // 
            this.btnUp.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnUp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnUp.Location = new System.Drawing.Point(6, 160);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(46, 35);
            this.btnUp.TabIndex = 9;
            this.btnUp.Text = "上移";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel2.Controls.Add(this.btnDefault);
            this.cPanel2.Controls.Add(this.btnCancel);
            this.cPanel2.Controls.Add(this.btnOK);
            this.cPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cPanel2.Location = new System.Drawing.Point(0, 397);
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.Size = new System.Drawing.Size(803, 37);
            this.cPanel2.TabIndex = 1;
            // 
            // btnDefault
            // 
            this.btnDefault.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnDefault.Location = new System.Drawing.Point(12, 6);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(90, 24);
            this.btnDefault.TabIndex = 4;
            this.btnDefault.Text = "恢复预设值";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnCancel.Location = new System.Drawing.Point(701, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 24);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Esc取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnOK.BtnStyle = Priratec.Windows.Forms.XPStyle.Primary;
            this.btnOK.Location = new System.Drawing.Point(609, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 24);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "F8确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // DefineEditorMobile
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(803, 434);
            this.Controls.Add(this.cPanel1);
            this.Controls.Add(this.cPanel2);
            this.Name = "DefineEditorMobile";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "手机画面设置";
            this.Load += new System.EventHandler(this.DefineEditorMobile_Load);
            this.cPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.cPanel3.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private CPanel cPanel1;
        private CPanel cPanel3;
        private CPanel cPanel2;
        private CButtonXP btnBottom;
        private CButtonXP btnDown;
        private CButtonXP btnTop;
        private CButtonXP btnUp;
        private CButtonXP btnCancel;
        private CButtonXP btnOK;
        private CDataGrid cDataGrid1;
        private CButtonXP btnDefault;
    }
}
