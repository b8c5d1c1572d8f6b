namespace Priratec.Windows.Forms
{
    public partial class InteTicket
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel sp00_tab;
        private CPanel sp01_tr1;
        private CButtonXP cButtonXP5;
        private CButtonXP cButtonXP4;
        private CButtonXP cButtonXP3;
        private CButtonXP cButtonXP2;
        private CButtonXP cButtonXP1;
        private CPanel sp02_tr2;
        private CPanel sp03_tr3;
        private System.Windows.Forms.TableLayoutPanel sp01_tr1_tab;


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

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.sp00_tab = new System.Windows.Forms.TableLayoutPanel();
            this.sp01_tr1 = new Priratec.Windows.Forms.CPanel();
            this.sp01_tr1_tab = new System.Windows.Forms.TableLayoutPanel();
            this.cButtonXP1 = new Priratec.Windows.Forms.CButtonXP();
            this.cButtonXP5 = new Priratec.Windows.Forms.CButtonXP();
            this.cButtonXP2 = new Priratec.Windows.Forms.CButtonXP();
            this.cButtonXP4 = new Priratec.Windows.Forms.CButtonXP();
            this.cButtonXP3 = new Priratec.Windows.Forms.CButtonXP();
            this.sp02_tr2 = new Priratec.Windows.Forms.CPanel();
            this.sp03_tr3 = new Priratec.Windows.Forms.CPanel();
            this.sp00_tab.SuspendLayout();
            this.sp01_tr1.SuspendLayout();
            this.sp01_tr1_tab.SuspendLayout();
            this.SuspendLayout();
            // 
            // sp00_tab
            // 
            this.sp00_tab.ColumnCount = 1;
            this.sp00_tab.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.sp00_tab.Controls.Add(this.sp01_tr1, 0, 0);
            this.sp00_tab.Controls.Add(this.sp02_tr2, 0, 1);
            this.sp00_tab.Controls.Add(this.sp03_tr3, 0, 2);
            this.sp00_tab.Location = new System.Drawing.Point(1, 12);
            this.sp00_tab.Margin = new System.Windows.Forms.Padding(0);
            this.sp00_tab.Name = "sp00_tab";
            this.sp00_tab.RowCount = 3;
            this.sp00_tab.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.sp00_tab.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.sp00_tab.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.sp00_tab.Size = new System.Drawing.Size(814, 146);
            this.sp00_tab.TabIndex = 0;
            // 
            // sp01_tr1
            // 
            this.sp01_tr1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.sp01_tr1.Controls.Add(this.sp01_tr1_tab);
            this.sp01_tr1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sp01_tr1.Location = new System.Drawing.Point(3, 3);
            this.sp01_tr1.Name = "sp01_tr1";
            this.sp01_tr1.Size = new System.Drawing.Size(808, 34);
            this.sp01_tr1.TabIndex = 0;
            // 
            // sp01_tr1_tab
            // 
            this.sp01_tr1_tab.ColumnCount = 5;
            this.sp01_tr1_tab.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.sp01_tr1_tab.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.sp01_tr1_tab.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.sp01_tr1_tab.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.sp01_tr1_tab.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 88F));
            this.sp01_tr1_tab.Controls.Add(this.cButtonXP1, 0, 0);
            this.sp01_tr1_tab.Controls.Add(this.cButtonXP5, 4, 0);
            this.sp01_tr1_tab.Controls.Add(this.cButtonXP2, 1, 0);
            this.sp01_tr1_tab.Controls.Add(this.cButtonXP4, 3, 0);
            this.sp01_tr1_tab.Controls.Add(this.cButtonXP3, 2, 0);
            this.sp01_tr1_tab.Location = new System.Drawing.Point(5, 0);
            this.sp01_tr1_tab.Margin = new System.Windows.Forms.Padding(0);
            this.sp01_tr1_tab.Name = "sp01_tr1_tab";
            this.sp01_tr1_tab.RowCount = 1;
            this.sp01_tr1_tab.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.sp01_tr1_tab.Size = new System.Drawing.Size(428, 28);
            this.sp01_tr1_tab.TabIndex = 5;
            // 
            // cButtonXP1
            // 
            this.cButtonXP1.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.cButtonXP1.Location = new System.Drawing.Point(3, 3);
            this.cButtonXP1.Name = "cButtonXP1";
            this.cButtonXP1.Size = new System.Drawing.Size(79, 22);
            this.cButtonXP1.TabIndex = 0;
            this.cButtonXP1.Text = "退出";
            this.cButtonXP1.UseVisualStyleBackColor = true;
            // 
            // cButtonXP5
            // 
            this.cButtonXP5.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.cButtonXP5.Location = new System.Drawing.Point(343, 3);
            this.cButtonXP5.Name = "cButtonXP5";
            this.cButtonXP5.Size = new System.Drawing.Size(82, 22);
            this.cButtonXP5.TabIndex = 4;
            this.cButtonXP5.Text = "作废";
            this.cButtonXP5.UseVisualStyleBackColor = true;
            // 
            // cButtonXP2
            // 
            this.cButtonXP2.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.cButtonXP2.Location = new System.Drawing.Point(88, 3);
            this.cButtonXP2.Name = "cButtonXP2";
            this.cButtonXP2.Size = new System.Drawing.Size(79, 22);
            this.cButtonXP2.TabIndex = 1;
            this.cButtonXP2.Text = "打印";
            this.cButtonXP2.UseVisualStyleBackColor = true;
            // 
            // cButtonXP4
            // 
            this.cButtonXP4.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.cButtonXP4.Location = new System.Drawing.Point(258, 3);
            this.cButtonXP4.Name = "cButtonXP4";
            this.cButtonXP4.Size = new System.Drawing.Size(79, 22);
            this.cButtonXP4.TabIndex = 3;
            this.cButtonXP4.Text = "清单";
            this.cButtonXP4.UseVisualStyleBackColor = true;
            // 
            // cButtonXP3
            // 
            this.cButtonXP3.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.cButtonXP3.Location = new System.Drawing.Point(173, 3);
            this.cButtonXP3.Name = "cButtonXP3";
            this.cButtonXP3.Size = new System.Drawing.Size(79, 22);
            this.cButtonXP3.TabIndex = 2;
            this.cButtonXP3.Text = "红字";
            this.cButtonXP3.UseVisualStyleBackColor = true;
            // 
            // sp02_tr2
            // 
            this.sp02_tr2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.sp02_tr2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sp02_tr2.Location = new System.Drawing.Point(3, 43);
            this.sp02_tr2.Name = "sp02_tr2";
            this.sp02_tr2.Size = new System.Drawing.Size(808, 34);
            this.sp02_tr2.TabIndex = 1;
            // 
            // sp03_tr3
            // 
            this.sp03_tr3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.sp03_tr3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sp03_tr3.Location = new System.Drawing.Point(3, 83);
            this.sp03_tr3.Name = "sp03_tr3";
            this.sp03_tr3.Size = new System.Drawing.Size(808, 60);
            this.sp03_tr3.TabIndex = 2;
            // 
            // InteTicket
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(827, 552);
            this.Controls.Add(this.sp00_tab);
            this.Name = "InteTicket";
            this.Text = "InteTicket";
            this.sp00_tab.ResumeLayout(false);
            this.sp01_tr1.ResumeLayout(false);
            this.sp01_tr1_tab.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
