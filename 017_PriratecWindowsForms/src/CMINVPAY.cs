/*
 * A modal dialog where the user picks one of six payment methods for a document. For cash or
 * cheque methods, the user also enters amounts, accounts and cheque details. The caller fills the
 * public properties and shows the form; PAY_Load copies them into the controls through
 * GetSelectPay_mthItem. Almost every control event then calls SetPayAndChkDD, which recomputes the
 * payment and cheque-due dates and the remark text, and refreshes the money group through
 * SetMoney. On OK, SetSelectPay_mthItem writes the control values back, the amount checks run, and
 * Pay_Rem receives a summary of at most 40 characters before the form closes with DialogResult.OK.
 */
namespace Priratec.Windows.Forms 
{
	using System;
    using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
    using System.ComponentModel;
    using Priratec.Global;
    using Priratec.Common.Utility;
    using Priratec.RemotingManagement.Data;
	
	/// <summary>
    /// CMINVPAY 的摘要描述。 
	/// </summary>
    public class CMINVPAY : CMForm 
	{
        #region 內部變數
        private CPanel cPanel1;
        private CPanel cPanel2;
        private CPanel cPanel4;
        private CLabel cLabel1;
        private CLabel cLabel10;
        private CLabel cLabel11;
        private CLabel cLabel12;
        private CLabel cLabel13;
        private CLabel cLabel14;
        private CLabel cLabel15;
        private CLabel cLabel16;
        private CLabel cLabel18;
        private CLabel cLabel2;
        private CLabel cLabel27;
        private CLabel cLabel28;
        private CLabel cLabel29;
        private CLabel cLabel3;
        private CLabel cLabel4;
        private CLabel cLabel5;
        private CLabel cLabel6;
        private CLabel cLabel7;
        private CLabel cLabel8;
        private CLabel cLabel9;
        /// <summary>
        /// The six radio buttons stand for method codes "1" to "6" in order. GetSelectPay_mthItem,
        /// SetSelectPay_mthItem, SetPayRem, GetPayRem and ShowPayMth all rely on this pairing, so
        /// renumbering one button means changing all of them.
        /// </summary>
        private CRadioButton crbPay_mth6;
        private CRadioButton crbPay_mth5;
        private CRadioButton crbPay_mth4;
        private CRadioButton crbPay_mth3;
        private CRadioButton crbPay_mth2;
        private CRadioButton crbPay_mth1;
        /// <summary>
        /// Base date for every date calculation. PAY_Load sets it from Os_DD, each GetPayAndChkDD
        /// call receives it, and the day-of-month caps read its month length.
        /// </summary>
        private CDateTimePicker ctpOs_dd;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Cheque day count for method 4. txtEndDD_Leave rewrites it from the chosen end date, and
        /// SetSelectPay_mthItem stores it as Chk_Days.
        /// </summary>
        private CNumericUpDown cNumericUpDown6;
        private CNumericUpDown ndown1Pay_days;
        private CNumericUpDown ndown1Int_days;
        private CNumericUpDown ndown1Chk_days;
        private CNumericUpDown ndown2Pay_days;
        private CNumericUpDown ndown2Chk_days;
        private CDateTimePicker ctpPAY_DD;
        private CDateTimePicker ctpCHK_DD;
        private CButtonXP btnXpCancel;
        private CButtonXP btnXpOK;
        private CTextBox txtPay_rem;
        /// <summary>
        /// Method 6 parameters. They are stored in Cls_rem as a semicolon list in the order 1, 2,
        /// 3, 5, 6, 7, 8, 9. nCls_rem4 is read-only and only mirrors nCls_rem1, so it is never
        /// stored on its own.
        /// </summary>
        private CNumericUpDown nCls_rem7;
        private CNumericUpDown nCls_rem6;
        private CNumericUpDown nCls_rem5;
        private CNumericUpDown nCls_rem4;
        private CNumericUpDown nCls_rem3;
        private CNumericUpDown nCls_rem2;
        private CNumericUpDown nCls_rem1;
        private CLabel cLabel30;
        private CLabel cLabel31;
        private CLabel cLabel32;
        private CLabel cLabel33;
        private CLabel cLabel34;
        private CLabel cLabel35;
        private CLabel cLabel36;
        private CLabel cLabel37;
        private CLabel cLabel39;
        private CLabel cLabel38;
        /// <summary>
        /// Each amount has two boxes. The Amt* box holds the figure as entered, formatted with
        /// POI_WBA digits when a currency is set. The Amtn* box holds that figure multiplied by
        /// excRto, formatted with POI_AMT digits. PAY_Load shows only one of the two sets,
        /// depending on whether curID is empty.
        /// </summary>
        private CTextBox txtAmtBC;
        private CTextBox4Button txtCaccNo;
        private CTextBox4Button txtBaccNo;
        private CTextBox txtAmtChk;
        private CTextBox4Button txtBank;
        /// <summary>
        /// Holds twelve cheque-type entries. ChkType maps indexes 10 and 11 to "A" and "B", and
        /// every other index to its number as text.
        /// </summary>
        private CComboBox lstChk;
        private CTextBox txtChkNo;
        private CTextBox4Button txtBaccChk;
        /// <summary>
        /// Cheque end date for method 4. Leaving this picker converts the gap from _os_dd into
        /// cNumericUpDown6, and SetPayAndChkDD writes the computed cheque date back into it.
        /// </summary>
        private CDateTimePicker txtEndDD;
        private CPanel pnlMoney;
        private CLabel lblPay_Rem;
        private CGroupBox groupMoney;
        private CTextBox txtAmtnBC;
        private CTextBox txtAmtnChk;
        private CTextBox txtAmtnBB;
        private CTextBox txtAmtBB;
        #endregion
        #region 外部使用
        /// <summary>
        /// 訂單日期為統一讀取
        /// </summary>
        public static DateTime dtOs_dd;
        private GroupBox cGroupBox1;
        private TableLayoutPanel tableLayoutPanel5;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private TableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// Set only by the string constructor. "in" and "out" choose the prefix of the method 3
        /// cash remark. A null value falls back to the INV.DRPSO.CASH prefix; any other non-empty
        /// value sets no remark for method 3.
        /// </summary>
        private string _pgmType;
        private TableLayoutPanel tableLayoutPanel3;
        private CLabel cLabel17;
        /// <summary>
        /// These two check boxes work as a switch. chkCLS16_1 enables nCls_rem7, and chkCLS16_2
        /// enables nCls_rem8 and nCls_rem9. Their handlers write "0" into the side that gets
        /// disabled.
        /// </summary>
        private CCheckBox chkCLS16_1;
        private CCheckBox chkCLS16_2;
        private CNumericUpDown nCls_rem8;
        private CLabel cLabel19;
        private CLabel cLabel20;
        private CNumericUpDown nCls_rem9;
        private CLabel cLabel21;
        private TableLayoutPanel tableLayoutPanel4;
        /// <summary>
        /// 單據表頭的 TB_NO
        /// </summary>
        public string m_TbNo = string.Empty;

        /// <summary>
        /// 單據審核碼 T:已審核 C:未審核
        /// </summary>
        public string m_IsYs = string.Empty;

        #endregion

        /// <summary>
        /// True only while PAY_Load runs. SetPayAndChkDD checks it to skip the generic method 6
        /// calculation triggered by events raised during loading, so the stored dates seeded into
        /// the out parameters reach the pickers unchanged.
        /// </summary>
        private bool _isPageLoad;
        /// <summary>
        /// Mirrors the enabled state of the OK button. Both the CanModify setter and PAY_Load apply
        /// it.
        /// </summary>
        private bool _canModify = true;
        private string _defaultBaccNo;
        private string _defaultCaccNo;
        private DateTime _os_dd;
        private string curID = "";
        /// <summary>
        /// Rate that the Amt*_Leave handlers apply when filling the Amtn* boxes. With the default 1
        /// the figure is unchanged. For example, 100 entered at rate 7.2 becomes 720.00 when
        /// POI_AMT is 2.
        /// </summary>
        private decimal excRto = 1;
        /// <summary>
        /// Stored dates used as the starting values of the GetPayAndChkDD out parameters. When
        /// method 6 skips its calculation during load, these are the values the pickers receive.
        /// </summary>
        private DateTime _mPay_Dd = DateTime.Now;
        private DateTime _mChk_Dd = DateTime.Now;
        /// <summary>
        /// Passed as CHK_ID to both cheque-number lookups in txtChkNo_Leave. The default is "0".
        /// </summary>
        private string _chkId = "0";
        /// <summary>
        /// When this is non-empty and the company case ID is "160", method 6 dates come from
        /// CaseCommonTW instead of CommonHelper. That path runs even while the form is loading.
        /// </summary>
        public string CUS_NO;
        #region PublicEnum
        private string _invNo = "";
        #endregion
        #region PublicProperty
        /// <summary>
        /// 預設的本公司銀行存款帳戶帳號
        /// </summary>
        public string DefaultBaccNo
        {
            // SetPayAndChkDD copies this into txtBaccNo when method 3 or 4 is chosen and the box
            // is empty.
            get
            {
                return _defaultBaccNo;
            }
            set
            {
                _defaultBaccNo = value;
            }
        }

        /// <summary>
        /// 預設的本公司現金帳戶帳號
        /// </summary>
        public string DefaultCaccNo
        {
            // SetPayAndChkDD copies this into txtCaccNo when method 3 or 4 is chosen and the box
            // is empty, so a choice the user already made survives recalculation.
            get
            {
                return _defaultCaccNo;
            }
            set
            {
                _defaultCaccNo = value;
            }
        }

        /// <summary>
        /// 付款單據可修改標記
        /// </summary>
        public bool CanModify
        {
            get
            {
                return _canModify;
            }
            set
            {
                // Updates the button at once, so setting this before the form is shown has effect.
                // PAY_Load applies the same value again, and may then turn OK off for an unaudited
                // m_TbNo.
                _canModify = value;
                btnXpOK.Enabled = _canModify;
            }
        }

        /// <summary>
        /// Document date. PAY_Load copies it into ctpOs_dd and fills an interest-day count of 0
        /// with the length of this date's month. txtEndDD_Leave measures cheque days from this
        /// date.
        /// </summary>
        public DateTime Os_DD
        {
            get
            {
                return _os_dd;
            }
            set
            {
                _os_dd = value;
            }
        }

        /// <summary>
        /// 幣別ID
        /// </summary>
        public string CurID
        {
            // An empty value means amounts are not in a foreign currency: POI_AMT digits are used
            // and the Amtn* boxes are shown. A non-empty value selects POI_WBA digits and the Amt*
            // boxes. It is also spliced into every account lookup filter.
            get { return curID; }
            set { curID = value; }
        }

        /// <summary>
        /// 匯率
        /// </summary>
        public decimal ExcRto
        {
            // Read only by the Amt*_Leave handlers. Changing it does not refresh converted amounts
            // that are already filled.
            get { return excRto; }
            set { excRto = value; }
        }

        /// <summary>
        /// 票據ID
        /// </summary>
        public string ChkId
        {
            // Identifies the cheque ID used by ChkNoIsExists and ChkChkSts.
            get { return _chkId; }
            set { _chkId = value; }
        }

        /// <summary>
        /// 付款日
        /// </summary>
        public DateTime Pay_Dd
        {
            // Seeds ctpPAY_DD when methods 1, 2 or 6 are loaded. On OK, SetPayRem overwrites it
            // with whatever the picker shows, which may be a date the user edited.
            get { return _mPay_Dd; }
            set { _mPay_Dd = value; }
        }

        /// <summary>
        /// 票到期日
        /// </summary>
        public DateTime Chk_Dd
        {
            // Seeds ctpCHK_DD when methods 1, 2, 4 or 6 are loaded. SetPayRem refreshes it from
            // the picker for every method except 3 and 5.
            get { return _mChk_Dd; }
            set { _mChk_Dd = value; }
        }
        /// <summary>
        /// 付款方式
        /// </summary>
        public string Pay_Mth
        {
            // Holds a method code from "1" to "6". PAY_Load reads it to check the matching button,
            // and OK rewrites it. Any other value leaves every button unchecked, and GetPayRem
            // then returns an empty string.
            get { return _pay_mth; }
            set { _pay_mth = value; }
        }
        /// <summary>
        /// 付款天數
        /// </summary>
        public string Pay_Days
        {
            // Holds the text of a decimal. GetSelectPay_mthItem turns an empty value into 0 and
            // passes any other value to Convert.ToDecimal, so it must parse under the current
            // culture.
            get { return _pay_days; }
            set { _pay_days = value; }
        }
        /// <summary>
        /// 票據兌現日
        /// </summary>
        public string Chk_Days
        {
            get { return _chk_days; }
            set { _chk_days = value; }
        }
        /// <summary>
        /// 計息天數
        /// </summary>
        public string Int_Days
        {
            get { return _int_days; }
            set { _int_days = value; }
        }
        /// <summary>
        /// 付款條件
        /// </summary>
        public string Pay_Rem
        {
            // For method 5 this is the free text shown in txtPay_rem. btnXpOK_Click overwrites it
            // with the summary from SetPayRem.
            get { return _pay_rem; }
            set { _pay_rem = value; }
        }
        /// <summary>
        /// 票據日期
        /// </summary>
        public string Cls_rem
        {
            // Must be non-null when Pay_Mth is "6", because GetSelectPay_mthItem splits it without
            // first testing for null.
            get { return _cls_rem; }
            set { _cls_rem = value; }
        }
        /// <summary>
        /// 是否為付款，否則為收款
        /// </summary>
        public bool IsPay
        {
            // PAY_Load uses this to choose the captions of methods 2, 3 and 4. Because Load runs
            // after construction, these captions replace the ones set by the string constructor.
            get { return _isPay; }
            set { _isPay = value; }
        }

        /// <summary>
        /// 是否使用票據登陸
        /// </summary>
        public bool MoneyEnabled
        {
            // When false, CheckData returns true without any checks, and SetMoney keeps the money
            // group disabled whatever method is checked.
            get { return _moneyEnabled; }
            set { _moneyEnabled = value; }
        }

        /// <summary>
        /// 单据金额
        /// </summary>
        public decimal Amt
        {
            // Signed document amount. For BilId "EP" or "ER", its sign decides which amount checks
            // apply, and ChkArpAmt compares its magnitude with the entered totals.
            get { return _amt; }
            set { _amt = value; }
        }

        /// <summary>
        /// 单据的BIL_ID，主要用于检测退货金额
        /// </summary>
        public string BilId
        {
            // Document type code. "EP" and "ER" turn on the sign checks in CheckData and
            // ChkArpAmt. "SA" and "PC" turn on the upper limit in ChkMaxAmtn.
            get { return _bilId; }
            set { _bilId = value; }
        }
        /// <summary>
        /// 最大支付账款限制
        /// </summary>
        public decimal MaxPay
        {
            // Reference amount for two checks. ChkMaxAmtn treats it as an upper bound, and
            // ChkLessAmtn warns or blocks when the entered total falls below it.
            get { return m_MaxPay; }
            set { m_MaxPay = value; }
        }

        /// <summary>
        /// 現金帳收款控制
        /// 0：系统不处理
        /// 1：系统警示提醒
        /// 2：系统阻挡不允许
        /// </summary>
        public string CHK_CASH
        {
            // An empty or null value behaves like "0". Any value other than "1" or "2" also lets
            // ChkLessAmtn pass.
            get { return _chk_cash; }
            set { _chk_cash = value; }
        }
        #endregion
        #region PublicMethod
        /// <summary>
        /// 設定本位幣金額
        /// </summary>
        public decimal AmtBC
        {
            // Empty text reads as 0. Any other text goes through Convert.ToDecimal, so non-numeric
            // text throws.
            get
            {
                if (string.IsNullOrEmpty(this.txtAmtBC.Text))
                {
                    return 0;
                }

                return Convert.ToDecimal(txtAmtBC.Text);
            }
            set
            {
                // Zero is never written, so setting 0 keeps whatever text the box already had. For
                // example, 1234.5 with two digits becomes "1234.50".
                if (value != 0)
                {
                    // Builds a pattern such as "{0:F2}" from the configured digit count. It takes
                    // the foreign-currency count when curID is set.
                    txtAmtBC.Text = string.Format("{0:F" + (string.IsNullOrEmpty(this.curID) ? CompHelper.Information.DecimalDigitsInfo.System.POI_AMT : CompHelper.Information.DecimalDigitsInfo.System.POI_WBA) + "}", value);
                }
            }
        }

        /// <summary>
        /// The converted counterpart of AmtBC, always formatted with POI_AMT digits. It follows the
        /// same rules for empty text and for 0.
        /// </summary>
        public decimal AmtnBC
        {
            get
            {
                if (string.IsNullOrEmpty(this.txtAmtnBC.Text))
                {
                    return 0;
                }

                return Convert.ToDecimal(txtAmtnBC.Text);
            }
            set
            {
                if (value != 0)
                {
                    txtAmtnBC.Text = string.Format("{0:F" + CompHelper.Information.DecimalDigitsInfo.System.POI_AMT + "}", value);
                }
            }
        }

