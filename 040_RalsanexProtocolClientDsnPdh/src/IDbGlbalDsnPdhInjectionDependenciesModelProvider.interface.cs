/*
 * Extends the injection-processor dependencies with the layer-and-mapping caption processor. All
 * six per-level injection providers in this document build on it.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDbGlbalDsnPdhInjectionDependenciesModelProvider : IInjectionProcessorDependenciesModelProvider, IModelProvider
    {
        IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; }
    }
}
