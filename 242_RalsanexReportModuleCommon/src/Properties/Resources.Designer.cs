namespace Ralsanex.Report.Module.Common.Properties {
    
    /// <summary>
    ///   The common report resources: the report's date, page and signature strings and the logos.
    /// </summary>
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.Report.Module.Common.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static byte[] LogoDorlerex {
            get {
                return (byte[])ResourceManager.GetObject("LogoDorlerex");
            }
        }
        
        internal static byte[] LogoElvoNix {
            get {
                return (byte[])ResourceManager.GetObject("LogoElvoNix");
            }
        }
    }
}
