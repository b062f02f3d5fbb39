/* EpmsSinglePortMonitorPresenters.cs */

namespace Ralsanex.Protocol.Client.PerformanceMonitoring
{
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Instrument.FrameworkTypes;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.Resources;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using DevExpress.XtraReports.UI;
    using DevExpress.XtraPrinting;
    using Ralsanex.Kernos.Windows.UIUtil;
    using Ralsanex.Kernos.Framework.Logging;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes.Models;
    /// <summary>
    /// UI presenter for SinglePort Overview.
    /// </summary>
    public class SinglePortEpmsAppControlPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// The view supplies the near-end and far-end view item collections that the presenter
        /// managers are built on during OnRegisterViewItemPresenter.
        /// </summary>
        private ISinglePortEpmsAppControlView View { get; set; }
        private ISinglePortEpmsAppControlModelProvider ModelProvider { get; set; }
        private IEpmsLayoutParam LayoutParam { get; set; }
        /// <summary>
        /// The near-end manager is created whenever view item presenters are registered. The
        /// far-end manager stays null when the standard is M2100Oosm or None.
        /// </summary>
        private IEpmsStatisticRxViewItemPresenterManager m_nearEndViewItemPresenters;
        private IEpmsStatisticRxViewItemPresenterManager m_farEndViewItemPresenters;

        /// <summary>
        /// Construct the SinglePortEpmsAppControlPresenter type.
        /// </summary>
        /// <param name="view"></param>
        /// <param name="modelProvider"></param>
        /// <param name="layoutParam"></param>
        /// <param name="modelDistributionManager"></param>
        /// <param name="viewItemPresenterFactory"></param>
        public SinglePortEpmsAppControlPresenter(ISinglePortEpmsAppControlView view,
            ISinglePortEpmsAppControlModelProvider modelProvider,
            IEpmsLayoutParam layoutParam,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            View = view;
            ModelProvider = modelProvider;
            LayoutParam = layoutParam;
        }

        /// <summary>
        /// Each manager is registered with the base presenter first. Only then does it create its
        /// presenters for the view items it was given.
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
            m_nearEndViewItemPresenters = new EpmsStatisticRxViewItemPresenterManager(LayoutParam.Standard, View.NearEndViewItems, ViewItemPresenterFactory);
            RegisterViewItemPresenter(m_nearEndViewItemPresenters);
            m_nearEndViewItemPresenters.CreateViewItemPresenters();

            // Far-end statistics exist only for standards other than M2100Oosm and None. For
            // example, an M2100Oosm layout gets only the near-end manager, and
            // View.FarEndViewItems is never read.
            if (LayoutParam.Standard != EpmsStandard.M2100Oosm && LayoutParam.Standard != EpmsStandard.None) // only two standard has far end statistics
            {
                m_farEndViewItemPresenters = new EpmsStatisticRxViewItemPresenterManager(LayoutParam.Standard, View.FarEndViewItems, ViewItemPresenterFactory);
                RegisterViewItemPresenter(m_farEndViewItemPresenters);
                m_farEndViewItemPresenters.CreateViewItemPresenters();
            }

        }

        /// <summary>
        /// Each subscription delivers the database object for its model ID one tick delayed to a
        /// handler that forwards it to the matching manager.
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {
            // uses data-base value EpmsStatisticRxNearEnd
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.EpmsStatisticRxNearEndID)
                                                    .To(OnEpmsStatisticRxNearEndReceivedHandler)
                                                    .At(DeliveryRate.OneTickDelayed));
            // The far-end model ID is optional. When it is null, only near-end data is subscribed
            // and the far-end handler is never called.
            if (ModelProvider.EpmsStatisticRxFarEndID != null) // optional
            {
                // uses data-base value EpmsStatisticRxFarEnd
                ModelDistributionOrder.Add(Distribution.Of(ModelProvider.EpmsStatisticRxFarEndID)
                                                        .To(OnEpmsStatisticRxFarEndReceivedHandler)
                                                        .At(DeliveryRate.OneTickDelayed));
            }
        }

        /// <summary>
        /// No presenter-level work is done when models disconnect.
        /// </summary>
        protected sealed override void OnApplicationDisconnectModels()
        {
        }

        /// <summary>
        /// The model ID is ignored. The received database object is passed straight to the near-end
        /// manager created in OnRegisterViewItemPresenter.
        /// </summary>
        private void OnEpmsStatisticRxNearEndReceivedHandler(IModelID id, IDbObject data)
        {
            m_nearEndViewItemPresenters.SetDbObject(data);
        }

        /// <summary>
        /// This handler uses the far-end manager, which is only created for standards other than
        /// M2100Oosm and None.
        /// </summary>
        private void OnEpmsStatisticRxFarEndReceivedHandler(IModelID id, IDbObject data)
        {
            m_farEndViewItemPresenters.SetDbObject(data);
        }
    }
}
