namespace Ralsanex.Otdr.Instrument.Properties {
    /// <summary>
    ///   A strongly-typed resource class for the strings of Resources.resx.
    /// </summary>
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.Otdr.Instrument.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string PmdMeasureNotAvailableExceptionMessage {
            get { return ResourceManager.GetString("PmdMeasureNotAvailableExceptionMessage"); }
        }
    }
}
