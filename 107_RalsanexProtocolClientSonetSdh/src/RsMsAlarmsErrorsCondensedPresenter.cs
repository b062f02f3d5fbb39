/*
 * Drives a condensed RsMs alarms-and-errors view. The constructor checks and stores its
 * dependencies, then uses the factory to build one child presenter each for the view's alarms and
 * errors sub-views. When models connect, it subscribes to the receive-side SONET/SDH setup model.
 * On each update it reads the selected rate and switches the view to SONET or SDH mode.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class RsMsAlarmsErrorsCondensedPresenter : Ralsanex.Protocol.Application.Core.DbModelApplicationViewPresenter
    {
        private readonly IRsMsAlarmsErrorsView m_view;
        private readonly IRsMsAlarmsErrorsModelProvider m_modelProvider;
        private readonly IRsMsAlarmsErrorsCondensedPresenterFactory m_alarmsErrorsCondensedPresenterFactory;

        public RsMsAlarmsErrorsCondensedPresenter(
            IRsMsAlarmsErrorsView view,
            IRsMsAlarmsErrorsModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory,
            IRsMsAlarmsErrorsCondensedPresenterFactory alarmsErrorsCondensedPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // The base constructor has already received view before these checks run.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(alarmsErrorsCondensedPresenterFactory, "alarmsErrorsCondensedPresenterFactory");

            m_view = view;
            m_modelProvider = modelProvider;
            m_alarmsErrorsCondensedPresenterFactory = alarmsErrorsCondensedPresenterFactory;

            // Must follow the field assignments, since registration reads m_view and the factory
            // field.
            RegisterChildPresenters();
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // The handler is tied to the model ID taken from the provider, with instant delivery.
            ModelDistributionOrder.Add(Ralsanex.Protocol.Application.ModelServices.Distribution.Of(m_modelProvider.SonetSdhSetupRxID).To(SonetSdhSetupRxReceivedHandler).At(DeliveryRate.Instant));
        }

        #region Rx Model Distribution Handlers

        private void SonetSdhSetupRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // The cast expects a setup object; any other model type throws InvalidCastException
            // here.
            IDbSonetSdhSetup sonetSdhSetupModel = (IDbSonetSdhSetup)dataModel;
            RateType selectedRate = sonetSdhSetupModel.Rate.Value;

            if (SonetSdhUtil.IsSonet(selectedRate))
            {
                m_view.SonetSdhMode = SonetSdhMode.Sonet;
            }
            else if (SonetSdhUtil.IsSdh(selectedRate))
            {
                m_view.SonetSdhMode = SonetSdhMode.Sdh;
            }
        }

        #endregion

        private void RegisterChildPresenters()
        {
            // Each child presenter is bound to the matching sub-view of this presenter's view.
            RegisterChildPresenter(m_alarmsErrorsCondensedPresenterFactory.CreateRsMsAlarmsCondensedAppControlPresenter(m_view.RsMsAlarmsView));
            RegisterChildPresenter(m_alarmsErrorsCondensedPresenterFactory.CreateRsMsErrorsCondensedAppControlPresenter(m_view.RsMsErrorsView));
        }

    }
}
