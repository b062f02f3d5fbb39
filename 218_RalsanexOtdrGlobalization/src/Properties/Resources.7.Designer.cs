namespace Ralsanex.Otdr.Globalization.Properties {
    
    
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Worst Connector Loss (IOLM to Launch Cable):.
        /// </summary>
        public static string WORST_CONNECTOR_LOSS_IOLM_TO_LAUNCH {
            get {
                return ResourceManager.GetString("WORST_CONNECTOR_LOSS_IOLM_TO_LAUNCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Worst Connector Loss (Launch to Receive Cable):  .
        /// </summary>
        public static string WORST_CONNECTOR_LOSS_LAUNCH_TO_RECEIVE {
            get {
                return ResourceManager.GetString("WORST_CONNECTOR_LOSS_LAUNCH_TO_RECEIVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Worst Connector Reflectance:  .
        /// </summary>
        public static string WORST_CONNECTOR_REFLECTANCE {
            get {
                return ResourceManager.GetString("WORST_CONNECTOR_REFLECTANCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Worst.
        /// </summary>
        public static string WORST_VALUE {
            get {
                return ResourceManager.GetString("WORST_VALUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        public static string YES {
            get {
                return ResourceManager.GetString("YES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Echo.
        /// </summary>
        public static string ECHO {
            get {
                return ResourceManager.GetString("ECHO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End of analysis.
        /// </summary>
        public static string END_OF_ANALYSIS {
            get {
                return ResourceManager.GetString("END_OF_ANALYSIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End of fiber.
        /// </summary>
        public static string END_OF_FIBER {
            get {
                return ResourceManager.GetString("END_OF_FIBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Events.
        /// </summary>
        public static string EVENTS {
            get {
                return ResourceManager.GetString("EVENTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fault.
        /// </summary>
        public static string FAULT {
            get {
                return ResourceManager.GetString("FAULT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fiber sections.
        /// </summary>
        public static string FIBER_SECTIONS_SUBTITLE {
            get {
                return ResourceManager.GetString("FIBER_SECTIONS_SUBTITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fiber section.
        /// </summary>
        public static string FIBER_SECTION_SUBTITLE {
            get {
                return ResourceManager.GetString("FIBER_SECTION_SUBTITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to First connector.
        /// </summary>
        public static string FIRST_CONNECTOR {
            get {
                return ResourceManager.GetString("FIRST_CONNECTOR", resourceCulture);
            }
        }
    }
}
