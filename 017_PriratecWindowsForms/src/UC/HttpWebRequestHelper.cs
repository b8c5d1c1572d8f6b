/*
 * Sends form-encoded POST requests with a fixed token header and returns the response body as a
 * string. Post does the work. PostByAsync runs Post through a delegate with a 10-second timeout
 * but waits on it with EndInvoke, so it still blocks its caller. Network failures come back as
 * strings beginning with 出错信息 rather than as exceptions, so callers must inspect the returned
 * text; other exceptions propagate.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Text;


namespace Priratec.Windows.Forms.UC
{
    /// <summary>
    /// http login helper
    /// </summary>
    public class HttpWebRequestHelper
    {
        public delegate string AsyncHandler(
                 string url,
                 IDictionary<string, string> parameters,
                 Encoding charset,
                 int timeout);

        /// <summary>
        /// Completion callback; it only recovers the delegate from AsyncState, and the result is
        /// collected by EndInvoke in PostByAsync.
        /// </summary>
        private static void AsycnComplete(System.IAsyncResult result)
        {
            AsyncHandler caller = (AsyncHandler)result.AsyncState;
        }

        public static string PostByAsync(string url, IDictionary<string, string> parameters, Encoding charset)
        {
            AsyncHandler handler = new AsyncHandler(Post);

            int timeout = 10;
            IAsyncResult result = handler.BeginInvoke(url, parameters, charset, timeout, new AsyncCallback(AsycnComplete), handler);

            // EndInvoke blocks until Post finishes and rethrows any exception that Post did not
            // catch.
            string ret = handler.EndInvoke(result);
            return ret;
        }

        private static readonly string DefaultUserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; SV1; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";

        private static bool CheckValidationResult(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors errors)
        {
            return errors == System.Net.Security.SslPolicyErrors.None;
        }

        public static string Post(string url, IDictionary<string, string> parameters, Encoding charset, int timeout)
        {
            try
            {
                // A null url throws NullReferenceException here, which the WebException handler
                // does not catch.
                if (url.Trim().Length == 0)
                {
                    return "出错信息：URL不能为空";
                }
                HttpWebRequest req = null;

                // Replaces the process-wide certificate callback on every call, so it affects all
                // HTTPS requests in the process; the callback accepts a certificate only when
                // there are no SSL policy errors.
                ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
                req = WebRequest.Create(url) as HttpWebRequest;

                req.ProtocolVersion = HttpVersion.Version10;

                req.Method = "POST";
                // timeout is in seconds, so 10 becomes 10000 ms.
                req.Timeout = timeout * 1000;
                req.Headers.Add("token", "YOUR_API_TOKEN");
                req.ContentType = "application/x-www-form-urlencoded";
                req.UserAgent = DefaultUserAgent;

                req.ServicePoint.Expect100Continue = false;
                req.ServicePoint.UseNagleAlgorithm = false;
                req.ServicePoint.ConnectionLimit = 65500;
                req.AllowWriteStreamBuffering = false;

                req.Proxy = null;
                req.KeepAlive = false;
                ServicePoint requestServ = req.ServicePoint;
                // This is the same ServicePoint as above, so the limit ends at 1000, not 65500.
                requestServ.ConnectionLimit = 1000;  

                // With no parameters, no body is written and ContentLength stays unset.
                if (parameters != null && parameters.Count != 0)
                {
                    StringBuilder buffer = new StringBuilder();
                    int i = 0;
                    // Keys and values are URL-encoded in charset; {a:1, b:2} yields a=1&b=2.
                    foreach (string key in parameters.Keys)
                    {
                        if (i > 0)
                        {
                            buffer.AppendFormat("&{0}={1}", System.Web.HttpUtility.UrlEncode(key, charset), System.Web.HttpUtility.UrlEncode(parameters[key], charset));
                        }
                        else
                        {
                            buffer.AppendFormat("{0}={1}", System.Web.HttpUtility.UrlEncode(key, charset), System.Web.HttpUtility.UrlEncode(parameters[key], charset));
                        }
                        i++;
                    }
                    byte[] data = charset.GetBytes(buffer.ToString());
                    
                    // Required because AllowWriteStreamBuffering is false, so the length must be
                    // known before writing.
                    req.ContentLength = data.Length;

                    using (Stream stream = req.GetRequestStream())
                    {
                        stream.Write(data, 0, data.Length);
                    }
                }
                string result = string.Empty;
                using (HttpWebResponse resp = req.GetResponse() as HttpWebResponse)
                {
                    using (Stream stream = resp.GetResponseStream())
                    {
                        //获取内容
                        using (StreamReader reader = new StreamReader(stream, charset ?? Encoding.UTF8))
                        {
                            // The response is decoded with charset, falling back to UTF-8 when
                            // none is given.
                            result = reader.ReadToEnd();
                        }
                        // This reply text is mapped to an empty string, so callers see empty
                        // rather than the message.
                        if (result == "Httpinterface Check Fail")
                            result = string.Empty;
                    }
                    return result;
                }
            }
            catch (WebException ex)
            {
                if (ex.Response != null)
                {
                    ex.Response.Close();
                }
                // Any other WebException, including an HTTP error status from GetResponse, is
                // reported as a connection failure.
                if (ex.Status == WebExceptionStatus.Timeout)
                {
                    return "出错信息：访问超时";
                }
                else
                {
                    return "出错信息：无法连接到远程服务器";
                }
            }
        }
    }
}
