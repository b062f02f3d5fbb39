/*
 * Presents a traffic stream's transmit and receive frame counts, its frame-loss and
 * out-of-sequence error figures, and their pass/fail verdicts and thresholds as labelled model
 * elements for the UI. The constructor builds every element and then lets an optional
 * configuration loader act on the page. LoadStrings sets the labels, OnInitialize binds the value
 * and display-state callbacks, and OnConnect registers the three statistic interfaces that the
 * callbacks read. Each callback reads one member of the throughput, sequence or threshold
 * statistic. It uses the clone of that interface when GetCloneForWrapper returns one and the live
 * instance otherwise, then casts the raw result to the UI's DisplayState or ResultStatus.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Stream.Presentation;
using Ralsanex.Protocol.Design.UI;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    /// <summary>
    /// The EtherSam Services FLOSS/OOSEQ presentation model
    /// </summary>
    public class EtherSamServicesTestFLossOOSeqPageModel : InstrumentPageModel<IEtherSamStringLoader, IEtherSamServicesTestFLossOOSeqInterfaceLoader>
    {
        #region Private Fields

        /// <summary>
        /// Total transmitted frames, published through TotalTxCount under the TotalTxFrameCount
        /// label.
        /// </summary>
        private readonly Int64ModelElement m_txFrameCount;
       
        /// <summary>
        /// Received frame count behind TotalRxCount; its value and display state come from the
        /// throughput statistic's FrameCount member.
        /// </summary>
        private readonly Int64ModelElement m_tbRxFrameCountLtoR;
       
        /// <summary>
        /// Four verdicts judge frame loss and out-of-sequence each by count and by rate. Each one
        /// reads a threshold crossing indication, cast to ResultStatus.
        /// </summary>
        private readonly ValueModelElement<ResultStatus> m_countFrameLossVerdict;
        private readonly ValueModelElement<ResultStatus> m_rateFrameLossVerdict;
        private readonly ValueModelElement<ResultStatus> m_countOutOfSequenceVerdict;
        private readonly ValueModelElement<ResultStatus> m_rateOutOfSequenceVerdict;

        /// <summary>
        /// Frame-loss and out-of-sequence error figures. Both come from the sequence statistic's
        /// GetError with the matching error type.
        /// </summary>
        private readonly BitErrorModelElement m_frameLoss;
        private readonly BitErrorModelElement m_outOfSequence;
        /// <summary>
        /// Units and values of the thresholds for the two pass/fail verdicts. They are published
        /// through the ThresholdUnitTyped and Threshold properties and labelled in LoadStrings.
        /// </summary>
        private readonly ValueModelElement<TrafficGenThresholdUnit> m_frameLossPassFailVerdictUnit;
        private readonly ValueModelElement<TrafficGenThresholdUnit> m_outOfSequencePassFailVerdictUnit;
        private readonly DoubleModelElement m_frameLossThreshold;
        private readonly DoubleModelElement m_outOfSequenceThreshold;

        /// <summary>
        /// Overall stream verdict and frame-loss percentage verdict, read as booleans from the
        /// threshold statistic.
        /// </summary>
        private BoolModelElement m_streamVerdict;
        private BoolModelElement m_frameLossVerdict;

        #endregion

        #region constructor
        /// <summary>
        /// Constructor of EtherSamServicesTestFLossOOSeqPageModel
        /// </summary>
        public EtherSamServicesTestFLossOOSeqPageModel(IExceptionObserver exceptionObserver,
                                                PageModelID pageModelId,
                                                IEtherSamStringLoader stringLoader,
                                                IConfigurationLoader<EtherSamServicesTestFLossOOSeqPageModel, global::Ralsanex.Protocol.Design.Instrument.ProtocolInstrument> configurationLoader,
                                                IEtherSamServicesTestFLossOOSeqInterfaceLoader interfaceLoader)
            : base(exceptionObserver, pageModelId, stringLoader, interfaceLoader)
        {
            // All elements must exist before LoadConfiguration runs below. That call receives this
            // page and can reach them through the public properties.
            m_txFrameCount = new Int64ModelElement(true, m_cloneAccessKey);
            m_tbRxFrameCountLtoR = new Int64ModelElement(true, m_cloneAccessKey);

            m_frameLoss = new BitErrorModelElement(true, m_cloneAccessKey);
            m_outOfSequence = new BitErrorModelElement(true, m_cloneAccessKey);
            m_countFrameLossVerdict = new ValueModelElement<ResultStatus>(true, m_cloneAccessKey);
            m_rateFrameLossVerdict = new ValueModelElement<ResultStatus>(true, m_cloneAccessKey);
            m_countOutOfSequenceVerdict = new ValueModelElement<ResultStatus>(true, m_cloneAccessKey);
            m_rateOutOfSequenceVerdict = new ValueModelElement<ResultStatus>(true, m_cloneAccessKey);
            m_frameLossPassFailVerdictUnit = new ValueModelElement<TrafficGenThresholdUnit>(true, m_cloneAccessKey);
            m_outOfSequencePassFailVerdictUnit = new ValueModelElement<TrafficGenThresholdUnit>(true, m_cloneAccessKey);
            m_frameLossThreshold = new DoubleModelElement(true, m_cloneAccessKey);
            m_outOfSequenceThreshold = new DoubleModelElement(true, m_cloneAccessKey);
            m_streamVerdict = new BoolModelElement(true, m_cloneAccessKey);
            m_frameLossVerdict = new BoolModelElement(true,m_cloneAccessKey);

            // With no loader the page keeps the elements as constructed here.
            if (configurationLoader != null)
            {
                configurationLoader.LoadConfiguration(this);
            }
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// TotalTxCount
        /// </summary>
        public IValueModelElement<string> TotalTxCount
        {
            get { return m_txFrameCount; }
        }
        
        /// <summary>
        /// TotalRxCount
        /// </summary>
        public IValueModelElement<string> TotalRxCount
        {
            get
            {
                return m_tbRxFrameCountLtoR;
            }
        }
        
        /// <summary>
        /// CountFrameLossTyped
        /// </summary>
        public IValueModelElement<ResultStatus> CountFrameLossTyped
        {
            get { return m_countFrameLossVerdict; }
        }

        /// <summary>
        /// RateFrameLossTyped
        /// </summary>
        public IValueModelElement<ResultStatus> RateFrameLossTyped
        {
            get { return m_rateFrameLossVerdict; }
        }

        /// <summary>
        /// CountOutOfSequence
        /// </summary>
        public IValueModelElement<ResultStatus> CountOutOfSequenceTyped
        {
            get { return m_countOutOfSequenceVerdict; }
        }

        /// <summary>
        /// RateOutOfSequence
        /// </summary>
        public IValueModelElement<ResultStatus> RateOutOfSequenceTyped
        {
            get { return m_rateOutOfSequenceVerdict; }
        }

        /// <summary>
        /// FrameLoss
        /// </summary>
        public IErrorModelElement FrameLoss
        {
            get { return m_frameLoss; }
        }

        /// <summary>
        /// OutOfSequence
        /// </summary>
        public IErrorModelElement OutOfSequence
        {
            get { return m_outOfSequence; }
        }

        /// <summary>
        /// FrameLossPassFailVerdictUnit
        /// </summary>
        public IValueModelElement<TrafficGenThresholdUnit> FrameLossThresholdUnitTyped
        {
            get { return m_frameLossPassFailVerdictUnit; }
        }

        /// <summary>
        /// OutOfSequencePassFailVerdictUnit
        /// </summary>
        public IValueModelElement<TrafficGenThresholdUnit> OutOfSequenceThresholdUnitTyped
        {
            get { return m_outOfSequencePassFailVerdictUnit; }
        }

        /// <summary>
        /// FrameLossThreshold
        /// </summary>
        public IRangeValueModelElement<string> FrameLossThreshold
        {
            // The double-valued threshold element is handed out through its string range
            // interface.
            get { return m_frameLossThreshold; }
        }

        /// <summary>
        /// OutOfSequenceThreshold
        /// </summary>
        public IRangeValueModelElement<string> OutOfSequenceThreshold
        {
            get { return m_outOfSequenceThreshold; }
        }

        /// <summary>
        /// StreamVerdict
        /// </summary>
        public IRangeValueModelElement<bool> StreamVerdict
        {
            get { return m_streamVerdict; }
        }

        /// <summary>
        /// FrameLossVerdict
        /// </summary>
        public IRangeValueModelElement<bool> FrameLossVerdict
        {
            get { return m_frameLossVerdict; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns the clone that GetCloneForWrapper gives for the live throughput statistic. If
        /// that is null, the ?? falls back to the live instance, so callers never get null from the
        /// clone lookup itself.
        /// </summary>
        private ITrafficStreamThroughputStatisticRx GetTrafficStreamThroughputStatisticRxClone()
        {
            return GetCloneForWrapper(InterfaceLoader.TrafficStreamThroughputStatisticRxInstance) ??
                   InterfaceLoader.TrafficStreamThroughputStatisticRxInstance;
        }

        /// <summary>
        /// The same clone-or-live rule applies to the sequence statistics. Frame loss,
        /// out-of-sequence and the out-of-sequence verdicts' display states read through here.
        /// </summary>
        private ITrafficStreamSequenceStatisticRx GetSatTrafficStreamSequenceStatisticRxClone()
        {
            return GetCloneForWrapper(InterfaceLoader.TrafficStreamSequenceStatisticRxInstance) ??
                   InterfaceLoader.TrafficStreamSequenceStatisticRxInstance;
        }

        /// <summary>
        /// The same clone-or-live rule applies to the threshold statistics behind the count, rate,
        /// stream, frame-loss and out-of-sequence verdicts.
        /// </summary>
        private ITrafficStreamThresholdStatistic GetTrafficStreamThresholdStatisticClone()
        {
            return GetCloneForWrapper(InterfaceLoader.TrafficStreamThresholdStatisticInstance) ??
                   InterfaceLoader.TrafficStreamThresholdStatisticInstance;
        }

        #endregion

        #region Base class overridden methods

        /// <summary>
        /// Loads the string which will be ultimately covered by UI layer.
        /// </summary>
        protected override void LoadStrings()
        {
            // Base labels load first, then each element takes its text from the string loader. The
            // four ResultStatus verdicts and the two bool verdicts get no label here.
            base.LoadStrings();
            m_tbRxFrameCountLtoR.SetLabel(StringLoader.TotalRxFrameCount);
            m_txFrameCount.SetLabel(StringLoader.TotalTxFrameCount);
            m_outOfSequence.SetLabel(StringLoader.OutOfSequence);
            m_frameLoss.SetLabel(StringLoader.FrameLoss);
            m_frameLossPassFailVerdictUnit.SetLabel(StringLoader.FrameLossPassFailVerdict);
            m_outOfSequencePassFailVerdictUnit.SetLabel(StringLoader.OutOfSequencePassFailVerdict);
            m_frameLossThreshold.SetLabel(StringLoader.FrameLossThreshold);
            m_outOfSequenceThreshold.SetLabel(StringLoader.OutOfSequenceThreshold);
        }

        /// <summary>
        /// Initializes the Page Model, 
        /// registers all the required callback functions against respective UI elements.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Each element gets a display-state callback paired with its value or error getter.
            // The UI can then read the figure and also decide how to show it.
            m_tbRxFrameCountLtoR.DisplayStateCallback = GetFrameCountRxDisplayState;
            m_tbRxFrameCountLtoR.ValueGetterCallback = GetFrameCountRx;

            m_frameLoss.DisplayStateCallback = GetFrameLossDisplayState;
            m_frameLoss.ErrorGetterCallback = GetFrameLoss;

            m_outOfSequence.DisplayStateCallback = GetOutOfSequenceDisplayState;
            m_outOfSequence.ErrorGetterCallback = GetOutOfSequence;
 
            m_countFrameLossVerdict.DisplayStateCallback = GetCountFrameLossVerdictDisplayState;
            m_countFrameLossVerdict.ValueGetterCallback = GetCountFrameLossVerdict;
            
            m_rateFrameLossVerdict.DisplayStateCallback = GetRateFrameLossVerdictDisplayState;
            m_rateFrameLossVerdict.ValueGetterCallback = GetRateFrameLossVerdict;

            m_countOutOfSequenceVerdict.DisplayStateCallback = GetCountOOSVerdictDisplayState;
            m_countOutOfSequenceVerdict.ValueGetterCallback = GetCountOOSVerdict;

            m_rateOutOfSequenceVerdict.DisplayStateCallback = GetRateOOSVerdictDisplayState;
            m_rateOutOfSequenceVerdict.ValueGetterCallback = GetRateOOSVerdict;

            m_streamVerdict.ValueGetterCallback=GetStreamVerdict;
            m_streamVerdict.DisplayStateCallback=GetStreamVerdictDisplayState;

            m_frameLossVerdict.ValueGetterCallback = GetFrameLossVerdict;
            m_frameLossVerdict.DisplayStateCallback = GetFrameLossVerdictDisplayState;
        }

        /// <summary>
        /// Load any internal state for the system that needs to be set after the connection has been re-established
        /// </summary>
        protected override void OnConnect()
        {
            // The three statistic interfaces that the getters pass to GetCloneForWrapper are
            // registered on every connect, after the base connect logic.
            base.OnConnect();

            RegisterWrapperInstance(InterfaceLoader.TrafficStreamThresholdStatisticInstance);
            RegisterWrapperInstance(InterfaceLoader.TrafficStreamSequenceStatisticRxInstance);
            RegisterWrapperInstance(InterfaceLoader.TrafficStreamThroughputStatisticRxInstance);
        }

        /// <summary>
        /// Public entry that runs the protected OnDisconnect, letting the owner of this page model
        /// disconnect it directly.
        /// </summary>
        public void DisConnectFLossPageModel()
        {
            OnDisconnect();
        }
        #endregion

        #region Interface getter implementation
        private DisplayState GetFrameCountRxDisplayState()
        {
            // GetMemberState takes the member's name as a string, so "FrameCount" must match the
            // statistic member exactly. The raw state is cast straight to DisplayState.
            return (DisplayState)(GetTrafficStreamThroughputStatisticRxClone().GetMemberState("FrameCount"));
        }

        private long GetFrameCountRx()
        {
            // Cast to long to match the getter of the Int64 element.
            return (long)GetTrafficStreamThroughputStatisticRxClone().FrameCount;
        }

        private ResultStatus GetCountFrameLossVerdict()
        {
            // The count and rate verdicts read the same threshold statistic under different member
            // names. The crossing indication maps onto ResultStatus by a direct cast.
            return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(GetTrafficStreamThresholdStatisticClone().GetThresholdCrossingIndication("FrameLossThresholdStatisticCount"));
        }

        private ResultStatus GetRateFrameLossVerdict()
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(GetTrafficStreamThresholdStatisticClone().GetThresholdCrossingIndication("FrameLossThresholdStatisticRate"));
        }

        /// <summary>
        /// Frame-loss verdict visibility follows the threshold statistic's state for the same
        /// member name that supplies the verdict value.
        /// </summary>
        private DisplayState GetCountFrameLossVerdictDisplayState()
        {
            return (DisplayState)(GetTrafficStreamThresholdStatisticClone().GetMemberState("FrameLossThresholdStatisticCount"));
        }

        private DisplayState GetRateFrameLossVerdictDisplayState()
        {
            return (DisplayState)(GetTrafficStreamThresholdStatisticClone().GetMemberState("FrameLossThresholdStatisticRate"));
        }
        
        private ResultStatus GetCountOOSVerdict()
        {
            // Like the frame loss verdicts, the out-of-sequence verdicts are the crossing
            // indications of their threshold statistics.
            return (ResultStatus)(GetTrafficStreamThresholdStatisticClone().GetThresholdCrossingIndication("OutOfSequenceThresholdStatisticCount"));
        }

        private ResultStatus GetRateOOSVerdict()
        {
             return (ResultStatus)(GetTrafficStreamThresholdStatisticClone().GetThresholdCrossingIndication("OutOfSequenceThresholdStatisticRate"));
        }

        /// <summary>
        /// Both out-of-sequence verdicts, count and rate, take their display state from the
        /// sequence statistic's OutOfSequencePercentage member, not from the threshold statistic
        /// that supplies their values. As a result they always share one display state.
        /// </summary>
        private DisplayState GetCountOOSVerdictDisplayState()
        {
            return (DisplayState)(GetSatTrafficStreamSequenceStatisticRxClone().GetMemberState("OutOfSequencePercentage"));
        }

        private DisplayState GetRateOOSVerdictDisplayState()
        {
            return (DisplayState)(GetSatTrafficStreamSequenceStatisticRxClone().GetMemberState("OutOfSequencePercentage"));
        }

        private IError GetFrameLoss()
        {
            // Passes through the IError the sequence statistic returns for the frame-loss error
            // type.
            return GetSatTrafficStreamSequenceStatisticRxClone().
                            GetError(ETrafficStreamSequenceErrorType.TrafficStreamSequenceErrorTypeFrameLoss); 
        }

        private DisplayState GetFrameLossDisplayState()
        {
            // Display state comes from the sequence statistic's FrameLoss member, the same
            // statistic that GetFrameLoss reads.
            return (DisplayState)(GetSatTrafficStreamSequenceStatisticRxClone().GetMemberState("FrameLoss"));
        }

        private IError  GetOutOfSequence()
        { 
            // Same pattern as GetFrameLoss, with the out-of-sequence error type.
            return GetSatTrafficStreamSequenceStatisticRxClone().
                            GetError(ETrafficStreamSequenceErrorType.TrafficStreamSequenceErrorTypeOutOfSequence);
        }

        private DisplayState GetOutOfSequenceDisplayState()
        {
            return (DisplayState)(GetSatTrafficStreamSequenceStatisticRxClone().GetMemberState("OutOfSequence"));
        }

        private bool GetStreamVerdict()
        {
            // Reads the StreamVerdict property directly rather than a crossing indication. Its
            // display state comes from the member of the same name.
            return GetTrafficStreamThresholdStatisticClone().StreamVerdict;
        }

        private bool GetFrameLossVerdict()
        {
            // The frame-loss verdict is the threshold statistic's boolean
            // FrameLossPercentageVerdict, shown under that member's display state.
            return GetTrafficStreamThresholdStatisticClone().FrameLossPercentageVerdict;
        }

        private DisplayState GetStreamVerdictDisplayState()
        {
            return (DisplayState)(GetTrafficStreamThresholdStatisticClone().GetMemberState("StreamVerdict"));     
        }

        private DisplayState GetFrameLossVerdictDisplayState()
        {
            return (DisplayState)(GetTrafficStreamThresholdStatisticClone().GetMemberState("FrameLossPercentageVerdict"));
        }

        #endregion
    }
}
