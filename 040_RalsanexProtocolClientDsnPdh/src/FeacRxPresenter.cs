/*
 * Shows received DS3 FEAC statistics on a view through ten item presenters, all filled from one
 * statistics record. The constructor stores the view and model provider and creates two shared
 * valid-list references. Registration builds and registers the presenters against the view's
 * items. Connecting subscribes the record handler at instant delivery and hands the provider's
 * globalization processor to both shared references. The handler writes through the presenter
 * fields set during registration, so those fields must be assigned before a record arrives;
 * disconnecting clears them.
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
    public class FeacRxPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// Current and previous alarm-type presenters share one reference list, so both resolve
        /// values the same way.
        /// </summary>
        private IDbDataValidListTextViewItemPresenter<Ds3FeacAlarmType>      m_currentViewItemPresenter;
        private IDbDataValidListTextViewItemPresenter<Ds3FeacAlarmType>      m_previousViewItemPresenter;

        /// <summary>
        /// Each control-loopback presenter gets its own reference instance at registration; no
        /// field keeps it, so this class never assigns it a globalization processor.
        /// </summary>
        private IDbDataValidListTextViewItemPresenter<Ds3FeacControlLoopbackCmd>   m_currentCtrlViewItemPresenter;
        private IDbDataValidListTextViewItemPresenter<Ds3FeacControlLoopbackCmd>   m_previousCtrlViewItemPresenter;
        
        private IDbDataValidListTextViewItemPresenter<Ds3FeacChannelLoopbackCmd>   m_currentChannelViewItemPresenter;
        private IDbDataValidListTextViewItemPresenter<Ds3FeacChannelLoopbackCmd>   m_previousChannelViewItemPresenter;

        /// <summary>
        /// Four flag presenters, each fed from a separate activity-status value of the record.
        /// </summary>
        private IDbDataBoolStatusAlarmErrorAppendageViewItemPresenter        m_noneLinkActivityViewItemPresenter;
        private IDbDataBoolStatusAlarmErrorAppendageViewItemPresenter        m_alarmStatusLinkActivityViewItemPresenter;
        private IDbDataBoolStatusAlarmErrorAppendageViewItemPresenter        m_loopbackLinkActivityViewItemPresenter;
        private IDbDataBoolStatusAlarmErrorAppendageViewItemPresenter        m_unasssignedLinkActivityViewItemPresenter;

        /// <summary>
        /// Kept as fields because their globalization processor is only assigned on connect; one
        /// assignment reaches both presenters built from the same instance.
        /// </summary>
        private ValidListReferenceDs3FeacAlarmType           m_validListReferenceDs3FeacAlarmType;
        private ValidListReferenceDs3FeacChannelLoopback     m_validListReferenceDs3FeacChannelLoopback;

       

        /// <summary>
        /// Only view and modelProvider are null-checked here; the other two arguments go straight
        /// to the base class.
        /// </summary>
        public FeacRxPresenter(IFeacViewRx view, IFeacRxModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;

            // Created here, before registration, so the same instances can be given to the paired
            // presenters and later to the connect step.
            m_validListReferenceDs3FeacAlarmType        = new ValidListReferenceDs3FeacAlarmType();
            m_validListReferenceDs3FeacChannelLoopback  = new ValidListReferenceDs3FeacChannelLoopback();
        }

        #region Presenter Functions
        protected override void OnRegisterViewItemPresenter()
        {
            m_currentViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListTextViewItemPresenter(View.CurrentViewItem,                 m_validListReferenceDs3FeacAlarmType);
            m_previousViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListTextViewItemPresenter(View.PreviousViewItem,               m_validListReferenceDs3FeacAlarmType);

            // A new reference is made for each presenter rather than one shared instance.
            m_currentCtrlViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListTextViewItemPresenter(View.CurrentControlViewItem,      new ValidListReferenceDs3FeacControlLoopback());
            m_previousCtrlViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListTextViewItemPresenter(View.PreviousControlViewItem,    new ValidListReferenceDs3FeacControlLoopback());

            m_currentChannelViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListTextViewItemPresenter(View.CurrentChannelViewItem,    m_validListReferenceDs3FeacChannelLoopback);
            m_previousChannelViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListTextViewItemPresenter(View.PreviousChannelViewItem,   m_validListReferenceDs3FeacChannelLoopback);
            
            m_noneLinkActivityViewItemPresenter = ViewItemPresenterFactory.CreateDbDataBoolStatusAlarmErrorAppendageViewItemPresenter(View.NoneLinkActivityAlarmViewItem);
            m_alarmStatusLinkActivityViewItemPresenter = ViewItemPresenterFactory.CreateDbDataBoolStatusAlarmErrorAppendageViewItemPresenter(View.AlarmLinkActivityAlarmViewItem);
            m_loopbackLinkActivityViewItemPresenter = ViewItemPresenterFactory.CreateDbDataBoolStatusAlarmErrorAppendageViewItemPresenter(View.LoopbackLinkActivityAlarmViewItem);
            m_unasssignedLinkActivityViewItemPresenter = ViewItemPresenterFactory.CreateDbDataBoolStatusAlarmErrorAppendageViewItemPresenter(View.UnassignedLinkActivityAlarmViewItem);

            RegisterViewItemPresenter(m_currentViewItemPresenter);
            RegisterViewItemPresenter(m_previousViewItemPresenter);

            RegisterViewItemPresenter(m_currentCtrlViewItemPresenter);
            RegisterViewItemPresenter(m_previousCtrlViewItemPresenter);

            RegisterViewItemPresenter(m_currentChannelViewItemPresenter);
            RegisterViewItemPresenter(m_previousChannelViewItemPresenter);

            RegisterViewItemPresenter(m_noneLinkActivityViewItemPresenter);
            RegisterViewItemPresenter(m_alarmStatusLinkActivityViewItemPresenter);
            RegisterViewItemPresenter(m_loopbackLinkActivityViewItemPresenter);
            RegisterViewItemPresenter(m_unasssignedLinkActivityViewItemPresenter);
        }

        protected override void OnApplicationConnectModels()
        {
            // The record identified by the provider's Ds3FeacStatisticRxID is delivered to
            // FeacStatisticRxHandler at instant rate.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.Ds3FeacStatisticRxID).To(FeacStatisticRxHandler).At(DeliveryRate.Instant));

            // Set after the presenters already hold these reference objects; because they share
            // the objects, they see the processor without being rebuilt.
            m_validListReferenceDs3FeacAlarmType.LayerAndMappingGlobalizationProcessor        = ModelProvider.LayerAndMappingGlobalizationProcessor;
            m_validListReferenceDs3FeacChannelLoopback.LayerAndMappingGlobalizationProcessor  = ModelProvider.LayerAndMappingGlobalizationProcessor;
        }

        protected override void OnApplicationDisconnectView()
        {
            // Dropping the presenters releases their hold on the disconnected view's items.
            m_currentViewItemPresenter = null;
            m_previousViewItemPresenter = null;

            m_currentCtrlViewItemPresenter = null;
            m_previousCtrlViewItemPresenter = null;

            m_currentChannelViewItemPresenter = null;
            m_previousChannelViewItemPresenter = null;

            m_noneLinkActivityViewItemPresenter = null;
            m_alarmStatusLinkActivityViewItemPresenter = null;
            m_loopbackLinkActivityViewItemPresenter = null;
            m_unasssignedLinkActivityViewItemPresenter = null;
        }
        #endregion

        #region Model Handler Delegate
        /// <summary>
        /// Takes one record and pushes every field to its matching presenter.
        /// </summary>
        private void FeacStatisticRxHandler(IModelID modelID, IDbObject dataModel)
        {
            // A null dataModel or one of another type both leave data null, and the guard then
            // throws an ApplicationException.
            var data = dataModel as IDbDs3FeacStatisticRx;
            Guard.ThrowIfTrue(data == null, new ApplicationException("dataModel must be of type IDbDs3FeacStatisticRx"));

            // Each pair shows the latest value beside the one before it, both taken from the same
            // record.
            m_currentViewItemPresenter.SetDbData(data.Alarm);
            m_previousViewItemPresenter.SetDbData(data.PreviousAlarm);

            m_currentCtrlViewItemPresenter.SetDbData(data.CurrentControlLoopbackCmd);
            m_previousCtrlViewItemPresenter.SetDbData(data.PreviousControlLoopbackCmd);

            m_currentChannelViewItemPresenter.SetDbData(data.CurrentChannelLoopbackCmd);
            m_previousChannelViewItemPresenter.SetDbData(data.PreviousChannelLoopbackCmd);

            m_noneLinkActivityViewItemPresenter.SetDbData(data.NoActivityStatus);
            m_alarmStatusLinkActivityViewItemPresenter.SetDbData(data.AlarmActivityStatus);
            // The loopback presenter is driven by ControlActivityStatus.
            m_loopbackLinkActivityViewItemPresenter.SetDbData(data.ControlActivityStatus);
            m_unasssignedLinkActivityViewItemPresenter.SetDbData(data.UnassignedActivityStatus);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Holds the typed view given to the constructor, which is where the view items for
        /// registration come from.
        /// </summary>
        private IFeacViewRx View
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the provider that supplies the model ID and the globalization processor used on
        /// connect.
        /// </summary>
        private IFeacRxModelProvider ModelProvider
        {
            get;
            set;
        }
        #endregion
    }
}
