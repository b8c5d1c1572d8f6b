/*
 * Builds work documents for one order and supplies the helpers that step needs: typed readers for
 * a keyed parameter table, a time-unit conversion, Win32 declarations for a window's system menu,
 * and thin wrappers that pack an operation name and its arguments into a dictionary for the remote
 * services MrpABA.rem and Mrpcond.rem. GenTz_NO ties these together. It loads an order's header
 * (MF_MO) and body (TF_MO), reads its options from the parameter table, and asks MrpABA.rem for a
 * dated process schedule. For each scheduled process it builds and saves either a TZ document or a
 * TW document, with lines copied from the order body. Once the loop is done it sends an
 * UPDATE_BUILD_BIL call for the order.
 */
using Priratec.Common.Utility;
using Priratec.Common.CommonVar;
using System;
using System.Data;
using Priratec.RemotingManagement;
using Priratec.RemotingManagement.Data;
using Priratec.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Priratec.Global;
namespace Priratec.Windows.Forms
{
    public partial class MrpComm
    {
        /// <summary>
        /// Flag value for RemoveMenu's uFlags; under Win32 it makes uPosition a zero-based item
        /// index rather than a command identifier.
        /// </summary>
        private const int MF_BYPOSITION = 0x400;

        //--------轉換函數-------

        /// <summary>
        /// 轉換成整數型
        /// </summary>
        /// <param name="value">object</param>
        /// <returns></returns>
        public static int AsInteger(object value)
        {
            // Returns 0 for DBNull, null, empty text, or text that int.TryParse rejects.
            // Convert.ToString(null) yields an empty string, so null never reaches the parse.
            // Example: "42" gives 42, while "12.5", "abc" and a boxed long above int.MaxValue all
            // give 0 because their text does not parse as an int.
            int iReturn = 0;
            if (value == DBNull.Value) return iReturn;

            int result = 0;
            if (!string.IsNullOrEmpty(Convert.ToString(value)) && !int.TryParse(Convert.ToString(value), out result))
            {
                result = 0;
            }
            iReturn = result;
            return iReturn;
        }


        //禁用X關閉按鈕函數------start
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]//系統
        public static extern int GetSystemDefaultLangID();
        /// <summary>
        /// Kernel32 locale queries for the system's default language ID, default locale ID and OEM
        /// code page; none of them takes arguments.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        public static extern int GetSystemDefaultLCID();
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        public static extern int GetOEMCP();
        /// <summary>
        /// GetSystemMenu with bRevert false returns the handle of a window's system menu.
        /// GetMenuItemCount and RemoveMenu with MF_BYPOSITION then let a caller remove an item by a
        /// position derived from the item count.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll", SetLastError = true)]

        public static extern System.IntPtr GetSystemMenu(System.IntPtr hwnd, bool bRevert);
        [System.Runtime.InteropServices.DllImport("User32.dll", SetLastError = true)]
        public static extern int GetMenuItemCount(System.IntPtr hMenu);
        [System.Runtime.InteropServices.DllImport("User32.dll", SetLastError = true)]
        public static extern int RemoveMenu(
    System.IntPtr hMenu,
    int uPosition,
    int uFlags
);
        //禁用X關閉按鈕函數------end

        #region 取得屬性值(代號/布林/字串/時間)

        /// <summary>
        /// 取得整數型代號屬性值
        /// </summary>
        /// <param name="propertyname">屬性代號</param>
        /// <param name="dtparam">條件資料來源</param>
        /// <returns>整數</returns>
        public static int GetPropertyInt(string propertyname, DataTable dtparam)
        {
            // Upper-cases the name and looks it up through the table's primary key, so dtparam
            // needs a single-column primary key or Rows.Find throws. The value column goes through
            // AsInteger, so a missing row and a non-integer value both give 0.
            int propertyint = 0;
            propertyname = propertyname.ToUpper();

            DataRow dr = dtparam.Rows.Find(new object[] { propertyname });
            if (dr != null)
            {
                propertyint = AsInteger(dr["value"]);
            }

            return propertyint;
        }

        /// <summary>
        /// 取得decimal代號屬性值
        /// </summary>
        /// <param name="propertyname"></param>
        /// <param name="dtparam"></param>
        /// <returns></returns>
        public static decimal GetPropertydecimal(string propertyname, DataTable dtparam)
        {
            // Uses the same keyed lookup as GetPropertyInt. A missing row gives 0m; otherwise
            // Convert2Decimal decides the result from the value column.
            decimal dret = 0m;
            propertyname = propertyname.ToUpper();

            DataRow dr = dtparam.Rows.Find(new object[] { propertyname });
            if (dr != null)
            {
                dret = Convert2Decimal(dr["value"]);
            }

            return dret;
        }


        /// <summary>
        /// 判斷參數設定為是否啟用
        /// </summary>
        /// <param name="propertyname">屬性代號</param>
        /// <param name="dtparam">資料來源</param>
        /// <returns>true為啟用/false為不啟用</returns>
        public static bool GetPropertyBool(string propertyname, DataTable dtparam)
        {
            // Only the exact text "T" counts as enabled. A missing row, lower-case "t", "Y" or an
            // empty value all give false.
            bool propertybool = false;
            propertyname = propertyname.ToUpper();

            DataRow dr = dtparam.Rows.Find(new object[] { propertyname });
            if (dr != null && dr["value"].ToString().Equals("T"))
            {
                propertybool = true;
            }

            return propertybool;
        }


        /// <summary>
        /// 取得屬性代號的值
        /// </summary>
        /// <param name="propertyname">屬性代號</param>
        /// <param name="dtparam">條件資料來源</param>
        /// <returns>傳回值</returns>
        public static string GetProperty(string propertyname, DataTable dtparam)
        {
            // A missing row and an empty value both give string.Empty, so callers can compare the
            // result against option codes such as "0" without checking for null.
            string property = string.Empty;
            propertyname = propertyname.ToUpper();

            DataRow dr = dtparam.Rows.Find(new object[] { propertyname });
            if (dr != null && dr["value"].ToString().Length > 0)
            {
                property = dr["value"].ToString();
            }

            return property;
        }


