/*
 * Presents receive-side performance statistics for two ports, with near-end and far-end sections
 * for each. The framework first calls OnRegisterViewItemPresenter, which builds one statistic
 * presenter manager per section from the layout standard and the matching view items.
 * OnApplicationConnectModels then subscribes each section's model ID to a handler. Each handler
 * passes the received database object to that section's manager. Far-end sections are optional:
 * their managers are built only when the standard is not M2100Oosm, and their subscriptions are
 * made only when the provider supplies a far-end ID.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.PerformanceMonitoring
{
    public class DualPortEpmsAppControlPresenter : DbModelApplicationViewPresenter
    {
        #region Member Variables
        /// <summary>
        /// One manager per port and direction, all assigned in OnRegisterViewItemPresenter; the two
        /// far-end fields stay null when the layout standard is M2100Oosm.
        /// </summary>
        private IEpmsStatisticRxViewItemPresenterManager	m_port1NearEndViewItemPresenters	= null;
        private IEpmsStatisticRxViewItemPresenterManager	m_port1FarEndViewItemPresenters		= null;
        private IEpmsStatisticRxViewItemPresenterManager	m_port2NearEndViewItemPresenters	= null;
        private IEpmsStatisticRxViewItemPresenterManager	m_port2FarEndViewItemPresenters		= null;
        #endregion

        #region Properties
		private IDualPortEpmsAppControlView View { get; set; }
		
		private IDualPortEpmsAppControlModelProvider ModelProvider { get; set; }

		private IEpmsLayoutParam LayoutParam { get; set; }
        #endregion

        #region Construction
		/// <summary>
		/// The view and both factories go to the base presenter, while the view, provider and
		/// layout parameter are also kept here for the framework callbacks; a null view, provider
		/// or layout parameter throws through Guard.
		/// </summary>
		public DualPortEpmsAppControlPresenter(
			IDualPortEpmsAppControlView				view,
			IDualPortEpmsAppControlModelProvider	modelProvider,
			IEpmsLayoutParam						layoutParam,
			IModelDistributionManagerFactory		modelDistributionManager, 
			IViewItemPresenterFactory				viewItemPresenterFactory) 
			: 
			base(view, modelDistributionManager, viewItemPresenterFactory)
        {
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");
			Guard.ThrowIfParamNull(layoutParam, "layoutParam");

			View = view;
			ModelProvider = modelProvider;
			LayoutParam = layoutParam;
        } 
        #endregion

        #region Framework
        /// <summary>
        /// For each section, the manager is created from the standard and that section's view
        /// items, registered with the base presenter, and only then asked to create its item
        /// presenters.
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
			m_port1NearEndViewItemPresenters = new EpmsStatisticRxViewItemPresenterManager(LayoutParam.Standard, View.Port1NearEndViewItems, ViewItemPresenterFactory);
			RegisterViewItemPresenter(m_port1NearEndViewItemPresenters);
            m_port1NearEndViewItemPresenters.CreateViewItemPresenters();

			m_port2NearEndViewItemPresenters = new EpmsStatisticRxViewItemPresenterManager(LayoutParam.Standard, View.Port2NearEndViewItems, ViewItemPresenterFactory);
			RegisterViewItemPresenter(m_port2NearEndViewItemPresenters);
			m_port2NearEndViewItemPresenters.CreateViewItemPresenters();

			// Under M2100Oosm the far-end views get no managers, so only the two near-end sections
			// are populated.
			if (LayoutParam.Standard != EpmsStandard.M2100Oosm)
			{
				m_port1FarEndViewItemPresenters = new EpmsStatisticRxViewItemPresenterManager(LayoutParam.Standard, View.Port1FarEndViewItems, ViewItemPresenterFactory);
				RegisterViewItemPresenter(m_port1FarEndViewItemPresenters);
				m_port1FarEndViewItemPresenters.CreateViewItemPresenters();

				m_port2FarEndViewItemPresenters = new EpmsStatisticRxViewItemPresenterManager(LayoutParam.Standard, View.Port2FarEndViewItems, ViewItemPresenterFactory);
				RegisterViewItemPresenter(m_port2FarEndViewItemPresenters);
				m_port2FarEndViewItemPresenters.CreateViewItemPresenters();
			}
        }

        /// <summary>
        /// Near-end subscriptions are always added; far-end ones depend on a non-null ID from the
        /// provider; every delivery is OneTickDelayed.
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.EpmsStatisticRxNearEndPort1ID).To(OnEpmsStatisticRxNearEndPort1ReceivedHandler).At(DeliveryRate.OneTickDelayed));
			if (ModelProvider.EpmsStatisticRxFarEndPort1ID != null)
			{
				ModelDistributionOrder.Add(Distribution.Of(ModelProvider.EpmsStatisticRxFarEndPort1ID).To(OnEpmsStatisticRxFarEndPort1ReceivedHandler).At(DeliveryRate.OneTickDelayed));
			}

            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.EpmsStatisticRxNearEndPort2ID).To(OnEpmsStatisticRxNearEndPort2ReceivedHandler).At(DeliveryRate.OneTickDelayed));
			if (ModelProvider.EpmsStatisticRxFarEndPort2ID != null)
			{
				ModelDistributionOrder.Add(Distribution.Of(ModelProvider.EpmsStatisticRxFarEndPort2ID).To(OnEpmsStatisticRxFarEndPort2ReceivedHandler).At(DeliveryRate.OneTickDelayed));
			}
		}

        protected sealed override void OnApplicationDisconnectModels()
        {
        }

        /// <summary>
        /// The model ID is not used; the whole database object replaces the data shown by the port
        /// 1 near-end manager.
        /// </summary>
        private void OnEpmsStatisticRxNearEndPort1ReceivedHandler(IModelID id, IDbObject data)
        {
            m_port1NearEndViewItemPresenters.SetDbObject(data);
        }

        private void OnEpmsStatisticRxFarEndPort1ReceivedHandler(IModelID id, IDbObject data)
        {
            m_port1FarEndViewItemPresenters.SetDbObject(data);
        }

        private void OnEpmsStatisticRxNearEndPort2ReceivedHandler(IModelID id, IDbObject data)
        {
            m_port2NearEndViewItemPresenters.SetDbObject(data);
        }

        /// <summary>
        /// Uses the port 2 far-end manager, which exists only when the standard is not M2100Oosm.
        /// </summary>
        private void OnEpmsStatisticRxFarEndPort2ReceivedHandler(IModelID id, IDbObject data)
        {
            m_port2FarEndViewItemPresenters.SetDbObject(data);
        }
        #endregion
    }
}
