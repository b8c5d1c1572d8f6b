namespace Priratec.Windows.Forms
{
    partial class SchtSetFK_DD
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
            this.cDateTimePicker1 = new Priratec.Windows.Forms.CDateTimePicker();
            this.btn_ok = new Priratec.Windows.Forms.CButtonXP();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.SuspendLayout();
            // 
            // cDateTimePicker1
            // 
            this.cDateTimePicker1.CustomFormat = "yyyy-MM-dd";
            this.cDateTimePicker1.DataMember = "";
            this.cDateTimePicker1.DateRangeStartID = "";
            this.cDateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.cDateTimePicker1.Location = new System.Drawing.Point(104, 37);
            this.cDateTimePicker1.Name = "cDateTimePicker1";
            this.cDateTimePicker1.Size = new System.Drawing.Size(137, 22);
            this.cDateTimePicker1.TabIndex = 0;
            this.cDateTimePicker1.Value = new System.DateTime(2016, 6, 16, 0, 0, 0, 0);
            // 
            // btn_ok
            // 
            this.btn_ok.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btn_ok.BtnStyle = Priratec.Windows.Forms.XPStyle.Default;
            this.btn_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_ok.Location = new System.Drawing.Point(80, 99);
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
            this.cLabel1.Location = new System.Drawing.Point(5, 36);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(98, 23);
            this.cLabel1.TabIndex = 2;
            this.cLabel1.Text = "计划付款日";
            this.cLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // SchtSetFK_DD
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(246, 135);
            this.Controls.Add(this.cLabel1);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.cDateTimePicker1);
            this.Name = "SchtSetFK_DD";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "计划付款日设置";
            this.ResumeLayout(false);

        }

        #endregion

        private Priratec.Windows.Forms.CButtonXP btn_ok;
        private Priratec.Windows.Forms.CDateTimePicker cDateTimePicker1;
        private Priratec.Windows.Forms.CLabel cLabel1;
    }
}
