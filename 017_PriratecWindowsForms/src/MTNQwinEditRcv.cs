/*
 * Sets up a search window over receiving records: MF_RCV headers joined to their TF_RCV lines,
 * with product, contact and customer lookups. The constructor renames the result grid, and OnLoad
 * sets the SQL body, filter, ordering, visible columns and condition fields before the base load
 * runs. The Load handler then passes that body through DefineSetup to merge user-defined fields.
 * InitCondition pre-fills condition boxes, and ButtonBeforeSelect refuses a selection that spans
 * more than one customer.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Priratec.Windows.Forms.Helpers;
using Priratec.Common.CommonVar;
using Priratec.Windows.Forms;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
    public class MTNQwinEditRcv : CMQwinEdit
    {
        private System.ComponentModel.IContainer components;
		/// <summary>
		/// Program code without the QE suffix, which the Load handler passes to DefineSetup.
		/// </summary>
		private string BasePGM="";
        private string _cusNo;

        /// <summary>
        /// InitCondition copies this into the CUS_NO box, and only when it is not null or empty.
        /// </summary>
        public string CusNo
        {
            get { return _cusNo; }
            set { _cusNo = value; }
        }

        public MTNQwinEditRcv(string pgm, Priratec.Common.CommonVar.Rights.AdvanceRights formRights, CPropertyDataHelper propertyHelper)
            : base(pgm, formRights,  propertyHelper)
        {          
            InitializeComponent();
            ViewPGM = pgm + "QE";
            BasePGM = pgm;
            // The Load handler looks the grid up as cDataGrid_QE, so this rename has to happen
            // here, once the grid already exists.
            base.Controls["pnlFill"].Controls["cDataGrid1"].Name = "cDataGrid_QE";
            CompHelper.Information.DRP_Prop["ENABLE_WIN_DEFINE"] = "T";
        }

        protected override void OnLoad(EventArgs e)
        {
            this.ButtonAddVisiable = false;
			this.ButtonEditVisiable = false;
			// Replaces the 761 by 353 size set in InitializeComponent.
			base.ClientSize = new Size(917, 375);
            // QTY is the quantity still open, multiplied by the package factor of the line's unit.
            // For example, QTY 10, QTY_SO 3, QTY_RR 2 and UNIT '2' with PK2_QTY 12 gives
            // (10-3-2)*12 = 60. Units other than 2 or 3 use a factor of 1.
            ConditionBody = "SELECT TF.RV_ID,TF.RV_NO,TF.ITM,TF.PRD_NO,TF.PRD_NAME, TF.WH,TF.PRD_MARK,TF.WC_NO,TF.UNIT,TF.SA_NO,TF.SA_ITM,(ISNULL(TF.QTY,0)-ISNULL(TF.QTY_SO,0)-ISNULL(TF.QTY_RR,0))*(CASE WHEN TF.UNIT = '2' THEN ISNULL(A.PK2_QTY,0.00) WHEN TF.UNIT = '3' THEN ISNULL(A.PK3_QTY,0.00) ELSE 1 END) AS QTY,TF.MA_ID,TF.MA_NO,TF.MA_ITM,TF.BAT_NO,TF.VALID_DD,TF.MTN_DD,TF.EST_DD,TF.RTN_DD,TF.REM,TF.KEY_ITM,TF.MTN_TYPE,TF.MTN_ALL_ID, MF.RV_DD,MF.CUS_NO,MF.SAL_NO,MF.DEP_RCV,MF.DEP_SEND,MF.EST_DD AS MF_EST_DD,MF.CAS_NO,MF.CNT_NO,MF.CNT_REM,MF.BIL_TYPE,MF.SYS_DATE,MF.CLS_DATE,MF.PRT_SW,MF.USR,MF.CHK_MAN,MF.CLS_ID,MF.CLS_AUTO,MF.REM AS MFREM,A.SPC,(CASE WHEN TF.UNIT='2' THEN A.PK2_UT WHEN TF.UNIT='3' THEN A.PK3_UT ELSE A.UT END) AS UT_NAME, MF.CNT_NAME,MF.TEL_NO,MF.CELL_NO,MF.CNT_ADR,MF.OTH_NAME,D.NAME AS CUS_NAME,TF.REM1 " +
                "@SQL_SELECT " +                
                "FROM MF_RCV AS MF INNER JOIN  TF_RCV AS TF ON TF.RV_ID = MF.RV_ID and TF.RV_NO = MF.RV_NO " +
                "LEFT JOIN PRDT A ON A.PRD_NO=TF.PRD_NO "+
                "LEFT JOIN CONTACT C ON C.CUS_NO=MF.CUS_NO AND C.CNT_NO=MF.CNT_NO " +
                "LEFT JOIN CUST D ON D.CUS_NO=MF.CUS_NO  " +
                "@SQL_JOIN";

            this.ConditionDisplay = "RV_DD\nRV_NO\nITM\nPRD_NAME\nWH_NAME\nPRD_MARK\nUT_NAME\nQTY\nCUS_NAME\nCNT_NAME";
            this.ConditionOrderBy = "MF.RV_DD DESC";
            // Keeps RV lines whose header is unclosed and has a checker, and which still have
            // quantity beyond QTY_RR plus QTY_SO.
            this.ConditionWhere = "WHERE TF.RV_ID='RV' AND isNull(MF.CLS_ID,'F')<>'T' And isNull(MF.CHK_MAN,'')<>'' AND isNull(TF.QTY,0)>(isNull(TF.QTY_RR,0)+isNull(TF.QTY_SO,0)) ";
            this.ConditionWhere += CommonHelper.GetSQLWhere(this.FormRights.Query, this.FormRights.DeptSet, "MF");//权限
            // Points the rights filter, which is built against MF.DEP, at the receiving department
            // column.
            this.ConditionWhere = this.ConditionWhere.Replace("MF.DEP", "MF.DEP_RCV");//权限
            this.CondtionBodyTableName = "TF_RCV";
            this.CondtionSet = "MF.CUS_NO=Q#CUST1@A\nMF.RV_DD=G#@B\nTF.PRD_NO=Q#PRDT2@B\nMF.RV_NO=Q#MF_RCV1@B\nC.CNT_NO=Q#CONTACT1@B";
            this.Text = ResourceHelper.ResourceManager["MTN.RPTMTNRCV.RV"] + ResourceHelper.ResourceManager["COMMON.BUTTON.SEARCH"];
            
            base.OnLoad(e);
        }

        public override void InitCondition(ConditionType _ct)
        {
            // CUS_NO is matched here regardless of case, while RV_DD below is matched
            // case-sensitively.
            if (System.Collections.CaseInsensitiveComparer.Default.Compare("CUS_NO", _ct.FieldName) == 0)
            {
                if (!string.IsNullOrEmpty(CusNo))
                {
                    Control[] controls = _ct.GetControl();
                    if (controls.Length > 0 && controls[0] as CTextBox4Button != null)
                    {
                        (controls[0] as CTextBox4Button).Text = CusNo;
                    }
                }
            }
            else if (string.Compare("RV_DD", _ct.FieldName) == 0)
            {
                // The start box gets the first day of this month, with the month not zero-padded.
                // The end box gets that day plus one month minus one day, which is the month's
                // last day in yyyy-MM-dd form.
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
        }
        /// <summary>
        /// Counts distinct CUS_NO values. For example, rows C1, C1 and C2 give two keys, so the
        /// hint text is returned. An empty selection returns an empty string.
        /// </summary>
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
            if(dicCusNo.Count>1)
            {
                return ResourceHelper.ResourceManager["COMMON.HINT.NOTCAN_GET2CUSNO"];
            }
            return string.Empty;
        }
		private void MTNQwinEditRcv_Load(object sender, EventArgs e)
        {
            this.DefineSetup.CustomGetDefineData(BasePGM);
            try
            {
                // If applying the saved grid style fails, the error is swallowed and the window
                // keeps its default layout.
                this.DefineSetup.SetDataGridStyle(BasePGM,(CDataGrid)base.Controls["pnlFill"].Controls["cDataGrid_QE"],"2");
            }
            catch
            { }
            string sql = this.ConditionBody;
            // Runs on the body by reference with the MF and TF aliases. Any _MF_RCV_Z and
            // _TF_RCV_Z fragments are then stripped out.
            this.DefineSetup.BuildReportSql("MF", "TF", ref sql);
            this.ConditionBody = sql.Replace("_MF_RCV_Z", "").Replace("_TF_RCV_Z", "");
        }
        #region Windows Form Designer generated code
		
		/// <summary>
		/// 清理所有正在使用的資源。
		/// </summary>
		protected override void Dispose(bool disposing)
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

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.pnlTopCondition.Size = new System.Drawing.Size(600, 93);
            // 
            // MTNQwinEditRcv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.ClientSize = new System.Drawing.Size(761, 353);
            this.Name = "MTNQwinEditRcv";
            this.Load += new System.EventHandler(this.MTNQwinEditRcv_Load);
            this.ResumeLayout(false);
        }
	#endregion
    }
}
