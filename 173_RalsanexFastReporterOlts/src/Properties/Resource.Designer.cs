// Strongly typed access to the part's resource strings (Resource.resx), written from the keys this part and the OLTS
// and PPM plug-ins (153, 154) read; public because those plug-ins read it.
namespace Ralsanex.FastReporter.Olts.Properties {
    using System;

    public class Resource {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resource() {
        }

        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.FastReporter.Olts.Properties.Resource", typeof(Resource).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string DuplexPolarityTypeAA {
            get { return ResourceManager.GetString("DuplexPolarityTypeAA", resourceCulture); }
        }

        public static string DuplexPolarityTypeAB {
            get { return ResourceManager.GetString("DuplexPolarityTypeAB", resourceCulture); }
        }

        public static string HighPower {
            get { return ResourceManager.GetString("HighPower", resourceCulture); }
        }

        public static string LowPower {
            get { return ResourceManager.GetString("LowPower", resourceCulture); }
        }

        public static string OK {
            get { return ResourceManager.GetString("OK", resourceCulture); }
        }

        public static string OKtoAll {
            get { return ResourceManager.GetString("OKtoAll", resourceCulture); }
        }

        public static string OLTSFilesFilter {
            get { return ResourceManager.GetString("OLTSFilesFilter", resourceCulture); }
        }

        public static string OPMFilesFilter {
            get { return ResourceManager.GetString("OPMFilesFilter", resourceCulture); }
        }

        public static string OPM {
            get { return ResourceManager.GetString("OPM", resourceCulture); }
        }

        public static string OPMFiles {
            get { return ResourceManager.GetString("OPMFiles", resourceCulture); }
        }

        public static string OltsFiles {
            get { return ResourceManager.GetString("OltsFiles", resourceCulture); }
        }

        public static string PolarityNorrazoPnP {
            get { return ResourceManager.GetString("PolarityNorrazoPnP", resourceCulture); }
        }

        public static string PolarityTypeA {
            get { return ResourceManager.GetString("PolarityTypeA", resourceCulture); }
        }

        public static string PolarityTypeB {
            get { return ResourceManager.GetString("PolarityTypeB", resourceCulture); }
        }

        public static string PolarityTypeC {
            get { return ResourceManager.GetString("PolarityTypeC", resourceCulture); }
        }

        public static string Power {
            get { return ResourceManager.GetString("Power", resourceCulture); }
        }

        public static string SingleDuplexDeleting_ErrMsg {
            get { return ResourceManager.GetString("SingleDuplexDeleting_ErrMsg", resourceCulture); }
        }

        public static string Unspecified {
            get { return ResourceManager.GetString("Unspecified", resourceCulture); }
        }

        public static string VirtualBdrError_Message {
            get { return ResourceManager.GetString("VirtualBdrError_Message", resourceCulture); }
        }

        public static string VirtualUnidir_FieldsUnmatchedError {
            get { return ResourceManager.GetString("VirtualUnidir_FieldsUnmatchedError", resourceCulture); }
        }
    }
}
