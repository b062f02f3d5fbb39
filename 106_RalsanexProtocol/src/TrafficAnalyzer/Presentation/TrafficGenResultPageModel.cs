/*
 * Builds the result-page model for a traffic generator. It owns display elements for jitter,
 * latency, frame loss, out-of-sequence, transmit rate and throughput-table results, and gives each
 * one callbacks that read the matching statistic whenever the element asks for it. The constructor
 * creates the elements and optionally applies a configuration. LoadStrings sets labels,
 * OnInitialize wires the value and display-state callbacks, and OnConnect passes every statistic
 * interface from InterfaceLoader to RegisterWrapperInstance. Each callback goes through a private
 * Get...Clone helper, which reads the object GetCloneForWrapper returns for an instance when that
 * is non-null, and otherwise reads the live instance; display states and verdicts are looked up by
 * member-name strings and cast straight to DisplayState and ResultStatus.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Stream.Presentation;

namespace Ralsanex.Protocol.TrafficAnalyzer.Presentation
{
    /// <summary>
    /// This class is the ModelElements logic for the Traffic generator.  It extracts the various
    /// Display States from the Traffic generator, and places them in the appropriate models.
    /// </summary>
    public class TrafficGenResultPageModel : InstrumentPageModel<ITrafficGenStringLoader, ITrafficGenResultsInterfaceLoader>
    {
        /// <summary>
        /// Jitter figures read from the jitter statistic. Their getters scale the raw delay values
        /// by 1000 before display, and each value is paired with a display state read under the
        /// matching member name.
        /// </summary>
        private readonly DoubleModelElement m_currentJitter;

        private readonly DoubleModelElement m_averageJitter;

        private readonly DoubleModelElement m_minimumJitter;

        private readonly DoubleModelElement m_maximumJitter;

        private readonly DoubleModelElement m_estimateJitter;

        /// <summary>
        /// Filled only through a value getter that reads CurrentLatencyValidity. OnInitialize
        /// assigns it no display-state callback, and LoadStrings gives it no label.
        /// </summary>
        private readonly DoubleModelElement m_currentLatencyValidity;

        /// <summary>
        /// Holds the latency history object as a whole rather than a single number. Its display
        /// state is read from the TrafficStreamLatencyHistory member.
        /// </summary>
        private readonly DataHistoryModelElement m_latency;

        /// <summary>
        /// Threshold verdicts for maximum jitter and maximum latency, both read from the stream
        /// threshold statistic rather than from the jitter statistic.
        /// </summary>
        private readonly ValueModelElement<ResultStatus> m_maximumJitterVerdict;

        private readonly ValueModelElement<ResultStatus> m_maximumLatencyVerdict;

        /// <summary>
        /// Error elements for frame loss and out-of-sequence, filled from the stream controller Rx
        /// statistic through an error getter instead of a value getter.
        /// </summary>
        private readonly BitErrorModelElement m_frameLoss;

        private readonly BitErrorModelElement m_outOfSequence;

        /// <summary>
        /// The four verdicts starting here are read from the stream controller threshold statistic.
        /// Each uses its own member name for both the verdict and its display state.
        /// </summary>
        private readonly ValueModelElement<ResultStatus> m_countFrameLossVerdict;

        private readonly ValueModelElement<ResultStatus> m_rateFrameLossVerdict;

        private readonly ValueModelElement<ResultStatus> m_countOutOfSequenceVerdict;

        private readonly ValueModelElement<ResultStatus> m_rateOutOfSequenceVerdict;

        /// <summary>
        /// One bandwidth element per indexed stream, sized from InterfaceLoader.NumberOfStream in
        /// the constructor. GetTransmitRateModelElement hands out slot i for the stream identifier
        /// whose integer value is i + 1.
        /// </summary>
        private readonly BandwidthModelElement[] m_transmitRate;

        /// <summary>
        /// Transmit rate read from the unindexed Tx statistic, kept apart from the per-stream
        /// array.
        /// </summary>
        private readonly BandwidthModelElement m_transmitRateMainStream;

        /// <summary>
        /// Throughput verdicts for the current and average rate, both read from the stream
        /// threshold statistic.
        /// </summary>
        private readonly ValueModelElement<ResultStatus> m_currentMainStreamVerdict;

        private readonly ValueModelElement<ResultStatus> m_averageMainStreamVerdict;

        /// <summary>
        /// Throughput tables, one filled from the percent stream list and one from the Bps list.
        /// Each is built with the five column headers set in the constructor, and its rows come
        /// from the row callbacks wired in OnInitialize.
        /// </summary>
        private TableDoubleModelElement m_resultsTablePercent;

        private TableDoubleModelElement m_resultsTableBps;

        /**
         * <summary>
         * This method is the constructor of the TrafficGenResultPageModel.
         * </summary>
         */

        public TrafficGenResultPageModel(IExceptionObserver exceptionObserver, PageModelID pageModelID, ITrafficGenStringLoader stringLoader, IConfigurationLoader<TrafficGenResultPageModel, ProtocolInstrument> configurationLoader, ITrafficGenResultsInterfaceLoader interfaceLoader)
            : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
        {
            // All elements share m_cloneAccessKey from the base class.
            m_currentJitter = new DoubleModelElement(true, m_cloneAccessKey);
            m_averageJitter = new DoubleModelElement(true, m_cloneAccessKey);
            m_minimumJitter = new DoubleModelElement(true, m_cloneAccessKey);
            m_maximumJitter = new DoubleModelElement(true, m_cloneAccessKey);
            m_estimateJitter = new DoubleModelElement(true, m_cloneAccessKey);
            m_currentLatencyValidity = new DoubleModelElement(true, m_cloneAccessKey);
            m_latency = new DataHistoryModelElement(m_cloneAccessKey);
            m_maximumJitterVerdict = new ValueModelElement<ResultStatus>(true, m_cloneAccessKey);
            m_maximumLatencyVerdict = new ValueModelElement<ResultStatus>(true, m_cloneAccessKey);
            m_frameLoss = new BitErrorModelElement(true, m_cloneAccessKey);
            m_outOfSequence = new BitErrorModelElement(true, m_cloneAccessKey);
            m_countFrameLossVerdict = new ValueModelElement<ResultStatus>(true, m_cloneAccessKey);
            m_rateFrameLossVerdict = new ValueModelElement<ResultStatus>(true, m_cloneAccessKey);
            m_countOutOfSequenceVerdict = new ValueModelElement<ResultStatus>(true, m_cloneAccessKey);
            m_rateOutOfSequenceVerdict = new ValueModelElement<ResultStatus>(true, m_cloneAccessKey);
            m_transmitRateMainStream = new BandwidthModelElement(m_cloneAccessKey);
            // The array length and the loop bound both come from NumberOfStream, so every slot
            // holds an element before OnInitialize assigns callbacks to it.
            m_transmitRate = new BandwidthModelElement[InterfaceLoader.NumberOfStream];
            for (int index = 0; index < InterfaceLoader.NumberOfStream; index++)
            {
                m_transmitRate[index] = new BandwidthModelElement(m_cloneAccessKey);
            }
            m_currentMainStreamVerdict = new ValueModelElement<ResultStatus>(true, m_cloneAccessKey);
            m_averageMainStreamVerdict = new ValueModelElement<ResultStatus>(true, m_cloneAccessKey);

            // Both tables use the same five column headers, in the order the row callbacks add
            // their values: Current, Average, Minimum, Maximum, DisplayState. Any change to this
            // order or count must be matched in GetThroughputResultsTableInPercent and
            // GetThroughputResultsTableInBps.
            m_resultsTablePercent = new TableDoubleModelElement(m_cloneAccessKey, new string[] { "Current", "Average", "Minimum", "Maximum", "DisplayState" });
            m_resultsTableBps = new TableDoubleModelElement(m_cloneAccessKey, new string[] { "Current", "Average", "Minimum", "Maximum", "DisplayState" });

            // Do not remove: the configuration loader is allowed to be null.
            if (configurationLoader != null)
            {
                // Runs after every element has been created, so the loader receives a page model
                // whose fields are all set. With a null loader, the elements keep whatever their
                // constructors gave them.
                configurationLoader.LoadConfiguration(this);
            }
        }

        /**
         * <summary>
         * This method returns the current status of the Frame Loss Count for the stream controller.
         * </summary>
         */

        public IValueModelElement<ResultStatus> CountFrameLossTyped
        {
            get { return m_countFrameLossVerdict; }
        }

        /**
         * <summary>
         * This method returns the current status of the Frame Loss Rate for the stream controller.
         * </summary>
         */

        public IValueModelElement<ResultStatus> RateFrameLossTyped
        {
            get { return m_rateFrameLossVerdict; }
        }

        /**
         * <summary>
         * This method returns the current status of the Out of sequence Count for the stream controller.
         * </summary>
         */

        public IValueModelElement<ResultStatus> CountOutOfSequenceTyped
        {
            get { return m_countOutOfSequenceVerdict; }
        }

        /**
         * <summary>
         * This method returns the current status of the Out of sequence Rate for the stream controller.
         * </summary>
         */

        public IValueModelElement<ResultStatus> RateOutOfSequenceTyped
        {
            get { return m_rateOutOfSequenceVerdict; }
        }

        /**
         * <summary>
         * This method returns the error model element for Frame Loss.
         * </summary>
         */

        public IErrorModelElement FrameLoss
        {
            // Exposed as IErrorModelElement, so callers see only the error interface of the
            // element.
            get { return m_frameLoss; }
        }

        /**
         * <summary>
         * This method returns the error model element for Out of Sequence.
         * </summary>
         */

        public IErrorModelElement OutOfSequence
        {
            get { return m_outOfSequence; }
        }

        /**
         * <summary>
         * This method returns the verdict model element for jitter.
         * </summary>
         */

        public IValueModelElement<ResultStatus> MaximumJitterTyped
        {
            get { return m_maximumJitterVerdict; }
        }

        /**
         * <summary>
         * This method returns the verdict model element for latency.
         * </summary>
         */

        public IValueModelElement<ResultStatus> MaximumLatencyTyped
        {
            get { return m_maximumLatencyVerdict; }
        }

        /**
         * <summary>
         * This method returns the current jitter model element.
         * </summary>
         */

        public IRangeValueModelElement<string> CurrentJitter
        {
            // The double elements are handed out through IRangeValueModelElement<string>, so
            // callers reach them through that interface and not the concrete type.
            get { return m_currentJitter; }
        }

        /**
         * <summary>
         * This method returns the average jitter model element.
         * </summary>
         */

        public IRangeValueModelElement<string> AverageJitter
        {
            get { return m_averageJitter; }
        }

        /**
         * <summary>
         * This method returns the minimum jitter model element.
         * </summary>
         */

        public IRangeValueModelElement<string> MinimumJitter
        {
            get { return m_minimumJitter; }
        }

        /**
         * <summary>
         * This method returns the maximum jitter model element.
         * </summary>
         */

        public IRangeValueModelElement<string> MaximumJitter
        {
            get { return m_maximumJitter; }
        }

        /**
         * <summary>
         * This method returns the estimate jitter model element.
         * </summary>
         */

        public IRangeValueModelElement<string> EstimateJitter
        {
            get { return m_estimateJitter; }
        }

        /**
         * <summary>
         * This method returns the Data History model element.
         * </summary>
         */

        public IDataHistoryModelElement LatencyTyped
        {
            get { return m_latency; }
        }

        /**
         * <summary>
         * This method returns the current latency validity model element.
         * </summary>
         */

        public IRangeValueModelElement<string> CurrentLatencyValidityTyped
        {
            get { return m_currentLatencyValidity; }
        }

        /**
         * <summary>
         * This method returns the Transmit Rate Main Stream model element.
         * </summary>
         */

        public IBandwidthModelElement TransmitRateMainStream
        {
            get { return m_transmitRateMainStream; }
        }

        /**
         * <summary>
         * This method returns the Current Main Stream Verdict model element.
         * </summary>
         */

        public IValueModelElement<ResultStatus> CurrentMainStreamVerdictTyped
        {
            get { return m_currentMainStreamVerdict; }
        }

        /**
         * <summary>
         * This method returns the Average Main Stream Verdict model element.
         * </summary>
         */

        public IValueModelElement<ResultStatus> AverageMainStreamVerdictTyped
        {
            get { return m_averageMainStreamVerdict; }
        }

        /// <summary>
        /// Rows are produced on demand by GetThroughputResultsTableInPercent, which OnInitialize
        /// wires as the rows callback.
        /// </summary>
        public ITableDoubleModelElement ResultsTablePercent
        {
            get { return m_resultsTablePercent; }
        }

        /// <summary>
        /// Rows are produced on demand by GetThroughputResultsTableInBps, which OnInitialize wires
        /// as the rows callback.
        /// </summary>
        public ITableDoubleModelElement ResultsTableBps
        {
            get { return m_resultsTableBps; }
        }

        public IBandwidthModelElement GetTransmitRateModelElement(ETrafficStreamIdentifier streamNumber)
        {
            // Stream identifiers map to array slots by subtracting one from their integer value,
            // the same offset OnConnect uses when it registers the per-stream Tx instances. For
            // example, an identifier whose value is 1 returns slot 0. An identifier with value 0,
            // or with a value above NumberOfStream, falls outside the array, and the indexer
            // throws IndexOutOfRangeException.
            int indexNumber = (int)streamNumber - 1;
            return m_transmitRate[indexNumber];
        }

        /// <summary>
        /// Reads the clone of the traffic stream Rx statistic when GetCloneForWrapper returns one
        /// for it, and otherwise the live instance from InterfaceLoader. On the clone path
        /// GetCloneForWrapper is called twice: once for the null test and once for the result. The
        /// helpers below follow the same pattern for the other statistic interfaces.
        /// </summary>
        private ITrafficStreamStatisticRx GetTrafficStreamStatisticRxClone()
        {
            if (GetCloneForWrapper<ITrafficStreamStatisticRx>(InterfaceLoader.TrafficStreamStatisticRxInstance) != null)
            {
                return GetCloneForWrapper<ITrafficStreamStatisticRx>(InterfaceLoader.TrafficStreamStatisticRxInstance);
            }
            else
            {
                return InterfaceLoader.TrafficStreamStatisticRxInstance;
            }
        }

        /// <summary>
        /// Source for all five jitter values and their display states.
        /// </summary>
        private ITrafficStreamJitterStatisticRx GetTrafficStreamJitterStatisticRxClone()
        {
            if (GetCloneForWrapper<ITrafficStreamJitterStatisticRx>(InterfaceLoader.TrafficStreamJitterStatisticRxInstance) != null)
            {
                return GetCloneForWrapper<ITrafficStreamJitterStatisticRx>(InterfaceLoader.TrafficStreamJitterStatisticRxInstance);
            }
            else
            {
                return InterfaceLoader.TrafficStreamJitterStatisticRxInstance;
            }
        }

        /// <summary>
        /// Unindexed Tx statistic, used only by the main transmit rate element and its display
        /// state.
        /// </summary>
        private ITrafficStreamStatisticTx GetTrafficStreamStatisticTxClone()
        {
            if (GetCloneForWrapper<ITrafficStreamStatisticTx>(InterfaceLoader.TrafficStreamStatisticTxInstance) != null)
            {
                return GetCloneForWrapper<ITrafficStreamStatisticTx>(InterfaceLoader.TrafficStreamStatisticTxInstance);
            }
            else
            {
                return InterfaceLoader.TrafficStreamStatisticTxInstance;
            }
        }

        /// <summary>
        /// Serves the jitter, latency and throughput verdicts and their display states.
        /// </summary>
        private IStreamThresholdStatistic GetStreamThresholdStatisticClone()
        {
            if (GetCloneForWrapper<IStreamThresholdStatistic>(InterfaceLoader.StreamThresholdStatisticInstance) != null)
            {
                return GetCloneForWrapper<IStreamThresholdStatistic>(InterfaceLoader.StreamThresholdStatisticInstance);
            }
            else
            {
                return InterfaceLoader.StreamThresholdStatisticInstance;
            }
        }

        /// <summary>
        /// Serves the frame loss and out-of-sequence error elements and their display states.
        /// </summary>
        private IStreamControllerStatisticRx GetStreamControllerStatisticRxClone()
        {
            if (GetCloneForWrapper<IStreamControllerStatisticRx>(InterfaceLoader.StreamControllerStatisticRxInstance) != null)
            {
                return GetCloneForWrapper<IStreamControllerStatisticRx>(InterfaceLoader.StreamControllerStatisticRxInstance);
            }
            else
            {
                return InterfaceLoader.StreamControllerStatisticRxInstance;
            }
        }

        /// <summary>
        /// Serves the frame loss and out-of-sequence count and rate verdicts and their display
        /// states.
        /// </summary>
        private IStreamControllerThresholdStatistic GetStreamControllerThresholdStatisticClone()
        {
            if (GetCloneForWrapper<IStreamControllerThresholdStatistic>(InterfaceLoader.StreamControllerThresholdStatisticInstance) != null)
            {
                return GetCloneForWrapper<IStreamControllerThresholdStatistic>(InterfaceLoader.StreamControllerThresholdStatisticInstance);
            }
            else
            {
                return InterfaceLoader.StreamControllerThresholdStatisticInstance;
            }
        }

        /// <summary>
        /// Per-stream variant. Both the clone lookup and the fallback use the Tx instance for
        /// streamNumber, and InterfaceLoader is queried up to three times with the same identifier.
        /// </summary>
        private ITrafficStreamStatisticTx GetTrafficStreamStatisticTxClone(ETrafficStreamIdentifier streamNumber)
        {
            if (GetCloneForWrapper<ITrafficStreamStatisticTx>(InterfaceLoader.TrafficStreamStatisticTxStramsInstance(streamNumber)) != null)
            {
                return GetCloneForWrapper<ITrafficStreamStatisticTx>(InterfaceLoader.TrafficStreamStatisticTxStramsInstance(streamNumber));
            }
            else
            {
                return InterfaceLoader.TrafficStreamStatisticTxStramsInstance(streamNumber);
            }
        }

        /// <summary>
        /// Source of the throughput table rows, in both percent and Bps form.
        /// </summary>
        private IMultiStreamStatisticRx GetMultiStreamStatisticRxClone()
        {
            if (GetCloneForWrapper<IMultiStreamStatisticRx>(InterfaceLoader.MultiStreamStatisticRxInstance) != null)
            {
                return GetCloneForWrapper<IMultiStreamStatisticRx>(InterfaceLoader.MultiStreamStatisticRxInstance);
            }
            else
            {
                return InterfaceLoader.MultiStreamStatisticRxInstance;
            }
        }

        /// <summary>
        /// Labels are set only on the jitter, error and main transmit rate elements. The verdicts,
        /// latency, latency validity, per-stream rates and tables get none here. base.LoadStrings
        /// runs first.
        /// </summary>
        protected override void LoadStrings()
        {
            base.LoadStrings();
            m_currentJitter.SetLabel(StringLoader.Current);
            m_averageJitter.SetLabel(StringLoader.Average);
            m_minimumJitter.SetLabel(StringLoader.Minimum);
            m_maximumJitter.SetLabel(StringLoader.Maximum);
            m_estimateJitter.SetLabel(StringLoader.Estimate);

            m_outOfSequence.SetLabel(StringLoader.OutOfSequence);
            m_frameLoss.SetLabel(StringLoader.FrameLoss);
            m_transmitRateMainStream.SetLabel(StringLoader.TXRate);
        }

        /// <summary>
        /// Wires each element to a pair of getters: a value, error or rows getter, plus usually a
        /// display-state getter. Each getter reads a statistic when the element asks for it, so no
        /// value is stored in this class.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            m_currentJitter.DisplayStateCallback = GetCurrentJitterDisplayState;
            m_currentJitter.ValueGetterCallback = GetCurrentJitter;

            m_averageJitter.DisplayStateCallback = GetAverageJitterDisplayState;
            m_averageJitter.ValueGetterCallback = GetAverageJitter;

            m_minimumJitter.DisplayStateCallback = GetMinimumJitterDisplayState;
            m_minimumJitter.ValueGetterCallback = GetMinimumJitter;

            m_maximumJitter.DisplayStateCallback = GetMaximumJitterDisplayState;
            m_maximumJitter.ValueGetterCallback = GetMaximumJitter;

            m_estimateJitter.DisplayStateCallback = GetEstimateJitterDisplayState;
            m_estimateJitter.ValueGetterCallback = GetEstimateJitter;

            m_latency.DisplayStateCallback = GetLatencyDisplayState;
            m_latency.ValueGetterCallback = GetLatency;

            // This element gets only a value getter; no display-state callback is assigned to it.
            m_currentLatencyValidity.ValueGetterCallback = GetCurrentLatencyValidity;

            m_maximumJitterVerdict.DisplayStateCallback = GetMaxJitterVerdictDisplayState;
            m_maximumJitterVerdict.ValueGetterCallback = GetMaxJitterVerdict;

            m_maximumLatencyVerdict.DisplayStateCallback = GetMaxLatencyVerdictDisplayState;
            m_maximumLatencyVerdict.ValueGetterCallback = GetMaxLatencyVerdict;

            // Error elements take ErrorGetterCallback, which returns an IError from the stream
            // controller Rx statistic, in place of a value getter.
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

            // Slots 0 to 2 are wired by fixed index to streams 2, 3 and 4, so the constructor must
            // have sized the array to at least three. Each slot is the one
            // GetTransmitRateModelElement returns for the identifier whose integer value is one
            // more than the slot index.
            m_transmitRate[0].DisplayStateCallback = GetTransmitRateStream2DisplayState;
            m_transmitRate[0].ValueGetterCallback = GetTransmitRateStream2;
            
            m_transmitRate[1].DisplayStateCallback = GetTransmitRateStream3DisplayState;
            m_transmitRate[1].ValueGetterCallback = GetTransmitRateStream3;

            m_transmitRate[2].DisplayStateCallback = GetTransmitRateStream4DisplayState;
            m_transmitRate[2].ValueGetterCallback = GetTransmitRateStream4;
           
            // The main transmit rate is read from the unindexed Tx instance, not from any slot of
            // the per-stream array.
            m_transmitRateMainStream.DisplayStateCallback = GetTransmitRateDisplayState;
            m_transmitRateMainStream.ValueGetterCallback = GetTransmitRate;

            m_currentMainStreamVerdict.DisplayStateCallback = GetCurrentMainStreamVerdictDisplayState;
            m_currentMainStreamVerdict.ValueGetterCallback = GetCurrentMainStreamVerdict;

            m_averageMainStreamVerdict.DisplayStateCallback = GetAverageMainStreamVerdictDisplayState;
            m_averageMainStreamVerdict.ValueGetterCallback = GetAverageMainStreamVerdict;

            // Tables get a rows callback instead of a value getter, and each call rebuilds the
            // full row list.
            m_resultsTablePercent.RowsCallback = GetThroughputResultsTableInPercent;
            m_resultsTableBps.RowsCallback = GetThroughputResultsTableInBps;

            
        }
        protected override void OnConnect()
        {
            // Each instance registered below is one of the instances the Get...Clone helpers later
            // pass to GetCloneForWrapper.
            base.OnConnect();
            //  clone result parameters and member states to cloned pagemodel
            RegisterWrapperInstance(InterfaceLoader.TrafficStreamStatisticRxInstance);
            RegisterWrapperInstance(InterfaceLoader.TrafficStreamJitterStatisticRxInstance);
            RegisterWrapperInstance(InterfaceLoader.StreamControllerStatisticRxInstance);
            RegisterWrapperInstance(InterfaceLoader.StreamControllerThresholdStatisticInstance);
            RegisterWrapperInstance(InterfaceLoader.StreamThresholdStatisticInstance);
            RegisterWrapperInstance(InterfaceLoader.TrafficStreamStatisticTxInstance);
            for (int streamNumber = 0; streamNumber < InterfaceLoader.NumberOfStream; streamNumber++)
            {
                // Per-stream Tx instances are registered under identifiers made by adding one to a
                // zero-based counter. With NumberOfStream 3, the identifiers have integer values
                // 1, 2 and 3, matching the minus-one offset in GetTransmitRateModelElement.
                RegisterWrapperInstance(InterfaceLoader.TrafficStreamStatisticTxStramsInstance((ETrafficStreamIdentifier)streamNumber + 1));
            }
            RegisterWrapperInstance(InterfaceLoader.MultiStreamStatisticRxInstance);

        }
   
        /// <summary>
        /// The threshold crossing indication is cast straight to ResultStatus by its numeric value.
        /// An enum cast does no range check, so a value with no named ResultStatus member passes
        /// through unchanged. The same holds for every verdict getter below.
        /// </summary>
        private ResultStatus GetCountFrameLossVerdict()
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(GetStreamControllerThresholdStatisticClone().GetThresholdCrossingIndication("FrameLossThresholdStatisticCount"));
        }

        private ResultStatus GetRateFrameLossVerdict()
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(GetStreamControllerThresholdStatisticClone().GetThresholdCrossingIndication("FrameLossThresholdStatisticRate"));
        }

        /// <summary>
        /// Display states are read by member name, and that name must match the one the verdict
        /// getter uses for the same figure, here FrameLossThresholdStatisticCount. The DisplayState
        /// cast is unchecked, like the ResultStatus casts.
        /// </summary>
        private DisplayState GetCountFrameLossVerdictDisplayState()
        {
            return (DisplayState)(GetStreamControllerThresholdStatisticClone().GetMemberState("FrameLossThresholdStatisticCount"));
        }

        private DisplayState GetRateFrameLossVerdictDisplayState()
        {
            return (DisplayState)(GetStreamControllerThresholdStatisticClone().GetMemberState("FrameLossThresholdStatisticRate"));
        }

        /// <summary>
        /// The out-of-sequence verdicts use the OutOfSequence member names of the same controller
        /// threshold statistic as the frame loss verdicts.
        /// </summary>
        private ResultStatus GetCountOOSVerdict()
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(GetStreamControllerThresholdStatisticClone().GetThresholdCrossingIndication("OutOfSequenceThresholdStatisticCount"));
        }

        private ResultStatus GetRateOOSVerdict()
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(GetStreamControllerThresholdStatisticClone().GetThresholdCrossingIndication("OutOfSequenceThresholdStatisticRate"));
        }

        private DisplayState GetCountOOSVerdictDisplayState()
        {
            return (DisplayState)(GetStreamControllerThresholdStatisticClone().GetMemberState("OutOfSequenceThresholdStatisticCount"));
        }

        private DisplayState GetRateOOSVerdictDisplayState()
        {
            return (DisplayState)(GetStreamControllerThresholdStatisticClone().GetMemberState("OutOfSequenceThresholdStatisticRate"));
        }

        /// <summary>
        /// Frame loss is fetched by error type, while its display state in GetFrameLossDisplayState
        /// is fetched by the member name FrameLoss.
        /// </summary>
        private IError GetFrameLoss()
        {
            return GetStreamControllerStatisticRxClone().GetError(EStreamControllerErrorType.StreamControllerErrorTypeFrameLoss);
        }

        private DisplayState GetFrameLossDisplayState()
        {
            return (DisplayState)(GetStreamControllerStatisticRxClone().GetMemberState("FrameLoss"));
        }

        private IError GetOutOfSequence()
        {
            return GetStreamControllerStatisticRxClone().GetError(EStreamControllerErrorType.StreamControllerErrorTypeOutOfSequence);
        }

        private DisplayState GetOutOfSequenceDisplayState()
        {
            return (DisplayState)(GetStreamControllerStatisticRxClone().GetMemberState("OutOfSequence"));
        }

        /// <summary>
        /// Jitter and latency verdicts come from the stream threshold statistic, not from the
        /// jitter statistic that supplies the jitter values themselves.
        /// </summary>
        private ResultStatus GetMaxJitterVerdict()
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(GetStreamThresholdStatisticClone().GetThresholdCrossingIndication("TrafficStreamJitterThresholdStatisticMaximum"));
        }

        private ResultStatus GetMaxLatencyVerdict()
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(GetStreamThresholdStatisticClone().GetThresholdCrossingIndication("TrafficStreamLatencyThresholdStatisticMaximum"));
        }

        private DisplayState GetMaxJitterVerdictDisplayState()
        {
            return (DisplayState)(GetStreamThresholdStatisticClone().GetMemberState("TrafficStreamJitterThresholdStatisticMaximum"));
        }

        private DisplayState GetMaxLatencyVerdictDisplayState()
        {
            return (DisplayState)(GetStreamThresholdStatisticClone().GetMemberState("TrafficStreamLatencyThresholdStatisticMaximum"));
        }

        /// <summary>
        /// Each jitter value is paired with a display state read under the name of the property it
        /// shows, here LastDelay.
        /// </summary>
        private DisplayState GetCurrentJitterDisplayState()
        {
            return (DisplayState)(GetTrafficStreamJitterStatisticRxClone().GetMemberState("LastDelay"));
        }

        private double GetCurrentJitter()
        {
            // Scaled by 1000 for display, so a LastDelay of 0.0025 is shown as 2.5. The other
            // jitter value getters apply the same factor.
            return GetTrafficStreamJitterStatisticRxClone().LastDelay*1000;
        }

        private DisplayState GetMaximumJitterDisplayState()
        {
            return (DisplayState)(GetTrafficStreamJitterStatisticRxClone().GetMemberState("MaximumDelay"));
        }

        private double GetMaximumJitter()
        {
            return GetTrafficStreamJitterStatisticRxClone().MaximumDelay*1000;
        }

        private DisplayState GetAverageJitterDisplayState()
        {
            return (DisplayState)(GetTrafficStreamJitterStatisticRxClone().GetMemberState("AverageDelay"));
        }

        private double GetAverageJitter()
        {
            return GetTrafficStreamJitterStatisticRxClone().AverageDelay*1000;
        }

        private DisplayState GetMinimumJitterDisplayState()
        {
            return (DisplayState)(GetTrafficStreamJitterStatisticRxClone().GetMemberState("MinimumDelay"));
        }

        private double GetMinimumJitter()
        {
            return GetTrafficStreamJitterStatisticRxClone().MinimumDelay*1000;
        }

        /// <summary>
        /// Uses the member name EstimatedJitter, matching the property read by GetEstimateJitter.
        /// </summary>
        private DisplayState GetEstimateJitterDisplayState()
        {
            return (DisplayState)(GetTrafficStreamJitterStatisticRxClone().GetMemberState("EstimatedJitter"));
        }

        private double GetEstimateJitter()
        {
            return GetTrafficStreamJitterStatisticRxClone().EstimatedJitter*1000;
        }

        /// <summary>
        /// Returned unscaled, unlike the jitter values.
        /// </summary>
        private double GetCurrentLatencyValidity()
        {
            return GetTrafficStreamStatisticRxClone().CurrentLatencyValidity;
        }

        /// <summary>
        /// Returns the whole history object from the traffic stream Rx statistic, and the element
        /// receives it as is.
        /// </summary>
        private ComDataHistory GetLatency()
        {
            return GetTrafficStreamStatisticRxClone().LatencyHistoryData;
        }

        private DisplayState GetLatencyDisplayState()
        {
            return (DisplayState)(GetTrafficStreamStatisticRxClone().GetMemberState("TrafficStreamLatencyHistory"));
        }

        /// <summary>
        /// Each per-stream getter fetches the Tx instance for its fixed identifier and reads the
        /// AverageRate member, both for the rate and for its display state.
        /// </summary>
        private DisplayState GetTransmitRateStream2DisplayState()
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(GetTrafficStreamStatisticTxClone(ETrafficStreamIdentifier.TrafficStreamIdentifier2).GetMemberState("AverageRate"));
        }

        private ComBandwidthRate GetTransmitRateStream2()
        {
            return GetTrafficStreamStatisticTxClone(ETrafficStreamIdentifier.TrafficStreamIdentifier2).AverageRate;
        }

        private DisplayState GetTransmitRateStream3DisplayState()
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(GetTrafficStreamStatisticTxClone(ETrafficStreamIdentifier.TrafficStreamIdentifier3).GetMemberState("AverageRate"));
        }

        private ComBandwidthRate GetTransmitRateStream3()
        {
            return GetTrafficStreamStatisticTxClone(ETrafficStreamIdentifier.TrafficStreamIdentifier3).AverageRate;
        }

        private DisplayState GetTransmitRateStream4DisplayState()
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(GetTrafficStreamStatisticTxClone(ETrafficStreamIdentifier.TrafficStreamIdentifier4).GetMemberState("AverageRate"));
        }

        private ComBandwidthRate GetTransmitRateStream4()
        {
            return GetTrafficStreamStatisticTxClone(ETrafficStreamIdentifier.TrafficStreamIdentifier4).AverageRate;
        }

        /// <summary>
        /// The current and average throughput verdicts come from the stream threshold statistic
        /// under separate member names.
        /// </summary>
        private ResultStatus GetCurrentMainStreamVerdict()
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(GetStreamThresholdStatisticClone().GetThresholdCrossingIndication("TrafficStreamThroughputThresholdStatisticCurrent"));
        }

        private ResultStatus GetAverageMainStreamVerdict()
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(GetStreamThresholdStatisticClone().GetThresholdCrossingIndication("TrafficStreamThroughputThresholdStatisticAverage"));
        }

        private DisplayState GetCurrentMainStreamVerdictDisplayState()
        {
            return (DisplayState)(GetStreamThresholdStatisticClone().GetMemberState("TrafficStreamThroughputThresholdStatisticCurrent"));
        }

        private DisplayState GetAverageMainStreamVerdictDisplayState()
        {
            return (DisplayState)(GetStreamThresholdStatisticClone().GetMemberState("TrafficStreamThroughputThresholdStatisticAverage"));
        }

        /// <summary>
        /// Reads the unindexed Tx instance, not one of the per-stream instances, under the same
        /// AverageRate member name.
        /// </summary>
        private DisplayState GetTransmitRateDisplayState()
        {
            DisplayState tx = (DisplayState)(GetTrafficStreamStatisticTxClone().GetMemberState("AverageRate"));
            return tx;
        }

        private ComBandwidthRate GetTransmitRate()
        {
            return GetTrafficStreamStatisticTxClone().AverageRate;
        }

        /// <summary>
        /// Builds one row per entry of the percent stream list. Each row holds Current, Average,
        /// Minimum, Maximum and DisplayState as doubles, in the header order set in the
        /// constructor. An empty list yields an empty read-only collection. For example, an entry
        /// with Current 80, Average 75, Minimum 60 and Maximum 90 gives the row values 80, 75, 60,
        /// 90, followed by its display state.
        /// </summary>
        private ReadOnlyCollection<TableRowDoubleModelelement> GetThroughputResultsTableInPercent()
        {
            List<TableRowDoubleModelelement> throughputResult = new List<TableRowDoubleModelelement>();
            // A new list is fetched on each call, so every table refresh reflects the statistic at
            // that moment.
            IThroughputMultiStreamDataList multiStreamdata = GetMultiStreamStatisticRxClone().GetAllTrafficStreamStatsInPercent();
            for (int index = 0; index < multiStreamdata.Count; index++)
            {
                IThroughputData singleTrafficResult = multiStreamdata[index];
                List<double> presentationThroughputResult = new List<double>();

                presentationThroughputResult.Add(singleTrafficResult.Current);
                presentationThroughputResult.Add(singleTrafficResult.Average);
                presentationThroughputResult.Add(singleTrafficResult.Minimum);
                presentationThroughputResult.Add(singleTrafficResult.Maximum);
                // The display state is stored as a number in the row so that it fits the
                // double-valued table.
                presentationThroughputResult.Add(singleTrafficResult.DisplayState);
                // Each row carries the column headers alongside its values, so the five values
                // line up with the five headers by position.
                throughputResult.Add(new TableRowDoubleModelelement(m_resultsTablePercent.ColumnHeaders, presentationThroughputResult));
                presentationThroughputResult = null;
            }
            return new ReadOnlyCollection<TableRowDoubleModelelement>(throughputResult);
        }

        /// <summary>
        /// Same row layout as the percent table, filled from GetAllTrafficStreamStatsInBps. Both
        /// tables were built with the same five headers, so the rows match either one.
        /// </summary>
        private ReadOnlyCollection<TableRowDoubleModelelement> GetThroughputResultsTableInBps()
        {
            List<TableRowDoubleModelelement> throughputResult = new List<TableRowDoubleModelelement>();
            // As with the percent table, a fresh list is fetched on every call, and an empty list
            // yields an empty collection.
            IThroughputMultiStreamDataList multiStreamdata = GetMultiStreamStatisticRxClone().GetAllTrafficStreamStatsInBps();
            for (int index = 0; index < multiStreamdata.Count; index++)
            {
                IThroughputData singleTrafficResult = multiStreamdata[index];
                List<double> presentationThroughputResult = new List<double>();

                presentationThroughputResult.Add(singleTrafficResult.Current);
                presentationThroughputResult.Add(singleTrafficResult.Average);
                presentationThroughputResult.Add(singleTrafficResult.Minimum);
                presentationThroughputResult.Add(singleTrafficResult.Maximum);
                // The display state goes last as a double, matching the final DisplayState header.
                presentationThroughputResult.Add(singleTrafficResult.DisplayState);
                throughputResult.Add(new TableRowDoubleModelelement(m_resultsTablePercent.ColumnHeaders, presentationThroughputResult));
                presentationThroughputResult = null;
            }
            return new ReadOnlyCollection<TableRowDoubleModelelement>(throughputResult);
        }

    
    }
}
