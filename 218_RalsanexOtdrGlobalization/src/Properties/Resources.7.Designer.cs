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
    }
}
