/*
 * Drives the zoom box view from two database models. The constructor checks its arguments, stores
 * them and builds one child presenter per condensed sub-view through the factory. On connect, the
 * setup model sets the box title, and the TCM receive configuration shows or hides the view's TCM
 * panel. Both are delivered one tick delayed. The layout's show-view action is attached to the
 * zoom box on connect and cleared on disconnect.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class HopAlarmsErrorsZoomInBoxPresenter : DbModelApplicationViewPresenter
    {
        //---------------------------------------------------

        private IHopAlarmsErrorsZoomInBoxView View
        {
            get;
            set;
        }

        private IHopAlarmsErrorsZoomInBoxModelProvider ModelProvider
        {
            get;
            set;
        }

        private readonly IHopAlarmsErrorsZoomInBoxPresenterFactory
            m_hopAlarmsErrorsZoomInBoxPresenterFactory;

        private IHopAlarmsErrorsZoomInBoxLayoutParam LayoutParam { get; set; }

        //---------------------------------------------------

        public HopAlarmsErrorsZoomInBoxPresenter(IHopAlarmsErrorsZoomInBoxView view,
            IHopAlarmsErrorsZoomInBoxModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory,
            IHopAlarmsErrorsZoomInBoxPresenterFactory hopAlarmsErrorsZoomInBoxPresenterFactory,
            IHopAlarmsErrorsZoomInBoxLayoutParam layoutParam)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // The guards run before any assignment, so a null argument throws before the presenter
            // keeps any reference.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(hopAlarmsErrorsZoomInBoxPresenterFactory, "hopAlarmsErrorsZoomInBoxPresenterFactory");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            View = view;
            ModelProvider = modelProvider;
            LayoutParam = layoutParam;

            m_hopAlarmsErrorsZoomInBoxPresenterFactory = hopAlarmsErrorsZoomInBoxPresenterFactory;

            // This must follow the assignment of View, because it reads the four sub-view
            // properties that the view set in its own constructor. If one of them is null, the
            // factory receives null.
            RegisterChildPresenters();
        }

        //-- ApplicationViewPresenter overrides --------------------

        protected sealed override void OnRegisterViewItemPresenter()
        {
            // No view items.
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // Each subscription pairs a model ID from the provider with a handler. The handler
            // gets the raw IDbObject and casts it to the expected interface.
            ModelDistributionOrder.Add(
                Distribution.Of(ModelProvider.SonetSdhSetupID)
                    .To(OnSonetSdhSetupChanged)
                    .At(DeliveryRate.OneTickDelayed));

            ModelDistributionOrder.Add(
                Distribution.Of(ModelProvider.HopTcmConfigurationRxID)
                    .To(OnHopTcmConfigChanged)
                    .At(DeliveryRate.OneTickDelayed));

            // The action is copied from the layout parameters on every connect, and disconnect
            // sets it back to null.
            View.HoZoomBox.Action = LayoutParam.HopZoomInBoxLayoutParam.ShowViewAction;
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
            View.HoZoomBox.Action = null;
        }

        //---------------------------------------------------

        private void OnHopTcmConfigChanged(IModelID modelID, IDbObject dataModel)
        {
            // The cast assumes the model for this ID is an IDbTcmConfigurationRx, and any other
            // type throws. Setting true shows the TCM panel and widens the view, while false hides
            // the panel and narrows the view.
            var modelView = (IDbTcmConfigurationRx)dataModel;
            View.HoTcmEnabled = modelView.TcmEnable.Value;
        }

        private void RegisterChildPresenters()
        {
            RegisterChildPresenter(m_hopAlarmsErrorsZoomInBoxPresenterFactory
                .CreateStsHoAlarmsCondensedPresenter(View.HopAlarmsView));

            RegisterChildPresenter(m_hopAlarmsErrorsZoomInBoxPresenterFactory
                .CreateStsHoErrorsCondensedPresenter(View.HopErrorsView));

            RegisterChildPresenter(m_hopAlarmsErrorsZoomInBoxPresenterFactory
                .CreateStsHoTcmAlarmsCondensedPresenter(View.HopTCMAlarmsView));

            RegisterChildPresenter(m_hopAlarmsErrorsZoomInBoxPresenterFactory
                .CreateStsHoTcmErrorsCondensedPresenter(View.HopTCMErrorsView));
        }

        private void OnSonetSdhSetupChanged(IModelID modelID, IDbObject dataModel)
        {
            var sonetSdhSetup = (IDbSonetSdhSetup)dataModel;

            // The title is the translated type followed by the translated position in brackets.
            // For example, if the translators return "A" and "1", the title becomes "A [1]".
            View.SetHoZoomBoxTitle = string.Format("{0} [{1}]",
                                                        HoLoValueTranslator.GetHoType(sonetSdhSetup.Ho.Value),
                                                        HoLoValueTranslator.GetHoHierarchicalPositionTimeslot(sonetSdhSetup.HoPosition.Value));
        }
    }
}
