/*
 * Lets the user offset open advances, held as rows of the TF_MON1 table in AdvcDs, against the
 * bill amount shown in lblAmtn, editing only AMTN_CLS or AMT_CLS per row. Loading adds two display
 * tax columns and seeds them through InitTaxIrp. It then picks local or foreign columns from
 * IsCurTax and CurID and binds the grid. The select button opens a query form whose DataLoad
 * handler replaces all rows and spreads the bill over the chosen advances. Each cell exit reruns
 * CacluTaxIrp, ExectTax and SumAmtn, which writes totals to table 0's first row. OK deletes zero
 * rows and closes only if SumAmtn passes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Priratec.Windows.Forms;
using Priratec.Common.CommonVar;
using static Priratec.Global.CompHelper;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
	/// <summary>
	/// AdvReceive 的摘要描述。
	/// </summary>
	public class INVAdvReceive : CMForm, Priratec.Design.IDesDesign
	{
		private CButtonXP btnCancel;
		private CButtonXP btnOk;
		private CButtonXP btnSelect;
		private CLabel cLabel1;
		private CLabel cLabel2;
		private CPanel cPanel2;
		private CPanel cPanel3;
		private CPanel cPanel1;
		private CDataGrid cDataGrid1;
		private CLabel lblAmtn;
		private CLabel lblAmtnCls;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		/// <summary>
		/// 設計工具所需的變數。
		/// </summary>
		private System.ComponentModel.Container components = null;

        private string _rpID;
        private string _cusNo;
        private string _casNo;
        /// <summary>
        /// Read only through CanModify, whose setter also mirrors it onto btnOk.Enabled.
        /// </summary>
        private bool _canModify = true;

        /// <summary>
        /// 帶入資料集
        /// </summary>
        public DataSet AdvcDs = null;
        /// <summary>
        /// Empty means a local-currency bill; a non-empty value switches column choice, rounding
        /// digits and exchange-rate conversion throughout the form.
        /// </summary>
        private string curID = "";
        /// <summary>
        /// Multiplies an AMT_CLS entry into AMTN_CLS, and divides AMTN_CLS back into the AMT_*
        /// columns in ExectTax, which skips that division when the rate is 0.
        /// </summary>
        private decimal excRto = 1;
        /// <summary>
        /// Codes are wrapped in semicolons and matched as ";" + PGM + ";", so a new code needs both
        /// separators. ExectTax and the DataLoad handler write net and tax columns only for listed
        /// programs.
        /// </summary>
        public string list = ";DRPSA;MONEXR;DRPPC;MRPBF;MONEXP;"; //需要重复扣除相同内容
        /// <summary>
        /// The AMTN setter treats any value other than 1 or 0 as a percentage; e.g. 90 turns 1000
        /// into 900.
        /// </summary>
        private decimal _disCnt = 1;
        /// <summary>
        /// Turns on the extra-tax path: CacluTaxIrp fills V_TAX_IRP for rows whose AMTN_OTHER is
        /// negative, and SumAmtn turns those rows' amounts into TAX_IRP.
        /// </summary>
        public bool HasTaxIrp = false;
        /// <summary>
        /// Only takes effect together with a non-empty CurID; then AMT_CLS drives the totals and
        /// the check against the bill is made in the foreign currency.
        /// </summary>
        public bool IsCurTax = false;//本币是否含税
        private decimal _amtn_irp = 0; //带入已经预收或者预付的金额
        /// <summary>
        /// SumAmtn resets this to zero on every run and sets it again only when an extra tax is
        /// found, so a value passed in lasts only until the first recalculation.
        /// </summary>
        private decimal _tax_irp = 0; //带入已经预收或者预付的税金额

        /// <summary>
        /// AdvcDs and the currency, rate, discount and AMTN properties must be set after
        /// construction and before the form loads, since AdvReceive_Load reads TF_MON1 straight
        /// away.
        /// </summary>
        public INVAdvReceive(string pgm, Priratec.Common.CommonVar.Rights.AdvanceRights formRights, Windows.Forms.Helpers.CPropertyDataHelper propertyHelper)
            : base(pgm, formRights, propertyHelper)
		{
			InitializeComponent();
		}

		/// <summary>
		/// 清除任何使用中的資源。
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

		#region Windows Form 設計工具產生的程式碼
		/// <summary>
		/// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(INVAdvReceive));
            this.btnCancel = new Priratec.Windows.Forms.CButtonXP();
            this.btnOk = new Priratec.Windows.Forms.CButtonXP();
            this.btnSelect = new Priratec.Windows.Forms.CButtonXP();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.cLabel2 = new Priratec.Windows.Forms.CLabel();
            this.lblAmtn = new Priratec.Windows.Forms.CLabel();
            this.lblAmtnCls = new Priratec.Windows.Forms.CLabel();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.cPanel3 = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.cDataGrid1 = new Priratec.Windows.Forms.CDataGrid();
            this.cPanel2.SuspendLayout();
            this.cPanel3.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.cPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnSelect, "btnSelect");
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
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
            // lblAmtn
            // 
            this.lblAmtn.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.lblAmtn, "lblAmtn");
            this.lblAmtn.Name = "lblAmtn";
            this.lblAmtn.UseCompatibleTextRendering = true;
            // 
            // lblAmtnCls
            // 
            this.lblAmtnCls.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.lblAmtnCls, "lblAmtnCls");
            this.lblAmtnCls.Name = "lblAmtnCls";
            this.lblAmtnCls.UseCompatibleTextRendering = true;
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cPanel2.Controls.Add(this.btnSelect);
            this.cPanel2.Controls.Add(this.btnCancel);
            this.cPanel2.Controls.Add(this.btnOk);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cPanel3.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.cPanel3, "cPanel3");
            this.cPanel3.Name = "cPanel3";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.cLabel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblAmtn, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblAmtnCls, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel2, 3, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cPanel1.Controls.Add(this.cDataGrid1);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // cDataGrid1
            // 
            this.cDataGrid1.AllowNavigation = false;
            this.cDataGrid1.AllowSorting = false;
            this.cDataGrid1.AutoFillWidth = false;
            this.cDataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.cDataGrid1.CaptionVisible = false;
            this.cDataGrid1.DBGridTableStyle = null;
            this.cDataGrid1.DisableGetColumnStylesInfo = false;
            this.cDataGrid1.DisplayFields = "IRP_NO\nRP_DD\nAMTN\nAMTN_CLS\nBILL_NO";
            resources.ApplyResources(this.cDataGrid1, "cDataGrid1");
            this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid1.HideFields = "RP_ID\nRP_NO\nITM\nIRPITM\nIRPITM2\nAMT_CLS\nRT_ID\nEXC_RTO\nCUR_ID";
            this.cDataGrid1.InCellAutoComplete = false;
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.PaintRowNum = true;
            this.cDataGrid1.ResourceID = "INV.ADVRECEIVE";
            this.cDataGrid1.RowHeaderWidth = 44;
            this.cDataGrid1.EnableRow += new Priratec.Windows.Forms.GridEnableEventHandler(this.cDataGrid1_EnableRow);
            this.cDataGrid1.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
            // 
            // INVAdvReceive
            // 
            this.AcceptButton = this.btnOk;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cPanel1);
            this.Controls.Add(this.cPanel3);
            this.Controls.Add(this.cPanel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "INVAdvReceive";
            this.Load += new System.EventHandler(this.AdvReceive_Load);
            this.cPanel2.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.cPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        //汇总需要扣除的金额信息
        public decimal AmtnTax { get; set; } //本币总税金
        /// <summary>
        /// These totals, together with AmtnTax above, are zeroed and re-summed over the live
        /// TF_MON1 rows by every SumAmtn call, so they reflect only the last recalculation.
        /// </summary>
        public decimal AmtTax { get; set; } //原币总税金
        public decimal AmtnNet { get; set; } //本币冲帐未税本币
        public decimal AmtNet { get; set; } //原币冲帐未税原币

        /// <summary>
        /// Returns false in two cases. One is when, after any row, the running AMTN_MAX sum falls
        /// below the running AMTN_CLS sum. The other is when the cleared total exceeds AMTN.
        /// Example: a bill of 1000 with rows clearing 600 and 500 gives 1100 &gt; 1000, so
        /// btnOk_Click refuses and shows CLS_IS_BIGGER.
        /// </summary>
        private bool SumAmtn()
        {
            bool isOk = true;
            decimal AmtnOther = 0;
            decimal AmtnMax = 0;
            decimal AmtnCls = 0;   //总冲帐金额
            decimal AmtCls = 0;    //原始币种冲帐金额
            Tax_irp = 0;  //需要补缴的税额
            AmtNet = 0;
            AmtnNet = 0;
            AmtnTax = 0;
            AmtTax = 0;
            // The extra-tax base comes from AMT_CLS only for a foreign bill with IsCurTax;
            // otherwise it comes from AMTN_CLS.
            string AmtColumn = IsCurTax && !string.IsNullOrEmpty(curID) ? "AMT_CLS" : "AMTN_CLS";
            foreach (DataRow dr in AdvcDs.Tables["TF_MON1"].Rows)
            {
                // Deleted rows must be skipped, because reading their current values throws in
                // ADO.NET.
                if (dr.RowState == DataRowState.Deleted || dr.RowState == DataRowState.Detached)
                    continue;
                AmtNet = AmtNet + CommonHelper.Convert2Decimal(dr["AMT_NET"]);
                AmtnNet = AmtnNet + CommonHelper.Convert2Decimal(dr["AMTN_NET"]);
                AmtnTax = AmtnTax + CommonHelper.Convert2Decimal(dr["AMTN_TAX"]);
                AmtTax = AmtTax + CommonHelper.Convert2Decimal(dr["AMT_TAX"]);
                // The row's current tax is copied into the _CLS tax columns on each pass, so those
                // columns track whatever ExectTax last wrote.
                dr["AMTN_TAX_CLS"] = dr["AMTN_TAX"];//本次已冲原始税额和冲帐税额
                dr["AMT_TAX_CLS"] = dr["AMT_TAX"];

                // Blank values are skipped rather than converted, since a DBNull field gives an
                // empty string and Convert.ToDecimal can't parse it.
                if (!string.IsNullOrEmpty(dr["AMTN_MAX"].ToString()))
                {
                    AmtnMax += System.Convert.ToDecimal(dr["AMTN_MAX"]);
                }

                if (!string.IsNullOrEmpty(dr["AMTN_CLS"].ToString()))
                {
                    AmtnCls = AmtnCls + System.Convert.ToDecimal(dr["AMTN_CLS"]);
                }
                if (!string.IsNullOrEmpty(dr["AMT_CLS"].ToString()))
                {
                    AmtCls = AmtCls + System.Convert.ToDecimal(dr["AMT_CLS"]);
                }
                //需要检查是否有补缴税款
                if (HasTaxIrp && !string.IsNullOrEmpty(dr["AMTN_OTHER"].ToString()) && System.Convert.ToDecimal(dr["AMTN_OTHER"].ToString()) < 0)
                {
                    // Only rows with a negative AMTN_OTHER reach this point. Their cleared amount
                    // in AmtColumn is added to the extra-tax base; e.g. clearing 200 on such a row
                    // adds 200.
                    if (!string.IsNullOrEmpty(dr[AmtColumn].ToString()))
                        AmtnOther += System.Convert.ToDecimal(dr[AmtColumn]);
                }
                // Running totals are compared, so once an early row clears more than the maximums
                // so far, isOk stays false even if later rows have spare room. Example: row 1 with
                // max 100 and clear 150 fails, whatever row 2 holds.
                if (AmtnMax < AmtnCls)
                {
                    isOk = false;
                }
            }
            // The cleared total is checked against AMTN, the rounded amount read back from
            // lblAmtn, in the currency the user edits.
            if (IsCurTax && !string.IsNullOrEmpty(CurID))
            {
                if (AmtCls > AMTN)
                {
                    isOk = false; // 冲帐金额大于显示金额的话 return false;
                }
            }
            else
            {
                if (AmtnCls > AMTN)
                {
                    isOk = false; // 冲帐金额大于显示金额的话 return false;
                }
            }

            // Commits any pending edit on table 0 through the form's binding context before its
            // first row is written.
            BindingContext[AdvcDs, AdvcDs.Tables[0].TableName].EndCurrentEdit();
            // TAX_IRP is blanked on every run so that a stale extra tax disappears when no row
            // qualifies any more.
            AdvcDs.Tables[0].Rows[0]["TAX_IRP"] = DBNull.Value;
            if (AdvcDs.Tables[0].Rows.Count > 0 && AdvcDs.Tables[0].Rows[0].RowState != DataRowState.Deleted && AdvcDs.Tables[0].Rows[0].RowState != DataRowState.Detached)
            {
                // Totals are stored as text with POI_AMT decimal places via the F format; e.g.
                // with POI_AMT 2, 1234.567 becomes "1234.57".
                AdvcDs.Tables[0].Rows[0]["AMT_IRP"] = string.Format("{0:F" + Information.DecimalDigitsInfo.System.POI_AMT +
                                                                                        "}", AmtCls);
                AdvcDs.Tables[0].Rows[0]["AMTN_IRP"] = string.Format("{0:F" + Information.DecimalDigitsInfo.System.POI_AMT +
                                                                                        "}", AmtnCls);
                // Amtn_irp takes the local total here and is replaced by the foreign total below
                // in the IsCurTax foreign case.
                Amtn_irp = AmtnCls;
                //收款时才需要计算补缴金额
                if (HasTaxIrp)
                {
                    // A zero PS1_TAX falls back to 5, the same as in CacluTaxIrp; e.g. a base of
                    // 200 then gives an extra tax of 200 * 5 / 100 = 10.
                    decimal taxRto = Information.SystemInfo.PS1_TAX;
                    if (taxRto == 0) taxRto = 5;
                    if (AmtnOther != 0)
                    {
                        AdvcDs.Tables[0].Rows[0]["TAX_IRP"] = string.Format("{0:F" + Information.DecimalDigitsInfo.System.POI_AMT +
                                                                                        "}", AmtnOther * taxRto / 100);
                        Tax_irp = (AmtnOther * taxRto / 100);
                    }
                }
            }
            // The label shows the foreign total with POI_WBA digits in the IsCurTax foreign case,
            // and the local total with POI_AMT digits otherwise.
            if (IsCurTax && !string.IsNullOrEmpty(CurID))
            {
                lblAmtnCls.Text = string.Format("{0:F" + Information.DecimalDigitsInfo.System.POI_WBA +
                                                                                    "}", AmtCls);
                Amtn_irp = AmtCls;
            }
            else
            {
                lblAmtnCls.Text = string.Format("{0:F" + Information.DecimalDigitsInfo.System.POI_AMT +
                                                                                    "}", AmtnCls);
            }
            return isOk;
        }

        #region Propties
        /// <summary>
        /// Setting false only disables btnOk, so the user can still view and edit rows but can't
        /// confirm them.
        /// </summary>
        public bool CanModify
        {
            set
            {
                _canModify = value; btnOk.Enabled = _canModify;
            }
            get { return _canModify; }
        }
        /// <summary>
        /// Set this before AMTN and before the form loads, because the AMTN setter and
        /// AdvReceive_Load read it only at those moments.
        /// </summary>
        public string CurID
        {
            set { curID = value; }
            get { return curID; }
        }

        public decimal ExcRto
        {
            set { excRto = value; }
            get { return excRto; }
        }
        public decimal DisCnt
        {
            set { _disCnt = value; }
            get { return _disCnt; }
        }
        /// <summary>
        /// RP_ID goes into the query filter and the server request; CUS_NO feeds the filter, and
        /// CAS_NO is added to the filter only when non-empty.
        /// </summary>
        public string RP_ID
        {
            set { _rpID = value; }
            get { return _rpID; }
        }
        public string CUS_NO
        {
            set { _cusNo = value; }
            get { return _cusNo; }
        }
        public string CAS_NO
        {
            set { _casNo = value; }
            get { return _casNo; }
        }

        /// <summary>
        /// Parses the total back from lblAmtnCls, so it holds the last SumAmtn result rounded to
        /// the label's digits; an empty label gives 0.
        /// </summary>
        public decimal AMTN_CLS
        {
            get
            {
                if (!string.IsNullOrEmpty(lblAmtnCls.Text))
                    return System.Convert.ToDecimal(lblAmtnCls.Text);
                else
                    return 0;
            }
        }
        /// <summary>
        /// The getter reads the rounded label text back, so values set here are seen only after
        /// rounding to POI_WBA or POI_AMT digits.
        /// </summary>
        public decimal AMTN
        {
            get
            {
                if (!string.IsNullOrEmpty(lblAmtn.Text))
                    return System.Convert.ToDecimal(lblAmtn.Text);
                else
                    return 0;
            }
            set
            {
                decimal amtn = value;
                // A discount other than 1 or 0 is applied as a percent of the incoming value; e.g.
                // 1000 with DisCnt 95 is shown as 950. Otherwise the incoming value is kept
                // unscaled.
                if (_disCnt != 1 && _disCnt != 0)
                {
                    amtn = value * _disCnt / 100;
                }
                else
                {
                    amtn = value;
                }
                //用来计算本币显示金额
                if (!IsCurTax && !string.IsNullOrEmpty(curID) && excRto != 0)
                {
                    amtn = amtn * excRto;
                }
                //用来计算原币显示金额
                if (!string.IsNullOrEmpty(CurID))
                {
                    // Foreign-currency bills are rounded to POI_WBA digits and local ones to
                    // POI_AMT digits.
                    lblAmtn.Text = string.Format("{0:F" + Information.DecimalDigitsInfo.System.POI_WBA +
                                                                                      "}", amtn);
                }
                else
                {
                    lblAmtn.Text = string.Format("{0:F" + Information.DecimalDigitsInfo.System.POI_AMT +
                                                                                      "}", amtn);
                }
            }
        }

        /// <summary>
        /// Only toggles btnSelect: with it false the user can still edit existing rows but can't
        /// pick new advances.
        /// </summary>
        public bool CanAdd
        {
            set { btnSelect.Enabled = value; }
        }

        public decimal Amtn_irp
        {
            get { return _amtn_irp; }
            set { _amtn_irp = value; }
        }

        public decimal Tax_irp //调用冲账界面前需要传过来该值
        {
            get { return _tax_irp; }
            set { _tax_irp = value; }
        }
        #endregion
        #region Events
        private void AdvReceive_Load(object sender, System.EventArgs e)
        {
            // The two columns are added only if absent, so InitTaxIrp seeds them only the first
            // time a given data set is shown. A data set shown again keeps its earlier values.
            if (!AdvcDs.Tables["TF_MON1"].Columns.Contains("V_TAX_IRP"))
            {
                AdvcDs.Tables["TF_MON1"].Columns.Add("V_TAX_IRP", typeof(decimal));
                AdvcDs.Tables["TF_MON1"].Columns.Add("V_TAX_IRP_CUR", typeof(decimal));
                InitTaxIrp();
            }
            // The two layouts differ only in which currency's MAX, CLS, NET and tax columns are
            // shown; both hide the same bookkeeping and raw tax columns.
            if (IsCurTax && !string.IsNullOrEmpty(curID))
            {
                cDataGrid1.DisplayFields = "IRP_NO\nRP_DD\nAMTN\nAMT_MAX\nAMT_CLS\nAMT_NET\nV_TAX_IRP_CUR\nBILL_NO";
                cDataGrid1.HideFields = "RP_ID\nRP_ID1\nRP_NO\nITM\nIRPITM2\nIRPITM\nRT_ID\nEXC_RTO\nCUR_ID\nAMTN_TAX\nAMT_TAX\nAMTN_TAX_CLS\nAMT_TAX_CLS\nHS_ID\nTAX_RTO\nBIL_NO2";
            }
            else
            {
                cDataGrid1.DisplayFields = "IRP_NO\nRP_DD\nAMTN\nAMTN_MAX\nAMTN_CLS\nAMTN_NET\nV_TAX_IRP\nBILL_NO";
                cDataGrid1.HideFields = "RP_ID\nRP_ID1\nRP_NO\nITM\nIRPITM2\nIRPITM\nRT_ID\nEXC_RTO\nCUR_ID\nAMTN_TAX\nAMT_TAX\nAMTN_TAX_CLS\nAMT_TAX_CLS\nHS_ID\nTAX_RTO\nBIL_NO2";
            }

            this.cDataGrid1.BeforeRefresh += new System.EventHandler(this.cDataGrid1_BeforeRefresh);
            cDataGrid1.DataMember = "TF_MON1";
            cDataGrid1.RefreshDBGrid(Common.CommonVar.PriratecDataSet.ConvertTo(AdvcDs));
            // Rows can't be added or deleted in the grid itself; the row set changes only through
            // the select button and btnOk_Click.
            cDataGrid1.AllowDelete(false);
            cDataGrid1.AllowNew(false);
            CGridTextBoxColumn txtAmtCls = (CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["AMT_CLS"];
            // The ExitCell handlers rerun the tax and total calculations whenever the user leaves
            // one of the two editable amount cells.
            txtAmtCls.ExitCell += new ColumnEventHandler(this.txtAmtCls_ExitCell);
            CGridTextBoxColumn txtAmtnCls = (CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["AMTN_CLS"];
            txtAmtnCls.ExitCell += new ColumnEventHandler(this.txtAmtnCls_ExitCell);

            // Both display tax columns use POI_TAX digits, matching the rounding done in ExectTax.
            CGridTextBoxColumn txtTaxIrp = (CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["V_TAX_IRP"];
            txtTaxIrp.Format = "N" + Information.DecimalDigitsInfo.System.POI_TAX.ToString();

            CGridTextBoxColumn txtTaxIrpCur = (CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["V_TAX_IRP_CUR"];
            txtTaxIrpCur.Format = "N" + Information.DecimalDigitsInfo.System.POI_TAX.ToString();

            // For a foreign bill both cleared-amount columns use POI_WBA digits, AMTN_CLS
            // included.
            if (!string.IsNullOrEmpty(CurID))
            {
                txtAmtCls.Format = "N" + Information.DecimalDigitsInfo.System.POI_WBA.ToString();
                txtAmtnCls.Format = "N" + Information.DecimalDigitsInfo.System.POI_WBA.ToString();
            }
            // One run brings the labels and table 0's totals in line with the loaded rows; its
            // pass/fail result is ignored here.
            SumAmtn();
        }

        private void cDataGrid1_BeforeRefresh(object sender, System.EventArgs e)
        {
            CDataGridSetupHelper.SetBillDecimalDigits(cDataGrid1);
        }

        /// <summary>
        /// Only the two cleared-amount columns accept input; every other cell, including the
        /// computed net and tax columns, is read-only.
        /// </summary>
        private void cDataGrid1_EnableRow(object sender, GridEnableEventArgs e)
        {
            if (e.ColumnName == "AMTN_CLS" || e.ColumnName == "AMT_CLS")
                e.EnableCellValue = true;
            else
                e.EnableCellValue = false;
        }
        /// <summary>
        /// Runs on every exit, changed or not. A negative entry is reset to 0, then the extra tax,
        /// the totals and the row's net/tax split are recomputed in that order.
        /// </summary>
        private void txtAmtnCls_ExitCell(object sender, CColumnEventArgs e)
        {
            // A blank entry skips the negative check, since an empty string can't be converted.
            if (!string.IsNullOrEmpty(e.ExitValue.ToString()) && System.Convert.ToDecimal(e.ExitValue) < 0)
            {
                e.CurrentRowView["AMTN_CLS"] = 0;
            }
            if (HasTaxIrp)
            {
                CacluTaxIrp(e.CurrentRowView.Row);
            }
            SumAmtn();
            ExectTax(e.CurrentRowView.Row);
        }
        /// <summary>
        /// Acts only when the text changed. The foreign entry is converted into AMTN_CLS at excRto
        /// before the totals and the row split are recomputed.
        /// </summary>
        private void txtAmtCls_ExitCell(object sender, CColumnEventArgs e)
        {
            if (e.EnterValue.ToString() != e.ExitValue.ToString())
            {
                if (!string.IsNullOrEmpty(e.ExitValue.ToString()) && System.Convert.ToDecimal(e.ExitValue) < 0)
                {
                    e.CurrentRowView["AMT_CLS"] = 0;
                }
                if (!string.IsNullOrEmpty(e.ExitValue.ToString()))
                {
                    // Example: an entry of 100 at rate 6.5 with POI_AMT 2 stores "650.00" in
                    // AMTN_CLS.
                    e.CurrentRowView["AMTN_CLS"] = string.Format("{0:F" + Information.DecimalDigitsInfo.System.POI_AMT +
                                                                                        "}", excRto * Math.Max(0M, System.Convert.ToDecimal(e.ExitValue.ToString())));
                    SumAmtn();
                }
                if (HasTaxIrp)
                {
                    CacluTaxIrp(e.CurrentRowView.Row);
                }
                ExectTax(e.CurrentRowView.Row);
            }
        }
        /// <summary>
        /// Seeds V_TAX_IRP and V_TAX_IRP_CUR for every live row. MONEXR and MONEXP copy the stored
        /// taxes across, and other programs recompute them through ExectTax.
        /// </summary>
        private void InitTaxIrp()
        {
            if (HasTaxIrp)
            {
                DataRowState rowState = DataRowState.Modified;
                foreach (DataRow dr in AdvcDs.Tables["TF_MON1"].Rows)
                {
                    rowState = dr.RowState;
                    if (rowState == DataRowState.Deleted || rowState == DataRowState.Detached)
                        continue;
                    CacluTaxIrp(dr);
                    // Writing the tax columns marks an untouched row Modified; accepting it again
                    // restores Unchanged, so only real edits show as changes.
                    if (rowState == DataRowState.Unchanged) dr.AcceptChanges();
                }
            }
            // Select() with no filter returns only current rows, so deleted rows are skipped
            // without a state check.
            foreach (DataRow dr in AdvcDs.Tables["TF_MON1"].Select())
            {
                if (PGM == "MONEXR" || PGM == "MONEXP")
                {
                    dr["V_TAX_IRP"] = dr["AMTN_TAX"];
                    dr["V_TAX_IRP_CUR"] = dr["AMT_TAX"];
                }
                else ExectTax(dr);
            }
        }
        //重新设置冲当前单据时的未税，税
        private void ExectTax(DataRow _dr)
        {
            // Splits a row's cleared amount into net and tax, but only for programs in list. For
            // HS_ID "T" the amount is tax-inclusive: tax = total - total / (1 + rate / 100). E.g.
            // 1050 at rate 5 gives tax 50 and net 1000. Other rows get net equal to the total and
            // keep their tax columns.
            if (!list.Contains(";" + PGM + ";")) return;
            // Foreign case: AMT_CLS is split for the AMT_* columns and AMTN_CLS separately for the
            // AMTN_* columns, each from its own value.
            if (IsCurTax && !string.IsNullOrEmpty(CurID))
            {
                SystemInfo system = Information.SystemInfo;
                decimal taxRto = system.PS1_TAX;
                decimal totcls = CommonHelper.Convert2Decimal(_dr["AMT_CLS"]);
                decimal taxcls = 0;
                if (_dr["HS_ID"].ToString() == "T")
                {
                    taxcls = totcls - totcls / (1 + taxRto / 100);
                    taxcls = Math.Round(taxcls, Information.DecimalDigitsInfo.System.POI_TAX, MidpointRounding.AwayFromZero);
                    _dr["AMT_TAX"] = taxcls;
                }
                _dr["AMT_NET"] = totcls - taxcls;
                totcls = CommonHelper.Convert2Decimal(_dr["AMTN_CLS"]);
                if (_dr["HS_ID"].ToString() == "T")
                {
                    taxcls = totcls - totcls / (1 + taxRto / 100);
                    taxcls = Math.Round(taxcls, Information.DecimalDigitsInfo.System.POI_TAX, MidpointRounding.AwayFromZero);
                    _dr["AMTN_TAX"] = taxcls;
                }
                _dr["AMTN_NET"] = totcls - taxcls;
            }
            else
            {
                // Local case: AMTN_CLS is split and the tax rounded to POI_TAX digits. A foreign
                // bill with a non-zero rate then gets its AMT_* columns by division; e.g. 1050 at
                // rate 7 gives AMT_CLS 150.
                decimal taxRto = Information.SystemInfo.PS1_TAX;

                decimal totcls = CommonHelper.Convert2Decimal(_dr["AMTN_CLS"]);
                decimal taxcls = 0;
                if (_dr["HS_ID"].ToString() == "T")
                {
                    taxcls = totcls - totcls / (1 + taxRto / 100);
                    taxcls = Math.Round(taxcls, Information.DecimalDigitsInfo.System.POI_TAX, MidpointRounding.AwayFromZero);
                    _dr["AMTN_TAX"] = taxcls;
                }
                _dr["AMTN_NET"] = totcls - taxcls;

                if (!string.IsNullOrEmpty(curID) && excRto != 0M)
                {
                    _dr["AMT_CLS"] = totcls / excRto;
                    _dr["AMT_NET"] = (totcls - taxcls) / excRto;
                    _dr["AMT_TAX"] = taxcls / excRto;
                }
            }
            // For HS_ID "T" rows the display columns are overwritten with the inclusive tax,
            // replacing any extra tax CacluTaxIrp put there.
            if (_dr["HS_ID"].ToString() == "T")
            {
                _dr["V_TAX_IRP"] = _dr["AMTN_TAX"];
                _dr["V_TAX_IRP_CUR"] = _dr["AMT_TAX"];
            }
        }
        //计算需要补交的税款
        private void CacluTaxIrp(DataRow pdr)
        {
            // Extra tax applies only to rows whose AMTN_OTHER parses as negative; other rows and
            // unparsable values leave the amounts at 0, so both columns get 0.
            decimal _amtn_other = 0;
            decimal _amt_cls = 0;
            decimal _amtn = 0;
            decimal taxRto = Information.SystemInfo.PS1_TAX;
            if (taxRto == 0)
                taxRto = 5;
            decimal.TryParse(pdr["AMTN_OTHER"].ToString(), out _amtn_other);
            if (_amtn_other < 0)
            {
                decimal.TryParse(pdr["AMTN_CLS"].ToString(), out _amtn);
                decimal.TryParse(pdr["AMT_CLS"].ToString(), out _amt_cls);
            }
            else _amtn_other = 0;
            // Example: AMTN_CLS 200 and AMT_CLS 40 at rate 5 give V_TAX_IRP 10 and V_TAX_IRP_CUR
            // 2.
            pdr["V_TAX_IRP"] = _amtn * taxRto / 100;
            pdr["V_TAX_IRP_CUR"] = _amt_cls * taxRto / 100;
        }
        #endregion

        #region 功能区
        /// <summary>
        /// Opens a hidden, non-modal, multi-select query on TF_MON limited to this customer and
        /// RP_ID, excluding rows whose IEA_ID or IOR_ID is set to anything but 'F' or null. Picks
        /// come back through _queryForm_DataLoad.
        /// </summary>
        private void btnSelect_Click(object sender, System.EventArgs e)
        {
            CQueryFormV20 localForm = new CQueryFormV20();
            localForm.QueryWinID = "TF_MON";
            localForm.MultiSelect = true;
            // Single quotes are doubled because these values are spliced straight into the SQL
            // text.
            string cusNo = (CUS_NO ?? "").Replace("'", "''");
            string rpId = (RP_ID ?? "").Replace("'", "''");
            if (!string.IsNullOrEmpty(CAS_NO))
                localForm.SQLWhere = "TF_MON.CUS_NO='" + cusNo + "' and TF_MON.RP_ID='" + rpId + "' and TF_MON.CAS_NO='" + CAS_NO.Replace("'", "''") + "' AND ISNULL(TF_MON.IEA_ID,'F') = 'F' AND ISNULL(IOR_ID,'F') = 'F'";
            else
                localForm.SQLWhere = "TF_MON.CUS_NO='" + cusNo + "' and TF_MON.RP_ID='" + rpId + "' AND ISNULL(TF_MON.IEA_ID,'F') = 'F' AND ISNULL(TF_MON.IOR_ID,'F') = 'F'";
            localForm.PropertyDataHelper = this.PropertyDataHelper;
            localForm.AutoRefresh = true;
            localForm.ValueMember = "";
            localForm.Visible = false;
            // Removing before adding keeps at most one subscription of this handler on the query
            // form.
            localForm.DataLoad -= new EventHandler(_queryForm_DataLoad);
            localForm.DataLoad += new EventHandler(_queryForm_DataLoad);
            localForm.Show(this);
            localForm.Focus();
        }
        /// <summary>
        /// Joins the picked RP_NO values into a list that starts with NULL, so it is never empty;
        /// e.g. two picks give NULL,'A1','A2',. The chosen advances are then reloaded through
        /// DrpSA.rem with GET_TF_MON and RP_ID.
        /// </summary>
        private void _queryForm_DataLoad(object sender, EventArgs e)
        {
            DataSet origDs = ((CQueryFormV20)sender).QueryWinDS;
            DataTable dt = origDs.Tables["TF_MON"];
            System.Text.StringBuilder str = new System.Text.StringBuilder();
            str.Append("NULL,");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                str.Append("'" + dt.Rows[i]["RP_NO"].ToString().Replace("'", "''") + "',");
            }
            Dictionary<string, object> ht = new Dictionary<string, object>();
            ht["GET_TF_MON"] = "";
            ht["RP_ID"] = RP_ID;
            ht["RP_NO"] = str.ToString();
            origDs = RemotingManagement.Data.CCustomDataManager.Load("DrpSA.rem", ht);
            //先删除已经存在的单据明细
            foreach (DataRow drMon in AdvcDs.Tables["TF_MON1"].Rows)
            {
                // Every existing row is deleted first, so a new selection replaces the list
                // instead of adding to it.
                if (drMon.RowState != DataRowState.Deleted)
                    drMon.Delete();
            }
            // ITM numbers restart at 1 for each selection.
            int _iteration = 01;
            decimal _amtncls = 0;
            decimal _amtcls = 0;
            decimal amtn = 0;
            // amtn is the bill amount still to allocate; advances are filled in the order the
            // server returns them until it runs out.
            if (!string.IsNullOrEmpty(lblAmtn.Text))
                amtn = System.Convert.ToDecimal(lblAmtn.Text);
            foreach (DataRow dr in origDs.Tables["TF_MON"].Rows)
            {

                DataRow dr1 = AdvcDs.Tables["TF_MON1"].NewRow();

                dr1["RP_ID"] = "1";
                dr1["RP_ID1"] = "1";
                dr1["RP_NO"] = "";
                dr1["RP_DD"] = dr["RP_DD"];
                dr1["ITM"] = _iteration.ToString();
                _iteration++;
                dr1["IRP_NO"] = dr["RP_NO"];
                dr1["IRPITM"] = dr["ITM"];
                dr1["HS_ID"] = dr["HS_ID"];

                // The amounts to clear start from the advance's AMTN_MAX and AMT_MAX.
                _amtncls = 0;
                _amtcls = 0;
                if (!string.IsNullOrEmpty(dr["AMTN_MAX"].ToString()))
                {
                    _amtncls = System.Convert.ToDecimal(dr["AMTN_MAX"].ToString());
                }
                if (!string.IsNullOrEmpty(dr["AMT_MAX"].ToString()))
                {
                    _amtcls = System.Convert.ToDecimal(dr["AMT_MAX"].ToString());
                }
                if (IsCurTax && !string.IsNullOrEmpty(CurID))
                {
                    // When less of the bill is left than the advance holds, the local share is
                    // scaled by the same ratio. E.g. AMT_MAX 500, AMTN_MAX 3500 and 200 left give
                    // AMT_CLS 200 and AMTN_CLS 1400.
                    if (amtn < _amtcls)
                    {
                        _amtncls = _amtncls * (amtn / _amtcls);
                        _amtcls = amtn;
                        //计算未税金额
                        if (list.Contains(";" + PGM + ";"))
                        {
                            dr1["AMTN_NET"] = _amtncls;
                            dr1["AMT_NET"] = _amtcls;
                        }
                    }
                    else
                    {
                        // A fully covered advance keeps the server's own net and tax figures.
                        if (list.Contains(";" + PGM + ";"))
                        {
                            dr1["AMTN_TAX"] = dr["AMTN_TAX"];
                            dr1["AMT_TAX"] = dr["AMT_TAX"];
                            dr1["AMTN_NET"] = dr["AMTN_NET"];
                            dr1["AMT_NET"] = dr["AMT_NET"];
                        }
                    }
                    // At most amtn is taken, so the remainder stays at or above zero. Once it hits
                    // 0, later advances go through the scaled branch with ratio 0 and get nothing
                    // to clear; btnOk_Click later deletes those zero rows.
                    if (amtn != 0)
                    {
                        amtn = amtn - _amtcls;
                    }
                }
                else
                {
                    // Same allocation driven by local amounts, scaling the foreign share instead.
                    if (amtn < _amtncls)
                    {
                        _amtcls = _amtcls * (amtn / _amtncls);
                        _amtncls = amtn;

                        if (list.Contains(";" + PGM + ";"))
                        {
                            dr1["AMTN_NET"] = _amtncls;
                            dr1["AMT_NET"] = _amtcls;
                        }
                    }
                    else
                    {
                        //计算未税金额
                        if (list.Contains(";" + PGM + ";"))
                        {
                            dr1["AMTN_TAX"] = dr["AMTN_TAX"];
                            dr1["AMT_TAX"] = dr["AMT_TAX"];
                            dr1["AMTN_NET"] = dr["AMTN_NET"];
                            dr1["AMT_NET"] = dr["AMT_NET"];
                        }
                    }
                    if (amtn != 0)
                    {
                        amtn = amtn - _amtncls;
                    }
                }

                dr1["AMT_CLS"] = _amtcls;
                dr1["AMTN_CLS"] = _amtncls;

                dr1["AMTN_OTHER"] = dr["AMTN_OTHER"];
                dr1["AMT_OTHER"] = dr["AMT_OTHER"];
                dr1["AMTN_MAX"] = dr["AMTN_MAX"];
                dr1["AMT_MAX"] = dr["AMT_MAX"];
                // The display tax columns start from the advance's stored taxes; InitTaxIrp below
                // may replace them.
                if (dr1.Table.Columns.Contains("V_TAX_IRP"))
                    dr1["V_TAX_IRP"] = dr["AMTN_TAX"];
                if (dr1.Table.Columns.Contains("V_TAX_IRP_CUR"))
                    dr1["V_TAX_IRP_CUR"] = dr["AMT_TAX"];
                AdvcDs.Tables["TF_MON1"].Rows.Add(dr1);
            }
            // AcceptChanges then drops the deleted rows for good and marks the new rows Unchanged.
            InitTaxIrp();
            AdvcDs.Tables["TF_MON1"].AcceptChanges();
            cDataGrid1.Refresh();
            SumAmtn();
        }
        #endregion

        #region 确定和取消
        /// <summary>
        /// Confirms only when SumAmtn passes. Otherwise the CLS_IS_BIGGER message is shown and the
        /// dialog stays open.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            //加入冲帐金额检查
            if (SumAmtn())
            {
                foreach (DataRow row in AdvcDs.Tables["TF_MON1"].Rows)
                {
                    if (row.RowState != DataRowState.Deleted)
                    {
                        // Rows clearing nothing, blank or 0 in AMTN_CLS, are deleted so they don't
                        // reach the bill; setting DialogResult then closes a modally shown form.
                        if (string.IsNullOrEmpty(row["AMTN_CLS"].ToString()) || System.Convert.ToDecimal(row["AMTN_CLS"]) == 0)
                        {
                            row.Delete();
                        }
                    }
                }

                DialogResult = DialogResult.OK;
            }
            else
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["INV.ADVRECEIVE.CLS_IS_BIGGER"]);
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs after each grid refresh. It sets column widths and hooks txtAmtn_ExitCell on both
        /// editable columns. For MONEXP and MONEXR it also appends a resource suffix to the amount
        /// headers.
        /// </summary>
        private void cDataGrid1_AfterRefresh(object sender, System.EventArgs e)
        {
            DataGridColumnStyle dgtscb1 = cDataGrid1.DBGridTableStyle.GridColumnStyles["IRP_NO"];
            dgtscb1.Width = Information.ColumnWidthInfo.COMMON.BIL_NO;
            DataGridColumnStyle dgtscRpDd = cDataGrid1.DBGridTableStyle.GridColumnStyles["RP_DD"];
            dgtscRpDd.Width = Information.ColumnWidthInfo.COMMON.DATE;
            DataGridColumnStyle dgtscb2 = cDataGrid1.DBGridTableStyle.GridColumnStyles["BIL_NO"];
            dgtscb2.Width = Information.ColumnWidthInfo.COMMON.BIL_NO;

            CGridTextBoxColumn txtAmtnNet = (CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["AMTN_NET"];
            txtAmtnNet.Width = 140;
            CGridTextBoxColumn txtAmtNet = (CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["AMT_NET"];
            txtAmtNet.Width = 140;
            CGridTextBoxColumn txtAmtnCls = (CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["AMTN_CLS"];
            CGridTextBoxColumn txtAmtCls = (CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["AMT_CLS"];
            CGridTextBoxColumn txtTaxIrp = (CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["V_TAX_IRP"];
            CGridTextBoxColumn txtTaxIrpCur = (CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["V_TAX_IRP_CUR"];
            CGridTextBoxColumn txtAmtnOther = (CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["AMTN_OTHER"];
            CGridTextBoxColumn txtAmtOther = (CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["AMT_OTHER"];
            txtAmtnCls.Width = 140;
            txtAmtnOther.Width = 140;
            txtAmtCls.Width = 140;
            txtAmtOther.Width = 140;
            txtTaxIrp.Width = 140;
            txtTaxIrpCur.Width = 140;
            // These handlers call ExectTax again, in addition to the handlers attached in
            // AdvReceive_Load.
            txtAmtnCls.ExitCell += new ColumnEventHandler(this.txtAmtn_ExitCell);
            txtAmtCls.ExitCell += new ColumnEventHandler(this.txtAmtn_ExitCell);

            if (PGM == "MONEXP")
            {
                txtAmtnNet.HeaderText = txtAmtnNet.HeaderText + "-" + ResourceHelper.ResourceManager["MON.HINT.YUFU"];
                txtAmtNet.HeaderText = txtAmtNet.HeaderText + "-" + ResourceHelper.ResourceManager["MON.HINT.YUFU"];
                txtAmtnCls.HeaderText = txtAmtnCls.HeaderText + "-" + ResourceHelper.ResourceManager["MON.HINT.YUFU"];
                txtAmtCls.HeaderText = txtAmtCls.HeaderText + "-" + ResourceHelper.ResourceManager["MON.HINT.YUFU"];
                txtTaxIrp.HeaderText = txtTaxIrp.HeaderText + "-" + ResourceHelper.ResourceManager["MON.HINT.YUFU"];
                txtTaxIrpCur.HeaderText = txtTaxIrpCur.HeaderText + "-" + ResourceHelper.ResourceManager["MON.HINT.YUFU"];
                txtAmtnOther.HeaderText = txtAmtnOther.HeaderText + "-" + ResourceHelper.ResourceManager["MON.HINT.YUFU"];
                txtAmtOther.HeaderText = txtAmtOther.HeaderText + "-" + ResourceHelper.ResourceManager["MON.HINT.YUFU"];
            }
            else if (PGM == "MONEXR")
            {
                txtAmtnNet.HeaderText = txtAmtnNet.HeaderText + "-" + ResourceHelper.ResourceManager["MON.MONAV.YUSHOU"];
                txtAmtNet.HeaderText = txtAmtNet.HeaderText + "-" + ResourceHelper.ResourceManager["MON.MONAV.YUSHOU"];
                txtAmtnCls.HeaderText = txtAmtnCls.HeaderText + "-" + ResourceHelper.ResourceManager["MON.MONAV.YUSHOU"];
                txtAmtCls.HeaderText = txtAmtCls.HeaderText + "-" + ResourceHelper.ResourceManager["MON.MONAV.YUSHOU"];
                txtTaxIrp.HeaderText = txtTaxIrp.HeaderText + "-" + ResourceHelper.ResourceManager["MON.MONAV.YUSHOU"];
                txtTaxIrpCur.HeaderText = txtTaxIrpCur.HeaderText + "-" + ResourceHelper.ResourceManager["MON.MONAV.YUSHOU"];
                txtAmtnOther.HeaderText = txtAmtnOther.HeaderText + "-" + ResourceHelper.ResourceManager["MON.MONAV.YUSHOU"];
                txtAmtOther.HeaderText = txtAmtOther.HeaderText + "-" + ResourceHelper.ResourceManager["MON.MONAV.YUSHOU"];
            }
        }

        private void txtamtncls_ExitCell(object sender, CColumnEventArgs e)
        {
            if (e.EnterValue.ToString() != e.ExitValue.ToString())
            {
                ExectTax(e.CurrentRowView.Row);
            }
        }

        private void txtamtcls_ExitCell(object sender, CColumnEventArgs e)
        {
            if (e.EnterValue.ToString() != e.ExitValue.ToString())
            {
                ExectTax(e.CurrentRowView.Row);
            }
        }

        private void txtAmtn_ExitCell(object sender, CColumnEventArgs e)
        {
            ExectTax(e.CurrentRowView.Row);
        }
        #endregion

        #region IDesDesign 成员

        /// <summary>
        /// Converts the grid into a design container for IDesDesign; GetContainer returns the same
        /// grid and CustomDesignView does nothing.
        /// </summary>
        public Priratec.Design.Controls.DesContainerControl GetDesignView()
        {
            return Priratec.Design.Windows.DesManagement.ConvertFromDataGrid(this.cDataGrid1);
        }

        public System.Windows.Forms.Control GetContainer()
        {
            return this.cDataGrid1;
        }

        public void CustomDesignView(Priratec.Design.Controls.DesContainerControl desContainer, Priratec.Design.EActionStatus actionStatus)
        {

        }

        #endregion
    }

}
