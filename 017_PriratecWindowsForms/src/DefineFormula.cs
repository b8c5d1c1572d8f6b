/*
 * Runs a modal dialog where the user defines a calculated value in one of two ways: as an
 * arithmetic chain of up to seven operands joined by +, -, * or /, or as free SQL text. The caller
 * sets FormulaStr and SqlStr before showing the form. The Load handler then binds the operand
 * combos to the rows of the supplied table whose FLD_FLAG matches, decodes FormulaStr back into
 * the controls, and picks the mode by whether SQL text exists. On confirm, IsValid test-runs any
 * SQL with its :parameters replaced by NULL, GetControlValue encodes the formula into FormulaStr,
 * and the value of the inactive mode is cleared. Typing ':' in either text box opens a picker over
 * all columns, prefixed H. or B. by their flag.
 */
namespace Priratec.Windows.Forms
{
    using Priratec.Windows.Forms.Helpers;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class DefineFormula : CMForm
    {
        private CButtonXP btnCancel;
        private CButtonXP btnEnter;
        private CButtonXP btnReset;
        private CComboBox cmbContent0;
        private CComboBox cmbContent1;
        private CComboBox cmbContent2;
        private CComboBox cmbContent3;
        private CComboBox cmbContent4;
        private CComboBox cmbContent5;
        private CComboBox cmbContent6;
        private CComboBox cmbLinkSign1;
        private CComboBox cmbLinkSign2;
        private CComboBox cmbLinkSign3;
        private CComboBox cmbLinkSign4;
        private CComboBox cmbLinkSign5;
        private CComboBox cmbLinkSign6;
        private CPanel cPanel1;
        private CLine cLine1;
        private CPanel cPanel2;
        private CPanel cPanel3;
        private CPanel cPanel4;
        private IContainer components;
        /// <summary>
        /// Column source supplied by the caller; the code reads its Text, Value and FLD_FLAG
        /// columns.
        /// </summary>
        private DataTable _dataSource;
        /// <summary>
        /// Flag value that limits the operand combos to rows whose FLD_FLAG equals it.
        /// </summary>
        private string _fldFlag;
        private string _fldType;
        /// <summary>
        /// Encoded formula. Each operator is stored with a leading colon, so operand A plus operand
        /// B becomes "A:+B". It is empty after a confirm in SQL mode.
        /// </summary>
        private string _formulaStr = string.Empty;
        private CGroupBox gbContent;
        private CGroupBox cGroupBox1;
        /// <summary>
        /// Built in the Load handler from every row of _dataSource. It feeds the ':' parameter
        /// picker in both text boxes.
        /// </summary>
        private DataTable _columnDt;
        private CPanel panNormal;
        private CPanel panSql;
        private CRadioButton rbFormula;
        private CRadioButton rbSql;
        private CTextBox txtFormula;
        private CTextBox txtSql;

        public DefineFormula(DataTable dataSource, string fldFlag, string fldType)
        {
            this.InitializeComponent();
            this._dataSource = dataSource;
            this._fldFlag = fldFlag;
            this._fldType = fldType;
        }

        /// <summary>
        /// Setting DialogResult on a modal form closes it, and the caller sees Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Validates any SQL first, whichever mode is active. On success only the active mode keeps
        /// its value: formula mode clears the SQL text and SQL mode clears FormulaStr. A caller
        /// that reads both properties after OK therefore finds at most one of them filled.
        /// </summary>
        private void btnEnter_Click(object sender, EventArgs e)
        {
            if (this.IsValid())
            {
                if (this.rbFormula.Checked)
                {
                    // GetControlValue shows its own message and focuses the offending combo, so
                    // the dialog simply stays open here.
                    if (!this.GetControlValue())
                    {
                        return;
                    }
                    this.txtSql.Text = string.Empty;
                }
                else
                {
                    this._formulaStr = string.Empty;
                }
                base.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Resets only the active mode's input; the other mode keeps its contents until confirm.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            if (this.rbFormula.Checked)
            {
                this._formulaStr = string.Empty;
                this.txtFormula.Text = string.Empty;
                // With _formulaStr empty, SetControlValue enables cmbContent0 and disables and
                // blanks the other six operand combos and all six operator combos.
                this.SetControlValue();
                // Clears cmbContent0 again in case a row with an empty Value was matched by
                // SetControlValue.
                this.cmbContent0.SelectedIndex = -1;
            }
            else
            {
                this.txtSql.Text = "";
            }
        }

        /// <summary>
        /// Replaces every :parameter token in the SQL with the literal NULL so the statement can be
        /// test-run without values. A token runs from ':' up to a space, ')', ',' or ';'. Example:
        /// "where a=:H.x and b=:B.y" becomes "where a=NULL and b=NULL".
        /// </summary>
        private string ChangeToNull(string sqlContent)
        {
            // The trailing space gives a parameter at the very end a terminator, and the padding
            // around line breaks does the same for a parameter that ends a line. Trim removes the
            // padding again at the end.
            string text = sqlContent + " ";
            text = text.Replace("\r\n", " \r\n ");
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == ':')
                {
                    string parameter = text[i].ToString();
                    while ((++i) < text.Length)
                    {
                        // A second ':' before any terminator also ends the current token, so ":a:b
                        // " gets two NULLs. After the replacement, i is moved onto the new
                        // position of that ':' (the old index minus the token length plus 4), and
                        // a new token starts there.
                        if (text[i] == ':')
                        {
                            text = text.Substring(0, i - parameter.Length) + "NULL" + text.Substring(i);
                            i += 4 - parameter.Length;
                            parameter = text[i].ToString();
                            continue;
                        }
                        if (((((text[i] == ' ') || (text[i] == ')')) || (text[i] == ',')) || (text[i] == ';')))
                        {
                            // Splices NULL in place of the token, ending just before the
                            // terminator.
                            text = text.Substring(0, i - parameter.Length) + "NULL" + text.Substring(i);
                            // The text length has changed, so the scan restarts; the for loop's
                            // increment resumes it at index 1.
                            i = 0;
                            break;
                        }
                        parameter = parameter + text[i].ToString();
                    }
                }
            }
            return text.Trim();
        }