        /// <summary>
        /// Exposes the cash-account text directly. Setting it does not run the existence check in
        /// txtCaccNo_Leave, which fires only when focus leaves the box.
        /// </summary>
        public string CaccNo
        {
            get
            {
                return this.txtCaccNo.Text;
            }
            set
            {
                this.txtCaccNo.Text = value;
            }
        }
        /// <summary>
        /// 設定外幣金額
        /// </summary>
        public decimal AmtBB
        {
            // Same read and write rules as AmtBC, applied to the bank-account amount.
            get
            {
                if (string.IsNullOrEmpty(this.txtAmtBB.Text))
                {
                    return 0;
                }

                return Convert.ToDecimal(txtAmtBB.Text);
            }
            set
            {
                if (value != 0)
                {
                    txtAmtBB.Text = string.Format("{0:F" + (string.IsNullOrEmpty(this.curID) ? CompHelper.Information.DecimalDigitsInfo.System.POI_AMT : CompHelper.Information.DecimalDigitsInfo.System.POI_WBA) + "}", value);
                }
            }
        }

        /// <summary>
        /// Converted bank amount. CheckData requires txtBaccNo to be filled whenever this is
        /// non-zero.
        /// </summary>
        public decimal AmtnBB
        {
            get
            {
                if (string.IsNullOrEmpty(this.txtAmtnBB.Text))
                {
                    return 0;
                }

                return Convert.ToDecimal(txtAmtnBB.Text);
            }
            set
            {
                if (value != 0)
                {
                    txtAmtnBB.Text = string.Format("{0:F" + CompHelper.Information.DecimalDigitsInfo.System.POI_AMT + "}", value);
                }
            }
        }

        public string BaccNo
        {
            get
            {
                return this.txtBaccNo.Text;
            }
            set
            {
                this.txtBaccNo.Text = value;
            }
        }

        /// <summary>
        /// 設定票據金額
        /// </summary>
        public decimal AmtChk
        {
            // Same rules as AmtBC, applied to the cheque amount. Its value only takes part in the
            // checks when method 4 is chosen.
            get
            {
                if (string.IsNullOrEmpty(this.txtAmtChk.Text))
                {
                    return 0;
                }

                return Convert.ToDecimal(txtAmtChk.Text);
            }
            set
            {
                if (value != 0)
                {
                    txtAmtChk.Text = string.Format("{0:F" + (string.IsNullOrEmpty(this.curID) ? CompHelper.Information.DecimalDigitsInfo.System.POI_AMT : CompHelper.Information.DecimalDigitsInfo.System.POI_WBA) + "}", value);
                }
            }
        }

        /// <summary>
        /// Converted cheque amount. It is added into every total that CheckData, ChkMaxAmtn and
        /// ChkLessAmtn compare.
        /// </summary>
        public decimal AmtnChk
        {
            get
            {
                if (string.IsNullOrEmpty(this.txtAmtnChk.Text))
                {
                    return 0;
                }
                return Convert.ToDecimal(this.txtAmtnChk.Text);
            }
            set
            {
                if (value != 0)
                {
                    this.txtAmtnChk.Text = string.Format("{0:F" + CompHelper.Information.DecimalDigitsInfo.System.POI_AMT + "}", value);
                }
            }
        }

        /// <summary>
        /// Setting this directly skips the duplicate and status checks that txtChkNo_Leave
        /// performs.
        /// </summary>
        public string ChkNo
        {
            get
            {
                return this.txtChkNo.Text;
            }
            set
            {
                this.txtChkNo.Text = value;
            }
        }

        public string BankNo
        {
            get
            {
                return this.txtBank.Text;
            }
            set
            {
                this.txtBank.Text = value;
            }
        }

        /// <summary>
        /// 直客票類別設定
        /// </summary>
        public string ChkType
        {
            // Reading this has a side effect: an unselected list is first moved to index 0. For
            // example, index 3 returns "3" and index 10 returns "A".
            get
            {
                string retcls;
                if (this.lstChk.SelectedIndex == -1)
                {
                    this.lstChk.SelectedIndex = 0;
                }

                if (this.lstChk.SelectedIndex == 10)
                {
                    retcls = "A";
                }
                else if (this.lstChk.SelectedIndex == 11)
                {
                    retcls = "B";
                }
                else
                {
                    retcls = this.lstChk.SelectedIndex.ToString();
                }

                return retcls;
            }
            set
            {
                // The inverse of the getter. A value that is not "A", "B" or an integer makes
                // Convert.ToInt32 throw, and an index outside the twelve items is rejected by the
                // combo box.
                switch (value)
                {
                    case "A":
                        this.lstChk.SelectedIndex = 10;
                        break;
                    case "B":
                        this.lstChk.SelectedIndex = 11;
                        break;
                    default:
                        this.lstChk.SelectedIndex = Convert.ToInt32(value);
                        break;
                }
            }
        }

        public string BaccChk
        {
            get
            {
                return this.txtBaccChk.Text;
            }
            set
            {
                this.txtBaccChk.Text = value;
            }
        }
        #region TextBox 賬號[BACC_NO]檢查
        /// <summary>
        /// Limits the lookup to bank accounts (type '1') in the current currency, treating a NULL
        /// CURID as empty so that an empty CurID matches accounts without a currency. With
        /// multi-currency on, CUR_TYPE '3' accounts are added. For example, CurID "USD" yields "(
        /// BACC_TYPE='1' AND  ISNULL(CURID,'')='USD')or (BACC_TYPE='1' and CUR_TYPE='3')".
        /// </summary>
        private void txtBaccNo_Enter(object sender, System.EventArgs e)
        {
            string baccTypeCondCaseSensitive = "( BACC_TYPE='1' AND " +
                                               " ISNULL(CURID,'')='" + this.CurID + "')";

            if (CompHelper.Information.CompanyInfo.ISMULTICUR_ID == "T")
            {
                baccTypeCondCaseSensitive += "or " +
                                             "(BACC_TYPE='1' " +
                                             "and CUR_TYPE='3')";
            }

            this.txtBaccNo.RowFilter = baccTypeCondCaseSensitive;
        }

        /// <summary>
        /// Applies the same filter as txtBaccNo_Enter, but for cash accounts of type '2'.
        /// </summary>
        private void txtCaccNo_Enter(object sender, System.EventArgs e)
        {
            string baccTypeCondCaseSensitive = "( BACC_TYPE='2' AND " +
                                               " ISNULL(CURID,'')='" + this.CurID + "')";

            if (CompHelper.Information.CompanyInfo.ISMULTICUR_ID == "T")
            {
                baccTypeCondCaseSensitive += "or " +
                                             "(BACC_TYPE='2' " +
                                             "and CUR_TYPE='3')";
            }

            this.txtCaccNo.RowFilter = baccTypeCondCaseSensitive;
        }
        #endregion
        #endregion
        /// <summary>
        /// Reads the picker's Text, so parsing depends on its display format. Writing keeps only
        /// the date part.
        /// </summary>
        public DateTime EndDD
        {
            get
            {
                return Convert.ToDateTime(txtEndDD.Text);
            }
            set
            {
                txtEndDD.Value = value.Date;
            }
        }

        private int _zhangID = 0;
        /// <summary>
        /// Mode flag read by PAY_Load. A value of 0, or 2 with a non-empty InvNo, enables methods 3
        /// and 4. A value of 3 leaves only method 3 enabled. Any other value disables methods 3 and
        /// 4.
        /// </summary>
        public int ZhangID
        {
            get { return _zhangID; }
            set { _zhangID = value; }
        }
        /// <summary>
        /// Only tested for emptiness by PAY_Load, where it decides whether mode 2 allows methods 3
        /// and 4.
        /// </summary>
        public string InvNo
        {
            get
            {
                return _invNo;
            }
            set
            {
                _invNo = value;
            }
        }

		/// <summary>
		/// Leaves _pgmType null, so method 3 remarks use the INV.DRPSO.CASH prefix. Under the en-US
		/// UI culture the width is fixed at 700.
		/// </summary>
		public CMINVPAY()
		{
			//
			// Windows 窗體設計工具支援的必要項
			//
			InitializeComponent();

            if(System.Threading.Thread.CurrentThread.CurrentUICulture.Name == "en-US")
            {
                this.Size = new Size(700, this.Size.Height);
            }
		}

        /// <summary>
        /// The captions set here for methods 3 and 4 are replaced again in PAY_Load according to
        /// IsPay. _pgmType therefore mostly affects the remark text built by SetPayAndChkDD,
        /// SetPayRem and GetPayRem.
        /// </summary>
        public CMINVPAY(string PgmType)
        {
            //
            // Windows 窗體設計工具支援的必要項
            //
            InitializeComponent();
            _pgmType = PgmType;
            if (PgmType == "in")
            {
                crbPay_mth3.Text = ResourceHelper.ResourceManager["MON.RPTEFZL.JSXJ"];
                crbPay_mth4.Text = ResourceHelper.ResourceManager["MON.RPTEFZL.JSPG"];
            }
            else if (PgmType == "out")
            {
                crbPay_mth3.Text = ResourceHelper.ResourceManager["MON.RPTEFZL.JFXJ"];
                crbPay_mth4.Text = ResourceHelper.ResourceManager["MON.RPTEFZL.JFPG"];
            }

            if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name == "en-US")
            {
                this.Size = new Size(700, this.Size.Height);
            }
        }

