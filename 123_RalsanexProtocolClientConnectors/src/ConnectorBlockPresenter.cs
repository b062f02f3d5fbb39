/*
 * Presenter for the connector block view that only validates and stores its view and model
 * provider. It registers no view item presenters and subscribes to no models. The view and both
 * factories go to the base presenter first, so the null checks run after the base constructor.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.ReportResources;

namespace Ralsanex.Protocol.Client.Connectors
{
    public class ConnectorBlockPresenter : DbModelApplicationViewPresenter
    {
        private IConnectorBlockView View { get; set; }
        private IConnectorBlockModelProvider ModelProvider { get; set; }

        public ConnectorBlockPresenter(IConnectorBlockView view, IConnectorBlockModelProvider modelProvider,
                                   IModelDistributionManagerFactory modelDistributionManager,
                                   IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Both guards run before either property is assigned, and only this constructor sets
            // them, so a built presenter never holds a null view or provider.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        protected sealed override void OnRegisterViewItemPresenter()
        {

        }

        protected sealed override void OnApplicationConnectModels()
        {
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
        }
    }
}
