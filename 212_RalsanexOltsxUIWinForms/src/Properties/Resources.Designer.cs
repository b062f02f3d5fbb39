// Properties resource class of the OLTS controls, in the form the StronglyTypedResourceBuilder writes:
// the file was not in the tree; its entries are the ones the controls read (see Resources.resx).
namespace Ralsanex.Oltsx.UI.WinForms.Properties {
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal Resources() {
        }
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.Oltsx.UI.WinForms.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }
        internal static string A {
            get { return ResourceManager.GetString("A", resourceCulture); }
        }
        internal static string B {
            get { return ResourceManager.GetString("B", resourceCulture); }
        }
        internal static string CO {
            get { return ResourceManager.GetString("CO", resourceCulture); }
        }
        internal static string CentralOffice {
            get { return ResourceManager.GetString("CentralOffice", resourceCulture); }
        }
        internal static string DirectionAB {
            get { return ResourceManager.GetString("DirectionAB", resourceCulture); }
        }
        internal static string DirectionBA {
            get { return ResourceManager.GetString("DirectionBA", resourceCulture); }
        }
        internal static string DirectionCOToPr {
            get { return ResourceManager.GetString("DirectionCOToPr", resourceCulture); }
        }
        internal static string DirectionPrToCO {
            get { return ResourceManager.GetString("DirectionPrToCO", resourceCulture); }
        }
        internal static string Downstream {
            get { return ResourceManager.GetString("Downstream", resourceCulture); }
        }
        internal static string LblLength {
            get { return ResourceManager.GetString("LblLength", resourceCulture); }
        }
        internal static string LblWithColon {
            get { return ResourceManager.GetString("LblWithColon", resourceCulture); }
        }
        internal static string Limit {
            get { return ResourceManager.GetString("Limit", resourceCulture); }
        }
        internal static string LinkDefConnection {
            get { return ResourceManager.GetString("LinkDefConnection", resourceCulture); }
        }
        internal static string LinkDefConnections {
            get { return ResourceManager.GetString("LinkDefConnections", resourceCulture); }
        }
        internal static string LinkDefSplice {
            get { return ResourceManager.GetString("LinkDefSplice", resourceCulture); }
        }
        internal static string LinkDefSplices {
            get { return ResourceManager.GetString("LinkDefSplices", resourceCulture); }
        }
        internal static string LoadingAnims {
            get { return ResourceManager.GetString("LoadingAnims", resourceCulture); }
        }
        internal static string Margin {
            get { return ResourceManager.GetString("Margin", resourceCulture); }
        }
        internal static string NoLinkViewForManual {
            get { return ResourceManager.GetString("NoLinkViewForManual", resourceCulture); }
        }
        internal static string NoResultForCurrentTest {
            get { return ResourceManager.GetString("NoResultForCurrentTest", resourceCulture); }
        }
        internal static string PonMode {
            get { return ResourceManager.GetString("PonMode", resourceCulture); }
        }
        internal static string Pr {
            get { return ResourceManager.GetString("Pr", resourceCulture); }
        }
        internal static string Premises {
            get { return ResourceManager.GetString("Premises", resourceCulture); }
        }
        internal static string ThreePoints {
            get { return ResourceManager.GetString("ThreePoints", resourceCulture); }
        }
        internal static string Upstream {
            get { return ResourceManager.GetString("Upstream", resourceCulture); }
        }
    }
}
