/*
 * Client proxy of the login server's OnlineClock web service ({OnlineSvcAddress}\public\
 * OnlineClock.asmx), in the form wsdl.exe writes for a web reference. GetLoginInfo takes the
 * RSA-encrypted login request and answers the login XML (<ROOT><RESULT/>...).
 */
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Priratec.Windows.Forms.OnlineSvc
{
    [WebServiceBinding(Name = "OnlineClockSoap", Namespace = "http://tempuri.org/")]
    [DesignerCategory("code")]
    public class OnlineClock : SoapHttpClientProtocol
    {
        public OnlineClock()
        {
            this.Url = ConfigHelper.AppSettings["OnlineSvcAddress"] + "\\public\\OnlineClock.asmx";
        }

        [SoapDocumentMethod("http://tempuri.org/GetLoginInfo", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetLoginInfo(string strParam)
        {
            object[] results = this.Invoke("GetLoginInfo", new object[] { strParam });
            return (string)results[0];
        }
    }
}
