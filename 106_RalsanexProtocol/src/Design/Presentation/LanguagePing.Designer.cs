#pragma warning disable 1591

namespace Ralsanex.Protocol.Design.Presentation {
    /// <summary>
    /// String table of the ping and trace route tools (ID "Ping"), in the style of the other Language* tables of
    /// this folder; its resources are Ralsanex.Protocol.A300.Ethernet.Features.Ping.Language.LanguagePing.
    /// </summary>
    [Ralsanex.Protocol.Design.Presentation.StringTable("Ping")]
    public class LanguagePing {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        public static readonly string ID = "Ping";
        
        internal LanguagePing() {
        }
        
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Ralsanex.Protocol.A300.Ethernet.Features.Ping.Language.LanguagePing", typeof(LanguagePing).Assembly);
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
        
        public static string Ping_Title {
            get {
                return ResourceManager.GetString("Ping.Title", resourceCulture);
            }
        }
        
        public static string Ping_PingTool_TraceRoute {
            get {
                return ResourceManager.GetString("Ping.PingTool.TraceRoute", resourceCulture);
            }
        }
    }
}
