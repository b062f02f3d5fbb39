namespace Ralsanex.MiniToolbox.Properties {
	using System.Windows.Forms;
	using System.Runtime.CompilerServices;
    using Ralsanex.Kernos.Platform.ApplicationLauncher;
    using Ralsanex.Kernos.Platform.Detection;
    using Ralsanex.Kernos.Platform.Configuration.Sections;

    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public Settings() {
        }

        /// <summary>Gets the process-wide instance of the settings.
        /// </summary>
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        /// <summary> Gets and sets the view type of the popup windows for
        /// the native Programs version.
        /// </summary>
		[global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Tile")]
        public System.Windows.Forms.View programsViewMode {
            get {
                return ((System.Windows.Forms.View)(this["programsViewMode"]));
            }
            set {
                this["programsViewMode"] = value;
            }
        }

        /// <summary> Gets and sets the platform type
        /// for the native Programs version.
        /// </summary>
		[global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Platform {
            get {
                return ((string)(this["Platform"]));
            }
            set {
                this["Platform"] = value;
            }
        }

        /// <summary> Gets and sets the platform type
        /// for the user machine.
        /// </summary>
		[global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AXS300")]
        public string UserPlatform {
            get {
                return ((string)(this["UserPlatform"]));
            }
            set {
                this["UserPlatform"] = value;
            }
        }

        /// <summary> Gets and sets the view type of the popup windows for
        /// the native Tools version.
        /// </summary>
		[global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Tile")]
        public System.Windows.Forms.View ToolsViewMode {
            get {
                return ((System.Windows.Forms.View)(this["ToolsViewMode"]));
            }
            set {
                this["ToolsViewMode"] = value;
            }
        }
    }
}
