namespace Priratec.Windows.Forms
{
    partial class DateFilter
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
            this.ddtStart = new CDateTimeTextBox();
            this.lblTo = new CLabel();
            this.ddtEnd = new CDateTimeTextBox();
            this.pnlMain.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.pnlMain.Controls.Add(this.tableLayoutPanel1);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(372, 26);
            this.pnlMain.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.lblTitle, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ddtStart, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblTo, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.ddtEnd, 3, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(372, 26);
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
            // ddtStart
            // 
            this.ddtStart.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.ddtStart.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ddtStart.Checked = false;
            this.ddtStart.CustomFormat = "yyyy-MM-dd";
            this.ddtStart.DataMember = "";
            this.ddtStart.DateRangeStartID = "";
            this.ddtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ddtStart.Location = new System.Drawing.Point(123, 1);
            this.ddtStart.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.ddtStart.Name = "ddtStart";
            this.ddtStart.ShowCheckBox = true;
            this.ddtStart.Size = new System.Drawing.Size(110, 22);
            this.ddtStart.TabIndex = 1;
            this.ddtStart.Value = "2021-11-29";
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.BorderColor = System.Drawing.Color.Empty;
            this.lblTo.Location = new System.Drawing.Point(239, 1);
            this.lblTo.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(14, 20);
            this.lblTo.TabIndex = 2;
            this.lblTo.Text = "至";
            this.lblTo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTo.UseCompatibleTextRendering = true;
            // 
            // ddtEnd
            // 
            this.ddtEnd.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.ddtEnd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ddtEnd.Checked = false;
            this.ddtEnd.CustomFormat = "yyyy-MM-dd";
            this.ddtEnd.DataMember = "";
            this.ddtEnd.DateRangeStartID = "ddtStart";
            this.ddtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ddtEnd.Location = new System.Drawing.Point(259, 1);
            this.ddtEnd.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.ddtEnd.Name = "ddtEnd";
            this.ddtEnd.ShowCheckBox = true;
            this.ddtEnd.Size = new System.Drawing.Size(110, 22);
            this.ddtEnd.TabIndex = 1;
            this.ddtEnd.Value = "2021-11-29";
            // 
            // DateFilter
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.pnlMain);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "DateFilter";
            this.Size = new System.Drawing.Size(372, 26);
            this.pnlMain.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private CPanel pnlMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CLabel lblTitle;
        private CDateTimeTextBox ddtStart;
        private CLabel lblTo;
        private CDateTimeTextBox ddtEnd;
    }
}
