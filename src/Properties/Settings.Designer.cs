namespace UCBroadcastMessageTool.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.broadcasttools.example/Applications/CxN/BroadcastMessageManager/BroadcastM" +
            "essageManager.html")]
        public string AppHomePage {
            get {
                return ((string)(this["AppHomePage"]));
            }
            set {
                this["AppHomePage"] = value;
            }
        }

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
    }
}
