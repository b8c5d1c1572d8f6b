/*
 * Modal form that creates, edits, voids or removes one invoice record tied to a bill, working
 * directly on the caller's DataSet table INV_NO, whose rows are found by the three-part key of
 * invoice number, bill id and bill number. The caller fills the public properties, including the
 * bill key setters, before showing the form. The Load handler then fills the type and method lists
 * for sale or purchase mode, fetches INV_NO rows through DrpTaxAa.rem when the table is absent,
 * and either binds an existing row with BindingData or fills defaults. In sale mode ReloadInvNo
 * fetches the next free number from Inv_Id.rem whenever the type, book or invoice period changes.
 * Confirm writes the fields back into the row, void sets TAX_ID2 to "D" and delete calls
 * DataRow.Delete, each ending with DialogResult.OK, while cancel ends with DialogResult.No.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.Windows.Forms.Helpers;
using Priratec.Global;
using static Priratec.Global.CompHelper;
using Priratec.RemotingManagement.Data;

namespace Priratec.Windows.Forms
{
	/// <summary>
	/// CMINVNoInput 的摘要说明。
	/// </summary>
	public class CMINVNoInput : Priratec.Windows.Forms.CMForm
    {
        #region UI Members
		private Priratec.Windows.Forms.CPanel panel1;
        private Priratec.Windows.Forms.CLabel cLabel1;
		/// <summary>
		/// Invoice type list. Its index becomes an INV_ID code on save, a type number (index + 2)
		/// for the Inv_Id.rem queries and the book search, and is set back from INV_ID in Load and
		/// BindingData.
		/// </summary>
		private Priratec.Windows.Forms.CComboBox lstInvId;
        private Priratec.Windows.Forms.CLabel cLabel2;
        private Priratec.Windows.Forms.CLabel cLabel3;
        private Priratec.Windows.Forms.CLabel cLabel4;
        private Priratec.Windows.Forms.CLabel cLabel5;
        private Priratec.Windows.Forms.CLabel cLabel11;
		private Priratec.Windows.Forms.CPanel panel3;
		private Priratec.Windows.Forms.CLabel cLabel12;
		private Priratec.Windows.Forms.CLabel cLabel13;
		private Priratec.Windows.Forms.CLabel cLabel14;
		private Priratec.Windows.Forms.CLabel cLabel15;
		private Priratec.Windows.Forms.CLabel cLabel16;
		private Priratec.Windows.Forms.CLabel cLabel17;
		private Priratec.Windows.Forms.CLabel cLabel18;
		private Priratec.Windows.Forms.CGroupBox groupBox1;
		private Priratec.Windows.Forms.CPanel panel4;
		private Priratec.Windows.Forms.CLabel cLabel19;
		private Priratec.Windows.Forms.CTextBox cTextBox9;
        private Priratec.Windows.Forms.CLabel cLabel20;
		private Priratec.Windows.Forms.CLabel cLabel21;
        /// <summary>
        /// Read-only display of the invoice period as six digits, written by the InvYm setter and
        /// again by Load and BindingData.
        /// </summary>
        private Priratec.Windows.Forms.CTextBox txtInvYm;
        private Priratec.Windows.Forms.CDateTimePicker txtInvDd;
        private Priratec.Windows.Forms.CTextBox txtInvNo;
        private Priratec.Windows.Forms.CTextBox txtAmt;
        private Priratec.Windows.Forms.CTextBox4Button txtChkCode;
		/// <summary>
		/// The four rbTaxId2x buttons sit directly in tableLayoutPanel4 and the three rbTaxId1x
		/// buttons in flowLayoutPanel1, so they form two separate radio groups, saved as TAX_ID2
		/// and TAX_ID1.
		/// </summary>
		private Priratec.Windows.Forms.CRadioButton rbTaxId24;
		private Priratec.Windows.Forms.CRadioButton rbTaxId23;
		private Priratec.Windows.Forms.CRadioButton rbTaxId22;
		private Priratec.Windows.Forms.CRadioButton rbTaxId21;
		private Priratec.Windows.Forms.CRadioButton rbTaxId11;
		private Priratec.Windows.Forms.CRadioButton rbTaxId13;
		private Priratec.Windows.Forms.CRadioButton rbTaxId12;
		private Priratec.Windows.Forms.CButtonXP btnDelete;
		private Priratec.Windows.Forms.CButtonXP btnPrint;
		private Priratec.Windows.Forms.CButtonXP btnEnter;
		private Priratec.Windows.Forms.CButtonXP btnReject;
		private Priratec.Windows.Forms.CButtonXP btnCancel;
		private Priratec.Windows.Forms.CButtonXP btnExpression;
        private Priratec.Windows.Forms.CTextBox txtTax;
        private Priratec.Windows.Forms.CTextBox txtAmtTot;
        /// <summary>
        /// Holds the numbers returned by the NOT_IN_USE query in ReloadInvNo; btnSetInvNo copies
        /// the chosen one into txtInvNo, and btnEnter checks a new number against its DataSource.
        /// </summary>
        private Priratec.Windows.Forms.CComboBox lstInvNo;
        private Priratec.Windows.Forms.CButtonXP btnSetInvNo;
        private Priratec.Windows.Forms.CPanel cPanel1;
        private Priratec.Windows.Forms.CPanel panel2;
        private Priratec.Windows.Forms.CLabel cLabel6;
        private Priratec.Windows.Forms.CTextBox4Button txtTitlePay;
        private Priratec.Windows.Forms.CLabel cLabel10;
        private Priratec.Windows.Forms.CTextBox txtUniNoBuy;
        private Priratec.Windows.Forms.CLabel cLabel7;
        private Priratec.Windows.Forms.CTextBox4Button txtInvAddr;
        private Priratec.Windows.Forms.CLabel cLabel9;
        private Priratec.Windows.Forms.CTextBox txtUniNoPay;
        private Priratec.Windows.Forms.CTextBox4Button txtTitleBuy;
        private Priratec.Windows.Forms.CLabel cLabel8;
        private Priratec.Windows.Forms.CButtonXP btnGetNo;
        private Priratec.Windows.Forms.CLabel cLabel22;
        /// <summary>
        /// Method list, shown only in purchase mode; its index is saved as the two-digit METH_ID
        /// and also sets the number length and the visibility of the return remark.
        /// </summary>
        private Priratec.Windows.Forms.CComboBox lstMethId;
        private Priratec.Windows.Forms.CTextBox txtInvBook;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private CPanel cPanel2;
        private CPanel cPanel4;
        private CPanel cPanel3;
        private CGroupBox cGroupBox1;
        /// <summary>
        /// Lists every non-voided invoice number in INV_NO, newest first; picking one rebinds the
        /// form to that row.
        /// </summary>
        private ListBox lstInvNoSel;
        private CLabel lblback;
        private CTextBox txtBackRem;
        private System.ComponentModel.Container components;
        #endregion

        /// <summary>
        /// Invoice period. Only a value that differs from the stored one, compared as a full
        /// DateTime, updates the text box and reloads the next number, so a change of day alone
        /// still triggers a reload.
        /// </summary>
        public DateTime InvYm
        {
            get { return this.m_InvYm; }
            set
            {
                if (!value.Equals(this.m_InvYm))
                {
                    this.m_InvYm = value;
                    // The month is zero-padded to two digits: month 3 gives the year followed by
                    // "03", month 11 the year followed by "11".
                    this.txtInvYm.Text = this.m_InvYm.Year.ToString() + (this.m_InvYm.Month > 9 ? this.m_InvYm.Month.ToString() : "0" + this.m_InvYm.Month.ToString());
                    // An empty book lets ReloadInvNo match any book. ReloadInvNo acts only in sale
                    // mode, so IsSale must be set before this setter runs for the reload to take
                    // place.
                    this.ReloadInvNo("");
                }
            }
        }

        /// <summary>
        /// Starts at today; BillDate and date edits move it.
        /// </summary>
        private DateTime m_InvYm = DateTime.Today;
        private bool _canModify=true;
        /// <summary>
        /// 是否可修改单据
        /// </summary>
        public bool CanModify
        {
            get { return _canModify; }
            set 
            { 
                _canModify = value;
                // Enables or disables delete, confirm and void together. BindingData clears the
                // backing field directly when the bound invoice belongs to another bill.
                this.btnDelete.Enabled = this.btnEnter.Enabled = this.btnReject.Enabled = _canModify;
            }
        }

        /// <summary>
        /// Bill id and bill number of the calling document; with the invoice number they form the
        /// key used by Rows.Find and the row comparisons in Load and BindingData. They can only be
        /// written from outside.
        /// </summary>
        private string _bilId = string.Empty;
        public string m_bilId { set { _bilId = value;} }
        private string _bilNO = string.Empty;
        public string m_bilNO { set { _bilNO = value; } }

		public CMINVNoInput(string pgm,Priratec.Common.CommonVar.Rights.AdvanceRights formRights,CPropertyDataHelper propertyHelper):base(pgm,formRights,propertyHelper)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

        [DBDescription("存储数据集")]
        [Description("存储数据集")]
        public DataSet DataSource
		{
			get{return this.m_DataSource;}
			set{this.m_DataSource = value;}
		}
        private DataSet m_DataSource;

		[DBDescription("单据日期")]
		[Description("单据日期")]
		public DateTime BillDate
		{
			get{return this.m_BillDate;}
            // Round-trips the date through the system date pattern, so any part the pattern does
            // not print is dropped, then moves InvYm to the same date, which may trigger
            // ReloadInvNo.
            set{this.m_BillDate = Convert.ToDateTime(value.ToString(Information.SystemInfo.DATEPATTERN)); InvYm = m_BillDate;}
		}
        private DateTime m_BillDate;

		[DBDescription("部门")]
		[Description("部门")]
		public string Dep
		{
			get{return this.m_Dep;}
			set{
                // A null or empty department becomes the fallback code "00000000", the same code
                // ReloadInvNo switches to when no number row matches the department.
                if (string.IsNullOrEmpty(value))
                {
                    this.m_Dep = "00000000";
                }
                else
                {
                    this.m_Dep = value;
                }
			}
		}
        private string m_Dep;

        [DBDescription("用户")]
        [Description("用户")]
        public string Usr
        {
            get{return this.m_Usr;}
            set{this.m_Usr = value;}
        }
        private string m_Usr;

        [DBDescription("客户")]
		[Description("客户")]
		public string CusNo
		{
            get{return this.m_CusNo;}
            set{this.m_CusNo = value;}
		}
        private string m_CusNo;

		[DBDescription("销项发票")]
		[Description("销项发票")]
		public bool IsSale
		{
			get{return this.m_IsSale;}
			set{this.m_IsSale = value;}
		}
        private bool m_IsSale;

		/// <summary>
		/// Amount before tax from the bill. Load shows it and adds TotalTax for the total; btnEnter
		/// compares the sum when ValidAmtn is set.
		/// </summary>
		[DBDescription("总金额")]
		[Description("总金额")]
		public decimal TotalAmtn
		{
			get{return this.m_TotalAmtn;}
			set{this.m_TotalAmtn = value;}
		}
        private decimal m_TotalAmtn;

		[DBDescription("总税金")]
		[Description("总税金")]
		public decimal TotalTax
		{
			get{return this.m_TotalTax;}
			set{this.m_TotalTax = value;}
		}
        private decimal m_TotalTax;

		/// <summary>
		/// Tax mode from the bill: 1 checks rbTaxId12 on Load, 2 makes AMT store the amount without
		/// tax, 3 preselects the second invoice type when no row is bound; any value other than 1
		/// checks rbTaxId11 on Load.
		/// </summary>
		[DBDescription("发票类别")]
		[Description("发票类别")]
		public int TaxId
		{
			get{return this.m_TaxId;}
			set{this.m_TaxId = value;}
		}
        private int m_TaxId;

		/// <summary>
		/// Number the form starts with. btnEnter sets it to the saved number, and void or delete
		/// set it to empty, so the caller can read the outcome here.
		/// </summary>
		[DBDescription("发票号码")]
		[Description("发票号码")]
		public string InvNo
		{
			get{return this.m_InvNo;}
			set{this.m_InvNo = value;}
		}
        private string m_InvNo;

        [DBDescription("是否退货单")]
        [Description("是否退货单")]
        public bool IsBack
        {
            get { return this.m_IsBack; }
            set { this.m_IsBack = value; }
        }
        private bool m_IsBack;

		/// <summary>
		/// Written into TRACK_ID on save and refreshed from the row in BindingData.
		/// </summary>
		[DBDescription("字轨")]
		[Description("字轨")]
		public string TrackId
		{
			get{return this.m_TrackId;}
			set{this.m_TrackId = value;}
		}
        private string m_TrackId;

        /// <summary>
        /// When true, btnEnter refuses to save unless the entered amount plus tax equals TotalAmtn
        /// plus TotalTax.
        /// </summary>
        [DBDescription("原单金额必须和开票金额相等")]
        [Description("原单金额必须和开票金额相等")]
        public bool ValidAmtn
        {
            get { return this.m_ValidAmtn; }
            set { this.m_ValidAmtn = value; }
        }
        private bool m_ValidAmtn;


		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMINVNoInput));
            this.panel1 = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.txtInvYm = new Priratec.Windows.Forms.CTextBox();
            this.btnGetNo = new Priratec.Windows.Forms.CButtonXP();
            this.cLabel5 = new Priratec.Windows.Forms.CLabel();
            this.txtInvBook = new Priratec.Windows.Forms.CTextBox();
            this.lstInvId = new Priratec.Windows.Forms.CComboBox();
            this.cLabel2 = new Priratec.Windows.Forms.CLabel();
            this.txtInvNo = new Priratec.Windows.Forms.CTextBox();
            this.txtInvDd = new Priratec.Windows.Forms.CDateTimePicker();
            this.cLabel3 = new Priratec.Windows.Forms.CLabel();
            this.cLabel4 = new Priratec.Windows.Forms.CLabel();
            this.cLabel11 = new Priratec.Windows.Forms.CLabel();
            this.panel3 = new Priratec.Windows.Forms.CPanel();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.cPanel4 = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.lstMethId = new Priratec.Windows.Forms.CComboBox();
            this.cLabel14 = new Priratec.Windows.Forms.CLabel();
            this.cLabel22 = new Priratec.Windows.Forms.CLabel();
            this.cLabel15 = new Priratec.Windows.Forms.CLabel();
            this.txtChkCode = new Priratec.Windows.Forms.CTextBox4Button();
            this.cLabel12 = new Priratec.Windows.Forms.CLabel();
            this.rbTaxId21 = new Priratec.Windows.Forms.CRadioButton();
            this.rbTaxId24 = new Priratec.Windows.Forms.CRadioButton();
            this.rbTaxId22 = new Priratec.Windows.Forms.CRadioButton();
            this.cLabel13 = new Priratec.Windows.Forms.CLabel();
            this.rbTaxId23 = new Priratec.Windows.Forms.CRadioButton();
            this.cLabel16 = new Priratec.Windows.Forms.CLabel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.btnPrint = new Priratec.Windows.Forms.CButtonXP();
            this.btnExpression = new Priratec.Windows.Forms.CButtonXP();
            this.btnCancel = new Priratec.Windows.Forms.CButtonXP();
            this.btnReject = new Priratec.Windows.Forms.CButtonXP();
            this.btnEnter = new Priratec.Windows.Forms.CButtonXP();
            this.btnDelete = new Priratec.Windows.Forms.CButtonXP();
            this.lblback = new Priratec.Windows.Forms.CLabel();
            this.txtBackRem = new Priratec.Windows.Forms.CTextBox();
            this.cPanel3 = new Priratec.Windows.Forms.CPanel();
            this.cGroupBox1 = new Priratec.Windows.Forms.CGroupBox();
            this.lstInvNoSel = new System.Windows.Forms.ListBox();
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.panel2 = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel6 = new Priratec.Windows.Forms.CLabel();
            this.txtTitlePay = new Priratec.Windows.Forms.CTextBox4Button();
            this.txtUniNoBuy = new Priratec.Windows.Forms.CTextBox();
            this.cLabel10 = new Priratec.Windows.Forms.CLabel();
            this.cLabel7 = new Priratec.Windows.Forms.CLabel();
            this.txtUniNoPay = new Priratec.Windows.Forms.CTextBox();
            this.txtTitleBuy = new Priratec.Windows.Forms.CTextBox4Button();
            this.cLabel9 = new Priratec.Windows.Forms.CLabel();
            this.cLabel8 = new Priratec.Windows.Forms.CLabel();
            this.txtInvAddr = new Priratec.Windows.Forms.CTextBox4Button();
            this.panel4 = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.txtAmt = new Priratec.Windows.Forms.CTextBox();
            this.btnSetInvNo = new Priratec.Windows.Forms.CButtonXP();
            this.cLabel17 = new Priratec.Windows.Forms.CLabel();
            this.lstInvNo = new Priratec.Windows.Forms.CComboBox();
            this.txtTax = new Priratec.Windows.Forms.CTextBox();
            this.cLabel21 = new Priratec.Windows.Forms.CLabel();
            this.cTextBox9 = new Priratec.Windows.Forms.CTextBox();
            this.cLabel19 = new Priratec.Windows.Forms.CLabel();
            this.cLabel20 = new Priratec.Windows.Forms.CLabel();
            this.cLabel18 = new Priratec.Windows.Forms.CLabel();
            this.txtAmtTot = new Priratec.Windows.Forms.CTextBox();
            this.groupBox1 = new Priratec.Windows.Forms.CGroupBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.rbTaxId11 = new Priratec.Windows.Forms.CRadioButton();
            this.rbTaxId12 = new Priratec.Windows.Forms.CRadioButton();
            this.rbTaxId13 = new Priratec.Windows.Forms.CRadioButton();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.cPanel4.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.cPanel3.SuspendLayout();
            this.cGroupBox1.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panel1.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.cLabel1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtInvYm, 6, 1);
            this.tableLayoutPanel2.Controls.Add(this.btnGetNo, 7, 0);
            this.tableLayoutPanel2.Controls.Add(this.cLabel5, 5, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtInvBook, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.lstInvId, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.cLabel2, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtInvNo, 6, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtInvDd, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.cLabel3, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.cLabel4, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // cLabel1
            // 
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // txtInvYm
            // 
            this.txtInvYm.BorderColor = System.Drawing.Color.Empty;
            this.txtInvYm.Enter2Tab = true;
            this.txtInvYm.FormatNullText = true;
            resources.ApplyResources(this.txtInvYm, "txtInvYm");
            this.txtInvYm.Name = "txtInvYm";
            this.txtInvYm.ReadOnly = true;
            this.txtInvYm.TextChanged += new System.EventHandler(this.txtInvYm_TextChanged);
            // 
            // btnGetNo
            // 
            this.btnGetNo.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnGetNo.BtnStyle = Priratec.Windows.Forms.XPStyle.Blue;
            resources.ApplyResources(this.btnGetNo, "btnGetNo");
            this.btnGetNo.Name = "btnGetNo";
            this.btnGetNo.Click += new System.EventHandler(this.btnGetNo_Click);
            // 
            // cLabel5
            // 
            this.cLabel5.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel5, "cLabel5");
            this.cLabel5.Name = "cLabel5";
            this.cLabel5.UseCompatibleTextRendering = true;
            // 
            // txtInvBook
            // 
            this.txtInvBook.BorderColor = System.Drawing.Color.Empty;
            this.txtInvBook.Enter2Tab = true;
            this.txtInvBook.FormatNullText = true;
            resources.ApplyResources(this.txtInvBook, "txtInvBook");
            this.txtInvBook.Name = "txtInvBook";
            this.txtInvBook.DoubleClick += new System.EventHandler(this.txtInvBook_DoubleClick);
            this.txtInvBook.Leave += new System.EventHandler(this.txtInvBook_Leave);
            // 
            // lstInvId
            // 
            this.lstInvId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.lstInvId, "lstInvId");
            this.lstInvId.Name = "lstInvId";
            this.lstInvId.SelectedIndexChanged += new System.EventHandler(this.lstInvId_SelectedIndexChanged);
            // 
            // cLabel2
            // 
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // txtInvNo
            // 
            this.txtInvNo.BorderColor = System.Drawing.Color.Empty;
            this.txtInvNo.Enter2Tab = true;
            this.txtInvNo.FormatNullText = true;
            resources.ApplyResources(this.txtInvNo, "txtInvNo");
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtInvNo_FormatString);
            this.txtInvNo.Leave += new System.EventHandler(this.txtInvNo_Leave);
            // 
            // txtInvDd
            // 
            this.tableLayoutPanel2.SetColumnSpan(this.txtInvDd, 3);
            resources.ApplyResources(this.txtInvDd, "txtInvDd");
            this.txtInvDd.DataMember = "";
            this.txtInvDd.DateRangeStartID = "";
            this.txtInvDd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtInvDd.Name = "txtInvDd";
            this.txtInvDd.Value = new System.DateTime(2006, 8, 28, 0, 0, 0, 0);
            this.txtInvDd.ValueChanged += new System.EventHandler(this.txtInvDd_ValueChanged);
            this.txtInvDd.Leave += new System.EventHandler(this.txtInvDd_Leave);
            // 
            // cLabel3
            // 
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // cLabel4
            // 
            this.cLabel4.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel4, "cLabel4");
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.UseCompatibleTextRendering = true;
            // 
            // cLabel11
            // 
            this.cLabel11.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel11, "cLabel11");
            this.cLabel11.Name = "cLabel11";
            this.cLabel11.UseCompatibleTextRendering = true;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panel3.Controls.Add(this.cPanel2);
            this.panel3.Controls.Add(this.cPanel1);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.Controls.Add(this.cPanel4);
            this.cPanel2.Controls.Add(this.cPanel3);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // cPanel4
            // 
            this.cPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel4.Controls.Add(this.tableLayoutPanel4);
            resources.ApplyResources(this.cPanel4, "cPanel4");
            this.cPanel4.Name = "cPanel4";
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.cLabel11, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.lstMethId, 1, 4);
            this.tableLayoutPanel4.Controls.Add(this.cLabel14, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.cLabel22, 0, 4);
            this.tableLayoutPanel4.Controls.Add(this.cLabel15, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.txtChkCode, 1, 3);
            this.tableLayoutPanel4.Controls.Add(this.cLabel12, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.rbTaxId21, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.rbTaxId24, 2, 2);
            this.tableLayoutPanel4.Controls.Add(this.rbTaxId22, 2, 1);
            this.tableLayoutPanel4.Controls.Add(this.cLabel13, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.rbTaxId23, 1, 2);
            this.tableLayoutPanel4.Controls.Add(this.cLabel16, 0, 3);
            this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel5, 1, 7);
            this.tableLayoutPanel4.Controls.Add(this.lblback, 0, 5);
            this.tableLayoutPanel4.Controls.Add(this.txtBackRem, 1, 5);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // lstMethId
            // 
            resources.ApplyResources(this.lstMethId, "lstMethId");
            this.tableLayoutPanel4.SetColumnSpan(this.lstMethId, 2);
            this.lstMethId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstMethId.DropDownWidth = 150;
            this.lstMethId.FormattingEnabled = true;
            this.lstMethId.Name = "lstMethId";
            this.lstMethId.SelectedIndexChanged += new System.EventHandler(this.lstMethId_SelectedIndexChanged);
            // 
            // cLabel14
            // 
            this.cLabel14.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel14, "cLabel14");
            this.cLabel14.Name = "cLabel14";
            this.cLabel14.UseCompatibleTextRendering = true;
            // 
            // cLabel22
            // 
            this.cLabel22.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel22, "cLabel22");
            this.cLabel22.Name = "cLabel22";
            this.cLabel22.UseCompatibleTextRendering = true;
            // 
            // cLabel15
            // 
            this.cLabel15.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel15, "cLabel15");
            this.cLabel15.Name = "cLabel15";
            this.cLabel15.UseCompatibleTextRendering = true;
            // 
            // txtChkCode
            // 
            this.txtChkCode.BackColor = System.Drawing.SystemColors.Window;
            this.txtChkCode.BilNo = null;
            this.txtChkCode.BlankSearchType = EBlankSearchType.以查询窗体设置为准;
            this.txtChkCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtChkCode.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtChkCode.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.tableLayoutPanel4.SetColumnSpan(this.txtChkCode, 2);
            this.txtChkCode.ConditionType = EConditionType.None;
            this.txtChkCode.CustomLocalDataJoin = null;
            this.txtChkCode.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtChkCode, "txtChkCode");
            this.txtChkCode.Name = "txtChkCode";
            this.txtChkCode.SearchCaseSensitive = false;
            this.txtChkCode.TabStop = false;
            this.txtChkCode.ButtonClick += new System.EventHandler(this.txtChkCode_ButtonClick);
            // 
            // cLabel12
            // 
            this.cLabel12.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel12, "cLabel12");
            this.cLabel12.Name = "cLabel12";
            this.cLabel12.UseCompatibleTextRendering = true;
            // 
            // rbTaxId21
            // 
            resources.ApplyResources(this.rbTaxId21, "rbTaxId21");
            this.rbTaxId21.Name = "rbTaxId21";
            this.rbTaxId21.UseCompatibleTextRendering = true;
            // 
            // rbTaxId24
            // 
            resources.ApplyResources(this.rbTaxId24, "rbTaxId24");
            this.rbTaxId24.Name = "rbTaxId24";
            this.rbTaxId24.UseCompatibleTextRendering = true;
            // 
            // rbTaxId22
            // 
            resources.ApplyResources(this.rbTaxId22, "rbTaxId22");
            this.rbTaxId22.Name = "rbTaxId22";
            this.rbTaxId22.UseCompatibleTextRendering = true;
            // 
            // cLabel13
            // 
            this.cLabel13.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel13, "cLabel13");
            this.cLabel13.Name = "cLabel13";
            this.cLabel13.UseCompatibleTextRendering = true;
            // 
            // rbTaxId23
            // 
            resources.ApplyResources(this.rbTaxId23, "rbTaxId23");
            this.rbTaxId23.Name = "rbTaxId23";
            this.rbTaxId23.UseCompatibleTextRendering = true;
            // 
            // cLabel16
            // 
            this.cLabel16.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel16, "cLabel16");
            this.cLabel16.Name = "cLabel16";
            this.cLabel16.UseCompatibleTextRendering = true;
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel4.SetColumnSpan(this.tableLayoutPanel5, 3);
            this.tableLayoutPanel5.Controls.Add(this.btnPrint, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.btnExpression, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.btnCancel, 1, 2);
            this.tableLayoutPanel5.Controls.Add(this.btnReject, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.btnEnter, 1, 1);
            this.tableLayoutPanel5.Controls.Add(this.btnDelete, 0, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // btnPrint
            // 
            this.btnPrint.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.Name = "btnPrint";
            // 
            // btnExpression
            // 
            this.btnExpression.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnExpression, "btnExpression");
            this.btnExpression.Name = "btnExpression";
            this.btnExpression.Click += new System.EventHandler(this.btnExpression_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnReject
            // 
            this.btnReject.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnReject, "btnReject");
            this.btnReject.Name = "btnReject";
            this.btnReject.Click += new System.EventHandler(this.btnReject_Click);
            // 
            // btnEnter
            // 
            this.btnEnter.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnEnter.BtnStyle = Priratec.Windows.Forms.XPStyle.Silver;
            resources.ApplyResources(this.btnEnter, "btnEnter");
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // lblback
            // 
            this.lblback.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.lblback, "lblback");
            this.lblback.Name = "lblback";
            this.lblback.UseCompatibleTextRendering = true;
            // 
            // txtBackRem
            // 
            this.txtBackRem.BorderColor = System.Drawing.Color.Empty;
            this.tableLayoutPanel4.SetColumnSpan(this.txtBackRem, 3);
            this.txtBackRem.Enter2Tab = true;
            this.txtBackRem.FormatNullText = true;
            resources.ApplyResources(this.txtBackRem, "txtBackRem");
            this.txtBackRem.Name = "txtBackRem";
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel3.Controls.Add(this.cGroupBox1);
            resources.ApplyResources(this.cPanel3, "cPanel3");
            this.cPanel3.Name = "cPanel3";
            // 
            // cGroupBox1
            // 
            this.cGroupBox1.Controls.Add(this.lstInvNoSel);
            resources.ApplyResources(this.cGroupBox1, "cGroupBox1");
            this.cGroupBox1.Name = "cGroupBox1";
            this.cGroupBox1.TabStop = false;
            // 
            // lstInvNoSel
            // 
            resources.ApplyResources(this.lstInvNoSel, "lstInvNoSel");
            this.lstInvNoSel.FormattingEnabled = true;
            this.lstInvNoSel.Name = "lstInvNoSel";
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.panel2);
            this.cPanel1.Controls.Add(this.panel1);
            this.cPanel1.Controls.Add(this.panel4);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panel2.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.cLabel6, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtTitlePay, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtUniNoBuy, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel10, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.cLabel7, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtUniNoPay, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtTitleBuy, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cLabel9, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.cLabel8, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtInvAddr, 1, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cLabel6
            // 
            this.cLabel6.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel6, "cLabel6");
            this.cLabel6.Name = "cLabel6";
            this.cLabel6.UseCompatibleTextRendering = true;
            // 
            // txtTitlePay
            // 
            this.txtTitlePay.BackColor = System.Drawing.SystemColors.Window;
            this.txtTitlePay.BilNo = null;
            this.txtTitlePay.BlankSearchType = EBlankSearchType.以查询窗体设置为准;
            this.txtTitlePay.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTitlePay.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtTitlePay.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtTitlePay.ConditionType = EConditionType.None;
            this.txtTitlePay.CustomLocalDataJoin = null;
            this.txtTitlePay.CustomQueryWinItem = null;
            this.txtTitlePay.DataMember = "INV_NO.TITLE_PAY";
            resources.ApplyResources(this.txtTitlePay, "txtTitlePay");
            this.txtTitlePay.Name = "txtTitlePay";
            this.txtTitlePay.PGM = null;
            this.txtTitlePay.QueryWinID = "CUST2";
            this.txtTitlePay.SearchCaseSensitive = false;
            this.txtTitlePay.TabStop = false;
            this.txtTitlePay.Leave += new System.EventHandler(this.txtTitlePay_Leave);
            this.txtTitlePay.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtTitlePay_FormatString);
            // 
            // txtUniNoBuy
            // 
            this.txtUniNoBuy.BorderColor = System.Drawing.Color.Empty;
            this.txtUniNoBuy.Enter2Tab = true;
            this.txtUniNoBuy.FormatNullText = true;
            resources.ApplyResources(this.txtUniNoBuy, "txtUniNoBuy");
            this.txtUniNoBuy.Name = "txtUniNoBuy";
            // 
            // cLabel10
            // 
            this.cLabel10.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel10, "cLabel10");
            this.cLabel10.Name = "cLabel10";
            this.cLabel10.UseCompatibleTextRendering = true;
            // 
            // cLabel7
            // 
            this.cLabel7.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel7, "cLabel7");
            this.cLabel7.Name = "cLabel7";
            this.cLabel7.UseCompatibleTextRendering = true;
            // 
            // txtUniNoPay
            // 
            this.txtUniNoPay.BorderColor = System.Drawing.Color.Empty;
            this.txtUniNoPay.Enter2Tab = true;
            this.txtUniNoPay.FormatNullText = true;
            resources.ApplyResources(this.txtUniNoPay, "txtUniNoPay");
            this.txtUniNoPay.Name = "txtUniNoPay";
            this.txtUniNoPay.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtUniNoPay_FormatString);
            // 
            // txtTitleBuy
            // 
            this.txtTitleBuy.BackColor = System.Drawing.SystemColors.Window;
            this.txtTitleBuy.BilNo = null;
            this.txtTitleBuy.BlankSearchType = EBlankSearchType.以查询窗体设置为准;
            this.txtTitleBuy.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTitleBuy.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtTitleBuy.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtTitleBuy.ConditionType = EConditionType.None;
            this.txtTitleBuy.CustomLocalDataJoin = null;
            this.txtTitleBuy.CustomQueryWinItem = null;
            this.txtTitleBuy.DataMember = "INV_NO.TITLE_BUY";
            resources.ApplyResources(this.txtTitleBuy, "txtTitleBuy");
            this.txtTitleBuy.Name = "txtTitleBuy";
            this.txtTitleBuy.PGM = null;
            this.txtTitleBuy.QueryWinID = "CUST1";
            this.txtTitleBuy.SearchCaseSensitive = false;
            this.txtTitleBuy.TabStop = false;
            this.txtTitleBuy.Leave += new System.EventHandler(this.txtTitleBuy_Leave);
            this.txtTitleBuy.DataLoad += new System.EventHandler(this.txtTitleBuy_DataLoad);
            this.txtTitleBuy.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtTitleBuy_FormatString);
            // 
            // cLabel9
            // 
            this.cLabel9.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel9, "cLabel9");
            this.cLabel9.Name = "cLabel9";
            this.cLabel9.UseCompatibleTextRendering = true;
            // 
            // cLabel8
            // 
            this.cLabel8.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel8, "cLabel8");
            this.cLabel8.Name = "cLabel8";
            this.cLabel8.UseCompatibleTextRendering = true;
            // 
            // txtInvAddr
            // 
            this.txtInvAddr.BackColor = System.Drawing.SystemColors.Window;
            this.txtInvAddr.BilNo = null;
            this.txtInvAddr.BlankSearchType = EBlankSearchType.以查询窗体设置为准;
            this.txtInvAddr.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtInvAddr.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtInvAddr.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtInvAddr.ConditionType = EConditionType.None;
            this.txtInvAddr.CustomLocalDataJoin = null;
            this.txtInvAddr.CustomQueryWinItem = null;
            this.txtInvAddr.DataMember = "INV_NO.TITLE_BUY";
            resources.ApplyResources(this.txtInvAddr, "txtInvAddr");
            this.txtInvAddr.Name = "txtInvAddr";
            this.txtInvAddr.PGM = null;
            this.txtInvAddr.QueryWinID = "CUST1";
            this.txtInvAddr.ReadOnly = true;
            this.txtInvAddr.SearchCaseSensitive = false;
            this.txtInvAddr.TabStop = false;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panel4.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.txtAmt, 3, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnSetInvNo, 4, 4);
            this.tableLayoutPanel3.Controls.Add(this.cLabel17, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.lstInvNo, 3, 4);
            this.tableLayoutPanel3.Controls.Add(this.txtTax, 3, 1);
            this.tableLayoutPanel3.Controls.Add(this.cLabel21, 2, 4);
            this.tableLayoutPanel3.Controls.Add(this.cTextBox9, 3, 3);
            this.tableLayoutPanel3.Controls.Add(this.cLabel19, 2, 3);
            this.tableLayoutPanel3.Controls.Add(this.cLabel20, 2, 2);
            this.tableLayoutPanel3.Controls.Add(this.cLabel18, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.txtAmtTot, 3, 2);
            this.tableLayoutPanel3.Controls.Add(this.groupBox1, 2, 5);
            this.tableLayoutPanel3.Controls.Add(this.flowLayoutPanel1, 2, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // txtAmt
            // 
            this.txtAmt.BorderColor = System.Drawing.Color.Empty;
            this.txtAmt.Enter2Tab = true;
            this.txtAmt.FormatNullText = true;
            resources.ApplyResources(this.txtAmt, "txtAmt");
            this.txtAmt.Name = "txtAmt";
            this.txtAmt.Leave += new System.EventHandler(this.txtAmt_Leave);
            // 
            // btnSetInvNo
            // 
            this.btnSetInvNo.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnSetInvNo.BtnStyle = Priratec.Windows.Forms.XPStyle.Blue;
            resources.ApplyResources(this.btnSetInvNo, "btnSetInvNo");
            this.btnSetInvNo.Name = "btnSetInvNo";
            this.btnSetInvNo.Click += new System.EventHandler(this.btnSetInvNo_Click);
            // 
            // cLabel17
            // 
            this.cLabel17.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel17, "cLabel17");
            this.cLabel17.Name = "cLabel17";
            this.cLabel17.UseCompatibleTextRendering = true;
            // 
            // lstInvNo
            // 
            this.lstInvNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.lstInvNo, "lstInvNo");
            this.lstInvNo.Name = "lstInvNo";
            // 
            // txtTax
            // 
            this.txtTax.BorderColor = System.Drawing.Color.Empty;
            this.txtTax.Enter2Tab = true;
            this.txtTax.FormatNullText = true;
            resources.ApplyResources(this.txtTax, "txtTax");
            this.txtTax.Name = "txtTax";
            this.txtTax.Leave += new System.EventHandler(this.txtTax_Leave);
            // 
            // cLabel21
            // 
            this.cLabel21.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel21, "cLabel21");
            this.cLabel21.Name = "cLabel21";
            this.cLabel21.UseCompatibleTextRendering = true;
            // 
            // cTextBox9
            // 
            this.cTextBox9.BorderColor = System.Drawing.Color.Empty;
            this.cTextBox9.Enter2Tab = true;
            this.cTextBox9.FormatNullText = true;
            resources.ApplyResources(this.cTextBox9, "cTextBox9");
            this.cTextBox9.Name = "cTextBox9";
            // 
            // cLabel19
            // 
            this.cLabel19.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel19, "cLabel19");
            this.cLabel19.Name = "cLabel19";
            this.cLabel19.UseCompatibleTextRendering = true;
            // 
            // cLabel20
            // 
            this.cLabel20.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel20, "cLabel20");
            this.cLabel20.Name = "cLabel20";
            this.cLabel20.UseCompatibleTextRendering = true;
            // 
            // cLabel18
            // 
            this.cLabel18.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel18, "cLabel18");
            this.cLabel18.Name = "cLabel18";
            this.cLabel18.UseCompatibleTextRendering = true;
            // 
            // txtAmtTot
            // 
            this.txtAmtTot.BorderColor = System.Drawing.Color.Empty;
            this.txtAmtTot.Enter2Tab = true;
            this.txtAmtTot.FormatNullText = true;
            resources.ApplyResources(this.txtAmtTot, "txtAmtTot");
            this.txtAmtTot.Name = "txtAmtTot";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.rbTaxId11);
            this.flowLayoutPanel1.Controls.Add(this.rbTaxId12);
            this.flowLayoutPanel1.Controls.Add(this.rbTaxId13);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // rbTaxId11
            // 
            resources.ApplyResources(this.rbTaxId11, "rbTaxId11");
            this.rbTaxId11.Name = "rbTaxId11";
            this.rbTaxId11.UseCompatibleTextRendering = true;
            this.rbTaxId11.CheckedChanged += new System.EventHandler(this.rbTaxId12_CheckedChanged);
            // 
            // rbTaxId12
            // 
            resources.ApplyResources(this.rbTaxId12, "rbTaxId12");
            this.rbTaxId12.Name = "rbTaxId12";
            this.rbTaxId12.UseCompatibleTextRendering = true;
            this.rbTaxId12.CheckedChanged += new System.EventHandler(this.rbTaxId12_CheckedChanged);
            // 
            // rbTaxId13
            // 
            resources.ApplyResources(this.rbTaxId13, "rbTaxId13");
            this.rbTaxId13.Name = "rbTaxId13";
            this.rbTaxId13.UseCompatibleTextRendering = true;
            this.rbTaxId13.CheckedChanged += new System.EventHandler(this.rbTaxId12_CheckedChanged);
            // 
            // CMINVNoInput
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.panel3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CMINVNoInput";
            this.Load += new System.EventHandler(this.DrpInvNoInput_Load);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.cPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            this.cGroupBox1.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

        #region private methods
        private void btnGetNo_Click(object sender, System.EventArgs e)
        {
            // Refetches the next free number for the current type and period, across all books.
            this.ReloadInvNo("");
        }


        private void txtInvNo_FormatString(object sender, ConvertEventArgs e)
        {
        }

        /// <summary>
        /// 处理收票方式变动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstMethId_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Indexes 22 and above allow 14 characters in the invoice number, lower ones 10; Load
            // selects index 19, so the default is 10.
            if (this.lstMethId.SelectedIndex >= 22)
            {
                this.txtInvNo.MaxLength = 14;
            }
            else
            {
                this.txtInvNo.MaxLength = 10;
            }

            // The return remark row shows only for indexes 6 through 13, and btnEnter saves
            // BACK_REM only while it is visible.
            if (lstMethId.SelectedIndex >= 6 && lstMethId.SelectedIndex <= 13)
            {
                lblback.Visible = true;
                txtBackRem.Visible = true;
            }
            else
            {
                lblback.Visible = false;
                txtBackRem.Visible = false;
            }
        }

        private void txtInvBook_DoubleClick(object sender, System.EventArgs e)
        {
            // The book search gets the invoice date, the type number as text (index 0 gives "2",
            // index 1 gives "3") and the department.
            using (CMINVCNBookSearch fb = new CMINVCNBookSearch(Convert.ToDateTime(this.txtInvDd.Value), Convert.ToString(this.lstInvId.SelectedIndex + 2), m_Dep))
            {
                if (fb.ShowDialog() == DialogResult.OK)
                {
                    this.txtInvBook.Text = fb.InvBook;
                    // The invoice number is the track prefix followed by the number from the
                    // chosen book.
                    this.txtInvNo.Text = fb.TractId + fb.InvNo;
                }
            }
        }

        #region 载入==========================================================================
		/// <summary>
		/// Runs once when the form opens and needs DataSource set beforehand, since it reads and
		/// may add the INV_NO table.
		/// </summary>
		private void DrpInvNoInput_Load(object sender, System.EventArgs e)
		{
            // Sale mode relabels the fields, hides the method list and offers six invoice types.
            if (this.m_IsSale)
			{
                this.cLabel14.Text = ResourceHelper.ResourceManager["INV.INV_NO.SAEP"];
                this.cLabel17.Text = ResourceHelper.ResourceManager["INV.INV_NO.SAAMT"];
                this.cLabel22.Visible = false;
                this.lstMethId.Visible = false;

                string invCN22 = ResourceHelper.ResourceManager["INV.CN.INVCN32_1"];
                string invCN21 = ResourceHelper.ResourceManager["INV.CN.INVCN31_1"];
              
                // TAX_NO "1" swaps the resource keys for the first two type entries; the list
                // order, and so the index-to-code mapping, stays the same.
                if (Information.CompanyInfo.TAX_NO == "1")
                {
                    invCN22 = ResourceHelper.ResourceManager["INV.CN.INVCN32"];
                    invCN21 = ResourceHelper.ResourceManager["INV.CN.INVCN31"];
                }

                this.lstInvId.Items.AddRange(new object[] { 
				invCN22,
				invCN21,
                ResourceHelper.ResourceManager["INV.CN.INVCN35"],
                ResourceHelper.ResourceManager["INV.CN.INVCN36"],
                ResourceHelper.ResourceManager["INV.CN.INVCN37"],
                ResourceHelper.ResourceManager["INV.CN.INVCN39"]});
			}
			else
			{
                // Purchase mode hides the book and free-number controls and locks the type list,
                // which holds only two entries.
                this.cLabel14.Text = ResourceHelper.ResourceManager["INV.INV_NO.PCEP"];
                this.cLabel17.Text = ResourceHelper.ResourceManager["INV.INV_NO.PCAMT"];
                this.cLabel21.Visible = false;
				this.lstInvId.Enabled = false;
				this.txtInvBook.Enabled = false;
                this.lstInvNo.Visible = false;
                this.btnSetInvNo.Visible = false;
                this.cLabel2.Visible = false;
                this.txtInvBook.Visible = false;

                string invCN22 = ResourceHelper.ResourceManager["INV.CN.INVCN22_1"];
                string invCN21 = ResourceHelper.ResourceManager["INV.CN.INVCN21_1"];

                if (Information.CompanyInfo.TAX_NO == "1")
                {
                    invCN22 = ResourceHelper.ResourceManager["INV.CN.INVCN22"];
                    invCN21 = ResourceHelper.ResourceManager["INV.CN.INVCN21"];
                }

                this.lstInvId.Items.AddRange(new object[] { invCN22, invCN21 });

                this.lstMethId.Items.Clear();
                // Adds 25 method entries, ITEM1 to ITEM25, so indexes run from 0 to 24.
                for (int i = 1; i < 26; i++)
                {
                    this.lstMethId.Items.Add(ResourceCenter.ResourceManager["INV.TAXCA.ITEM" + i.ToString()]);
                }
                // Selecting index 19 fires lstMethId_SelectedIndexChanged, which sets the number
                // length to 10 and hides the return remark.
                this.lstMethId.SelectedIndex = 19;
            }

            // Amounts use the system decimal digits: with POI_AMT and POI_TAX both 2, TotalAmtn
            // 100 and TotalTax 13 show as 100.00, total 113.00 and tax 13.00.
            this.txtAmt.Text = string.Format("{0:F" + Information.DecimalDigitsInfo.System.POI_AMT.ToString() + "}", this.m_TotalAmtn);
            this.txtAmtTot.Text = string.Format("{0:F" + Information.DecimalDigitsInfo.System.POI_AMT.ToString() + "}", this.m_TotalAmtn + this.m_TotalTax);
            this.txtTax.Text = string.Format("{0:F" + Information.DecimalDigitsInfo.System.POI_TAX.ToString() + "}", this.m_TotalTax);
            // Checking a radio button fires rbTaxId12_CheckedChanged, which sets the tax box and
            // recalculates the total.
            if (this.m_TaxId == 1)
            {
                this.rbTaxId12.Checked = true;
            }
            else
            {
                this.rbTaxId11.Checked = true;
            }

            // Fetched only when the caller has not supplied the INV_NO table; the rows are merged
            // into the caller's DataSet so later edits land there.
            if (!m_DataSource.Tables.Contains("INV_NO"))
            {
                Dictionary<string, object> ht = new Dictionary<string, object>();
                ht["INV_NO"] = this.m_InvNo;
                ht["BIL_ID"] = _bilId;
                ht["BIL_NO"] = _bilNO;
                ht["GET_OTHER"] = "T";
                Priratec.Common.CommonVar.PriratecDataSet ds = CRemotingDataManager.Load("DrpTaxAa.rem", ht);
                m_DataSource.Merge(ds);
            }

            // Voided rows, TAX_ID2 "D", are left out; the row matching both the starting number
            // and this bill is preselected.
            foreach (DataRow row in this.m_DataSource.Tables["INV_NO"].Select("TAX_ID2 <> 'D'", "INV_NO DESC"))
            {
                int i = this.lstInvNoSel.Items.Add(row["INV_NO"].ToString());
                if (row["INV_NO"].ToString() == this.m_InvNo && row["BIL_ID"].ToString() == _bilId && row["BIL_NO"].ToString() == _bilNO )
                {
                    this.lstInvNoSel.SelectedIndex = i;
                }
            }
            // Attached only after the list is filled, so the preselection above does not rebind
            // the form.
            this.lstInvNoSel.SelectedValueChanged += new EventHandler(lstInvNoSel_SelectedValueChanged);

            // This lookup matches on number alone, so it can bind a row of another bill, which
            // BindingData then makes view-only.
            DataRow[] drs = this.m_DataSource.Tables["INV_NO"].Select(string.Format("INV_NO = '{0}' AND TAX_ID2 <> 'D'", this.m_InvNo));
            if (drs.Length > 0)
            {
                this.BindingData(drs[0]);
            }
            else
            {
                // Detached so setting the default type below does not reload the number on each
                // assignment; the single reload happens through the explicit call once the date
                // and period are set.
                this.lstInvId.SelectedIndexChanged -= new EventHandler(lstInvId_SelectedIndexChanged);
                if (this.m_TaxId == 3)
                {
                    this.lstInvId.SelectedIndex = 1;
                }
                else
                {
                    this.lstInvId.SelectedIndex = 0;
                }

                if (this.m_IsSale)
                {
                    // In sale mode an INV_ID extended property on the DataSource overrides the
                    // default type; both codes of a pair map to the same index, and unknown codes
                    // keep the default.
                    if (this.DataSource.ExtendedProperties.Contains("INV_ID"))
                    {
                        switch (Convert.ToString(this.DataSource.ExtendedProperties["INV_ID"]))
                        {
                            case "32":
                            case "22":
                                this.lstInvId.SelectedIndex = 0;
                                break;
                            case "31":
                            case "21":
                                this.lstInvId.SelectedIndex = 1;
                                break;
                            case "35":
                                this.lstInvId.SelectedIndex = 2;
                                break;
                            case "36":
                                this.lstInvId.SelectedIndex = 3;
                                break;
                            case "37":
                                this.lstInvId.SelectedIndex = 4;
                                break;
                            case "39":
                                this.lstInvId.SelectedIndex = 5;
                                break;
                        }
                    }
                }
                this.lstInvId.SelectedIndexChanged += new EventHandler(lstInvId_SelectedIndexChanged);

                this.txtInvDd.Value = m_BillDate;
                // With TIM_TAX "1" an odd month moves the period to the next month, so month 3
                // gives month 4; an even month keeps the period taken from BillDate.
                if (Information.CompanyInfo.TIM_TAX == "1")
                {
                    if (Convert.ToDateTime(this.txtInvDd.Value).Month % 2 > 0)
                    {
                        this.InvYm = Convert.ToDateTime(this.txtInvDd.Value).AddMonths(1);
                    }
                }

                // Year * 100 + month gives the same six digits as the InvYm setter, e.g. month 4
                // of year Y gives Y*100+4.
                this.txtInvYm.Text = Convert.ToString((this.InvYm.Year * 100 + this.InvYm.Month));


                // Fetches the next free number once for the chosen type and period.
                this.lstInvId_SelectedIndexChanged(sender, e);

                if (this.m_IsSale)
                {
                    // In sale mode the company is the payer; buyer number, title and amount come
                    // from extended properties when present, otherwise the buyer is the bill
                    // customer looked up through txtTitleBuy_Leave.
                    this.txtUniNoPay.Text = Information.CompanyInfo.UNI_NO;
                    this.txtTitlePay.Text = Information.CompanyInfo.NAME;
                    this.txtTitlePay.Button.Enabled = false;

                    if (this.DataSource.ExtendedProperties.Contains("INV_AMT"))
                    {
                        this.txtAmt.Text = Convert.ToString(this.DataSource.ExtendedProperties["INV_AMT"]);
                    }
                    if (this.DataSource.ExtendedProperties.Contains("INV_UNI_NO"))
                    {
                        this.txtUniNoBuy.Text = Convert.ToString(this.DataSource.ExtendedProperties["INV_UNI_NO"]);
                    }
                    if (this.DataSource.ExtendedProperties.Contains("INV_TITLE"))
                    {
                        this.txtTitleBuy.Text = Convert.ToString(this.DataSource.ExtendedProperties["INV_TITLE"]);
                    }
                    else
                    {
                        this.txtTitleBuy.Text = this.m_CusNo;
                        this.txtTitleBuy_Leave(sender, e);
                    }
                }
                else
                {
                    // In purchase mode the roles flip: the company is the buyer and the bill
                    // customer is the payer, whose registration number comes from
                    // txtTitlePay_Leave.
                    txtUniNoBuy.Text = Information.CompanyInfo.UNI_NO;
                    this.txtUniNoPay.Text = "";
                    this.txtTitleBuy.Text = Information.CompanyInfo.NAME;
                    this.txtTitleBuy.Button.Enabled = false;
                    this.txtInvAddr.Text = Information.CompanyInfo.CMP_ADR;

                    this.txtTitlePay.Text = this.m_CusNo;
                    this.txtTitlePay_Leave(sender, e);
                }

                // New invoices start with the first TAX_ID2 option.
                this.rbTaxId21.Checked = true;
            }

            // Both lookups run again, whether a row was bound or defaults were filled.
            this.txtTitleBuy_Leave(sender, e);
            this.txtTitlePay_Leave(sender, e);

            #region 权限控制
			// No amount rights hides the three amount boxes; read rights makes them read-only.
			if(FormRights.Amount == Priratec.Common.CommonVar.Rights.ReadWriteRightsType.None)
			{
				this.txtAmt.Visible = false;
				this.txtAmtTot.Visible = false;
				this.txtTax.Visible = false;
			}
			else if(FormRights.Amount == Priratec.Common.CommonVar.Rights.ReadWriteRightsType.Read)
			{
				this.txtAmt.ReadOnly = true;
				this.txtAmtTot.ReadOnly = true;
				this.txtTax.ReadOnly = true;
			}
			#endregion
		}

        private void lstInvNoSel_SelectedValueChanged(object sender, EventArgs e)
        {
            // Rebinds to the selected number; if that row belongs to another bill, BindingData
            // disables confirm, delete and void.
            DataRow[] drs = this.m_DataSource.Tables["INV_NO"].Select(string.Format("INV_NO = '{0}' AND TAX_ID2 <> 'D'", this.lstInvNoSel.SelectedItem));
            if (drs.Length > 0)
            {
                this.BindingData(drs[0]);
            }
        }

        private void btnSetInvNo_Click(object sender, System.EventArgs e)
        {
            // Copies the picked free number into the number box; the check code is not recomputed
            // here.
            this.txtInvNo.Text = this.lstInvNo.Text;
        }
        #endregion

        #region Event Handlers

        private void txtTitleBuy_Leave(object sender, System.EventArgs e)
        {
            // Runs only while the method list is hidden, as it is in sale mode, and fills the
            // buyer's address and registration number from the local customer cache keyed by the
            // title text; an unknown key changes nothing.
            if(!this.lstMethId.Visible)
            {
                DataRow dr = this.DataAssistant.LocalDataAssistant("CUST").Find(new object[] { this.txtTitleBuy.Text});

                if (dr != null)
                {
                    txtInvAddr.Text = dr["ADR1"].ToString();
                    txtUniNoBuy.Text = dr["UNI_NO"].ToString();
                }
            }
        }

        private void txtTitleBuy_FormatString(object sender, ConvertEventArgs e)
        {
        }

        private void txtTitlePay_Leave(object sender, System.EventArgs e)
        {
            // Purchase mode only: fills the payer's registration number from the local customer
            // cache; an unknown key leaves it unchanged.
            if (!this.m_IsSale)
            {
                DataRow dr = this.DataAssistant.LocalDataAssistant("CUST").Find(new object[] { this.txtTitlePay.Text });

                if (dr != null)
                {
                    txtUniNoPay.Text = dr["UNI_NO"].ToString();
                }
            }
        }

        private void txtTitlePay_FormatString(object sender, ConvertEventArgs e)
        {
            // While the method list is visible and a key is typed, the displayed value becomes the
            // customer's ADR1, or NAME when ADR1 is empty; unknown keys keep the raw text.
            if (this.lstMethId.Visible && !string.IsNullOrEmpty(txtTitlePay.Text))
            {
                DataRow dr = this.DataAssistant.LocalDataAssistant("CUST").Find(new object[] { this.txtTitlePay.Text });
                if (dr != null)
                {
                    if (!string.IsNullOrEmpty(dr["ADR1"].ToString()))
                    {
                        e.Value = dr["ADR1"].ToString();
                    }
                    else
                    {
                        e.Value = dr["NAME"].ToString();
                    }
                }
            }
        }

        private void txtUniNoPay_FormatString(object sender, ConvertEventArgs e)
        {
        }

        private void btnExpression_Click(object sender, System.EventArgs e)
        {
            // Shows the check-code dialog and ignores its result; txtChkCode_ButtonClick is the
            // path that recomputes the code.
            using(CMINVNoChkCode dlg = new CMINVNoChkCode())
            {
                dlg.ShowDialog();
            }
        }

        private void txtInvDd_ValueChanged(object sender, System.EventArgs e)
        {
        }

		private void txtInvDd_Leave(object sender, EventArgs e)
		{
            // Acts only when the date text differs from its text on entry. With TIM_TAX "1" months
            // pair up, so month 5 and month 6 both give period month 6; otherwise the period is
            // the date's own month. Assigning InvYm reloads the number when the value changes.
            if (this.txtInvDd.Text != this.txtInvDd.OldText)
            {
                if (Information.CompanyInfo.TIM_TAX == "1")
                {
                    if (Convert.ToDateTime(this.txtInvDd.Value).Month % 2 > 0)
                    {
                        this.InvYm = Convert.ToDateTime(this.txtInvDd.Value).AddMonths(1);
                    }
                    else
                    {
                        this.InvYm = Convert.ToDateTime(this.txtInvDd.Value);
                    }
                }
                else
                {
                    this.InvYm = Convert.ToDateTime(this.txtInvDd.Value);
                }
            }
        }

		private void btnEnter_Click(object sender, System.EventArgs e)
		{
            // An empty invoice number stops the save before anything is written.
            if (string.IsNullOrEmpty(this.txtInvNo.Text))
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["INV.INV_NO.INV_NO_NULL1"]);
                return;
            }

            try
            {
                // Empty amount or tax boxes count as zero; non-numeric text throws and is reported
                // by the catch below.
                decimal amt = new decimal(0), tax = new decimal(0);

                if (!string.IsNullOrEmpty(this.txtAmt.Text))
                {
                    amt = Convert.ToDecimal(this.txtAmt.Text);
                }

                if (!string.IsNullOrEmpty(this.txtTax.Text))
                {
                    tax = Convert.ToDecimal(this.txtTax.Text);
                }

                // Example: TotalAmtn 100 and TotalTax 13 against entered 100 and 12 compare 113
                // with 112, so the save is refused.
                if (this.m_ValidAmtn && this.m_TotalAmtn + this.m_TotalTax != amt + tax)
                {
                    CMessageBox.Show("原单金额和开票金额不等，不允许保存");
                    return;
                }


                
               
                bool isNew =false;
                // Looks up the row by number, bill id and bill number; with no match a detached
                // new row is built and only added to the table further down.
                DataRow dr = this.m_DataSource.Tables["INV_NO"].Rows.Find(new object[] { this.txtInvNo.Text, _bilId, _bilNO });
                if (dr == null)
                {
                    dr = this.m_DataSource.Tables["INV_NO"].NewRow();
                    isNew = true;
                }
                dr["INV_NO"] = this.txtInvNo.Text;
                dr["BIL_ID"] = _bilId;
                dr["BIL_NO"] = _bilNO;
                dr["DEP"] = this.m_Dep;
                dr["CUS_NO"] = this.m_CusNo;
                // INV_TYPE is always cleared.
                dr["INV_TYPE"] =  Convert.DBNull ;
                InvNo = this.txtInvNo.Text;
                if (!this.m_IsSale)
                {
                    // Purchase codes per index are 22, 21, 25, 26, 27 and 39; any other index
                    // stores an empty code.
                    switch (this.lstInvId.SelectedIndex.ToString())
                    {
                        case "0":
                            dr["INV_ID"] = "22";
                            break;
                        case "1":
                            dr["INV_ID"] = "21";
                            break;
                        case "2":
                            dr["INV_ID"] = "25";
                            break;
                        case "3":
                            dr["INV_ID"] = "26";
                            break;
                        case "4":
                            dr["INV_ID"] = "27";
                            break;
                        case "5":
                            dr["INV_ID"] = "39";
                            break;
                        default:
                            dr["INV_ID"] = "";
                            break;
                    }
                    // The method index is stored as two digits: index 19 gives "19", index 5 gives
                    // "05"; BindingData converts it back to an index.
                    dr["METH_ID"] = this.lstMethId.SelectedIndex.ToString().PadLeft(2,'0');
                }
                else
                {
                    // Sale codes per index are 32, 31, 35, 36, 37 and 39, matching the reverse
                    // mapping in Load and BindingData.
                    switch (this.lstInvId.SelectedIndex.ToString())
                    {
                        case "0": dr["INV_ID"] = "32"; break;
                        case "1": dr["INV_ID"] = "31"; break;
                        case "2": dr["INV_ID"] = "35"; break;
                        case "3": dr["INV_ID"] = "36"; break;
                        case "4": dr["INV_ID"] = "37"; break;
                        case "5": dr["INV_ID"] = "39"; break;
                        default: dr["INV_ID"] = ""; break;
                    }
                }
                dr["TRACK_ID"] = this.m_TrackId;
                dr["INV_BOOK"] = this.txtInvBook.Text;
                dr["INV_DD"] = this.txtInvDd.Value;
                dr["INV_YM"] = this.txtInvYm.Text;
                dr["UNI_NO_BUY"] = this.txtUniNoBuy.Text;
                dr["UNI_NO_PAY"] = this.txtUniNoPay.Text;
                dr["TITLE_BUY"] = this.txtTitleBuy.Text;
                dr["TITLE_PAY"] = this.txtTitlePay.Text;
                // AMT holds the amount alone when TaxId is 2 and amount plus tax otherwise: amount
                // 100 and tax 13 store AMT 113 and TAX 13, and BindingData subtracts TAX again to
                // show 100.
                if(this.m_TaxId==2)
                {
                    dr["AMT"] = Convert.ToDecimal(amt);
                }
                else
                {
                    dr["AMT"] = Convert.ToDecimal(amt+tax);
                }
                dr["TAX"] = tax;

                // The first group maps to TAX_ID1 1, 2 or 3 and the second to TAX_ID2 1 to 4; the
                // last option of each group is stored whenever none of the others is checked.
                if (this.rbTaxId11.Checked)
                {
                    dr["TAX_ID1"] = "1";
                }
                else if (this.rbTaxId12.Checked)
                {
                    dr["TAX_ID1"] = "2";
                }
                else
                {
                    dr["TAX_ID1"] = "3";
                }

                if (this.rbTaxId21.Checked)
                {
                    dr["TAX_ID2"] = "1";
                }
                else if (this.rbTaxId22.Checked)
                {
                    dr["TAX_ID2"] = "2";
                }
                else if (this.rbTaxId23.Checked)
                {
                    dr["TAX_ID2"] = "3";
                }
                else
                {
                    dr["TAX_ID2"] = "4";
                }
                dr["CHK_CODE"] = this.txtChkCode.Text;
                // The remark is kept only for methods that show it; otherwise the column is set to
                // DBNull.
                if(txtBackRem.Visible)
                {
                    dr["BACK_REM"] = this.txtBackRem.Text;
                }
                else
                {
                    dr["BACK_REM"] = DBNull.Value;
                }

                // For a new row, the number-sequence service is updated only when the number is
                // not among the free numbers bound to lstInvNo; without that DataSource, as in
                // purchase mode, the update always runs.
                if (isNew)
                {
                    this.m_DataSource.Tables["INV_NO"].Rows.Add(dr);
                    bool isExisted = false;
                    DataSet tempDs = this.lstInvNo.DataSource as DataSet;
                    if (tempDs != null)
                    {

                        // Quotes in the number are doubled so the filter expression stays valid.
                        if (tempDs.Tables["INV_NO"].Select("INV_NO = '" + this.txtInvNo.Text.Replace("'", "''") + "'").Length > 0)
                        {
                            isExisted = true;
                        }
                    }
                    if (!isExisted)
                    {
                        Dictionary<string, object> ht1 = new Dictionary<string, object>();

                        ht1["UPDATE_SEQ_NO"] = "";
                        ht1["YYMM"] = this.InvYm;
                        // Uses the same type number, index + 2, as ReloadInvNo.
                        ht1["INV_ID"] = Convert.ToString(this.lstInvId.SelectedIndex + 2); 
                        ht1["DEP"] = this.m_Dep;
                        ht1["CUS_NO"] = this.m_CusNo;
                        ht1["INV_BOOK"] = this.txtInvBook.Text;
                        CRemotingDataManager.Save("Inv_Id.rem", null, ht1);
                    }
                }

                // Passes the book back to the caller through the DataSource's extended properties.
                this.m_DataSource.ExtendedProperties["INV_BOOK"] = this.txtInvBook.Text;

                // Setting DialogResult closes the modal form; the caller reads InvNo and the
                // DataSet for the outcome.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                CMessageBox.Show(ex.Message);
            }
		}

		private void btnReject_Click(object sender, EventArgs e)
		{
			// After confirmation the row is kept but marked void with TAX_ID2 "D" and a timestamp,
			// which hides it from Load's list and lookups.
			if (CMessageBox.Show(ResourceHelper.ResourceManager["INV.INV_NO.CMFREJ"],"",MessageBoxButtons.YesNo)==System.Windows.Forms.DialogResult.Yes)
			{
                try
                {
                    DataRow dr = this.m_DataSource.Tables["INV_NO"].Rows.Find(new object[] { txtInvNo.Text, _bilId, _bilNO });
                    if (dr != null)
                    {
                        dr["TAX_ID2"] = "D";
                        dr["SYS_DATE"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    InvNo = "";

                    this.DialogResult = DialogResult.OK;
                }
                catch (Exception ex)
                {
                    CMessageBox.Show(ex.Message);
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // After confirmation the row goes through DataRow.Delete: a row added in this session
            // is removed outright, a loaded row is marked Deleted.
            if (CMessageBox.Show(ResourceHelper.ResourceManager["INV.INV_NO.CMFDELETE"], "",MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                try
                {
                    DataRow dr = this.m_DataSource.Tables["INV_NO"].Rows.Find(new object[] { txtInvNo.Text, _bilId, _bilNO });
                    if (dr != null)
                    {
                        dr.Delete();
                    }
                    InvNo = "";

                    this.DialogResult = DialogResult.OK;
                }
                catch (Exception ex)
                {
                    CMessageBox.Show(ex.Message);
                }
            }
        }

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Ends with No, which differs from the OK set by confirm, void and delete.
			this.DialogResult = DialogResult.No;
		}

		private void txtChkCode_ButtonClick(object sender, EventArgs e)
		{
			using(CMINVNoChkCode dlg = new CMINVNoChkCode() )
			{
				// Recomputes the check code from the current number only when the dialog returns
				// OK and a number exists.
				if(dlg.ShowDialog() == DialogResult.OK)
				{
					if(!string.IsNullOrEmpty(this.txtInvNo.Text))
					{
						this.txtChkCode.Text = CommonHelper.CalcCheckCode(this.txtInvNo.Text);
					}
				}
			}
		}

		private void lstInvId_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            // Any type change refetches the next free number, across all books.
            this.ReloadInvNo("");
        }

		private void txtInvNo_Leave(object sender, System.EventArgs e)
		{
            // Checks only non-empty, editable numbers; BindingData makes the box read-only, so
            // bound invoices are not rechecked.
            if (!string.IsNullOrEmpty(txtInvNo.Text) && !this.txtInvNo.ReadOnly)
            {
                Dictionary<string, object> ht = new Dictionary<string, object>();
                  
                ht = new Dictionary<string, object>();
                ht["INV_NO"] = this.txtInvNo.Text;
                ht["BIL_ID"] = _bilId;
                ht["BIL_NO"] = _bilNO;
                PriratecDataSet ds = CRemotingDataManager.Load("DrpTaxAa.rem", ht);

                // A duplicate found for this number and bill clears the box and refocuses it,
                // unless CHK_INV_NO is "T", in which case duplicates are accepted and only the
                // check code is computed.
                if (ds.Tables["INV_NO"].Rows.Count > 0)
                {
                    if (Information.CompanyInfo.CHK_INV_NO != "T")
                    {
                        CMessageBox.Show("发票号码已存在！");
                        this.txtInvNo.Text = "";
                        this.txtInvNo.Focus();
                        return;
                    }
                }
                this.txtChkCode.Text = CommonHelper.CalcCheckCode(this.txtInvNo.Text);
                
            }
		}

		private void rbTaxId12_CheckedChanged(object sender, System.EventArgs e)
		{
			// Shared by all three TAX_ID1 buttons and fired both when one becomes checked and when
			// one becomes unchecked. Any button other than rbTaxId11 zeroes and locks the tax;
			// rbTaxId11 restores TotalTax with POI_TAX digits and unlocks it.
			if(sender != this.rbTaxId11)
			{
                this.txtTax.Text = "0";
				this.txtTax.Enabled = false;
			}
			else
			{
				this.txtTax.Text = string.Format("{0:F" + Information.DecimalDigitsInfo.System.POI_TAX.ToString() + "}", this.m_TotalTax);
				this.txtTax.Enabled = true;
			}
            // The total is recalculated only for the event of a button becoming checked.
            if (((CRadioButton)sender).Checked)
            {
                CalculateAmt();
            }
		}

        private void txtAmt_Leave(object sender, EventArgs e)
        {
            CalculateAmt();
        }

        private void txtTax_Leave(object sender, EventArgs e)
        {
            CalculateAmt();
        }
        #endregion

        private void txtInvBook_Leave(object sender, EventArgs e)
        {
            // Refetches the next number limited to the typed book; an empty book matches any.
            this.ReloadInvNo(txtInvBook.Text);
        }

        private void ReloadInvNo(string invBook)
        {
            // Only sale mode draws numbers from the sequence service; in purchase mode the number
            // is typed and nothing happens here.
            if (this.m_IsSale)
            {
                
                // The get-number button stays disabled until a matching row is found and the
                // success path re-enables it.
                this.btnGetNo.Enabled = false;
                Dictionary<string, object> ht = new Dictionary<string, object>();
                ht["GETDATA"] = "";

                ht["YYMM"] = Convert.ToDateTime(this.InvYm);
                // Type number is index + 2, so index 0 sends 2.
                ht["INV_ID"] = (this.lstInvId.SelectedIndex + 2);
                ht["DEP"] = this.m_Dep;
                PriratecDataSet ds = CRemotingDataManager.Load("Inv_Id.rem", ht);

                if (ds.Tables["INV_ID"].Rows.Count > 0)
                {
                    string tmpSelect = "";
                    if (!string.IsNullOrEmpty(invBook))
                    {
                        tmpSelect = string.Format(" AND INV_BOOK = '{0}'", invBook.Replace("'", "''"));
                    }

                    // Rows for the form's department are tried first; with none, the department
                    // itself is switched to "00000000", which then also goes into DEP on save, and
                    // the search repeats.
                    DataRow[] drs = ds.Tables["INV_ID"].Select("DEP='" + this.m_Dep + "'" + tmpSelect );
                    if (drs.Length == 0)
                    {
                        this.m_Dep = "00000000";
                        drs = ds.Tables["INV_ID"].Select("DEP='" + this.m_Dep + "'" + tmpSelect );
                    }

                    if (drs.Length > 0)
                    {
                        // The next number is TRACK_ID followed by SEQ_NO from the first matching
                        // row.
                        this.txtInvNo.Text = drs[0]["TRACK_ID"].ToString() + drs[0]["SEQ_NO"].ToString();
                        this.txtInvBook.Text = drs[0]["INV_BOOK"].ToString();
                        this.txtChkCode.Text = CommonHelper.CalcCheckCode(this.txtInvNo.Text);

                        // A second query, handed the first result set, returns the free numbers
                        // listed in lstInvNo.
                        ht = new Dictionary<string, object>();
                        ht["NOT_IN_USE"] = "";
                        ht["INV_ID"] = ds;

                        PriratecDataSet ds1 = CRemotingDataManager.Load("Inv_Id.rem", ht);
                        this.lstInvNo.DisplayMember = "INV_NO.INV_NO";
                        this.lstInvNo.ValueMember = "INV_NO.INV_NO";
                        this.lstInvNo.DataSource = ds1;
                        // An invoice date later than the period is pulled back to the period
                        // value.
                        if (Convert.ToDateTime(this.txtInvDd.Value) > InvYm)
                        {
                            this.txtInvDd.Value = InvYm;
                        }
                        this.btnGetNo.Enabled = true;
                        return;
                    }
                    else if (this.m_IsSale)
                    {
                        this.txtInvBook.Text = "";
                        this.txtInvNo.Text = "";
                        this.lstInvNo.DataSource = null;
                    }
                }
            }
        }

        /// <summary>
        /// Total is amount plus tax as typed, without reformatting: 100.00 and 13.00 give 113.00;
        /// empty boxes count as zero.
        /// </summary>
        private void CalculateAmt()
        {
            decimal amt = new decimal(0);
            if (!string.IsNullOrEmpty(this.txtAmt.Text))
            {
                amt = Convert.ToDecimal(this.txtAmt.Text);
            }

            decimal tax = new decimal(0);
            if (!string.IsNullOrEmpty(this.txtTax.Text))
            {
                tax = Convert.ToDecimal(this.txtTax.Text);
            }

            this.txtAmtTot.Text = Convert.ToString(amt + tax);
        }

        /// <summary>
        /// Fills the form from an INV_NO row and locks type, book and number, so a bound invoice
        /// can only be confirmed, voided or deleted under its existing number.
        /// </summary>
        private void BindingData(DataRow dr)
        {
            // A row of another bill is view-only, with confirm, delete and void disabled. For this
            // bill's row whose department or customer differs from the form's, the user may copy
            // the form's values into the row.
            if(dr["BIL_ID"].ToString() != _bilId || dr["BIL_NO"].ToString() != _bilNO )
            {
                this._canModify = false;
                this.btnDelete.Enabled = this.btnEnter.Enabled = this.btnReject.Enabled = _canModify;
            }
            else if (m_Dep != dr["DEP"].ToString() || CusNo != dr["CUS_NO"].ToString() )
            {
                if (CMessageBox.Show("单据的客户/部门已改变，是否同步更新发票信息", ResourceHelper.ResourceManager["SYS.SETPARA.SELECT_2"], MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    dr["DEP"] = this.m_Dep;
                    dr["CUS_NO"] = this.CusNo;
                }
            }

            this.txtInvNo.Text = dr["INV_NO"].ToString();
            this.txtInvBook.Text = dr["INV_BOOK"].ToString();
            this.TrackId = dr["TRACK_ID"].ToString();

            // Handlers are detached while the lists are set, so binding neither refetches a number
            // nor changes the number length and remark visibility.
            this.lstInvId.SelectedIndexChanged -= new EventHandler(lstInvId_SelectedIndexChanged);
            switch (dr["INV_ID"].ToString())
            {
                case "32":
                case "22":
                    lstInvId.SelectedIndex = 0;
                    break;
                case "31":
                case "21":
                    lstInvId.SelectedIndex = 1;
                    break;
                case "35":
                    lstInvId.SelectedIndex = 2;
                    break;
                case "36":
                    lstInvId.SelectedIndex = 3;
                    break;
                case "37":
                    lstInvId.SelectedIndex = 4;
                    break;
                case "39":
                    lstInvId.SelectedIndex = 5;
                    break;
            }
            this.lstInvId.SelectedIndexChanged += new EventHandler(lstInvId_SelectedIndexChanged);

            this.lstMethId.SelectedIndexChanged -= new EventHandler(lstMethId_SelectedIndexChanged);
            if (!string.IsNullOrEmpty(dr["METH_ID"].ToString()))
            {
                // The stored two-digit code converts back to the index, "05" to 5.
                lstMethId.SelectedIndex = Convert.ToInt32(dr["METH_ID"]);
            }
            this.lstMethId.SelectedIndexChanged += new EventHandler(lstMethId_SelectedIndexChanged);

            this.txtInvDd.Value = Convert.ToDateTime(dr["INV_DD"]);
            

            // With TIM_TAX "1" an odd month goes through the InvYm property, which can trigger
            // ReloadInvNo; the other branches write the field directly, skipping the setter's text
            // update and reload, so the text is written explicitly below.
            if (Information.CompanyInfo.TIM_TAX == "1")
            {
                if (Convert.ToDateTime(this.txtInvDd.Value).Month % 2 > 0)
                {
                    this.InvYm = Convert.ToDateTime(this.txtInvDd.Value).AddMonths(1);
                }
                else
                {
                    this.m_InvYm = Convert.ToDateTime(this.txtInvDd.Value);
                }
            }
            else
            {
                this.m_InvYm = Convert.ToDateTime(this.txtInvDd.Value);
            }
   
            this.txtInvYm.Text = Convert.ToString((this.InvYm.Year * 100 + this.InvYm.Month));
            this.txtUniNoBuy.Text = dr["UNI_NO_BUY"].ToString();
            this.txtUniNoPay.Text = dr["UNI_NO_PAY"].ToString();
            this.txtTitleBuy.Text = dr["TITLE_BUY"].ToString();
            this.txtTitlePay.Text = dr["TITLE_PAY"].ToString();
            // The department follows the row, which after a declined sync prompt may differ from
            // the one the caller set.
            this.m_Dep = dr["DEP"].ToString();
            this.txtChkCode.Text = dr["CHK_CODE"].ToString();


            // Unknown TAX_ID1 values fall back to rbTaxId13, and unknown TAX_ID2 values to
            // rbTaxId21.
            switch(dr["TAX_ID1"].ToString())
            {
                case "1":
                    rbTaxId11.Checked = true;
                    break;
                case "2":
                    rbTaxId12.Checked = true;
                    break;
                case "3":
                    rbTaxId13.Checked = true;
                    break;
                default:
                    rbTaxId13.Checked = true;
                    break;
            }

            switch(dr["TAX_ID2"].ToString())
            {
                case "1":
                    rbTaxId21.Checked = true;
                    break;
                case "2":
                    rbTaxId22.Checked = true;
                    break;
                case "3":
                    rbTaxId23.Checked = true;
                    break;
                case "4":
                    rbTaxId24.Checked = true;
                    break;
                default:
                    rbTaxId21.Checked = true;
                    break;
            }

            // Delete and void are re-enabled only for this bill's rows; confirm keeps whatever
            // state it had.
            if (_canModify == true)
            {
                this.btnDelete.Enabled = this.btnReject.Enabled = true;
            }

            decimal amt = new decimal(0), tax = new decimal(0);

            if (!string.IsNullOrEmpty(dr["AMT"].ToString()))
            {
                amt = Convert.ToDecimal(dr["AMT"]);
            }

            if (!string.IsNullOrEmpty(dr["TAX"].ToString()))
            {
                tax = Convert.ToDecimal(dr["TAX"]);
            }

            // Except in tax mode 2, stored AMT includes tax, so tax is subtracted: AMT 113 with
            // TAX 13 shows amount 100 and total 113.
            if (this.m_TaxId != 2)
            {
                amt = amt - tax;
            }

            this.txtAmt.Text = string.Format("{0:F" + Information.DecimalDigitsInfo.System.POI_AMT.ToString() + "}", amt);
            this.txtTax.Text = string.Format("{0:F" + Information.DecimalDigitsInfo.System.POI_TAX.ToString() + "}", tax);
            this.txtAmtTot.Text = string.Format("{0:F" + Information.DecimalDigitsInfo.System.POI_AMT.ToString() + "}",amt + tax);

            this.txtBackRem.Text = dr["BACK_REM"].ToString();

            this.lstInvId.Enabled = false;
            this.txtInvBook.ReadOnly = true;
            this.txtInvNo.ReadOnly = true;
        }

        /// <summary>
        /// After the customer query window loads data, the first result's CUS_NO is looked up
        /// locally and the title shows its ADR1, or NAME when ADR1 is empty; no results or no local
        /// match leave the text as is.
        /// </summary>
        private void txtTitleBuy_DataLoad(object sender, EventArgs e)
        {
            DataSet ds = this.txtTitleBuy.QueryWinDS;
            if (ds.Tables["CUST"].Rows.Count > 0)
			{
				string strTitle =  ds.Tables["CUST"].Rows[0]["CUS_NO"].ToString();
                DataRow dr = this.DataAssistant.LocalDataAssistant("CUST").Find(new object[] { strTitle });

				if (dr != null)
				{
					this.txtTitleBuy.Text = string.IsNullOrEmpty(dr["ADR1"].ToString()) ? dr["NAME"].ToString() : dr["ADR1"].ToString();
				}
            }
        }

        private void txtInvYm_TextChanged(object sender, EventArgs e)
        {

        }
        #endregion

    }
}
