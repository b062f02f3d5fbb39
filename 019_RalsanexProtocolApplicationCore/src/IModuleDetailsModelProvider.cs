/*
 * Model provider that adds the module inventory model ID to what IAboutModelProvider supplies.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;



namespace Ralsanex.Protocol.Application.Core

{
    public interface IModuleDetailsModelProvider

        : IAboutModelProvider

        , IModelProvider

    {

        IModelID ModuleInventoryID { get; }

    }

}
