/*
 * Shows a modal dialog in which the user picks one of six shipping methods, keyed "1" to "6", and
 * a sending warehouse. The warehouse's phone, fax, names and address fill read-only boxes from
 * local warehouse data, and a remarks box edits ADR. The caller sets properties such as SEND_MTH,
 * SEND_WH and ADR before showing the form, and sets DepGroup first when department-group filtering
 * is wanted. Load copies these into the controls, and OK runs SetValue to write the choices back
 * before returning DialogResult.OK. Setting DepGroup computes two ';'-joined department lists,
 * which the warehouse box's Enter handler turns into a row filter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Priratec.Global;
using Priratec.RemotingManagement.Data;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Form state lives in properties that the caller reads back after the dialog closes; only
    /// SEND_MTH, SEND_WH and ADR are written by the dialog itself.
    /// </summary>
    public class INVSdmth1 : CMForm
    {
        #region "Startup"

        private string _pgm;
        private string _tbNo;
        private string _bilId;
        private bool _typeChk;

        private string _paidType;
        public System.Data.DataTable dtRcv;


        decimal _drYfSum;
        decimal _weightSum;

        private bool _TbTypeChk;

        #endregion

        #region "Controls"

        private System.ComponentModel.IContainer components = null;
        private CPanel cPanel1;
        private CPanel cPanel2;
        private CLine cLine1;
        private CButtonXP btnXpCancel;
        private CButtonXP btnXpOK;
        private CPanel cPanel3;
        private CGroupBox cGroupBox1;
        private CRadioButton rbSend_Mth5;
        private CRadioButton rbSend_Mth3;
        private CRadioButton rbSend_Mth6;
        private CRadioButton rbSend_Mth2;
        private CRadioButton rbSend_Mth4;
        private CRadioButton rbSend_Mth1;
        private CPanel pnlType1;
        private CTextBox4Button txt4Send_Wh;
        private CLabel cLabel1;
        private CLabel cLabel2;
        private CLabel cLabel3;
        private CLabel lblFreight;
        private CTextBox txtRem;
        private CTextBox txtAdr;
        private CTextBox txtCntMan;
        private CLabel lblName;
        private CLabel lblAreaExp1;
        private CLabel lblTelNo;
        private CTextBox txtConName;
        private CLabel lblCellNo;
        private CTextBox txtSendCusName;
        private CLabel lblZip;
        private CTextBox txtTelNo;
        private CTextBox txtFaxNo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        #endregion

        #region "Variables"

        private string _coun_id = "";
        private bool _canModify = true;

        private string _send_mth = "";

        private string _start_wh="";
        private string _send_wh="";
        private string _cus_no = "";
        private string _sh_no = "";
        private string _adr = "";

        /// <summary>
        /// Cache for the shipping-method labels; in SQL connection state it is filled once,
        /// otherwise every read of SEND_MTH_LST replaces it.
        /// </summary>
        private Dictionary<string, object> _send_mth_lst = new Dictionary<string, object>();
        /// <summary>
        /// Built in Load from the system's amount decimal digits, e.g. 2 digits gives "{0:F2}".
        /// </summary>
        private string _formatAmt = "";
        private string _dftYFPrdt = "";
        private string _rem = "";

        private string _addItem = "";
        #endregion

        public INVSdmth1()
        {
            InitializeComponent();            
        }

		/// <summary>
		/// 是否可修改
		/// </summary>
		public bool CanModify
		{
			get { return _canModify; }
			// Also enables or disables OK, so with false the choices cannot be written back
			// through OK; Cancel still closes.
			set 
			{ 
				_canModify = value;
                this.btnXpOK.Enabled = _canModify;
			}
		}

        /// <summary>
        /// ProgramID
        /// </summary>
		public string pgm
		{
			get { return _pgm; }
			set { _pgm = value; }
		}

		/// <summary>
		/// 備註
		/// </summary>
		public string Rem
		{
			get { return _rem; }
			set { _rem = value; }
		}

		/// <summary>
		/// 運輸方式(預設)
		/// </summary>
		public string SEND_MTH
		{
			get { return _send_mth; }
			set { _send_mth = value; }
		}

        /// <summary>
        /// 運輸方式列表
        /// </summary>
        public Dictionary<string, object> SEND_MTH_LST
        {
            get
            {
                // In SQL state the labels come from resources, and the Count check keeps the six
                // keys from being added again on later reads, since Dictionary.Add throws on a
                // duplicate key.
                if (Priratec.Global.ConnectionHelper.CurrentState == Priratec.Global.ConnectionState.SQL)
                {
                    if (_send_mth_lst.Count == 0)
                    {
                        _send_mth_lst.Add("1", ResourceHelper.ResourceManager["INV.DRPSO.SEND"]);
                        _send_mth_lst.Add("2", ResourceHelper.ResourceManager["INV.DRPSO.FREIGHT"]);
                        _send_mth_lst.Add("3", ResourceHelper.ResourceManager["INV.DRPSO.MAILING"]);
                        _send_mth_lst.Add("4", ResourceHelper.ResourceManager["INV.DRPSO.EXPRESS"]);
                        _send_mth_lst.Add("5", ResourceHelper.ResourceManager["INV.DRPSO.BRING"]);
                        _send_mth_lst.Add("6", ResourceHelper.ResourceManager["INV.DRPSO.OTHER"]);
                    }

                    return _send_mth_lst;
                }

                // Outside SQL state every read queries again, with a flag picked by the exact UI
                // culture name; any culture other than "zh-TW" or "en-US" uses GET_SENDMTH. Load
                // reads keys "1" to "6", so the result must hold all six or the indexer throws
                // KeyNotFoundException.
                Dictionary<string, object> param = new Dictionary<string, object>();

                if (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString() == "zh-TW")
                {
                    param["GET_SENDMTH_TW"] = "T";
                }
                else if (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString() == "en-US")
                {
                    param["GET_SENDMTH_EN"] = "T";
                }
                else
                {
                    param["GET_SENDMTH"] = "T";
                }

                _send_mth_lst = CDictionaryDataManager.GetDictionary("AreaExp.rem", param);

                return _send_mth_lst;
            }
        }

		/// <summary>
		/// 預設發出倉
		/// </summary>
		public string START_WH
		{
			get { return _start_wh; }
			set { _start_wh = value; }
		}

        /// <summary>
        /// 預設總重量
        /// </summary>
        public decimal WEIGHTSUM
        {
            get { return _weightSum; }
            set { _weightSum = value; }
        }

        /// <summary>
        /// 預設總運費
        /// </summary>
        public decimal DRYFSUM
        {
            get { return _drYfSum; }
            set { _drYfSum = value; }
        }

		/// <summary>
		/// 發出倉
		/// </summary>
		public string SEND_WH
		{
			get { return _send_wh; }
			set { _send_wh = value; }
		}

		/// <summary>
		/// 地址
		/// </summary>
		public string ADR
		{
			get { return _adr; }
			set { _adr = value; }
		}

		/// <summary>
		/// 客戶代號
		/// </summary>
		public string CUS_NO
		{
			get { return _cus_no; }
			set { _cus_no = value; }
		}

		/// <summary>
		/// 送貨客戶
		/// </summary>
		public string SH_NO
		{
			get { return _sh_no; }
			set { _sh_no = value; }
		}

        public bool TB_TYPE_CHK
        {
            get
            {
                return _TbTypeChk;
            }
            set
            {
                _TbTypeChk = value;
            }
        }
        public bool TYPE_CHK
        {
            get
            {
                return _typeChk;
            }
            set
            {
                _typeChk = value;
            }
        }

        public string TBNo
        {
            get
            {
                return _tbNo;
            }
            set
            {
                _tbNo = value;
            }
        }
        public string BilID
        {
            get
            {
                return _bilId;
            }
            set
            {
                _bilId = value;
            }
        }
        public string AddrItm
        {
            get
            {
                return _addItem;
            }
            set
            {
                _addItem = value;
            }
        }

        public System.Data.DataTable DtRcv
        {
            get
            {
                return dtRcv;
            }
            set
            {
                dtRcv = value;
            }
        }
        public string PaidType
        {
            get
            {
                return _paidType;
            }
            set
            {
                _paidType = value;
            }
        }

        /// <summary>
        /// 預設可用交運廠
        /// </summary>
        public string DftYFPrdt
        {
            get
            {
                return _dftYFPrdt;
            }
            set
            {
                _dftYFPrdt = value;
            }
        }

        #region 群組跳過輔助檢查...

        /// <summary>
        /// _depGroup is the chosen group department, _depAndDown is that department plus all its
        /// descendants joined by ';', and _depRo is the ';'-joined DEPRO_NO values whose DEP lies
        /// in _depAndDown.
        /// </summary>
        private string _depGroup = string.Empty;
        private string _depRo = string.Empty;
        private string _depAndDown = string.Empty;

        /// <summary>
        /// 群組跳過資料檢查關聯的群組部門 ☆☆☆該屬性必須在設定資料來源時第一順位中設定☆☆☆
        /// </summary>
        public string DepGroup
        {
            get
            {
                return _depGroup;
            }
            // Both derived lists are recomputed here and nowhere else. Example: group "A" has
            // children "B" and "C", and "B" has child "D". GetSubDept returns B, D, C, so
            // _depAndDown becomes "A;B;D;C".
            set
            {
                _depGroup = value;

                DataSet _d = GetSubDept(_depGroup);
                // If GetSubDept returns no table, _depAndDown keeps whatever value it had before.
                if (_d.Tables.Count > 0)
                {
                    StringBuilder _sb = new StringBuilder(_depGroup);
                    foreach (DataRow _dr in _d.Tables[0].Rows)
                    {
                        _sb.Append(";" + _dr["DEP"].ToString());
                    }
                    _depAndDown = _sb.ToString();
                }

                // 讀取該群組可操作交運廠商
                #region 記錄檢查過的部門代號以減少迭代次數..
                Hashtable _checkedTable = new Hashtable();     // 存放已經找到所屬交運廠的部門的部門代號

                #region 記錄該部門是否為所屬群組部門...
                Hashtable _iisecDepTable = new Hashtable();     // 存放已經找到所屬交運廠的部門上綱所屬部門是否為群組部門的部門代號
                #endregion

                // An empty Select filter returns every row of the DEPRO_SET table; each row pairs
                // a DEPRO_NO with a DEP.
                DataRow[] _drs = this.DataAssistant.LocalDataAssistant("__SKIPGROUP__DEPRO_SET").Select("");
                foreach (DataRow _dr in _drs)
                {                    
                    // 檢查該及其上層交運廠是否已經找到所屬部門上層不是群組部門..也不能是
                    // 已經找到歸屬在群組部門中
                    if (!_checkedTable.ContainsKey(_dr["DEPRO_NO"].ToString()))
                    {
                        #region GROUPDEP加速檢查....
                        // Caches "T" or "F" per DEP so the string search runs once per department.
                        // Wrapping both sides in ';' keeps "B" from matching inside "AB":
                        // ";A;B;D;C;" contains ";B;", so B gets "T".
                        if (!_iisecDepTable.ContainsKey(_dr["DEP"].ToString()))
                        {
                            // 該代號獨立於GROUPDEP的機制中加快既後檢查
                            _iisecDepTable.Add(_dr["DEP"].ToString(), ((";" + _depAndDown + ";").IndexOf(";" + _dr["DEP"].ToString() + ";") < 0) ? "F" : "T");
                        }

                        if (_iisecDepTable[_dr["DEP"].ToString()].ToString().Equals("T"))
                        {
                            // 群組跳過
                            _checkedTable.Add(_dr["DEPRO_NO"].ToString(), "");                        
                        }
                        #endregion
                    }
                }

                // Joins the accepted DEPRO_NO keys with ';'. Hashtable order is not defined, which
                // is harmless because the list only feeds an IN clause. With no matches _depRo is
                // "".
                StringBuilder _ssb = new StringBuilder();
                foreach (DictionaryEntry _de in _checkedTable)
                {
                    if (_ssb.Length > 0)
                    {
                        _ssb.Append(";");
                    }
                    _ssb.Append(_de.Key.ToString());
                }
                _depRo = _ssb.ToString();
                    #endregion
            }
        }

        /// <summary>
        /// 陣列部門列表
        /// </summary>
        /// <returns></returns>
        private DataSet GetSubDept(string dep)
        {
            /* 尋找方式
             * 先往下找尋部門
             */

            DataSet _ds = this.DataAssistant.LocalDataAssistant("DEPT").FillSchema(true);

            DataRow[] _drs = this.DataAssistant.LocalDataAssistant("__SKIPGROUP__DEPT").Select("UP='" + (dep ?? "").Replace("'", "''") + "'");
            foreach (DataRow _dr in _drs)
            {
                _ds.Tables[0].ImportRow(_dr);
                #region 往下找尋...
                foreach(DataRow _drDown in GetSubDept(_dr["DEP"].ToString()).Tables[0].Rows)
                {
                    _ds.Tables[0].ImportRow(_drDown);
                }
                #endregion

            }

            return _ds;
        }

        #endregion

        #region Events

        #region INVSdmth1_Load(...)
        /// <summary>
        /// Scales the form to 450 by 450 through the DPI helper and labels the radio buttons. In
        /// non-SQL state each of the six SEND_MTH_LST reads runs a fresh query.
        /// </summary>
        private void INVSdmth1_Load(object sender, EventArgs e)
        {
            this.Width = ScareDpiHelp.ChangToScale(450);
            this.Height = ScareDpiHelp.ChangToScale(450);
            
            rbSend_Mth1.Text = SEND_MTH_LST["1"].ToString();
            rbSend_Mth2.Text = SEND_MTH_LST["2"].ToString();
            rbSend_Mth3.Text = SEND_MTH_LST["3"].ToString();
            rbSend_Mth4.Text = SEND_MTH_LST["4"].ToString();
            rbSend_Mth5.Text = SEND_MTH_LST["5"].ToString();
            rbSend_Mth6.Text = SEND_MTH_LST["6"].ToString();

            _formatAmt = "{0:F" + CompHelper.Information.DecimalDigitsInfo.System.POI_AMT.ToString() + "}";

            // Any SEND_MTH outside "1" to "6", such as "", leaves every radio unchecked. SetValue
            // then keeps SEND_MTH unchanged.
            if (SEND_MTH == "1")
            {
                this.rbSend_Mth1.Checked = true;
            }
            else if (SEND_MTH == "2")
            {
                this.rbSend_Mth2.Checked = true;
            }
            else if (SEND_MTH == "3")
            {
                this.rbSend_Mth3.Checked = true;
            }
            else if (SEND_MTH == "4")
            {
                this.rbSend_Mth4.Checked = true;
            }
            else if (SEND_MTH == "5")
            {
                this.rbSend_Mth5.Checked = true;
            }
            else if (SEND_MTH == "6")
            {
                this.rbSend_Mth6.Checked = true;
            }

            #region 群組部門時發貨庫資料過濾..
            // Without a group the query window lists all warehouses; with one it uses the
            // group-aware list, narrowed further by the Enter handler.
            if (string.IsNullOrEmpty(_depGroup))
            {
                this.txt4Send_Wh.QueryWinID = "WHALL";
            }
            else
            {
                this.txt4Send_Wh.QueryWinID = "__SKIPGROUP__WHALL";
            }
            #endregion

            // ADR is edited in the remarks box txtRem, not in txtAdr, which shows the warehouse's
            // own address.
            this.txtRem.Text = ADR;

            // A preset warehouse is looked up by key in the group-aware table. When no row is
            // found, the box and the detail fields are not filled here.
            if (SEND_WH != null && SEND_WH != "")
            {
                DataRow _dr = this.DataAssistant.LocalDataAssistant("__SKIPGROUP__MY_WH").Find(new object[] { SEND_WH });

                if (_dr != null)
                {
                    this.txt4Send_Wh.Text = SEND_WH;
                    this.txtTelNo.Text = _dr["TEL_NO"].ToString();
                    this.txtFaxNo.Text = _dr["FAX_NO"].ToString();
                    this.txtSendCusName.Text = _dr["SENDCUS_NAME"].ToString();
                    this.txtConName.Text = _dr["CON_MAN"].ToString();
                    this.txtCntMan.Text = _dr["CNT_MAN"].ToString();
                    this.txtAdr.Text = _dr["ADR"].ToString();
                }

            }          
        }
        #endregion

        #region btnXpCancel_Click(...)
        private void btnXpCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region btnXpOK_Click(...)
        /// <summary>
        /// SetValue runs before Close so the properties already hold the user's choices when the
        /// caller sees DialogResult.OK.
        /// </summary>
        private void btnXpOK_Click(object sender, EventArgs e)
        {
            SetValue();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion

        #region txt4Send_Wh_FormatString(...)
        /// <summary>
        /// Picks the table used to turn the warehouse code into its NAME, matching the table chosen
        /// by whether a group is set.
        /// </summary>
        private void txt4Send_Wh_FormatString(object sender, ConvertEventArgs e)
        {
            #region 分群組時使用不同的庫別檢查資料表..
            if (string.IsNullOrEmpty(_depGroup))
            {
                this.DataAssistant.LocalDataAssistant("MY_WH").FormatString("NAME", e);
            }
            else
            {
                this.DataAssistant.LocalDataAssistant("__SKIPGROUP__MY_WH").FormatString("NAME", e);
            }
            #endregion
        }
        #endregion

        #region txt4Send_Wh_DataLoad(...)
        /// <summary>
        /// Takes only the first row of the query window's result; an empty result leaves every box
        /// unchanged.
        /// </summary>
        private void txt4Send_Wh_DataLoad(object sender, EventArgs e)
        {
            DataSet ds = ((Priratec.Windows.Forms.CTextBox4Button)sender).QueryWinDS;

            if (ds.Tables[0].Rows.Count > 0)
            {
                this.txt4Send_Wh.Text = ds.Tables[0].Rows[0]["WH"].ToString();
                this.txtTelNo.Text = ds.Tables[0].Rows[0]["TEL_NO"].ToString();
                this.txtFaxNo.Text = ds.Tables[0].Rows[0]["FAX_NO"].ToString();
                this.txtSendCusName.Text = ds.Tables[0].Rows[0]["SENDCUS_NAME"].ToString();
                this.txtConName.Text = ds.Tables[0].Rows[0]["CON_MAN"].ToString();
                this.txtCntMan.Text = ds.Tables[0].Rows[0]["CNT_MAN"].ToString();
                this.txtAdr.Text = ds.Tables[0].Rows[0]["ADR"].ToString();
            }
        }
        #endregion
	
        #region txt4Send_Wh_Enter(...)
        /// <summary>
        /// Each ';' becomes "','" to form an IN list, e.g. _depRo "R1;R2" gives ('R1','R2'). Quotes
        /// are doubled before that replacement so they cannot break the list. Allowed rows have
        /// neither DEP nor DEPRO_NO, or a DEPRO_NO in _depRo, or no DEPRO_NO but a DEP in
        /// _depAndDown.
        /// </summary>
        private void txt4Send_Wh_Enter(object sender, EventArgs e)
        {
            #region 群組設定時有工作部門限制不可以操作..                      
            if (!string.IsNullOrEmpty(_depGroup))
            {
                this.txt4Send_Wh.RowFilter = "((isnull(DEP,'')='' and isnull(DEPRO_NO,'')='') or (isnull(DEPRO_NO,'')<>'' and isnull(DEPRO_NO,'') in ('" + _depRo.Replace("'", "''").Replace(";", "','") + "')) or (isnull(DEPRO_NO,'')='' and isnull(DEP,'')<>'' and isnull(DEP,'') in ('" + _depAndDown.Replace("'", "''").Replace(";", "','") + "')))";
            }
            #endregion
        }
        #endregion

        #region txt4Send_Wh_Leave(...)
        /// <summary>
        /// Runs only when the text differs from OldText. The lookup always uses the group-aware
        /// table, whether or not a group is set.
        /// </summary>
        private void txt4Send_Wh_Leave(object sender, EventArgs e)
        {
            if (this.txt4Send_Wh.Text != this.txt4Send_Wh.OldText)
            {
                #region 如果在表格裡面就自動顯示其他資料
                bool _bool = this.DataAssistant.LocalDataAssistant("__SKIPGROUP__MY_WH").IsExists(sender, new object[] { this.txt4Send_Wh.Text },
                    string.Format("[{0}]{1}", this.txt4Send_Wh.Text, ResourceHelper.ResourceManager["COMMON.HINT.NO_MY_WH"]));
                // A code found in the table fills every detail box from its row, and the box text
                // is reset to the row's WH value.
                if (_bool)
                {
                    if (!string.IsNullOrEmpty(this.txt4Send_Wh.Text))
                    {
                        DataRow _dr = this.DataAssistant.LocalDataAssistant("__SKIPGROUP__MY_WH").Find(new object[] { this.txt4Send_Wh.Text });

                        if (_dr != null)
                        {
                            this.txt4Send_Wh.Text = _dr["WH"].ToString();
                            this.txtTelNo.Text = _dr["TEL_NO"].ToString();
                            this.txtFaxNo.Text = _dr["FAX_NO"].ToString();
                            this.txtSendCusName.Text = _dr["SENDCUS_NAME"].ToString();
                            this.txtConName.Text = _dr["CON_MAN"].ToString();
                            this.txtCntMan.Text = _dr["CNT_MAN"].ToString();
                            this.txtAdr.Text = _dr["ADR"].ToString();
                        }
                    }
                }
                else
                {
                    // When IsExists returns false, every box is cleared so a code that is not in
                    // the table does not stay behind.
                    this.txt4Send_Wh.Text = "";
                    this.txtTelNo.Text = "";
                    this.txtFaxNo.Text = "";
                    this.txtSendCusName.Text = "";
                    this.txtConName.Text = "";
                    this.txtCntMan.Text = "";
                    this.txtAdr.Text = "";
                }
                #endregion
            }
        } 
        #endregion

        #endregion

        #region "Function"

        /// <summary>
        /// Each radio is tested in turn, so if more than one were checked the highest-numbered one
        /// would win. With none checked, SEND_MTH keeps its earlier value.
        /// </summary>
        private void SetValue()
        {
            if (this.rbSend_Mth1.Checked == true)
            {
                SEND_MTH = "1";
            }

            if (this.rbSend_Mth2.Checked == true)
            {
                SEND_MTH = "2";
            }

            if (this.rbSend_Mth3.Checked == true)
            {
                SEND_MTH = "3";
            }

            if (this.rbSend_Mth4.Checked == true)
            {
                SEND_MTH = "4";
            }

            if (this.rbSend_Mth5.Checked == true)
            {
                SEND_MTH = "5";
            }

            if (this.rbSend_Mth6.Checked == true)
            {
                SEND_MTH = "6";
            }

            // Only the warehouse code and remarks go back to the caller; the read-only detail
            // boxes are not copied out.
            SEND_WH = this.txt4Send_Wh.Text;
            ADR = this.txtRem.Text;
        }
        #endregion

        #region Designer

        /// <summary>
        /// Disposes the designer's component container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the detail boxes are ReadOnly so only the warehouse lookup fills them.
        /// QueryWinID "WHALL" is replaced in Load. Cancel carries DialogResult.Cancel, and the
        /// warehouse box's Enter, Leave, DataLoad and FormatString events are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(INVSdmth1));
            this.cPanel1 = new CPanel();
            this.cGroupBox1 = new CGroupBox();
            this.rbSend_Mth5 = new CRadioButton();
            this.rbSend_Mth3 = new CRadioButton();
            this.rbSend_Mth6 = new CRadioButton();
            this.rbSend_Mth2 = new CRadioButton();
            this.rbSend_Mth4 = new CRadioButton();
            this.rbSend_Mth1 = new CRadioButton();
            this.cPanel2 = new CPanel();
            this.cLine1 = new CLine();
            this.btnXpCancel = new CButtonXP();
            this.btnXpOK = new CButtonXP();
            this.cPanel3 = new CPanel();
            this.pnlType1 = new CPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel1 = new CLabel();
            this.cLabel3 = new CLabel();
            this.txtRem = new CTextBox();
            this.cLabel2 = new CLabel();
            this.txt4Send_Wh = new CTextBox4Button();
            this.lblName = new CLabel();
            this.txtAdr = new CTextBox();
            this.lblTelNo = new CLabel();
            this.lblCellNo = new CLabel();
            this.lblAreaExp1 = new CLabel();
            this.txtSendCusName = new CTextBox();
            this.txtConName = new CTextBox();
            this.lblZip = new CLabel();
            this.txtCntMan = new CTextBox();
            this.txtFaxNo = new CTextBox();
            this.txtTelNo = new CTextBox();
            this.lblFreight = new CLabel();
            this.cPanel1.SuspendLayout();
            this.cGroupBox1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.cPanel3.SuspendLayout();
            this.pnlType1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel1.Controls.Add(this.cGroupBox1);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // cGroupBox1
            // 
            resources.ApplyResources(this.cGroupBox1, "cGroupBox1");
            this.cGroupBox1.Controls.Add(this.rbSend_Mth5);
            this.cGroupBox1.Controls.Add(this.rbSend_Mth3);
            this.cGroupBox1.Controls.Add(this.rbSend_Mth6);
            this.cGroupBox1.Controls.Add(this.rbSend_Mth2);
            this.cGroupBox1.Controls.Add(this.rbSend_Mth4);
            this.cGroupBox1.Controls.Add(this.rbSend_Mth1);
            this.cGroupBox1.Name = "cGroupBox1";
            this.cGroupBox1.TabStop = false;
            // 
            // rbSend_Mth5
            // 
            this.rbSend_Mth5.DataMember = null;
            resources.ApplyResources(this.rbSend_Mth5, "rbSend_Mth5");
            this.rbSend_Mth5.Name = "rbSend_Mth5";
            this.rbSend_Mth5.UseCompatibleTextRendering = true;
            // 
            // rbSend_Mth3
            // 
            this.rbSend_Mth3.DataMember = null;
            resources.ApplyResources(this.rbSend_Mth3, "rbSend_Mth3");
            this.rbSend_Mth3.Name = "rbSend_Mth3";
            this.rbSend_Mth3.UseCompatibleTextRendering = true;
            // 
            // rbSend_Mth6
            // 
            this.rbSend_Mth6.DataMember = null;
            resources.ApplyResources(this.rbSend_Mth6, "rbSend_Mth6");
            this.rbSend_Mth6.Name = "rbSend_Mth6";
            this.rbSend_Mth6.UseCompatibleTextRendering = true;
            // 
            // rbSend_Mth2
            // 
            this.rbSend_Mth2.DataMember = null;
            resources.ApplyResources(this.rbSend_Mth2, "rbSend_Mth2");
            this.rbSend_Mth2.Name = "rbSend_Mth2";
            this.rbSend_Mth2.UseCompatibleTextRendering = true;
            // 
            // rbSend_Mth4
            // 
            this.rbSend_Mth4.DataMember = null;
            resources.ApplyResources(this.rbSend_Mth4, "rbSend_Mth4");
            this.rbSend_Mth4.Name = "rbSend_Mth4";
            this.rbSend_Mth4.UseCompatibleTextRendering = true;
            // 
            // rbSend_Mth1
            // 
            this.rbSend_Mth1.DataMember = null;
            resources.ApplyResources(this.rbSend_Mth1, "rbSend_Mth1");
            this.rbSend_Mth1.Name = "rbSend_Mth1";
            this.rbSend_Mth1.UseCompatibleTextRendering = true;
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel2.Controls.Add(this.cLine1);
            this.cPanel2.Controls.Add(this.btnXpCancel);
            this.cPanel2.Controls.Add(this.btnXpOK);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // cLine1
            // 
            resources.ApplyResources(this.cLine1, "cLine1");
            this.cLine1.Name = "cLine1";
            // 
            // btnXpCancel
            // 
            this.btnXpCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnXpCancel, "btnXpCancel");
            this.btnXpCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnXpCancel.Name = "btnXpCancel";
            this.btnXpCancel.Click += new System.EventHandler(this.btnXpCancel_Click);
            // 
            // btnXpOK
            // 
            this.btnXpOK.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnXpOK, "btnXpOK");
            this.btnXpOK.BtnStyle = XPStyle.Primary;
            this.btnXpOK.Name = "btnXpOK";
            this.btnXpOK.Click += new System.EventHandler(this.btnXpOK_Click);
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel3.Controls.Add(this.pnlType1);
            resources.ApplyResources(this.cPanel3, "cPanel3");
            this.cPanel3.Name = "cPanel3";
            // 
            // pnlType1
            // 
            this.pnlType1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.pnlType1.Controls.Add(this.tableLayoutPanel1);
            this.pnlType1.Controls.Add(this.lblFreight);
            resources.ApplyResources(this.pnlType1, "pnlType1");
            this.pnlType1.Name = "pnlType1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.cLabel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cLabel3, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.txtRem, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.cLabel2, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.txt4Send_Wh, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblName, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtAdr, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.lblTelNo, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblCellNo, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblAreaExp1, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.txtSendCusName, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtConName, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblZip, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtCntMan, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.txtFaxNo, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtTelNo, 1, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cLabel1
            // 
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.DataMember = null;
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // cLabel3
            // 
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            this.cLabel3.DataMember = null;
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // txtRem
            // 
            this.txtRem.BorderColor = System.Drawing.Color.Empty;
            this.txtRem.DataMember = null;
            this.txtRem.Enter2Tab = true;
            this.txtRem.FormatNullText = true;
            resources.ApplyResources(this.txtRem, "txtRem");
            this.txtRem.Name = "txtRem";
            this.txtRem.UseMultilineForm = true;
            // 
            // cLabel2
            // 
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            this.cLabel2.DataMember = null;
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // txt4Send_Wh
            // 
            this.txt4Send_Wh.BackColor = System.Drawing.SystemColors.Window;
            this.txt4Send_Wh.BilNo = null;
            this.txt4Send_Wh.BlankSearchType = EBlankSearchType.None;
            this.txt4Send_Wh.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt4Send_Wh.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txt4Send_Wh.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txt4Send_Wh.ConditionType = EConditionType.None;
            this.txt4Send_Wh.CustomLocalDataJoin = null;
            this.txt4Send_Wh.CustomQueryWinItem = null;
            this.txt4Send_Wh.DataMember = null;
            resources.ApplyResources(this.txt4Send_Wh, "txt4Send_Wh");
            this.txt4Send_Wh.Name = "txt4Send_Wh";
            this.txt4Send_Wh.PGM = null;
            this.txt4Send_Wh.QueryWinID = "WHALL";
            this.txt4Send_Wh.RowFilter = null;
            this.txt4Send_Wh.SearchCaseSensitive = false;
            this.txt4Send_Wh.TabStop = false;
            this.txt4Send_Wh.Enter += new System.EventHandler(this.txt4Send_Wh_Enter);
            this.txt4Send_Wh.Leave += new System.EventHandler(this.txt4Send_Wh_Leave);
            this.txt4Send_Wh.DataLoad += new System.EventHandler(this.txt4Send_Wh_DataLoad);
            this.txt4Send_Wh.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txt4Send_Wh_FormatString);
            // 
            // lblName
            // 
            this.lblName.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            this.lblName.UseCompatibleTextRendering = true;
            // 
            // txtAdr
            // 
            this.txtAdr.BorderColor = System.Drawing.Color.Empty;
            this.txtAdr.DataMember = null;
            this.txtAdr.Enter2Tab = true;
            this.txtAdr.FormatNullText = true;
            resources.ApplyResources(this.txtAdr, "txtAdr");
            this.txtAdr.Name = "txtAdr";
            this.txtAdr.ReadOnly = true;
            this.txtAdr.UseMultilineForm = true;
            // 
            // lblTelNo
            // 
            this.lblTelNo.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.lblTelNo, "lblTelNo");
            this.lblTelNo.Name = "lblTelNo";
            this.lblTelNo.UseCompatibleTextRendering = true;
            // 
            // lblCellNo
            // 
            this.lblCellNo.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.lblCellNo, "lblCellNo");
            this.lblCellNo.Name = "lblCellNo";
            this.lblCellNo.UseCompatibleTextRendering = true;
            // 
            // lblAreaExp1
            // 
            this.lblAreaExp1.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.lblAreaExp1, "lblAreaExp1");
            this.lblAreaExp1.Name = "lblAreaExp1";
            this.lblAreaExp1.UseCompatibleTextRendering = true;
            // 
            // txtSendCusName
            // 
            this.txtSendCusName.BorderColor = System.Drawing.Color.Empty;
            this.txtSendCusName.Enter2Tab = true;
            this.txtSendCusName.FormatNullText = true;
            resources.ApplyResources(this.txtSendCusName, "txtSendCusName");
            this.txtSendCusName.Name = "txtSendCusName";
            this.txtSendCusName.ReadOnly = true;
            // 
            // txtConName
            // 
            this.txtConName.BorderColor = System.Drawing.Color.Empty;
            this.txtConName.Enter2Tab = true;
            this.txtConName.FormatNullText = true;
            resources.ApplyResources(this.txtConName, "txtConName");
            this.txtConName.Name = "txtConName";
            this.txtConName.ReadOnly = true;
            // 
            // lblZip
            // 
            this.lblZip.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.lblZip, "lblZip");
            this.lblZip.Name = "lblZip";
            this.lblZip.UseCompatibleTextRendering = true;
            // 
            // txtCntMan
            // 
            this.txtCntMan.BorderColor = System.Drawing.Color.Empty;
            this.txtCntMan.Enter2Tab = true;
            this.txtCntMan.FormatNullText = true;
            resources.ApplyResources(this.txtCntMan, "txtCntMan");
            this.txtCntMan.Name = "txtCntMan";
            this.txtCntMan.ReadOnly = true;
            // 
            // txtFaxNo
            // 
            this.txtFaxNo.BorderColor = System.Drawing.Color.Empty;
            this.txtFaxNo.Enter2Tab = true;
            this.txtFaxNo.FormatNullText = true;
            resources.ApplyResources(this.txtFaxNo, "txtFaxNo");
            this.txtFaxNo.Name = "txtFaxNo";
            this.txtFaxNo.ReadOnly = true;
            // 
            // txtTelNo
            // 
            this.txtTelNo.BorderColor = System.Drawing.Color.Empty;
            this.txtTelNo.Enter2Tab = true;
            this.txtTelNo.FormatNullText = true;
            resources.ApplyResources(this.txtTelNo, "txtTelNo");
            this.txtTelNo.Name = "txtTelNo";
            this.txtTelNo.ReadOnly = true;
            // 
            // lblFreight
            // 
            this.lblFreight.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.lblFreight, "lblFreight");
            this.lblFreight.Name = "lblFreight";
            this.lblFreight.UseCompatibleTextRendering = true;
            // 
            // INVSdmth1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cPanel3);
            this.Controls.Add(this.cPanel2);
            this.Controls.Add(this.cPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "INVSdmth1";
            this.Load += new System.EventHandler(this.INVSdmth1_Load);
            this.cPanel1.ResumeLayout(false);
            this.cPanel1.PerformLayout();
            this.cGroupBox1.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            this.pnlType1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }


}
