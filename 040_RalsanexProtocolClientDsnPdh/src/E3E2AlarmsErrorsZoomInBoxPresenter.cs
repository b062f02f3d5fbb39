using System;
using Action = Ralsanex.Kernos.Framework.Core.Action;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Implements the <see cref="IApplicationViewPresenter"/> of the concrete
    /// <see cref="IE3E2AlarmsErrorsZoomInBoxView"/> UI container.
    /// </summary>
    public class E3E2AlarmsErrorsZoomInBoxPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// Presenter to manage the viewitem <see cref="IE3E2AlarmsErrorsZoomInBoxView.E3LofAlarmViewItem"/>.
        /// </summary>
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_e3LofAlarmPresenter;
        /// <summary>
        /// Presenter to manage the viewitem <see cref="IE3E2AlarmsErrorsZoomInBoxView.E3AisAlarmViewItem"/>.
        /// </summary>
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_e3AisAlarmPresenter;
        /// <summary>
        /// Presenter to manage the viewitem <see cref="IE3E2AlarmsErrorsZoomInBoxView.E3RaiAlarmViewItem"/>.
        /// </summary>
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_e3RaiAlarmPresenter;
        /// <summary>
        /// Presenter to manage the viewitem <see cref="IE3E2AlarmsErrorsZoomInBoxView.E3FasErrorViewItem"/>.
        /// </summary>
        private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_e3FasErrorPresenter;
        /// <summary>
        /// Presenter to manage the viewitem <see cref="IE3E2AlarmsErrorsZoomInBoxView.E2LofAlarmViewItem"/>.
        /// </summary>
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_e2LofAlarmPresenter;
        /// <summary>
        /// Presenter to manage the viewitem <see cref="IE3E2AlarmsErrorsZoomInBoxView.E2AisAlarmViewItem"/>.
        /// </summary>
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_e2AisAlarmPresenter;
        /// <summary>
        /// Presenter to manage the viewitem <see cref="IE3E2AlarmsErrorsZoomInBoxView.E2RaiAlarmViewItem"/>.
        /// </summary>
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_e2RaiAlarmPresenter;
        /// <summary>
        /// Presenter to manage the viewitem <see cref="IE3E2AlarmsErrorsZoomInBoxView.E2FasErrorViewItem"/>.
        /// </summary>
        private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_e2FasErrorPresenter;

        /// <summary>
        /// Gets or sets the <see cref="IE3E2AlarmsErrorsZoomInBoxView"/> implementation.
        /// </summary>
        private IE3E2AlarmsErrorsZoomInBoxView View { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="IE3E2AlarmsErrorsZoomInBoxModelProvider"/> that provides all
        /// required models.
        /// </summary>
        private IE3E2AlarmsErrorsZoomInBoxModelProvider ModelProvider { get; set; }
        /// <summary>
        /// Gets or sets the <see cref="IE3E2AlarmsErrorsZoomInBoxLayoutParam"/> that provides the layout
        /// parameters used by this presenter.
        /// </summary>
        private IE3E2AlarmsErrorsZoomInBoxLayoutParam LayoutParam { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="E3E2AlarmsErrorsZoomInBoxPresenter"/> class.
        /// </summary>
        /// <param name="view">The <see cref="IE3E2AlarmsErrorsZoomInBoxView"/> implementation.</param>
        /// <param name="modelProvider">Provides all required models.</param>
        /// <param name="modelDistributionManager">Distributes the models throught all
        /// registered presenters.</param>
        /// <param name="viewItemPresenterFactory">Allows the creation of different view item presenter 
        /// for the diffrent view items.</param>
        /// <param name="layoutParam">Provides the layout parameters used by this presenter.</param>                                                                                      
        public E3E2AlarmsErrorsZoomInBoxPresenter(IE3E2AlarmsErrorsZoomInBoxView view,
            IE3E2AlarmsErrorsZoomInBoxModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory,
            IE3E2AlarmsErrorsZoomInBoxLayoutParam layoutParam)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // The base constructor receives the view before this check runs, so a null view
            // reaches the base class first; these guards only ensure the properties below are
            // never null.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");
            View = view;
            ModelProvider = modelProvider;
            LayoutParam = layoutParam;
        }

        /// <summary>
        /// See <see cref="DbModelApplicationViewPresenter.OnRegisterViewItemPresenter"/>.
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
            // Each view item gets its own presenter, and the fields must be filled here because
            // the statistic handlers write through them without null checks.
            m_e3LofAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.E3LofAlarmViewItem);
            m_e3AisAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.E3AisAlarmViewItem);
            m_e3RaiAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.E3RaiAlarmViewItem);
            m_e3FasErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.E3FasErrorViewItem);
            m_e2LofAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.E2LofAlarmViewItem);
            m_e2AisAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.E2AisAlarmViewItem);
            m_e2RaiAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.E2RaiAlarmViewItem);
            m_e2FasErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.E2FasErrorViewItem);

            // Registration hands the item presenters to the base class; a presenter created but
            // not registered would hold data that the base class never manages.
            RegisterViewItemPresenter(m_e3LofAlarmPresenter);
            RegisterViewItemPresenter(m_e3AisAlarmPresenter);
            RegisterViewItemPresenter(m_e3RaiAlarmPresenter);
            RegisterViewItemPresenter(m_e3FasErrorPresenter);
            RegisterViewItemPresenter(m_e2LofAlarmPresenter);
            RegisterViewItemPresenter(m_e2AisAlarmPresenter);
            RegisterViewItemPresenter(m_e2RaiAlarmPresenter);
            RegisterViewItemPresenter(m_e2FasErrorPresenter);
            
        }

        /// <summary>
        /// See <see cref="DbModelApplicationViewPresenter.OnApplicationDisconnectView"/>.
        /// </summary>
        protected sealed override void OnApplicationDisconnectView()
        {
            // Clearing the fields drops the references to presenters of a view that is gone. A
            // statistic delivered after this point would throw in the handlers, so models have to
            // be disconnected before or with the view.
            m_e3LofAlarmPresenter = null;
            m_e3AisAlarmPresenter = null;
            m_e3RaiAlarmPresenter = null;
            m_e3FasErrorPresenter = null;
            m_e2LofAlarmPresenter = null;
            m_e2AisAlarmPresenter = null;
            m_e2RaiAlarmPresenter = null;
            m_e2FasErrorPresenter = null;
        }

        /// <summary>
        /// See <see cref="DbModelApplicationViewPresenter.OnApplicationConnectModels"/>.
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {

            // Both statistics are subscribed as collection models while the setup is a single
            // model; each handler casts to the matching interface, so the ID and the handler must
            // stay paired.
            ModelDistributionOrder.Add(
                Distribution
                .Of(ModelProvider.E3StatisticRxID)
                .To(OnE3StatisticRxReceivedHandler)
                .At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(
                Distribution
                .Of(ModelProvider.E2StatisticRxID)
                .To(OnE2StatisticRxReceivedHandler)
                .At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(
                Distribution
                .Of(ModelProvider.DsnPdhSetupID)
                .To(OnDsnPdhSetupChanged)
                .At(DeliveryRate.Instant));
            // The zoom box action and the two level titles are set on every model connect, and the
            // action is cleared again on disconnect. This keeps the action bound only while models
            // flow.
            View.E3E2ZoomBox.Action = LayoutParam.E3E2ZoomInBoxLayoutParam.ShowViewAction;
            View.E3Title.Text = ModelProvider.LayerAndMappingGlobalizationProcessor.E3Caption;
            View.E2Title.Text = ModelProvider.LayerAndMappingGlobalizationProcessor.E2Caption;                  
        }

        /// <summary>
        /// See <see cref="DbModelApplicationViewPresenter.OnApplicationDisconnectModels"/>.
        /// </summary>
        protected sealed override void OnApplicationDisconnectModels()
        {
            // Only the action is reset; titles and the zoom box text keep their last values until
            // the next connect or setup change.
            View.E3E2ZoomBox.Action = null;
        }

        /// <summary>
        /// Is called when new <see cref="IDbE2StatisticRx"/> arrived.
        /// </summary>
        /// <param name="modelID">The ID of the received model.</param>
        /// <param name="dataModel">The received model.</param>
        private void OnE2StatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // The cast throws if a model other than the E2 statistic is routed here. Each indexer
            // lookup assumes the alarm or error type is present in the collection.
            IDbE2StatisticRx stat = (IDbE2StatisticRx)dataModel;
            m_e2LofAlarmPresenter.SetDbData(stat.Alarms[E2AlarmType.Lof]);
            m_e2AisAlarmPresenter.SetDbData(stat.Alarms[E2AlarmType.Ais]);
            m_e2RaiAlarmPresenter.SetDbData(stat.Alarms[E2AlarmType.Rai]);
            m_e2FasErrorPresenter.SetDbData(stat.Errors[E2ErrorType.Fas]);
        }

        /// <summary>
        /// Is called when new <see cref="IDbE3StatisticRx"/> arrived.
        /// </summary>
        /// <param name="modelID">The ID of the received model.</param>
        /// <param name="dataModel">The received model.</param>
        private void OnE3StatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // Same contract as the E2 handler, for the E3 statistic and its LOF, AIS, RAI alarms
            // and FAS error.
            IDbE3StatisticRx stat = (IDbE3StatisticRx)dataModel;
            m_e3LofAlarmPresenter.SetDbData(stat.Alarms[E3AlarmType.Lof]);
            m_e3AisAlarmPresenter.SetDbData(stat.Alarms[E3AlarmType.Ais]);
            m_e3RaiAlarmPresenter.SetDbData(stat.Alarms[E3AlarmType.Rai]);
            m_e3FasErrorPresenter.SetDbData(stat.Errors[E3ErrorType.Fas]);
        }

        /// <summary>
        /// Is called when new <see cref="IDbDsnPdhSetup"/> arrived.
        /// </summary>
        /// <param name="modelID">The ID of the received model.</param>
        /// <param name="dataModel">The received model.</param>
        private void OnDsnPdhSetupChanged(IModelID modelID, IDbObject dataModel)
        {
            // The page title is the localised E3E2 caption, a space, and the title derived from
            // the selected test position, so it follows every setup change. Position.Value must be
            // set when the setup arrives.
            IDbDsnPdhSetup setup = (IDbDsnPdhSetup)dataModel;
            View.E3E2ZoomBox.Text = string.Format("{0} {1}", ModelProvider.LayerAndMappingGlobalizationProcessor.E3E2Caption, GuiDsnPdhUtil.GetZoomInPageTitle(setup.Position.Value));
        }
    }
}
