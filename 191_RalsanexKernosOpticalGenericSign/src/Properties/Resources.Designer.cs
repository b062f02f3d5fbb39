namespace Ralsanex.Kernos.Optical.GenericSignalProcessing.Properties {

    /// <summary>
    ///   A strongly-typed resource class for the strings of Resources.resx.
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.Kernos.Optical.GenericSignalProcessing.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string errorChangeFiberLengthNotSupported {
            get { return ResourceManager.GetString("errorChangeFiberLengthNotSupported", Culture); }
        }

        internal static string errorChangeFitNotSupported {
            get { return ResourceManager.GetString("errorChangeFitNotSupported", Culture); }
        }

        internal static string errorConversionError5800 {
            get { return ResourceManager.GetString("errorConversionError5800", Culture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The equation fit {0} is not supported for this measure.
        /// </summary>
        internal static string errorEquationFitNotSupported {
            get { return ResourceManager.GetString("errorEquationFitNotSupported", Culture); }
        }

        internal static string errorUnsuportedClass {
            get { return ResourceManager.GetString("errorUnsuportedClass", Culture); }
        }
    }
}