        /// <summary>
        /// 取得時間的指定參數值
        /// </summary>
        /// <param name="propertyname">屬性代號</param>
        /// <param name="dtparam">條件資料來源</param>
        /// <returns>日期時間</returns>
        public static DateTime GetPropertyDatetime(string propertyname, DataTable dtparam)
        {
            // Defaults to the current local time when the row is missing or its value is empty.
            // Otherwise Convert.ToDateTime parses the value with the current culture and throws on
            // text it cannot read.
            DateTime propertydatetime = DateTime.Now;
            propertyname = propertyname.ToUpper();
                        
            DataRow dr = dtparam.Rows.Find(new object[] { propertyname });
            if (dr != null && dr["value"].ToString().Length >0 )
            {
                propertydatetime = Convert.ToDateTime(dr["value"]);
            }

            return propertydatetime;
        }
        #endregion
        
        public static PriratecDataSet CalcEndOrStaDD(string rPRD_NO, string rID_NO, string ID, string rDEP, string TblID, decimal rQTY, DateTime rSTA_DD, decimal rDIFF)
        {
            // The first entry carries the operation name with an empty value, and the rest are
            // named arguments; every service wrapper in this class follows this pattern. GenTz_NO
            // passes ID "STA" with the order's end date or "END" with its start date, and then
            // reads the ZCTEMP table from the returned set.
            Dictionary<string, object> _oParam = new Dictionary<string, object>();
            _oParam.Add("CalcEndOrStaDD", "");
            _oParam.Add("PRD_NO", rPRD_NO);
            _oParam.Add("ID_NO", rID_NO);
            _oParam.Add("ID", ID);
            _oParam.Add("DEP", rDEP);
            _oParam.Add("TBLID", TblID);
            _oParam.Add("QTY", rQTY);
            _oParam.Add("STA_DD", rSTA_DD);
            _oParam.Add("DIFF", rDIFF);
            PriratecDataSet _re = CDataSetDataManager.GetDataSet("MrpABA.rem", _oParam);
            return _re;
        }

        /// <summary>
        /// Unit_Time解決秒 分 時運算問題
        /// </summary>
        /// <param name="rTime">0.0</param>
        /// <param name="OldUnit">1</param>
        /// <param name="NewUnit">1</param>
        /// <returns></returns>
        public static decimal Unit_Time(decimal rTime, string OldUnit, string NewUnit)
        {
            // Converts a duration by going through seconds. Code '1' scales by 3600, '2' by 60 and
            // '3' by 1, and any other first character is treated like '1'. Only the first
            // character of each code is read. Example: Unit_Time(25, "2", "1") gives 25 × 60 =
            // 1500 seconds, then 1500 / 3600 ≈ 0.4167.
            string strOldUnit;
            decimal rReturn = rTime;
            List<char> Units = new List<char>() { '1', '2', '3' };

            // An empty OldUnit is read as "1" here, which keeps the switch below from indexing
            // into an empty string. A value starting with '1' also maps to "1"; any other value
            // passes through to the switch unchanged.
            if (OldUnit == "" || Units.IndexOf(OldUnit[0]) == 0)
            {
                strOldUnit = "1";
            }
            else
            {
                strOldUnit = OldUnit;
                if (strOldUnit == "")
                {
                    strOldUnit = "1";
                }
            }

            switch (strOldUnit[0])
            {
                case '1':
                    rReturn = rTime * 3600;
                    break;
                case '2':
                    rReturn = rTime * 60;
                    break;
                case '3':
                    rReturn = rTime;
                    break;
                default:
                    rReturn = rTime * 3600;
                    break;
            }

            // NewUnit has no empty check, so it must hold at least one character or this index
            // throws.
            switch (NewUnit[0])
            {
                case '1':
                    rReturn = rReturn / 3600;
                    break;
                case '2':
                    rReturn = rReturn / 60;
                    break;
                case '3':
                    rReturn = rReturn / 1;
                    break;
                default:
                    rReturn = rReturn / 3600;
                    break;
            }
            return rReturn;
        }
        public static string GetDepCus(string rZC_NO, string rBOM_NO, string ID)
        {
            // Asks MrpABA.rem for a single string about process ZC_NO within BOM_NO. GenTz_NO
            // passes ID "DEP" to fill the DEP_UP and DEP_DOWN fields and "CUS" to fill CUS_UP and
            // CUS_DOWN, keyed by a process's up and down codes.
            string rReturn = "";
            
            Dictionary<string, object> _oParam = new Dictionary<string, object>();
            _oParam.Add("GetDepCus", "");
            _oParam.Add("ZC_NO", rZC_NO);
            _oParam.Add("BOM_NO", rBOM_NO);
            _oParam.Add("ID", ID);

            rReturn = CStringDataManager.GetString("MrpABA.rem", _oParam);
            return rReturn;
        }

