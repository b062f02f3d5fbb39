namespace Ralsanex.Otdr.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ResourcesEx {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ResourcesEx() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Ralsanex.Otdr.Properties.ResourcesEx", typeof(ResourcesEx).Assembly);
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

        internal static byte[] OtdrImage {
            get {
                object obj = ResourceManager.GetObject("OtdrImage", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] OlmImage {
            get {
                object obj = ResourceManager.GetObject("OlmImage", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static System.Drawing.Icon calendar_find {
            get {
                object obj = ResourceManager.GetObject("calendar_find", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon ModuleOtdrIcon {
            get {
                object obj = ResourceManager.GetObject("ModuleOtdrIcon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon Monitor7000Icon {
            get {
                object obj = ResourceManager.GetObject("Monitor7000Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon OldOtdrIcon {
            get {
                object obj = ResourceManager.GetObject("OldOtdrIcon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon OlmIcon {
            get {
                object obj = ResourceManager.GetObject("OlmIcon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon OtdrAdvancedIcon {
            get {
                object obj = ResourceManager.GetObject("OtdrAdvancedIcon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon OtdrAutoIcon {
            get {
                object obj = ResourceManager.GetObject("OtdrAutoIcon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon OtdrFastCheckIcon {
            get {
                object obj = ResourceManager.GetObject("OtdrFastCheckIcon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon OtdrFaultFinderIcon {
            get {
                object obj = ResourceManager.GetObject("OtdrFaultFinderIcon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon OtdrHostServiceIcon {
            get {
                object obj = ResourceManager.GetObject("OtdrHostServiceIcon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon OtdrIcon {
            get {
                object obj = ResourceManager.GetObject("OtdrIcon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon OtdrTemplateIcon {
            get {
                object obj = ResourceManager.GetObject("OtdrTemplateIcon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon TComOtdr {
            get {
                object obj = ResourceManager.GetObject("TComOtdr", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
    }
}
