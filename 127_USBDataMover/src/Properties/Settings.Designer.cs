#pragma warning disable 1591

namespace USBDataMover.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether Shared Documents is selected checkbox is checked.
        /// </summary>
        /// <value><c>true</c> if Shared Documents is selected checkbox is checked; otherwise, <c>false</c>.</value>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SharedDocumentsIsSelected {
            get {
                return ((bool)(this["SharedDocumentsIsSelected"]));
            }
            set {
                this["SharedDocumentsIsSelected"] = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the settings my documents is selected. Indicating true or false that My Document can be sel
        /// or desel.
        /// </summary>
        /// <value>The settings my documents is selected.</value>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public bool MyDocumentsIsSelected {
            get {
                return ((bool)(this["MyDocumentsIsSelected"]));
            }
            set {
                this["MyDocumentsIsSelected"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection SourceFolders {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["SourceFolders"]));
            }
            set {
                this["SourceFolders"] = value;
            }
        }
        
        /// <summary>
        /// Gets or sets status of source folder list whether it is selected or not during last save.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection SourceFolderIsSelected {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["SourceFolderIsSelected"]));
            }
            set {
                this["SourceFolderIsSelected"] = value;
            }
        }
    }
}

#pragma warning restore 1591
