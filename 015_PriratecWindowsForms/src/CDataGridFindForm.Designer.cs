namespace Priratec.Windows.Forms
{
    partial class CDataGridFindForm
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.cPanel2 = new CPanel();
            this.dtContain = new CDateTimeTextBox();
            this.dtSTTValue = new CDateTimeTextBox();
            this.dtENDValue = new CDateTimeTextBox();
            this.txtENDValue = new CTextBox();
            this.txtSTTValue = new CTextBox();
            this.lblArrange = new CLabel();
            this.txtContain = new CTextBox();
            this.lblContain = new CLabel();
            this.cboColumn = new CComboBox();
            this.lblColumn = new CLabel();
            this.cPanel1 = new CPanel();
            this.btnClose = new CButtonXP();
            this.btnNext = new CButtonXP();
            this.btnPrev = new CButtonXP();
            this.cPanel2.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cPanel2.Controls.Add(this.dtContain);
            this.cPanel2.Controls.Add(this.dtSTTValue);
            this.cPanel2.Controls.Add(this.dtENDValue);
            this.cPanel2.Controls.Add(this.txtENDValue);
            this.cPanel2.Controls.Add(this.txtSTTValue);
            this.cPanel2.Controls.Add(this.lblArrange);
            this.cPanel2.Controls.Add(this.txtContain);
            this.cPanel2.Controls.Add(this.lblContain);
            this.cPanel2.Controls.Add(this.cboColumn);
            this.cPanel2.Controls.Add(this.lblColumn);
            this.cPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel2.Location = new System.Drawing.Point(0, 0);
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.Size = new System.Drawing.Size(256, 137);
            this.cPanel2.TabIndex = 10;
            // 
            // dtContain
            // 
            this.dtContain.Checked = false;
            this.dtContain.CustomFormat = "yyyy-MM-dd";
            this.dtContain.DataMember = "";
            this.dtContain.DateRangeStartID = "";
            this.dtContain.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtContain.Location = new System.Drawing.Point(67, 42);
            this.dtContain.Name = "dtContain";
            this.dtContain.ShowCheckBox = true;
            this.dtContain.Size = new System.Drawing.Size(149, 21);
            this.dtContain.TabIndex = 16;
            this.dtContain.Value = "2022-03-10";
            this.dtContain.Visible = false;
            // 
            // dtSTTValue
            // 
            this.dtSTTValue.Checked = false;
            this.dtSTTValue.CustomFormat = "yyyy-MM-dd";
            this.dtSTTValue.DataMember = "";
            this.dtSTTValue.DateRangeStartID = "";
            this.dtSTTValue.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtSTTValue.Location = new System.Drawing.Point(67, 68);
            this.dtSTTValue.Name = "dtSTTValue";
            this.dtSTTValue.ShowCheckBox = true;
            this.dtSTTValue.Size = new System.Drawing.Size(149, 21);
            this.dtSTTValue.TabIndex = 15;
            this.dtSTTValue.Value = "2022-03-10";
            this.dtSTTValue.Visible = false;
            // 
            // dtENDValue
            // 
            this.dtENDValue.Checked = false;
            this.dtENDValue.CustomFormat = "yyyy-MM-dd";
            this.dtENDValue.DataMember = "";
            this.dtENDValue.DateRangeStartID = "";
            this.dtENDValue.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtENDValue.Location = new System.Drawing.Point(67, 96);
            this.dtENDValue.Name = "dtENDValue";
            this.dtENDValue.ShowCheckBox = true;
            this.dtENDValue.Size = new System.Drawing.Size(149, 21);
            this.dtENDValue.TabIndex = 14;
            this.dtENDValue.Value = "2022-03-10";
            this.dtENDValue.Visible = false;
            // 
            // txtENDValue
            // 
            this.txtENDValue.BorderColor = System.Drawing.Color.Empty;
            this.txtENDValue.DataMember = null;
            this.txtENDValue.Enter2Tab = true;
            this.txtENDValue.FormatNullText = true;
            this.txtENDValue.Location = new System.Drawing.Point(67, 96);
            this.txtENDValue.MaxLength = 32767;
            this.txtENDValue.Name = "txtENDValue";
            this.txtENDValue.Size = new System.Drawing.Size(149, 21);
            this.txtENDValue.TabIndex = 13;
            // 
            // txtSTTValue
            // 
            this.txtSTTValue.BorderColor = System.Drawing.Color.Empty;
            this.txtSTTValue.DataMember = null;
            this.txtSTTValue.Enter2Tab = true;
            this.txtSTTValue.FormatNullText = true;
            this.txtSTTValue.Location = new System.Drawing.Point(67, 68);
            this.txtSTTValue.MaxLength = 32767;
            this.txtSTTValue.Name = "txtSTTValue";
            this.txtSTTValue.Size = new System.Drawing.Size(149, 21);
            this.txtSTTValue.TabIndex = 12;
            // 
            // lblArrange
            // 
            this.lblArrange.BorderColor = System.Drawing.Color.Empty;
            this.lblArrange.DataMember = null;
            this.lblArrange.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblArrange.Location = new System.Drawing.Point(6, 68);
            this.lblArrange.Name = "lblArrange";
            this.lblArrange.Size = new System.Drawing.Size(54, 18);
            this.lblArrange.TabIndex = 11;
            this.lblArrange.Text = "起止范围";
            this.lblArrange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblArrange.UseCompatibleTextRendering = true;
            // 
            // txtContain
            // 
            this.txtContain.BorderColor = System.Drawing.Color.Empty;
            this.txtContain.DataMember = null;
            this.txtContain.Enter2Tab = true;
            this.txtContain.FormatNullText = true;
            this.txtContain.Location = new System.Drawing.Point(67, 42);
            this.txtContain.MaxLength = 32767;
            this.txtContain.Name = "txtContain";
            this.txtContain.Size = new System.Drawing.Size(149, 21);
            this.txtContain.TabIndex = 10;
            // 
            // lblContain
            // 
            this.lblContain.BorderColor = System.Drawing.Color.Empty;
            this.lblContain.DataMember = null;
            this.lblContain.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblContain.Location = new System.Drawing.Point(6, 42);
            this.lblContain.Name = "lblContain";
            this.lblContain.Size = new System.Drawing.Size(54, 18);
            this.lblContain.TabIndex = 9;
            this.lblContain.Text = "包 含 值";
            this.lblContain.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblContain.UseCompatibleTextRendering = true;
            // 
            // cboColumn
            // 
            this.cboColumn.DataMember = null;
            this.cboColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboColumn.ItemHeight = 12;
            this.cboColumn.Location = new System.Drawing.Point(67, 14);
            this.cboColumn.Name = "cboColumn";
            this.cboColumn.Size = new System.Drawing.Size(149, 20);
            this.cboColumn.TabIndex = 8;
            // 
            // lblColumn
            // 
            this.lblColumn.BorderColor = System.Drawing.Color.Empty;
            this.lblColumn.DataMember = null;
            this.lblColumn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblColumn.Location = new System.Drawing.Point(6, 14);
            this.lblColumn.Name = "lblColumn";
            this.lblColumn.Size = new System.Drawing.Size(54, 18);
            this.lblColumn.TabIndex = 7;
            this.lblColumn.Text = "栏    位";
            this.lblColumn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblColumn.UseCompatibleTextRendering = true;
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cPanel1.Controls.Add(this.btnClose);
            this.cPanel1.Controls.Add(this.btnNext);
            this.cPanel1.Controls.Add(this.btnPrev);
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cPanel1.Location = new System.Drawing.Point(0, 137);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(256, 31);
            this.cPanel1.TabIndex = 9;
            // 
            // btnClose
            // 
            this.btnClose.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(0, 189, 222, 231);
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnClose.Location = new System.Drawing.Point(93, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(67, 21);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Esc关闭";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnNext
            // 
            this.btnNext.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnNext.BackColor = System.Drawing.Color.FromArgb(0, 189, 222, 231);
            this.btnNext.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnNext.Location = new System.Drawing.Point(180, 4);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(67, 21);
            this.btnNext.TabIndex = 3;
            this.btnNext.Text = "下一笔";
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrev
            // 
            this.btnPrev.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnPrev.BackColor = System.Drawing.Color.FromArgb(0, 189, 222, 231);
            this.btnPrev.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnPrev.Location = new System.Drawing.Point(6, 4);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(67, 21);
            this.btnPrev.TabIndex = 2;
            this.btnPrev.Text = "上一笔";
            this.btnPrev.UseVisualStyleBackColor = false;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // CDataGridFindForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(256, 168);
            this.ControlBox = false;
            this.Controls.Add(this.cPanel2);
            this.Controls.Add(this.cPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CDataGridFindForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Find";
            this.Load += new System.EventHandler(this.FilterForm_Load);
            this.cPanel2.ResumeLayout(false);
            this.cPanel2.PerformLayout();
            this.cPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private CPanel cPanel2;
        private CDateTimeTextBox dtContain;
        private CDateTimeTextBox dtSTTValue;
        private CDateTimeTextBox dtENDValue;
        private CTextBox txtENDValue;
        private CTextBox txtSTTValue;
        private CLabel lblArrange;
        private CTextBox txtContain;
        private CLabel lblContain;
        private CComboBox cboColumn;
        private CLabel lblColumn;
        private CPanel cPanel1;
        private CButtonXP btnNext;
        private CButtonXP btnPrev;
        private CButtonXP btnClose;
    }
}
