/*
 * Edits a unit-conversion formula kept as one semicolon-separated string in the FORMULA column of
 * the DataRow set through Row, which must be assigned before the form loads. On load the string is
 * split into a mode flag, two combo indexes, two quantities and one or two formula texts, and the
 * layout is switched between a single-formula view (txtFormula3) and a two-formula view
 * (txtFormula1 and txtFormula2). Keypad buttons append their caption to the active formula box,
 * tracked by which unit buttons GotFocus left visible. On Enter the fields are joined back in the
 * same order and written to the row.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Priratec.Windows.Forms;
using Priratec.Global;
using static Priratec.Global.CompHelper;

namespace Priratec.Windows.Forms
{
    public partial class CMUnitFormula : CMForm
    {
        /// <summary>
        /// Read by Load and overwritten by Enter; a null row makes Load throw.
        /// </summary>
        DataRow m_Row;

        public CMUnitFormula()
        {
            InitializeComponent();
        }

        public DataRow Row
        {
            set { m_Row = value; }
            get { return m_Row; }
        }


        /// <summary>
        /// Shared Click handler for every keypad button; it appends the clicked button's caption.
        /// </summary>
        void btnPlus_Click(object sender, EventArgs e)
        {
            Button btn = sender as Button;

            // Visible reads false when a parent panel is hidden, so in the single-formula view
            // pnlFormula1 reports false and the text goes to txtFormula3.
            if (pnlFormula1.Visible)
            {
                // btnUT visible means txtFormula1 last had focus and btnUT1 visible means
                // txtFormula2 did; if neither is visible, nothing is appended.
                if (btnUT.Visible)
                {
                    txtFormula1.Text += btn.Text;
                    // Returning focus keeps the caret in the box and keeps the unit-button state
                    // tied to it.
                    txtFormula1.Focus();
                }
                else if (btnUT1.Visible)
                {
                    txtFormula2.Text += btn.Text;
                    txtFormula2.Focus();
                }
            }
            else if (pnlFormula2.Visible)
            {
                txtFormula2.Text += btn.Text;
                txtFormula2.Focus();
            }
            else if (pnlFormula3.Visible)
            {
                txtFormula3.Text += btn.Text;
                txtFormula3.Focus();
            }
        }

        /// <summary>
        /// Shared by all three formula boxes; txtFormula2 is tested with 2, and txtFormula1 and
        /// txtFormula3 with 1.
        /// </summary>
        private void txtFormula1_ButtonClick(object sender, EventArgs e)
        {
            CTextBox4Button txt = sender as CTextBox4Button;
            if (txt != null)
            {
                if (string.IsNullOrEmpty(txt.Text))
                {
                    CMessageBox.Show("换算公式不能为空");
                    txt.Focus();
                    return;
                }
                UnitFormulaHelper.Test(txt.Text, (sender == txtFormula2 ? 2 : 1));
            }
        }

        /// <summary>
        /// Both radio buttons raise this, so a switch runs it twice; each run rebuilds the layout
        /// only from rbType0, so repeats give the same result.
        /// </summary>
        private void rbType0_CheckedChanged(object sender, EventArgs e)
        {
            if (rbType0.Checked)
            {
                pnlFormula.Visible = false;

                pnlFormula3.Dock = DockStyle.Fill;
                pnlFormula3.Visible = true;
                groupBox3.Visible = false;
                groupBox4.Visible = false;
                this.txtFormula3.Focus();
                // Calling the focus handler directly sets the unit buttons even when Focus does
                // not raise GotFocus, as while the form is not yet shown.
                txtFormula1_GotFocus(this.txtFormula3, e);
            }
            else
            {
                pnlFormula3.Visible = false;

                pnlFormula.Dock = DockStyle.Fill;
                pnlFormula.Visible = true;
                groupBox3.Visible = true;
                groupBox4.Visible = true;
                this.txtFormula1.Focus();
                txtFormula1_GotFocus(this.txtFormula1, e);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void CMUnitFormula_Load(object sender, EventArgs e)
        {
            btnUT.Text = ResourceHelper.ResourceManager["COMMON.BUTTON.UNIT_QTY"];
            btnUT1.Text = ResourceHelper.ResourceManager["COMMON.BUTTON.UNIT_QTY1"];
            btnPM.Text = ResourceHelper.ResourceManager["INV.REP_QC1.PRD_MARK"];
            // The product-mark button is hidden unless the system flag CHK_MARK is set.
            btnPM.Visible = Information.SystemInfo.CHK_MARK;

            txtUnitQty.Value = 0;
            // The maximum comes from POI_QTY; stored values above it are clamped below, because
            // NumericUpDown throws when Value exceeds Maximum.
            this.txtUnitQty.Maximum = (decimal)Information.DecimalDigitsInfo.System.POI_QTY;
            txtUnitQty1.Value = 0;
            this.txtUnitQty1.Maximum = (decimal)Information.DecimalDigitsInfo.System.POI_QTY;

            String[] strs;
            // A DBNull value becomes an empty string here and falls to the defaults branch.
            if (!string.IsNullOrEmpty(m_Row["FORMULA"].ToString()))
            {
                strs = m_Row["FORMULA"].ToString().Split(';');
                // A string with fewer than six parts is ignored, leaving both quantities at 0 and
                // neither combo selected.
                if (strs.Length >= 6)
                {
                    if (strs[0] == "0")
                    {
                        rbType0.Checked = true;
                    }
                    else
                    {
                        rbType1.Checked = true;
                    }
                    // Reapplies the layout for strs[0] before the formula texts are filled.
                    this.rbType0_CheckedChanged(sender, e);
                    if (!string.IsNullOrEmpty(strs[1]))
                    {
                        // A part that is not a number, or an index outside the combo's items,
                        // throws.
                        cbSaveType.SelectedIndex = Convert.ToInt32(strs[1]);
                    }
                    if (!string.IsNullOrEmpty(strs[2]))
                    {
                        cbGetQty.SelectedIndex = Convert.ToInt32(strs[2]);
                    }
                    if (!string.IsNullOrEmpty(strs[3]))
                    {
                        if (Convert.ToDecimal(strs[3]) > (decimal)Information.DecimalDigitsInfo.System.POI_QTY)
                        {
                            txtUnitQty.Value = (decimal)Information.DecimalDigitsInfo.System.POI_QTY;
                        }
                        else
                        {
                            txtUnitQty.Value = Convert.ToDecimal(strs[3]);
                        }
                    }
                    if (!string.IsNullOrEmpty(strs[4]))
                    {
                        if (Convert.ToDecimal(strs[4]) > (decimal)Information.DecimalDigitsInfo.System.POI_QTY)
                        {
                            txtUnitQty1.Value = (decimal)Information.DecimalDigitsInfo.System.POI_QTY;
                        }
                        else
                        {
                            txtUnitQty1.Value = Convert.ToDecimal(strs[4]);
                        }
                    }
                    if (rbType1.Checked)
                    {
                        txtFormula1.Text = strs[5];
                        // Enter omits the seventh part when the second formula is empty.
                        if (strs.Length == 7)
                        {
                            txtFormula2.Text = strs[6];
                        }
                    }
                    else
                    {
                        txtFormula3.Text = strs[5];
                    }
                }
            }
            else
            {
                rbType0.Checked = true;
                txtUnitQty.Value = (decimal)Information.DecimalDigitsInfo.System.POI_QTY;
                txtUnitQty1.Value = (decimal)Information.DecimalDigitsInfo.System.POI_QTY;
                cbGetQty.SelectedIndex = 0;
                cbSaveType.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// txtFormula3 shows neither unit button.
        /// </summary>
        private void txtFormula1_GotFocus(object sender, EventArgs e)
        {
            if (sender == this.txtFormula1)
            {
                btnUT.Visible = true;
                btnUT1.Visible = false;
            }
            else if (sender == this.txtFormula2)
            {
                btnUT.Visible = false;
                btnUT1.Visible = true;
            }
            else
            {
                btnUT.Visible = false;
                btnUT1.Visible = false;
            }
        }

        private void btnEnter_Click(object sender, EventArgs e)
        {
            // Example: "1;0;2;100;1;A*B;C" is mode 1, save index 0, get index 2, quantities 100
            // and 1, formulas A*B and C.
            String[] strs = new String[7] { "", "", "", "", "", "", "" };

            strs[0] = (rbType0.Checked ? "0" : "1");
            strs[1] = cbSaveType.SelectedIndex.ToString();
            strs[2] = cbGetQty.SelectedIndex.ToString();
            // Convert.ToInt32 rounds half to even, so 2.5 is stored as "2".
            strs[3] = Convert.ToInt32(txtUnitQty.Value).ToString();
            strs[4] = Convert.ToInt32(txtUnitQty1.Value).ToString();

            bool bEmpty = false;
            // Semicolons are the field separator, so they are stripped from the formulas to keep
            // the field count intact.
            this.txtFormula1.Text = this.txtFormula1.Text.Replace(";", "");
            this.txtFormula2.Text = this.txtFormula2.Text.Replace(";", "");
            this.txtFormula3.Text = this.txtFormula3.Text.Replace(";", "");

            if (pnlFormula.Visible)
            {
                strs[5] = txtFormula1.Text;
                strs[6] = txtFormula2.Text;
                // Blank checks differ by view: here only the two formulas both being empty counts,
                // while the single view also treats whitespace-only text as empty.
                if (string.IsNullOrEmpty(txtFormula1.Text)
                    && string.IsNullOrEmpty(txtFormula2.Text))
                {
                    bEmpty = true;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(txtFormula3.Text.Trim()))
                {
                    bEmpty = true;
                }
                strs[5] = txtFormula3.Text;
                strs[6] = "";
            }

            StringBuilder sb = new StringBuilder();
            for (int idx = 0; idx < 7; idx++)
            {
                // An empty last formula is dropped rather than leaving a trailing separator; with
                // txtFormula3 "A+1" the result is "0;0;0;100;1;A+1".
                if (idx == 6 && string.IsNullOrEmpty(strs[idx].Trim()))
                {
                    break;
                }

                // strs[0] is always "0" or "1", so every field after it gets a separator.
                if (!string.IsNullOrEmpty(sb.ToString()))
                {
                    sb.Append(";");
                }
                sb.Append(strs[idx]);

            }

            if (bEmpty)
            {
                // Clearing the column makes the next Load use the defaults branch.
                m_Row["FORMULA"] = "";
            }
            else
            {
                m_Row["FORMULA"] = sb.ToString();
            }
            // Setting DialogResult closes a modal form and reports OK to the caller.
            this.DialogResult = DialogResult.OK;

        }
    }
}
