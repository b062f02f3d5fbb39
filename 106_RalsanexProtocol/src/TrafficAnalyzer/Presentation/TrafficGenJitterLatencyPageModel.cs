/*
 * Backs a jitter and latency results page. OnInitialize wires each model element to getter
 * callbacks, and those callbacks read live values, display states and threshold verdicts from
 * instrument statistic interfaces held by the interface loader. The UI reaches the elements
 * through the public properties. Every read goes through a Get…Clone helper, which prefers the
 * clone that GetCloneForWrapper returns and otherwise uses the loader's live instance; OnConnect
 * registers the five wrapped instances these helpers look up. Delay and latency figures are
 * multiplied by 1000 before display, and the two threshold elements are the only writable ones.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Stream.Presentation;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Capability.FrameworkTypes;

namespace Ralsanex.Protocol.TrafficAnalyzer.Presentation
{
    /// <summary>
    /// Generic arguments give the base class its string loader and the loader of the statistic and
    /// threshold interfaces read below.
    /// </summary>
    public class TrafficGenJitterLatencyPageModel : InstrumentPageModel<ITrafficGenStringLoader, ITrafficGenJitterLatencyInterfaceLoader>
    {
        /// <summary>
        /// Read-only jitter figures; their values and display states come from members of the
        /// jitter statistic interface through callbacks set in OnInitialize.
        /// </summary>
        private readonly DoubleModelElement m_currentJitter;
        private readonly DoubleModelElement m_averageJitter;
        private readonly DoubleModelElement m_minimumJitter;
        private readonly DoubleModelElement m_maximumJitter;
        private readonly DoubleModelElement m_estimateJitter;
        /// <summary>
        /// Holds CurrentLatencyValidity as read, with no scaling and, unlike the other elements, no
        /// display-state callback.
        /// </summary>
        private readonly DoubleModelElement m_currentLatencyValidity;
        /// <summary>
        /// Latency history taken from LatencyHistoryData of the stream statistic interface.
        /// </summary>
        private readonly DataHistoryModelElement m_latency;
        /// <summary>
        /// Verdicts from the threshold statistic's crossing indications for the jitter and latency
        /// maximum keys.
        /// </summary>
        private readonly ValueModelElement<ResultStatus> m_maximumJitterVerdict;
        private readonly ValueModelElement<ResultStatus> m_maximumLatencyVerdict;
        /// <summary>
        /// Single-row table of four latency figures, rebuilt by GetLatencyResultsTable on each rows
        /// callback.
        /// </summary>
        private TableDoubleModelElement m_resultsLatencyTable;
        /// <summary>
        /// The two thresholds are the only elements registered with a setter, so edits reach
        /// SetJitterThreshold and SetLatencyThreshold.
        /// </summary>
        private readonly DoubleModelElement m_jitterThreshold;
        private readonly DoubleModelElement m_latencyThreshold;
        /// <summary>
        /// Read from the threshold statistic keys TrafficStreamThroughputThresholdStatisticCurrent
        /// and TrafficStreamThroughputThresholdStatisticAverage.
        /// </summary>
        private readonly ValueModelElement<ResultStatus> m_currentMainStreamVerdict;
        private readonly ValueModelElement<ResultStatus> m_averageMainStreamVerdict;

        public TrafficGenJitterLatencyPageModel(IExceptionObserver exceptionObserver,
                                                PageModelID pageModelId,
                                                ITrafficGenStringLoader stringLoader,
                                                IConfigurationLoader<TrafficGenJitterLatencyPageModel, Ralsanex.Protocol.Design.Instrument.ProtocolInstrument> configurationLoader,
                                                ITrafficGenJitterLatencyInterfaceLoader interfaceLoader)
            : base(exceptionObserver, pageModelId, stringLoader, interfaceLoader)
        {
            // Every element receives the base class's m_cloneAccessKey.
            m_currentJitter = new DoubleModelElement(true, m_cloneAccessKey);
            m_averageJitter = new DoubleModelElement(true, m_cloneAccessKey);
            m_minimumJitter = new DoubleModelElement(true, m_cloneAccessKey);
            m_maximumJitter = new DoubleModelElement(true, m_cloneAccessKey);
            m_estimateJitter = new DoubleModelElement(true, m_cloneAccessKey);
            m_currentLatencyValidity = new DoubleModelElement(true, m_cloneAccessKey);
            m_latency = new DataHistoryModelElement(m_cloneAccessKey);
            m_maximumJitterVerdict = new ValueModelElement<ResultStatus>(true, m_cloneAccessKey);
            m_maximumLatencyVerdict = new ValueModelElement<ResultStatus>(true, m_cloneAccessKey);
            // These headers fix the order of the four values GetLatencyResultsTable adds to its
            // row; changing one order without the other mislabels the figures.
            m_resultsLatencyTable = new TableDoubleModelElement(m_cloneAccessKey, new string[] 
            	{
                    "Maximum", 
                    "Minimum", 
                    "Current", 
                    "Average"
            	});
            m_jitterThreshold = new DoubleModelElement(true, m_cloneAccessKey);
            m_latencyThreshold = new DoubleModelElement(true, m_cloneAccessKey);
            m_currentMainStreamVerdict = new ValueModelElement<ResultStatus>(true, m_cloneAccessKey);
            m_averageMainStreamVerdict = new ValueModelElement<ResultStatus>(true, m_cloneAccessKey);

            // Runs only after every element has been built, so a loader that reaches into the
            // model's properties finds them in place; a null loader leaves the defaults.
            if (configurationLoader != null)
            {
                configurationLoader.LoadConfiguration(this);
            }
        }

        /// <summary>
        /// Backed by a DoubleModelElement whose range bounds come from GetJitterThresholdMin and
        /// GetJitterThresholdMax.
        /// </summary>
        public IRangeValueModelElement<string> JitterThreshold
        {
            get
            {
                return m_jitterThreshold;
            }
        }

        public IRangeValueModelElement<string> LatencyThreshold
        {
            get
            {
                return m_latencyThreshold;
            }
        }

        /// <summary>
        /// Exposes the latency table; its row is rebuilt on each rows callback, not stored.
        /// </summary>
        public ITableDoubleModelElement ResultsLatencyTable
        {
            get
            {
                return m_resultsLatencyTable;
            }
        }

        public IValueModelElement<ResultStatus> MaximumJitterTyped
        {
            get
            {
                return m_maximumJitterVerdict;
            }
        }

        public IValueModelElement<ResultStatus> MaximumLatencyTyped
        {
            get
            {
                return m_maximumLatencyVerdict;
            }
        }

        public IRangeValueModelElement<string> CurrentJitter
        {
            get
            {
                return m_currentJitter;
            }
        }

        public IRangeValueModelElement<string> AverageJitter
        {
            get
            {
                return m_averageJitter;
            }
        }

        public IRangeValueModelElement<string> MinimumJitter
        {
            get
            {
                return m_minimumJitter;
            }
        }

        public IRangeValueModelElement<string> MaximumJitter
        {
            get
            {
                return m_maximumJitter;
            }
        }

        public IRangeValueModelElement<string> EstimateJitter
        {
            get
            {
                return m_estimateJitter;
            }
        }

        /// <summary>
        /// History element; the data is passed through without the ×1000 scaling used for the other
        /// latency figures.
        /// </summary>
        public IDataHistoryModelElement LatencyTyped
        {
            get
            {
                return m_latency;
            }
        }

        public IRangeValueModelElement<string> CurrentLatencyValidityTyped
        {
            get
            {
                return m_currentLatencyValidity;
            }
        }

        public IValueModelElement<ResultStatus> CurrentMainStreamVerdictTyped
        {
            get
            {
                return m_currentMainStreamVerdict;
            }
        }

        public IValueModelElement<ResultStatus> AverageMainStreamVerdictTyped
        {
            get
            {
                return m_averageMainStreamVerdict;
            }
        }

        /// <summary>
        /// Prefers the clone GetCloneForWrapper returns for the threshold statistic instance and
        /// falls back to the live instance when the result is null. Getters call a helper like this
        /// on each read instead of keeping the result.
        /// </summary>
        private IStreamThresholdStatistic GetTrafficStreamThresholdStatisticClone()
        {
            IStreamThresholdStatistic clone = GetCloneForWrapper<IStreamThresholdStatistic>(InterfaceLoader.StreamThresholdStatisticInstance);
            return clone ?? InterfaceLoader.StreamThresholdStatisticInstance;
        }
        /// <summary>
        /// Same clone-or-live fallback, for the jitter statistic interface.
        /// </summary>
        private ITrafficStreamJitterStatisticRx GetTrafficStreamJitterStatisticRxClone()
        {
            ITrafficStreamJitterStatisticRx clone = GetCloneForWrapper<ITrafficStreamJitterStatisticRx>(InterfaceLoader.TrafficStreamJitterStatisticRxInstance);
            return clone ?? InterfaceLoader.TrafficStreamJitterStatisticRxInstance;
        }
        /// <summary>
        /// Same fallback as the other helpers, written as an explicit null check.
        /// </summary>
        private ITrafficStreamLatencyStatisticRx GetTrafficStreamLatencyStatisticRxClone()
        {
            ITrafficStreamLatencyStatisticRx clone = GetCloneForWrapper<ITrafficStreamLatencyStatisticRx>(InterfaceLoader.TrafficStreamLatencyStatisticRxInstance);
            if (clone != null)
            {
                return clone;
            }
            return InterfaceLoader.TrafficStreamLatencyStatisticRxInstance;
        }
        /// <summary>
        /// Clone-or-live fallback for the threshold injection interface; reads use it, but the
        /// setters write to the live instance directly.
        /// </summary>
        private IStreamThresholdInjection GetTrafficStreamThresholdInjectionClone()
        {
            IStreamThresholdInjection clone = GetCloneForWrapper<IStreamThresholdInjection>(InterfaceLoader.StreamThresholdInjectionInstance);
            return clone ?? InterfaceLoader.StreamThresholdInjectionInstance;
        }
        private ITrafficStreamStatisticRx GetTrafficStreamStatisticRxClone()
        {
            ITrafficStreamStatisticRx clone = GetCloneForWrapper<ITrafficStreamStatisticRx>(InterfaceLoader.TrafficStreamStatisticRxInstance);
            return clone ?? InterfaceLoader.TrafficStreamStatisticRxInstance;
        }

        /// <summary>
        /// Both threshold fields get the same ThresholdWithUnit label; the latency, verdict and
        /// table elements are not labelled here.
        /// </summary>
        protected override void LoadStrings()
        {
            base.LoadStrings();

            m_currentJitter.SetLabel(StringLoader.Current);
            m_averageJitter.SetLabel(StringLoader.Average);
            m_minimumJitter.SetLabel(StringLoader.Minimum);
            m_maximumJitter.SetLabel(StringLoader.Maximum);
            m_estimateJitter.SetLabel(StringLoader.Estimate);
            m_jitterThreshold.SetLabel(StringLoader.ThresholdWithUnit);
            m_latencyThreshold.SetLabel(StringLoader.ThresholdWithUnit);
        }

        /// <summary>
        /// Only the two thresholds get a setter through RegisterModelElement; every other element
        /// is read-only and fed by the value and display-state callbacks assigned below.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            RegisterModelElement(m_jitterThreshold, SetJitterThreshold);
            RegisterModelElement(m_latencyThreshold, SetLatencyThreshold);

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

            // Only a value getter is assigned; this element has no display-state callback.
            m_currentLatencyValidity.ValueGetterCallback = GetCurrentLatencyValidity;

            m_maximumJitterVerdict.DisplayStateCallback = GetMaxJitterVerdictDisplayState;
            m_maximumJitterVerdict.ValueGetterCallback = GetMaxJitterVerdict;

            m_maximumLatencyVerdict.DisplayStateCallback = GetMaxLatencyVerdictDisplayState;
            m_maximumLatencyVerdict.ValueGetterCallback = GetMaxLatencyVerdict;

            m_jitterThreshold.DisplayStateCallback = GetJitterThresholdDisplayState;
            m_jitterThreshold.ValueGetterCallback = GetJitterThreshold;
            // Range bounds come from the injection interface's member min and max for the same key
            // as the value.
            m_jitterThreshold.MaxGetterCallback = GetJitterThresholdMax;
            m_jitterThreshold.MinGetterCallback = GetJitterThresholdMin;

            m_latencyThreshold.DisplayStateCallback = GetLatencyThresholdDisplayState;
            m_latencyThreshold.ValueGetterCallback = GetLatencyThreshold;
            m_latencyThreshold.MaxGetterCallback = GetLatencyThresholdMax;
            m_latencyThreshold.MinGetterCallback = GetLatencyThresholdMin;

            // The table uses a rows callback instead of a value getter.
            m_resultsLatencyTable.RowsCallback = GetLatencyResultsTable;
            m_resultsLatencyTable.DisplayStateCallback = GetLatencyResultsTableDisplayState;

            m_currentMainStreamVerdict.DisplayStateCallback = GetCurrentMainStreamVerdictDisplayState;
            m_currentMainStreamVerdict.ValueGetterCallback = GetCurrentMainStreamVerdict;
            m_averageMainStreamVerdict.DisplayStateCallback = GetAverageMainStreamVerdictDisplayState;
            m_averageMainStreamVerdict.ValueGetterCallback = GetAverageMainStreamVerdict;
        }

        /// <summary>
        /// After the base connection work, registers the five wrapper instances that the Get…Clone
        /// helpers pass to GetCloneForWrapper.
        /// </summary>
        protected override void OnConnect()
        {
            base.OnConnect();
            RegisterWrapperInstance(InterfaceLoader.TrafficStreamStatisticRxInstance);
            RegisterWrapperInstance(InterfaceLoader.TrafficStreamJitterStatisticRxInstance);
            RegisterWrapperInstance(InterfaceLoader.TrafficStreamLatencyStatisticRxInstance);
            RegisterWrapperInstance(InterfaceLoader.StreamThresholdStatisticInstance);
            RegisterWrapperInstance(InterfaceLoader.StreamThresholdInjectionInstance);
        }

        /// <summary>
        /// The explicit cast keeps the indication's numeric value, so the two enums must agree
        /// value for value.
        /// </summary>
        private ResultStatus GetMaxJitterVerdict()
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(GetTrafficStreamThresholdStatisticClone().GetThresholdCrossingIndication("TrafficStreamJitterThresholdStatisticMaximum"));
        }

        private ResultStatus GetMaxLatencyVerdict()
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(GetTrafficStreamThresholdStatisticClone().GetThresholdCrossingIndication("TrafficStreamLatencyThresholdStatisticMaximum"));
        }

        /// <summary>
        /// Display state is the member state for the same key the verdict uses, cast numerically to
        /// DisplayState.
        /// </summary>
        private DisplayState GetMaxJitterVerdictDisplayState()
        {
            return (DisplayState)(GetTrafficStreamThresholdStatisticClone().GetMemberState("TrafficStreamJitterThresholdStatisticMaximum"));
        }

        private DisplayState GetMaxLatencyVerdictDisplayState()
        {
            return (DisplayState)(GetTrafficStreamThresholdStatisticClone().GetMemberState("TrafficStreamLatencyThresholdStatisticMaximum"));
        }

        /// <summary>
        /// Each jitter figure pairs a value with a display state read from the same member name of
        /// the jitter statistic.
        /// </summary>
        private DisplayState GetCurrentJitterDisplayState()
        {
            return (DisplayState)(GetTrafficStreamJitterStatisticRxClone().GetMemberState("LastDelay"));
        }

        /// <summary>
        /// Scaled by 1000: a LastDelay of 0.0025 shows as 2.5.
        /// </summary>
        private double GetCurrentJitter()
        {
            return GetTrafficStreamJitterStatisticRxClone().LastDelay * 1000f;
        }
        
        private DisplayState GetMaximumJitterDisplayState()
        {
            return (DisplayState)(GetTrafficStreamJitterStatisticRxClone().GetMemberState("MaximumDelay"));
        }

        private double GetMaximumJitter()
        {
            return GetTrafficStreamJitterStatisticRxClone().MaximumDelay * 1000f;
        }

        private DisplayState GetAverageJitterDisplayState()
        {
            return (DisplayState)(GetTrafficStreamJitterStatisticRxClone().GetMemberState("AverageDelay"));
        }

        private double GetAverageJitter()
        {
            return GetTrafficStreamJitterStatisticRxClone().AverageDelay * 1000f;
        }

        private DisplayState GetMinimumJitterDisplayState()
        {
            return (DisplayState)(GetTrafficStreamJitterStatisticRxClone().GetMemberState("MinimumDelay"));
        }

        private double GetMinimumJitter()
        {
            return GetTrafficStreamJitterStatisticRxClone().MinimumDelay * 1000f;
        }

        private DisplayState GetEstimateJitterDisplayState()
        {
            return (DisplayState)(GetTrafficStreamJitterStatisticRxClone().GetMemberState("EstimatedJitter"));
        }

        /// <summary>
        /// Scaled by 1000 like the delay values, so 0.004 becomes 4.
        /// </summary>
        private double GetEstimateJitter()
        {
            return GetTrafficStreamJitterStatisticRxClone().EstimatedJitter * 1000f;
        }

        /// <summary>
        /// Passed through unscaled, unlike the jitter and latency figures.
        /// </summary>
        private double GetCurrentLatencyValidity()
        {
            return GetTrafficStreamStatisticRxClone().CurrentLatencyValidity;
        }

        /// <summary>
        /// Builds one row in header order Maximum, Minimum, Current, Average, each scaled by 1000
        /// (0.012 becomes 12). Each value calls the clone helper separately, so the four reads are
        /// four lookups.
        /// </summary>
        private ReadOnlyCollection<TableRowDoubleModelelement> GetLatencyResultsTable()
        {
            List<TableRowDoubleModelelement> rows = new List<TableRowDoubleModelelement>();
            List<double> dataRows = new List<double>();
            dataRows.Add(GetTrafficStreamLatencyStatisticRxClone().MaximumLatency * 1000f);
            dataRows.Add(GetTrafficStreamLatencyStatisticRxClone().MinimumLatency * 1000f);
            dataRows.Add(GetTrafficStreamLatencyStatisticRxClone().CurrentLatency * 1000f);
            dataRows.Add(GetTrafficStreamLatencyStatisticRxClone().AverageLatency * 1000f);
            rows.Add(new TableRowDoubleModelelement(m_resultsLatencyTable.ColumnHeaders,
                                             dataRows));
            dataRows = null;
            return new ReadOnlyCollection<TableRowDoubleModelelement>(rows);
        }

        /// <summary>
        /// The whole table takes its display state from the MaximumLatency member alone.
        /// </summary>
        private DisplayState GetLatencyResultsTableDisplayState()
        {
            return (DisplayState)(GetTrafficStreamLatencyStatisticRxClone().GetMemberState("MaximumLatency"));
        }

        /// <summary>
        /// Returned as the stream statistic gives it, without scaling.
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
        /// Threshold values are read through the clone helper and shown unscaled, unlike the jitter
        /// figures.
        /// </summary>
        private double GetJitterThreshold()
        {
            return GetTrafficStreamThresholdInjectionClone().GetThresholdValue("JitterThresholdInjection");
        }
        /// <summary>
        /// The result is cast to double to serve as the lower bound of the jitter threshold range.
        /// </summary>
        private double GetJitterThresholdMin()
        {
            return (double)GetTrafficStreamThresholdInjectionClone().GetMemberMinValue("JitterThresholdInjection");
        }
        private double GetJitterThresholdMax()
        {
            return (double)GetTrafficStreamThresholdInjectionClone().GetMemberMaxValue("JitterThresholdInjection");
        }

        /// <summary>
        /// Display state for the threshold key, cast numerically to DisplayState.
        /// </summary>
        private DisplayState GetJitterThresholdDisplayState()
        {
            return (DisplayState)(GetTrafficStreamThresholdInjectionClone().GetMemberState("JitterThresholdInjection"));
        }
        
        /// <summary>
        /// Same reading as the jitter threshold, under the latency injection key.
        /// </summary>
        private double GetLatencyThreshold()
        {
            return GetTrafficStreamThresholdInjectionClone().GetThresholdValue("LatencyThresholdInjection");
        }
        private double GetLatencyThresholdMin()
        {
            return (double)GetTrafficStreamThresholdInjectionClone().GetMemberMinValue("LatencyThresholdInjection");
        }
        private double GetLatencyThresholdMax()
        {
            return (double)GetTrafficStreamThresholdInjectionClone().GetMemberMaxValue("LatencyThresholdInjection");
        }
        private DisplayState GetLatencyThresholdDisplayState()
        {
            return (DisplayState)(GetTrafficStreamThresholdInjectionClone().GetMemberState("LatencyThresholdInjection"));
        }
        
        /// <summary>
        /// Verdict from the throughput crossing indication for the current value, cast to
        /// ResultStatus.
        /// </summary>
        private ResultStatus GetCurrentMainStreamVerdict()
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(GetTrafficStreamThresholdStatisticClone().GetThresholdCrossingIndication("TrafficStreamThroughputThresholdStatisticCurrent"));
        }

        private ResultStatus GetAverageMainStreamVerdict()
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(GetTrafficStreamThresholdStatisticClone().GetThresholdCrossingIndication("TrafficStreamThroughputThresholdStatisticAverage"));
        }
        
        private DisplayState GetCurrentMainStreamVerdictDisplayState()
        {
            return (DisplayState)(GetTrafficStreamThresholdStatisticClone().GetMemberState("TrafficStreamThroughputThresholdStatisticCurrent"));
        }

        private DisplayState GetAverageMainStreamVerdictDisplayState()
        {
            return (DisplayState)(GetTrafficStreamThresholdStatisticClone().GetMemberState("TrafficStreamThroughputThresholdStatisticAverage"));
        }
        
        /// <summary>
        /// The cast requires setterArgs to be a SetterArgs&lt;double&gt; and otherwise throws
        /// InvalidCastException. The value goes unscaled to the loader's live injection instance,
        /// not to a clone.
        /// </summary>
        private void SetJitterThreshold(ISetterArgs setterArgs)
        {
            SetterArgs<double> args = (SetterArgs<double>)setterArgs;
            InterfaceLoader.StreamThresholdInjectionInstance.SetThresholdValue("JitterThresholdInjection", args.Value);
        }

        /// <summary>
        /// Same path as SetJitterThreshold, under the latency injection key.
        /// </summary>
        private void SetLatencyThreshold(ISetterArgs setterArgs)
        {
            SetterArgs<double> args = (SetterArgs<double>)setterArgs;
            InterfaceLoader.StreamThresholdInjectionInstance.SetThresholdValue("LatencyThresholdInjection", args.Value);
        }
    }
}
