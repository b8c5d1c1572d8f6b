namespace Priratec.Windows.Forms
{
    partial class INVSaleArea
    {
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(INVSaleArea));
            this.btncancel = new CButtonXP();
            this.btnOK = new CButtonXP();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.txtCITY = new CTextBox4Button();
            this.txtPROV = new CTextBox4Button();
            this.txtCOT = new CTextBox4Button();
            this.txtAREA_NO = new CTextBox4Button();
            this.lbAuditStartDD1 = new CLabel();
            this.cLabel11 = new CLabel();
            this.cLabel1 = new CLabel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtAREA_NAME = new CTextBox();
            this.panButton.SuspendLayout();
            this.panMain.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panButton
            // 
            this.panButton.Controls.Add(this.btnOK);
            this.panButton.Controls.Add(this.btncancel);
            resources.ApplyResources(this.panButton, "panButton");
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.panMain, "panMain");
            // 
            // btncancel
            // 
            this.btncancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btncancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btncancel, "btncancel");
            this.btncancel.Name = "btncancel";
            this.btncancel.UseVisualStyleBackColor = true;
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnOK.BtnStyle = XPStyle.Silver;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.tableLayoutPanel2);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.txtCITY, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtPROV, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtCOT, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // txtCITY
            // 
            this.txtCITY.BackColor = System.Drawing.SystemColors.Window;
            this.txtCITY.BilNo = null;
            this.txtCITY.BlankSearchType = EBlankSearchType.Default;
            this.txtCITY.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCITY.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtCITY.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCITY.ConditionType = EConditionType.Default;
            this.txtCITY.CustomLocalDataJoin = null;
            this.txtCITY.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtCITY, "txtCITY");
            this.txtCITY.Name = "txtCITY";
            this.txtCITY.QueryWinID = "ADR_CITY";
            this.txtCITY.RowFilter = null;
            this.txtCITY.SearchCaseSensitive = false;
            this.txtCITY.TabStop = false;
            this.txtCITY.Leave += new System.EventHandler(this.txtCITY_Leave);
            this.txtCITY.ButtonClick += new System.EventHandler(this.txtCITY_ButtonClick);
            this.txtCITY.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtCITY_FormatString);
            // 
            // txtPROV
            // 
            this.txtPROV.BackColor = System.Drawing.SystemColors.Window;
            this.txtPROV.BilNo = null;
            this.txtPROV.BlankSearchType = EBlankSearchType.Default;
            this.txtPROV.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPROV.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtPROV.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtPROV.ConditionType = EConditionType.Default;
            this.txtPROV.CustomLocalDataJoin = null;
            this.txtPROV.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtPROV, "txtPROV");
            this.txtPROV.Name = "txtPROV";
            this.txtPROV.QueryWinID = "ADR_PROV";
            this.txtPROV.RowFilter = null;
            this.txtPROV.SearchCaseSensitive = false;
            this.txtPROV.TabStop = false;
            this.txtPROV.Leave += new System.EventHandler(this.txtPROV_Leave);
            this.txtPROV.ButtonClick += new System.EventHandler(this.txtPROV_ButtonClick);
            this.txtPROV.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtPROV_FormatString);
            // 
            // txtCOT
            // 
            this.txtCOT.BackColor = System.Drawing.SystemColors.Window;
            this.txtCOT.BilNo = null;
            this.txtCOT.BlankSearchType = EBlankSearchType.Default;
            this.txtCOT.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCOT.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtCOT.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCOT.ConditionType = EConditionType.Default;
            this.txtCOT.CustomLocalDataJoin = null;
            this.txtCOT.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtCOT, "txtCOT");
            this.txtCOT.Name = "txtCOT";
            this.txtCOT.QueryWinID = "ADR_COT";
            this.txtCOT.RowFilter = null;
            this.txtCOT.SearchCaseSensitive = false;
            this.txtCOT.TabStop = false;
            this.txtCOT.Leave += new System.EventHandler(this.txtCOT_Leave);
            this.txtCOT.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtCOT_FormatString);
            // 
            // txtAREA_NO
            // 
            this.txtAREA_NO.BackColor = System.Drawing.SystemColors.Window;
            this.txtAREA_NO.BilNo = null;
            this.txtAREA_NO.BlankSearchType = EBlankSearchType.Default;
            this.txtAREA_NO.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAREA_NO.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtAREA_NO.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtAREA_NO.ConditionType = EConditionType.Default;
            this.txtAREA_NO.CustomLocalDataJoin = null;
            this.txtAREA_NO.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtAREA_NO, "txtAREA_NO");
            this.txtAREA_NO.Name = "txtAREA_NO";
            this.txtAREA_NO.QueryWinID = "SALE_AREA";
            this.txtAREA_NO.RowFilter = null;
            this.txtAREA_NO.SearchCaseSensitive = false;
            this.txtAREA_NO.TabStop = false;
            this.txtAREA_NO.Leave += new System.EventHandler(this.txtAREA_NO_Leave);
            this.txtAREA_NO.ButtonClick += new System.EventHandler(this.txtAREA_NO_ButtonClick);
            this.txtAREA_NO.DataLoad += new System.EventHandler(this.txtAREA_NO_DataLoad);
            // 
            // lbAuditStartDD1
            // 
            resources.ApplyResources(this.lbAuditStartDD1, "lbAuditStartDD1");
            this.lbAuditStartDD1.BorderColor = System.Drawing.Color.Empty;
            this.lbAuditStartDD1.ForeColor = System.Drawing.Color.Black;
            this.lbAuditStartDD1.Name = "lbAuditStartDD1";
            this.lbAuditStartDD1.UseCompatibleTextRendering = true;
            // 
            // cLabel11
            // 
            resources.ApplyResources(this.cLabel11, "cLabel11");
            this.cLabel11.BorderColor = System.Drawing.Color.Empty;
            this.cLabel11.ForeColor = System.Drawing.Color.Black;
            this.cLabel11.Name = "cLabel11";
            this.cLabel11.UseCompatibleTextRendering = true;
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.cLabel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel11, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtAREA_NO, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtAREA_NAME, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lbAuditStartDD1, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // txtAREA_NAME
            // 
            this.txtAREA_NAME.BorderColor = System.Drawing.Color.Empty;
            this.txtAREA_NAME.Enter2Tab = true;
            this.txtAREA_NAME.FormatNullText = true;
            resources.ApplyResources(this.txtAREA_NAME, "txtAREA_NAME");
            this.txtAREA_NAME.Name = "txtAREA_NAME";
            // 
            // INVSaleArea
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btncancel;
            resources.ApplyResources(this, "$this");
            this.Name = "INVSaleArea";
            this.Load += new System.EventHandler(this.INVSaleArea_Load);
            this.panButton.ResumeLayout(false);
            this.panMain.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private CButtonXP btnOK;
        private CButtonXP btncancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CLabel cLabel1;
        private CLabel cLabel11;
        private CLabel lbAuditStartDD1;
        private CTextBox4Button txtAREA_NO;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private CTextBox4Button txtPROV;
        private CTextBox4Button txtCOT;
        private CTextBox4Button txtCITY;
        private CTextBox txtAREA_NAME;
    }
}
