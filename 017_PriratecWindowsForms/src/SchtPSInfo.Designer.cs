namespace Priratec.Windows.Forms
{
    partial class SchtPSInfo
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.cDataGrid1 = new Priratec.Windows.Forms.CDataGrid();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cPanel1.Location = new System.Drawing.Point(0, 441);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(1130, 29);
            this.cPanel1.TabIndex = 1;
            // 
            // cDataGrid1
            // 
            this.cDataGrid1.AllowNavigation = false;
            this.cDataGrid1.AllowSorting = false;
            this.cDataGrid1.AutoFillWidth = false;
            this.cDataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.cDataGrid1.CaptionVisible = false;
            this.cDataGrid1.DataMember = "TF_PSS";
            this.cDataGrid1.DBGridTableStyle = null;
            this.cDataGrid1.DisplayFields = "GS_DD\nDEP_NO\nCUS_NO\nSA_TYPE\nPS_DD\nPS_NO\nITM\nLB_NO\nPRD_NO\nPRD_NAME\nPRD_MARK\nBAT_" +
                "NO\nUNIT\nQTY\nAMTN_HQ\nAMTN_BHQ\nAMTN_SQ\nAMTN_SAL\nAMTN_DSY\nAMTN_KDTC\nAMTN_HTKD\nAMTN_XY" +
                "KD\nAMTN_BDKD\nAMTN_PKFY\nXY_NO\n\n\n\n";
            this.cDataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid1.HideFields = "\nPS_ID";
            this.cDataGrid1.InCellAutoComplete = false;
            this.cDataGrid1.Increment = true;
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.Location = new System.Drawing.Point(0, 0);
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.PKIsValid = false;
            this.cDataGrid1.ResourceID = "INV.TF_SCHT_DZ1";
            this.cDataGrid1.RowHeaderWidth = 44;
            this.cDataGrid1.Size = new System.Drawing.Size(1130, 441);
            this.cDataGrid1.StyleFields = "SA_TYPE=F\nGS_DD=F\nUNIT=F\nLB_NO=F";
            this.cDataGrid1.TabIndex = 2;
            this.cDataGrid1.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
            // 
            // SchtPSInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1130, 470);
            this.Controls.Add(this.cDataGrid1);
            this.Controls.Add(this.cPanel1);
            this.Name = "SchtPSInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "查询销售扣点明细";
            this.Load += new System.EventHandler(this.SchtPSInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private CPanel cPanel1;
        private CDataGrid cDataGrid1;
    }
}
