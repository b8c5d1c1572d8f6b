/*
 * Loads the package list from the site's UserControls folder and selects the packages that are
 * marked Always, missing locally, or older locally than their listed Date. These are downloaded
 * through a dialog, from the CDN address when CDNHelper returns one and otherwise from the list
 * folder. Only after the dialog returns OK does each downloaded file get its listed Date as write
 * time, so the next check sees it as current, and zip packages are extracted into the local
 * folder. CheckDownload filters only full runs; a run with dllName keeps just the matching
 * packages.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using Priratec.Net;

namespace UserControlsLoader
{
    // 檢查並下載程式: brings the packages the site lists in UserControls/Packages.xml into the
    // local folder when the local copy is missing or older than the listed date, and unpacks a
    // .zip package there. File lists the files a package puts into the local folder:
    // <Packages>
    //   <Package FileName="A.dll" Date="2026-12-01 10:00:00"><File>A.dll</File></Package>
    //   <Package FileName="Resource.zip" Date="..." Download="IfNotExist|Always"><File>x.resources</File></Package>
    // </Packages>
    public static class AssemblyCensor
    {
        public enum BrowserType
        {
            IE,
            ERP,
            WinForm,
            Winform,
            SLAssist,
            Zip,
            DotNet
        }

        /// <summary>
        /// Asked for each listed package when Checkup runs over all packages; false leaves it out.
        /// </summary>
        public static Func<XmlNode, bool> CheckDownload;

        public static bool Checkup(string systemAddress, string localPath, string lang, BrowserType browserType, string mode)
        {
            return Checkup(systemAddress, localPath, lang, browserType, mode, null);
        }

        /// <summary>
        /// Downloads the listed packages (only the one named dllName, or holding it, when given)
        /// and returns true when anything was downloaded.
        /// </summary>
        public static bool Checkup(string systemAddress, string localPath, string lang, BrowserType browserType, string mode, string dllName)
        {
            // The trailing slash makes "UserControls/" a path segment: "site/app" becomes
            // "site/app/UserControls/".
            if (!systemAddress.EndsWith("/"))
                systemAddress += "/";
            string listAddress = systemAddress + "UserControls/";
            // An empty CDN address falls back to the list folder itself.
            string fileAddress = new CDNHelper(listAddress).GetCDNAddress();
            if (fileAddress == string.Empty)
                fileAddress = listAddress;

            XmlDocument doc = new XmlDocument();
            // With XmlResolver set to null, loading the list never fetches external DTDs or
            // entities it references.
            doc.XmlResolver = null;
            WebRequest request = WebRequest.Create(listAddress + "Packages.xml");
            request.Credentials = CredentialCache.DefaultCredentials;
            using (WebResponse response = request.GetResponse())
            using (Stream stream = response.GetResponseStream())
            {
                doc.Load(stream);
            }

            ArrayList fileList = new ArrayList();
            List<XmlNode> packages = new List<XmlNode>();
            foreach (XmlNode n in doc.DocumentElement.SelectNodes("Package"))
            {
                string fileName = n.Attributes["FileName"].Value;
                if (string.IsNullOrEmpty(dllName))
                {
                    if (CheckDownload != null && !CheckDownload(n))
                        continue;
                }
                else if (!IsNamed(n, dllName))
                {
                    continue;
                }

                string local = localPath + fileName;
                string download = n.Attributes["Download"] == null ? string.Empty : n.Attributes["Download"].Value;
                // Always downloads every time, and a missing file always downloads. Otherwise
                // IfNotExist keeps the local copy, and any other Download value compares write
                // times: a local file written a day before the listed Date is fetched again.
                if (download == "Always" || !File.Exists(local)
                    || (download != "IfNotExist" && File.GetLastWriteTime(local) < ServerDate(n)))
                {
                    fileList.Add(fileName);
                    packages.Add(n);
                }
            }
            if (fileList.Count == 0)
                return false;

            // Only the first entry of a ;-separated list is used, so "zh-TW;en" gives "zh-TW".
            StaticHelper.Language = lang == null ? string.Empty : lang.Split(';')[0];
            using (SingleDownLoadDialog20 dialog = new SingleDownLoadDialog20())
            {
                dialog.RemotingPath = fileAddress;
                dialog.LocalPath = localPath;
                dialog.FileList = fileList;
                // Any result other than OK returns false, and nothing is stamped or extracted.
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;
            }

            foreach (XmlNode n in packages)
            {
                string local = localPath + n.Attributes["FileName"].Value;
                // Stamping must follow the download. It sets the local time equal to the listed
                // Date, which the < comparison then treats as up to date.
                File.SetLastWriteTime(local, ServerDate(n));
                if (local.EndsWith(".zip", StringComparison.OrdinalIgnoreCase))
                    new FastZip().ExtractZip(local, localPath, null);
            }
            return true;
        }

        private static DateTime ServerDate(XmlNode package)
        {
            // The Date is parsed with the invariant culture, so reading the list does not depend
            // on the machine's regional settings.
            return Convert.ToDateTime(package.Attributes["Date"].Value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The match is case-insensitive against the package FileName or any File entry, so naming
        /// a dll shipped inside a zip selects that zip.
        /// </summary>
        private static bool IsNamed(XmlNode package, string dllName)
        {
            if (string.Compare(package.Attributes["FileName"].Value, dllName, StringComparison.OrdinalIgnoreCase) == 0)
                return true;
            foreach (XmlNode file in package.SelectNodes("File"))
            {
                if (string.Compare(file.InnerText, dllName, StringComparison.OrdinalIgnoreCase) == 0)
                    return true;
            }
            return false;
        }
    }
}
