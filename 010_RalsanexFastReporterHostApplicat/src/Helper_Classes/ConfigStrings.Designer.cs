namespace Ralsanex.FastReporter.HostApplication.Helper_Classes {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ConfigStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ConfigStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Ralsanex.FastReporter.HostApplication.Helper_Classes.ConfigStrings", typeof(ConfigStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ApplicationLanguage {
            get {
                return ResourceManager.GetString("ApplicationLanguage", resourceCulture);
            }
        }
        
        internal static string Author {
            get {
                return ResourceManager.GetString("Author", resourceCulture);
            }
        }
        
        internal static string CDPMD {
            get {
                return ResourceManager.GetString("CDPMD", resourceCulture);
            }
        }
        
        internal static string Default {
            get {
                return ResourceManager.GetString("Default", resourceCulture);
            }
        }
        
        internal static string DefaultTemplatePath {
            get {
                return ResourceManager.GetString("DefaultTemplatePath", resourceCulture);
            }
        }
        
        internal static string Distance {
            get {
                return ResourceManager.GetString("Distance", resourceCulture);
            }
        }
        
        internal static string Files {
            get {
                return ResourceManager.GetString("Files", resourceCulture);
            }
        }
        
        internal static string Filter {
            get {
                return ResourceManager.GetString("Filter", resourceCulture);
            }
        }
        
        internal static string General {
            get {
                return ResourceManager.GetString("General", resourceCulture);
            }
        }

        internal static string ISShowClueModified {
            get {
                return ResourceManager.GetString("ISShowClueModified", resourceCulture);
            }
        }
        
        internal static string IsShowTimeDifference {
            get {
                return ResourceManager.GetString("IsShowTimeDifference", resourceCulture);
            }
        }
        
        internal static string IsSystemLanguage {
            get {
                return ResourceManager.GetString("IsSystemLanguage", resourceCulture);
            }
        }

        internal static string Project {
            get {
                return ResourceManager.GetString("Project", resourceCulture);
            }
        }
        
        internal static string ProjectFileExtension {
            get {
                return ResourceManager.GetString("ProjectFileExtension", resourceCulture);
            }
        }
        
        internal static string ProjectTemplatePath {
            get {
                return ResourceManager.GetString("ProjectTemplatePath", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePath {
            get {
                return ResourceManager.GetString("ReportTemplatePath", resourceCulture);
            }
        }
        
        internal static string ResultsTabControl {
            get {
                return ResourceManager.GetString("ResultsTabControl", resourceCulture);
            }
        }
        
        internal static string SaveFileDialogFilter {
            get {
                return ResourceManager.GetString("SaveFileDialogFilter", resourceCulture);
            }
        }
        
        internal static string SaveProjectAsTemplateDialogFilter {
            get {
                return ResourceManager.GetString("SaveProjectAsTemplateDialogFilter", resourceCulture);
            }
        }
        
        internal static string SaveProjectDialogFilter {
            get {
                return ResourceManager.GetString("SaveProjectDialogFilter", resourceCulture);
            }
        }
        
        internal static string TableLayoutPanel {
            get {
                return ResourceManager.GetString("TableLayoutPanel", resourceCulture);
            }
        }
        
        internal static string TemplateFile {
            get {
                return ResourceManager.GetString("TemplateFile", resourceCulture);
            }
        }
        
        internal static string TimeFormatValue {
            get {
                return ResourceManager.GetString("TimeFormatValue", resourceCulture);
            }
        }
        
        internal static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
        
        internal static string UnitSetting {
            get {
                return ResourceManager.GetString("UnitSetting", resourceCulture);
            }
        }
        
        internal static string Untitled {
            get {
                return ResourceManager.GetString("Untitled", resourceCulture);
            }
        }
    }
}
