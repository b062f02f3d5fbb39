#pragma warning disable 1591

namespace Ralsanex.Protocol.Design.Presentation {
    /// <summary>
    /// General electrical string table (ID "Electrical": the RJ45 alarm names), beside LanguageElectrical_Ethernet;
    /// its resources are Ralsanex.Protocol.A300.Ethernet.Features.ElectricalRj45.Language.LanguageElectrical.
    /// </summary>
    [Ralsanex.Protocol.Design.Presentation.StringTable("Electrical")]
    public class LanguageElectrical {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        public static readonly string ID = "Electrical";
        
        internal LanguageElectrical() {
        }
        
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.Protocol.A300.Ethernet.Features.ElectricalRj45.Language.LanguageElectrical", typeof(LanguageElectrical).Assembly);
                }
                return resourceMan;
            }
        }
    }
}
