/*
 * Declares the state, public settings, construction and a few helpers of a Windows Forms query
 * form that also implements the designer interface IDesDesign. The form holds many range inputs
 * (from/to text boxes and date boxes), a result grid and OK/Cancel/Back buttons. The rich
 * constructor settles the form's rights before building any controls. It then widens the form for
 * en-US, fills ViewPGM and writes a shared company flag. Callers tune the form through simple
 * public properties, most of which default to empty strings, "F" flags or false. A
 * barcode-addition table is fetched remotely on first read and cached for later reads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using Priratec.Common;
using System.Drawing;
using System.Windows.Forms;
using Priratec.Design;
using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using static Priratec.Common.CommonVar.Rights;
using Priratec.Windows.Forms.Helpers;
using System.Data.SqlClient;

namespace Priratec.Windows.Forms
{
    public partial class INVBilList1 : CMForm, IDesDesign
    {
        #region 設計功能
        /// <summary>
        /// Builds the designer model by passing the whole form to DesManagement.ConvertFromWindows.
        /// The view therefore reflects whatever controls exist when it is called, which is after
        /// InitializeComponent in both constructors.
        /// </summary>
        public Priratec.Design.Controls.DesContainerControl GetDesignView()
        {
            return Priratec.Design.Windows.DesManagement.ConvertFromWindows(this);
        }
        /// <summary>
        /// Returns the form itself, so the designer uses the form as the root container rather than
        /// an inner panel.
        /// </summary>
        public Control GetContainer()
        {
            return this;
        }
        public void CustomDesignView(Priratec.Design.Controls.DesContainerControl desContainer, EActionStatus actionStatus)
        {
        }
        #endregion
        PriratecDataSet _contentData;
        System.Data.DataTable _cntTable;
        /// <summary>
        /// Visibility switches for optional inputs and the Back button; with no initializer they
        /// all start false.
        /// </summary>
        private bool _showCust, _showPrdWh, _showWh, _showBtnBack, _showDep, _showSal;
        public bool FromPc = false;
        /// <summary>
        /// Column_Changed only ever sets this to true, so once any watched column changes it stays
        /// true for the life of the form unless a caller clears it.
        /// </summary>
        public bool NeedExit = false;
        public bool m_QtyPSID = false;
        public bool SkipPrdMark = false;

        #region fld define
        /// <summary>
        /// Column-name holders with no initializer, so each is null until assigned. This differs
        /// from the _prdNoFld group further down, which has fixed defaults.
        /// </summary>
        private string _cusNoFld, _cusNoDftFld, _curIDFld, _billDDFld, _estDDFld, _bilNoFld, _poSoNoFld, _whQueryFld, _billTypeFld, _supPrdFld, _casnNoFld, _sendWhFld, _idxFld, _markFld,
            _billNoQwId, _poSoNoQwId, _qtyfld, _oldqtyfld,_group_depfld; 
        #endregion

        #region controls
        private System.ComponentModel.IContainer components;
        private CPanel cPanel1;
        private CPanel cPanel3;
        private CDataGrid cDataGrid1;
        private CPanel cPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CTextBox4Button txtDep;
        private CLabel lblWh;
        private CLabel lbDep;
        private CTextBox4Button txtWh;
        private CLabel lbSalNo;
        private CTextBox4Button txtSalNo;
        private CLabel lblCust;
        private CTextBox4Button txtWnOut;
        private CTextBox4Button txtWhIn;
        private CCheckBox chkPrdWh;
        private CLabel lblWhout;
        private CLabel cLabel1;
        private CLabel lblWhin;
        private CComboBox lstRecordStyle;
        private CPanel cPanel4;
        private CButtonXP btnBack;
        private CButtonXP btnOk;
        private CButtonXP btnCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private CPanel pnlTop;
        private CPanel cPanel6;
        private CLabel cLabel8;
        private CTextBox4Button txtCusNoB;
        private CLabel cLabel7;
        private CTextBox4Button txtCusNoE;
        private CLabel lblDate;
        private CLabel cLabel2;
        private CLabel cLabel3;
        private CComboBox lstCurID;
        private CLabel cLabel4;
        private CDateTimeTextBox txtEstDDB;
        private CLabel cLabel5;
        private CDateTimeTextBox txtEstDDE;
        private CLabel cLabel6;
        private CTextBox4Button txtPrdNoE;
        private CLabel cLabel9;
        private CTextBox4Button txtPrdNoB;
        private CLabel cLabel26;
        private CTextBox4Button txtBilNoB;
        private CLabel cLabel25;
        private CTextBox4Button txtBilNoE;
        private CLabel cLabel11;
        private CTextBox4Button txtPrdMarkE;
        private CLabel cLabel10;
        private CTextBox4Button txtPrdMarkB;
        private CLabel cLabel12;
        private CLabel cLabel14;
        private CTextBox txtPrdName;
        private CLabel cLabel15;
        private CTextBox4Button txtPoSoNoB;
        private CLabel cLabel16;
        private CTextBox4Button txtPoSoNoE;
        private CLabel cLabel17;
        private CTextBox4Button txtWhQuery;
        private CLabel cLabel18;
        private CTextBox4Button txtBillType;
        private CLabel cLabel20;
        private CTextBox4Button txtSupPrdB;
        private CLabel cLabel19;
        private CTextBox4Button txtSupPrdE;
        private CLabel cLabel22;
        private CTextBox4Button txtCasnNoB;
        private CTextBox4Button txtCasnNoE;
        private CLabel cLabel21;
        private CLabel cLabel23;
        private CTextBox4Button txtSendWhB;
        private CLabel cLabel24;
        private CTextBox4Button txtSendWhE;
        private CPanel cPanel7;
        private CButtonXP btnClear;
        private CButtonXP btnQuery;
        private CLabel cLabel27;
        private CTextBox4Button txtIndxE;
        private CTextBox4Button txtIndxB;
        private CLabel cLabel28;
        private CCheckBox chkIdx0;
        private CTextBox txtCusSo;
        private CButtonXP btnSaveDftCdn;
        public CCheckBox chkPrdtABC;
        public CCheckBox chkCopyQty;
        private CLabel cLabel13;
        private CTextBox4Button txtMark1;
        private CTextBox4Button txtMark2;
        private CLabel cLabel29;
        private CTextBox4Button txtCusNo2;
        private CLabel lblCusNo2;
        private CTextBox4Button txtCusNo;
        private CDateTimeTextBox txtBillDDB;
        private CDateTimeTextBox txtBillDDE;
        private CLabel cLabZDWH;
        private CTextBox4Button cTxtBoxZDWH;
        private CCheckBox chkIsIC;
        private CLabel lblCWout;
        private CTextBox4Button txtCWOut;
        private CLabel lblCWin;
        private CTextBox4Button txtCWIn;
        private CLabel lblCW;
        private CTextBox4Button txtCW;
        private CLabel cLabel30;
        private CTextBox txt_rem;
        private CLabel lbl_group_dep;
        private CTextBox4Button txt_group_dep;
        #endregion

        private string whName;
        private string cusName;
        private string salName;
        private string depName;
        private bool isShowCus;
        private string cusNO;
        private string salm;
        private string sort;
        private bool isShowCheckBox = true;
        /// <summary>
        /// These backing strings start as empty strings rather than null, so callers reading the
        /// properties get "" when nothing was set.
        /// </summary>
        private string _COMP_SELECT = "";
        private string _BilCompNo = "";
        private string _QtyType = "";
        /// <summary>
        /// Backs LST_ENABLE and starts true, as isShowCheckBox does; both must be set false
        /// explicitly to turn them off.
        /// </summary>
        private bool _lstRecordEnable = true;
        public string ChkQC_NO = "";
        public string ChkQC_VALID_DD = "";

        /// <summary>
        /// WhName through LST_ENABLE are plain pass-through properties with no validation or side
        /// effects; assigning one only stores the value in its backing field.
        /// </summary>
        public string WhName
        {
            get
            {
                return whName;
            }
            set
            {
                whName = value;
            }
        }
        public string CusName
        {
            get
            {
                return cusName;
            }
            set
            {
                cusName = value;
            }

        }
        public string SalName
        {
            get
            {
                return salName;
            }
            set
            {
                salName = value;
            }
        }
        public string DepName
        {
            get
            {
                return depName;
            }
            set
            {
                depName = value;
            }
        }
        public bool IsShowCus
        {
            get
            {
                return isShowCus;
            }
            set
            {
                isShowCus = value;
            }
        }
        public string CusNO
        {
            get
            {
                return cusNO;
            }
            set
            {
                cusNO = value;
            }
        }
        public string Salm
        {
            get
            {
                return salm;
            }
            set
            {
                salm = value;
            }
        }
        public string Sort
        {
            get
            {
                return sort;
            }
            set
            {
                sort = value;
            }
        }
        public bool IsShowCheckBox
        {
            get
            {
                return isShowCheckBox;
            }
            set
            {
                isShowCheckBox = value;
            }
        }        
        public string COMP_SELECT
        {
            get
            {
                return _COMP_SELECT;
            }
            set
            {
                _COMP_SELECT = value;
            }
        }
        public string BilCompNo
        {
            get
            {
                return _BilCompNo;
            }
            set
            {
                _BilCompNo = value;
            }
        }
        public string QTY_TYPE
        {
            get
            {
                return _QtyType;
            }
            set
            {
                _QtyType = value;
            }
        }

        public bool LST_ENABLE
        {
            get
            {
                return _lstRecordEnable;
            }
            set
            {
                _lstRecordEnable = value;
            }
        }

        /// <summary>
        /// Backs SH_LIST and starts at 2 until a caller assigns another number.
        /// </summary>
        private int _sh_list = 2;
        public int SH_LIST
        {
            get
            {
                return _sh_list;
            }
            set
            {
                _sh_list = value;
            }
        }

        #region 本類公共
        //--------------------------------------------
        private DataSet _cntDs = new DataSet();
        private string _dataMember = "";
        private string _res = "";
        private string _taxId = "";
        private string cusFile = string.Empty;
        private string rowFilter = string.Empty;
        private string _bil_ID = "";
        private string _sourceId = "";
        private string _SelImport = "";
        private string _cusNo = "";
        private string _depNo = "";
        private string _whNo = "";
        private string _salNo = "";
        private string _cusnoTxt = string.Empty;
        private string custManufacturerFilt = string.Empty;
        /// <summary>
        /// Record style is kept as a string code that starts at "0", not as a number.
        /// </summary>
        private string _recordStyle = "0";
        private string _AppointWh = "";
        /// <summary>
        /// Fixed default column names, for example product number "PRD_NO" and remark "REM", unlike
        /// the unassigned holders in the fld define group.
        /// </summary>
        private string _prdNoFld = "PRD_NO";
        private string _prdMarkFld = "PRD_MARK";
        private string _cusSoFld = "CUS_OS_NO";
        private string _prdNameFld = "PRD_NAME";
        private string _bremFld = "REM";
        /// <summary>
        /// Flag strings following the "T"/"F" convention also used for DRP_Prop values; both start
        /// as "F".
        /// </summary>
        private string _chkBilQty = "F";
        private string _isImportZeroQty = "F";
        //--------------------------------------------
        #endregion
        private System.Data.DataTable m_BarCodeAddition;
        public System.Data.DataTable _BarCodeAddition
        {
            get
            {
                // Lazy load. Only the first read calls the remote data manager; every later read
                // returns the cached table, so changes on the server after that point are not
                // picked up by this form instance.
                if (m_BarCodeAddition == null)
                {
                    // Sends two request parameters, GET_BARCODE_ADDITION set to "T" and RULE_TYPE
                    // set to "2", to PrdtBarcodeAddition.rem. Only the first table of the returned
                    // DataSet is kept.
                    Dictionary<string, object> ls = new Dictionary<string, object>();
                    ls.Add("GET_BARCODE_ADDITION", "T");
                    ls.Add("RULE_TYPE", "2");
                    m_BarCodeAddition = Priratec.RemotingManagement.Data.CDataSetDataManager.GetDataSet("PrdtBarcodeAddition.rem", ls).Tables[0];
                }
                return m_BarCodeAddition;
            }
        }
        /// <summary>
        /// No initializer, so ParamExt is null until a caller assigns a dictionary.
        /// </summary>
        private Dictionary<string, object> _paramExt;
        /// <summary>
        /// 額外參數，需自行調整，包括DataSet規格
        /// </summary>
        public Dictionary<string, object> ParamExt
        {
            get
            {
                return _paramExt;
            }
            set
            {
                _paramExt = value;
            }
        }

        private string _sqlWhereByBil = string.Empty;

        #region Initialize
        /// <summary>
        /// Builds only the controls. It skips the rights selection, the en-US widening, the ViewPGM
        /// fill and the global flag write done by the other constructor.
        /// </summary>
        public INVBilList1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The base constructor first receives the supplied rights. The body may then replace them
        /// before InitializeComponent runs, so controls are created under the final rights.
        /// </summary>
        public INVBilList1(string pgm, AdvanceRights formRights, Priratec.Windows.Forms.Helpers.CPropertyDataHelper propertyHelper)
            : base(pgm, formRights, propertyHelper)
        {

            // With a non-empty pgm, outside design mode and with company setting FINDBILL_ROLE
            // equal to "T", rights are reloaded from CommonHelper.GetFormRights(pgm). If
            // FINDBILL_ROLE is anything else, the rights passed to the base constructor stay in
            // force.
            if (!string.IsNullOrEmpty(pgm) && !FromPc)
            {
                if (!DesignMode && Priratec.Global.CompHelper.Information.DRP_Prop["FINDBILL_ROLE"].ToString() == "T")
                {
                    base.FormRights = CommonHelper.GetFormRights(pgm);
                }               
            }
            else if (!string.IsNullOrEmpty(pgm) && pgm != "DRPSA" && Priratec.Global.CompHelper.Information.DRP_Prop["FINDBILL_ROLE"].ToString() == "T")
            {
                if (!DesignMode && Priratec.Global.CompHelper.Information.DRP_Prop["FINDBILL_ROLE"].ToString() == "T")
                {
                    base.FormRights = CommonHelper.GetFormRights(pgm);
                }
            }
            else
            {
                // Reached whenever pgm is null or empty, because both earlier conditions need a
                // non-empty pgm. It grants read-only amount, cost, quantity and unit price, no
                // delete, lock, print, query or update range, and allows export, field, insert and
                // property.
                AdvanceRights FormRights = new AdvanceRights();
                FormRights.Amount = ReadWriteRightsType.Read;
                FormRights.Cost = ReadWriteRightsType.Read;
                FormRights.Delete = RangeRightsType.None;
                FormRights.Export = true;
                FormRights.Field = true;
                FormRights.Insert = true;
                FormRights.Lock = RangeRightsType.None;
                FormRights.Print = RangeRightsType.None;
                FormRights.Property = true;
                FormRights.QTY = ReadWriteRightsType.Read;
                FormRights.Query = RangeRightsType.None;
                FormRights.UnitPrice = ReadWriteRightsType.Read;
                FormRights.Update = RangeRightsType.None;
                base.FormRights = FormRights;
            }
            InitializeComponent();
            // Only the exact culture name "en-US" triggers this. For example, a form 800 pixels
            // wide becomes 1000 while its height is unchanged.
            if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name == "en-US")
            {
                this.Size = new Size(this.Width + 200, this.Height);
            }

            // Keeps any ViewPGM already set and only fills an empty one. For example, pgm "SA"
            // with form Name "INVBilList1" gives "SAINVBilList1"; a null pgm concatenates as
            // empty, leaving just the Name.
            if (string.IsNullOrEmpty(this.ViewPGM))
            {
                this.ViewPGM = pgm + this.Name;
            }

            // Writes into the shared DRP_Prop collection rather than into form state. Every
            // instance built through this constructor sets ENABLE_WIN_DEFINE to "T" regardless of
            // its previous value.
            Priratec.Global.CompHelper.Information.DRP_Prop["ENABLE_WIN_DEFINE"] = "T";
        }

        #endregion

        #region RTL function

        /// <summary>
        /// Handles any column change the same way, ignoring which column or value changed, and only
        /// raises NeedExit.
        /// </summary>
        private void Column_Changed(object sender, System.Data.DataColumnChangeEventArgs e)
        {
            NeedExit = true;
        }

        private bool IsShowAll()
        {
            // Bil_ID is upper-cased before the lookup, so the match ignores case. For example,
            // "sq2" becomes "SQ2" and returns true, while "SA" returns false.
            List<string> bills = new List<string>() { "PO3", "QC1", "QC", "SOPO", "SQ", "SQ2", "QB","PB" };
            if (bills.Contains(Bil_ID.ToUpper()))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Public hand-off strings for warehouse and related values, readable and writable by
        /// callers; each starts as an empty string.
        /// </summary>
        public string Chuw = "";
        private object _cusomData = null;
        private bool m_showWhOut = false;
        private bool m_showWhIn = false;
        public string WhOut = "";
        public string CwOut = "";
        public string WhIn = "";
        public string CwIn = "";

        /// <summary>
        /// Field lists and bill numbers start null here; readers must allow for null until they are
        /// filled.
        /// </summary>
        private string[] _displayFields;
        private string[] _hideFields;
        private string[] _aryBilNo;
        /// <summary>
        /// 讀過來的資料
        /// </summary>
        private DataSet _selectData;
        #endregion
    }
}
