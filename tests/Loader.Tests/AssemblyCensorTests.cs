/*
 * Drives AssemblyCensor.Checkup against a TestSite serving a UserControls folder. The folder holds
 * a plain A.dll, a Pack.zip containing B.dll, and a Packages.xml listing both packages and their
 * files. The first run must fill an empty local folder, extracting B.dll from the zip, and return
 * true. A repeat run returns false and asks only for Packages.xml. Other tests check that naming
 * one DLL limits the update to that package, and that the static CheckDownload hook can refuse
 * single packages. The site's Requests list shows what each run fetched.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using UserControlsLoader;
using Xunit;

namespace Loader.Tests
{
    public class AssemblyCensorTests
    {
        /// <summary>
        /// Distinct contents, so each assertion shows which source a local file came from.
        /// </summary>
        private static readonly byte[] Dll = Encoding.ASCII.GetBytes("new A.dll");
        private static readonly byte[] Packed = Encoding.ASCII.GetBytes("B.dll from the zip");

        private static TestSite Site()
        {
            var site = new TestSite();
            site.Put("UserControls/A.dll", Dll);
            var zip = new MemoryStream();
            // Disposing the ZipOutputStream finishes the archive, so ToArray must come after the
            // using block; ToArray still works on the closed MemoryStream.
            using (var z = new ZipOutputStream(zip))
            {
                z.PutNextEntry(new ZipEntry("B.dll"));
                z.Write(Packed, 0, Packed.Length);
            }
            site.Put("UserControls/Pack.zip", zip.ToArray());
            site.Put("UserControls/Packages.xml", Encoding.UTF8.GetBytes(
                "<Packages><Package FileName=\"A.dll\" Date=\"2026-01-02 03:04:05\"><File>A.dll</File></Package>" +
                "<Package FileName=\"Pack.zip\" Date=\"2026-01-02 03:04:05\"><File>B.dll</File></Package></Packages>"));
            return site;
        }

        [Fact]
        public void Checkup_BringsDllAndZipIntoEmptyFolder_AndSecondRunDownloadsNothing()
        {
            using (var site = Site())
            {
                string local = TestSite.NewFolder();
                Assert.True(AssemblyCensor.Checkup(site.Address, local, "EN-US", AssemblyCensor.BrowserType.WinForm, ""));
                Assert.Equal(Dll, File.ReadAllBytes(local + "A.dll"));
                Assert.Equal(Packed, File.ReadAllBytes(local + "B.dll"));

                // Cleared so the request list afterwards holds only what the second run asked for.
                site.Requests.Clear();
                Assert.False(AssemblyCensor.Checkup(site.Address, local, "EN-US", AssemblyCensor.BrowserType.WinForm, ""));
                Assert.Equal(new[] { "UserControls/Packages.xml" }, site.Requests.ToArray());
            }
        }

        [Fact]
        public void Checkup_WithDllName_ReplacesOnlyThatOlderCopy()
        {
            using (var site = Site())
            {
                string local = TestSite.NewFolder();
                File.WriteAllText(local + "A.dll", "old");
                // The local copy is made older than the package entry, so it counts as outdated.
                File.SetLastWriteTime(local + "A.dll", new DateTime(2025, 1, 1));
                Assert.True(AssemblyCensor.Checkup(site.Address, local, "EN-US", AssemblyCensor.BrowserType.ERP, "ERP", "A.dll"));
                Assert.Equal(Dll, File.ReadAllBytes(local + "A.dll"));
                // The zip is never requested, showing that the DLL name narrows the run to the
                // A.dll package.
                Assert.DoesNotContain("UserControls/Pack.zip", site.Requests);
            }
        }

        [Fact]
        public void Checkup_SkipsPackagesCheckDownloadRefuses()
        {
            using (var site = Site())
            {
                string local = TestSite.NewFolder();
                // The hook receives each package node; it is reset in finally so later tests run
                // with no filter.
                AssemblyCensor.CheckDownload = n => n.Attributes["FileName"].Value != "Pack.zip";
                try
                {
                    AssemblyCensor.Checkup(site.Address, local, "EN-US", AssemblyCensor.BrowserType.Winform, "ERP");
                }
                finally
                {
                    AssemblyCensor.CheckDownload = null;
                }
                Assert.True(File.Exists(local + "A.dll"));
                // Only the refused package is absent; A.dll being present shows the rest of the
                // run still happened.
                Assert.False(File.Exists(local + "Pack.zip"));
            }
        }
    }
}
