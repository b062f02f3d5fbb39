/*
 * Adds the Ds1 transmit-injection model ID and its Ds1 injection control to the shared injection
 * dependencies and caption processor.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDbGlobalDs1InjectionDependenciesModelProvider : IDbGlbalDsnPdhInjectionDependenciesModelProvider
    {
        IModelID Ds1InjectionTxID { get; }

        IDbDs1InjectionCtrl Ds1InjectionTxOperation { get; }
    }
}
