/*
 * Adds the E2 injection model ID and its E2 injection control to the shared injection dependencies
 * and caption processor.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDbGlobalE2InjectionDependenciesModelProvider : IDbGlbalDsnPdhInjectionDependenciesModelProvider
    {
        IModelID E2InjectionID { get; }

        IDbE2InjectionCtrl E2InjectionOperation { get; }
    }
}
