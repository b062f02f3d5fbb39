using System;
using System.Diagnostics.CodeAnalysis;

using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// A presenter that presents SDH RS and MS alarms information. 
    /// </summary>
    public class SonetSdhSectionLineRsMsAlarmsReportPresenter : DbModelApplicationViewPresenter
    {
        #region Private Members

        #region Presenters

        /// <summary>
        /// Each presenter drives one alarm row of the view; they are created on registration and
        /// cleared when the view disconnects.
        /// </summary>
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_rsMsLofAlarmPresenter;

        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_rsMsSefAlarmPresenter;

        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_rsMsTimAlarmPresenter;

        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_rsMsAisAlarmPresenter;

        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_rsMsRdiAlarmPresenter;

        private ISonetSdhFeatureReportLayoutParam LayoutParam { get; set; }

        private ISonetSdhSectionLineRsMsAlarmsReportView View { get; set; }

        private ISonetSdhSectionLineRsMsAlarmsReportModelProvider ModelProvider { get; set; }

        #endregion Presenters

        #endregion Private Members

        #region Ctor

        /// <summary>
        /// Initializes a new instance of the SonetSdhSectionLineRsMsAlarmsReportPresenter class.
        /// </summary>
        /// <param name="view">The view to present.</param>
        /// <param name="modelProvider">The model provider.</param>
        /// <param name="modelDistributionManagerFactory">The model distribution manager factory.</param>
        /// <param name="viewItemPresenterFactory">The view item presenter factory.</param>
        /// <param name="layoutParam">The layout parameter indicating Sonet/SDH section params.</param>
        public SonetSdhSectionLineRsMsAlarmsReportPresenter(ISonetSdhSectionLineRsMsAlarmsReportView view,
                                                            ISonetSdhSectionLineRsMsAlarmsReportModelProvider modelProvider,
                                                            IModelDistributionManagerFactory modelDistributionManagerFactory,
                                                            IViewItemPresenterFactory viewItemPresenterFactory,
                                                            ISonetSdhFeatureReportLayoutParam layoutParam)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            // The base constructor gets only view, distribution factory and item presenter
            // factory; the other two are checked here because the presenter keeps them for later
            // steps.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            View = view;
            ModelProvider = modelProvider;
            LayoutParam = layoutParam;
        }

        #endregion Ctor

        #region Overrides

        /// <summary>
        /// Event raised to perform custom view presenter registration.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        protected sealed override void OnRegisterViewItemPresenter()
        {
            // LOF
            m_rsMsLofAlarmPresenter = base.ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.LofAlarm);

            // SEF/OOF
            m_rsMsSefAlarmPresenter = base.ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.SefAlarm);

            // TIM-S
            m_rsMsTimAlarmPresenter = base.ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.TimAlarm);

            // AIS-L(O-MS-AIS)/MS-AIS
            m_rsMsAisAlarmPresenter = base.ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.AisAlarm);

            // RDI-L(O-MS-RDI)/MS-RDI
            m_rsMsRdiAlarmPresenter = base.ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.RdiAlarm);

            // Register our presenters.
            base.RegisterViewItemPresenter(m_rsMsLofAlarmPresenter);
            // All five row presenters are registered so the base presenter manages them as its
            // children.
            base.RegisterViewItemPresenter(m_rsMsSefAlarmPresenter);
            base.RegisterViewItemPresenter(m_rsMsTimAlarmPresenter);
            base.RegisterViewItemPresenter(m_rsMsAisAlarmPresenter);
            base.RegisterViewItemPresenter(m_rsMsRdiAlarmPresenter);
        }

        /// <summary>
        /// Event raised after the view is connected to the presenter.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        protected sealed override void OnApplicationConnectView()
        {
            // A single translator instance is shared by all five rows, so each seconds count is
            // shown with the same decimal translation.
            ValueTranslatorDecimal translator = new ValueTranslatorDecimal();
            m_rsMsLofAlarmPresenter.EnableSecondsManagement(translator);
            m_rsMsSefAlarmPresenter.EnableSecondsManagement(translator);
            m_rsMsTimAlarmPresenter.EnableSecondsManagement(translator);
            m_rsMsAisAlarmPresenter.EnableSecondsManagement(translator);
            m_rsMsRdiAlarmPresenter.EnableSecondsManagement(translator);
        }

        /// <summary>
        /// Event raised when we are being disconnected from the view, presenters are to release references.
        /// </summary>
        protected sealed override void OnApplicationDisconnectView()
        {
            // After disconnecting, the presenter fields are null; a model callback arriving after
            // this would throw on them.
            m_rsMsLofAlarmPresenter = null;
            m_rsMsSefAlarmPresenter = null;
            m_rsMsTimAlarmPresenter = null;
            m_rsMsAisAlarmPresenter = null;
            m_rsMsRdiAlarmPresenter = null;
        }

        /// <summary>
        /// Event raised after the model provider has been set and the presenters :
        /// should subscribe for the models they are expecting from the provider.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        protected sealed override void OnApplicationConnectModels()
        {
            // The mode is pushed to the view before subscribing, so the row labels match the
            // layout before the first alarm data reaches them.
            View.SonetSdhMode = LayoutParam.SonetSdhMode;

            // MS and RS statistics come as separate models, so each row is refreshed only by the
            // model that carries its layer: AIS and RDI come from MS, LOF, SEF and TIM from RS.
            base.ModelDistributionOrder.Add(
                        Distribution.Of(ModelProvider.MsStatisticRxID)
                                            .To(this.OnMsAlarmsChanged)
                                            .At(DeliveryRate.Instant));

            base.ModelDistributionOrder.Add(
                        Distribution.Of(ModelProvider.RsStatisticRxID)
                                            .To(this.OnRsAlarmsChanged)
                                            .At(DeliveryRate.Instant));
        }

        /// <summary>
        /// Event raised when we are being disconnected from the providers, 
        /// presenters are to unsubscribe from any delivery points that they may have subscribed to.
        /// </summary>
        protected sealed override void OnApplicationDisconnectModels()
        {
        }

        #endregion Overrides

        #region Model Callbacks

        /// <summary>
        /// Called when an MS alarms set arrives.
        /// </summary>
        private void OnMsAlarmsChanged(IModelID modelID, IDbObject dataModel)
        {
            // A model of the wrong type throws ApplicationException rather than leaving the rows
            // quietly unchanged.
            IDbMsStatisticRx alarms = dataModel as IDbMsStatisticRx;
            Guard.ThrowIfTrue(alarms == null, new ApplicationException("dataModel must be of type IDbMsStatisticRx"));

            // AIS-L(O-MS-AIS)
            m_rsMsAisAlarmPresenter.SetDbData(alarms.Alarms[SdhMsLayerAlarmType.Ais]);

            // RDI-L(O-MS-RDI)
            m_rsMsRdiAlarmPresenter.SetDbData(alarms.Alarms[SdhMsLayerAlarmType.Rdi]);
        }

        /// <summary>
        /// Called when an RS alarms set arrives.
        /// </summary>
        private void OnRsAlarmsChanged(IModelID modelID, IDbObject dataModel)
        {
            // Same type check as the MS callback; this handler fills only the three RS layer rows.
            IDbRsStatisticRx alarms = dataModel as IDbRsStatisticRx;
            Guard.ThrowIfTrue(alarms == null, new ApplicationException("dataModel must be of type IDbRsStatisticRx"));

            // LOF
            m_rsMsLofAlarmPresenter.SetDbData(alarms.Alarms[SdhRsLayerAlarmType.Lof]);

            // SEF/OOF
            m_rsMsSefAlarmPresenter.SetDbData(alarms.Alarms[SdhRsLayerAlarmType.Sef]);

            // TIM-S
            m_rsMsTimAlarmPresenter.SetDbData(alarms.Alarms[SdhRsLayerAlarmType.Tim]);
        }

        #endregion Model Callbacks
    }
}
