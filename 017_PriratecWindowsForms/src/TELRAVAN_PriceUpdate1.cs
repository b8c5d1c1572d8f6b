/*
 * Collects a channel code and a product code for a price update and hands them back through
 * SAL_WAY and PRD_NO. btnOK_Click rejects blank fields, checks the channel against MARKET_CHL
 * local data and asks for confirmation. Only then does it set DialogResult to OK and store both
 * trimmed values, so callers should read the properties only after an OK result.
 */
namespace Priratec.Windows.Forms
{
    using Priratec.Global;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class TELRAVAN_PriceUpdate1 : CMForm
    {
        private string _sal_way;
        private string _prdNo;
        private IContainer components;
        private CPanel cPanel1;
        private CPanel cPanel2;
        private CTextBox4Button txt_salway;
        private CLabel cLabel2;
        private CLabel cLabel1;
        private CButtonXP btnCancel;
        private CButtonXP btnOK;
        private CTextBox4Button txtPrdNo;
        private CLabel cLabel3;

        public TELRAVAN_PriceUpdate1()
        {
            this.InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Trimming makes whitespace-only input count as blank. A channel not found by
            // IsExists, or Cancel on the prompt, leaves the dialog open with no properties set,
            // and && skips the prompt when the check fails.
            if (this.txt_salway.Text.Trim() == "" || this.txtPrdNo.Text.Trim() == "")
            {
                CMessageBox.Show("货品代号、通路代号不能为空！");
            }
            else if (this.DataAssistant.LocalDataAssistant("MARKET_CHL").IsExists(sender, new object[] { this.txt_salway.Text.Trim() }, ResourceHelper.ResourceManager["SYS.HINT.SAL_WAYEMPTY"]) && (CMessageBox.Show(ResourceHelper.ResourceManager["SYS.HINT.PRICE_UPDATE_ASK"], "", MessageBoxButtons.OKCancel) == DialogResult.OK))
            {
                // The modal form closes only after this handler returns, so the two values
                // assigned next are in place when the caller reads them.
                base.DialogResult = DialogResult.OK;
                this.SAL_WAY = this.txt_salway.Text.Trim();
                this.PRD_NO = this.txtPrdNo.Text.Trim();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TELRAVAN_PriceUpdate1));
            this.cPanel1 = new CPanel();
            this.txtPrdNo = new CTextBox4Button();
            this.txt_salway = new CTextBox4Button();
            this.cLabel3 = new CLabel();
            this.cLabel2 = new CLabel();
            this.cLabel1 = new CLabel();
            this.cPanel2 = new CPanel();
            this.btnCancel = new CButtonXP();
            this.btnOK = new CButtonXP();
            this.cPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.SuspendLayout();
            this.cPanel1.BackColor = Color.FromArgb(0xf1, 0xf1, 0xf1);
            this.cPanel1.Controls.Add(this.txtPrdNo);
            this.cPanel1.Controls.Add(this.txt_salway);
            this.cPanel1.Controls.Add(this.cLabel3);
            this.cPanel1.Controls.Add(this.cLabel2);
            this.cPanel1.Controls.Add(this.cLabel1);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            this.txtPrdNo.BackColor = SystemColors.Window;
            this.txtPrdNo.BilNo = null;
            this.txtPrdNo.BlankSearchType = EBlankSearchType.NoBlank;
            this.txtPrdNo.BorderStyle = BorderStyle.None;
            this.txtPrdNo.ButtonBackColor = Color.IndianRed;
            this.txtPrdNo.ButtonForeColor = SystemColors.ControlText;
            this.txtPrdNo.ConditionType = EConditionType.NONE;
            this.txtPrdNo.CustomLocalDataJoin = null;
            this.txtPrdNo.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtPrdNo, "txtPrdNo");
            this.txtPrdNo.Name = "txtPrdNo";
            this.txtPrdNo.QueryWinID = "PRDT_ALL";
            this.txtPrdNo.SearchCaseSensitive = false;
            this.txtPrdNo.TabStop = false;
            this.txt_salway.BackColor = SystemColors.Window;
            this.txt_salway.BilNo = null;
            this.txt_salway.BlankSearchType = EBlankSearchType.NoBlank;
            this.txt_salway.BorderStyle = BorderStyle.None;
            this.txt_salway.ButtonBackColor = Color.IndianRed;
            this.txt_salway.ButtonForeColor = SystemColors.ControlText;
            this.txt_salway.ConditionType = EConditionType.NONE;
            this.txt_salway.CustomLocalDataJoin = null;
            this.txt_salway.CustomQueryWinItem = null;
            resources.ApplyResources(this.txt_salway, "txt_salway");
            this.txt_salway.Name = "txt_salway";
            this.txt_salway.QueryWinID = "MARKET_CHL";
            this.txt_salway.SearchCaseSensitive = false;
            this.txt_salway.TabStop = false;
            this.cLabel3.BorderColor = Color.Empty;
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            this.cLabel2.BorderColor = Color.Empty;
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            this.cLabel1.BorderColor = Color.Empty;
            this.cLabel1.ForeColor = Color.Red;
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            this.cPanel2.BackColor = Color.FromArgb(0xf1, 0xf1, 0xf1);
            this.cPanel2.Controls.Add(this.btnCancel);
            this.cPanel2.Controls.Add(this.btnOK);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            this.btnCancel.AdjustImageLocation = new Point(0, 0);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnOK.AdjustImageLocation = new Point(0, 0);
            this.btnOK.BtnStyle = XPStyle.Default;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            base.AcceptButton = this.btnOK;
            this.AutoScaleMode = AutoScaleMode.Inherit;
            base.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            base.Controls.Add(this.cPanel2);
            base.Controls.Add(this.cPanel1);
            base.Name = "TELRAVAN_PriceUpdate1";
            this.cPanel1.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public string SAL_WAY
        {
            get
            {
                return this._sal_way;
            }
            set
            {
                this._sal_way = value;
            }
        }

        public string PRD_NO
        {
            get
            {
                return this._prdNo;
            }
            set
            {
                this._prdNo = value;
            }
        }
    }
}
