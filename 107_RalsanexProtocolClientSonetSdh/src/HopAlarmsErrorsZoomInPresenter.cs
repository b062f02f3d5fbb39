/*
 * Drives the high-order zoom-in page. The AlarmErrorPresenter base receives the view, model
 * provider, layout and error-injection dependencies, and this class adds the page-specific parts.
 * At construction it asks the page presenter factory for one detailed child presenter per panel
 * view and registers each one. When models are connected, it subscribes to the high-order TCM
 * receive statistic, and each delivery shows or hides the view's TCM group depending on whether
 * that object is reported as unsupported.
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
    public class HopAlarmsErrorsZoomInPresenter : AlarmErrorPresenter
    {
        private readonly IHopAlarmsErrorsZoomInView m_view;
        private readonly IHopAlarmsErrorsZoomInModelProvider m_modelProvider;
        private readonly IHopAlarmsErrorsZoomInPagePresenterFactory m_hopAlarmsErrorsZoomInPagePresenterFactory;

        public HopAlarmsErrorsZoomInPresenter(IHopAlarmsErrorsZoomInView view,
            IHopAlarmsErrorsZoomInModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory,
            IHopAlarmsErrorsZoomInPagePresenterFactory hopAlarmsErrorsZoomInPagePresenterFactory,
            IAlarmErrorLayoutParam layoutParam,
            IErrorInjectionConfigCtrlStripSizeSetterParam errorInjectionConfigCtrlStripSizeSetterParam,
            IErrorInjectionPresenterFactory errorInjectionPresenterFactory)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory, layoutParam, errorInjectionConfigCtrlStripSizeSetterParam, errorInjectionPresenterFactory)
        {
            // Only the factory is checked here; view and modelProvider go straight to the base
            // constructor and are stored below without a check of their own.
            Guard.ThrowIfParamNull(hopAlarmsErrorsZoomInPagePresenterFactory, "hopAlarmsErrorsZoomInPagePresenterFactory");
            m_view = view;
            m_modelProvider = modelProvider;
            m_hopAlarmsErrorsZoomInPagePresenterFactory = hopAlarmsErrorsZoomInPagePresenterFactory;
            // Comes last because it reads m_view and the factory field; the panel views are read
            // at this moment, so the child presenters get whatever the view's properties hold
            // during construction.
            RegisterChildPresenters();
        }

        protected sealed override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.HopTcmStatisticRxID).To(HopTcmStatisticRxHandler).At(DeliveryRate.OneTickDelayed));
        }

        /// <summary>
        /// The direct cast throws InvalidCastException if the delivered object is not an
        /// IDbTcmStatisticRx, so the subscription must point at a TCM statistic model.
        /// </summary>
        private void HopTcmStatisticRxHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbTcmStatisticRx hoTcmStatisticRx = (IDbTcmStatisticRx)dataModel;
            // An Unsupported object state means the instrument does not report high-order TCM, so the
            // whole TCM group is hidden rather than left with empty panels.
            m_view.HoTcmGroup.Visible = hoTcmStatisticRx.State != ObjectState.Unsupported;
        }

        private void RegisterChildPresenters()
        {
            RegisterChildPresenter(m_hopAlarmsErrorsZoomInPagePresenterFactory.
                CreateStsHoAlarmsDetailedPresenter(m_view.HopAlarmsView));

            RegisterChildPresenter(m_hopAlarmsErrorsZoomInPagePresenterFactory.
                CreateStsHoErrorsDetailedPresenter(m_view.HopErrorsView));

            RegisterChildPresenter(m_hopAlarmsErrorsZoomInPagePresenterFactory.
                CreateStsHoTcmAlarmsDetailedPresenter(m_view.HopTCMAlarmsView));

            RegisterChildPresenter(m_hopAlarmsErrorsZoomInPagePresenterFactory.
                CreateStsHoTcmErrorsDetailedPresenter(m_view.HopTCMErrorsView));
        }
    }
}
