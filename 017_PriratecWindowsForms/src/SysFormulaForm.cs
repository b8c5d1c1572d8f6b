/*
 * Builds one balance-fetch expression from the dialog's controls and either returns it as the
 * whole formula or splices it into an existing one. The caller first loads the dialog through the
 * two SetFormula overloads: one takes the list of existing expressions, the other the expression
 * being edited. When the user presses btnSub, btnSub_Click calls the parameterless SetFormula.
 * That method validates the input, assembles text shaped as code[filters] and records every choice
 * in m_param. The final text is left in Result with a "$=" prefix, and m_param is read back
 * through Cal_Param. Change handlers keep visibility, lookup windows and the debit/credit
 * checkboxes consistent while the user edits.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Text;

using Priratec.Global;			    //TabPageItem
using CommonVar = Priratec.Common.CommonVar;		//CommonVar
using Priratec.Design.Windows;		

namespace Priratec.Windows.Forms
{
	/// <summary>
	/// SysFormulaForm 
	/// </summary>
	public class SysFormulaForm : Priratec.Windows.Forms.CForm
	{
        /// <summary>
        /// Expressions shown in lstFormula. Entry i of the list pairs with combo item i+1, because
        /// item 0 is the leading "new" entry.
        /// </summary>
        private List<Priratec.Windows.Forms.CalculateParam> ListCP=null;
        /// <summary>
        /// Expression passed to SetFormula(CalculateParam). Its BaseText is the whole formula that
        /// append mode extends, so append mode needs this set before btnSub is pressed.
        /// </summary>
        private CalculateParam Cp;
        /// <summary>
        /// Created fresh on every btnSub click and filled by SetFormula(); it is exposed read-only
        /// through Cal_Param.
        /// </summary>
        private CalculateParam m_param;
        /// <summary>
        /// Final formula text for the caller to read after the dialog returns OK; it stays empty
        /// when SetFormula() bails out early.
        /// </summary>
        public string Result;
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbYs;
        private System.Windows.Forms.RadioButton rbQm;
        private System.Windows.Forms.RadioButton rbLj;
        private System.Windows.Forms.RadioButton rbBq;
        private System.Windows.Forms.RadioButton rbQc;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Panel panel1;
        private Priratec.Windows.Forms.CButtonXP btnSub;
        private Priratec.Windows.Forms.CTextBox4Button txtCompNo;
        private System.Windows.Forms.RadioButton rbOthComp;
        private System.Windows.Forms.RadioButton rbCurrComp;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox chkIsAccn;
        private System.Windows.Forms.GroupBox groupBox3;
        private Priratec.Windows.Forms.CTextBox4Button txtCurID;
        private System.Windows.Forms.Label lbCur;
        private System.Windows.Forms.Label cLabel1;
        private Priratec.Windows.Forms.CTextBox4Button txtAccNoE;
        private Priratec.Windows.Forms.CTextBox4Button txtAccNoB;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton rbAmtnF;
        private System.Windows.Forms.RadioButton rbAmtnZ;
        private System.Windows.Forms.RadioButton rbAmtnOld;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.ComboBox lstAccName;
        private System.Windows.Forms.Label lbAccnName;
        private System.Windows.Forms.CheckBox chkShowSub;
        private System.Windows.Forms.CheckBox chkCur;
        private System.Windows.Forms.CheckBox chkC;
        private System.Windows.Forms.CheckBox chkD;
        private System.Windows.Forms.GroupBox groupBox6;
        private Priratec.Windows.Forms.CTextBox4Button txtReason;
        private System.Windows.Forms.RadioButton rbReason;
        private System.Windows.Forms.Label cLabel3;
        private Priratec.Windows.Forms.CTextBox4Button txtObjNoE;
        private Priratec.Windows.Forms.CTextBox4Button txtObjNoB;
        private System.Windows.Forms.RadioButton rbObj;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Label cLabel4;
        private System.Windows.Forms.Label lbAddYear;
        private System.Windows.Forms.TextBox txtAddYear;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.CheckBox chkSubDep;
        private Priratec.Windows.Forms.CTextBox4Button txtDep;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.ComboBox lstFormula;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.RadioButton rbChu;
        private System.Windows.Forms.RadioButton rbMu;
        private System.Windows.Forms.RadioButton rbCut;
        private System.Windows.Forms.RadioButton rbIn;
        private System.Windows.Forms.RadioButton rbAdd;
        private System.Windows.Forms.RadioButton rbReplace;
        private System.Windows.Forms.ComboBox txtSelMonth;
        private RadioButton rb_jskm;
        private RadioButton rb_accn;
        /// <summary>
        /// 新建
        /// </summary>
        public bool isReplace
        {
            get { return this.rbReplace.Checked; }
        }
        /// <summary>
        /// 相加减系数
        /// </summary>
        public string AddCode
        {
            // Operator that joins the new expression onto Cp.BaseText in append mode. rbChu has no
            // test of its own, so it falls through to "/".
            get
            {
                if (this.rbReplace.Checked) return "";
                if (this.rbIn.Checked) return "+";
                if (this.rbCut.Checked) return "-";
                if (this.rbMu.Checked) return "*";
                return "/";
            }
        }
		public SysFormulaForm()
		{
			InitializeComponent();
		}
        /// <summary>
        /// Rebuilds the combo with a "new" entry first, followed by the text of each non-empty
        /// expression. Setting index 0 after the Clear raises SelectedIndexChanged, which makes
        /// panel3 visible.
        /// </summary>
        public void SetFormula(List<Priratec.Windows.Forms.CalculateParam> lscp)
        {
            ListCP = lscp.FindAll(delegate(CalculateParam x) { return x.Text.Length > 0; });
            lstFormula.Items.Clear();
            lstFormula.Items.Add(CommonVar.ResourceCenter.ResourceManager["COMMON.BUTTON.NEW"]);
            foreach (CalculateParam p in ListCP)
            {
                lstFormula.Items.Add(p.Text);
            }
            // This is always true once the "new" entry has been added.
            if(lstFormula.Items.Count > 0)
            {
                this.groupBox9.Visible = true;
                lstFormula.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Copies a stored expression back into the controls. It is the inverse of the state that
        /// SetFormula() writes into m_param.
        /// </summary>
        public void SetFormula(Priratec.Windows.Forms.CalculateParam cp)
        {
            Cp = cp;
            // Editing a listed expression replaces it inside its base text whatever mode is
            // chosen, so the replace/append choice is hidden.
            if (lstFormula.SelectedIndex > 0) this.panel3.Visible = false;
            else this.panel3.Visible = true;
            Priratec.Windows.Forms.CalculateType ct = cp.Type;
            // BQ, FS and XJ restore rbBq, and LJ and XK both restore rbLj. Any other type leaves
            // the current radio as it is.
            switch (ct)
            {
                case CalculateType.QC:
                    this.rbQc.Checked = true;
                    break;
                case CalculateType.BQ:
                case CalculateType.FS:
                case CalculateType.XJ:
                    this.rbBq.Checked = true;
                    break;
                case CalculateType.LJ:
                case CalculateType.XK:
                    this.rbLj.Checked = true;
                    break;
                case CalculateType.QM:
                    this.rbQm.Checked = true;
                    break;
                case CalculateType.YS:
                    this.rbYs.Checked = true;
                    break;
            }
            if (!string.IsNullOrEmpty(cp.CompNo) && cp.CompNo != Priratec.Global.LoginUserHelper.COMPNO)
            {
                this.rbOthComp.Checked = true;
                txtCompNo.Text = cp.CompNo;
            }
            else this.rbCurrComp.Checked = true;
            txtAccNoB.Text = cp.AccNoB;
            txtAccNoE.Text = cp.AccNoE;
            // Range mode follows the saved flag, or is switched on when an end account was saved.
            this.chkIsAccn.Checked = cp.IsAccn == "T" || txtAccNoE.Text.Length > 0;
            txtCurID.Text = cp.CurId;
         // Anything other than "2" or "3", including null, falls back to rbAmtnOld.
         switch(cp.AmtnType)
            {
                case "2":
                    rbAmtnZ.Checked = true;
                    break;
                case "3":
                    rbAmtnF.Checked = true;
                    break;
                default:
                    rbAmtnOld.Checked = true;
                    break;
            }
            this.chkC.Checked = cp.IsC == "T";
            this.chkD.Checked = cp.IsD == "T";
            if (cp.ObjNoB != null && cp.ObjNoB.Length > 0)
            {
                this.rbObj.Checked = true;
                txtObjNoB.Text = cp.ObjNoB;
                txtObjNoE.Text = cp.ObjNoE;
            }
            if (cp.Reason != null && cp.Reason.Length > 0)
            {
                this.rbReason.Checked = true;
                txtReason.Text = cp.Reason;
            }
            this.chkSubDep.Checked = cp.IsDepSub == "T";
            txtDep.Text = cp.Dep;
            txtSelMonth.Text = cp.SelMonth;
            txtAddYear.Text = cp.AddYear;
            this.chkCur.Checked = cp.IsCur == "T";
            this.rb_jskm.Checked = cp.IsJSKM == "T";
            this.rb_accn.Checked= cp.IsJSKM != "T";
            this.chkShowSub.Checked = cp.IsAccnSub == "T";
            int showAccn;
            if (int.TryParse(cp.ShowAccn, out showAccn)) this.lstAccName.SelectedIndex = showAccn;

        }
        public CalculateParam Cal_Param
        {
            get { return m_param; }
        }
        private void SysFormulaForm_Load(object sender, System.EventArgs e)
        {
            this.rbReplace.Checked = true;
            
        }
        /// <summary>
        /// A reason filter with no reason text stops here before anything is built. Exceptions
        /// thrown by SetFormula() are shown as messages and leave DialogResult unset, so the dialog
        /// stays open.
        /// </summary>
        private void btnSub_Click(object sender, System.EventArgs e)
        {
            if (this.rbReason.Checked && this.txtReason.Text.Length == 0) { Priratec.Windows.Forms.CMessageBox.Show(CommonVar.ResourceCenter.ResourceManager["INV.SPECIALRPT.NOREASONERR"]); return; }
            StringBuilder sub = new StringBuilder();
            try
            {
                m_param = new CalculateParam(); 
                // Starts from the login company. SetFormula() overwrites this when another company
                // is chosen.
                m_param.CompNo = Priratec.Global.LoginUserHelper.COMPNO;
                Result = SetFormula();
                // Replaces every occurrence of the old expression text in its base formula. For
                // example, base "$=QC[1001]+QM[1002]" with old text "QM[1002]" and new "QM[1003]"
                // gives "$=QC[1001]+QM[1003]".
                if (lstFormula.SelectedIndex > 0)
                {
                    CalculateParam cp = ListCP[lstFormula.SelectedIndex - 1];
                    Result = cp.BaseText.Replace(cp.Text, Result);
                }
                else if (!this.isReplace)
                {
                    // Append mode: base "$=QC[1001]" with AddCode "-" and new "QM[1002]" gives
                    // "$=QC[1001]-QM[1002]". The result is also stored back into Cp.BaseText.
                    Result = Cp.BaseText + AddCode + Result;
                   Cp.BaseText =  Result;
                    
                }
                // Adds the prefix only once and never to an empty result.
                if (Result.Length > 0 && !(Result.StartsWith("$=")))
                    Result = "$=" + Result;
                this.DialogResult = DialogResult.OK;

                groupBox9.Visible = false;
            }
            catch (Exception ex)
            {
                Priratec.Windows.Forms.CMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Returns the expression as qc[company, object or reason filter, account, debit/credit
        /// flag, comma-separated options]. It also fills m_param, so m_param must already exist, as
        /// btnSub_Click ensures.
        /// </summary>
        public string SetFormula()
        {

            // An account is required: the begin account outside range mode, or at least one of
            // begin and end in range mode. A range with only an end account passes this check.
            if ((this.chkIsAccn.Checked == false && string.IsNullOrEmpty(txtAccNoB.Text)) || (this.chkIsAccn.Checked == true && string.IsNullOrEmpty(txtAccNoB.Text) && string.IsNullOrEmpty(txtAccNoE.Text)))
            {
                if (string.IsNullOrEmpty(txtAccNoB.Text))
                    throw new Exception(CommonVar.ResourceCenter.ResourceManager["UNKNOWN.DRPACCN.NOTNULL"]);
                else if (this.rbReason.Visible && this.rbReason.Checked && string.IsNullOrEmpty(txtReason.Text))
                    throw new Exception(CommonVar.ResourceCenter.ResourceManager["INV.SPECIALRPT.NOREASONERR"]);
                else if (string.IsNullOrEmpty(txtSelMonth.Text) && Math.Abs(Convert.ToInt32(txtSelMonth.Text)) > 12)
                {
                    txtSelMonth.Focus();
                    return "";
                }
            }
            // Choosing another company requires its number.
            if (this.rbOthComp.Checked)
            {
                if (string.IsNullOrEmpty(txtCompNo.Text))
                    throw new Exception("其它帐套不能为空!");
                else if (CheckExistsDB("DB_" + txtCompNo.Text) == false)
                    throw new Exception("其它帐套不存在!");
            }
            string qc = string.Empty;
            string curr = string.Empty;
            string amt = string.Empty;
            string dep = string.Empty;
            string accnCond = string.Empty;
            string month = string.Empty;
            string dcFlag = string.Empty;
            string comp = string.Empty;
            string objCond = string.Empty;

            string accnCond2 = string.Empty;
            string subject = string.Empty;

            //科目类型
            if (this.rbQc.Checked)
            {
                this.m_param.Type = CalculateType.QC;
                qc = "QC";
            }
            else if (this.rbBq.Checked)
            {
                this.m_param.Type = CalculateType.BQ;
                if (this.rbObj.Checked)
                    qc = "FS";
                else qc = "XJ";
            }
            else if (this.rbLj.Checked)
            {
                this.m_param.Type = CalculateType.LJ;
                if (this.rbObj.Checked)
                    qc = "LJ";
                else qc = "XK";
            }
            else if (this.rbQm.Checked)
            {
                this.m_param.Type = CalculateType.QM;
                qc = "QM";
            }
            else if (rbYs.Checked)
            {
                this.m_param.Type = CalculateType.YS;
                qc = "YS";
            }
            // Suffixes are added in a fixed order, so "XJ" with chkCur and rb_jskm becomes "XJWX".
            // The later IndexOf("XJ") tests still match that.
            qc = this.chkCur.Checked ? qc + "W" : qc; //本位币取数
            qc = this.rb_jskm.Checked ? qc + "X" : qc;//检索科目
            //货币性
            if (this.rbAmtnOld.Checked)
                amt = "";
            else if (this.rbAmtnZ.Checked)
                amt = ",+";
            else if (this.rbAmtnF.Checked)
                amt = ",-";

            //部门
            if (!string.IsNullOrEmpty(txtDep.Text))
                dep = this.chkSubDep.Checked ? txtDep.Text + "_Y" : txtDep.Text + "_N";
            else dep = "";
            //加上逗号
            if (!string.IsNullOrEmpty(dep))
            {
                // Option slots are positional: amount sign, department, period, currency. Leading
                // commas hold the place of empty earlier slots.
                dep = string.IsNullOrEmpty(amt) ? ",," + dep : "," + dep;
            }
            //期间
            if (!string.IsNullOrEmpty(txtSelMonth.Text))
            {

                month = txtSelMonth.Text + "(M)";

            }
            // The year offset follows the month, so month "3" with year "-1" gives "3(M)-1(Y)".
            if (!string.IsNullOrEmpty(txtAddYear.Text))
            {
                month = month + txtAddYear.Text + "(Y)";
            }
            if (!string.IsNullOrEmpty(month))
            {
                if (!string.IsNullOrEmpty(dep))
                {
                    month = "," + month;
                }
                else if (!string.IsNullOrEmpty(amt))
                {
                    month = ",," + month;
                }
                else
                {
                    month = ",,," + month;
                }
            }
            // Counts the slots already used so currency always lands in the fourth slot. With amt
            // ",+", no department and month ",,3(M)", the count is 3, so "USD" becomes ",USD" and
            // the options read ",+,,3(M),USD".
            int count = Convert.ToString(amt + dep + month).Split(',').Length - 1;
            curr = txtCurID.Text.PadLeft(txtCurID.Text.Length + 4 - count, ',');
            accnCond = amt + dep + month + curr + accnCond2;
            // Drops trailing empty slots. With no options at all, the currency pads to ",,,," and
            // is trimmed to nothing.
            for (int i = accnCond.Length - 1; i >= 0; i--)
            {
                if (accnCond[i] == ',')
                {
                    accnCond = accnCond.Remove(i, 1);
                }
                else break;
            }
            // Debit takes precedence if both boxes are somehow checked; chkD_CheckedChanged
            // normally keeps them exclusive.
            if (this.chkD.Checked)
                dcFlag = "~D";
            else if (this.chkC.Checked)
                dcFlag = "~C";
            //帐套
            if (this.rbOthComp.Checked && !string.IsNullOrEmpty(txtCompNo.Text))
            {
                // Another company is written as {DB_number} and also replaces the login company in
                // m_param.
                comp = "{" + "DB_" + txtCompNo.Text + "}";
                this.m_param.CompNo = txtCompNo.Text;
            }
            // Range mode writes begin..end for accounts and <begin..end> for objects, and either
            // end may be empty. For example, only object begin "A1" gives "<A1..>".
            if (this.chkIsAccn.Checked == true)
            {
                //对象
                if (!string.IsNullOrEmpty(txtObjNoB.Text) || !string.IsNullOrEmpty(txtObjNoE.Text))
                {
                    objCond = "<";
                    if (!string.IsNullOrEmpty(txtObjNoB.Text))
                        objCond += txtObjNoB.Text;
                    objCond += "..";
                    if (!string.IsNullOrEmpty(txtObjNoE.Text))
                        objCond += txtObjNoE.Text;
                    objCond += ">";
                }
                //科目过滤条件
                if (!string.IsNullOrEmpty(txtAccNoB.Text) || !string.IsNullOrEmpty(txtAccNoE.Text))
                {
                    if (!string.IsNullOrEmpty(this.txtAccNoB.Text))
                        accnCond2 = this.txtAccNoB.Text;
                    accnCond2 += "..";
                    if (!string.IsNullOrEmpty(this.txtAccNoE.Text))
                        accnCond2 += this.txtAccNoE.Text;
                }
                //科目subject
                if (qc.IndexOf("XJ") > -1 || qc.IndexOf("XK") > -1)
                {
                    subject = qc + "[" + comp + "<" + this.txtReason.Text + ">" + accnCond2 + dcFlag + accnCond + "]";

                }
                else if (rbObj.Checked)
                {
                    subject = qc + "[" + comp + objCond + accnCond2 + dcFlag + accnCond + "]";
                }
                else
                    subject = qc + "[" + comp + accnCond2 + dcFlag + accnCond + "]";
            }
            else//分打印条件取数和不打印条件取数
            {
                // Example: rbQm, account 1001, chkD and currency USD give "QM[1001~D,,,,USD]".
                if (qc.IndexOf("XJ") > -1 || qc.IndexOf("XK") > -1)
                {
                    subject = qc + "[" + comp + "<" + this.txtReason.Text + ">" + this.txtAccNoB.Text + dcFlag + accnCond + "]";
                }
                else if (rbObj.Checked && !string.IsNullOrEmpty(txtObjNoB.Text))
                {
                    subject = qc + "[" + comp + "<" + txtObjNoB.Text + ">" + this.txtAccNoB.Text + dcFlag + accnCond + "]";
                }
                else
                {
                    subject = qc + "[" + comp + this.txtAccNoB.Text + dcFlag + accnCond + "]";
                }
            }

            // Flags are stored as "T"/"F" and AmtnType as "1"/"2"/"3", matching what
            // SetFormula(CalculateParam) reads back.
            m_param.IsCur = this.chkCur.Checked ? "T" : "F";
            m_param.IsAccn = this.chkIsAccn.Checked ? "T" : "F";
            m_param.IsJSKM = this.rb_jskm.Checked ? "T" : "F";
            m_param.AccNoB = this.txtAccNoB.Text;
            m_param.AccNoE = this.txtAccNoE.Text;
            m_param.CurId = this.txtCurID.Text;
            if (this.rbAmtnOld.Checked)
                m_param.AmtnType = "1";
            else if (this.rbAmtnZ.Checked)
                m_param.AmtnType = "2";
            else if (rbAmtnF.Checked)
                m_param.AmtnType = "3";
            m_param.IsD = this.chkD.Checked ? "T" : "F";
            m_param.IsC = this.chkC.Checked ? "T" : "F";
            m_param.IsCur = this.chkCur.Checked ? "T" : "F";
            m_param.IsAccnSub = this.chkShowSub.Checked ? "T" : "F";
            // The position of the combo selection is stored as text, "-1" when nothing is
            // selected.
            m_param.ShowAccn = this.lstAccName.SelectedIndex.ToString();

            m_param.ObjNoB = this.txtObjNoB.Text;
            m_param.ObjNoE = this.txtObjNoE.Text;
            m_param.Reason = this.txtReason.Text;
            m_param.AddYear = this.txtAddYear.Text;
            m_param.SelMonth = this.txtSelMonth.Text;
            m_param.Dep = this.txtDep.Text;
            m_param.IsDepSub = this.chkSubDep.Checked ? "T" : "F";
            return subject;
        }

        /// <summary>
        /// In account mode the sub-level option is only offered outside range mode. The end boxes
        /// and their labels appear only in range mode.
        /// </summary>
        private void chkIsAccn_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rb_accn.Checked)
                this.chkShowSub.Visible = !this.chkIsAccn.Checked;
            this.cLabel3.Visible = this.txtObjNoE.Visible = this.cLabel1.Visible = this.txtAccNoE.Visible = this.chkIsAccn.Checked;

        }

        /// <summary>
        /// Also wired to Click and called from AccnKmChanged. Each call resets the name choice to
        /// the first item.
        /// </summary>
        private void chkShowSub_CheckedChanged(object sender, EventArgs e)
        {
            this.lbAccnName.Visible = this.lstAccName.Visible = this.chkShowSub.Checked;
            this.lstAccName.SelectedIndex = 0;
        }

        private bool CheckExistsDB(string compNO)
        {
            return false;
        }

        /// <summary>
        /// Shared by rbBq and rbLj. Each change sets the reason controls' visibility from that
        /// button's own checked state.
        /// </summary>
        private void rbBq_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            this.txtReason.Visible = this.rbReason.Visible = rb.Checked;
        }

        /// <summary>
        /// Chooses the lookup window for an object box from the account's SW_OBJ value. Unmatched
        /// values leave the QueryWinID that the caller just cleared to empty. Value "1" also limits
        /// rows to those whose END_DAT is null or not yet past.
        /// </summary>
        private void ObjQWSwith(string obj, CTextBox4Button txtObj)
        {
            switch (obj)
            {
                case "1":
                    txtObj.QueryWinID = "OBJN";
                    txtObj.SQLWhere = "isnull(END_DAT,getdate()+1)>=getdate()";
                    break;
                case "2":
                    txtObj.QueryWinID = "CUST_ALL";
                    break;
                case "3":
                    txtObj.QueryWinID = "SALM1";
                    break;
                case "4":
                    txtObj.QueryWinID = "BACC6";
                    break;
                case "5":
                    txtObj.QueryWinID = "CUST_ALL";
                    break;
                case "6":
                    txtObj.QueryWinID = "PRDT5";
                    break;
                case "7":
                    txtObj.QueryWinID = "MTNCASN";
                    break;
            }
        }

        /// <summary>
        /// Runs only in account mode and only when the begin account changed and is non-empty. The
        /// account is found by key in the local ACCN table, and its SW_OBJ picks txtObjNoB's lookup
        /// window.
        /// </summary>
        private void txtAccNoB_Leave(object sender, EventArgs e)
        {
            if (this.rb_accn.Checked)
            {
                if (this.txtAccNoB.OldText != this.txtAccNoB.Text && this.txtAccNoB.Text.Length > 0)
                {
                    this.txtObjNoB.QueryWinID = "";
                    DataRow row = new DataAssistant().LocalDataAssistant("ACCN").Find(new object[] { this.txtAccNoB.Text });

                    if (row != null)
                    {
                        this.ObjQWSwith(row["SW_OBJ"].ToString(), this.txtObjNoB);
                    }
                }
                else if (this.txtAccNoB.Text.Length == 0)
                {
                    this.txtObjNoB.QueryWinID = "";
                }
            }
        }

        /// <summary>
        /// Wired to txtAccNoE.Leave. It sets txtObjNoE's lookup window from the end account's
        /// SW_OBJ, following the same rules as txtAccNoB_Leave.
        /// </summary>
        private void txtObjNoE_Leave(object sender, EventArgs e)
        {
            if (this.rb_accn.Checked)
            {
                if (this.txtAccNoE.OldText != this.txtAccNoE.Text && this.txtAccNoE.Text.Length > 0)
                {
                    this.txtObjNoE.QueryWinID = "";
                    DataRow row = new DataAssistant().LocalDataAssistant("ACCN").Find(new object[] { this.txtAccNoE.Text });

                    if (row != null)
                    {
                        this.ObjQWSwith(row["SW_OBJ"].ToString(), this.txtObjNoE);
                    }
                }
                else if (this.txtAccNoE.Text.Length == 0)
                {
                    this.txtObjNoE.QueryWinID = "";
                }
            }

        }
        /// <summary>
        /// Picking a listed expression loads it into the controls, with the index shifted past the
        /// "new" entry. Picking "new" shows the mode choice again.
        /// </summary>
        private void lstFormula_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstFormula.SelectedIndex > 0)
            {
                this.SetFormula(ListCP[lstFormula.SelectedIndex - 1]);
            }
            else if(lstFormula.SelectedIndex == 0)
            {
                panel3.Visible = true;
            }
        }

        private void rbAdd_CheckedChanged(object sender, EventArgs e)
        {
            panel4.Visible = rbAdd.Checked;
        }

        /// <summary>
        /// Keeps debit and credit mutually exclusive. The handler is detached while the other box
        /// is unchecked so that change does not raise this handler again.
        /// </summary>
        private void chkD_CheckedChanged(object sender, EventArgs e)
        {
            if (sender == chkD)
            {
                if (this.chkD.Checked && this.chkC.Checked)
                {
                    this.chkC.CheckedChanged -= this.chkD_CheckedChanged;
                    this.chkC.Checked = false;
                    this.chkC.CheckedChanged += this.chkD_CheckedChanged;
                }
            }
            if (sender == chkC)
            {
                if (this.chkD.Checked && this.chkC.Checked)
                {
                    this.chkD.CheckedChanged -= this.chkD_CheckedChanged;
                    this.chkD.Checked = false;
                    this.chkD.CheckedChanged += this.chkD_CheckedChanged;
                }
            }
        }
        private void rb_accn_CheckedChanged(object sender, EventArgs e)
        {
            AccnKmChanged(sender, e);
        }
        private void rb_jskm_CheckedChanged(object sender, EventArgs e)
        {
            AccnKmChanged(sender, e);
        }
        /// <summary>
        /// Both radio handlers call this, so one switch runs it twice; each run depends only on the
        /// current state. Search-subject mode clears and hides the sub-level option and switches
        /// both account lookups to JSKM_SET.
        /// </summary>
        private void AccnKmChanged(object sender, EventArgs e)
        {
            if (this.rb_accn.Checked)
            {
                chkShowSub.Visible = true;
                chkShowSub_CheckedChanged(sender, e);
                this.txtAccNoB.QueryWinID = "ACCN1";
                this.txtAccNoE.QueryWinID = "ACCN1";
                this.groupBox3.Text = CommonVar.ResourceCenter.ResourceManager["ACC.ACCAG.ACC_NO"];
            }
            else
            {
                chkShowSub.Checked = false;
                chkShowSub.Visible = false;
                chkShowSub_CheckedChanged(sender, e);
                this.txtAccNoB.QueryWinID = "JSKM_SET";
                this.txtAccNoE.QueryWinID = "JSKM_SET";
                this.groupBox3.Text = CommonVar.ResourceCenter.ResourceManager["ACC.ACCN.JSKM"];
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this wires the shared handlers: rbLj with rbBq, chkC with chkD, and
        /// chkShowSub on both CheckedChanged and Click. It also sets the default checks on rbQc,
        /// rbCurrComp, rb_accn, rbAmtnOld, rbObj, rbIn and rbReplace.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SysFormulaForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbYs = new System.Windows.Forms.RadioButton();
            this.rbQm = new System.Windows.Forms.RadioButton();
            this.rbLj = new System.Windows.Forms.RadioButton();
            this.rbBq = new System.Windows.Forms.RadioButton();
            this.rbQc = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtCompNo = new Priratec.Windows.Forms.CTextBox4Button();
            this.rbOthComp = new System.Windows.Forms.RadioButton();
            this.rbCurrComp = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSub = new Priratec.Windows.Forms.CButtonXP();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rb_jskm = new System.Windows.Forms.RadioButton();
            this.rb_accn = new System.Windows.Forms.RadioButton();
            this.chkIsAccn = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtCurID = new Priratec.Windows.Forms.CTextBox4Button();
            this.lbCur = new System.Windows.Forms.Label();
            this.cLabel1 = new System.Windows.Forms.Label();
            this.txtAccNoE = new Priratec.Windows.Forms.CTextBox4Button();
            this.txtAccNoB = new Priratec.Windows.Forms.CTextBox4Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.rbAmtnF = new System.Windows.Forms.RadioButton();
            this.rbAmtnZ = new System.Windows.Forms.RadioButton();
            this.rbAmtnOld = new System.Windows.Forms.RadioButton();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.lstAccName = new System.Windows.Forms.ComboBox();
            this.lbAccnName = new System.Windows.Forms.Label();
            this.chkShowSub = new System.Windows.Forms.CheckBox();
            this.chkCur = new System.Windows.Forms.CheckBox();
            this.chkC = new System.Windows.Forms.CheckBox();
            this.chkD = new System.Windows.Forms.CheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.txtReason = new Priratec.Windows.Forms.CTextBox4Button();
            this.rbReason = new System.Windows.Forms.RadioButton();
            this.cLabel3 = new System.Windows.Forms.Label();
            this.txtObjNoE = new Priratec.Windows.Forms.CTextBox4Button();
            this.txtObjNoB = new Priratec.Windows.Forms.CTextBox4Button();
            this.rbObj = new System.Windows.Forms.RadioButton();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.txtSelMonth = new System.Windows.Forms.ComboBox();
            this.cLabel4 = new System.Windows.Forms.Label();
            this.lbAddYear = new System.Windows.Forms.Label();
            this.txtAddYear = new System.Windows.Forms.TextBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.chkSubDep = new System.Windows.Forms.CheckBox();
            this.txtDep = new Priratec.Windows.Forms.CTextBox4Button();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.lstFormula = new System.Windows.Forms.ComboBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.rbChu = new System.Windows.Forms.RadioButton();
            this.rbMu = new System.Windows.Forms.RadioButton();
            this.rbCut = new System.Windows.Forms.RadioButton();
            this.rbIn = new System.Windows.Forms.RadioButton();
            this.rbAdd = new System.Windows.Forms.RadioButton();
            this.rbReplace = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbYs);
            this.groupBox1.Controls.Add(this.rbQm);
            this.groupBox1.Controls.Add(this.rbLj);
            this.groupBox1.Controls.Add(this.rbBq);
            this.groupBox1.Controls.Add(this.rbQc);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // rbYs
            // 
            resources.ApplyResources(this.rbYs, "rbYs");
            this.rbYs.Name = "rbYs";
            this.rbYs.UseCompatibleTextRendering = true;
            this.rbYs.UseVisualStyleBackColor = true;
            // 
            // rbQm
            // 
            resources.ApplyResources(this.rbQm, "rbQm");
            this.rbQm.Name = "rbQm";
            this.rbQm.UseCompatibleTextRendering = true;
            this.rbQm.UseVisualStyleBackColor = true;
            // 
            // rbLj
            // 
            resources.ApplyResources(this.rbLj, "rbLj");
            this.rbLj.Name = "rbLj";
            this.rbLj.UseCompatibleTextRendering = true;
            this.rbLj.UseVisualStyleBackColor = true;
            this.rbLj.CheckedChanged += new System.EventHandler(this.rbBq_CheckedChanged);
            // 
            // rbBq
            // 
            resources.ApplyResources(this.rbBq, "rbBq");
            this.rbBq.Name = "rbBq";
            this.rbBq.UseCompatibleTextRendering = true;
            this.rbBq.UseVisualStyleBackColor = true;
            this.rbBq.CheckedChanged += new System.EventHandler(this.rbBq_CheckedChanged);
            // 
            // rbQc
            // 
            resources.ApplyResources(this.rbQc, "rbQc");
            this.rbQc.Checked = true;
            this.rbQc.Name = "rbQc";
            this.rbQc.TabStop = true;
            this.rbQc.UseCompatibleTextRendering = true;
            this.rbQc.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtCompNo);
            this.groupBox2.Controls.Add(this.rbOthComp);
            this.groupBox2.Controls.Add(this.rbCurrComp);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // txtCompNo
            // 
            this.txtCompNo.BackColor = System.Drawing.SystemColors.Window;
            this.txtCompNo.BilNo = null;
            this.txtCompNo.BlankSearchType = EBlankSearchType.None;
            this.txtCompNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCompNo.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtCompNo.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCompNo.ConditionType = EConditionType.Equal;
            this.txtCompNo.CustomLocalDataJoin = null;
            this.txtCompNo.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtCompNo, "txtCompNo");
            this.txtCompNo.Name = "txtCompNo";
            this.txtCompNo.SearchCaseSensitive = false;
            this.txtCompNo.TabStop = false;
            // 
            // rbOthComp
            // 
            resources.ApplyResources(this.rbOthComp, "rbOthComp");
            this.rbOthComp.Name = "rbOthComp";
            this.rbOthComp.UseCompatibleTextRendering = true;
            this.rbOthComp.UseVisualStyleBackColor = true;
            // 
            // rbCurrComp
            // 
            resources.ApplyResources(this.rbCurrComp, "rbCurrComp");
            this.rbCurrComp.Checked = true;
            this.rbCurrComp.Name = "rbCurrComp";
            this.rbCurrComp.TabStop = true;
            this.rbCurrComp.UseCompatibleTextRendering = true;
            this.rbCurrComp.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSub);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnSub
            // 
            this.btnSub.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnSub.BtnStyle = XPStyle.Default;
            resources.ApplyResources(this.btnSub, "btnSub");
            this.btnSub.Name = "btnSub";
            this.btnSub.UseVisualStyleBackColor = true;
            this.btnSub.Click += new System.EventHandler(this.btnSub_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rb_jskm);
            this.panel2.Controls.Add(this.rb_accn);
            this.panel2.Controls.Add(this.chkIsAccn);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // rb_jskm
            // 
            resources.ApplyResources(this.rb_jskm, "rb_jskm");
            this.rb_jskm.Name = "rb_jskm";
            this.rb_jskm.UseCompatibleTextRendering = true;
            this.rb_jskm.UseVisualStyleBackColor = true;
            this.rb_jskm.CheckedChanged += new System.EventHandler(this.rb_jskm_CheckedChanged);
            // 
            // rb_accn
            // 
            resources.ApplyResources(this.rb_accn, "rb_accn");
            this.rb_accn.Checked = true;
            this.rb_accn.Name = "rb_accn";
            this.rb_accn.TabStop = true;
            this.rb_accn.UseCompatibleTextRendering = true;
            this.rb_accn.UseVisualStyleBackColor = true;
            this.rb_accn.CheckedChanged += new System.EventHandler(this.rb_accn_CheckedChanged);
            // 
            // chkIsAccn
            // 
            resources.ApplyResources(this.chkIsAccn, "chkIsAccn");
            this.chkIsAccn.Name = "chkIsAccn";
            this.chkIsAccn.UseCompatibleTextRendering = true;
            this.chkIsAccn.UseVisualStyleBackColor = true;
            this.chkIsAccn.CheckedChanged += new System.EventHandler(this.chkIsAccn_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtCurID);
            this.groupBox3.Controls.Add(this.lbCur);
            this.groupBox3.Controls.Add(this.cLabel1);
            this.groupBox3.Controls.Add(this.txtAccNoE);
            this.groupBox3.Controls.Add(this.txtAccNoB);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // txtCurID
            // 
            this.txtCurID.BackColor = System.Drawing.SystemColors.Window;
            this.txtCurID.BilNo = null;
            this.txtCurID.BlankSearchType = EBlankSearchType.None;
            this.txtCurID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCurID.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtCurID.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCurID.ConditionType = EConditionType.Equal;
            this.txtCurID.CustomLocalDataJoin = null;
            this.txtCurID.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtCurID, "txtCurID");
            this.txtCurID.Name = "txtCurID";
            this.txtCurID.QueryWinID = "CUR_ID2";
            this.txtCurID.SearchCaseSensitive = false;
            this.txtCurID.TabStop = false;
            // 
            // lbCur
            // 
            resources.ApplyResources(this.lbCur, "lbCur");
            this.lbCur.Name = "lbCur";
            this.lbCur.UseCompatibleTextRendering = true;
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // txtAccNoE
            // 
            this.txtAccNoE.AutoRefresh = true;
            this.txtAccNoE.BackColor = System.Drawing.SystemColors.Window;
            this.txtAccNoE.BilNo = null;
            this.txtAccNoE.BlankSearchType = EBlankSearchType.None;
            this.txtAccNoE.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAccNoE.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtAccNoE.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtAccNoE.ConditionType = EConditionType.Equal;
            this.txtAccNoE.CustomLocalDataJoin = null;
            this.txtAccNoE.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtAccNoE, "txtAccNoE");
            this.txtAccNoE.Name = "txtAccNoE";
            this.txtAccNoE.QueryWinID = "ACCN1";
            this.txtAccNoE.SearchCaseSensitive = false;
            this.txtAccNoE.TabStop = false;
            this.txtAccNoE.Leave += new System.EventHandler(this.txtObjNoE_Leave);
            // 
            // txtAccNoB
            // 
            this.txtAccNoB.AutoRefresh = true;
            this.txtAccNoB.BackColor = System.Drawing.SystemColors.Window;
            this.txtAccNoB.BilNo = null;
            this.txtAccNoB.BlankSearchType = EBlankSearchType.None;
            this.txtAccNoB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAccNoB.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtAccNoB.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtAccNoB.ConditionType = EConditionType.Equal;
            this.txtAccNoB.CustomLocalDataJoin = null;
            this.txtAccNoB.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtAccNoB, "txtAccNoB");
            this.txtAccNoB.Name = "txtAccNoB";
            this.txtAccNoB.QueryWinID = "ACCN1";
            this.txtAccNoB.SearchCaseSensitive = false;
            this.txtAccNoB.TabStop = false;
            this.txtAccNoB.Leave += new System.EventHandler(this.txtAccNoB_Leave);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.rbAmtnF);
            this.groupBox4.Controls.Add(this.rbAmtnZ);
            this.groupBox4.Controls.Add(this.rbAmtnOld);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // rbAmtnF
            // 
            resources.ApplyResources(this.rbAmtnF, "rbAmtnF");
            this.rbAmtnF.Name = "rbAmtnF";
            this.rbAmtnF.UseCompatibleTextRendering = true;
            this.rbAmtnF.UseVisualStyleBackColor = true;
            // 
            // rbAmtnZ
            // 
            resources.ApplyResources(this.rbAmtnZ, "rbAmtnZ");
            this.rbAmtnZ.Name = "rbAmtnZ";
            this.rbAmtnZ.UseCompatibleTextRendering = true;
            this.rbAmtnZ.UseVisualStyleBackColor = true;
            // 
            // rbAmtnOld
            // 
            resources.ApplyResources(this.rbAmtnOld, "rbAmtnOld");
            this.rbAmtnOld.Checked = true;
            this.rbAmtnOld.Name = "rbAmtnOld";
            this.rbAmtnOld.TabStop = true;
            this.rbAmtnOld.UseCompatibleTextRendering = true;
            this.rbAmtnOld.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.lstAccName);
            this.groupBox5.Controls.Add(this.lbAccnName);
            this.groupBox5.Controls.Add(this.chkShowSub);
            this.groupBox5.Controls.Add(this.chkCur);
            this.groupBox5.Controls.Add(this.chkC);
            this.groupBox5.Controls.Add(this.chkD);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // lstAccName
            // 
            this.lstAccName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstAccName.FormattingEnabled = true;
            this.lstAccName.Items.AddRange(new object[] {
            resources.GetString("lstAccName.Items"),
            resources.GetString("lstAccName.Items1"),
            resources.GetString("lstAccName.Items2")});
            resources.ApplyResources(this.lstAccName, "lstAccName");
            this.lstAccName.Name = "lstAccName";
            // 
            // lbAccnName
            // 
            resources.ApplyResources(this.lbAccnName, "lbAccnName");
            this.lbAccnName.Name = "lbAccnName";
            this.lbAccnName.UseCompatibleTextRendering = true;
            // 
            // chkShowSub
            // 
            resources.ApplyResources(this.chkShowSub, "chkShowSub");
            this.chkShowSub.Name = "chkShowSub";
            this.chkShowSub.UseCompatibleTextRendering = true;
            this.chkShowSub.UseVisualStyleBackColor = true;
            this.chkShowSub.CheckedChanged += new System.EventHandler(this.chkShowSub_CheckedChanged);
            this.chkShowSub.Click += new System.EventHandler(this.chkShowSub_CheckedChanged);
            // 
            // chkCur
            // 
            resources.ApplyResources(this.chkCur, "chkCur");
            this.chkCur.Name = "chkCur";
            this.chkCur.UseCompatibleTextRendering = true;
            this.chkCur.UseVisualStyleBackColor = true;
            // 
            // chkC
            // 
            resources.ApplyResources(this.chkC, "chkC");
            this.chkC.Name = "chkC";
            this.chkC.UseCompatibleTextRendering = true;
            this.chkC.UseVisualStyleBackColor = true;
            this.chkC.CheckedChanged += new System.EventHandler(this.chkD_CheckedChanged);
            // 
            // chkD
            // 
            resources.ApplyResources(this.chkD, "chkD");
            this.chkD.Name = "chkD";
            this.chkD.UseCompatibleTextRendering = true;
            this.chkD.UseVisualStyleBackColor = true;
            this.chkD.CheckedChanged += new System.EventHandler(this.chkD_CheckedChanged);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.txtReason);
            this.groupBox6.Controls.Add(this.rbReason);
            this.groupBox6.Controls.Add(this.cLabel3);
            this.groupBox6.Controls.Add(this.txtObjNoE);
            this.groupBox6.Controls.Add(this.txtObjNoB);
            this.groupBox6.Controls.Add(this.rbObj);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // txtReason
            // 
            this.txtReason.BackColor = System.Drawing.SystemColors.Window;
            this.txtReason.BilNo = null;
            this.txtReason.BlankSearchType = EBlankSearchType.None;
            this.txtReason.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtReason.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtReason.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtReason.ConditionType = EConditionType.Equal;
            this.txtReason.CustomLocalDataJoin = null;
            this.txtReason.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtReason, "txtReason");
            this.txtReason.Name = "txtReason";
            this.txtReason.QueryWinID = "CSH_FRO";
            this.txtReason.SearchCaseSensitive = false;
            this.txtReason.TabStop = false;
            // 
            // rbReason
            // 
            resources.ApplyResources(this.rbReason, "rbReason");
            this.rbReason.Name = "rbReason";
            this.rbReason.UseCompatibleTextRendering = true;
            this.rbReason.UseVisualStyleBackColor = true;
            // 
            // cLabel3
            // 
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // txtObjNoE
            // 
            this.txtObjNoE.BackColor = System.Drawing.SystemColors.Window;
            this.txtObjNoE.BilNo = null;
            this.txtObjNoE.BlankSearchType = EBlankSearchType.None;
            this.txtObjNoE.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtObjNoE.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtObjNoE.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtObjNoE.ConditionType = EConditionType.Equal;
            this.txtObjNoE.CustomLocalDataJoin = null;
            this.txtObjNoE.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtObjNoE, "txtObjNoE");
            this.txtObjNoE.Name = "txtObjNoE";
            this.txtObjNoE.SearchCaseSensitive = false;
            this.txtObjNoE.TabStop = false;
            // 
            // txtObjNoB
            // 
            this.txtObjNoB.BackColor = System.Drawing.SystemColors.Window;
            this.txtObjNoB.BilNo = null;
            this.txtObjNoB.BlankSearchType = EBlankSearchType.None;
            this.txtObjNoB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtObjNoB.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtObjNoB.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtObjNoB.ConditionType = EConditionType.Equal;
            this.txtObjNoB.CustomLocalDataJoin = null;
            this.txtObjNoB.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtObjNoB, "txtObjNoB");
            this.txtObjNoB.Name = "txtObjNoB";
            this.txtObjNoB.SearchCaseSensitive = false;
            this.txtObjNoB.TabStop = false;
            // 
            // rbObj
            // 
            resources.ApplyResources(this.rbObj, "rbObj");
            this.rbObj.Checked = true;
            this.rbObj.Name = "rbObj";
            this.rbObj.TabStop = true;
            this.rbObj.UseCompatibleTextRendering = true;
            this.rbObj.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.txtSelMonth);
            this.groupBox7.Controls.Add(this.cLabel4);
            this.groupBox7.Controls.Add(this.lbAddYear);
            this.groupBox7.Controls.Add(this.txtAddYear);
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // txtSelMonth
            // 
            this.txtSelMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtSelMonth.FormattingEnabled = true;
            this.txtSelMonth.Items.AddRange(new object[] {
            resources.GetString("txtSelMonth.Items"),
            resources.GetString("txtSelMonth.Items1"),
            resources.GetString("txtSelMonth.Items2"),
            resources.GetString("txtSelMonth.Items3"),
            resources.GetString("txtSelMonth.Items4"),
            resources.GetString("txtSelMonth.Items5"),
            resources.GetString("txtSelMonth.Items6"),
            resources.GetString("txtSelMonth.Items7"),
            resources.GetString("txtSelMonth.Items8"),
            resources.GetString("txtSelMonth.Items9"),
            resources.GetString("txtSelMonth.Items10"),
            resources.GetString("txtSelMonth.Items11"),
            resources.GetString("txtSelMonth.Items12")});
            resources.ApplyResources(this.txtSelMonth, "txtSelMonth");
            this.txtSelMonth.Name = "txtSelMonth";
            // 
            // cLabel4
            // 
            resources.ApplyResources(this.cLabel4, "cLabel4");
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.UseCompatibleTextRendering = true;
            // 
            // lbAddYear
            // 
            resources.ApplyResources(this.lbAddYear, "lbAddYear");
            this.lbAddYear.Name = "lbAddYear";
            this.lbAddYear.UseCompatibleTextRendering = true;
            // 
            // txtAddYear
            // 
            resources.ApplyResources(this.txtAddYear, "txtAddYear");
            this.txtAddYear.Name = "txtAddYear";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.chkSubDep);
            this.groupBox8.Controls.Add(this.txtDep);
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;
            // 
            // chkSubDep
            // 
            resources.ApplyResources(this.chkSubDep, "chkSubDep");
            this.chkSubDep.Name = "chkSubDep";
            this.chkSubDep.UseCompatibleTextRendering = true;
            this.chkSubDep.UseVisualStyleBackColor = true;
            // 
            // txtDep
            // 
            this.txtDep.BackColor = System.Drawing.SystemColors.Window;
            this.txtDep.BilNo = null;
            this.txtDep.BlankSearchType = EBlankSearchType.None;
            this.txtDep.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDep.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtDep.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtDep.ConditionType = EConditionType.Equal;
            this.txtDep.CustomLocalDataJoin = null;
            this.txtDep.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtDep, "txtDep");
            this.txtDep.Name = "txtDep";
            this.txtDep.QueryWinID = "DEPT1";
            this.txtDep.SearchCaseSensitive = false;
            this.txtDep.TabStop = false;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.lstFormula);
            resources.ApplyResources(this.groupBox9, "groupBox9");
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.TabStop = false;
            // 
            // lstFormula
            // 
            this.lstFormula.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstFormula.FormattingEnabled = true;
            resources.ApplyResources(this.lstFormula, "lstFormula");
            this.lstFormula.Name = "lstFormula";
            this.lstFormula.SelectedIndexChanged += new System.EventHandler(this.lstFormula_SelectedIndexChanged);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Controls.Add(this.rbAdd);
            this.panel3.Controls.Add(this.rbReplace);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.rbChu);
            this.panel4.Controls.Add(this.rbMu);
            this.panel4.Controls.Add(this.rbCut);
            this.panel4.Controls.Add(this.rbIn);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // rbChu
            // 
            resources.ApplyResources(this.rbChu, "rbChu");
            this.rbChu.Name = "rbChu";
            this.rbChu.UseCompatibleTextRendering = true;
            this.rbChu.UseVisualStyleBackColor = true;
            // 
            // rbMu
            // 
            resources.ApplyResources(this.rbMu, "rbMu");
            this.rbMu.Name = "rbMu";
            this.rbMu.UseCompatibleTextRendering = true;
            this.rbMu.UseVisualStyleBackColor = true;
            // 
            // rbCut
            // 
            resources.ApplyResources(this.rbCut, "rbCut");
            this.rbCut.Name = "rbCut";
            this.rbCut.UseCompatibleTextRendering = true;
            this.rbCut.UseVisualStyleBackColor = true;
            // 
            // rbIn
            // 
            resources.ApplyResources(this.rbIn, "rbIn");
            this.rbIn.Checked = true;
            this.rbIn.Name = "rbIn";
            this.rbIn.TabStop = true;
            this.rbIn.UseCompatibleTextRendering = true;
            this.rbIn.UseVisualStyleBackColor = true;
            // 
            // rbAdd
            // 
            resources.ApplyResources(this.rbAdd, "rbAdd");
            this.rbAdd.Name = "rbAdd";
            this.rbAdd.UseCompatibleTextRendering = true;
            this.rbAdd.UseVisualStyleBackColor = true;
            this.rbAdd.CheckedChanged += new System.EventHandler(this.rbAdd_CheckedChanged);
            // 
            // rbReplace
            // 
            resources.ApplyResources(this.rbReplace, "rbReplace");
            this.rbReplace.Checked = true;
            this.rbReplace.Name = "rbReplace";
            this.rbReplace.TabStop = true;
            this.rbReplace.UseCompatibleTextRendering = true;
            this.rbReplace.UseVisualStyleBackColor = true;
            // 
            // SysFormulaForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox9);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SysFormulaForm";
            this.Load += new System.EventHandler(this.SysFormulaForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);

        }

	}
}
