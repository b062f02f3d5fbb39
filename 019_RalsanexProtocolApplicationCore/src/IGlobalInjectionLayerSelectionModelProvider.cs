/*
 * Model provider that exposes, read-only, a global injection model ID together with its
 * IDbGlobalInjectionProcessor.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;



namespace Ralsanex.Protocol.Application.Core

{
    public interface IGlobalInjectionLayerSelectionModelProvider

        : IModelProvider

    {

        IModelID GlobalInjectionID { get; }



        IDbGlobalInjectionProcessor GlobalInjectionOperation { get; }

    }

}
