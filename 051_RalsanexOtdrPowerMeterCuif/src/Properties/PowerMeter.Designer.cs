namespace Ralsanex.Otdr.PowerMeter.Cuif.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class PowerMeter : global::System.Configuration.ApplicationSettingsBase {
        
        private static PowerMeter defaultInstance = ((PowerMeter)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new PowerMeter())));
        
        public static PowerMeter Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowCWDMWavelengths {
            get {
                return ((bool)(this["ShowCWDMWavelengths"]));
            }
            set {
                this["ShowCWDMWavelengths"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastSelectedWavelength {
            get {
                return ((string)(this["LastSelectedWavelength"]));
            }
            set {
                this["LastSelectedWavelength"] = value;
            }
        }
    }
}
