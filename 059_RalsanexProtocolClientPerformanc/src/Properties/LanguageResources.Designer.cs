namespace Ralsanex.Protocol.Client.PerformanceMonitoring.Properties {
    using System;


    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class LanguageResources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal LanguageResources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.Protocol.Client.PerformanceMonitoring.Properties.LanguageResources", typeof(LanguageResources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to BBE.
        /// </summary>
        public static string Bbe {
            get {
                return ResourceManager.GetString("Bbe", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to BBER.
        /// </summary>
        public static string Bber {
            get {
                return ResourceManager.GetString("Bber", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DM.
        /// </summary>
        public static string Dm {
            get {
                return ResourceManager.GetString("Dm", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to EB.
        /// </summary>
        public static string Eb {
            get {
                return ResourceManager.GetString("Eb", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to EC.
        /// </summary>
        public static string Ec {
            get {
                return ResourceManager.GetString("Ec", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to EFS.
        /// </summary>
        public static string Efs {
            get {
                return ResourceManager.GetString("Efs", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ES.
        /// </summary>
        public static string Es {
            get {
                return ResourceManager.GetString("Es", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ESR.
        /// </summary>
        public static string Esr {
            get {
                return ResourceManager.GetString("Esr", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Far-End.
        /// </summary>
        public static string FarEnd {
            get {
                return ResourceManager.GetString("FarEnd", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Far-End P1.
        /// </summary>
        public static string FarEndP1 {
            get {
                return ResourceManager.GetString("FarEndP1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Far-End P2.
        /// </summary>
        public static string FarEndP2 {
            get {
                return ResourceManager.GetString("FarEndP2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to G.821.
        /// </summary>
        public static string G821 {
            get {
                return ResourceManager.GetString("G821", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to G.826 ISM.
        /// </summary>
        public static string G826ISM {
            get {
                return ResourceManager.GetString("G826ISM", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to G.828 ISM.
        /// </summary>
        public static string G828ISM {
            get {
                return ResourceManager.GetString("G828ISM", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to G.829 ISM.
        /// </summary>
        public static string G829ISM {
            get {
                return ResourceManager.GetString("G829ISM", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to M.2100 ISM.
        /// </summary>
        public static string M2100ISM {
            get {
                return ResourceManager.GetString("M2100ISM", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to M.2100 OOSM.
        /// </summary>
        public static string M2100OOSM {
            get {
                return ResourceManager.GetString("M2100OOSM", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to M.2101 ISM.
        /// </summary>
        public static string M2101ISM {
            get {
                return ResourceManager.GetString("M2101ISM", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Near-End.
        /// </summary>
        public static string NearEnd {
            get {
                return ResourceManager.GetString("NearEnd", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Performance Monitoring.
        /// </summary>
        public static string PerformanceMonitoring {
            get {
                return ResourceManager.GetString("PerformanceMonitoring", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Near-End P1.
        /// </summary>
        public static string NearEndP1 {
            get {
                return ResourceManager.GetString("NearEndP1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Near-End P2.
        /// </summary>
        public static string NearEndP2 {
            get {
                return ResourceManager.GetString("NearEndP2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SEP.
        /// </summary>
        public static string Sep {
            get {
                return ResourceManager.GetString("Sep", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SEPI.
        /// </summary>
        public static string Sepi {
            get {
                return ResourceManager.GetString("Sepi", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SES.
        /// </summary>
        public static string Ses {
            get {
                return ResourceManager.GetString("Ses", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SESR.
        /// </summary>
        public static string Sesr {
            get {
                return ResourceManager.GetString("Sesr", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UAS.
        /// </summary>
        public static string Uas {
            get {
                return ResourceManager.GetString("Uas", resourceCulture);
            }
        }
    }
}
