namespace Priratec.Windows.Forms
{
    partial class SchtSetFK_SCFY
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.txt_rp_dd = new Priratec.Windows.Forms.CDateTimePicker();
            this.btn_ok = new Priratec.Windows.Forms.CButtonXP();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.cLabel2 = new Priratec.Windows.Forms.CLabel();
            this.txt_scfy = new Priratec.Windows.Forms.CTextBox();
            this.txt_bqys = new Priratec.Windows.Forms.CTextBox();
            this.cLabel3 = new Priratec.Windows.Forms.CLabel();
            this.txt_qqys = new Priratec.Windows.Forms.CTextBox();
            this.cLabel4 = new Priratec.Windows.Forms.CLabel();
            this.cLine1 = new Priratec.Windows.Forms.CLine();
            this.cLine2 = new Priratec.Windows.Forms.CLine();
            this.chk_fromQQ = new Priratec.Windows.Forms.CCheckBox();
            this.cLine3 = new Priratec.Windows.Forms.CLine();
            this.cButtonXP1 = new Priratec.Windows.Forms.CButtonXP();
            this.SuspendLayout();
            // 
            // txt_rp_dd
            // 
            this.txt_rp_dd.CustomFormat = "yyyy-MM-dd";
            this.txt_rp_dd.DataMember = "";
            this.txt_rp_dd.DateRangeStartID = "";
            this.txt_rp_dd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txt_rp_dd.Location = new System.Drawing.Point(116, 175);
            this.txt_rp_dd.Name = "txt_rp_dd";
            this.txt_rp_dd.Size = new System.Drawing.Size(164, 22);
            this.txt_rp_dd.TabIndex = 0;
            this.txt_rp_dd.Value = new System.DateTime(2016, 6, 16, 0, 0, 0, 0);
            // 
            // btn_ok
            // 
            this.btn_ok.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btn_ok.BtnStyle = Priratec.Windows.Forms.XPStyle.Default;
            this.btn_ok.Location = new System.Drawing.Point(118, 232);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(85, 24);
            this.btn_ok.TabIndex = 1;
            this.btn_ok.Text = "确定";
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // cLabel1
            // 
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.Location = new System.Drawing.Point(12, 174);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(89, 23);
            this.cLabel1.TabIndex = 2;
            this.cLabel1.Text = "付款单日期";
            this.cLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // cLabel2
            // 
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            this.cLabel2.Location = new System.Drawing.Point(2, 19);
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.Size = new System.Drawing.Size(109, 22);
            this.cLabel2.TabIndex = 3;
            this.cLabel2.Text = "商场费用：";
            this.cLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // txt_scfy
            // 
            this.txt_scfy.BorderColor = System.Drawing.Color.Empty;
            this.txt_scfy.Enter2Tab = true;
            this.txt_scfy.FormatNullText = true;
            this.txt_scfy.Location = new System.Drawing.Point(116, 19);
            this.txt_scfy.Name = "txt_scfy";
            this.txt_scfy.ReadOnly = true;
            this.txt_scfy.Size = new System.Drawing.Size(164, 22);
            this.txt_scfy.TabIndex = 4;
            // 
            // txt_bqys
            // 
            this.txt_bqys.BorderColor = System.Drawing.Color.Empty;
            this.txt_bqys.Enter2Tab = true;
            this.txt_bqys.FormatNullText = true;
            this.txt_bqys.Location = new System.Drawing.Point(116, 53);
            this.txt_bqys.Name = "txt_bqys";
            this.txt_bqys.ReadOnly = true;
            this.txt_bqys.Size = new System.Drawing.Size(164, 22);
            this.txt_bqys.TabIndex = 6;
            // 
            // cLabel3
            // 
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            this.cLabel3.Location = new System.Drawing.Point(2, 54);
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.Size = new System.Drawing.Size(109, 22);
            this.cLabel3.TabIndex = 5;
            this.cLabel3.Text = "本期应收款：";
            this.cLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // txt_qqys
            // 
            this.txt_qqys.BorderColor = System.Drawing.Color.Empty;
            this.txt_qqys.Enter2Tab = true;
            this.txt_qqys.FormatNullText = true;
            this.txt_qqys.Location = new System.Drawing.Point(116, 87);
            this.txt_qqys.Name = "txt_qqys";
            this.txt_qqys.ReadOnly = true;
            this.txt_qqys.Size = new System.Drawing.Size(164, 22);
            this.txt_qqys.TabIndex = 8;
            // 
            // cLabel4
            // 
            this.cLabel4.BorderColor = System.Drawing.Color.Empty;
            this.cLabel4.Location = new System.Drawing.Point(2, 87);
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.Size = new System.Drawing.Size(109, 22);
            this.cLabel4.TabIndex = 7;
            this.cLabel4.Text = "前期应收款：";
            this.cLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cLabel4.UseCompatibleTextRendering = true;
            // 
            // cLine1
            // 
            this.cLine1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.cLine1.Location = new System.Drawing.Point(2, 119);
            this.cLine1.Name = "cLine1";
            this.cLine1.Size = new System.Drawing.Size(302, 2);
            this.cLine1.TabIndex = 9;
            this.cLine1.Text = "cLine1";
            // 
            // cLine2
            // 
            this.cLine2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.cLine2.Location = new System.Drawing.Point(2, 213);
            this.cLine2.Name = "cLine2";
            this.cLine2.Size = new System.Drawing.Size(302, 2);
            this.cLine2.TabIndex = 10;
            this.cLine2.Text = "cLine2";
            // 
            // chk_fromQQ
            // 
            this.chk_fromQQ.Location = new System.Drawing.Point(21, 127);
            this.chk_fromQQ.Name = "chk_fromQQ";
            this.chk_fromQQ.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chk_fromQQ.Size = new System.Drawing.Size(240, 24);
            this.chk_fromQQ.TabIndex = 11;
            this.chk_fromQQ.Text = "本期应收帐款不足时从前期扣除";
            this.chk_fromQQ.UseCompatibleTextRendering = true;
            this.chk_fromQQ.UseVisualStyleBackColor = true;
            // 
            // cLine3
            // 
            this.cLine3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.cLine3.Location = new System.Drawing.Point(2, 162);
            this.cLine3.Name = "cLine3";
            this.cLine3.Size = new System.Drawing.Size(304, 2);
            this.cLine3.TabIndex = 12;
            this.cLine3.Text = "cLine3";
            // 
            // cButtonXP1
            // 
            this.cButtonXP1.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.cButtonXP1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cButtonXP1.Location = new System.Drawing.Point(206, 232);
            this.cButtonXP1.Name = "cButtonXP1";
            this.cButtonXP1.Size = new System.Drawing.Size(85, 24);
            this.cButtonXP1.TabIndex = 13;
            this.cButtonXP1.Text = "取消";
            this.cButtonXP1.UseVisualStyleBackColor = true;
            // 
            // SchtSetFK_SCFY
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(306, 270);
            this.Controls.Add(this.cButtonXP1);
            this.Controls.Add(this.cLine3);
            this.Controls.Add(this.chk_fromQQ);
            this.Controls.Add(this.cLine2);
            this.Controls.Add(this.cLine1);
            this.Controls.Add(this.txt_qqys);
            this.Controls.Add(this.cLabel4);
            this.Controls.Add(this.txt_bqys);
            this.Controls.Add(this.cLabel3);
            this.Controls.Add(this.txt_scfy);
            this.Controls.Add(this.cLabel2);
            this.Controls.Add(this.cLabel1);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.txt_rp_dd);
            this.Name = "SchtSetFK_SCFY";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "从代收银扣除商场费用";
            this.Load += new System.EventHandler(this.SchtSetFK_SCFY_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Priratec.Windows.Forms.CButtonXP btn_ok;
        private Priratec.Windows.Forms.CDateTimePicker txt_rp_dd;
        private Priratec.Windows.Forms.CLabel cLabel1;
        private Priratec.Windows.Forms.CLabel cLabel2;
        private Priratec.Windows.Forms.CTextBox txt_scfy;
        private Priratec.Windows.Forms.CTextBox txt_bqys;
        private Priratec.Windows.Forms.CLabel cLabel3;
        private Priratec.Windows.Forms.CTextBox txt_qqys;
        private Priratec.Windows.Forms.CLabel cLabel4;
        private Priratec.Windows.Forms.CLine cLine1;
        private Priratec.Windows.Forms.CLine cLine2;
        private Priratec.Windows.Forms.CCheckBox chk_fromQQ;
        private Priratec.Windows.Forms.CLine cLine3;
        private Priratec.Windows.Forms.CButtonXP cButtonXP1;
    }
}
