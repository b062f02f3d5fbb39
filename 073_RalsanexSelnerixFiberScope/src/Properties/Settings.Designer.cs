namespace Ralsanex.Selnerix.FiberScope.Properties {

    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UseSystemLanguage {
            get {
                return ((bool)(this["UseSystemLanguage"]));
            }
            set {
                this["UseSystemLanguage"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("en-US")]
        public global::System.Globalization.CultureInfo AlternativeLanguage {
            get {
                return ((global::System.Globalization.CultureInfo)(this["AlternativeLanguage"]));
            }
            set {
                this["AlternativeLanguage"] = value;
            }
        }

        /// <summary>Brightness in percent; below the device minimum means not set.</summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int Brightness {
            get {
                return ((int)(this["Brightness"]));
            }
            set {
                this["Brightness"] = value;
            }
        }

        /// <summary>Contrast in percent; below the device minimum means not set.</summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int Contrast {
            get {
                return ((int)(this["Contrast"]));
            }
            set {
                this["Contrast"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastOpenSaveFolder {
            get {
                return ((string)(this["LastOpenSaveFolder"]));
            }
            set {
                this["LastOpenSaveFolder"] = value;
            }
        }

        /// <summary>Interval in milliseconds between two checks of the probe's capture button.</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200")]
        public int Usb28xxBDAButtonDetectionInterval {
            get {
                return ((int)(this["Usb28xxBDAButtonDetectionInterval"]));
            }
        }
    }
}
