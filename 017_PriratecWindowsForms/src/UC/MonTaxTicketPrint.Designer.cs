namespace Priratec.Windows.Forms.UC
{
    partial class MonInteTicketPrint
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
            this.cBut_preview = new CButtonXP();
            this.cBut_noPrint = new CButtonXP();
            this.cBut_print = new CButtonXP();
            this.SuspendLayout();
            // 
            // cBut_preview
            // 
            this.cBut_preview.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.cBut_preview.Location = new System.Drawing.Point(69, 49);
            this.cBut_preview.Name = "cBut_preview";
            this.cBut_preview.Size = new System.Drawing.Size(75, 23);
            this.cBut_preview.TabIndex = 0;
            this.cBut_preview.Text = "预览";
            this.cBut_preview.UseVisualStyleBackColor = true;
            this.cBut_preview.Click += new System.EventHandler(this.cBut_preview_Click);
            // 
            // cBut_noPrint
            // 
            this.cBut_noPrint.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.cBut_noPrint.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cBut_noPrint.Location = new System.Drawing.Point(254, 49);
            this.cBut_noPrint.Name = "cBut_noPrint";
            this.cBut_noPrint.Size = new System.Drawing.Size(75, 23);
            this.cBut_noPrint.TabIndex = 1;
            this.cBut_noPrint.Text = "不打印";
            this.cBut_noPrint.UseVisualStyleBackColor = true;
            this.cBut_noPrint.Click += new System.EventHandler(this.cBut_noPrint_Click);
            // 
            // cBut_print
            // 
            this.cBut_print.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.cBut_print.Location = new System.Drawing.Point(162, 49);
            this.cBut_print.Name = "cBut_print";
            this.cBut_print.Size = new System.Drawing.Size(75, 23);
            this.cBut_print.TabIndex = 1;
            this.cBut_print.Text = "打印";
            this.cBut_print.UseVisualStyleBackColor = true;
            this.cBut_print.Click += new System.EventHandler(this.cBut_print_Click);
            // 
            // MonInteTicketPrint
            // 
            this.AcceptButton = this.cBut_print;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.CancelButton = this.cBut_noPrint;
            this.ClientSize = new System.Drawing.Size(418, 122);
            this.Controls.Add(this.cBut_print);
            this.Controls.Add(this.cBut_noPrint);
            this.Controls.Add(this.cBut_preview);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MonInteTicketPrint";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "纸质发票打印";
            this.Load += new System.EventHandler(this.MonInteTicketPrint_Load);
            this.ResumeLayout(false);
        }

        private CButtonXP cBut_preview;
        private CButtonXP cBut_noPrint;
        private CButtonXP cBut_print;
    }

    partial class MonInteTicketPrint1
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
            this.cBut_preview = new CButtonXP();
            this.cBut_noPrint = new CButtonXP();
            this.cBut_print = new CButtonXP();
            this.SuspendLayout();
            // 
            // cBut_preview
            // 
            this.cBut_preview.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.cBut_preview.Location = new System.Drawing.Point(69, 49);
            this.cBut_preview.Name = "cBut_preview";
            this.cBut_preview.Size = new System.Drawing.Size(75, 23);
            this.cBut_preview.TabIndex = 0;
            this.cBut_preview.Text = "预览";
            this.cBut_preview.UseVisualStyleBackColor = true;
            this.cBut_preview.Click += new System.EventHandler(this.cBut_preview_Click);
            // 
            // cBut_noPrint
            // 
            this.cBut_noPrint.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.cBut_noPrint.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cBut_noPrint.Location = new System.Drawing.Point(254, 49);
            this.cBut_noPrint.Name = "cBut_noPrint";
            this.cBut_noPrint.Size = new System.Drawing.Size(75, 23);
            this.cBut_noPrint.TabIndex = 1;
            this.cBut_noPrint.Text = "不打印";
            this.cBut_noPrint.UseVisualStyleBackColor = true;
            this.cBut_noPrint.Click += new System.EventHandler(this.cBut_noPrint_Click);
            // 
            // cBut_print
            // 
            this.cBut_print.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.cBut_print.Location = new System.Drawing.Point(162, 49);
            this.cBut_print.Name = "cBut_print";
            this.cBut_print.Size = new System.Drawing.Size(75, 23);
            this.cBut_print.TabIndex = 1;
            this.cBut_print.Text = "打印";
            this.cBut_print.UseVisualStyleBackColor = true;
            this.cBut_print.Click += new System.EventHandler(this.cBut_print_Click);
            // 
            // MonInteTicketPrint1
            // 
            this.AcceptButton = this.cBut_print;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.CancelButton = this.cBut_noPrint;
            this.ClientSize = new System.Drawing.Size(418, 122);
            this.Controls.Add(this.cBut_print);
            this.Controls.Add(this.cBut_noPrint);
            this.Controls.Add(this.cBut_preview);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MonInteTicketPrint";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "纸质发票打印";
            this.Load += new System.EventHandler(this.MonInteTicketPrint_Load);
            this.ResumeLayout(false);
        }

        private CButtonXP cBut_preview;
        private CButtonXP cBut_noPrint;
        private CButtonXP cBut_print;
    }
}
