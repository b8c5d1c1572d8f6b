namespace Priratec.Windows.Forms.UC
{
    partial class MonInteTicketPrintConfirm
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
            this.cLabel1 = new CLabel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel2 = new CLabel();
            this.cLabel3 = new CLabel();
            this.cLabel4 = new CLabel();
            this.cLab_kind = new CLabel();
            this.cLab_code = new CLabel();
            this.cLab_NO = new CLabel();
            this.cBut_Confirm = new CButtonXP();
            this.cBut_Cancel = new CButtonXP();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cLabel1
            // 
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.Font = new System.Drawing.Font("宋体", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cLabel1.Location = new System.Drawing.Point(55, 28);
            this.cLabel1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(385, 121);
            this.cLabel1.TabIndex = 3;
            this.cLabel1.Text = "   现在显示的为将要开具的发票的种类、代码、号码，请认真核对装入打印机中的纸质发票的种类、代码、号码是否与之一致，如一致，可执行打印操作；如不一致，请予以更换。请确认是否填开本张发票？";
            this.cLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.cLabel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel3, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cLabel4, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cLab_kind, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLab_code, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cLab_NO, 1, 2);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(5, 171);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(435, 92);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // cLabel2
            // 
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            this.cLabel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cLabel2.Font = new System.Drawing.Font("宋体", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cLabel2.Location = new System.Drawing.Point(4, 0);
            this.cLabel2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.Size = new System.Drawing.Size(209, 29);
            this.cLabel2.TabIndex = 0;
            this.cLabel2.Text = "发票种类：";
            this.cLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // cLabel3
            // 
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            this.cLabel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cLabel3.Font = new System.Drawing.Font("宋体", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cLabel3.Location = new System.Drawing.Point(4, 29);
            this.cLabel3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.Size = new System.Drawing.Size(209, 29);
            this.cLabel3.TabIndex = 1;
            this.cLabel3.Text = "发票代码：";
            this.cLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // cLabel4
            // 
            this.cLabel4.BorderColor = System.Drawing.Color.Empty;
            this.cLabel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cLabel4.Font = new System.Drawing.Font("宋体", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cLabel4.Location = new System.Drawing.Point(4, 58);
            this.cLabel4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.Size = new System.Drawing.Size(209, 34);
            this.cLabel4.TabIndex = 2;
            this.cLabel4.Text = "发票号码：";
            this.cLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cLabel4.UseCompatibleTextRendering = true;
            // 
            // cLab_kind
            // 
            this.cLab_kind.BorderColor = System.Drawing.Color.Empty;
            this.cLab_kind.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cLab_kind.Font = new System.Drawing.Font("宋体", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cLab_kind.ForeColor = System.Drawing.Color.Magenta;
            this.cLab_kind.Location = new System.Drawing.Point(221, 0);
            this.cLab_kind.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.cLab_kind.Name = "cLab_kind";
            this.cLab_kind.Size = new System.Drawing.Size(210, 29);
            this.cLab_kind.TabIndex = 3;
            this.cLab_kind.Text = "专用发票";
            this.cLab_kind.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cLab_kind.UseCompatibleTextRendering = true;
            // 
            // cLab_code
            // 
            this.cLab_code.BorderColor = System.Drawing.Color.Empty;
            this.cLab_code.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cLab_code.Font = new System.Drawing.Font("宋体", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cLab_code.ForeColor = System.Drawing.Color.Magenta;
            this.cLab_code.Location = new System.Drawing.Point(221, 29);
            this.cLab_code.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.cLab_code.Name = "cLab_code";
            this.cLab_code.Size = new System.Drawing.Size(210, 29);
            this.cLab_code.TabIndex = 4;
            this.cLab_code.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cLab_code.UseCompatibleTextRendering = true;
            // 
            // cLab_NO
            // 
            this.cLab_NO.BorderColor = System.Drawing.Color.Empty;
            this.cLab_NO.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cLab_NO.Font = new System.Drawing.Font("宋体", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cLab_NO.ForeColor = System.Drawing.Color.Magenta;
            this.cLab_NO.Location = new System.Drawing.Point(221, 58);
            this.cLab_NO.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.cLab_NO.Name = "cLab_NO";
            this.cLab_NO.Size = new System.Drawing.Size(210, 34);
            this.cLab_NO.TabIndex = 5;
            this.cLab_NO.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cLab_NO.UseCompatibleTextRendering = true;
            // 
            // cBut_Confirm
            // 
            this.cBut_Confirm.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.cBut_Confirm.BtnStyle = XPStyle.Blue;
            this.cBut_Confirm.Location = new System.Drawing.Point(292, 300);
            this.cBut_Confirm.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cBut_Confirm.Name = "cBut_Confirm";
            this.cBut_Confirm.Size = new System.Drawing.Size(88, 31);
            this.cBut_Confirm.TabIndex = 5;
            this.cBut_Confirm.Text = "确认";
            this.cBut_Confirm.UseVisualStyleBackColor = true;
            this.cBut_Confirm.Click += new System.EventHandler(this.cBut_Confirm_Click);
            // 
            // cBut_Cancel
            // 
            this.cBut_Cancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.cBut_Cancel.Location = new System.Drawing.Point(396, 300);
            this.cBut_Cancel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cBut_Cancel.Name = "cBut_Cancel";
            this.cBut_Cancel.Size = new System.Drawing.Size(88, 31);
            this.cBut_Cancel.TabIndex = 6;
            this.cBut_Cancel.Text = "取消";
            this.cBut_Cancel.UseVisualStyleBackColor = true;
            this.cBut_Cancel.Click += new System.EventHandler(this.cBut_Cancel_Click);
            // 
            // MonInteTicketPrintConfirm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.ClientSize = new System.Drawing.Size(531, 351);
            this.Controls.Add(this.cBut_Cancel);
            this.Controls.Add(this.cBut_Confirm);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.cLabel1);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MonInteTicketPrintConfirm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "发票号码确认";
            this.Load += new System.EventHandler(this.MonInteTicketPrintConfirm_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private CLabel cLabel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CButtonXP cBut_Confirm;
        private CButtonXP cBut_Cancel;
        private CLabel cLabel2;
        private CLabel cLabel3;
        private CLabel cLabel4;
        private CLabel cLab_kind;
        private CLabel cLab_code;
        private CLabel cLab_NO;
    }
}