        /// <summary>
        /// 單一商品指定剛位的數量轉換
        /// </summary>
        /// <param name="sPRD_NO"></param>
        /// <param name="sOldUnit"></param>
        /// <param name="sNewUnit"></param>
        /// <param name="fOldQTY"></param>
        /// <returns></returns>
        public static decimal Convert2UnitQTY(string sOldUnit, string sNewUnit, string sPRD_NO, decimal fOldQTY)
        {
            // The parameter order here differs from ReCalcQTY's: the units come first and the
            // product second, and this call reorders them. GenTz_NO always passes "1" as the old
            // unit code.
            decimal fReturn = ReCalcQTY(sPRD_NO, sOldUnit, sNewUnit, fOldQTY);
            return fReturn;
        }

        
        public static string GenCusForTW_ZC(string SUP1, string MPrd_No, string ID, string rPRD_Mark, string rZC_NO, DateTime rBil_DD, ref string Cur_ID)
        {
            // Reads only the first row of the first returned table, so an empty result throws.
            // CUS_NO is returned, and CUR_ID comes back through the ref parameter, replacing
            // whatever the caller passed in.
            string strReturn = string.Empty;
            Dictionary<string, object> _oParam = new Dictionary<string, object>();
            _oParam.Add("GenCusForTW_ZC", "");
            _oParam.Add("PRD_NO", MPrd_No);
            _oParam.Add("ID", ID);
            _oParam.Add("INCUS_NO", SUP1);
            _oParam.Add("PRD_MARK", rPRD_Mark);
            _oParam.Add("ZC_NO", rZC_NO);
            _oParam.Add("BIL_DD", rBil_DD);
            PriratecDataSet _set = CDataSetDataManager.GetDataSet("Mrpcond.rem", _oParam);
            DataTable dt = _set.Tables[0];
            strReturn = dt.Rows[0]["CUS_NO"].ToString();
            Cur_ID = dt.Rows[0]["CUR_ID"].ToString();
            return strReturn;
        }

        public static PriratecDataSet GetData_MO(string rMO_NO)
        {
            // Loads an order by number. GenTz_NO expects the result to hold MF_MO with the header
            // row and TF_MO with the body lines.
            Dictionary<string, object> _oParam = new Dictionary<string, object>();
            _oParam.Add("GetData_MO", "");
            _oParam.Add("MO_NO", rMO_NO);
            PriratecDataSet _re = CDataSetDataManager.GetDataSet("Mrpcond.rem", _oParam);
            return _re;
        }
        public static PriratecDataSet GetData_TW(string rMO_NO)
        {
            // GenTz_NO calls this with an empty number. It uses Tables[0] of the result as the
            // header and Tables[1] as the body, and adds its new rows to them.
            Dictionary<string, object> _oParam = new Dictionary<string, object>();
            _oParam.Add("GetData_TW", "");
            _oParam.Add("TW_NO", rMO_NO);
            PriratecDataSet _re = CDataSetDataManager.GetDataSet("Mrpcond.rem", _oParam);
            return _re;
        }
        public static PriratecDataSet GetData_TZ(string rMO_NO)
        {
            // Works like GetData_TW, but for TZ sets keyed by TZ_NO.
            Dictionary<string, object> _oParam = new Dictionary<string, object>();
            _oParam.Add("GetData_TZ", "");
            _oParam.Add("TZ_NO", rMO_NO);
            PriratecDataSet _re = CDataSetDataManager.GetDataSet("Mrpcond.rem", _oParam);
            return _re;
        }
        public static PriratecDataSet UpDateData_TZ(PriratecDataSet _ds)
        {
            // Sends the set and its pending changes to Mrpcond.rem and returns the set the service
            // gives back. GenTz_NO reads the assigned TZ_NO from that returned set, not from the
            // one it sent.
            Dictionary<string, object> _oParam = new Dictionary<string, object>();
            _oParam.Add("UpDateData_TZ", "");

            return CDataSetDataManager.UpdateDataSet("Mrpcond.rem", _ds, _oParam);
        }

        public static PriratecDataSet UpDateData_TW(PriratecDataSet _ds)
        {
            // Works like UpDateData_TZ, but for TW sets; the returned set carries the assigned
            // TW_NO.
            Dictionary<string, object> _oParam = new Dictionary<string, object>();
            _oParam.Add("UpDateData_TW", "");            

            return CDataSetDataManager.UpdateDataSet("Mrpcond.rem", _ds, _oParam);
        }

        public static PriratecDataSet UpDateData_MO(PriratecDataSet _ds)
        {
            // Uses the same save path through Mrpcond.rem, for order sets.
            Dictionary<string, object> _oParam = new Dictionary<string, object>();
            _oParam.Add("UpDateData_MO", "");

            return CDataSetDataManager.UpdateDataSet("Mrpcond.rem", _ds, _oParam);
        }

        public static bool DelTZTW(string rMO_NO)
        {
            // Returns the service's boolean. GenTz_NO ignores it, so a failed delete does not stop
            // new documents from being built.
            Dictionary<string, object> _oParam = new Dictionary<string, object>();
            _oParam.Add("DelTZTW", "");
            _oParam.Add("MO_NO", rMO_NO);            
            bool _re = Priratec.RemotingManagement.Data.CBooleanDataManager.GetBoolean("Mrpcond.rem", _oParam);
            return _re;
        }

