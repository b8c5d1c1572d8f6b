/*
 * A filter dialog for several kinds of bill. Each ticked checkbox enables its pair of boxes, and
 * pressing the Enter button or F8 turns the ticked criteria into a chain of " AND ..." SQL
 * fragments in the public SqlString field, then closes the dialog with OK. The fragments name the
 * table aliases UD and PT, so the query they are appended to must define both aliases. Type and
 * BillTypeWhere must be set before the form loads. The Load handler reads them once to relabel the
 * customer lookup, hide rows that do not apply and show the department filter. txtPages is public
 * so the chosen row count can be read after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.RemotingManagement.Data;
using System.Text;
namespace Priratec.Windows.Forms
{
	/// <summary>
	/// 其它单据筛选
	/// </summary>
	public class CMUpDefSearch :CMForm
    {
		private CGroupBox groupBox1;

		private CCheckBox cbCusNo;
        private CCheckBox cbCusAre;
        private CCheckBox cbBzKnd;
		private CButtonXP btnEnter;
		private CButtonXP btnClose;
		private CLabel cLabel8;
		private CLabel cLabel1;
        private CLabel cLabel2;
		private CLabel cLabel3;
		private CLabel cLabel4;
		
		private CLabel cLabel5;
		private CLabel cLabel6;
		private CLabel cLabel7;
		private CTextBox4Button txtCusNo1; 
		private CTextBox4Button txtCusNo2;
		private CTextBox4Button txtCusAre2;
        private CTextBox4Button txtCusAre1;
        private CTextBox4Button txtBzKnd2;
        private CTextBox4Button txtBzKnd1;
        private CCheckBox cbPrdNo;
        private CTextBox4Button txtPrdNo1;
        private CCheckBox cbBillType;
        private CTextBox4Button txtBillType2;
        private CTextBox4Button txtBillType1;
        private CCheckBox cbPrdMark;
        private CComboBox lstPrdName;
        private CTextBox txtPrdName;
        private CCheckBox cbPrdName;
        private CTextBox4Button txtPrdNo2;
        private CCheckBox cbSDd;
        private CDateTimeTextBox txtSDd1;
        private CDateTimeTextBox txtSDd2;
        private CTextBox txtPrdMark1;
        private CTextBox txtPrdMark2;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
        private System.ComponentModel.Container components = null;
        private CComboBox lstCurId;
        private CCheckBox cbEdd;
        private CCheckBox cbCurId;
        private CLabel cLabel9;
        private CCheckBox cbIndx;
        private CCheckBox chkSrhType;
        private CTextBox4Button txtIndxE;
        private CTextBox4Button txtIndxB;

        /// <summary>
        /// Holds only the fragments, each starting with "AND" and with no leading WHERE. It is
        /// emptied at the start of every Enter click, so it reflects only the last confirmed set of
        /// criteria.
        /// </summary>
        public String SqlString;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CLabel lblPages;
        /// <summary>
        /// The designer sets this to a range of 1 to 1000, a step of 10 and a default of 20. The
        /// constructor may raise the upper limit.
        /// </summary>
        public CNumericUpDown txtPages;
        /// <summary>
        /// Backs Type and defaults to 0, which matches no branch in the Load handler, so every row
        /// keeps its designer visibility.
        /// </summary>
        private int m_type = 0;
        private CPanel cPanel2;
        private CCheckBox chkCustEndDd;
        private CPanel cPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private CLabel cLabel43;
        private CTextBox4Button ctxt4butGroup;
        /// <summary>
        /// When this is non-empty at load time, it becomes both the SQLWhere and the RowFilter of
        /// the two bill-type lookups, narrowing what they can offer.
        /// </summary>
        public string BillTypeWhere;

        /// <summary>
        /// 1 采购单 2 销货单 3 领料单 4 生产单 5 进货单(UpDefine.ITableName=O)6 退货单
        /// </summary>
        public int Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        public CMUpDefSearch()
        {
            InitializeComponent();
            // Widens the form by 150 pixels only when the UI culture is exactly en-US; the height
            // is unchanged.
            if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name == "en-US")
            {
                this.Size = new Size(this.Size.Width+150, this.Size.Height);
            }
            //设置预览笔数.
            decimal max = 0;
            // The maximum is only ever raised, never lowered. A setting of 5000 makes the limit
            // 5000, while 500 or a non-numeric value leaves it at 1000.
            if (decimal.TryParse(CompHelper.Information.DRP_Prop["BW_ROWS_PER_PAGE"].ToString(), out max)
                && max > this.txtPages.Maximum)
                this.txtPages.Maximum = max;
		}

		
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
        {
            // Only the designer container is disposed here; controls added to Controls are
            // released by the base form.
            if (disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMUpDefSearch));
            this.txtCusNo1 = new Priratec.Windows.Forms.CTextBox4Button();
            this.txtCusNo2 = new Priratec.Windows.Forms.CTextBox4Button();
            this.txtCusAre2 = new Priratec.Windows.Forms.CTextBox4Button();
            this.txtCusAre1 = new Priratec.Windows.Forms.CTextBox4Button();
            this.txtBzKnd2 = new Priratec.Windows.Forms.CTextBox4Button();
            this.txtBzKnd1 = new Priratec.Windows.Forms.CTextBox4Button();
            this.groupBox1 = new Priratec.Windows.Forms.CGroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cbEdd = new Priratec.Windows.Forms.CCheckBox();
            this.lstCurId = new Priratec.Windows.Forms.CComboBox();
            this.cLabel9 = new Priratec.Windows.Forms.CLabel();
            this.txtIndxE = new Priratec.Windows.Forms.CTextBox4Button();
            this.cbCurId = new Priratec.Windows.Forms.CCheckBox();
            this.cbBillType = new Priratec.Windows.Forms.CCheckBox();
            this.txtBillType1 = new Priratec.Windows.Forms.CTextBox4Button();
            this.cLabel7 = new Priratec.Windows.Forms.CLabel();
            this.txtSDd2 = new Priratec.Windows.Forms.CDateTimeTextBox();
            this.txtIndxB = new Priratec.Windows.Forms.CTextBox4Button();
            this.txtSDd1 = new Priratec.Windows.Forms.CDateTimeTextBox();
            this.txtBillType2 = new Priratec.Windows.Forms.CTextBox4Button();
            this.chkSrhType = new Priratec.Windows.Forms.CCheckBox();
            this.cbSDd = new Priratec.Windows.Forms.CCheckBox();
            this.cLabel3 = new Priratec.Windows.Forms.CLabel();
            this.cbIndx = new Priratec.Windows.Forms.CCheckBox();
            this.cLabel5 = new Priratec.Windows.Forms.CLabel();
            this.cbCusNo = new Priratec.Windows.Forms.CCheckBox();
            this.cbBzKnd = new Priratec.Windows.Forms.CCheckBox();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.cbCusAre = new Priratec.Windows.Forms.CCheckBox();
            this.txtPrdMark2 = new Priratec.Windows.Forms.CTextBox();
            this.cLabel6 = new Priratec.Windows.Forms.CLabel();
            this.cLabel2 = new Priratec.Windows.Forms.CLabel();
            this.cbPrdNo = new Priratec.Windows.Forms.CCheckBox();
            this.txtPrdName = new Priratec.Windows.Forms.CTextBox();
            this.txtPrdNo1 = new Priratec.Windows.Forms.CTextBox4Button();
            this.txtPrdNo2 = new Priratec.Windows.Forms.CTextBox4Button();
            this.cLabel4 = new Priratec.Windows.Forms.CLabel();
            this.cbPrdName = new Priratec.Windows.Forms.CCheckBox();
            this.cLabel8 = new Priratec.Windows.Forms.CLabel();
            this.cbPrdMark = new Priratec.Windows.Forms.CCheckBox();
            this.lstPrdName = new Priratec.Windows.Forms.CComboBox();
            this.txtPrdMark1 = new Priratec.Windows.Forms.CTextBox();
            this.chkCustEndDd = new Priratec.Windows.Forms.CCheckBox();
            this.cLabel43 = new Priratec.Windows.Forms.CLabel();
            this.ctxt4butGroup = new Priratec.Windows.Forms.CTextBox4Button();
            this.btnEnter = new Priratec.Windows.Forms.CButtonXP();
            this.btnClose = new Priratec.Windows.Forms.CButtonXP();
            this.lblPages = new Priratec.Windows.Forms.CLabel();
            this.txtPages = new Priratec.Windows.Forms.CNumericUpDown();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.cPanel4 = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPages)).BeginInit();
            this.cPanel2.SuspendLayout();
            this.cPanel4.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtCusNo1
            // 
            this.txtCusNo1.BackColor = System.Drawing.SystemColors.Window;
            this.txtCusNo1.BilNo = null;
            this.txtCusNo1.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.廣域查詢;
            this.txtCusNo1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCusNo1.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtCusNo1.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCusNo1.ConditionType = Priratec.Windows.Forms.EConditionType.無條件;
            this.txtCusNo1.CustomLocalDataJoin = null;
            this.txtCusNo1.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtCusNo1, "txtCusNo1");
            this.txtCusNo1.Name = "txtCusNo1";
            this.txtCusNo1.QueryWinID = "CUST1";
            this.txtCusNo1.SearchCaseSensitive = false;
            this.txtCusNo1.TabStop = false;
            this.txtCusNo1.Leave += new System.EventHandler(this.txtCusNo1_Leave);
            // 
            // txtCusNo2
            // 
            this.txtCusNo2.BackColor = System.Drawing.SystemColors.Window;
            this.txtCusNo2.BilNo = null;
            this.txtCusNo2.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.廣域查詢;
            this.txtCusNo2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCusNo2.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtCusNo2.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCusNo2.ConditionType = Priratec.Windows.Forms.EConditionType.無條件;
            this.txtCusNo2.CustomLocalDataJoin = null;
            this.txtCusNo2.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtCusNo2, "txtCusNo2");
            this.txtCusNo2.Name = "txtCusNo2";
            this.txtCusNo2.QueryWinID = "CUST1";
            this.txtCusNo2.SearchCaseSensitive = false;
            this.txtCusNo2.TabStop = false;
            // 
            // txtCusAre2
            // 
            this.txtCusAre2.BackColor = System.Drawing.SystemColors.Window;
            this.txtCusAre2.BilNo = null;
            this.txtCusAre2.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.廣域查詢;
            this.txtCusAre2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCusAre2.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtCusAre2.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCusAre2.ConditionType = Priratec.Windows.Forms.EConditionType.無條件;
            this.txtCusAre2.CustomLocalDataJoin = null;
            this.txtCusAre2.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtCusAre2, "txtCusAre2");
            this.txtCusAre2.Name = "txtCusAre2";
            this.txtCusAre2.QueryWinID = "AREA_ALL";
            this.txtCusAre2.SearchCaseSensitive = false;
            this.txtCusAre2.TabStop = false;
            // 
            // txtCusAre1
            // 
            this.txtCusAre1.BackColor = System.Drawing.SystemColors.Window;
            this.txtCusAre1.BilNo = null;
            this.txtCusAre1.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.廣域查詢;
            this.txtCusAre1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCusAre1.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtCusAre1.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCusAre1.ConditionType = Priratec.Windows.Forms.EConditionType.無條件;
            this.txtCusAre1.CustomLocalDataJoin = null;
            this.txtCusAre1.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtCusAre1, "txtCusAre1");
            this.txtCusAre1.Name = "txtCusAre1";
            this.txtCusAre1.QueryWinID = "AREA_ALL";
            this.txtCusAre1.SearchCaseSensitive = false;
            this.txtCusAre1.TabStop = false;
            this.txtCusAre1.Leave += new System.EventHandler(this.txtCusAre1_Leave);
            // 
            // txtBzKnd2
            // 
            this.txtBzKnd2.BackColor = System.Drawing.SystemColors.Window;
            this.txtBzKnd2.BilNo = null;
            this.txtBzKnd2.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.廣域查詢;
            this.txtBzKnd2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBzKnd2.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtBzKnd2.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtBzKnd2.ConditionType = Priratec.Windows.Forms.EConditionType.無條件;
            this.txtBzKnd2.CustomLocalDataJoin = null;
            this.txtBzKnd2.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtBzKnd2, "txtBzKnd2");
            this.txtBzKnd2.Name = "txtBzKnd2";
            this.txtBzKnd2.QueryWinID = "BZ_KND1";
            this.txtBzKnd2.SearchCaseSensitive = false;
            this.txtBzKnd2.TabStop = false;
            // 
            // txtBzKnd1
            // 
            this.txtBzKnd1.BackColor = System.Drawing.SystemColors.Window;
            this.txtBzKnd1.BilNo = null;
            this.txtBzKnd1.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.廣域查詢;
            this.txtBzKnd1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBzKnd1.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtBzKnd1.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtBzKnd1.ConditionType = Priratec.Windows.Forms.EConditionType.無條件;
            this.txtBzKnd1.CustomLocalDataJoin = null;
            this.txtBzKnd1.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtBzKnd1, "txtBzKnd1");
            this.txtBzKnd1.Name = "txtBzKnd1";
            this.txtBzKnd1.QueryWinID = "BZ_KND1";
            this.txtBzKnd1.SearchCaseSensitive = false;
            this.txtBzKnd1.TabStop = false;
            this.txtBzKnd1.Leave += new System.EventHandler(this.txtBzKnd1_Leave);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.cbBillType, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbEdd, 3, 10);
            this.tableLayoutPanel1.Controls.Add(this.lstCurId, 1, 10);
            this.tableLayoutPanel1.Controls.Add(this.cLabel9, 2, 7);
            this.tableLayoutPanel1.Controls.Add(this.txtIndxE, 3, 7);
            this.tableLayoutPanel1.Controls.Add(this.cbCurId, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.txtBillType1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cLabel7, 2, 9);
            this.tableLayoutPanel1.Controls.Add(this.txtSDd2, 3, 9);
            this.tableLayoutPanel1.Controls.Add(this.txtIndxB, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.txtSDd1, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.txtBillType2, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkSrhType, 4, 4);
            this.tableLayoutPanel1.Controls.Add(this.cbSDd, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.cLabel3, 2, 8);
            this.tableLayoutPanel1.Controls.Add(this.cbIndx, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.txtBzKnd2, 3, 8);
            this.tableLayoutPanel1.Controls.Add(this.cLabel5, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtBzKnd1, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.cbCusNo, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtCusNo1, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbBzKnd, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.txtCusNo2, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.cLabel1, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbCusAre, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtPrdMark2, 3, 6);
            this.tableLayoutPanel1.Controls.Add(this.txtCusAre1, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.cLabel6, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.txtCusAre2, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.cLabel2, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.cbPrdNo, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtPrdName, 3, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtPrdNo1, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtPrdNo2, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.cLabel4, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.cbPrdName, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.cLabel8, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.cbPrdMark, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.lstPrdName, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtPrdMark1, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.chkCustEndDd, 0, 11);
            this.tableLayoutPanel1.Controls.Add(this.cLabel43, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ctxt4butGroup, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cbBillType
            // 
            resources.ApplyResources(this.cbBillType, "cbBillType");
            this.cbBillType.Name = "cbBillType";
            this.cbBillType.UseCompatibleTextRendering = true;
            this.cbBillType.CheckedChanged += new System.EventHandler(this.cbCusNo_CheckedChanged);
            // 
            // cbEdd
            // 
            resources.ApplyResources(this.cbEdd, "cbEdd");
            this.cbEdd.Name = "cbEdd";
            this.cbEdd.UseCompatibleTextRendering = true;
            // 
            // lstCurId
            // 
            this.lstCurId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.lstCurId, "lstCurId");
            this.lstCurId.Items.AddRange(new object[] {
            resources.GetString("lstCurId.Items"),
            resources.GetString("lstCurId.Items1"),
            resources.GetString("lstCurId.Items2")});
            this.lstCurId.Name = "lstCurId";            
            // 
            // cLabel9
            // 
            resources.ApplyResources(this.cLabel9, "cLabel9");
            this.cLabel9.BorderColor = System.Drawing.Color.Empty;
            this.cLabel9.Name = "cLabel9";
            this.cLabel9.UseCompatibleTextRendering = true;
            // 
            // txtIndxE
            // 
            this.txtIndxE.BackColor = System.Drawing.SystemColors.Window;
            this.txtIndxE.BilNo = null;
            this.txtIndxE.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.廣域查詢;
            this.txtIndxE.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtIndxE.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtIndxE.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtIndxE.ConditionType = Priratec.Windows.Forms.EConditionType.無條件;
            this.txtIndxE.CustomLocalDataJoin = null;
            this.txtIndxE.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtIndxE, "txtIndxE");
            this.txtIndxE.Name = "txtIndxE";
            this.txtIndxE.QueryWinID = "INDX";
            this.txtIndxE.SearchCaseSensitive = false;
            this.txtIndxE.TabStop = false;
            // 
            // cbCurId
            // 
            resources.ApplyResources(this.cbCurId, "cbCurId");
            this.cbCurId.Name = "cbCurId";
            this.cbCurId.UseCompatibleTextRendering = true;
            this.cbCurId.CheckedChanged += new System.EventHandler(this.cbCusNo_CheckedChanged);
            // 
            // txtBillType1
            // 
            this.txtBillType1.BackColor = System.Drawing.SystemColors.Window;
            this.txtBillType1.BilNo = null;
            this.txtBillType1.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.廣域查詢;
            this.txtBillType1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBillType1.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtBillType1.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtBillType1.ConditionType = Priratec.Windows.Forms.EConditionType.無條件;
            this.txtBillType1.CustomLocalDataJoin = null;
            this.txtBillType1.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtBillType1, "txtBillType1");
            this.txtBillType1.Name = "txtBillType1";
            this.txtBillType1.QueryWinID = "BIL_SPC4";
            this.txtBillType1.SearchCaseSensitive = false;
            this.txtBillType1.TabStop = false;
            this.txtBillType1.Leave += new System.EventHandler(this.txtBillType1_Leave);
            // 
            // cLabel7
            // 
            resources.ApplyResources(this.cLabel7, "cLabel7");
            this.cLabel7.BorderColor = System.Drawing.Color.Empty;
            this.cLabel7.Name = "cLabel7";
            this.cLabel7.UseCompatibleTextRendering = true;
            // 
            // txtSDd2
            // 
            this.txtSDd2.Checked = false;
            resources.ApplyResources(this.txtSDd2, "txtSDd2");
            this.txtSDd2.DataMember = "";
            this.txtSDd2.DateRangeStartID = "";
            this.txtSDd2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtSDd2.Name = "txtSDd2";
            this.txtSDd2.ShowCheckBox = true;
            this.txtSDd2.Value = "2021-12-13";
            // 
            // txtIndxB
            // 
            this.txtIndxB.BackColor = System.Drawing.SystemColors.Window;
            this.txtIndxB.BilNo = null;
            this.txtIndxB.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.廣域查詢;
            this.txtIndxB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtIndxB.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtIndxB.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtIndxB.ConditionType = Priratec.Windows.Forms.EConditionType.無條件;
            this.txtIndxB.CustomLocalDataJoin = null;
            this.txtIndxB.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtIndxB, "txtIndxB");
            this.txtIndxB.Name = "txtIndxB";
            this.txtIndxB.QueryWinID = "INDX";
            this.txtIndxB.SearchCaseSensitive = false;
            this.txtIndxB.TabStop = false;
            // 
            // txtSDd1
            // 
            this.txtSDd1.Checked = false;
            resources.ApplyResources(this.txtSDd1, "txtSDd1");
            this.txtSDd1.DataMember = "";
            this.txtSDd1.DateRangeStartID = "";
            this.txtSDd1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtSDd1.Name = "txtSDd1";
            this.txtSDd1.ShowCheckBox = true;
            this.txtSDd1.Value = "2021-12-13";
            // 
            // txtBillType2
            // 
            this.txtBillType2.BackColor = System.Drawing.SystemColors.Window;
            this.txtBillType2.BilNo = null;
            this.txtBillType2.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.廣域查詢;
            this.txtBillType2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBillType2.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtBillType2.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtBillType2.ConditionType = Priratec.Windows.Forms.EConditionType.無條件;
            this.txtBillType2.CustomLocalDataJoin = null;
            this.txtBillType2.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtBillType2, "txtBillType2");
            this.txtBillType2.Name = "txtBillType2";
            this.txtBillType2.QueryWinID = "BIL_SPC4";
            this.txtBillType2.SearchCaseSensitive = false;
            this.txtBillType2.TabStop = false;
            // 
            // chkSrhType
            // 
            resources.ApplyResources(this.chkSrhType, "chkSrhType");
            this.chkSrhType.Name = "chkSrhType";
            this.chkSrhType.UseCompatibleTextRendering = true;
            this.chkSrhType.UseVisualStyleBackColor = true;
            this.chkSrhType.CheckedChanged += new System.EventHandler(this.chkSrhType_CheckedChanged);
            // 
            // cbSDd
            // 
            resources.ApplyResources(this.cbSDd, "cbSDd");
            this.cbSDd.Name = "cbSDd";
            this.cbSDd.UseCompatibleTextRendering = true;
            this.cbSDd.CheckedChanged += new System.EventHandler(this.cbCusNo_CheckedChanged);
            // 
            // cLabel3
            // 
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // cbIndx
            // 
            resources.ApplyResources(this.cbIndx, "cbIndx");
            this.cbIndx.Name = "cbIndx";
            this.cbIndx.UseCompatibleTextRendering = true;
            this.cbIndx.CheckedChanged += new System.EventHandler(this.cbCusNo_CheckedChanged);
            // 
            // cLabel5
            // 
            resources.ApplyResources(this.cLabel5, "cLabel5");
            this.cLabel5.BorderColor = System.Drawing.Color.Empty;
            this.cLabel5.Name = "cLabel5";
            this.cLabel5.UseCompatibleTextRendering = true;
            // 
            // cbCusNo
            // 
            resources.ApplyResources(this.cbCusNo, "cbCusNo");
            this.cbCusNo.Name = "cbCusNo";
            this.cbCusNo.UseCompatibleTextRendering = true;
            this.cbCusNo.CheckedChanged += new System.EventHandler(this.cbCusNo_CheckedChanged);
            // 
            // cbBzKnd
            // 
            resources.ApplyResources(this.cbBzKnd, "cbBzKnd");
            this.cbBzKnd.Name = "cbBzKnd";
            this.cbBzKnd.UseCompatibleTextRendering = true;
            this.cbBzKnd.CheckedChanged += new System.EventHandler(this.cbCusNo_CheckedChanged);
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // cbCusAre
            // 
            resources.ApplyResources(this.cbCusAre, "cbCusAre");
            this.cbCusAre.Name = "cbCusAre";
            this.cbCusAre.UseCompatibleTextRendering = true;
            this.cbCusAre.CheckedChanged += new System.EventHandler(this.cbCusNo_CheckedChanged);
            // 
            // txtPrdMark2
            // 
            this.txtPrdMark2.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.txtPrdMark2, "txtPrdMark2");
            this.txtPrdMark2.Enter2Tab = true;
            this.txtPrdMark2.FormatNullText = true;
            this.txtPrdMark2.Name = "txtPrdMark2";
            // 
            // cLabel6
            // 
            resources.ApplyResources(this.cLabel6, "cLabel6");
            this.cLabel6.BorderColor = System.Drawing.Color.Empty;
            this.cLabel6.Name = "cLabel6";
            this.cLabel6.UseCompatibleTextRendering = true;
            // 
            // cLabel2
            // 
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // cbPrdNo
            // 
            resources.ApplyResources(this.cbPrdNo, "cbPrdNo");
            this.cbPrdNo.Name = "cbPrdNo";
            this.cbPrdNo.UseCompatibleTextRendering = true;
            this.cbPrdNo.CheckedChanged += new System.EventHandler(this.cbCusNo_CheckedChanged);
            // 
            // txtPrdName
            // 
            this.txtPrdName.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.txtPrdName, "txtPrdName");
            this.txtPrdName.Enter2Tab = true;
            this.txtPrdName.FormatNullText = true;
            this.txtPrdName.Name = "txtPrdName";
            // 
            // txtPrdNo1
            // 
            this.txtPrdNo1.BackColor = System.Drawing.SystemColors.Window;
            this.txtPrdNo1.BilNo = null;
            this.txtPrdNo1.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.廣域查詢;
            this.txtPrdNo1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPrdNo1.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtPrdNo1.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtPrdNo1.ConditionType = Priratec.Windows.Forms.EConditionType.無條件;
            this.txtPrdNo1.CustomLocalDataJoin = null;
            this.txtPrdNo1.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtPrdNo1, "txtPrdNo1");
            this.txtPrdNo1.Name = "txtPrdNo1";
            this.txtPrdNo1.QueryWinID = "PRDT2";
            this.txtPrdNo1.SearchCaseSensitive = false;
            this.txtPrdNo1.TabStop = false;
            this.txtPrdNo1.Leave += new System.EventHandler(this.txtPrdNo1_Leave);
            // 
            // txtPrdNo2
            // 
            this.txtPrdNo2.BackColor = System.Drawing.SystemColors.Window;
            this.txtPrdNo2.BilNo = null;
            this.txtPrdNo2.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.廣域查詢;
            this.txtPrdNo2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPrdNo2.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtPrdNo2.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtPrdNo2.ConditionType = Priratec.Windows.Forms.EConditionType.無條件;
            this.txtPrdNo2.CustomLocalDataJoin = null;
            this.txtPrdNo2.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtPrdNo2, "txtPrdNo2");
            this.txtPrdNo2.Name = "txtPrdNo2";
            this.txtPrdNo2.QueryWinID = "PRDT2";
            this.txtPrdNo2.SearchCaseSensitive = false;
            this.txtPrdNo2.TabStop = false;
            // 
            // cLabel4
            // 
            resources.ApplyResources(this.cLabel4, "cLabel4");
            this.cLabel4.BorderColor = System.Drawing.Color.Empty;
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.UseCompatibleTextRendering = true;
            // 
            // cbPrdName
            // 
            resources.ApplyResources(this.cbPrdName, "cbPrdName");
            this.cbPrdName.Name = "cbPrdName";
            this.cbPrdName.UseCompatibleTextRendering = true;
            this.cbPrdName.CheckedChanged += new System.EventHandler(this.cbCusNo_CheckedChanged);
            // 
            // cLabel8
            // 
            resources.ApplyResources(this.cLabel8, "cLabel8");
            this.cLabel8.BorderColor = System.Drawing.Color.Empty;
            this.cLabel8.Name = "cLabel8";
            this.cLabel8.UseCompatibleTextRendering = true;
            // 
            // cbPrdMark
            // 
            resources.ApplyResources(this.cbPrdMark, "cbPrdMark");
            this.cbPrdMark.Name = "cbPrdMark";
            this.cbPrdMark.UseCompatibleTextRendering = true;
            this.cbPrdMark.CheckedChanged += new System.EventHandler(this.cbCusNo_CheckedChanged);
            // 
            // lstPrdName
            // 
            this.lstPrdName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.lstPrdName, "lstPrdName");
            this.lstPrdName.Items.AddRange(new object[] {
            resources.GetString("lstPrdName.Items"),
            resources.GetString("lstPrdName.Items1"),
            resources.GetString("lstPrdName.Items2")});
            this.lstPrdName.Name = "lstPrdName";
            // 
            // txtPrdMark1
            // 
            this.txtPrdMark1.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.txtPrdMark1, "txtPrdMark1");
            this.txtPrdMark1.Enter2Tab = true;
            this.txtPrdMark1.FormatNullText = true;
            this.txtPrdMark1.Name = "txtPrdMark1";
            this.txtPrdMark1.Leave += new System.EventHandler(this.txtPrdMark1_Leave);
            // 
            // chkCustEndDd
            // 
            resources.ApplyResources(this.chkCustEndDd, "chkCustEndDd");
            this.tableLayoutPanel1.SetColumnSpan(this.chkCustEndDd, 2);
            this.chkCustEndDd.Name = "chkCustEndDd";
            this.chkCustEndDd.UseCompatibleTextRendering = true;
            // 
            // cLabel43
            // 
            resources.ApplyResources(this.cLabel43, "cLabel43");
            this.cLabel43.BorderColor = System.Drawing.Color.Empty;
            this.cLabel43.Name = "cLabel43";
            this.cLabel43.UseCompatibleTextRendering = true;
            // 
            // ctxt4butGroup
            // 
            this.ctxt4butGroup.BackColor = System.Drawing.SystemColors.Window;
            this.ctxt4butGroup.BilNo = null;
            this.ctxt4butGroup.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.廣域查詢;
            this.ctxt4butGroup.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ctxt4butGroup.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.ctxt4butGroup.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.ctxt4butGroup.ConditionType = Priratec.Windows.Forms.EConditionType.無條件;
            this.ctxt4butGroup.CustomLocalDataJoin = null;
            this.ctxt4butGroup.CustomQueryWinItem = null;
            resources.ApplyResources(this.ctxt4butGroup, "ctxt4butGroup");
            this.ctxt4butGroup.Name = "ctxt4butGroup";
            this.ctxt4butGroup.QueryWinID = "DEPT";
            this.ctxt4butGroup.SearchCaseSensitive = false;
            this.ctxt4butGroup.TabStop = false;
            this.ctxt4butGroup.Enter += new System.EventHandler(this.ctxt4butGroup_Enter);
            this.ctxt4butGroup.Leave += new System.EventHandler(this.ctxt4butGroup_Leave);
            this.ctxt4butGroup.FormatString += new System.Windows.Forms.ConvertEventHandler(this.ctxt4butGroup_FormatString);
            // 
            // btnEnter
            // 
            this.btnEnter.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnEnter, "btnEnter");
            this.btnEnter.BtnStyle = Priratec.Windows.Forms.XPStyle.Vista;
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
            // 
            // btnClose
            // 
            this.btnClose.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblPages
            // 
            resources.ApplyResources(this.lblPages, "lblPages");
            this.lblPages.BorderColor = System.Drawing.Color.Empty;
            this.lblPages.DataMember = null;
            this.lblPages.Name = "lblPages";
            this.lblPages.UseCompatibleTextRendering = true;
            // 
            // txtPages
            // 
            resources.ApplyResources(this.txtPages, "txtPages");
            this.txtPages.DataMember = null;
            this.txtPages.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.txtPages.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.txtPages.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtPages.Name = "txtPages";
            this.txtPages.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.Controls.Add(this.cPanel4);
            this.cPanel2.Controls.Add(this.btnClose);
            this.cPanel2.Controls.Add(this.btnEnter);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // cPanel4
            // 
            this.cPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel4.Controls.Add(this.tableLayoutPanel6);
            resources.ApplyResources(this.cPanel4, "cPanel4");
            this.cPanel4.Name = "cPanel4";
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this.lblPages, 0, 2);
            this.tableLayoutPanel6.Controls.Add(this.txtPages, 1, 2);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // CMUpDefSearch
            // 
            this.AcceptButton = this.btnEnter;
            this.CancelButton = this.btnClose;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cPanel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CMUpDefSearch";
            this.Load += new System.EventHandler(this.Up_defSearch_Load);
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPages)).EndInit();
            this.cPanel2.ResumeLayout(false);
            this.cPanel4.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.ResumeLayout(false);
        }


		#endregion
        
        /// <summary>
        /// 读取货币数据。
        /// </summary>
        private PriratecDataSet GetCurId()
        {
            // Returns each distinct currency code with its name, read through the
            // Query_Service.rem query call rather than the local data assistant the Load handler
            // uses.
            string strSQL = "SELECT DISTINCT CUR_ID,NAME FROM CUR_ID";
            PriratecDataSet oData = CQueryDataManager.DoSQLString(
                "Query_Service.rem", "", "CUR_ID", strSQL, "");
            return oData;
        }

        /// <summary>
        /// Doubles every single quote so the text can sit inside a '...' SQL literal, and turns
        /// null into an empty string. For example, O'Neil becomes O''Neil.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

		private void btnEnter_Click(object sender, System.EventArgs e)
        {   
            // Reset first so that clicking more than once never stacks the same clauses twice.
            SqlString = "";

            // The department filter has no checkbox; any text in the box adds an exact match on
            // UD.DEP.
            if (!string.IsNullOrEmpty(ctxt4butGroup.Text))
            {
                SqlString += " AND UD.DEP = '" + EscapeSql(ctxt4butGroup.Text) + "'";
            }           
            // Range rows all follow one pattern. The lower bound is always added, even when empty,
            // because >= '' matches every non-null value. The upper bound is added only when its
            // box has text. With A01 and a blank second box, only BIL_TYPE >= 'A01' is produced.
            // Comparisons are string comparisons under the database collation.
            if (cbBillType.Checked)
            {
                SqlString += " AND UD.BIL_TYPE >= '" + EscapeSql(txtBillType1.Text) + "'";
                if (!string.IsNullOrEmpty(txtBillType2.Text))
                {
                    SqlString += " AND UD.BIL_TYPE <= '" + EscapeSql(txtBillType2.Text) + "'";
                }
            }

            if (cbCusNo.Checked)
            {
                SqlString += " AND UD.CUS_NO >= '" + EscapeSql(txtCusNo1.Text) + "'";
                if (!string.IsNullOrEmpty(txtCusNo2.Text))
                {
                    SqlString += " AND UD.CUS_NO <= '" + EscapeSql(txtCusNo2.Text) + "'";
                }
            }
            if (cbCusAre.Checked)
            {
                SqlString += " AND UD.CUS_ARE >= '" + EscapeSql(txtCusAre1.Text) + "'";
                if (!string.IsNullOrEmpty(txtCusAre2.Text))
                {
                    SqlString += " AND UD.CUS_ARE <= '" + EscapeSql(txtCusAre2.Text) + "'";
                }
            }

            if (cbPrdNo.Checked)
            {
				// In LIKE mode only txtPrdNo1 is used, as a substring match; txtPrdNo2 is hidden
				// and cleared by chkSrhType_CheckedChanged.
				if (this.chkSrhType.Checked)
				{
					this.SqlString += " AND UD.PRD_NO LIKE '%" + EscapeSql(this.txtPrdNo1.Text) + "%'";
				}
				else
				{
					this.SqlString += " AND UD.PRD_NO >= '" + EscapeSql(this.txtPrdNo1.Text) + "'";
					if (!string.IsNullOrEmpty(this.txtPrdNo2.Text))
					{
						this.SqlString += " AND UD.PRD_NO <= '" + EscapeSql(this.txtPrdNo2.Text) + "'";
					}
				}                
            }

            if (cbPrdName.Checked)
            {
                // Index 0 gives contains, 1 gives starts-with, and any other index, including -1
                // when nothing is chosen, gives ends-with. For bolt these are '%bolt%', 'bolt%'
                // and '%bolt'. The N prefix keeps the literal Unicode.
                if (lstPrdName.SelectedIndex == 0)
                    SqlString += " AND PT.NAME LIKE N'%" + EscapeSql(txtPrdName.Text) + "%'";
                else if (lstPrdName.SelectedIndex == 1)
                    SqlString += " AND PT.NAME LIKE N'" + EscapeSql(txtPrdName.Text) + "%'";
                else
                    SqlString += " AND PT.NAME LIKE N'%" + EscapeSql(txtPrdName.Text) + "'";
            }
            if (cbPrdMark.Checked)
            {
                SqlString += " AND UD.PRD_MARK >= '" + EscapeSql(txtPrdMark1.Text) + "'";
                if (!string.IsNullOrEmpty(txtPrdMark2.Text))
                {
                    SqlString += " AND UD.PRD_MARK <= '" + EscapeSql(txtPrdMark2.Text) + "'";
                }
            }
            if (cbIndx.Checked)
            {
                SqlString += " AND UD.KND >= '" + EscapeSql(txtIndxB.Text) + "'";
                if (!string.IsNullOrEmpty(txtIndxE.Text))
                {
                    SqlString += " AND UD.KND <= '" + EscapeSql(txtIndxE.Text) + "'";
                }
            }
            if (cbBzKnd.Checked)
            {
                SqlString += " AND UD.BZ_KND >= '" + EscapeSql(txtBzKnd1.Text) + "'";
                if (!string.IsNullOrEmpty(txtBzKnd2.Text))
                {
                    SqlString += " AND UD.BZ_KND <= '" + EscapeSql(txtBzKnd2.Text) + "'";
                }
            }
            if (cbSDd.Checked)
            {
                // Style 120 cut to 10 characters gives yyyy-MM-dd, the same shape as the formatted
                // bound. The time of day is dropped, so a bill on the last day counts at any hour
                // and both ends are inclusive.
                SqlString += " AND CONVERT(CHAR(10),UD.S_DD,120)>= '" + Convert.ToDateTime(this.txtSDd1.Text).ToString("yyyy-MM-dd") + "'";
                if (!string.IsNullOrEmpty(txtSDd2.Text))
                {
                    SqlString += "AND CONVERT(CHAR(10),UD.S_DD,120) <= '" + Convert.ToDateTime(this.txtSDd2.Text).ToString("yyyy-MM-dd") + "'";
                }
            }
            if (cbCurId.Checked)
            {
                // SelectedValue is the CUR_ID column because the Load handler sets ValueMember,
                // not the displayed NAME.
                if (!string.IsNullOrEmpty(this.lstCurId.SelectedValue.ToString()))
                {
                    SqlString += "AND UD.CUR_ID = '" + EscapeSql(this.lstCurId.SelectedValue.ToString()) + "'";
                }
            }
            if (cbEdd.Checked)
            {
                // Keeps rows whose E_DD is null or empty, or not earlier than today, compared as
                // strings against today's yyyy-MM-dd.
                SqlString += " AND ( ISNULL(UD.E_DD, '') = '' OR ISNULL(UD.E_DD, '') >='" + DateTime.Now.ToString("yyyy-MM-dd") + "')";
            }
            if (chkCustEndDd.Checked)
            {
                // Restricts the result to customers whose END_DD in CUST is already earlier than
                // today.
                SqlString += string.Format(" AND UD.CUS_NO IN (SELECT CUS_NO FROM CUST WHERE END_DD < '{0}' )", DateTime.Now.ToString("yyyy-MM-dd"));
            }
            // Setting DialogResult closes a modally shown form and hands OK back to the caller.
            DialogResult = DialogResult.OK;
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// The button's own Cancel result is applied before this Click handler runs, so the
			// form finally closes with No. The same holds for Esc, which goes through the
			// CancelButton.
			this.DialogResult = DialogResult.No;
		}

		private void Up_defSearch_Load(object sender, System.EventArgs e)
		{
            // This must be applied before the user opens either bill-type lookup, which is why it
            // happens on load.
            if (!string.IsNullOrEmpty( BillTypeWhere))
            {
                this.txtBillType1.SQLWhere = this.BillTypeWhere;
                this.txtBillType2.SQLWhere = this.BillTypeWhere;
                this.txtBillType1.RowFilter = this.BillTypeWhere;
                this.txtBillType2.RowFilter = this.BillTypeWhere;
            }
            //加载货币
            this.lstCurId.DataSource = this.DataAssistant.LocalDataAssistant("CURID").ExecuteDataSet().Tables[0];
            this.lstCurId.DisplayMember = "NAME";
            this.lstCurId.ValueMember = "CUR_ID";
            // When the currency checkbox is disabled, the list is left with no selection.
            if (!this.cbCurId.Enabled)
            {
                this.lstCurId.SelectedIndex = -1;
            }            
            // The default date range is the current month. The start is built as year-month-01,
            // with the month not zero-padded. The end is that day plus one month minus one day, so
            // in March it is the 31st and in a leap-year February the 29th.
            txtSDd1.Value = DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-01";
            txtSDd2.Value = Convert.ToDateTime( DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-01").AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd");
            // Type 1 keeps the CUST1 customer lookup, and types 2 and 9 switch both boxes to
            // CUST2. Types 4 and 5 hide the bill-type, business-kind and currency rows.
            if (this.m_type == 1)
            {
                this.cbCusNo.Text = ResourceCenter.ResourceManager["INV.DRPSO.CUST"];
                this.txtCusNo1.QueryWinID = "CUST1";
                this.txtCusNo2.QueryWinID = "CUST1";
            }
            else if (this.m_type == 2 || this.m_type == 9)
            { 
                this.cbCusNo.Text = ResourceCenter.ResourceManager["INV.DRPSO.CUST1"];
                this.txtCusNo1.QueryWinID = "CUST2";
                this.txtCusNo2.QueryWinID = "CUST2";
            }
            else if (this.m_type == 4 || this.m_type == 5)
            {
                cbBillType.Visible = false;
                cLabel5.Visible = false;
                txtBillType1.Visible = false;
                txtBillType2.Visible = false;

                cbBzKnd.Visible = false;
                cLabel3.Visible = false;
                txtBzKnd1.Visible = false;
                txtBzKnd2.Visible = false;

                cbCurId.Visible = false;
                lstCurId.Visible = false;
            }
          
            // The department filter row appears only when the company setting for the type equals
            // "T". Types 1 and 5 share one setting, and types 2 and 6 share another. Any other
            // type, including 9, leaves the row as the designer set it.
            switch (this.m_type)
            {
                case 1://采购单
                    if (CompHelper.Information.SPC_Comp["CHK_GROUP_UPDEF_O"].Equals("T"))
                    {
                        cLabel43.Visible = true;
                        ctxt4butGroup.Visible = true;
                    }
                    break;
                case 2://销货单 
                    if (CompHelper.Information.SPC_Comp["CHK_GROUP_UPDEF_I"].Equals("T"))
                    {
                        cLabel43.Visible = true;
                        ctxt4butGroup.Visible = true;
                    }
                    break;
                case 3://领料单
                    if (CompHelper.Information.SPC_Comp["CHK_GROUP_UPDEF_T"].Equals("T"))
                    {
                        cLabel43.Visible = true;
                        ctxt4butGroup.Visible = true;
                    }
                    break;
                case 4://生产单
                    if (CompHelper.Information.SPC_Comp["CHK_GROUP_UPDEF_M"].Equals("T"))
                    {
                        cLabel43.Visible = true;
                        ctxt4butGroup.Visible = true;
                    }
                    break;
                case 5://进货单
                    if (CompHelper.Information.SPC_Comp["CHK_GROUP_UPDEF_O"].Equals("T"))
                    {
                        cLabel43.Visible = true;
                        ctxt4butGroup.Visible = true;
                    }
                    break;
                case 6://退货单
                    if (CompHelper.Information.SPC_Comp["CHK_GROUP_UPDEF_I"].Equals("T"))
                    {
                        cLabel43.Visible = true;
                        ctxt4butGroup.Visible = true;
                    }
                    break;
            }
		}

        private void cbCusNo_CheckedChanged(object sender, System.EventArgs e)
        {
            // One handler serves every paired checkbox and picks the controls by the sender's
            // Name, so renaming a checkbox silently stops it from toggling its boxes. cbEdd and
            // chkCustEndDd are not wired to it, and cbCurId toggles only its list.
            switch (((CCheckBox)sender).Name)
            {
                case "cbCusNo":
                    this.txtCusNo1.Enabled = ((CCheckBox)sender).Checked;
                    this.txtCusNo2.Enabled = ((CCheckBox)sender).Checked;
                    break;
                case "cbCusAre":
                    this.txtCusAre1.Enabled = ((CCheckBox)sender).Checked;
                    this.txtCusAre2.Enabled = ((CCheckBox)sender).Checked;
                    break;
                case "cbBzKnd":
                    this.txtBzKnd1.Enabled = ((CCheckBox)sender).Checked;
                    this.txtBzKnd2.Enabled = ((CCheckBox)sender).Checked;
                    break;
                case "cbPrdNo":
                    this.txtPrdNo1.Enabled = ((CCheckBox)sender).Checked;
                    this.txtPrdNo2.Enabled = ((CCheckBox)sender).Checked;
                    break;
                case "cbBillType":
                    this.txtBillType1.Enabled = ((CCheckBox)sender).Checked;
                    this.txtBillType2.Enabled = ((CCheckBox)sender).Checked;
                    break;
                case "cbPrdMark":
                    this.txtPrdMark1.Enabled = ((CCheckBox)sender).Checked;
                    this.txtPrdMark2.Enabled = ((CCheckBox)sender).Checked;
                    break;
                case "cbIndx":
                    this.txtIndxB.Enabled = ((CCheckBox)sender).Checked;
                    this.txtIndxE.Enabled = ((CCheckBox)sender).Checked;
                    break;
                case "cbSDd":
                    this.txtSDd1.Enabled = ((CCheckBox)sender).Checked;
                    this.txtSDd2.Enabled = ((CCheckBox)sender).Checked;
                    break;
                case "cbPrdName":
                    this.lstPrdName.Enabled = ((CCheckBox)sender).Checked;
                    this.txtPrdName.Enabled = ((CCheckBox)sender).Checked;
                    break;
                case "cbCurId":
                    this.lstCurId.Enabled = ((CCheckBox)sender).Checked;
                    break;
            }
        }

        /// <summary>
        /// When the upper bound is still empty, leaving the lower box copies its value across, so
        /// one entry becomes an exact-value range by default. The next four handlers do the same
        /// for their pairs.
        /// </summary>
        private void txtCusNo1_Leave(object sender, System.EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtCusNo2.Text))
            {
                this.txtCusNo2.Text = this.txtCusNo1.Text;
            }
        }

        private void txtCusAre1_Leave(object sender, System.EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtCusAre2.Text))
            {
                this.txtCusAre2.Text = this.txtCusAre1.Text;
            }
        }

        private void txtBzKnd1_Leave(object sender, System.EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtBzKnd2.Text))
            {
                this.txtBzKnd2.Text = this.txtBzKnd1.Text;
            }
        }

        private void txtPrdNo1_Leave(object sender, System.EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtPrdNo2.Text))
            {
                this.txtPrdNo2.Text = this.txtPrdNo1.Text;
            }
        }

        private void txtBillType1_Leave(object sender, System.EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtBillType2.Text))
            {
                this.txtBillType2.Text = this.txtBillType1.Text;
            }
        }

        /// <summary>
        /// Same copy rule for the plain product-mark boxes, which have no lookup button.
        /// </summary>
        private void txtPrdMark1_Leave(object sender, System.EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtPrdMark2.Text))
            {
                this.txtPrdMark2.Text = this.txtPrdMark1.Text;
            }
        }
		private void chkSrhType_CheckedChanged(object sender, EventArgs e)
		{
			// Both product boxes are cleared so a value typed in one mode is not reused in the
			// other.
			this.txtPrdNo2.Text = "";
			this.txtPrdNo1.Text = "";
			this.cLabel4.Visible = !this.chkSrhType.Checked;
			this.txtPrdNo2.Visible = !this.chkSrhType.Checked;
			// In LIKE mode txtPrdNo1 stretches over three columns to fill the space of the hidden
			// label and upper box; otherwise it returns to one column.
			if (this.chkSrhType.Checked)
			{
				if (tableLayoutPanel1 != null)
					tableLayoutPanel1.SetColumnSpan(this.txtPrdNo1, 3);
			}
			else
			{
				if (tableLayoutPanel1 != null)
					tableLayoutPanel1.SetColumnSpan(this.txtPrdNo1, 1);
			}
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) 
		{
            if (!DesignMode)
            {
                // F8 runs the same handler as the Enter button and returns true so the key goes no
                // further. This is skipped in the designer.
                switch (keyData)
                {
                    case Keys.F8:
                        btnEnter_Click(this.btnEnter, null);
                        return true;
                }
            }
			return base.ProcessCmdKey (ref msg, keyData);
		}

		private void rbtnPreCust_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		private void ctxt4butGroup_Enter(object sender, EventArgs e)
		{
			// Reset on every focus so the lookup always offers only DEPT rows whose GROUP_ID is
			// 'Y' or that have no UP value.
			this.ctxt4butGroup.QueryWinID = "DEPT";
			this.ctxt4butGroup.RowFilter = " ISNULL(GROUP_ID,'')='Y' OR UP IS NULL ";
		}

		private void ctxt4butGroup_FormatString(object sender, ConvertEventArgs e)
		{
			// Shows the department name from the local DEPT data for the code held in the box.
			DataAssistant.LocalDataAssistant("DEPT").FormatString("NAME", e);
		}

		private void ctxt4butGroup_Leave(object sender, EventArgs e)
		{
			// Checks the typed code against the local DEPT data. The message passed is the code in
			// brackets followed by the COMMON.HINT.NO_DEP resource text.
			DataAssistant.LocalDataAssistant("DEPT").IsExists(sender, new object[]{ctxt4butGroup.Text}, string.Format("[{0}]{1}", ctxt4butGroup.Text, Priratec.Global.ResourceHelper.ResourceManager["COMMON.HINT.NO_DEP"]));
		}
    }
}
