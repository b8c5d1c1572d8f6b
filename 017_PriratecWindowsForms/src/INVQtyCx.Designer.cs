namespace Priratec.Windows.Forms
{
    partial class INVQtyCx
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
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.cPanel3 = new Priratec.Windows.Forms.CPanel();
            this.btnXpOK = new Priratec.Windows.Forms.CButtonXP();
            this.btnXpCancel = new Priratec.Windows.Forms.CButtonXP();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.cGroupBox1 = new Priratec.Windows.Forms.CGroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtUnQty = new Priratec.Windows.Forms.CTextBox();
            this.cLabel2 = new Priratec.Windows.Forms.CLabel();
            this.cLabel3 = new Priratec.Windows.Forms.CLabel();
            this.txtPrdNo = new Priratec.Windows.Forms.CTextBox();
            this.cLabel4 = new Priratec.Windows.Forms.CLabel();
            this.lblPrdName = new Priratec.Windows.Forms.CLabel();
            this.lblUnit = new Priratec.Windows.Forms.CLabel();
            this.txtBillNo = new Priratec.Windows.Forms.CTextBox();
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.cGroupBox2 = new Priratec.Windows.Forms.CGroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel6 = new Priratec.Windows.Forms.CLabel();
            this.txtCxQty = new Priratec.Windows.Forms.CTextBox();
            this.panel1.SuspendLayout();
            this.cPanel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.cGroupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.cGroupBox2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cPanel3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 168);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(436, 37);
            this.panel1.TabIndex = 3;
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel3.Controls.Add(this.btnXpOK);
            this.cPanel3.Controls.Add(this.btnXpCancel);
            this.cPanel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.cPanel3.Location = new System.Drawing.Point(238, 0);
            this.cPanel3.Name = "cPanel3";
            this.cPanel3.Size = new System.Drawing.Size(198, 37);
            this.cPanel3.TabIndex = 8;
            // 
            // btnXpOK
            // 
            this.btnXpOK.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnXpOK.BtnStyle = Priratec.Windows.Forms.XPStyle.VS2010;
            this.btnXpOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnXpOK.Location = new System.Drawing.Point(18, 6);
            this.btnXpOK.Name = "btnXpOK";
            this.btnXpOK.Size = new System.Drawing.Size(85, 26);
            this.btnXpOK.TabIndex = 6;
            this.btnXpOK.Text = "确定";
            this.btnXpOK.Click += new System.EventHandler(this.btnXpOK_Click);
            // 
            // btnXpCancel
            // 
            this.btnXpCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnXpCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnXpCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnXpCancel.Location = new System.Drawing.Point(107, 6);
            this.btnXpCancel.Name = "btnXpCancel";
            this.btnXpCancel.Size = new System.Drawing.Size(85, 26);
            this.btnXpCancel.TabIndex = 7;
            this.btnXpCancel.Text = "放弃";
            this.btnXpCancel.Click += new System.EventHandler(this.btnXpCancel_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cPanel2);
            this.panel2.Controls.Add(this.cPanel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(5);
            this.panel2.Size = new System.Drawing.Size(436, 168);
            this.panel2.TabIndex = 4;
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.Controls.Add(this.cGroupBox1);
            this.cPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel2.Location = new System.Drawing.Point(5, 5);
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.Size = new System.Drawing.Size(426, 101);
            this.cPanel2.TabIndex = 0;
            // 
            // cGroupBox1
            // 
            this.cGroupBox1.Controls.Add(this.tableLayoutPanel1);
            this.cGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.cGroupBox1.Name = "cGroupBox1";
            this.cGroupBox1.Size = new System.Drawing.Size(426, 101);
            this.cGroupBox1.TabIndex = 1;
            this.cGroupBox1.TabStop = false;
            this.cGroupBox1.Text = "转入单资料";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.txtUnQty, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.cLabel2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cLabel3, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtPrdNo, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cLabel4, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblPrdName, 5, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblUnit, 5, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtBillNo, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(420, 80);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // txtUnQty
            // 
            this.txtUnQty.BorderColor = System.Drawing.Color.Empty;
            this.txtUnQty.DataMember = null;
            this.txtUnQty.Enter2Tab = true;
            this.txtUnQty.FormatNullText = true;
            this.txtUnQty.Location = new System.Drawing.Point(86, 49);
            this.txtUnQty.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.txtUnQty.MaxLength = 32767;
            this.txtUnQty.Name = "txtUnQty";
            this.txtUnQty.ReadOnly = true;
            this.txtUnQty.Size = new System.Drawing.Size(120, 22);
            this.txtUnQty.TabIndex = 5;
            // 
            // cLabel2
            // 
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            this.cLabel2.DataMember = null;
            this.cLabel2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cLabel2.Location = new System.Drawing.Point(3, 49);
            this.cLabel2.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.Size = new System.Drawing.Size(77, 23);
            this.cLabel2.TabIndex = 35;
            this.cLabel2.Text = "未交";
            this.cLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // cLabel3
            // 
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            this.cLabel3.DataMember = null;
            this.cLabel3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cLabel3.Location = new System.Drawing.Point(3, 25);
            this.cLabel3.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.Size = new System.Drawing.Size(77, 23);
            this.cLabel3.TabIndex = 36;
            this.cLabel3.Text = "品号";
            this.cLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // txtPrdNo
            // 
            this.txtPrdNo.BorderColor = System.Drawing.Color.Empty;
            this.txtPrdNo.DataMember = null;
            this.txtPrdNo.Enter2Tab = true;
            this.txtPrdNo.FormatNullText = true;
            this.txtPrdNo.Location = new System.Drawing.Point(86, 25);
            this.txtPrdNo.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.txtPrdNo.MaxLength = 32767;
            this.txtPrdNo.Name = "txtPrdNo";
            this.txtPrdNo.ReadOnly = true;
            this.txtPrdNo.Size = new System.Drawing.Size(120, 22);
            this.txtPrdNo.TabIndex = 3;
            // 
            // cLabel4
            // 
            this.cLabel4.BorderColor = System.Drawing.Color.Empty;
            this.cLabel4.DataMember = null;
            this.cLabel4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cLabel4.Location = new System.Drawing.Point(3, 1);
            this.cLabel4.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.Size = new System.Drawing.Size(77, 23);
            this.cLabel4.TabIndex = 37;
            this.cLabel4.Text = "单号";
            this.cLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cLabel4.UseCompatibleTextRendering = true;
            // 
            // lblPrdName
            // 
            this.lblPrdName.AutoSize = true;
            this.lblPrdName.BorderColor = System.Drawing.Color.Empty;
            this.lblPrdName.DataMember = null;
            this.lblPrdName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPrdName.Location = new System.Drawing.Point(212, 25);
            this.lblPrdName.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblPrdName.Name = "lblPrdName";
            this.lblPrdName.Size = new System.Drawing.Size(73, 19);
            this.lblPrdName.TabIndex = 38;
            this.lblPrdName.Text = "lblPrdName";
            this.lblPrdName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPrdName.UseCompatibleTextRendering = true;
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.BorderColor = System.Drawing.Color.Empty;
            this.lblUnit.DataMember = null;
            this.lblUnit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblUnit.Location = new System.Drawing.Point(212, 49);
            this.lblUnit.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(41, 19);
            this.lblUnit.TabIndex = 39;
            this.lblUnit.Text = "lblUnit";
            this.lblUnit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblUnit.UseCompatibleTextRendering = true;
            // 
            // txtBillNo
            // 
            this.txtBillNo.BorderColor = System.Drawing.Color.Empty;
            this.txtBillNo.DataMember = null;
            this.txtBillNo.Enter2Tab = true;
            this.txtBillNo.FormatNullText = true;
            this.txtBillNo.Location = new System.Drawing.Point(86, 1);
            this.txtBillNo.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.txtBillNo.MaxLength = 32767;
            this.txtBillNo.Name = "txtBillNo";
            this.txtBillNo.ReadOnly = true;
            this.txtBillNo.Size = new System.Drawing.Size(120, 22);
            this.txtBillNo.TabIndex = 40;
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.cGroupBox2);
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cPanel1.Location = new System.Drawing.Point(5, 106);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(426, 57);
            this.cPanel1.TabIndex = 2;
            // 
            // cGroupBox2
            // 
            this.cGroupBox2.Controls.Add(this.tableLayoutPanel2);
            this.cGroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cGroupBox2.Location = new System.Drawing.Point(0, 0);
            this.cGroupBox2.Name = "cGroupBox2";
            this.cGroupBox2.Size = new System.Drawing.Size(426, 57);
            this.cGroupBox2.TabIndex = 2;
            this.cGroupBox2.TabStop = false;
            this.cGroupBox2.Text = "回冲";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 6;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.cLabel6, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtCxQty, 5, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 4;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(420, 36);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // cLabel6
            // 
            this.cLabel6.BorderColor = System.Drawing.Color.Empty;
            this.cLabel6.DataMember = null;
            this.cLabel6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cLabel6.Location = new System.Drawing.Point(3, 5);
            this.cLabel6.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.cLabel6.Name = "cLabel6";
            this.cLabel6.Size = new System.Drawing.Size(77, 23);
            this.cLabel6.TabIndex = 37;
            this.cLabel6.Text = "本次回冲";
            this.cLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cLabel6.UseCompatibleTextRendering = true;
            // 
            // txtCxQty
            // 
            this.txtCxQty.BorderColor = System.Drawing.Color.Empty;
            this.txtCxQty.DataMember = null;
            this.txtCxQty.Enter2Tab = true;
            this.txtCxQty.FormatNullText = true;
            this.txtCxQty.Location = new System.Drawing.Point(86, 5);
            this.txtCxQty.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.txtCxQty.MaxLength = 32767;
            this.txtCxQty.Name = "txtCxQty";
            this.txtCxQty.Size = new System.Drawing.Size(120, 22);
            this.txtCxQty.TabIndex = 38;
            this.txtCxQty.TextDataType = EDataType.NumberEx;
            // 
            // INVQtyCx
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(436, 205);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "INVQtyCx";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "已交数量冲销作业";
            this.Load += new System.EventHandler(this.INVQtyCx_Load);
            this.panel1.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.cGroupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.cPanel1.ResumeLayout(false);
            this.cGroupBox2.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panel1;
        private CButtonXP btnXpCancel;
        private CButtonXP btnXpOK;
        private System.Windows.Forms.Panel panel2;
        private CPanel cPanel2;
        private CGroupBox cGroupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CTextBox txtUnQty;
        private CLabel cLabel2;
        private CLabel cLabel3;
        private CTextBox txtPrdNo;
        private CLabel cLabel4;
        private CPanel cPanel3;
        private CPanel cPanel1;
        private CLabel lblPrdName;
        private CLabel lblUnit;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private CLabel cLabel6;
        private CTextBox txtBillNo;
        private CTextBox txtCxQty;
        private CGroupBox cGroupBox2;
    }
}
