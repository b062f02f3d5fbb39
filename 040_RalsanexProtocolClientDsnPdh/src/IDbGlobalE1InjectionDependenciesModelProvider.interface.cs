/*
 * Adds the E1 transmit-injection model ID and its E1 injection control to the shared injection
 * dependencies and caption processor.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDbGlobalE1InjectionDependenciesModelProvider : IDbGlbalDsnPdhInjectionDependenciesModelProvider
    {
        IModelID E1InjectionTxID { get; }

        IDbE1InjectionCtrl E1InjectionTxOperation { get; }
    }
}
