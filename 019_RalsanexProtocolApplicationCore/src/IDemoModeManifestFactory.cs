using System.Collections.Generic;

using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Interface of demo mode manifest factory.
    /// </summary>
    public interface IDemoModeManifestFactory
    {
        /// <summary>
        /// Create demo mode module manifests.
        /// </summary>
        /// <param name="manifestCreationArg">Argument for creating demo mode manifests.</param>
        /// <returns>List of demo mode manifests.</returns>
        List<IProtocolModuleManifest> CreateDemoModeModuleManifests(object manifestCreationArg);

        /// <summary>
        /// Create demo mode product manifest.
        /// </summary>
        /// <param name="moduleManifest">Concrete module manifest.</param>
        /// <returns>Demo mode product manifest.</returns>
        IProtocolProductManifest CreateDemoModeProductManifest(ModuleManifest moduleManifest);
    }
}