        /// <summary>
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases the designer components only on explicit disposal, then lets the base form
			// dispose its controls.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Builds four docked panels: the buttons with the document date, the computed dates, the
        /// money group, and the method grid. It loads text and layout from the form's resources and
        /// wires every handler below. ApplyResources looks controls up by the name strings given
        /// here, so a rename needs matching resource keys.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMINVPAY));
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel29 = new Priratec.Windows.Forms.CLabel();
            this.btnXpCancel = new Priratec.Windows.Forms.CButtonXP();
            this.ctpOs_dd = new Priratec.Windows.Forms.CDateTimePicker();
            this.btnXpOK = new Priratec.Windows.Forms.CButtonXP();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.ctpCHK_DD = new Priratec.Windows.Forms.CDateTimePicker();
            this.cLabel28 = new Priratec.Windows.Forms.CLabel();
            this.ctpPAY_DD = new Priratec.Windows.Forms.CDateTimePicker();
            this.cLabel27 = new Priratec.Windows.Forms.CLabel();
            this.lblPay_Rem = new Priratec.Windows.Forms.CLabel();
            this.pnlMoney = new Priratec.Windows.Forms.CPanel();
            this.groupMoney = new Priratec.Windows.Forms.CGroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel37 = new Priratec.Windows.Forms.CLabel();
            this.txtEndDD = new Priratec.Windows.Forms.CDateTimePicker();
            this.cLabel31 = new Priratec.Windows.Forms.CLabel();
            this.cLabel38 = new Priratec.Windows.Forms.CLabel();
            this.txtBaccChk = new Priratec.Windows.Forms.CTextBox4Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtAmtnBC = new Priratec.Windows.Forms.CTextBox();
            this.txtAmtBC = new Priratec.Windows.Forms.CTextBox();
            this.lstChk = new Priratec.Windows.Forms.CComboBox();
            this.txtBank = new Priratec.Windows.Forms.CTextBox4Button();
            this.txtChkNo = new Priratec.Windows.Forms.CTextBox();
            this.cLabel36 = new Priratec.Windows.Forms.CLabel();
            this.cLabel32 = new Priratec.Windows.Forms.CLabel();
            this.cLabel30 = new Priratec.Windows.Forms.CLabel();
            this.txtCaccNo = new Priratec.Windows.Forms.CTextBox4Button();
            this.cLabel34 = new Priratec.Windows.Forms.CLabel();
            this.cLabel39 = new Priratec.Windows.Forms.CLabel();
            this.cLabel33 = new Priratec.Windows.Forms.CLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtAmtnBB = new Priratec.Windows.Forms.CTextBox();
            this.txtAmtBB = new Priratec.Windows.Forms.CTextBox();
            this.cLabel35 = new Priratec.Windows.Forms.CLabel();
            this.txtBaccNo = new Priratec.Windows.Forms.CTextBox4Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.txtAmtnChk = new Priratec.Windows.Forms.CTextBox();
            this.txtAmtChk = new Priratec.Windows.Forms.CTextBox();
            this.cPanel4 = new Priratec.Windows.Forms.CPanel();
            this.cGroupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel19 = new Priratec.Windows.Forms.CLabel();
            this.nCls_rem6 = new Priratec.Windows.Forms.CNumericUpDown();
            this.crbPay_mth1 = new Priratec.Windows.Forms.CRadioButton();
            this.cLabel13 = new Priratec.Windows.Forms.CLabel();
            this.nCls_rem5 = new Priratec.Windows.Forms.CNumericUpDown();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.nCls_rem4 = new Priratec.Windows.Forms.CNumericUpDown();
            this.cLabel14 = new Priratec.Windows.Forms.CLabel();
            this.ndown1Pay_days = new Priratec.Windows.Forms.CNumericUpDown();
            this.cLabel2 = new Priratec.Windows.Forms.CLabel();
            this.ndown1Int_days = new Priratec.Windows.Forms.CNumericUpDown();
            this.cLabel15 = new Priratec.Windows.Forms.CLabel();
            this.cLabel16 = new Priratec.Windows.Forms.CLabel();
            this.cLabel3 = new Priratec.Windows.Forms.CLabel();
            this.cLabel12 = new Priratec.Windows.Forms.CLabel();
            this.ndown1Chk_days = new Priratec.Windows.Forms.CNumericUpDown();
            this.crbPay_mth2 = new Priratec.Windows.Forms.CRadioButton();
            this.cLabel4 = new Priratec.Windows.Forms.CLabel();
            this.ndown2Chk_days = new Priratec.Windows.Forms.CNumericUpDown();
            this.ndown2Pay_days = new Priratec.Windows.Forms.CNumericUpDown();
            this.cLabel5 = new Priratec.Windows.Forms.CLabel();
            this.cLabel6 = new Priratec.Windows.Forms.CLabel();
            this.crbPay_mth3 = new Priratec.Windows.Forms.CRadioButton();
            this.crbPay_mth4 = new Priratec.Windows.Forms.CRadioButton();
            this.cLabel8 = new Priratec.Windows.Forms.CLabel();
            this.crbPay_mth6 = new Priratec.Windows.Forms.CRadioButton();
            this.cNumericUpDown6 = new Priratec.Windows.Forms.CNumericUpDown();
            this.cLabel7 = new Priratec.Windows.Forms.CLabel();
            this.crbPay_mth5 = new Priratec.Windows.Forms.CRadioButton();
            this.txtPay_rem = new Priratec.Windows.Forms.CTextBox();
            this.cLabel9 = new Priratec.Windows.Forms.CLabel();
            this.nCls_rem1 = new Priratec.Windows.Forms.CNumericUpDown();
            this.cLabel10 = new Priratec.Windows.Forms.CLabel();
            this.nCls_rem2 = new Priratec.Windows.Forms.CNumericUpDown();
            this.cLabel11 = new Priratec.Windows.Forms.CLabel();
            this.nCls_rem3 = new Priratec.Windows.Forms.CNumericUpDown();
            this.cLabel17 = new Priratec.Windows.Forms.CLabel();
            this.nCls_rem7 = new Priratec.Windows.Forms.CNumericUpDown();
            this.chkCLS16_1 = new Priratec.Windows.Forms.CCheckBox();
            this.nCls_rem8 = new Priratec.Windows.Forms.CNumericUpDown();
            this.cLabel20 = new Priratec.Windows.Forms.CLabel();
            this.nCls_rem9 = new Priratec.Windows.Forms.CNumericUpDown();
            this.cLabel21 = new Priratec.Windows.Forms.CLabel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel18 = new Priratec.Windows.Forms.CLabel();
            this.chkCLS16_2 = new Priratec.Windows.Forms.CCheckBox();
            this.cPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.pnlMoney.SuspendLayout();
            this.groupMoney.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.cPanel4.SuspendLayout();
            this.cGroupBox1.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nCls_rem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nCls_rem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nCls_rem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ndown1Pay_days)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ndown1Int_days)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ndown1Chk_days)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ndown2Chk_days)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ndown2Pay_days)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cNumericUpDown6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nCls_rem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nCls_rem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nCls_rem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nCls_rem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nCls_rem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nCls_rem9)).BeginInit();
            this.tableLayoutPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.cLabel29, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnXpCancel, 4, 0);
            this.tableLayoutPanel3.Controls.Add(this.ctpOs_dd, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnXpOK, 3, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // cLabel29
            // 
            this.cLabel29.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel29, "cLabel29");
            this.cLabel29.DataMember = null;
            this.cLabel29.Name = "cLabel29";
            this.cLabel29.UseCompatibleTextRendering = true;
            // 
            // btnXpCancel
            // 
            this.btnXpCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnXpCancel, "btnXpCancel");
            this.btnXpCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnXpCancel.Name = "btnXpCancel";
            this.btnXpCancel.Click += new System.EventHandler(this.btnXpCancel_Click);
            // 
            // ctpOs_dd
            // 
            resources.ApplyResources(this.ctpOs_dd, "ctpOs_dd");
            this.ctpOs_dd.DataMember = null;
            this.ctpOs_dd.DateRangeStartID = "";
            this.ctpOs_dd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ctpOs_dd.Name = "ctpOs_dd";
            this.ctpOs_dd.Value = new System.DateTime(2004, 4, 1, 0, 0, 0, 0);
            // 
            // btnXpOK
            // 
            this.btnXpOK.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnXpOK.BtnStyle = Priratec.Windows.Forms.XPStyle.Default;
            resources.ApplyResources(this.btnXpOK, "btnXpOK");
            this.btnXpOK.Name = "btnXpOK";
            this.btnXpOK.Click += new System.EventHandler(this.btnXpOK_Click);
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.cPanel2.Controls.Add(this.tableLayoutPanel2);
            this.cPanel2.Controls.Add(this.lblPay_Rem);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.ctpCHK_DD, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.cLabel28, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.ctpPAY_DD, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.cLabel27, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // ctpCHK_DD
            // 
            resources.ApplyResources(this.ctpCHK_DD, "ctpCHK_DD");
            this.ctpCHK_DD.DataMember = null;
            this.ctpCHK_DD.DateRangeStartID = "";
            this.ctpCHK_DD.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ctpCHK_DD.Name = "ctpCHK_DD";
            this.ctpCHK_DD.Value = new System.DateTime(2004, 4, 1, 0, 0, 0, 0);
            // 
            // cLabel28
            // 
            this.cLabel28.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel28, "cLabel28");
            this.cLabel28.DataMember = null;
            this.cLabel28.Name = "cLabel28";
            this.cLabel28.UseCompatibleTextRendering = true;
            // 
            // ctpPAY_DD
            // 
            resources.ApplyResources(this.ctpPAY_DD, "ctpPAY_DD");
            this.ctpPAY_DD.DataMember = null;
            this.ctpPAY_DD.DateRangeStartID = "";
            this.ctpPAY_DD.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ctpPAY_DD.Name = "ctpPAY_DD";
            this.ctpPAY_DD.Value = new System.DateTime(2004, 4, 1, 0, 0, 0, 0);
            // 
            // cLabel27
            // 
            this.cLabel27.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel27, "cLabel27");
            this.cLabel27.DataMember = null;
            this.cLabel27.Name = "cLabel27";
            this.cLabel27.UseCompatibleTextRendering = true;
            // 
            // lblPay_Rem
            // 
            this.lblPay_Rem.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.lblPay_Rem, "lblPay_Rem");
            this.lblPay_Rem.Name = "lblPay_Rem";
            this.lblPay_Rem.UseCompatibleTextRendering = true;
            // 
            // pnlMoney
            // 
            this.pnlMoney.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlMoney.Controls.Add(this.groupMoney);
            resources.ApplyResources(this.pnlMoney, "pnlMoney");
            this.pnlMoney.Name = "pnlMoney";
            // 
            // groupMoney
            // 
            this.groupMoney.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.groupMoney, "groupMoney");
            this.groupMoney.Name = "groupMoney";
            this.groupMoney.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.cLabel37, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtEndDD, 6, 4);
            this.tableLayoutPanel1.Controls.Add(this.cLabel31, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.cLabel38, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtBaccChk, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lstChk, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtBank, 6, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtChkNo, 6, 3);
            this.tableLayoutPanel1.Controls.Add(this.cLabel36, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel32, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.cLabel30, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtCaccNo, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel34, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cLabel39, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.cLabel33, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cLabel35, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtBaccNo, 6, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 1, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cLabel37
            // 
            this.cLabel37.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cLabel37.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel37, "cLabel37");
            this.cLabel37.DataMember = null;
            this.cLabel37.Name = "cLabel37";
            this.cLabel37.UseCompatibleTextRendering = true;
            // 
            // txtEndDD
            // 
            resources.ApplyResources(this.txtEndDD, "txtEndDD");
            this.txtEndDD.DataMember = "";
            this.txtEndDD.DateRangeStartID = "";
            this.txtEndDD.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtEndDD.Name = "txtEndDD";
            this.txtEndDD.Value = new System.DateTime(2006, 11, 29, 0, 0, 0, 0);
            this.txtEndDD.Leave += new System.EventHandler(this.txtEndDD_Leave);
            // 
            // cLabel31
            // 
            this.cLabel31.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cLabel31.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel31, "cLabel31");
            this.cLabel31.DataMember = null;
            this.cLabel31.Name = "cLabel31";
            this.cLabel31.UseCompatibleTextRendering = true;
            // 
            // cLabel38
            // 
            this.cLabel38.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cLabel38.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel38, "cLabel38");
            this.cLabel38.DataMember = null;
            this.cLabel38.Name = "cLabel38";
            this.cLabel38.UseCompatibleTextRendering = true;
            // 
            // txtBaccChk
            // 
            this.txtBaccChk.BackColor = System.Drawing.SystemColors.Window;
            this.txtBaccChk.BilNo = null;
            this.txtBaccChk.BlankSearchType = EBlankSearchType.全部;
            this.txtBaccChk.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBaccChk.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtBaccChk.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtBaccChk.ConditionType = EConditionType.匹配开头字串;
            this.txtBaccChk.CustomLocalDataJoin = null;
            this.txtBaccChk.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtBaccChk, "txtBaccChk");
            this.txtBaccChk.Name = "txtBaccChk";
            this.txtBaccChk.QueryWinID = "BACC1";
            this.txtBaccChk.SearchCaseSensitive = false;
            this.txtBaccChk.TabStop = false;
            this.txtBaccChk.Enter += new System.EventHandler(this.txtBaccChk_Enter);
            this.txtBaccChk.Leave += new System.EventHandler(this.txtBaccChk_Leave);
            this.txtBaccChk.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtBaccChk_FormatString);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.txtAmtnBC);
            this.panel1.Controls.Add(this.txtAmtBC);
            this.panel1.Name = "panel1";
            // 
            // txtAmtnBC
            // 
            this.txtAmtnBC.BorderColor = System.Drawing.Color.Empty;
            this.txtAmtnBC.Enter2Tab = true;
            this.txtAmtnBC.FormatNullText = true;
            resources.ApplyResources(this.txtAmtnBC, "txtAmtnBC");
            this.txtAmtnBC.Name = "txtAmtnBC";
            this.txtAmtnBC.TextDataType = EDataType.实数;
            // 
            // txtAmtBC
            // 
            this.txtAmtBC.BorderColor = System.Drawing.Color.Empty;
            this.txtAmtBC.Enter2Tab = true;
            this.txtAmtBC.FormatNullText = true;
            resources.ApplyResources(this.txtAmtBC, "txtAmtBC");
            this.txtAmtBC.Name = "txtAmtBC";
            this.txtAmtBC.TextDataType = EDataType.实数;
            this.txtAmtBC.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtAmtBC_FormatString);
            this.txtAmtBC.Leave += new System.EventHandler(this.txtAmtBC_Leave);
            // 
            // lstChk
            // 
            this.lstChk.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstChk.DropDownWidth = 110;
            resources.ApplyResources(this.lstChk, "lstChk");
            this.lstChk.Items.AddRange(new object[] {
            resources.GetString("lstChk.Items"),
            resources.GetString("lstChk.Items1"),
            resources.GetString("lstChk.Items2"),
            resources.GetString("lstChk.Items3"),
            resources.GetString("lstChk.Items4"),
            resources.GetString("lstChk.Items5"),
            resources.GetString("lstChk.Items6"),
            resources.GetString("lstChk.Items7"),
            resources.GetString("lstChk.Items8"),
            resources.GetString("lstChk.Items9"),
            resources.GetString("lstChk.Items10"),
            resources.GetString("lstChk.Items11")});
            this.lstChk.Name = "lstChk";
            // 
            // txtBank
            // 
            this.txtBank.BackColor = System.Drawing.SystemColors.Window;
            this.txtBank.BilNo = null;
            this.txtBank.BlankSearchType = EBlankSearchType.全部;
            this.txtBank.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBank.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtBank.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtBank.ConditionType = EConditionType.匹配开头字串;
            this.txtBank.CustomLocalDataJoin = null;
            this.txtBank.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtBank, "txtBank");
            this.txtBank.Name = "txtBank";
            this.txtBank.QueryWinID = "BANK";
            this.txtBank.SearchCaseSensitive = false;
            this.txtBank.TabStop = false;
            this.txtBank.Leave += new System.EventHandler(this.txtBank_Leave);
            this.txtBank.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtBank_FormatString);
            // 
            // txtChkNo
            // 
            this.txtChkNo.BorderColor = System.Drawing.Color.Empty;
            this.txtChkNo.Enter2Tab = true;
            this.txtChkNo.FormatNullText = true;
            resources.ApplyResources(this.txtChkNo, "txtChkNo");
            this.txtChkNo.Name = "txtChkNo";
            this.txtChkNo.Leave += new System.EventHandler(this.txtChkNo_Leave);
            // 
            // cLabel36
            // 
            this.cLabel36.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cLabel36.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel36, "cLabel36");
            this.cLabel36.DataMember = null;
            this.cLabel36.Name = "cLabel36";
            this.cLabel36.UseCompatibleTextRendering = true;
            // 
            // cLabel32
            // 
            this.cLabel32.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cLabel32.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel32, "cLabel32");
            this.cLabel32.DataMember = null;
            this.cLabel32.Name = "cLabel32";
            this.cLabel32.UseCompatibleTextRendering = true;
            // 
            // cLabel30
            // 
            this.cLabel30.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cLabel30.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel30, "cLabel30");
            this.cLabel30.DataMember = null;
            this.cLabel30.Name = "cLabel30";
            this.cLabel30.UseCompatibleTextRendering = true;
            // 
            // txtCaccNo
            // 
            this.txtCaccNo.BackColor = System.Drawing.SystemColors.Window;
            this.txtCaccNo.BilNo = null;
            this.txtCaccNo.BlankSearchType = EBlankSearchType.全部;
            this.txtCaccNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCaccNo.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtCaccNo.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCaccNo.ConditionType = EConditionType.匹配开头字串;
            this.txtCaccNo.CustomLocalDataJoin = null;
            this.txtCaccNo.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtCaccNo, "txtCaccNo");
            this.txtCaccNo.Name = "txtCaccNo";
            this.txtCaccNo.QueryWinID = "BACC2";
            this.txtCaccNo.SearchCaseSensitive = false;
            this.txtCaccNo.TabStop = false;
            this.txtCaccNo.Enter += new System.EventHandler(this.txtCaccNo_Enter);
            this.txtCaccNo.Leave += new System.EventHandler(this.txtCaccNo_Leave);
            this.txtCaccNo.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtCaccNo_FormatString);
            // 
            // cLabel34
            // 
            this.cLabel34.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cLabel34.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel34, "cLabel34");
            this.cLabel34.DataMember = null;
            this.cLabel34.Name = "cLabel34";
            this.cLabel34.UseCompatibleTextRendering = true;
            // 
            // cLabel39
            // 
            this.cLabel39.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cLabel39.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel39, "cLabel39");
            this.cLabel39.DataMember = null;
            this.cLabel39.Name = "cLabel39";
            this.cLabel39.UseCompatibleTextRendering = true;
            // 
            // cLabel33
            // 
            this.cLabel33.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cLabel33.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel33, "cLabel33");
            this.cLabel33.DataMember = null;
            this.cLabel33.Name = "cLabel33";
            this.cLabel33.UseCompatibleTextRendering = true;
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.txtAmtnBB);
            this.panel2.Controls.Add(this.txtAmtBB);
            this.panel2.Name = "panel2";
            // 
            // txtAmtnBB
            // 
            this.txtAmtnBB.BorderColor = System.Drawing.Color.Empty;
            this.txtAmtnBB.Enter2Tab = true;
            this.txtAmtnBB.FormatNullText = true;
            resources.ApplyResources(this.txtAmtnBB, "txtAmtnBB");
            this.txtAmtnBB.Name = "txtAmtnBB";
            this.txtAmtnBB.TextDataType = EDataType.实数;
            // 
            // txtAmtBB
            // 
            this.txtAmtBB.BorderColor = System.Drawing.Color.Empty;
            this.txtAmtBB.Enter2Tab = true;
            this.txtAmtBB.FormatNullText = true;
            resources.ApplyResources(this.txtAmtBB, "txtAmtBB");
            this.txtAmtBB.Name = "txtAmtBB";
            this.txtAmtBB.TextDataType = EDataType.实数;
            this.txtAmtBB.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtAmtBB_FormatString);
            this.txtAmtBB.Leave += new System.EventHandler(this.txtAmtBB_Leave);
            // 
            // cLabel35
            // 
            this.cLabel35.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cLabel35.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel35, "cLabel35");
            this.cLabel35.DataMember = null;
            this.cLabel35.Name = "cLabel35";
            this.cLabel35.UseCompatibleTextRendering = true;
            // 
            // txtBaccNo
            // 
            this.txtBaccNo.BackColor = System.Drawing.SystemColors.Window;
            this.txtBaccNo.BilNo = null;
            this.txtBaccNo.BlankSearchType = EBlankSearchType.全部;
            this.txtBaccNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBaccNo.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtBaccNo.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtBaccNo.ConditionType = EConditionType.匹配开头字串;
            this.txtBaccNo.CustomLocalDataJoin = null;
            this.txtBaccNo.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtBaccNo, "txtBaccNo");
            this.txtBaccNo.Name = "txtBaccNo";
            this.txtBaccNo.QueryWinID = "BACC1";
            this.txtBaccNo.SearchCaseSensitive = false;
            this.txtBaccNo.TabStop = false;
            this.txtBaccNo.Enter += new System.EventHandler(this.txtBaccNo_Enter);
            this.txtBaccNo.Leave += new System.EventHandler(this.txtBaccNo_Leave);
            this.txtBaccNo.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtBaccNo_FormatString);
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.txtAmtnChk);
            this.panel3.Controls.Add(this.txtAmtChk);
            this.panel3.Name = "panel3";
            // 
            // txtAmtnChk
            // 
            this.txtAmtnChk.BorderColor = System.Drawing.Color.Empty;
            this.txtAmtnChk.Enter2Tab = true;
            this.txtAmtnChk.FormatNullText = true;
            resources.ApplyResources(this.txtAmtnChk, "txtAmtnChk");
            this.txtAmtnChk.Name = "txtAmtnChk";
            this.txtAmtnChk.TextDataType = EDataType.实数;
            // 
            // txtAmtChk
            // 
            this.txtAmtChk.BorderColor = System.Drawing.Color.Empty;
            this.txtAmtChk.Enter2Tab = true;
            this.txtAmtChk.FormatNullText = true;
            resources.ApplyResources(this.txtAmtChk, "txtAmtChk");
            this.txtAmtChk.Name = "txtAmtChk";
            this.txtAmtChk.TextDataType = EDataType.实数;
            this.txtAmtChk.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtAmtChk_FormatString);
            this.txtAmtChk.Leave += new System.EventHandler(this.txtAmtChk_Leave);
            // 
            // cPanel4
            // 
            this.cPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel4.Controls.Add(this.cGroupBox1);
            resources.ApplyResources(this.cPanel4, "cPanel4");
            this.cPanel4.Name = "cPanel4";
            // 
            // cGroupBox1
            // 
            this.cGroupBox1.Controls.Add(this.tableLayoutPanel5);
            resources.ApplyResources(this.cGroupBox1, "cGroupBox1");
            this.cGroupBox1.Name = "cGroupBox1";
            this.cGroupBox1.TabStop = false;
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.cLabel19, 0, 11);
            this.tableLayoutPanel5.Controls.Add(this.nCls_rem6, 6, 7);
            this.tableLayoutPanel5.Controls.Add(this.crbPay_mth1, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.cLabel13, 8, 7);
            this.tableLayoutPanel5.Controls.Add(this.nCls_rem5, 4, 7);
            this.tableLayoutPanel5.Controls.Add(this.cLabel1, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.nCls_rem4, 1, 7);
            this.tableLayoutPanel5.Controls.Add(this.cLabel14, 5, 7);
            this.tableLayoutPanel5.Controls.Add(this.ndown1Pay_days, 2, 0);
            this.tableLayoutPanel5.Controls.Add(this.cLabel2, 3, 0);
            this.tableLayoutPanel5.Controls.Add(this.ndown1Int_days, 4, 0);
            this.tableLayoutPanel5.Controls.Add(this.cLabel15, 2, 7);
            this.tableLayoutPanel5.Controls.Add(this.cLabel16, 0, 7);
            this.tableLayoutPanel5.Controls.Add(this.cLabel3, 5, 0);
            this.tableLayoutPanel5.Controls.Add(this.cLabel12, 8, 6);
            this.tableLayoutPanel5.Controls.Add(this.ndown1Chk_days, 6, 0);
            this.tableLayoutPanel5.Controls.Add(this.crbPay_mth2, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.cLabel4, 1, 1);
            this.tableLayoutPanel5.Controls.Add(this.ndown2Chk_days, 4, 1);
            this.tableLayoutPanel5.Controls.Add(this.ndown2Pay_days, 2, 1);
            this.tableLayoutPanel5.Controls.Add(this.cLabel5, 3, 1);
            this.tableLayoutPanel5.Controls.Add(this.cLabel6, 5, 1);
            this.tableLayoutPanel5.Controls.Add(this.crbPay_mth3, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.crbPay_mth4, 0, 3);
            this.tableLayoutPanel5.Controls.Add(this.cLabel8, 1, 3);
            this.tableLayoutPanel5.Controls.Add(this.crbPay_mth6, 0, 5);
            this.tableLayoutPanel5.Controls.Add(this.cNumericUpDown6, 2, 3);
            this.tableLayoutPanel5.Controls.Add(this.cLabel7, 3, 3);
            this.tableLayoutPanel5.Controls.Add(this.crbPay_mth5, 0, 4);
            this.tableLayoutPanel5.Controls.Add(this.txtPay_rem, 1, 4);
            this.tableLayoutPanel5.Controls.Add(this.cLabel9, 0, 6);
            this.tableLayoutPanel5.Controls.Add(this.nCls_rem1, 1, 6);
            this.tableLayoutPanel5.Controls.Add(this.cLabel10, 2, 6);
            this.tableLayoutPanel5.Controls.Add(this.nCls_rem2, 4, 6);
            this.tableLayoutPanel5.Controls.Add(this.cLabel11, 5, 6);
            this.tableLayoutPanel5.Controls.Add(this.nCls_rem3, 6, 6);
            this.tableLayoutPanel5.Controls.Add(this.cLabel17, 0, 8);
            this.tableLayoutPanel5.Controls.Add(this.nCls_rem7, 2, 8);
            this.tableLayoutPanel5.Controls.Add(this.chkCLS16_1, 1, 8);
            this.tableLayoutPanel5.Controls.Add(this.nCls_rem8, 5, 8);
            this.tableLayoutPanel5.Controls.Add(this.cLabel20, 6, 8);
            this.tableLayoutPanel5.Controls.Add(this.nCls_rem9, 7, 8);
            this.tableLayoutPanel5.Controls.Add(this.cLabel21, 8, 8);
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel4, 3, 8);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // cLabel19
            // 
            this.cLabel19.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel19, "cLabel19");
            this.cLabel19.DataMember = null;
            this.cLabel19.Name = "cLabel19";
            this.cLabel19.UseCompatibleTextRendering = true;
            // 
            // nCls_rem6
            // 
            this.nCls_rem6.DataMember = null;
            resources.ApplyResources(this.nCls_rem6, "nCls_rem6");
            this.nCls_rem6.Name = "nCls_rem6";
            this.nCls_rem6.ValueChanged += new System.EventHandler(this.nCls_rem6_ValueChanged);
            this.nCls_rem6.Leave += new System.EventHandler(this.nCls_rem6_Leave);
            // 
            // crbPay_mth1
            // 
            resources.ApplyResources(this.crbPay_mth1, "crbPay_mth1");
            this.crbPay_mth1.DataMember = null;
            this.crbPay_mth1.Name = "crbPay_mth1";
            this.crbPay_mth1.UseCompatibleTextRendering = true;
            this.crbPay_mth1.CheckedChanged += new System.EventHandler(this.crbPay_mth1_CheckedChanged);
            // 
            // cLabel13
            // 
            this.cLabel13.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel13, "cLabel13");
            this.cLabel13.DataMember = null;
            this.cLabel13.Name = "cLabel13";
            this.cLabel13.UseCompatibleTextRendering = true;
            // 
            // nCls_rem5
            // 
            this.nCls_rem5.DataMember = null;
            resources.ApplyResources(this.nCls_rem5, "nCls_rem5");
            this.nCls_rem5.Name = "nCls_rem5";
            this.nCls_rem5.ValueChanged += new System.EventHandler(this.nCls_rem5_ValueChanged);
            this.nCls_rem5.Leave += new System.EventHandler(this.nCls_rem5_Leave);
            // 
            // cLabel1
            // 
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.DataMember = null;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // nCls_rem4
            // 
            this.nCls_rem4.DataMember = null;
            resources.ApplyResources(this.nCls_rem4, "nCls_rem4");
            this.nCls_rem4.Name = "nCls_rem4";
            this.nCls_rem4.ReadOnly = true;
            this.nCls_rem4.ValueChanged += new System.EventHandler(this.nCls_rem4_ValueChanged);
            this.nCls_rem4.Leave += new System.EventHandler(this.nCls_rem4_Leave);
            // 
            // cLabel14
            // 
            this.cLabel14.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel14, "cLabel14");
            this.cLabel14.DataMember = null;
            this.cLabel14.Name = "cLabel14";
            this.cLabel14.UseCompatibleTextRendering = true;
            // 
            // ndown1Pay_days
            // 
            resources.ApplyResources(this.ndown1Pay_days, "ndown1Pay_days");
            this.ndown1Pay_days.Name = "ndown1Pay_days";
            this.ndown1Pay_days.ValueChanged += new System.EventHandler(this.ndown1Pay_days_ValueChanged);
            this.ndown1Pay_days.Leave += new System.EventHandler(this.ndown1Pay_days_Leave);
            // 
            // cLabel2
            // 
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.DataMember = null;
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // ndown1Int_days
            // 
            this.ndown1Int_days.DataMember = "MF_POS.INT_DAYS";
            resources.ApplyResources(this.ndown1Int_days, "ndown1Int_days");
            this.ndown1Int_days.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.ndown1Int_days.Name = "ndown1Int_days";
            this.ndown1Int_days.ValueChanged += new System.EventHandler(this.ndown1Int_days_ValueChanged);
            this.ndown1Int_days.Leave += new System.EventHandler(this.ndown1Int_days_Leave);
            // 
            // cLabel15
            // 
            this.cLabel15.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel15, "cLabel15");
            this.tableLayoutPanel5.SetColumnSpan(this.cLabel15, 2);
            this.cLabel15.DataMember = null;
            this.cLabel15.Name = "cLabel15";
            this.cLabel15.UseCompatibleTextRendering = true;
            // 
            // cLabel16
            // 
            this.cLabel16.BorderColor = System.Drawing.Color.Empty;
            this.tableLayoutPanel5.SetColumnSpan(this.cLabel16, 2);
            resources.ApplyResources(this.cLabel16, "cLabel16");
            this.cLabel16.DataMember = null;
            this.cLabel16.Name = "cLabel16";
            this.cLabel16.UseCompatibleTextRendering = true;
            // 
            // cLabel3
            // 
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            this.tableLayoutPanel5.SetColumnSpan(this.cLabel3, 2);
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.DataMember = null;
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // cLabel12
            // 
            this.cLabel12.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel12, "cLabel12");
            this.cLabel12.DataMember = null;
            this.cLabel12.Name = "cLabel12";
            this.cLabel12.UseCompatibleTextRendering = true;
            // 
            // ndown1Chk_days
            // 
            this.ndown1Chk_days.DataMember = "MF_POS.CHK_DAYS";
            resources.ApplyResources(this.ndown1Chk_days, "ndown1Chk_days");
            this.ndown1Chk_days.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.ndown1Chk_days.Name = "ndown1Chk_days";
            this.ndown1Chk_days.ValueChanged += new System.EventHandler(this.ndown1Chk_days_ValueChanged);
            this.ndown1Chk_days.Leave += new System.EventHandler(this.ndown1Chk_days_Leave);
            // 
            // crbPay_mth2
            // 
            resources.ApplyResources(this.crbPay_mth2, "crbPay_mth2");
            this.crbPay_mth2.DataMember = null;
            this.crbPay_mth2.Name = "crbPay_mth2";
            this.crbPay_mth2.UseCompatibleTextRendering = true;
            this.crbPay_mth2.CheckedChanged += new System.EventHandler(this.crbPay_mth2_CheckedChanged);
            // 
            // cLabel4
            // 
            this.cLabel4.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel4, "cLabel4");
            this.cLabel4.DataMember = null;
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.UseCompatibleTextRendering = true;
            // 
            // ndown2Chk_days
            // 
            this.ndown2Chk_days.DataMember = null;
            resources.ApplyResources(this.ndown2Chk_days, "ndown2Chk_days");
            this.ndown2Chk_days.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.ndown2Chk_days.Name = "ndown2Chk_days";
            this.ndown2Chk_days.ValueChanged += new System.EventHandler(this.ndown2Chk_days_ValueChanged);
            this.ndown2Chk_days.Leave += new System.EventHandler(this.ndown2Chk_days_Leave);
            // 
            // ndown2Pay_days
            // 
            this.ndown2Pay_days.DataMember = null;
            resources.ApplyResources(this.ndown2Pay_days, "ndown2Pay_days");
            this.ndown2Pay_days.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.ndown2Pay_days.Name = "ndown2Pay_days";
            this.ndown2Pay_days.ValueChanged += new System.EventHandler(this.ndown2Pay_days_ValueChanged);
            this.ndown2Pay_days.Leave += new System.EventHandler(this.ndown2Pay_days_Leave);
            // 
            // cLabel5
            // 
            this.cLabel5.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel5, "cLabel5");
            this.cLabel5.DataMember = null;
            this.cLabel5.Name = "cLabel5";
            this.cLabel5.UseCompatibleTextRendering = true;
            // 
            // cLabel6
            // 
            this.cLabel6.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel6, "cLabel6");
            this.tableLayoutPanel5.SetColumnSpan(this.cLabel6, 2);
            this.cLabel6.DataMember = null;
            this.cLabel6.Name = "cLabel6";
            this.cLabel6.UseCompatibleTextRendering = true;
            // 
            // crbPay_mth3
            // 
            resources.ApplyResources(this.crbPay_mth3, "crbPay_mth3");
            this.crbPay_mth3.DataMember = null;
            this.crbPay_mth3.Name = "crbPay_mth3";
            this.crbPay_mth3.UseCompatibleTextRendering = true;
            this.crbPay_mth3.CheckedChanged += new System.EventHandler(this.crbPay_mth3_CheckedChanged);
            // 
            // crbPay_mth4
            // 
            resources.ApplyResources(this.crbPay_mth4, "crbPay_mth4");
            this.crbPay_mth4.DataMember = null;
            this.crbPay_mth4.Name = "crbPay_mth4";
            this.crbPay_mth4.UseCompatibleTextRendering = true;
            this.crbPay_mth4.CheckedChanged += new System.EventHandler(this.crbPay_mth4_CheckedChanged);
            // 
            // cLabel8
            // 
            this.cLabel8.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel8, "cLabel8");
            this.cLabel8.DataMember = null;
            this.cLabel8.Name = "cLabel8";
            this.cLabel8.UseCompatibleTextRendering = true;
            // 
            // crbPay_mth6
            // 
            resources.ApplyResources(this.crbPay_mth6, "crbPay_mth6");
            this.tableLayoutPanel5.SetColumnSpan(this.crbPay_mth6, 3);
            this.crbPay_mth6.DataMember = null;
            this.crbPay_mth6.Name = "crbPay_mth6";
            this.crbPay_mth6.UseCompatibleTextRendering = true;
            this.crbPay_mth6.CheckedChanged += new System.EventHandler(this.crbPay_mth6_TextChanged);
            // 
            // cNumericUpDown6
            // 
            this.cNumericUpDown6.DataMember = null;
            resources.ApplyResources(this.cNumericUpDown6, "cNumericUpDown6");
            this.cNumericUpDown6.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.cNumericUpDown6.Name = "cNumericUpDown6";
            this.cNumericUpDown6.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.cNumericUpDown6.ValueChanged += new System.EventHandler(this.cNumericUpDown6_ValueChanged);
            this.cNumericUpDown6.Leave += new System.EventHandler(this.cNumericUpDown6_Leave);
            // 
            // cLabel7
            // 
            this.cLabel7.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel7, "cLabel7");
            this.cLabel7.DataMember = null;
            this.cLabel7.Name = "cLabel7";
            this.cLabel7.UseCompatibleTextRendering = true;
            // 
            // crbPay_mth5
            // 
            resources.ApplyResources(this.crbPay_mth5, "crbPay_mth5");
            this.crbPay_mth5.DataMember = null;
            this.crbPay_mth5.Name = "crbPay_mth5";
            this.crbPay_mth5.UseCompatibleTextRendering = true;
            this.crbPay_mth5.CheckedChanged += new System.EventHandler(this.crbPay_mth5_CheckedChanged);
            // 
            // txtPay_rem
            // 
            this.txtPay_rem.BorderColor = System.Drawing.Color.Empty;
            this.tableLayoutPanel5.SetColumnSpan(this.txtPay_rem, 6);
            this.txtPay_rem.DataMember = null;
            this.txtPay_rem.Enter2Tab = true;
            this.txtPay_rem.FormatNullText = true;
            resources.ApplyResources(this.txtPay_rem, "txtPay_rem");
            this.txtPay_rem.Name = "txtPay_rem";
            this.txtPay_rem.TextChanged += new System.EventHandler(this.txtPay_rem_TextChanged);
            // 
            // cLabel9
            // 
            this.cLabel9.BorderColor = System.Drawing.Color.Empty;
            this.tableLayoutPanel5.SetColumnSpan(this.cLabel9, 2);
            resources.ApplyResources(this.cLabel9, "cLabel9");
            this.cLabel9.DataMember = null;
            this.cLabel9.Name = "cLabel9";
            this.cLabel9.UseCompatibleTextRendering = true;
            // 
            // nCls_rem1
            // 
            this.nCls_rem1.DataMember = null;
            resources.ApplyResources(this.nCls_rem1, "nCls_rem1");
            this.nCls_rem1.Name = "nCls_rem1";
            this.nCls_rem1.ValueChanged += new System.EventHandler(this.nCls_rem1_ValueChanged);
            this.nCls_rem1.Leave += new System.EventHandler(this.nCls_rem1_Leave);
            // 
            // cLabel10
            // 
            this.cLabel10.BorderColor = System.Drawing.Color.Empty;
            this.tableLayoutPanel5.SetColumnSpan(this.cLabel10, 2);
            resources.ApplyResources(this.cLabel10, "cLabel10");
            this.cLabel10.DataMember = null;
            this.cLabel10.Name = "cLabel10";
            this.cLabel10.UseCompatibleTextRendering = true;
            // 
            // nCls_rem2
            // 
            this.nCls_rem2.DataMember = null;
            resources.ApplyResources(this.nCls_rem2, "nCls_rem2");
            this.nCls_rem2.Name = "nCls_rem2";
            this.nCls_rem2.ValueChanged += new System.EventHandler(this.nCls_rem2_ValueChanged);
            this.nCls_rem2.Leave += new System.EventHandler(this.nCls_rem2_Leave);
            // 
            // cLabel11
            // 
            this.cLabel11.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel11, "cLabel11");
            this.cLabel11.DataMember = null;
            this.cLabel11.Name = "cLabel11";
            this.cLabel11.UseCompatibleTextRendering = true;
            // 
            // nCls_rem3
            // 
            this.nCls_rem3.DataMember = null;
            resources.ApplyResources(this.nCls_rem3, "nCls_rem3");
            this.nCls_rem3.Name = "nCls_rem3";
            this.nCls_rem3.ValueChanged += new System.EventHandler(this.nCls_rem3_ValueChanged);
            this.nCls_rem3.Leave += new System.EventHandler(this.nCls_rem3_Leave);
            // 
            // cLabel17
            // 
            this.cLabel17.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel17, "cLabel17");
            this.cLabel17.DataMember = null;
            this.cLabel17.Name = "cLabel17";
            this.cLabel17.UseCompatibleTextRendering = true;
            // 
            // nCls_rem7
            // 
            this.nCls_rem7.DataMember = null;
            resources.ApplyResources(this.nCls_rem7, "nCls_rem7");
            this.nCls_rem7.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nCls_rem7.Name = "nCls_rem7";
            this.nCls_rem7.ValueChanged += new System.EventHandler(this.nCls_rem7_ValueChanged);
            this.nCls_rem7.Leave += new System.EventHandler(this.nCls_rem7_Leave);
            // 
            // chkCLS16_1
            // 
            resources.ApplyResources(this.chkCLS16_1, "chkCLS16_1");
            this.chkCLS16_1.Name = "chkCLS16_1";
            this.chkCLS16_1.UseCompatibleTextRendering = true;
            this.chkCLS16_1.UseVisualStyleBackColor = true;
            this.chkCLS16_1.CheckedChanged += new System.EventHandler(this.chkCLS16_1_CheckedChanged);
            // 
            // nCls_rem8
            // 
            this.nCls_rem8.DataMember = null;
            resources.ApplyResources(this.nCls_rem8, "nCls_rem8");
            this.nCls_rem8.Name = "nCls_rem8";
            this.nCls_rem8.ValueChanged += new System.EventHandler(this.nCls_rem8_ValueChanged);
            this.nCls_rem8.Leave += new System.EventHandler(this.nCls_rem8_Leave);
            // 
            // cLabel20
            // 
            this.cLabel20.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel20, "cLabel20");
            this.cLabel20.DataMember = null;
            this.cLabel20.Name = "cLabel20";
            this.cLabel20.UseCompatibleTextRendering = true;
            // 
            // nCls_rem9
            // 
            this.nCls_rem9.DataMember = null;
            resources.ApplyResources(this.nCls_rem9, "nCls_rem9");
            this.nCls_rem9.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.nCls_rem9.Name = "nCls_rem9";
            this.nCls_rem9.ValueChanged += new System.EventHandler(this.nCls_rem9_ValueChanged);
            this.nCls_rem9.Leave += new System.EventHandler(this.nCls_rem9_Leave);
            // 
            // cLabel21
            // 
            this.cLabel21.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel21, "cLabel21");
            this.cLabel21.DataMember = null;
            this.cLabel21.Name = "cLabel21";
            this.cLabel21.UseCompatibleTextRendering = true;
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel5.SetColumnSpan(this.tableLayoutPanel4, 2);
            this.tableLayoutPanel4.Controls.Add(this.cLabel18, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.chkCLS16_2, 1, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // cLabel18
            // 
            this.cLabel18.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel18, "cLabel18");
            this.cLabel18.DataMember = null;
            this.cLabel18.Name = "cLabel18";
            this.cLabel18.UseCompatibleTextRendering = true;
            // 
            // chkCLS16_2
            // 
            resources.ApplyResources(this.chkCLS16_2, "chkCLS16_2");
            this.chkCLS16_2.Name = "chkCLS16_2";
            this.chkCLS16_2.UseCompatibleTextRendering = true;
            this.chkCLS16_2.UseVisualStyleBackColor = true;
            this.chkCLS16_2.CheckedChanged += new System.EventHandler(this.chkCLS16_2_CheckedChanged);
            // 
            // CMINVPAY
            // 
            this.AcceptButton = this.btnXpOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btnXpCancel;
            this.Controls.Add(this.cPanel4);
            this.Controls.Add(this.pnlMoney);
            this.Controls.Add(this.cPanel2);
            this.Controls.Add(this.cPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CMINVPAY";
            this.Load += new System.EventHandler(this.PAY_Load);
            this.cPanel1.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.cPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.pnlMoney.ResumeLayout(false);
            this.groupMoney.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.cPanel4.ResumeLayout(false);
            this.cGroupBox1.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nCls_rem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nCls_rem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nCls_rem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ndown1Pay_days)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ndown1Int_days)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ndown1Chk_days)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ndown2Chk_days)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ndown2Pay_days)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cNumericUpDown6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nCls_rem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nCls_rem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nCls_rem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nCls_rem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nCls_rem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nCls_rem9)).EndInit();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.ResumeLayout(false);

        }

        #region 設定01~06預設值
        /// <summary>
        /// Backing fields for the method properties, all held as text. SetPayAndChkDD writes
        /// _pay_rem directly for methods 1, 2 and 6 without going through Pay_Rem.
        /// </summary>
        private string _pay_mth;
        private string _pay_days;
        private string _chk_days;
        private string _int_days;
        private string _pay_rem;
        private string _cls_rem;

        /// <summary>
        /// Pushes the caller's stored settings into the controls for the saved method and checks
        /// its button. Checking the button raises CheckedChanged and so recomputes the dates
        /// through SetPayAndChkDD. Setting the numeric values can also fire their own
        /// recalculations first.
        /// </summary>
        private void GetSelectPay_mthItem()
        {
            switch (Pay_Mth)
            {
                // An empty stored value loads as 0. Non-numeric text makes Convert.ToDecimal
                // throw.
                case "1":
                    if (!string.IsNullOrEmpty(Pay_Days))
                        ndown1Pay_days.Value = Convert.ToDecimal(Pay_Days);
                    else ndown1Pay_days.Value = 0;
                    if (!string.IsNullOrEmpty(Int_Days))
                        ndown1Int_days.Value = Convert.ToDecimal(Int_Days);
                    else ndown1Int_days.Value = 0;
                    if (!string.IsNullOrEmpty(Chk_Days))
                        ndown1Chk_days.Value = Convert.ToDecimal(Chk_Days);
                    else ndown1Chk_days.Value = 0;
                    // Checking the button triggers a recalculation. The two picker assignments
                    // after it restore the stored dates, so loaded values win over computed ones.
                    crbPay_mth1.Checked = true;
                    ctpPAY_DD.Value = Pay_Dd;
                    ctpCHK_DD.Value = Chk_Dd;
                    break;
                case "2":
                    if (!string.IsNullOrEmpty(Pay_Days))
                        ndown2Pay_days.Value = Convert.ToDecimal(Pay_Days);
                    else ndown2Pay_days.Value = 0;
                    if (!string.IsNullOrEmpty(Chk_Days))
                        ndown2Chk_days.Value = Convert.ToDecimal(Chk_Days);
                    else ndown2Chk_days.Value = 0;
                    crbPay_mth2.Checked = true;
                    ctpPAY_DD.Value = Pay_Dd;
                    ctpCHK_DD.Value = Chk_Dd;
                    break;
                case "3":
                    // Cash stores no day counts. Its amounts arrive through the amount properties.
                    crbPay_mth3.Checked = true;
                    break;
                case "4":
                    crbPay_mth4.Checked = true;
                    ctpCHK_DD.Value = Chk_Dd;
                    // The cheque date is restored before the day count changes. That change fires
                    // cNumericUpDown6_ValueChanged and recomputes again, so the picker ends with
                    // the computed date.
                    if (!string.IsNullOrEmpty(Chk_Days))
                        cNumericUpDown6.Value = Convert.ToDecimal(Chk_Days);
                    else
                        cNumericUpDown6.Value = 0;
                    break;
                case "5":
                    txtPay_rem.Text = Pay_Rem;
                    crbPay_mth5.Checked = true;
                    break;
                case "6":
                    // Index 3 of the list feeds nCls_rem5, because the stored order leaves out
                    // nCls_rem4, which is loaded from index 0 like nCls_rem1. Entries missing at
                    // the end leave their controls unchanged.
                    string[] strs = Cls_rem.Split(';');
                    if (!string.IsNullOrEmpty(strs[0]))
                        nCls_rem1.Value = Convert.ToDecimal(strs[0]);
                    if ((strs.Length > 1) && (!string.IsNullOrEmpty(strs[1])))
                        nCls_rem2.Value = Convert.ToDecimal(strs[1]);
                    if ((strs.Length > 2) && (!string.IsNullOrEmpty(strs[2])))
                        nCls_rem3.Value = Convert.ToDecimal(strs[2]);
                    if ((strs.Length > 0) && (!string.IsNullOrEmpty(strs[0])))
                        nCls_rem4.Value = Convert.ToDecimal(strs[0]);
                    if ((strs.Length > 3) && (!string.IsNullOrEmpty(strs[3])))
                        nCls_rem5.Value = Convert.ToDecimal(strs[3]);
                    if ((strs.Length > 4) && (!string.IsNullOrEmpty(strs[4])))
                        nCls_rem6.Value = Convert.ToDecimal(strs[4]);
                    if ((strs.Length > 5) && (!string.IsNullOrEmpty(strs[5])))
                        nCls_rem7.Value = Convert.ToDecimal(strs[5]);
                    if ((strs.Length > 6) && (!string.IsNullOrEmpty(strs[6])))
                        nCls_rem8.Value = Convert.ToDecimal(strs[6]);
                    if ((strs.Length > 7) && (!string.IsNullOrEmpty(strs[7])))
                        nCls_rem9.Value = Convert.ToDecimal(strs[7]);
                    // A positive last parameter selects the nCls_rem8/nCls_rem9 side of the
                    // switch, and zero selects the nCls_rem7 side. Through their handlers the
                    // other side's text is set to "0", so a nonzero nCls_rem8 loaded with a zero
                    // nCls_rem9 is overwritten.
                    if (Convert.ToInt32(nCls_rem9.Value) > 0)
                    {
                        chkCLS16_2.Checked = true;
                        chkCLS16_1.Checked = false;
                    }
                    else
                    {
                        chkCLS16_1.Checked = true;
                        chkCLS16_2.Checked = false;
                    }
                    crbPay_mth6.Checked = true;
                    ctpPAY_DD.Value = Pay_Dd;
                    ctpCHK_DD.Value = Chk_Dd;
                    break;
            }
        }

        #endregion

        #region 設定選定的付款方式Pay_mthItem
        /// <summary>
        /// _amt and _bilId are public fields that Amt and BilId also expose. ChkArpAmt and
        /// ChkLessAmtn read the fields directly.
        /// </summary>
        private decimal m_MaxPay = 0;
        private bool _moneyEnabled;
        private bool _isPay;
        public decimal _amt = 0;
        public string _bilId;
        private string _chk_cash;
        /// <summary>
        /// Copies the chosen method back into the properties and reports whether OK may continue.
        /// Methods 1, 2, 5 and 6 always pass, while 3 and 4 pass only if CheckData succeeds. With
        /// no button checked it returns false and OK does nothing.
        /// </summary>
        private bool SetSelectPay_mthItem()
        {
            bool flag = false;
            if (crbPay_mth1.Checked)
            {
                Pay_Mth = "1";
                Pay_Days = ndown1Pay_days.Value.ToString();
                Int_Days = ndown1Int_days.Value.ToString();
                Chk_Days = ndown1Chk_days.Value.ToString();
                flag = true;
            }
            else if (crbPay_mth2.Checked)
            {
                Pay_Mth = "2";
                Pay_Days = ndown2Pay_days.Value.ToString();
                Chk_Days = ndown2Chk_days.Value.ToString();
                flag = true;
            }
            else if (crbPay_mth3.Checked)
            {
                Pay_Mth = "3";
                flag = CheckData();
            }
            else if (crbPay_mth4.Checked)
            {
                Pay_Mth = "4";
                flag = CheckData();
                // Chk_Days and both dates are written even when CheckData fails. The dialog then
                // stays open with the failed values.
                Chk_Days = cNumericUpDown6.Value.ToString();
                if (ctpOs_dd.Value != null)
                {
                    Pay_Dd = Convert.ToDateTime(ctpOs_dd.Value);
                }
                else
                {
                    Pay_Dd = System.DateTime.Now;
                }
                Chk_Dd = Convert.ToDateTime(ctpCHK_DD.Value);
            }
            else if (crbPay_mth5.Checked)
            {
                Pay_Mth = "5";
                flag = true;
            }
            else if (crbPay_mth6.Checked)
            {
                Pay_Mth = "6";
                // Produces eight entries, each followed by a semicolon, for example
                // "25;0;10;30;0;0;0;0;". GetSelectPay_mthItem reads back the same positions.
                Cls_rem =
                    nCls_rem1.Value.ToString() + ";" +
                    nCls_rem2.Value.ToString() + ";" +
                    nCls_rem3.Value.ToString() + ";" +
                    nCls_rem5.Value.ToString() + ";" +
                    nCls_rem6.Value.ToString() + ";" +
                    nCls_rem7.Value.ToString() + ";" +
                    nCls_rem8.Value.ToString() + ";" +
                    nCls_rem9.Value.ToString() + ";";
                flag = true;
            }
            return flag;
        }
        #region 付款方式
        /// <summary>
        /// Collects every problem with cash (3) or cheque (4) input into one message, shows it once
        /// and returns false. With MoneyEnabled false it returns true without any checks.
        /// </summary>
        private bool CheckData()
        {
            if (MoneyEnabled)
            {
                string msg = "";
                // At least one converted amount must be non-zero. Three empty boxes sum to 0 and
                // are rejected.
                if (AmtnBB + AmtnBC + AmtnChk == 0)
                {
                    msg = msg + ResourceHelper.ResourceManager["INV.PAY.NULL_CASH"] + "\n";
                }
                if (!string.IsNullOrEmpty(txtAmtnBC.Text))
                {
                    // A negative cash amount is reported unless the document is "EP" or "ER" with
                    // a negative Amt, which is the only case where negative input is accepted
                    // here.
                    if ((!(BilId == "EP" || BilId == "ER")) || (Amt >= 0))
                    {
                        if (AmtnBC <= 0 && Convert.ToDecimal(txtAmtnBC.Text) != 0)
                        {
                            msg = msg + ResourceHelper.ResourceManager["INV.PAY.INVALID_AMT_BC"] + "\n";
                        }
                    }
                }
                // A non-zero amount needs its account. The cash side and the bank side are checked
                // separately.
                if ((AmtnBC != 0) && string.IsNullOrEmpty(txtCaccNo.Text))
                {
                    msg = msg + ResourceHelper.ResourceManager["INV.PAY.NULL_CACC_NO"] + "\n";
                }
                if (AmtnBB != 0 && string.IsNullOrEmpty(txtBaccNo.Text))
                {
                    msg = msg + ResourceHelper.ResourceManager["INV.PAY.NULL_BACC_NO"] + "\n";
                }
                // Cheque number, bank and cheque account are only required for method 4.
                if (crbPay_mth4.Checked)
                {
                    if (!string.IsNullOrEmpty(this.txtAmtnChk.Text))
                    {
                        if ((!(BilId == "EP" || BilId == "ER")) || (Amt >= 0))
                        {
                            if (AmtnChk <= 0 && Convert.ToDecimal(txtAmtnChk.Text) != 0)
                            {
                                msg = msg + ResourceHelper.ResourceManager["INV.PAY.INVALID_AMT_CHK"] + "\n";
                            }
                        }
                    }
                    if (string.IsNullOrEmpty(txtChkNo.Text))
                    {
                        msg = msg + ResourceHelper.ResourceManager["INV.PAY.NULL_CHK_NO"] + "\n";
                    }
                    if (string.IsNullOrEmpty(txtBank.Text))
                    {
                        msg = msg + ResourceHelper.ResourceManager["INV.PAY.NULL_BANK_NO"] + "\n";
                    }
                    if (string.IsNullOrEmpty(txtBaccChk.Text))
                    {
                        msg = msg + ResourceHelper.ResourceManager["INV.PAY.NULL_BACC_CHK"] + "\n";
                    }
                }
                // For "EP" and "ER" with a negative Amt, a positive total is rejected, so the
                // entered sign must follow the document. For example, Amt -500 with 200 entered
                // fails.
                if (BilId == "EP" || BilId == "ER")
                {
                    if (crbPay_mth3.Checked || crbPay_mth4.Checked)
                    {
                        if (Amt < 0 && AmtnBC + AmtnBB + AmtnChk > 0)
                        {
                            msg = msg + ResourceHelper.ResourceManager["INV.PAY.INVALID_AMT_L"] + "\n";
                        }
                    }
                }
                // Looks the code up in the local BACC table. Cash requires type '2' and bank
                // requires type '1', and a code with no row fails as well.
                if (!string.IsNullOrEmpty(txtCaccNo.Text))
                {
                    DataRow dr1 = DataAssistant.LocalDataAssistant(@"BACC").Find(txtCaccNo.Text);
                    if (dr1 == null || dr1["BACC_TYPE"].ToString() != "2"/* "现金账"*/)
                    {
                        msg = msg + ResourceHelper.ResourceManager["INV.PAY.NULL_CACC_NO"] + "\n";
                    }
                }
                if (!string.IsNullOrEmpty(txtBaccNo.Text))
                {
                    DataRow dr1 = DataAssistant.LocalDataAssistant(@"BACC").Find(txtBaccNo.Text);
                    if (dr1 == null || dr1["BACC_TYPE"].ToString() != "1"/* "银行账"*/)
                    {
                        msg = msg + ResourceHelper.ResourceManager["INV.PAY.INVALID_BACC_NO"] + "\n";
                    }
                }
                // For method 4, the bank code must exist in BANK and the cheque account must be a
                // type '1' account.
                if (crbPay_mth4.Checked)
                {
                    if (!string.IsNullOrEmpty(txtBank.Text))
                    {
                        DataRow dr1 = DataAssistant.LocalDataAssistant(@"BANK").Find(txtBank.Text);
                        if (dr1 == null)
                        {
                            msg = msg + ResourceHelper.ResourceManager["INV.PAY.INVALID_BANK_NO"] + "\n";
                        }
                    }
                    if (!string.IsNullOrEmpty(txtBaccChk.Text))
                    {
                        DataRow dr1 = DataAssistant.LocalDataAssistant(@"BACC").Find(txtBaccChk.Text);
                        if (dr1 == null || dr1["BACC_TYPE"].ToString() != "1"/* "银行账"*/)
                        {
                            msg = msg + ResourceHelper.ResourceManager["INV.PAY.INVALID_BACC_CHK"] + "\n";
                        }
                    }
                }
                if (!string.IsNullOrEmpty(msg))
                {
                    CMessageBox.Show(msg);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Recomputes the payment and cheque dates for the checked method, then updates the pickers
        /// and the remark. It then refreshes the money group through SetMoney. It returns the
        /// remark text, and the handlers in this form discard it. It runs on nearly every control
        /// event, including those raised while loading.
        /// </summary>
        private string SetPayAndChkDD()
        {
            string cRet = "";
            if (crbPay_mth1.Checked)
            {
                // The out parameters start with the stored dates. GetPayAndChkDD decides the
                // values that reach the pickers.
                DateTime payDD = _mPay_Dd;
                DateTime chkDD = _mChk_Dd;
                string param = "";
                CommonHelper.GetPayAndChkDD("1", Convert.ToInt32(ndown1Pay_days.Value),
                                            Convert.ToInt32(ndown1Int_days.Value),
                                            Convert.ToInt16(ndown1Chk_days.Value), null,
                                            Convert.ToDateTime(ctpOs_dd.Value), out payDD, out chkDD, out param);
                ctpPAY_DD.Value = payDD;
                ctpCHK_DD.Value = chkDD;
                cRet = param;
                _pay_rem = param;
                lblPay_Rem.Visible = false;
            }
            else if (crbPay_mth2.Checked)
            {
                DateTime payDD = _mPay_Dd;
                DateTime chkDD = _mChk_Dd;
                string param = "";
                // Method 2 passes 0 interest days, and its remark text comes from the helper like
                // method 1's.
                CommonHelper.GetPayAndChkDD("2", Convert.ToInt32(ndown2Pay_days.Value), 0,
                                            Convert.ToInt16(ndown2Chk_days.Value), null,
                                            Convert.ToDateTime(ctpOs_dd.Value), out payDD, out chkDD, out param);
                ctpPAY_DD.Value = payDD;
                ctpCHK_DD.Value = chkDD;
                cRet = param;
                _pay_rem = param;
                lblPay_Rem.Visible = false;
            }
            else if (crbPay_mth3.Checked)
            {
                // For cash, both dates become the document date. The remark is a prefix plus the
                // sum of the converted cash and bank amounts, for example ":500.00" after the
                // prefix for 300.00 and 200.00.
                if (!string.IsNullOrEmpty(_pgmType))
                {
                    if (_pgmType == "in")
                    {
                        Pay_Rem = ResourceHelper.ResourceManager["INV.DRPSO.CASH"] + ":" + (AmtnBC + AmtnBB).ToString();
                    }

                    if (_pgmType == "out")
                    {
                        Pay_Rem = ResourceHelper.ResourceManager["MON.RPTEFZL.JFXJ"] + ":" + (AmtnBC + AmtnBB).ToString();
                    }
                }
                else
                {
                    Pay_Rem = ResourceHelper.ResourceManager["INV.DRPSO.CASH"] + ":" + (AmtnBC + AmtnBB).ToString();
                }
                if (ctpOs_dd.Value != null)
                {
                    Pay_Dd = Convert.ToDateTime(ctpOs_dd.Value);
                }
                else
                {
                    Pay_Dd = System.DateTime.Now;
                }
                if (ctpOs_dd.Value != null)
                {
                    Chk_Dd = Convert.ToDateTime(ctpOs_dd.Value);
                }
                else
                {
                    Chk_Dd = System.DateTime.Now;
                }
                cRet = Pay_Rem;
                lblPay_Rem.Visible = true;
                lblPay_Rem.Text = Pay_Rem;

                // Default accounts are filled only into empty boxes, so repeated recalculation
                // keeps the user's choice.
                if (string.IsNullOrEmpty(txtCaccNo.Text)) txtCaccNo.Text = _defaultCaccNo;
                if (string.IsNullOrEmpty(txtBaccNo.Text)) txtBaccNo.Text = _defaultBaccNo;
            }
            else if (crbPay_mth4.Checked)
            {
                DateTime payDD = _mPay_Dd;
                DateTime chkDD = _mChk_Dd;
                string param = "";
                // Method 4 passes only the cheque day count. The returned cheque date also moves
                // txtEndDD, which keeps the end date and cNumericUpDown6 in step.
                CommonHelper.GetPayAndChkDD("4", 0, 0, Convert.ToInt32(cNumericUpDown6.Value), null, Convert.ToDateTime(ctpOs_dd.Value), out payDD, out chkDD, out param);
                Pay_Rem = param;
                ctpPAY_DD.Value = payDD;
                ctpCHK_DD.Value = chkDD;
                txtEndDD.Value = chkDD;
                cRet = Pay_Rem;
                lblPay_Rem.Visible = true;
                lblPay_Rem.Text = Pay_Rem;
                if (string.IsNullOrEmpty(txtCaccNo.Text)) txtCaccNo.Text = _defaultCaccNo;
                if (string.IsNullOrEmpty(txtBaccNo.Text)) txtBaccNo.Text = _defaultBaccNo;
            }
            else if (crbPay_mth5.Checked)
            {
                // Method 5 takes its remark straight from the free-text box.
                Pay_Rem = txtPay_rem.Text;
                cRet = Pay_Rem;
                lblPay_Rem.Visible = true;
                lblPay_Rem.Text = Pay_Rem;
            }
            else if (crbPay_mth6.Checked)
            {
                DateTime payDD = _mPay_Dd;
                DateTime chkDD = _mChk_Dd;
                string strParam = "";
                string strParamEx = "";
                // Packs the method 6 values in the same order as Cls_rem: nCls_rem1, 2, 3, 5, 6,
                // 7, 8, 9. Unlike Cls_rem, the string has no trailing semicolon.
                int clearDays = Convert.ToInt32(nCls_rem1.Value);
                int modulusDays = Convert.ToInt32(nCls_rem2.Value);
                int checkDays = Convert.ToInt32(nCls_rem5.Value);
                decimal payDays = nCls_rem3.Value;
                decimal checkDays1 = nCls_rem6.Value;
                int divideType = Convert.ToInt16(nCls_rem7.Value);//大于1天则后付
                int basicDays = Convert.ToInt16(nCls_rem8.Value);
                int postDays = Convert.ToInt16(nCls_rem9.Value);
                strParamEx = clearDays + ";" + modulusDays + ";" + payDays + ";" + checkDays + ";" + checkDays1 + ";" + divideType + ";" + basicDays + ";" + postDays;


                // A non-empty CUS_NO with case ID "160" sends the calculation to CaseCommonTW
                // every time. Otherwise the generic helper is skipped while loading, so the
                // pickers receive the seeded stored dates.
                if (CUS_NO != null && CUS_NO != "" && Priratec.Common.CommonVar.CompInfo.CaseID == "160")
                {
                    CaseCommonTW.GetPayAndChkDD(CUS_NO, "6", 0, 0, 0, strParamEx, Convert.ToDateTime(ctpOs_dd.Value), out payDD, out chkDD, out strParam);
                }
                else
                {
                    if (!_isPageLoad)
                        CommonHelper.GetPayAndChkDD("6", 0, 0, 0, strParamEx, Convert.ToDateTime(ctpOs_dd.Value), out payDD, out chkDD, out strParam);
                }

                ctpPAY_DD.Value = payDD;
                ctpCHK_DD.Value = chkDD;
                cRet = strParam;
                _pay_rem = strParam;
                lblPay_Rem.Visible = false;
            }

            // Runs for every branch and also when no button is checked. The money fields are
            // therefore cleared or enabled after each recalculation.
            SetMoney();

            return cRet;

        }

        /// <summary>
        /// Reads the dates shown in the pickers, which the user may have edited. For methods 1, 2
        /// and 6 it stores both dates, and for method 4 only Chk_Dd. It returns a summary cut to 40
        /// characters, which btnXpOK_Click stores as Pay_Rem.
        /// </summary>
        public string SetPayRem()
        {
            DateTime payDD = Convert.ToDateTime(ctpPAY_DD.Value);
            DateTime chkDD = Convert.ToDateTime(ctpCHK_DD.Value);
            string sRet = "";
            if (crbPay_mth1.Checked)
            {
                Pay_Dd = payDD;
                Chk_Dd = chkDD;
                sRet = ResourceHelper.ResourceManager["INV.DRPSO.CHECKOUT1"] + ":" + payDD.ToShortDateString() + ";" + ResourceHelper.ResourceManager["INV.DRPSO.BILLMATURE1"] + ":" + chkDD.ToShortDateString();
            }
            else if (crbPay_mth2.Checked)
            {
                Pay_Dd = payDD;
                Chk_Dd = chkDD;
                sRet = ResourceHelper.ResourceManager["INV.DRPSO.CHECKOUT1"] + ":" + payDD.ToShortDateString() + ";" + ResourceHelper.ResourceManager["INV.DRPSO.BILLMATURE1"] + ":" + chkDD.ToShortDateString();
            }
            else if (crbPay_mth3.Checked)
            {
                if (!string.IsNullOrEmpty(_pgmType))
                {
                    if (_pgmType == "in")
                    {
                        // With a currency set, the entered amounts are summed; otherwise the
                        // converted ones are. These are the same boxes PAY_Load made visible.
                        sRet = ResourceHelper.ResourceManager["INV.DRPSO.CASH"] + ":" + (string.IsNullOrEmpty(CurID) ? (AmtnBC + AmtnBB).ToString() : (AmtBC + AmtBB).ToString());
                    }

                    if (_pgmType == "out")
                    {
                        sRet = ResourceHelper.ResourceManager["MON.RPTEFZL.JFXJ"] + ":" + (string.IsNullOrEmpty(CurID) ? (AmtnBC + AmtnBB).ToString() : (AmtBC + AmtBB).ToString());
                    }
                }
                else
                {
                    sRet = ResourceHelper.ResourceManager["INV.DRPSO.CASH"] + ":" + (string.IsNullOrEmpty(CurID) ? (AmtnBC + AmtnBB).ToString() : (AmtBC + AmtBB).ToString());
                }
            }
            else if (crbPay_mth4.Checked)
            {
                Chk_Dd = chkDD;
                sRet = ResourceHelper.ResourceManager["INV.DRPSO.BILLMATURE"] + ":" + chkDD.ToShortDateString();
            }
            else if (crbPay_mth5.Checked)
            {
                sRet = txtPay_rem.Text;
            }
            else if (crbPay_mth6.Checked)
            {
                Pay_Dd = payDD;
                Chk_Dd = chkDD;
                sRet = ResourceHelper.ResourceManager["INV.DRPSO.CHECKOUT1"] + ":" + payDD.ToShortDateString() + ";" + ResourceHelper.ResourceManager["INV.DRPSO.BILLMATURE1"] + ":" + chkDD.ToShortDateString();
            }
            else
            {
                sRet = "";
            }
            // Longer text is cut, so a 52-character summary keeps its first 40 characters even if
            // the cut falls inside a date.
            if (sRet.Length > 40)
            {
                sRet = sRet.Substring(0, 40);
            }
            return sRet;
        }

        /// <summary>
        /// Returns the month's length using the Gregorian leap rule: a year divisible by 4 but not
        /// by 100, or divisible by 400, gives February 29 days. April, June, September and November
        /// give 30, and the rest give 31. The day-of-month inputs use it as their cap.
        /// </summary>
        private int GetMonthDays(DateTime SelectDate)
        {
            int iMonth = SelectDate.Month;
            int iYear = SelectDate.Year;
            int iDays = 0;
            if (iMonth == 2)
            {
                //判断闰年
                if ((iYear % 4 == 0 && iYear % 100 != 0) || (iYear % 400 == 0))
                {
                    iDays = 29;
                }
                else
                    iDays = 28;
            }
            else if (iMonth == 4 || iMonth == 6 || iMonth == 9 || iMonth == 11)
            {
                iDays = 30;
            }
            else iDays = 31;
            return iDays;
        }

        /// <summary>
        /// The money group opens only for methods 3 and 4 with MoneyEnabled set. Inside it, the
        /// cheque fields are enabled only for method 4.
        /// </summary>
        private void SetMoney()
        {
            if (MoneyEnabled)
            {
                if (crbPay_mth4.Checked || crbPay_mth3.Checked)
                {
                    DisabledMoney(true);
                    txtAmtChk.Enabled = crbPay_mth4.Checked;
                    txtAmtnChk.Enabled = crbPay_mth4.Checked;
                    txtBank.Enabled = crbPay_mth4.Checked;
                    lstChk.Enabled = crbPay_mth4.Checked;
                    txtChkNo.Enabled = crbPay_mth4.Checked;
                    txtBaccChk.Enabled = crbPay_mth4.Checked;
                    txtEndDD.Enabled = crbPay_mth4.Checked;
                }
                else
                {
                    DisabledMoney(false);
                }
            }
            else
            {
                DisabledMoney(false);
            }
        }
        /// <summary>
        /// The isEnabled flag becomes groupMoney.Enabled. Before that, fields that do not belong to
        /// the checked method are cleared. A method other than 3 or 4 loses the entered amounts,
        /// accounts and cheque fields, method 3 loses only the cheque fields, and method 4 keeps
        /// everything.
        /// </summary>
        private void DisabledMoney(bool isEnabled)
        {
            if (!(this.crbPay_mth4.Checked))
            {
                if (!(this.crbPay_mth3.Checked))
                {
                    this.txtAmtBC.Text = "";
                    this.txtCaccNo.Text = "";
                    this.txtAmtBB.Text = "";
                    this.txtBaccNo.Text = "";
                }
                this.txtAmtChk.Text = "";
                this.txtBaccChk.Text = "";
                // Index 0 is always valid because the designer fills twelve items. The end date is
                // reset to today through its text.
                this.lstChk.SelectedIndex = 0;
                this.txtChkNo.Text = "";
                this.txtBaccChk.Text = "";
                this.txtEndDD.Text = System.DateTime.Now.ToShortDateString();
            }
            groupMoney.Enabled = isEnabled;
        }
        #endregion
        /// <summary>
        /// Asks the data manager, under "MONAA.rem", whether this cheque ID and number already
        /// exist. The GET_CHK_NO key with an empty value selects that lookup.
        /// </summary>
        private bool ChkNoIsExists(string chkId, string chkNo)
        {
            System.Collections.Generic.Dictionary<string, object> para = new System.Collections.Generic.Dictionary<string, object>();
            para["GET_CHK_NO"] = "";
            para["CHK_ID"] = chkId;
            para["CHK_NO"] = chkNo;
            return CBooleanDataManager.GetBoolean("MONAA.rem", para);
        }

        /// <summary>
        /// Fetches the cheque's status code through the same "MONAA.rem" entry and turns it into a
        /// notice. Empty, "0", "C" and "D" give an empty string. "1" to "9", "A" and "B" give
        /// COMMON.NOTICE62 followed by the status caption. A code missing from the table makes the
        /// dictionary lookup throw.
        /// </summary>
        private string ChkChkSts(string chkId, string chkNo)
        {
            string chkSts = "";
            string sMsg = "";
            System.Collections.Generic.Dictionary<string, object> para = new System.Collections.Generic.Dictionary<string, object>();
            para["GET_CHK_STS"] = "";
            para["CHK_ID"] = chkId;
            para["CHK_NO"] = chkNo;
            chkSts = CStringDataManager.GetString("MONAA.rem", para);
            System.Collections.Generic.Dictionary<string, string> pair = new System.Collections.Generic.Dictionary<string, string>();
            pair["0"] = ResourceHelper.ResourceManager["MON.MONAV.RCV"];
            pair["1"] = ResourceHelper.ResourceManager["MON.MONAV.STS1"];
            pair["2"] = ResourceHelper.ResourceManager["MON.MONAV.STS2"];
            pair["3"] = ResourceHelper.ResourceManager["MON.MONAV.STS3"];
            pair["4"] = ResourceHelper.ResourceManager["MON.MONAV.STS4"];
            pair["5"] = ResourceHelper.ResourceManager["MON.MONAV.STS5"];
            pair["6"] = ResourceHelper.ResourceManager["MON.MONAV.STS6"];
            pair["7"] = ResourceHelper.ResourceManager["MON.MONAV.STS7"];
            pair["8"] = ResourceHelper.ResourceManager["MON.MONAV.STS8"];
            pair["9"] = ResourceHelper.ResourceManager["MON.MONAV.STS9"];
            pair["A"] = ResourceHelper.ResourceManager["MON.MONAV.STSA"];
            pair["B"] = ResourceHelper.ResourceManager["MON.MONAV.STSB"];
            pair["C"] = ResourceHelper.ResourceManager["MON.MONAV.STSC"];
            pair["D"] = ResourceHelper.ResourceManager["MON.MONAV.STSD"];
            if (chkSts != "" && chkSts != "0" && chkSts != "C" && chkSts != "D")
            {
                sMsg = ResourceHelper.ResourceManager["COMMON.NOTICE62"] + pair[chkSts];
            }
            return sMsg;
        }
        /// <summary>
        /// For "ER" and "EP" documents, the entered total and the converted total must each be no
        /// larger than |Amt| in magnitude. For example, Amt -500 with -300 passes and -600 fails.
        /// Other documents always pass.
        /// </summary>
        private bool ChkArpAmt()
        {
            if (_bilId == "ER" || _bilId == "EP")
            {
                if (((System.Math.Abs(_amt) >= System.Math.Abs(AmtBC + AmtBB + AmtChk)) && (System.Math.Abs(_amt) >= System.Math.Abs(AmtnBC + AmtnBB + AmtnChk))))
                    return true;
                else
                    return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// For "SA" and "PC" documents the total may not exceed MaxPay. Without a currency a zero
        /// total is allowed. With a currency any total above MaxPay fails, for example MaxPay 1000
        /// and 1200 entered. The message shows MaxPay formatted with POI_AMT digits.
        /// </summary>
        private bool ChkMaxAmtn()
        {
            bool Result = true;
            decimal amt = MaxPay;
            if (BilId == "SA" || BilId == "PC")
            {
                if (string.IsNullOrEmpty(CurID))
                {
                    if (amt < (AmtnBC + AmtnBB + AmtnChk) && AmtnBC + AmtnBB + AmtnChk != 0)
                    {
                        Result = false;
                    }
                }
                else
                {
                    if (amt < (AmtBC + AmtBB + AmtChk))
                    {
                        Result = false;
                    }
                }
            }
            if (!Result)
            {
                CMessageBox.Show(string.Format(ResourceHelper.ResourceManager["MON.CMINVPAY.MAXPAY_ERR"], amt.ToString("N" + CompHelper.Information.DecimalDigitsInfo.System.POI_AMT.ToString())));
            }
            return Result;
        }

        /// <summary>
        /// 如付款金額大於應收金額時檢查
        /// </summary>
        /// <returns></returns>
        private bool ChkLessAmtn()
        {
            // Flags a non-zero total that is below MaxPay. CHK_CASH "1" asks for confirmation and
            // passes on Yes. "2" shows a message and blocks. For example, MaxPay 1000 with 800
            // entered reports 1,000.00, 800.00 and a difference of 200.00.
            bool Result = true;
            decimal amt = MaxPay;
            #region 19.收款量入应收金额收款时系统警示提醒
            if (_chk_cash == "0" || string.IsNullOrEmpty(_chk_cash))
            {
                return true;
            }
            #endregion
            if (string.IsNullOrEmpty(CurID))
            {
                if (amt > (AmtnBC + AmtnBB + AmtnChk) && AmtnBC + AmtnBB + AmtnChk != 0)
                {
                    Result = false;
                }
            }
            else
            {
                if (amt > (AmtBC + AmtBB + AmtChk) && AmtBC + AmtBB + AmtChk != 0)
                {
                    Result = false;
                }
            }
            if (!Result)
            {
                //注：本次收款金额仅限单笔收款金额受控，加总收款金额不受控
                string msg = "";
                // The total starts from the converted amounts and switches to the entered ones
                // when a currency is set, matching the comparison above.
                decimal D = AmtnBC + AmtnBB + AmtnChk;
                #region 19.收款量入应收金额收款时系统警示提醒

                if (!string.IsNullOrEmpty(CurID))
                {
                    D = AmtBC + AmtBB + AmtChk;
                }
                if (_chk_cash == "1")
                {
                    msg = string.Format(ResourceHelper.ResourceManager["MON.CMINVPAY.MAXPAY_ERR1"], amt.ToString("N" + CompHelper.Information.DecimalDigitsInfo.System.POI_AMT.ToString()), D.ToString("N" + CompHelper.Information.DecimalDigitsInfo.System.POI_AMT.ToString()), (amt - D).ToString("N" + CompHelper.Information.DecimalDigitsInfo.System.POI_AMT.ToString()));
                    if (CMessageBox.Show(msg, ResourceHelper.ResourceManager["COMMON.HINT.ALERT"], MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        Result = true;


                    }

                }
                else if (_chk_cash == "2")
                {
                    msg = string.Format(ResourceHelper.ResourceManager["MON.CMINVPAY.MAXPAY_ERR2"], amt.ToString("N" + CompHelper.Information.DecimalDigitsInfo.System.POI_AMT.ToString()), D.ToString("N" + CompHelper.Information.DecimalDigitsInfo.System.POI_AMT.ToString()), (amt - D).ToString("N" + CompHelper.Information.DecimalDigitsInfo.System.POI_AMT.ToString()));
                    CMessageBox.Show(msg);
                }
                else
                {
                    Result = true;
                }
                #endregion
            }
            return Result;
        }

        /// <summary>
        /// Disables all six method buttons, then re-enables those listed. For example, "1;3;6"
        /// leaves methods 1, 3 and 6 enabled, and unknown entries are ignored. PAY_Load later sets
        /// methods 3 and 4 again from ZhangID, so it can override a call made before the form
        /// loads.
        /// </summary>
        public void ShowPayMth(string payMths)
        {
            string[] mths = payMths.Split(';');
            crbPay_mth1.Enabled = false;
            crbPay_mth2.Enabled = false;
            crbPay_mth3.Enabled = false;
            crbPay_mth4.Enabled = false;
            crbPay_mth5.Enabled = false;
            crbPay_mth6.Enabled = false;
            foreach (string mth in mths)
            {
                switch (mth)
                {
                    case "1":
                        crbPay_mth1.Enabled = true;
                        break;
                    case "2":
                        crbPay_mth2.Enabled = true;
                        break;
                    case "3":
                        crbPay_mth3.Enabled = true;
                        break;
                    case "4":
                        crbPay_mth4.Enabled = true;
                        break;
                    case "5":
                        crbPay_mth5.Enabled = true;
                        break;
                    case "6":
                        crbPay_mth6.Enabled = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Builds the summary from the stored properties instead of the pickers, so a caller can
        /// get it without showing the dialog. It uses the CHECKOUT and BILLMATURE keys, whereas
        /// SetPayRem uses CHECKOUT1 and BILLMATURE1. Method 3 still reads the amount boxes.
        /// </summary>
        public string GetPayRem()
        {
            string sRet = "";
            if (Pay_Mth == "1")
            {
                sRet = ResourceHelper.ResourceManager["INV.DRPSO.CHECKOUT"] + ":" + Pay_Dd.ToShortDateString() + ";" + ResourceHelper.ResourceManager["INV.DRPSO.BILLMATURE"] + ":" + Chk_Dd.ToShortDateString();
            }
            else if (Pay_Mth == "2")
            {
                sRet = ResourceHelper.ResourceManager["INV.DRPSO.CHECKOUT"] + ":" + Pay_Dd.ToShortDateString() + ";" + ResourceHelper.ResourceManager["INV.DRPSO.BILLMATURE"] + ":" + Chk_Dd.ToShortDateString();
            }
            else if (Pay_Mth == "3")
            {
                if (!string.IsNullOrEmpty(_pgmType))
                {
                    if (_pgmType == "in")
                    {
                        sRet = ResourceHelper.ResourceManager["INV.DRPSO.CASH"] + ":" + (string.IsNullOrEmpty(CurID) ? (AmtnBC + AmtnBB).ToString() : (AmtBC + AmtBB).ToString());
                    }

                    if (_pgmType == "out")
                    {
                        sRet = ResourceHelper.ResourceManager["MON.RPTEFZL.JFXJ"] + ":" + (string.IsNullOrEmpty(CurID) ? (AmtnBC + AmtnBB).ToString() : (AmtBC + AmtBB).ToString());
                    }
                }
                else
                {
                    sRet = ResourceHelper.ResourceManager["INV.DRPSO.CASH"] + ":" + (string.IsNullOrEmpty(CurID) ? (AmtnBC + AmtnBB).ToString() : (AmtBC + AmtBB).ToString());
                }
            }
            else if (Pay_Mth == "4")
            {
                sRet = ResourceHelper.ResourceManager["INV.DRPSO.BILLMATURE"] + ":" + Chk_Dd.ToShortDateString();
            }
            else if (Pay_Mth == "5")
            {
                sRet = Pay_Rem;
            }
            else if (Pay_Mth == "6")
            {
                sRet = ResourceHelper.ResourceManager["INV.DRPSO.CHECKOUT"] + ":" + Pay_Dd.ToShortDateString() + ";" + ResourceHelper.ResourceManager["INV.DRPSO.BILLMATURE"] + ":" + Chk_Dd.ToShortDateString();
            }
            else
            {
                sRet = "";
            }
            if (sRet.Length > 40)
            {
                sRet = sRet.Substring(0, 40);
            }
            return sRet;
        }
        #endregion


        /// <summary>
        /// Runs the loading steps in order: amount visibility, document date, restoring the method,
        /// captions, interest-day default, ZhangID rules, account filters, OK state, and width.
        /// _isPageLoad stays true throughout so method 6 keeps its stored dates.
        /// </summary>
        private void PAY_Load(object sender, System.EventArgs e)
        {
            _isPageLoad = true;

            if (string.IsNullOrEmpty(curID))
            {
                txtAmtBB.Visible = false;
                txtAmtBC.Visible = false;
                txtAmtChk.Visible = false;
                txtAmtnBB.Visible = true;
                txtAmtnBC.Visible = true;
                txtAmtnChk.Visible = true;
            }
            else
            {
                txtAmtBB.Visible = true;
                txtAmtBC.Visible = true;
                txtAmtChk.Visible = true;
                txtAmtnBB.Visible = false;
                txtAmtnBC.Visible = false;
                txtAmtnChk.Visible = false;
            }

            txtPay_rem.Text = "";
            // The date must be set before restoring the method, because the handlers fired by
            // GetSelectPay_mthItem compute from ctpOs_dd.
            ctpOs_dd.Value = Os_DD;
            GetSelectPay_mthItem();
            if (IsPay)
            {
                crbPay_mth2.Text = ResourceHelper.ResourceManager["INV.PAY.PAY"];
                cLabel4.Text = ResourceHelper.ResourceManager["INV.PAY.PC"];
            }
            else
            {
                crbPay_mth2.Text = ResourceHelper.ResourceManager["INV.PAY.GATHER"];
                cLabel4.Text = ResourceHelper.ResourceManager["INV.PAY.SA"];
            }
            // An interest-day count of 0 becomes the length of the document's month, for example
            // 30 for a June date. That change recomputes only if method 1 is checked.
            if (ndown1Int_days.Value == 0)
            {
                ndown1Int_days.Value = GetMonthDays(_os_dd);
            }
            //0為正常 1為零售不可選現金結帳 2為暫結不可選現金結帳
            if (ZhangID == 0 || (ZhangID == 2 && !string.IsNullOrEmpty(InvNo)))
            {
                crbPay_mth3.Enabled = true;
                crbPay_mth4.Enabled = true;
                cNumericUpDown6.Enabled = true;
            }
            else
            {
                crbPay_mth3.Enabled = false;
                crbPay_mth4.Enabled = false;
                cNumericUpDown6.Enabled = false;
            }
            // Mode 3 allows cash only. It overrides both the earlier branch and any ShowPayMth
            // call.
            if (ZhangID == 3)
            {

                crbPay_mth1.Enabled = false;
                crbPay_mth2.Enabled = false;
                crbPay_mth4.Enabled = false;
                crbPay_mth5.Enabled = false;
                crbPay_mth6.Enabled = false;
                crbPay_mth3.Enabled = true;
            }
            if (lstChk.SelectedIndex < 0)
            {
                lstChk.SelectedIndex = 0;
            }
            // The initial filters leave out the multi-currency accounts. The Enter handlers widen
            // them each time a box gets focus.
            txtCaccNo.RowFilter = "BACC_TYPE='2' and ISNULL(CURID,'')='" + curID + "'";
            txtBaccNo.RowFilter = "BACC_TYPE='1' and ISNULL(CURID,'')='" + curID + "'";
            txtBaccChk.RowFilter = "BACC_TYPE='1' and ISNULL(CURID,'')='" + curID + "'";
            btnXpOK.Enabled = _canModify;
            if (!string.IsNullOrEmpty(this.m_TbNo))
            {
                if (this.m_IsYs == "T")
                {
                    this.btnXpOK.Enabled = _canModify;
                }
                else
                {
                    this.btnXpOK.Enabled = false;
                    this.btnXpOK.HintText = "商城订单控制";
                }
            }
            #region 依单据幣A调整控件文字
            // Overrides the captions chosen by the string constructor, so IsPay decides the final
            // text for methods 3 and 4.
            if (!_isPay)
            {
                crbPay_mth3.Text = Priratec.Common.CommonVar.ResourceCenter.ResourceManager["INV.PAY.RECEIVE_CASH"];
                crbPay_mth4.Text = Priratec.Common.CommonVar.ResourceCenter.ResourceManager["MON.RPTEFZL.JSPG"]; ;
            }
            else
            {
                crbPay_mth3.Text = Priratec.Common.CommonVar.ResourceCenter.ResourceManager["MON.RPTEFZL.JFXJ"];
                crbPay_mth4.Text = Priratec.Common.CommonVar.ResourceCenter.ResourceManager["MON.RPTEFZL.JFPG"];
            }

            #endregion
            // The simplified Chinese collation gets an extra 100 of width, added after any en-US
            // resize done in a constructor.
            if (Priratec.Global.CollationHelper.UICollation == ECollation.中国简体)
            {
                this.Width += 100;
            }
            _isPageLoad = false;
        }

        /// <summary>
        /// Clears the money fields for methods other than 3 and 4, then validates and copies the
        /// selection. It then checks sign, upper limit and lower limit, builds Pay_Rem and closes
        /// with OK. Any failure returns with the dialog still open.
        /// </summary>
        private void btnXpOK_Click(object sender, System.EventArgs e)
        {
            // Clearing first makes every amount property read 0 for methods that carry no money,
            // so the checks below pass on zero totals.
            if (!(this.crbPay_mth3.Checked) && !(this.crbPay_mth4.Checked))
            {
                txtAmtBB.Text = string.Empty;
                txtAmtBC.Text = string.Empty;
                txtAmtChk.Text = string.Empty;
                txtAmtnBB.Text = string.Empty;
                txtAmtnBC.Text = string.Empty;
                txtAmtnChk.Text = string.Empty;
                this.txtAmtBB.Text = string.Empty;
                this.txtAmtBC.Text = string.Empty;
                this.txtAmtChk.Text = string.Empty;
                this.txtAmtnBB.Text = string.Empty;
                this.txtAmtnBC.Text = string.Empty;
                this.txtAmtnChk.Text = string.Empty;
                this.txtBaccChk.Text = string.Empty;
                this.txtBaccNo.Text = string.Empty;
                this.txtBank.Text = string.Empty;
                this.txtCaccNo.Text = string.Empty;
                this.txtChkNo.Text = string.Empty;


            }
            if (SetSelectPay_mthItem())
            {
                #region 檢查單據正負值的相互對應
                if (!ChkArpAmt())
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["MON.CMINVPAY.ERROR4"]);
                    return;
                }
                #endregion
                #region 是否支付金额超出应收账款设定
                if (!ChkMaxAmtn())
                {
                    return;
                }
                if (!ChkLessAmtn())
                {
                    return;
                }
                #endregion
                // Pay_Rem is built only after every check has passed, so a rejected attempt leaves
                // the property as it was computed earlier.
                Pay_Rem = SetPayRem();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// The designer gives this button DialogResult.Cancel, so closing here reports Cancel to
        /// the caller.
        /// </summary>
        private void btnXpCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// CheckedChanged fires for the button being unchecked as well as the one being checked, so
        /// switching methods runs SetPayAndChkDD twice.
        /// </summary>
        private void crbPay_mth2_CheckedChanged(object sender, System.EventArgs e)
        {
            SetPayAndChkDD();
        }

        private void crbPay_mth3_CheckedChanged(object sender, System.EventArgs e)
        {
            SetPayAndChkDD();
        }

        private void crbPay_mth4_CheckedChanged(object sender, System.EventArgs e)
        {
            SetPayAndChkDD();
        }

        private void crbPay_mth5_CheckedChanged(object sender, System.EventArgs e)
        {
            SetPayAndChkDD();
        }

        /// <summary>
        /// Wired to CheckedChanged in InitializeComponent, so it behaves like the other method
        /// handlers.
        /// </summary>
        private void crbPay_mth6_TextChanged(object sender, System.EventArgs e)
        {
            SetPayAndChkDD();
        }

        private void crbPay_mth1_CheckedChanged(object sender, System.EventArgs e)
        {
            SetPayAndChkDD();
        }

        /// <summary>
        /// Caps the pay day at the length of the document date's month, for example 31 becomes 28
        /// in a non-leap February. The assignment fires this handler again, which then takes the
        /// else branch and recomputes.
        /// </summary>
        private void ndown1Pay_days_ValueChanged(object sender, System.EventArgs e)
        {
            if ((Convert.ToInt32(ndown1Pay_days.Value) > GetMonthDays(Convert.ToDateTime(ctpOs_dd.Value))))
            {
                ndown1Pay_days.Value = GetMonthDays(Convert.ToDateTime(ctpOs_dd.Value));
            }
            else { SetPayAndChkDD(); }
        }

        /// <summary>
        /// Applies the same cap when focus leaves, which catches typed values that did not raise
        /// ValueChanged.
        /// </summary>
        private void ndown1Pay_days_Leave(object sender, System.EventArgs e)
        {
            if ((Convert.ToInt32(ndown1Pay_days.Value) > GetMonthDays(Convert.ToDateTime(ctpOs_dd.Value))))
            {
                ndown1Pay_days.Value = GetMonthDays(Convert.ToDateTime(ctpOs_dd.Value));
            }
            else { SetPayAndChkDD(); }

        }

        /// <summary>
        /// Recomputes only when method 1 is checked, unlike the Leave handler, which always does.
        /// </summary>
        private void ndown1Int_days_ValueChanged(object sender, System.EventArgs e)
        {
            if (crbPay_mth1.Checked)
            {
                SetPayAndChkDD();

            }
        }

        private void ndown1Int_days_Leave(object sender, System.EventArgs e)
        {
            SetPayAndChkDD();

        }

        private void ndown1Chk_days_ValueChanged(object sender, System.EventArgs e)
        {
            SetPayAndChkDD();
        }

        private void ndown1Chk_days_Leave(object sender, System.EventArgs e)
        {
            SetPayAndChkDD();

        }

        /// <summary>
        /// Changes to the method 2 pay days do not recompute here; ndown2Pay_days_Leave does.
        /// </summary>
        private void ndown2Pay_days_ValueChanged(object sender, System.EventArgs e)
        {
        }

        private void ndown2Pay_days_Leave(object sender, System.EventArgs e)
        {
            SetPayAndChkDD();

        }

        private void ndown2Chk_days_ValueChanged(object sender, System.EventArgs e)
        {
            SetPayAndChkDD();

        }

        private void ndown2Chk_days_Leave(object sender, System.EventArgs e)
        {
            SetPayAndChkDD();

        }

        /// <summary>
        /// Caps the value at the month length, then mirrors it into the read-only nCls_rem4 and
        /// recomputes. A value of 0 neither mirrors nor recomputes.
        /// </summary>
        private void nCls_rem1_ValueChanged(object sender, System.EventArgs e)
        {
            if ((Convert.ToInt32(nCls_rem1.Value) > GetMonthDays(Convert.ToDateTime(ctpOs_dd.Value))))
            {
                nCls_rem1.Value = Convert.ToDecimal(GetMonthDays(Convert.ToDateTime(ctpOs_dd.Value)));
            }
            if ((nCls_rem1.Value > 0) && (Convert.ToInt32(nCls_rem1.Value) <= GetMonthDays(Convert.ToDateTime(ctpOs_dd.Value))))
            {
                nCls_rem4.Value = nCls_rem1.Value;
                SetPayAndChkDD();
            }
        }

        private void nCls_rem1_Leave(object sender, System.EventArgs e)
        {
            if ((Convert.ToInt32(nCls_rem1.Value) > GetMonthDays(Convert.ToDateTime(ctpOs_dd.Value))))
            {
                nCls_rem1.Value = Convert.ToDecimal(GetMonthDays(Convert.ToDateTime(ctpOs_dd.Value)));
            }
            if ((nCls_rem1.Value > 0) && (Convert.ToInt32(nCls_rem1.Value) <= GetMonthDays(Convert.ToDateTime(ctpOs_dd.Value))))
            {
                nCls_rem4.Value = nCls_rem1.Value;
                SetPayAndChkDD();
            }
        }

        private void nCls_rem2_ValueChanged(object sender, System.EventArgs e)
        {
            SetPayAndChkDD();
        }

        private void nCls_rem2_Leave(object sender, System.EventArgs e)
        {
            SetPayAndChkDD();
        }

        /// <summary>
        /// Caps the value at the month length and then always recomputes, including when the value
        /// is 0.
        /// </summary>
        private void nCls_rem3_ValueChanged(object sender, System.EventArgs e)
        {
            if ((Convert.ToInt32(nCls_rem3.Value) > GetMonthDays(Convert.ToDateTime(ctpOs_dd.Value))))
            {
                nCls_rem3.Value = Convert.ToDecimal(GetMonthDays(Convert.ToDateTime(ctpOs_dd.Value)));
            }
            SetPayAndChkDD();
        }

        private void nCls_rem3_Leave(object sender, System.EventArgs e)
        {
            if ((Convert.ToInt32(nCls_rem3.Value) > GetMonthDays(Convert.ToDateTime(ctpOs_dd.Value))))
            {
                nCls_rem3.Value = Convert.ToDecimal(GetMonthDays(Convert.ToDateTime(ctpOs_dd.Value)));
            }
            SetPayAndChkDD();
        }

        /// <summary>
        /// Fires when nCls_rem1 is mirrored, so each change to nCls_rem1 can recompute more than
        /// once.
        /// </summary>
        private void nCls_rem4_ValueChanged(object sender, System.EventArgs e)
        {
            SetPayAndChkDD();
        }

        private void nCls_rem4_Leave(object sender, System.EventArgs e)
        {
            SetPayAndChkDD();
        }

        private void nCls_rem5_ValueChanged(object sender, System.EventArgs e)
        {
            SetPayAndChkDD();
        }

        private void nCls_rem5_Leave(object sender, System.EventArgs e)
        {
            SetPayAndChkDD();

        }

        private void nCls_rem6_ValueChanged(object sender, System.EventArgs e)
        {
            SetPayAndChkDD();
        }

        private void nCls_rem6_Leave(object sender, System.EventArgs e)
        {
            SetPayAndChkDD();

        }

        private void nCls_rem7_ValueChanged(object sender, System.EventArgs e)
        {
            SetPayAndChkDD();

        }

        private void nCls_rem7_Leave(object sender, System.EventArgs e)
        {
            SetPayAndChkDD();

        }

        /// <summary>
        /// Each change recomputes the method 4 dates, which also moves txtEndDD.
        /// </summary>
        private void cNumericUpDown6_ValueChanged(object sender, System.EventArgs e)
        {
            SetPayAndChkDD();
        }

        private void cNumericUpDown6_Leave(object sender, System.EventArgs e)
        {
            SetPayAndChkDD();

        }

        /// <summary>
        /// Recomputes on every keystroke. For method 5 this keeps the visible remark label in step
        /// with the text.
        /// </summary>
        private void txtPay_rem_TextChanged(object sender, System.EventArgs e)
        {
            SetPayAndChkDD();
        }

        /// <summary>
        /// Shows the account name in place of its code, using the shared lookup in FormatString.
        /// </summary>
        private void txtCaccNo_FormatString(object sender, ConvertEventArgs e)
        {
            this.FormatString(sender, e, @"BACC", @"NAME");
        }

        private void txtBaccNo_FormatString(object sender, ConvertEventArgs e)
        {
            this.FormatString(sender, e, @"BACC", @"NAME");
        }

        private void txtBaccChk_FormatString(object sender, ConvertEventArgs e)
        {
            this.FormatString(sender, e, @"BACC", @"NAME");
        }

        private void txtBank_FormatString(object sender, ConvertEventArgs e)
        {
            this.FormatString(sender, e, @"BANK", @"NAME");
        }

        /// <summary>
        /// When the code is found in the local table, the displayed value becomes the row's field
        /// (NAME in the callers above). DBNull values and unknown codes keep the raw value.
        /// </summary>
        private void FormatString(object sender, ConvertEventArgs e, string TableName, string FieldName)
        {
            if (e.Value is System.DBNull) return;
            DataRow dr = DataAssistant.LocalDataAssistant(TableName).Find(e.Value.ToString());
            if (dr != null && dr.Table.Columns.Contains(FieldName))
            {
                e.Value = dr[FieldName].ToString();
            }
        }

        /// <summary>
        /// Re-formats the typed figure with the digit count for the current currency mode.
        /// Non-numeric text makes Convert.ToDecimal throw.
        /// </summary>
        private void txtAmtBB_FormatString(object sender, ConvertEventArgs e)
        {
            if (!string.IsNullOrEmpty(txtAmtBB.Text))
                this.txtAmtBB.Text = string.Format("{0:F" + (string.IsNullOrEmpty(curID) ? CompHelper.Information.DecimalDigitsInfo.System.POI_AMT : CompHelper.Information.DecimalDigitsInfo.System.POI_WBA) + "}", Convert.ToDecimal(txtAmtBB.Text));
        }

        private void txtAmtBC_FormatString(object sender, ConvertEventArgs e)
        {
            if (!string.IsNullOrEmpty(txtAmtBC.Text))
                this.txtAmtBC.Text = string.Format("{0:F" + (string.IsNullOrEmpty(curID) ? CompHelper.Information.DecimalDigitsInfo.System.POI_AMT : CompHelper.Information.DecimalDigitsInfo.System.POI_WBA) + "}", Convert.ToDecimal(txtAmtBC.Text));
        }

        private void txtAmtChk_FormatString(object sender, ConvertEventArgs e)
        {
            if (!string.IsNullOrEmpty(this.txtAmtChk.Text))
                this.txtAmtChk.Text = string.Format("{0:F" + (string.IsNullOrEmpty(curID) ? CompHelper.Information.DecimalDigitsInfo.System.POI_AMT : CompHelper.Information.DecimalDigitsInfo.System.POI_WBA) + "}", Convert.ToDecimal(txtAmtChk.Text));
        }

        /// <summary>
        /// Fills the converted box from the entered one, for example 50 at rate 2 becomes 100.00
        /// with two POI_AMT digits. Empty text leaves the converted box unchanged.
        /// </summary>
        private void txtAmtBB_Leave(object sender, System.EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtAmtBB.Text))
                this.txtAmtnBB.Text = string.Format("{0:F" + CompHelper.Information.DecimalDigitsInfo.System.POI_AMT + "}", excRto * Convert.ToDecimal(txtAmtBB.Text));
        }

        private void txtAmtBC_Leave(object sender, System.EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtAmtBC.Text))
                this.txtAmtnBC.Text = string.Format("{0:F" + CompHelper.Information.DecimalDigitsInfo.System.POI_AMT + "}", excRto * Convert.ToDecimal(txtAmtBC.Text));
        }

        private void txtAmtChk_Leave(object sender, System.EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.txtAmtChk.Text))
                this.txtAmtnChk.Text = string.Format("{0:F" + CompHelper.Information.DecimalDigitsInfo.System.POI_AMT + "}", excRto * Convert.ToDecimal(txtAmtChk.Text));
        }

        /// <summary>
        /// CheckExist fills the {0} placeholders with the typed code after doubling quotes, for
        /// example O'B becomes O''B. A cash account matches when its currency fits curID, or, with
        /// multi-currency on, when its CUR_TYPE is '3'.
        /// </summary>
        private void txtCaccNo_Leave(object sender, System.EventArgs e)
        {
            string Condition = "( BACC_TYPE='2' AND BACC_NO='{0}' AND ISNULL(CURID,'')='" + curID + "' ) ";
            if (CompHelper.Information.CompanyInfo.ISMULTICUR_ID == "T")
            {
                Condition += "or (BACC_TYPE='2' and CUR_TYPE='3' AND BACC_NO='{0}' ) ";
            }


            this.CheckExist(sender, @"BACC", Condition);
        }

        private void txtBaccNo_Leave(object sender, System.EventArgs e)
        {
            string Condition = "( BACC_TYPE='1' AND BACC_NO='{0}' AND ISNULL(CURID,'')='" + curID + "' ) ";
            if (CompHelper.Information.CompanyInfo.ISMULTICUR_ID == "T")
            {
                Condition += "or (BACC_TYPE='1' and CUR_TYPE='3' AND BACC_NO='{0}' ) ";
            }
            this.CheckExist(sender, @"BACC", Condition);
        }

        private void txtBank_Leave(object sender, System.EventArgs e)
        {
            this.CheckExist(sender, @"BANK", @"BNK_NO='{0}'");
        }

        /// <summary>
        /// Applies the same filter as txtBaccNo_Enter to the cheque account box.
        /// </summary>
        private void txtBaccChk_Enter(object sender, System.EventArgs e)
        {
            string BaccTypeCondCaseSensitive = "( BACC_TYPE='1' AND " +
                                               " ISNULL(CURID,'')='" + this.CurID + "')";
            if (CompHelper.Information.CompanyInfo.ISMULTICUR_ID == "T")
            {
                BaccTypeCondCaseSensitive += "or " +
                                             "(BACC_TYPE='1' " +
                                             "and CUR_TYPE='3')";
            }
            txtBaccChk.RowFilter = BaccTypeCondCaseSensitive;
        }

        private void txtBaccChk_Leave(object sender, System.EventArgs e)
        {
            string Condition = "( BACC_TYPE='1' AND BACC_NO='{0}' AND ISNULL(CURID,'')='" + curID + "' ) ";
            if (CompHelper.Information.CompanyInfo.ISMULTICUR_ID == "T")
            {
                Condition += "or (BACC_TYPE='1' and CUR_TYPE='3' AND BACC_NO='{0}' ) ";
            }

            this.CheckExist(sender, @"BACC", Condition);
        }

        /// <summary>
        /// Runs only when the text is non-empty and differs from OldText. If no local row matches,
        /// it shows a not-found message and clears the box.
        /// </summary>
        private void CheckExist(object sender, string tableName, string condition)
        {
            CTextBox4Button txt = sender as CTextBox4Button;
            if (!string.IsNullOrEmpty(((CTextBox4Button)txt).Text) && txt.OldText != txt.Text)
            {
                if (DataAssistant.LocalDataAssistant(tableName).Select(string.Format(condition, ((CTextBox4Button)txt).Text.Replace("'", "''"))).Length == 0)
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.DATANOTEXIST"]);
                    ((CTextBox4Button)txt).Text = "";

                }
            }
        }

        /// <summary>
        /// A changed number is first tested for duplicates and then for its status. Either failure
        /// shows a message and clears the box.
        /// </summary>
        private void txtChkNo_Leave(object sender, System.EventArgs e)
        {
            if (txtChkNo.Text != this.txtChkNo.OldText)
            {
                if (ChkNoIsExists(_chkId, this.txtChkNo.Text))
                {
                    CMessageBox.Show("[" + ResourceHelper.ResourceManager["MON.TF_MON41.CHK_NO"] + "]" + ResourceHelper.ResourceManager["MON.MONAA.REPEAT"]);
                    this.txtChkNo.Text = "";
                }
                else
                {
                    string cMessage = ChkChkSts(_chkId, this.txtChkNo.Text);
                    if (cMessage.Length > 0)
                    {
                        CMessageBox.Show(cMessage);
                        this.txtChkNo.Text = "";
                    }
                }
            }
        }

        /// <summary>
        /// Converts the end date into days after the document date and clamps the result to the
        /// control's range, so a date before the document date becomes the minimum. For example, an
        /// end date 45 days later gives 45. The recomputation then writes the computed cheque date
        /// back into this picker.
        /// </summary>
        private void txtEndDD_Leave(object sender, System.EventArgs e)
        {
            decimal endDays = Convert.ToDecimal(Convert.ToDateTime(txtEndDD.Value).Subtract(_os_dd).TotalDays);
            cNumericUpDown6.Value = Math.Min(cNumericUpDown6.Maximum, Math.Max(cNumericUpDown6.Minimum, endDays));
            this.SetPayAndChkDD();
        }

        /// <summary>
        /// Keeps the two boxes exclusive. Checking this one sets nCls_rem8 and nCls_rem9 to "0",
        /// disables them and enables nCls_rem7. Unchecking it forces chkCLS16_2 on and does the
        /// reverse.
        /// </summary>
        private void chkCLS16_1_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkCLS16_1.Checked)
            {
                chkCLS16_2.Checked = false;
                nCls_rem8.Text = "0";
                nCls_rem9.Text = "0";
                nCls_rem7.Enabled = true;
                nCls_rem8.Enabled = false;
                nCls_rem9.Enabled = false;
            }
            else
            {
                chkCLS16_2.Checked = true;
                nCls_rem7.Text = "0";
                nCls_rem7.Enabled = false;
                nCls_rem8.Enabled = true;
                nCls_rem9.Enabled = true;
            }
        }

        /// <summary>
        /// Checking this one zeroes and disables nCls_rem7 and enables nCls_rem8 and nCls_rem9.
        /// Unchecking it zeroes nCls_rem8 and nCls_rem9 and re-enables nCls_rem7.
        /// </summary>
        private void chkCLS16_2_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkCLS16_2.Checked)
            {
                chkCLS16_2.Checked = true;
                nCls_rem7.Text = "0";
                nCls_rem7.Enabled = false;
                nCls_rem8.Enabled = true;
                nCls_rem9.Enabled = true;
            }
            else
            {
                chkCLS16_2.Checked = false;
                nCls_rem8.Text = "0";
                nCls_rem9.Text = "0";
                nCls_rem7.Enabled = true;
                nCls_rem8.Enabled = false;
                nCls_rem9.Enabled = false;
            }
        }

        /// <summary>
        /// Both basic and post days feed the method 6 calculation, and a positive nCls_rem9 later
        /// selects chkCLS16_2 when the stored settings are reloaded.
        /// </summary>
        private void nCls_rem8_ValueChanged(object sender, System.EventArgs e)
        {
            SetPayAndChkDD();

        }

        private void nCls_rem9_ValueChanged(object sender, System.EventArgs e)
        {
            SetPayAndChkDD();

        }

        private void nCls_rem8_Leave(object sender, System.EventArgs e)
        {
            SetPayAndChkDD();

        }

        private void nCls_rem9_Leave(object sender, System.EventArgs e)
        {
            SetPayAndChkDD();

        }

    }
}
