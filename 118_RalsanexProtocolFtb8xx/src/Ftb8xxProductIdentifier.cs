using System.Collections.Generic;
using Ralsanex.Protocol.Detection;
using Ralsanex.Protocol.ModuleDetection81x880;

namespace Ralsanex.Protocol.Ftb8xx
{
    /// <summary>
    /// Identifies the FTB-8xx product on an FTB-81x/880 module. The product, its applications and its versions are
    /// read from the product's registry key, which Ftb8xx.regpathdef.xml beside this assembly names; the shell and
    /// manufacturer from their own keys.
    /// </summary>
    internal sealed class Ftb8xxProductIdentifier : ProtocolProductIdentifier<ProtocolProductManifest, Ftb8xxProductOptionsInformation>
    {
        private const string DemoOptionsFilename = "DemoModeSwOptionFtb8xx";

        public Ftb8xxProductIdentifier()
            : this(new XmlSourceProductRegistryPathProvider(typeof(Ftb8xxProductIdentifier).Assembly))
        {
        }

        private Ftb8xxProductIdentifier(XmlSourceProductRegistryPathProvider registryPathProvider)
            : base(new ProductIdentificationInfo
            {
                ModuleFamilyId = ModuleIdentifier81x880.ModuleFamilyId,
                SupportedModuleModelNames = new List<string>
                {
                    ModuleIdentifier81x880.Ftb810ModelName,
                    ModuleIdentifier81x880.Ftb810GModelName,
                    ModuleIdentifier81x880.Ftb880ModelName
                },
                DemoOptionsFilename = DemoOptionsFilename,
                ProductRegistry = new ProtocolProductRegistry(registryPathProvider),
                ShellRegistry = new ProtocolShellRegistry(registryPathProvider),
                ManufacturerRegistry = new RalsanexInfoProductManufacturerRegistry()
            }, new ProductManifestParameters())
        {
        }
    }
}
