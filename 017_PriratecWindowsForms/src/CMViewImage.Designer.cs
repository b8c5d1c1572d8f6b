namespace Priratec.Windows.Forms
{
    partial class CMViewImage
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private CPanel cPanel1;
        private CPictureBox cPictureBox1;
        private CButtonXP btnLeft;
        private CButtonXP btnNext;
        private CButtonXP btnPrev;
        private CButtonXP btnRight;
        private CButtonXP btnZoom;
        private CLabel lblPageNo;
        private CLabel lblFileName;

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

        #region Component Designer generated code

        /// <summary>
        /// 此為 Designer 支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.cPanel1 = new CPanel();
            this.lblFileName = new CLabel();
            this.lblPageNo = new CLabel();
            this.cPictureBox1 = new CPictureBox();
            this.btnPrev = new CButtonXP();
            this.btnNext = new CButtonXP();
            this.btnLeft = new CButtonXP();
            this.btnRight = new CButtonXP();
            this.btnZoom = new CButtonXP();
            this.panButton.SuspendLayout();
            this.panMain.SuspendLayout();
            this.cPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cPictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panButton
            // 
            this.panButton.Controls.Add(this.btnZoom);
            this.panButton.Controls.Add(this.btnRight);
            this.panButton.Controls.Add(this.btnLeft);
            this.panButton.Controls.Add(this.btnNext);
            this.panButton.Controls.Add(this.btnPrev);
            this.panButton.Location = new System.Drawing.Point(0, 382);
            this.panButton.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.panButton.Padding = new System.Windows.Forms.Padding(6, 6, 16, 6);
            this.panButton.Size = new System.Drawing.Size(390, 37);
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.cPictureBox1);
            this.panMain.Controls.Add(this.cPanel1);
            this.panMain.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.panMain.Size = new System.Drawing.Size(390, 380);
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.lblFileName);
            this.cPanel1.Controls.Add(this.lblPageNo);
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.cPanel1.Location = new System.Drawing.Point(0, 0);
            this.cPanel1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(390, 38);
            this.cPanel1.TabIndex = 0;
            // 
            // lblFileName
            // 
            this.lblFileName.BorderColor = System.Drawing.Color.Empty;
            this.lblFileName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFileName.Location = new System.Drawing.Point(0, 0);
            this.lblFileName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(367, 38);
            this.lblFileName.TabIndex = 2;
            this.lblFileName.Text = "lblFileName";
            this.lblFileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFileName.UseCompatibleTextRendering = true;
            // 
            // lblPageNo
            // 
            this.lblPageNo.AutoSize = true;
            this.lblPageNo.BorderColor = System.Drawing.Color.Empty;
            this.lblPageNo.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblPageNo.Location = new System.Drawing.Point(367, 0);
            this.lblPageNo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPageNo.Name = "lblPageNo";
            this.lblPageNo.Padding = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.lblPageNo.Size = new System.Drawing.Size(23, 28);
            this.lblPageNo.TabIndex = 1;
            this.lblPageNo.Text = "0/0";
            this.lblPageNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblPageNo.UseCompatibleTextRendering = true;
            // 
            // cPictureBox1
            // 
            this.cPictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPictureBox1.Location = new System.Drawing.Point(0, 38);
            this.cPictureBox1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cPictureBox1.Name = "cPictureBox1";
            this.cPictureBox1.Size = new System.Drawing.Size(390, 342);
            this.cPictureBox1.TabIndex = 1;
            this.cPictureBox1.TabStop = false;
            // 
            // btnPrev
            // 
            this.btnPrev.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnPrev.Location = new System.Drawing.Point(42, 5);
            this.btnPrev.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(60, 26);
            this.btnPrev.TabIndex = 0;
            this.btnPrev.Text = "上一张";
            this.btnPrev.UseVisualStyleBackColor = true;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // btnNext
            // 
            this.btnNext.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnNext.Location = new System.Drawing.Point(103, 5);
            this.btnNext.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(60, 26);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = "下一张";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnLeft
            // 
            this.btnLeft.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnLeft.Location = new System.Drawing.Point(164, 5);
            this.btnLeft.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Size = new System.Drawing.Size(60, 26);
            this.btnLeft.TabIndex = 2;
            this.btnLeft.Text = "左旋转";
            this.btnLeft.UseVisualStyleBackColor = true;
            this.btnLeft.Click += new System.EventHandler(this.btnLeft_Click);
            // 
            // btnRight
            // 
            this.btnRight.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnRight.Location = new System.Drawing.Point(225, 5);
            this.btnRight.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnRight.Name = "btnRight";
            this.btnRight.Size = new System.Drawing.Size(60, 26);
            this.btnRight.TabIndex = 3;
            this.btnRight.Text = "右旋转";
            this.btnRight.UseVisualStyleBackColor = true;
            this.btnRight.Click += new System.EventHandler(this.btnRight_Click);
            // 
            // btnZoom
            // 
            this.btnZoom.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnZoom.Location = new System.Drawing.Point(286, 5);
            this.btnZoom.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnZoom.Name = "btnZoom";
            this.btnZoom.Size = new System.Drawing.Size(60, 26);
            this.btnZoom.TabIndex = 4;
            this.btnZoom.Text = "100%";
            this.btnZoom.UseVisualStyleBackColor = true;
            this.btnZoom.Click += new System.EventHandler(this.btnZoom_Click);
            // 
            // CMViewImage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(390, 419);
            this.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.Name = "CMViewImage";
            this.Text = "查看图片";
            this.Load += new System.EventHandler(this.CMViewImage_Load);
            this.panButton.ResumeLayout(false);
            this.panMain.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            this.cPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cPictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
