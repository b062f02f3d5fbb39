// The OLTS plug-in's user settings (apply-configuration dialog layout, bidirectional file creation, reference unit, OPM
// multifiber modes), written from the settings this part's files read and write (its generated file is not in the tree);
// the defaults of the bidirectional file creation are those of 162's BidirectionalFileCreationSettings.
namespace Ralsanex.FastReporter.OltsPlug.Properties {


    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.3.0.0")]
    internal sealed partial class OLTSPlugSettings : global::System.Configuration.ApplicationSettingsBase {

        private static OLTSPlugSettings defaultInstance = ((OLTSPlugSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new OLTSPlugSettings())));

        public static OLTSPlugSettings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200")]
        public int ApplyConfigDialogNameColWidth {
            get {
                return ((int)(this["ApplyConfigDialogNameColWidth"]));
            }
            set {
                this["ApplyConfigDialogNameColWidth"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300")]
        public int ApplyConfigDialogDescriptionColWidth {
            get {
                return ((int)(this["ApplyConfigDialogDescriptionColWidth"]));
            }
            set {
                this["ApplyConfigDialogDescriptionColWidth"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ApplyConfigDialogSortColumIndex {
            get {
                return ((int)(this["ApplyConfigDialogSortColumIndex"]));
            }
            set {
                this["ApplyConfigDialogSortColumIndex"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ApplyConfigDialogSortType {
            get {
                return ((string)(this["ApplyConfigDialogSortType"]));
            }
            set {
                this["ApplyConfigDialogSortType"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100, 100")]
        public global::System.Drawing.Point ApplyConfigurationDialogLocation {
            get {
                return ((global::System.Drawing.Point)(this["ApplyConfigurationDialogLocation"]));
            }
            set {
                this["ApplyConfigurationDialogLocation"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("640, 480")]
        public global::System.Drawing.Size ApplyConfigurationDialogSize {
            get {
                return ((global::System.Drawing.Size)(this["ApplyConfigurationDialogSize"]));
            }
            set {
                this["ApplyConfigurationDialogSize"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ApplyConfigurationImportPath {
            get {
                return ((string)(this["ApplyConfigurationImportPath"]));
            }
            set {
                this["ApplyConfigurationImportPath"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AutoNamePrefix {
            get {
                return ((string)(this["AutoNamePrefix"]));
            }
            set {
                this["AutoNamePrefix"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AutoNameSuffix {
            get {
                return ((string)(this["AutoNameSuffix"]));
            }
            set {
                this["AutoNameSuffix"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("atobdocumentationsupported")]
        public string DocumentationTypeSupported {
            get {
                return ((string)(this["DocumentationTypeSupported"]));
            }
            set {
                this["DocumentationTypeSupported"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FileDirectory {
            get {
                return ((string)(this["FileDirectory"]));
            }
            set {
                this["FileDirectory"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ABName")]
        public string FileNameType {
            get {
                return ((string)(this["FileNameType"]));
            }
            set {
                this["FileNameType"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string IdentifierSeparator {
            get {
                return ((string)(this["IdentifierSeparator"]));
            }
            set {
                this["IdentifierSeparator"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool KeepOriginalFilesInProject {
            get {
                return ((bool)(this["KeepOriginalFilesInProject"]));
            }
            set {
                this["KeepOriginalFilesInProject"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("dB")]
        public string DisplayReferenceUnit {
            get {
                return ((string)(this["DisplayReferenceUnit"]));
            }
            set {
                this["DisplayReferenceUnit"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool OpmMfFiberMode {
            get {
                return ((bool)(this["OpmMfFiberMode"]));
            }
            set {
                this["OpmMfFiberMode"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool OpmMfVirtualBidirMode {
            get {
                return ((bool)(this["OpmMfVirtualBidirMode"]));
            }
            set {
                this["OpmMfVirtualBidirMode"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NetworkApplicationSummary {
            get {
                return ((bool)(this["NetworkApplicationSummary"]));
            }
            set {
                this["NetworkApplicationSummary"] = value;
            }
        }
    }
}
