/*
 * Shows a dialog that takes a brand and a start and end marketing channel, checks each one against
 * local lookup data, and sends them to the server as a batch update request. Clicking OK runs
 * CheckDataOK first, which stops at the first empty or non-existent field. Only if every field
 * passes is a parameter dictionary built and passed to UpdateDataSet. Each channel box filters its
 * lookup rows by the current brand when it gets focus, so the brand should be entered first.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Priratec.Common.Utility;
using Priratec.Common.CommonVar;
using Priratec.RemotingManagement.Data;

#endregion

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// CMUpBatch_Renrafen 批次变更
    /// </summary>
    public class CMUpBatch_Renrafen : CMForm
    {
        private IContainer components;
        private CPanel cPanel1;
        private CPanel cPanel2;
        private CPanel cPanel3;
        private CButtonXP btnCancel;
        private CButtonXP btnOk;
        private CGroupBox cGroupBox1;
        private CGroupBox cGroupBox2;
        private TableLayoutPanel tableLayoutPanel1;
        private CTextBox4Button txtmrk;
        private TableLayoutPanel tableLayoutPanel2;
        private CLabel cLabel3;
        private CLabel cLabel1;
        private CTextBox4Button txt_salway_B;
        private CLabel cLabel2;
        private CTextBox4Button txt_salway_E;

        #region Constructor and Destructor

        /// <summary>
        /// CMUpBatch_Renrafen 批次变更
        /// </summary>
        public CMUpBatch_Renrafen()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Checks the fields in a fixed order (brand, start channel, end channel) and returns false
        /// at the first one that fails, so only one message appears per click.
        /// </summary>
        private bool CheckDataOK()
        {
            bool CDatasOK = true;

            if (txtmrk.Text.Trim() == "")
            {
                CMessageBox.Show("请输入品牌");
                return false;
            }
            else
                if (DataAssistant.LocalDataAssistant("MARK").IsExists(txtmrk, new object[] { txtmrk.Text.Trim() }, "品牌不存在!") == false)
                {
                    // Clearing the rejected brand means the next OK click reports it as empty
                    // instead of looking up the same value again.
                    txtmrk.Text = "";
                    return false;
                }

            if (txt_salway_B.Text.Trim() == "")
            {
                CMessageBox.Show("请输入营销通路");
                return false;
            }
            else
                if (DataAssistant.LocalDataAssistant("MARKET_CHL").IsExists(txt_salway_B, new object[] { txt_salway_B.Text }, "营销通路不存在！") == false)
                {
                    txt_salway_B.Text = "";
                    return false;
                }

            if (txt_salway_E.Text.Trim() == "")
            {
                CMessageBox.Show("请输入营销通路");
                return false;
            }
            else
                if (DataAssistant.LocalDataAssistant("MARKET_CHL").IsExists(txt_salway_E, new object[] { txt_salway_E.Text }, "营销通路不存在！") == false)
                {
                    txt_salway_E.Text = "";
                    return false;
                }

            // CDatasOK is never changed, so reaching this line means all three fields passed.
            return CDatasOK;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (CheckDataOK() == false)
                return;

            // The request carries no table rows; all user input travels in Params, together with
            // the UP_BATCH_RENRAFEN flag set to "T".
            Dictionary<string, object> Params = new Dictionary<string, object>();
            Params["UP_BATCH_RENRAFEN"] = "T";
            Params["MRK"] = txtmrk.Text.Trim();
            Params["SAL_WAY_B"] = txt_salway_B.Text.Trim();
            Params["SAL_WAY_E"] = txt_salway_E.Text.Trim();
            PriratecDataSet priratecDataSet = new PriratecDataSet();
            priratecDataSet = CDataSetDataManager.UpdateDataSet("Prdt_upr5.rem", priratecDataSet, Params);
            // A server-side failure comes back as an ERR_MSG extended property rather than an
            // exception, so the success message has to be skipped explicitly.
            if (priratecDataSet.ExtendedProperties.ContainsKey("ERR_MSG"))
            {
                string err_msg = priratecDataSet.ExtendedProperties["ERR_MSG"].ToString();
                CMessageBox.Show(err_msg);
                return;
            }
            else
                CMessageBox.Show("批次修改完成！");

        }

        private void txt_salway_Enter(object sender, EventArgs e)
        {
            // Single quotes are doubled so a brand such as A'B becomes the valid filter MRK
            // ='A''B' instead of breaking the expression.
            txt_salway_B.RowFilter = "MRK ='" + txtmrk.Text.Trim().Replace("'", "''") + "'";
        }
        private void txt_salway_E_Enter(object sender, EventArgs e)
        {
            // The end channel is filled from the start channel only when it is empty, so a
            // single-channel range needs just one entry and a typed value is never overwritten.
            if (txt_salway_E.Text.Trim()=="")
            {
            txt_salway_E.Text = txt_salway_B.Text.Trim();
            }
            txt_salway_E.RowFilter = "MRK ='" + txtmrk.Text.Trim().Replace("'", "''") + "'";
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Sizes, positions and texts come from the form's resources through ApplyResources. btnOk
        /// is also the AcceptButton, so pressing Enter runs the same validation and update as
        /// clicking it.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CMUpBatch_Renrafen));
            this.cPanel1 = new CPanel();
            this.cGroupBox1 = new CGroupBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.txtmrk = new CTextBox4Button();
            this.cLabel3 = new CLabel();
            this.cPanel2 = new CPanel();
            this.btnCancel = new CButtonXP();
            this.btnOk = new CButtonXP();
            this.cPanel3 = new CPanel();
            this.cGroupBox2 = new CGroupBox();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.cLabel1 = new CLabel();
            this.txt_salway_B = new CTextBox4Button();
            this.cLabel2 = new CLabel();
            this.txt_salway_E = new CTextBox4Button();
            this.cPanel1.SuspendLayout();
            this.cGroupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.cPanel3.SuspendLayout();
            this.cGroupBox2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = Color.FromArgb(241, 241, 241);
            this.cPanel1.Controls.Add(this.cGroupBox1);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // cGroupBox1
            // 
            this.cGroupBox1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.cGroupBox1, "cGroupBox1");
            this.cGroupBox1.Name = "cGroupBox1";
            this.cGroupBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.txtmrk, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel3, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // txtmrk
            // 
            this.txtmrk.BackColor = SystemColors.Window;
            this.txtmrk.BilNo = null;
            this.txtmrk.BlankSearchType = EBlankSearchType.None;
            this.txtmrk.BorderStyle = BorderStyle.None;
            this.txtmrk.ButtonBackColor = Color.IndianRed;
            this.txtmrk.ButtonForeColor = SystemColors.ControlText;
            this.txtmrk.ConditionType = EConditionType.None;
            this.txtmrk.CustomLocalDataJoin = null;
            this.txtmrk.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtmrk, "txtmrk");
            this.txtmrk.Name = "txtmrk";
            this.txtmrk.QueryWinID = "MARK";
            this.txtmrk.SearchCaseSensitive = false;
            this.txtmrk.TabStop = false;
            // 
            // cLabel3
            // 
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.BorderColor = Color.Empty;
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = Color.FromArgb(241, 241, 241);
            this.cPanel2.Controls.Add(this.btnCancel);
            this.cPanel2.Controls.Add(this.btnOk);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // btnCancel
            // 
            this.btnCancel.AdjustImageLocation = new Point(0, 0);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.AdjustImageLocation = new Point(0, 0);
            this.btnOk.BtnStyle = XPStyle.Green;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = Color.FromArgb(241, 241, 241);
            this.cPanel3.Controls.Add(this.cGroupBox2);
            resources.ApplyResources(this.cPanel3, "cPanel3");
            this.cPanel3.Name = "cPanel3";
            // 
            // cGroupBox2
            // 
            this.cGroupBox2.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.cGroupBox2, "cGroupBox2");
            this.cGroupBox2.Name = "cGroupBox2";
            this.cGroupBox2.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.cLabel1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.txt_salway_B, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.cLabel2, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.txt_salway_E, 4, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = Color.Empty;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // txt_salway_B
            // 
            this.txt_salway_B.BackColor = SystemColors.Window;
            this.txt_salway_B.BilNo = null;
            this.txt_salway_B.BlankSearchType = EBlankSearchType.None;
            this.txt_salway_B.BorderStyle = BorderStyle.None;
            this.txt_salway_B.ButtonBackColor = Color.IndianRed;
            this.txt_salway_B.ButtonForeColor = SystemColors.ControlText;
            this.txt_salway_B.ConditionType = EConditionType.None;
            this.txt_salway_B.CustomLocalDataJoin = null;
            this.txt_salway_B.CustomQueryWinItem = null;
            resources.ApplyResources(this.txt_salway_B, "txt_salway_B");
            this.txt_salway_B.Name = "txt_salway_B";
            this.txt_salway_B.QueryWinID = "MARKET_CHL";
            this.txt_salway_B.SearchCaseSensitive = false;
            this.txt_salway_B.TabStop = false;
            this.txt_salway_B.Enter += new EventHandler(this.txt_salway_Enter);
            // 
            // cLabel2
            // 
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.BorderColor = Color.Empty;
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // txt_salway_E
            // 
            this.txt_salway_E.BackColor = SystemColors.Window;
            this.txt_salway_E.BilNo = null;
            this.txt_salway_E.BlankSearchType = EBlankSearchType.None;
            this.txt_salway_E.BorderStyle = BorderStyle.None;
            this.txt_salway_E.ButtonBackColor = Color.IndianRed;
            this.txt_salway_E.ButtonForeColor = SystemColors.ControlText;
            this.txt_salway_E.ConditionType = EConditionType.None;
            this.txt_salway_E.CustomLocalDataJoin = null;
            this.txt_salway_E.CustomQueryWinItem = null;
            resources.ApplyResources(this.txt_salway_E, "txt_salway_E");
            this.txt_salway_E.Name = "txt_salway_E";
            this.txt_salway_E.QueryWinID = "MARKET_CHL";
            this.txt_salway_E.SearchCaseSensitive = false;
            this.txt_salway_E.TabStop = false;
            this.txt_salway_E.Enter += new EventHandler(this.txt_salway_E_Enter);
            // 
            // CMUpBatch_Renrafen
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cPanel3);
            this.Controls.Add(this.cPanel2);
            this.Controls.Add(this.cPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CMUpBatch_Renrafen";
            this.cPanel1.ResumeLayout(false);
            this.cGroupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.cPanel2.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            this.cGroupBox2.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
