/*
 * The assembly's settings class (Properties.Settings) as the settings designer writes it, holding
 * the one setting the code reads: the default address of the ERPWS SunService proxy. CallService
 * sets the real address from BuyWSUrl before any call; the default points at this machine.
 */
namespace Priratec.Windows.Forms.Properties {

    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1/SunService.asmx")]
        public string UserControls_ERPWS_SunService {
            get {
                return ((string)(this["UserControls_ERPWS_SunService"]));
            }
        }
    }
}
