/*
 * Looks up an optional alternate download address for user-control files by fetching CDN.xml from
 * the site address given to the constructor. The constructor checks the address and runs
 * FindCDNAddress only for DNS host names that contain a dot; that method stores the address and
 * marks it found. GetCDNAddress returns it only while it was found and Enable is true, and an
 * empty string otherwise. Any network or parse failure during lookup is traced and simply leaves
 * no address.
 */
using System; 
using System.IO;
using System.Net;
using System.Xml;

namespace UserControlsLoader
{
    /// <summary>
    /// CDN控制器，无法对WebSite提供支持。
    /// Ver 1.0.0602.0
    /// </summary>
    public class CDNHelper
    {
        /// <summary>
        /// True only after a non-empty Address was read from the XML; setting Enable never changes
        /// it.
        /// </summary>
        private bool _exists = false;
        private string _cdnURL = string.Empty;
        private bool _enable = false;

        /// <summary>
        /// The lookup overwrites this with the XML's Enable attribute; setting it false afterwards
        /// hides a found address from GetCDNAddress.
        /// </summary>
        public bool Enable
        {
            get 
            { 
                return this._enable; 
            }
            set
            {
                this._enable = value;
            }
        }

        public CDNHelper(string SystemAddr)
        {
            if (string.IsNullOrEmpty(SystemAddr))
            {
                throw new NullReferenceException("Then SystemAddr cannot be null.");
            }

            // new Uri throws UriFormatException for a relative or malformed address before any
            // other check runs.
            var source = new Uri(SystemAddr);
            //不是通过DNS访问页面，则跳出
            if (source.HostNameType != UriHostNameType.Dns)
            {
                // Hosts given as an IP literal skip the lookup, so GetCDNAddress returns an empty
                // string.
                return;
            }
              
            //地址中没有'.'，则跳出
            if (SystemAddr.IndexOf('.') == -1)
            {
                return;
            }
            
            //2016.0512//20160817
            if (!SystemAddr.ToUpper().Contains("USERCONTROLS"))
                throw new FormatException("格式错误，传入的地址必须涵盖\"usercontrols\"");
                      
            this.FindCDNAddress(SystemAddr);
        }

        private void FindCDNAddress(string SystemAddr)
        {
            try
            {
                _exists = false;

                var defaultProxy = WebRequest.DefaultWebProxy;
                if (defaultProxy != null)
                {
                    defaultProxy = WebRequest.DefaultWebProxy;
                    defaultProxy.Credentials = CredentialCache.DefaultCredentials;
                }
                //2016.0512
                if (SystemAddr.EndsWith("/")) 
                    SystemAddr = SystemAddr.Substring(0, SystemAddr.Length - 1);
                
                // The first request, with a 2-second timeout, only checks that CDN.xml answers
                // 200. HttpWebRequest throws a WebException for most error statuses, and the catch
                // turns that into "not found".
                var request = WebRequest.Create(SystemAddr + "/CDN.xml");
                request.Timeout = 2000;
                request.Credentials = CredentialCache.DefaultCredentials;
                if (defaultProxy != null)
                {
                    request.Proxy = defaultProxy;
                }

                //先檢查ERP WebBase路徑下是否有 CDN.XML 存在
                var response = (HttpWebResponse)request.GetResponse();
                var statusCode = response.StatusCode;
                response.Close();
                if (statusCode != HttpStatusCode.OK)
                {
                    return;
                }                
                // A second request with a 9-second timeout downloads and parses the file.
                request = WebRequest.Create(SystemAddr + "/CDN.xml");
                request.Timeout = 9000;

                request.Credentials = CredentialCache.DefaultCredentials;
                if (defaultProxy != null)
                    request.Proxy = defaultProxy; 

                var myResponse = request.GetResponse();
                var doc = new XmlDocument(); 
                // With no resolver, XmlDocument does not fetch external DTDs or entities that the
                // file references.
                doc.XmlResolver = null;
                using (Stream stream = myResponse.GetResponseStream())
                {
                    doc.Load(stream);
                }
                myResponse.Close();

                // Expects a CDN root with a URL element carrying Enable and Address attributes;
                // Enable counts as on only for "T" after trimming, in any case.
                XmlNode x = doc.SelectSingleNode("/CDN/URL");
                if (x != null)
                {
                    if (x.Attributes["Enable"] != null)
                    {
                        _enable = x.Attributes["Enable"].Value.Trim().ToUpper() == "T";
                    }

                    if (_enable)
                    {
                        if (x.Attributes["Address"] != null)
                        {
                            _cdnURL = x.Attributes["Address"].Value;
                        }
                        // A FormatException thrown here is caught by the outer catch, so a bad
                        // Address is only traced. The constructor's matching check, by contrast,
                        // reaches the caller.
                        if (!string.IsNullOrEmpty(_cdnURL))
                        {
                            //2016.0512//20160817
                            if (!_cdnURL.ToUpper().Contains("USERCONTROLS"))
                                throw new FormatException("XML中的Address的内容格式错误，Address的内容必须涵盖\"usercontrols\"");

                            // Guarantees a trailing slash, e.g. ".../usercontrols" becomes
                            // ".../usercontrols/".
                            if (!_cdnURL.EndsWith("/"))
                                _cdnURL += '/';

                            _exists = true;
                        }
                    }
                }
            }
            catch (System.Exception exp)
            {
                // Every failure ends the same way: no address is reported, and the message goes
                // only to trace output.
                _exists = false;
                System.Diagnostics.Trace.WriteLine("CDN Error=" + exp.Message);
                return;
            }
        }

        public string GetCDNAddress()
        {
            if (_exists && _enable)
            {
                return _cdnURL;
            }
            return string.Empty;
        }
    }
}
