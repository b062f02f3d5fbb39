/*
 * Shows, for the transmit side, the trace message, signal label and TCM APID being injected at the
 * RS, higher-order path (HOP) and lower-order path (LOP) levels. OnRegisterViewItemPresenter
 * builds one view-item presenter per view field, each paired with a value translator.
 * OnApplicationConnectModels subscribes a handler to each model ID the provider exposes, skipping
 * the HOP TCM and all LOP IDs when they are null. Each injection handler casts the delivered
 * model, pushes the trace format into the matching translator and hands the presenter its data.
 * The setup and TCM configuration handlers record two flags and share a call counter that decides
 * when the whole view is updated.
 */
using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Fills in the hooks of DbModelApplicationViewPresenter, which supplies
    /// ViewItemPresenterFactory, RegisterViewItemPresenter and ModelDistributionOrder to the
    /// overrides below.
    /// </summary>
    internal sealed class TracesLabelsSetupReportSectionPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// Exactly two handlers call EvaluateModelConnections: TcmConfigurationTxReceivedHandler
        /// and SonetSdhSetupTxReceivedHandler. The value 2 therefore equals one delivery from each.
        /// </summary>
        private const int EVALUATEMODELCONNECTIONS_IS_CALLED = 2;

        /// <summary>
        /// The trace presenters are created in OnRegisterViewItemPresenter and cleared in
        /// OnApplicationDisconnectView. On each delivery their handlers reset MaxChar and the
        /// displayed data.
        /// </summary>
        private IDbDataT50ValueTextViewItemPresenter m_txRsReceivedTracePresenter;

        private IDbDataT50ValueTextViewItemPresenter m_txHopReceivedTracePresenter;

        private IDbDataT50ValueTextViewItemPresenter m_txLopReceivedTracePresenter;

        /// <summary>
        /// Both label presenters are created with PathSignalLabel or VtSignalLabel data. The LOP
        /// one takes whichever type LoTypeTx selects at registration.
        /// </summary>
        private IDbDataValueTextViewItemPresenter m_txHopOhReceivedLabelPresenter;

        private IDbDataValueTextViewItemPresenter m_txLopOhReceivedLabelPresenter;

        /// <summary>
        /// The two TCM presenters are built with the same APID translator instance.
        /// </summary>
        private IDbDataT50ValueTextViewItemPresenter m_txHopReceivedTcmPresenter;

        private IDbDataT50ValueTextViewItemPresenter m_txLopReceivedTcmPresenter;

        /// <summary>
        /// Provides SonetSdhModeTx and LoTypeTx. LoTypeTx is tested at registration and again in
        /// both LOP handlers, so it must give the same answer at each point.
        /// </summary>
        private readonly ITraceLabelTxLayoutParam m_layoutParam;

        /// <summary>
        /// The translator is kept in a field after it is passed to the factory, so
        /// TxRsReceivedHandler can change its TraceFormat as injection models arrive.
        /// </summary>
        private SonetSdhT50ValueTranslator m_rsTraceGeneratedT50ValueTranslator;

        private SonetSdhT50ValueTranslator m_hopTraceGeneratedT50ValueTranslator;

        private SonetSdhT50ValueTranslator m_lopTraceGeneratedT50ValueTranslator;

        /// <summary>
        /// Set only by TcmConfigurationTxReceivedHandler and false until the first TCM
        /// configuration is delivered.
        /// </summary>
        private bool m_tcmEnable;

        /// <summary>
        /// Set only by SonetSdhSetupTxReceivedHandler. It is true when the setup's Lo value is
        /// anything but LoType.None, and false before the first setup arrives.
        /// </summary>
        private bool m_lopPresent;

        /// <summary>
        /// This counts EvaluateModelConnections calls since the last view update. Once it reaches
        /// EVALUATEMODELCONNECTIONS_IS_CALLED it is held one below that value, so each later call updates the view.
        /// </summary>
        private int m_callSetupLopControls;

        /// <summary>
        /// Assigned once in the constructor. It gives access to the individual view items and to
        /// UpdateView.
        /// </summary>
        private ITracesLabelsSetupReportSectionView View
        {
            get;
            set;
        }


        private ITracesLabelsSetupReportSectionModelProvider ModelProvider
        {
            get;
            set;
        }


        /// <summary>
        /// The view and both factories go to the base constructor first. This body then checks
        /// view, modelProvider and layoutParam for null before storing them.
        /// </summary>
        public TracesLabelsSetupReportSectionPresenter
        (
            ITracesLabelsSetupReportSectionView view,
            ITracesLabelsSetupReportSectionModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManagerFactory,
            IViewItemPresenterFactory viewItemPresenterFactory,
            ITraceLabelTxLayoutParam layoutParam
        )
          : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "traceLabelLayoutParam");

            View = view;
            ModelProvider = modelProvider;
            m_layoutParam = layoutParam; 
        }


        protected override void OnRegisterViewItemPresenter()
        {
            // There is one translator per level because each level's trace format arrives in its
            // own model and is set independently.
            m_rsTraceGeneratedT50ValueTranslator = new SonetSdhT50ValueTranslator();

            m_hopTraceGeneratedT50ValueTranslator = new SonetSdhT50ValueTranslator();

            m_lopTraceGeneratedT50ValueTranslator = new SonetSdhT50ValueTranslator();

            // The IStringContainerT50 type argument is the data type that TraceMessages entries
            // give to this presenter through SetDbData.
            m_txRsReceivedTracePresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter<IStringContainerT50>
            (
                View.TxRsReceivedTrace,
                m_rsTraceGeneratedT50ValueTranslator
            );

            m_txHopReceivedTracePresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter<IStringContainerT50>
            (
                View.TxHopReceivedTrace,
                m_hopTraceGeneratedT50ValueTranslator
            );

            m_txLopReceivedTracePresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter<IStringContainerT50>
            (
                View.TxLopReceivedTrace,
                m_lopTraceGeneratedT50ValueTranslator
            );

            RegisterViewItemPresenter(m_txRsReceivedTracePresenter);
            RegisterViewItemPresenter(m_txHopReceivedTracePresenter);
            RegisterViewItemPresenter(m_txLopReceivedTracePresenter);

            // The mode is read once here and built into each label translator, so these
            // translators keep the mode that held at registration.
            SonetSdhMode sonetSdhMode = m_layoutParam.SonetSdhModeTx;

            m_txHopOhReceivedLabelPresenter =
                                      ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter<PathSignalLabel>
                                      (
                                        View.TxHopOhReceivedLabel,
                                        new PathSignalLabelValueTranslator(sonetSdhMode)
                                      );

            // The lower-order label type depends on the layout. A VT_LESS (TU-3) layout carries a path
            // signal label, and any other layout carries a VT signal label. TxLopOhReceivedHandler
            // casts the model using the same test, so the two places must stay in step.
            if (m_layoutParam.LoTypeTx != LoType.Tu3)
            {
                m_txLopOhReceivedLabelPresenter =
                                          ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter<VtSignalLabel>
                                          (
                                            View.TxLopOhReceivedLabel,
                                            new VtSignalLabelValueTranslator(sonetSdhMode)
                                          );
            }
            else
            {
                // In the TU-3 case the LOP label uses the same PathSignalLabel type and translator
                // as the HOP label.
                m_txLopOhReceivedLabelPresenter = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter<PathSignalLabel>
                                                   (
                                                     View.TxLopOhReceivedLabel,
                                                    new PathSignalLabelValueTranslator(sonetSdhMode)
                                                   );
            }


            RegisterViewItemPresenter(m_txHopOhReceivedLabelPresenter);
            RegisterViewItemPresenter(m_txLopOhReceivedLabelPresenter);


            // No code here sets any property on the APID translator, unlike the trace translators,
            // so one instance can serve both TCM presenters.
            var apidValueTranslator = new SonetSdhApidValueTranslator();


            m_txHopReceivedTcmPresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter<IApidContainer>
            (
                View.TxHopReceivedTcm,
                apidValueTranslator
            );

            m_txLopReceivedTcmPresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter<IApidContainer>
            (
                View.TxLopReceivedTcm,
                apidValueTranslator
            );

            RegisterViewItemPresenter(m_txHopReceivedTcmPresenter);
            RegisterViewItemPresenter(m_txLopReceivedTcmPresenter);
        }


        /// <summary>
        /// Only the presenter references are dropped. The translators, the two flags and
        /// m_callSetupLopControls keep their values.
        /// </summary>
        protected override void OnApplicationDisconnectView()
        {
            m_txRsReceivedTracePresenter = null;
            m_txHopReceivedTracePresenter = null;
            m_txLopReceivedTracePresenter = null;
            m_txHopOhReceivedLabelPresenter = null;
            m_txLopOhReceivedLabelPresenter = null;
            m_txHopReceivedTcmPresenter = null;
            m_txLopReceivedTcmPresenter = null;
        }


        /// <summary>
        /// The TCM configuration, setup, RS, HOP and HOP overhead models are always subscribed. All
        /// subscriptions use DeliveryRate.Instant.
        /// </summary>
        protected override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add(Distribution
                                          .Of(ModelProvider.TcmConfigurationTxID)
                                          .To(TcmConfigurationTxReceivedHandler)
                                          .At(DeliveryRate.Instant));

            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.SonetSdhSetupTxID)
                                          .To(SonetSdhSetupTxReceivedHandler)
                                          .At(DeliveryRate.Instant));

            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.RsInjectionTxID)
                                          .To(TxRsReceivedHandler)
                                          .At(DeliveryRate.Instant));

            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.HopInjectionTxID)
                                          .To(TxHopReceivedHandler)
                                          .At(DeliveryRate.Instant));

            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.HopOhInjectionTxID)
                                          .To(TxHopOhReceivedHandler)
                                          .At(DeliveryRate.Instant));


            // A null ID means the provider has no such model. The matching presenter is still
            // registered but receives no data from these handlers.
            if (ModelProvider.HopTcmInjectionTxID != null)
            {
                ModelDistributionOrder.Add(Distribution.Of(ModelProvider.HopTcmInjectionTxID)
                                          .To(TxTcmHopReceivedHandler)
                                          .At(DeliveryRate.Instant));
            }

            if (ModelProvider.LopInjectionTxID != null)
            {
                ModelDistributionOrder.Add(Distribution.Of(ModelProvider.LopInjectionTxID)
                            .To(TxLopReceivedHandler)
                            .At(DeliveryRate.Instant));
            }

            if (ModelProvider.LopOhInjectionTxID != null)
            {
                ModelDistributionOrder.Add(Distribution.Of(ModelProvider.LopOhInjectionTxID)
                            .To(TxLopOhReceivedHandler)
                            .At(DeliveryRate.Instant));
            }

            if (ModelProvider.LopTcmInjectionTxID != null)
            {
                ModelDistributionOrder.Add(Distribution.Of(ModelProvider.LopTcmInjectionTxID)
                            .To(TxTcmLopReceivedHandler)
                            .At(DeliveryRate.Instant));
            }
        }


        /// <summary>
        /// Records whether a lower-order path exists, then counts this delivery toward the view
        /// update.
        /// </summary>
        private void SonetSdhSetupTxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var dbSonetSdhSetupModel = (IDbSonetSdhSetup)dataModel;

            m_lopPresent = LopPresent(dbSonetSdhSetupModel.Lo);

            EvaluateModelConnections();
        }


        private void TxRsReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var dbRsInjection = (IDbRsInjection)dataModel;
            // TraceMessages is indexed by the current TraceFormat, so the text shown is the
            // message for that format. MaxChar is set to GetMaxChar of the same format.
            m_rsTraceGeneratedT50ValueTranslator.TraceFormat = dbRsInjection.TraceFormat.Value;
            m_txRsReceivedTracePresenter.MaxChar = T50ValueTranslator<IStringContainerT50>.GetMaxChar(dbRsInjection.TraceFormat.Value);

            TraceFormat tf = dbRsInjection.TraceFormat.Value;

            m_txRsReceivedTracePresenter.SetDbData(dbRsInjection.TraceMessages[tf]);
        }


        /// <summary>
        /// Does the same work as TxRsReceivedHandler for the higher-order path, reading an
        /// IDbBasePathInjection model.
        /// </summary>
        void TxHopReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var dbBaseHopInjection = (IDbBasePathInjection)dataModel;

            TraceFormat traceFormat = dbBaseHopInjection.TraceFormat.Value;
            m_txHopReceivedTracePresenter.MaxChar = T50ValueTranslator<IStringContainerT50>.GetMaxChar(dbBaseHopInjection.TraceFormat.Value);

            m_hopTraceGeneratedT50ValueTranslator.TraceFormat = dbBaseHopInjection.TraceFormat.Value;
            m_txHopReceivedTracePresenter.SetDbData(dbBaseHopInjection.TraceMessages[traceFormat]);
        }


        /// <summary>
        /// The cast depends on LoTypeTx. TU-3 models are read as IDbBasePathInjection and all other
        /// types as IDbLpInjection. Both branches yield a format and the message for that format,
        /// which are then used the same way.
        /// </summary>
        private void TxLopReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbDataState dbState;
            TraceFormat traceFormat;

            if (m_layoutParam.LoTypeTx == LoType.Tu3)
            {
                var dbBaseLopInjection = (IDbBasePathInjection)dataModel;
                traceFormat = dbBaseLopInjection.TraceFormat.Value;
                dbState = dbBaseLopInjection.TraceMessages[traceFormat];
            }
            else
            {
                var dbLpInjection = (IDbLpInjection)dataModel;
                traceFormat = dbLpInjection.TraceFormat.Value;
                dbState = dbLpInjection.TraceMessages[traceFormat];
            }

            // The translator's format, the presenter's MaxChar and the data all come from the same
            // traceFormat value, so they stay in agreement.
            m_lopTraceGeneratedT50ValueTranslator.TraceFormat = traceFormat;

            m_txLopReceivedTracePresenter.MaxChar = T50ValueTranslator<IStringContainerT50>.GetMaxChar(traceFormat);

            m_txLopReceivedTracePresenter.SetDbData(dbState);
        }


        /// <summary>
        /// The cast must match the label type chosen in OnRegisterViewItemPresenter. Both branches
        /// test the same LoTypeTx == LoType.Tu3 condition.
        /// </summary>
        private void TxLopOhReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            if (m_layoutParam.LoTypeTx == LoType.Tu3)
            {
                var dbPathOhInjection = (IDbBasePathOhInjection)dataModel;

                m_txLopOhReceivedLabelPresenter.SetDbData(dbPathOhInjection.PathSignalLabel);
            }
            else
            {
                var dbLpOhInjection = (IDbLpOhInjection)dataModel;

                m_txLopOhReceivedLabelPresenter.SetDbData(dbLpOhInjection.PathSignalLabel);
            }
        }


        /// <summary>
        /// Hands the HOP path signal label to its presenter. There is no layout branch because HOP
        /// always uses PathSignalLabel.
        /// </summary>
        private void TxHopOhReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var dbBasePathOhInjection = (IDbBasePathOhInjection)dataModel;

            m_txHopOhReceivedLabelPresenter.SetDbData(dbBasePathOhInjection.PathSignalLabel);
        }


        /// <summary>
        /// Records whether TCM is enabled, then counts this delivery toward the view update.
        /// </summary>
        private void TcmConfigurationTxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var dbTcmConfiguration = (IDbTcmConfigurationCoupled)dataModel;

            m_tcmEnable = dbTcmConfiguration.TcmEnable.Value;

            EvaluateModelConnections();
        }


        /// <summary>
        /// Each TCM handler shows the injected APID for its level in its own presenter.
        /// </summary>
        private void TxTcmHopReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var dbTcmInjectionTx = (IDbTcmInjectionTx)dataModel;

            m_txHopReceivedTcmPresenter.SetDbData(dbTcmInjectionTx.InjectedApid);
        }


        private void TxTcmLopReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var dbTcmInjectionTx = (IDbTcmInjectionTx)dataModel;

            m_txLopReceivedTcmPresenter.SetDbData(dbTcmInjectionTx.InjectedApid);
        }


        /// <summary>
        /// Returns true for every LoType except None; for example, Tu3 gives true.
        /// </summary>
        private static bool LopPresent(IDbData<LoType> loType)
        {
            return !(loType.Value == LoType.None);
        }


        /// <summary>
        /// Worked example: if the TCM configuration arrives first, the counter becomes 1 and
        /// nothing happens. When the setup arrives it becomes 2, the view is updated and the
        /// counter drops back to 1. A later delivery of either model raises it to 2 again and
        /// updates the view with the latest flags.
        /// </summary>
        private void EvaluateModelConnections()
        {
            m_callSetupLopControls++;

            // UpdateView first runs on the second call, once the counter reaches
            // EVALUATEMODELCONNECTIONS_IS_CALLED, and then on every later call. It is meant to wait until both the TCM
            // configuration and the SONET/SDH setup have arrived, but the counter does not check
            // which handler called it. Two deliveries of the same model would also trigger the
            // update.
            if (m_callSetupLopControls == EVALUATEMODELCONNECTIONS_IS_CALLED)
            {
                // The mode comes from the layout parameter, not from the setup model that was just
                // delivered.
                View.UpdateView(m_lopPresent, m_tcmEnable, m_layoutParam.SonetSdhModeTx);

                // Holding the counter one below the threshold means that the next call to
                // EvaluateModelConnections updates the view again.
                m_callSetupLopControls = EVALUATEMODELCONNECTIONS_IS_CALLED - 1;
            }
        }
    }
}
