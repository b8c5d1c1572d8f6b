/*
 * Defines a multi-select query window over MF_WC rows, joined to products, customers and POS cards
 * through left joins. OnLoad assigns the query text, the condition definitions, the base WHERE
 * text and the table name, then hands over to the base window. InitCondition fills the condition
 * controls from CusNo, PrdNo, PrdMark and WcNo, ticks the CUS_NEXT box, and keeps references to
 * the customer box and the card/name box. GetDataSource later reads those kept boxes to rewrite
 * the generated WHERE text before the base query runs, so it relies on InitCondition having
 * captured them first.
 */
using System;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.Windows.Forms;
using Priratec.Common.Utility;
namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 保修卡主机查询窗口
    /// </summary>
    public class CMQwinEditWc : CMQwinEdit
    {
        private DateTime mtnDD = DateTime.Now;
        /// <summary>
        /// Set by InitCondition from the first CUS_NO control; GetDataSource reads its text when
        /// sub-customers are included.
        /// </summary>
        private CTextBox4Button txtCus_no;
        /// <summary>
        /// Set by InitCondition; GetDataSource reads its text to build the card-number-or-name LIKE
        /// clause.
        /// </summary>
        private CTextBox txtCARDNO_CUSNAME;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Written into the CUS_NO condition boxes by InitCondition, in both boxes when there are
        /// two.
        /// </summary>
        private string _cusNo = "";
        public string CusNo
        {
            get { return _cusNo; }
            set { _cusNo = value; }
        }


        private string _prdNo = "";
        public string PrdNo
        {
            get
            {
                return _prdNo;
            }
            set
            {
                _prdNo = value;
            }
        }



        private string _prdMark = "";
        public string PrdMark
        {
            get
            {
                return _prdMark;
            }
            set
            {
                _prdMark = value;
            }
        }

        private string _wcNo = string.Empty;
        public string WcNo
        {
            get { return _wcNo; }
            set { _wcNo = value; }
        }

        public DateTime MtnDD
        {
            get
            {
                return mtnDD;
            }
            set
            {
                mtnDD = value;
            }
        }

        public CMQwinEditWc(string pgm, Priratec.Common.CommonVar.Rights.AdvanceRights formRights, Helpers.CPropertyDataHelper propertyHelper)
            : base(pgm, formRights, propertyHelper)
        {
            InitializeComponent();
            // Appends _WC to the grid name inherited from the base class.
            this.DataGridName = this.DataGridName + "_WC";
        }
        protected override void OnLoad(EventArgs e)
        {
            // @STOP_DD is already inside quotes; GetDataSource swaps it for MtnDD formatted as
            // yyyy-MM-dd HH:mm:ss.
            string whereBody = " WHERE (STOP_DD IS NULL OR STOP_DD>='@STOP_DD') ";
            // Newline-separated definitions in the field=kind#window@find form that ConditionType
            // parses: "A.WC_NO=Q#MF_WC1@B" gives table A, field WC_NO, a text box with a button,
            // window MF_WC1 and a range (controls B_WC_NO and E_WC_NO); "CUS_NEXT=B#@A" is a
            // single check box with no window; "CARDNO_CUSNAME=T#@A" is a plain text box.
            this.CondtionSet = "A.CUS_NO=Q#CUST1@A\nCUS_NEXT=B#@A\nA.WC_NO=Q#MF_WC1@B\nCARDNO_CUSNAME=T#@A";
            this.ResourceID = "MTN";
            // ROW_CHK starts as 'F' in every row and serves as the tick column for multi-select;
            // the aliases D.NAME and A.CARD_NO are what the CARDNO_CUSNAME rewrite in
            // GetDataSource refers to.
            this.ConditionBody = "SELECT 'F' AS ROW_CHK,A.WC_NO, A.PRD_NO,B.NAME AS PRD_NAME,B.SPC,C.NAME AS CUS_NAME, A.PRD_MARK,\n" +
"A.CARD_NO,D.NAME AS CARD_NAME,D.CELL_NO,A.BAR_CODE, A.MTN_ALL_ID, A.MTN_DD, A.RETURN_DD, A.REM \n" +
"FROM MF_WC AS A\n" +
"LEFT JOIN PRDT AS B ON A.PRD_NO=B.PRD_NO\n" +
"LEFT JOIN CUST AS C ON A.CUS_NO=C.CUS_NO\n" +
"LEFT JOIN POSCARD AS D ON A.CARD_NO=D.CARD_NO\n";
            this.ConditionWhere = whereBody;
            this.ConditionOrderBy = "";
            this.CondtionBodyTableName = "MF_WC";
            this.MutiSelect = true;

            // All query settings are assigned before base.OnLoad runs.
            base.OnLoad(e);
        }

        /// <summary>
        /// Matches on FieldName, which ConditionType stores without the table prefix, so the
        /// "A.CUS_NO" definition is caught by "CUS_NO". GetControl yields null for names it cannot
        /// find, and the type tests below are false for null, so such slots are skipped.
        /// </summary>
        public override void InitCondition(ConditionType _ct)
        {
            if (string.Compare("CUS_NO", _ct.FieldName) == 0)
            {
                Control[] ctrl = _ct.GetControl();

                if (ctrl.Length > 0)
                {
                    if (ctrl[0] is CTextBox4Button)
                    {
                        (ctrl[0] as CTextBox4Button).Text = this.CusNo;
                        // Only the first CUS_NO box is kept; GetDataSource compares the generated
                        // clause against its text.
                        this.txtCus_no = ctrl[0] as CTextBox4Button;
                    }
                }
                // For a range definition, the begin and end boxes both receive the same preset
                // value.
                if (ctrl.Length > 1)
                {
                    if (ctrl[1] is CTextBox4Button)
                    {
                        (ctrl[1] as CTextBox4Button).Text = this.CusNo;
                    }
                }
                return;
            }
            else if (string.Compare("PRD_NO", _ct.FieldName) == 0)
            {
                Control[] ctrl = _ct.GetControl();

                if (ctrl.Length > 0)
                {
                    if (ctrl[0] is CTextBox4Button)
                    {
                        (ctrl[0] as CTextBox4Button).Text = this.PrdNo;
                    }
                }
                if (ctrl.Length > 1)
                {
                    if (ctrl[1] is CTextBox4Button)
                    {
                        (ctrl[1] as CTextBox4Button).Text = this.PrdNo;
                    }
                }
                return;
            }
            else if (string.Compare("PRD_MARK", _ct.FieldName) == 0)
            {
                Control[] ctrl = _ct.GetControl();

                if (ctrl.Length > 0)
                {
                    if (ctrl[0] is CTextBox4Button)
                    {
                        (ctrl[0] as CTextBox4Button).Text = this.PrdMark;
                    }
                }
                if (ctrl.Length > 1)
                {
                    if (ctrl[1] is CTextBox4Button)
                    {
                        (ctrl[1] as CTextBox4Button).Text = this.PrdMark;
                    }
                }
                return;
            }
            else if (string.Compare("WC_NO", _ct.FieldName) == 0)
            {
                Control[] ctrl = _ct.GetControl();
                if (ctrl.Length > 0)
                {
                    if (ctrl[0] is CTextBox4Button)
                    {
                        (ctrl[0] as CTextBox4Button).Text = this.WcNo;
                    }
                }
                if (ctrl.Length > 1)
                {
                    if (ctrl[1] is CTextBox4Button)
                    {
                        (ctrl[1] as CTextBox4Button).Text = this.WcNo;
                    }
                }
                return;
            }
            else if (string.Compare("CUS_NEXT", _ct.FieldName) == 0)
            {
                // Ticked by default, so sub-customers are included unless the user clears the box.
                Control[] ctrl = _ct.GetControl();
                if (ctrl.Length > 0)
                {
                    if (ctrl[0] is CCheckBox)
                    {
                        ((ctrl[0] as CCheckBox) as CheckBox).Checked = true;
                    }
                }
                return;
            }
            else if (string.Compare("CARDNO_CUSNAME", _ct.FieldName) == 0)
            {
                Control[] ctrl = _ct.GetControl();
                if (ctrl.Length > 0)
                {
                    if (ctrl[0] is CTextBox)
                    {
                        // Kept so GetDataSource can read the raw text that the equality clause was
                        // built from.
                        this.txtCARDNO_CUSNAME = ctrl[0] as CTextBox;
                    }
                }
            }
        }

        protected override PriratecDataSet GetDataSource(string conditionBody, string tableName, string conditionWhere)
        {
            // MakeWhereStr writes a ticked check box as " AND CUS_NEXT =N'T' ", because the field
            // has no table prefix and the value is the first letter of "True".
            if (conditionWhere.Contains("CUS_NEXT =N'T'"))//含下级客户时把客户查询转变为l like
            {
                if (this.txtCus_no.Text.Length > 0)
                {
                    // Finds the exact equality clause MakeWhereStr built for the customer box,
                    // with quotes doubled the same way, and replaces it with the clause that
                    // CommonHelper.GetCustChkWhere returns for the trimmed number; if the text
                    // differs from what was used to build the clause, nothing is replaced.
                    conditionWhere = conditionWhere.Replace("A.CUS_NO =N'" + txtCus_no.Text.Replace("'", "''") + "'", CommonHelper.GetCustChkWhere("A.CUS_NO", txtCus_no.Text.Trim(), false));
                }
            }
            // CUS_NEXT is not a column, so both of its forms become 1=1; this keeps the
            // surrounding AND chain valid.
            conditionWhere = conditionWhere.Replace("CUS_NEXT =N'F'", "1=1").Replace("CUS_NEXT =N'T'", "1=1");
            if (conditionWhere.Contains("CARDNO_CUSNAME ="))
            {
                string strTemp = "";
                string cardText = this.txtCARDNO_CUSNAME.Text.Replace("'", "''");
                if (this.txtCARDNO_CUSNAME.Text.Length > 0)
                {
                    // For input 13 this gives "(A.CARD_NO LIKE '%13%' OR D.NAME LIKE '%13%')", so
                    // either the card number or the card holder name can match.
                    strTemp = "(A.CARD_NO LIKE '%" + cardText + "%' OR D.NAME LIKE '%" + cardText + "%')";
                }
                // Replaces the equality clause generated for this pseudo-field, written as
                // CARDNO_CUSNAME =N'13' in the same example.
                conditionWhere = conditionWhere.Replace("CARDNO_CUSNAME =N'" + cardText + "'", strTemp);
            }
            conditionWhere = conditionWhere.Replace("@STOP_DD", this.mtnDD.ToString("yyyy-MM-dd HH:mm:ss"));
            PriratecDataSet ds = base.GetDataSource(conditionBody, tableName, conditionWhere);
            // ROW_CHK comes from a constant expression; its ReadOnly flag is cleared so rows can
            // be ticked in the grid.
            ds.Tables["MF_WC"].Columns["ROW_CHK"].ReadOnly = false;
            return ds;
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
        /// Hides the Add and Edit buttons, because the window is used only for querying and
        /// selecting, and sets its size and caption.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.pnlTopCondition.Size = new System.Drawing.Size(584, 93);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ButtonAddVisiable = false;
            this.ButtonEditVisiable = false;
            this.ClientSize = new System.Drawing.Size(745, 353);
            this.Name = "CMQwinEditWc";
            this.Text = "保修卡查询";
            this.ResumeLayout(false);
        }
    }
}
