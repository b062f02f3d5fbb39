/*
 * Supplies the demo-mode manifests for the client application info: one module manifest from the
 * 86x module identifier, and a product manifest from the FTB1 NB86x product identifier.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.ModuleDetection86x;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Protocol.ProductDetectionFtb1NB86x;
using Ralsanex.Protocol.Detection;

namespace NetBlazerForFTB1
{
    /// <summary>
    /// Factory for the manifest of the EX-Fr Runner V1 application instance.
    /// </summary>
    internal sealed class NetBlazerForA300ApplicationInfoFactory : ClientApplicationInfoFactory<ILocalInProcClientApplicationInfo, LocalInProcApplicationInfoCreator>
    {
        #region Methods - Protected

        protected override List<IProtocolModuleManifest> OnCreateDemoModeModuleManifests(object moduleManifestCreationArguments)
        {
            // The returned list holds exactly this one demo module manifest.
            IProtocolModuleManifest protocolModuleManifestA4000Pm = new ModuleIdentifier86x().IdentifyDemo();

            var protocolModuleManifests = new List<IProtocolModuleManifest>();
            protocolModuleManifests.Add(protocolModuleManifestA4000Pm);

            return protocolModuleManifests;
        }

        protected override IProtocolProductManifest OnCreateDemoModeProductManifest(ModuleManifest moduleManifest)
        {
            // Demo product identification works from the module manifest passed in by the base
            // factory.
            return new ProductIdentifierFtb1NB86x().IdentifyDemo(moduleManifest);
        }

        #endregion
    }
}
