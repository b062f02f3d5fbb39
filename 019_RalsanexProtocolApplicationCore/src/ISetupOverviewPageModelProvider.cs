/*
 * Model provider for the setup overview page that hands out the view activation service.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter;

using Ralsanex.Kernos.UI.Framework;

using Ralsanex.Protocol.Client.Framework.Types;



namespace Ralsanex.Protocol.Application.Core

{
    public interface ISetupOverviewPageModelProvider

        : IModelProvider

    {

        IViewActivationService ViewActivationService { get; }

    }

}
