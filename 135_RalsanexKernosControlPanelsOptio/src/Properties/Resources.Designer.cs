namespace Ralsanex.Kernos.ControlPanels.OptionsActivation.Properties {
    using System;
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Ralsanex.Kernos.ControlPanels.OptionsActivation.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ActivationError {
            get {
                return ResourceManager.GetString("ActivationError", resourceCulture);
            }
        }
        
        internal static string ActivationErrorTokenCheckUpdate {
            get {
                return ResourceManager.GetString("ActivationErrorTokenCheckUpdate", resourceCulture);
            }
        }
        
        internal static string ActivationErrorUnknown {
            get {
                return ResourceManager.GetString("ActivationErrorUnknown", resourceCulture);
            }
        }
        
        internal static string ActivationModuleNotFound {
            get {
                return ResourceManager.GetString("ActivationModuleNotFound", resourceCulture);
            }
        }
        
        internal static string ActivationSuccess {
            get {
                return ResourceManager.GetString("ActivationSuccess", resourceCulture);
            }
        }
        
        internal static string ErrorInvalidSerial {
            get {
                return ResourceManager.GetString("ErrorInvalidSerial", resourceCulture);
            }
        }
        
        internal static string FileNotFound {
            get {
                return ResourceManager.GetString("FileNotFound", resourceCulture);
            }
        }
        
        internal static string KeyFileFilter {
            get {
                return ResourceManager.GetString("KeyFileFilter", resourceCulture);
            }
        }
        
        internal static string OptionActivation {
            get {
                return ResourceManager.GetString("OptionActivation", resourceCulture);
            }
        }
        
        internal static string SN {
            get {
                return ResourceManager.GetString("SN", resourceCulture);
            }
        }
        
        internal static string SoftwareOptionsNotSupported {
            get {
                return ResourceManager.GetString("SoftwareOptionsNotSupported", resourceCulture);
            }
        }
        
        internal static System.Drawing.Icon Installed {
            get {
                object obj = ResourceManager.GetObject("Installed", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon NotInstalled {
            get {
                object obj = ResourceManager.GetObject("NotInstalled", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
    }
}
