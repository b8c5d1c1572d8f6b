using Priratec.Common.CommonVar;

namespace Priratec.Windows.Forms
{
    partial class CMWhPrdtDetail
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private CPanel cPanel1;
        private CPanel cPanel2;
        private CPanel cPanel3;
        private CReportKEY cReportKEY1;
        private CDataGrid cdg;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CLabel cLabel1;
        private CLabel cLabel3;
        private CTextBox txtWH;
        private CLabel cLabel2;
        private CTextBox txtPrd_NO;
        private CLabel cLabel4;
        private CTextBox txtBat_NO;
        private CTextBox txtPMark;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMWhPrdtDetail));
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.cLabel3 = new Priratec.Windows.Forms.CLabel();
            this.txtWH = new Priratec.Windows.Forms.CTextBox();
            this.cLabel2 = new Priratec.Windows.Forms.CLabel();
            this.txtPrd_NO = new Priratec.Windows.Forms.CTextBox();
            this.cLabel4 = new Priratec.Windows.Forms.CLabel();
            this.txtBat_NO = new Priratec.Windows.Forms.CTextBox();
            this.txtPMark = new Priratec.Windows.Forms.CTextBox();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.cReportKEY1 = new Priratec.Windows.Forms.CReportKEY();
            this.cdg = new Priratec.Windows.Forms.CDataGrid();
            this.cPanel3 = new Priratec.Windows.Forms.CPanel();
            this.cPanel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cdg)).BeginInit();
            this.cPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.cLabel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel3, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtWH, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel2, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtPrd_NO, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel4, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtBat_NO, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtPMark, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cLabel1
            // 
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // cLabel3
            // 
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // txtWH
            // 
            this.txtWH.BorderColor = System.Drawing.Color.Empty;
            this.txtWH.Enter2Tab = true;
            this.txtWH.FormatNullText = true;
            resources.ApplyResources(this.txtWH, "txtWH");
            this.txtWH.Name = "txtWH";
            this.txtWH.ReadOnly = true;
            this.txtWH.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtWH_FormatString);
            // 
            // cLabel2
            // 
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // txtPrd_NO
            // 
            this.txtPrd_NO.BorderColor = System.Drawing.Color.Empty;
            this.txtPrd_NO.Enter2Tab = true;
            this.txtPrd_NO.FormatNullText = true;
            resources.ApplyResources(this.txtPrd_NO, "txtPrd_NO");
            this.txtPrd_NO.Name = "txtPrd_NO";
            this.txtPrd_NO.ReadOnly = true;
            this.txtPrd_NO.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtPrd_NO_FormatString);
            // 
            // cLabel4
            // 
            this.cLabel4.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel4, "cLabel4");
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.UseCompatibleTextRendering = true;
            // 
            // txtBat_NO
            // 
            this.txtBat_NO.BorderColor = System.Drawing.Color.Empty;
            this.txtBat_NO.Enter2Tab = true;
            this.txtBat_NO.FormatNullText = true;
            resources.ApplyResources(this.txtBat_NO, "txtBat_NO");
            this.txtBat_NO.Name = "txtBat_NO";
            this.txtBat_NO.ReadOnly = true;
            // 
            // txtPMark
            // 
            this.txtPMark.BorderColor = System.Drawing.Color.Empty;
            this.txtPMark.Enter2Tab = true;
            this.txtPMark.FormatNullText = true;
            resources.ApplyResources(this.txtPMark, "txtPMark");
            this.txtPMark.Name = "txtPMark";
            this.txtPMark.ReadOnly = true;
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.Controls.Add(this.cReportKEY1);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // cReportKEY1
            // 
            this.cReportKEY1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cReportKEY1.CaptionFont = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.cReportKEY1.CloseVisible = false;
            this.cReportKEY1.CompanyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.cReportKEY1.ContentFont = new System.Drawing.Font("宋体", 9F);
            resources.ApplyResources(this.cReportKEY1, "cReportKEY1");
            this.cReportKEY1.EnableDataColumnSet = false;
            this.cReportKEY1.FilterVisible = false;
            this.cReportKEY1.InitDataSet = null;
            this.cReportKEY1.LicModule = Priratec.Common.CommonVar.LicModule.BASE;
            this.cReportKEY1.Name = "cReportKEY1";
            this.cReportKEY1.ObjectUri = "";
            this.cReportKEY1.PageBorder = true;
            this.cReportKEY1.PlotVisible = false;
            this.cReportKEY1.PreviewVisible = false;
            this.cReportKEY1.PrintDate = new System.DateTime(2016, 1, 14, 0, 0, 0, 0);
            this.cReportKEY1.PropertyDataSet = null;
            this.cReportKEY1.ReportViewer = this.cdg;
            this.cReportKEY1.StatVisible = false;
            this.cReportKEY1.SubTotalColumns = new COptionGroup("", "");
            this.cReportKEY1.TailFont = new System.Drawing.Font("宋体", 9F);
            this.cReportKEY1.TypeVisible = false;
            this.cReportKEY1.CustomPrint += new Priratec.Windows.Forms.ReportEventHandler(this.cReportKEY1_CustomPrint);
            this.cReportKEY1.KeyLoad += new Priratec.Windows.Forms.ReportEventHandler(this.cReportKEY1_KeyLoad);
            this.cReportKEY1.MakeReport += new Priratec.Windows.Forms.ReportEventHandler(this.cReportKEY1_MakeReport);
            this.cReportKEY1.ConditionFormLoad += new Priratec.Windows.Forms.ReportEventHandler(this.cReportKEY1_ConditionFormLoad);
            this.cReportKEY1.ConditionValueChanged += new Priratec.Windows.Forms.ReportEventHandler(this.cReportKEY1_ConditionValueChanged);
            // 
            // cdg
            // 
            this.cdg.AllowNavigation = false;
            this.cdg.AllowSorting = false;
            this.cdg.AutoFillWidth = false;
            this.cdg.BackgroundColor = System.Drawing.Color.White;
            this.cdg.CaptionVisible = false;
            this.cdg.DataMember = "BIL_LST";
            this.cdg.DBGridTableStyle = null;
            this.cdg.DisableGetColumnStylesInfo = false;
            resources.ApplyResources(this.cdg, "cdg");
            this.cdg.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cdg.InCellAutoComplete = false;
            this.cdg.InitWidth = true;
            this.cdg.Name = "cdg";
            this.cdg.RowHeaderWidth = 44;
            this.cdg.AfterRefresh += new System.EventHandler(this.cdg_AfterRefresh);
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel3.Controls.Add(this.cdg);
            resources.ApplyResources(this.cPanel3, "cPanel3");
            this.cPanel3.Name = "cPanel3";
            // 
            // CMWhPrdtDetail
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.cPanel3);
            this.Controls.Add(this.cPanel2);
            this.Controls.Add(this.cPanel1);
            this.MinimizeBox = false;
            this.Name = "CMWhPrdtDetail";
            this.Load += new System.EventHandler(this.CMWhPrdtDetail_Load);
            this.cPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.cPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cdg)).EndInit();
            this.cPanel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
