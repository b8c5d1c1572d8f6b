/*
 * Shows a dialog for the shipping details of one document: the send method, the sending address
 * item, the receiver location and contacts, the courier, the waybill number and how the express
 * fee is split. The caller sets properties such as BilID, CUS_NO, SEND_MTH, TBNo and the dtRcv
 * table before showing it. Sdmth_Load fills the controls from the first row of dtRcv, or from the
 * customer's stored receiver location when dtRcv has no rows. btnXpOK_Click writes the fields back
 * into that row, adding the row if needed, and closes with DialogResult.OK. The txtCot, txtProv,
 * txtCity and txtCoun boxes form a four-level cascade in which each level narrows the lookup of
 * the next. Receiver locations can be added or updated through Cus_wh.rem, and the local CUS_WH
 * cache is then reloaded.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Management;
using System.ComponentModel;
using System.Threading;


using Priratec.Common.CommonVar; 
using Priratec.Common.Utility;
using Priratec.Global; 
using Priratec.RemotingManagement.Data;
namespace Priratec.Windows.Forms {
    /// <summary>
    /// DataAssistant, ViewPGM and the other members used through this but not declared here are
    /// inherited from CMForm; most lookups go through DataAssistant.LocalDataAssistant(name), which
    /// returns cached tables such as CUST, CUS_WH, TB_ADDR and ADR_COUN that are searched with
    /// Find.
    /// </summary>
    public class INVSdmth : CMForm {

        private CPanel cPanel1;
        private CPanel cPanel2;
        private CPanel cPanel4;
        private CGroupBox cGroupBox1;
        private CLabel cLabel1;
        private CLabel cLabel2;
        private CLabel cLabel3;
        /// <summary>
        /// The six rbSend_Mth buttons stand for send-method codes "1" to "6". Sdmth_Load takes
        /// their captions from SEND_MTH_LST and checks one of them from SEND_MTH, and SetValue
        /// turns the checked one back into SEND_MTH.
        /// </summary>
        private CRadioButton rbSend_Mth6;
        private CRadioButton rbSend_Mth1;
        private CButtonXP btnXpCancel;
        private CButtonXP btnXpOK;
        /// <summary>
        /// Belongs to pnlType1, which Sdmth_Load hides, yet SetValue still copies its text into
        /// SEND_WH when OK is pressed.
        /// </summary>
        private CTextBox4Button txt4Send_Wh;
        private CTextBox txtAdr;
        private CTextBox txtCus_wh;
        private CRadioButton rbSend_Mth5;
        private CRadioButton rbSend_Mth3;
        private CRadioButton rbSend_Mth2;
        private CRadioButton rbSend_Mth4;
        private CLabel lblName;
        private CLabel lblTelNo;
        private CLabel lblCellNo;
        private CLabel lblZip;
        private CTextBox txtName;
        private CTextBox txtTelNo;
        private CTextBox txtCellNo;
        private CTextBox txtZip;
        private CTextBox txtAreaExp1;
        private CLabel lblAreaExp1;
        private CButtonXP btnFreight;
        private System.ComponentModel.IContainer components = null;
        private CLabel lblFreight;
        private CLabel cLabel4;
        private CTextBox txtShNo;
        private CRadioButton cbType2;
        private CRadioButton cbType1;
        private CLabel cLabel5;
        private CTextBox txtSdConName;
        private CLabel cLabel7;
        private CPanel cPanel5;
        private CPanel cPanel6;
        /// <summary>
        /// pnlType1 holds the hidden first-style fields (txtShNo, txtAdr, txt4Send_Wh and the area
        /// text), while pnlType2 is the panel that is shown and docked to fill.
        /// </summary>
        private CPanel pnlType1;
        private CPanel pnlType2;
        private CLabel cLabel11;
        private CTextBox txtShCellNo;
        private CTextBox txtShTelNo;
        private CTextBox txtShAdr;
        private CLabel cLabel14;
        private CLabel cLabel13;
        private CLabel cLabel12;
        private CTextBox txtShZip;
        private CLine cLine1;
        private CTextBox4Button txtCusNoKd;
        private CTextBox4Button txt4shSend_Wh;
        private CLabel cLabel21;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox3;
        private CLabel cLabel23;
        private CLabel cLabel22;
        private CLabel cLabel17;
        private CTextBox txtRCV_E_MAIL;
        private CLabel cLabel27;
        private CTextBox txtRCV_FAX;
        private CTextBox txtCNT_MAN;
        private CLabel cLabel26;
        private CLabel cLabel24;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CLabel cLabel31;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private CTextBox txtExprWebSite;
        private CLabel cLabel33;
        private CLabel cLabel8;
        private CTextBox txtShFhNo;
        private CLabel cLabel32;
        private CTextBox txtExprCell;
        private CLabel cLabel25;
        private CLabel cLabel29;
        /// <summary>
        /// Filled from the PAID_TYPE column only when the stored receiver setting is kept (RCV_CHK
        /// "T") at load.
        /// </summary>
        private CTextBox txtPAID_TYPE;
        private CTextBox txtAMT_EXPR;
        private CTextBox4Button txtCot;
        private CTextBox4Button txtProv;
        private CTextBox4Button txtCity;
        private CLabel cLabel34;
        private CTextBox4Button txtCoun;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private CLabel cLabel36;
        /// <summary>
        /// rbtnSaveAll (RCV_CHK "T") allows editing the receiver fields by hand; rbtnSaveNo
        /// (RCV_CHK "F") takes them read-only from the customer's stored location chosen in
        /// txt4shSend_Wh.
        /// </summary>
        private CRadioButton rbtnSaveAll;
        private CRadioButton rbtnSaveNo;
        private System.Windows.Forms.Panel panel3;
        private CButtonXP btnFindSHR;
        private CLabel cLabel37;
        private CTextBox txtRCVRem;
        private System.Windows.Forms.Panel panel4;
        private CButtonXP btnCalPay;
        private CButtonXP btnAddShR;
        private CButtonXP btnUpdateShR;
        private CButtonXP btnClear;
        private CLabel cLabel30;
        private CLabel cLabel38;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        /// <summary>
        /// rbAssPay0/rbAssPay1 give COVER_ASS "1"/"2", and rbAssCost0/rbAssCost1 give PAY_ASS
        /// "1"/"2", both when loading and when saving.
        /// </summary>
        private CRadioButton rbAssPay0;
        private CRadioButton rbAssPay1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private CRadioButton rbAssCost0;
        private CRadioButton rbAssCost1;
        private CButtonXP btnFhNo;
        private CLabel cLabel28;
        private CTextBox txtsendcus_name;
        private CButtonXP btnFHView;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private CLabel labWlMode;
        private CPanel cPaneltop;
        private CPanel cPanelBtn;
        private CComboBox cboWlMode;
        private CPanel cPanelbtntbn;
        private CPanel cPaneltoptop;
        private CPanel cPanelFill;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private CTextBox txtFhEmail;
        private CLabel cLabel35;
        private CTextBox txtFhFax;
        private CLabel cLabel6;
        private CLabel cLabel20;
        private CLabel cLabel18;
        private CLabel cLabel10;
        private CTextBox txtFhZip;
        private CLabel cLabel16;
        private CTextBox txtFhTelNo;
        private CTextBox txtFhCellNo;
        private CLabel cLabel19;
        private CTextBox txtFhConMan;
        private CTextBox txtFhAdr;
        private CLabel cLabel9;
        private CTextBox4Button txtAdrItm;
        private CLabel cLabel15;
        private CTextBox txtFhCompName;
        private CLabel cLabel164;
        /// <summary>
        /// The selected index of txt_transm, and of txt_logist below, is stored as a plain integer
        /// in the TRANSM and LOGIST columns, so reordering their resource items changes what stored
        /// values mean.
        /// </summary>
        private CComboBox txt_transm;
        private CLabel cLabel179;
        private CComboBox txt_logist;
        private CLabel cLabel39;
        /// <summary>
        /// Product-code lookup; txt_prdcode_Enter narrows it to the chosen courier and
        /// txt_prdcode_FormatString shows the REM text of the matching KD_PTYPESET row.
        /// </summary>
        private CTextBox4Button txt_prdcode;
        /// <summary>
        /// When true, OK refuses to save until the sending address item, the courier and the
        /// waybill number are all filled in.
        /// </summary>
        private bool _TbChk;

        /// <summary>
        /// Area code taken from the row picked in txt4Send_Wh, used to build the area text and sent
        /// as COUN_ID in the freight query.
        /// </summary>
        private string _coun_id = ""; 
        bool _canModify = true;
        /// <summary>
        /// Setting CanModify also enables or disables the OK button, so a read-only caller can
        /// still open the dialog but cannot write back.
        /// </summary>
        public bool CanModify { get { return _canModify; } set { _canModify = value; this.btnXpOK.Enabled = _canModify; } }

        /// <summary>
        /// Program id passed to PDAKdView when the waybill detail view is opened.
        /// </summary>
        string _pgm; 

        private string _send_mth = ""; //銷貨發送方式
        //發料倉庫
        private string _start_wh = "";
        //收貨倉庫 
        private string _send_wh = "";
        /// <summary>
        /// Customer number that keys every CUS_WH lookup and the Cus_wh.rem load and save; several
        /// buttons do nothing but warn while it is empty.
        /// </summary>
        private string _cus_no = "";
        private string _sh_no = "";
        private string _adr = ""; 
        /// <summary> 
        /// 前端選單公用 
        /// </summary> 
        /// 傳出時用key 
        Dictionary<string, object> _send_mth_lst = 
            new Dictionary<string, object>(); 
        #region 參數
        /// <summary>
        /// A non-empty _tbNo disables the fee controls at load and makes OK store txtAdrItm as the
        /// company-wide TB_DFT_SEND default.
        /// </summary>
        string _tbNo = ""; 
        string _bilId = "";  
        bool _typeChk = false;
        /// <summary>
        /// Composite format for amounts, built in Sdmth_Load from the system amount precision, for
        /// example "{0:F2}".
        /// </summary>
        string _formatAmt = "" ;
        /// <summary>
        /// Write-only switch read at the end of Sdmth_Load: false makes txtAMT_EXPR read-only and
        /// disables the four assignment radios and btnCalPay, so it must be set before the form
        /// loads.
        /// </summary>
        public bool EnableAMT_EXPR  
        {  
            set  
            {  
                this.enableAMT_EXPR = value;  
            }  
        } 
        bool enableAMT_EXPR = true;

        public INVSdmth() {
            InitializeComponent();
        }

        /// <summary>
        /// Disposes the designer component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public string pgm { get { return this._pgm; } set { this._pgm = value; } }

        /// <summary>
        /// Returns code-to-caption pairs for the six send methods. Offline it fills the cached
        /// dictionary once from local resources and returns it. Online every read asks AreaExp.rem
        /// again and replaces the cache.
        /// </summary>
        public Dictionary<string, object> SEND_MTH_LST {
            get {
                // Offline means the connection state reports Offline or ApplicationHelper says no
                // server connection is active; the two are treated alike.
                if (ConnectionHelper.CurrentState == Priratec.Global.ConnectionState.Offline || !ApplicationHelper.ServerConectioning) {
                    // The Count check keeps the six Add calls from running twice, since Add throws
                    // on a duplicate key.
                    if (_send_mth_lst.Count == 0) {
                        _send_mth_lst.Add("1", ResourceHelper.ResourceManager["INV.DRPSO.SEND"]);
                        _send_mth_lst.Add("2", ResourceHelper.ResourceManager["INV.DRPSO.FREIGHT"]);
                        _send_mth_lst.Add("3", ResourceHelper.ResourceManager["INV.DRPSO.MAILING"]);
                        _send_mth_lst.Add("4", ResourceHelper.ResourceManager["INV.DRPSO.EXPRESS"]);
                        _send_mth_lst.Add("5", ResourceHelper.ResourceManager["INV.DRPSO.BRING"]);
                        _send_mth_lst.Add("6", ResourceHelper.ResourceManager["INV.DRPSO.OTHER"]);
                    }
                    return _send_mth_lst;
                }
                Dictionary<string, object> getDt = new Dictionary<string, object>();
                // The UI culture picks the request flag: zh-TW sends GET_SENDMTH_TW, en-US sends
                // GET_SENDMTH_EN, and any other culture sends GET_SENDMTH, each set to "T".
                if (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString() == "zh-TW") {
                    getDt["GET_SENDMTH_TW"] = "T";
                }
                else if (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString() == "en-US") {
                    getDt["GET_SENDMTH_EN"] = "T";
                }
                else {
                    getDt["GET_SENDMTH"] = "T";
                }
                // The service result must hold keys "1" to "6", because Sdmth_Load indexes all six
                // directly and a missing key throws KeyNotFoundException.
                _send_mth_lst = CDictionaryDataManager.GetDictionary("AreaExp.rem", getDt);
                return _send_mth_lst;
            }
        }

        /// <summary>
        /// 銷貨發送方式
        /// </summary>
        public string SEND_MTH {
            // Holds a code from "1" to "6". Empty at load means the customer's own SEND_MTH is
            // used, and any value outside "2" to "6" checks method 1.
            get { return _send_mth; }
            set {
                _send_mth = value;
            }
        }
  

        /// <summary>
        /// Warehouse sent as WH in the freight query and as FhWh to the payment dialog.
        /// </summary>
        public string START_WH {
            get { return _start_wh; }
            set { _start_wh = value; }
        }
        /// <summary>
        /// Total shipment weight set by the caller; the freight estimate and the payment dialog
        /// both work from it.
        /// </summary>
        private decimal _weightSum = 0;
        public decimal WEIGHTSUM {
            get { return _weightSum; }
            set { _weightSum = value; }
        }
 
        /// <summary>
        /// Freight total from the document lines. It is the fallback fee when AMT_EXPR is zero and
        /// the value the stored fee is compared with at load.
        /// </summary>
        private decimal _drYfSum = 0;
        public decimal DRYFSUM {
            get { return _drYfSum; }
            set { _drYfSum = value; }
        }

        /// <summary>
        /// Starts as the caller's value or the customer default, is replaced at load by the row's
        /// SEND_WH_KD, then by SetValue, and by the receiver location code when OK saves with
        /// rbtnSaveNo.
        /// </summary>
        public string SEND_WH {
            get { return _send_wh; }
            set {
                _send_wh = value;
            }
        }

        /// <summary>
        /// After OK this holds the receiver address from txtShAdr, which replaces the value
        /// SetValue copied from the hidden txtAdr.
        /// </summary>
        public string ADR { 
            get { return _adr; }
            set { _adr = value; } 
        }

        public string CUS_NO {
            get { return _cus_no; }
            set {
                _cus_no = value;
            }
        }


        public string SH_NO {
            get { return _sh_no; }
            set {
                _sh_no = value;
            }
        }
        //是否在TB中
        public bool TB_CHK {
            // Read as _TbChk by the OK handler to demand address item, courier and waybill.
            get { return _TbChk; }
            set { _TbChk = value; }
        }
        public string TBNo {
            get { return _tbNo; }
            set { this._tbNo = value; }
        }
        /// <summary>
        /// Only stored and returned; nothing in this class reads it.
        /// </summary>
        public bool TYPE_CHK {
            get { return _typeChk; }
            set { _typeChk = value; }
        }
        /// <summary>
        /// Document type code. It selects visible controls at load, the header table used for a new
        /// row on OK, and the sign rule for the fee comparison.
        /// </summary>
        public string BilID {
            get { return _bilId; }
            set { this._bilId = value; }
        }
        /// <summary>
        /// Document number; together with BilID "SA" or "IO" it makes the waybill detail button
        /// visible.
        /// </summary>
        private string m_bilNo = "";
        public string BilNo {
            get { return m_bilNo; }
            set { m_bilNo = value; }
        }
        /// <summary>
        /// Reads and writes txtAdrItm directly, so the value exists only once the form's controls
        /// exist.
        /// </summary>
        public string AddrItm {//20150210 增加料號欄位
            get { return this.txtAdrItm.Text; }
            set { this.txtAdrItm.Text = value; }
        }
        private string _paidType = "";
        public string PaidType {
            get { return this._paidType; }
            set { this._paidType = value; }
        }

        /// <summary>
        /// Receiver table shared with the caller through both this public field and DtRcv. Only row
        /// 0 is read or written. When it has no rows, OK fills the key columns from a header table
        /// in dtRcv.DataSet, so the table must belong to a DataSet that holds the header for the
        /// BilID.
        /// </summary>
        public DataTable dtRcv = null; //送貨地址，收送雙方聯絡人資料
        public DataTable DtRcv {
            get { return dtRcv; }
            set { dtRcv = value; }
        }
        
        /// <summary>
        /// Filled at load with dtRcv.Copy(), a separate table of structure and rows taken before
        /// the dialog changes anything.
        /// </summary>
        public DataTable dtRcvCopy = null;
        public DataTable DtRcvCopy
        {
            get { return dtRcvCopy; }
            set { dtRcvCopy = value; }
        }
        #endregion
        /// <summary>
        /// 用於顯示訊息時使用
        /// </summary>
        /// 
        string _dftYFPrdt = "";
        /// <summary>
        /// When non-empty, Sdmth_Load checks the stored fee against _drYfSum and may show a
        /// mismatch error.
        /// </summary>
        public string DftYFPrdt {
            get { return _dftYFPrdt; }
            set { _dftYFPrdt = value; }
        }
 

        #region ㄍ檢視函式


        #region AA private void InitializeComponent()
        /// <summary>
        /// Builds the control tree. cPanel1 holds Clear, Cancel and OK. panel1 holds the
        /// send-method group with the hidden pnlType1. panel2 holds pnlType2 with receiver
        /// (groupBox3), sending address (groupBox2) and courier (groupBox1) groups. Sizes, texts
        /// and positions come from the resource file through ApplyResources, so layout changes
        /// belong there. Event handlers are wired here, and OK and Cancel also become the form's
        /// AcceptButton and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(INVSdmth));
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.btnClear = new Priratec.Windows.Forms.CButtonXP();
            this.cLine1 = new Priratec.Windows.Forms.CLine();
            this.btnXpCancel = new Priratec.Windows.Forms.CButtonXP();
            this.btnXpOK = new Priratec.Windows.Forms.CButtonXP();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.cPanel5 = new Priratec.Windows.Forms.CPanel();
            this.pnlType2 = new Priratec.Windows.Forms.CPanel();
            this.cPaneltoptop = new Priratec.Windows.Forms.CPanel();
            this.cPanelFill = new Priratec.Windows.Forms.CPanel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.txtFhEmail = new Priratec.Windows.Forms.CTextBox();
            this.cLabel35 = new Priratec.Windows.Forms.CLabel();
            this.txtFhFax = new Priratec.Windows.Forms.CTextBox();
            this.cLabel6 = new Priratec.Windows.Forms.CLabel();
            this.cLabel20 = new Priratec.Windows.Forms.CLabel();
            this.cLabel18 = new Priratec.Windows.Forms.CLabel();
            this.cLabel10 = new Priratec.Windows.Forms.CLabel();
            this.txtFhZip = new Priratec.Windows.Forms.CTextBox();
            this.cLabel16 = new Priratec.Windows.Forms.CLabel();
            this.txtFhTelNo = new Priratec.Windows.Forms.CTextBox();
            this.txtFhCellNo = new Priratec.Windows.Forms.CTextBox();
            this.cLabel19 = new Priratec.Windows.Forms.CLabel();
            this.txtFhConMan = new Priratec.Windows.Forms.CTextBox();
            this.txtFhAdr = new Priratec.Windows.Forms.CTextBox();
            this.cLabel9 = new Priratec.Windows.Forms.CLabel();
            this.txtAdrItm = new Priratec.Windows.Forms.CTextBox4Button();
            this.cLabel15 = new Priratec.Windows.Forms.CLabel();
            this.txtFhCompName = new Priratec.Windows.Forms.CTextBox();
            this.cPaneltop = new Priratec.Windows.Forms.CPanel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel37 = new Priratec.Windows.Forms.CLabel();
            this.btnFindSHR = new Priratec.Windows.Forms.CButtonXP();
            this.panel3 = new System.Windows.Forms.Panel();
            this.cLabel36 = new Priratec.Windows.Forms.CLabel();
            this.rbtnSaveNo = new Priratec.Windows.Forms.CRadioButton();
            this.rbtnSaveAll = new Priratec.Windows.Forms.CRadioButton();
            this.txtShTelNo = new Priratec.Windows.Forms.CTextBox();
            this.cLabel11 = new Priratec.Windows.Forms.CLabel();
            this.cLabel23 = new Priratec.Windows.Forms.CLabel();
            this.cLabel22 = new Priratec.Windows.Forms.CLabel();
            this.txtShZip = new Priratec.Windows.Forms.CTextBox();
            this.cLabel13 = new Priratec.Windows.Forms.CLabel();
            this.txtShCellNo = new Priratec.Windows.Forms.CTextBox();
            this.cLabel26 = new Priratec.Windows.Forms.CLabel();
            this.cLabel12 = new Priratec.Windows.Forms.CLabel();
            this.cLabel24 = new Priratec.Windows.Forms.CLabel();
            this.txtRCV_FAX = new Priratec.Windows.Forms.CTextBox();
            this.cLabel27 = new Priratec.Windows.Forms.CLabel();
            this.txtRCV_E_MAIL = new Priratec.Windows.Forms.CTextBox();
            this.cLabel17 = new Priratec.Windows.Forms.CLabel();
            this.txtCot = new Priratec.Windows.Forms.CTextBox4Button();
            this.txtProv = new Priratec.Windows.Forms.CTextBox4Button();
            this.txtCity = new Priratec.Windows.Forms.CTextBox4Button();
            this.txtCNT_MAN = new Priratec.Windows.Forms.CTextBox();
            this.txtShAdr = new Priratec.Windows.Forms.CTextBox();
            this.cLabel14 = new Priratec.Windows.Forms.CLabel();
            this.cLabel34 = new Priratec.Windows.Forms.CLabel();
            this.txtCoun = new Priratec.Windows.Forms.CTextBox4Button();
            this.txtRCVRem = new Priratec.Windows.Forms.CTextBox();
            this.cLabel7 = new Priratec.Windows.Forms.CLabel();
            this.txtSdConName = new Priratec.Windows.Forms.CTextBox();
            this.cLabel21 = new Priratec.Windows.Forms.CLabel();
            this.txt4shSend_Wh = new Priratec.Windows.Forms.CTextBox4Button();
            this.btnUpdateShR = new Priratec.Windows.Forms.CButtonXP();
            this.btnAddShR = new Priratec.Windows.Forms.CButtonXP();
            this.cLabel28 = new Priratec.Windows.Forms.CLabel();
            this.txtsendcus_name = new Priratec.Windows.Forms.CTextBox();
            this.cPanelbtntbn = new Priratec.Windows.Forms.CPanel();
            this.cPanelBtn = new Priratec.Windows.Forms.CPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnFHView = new Priratec.Windows.Forms.CButtonXP();
            this.panWeight = new System.Windows.Forms.Panel();
            this.txtWeight = new Priratec.Windows.Forms.CTextBox();
            this.lblWeight = new Priratec.Windows.Forms.CLabel();
            this.btnFhNo = new Priratec.Windows.Forms.CButtonXP();
            this.cLabel33 = new Priratec.Windows.Forms.CLabel();
            this.cLabel31 = new Priratec.Windows.Forms.CLabel();
            this.txtCusNoKd = new Priratec.Windows.Forms.CTextBox4Button();
            this.cLabel29 = new Priratec.Windows.Forms.CLabel();
            this.txtPAID_TYPE = new Priratec.Windows.Forms.CTextBox();
            this.cLabel25 = new Priratec.Windows.Forms.CLabel();
            this.txtAMT_EXPR = new Priratec.Windows.Forms.CTextBox();
            this.cLabel32 = new Priratec.Windows.Forms.CLabel();
            this.txtExprWebSite = new Priratec.Windows.Forms.CTextBox();
            this.cLabel8 = new Priratec.Windows.Forms.CLabel();
            this.txtShFhNo = new Priratec.Windows.Forms.CTextBox();
            this.txtExprCell = new Priratec.Windows.Forms.CTextBox();
            this.cLabel30 = new Priratec.Windows.Forms.CLabel();
            this.cLabel38 = new Priratec.Windows.Forms.CLabel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.rbAssPay0 = new Priratec.Windows.Forms.CRadioButton();
            this.rbAssPay1 = new Priratec.Windows.Forms.CRadioButton();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.rbAssCost0 = new Priratec.Windows.Forms.CRadioButton();
            this.rbAssCost1 = new Priratec.Windows.Forms.CRadioButton();
            this.btnCalPay = new Priratec.Windows.Forms.CButtonXP();
            this.labWlMode = new Priratec.Windows.Forms.CLabel();
            this.cboWlMode = new Priratec.Windows.Forms.CComboBox();
            this.cLabel164 = new Priratec.Windows.Forms.CLabel();
            this.txt_transm = new Priratec.Windows.Forms.CComboBox();
            this.cLabel179 = new Priratec.Windows.Forms.CLabel();
            this.txt_logist = new Priratec.Windows.Forms.CComboBox();
            this.cLabel39 = new Priratec.Windows.Forms.CLabel();
            this.txt_prdcode = new Priratec.Windows.Forms.CTextBox4Button();
            this.pnlType1 = new Priratec.Windows.Forms.CPanel();
            this.txtShNo = new Priratec.Windows.Forms.CTextBox();
            this.txt4Send_Wh = new Priratec.Windows.Forms.CTextBox4Button();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.cLabel2 = new Priratec.Windows.Forms.CLabel();
            this.cLabel4 = new Priratec.Windows.Forms.CLabel();
            this.cLabel3 = new Priratec.Windows.Forms.CLabel();
            this.lblFreight = new Priratec.Windows.Forms.CLabel();
            this.txtAdr = new Priratec.Windows.Forms.CTextBox();
            this.btnFreight = new Priratec.Windows.Forms.CButtonXP();
            this.txtCus_wh = new Priratec.Windows.Forms.CTextBox();
            this.txtAreaExp1 = new Priratec.Windows.Forms.CTextBox();
            this.lblName = new Priratec.Windows.Forms.CLabel();
            this.lblAreaExp1 = new Priratec.Windows.Forms.CLabel();
            this.lblTelNo = new Priratec.Windows.Forms.CLabel();
            this.txtZip = new Priratec.Windows.Forms.CTextBox();
            this.lblCellNo = new Priratec.Windows.Forms.CLabel();
            this.txtCellNo = new Priratec.Windows.Forms.CTextBox();
            this.lblZip = new Priratec.Windows.Forms.CLabel();
            this.txtTelNo = new Priratec.Windows.Forms.CTextBox();
            this.txtName = new Priratec.Windows.Forms.CTextBox();
            this.cPanel6 = new Priratec.Windows.Forms.CPanel();
            this.cLabel5 = new Priratec.Windows.Forms.CLabel();
            this.cbType1 = new Priratec.Windows.Forms.CRadioButton();
            this.cbType2 = new Priratec.Windows.Forms.CRadioButton();
            this.cPanel4 = new Priratec.Windows.Forms.CPanel();
            this.cGroupBox1 = new Priratec.Windows.Forms.CGroupBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.rbSend_Mth5 = new Priratec.Windows.Forms.CRadioButton();
            this.rbSend_Mth3 = new Priratec.Windows.Forms.CRadioButton();
            this.rbSend_Mth6 = new Priratec.Windows.Forms.CRadioButton();
            this.rbSend_Mth2 = new Priratec.Windows.Forms.CRadioButton();
            this.rbSend_Mth4 = new Priratec.Windows.Forms.CRadioButton();
            this.rbSend_Mth1 = new Priratec.Windows.Forms.CRadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.cPanel5.SuspendLayout();
            this.pnlType2.SuspendLayout();
            this.cPaneltoptop.SuspendLayout();
            this.cPanelFill.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.cPaneltop.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.cPanelbtntbn.SuspendLayout();
            this.cPanelBtn.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.panWeight.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.pnlType1.SuspendLayout();
            this.cPanel6.SuspendLayout();
            this.cPanel4.SuspendLayout();
            this.cGroupBox1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.btnClear);
            this.cPanel1.Controls.Add(this.cLine1);
            this.cPanel1.Controls.Add(this.btnXpCancel);
            this.cPanel1.Controls.Add(this.btnXpOK);
            this.cPanel1.Name = "cPanel1";
            resources.ApplyResources(this.cPanel1, "cPanel1");
            // 
            // btnClear
            // 
            this.btnClear.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnClear.Name = "btnClear";
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // cLine1
            // 
            this.cLine1.Name = "cLine1";
            resources.ApplyResources(this.cLine1, "cLine1");
            // 
            // btnXpCancel
            // 
            this.btnXpCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnXpCancel.DialogResult = DialogResult.Cancel;
            this.btnXpCancel.Name = "btnXpCancel";
            resources.ApplyResources(this.btnXpCancel, "btnXpCancel");
            this.btnXpCancel.Click += new System.EventHandler(this.btnXpCancel_Click);
            // 
            // btnXpOK
            // 
            this.btnXpOK.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnXpOK.BtnStyle = Priratec.Windows.Forms.XPStyle.Blue; 
            this.btnXpOK.Name = "btnXpOK";
            resources.ApplyResources(this.btnXpOK, "btnXpOK");
            this.btnXpOK.Click += new System.EventHandler(this.btnXpOK_Click);
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.Controls.Add(this.cPanel5);
            this.cPanel2.Name = "cPanel2";
            resources.ApplyResources(this.cPanel2, "cPanel2");
            // 
            // cPanel5
            // 
            this.cPanel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel5.Controls.Add(this.pnlType2);
            this.cPanel5.Name = "cPanel5";
            resources.ApplyResources(this.cPanel5, "cPanel5");
            // 
            // pnlType2
            // 
            this.pnlType2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlType2.Controls.Add(this.cPaneltoptop);
            this.pnlType2.Controls.Add(this.cPanelbtntbn);
            this.pnlType2.Name = "pnlType2";
            resources.ApplyResources(this.pnlType2, "pnlType2");
            // 
            // cPaneltoptop
            // 
            this.cPaneltoptop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPaneltoptop.Controls.Add(this.cPanelFill);
            this.cPaneltoptop.Controls.Add(this.cPaneltop);
            this.cPaneltoptop.Name = "cPaneltoptop";
            resources.ApplyResources(this.cPaneltoptop, "cPaneltoptop");
            // 
            // cPanelFill
            // 
            this.cPanelFill.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanelFill.Controls.Add(this.groupBox2);
            this.cPanelFill.Name = "cPanelFill";
            resources.ApplyResources(this.cPanelFill, "cPanelFill");
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.txtFhEmail, 4, 2);
            this.tableLayoutPanel3.Controls.Add(this.cLabel35, 3, 2);
            this.tableLayoutPanel3.Controls.Add(this.txtFhFax, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.cLabel6, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.cLabel20, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.cLabel18, 3, 1);
            this.tableLayoutPanel3.Controls.Add(this.cLabel10, 6, 0);
            this.tableLayoutPanel3.Controls.Add(this.txtFhZip, 7, 1);
            this.tableLayoutPanel3.Controls.Add(this.cLabel16, 6, 1);
            this.tableLayoutPanel3.Controls.Add(this.txtFhTelNo, 4, 1);
            this.tableLayoutPanel3.Controls.Add(this.txtFhCellNo, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.cLabel19, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.txtFhConMan, 7, 0);
            this.tableLayoutPanel3.Controls.Add(this.txtFhAdr, 1, 3);
            this.tableLayoutPanel3.Controls.Add(this.cLabel9, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.txtAdrItm, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.cLabel15, 3, 0);
            this.tableLayoutPanel3.Controls.Add(this.txtFhCompName, 4, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // txtFhEmail
            // 
            this.txtFhEmail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.txtFhEmail.BorderColor = System.Drawing.Color.Empty; 
            this.txtFhEmail.DataMember = null;
            this.txtFhEmail.Enter2Tab = true;
            this.txtFhEmail.FormatNullText = true;
            resources.ApplyResources(this.txtFhEmail, "txtFhEmail");
            this.txtFhEmail.Name = "txtFhEmail";
            this.txtFhEmail.ReadOnly = true;
            // 
            // cLabel35
            // 
            this.cLabel35.BorderColor = System.Drawing.Color.Empty; 
            this.cLabel35.DataMember = null;
            resources.ApplyResources(this.cLabel35, "cLabel35");
            this.cLabel35.Name = "cLabel35";
            this.cLabel35.UseCompatibleTextRendering = true;
            // 
            // txtFhFax
            // 
            this.txtFhFax.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.txtFhFax.BorderColor = System.Drawing.Color.Empty; 
            this.txtFhFax.DataMember = null;
            this.txtFhFax.Enter2Tab = true;
            this.txtFhFax.FormatNullText = true;
            resources.ApplyResources(this.txtFhFax, "txtFhFax");
            this.txtFhFax.Name = "txtFhFax";
            this.txtFhFax.ReadOnly = true;
            // 
            // cLabel6
            // 
            this.cLabel6.BorderColor = System.Drawing.Color.Empty; 
            this.cLabel6.DataMember = null;
            resources.ApplyResources(this.cLabel6, "cLabel6");
            this.cLabel6.Name = "cLabel6";
            this.cLabel6.UseCompatibleTextRendering = true;
            // 
            // cLabel20
            // 
            this.cLabel20.BorderColor = System.Drawing.Color.Empty; 
            this.cLabel20.DataMember = null;
            resources.ApplyResources(this.cLabel20, "cLabel20");
            this.cLabel20.Name = "cLabel20";
            this.cLabel20.UseCompatibleTextRendering = true;
            // 
            // cLabel18
            // 
            this.cLabel18.BorderColor = System.Drawing.Color.Empty; 
            this.cLabel18.DataMember = null;
            resources.ApplyResources(this.cLabel18, "cLabel18");
            this.cLabel18.Name = "cLabel18";
            this.cLabel18.UseCompatibleTextRendering = true;
            // 
            // cLabel10
            // 
            this.cLabel10.BorderColor = System.Drawing.Color.Empty; 
            this.cLabel10.DataMember = null;
            resources.ApplyResources(this.cLabel10, "cLabel10");
            this.cLabel10.Name = "cLabel10";
            this.cLabel10.UseCompatibleTextRendering = true;
            // 
            // txtFhZip
            // 
            this.txtFhZip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.txtFhZip.BorderColor = System.Drawing.Color.Empty; 
            this.txtFhZip.DataMember = null;
            this.txtFhZip.Enter2Tab = true;
            this.txtFhZip.FormatNullText = true;
            resources.ApplyResources(this.txtFhZip, "txtFhZip");
            this.txtFhZip.Name = "txtFhZip";
            this.txtFhZip.ReadOnly = true;
            // 
            // cLabel16
            // 
            this.cLabel16.BorderColor = System.Drawing.Color.Empty; 
            this.cLabel16.DataMember = null;
            resources.ApplyResources(this.cLabel16, "cLabel16");
            this.cLabel16.Name = "cLabel16";
            this.cLabel16.UseCompatibleTextRendering = true;
            // 
            // txtFhTelNo
            // 
            this.txtFhTelNo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.txtFhTelNo.BorderColor = System.Drawing.Color.Empty; 
            this.txtFhTelNo.DataMember = null;
            this.txtFhTelNo.Enter2Tab = true;
            this.txtFhTelNo.FormatNullText = true;
            resources.ApplyResources(this.txtFhTelNo, "txtFhTelNo");
            this.txtFhTelNo.Name = "txtFhTelNo";
            this.txtFhTelNo.ReadOnly = true;
            // 
            // txtFhCellNo
            // 
            this.txtFhCellNo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.txtFhCellNo.BorderColor = System.Drawing.Color.Empty; 
            this.txtFhCellNo.DataMember = null;
            this.txtFhCellNo.Enter2Tab = true;
            this.txtFhCellNo.FormatNullText = true;
            resources.ApplyResources(this.txtFhCellNo, "txtFhCellNo");
            this.txtFhCellNo.Name = "txtFhCellNo";
            this.txtFhCellNo.ReadOnly = true;
            // 
            // cLabel19
            // 
            this.cLabel19.BorderColor = System.Drawing.Color.Empty; 
            this.cLabel19.DataMember = null;
            resources.ApplyResources(this.cLabel19, "cLabel19");
            this.cLabel19.Name = "cLabel19";
            this.cLabel19.UseCompatibleTextRendering = true;
            // 
            // txtFhConMan
            // 
            this.txtFhConMan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.txtFhConMan.BorderColor = System.Drawing.Color.Empty; 
            this.txtFhConMan.DataMember = null;
            this.txtFhConMan.Enter2Tab = true;
            this.txtFhConMan.FormatNullText = true;
            resources.ApplyResources(this.txtFhConMan, "txtFhConMan");
            this.txtFhConMan.Name = "txtFhConMan";
            this.txtFhConMan.ReadOnly = true;
            // 
            // txtFhAdr
            // 
            resources.ApplyResources(this.txtFhAdr, "txtFhAdr");
            this.txtFhAdr.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.txtFhAdr.BorderColor = System.Drawing.Color.Empty; 
            this.tableLayoutPanel3.SetColumnSpan(this.txtFhAdr, 4);
            this.txtFhAdr.DataMember = null;
            this.txtFhAdr.Enter2Tab = true;
            this.txtFhAdr.FormatNullText = true;
            this.txtFhAdr.Name = "txtFhAdr";
            this.txtFhAdr.ReadOnly = true;
            // 
            // cLabel9
            // 
            this.cLabel9.BorderColor = System.Drawing.Color.Empty; 
            this.cLabel9.DataMember = null;
            resources.ApplyResources(this.cLabel9, "cLabel9");
            this.cLabel9.Name = "cLabel9";
            this.cLabel9.UseCompatibleTextRendering = true;
            // 
            // txtAdrItm
            // 
            this.txtAdrItm.BackColor = System.Drawing.SystemColors.Window;
            this.txtAdrItm.BilNo = null;
            this.txtAdrItm.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.CombineLike; 
            this.txtAdrItm.BorderStyle = System.Windows.Forms.BorderStyle.None; 
            this.txtAdrItm.ButtonBackColor = Color.IndianRed; 
            this.txtAdrItm.ButtonForeColor = SystemColors.ControlText; 
            this.txtAdrItm.ConditionType = Priratec.Windows.Forms.EConditionType.LikeAfter; 
            this.txtAdrItm.CustomLocalDataJoin = null;
            this.txtAdrItm.CustomQueryWinItem = null;
            this.txtAdrItm.DataMember = null;
            resources.ApplyResources(this.txtAdrItm, "txtAdrItm");
            this.txtAdrItm.Name = "txtAdrItm";
            this.txtAdrItm.PGM = null;
            this.txtAdrItm.QueryWinID = "TB_ADDR";
            this.txtAdrItm.RowFilter = null;
            this.txtAdrItm.SearchCaseSensitive = false; 
            this.txtAdrItm.TabStop = false;
            this.txtAdrItm.Leave += new System.EventHandler(this.txtAdrItm_Leave);
            this.txtAdrItm.DataLoad += new System.EventHandler(this.txtAdrItm_DataLoad);
            // 
            // cLabel15
            // 
            this.cLabel15.BorderColor = System.Drawing.Color.Empty; 
            this.cLabel15.DataMember = null;
            resources.ApplyResources(this.cLabel15, "cLabel15");
            this.cLabel15.Name = "cLabel15";
            this.cLabel15.UseCompatibleTextRendering = true;
            // 
            // txtFhCompName
            // 
            this.txtFhCompName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.txtFhCompName.BorderColor = System.Drawing.Color.Empty; 
            this.txtFhCompName.DataMember = null;
            this.txtFhCompName.Enter2Tab = true;
            this.txtFhCompName.FormatNullText = true;
            resources.ApplyResources(this.txtFhCompName, "txtFhCompName");
            this.txtFhCompName.Name = "txtFhCompName";
            this.txtFhCompName.ReadOnly = true;
            // 
            // cPaneltop
            // 
            this.cPaneltop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPaneltop.Controls.Add(this.groupBox3);
            this.cPaneltop.Name = "cPaneltop";
            resources.ApplyResources(this.cPaneltop, "cPaneltop");
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.cLabel37, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.btnFindSHR, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtShTelNo, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.cLabel11, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.cLabel23, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.cLabel22, 6, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtShZip, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.cLabel13, 3, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtShCellNo, 4, 5);
            this.tableLayoutPanel1.Controls.Add(this.cLabel26, 6, 5);
            this.tableLayoutPanel1.Controls.Add(this.cLabel12, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.cLabel24, 3, 6);
            this.tableLayoutPanel1.Controls.Add(this.txtRCV_FAX, 4, 6);
            this.tableLayoutPanel1.Controls.Add(this.cLabel27, 6, 6);
            this.tableLayoutPanel1.Controls.Add(this.txtRCV_E_MAIL, 7, 6);
            this.tableLayoutPanel1.Controls.Add(this.cLabel17, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtCot, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtProv, 4, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtCity, 7, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtCNT_MAN, 7, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtShAdr, 4, 4);
            this.tableLayoutPanel1.Controls.Add(this.cLabel14, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.cLabel34, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtCoun, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtRCVRem, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.cLabel7, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtSdConName, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.cLabel21, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.txt4shSend_Wh, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnUpdateShR, 7, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnAddShR, 7, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel28, 6, 7);
            this.tableLayoutPanel1.Controls.Add(this.txtsendcus_name, 7, 7);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cLabel37
            // 
            this.cLabel37.BorderColor = System.Drawing.Color.Empty; 
            resources.ApplyResources(this.cLabel37, "cLabel37");
            this.cLabel37.Name = "cLabel37";
            this.cLabel37.UseCompatibleTextRendering = true;
            // 
            // btnFindSHR
            // 
            this.btnFindSHR.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.SetColumnSpan(this.btnFindSHR, 2);
            this.btnFindSHR.Name = "btnFindSHR";
            resources.ApplyResources(this.btnFindSHR, "btnFindSHR");
            this.btnFindSHR.Click += new System.EventHandler(this.btnFindSHR_Click);
            // 
            // panel3
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.panel3, 6);
            this.panel3.Controls.Add(this.cLabel36);
            this.panel3.Controls.Add(this.rbtnSaveNo);
            this.panel3.Controls.Add(this.rbtnSaveAll);
            this.panel3.Name = "panel3";
            resources.ApplyResources(this.panel3, "panel3");
            // 
            // cLabel36
            // 
            this.cLabel36.BorderColor = System.Drawing.Color.Empty; 
            this.cLabel36.DataMember = null;
            resources.ApplyResources(this.cLabel36, "cLabel36");
            this.cLabel36.Name = "cLabel36";
            this.cLabel36.UseCompatibleTextRendering = true;
            // 
            // rbtnSaveNo
            // 
            this.rbtnSaveNo.DataMember = null;
            resources.ApplyResources(this.rbtnSaveNo, "rbtnSaveNo");
            this.rbtnSaveNo.Name = "rbtnSaveNo";
            this.rbtnSaveNo.UseCompatibleTextRendering = true;
            // 
            // rbtnSaveAll
            // 
            this.rbtnSaveAll.Checked = true;
            this.rbtnSaveAll.DataMember = null;
            resources.ApplyResources(this.rbtnSaveAll, "rbtnSaveAll");
            this.rbtnSaveAll.Name = "rbtnSaveAll";
            this.rbtnSaveAll.TabStop = true;
            this.rbtnSaveAll.UseCompatibleTextRendering = true;
            this.rbtnSaveAll.CheckedChanged += new System.EventHandler(this.rbtnSaveAll_CheckedChanged);
            // 
            // txtShTelNo
            // 
            this.txtShTelNo.BorderColor = System.Drawing.Color.Empty; 
            this.txtShTelNo.DataMember = null;
            this.txtShTelNo.Enter2Tab = true;
            this.txtShTelNo.FormatNullText = true;
            resources.ApplyResources(this.txtShTelNo, "txtShTelNo");
            this.txtShTelNo.Name = "txtShTelNo";
            // 
            // cLabel11
            // 
            this.cLabel11.BorderColor = System.Drawing.Color.Empty; 
            this.cLabel11.DataMember = null;
            resources.ApplyResources(this.cLabel11, "cLabel11");
            this.cLabel11.Name = "cLabel11";
            this.cLabel11.UseCompatibleTextRendering = true;
            // 
            // cLabel23
            // 
            this.cLabel23.BorderColor = System.Drawing.Color.Empty; 
            this.cLabel23.DataMember = null;
            resources.ApplyResources(this.cLabel23, "cLabel23");
            this.cLabel23.Name = "cLabel23";
            this.cLabel23.UseCompatibleTextRendering = true;
            // 
            // cLabel22
            // 
            this.cLabel22.BorderColor = System.Drawing.Color.Empty; 
            this.cLabel22.DataMember = null;
            resources.ApplyResources(this.cLabel22, "cLabel22");
            this.cLabel22.Name = "cLabel22";
            this.cLabel22.UseCompatibleTextRendering = true;
            // 
            // txtShZip
            // 
            this.txtShZip.BorderColor = System.Drawing.Color.Empty; 
            this.txtShZip.DataMember = null;
            this.txtShZip.Enter2Tab = true;
            this.txtShZip.FormatNullText = true;
            resources.ApplyResources(this.txtShZip, "txtShZip");
            this.txtShZip.Name = "txtShZip";
            // 
            // cLabel13
            // 
            this.cLabel13.BorderColor = System.Drawing.Color.Empty; 
            resources.ApplyResources(this.cLabel13, "cLabel13");
            this.cLabel13.Name = "cLabel13";
            this.cLabel13.UseCompatibleTextRendering = true;
            // 
            // txtShCellNo
            // 
            this.txtShCellNo.BorderColor = System.Drawing.Color.Empty; 
            this.txtShCellNo.DataMember = null;
            this.txtShCellNo.Enter2Tab = true;
            this.txtShCellNo.FormatNullText = true;
            resources.ApplyResources(this.txtShCellNo, "txtShCellNo");
            this.txtShCellNo.Name = "txtShCellNo";
            // 
            // cLabel26
            // 
            this.cLabel26.BorderColor = System.Drawing.Color.Empty; 
            this.cLabel26.DataMember = null;
            resources.ApplyResources(this.cLabel26, "cLabel26");
            this.cLabel26.Name = "cLabel26";
            this.cLabel26.UseCompatibleTextRendering = true;
            // 
            // cLabel12
            // 
            this.cLabel12.BorderColor = System.Drawing.Color.Empty; 
            resources.ApplyResources(this.cLabel12, "cLabel12");
            this.cLabel12.Name = "cLabel12";
            this.cLabel12.UseCompatibleTextRendering = true;
            // 
            // cLabel24
            // 
            this.cLabel24.BorderColor = System.Drawing.Color.Empty; 
            this.cLabel24.DataMember = null;
            resources.ApplyResources(this.cLabel24, "cLabel24");
            this.cLabel24.Name = "cLabel24";
            this.cLabel24.UseCompatibleTextRendering = true;
            // 
            // txtRCV_FAX
            // 
            this.txtRCV_FAX.BorderColor = System.Drawing.Color.Empty; 
            this.txtRCV_FAX.DataMember = null;
            this.txtRCV_FAX.Enter2Tab = true;
            this.txtRCV_FAX.FormatNullText = true;
            resources.ApplyResources(this.txtRCV_FAX, "txtRCV_FAX");
            this.txtRCV_FAX.Name = "txtRCV_FAX";
            // 
            // cLabel27
            // 
            this.cLabel27.BorderColor = System.Drawing.Color.Empty; 
            this.cLabel27.DataMember = null;
            resources.ApplyResources(this.cLabel27, "cLabel27");
            this.cLabel27.Name = "cLabel27";
            this.cLabel27.UseCompatibleTextRendering = true;
            // 
            // txtRCV_E_MAIL
            // 
            this.txtRCV_E_MAIL.BorderColor = System.Drawing.Color.Empty; 
            this.txtRCV_E_MAIL.DataMember = null;
            this.txtRCV_E_MAIL.Enter2Tab = true;
            this.txtRCV_E_MAIL.FormatNullText = true;
            resources.ApplyResources(this.txtRCV_E_MAIL, "txtRCV_E_MAIL");
            this.txtRCV_E_MAIL.Name = "txtRCV_E_MAIL";
            // 
            // cLabel17
            // 
            this.cLabel17.BorderColor = System.Drawing.Color.Empty; 
            this.cLabel17.DataMember = null;
            resources.ApplyResources(this.cLabel17, "cLabel17");
            this.cLabel17.Name = "cLabel17";
            this.cLabel17.UseCompatibleTextRendering = true;
            // 
            // txtCot
            // 
            this.txtCot.BackColor = System.Drawing.SystemColors.Window;
            this.txtCot.BilNo = null;
            this.txtCot.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.CombineLike; 
            this.txtCot.BorderStyle = System.Windows.Forms.BorderStyle.None; 
            this.txtCot.ButtonBackColor = Color.IndianRed; 
            this.txtCot.ButtonForeColor = SystemColors.ControlText; 
            this.txtCot.ConditionType = Priratec.Windows.Forms.EConditionType.LikeAfter; 
            this.txtCot.CustomLocalDataJoin = null;
            this.txtCot.CustomQueryWinItem = null;
            this.txtCot.DataMember = null;
            resources.ApplyResources(this.txtCot, "txtCot");
            this.txtCot.Name = "txtCot";
            this.txtCot.PGM = null;
            this.txtCot.QueryWinID = "ADR_COT";
            this.txtCot.RowFilter = null;
            this.txtCot.SearchCaseSensitive = false; 
            this.txtCot.TabStop = false;
            this.txtCot.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCot_KeyPress);
            this.txtCot.Leave += new System.EventHandler(this.txtCot_Leave);
            this.txtCot.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtCot_FormatString);
            // 
            // txtProv
            // 
            this.txtProv.BackColor = System.Drawing.SystemColors.Window;
            this.txtProv.BilNo = null;
            this.txtProv.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.CombineLike; 
            this.txtProv.BorderStyle = System.Windows.Forms.BorderStyle.None; 
            this.txtProv.ButtonBackColor = Color.IndianRed; 
            this.txtProv.ButtonForeColor = SystemColors.ControlText; 
            this.txtProv.ConditionType = Priratec.Windows.Forms.EConditionType.LikeAfter; 
            this.txtProv.CustomLocalDataJoin = null;
            this.txtProv.CustomQueryWinItem = null;
            this.txtProv.DataMember = null;
            resources.ApplyResources(this.txtProv, "txtProv");
            this.txtProv.Name = "txtProv";
            this.txtProv.PGM = null;
            this.txtProv.QueryWinID = "ADR_PROV";
            this.txtProv.RowFilter = null;
            this.txtProv.SearchCaseSensitive = false; 
            this.txtProv.TabStop = false;
            this.txtProv.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtProv_KeyPress);
            this.txtProv.Enter += new System.EventHandler(this.txtProv_Enter);
            this.txtProv.Leave += new System.EventHandler(this.txtProv_Leave);
            this.txtProv.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtProv_FormatString);
            // 
            // txtCity
            // 
            this.txtCity.BackColor = System.Drawing.SystemColors.Window;
            this.txtCity.BilNo = null;
            this.txtCity.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.CombineLike; 
            this.txtCity.BorderStyle = System.Windows.Forms.BorderStyle.None; 
            this.txtCity.ButtonBackColor = Color.IndianRed; 
            this.txtCity.ButtonForeColor = SystemColors.ControlText; 
            this.txtCity.ConditionType = Priratec.Windows.Forms.EConditionType.LikeAfter; 
            this.txtCity.CustomLocalDataJoin = null;
            this.txtCity.CustomQueryWinItem = null;
            this.txtCity.DataMember = null;
            resources.ApplyResources(this.txtCity, "txtCity");
            this.txtCity.Name = "txtCity";
            this.txtCity.PGM = null;
            this.txtCity.QueryWinID = "ADR_CITY";
            this.txtCity.RowFilter = null;
            this.txtCity.SearchCaseSensitive = false; 
            this.txtCity.TabStop = false;
            this.txtCity.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCity_KeyPress);
            this.txtCity.Enter += new System.EventHandler(this.txtCity_Enter);
            this.txtCity.Leave += new System.EventHandler(this.txtCity_Leave);
            this.txtCity.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtCity_FormatString);
            // 
            // txtCNT_MAN
            // 
            this.txtCNT_MAN.BorderColor = System.Drawing.Color.Empty; 
            this.txtCNT_MAN.DataMember = null;
            this.txtCNT_MAN.Enter2Tab = true;
            this.txtCNT_MAN.FormatNullText = true;
            resources.ApplyResources(this.txtCNT_MAN, "txtCNT_MAN");
            this.txtCNT_MAN.Name = "txtCNT_MAN";
            // 
            // txtShAdr
            // 
            resources.ApplyResources(this.txtShAdr, "txtShAdr");
            this.txtShAdr.BorderColor = System.Drawing.Color.Empty; 
            this.tableLayoutPanel1.SetColumnSpan(this.txtShAdr, 4);
            this.txtShAdr.DataMember = null;
            this.txtShAdr.Enter2Tab = true;
            this.txtShAdr.FormatNullText = true;
            this.txtShAdr.Name = "txtShAdr";
            this.txtShAdr.Leave += new System.EventHandler(this.txtShAdr_Leave);
            // 
            // cLabel14
            // 
            this.cLabel14.BorderColor = System.Drawing.Color.Empty; 
            this.cLabel14.DataMember = null;
            resources.ApplyResources(this.cLabel14, "cLabel14");
            this.cLabel14.Name = "cLabel14";
            this.cLabel14.UseCompatibleTextRendering = true;
            // 
            // cLabel34
            // 
            this.cLabel34.BorderColor = System.Drawing.Color.Empty; 
            this.cLabel34.DataMember = null;
            resources.ApplyResources(this.cLabel34, "cLabel34");
            this.cLabel34.Name = "cLabel34";
            this.cLabel34.UseCompatibleTextRendering = true;
            // 
            // txtCoun
            // 
            this.txtCoun.BackColor = System.Drawing.SystemColors.Window;
            this.txtCoun.BilNo = null;
            this.txtCoun.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.CombineLike; 
            this.txtCoun.BorderStyle = System.Windows.Forms.BorderStyle.None; 
            this.txtCoun.ButtonBackColor = Color.IndianRed; 
            this.txtCoun.ButtonForeColor = SystemColors.ControlText; 
            this.txtCoun.ConditionType = Priratec.Windows.Forms.EConditionType.LikeAfter; 
            this.txtCoun.CustomLocalDataJoin = null;
            this.txtCoun.CustomQueryWinItem = null;
            this.txtCoun.DataMember = null;
            resources.ApplyResources(this.txtCoun, "txtCoun");
            this.txtCoun.Name = "txtCoun";
            this.txtCoun.PGM = null;
            this.txtCoun.QueryWinID = "ADR_COUN";
            this.txtCoun.RowFilter = null;
            this.txtCoun.SearchCaseSensitive = false; 
            this.txtCoun.TabStop = false;
            this.txtCoun.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCoun_KeyPress);
            this.txtCoun.Enter += new System.EventHandler(this.txtCoun_Enter);
            this.txtCoun.Leave += new System.EventHandler(this.txtCoun_Leave);
            this.txtCoun.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtCoun_FormatString);
            // 
            // txtRCVRem
            // 
            resources.ApplyResources(this.txtRCVRem, "txtRCVRem");
            this.txtRCVRem.BorderColor = System.Drawing.Color.Empty; 
            this.tableLayoutPanel1.SetColumnSpan(this.txtRCVRem, 4);
            this.txtRCVRem.DataMember = null;
            this.txtRCVRem.Enter2Tab = true;
            this.txtRCVRem.FormatNullText = true;
            this.txtRCVRem.Name = "txtRCVRem";
            this.txtRCVRem.UseMultilineForm = true;
            // 
            // cLabel7
            // 
            this.cLabel7.BorderColor = System.Drawing.Color.Empty; 
            this.cLabel7.DataMember = null;
            resources.ApplyResources(this.cLabel7, "cLabel7");
            this.cLabel7.Name = "cLabel7";
            this.cLabel7.UseCompatibleTextRendering = true;
            // 
            // txtSdConName
            // 
            this.txtSdConName.BorderColor = System.Drawing.Color.Empty; 
            this.txtSdConName.DataMember = null;
            this.txtSdConName.Enter2Tab = true;
            this.txtSdConName.FormatNullText = true;
            resources.ApplyResources(this.txtSdConName, "txtSdConName");
            this.txtSdConName.Name = "txtSdConName";
            // 
            // cLabel21
            // 
            this.cLabel21.BorderColor = System.Drawing.Color.Empty; 
            this.cLabel21.DataMember = null;
            resources.ApplyResources(this.cLabel21, "cLabel21");
            this.cLabel21.Name = "cLabel21";
            this.cLabel21.UseCompatibleTextRendering = true;
            // 
            // txt4shSend_Wh
            // 
            this.txt4shSend_Wh.BackColor = System.Drawing.SystemColors.Window;
            this.txt4shSend_Wh.BilNo = null;
            this.txt4shSend_Wh.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.CombineLike; 
            this.txt4shSend_Wh.BorderStyle = System.Windows.Forms.BorderStyle.None; 
            this.txt4shSend_Wh.ButtonBackColor = Color.IndianRed; 
            this.txt4shSend_Wh.ButtonForeColor = SystemColors.ControlText; 
            this.txt4shSend_Wh.ConditionType = Priratec.Windows.Forms.EConditionType.LikeAfter; 
            this.txt4shSend_Wh.CustomLocalDataJoin = null;
            this.txt4shSend_Wh.CustomQueryWinItem = null;
            this.txt4shSend_Wh.DataMember = null;
            resources.ApplyResources(this.txt4shSend_Wh, "txt4shSend_Wh");
            this.txt4shSend_Wh.Name = "txt4shSend_Wh";
            this.txt4shSend_Wh.PGM = null;
            this.txt4shSend_Wh.QueryWinID = null;
            this.txt4shSend_Wh.RowFilter = null;
            this.txt4shSend_Wh.SearchCaseSensitive = false; 
            this.txt4shSend_Wh.TabStop = false;
            this.txt4shSend_Wh.DataLoad += new System.EventHandler(this.txt4shSend_Wh_DataLoad);
            // 
            // btnUpdateShR
            // 
            this.btnUpdateShR.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnUpdateShR.Name = "btnUpdateShR";
            resources.ApplyResources(this.btnUpdateShR, "btnUpdateShR");
            this.btnUpdateShR.Click += new System.EventHandler(this.btnUpdateShR_Click);
            // 
            // btnAddShR
            // 
            this.btnAddShR.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnAddShR.Name = "btnAddShR";
            resources.ApplyResources(this.btnAddShR, "btnAddShR");
            this.btnAddShR.Click += new System.EventHandler(this.btnAddShR_Click);
            // 
            // cLabel28
            // 
            this.cLabel28.BorderColor = System.Drawing.Color.Empty; 
            this.cLabel28.DataMember = null;
            resources.ApplyResources(this.cLabel28, "cLabel28");
            this.cLabel28.Name = "cLabel28";
            this.cLabel28.UseCompatibleTextRendering = true;
            // 
            // txtsendcus_name
            // 
            this.txtsendcus_name.BorderColor = System.Drawing.Color.Empty; 
            this.txtsendcus_name.DataMember = null;
            this.txtsendcus_name.Enter2Tab = true;
            this.txtsendcus_name.FormatNullText = true;
            resources.ApplyResources(this.txtsendcus_name, "txtsendcus_name");
            this.txtsendcus_name.Name = "txtsendcus_name";
            // 
            // cPanelbtntbn
            // 
            this.cPanelbtntbn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanelbtntbn.Controls.Add(this.cPanelBtn);
            this.cPanelbtntbn.Name = "cPanelbtntbn";
            resources.ApplyResources(this.cPanelbtntbn, "cPanelbtntbn");
            // 
            // cPanelBtn
            // 
            this.cPanelBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanelBtn.Controls.Add(this.groupBox1);
            this.cPanelBtn.Name = "cPanelBtn";
            resources.ApplyResources(this.cPanelBtn, "cPanelBtn");
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            // The column count stood in the form resources (LayoutSettings), which Mono cannot apply; flowLayoutPanel3 spans columns 2-8.
            this.tableLayoutPanel2.ColumnCount = 9;
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel3, 2, 5);
            this.tableLayoutPanel2.Controls.Add(this.cLabel33, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.cLabel31, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtCusNoKd, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.cLabel29, 6, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtPAID_TYPE, 7, 1);
            this.tableLayoutPanel2.Controls.Add(this.cLabel25, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.txtAMT_EXPR, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.cLabel32, 0, 6);
            this.tableLayoutPanel2.Controls.Add(this.txtExprWebSite, 1, 6);
            this.tableLayoutPanel2.Controls.Add(this.cLabel8, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.txtShFhNo, 1, 5);
            this.tableLayoutPanel2.Controls.Add(this.txtExprCell, 4, 1);
            this.tableLayoutPanel2.Controls.Add(this.cLabel30, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.cLabel38, 3, 2);
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel2, 4, 2);
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel1, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.btnCalPay, 4, 3);
            this.tableLayoutPanel2.Controls.Add(this.labWlMode, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.cboWlMode, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.cLabel164, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.txt_transm, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.cLabel179, 6, 0);
            this.tableLayoutPanel2.Controls.Add(this.txt_logist, 7, 0);
            this.tableLayoutPanel2.Controls.Add(this.cLabel39, 6, 2);
            this.tableLayoutPanel2.Controls.Add(this.txt_prdcode, 7, 2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // flowLayoutPanel3
            // 
            resources.ApplyResources(this.flowLayoutPanel3, "flowLayoutPanel3");
            this.tableLayoutPanel2.SetColumnSpan(this.flowLayoutPanel3, 7);
            this.flowLayoutPanel3.Controls.Add(this.btnFHView);
            this.flowLayoutPanel3.Controls.Add(this.panWeight);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            // 
            // btnFHView
            // 
            this.btnFHView.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnFHView.BtnStyle = Priratec.Windows.Forms.XPStyle.Orange; 
            this.btnFHView.Name = "btnFHView";
            resources.ApplyResources(this.btnFHView, "btnFHView");
            this.btnFHView.Click += new System.EventHandler(this.btnFHView_Click);
            // 
            // panWeight
            // 
            resources.ApplyResources(this.panWeight, "panWeight");
            this.panWeight.Controls.Add(this.txtWeight);
            this.panWeight.Controls.Add(this.lblWeight);
            this.panWeight.Controls.Add(this.btnFhNo);
            this.panWeight.Name = "panWeight";
            // 
            // txtWeight
            // 
            resources.ApplyResources(this.txtWeight, "txtWeight");
            this.txtWeight.BorderColor = System.Drawing.Color.Empty; 
            this.txtWeight.DataMember = null;
            this.txtWeight.Enter2Tab = true;
            this.txtWeight.FormatNullText = true;
            this.txtWeight.Name = "txtWeight";
            this.txtWeight.TextDataType = Priratec.Windows.Forms.EDataType.Double; 
            // 
            // lblWeight
            // 
            this.lblWeight.BorderColor = System.Drawing.Color.Empty; 
            this.lblWeight.DataMember = null;
            resources.ApplyResources(this.lblWeight, "lblWeight");
            this.lblWeight.Name = "lblWeight";
            this.lblWeight.UseCompatibleTextRendering = true;
            // 
            // btnFhNo
            // 
            this.btnFhNo.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnFhNo, "btnFhNo");
            this.btnFhNo.Name = "btnFhNo";
            this.btnFhNo.Click += new System.EventHandler(this.btnFhNo_Click);
            // 
            // cLabel33
            // 
            this.cLabel33.BorderColor = System.Drawing.Color.Empty; 
            this.cLabel33.DataMember = null;
            resources.ApplyResources(this.cLabel33, "cLabel33");
            this.cLabel33.Name = "cLabel33";
            this.cLabel33.UseCompatibleTextRendering = true;
            // 
            // cLabel31
            // 
            this.cLabel31.BorderColor = System.Drawing.Color.Empty; 
            this.cLabel31.DataMember = null;
            resources.ApplyResources(this.cLabel31, "cLabel31");
            this.cLabel31.Name = "cLabel31";
            this.cLabel31.UseCompatibleTextRendering = true;
            // 
            // txtCusNoKd
            // 
            this.txtCusNoKd.BackColor = System.Drawing.SystemColors.Window;
            this.txtCusNoKd.BilNo = null;
            this.txtCusNoKd.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.CombineLike; 
            this.txtCusNoKd.BorderStyle = System.Windows.Forms.BorderStyle.None; 
            this.txtCusNoKd.ButtonBackColor = Color.IndianRed; 
            this.txtCusNoKd.ButtonForeColor = SystemColors.ControlText; 
            this.txtCusNoKd.ConditionType = Priratec.Windows.Forms.EConditionType.LikeAfter; 
            this.txtCusNoKd.CustomLocalDataJoin = null;
            this.txtCusNoKd.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtCusNoKd, "txtCusNoKd");
            this.txtCusNoKd.Name = "txtCusNoKd";
            this.txtCusNoKd.QueryWinID = "CUST_KD";
            this.txtCusNoKd.SearchCaseSensitive = false; 
            this.txtCusNoKd.TabStop = false;
            this.txtCusNoKd.Leave += new System.EventHandler(this.txtCusNoKd_Leave);
            this.txtCusNoKd.DataLoad += new System.EventHandler(this.txtCusNoKd_DataLoad);
            this.txtCusNoKd.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtCusNoKd_FormatString);
            this.txtCusNoKd.Click += new System.EventHandler(this.txtCusNoKd_Click);
            // 
            // cLabel29
            // 
            this.cLabel29.BorderColor = System.Drawing.Color.Empty; 
            this.cLabel29.DataMember = null;
            resources.ApplyResources(this.cLabel29, "cLabel29");
            this.cLabel29.Name = "cLabel29";
            this.cLabel29.UseCompatibleTextRendering = true;
            // 
            // txtPAID_TYPE
            // 
            this.txtPAID_TYPE.BorderColor = System.Drawing.Color.Empty; 
            this.txtPAID_TYPE.DataMember = null;
            this.txtPAID_TYPE.Enter2Tab = true;
            this.txtPAID_TYPE.FormatNullText = true;
            resources.ApplyResources(this.txtPAID_TYPE, "txtPAID_TYPE");
            this.txtPAID_TYPE.Name = "txtPAID_TYPE";
            // 
            // cLabel25
            // 
            this.cLabel25.BorderColor = System.Drawing.Color.Empty; 
            this.cLabel25.DataMember = null;
            resources.ApplyResources(this.cLabel25, "cLabel25");
            this.cLabel25.Name = "cLabel25";
            this.cLabel25.UseCompatibleTextRendering = true;
            // 
            // txtAMT_EXPR
            // 
            this.txtAMT_EXPR.BorderColor = System.Drawing.Color.Empty; 
            this.txtAMT_EXPR.DataMember = null;
            this.txtAMT_EXPR.Enter2Tab = true;
            this.txtAMT_EXPR.FormatNullText = true;
            resources.ApplyResources(this.txtAMT_EXPR, "txtAMT_EXPR");
            this.txtAMT_EXPR.Name = "txtAMT_EXPR";
            this.txtAMT_EXPR.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAMT_EXPR_KeyPress);
            // 
            // cLabel32
            // 
            this.cLabel32.BorderColor = System.Drawing.Color.Empty; 
            this.cLabel32.DataMember = null;
            resources.ApplyResources(this.cLabel32, "cLabel32");
            this.cLabel32.Name = "cLabel32";
            this.cLabel32.UseCompatibleTextRendering = true;
            // 
            // txtExprWebSite
            // 
            resources.ApplyResources(this.txtExprWebSite, "txtExprWebSite");
            this.txtExprWebSite.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.txtExprWebSite.BorderColor = System.Drawing.Color.Empty; 
            this.tableLayoutPanel2.SetColumnSpan(this.txtExprWebSite, 4);
            this.txtExprWebSite.DataMember = null;
            this.txtExprWebSite.Enter2Tab = true;
            this.txtExprWebSite.FormatNullText = true;
            this.txtExprWebSite.Name = "txtExprWebSite";
            this.txtExprWebSite.ReadOnly = true;
            // 
            // cLabel8
            // 
            resources.ApplyResources(this.cLabel8, "cLabel8");
            this.cLabel8.BorderColor = System.Drawing.Color.Empty; 
            this.cLabel8.DataMember = null;
            this.cLabel8.Name = "cLabel8";
            this.cLabel8.UseCompatibleTextRendering = true;
            // 
            // txtShFhNo
            // 
            this.txtShFhNo.BorderColor = System.Drawing.Color.Empty; 
            this.txtShFhNo.DataMember = null;
            this.txtShFhNo.Enter2Tab = true;
            this.txtShFhNo.FormatNullText = true;
            resources.ApplyResources(this.txtShFhNo, "txtShFhNo");
            this.txtShFhNo.Name = "txtShFhNo";
            // 
            // txtExprCell
            // 
            this.txtExprCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.txtExprCell.BorderColor = System.Drawing.Color.Empty; 
            this.txtExprCell.DataMember = null;
            this.txtExprCell.Enter2Tab = true;
            this.txtExprCell.FormatNullText = true;
            resources.ApplyResources(this.txtExprCell, "txtExprCell");
            this.txtExprCell.Name = "txtExprCell";
            this.txtExprCell.ReadOnly = true;
            // 
            // cLabel30
            // 
            this.cLabel30.BorderColor = System.Drawing.Color.Empty; 
            this.cLabel30.DataMember = null;
            resources.ApplyResources(this.cLabel30, "cLabel30");
            this.cLabel30.Name = "cLabel30";
            this.cLabel30.UseCompatibleTextRendering = true;
            // 
            // cLabel38
            // 
            this.cLabel38.BorderColor = System.Drawing.Color.Empty; 
            this.cLabel38.DataMember = null;
            resources.ApplyResources(this.cLabel38, "cLabel38");
            this.cLabel38.Name = "cLabel38";
            this.cLabel38.UseCompatibleTextRendering = true;
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Controls.Add(this.rbAssPay0);
            this.flowLayoutPanel2.Controls.Add(this.rbAssPay1);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // rbAssPay0
            // 
            resources.ApplyResources(this.rbAssPay0, "rbAssPay0");
            this.rbAssPay0.Checked = true;
            this.rbAssPay0.Name = "rbAssPay0";
            this.rbAssPay0.TabStop = true;
            this.rbAssPay0.UseCompatibleTextRendering = true;
            this.rbAssPay0.UseVisualStyleBackColor = true;
            // 
            // rbAssPay1
            // 
            resources.ApplyResources(this.rbAssPay1, "rbAssPay1");
            this.rbAssPay1.Name = "rbAssPay1";
            this.rbAssPay1.TabStop = true;
            this.rbAssPay1.UseCompatibleTextRendering = true;
            this.rbAssPay1.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.rbAssCost0);
            this.flowLayoutPanel1.Controls.Add(this.rbAssCost1);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // rbAssCost0
            // 
            resources.ApplyResources(this.rbAssCost0, "rbAssCost0");
            this.rbAssCost0.Checked = true;
            this.rbAssCost0.Name = "rbAssCost0";
            this.rbAssCost0.TabStop = true;
            this.rbAssCost0.UseCompatibleTextRendering = true;
            this.rbAssCost0.UseVisualStyleBackColor = true;
            // 
            // rbAssCost1
            // 
            resources.ApplyResources(this.rbAssCost1, "rbAssCost1");
            this.rbAssCost1.Name = "rbAssCost1";
            this.rbAssCost1.TabStop = true;
            this.rbAssCost1.UseCompatibleTextRendering = true;
            this.rbAssCost1.UseVisualStyleBackColor = true;
            // 
            // btnCalPay
            // 
            this.btnCalPay.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnCalPay, "btnCalPay");
            this.btnCalPay.Name = "btnCalPay";
            this.btnCalPay.Click += new System.EventHandler(this.btnCalPay_Click);
            // 
            // labWlMode
            // 
            this.labWlMode.BorderColor = System.Drawing.Color.Empty; 
            this.labWlMode.DataMember = null;
            resources.ApplyResources(this.labWlMode, "labWlMode");
            this.labWlMode.Name = "labWlMode";
            this.labWlMode.UseCompatibleTextRendering = true;
            // 
            // cboWlMode
            // 
            this.cboWlMode.FormattingEnabled = true;
            this.cboWlMode.Items.AddRange(new object[] {
            resources.GetString("cboWlMode.Items"),
            resources.GetString("cboWlMode.Items1")});
            resources.ApplyResources(this.cboWlMode, "cboWlMode");
            this.cboWlMode.Name = "cboWlMode";
            // 
            // cLabel164
            // 
            this.cLabel164.BorderColor = System.Drawing.Color.Empty; 
            resources.ApplyResources(this.cLabel164, "cLabel164");
            this.cLabel164.Name = "cLabel164";
            this.cLabel164.UseCompatibleTextRendering = true;
            // 
            // txt_transm
            // 
            this.txt_transm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList; 
            this.txt_transm.FormattingEnabled = true;
            this.txt_transm.Items.AddRange(new object[] {
            resources.GetString("txt_transm.Items"),
            resources.GetString("txt_transm.Items1"),
            resources.GetString("txt_transm.Items2"),
            resources.GetString("txt_transm.Items3")});
            resources.ApplyResources(this.txt_transm, "txt_transm");
            this.txt_transm.Name = "txt_transm";
            // 
            // cLabel179
            // 
            this.cLabel179.BorderColor = System.Drawing.Color.Empty; 
            resources.ApplyResources(this.cLabel179, "cLabel179");
            this.cLabel179.Name = "cLabel179";
            this.cLabel179.UseCompatibleTextRendering = true;
            // 
            // txt_logist
            // 
            this.txt_logist.AutoCompleteCustomSource.AddRange(new string[] {
            resources.GetString("txt_logist.AutoCompleteCustomSource"),
            resources.GetString("txt_logist.AutoCompleteCustomSource1"),
            resources.GetString("txt_logist.AutoCompleteCustomSource2"),
            resources.GetString("txt_logist.AutoCompleteCustomSource3")});
            this.txt_logist.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList; 
            this.txt_logist.FormattingEnabled = true;
            this.txt_logist.Items.AddRange(new object[] {
            resources.GetString("txt_logist.Items"),
            resources.GetString("txt_logist.Items1"),
            resources.GetString("txt_logist.Items2")});
            resources.ApplyResources(this.txt_logist, "txt_logist");
            this.txt_logist.Name = "txt_logist";
            // 
            // cLabel39
            // 
            this.cLabel39.BorderColor = System.Drawing.Color.Empty; 
            this.cLabel39.DataMember = null;
            resources.ApplyResources(this.cLabel39, "cLabel39");
            this.cLabel39.Name = "cLabel39";
            this.cLabel39.UseCompatibleTextRendering = true;
            // 
            // txt_prdcode
            // 
            resources.ApplyResources(this.txt_prdcode, "txt_prdcode");
            this.txt_prdcode.BackColor = System.Drawing.SystemColors.Window;
            this.txt_prdcode.BilNo = null;
            this.txt_prdcode.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.CombineLike; 
            this.txt_prdcode.BorderStyle = System.Windows.Forms.BorderStyle.None; 
            this.txt_prdcode.ButtonBackColor = Color.IndianRed; 
            this.txt_prdcode.ButtonForeColor = SystemColors.ControlText; 
            this.txt_prdcode.ConditionType = Priratec.Windows.Forms.EConditionType.LikeAfter; 
            this.txt_prdcode.CustomLocalDataJoin = null;
            this.txt_prdcode.CustomQueryWinItem = null;
            this.txt_prdcode.DataMember = null;
            this.txt_prdcode.Name = "txt_prdcode";
            this.txt_prdcode.PGM = null;
            this.txt_prdcode.QueryWinID = "KD_PRD_CODE";
            this.txt_prdcode.RowFilter = null;
            this.txt_prdcode.SearchCaseSensitive = false; 
            this.txt_prdcode.TabStop = false;
            this.txt_prdcode.Enter += new System.EventHandler(this.txt_prdcode_Enter);
            this.txt_prdcode.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txt_prdcode_FormatString);
            // 
            // pnlType1
            // 
            this.pnlType1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlType1.Controls.Add(this.txtShNo);
            this.pnlType1.Controls.Add(this.txt4Send_Wh);
            this.pnlType1.Controls.Add(this.cLabel1);
            this.pnlType1.Controls.Add(this.cLabel2);
            this.pnlType1.Controls.Add(this.cLabel4);
            this.pnlType1.Controls.Add(this.cLabel3);
            this.pnlType1.Controls.Add(this.lblFreight);
            this.pnlType1.Controls.Add(this.txtAdr);
            this.pnlType1.Controls.Add(this.btnFreight);
            this.pnlType1.Controls.Add(this.txtCus_wh);
            this.pnlType1.Controls.Add(this.txtAreaExp1);
            this.pnlType1.Controls.Add(this.lblName);
            this.pnlType1.Controls.Add(this.lblAreaExp1);
            this.pnlType1.Controls.Add(this.lblTelNo);
            this.pnlType1.Controls.Add(this.txtZip);
            this.pnlType1.Controls.Add(this.lblCellNo);
            this.pnlType1.Controls.Add(this.txtCellNo);
            this.pnlType1.Controls.Add(this.lblZip);
            this.pnlType1.Controls.Add(this.txtTelNo);
            this.pnlType1.Controls.Add(this.txtName);
            resources.ApplyResources(this.pnlType1, "pnlType1");
            this.pnlType1.Name = "pnlType1";
            // 
            // txtShNo
            // 
            this.txtShNo.BorderColor = System.Drawing.Color.Empty; 
            this.txtShNo.DataMember = null;
            this.txtShNo.Enter2Tab = true;
            this.txtShNo.FormatNullText = true;
            resources.ApplyResources(this.txtShNo, "txtShNo");
            this.txtShNo.Name = "txtShNo";
            // 
            // txt4Send_Wh
            // 
            this.txt4Send_Wh.BackColor = System.Drawing.SystemColors.Window;
            this.txt4Send_Wh.BilNo = null;
            this.txt4Send_Wh.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.CombineLike; 
            this.txt4Send_Wh.BorderStyle = System.Windows.Forms.BorderStyle.None; 
            this.txt4Send_Wh.ButtonBackColor = Color.IndianRed; 
            this.txt4Send_Wh.ButtonForeColor = SystemColors.ControlText; 
            this.txt4Send_Wh.ConditionType = Priratec.Windows.Forms.EConditionType.LikeAfter; 
            this.txt4Send_Wh.CustomLocalDataJoin = null;
            this.txt4Send_Wh.CustomQueryWinItem = null;
            this.txt4Send_Wh.DataMember = null;
            resources.ApplyResources(this.txt4Send_Wh, "txt4Send_Wh");
            this.txt4Send_Wh.Name = "txt4Send_Wh";
            this.txt4Send_Wh.PGM = null;
            this.txt4Send_Wh.QueryWinID = null;
            this.txt4Send_Wh.RowFilter = null;
            this.txt4Send_Wh.SearchCaseSensitive = false; 
            this.txt4Send_Wh.TabStop = false;
            this.txt4Send_Wh.DataLoad += new System.EventHandler(this.txt4Send_Wh_DataLoad);
            // 
            // cLabel1
            // 
            this.cLabel1.BorderColor = System.Drawing.Color.Empty; 
            this.cLabel1.DataMember = null;
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // cLabel2
            // 
            this.cLabel2.BorderColor = System.Drawing.Color.Empty; 
            this.cLabel2.DataMember = null;
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // cLabel4
            // 
            this.cLabel4.BorderColor = System.Drawing.Color.Empty; 
            this.cLabel4.DataMember = null;
            resources.ApplyResources(this.cLabel4, "cLabel4");
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.UseCompatibleTextRendering = true;
            // 
            // cLabel3
            // 
            this.cLabel3.BorderColor = System.Drawing.Color.Empty; 
            this.cLabel3.DataMember = null;
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // lblFreight
            // 
            this.lblFreight.BorderColor = System.Drawing.Color.Empty; 
            resources.ApplyResources(this.lblFreight, "lblFreight");
            this.lblFreight.Name = "lblFreight";
            this.lblFreight.UseCompatibleTextRendering = true;
            // 
            // txtAdr
            // 
            this.txtAdr.BorderColor = System.Drawing.Color.Empty; 
            this.txtAdr.DataMember = null;
            this.txtAdr.Enter2Tab = true;
            this.txtAdr.FormatNullText = true;
            resources.ApplyResources(this.txtAdr, "txtAdr");
            this.txtAdr.Name = "txtAdr";
            this.txtAdr.UseMultilineForm = true;
            // 
            // btnFreight
            // 
            this.btnFreight.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnFreight, "btnFreight");
            this.btnFreight.Name = "btnFreight";
            this.btnFreight.Click += new System.EventHandler(this.btnFreight_Click);
            // 
            // txtCus_wh
            // 
            this.txtCus_wh.BorderColor = System.Drawing.Color.Empty; 
            this.txtCus_wh.DataMember = null;
            this.txtCus_wh.Enter2Tab = true;
            this.txtCus_wh.FormatNullText = true;
            resources.ApplyResources(this.txtCus_wh, "txtCus_wh");
            this.txtCus_wh.Name = "txtCus_wh";
            // 
            // txtAreaExp1
            // 
            this.txtAreaExp1.BorderColor = System.Drawing.Color.Empty; 
            this.txtAreaExp1.Enter2Tab = true;
            this.txtAreaExp1.FormatNullText = true;
            resources.ApplyResources(this.txtAreaExp1, "txtAreaExp1");
            this.txtAreaExp1.Name = "txtAreaExp1";
            // 
            // lblName
            // 
            this.lblName.BorderColor = System.Drawing.Color.Empty; 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            this.lblName.UseCompatibleTextRendering = true;
            // 
            // lblAreaExp1
            // 
            this.lblAreaExp1.BorderColor = System.Drawing.Color.Empty; 
            resources.ApplyResources(this.lblAreaExp1, "lblAreaExp1");
            this.lblAreaExp1.Name = "lblAreaExp1";
            this.lblAreaExp1.UseCompatibleTextRendering = true;
            // 
            // lblTelNo
            // 
            this.lblTelNo.BorderColor = System.Drawing.Color.Empty; 
            resources.ApplyResources(this.lblTelNo, "lblTelNo");
            this.lblTelNo.Name = "lblTelNo";
            this.lblTelNo.UseCompatibleTextRendering = true;
            // 
            // txtZip
            // 
            this.txtZip.BorderColor = System.Drawing.Color.Empty; 
            this.txtZip.Enter2Tab = true;
            this.txtZip.FormatNullText = true;
            resources.ApplyResources(this.txtZip, "txtZip");
            this.txtZip.Name = "txtZip";
            // 
            // lblCellNo
            // 
            this.lblCellNo.BorderColor = System.Drawing.Color.Empty; 
            resources.ApplyResources(this.lblCellNo, "lblCellNo");
            this.lblCellNo.Name = "lblCellNo";
            this.lblCellNo.UseCompatibleTextRendering = true;
            // 
            // txtCellNo
            // 
            this.txtCellNo.BorderColor = System.Drawing.Color.Empty; 
            this.txtCellNo.Enter2Tab = true;
            this.txtCellNo.FormatNullText = true;
            resources.ApplyResources(this.txtCellNo, "txtCellNo");
            this.txtCellNo.Name = "txtCellNo";
            // 
            // lblZip
            // 
            this.lblZip.BorderColor = System.Drawing.Color.Empty; 
            resources.ApplyResources(this.lblZip, "lblZip");
            this.lblZip.Name = "lblZip";
            this.lblZip.UseCompatibleTextRendering = true;
            // 
            // txtTelNo
            // 
            this.txtTelNo.BorderColor = System.Drawing.Color.Empty; 
            this.txtTelNo.Enter2Tab = true;
            this.txtTelNo.FormatNullText = true;
            resources.ApplyResources(this.txtTelNo, "txtTelNo");
            this.txtTelNo.Name = "txtTelNo";
            // 
            // txtName
            // 
            this.txtName.BorderColor = System.Drawing.Color.Empty; 
            this.txtName.Enter2Tab = true;
            this.txtName.FormatNullText = true;
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // cPanel6
            // 
            this.cPanel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel6.Controls.Add(this.cLabel5);
            this.cPanel6.Controls.Add(this.cbType1);
            this.cPanel6.Controls.Add(this.cbType2);
            this.cPanel6.Name = "cPanel6";
            resources.ApplyResources(this.cPanel6, "cPanel6");
            // 
            // cLabel5
            // 
            resources.ApplyResources(this.cLabel5, "cLabel5");
            this.cLabel5.BorderColor = System.Drawing.Color.Empty; 
            this.cLabel5.DataMember = null;
            this.cLabel5.Name = "cLabel5";
            this.cLabel5.UseCompatibleTextRendering = true;
            // 
            // cbType1
            // 
            this.cbType1.Checked = true;
            this.cbType1.DataMember = null;
            resources.ApplyResources(this.cbType1, "cbType1");
            this.cbType1.Name = "cbType1";
            this.cbType1.TabStop = true;
            this.cbType1.UseCompatibleTextRendering = true;
            this.cbType1.CheckedChanged += new System.EventHandler(this.cbType1_CheckedChanged);
            // 
            // cbType2
            // 
            this.cbType2.DataMember = null;
            resources.ApplyResources(this.cbType2, "cbType2");
            this.cbType2.Name = "cbType2";
            this.cbType2.UseCompatibleTextRendering = true;
            // 
            // cPanel4
            // 
            this.cPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel4.Controls.Add(this.cGroupBox1);
            this.cPanel4.Name = "cPanel4";
            resources.ApplyResources(this.cPanel4, "cPanel4");
            // 
            // cGroupBox1
            // 
            resources.ApplyResources(this.cGroupBox1, "cGroupBox1");
            this.cGroupBox1.Controls.Add(this.panel4);
            this.cGroupBox1.Controls.Add(this.rbSend_Mth5);
            this.cGroupBox1.Controls.Add(this.cPanel6);
            this.cGroupBox1.Controls.Add(this.rbSend_Mth3);
            this.cGroupBox1.Controls.Add(this.rbSend_Mth6);
            this.cGroupBox1.Controls.Add(this.rbSend_Mth2);
            this.cGroupBox1.Controls.Add(this.rbSend_Mth4);
            this.cGroupBox1.Controls.Add(this.rbSend_Mth1);
            this.cGroupBox1.Name = "cGroupBox1";
            this.cGroupBox1.TabStop = false;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.pnlType1);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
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
            // panel1
            // 
            this.panel1.Controls.Add(this.cPanel4);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cPanel2);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // INVSdmth
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.cPanel1);
            this.AcceptButton = this.btnXpOK;
            this.CancelButton = this.btnXpCancel;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "INVSdmth";
            this.Load += new System.EventHandler(this.Sdmth_Load);
            this.cPanel1.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.cPanel5.ResumeLayout(false);
            this.pnlType2.ResumeLayout(false);
            this.cPaneltoptop.ResumeLayout(false);
            this.cPanelFill.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.cPaneltop.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.cPanelbtntbn.ResumeLayout(false);
            this.cPanelBtn.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.panWeight.ResumeLayout(false);
            this.panWeight.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.pnlType1.ResumeLayout(false);
            this.pnlType1.PerformLayout();
            this.cPanel6.ResumeLayout(false);
            this.cPanel6.PerformLayout();
            this.cPanel4.ResumeLayout(false);
            this.cPanel4.PerformLayout();
            this.cGroupBox1.ResumeLayout(false);
            this.cGroupBox1.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region BB protected override void OnLoad(System.EventArgs e)
        /// <summary>
        /// ViewPGM is set before base.OnLoad because the base call raises Load, which runs
        /// Sdmth_Load; for BilID "SA" the value is "SA_INVSdmth".
        /// </summary>
        protected override void OnLoad(System.EventArgs e) {
            this.ViewPGM = this.BilID + "_INVSdmth";
            base.OnLoad(e);
        }
        #endregion

        /// <summary>
        /// Weight controls created in InitializeComponent; Sdmth_Load shows them only when dtRcv
        /// has a WEIGHT column.
        /// </summary>
        Panel panWeight;
        CLabel lblWeight;
        CTextBox txtWeight;

        #region CC private void Sdmth_Load(object sender, EventArgs e)
        //初始顯示及控制
        private void Sdmth_Load(object sender, EventArgs e) {
            // The copy is taken first so it holds the table exactly as the caller passed it.
            if (dtRcv != null) {
                dtRcvCopy = dtRcv.Copy();
            }
            // The freight estimate queries AreaExp.rem, so its button is hidden whenever the
            // server cannot be reached.
            if (ConnectionHelper.CurrentState == Priratec.Global.ConnectionState.Offline || !ApplicationHelper.ServerConectioning) {
                this.btnFreight.Visible = false;
            }
            // The waybill detail view needs a saved document, so it appears only when BilNo is set
            // and BilID is SA or IO.
            if (!string.IsNullOrEmpty(this.BilNo)) {
                if (this.BilID == "SA" || this.BilID == "IO") {
                    this.btnFHView.Visible = true;
                }
            }
            // Width and height are scaled for DPI, but under en-US the width is replaced by a
            // fixed, unscaled 750 to fit the longer English labels.
            this.Width = ScareDpiHelp.ChangToScaleByRato(680, 0.3f);
            this.Height = ScareDpiHelp.ChangToScale(720);
            if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name == "en-US") {
                this.Width = 750;
            }
            // Only the pnlType2 layout is used; pnlType1 stays hidden, although SetValue still
            // reads its fields.
            this.pnlType2.Visible = true;
            this.pnlType1.Visible = false;

            this.pnlType2.Dock = DockStyle.Fill;

            // Each SEND_MTH_LST read reaches the remote service when online, so this block may
            // call it six times.
            this.rbSend_Mth1.Text = SEND_MTH_LST["1"].ToString();
            this.rbSend_Mth2.Text = SEND_MTH_LST["2"].ToString();
            this.rbSend_Mth3.Text = SEND_MTH_LST["3"].ToString();
            this.rbSend_Mth4.Text = SEND_MTH_LST["4"].ToString();
            this.rbSend_Mth5.Text = SEND_MTH_LST["5"].ToString();
            this.rbSend_Mth6.Text = SEND_MTH_LST["6"].ToString();
            // For example, an amount precision of 2 gives "{0:F2}", which formats 15 as "15.00".
            this._formatAmt = "{0:F" + CompHelper.Information.DecimalDigitsInfo.System.POI_AMT.ToString() + "}";
            // The logistics mode combo appears only for SO, CK and SA, the same set that reads and
            // writes SEND_MODE.
            if (!string.IsNullOrEmpty(this._bilId)) {
                if (this._bilId == "SO" || this._bilId == "CK" || this._bilId == "SA") {
                    this.labWlMode.Visible = true;
                    this.cboWlMode.Visible = true;
                }
                else {
                    this.labWlMode.Visible = false;
                    this.cboWlMode.Visible = false;
                }
            }
            else {
                this.labWlMode.Visible = false;
                this.cboWlMode.Visible = false;
            }
            // Both branches show and enable the waybill box; only YX with the CAN_MODIFY_YH
            // property set to "T" makes the courier and waybill read-only.
            if (string.IsNullOrEmpty(this._bilId) || this._bilId == "SO") {
                this.cLabel8.Visible = true;
                this.txtShFhNo.Visible = true;
                this.txtShFhNo.Enabled = true;
            }
            else {
                this.cLabel8.Visible = true;
                this.txtShFhNo.Visible = true;
                this.txtShFhNo.Enabled = true;
                if (this._bilId == "YX" && CompHelper.Information.DRP_Prop["CAN_MODIFY_YH"].ToString() == "T") {
                    this.txtCusNoKd.ReadOnly = true;
                    this.txtShFhNo.ReadOnly = true;
                }
            }
            // The Enabled values chosen here for the four assignment radios and btnCalPay are
            // overwritten from enableAMT_EXPR at the end of this method, so only
            // txtAMT_EXPR.Enabled keeps the value set here.
            if (!string.IsNullOrEmpty(this._tbNo)) {
                this.rbAssPay0.Enabled = this.rbAssPay1.Enabled = this.rbAssCost0.Enabled = this.rbAssCost1.Enabled = false;
                this.txtAMT_EXPR.Enabled = false;
                this.btnCalPay.Enabled = false;
            }
            else {
                this.rbAssPay0.Enabled = this.rbAssPay1.Enabled = this.rbAssCost0.Enabled = this.rbAssCost1.Enabled = true;
                this.txtAMT_EXPR.Enabled = true;
                this.btnCalPay.Enabled = true;
            }
            // With a customer but no send method given, both the method and the default receiving
            // warehouse come from the customer's CUST row.
            if (!string.IsNullOrEmpty(_cus_no) && string.IsNullOrEmpty(SEND_MTH)) {
                DataRow cusdr = this.DataAssistant.LocalDataAssistant("CUST").Find(_cus_no);
                if (cusdr != null) {
                    this.SEND_MTH = cusdr["SEND_MTH"].ToString();
                    this.SEND_WH = cusdr["SEND_WH"].ToString();
                }
            }
            // Any value other than "2" to "6", including empty, falls to method 1.
            switch (SEND_MTH) {
                case "2":
                    this.rbSend_Mth2.Checked = true;
                    break;
                case "3":
                    this.rbSend_Mth3.Checked = true;
                    break;
                case "4":
                    this.rbSend_Mth4.Checked = true;
                    break;
                case "5":
                    this.rbSend_Mth5.Checked = true;
                    break;
                case "6":
                    this.rbSend_Mth6.Checked = true;
                    break;
                default:
                    this.rbSend_Mth1.Checked = true;
                    break;
            }
            // The weight box is shown only when the receiver table has a WEIGHT column; the panel
            // width shrinks from 244 to 111 scaled units so the view button is not pushed aside.
            if (dtRcv == null || !dtRcv.Columns.Contains("WEIGHT")) {

                this.txtWeight.Visible = false;
                this.lblWeight.Visible = false;
                this.panWeight.Width = ScareDpiHelp.ChangToScaleByRato(111, 0.3f);
            }
            else {
                this.txtWeight.Visible = true;
                this.lblWeight.Visible = true;
                this.panWeight.Width = ScareDpiHelp.ChangToScaleByRato(244, 0.3f);
            }
            // Branch for an existing receiver row: the dialog edits what was saved before.
            if (dtRcv != null && dtRcv.Rows.Count > 0) {//從下掛資訊取回資料
                // RCV_CHK "T" means the receiver fields were entered by hand, and any other value
                // means they came from the stored location.
                if (dtRcv.Rows[0]["RCV_CHK"] != null && dtRcv.Rows[0]["RCV_CHK"].ToString() == "T") {
                    this.rbtnSaveAll.Checked = true;
                    this.rbtnSaveNo.Checked = false;
                }
                else {
                    this.rbtnSaveAll.Checked = false;
                    this.rbtnSaveNo.Checked = true;
                }
                // The handler is called directly because setting Checked raises CheckedChanged
                // only when the value actually changes, and rbtnSaveAll starts checked. Without
                // this call, read-only state and the stored-location refill would not apply. The
                // handler ignores its arguments, so nulls are passed.
                this.rbtnSaveAll_CheckedChanged(null, null);
                // Hand-entered receiver: every field comes from the saved row, not from the
                // customer's location table.
                if (this.rbtnSaveAll.Checked) {//可儲存設定時，下掛撈出來的值直接塞到頁面上，地點取寄送地址
                    this.txt4shSend_Wh.Text = dtRcv.Rows[0]["RCV_WH_KD"].ToString();
                    this.txtSdConName.Text = dtRcv.Rows[0]["CON_MAN"].ToString();
                    this.txtShAdr.Text = dtRcv.Rows[0]["ADR"].ToString();
                    this.txtShZip.Text = dtRcv.Rows[0]["ZIP"].ToString();
                    this.txtShTelNo.Text = dtRcv.Rows[0]["TEL_NO"].ToString();
                    this.txtShCellNo.Text = dtRcv.Rows[0]["CELL_NO"].ToString();
                    this.txtCNT_MAN.Text = dtRcv.Rows[0]["CNT_MAN"].ToString();
                    this.txtRCV_FAX.Text = dtRcv.Rows[0]["RCV_FAX"].ToString();
                    this.txtRCV_E_MAIL.Text = dtRcv.Rows[0]["RCV_E_MAIL"].ToString();
                    this.txtRCVRem.Text = dtRcv.Rows[0]["REM"].ToString(); //銷貨管理如果沒有撈到寄送地點，則帶出客戶班送地點資料20151225

                    // The sender name is not in the receiver row, so it is looked up in CUS_WH by
                    // location code and customer.
                    DataRow cusdr = this.DataAssistant.LocalDataAssistant("CUS_WH").Find(dtRcv.Rows[0]["RCV_WH_KD"], CUS_NO);
                    if (cusdr != null) {
                        this.txtsendcus_name.Text = cusdr["SENDCUS_NAME"].ToString();
                    }
                    // One stored COUN_ID is enough to refill all four cascade boxes, because each
                    // ADR_COUN row also carries its COT, PROV and CITY ids.
                    if (!string.IsNullOrEmpty(dtRcv.Rows[0]["COUN_ID"].ToString())) {
                        DataRow coundr;
                        coundr = this.DataAssistant.LocalDataAssistant("ADR_COUN").Find(dtRcv.Rows[0]["COUN_ID"].ToString());
                        if (coundr != null) {
                            txtCot.Text = coundr["COT_ID"].ToString();
                            txtProv.Text = coundr["PROV_ID"].ToString();
                            txtCity.Text = coundr["CITY_ID"].ToString();
                            txtCoun.Text = coundr["COUN_ID"].ToString();
                        }
                    }

                    this.txtPAID_TYPE.Text = dtRcv.Rows[0]["PAID_TYPE"].ToString();
                }
                else {
                    this.txt4shSend_Wh.Text = dtRcv.Rows[0]["RCV_WH_KD"].ToString();
                    this.txtRCVRem.Text = dtRcv.Rows[0]["REM"].ToString();
                    this.txtSdConName.Text = dtRcv.Rows[0]["CON_MAN"].ToString();
                    DataRow cus_whdr = this.DataAssistant.LocalDataAssistant("CUS_WH").Find(dtRcv.Rows[0]["RCV_WH_KD"].ToString(), this._cus_no);
                    if (cus_whdr != null) {
                        this.txtShAdr.Text = cus_whdr["ADR"].ToString();
                        this.txtShTelNo.Text = cus_whdr["TEL_NO"].ToString();
                        this.txtShCellNo.Text = cus_whdr["CELL_NO"].ToString();
                        this.txtShZip.Text = cus_whdr["ZIP"].ToString();
                        this.txtCNT_MAN.Text = cus_whdr["CNT_MAN"].ToString();
                        this.txtRCV_FAX.Text = cus_whdr["FAX_NO"].ToString();
                        this.txtRCV_E_MAIL.Text = cus_whdr["E_MAIL"].ToString();
                        if (!string.IsNullOrEmpty(cus_whdr["COUN_ID"].ToString())) {
                            DataRow coundr;
                            coundr = this.DataAssistant.LocalDataAssistant("ADR_COUN").Find(cus_whdr["COUN_ID"]);
                            if (coundr != null) {
                                txtCot.Text = coundr["COT_ID"].ToString();
                                txtProv.Text = coundr["PROV_ID"].ToString();
                                txtCity.Text = coundr["CITY_ID"].ToString();
                                txtCoun.Text = coundr["COUN_ID"].ToString();
                            }
                        }
                    }
                    else if (!string.IsNullOrEmpty(ConnectionHelper.OffLineConnString)) { //離線時, 撈不到不可維護客戶班送地點資料 = 取用輸入之值20151225

                        this.txtShAdr.Text = dtRcv.Rows[0]["ADR"].ToString();
                        this.txtShZip.Text = dtRcv.Rows[0]["ZIP"].ToString();
                        this.txtShTelNo.Text = dtRcv.Rows[0]["TEL_NO"].ToString();
                        this.txtShCellNo.Text = dtRcv.Rows[0]["CELL_NO"].ToString();
                    }

                }
                // SEND_WH is replaced by the saved sending address item, whatever the customer
                // default set earlier, and the TB_ADDR row fills the read-only sending-address
                // fields.
                this.SEND_WH = dtRcv.Rows[0]["SEND_WH_KD"].ToString();
                DataRow adr_dr = this.DataAssistant.LocalDataAssistant("TB_ADDR").Find(this.SEND_WH);
                if (adr_dr != null) {
                    this.txtAdrItm.Text = this.SEND_WH;
                    this.txtFhAdr.Text = adr_dr["ADR"].ToString();
                    this.txtFhCellNo.Text = adr_dr["CELL_NO"].ToString();
                    this.txtFhCompName.Text = adr_dr["COMP_NAME"].ToString();
                    this.txtFhConMan.Text = adr_dr["CON_MAN"].ToString();
                    this.txtFhZip.Text = adr_dr["ZIP"].ToString();
                    this.txtFhTelNo.Text = adr_dr["TEL_NO"].ToString();
                    this.txtFhFax.Text = adr_dr["FAX_NO"].ToString();
                    this.txtFhEmail.Text = adr_dr["E_MAIL"].ToString();
                }
                decimal expr_amt = 0;

                // The marker value "express" is shown as an empty courier box, but it is still
                // written back if the box is left unchanged.
                if (dtRcv.Rows[0]["CUS_NO_KD"].ToString() != "express") { this.txtCusNoKd.Text = dtRcv.Rows[0]["CUS_NO_KD"].ToString(); }
                else {
                    this.txtCusNoKd.Text = "";
                }
                // The courier's web site and phone come from its CUST row; the site text is later
                // used as the tracking format in btnFhNo_Click.
                if (!string.IsNullOrEmpty(dtRcv.Rows[0]["CUS_NO_KD"].ToString())) {
                    DataRow kd_dr = this.DataAssistant.LocalDataAssistant("CUST").Find(dtRcv.Rows[0]["CUS_NO_KD"]);
                    if (kd_dr != null) {
                        this.txtExprWebSite.Text = kd_dr["COMPNET"].ToString();
                        this.txtExprCell.Text = kd_dr["TEL1"].ToString();
                    }
                }
                // YX documents keep the fee negative, so it is shown positive; for example -30 is
                // displayed as 30.
                if (!string.IsNullOrEmpty(dtRcv.Rows[0]["AMT_EXPR"].ToString())) {
                    expr_amt = Convert.ToDecimal(dtRcv.Rows[0]["AMT_EXPR"]);
                    if (this.BilID == "YX" && expr_amt < 0) {
                        expr_amt = expr_amt * (-1);
                    }
                }
                // A zero or empty stored fee falls back to the document freight total.
                if (expr_amt == 0) { expr_amt = _drYfSum; }

                this.txtAMT_EXPR.Text = string.Format(this._formatAmt, expr_amt);
                // The check and the radio settings below apply only when no _tbNo is set.
                if (string.IsNullOrEmpty(this._tbNo)) {

                    // AssCheck is true only for the pairs PAY_ASS 2 with COVER_ASS 1, and PAY_ASS
                    // 1 with COVER_ASS 2; other pairs never raise the mismatch error.
                    bool AssCheck = (dtRcv.Rows[0]["PAY_ASS"].ToString() == "2" && dtRcv.Rows[0]["COVER_ASS"].ToString() == "1") || (dtRcv.Rows[0]["PAY_ASS"].ToString() == "1" && dtRcv.Rows[0]["COVER_ASS"].ToString() == "2");
                    bool symbol = true;
                    // The sign depends on the document type. For PAY_ASS 2 / COVER_ASS 1, SA, QC,
                    // CK and SO compare with +_drYfSum while SB and YX compare with -_drYfSum, and
                    // the other pair reverses this. Other types keep symbol true.
                    if (dtRcv.Rows[0]["PAY_ASS"].ToString() == "2" && dtRcv.Rows[0]["COVER_ASS"].ToString() == "1")//這兩個成對，一個true一個false
                    {
                        if (this._bilId == "SA" || this._bilId == "QC" || this._bilId == "CK" || this._bilId == "SO") {
                            symbol = true;
                        }
                        else if (this._bilId == "SB" || this._bilId == "YX") {
                            symbol = false;
                        }

                    }
                    if (dtRcv.Rows[0]["PAY_ASS"].ToString() == "1" && dtRcv.Rows[0]["COVER_ASS"].ToString() == "2")//這兩個成對，一個true一個false
                    {
                        if (this._bilId == "SA" || this._bilId == "QC" || this._bilId == "CK" || this._bilId == "SO") {
                            symbol = false;
                        }
                        else if (this._bilId == "SB" || this._bilId == "YX") {
                            symbol = true;
                        }
                    }
                    // Example: expr_amt 30, _drYfSum 25, symbol true, with DftYFPrdt set and
                    // AssCheck true gives 30 != 25, so the error is attached to the fee box and
                    // the fee is reset to "0".
                    if (expr_amt != _drYfSum * (symbol ? 1 : -1) && !String.IsNullOrEmpty(_dftYFPrdt)) {

                        if (AssCheck) {
                            ErrorAssistant error = new ErrorAssistant();
                            error.SetError(txtAMT_EXPR, string.Format(ResourceHelper.ResourceManager["COMMON.HINT.KDFBODYDIFF"], expr_amt, _drYfSum));
                            this.txtAMT_EXPR.Text = "0";
                        }
                    }
                    // The radios follow the stored codes, with any value other than "2" choosing
                    // the "1" radio.
                    if (dtRcv.Rows[0]["PAY_ASS"].ToString() == "2") {
                        this.rbAssCost1.Checked = true;
                    }
                    else {
                        this.rbAssCost0.Checked = true;
                    }
                    if (dtRcv.Rows[0]["COVER_ASS"].ToString() == "2") {
                        this.rbAssPay1.Checked = true;
                    }
                    else {
                        this.rbAssPay0.Checked = true;
                    }
                    // A row with neither assignment code but a positive fee still gets a definite
                    // choice, cost radio 1 and pay radio 0, instead of both "1" defaults.
                    if (string.IsNullOrEmpty(dtRcv.Rows[0]["PAY_ASS"].ToString()) && string.IsNullOrEmpty(dtRcv.Rows[0]["COVER_ASS"].ToString()) && expr_amt > 0) {
                        //設計難以彈性修正，當這兩個參數都沒有時，但卻有快遞稅金時，將設定轉成大陸類型
                        this.rbAssCost1.Checked = true;
                        this.rbAssPay0.Checked = true;
                    }
                }
                this.txtShFhNo.Text = dtRcv.Rows[0]["FH_NO"].ToString();
                if (dtRcv.Columns.Contains("WEIGHT")) {
                    // Weight is shown with group separators at the system quantity precision; with
                    // 3 places, 1234.5 shows as "1,234.500".
                    this.txtWeight.Text = string.Format("{0:N" + CompHelper.Information.DecimalDigitsInfo.System.POI_SGT + "}", CommonHelper.Convert2Decimal(dtRcv.Rows[0]["WEIGHT"].ToString()));
                }
                // SEND_MODE "2" selects the second combo item and anything else the first, the
                // same mapping OK uses to write it back.
                if (!string.IsNullOrEmpty(this._bilId)) {
                    if (this._bilId == "SO" || this._bilId == "CK" || this._bilId == "SA") {
                        if (dtRcv.Rows.Count > 0 && dtRcv.Rows[0]["SEND_MODE"] != null && !string.IsNullOrEmpty(dtRcv.Rows[0]["SEND_MODE"].ToString()) && dtRcv.Rows[0]["SEND_MODE"].ToString() == "2") {
                            this.cboWlMode.SelectedIndex = 1;
                        }
                        else {
                            this.cboWlMode.SelectedIndex = 0;
                        }
                    }
                }
                // SelectedIndex accepts only -1 or a valid item index, so a stored TRANSM outside
                // 0 to 3, or LOGIST outside 0 to 2, throws ArgumentOutOfRangeException.
                if (dtRcv.Columns.Contains("TRANSM")) {
                    int transm = CommonHelper.Convert2Int(dtRcv.Rows[0]["TRANSM"]);
                    this.txt_transm.SelectedIndex = transm;
                }
                if (dtRcv.Columns.Contains("LOGIST")) {
                    int logist = CommonHelper.Convert2Int(dtRcv.Rows[0]["LOGIST"]);
                    this.txt_logist.SelectedIndex = logist;
                }
                if (dtRcv.Columns.Contains("PRD_CODE")) {
                    string prdcode = dtRcv.Rows[0]["PRD_CODE"].ToString();
                    this.txt_prdcode.Text = prdcode;
                }
            }
            else if (dtRcv != null)//原單單頭中的收貨人
            {
                // Branch for an empty receiver table: defaults come from column defaults, the
                // freight total and the customer's default location.
                if (!string.IsNullOrEmpty(this._bilId)) {
                    if (this._bilId == "SO" || this._bilId == "CK" || this._bilId == "SA") {
                        if (dtRcv.Rows.Count > 0 && dtRcv.Rows[0]["SEND_MODE"] != null && !string.IsNullOrEmpty(dtRcv.Rows[0]["SEND_MODE"].ToString()) && dtRcv.Rows[0]["SEND_MODE"].ToString() == "2") {
                            this.cboWlMode.SelectedIndex = 1;
                        }
                        else {
                            this.cboWlMode.SelectedIndex = 0;
                        }
                    }
                }

                // With no row to read, the column DefaultValue stands in for the saved assignment
                // codes.
                if (dtRcv.Columns["PAY_ASS"].DefaultValue.ToString() == "2") {
                    this.rbAssCost1.Checked = true;
                }
                else {
                    this.rbAssCost0.Checked = true;
                }
                if (dtRcv.Columns["COVER_ASS"].DefaultValue.ToString() == "2") {
                    this.rbAssPay1.Checked = true;
                }
                else {
                    this.rbAssPay0.Checked = true;
                }
                // A positive freight total becomes the fee, shown with plain ToString rather than
                // _formatAmt, for example 12.5 as "12.5", and forces cost radio 1.
                if (_drYfSum > 0) {
                    this.txtAMT_EXPR.Text = _drYfSum.ToString();
                    this.rbAssCost1.Checked = true;
                }

                // Rows.Count is zero in this branch, so this block runs and the SEND_MODE check
                // inside it finds no row and picks index 0.
                if (dtRcv.Rows.Count <= 0) {
                    if (!string.IsNullOrEmpty(this._bilId)) {
                        if (this._bilId == "SO" || this._bilId == "CK" || this._bilId == "SA") {
                            if (dtRcv.Rows.Count > 0 && dtRcv.Rows[0]["SEND_MODE"] != null && !string.IsNullOrEmpty(dtRcv.Rows[0]["SEND_MODE"].ToString()) && dtRcv.Rows[0]["SEND_MODE"].ToString() == "2") {
                                this.cboWlMode.SelectedIndex = 1;
                            }
                            else {
                                this.cboWlMode.SelectedIndex = 0;
                            }
                        }
                    }
                    // When the default location exists for this customer it fills the receiver
                    // fields and rbtnSaveNo is chosen. Otherwise rbtnSaveAll leaves the fields
                    // empty for manual entry.
                    this.txt4shSend_Wh.Text = this.SEND_WH;
                    this.txt_transm.SelectedIndex = 0;
                    this.txt_logist.SelectedIndex = 0;
                    DataRow cus_whdr = this.DataAssistant.LocalDataAssistant("CUS_WH").Find(this.SEND_WH, this._cus_no);
                    if (cus_whdr != null) {
                        this.txtShAdr.Text = cus_whdr["ADR"].ToString();
                        this.txtShTelNo.Text = cus_whdr["TEL_NO"].ToString();
                        this.txtShCellNo.Text = cus_whdr["CELL_NO"].ToString();
                        this.txtShZip.Text = cus_whdr["ZIP"].ToString();
                        this.txtCNT_MAN.Text = cus_whdr["CNT_MAN"].ToString();
                        this.txtRCV_FAX.Text = cus_whdr["FAX_NO"].ToString();
                        this.txtRCV_E_MAIL.Text = cus_whdr["E_MAIL"].ToString();
                        this.txtRCVRem.Text = cus_whdr["REM"].ToString();
                        this.txtsendcus_name.Text = cus_whdr["SENDCUS_NAME"].ToString();
                        if (!string.IsNullOrEmpty(cus_whdr["COUN_ID"].ToString())) {
                            DataRow coundr;
                            coundr = this.DataAssistant.LocalDataAssistant("ADR_COUN").Find(cus_whdr["COUN_ID"]);
                            if (coundr != null) {
                                txtCot.Text = coundr["COT_ID"].ToString();
                                txtProv.Text = coundr["PROV_ID"].ToString();
                                txtCity.Text = coundr["CITY_ID"].ToString();
                                txtCoun.Text = coundr["COUN_ID"].ToString();
                            }
                        }
                        this.rbtnSaveAll.Checked = false;
                        this.rbtnSaveNo.Checked = true;
                    }
                    else {
                        this.rbtnSaveAll.Checked = true;
                        this.rbtnSaveNo.Checked = false;
                    }
                    // Called directly for the same reason as in the first branch, so the read-only
                    // state matches the radio just chosen.
                    this.rbtnSaveAll_CheckedChanged(null, null);
                }
            }
            // Runs last so EnableAMT_EXPR overrides every earlier enable choice for the fee radios
            // and btnCalPay.
            this.txtAMT_EXPR.ReadOnly = !this.enableAMT_EXPR;
            this.rbAssCost0.Enabled = this.enableAMT_EXPR;
            this.rbAssCost1.Enabled = this.enableAMT_EXPR;
            this.rbAssPay0.Enabled = this.enableAMT_EXPR;
            this.rbAssPay1.Enabled = this.enableAMT_EXPR;
            this.btnCalPay.Enabled = this.enableAMT_EXPR;
        }
        #endregion
        /// <summary>
        /// 關閉、關閉xp按鈕
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        #region DD private void btnXpCancel_Click(object sender, EventArgs e)
        private void btnXpCancel_Click(object sender, EventArgs e) {
            // The button also carries DialogResult.Cancel, so the caller sees Cancel and dtRcv is
            // left as it was.
            this.Close();
        }
        #endregion

        #region EE private void btnXpOK_Click(object sender, EventArgs e)
        //確定
        private void btnXpOK_Click(object sender, EventArgs e) {
            // SetValue runs first so SEND_MTH, SEND_WH, ADR and SH_NO are set even when dtRcv is
            // null and no receiver data is written.
            SetValue();
            #region #判斷快遞檢查
            if (dtRcv != null) {
                // Checks run in this order and the first failure shows its message and keeps the
                // dialog open.
                if (_TbChk == true) {
                    if (txtAdrItm.Text == "") {
                        CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.CHOOSEFHINFO"]);
                        return;
                    }
                    if (txtCusNoKd.Text == string.Empty) {
                        CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.CHOOSEKDS"]);
                        return;
                    }
                    if (this.txtShFhNo.Text.Trim() == string.Empty) {
                        CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.CHOOSEKDNO"]);
                        return;
                    }
                }
                // Any higher level of the cascade without the lowest one is rejected, because only
                // txtCoun is stored as COUN_ID.
                if (!string.IsNullOrEmpty(this.txtCot.Text) || !string.IsNullOrEmpty(this.txtProv.Text) || !string.IsNullOrEmpty(this.txtCity.Text))
                {
                    if (string.IsNullOrEmpty(this.txtCoun.Text))
                    {
                        CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.MUSTCOUN1"]);
                        return;
                    }
                }
                // Weight is checked only when its box is visible and filled. Negatives are
                // refused, and the value is rounded to the quantity precision with Math.Round's
                // to-even rule, so 1.125 at two places becomes 1.12.
                decimal weight = 0;
                if (this.txtWeight.Visible && this.txtWeight.Text.Trim() != "") {
                    weight = CommonHelper.Convert2Decimal(this.txtWeight.Text.Trim());
                    if (weight < 0) {
                        CMessageBox.Show(lblWeight.Text + ResourceHelper.ResourceManager["PDA.HINT.QTY_GTZERO"]);
                        this.txtWeight.Focus();
                        this.txtWeight.SelectAll();
                        return;
                    }
                    weight = Math.Round(weight, CompHelper.Information.DecimalDigitsInfo.System.POI_SGT); //小數取位
                }
                #endregion

                // Row 0 is updated in place; with no rows a new row is created and added.
                DataRow drFirst = null;
                if (dtRcv.Rows.Count > 0) {  //撈出來的做修改
                    drFirst = dtRcv.Rows[0];
                }
                else {  //無值可撈的做 增加
                    // The new row gets its document key from the matching header table, for
                    // example PS_ID and PS_NO from MF_PSS for SA. That header table must exist and
                    // have a row, or the indexer throws. Types not listed get no key columns.
                    drFirst = dtRcv.NewRow();
                    if (_bilId == "SO" || _bilId == "PO" || _bilId == "PR" || _bilId == "SR") {
                        drFirst["OS_ID"] = dtRcv.DataSet.Tables["MF_POS"].Rows[0]["OS_ID"].ToString();
                        drFirst["OS_NO"] = dtRcv.DataSet.Tables["MF_POS"].Rows[0]["OS_NO"].ToString();
                    }
                    else if (_bilId == "CK" || _bilId == "KB") {
                        drFirst["CK_ID"] = dtRcv.DataSet.Tables["MF_CK"].Rows[0]["CK_ID"].ToString();
                        drFirst["CK_NO"] = dtRcv.DataSet.Tables["MF_CK"].Rows[0]["CK_NO"].ToString();
                    }
                    else if (_bilId == "SA" || _bilId == "PB" || _bilId == "PC" || _bilId == "PD" || _bilId == "SB") {
                        drFirst["PS_ID"] = dtRcv.DataSet.Tables["MF_PSS"].Rows[0]["PS_ID"].ToString();
                        drFirst["PS_NO"] = dtRcv.DataSet.Tables["MF_PSS"].Rows[0]["PS_NO"].ToString();
                    }
                    else if (_bilId == "IC" || _bilId == "IO") {
                        drFirst["IC_ID"] = dtRcv.DataSet.Tables["MF_IC"].Rows[0]["IC_ID"].ToString();
                        drFirst["IC_NO"] = dtRcv.DataSet.Tables["MF_IC"].Rows[0]["IC_NO"].ToString();
                    }
                    else if (_bilId == "LN" || _bilId == "BN" || _bilId == "LB" || _bilId == "BB") {
                        drFirst["BL_ID"] = dtRcv.DataSet.Tables["MF_BLN"].Rows[0]["BL_ID"].ToString();
                        drFirst["BL_NO"] = dtRcv.DataSet.Tables["MF_BLN"].Rows[0]["BL_NO"].ToString();
                    }
                    if (_bilId == "ON") {
                        drFirst["ON_ID"] = dtRcv.DataSet.Tables["MF_FNOD"].Rows[0]["ON_ID"].ToString();
                        drFirst["ON_NO"] = dtRcv.DataSet.Tables["MF_FNOD"].Rows[0]["ON_NO"].ToString();
                    }
                    if (_bilId == "OM") {
                        drFirst["OM_ID"] = dtRcv.DataSet.Tables["MF_FMOD"].Rows[0]["OM_ID"].ToString();
                        drFirst["OM_NO"] = dtRcv.DataSet.Tables["MF_FMOD"].Rows[0]["OM_NO"].ToString();
                    }
                    if (_bilId == "YX") {
                        drFirst["YH_ID"] = dtRcv.DataSet.Tables["MF_DYH"].Rows[0]["YH_ID"].ToString();
                        drFirst["YH_NO"] = dtRcv.DataSet.Tables["MF_DYH"].Rows[0]["YH_NO"].ToString();
                    }
                    if (_bilId == "QC" || _bilId == "QB") {
                        drFirst["QT_ID"] = dtRcv.DataSet.Tables["MF_QTS"].Rows[0]["QT_ID"].ToString();
                        drFirst["QT_NO"] = dtRcv.DataSet.Tables["MF_QTS"].Rows[0]["QT_NO"].ToString();
                    }
                    dtRcv.Rows.Add(drFirst);
                }
                // A fee that does not parse as a decimal is saved as 0.
                decimal amt_expr = 0;
                if (!string.IsNullOrEmpty(this.txtAMT_EXPR.Text)) {
                    decimal.TryParse(string.Format(this._formatAmt, this.txtAMT_EXPR.Text), out amt_expr);
                }
                if (this.rbtnSaveAll.Checked) drFirst["RCV_CHK"] = "T";
                else drFirst["RCV_CHK"] = "F";

                drFirst["RCV_WH_KD"] = txt4shSend_Wh.Text;
                drFirst["CON_MAN"] = this.txtSdConName.Text;
                // Both branches write the same receiver fields. The rbtnSaveNo branch also makes
                // _send_wh the chosen location code, which is what SEND_WH returns to the caller.
                // txtCoun is stored as an int and an empty box as DBNull.
                if (this.rbtnSaveAll.Checked) {
                    if (!string.IsNullOrEmpty(this.txtCoun.Text)) {
                        drFirst["COUN_ID"] = Convert.ToInt32(this.txtCoun.Text);
                    }
                    else {
                        drFirst["COUN_ID"] = DBNull.Value;
                    }
                    drFirst["ADR"] = this.txtShAdr.Text;
                    drFirst["ZIP"] = this.txtShZip.Text;
                    drFirst["TEL_NO"] = this.txtShTelNo.Text;
                    drFirst["CELL_NO"] = this.txtShCellNo.Text;
                    drFirst["CNT_MAN"] = this.txtCNT_MAN.Text;
                    drFirst["REM"] = this.txtRCVRem.Text;
                    drFirst["RCV_E_MAIL"] = this.txtRCV_E_MAIL.Text;
                    drFirst["RCV_FAX"] = this.txtRCV_FAX.Text;
                }
                else { //當自動帶出料號下的出貨地點為撈出來的值時，再修改地點內容要是其他才能將該值帶給庫存出貨單儲存20150729
                    if (!string.IsNullOrEmpty(this.txtCoun.Text)) {
                        drFirst["COUN_ID"] = Convert.ToInt32(this.txtCoun.Text);
                    }
                    else {
                        drFirst["COUN_ID"] = DBNull.Value;
                    }
                    drFirst["ADR"] = this.txtShAdr.Text;
                    drFirst["ZIP"] = this.txtShZip.Text;
                    drFirst["TEL_NO"] = this.txtShTelNo.Text;
                    drFirst["CELL_NO"] = this.txtShCellNo.Text;
                    drFirst["CNT_MAN"] = this.txtCNT_MAN.Text;
                    drFirst["REM"] = this.txtRCVRem.Text;
                    drFirst["RCV_E_MAIL"] = this.txtRCV_E_MAIL.Text;
                    drFirst["RCV_FAX"] = this.txtRCV_FAX.Text;
                    _send_wh = txt4shSend_Wh.Text;
                }
                // SEND_WH_KD stores the sending address item, so the caller sees the location code
                // in SEND_WH and the sending address in this column.
                drFirst["SEND_WH_KD"] = txtAdrItm.Text;
                drFirst["CUS_NO_KD"] = txtCusNoKd.Text;
                drFirst["AMT_EXPR"] = amt_expr;
                // Radio 0 maps to "1" and radio 1 to "2", the inverse of the mapping used at load.
                drFirst["PAY_ASS"] = this.rbAssCost0.Checked ? "1" : "2";
                drFirst["COVER_ASS"] = this.rbAssPay0.Checked ? "1" : "2";
                drFirst["FH_NO"] = this.txtShFhNo.Text;
                // A blank or zero weight leaves any earlier stored weight unchanged.
                if (drFirst.Table.Columns.Contains("WEIGHT") && weight > 0) {
                    drFirst["WEIGHT"] = weight;
                }
                if (drFirst.Table.Columns.Contains("TRANSM")) {
                    drFirst["TRANSM"] = this.txt_transm.SelectedIndex;
                }
                if (drFirst.Table.Columns.Contains("LOGIST")) {
                    drFirst["LOGIST"] = this.txt_logist.SelectedIndex;
                }
                if (drFirst.Table.Columns.Contains("PRD_CODE")) {
                    drFirst["PRD_CODE"] = this.txt_prdcode.Text;
                }
                // SEND_MODE is written only for SO, CK and SA, the types whose combo is visible.
                if (!string.IsNullOrEmpty(this._bilId)) {
                    if (this._bilId == "SO" || this._bilId == "CK" || this._bilId == "SA") {
                        if (this.cboWlMode.SelectedIndex == 1) {
                            drFirst["SEND_MODE"] = "2";
                        }
                        else {
                            drFirst["SEND_MODE"] = "1";
                        }
                    }
                }
            }
            // For TB callers the sending address item is saved as a company-wide property row
            // keyed by company, empty user, TB_DFT_SEND and SEND_WH_KD; the row is created first
            // if it does not exist.
            if (!string.IsNullOrEmpty(this._tbNo)) {
                PriratecDataSet dsSale = Priratec.RemotingManagement.Data.CPropertyDataManager.Load("UserProperty.rem", "TB_DFT_SEND");
                if (dsSale != null) {
                    DataRow sendDr = dsSale.Tables["PSWD_PROP"].Rows.Find(new object[] { LoginUserHelper.COMPNO, "", "TB_DFT_SEND", "SEND_WH_KD" });
                    if (sendDr == null) {
                        sendDr = dsSale.Tables["PSWD_PROP"].NewRow();
                        sendDr["COMPNO"] = LoginUserHelper.COMPNO;
                        sendDr["USR"] = "";
                        sendDr["PGM"] = "TB_DFT_SEND";
                        sendDr["FLD_NAME"] = "SEND_WH_KD";
                        dsSale.Tables["PSWD_PROP"].Rows.Add(sendDr);
                    }
                    sendDr["FLD_VALUE"] = this.txtAdrItm.Text;
                    Priratec.RemotingManagement.Data.CPropertyDataManager.Save("UserProperty.rem", dsSale);
                }
            }
            // ADR ends as the receiver address, replacing the hidden txtAdr value SetValue copied.
            this.ADR = this.txtShAdr.Text;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion

        #region FF private void btnFreight_Click(object sender, EventArgs e)
        /// <summary>
        /// Estimates freight for the checked send method and START_WH and writes it to lblFreight;
        /// nothing is stored in dtRcv.
        /// </summary>
        private void btnFreight_Click(object sender, EventArgs e) {
            // Only one radio in the group can be checked, so at most one of these assignments
            // takes effect.
            string strSendMth = "1";
            if (this.rbSend_Mth1.Checked) {
                strSendMth = "1";
            }
            if (this.rbSend_Mth2.Checked) {
                strSendMth = "2";
            }
            if (this.rbSend_Mth3.Checked) {
                strSendMth = "3";
            }
            if (this.rbSend_Mth4.Checked) {
                strSendMth = "4";
            }
            if (this.rbSend_Mth5.Checked) {
                strSendMth = "5";
            }
            if (this.rbSend_Mth6.Checked) {
                strSendMth = "6";
            }
            Dictionary<string, object> getDt = new Dictionary<string, object>();
            getDt["GET_FREIGHT"] = "T";
            getDt["WH"] = START_WH;
            getDt["SEND_MTH"] = strSendMth;
            getDt["COUN_ID"] = _coun_id;
            PriratecDataSet dsFreight = CDataSetDataManager.GetDataSet("AreaExp.rem", getDt);
            // The first returned row gives a base weight, a base amount, a weight step and a price
            // per step. A null result or no rows clears the label.
            if (dsFreight != null && dsFreight.Tables[0].Rows.Count > 0) {
                string formatAmt = "{0:F" + CompHelper.Information.DecimalDigitsInfo.System.POI_AMT.ToString() + "}";
                decimal FREIGHT_WEIGHT = 0;
                decimal AMTN_NET = 0;
                decimal UP_OVER = 0;
                decimal WG_OVER = 0;
                decimal Freight = 0;
                DataRow dr = dsFreight.Tables[0].Rows[0];
                if (dr["WEIGHT"].ToString() != "") { FREIGHT_WEIGHT = Convert.ToDecimal(dr["WEIGHT"]); }
                if (dr["AMTN_NET"].ToString() != "") { AMTN_NET = Convert.ToDecimal(dr["AMTN_NET"]); }
                if (dr["UP_OVER"].ToString() != "") { UP_OVER = Convert.ToDecimal(dr["UP_OVER"]); }
                if (dr["WG_OVER"].ToString() != "") { WG_OVER = Convert.ToDecimal(dr["WG_OVER"]); }
                // Example: WEIGHTSUM 12, base weight 5, base amount 100, step 2 and price per step
                // 15 give 100 + Ceiling(7 / 2) * 15 = 160. A WEIGHTSUM of 0 gives 0, and a step of
                // 0 adds no surcharge.
                if (WEIGHTSUM > 0) {
                    Freight = AMTN_NET;
                }
                if (WEIGHTSUM - FREIGHT_WEIGHT > 0 && WG_OVER > 0) {
                    Freight += Math.Ceiling((WEIGHTSUM - FREIGHT_WEIGHT) / WG_OVER) * UP_OVER;
                }
                this.lblFreight.Text = string.Format(formatAmt, Freight);
            }
            else {
                this.lblFreight.Text = ""; return;
            }
        }
        #endregion

        #region GG private void btnCalPay_Click(object sender, EventArgs e)
        /// <summary>
        /// Opens INVSdmthPay to work out the express fee from the receiver table, the total weight,
        /// the send method, the current fee, txtCoun and START_WH. The fee box is updated only when
        /// that dialog returns OK.
        /// </summary>
        private void btnCalPay_Click(object sender, EventArgs e) {
            if (!String.IsNullOrEmpty(this.txtCoun.Text)) {
                decimal amt_off = 0;
                string send_mode = "1";
                if (this.rbSend_Mth1.Checked) { send_mode = "1"; }
                if (this.rbSend_Mth2.Checked) { send_mode = "2"; }
                if (this.rbSend_Mth3.Checked) { send_mode = "3"; }
                if (this.rbSend_Mth4.Checked) { send_mode = "4"; }
                if (this.rbSend_Mth5.Checked) { send_mode = "5"; }
                if (this.rbSend_Mth6.Checked) { send_mode = "6"; }
                INVSdmthPay f = new INVSdmthPay();
                f.DtRcv = this.dtRcv;
                f.TotalWeight = _weightSum;
                f.SendMthStr = send_mode;
                if (!string.IsNullOrEmpty(this.txtAMT_EXPR.Text)) {
                    // A fee that does not parse stays 0 and is passed as, for example, "0.00".
                    decimal.TryParse(this.txtAMT_EXPR.Text, out amt_off);
                }
                f.KdPayment = string.Format(_formatAmt, amt_off);
                f.CounID = this.txtCoun.Text;
                f.FhWh = _start_wh;
                if (f.ShowDialog() == DialogResult.OK) {
                    this.txtAMT_EXPR.Text = f.KdPayment;
                }
            }
            else {
                CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.MUSTCOUN"]);
            }
        }
        #endregion

        #region HH private void btnFindSHR_Click(object sender, EventArgs e)
        /// <summary>
        /// 找尋收貨人地點
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFindSHR_Click(object sender, EventArgs e) {
            // Points both location boxes at CUS_WH filtered to this customer, in the local filter
            // and the SQL condition, then opens the picker for txt4shSend_Wh; the choice arrives
            // through txt4shSend_Wh_DataLoad.
            if (!string.IsNullOrEmpty(this._cus_no)) {
                this.txt4shSend_Wh.QueryWinID = this.txt4Send_Wh.QueryWinID = "CUS_WH";
                this.txt4shSend_Wh.RowFilter = this.txt4Send_Wh.RowFilter = " CUS_NO='" + EscapeQuote(this.CUS_NO) + "'";
                this.txt4shSend_Wh.SQLWhere = this.txt4Send_Wh.SQLWhere = " CUS_NO='" + EscapeQuote(this.CUS_NO) + "'";
                this.txt4shSend_Wh.ShowQueryForm(false);
            }
            else {
                CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.INPUTCUSTNO"]);
            }
        }
        #endregion

        #region II private void btnAddShR_Click(object sender, EventArgs e)
        //add
        private void btnAddShR_Click(object sender, EventArgs e) {
            // Adds the current receiver fields as a new stored location named in INVSdmthAddSh. A
            // duplicate location code is refused, while a duplicate name asks for confirmation.
            // After saving, the new code is selected and the local CUS_WH cache reloaded so later
            // Find calls see it.
            if (!String.IsNullOrEmpty(_cus_no)) {
                INVSdmthAddSh f = new INVSdmthAddSh();
                if (f.ShowDialog() == DialogResult.OK) {
                    PriratecDataSet ds = new PriratecDataSet();
                    // The freshly created data set is replaced at once by the customer's locations
                    // loaded from Cus_wh.rem.
                    ds = this.GetCusWHDs();

                    // Values are put through EscapeQuote before going into the Select filter, so a
                    // code like A'B becomes A''B and does not end the literal.
                    DataRow[] drs = ds.Tables["CUS_WH"].Select(" CUS_NO = '" + EscapeQuote(this._cus_no) + "' AND  WH = '" + EscapeQuote(f.WH) + "'");
                    if (drs != null && drs.Length == 0) {
                        DataRow[] drsNames = ds.Tables["CUS_WH"].Select(" CUS_NO = '" + EscapeQuote(this._cus_no) + "' AND NAME = '" + EscapeQuote(f.Name) + "'");
                        if (drsNames != null && drsNames.Length > 0) { //表示有同名的
                            if (CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.WHNAMEISEXIST"], "", MessageBoxButtons.OKCancel) == DialogResult.Cancel) {
                                return;
                            }
                        }
                        DataRow drIns = ds.Tables["CUS_WH"].NewRow();
                        drIns["CUS_NO"] = this._cus_no;
                        drIns["WH"] = f.WH;
                        drIns["NAME"] = f.Name;
                        drIns["CON_MAN"] = this.txtSdConName.Text;
                        if (!string.IsNullOrEmpty(this.txtCoun.Text)) {
                            drIns["COUN_ID"] = Convert.ToInt32(this.txtCoun.Text);
                        }
                        else {
                            drIns["COUN_ID"] = DBNull.Value;
                        }
                        drIns["ADR"] = this.txtShAdr.Text;
                        drIns["ZIP"] = this.txtShZip.Text;
                        drIns["TEL_NO"] = this.txtShTelNo.Text;
                        drIns["CELL_NO"] = this.txtShCellNo.Text;
                        drIns["CNT_MAN"] = this.txtCNT_MAN.Text;
                        drIns["REM"] = this.txtRCVRem.Text;
                        drIns["E_MAIL"] = this.txtRCV_E_MAIL.Text;
                        drIns["FAX_NO"] = this.txtRCV_FAX.Text;
                        drIns["SENDCUS_NAME"] = this.txtsendcus_name.Text;
                        ds.Tables["CUS_WH"].Rows.Add(drIns);
                        this.SaveCusWHDs(ds);
                        this.txt4shSend_Wh.Text = f.WH;
                        CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.SHINFOADDSUC"]);
                        this.ReloadLocalCusWh();
                    }
                    else {
                        CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.SAMESHINFO"]);
                    }
                }
            }
            else {
                CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.INPUTCUSTNO"]);
            }
        }
        #endregion

        #region JJ private void btnUpdateShR_Click(object sender, EventArgs e)
        //update
        private void btnUpdateShR_Click(object sender, EventArgs e) {
            // Overwrites the stored location whose code is in txt4shSend_Wh with the current
            // receiver fields, then saves and reloads the cache. When no location matches, nothing
            // is saved and no message is shown.
            PriratecDataSet ds = new PriratecDataSet();
            ds = this.GetCusWHDs();
            DataRow[] drsSchs = ds.Tables["CUS_WH"].Select(" CUS_NO = '" + EscapeQuote(this._cus_no) + "' AND  WH = '" + EscapeQuote(this.txt4shSend_Wh.Text) + "'");
            if (drsSchs != null && drsSchs.Length > 0) {
                drsSchs[0]["CON_MAN"] = this.txtSdConName.Text;
                if (!string.IsNullOrEmpty(this.txtCoun.Text)) {
                    drsSchs[0]["COUN_ID"] = Convert.ToInt32(this.txtCoun.Text);
                }
                else {
                    drsSchs[0]["COUN_ID"] = DBNull.Value;
                }
                drsSchs[0]["ADR"] = this.txtShAdr.Text;
                drsSchs[0]["ZIP"] = this.txtShZip.Text;
                drsSchs[0]["TEL_NO"] = this.txtShTelNo.Text;
                drsSchs[0]["CELL_NO"] = this.txtShCellNo.Text;
                drsSchs[0]["CNT_MAN"] = this.txtCNT_MAN.Text;
                drsSchs[0]["REM"] = this.txtRCVRem.Text;
                drsSchs[0]["E_MAIL"] = this.txtRCV_E_MAIL.Text;
                drsSchs[0]["FAX_NO"] = this.txtRCV_FAX.Text;
                drsSchs[0]["SENDCUS_NAME"] = this.txtsendcus_name.Text;
                this.SaveCusWHDs(ds);
                CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.SHINFOUPDATESUC"]);
                this.ReloadLocalCusWh();
            }
        }
        #endregion

        #region KK private void btnClear_Click(object sender, EventArgs e)
        /// <summary>
        /// Resets send method, receiver, sending address, courier, fee and weight. Checking
        /// rbtnSaveAll raises its handler when it was unchecked, so the receiver fields become
        /// editable again. The logistics mode, transport, logistics and product code selections are
        /// left as they were.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e) {
            this.rbSend_Mth1.Checked = true;
            this.rbtnSaveAll.Checked = true;
            this.txt4shSend_Wh.Text = "";
            this.txtShAdr.Text = "";
            this.txtShTelNo.Text = "";
            this.txtShCellNo.Text = "";
            this.txtShZip.Text = "";
            this.txtSdConName.Text = "";
            this.txtCNT_MAN.Text = "";
            this.txtRCV_FAX.Text = "";
            this.txtRCV_E_MAIL.Text = "";
            this.txtRCVRem.Text = "";
            this.txtCot.Text = "";
            this.txtProv.Text = "";
            this.txtCity.Text = "";
            this.txtCoun.Text = "";
            this.txtAdrItm.Text = "";
            this.txtFhAdr.Text = "";
            this.txtFhCellNo.Text = "";
            this.txtFhCompName.Text = "";
            this.txtFhConMan.Text = "";
            this.txtFhZip.Text = "";
            this.txtFhTelNo.Text = "";
            this.txtFhFax.Text = "";
            this.txtFhEmail.Text = "";
            this.txtCusNoKd.Text = "";
            this.txtExprWebSite.Text = "";
            this.txtExprCell.Text = "";
            this.rbAssPay0.Checked = this.rbAssCost0.Checked = true;
            this.txtAMT_EXPR.Text = "0";
            this.txtShFhNo.Text = "";
            this.txtWeight.Text = "";
        }
        #endregion


        #region LL private void txt4Send_Wh_DataLoad(object sender, EventArgs e)
        /// <summary>
        /// Copies the picked location into the hidden pnlType1 fields and keeps its area code in
        /// _coun_id for the freight query.
        /// </summary>
        private void txt4Send_Wh_DataLoad(object sender, EventArgs e) {
            DataSet ds = ((CTextBox4Button)sender).QueryWinDS;
            if (ds.Tables[0].Rows.Count > 0) {
                this.txtCus_wh.Text = ds.Tables[0].Rows[0]["ADR"].ToString();
                this.txtName.Text = ds.Tables[0].Rows[0]["NAME"].ToString();
                this.txtTelNo.Text = ds.Tables[0].Rows[0]["TEL_NO"].ToString();
                this.txtCellNo.Text = ds.Tables[0].Rows[0]["CELL_NO"].ToString();
                this.txtZip.Text = ds.Tables[0].Rows[0]["ZIP"].ToString();
                this._coun_id = ds.Tables[0].Rows[0]["COUN_ID"].ToString();
                this.txtAreaExp1.Text = GetAreaExp1(_coun_id);
            }
        }
        #endregion

        #region MM private void cbType1_CheckedChanged(object sender, EventArgs e)
        /// <summary>
        /// Runs on any check change of cbType1, in either direction, and always ends with pnlType2
        /// shown at 600 by 580 scaled units.
        /// </summary>
        private void cbType1_CheckedChanged(object sender, EventArgs e) {
            this.Width = ScareDpiHelp.ChangToScaleByRato(600, 0.3f);
            this.Height = ScareDpiHelp.ChangToScale(580);
            this.pnlType2.Visible = true;
            this.pnlType1.Visible = false;

            this.pnlType2.Dock = DockStyle.Fill;
        }
        #endregion 

       
        private void txtAdrItm_FormatString(object sender, ConvertEventArgs e) {
        }

        /// <summary>
        /// Space is swallowed and a minus is allowed only as the first character. Any other
        /// printable key is kept only if the current text plus that key parses as a double, so "12"
        /// followed by "x" drops the x. Control keys such as Backspace pass untouched.
        /// </summary>
        private void txtAMT_EXPR_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar == 32) {
                e.KeyChar = '\0';
            }
            if (e.KeyChar == '-' && ((TextBox)sender).Text.Length == 0) {
                return;
            }
            if (e.KeyChar > 32) {
                try {
                    double resault;
                    resault = double.Parse(((TextBox)sender).Text + e.KeyChar.ToString());
                }
                catch {
                    e.KeyChar = '\0';
                }
            }
        }

        /// <summary>
        /// Checked: every receiver field is editable and the add and update buttons work.
        /// Unchecked: the fields are refilled from the stored CUS_WH row for txt4shSend_Wh and
        /// locked, except txtRCVRem, which stays editable, and txtSdConName, which is refilled but
        /// keeps its ReadOnly state.
        /// </summary>
        private void rbtnSaveAll_CheckedChanged(object sender, EventArgs e) {
            if (this.rbtnSaveAll.Checked) {
                this.txtShAdr.ReadOnly = false;
                this.txtShTelNo.ReadOnly = false;
                this.txtShCellNo.ReadOnly = false;
                this.txtShZip.ReadOnly = false;
                this.txtSdConName.ReadOnly = false;
                this.txtCNT_MAN.ReadOnly = false;
                this.txtRCV_FAX.ReadOnly = false;
                this.txtRCV_E_MAIL.ReadOnly = false;
                this.txtCot.ReadOnly = false;
                this.txtProv.ReadOnly = false;
                this.txtCity.ReadOnly = false;
                this.txtCoun.ReadOnly = false;
                this.txtRCVRem.ReadOnly = false;
                this.btnAddShR.Enabled = true;
                this.btnUpdateShR.Enabled = true;

            }
            else {
                DataRow cus_whdr = this.DataAssistant.LocalDataAssistant("CUS_WH").Find(this.txt4shSend_Wh.Text, this._cus_no);
                if (cus_whdr != null) {
                    this.txtSdConName.Text = cus_whdr["CON_MAN"].ToString();
                    this.txtShAdr.Text = cus_whdr["ADR"].ToString();
                    this.txtShTelNo.Text = cus_whdr["TEL_NO"].ToString();
                    this.txtShCellNo.Text = cus_whdr["CELL_NO"].ToString();
                    this.txtShZip.Text = cus_whdr["ZIP"].ToString();
                    this.txtCNT_MAN.Text = cus_whdr["CNT_MAN"].ToString();
                    this.txtRCV_FAX.Text = cus_whdr["FAX_NO"].ToString();
                    this.txtRCV_E_MAIL.Text = cus_whdr["E_MAIL"].ToString();
                    if (!string.IsNullOrEmpty(cus_whdr["COUN_ID"].ToString())) {
                        DataRow coundr;
                        coundr = this.DataAssistant.LocalDataAssistant("ADR_COUN").Find(cus_whdr["COUN_ID"]);
                        if (coundr != null) {
                            txtCot.Text = coundr["COT_ID"].ToString();
                            txtProv.Text = coundr["PROV_ID"].ToString();
                            txtCity.Text = coundr["CITY_ID"].ToString();
                            txtCoun.Text = coundr["COUN_ID"].ToString();
                        }
                    }
                }
                this.txtShAdr.ReadOnly = true;
                this.txtShTelNo.ReadOnly = true;
                this.txtShCellNo.ReadOnly = true;
                this.txtShZip.ReadOnly = true;
                this.txtCNT_MAN.ReadOnly = true;
                this.txtRCV_FAX.ReadOnly = true;
                this.txtRCV_E_MAIL.ReadOnly = true;
                this.txtCot.ReadOnly = true;
                this.txtProv.ReadOnly = true;
                this.txtCity.ReadOnly = true;
                this.txtCoun.ReadOnly = true;
                this.txtRCVRem.ReadOnly = false;
                this.btnAddShR.Enabled = false;
                this.btnUpdateShR.Enabled = false;
            }
        }
        //特殊狀況，清除收貨地址之後，原有帶值的地點也要清除
        private void txtShAdr_Leave(object sender, EventArgs e) {
            // Blanking an address that had a value clears every receiver field and the cascade, so
            // an emptied address does not keep contacts from the old location. Clearing Text
            // directly does not run the cascade Leave handlers.
            if (!string.IsNullOrEmpty(this.txtShAdr.OldText) && string.IsNullOrEmpty(this.txtShAdr.Text)) {
                this.txtShAdr.Text = "";
                this.txtShTelNo.Text = "";
                this.txtShCellNo.Text = "";
                this.txtShZip.Text = "";
                this.txtSdConName.Text = "";
                this.txtCNT_MAN.Text = "";
                this.txtRCV_FAX.Text = "";
                this.txtRCV_E_MAIL.Text = "";
                this.txtCot.Text = "";
                this.txtProv.Text = "";
                this.txtCity.Text = "";
                this.txtCoun.Text = "";
                this.txtRCVRem.Text = "";
            }
        }

        /// <summary>
        /// Fills the read-only sending-address fields from the TB_ADDR row chosen in the picker.
        /// </summary>
        private void txtAdrItm_DataLoad(object sender, EventArgs e) {
            DataSet ds = ((CTextBox4Button)sender).QueryWinDS;
            if (ds.Tables[0].Rows.Count > 0) {
                this.txtAdrItm.Text = ds.Tables[0].Rows[0]["ADR_NO"].ToString();
                this.txtFhAdr.Text = ds.Tables[0].Rows[0]["ADR"].ToString();
                this.txtFhCellNo.Text = ds.Tables[0].Rows[0]["CELL_NO"].ToString();
                this.txtFhCompName.Text = ds.Tables[0].Rows[0]["COMP_NAME"].ToString();
                this.txtFhConMan.Text = ds.Tables[0].Rows[0]["CON_MAN"].ToString();
                this.txtFhZip.Text = ds.Tables[0].Rows[0]["ZIP"].ToString();
                this.txtFhTelNo.Text = ds.Tables[0].Rows[0]["TEL_NO"].ToString();
                this.txtFhFax.Text = ds.Tables[0].Rows[0]["FAX_NO"].ToString();
                this.txtFhEmail.Text = ds.Tables[0].Rows[0]["E_MAIL"].ToString();
            }
        }

        private void txtAdrItm_Enter(object sender, EventArgs e) {

        }

        /// <summary>
        /// Runs only when the text changed. A known code is normalised to the row's ADR_NO and the
        /// sending-address fields are refilled. A blank code, or one IsExists rejects, clears them
        /// all.
        /// </summary>
        private void txtAdrItm_Leave(object sender, EventArgs e) {
            if (this.txtAdrItm.Text != this.txtAdrItm.OldText) {
                bool exists = this.DataAssistant.LocalDataAssistant("TB_ADDR").IsExists(sender, new object[] { this.txtAdrItm.Text }, string.Format("[{0}]{1}", this.txtAdrItm.Text, ResourceHelper.ResourceManager["COMMON.HINT.NO_TB_ADDR"]));
                if (exists) {
                    if (!string.IsNullOrEmpty(this.txtAdrItm.Text)) {
                        DataRow dr = this.DataAssistant.LocalDataAssistant("TB_ADDR").Find(this.txtAdrItm.Text);
                        if (dr != null) {
                            this.txtAdrItm.Text = dr["ADR_NO"].ToString();
                            this.txtFhAdr.Text = dr["ADR"].ToString();
                            this.txtFhCellNo.Text = dr["CELL_NO"].ToString();
                            this.txtFhCompName.Text = dr["COMP_NAME"].ToString();
                            this.txtFhConMan.Text = dr["CON_MAN"].ToString();
                            this.txtFhZip.Text = dr["ZIP"].ToString();
                            this.txtFhTelNo.Text = dr["TEL_NO"].ToString();
                            this.txtFhFax.Text = dr["FAX_NO"].ToString();
                            this.txtFhEmail.Text = dr["E_MAIL"].ToString();
                        }
                    }
                    if (string.IsNullOrEmpty(this.txtAdrItm.Text)) {
                        this.txtAdrItm.Text = "";
                        this.txtFhAdr.Text = "";
                        this.txtFhCellNo.Text = "";
                        this.txtFhCompName.Text = "";
                        this.txtFhConMan.Text = "";
                        this.txtFhZip.Text = "";
                        this.txtFhTelNo.Text = "";
                        this.txtFhFax.Text = "";
                        this.txtFhEmail.Text = "";
                    }
                }
                else {
                    this.txtAdrItm.Text = "";
                    this.txtFhAdr.Text = "";
                    this.txtFhCellNo.Text = "";
                    this.txtFhCompName.Text = "";
                    this.txtFhConMan.Text = "";
                    this.txtFhZip.Text = "";
                    this.txtFhTelNo.Text = "";
                    this.txtFhFax.Text = "";
                    this.txtFhEmail.Text = "";
                }
                
            }
        }

        /// <summary>
        /// Shows the picked courier's web site and phone.
        /// </summary>
        private void txtCusNoKd_DataLoad(object sender, EventArgs e) {
            DataSet ds = ((CTextBox4Button)sender).QueryWinDS;
            if (ds.Tables[0].Rows.Count > 0) {
                this.txtExprWebSite.Text = ds.Tables[0].Rows[0]["COMPNET"].ToString();
                this.txtExprCell.Text = ds.Tables[0].Rows[0]["TEL1"].ToString();
            }
        }

        /// <summary>
        /// Shows the courier's CUST name in place of the code; it looks up the box text rather than
        /// e.Value.
        /// </summary>
        private void txtCusNoKd_FormatString(object sender, ConvertEventArgs e) {
            string kuaidi = "";
            kuaidi = this.txtCusNoKd.Text;
            DataRow dr = this.DataAssistant.LocalDataAssistant("CUST").Find(kuaidi);
            if (dr != null) {
                e.Value = dr["NAME"];
            }
        }

        /// <summary>
        /// A changed courier is kept only if its CUST row has OBJ_ID 2 or 3 and CHK_KD "T".
        /// Anything else, including clearing a filled box, shows the not-exist message and empties
        /// it.
        /// </summary>
        private void txtCusNoKd_Leave(object sender, EventArgs e) {
            if (this.txtCusNoKd.OldText != this.txtCusNoKd.Text) {
                string kuaidi = "";
                kuaidi = this.txtCusNoKd.Text;
                DataRow dr = this.DataAssistant.LocalDataAssistant("CUST").Find(kuaidi);
                if (dr != null){
                    if (dr["OBJ_ID"].ToString() == "2" || dr["OBJ_ID"].ToString() == "3") {
                        if (dr["CHK_KD"].ToString() == "T") {
                            return;
                        }
                    }
                }
                CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.KDSNOTEXIST"]);
                this.txtCusNoKd.Text = "";
            }
        }

        /// <summary>
        /// Copies the picked stored location into the receiver fields and refills the cascade from
        /// its area code.
        /// </summary>
        private void txt4shSend_Wh_DataLoad(object sender, EventArgs e) {
            DataSet ds = ((CTextBox4Button)sender).QueryWinDS;
            if (ds.Tables[0].Rows.Count > 0) {
                this.txt4shSend_Wh.Text = ds.Tables[0].Rows[0]["WH"].ToString();
                this.txtShAdr.Text = ds.Tables[0].Rows[0]["ADR"].ToString();
                this.txtShTelNo.Text = ds.Tables[0].Rows[0]["TEL_NO"].ToString();
                this.txtShCellNo.Text = ds.Tables[0].Rows[0]["CELL_NO"].ToString();
                this.txtShZip.Text = ds.Tables[0].Rows[0]["ZIP"].ToString();
                this.txtSdConName.Text = ds.Tables[0].Rows[0]["CON_MAN"].ToString();
                this.txtCNT_MAN.Text = ds.Tables[0].Rows[0]["CNT_MAN"].ToString();
                this.txtRCV_FAX.Text = ds.Tables[0].Rows[0]["FAX_NO"].ToString();
                this.txtRCV_E_MAIL.Text = ds.Tables[0].Rows[0]["E_MAIL"].ToString();
                this.txtRCVRem.Text = ds.Tables[0].Rows[0]["REM"].ToString();
                this.txtsendcus_name.Text = ds.Tables[0].Rows[0]["SENDCUS_NAME"].ToString();
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["COUN_ID"].ToString())) {
                    DataRow coundr;
                    coundr = this.DataAssistant.LocalDataAssistant("ADR_COUN").Find(ds.Tables[0].Rows[0]["COUN_ID"]);
                    if (coundr != null) {
                        txtCot.Text = coundr["COT_ID"].ToString();
                        txtProv.Text = coundr["PROV_ID"].ToString();
                        txtCity.Text = coundr["CITY_ID"].ToString();
                        txtCoun.Text = coundr["COUN_ID"].ToString();
                    }
                }

            }
        }

        /// <summary>
        /// Each cascade box shows the NAME of its code from the matching address table.
        /// </summary>
        private void txtCot_FormatString(object sender, ConvertEventArgs e) {
            this.DataAssistant.LocalDataAssistant("ADR_COT").FormatString("NAME", e);
        }
        private void txtProv_FormatString(object sender, ConvertEventArgs e) {
            this.DataAssistant.LocalDataAssistant("ADR_PROV").FormatString("NAME", e);
        }
        private void txtCity_FormatString(object sender, ConvertEventArgs e) {
            this.DataAssistant.LocalDataAssistant("ADR_CITY").FormatString("NAME", e);
        }
        private void txtCoun_FormatString(object sender, ConvertEventArgs e) {
            this.DataAssistant.LocalDataAssistant("ADR_COUN").FormatString("NAME", e);
        }
        /// <summary>
        /// A changed top level narrows the province lookup to it and clears the three lower levels,
        /// even when the new value was rejected.
        /// </summary>
        private void txtCot_Leave(object sender, EventArgs e) {
            if (this.txtCot.Text != this.txtCot.OldText) {
                bool exists = this.DataAssistant.LocalDataAssistant("ADR_COT").IsExists(sender, new object[] { this.txtCot.Text }, string.Format("[{0}]{1}", this.txtCot.Text, ResourceHelper.ResourceManager["COMMON.HINT.NO_COT"]));
                if (exists && !string.IsNullOrEmpty(this.txtCot.Text)) {
                    this.txtProv.QueryWinID = "ADR_PROV";
                    this.txtProv.RowFilter = " COT_ID='" + EscapeQuote(this.txtCot.Text) + "'";
                    this.txtProv.SQLWhere = " COT_ID='" + EscapeQuote(this.txtCot.Text) + "'";
                }
                this.txtProv.Text = this.txtCity.Text = this.txtCoun.Text = "";
            }
        }

        /// <summary>
        /// A changed province back-fills txtCot from its row, narrows the city lookup and clears
        /// city and the lowest level.
        /// </summary>
        private void txtProv_Leave(object sender, EventArgs e) {
            if (this.txtProv.Text != this.txtProv.OldText) {
                bool exists = this.DataAssistant.LocalDataAssistant("ADR_PROV").IsExists(sender, new object[] { this.txtProv.Text }, string.Format("[{0}]{1}", this.txtProv.Text, ResourceHelper.ResourceManager["COMMON.HINT.NO_PROV"]));
                if (exists) {
                    if (!string.IsNullOrEmpty(this.txtProv.Text)) {
                        DataRow dr = this.DataAssistant.LocalDataAssistant("ADR_PROV").Find(this.txtProv.Text);
                        if (dr != null) {
                            this.txtCot.Text = dr["COT_ID"].ToString();
                            this.txtProv.Text = dr["PROV_ID"].ToString();
                        }
                    }
                    if (!string.IsNullOrEmpty(this.txtProv.Text)) {
                        this.txtCity.QueryWinID = "ADR_CITY";
                        this.txtCity.RowFilter = " PROV_ID = '" + EscapeQuote(this.txtProv.Text) + "'";
                        this.txtCity.SQLWhere = " PROV_ID = '" + EscapeQuote(this.txtProv.Text) + "'";
                    }
                }
                this.txtCity.Text = this.txtCoun.Text = "";
            }
        }

        /// <summary>
        /// A changed city back-fills province and, through ADR_PROV, txtCot, then narrows the
        /// lowest level's lookup and clears it.
        /// </summary>
        private void txtCity_Leave(object sender, EventArgs e) {
            if (this.txtCity.Text != this.txtCity.OldText) {
                bool exists = this.DataAssistant.LocalDataAssistant("ADR_CITY").IsExists(sender, new object[] { this.txtCity.Text }, string.Format("[{0}]{1}", this.txtCity.Text, ResourceHelper.ResourceManager["COMMON.HINT.NO_CITY"]));
                if (exists) {
                    if (!string.IsNullOrEmpty(this.txtCity.Text)) {
                        DataRow dr = this.DataAssistant.LocalDataAssistant("ADR_CITY").Find(this.txtCity.Text);
                        if (dr != null) {
                            this.txtProv.Text = dr["PROV_ID"].ToString();
                            this.txtCity.Text = dr["CITY_ID"].ToString();
                            dr = this.DataAssistant.LocalDataAssistant("ADR_PROV").Find(this.txtProv.Text);
                            if (dr != null) {
                                this.txtCot.Text = dr["COT_ID"].ToString();
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(this.txtCity.Text)) {
                        this.txtCoun.QueryWinID = "ADR_COUN";
                        this.txtCoun.RowFilter = " CITY_ID = '" + EscapeQuote(this.txtCity.Text) + "'";
                        this.txtCoun.SQLWhere = " CITY_ID = '" + EscapeQuote(this.txtCity.Text) + "'";
                    }
                }
                this.txtCoun.Text = "";
            }
        }

        /// <summary>
        /// Choosing the lowest level back-fills all three higher boxes from its ADR_COUN row, so
        /// the user can enter just this code; nothing is cleared.
        /// </summary>
        private void txtCoun_Leave(object sender, EventArgs e) {
            if (this.txtCoun.Text != this.txtCoun.OldText) {
                bool exists = this.DataAssistant.LocalDataAssistant("ADR_COUN").IsExists(sender, new object[] { this.txtCoun.Text }, string.Format("[{0}]{1}", this.txtCoun.Text, ResourceHelper.ResourceManager["COMMON.HINT.NO_COUN"]));
                if (exists) {
                    if (!string.IsNullOrEmpty(this.txtCoun.Text)) {
                        DataRow dr = this.DataAssistant.LocalDataAssistant("ADR_COUN").Find(this.txtCoun.Text);
                        if (dr != null) {
                            this.txtCot.Text = dr["COT_ID"].ToString();
                            this.txtProv.Text = dr["PROV_ID"].ToString();
                            this.txtCity.Text = dr["CITY_ID"].ToString();
                            this.txtCoun.Text = dr["COUN_ID"].ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// On entry the province lookup is narrowed to the current txtCot, so a code set by
        /// back-filling still filters the picker.
        /// </summary>
        private void txtProv_Enter(object sender, EventArgs e) {
            bool exists = this.DataAssistant.LocalDataAssistant("ADR_PROV").IsExists(sender, new object[] { this.txtProv.Text }, string.Format("[{0}]{1}", this.txtProv.Text, ResourceHelper.ResourceManager["COMMON.HINT.NO_PROV"]));
            if (exists && !string.IsNullOrEmpty(this.txtCot.Text)) {
                this.txtProv.QueryWinID = "ADR_PROV";
                this.txtProv.RowFilter = " COT_ID='" + EscapeQuote(this.txtCot.Text) + "'";
                this.txtProv.SQLWhere = " COT_ID='" + EscapeQuote(this.txtCot.Text) + "'";
            }
        }

        /// <summary>
        /// Filters cities by province when one is set. With only txtCot filled, it switches to the
        /// ADR_CITY1 query filtered by COT_ID.
        /// </summary>
        private void txtCity_Enter(object sender, EventArgs e) {
            bool exists = this.DataAssistant.LocalDataAssistant("ADR_CITY").IsExists(sender, new object[] { this.txtCity.Text }, string.Format("[{0}]{1}", this.txtCity.Text, ResourceHelper.ResourceManager["COMMON.HINT.NO_CITY"]));
            if (exists) {
                if (!string.IsNullOrEmpty(this.txtProv.Text)) {
                    this.txtCity.QueryWinID = "ADR_CITY";
                    this.txtCity.RowFilter = " PROV_ID = '" + EscapeQuote(this.txtProv.Text) + "'";
                    this.txtCity.SQLWhere = " PROV_ID = '" + EscapeQuote(this.txtProv.Text) + "'";
                }
                else {

                    if (!string.IsNullOrEmpty(this.txtCot.Text)) {
                        this.txtCity.QueryWinID = "ADR_CITY1";
                        this.txtCity.RowFilter = " COT_ID = '" + EscapeQuote(this.txtCot.Text) + "'";
                        this.txtCity.SQLWhere = " COT_ID = '" + EscapeQuote(this.txtCot.Text) + "'";
                    }
                }
            }
        }

        /// <summary>
        /// Filters the lowest level by the nearest filled level above it: city first, then
        /// province, then txtCot.
        /// </summary>
        private void txtCoun_Enter(object sender, EventArgs e) {
            bool exists = this.DataAssistant.LocalDataAssistant("ADR_COUN").IsExists(sender, new object[] { this.txtCoun.Text }, string.Format("[{0}]{1}", this.txtCoun.Text, ResourceHelper.ResourceManager["COMMON.HINT.NO_COUN"]));
            if (exists) {
                if (!string.IsNullOrEmpty(this.txtCity.Text)) {
                    this.txtCoun.QueryWinID = "ADR_COUN";
                    this.txtCoun.RowFilter = " CITY_ID = '" + EscapeQuote(this.txtCity.Text) + "'";
                    this.txtCoun.SQLWhere = " CITY_ID = '" + EscapeQuote(this.txtCity.Text) + "'";
                }
                else {
                    if (!string.IsNullOrEmpty(this.txtProv.Text)) {
                        this.txtCoun.QueryWinID = "ADR_COUN";
                        this.txtCoun.RowFilter = " PROV_ID = '" + EscapeQuote(this.txtProv.Text) + "'";
                        this.txtCoun.SQLWhere = " PROV_ID = '" + EscapeQuote(this.txtProv.Text) + "'";
                    }
                    else {
                        if (!string.IsNullOrEmpty(this.txtCot.Text)) {
                            this.txtCoun.QueryWinID = "ADR_COUN";
                            this.txtCoun.RowFilter = " COT_ID = '" + EscapeQuote(this.txtCot.Text) + "'";
                            this.txtCoun.SQLWhere = " COT_ID = '" + EscapeQuote(this.txtCot.Text) + "'";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// All four cascade boxes accept integers only, through OnlyInputInt.
        /// </summary>
        private void txtCot_KeyPress(object sender, KeyPressEventArgs e) {
            OnlyInputInt(sender, e);
        }

        private void txtProv_KeyPress(object sender, KeyPressEventArgs e) {
            OnlyInputInt(sender, e);
        }

        private void txtCity_KeyPress(object sender, KeyPressEventArgs e) {
            OnlyInputInt(sender, e);
        }

        private void txtCoun_KeyPress(object sender, KeyPressEventArgs e) {
            OnlyInputInt(sender, e);
        }

        #endregion

        #region OO 自定義函式

        /// <summary>
        /// 設值
        /// </summary>
        private void SetValue() {
            // Maps the checked radio to its code and copies the hidden pnlType1 fields into
            // SEND_WH, ADR and SH_NO; the OK handler may replace SEND_WH and ADR afterwards.
            if (this.rbSend_Mth1.Checked == true) {
                this.SEND_MTH = "1";
            }
            if (this.rbSend_Mth2.Checked == true) {
                this.SEND_MTH = "2";
            }
            if (this.rbSend_Mth3.Checked == true) {
                this.SEND_MTH = "3";
            }
            if (this.rbSend_Mth4.Checked == true) {
                this.SEND_MTH = "4";
            }
            if (this.rbSend_Mth5.Checked == true) {
                this.SEND_MTH = "5";
            }
            if (this.rbSend_Mth6.Checked == true) {
                this.SEND_MTH = "6";
            }
            this.SEND_WH = this.txt4Send_Wh.Text;
            this.ADR = this.txtAdr.Text;
            this.SH_NO = this.txtShNo.Text;
        }

        /// <summary>
        /// 取得地區
        /// </summary>
        /// <param name="counID"></param>
        /// <returns></returns>
        private string GetAreaExp1(string counID) {
            // Builds the area text by climbing from the ADR_COUN row to its city and province and
            // prefixing each NAME, so names P, C and D give "PCD". A missing row or NAME column
            // stops the climb, and empty input gives "".
            string result = "";
            if (!string.IsNullOrEmpty(counID)) {
                string cityID = "";
                string provID = "";
                DataRow dr = this.DataAssistant.LocalDataAssistant("ADR_COUN").Find(counID);
                if (dr != null && dr.Table.Columns.Contains("NAME")) {
                    result += dr["NAME"].ToString();
                    cityID = dr["CITY_ID"].ToString();
                }
                if (!string.IsNullOrEmpty(cityID)) {
                    dr = this.DataAssistant.LocalDataAssistant("ADR_CITY").Find(cityID);
                    if (dr != null && dr.Table.Columns.Contains("NAME")) {
                        result = dr["NAME"].ToString() + result;
                        provID = dr["PROV_ID"].ToString();
                    }
                }
                if (!string.IsNullOrEmpty(provID)) {
                    dr = this.DataAssistant.LocalDataAssistant("ADR_PROV").Find(provID);
                    if (dr != null && dr.Table.Columns.Contains("NAME")) {
                        result = dr["NAME"].ToString() + result;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Loads the customer's stored locations from Cus_wh.rem with WH empty; callers narrow the
        /// result with Select.
        /// </summary>
        private PriratecDataSet GetCusWHDs() {
            Dictionary<string, object> getdt = new Dictionary<string, object>();
            getdt["CUS_NO"] = _cus_no;
            getdt["WH"] = "";
            return CDataSetDataManager.GetDataSet("Cus_wh.rem", getdt);
        }

        /// <summary>
        /// Saves the changed data set back through Cus_wh.rem under the same customer key used for
        /// loading.
        /// </summary>
        private PriratecDataSet SaveCusWHDs(PriratecDataSet ds) {
            Dictionary<string, object> savedt = new Dictionary<string, object>();
            savedt["CUS_NO"] = _cus_no;
            savedt["WH"] = "";
            return CDataSetDataManager.UpdateDataSet("Cus_wh.rem", ds, savedt);
        }
        /// <summary>
        /// 限制字符為INT，可為負數
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnlyInputInt(object sender, KeyPressEventArgs e) {
            // Same key filter as txtAMT_EXPR_KeyPress but tested with int.Parse, so overflow also
            // blocks a key: "2147483647" followed by "0" throws and the 0 is dropped. The sender
            // must be a CTextBox4Button.
            if (e.KeyChar == 32) {
                e.KeyChar = '\0';
            }
            if (e.KeyChar == '-' && ((CTextBox4Button)sender).Text.Length == 0) {
                return;
            }
            if (e.KeyChar > 32) {
                try {
                    int resault;
                    resault = int.Parse(((CTextBox4Button)sender).Text + e.KeyChar.ToString());
                }
                catch {
                    e.KeyChar = '\0';
                }
            }
        }

        /// <summary>
        /// 強制要求重讀客戶_收貨人地點
        /// </summary>
        private void ReloadLocalCusWh() {
            // Needed after Cus_wh.rem saves, because CUS_WH lookups here read the local cache, not
            // the server.
            this.DataAssistant.LocalDataAssistant("CUS_WH").Reload();
        }

        /// <summary>
        /// 條件字串中的單引號跳脫
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeQuote(string value) {
            // Doubles single quotes for filter and SQL literals and passes null through as null.
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion

        #region txtCusNoKd_Click customer kuaidi click
        private void txtCusNoKd_Click(object sender, EventArgs e) {
        }
        #endregion

        #region btnFhNo_Click
        /// <summary>
        /// Needs a courier, a waybill number and a site text. The site text is a composite format
        /// in which {0} becomes the waybill, so prefix{0} with waybill 123 gives prefix123. A
        /// malformed format or a failed browser start shows the format message.
        /// </summary>
        private void btnFhNo_Click(object sender, EventArgs e) {
            if (string.IsNullOrEmpty(txtCusNoKd.Text)) {
                CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.KDCOMANYNULL"]);
                return;
            }
            if (string.IsNullOrEmpty(this.txtShFhNo.Text)) {
                CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.WLNONULL"]);
                return;
            }
            if (string.IsNullOrEmpty(this.txtExprWebSite.Text)) {
                CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.KDWLNOWEBNULL"]);
                return;
            }
            try {
                ProcessStartInfo psi = new ProcessStartInfo("IExplore.exe");
                psi.Arguments = string.Format(this.txtExprWebSite.Text, this.txtShFhNo.Text);
                System.Diagnostics.Process.Start(psi);
            }
            catch (Exception) {
                CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.WEBFORMATFALSE"]);
            }
        }
        #endregion

        /// <summary>
        /// 出貨單號明細檢視
        /// </summary>
        private void btnFHView_Click(object sender, EventArgs e) {
            // Opens the waybill detail view modally for this program, document type and number.
            PDAKdView f = new PDAKdView();
            f.InitDataWin(this._pgm, this.BilID, this.BilNo, "");
            f.ShowDialog();
        }

        #region txt_prdcode_Enter

        /// <summary>
        /// Resets the product-code query to all rows, then narrows it to the chosen courier's
        /// CUS_NO when one is set.
        /// </summary>
        private void txt_prdcode_Enter(object sender, EventArgs e) {
            this.txt_prdcode.SQLWhere = "1=1";
            if (txtCusNoKd.Text != "")
                this.txt_prdcode.SQLWhere = "CUS_NO='" + EscapeQuote(txtCusNoKd.Text) + "'";
        }

        /// <summary>
        /// With a courier, the REM text is found by courier and code. Without one, the first
        /// KD_PTYPESET row with that PRD_CODE is used. Unknown codes stay as entered.
        /// </summary>
        private void txt_prdcode_FormatString(object sender, ConvertEventArgs e) {
            if (txtCusNoKd.Text != "") {
                DataRow dr = this.DataAssistant.LocalDataAssistant("KD_PTYPESET").Find(txtCusNoKd.Text, e.Value);
                if (dr != null) {
                    e.Value = dr["REM"].ToString();
                }
            }
            else {
                DataRow[] drs = this.DataAssistant.LocalDataAssistant("KD_PTYPESET").Select("PRD_CODE='" + EscapeQuote(e.Value.ToString()) + "'");
                if (drs.Length > 0) {
                    e.Value = drs[0]["REM"].ToString();
                }
            }
        }
        #endregion
    }
}
