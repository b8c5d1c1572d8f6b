/*
 * Shows one record from a caller-supplied DataTable in a read-only dialog: a number, the
 * customer's name with its number, six flags as checkboxes, and three amounts. The caller sets
 * SelectTable before the form loads. The Load handler then copies row 0 into the controls. Cancel
 * hides the form, and the OK button closes a modal dialog through its DialogResult. Amounts use a
 * decimal-digit setting read from CompHelper.
 */
using System;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using System.Data;
using Priratec.Windows.Forms.Helpers;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
    public class CM2BaCnt1 : CMForm
    {
        /// <summary>
        /// Only row 0 is read. When this is null or has no rows, every control keeps its designer
        /// defaults.
        /// </summary>
        private DataTable _selectTable = null;
        private System.ComponentModel.IContainer components = null;
        private CPanel cPanel4;
        private CButtonXP btnOk;
        private CButtonXP btnCancel;
        private CPanel cPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private CLabel cLabel1;
        private CLabel lblRpmlNo;
        private GroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel1;
        private CCheckBox chkCACC_ID;
        private CCheckBox chkBACC_ID;
        private CCheckBox chkCHK_ID;
        private CCheckBox chkOTH_ID;
        private CCheckBox chkDF_ID;
        private CCheckBox chkIRP_ID;
        private CLabel lblAmtnFk;
        private CLabel cLabel5;
        private CLabel lblAmtnFk1;
        private CLabel cLabel3;
        private CLabel cLabel7;
        private CLabel lblAmtnFk2;
        private CLabel cLabel2;
        private CLabel lblCusNo;

        public CM2BaCnt1()
        {
            this.InitializeComponent();
        }

        public CM2BaCnt1(string pgm, Rights.AdvanceRights formRights, CPropertyDataHelper propertyHelper) : base(pgm, formRights, propertyHelper)
        {
            this.InitializeComponent();
        }

        #region Property
        /// <summary>
        /// Values are copied only in the Load handler, so assigning a table after the form has
        /// loaded does not refresh the labels.
        /// </summary>
        public DataTable SelectTable
        {
            get {
                return this._selectTable;
            }
            set {
                this._selectTable = value;
            }
        }
        #endregion

        /// <summary>
        /// The handler does nothing. Its effect comes from DialogResult.OK, which
        /// InitializeComponent sets on the button.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Hides the form instead of disposing it, so the instance and its controls stay available
        /// to the caller.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Visible = false;
        }

        private void CM2BaCnt1_Load(object sender, EventArgs e)
        {
            if (this._selectTable != null && this._selectTable.Rows.Count > 0)
            {
                // With a digit setting of 2, the format becomes "{0:F2}", so 1234.5 shows as
                // "1234.50".
                string amtnFrmFormat = "{0:F" + CompHelper.Information.DecimalDigitsInfo.System.POI_AMT.ToString() + "}";

                DataRow dr = this._selectTable.Rows[0];
                this.lblRpmlNo.Text = dr["RP_ML_NO"].ToString();

                string cusNo = dr["CUS_NO"].ToString();
                string cusNm = "";
                // When the lookup returns null, the name stays empty and the label reads "[C001]"
                // for customer number C001.
                DataRow cus = CommonHelper.GetCustPreCust(cusNo);
                if (cus != null)
                {
                    cusNm = cus["NAME"].ToString();
                }
                this.lblCusNo.Text = string.Format("{0}[{1}]", cusNm, cusNo);

                // A box is checked only when the column text is exactly "T". "t", "F" and DBNull
                // (which yields an empty string) all leave it unchecked.
                if (!string.IsNullOrEmpty(dr["CACC_ID"].ToString()) && dr["CACC_ID"].ToString() == "T")
                    this.chkCACC_ID.Checked = true;
                else
                    this.chkCACC_ID.Checked = false;

                if (!string.IsNullOrEmpty(dr["BACC_ID"].ToString()) && dr["BACC_ID"].ToString() == "T")
                    this.chkBACC_ID.Checked = true;
                else
                    this.chkBACC_ID.Checked = false;

                if (!string.IsNullOrEmpty(dr["CHK_ID"].ToString()) && dr["CHK_ID"].ToString() == "T")
                    this.chkCHK_ID.Checked = true;
                else
                    this.chkCHK_ID.Checked = false;

                if (!string.IsNullOrEmpty(dr["OTH_ID"].ToString()) && dr["OTH_ID"].ToString() == "T")
                    this.chkOTH_ID.Checked = true;
                else
                    this.chkOTH_ID.Checked = false;

                if (!string.IsNullOrEmpty(dr["DF_ID"].ToString()) && dr["DF_ID"].ToString() == "T")
                    this.chkDF_ID.Checked = true;
                else
                    this.chkDF_ID.Checked = false;

                if (!string.IsNullOrEmpty(dr["IRP_ID"].ToString()) && dr["IRP_ID"].ToString() == "T")
                    this.chkIRP_ID.Checked = true;
                else
                    this.chkIRP_ID.Checked = false;

                // An empty or DBNull amount stays 0. Non-empty text that Convert.ToDecimal cannot
                // parse in the current culture throws out of this Load handler.
                decimal amtn_fk = 0M;
                decimal amtn_fk1 = 0M;
                decimal amtn_fk1_unsh = 0M;
                if (!string.IsNullOrEmpty(dr["AMTN_FK"].ToString()))
                    amtn_fk = Convert.ToDecimal(dr["AMTN_FK"].ToString());
                if (!string.IsNullOrEmpty(dr["AMTN_FK1"].ToString()))
                    amtn_fk1 = Convert.ToDecimal(dr["AMTN_FK1"].ToString());
                if (!string.IsNullOrEmpty(dr["AMTN_FK1_UNSH"].ToString()))
                    amtn_fk1_unsh = Convert.ToDecimal(dr["AMTN_FK1_UNSH"].ToString());

                this.lblAmtnFk.Text = string.Format(amtnFrmFormat, amtn_fk);
                this.lblAmtnFk1.Text = string.Format(amtnFrmFormat, amtn_fk1 + amtn_fk1_unsh);
                // With amounts of 1000, 300 and 50 under F2, the labels read 1000.00, 350.00 and
                // 650.00. The remainder goes negative when the two parts exceed the total.
                this.lblAmtnFk2.Text = string.Format(amtnFrmFormat, amtn_fk - amtn_fk1 - amtn_fk1_unsh);
            }
        }

        /// <summary>
        /// Releases the designer container before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Texts, sizes and positions come from the form's resources. The Load subscription near
        /// the end is what makes CM2BaCnt1_Load run.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CM2BaCnt1));
            this.cPanel4 = new CPanel();
            this.btnOk = new CButtonXP();
            this.btnCancel = new CButtonXP();
            this.cPanel1 = new CPanel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.lblAmtnFk = new CLabel();
            this.cLabel5 = new CLabel();
            this.lblAmtnFk1 = new CLabel();
            this.cLabel3 = new CLabel();
            this.cLabel7 = new CLabel();
            this.lblAmtnFk2 = new CLabel();
            this.cLabel1 = new CLabel();
            this.cLabel2 = new CLabel();
            this.lblCusNo = new CLabel();
            this.lblRpmlNo = new CLabel();
            this.groupBox1 = new GroupBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.chkBACC_ID = new CCheckBox();
            this.chkCACC_ID = new CCheckBox();
            this.chkDF_ID = new CCheckBox();
            this.chkIRP_ID = new CCheckBox();
            this.chkOTH_ID = new CCheckBox();
            this.chkCHK_ID = new CCheckBox();
            this.cPanel4.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cPanel4
            // 
            this.cPanel4.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel4.Controls.Add(this.btnOk);
            this.cPanel4.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.cPanel4, "cPanel4");
            this.cPanel4.Name = "cPanel4";
            // 
            // btnOk
            // 
            this.btnOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BtnStyle = XPStyle.Silver;
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel1.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.lblAmtnFk, 3, 5);
            this.tableLayoutPanel2.Controls.Add(this.cLabel5, 2, 6);
            this.tableLayoutPanel2.Controls.Add(this.lblAmtnFk1, 3, 6);
            this.tableLayoutPanel2.Controls.Add(this.cLabel3, 2, 5);
            this.tableLayoutPanel2.Controls.Add(this.cLabel7, 2, 7);
            this.tableLayoutPanel2.Controls.Add(this.lblAmtnFk2, 4, 7);
            this.tableLayoutPanel2.Controls.Add(this.cLabel1, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.cLabel2, 2, 2);
            this.tableLayoutPanel2.Controls.Add(this.lblCusNo, 3, 2);
            this.tableLayoutPanel2.Controls.Add(this.lblRpmlNo, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.groupBox1, 2, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // lblAmtnFk
            // 
            resources.ApplyResources(this.lblAmtnFk, "lblAmtnFk");
            this.lblAmtnFk.BorderColor = System.Drawing.Color.Empty;
            this.lblAmtnFk.Name = "lblAmtnFk";
            this.lblAmtnFk.UseCompatibleTextRendering = true;
            // 
            // cLabel5
            // 
            resources.ApplyResources(this.cLabel5, "cLabel5");
            this.cLabel5.BorderColor = System.Drawing.Color.Empty;
            this.tableLayoutPanel2.SetColumnSpan(this.cLabel5, 2);
            this.cLabel5.Name = "cLabel5";
            this.cLabel5.UseCompatibleTextRendering = true;
            // 
            // lblAmtnFk1
            // 
            resources.ApplyResources(this.lblAmtnFk1, "lblAmtnFk1");
            this.lblAmtnFk1.BorderColor = System.Drawing.Color.Empty;
            this.lblAmtnFk1.Name = "lblAmtnFk1";
            this.lblAmtnFk1.UseCompatibleTextRendering = true;
            // 
            // cLabel3
            // 
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            this.tableLayoutPanel2.SetColumnSpan(this.cLabel3, 2);
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // cLabel7
            // 
            resources.ApplyResources(this.cLabel7, "cLabel7");
            this.cLabel7.BorderColor = System.Drawing.Color.Empty;
            this.tableLayoutPanel2.SetColumnSpan(this.cLabel7, 2);
            this.cLabel7.Name = "cLabel7";
            this.cLabel7.UseCompatibleTextRendering = true;
            // 
            // lblAmtnFk2
            // 
            resources.ApplyResources(this.lblAmtnFk2, "lblAmtnFk2");
            this.lblAmtnFk2.BorderColor = System.Drawing.Color.Empty;
            this.lblAmtnFk2.Name = "lblAmtnFk2";
            this.lblAmtnFk2.UseCompatibleTextRendering = true;
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // cLabel2
            // 
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // lblCusNo
            // 
            resources.ApplyResources(this.lblCusNo, "lblCusNo");
            this.lblCusNo.BorderColor = System.Drawing.Color.Empty;
            this.tableLayoutPanel2.SetColumnSpan(this.lblCusNo, 2);
            this.lblCusNo.Name = "lblCusNo";
            this.lblCusNo.UseCompatibleTextRendering = true;
            // 
            // lblRpmlNo
            // 
            resources.ApplyResources(this.lblRpmlNo, "lblRpmlNo");
            this.lblRpmlNo.BorderColor = System.Drawing.Color.Empty;
            this.lblRpmlNo.Name = "lblRpmlNo";
            this.lblRpmlNo.UseCompatibleTextRendering = true;
            // 
            // groupBox1
            // 
            this.tableLayoutPanel2.SetColumnSpan(this.groupBox1, 4);
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.tableLayoutPanel2.SetRowSpan(this.groupBox1, 2);
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.chkBACC_ID, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkCACC_ID, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkDF_ID, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkIRP_ID, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkOTH_ID, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkCHK_ID, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // chkBACC_ID
            // 
            resources.ApplyResources(this.chkBACC_ID, "chkBACC_ID");
            this.chkBACC_ID.Name = "chkBACC_ID";
            this.chkBACC_ID.UseCompatibleTextRendering = true;
            // 
            // chkCACC_ID
            // 
            resources.ApplyResources(this.chkCACC_ID, "chkCACC_ID");
            this.chkCACC_ID.Name = "chkCACC_ID";
            this.chkCACC_ID.UseCompatibleTextRendering = true;
            // 
            // chkDF_ID
            // 
            resources.ApplyResources(this.chkDF_ID, "chkDF_ID");
            this.chkDF_ID.Name = "chkDF_ID";
            this.chkDF_ID.UseCompatibleTextRendering = true;
            // 
            // chkIRP_ID
            // 
            resources.ApplyResources(this.chkIRP_ID, "chkIRP_ID");
            this.chkIRP_ID.Name = "chkIRP_ID";
            this.chkIRP_ID.UseCompatibleTextRendering = true;
            // 
            // chkOTH_ID
            // 
            resources.ApplyResources(this.chkOTH_ID, "chkOTH_ID");
            this.chkOTH_ID.Name = "chkOTH_ID";
            this.chkOTH_ID.UseCompatibleTextRendering = true;
            // 
            // chkCHK_ID
            // 
            resources.ApplyResources(this.chkCHK_ID, "chkCHK_ID");
            this.chkCHK_ID.Name = "chkCHK_ID";
            this.chkCHK_ID.UseCompatibleTextRendering = true;
            // 
            // CM2BaCnt1
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cPanel1);
            this.Controls.Add(this.cPanel4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CM2BaCnt1";
            this.Load += new EventHandler(this.CM2BaCnt1_Load);
            this.cPanel4.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
