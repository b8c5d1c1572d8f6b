namespace Priratec.Windows.Forms.Properties {
    /// <summary>
    ///   用於查詢當地語系化字串等的強類型資源類別。
    /// </summary>
    // 這個類別是自動利用 StronglyTypedResourceBuilder
    // 類別透過工具 (例如 ResGen 或 Visual Studio) 自動產生的。
    // 若要加入或移除成員，請編輯您的 .ResX 檔，然後
    // 重新執行 ResGen (利用 /str 選項)，或重建您的 VS 專案。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources_EN {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources_EN() {
        }
        
        /// <summary>
        ///   傳回這個類別使用的快取的 ResourceManager 執行個體。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Priratec.Windows.Forms.Properties.Resources_EN", typeof(Resources_EN).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   覆寫目前執行緒的 CurrentUICulture 屬性，對
        ///   所有的資源查閱執行「搜尋」。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   查詢類似
        /// <請選擇欲開啟的連結> 的當地語系化字串。
        /// </summary>
        internal static string ADDRESS_CHOOSE {
            get {
                return ResourceManager.GetString("ADDRESS_CHOOSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似
        /// <此位址無法顯示網站...請修改位址資訊> 的當地語系化字串。
        /// </summary>
        internal static string ADDRESS_CONN_FAIL {
            get {
                return ResourceManager.GetString("ADDRESS_CONN_FAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似
        /// <位址不能為空白> 的當地語系化字串。
        /// </summary>
        internal static string ADDRESS_EMPTY {
            get {
                return ResourceManager.GetString("ADDRESS_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 關閉 的當地語系化字串。
        /// </summary>
        internal static string BTN_CLOSE {
            get {
                return ResourceManager.GetString("BTN_CLOSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 刪除 的當地語系化字串。
        /// </summary>
        internal static string BTN_DEL {
            get {
                return ResourceManager.GetString("BTN_DEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 新增 的當地語系化字串。
        /// </summary>
        internal static string BTN_NEW {
            get {
                return ResourceManager.GetString("BTN_NEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 儲存 的當地語系化字串。
        /// </summary>
        internal static string BTN_SAVE {
            get {
                return ResourceManager.GetString("BTN_SAVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 啟動 的當地語系化字串。
        /// </summary>
        internal static string BTN_START {
            get {
                return ResourceManager.GetString("BTN_START", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 確定移除此項目 的當地語系化字串。
        /// </summary>
        internal static string DELETE_COMFIRM {
            get {
                return ResourceManager.GetString("DELETE_COMFIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 啟動64位元模式
        ///(Chrome、Firefox、Safari...等WebKit瀏覽器無效) 的當地語系化字串。
        /// </summary>
        internal static string ENABLE_64 {
            get {
                return ResourceManager.GetString("ENABLE_64", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 線上ERP 的當地語系化字串。
        /// </summary>
        internal static string FORM_TITLE {
            get {
                return ResourceManager.GetString("FORM_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 設為預設值 的當地語系化字串。
        /// </summary>
        internal static string SET_DEFAULT {
            get {
                return ResourceManager.GetString("SET_DEFAULT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 位址 的當地語系化字串。
        /// </summary>
        internal static string SITE_ADR {
            get {
                return ResourceManager.GetString("SITE_ADR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 名稱 的當地語系化字串。
        /// </summary>
        internal static string SITE_NAME {
            get {
                return ResourceManager.GetString("SITE_NAME", resourceCulture);
            }
        }
    }
}
