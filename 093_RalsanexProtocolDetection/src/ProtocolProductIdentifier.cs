using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Kernos;

namespace Ralsanex.Protocol.Detection
{
    /// <summary>
    /// Provides base functionality for product identification implementations.
    /// </summary>
    /// <typeparam name="TProductManifest">The type of product manifest. Cannot be null.</typeparam>
    /// <typeparam name="TOptionsInformation">The type of options configuration. Cannot be null.</typeparam>
    public abstract partial class ProtocolProductIdentifier<TProductManifest, TOptionsInformation> : ProductIdentifier, IProtocolProductIdentifier
        where TProductManifest : ProtocolProductManifest, new()
        where TOptionsInformation : ProtocolOptionsInformation, new()
    {
        readonly ProductIdentificationInfo m_productIdentificationInfo;
        readonly ProductManifestParameters m_productManifestParameters;

        /// <summary>
        /// Initializes a new instance of the <b>ProductIdentifier</b> class
        /// with the specified parameters.
        /// </summary>
        /// <param name="productIdentificationInfo">A <b>ProductIdentificationInfo</b> object that contains product configuration information. Cannot be null.</param>
        /// <param name="productManifestParameters">A <b>ProductManifestParameters</b> object that contains the product manifest parameters. Cannot be null.</param>
        protected ProtocolProductIdentifier(ProductIdentificationInfo productIdentificationInfo, ProductManifestParameters productManifestParameters)
        {
            // Both arguments are required; a null throws ArgumentNullException before any field is
            // set.
            ThrowIfParamNull(productIdentificationInfo, "productIdentificationInfo");
            ThrowIfParamNull(productManifestParameters, "productManifestParameters");

            m_productIdentificationInfo = productIdentificationInfo;
            m_productManifestParameters = productManifestParameters;
        }

        /// <summary>
        /// Identifies the product for the specified module
        /// </summary>
        /// <param name="moduleManifest">A ModuleManifest that contains information associated with the module.</param>
        /// <returns>The manifest for the associated product, or null if the product is not found.</returns>
        sealed public override ProductManifest Identify(ModuleManifest moduleManifest)
        {
            System.Diagnostics.Trace.WriteLine(string.Format("[{0}] Attempting to identify the product for the module at address: {1}",
                GetType().FullName, moduleManifest.Address));

            // A null storage and the false flag select identification from the real module instead
            // of demo mode.
            return (ProductManifest)IdentifyProduct(moduleManifest, null, false);
        }         

        //
        // IProtocolProductIdentifier Members
        //
        public IProtocolProductManifest IdentifyDemo(ModuleManifest moduleManifest)
        {
            // CodeBase is a URI, and GetDirectoryName yields a "file:\" prefix that has to be
            // stripped before the path can be used.
            string entryAssemblyPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
            //to remove file:\
            entryAssemblyPath = entryAssemblyPath.Replace("file:\\", string.Empty).Replace("file:", string.Empty);
            // The demo options file is looked up next to this assembly, not in the working
            // directory.
            string optionsInformationCompletePath = System.IO.Path.Combine(entryAssemblyPath, m_productIdentificationInfo.DemoOptionsFilename);

            // By ID is by default
            var productManifest = IdentifyProduct(moduleManifest, new ProtocolOptionsInformationStorageXml(optionsInformationCompletePath, ProtocolOptionsInformationStorageXmlRestorationType.UseId), true);

            return productManifest;
        }

        /// <summary>
        /// Creates an application manifest using the specified application index. 
        /// </summary>
        /// <remarks>By default, it returns <see cref="ProtocolApplicationManifest"/> instances. If the application manifest of
        /// the derived class is different (i.e.ApplicationManifest or a subclass of it), this method should be overridden to
        /// return the corresponding type.</remarks>
        /// <param name="appIndex">The index of the application to create.</param>
        /// <returns>A new ApplicationManifest instance initialized with the specified index.</returns> 
        protected virtual ProtocolApplicationManifest CreateApplicationManifest(int appIndex)
        {
            // The index is ignored here; overrides may use it to choose a manifest type.
            return new ProtocolApplicationManifest();
        }

        /// <summary>
        /// Initializes the specified application manifest with additional information.
        /// </summary>
        /// <param name="appManifest">The ApplicationManifest to initialize</param>
        /// <param name="appIndex">The index of the supported application</param>
        /// <param name="applicationParameter">An object that contains extra parameters supplied for the product identification.</param>
        /// <param name="applicationRegistry">Information about the application being identified.</param>
        /// <param name="productRegistry">An object that contains information on the available and activated products.</param>
        /// <param name="shellRegistry">An object that contains information on the available and activated applications.</param>
        protected virtual void OnInitializeApplicationManifest(ProtocolApplicationManifest appManifest,
            int appIndex, ApplicationManifestParameters applicationParameter,
            IProtocolApplicationRegistry applicationRegistry, IProtocolProductRegistry productRegistry, IProtocolShellRegistry shellRegistry)
        {
        }

        /// <summary>
        /// Initializes the specified product manifest with additional information. This method is called
        /// automatically during product identification after all standard properies have been set and
        /// can be overridden to add supplemental behavior to the product-identification process.
        /// </summary>
        /// <param name="productManifest">The product manifest to customize.</param>
        /// <param name="productManifestParameters">An object that contains extra parameters supplied for the product identification.</param>
        /// <param name="productRegistry">The parameters specified. An object that provides access to the protocol application, product, and shell registry.</param>
        /// <param name="shellRegistry">The parameters specified. An object that provides access to the protocol application, product, and shell registry.</param>
        protected virtual void OnInitializeProductManifest(ProtocolProductManifest productManifest, 
            ProductManifestParameters productManifestParameters, IProtocolProductRegistry productRegistry, IProtocolShellRegistry shellRegistry)
        {
        }

        /// <summary>
        /// Gets the title of the default application. This method can be overridden to provider a
        /// different application title based on various factors such as configured options, module information, etc.
        /// </summary>
        /// <param name="appIndex">The application index for which to get the title.</param>
        /// <param name="applicationRegistry">Information about the application being identified.</param>
        /// <param name="productRegistry">Information about the product being identified</param>
        /// <param name="shellRegistry">Information about the shell being identified.</param>
        /// <param name="moduleManifest">The module manifest that was used in the identification.</param>
        /// <returns>The title of the default application.</returns>
        protected virtual string GetApplicationTitle(int appIndex,
            IProtocolApplicationRegistry applicationRegistry, IProtocolProductRegistry productRegistry, IProtocolShellRegistry shellRegistry, ModuleManifest moduleManifest)
        {
            // The title comes straight from the registry; overrides can vary it with options or
            // module information.
            return applicationRegistry.ApplicationTitle;
        }

        private static void ThrowIfParamNull(Object obj, string s)
        {
            if (obj == null)
            {
                throw new ArgumentNullException(s);
            }
        }

        /// <summary>
        /// Provides additional information to the product identifier.
        /// </summary>
        protected class ApplicationManifestParameters
        {
            /// <summary>
            /// Gets or sets the application icon.
            /// </summary>
            public System.Drawing.Icon ApplicationIcon { get; set; }
        }

        /// <summary>
        /// Provides additional information to the product identifier for identification.
        /// </summary>
        protected class ProductManifestParameters
        {
            /// <summary>
            /// Gets or sets the product icon.
            /// </summary>
            public System.Drawing.Icon ProductIcon { get; set; }
            /// <summary>
            /// Gets or sets the application parameters.
            /// </summary>
            public IDictionary<int, ApplicationManifestParameters> ApplicationParameters { get; set; }
        }

        /// <summary>
        /// Provides additional information to the identifier.
        /// </summary>
        protected class ProductIdentificationInfo
        {
            /// <summary>
            /// Gets or sets the module ID.
            /// </summary>
            public int ModuleFamilyId { get; set; }
            /// <summary>
            /// Gets or sets the Supported module names.
            /// </summary>
            public IList<string> SupportedModuleModelNames { get; set; }
            /// <summary>
            /// File name of the XML option states for demo mode, resolved relative to the assembly
            /// directory.
            /// </summary>
            public string DemoOptionsFilename { get; set; }
            /// <summary>
            /// Gets or sets the product catalog.
            /// </summary>
            public IProtocolProductRegistry ProductRegistry { get; set; }
            /// <summary>
            /// Gets or sets the shell catalog.
            /// </summary>
            public IProtocolShellRegistry ShellRegistry { get; set; }
            /// <summary>
            /// Gets or sets the manufacturer's catalog.
            /// </summary>
            public IProtocolProductManufacturerRegistry ManufacturerRegistry { get; set; }
        }
    }
}
