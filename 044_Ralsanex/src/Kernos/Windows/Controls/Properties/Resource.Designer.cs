namespace Ralsanex.Kernos.Windows.Controls.Properties {
    /// <summary>
    ///   Strongly-typed access to the images of Properties/Resource.resx.
    /// </summary>
    internal class Resource {

        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.Kernos.Windows.Controls.Properties.Resource", typeof(Resource).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap Fail {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Fail")));
            }
        }

        internal static global::System.Drawing.Bitmap Fail16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Fail16")));
            }
        }

        internal static global::System.Drawing.Bitmap Pass {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Pass")));
            }
        }

        internal static global::System.Drawing.Bitmap Pass16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Pass16")));
            }
        }
    }
}
