namespace Ralsanex.Cfw.Properties {
    using System;
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.Cfw.Properties.Resources", typeof(Resources).Assembly);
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

        internal static string AsynchronousCallError {
            get {
                return ResourceManager.GetString("AsynchronousCallError", resourceCulture);
            }
        }

        internal static string BusinessRulesRepositoryRunning {
            get {
                return ResourceManager.GetString("BusinessRulesRepositoryRunning", resourceCulture);
            }
        }

        internal static string CannotObtainLock {
            get {
                return ResourceManager.GetString("CannotObtainLock", resourceCulture);
            }
        }

        internal static string PossibleDeadLock {
            get {
                return ResourceManager.GetString("PossibleDeadLock", resourceCulture);
            }
        }

        internal static string ReadOnlyProperty {
            get {
                return ResourceManager.GetString("ReadOnlyProperty", resourceCulture);
            }
        }

        internal static string RemoteCallDataEmpty {
            get {
                return ResourceManager.GetString("RemoteCallDataEmpty", resourceCulture);
            }
        }

        internal static string RemoteCallNotReady {
            get {
                return ResourceManager.GetString("RemoteCallNotReady", resourceCulture);
            }
        }

        internal static string RemotingChannelAlreadyOpened {
            get {
                return ResourceManager.GetString("RemotingChannelAlreadyOpened", resourceCulture);
            }
        }

        internal static string RemotingMustOpenChannel {
            get {
                return ResourceManager.GetString("RemotingMustOpenChannel", resourceCulture);
            }
        }

        internal static string RemotingNotConnected {
            get {
                return ResourceManager.GetString("RemotingNotConnected", resourceCulture);
            }
        }
    }
}
