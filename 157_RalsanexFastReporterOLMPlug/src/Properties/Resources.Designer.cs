namespace Ralsanex.FastReporter.OlmPlug.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Ralsanex.FastReporter.OlmPlug.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static System.Drawing.Bitmap add {
            get {
                object obj = ResourceManager.GetObject("add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap add_disabled {
            get {
                object obj = ResourceManager.GetObject("add_disabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Del {
            get {
                object obj = ResourceManager.GetObject("Del", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Del_Disabled {
            get {
                object obj = ResourceManager.GetObject("Del_Disabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Fail {
            get {
                object obj = ResourceManager.GetObject("Fail", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Fail_Glossy_32 {
            get {
                object obj = ResourceManager.GetObject("Fail Glossy 32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Inverted_Mini_Combiner_1x128 {
            get {
                object obj = ResourceManager.GetObject("Inverted_Mini_Combiner_1x128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Inverted_Mini_Combiner_1x16 {
            get {
                object obj = ResourceManager.GetObject("Inverted_Mini_Combiner_1x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Inverted_Mini_Combiner_1x2 {
            get {
                object obj = ResourceManager.GetObject("Inverted_Mini_Combiner_1x2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Inverted_Mini_Combiner_1x32 {
            get {
                object obj = ResourceManager.GetObject("Inverted_Mini_Combiner_1x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Inverted_Mini_Combiner_1x4 {
            get {
                object obj = ResourceManager.GetObject("Inverted_Mini_Combiner_1x4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Inverted_Mini_Combiner_1x64 {
            get {
                object obj = ResourceManager.GetObject("Inverted_Mini_Combiner_1x64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Inverted_Mini_Combiner_1x8 {
            get {
                object obj = ResourceManager.GetObject("Inverted_Mini_Combiner_1x8", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Inverted_Mini_Combiner_1xN {
            get {
                object obj = ResourceManager.GetObject("Inverted_Mini_Combiner_1xN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Inverted_Mini_Combiner_20 {
            get {
                object obj = ResourceManager.GetObject("Inverted_Mini_Combiner_20", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Inverted_Mini_Combiner_2x128 {
            get {
                object obj = ResourceManager.GetObject("Inverted_Mini_Combiner_2x128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Inverted_Mini_Combiner_2x16 {
            get {
                object obj = ResourceManager.GetObject("Inverted_Mini_Combiner_2x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Inverted_Mini_Combiner_2x2 {
            get {
                object obj = ResourceManager.GetObject("Inverted_Mini_Combiner_2x2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Inverted_Mini_Combiner_2x32 {
            get {
                object obj = ResourceManager.GetObject("Inverted_Mini_Combiner_2x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Inverted_Mini_Combiner_2x4 {
            get {
                object obj = ResourceManager.GetObject("Inverted_Mini_Combiner_2x4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Inverted_Mini_Combiner_2x64 {
            get {
                object obj = ResourceManager.GetObject("Inverted_Mini_Combiner_2x64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Inverted_Mini_Combiner_2x8 {
            get {
                object obj = ResourceManager.GetObject("Inverted_Mini_Combiner_2x8", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Inverted_Mini_Combiner_2xN {
            get {
                object obj = ResourceManager.GetObject("Inverted_Mini_Combiner_2xN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap iOLMIMAGE {
            get {
                object obj = ResourceManager.GetObject("iOLMIMAGE", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VisualClue {
            get {
                object obj = ResourceManager.GetObject("VisualClue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
