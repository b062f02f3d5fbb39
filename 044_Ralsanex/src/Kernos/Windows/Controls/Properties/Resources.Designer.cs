namespace Ralsanex.Kernos.Windows.Controls.Properties {
    /// <summary>
    ///   Strongly-typed access to the images of Properties/Resources.resx.
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.Kernos.Windows.Controls.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap ZoneHighlightIcon {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ZoneHighlightIcon")));
            }
        }
    }
}
