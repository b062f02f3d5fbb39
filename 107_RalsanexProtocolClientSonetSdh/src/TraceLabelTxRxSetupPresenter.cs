/*
 * Keeps the trace, signal label and TCM access point identifier (APID) settings of a SONET/SDH
 * transmitter and receiver in step between the view and database models. Item presenters built in
 * OnRegisterViewItemPresenter send user edits to callbacks that write through the model provider's
 * operation objects. Model distributions deliver database objects to handlers that cache format,
 * trace, state and padding, then refresh the controls. Trace and padding arrive on separate
 * models, so each side's handler replays the other with its cached value. EvaluateModelConnections
 * adds or drops the LOP and TCM models as the setup and TCM configuration models change.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Presenter for one trace and label setup view. It relies on the base class for
    /// ViewItemPresenterFactory, RegisterViewItemPresenter and ModelDistributionOrder. It also
    /// needs the model provider to implement both ITraceLabelTxSetupModelProvider and
    /// ITraceLabelRxSetupModelProvider, because many calls cast it to those interfaces, and a cast
    /// to an interface the object does not implement throws InvalidCastException.
    /// </summary>
    internal sealed class TraceLabelTxRxSetupPresenter : DbModelApplicationViewPresenter
    {
        // Private const
        private const int EVALUATEMODELCONNECTIONS_IS_CALLED = 2;

        // Private readonly
        private readonly ITraceLabelTxRxSetupView m_setupView;
        /// <summary>
        /// Source of the operation objects that every user-edit callback writes through, and of the
        /// model IDs subscribed in OnApplicationConnectModels and EvaluateModelConnections. The
        /// view field above supplies every view item wired here and receives
        /// SetupLopAndTcmControls.
        /// </summary>
        private readonly ITraceLabelTxRxSetupModelProvider m_setupModelProvider;

        /// <summary>
        /// Transmit item presenters, one triple per layer (RS, HOP, LOP): a format list, a
        /// generated-trace text box and a padding list. In OnRegisterViewItemPresenter each text
        /// presenter is linked to the padding list of its triple.
        /// </summary>
        private IDbDataValidListViewItemPresenter<TraceFormat > m_txRsFormatPresenter;
        private IDbDataT50ValueTextViewItemPresenter m_txRsGeneratedPresenter;
        private IDbDataValidListViewItemPresenter<T50Padding> m_txRsPaddingPresenter;
        private IDbDataValidListViewItemPresenter<TraceFormat > m_txHopFormatPresenter;
        private IDbDataT50ValueTextViewItemPresenter m_txHopGeneratedPresenter;
        private IDbDataValidListViewItemPresenter<T50Padding> m_txHopPaddingPresenter;
        private IDbDataValidListViewItemPresenter<TraceFormat> m_txLopFormatPresenter;
        private IDbDataT50ValueTextViewItemPresenter m_txLopGeneratedPresenter;
        private IDbDataValidListViewItemPresenter<T50Padding> m_txLopPaddingPresenter;

        /// <summary>
        /// Receive item presenters per layer (RS, HOP, LOP): a TIM check box, an expected-format
        /// list, the expected trace text box and its padding list.
        /// </summary>
        private IDbDataBoolBooleanViewItemPresenter m_rxRsTimPresenter;
        private IDbDataValidListViewItemPresenter<TraceFormat > m_rxRsFormatPresenter;
        private IDbDataT50ValueTextViewItemPresenter m_rxRsExpectedPresenter;
        private IDbDataValidListViewItemPresenter<T50Padding> m_rxRsPaddingPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_rxHopTimPresenter;
        private IDbDataValidListViewItemPresenter<TraceFormat> m_rxHopFormatPresenter;
        private IDbDataT50ValueTextViewItemPresenter m_rxHopExpectedPresenter;
        private IDbDataValidListViewItemPresenter<T50Padding> m_rxHopPaddingPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_rxLopTimPresenter;
        private IDbDataValidListViewItemPresenter<TraceFormat > m_rxLopFormatPresenter;
        private IDbDataT50ValueTextViewItemPresenter m_rxLopExpectedPresenter;
        private IDbDataValidListViewItemPresenter<T50Padding > m_rxLopPaddingPresenter;

        /// <summary>
        /// Transmit signal label lists. The HOP list always exists. For the LOP, only one of
        /// m_txLopOhPresenter (VtSignalLabel values) and m_txTu3LopOhPresenter (PathSignalLabel
        /// values) is created, chosen by whether LoTypeTx is Tu3; the other stays null. Both bind
        /// the same TxLopOh view item.
        /// </summary>
        private IDbDataValidListViewItemPresenter<PathSignalLabel> m_txHopOhPresenter;
        private IDbDataValidListViewItemPresenter<VtSignalLabel> m_txLopOhPresenter;
        private IDbDataValidListViewItemPresenter<PathSignalLabel> m_txTu3LopOhPresenter;


        /// <summary>
        /// Receive expected signal label lists and PLM monitoring boxes. m_rxLopOhPresenter and
        /// m_rxTu3LopOhPresenter are alternatives picked by LoTypeRx, and both bind the
        /// RxLopExpectedLabel view item.
        /// </summary>
        private IDbDataBoolBooleanViewItemPresenter m_rxHopPlmLabelPresenter;
        private IDbDataValidListViewItemPresenter<PathSignalLabel> m_rxHopOhPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_rxLopPlmLabelPresenter;
        private IDbDataValidListViewItemPresenter<VtSignalLabel> m_rxLopOhPresenter;
        private IDbDataValidListViewItemPresenter<PathSignalLabel> m_rxTu3LopOhPresenter;

        // Private
        private bool m_lopPresent;
        /// <summary>
        /// Flags taken from incoming models. m_lopPresent, declared just above, comes from the
        /// state of the setup's Lo field, and the two TCM enables come from their configuration
        /// models. EvaluateModelConnections compares these flags with the connected flags below to
        /// decide what to subscribe or drop.
        /// </summary>
        private bool m_hopTcmEnabled;
        private bool m_lopTcmEnabled;
        /// <summary>
        /// True while the matching group of distributions is in ModelDistributionOrder;
        /// m_tcmModelsConnected covers the HOP TCM group. These flags make EvaluateModelConnections
        /// idempotent: a repeated enable adds nothing, and a group is removed only if it was added.
        /// </summary>
        private bool m_lopModelsConnected;
        private bool m_tcmModelsConnected;
        private bool m_lopTcmModelsConnected;
        /// <summary>
        /// Set to 1 just before m_setupView.SetupLopAndTcmControls and back to 0 right after.
        /// Within this class it is therefore non-zero only while that view call runs.
        /// </summary>
        private int m_callSetupLopControls;

        /// <summary>
        /// Trace format of each layer's latest model, cached by the Tx and Rx received handlers. It
        /// selects which entry of TraceMessages or ExpectedTraceMessages is shown, whether the
        /// 16-byte or 64-byte padding applies, and the format passed with each trace write.
        /// </summary>
        private TraceFormat m_txRsCurrentTraceFormatValue;
        private TraceFormat m_txHopCurrentTraceFormatValue;
        private TraceFormat m_txLopCurrentTraceFormatValue;
        private TraceFormat m_rxRsCurrentTraceFormatValue;
        private TraceFormat m_rxHopCurrentTraceFormatValue;
        private TraceFormat m_rxLopCurrentTraceFormatValue;

        /// <summary>
        /// APID presenters for TCM: a text box and its padding list on each side, plus an alarm TIM
        /// enable box on receive. Their MaxChar is fixed at registration from
        /// SonetSdhApidValueTranslator.MaxChar and never follows a trace format.
        /// </summary>
        private IDbDataT50ValueTextViewItemPresenter m_txTcmHopPresenter;
        private IDbDataT50ValueTextViewItemPresenter m_txTcmLopPresenter;
        private IDbDataValidListViewItemPresenter<T50Padding> m_txTcmHopPaddingPresenter;
        private IDbDataValidListViewItemPresenter<T50Padding> m_txTcmLopPaddingPresenter;

        private IDbDataT50ValueTextViewItemPresenter m_rxTcmHopPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_rxTcmHopAlarmTimPresenter;
        private IDbDataT50ValueTextViewItemPresenter m_rxTcmLopPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_rxTcmLopAlarmTimPresenter;
        private IDbDataValidListViewItemPresenter<T50Padding> m_rxTcmHopPaddingPresenter;
        private IDbDataValidListViewItemPresenter<T50Padding> m_rxTcmLopPaddingPresenter;

        /// <summary>
        /// Layout parameters fixed for the life of this presenter. SonetSdhModeTx and
        /// SonetSdhModeRx choose the caption strings and signal label lists. LoTypeTx and LoTypeRx
        /// choose between the TU3 and non-TU3 LOP models, operations and presenters.
        /// </summary>
        private ITraceLabelTxRxLayoutParam m_traceLabelLayoutParam;

        /// <summary>
        /// One translator per trace text box, given to its presenter at creation and kept here. The
        /// received handlers update its TraceFormat and Padding. GetStringContainerT50 reads its
        /// padding character when an edit is written back.
        /// </summary>
        private SonetSdhT50ValueTranslator m_txRsT50ValueTranslator;
        private SonetSdhT50ValueTranslator m_txHopT50ValueTranslator;
        private SonetSdhT50ValueTranslator m_txLopT50ValueTranslator;
        private SonetSdhT50ValueTranslator m_rxRsT50ValueTranslator;
        private SonetSdhT50ValueTranslator m_rxHopT50ValueTranslator;
        private SonetSdhT50ValueTranslator m_rxLopT50ValueTranslator;

        /// <summary>
        /// Same role as the trace translators, but for the four APID boxes. Only their Padding is
        /// updated, always from the 16-byte padding setting.
        /// </summary>
        private SonetSdhApidValueTranslator m_txTcmHopSonetSdhApidValueTranslator;
        private SonetSdhApidValueTranslator m_txTcmLopSonetSdhApidValueTranslator;
        private SonetSdhApidValueTranslator m_rxTcmHopSonetSdhApidValueTranslator;
        private SonetSdhApidValueTranslator m_rxTcmLopSonetSdhApidValueTranslator;


        /// <summary>
        /// Last trace received for each layer, in that layer's current format. The edit callbacks
        /// compare a new encoded string with it and skip the model write when the two are equal.
        /// The padding handlers replay it through those callbacks.
        /// </summary>
        private IStringContainerT50 m_txRsCurrentTrace;
        private IStringContainerT50 m_txHopCurrentTrace;
        private IStringContainerT50 m_txLopCurrentTrace;
        private IStringContainerT50 m_rxRsCurrentTrace;
        private IStringContainerT50 m_rxHopCurrentTrace;
        private IStringContainerT50 m_rxLopCurrentTrace;

        /// <summary>
        /// Last APID received for each TCM box, used for the same compare-and-skip and replay as
        /// the cached traces.
        /// </summary>
        private IStringContainerT50 m_txTcmHopCurrentApid;
        private IStringContainerT50 m_txTcmLopCurrentApid;
        private IStringContainerT50 m_rxTcmHopCurrentApid;
        private IStringContainerT50 m_rxTcmLopCurrentApid;

        /// <summary>
        /// For each box, the data state of the current trace and the last padding settings model.
        /// The state gates the replay in the padding handlers, which runs only when it is Editable.
        /// The cached settings let a trace handler re-run its padding handler after a format
        /// change. Until a settings model arrives the field is null, and that re-run does nothing.
        /// </summary>
        private DataState m_txRsTraceState;
        private IDbTracesLabelsPaddingSettings m_txRsPaddingSettings;
        private DataState m_txHopTraceState;
        private IDbTracesLabelsPaddingSettings m_txHopPaddingSettings;
        private DataState m_txLopTraceState;
        private IDbTracesLabelsPaddingSettings m_txLopPaddingSettings;

        private DataState m_rxRsTraceState;
        private IDbTracesLabelsPaddingSettings m_rxRsPaddingSettings;
        private DataState m_rxHopTraceState;
        private IDbTracesLabelsPaddingSettings m_rxHopPaddingSettings;
        private DataState m_rxLopTraceState;
        private IDbTracesLabelsPaddingSettings m_rxLopPaddingSettings;

        /// <summary>
        /// TCM counterparts of the state and padding settings caches above, used the same way by
        /// the TCM handlers.
        /// </summary>
        private DataState m_txTcmHopTraceState;
        private IDbTracesLabelsPaddingSettings m_txTcmHopPaddingSettings;
        private DataState m_txTcmLopTraceState;
        private IDbTracesLabelsPaddingSettings m_txTcmLopPaddingSettings;
        private DataState m_rxTcmHopTraceState;
        private IDbTracesLabelsPaddingSettings m_rxTcmHopPaddingSettings;
        private DataState m_rxTcmLopTraceState;
        private IDbTracesLabelsPaddingSettings m_rxTcmLopPaddingSettings;


        /// <summary>
        /// Stores the view, model provider and layout parameters; no presenter is created and no
        /// model is subscribed here. Guard rejects a null view, provider or layout, and the two
        /// factories go straight to the base constructor. Presenters and distributions are built
        /// later, in OnRegisterViewItemPresenter and OnApplicationConnectModels.
        /// </summary>
        public TraceLabelTxRxSetupPresenter(
            ITraceLabelTxRxSetupView setupView,
            ITraceLabelTxRxSetupModelProvider setupModelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory,
            ITraceLabelTxRxLayoutParam traceLabelLayoutParam)
            :
            base(setupView, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(setupView, "setupView");
            Guard.ThrowIfParamNull(setupModelProvider, "setupModelProvider");
            Guard.ThrowIfParamNull(traceLabelLayoutParam, "traceLabelLayoutParam");

            m_setupView = setupView;
            m_setupModelProvider = setupModelProvider;
            m_traceLabelLayoutParam = traceLabelLayoutParam;
        }



        // Implementation of Application presenter
        protected override void OnRegisterViewItemPresenter()
        {
            // Builds every item presenter, binding a view item either to a list of valid values or
            // to a translator, and to the callback that writes user edits to the model. Transmit
            // format lists use ValidListReferenceTraceFormatTx and receive lists use
            // ValidListReferenceTraceFormatRx. Most presenters are registered together at the end.
            // The LOP signal label presenters are registered inside their TU3 branches, because
            // only one of each pair is created.
            m_txRsFormatPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<TraceFormat>(m_setupView.TxRsFormat,
                                                                                                  new ValidListReferenceTraceFormatTx().ReferenceList,
                                                                                                  OnTxRsFormatSelectionChanged);
            // A new translator per box, kept in a field. TxRsReceivedHandler and the padding
            // handler later change its TraceFormat and Padding, and the edit callback reads its
            // padding character.
            m_txRsT50ValueTranslator = new SonetSdhT50ValueTranslator();
            m_txRsGeneratedPresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter(m_setupView.TxRsGenerated,
                                                                                            m_txRsT50ValueTranslator,
                                                                                            OnTxRsGeneratedTraceChanged,
                                                                                            LanguageResources.EnterTraceMsg);
            // Ties the padding list to this text presenter through LinkStateDependantViewItem. The
            // same pairing is made for every trace box and every APID box below.
            m_txRsGeneratedPresenter.LinkStateDependantViewItem(m_setupView.TxRsPadding);

            // Padding choices come from ValidListReferencePadding. A selection is stored in the
            // 16-byte or 64-byte slot according to the format cached when the callback runs.
            m_txRsPaddingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<T50Padding>(m_setupView.TxRsPadding,
                                                                                                        new ValidListReferencePadding().ReferenceList,
                                                                                                        OnTxRsPaddingSelectionChanged,
                                                                                                        true);

            // The HOP and LOP transmit blocks repeat the RS pattern with their own translator and
            // callbacks; the generic argument is inferred from the reference list.
            m_txHopFormatPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_setupView.TxHopFormat,
                                                                                                  new ValidListReferenceTraceFormatTx().ReferenceList,
                                                                                                  OnTxHopFormatSelectionChanged);
            m_txHopT50ValueTranslator = new SonetSdhT50ValueTranslator();
            m_txHopGeneratedPresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter(m_setupView.TxHopGenerated,
                                                                                   m_txHopT50ValueTranslator,
                                                                                   OnTxHopGeneratedTraceChanged,
                                                                                   LanguageResources.EnterTraceMsg);
            m_txHopGeneratedPresenter.LinkStateDependantViewItem(m_setupView.TxHopPadding);

            m_txHopPaddingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_setupView.TxHopPadding,
                                                                                                  new ValidListReferencePadding().ReferenceList,
                                                                                                  OnTxHopPaddingSelectionChanged,
                                                                                                  true);

            m_txLopFormatPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_setupView.TxLopFormat,
                                                                                                  new ValidListReferenceTraceFormatTx().ReferenceList,
                                                                                                  OnTxLopFormatSelectionChanged);
            m_txLopT50ValueTranslator = new SonetSdhT50ValueTranslator();
            m_txLopGeneratedPresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter(m_setupView.TxLopGenerated,
                                                                                   m_txLopT50ValueTranslator,
                                                                                   OnTxLopGeneratedTraceChanged,
                                                                                   LanguageResources.EnterTraceMsg);
            m_txLopGeneratedPresenter.LinkStateDependantViewItem(m_setupView.TxLopPadding);

            m_txLopPaddingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_setupView.TxLopPadding,
                                                                                                  new ValidListReferencePadding().ReferenceList,
                                                                                                  OnTxLopPaddingSelectionChanged,
                                                                                                  true);

            // Receive RS block: TIM box, expected-format list, expected trace text box and padding
            // list. They are wired like the transmit ones, but their callbacks write to the Rx
            // operations.
            m_rxRsTimPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_setupView.RxRsTim,
                                                                                                   OnRxRsTimSelectionChanged);
            m_rxRsFormatPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_setupView.RxRsFormat,
                                                                                                  new ValidListReferenceTraceFormatRx().ReferenceList,
                                                                                                  OnRxRsFormatSelectionChanged);
            m_rxRsT50ValueTranslator = new SonetSdhT50ValueTranslator();
            m_rxRsExpectedPresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter(m_setupView.RxRsExpected,
                                                                                     m_rxRsT50ValueTranslator,
                                                                                     OnRxRsExpectedTraceChanged,
                                                                                     LanguageResources.EnterTraceMsg);

            m_rxRsExpectedPresenter.LinkStateDependantViewItem(m_setupView.RxRsPadding);

            m_rxRsPaddingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_setupView.RxRsPadding,
                                                                                                  new ValidListReferencePadding().ReferenceList,
                                                                                                  OnRxRsPaddingSelectionChanged,
                                                                                                  true);

            m_rxHopTimPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_setupView.RxHopTim,
                                                                                                   OnRxHopTimSelectionChanged);
            m_rxHopFormatPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_setupView.RxHopFormat,
                                                                                                  new ValidListReferenceTraceFormatRx().ReferenceList,
                                                                                                  OnRxHopFormatSelectionChanged);
            m_rxHopT50ValueTranslator = new SonetSdhT50ValueTranslator();
            m_rxHopExpectedPresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter(m_setupView.RxHopExpectedTrace,
                                                                                     m_rxHopT50ValueTranslator,
                                                                                     OnRxHopExpectedTraceChanged,
                                                                                     LanguageResources.EnterTraceMsg);
            m_rxHopExpectedPresenter.LinkStateDependantViewItem(m_setupView.RxHopPadding);

            m_rxHopPaddingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_setupView.RxHopPadding,
                                                                                                  new ValidListReferencePadding().ReferenceList,
                                                                                                  OnRxHopPaddingSelectionChanged,
                                                                                                  true);

            // The LOP receive callbacks check LoTypeRx each time they run and pick the Tu3 or the
            // non-TU3 Rx operation. The same four presenters therefore serve both LOP kinds.
            m_rxLopTimPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_setupView.RxLopTim,
                                                                                                   OnRxLopTimSelectionChanged);
            m_rxLopFormatPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_setupView.RxLopFormat,
                                                                                                  new ValidListReferenceTraceFormatRx().ReferenceList,
                                                                                                  OnRxLopFormatSelectionChanged);
            m_rxLopT50ValueTranslator = new SonetSdhT50ValueTranslator();
            m_rxLopExpectedPresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter(m_setupView.RxLopExpectedTrace,
                                                                                     m_rxLopT50ValueTranslator,
                                                                                     OnRxLopExpectedTraceChanged,
                                                                                     LanguageResources.EnterTraceMsg);
            m_rxLopExpectedPresenter.LinkStateDependantViewItem(m_setupView.RxLopPadding);

            m_rxLopPaddingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_setupView.RxLopPadding,
                                                                                                  new ValidListReferencePadding().ReferenceList,
                                                                                                  OnRxLopPaddingSelectionChanged,
                                                                                                  true);

            // Path signal label:

            SonetSdhMode txMode = m_traceLabelLayoutParam.SonetSdhModeTx;
            // Each side's mode is read once here. The signal label reference lists are built for
            // the mode of their own side, so the transmit and receive lists can offer different
            // values.
            SonetSdhMode rxMode = m_traceLabelLayoutParam.SonetSdhModeRx;


            // The HOP transmit label list always uses PathSignalLabel values and the HopOh
            // operation.
            m_txHopOhPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_setupView.TxHopOh,
                                                                                     new ValidListReferencePathSignalLabel(txMode).ReferenceList,
                                                                                                  OnTxHopLabelSelectionChanged);
            // When LoTypeTx is not Tu3, the LOP label uses a VtSignalLabel list and
            // OnTxLopLabelSelectionChanged. For Tu3 it uses the same PathSignalLabel list type as
            // the HOP, with OnTxTu3LopLabelSelectionChanged. Only the presenter created here is
            // registered.
            if (m_traceLabelLayoutParam.LoTypeTx != LoType.Tu3)
            {
                m_txLopOhPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_setupView.TxLopOh,
                                                                                         new ValidListReferenceVtSignalLabel(txMode).ReferenceList,
                                                                                                      OnTxLopLabelSelectionChanged);
                RegisterViewItemPresenter(m_txLopOhPresenter);
            }
            else
            {
                m_txTu3LopOhPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_setupView.TxLopOh,
                                                                                        new ValidListReferencePathSignalLabel(txMode).ReferenceList,
                                                                                                      OnTxTu3LopLabelSelectionChanged);
                RegisterViewItemPresenter(m_txTu3LopOhPresenter);
            }

            // The receive HOP expected label uses the Expected variant of the path signal label
            // list, built for rxMode, next to a PLM monitoring box.
            m_rxHopPlmLabelPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_setupView.RxHopExpectedPlm,
                                                                                                         OnRxHopPlmLabelSelectionChanged);
            m_rxHopOhPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_setupView.RxHopExpectedLabel,
                                                                                                 new ValidListReferencePathSignalLabelExpected(rxMode).ReferenceList,
                                                                                                  OnRxHopLabelExpectedSelectionChanged);
            m_rxLopPlmLabelPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_setupView.RxLopExpectedPlm,
                                                                                                         OnRxLopPlmLabelSelectionChanged);


            // Same TU3 choice as on transmit, made from LoTypeRx with the Expected reference
            // lists. Only the created presenter is registered.
            if (m_traceLabelLayoutParam.LoTypeRx != LoType.Tu3)
            {
                m_rxLopOhPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_setupView.RxLopExpectedLabel,
                                                                                                     new ValidListReferenceVtSignalLabelExpected(rxMode).ReferenceList,
                                                                                                   OnRxLopLabelExpectedSelectionChanged);
                RegisterViewItemPresenter(m_rxLopOhPresenter);
            }
            else
            {
                m_rxTu3LopOhPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_setupView.RxLopExpectedLabel,
                                                                                                     new ValidListReferencePathSignalLabelExpected(rxMode).ReferenceList,
                                                                                                  OnRxTu3LopLabelExpectedSelectionChanged);
                RegisterViewItemPresenter(m_rxTu3LopOhPresenter);
            }

            // Tcm setup
            m_txTcmHopSonetSdhApidValueTranslator = new SonetSdhApidValueTranslator();
            // The TCM APID boxes use SonetSdhApidValueTranslator and the EnterApidMsg prompt
            // instead of the trace translator and prompt.
            m_txTcmHopPresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter(m_setupView.TxTcmHop,
                                                                                     m_txTcmHopSonetSdhApidValueTranslator,
                                                                                     OnTxTcmHopChanged,
                                                                                     LanguageResources.EnterApidMsg);
            m_txTcmHopPresenter.LinkStateDependantViewItem(m_setupView.TxTcmHopPadding);

            m_txTcmHopPaddingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_setupView.TxTcmHopPadding,
                                                                                                  new ValidListReferencePadding().ReferenceList,
                                                                                                  OnTxTcmHopPaddingSelectionChanged,
                                                                                                  true);
            // MaxChar is set once from the translator constant. Trace boxes differ: their limit
            // follows the current format in the received handlers.
            m_txTcmHopPresenter.MaxChar = SonetSdhApidValueTranslator.MaxChar;

            m_txTcmLopSonetSdhApidValueTranslator = new SonetSdhApidValueTranslator();
            m_txTcmLopPresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter(m_setupView.TxTcmLop,
                                                                                     m_txTcmLopSonetSdhApidValueTranslator,
                                                                                     OnTxTcmLopChanged,
                                                                                     LanguageResources.EnterApidMsg);
            m_txTcmLopPresenter.LinkStateDependantViewItem(m_setupView.TxTcmLopPadding);

            m_txTcmLopPaddingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_setupView.TxTcmLopPadding,
                                                                                                  new ValidListReferencePadding().ReferenceList,
                                                                                                  OnTxTcmLopPaddingSelectionChanged,
                                                                                                  true);

            m_txTcmLopPresenter.MaxChar = SonetSdhApidValueTranslator.MaxChar;

            // Tcm setup
            m_rxTcmHopAlarmTimPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_setupView.RxTcmEnableHop,
                                                                                                           OnRxTcmEnableHopSelectionChanged);
            // Each receive TCM section also has an enable box whose callback writes
            // MonitoringAlarmTim.
            m_rxTcmHopSonetSdhApidValueTranslator = new SonetSdhApidValueTranslator();
            m_rxTcmHopPresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter(m_setupView.RxTcmHop,
                                                                                     m_rxTcmHopSonetSdhApidValueTranslator,
                                                                                     OnRxTcmHopChanged,
                                                                                     LanguageResources.EnterApidMsg);
            m_rxTcmHopPresenter.LinkStateDependantViewItem(m_setupView.RxTcmHopPadding);

            m_rxTcmHopPaddingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_setupView.RxTcmHopPadding,
                                                                                                  new ValidListReferencePadding().ReferenceList,
                                                                                                  OnRxTcmHopPaddingSelectionChanged,
                                                                                                  true);
            m_rxTcmHopPresenter.MaxChar = SonetSdhApidValueTranslator.MaxChar;


            m_rxTcmLopAlarmTimPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_setupView.RxTcmEnableLop,
                                                                                                           OnRxTcmEnableLopSelectionChanged);
            m_rxTcmLopSonetSdhApidValueTranslator = new SonetSdhApidValueTranslator();
            m_rxTcmLopPresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter(m_setupView.RxTcmLop,
                                                                                     m_rxTcmLopSonetSdhApidValueTranslator,
                                                                                     OnRxTcmLopChanged,
                                                                                     LanguageResources.EnterApidMsg);
            m_rxTcmLopPresenter.LinkStateDependantViewItem(m_setupView.RxTcmLopPadding);
            m_rxTcmLopPaddingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_setupView.RxTcmLopPadding,
                                                                                                  new ValidListReferencePadding().ReferenceList,
                                                                                                  OnRxTcmLopPaddingSelectionChanged,
                                                                                                  true);

            m_rxTcmLopPresenter.MaxChar = SonetSdhApidValueTranslator.MaxChar;


            // Registers the remaining presenters, including LOP and TCM ones whose models may not
            // be subscribed yet. Those presenters receive data only after EvaluateModelConnections
            // adds their distributions and a model is delivered to the handler.
            RegisterViewItemPresenter(m_txRsFormatPresenter);
            RegisterViewItemPresenter(m_txRsGeneratedPresenter);
            RegisterViewItemPresenter(m_txRsPaddingPresenter);
            RegisterViewItemPresenter(m_txHopFormatPresenter);
            RegisterViewItemPresenter(m_txHopGeneratedPresenter);
            RegisterViewItemPresenter(m_txHopPaddingPresenter);
            RegisterViewItemPresenter(m_txLopFormatPresenter);
            RegisterViewItemPresenter(m_txLopGeneratedPresenter);
            RegisterViewItemPresenter(m_txLopPaddingPresenter);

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

            RegisterViewItemPresenter(m_txHopOhPresenter);
            RegisterViewItemPresenter(m_rxHopPlmLabelPresenter);
            RegisterViewItemPresenter(m_rxHopOhPresenter);
            RegisterViewItemPresenter(m_rxLopPlmLabelPresenter);

            RegisterViewItemPresenter(m_txTcmHopPresenter);
            RegisterViewItemPresenter(m_txTcmLopPresenter);
            RegisterViewItemPresenter(m_txTcmHopPaddingPresenter);
            RegisterViewItemPresenter(m_txTcmLopPaddingPresenter);

            RegisterViewItemPresenter(m_rxTcmHopAlarmTimPresenter);
            RegisterViewItemPresenter(m_rxTcmHopPresenter);
            RegisterViewItemPresenter(m_rxTcmLopAlarmTimPresenter);
            RegisterViewItemPresenter(m_rxTcmLopPresenter);
            RegisterViewItemPresenter(m_rxTcmHopPaddingPresenter);
            RegisterViewItemPresenter(m_rxTcmLopPaddingPresenter);
        }

        /// <summary>
        /// Fills the static caption texts as soon as the view connects, because they depend only on
        /// the layout parameters and not on any model. SetupStringLabels throws
        /// NotSupportedException for a mode other than Sonet or Sdh.
        /// </summary>
        protected override void OnApplicationConnectView()
        {
            //Do not need to wait for models to be resceived.
            SetupStringLabels();
        }

        /// <summary>
        /// Subscribes the models that are always needed, each delivered instantly to its handler.
        /// The configuration models come first, followed by the RS and HOP trace, overhead and
        /// padding models. The LOP and TCM trace and padding models are not subscribed here.
        /// EvaluateModelConnections subscribes them once the configuration handlers report LOP
        /// present or TCM enabled.
        /// </summary>
        protected override void OnApplicationConnectModels()
        {
            // LOP and TCM setup.
            // Wait for hop/lop present and tcm4 enabled /disabled before starting to distribute the setup of the hop/lop tcm4

            ModelDistributionOrder.Add(Distribution.Of(((ITraceLabelTxSetupModelProvider)m_setupModelProvider).HopTcmConfigurationTxID)
                                                        .To(HopTcmConfigurationCoupledReceivedHandler)
                                                        .At(DeliveryRate.Instant));

            // The LOP TCM configuration is subscribed only when the provider returns an ID for it.
            // Without one, m_lopTcmEnabled stays false and the LOP TCM group is never connected.
            if (((ITraceLabelTxSetupModelProvider)m_setupModelProvider).LopTcmConfigurationTxID != null)
            {
                ModelDistributionOrder.Add(Distribution.Of(((ITraceLabelTxSetupModelProvider)m_setupModelProvider).LopTcmConfigurationTxID)
                                                        .To(LopTcmConfigurationCoupledReceivedHandler)
                                                        .At(DeliveryRate.Instant));
            }

            // Delivered to SonetSdhSetupReceivedHandler, which sets m_lopPresent from this model.
            ModelDistributionOrder.Add(Distribution.Of(m_setupModelProvider.SonetSdhSetupID)
                                                        .To(SonetSdhSetupReceivedHandler)
                                                        .At(DeliveryRate.Instant));




            // Each cast assumes the provider implements both the Tx and the Rx provider interface.
            ModelDistributionOrder.Add(Distribution.Of(((ITraceLabelTxSetupModelProvider)m_setupModelProvider).RsInjectionTxID)
                                                    .To(TxRsReceivedHandler)
                                                    .At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(((ITraceLabelTxSetupModelProvider)m_setupModelProvider).HopInjectionTxID)
                                                    .To(TxHopReceivedHandler)
                                                    .At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(((ITraceLabelRxSetupModelProvider)m_setupModelProvider).RsInjectionRxID)
                                                    .To(RxRsReceivedHandler)
                                                    .At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(((ITraceLabelRxSetupModelProvider)m_setupModelProvider).HopInjectionRxID)
                                                    .To(RxHopReceivedHandler)
                                                    .At(DeliveryRate.Instant));




            // Transmit HOP overhead model, which carries only the HOP signal label. The receive
            // HOP expected label comes inside the HOP Rx injection model instead.
            ModelDistributionOrder.Add(Distribution.Of(((ITraceLabelTxSetupModelProvider)m_setupModelProvider).HopOhInjectionTxID)
                                                    .To(TxHopOhReceivedHandler)
                                                    .At(DeliveryRate.Instant));

            // Padding settings arrive as separate models. The trace handlers re-run these padding
            // handlers with the cached settings, so a format change selects the matching padding
            // slot.
            ModelDistributionOrder.Add(Distribution.Of(((ITraceLabelTxSetupModelProvider)m_setupModelProvider).RsTraceLabelPaddingSettingsTxID)
                                                    .To(RsTraceLabelPaddingSettingsTxReceivedHandler)
                                                    .At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(((ITraceLabelTxSetupModelProvider)m_setupModelProvider).HopTraceLabelPaddingSettingsTxID)
                                                    .To(HopTraceLabelPaddingSettingsTxReceivedHandler)
                                                    .At(DeliveryRate.Instant));


            ModelDistributionOrder.Add(Distribution.Of(((ITraceLabelRxSetupModelProvider)m_setupModelProvider).RsTraceLabelPaddingSettingsRxID)
                                                    .To(RsTraceLabelPaddingSettingsRxReceivedHandler)
                                                    .At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(((ITraceLabelRxSetupModelProvider)m_setupModelProvider).HopTraceLabelPaddingSettingsRxID)
                                                    .To(HopTraceLabelPaddingSettingsRxReceivedHandler)
                                                    .At(DeliveryRate.Instant));

        }



        /// <summary>
        /// Drops the reference to every item presenter, including the LOP alternative that was
        /// never created. Translators, cached traces, states, padding settings and connection flags
        /// keep their values.
        /// </summary>
        protected override void OnApplicationDisconnectView()
        {
            m_txRsFormatPresenter = null;
            m_txRsGeneratedPresenter = null;
            m_txRsPaddingPresenter = null;
            m_txHopFormatPresenter = null;
            m_txHopGeneratedPresenter = null;
            m_txHopPaddingPresenter = null;
            m_txLopFormatPresenter = null;
            m_txLopGeneratedPresenter = null;
            m_txLopPaddingPresenter = null;

            m_rxRsTimPresenter = null;
            m_rxRsFormatPresenter = null;
            m_rxRsExpectedPresenter = null;
            m_rxRsPaddingPresenter = null;
            m_rxHopTimPresenter = null;
            m_rxHopFormatPresenter = null;
            m_rxHopExpectedPresenter = null;
            m_rxHopPaddingPresenter = null;
            m_rxLopTimPresenter = null;
            m_rxLopFormatPresenter = null;
            m_rxLopExpectedPresenter = null;
            m_rxLopPaddingPresenter = null;

            m_txHopOhPresenter = null;
            m_txLopOhPresenter = null;
            m_txTu3LopOhPresenter = null;

            m_rxHopPlmLabelPresenter = null;
            m_rxHopOhPresenter = null;
            m_rxLopPlmLabelPresenter = null;
            m_rxLopOhPresenter = null;
            m_rxTu3LopOhPresenter = null;

            m_txTcmHopPresenter = null;
            m_txTcmLopPresenter = null;
            m_txTcmHopPaddingPresenter = null;
            m_txTcmLopPaddingPresenter = null;

            m_rxTcmHopPresenter = null;
            m_rxTcmHopAlarmTimPresenter = null;
            m_rxTcmLopPresenter = null;
            m_rxTcmLopAlarmTimPresenter = null;
            m_rxTcmHopPaddingPresenter = null;
            m_rxTcmLopPaddingPresenter = null;
        }




        #region Transmit Section RS
        /// <summary>
        /// Writes the chosen transmit RS format to the model. This callback changes neither the
        /// view nor the cached format; both change when TxRsReceivedHandler next runs.
        /// </summary>
        private void OnTxRsFormatSelectionChanged(TraceFormat args)
        {
            var modelCtrl = m_setupModelProvider.RsInjectionTxOperation;
            modelCtrl.TraceFormat = args;
        }

        /// <summary>
        /// Applies an edited RS trace. GetStringContainerT50 rebuilds the input with the
        /// translator's current padding character. Its encoded form is compared with the cached
        /// trace and written, together with the cached format, only when they differ.
        /// </summary>
        private void OnTxRsGeneratedTraceChanged(IStringContainerT50 args)
        {
            var currentValue = m_txRsCurrentTrace.StringEncoded;

            var resultStringContainter = GetStringContainerT50(args, m_txRsT50ValueTranslator);


            // No op if value is unchanged
            if (!resultStringContainter.StringEncoded.Equals(currentValue))
            {
                var modelCtrl = m_setupModelProvider.RsInjectionTxOperation;
                modelCtrl.SetTraceMessage(m_txRsCurrentTraceFormatValue, resultStringContainter);
            }
        }

        /// <summary>
        /// Stores the chosen padding in the slot of the current format: 16-byte for _16Bytes and
        /// 64-byte for _64Bytes. Any other format writes nothing. The list and translator update
        /// when the settings model is delivered back to the padding handler.
        /// </summary>
        private void OnTxRsPaddingSelectionChanged(T50Padding args)
        {
            var modelCtrl = m_setupModelProvider.RsTraceLabelPaddingSettingsTxOperation;

            if (m_txRsCurrentTraceFormatValue.Equals(TraceFormat._16Bytes))
            {
                modelCtrl.SetCurrentPaddingFor16Bytes(args);
            }
            else if (m_txRsCurrentTraceFormatValue.Equals(TraceFormat._64Bytes))
            {
                modelCtrl.SetCurrentPaddingFor64Bytes(args);
            }
        }

        /// <summary>
        /// Caches the RS transmit padding settings and shows the slot that matches the current
        /// format: the 16-byte one for _16Bytes, the 64-byte one for any other format. The
        /// translator's padding is set from the same slot. A null model leaves everything
        /// unchanged; this happens when TxRsReceivedHandler replays before any settings have
        /// arrived.
        /// </summary>
        private void RsTraceLabelPaddingSettingsTxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            if (dataModel != null)
            {
                m_txRsPaddingSettings = (IDbTracesLabelsPaddingSettings)dataModel;

                if (m_txRsCurrentTraceFormatValue.Equals(TraceFormat._16Bytes))
                {
                    m_txRsPaddingPresenter.SetDbData(m_txRsPaddingSettings.PaddingFor16Bytes);
                    m_txRsT50ValueTranslator.Padding = m_txRsPaddingSettings.PaddingFor16Bytes.Value;
                }
                else
                {
                    m_txRsPaddingPresenter.SetDbData(m_txRsPaddingSettings.PaddingFor64Bytes);
                    m_txRsT50ValueTranslator.Padding = m_txRsPaddingSettings.PaddingFor64Bytes.Value;
                }

                // The stored trace is pushed back through the change path only when its state is
                // Editable. Because of the unchanged-value check there, a model write happens only if
                // the new padding actually alters the encoded trace.
                if (m_txRsTraceState.Equals(DataState.Editable))
                {
                    this.OnTxRsGeneratedTraceChanged(m_txRsCurrentTrace);
                }
            }
        }

        /// <summary>
        /// Handles a new transmit RS model in a fixed order. First the format, trace and state are
        /// cached. Then MaxChar and the translator format follow the format, and the padding
        /// handler is replayed so the translator padding matches. Only then do the presenters
        /// receive the data. Example: the format changes from _16Bytes to _64Bytes, so the replay
        /// moves the padding list and translator to PaddingFor64Bytes before the 64-byte message is
        /// shown.
        /// </summary>
        private void TxRsReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var rsInjectionTx = (IDbRsInjection)dataModel;


            m_txRsCurrentTraceFormatValue = rsInjectionTx.TraceFormat.Value;
            // Only the message stored under the current format is read; messages kept for other
            // formats are ignored.
            m_txRsCurrentTrace = rsInjectionTx.TraceMessages[m_txRsCurrentTraceFormatValue].Value;
            m_txRsTraceState = rsInjectionTx.TraceMessages[m_txRsCurrentTraceFormatValue].State;

            m_txRsGeneratedPresenter.MaxChar = SonetSdhT50ValueTranslator.GetMaxChar(m_txRsCurrentTraceFormatValue);
            m_txRsT50ValueTranslator.TraceFormat = m_txRsCurrentTraceFormatValue;

            RsTraceLabelPaddingSettingsTxReceivedHandler(null, m_txRsPaddingSettings);

            m_txRsFormatPresenter.SetDbData(rsInjectionTx.TraceFormat);
            m_txRsGeneratedPresenter.SetDbData(rsInjectionTx.TraceMessages[m_txRsCurrentTraceFormatValue]);
        }
        #endregion



        #region Transmit Section HOP
        /// <summary>
        /// Same as the RS format callback, but it writes through HopInjectionTxOperation.
        /// </summary>
        private void OnTxHopFormatSelectionChanged(TraceFormat args)
        {
            var modelCtrl = m_setupModelProvider.HopInjectionTxOperation;
            modelCtrl.TraceFormat = args;
        }

        /// <summary>
        /// HOP version of the trace edit path: pad, compare with the cached trace, and write only
        /// on change. It uses SetTrace where the RS path uses SetTraceMessage.
        /// </summary>
        private void OnTxHopGeneratedTraceChanged(IStringContainerT50 args)
        {
            var currentValue = m_txHopCurrentTrace.StringEncoded;

            var resultStringContainter = GetStringContainerT50(args, m_txHopT50ValueTranslator);

            // No op if value is unchanged
            if (!resultStringContainter.StringEncoded.Equals(currentValue))
            {
                var modelCtrl = m_setupModelProvider.HopInjectionTxOperation;
                modelCtrl.SetTrace(m_txHopCurrentTraceFormatValue, resultStringContainter);
            }
        }

        /// <summary>
        /// Stores the HOP transmit padding in the 16-byte or 64-byte slot according to the cached
        /// HOP format; other formats write nothing.
        /// </summary>
        private void OnTxHopPaddingSelectionChanged(T50Padding args)
        {
            var modelCtrl = m_setupModelProvider.HopTraceLabelPaddingSettingsTxOperation;

            if (m_txHopCurrentTraceFormatValue.Equals(TraceFormat._16Bytes))
            {
                modelCtrl.SetCurrentPaddingFor16Bytes(args);
            }
            else if (m_txHopCurrentTraceFormatValue.Equals(TraceFormat._64Bytes))
            {
                modelCtrl.SetCurrentPaddingFor64Bytes(args);
            }
        }
        /// <summary>
        /// HOP transmit padding handler. It behaves like the RS one, including the no-op on a null
        /// model and the replay of an Editable trace through OnTxHopGeneratedTraceChanged.
        /// </summary>
        private void HopTraceLabelPaddingSettingsTxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            if (dataModel != null)
            {
                m_txHopPaddingSettings = (IDbTracesLabelsPaddingSettings)dataModel;

                if (m_txHopCurrentTraceFormatValue.Equals(TraceFormat._16Bytes))
                {
                    m_txHopPaddingPresenter.SetDbData(m_txHopPaddingSettings.PaddingFor16Bytes);
                    m_txHopT50ValueTranslator.Padding = m_txHopPaddingSettings.PaddingFor16Bytes.Value;
                }
                else
                {
                    m_txHopPaddingPresenter.SetDbData(m_txHopPaddingSettings.PaddingFor64Bytes);
                    m_txHopT50ValueTranslator.Padding = m_txHopPaddingSettings.PaddingFor64Bytes.Value;
                }

                if (m_txHopTraceState.Equals(DataState.Editable))
                {
                    this.OnTxHopGeneratedTraceChanged(m_txHopCurrentTrace);
                }
            }
        }

        /// <summary>
        /// Reads the transmit HOP model as IDbBasePathInjection and follows the same ordered steps
        /// as TxRsReceivedHandler.
        /// </summary>
        private void TxHopReceivedHandler(IModelID modelID, IDbObject dataModel)
        {

            var hopInjectionTx = (IDbBasePathInjection)dataModel;
            m_txHopCurrentTraceFormatValue = hopInjectionTx.TraceFormat.Value;
            m_txHopCurrentTrace = hopInjectionTx.TraceMessages[m_txHopCurrentTraceFormatValue].Value;
            m_txHopTraceState = hopInjectionTx.TraceMessages[m_txHopCurrentTraceFormatValue].State;

            m_txHopGeneratedPresenter.MaxChar = SonetSdhT50ValueTranslator.GetMaxChar(m_txHopCurrentTraceFormatValue);
            m_txHopT50ValueTranslator.TraceFormat = m_txHopCurrentTraceFormatValue;

            HopTraceLabelPaddingSettingsTxReceivedHandler(null, m_txHopPaddingSettings);


            m_txHopFormatPresenter.SetDbData(hopInjectionTx.TraceFormat);
            m_txHopGeneratedPresenter.SetDbData(hopInjectionTx.TraceMessages[m_txHopCurrentTraceFormatValue]);
        }
        #endregion


        #region Transmit Section LOP
        /// <summary>
        /// LoTypeTx picks the target each time: LopTu3InjectionTxOperation for Tu3,
        /// LopInjectionTxOperation otherwise.
        /// </summary>
        private void OnTxLopFormatSelectionChanged(TraceFormat args)
        {

            if (m_traceLabelLayoutParam.LoTypeTx == LoType.Tu3)
            {
                var modelCtrl = m_setupModelProvider.LopTu3InjectionTxOperation;
                modelCtrl.TraceFormat = args;
            }
            else
            {
                var modelCtrl = m_setupModelProvider.LopInjectionTxOperation;
                modelCtrl.TraceFormat = args;
            }
        }

        /// <summary>
        /// The write depends on LoTypeTx: the Tu3 operation uses SetTrace and the other LOP
        /// operation uses SetTraceMessage. Both are skipped when the padded, encoded value equals
        /// the cached trace.
        /// </summary>
        private void OnTxLopGeneratedTraceChanged(IStringContainerT50 args)
        {
            var currentValue = m_txLopCurrentTrace.StringEncoded;

            var resultStringContainter = GetStringContainerT50(args, m_txLopT50ValueTranslator);


            // No op if value is unchanged
            if (!resultStringContainter.StringEncoded.Equals(currentValue))
            {
                if (m_traceLabelLayoutParam.LoTypeTx == LoType.Tu3)
                {
                    var modelCtrl = m_setupModelProvider.LopTu3InjectionTxOperation;
                    modelCtrl.SetTrace(m_txLopCurrentTraceFormatValue, resultStringContainter);
                }
                else
                {
                    var modelCtrl = m_setupModelProvider.LopInjectionTxOperation;
                    modelCtrl.SetTraceMessage(m_txLopCurrentTraceFormatValue, resultStringContainter);
                }
            }
        }

        /// <summary>
        /// The padding slot is chosen by the cached LOP format. The same padding operation is used
        /// for TU3 and non-TU3 LOP.
        /// </summary>
        private void OnTxLopPaddingSelectionChanged(T50Padding args)
        {
            var modelCtrl = m_setupModelProvider.LopTraceLabelPaddingSettingsTxOperation;

            if (m_txLopCurrentTraceFormatValue.Equals(TraceFormat._16Bytes))
            {
                modelCtrl.SetCurrentPaddingFor16Bytes(args);
            }
            else if (m_txLopCurrentTraceFormatValue.Equals(TraceFormat._64Bytes))
            {
                modelCtrl.SetCurrentPaddingFor64Bytes(args);
            }

        }

        /// <summary>
        /// LOP transmit padding handler, with the same slot choice, null no-op and Editable replay
        /// as the RS and HOP handlers.
        /// </summary>
        private void LopTraceLabelPaddingSettingsTxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            if (dataModel != null)
            {
                m_txLopPaddingSettings = (IDbTracesLabelsPaddingSettings)dataModel;

                if (m_txLopCurrentTraceFormatValue.Equals(TraceFormat._16Bytes))
                {
                    m_txLopPaddingPresenter.SetDbData(m_txLopPaddingSettings.PaddingFor16Bytes);
                    m_txLopT50ValueTranslator.Padding = m_txLopPaddingSettings.PaddingFor16Bytes.Value;
                }
                else
                {
                    m_txLopPaddingPresenter.SetDbData(m_txLopPaddingSettings.PaddingFor64Bytes);
                    m_txLopT50ValueTranslator.Padding = m_txLopPaddingSettings.PaddingFor64Bytes.Value;
                }

                if (m_txLopTraceState.Equals(DataState.Editable))
                {
                    this.OnTxLopGeneratedTraceChanged(m_txLopCurrentTrace);
                }
            }
        }

        /// <summary>
        /// Reads the LOP transmit model as IDbBasePathInjection for Tu3 or as IDbLpInjection
        /// otherwise, so the model type must match LoTypeTx. Each branch gathers the format and
        /// message data, so the shared steps after it run only once. Those steps are MaxChar,
        /// translator format, padding replay and SetDbData. EvaluateModelConnections subscribes
        /// this handler only while LOP is present.
        /// </summary>
        private void TxLopReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbDataState traceFormatData;
            IDbDataState traceMessageData;

            if (m_traceLabelLayoutParam.LoTypeTx == LoType.Tu3)
            {
                var lopTu3InjectionTx = (IDbBasePathInjection)dataModel;
                m_txLopCurrentTraceFormatValue = lopTu3InjectionTx.TraceFormat.Value;
                m_txLopCurrentTrace = lopTu3InjectionTx.TraceMessages[m_txLopCurrentTraceFormatValue].Value;
                m_txLopTraceState = lopTu3InjectionTx.TraceMessages[m_txLopCurrentTraceFormatValue].State;

                traceFormatData = lopTu3InjectionTx.TraceFormat;
                traceMessageData = lopTu3InjectionTx.TraceMessages[m_txLopCurrentTraceFormatValue];
            }
            else
            {
                var lopInjectionTx = (IDbLpInjection)dataModel;
                m_txLopCurrentTraceFormatValue = lopInjectionTx.TraceFormat.Value;
                m_txLopCurrentTrace = lopInjectionTx.TraceMessages[m_txLopCurrentTraceFormatValue].Value;
                m_txLopTraceState = lopInjectionTx.TraceMessages[m_txLopCurrentTraceFormatValue].State;

                traceFormatData = lopInjectionTx.TraceFormat;
                traceMessageData = lopInjectionTx.TraceMessages[m_txLopCurrentTraceFormatValue];
            }
            m_txLopGeneratedPresenter.MaxChar = SonetSdhT50ValueTranslator.GetMaxChar(m_txLopCurrentTraceFormatValue);
            m_txLopT50ValueTranslator.TraceFormat = m_txLopCurrentTraceFormatValue;

            LopTraceLabelPaddingSettingsTxReceivedHandler(null, m_txLopPaddingSettings);

            m_txLopFormatPresenter.SetDbData(traceFormatData);
            m_txLopGeneratedPresenter.SetDbData(traceMessageData);
        }
        #endregion



        #region Receive Section RS
        /// <summary>
        /// Writes the receive RS TIM enable to EnableTim. The HOP and LOP operations use
        /// TimMonitoringStatus instead.
        /// </summary>
        private void OnRxRsTimSelectionChanged(bool args)
        {
            var modelCtrl = m_setupModelProvider.RsInjectionRxOperation;
            modelCtrl.EnableTim = args;
        }

        /// <summary>
        /// Sets the expected RS trace format. The view and cached format refresh when
        /// RxRsReceivedHandler runs.
        /// </summary>
        private void OnRxRsFormatSelectionChanged(TraceFormat args)
        {
            var modelCtrl = m_setupModelProvider.RsInjectionRxOperation;
            modelCtrl.ExpectedTraceFormat = args;
        }

        /// <summary>
        /// Expected trace edits take the same steps as transmit traces: pad with the translator's
        /// character, compare with the cache, and write through SetExpectedTraceMessage only on
        /// change.
        /// </summary>
        private void OnRxRsExpectedTraceChanged(IStringContainerT50 args)
        {
            var currentValue = m_rxRsCurrentTrace.StringEncoded;

            var resultStringContainter = GetStringContainerT50(args, m_rxRsT50ValueTranslator);


            // No op if value is unchanged
            if (!resultStringContainter.StringEncoded.Equals(currentValue))
            {
                var modelCtrl = m_setupModelProvider.RsInjectionRxOperation;
                modelCtrl.SetExpectedTraceMessage(m_rxRsCurrentTraceFormatValue, resultStringContainter);
            }
        }

        /// <summary>
        /// Stores the RS receive padding in the slot matching the cached expected format.
        /// </summary>
        private void OnRxRsPaddingSelectionChanged(T50Padding args)
        {
            var modelCtrl = m_setupModelProvider.RsTraceLabelPaddingSettingsRxOperation;

            if (m_rxRsCurrentTraceFormatValue.Equals(TraceFormat._16Bytes))
            {
                modelCtrl.SetCurrentPaddingFor16Bytes(args);
            }
            else if (m_rxRsCurrentTraceFormatValue.Equals(TraceFormat._64Bytes))
            {
                modelCtrl.SetCurrentPaddingFor64Bytes(args);
            }
        }

        /// <summary>
        /// RS receive padding handler; it sets the list and translator from the slot for the
        /// current format and replays an Editable expected trace.
        /// </summary>
        private void RsTraceLabelPaddingSettingsRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            if (dataModel != null)
            {
                m_rxRsPaddingSettings = (IDbTracesLabelsPaddingSettings)dataModel;

                if (m_rxRsCurrentTraceFormatValue.Equals(TraceFormat._16Bytes))
                {
                    m_rxRsPaddingPresenter.SetDbData(m_rxRsPaddingSettings.PaddingFor16Bytes);
                    m_rxRsT50ValueTranslator.Padding = m_rxRsPaddingSettings.PaddingFor16Bytes.Value;
                }
                else
                {
                    m_rxRsPaddingPresenter.SetDbData(m_rxRsPaddingSettings.PaddingFor64Bytes);
                    m_rxRsT50ValueTranslator.Padding = m_rxRsPaddingSettings.PaddingFor64Bytes.Value;
                }

                if (m_rxRsTraceState.Equals(DataState.Editable))
                {
                    this.OnRxRsExpectedTraceChanged(m_rxRsCurrentTrace);
                }
            }
        }

        /// <summary>
        /// Reads ExpectedTraceFormat and ExpectedTraceMessages instead of the transmit fields, then
        /// follows the transmit handler's order. The TIM box is filled from EnableTim together with
        /// the format and trace.
        /// </summary>
        private void RxRsReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var rsInjectionRx = (IDbRsInjectionRx)dataModel;

            m_rxRsCurrentTraceFormatValue = rsInjectionRx.ExpectedTraceFormat.Value;
            m_rxRsCurrentTrace = rsInjectionRx.ExpectedTraceMessages[m_rxRsCurrentTraceFormatValue].Value;
            m_rxRsTraceState = rsInjectionRx.ExpectedTraceMessages[m_rxRsCurrentTraceFormatValue].State;

            m_rxRsExpectedPresenter.MaxChar = SonetSdhT50ValueTranslator.GetMaxChar(m_rxRsCurrentTraceFormatValue);
            m_rxRsT50ValueTranslator.TraceFormat = m_rxRsCurrentTraceFormatValue;

            RsTraceLabelPaddingSettingsRxReceivedHandler(null, m_rxRsPaddingSettings);


            m_rxRsTimPresenter.SetDbData(rsInjectionRx.EnableTim);
            m_rxRsFormatPresenter.SetDbData(rsInjectionRx.ExpectedTraceFormat);
            m_rxRsExpectedPresenter.SetDbData(rsInjectionRx.ExpectedTraceMessages[m_rxRsCurrentTraceFormatValue]);
        }
        #endregion


        #region Receive Section HOP
        /// <summary>
        /// Receive HOP TIM maps to TimMonitoringStatus on HopInjectionRxOperation.
        /// </summary>
        private void OnRxHopTimSelectionChanged(bool args)
        {
            var modelCtrl = m_setupModelProvider.HopInjectionRxOperation;
            modelCtrl.TimMonitoringStatus = args;
        }

        /// <summary>
        /// Sets the expected HOP format. The view refreshes when the Rx HOP model is delivered
        /// again.
        /// </summary>
        private void OnRxHopFormatSelectionChanged(TraceFormat args)
        {
            var modelCtrl = m_setupModelProvider.HopInjectionRxOperation;
            modelCtrl.ExpectedTraceFormat = args;
        }

        /// <summary>
        /// HOP expected trace edit: pad, compare, and write with the cached expected format only
        /// when the encoded value changed.
        /// </summary>
        private void OnRxHopExpectedTraceChanged(IStringContainerT50 args)
        {
            var currentValue = m_rxHopCurrentTrace.StringEncoded;
            var resultStringContainter = GetStringContainerT50(args, m_rxHopT50ValueTranslator);

            // No op if value is unchanged
            if (!resultStringContainter.StringEncoded.Equals(currentValue))
            {
                var modelCtrl = m_setupModelProvider.HopInjectionRxOperation;
                modelCtrl.SetExpectedTraceMessage(m_rxHopCurrentTraceFormatValue, resultStringContainter);
            }
        }

        /// <summary>
        /// Stores the HOP receive padding in the 16-byte or 64-byte slot of the cached expected
        /// format.
        /// </summary>
        private void OnRxHopPaddingSelectionChanged(T50Padding args)
        {
            var modelCtrl = m_setupModelProvider.HopTraceLabelPaddingSettingsRxOperation;

            if (m_rxHopCurrentTraceFormatValue.Equals(TraceFormat._16Bytes))
            {
                modelCtrl.SetCurrentPaddingFor16Bytes(args);
            }
            else if (m_rxHopCurrentTraceFormatValue.Equals(TraceFormat._64Bytes))
            {
                modelCtrl.SetCurrentPaddingFor64Bytes(args);
            }
        }

        /// <summary>
        /// HOP receive padding handler; same slot choice, null no-op and Editable replay as the
        /// other padding handlers.
        /// </summary>
        private void HopTraceLabelPaddingSettingsRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            if (dataModel != null)
            {
                m_rxHopPaddingSettings = (IDbTracesLabelsPaddingSettings)dataModel;

                if (m_rxHopCurrentTraceFormatValue.Equals(TraceFormat._16Bytes))
                {
                    m_rxHopPaddingPresenter.SetDbData(m_rxHopPaddingSettings.PaddingFor16Bytes);
                    m_rxHopT50ValueTranslator.Padding = m_rxHopPaddingSettings.PaddingFor16Bytes.Value;
                }
                else
                {
                    m_rxHopPaddingPresenter.SetDbData(m_rxHopPaddingSettings.PaddingFor64Bytes);
                    m_rxHopT50ValueTranslator.Padding = m_rxHopPaddingSettings.PaddingFor64Bytes.Value;
                }

                if (m_rxHopTraceState.Equals(DataState.Editable))
                {
                    this.OnRxHopExpectedTraceChanged(m_rxHopCurrentTrace);
                }
            }
        }

        /// <summary>
        /// Besides TIM, format and trace, this model fills the HOP PLM box and the HOP expected
        /// signal label, which have no model of their own.
        /// </summary>
        private void RxHopReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var hopInjectionRx = (IDbBasePathInjectionRx)dataModel;

            m_rxHopCurrentTraceFormatValue = hopInjectionRx.ExpectedTraceFormat.Value;
            m_rxHopCurrentTrace = hopInjectionRx.ExpectedTraceMessages[m_rxHopCurrentTraceFormatValue].Value;
            m_rxHopTraceState = hopInjectionRx.ExpectedTraceMessages[m_rxHopCurrentTraceFormatValue].State;

            m_rxHopExpectedPresenter.MaxChar = SonetSdhT50ValueTranslator.GetMaxChar(m_rxHopCurrentTraceFormatValue);
            m_rxHopT50ValueTranslator.TraceFormat = m_rxHopCurrentTraceFormatValue;

            HopTraceLabelPaddingSettingsRxReceivedHandler(null, m_rxHopPaddingSettings);


            m_rxHopTimPresenter.SetDbData(hopInjectionRx.TimMonitoringStatus);
            m_rxHopFormatPresenter.SetDbData(hopInjectionRx.ExpectedTraceFormat);
            m_rxHopExpectedPresenter.SetDbData(hopInjectionRx.ExpectedTraceMessages[m_rxHopCurrentTraceFormatValue]);
            m_rxHopPlmLabelPresenter.SetDbData(hopInjectionRx.PlmMonitoringStatus);
            m_rxHopOhPresenter.SetDbData(hopInjectionRx.ExpectedPathSignalLabel);
        }
        #endregion


        #region Receive Section LOP
        /// <summary>
        /// The TIM flag goes to the Tu3 or the non-TU3 LOP Rx operation according to LoTypeRx.
        /// </summary>
        private void OnRxLopTimSelectionChanged(bool args)
        {
            if (m_traceLabelLayoutParam.LoTypeRx == LoType.Tu3)
            {
                var modelCtrl = m_setupModelProvider.Tu3LopInjectionRxOperation;
                modelCtrl.TimMonitoringStatus = args;
            }
            else
            {
                var modelCtrl = m_setupModelProvider.LopInjectionRxOperation;
                modelCtrl.TimMonitoringStatus = args;
            }
        }

        /// <summary>
        /// The expected LOP format is routed the same way by LoTypeRx.
        /// </summary>
        private void OnRxLopFormatSelectionChanged(TraceFormat args)
        {
            if (m_traceLabelLayoutParam.LoTypeRx == LoType.Tu3)
            {
                var modelCtrl = m_setupModelProvider.Tu3LopInjectionRxOperation;
                modelCtrl.ExpectedTraceFormat = args;
            }
            else
            {
                var modelCtrl = m_setupModelProvider.LopInjectionRxOperation;
                modelCtrl.ExpectedTraceFormat = args;
            }
        }

        /// <summary>
        /// Both LOP Rx operations use SetExpectedTraceMessage; LoTypeRx only selects which one is
        /// called. The write is skipped when the encoded value is unchanged.
        /// </summary>
        private void OnRxLopExpectedTraceChanged(IStringContainerT50 args)
        {
            var currentValue = m_rxLopCurrentTrace.StringEncoded;
            var resultStringContainter = GetStringContainerT50(args, m_rxLopT50ValueTranslator);

            // No op if value is unchanged
            if (!resultStringContainter.StringEncoded.Equals(currentValue))
            {
                if (m_traceLabelLayoutParam.LoTypeRx == LoType.Tu3)
                {
                    var modelCtrl = m_setupModelProvider.Tu3LopInjectionRxOperation;
                    modelCtrl.SetExpectedTraceMessage(m_rxLopCurrentTraceFormatValue, resultStringContainter);
                }
                else
                {
                    var modelCtrl = m_setupModelProvider.LopInjectionRxOperation;
                    modelCtrl.SetExpectedTraceMessage(m_rxLopCurrentTraceFormatValue, resultStringContainter);
                }
            }
        }

        /// <summary>
        /// A single padding operation serves both LOP kinds; the slot follows the cached expected
        /// format.
        /// </summary>
        private void OnRxLopPaddingSelectionChanged(T50Padding args)
        {
            var modelCtrl = m_setupModelProvider.LopTraceLabelPaddingSettingsRxOperation;

            if (m_rxLopCurrentTraceFormatValue.Equals(TraceFormat._16Bytes))
            {
                modelCtrl.SetCurrentPaddingFor16Bytes(args);
            }
            else if (m_rxLopCurrentTraceFormatValue.Equals(TraceFormat._64Bytes))
            {
                modelCtrl.SetCurrentPaddingFor64Bytes(args);
            }
        }

        /// <summary>
        /// LOP receive padding handler, with the same slot choice, null no-op and Editable replay.
        /// </summary>
        private void LopTraceLabelPaddingSettingsRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            if (dataModel != null)
            {
                m_rxLopPaddingSettings = (IDbTracesLabelsPaddingSettings)dataModel;

                if (m_rxLopCurrentTraceFormatValue.Equals(TraceFormat._16Bytes))
                {
                    m_rxLopPaddingPresenter.SetDbData(m_rxLopPaddingSettings.PaddingFor16Bytes);
                    m_rxLopT50ValueTranslator.Padding = m_rxLopPaddingSettings.PaddingFor16Bytes.Value;
                }
                else
                {
                    m_rxLopPaddingPresenter.SetDbData(m_rxLopPaddingSettings.PaddingFor64Bytes);
                    m_rxLopT50ValueTranslator.Padding = m_rxLopPaddingSettings.PaddingFor64Bytes.Value;
                }

                if (m_rxLopTraceState.Equals(DataState.Editable))
                {
                    this.OnRxLopExpectedTraceChanged(m_rxLopCurrentTrace);
                }
            }
        }

        /// <summary>
        /// Reads the LOP receive model as IDbBasePathInjectionRx for Tu3 or as IDbLpInjectionRx
        /// otherwise. Each branch sets the expected label on the LOP label presenter that exists
        /// for that type. TIM, format, trace and PLM are then applied after the branch, following
        /// the same order as the other trace handlers.
        /// </summary>
        private void RxLopReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbDataState timData;
            IDbDataState traceFormatData;
            IDbDataState traceMessageData;
            IDbDataState plmData;

            if (m_traceLabelLayoutParam.LoTypeRx == LoType.Tu3)
            {
                var lopTu3InjectionRx = (IDbBasePathInjectionRx)dataModel;

                m_rxLopCurrentTraceFormatValue = lopTu3InjectionRx.ExpectedTraceFormat.Value;
                m_rxLopCurrentTrace = lopTu3InjectionRx.ExpectedTraceMessages[m_rxLopCurrentTraceFormatValue].Value;
                m_rxLopTraceState = lopTu3InjectionRx.ExpectedTraceMessages[m_rxLopCurrentTraceFormatValue].State;

                timData = lopTu3InjectionRx.TimMonitoringStatus;
                traceFormatData = lopTu3InjectionRx.ExpectedTraceFormat;
                traceMessageData = lopTu3InjectionRx.ExpectedTraceMessages[m_rxLopCurrentTraceFormatValue];
                plmData = lopTu3InjectionRx.PlmMonitoringStatus;
                // For Tu3 only m_rxTu3LopOhPresenter was created, so the label goes there.
                m_rxTu3LopOhPresenter.SetDbData(lopTu3InjectionRx.ExpectedPathSignalLabel);
            }
            else
            {
                var lopInjectionRx = (IDbLpInjectionRx)dataModel;

                m_rxLopCurrentTraceFormatValue = lopInjectionRx.ExpectedTraceFormat.Value;
                m_rxLopCurrentTrace = lopInjectionRx.ExpectedTraceMessages[m_rxLopCurrentTraceFormatValue].Value;
                m_rxLopTraceState = lopInjectionRx.ExpectedTraceMessages[m_rxLopCurrentTraceFormatValue].State;

                timData = lopInjectionRx.TimMonitoringStatus;
                traceFormatData = lopInjectionRx.ExpectedTraceFormat;
                traceMessageData = lopInjectionRx.ExpectedTraceMessages[m_rxLopCurrentTraceFormatValue];
                plmData = lopInjectionRx.PlmMonitoringStatus;
                // For other LO types only m_rxLopOhPresenter exists.
                m_rxLopOhPresenter.SetDbData(lopInjectionRx.ExpectedPathSignalLabel);
            }
            m_rxLopExpectedPresenter.MaxChar = SonetSdhT50ValueTranslator.GetMaxChar(m_rxLopCurrentTraceFormatValue);
            m_rxLopT50ValueTranslator.TraceFormat = m_rxLopCurrentTraceFormatValue;

            LopTraceLabelPaddingSettingsRxReceivedHandler(null, m_rxLopPaddingSettings);

            m_rxLopTimPresenter.SetDbData(timData);
            m_rxLopFormatPresenter.SetDbData(traceFormatData);
            m_rxLopExpectedPresenter.SetDbData(traceMessageData);
            m_rxLopPlmLabelPresenter.SetDbData(plmData);
        }
        #endregion



        #region Transmit Section HOP Path Signal Label
        /// <summary>
        /// Writes the chosen HOP signal label to the HOP overhead transmit operation.
        /// </summary>
        private void OnTxHopLabelSelectionChanged(PathSignalLabel args)
        {
            var modelCtrl = m_setupModelProvider.HopOhInjectionTxOperation;
            modelCtrl.PathSignalLabel = args;
        }

        /// <summary>
        /// The HOP overhead model carries only the signal label shown in the HOP transmit label
        /// list.
        /// </summary>
        private void TxHopOhReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var hopOhInjection = (IDbBasePathOhInjection)dataModel;
            m_txHopOhPresenter.SetDbData(hopOhInjection.PathSignalLabel);
        }

        #endregion


        #region Transmit Section LOP VT and PATH Signal Label
        /// <summary>
        /// Writes only when LoTypeTx is not Tu3, which matches the VT label presenter that uses
        /// this callback.
        /// </summary>
        private void OnTxLopLabelSelectionChanged(VtSignalLabel args)
        {
            if (m_traceLabelLayoutParam.LoTypeTx != LoType.Tu3)
            {
                var modelCtrl = m_setupModelProvider.LopOhInjectionTxOperation;
                modelCtrl.PathSignalLabel = args;
            }

        }

        /// <summary>
        /// Writes only when LoTypeTx is Tu3, sending the path signal label to the TU3 overhead
        /// operation.
        /// </summary>
        private void OnTxTu3LopLabelSelectionChanged(PathSignalLabel args)
        {
            if (m_traceLabelLayoutParam.LoTypeTx == LoType.Tu3)
            {
                var modelCtrl = m_setupModelProvider.LopTu3OhInjectionTxOperation;
                modelCtrl.PathSignalLabel = args;
            }

        }

        /// <summary>
        /// The cast and target presenter follow LoTypeTx: IDbBasePathOhInjection goes to the TU3
        /// list, IDbLpOhInjection to the VT list.
        /// </summary>
        private void TxLopOhReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            if (m_traceLabelLayoutParam.LoTypeTx == LoType.Tu3)
            {
                var lopOhInjection = (IDbBasePathOhInjection)dataModel;
                m_txTu3LopOhPresenter.SetDbData(lopOhInjection.PathSignalLabel);
            }
            else
            {
                var lopOhInjection = (IDbLpOhInjection)dataModel;
                m_txLopOhPresenter.SetDbData(lopOhInjection.PathSignalLabel);
            }
        }

        #endregion


        #region Receive Section HOP Path Signal Label

        /// <summary>
        /// The HOP expected label is a field of HopInjectionRxOperation; it has no separate
        /// overhead operation.
        /// </summary>
        private void OnRxHopLabelExpectedSelectionChanged(PathSignalLabel args)
        {
            var modelCtrl = m_setupModelProvider.HopInjectionRxOperation;
            modelCtrl.ExpectedPathSignalLabel = args;
        }
        /// <summary>
        /// The HOP PLM monitoring flag is also written through HopInjectionRxOperation.
        /// </summary>
        private void OnRxHopPlmLabelSelectionChanged(bool args)
        {
            var modelCtrl = m_setupModelProvider.HopInjectionRxOperation;
            modelCtrl.PlmMonitoringStatus = args;
        }
        #endregion


        #region Receive Section LOP VT and PATH Signal Label
        /// <summary>
        /// The LOP PLM flag goes to the Tu3 or non-TU3 Rx operation according to LoTypeRx.
        /// </summary>
        private void OnRxLopPlmLabelSelectionChanged(bool args)
        {
            if (m_traceLabelLayoutParam.LoTypeRx == LoType.Tu3)
            {
                var modelCtrl = m_setupModelProvider.Tu3LopInjectionRxOperation;
                modelCtrl.PlmMonitoringStatus = args;
            }
            else
            {
                var modelCtrl = m_setupModelProvider.LopInjectionRxOperation;
                modelCtrl.PlmMonitoringStatus = args;
            }
        }

        /// <summary>
        /// Writes only for non-TU3 receive, the case where this VtSignalLabel presenter exists.
        /// </summary>
        private void OnRxLopLabelExpectedSelectionChanged(VtSignalLabel args)
        {
            if (m_traceLabelLayoutParam.LoTypeRx != LoType.Tu3)
            {
                var modelCtrl = m_setupModelProvider.LopInjectionRxOperation;
                modelCtrl.ExpectedPathSignalLabel = args;
            }
        }
        /// <summary>
        /// Writes only for TU3 receive, where the expected label is a PathSignalLabel.
        /// </summary>
        private void OnRxTu3LopLabelExpectedSelectionChanged(PathSignalLabel args)
        {
            if (m_traceLabelLayoutParam.LoTypeRx == LoType.Tu3)
            {
                var modelCtrl = m_setupModelProvider.Tu3LopInjectionRxOperation;
                modelCtrl.ExpectedPathSignalLabel = args;
            }
        }

        #endregion

        #region Transmit Section HOP TCM
        /// <summary>
        /// APID edits go through GetApidContainer, which re-pads with the translator's padding
        /// character. InjectedApid is assigned only when the encoded string differs from the cached
        /// APID.
        /// </summary>
        private void OnTxTcmHopChanged(IStringContainerT50 args)
        {
            var currentValue = m_txTcmHopCurrentApid.StringEncoded;
            var resultStringContainter = GetApidContainer(args, m_txTcmHopSonetSdhApidValueTranslator);

            // No op if value is unchanged
            if (!resultStringContainter.StringEncoded.Equals(currentValue))
            {
                var modelCtrl = m_setupModelProvider.HopTcmInjectionTxOperation;
                modelCtrl.InjectedApid = resultStringContainter;
            }
        }

        /// <summary>
        /// TCM padding always goes to the 16-byte slot; no trace format is involved.
        /// </summary>
        private void OnTxTcmHopPaddingSelectionChanged(T50Padding args)
        {
            var modelCtrl = m_setupModelProvider.HopTcmTraceLabelPaddingSettingsTxOperation;
            modelCtrl.SetCurrentPaddingFor16Bytes(args);
        }

        /// <summary>
        /// TCM padding handler: only PaddingFor16Bytes feeds the list and translator. An Editable
        /// APID is replayed and written only if re-padding changes its encoded form.
        /// </summary>
        private void HopTcmTraceLabelPaddingSettingsTxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            if (dataModel != null)
            {
                m_txTcmHopPaddingSettings = (IDbTracesLabelsPaddingSettings)dataModel;

                m_txTcmHopPaddingPresenter.SetDbData(m_txTcmHopPaddingSettings.PaddingFor16Bytes);
                m_txTcmHopSonetSdhApidValueTranslator.Padding = m_txTcmHopPaddingSettings.PaddingFor16Bytes.Value;

                if (m_txTcmHopTraceState.Equals(DataState.Editable))
                {
                    this.OnTxTcmHopChanged(m_txTcmHopCurrentApid);
                }
            }
        }

        /// <summary>
        /// TCM transmit model: cache the APID and its state, replay the padding handler, then show
        /// the APID. There is no format or MaxChar step, since the APID MaxChar was set at
        /// registration.
        /// </summary>
        private void TxTcmHopReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var hopTcmInjectionTx = (IDbTcmInjectionTx)dataModel;

            m_txTcmHopCurrentApid = hopTcmInjectionTx.InjectedApid.Value;
            m_txTcmHopTraceState = hopTcmInjectionTx.InjectedApid.State;

            HopTcmTraceLabelPaddingSettingsTxReceivedHandler(null, m_txTcmHopPaddingSettings);


            m_txTcmHopPresenter.SetDbData(hopTcmInjectionTx.InjectedApid);
        }
        #endregion

        #region Transmit Section LOP TCM
        /// <summary>
        /// LOP TCM APID edit; same steps as HOP, written through LopTcmInjectionTxOperation.
        /// </summary>
        private void OnTxTcmLopChanged(IStringContainerT50 args)
        {
            var currentValue = m_txTcmLopCurrentApid.StringEncoded;
            var resultStringContainter = GetApidContainer(args, m_txTcmLopSonetSdhApidValueTranslator);

            // No op if value is unchanged
            if (!resultStringContainter.StringEncoded.Equals(currentValue))
            {
                var modelCtrl = m_setupModelProvider.LopTcmInjectionTxOperation;
                modelCtrl.InjectedApid = resultStringContainter;
            }
        }

        /// <summary>
        /// LOP TCM transmit padding, always in the 16-byte slot.
        /// </summary>
        private void OnTxTcmLopPaddingSelectionChanged(T50Padding args)
        {
            var modelCtrl = m_setupModelProvider.LopTcmTraceLabelPaddingSettingsTxOperation;
            modelCtrl.SetCurrentPaddingFor16Bytes(args);
        }

        /// <summary>
        /// LOP TCM transmit padding handler; same 16-byte-only pattern as HOP.
        /// </summary>
        private void LopTcmTraceLabelPaddingSettingsTxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            if (dataModel != null)
            {
                m_txTcmLopPaddingSettings = (IDbTracesLabelsPaddingSettings)dataModel;

                m_txTcmLopPaddingPresenter.SetDbData(m_txTcmLopPaddingSettings.PaddingFor16Bytes);
                m_txTcmLopSonetSdhApidValueTranslator.Padding = m_txTcmLopPaddingSettings.PaddingFor16Bytes.Value;

                if (m_txTcmLopTraceState.Equals(DataState.Editable))
                {
                    this.OnTxTcmLopChanged(m_txTcmLopCurrentApid);
                }
            }
        }

        /// <summary>
        /// LOP TCM transmit model, handled like the HOP TCM one. It is subscribed only while LOP
        /// TCM is enabled.
        /// </summary>
        private void TxTcmLopReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var lopTcmInjectionTx = (IDbTcmInjectionTx)dataModel;

            m_txTcmLopCurrentApid = lopTcmInjectionTx.InjectedApid.Value;
            m_txTcmLopTraceState = lopTcmInjectionTx.InjectedApid.State;

            LopTcmTraceLabelPaddingSettingsTxReceivedHandler(null, m_txTcmLopPaddingSettings);

            m_txTcmLopPresenter.SetDbData(lopTcmInjectionTx.InjectedApid);
        }

        #endregion


        #region Receive Section HOP TCM
        /// <summary>
        /// Writes the receive HOP TCM enable box to MonitoringAlarmTim.
        /// </summary>
        private void OnRxTcmEnableHopSelectionChanged(bool args)
        {
            var modelCtrl = m_setupModelProvider.HopTcmInjectionRxOperation;
            modelCtrl.MonitoringAlarmTim = args;
        }


        /// <summary>
        /// Expected HOP APID edit: re-pad, compare with the cached APID, and assign ExpectedApid
        /// only on change.
        /// </summary>
        private void OnRxTcmHopChanged(IStringContainerT50 args)
        {
            var currentValue = m_rxTcmHopCurrentApid.StringEncoded;
            var resultStringContainter = GetApidContainer(args, m_rxTcmHopSonetSdhApidValueTranslator);

            // No op if value is unchanged
            if (!resultStringContainter.StringEncoded.Equals(currentValue))
            {
                var modelCtrl = m_setupModelProvider.HopTcmInjectionRxOperation;
                modelCtrl.ExpectedApid = resultStringContainter;
            }
        }

        /// <summary>
        /// Receive HOP TCM padding, stored in the 16-byte slot.
        /// </summary>
        private void OnRxTcmHopPaddingSelectionChanged(T50Padding args)
        {
            var modelCtrl = m_setupModelProvider.HopTcmTraceLabelPaddingSettingsRxOperation;
            modelCtrl.SetCurrentPaddingFor16Bytes(args);
        }

        /// <summary>
        /// Receive HOP TCM padding handler; it updates the list and translator from
        /// PaddingFor16Bytes and replays an Editable expected APID.
        /// </summary>
        private void HopTcmTraceLabelPaddingSettingsRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            if (dataModel != null)
            {

                m_rxTcmHopPaddingSettings = (IDbTracesLabelsPaddingSettings)dataModel;

                m_rxTcmHopPaddingPresenter.SetDbData(m_rxTcmHopPaddingSettings.PaddingFor16Bytes);
                m_rxTcmHopSonetSdhApidValueTranslator.Padding = m_rxTcmHopPaddingSettings.PaddingFor16Bytes.Value;

                if (m_rxTcmHopTraceState.Equals(DataState.Editable))
                {
                    this.OnRxTcmHopChanged(m_rxTcmHopCurrentApid);
                }
           
            }
        }

        /// <summary>
        /// Receive HOP TCM model: cache, replay padding, then fill the APID box and the alarm TIM
        /// box.
        /// </summary>
        private void RxTcmHopReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var hopTcmInjectionRx = (IDbTcmInjectionRx)dataModel;

            m_rxTcmHopCurrentApid = hopTcmInjectionRx.ExpectedApid.Value;
            m_rxTcmHopTraceState = hopTcmInjectionRx.ExpectedApid.State;

            HopTcmTraceLabelPaddingSettingsRxReceivedHandler(null, m_rxTcmHopPaddingSettings);

            m_rxTcmHopPresenter.SetDbData(hopTcmInjectionRx.ExpectedApid);
            m_rxTcmHopAlarmTimPresenter.SetDbData(hopTcmInjectionRx.MonitoringAlarmTim);
        }
        #endregion

        #region Receive Section LOP TCM
        /// <summary>
        /// Writes the receive LOP TCM enable box to MonitoringAlarmTim.
        /// </summary>
        private void OnRxTcmEnableLopSelectionChanged(bool args)
        {
            var modelCtrl = m_setupModelProvider.LopTcmInjectionRxOperation;
            modelCtrl.MonitoringAlarmTim = args;
        }

        /// <summary>
        /// Receive LOP TCM padding, stored in the 16-byte slot.
        /// </summary>
        private void OnRxTcmLopPaddingSelectionChanged(T50Padding args)
        {
            var modelCtrl = m_setupModelProvider.LopTcmTraceLabelPaddingSettingsRxOperation;
            modelCtrl.SetCurrentPaddingFor16Bytes(args);
        }

        /// <summary>
        /// Expected LOP APID edit, written through LopTcmInjectionRxOperation only when the encoded
        /// value changed.
        /// </summary>
        private void OnRxTcmLopChanged(IStringContainerT50 args)
        {
            var currentValue = m_rxTcmLopCurrentApid.StringEncoded;
            var resultStringContainter = GetApidContainer(args, m_rxTcmLopSonetSdhApidValueTranslator);

            // No op if value is unchanged
            if (!resultStringContainter.StringEncoded.Equals(currentValue))
            {
                var modelCtrl = m_setupModelProvider.LopTcmInjectionRxOperation;
                modelCtrl.ExpectedApid = resultStringContainter;
            }
        }

        /// <summary>
        /// Receive LOP TCM padding handler, following the HOP TCM pattern.
        /// </summary>
        private void LopTcmTraceLabelPaddingSettingsRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            if (dataModel != null)
            {
                m_rxTcmLopPaddingSettings = (IDbTracesLabelsPaddingSettings)dataModel;

                m_rxTcmLopPaddingPresenter.SetDbData(m_rxTcmLopPaddingSettings.PaddingFor16Bytes);
                m_rxTcmLopSonetSdhApidValueTranslator.Padding = m_rxTcmLopPaddingSettings.PaddingFor16Bytes.Value;


                if (m_rxTcmLopTraceState.Equals(DataState.Editable))
                {
                    this.OnRxTcmLopChanged(m_rxTcmLopCurrentApid);
                }
            }
        }

        /// <summary>
        /// Receive LOP TCM model, handled like the HOP one. It is connected only while LOP TCM is
        /// enabled.
        /// </summary>
        private void RxTcmLopReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var lopTcmRecRx = (IDbTcmInjectionRx)dataModel;

            m_rxTcmLopCurrentApid = lopTcmRecRx.ExpectedApid.Value;
            m_rxTcmLopTraceState = lopTcmRecRx.ExpectedApid.State;

            LopTcmTraceLabelPaddingSettingsRxReceivedHandler(null, m_rxTcmLopPaddingSettings);


            m_rxTcmLopPresenter.SetDbData(lopTcmRecRx.ExpectedApid);
            m_rxTcmLopAlarmTimPresenter.SetDbData(lopTcmRecRx.MonitoringAlarmTim);
        }
        #endregion




        /// <summary>
        /// Sets m_lopPresent from the state of the Lo field through LopPresent, then re-evaluates
        /// which models to connect.
        /// </summary>
        private void SonetSdhSetupReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var sonetSdhSetup = (IDbSonetSdhSetup)dataModel;
            m_lopPresent = LopPresent(sonetSdhSetup.Lo);
            this.EvaluateModelConnections();
        }

        /// <summary>
        /// Only TcmEnable is read. Every delivery re-runs EvaluateModelConnections, and when the
        /// flag has not changed that run only sends the control setup to the view again.
        /// </summary>
        private void LopTcmConfigurationCoupledReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var lopTcmConfigurationCoupled = (IDbTcmConfigurationCoupled)dataModel;
            m_lopTcmEnabled = lopTcmConfigurationCoupled.TcmEnable.Value;
            this.EvaluateModelConnections();
        }

        /// <summary>
        /// HOP counterpart: sets m_hopTcmEnabled and re-evaluates the connections.
        /// </summary>
        private void HopTcmConfigurationCoupledReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var hopTcmConfigurationCoupled = (IDbTcmConfigurationCoupled)dataModel;
            m_hopTcmEnabled = hopTcmConfigurationCoupled.TcmEnable.Value;
            this.EvaluateModelConnections();
        }



        /// <summary>
        /// Wraps the edited value in StringT50Util with the translator's padding character and
        /// returns the util's StringContainerT50. Callers compare its StringEncoded with the cached
        /// trace.
        /// </summary>
        private static StringContainerT50 GetStringContainerT50(IStringContainerT50 args, T50ValueTranslator<IStringContainerT50> t50Translator)
        {
            char thePaddingChar = t50Translator.GetPaddingChar();

            var inputStringContainerT50Util = new StringT50Util(args) { PaddingCharacter = thePaddingChar };
            return inputStringContainerT50Util.StringContainerT50;
        }

        /// <summary>
        /// Takes the util's UnpaddedString and builds an ApidContainer from it with the same
        /// padding character. Callers assign the result as the APID.
        /// </summary>
        private static ApidContainer GetApidContainer(IStringContainerT50 args, T50ValueTranslator<IApidContainer> t50Translator)
        {
            char thePaddingChar = t50Translator.GetPaddingChar();

            var inputStringContainerT50Util = new StringT50Util(args) { PaddingCharacter = thePaddingChar };

            var apidContainerUtil = new ApidContainerUtil(inputStringContainerT50Util.UnpaddedString, thePaddingChar);
            return apidContainerUtil.ApidContainer;
        }




        /// <summary>
        /// Brings subscriptions in line with the three flags. Each group (HOP TCM, LOP, LOP TCM) is
        /// added when its flag is true and the group is not connected, and removed when the flag is
        /// false and the group is connected. Otherwise it is left alone. Example: HOP TCM arrives
        /// true, then true again, then false. The first call adds four distributions, the second
        /// changes nothing, and the third removes them.
        /// </summary>
        private void EvaluateModelConnections()
        {
            bool updateOrder = false;

            // The HOP TCM group has four distributions: Tx APID, Tx padding, Rx APID and Rx
            // padding.
            if (m_hopTcmEnabled && !m_tcmModelsConnected)
            {
                ModelDistributionOrder.Add(Distribution.Of(((ITraceLabelTxSetupModelProvider)m_setupModelProvider).HopTcmInjectionTxID)
                                                        .To(TxTcmHopReceivedHandler)
                                                        .At(DeliveryRate.Instant));

                ModelDistributionOrder.Add(Distribution.Of(((ITraceLabelTxSetupModelProvider)m_setupModelProvider).HopTcmTraceLabelPaddingSettingsTxID)
                                                    .To(HopTcmTraceLabelPaddingSettingsTxReceivedHandler)
                                                    .At(DeliveryRate.Instant));

                ModelDistributionOrder.Add(Distribution.Of(((ITraceLabelRxSetupModelProvider)m_setupModelProvider).HopTcmInjectionRxID)
                                                        .To(RxTcmHopReceivedHandler)
                                                        .At(DeliveryRate.Instant));

                ModelDistributionOrder.Add(Distribution.Of(((ITraceLabelRxSetupModelProvider)m_setupModelProvider).HopTcmTraceLabelPaddingSettingsRxID)
                                                    .To(HopTcmTraceLabelPaddingSettingsRxReceivedHandler)
                                                    .At(DeliveryRate.Instant));

                m_tcmModelsConnected = true;
                updateOrder = true;
            }
            else if (!m_hopTcmEnabled && m_tcmModelsConnected)
            {
                // The flag is cleared first, then the four distributions are removed by the same
                // model IDs used when adding them.
                m_tcmModelsConnected = false;

                ModelDistributionOrder.Remove(((ITraceLabelTxSetupModelProvider)m_setupModelProvider).HopTcmInjectionTxID);
                ModelDistributionOrder.Remove(((ITraceLabelTxSetupModelProvider)m_setupModelProvider).HopTcmTraceLabelPaddingSettingsTxID);
                ModelDistributionOrder.Remove(((ITraceLabelRxSetupModelProvider)m_setupModelProvider).HopTcmInjectionRxID);
                ModelDistributionOrder.Remove(((ITraceLabelRxSetupModelProvider)m_setupModelProvider).HopTcmTraceLabelPaddingSettingsRxID);

                updateOrder = true;
            }

            // The LOP group has five distributions: Tx trace, Tx padding, Tx overhead, Rx trace
            // and Rx padding. The receive LOP label has no model of its own; it comes with the Rx
            // trace model.
            if (m_lopPresent && !m_lopModelsConnected)
            {
                ModelDistributionOrder.Add(Distribution.Of(((ITraceLabelTxSetupModelProvider)m_setupModelProvider).LopInjectionTxID)
                                                        .To(TxLopReceivedHandler)
                                                        .At(DeliveryRate.Instant));

                ModelDistributionOrder.Add(Distribution.Of(((ITraceLabelTxSetupModelProvider)m_setupModelProvider).LopTraceLabelPaddingSettingsTxID)
                                                    .To(LopTraceLabelPaddingSettingsTxReceivedHandler)
                                                    .At(DeliveryRate.Instant));

                ModelDistributionOrder.Add(Distribution.Of(((ITraceLabelTxSetupModelProvider)m_setupModelProvider).LopOhInjectionTxID)
                                                        .To(TxLopOhReceivedHandler)
                                                        .At(DeliveryRate.Instant));

                ModelDistributionOrder.Add(Distribution.Of(((ITraceLabelRxSetupModelProvider)m_setupModelProvider).LopInjectionRxID)
                                                        .To(RxLopReceivedHandler)
                                                        .At(DeliveryRate.Instant));

                ModelDistributionOrder.Add(Distribution.Of(((ITraceLabelRxSetupModelProvider)m_setupModelProvider).LopTraceLabelPaddingSettingsRxID)
                                                    .To(LopTraceLabelPaddingSettingsRxReceivedHandler)
                                                    .At(DeliveryRate.Instant));

                m_lopModelsConnected = true;
                updateOrder = true;
            }
            else if (!m_lopPresent && m_lopModelsConnected)
            {
                // LOP is no longer present, so all five LOP models are dropped and the flag is
                // reset.
                m_lopModelsConnected = false;

                ModelDistributionOrder.Remove(((ITraceLabelTxSetupModelProvider)m_setupModelProvider).LopInjectionTxID);
                ModelDistributionOrder.Remove(((ITraceLabelTxSetupModelProvider)m_setupModelProvider).LopTraceLabelPaddingSettingsTxID);
                ModelDistributionOrder.Remove(((ITraceLabelTxSetupModelProvider)m_setupModelProvider).LopOhInjectionTxID);

                ModelDistributionOrder.Remove(((ITraceLabelRxSetupModelProvider)m_setupModelProvider).LopInjectionRxID);
                ModelDistributionOrder.Remove(((ITraceLabelRxSetupModelProvider)m_setupModelProvider).LopTraceLabelPaddingSettingsRxID);
                
                updateOrder = true;
            }

            // m_lopTcmEnabled can become true only if LopTcmConfigurationTxID was non-null when
            // the models were connected.
            if (m_lopTcmEnabled && !m_lopTcmModelsConnected)
            {
                ModelDistributionOrder.Add(Distribution.Of(((ITraceLabelTxSetupModelProvider)m_setupModelProvider).LopTcmInjectionTxID)
                                                        .To(TxTcmLopReceivedHandler)
                                                        .At(DeliveryRate.Instant));

                ModelDistributionOrder.Add(Distribution.Of(((ITraceLabelTxSetupModelProvider)m_setupModelProvider).LopTcmTraceLabelPaddingSettingsTxID)
                                                    .To(LopTcmTraceLabelPaddingSettingsTxReceivedHandler)
                                                    .At(DeliveryRate.Instant));

                ModelDistributionOrder.Add(Distribution.Of(((ITraceLabelRxSetupModelProvider)m_setupModelProvider).LopTcmInjectionRxID)
                                                        .To(RxTcmLopReceivedHandler)
                                                        .At(DeliveryRate.Instant));

                ModelDistributionOrder.Add(Distribution.Of(((ITraceLabelRxSetupModelProvider)m_setupModelProvider).LopTcmTraceLabelPaddingSettingsRxID)
                                                    .To(LopTcmTraceLabelPaddingSettingsRxReceivedHandler)
                                                    .At(DeliveryRate.Instant));

                m_lopTcmModelsConnected = true;
                updateOrder = true;
            }
            else if (!m_lopTcmEnabled && m_lopTcmModelsConnected)
            {
                // Drops the four LOP TCM distributions once TCM is disabled.
                m_lopTcmModelsConnected = false;

                ModelDistributionOrder.Remove(((ITraceLabelTxSetupModelProvider)m_setupModelProvider).LopTcmInjectionTxID);
                ModelDistributionOrder.Remove(((ITraceLabelTxSetupModelProvider)m_setupModelProvider).LopTcmTraceLabelPaddingSettingsTxID);
                ModelDistributionOrder.Remove(((ITraceLabelRxSetupModelProvider)m_setupModelProvider).LopTcmInjectionRxID);
                ModelDistributionOrder.Remove(((ITraceLabelRxSetupModelProvider)m_setupModelProvider).LopTcmTraceLabelPaddingSettingsRxID);

                updateOrder = true;
            }

            // Applied only when at least one group changed, so repeated deliveries leave the order
            // untouched.
            if (updateOrder)
            {
                ModelDistributionOrder.ApplyOrderModifications();
            }


            m_callSetupLopControls++;
            // Runs on every evaluation, changed or not, so the view always shows or hides the LOP
            // and TCM controls for the current flags.
            m_setupView.SetupLopAndTcmControls(m_lopPresent, m_hopTcmEnabled, m_lopTcmEnabled);
            m_callSetupLopControls = 0;
        }

        /// <summary>
        /// Maps the state of the Lo field to a presence flag. READONLY, EDITABLE and PENDING give true, and
        /// every other state gives false. A PENDING value counts as present, so LOP controls and
        /// models are set up while a change is still being applied.
        /// </summary>
        private static bool LopPresent(IDbData<LoType> loType)
        {
            bool lopPresent = false;
            // Only the data state is tested; the LoType value itself does not affect the result.
            switch (loType.State)
            {
                case DataState.Readonly:
                case DataState.Editable:
                case DataState.Pending:
                    lopPresent = true;
                    break;
                default:
                    break;
            }
            return lopPresent;
        }


        /// <summary>
        /// Sets every caption: common titles first, then the Tx and Rx layer captions for each
        /// side's mode. An unknown mode throws NotSupportedException naming the side. The Tx mode
        /// is checked first, so a bad Tx mode stops before any Rx caption is set.
        /// </summary>
        private void SetupStringLabels()
        {
            LoadTitleStrings();
            // Tx
            var txMode = m_traceLabelLayoutParam.SonetSdhModeTx;
            switch (txMode)
            {
                case SonetSdhMode.Sonet:
                    LoadSonetStringsTx();
                    break;

                case SonetSdhMode.Sdh:
                    LoadSdhStringsTx();
                    break;

                default:
                    throw new NotSupportedException("TraceLabelTxRxSetupPresenter is not implementing the mode:<" + m_traceLabelLayoutParam.SonetSdhModeTx +
                                "> on Tx.");
            }
            // Rx 
            var rxMode = m_traceLabelLayoutParam.SonetSdhModeRx;
            switch (rxMode)
            {
                case SonetSdhMode.Sonet:
                    LoadSonetStringsRx();
                    break;

                case SonetSdhMode.Sdh:
                    LoadSdhStringsRx();
                    break;

                default:
                    throw new NotSupportedException("TraceLabelTxRxSetupPresenter is not implementing the mode:<" + m_traceLabelLayoutParam.SonetSdhModeRx +
                                                    "> on Rx.");
            }
        }


        /// <summary>
        /// Captions that depend on neither mode nor LO type. The Generated, Expected and Padding
        /// texts are reused across the trace, label and TCM sections.
        /// </summary>
        private void LoadTitleStrings()
        {
            ITextViewItem viewItem = m_setupView.TracesStringLabel;
            viewItem.Text = LanguageResources.Traces;
            viewItem = m_setupView.TxFormatStringLabel;
            viewItem.Text = LanguageResources.Format;
            viewItem = m_setupView.TracesGeneratedStringLabel;
            viewItem.Text = LanguageResources.Generated;
            viewItem = m_setupView.TxPaddingStringLabel;
            viewItem.Text = LanguageResources.Padding;
            viewItem = m_setupView.TracesExpectedStringLabel;
            viewItem.Text = LanguageResources.Expected;
            viewItem = m_setupView.RxFormatStringLabel;
            viewItem.Text = LanguageResources.Format;
            viewItem = m_setupView.RxPaddingStringLabel;
            viewItem.Text = LanguageResources.Padding;


            viewItem = m_setupView.LabelsStringLabel;
            viewItem.Text = LanguageResources.Labels;
            viewItem = m_setupView.LabelsGeneratedStringLabel;
            viewItem.Text = LanguageResources.Generated;
            viewItem = m_setupView.LabelsExpectedStringLabel;
            viewItem.Text = LanguageResources.Expected;

            viewItem = m_setupView.TcmStringLabel;
            viewItem.Text = LanguageResources.TCMAPI;
            viewItem = m_setupView.TcmGeneratedStringLabel;
            viewItem.Text = LanguageResources.Generated;
            viewItem = m_setupView.TcmExpectedStringLabel;
            viewItem.Text = LanguageResources.Expected;
            viewItem = m_setupView.TcmPaddingGeneratedStringLabel;
            viewItem.Text = LanguageResources.Padding;
            viewItem = m_setupView.TcmPaddingExpectedStringLabel;
            viewItem.Text = LanguageResources.Padding;
        }

        /// <summary>
        /// SDH transmit captions. The LOP, LOP overhead and LOP TCM captions switch to their TU3
        /// variants when LoTypeTx is Tu3.
        /// </summary>
        private void LoadSdhStringsTx()
        {
            bool isLoTypeTu3 = m_traceLabelLayoutParam.LoTypeTx == LoType.Tu3;

            ITextViewItem viewItem = m_setupView.TxRsStringLabel;
            viewItem.Text = LanguageResources.SdhTxRs;
            viewItem = m_setupView.TxHopStringLabel;
            viewItem.Text = LanguageResources.SdhTxHop;
            viewItem = m_setupView.TxLopStringLabel;
            viewItem.Text = isLoTypeTu3 ? LanguageResources.SdhTxLopTu3 : LanguageResources.SdhTxLop;

            viewItem = m_setupView.TxHopOhStringLabel;
            viewItem.Text = LanguageResources.SdhTxHopOh;
            viewItem = m_setupView.TxLopOhStringLabel;
            viewItem.Text = isLoTypeTu3 ? LanguageResources.SdhTxLopTu3Oh : LanguageResources.SdhTxLopOh;

            viewItem = m_setupView.TxTcmHopStringLabel;
            viewItem.Text = LanguageResources.SdhTxTcmHop;
            viewItem = m_setupView.TxTcmLopStringLabel;
            viewItem.Text = isLoTypeTu3 ? LanguageResources.SdhTxTcmLopTu3 : LanguageResources.SdhTxTcmLop;
        }
        /// <summary>
        /// SONET transmit captions ignore LoTypeTx and use the same LOP strings for every LO type.
        /// </summary>
        private void LoadSonetStringsTx()
        {
            ITextViewItem viewItem = m_setupView.TxRsStringLabel;
            viewItem.Text = LanguageResources.SonetTxRs;
            viewItem = m_setupView.TxHopStringLabel;
            viewItem.Text = LanguageResources.SonetTxHop;
            viewItem = m_setupView.TxLopStringLabel;
            viewItem.Text = LanguageResources.SonetTxLop;

            viewItem = m_setupView.TxHopOhStringLabel;
            viewItem.Text = LanguageResources.SonetTxHopOh;
            viewItem = m_setupView.TxLopOhStringLabel;
            viewItem.Text = LanguageResources.SonetTxLopOh;

            viewItem = m_setupView.TxTcmHopStringLabel;
            viewItem.Text = LanguageResources.SonetTxTcmHop;
            viewItem = m_setupView.TxTcmLopStringLabel;
            viewItem.Text = LanguageResources.SonetTxTcmLop;
        }

        /// <summary>
        /// SDH receive captions. The TU3 variants apply to the LOP, LOP label and LOP TCM captions
        /// when LoTypeRx is Tu3.
        /// </summary>
        private void LoadSdhStringsRx()
        {
            bool isLoTypeTu3 = m_traceLabelLayoutParam.LoTypeRx == LoType.Tu3;

            ITextViewItem viewItem = m_setupView.RxRsStringLabel;
            viewItem.Text = LanguageResources.SdhRxRs;
            viewItem = m_setupView.RxHopStringLabel;
            viewItem.Text = LanguageResources.SdhRxHop;
            viewItem = m_setupView.RxLopStringLabel;
            viewItem.Text = isLoTypeTu3 ? LanguageResources.SdhRxLopTu3 : LanguageResources.SdhRxLop;

            viewItem = m_setupView.RxHopOhStringLabel;
            viewItem.Text = LanguageResources.SdhRxHopLabel;
            viewItem = m_setupView.RxLopOhStringLabel;
            viewItem.Text = isLoTypeTu3 ?  LanguageResources.SdhRxLopLabelTu3 : LanguageResources.SdhRxLopLabel;

            viewItem = m_setupView.RxTcmHopStringLabel;
            viewItem.Text = LanguageResources.SdhRxTcmHop;
            viewItem = m_setupView.RxTcmLopStringLabel;
            viewItem.Text = isLoTypeTu3 ? LanguageResources.SdhRxTcmLopTu3 : LanguageResources.SdhRxTcmLop;
        }
        /// <summary>
        /// SONET receive captions, fixed whatever LoTypeRx is.
        /// </summary>
        private void LoadSonetStringsRx()
        {
            ITextViewItem viewItem = m_setupView.RxRsStringLabel;
            viewItem.Text = LanguageResources.SonetRxRs;
            viewItem = m_setupView.RxHopStringLabel;
            viewItem.Text = LanguageResources.SonetRxHop;
            viewItem = m_setupView.RxLopStringLabel;
            viewItem.Text = LanguageResources.SonetRxLop;

            viewItem = m_setupView.RxHopOhStringLabel;
            viewItem.Text = LanguageResources.SonetRxHopLabel;
            viewItem = m_setupView.RxLopOhStringLabel;
            viewItem.Text = LanguageResources.SonetRxLopLabel;

            viewItem = m_setupView.RxTcmHopStringLabel;
            viewItem.Text = LanguageResources.SonetRxTcmHop;
            viewItem = m_setupView.RxTcmLopStringLabel;
            viewItem.Text = LanguageResources.SonetRxTcmLop;
        }
    }
}
