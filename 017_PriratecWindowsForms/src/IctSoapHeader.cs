// The SOAP header of the purchase-platform web service (SunService.asmx): the proxy in ERPWS/SunService.cs
// sends it with each [SoapHeader("IctSoapHeaderValue")] call; CallService fills it.
namespace Priratec.Windows.Forms.ERPWS {
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;

    [XmlType(Namespace = "http://www.priratec.com/")]
    [XmlRoot(Namespace = "http://www.priratec.com/", IsNullable = false)]
    public partial class IctSoapHeader : SoapHeader {
        public string CompNo { get; set; }
        public string LoginId { get; set; }
        public string LoginPwd { get; set; }
        public string SerialNo { get; set; }
        public string Param { get; set; }
    }
}
