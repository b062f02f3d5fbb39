// Properties resource class of the OLTS controls, in the form the StronglyTypedResourceBuilder writes:
// the file was not in the tree; its entries are the ones the controls read (see UCResources.resx).
namespace Ralsanex.Oltsx.UI.WinForms.Properties {
    internal class UCResources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal UCResources() {
        }
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.Oltsx.UI.WinForms.Properties.UCResources", typeof(UCResources).Assembly);
                }
                return resourceMan;
            }
        }
        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }
        internal static int DetailsGrpColWidth {
            get { return ((int)(ResourceManager.GetObject("DetailsGrpColWidth", resourceCulture))); }
        }
        internal static int DetailsWvlColWidth {
            get { return ((int)(ResourceManager.GetObject("DetailsWvlColWidth", resourceCulture))); }
        }
        internal static int LinkLenLblWidth {
            get { return ((int)(ResourceManager.GetObject("LinkLenLblWidth", resourceCulture))); }
        }
    }
}
