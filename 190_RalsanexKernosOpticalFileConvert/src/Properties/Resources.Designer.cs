namespace Ralsanex.Kernos.Optical.FileConverter.Properties {

    /// <summary>
    ///   A strongly-typed resource class for the strings of Resources.resx.
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.Kernos.Optical.FileConverter.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        ///   Looks up a localized string similar to Unsupported file type: {0}.
        /// </summary>
        internal static string Unsuportedtype {
            get { return ResourceManager.GetString("Unsuportedtype", Culture); }
        }
    }
}
