namespace Ralsanex.Kernos.SoftwareOptions.Properties
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute(
            "Microsoft.Performance", 
            "CA1811:AvoidUncalledPrivateCode")]        
        internal Resources() 
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(
            global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp =
                        new global::System.Resources.ResourceManager(
                            "Ralsanex.Kernos.SoftwareOptions.Properties.Resources", 
                            typeof(Resources).Assembly);
                    resourceMan = temp;
                }

                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(
            global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Key is invalid for component {0}..
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute(
            "Microsoft.Maintainability",
            "CA1506:AvoidExcessiveClassCoupling",
            Justification="Localized strings require one property per value called.")]        
        internal static string InvalidKeyExceptionMessage
        {
            get
            {
                return ResourceManager.GetString("InvalidKeyExceptionMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Serial number {0} is invalid..
        /// </summary>
        internal static string InvalidSerialNumberExceptionMessage
        {
            get
            {
                return ResourceManager.GetString("InvalidSerialNumberExceptionMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The specified options to be updated do not exist. Options to update were: {0}..
        /// </summary>
        internal static string UnknownOptionsExceptionMessage
        {
            get
            {
                return ResourceManager.GetString("UnknownOptionsExceptionMessage", resourceCulture);
            }
        }
    }
}
