/*
 * Checks that CDNHelper, given a site's UserControls address, reads CDN.xml there and returns the
 * enabled CDN address with a trailing slash. A unique dotted host name is registered with
 * WebRequest so requests to it reach a local TestSite.
 */
using System;
using System.Net;
using System.Text;
using UserControlsLoader;
using Xunit;

namespace Loader.Tests
{
    public class CDNHelperTests
    {
        /// <summary>Sends requests for a dotted host name to the test site, so CDNHelper sees a DNS address.</summary>
        private class ToSite : IWebRequestCreate
        {
            private readonly string _site;
            public ToSite(string site) { _site = site; }
            /// <summary>
            /// Keeps only the path and query, so requests land under the test site's root.
            /// </summary>
            public WebRequest Create(Uri uri) { return WebRequest.CreateDefault(new Uri(_site + uri.PathAndQuery.TrimStart('/'))); }
        }

        [Fact]
        public void GetCDNAddress_ReadsCdnXmlFromTheSite()
        {
            using (var site = new TestSite())
            {
                site.Put("UserControls/CDN.xml", Encoding.UTF8.GetBytes("<CDN><URL Enable=\"T\" Address=\"http://cdn.x/usercontrols\"/></CDN>"));
                // A fresh GUID keeps this host unique, since RegisterPrefix is process-wide and
                // has no way to unregister.
                string host = "http://erp" + Guid.NewGuid().ToString("N") + ".test/";
                WebRequest.RegisterPrefix(host, new ToSite(site.Address));
                Assert.Equal("http://cdn.x/usercontrols/", new CDNHelper(host + "UserControls/").GetCDNAddress());
                Assert.Contains("UserControls/CDN.xml", site.Requests);
            }
        }
    }
}
