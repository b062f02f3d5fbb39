/*
 * Report toolbar item model provider. It combines the test activation and factory default settings
 * providers and adds the unit presentation group activator processor.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;



namespace Ralsanex.Protocol.Application.Core

{
    public interface IReportToolBarItemModelProvider

        : ITestActivationModelProvider

        , IFactoryDefaultSettingsModelProvider

        , IModelProvider

    {

		IDbUnitPresentationGroupActivatorProcessor UnitPresentationGroupActivatorProcessor { get; }

    }

}
