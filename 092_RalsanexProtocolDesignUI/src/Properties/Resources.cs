namespace Ralsanex.NetBlazer8xx.Datacom.Properties {
    /// <summary>
    /// The strings of the suspend and resume monitor's error message (Resources.resx beside this file).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Ralsanex.NetBlazer8xx.Datacom.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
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

        internal static string Design_Common_Error {
            get {
                return ResourceManager.GetString("Design_Common_Error", resourceCulture);
            }
        }

        internal static string Presentation_Message_ModuleDefectiveError {
            get {
                return ResourceManager.GetString("Presentation_Message_ModuleDefectiveError", resourceCulture);
            }
        }

        internal static string Presentation_ModuleChangedError {
            get {
                return ResourceManager.GetString("Presentation_ModuleChangedError", resourceCulture);
            }
        }
    }
}
