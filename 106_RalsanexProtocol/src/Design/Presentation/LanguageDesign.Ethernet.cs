/*
 * Declares the fixed identifier string for this partial LanguageDesign_Ethernet class.
 */
namespace Ralsanex.Protocol.Design.Presentation {
    public partial class LanguageDesign_Ethernet {
        public static readonly string ID = "Design.Ethernet";
    }
}
