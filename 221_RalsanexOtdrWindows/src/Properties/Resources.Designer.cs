namespace Ralsanex.Otdr.Windows.Properties {
    /// <summary>
    ///   Strongly-typed access to the images of Properties/Resources.resx.
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.Otdr.Windows.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap ZoomIn {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ZoomIn")));
            }
        }

        internal static global::System.Drawing.Bitmap ZoomOut {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ZoomOut")));
            }
        }

        internal static global::System.Drawing.Bitmap ZoomHorizontal {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ZoomHorizontal")));
            }
        }

        internal static global::System.Drawing.Bitmap ZoomVertical {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ZoomVertical")));
            }
        }
    }
}
