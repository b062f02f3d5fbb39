/*
 * Shows the receive side's received and expected path traces, signal labels and TCM access point
 * identifiers for SONET/SDH, each in its own view item. OnRegisterViewItemPresenter builds the
 * value translators and view item presenters. OnApplicationConnectModels then routes each model ID
 * to a handler. Each handler casts the delivered model, updates the format state of a translator,
 * and pushes a database value into one or two item presenters. The setup and TCM configuration
 * handlers instead record flags and call EvaluateModelConnections. Once both have arrived, that
 * method asks the view to re-lay itself out. Handlers dereference the item presenter fields, so
 * registration must run before models are delivered.
 */
using DCF = Ralsanex.Protocol.Application.ModelServices;
using UI = Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using System.Windows.Forms;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Presenter for one report section; it keeps no database values itself and passes each value
    /// straight to the matching view item presenter.
    /// </summary>
    internal sealed class TracesLabelsResultReportSectionPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// The number of handlers that call EvaluateModelConnections: setup and TCM configuration.
        /// </summary>
        private const int EVALUATEMODELCONNECTIONS_IS_CALLED = 2;

        /// <summary>
        /// Set once in the constructor and read when building item presenters and when the layout
        /// is updated.
        /// </summary>
        private ITracesLabelsResultReportSectionView View { get; set; }
        /// <summary>
        /// Supplies the model IDs subscribed to in OnApplicationConnectModels; the lower-order and
        /// TCM IDs may be null.
        /// </summary>
        private ITracesLabelsResultReportSectionModelProvider ModelProvider { get; set; }

        /// <summary>
        /// Trace and TCM item presenters are created through the T50 text factory, and label
        /// presenters through the plain value factory; all fourteen are recreated on each
        /// registration and nulled on disconnect.
        /// </summary>
        private IDbDataT50ValueTextViewItemPresenter m_rxRsReceivedTracePresenter;
        private IDbDataT50ValueTextViewItemPresenter m_rxHopReceivedTracePresenter;
        private IDbDataT50ValueTextViewItemPresenter m_rxLopReceivedTracePresenter;
        private IDbDataValueTextViewItemPresenter m_rxHopReceivedLabelPresenter;
        private IDbDataValueTextViewItemPresenter m_rxLopReceivedLabelPresenter;
        private IDbDataT50ValueTextViewItemPresenter m_rxHopReceivedTcmPresenter;
        private IDbDataT50ValueTextViewItemPresenter m_rxLopReceivedTcmPresenter;
        private IDbDataT50ValueTextViewItemPresenter m_rxRsExpectedTracePresenter;
        private IDbDataT50ValueTextViewItemPresenter m_rxHopExpectedTracePresenter;
        private IDbDataT50ValueTextViewItemPresenter m_rxLopExpectedTracePresenter;
        private IDbDataValueTextViewItemPresenter m_rxHopExpectedLabelPresenter;
        private IDbDataValueTextViewItemPresenter m_rxLopExpectedLabelPresenter;
        private IDbDataT50ValueTextViewItemPresenter m_rxHopExpectedTcmPresenter;
        private IDbDataT50ValueTextViewItemPresenter m_rxLopExpectedTcmPresenter;

        /// <summary>
        /// Supplies the receive SONET/SDH mode and lower-order type, which choose the label
        /// translators and the casts in the lower-order handlers.
        /// </summary>
        private readonly ITraceLabelTxRxLayoutParam m_layoutParam;
        /// <summary>
        /// Each trace has its own translator because handlers set TraceFormat on it, so the
        /// section, higher-order and lower-order formats stay independent of one another.
        /// </summary>
        private SonetSdhT50ValueTranslator m_rsTraceReceivedT50ValueTranslator;
        private SonetSdhT50ValueTranslator m_hopTraceReceivedT50ValueTranslator;
        private SonetSdhT50ValueTranslator m_lopTraceReceivedT50ValueTranslator;
        private SonetSdhT50ValueTranslator m_rsTraceExpectedT50ValueTranslator;
        private SonetSdhT50ValueTranslator m_hopTraceExpectedT50ValueTranslator;
        private SonetSdhT50ValueTranslator m_lopTraceExpectedT50ValueTranslator;
        /// <summary>
        /// Layout state collected from the setup and TCM configuration models and passed to
        /// View.UpdateView; the two Received flags gate the first update.
        /// </summary>
        bool m_tcmEnable;
        bool m_lopPresent;
        bool m_setupReceived;
        bool m_tcmReceived;
        /// <summary>
        /// Counts EvaluateModelConnections calls since the last view update.
        /// </summary>
        int m_callSetupLopControls;

        /// <summary>
        /// All three required arguments are checked for null before any is stored, so a failed
        /// check leaves no partly built presenter state.
        /// </summary>
        public TracesLabelsResultReportSectionPresenter(ITracesLabelsResultReportSectionView view, ITracesLabelsResultReportSectionModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManagerFactory, IViewItemPresenterFactory viewItemPresenterFactory, ITraceLabelTxRxLayoutParam layoutParam)
            :  base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "traceLabelLayoutParam");
            View = view;
            ModelProvider = modelProvider;
            m_layoutParam = layoutParam;
        }

        #region Overridden methods

        /// <summary>
        /// The presenter can register/renew its view item presenters in order to receive model updates.</summary>
        protected override void OnRegisterViewItemPresenter()
        {
            // Fresh translators are built on every registration, so a trace format set before a
            // re-registration does not carry over.
            m_rsTraceReceivedT50ValueTranslator = new SonetSdhT50ValueTranslator();
            m_hopTraceReceivedT50ValueTranslator = new SonetSdhT50ValueTranslator();
            m_lopTraceReceivedT50ValueTranslator = new SonetSdhT50ValueTranslator();
            m_rsTraceExpectedT50ValueTranslator = new SonetSdhT50ValueTranslator();
            m_hopTraceExpectedT50ValueTranslator = new SonetSdhT50ValueTranslator();
            m_lopTraceExpectedT50ValueTranslator = new SonetSdhT50ValueTranslator();
  
            // Each received and expected trace item is bound to its own translator from above.
            m_rxRsReceivedTracePresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter<IStringContainerT50>(View.RxRsReceivedTrace, m_rsTraceReceivedT50ValueTranslator);
            m_rxHopReceivedTracePresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter<IStringContainerT50>(View.RxHopReceivedTrace, m_hopTraceReceivedT50ValueTranslator);
            m_rxLopReceivedTracePresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter<IStringContainerT50>(View.RxLopReceivedTrace, m_lopTraceReceivedT50ValueTranslator);
            m_rxRsExpectedTracePresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter<IStringContainerT50>(View.RxRsExpectedTrace, m_rsTraceExpectedT50ValueTranslator);
            m_rxHopExpectedTracePresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter<IStringContainerT50>(View.RxHopExpectedTrace, m_hopTraceExpectedT50ValueTranslator);
            m_rxLopExpectedTracePresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter<IStringContainerT50>(View.RxLopExpectedTrace, m_lopTraceExpectedT50ValueTranslator);
            RegisterViewItemPresenter(m_rxRsReceivedTracePresenter);
            RegisterViewItemPresenter(m_rxHopReceivedTracePresenter);
            RegisterViewItemPresenter(m_rxLopReceivedTracePresenter);
            RegisterViewItemPresenter(m_rxRsExpectedTracePresenter);
            RegisterViewItemPresenter(m_rxHopExpectedTracePresenter);
            RegisterViewItemPresenter(m_rxLopExpectedTracePresenter);

            // Both label translators are built with the receive mode, so labels are rendered for
            // the mode in the layout parameter, not the mode in a later setup model.
            SonetSdhMode sonetSdhMode = m_layoutParam.SonetSdhModeRx;
            m_rxHopReceivedLabelPresenter = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter<PathSignalLabel>(View.RxHopReceivedLabel, new PathSignalLabelValueTranslator(sonetSdhMode));
            // A TU-3 lower-order path carries a path signal label like the higher-order path, so
            // it reuses PathSignalLabel; every other lower-order type uses VtSignalLabel. This
            // matches the casts in RxLopStatisticReceivedHandler.
            if (m_layoutParam.LoTypeRx != LoType.Tu3)
                m_rxLopReceivedLabelPresenter = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter<VtSignalLabel>(View.RxLopReceivedLabel, new VtSignalLabelValueTranslator(sonetSdhMode));
            else
                m_rxLopReceivedLabelPresenter = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter<PathSignalLabel>(View.RxLopReceivedLabel, new PathSignalLabelValueTranslator(sonetSdhMode));
            RegisterViewItemPresenter(m_rxHopReceivedLabelPresenter);
            RegisterViewItemPresenter(m_rxLopReceivedLabelPresenter);

            m_rxHopExpectedLabelPresenter = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter<PathSignalLabel>(View.RxHopExpectedLabel, new PathSignalLabelValueTranslator(sonetSdhMode));
            // Same TU-3 choice as for the received label, so the received and expected lower-order
            // labels always use the same translator type.
            if (m_layoutParam.LoTypeRx != LoType.Tu3)
                m_rxLopExpectedLabelPresenter = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter<VtSignalLabel>(View.RxLopExpectedLabel, new VtSignalLabelValueTranslator(sonetSdhMode));
            else
                m_rxLopExpectedLabelPresenter = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter<PathSignalLabel>(View.RxLopExpectedLabel, new PathSignalLabelValueTranslator(sonetSdhMode));
            RegisterViewItemPresenter(m_rxHopExpectedLabelPresenter);
            RegisterViewItemPresenter(m_rxLopExpectedLabelPresenter);

            // One APID translator is shared by all four TCM items; this class sets no state on it,
            // unlike the trace translators.
            SonetSdhApidValueTranslator apidTranslator = new SonetSdhApidValueTranslator();
            m_rxHopReceivedTcmPresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter<IApidContainer>(View.RxHopReceivedTcm, apidTranslator);
            m_rxLopReceivedTcmPresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter<IApidContainer>(View.RxLopReceivedTcm, apidTranslator);
            m_rxHopExpectedTcmPresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter<IApidContainer>(View.RxHopExpectedTcm, apidTranslator);
            m_rxLopExpectedTcmPresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter<IApidContainer>(View.RxLopExpectedTcm, apidTranslator);
            RegisterViewItemPresenter(m_rxHopReceivedTcmPresenter);
            RegisterViewItemPresenter(m_rxLopReceivedTcmPresenter);
            RegisterViewItemPresenter(m_rxHopExpectedTcmPresenter);
            RegisterViewItemPresenter(m_rxLopExpectedTcmPresenter);
        }

        /// <summary>
        /// The view is connected.</summary>
        protected override void OnApplicationConnectView()
        {
        }

        /// <summary>
        /// The view is disconnected.</summary>
        protected override void OnApplicationDisconnectView()
        {
            // Drops every item presenter reference. A handler that runs before
            // OnRegisterViewItemPresenter recreates them would dereference null.
            m_rxRsReceivedTracePresenter = null;
            m_rxHopReceivedTracePresenter = null;
            m_rxLopReceivedTracePresenter = null;
            m_rxRsExpectedTracePresenter = null;
            m_rxHopExpectedTracePresenter = null;
            m_rxLopExpectedTracePresenter = null;
            m_rxHopReceivedLabelPresenter = null;
            m_rxLopReceivedLabelPresenter = null;
            m_rxHopExpectedLabelPresenter = null;
            m_rxLopExpectedLabelPresenter = null;
            m_rxHopReceivedTcmPresenter = null;
            m_rxLopReceivedTcmPresenter = null;
            m_rxHopExpectedTcmPresenter = null;
            m_rxLopExpectedTcmPresenter = null;
        }

        /// <summary>
        /// The presenter is connected to its models.</summary>
        protected override void OnApplicationConnectModels()
        {
            // These six models are subscribed in every configuration, including the setup and TCM
            // configuration models that drive the layout.
            ModelDistributionOrder.Add(DCF.Distribution.Of(ModelProvider.SonetSdhSetupRxID).To(SonetSdhSetupRxReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(DCF.Distribution.Of(ModelProvider.RsStatisticRxID).To(RxRsStatisticReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(DCF.Distribution.Of(ModelProvider.HopStatisticRxID).To(RxHopStatisticReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(DCF.Distribution.Of(ModelProvider.HopTcmConfigurationRxID).To(TcmConfigurationRxReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(DCF.Distribution.Of(ModelProvider.RsInjectionRxID).To(RxRsReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(DCF.Distribution.Of(ModelProvider.HopInjectionRxID).To(RxHopReceivedHandler).At(DeliveryRate.Instant));

            // The lower-order and TCM models are subscribed only when the provider gives a
            // non-null ID, so their handlers never run in configurations without those layers.
            // Their item presenters are still created.
            if (ModelProvider.HopTcmStatisticRxID != null)
                ModelDistributionOrder.Add(DCF.Distribution.Of(ModelProvider.HopTcmStatisticRxID).To(HopTcmStatisticReceivedHandler).At(DeliveryRate.Instant));
            if (ModelProvider.HopTcmInjectionRxID != null)
                ModelDistributionOrder.Add(DCF.Distribution.Of(ModelProvider.HopTcmInjectionRxID).To(RxTcmHopReceivedHandler).At(DeliveryRate.Instant));
            if (ModelProvider.LopStatisticRxID != null)
                ModelDistributionOrder.Add(DCF.Distribution.Of(ModelProvider.LopStatisticRxID).To(RxLopStatisticReceivedHandler).At(DeliveryRate.Instant));
            if (ModelProvider.LopInjectionRxID != null)
                ModelDistributionOrder.Add(DCF.Distribution.Of(ModelProvider.LopInjectionRxID).To(RxLopReceivedHandler).At(DeliveryRate.Instant));
            if (ModelProvider.LopTcmStatisticRxID != null)
                ModelDistributionOrder.Add(DCF.Distribution.Of(ModelProvider.LopTcmStatisticRxID).To(LopTcmStatisticReceivedHandler).At(DeliveryRate.Instant));
            if (ModelProvider.LopTcmInjectionRxID != null)
                ModelDistributionOrder.Add(DCF.Distribution.Of(ModelProvider.LopTcmInjectionRxID).To(RxTcmLopReceivedHandler).At(DeliveryRate.Instant));
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The direct cast throws InvalidCastException if the model ID maps to a different model
        /// type. The same holds for every handler below.
        /// </summary>
        private void SonetSdhSetupRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbSonetSdhSetup setup = (IDbSonetSdhSetup)dataModel;
            // Only whether a lower-order type exists is kept, not the type itself; the label and
            // cast choices still come from the layout parameter.
            m_lopPresent = LopPresent(setup.Lo);
            m_setupReceived = true;

            EvaluateModelConnections();
        }

        private void RxRsStatisticReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbRsStatisticRx rs = (IDbRsStatisticRx)dataModel;
            // The format and MaxChar are set before SetDbData, so the pushed trace is handled with
            // the format from the same model.
            m_rsTraceReceivedT50ValueTranslator.TraceFormat = rs.TraceFormat.Value;
            // MaxChar is derived from the format through GetMaxChar, so a format change also
            // changes the character limit of the text item.
            m_rxRsReceivedTracePresenter.MaxChar = T50ValueTranslator<IStringContainerT50>.GetMaxChar(rs.TraceFormat.Value);
            m_rxRsReceivedTracePresenter.SetDbData(rs.TraceMessage);
        }

        private void RxHopStatisticReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbBasePathStatisticRx path = (IDbBasePathStatisticRx)dataModel;
            m_hopTraceReceivedT50ValueTranslator.TraceFormat = path.TraceFormat.Value;
            m_rxHopReceivedTracePresenter.MaxChar = T50ValueTranslator<IStringContainerT50>.GetMaxChar(path.TraceFormat.Value);
            // The higher-order trace and its path signal label both come from the same statistic
            // model in one delivery.
            m_rxHopReceivedTracePresenter.SetDbData(path.Trace);
            m_rxHopReceivedLabelPresenter.SetDbData(path.PathSignalLabel);
        }

        private void RxLopStatisticReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbDataState dbTraceMessage;
            TraceFormat traceFormat;
            IDbDataState dbSignalLabel;
            // The lower-order model is cast according to the layout parameter: TU-3 delivers the
            // base path statistic type, other types deliver the low-path statistic type. Both
            // expose a trace, format and label, which are collected into locals.
            if (m_layoutParam.LoTypeRx == LoType.Tu3)
            {
                IDbBasePathStatisticRx tu3 = (IDbBasePathStatisticRx)dataModel;
                dbTraceMessage = tu3.Trace;
                traceFormat = tu3.TraceFormat.Value;
                dbSignalLabel = tu3.PathSignalLabel;
            }
            else
            {
                IDbLpStatisticRx lp = (IDbLpStatisticRx)dataModel;
                dbTraceMessage = lp.TraceMessage;
                traceFormat = lp.TraceFormat.Value;
                dbSignalLabel = lp.PathSignalLabel;
            }

            // Shared tail for both lower-order shapes, with the same format-before-data order as
            // the section and higher-order handlers.
            m_lopTraceReceivedT50ValueTranslator.TraceFormat = traceFormat;
            m_rxLopReceivedTracePresenter.MaxChar = T50ValueTranslator<IStringContainerT50>.GetMaxChar(traceFormat);
            m_rxLopReceivedTracePresenter.SetDbData(dbTraceMessage);
            m_rxLopReceivedLabelPresenter.SetDbData(dbSignalLabel);
        }

        private void TcmConfigurationRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbTcmConfigurationCoupled tcm = (IDbTcmConfigurationCoupled)dataModel;
            // The enable value is stored for the layout; it has no effect until
            // EvaluateModelConnections sees both flags set.
            m_tcmEnable = tcm.TcmEnable.Value;
            m_tcmReceived = true;
            EvaluateModelConnections();
        }

        private void HopTcmStatisticReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbTcmStatisticRx tcm = (IDbTcmStatisticRx)dataModel;
            // The received APID from the higher-order TCM statistic goes to the higher-order
            // received TCM item.
            m_rxHopReceivedTcmPresenter.SetDbData(tcm.ReceivedApid);
        }

        private void LopTcmStatisticReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbTcmStatisticRx tcm = (IDbTcmStatisticRx)dataModel;
            // Same as the higher-order TCM handler, but fed from the lower-order TCM statistic
            // model.
            m_rxLopReceivedTcmPresenter.SetDbData(tcm.ReceivedApid);
        }

        private void RxRsReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbRsInjectionRx rs = (IDbRsInjectionRx)dataModel;
            // The expected format is read first because it both sets the limits and selects which
            // expected message to show.
            TraceFormat traceFormat = rs.ExpectedTraceFormat.Value;
            m_rxRsExpectedTracePresenter.MaxChar = T50ValueTranslator<IStringContainerT50>.GetMaxChar(traceFormat);
            m_rsTraceExpectedT50ValueTranslator.TraceFormat = traceFormat;
            // ExpectedTraceMessages is indexed by format, so only the message for the currently
            // expected format is shown. For example, if the format changes, the next delivery
            // switches to that format's stored message.
            m_rxRsExpectedTracePresenter.SetDbData(rs.ExpectedTraceMessages[traceFormat]);
        }

        private void RxHopReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbBasePathInjectionRx path = (IDbBasePathInjectionRx)dataModel;
            TraceFormat traceFormat = path.ExpectedTraceFormat.Value;
            m_rxHopExpectedTracePresenter.MaxChar = T50ValueTranslator<IStringContainerT50>.GetMaxChar(traceFormat);
            m_hopTraceExpectedT50ValueTranslator.TraceFormat = traceFormat;
            // Same pattern as the section handler, and the expected higher-order path signal label
            // is pushed in the same delivery.
            m_rxHopExpectedTracePresenter.SetDbData(path.ExpectedTraceMessages[traceFormat]);
            m_rxHopExpectedLabelPresenter.SetDbData(path.ExpectedPathSignalLabel);
        }

        private void RxLopReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbDataState dbTraceMessage;
            TraceFormat traceFormat;
            // The cast follows the same TU-3 rule as the lower-order statistic handler. The label
            // is pushed inside each branch because the two model types expose it through different
            // interfaces.
            if (m_layoutParam.LoTypeRx == LoType.Tu3)
            {
                IDbBasePathInjectionRx tu3 = (IDbBasePathInjectionRx)dataModel;
                traceFormat = tu3.ExpectedTraceFormat.Value;
                dbTraceMessage = tu3.ExpectedTraceMessages[traceFormat];
                m_rxLopExpectedLabelPresenter.SetDbData(tu3.ExpectedPathSignalLabel);
            }
            else
            {
                IDbLpInjectionRx lp = (IDbLpInjectionRx)dataModel;
                traceFormat = lp.ExpectedTraceFormat.Value;
                dbTraceMessage = lp.ExpectedTraceMessages[traceFormat];
                m_rxLopExpectedLabelPresenter.SetDbData(lp.ExpectedPathSignalLabel);
            }

            // MaxChar and the translator format are set from the chosen branch's format before the
            // trace is pushed.
            m_rxLopExpectedTracePresenter.MaxChar = T50ValueTranslator<IStringContainerT50>.GetMaxChar(traceFormat);
            m_lopTraceExpectedT50ValueTranslator.TraceFormat = traceFormat;
            m_rxLopExpectedTracePresenter.SetDbData(dbTraceMessage);
        }

        private void RxTcmHopReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbTcmInjectionRx tcm = (IDbTcmInjectionRx)dataModel;
            // The expected APID from the higher-order TCM injection model goes to the higher-order
            // expected TCM item.
            m_rxHopExpectedTcmPresenter.SetDbData(tcm.ExpectedApid);

        }

        private void RxTcmLopReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbTcmInjectionRx tcm = (IDbTcmInjectionRx)dataModel;
            // Same as the higher-order handler, but fed from the lower-order TCM injection model
            // into the lower-order expected TCM item.
            m_rxLopExpectedTcmPresenter.SetDbData(tcm.ExpectedApid);
        }

        /// <summary>
        /// A lower-order layer counts as present for any value other than LoType.None.
        /// </summary>
        private static bool LopPresent(IDbData<LoType> loType)
        {
            return (loType.Value != LoType.None);
        }

        /// <summary>
        /// Example: if setup arrives first, m_setupReceived is true and m_tcmReceived is false, so
        /// nothing is drawn. When TCM configuration then arrives, both are true and UpdateView
        /// runs. A later setup with Lo set to None calls UpdateView again with lopPresent false.
        /// </summary>
        private void EvaluateModelConnections()
        {
            // The counter goes up on each call and is reset to zero only when the view is updated,
            // so it holds the number of calls made while waiting for the first complete pair.
            m_callSetupLopControls++;
            // The first layout waits until both the setup and TCM configuration handlers have
            // delivered once. After that, every call updates the view.
            if (m_setupReceived && m_tcmReceived)
            {
                // The mode comes from the layout parameter, while the lower-order and TCM flags
                // come from the latest setup and TCM configuration models.
                View.UpdateView(m_lopPresent, m_tcmEnable, m_layoutParam.SonetSdhModeRx);
                m_callSetupLopControls = 0;
            }
        }

        #endregion
    }
}
