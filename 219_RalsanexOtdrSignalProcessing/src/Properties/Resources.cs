namespace Ralsanex.Otdr.SignalProcessing.Properties {

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.Otdr.SignalProcessing.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string BadCDMeasureConditionExceptionMessage {
            get { return ResourceManager.GetString("BadCDMeasureConditionExceptionMessage", resourceCulture); }
        }

        internal static string BadPmdMeasureConditionExceptionMessage {
            get { return ResourceManager.GetString("BadPmdMeasureConditionExceptionMessage", resourceCulture); }
        }

        internal static string BadStepAcquisitionDataExceptionMessage {
            get { return ResourceManager.GetString("BadStepAcquisitionDataExceptionMessage", resourceCulture); }
        }

        internal static string UnableToMeasureExceptionMessage {
            get { return ResourceManager.GetString("UnableToMeasureExceptionMessage", resourceCulture); }
        }

        internal static string CursorOutOfRangeExceptionExceptionMessage {
            get { return ResourceManager.GetString("CursorOutOfRangeExceptionExceptionMessage", resourceCulture); }
        }

        internal static string CursorOutOfRangeExceptionExceptionMessageCursorLetter {
            get { return ResourceManager.GetString("CursorOutOfRangeExceptionExceptionMessageCursorLetter", resourceCulture); }
        }

        internal static string InvertedCursorExceptionExceptionMessage {
            get { return ResourceManager.GetString("InvertedCursorExceptionExceptionMessage", resourceCulture); }
        }

        internal static string InvertedCursorExceptionExceptionMessageCursorsLetter {
            get { return ResourceManager.GetString("InvertedCursorExceptionExceptionMessageCursorsLetter", resourceCulture); }
        }

        internal static string InvalidDataExceptionMessage {
            get { return ResourceManager.GetString("InvalidDataExceptionMessage", resourceCulture); }
        }

        internal static string NoSpanEndEventExceptionMessage {
            get { return ResourceManager.GetString("NoSpanEndEventExceptionMessage", resourceCulture); }
        }

        internal static string IncompatiblePulsesExceptionMessage {
            get { return ResourceManager.GetString("IncompatiblePulsesExceptionMessage", resourceCulture); }
        }

        internal static string MonomodeWithMultimodeNotAllowedExceptionMessage {
            get { return ResourceManager.GetString("MonomodeWithMultimodeNotAllowedExceptionMessage", resourceCulture); }
        }
    }
}
