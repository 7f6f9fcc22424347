namespace Ui0000.Properties {
    /// <summary>
    ///   このクラスは、ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager のインスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Ui0000.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索操作の現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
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
        ///   Battery1 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Battery1 {
            get {
                return ResourceManager.GetString("Battery1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Battery2 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Battery2 {
            get {
                return ResourceManager.GetString("Battery2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Bridge Battery に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string BridgeBattery {
            get {
                return ResourceManager.GetString("BridgeBattery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Charged に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Charged {
            get {
                return ResourceManager.GetString("Charged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Charging に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Charging {
            get {
                return ResourceManager.GetString("Charging", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Connected に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Connected {
            get {
                return ResourceManager.GetString("Connected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Discharging に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Discharging {
            get {
                return ResourceManager.GetString("Discharging", resourceCulture);
            }
        }
        
        internal static string HelpLink {
            get {
                return ResourceManager.GetString("HelpLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Battery に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ItemName {
            get {
                return ResourceManager.GetString("ItemName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Not Connected に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NotConnected {
            get {
                return ResourceManager.GetString("NotConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   %（更新後に表示されます） に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Percentage {
            get {
                return ResourceManager.GetString("Percentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Unknown に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Unknown {
            get {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Unknown % に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string UnknownPercentage {
            get {
                return ResourceManager.GetString("UnknownPercentage", resourceCulture);
            }
        }
    }
}
