/*
 * Exercises ConfigHelper, whose AppSettings collection SaveSettings writes to Config.xml beside
 * the helper's assembly and LoadSettings reads back. Both tests share that one file.
 */
using System.IO;
using System.Xml;
using Priratec.Windows.Forms;
using Xunit;

namespace ScreensB.Tests
{
    // Job 33: client settings in Config.xml beside the assembly.
    public class ConfigTests
    {
        [Fact]
        public void SystemAddressGetsTrailingSlashAndDroppedKeysAreRemovedOnSave()
        {
            // Stored without a trailing slash. After the reload, the value is expected to end with
            // one.
            ConfigHelper.AppSettings["SystemAddress"] = "http://127.0.0.1/erp";
            ConfigHelper.AppSettings["OLD_KEY"] = "1";
            ConfigHelper.SaveSettings();
            // The second save must remove OLD_KEY from the file itself, not only from memory,
            // because the reload below reads the file.
            ConfigHelper.AppSettings.Remove("OLD_KEY");
            ConfigHelper.SaveSettings();

            ConfigHelper.LoadSettings();
            Assert.Equal("http://127.0.0.1/erp/", ConfigHelper.AppSettings["SystemAddress"]);
            Assert.Null(ConfigHelper.AppSettings["OLD_KEY"]);
        }

        [Fact]
        public void SaveWritesSettingsBesideACommentInAppSettings()
        {
            ConfigHelper.SaveSettings();
            string file = Path.Combine(Path.GetDirectoryName(typeof(ConfigHelper).Assembly.Location), "Config.xml");
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            // A comment node is put first in appSettings, so the next save has to cope with a
            // child that is not an add element.
            doc.SelectSingleNode("/configuration/appSettings").PrependChild(doc.CreateComment("site"));
            doc.Save(file);

            ConfigHelper.AppSettings["NEW_KEY"] = "2";
            ConfigHelper.SaveSettings();

            Assert.Contains("<add key=\"NEW_KEY\" value=\"2\" />", File.ReadAllText(file));
        }
    }
}
