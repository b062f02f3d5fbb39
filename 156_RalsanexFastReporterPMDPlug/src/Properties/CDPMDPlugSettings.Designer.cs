namespace Ralsanex.FastReporter.PMDPlug.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.3.0.0")]
    internal sealed partial class CDPMDPlugSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static CDPMDPlugSettings defaultInstance = ((CDPMDPlugSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new CDPMDPlugSettings())));
        
        public static CDPMDPlugSettings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowLambdaZeroGrid {
            get {
                return ((bool)(this["ShowLambdaZeroGrid"]));
            }
            set {
                this["ShowLambdaZeroGrid"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("measureWavelength")]
        public string TableWaveLength {
            get {
                return ((string)(this["TableWaveLength"]));
            }
            set {
                this["TableWaveLength"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Coefficient {
            get {
                return ((bool)(this["Coefficient"]));
            }
            set {
                this["Coefficient"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExecutionForFirstTime {
            get {
                return ((bool)(this["ExecutionForFirstTime"]));
            }
            set {
                this["ExecutionForFirstTime"] = value;
            }
        }
    }
}
