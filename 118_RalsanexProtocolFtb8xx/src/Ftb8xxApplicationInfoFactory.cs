using System.Collections.Generic;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.ModuleDetection81x880;

namespace Ralsanex.Protocol.Ftb8xx
{
    /// <summary>
    /// Factory of the FTB-8xx application info; in demo mode it makes the manifests of one simulated FTB-81x/880
    /// module of the model the command line names, and of the FTB-8xx product on it.
    /// </summary>
    internal sealed class Ftb8xxApplicationInfoFactory : ClientApplicationInfoFactory<ILocalInProcClientApplicationInfo, Ftb8xxClientApplicationInfoCreator>
    {
        /// <summary>
        /// The argument is the demo model name that Ftb8xxClientApplicationInfoCreator parsed.
        /// </summary>
        protected override List<IProtocolModuleManifest> OnCreateDemoModeModuleManifests(object moduleManifestCreationArguments)
        {
            return new List<IProtocolModuleManifest>
            {
                new ModuleIdentifier81x880((string)moduleManifestCreationArguments).IdentifyDemo()
            };
        }

        protected override IProtocolProductManifest OnCreateDemoModeProductManifest(ModuleManifest moduleManifest)
        {
            return new Ftb8xxProductIdentifier().IdentifyDemo(moduleManifest);
        }
    }
}
