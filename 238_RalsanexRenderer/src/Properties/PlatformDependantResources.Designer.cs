namespace Ralsanex.Renderer.Properties {
    /// <summary>
    ///   En klasse med sterk typing til oppslag i lokaliserte strenger osv.
    /// </summary>
    // StronglyTypedResourceBuilder automatisk genererer denne klassen
    // gjennom et verktøy som WinFx t4.
    // For å legge til eller fjerne et medlem, kan du redigere .ResX-filen og deretter kjøre ResGen
    // med alternativkommandoen /str, eller du kan sette opp et prosjekt på nytt for VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class PlatformDependantResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public PlatformDependantResources() {
        }
        
        /// <summary>
        ///   Henter den bufrede ResourceManager-forekomsten som brukes av denne klassen.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Ralsanex.Renderer.Properties.PlatformDependantResources", typeof(PlatformDependantResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overstyrer gjeldende tråds CurrentUICulture-egenskap med den
        ///   gjeldende tråds CurrentUICulture-egenskap med denne oppslagsklassen for sterk typing.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Søker i en lokalisert ressurs for Drawing.Bitmap-objekter tilsvarende litteralen System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ARROW_0 {
            get {
                object obj = ResourceManager.GetObject("ARROW_0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Søker i en lokalisert ressurs for Drawing.Bitmap-objekter tilsvarende litteralen System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ARROW_1 {
            get {
                object obj = ResourceManager.GetObject("ARROW_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Søker i en lokalisert ressurs for Drawing.Bitmap-objekter tilsvarende litteralen System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ARROW_2 {
            get {
                object obj = ResourceManager.GetObject("ARROW_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Søker i en lokalisert ressurs for Drawing.Bitmap-objekter tilsvarende litteralen System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ARROW_3 {
            get {
                object obj = ResourceManager.GetObject("ARROW_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
