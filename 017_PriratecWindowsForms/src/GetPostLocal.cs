/*
 * Builds and sends HTTP GET and POST requests with HttpWebRequest and reads the reply body as a
 * string. Each Create*HttpResponse method checks its arguments, then sets the method, user agent,
 * caller headers, timeout and cookies, writes any body and returns the raw response. The POST
 * variants also take their content type from the ContentType field and, for https URLs, install a
 * certificate callback and switch to HTTP/1.0. The DoGet and DoPost wrappers fill in the default
 * user agent and UTF-8, send no cookies, and pass the response to GetResponseString. Non-success
 * status codes surface as a WebException from GetResponse rather than as a returned response.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

using Newtonsoft.Json;


namespace Priratec.Windows.Forms
{
    /// <summary>
    /// get和 post的请求处理类
    /// </summary>
    public class GetPostLocal
    {
        /// <summary>
        /// Used as the User-Agent whenever a caller passes null or empty; the DoGet and DoPost
        /// wrappers without a userAgent argument pass it explicitly.
        /// </summary>
        public static readonly string DefaultUserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; SV1; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";

        /// <summary>
        /// 超时时间
        /// </summary>
        public int Timeout { get { return _timeout; } set { _timeout = value; } }

        private int _timeout = 20000;//20000

        #region SET有TimeOut的方法

        /// <summary>
        /// 创建GET方式的HTTP请求
        /// </summary>
        /// <param name="url">请求的URL</param>
        /// <param name="timeout">请求的超时时间</param>
        /// <param name="userAgent">请求的客户端浏览器信息，可以为空</param>
        /// <param name="cookies">随同HTTP请求发送的Cookie信息，如果不需要身份验证可以为空</param>
        /// <returns></returns>
        public HttpWebResponse CreateGetHttpResponse(string url, int? timeout, string userAgent, CookieCollection cookies, WebHeaderCollection pHeader)
        {
            // Because string.IsNullOrEmpty is used, an empty URL also raises
            // ArgumentNullException, not only a null one.
            if (string.IsNullOrEmpty(url))
            {
                throw new ArgumentNullException("url");
            }
            // WebRequest.Create chooses the request class from the URL scheme; the cast to
            // HttpWebRequest yields a request only for http and https URLs.
            HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
            request.Method = "GET";
            // The default is set before the caller's headers and userAgent so that a non-empty
            // userAgent argument wins. pHeader must not carry restricted headers such as
            // User-Agent or Content-Type, because HttpWebRequest accepts those only through its
            // properties and rejects them through the Headers indexer.
            request.UserAgent = DefaultUserAgent;
            if (pHeader != null)
            {
                foreach (string key in pHeader.AllKeys)
                {
                    request.Headers[key] = pHeader[key];
                }
            }
            if (!string.IsNullOrEmpty(userAgent))
            {
                request.UserAgent = userAgent;
            }
            // A null timeout keeps HttpWebRequest's default of 100 seconds; the value is in
            // milliseconds, so 15000 means 15 seconds.
            if (timeout.HasValue)
            {
                request.Timeout = timeout.Value;
            }
            if (cookies != null)
            {
                // Each request gets a fresh container, so cookies set by a response are not
                // carried into later calls.
                request.CookieContainer = new CookieContainer();
                request.CookieContainer.Add(cookies);
            }
            // GetResponse throws WebException with Status ProtocolError for error status codes;
            // the caller owns the returned response.
            return request.GetResponse() as HttpWebResponse;
        }

        /// <summary>
        /// 创建POST方式的HTTP请求
        /// </summary>
        /// <param name="url">请求的URL</param>
        /// <param name="parameters">随同请求POST的参数名称及参数值字典</param>
        /// <param name="timeout">请求的超时时间</param>
        /// <param name="userAgent">请求的客户端浏览器信息，可以为空</param>
        /// <param name="requestEncoding">发送HTTP请求时所用的编码</param>
        /// <param name="cookies">随同HTTP请求发送的Cookie信息，如果不需要身份验证可以为空</param>
        /// <returns></returns>
        public HttpWebResponse CreatePostHttpResponse(string url, IDictionary<string, string> parameters, int? timeout, string userAgent, Encoding requestEncoding, CookieCollection cookies, WebHeaderCollection pHeader)
        {
            if (string.IsNullOrEmpty(url))
            {
                throw new ArgumentNullException("url");
            }
            // Checked up front because the body is encoded with it below.
            if (requestEncoding == null)
            {
                throw new ArgumentNullException("requestEncoding");
            }
            HttpWebRequest request = null;
            //如果是发送HTTPS请求
            if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
            {
                // ServicePointManager.ServerCertificateValidationCallback is process-wide, so this
                // replaces the callback for every later HTTPS request in the application domain,
                // not only this one. CheckValidationResult accepts a server only when there are no
                // SSL policy errors.
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                request = WebRequest.Create(url) as HttpWebRequest;
                // HTTPS requests from this method go out as HTTP/1.0, while plain http ones keep
                // the HttpWebRequest default.
                request.ProtocolVersion = HttpVersion.Version10;
            }
            else
            {
                request = WebRequest.Create(url) as HttpWebRequest;
            }
            request.Method = "POST";
            // Read from the instance field at call time, so a caller that wants a different body
            // type must set ContentType before calling.
            request.ContentType = this.ContentType;

            if (!string.IsNullOrEmpty(userAgent))
            {
                request.UserAgent = userAgent;
            }
            else
            {
                request.UserAgent = DefaultUserAgent;
            }
            if (pHeader != null)
            {
                foreach (string key in pHeader.AllKeys)
                {
                    request.Headers[key] = pHeader[key];
                }
            }
            if (timeout.HasValue)
            {
                request.Timeout = timeout.Value;
            }
            if (cookies != null)
            {
                request.CookieContainer = new CookieContainer();
                request.CookieContainer.Add(cookies);
            }
            //如果需要POST数据
            if (!(parameters == null || parameters.Count == 0))
            {
                // Builds a form-style body from the dictionary in its enumeration order,
                // URL-encoding keys and values with requestEncoding. Example: {"a":"1
                // 2","b":"x&y"} gives a=1+2&b=x%26y.
                StringBuilder buffer = new StringBuilder();
                int i = 0;
                foreach (string key in parameters.Keys)
                {
                    // Only entries after the first are prefixed with '&'.
                    if (i > 0)
                    {
                        buffer.AppendFormat("&{0}={1}", System.Web.HttpUtility.UrlEncode(key, requestEncoding), System.Web.HttpUtility.UrlEncode(parameters[key], requestEncoding));
                    }
                    else
                    {
                        buffer.AppendFormat("{0}={1}", System.Web.HttpUtility.UrlEncode(key, requestEncoding), System.Web.HttpUtility.UrlEncode(parameters[key], requestEncoding));
                    }
                    i++;
                }
                byte[] data = requestEncoding.GetBytes(buffer.ToString());
                // GetRequestStream comes after every header and property is set, because
                // HttpWebRequest refuses header changes once the request stream is open. When
                // there are no parameters, no body is written.
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
            }
            return request.GetResponse() as HttpWebResponse;
        }

        /// <summary>
        /// 创建POST方式的HTTP请求
        /// </summary>
        /// <param name="url">请求的URL</param>
        /// <param name="data">Json格式数据</param>
        /// <param name="timeout">请求的超时时间</param>
        /// <param name="userAgent">请求的客户端浏览器信息，可以为空</param>
        /// <param name="requestEncoding">发送HTTP请求时所用的编码</param>
        /// <param name="cookies">随同HTTP请求发送的Cookie信息，如果不需要身份验证可以为空</param>
        /// <returns></returns>
        public HttpWebResponse CreatePostHttpResponse(string url, string data, int? timeout, string userAgent, Encoding requestEncoding, CookieCollection cookies, WebHeaderCollection pHeader)
        {
            if (string.IsNullOrEmpty(url))
            {
                throw new ArgumentNullException("url");
            }
            if (requestEncoding == null)
            {
                throw new ArgumentNullException("requestEncoding");
            }
            HttpWebRequest request = null;
            //如果是发送HTTPS请求
            if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
            {
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                request = WebRequest.Create(url) as HttpWebRequest;
                request.ProtocolVersion = HttpVersion.Version10;
            }
            else
            {
                request = WebRequest.Create(url) as HttpWebRequest;
            }
            request.Method = "POST";
            request.ContentType = this.ContentType;

            if (pHeader != null)
            {
                foreach (string key in pHeader.AllKeys)
                {
                    request.Headers[key] = pHeader[key];
                }
            }
            if (!string.IsNullOrEmpty(userAgent))
            {
                request.UserAgent = userAgent;
            }
            else
            {
                request.UserAgent = DefaultUserAgent;
            }
            if (timeout.HasValue)
            {
                request.Timeout = timeout.Value;
            }
            if (cookies != null)
            {
                request.CookieContainer = new CookieContainer();
                request.CookieContainer.Add(cookies);
            }
            //如果需要POST数据
            if (!string.IsNullOrEmpty(data))
            {
                // The JSON text is sent as-is in requestEncoding; null or empty data sends the
                // POST with no body.
                byte[] databyte = requestEncoding.GetBytes(data);
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(databyte, 0, databyte.Length);
                }
            }
            return request.GetResponse() as HttpWebResponse;
        }

        /// <summary>
        /// 创建POST方式的HTTP请求
        /// </summary>
        /// <param name="url">请求的URL</param>
        /// <param name="data">Json格式数据</param>
        /// <param name="timeout">请求的超时时间</param>
        /// <param name="userAgent">请求的客户端浏览器信息，可以为空</param>
        /// <param name="requestEncoding">发送HTTP请求时所用的编码</param>
        /// <param name="cookies">随同HTTP请求发送的Cookie信息，如果不需要身份验证可以为空</param>
        /// <param name="Certificate">使用证书请求</param>
        /// <returns></returns>
        public HttpWebResponse CreatePostHttpResponse(string url, string data, int? timeout, string userAgent, Encoding requestEncoding, CookieCollection cookies, X509Certificate Certificate, WebHeaderCollection pHeader)
        {
            if (string.IsNullOrEmpty(url))
            {
                throw new ArgumentNullException("url");
            }
            if (requestEncoding == null)
            {
                throw new ArgumentNullException("requestEncoding");
            }
            HttpWebRequest request = null;
            //如果是发送HTTPS请求
            if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
            {
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                request = WebRequest.Create(url) as HttpWebRequest;
                request.ProtocolVersion = HttpVersion.Version10;
            }
            else
            {
                request = WebRequest.Create(url) as HttpWebRequest;
            }
            // Adds a client certificate for servers that request one during the TLS handshake; it
            // has no effect on plain http URLs.
            if (Certificate != null)
            {
                request.ClientCertificates.Add(Certificate);
            }
            request.Method = "POST";
            request.ContentType = this.ContentType;

            if (pHeader != null)
            {
                foreach (string key in pHeader.AllKeys)
                {
                    request.Headers[key] = pHeader[key];
                }
            }
            if (!string.IsNullOrEmpty(userAgent))
            {
                request.UserAgent = userAgent;
            }
            else
            {
                request.UserAgent = DefaultUserAgent;
            }
            if (timeout.HasValue)
            {
                request.Timeout = timeout.Value;
            }
            if (cookies != null)
            {
                request.CookieContainer = new CookieContainer();
                request.CookieContainer.Add(cookies);
            }
            //如果需要POST数据
            if (!string.IsNullOrEmpty(data))
            {
                byte[] databyte = requestEncoding.GetBytes(data);
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(databyte, 0, databyte.Length);
                }
            }
            return request.GetResponse() as HttpWebResponse;
        }
        #endregion

        /// <summary>
        /// This is the validation callback the POST methods install for https URLs. It returns true
        /// only when SslPolicyErrors is None, so a certificate with chain, name or availability
        /// errors still fails the request.
        /// </summary>
        private bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }

        /// <summary>
        /// 返回Request请求回来的结果：身份验证可能会过期
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        public string GetResponseString(HttpWebResponse response)
        {
            // Decodes the whole body as UTF-8 regardless of any charset the response declares.
            string result = string.Empty;
            // Closing the response stream through using releases the connection; the
            // HttpWebResponse object itself is not disposed here.
            using (Stream stream = response.GetResponseStream())
            {
                using (StreamReader reader = new StreamReader(stream, Encoding.GetEncoding("UTF-8")))
                {
                    result = reader.ReadToEnd();
                }
            }
            return result;
        }

        /// <summary>
        /// No cookies are sent, and the timeout may be null to keep the request default.
        /// </summary>
        public string DoGet(string url, int? timeout, WebHeaderCollection pHeader)
        {
            return this.GetResponseString(this.CreateGetHttpResponse(url, timeout, GetPostLocal.DefaultUserAgent, null, pHeader));
        }

        /// <summary>
        /// A null or empty UserAgent falls back to DefaultUserAgent inside CreateGetHttpResponse.
        /// </summary>
        public string DoGet(string url, string UserAgent, int? timeout, WebHeaderCollection pHeader)
        {
            return this.GetResponseString(this.CreateGetHttpResponse(url, timeout, UserAgent, null, pHeader));
        }

        /// <summary>
        /// Picks the string-body POST overload, so data is sent as-is in UTF-8 with ContentType as
        /// its content type.
        /// </summary>
        public string DoPost(string url, string data, int? timeout, WebHeaderCollection pHeader)
        {
            return this.GetResponseString(this.CreatePostHttpResponse(url, data, timeout, GetPostLocal.DefaultUserAgent, Encoding.UTF8, null, pHeader));
        }

        /// <summary>
        /// Same as the four-argument DoPost, but goes through the overload that attaches the client
        /// certificate when it is not null.
        /// </summary>
        public string DoPost(string url, string data, int? timeout, X509Certificate certificate, WebHeaderCollection pHeader)
        {
            return this.GetResponseString(this.CreatePostHttpResponse(url, data, timeout, GetPostLocal.DefaultUserAgent, Encoding.UTF8, null, certificate, pHeader));
        }

        /// <summary>
        /// Read by all three POST methods when they build the request; GET requests ignore it.
        /// </summary>
        public string ContentType = "application/json";

    }
}
