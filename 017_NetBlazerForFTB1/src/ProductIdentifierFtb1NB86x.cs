using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ralsanex.Protocol.Detection;
using Ralsanex.Protocol.ModuleDetection86x;

namespace Ralsanex.Protocol.ProductDetectionFtb1NB86x
{
    /// <summary>
    /// Identifies the NetBlazer product for FTB-1 on an FTB-86x module. The product, its applications and its
    /// versions are read from the product's registry key, which NetBlazerForA300.regpathdef.xml beside this assembly
    /// names; the shell and manufacturer from their own keys.
    /// </summary>
    public sealed class ProductIdentifierFtb1NB86x : ProtocolProductIdentifier<ProtocolProductManifest, ProductOptionsInformationFtb1NB86x>
    {
        private const string DemoOptionsFilename = "DemoModeSwOptionFtb1NB86x";

        public ProductIdentifierFtb1NB86x()
            : this(new XmlSourceProductRegistryPathProvider(typeof(ProductIdentifierFtb1NB86x).Assembly))
        {
        }

        private ProductIdentifierFtb1NB86x(XmlSourceProductRegistryPathProvider registryPathProvider)
            : base(new ProductIdentificationInfo
            {
                ModuleFamilyId = Ralsanex.Protocol.ModuleDetection81x880.ModuleIdentifier81x880.ModuleFamilyId,
                SupportedModuleModelNames = new List<string>
                {
                    ModuleIdentifier86x.Ftb860ModelName,
                    ModuleIdentifier86x.Ftb860GModelName,
                    ModuleIdentifier86x.Ftb860GLModelName
                },
                DemoOptionsFilename = DemoOptionsFilename,
                ProductRegistry = new ProtocolProductRegistry(registryPathProvider),
                ShellRegistry = new ProtocolShellRegistry(registryPathProvider),
                ManufacturerRegistry = new RalsanexInfoProductManufacturerRegistry()
            }, new ProductManifestParameters())
        {
        }
    }

    /// <summary>
    /// The product's software options: the NetBlazer application adds no capability of its own, so it lists none.
    /// </summary>
    [Serializable]
    public sealed class ProductOptionsInformationFtb1NB86x : ProtocolOptionsInformation
    {
        public ProductOptionsInformationFtb1NB86x()
        {
        }

        public ProductOptionsInformationFtb1NB86x(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
