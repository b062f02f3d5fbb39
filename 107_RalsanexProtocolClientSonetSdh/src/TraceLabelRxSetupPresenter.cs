/*
 * Binds the receive-side trace, signal-label and TCM APID widgets of a Sonet/SDH setup view to
 * instrument database models, and writes user edits back through control operations. Registration
 * creates one view-item presenter per widget. Connecting the view loads label text. Connecting
 * models subscribes handlers for TCM configuration, Sonet/SDH setup, Rs and Hop injection, and
 * their padding settings. The configuration handlers feed EvaluateModelConnections, which adds or
 * removes subscriptions to Lop and TCM models and sets widget visibility. Each received handler
 * caches the current format, message and state, re-applies padding through a translator, then
 * pushes data to the widgets; each widget callback writes to the database only when the padded
 * encoding differs from the cached value.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Presenter that is responsible of controlling the interactions between the TraceLabelRx view 
    /// and the Instrument database. All widgets and all databases that relate to this settings 
    /// are handled here. 
    /// Its responsabilities include but are not limited to:
    /// - Link the dependencies between the models and view components
    /// - Evaluate visibility of the Lop and TCM widget components according to Lo presence and TCM activation
    /// - ... And subsequently maintain the widget visibility to the user
    /// - Define the text of the string labels according to Sonet or SDH mode and to Lo type
    /// </summary>
    internal class TraceLabelRxSetupPresenter : DbModelApplicationViewPresenter
    {
        #region Members

        /// <summary>
        /// The view whose widgets, string labels and visibility method are driven here; every
        /// presenter created in OnRegisterViewItemPresenter binds to one of its items.
        /// </summary>
        private readonly ITraceLabelRxSetupView m_setupView;
        /// <summary>
        /// Supplies both the model IDs subscribed to in the connect methods and
        /// EvaluateModelConnections, and the control operations that the widget callbacks write to.
        /// </summary>
        private readonly ITraceLabelRxSetupModelProvider m_setupModelProvider;

        #region Rs presenter members
        /// <summary>
        /// Rs widgets: TIM enable, trace format, expected trace text and padding choice. Set during
        /// registration and cleared when the view disconnects.
        /// </summary>
        IDbDataBoolBooleanViewItemPresenter m_rxRsTimPresenter;
        IDbDataValidListViewItemPresenter<TraceFormat> m_rxRsFormatPresenter;
        IDbDataT50ValueTextViewItemPresenter m_rxRsExpectedPresenter;
        IDbDataValidListViewItemPresenter<T50Padding> m_rxRsPaddingPresenter;
        #endregion

        #region Hop presenter members
        /// <summary>
        /// Hop counterparts of the Rs presenters, with the same four roles.
        /// </summary>
        IDbDataBoolBooleanViewItemPresenter m_rxHopTimPresenter;
        IDbDataValidListViewItemPresenter<TraceFormat> m_rxHopFormatPresenter;
        IDbDataT50ValueTextViewItemPresenter m_rxHopExpectedPresenter;
        IDbDataValidListViewItemPresenter<T50Padding> m_rxHopPaddingPresenter;
        #endregion

        #region Lop presenter members
        /// <summary>
        /// Lop counterparts; their callbacks route writes to the Tu3 or the other Lop control
        /// depending on LoTypeRx.
        /// </summary>
        IDbDataBoolBooleanViewItemPresenter m_rxLopTimPresenter;
        IDbDataValidListViewItemPresenter<TraceFormat> m_rxLopFormatPresenter;
        IDbDataT50ValueTextViewItemPresenter m_rxLopExpectedPresenter;
        IDbDataValidListViewItemPresenter<T50Padding> m_rxLopPaddingPresenter;
        #endregion

        #region Hop Expected PLM&Label presenters
        /// <summary>
        /// Hop PLM enable and expected path signal label, both filled from the Hop injection model.
        /// </summary>
        IDbDataBoolBooleanViewItemPresenter m_rxHopPlmLabelPresenter;
        IDbDataValidListViewItemPresenter<PathSignalLabel> m_rxHopOhPresenter;
        #endregion

        #region Lop Expected PLM&Label presenters
        /// <summary>
        /// Lop PLM enable presenter. Only one of the two label presenters below is created, chosen
        /// by LoTypeRx at registration; the other stays null.
        /// </summary>
        IDbDataBoolBooleanViewItemPresenter m_rxLopPlmLabelPresenter;
        IDbDataValidListViewItemPresenter<VtSignalLabel> m_rxLopOhPresenter;
        IDbDataValidListViewItemPresenter<PathSignalLabel> m_rxTu3LopOhPresenter;
        #endregion

        /// <summary>
        /// Trace format last read from each injection model. It picks which expected message is
        /// shown and edited, which padding slot (16 or 64 bytes) is used, and the format passed
        /// with every expected-trace write.
        /// </summary>
        private TraceFormat m_rxRsCurrentTraceFormatValue;
        private TraceFormat m_rxHopCurrentTraceFormatValue;
        private TraceFormat m_rxLopCurrentTraceFormatValue;

        #region Hop TCM presenter members
        /// <summary>
        /// Hop TCM APID text and TIM alarm enable; they receive data only after
        /// EvaluateModelConnections has subscribed to the Hop TCM models.
        /// </summary>
        IDbDataT50ValueTextViewItemPresenter m_rxTcmHopPresenter;
        IDbDataBoolBooleanViewItemPresenter m_rxTcmHopAlarmTimPresenter;
        #endregion

        #region Lop TCM presenter members
        /// <summary>
        /// Lop TCM APID text and TIM alarm enable, plus the padding lists for both the Hop and Lop
        /// TCM APIDs.
        /// </summary>
        IDbDataT50ValueTextViewItemPresenter m_rxTcmLopPresenter;
        IDbDataBoolBooleanViewItemPresenter m_rxTcmLopAlarmTimPresenter;
        IDbDataValidListViewItemPresenter<T50Padding> m_rxTcmHopPaddingPresenter;
        IDbDataValidListViewItemPresenter<T50Padding> m_rxTcmLopPaddingPresenter;
        #endregion

        /// <summary>
        /// Latest inputs to EvaluateModelConnections: Lop presence from the Sonet/SDH setup model
        /// and TCM enable from each TCM configuration model.
        /// </summary>
        private bool m_lopPresent;
        private bool m_hopTcmEnable;
        private bool m_lopTcmEnable;
        /// <summary>
        /// Whether the matching distributions are currently in ModelDistributionOrder; compared
        /// with the input flags so each group is added or removed only on a transition.
        /// </summary>
        private bool m_lopModelsConnected;
        private bool m_tcmModelsConnected;
        private bool m_lopTcmModelsConnected;

        /// <summary>
        /// Layout inputs read repeatedly: SonetSdhModeRx picks label strings and label reference
        /// lists, LoTypeRx picks Tu3 versus other Lop models, controls and strings.
        /// </summary>
        ITraceLabelRxLayoutParam m_traceLabelLayoutParam;

        /// <summary>
        /// One translator per trace level, shared by the expected-trace presenter and the write
        /// path; the received handlers keep its TraceFormat and Padding in step with the database.
        /// </summary>
        SonetSdhT50ValueTranslator m_rxRsT50ValueTranslator;
        SonetSdhT50ValueTranslator m_rxHopT50ValueTranslator;
        SonetSdhT50ValueTranslator m_rxLopT50ValueTranslator;

        /// <summary>
        /// APID translators for Hop and Lop TCM; only their Padding is updated, always from the
        /// 16-byte padding slot.
        /// </summary>
        SonetSdhApidValueTranslator m_rxTcmHopSonetSdhApidValueTranslator;
        SonetSdhApidValueTranslator m_rxTcmLopSonetSdhApidValueTranslator;

        // Control Values
        IStringContainerT50 m_rxRsCurrentTrace;
        /// <summary>
        /// Together with m_rxRsCurrentTrace above, these hold the expected message last read for
        /// the current format; callbacks compare new input against its StringEncoded before
        /// writing.
        /// </summary>
        IStringContainerT50 m_rxHopCurrentTrace;
        IStringContainerT50 m_rxLopCurrentTrace;

        /// <summary>
        /// APID last read from each TCM injection model, used the same way for the TCM write
        /// comparison.
        /// </summary>
        IStringContainerT50 m_rxTcmHopCurrentApid;
        IStringContainerT50 m_rxTcmLopCurrentApid;

        /// <summary>
        /// Each level keeps the state of its current expected message and its latest padding
        /// settings model. The padding handler re-encodes the message only when this state is
        /// Editable, and the injection handler replays the cached settings.
        /// </summary>
        DataState m_rxRsTraceState;
        IDbTracesLabelsPaddingSettings m_rxRsPaddingSettings;

        DataState m_rxHopTraceState;
        IDbTracesLabelsPaddingSettings m_rxHopPaddingSettings;

        DataState m_rxLopTraceState;
        IDbTracesLabelsPaddingSettings m_rxLopPaddingSettings;

        DataState m_rxTcmHopTraceState;
        IDbTracesLabelsPaddingSettings m_rxTcmHopPaddingSettings;

        DataState m_rxTcmLopTraceState;
        IDbTracesLabelsPaddingSettings m_rxTcmLopPaddingSettings;

        #endregion

        /// <summary>
        /// Stores the view, model provider and layout parameters; the two factories go to the base
        /// class, which exposes the ViewItemPresenterFactory and ModelDistributionOrder used below.
        /// </summary>
        public TraceLabelRxSetupPresenter(ITraceLabelRxSetupView setupView, ITraceLabelRxSetupModelProvider setupModelProvider,
            IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory,
            ITraceLabelRxLayoutParam traceLabelLayoutParam)
            : base(setupView, modelDistributionManager, viewItemPresenterFactory)
        {
            // A null argument throws here before anything is stored, so later members dereference
            // these three fields without further checks.
            Guard.ThrowIfParamNull(setupView, "setupView");
            Guard.ThrowIfParamNull(setupModelProvider, "setupModelProvider");
            Guard.ThrowIfParamNull(traceLabelLayoutParam, "traceLabelLayoutParam");

            m_setupView = setupView;
            m_setupModelProvider = setupModelProvider;
            m_traceLabelLayoutParam = traceLabelLayoutParam;
        }

        #region ApplicationViewPresenter implementation
        /// <summary>
        /// Register the ViewItemPresenter and link them to the associated ViewItems
        /// </summary>
        protected override void OnRegisterViewItemPresenter()
        {
            #region Rx rs trace register
            // Each trace level follows the same sequence: TIM, a format list from the Rx
            // trace-format reference list, a new translator, the expected-trace text presenter
            // using that translator, then padding.
            m_rxRsTimPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(
                m_setupView.RxRsTim, OnRxRsTimSelectionChanged);
            m_rxRsFormatPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<TraceFormat>(
                m_setupView.RxRsFormat, new ValidListReferenceTraceFormatRx().ReferenceList,
                OnRxRsFormatSelectionChanged);
            // The translator is kept in a field because the received handlers later set its
            // TraceFormat and Padding; the presenter sees those changes through the same
            // reference.
            m_rxRsT50ValueTranslator = new SonetSdhT50ValueTranslator();
            m_rxRsExpectedPresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter(
                m_setupView.RxRsExpected, m_rxRsT50ValueTranslator, OnRxRsExpectedTraceChanged, LanguageResources.EnterTraceMsg);
            // Ties the padding widget to the state of the expected-trace presenter, so padding
            // follows that item's data state rather than having its own.
            m_rxRsExpectedPresenter.LinkStateDependantViewItem(m_setupView.RxRsPadding);
            // Padding choices come from the shared padding reference list; a selection is written
            // to the padding settings slot that matches the current format.
            m_rxRsPaddingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<T50Padding>(
                m_setupView.RxRsPadding, new ValidListReferencePadding().ReferenceList,
                OnRxRsPaddingSelectionChanged, true);
            #endregion

            #region Rx hop trace register
            // Same wiring as Rs, using the Hop widgets and callbacks.
            m_rxHopTimPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(
                m_setupView.RxHopTim, OnRxHopTimSelectionChanged);
            m_rxHopFormatPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<TraceFormat>(
                m_setupView.RxHopFormat, new ValidListReferenceTraceFormatRx().ReferenceList,
                OnRxHopFormatSelectionChanged);
            m_rxHopT50ValueTranslator = new SonetSdhT50ValueTranslator();
            m_rxHopExpectedPresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter(
                m_setupView.RxHopExpectedTrace, m_rxHopT50ValueTranslator, OnRxHopExpectedTraceChanged, LanguageResources.EnterTraceMsg);
            m_rxHopExpectedPresenter.LinkStateDependantViewItem(m_setupView.RxHopPadding);
            m_rxHopPaddingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<T50Padding>(
                m_setupView.RxHopPadding, new ValidListReferencePadding().ReferenceList,
                OnRxHopPaddingSelectionChanged, true);
            #endregion

            #region Rx lop trace register
            // Same wiring again for Lop; the callbacks decide between the Tu3 and other Lop
            // controls each time they run.
            m_rxLopTimPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(
                m_setupView.RxLopTim, OnRxLopTimSelectionChanged);
            m_rxLopFormatPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<TraceFormat>(
                m_setupView.RxLopFormat, new ValidListReferenceTraceFormatRx().ReferenceList,
                OnRxLopFormatSelectionChanged);
            m_rxLopT50ValueTranslator = new SonetSdhT50ValueTranslator();
            m_rxLopExpectedPresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter(
                m_setupView.RxLopExpectedTrace, m_rxLopT50ValueTranslator, OnRxLopExpectedTraceChanged, LanguageResources.EnterTraceMsg);
            m_rxLopExpectedPresenter.LinkStateDependantViewItem(m_setupView.RxLopPadding);
            m_rxLopPaddingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<T50Padding>(
                m_setupView.RxLopPadding, new ValidListReferencePadding().ReferenceList,
                OnRxLopPaddingSelectionChanged, true);
            #endregion

            // Read once here and used to build the mode-specific expected label lists below.
            SonetSdhMode currRxSonetSdhMode = m_traceLabelLayoutParam.SonetSdhModeRx;

            #region Rx PLM Label

            // register PLM Label elements for hop
            m_rxHopPlmLabelPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(
                m_setupView.RxHopExpectedPlm, OnRxHopPlmLabelSelectionChanged);
            // The Hop label list is built from the path signal label reference list for the
            // current Sonet/SDH mode.
            m_rxHopOhPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<PathSignalLabel>(
                m_setupView.RxHopExpectedLabel,
                new ValidListReferencePathSignalLabelExpected(currRxSonetSdhMode).ReferenceList,
                OnRxHopLabelExpectedSelectionChanged);

            // register PLM Label elements for lop
            m_rxLopPlmLabelPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(
                m_setupView.RxLopExpectedPlm, OnRxLopPlmLabelSelectionChanged);
            // Both label presenters target the same RxLopExpectedLabel view item but with
            // different value types, so exactly one is created and registered. For example,
            // LoTypeRx Tu3 creates the PathSignalLabel presenter and leaves m_rxLopOhPresenter
            // null. RxLopReceivedHandler later branches on the same value to feed whichever one
            // exists.
            if (m_traceLabelLayoutParam.LoTypeRx != LoType.Tu3)
            {
                m_rxLopOhPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<VtSignalLabel>(
                    m_setupView.RxLopExpectedLabel,
                    new ValidListReferenceVtSignalLabelExpected(currRxSonetSdhMode).ReferenceList,
                    OnRxLopLabelExpectedSelectionChanged);
                // Registered inside the branch because the main registration list below includes
                // only presenters that are always created.
                RegisterViewItemPresenter(m_rxLopOhPresenter);
            }
            else
            {
                m_rxTu3LopOhPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<PathSignalLabel>(
                    m_setupView.RxLopExpectedLabel,
                    new ValidListReferencePathSignalLabelExpected(currRxSonetSdhMode).ReferenceList,
                    OnRxTu3LopLabelExpectedSelectionChanged);
                RegisterViewItemPresenter(m_rxTu3LopOhPresenter);
            }
            #endregion

            #region Rx Hop TCM
            // TCM presenters are created and registered even when TCM is disabled; their data
            // arrives only once EvaluateModelConnections subscribes to the TCM models.
            m_rxTcmHopAlarmTimPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(
                m_setupView.RxTcmEnableHop, OnRxTcmEnableHopSelectionChanged);

            // Unlike the traces, the APID text length comes from the translator's MaxChar constant
            // and is not recalculated on model updates.
            m_rxTcmHopSonetSdhApidValueTranslator = new SonetSdhApidValueTranslator();
            m_rxTcmHopPresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter(
                m_setupView.RxTcmHop, m_rxTcmHopSonetSdhApidValueTranslator,
                OnRxTcmHopChanged, LanguageResources.EnterApidMsg);
            m_rxTcmHopPresenter.LinkStateDependantViewItem(m_setupView.RxTcmHopPadding);
            m_rxTcmHopPaddingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<T50Padding>(
                m_setupView.RxTcmHopPadding, new ValidListReferencePadding().ReferenceList,
                OnRxTcmHopPaddingSelectionChanged, true);
            m_rxTcmHopPresenter.MaxChar = SonetSdhApidValueTranslator.MaxChar;
            #endregion

            #region Rx lop TCM
            // Lop TCM wiring mirrors Hop TCM, using the Lop view items and callbacks.
            m_rxTcmLopAlarmTimPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(
                m_setupView.RxTcmEnableLop, OnRxTcmEnableLopSelectionChanged);

            m_rxTcmLopSonetSdhApidValueTranslator = new SonetSdhApidValueTranslator();
            m_rxTcmLopPresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter(
                m_setupView.RxTcmLop, m_rxTcmLopSonetSdhApidValueTranslator, OnRxTcmLopChanged, LanguageResources.EnterApidMsg);
            m_rxTcmLopPresenter.LinkStateDependantViewItem(m_setupView.RxTcmLopPadding);
            m_rxTcmLopPaddingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<T50Padding>(
                m_setupView.RxTcmLopPadding, new ValidListReferencePadding().ReferenceList,
                OnRxTcmLopPaddingSelectionChanged, true);
            m_rxTcmLopPresenter.MaxChar = SonetSdhApidValueTranslator.MaxChar;
            #endregion

            #region Register view items
            // Registers every presenter created unconditionally above; the Lop label presenter was
            // already registered inside its branch.
            RegisterViewItemPresenter(m_rxRsTimPresenter);
            RegisterViewItemPresenter(m_rxRsFormatPresenter);
            RegisterViewItemPresenter(m_rxRsExpectedPresenter);
            RegisterViewItemPresenter(m_rxRsPaddingPresenter);

            RegisterViewItemPresenter(m_rxHopTimPresenter);
            RegisterViewItemPresenter(m_rxHopFormatPresenter);
            RegisterViewItemPresenter(m_rxHopExpectedPresenter);
            RegisterViewItemPresenter(m_rxHopPaddingPresenter);

            RegisterViewItemPresenter(m_rxLopTimPresenter);
            RegisterViewItemPresenter(m_rxLopFormatPresenter);
            RegisterViewItemPresenter(m_rxLopExpectedPresenter);
            RegisterViewItemPresenter(m_rxLopPaddingPresenter);

            RegisterViewItemPresenter(m_rxHopPlmLabelPresenter);
            RegisterViewItemPresenter(m_rxHopOhPresenter);
            RegisterViewItemPresenter(m_rxLopPlmLabelPresenter);

            RegisterViewItemPresenter(m_rxTcmHopAlarmTimPresenter);
            RegisterViewItemPresenter(m_rxTcmHopPresenter);
            RegisterViewItemPresenter(m_rxTcmLopAlarmTimPresenter);
            RegisterViewItemPresenter(m_rxTcmLopPresenter);
            RegisterViewItemPresenter(m_rxTcmHopPaddingPresenter);
            RegisterViewItemPresenter(m_rxTcmLopPaddingPresenter);
            #endregion


        }

        /// <summary>
        /// View become initialized and ready to receive events and model readed/updates
        /// </summary>
        protected override void OnApplicationConnectView()
        {
            // Labels depend only on layout parameters, so they are set once when the view
            // connects; an unsupported Sonet/SDH mode throws NotSupportedException from here.
            SetupStringLabels();
        }

        /// <summary>
        /// Connect the presenter models, all models become readed and update events will be received
        /// </summary>
        protected override void OnApplicationConnectModels()
        {
            // Configuration models are added first. Their handlers drive EvaluateModelConnections,
            // which adds the Hop TCM, Lop and Lop TCM subscriptions only when these are enabled or
            // present.
            ModelDistributionOrder.Add(Distribution.Of(m_setupModelProvider.HopTcmConfigurationRxID)
                .To(HopTcmConfigurationRxReceivedHandler)
                .At(DeliveryRate.Instant));

            // When the provider has no Lop TCM configuration ID, nothing sets m_lopTcmEnable, so
            // it keeps its default false and the Lop TCM models are never connected.
            if(m_setupModelProvider.LopTcmConfigurationRxID != null)
                ModelDistributionOrder.Add(Distribution.Of(m_setupModelProvider.LopTcmConfigurationRxID)
                    .To(LopTcmConfigurationRxReceivedHandler)
                    .At(DeliveryRate.Instant));
            
            ModelDistributionOrder.Add(Distribution.Of(m_setupModelProvider.SonetSdhSetupRxID)
                .To(SonetSdhSetupRxReceivedHandler)
                .At(DeliveryRate.Instant));


            // Injection models are listed before their padding settings. If an injection update is
            // handled before any settings, its call into the padding handler passes the still-null
            // settings field and is skipped; when the settings arrive they are applied using the
            // format already recorded.
            ModelDistributionOrder.Add(Distribution.Of(m_setupModelProvider.RsInjectionRxID)
                .To(RxRsReceivedHandler)
                .At(DeliveryRate.Instant));
            
            ModelDistributionOrder.Add(Distribution.Of(m_setupModelProvider.HopInjectionRxID)
                .To(RxHopReceivedHandler)
                .At(DeliveryRate.Instant));

            // Rs and Hop padding settings are always subscribed; Lop and TCM padding settings are
            // added together with their injection models in EvaluateModelConnections.
            ModelDistributionOrder.Add(Distribution.Of(m_setupModelProvider.RsTraceLabelPaddingSettingsRxID)
                .To(RsTraceLabelPaddingSettingsRxReceivedHandler)
                .At(DeliveryRate.Instant));

            ModelDistributionOrder.Add(Distribution.Of(m_setupModelProvider.HopTraceLabelPaddingSettingsRxID)
                .To(HopTraceLabelPaddingSettingsRxReceivedHandler)
                .At(DeliveryRate.Instant));
        }

        /// <summary>
        /// Drops the references to the presenters created during registration; translators, cached
        /// values and connection flags keep their values.
        /// </summary>
        protected override void OnApplicationDisconnectView()
        {
            #region Rx rs trace unregister
            m_rxRsTimPresenter = null;
            m_rxRsFormatPresenter = null;
            m_rxRsExpectedPresenter = null;
            m_rxRsPaddingPresenter = null;
            #endregion

            #region Rx hop trace unregister
            m_rxHopTimPresenter = null;
            m_rxHopFormatPresenter = null;
            m_rxHopExpectedPresenter = null;
            m_rxHopPaddingPresenter = null;
            #endregion

            #region Rx lop trace unregister
            m_rxLopTimPresenter = null;
            m_rxLopFormatPresenter = null;
            m_rxLopExpectedPresenter = null;
            m_rxLopPaddingPresenter = null;
            #endregion

            #region Rx hop PLM Label unregister
            m_rxHopPlmLabelPresenter = null;
            m_rxHopOhPresenter = null;
            #endregion

            #region Rx lop PLM Label unregister
            m_rxLopPlmLabelPresenter = null;
            m_rxLopOhPresenter = null;
            m_rxTu3LopOhPresenter = null;
            #endregion

            #region Hop Rx TCM unregister
            m_rxTcmHopPresenter = null;
            m_rxTcmHopAlarmTimPresenter = null;
            #endregion

            #region Lop Rx TCM unregister
            m_rxTcmLopPresenter = null;
            m_rxTcmLopAlarmTimPresenter = null;
            m_rxTcmHopPaddingPresenter = null;
            m_rxTcmLopPaddingPresenter = null;
            #endregion
        }
        #endregion

        #region Rx Rs Outter handlers
        // Rx rs trace
        private void OnRxRsTimSelectionChanged(Boolean args)
        {
            // Writes the TIM enable straight to the Rs control; no cached field changes here.
            IDbRsInjectionRxCtrl control = m_setupModelProvider.RsInjectionRxOperation;
            control.EnableTim = args;
        }
        private void OnRxRsFormatSelectionChanged(TraceFormat args)
        {
            // Writes only the format. The cached format, max length and padding slot change only
            // in RxRsReceivedHandler.
            IDbRsInjectionRxCtrl control = m_setupModelProvider.RsInjectionRxOperation;
            control.ExpectedTraceFormat = args;
        }
        private void OnRxRsExpectedTraceChanged(IStringContainerT50 args)
        {
            // Because we know when our new value is different from the current value
            // and we know that the current value was build using current settings 
            // we will compare the new value with the current value but not taking in account
            // fields that are related to characteristics that are specific to the current settings.
            // The new value will keep the updated specific settings fields's values 
            // and be compared with current value that keep its obsolete settings specific fields's values.
            // Indeed this difference between the two specific fields's values will no alter the comparison result
            // because we ignore specific settings fields's value in the comparison.

            string currentExpectedTrace = m_rxRsCurrentTrace.StringEncoded;

            // Apply current trace specified padding
            StringContainerT50 newExpectedValue = GetStringContainerT50(args, m_rxRsT50ValueTranslator);

            // Writes only when the re-padded encoding differs from the cached message, so
            // re-running this method with unchanged input and padding sends nothing. The message
            // is stored under the cached format, not under a format carried by the argument.
            if (!newExpectedValue.StringEncoded.Equals(currentExpectedTrace))
            {
                IDbRsInjectionRxCtrl control = m_setupModelProvider.RsInjectionRxOperation;
                control.SetExpectedTraceMessage(m_rxRsCurrentTraceFormatValue, newExpectedValue);
            }
        }
        private void OnRxRsPaddingSelectionChanged(T50Padding args)
        {
            IDbTracesLabelsPaddingSettingsCtrl control = m_setupModelProvider.RsTraceLabelPaddingSettingsRxOperation;
            // Only the 16-byte and 64-byte formats have a padding slot here; for any other format
            // the selection is not written.
            if (m_rxRsCurrentTraceFormatValue == TraceFormat._16Bytes)
            {
                control.SetCurrentPaddingFor16Bytes(args);
            }
            else if (m_rxRsCurrentTraceFormatValue == TraceFormat._64Bytes)
            {
                control.SetCurrentPaddingFor64Bytes(args);
            }
        }
        #endregion

        #region Rx Rs Inner handlers
        /// <summary>
        /// Called by the distribution for padding-settings updates and directly from
        /// RxRsReceivedHandler with the cached model. A null model, such as the cached field before
        /// the first settings update, changes nothing.
        /// </summary>
        private void RsTraceLabelPaddingSettingsRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            if (dataModel != null)
            {
                m_rxRsPaddingSettings = (IDbTracesLabelsPaddingSettings)dataModel;

                // The padding slot is chosen from the cached format, and any format other than 16
                // bytes uses the 64-byte slot. The chosen padding goes to both the widget and the
                // translator, so the next encoding uses it.
                if (m_rxRsCurrentTraceFormatValue == TraceFormat._16Bytes)
                {
                    // Setup padding
                    m_rxRsPaddingPresenter.SetDbData(m_rxRsPaddingSettings.PaddingFor16Bytes);
                    m_rxRsT50ValueTranslator.Padding = m_rxRsPaddingSettings.PaddingFor16Bytes.Value;
                }
                else
                {
                    // Setup padding
                    m_rxRsPaddingPresenter.SetDbData(m_rxRsPaddingSettings.PaddingFor64Bytes);
                    m_rxRsT50ValueTranslator.Padding = m_rxRsPaddingSettings.PaddingFor64Bytes.Value;
                }

                // Rebuilds the expected trace with the new padding only when the stored message is
                // Editable. Any other state is not rewritten. The write inside
                // OnRxRsExpectedTraceChanged happens only when the encoded text really changes.
                if (m_rxRsTraceState == DataState.Editable)
                {
                    // When we receive a new settings for Rs, we re-adjust the expected trace with it
                    OnRxRsExpectedTraceChanged(m_rxRsCurrentTrace);
                }
            }
        }
        /// <summary>
        /// Runs on each Rs injection update. Order matters: format, message and state are cached
        /// first, then MaxChar and translator format, then padding is replayed, and only then do
        /// the widgets receive the new data.
        /// </summary>
        private void RxRsReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbRsInjectionRx dbTraceRx = (IDbRsInjectionRx)dataModel;

            // Example: if the format changes from 16 to 64 bytes, the 64-byte message becomes
            // current, MaxChar is recomputed for 64 bytes, and the replayed padding handler
            // switches to PaddingFor64Bytes.
            m_rxRsCurrentTraceFormatValue = dbTraceRx.ExpectedTraceFormat.Value;
            m_rxRsCurrentTrace = dbTraceRx.ExpectedTraceMessages[m_rxRsCurrentTraceFormatValue].Value;
            m_rxRsTraceState = dbTraceRx.ExpectedTraceMessages[m_rxRsCurrentTraceFormatValue].State;

            m_rxRsExpectedPresenter.MaxChar =
                T50ValueTranslator<IStringContainerT50>.GetMaxChar(m_rxRsCurrentTraceFormatValue);

            m_rxRsT50ValueTranslator.TraceFormat = m_rxRsCurrentTraceFormatValue;

            // Replays the cached settings so the padding widget and translator follow a format
            // change; when the message is Editable this may also write back a re-padded message.
            RsTraceLabelPaddingSettingsRxReceivedHandler(null, m_rxRsPaddingSettings);

            m_rxRsTimPresenter.SetDbData(dbTraceRx.EnableTim);
            m_rxRsFormatPresenter.SetDbData(dbTraceRx.ExpectedTraceFormat);
            // The expected widget is bound only to the message entry for the current format.
            m_rxRsExpectedPresenter.SetDbData(dbTraceRx.ExpectedTraceMessages[m_rxRsCurrentTraceFormatValue]);
        }
        #endregion

        #region Rx Hop Outter handlers
        // Rx hop trace
        private void OnRxHopTimSelectionChanged(Boolean args)
        {
            // Hop TIM maps to TimMonitoringStatus on the Hop path control, not to EnableTim as for
            // Rs.
            IDbBasePathInjectionRxCtrl control = m_setupModelProvider.HopInjectionRxOperation;
            control.TimMonitoringStatus = args;
        }

        private void OnRxHopFormatSelectionChanged(TraceFormat args)
        {
            IDbBasePathInjectionRxCtrl control = m_setupModelProvider.HopInjectionRxOperation;
            control.ExpectedTraceFormat = args;
        }
        private void OnRxHopExpectedTraceChanged(IStringContainerT50 args)
        {
            // Because we know when our new value is different from the current value
            // and we know that the current value was build using current settings 
            // we will compare the new value with the current value but not taking in account
            // fields that are related to characteristics that are specific to the current settings.
            // The new value will keep the updated specific settings fields's values 
            // and be compared with current value that keep its obsolete settings specific fields's values.
            // Indeed this difference between the two specific fields's values will no alter the comparison result
            // because we ignore specific settings fields's value in the comparison.

            string currentExpectedTrace = m_rxHopCurrentTrace.StringEncoded;

            // Apply Hop trace current padding before sending to the database
            StringContainerT50 newExpectedValue = GetStringContainerT50(args, m_rxHopT50ValueTranslator);

            // Same write rule as Rs: the re-padded encoding is compared with the cached message
            // and written under the cached Hop format only when they differ.
            if (!newExpectedValue.StringEncoded.Equals(currentExpectedTrace))
            {
                IDbBasePathInjectionRxCtrl control = m_setupModelProvider.HopInjectionRxOperation;
                control.SetExpectedTraceMessage(m_rxHopCurrentTraceFormatValue, newExpectedValue);
            }
        }
        private void OnRxHopPaddingSelectionChanged(T50Padding args)
        {
            IDbTracesLabelsPaddingSettingsCtrl control = 
                m_setupModelProvider.HopTraceLabelPaddingSettingsRxOperation;
            // As for Rs, only the 16-byte and 64-byte formats write a padding selection.
            if (m_rxHopCurrentTraceFormatValue == TraceFormat._16Bytes)
            {
                control.SetCurrentPaddingFor16Bytes(args);
            }
            else if (m_rxHopCurrentTraceFormatValue == TraceFormat._64Bytes)
            {
                control.SetCurrentPaddingFor64Bytes(args);
            }
        }
        #endregion

        #region Rx Hop Inner handlers
        /// <summary>
        /// Same flow as the Rs padding handler, applied to the Hop fields; a null model is ignored.
        /// </summary>
        private void HopTraceLabelPaddingSettingsRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            if (dataModel != null)
            {
                m_rxHopPaddingSettings = (IDbTracesLabelsPaddingSettings)dataModel;

                // Any Hop format other than 16 bytes uses the 64-byte padding slot.
                if (m_rxHopCurrentTraceFormatValue == TraceFormat._16Bytes)
                {
                    // Setup padding
                    m_rxHopPaddingPresenter.SetDbData(m_rxHopPaddingSettings.PaddingFor16Bytes);
                    m_rxHopT50ValueTranslator.Padding = m_rxHopPaddingSettings.PaddingFor16Bytes.Value;
                }
                else
                {
                    // Setup padding
                    m_rxHopPaddingPresenter.SetDbData(m_rxHopPaddingSettings.PaddingFor64Bytes);
                    m_rxHopT50ValueTranslator.Padding = m_rxHopPaddingSettings.PaddingFor64Bytes.Value;
                }

                if (m_rxHopTraceState == DataState.Editable)
                {
                    // When we receive a new settings for Hop, we re-adjust the expected trace with it
                    OnRxHopExpectedTraceChanged(m_rxHopCurrentTrace);
                }
            }
        }
        /// <summary>
        /// Same caching and ordering as the Rs handler; afterwards it also fills the Hop PLM enable
        /// and expected path signal label from this model.
        /// </summary>
        private void RxHopReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbBasePathInjectionRx dbTraceRx = (IDbBasePathInjectionRx)dataModel;

            m_rxHopCurrentTraceFormatValue = dbTraceRx.ExpectedTraceFormat.Value;
            m_rxHopCurrentTrace = dbTraceRx.ExpectedTraceMessages[m_rxHopCurrentTraceFormatValue].Value;
            m_rxHopTraceState = dbTraceRx.ExpectedTraceMessages[m_rxHopCurrentTraceFormatValue].State;

            m_rxHopExpectedPresenter.MaxChar =
                T50ValueTranslator<IStringContainerT50>.GetMaxChar(m_rxHopCurrentTraceFormatValue);

            m_rxHopT50ValueTranslator.TraceFormat = m_rxHopCurrentTraceFormatValue;

            // Padding is replayed after the translator's TraceFormat is set, so the slot chosen
            // matches the new format.
            HopTraceLabelPaddingSettingsRxReceivedHandler(null, m_rxHopPaddingSettings);

            m_rxHopTimPresenter.SetDbData(dbTraceRx.TimMonitoringStatus);
            m_rxHopFormatPresenter.SetDbData(dbTraceRx.ExpectedTraceFormat);
            m_rxHopExpectedPresenter.SetDbData(dbTraceRx.ExpectedTraceMessages[m_rxHopCurrentTraceFormatValue]);

            // Plm and label
            m_rxHopPlmLabelPresenter.SetDbData(dbTraceRx.PlmMonitoringStatus);
            m_rxHopOhPresenter.SetDbData(dbTraceRx.ExpectedPathSignalLabel);

        }
        #endregion

        #region Rx Lop Outter handlers
        // Rx lop trace
        private void OnRxLopTimSelectionChanged(Boolean args)
        {
            // Lop TIM writes go to the Tu3 Lop control when LoTypeRx is Tu3 and to the other Lop
            // control otherwise; the two controls have different interfaces but the same property
            // name.
            if (m_traceLabelLayoutParam.LoTypeRx == LoType.Tu3)
            {
                IDbBasePathInjectionRxCtrl control = m_setupModelProvider.Tu3LopInjectionRxOperation;
                control.TimMonitoringStatus = args;
            }
            else
            {
                IDbLpInjectionRxCtrl control = m_setupModelProvider.LopInjectionRxOperation;
                control.TimMonitoringStatus = args;
            }
        }
        private void OnRxLopFormatSelectionChanged(TraceFormat args)
        {
            // Same Tu3 split for the expected trace format.
            if (m_traceLabelLayoutParam.LoTypeRx == LoType.Tu3)
            {
                IDbBasePathInjectionRxCtrl control = m_setupModelProvider.Tu3LopInjectionRxOperation;
                control.ExpectedTraceFormat = args;
            }
            else
            {
                IDbLpInjectionRxCtrl control = m_setupModelProvider.LopInjectionRxOperation;
                control.ExpectedTraceFormat = args;
            }
        }
        /// <summary>
        /// Same compare-then-write rule as the Rs and Hop traces, using the Lop translator's
        /// padding character and the cached Lop format.
        /// </summary>
        private void OnRxLopExpectedTraceChanged(IStringContainerT50 args)
        {
            string currentExpectedTrace = m_rxLopCurrentTrace.StringEncoded;
            StringContainerT50 newExpectedValue = GetStringContainerT50(args, m_rxLopT50ValueTranslator);

            if (!newExpectedValue.StringEncoded.Equals(currentExpectedTrace))
            {
                // The target control follows LoTypeRx, matching the model type cast in
                // RxLopReceivedHandler.
                if (m_traceLabelLayoutParam.LoTypeRx == LoType.Tu3)
                {
                    IDbBasePathInjectionRxCtrl control = m_setupModelProvider.Tu3LopInjectionRxOperation;
                    control.SetExpectedTraceMessage(m_rxLopCurrentTraceFormatValue, newExpectedValue);
                }
                else
                {
                    IDbLpInjectionRxCtrl control = m_setupModelProvider.LopInjectionRxOperation;
                    control.SetExpectedTraceMessage(m_rxLopCurrentTraceFormatValue, newExpectedValue);
                }
            }
        }
        private void OnRxLopPaddingSelectionChanged(T50Padding args)
        {
            IDbTracesLabelsPaddingSettingsCtrl control =
                m_setupModelProvider.LopTraceLabelPaddingSettingsRxOperation;

            // Only the 16-byte and 64-byte formats write a padding selection.
            if (m_rxLopCurrentTraceFormatValue == TraceFormat._16Bytes)
            {
                control.SetCurrentPaddingFor16Bytes(args);
            }
            else if (m_rxLopCurrentTraceFormatValue == TraceFormat._64Bytes)
            {
                control.SetCurrentPaddingFor64Bytes(args);
            }
        }
        #endregion

        #region Rx Lop Inner handlers
        /// <summary>
        /// Delivered only after EvaluateModelConnections subscribes to Lop padding settings, which
        /// happens when the setup model reports Lop present.
        /// </summary>
        private void LopTraceLabelPaddingSettingsRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            if (dataModel != null)
            {
                m_rxLopPaddingSettings = (IDbTracesLabelsPaddingSettings)dataModel;

                // Any Lop format other than 16 bytes uses the 64-byte padding slot.
                if (m_rxLopCurrentTraceFormatValue == TraceFormat._16Bytes)
                {
                    // Setup padding
                    m_rxLopPaddingPresenter.SetDbData(m_rxLopPaddingSettings.PaddingFor16Bytes);
                    m_rxLopT50ValueTranslator.Padding = m_rxLopPaddingSettings.PaddingFor16Bytes.Value;
                }
                else
                {
                    // Setup padding
                    m_rxLopPaddingPresenter.SetDbData(m_rxLopPaddingSettings.PaddingFor64Bytes);
                    m_rxLopT50ValueTranslator.Padding = m_rxLopPaddingSettings.PaddingFor64Bytes.Value;
                }

                if (m_rxLopTraceState == DataState.Editable)
                {
                    // When we receive a new settings for Lop, we re-adjust the expected trace with it
                    OnRxLopExpectedTraceChanged(m_rxLopCurrentTrace);
                }
            }
        }
        /// <summary>
        /// The Lop model is cast according to LoTypeRx: a path injection model for Tu3, an Lp
        /// injection model otherwise. Both are read into shared locals so the caching, padding
        /// replay and widget updates below are written once.
        /// </summary>
        private void RxLopReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbDataState timMonitoringStatus;
            IDbDataState traceFormatExpected;
            IDbDataState tracesMessageExpected;
            IDbDataState plmMonitoringStatus;
            IStringContainerT50 currentTrace;

            if (m_traceLabelLayoutParam.LoTypeRx == LoType.Tu3)
            {
                IDbBasePathInjectionRx dbTraceRx = (IDbBasePathInjectionRx)dataModel;

                m_rxLopCurrentTraceFormatValue = dbTraceRx.ExpectedTraceFormat.Value;
                timMonitoringStatus = dbTraceRx.TimMonitoringStatus;
                traceFormatExpected = dbTraceRx.ExpectedTraceFormat;
                tracesMessageExpected = dbTraceRx.ExpectedTraceMessages[m_rxLopCurrentTraceFormatValue];
                plmMonitoringStatus = dbTraceRx.PlmMonitoringStatus;

                currentTrace = dbTraceRx.ExpectedTraceMessages[m_rxLopCurrentTraceFormatValue].Value;

                // Plm and label
                m_rxTu3LopOhPresenter.SetDbData(dbTraceRx.ExpectedPathSignalLabel);
            }
            else
            {
                // The non-Tu3 label goes to the VtSignalLabel presenter, the only Lop label
                // presenter created for this case.
                IDbLpInjectionRx dbTraceRx = (IDbLpInjectionRx)dataModel;

                m_rxLopCurrentTraceFormatValue = dbTraceRx.ExpectedTraceFormat.Value;
                timMonitoringStatus = dbTraceRx.TimMonitoringStatus;
                traceFormatExpected = dbTraceRx.ExpectedTraceFormat;
                tracesMessageExpected = dbTraceRx.ExpectedTraceMessages[m_rxLopCurrentTraceFormatValue];
                plmMonitoringStatus = dbTraceRx.PlmMonitoringStatus;

                currentTrace = dbTraceRx.ExpectedTraceMessages[m_rxLopCurrentTraceFormatValue].Value;

                // Plm and label
                m_rxLopOhPresenter.SetDbData(dbTraceRx.ExpectedPathSignalLabel);
            }

            m_rxLopCurrentTrace = currentTrace;
            // The Editable check in the padding handler uses the state of the message for the current
            // format only.
            m_rxLopTraceState = tracesMessageExpected.State;

            m_rxLopExpectedPresenter.MaxChar =
                T50ValueTranslator<IStringContainerT50>.GetMaxChar(m_rxLopCurrentTraceFormatValue);

            m_rxLopT50ValueTranslator.TraceFormat = m_rxLopCurrentTraceFormatValue;

            // As for Rs and Hop, padding is replayed after the translator's format is updated and
            // before the widgets receive the new data.
            LopTraceLabelPaddingSettingsRxReceivedHandler(null, m_rxLopPaddingSettings);

            m_rxLopTimPresenter.SetDbData(timMonitoringStatus);
            m_rxLopFormatPresenter.SetDbData(traceFormatExpected);
            m_rxLopExpectedPresenter.SetDbData(tracesMessageExpected);
            m_rxLopPlmLabelPresenter.SetDbData(plmMonitoringStatus);
        }
        #endregion

        #region Rx Hop PLM and Label Outer handlers
        private void OnRxHopLabelExpectedSelectionChanged(PathSignalLabel args)
        {
            // Writes the chosen expected path signal label to the Hop path control.
            IDbBasePathInjectionRxCtrl control = m_setupModelProvider.HopInjectionRxOperation;
            control.ExpectedPathSignalLabel = args;
        }
        private void OnRxHopPlmLabelSelectionChanged(Boolean args)
        {
            // PLM monitoring for Hop is written to the same Hop path control as the trace
            // settings.
            IDbBasePathInjectionRxCtrl control = m_setupModelProvider.HopInjectionRxOperation;
            control.PlmMonitoringStatus = args;
        }
        #endregion

        #region Rx Lop PLM and Label Outer handlers
        private void OnRxLopPlmLabelSelectionChanged(Boolean args)
        {
            // Same Tu3 split as the other Lop callbacks.
            if (m_traceLabelLayoutParam.LoTypeRx == LoType.Tu3)
            {
                IDbBasePathInjectionRxCtrl control = m_setupModelProvider.Tu3LopInjectionRxOperation;
                control.PlmMonitoringStatus = args;
            }
            else
            {
                IDbLpInjectionRxCtrl control = m_setupModelProvider.LopInjectionRxOperation;
                control.PlmMonitoringStatus = args;
            }
        }
        private void OnRxLopLabelExpectedSelectionChanged(VtSignalLabel args)
        {
            // Only the non-Tu3 branch writes. With Tu3 this VtSignalLabel presenter is not created
            // during registration, so the empty branch has nothing to handle.
            if (m_traceLabelLayoutParam.LoTypeRx == LoType.Tu3)
            {
                // Nothing to do since this event is set when the TU-3 path is determined
            }
            else
            {
                IDbLpInjectionRxCtrl control = m_setupModelProvider.LopInjectionRxOperation;
                control.ExpectedPathSignalLabel = args;
            }
        }
        private void OnRxTu3LopLabelExpectedSelectionChanged(PathSignalLabel args)
        {
            // Mirror of the VtSignalLabel callback: only the Tu3 branch writes, sending a
            // PathSignalLabel to the Tu3 Lop control.
            if (m_traceLabelLayoutParam.LoTypeRx == LoType.Tu3)
            {
                IDbBasePathInjectionRxCtrl control = m_setupModelProvider.Tu3LopInjectionRxOperation;
                control.ExpectedPathSignalLabel = args;
            }
            else
            {
                // Nothing to do since this event set when the LO path is determined
            }
        }
        #endregion

        #region Rx Hop TCM Outer handlers
        private void OnRxTcmEnableHopSelectionChanged(Boolean args)
        {
            // The Hop TCM TIM alarm enable goes to MonitoringAlarmTim on the Hop TCM control.
            IDbTcmInjectionRxCtrl control = m_setupModelProvider.HopTcmInjectionRxOperation;
            control.MonitoringAlarmTim = args;
        }

        private void OnRxTcmHopChanged(IStringContainerT50 args)
        {
            // Re-pads the APID through GetApidContainer and writes it only when its encoding
            // differs from the cached APID; unlike traces, no format is passed with the write.
            string currentExpectedTrace = m_rxTcmHopCurrentApid.StringEncoded;
            ApidContainer newExpectedValue = GetApidContainer(args, m_rxTcmHopSonetSdhApidValueTranslator);

            if (!newExpectedValue.StringEncoded.Equals(currentExpectedTrace))
            {
                IDbTcmInjectionRxCtrl control = m_setupModelProvider.HopTcmInjectionRxOperation;
                control.ExpectedApid = newExpectedValue;
            }
        }

        private void OnRxTcmHopPaddingSelectionChanged(T50Padding args)
        {
            IDbTracesLabelsPaddingSettingsCtrl control =
                m_setupModelProvider.HopTcmTraceLabelPaddingSettingsRxOperation;
            // TCM padding always uses the 16-byte slot, whatever the trace formats are.
            control.SetCurrentPaddingFor16Bytes(args);
        }
        #endregion

        #region Rx Hop TCM Inner handlers
        /// <summary>
        /// Same pattern as the trace padding handlers but with only the 16-byte slot; the cached
        /// APID is re-encoded only when its state is Editable.
        /// </summary>
        private void HopTcmTraceLabelPaddingSettingsRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            if (dataModel != null)
            {
                m_rxTcmHopPaddingSettings = (IDbTracesLabelsPaddingSettings)dataModel;

                // Setup padding
                m_rxTcmHopPaddingPresenter.SetDbData(m_rxTcmHopPaddingSettings.PaddingFor16Bytes);
                m_rxTcmHopSonetSdhApidValueTranslator.Padding = m_rxTcmHopPaddingSettings.PaddingFor16Bytes.Value;

                if (m_rxTcmHopTraceState == DataState.Editable)
                {
                    // When we receive a new settings for Hop TCM, we re-adjust the expected APID with it
                    OnRxTcmHopChanged(m_rxTcmHopCurrentApid);
                }
            }
        }

        /// <summary>
        /// Delivered only while Hop TCM models are connected. The APID and its state are cached
        /// before padding is replayed, so the Editable check sees the state from this update.
        /// </summary>
        private void RxTcmHopReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbTcmInjectionRx dbData = (IDbTcmInjectionRx)dataModel;

            m_rxTcmHopCurrentApid = dbData.ExpectedApid.Value;
            m_rxTcmHopTraceState = dbData.ExpectedApid.State;

            HopTcmTraceLabelPaddingSettingsRxReceivedHandler(null, m_rxTcmHopPaddingSettings);

            m_rxTcmHopPresenter.SetDbData(dbData.ExpectedApid);
            m_rxTcmHopAlarmTimPresenter.SetDbData(dbData.MonitoringAlarmTim);
        }
        #endregion

        #region Rx Lop TCM Outer handlers
        private void OnRxTcmEnableLopSelectionChanged(Boolean args)
        {
            // Writes the Lop TCM TIM alarm enable to the Lop TCM control.
            IDbTcmInjectionRxCtrl control = m_setupModelProvider.LopTcmInjectionRxOperation;
            control.MonitoringAlarmTim = args;
        }

        private void OnRxTcmLopPaddingSelectionChanged(T50Padding args)
        {
            IDbTracesLabelsPaddingSettingsCtrl control =
                m_setupModelProvider.LopTcmTraceLabelPaddingSettingsRxOperation;
            // Uses the 16-byte slot only, as for Hop TCM.
            control.SetCurrentPaddingFor16Bytes(args);
        }
        private void OnRxTcmLopChanged(IStringContainerT50 args)
        {
            string currentExpectedTrace = m_rxTcmLopCurrentApid.StringEncoded;
            // Same compare-then-write rule as Hop TCM, using the Lop TCM translator and cached
            // APID.
            ApidContainer newExpectedValue = GetApidContainer(args, m_rxTcmLopSonetSdhApidValueTranslator);

            if (!newExpectedValue.StringEncoded.Equals(currentExpectedTrace))
            {
                IDbTcmInjectionRxCtrl control = m_setupModelProvider.LopTcmInjectionRxOperation;
                control.ExpectedApid = newExpectedValue;
            }
        }
        #endregion

        #region Rx Lop TCM Inner handlers
        /// <summary>
        /// Mirrors the Hop TCM padding handler for the Lop TCM fields.
        /// </summary>
        private void LopTcmTraceLabelPaddingSettingsRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            if (dataModel != null)
            {
                m_rxTcmLopPaddingSettings = (IDbTracesLabelsPaddingSettings)dataModel;

                // Setup padding
                m_rxTcmLopPaddingPresenter.SetDbData(m_rxTcmLopPaddingSettings.PaddingFor16Bytes);
                m_rxTcmLopSonetSdhApidValueTranslator.Padding = m_rxTcmLopPaddingSettings.PaddingFor16Bytes.Value;

                if (m_rxTcmLopTraceState == DataState.Editable)
                {
                    // When we receive a new settings for Lop TCM, we re-adjust the expected APID with it
                    OnRxTcmLopChanged(m_rxTcmLopCurrentApid);
                }
            }
        }
        /// <summary>
        /// Mirrors RxTcmHopReceivedHandler; delivered only while Lop TCM models are connected.
        /// </summary>
        private void RxTcmLopReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbTcmInjectionRx dbData = (IDbTcmInjectionRx)dataModel;

            m_rxTcmLopCurrentApid = dbData.ExpectedApid.Value;
            m_rxTcmLopTraceState = dbData.ExpectedApid.State;

            LopTcmTraceLabelPaddingSettingsRxReceivedHandler(null, m_rxTcmLopPaddingSettings);

            m_rxTcmLopPresenter.SetDbData(dbData.ExpectedApid);
            m_rxTcmLopAlarmTimPresenter.SetDbData(dbData.MonitoringAlarmTim);
        }
        #endregion

        #region TCM Configuration and Shared Setup Handlers
        /// <summary>
        /// Only the state of the Lo field is used; it becomes m_lopPresent, then subscriptions and
        /// visibility are re-evaluated.
        /// </summary>
        private void SonetSdhSetupRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbSonetSdhSetup dbData = (IDbSonetSdhSetup)dataModel;

            m_lopPresent = LopPresent(dbData.Lo);

            EvaluateModelConnections();
        }

        /// <summary>
        /// Each Hop TCM configuration update re-runs the evaluation even when TcmEnable is
        /// unchanged; in that case only the visibility call has an effect.
        /// </summary>
        private void HopTcmConfigurationRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbTcmConfigurationCoupled dbData = (IDbTcmConfigurationCoupled)dataModel;
            m_hopTcmEnable = dbData.TcmEnable.Value;

            EvaluateModelConnections();
        }

        /// <summary>
        /// Same as the Hop handler, for the Lop TCM enable flag.
        /// </summary>
        private void LopTcmConfigurationRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbTcmConfigurationCoupled dbData = (IDbTcmConfigurationCoupled)dataModel;
            m_lopTcmEnable = dbData.TcmEnable.Value;

            EvaluateModelConnections();
        }
        #endregion

        #region Helper methods
        /// <summary>
        /// Wraps the input in a StringT50Util using the translator's current padding character and
        /// returns its container. Because callers compare its StringEncoded with the cached
        /// message, a padding change alone can make the two differ and trigger a write.
        /// </summary>
        private static StringContainerT50 GetStringContainerT50(IStringContainerT50 args,
            T50ValueTranslator<IStringContainerT50> t50Translator)
        {
            char paddingChar = t50Translator.GetPaddingChar();
            StringT50Util t50Util = new StringT50Util(args) { PaddingCharacter = paddingChar };
            StringContainerT50 newExpectedValue = t50Util.StringContainerT50;
            return newExpectedValue;
        }
        /// <summary>
        /// For APIDs, the padded input is first reduced to its unpadded text and then rebuilt as an
        /// ApidContainer with the same padding character.
        /// </summary>
        private static ApidContainer GetApidContainer(IStringContainerT50 args,
            T50ValueTranslator<IApidContainer> t50Translator)
        {
            char paddingChar = t50Translator.GetPaddingChar();
            StringT50Util t50Util = new StringT50Util(args) { PaddingCharacter = paddingChar };

            ApidContainerUtil apidContainerUtil = new ApidContainerUtil(t50Util.UnpaddedString, paddingChar);
            ApidContainer newExpectedValue = apidContainerUtil.ApidContainer;
            return newExpectedValue;
        }
        /// <summary>
        /// Keeps three subscription groups (Hop TCM, Lop, Lop TCM) in step with their flags. A
        /// group is added on a false-to-true change and removed on true-to-false. For example, a Lo
        /// state of Editable with nothing connected adds the Lop injection and padding settings and
        /// sets m_lopModelsConnected; a later absent state removes both. Changes are applied once
        /// at the end, and visibility is updated on every call.
        /// </summary>
        private void EvaluateModelConnections()
        {
            Boolean anyModelChanged = false;

            #region Hop TCM
            if (m_hopTcmEnable && !m_tcmModelsConnected)
            {
                // Register only the presenter Hop TCM models

                ModelDistributionOrder.Add(Distribution.Of(m_setupModelProvider.HopTcmInjectionRxID)
                .To(RxTcmHopReceivedHandler)
                .At(DeliveryRate.Instant));

                ModelDistributionOrder.Add(Distribution.Of(m_setupModelProvider.HopTcmTraceLabelPaddingSettingsRxID)
                .To(HopTcmTraceLabelPaddingSettingsRxReceivedHandler)
                .At(DeliveryRate.Instant));

                // This flag keeps the same distributions from being added twice when the
                // configuration handler fires again.
                m_tcmModelsConnected = true;
                anyModelChanged = true;
            }
            else if (!m_hopTcmEnable && m_tcmModelsConnected)
            {
                // The flag is cleared and both distributions are removed by model ID.
                m_tcmModelsConnected = false;

                ModelDistributionOrder.Remove(m_setupModelProvider.HopTcmInjectionRxID);
                ModelDistributionOrder.Remove(m_setupModelProvider.HopTcmTraceLabelPaddingSettingsRxID);

                anyModelChanged = true;
            }
            #endregion

            #region Lop
            if (m_lopPresent && !m_lopModelsConnected)
            {
                // Register only the presenter Lop models
                ModelDistributionOrder.Add(Distribution.Of(m_setupModelProvider.LopInjectionRxID)
                .To(RxLopReceivedHandler)
                .At(DeliveryRate.Instant));

                ModelDistributionOrder.Add(Distribution.Of(m_setupModelProvider.LopTraceLabelPaddingSettingsRxID)
                .To(LopTraceLabelPaddingSettingsRxReceivedHandler)
                .At(DeliveryRate.Instant));

                m_lopModelsConnected = true;
                anyModelChanged = true;
            }
            else if (!m_lopPresent && m_lopModelsConnected)
            {
                m_lopModelsConnected = false;

                ModelDistributionOrder.Remove(m_setupModelProvider.LopInjectionRxID);
                ModelDistributionOrder.Remove(m_setupModelProvider.LopTraceLabelPaddingSettingsRxID);
                anyModelChanged = true;
            }

            #endregion

            #region Lop TCM
            if (m_lopTcmEnable && !m_lopTcmModelsConnected)
            {
                // This inject case cannot occur when Lop is disable

                ModelDistributionOrder.Add(Distribution.Of(m_setupModelProvider.LopTcmInjectionRxID)
                .To(RxTcmLopReceivedHandler)
                .At(DeliveryRate.Instant));

                ModelDistributionOrder.Add(Distribution.Of(m_setupModelProvider.LopTcmTraceLabelPaddingSettingsRxID)
                .To(LopTcmTraceLabelPaddingSettingsRxReceivedHandler)
                .At(DeliveryRate.Instant));

                m_lopTcmModelsConnected = true;
                anyModelChanged = true;
            }
            else if (!m_lopTcmEnable && m_lopTcmModelsConnected)
            {
                m_lopTcmModelsConnected = false;

                ModelDistributionOrder.Remove(m_setupModelProvider.LopTcmInjectionRxID);
                ModelDistributionOrder.Remove(m_setupModelProvider.LopTcmTraceLabelPaddingSettingsRxID);

                anyModelChanged = true;
            }
            #endregion

            // Additions and removals queued above take effect through a single
            // ApplyOrderModifications call, made only when at least one group changed.
            if (anyModelChanged)
                ModelDistributionOrder.ApplyOrderModifications();


            // Setup the widget visibility
            m_setupView.SetupLopAndTcmControls(m_lopPresent, m_hopTcmEnable, m_lopTcmEnable);
        }
        /// <summary>
        /// Lower order counts as present only when its type data is Editable or Readonly. Every other
        /// state means absent.
        /// </summary>
        private static Boolean LopPresent(IDbData<LoType> loType)
        {
            Boolean lopPresent = false;
            // Only the data state is inspected, not the LoType value itself.
            switch (loType.State)
            {
                case DataState.Editable:
                case DataState.Readonly:
                    lopPresent = true;
                    break;
            }
            return lopPresent;
        }

        /// <summary>
        /// Setup the view string labels according to Lo Mode, Lo type and Sonet Sdh mode.
        /// </summary> 
        private void SetupStringLabels()
        {
            // Titles shared by both modes are set first, then the mode-specific level names.
            LoadTitleStrings();

            switch (m_traceLabelLayoutParam.SonetSdhModeRx)
            {
                case SonetSdhMode.Sonet:
                    LoadSonetStringsRx();
                    break;

                case SonetSdhMode.Sdh:
                    LoadSdhStringsRx();
                    break;

                default:
                    // Any mode other than Sonet or Sdh stops the view connection with this
                    // exception.
                    throw new NotSupportedException("TraceLabelRxSetupPresenter is not implementing the mode:<" +
                                                    m_traceLabelLayoutParam.SonetSdhModeRx + "> on Rx.");
            }

        }

        /// <summary>
        /// Setup the view title string generic to both modes, SDH or Sonet
        /// For the Rx part.
        /// </summary> 
        private void LoadTitleStrings()
        {
            // The Expected and Padding resources are reused across the trace, label and TCM
            // sections.
            m_setupView.TracesStringLabel.Text = LanguageResources.Traces;
            m_setupView.TracesExpectedStringLabel.Text = LanguageResources.Expected;
            m_setupView.RxFormatStringLabel.Text = LanguageResources.Format;
            m_setupView.RxPaddingStringLabel.Text = LanguageResources.Padding;

            m_setupView.LabelsStringLabel.Text = LanguageResources.Labels;
            m_setupView.LabelsExpectedStringLabel.Text = LanguageResources.Expected;

            m_setupView.TcmStringLabel.Text = LanguageResources.TCMAPI;
            m_setupView.TcmExpectedStringLabel.Text = LanguageResources.Expected;
            m_setupView.TcmPaddingExpectedStringLabel.Text = LanguageResources.Padding;
        }

        /// <summary>
        /// Setup the view string labels associated to Sdh mode.
        /// For the Rx part.
        /// </summary> 
        private void LoadSdhStringsRx()
        {
            // In SDH mode, Tu3 selects alternate Lop, Lop label and Lop TCM strings; the Rs and
            // Hop strings stay the same either way.
            Boolean tu3Enable = m_traceLabelLayoutParam.LoTypeRx == LoType.Tu3;

            m_setupView.RxRsStringLabel.Text = LanguageResources.SdhRxRs;
            m_setupView.RxHopStringLabel.Text = LanguageResources.SdhRxHop;
            m_setupView.RxLopStringLabel.Text = tu3Enable ? LanguageResources.SdhRxLopTu3 : LanguageResources.SdhRxLop;

            m_setupView.RxHopOhStringLabel.Text = LanguageResources.SdhRxHopLabel;
            m_setupView.RxLopOhStringLabel.Text = tu3Enable ? LanguageResources.SdhRxLopLabelTu3 : LanguageResources.SdhRxLopLabel;

            m_setupView.RxTcmHopStringLabel.Text = LanguageResources.SdhRxTcmHop;
            m_setupView.RxTcmLopStringLabel.Text = tu3Enable ? LanguageResources.SdhRxTcmLopTu3 : LanguageResources.SdhRxTcmLop;
        }

        /// <summary>
        /// Setup the view string labels associated to Sonet mode.
        /// For the Rx part.
        /// </summary> 
        private void LoadSonetStringsRx()
        {
            // Sonet mode uses a single set of Lop strings regardless of LoTypeRx.
            m_setupView.RxRsStringLabel.Text = LanguageResources.SonetRxRs;
            m_setupView.RxHopStringLabel.Text = LanguageResources.SonetRxHop;
            m_setupView.RxLopStringLabel.Text = LanguageResources.SonetRxLop;

            m_setupView.RxHopOhStringLabel.Text = LanguageResources.SonetRxHopLabel;
            m_setupView.RxLopOhStringLabel.Text = LanguageResources.SonetRxLopLabel;

            m_setupView.RxTcmHopStringLabel.Text = LanguageResources.SonetRxTcmHop;
            m_setupView.RxTcmLopStringLabel.Text = LanguageResources.SonetRxTcmLop;
        }
        #endregion
    }
}
