/*
 * Drives the low-order zoom-in page. The AlarmErrorPresenter base receives the view, model
 * provider, layout and error-injection dependencies, and this class adds the page-specific parts.
 * At construction it asks the page presenter factory for one detailed child presenter per panel
 * view and registers each one. When models are connected, it subscribes to the low-order TCM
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
    public class LopAlarmsErrorsZoomInPresenter : AlarmErrorPresenter
    {
        private readonly ILopAlarmsErrorsZoomInView m_view;
        private readonly ILopAlarmsErrorsZoomInModelProvider m_modelProvider;
        private readonly ILopAlarmsErrorsZoomInPagePresenterFactory m_lopAlarmsErrorsZoomInPagePresenterFactory;

        public LopAlarmsErrorsZoomInPresenter(ILopAlarmsErrorsZoomInView view,
            ILopAlarmsErrorsZoomInModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory,
            ILopAlarmsErrorsZoomInPagePresenterFactory lopAlarmsErrorsZoomInPagePresenterFactory,
            IAlarmErrorLayoutParam layoutParam,
            IErrorInjectionConfigCtrlStripSizeSetterParam errorInjectionConfigCtrlStripSizeSetterParam,
            IErrorInjectionPresenterFactory errorInjectionPresenterFactory)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory, layoutParam, errorInjectionConfigCtrlStripSizeSetterParam, errorInjectionPresenterFactory)
        {

            // Only the factory is checked here; view and modelProvider go straight to the base
            // constructor and are stored below without a check of their own.
            Guard.ThrowIfParamNull(lopAlarmsErrorsZoomInPagePresenterFactory, "lopAlarmsErrorsZoomInPagePresenterFactory");
            m_view = view;
            m_modelProvider = modelProvider;
            m_lopAlarmsErrorsZoomInPagePresenterFactory = lopAlarmsErrorsZoomInPagePresenterFactory;          
            // Comes last because it reads m_view and the factory field; the panel views are read
            // at this moment, so the child presenters get whatever the view's properties hold
            // during construction.
            RegisterChildPresenters();
        }

        protected sealed override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.LopTcmStatisticRxID).To(LopTcmStatisticRxHandler).At(DeliveryRate.OneTickDelayed));
        }

        /// <summary>
        /// The direct cast throws InvalidCastException if the delivered object is not an
        /// IDbTcmStatisticRx, so the subscription must point at a TCM statistic model.
        /// </summary>
        private void LopTcmStatisticRxHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbTcmStatisticRx loTcmStatisticRx = (IDbTcmStatisticRx)dataModel;
            // An Unsupported object state means the instrument does not report low-order TCM statistics,
            // so the group box and both TCM panels are hidden.
            m_view.LoTcmGroup.Visible = loTcmStatisticRx.State != ObjectState.Unsupported;
        }

        private void RegisterChildPresenters()
        {
            RegisterChildPresenter(m_lopAlarmsErrorsZoomInPagePresenterFactory.
                CreateStsLoAlarmsDetailedPresenter(m_view.LopAlarmsView));

            RegisterChildPresenter(m_lopAlarmsErrorsZoomInPagePresenterFactory.
                CreateStsLoErrorsDetailedPresenter(m_view.LopErrorsView));

            RegisterChildPresenter(m_lopAlarmsErrorsZoomInPagePresenterFactory.
                CreateStsLoTcmAlarmsDetailedPresenter(m_view.LopTCMAlarmsView));

            RegisterChildPresenter(m_lopAlarmsErrorsZoomInPagePresenterFactory.
                CreateStsLoTcmErrorsDetailedPresenter(m_view.LopTCMErrorsView));
        }
    }
}
