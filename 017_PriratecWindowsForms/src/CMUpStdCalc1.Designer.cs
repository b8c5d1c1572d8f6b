namespace Priratec.Windows.Forms
{
	partial class CMUpStdCalc1
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private Priratec.Windows.Forms.CPanel cPanel1;
		private Priratec.Windows.Forms.CButtonXP btnCancel;
		private Priratec.Windows.Forms.CButtonXP btnOK;
		private Priratec.Windows.Forms.CPanel cPanel2;
		private Priratec.Windows.Forms.CLabel cLabel4;
		private Priratec.Windows.Forms.CNumericUpDown txtSecond;
		private Priratec.Windows.Forms.CLabel cLabel3;
		private Priratec.Windows.Forms.CNumericUpDown txtMinute;
		private Priratec.Windows.Forms.CLabel cLabel2;
		private Priratec.Windows.Forms.CNumericUpDown txtHour;
		private Priratec.Windows.Forms.CLabel cLabel1;
		private Priratec.Windows.Forms.CCheckBox chkEnable;


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cPanel1 = new Priratec.Windows.Forms.CPanel();
			this.btnCancel = new Priratec.Windows.Forms.CButtonXP();
			this.btnOK = new Priratec.Windows.Forms.CButtonXP();
			this.cPanel2 = new Priratec.Windows.Forms.CPanel();
			this.cLabel4 = new Priratec.Windows.Forms.CLabel();
			this.txtSecond = new Priratec.Windows.Forms.CNumericUpDown();
			this.cLabel3 = new Priratec.Windows.Forms.CLabel();
			this.txtMinute = new Priratec.Windows.Forms.CNumericUpDown();
			this.cLabel2 = new Priratec.Windows.Forms.CLabel();
			this.txtHour = new Priratec.Windows.Forms.CNumericUpDown();
			this.cLabel1 = new Priratec.Windows.Forms.CLabel();
			this.chkEnable = new Priratec.Windows.Forms.CCheckBox();
			this.cPanel1.SuspendLayout();
			this.cPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtSecond)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMinute)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtHour)).BeginInit();
			this.SuspendLayout();
			// 
			// cPanel1
			// 
			this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
			this.cPanel1.Controls.Add(this.btnCancel);
			this.cPanel1.Controls.Add(this.btnOK);
			this.cPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.cPanel1.Location = new System.Drawing.Point(0, 92);
			this.cPanel1.Name = "cPanel1";
			this.cPanel1.Size = new System.Drawing.Size(336, 31);
			this.cPanel1.TabIndex = 0;
			// 
			// btnCancel
			// 
			this.btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(169, 3);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(85, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Esc取消";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.btnOK.BtnStyle = Priratec.Windows.Forms.XPStyle.DefaultButton;
			this.btnOK.Location = new System.Drawing.Point(81, 3);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(85, 24);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "F8确定";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// cPanel2
			// 
			this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
			this.cPanel2.Controls.Add(this.cLabel4);
			this.cPanel2.Controls.Add(this.txtSecond);
			this.cPanel2.Controls.Add(this.cLabel3);
			this.cPanel2.Controls.Add(this.txtMinute);
			this.cPanel2.Controls.Add(this.cLabel2);
			this.cPanel2.Controls.Add(this.txtHour);
			this.cPanel2.Controls.Add(this.cLabel1);
			this.cPanel2.Controls.Add(this.chkEnable);
			this.cPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cPanel2.Location = new System.Drawing.Point(0, 0);
			this.cPanel2.Name = "cPanel2";
			this.cPanel2.Size = new System.Drawing.Size(336, 92);
			this.cPanel2.TabIndex = 1;
			// 
			// cLabel4
			// 
			this.cLabel4.BorderColor = System.Drawing.Color.Empty;
			this.cLabel4.Location = new System.Drawing.Point(300, 42);
			this.cLabel4.Name = "cLabel4";
			this.cLabel4.Size = new System.Drawing.Size(19, 23);
			this.cLabel4.TabIndex = 7;
			this.cLabel4.Text = "秒";
			this.cLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cLabel4.UseCompatibleTextRendering = true;
			// 
			// txtSecond
			// 
			this.txtSecond.Location = new System.Drawing.Point(246, 43);
			this.txtSecond.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
			this.txtSecond.Name = "txtSecond";
			this.txtSecond.Size = new System.Drawing.Size(52, 22);
			this.txtSecond.TabIndex = 6;
			// 
			// cLabel3
			// 
			this.cLabel3.BorderColor = System.Drawing.Color.Empty;
			this.cLabel3.Location = new System.Drawing.Point(221, 41);
			this.cLabel3.Name = "cLabel3";
			this.cLabel3.Size = new System.Drawing.Size(19, 23);
			this.cLabel3.TabIndex = 5;
			this.cLabel3.Text = "分";
			this.cLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cLabel3.UseCompatibleTextRendering = true;
			// 
			// txtMinute
			// 
			this.txtMinute.Location = new System.Drawing.Point(168, 43);
			this.txtMinute.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
			this.txtMinute.Name = "txtMinute";
			this.txtMinute.Size = new System.Drawing.Size(52, 22);
			this.txtMinute.TabIndex = 4;
			// 
			// cLabel2
			// 
			this.cLabel2.BorderColor = System.Drawing.Color.Empty;
			this.cLabel2.Location = new System.Drawing.Point(143, 41);
			this.cLabel2.Name = "cLabel2";
			this.cLabel2.Size = new System.Drawing.Size(19, 23);
			this.cLabel2.TabIndex = 3;
			this.cLabel2.Text = "时";
			this.cLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cLabel2.UseCompatibleTextRendering = true;
			// 
			// txtHour
			// 
			this.txtHour.Location = new System.Drawing.Point(90, 43);
			this.txtHour.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
			this.txtHour.Name = "txtHour";
			this.txtHour.Size = new System.Drawing.Size(52, 22);
			this.txtHour.TabIndex = 2;
			// 
			// cLabel1
			// 
			this.cLabel1.BorderColor = System.Drawing.Color.Empty;
			this.cLabel1.Location = new System.Drawing.Point(6, 42);
			this.cLabel1.Name = "cLabel1";
			this.cLabel1.Size = new System.Drawing.Size(79, 23);
			this.cLabel1.TabIndex = 1;
			this.cLabel1.Text = "运行时间";
			this.cLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cLabel1.UseCompatibleTextRendering = true;
			// 
			// chkEnable
			// 
			this.chkEnable.Location = new System.Drawing.Point(12, 7);
			this.chkEnable.Name = "chkEnable";
			this.chkEnable.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.chkEnable.Size = new System.Drawing.Size(183, 24);
			this.chkEnable.TabIndex = 0;
			this.chkEnable.Text = "启用自动计算否";
			this.chkEnable.UseCompatibleTextRendering = true;
			this.chkEnable.UseVisualStyleBackColor = true;
			// 
			// CMUpStdCalc1
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(336, 123);
			this.Controls.Add(this.cPanel2);
			this.Controls.Add(this.cPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "CMUpStdCalc1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "";
			this.Load += new System.EventHandler(this.CMUpStdCalc1_Load);
			this.cPanel1.ResumeLayout(false);
			this.cPanel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtSecond)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMinute)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtHour)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
