// The OFM plug-in's user settings: which columns and details its element table shows (all shown at first), kept by
// the ribbon tab's buttons and the table's menu.
namespace Ralsanex.FastReporter.OfmPlug.Properties {
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DisplayElementLoss {
            get {
                return ((bool)(this["DisplayElementLoss"]));
            }
            set {
                this["DisplayElementLoss"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DisplayElementType {
            get {
                return ((bool)(this["DisplayElementType"]));
            }
            set {
                this["DisplayElementType"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DisplayElements {
            get {
                return ((bool)(this["DisplayElements"]));
            }
            set {
                this["DisplayElements"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DisplayGroup {
            get {
                return ((bool)(this["DisplayGroup"]));
            }
            set {
                this["DisplayGroup"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DisplayIcons {
            get {
                return ((bool)(this["DisplayIcons"]));
            }
            set {
                this["DisplayIcons"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DisplayLength {
            get {
                return ((bool)(this["DisplayLength"]));
            }
            set {
                this["DisplayLength"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DisplayPosition {
            get {
                return ((bool)(this["DisplayPosition"]));
            }
            set {
                this["DisplayPosition"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DisplayRelfectance {
            get {
                return ((bool)(this["DisplayRelfectance"]));
            }
            set {
                this["DisplayRelfectance"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowDirectionColumn {
            get {
                return ((bool)(this["ShowDirectionColumn"]));
            }
            set {
                this["ShowDirectionColumn"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowIdentifiersColumn {
            get {
                return ((bool)(this["ShowIdentifiersColumn"]));
            }
            set {
                this["ShowIdentifiersColumn"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowResultsColumn {
            get {
                return ((bool)(this["ShowResultsColumn"]));
            }
            set {
                this["ShowResultsColumn"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowStatusColumn {
            get {
                return ((bool)(this["ShowStatusColumn"]));
            }
            set {
                this["ShowStatusColumn"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowWavelengthColumn {
            get {
                return ((bool)(this["ShowWavelengthColumn"]));
            }
            set {
                this["ShowWavelengthColumn"] = value;
            }
        }
    }
}