        private void cmbContent0_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A string's length is never negative, so any selection change here enables the next
            // operator combo. The same holds for the five handlers that follow.
            this.cmbLinkSign1.Enabled = this.cmbContent0.Text.Length >= 0;
        }

        private void cmbContent1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cmbLinkSign2.Enabled = this.cmbContent1.Text.Length >= 0;
        }

        private void cmbContent2_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cmbLinkSign3.Enabled = this.cmbContent2.Text.Length >= 0;
        }

        private void cmbContent3_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cmbLinkSign4.Enabled = this.cmbContent3.Text.Length >= 0;
        }

        private void cmbContent4_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cmbLinkSign5.Enabled = this.cmbContent4.Text.Length >= 0;
        }

        private void cmbContent5_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cmbLinkSign6.Enabled = this.cmbContent5.Text.Length >= 0;
        }

        private void cmbLinkSign1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing an operator enables both the operand it applies to and the following
            // operator combo.
            this.cmbLinkSign2.Enabled = this.cmbContent1.Enabled = this.cmbLinkSign1.Text.Length >= 0;
        }

        private void cmbLinkSign2_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cmbLinkSign3.Enabled = this.cmbContent2.Enabled = this.cmbLinkSign2.Text.Length >= 0;
        }

        private void cmbLinkSign3_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cmbLinkSign4.Enabled = this.cmbContent3.Enabled = this.cmbLinkSign3.Text.Length >= 0;
        }

        private void cmbLinkSign4_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cmbLinkSign5.Enabled = this.cmbContent4.Enabled = this.cmbLinkSign4.Text.Length >= 0;
        }

        private void cmbLinkSign5_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cmbLinkSign6.Enabled = this.cmbContent5.Enabled = this.cmbLinkSign5.Text.Length >= 0;
        }

        private void cmbLinkSign6_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cmbContent6.Enabled = this.cmbLinkSign6.Text.Length >= 0;
        }

        /// <summary>
        /// Layout is suspended while the seven operand combos are bound, the saved formula is
        /// restored and the mode is chosen.
        /// </summary>
        private void DefineFormula_Load(object sender, EventArgs e)
        {
            base.SuspendLayout();
            this.cmbContent0.DisplayMember = "Text";
            this.cmbContent0.ValueMember = "Value";
            // Each combo gets its own DataView over the same rows and filter. Binding several
            // combos to one view object would make them share one currency position, so picking in
            // one would move the others.
            this.cmbContent0.DataSource = new DataView(this._dataSource, "FLD_FLAG='" + this._fldFlag + "'", "", DataViewRowState.CurrentRows);
            this.cmbContent0.SelectedIndex = -1;
            this.cmbContent1.DisplayMember = "Text";
            this.cmbContent1.ValueMember = "Value";
            this.cmbContent1.DataSource = new DataView(this._dataSource, "FLD_FLAG='" + this._fldFlag + "'", "", DataViewRowState.CurrentRows);
            this.cmbContent1.SelectedIndex = -1;
            this.cmbContent2.DisplayMember = "Text";
            this.cmbContent2.ValueMember = "Value";
            this.cmbContent2.DataSource = new DataView(this._dataSource, "FLD_FLAG='" + this._fldFlag + "'", "", DataViewRowState.CurrentRows);
            this.cmbContent2.SelectedIndex = -1;
            this.cmbContent3.DisplayMember = "Text";
            this.cmbContent3.ValueMember = "Value";
            this.cmbContent3.DataSource = new DataView(this._dataSource, "FLD_FLAG='" + this._fldFlag + "'", "", DataViewRowState.CurrentRows);
            this.cmbContent3.SelectedIndex = -1;
            this.cmbContent4.DisplayMember = "Text";
            this.cmbContent4.ValueMember = "Value";
            this.cmbContent4.DataSource = new DataView(this._dataSource, "FLD_FLAG='" + this._fldFlag + "'", "", DataViewRowState.CurrentRows);
            this.cmbContent4.SelectedIndex = -1;
            this.cmbContent5.DisplayMember = "Text";
            this.cmbContent5.ValueMember = "Value";
            this.cmbContent5.DataSource = new DataView(this._dataSource, "FLD_FLAG='" + this._fldFlag + "'", "", DataViewRowState.CurrentRows);
            this.cmbContent5.SelectedIndex = -1;
            this.cmbContent6.DisplayMember = "Text";
            this.cmbContent6.ValueMember = "Value";
            this.cmbContent6.DataSource = new DataView(this._dataSource, "FLD_FLAG='" + this._fldFlag + "'", "", DataViewRowState.CurrentRows);
            this.cmbContent6.SelectedIndex = -1;
            // Must come after the combos are bound, because SetColumnStyleInfoIndex searches their
            // DataRowView items for the saved Values.
            this.SetControlValue();
            // The caller's SqlStr decides the starting mode. Setting the radio fires
            // rbFormula_CheckedChanged, which shows the matching panel.
            if (!string.IsNullOrEmpty(this.txtSql.Text))
            {
                this.rbSql.Checked = true;
            }
            else
            {
                this.rbFormula.Checked = true;
            }
            this._columnDt = new DataTable();
            this._columnDt.Columns.Add("Text");
            this._columnDt.Columns.Add("Value");
            // Every row is taken, whatever its flag, sorted by FLD_FLAG. Rows flagged "1" get the
            // prefix "H." and all others "B.", on both text and value. A row with Text "Qty" and
            // flag "2" therefore appears as "B.Qty".
            DataRow[] rows = this._dataSource.Select("", "FLD_FLAG");
            for (int i = 0; i < rows.Length; i++)
            {
                if (rows[i]["FLD_FLAG"].ToString() == "1")
                {
                    this._columnDt.Rows.Add(new object[] { "H." + rows[i]["Text"].ToString(), "H." + rows[i]["Value"].ToString() });
                }
                else
                {
                    this._columnDt.Rows.Add(new object[] { "B." + rows[i]["Text"].ToString(), "B." + rows[i]["Value"].ToString() });
                }
            }
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Empty or whitespace-only SQL counts as valid. Otherwise the SQL, after ChangeToNull, is
        /// run through CQueryDataHelper. A null DataSet, a DataSet with no tables, or any exception
        /// counts as a syntax error, and focus returns to the SQL box.
        /// </summary>
        private bool IsValid()
        {
            bool valid = true;
            if (this.txtSql.Text.Trim().Length > 0)
            {
                try
                {
                    CQueryDataHelper helper = new CQueryDataHelper(this.ChangeToNull(this.txtSql.Text), true);
                    using (DataSet data = helper.GetData())
                    {
                        if ((data == null) || (data.Tables.Count <= 0))
                        {
                            valid = false;
                            CMessageBox.Show(" SQL语法出错,请重新输入.");
                            this.txtSql.Focus();
                        }
                    }
                }
                catch (Exception exception)
                {
                    valid = false;
                    CMessageBox.ShowDetail("SQL语法出错,请重新输入.", CExceptionHelper.GetExceptionMessage(exception));
                    this.txtSql.Focus();
                }
            }
            return valid;
        }

        /// <summary>
        /// Handles CheckedChanged for both radios. Both panels are docked Top in the designer, so
        /// the shown one is switched to Fill to take the free space.
        /// </summary>
        private void rbFormula_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbFormula.Checked)
            {
                this.panNormal.Dock = DockStyle.Fill;
                this.panNormal.Visible = true;
                this.panSql.Visible = false;
            }
            else
            {
                this.panSql.Dock = DockStyle.Fill;
                this.panSql.Visible = true;
                this.panNormal.Visible = false;
            }
        }

        /// <summary>
        /// Intercepts ':' so it is not typed directly. It opens the column picker just below the
        /// caret and inserts the chosen value, which keeps its ':' prefix so that ChangeToNull
        /// recognises it.
        /// </summary>
        private void txtSql_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == ':')
            {
                e.Handled = true;
                using (CParameterPopForm form = new CParameterPopForm(this._columnDt))
                {
                    form.SelectedValueFormat = ":{0}";
                    Graphics graphics = base.CreateGraphics();
                    int width = this.txtSql.Width - 4;
                    // Only the text before the caret is measured. An empty prefix is measured as
                    // "A" so the popup still drops one line height below the top.
                    string text = this.txtSql.Text.Substring(0, this.txtSql.SelectionStart);
                    if (text.Length == 0)
                    {
                        text = "A";
                    }
                    SizeF size = graphics.MeasureString(text, this.txtSql.Font);
                    graphics.Dispose();
                    // Estimates the caret position in the wrapped box: x is the leftover width on
                    // the last line, and y is the line height times the number of lines. With a
                    // usable width of 348 and a measured size of 500×15, x is 152 and y is 15×2 =
                    // 30.
                    int x = ((int) size.Width) % width;
                    int y = (int) Math.Floor((double) (size.Height * Math.Ceiling((double) (size.Width / ((float) width)))));
                    // txtSql fills panSql, so its location is converted through panSql to get
                    // screen coordinates.
                    Point point = this.panSql.PointToScreen(this.txtSql.Location);
                    form.Location = new Point(point.X + x, point.Y + y);
                    // Only DialogResult.Yes inserts a value; any other close leaves the text as it
                    // was.
                    if (form.ShowDialog() == DialogResult.Yes)
                    {
                        this.txtSql.SelectedText = form.SelectedValue;
                    }
                    this.txtSql.Focus();
                    // After the picker closes, the caret goes to the end of the text, not back to
                    // where it was.
                    this.txtSql.SelectionLength = 0;
                    this.txtSql.SelectionStart = this.txtSql.TextLength;
                }
            }
        }

        /// <summary>
        /// Same as the SQL box's handler, but all colons are stripped from the inserted value. The
        /// manual formula therefore holds plain names such as "H.Qty", and GetControlValue adds
        /// colons only in front of operators.
        /// </summary>
        private void txtFormula_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == ':')
            {
                e.Handled = true;
                using (CParameterPopForm form = new CParameterPopForm(this._columnDt))
                {
                    form.SelectedValueFormat = ":{0}";
                    Graphics graphics = base.CreateGraphics();
                    int width = this.txtFormula.Width - 4;
                    string text = this.txtFormula.Text.Substring(0, this.txtFormula.SelectionStart);
                    if (text.Length == 0)
                    {
                        text = "A";
                    }
                    SizeF size = graphics.MeasureString(text, this.txtFormula.Font);
                    graphics.Dispose();
                    int x = ((int) size.Width) % width;
                    int y = (int) Math.Floor((double) (size.Height * Math.Ceiling((double) (size.Width / ((float) width)))));
                    // txtFormula sits inside cGroupBox1, so that group box converts its location
                    // to screen coordinates.
                    Point point = this.cGroupBox1.PointToScreen(this.txtFormula.Location);
                    form.Location = new Point(point.X + x, point.Y + y);
                    if (form.ShowDialog() == DialogResult.Yes)
                    {
                        this.txtFormula.SelectedText = form.SelectedValue.Replace(":", "");
                    }
                    this.txtFormula.Focus();
                    this.txtFormula.SelectionLength = 0;
                    this.txtFormula.SelectionStart = this.txtFormula.TextLength;
                }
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

        /// <summary>
        /// Encodes the formula into _formulaStr and returns false only when an operator is chosen
        /// without an operand. Manual text takes priority over the combos. With no manual text and
        /// nothing selected in cmbContent0, the result is an empty string.
        /// </summary>
        private bool GetControlValue()
        {
            this._formulaStr = string.Empty;
            if (!string.IsNullOrEmpty(this.txtFormula.Text))
            {
                // Prefixes every operator with ':', so "H.a+B.b" becomes "H.a:+B.b".
                // SetControlValue reverses this when the text contains "H." or "B.".
                this._formulaStr = this.txtFormula.Text.Replace("+", ":+").Replace("-", ":-").Replace("*", ":*").Replace("/", ":/");
            }
            else if (this.cmbContent0.SelectedItem != null)
            {
                this._formulaStr = ((DataRowView) this.cmbContent0.SelectedItem)["Value"].ToString();
                // Index 0 is the blank " " item, so only a real operator extends the chain. Each
                // step appends ":" plus the sign, then the picked row's Value or the typed text.
                // With operand A, operator "*" and typed 2, the result is "A:*2".
                if (this.cmbLinkSign1.SelectedIndex > 0)
                {
                    if (string.IsNullOrEmpty(this.cmbContent1.Text))
                    {
                        CMessageBox.Show("运算内容不能为空，请输入!");
                        this.cmbContent1.Focus();
                        return false;
                    }
                    this._formulaStr = this._formulaStr + ":" + this.cmbLinkSign1.SelectedItem.ToString();
                    if (this.cmbContent1.SelectedItem != null)
                    {
                        this._formulaStr = this._formulaStr + ((DataRowView) this.cmbContent1.SelectedItem)["Value"].ToString();
                    }
                    else
                    {
                        // The operand combos other than cmbContent0 are not drop-down lists, so a
                        // typed constant with no matching row is kept as it stands.
                        this._formulaStr = this._formulaStr + this.cmbContent1.Text;
                    }
                }
                if (this.cmbLinkSign2.SelectedIndex > 0)
                {
                    if (string.IsNullOrEmpty(this.cmbContent2.Text))
                    {
                        CMessageBox.Show("运算内容不能为空，请输入!");
                        this.cmbContent2.Focus();
                        return false;
                    }
                    this._formulaStr = this._formulaStr + ":" + this.cmbLinkSign2.SelectedItem.ToString();
                    if (this.cmbContent2.SelectedItem != null)
                    {
                        this._formulaStr = this._formulaStr + ((DataRowView) this.cmbContent2.SelectedItem)["Value"].ToString();
                    }
                    else
                    {
                        this._formulaStr = this._formulaStr + this.cmbContent2.Text;
                    }
                }
                if (this.cmbLinkSign3.SelectedIndex > 0)
                {
                    if (string.IsNullOrEmpty(this.cmbContent3.Text))
                    {
                        CMessageBox.Show("运算内容不能为空，请输入!");
                        this.cmbContent3.Focus();
                        return false;
                    }
                    this._formulaStr = this._formulaStr + ":" + this.cmbLinkSign3.SelectedItem.ToString();
                    if (this.cmbContent3.SelectedItem != null)
                    {
                        this._formulaStr = this._formulaStr + ((DataRowView) this.cmbContent3.SelectedItem)["Value"].ToString();
                    }
                    else
                    {
                        this._formulaStr = this._formulaStr + this.cmbContent3.Text;
                    }
                }
                if (this.cmbLinkSign4.SelectedIndex > 0)
                {
                    if (string.IsNullOrEmpty(this.cmbContent4.Text))
                    {
                        CMessageBox.Show("运算内容不能为空，请输入!");
                        this.cmbContent4.Focus();
                        return false;
                    }
                    this._formulaStr = this._formulaStr + ":" + this.cmbLinkSign4.SelectedItem.ToString();
                    if (this.cmbContent4.SelectedItem != null)
                    {
                        this._formulaStr = this._formulaStr + ((DataRowView) this.cmbContent4.SelectedItem)["Value"].ToString();
                    }
                    else
                    {
                        this._formulaStr = this._formulaStr + this.cmbContent4.Text;
                    }
                }
                if (this.cmbLinkSign5.SelectedIndex > 0)
                {
                    if (string.IsNullOrEmpty(this.cmbContent5.Text))
                    {
                        CMessageBox.Show("运算内容不能为空，请输入!");
                        this.cmbContent5.Focus();
                        return false;
                    }
                    this._formulaStr = this._formulaStr + ":" + this.cmbLinkSign5.SelectedItem.ToString();
                    if (this.cmbContent5.SelectedItem != null)
                    {
                        this._formulaStr = this._formulaStr + ((DataRowView) this.cmbContent5.SelectedItem)["Value"].ToString();
                    }
                    else
                    {
                        this._formulaStr = this._formulaStr + this.cmbContent5.Text;
                    }
                }
                if (this.cmbLinkSign6.SelectedIndex > 0)
                {
                    if (string.IsNullOrEmpty(this.cmbContent6.Text))
                    {
                        CMessageBox.Show("运算内容不能为空，请输入!");
                        this.cmbContent6.Focus();
                        return false;
                    }
                    this._formulaStr = this._formulaStr + ":" + this.cmbLinkSign6.SelectedItem.ToString();
                    if (this.cmbContent6.SelectedItem != null)
                    {
                        this._formulaStr = this._formulaStr + ((DataRowView) this.cmbContent6.SelectedItem)["Value"].ToString();
                    }
                    else
                    {
                        this._formulaStr = this._formulaStr + this.cmbContent6.Text;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the layout. The outer panel holds the mode radios at the top, the button bar at
        /// the bottom, and a middle panel where panNormal (seven operand rows plus the manual box)
        /// and panSql are stacked. The operator combos offer " ", "+", "-", "*" and "/" in that
        /// order.
        /// </summary>
        private void InitializeComponent()
        {
            this.cPanel4 = new CPanel();
            this.cPanel3 = new CPanel();
            this.cLine1 = new CLine();
            this.panSql = new CPanel();
            this.txtSql = new CTextBox();
            this.panNormal = new CPanel();
            this.cGroupBox1 = new CGroupBox();
            this.txtFormula = new CTextBox();
            this.cmbLinkSign6 = new CComboBox();
            this.cmbContent6 = new CComboBox();
            this.cmbLinkSign1 = new CComboBox();
            this.cmbLinkSign2 = new CComboBox();
            this.cmbLinkSign3 = new CComboBox();
            this.cmbLinkSign4 = new CComboBox();
            this.cmbLinkSign5 = new CComboBox();
            this.cmbContent5 = new CComboBox();
            this.cmbContent4 = new CComboBox();
            this.cmbContent3 = new CComboBox();
            this.cmbContent2 = new CComboBox();
            this.cmbContent1 = new CComboBox();
            this.cmbContent0 = new CComboBox();
            this.cPanel2 = new CPanel();
            this.gbContent = new CGroupBox();
            this.rbSql = new CRadioButton();
            this.rbFormula = new CRadioButton();
            this.cPanel1 = new CPanel();
            this.btnReset = new CButtonXP();
            this.btnCancel = new CButtonXP();
            this.btnEnter = new CButtonXP();
            this.cPanel4.SuspendLayout();
            this.cPanel3.SuspendLayout();
            this.panSql.SuspendLayout();
            this.panNormal.SuspendLayout();
            this.cGroupBox1.SuspendLayout();
            this.gbContent.SuspendLayout();
            this.cPanel1.SuspendLayout();
            base.SuspendLayout();
            this.cPanel4.BackColor = Color.FromArgb(0xf1, 0xf1, 0xf1);
            this.cPanel4.BorderStyle = BorderStyle.FixedSingle;
            this.cPanel4.Controls.Add(this.cPanel3);
            this.cPanel4.Controls.Add(this.cPanel2);
            this.cPanel4.Controls.Add(this.gbContent);
            this.cPanel4.Controls.Add(this.cPanel1);
            this.cPanel4.Dock = DockStyle.Fill;
            this.cPanel4.Location = new Point(0, 0);
            this.cPanel4.Name = "cPanel4";
            this.cPanel4.Size = new Size(0x162, 0x16b);
            this.cPanel4.TabIndex = 3;
            this.cPanel3.BackColor = Color.FromArgb(0xf1, 0xf1, 0xf1);
            this.cPanel3.Controls.Add(this.cLine1);
            this.cPanel3.Controls.Add(this.panSql);
            this.cPanel3.Controls.Add(this.panNormal);
            this.cPanel3.Dock = DockStyle.Fill;
            this.cPanel3.Location = new Point(0, 0x30);
            this.cPanel3.Name = "cPanel3";
            this.cPanel3.Size = new Size(352, 0x117);
            this.cPanel3.TabIndex = 2;
            this.cLine1.Dock = DockStyle.Bottom;
            this.cLine1.Location = new Point(0, 0x115);
            this.cLine1.Name = "cLine1";
            this.cLine1.Size = new Size(352, 2);
            this.cLine1.TabIndex = 7;
            this.cLine1.Text = "cLine1";
            this.panSql.BackColor = Color.FromArgb(0xf1, 0xf1, 0xf1);
            this.panSql.Controls.Add(this.txtSql);
            this.panSql.Dock = DockStyle.Top;
            this.panSql.Location = new Point(0, 0x11a);
            this.panSql.Name = "panSql";
            this.panSql.Size = new Size(352, 0x23);
            this.panSql.TabIndex = 6;
            this.txtSql.BorderColor = Color.Empty;
            this.txtSql.Dock = DockStyle.Fill;
            this.txtSql.Enter2Tab = true;
            this.txtSql.FormatNullText = true;
            this.txtSql.Location = new Point(0, 0);
            this.txtSql.Multiline = true;
            this.txtSql.Name = "txtSql";
            this.txtSql.Size = new Size(352, 0x23);
            this.txtSql.TabIndex = 0;
            this.txtSql.KeyPress += new KeyPressEventHandler(this.txtSql_KeyPress);
            this.panNormal.BackColor = Color.FromArgb(0xf1, 0xf1, 0xf1);
            this.panNormal.Controls.Add(this.cGroupBox1);
            this.panNormal.Controls.Add(this.cmbLinkSign6);
            this.panNormal.Controls.Add(this.cmbContent6);
            this.panNormal.Controls.Add(this.cmbLinkSign1);
            this.panNormal.Controls.Add(this.cmbLinkSign2);
            this.panNormal.Controls.Add(this.cmbLinkSign3);
            this.panNormal.Controls.Add(this.cmbLinkSign4);
            this.panNormal.Controls.Add(this.cmbLinkSign5);
            this.panNormal.Controls.Add(this.cmbContent5);
            this.panNormal.Controls.Add(this.cmbContent4);
            this.panNormal.Controls.Add(this.cmbContent3);
            this.panNormal.Controls.Add(this.cmbContent2);
            this.panNormal.Controls.Add(this.cmbContent1);
            this.panNormal.Controls.Add(this.cmbContent0);
            this.panNormal.Dock = DockStyle.Top;
            this.panNormal.Location = new Point(0, 0);
            this.panNormal.Name = "panNormal";
            this.panNormal.Size = new Size(352, 0x11a);
            this.panNormal.TabIndex = 0;
            this.cGroupBox1.Controls.Add(this.txtFormula);
            this.cGroupBox1.Location = new Point(8, 0xac);
            this.cGroupBox1.Name = "cGroupBox1";
            this.cGroupBox1.Size = new Size(0x13f, 100);
            this.cGroupBox1.TabIndex = 13;
            this.cGroupBox1.TabStop = false;
            this.cGroupBox1.Text = "手工输入";
            this.txtFormula.BorderColor = Color.Empty;
            this.txtFormula.Dock = DockStyle.Fill;
            this.txtFormula.Enter2Tab = true;
            this.txtFormula.FormatNullText = true;
            this.txtFormula.Location = new Point(3, 0x12);
            this.txtFormula.Multiline = true;
            this.txtFormula.Name = "txtFormula";
            this.txtFormula.Size = new Size(0x139, 0x4f);
            this.txtFormula.TabIndex = 1;
            this.txtFormula.KeyPress += new KeyPressEventHandler(this.txtFormula_KeyPress);
            this.cmbLinkSign6.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbLinkSign6.Items.AddRange(new object[] { " ", "+", "-", "*", "/" });
            this.cmbLinkSign6.Location = new Point(8, 0x90);
            this.cmbLinkSign6.Name = "cmbLinkSign6";
            this.cmbLinkSign6.Size = new Size(0x3f, 0x18);
            this.cmbLinkSign6.TabIndex = 11;
            this.cmbLinkSign6.SelectedIndexChanged += new EventHandler(this.cmbLinkSign6_SelectedIndexChanged);
            this.cmbContent6.Location = new Point(0x48, 0x90);
            this.cmbContent6.Name = "cmbContent6";
            this.cmbContent6.Size = new Size(0xff, 0x18);
            this.cmbContent6.TabIndex = 12;
            this.cmbLinkSign1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbLinkSign1.Items.AddRange(new object[] { " ", "+", "-", "*", "/" });
            this.cmbLinkSign1.Location = new Point(8, 0x18);
            this.cmbLinkSign1.Name = "cmbLinkSign1";
            this.cmbLinkSign1.Size = new Size(0x3f, 0x18);
            this.cmbLinkSign1.TabIndex = 1;
            this.cmbLinkSign1.SelectedIndexChanged += new EventHandler(this.cmbLinkSign1_SelectedIndexChanged);
            this.cmbLinkSign2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbLinkSign2.Items.AddRange(new object[] { " ", "+", "-", "*", "/" });
            this.cmbLinkSign2.Location = new Point(8, 0x30);
            this.cmbLinkSign2.Name = "cmbLinkSign2";
            this.cmbLinkSign2.Size = new Size(0x3f, 0x18);
            this.cmbLinkSign2.TabIndex = 3;
            this.cmbLinkSign2.SelectedIndexChanged += new EventHandler(this.cmbLinkSign2_SelectedIndexChanged);
            this.cmbLinkSign3.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbLinkSign3.Items.AddRange(new object[] { " ", "+", "-", "*", "/" });
            this.cmbLinkSign3.Location = new Point(8, 0x48);
            this.cmbLinkSign3.Name = "cmbLinkSign3";
            this.cmbLinkSign3.Size = new Size(0x3f, 0x18);
            this.cmbLinkSign3.TabIndex = 5;
            this.cmbLinkSign3.SelectedIndexChanged += new EventHandler(this.cmbLinkSign3_SelectedIndexChanged);
            this.cmbLinkSign4.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbLinkSign4.Items.AddRange(new object[] { " ", "+", "-", "*", "/" });
            this.cmbLinkSign4.Location = new Point(8, 0x60);
            this.cmbLinkSign4.Name = "cmbLinkSign4";
            this.cmbLinkSign4.Size = new Size(0x3f, 0x18);
            this.cmbLinkSign4.TabIndex = 7;
            this.cmbLinkSign4.SelectedIndexChanged += new EventHandler(this.cmbLinkSign4_SelectedIndexChanged);
            this.cmbLinkSign5.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbLinkSign5.Items.AddRange(new object[] { " ", "+", "-", "*", "/" });
            this.cmbLinkSign5.Location = new Point(8, 120);
            this.cmbLinkSign5.Name = "cmbLinkSign5";
            this.cmbLinkSign5.Size = new Size(0x3f, 0x18);
            this.cmbLinkSign5.TabIndex = 9;
            this.cmbLinkSign5.SelectedIndexChanged += new EventHandler(this.cmbLinkSign5_SelectedIndexChanged);
            this.cmbContent5.Location = new Point(0x48, 120);
            this.cmbContent5.Name = "cmbContent5";
            this.cmbContent5.Size = new Size(0xff, 0x18);
            this.cmbContent5.TabIndex = 10;
            this.cmbContent5.SelectedIndexChanged += new EventHandler(this.cmbContent5_SelectedIndexChanged);
            this.cmbContent4.Location = new Point(0x48, 0x60);
            this.cmbContent4.Name = "cmbContent4";
            this.cmbContent4.Size = new Size(0xff, 0x18);
            this.cmbContent4.TabIndex = 8;
            this.cmbContent4.SelectedIndexChanged += new EventHandler(this.cmbContent4_SelectedIndexChanged);
            this.cmbContent3.Location = new Point(0x48, 0x48);
            this.cmbContent3.Name = "cmbContent3";
            this.cmbContent3.Size = new Size(0xff, 0x18);
            this.cmbContent3.TabIndex = 6;
            this.cmbContent3.SelectedIndexChanged += new EventHandler(this.cmbContent3_SelectedIndexChanged);
            this.cmbContent2.Location = new Point(0x48, 0x30);
            this.cmbContent2.Name = "cmbContent2";
            this.cmbContent2.Size = new Size(0xff, 0x18);
            this.cmbContent2.TabIndex = 4;
            this.cmbContent2.SelectedIndexChanged += new EventHandler(this.cmbContent2_SelectedIndexChanged);
            this.cmbContent1.Location = new Point(0x48, 0x18);
            this.cmbContent1.Name = "cmbContent1";
            this.cmbContent1.Size = new Size(0xff, 0x18);
            this.cmbContent1.TabIndex = 2;
            this.cmbContent1.SelectedIndexChanged += new EventHandler(this.cmbContent1_SelectedIndexChanged);
            this.cmbContent0.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbContent0.Location = new Point(0x48, 0);
            this.cmbContent0.Name = "cmbContent0";
            this.cmbContent0.Size = new Size(0xff, 0x18);
            this.cmbContent0.TabIndex = 0;
            this.cmbContent0.SelectedIndexChanged += new EventHandler(this.cmbContent0_SelectedIndexChanged);
            this.cPanel2.BackColor = Color.FromArgb(0xf1, 0xf1, 0xf1);
            this.cPanel2.Dock = DockStyle.Top;
            this.cPanel2.Location = new Point(0, 0x2f);
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.Size = new Size(352, 1);
            this.cPanel2.TabIndex = 1;
            this.gbContent.Controls.Add(this.rbSql);
            this.gbContent.Controls.Add(this.rbFormula);
            this.gbContent.Dock = DockStyle.Top;
            this.gbContent.Location = new Point(0, 0);
            this.gbContent.Name = "gbContent";
            this.gbContent.Size = new Size(352, 0x2f);
            this.gbContent.TabIndex = 5;
            this.gbContent.TabStop = false;
            this.gbContent.Text = "计算方式";
            this.rbSql.Location = new Point(0xd3, 0x10);
            this.rbSql.Name = "rbSql";
            this.rbSql.Padding = new Padding(3, 0, 0, 0);
            this.rbSql.Size = new Size(0x6c, 0x18);
            this.rbSql.TabIndex = 8;
            this.rbSql.Text = "自定义SQL";
            this.rbSql.UseCompatibleTextRendering = true;
            this.rbSql.UseVisualStyleBackColor = true;
            this.rbSql.CheckedChanged += new EventHandler(this.rbFormula_CheckedChanged);
            this.rbFormula.Location = new Point(0x4c, 0x10);
            this.rbFormula.Name = "rbFormula";
            this.rbFormula.Padding = new Padding(3, 0, 0, 0);
            this.rbFormula.Size = new Size(0x6d, 0x18);
            this.rbFormula.TabIndex = 7;
            this.rbFormula.Text = "计算公式";
            this.rbFormula.UseCompatibleTextRendering = true;
            this.rbFormula.UseVisualStyleBackColor = true;
            this.rbFormula.CheckedChanged += new EventHandler(this.rbFormula_CheckedChanged);
            this.cPanel1.BackColor = Color.FromArgb(0xf1, 0xf1, 0xf1);
            this.cPanel1.Controls.Add(this.btnReset);
            this.cPanel1.Controls.Add(this.btnCancel);
            this.cPanel1.Controls.Add(this.btnEnter);
            this.cPanel1.Dock = DockStyle.Bottom;
            this.cPanel1.Location = new Point(0, 0x147);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new Size(352, 0x22);
            this.cPanel1.TabIndex = 0;
            this.btnReset.AdjustImageLocation = new Point(0, 0);
            this.btnReset.Location = new Point(0xe4, 4);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new Size(0x55, 0x18);
            this.btnReset.TabIndex = 2;
            this.btnReset.Text = "清空";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new EventHandler(this.btnReset_Click);
            this.btnCancel.AdjustImageLocation = new Point(0, 0);
            this.btnCancel.Location = new Point(0x8d, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x55, 0x18);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Esc取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnEnter.AdjustImageLocation = new Point(0, 0);
            this.btnEnter.BtnStyle = XPStyle.Default;
            this.btnEnter.Location = new Point(0x36, 4);
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Size = new Size(0x55, 0x18);
            this.btnEnter.TabIndex = 0;
            this.btnEnter.Text = "F8确定";
            this.btnEnter.UseVisualStyleBackColor = true;
            this.btnEnter.Click += new EventHandler(this.btnEnter_Click);
            base.AutoScaleMode = AutoScaleMode.Inherit;
            base.ClientSize = new Size(0x162, 0x16b);
            base.Controls.Add(this.cPanel4);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = "DefineFormula";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "";
            base.Load += new EventHandler(this.DefineFormula_Load);
            this.cPanel4.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            this.panSql.ResumeLayout(false);
            this.panSql.PerformLayout();
            this.panNormal.ResumeLayout(false);
            this.cGroupBox1.ResumeLayout(false);
            this.cGroupBox1.PerformLayout();
            this.gbContent.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Restores one operand combo. null disables and blanks it. Any other value enables it and
        /// selects the row whose Value matches. If nothing matches and the value is not empty, it
        /// is put in as typed text, as for a constant.
        /// </summary>
        private void SetColumnStyleInfoIndex(ComboBox ctrl, string value)
        {
            ctrl.SelectedIndex = -1;
            ctrl.Enabled = false;
            if (value != null)
            {
                ctrl.Enabled = true;
                for (int i = 0; i < ctrl.Items.Count; i++)
                {
                    DataRowView view = (DataRowView) ctrl.Items[i];
                    if (view["Value"].ToString().Equals(value))
                    {
                        ctrl.SelectedIndex = i;
                        break;
                    }
                }
                if ((ctrl.SelectedIndex == -1) && (value.Length > 0))
                {
                    ctrl.Text = value;
                }
            }
            else
            {
                ctrl.SelectedIndex = -1;
                ctrl.Text = "";
            }
        }

        /// <summary>
        /// Decodes _formulaStr into the controls. A formula containing "H." or "B." came from the
        /// manual box and is shown there with the operator colons removed. Otherwise it is split
        /// into operands and operators for the combos.
        /// </summary>
        private void SetControlValue()
        {
            string[] arrStr = new string[7];
            string[] arrOpr = new string[6];
            string formulaStr = this._formulaStr;
            // Tested on _formulaStr, so a formula that mentions a prefixed column always goes back
            // to the manual box rather than the combos.
            if ((this._formulaStr.IndexOf("H.") >= 0) || (this._formulaStr.IndexOf("B.") >= 0))
            {
                this.txtFormula.Text = formulaStr.Replace(":+", "+").Replace(":-", "-").Replace(":*", "*").Replace(":/", "/");
            }
            else
            {
                // Without any ":" operator the whole string is the single first operand, and the
                // remaining entries stay null.
                if (((formulaStr.IndexOf(":+") >= 0) || (formulaStr.IndexOf(":-") >= 0)) || ((formulaStr.IndexOf(":*") >= 0) || (formulaStr.IndexOf(":/") >= 0)))
                {
                    CKeyHelper.SplitContentToArrayForArithmetic(formulaStr, arrStr, arrOpr);
                }
                else
                {
                    arrStr[0] = formulaStr;
                }
                // Array entries left null disable the matching operand and operator combos, so
                // only the used part of the chain is enabled.
                this.SetColumnStyleInfoIndex(this.cmbContent0, arrStr[0]);
                this.SetColumnStyleInfoIndex(this.cmbContent1, arrStr[1]);
                this.SetColumnStyleInfoIndex(this.cmbContent2, arrStr[2]);
                this.SetColumnStyleInfoIndex(this.cmbContent3, arrStr[3]);
                this.SetColumnStyleInfoIndex(this.cmbContent4, arrStr[4]);
                this.SetColumnStyleInfoIndex(this.cmbContent5, arrStr[5]);
                this.SetColumnStyleInfoIndex(this.cmbContent6, arrStr[6]);
                this.SetLinkSignIndex(this.cmbLinkSign1, arrOpr[0]);
                this.SetLinkSignIndex(this.cmbLinkSign2, arrOpr[1]);
                this.SetLinkSignIndex(this.cmbLinkSign3, arrOpr[2]);
                this.SetLinkSignIndex(this.cmbLinkSign4, arrOpr[3]);
                this.SetLinkSignIndex(this.cmbLinkSign5, arrOpr[4]);
                this.SetLinkSignIndex(this.cmbLinkSign6, arrOpr[5]);
            }
        }

        /// <summary>
        /// Restores one operator combo by matching the item text exactly. null leaves it disabled
        /// with nothing selected, and an unknown sign leaves it enabled with nothing selected.
        /// </summary>
        private void SetLinkSignIndex(ComboBox ctrl, string value)
        {
            ctrl.SelectedIndex = -1;
            ctrl.Enabled = false;
            if (value != null)
            {
                ctrl.Enabled = true;
                for (int i = 0; i < ctrl.Items.Count; i++)
                {
                    if (ctrl.Items[i].ToString().Equals(value))
                    {
                        ctrl.SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Set by the caller before ShowDialog to preload the formula, and read after OK in the
        /// colon-prefixed form built by GetControlValue.
        /// </summary>
        public string FormulaStr
        {
            get
            {
                return this._formulaStr;
            }
            set
            {
                this._formulaStr = value;
            }
        }

        /// <summary>
        /// Reads and writes the SQL box directly. After OK in formula mode it is empty, because
        /// btnEnter_Click clears it.
        /// </summary>
        public string SqlStr
        {
            get
            {
                return this.txtSql.Text;
            }
            set
            {
                this.txtSql.Text = value;
            }
        }
    }
}
