/*
 * Adds the E4 injection model ID and its E4 injection control to the shared injection dependencies
 * and caption processor.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDbGlobalE4InjectionDependenciesModelProvider : IDbGlbalDsnPdhInjectionDependenciesModelProvider
    {
        IModelID E4InjectionID { get; }

        IDbE4InjectionCtrl E4InjectionOperation { get; }
    }
}
