namespace Ralsanex.Kernos.MiniShell.Properties {

    /// <summary>
    /// The shell's user settings: the Programs tab's view mode and the "don't show again" choice of
    /// the close warning.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LargeIcon")]
        public global::System.Windows.Forms.View programsViewMode {
            get {
                return ((global::System.Windows.Forms.View)(this["programsViewMode"]));
            }
            set {
                this["programsViewMode"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DoNotShowCloseWarningMessage {
            get {
                return ((bool)(this["DoNotShowCloseWarningMessage"]));
            }
            set {
                this["DoNotShowCloseWarningMessage"] = value;
            }
        }
    }
}
