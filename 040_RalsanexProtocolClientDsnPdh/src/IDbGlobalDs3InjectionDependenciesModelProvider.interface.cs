/*
 * Adds the Ds3 injection model ID and its Ds3 injection control to the shared injection
 * dependencies and caption processor.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDbGlobalDs3InjectionDependenciesModelProvider : IDbGlbalDsnPdhInjectionDependenciesModelProvider
    {
        IModelID Ds3InjectionID { get; }

        IDbDs3InjectionCtrl Ds3InjectionOperation { get; }
    }
}
