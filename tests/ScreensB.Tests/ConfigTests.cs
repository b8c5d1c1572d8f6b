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
            ConfigHelper.AppSettings["SystemAddress"] = "http://127.0.0.1/erp";
            ConfigHelper.AppSettings["OLD_KEY"] = "1";
            ConfigHelper.SaveSettings();
            ConfigHelper.AppSettings.Remove("OLD_KEY");
            ConfigHelper.SaveSettings();

            ConfigHelper.LoadSettings();
            Assert.Equal("http://127.0.0.1/erp/", ConfigHelper.AppSettings["SystemAddress"]);
            Assert.Null(ConfigHelper.AppSettings["OLD_KEY"]);
        }
    }
}
