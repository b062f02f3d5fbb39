/*
 * Drives the condensed low-order zoom-in box, which shows four condensed panels for low-order
 * alarms, errors, TCM alarms and TCM errors. The constructor checks and stores its dependencies,
 * then registers one condensed child presenter per panel view through the box presenter factory.
 * On connect it subscribes to two models: the SONET/SDH setup, which sets the box title from the
 * low-order type and position, and the low-order TCM receive configuration, which passes the TCM
 * enable flag to the view. On connect it also gives the box its action from the layout parameters,
 * and it removes that action again on disconnect.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class LopAlarmsErrorsZoomInBoxPresenter : DbModelApplicationViewPresenter
    {
        private readonly ILopAlarmsErrorsZoomInBoxPresenterFactory m_lopAlarmsErrorsZoomInBoxPresenterFactory;
        private ILopAlarmsErrorsZoomInBoxView View { get; set; }
        private ILopAlarmsErrorsZoomInBoxModelProvider ModelProvider { get; set; }
        private ILopAlarmsErrorsZoomInBoxLayoutParam LayoutParam { get; set; }

        public LopAlarmsErrorsZoomInBoxPresenter(ILopAlarmsErrorsZoomInBoxView view,
            ILopAlarmsErrorsZoomInBoxModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory,
            ILopAlarmsErrorsZoomInBoxPresenterFactory lopAlarmsErrorsZoomInBoxPresenterFactory,
            ILopAlarmsErrorsZoomInBoxLayoutParam layoutParam)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(lopAlarmsErrorsZoomInBoxPresenterFactory, "lopAlarmsErrorsZoomInBoxPresenterFactory");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            View = view;
            ModelProvider = modelProvider;
            LayoutParam = layoutParam;
            m_lopAlarmsErrorsZoomInBoxPresenterFactory = lopAlarmsErrorsZoomInBoxPresenterFactory;
            // Runs after View and the factory are assigned, since it reads both; the panel views
            // are taken as they are at construction.
            RegisterChildPresenters();
        }

        /// <summary>
        /// Left empty, because this presenter registers no view item presenters of its own.
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
        }

        protected sealed override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.SonetSdhSetupID).To(OnSonetSdhSetupChanged).At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.LopTcmConfigurationRxID).To(OnLopTcmConfigChanged).At(DeliveryRate.OneTickDelayed));
            // The box's action is set only while models are connected and is cleared in
            // OnApplicationDisconnectModels, so the box has no action at any other time.
            View.LoZoomBox.Action = LayoutParam.LopZoomInBoxLayoutParam.ShowViewAction;
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
            View.LoZoomBox.Action = null;
        }

        private void OnLopTcmConfigChanged(IModelID modelID, IDbObject dataModel)
        {
            IDbTcmConfigurationRx lopTcmRx = (IDbTcmConfigurationRx)dataModel;
            View.LoTcmEnabled = lopTcmRx.TcmEnable.Value;
        }

        private void RegisterChildPresenters()
        {           
            RegisterChildPresenter(m_lopAlarmsErrorsZoomInBoxPresenterFactory.
                    CreateStsLoAlarmsCondensedPresenter(View.LopAlarmsView));

            RegisterChildPresenter(m_lopAlarmsErrorsZoomInBoxPresenterFactory.
                CreateStsLoErrorsCondensedPresenter(View.LopErrorsView));

            RegisterChildPresenter(m_lopAlarmsErrorsZoomInBoxPresenterFactory.
                CreateStsLoTcmAlarmsCondensedPresenter(View.LopTCMAlarmsView));

            RegisterChildPresenter(m_lopAlarmsErrorsZoomInBoxPresenterFactory.
                CreateStsLoTcmErrorsCondensedPresenter(View.LopTCMErrorsView));
        }

        /// <summary>
        /// Leaves the current title unchanged when no low-order type is set or the type is None.
        /// Otherwise the title takes the form "type [timeslot]", with both parts produced by
        /// HoLoValueTranslator from the setup values.
        /// </summary>
        private void OnSonetSdhSetupChanged(IModelID modelID, IDbObject dataModel)
        {
            IDbSonetSdhSetup sdhSetup = (IDbSonetSdhSetup)dataModel;

            if (sdhSetup.Lo != null && sdhSetup.Lo.Value != LoType.None)
            {
                View.SetLoZoomBoxTitle = string.Format("{0} [{1}]", HoLoValueTranslator.GetLoType(sdhSetup.Lo.Value),
                    HoLoValueTranslator.GetLoPositionTimeslot(sdhSetup.LoPosition.Value));
            }
        }
    }
}
