#pragma warning disable 1591

namespace Ralsanex.Protocol.Design.Presentation {
    /// <summary>
    /// String table of the service disruption time (ID "Sdt"), in the style of the other Language* tables of
    /// this folder; its resources are Ralsanex.Protocol.A300.Ethernet.Features.Sdt.Language.LanguageSdt.
    /// </summary>
    [Ralsanex.Protocol.Design.Presentation.StringTable("Sdt")]
    public class LanguageSdt {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        public static readonly string ID = "Sdt";
        
        internal LanguageSdt() {
        }
        
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Ralsanex.Protocol.A300.Ethernet.Features.Sdt.Language.LanguageSdt", typeof(LanguageSdt).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
    }
}
