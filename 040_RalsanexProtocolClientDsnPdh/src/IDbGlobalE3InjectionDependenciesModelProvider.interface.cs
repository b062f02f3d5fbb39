/*
 * Adds the E3 injection model ID and its E3 injection control to the shared injection dependencies
 * and caption processor.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDbGlobalE3InjectionDependenciesModelProvider : IDbGlbalDsnPdhInjectionDependenciesModelProvider
    {
        IModelID E3InjectionID { get; }

        IDbE3InjectionCtrl E3InjectionOperation { get; }
    }
}
