// The OFM plug-in's strongly typed resources, in the form ResGen writes, over Properties/Resources.resx (the strings its
// pages read from this assembly; the others come from the common resources, 161).
namespace Ralsanex.FastReporter.OfmPlug.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.FastReporter.OfmPlug.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Dorlerex Advisor.
        /// </summary>
        public static string DorlerexAdvisor {
            get {
                return ResourceManager.GetString("DorlerexAdvisor", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Element Thresholds.
        /// </summary>
        public static string ElementThresholdTitle {
            get {
                return ResourceManager.GetString("ElementThresholdTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to OFM Table.
        /// </summary>
        public static string OFMTable {
            get {
                return ResourceManager.GetString("OFMTable", resourceCulture);
            }
        }
    }
}
