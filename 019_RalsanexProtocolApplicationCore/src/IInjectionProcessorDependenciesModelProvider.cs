/*
 * Declares the same two members as IGlobalInjectionLayerSelectionModelProvider, a global injection
 * model ID and processor, as a separate provider type.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;



namespace Ralsanex.Protocol.Application.Core

{
    public interface IInjectionProcessorDependenciesModelProvider

        : IModelProvider

    {

        IModelID GlobalInjectionID { get; }



        IDbGlobalInjectionProcessor GlobalInjectionOperation { get; }

    }

}
