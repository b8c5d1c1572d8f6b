/*
 * Wraps calls to a remote SunService SOAP service for POS data, customer registration, customer
 * checks, store login and bill cancellation. Every public call first builds a client through
 * ERPWS_GetSoapHeader, which reads BuyWSUrl, SerivalNo and LangId from this instance, so they must
 * be set beforehand. A missing URL shows a message box, and the call returns an empty result.
 * Replies from registration, check and store login are converted to simplified or traditional
 * Chinese to match LangId.
 */
using System;
using Priratec.Global;
using Priratec.Windows.Forms.ERPWS;
using Priratec.Common.Utility;
using Priratec.Common.CommonVar;
using System.Diagnostics;
using System.Data;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// ERPWS的调用类，调用SunService
    /// </summary>
    public class CallService
    {
        private string _serialNo = string.Empty;
        private string _buyWsUrl = string.Empty;
        private int _langId = 0;
        /// <summary>
        /// Sent unchanged as the program type on the register, check and store-login calls.
        /// </summary>
        private string _pgmType = "ONLINE";

        /// <summary>
        /// 企业ERP的WS认证序列号
        /// </summary>
        public string SerivalNo
        {
            set { _serialNo = value; }
            get { return _serialNo; }
        }
        /// <summary>
        /// Priratec采购服务平台的路径
        /// </summary>
        public string BuyWSUrl
        {
            set { _buyWsUrl = value; }
            get { return _buyWsUrl; }
        }
        /// <summary>
        /// 客户端的语言 0 简体  1 繁体  2 英文
        /// </summary>
        public int LangId
        {
            set { _langId = value; }
            get { return _langId; }
        }

        //增加网路下载进度条显示
        public delegate void dDownloadProgress(Int64 total, Int64 current);
        /// <summary>
        /// In this class only TestProgressDisplay raises it, passing a total and a current count.
        /// </summary>
        public event dDownloadProgress onDownLoadProgress;

        #region 获取webService 的SoapHeader
        /// <summary>
        /// Returns null after showing a message when no base URL is set, and every caller tests for
        /// that. Otherwise it adds a trailing slash if missing and writes it back to _buyWsUrl, so
        /// a base ending in "/app" becomes "/app/", later calls reuse the fixed value, and the
        /// endpoint name can be appended directly.
        /// </summary>
        private SunService ERPWS_GetSoapHeader(string usrId)
        {
            Trace.WriteLine("in CallService：");
            if (string.IsNullOrEmpty(_buyWsUrl))
            {
                CMessageBox.Show(global::Priratec.Global.ResourceHelper.ResourceManager["SYS.PRDT_UPLOAD.BUY_PARA_NULL"]);
                return null;
            }
            else if (_buyWsUrl.Substring(_buyWsUrl.Length - 1, 1) != "/")
            {
                _buyWsUrl = _buyWsUrl + "/";
            }
            IctSoapHeader ws_header = new IctSoapHeader();
            ws_header.CompNo = CompHelper.Information.CompanyInfo.COMPNO;
             // An empty or null usrId falls back to the logged-in user's id.
             ws_header.LoginId = string.IsNullOrEmpty(usrId) ? Priratec.Global.LoginUserHelper.USERID : usrId;
            Trace.WriteLine("SerialNo：" + _serialNo);
            ws_header.SerialNo = _serialNo;
            // The password is derived from the serial number and the company secret key, so
            // SerialNo must be assigned first.
            ws_header.LoginPwd = Security.EncodingCompData(ws_header.SerialNo, CompInfo.SecretKey);
            // LangId 0 sends zh-cn, 1 sends zh-tw, and any other value, including negatives, sends
            // en-us.
            if (_langId == 0)
            {
                ws_header.Param = "<ROOT><LANG>zh-cn</LANG></ROOT>";
            }
            else if (_langId == 1)
            {
                ws_header.Param = "<ROOT><LANG>zh-tw</LANG></ROOT>";
            }
            else
            {
                ws_header.Param = "<ROOT><LANG>en-us</LANG></ROOT>";
            }
            SunService ss = new SunService();
            Trace.WriteLine("ERPWS.SunService：Right");
            ss.Url = _buyWsUrl + "SunService.asmx";
            Trace.WriteLine("BuyWsUrl:" + ss.Url);
            ss.IctSoapHeaderValue = ws_header;
            Trace.WriteLine("out CallService：");
            return ss;
        }
        #endregion

        #region 获取POS数据
        public DataSet ERPWS_GetPosData(string usrId, string tbNo, string parmas, out string callMsg)
        {
            DataSet ds = new DataSet();
            SunService ss = ERPWS_GetSoapHeader(usrId);
            // callMsg carries the same resource message the box showed, and the empty DataSet
            // created above is returned.
            if (ss == null) { callMsg = global::Priratec.Global.ResourceHelper.ResourceManager["SYS.PRDT_UPLOAD.BUY_PARA_NULL"]; return ds; }
            // The out argument replaces ds with the data set the service returns; the returned
            // string is the service's message.
            callMsg = ss.GetPosData4Online(tbNo, _langId, parmas, out ds);
            Trace.WriteLine("after GetPosData");
            return ds;
        }
        #endregion

        #region 客户注册

        public string ERPWS_UserRegister(string shopNo, string paramters)
        {
            SunService ss = ERPWS_GetSoapHeader(string.Empty);
            // An empty string marks the failed client, which a caller cannot tell apart from an
            // empty service reply.
            if (ss == null) return string.Empty;
            string str = ss.UserRegister(shopNo, _pgmType, _langId, paramters);
            Trace.WriteLine("after UserRegister");
            str = UnCodingString(str);
            Trace.WriteLine("after UnCodingString");
            return str;
        }
        #endregion

        #region 客户检查 Mail、序列码、默认卡号、默认商店

        public string ERPWS_UserCheck(string shopNo, string Mail, string paramters)
        {
            SunService ss = ERPWS_GetSoapHeader(string.Empty);
            if (ss == null) return string.Empty;
            string str = ss.UserCheck(shopNo, Mail, _langId, _pgmType, paramters);
            return UnCodingString(str);
        }
        #endregion

        #region 客户登录 获取网上商店的登录信息、注存卡余额、信用卡、积点
        public string ERPWS_UserOpenStore(string shopNo, string url, string paramters)
        {
            SunService ss = ERPWS_GetSoapHeader(string.Empty);
            if (ss == null) return string.Empty;
            string str = ss.UserOpenStore(shopNo, url, _langId, _pgmType, paramters);
            return UnCodingString(str);
        }
        #endregion


        #region 私有方法

        /// <summary>
        /// WS返回字符串转码处理
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string UnCodingString(string str)
        {
            string ecodeStr = string.Empty;
            switch (_langId)
            {
                case 0:
                    // With LangId 0 the reply is converted to simplified characters, with 1 to
                    // traditional ones, so a simplified reply under LangId 1 comes back in
                    // traditional form; other LangId values pass it through unchanged.
                    ecodeStr = Microsoft.VisualBasic.Strings.StrConv(str, Microsoft.VisualBasic.VbStrConv.SimplifiedChinese, 1033);
                    break;
                case 1:
                    ecodeStr = Microsoft.VisualBasic.Strings.StrConv(str, Microsoft.VisualBasic.VbStrConv.TraditionalChinese, 1033);
                    break;
                default:
                    ecodeStr = str;
                    break;
            }
            return ecodeStr;
        }

        #endregion


        #region 线上线下相应数据上下传
        /// <summary>
        /// 删除上传单据
        /// </summary>
        /// <param name="shopNo"></param>
        /// <param name="usrType"></param>
        /// <param name="tbNo"></param>
        /// <param name="paramters"></param>
        /// <returns></returns>
        public string ERPWS_CancelBill(string shopNo, string usrType, string tbNo, string paramters)
        {
            SunService ss = ERPWS_GetSoapHeader(string.Empty);
            if (ss == null) return string.Empty;
            // This reply is returned as it comes, without the Chinese conversion the other calls
            // apply.
            return ss.CancelBill(shopNo, usrType, tbNo, paramters);
        }
        #endregion

        /// <summary>
        /// Reports progress 0 through 9 out of 10 at 100 ms steps, blocking the calling thread
        /// about one second; with no subscriber it only sleeps.
        /// </summary>
        public void TestProgressDisplay()
        {
            for (int i = 0; i < 10; i++)
            {
                if (onDownLoadProgress != null)
                {
                    onDownLoadProgress(10, i);
                }
                System.Threading.Thread.Sleep(100);
            }
        }
    }
}
