namespace Ralsanex.BatteryCalibration.Application.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.BatteryCalibration.Application.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This battery does not need to be calibrated.
        /// </summary>
        internal static string CalibrationNotRequest {
            get {
                return ResourceManager.GetString("CalibrationNotRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The battery calibration is successful.
        /// </summary>
        internal static string CalibrationSuccessful {
            get {
                return ResourceManager.GetString("CalibrationSuccessful", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The battery calibration did not work. Please try again.
        /// </summary>
        internal static string ErrorDidNotWork {
            get {
                return ResourceManager.GetString("ErrorDidNotWork", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The unit may turn off at the end of the discharge. Keep the AC adapter connected.
        /// </summary>
        internal static string PowerOffMessage {
            get {
                return ResourceManager.GetString("PowerOffMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to stop the battery calibration?
        /// </summary>
        internal static string StopDialogMessage {
            get {
                return ResourceManager.GetString("StopDialogMessage", resourceCulture);
            }
        }
    }
}
