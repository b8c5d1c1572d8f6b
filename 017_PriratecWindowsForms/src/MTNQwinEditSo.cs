/*
 * Sets up a search window over sales order lines: MF_POS headers with their TF_POS lines,
 * production quantities summed from MF_MO, and contacts reached through TF_RCV and MF_MA. OnLoad
 * calls ReSetCondition before the base load, so the SQL body, filter, ordering, visible and hidden
 * columns and condition fields are all set first. The Load handler then merges user-defined fields
 * into the body through DefineSetup. OsId and CusNo shape the filter and the contact lookup, so
 * they are read when the window loads. ButtonBeforeSelect refuses a selection that spans several
 * customers.
 */
using System;
using System.Data;
using static Priratec.Common.CommonVar.Rights;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Priratec.Windows.Forms.Helpers;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// MTNQwinEditSo 的摘要描述。
    /// </summary>
    public class MTNQwinEditSo : CMQwinEdit
    {
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Program code that the Load handler passes to DefineSetup.
		/// </summary>
		private string BasePGM="";
        private string _cusNo = "";
        private string _prdNo = "";
        private string _prdMark = "";
        private string _osNo = "";
        /// <summary>
        /// ReSetCondition writes this value into the OS_ID filter, so by default only SO orders are
        /// listed.
        /// </summary>
        private string _osId = "SO";
        private string _cntNo = "";

		public MTNQwinEditSo(string pgm, AdvanceRights formRights, Priratec.Windows.Forms.Helpers.CPropertyDataHelper propertyHelper)
           :base(pgm,formRights,propertyHelper)
        {       
            this.BasePGM = pgm;
            InitializeComponent();
            // The Load handler finds the grid as cDataGrid1_QESo, so this suffix has to stay in
            // step with that lookup.
            this.DataGridName += "_QESo";
            CompHelper.Information.DRP_Prop["ENABLE_WIN_DEFINE"] = "T";
        }

        #region 属性

        /// <summary>
        /// 客戶信息
        /// </summary>
        public string CusNo
        {
            get{return _cusNo;}
            set{_cusNo = value;}
        }
        /// <summary>
        /// 商品編號
        /// </summary>
        public string PrdNo
        {
            get { return _prdNo; }
            set { _prdNo = value; }
        }
        /// <summary>
        /// 特征
        /// </summary>
        public string PrdMark
        {
            get { return _prdMark; }
            set { _prdMark = value; }
        }
        /// <summary>
        /// 業務服務
        /// </summary>
        public string OsNo
        {
            get { return _osNo; }
            set { _osNo = value; }
        }
        /// <summary>
        /// 單據類型:委托销售/销售 
        /// </summary>
        public string OsId
        {
            get { return _osId; }
            set { _osId = value; }
        }
        /// <summary>
        /// 联系人
        /// </summary>
        public string CntNo
        {
            get { return _cntNo; }
            set { _cntNo = value; }
        }

        #endregion

        protected override void OnLoad(EventArgs e)
        {
            // This has to come before base.OnLoad so the conditions exist when the base load uses
            // them. The SQL string it returns is not needed here.
            this.ReSetCondition();//重置条件
            base.OnLoad(e);
        }

        /// <summary>
        /// 重置查詢條件
        /// </summary>
        public override void InitCondition(ConditionType _ct)
        {
            // Every lookup box of the OS_NO condition is pointed at the MTNPOS query window.
            if ( string.Compare("OS_NO", _ct.FieldName)==0)
            {
                Control[] controls = _ct.GetControl();
                if (controls.Length > 0)
                {
                    for (int i = 0; i < controls.Length; i++)
                    {
                        if (controls[i] as CTextBox4Button != null)
                        {
                            (controls[i] as CTextBox4Button).QueryWinID="MTNPOS";
                        }
                    }
                }
            }
            else if (string.Compare("OS_DD", _ct.FieldName) == 0)
            {
                // The start box gets the first day of this month. The end box gets that day plus
                // one month minus one day, which is the month's last day.
                Control[] controls = _ct.GetControl();
                if (controls.Length > 0 && controls[0] as CDateTimeTextBox != null)
                {
                    (controls[0] as CDateTimeTextBox).Text = DateTime.Now.Year + "-" + DateTime.Now.Month + "-01";
                }
                if (controls.Length > 1 && controls[1] as CDateTimeTextBox != null)
                {
                    (controls[1] as CDateTimeTextBox).Text = Convert.ToDateTime(DateTime.Now.Year + "-" + DateTime.Now.Month + "-01").AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd");
                }
            }
            else if (string.Compare("CNT_NO", _ct.FieldName) == 0)
            {
                // Limits contact lookups to the current CusNo. Single quotes are doubled, so O'K
                // becomes 'O''K', and a null CusNo gives CUS_NO=''.
                Control[] controls = _ct.GetControl();
                if (controls.Length > 0 && controls[0] as CTextBox4Button != null)
                {
                    (controls[0] as CTextBox4Button).SQLWhere = "CUS_NO='" + (CusNo ?? "").Replace("'", "''") + "'";
                }
                if (controls.Length > 1 && controls[1] as CTextBox4Button != null)
                {
                    (controls[1] as CTextBox4Button).SQLWhere = "CUS_NO='" + (CusNo ?? "").Replace("'", "''") + "'";
                }
            }
        }
        /// <summary>
        /// 重置查詢條件
        /// </summary>
        public  string ReSetCondition()
        {
            // Keeps checked, uncancelled, unclosed orders of the OsId type that have a CLS_DATE,
            // ISSVS 'T' and CHK_FX not 'T'. The line must still have quantity left after QTY_PRE,
            // QTY_IC, QTY_PS and QTY_RK, so 10-3-0-5-2 = 0 drops it. Its summed production
            // quantity A.QTY must also be above zero.
            string where = " WHERE MF_POS.OS_ID IN ('" + (OsId ?? "").Replace("'", "''") + "')  And (IsNull(MF_POS.CANCEL_ID,'')<>'T') and isnull(MF_POS.CLS_ID,'F')<>'T' and isnull(MF_POS.CHK_MAN,'')<>'' and MF_POS.CLS_DATE is not null AND ISNULL(ISSVS,'F')='T' AND ISNULL(CHK_FX,'F')='F' AND isnull(TF_POS.QTY,0)-isnull(TF_POS.QTY_PRE,0)-isnull(TF_POS.QTY_IC,0)-isnull(TF_POS.QTY_PS,0)-isnull(TF_POS.QTY_RK,0)>0 AND ISNULL(A.QTY,0)>0";
            
            this.CondtionSet = "MF_POS.CUS_NO=Q#CUST1@A\nMF_POS.OS_DD=G#@B\nTF_POS.PRD_NO=Q#PRDT2@B\nMF_POS.OS_NO=Q#MFPOS8@B\nMF_MA.CNT_NO=Q#CONTACT1@B";	
            this.ResourceID = "MTN";

            // Subquery A sums MF_MO quantity per SO_NO and EST_ITM, multiplied by each order's
            // package factor. QTY divides that sum by the factor of the line's own unit, so A.QTY
            // 24 on UNIT '2' with PK2_QTY 12 shows 2. A missing factor counts as 1.
            this.ConditionBody = " SELECT MF_POS.OS_DD,MF_POS.OS_NO,TF_POS.ITM,TF_POS.WC_NO,MF_POS.CUS_NO,CUST.NAME AS CUS_NAME,MF_POS.BIL_TYPE,MF_POS.REM AS REM_H, MF_POS.CAS_NO,MF_POS.PAY_MTH,MF_POS.PAY_DAYS,MF_POS.INT_DAYS,MF_POS.CHK_DAYS,MF_POS.PAY_DD,MF_POS.CHK_DD,MF_POS.PAY_REM,MF_POS.SEND_MTH,MF_POS.SEND_WH,MF_POS.ADR, MF_POS.PO_DEP,MF_POS.SAL_NO,MF_POS.CARD_NO,MF_POS.SEND_AREA,MF_POS.TAX_ID,MF_POS.OS_ID,MF_POS.CUR_ID,"+
                               "\n TF_POS.PRD_NO,TF_POS.PRD_NAME,TF_POS.PRD_MARK,TF_POS.EST_ITM,TF_POS.WH,TF_POS.EST_DD,TF_POS.REM,TF_POS.MTN_REM,"+
                               "\n TF_POS.UNIT, (CASE WHEN TF_POS.UNIT='2' THEN PRDT.PK2_UT WHEN TF_POS.UNIT='3' THEN PRDT.PK3_UT ELSE PRDT.UT END) AS UNIT_NAME,"+ 
                               "  (ISNULL(A.QTY,0)/(CASE WHEN TF_POS.UNIT = '2' THEN ISNULL(PRDT.PK2_QTY,1) WHEN TF_POS.UNIT = '3'THEN ISNULL(PRDT.PK3_QTY,1) ELSE 1 END)) AS QTY ,"+
                               "\n PRDT.CHK_RTN,"+     
                               "\n TF_POS.BAT_NO,MF_MA.CNT_NO,CONTACT.NAME AS CNT_NAME,PRDT.SPC,TF_POS.PRE_ITM,TF_POS.OTH_ITM,TF_POS.VALID_DD,TF_POS.DIS_CNT,TF_POS.UP,TF_POS.TAX_RTO,TF_POS.FREE_ID,TF_POS.MTN_TYPE,TF_POS.MTN_DD,TF_POS.MTN_ALL_ID,TF_POS.RTN_DD,TF_POS.AMTN,TF_POS.AMT "+
                               "\n  @SQL_SELECT "+
                               "\n FROM MF_POS "+
                               "\n LEFT JOIN  TF_POS ON TF_POS.OS_ID = MF_POS.OS_ID AND TF_POS.OS_NO = MF_POS.OS_NO"+
                               "\n LEFT JOIN (SELECT MF_MO.EST_ITM,MF_MO.SO_NO,SUM(ISNULL(QTY,0)* (CASE WHEN MF_MO.UNIT = '2' THEN ISNULL(PRDT.PK2_QTY,1) WHEN MF_MO.UNIT = '3'THEN ISNULL(PRDT.PK3_QTY,1) ELSE 1 END)) AS QTY FROM MF_MO LEFT JOIN PRDT ON PRDT.PRD_NO = MF_MO.MRP_NO GROUP BY MF_MO.EST_ITM,MF_MO.SO_NO) A ON A.SO_NO = MF_POS.OS_NO AND A.EST_ITM = TF_POS.EST_ITM "+
                               "\n LEFT JOIN TF_RCV ON TF_RCV.RV_ID = TF_POS.BIL_ID AND TF_RCV.RV_NO = TF_POS.QT_NO AND TF_RCV.KEY_ITM = TF_POS.OTH_ITM "+
                               "\n LEFT JOIN MF_MA ON MF_MA.MA_ID = TF_RCV.MA_ID AND MF_MA.MA_NO = TF_RCV.MA_NO "+
                               "\n LEFT JOIN CONTACT ON CONTACT.CNT_NO = MF_MA.CNT_NO AND CONTACT.CUS_NO = MF_MA.CUS_NO "+
                               "\n LEFT JOIN CUST ON CUST.CUS_NO = MF_POS.CUS_NO "+
                               "\n LEFT JOIN PRDT ON PRDT.PRD_NO = TF_POS.PRD_NO "+
                               "\n @SQL_JOIN \n";

                        where += CommonHelper.GetSQLWhere(this.FormRights.Query,this.FormRights.DeptSet,"MF_POS");
                        where = where.Replace("MF_POS.DEP", "MF_POS.PO_DEP");
                        // Stores the filter only after the rights clause, built against
                        // MF_POS.DEP, has been pointed at PO_DEP.
                        this.ConditionWhere = where;
                        this.ConditionOrderBy = " MF_POS.OS_DD DESC,MF_POS.OS_NO DESC";
                        this.ConditionDisplay = "OS_DD\nOS_NO\nITM\nPRD_NAME\nPRD_MARK\nQTY\nUNIT_NAME\nWH\nCUS_NAME";
                        // These columns are still selected but kept out of view.
                        this.ConditionHide = "PAY_MTH\nPAY_DAYS\nINT_DAYS\nCHK_DAYS\nPAY_DD\nPAY_REM\nSEND_MTH\nSEND_WH\nADR\nPO_DEP\nSAL_NO\nCARD_NO\nSEND_AREA\nTAX_ID\nOS_ID\nCUR_ID\nREM_H\nCHK_DD\nUNIT";
                        this.CondtionBodyTableName = "TF_POS";
			// Returns body, filter and ordering as one statement, in addition to the properties
			// set above.
			return (this.ConditionBody + this.ConditionWhere + "ORDER BY " + this.ConditionOrderBy);
		}

        /// <summary>
        /// 檢查是否允許了選擇,
        /// </summary>
        /// <param name="drSelect">選擇的數據</param>
        /// <returns>當Retun不為空時,提示Retun的字符信息</returns>
        public override string ButtonBeforeSelect(DataRow[] drSelect)
        {
            Dictionary<string, string> dicCusNo = new Dictionary<string, string>();
            string strCusNo;
            foreach (DataRow dr in drSelect)
            {
                strCusNo = dr["CUS_NO"].ToString();
                if (!dicCusNo.ContainsKey(strCusNo))
                {
                    dicCusNo.Add(strCusNo, "");
                }
            }
            if (dicCusNo.Count > 1)
            {
                return ResourceHelper.ResourceManager["COMMON.HINT.NOTCAN_GET2CUSNO"];
            }
            return string.Empty;
        }
        private void MTNQwinEditSo_Load(object sender, EventArgs e)
        {

            this.DefineSetup.CustomGetDefineData(this.BasePGM);
            // Exceptions from DefineSetup propagate out of the Load handler, because there is no
            // catch here.
            this.DefineSetup.SetDataGridStyle(this.BasePGM, (CDataGrid)base.Controls["pnlFill"].Controls["cDataGrid1_QESo"], "2");

            string sql = this.ConditionBody;
            // Runs on the body by reference with the MF_POS and TF_POS names. Any _MF_POS_Z and
            // _TF_POS_Z fragments are then stripped out.
            this.DefineSetup.BuildReportSql("MF_POS", "TF_POS", ref sql);
            this.ConditionBody = sql.Replace("_MF_POS_Z", "").Replace("_TF_POS_Z", "");
        }
        #region Windows Form Designer generated code
		
		/// <summary>
		/// 清理所有正在使用的資源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The designer container is released only on an explicit Dispose call, before the base
			// class cleans up.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.pnlTopCondition.Size = new System.Drawing.Size(643, 93);
            // 
            // MTNQwinEditSo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.ClientSize = new System.Drawing.Size(804, 353);
            this.Name = "MTNQwinEditSo";            
            this.Load += new System.EventHandler(this.MTNQwinEditSo_Load);
            this.ResumeLayout(false);
        }
	#endregion
    }
}