        public static PriratecDataSet GenTz_NO(string rMO_NO, string usr, DataTable dtparam)
        {
            // Steps run in a fixed order: an optional delete of earlier TZ and TW documents, the
            // schedule calculation, one saved document per scheduled process, and then the
            // UPDATE_BUILD_BIL call. Each document is saved on its own inside the loop, so an
            // exception partway through leaves the earlier documents already saved.
            PriratecDataSet REST = null;

            // A company-level switch that is true only for "T". When it is set, TZ material lines
            // also copy the split cost columns.
            bool CHK_SPLIT = Global.CompHelper.Information.CompanyInfo.CHK_SPLIT.Equals("T");

            //取單頭對應值 分2張 :單頭 單身 
            PriratecDataSet _MO = GetData_MO(rMO_NO);
            DataTable _MMO = _MO.Tables["MF_MO"];
            DataTable _TMO = _MO.Tables["TF_MO"];

            string OPT_TZ_DD = GetProperty("OPT_TZ_DD", dtparam);            
            int IntOpt_TZ = GetPropertyInt("IntOpt_TZ", dtparam);      //生成 0 新增 1修改
            int iROUNDBYPOINT = GetPropertyInt("ROUNDBYPOINT", dtparam);
            int iIntOpt = GetPropertyInt("IntOpt", dtparam);
            int iIntQty = GetPropertyInt("IntQty", dtparam);
            string CalcDD_Opt = GetProperty("CalcDD_Opt", dtparam);//計算起訖日兆方法..
            string rPUR_NO_ZC = GetProperty("PUR_ID_TW_ZC", dtparam);
            string ChkUpOrder = GetProperty("ChkUpOrder", dtparam);//檢查優先順序格式
            // Only the first header row is used, so an order without an MF_MO row throws here.
            DataRow rMO = _MMO.Rows[0];
            decimal _TIME = 0m;
            PriratecDataSet q = null;

            // When the order's BIL_MAK is "T", its existing TZ and TW documents are deleted before
            // new ones are built.
            if (rMO["BIL_MAK"].ToString().Equals("T"))
            {
                DelTZTW(rMO["MO_NO"].ToString());
            }

            // Option "0" sends ID "STA" with the order's END_DD. Any other value, including an
            // empty or missing option, sends "END" with STA_DD. The difference argument is always
            // 0 because _TIME never changes.
            if (CalcDD_Opt.Equals("0"))
            {
                //後端計算 rMO["END_DD"] 
                q = CalcEndOrStaDD(rMO["MRP_NO"].ToString(), rMO["ID_NO"].ToString(), "STA", rMO["DEP"].ToString(), "BOM", Convert2Decimal(rMO["QTY"]), Convert.ToDateTime(rMO["END_DD"]), _TIME);
            }
            else
            {
                ////後端計算 STA_DD
                q = CalcEndOrStaDD(rMO["MRP_NO"].ToString(), rMO["ID_NO"].ToString(), "END", rMO["DEP"].ToString(), "BOM", Convert2Decimal(rMO["QTY"]), Convert.ToDateTime(rMO["STA_DD"]), _TIME);
            }                    

            // Each ZCTEMP row is one scheduled process with its own dates, quantity, costs and
            // times. An empty table skips the loop and goes straight to the final update.
            DataTable _ZCTEMP = q.Tables["ZCTEMP"];
            //  開始建立單據 TA_TL  TA_TW
            PriratecDataSet DSO_TZ = null;
            PriratecDataSet DSO_TW = null;
            DataRow aPRD_NO = null;//新增作法二.
            // The product row of the order's item is read once and reused by isQUOTE_UTForPRD for
            // every TW process.
            aPRD_NO = CommonHelper.GetPrdtByPrd_No(rMO["MRP_NO"].ToString());
            // Numbers assigned by the saves are collected here, with their type, "TZ" or "TW",
            // stored at the matching index of TmpNoType.
            List<string> TmpNo = new List<string>();
            List<string> TmpNoType = new List<string>();
            if (_ZCTEMP.Rows.Count > 0)
            {
                foreach (DataRow _ZC in _ZCTEMP.Rows)
                {
                    string ZC_NO = _ZC["ZC_NO"].ToString();

                    string DEP = _ZC["DEP"].ToString();
                    string CUS_NO = _ZC["CUS_NO"].ToString();
                    DateTime STA_DD = Convert.ToDateTime(_ZC["STA_DD"]);
                    DateTime END_DD = Convert.ToDateTime(_ZC["END_DD"]);


                    // A process with a DEP becomes a TZ document even if it also has a CUS_NO.
                    // Only when DEP is empty does CUS_NO select a TW document, and a row with
                    // neither produces nothing.
                    if (DEP.Length > 0)//內製工單
                    {
                        // A fresh set is fetched for every process, so each TZ document is saved
                        // separately and UPD_USR is added only once to each set.
                        DSO_TZ = GetData_TZ("");
                        DataTable _DMTZ = DSO_TZ.Tables[0];
                        DataTable _DTTZ = DSO_TZ.Tables[1];
                        DataRow rNM0 = _DMTZ.NewRow();

                        rNM0["ZC_NO"] = ZC_NO;
                        rNM0["TZ_NO"] = "";
                        // Document date option: "0" uses the order date, "1" uses today, and "2"
                        // uses the process start date without its time. Any other value leaves
                        // TZ_DD unset.
                        if (OPT_TZ_DD.Equals("0"))
                        {
                            rNM0["TZ_DD"] = rMO["MO_DD"];
                        }
                        else if (OPT_TZ_DD.Equals("1"))
                        {
                            rNM0["TZ_DD"] = System.DateTime.Today;
                        }
                        else if (OPT_TZ_DD.Equals("2"))
                        {
                            rNM0["TZ_DD"] = Convert.ToDateTime(_ZC["STA_DD"]).Date;
                        }
                        rNM0["BIL_ID"] = "MO";
                        rNM0["BIL_TYPE"] = rMO["BIL_TYPE"];
                        rNM0["BIL_NO"] = rMO["MO_NO"];
                        rNM0["MO_NO"] = rMO["MO_NO"];
                        rNM0["MRP_NO"] = rMO["MRP_NO"];
                        rNM0["PRD_MARK"] = rMO["PRD_MARK"];
                        rNM0["UNIT"] = rMO["UNIT"];
                        // Converts the process quantity from unit code "1" to the order's unit.
                        rNM0["QTY"] = Convert2UnitQTY("1", rNM0["UNIT"].ToString(), rNM0["MRP_NO"].ToString(), Convert2Decimal(_ZC["QTY"]));

                        // QTY1 is scaled by the order's own QTY1-to-QTY ratio and left unset when
                        // the order quantity is zero. Example: an order with QTY 100 and QTY1 10
                        // and a process QTY of 50 gives QTY1 = 10 × 50 / 100 = 5.
                        if (Convert2Decimal(rMO["QTY"]) != 0)
                        {
                            rNM0["QTY1"] = Convert2Decimal(rMO["QTY1"]) * Convert2Decimal(rNM0["QTY"]) / Convert2Decimal(rMO["QTY"]);
                        }


                        rNM0["BAT_NO"] = rMO["BAT_NO"];
                        rNM0["ID_NO"] = rMO["ID_NO"];
                        rNM0["SO_NO"] = rMO["SO_NO"];
                        rNM0["REM"] = rMO["REM"];
                        rNM0["SEB_NO"] = rMO["SEB_NO"];
                        rNM0["MD_NO"] = rMO["MD_NO"];
                        rNM0["ZC_ITM"] = _ZC["ZC_ITM"];
                        rNM0["ZC_NO_UP"] = _ZC["ZC_NO_UP"];
                        rNM0["ZC_NO_DN"] = _ZC["ZC_NO_DN"];
                        rNM0["CHK_ID"] = _ZC["CHK_ID"];
                        rNM0["MV_ID"] = _ZC["MV_ID"];
                        rNM0["ML_FIN"] = _ZC["ML_FIN"];
                        rNM0["DEP"] = _ZC["DEP"];
                        
                        rNM0["EST_ITM"] = rMO["EST_ITM"];
                        //要判斷根據QTY
                        decimal _QTY = Convert2Decimal(rNM0["QTY"]);
                        rNM0["CST_MAKE"] = _QTY * Convert2Decimal(_ZC["CST_MAKE"]);
                        rNM0["CST_PRD"] = _QTY * Convert2Decimal(_ZC["CST_PRD"]);
                        rNM0["CST_OUT"] = _QTY * Convert2Decimal(_ZC["CST_OUT"]);
                        rNM0["CST_MAN"] = _QTY * Convert2Decimal(_ZC["CST_MAN"]);

                        // Both times are scaled by quantity and converted from the process
                        // TIME_UNIT to the company TIME_TYPE. In TIME_CNT, UT_WAIT is added once,
                        // not per unit. Example: QTY 10, UT_TIME 2 and UT_WAIT 5 in unit "2" give
                        // 25, which converts to unit "1" as 1500 / 3600 ≈ 0.4167.
                        rNM0["USED_TIME"] = Unit_Time(_QTY * Convert2Decimal(_ZC["TIME_USED"]), _ZC["TIME_UNIT"].ToString(), Priratec.Global.CompHelper.Information.CompanyInfo.TIME_TYPE);
                        //9.0.1版
                        rNM0["TIME_CNT"] = Unit_Time(_QTY * Convert2Decimal(_ZC["UT_TIME"]) + Convert2Decimal(_ZC["UT_WAIT"]), _ZC["TIME_UNIT"].ToString(), Priratec.Global.CompHelper.Information.CompanyInfo.TIME_TYPE);
                        //9.0.1版

                        if (STA_DD < Convert.ToDateTime(rMO["STA_DD"]))
                        {
                            // The start date is clamped into the order's range. A process start
                            // before the order start becomes the order start (this branch), a
                            // start after the order end becomes the order end, and anything
                            // between is kept.
                            rNM0["STA_DD"] = Convert.ToDateTime(rMO["STA_DD"]);
                        }
                        else if (STA_DD > Convert.ToDateTime(rMO["END_DD"]))
                        {
                            rNM0["STA_DD"] = Convert.ToDateTime(rMO["END_DD"]);
                        }
                        else
                        {
                            rNM0["STA_DD"] = STA_DD;
                        }

                        // The end date is capped at the order end and raised to the clamped start
                        // when it falls earlier. Example: for an order from day 1 to day 10, a
                        // process from day 0 to day 12 gives day 1 to day 10, and a process from
                        // day 12 to day 14 gives day 10 to day 10.
                        if (END_DD > Convert.ToDateTime(rMO["END_DD"]))
                        {
                            rNM0["END_DD"] = Convert.ToDateTime(rMO["END_DD"]);
                        }
                        else if (END_DD < Convert.ToDateTime(rNM0["STA_DD"]))
                        {
                            rNM0["END_DD"] = Convert.ToDateTime(rNM0["STA_DD"]);
                        }
                        else
                        {
                            rNM0["END_DD"] = END_DD;
                        }

                        // The process remark replaces the order remark written above.
                        rNM0["REM"] = _ZC["REM"];

                        rNM0["DEP_UP"] = GetDepCus(rNM0["ZC_NO_UP"].ToString(), rMO["ID_NO"].ToString(), "DEP");
                        rNM0["DEP_DOWN"] = GetDepCus(rNM0["ZC_NO_DN"].ToString(), rMO["ID_NO"].ToString(), "DEP");                        
                        rNM0["CAS_NO"] = rMO["CAS_NO"];
                        rNM0["TASK_ID"] = rMO["TASK_ID"];
                        rNM0["CUS_OS_NO"] = rMO["CUS_OS_NO"];
                        rNM0["USR"] = Priratec.Global.LoginUserHelper.USERID;
                        // The header row is added before its lines, and the loop below still
                        // writes GRP_NO and CST into it afterwards.
                        _DMTZ.Rows.Add(rNM0);

                        //表身
                        DataRow[] _TMO_Rs = _TMO.Select("ZC_NO='" + _ZC["ZC_NO"].ToString().Replace("'", "''") + "'");
                        // The lines are the order's TF_MO rows whose ZC_NO equals this process's
                        // code. The filter above doubles single quotes so that a code containing
                        // an apostrophe still forms a valid expression. ADD_CST sums the lines'
                        // CST, and _ITM numbers them from 1 within this document.
                        decimal ADD_CST = 0.0m;
                        int _ITM = 0;
                        if (_TMO_Rs.Length > 0)
                        {
                            foreach (DataRow rNM1 in _TMO_Rs)
                            {
                                DataRow rNM2 = _DTTZ.NewRow();

                                rNM2["TZ_NO"] = "";
                                rNM2["PRD_NO"] = rNM1["PRD_NO"];
                                rNM2["PRD_MARK"] = rNM1["PRD_MARK"];
                                rNM2["UNIT"] = rNM1["UNIT"];
                                rNM2["WH"] = rNM1["WH"];
                                rNM2["ID_NO"] = rNM1["ID_NO"];
                                rNM2["LOS_RTO"] = rNM1["LOS_RTO"];
                                rNM2["QTY_STD"] = rNM1["QTY_STD"];
                                rNM2["QTY_RSV"] = rNM1["QTY_RSV"];
                                rNM2["QTY_LOST"] = rNM1["QTY_LOST"];
                                // Line quantity is reserved plus loss; for example, QTY_RSV 40 and
                                // QTY_LOST 2 give 42. QTY1 is built the same way from its own
                                // columns below.
                                rNM2["QTY"] = Convert2Decimal(rNM1["QTY_RSV"]) + Convert2Decimal(rNM1["QTY_LOST"]);
                                rNM2["CST"] = rNM1["CST"];
                                //傳材成本 
                                if (CHK_SPLIT)
                                {
                                    // Split cost columns are copied only under the company
                                    // CHK_SPLIT switch; otherwise they stay unset.
                                    rNM2["CST_ML"] = rNM1["CST_ML"];
                                    rNM2["CST_MAN"] = rNM1["CST_MAN"];
                                    rNM2["CST_PRD"] = rNM1["CST_PRD"];
                                    rNM2["CST_MAK"] = rNM1["CST_MAK"];
                                    rNM2["CST_OUT"] = rNM1["CST_OUT"];
                                }
                                rNM2["QTY1"] = Convert2Decimal(rNM1["QTY1_RSV"]) + Convert2Decimal(rNM1["QTY1_LOST"]);
                                rNM2["BAT_NO"] = rNM1["BAT_NO"];
                                rNM2["USEIN_NO"] = rNM1["USEIN_NO"];
                                rNM2["REM"] = rNM1["REM"];
                                rNM2["PRD_NO_RENRAFEN"] = rNM1["PRD_NO_RENRAFEN"];
                                rNM2["RENRAFEN_RTO"] = rNM1["RENRAFEN_RTO"];
                                rNM2["EST_ITM"] = rNM1["EST_ITM"];
                                rNM2["TS_ITM"] = rNM1["TS_ITM"];
                                rNM2["ZC_PRD"] = rNM1["ZC_PRD"];
                                rNM2["ITM"] = _ITM + 1; _ITM++;
                                ADD_CST += Convert2Decimal(rNM2["CST"]);
                                _DTTZ.Rows.Add(rNM2);

                                // GRP_NO is written from every matched line, so the header keeps
                                // the value from the last one.
                                rNM0["GRP_NO"] = rNM1["GRP_NO"]; //9.0.1版
                            }
                        }
                        // Header CST is the sum of the line costs, or 0 when no body line matched
                        // this process.
                        rNM0["CST"] = ADD_CST;                                           
                        DSO_TZ.ExtendedProperties.Add("UPD_USR", usr);
                        // The saved set replaces DSO_TZ. A non-empty TZ_NO in its first header row
                        // is taken as the number assigned on save.
                        DSO_TZ = UpDateData_TZ(DSO_TZ);
                        if (DSO_TZ.Tables[0].Rows[0]["TZ_NO"].ToString().Length>0)
                        {
                            TmpNo.Add(DSO_TZ.Tables[0].Rows[0]["TZ_NO"].ToString());
                            TmpNoType.Add("TZ");
                        }
                    }
                    else if (CUS_NO.Length > 0)//委外工單
                    {
                        // Follows the same structure as the TZ branch, with a fresh set per
                        // process. The header DEP here comes from the order, not from the process.
                        DSO_TW = GetData_TW("");
                        DataTable _DMTW = DSO_TW.Tables[0];
                        DataTable _DTTW = DSO_TW.Tables[1];
                        DataRow rNM0 = _DMTW.NewRow();
                        rNM0["BIL_TYPE"] = rMO["BIL_TYPE"];
                        rNM0["DEP"] = rMO["DEP"];//****
                        rNM0["CONTROL"] = rMO["CONTROL"];
                        rNM0["ML_BY_MM"] = rMO["ML_BY_MM"];
                        rNM0["CUS_NO_SO"] = rMO["CUS_NO"];
                        //TW_DD
                        if (OPT_TZ_DD.Equals("0"))
                        {
                            // TW_DD follows the same date option and codes as TZ_DD.
                            rNM0["TW_DD"] = rMO["MO_DD"];
                        }
                        else if (OPT_TZ_DD.Equals("1"))
                        {
                            rNM0["TW_DD"] = System.DateTime.Today;
                        }
                        else if (OPT_TZ_DD.Equals("2"))
                        {
                            rNM0["TW_DD"] = Convert.ToDateTime(_ZC["STA_DD"]).Date;
                        }
                        //STA_DD
                        if (STA_DD < Convert.ToDateTime(rMO["STA_DD"]))
                        {
                            // Start and estimated end dates are clamped to the order range exactly
                            // as in the TZ branch, with EST_DD taking the place of END_DD.
                            rNM0["STA_DD"] = Convert.ToDateTime(rMO["STA_DD"]);
                        }
                        else if (STA_DD > Convert.ToDateTime(rMO["END_DD"]))
                        {
                            rNM0["STA_DD"] = Convert.ToDateTime(rMO["END_DD"]);
                        }
                        else
                        {
                            rNM0["STA_DD"] = STA_DD;
                        }
                        //EST_DD
                        if (END_DD > Convert.ToDateTime(rMO["END_DD"]))
                        {
                            rNM0["EST_DD"] = Convert.ToDateTime(rMO["END_DD"]);
                        }
                        else if (END_DD < Convert.ToDateTime(rNM0["STA_DD"]))
                        {
                            rNM0["EST_DD"] = Convert.ToDateTime(rNM0["STA_DD"]);
                        }
                        else
                        {
                            rNM0["EST_DD"] = END_DD;
                        }

                        rNM0["BIL_ID"] = "MO";
                        rNM0["BIL_NO"] = rMO["MO_NO"];
                        rNM0["MO_NO"] = rMO["MO_NO"];
                        rNM0["MRP_NO"] = rMO["MRP_NO"];
                        rNM0["PRD_MARK"] = rMO["PRD_MARK"];
                        rNM0["UNIT"] = rMO["UNIT"];
                        rNM0["WH"] = rMO["WH"];
                        // Quantity and QTY1 are derived as in the TZ branch, including leaving
                        // QTY1 unset when the order quantity is zero.
                        rNM0["QTY"] = Convert2UnitQTY("1", rNM0["UNIT"].ToString(), rNM0["MRP_NO"].ToString(), Convert2Decimal(_ZC["QTY"]));
                        if (Convert2Decimal(rMO["QTY"]) != 0)
                        {
                            rNM0["QTY1"] = Convert2Decimal(rMO["QTY1"]) * Convert2Decimal(rNM0["QTY"]) / Convert2Decimal(rMO["QTY"]);
                        }

                        // An empty or "0" option keeps the process CUS_NO. Any other value lets
                        // GenCusForTW_ZC pick CUS_NO and CUR_ID, sending ID "3" when the option is
                        // "2" and the option itself otherwise.
                        if (rPUR_NO_ZC.Length == 0 || rPUR_NO_ZC.Equals("0"))
                        {
                            //CUS_NO_ZC
                            rNM0["CUS_NO"] = _ZC["CUS_NO"];
                        }
                        else
                        {
                            string CUR_ID = string.Empty;
                            rNM0["CUS_NO"] = GenCusForTW_ZC(_ZC["CUS_NO"].ToString(), rMO["MRP_NO"].ToString(), rPUR_NO_ZC.Equals("2") ? "3" : rPUR_NO_ZC, rNM0["PRD_MARK"].ToString(), _ZC["ZC_NO"].ToString(), Convert.ToDateTime(rNM0["TW_DD"]), ref CUR_ID);
                            rNM0["CUR_ID"] = CUR_ID;
                        }

                        //TW_NO 應為後端流水號.

                        rNM0["MO_NO"] = rMO["MO_NO"];
                        rNM0["SO_NO"] = rMO["SO_NO"];
                        rNM0["CF_ID"] = rMO["CF_ID"];
                        rNM0["QL_ID"] = rMO["QL_ID"];
                        rNM0["Q2_ID"] = rMO["Q2_ID"];
                        rNM0["Q3_ID"] = rMO["Q3_ID"];
                        rNM0["EST_ITM"] = rMO["EST_ITM"];

                        rNM0["BAT_NO"] = rMO["BAT_NO"];
                        rNM0["ID_NO"] = rMO["ID_NO"];
                        rNM0["ZC_NO"] = _ZC["ZC_NO"];
                        rNM0["DEP"] = rMO["DEP"];
                        rNM0["REM"] = rMO["REM"];
                        rNM0["ZC_ITM"] = _ZC["ZC_ITM"];
                        rNM0["ZC_NO_UP"] = _ZC["ZC_NO_UP"];
                        rNM0["ZC_NO_DN"] = _ZC["ZC_NO_DN"];
                        rNM0["CHK_ID"] = _ZC["CHK_ID"];
                        rNM0["MV_ID"] = _ZC["MV_ID"];
                        // When a customer row is found, it replaces CUR_ID (including one set by
                        // GenCusForTW_ZC) and sets the tax and sales fields, and the rate is 1
                        // when the currency is empty. When no row is found, the rate is 1 and
                        // TAX_ID is "1".
                        DataRow dt = GetCustByCus_No(rNM0["CUS_NO"].ToString());
                        if (dt != null)
                        {
                            rNM0["CUR_ID"] = dt["CUR"];
                            if (rNM0["CUR_ID"].ToString().Length > 0)
                            {
                                // The rate is looked up for the customer's currency at the order
                                // date.
                                rNM0["EXC_RTO"] = GetExc_Rto_HS(rNM0["CUR_ID"].ToString(), "TW", MrpConvert.AsDatetime(rMO["MO_DD"]));
                            }
                            else rNM0["EXC_RTO"] = 1d;
                            rNM0["TAX_ID"] = dt["ID1_TAX"];

                            rNM0["SAL_NO"] = dt["SAL"];
                        }
                        else
                        {
                            rNM0["EXC_RTO"] = 1;
                            rNM0["TAX_ID"] = "1";
                        }
                        //抓取快速報價單 
                        //-->需要帶入幣別、客戶、交易條件....

                        decimal UP = 0.00m;

                        // When isQUOTE_UTForPRD holds, the price is looked up per QTY1 with unit
                        // code "1" and UP is derived from it. Otherwise the price is looked up per
                        // UNIT and QTY, and UP_QTY1 is derived. Both paths keep UP × QTY equal to
                        // UP_QTY1 × QTY1. Example: UP_QTY1 20, QTY1 5 and QTY 50 give UP = 20 × 5
                        // / 50 = 2, and 2 × 50 = 100 = 20 × 5.
                        if (isQUOTE_UTForPRD(3, rNM0["MRP_NO"].ToString(), aPRD_NO))
                        {
                            // A failed lookup leaves both prices unset. A zero divisor skips the
                            // derived price instead of dividing by zero.
                            if (GetUPFromUpOrder(ChkUpOrder, rNM0["BIL_TYPE"].ToString(), rNM0["CUS_NO"].ToString(), rNM0["CUR_ID"].ToString(), rNM0["MRP_NO"].ToString(), rNM0["PRD_MARK"].ToString(), rNM0["ZC_NO"].ToString(), "1", "", rNM0["ID_NO"].ToString(), "", Convert2Decimal(rNM0["QTY1"]), MrpConvert.AsDatetime(rNM0["TW_DD"]), out UP))
                            {
                                rNM0["UP_QTY1"] = UP;
                                if (Convert2Decimal(rNM0["QTY"]) != 0)
                                {
                                    rNM0["UP"] = UP * Convert2Decimal(rNM0["QTY1"]) / Convert2Decimal(rNM0["QTY"]);
                                }
                            }
                        }
                        else
                        {
                            // This lookup passes the order's unit and QTY where the branch above
                            // passes "1" and QTY1.
                            if (GetUPFromUpOrder(ChkUpOrder, rNM0["BIL_TYPE"].ToString(), rNM0["CUS_NO"].ToString(), rNM0["CUR_ID"].ToString(), rNM0["MRP_NO"].ToString(), rNM0["PRD_MARK"].ToString(), rNM0["ZC_NO"].ToString(), rNM0["UNIT"].ToString(), "", rNM0["ID_NO"].ToString(), "", Convert2Decimal(rNM0["QTY"]), MrpConvert.AsDatetime(rNM0["TW_DD"]), out UP))
                            {
                                rNM0["UP"] = UP;
                                if (Convert2Decimal(rNM0["QTY1"]) != 0)
                                {
                                    rNM0["UP_QTY1"] = UP * Convert2Decimal(rNM0["QTY"]) / Convert2Decimal(rNM0["QTY1"]);
                                }
                            }
                        }

                        // The CUS_UP and CUS_DOWN values come from GetDepCus with ID "CUS", keyed
                        // by the up and down process codes.
                        rNM0["CUS_UP"] = GetDepCus(rNM0["ZC_NO_UP"].ToString(),rMO["ID_NO"].ToString(),"CUS");
                        rNM0["CUS_DOWN"] = GetDepCus(rNM0["ZC_NO_DN"].ToString(), rMO["ID_NO"].ToString(), "CUS");
                        rNM0["CAS_NO"] = rMO["CAS_NO"];
                        rNM0["TASK_ID"] = rMO["TASK_ID"];
                        rNM0["CUS_OS_NO"] = rMO["CUS_OS_NO"];
                        rNM0["CF_ID"] = rMO["CF_ID"];
                        rNM0["USR"] = Priratec.Global.LoginUserHelper.USERID;
                        // TW_NO stays empty here; the number is read from the set returned by the
                        // save.
                        rNM0["TW_NO"] = "";
                        _DMTW.Rows.Add(rNM0);

                        //表身
                        decimal ADD_CST = 0.0m;
                        // Lines are selected, summed and numbered as in the TZ branch. Here each
                        // line also gets PRD_NAME from the product table, and no split cost
                        // columns are copied.
                        DataRow[] _TMO_Rs = _TMO.Select("ZC_NO='" + _ZC["ZC_NO"].ToString().Replace("'", "''") + "'");
                        int _ITM = 0;
                        if (_TMO_Rs.Length > 0)
                        {
                            foreach (DataRow rNM1 in _TMO_Rs)
                            {
                                DataRow rNM2 = _DTTW.NewRow();
                                rNM2["TW_NO"] = "";
                                rNM2["PRD_NO"] = rNM1["PRD_NO"];
                                rNM2["PRD_MARK"] = rNM1["PRD_MARK"];
                                // GetPrdtByPrd_No is called once per line, and its returned row is
                                // indexed directly for NAME.
                                rNM2["PRD_NAME"] = CommonHelper.GetPrdtByPrd_No(rNM1["PRD_NO"].ToString())["NAME"].ToString(); ;
                                rNM2["WH"] = rNM1["WH"];
                                rNM2["UNIT"] = rNM1["UNIT"];
                                rNM2["ID_NO"] = rNM1["ID_NO"];
                                //卡控量
                                rNM2["QTY_RSV"] = rNM1["QTY_RSV"];
                                rNM2["QTY_LOST"] = rNM1["QTY_LOST"];
                                rNM2["QTY"] = Convert2Decimal(rNM1["QTY_LOST"]) + Convert2Decimal(rNM1["QTY_RSV"]);
                                rNM2["CST"] = rNM1["CST"];
                                rNM2["BAT_NO"] = rNM1["BAT_NO"];
                                rNM2["USEIN_NO"] = rNM1["USEIN_NO"];
                                rNM2["REM"] = rNM1["REM"];
                                rNM2["PRD_NO_RENRAFEN"] = rNM1["PRD_NO_RENRAFEN"];
                                rNM2["RENRAFEN_RTO"] = rNM1["RENRAFEN_RTO"];
                                rNM2["EST_ITM"] = rNM1["EST_ITM"];
                                rNM2["TS_ITM"] = rNM1["TS_ITM"];
                                rNM2["LOS_RTO"] = rNM1["LOS_RTO"];
                                rNM2["QTY_STD"] = rNM1["QTY_STD"];
                                rNM2["ZC_PRD"] = rNM1["ZC_PRD"];
                                rNM2["ITM"] = _ITM + 1; _ITM++;
                                ADD_CST += Convert2Decimal(rNM2["CST"]);
                                _DTTW.Rows.Add(rNM2);
                            }
                        }
                        rNM0["CST"] = ADD_CST;
                        // AcceptChanges marks the added body rows Unchanged before the set is
                        // sent, while the header row stays Added. The TZ branch sends its body
                        // rows still marked Added.
                        DSO_TW.Tables[1].AcceptChanges();
                        DSO_TW.ExtendedProperties.Add("UPD_USR", usr);
                        // The returned set replaces DSO_TW and supplies the assigned TW_NO from
                        // its first header row.
                        DSO_TW = UpDateData_TW(DSO_TW);
                        if (DSO_TW.Tables[0].Rows[0]["TW_NO"].ToString().Length > 0)
                        {
                            TmpNo.Add(DSO_TW.Tables[0].Rows[0]["TW_NO"].ToString());
                            TmpNoType.Add("TW");
                        }
                    }
                }
            }
            //MO 回寫資料範例上一單號
            {                
                // Runs after the loop even when ZCTEMP was empty, sending UPDATE_BUILD_BIL for the
                // order to Mrpcond.rem. Its boolean result is ignored.
                Dictionary<string, object> _oParam = new Dictionary<string, object>();
                _oParam.Add("UPDATE_BUILD_BIL", "");
                _oParam.Add("MO_NO", rMO["MO_NO"].ToString());
                Priratec.RemotingManagement.Data.CBooleanDataManager.GetBoolean("Mrpcond.rem", _oParam);
                // REST is never assigned above, so the method returns null and its effects are the
                // saves and updates it performed.
                return REST;

            }
        }
    }
}
