namespace Priratec.Windows.Forms
{
    partial class FilterControl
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
            this.pnlMain = new CPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblTitle = new CLabel();
            this.btnSwitch = new CButtonXP();
            this.pnlFilter = new CPanel();
            this.pnlMul = new CPanel();
            this.txtMul = new CTextBox4Button();
            this.pnlStaToEnd = new CPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.txtStart = new CTextBox4Button();
            this.lblTo = new CLabel();
            this.txtEnd = new CTextBox4Button();
            this.pnlMain.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlFilter.SuspendLayout();
            this.pnlMul.SuspendLayout();
            this.pnlStaToEnd.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.AutoSize = true;
            this.pnlMain.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.pnlMain.Controls.Add(this.tableLayoutPanel1);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(400, 27);
            this.pnlMain.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.lblTitle, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnSwitch, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlFilter, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(400, 27);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.AutoSize = true;
            this.lblTitle.BorderColor = System.Drawing.Color.Empty;
            this.lblTitle.Location = new System.Drawing.Point(78, 1);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(42, 19);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "lblTitle";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.UseCompatibleTextRendering = true;
            // 
            // btnSwitch
            // 
            this.btnSwitch.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnSwitch.BtnStyle = XPStyle.Default;
            this.btnSwitch.Location = new System.Drawing.Point(378, 1);
            this.btnSwitch.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.btnSwitch.Name = "btnSwitch";
            this.btnSwitch.Size = new System.Drawing.Size(22, 22);
            this.btnSwitch.TabIndex = 3;
            this.btnSwitch.Text = "...";
            this.btnSwitch.UseVisualStyleBackColor = true;
            this.btnSwitch.Click += new System.EventHandler(this.btnSwitch_Click);
            // 
            // pnlFilter
            // 
            this.pnlFilter.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.pnlFilter.Controls.Add(this.pnlMul);
            this.pnlFilter.Controls.Add(this.pnlStaToEnd);
            this.pnlFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFilter.Location = new System.Drawing.Point(120, 0);
            this.pnlFilter.Margin = new System.Windows.Forms.Padding(0);
            this.pnlFilter.Name = "pnlFilter";
            this.pnlFilter.Size = new System.Drawing.Size(258, 44);
            this.pnlFilter.TabIndex = 4;
            // 
            // pnlMul
            // 
            this.pnlMul.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.pnlMul.Controls.Add(this.txtMul);
            this.pnlMul.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMul.Location = new System.Drawing.Point(0, 27);
            this.pnlMul.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMul.Name = "pnlMul";
            this.pnlMul.Size = new System.Drawing.Size(258, 21);
            this.pnlMul.TabIndex = 1;
            this.pnlMul.Visible = false;
            // 
            // txtMul
            // 
            this.txtMul.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMul.BackColor = System.Drawing.SystemColors.Window;
            this.txtMul.BilNo = null;
            this.txtMul.BlankSearchType = EBlankSearchType.None;
            this.txtMul.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMul.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtMul.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtMul.ConditionType = EConditionType.None;
            this.txtMul.CustomLocalDataJoin = null;
            this.txtMul.CustomQueryWinItem = null;
            this.txtMul.Location = new System.Drawing.Point(3, 1);
            this.txtMul.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.txtMul.Name = "txtMul";
            this.txtMul.SearchCaseSensitive = false;
            this.txtMul.Size = new System.Drawing.Size(252, 22);
            this.txtMul.TabIndex = 0;
            this.txtMul.TabStop = false;
            this.txtMul.ButtonClick += new System.EventHandler(this.txtMul_ButtonClick);
            // 
            // pnlStaToEnd
            // 
            this.pnlStaToEnd.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.pnlStaToEnd.Controls.Add(this.tableLayoutPanel2);
            this.pnlStaToEnd.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlStaToEnd.Location = new System.Drawing.Point(0, 0);
            this.pnlStaToEnd.Margin = new System.Windows.Forms.Padding(0);
            this.pnlStaToEnd.Name = "pnlStaToEnd";
            this.pnlStaToEnd.Size = new System.Drawing.Size(258, 27);
            this.pnlStaToEnd.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.txtStart, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblTo, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtEnd, 2, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(258, 27);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // txtStart
            // 
            this.txtStart.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStart.BackColor = System.Drawing.SystemColors.Window;
            this.txtStart.BilNo = null;
            this.txtStart.BlankSearchType = EBlankSearchType.None;
            this.txtStart.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtStart.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtStart.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtStart.ConditionType = EConditionType.None;
            this.txtStart.CustomLocalDataJoin = null;
            this.txtStart.CustomQueryWinItem = null;
            this.txtStart.Location = new System.Drawing.Point(3, 1);
            this.txtStart.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.txtStart.Name = "txtStart";
            this.txtStart.SearchCaseSensitive = false;
            this.txtStart.Size = new System.Drawing.Size(113, 22);
            this.txtStart.TabIndex = 0;
            this.txtStart.TabStop = false;
            this.txtStart.ButtonClick += new System.EventHandler(this.txtStartEnd_ButtonClick);
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.BorderColor = System.Drawing.Color.Empty;
            this.lblTo.Location = new System.Drawing.Point(122, 1);
            this.lblTo.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(14, 20);
            this.lblTo.TabIndex = 1;
            this.lblTo.Text = "至";
            this.lblTo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTo.UseCompatibleTextRendering = true;
            // 
            // txtEnd
            // 
            this.txtEnd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEnd.BackColor = System.Drawing.SystemColors.Window;
            this.txtEnd.BilNo = null;
            this.txtEnd.BlankSearchType = EBlankSearchType.None;
            this.txtEnd.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtEnd.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtEnd.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtEnd.ConditionType = EConditionType.None;
            this.txtEnd.CustomLocalDataJoin = null;
            this.txtEnd.CustomQueryWinItem = null;
            this.txtEnd.Location = new System.Drawing.Point(142, 1);
            this.txtEnd.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.txtEnd.Name = "txtEnd";
            this.txtEnd.SearchCaseSensitive = false;
            this.txtEnd.Size = new System.Drawing.Size(113, 22);
            this.txtEnd.TabIndex = 0;
            this.txtEnd.TabStop = false;
            this.txtEnd.ButtonClick += new System.EventHandler(this.txtStartEnd_ButtonClick);
            // 
            // FilterControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.pnlMain);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "FilterControl";
            this.Size = new System.Drawing.Size(400, 27);
            this.Load += new System.EventHandler(this.FilterControl_Load);
            this.pnlMain.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.pnlFilter.ResumeLayout(false);
            this.pnlMul.ResumeLayout(false);
            this.pnlStaToEnd.ResumeLayout(false);
            this.pnlStaToEnd.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private CPanel pnlMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CLabel lblTitle;
        private CButtonXP btnSwitch;
        private CPanel pnlFilter;
        private CPanel pnlMul;
        private CPanel pnlStaToEnd;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private CTextBox4Button txtStart;
        private CLabel lblTo;
        private CTextBox4Button txtEnd;
        private CTextBox4Button txtMul;
    }
}
