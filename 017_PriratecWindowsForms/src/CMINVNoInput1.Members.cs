/*
 * Holds the invoice-entry dialog's controls and the values the caller sets before showing it, and
 * prepares per-department and per-customer settings when the form loads. Setting BillDate
 * normalises the date and hands it to InvYm, whose setter writes the year-month box and calls
 * ReloadInvNo, so assigning BillDate can reload the number list as a side effect. The Load handler
 * reads m_Dep and m_CusNo, so Dep and CusNo must be assigned before the form is shown; it fills
 * the amount precision, the two e-invoice flags and the customer's invoice type, then calls
 * InitUpKnd2. GetCusInfo queries CUST and BANK through GetCusInfoData and copies title, tax,
 * address, phone, bank and ID values into the text boxes. SetDefineValue walks pnlDefine's control
 * tree and copies tagged user-defined values into a DataRow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.RemotingManagement.Data;
using Priratec.Windows.Forms.Helpers;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Invoice entry (VAT title, tax ID and bank; TW e-invoice carrier and B2B): the main part of the
    /// class, which none of its other pieces (CMINVNoInput1.cs, .CheckAndInit, .Confirm, .Binding,
    /// .KeysAndTotals, .Designer) holds: controls, the caller's properties, the constructor and the
    /// Load handler that .Designer wires. Properties follow CMINVNoInput.
    /// </summary>
    public partial class CMINVNoInput1 : CMForm
    {
        #region UI Members
        private System.ComponentModel.IContainer components = null;
        private Priratec.Windows.Forms.CButtonXP btnGetNo;
        private Priratec.Windows.Forms.CButtonXP btnSetInvNo;
        private Priratec.Windows.Forms.CCmdButton cCmdButton1;
        private Priratec.Windows.Forms.CCmdButton cCmdButton2;
        private Priratec.Windows.Forms.CGroupBox cGroupBox1;
        private Priratec.Windows.Forms.CGroupBox cGroupBox2;
        private Priratec.Windows.Forms.CGroupBox cGroupBox3;
        private Priratec.Windows.Forms.CGroupBox cGroupBox4;
        private Priratec.Windows.Forms.CGroupBox cGroupBox6;
        private Priratec.Windows.Forms.CGroupBox cGroupBox7;
        private Priratec.Windows.Forms.CLabel cLabel10;
        private Priratec.Windows.Forms.CLabel cLabel11;
        private Priratec.Windows.Forms.CLabel cLabel12;
        private Priratec.Windows.Forms.CLabel cLabel13;
        private Priratec.Windows.Forms.CLabel cLabel14;
        private Priratec.Windows.Forms.CLabel cLabel15;
        private Priratec.Windows.Forms.CLabel cLabel16;
        private Priratec.Windows.Forms.CLabel cLabel17;
        private Priratec.Windows.Forms.CLabel cLabel18;
        private Priratec.Windows.Forms.CLabel cLabel19;
        private Priratec.Windows.Forms.CLabel cLabel1;
        private Priratec.Windows.Forms.CLabel cLabel20;
        private Priratec.Windows.Forms.CLabel cLabel21;
        private Priratec.Windows.Forms.CLabel cLabel22;
        private Priratec.Windows.Forms.CLabel cLabel23;
        private Priratec.Windows.Forms.CLabel cLabel24;
        private Priratec.Windows.Forms.CLabel cLabel25;
        private Priratec.Windows.Forms.CLabel cLabel26;
        private Priratec.Windows.Forms.CLabel cLabel27;
        private Priratec.Windows.Forms.CLabel cLabel29;
        private Priratec.Windows.Forms.CLabel cLabel2;
        private Priratec.Windows.Forms.CLabel cLabel30;
        private Priratec.Windows.Forms.CLabel cLabel31;
        private Priratec.Windows.Forms.CLabel cLabel32;
        private Priratec.Windows.Forms.CLabel cLabel33;
        private Priratec.Windows.Forms.CLabel cLabel34;
        private Priratec.Windows.Forms.CLabel cLabel35;
        private Priratec.Windows.Forms.CLabel cLabel36;
        private Priratec.Windows.Forms.CLabel cLabel37;
        private Priratec.Windows.Forms.CLabel cLabel38;
        private Priratec.Windows.Forms.CLabel cLabel39;
        private Priratec.Windows.Forms.CLabel cLabel3;
        private Priratec.Windows.Forms.CLabel cLabel40;
        private Priratec.Windows.Forms.CLabel cLabel41;
        private Priratec.Windows.Forms.CLabel cLabel4;
        private Priratec.Windows.Forms.CLabel cLabel5;
        private Priratec.Windows.Forms.CLabel cLabel6;
        private Priratec.Windows.Forms.CLabel cLabel7;
        private Priratec.Windows.Forms.CLabel cLabel8;
        private Priratec.Windows.Forms.CLabel cLabel9;
        private Priratec.Windows.Forms.CPanel cPanel1;
        private Priratec.Windows.Forms.CPanel cPanel2;
        private Priratec.Windows.Forms.CPanel cPanel3;
        private Priratec.Windows.Forms.CPanel cPanel4;
        private Priratec.Windows.Forms.CPanel cPanel5;
        private Priratec.Windows.Forms.CTextBox cTextBox9;
        private Priratec.Windows.Forms.CCheckBox cbB2BType;
        private Priratec.Windows.Forms.CComboBox cbCARRIER_KND;
        private Priratec.Windows.Forms.CCheckBox cbDONATE;
        private Priratec.Windows.Forms.CComboBox cbFpType;
        private Priratec.Windows.Forms.CCheckBox cbSdChk;
        private Priratec.Windows.Forms.CCheckBox cbUPLOAD;
        private Priratec.Windows.Forms.CComboBox cbcoutmth;
        private Priratec.Windows.Forms.CComboBox cmbINVLD;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private Priratec.Windows.Forms.CLabel lblFbType;
        private Priratec.Windows.Forms.CLabel lblInvNoType;
        private Priratec.Windows.Forms.CLabel lblNoSel;
        private Priratec.Windows.Forms.CLabel lblback;
        private Priratec.Windows.Forms.CLabel lblcexue;
        private Priratec.Windows.Forms.CComboBox lstInvId;
        private Priratec.Windows.Forms.CComboBox lstInvNo;
        private System.Windows.Forms.ListBox lstInvNoSel;
        private Priratec.Windows.Forms.CComboBox lstMethId;
        private Priratec.Windows.Forms.CComboBox lstSB_SD;
        private Priratec.Windows.Forms.CPanel palBottom;
        private Priratec.Windows.Forms.CPanel palGrid;
        private Priratec.Windows.Forms.CPanel panel1;
        private Priratec.Windows.Forms.CPanel panel2;
        private System.Windows.Forms.Panel panel3;
        private Priratec.Windows.Forms.CPanel panel4;
        private System.Windows.Forms.Panel panel5;
        private Priratec.Windows.Forms.CPanel panelMain1;
        private Priratec.Windows.Forms.CPanel panelMain2;
        private Priratec.Windows.Forms.CPanel pnlDefine;
        private Priratec.Windows.Forms.CRadioButton rbTaxId11;
        private Priratec.Windows.Forms.CRadioButton rbTaxId12;
        private Priratec.Windows.Forms.CRadioButton rbTaxId13;
        private Priratec.Windows.Forms.CRadioButton rbTaxId21;
        private Priratec.Windows.Forms.CRadioButton rbTaxId22;
        private Priratec.Windows.Forms.CRadioButton rbTaxId23;
        private Priratec.Windows.Forms.CRadioButton rbTaxId24;
        private Priratec.Windows.Forms.CRadioButton rbtInvNr1;
        private Priratec.Windows.Forms.CRadioButton rbtInvNr2;
        private Priratec.Windows.Forms.CRadioButton rbtInvTT1;
        private Priratec.Windows.Forms.CRadioButton rbtInvTT2;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private Priratec.Windows.Forms.CTextBox txtAmt;
        private Priratec.Windows.Forms.CTextBox txtAmtTot;
        private Priratec.Windows.Forms.CTextBox txtAmtnNet;
        private Priratec.Windows.Forms.CTextBox txtAuthNo;
        private Priratec.Windows.Forms.CTextBox txtBackRem;
        private Priratec.Windows.Forms.CTextBox txtCARRIERID1;
        private Priratec.Windows.Forms.CTextBox4Button txtChkCode;
        private Priratec.Windows.Forms.CTextBox txtDwName;
        private Priratec.Windows.Forms.CTextBox txtIdCode;
        private Priratec.Windows.Forms.CTextBox4Button txtInvAddr;
        private Priratec.Windows.Forms.CTextBox txtInvBook;
        private Priratec.Windows.Forms.CDateTimePicker txtInvDd2;
        private Priratec.Windows.Forms.CDateTimePicker txtInvDd;
        private Priratec.Windows.Forms.CTextBox txtInvNo2;
        private Priratec.Windows.Forms.CTextBox txtInvNo;
        private Priratec.Windows.Forms.CTextBox txtInvYm;
        private Priratec.Windows.Forms.CTextBox txtKhBank;
        private Priratec.Windows.Forms.CDateTimePicker txtMODIFY_DD;
        private Priratec.Windows.Forms.CTextBox4Button txtMobId;
        private Priratec.Windows.Forms.CTextBox txtNPOBAN;
        private Priratec.Windows.Forms.CTextBox txtNsrCode;
        private Priratec.Windows.Forms.CTextBox4Button txtOther;
        private Priratec.Windows.Forms.CTextBox txtRAND_NO;
        private Priratec.Windows.Forms.CTextBox txtRem;
        private Priratec.Windows.Forms.CTextBox txtTax2;
        private Priratec.Windows.Forms.CTextBox txtTax;
        private Priratec.Windows.Forms.CTextBox4Button txtTitleBuy;
        private Priratec.Windows.Forms.CTextBox4Button txtTitlePay;
        private Priratec.Windows.Forms.CTextBox txtTotalAmtn;
        private Priratec.Windows.Forms.CTextBox txtUniNoBuy;
        private Priratec.Windows.Forms.CTextBox txtUniNoPay;
        private Priratec.Windows.Forms.CTextBox txtZcAdr;
        private Priratec.Windows.Forms.CTextBox txtZcTel;
        #endregion

        /// <summary>
        /// Caller-supplied data set; this part of the class only stores it and hands it back.
        /// </summary>
        private DataSet m_DataSource;
        private DateTime m_BillDate;
        /// <summary>
        /// Starts at today's date, so an InvYm assignment equal to today is ignored by the setter
        /// and leaves txtInvYm and the number list as they are.
        /// </summary>
        private DateTime m_InvYm = DateTime.Today;
        private string m_Dep;
        private string m_Usr;
        private string m_CusNo;
        private string m_InvCusNo;
        private string m_InvDepNo;
        private bool m_IsSale;
        private decimal m_TotalAmtn;
        private decimal m_TotalTax;
        private int m_TaxId;
        private string m_InvNo;
        private string m_TrackId;
        private bool m_ValidAmtn;
        /// <summary>
        /// Bill id, number and table name start empty, and their setters turn null into empty, so
        /// readers never get null from them.
        /// </summary>
        private string m_BilId = string.Empty;
        private string m_BilNo = string.Empty;
        private string m_TableName = string.Empty;
        private int m_Index;
        /// <summary>
        /// Modifying the bill is allowed unless the caller sets CanModify to false.
        /// </summary>
        private bool m_CanModify = true;
        private CPropertyDataHelper _cPropertyDataHelper;
        /// <summary>Decimal places of amounts (POI_AMT).</summary>
        private int _amtnPoi;
        /// <summary>The invoice data (title, address) is the customer's own rather than another invoice customer's.</summary>
        private bool _isCover;
        private string oldtxtAmtTot = string.Empty;
        /// <summary>E-invoice (ELINV_SET EL_STR) is in use.</summary>
        private bool iselstr;
        /// <summary>E-invoice B2B exchange (ELINV_SET FORMOSA) is in use.</summary>
        private bool isformosa;
        /// <summary>The customer's invoice type (CUST.FP_TYPE).</summary>
        private string fptype;
        private bool isload;

        /// <summary>
        /// InitializeComponent builds the controls first; the property helper goes to the base
        /// constructor and is also kept in _cPropertyDataHelper.
        /// </summary>
        public CMINVNoInput1(string pgm, Rights.AdvanceRights formRights, CPropertyDataHelper propertyHelper)
            : base(pgm, formRights, propertyHelper)
        {
            InitializeComponent();
            _cPropertyDataHelper = propertyHelper;
        }

        public DateTime InvYm
        {
            get { return this.m_InvYm; }
            set
            {
                // DateTime.Equals compares ticks, so a value differing only in time of day counts
                // as a change and triggers the reload below.
                if (!value.Equals(this.m_InvYm))
                {
                    this.m_InvYm = value;
                    // Builds the year followed by a two-digit month: month 3 gives the year then
                    // 03, month 11 gives the year then 11.
                    this.txtInvYm.Text = this.m_InvYm.Year.ToString() + (this.m_InvYm.Month > 9 ? this.m_InvYm.Month.ToString() : "0" + this.m_InvYm.Month.ToString());
                    // Runs only after txtInvYm already shows the new year-month, and passes an
                    // empty argument.
                    this.ReloadInvNo("");
                }
            }
        }

        [DBDescription("存储数据集")]
        [Description("存储数据集")]
        public DataSet DataSource
        {
            get { return this.m_DataSource; }
            set { this.m_DataSource = value; }
        }

        [DBDescription("单据日期")]
        [Description("单据日期")]
        public DateTime BillDate
        {
            get { return this.m_BillDate; }
            // Round-trips the date through the system date pattern, so only what that pattern
            // prints survives (a date-only pattern drops the time of day); Convert.ToDateTime
            // parses with the current culture and throws FormatException if it cannot read the
            // text back. Assigning InvYm afterwards runs its setter and may reload invoice
            // numbers.
            set { this.m_BillDate = Convert.ToDateTime(value.ToString(CompHelper.Information.SystemInfo.DATEPATTERN)); InvYm = m_BillDate; }
        }

        [DBDescription("部门")]
        [Description("部门")]
        public string Dep
        {
            get { return this.m_Dep; }
            // Null or empty becomes 00000000, so the Load lookups get a department once Dep has
            // been assigned; if Dep is never assigned, m_Dep stays null.
            set { this.m_Dep = string.IsNullOrEmpty(value) ? "00000000" : value; }
        }

        [DBDescription("用户")]
        [Description("用户")]
        public string Usr
        {
            get { return this.m_Usr; }
            set { this.m_Usr = value; }
        }

        [DBDescription("客户")]
        [Description("客户")]
        public string CusNo
        {
            get { return this.m_CusNo; }
            set { this.m_CusNo = value; }
        }

        /// <summary>Customer and department of the invoice data when they differ from the bill's.</summary>
        public string InvCusNo
        {
            get { return this.m_InvCusNo; }
            set { this.m_InvCusNo = value; }
        }

        public string InvDepNo
        {
            get { return this.m_InvDepNo; }
            set { this.m_InvDepNo = value; }
        }

        [DBDescription("销项发票")]
        [Description("销项发票")]
        public bool IsSale
        {
            get { return this.m_IsSale; }
            set { this.m_IsSale = value; }
        }

        [DBDescription("总金额")]
        [Description("总金额")]
        public decimal TotalAmtn
        {
            get { return this.m_TotalAmtn; }
            set { this.m_TotalAmtn = value; }
        }

        [DBDescription("总税金")]
        [Description("总税金")]
        public decimal TotalTax
        {
            get { return this.m_TotalTax; }
            set { this.m_TotalTax = value; }
        }

        [DBDescription("发票类别")]
        [Description("发票类别")]
        public int TaxId
        {
            get { return this.m_TaxId; }
            set { this.m_TaxId = value; }
        }

        /// <summary>Simple tax kind (TaxId 1): 1 general, 2 special.</summary>
        public int No_TaxId { get; set; }

        [DBDescription("发票号码")]
        [Description("发票号码")]
        public string InvNo
        {
            get { return this.m_InvNo; }
            set { this.m_InvNo = value; }
        }

        /// <summary>The number the bill held before this dialog (changing it re-reads the amounts).</summary>
        public string InvNoOld { get; set; }

        /// <summary>The number is entered again for a bill that already has one.</summary>
        public bool IsReInvNo { get; set; }

        [DBDescription("字轨")]
        [Description("字轨")]
        public string TrackId
        {
            get { return this.m_TrackId; }
            set { this.m_TrackId = value; }
        }

        [DBDescription("原单金额必须和开票金额相等")]
        [Description("原单金额必须和开票金额相等")]
        public bool ValidAmtn
        {
            get { return this.m_ValidAmtn; }
            set { this.m_ValidAmtn = value; }
        }

        public string BilId
        {
            get { return this.m_BilId; }
            // Null is stored as an empty string.
            set { this.m_BilId = value ?? string.Empty; }
        }

        public string BilNo
        {
            get { return this.m_BilNo; }
            set { this.m_BilNo = value ?? string.Empty; }
        }

        /// <summary>Bill table and row that receive METH_ID, INV_DD, INV_YM, AMT_INV and TAX_INV on save.</summary>
        public string TableName
        {
            get { return this.m_TableName; }
            set { this.m_TableName = value ?? string.Empty; }
        }

        public int Index
        {
            get { return this.m_Index; }
            set { this.m_Index = value; }
        }

        /// <summary>是否可修改单据</summary>
        public bool CanModify
        {
            get { return this.m_CanModify; }
            set { this.m_CanModify = value; }
        }

        private void CMINVNoInput1_Load(object sender, EventArgs e)
        {
            // Precision is read each time the form loads rather than in the constructor.
            _amtnPoi = CompHelper.Information.DecimalDigitsInfo.System.POI_AMT;
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // One dictionary serves both lookups: DEP keeps its value while CTRL_ID is overwritten
            // before the second query.
            dic["CTRL_ID"] = "EL_STR";
            dic["DEP"] = m_Dep;
            // Only the exact text T switches the flag on; any other result, including null, leaves
            // it false.
            iselstr = CStringDataManager.GetString("ELINV_SET.rem", dic) == "T";
            dic["CTRL_ID"] = "FORMOSA";
            // The && short-circuits, so the FORMOSA setting is queried only when EL_STR is on, and
            // isformosa is never true without iselstr.
            isformosa = iselstr && CStringDataManager.GetString("ELINV_SET.rem", dic) == "T";
            // Uses m_CusNo as it stands at load time, so CusNo must be set before the form is
            // shown.
            fptype = CommonHelper.GETFP_TYPE(m_CusNo);
            // Called last, once _amtnPoi, iselstr, isformosa and fptype hold their values for this
            // load.
            InitUpKnd2();
        }

        /// <summary>取得客户/供应商开票信息 (as INVInvoiceMsg, with UNI_NO and the customer name)</summary>
        private PriratecDataSet GetCusInfoData(string cusNo)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            // DW_NAME falls back to the customer name when FP_NAME is null or empty; ZC_ADR falls
            // back to ADR2 when ADR1, converted to VARCHAR(500), is null or empty; the LEFT JOIN
            // keeps customers with no matching bank, whose KH_BANK is then null.
            string sql = @"SELECT CUS_NO,NSR_CODE,UNI_NO,CUST.NAME AS CUS_NAME
                                        ,(CASE WHEN ISNULL(CUST.FP_NAME,'') = '' THEN CUST.NAME ELSE CUST.FP_NAME END ) AS DW_NAME
                                        ,(CASE WHEN ISNULL(CONVERT(VARCHAR(500),CUST.ADR1),'') = '' THEN CUST.ADR2 ELSE CUST.ADR1 END ) AS ZC_ADR
                                        ,CUST.TEL1 AS ZC_TEL,CUST.ID_CODE,BANK.NAME AS KH_BANK,CUST.BANK_NAME
                                         FROM CUST LEFT JOIN BANK ON CUST.BANK_NO = BANK.BNK_NO WHERE CUST.CUS_NO = @CUS_NO";
            // The statement travels as the CARD_SQL entry beside its parameter, and a null
            // customer number is sent as an empty string.
            parameters.Add("CARD_SQL", sql);
            parameters.Add("@CUS_NO", cusNo ?? string.Empty);
            return CDataSetDataManager.GetDataSet("CUST.REM", parameters);
        }

        /// <summary>获取(客户/供应商)的开票信息</summary>
        private void GetCusInfo(string cusNo)
        {
            // An empty customer number returns before any query and leaves the boxes holding their
            // earlier text.
            if (string.IsNullOrEmpty(cusNo))
                return;
            PriratecDataSet custInfoDS = GetCusInfoData(cusNo);
            // A missing data set, table or row also leaves every box unchanged; only the first row
            // is read.
            if (custInfoDS != null && custInfoDS.Tables.Count > 0 && custInfoDS.Tables[0].Rows.Count > 0)
            {
                DataRow custInfo = custInfoDS.Tables[0].Rows[0];
                // DBNull values become empty strings through ToString, so a null column clears its
                // box.
                txtDwName.Text = custInfo["DW_NAME"].ToString();
                txtNsrCode.Text = custInfo["NSR_CODE"].ToString();
                txtZcAdr.Text = custInfo["ZC_ADR"].ToString();
                txtZcTel.Text = custInfo["ZC_TEL"].ToString();
                // KH_BANK is empty when no BANK row matched or its name is blank, and the
                // customer's own BANK_NAME text is shown instead.
                txtKhBank.Text = custInfo["KH_BANK"].ToString() == "" ? custInfo["BANK_NAME"].ToString() : custInfo["KH_BANK"].ToString();
                txtIdCode.Text = custInfo["ID_CODE"].ToString();
            }
        }

        /// <summary>
        /// Copies the user-defined fields that DefineSetup placed in pnlDefine (Tag "TABLE|FIELD") into
        /// the invoice row; false, after a message, when a value does not fit its column.
        /// </summary>
        private bool SetDefineValue(DataRow dr)
        {
            // Starts the recursive walk at pnlDefine's direct children.
            return SetDefineValue(dr, pnlDefine.Controls);
        }

        private bool SetDefineValue(DataRow dr, System.Windows.Forms.Control.ControlCollection controls)
        {
            foreach (System.Windows.Forms.Control control in controls)
            {
                string tag = control.Tag as string;
                // IndexOf > 0 needs at least one character before the first bar: a tag such as
                // ABC|REM qualifies, while |REM or a tag without a bar is skipped.
                if (tag != null && tag.IndexOf('|') > 0)
                {
                    // Everything after the first bar is the column name, so ABC|REM gives REM; the
                    // part before the bar is not compared with dr's table name.
                    string field = tag.Substring(tag.IndexOf('|') + 1);
                    // Fields that the row's table lacks are skipped without any message.
                    if (dr.Table.Columns.Contains(field))
                    {
                        try
                        {
                            // Empty text stores DBNull; otherwise Convert.ChangeType converts the
                            // text to the column's type using the current culture, so text such as
                            // abc for an int column throws FormatException.
                            dr[field] = control.Text.Length == 0 ? (object)DBNull.Value : Convert.ChangeType(control.Text, dr.Table.Columns[field].DataType);
                        }
                        catch (Exception ex)
                        {
                            // The message names the field, focus moves to the control holding the
                            // bad value, and false ends the walk; values already written to dr are
                            // left in place.
                            CMessageBox.Show(field + ": " + ex.Message);
                            control.Focus();
                            return false;
                        }
                    }
                }
                // Children are visited depth first whether or not the parent had a tag, and a
                // failure anywhere in the subtree ends the whole walk with false.
                if (control.HasChildren && !SetDefineValue(dr, control.Controls))
                    return false;
            }
            return true;
        }
    }
}
