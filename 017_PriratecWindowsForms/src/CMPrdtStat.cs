/*
 * A modal picker that lists the positive stock one product holds in each warehouse, both as plain
 * stock rows and as batch balances, and hands the rows the user picks back to the caller. On load,
 * GetData builds a SQL query, runs it through the remote query service and adds a QTY_USE column
 * per row, taken from the remote DrpSA lookup when BillId is "SA" and from a common helper
 * otherwise. The result is bound to the grid. OK copies the current and selected rows into
 * SelectData. Callers set WH, BillId, ChkUnder, IncludeBat, CombChkPrdt and B_DateTime before
 * showing the form, because Load reads them.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Priratec.Common.CommonVar;
using static Priratec.Common.CommonVar.Rights;
using Priratec.Global;
using Priratec.RemotingManagement;
using Priratec.RemotingManagement.Data;
using Priratec.Windows.Forms;
using Priratec.Windows.Forms.Helpers;
using System.Collections.Generic;

namespace Priratec.Windows.Forms
{
	/// <summary>
	/// CMPrdtStat 的摘要描述。
	/// </summary>
	public class CMPrdtStat : Priratec.Windows.Forms.CMForm
	{
		/// <summary>
		/// Stays null until OK is pressed. After that it holds a schema copy of the grid's DataSet
		/// with only the picked rows.
		/// </summary>
		private DataSet _selectData = null;
		private string _prdNo;
        private string _wh;
        /// <summary>
        /// Only the value "SA" routes QTY_USE through the DrpSA lookup.
        /// </summary>
        private string _billId = "";
        private string _CombChkPrdt = "";
        /// <summary>
        /// Kept as text and taken when the form is constructed. GetWh parses it back with
        /// Convert.ToDateTime, so any value set here must parse in the current culture or GetWh
        /// throws.
        /// </summary>
        private string _dateTime = DateTime.Now.ToString();
        /// <summary>
        /// Only "T" counts as true when GetPrdt1Qty passes it on.
        /// </summary>
        private string _chkUnder = "";
        private string _includeBat = "";
        public string ChkUnder
        {
            get { return _chkUnder; }
            set { _chkUnder = value; }
        }
        public string IncludeBat
        {
            get { return _includeBat; }
            set { _includeBat = value; }
        }

        public string BillId
        {
            get { return _billId; }
            set { _billId = value; }
        }

		public DataSet SelectData
		{
			get
			{
				return this._selectData;
			}
		}

        /// <summary>
        /// When non-empty, GetData restricts the query to this single warehouse.
        /// </summary>
        public string WH
        {
            get
            {
                return this._wh;
            }
            set
            {
                this._wh = value;
            }
        }

        public string CombChkPrdt
        {
            get { return this._CombChkPrdt; }
            set { this._CombChkPrdt = value; }
        }

        public string B_DateTime
        {
            get { return this._dateTime; }
            set { this._dateTime = value; }
        }
		/// <summary> 
		/// 設計工具所需的變數。
		/// </summary>
		private bool _keyPress;
		private System.ComponentModel.IContainer components;
		private Priratec.Windows.Forms.CPanel cPanel1;
		private Priratec.Windows.Forms.CButtonXP btnCancel;
		private Priratec.Windows.Forms.CButtonXP btnOK;
		private Priratec.Windows.Forms.CPanel cPanel2;
		private Priratec.Windows.Forms.CDataGrid cDataGrid1;
		private Priratec.Windows.Forms.CLabel lblPrdNo;
		private Priratec.Windows.Forms.CLabel cLabel1;

		public CMPrdtStat(string prdNo,string pgm
			,AdvanceRights formRights, Helpers.CPropertyDataHelper propertyHelper
			):
			base(pgm, formRights, propertyHelper)
		{
			// The product number is stored before InitializeComponent so that Load and GetData can
			// filter on it.
			this._prdNo = prdNo;

			InitializeComponent();

			// Moves the grid's cell cursor by whole rows, matching the row-picking behaviour of
			// OK.
			this.cDataGrid1.CellMove = EGridCellMove.OnlyRow;
		}

        //傳回1.受參數設定影響的PrdT1中的WH(beginwh,endwh)  陣列 ==> WH.Items[0]
        //2.受參數設定影響的戚別的數量QTY_USE                陣列 ==> QTY_USE.Items[0]
        private ArrayList GetWh(string WhPrdt,string WhCst, string PrdNo, string PrdMark, string batNo)
        {
            // Always returns two items. When the two warehouses, product and mark are all empty,
            // it returns [0, 0] without a remote call; batNo is not part of that test. Otherwise
            // each argument is wrapped in a one-item list for the list overload.
            ArrayList arrData = new ArrayList();
            if ((WhPrdt == null || string.IsNullOrEmpty(WhPrdt))
                && (WhCst == null || string.IsNullOrEmpty(WhCst))
                && string.IsNullOrEmpty(PrdNo) && string.IsNullOrEmpty(PrdMark))
            {
                arrData.Add(0);
                arrData.Add(0);
                return arrData;
            }
            ArrayList WhPrdtA = new ArrayList();
            ArrayList WhCstA = new ArrayList();
            ArrayList PrdNoA = new ArrayList();
            ArrayList PrdMarkA = new ArrayList();
            ArrayList BatNo = new ArrayList();

            WhPrdtA.Add(WhPrdt);
            WhCstA.Add(WhCst);
            PrdNoA.Add(PrdNo);
            PrdMarkA.Add(PrdMark);
            BatNo.Add(batNo);
            arrData = GetWh(WhPrdtA, WhCstA, PrdNoA, PrdMarkA, BatNo);
            // The list overload returns one list per result kind. Only the first entry of each is
            // kept, which assumes the remote result has two lists that each hold at least one
            // item.
            arrData[0] = ((ArrayList)arrData[0])[0];
            arrData[1] = ((ArrayList)arrData[1])[0];

            return arrData;
        }
        private ArrayList GetWh(ArrayList WhPrdt, ArrayList WhCst, ArrayList PrdNo, ArrayList PrdMark, ArrayList batNo)
        {
            // Sends the parallel lists, the bill date and CombChkPrdt to "DrpSA.rem" and returns
            // its result as is.
            ArrayList arrData = new ArrayList();


            DateTime theDate = Convert.ToDateTime(this.B_DateTime);
            Dictionary<string, object> getParams = new Dictionary<string, object>();
            getParams.Add("WH_PRDT", WhPrdt);
            getParams.Add("WH_CST", WhCst);
            getParams.Add("PRD_NO", PrdNo);
            getParams.Add("PRD_MARK", PrdMark);
            getParams.Add("PS_DD", theDate);
            getParams.Add("BAT_NO", batNo);
            getParams.Add("COMB_CHECK_PRDT1", this.CombChkPrdt);
            arrData = CCustomDataManager.LoadArrayList("DrpSA.rem", getParams);

            return arrData;
        }


        private decimal GetPrdt1Qty(string prdNo, string prdMark, string wh, string batNo)
        {
            // Any ChkUnder other than "T", including empty, becomes false. The one-element flag
            // array is passed with its only entry true.
            bool chkUnder = this.ChkUnder == "T";
            string includeBat = this.IncludeBat;
            bool[] lsRdtType ={ true };
            return CommonHelper.GetPrdt1OrBatRecQty(prdNo, prdMark, wh, batNo, chkUnder, includeBat, lsRdtType);
        }

        private static string SqlQuote(string value)
        {
            // Doubles single quotes so the value can sit inside a SQL string literal, and turns
            // null into empty. For example, A'B becomes A''B.
            return value == null ? "" : value.Replace("'", "''");
        }

		void GetData()
		{
            string sqlWhereSPCPSWD = "";
            // For users with the special-password restriction, rows are limited to the warehouses
            // and products listed in @GETMYWH and @GETMYPRDT. Rows whose WH or PRD_NO is empty
            // still pass.
            if (CommonHelper.HasFxSpcPswd(LoginUserHelper.USERID, true))
            {
                //有指定倉庫
                sqlWhereSPCPSWD += " AND (P1.WH = '' OR P1.WH IN (SELECT A.WH FROM @GETMYWH A ))";

                //有指定貨品
                sqlWhereSPCPSWD += " AND (P1.PRD_NO='' OR P1.PRD_NO IN (SELECT A.PRD_NO FROM  @GETMYPRDT A ))";
            }
            if (!string.IsNullOrEmpty(this._wh))
            {
                sqlWhereSPCPSWD = sqlWhereSPCPSWD + " AND P1.WH='" + SqlQuote(this._wh) + "'";
            }
			// The union yields PRDT1 stock with an empty BAT_NO plus batch balances from BAT_REC1,
			// where a batch with 10 in and 4 out gives 6. Only positive quantities are kept. The
			// inner joins drop rows that have no product or warehouse master. Rows are sorted by
			// warehouse, mark and batch.
			string strSql = "SELECT P1.PRD_NO,P1.PRD_MARK,ISNULL(P1.QTY,0) AS QTY_WH,P1.BAT_NO, P1.WH,MY_WH.NAME AS WH_NAME,\n"
                + " P.DFU_UT,P.BAR_CODE,P.SPC,P.IDX1,P.PAK_NW,P.PAK_UNIT,P.PAK_WEIGHT_UNIT,P.VALID_DAYS,P.REM \n"
                + " FROM ( SELECT PRD_NO,PRD_MARK,WH,QTY,'' AS BAT_NO FROM PRDT1 " +
                        " UNION ALL " +
                        " SELECT PRD_NO,PRD_MARK,WH,(ISNULL(QTY_IN,0) - ISNULL(QTY_OUT,0)) AS QTY,BAT_NO FROM BAT_REC1" +
                        ") P1 \n"
                + " INNER JOIN \n"
                + " PRDT P WITH(NOLOCK) \n"
                + " ON P.PRD_NO = P1.PRD_NO \n INNER JOIN MY_WH ON MY_WH.WH=P1.WH \n"
                + " WHERE P.PRD_NO='" + SqlQuote(this._prdNo) + "' AND ISNULL(P1.QTY,0)>0"
                + sqlWhereSPCPSWD + " ORDER BY P1.WH,P1.PRD_MARK,P1.BAT_NO ";

            Dictionary<string, object> getParams = new Dictionary<string, object>();
            getParams.Add("SQLSTRING", strSql);
            getParams.Add("SPCPSWD", "T");
            PriratecDataSet myDataSet = CDataSetDataManager.GetDataSet("Query_Service.rem", getParams);

			// A null result leaves the grid untouched and does not move focus.
			if (myDataSet != null)
			{
				// Renamed to match the grid's DataMember "PRDT1", so that binding finds the table.
				myDataSet.Tables[0].TableName = "PRDT1";

                // QTY_USE is computed here only when the query did not already return it. This
                // costs one helper or remote call per row.
                if (!myDataSet.Tables[0].Columns.Contains("QTY_USE"))
                {
                    decimal thisDecimal = 0; ;
                    myDataSet.Tables[0].Columns.Add("QTY_USE", typeof(decimal));
                    ArrayList arrWh;
                    foreach (DataRow drow in myDataSet.Tables[0].Rows)
                    {
                        if (BillId == "SA")
                        {
                            // The row's warehouse is passed as both the product and the customer
                            // warehouse. If the first returned item does not parse as a decimal,
                            // TryParse leaves 0 in the cell.
                            arrWh = GetWh(drow["WH"].ToString(), drow["WH"].ToString(),
                            drow["PRD_NO"].ToString(), drow["PRD_MARK"].ToString(), drow["BAT_NO"].ToString());
                            decimal.TryParse(arrWh[0].ToString(), out thisDecimal);
                            drow["QTY_USE"] = thisDecimal;
                        }
                        else
                        {
                            drow["QTY_USE"] = GetPrdt1Qty(drow["PRD_NO"].ToString(), drow["PRD_MARK"].ToString(), drow["WH"].ToString(), drow["BAT_NO"].ToString());
                        }
                        
                    }
                }
				// The mark columns are created on the table before binding, so the grid's custom
				// fields can use them.
				PMarkHelper.CreatePMark(myDataSet.Tables[0]);
				this.cDataGrid1.RefreshDBGrid(myDataSet);

                // Selecting the first row gives OK a current row even if the user never clicks.
                if (myDataSet.Tables[0].Rows.Count > 0)
					this.cDataGrid1.Select(0);
                this.cDataGrid1.Focus();
			}
		}

		private void CMPrdtStat_Load(object sender, System.EventArgs e)
		{
			GetData();
			
			DataAssistant da = new DataAssistant();
			// Looks the product up by key in the local PRDT data. If it is not found, the label
			// keeps its designer text.
			DataRow drow = da.LocalDataAssistant("PRDT").Find(new object[] { this._prdNo });

			if (drow != null)
			{
				this.lblPrdNo.Text = String.Format("{0}/{1}", drow["PRD_NO"], drow["NAME"]);
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Clone copies only the schema, so SelectData starts with an empty PRDT1 table.
			this._selectData = ((DataSet)this.cDataGrid1.DataSource).Clone();
			// Position is -1 when the grid has no rows, and SelectData then stays empty.
			if (this.BindingContext[this.cDataGrid1.DataSource, this.cDataGrid1.DataMember].Position >= 0)
			{
				DataRowView thisRowView = this.BindingContext[this.cDataGrid1.DataSource, this.cDataGrid1.DataMember].Current as DataRowView;
				DataView myDataView = ((System.Windows.Forms.CurrencyManager)this.BindingContext[this.cDataGrid1.DataSource, this.cDataGrid1.DataMember]).List as DataView;
			
				for (int i=0; i<myDataView.Count; i++)
				{
					// Picks, in view order, every multi-selected row plus the current row. Each
					// row is added once even if it is both.
					if (this.cDataGrid1.IsSelected(i) || thisRowView == myDataView[i])
						this._selectData.Tables[0].Rows.Add(myDataView[i].Row.ItemArray);
				}
			}
			// Setting DialogResult closes the modal form and returns OK to the caller.
			this.DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;	
		}

		private void cDataGrid1_AfterRefresh(object sender, System.EventArgs e)
		{
			// The mark column styles are applied first. The four columns below are all in
			// DisplayFields, and the direct cast expects each one to be a CGridTextBoxColumn.
			PMarkHelper.SetPMarkColumnStyleForGrid(this.cDataGrid1);

            CGridTextBoxColumn gridColumn = null;

            gridColumn = (CGridTextBoxColumn)this.cDataGrid1.DBGridTableStyle.GridColumnStyles["WH"];
            gridColumn.Width = CompHelper.Information.ColumnWidthInfo.WH.WH_NO;

            gridColumn = (CGridTextBoxColumn)this.cDataGrid1.DBGridTableStyle.GridColumnStyles["WH_NAME"];
            gridColumn.Width = CompHelper.Information.ColumnWidthInfo.WH.NAME;


            gridColumn = (CGridTextBoxColumn)this.cDataGrid1.DBGridTableStyle.GridColumnStyles["BAT_NO"];
            gridColumn.Width = CompHelper.Information.ColumnWidthInfo.BAT_NO.BAT_NO;

            gridColumn = (CGridTextBoxColumn)this.cDataGrid1.DBGridTableStyle.GridColumnStyles["QTY_WH"];
            gridColumn.Width = CompHelper.Information.ColumnWidthInfo.COMMON.QTY;
		}

		private void cDataGrid1_LoadCustomFields(object sender, System.EventArgs e)
		{
			PMarkHelper.CreateFieldsForGrid((CDataGrid)sender);
		}

		private void CMPrdtStat_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-clicking the form background, not the grid, closes the form as Cancel.
			this.DialogResult = DialogResult.Cancel;
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			this._keyPress = true;
			// && binds tighter than ||, and _keyPress was just set, so Enter acts exactly like F8.
			// Returning true stops the key reaching the grid or the base form.
			if(keyData == Keys.F8 || keyData == Keys.Return && this._keyPress)
			{
				btnOK_Click(null, null);
				return true;
			}
			else if(keyData == Keys.Escape)
			{
				btnCancel_Click(null, null);
				return true;
			}
			
			return base.ProcessCmdKey(ref msg, keyData);

		}

		private void CMPrdtStat_KeyUp(object sender, KeyEventArgs e)
		{
		}

		private void cDataGrid1_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// A left double-click on the grid confirms the same way the OK button does.
			if(e.Button == MouseButtons.Left)
			{
				btnOK_Click(sender, EventArgs.Empty);
			}
		}

		private void cDataGrid1_BeforeRefresh(object sender, System.EventArgs e)
		{
			// 設定數字小數點顯示位數...
			CDataGridSetupHelper.SetBillDecimalDigits(this.cDataGrid1);
		}

		/// <summary> 
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released, and only on an explicit Dispose.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form 設計工具產生的程式碼 
		/// <summary> 
		/// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMPrdtStat));
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.lblPrdNo = new Priratec.Windows.Forms.CLabel();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.btnCancel = new Priratec.Windows.Forms.CButtonXP();
            this.btnOK = new Priratec.Windows.Forms.CButtonXP();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.cDataGrid1 = new Priratec.Windows.Forms.CDataGrid();
            this.cPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.lblPrdNo);
            this.cPanel1.Controls.Add(this.cLabel1);
            this.cPanel1.Controls.Add(this.btnCancel);
            this.cPanel1.Controls.Add(this.btnOK);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // lblPrdNo
            // 
            this.lblPrdNo.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.lblPrdNo, "lblPrdNo");
            this.lblPrdNo.Name = "lblPrdNo";
            this.lblPrdNo.UseCompatibleTextRendering = true;
            // 
            // cLabel1
            // 
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // btnCancel
            // 
            this.btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabStop = false;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnOK.BtnStyle = XPStyle.Key;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.TabStop = false;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.Controls.Add(this.cDataGrid1);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // cDataGrid1
            // 
            this.cDataGrid1.AllowNavigation = false;
            this.cDataGrid1.AllowSorting = false;
            this.cDataGrid1.AutoFillWidth = false;
            this.cDataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.cDataGrid1.CaptionVisible = false;
            this.cDataGrid1.DataMember = "PRDT1";
            this.cDataGrid1.DBGridTableStyle = null;
            this.cDataGrid1.DisableGetColumnStylesInfo = false;
            this.cDataGrid1.DisplayFields = "WH\nWH_NAME\nPRD_MARK\nQTY_WH\nQTY_USE\nBAT_NO";
            resources.ApplyResources(this.cDataGrid1, "cDataGrid1");
            this.cDataGrid1.EntireRow = true;
            this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid1.InCellAutoComplete = false;
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.ReadOnly = true;
            this.cDataGrid1.ResourceID = "SYS.PRDT1";
            this.cDataGrid1.RowHeaderWidth = 44;
            this.cDataGrid1.BeforeRefresh += new System.EventHandler(this.cDataGrid1_BeforeRefresh);
            this.cDataGrid1.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
            this.cDataGrid1.LoadCustomFields += new System.EventHandler(this.cDataGrid1_LoadCustomFields);
            this.cDataGrid1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.cDataGrid1_MouseDoubleClick);
            // 
            // CMPrdtStat
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cPanel2);
            this.Controls.Add(this.cPanel1);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CMPrdtStat";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.CMPrdtStat_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CMPrdtStat_KeyUp);
            this.cPanel1.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
