/*
 * Shows the E4, E3 and E2 alarm and error results inside a zoom-in box. When asked to register, it
 * creates one view item presenter for each alarm or error cell of the view. When models connect,
 * it subscribes to three statistic models and one setup model, and each statistic update is routed
 * to the four presenters of its layer. The setup model only changes the box caption. The statistic
 * handlers dereference the presenter fields, so they depend on OnRegisterViewItemPresenter having
 * run first. Disconnecting clears the box action and releases the presenter references.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class E4E3E2AlarmsErrorsZoomInBoxPresenter : DbModelApplicationViewPresenter
    {
        #region Private Fields: ViewItem Presenter

        /// <summary>
        /// Each layer gets three alarm presenters (LOF, AIS, RAI) and one error presenter (FAS). A
        /// layer's group is fed only from that layer's statistic model.
        /// </summary>
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_e4LofAlarmPresenter;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_e4AisAlarmPresenter;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_e4RaiAlarmPresenter;
        private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_e4FasErrorPresenter;

        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_e3LofAlarmPresenter;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_e3AisAlarmPresenter;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_e3RaiAlarmPresenter;
        private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_e3FasErrorPresenter;

        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_e2LofAlarmPresenter;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_e2AisAlarmPresenter;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_e2RaiAlarmPresenter;
        private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_e2FasErrorPresenter;

        #endregion

        /// <summary>
        /// These are set once in the constructor and never reassigned afterwards.
        /// </summary>
        private IE4E3E2AlarmsErrorsZoomInBoxView View { get; set; }
        private IE4E3E2AlarmsErrorsZoomInBoxModelProvider ModelProvider { get; set; }
        private IE4E3E2AlarmsErrorsZoomInBoxLayoutParam LayoutParam { get; set; }

        #region Public Methods
        
        public E4E3E2AlarmsErrorsZoomInBoxPresenter(IE4E3E2AlarmsErrorsZoomInBoxView view, IE4E3E2AlarmsErrorsZoomInBoxModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory, IE4E3E2AlarmsErrorsZoomInBoxLayoutParam layoutParam)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Only view and layoutParam are checked for null. modelProvider is stored as given and
            // is first read in OnApplicationConnectModels.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            View = view;
            ModelProvider = modelProvider;
            LayoutParam = layoutParam;
        }

        protected sealed override void OnRegisterViewItemPresenter()
        {
            // Every view item gets its own presenter from the factory. LOF, AIS and RAI items use
            // the alarm variant, while the FAS items use the error variant. All twelve presenters
            // are created before any of them is registered.
            m_e4LofAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.E4LofAlarmViewItem);
            m_e4AisAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.E4AisAlarmViewItem);
            m_e4RaiAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.E4RaiAlarmViewItem);
            m_e4FasErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.E4FasErrorViewItem);
            
            m_e3LofAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.E3LofAlarmViewItem);
            m_e3AisAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.E3AisAlarmViewItem);
            m_e3RaiAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.E3RaiAlarmViewItem);
            m_e3FasErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.E3FasErrorViewItem);

            m_e2LofAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.E2LofAlarmViewItem);
            m_e2AisAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.E2AisAlarmViewItem);
            m_e2RaiAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.E2RaiAlarmViewItem);
            m_e2FasErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.E2FasErrorViewItem);

            // Hands each presenter to the base class, in layer order E4, E3, E2.
            RegisterViewItemPresenter(m_e4LofAlarmPresenter);
            RegisterViewItemPresenter(m_e4AisAlarmPresenter);
            RegisterViewItemPresenter(m_e4RaiAlarmPresenter);
            RegisterViewItemPresenter(m_e4FasErrorPresenter);

            RegisterViewItemPresenter(m_e3LofAlarmPresenter);
            RegisterViewItemPresenter(m_e3AisAlarmPresenter);
            RegisterViewItemPresenter(m_e3RaiAlarmPresenter);
            RegisterViewItemPresenter(m_e3FasErrorPresenter);

            RegisterViewItemPresenter(m_e2LofAlarmPresenter);
            RegisterViewItemPresenter(m_e2AisAlarmPresenter);
            RegisterViewItemPresenter(m_e2RaiAlarmPresenter);
            RegisterViewItemPresenter(m_e2FasErrorPresenter);
        }

        protected sealed override void OnApplicationDisconnectView()
        {
            // Releases all twelve references. OnRegisterViewItemPresenter must run again before
            // any statistic handler can use them.
            m_e4LofAlarmPresenter = null;
            m_e4AisAlarmPresenter = null;
            m_e4RaiAlarmPresenter = null;
            m_e4FasErrorPresenter = null;
            
            m_e3LofAlarmPresenter = null;
            m_e3AisAlarmPresenter = null;
            m_e3RaiAlarmPresenter = null;
            m_e3FasErrorPresenter = null;

            m_e2LofAlarmPresenter = null;
            m_e2AisAlarmPresenter = null;
            m_e2RaiAlarmPresenter = null;
            m_e2FasErrorPresenter = null;
        }

        #region Model members

        protected sealed override void OnApplicationConnectModels()
        {
            // Four subscriptions in total, each delivered Instant. Each handler receives the model
            // ID and the DbObject and casts the object to its expected type.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E4StatisticRxID).To(OnE4StatisticRxReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E3StatisticRxID).To(OnE3StatisticRxReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E2StatisticRxID).To(OnE2StatisticRxReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.DsnPdhSetupID).To(OnDsnPdhSetupChanged).At(DeliveryRate.Instant));

            // The box action comes from the layout parameters. OnApplicationDisconnectModels
            // clears it again.
            View.E4E3E2ZoomBox.Action = LayoutParam.E4E3E2ZoomInBoxLayoutParam.ShowViewAction ;
            
            // The three layer captions are set once, at connect time, not on every statistic
            // update.
            View.E4Title.Text = ModelProvider.LayerAndMappingGlobalizationProcessor.E4Caption;
            View.E3Title.Text = ModelProvider.LayerAndMappingGlobalizationProcessor.E3Caption;
            View.E2Title.Text = ModelProvider.LayerAndMappingGlobalizationProcessor.E2Caption;
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
            // Only the action is cleared. The layer titles and the box caption keep their last
            // text.
            View.E4E3E2ZoomBox.Action = null;
        }

        private void OnE4StatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // The cast fails with InvalidCastException if the delivered object is not
            // IDbE4StatisticRx. Alarms and Errors are indexed by enum value, and each entry is
            // passed on unchanged to its presenter.
            var e4E3StatisticRx = (IDbE4StatisticRx)dataModel;

            m_e4LofAlarmPresenter.SetDbData(e4E3StatisticRx.Alarms[E4AlarmType.Lof]);
            m_e4AisAlarmPresenter.SetDbData(e4E3StatisticRx.Alarms[E4AlarmType.Ais]);
            m_e4RaiAlarmPresenter.SetDbData(e4E3StatisticRx.Alarms[E4AlarmType.Rai]);
            m_e4FasErrorPresenter.SetDbData(e4E3StatisticRx.Errors[E4ErrorType.Fas]);
        }

        private void OnE3StatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // Same mapping as the E4 handler, using the E3 statistic, alarm and error types.
            var e3StatisticRx = (IDbE3StatisticRx)dataModel;

            m_e3LofAlarmPresenter.SetDbData(e3StatisticRx.Alarms[E3AlarmType.Lof]);
            m_e3AisAlarmPresenter.SetDbData(e3StatisticRx.Alarms[E3AlarmType.Ais]);
            m_e3RaiAlarmPresenter.SetDbData(e3StatisticRx.Alarms[E3AlarmType.Rai]);
            m_e3FasErrorPresenter.SetDbData(e3StatisticRx.Errors[E3ErrorType.Fas]);
        }

        private void OnE2StatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // Same mapping as the E4 handler, using the E2 statistic, alarm and error types.
            var e2StatisticRx = (IDbE2StatisticRx)dataModel;

            m_e2LofAlarmPresenter.SetDbData(e2StatisticRx.Alarms[E2AlarmType.Lof]);
            m_e2AisAlarmPresenter.SetDbData(e2StatisticRx.Alarms[E2AlarmType.Ais]);
            m_e2RaiAlarmPresenter.SetDbData(e2StatisticRx.Alarms[E2AlarmType.Rai]);
            m_e2FasErrorPresenter.SetDbData(e2StatisticRx.Errors[E2ErrorType.Fas]);
        }

        private void OnDsnPdhSetupChanged(IModelID modelID, IDbObject dataModel)
        {
            // Only the setup's Position value is used, and only to build the box caption.
            var dsnPdhTestSetupParam = (IDbDsnPdhSetup)dataModel;

            // The caption is the E4E3E2 caption, a single space, then the page title derived from
            // Position. For example, "Zoom" and "Position 2" would give "Zoom Position 2".
            View.E4E3E2ZoomBox.Text = string.Format("{0} {1}", ModelProvider.LayerAndMappingGlobalizationProcessor.E4E3E2Caption, GuiDsnPdhUtil.GetZoomInPageTitle(dsnPdhTestSetupParam.Position.Value));
        }

        #endregion

        #endregion
    }
}
