/*
 * A dialog for editing a stored formula string. OnLoad fetches the string from DrpTaxAa.rem and
 * splits it on semicolons into kind, formula and optional divisor. OK validates the inputs, joins
 * them back, writes the text into the first BIL_SPC row, and saves only the changed rows to the
 * same object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.RemotingManagement.Data;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Invoice check-code formula (发票检查码公式) that CommonHelper.CalcCheckCode applies: stored in
    /// BIL_SPC.NAME of DrpTaxAa.rem (GET_CHECK_CODE) as "kind;formula[;divisor]", where A..H stand
    /// for the 3rd..10th character of the invoice number and kind is 0 (whole value), 1 (fraction)
    /// or 2 (formula modulo divisor). OK saves the formula and returns DialogResult.OK.
    /// </summary>
    public class CMINVNoChkCode : CMForm
    {
        private CComboBox cboKind;
        private CTextBox txtFormula;
        private CTextBox txtDivisor;
        private CLabel lblKind;
        private CLabel lblFormula;
        private CLabel lblDivisor;
        private CLabel lblHint;
        private CButtonXP btnOK;
        private CButtonXP btnCancel;
        private PriratecDataSet _ds;

        public CMINVNoChkCode()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Dictionary<string, object> para = new Dictionary<string, object>();
            para["GET_CHECK_CODE"] = "";
            _ds = CRemotingDataManager.Load("DrpTaxAa.rem", para);
            // Kind 0 is the default and stays selected when the stored text is missing or
            // malformed.
            cboKind.SelectedIndex = 0;
            if (_ds != null && _ds.Tables.Contains("BIL_SPC") && _ds.Tables["BIL_SPC"].Rows.Count > 0)
            {
                string[] parts = _ds.Tables["BIL_SPC"].Rows[0]["NAME"].ToString().Split(';');
                int kind;
                // A stored value is applied only when it has at least two parts and a kind from 0
                // to 2. "2;A+B;7" selects kind 2, formula "A+B" and divisor "7", while "3;A" and
                // "A+B" alone are ignored.
                if (parts.Length > 1 && int.TryParse(parts[0], out kind) && kind >= 0 && kind <= 2)
                {
                    cboKind.SelectedIndex = kind;
                    txtFormula.Text = parts[1];
                    if (parts.Length > 2)
                        txtDivisor.Text = parts[2];
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A divisor is required only for kind 2, and the prompt is the formula label followed
            // by a question mark.
            if (txtFormula.Text.Trim().Length == 0 || (cboKind.SelectedIndex == 2 && txtDivisor.Text.Trim().Length == 0))
            {
                CMessageBox.Show(lblFormula.Text + "?");
                return;
            }
            // Kinds 0 and 1 drop the divisor even if one was typed, so kind 1 with "A*2" is saved
            // as "1;A*2".
            string formula = cboKind.SelectedIndex + ";" + txtFormula.Text.Trim();
            if (cboKind.SelectedIndex == 2)
                formula += ";" + txtDivisor.Text.Trim();
            // When nothing was loaded, the table, the NAME column and a row are built here so the
            // new text becomes a change to save.
            if (_ds == null)
                _ds = new PriratecDataSet();
            if (!_ds.Tables.Contains("BIL_SPC"))
                _ds.Tables.Add("BIL_SPC");
            DataTable dt = _ds.Tables["BIL_SPC"];
            if (!dt.Columns.Contains("NAME"))
                dt.Columns.Add("NAME", typeof(string));
            if (dt.Rows.Count == 0)
                dt.Rows.Add(dt.NewRow());
            dt.Rows[0]["NAME"] = formula;
            Dictionary<string, object> para = new Dictionary<string, object>();
            para["GET_CHECK_CODE"] = "";
            // Only changed rows are sent. If GetChanges or the cast yields null, no save is made,
            // yet the dialog still closes with OK.
            PriratecDataSet changes = _ds.GetChanges() as PriratecDataSet;
            if (changes != null)
                CRemotingDataManager.Save("DrpTaxAa.rem", changes, para);
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblKind = new CLabel();
            this.cboKind = new CComboBox();
            this.lblFormula = new CLabel();
            this.txtFormula = new CTextBox();
            this.lblDivisor = new CLabel();
            this.txtDivisor = new CTextBox();
            this.lblHint = new CLabel();
            this.btnOK = new CButtonXP();
            this.btnCancel = new CButtonXP();
            this.SuspendLayout();
            this.lblKind.SetBounds(12, 15, 80, 20);
            this.lblKind.Text = "取值方式";
            this.cboKind.SetBounds(96, 12, 220, 21);
            this.cboKind.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboKind.Items.AddRange(new object[] { "0 取整", "1 取小数", "2 取余数" });
            this.cboKind.SelectedIndexChanged += delegate { txtDivisor.Enabled = cboKind.SelectedIndex == 2; };
            this.lblFormula.SetBounds(12, 45, 80, 20);
            this.lblFormula.Text = "公式";
            this.txtFormula.SetBounds(96, 42, 220, 21);
            this.lblDivisor.SetBounds(12, 75, 80, 20);
            this.lblDivisor.Text = "除数公式";
            this.txtDivisor.SetBounds(96, 72, 220, 21);
            this.lblHint.SetBounds(12, 102, 304, 34);
            this.lblHint.Text = "A~H 代表发票号码第3~10码";
            this.btnOK.SetBounds(150, 140, 80, 26);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.SetBounds(236, 140, 80, 26);
            this.btnCancel.Text = "取消";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.ClientSize = new System.Drawing.Size(330, 176);
            this.Controls.AddRange(new Control[] { lblKind, cboKind, lblFormula, txtFormula, lblDivisor, txtDivisor, lblHint, btnOK, btnCancel });
            this.Text = "检查码公式";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ResumeLayout(false);
        }
    }
}
