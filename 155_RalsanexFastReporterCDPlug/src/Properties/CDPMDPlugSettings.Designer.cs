// The CD plug-in's user settings (lambda zero grid, table wavelength, coefficient), the same settings as the PMD plug-in's
// Properties/CDPMDPlugSettings.Designer.cs under this plug-in's namespace (its generated file is not in the tree).
namespace Ralsanex.FastReporter.CdPlug.Properties {
    
    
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
