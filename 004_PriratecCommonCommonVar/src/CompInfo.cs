/*
 * Holds one company's settings and fills them from a single database row. Import is the only
 * loader: for each column the row's table has, it copies the value into the CompanyInfo,
 * SystemInfo, CloseAccountDateInfo, DecimalDigitsInfo, CodingLengthInfo, VoucherInfo or
 * ColumnWidthInfo part, turns "T" strings into booleans, and supplies defaults for some absent or
 * DBNull values. It also unpacks packed strings: name=T lists, semicolon-separated digit counts
 * and per-position T flags. When a DataSet is passed, it loads two lookup tables into hashtables.
 * It also copies dataset extended properties into static state that every instance shares. Create
 * the object with a company number, call Import, then read the properties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;

namespace Priratec.Common.CommonVar
{
    /// <summary>
    /// Summary description for CompInfo.
    /// </summary>
	[Serializable]
	public sealed class CompInfo
	{
        /// <summary>
        /// Static width constant shared by all instances; Import and the other members here never
        /// change it.
        /// </summary>
        public static readonly int FontWidth = 11;

        /// <summary>
        /// Import rebuilds both parts from scratch on each call. System comes from LEN_ACCNO,
        /// PRDNO1..PRDNO3 and INPUTLEN_CUS, and Report comes from the LEN_* columns.
        /// </summary>
        private CodingLengthInfo codingLengthInfo;

        /// <summary>
        /// Import replaces its System, GroupSystem, Report and Mrp parts with freshly built objects
        /// on each call. Its static NumericPrecision and NumericScale are only set when a DataSet
        /// is passed.
        /// </summary>
        private DecimalDigitsInfo decimalDigitsInfo;

        /// <summary>
        /// The constructor writes COMPNO here before Import runs, and Import overwrites it when the
        /// row has a COMPNO column.
        /// </summary>
        private CompanyInfo companyInfo;
        /// <summary>
        /// Import fills it from columns that hold "T" flags and a few text, decimal and date
        /// columns.
        /// </summary>
        private SystemInfo systemInfo;

        /// <summary>
        /// Each CLS_ date is set only when its column exists. A DBNull value becomes
        /// DateTime.MinValue, so readers can tell "no date" from a real one.
        /// </summary>
        private CloseAccountDateInfo closeAccountDateInfo;

        /// <summary>
        /// Import assigns a brand-new VoucherInfo on every call, before reading any voucher column.
        /// </summary>
        private VoucherInfo voucherInfo;

        /// <summary>
        /// Import replaces this with a new object, applies fixed default widths, then overrides
        /// some widths from LEN_* columns.
        /// </summary>
        private ColumnWidthInfo columnWidthInfo;

        /// <summary>
        /// Static, so one value is shared by every CompInfo. Import overwrites it from the
        /// dataset's CASE_ID extended property, and a later Import for another company replaces it.
        /// </summary>
        static string caseID;
        /// <summary>
        /// Maps ITEM to VALUE from the DRP_PROP table. It is null until Import runs with a non-null
        /// DataSet, and each such call creates a new table.
        /// </summary>
        private Hashtable drp_PROP;
        /// <summary>
        /// Maps CTRL_ID to SPC_ID from the optional SPC_COMP table. It is written with the indexer,
        /// so a repeated CTRL_ID keeps the last row's SPC_ID.
        /// </summary>
        private Hashtable spc_Comp;

        #region Constructors

        /// <summary>
        /// Sets only the company number. Every other section keeps its default value until Import
        /// is called.
        /// </summary>
        public CompInfo(string compno)
		{
            this.companyInfo.COMPNO = compno;
		}

		#endregion

		#region Properties

        /// <summary>
        /// A value set here before Import is discarded, because Import always installs a new
        /// VoucherInfo.
        /// </summary>
        public VoucherInfo VoucherInfo
        {
            set
            {
                voucherInfo = value;
            }
            get
            {
                return voucherInfo;
            }
        }
        public CloseAccountDateInfo CloseAccountDateInfo
        {
            set
            {
                closeAccountDateInfo = value;
            }
            get
            {
                return closeAccountDateInfo;
            }
        }
        public CodingLengthInfo CodingLengthInfo
        {
            set
            {
                this.codingLengthInfo = value;
            }
            get
            {
                return this.codingLengthInfo;
            }
        }
        public DecimalDigitsInfo DecimalDigitsInfo
        {
            set
            {
                this.decimalDigitsInfo = value;
            }
            get
            {
                return this.decimalDigitsInfo;
            }
        }

        public CompanyInfo CompanyInfo
		{
            set
            {
                this.companyInfo = value;
            }
            get
            {
                return this.companyInfo;
            }
		}
		public SystemInfo SystemInfo
		{
			set
			{
				this.systemInfo = value;
			}
			get
			{
				return this.systemInfo;
			}
		}

        /// <summary>
        /// Like VoucherInfo, this is replaced wholesale by Import, so set it after Import if a
        /// custom object must survive.
        /// </summary>
        public ColumnWidthInfo ColumnWidthInfo
        {
            set
            {
                this.columnWidthInfo = value;
            }
            get
            {
                return this.columnWidthInfo;
            }
        }//ColumnWidth
        /// <summary>
        /// Static accessor for the shared case id. Setting it through any instance path affects all
        /// companies.
        /// </summary>
        public static string CaseID
        {
            set { caseID = value; }
            get { return caseID; }
        }

        /// <summary>
        /// Holds whatever Import last loaded from DRP_PROP. It stays null if Import was never given
        /// a DataSet.
        /// </summary>
        public Hashtable DRP_Prop
        {
            set { drp_PROP = value; }
            get { return drp_PROP; }
        }

        /// <summary>
        /// Holds whatever Import last loaded from SPC_COMP. It is an empty table when the DataSet
        /// lacks that table, and null when no DataSet was passed.
        /// </summary>
        public Hashtable SPC_Comp
        {
            set { spc_Comp = value; }
            get { return spc_Comp; }
        }


		#endregion

        /// <summary>
        /// Static and shared. CompSecretKey returns it for every company whose NEWVERSION is "T",
        /// whichever company's dataset supplied it.
        /// </summary>
        private static string secretKey;

        /// <summary>
        /// compno+secretkey
        /// 取密鑰時調用這個屬性，compno在外面取
        /// </summary>
        public static string SecretKey
        {
            // Assigning here changes what CompSecretKey returns for all instances at once.
            set { secretKey = value; }
            get { return secretKey; }
        }

        /// <summary>
        /// 取當前公司的密鑰內容,當Compinfo中的secretkey不為空時,取compinfo中的secretkey,否則取COMPNO
        /// 當new_version==T表示是新安全的帳別
        /// </summary>
        public string CompSecretKey
        {
            get
            {
                // The shared key is used only when NEWVERSION is exactly "T" and the key is
                // non-empty. For example, NEWVERSION "T" with key "k1" gives "k1". NEWVERSION "F",
                // or an empty key, gives COMPNO instead.
                if(this.companyInfo.NEWVERSION =="T" && !string.IsNullOrEmpty(secretKey)) return secretKey;
                return this.companyInfo.COMPNO;
            }
        }

        /// <summary>
        /// Stays false unless the row carries an INC_UNI column whose value is exactly "T".
        /// </summary>
        private bool _sys_Unicode=false;

        public bool SYS_Unicode {
            get { return _sys_Unicode; }
            set { _sys_Unicode = value; }
        }

        /// <summary>
        /// Copies one company row into all setting sections and optionally loads dataset-level
        /// tables and properties. Most columns are optional: a missing column leaves the earlier
        /// value, so successive calls with different schemas mix old and new data. A DBNull read
        /// through ToString becomes an empty string, while DBNull passed to Convert.ToInt32 or
        /// Convert.ToDateTime without a guard would throw. Numeric columns converted with
        /// Convert.ToInt32 throw on non-numeric text.
        /// </summary>
        public void Import(DataRow row, DataSet ds)
        {
            // Each check-then-copy pair below follows the same rule. The target is written only
            // when the table defines the column, and the value is stored as text.
            if (row.Table.Columns.Contains("COMPNO"))
                this.companyInfo.COMPNO = row["COMPNO"].ToString();
            if (row.Table.Columns.Contains("DEP"))
                this.companyInfo.DEP = row["DEP"].ToString();
            if (row.Table.Columns.Contains("NAME"))
                this.companyInfo.NAME = row["NAME"].ToString();

            if (row.Table.Columns.Contains("CMP_ZIP"))
                this.companyInfo.CMP_ZIP = row["CMP_ZIP"].ToString();
            if (row.Table.Columns.Contains("RUN_ZIP"))
                this.companyInfo.RUN_ZIP = row["RUN_ZIP"].ToString();
            if (row.Table.Columns.Contains("BOS_ZIP"))
                this.companyInfo.BOS_ZIP = row["BOS_ZIP"].ToString();
            if (row.Table.Columns.Contains("CMP_ADR"))
                this.companyInfo.CMP_ADR = row["CMP_ADR"].ToString();
            if (row.Table.Columns.Contains("RUN_ADR"))
                this.companyInfo.RUN_ADR = row["RUN_ADR"].ToString();
            if (row.Table.Columns.Contains("BOS_ADR"))
                this.companyInfo.BOS_ADR = row["BOS_ADR"].ToString();
            // Column and property names differ here: ADR_E fills ADR_ENG.
            if (row.Table.Columns.Contains("ADR_E"))
                this.companyInfo.ADR_ENG = row["ADR_E"].ToString();

            if (row.Table.Columns.Contains("TEL1"))
                this.companyInfo.TEL1 = row["TEL1"].ToString();
            if (row.Table.Columns.Contains("TEL2"))
                this.companyInfo.TEL2 = row["TEL2"].ToString();
            // TEL3 fills FAX1 and FAX_NO fills FAX2, so a search by one name will not find the
            // other.
            if (row.Table.Columns.Contains("TEL3"))
                this.companyInfo.FAX1 = row["TEL3"].ToString();
            if (row.Table.Columns.Contains("FAX_NO"))
                this.companyInfo.FAX2 = row["FAX_NO"].ToString();

            if (row.Table.Columns.Contains("KND_NO"))
                this.companyInfo.KND_NO = row["KND_NO"].ToString();
            if (row.Table.Columns.Contains("ARE_TAX"))
                this.companyInfo.ARE_TAX = row["ARE_TAX"].ToString();
            if (row.Table.Columns.Contains("UNI_NO"))
                this.companyInfo.UNI_NO = row["UNI_NO"].ToString();

            if (row.Table.Columns.Contains("CHK_INV_NO"))
                this.companyInfo.CHK_INV_NO = row["CHK_INV_NO"].ToString();
            // The NO_TAX column is stored in TAX_NO.
            if (row.Table.Columns.Contains("NO_TAX"))
                this.companyInfo.TAX_NO = row["NO_TAX"].ToString();

            if (row.Table.Columns.Contains("SUB_ID"))
                this.companyInfo.SUB_ID = row["SUB_ID"].ToString();
            if (row.Table.Columns.Contains("TIM_TAX"))
                this.companyInfo.TIM_TAX = row["TIM_TAX"].ToString();
            if (row.Table.Columns.Contains("MNY_ID"))
                this.companyInfo.MNY_ID = row["MNY_ID"].ToString();
            if (row.Table.Columns.Contains("CHK_PC"))
                this.companyInfo.CHK_PC = row["CHK_PC"].ToString();
            if (row.Table.Columns.Contains("CHK_TW"))
                this.companyInfo.CHK_TW = row["CHK_TW"].ToString();
            // CHK_BATACC is kept here as raw text and is read again later into voucherInfo as a
            // boolean.
            if (row.Table.Columns.Contains("CHK_BATACC"))
                this.companyInfo.CHK_BATACC = row["CHK_BATACC"].ToString();
            // The same column is also stored later in systemInfo as a boolean.
            if (row.Table.Columns.Contains("CHK_BILTYPE"))
                this.companyInfo.CHK_BILTYPE = row["CHK_BILTYPE"].ToString();
            if (row.Table.Columns.Contains("CHKPRD_BARCODE"))
                this.companyInfo.CHKPRD_BARCODE = row["CHKPRD_BARCODE"].ToString();
            if (row.Table.Columns.Contains("CHK_BARCODE_MU"))
                this.companyInfo.CHK_BARCODE_MU = row["CHK_BARCODE_MU"].ToString();
            if (row.Table.Columns.Contains("BARCODEUNSH"))
                this.companyInfo.BARCODEUNSH = row["BARCODEUNSH"].ToString();
            if (row.Table.Columns.Contains("PRDUSEBAT_NO"))
                this.companyInfo.PRDUSEBAT_NO = row["PRDUSEBAT_NO"].ToString();
            if (row.Table.Columns.Contains("OUTSTOCK_BIL"))
                this.companyInfo.OUTSTOCK_BIL = row["OUTSTOCK_BIL"].ToString();
            if (row.Table.Columns.Contains("CHKQTY_KC"))
                this.companyInfo.CHKQTY_KC = row["CHKQTY_KC"].ToString();
            if (row.Table.Columns.Contains("CHKKCBYRK_DD"))
                this.companyInfo.CHKKCBYRK_DD = row["CHKKCBYRK_DD"].ToString();
            if (row.Table.Columns.Contains("CHKKCBYDEP"))
                this.companyInfo.CHKKCBYDEP = row["CHKKCBYDEP"].ToString();
            if (row.Table.Columns.Contains("INVALIDWH_IC"))
                this.companyInfo.INVALIDWH_IC = row["INVALIDWH_IC"].ToString();
            // NEWVERSION decides whether CompSecretKey returns the shared secret key or the
            // company number.
            if (row.Table.Columns.Contains("NEWVERSION"))
                this.companyInfo.NEWVERSION = row["NEWVERSION"].ToString();
            // DBNull is skipped, leaving INV_ID unchanged. The value goes through ToString first,
            // so an empty or non-numeric string throws FormatException.
            if (row.Table.Columns.Contains("INV_ID") && !(row["INV_ID"] is DBNull))
                this.companyInfo.INV_ID = Convert.ToInt32(row["INV_ID"].ToString());
            if (row.Table.Columns.Contains("HYB_ID"))
                this.companyInfo.HYB_ID = row["HYB_ID"].ToString();
            // BOS_NM is stored in BOS_NAME.
            if (row.Table.Columns.Contains("BOS_NM"))
                this.companyInfo.BOS_NAME = row["BOS_NM"].ToString();
            if (row.Table.Columns.Contains("BOS_ID"))
                this.companyInfo.BOS_ID = row["BOS_ID"].ToString();
            if (row.Table.Columns.Contains("FIX_DPR"))
                this.companyInfo.FIX_DPR = row["FIX_DPR"].ToString();
            if (row.Table.Columns.Contains("ISMULTICUR_ID"))
                this.companyInfo.ISMULTICUR_ID = row["ISMULTICUR_ID"].ToString();
            //判断当前公司是否开通ERP商城模块
            if (row.Table.ExtendedProperties.ContainsKey("OpenTaoBaoComp") && row["COMPNO"] != null)
            {
                // The check is a substring test on the OpenTaoBaoComp property text. For example,
                // with "01;02", COMPNO "01" matches, and so does "1". An empty COMPNO always
                // matches, because IndexOf of an empty string returns 0.
                this.companyInfo.IsOpenErpMall = row.Table.ExtendedProperties["OpenTaoBaoComp"].ToString().IndexOf(row["COMPNO"].ToString()) >= 0;
            }
            // Writes the computed mall flag to the trace listeners; it has no effect on the stored
            // values.
            Trace.WriteLine(this.companyInfo.IsOpenErpMall);
            if (row.Table.Columns.Contains("ISICT"))
            {
                // ISICT "T" forces the flag on; any other value keeps the result of the
                // OpenTaoBaoComp check. This must run after that check because it ORs with it.
                this.companyInfo.IsOpenErpMall = (row["ISICT"].ToString() == "T") || this.companyInfo.IsOpenErpMall; 
                this.companyInfo.ISICT = row["ISICT"].ToString();

            }
            if (row.Table.Columns.Contains("ACC_MD1"))
                this.companyInfo.ACC_MD1 = row["ACC_MD1"].ToString();
            if (row.Table.Columns.Contains("ACC_MD2"))
                this.companyInfo.ACC_MD2 = row["ACC_MD2"].ToString();
            if (row.Table.Columns.Contains("ACC_MD1_GROUP"))
                this.companyInfo.ACC_MD1_GROUP = row["ACC_MD1_GROUP"].ToString();
            if (row.Table.Columns.Contains("ACC_MD2_GROUP"))
                this.companyInfo.ACC_MD2_GROUP = row["ACC_MD2_GROUP"].ToString();
            if (row.Table.Columns.Contains("GROUP_DB_ID"))
                this.companyInfo.GROUP_DB_ID = row["GROUP_DB_ID"].ToString();
            // Convert2Int gives -1 for DBNull, blank, non-numeric or out-of-short-range values.
            // For example, "4" gives 4 and "" gives -1. These same columns are parsed again below
            // with a default of 3.
            if (row.Table.Columns.Contains("POI_QTY_GROUP"))
                this.companyInfo.POI_QTY_GROUP = Convert2Int(row["POI_QTY_GROUP"]);
            if (row.Table.Columns.Contains("POI_AMT_GROUP"))
                this.companyInfo.POI_AMT_GROUP = Convert2Int(row["POI_AMT_GROUP"]);
            if (row.Table.Columns.Contains("POI_WBA_GROUP"))
                this.companyInfo.POI_WBA_GROUP = Convert2Int(row["POI_WBA_GROUP"]);
            // UP_KND is copied into both companyInfo and, later, systemInfo.
            if (row.Table.Columns.Contains("UP_KND"))
                this.companyInfo.UP_KND = row["UP_KND"].ToString();
            if (row.Table.Columns.Contains("NSR_CODE"))
                this.companyInfo.NSR_CODE = row["NSR_CODE"].ToString();
            if (row.Table.Columns.Contains("KH_BANK"))
                this.companyInfo.KH_BANK = row["KH_BANK"].ToString();
            if (row.Table.Columns.Contains("ID_CODE"))
                this.companyInfo.ID_CODE = row["ID_CODE"].ToString();
            if (row.Table.Columns.Contains("CHK_SPLIT"))
                this.companyInfo.CHK_SPLIT = row["CHK_SPLIT"].ToString();
            if (row.Table.Columns.Contains("CHK_PRDOFMM"))
                this.companyInfo.CHK_PRDOFMM = row["CHK_PRDOFMM"].ToString();

            if (row.Table.Columns.Contains("INV_CST"))
                this.companyInfo.INV_CST = row["INV_CST"].ToString();
            if (row.Table.Columns.Contains("CHKWH_CST"))
                this.companyInfo.CHKWH_CST = row["CHKWH_CST"].ToString();
            // ZERO_INVALIDWH is stored in ZERO_INVALIDWHZERO.
            if (row.Table.Columns.Contains("ZERO_INVALIDWH"))
                this.companyInfo.ZERO_INVALIDWHZERO = row["ZERO_INVALIDWH"].ToString();
            if (row.Table.Columns.Contains("BAT_CST"))
                this.companyInfo.BAT_CST = row["BAT_CST"].ToString();
            if (row.Table.Columns.Contains("CHKCSTBYMARK"))
                this.companyInfo.CHKCSTBYMARK = row["CHKCSTBYMARK"].ToString();
            if (row.Table.Columns.Contains("GETSTOCKDATE"))
                this.companyInfo.GETSTOCKDATE = row["GETSTOCKDATE"].ToString();

            //多幣值
            if (row.Table.Columns.Contains("CUR_CHK"))
                this.companyInfo.CUR_CHK = row["CUR_CHK"].ToString();
            if (row.Table.Columns.Contains("CUR_ID_IFRS"))
                this.companyInfo.CUR_ID_IFRS = row["CUR_ID_IFRS"].ToString();
            if (row.Table.Columns.Contains("LOC_CUR"))
                this.companyInfo.LOC_CUR = row["LOC_CUR"].ToString();

            if (row.Table.Columns.Contains("CHK_CLS_DATE"))
                this.companyInfo.CHK_CLS_DATE = row["CHK_CLS_DATE"].ToString();
            if (row.Table.Columns.Contains("FCPCST_TYPE"))
                this.companyInfo.FCPCST_TYPE = row["FCPCST_TYPE"].ToString();
            // A DBNull date leaves STDDATE_MM unchanged instead of resetting it.
            if (row.Table.Columns.Contains("STDDATE_MM") && !(row["STDDATE_MM"] is DBNull))
                this.companyInfo.STDDATE_MM = Convert.ToDateTime(row["STDDATE_MM"]);

            if (row.Table.Columns.Contains("CTRL_CST"))
                this.companyInfo.CTRL_CST = row["CTRL_CST"].ToString();

            // CHK_PRDOFMM and CUR_CHK were already read above; reading them again stores the same
            // values.
            if (row.Table.Columns.Contains("CHK_PRDOFMM"))
                this.companyInfo.CHK_PRDOFMM = row["CHK_PRDOFMM"].ToString();
            if (row.Table.Columns.Contains("CUR_CHK"))
                this.companyInfo.CUR_CHK = row["CUR_CHK"].ToString();
            if (row.Table.Columns.Contains("GROUP_ID"))
                this.companyInfo.GROUP_ID = row["GROUP_ID"].ToString();
            if (row.Table.Columns.Contains("OTH1"))
                this.companyInfo.OTH1 = row["OTH1"].ToString();
            if (row.Table.Columns.Contains("OTH2"))
                this.companyInfo.OTH2 = row["OTH2"].ToString();
            if (row.Table.Columns.Contains("BOMEXPCHKRHT"))
                this.companyInfo.BOMEXPCHKRHT = row["BOMEXPCHKRHT"].ToString();
            if (row.Table.Columns.Contains("ZC_NUM_CHK"))
                this.companyInfo.ZC_NUM_CHK = row["ZC_NUM_CHK"].ToString();

            if (row.Table.Columns.Contains("VIR_ZC"))
                this.companyInfo.VIR_ZC = row["VIR_ZC"].ToString();
            if (row.Table.Columns.Contains("BOM_LOCATE"))
               this.companyInfo.BOM_LOCATE = row["BOM_LOCATE"].ToString();
            // GET_BOM is also copied into systemInfo further down.
            if (row.Table.Columns.Contains("GET_BOM"))
               this.companyInfo.GET_BOM = row["GET_BOM"].ToString();
            // From here on several settings also have else branches. These reset the value to a
            // default when the column is missing, so earlier values do not carry over for them.
            if (row.Table.Columns.Contains("MPGOTOPOMO") && !(row["MPGOTOPOMO"] is DBNull))
               this.companyInfo.MPGOTOPOMO = Convert.ToInt32(row["MPGOTOPOMO"]);
            else
               this.companyInfo.MPGOTOPOMO = 0;
            if (row.Table.Columns.Contains("MNGOTOPO") && !(row["MNGOTOPO"] is DBNull))
               this.companyInfo.MNGOTOPO = Convert.ToInt32(row["MNGOTOPO"]);
            else
               this.companyInfo.MNGOTOPO = 0;
            if (row.Table.Columns.Contains("ML_BY_MM") && !(row["ML_BY_MM"] is DBNull))
               this.companyInfo.ML_BY_MM = Convert.ToInt32(row["ML_BY_MM"]);
            else
               this.companyInfo.ML_BY_MM = 0;
            // A missing column gives "1", but a present DBNull gives an empty string through
            // ToString.
            if (row.Table.Columns.Contains("CHK_CST_STD"))
                this.companyInfo.CHK_CST_STD = row["CHK_CST_STD"].ToString();
            else
                this.companyInfo.CHK_CST_STD = "1";
            if (row.Table.Columns.Contains("MLOPTION") && !(row["MLOPTION"] is DBNull))
               this.companyInfo.MLOPTION = Convert.ToInt32(row["MLOPTION"]);
            else
               this.companyInfo.MLOPTION = 0;
            if (row.Table.Columns.Contains("SETBY_CST_STD"))
                this.companyInfo.SETBY_CST_STD = row["SETBY_CST_STD"].ToString();
            else
                this.companyInfo.SETBY_CST_STD = "1";
            // Missing KCQTYQL_BIL defaults to an empty string, and missing CHKKC_QTY_SQ defaults
            // to "F".
            if (row.Table.Columns.Contains("KCQTYQL_BIL"))
                this.companyInfo.KCQTYQL_BIL = row["KCQTYQL_BIL"].ToString();
            else
                this.companyInfo.KCQTYQL_BIL = "";
            if (row.Table.Columns.Contains("CHKKC_QTY_SQ"))
                this.companyInfo.CHKKC_QTY_SQ = row["CHKKC_QTY_SQ"].ToString();
            else
                this.companyInfo.CHKKC_QTY_SQ = "F";
            if (row.Table.Columns.Contains("TIME_TYPE"))
                this.companyInfo.TIME_TYPE = row["TIME_TYPE"].ToString();
            else
                this.companyInfo.TIME_TYPE = "1";
            if (row.Table.Columns.Contains("CHANGUPBYTAX_ID"))
                this.companyInfo.CHANGUPBYTAX_ID = row["CHANGUPBYTAX_ID"].ToString();
            else
                this.companyInfo.CHANGUPBYTAX_ID = "F";
            // SELTAX defaults to "1" here only; the systemInfo copy further down has no default.
            if (row.Table.Columns.Contains("SELTAX"))
                this.companyInfo.SELTAX = row["SELTAX"].ToString();
            else
                this.companyInfo.SELTAX = "1";
            if (row.Table.Columns.Contains("PRD_HISBYBIL_TYPE"))
                this.companyInfo.PRD_HISBYBIL_TYPE = row["PRD_HISBYBIL_TYPE"].ToString();
            else
                this.companyInfo.PRD_HISBYBIL_TYPE = "";
            // USE_IFRS, ISIFRS and the columns after them have no defaults and stay unchanged when
            // absent.
            if (row.Table.Columns.Contains("USE_IFRS"))
                this.companyInfo.USE_IFRS = row["USE_IFRS"].ToString();

            //ISIFRS IT.ITA1
            if (row.Table.Columns.Contains("ISIFRS"))
                this.companyInfo.ISIFRS = row["ISIFRS"].ToString();

            if (row.Table.Columns.Contains("ZG_ID"))
                this.companyInfo.ZG_ID = row["ZG_ID"].ToString();

            if (row.Table.Columns.Contains("MON_AMTN_CLS"))
                this.companyInfo.MON_AMTN_CLS = row["MON_AMTN_CLS"].ToString();
            if (row.Table.Columns.Contains("ACC_OBJ_TYPE"))
                this.companyInfo.ACC_OBJ_TYPE = row["ACC_OBJ_TYPE"].ToString();

            if (row.Table.Columns.Contains("T5_FLAG"))
                this.companyInfo.T5_FLAG = row["T5_FLAG"].ToString();

            // Only an exact "T" turns the flag on. "t" or DBNull sets it to false, and a missing
            // column leaves it as it was.
            if (row.Table.Columns.Contains("INC_UNI")) {
                this.SYS_Unicode = row["INC_UNI"].ToString() == "T";
            }

            // Collects the names marked "=T" in AMT_POI_ZERO_STR. For example,
            // "CHK_POI_AMT=T;CHK_ACC=F;;CHK_MON=T" yields CHK_POI_AMT and CHK_MON. Empty entries,
            // entries without exactly one '=', and values other than a case-sensitive "T" are
            // ignored. Only Contains is used later, so a repeated name is harmless. Without the
            // column, the list stays empty and no CHK_ flag below is set.
            List<string> lzone = new List<string>();
            if (row.Table.Columns.Contains("AMT_POI_ZERO_STR")) {
                string[] str = row["AMT_POI_ZERO_STR"].ToString().Split(';');
                foreach (string item in str) {
                    if (!string.IsNullOrEmpty(item)) {
                        string[] s = item.Split('=');
                        if (s.Length == 2 && s[1] == "T") {
                            lzone.Add(s[0]);
                        }
                    }
                }
            }

            // Each system digit count defaults to 3 when its column is missing or DBNull. The CHK_
            // flags are only ever set to true here, so a fresh object's defaults stand otherwise.
            DecimalDigitsInfo.SysDecimalDigits sDigits = new DecimalDigitsInfo.SysDecimalDigits();
            if (row.Table.Columns.Contains("POI_AMT") && !(row["POI_AMT"] is DBNull))
                sDigits.POI_AMT = Convert.ToInt32(row["POI_AMT"]);
            else
                sDigits.POI_AMT = 3;
            if (lzone.Contains("CHK_POI_AMT"))
                sDigits.CHK_POI_AMT = true;

            if (row.Table.Columns.Contains("POI_QTY") && !(row["POI_QTY"] is DBNull))
                sDigits.POI_QTY = Convert.ToInt32(row["POI_QTY"]);
            else
                sDigits.POI_QTY = 3;
            if (lzone.Contains("CHK_POI_QTY"))
                sDigits.CHK_POI_QTY = true;

            if (row.Table.Columns.Contains("POI_TAX") && !(row["POI_TAX"] is DBNull))
                sDigits.POI_TAX = Convert.ToInt32(row["POI_TAX"]);
            else
                sDigits.POI_TAX = 3;
            if (lzone.Contains("CHK_POI_TAX"))
                sDigits.CHK_POI_TAX = true;

            if (row.Table.Columns.Contains("POI_UPR") && !(row["POI_UPR"] is DBNull))
                sDigits.POI_UPR = Convert.ToInt32(row["POI_UPR"]);
            else
                sDigits.POI_UPR = 3;
            if (lzone.Contains("CHK_POI_UPR"))
                sDigits.CHK_POI_UPR = true;

            if (row.Table.Columns.Contains("POI_WBA") && !(row["POI_WBA"] is DBNull))
                sDigits.POI_WBA = Convert.ToInt32(row["POI_WBA"]);
            else
                sDigits.POI_WBA = 3;
            if (lzone.Contains("CHK_POI_WBA"))
                sDigits.CHK_POI_WBA = true;

            if (row.Table.Columns.Contains("POI_SGT") && !(row["POI_SGT"] is DBNull))
                sDigits.POI_SGT = Convert.ToInt32(row["POI_SGT"]);
            else
                sDigits.POI_SGT = 3;
            if (lzone.Contains("CHK_POI_SGT"))
                sDigits.CHK_POI_SGT = true;
            
            // Attaches the fully built system digits; this must follow the lzone parse above,
            // since the flags depend on it.
            this.decimalDigitsInfo.System = sDigits;

            // The group digits read the same POI_*_GROUP columns as companyInfo did. Here DBNull
            // gives 3 instead of -1, and non-numeric text throws instead of giving -1.
            DecimalDigitsInfo.SysDecimalDigits sGroupDigits = new DecimalDigitsInfo.SysDecimalDigits();
            if (row.Table.Columns.Contains("POI_AMT_GROUP") && !(row["POI_AMT_GROUP"] is DBNull))
                sGroupDigits.POI_AMT = Convert.ToInt32(row["POI_AMT_GROUP"]);
            else
                sGroupDigits.POI_AMT = 3;
            if (row.Table.Columns.Contains("POI_QTY_GROUP") && !(row["POI_QTY_GROUP"] is DBNull))
                sGroupDigits.POI_QTY = Convert.ToInt32(row["POI_QTY_GROUP"]);
            else
                sGroupDigits.POI_QTY = 3;
            if (row.Table.Columns.Contains("POI_WBA_GROUP") && !(row["POI_WBA_GROUP"] is DBNull))
                sGroupDigits.POI_WBA = Convert.ToInt32(row["POI_WBA_GROUP"]);
            else
                sGroupDigits.POI_WBA = 3;
            this.decimalDigitsInfo.GroupSystem = sGroupDigits;

            // The braces only scope this block; rDigits is assigned to Report whichever branch
            // runs.
            DecimalDigitsInfo.ReportDecimalDigits rDigits = new DecimalDigitsInfo.ReportDecimalDigits();
            {
                // AMT_POI_STR holds at least nine semicolon-separated integers, in the order ACC,
                // INV, MON, FIX, MRP, WAG, MNG, TAX and POS, with an optional tenth for MTN. With
                // fewer than nine parts, nothing is set and the fresh object's own values remain.
                // A DBNull value becomes "", which splits into one part and falls into that case.
                // An empty part such as "2;;2" throws FormatException.
                if (row.Table.Columns.Contains("AMT_POI_STR")) {
                    string[] str = row["AMT_POI_STR"].ToString().Split(';');
                    if (str != null && str.Length >= 9) {
                        rDigits.ACC = Convert.ToInt32(str[0]);
                        if (lzone.Contains("CHK_ACC"))
                            rDigits.CHK_ACC = true;

                        rDigits.INV = Convert.ToInt32(str[1]);
                        if (lzone.Contains("CHK_INV"))
                            rDigits.CHK_INV = true;

                        rDigits.MON = Convert.ToInt32(str[2]);
                        if (lzone.Contains("CHK_MON"))
                            rDigits.CHK_MON = true;

                        rDigits.FIX = Convert.ToInt32(str[3]);
                        if (lzone.Contains("CHK_FIX"))
                            rDigits.CHK_FIX = true;

                        rDigits.MRP = Convert.ToInt32(str[4]);
                        if (lzone.Contains("CHK_MRP"))
                            rDigits.CHK_MRP = true;

                        rDigits.WAG = Convert.ToInt32(str[5]);
                        if (lzone.Contains("CHK_WAG"))
                            rDigits.CHK_WAG = true;

                        rDigits.MNG = Convert.ToInt32(str[6]);
                        if (lzone.Contains("CHK_MNG"))
                            rDigits.CHK_MNG = true;

                        rDigits.TAX = Convert.ToInt32(str[7]);
                        if (lzone.Contains("CHK_TAX"))
                            rDigits.CHK_TAX = true;

                        rDigits.POS = Convert.ToInt32(str[8]);
                        if (lzone.Contains("CHK_POS"))
                            rDigits.CHK_POS = true;

                        // For example, "2;2;0;2;3;2;2;2;2" has nine parts, so MTN falls back to 2,
                        // while a tenth part "4" would set MTN to 4.
                        rDigits.MTN = (str.Length > 9) ? Convert.ToInt32(str[9]) : 2;
                        if (lzone.Contains("CHK_MTN"))
                            rDigits.CHK_MTN = true;
                    }
                }
                else {
                    // Only a missing AMT_POI_STR column gives every report digit count 2. The CHK_
                    // flags are left untouched on this path.
                    rDigits.ACC = 2;
                    rDigits.INV = 2;
                    rDigits.MON = 2;
                    rDigits.FIX = 2;
                    rDigits.MRP = 2;
                    rDigits.WAG = 2;
                    rDigits.MNG = 2;
                    rDigits.TAX = 2;
                    rDigits.POS = 2;
                    rDigits.MTN = 2;
                }
                this.decimalDigitsInfo.Report = rDigits;
            }

            //获取MRP報表的數量精度
            DecimalDigitsInfo.MrpDecimalDigits mrp = new DecimalDigitsInfo.MrpDecimalDigits();
            // The MRP quantity digit count defaults to 3. Its flag comes from lzone like the
            // others.
            if (row.Table.Columns.Contains("POI_QTY_MRP") && !(row["POI_QTY_MRP"] is DBNull))
                mrp.POI_QTY_MRP = Convert.ToInt32(row["POI_QTY_MRP"]);
            else
                mrp.POI_QTY_MRP = 3;
            if (lzone.Contains("CHK_POI_QTY_MRP"))
                mrp.CHK_POI_QTY_MRP = true;
            this.decimalDigitsInfo.Mrp = mrp;


            // Unlike the digit counts, these lengths get no defaults: missing or DBNull columns
            // leave the new SysLength's own values. PRDNO1, PRDNO2 and PRDNO3 feed PRD_NO, SAL_NO
            // and WH_NO.
            CodingLengthInfo.SysLength sLen = new CodingLengthInfo.SysLength();

            if (row.Table.Columns.Contains("LEN_ACCNO") && !(row["LEN_ACCNO"] is DBNull))
                sLen.ACC_NO = Convert.ToInt32(row["LEN_ACCNO"]);

            if (row.Table.Columns.Contains("PRDNO1") && !(row["PRDNO1"] is DBNull))
                sLen.PRD_NO = Convert.ToInt32(row["PRDNO1"]);

            if (row.Table.Columns.Contains("PRDNO2") && !(row["PRDNO2"] is DBNull))
                sLen.SAL_NO = Convert.ToInt32(row["PRDNO2"]);

            if (row.Table.Columns.Contains("PRDNO3") && !(row["PRDNO3"] is DBNull))
                sLen.WH_NO = Convert.ToInt32(row["PRDNO3"]);

            if (row.Table.Columns.Contains("INPUTLEN_CUS") && !(row["INPUTLEN_CUS"] is DBNull))
                sLen.CUS_NO = Convert.ToInt32(row["INPUTLEN_CUS"]);

            this.codingLengthInfo.System = sLen;

            // The same LEN_* columns are read again below to override column widths.
            CodingLengthInfo.ReportLength rLen = new CodingLengthInfo.ReportLength();

            if (row.Table.Columns.Contains("LEN_PRDNO") && !(row["LEN_PRDNO"] is DBNull))
                rLen.PRD_NO = Convert.ToInt32(row["LEN_PRDNO"]);

            if (row.Table.Columns.Contains("LEN_PRDNM") && !(row["LEN_PRDNM"] is DBNull))
                rLen.PRD_NAME = Convert.ToInt32(row["LEN_PRDNM"]);

            if (row.Table.Columns.Contains("LEN_WH") && !(row["LEN_WH"] is DBNull))
                rLen.WH_NO = Convert.ToInt32(row["LEN_WH"]);

            if (row.Table.Columns.Contains("LEN_DEP") && !(row["LEN_DEP"] is DBNull))
                rLen.DEP = Convert.ToInt32(row["LEN_DEP"]);

            if (row.Table.Columns.Contains("LEN_AMT") && !(row["LEN_AMT"] is DBNull))
                rLen.AMT = Convert.ToInt32(row["LEN_AMT"]);

            if (row.Table.Columns.Contains("LEN_QTY") && !(row["LEN_QTY"] is DBNull))
                rLen.QTY = Convert.ToInt32(row["LEN_QTY"]);

            if (row.Table.Columns.Contains("LEN_TAX") && !(row["LEN_TAX"] is DBNull))
                rLen.TAX = Convert.ToInt32(row["LEN_TAX"]);

            if (row.Table.Columns.Contains("LEN_UPR") && !(row["LEN_UPR"] is DBNull))
                rLen.UPR = Convert.ToInt32(row["LEN_UPR"]);

            this.codingLengthInfo.Report = rLen;

            // Boolean system flags are true only for an exact "T". Any other text, including ""
            // from DBNull, gives false.
            if (row.Table.Columns.Contains("MARK_ID"))
                this.systemInfo.MARK_ID = (row["MARK_ID"].ToString().Equals("T"));

            if (row.Table.Columns.Contains("MARK_NAME"))
                this.systemInfo.MARK_NAME = row["MARK_NAME"].ToString();

            if (row.Table.Columns.Contains("WAG_TAX_NO"))
                this.systemInfo.WAG_TAX_NO = row["WAG_TAX_NO"].ToString();

            if (row.Table.Columns.Contains("UP_KND"))
                this.systemInfo.UP_KND = row["UP_KND"].ToString();

            if (row.Table.Columns.Contains("CHK_MARK"))
                this.systemInfo.CHK_MARK = (row["CHK_MARK"].ToString().Equals("T"));

            if (row.Table.Columns.Contains("CHK_DRP1"))
                this.systemInfo.CHK_DRP1 = (row["CHK_DRP1"].ToString().Equals("T"));

            if (row.Table.Columns.Contains("CHK_DRP2"))
                this.systemInfo.CHK_DRP2 = (row["CHK_DRP2"].ToString().Equals("T"));

            if (row.Table.Columns.Contains("CHK_DRP3"))
                this.systemInfo.CHK_DRP3 = (row["CHK_DRP3"].ToString().Equals("T"));

            if (row.Table.Columns.Contains("CHK_BILTYPE"))
                this.systemInfo.CHK_BILTYPE = (row["CHK_BILTYPE"].ToString().Equals("T"));

            if (row.Table.Columns.Contains("BATNOF8"))
                this.systemInfo.BATNOF8 = (row["BATNOF8"].ToString().Equals("T"));

            if (row.Table.Columns.Contains("CHECK_DEP"))
                this.systemInfo.CHECK_DEP = (row["CHECK_DEP"].ToString().Equals("T"));

            if (row.Table.Columns.Contains("DEP_CHK"))
                this.systemInfo.DEP_CHK = (row["DEP_CHK"].ToString().Equals("T"));

            if (row.Table.Columns.Contains("SELTAX"))
                this.systemInfo.SELTAX = row["SELTAX"].ToString();

            if (row.Table.Columns.Contains("WH_CUS"))
                this.systemInfo.WH_CUS = row["WH_CUS"].ToString();

            // A missing or DBNull PS1_TAX becomes zero.
            if (row.Table.Columns.Contains("PS1_TAX") && !(row["PS1_TAX"] is DBNull))
                this.systemInfo.PS1_TAX = Convert.ToDecimal(row["PS1_TAX"]);
            else
                this.systemInfo.PS1_TAX = new decimal(0);

            // DBNull becomes DateTime.MinValue as the "no date" value; a missing column leaves
            // OPEN_DAT unchanged.
            if (row.Table.Columns.Contains("OPEN_DAT"))
            {
                if (row["OPEN_DAT"] is DBNull)
                    this.systemInfo.OPEN_DAT = DateTime.MinValue;
                else
                    this.systemInfo.OPEN_DAT = Convert.ToDateTime(row["OPEN_DAT"]);
            }
            if (row.Table.Columns.Contains("GET_BOM"))
                this.systemInfo.GET_BOM = Convert.ToString(row["GET_BOM"]);
            // Convert.ToString turns DBNull into an empty string. No "1" default applies here,
            // unlike the companyInfo copy.
            if (row.Table.Columns.Contains("CHK_CST_STD"))
                this.systemInfo.CHK_CST_STD = Convert.ToString(row["CHK_CST_STD"]);

            if (row.Table.Columns.Contains("CHK_BARCODE"))
                this.systemInfo.CHK_BARCODE = Convert.ToString(row["CHK_BARCODE"]);
            if (row.Table.Columns.Contains("CHKTAX_IDDIFF"))
                this.systemInfo.CHKTAX_IDDIFF = row["CHKTAX_IDDIFF"].ToString();
            if (row.Table.Columns.Contains("KC_FW"))
                this.systemInfo.KC_FW = (row["KC_FW"].ToString().Equals("T"));
            if (row.Table.Columns.Contains("KC_LS"))
                this.systemInfo.KC_LS = (row["KC_LS"].ToString().Equals("T"));
            if (row.Table.Columns.Contains("TZ_SPLIT"))
                this.systemInfo.TZ_SPLIT = row["TZ_SPLIT"].ToString();

            // Every closing-date block below follows the same rule: DBNull gives
            // DateTime.MinValue, a real value is converted with Convert.ToDateTime, and a missing
            // column leaves the previous date.
            if (row.Table.Columns.Contains("CLS_ACC"))
            {
                if (row["CLS_ACC"] is DBNull)
                    this.closeAccountDateInfo.CLS_ACC = DateTime.MinValue;
                else
                    this.closeAccountDateInfo.CLS_ACC = Convert.ToDateTime(row["CLS_ACC"]);
            }
            if (row.Table.Columns.Contains("CLS_APT"))
            {
                if (row["CLS_APT"] is DBNull)
                    this.closeAccountDateInfo.CLS_APT = DateTime.MinValue;
                else
                    this.closeAccountDateInfo.CLS_APT = Convert.ToDateTime(row["CLS_APT"]);
            }
            if (row.Table.Columns.Contains("CLS_FIX"))
            {
                if (row["CLS_FIX"] is DBNull)
                    this.closeAccountDateInfo.CLS_FIX = DateTime.MinValue;
                else
                    this.closeAccountDateInfo.CLS_FIX = Convert.ToDateTime(row["CLS_FIX"]);
            }
            if (row.Table.Columns.Contains("CLS_WAG"))
            {
                if (row["CLS_WAG"] is DBNull)
                    this.closeAccountDateInfo.CLS_WAG = DateTime.MinValue;
                else
                    this.closeAccountDateInfo.CLS_WAG = Convert.ToDateTime(row["CLS_WAG"]);
            }
            if (row.Table.Columns.Contains("CLS_INV"))
            {
                if (row["CLS_INV"] is DBNull)
                    this.closeAccountDateInfo.CLS_INV = DateTime.MinValue;
                else
                    this.closeAccountDateInfo.CLS_INV = Convert.ToDateTime(row["CLS_INV"]);
            }
            // The POS closing date follows the same DBNull-to-MinValue rule as the blocks before
            // it.
            if (row.Table.Columns.Contains("CLS_POS"))
            {
                if (row["CLS_POS"] is DBNull)
                    this.closeAccountDateInfo.CLS_POS = DateTime.MinValue;
                else
                    this.closeAccountDateInfo.CLS_POS = Convert.ToDateTime(row["CLS_POS"]);

            }
            if (row.Table.Columns.Contains("CLS_MON"))
            {
                if (row["CLS_MON"] is DBNull)
                    this.closeAccountDateInfo.CLS_MON = DateTime.MinValue;
                else
                    this.closeAccountDateInfo.CLS_MON = Convert.ToDateTime(row["CLS_MON"]);
            }
            if (row.Table.Columns.Contains("CLS_RECV"))
            {
                if (row["CLS_RECV"] is DBNull)
                    this.closeAccountDateInfo.CLS_RECV = DateTime.MinValue;
                else
                    this.closeAccountDateInfo.CLS_RECV = Convert.ToDateTime(row["CLS_RECV"]);
            }
            if (row.Table.Columns.Contains("CLS_PAY"))
            {
                if (row["CLS_PAY"] is DBNull)
                    this.closeAccountDateInfo.CLS_PAY = DateTime.MinValue;
                else
                    this.closeAccountDateInfo.CLS_PAY = Convert.ToDateTime(row["CLS_PAY"]);
            }
            if (row.Table.Columns.Contains("CLS_MNU"))
            {
                if (row["CLS_MNU"] is DBNull)
                    this.closeAccountDateInfo.CLS_MNU = DateTime.MinValue;
                else
                    this.closeAccountDateInfo.CLS_MNU = Convert.ToDateTime(row["CLS_MNU"]);
            }
            if (row.Table.Columns.Contains("CLS_PRD"))
            {
                if (row["CLS_PRD"] is DBNull)
                    this.closeAccountDateInfo.CLS_PRD = DateTime.MinValue;
                else
                    this.closeAccountDateInfo.CLS_PRD = Convert.ToDateTime(row["CLS_PRD"]);
            }
            if (row.Table.Columns.Contains("CLS_TRD"))
            {
                if (row["CLS_TRD"] is DBNull)
                    this.closeAccountDateInfo.CLS_TRD = DateTime.MinValue;
                else
                    this.closeAccountDateInfo.CLS_TRD = Convert.ToDateTime(row["CLS_TRD"]);
            }
            // The cost closing date follows the same rule; code comparing against
            // DateTime.MinValue treats it as not yet closed.
            if (row.Table.Columns.Contains("CLS_CST"))
            {
                if (row["CLS_CST"] is DBNull)
                    this.closeAccountDateInfo.CLS_CST = DateTime.MinValue;
                else
                    this.closeAccountDateInfo.CLS_CST = Convert.ToDateTime(row["CLS_CST"]);
            }
            if (row.Table.Columns.Contains("CLS_ADD"))
            {
                if (row["CLS_ADD"] is DBNull)
                    this.closeAccountDateInfo.CLS_ADD = DateTime.MinValue;
                else
                    this.closeAccountDateInfo.CLS_ADD = Convert.ToDateTime(row["CLS_ADD"]);
            }
            if (row.Table.Columns.Contains("CLS_REG"))
            {
                if (row["CLS_REG"] is DBNull)
                    this.closeAccountDateInfo.CLS_REG = DateTime.MinValue;
                else
                    this.closeAccountDateInfo.CLS_REG = Convert.ToDateTime(row["CLS_REG"]);
            }
            if (row.Table.Columns.Contains("CLS_TAX"))
            {
                if (row["CLS_TAX"] is DBNull)
                    this.closeAccountDateInfo.CLS_TAX = DateTime.MinValue;
                else
                    this.closeAccountDateInfo.CLS_TAX = Convert.ToDateTime(row["CLS_TAX"]);
            }
            if (row.Table.Columns.Contains("CLS_FIN"))
            {
                if (row["CLS_FIN"] is DBNull)
                    this.closeAccountDateInfo.CLS_FIN = DateTime.MinValue;
                else
                    this.closeAccountDateInfo.CLS_FIN = Convert.ToDateTime(row["CLS_FIN"]);
            }
            if (row.Table.Columns.Contains("CLS_CAS"))
            {
                if (row["CLS_CAS"] is DBNull)
                    this.closeAccountDateInfo.CLS_CAS = DateTime.MinValue;
                else
                    this.closeAccountDateInfo.CLS_CAS = Convert.ToDateTime(row["CLS_CAS"]);
            }
            if (row.Table.Columns.Contains("CLS_SOPO"))
            {
                if (row["CLS_SOPO"] is DBNull)
                    this.closeAccountDateInfo.CLS_SOPO = DateTime.MinValue;
                else
                    this.closeAccountDateInfo.CLS_SOPO = Convert.ToDateTime(row["CLS_SOPO"]);
            }
            if (row.Table.Columns.Contains("CLS_MOJ"))
            {
                if (row["CLS_MOJ"] is DBNull)
                    this.closeAccountDateInfo.CLS_MOJ = DateTime.MinValue;
                else
                    this.closeAccountDateInfo.CLS_MOJ = Convert.ToDateTime(row["CLS_MOJ"]);
            }
            if (row.Table.Columns.Contains("CLS_SEB"))
            {
                if (row["CLS_SEB"] is DBNull)
                    this.closeAccountDateInfo.CLS_SEB = DateTime.MinValue;
                else
                    this.closeAccountDateInfo.CLS_SEB = Convert.ToDateTime(row["CLS_SEB"]);
            }
            if (row.Table.Columns.Contains("CLS_MRP"))
            {
                if (row["CLS_MRP"] is DBNull)
                    this.closeAccountDateInfo.CLS_MRP = DateTime.MinValue;
                else
                    this.closeAccountDateInfo.CLS_MRP = Convert.ToDateTime(row["CLS_MRP"]);
            }

            // A new VoucherInfo means every voucher setting without a column in this row falls
            // back to VoucherInfo's own defaults.
            this.voucherInfo = new VoucherInfo();
            if (row.Table.Columns.Contains("SUBONLINE"))
            {
                this.voucherInfo.SubOnLine = row["SUBONLINE"].ToString();
                // SUBONLINE is kept as raw text and also split into per-position flags for each
                // bill type by SetVoucherContext.
                this.SetVoucherContext(this.voucherInfo.GenVoh, row["SUBONLINE"].ToString());
            }
            if (row.Table.Columns.Contains("CHK_VOHID"))
            {
                this.voucherInfo.Chk_VOHID = row["CHK_VOHID"].ToString();
                this.SetVoucherContext(this.voucherInfo.CheckVohId, row["CHK_VOHID"].ToString());
            }
            if (row.Table.Columns.Contains("ARE_TAX"))
            {
                // The ARE_TAX text, already stored in companyInfo, is reused as the position flag
                // string for CheckVohRem.
                this.SetVoucherContext(this.voucherInfo.CheckVohRem, row["ARE_TAX"].ToString());
            }
            if (row.Table.Columns.Contains("GROUPVOHONLINE"))
            {
                this.voucherInfo.GroupVohOnLine = row["GROUPVOHONLINE"].ToString();
                this.SetVoucherContext(this.voucherInfo.GenVohByAccDep, row["GROUPVOHONLINE"].ToString());
            }
            // These voucher booleans are true only for an exact "T".
            if (row.Table.Columns.Contains("VOH_POS"))
                this.voucherInfo.VOH_POS = row["VOH_POS"].ToString() == "T";
            if (row.Table.Columns.Contains("BAT_CHK"))
                this.voucherInfo.BAT_CHK = row["BAT_CHK"].ToString() == "T";
            if (row.Table.Columns.Contains("CHK_UNSH_VOH"))
                this.voucherInfo.CHK_UNSH_VOH = row["CHK_UNSH_VOH"].ToString() == "T";
            if (row.Table.Columns.Contains("CHK_BATACC"))
                this.voucherInfo.CHK_BATACC = row["CHK_BATACC"].ToString() == "T";
            if (row.Table.Columns.Contains("SW_CST"))
                this.voucherInfo.SW_CST = row["SW_CST"].ToString() == "T";
            if (row.Table.Columns.Contains("CHKVOHBYDEP"))
                this.voucherInfo.ChkVohByDep = row["CHKVOHBYDEP"].ToString() == "T";
            if (row.Table.Columns.Contains("VOH_ARP_DAT"))
                this.voucherInfo.Voh_Arp_Dat = row["VOH_ARP_DAT"].ToString();

            if (row.Table.Columns.Contains("VOH_BACC_DEPTYPE"))
                this.voucherInfo.Voh_Bacc_DepType = row["VOH_BACC_DEPTYPE"].ToString();

            // Column widths start from fixed defaults, then some are overridden from LEN_* columns
            // further down.
            this.columnWidthInfo = new ColumnWidthInfo();

            this.columnWidthInfo.COMMON.BIL_NO = 15;
            this.columnWidthInfo.COMMON.AMT = 12;
            this.columnWidthInfo.COMMON.AMT_LONG = 16;
            this.columnWidthInfo.COMMON.AMTN = 12;
            this.columnWidthInfo.COMMON.AMTN_LONG = 16;
            this.columnWidthInfo.COMMON.QTY = 12;
            this.columnWidthInfo.COMMON.TAX = 12;
            this.columnWidthInfo.COMMON.TAX_RTO = 8;
            this.columnWidthInfo.COMMON.UP = 12;
            this.columnWidthInfo.COMMON.REM = 20;
            this.columnWidthInfo.COMMON.DIS_CNT = 10;
            this.columnWidthInfo.COMMON.DATE = 12;
            this.columnWidthInfo.COMMON.DATETIME = 19;
            this.columnWidthInfo.COMMON.EXC_RTO = 8;

            this.columnWidthInfo.ACCN.ACC_NO = 12;
            this.columnWidthInfo.ACCN.NAME = 16;
            this.columnWidthInfo.AREA.ARE_NO = 12;
            this.columnWidthInfo.AREA.NAME = 16;
            this.columnWidthInfo.BACC.BACC_NO = 12;
            this.columnWidthInfo.BACC.NAME = 16;
            this.columnWidthInfo.BAT_NO.BAT_NO = 12;
            this.columnWidthInfo.BAT_NO.NAME = 16;
            this.columnWidthInfo.BIL_SPC.SPC_NO = 10;
            this.columnWidthInfo.BIL_SPC.NAME = 16;
            this.columnWidthInfo.CUR_ID.CUR_ID = 12;
            this.columnWidthInfo.CUR_ID.NAME = 16;
            this.columnWidthInfo.CUST.CUS_NO = 12;
            this.columnWidthInfo.CUST.NAME = 16;
            this.columnWidthInfo.CUST.SNM = 14;
            this.columnWidthInfo.DEPT.DEP_NO = 12;
            this.columnWidthInfo.DEPT.NAME = 16;
            this.columnWidthInfo.INDX.IDX_NO = 12;
            this.columnWidthInfo.INDX.NAME = 16;
            this.columnWidthInfo.INV_NO.INV_NO = 12;
            this.columnWidthInfo.PRDT.PRD_NO = 12;
            this.columnWidthInfo.PRDT.NAME = 16;
            this.columnWidthInfo.PRDT.NAME_ENG = 16;
            this.columnWidthInfo.PRDT.SNM = 15;
            this.columnWidthInfo.PRDT.SPC = 15;
            this.columnWidthInfo.PSWD.USR = 12;
            this.columnWidthInfo.PSWD.NAME = 16;
            this.columnWidthInfo.SALM.SAL_NO = 12;
            this.columnWidthInfo.SALM.NAME = 16;
            this.columnWidthInfo.WH.WH_NO = 12;
            this.columnWidthInfo.WH.NAME = 16;

            // Generic widths for ordinary and long text columns.
            this.columnWidthInfo.COMMON.Normal = 16;
            this.columnWidthInfo.COMMON.Long = 50;

            // An override applies only to non-empty text, so DBNull (which gives "") keeps the
            // default. For example, LEN_QTY 14 makes COMMON.QTY 14, while DBNull leaves 12.
            // Non-numeric text throws FormatException.
            if (row.Table.Columns.Contains("LEN_UPR") && !string.IsNullOrEmpty(row["LEN_UPR"].ToString()))
                this.columnWidthInfo.COMMON.UP = Convert.ToInt32(row["LEN_UPR"]);
            if (row.Table.Columns.Contains("LEN_QTY") && !string.IsNullOrEmpty(row["LEN_QTY"].ToString()))
                this.columnWidthInfo.COMMON.QTY = Convert.ToInt32(row["LEN_QTY"]);
            if (row.Table.Columns.Contains("LEN_AMT") && !string.IsNullOrEmpty(row["LEN_AMT"].ToString()))
                this.columnWidthInfo.COMMON.AMT = Convert.ToInt32(row["LEN_AMT"]);
            if (row.Table.Columns.Contains("LEN_TAX") && !string.IsNullOrEmpty(row["LEN_TAX"].ToString()))
                this.columnWidthInfo.COMMON.TAX = Convert.ToInt32(row["LEN_TAX"]);
            if (row.Table.Columns.Contains("LEN_PRDNO") && !string.IsNullOrEmpty(row["LEN_PRDNO"].ToString()))
                this.columnWidthInfo.PRDT.PRD_NO = Convert.ToInt32(row["LEN_PRDNO"]);
            if (row.Table.Columns.Contains("LEN_PRDNM") && !string.IsNullOrEmpty(row["LEN_PRDNM"].ToString()))
                this.columnWidthInfo.PRDT.NAME = Convert.ToInt32(row["LEN_PRDNM"]);
            if (row.Table.Columns.Contains("LEN_ACCNO") && !string.IsNullOrEmpty(row["LEN_ACCNO"].ToString()))
                this.columnWidthInfo.ACCN.ACC_NO = Convert.ToInt32(row["LEN_ACCNO"]);
            if (row.Table.Columns.Contains("LEN_DEP") && !string.IsNullOrEmpty(row["LEN_DEP"].ToString()))
                this.columnWidthInfo.DEPT.DEP_NO = Convert.ToInt32(row["LEN_DEP"]);
            if (row.Table.Columns.Contains("LEN_WH") && !string.IsNullOrEmpty(row["LEN_WH"].ToString()))
                this.columnWidthInfo.WH.WH_NO = Convert.ToInt32(row["LEN_WH"]);

            #region sql+ 原始碼  授權 +Function5
            // The DataSet part runs only when a DataSet is given, and it replaces both hashtables.
            if (ds != null)
            {
                drp_PROP = new Hashtable();
                // The DRP_PROP table is required here: if it is absent, the name lookup yields
                // null and reading Rows throws. Hashtable.Add also throws ArgumentException on a
                // repeated ITEM.
                foreach (DataRow r in ds.Tables["DRP_PROP"].Rows)
                {
                    drp_PROP.Add(r["ITEM"].ToString(), r["VALUE"].ToString());
                }
                // SPC_COMP is optional. Without it, the hashtable stays empty.
                spc_Comp = new Hashtable();
                if (ds.Tables.Contains("SPC_COMP"))
                {
                    foreach (DataRow r in ds.Tables["SPC_COMP"].Rows)
                    {
                        spc_Comp[r["CTRL_ID"].ToString()] = r["SPC_ID"].ToString();
                    }
                }
                // Both values are static, so they apply to every CompInfo. A missing property
                // leaves whatever an earlier Import stored.
                if (ds.ExtendedProperties["CASE_ID"] != null)
                    CaseID = ds.ExtendedProperties["CASE_ID"].ToString();
                if (ds.ExtendedProperties["SECRET_KEY"] != null)
                    SecretKey = ds.ExtendedProperties["SECRET_KEY"].ToString();
            }
            #endregion
            #region SQL 原始碼  授權  for function6

            if (ds != null)
            {
                // ii is reused for both parses. Precision and scale must fit a byte (0–255): "300"
                // or "abc" fails TryParse and gives the default. Precision defaults to 22 and
                // scale to 8, and both are static settings on DecimalDigitsInfo.
                byte ii = 0;
                //处理精度
                if (ds.ExtendedProperties["NUMERIC_PRECISION"] != null)
                {
                    if (byte.TryParse(ds.ExtendedProperties["NUMERIC_PRECISION"].ToString(), out ii))
                        DecimalDigitsInfo.NumericPrecision = ii;
                    else
                        DecimalDigitsInfo.NumericPrecision = 22;
                }
                else
                    DecimalDigitsInfo.NumericPrecision = 22;
                //处理有效位数
                if (ds.ExtendedProperties["NUMERIC_SCALE"] != null)
                {
                    if (byte.TryParse(ds.ExtendedProperties["NUMERIC_SCALE"].ToString(), out ii))
                        DecimalDigitsInfo.NumericScale = ii;
                    else
                        DecimalDigitsInfo.NumericScale = 8;
                }
                else
                    DecimalDigitsInfo.NumericScale = 8;

                // Convert.ToBoolean accepts a bool or the text "True"/"False" in any case, and
                // throws on other text. The static flag on PriratecDataSet is left unchanged when
                // the property is absent.
                if (ds.ExtendedProperties["ENABLE_BINARY_FORMAT"] != null)
                {
                    PriratecDataSet.EnableBinaryFormat = Convert.ToBoolean(ds.ExtendedProperties["ENABLE_BINARY_FORMAT"]);
                }
            }

            #endregion
        }

        /// <summary>
        /// Despite its name, returns a short. Convert.ToString turns null or DBNull into "", which
        /// fails to parse, so these give -1. So do non-numeric text and values outside
        /// -32768..32767; for example, "12" gives 12 and "40000" gives -1.
        /// </summary>
        public short Convert2Int(object value)
        {
            short i = -1;
            // TryParse sets i to 0 on failure, so it must be reset to get the -1 fallback.
            if (!short.TryParse(Convert.ToString(value), out i))
                i = -1;
            return i;
        }
        /// <summary>
        /// Maps a positional flag string onto the 28 bill-type flags, using positions 0 to 27 in
        /// this fixed order. For example, "TFT" sets SOPO and SA to true and PC to false. Every
        /// later flag is false because the string is too short to reach it.
        /// </summary>
        private void SetVoucherContext(VoucherInfo.BillType billType, string s)
        {
            billType.SOPO = SetVoucherContextValue(s, 0, 'T');
            billType.PC = SetVoucherContextValue(s, 1, 'T');
            billType.SA = SetVoucherContextValue(s, 2, 'T');
            billType.BN = SetVoucherContextValue(s, 3, 'T');
            billType.IO = SetVoucherContextValue(s, 4, 'T');
            billType.IJ = SetVoucherContextValue(s, 5, 'T');
            billType.RT = SetVoucherContextValue(s, 6, 'T');
            billType.PT = SetVoucherContextValue(s, 7, 'T');
            billType.CHK = SetVoucherContextValue(s, 8, 'T');
            billType.BACC = SetVoucherContextValue(s, 9, 'T');
            billType.EXP = SetVoucherContextValue(s, 10, 'T');
            billType.FIX = SetVoucherContextValue(s, 11, 'T');
            billType.WAG = SetVoucherContextValue(s, 12, 'T');
            billType.MBMD = SetVoucherContextValue(s, 13, 'T');
            billType.TW = SetVoucherContextValue(s, 14, 'T');
            billType.TAX = SetVoucherContextValue(s, 15, 'T');
            billType.ML = SetVoucherContextValue(s, 16, 'T');
            billType.MM = SetVoucherContextValue(s, 17, 'T');
            billType.MC = SetVoucherContextValue(s, 18, 'T');
            billType.SA_INVOICE = SetVoucherContextValue(s, 19, 'T');
            billType.FF = SetVoucherContextValue(s, 20, 'T');
            billType.PC_INVOICE = SetVoucherContextValue(s, 21, 'T');
            billType.ZG = SetVoucherContextValue(s, 22, 'T');
            billType.MOD = SetVoucherContextValue(s, 23, 'T');
            billType.SEB = SetVoucherContextValue(s, 24, 'T');
            billType.JK = SetVoucherContextValue(s, 25, 'T');
            billType.CV = SetVoucherContextValue(s, 26, 'T');
            billType.MTN = SetVoucherContextValue(s, 27, 'T');

        }

        /// <summary>
        /// The bound uses the trimmed length, but the character is read from the untrimmed string.
        /// For example, "FT  " reads positions 0 and 1 only, so PC becomes true and positions 2 and
        /// beyond are false. A leading blank shifts the flags: " T" reads only position 0, a space,
        /// so every flag comes out false.
        /// </summary>
        private bool SetVoucherContextValue(string s, int start, char compareChar)
        {
            bool b = false;
            if (s.Trim().Length > start)
                b = (s[start] == compareChar);
            return b;
        }

    } // end CompInfo
} // end Priratec.Common.CommonVar
