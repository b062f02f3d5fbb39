/*
 * Presents the two-port interface zoom-in box. It checks its dependencies, then builds through the
 * factory one condensed alarms presenter and one condensed errors presenter per port and registers
 * them as children. Connecting the view gives the zoom box the show-view action from the layout
 * parameters, and disconnecting removes it. Port 2 alarms go through a dedicated dual-receive
 * presenter and model provider instead of the port 1 kind.
 */
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class InterfaceDualRxAlarmsErrorsZoomInBoxPresenter : DbModelApplicationViewPresenter
    {
        private readonly IInterfaceDualRxAlarmsErrorsZoomInBoxPresenterFactory m_presenterFactory;

        private IInterfaceDualRxAlarmsErrorsZoomInBoxView View { get; set; }
        private IInterfaceDualRxAlarmsErrorsZoomInBoxModelProvider ModelProvider { get; set; }
        private IInterfaceDualRxAlarmsErrorsZoomInBoxLayoutParam LayoutParam { get; set; }

        public InterfaceDualRxAlarmsErrorsZoomInBoxPresenter(IInterfaceDualRxAlarmsErrorsZoomInBoxView view, IInterfaceDualRxAlarmsErrorsZoomInBoxModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory, 
            IInterfaceDualRxAlarmsErrorsZoomInBoxPresenterFactory presenterFactory, IInterfaceDualRxAlarmsErrorsZoomInBoxLayoutParam layoutParam)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Any null argument throws here, before any state is stored.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");
            Guard.ThrowIfParamNull(presenterFactory, "presenterFactory");
            View = view;
            ModelProvider = modelProvider;
            LayoutParam = layoutParam;

            m_presenterFactory =  presenterFactory;

            // Called last because it reads View, ModelProvider and m_presenterFactory; the view's
            // properties must already be wrapped, or the children receive null views.
            RegisterChildPresenters();
        }

        /// <summary>
        /// Sealed, so derived presenters cannot change how the action is bound.
        /// </summary>
        protected sealed override void OnApplicationConnectView()
        {
            // InterfaceDualRxZoomBox is null until the view is wrapped, so wrapping must happen
            // before connecting.
            View.InterfaceDualRxZoomBox.Action = LayoutParam.InterfaceDualRxZoomInBoxLayoutParam.ShowViewAction;
        }
        protected override void OnApplicationDisconnectView()
        {
            // Resets the action to null, the designer's initial value, so the box carries no
            // action while disconnected.
            View.InterfaceDualRxZoomBox.Action = null;
        }


        private void RegisterChildPresenters()
        {
            RegisterChildPresenter(m_presenterFactory.CreateInterfaceAlarmsCondensedPresenterP1(View.InterfaceAlarmsP1View, ModelProvider.InterfaceAlarmsModelProviderP1));
            RegisterChildPresenter(m_presenterFactory.CreateInterfaceErrorsCondensedPresenterP1(View.InterfaceErrorsP1View, ModelProvider.InterfaceErrorsModelProviderP1));

            RegisterChildPresenter(m_presenterFactory.CreateInterfaceDualRxPort2AlarmsCondensedPresenter(View.InterfaceDualRxPort2AlarmsView, ModelProvider.InterfaceDualRxPort2AlarmsModelProvider));
            RegisterChildPresenter(m_presenterFactory.CreateInterfaceErrorsCondensedPresenterP2(View.InterfaceErrorsP2View, ModelProvider.InterfaceErrorsModelProviderP2));
     
        }
    }
}
