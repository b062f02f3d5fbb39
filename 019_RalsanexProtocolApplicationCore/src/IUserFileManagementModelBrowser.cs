/*
 * Model browser for user file management. It exposes the database object ID, the controller and a
 * dependencies controller typed on the user file management model provider.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.ModelServices;



namespace Ralsanex.Protocol.Application.Core

{
    public interface IUserFileManagementModelBrowser

        : IModelBrowser

    {

        IDbObjectID UserFileManagementModelID { get; }



        IDbUserFileManagementModelCtrl UserFileManagementModelCtrl { get; }



        IDbModelProcessorDependenciesController<IDbUserFileManagementModelProvider>

            UserFileManagementDependenciesController { get; }

    }

}
