/*
 * Presents the summary results of a traffic-generator test as model elements that views can bind
 * to. It covers rates, latency, jitter, error counters, frame counts, timers, thresholds and
 * pass/fail verdicts, and it also exposes a few editable settings such as frame size and transmit
 * rate. The constructor builds every element and, if a configuration loader is given, hands the
 * finished page to it. OnInitialize binds each element to display-state, value, range and setter
 * callbacks. OnConnect registers the instrument interfaces those callbacks depend on. Reads go
 * through the Get...Clone helpers, which prefer a cloned snapshot and fall back to the live
 * instance, while setters write straight to the live instances held by InterfaceLoader.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Design.Instrument;
using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
using Ralsanex.Protocol.Stream.Presentation;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Kernos.Framework.Core;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;
using Ralsanex.Protocol.Rfc.Presentation;

namespace Ralsanex.Protocol.TrafficAnalyzer.Presentation 
{
    /// <summary>
    /// The two generic arguments fix the types of StringLoader and InterfaceLoader. This class uses
    /// those properties, together with m_cloneAccessKey, RegisterModelElement, GetCloneForWrapper
    /// and RegisterWrapperInstance, without declaring any of them here.
    /// </summary>
    public class TrafficGenResultSummaryPageModel : InstrumentPageModel<ITrafficGenStringLoader, ITrafficGenResultSummaryInterfaceLoader>
    {
        #region private member
        /// <summary>
        /// Result elements hold no value of their own. Each one calls back into a getter below
        /// whenever it is read, so what it shows always reflects the current statistic interface.
        /// </summary>
        private readonly DoubleModelElement m_totalRXRateMbps;
        private readonly DoubleModelElement m_totalRXRatePercent;
        private readonly DoubleModelElement m_currentJitter;
        private readonly BitErrorModelElement m_frameLoss;
        private readonly BitErrorModelElement m_outOfSequence;
        private readonly BitErrorModelElement m_pause;
        private readonly BoolModelElement m_currentLatencyValidity;
        private readonly DoubleModelElement m_currentThroughput;
        private readonly DoubleModelElement m_currentLatency;
        private readonly DoubleModelElement m_totalTransmitRate;
        /// <summary>
        /// These fields are assigned only in the constructor, even though they are not marked
        /// readonly.
        /// </summary>
        private DateTimeModelElement m_startTime;
        private TimeSpanModelElement m_runningTimer;
        private ActionModelElement m_resetStats;
        private ValueModelElement<string> m_testCondition;
        /// <summary>
        /// m_transmitRate and m_maxTransmitRate are bound to the same instrument member,
        /// MaximumRate, for reading, range and state, and both write through SetMaximumRate.
        /// Changing either one therefore changes what both show.
        /// </summary>
        private BandwidthModelElement m_transmitRate;
        private Int32ModelElement m_frameSize;
        private ValueModelElement<ResultStatus> m_expertModeVerdict;

        /// <summary>
        /// Both speed lists are filled from the same list of available port speeds whenever the
        /// port configuration wrapper notifies. m_speed selects the configured Speed and
        /// m_autoSpeed selects AutoSpeed.
        /// </summary>
        private ListValueModelElement<ESpeed> m_speed;
        private ListValueModelElement<ESpeed> m_autoSpeed;

        // configuration feature
        private readonly BandwidthModelElement m_maxTransmitRate;
        /// <summary>
        /// The shaping mode list starts empty. Its items are filled in OnTrafficGenInjectionNotify
        /// once the traffic stream injection interface is registered and notifies.
        /// </summary>
        private readonly ListValueModelElement<ETrafficStreamShapingMode> m_shapingMode;
        /// <summary>
        /// The jitter and latency thresholds are read from the stream threshold injection interface
        /// under their own member keys, and each is bounded by that member's min and max.
        /// </summary>
        private readonly DoubleModelElement m_jitterThreshold;
        private readonly DoubleModelElement m_latencyThreshold;
        private readonly BoolModelElement m_jitterStatus;
        private readonly BoolModelElement m_latencyStatus;
        /// <summary>
        /// The minimum and maximum throughput thresholds are read from the
        /// ThroughputThresholdInjectionMin and ThroughputThresholdInjectionMax members. Each has
        /// its own value, upper bound and lower bound callbacks.
        /// </summary>
        private readonly Rfc2544ThresholdInjectionModelElement m_thresholdMin;
        private readonly Rfc2544ThresholdInjectionModelElement m_thresholdMax;
        /// <summary>
        /// The three verdict flags read GetCriteriaStatus on the expert mode injection interface,
        /// under the keys FA-Throughput, Jitter and FA-Latency.
        /// </summary>
        private readonly BoolModelElement m_throughputPassFailVerdictStatus;
        private readonly BoolModelElement m_jitterPassFailVerdictStatus;
        private readonly BoolModelElement m_latencyPassFailVerdictStatus;
        /// <summary>
        /// The Tx and Rx frame totals come from the summary statistic and are cast to Int64 in
        /// their getters.
        /// </summary>
        private Int64ModelElement m_txFrameCount;
        private Int64ModelElement m_rxFrameCount;

        #endregion

        #region Constructor

        /// <summary>
        /// The configurationLoader parameter may be null, and it is used only during construction.
        /// The other parameters pass to the base page model.
        /// </summary>
        public TrafficGenResultSummaryPageModel(IExceptionObserver exceptionObserver, PageModelID pageModelID, ITrafficGenStringLoader stringLoader, IConfigurationLoader<TrafficGenResultSummaryPageModel, ProtocolInstrument> configurationLoader, ITrafficGenResultSummaryInterfaceLoader interfaceLoader)
            : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
        {
            // Every element is created before the configuration loader runs. The loader receives
            // this page, so any element it touches must already exist.
            this.m_totalRXRateMbps = new DoubleModelElement(true, m_cloneAccessKey);
            this.m_totalRXRatePercent = new DoubleModelElement(true, m_cloneAccessKey);
            this.m_currentJitter = new DoubleModelElement(true, m_cloneAccessKey);
            this.m_frameLoss = new BitErrorModelElement(true, m_cloneAccessKey);
            this.m_outOfSequence = new BitErrorModelElement(true, m_cloneAccessKey);
            this.m_pause = new BitErrorModelElement(true, m_cloneAccessKey);
            this.m_currentLatencyValidity = new BoolModelElement(true, m_cloneAccessKey);
            this.m_currentThroughput = new DoubleModelElement(true, m_cloneAccessKey);
            this.m_currentLatency = new DoubleModelElement(true, m_cloneAccessKey);
            this.m_totalTransmitRate = new DoubleModelElement(true, m_cloneAccessKey);
            this.m_startTime = new DateTimeModelElement(true, m_cloneAccessKey);
            this.m_runningTimer = new TimeSpanModelElement(true, m_cloneAccessKey);
            this.m_resetStats = new ActionModelElement(true, m_cloneAccessKey);
            this.m_testCondition = new ValueModelElement<string>(true, m_cloneAccessKey);
            // The two bandwidth elements are constructed with the clone access key alone, unlike
            // every other element, which also takes true as its first argument.
            this.m_transmitRate = new BandwidthModelElement(m_cloneAccessKey);
            this.m_frameSize = new Int32ModelElement(true, m_cloneAccessKey);
            this.m_expertModeVerdict = new ValueModelElement<ResultStatus>(true, m_cloneAccessKey);
            this.m_speed = new ListValueModelElement<ESpeed>(true, m_cloneAccessKey);
            this.m_autoSpeed = new ListValueModelElement<ESpeed>(true, m_cloneAccessKey);
            this.m_maxTransmitRate = new BandwidthModelElement(m_cloneAccessKey);
            this.m_shapingMode = new ListValueModelElement<ETrafficStreamShapingMode>(true, m_cloneAccessKey);
            this.m_jitterThreshold = new DoubleModelElement(true, m_cloneAccessKey);
            this.m_latencyThreshold = new DoubleModelElement(true, m_cloneAccessKey);
            this.m_jitterStatus = new BoolModelElement(true, m_cloneAccessKey);
            this.m_latencyStatus = new BoolModelElement(true, m_cloneAccessKey);
            this.m_thresholdMin = new Rfc2544ThresholdInjectionModelElement(true, m_cloneAccessKey);
            this.m_thresholdMax = new Rfc2544ThresholdInjectionModelElement(true, m_cloneAccessKey);
            this.m_jitterPassFailVerdictStatus = new BoolModelElement(true, m_cloneAccessKey);
            this.m_latencyPassFailVerdictStatus = new BoolModelElement(true, m_cloneAccessKey);
            this.m_throughputPassFailVerdictStatus = new BoolModelElement(true, m_cloneAccessKey);
            this.m_txFrameCount = new Int64ModelElement(true, m_cloneAccessKey);
            this.m_rxFrameCount = new Int64ModelElement(true, m_cloneAccessKey);

            // A null loader simply skips configuration and leaves the elements as constructed.
            if (configurationLoader != null)
            {
                configurationLoader.LoadConfiguration(this);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// This flag is exposed as IRangeValueModelElement&lt;bool&gt;, while the jitter and
        /// latency verdict flags below are exposed as IValueModelElement&lt;bool&gt;. All three are
        /// backed by BoolModelElement.
        /// </summary>
        public IRangeValueModelElement<bool> ThroughputPassFailVerdictStatusTyped
        {
            get
            {
                return this.m_throughputPassFailVerdictStatus;
            }
        }

        public IValueModelElement<bool> JitterPassFailVerdictStatusTyped
        {
            get
            {
                return this.m_jitterPassFailVerdictStatus;
            }
        }

        public IValueModelElement<bool> LatencyPassFailVerdictStatusTyped
        {
            get
            {
                return this.m_latencyPassFailVerdictStatus;
            }
        }

        /// <summary>
        /// Both threshold properties expose their elements through the expert mode threshold
        /// interface, typed by port speed and bandwidth unit. The values behind them come from the
        /// GetThresholdMin and GetThresholdMax callback families.
        /// </summary>
        public Ralsanex.Protocol.ExpertMode.Presentation.IThresholdInjectionModelElement<PortSpeed, BandwidthRateUnit> ThresholdMin
        {
            get
            {
                return this.m_thresholdMin;
            }
        }

        public Ralsanex.Protocol.ExpertMode.Presentation.IThresholdInjectionModelElement<PortSpeed, BandwidthRateUnit> ThresholdMax
        {
            get
            {
                return this.m_thresholdMax;
            }
        }

        /// <summary>
        /// JitterStatus and JitterStatusTyped return the same element through two interfaces: a
        /// string-facing view for display and a bool-typed view for code. Both views share one
        /// underlying value and one set of callbacks.
        /// </summary>
        public IRangeValueModelElement<string> JitterStatus
        {
            get
            {
                return this.m_jitterStatus;
            }
        }

        public IValueModelElement<bool> JitterStatusTyped
        {
            get
            {
                return this.m_jitterStatus;
            }
        }

        /// <summary>
        /// LatecyStatus and LatencyStatusTyped are likewise two views of m_latencyStatus.
        /// </summary>
        public IRangeValueModelElement<string> LatecyStatus
        {
            get
            {
                return this.m_latencyStatus;
            }
        }

        public IValueModelElement<bool> LatencyStatusTyped
        {
            get
            {
                return this.m_latencyStatus;
            }
        }

        /// <summary>
        /// Each threshold is exposed only through its string-facing range interface. Its numeric
        /// range comes from the min and max getters wired in OnInitialize.
        /// </summary>
        public IRangeValueModelElement<string> JitterThreshold
        {
            get
            {
                return this.m_jitterThreshold;
            }
        }

        public IRangeValueModelElement<string> LatencyThreshold
        {
            get
            {
                return this.m_latencyThreshold;
            }
        }

        public IListValueModelElement ShapingMode
        {
            get
            {
                return this.m_shapingMode;
            }
        }

        public IBandwidthModelElement MaxTransmitRate
        {
            get
            {
                return this.m_maxTransmitRate;
            }
        }

        /// <summary>
        /// The test condition is already a string. Its getter turns the enum name into display text
        /// through the string loader.
        /// </summary>
        public IValueModelElement<string> TestCondition
        {
            get
            {
                return this.m_testCondition;
            }
        }

        public IListValueModelElementTyped<ESpeed> AutoSpeedTyped
        {
            get
            {
                return this.m_autoSpeed;
            }
        }

        /// <summary>
        /// Speed and SpeedTyped share m_speed. The untyped list view has no typed counterpart for
        /// AutoSpeed, which is exposed only as AutoSpeedTyped.
        /// </summary>
        public IListValueModelElement Speed
        {
            get
            {
                return this.m_speed;
            }
        }

        public IListValueModelElementTyped<ESpeed> SpeedTyped
        {
            get
            {
                return this.m_speed;
            }
        }

        /// <summary>
        /// Triggering this action runs SendActionResetStats, registered in OnInitialize. Whether
        /// the action is offered depends on the test state through GetResetStatisticDisplayState.
        /// </summary>
        public IActionModelElement ResetStatisticAction
        {
            get
            {
                return this.m_resetStats;
            }
        }

        /// <summary>
        /// The running timer's display state follows the StartTime member, so the timer and the
        /// start time are shown or hidden together.
        /// </summary>
        public IRangeValueModelElement<string> RunningTimer
        {
            get
            {
                return this.m_runningTimer;
            }
        }

        public IRangeValueModelElement<string> StartTime
        {
            get
            {
                return this.m_startTime;
            }
        }

        public IRangeValueModelElement<DateTime> StartTimeTyped
        {
            get
            {
                return this.m_startTime;
            }
        }

        public IRangeValueModelElement<string> TotalTransmitRate
        {
            get
            {
                return this.m_totalTransmitRate;
            }
        }

        public IRangeValueModelElement<string> CurrentLatency
        {
            get
            {
                return this.m_currentLatency;
            }
        }

        public IRangeValueModelElement<string> CurrentThroughput
        {
            get
            {
                return this.m_currentThroughput;
            }
        }

        /// <summary>
        /// The Mbps and percent views are two separate elements. They read UtilizationInBps and
        /// Utilization respectively and share one label.
        /// </summary>
        public IRangeValueModelElement<string> TotalRXRateMbps
        {
            get
            {
                return this.m_totalRXRateMbps;
            }
        }

        public IRangeValueModelElement<string> TotalRXRatePercent
        {
            get
            {
                return this.m_totalRXRatePercent;
            }
        }

        public IRangeValueModelElement<string> CurrentJitter
        {
            get
            {
                return this.m_currentJitter;
            }
        }

        /// <summary>
        /// The error elements get their IError from the summary statistic by error type. Their
        /// display state comes from separate member keys.
        /// </summary>
        public IErrorModelElement FrameLoss
        {
            get
            {
                return this.m_frameLoss;
            }
        }

        public IErrorModelElement OutOfSequence
        {
            get
            {
                return this.m_outOfSequence;
            }
        }

        public IErrorModelElement Pause
        {
            get
            {
                return this.m_pause;
            }
        }

        public IRangeValueModelElement<string> CurrentLatencyValidity
        {
            get
            {
                return this.m_currentLatencyValidity;
            }
        }

        public IValueModelElement<bool> CurrentLatencyValidityTyped
        {
            get
            {
                return this.m_currentLatencyValidity;
            }
        }

        public IBandwidthModelElement TransmitRate
        {
            get
            {
                return this.m_transmitRate;
            }
        }

        /// <summary>
        /// FrameSize and FrameSizeTyped are the same element, which is editable through
        /// SetFrameSize and bounded by the DataLinkLayerSize min and max.
        /// </summary>
        public IRangeValueModelElement<string> FrameSize
        {
            get
            {
                return this.m_frameSize;
            }
        }

        public IRangeValueModelElement<int> FrameSizeTyped
        {
            get
            {
                return this.m_frameSize;
            }
        }

        public IValueModelElement<ResultStatus> ExpertModeVerdictTyped
        {
            get
            {
                return m_expertModeVerdict;
            }
        }

        /// <summary>
        /// Both frame count totals are Int64 elements exposed here through their string-facing
        /// value interface.
        /// </summary>
        public IValueModelElement<string> TotalTxCount
        {
            get
            {
                return this.m_txFrameCount;
            }
        }

        public IValueModelElement<string> TotalRxCount
        {
            get
            {
                return this.m_rxFrameCount;
            }
        }

        #endregion

        #region Callbacks
        /// <summary>
        /// Labels are set by key from the string loader. The Mbps and percent receive rates share
        /// the TotalRXRate label, and the jitter and latency thresholds share ThresholdWithUnit.
        /// </summary>
        protected override void LoadStrings() 
        {
            // The base class loads its strings first. Only the labels assigned after it belong to
            // this page.
            base.LoadStrings();
            this.m_totalRXRateMbps.SetLabel(StringLoader.TotalRXRate);
            this.m_totalRXRatePercent.SetLabel(StringLoader.TotalRXRate);
            this.m_currentJitter.SetLabel(StringLoader.Current);
            this.m_outOfSequence.SetLabel(StringLoader.OutOfSequence);
            this.m_frameLoss.SetLabel(StringLoader.FrameLoss);
            this.m_pause.SetLabel(StringLoader.PauseLed);
            this.m_startTime.SetLabel(StringLoader.StartTime);
            this.m_runningTimer.SetLabel(StringLoader.RunningTimer);
            this.m_resetStats.SetLabel(StringLoader.Reset);
            this.m_testCondition.SetLabel(StringLoader.TestCondition);
            this.m_frameSize.SetLabel(StringLoader.FrameSize);
            this.m_transmitRate.SetLabel(StringLoader.TXRate);
            this.m_expertModeVerdict.SetLabel(StringLoader.ExpertModeVerdict);
            this.m_maxTransmitRate.SetLabel(StringLoader.MaxTXRate);
            this.m_shapingMode.SetLabel(StringLoader.Shaping);
            this.m_jitterThreshold.SetLabel(StringLoader.ThresholdWithUnit);
            this.m_latencyThreshold.SetLabel(StringLoader.ThresholdWithUnit);
            this.m_jitterStatus.SetLabel(StringLoader.Jitter);
            this.m_latencyStatus.SetLabel(StringLoader.Latency);
            // Only the minimum threshold element is labelled here, with the combined
            // ThresholdsMinMax text.
            this.m_thresholdMin.SetLabel(StringLoader.ThresholdsMinMax);
            this.m_jitterPassFailVerdictStatus.SetLabel(StringLoader.JitterPassFailVerdict);
            this.m_latencyPassFailVerdictStatus.SetLabel(StringLoader.LatencyPassFailVerdict);
            this.m_totalTransmitRate.SetLabel(StringLoader.TotalTX);
            this.m_rxFrameCount.SetLabel(StringLoader.TotalRxFrameCount);
            this.m_txFrameCount.SetLabel(StringLoader.TotalTxFrameCount);
        }

        /// <summary>
        /// This is registered in OnConnect as the notify callback of the port configuration
        /// wrapper, so it re-runs whenever that wrapper notifies. It reads through the clone helper
        /// like the getters do.
        /// </summary>
        private void LoadEthernetPortConfiguration()
        {
            Ralsanex.Protocol.Instrument.Interop.IEthernetPortConfiguration ethernetPortConfiguration = this.GetEthernetPortConfigurationClone();
            // GetAvailableSpeeds is called once for each list. Both lists get the same items, with
            // StringLoader.GetSpeedItem passed as the item text provider.
            this.m_speed.FillFromList(ethernetPortConfiguration.GetAvailableSpeeds(), StringLoader.GetSpeedItem);

            this.m_autoSpeed.FillFromList(ethernetPortConfiguration.GetAvailableSpeeds(), StringLoader.GetSpeedItem);
        }
        
        /// <summary>
        /// This is the notify callback for the traffic stream injection wrapper. It refreshes the
        /// shaping mode choices from whatever modes the interface reports as available.
        /// </summary>
        private void OnTrafficGenInjectionNotify()
        {
            Ralsanex.Protocol.Instrument.Interop.ITrafficStreamInjection trafficStreamInjection = this.GetTrafficStreamInjectionClone();
            this.m_shapingMode.FillFromList(trafficStreamInjection.GetAvailableShapingModes(), StringLoader.GetShapingModeItem);            
        }

        /// <summary>
        /// Every Get...Clone helper follows this pattern. It asks the base for a clone of the
        /// registered wrapper. If there is none, it returns the live interface from
        /// InterfaceLoader, so callers always get an instance to read from.
        /// </summary>
        private Ralsanex.Protocol.Instrument.Interop.ITrafficStreamSummaryStatistic GetTrafficStreamSummaryStatisticClone()
        {
            Ralsanex.Protocol.Instrument.Interop.ITrafficStreamSummaryStatistic wrapper = this.GetCloneForWrapper<Ralsanex.Protocol.Instrument.Interop.ITrafficStreamSummaryStatistic>(this.InterfaceLoader.TrafficStreamSummaryStatisticInstance);
            // A null clone, for example before the wrapper has been registered in OnConnect, falls
            // back to the live interface rather than failing.
            if (wrapper != null)
            {
                return wrapper;
            }
            return this.InterfaceLoader.TrafficStreamSummaryStatisticInstance;
        }

        /// <summary>
        /// Backs the start time, running timer and reset action state.
        /// </summary>
        private Ralsanex.Protocol.Instrument.Interop.ITestStatistic GetTestStatisticClone()
        {
            Ralsanex.Protocol.Instrument.Interop.ITestStatistic wrapper = this.GetCloneForWrapper<Ralsanex.Protocol.Instrument.Interop.ITestStatistic>(this.InterfaceLoader.TestStatisticInstance);
            if (wrapper != null)
            {
                return wrapper;
            }
            return this.InterfaceLoader.TestStatisticInstance;
        }

        /// <summary>
        /// Backs only the test condition element.
        /// </summary>
        private Ralsanex.Protocol.Instrument.Interop.ITestConditionStatistic GetTestConditionStatisticClone()
        {
            Ralsanex.Protocol.Instrument.Interop.ITestConditionStatistic wrapper = this.GetCloneForWrapper<Ralsanex.Protocol.Instrument.Interop.ITestConditionStatistic>(this.InterfaceLoader.TestConditionStatisticInstance);
            if (wrapper != null)
            {
                return wrapper;
            }
            return this.InterfaceLoader.TestConditionStatisticInstance;
        }

        /// <summary>
        /// Backs frame size, transmit rate, shaping mode and the jitter and latency status flags,
        /// as well as the shaping mode list refresh.
        /// </summary>
        private Ralsanex.Protocol.Instrument.Interop.ITrafficStreamInjection GetTrafficStreamInjectionClone()
        {
            Ralsanex.Protocol.Instrument.Interop.ITrafficStreamInjection wrapper = this.GetCloneForWrapper<Ralsanex.Protocol.Instrument.Interop.ITrafficStreamInjection>(this.InterfaceLoader.TrafficStreamInjectionInstance);
            if (wrapper != null)
            {
                return wrapper;
            }
            return this.InterfaceLoader.TrafficStreamInjectionInstance;
        }

        /// <summary>
        /// Backs only the expert mode global verdict.
        /// </summary>
        private Ralsanex.Protocol.Instrument.Interop.IExpertModeStatistic GetExpertModeStatisticClone()
        {
            Ralsanex.Protocol.Instrument.Interop.IExpertModeStatistic wrapper = this.GetCloneForWrapper<Ralsanex.Protocol.Instrument.Interop.IExpertModeStatistic>(this.InterfaceLoader.ExpertModeStatisticInstance);
            if (wrapper != null)
            {
                return wrapper;
            }
            return this.InterfaceLoader.ExpertModeStatisticInstance;
        }

        /// <summary>
        /// Backs the jitter, latency and throughput thresholds.
        /// </summary>
        private Ralsanex.Protocol.Instrument.Interop.IStreamThresholdInjection GetStreamThresholdInjectionClone()
        {
            Ralsanex.Protocol.Instrument.Interop.IStreamThresholdInjection wrapper = this.GetCloneForWrapper<Ralsanex.Protocol.Instrument.Interop.IStreamThresholdInjection>(this.InterfaceLoader.StreamThresholdInjectionInstance);
            if (wrapper != null)
            {
                return wrapper;
            }
            return this.InterfaceLoader.StreamThresholdInjectionInstance;
        }

        /// <summary>
        /// Backs the three pass/fail verdict flags.
        /// </summary>
        private Ralsanex.Protocol.Instrument.Interop.IExpertModeInjection GetExpertModeInjectionClone()
        {
            Ralsanex.Protocol.Instrument.Interop.IExpertModeInjection wrapper = this.GetCloneForWrapper<Ralsanex.Protocol.Instrument.Interop.IExpertModeInjection>(this.InterfaceLoader.ExpertModeInjectionInstance);
            if (wrapper != null)
            {
                return wrapper;
            }
            return this.InterfaceLoader.ExpertModeInjectionInstance;
        }

        /// <summary>
        /// Backs the speed lists and their display state.
        /// </summary>
        private Ralsanex.Protocol.Instrument.Interop.IEthernetPortConfiguration GetEthernetPortConfigurationClone()
        {
            Ralsanex.Protocol.Instrument.Interop.IEthernetPortConfiguration wrapper = this.GetCloneForWrapper<Ralsanex.Protocol.Instrument.Interop.IEthernetPortConfiguration>(this.InterfaceLoader.EthernetPortConfigurationInstance);
            if (wrapper != null)
            {
                return wrapper;
            }
            return this.InterfaceLoader.EthernetPortConfigurationInstance;
        }

        /// <summary>
        /// This wires every element to this page's callbacks. The base initialization runs first,
        /// and all delegates here point at private methods of this instance.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Only the reset action and the frame size are registered with setter callbacks. The
            // transmit rates write through their bandwidth validation methods instead, and every
            // other element is read-only from this page's side.
            this.RegisterModelElement(this.m_resetStats, new SetMemberCallback(this.SendActionResetStats));
            this.RegisterModelElement(this.m_frameSize, new SetMemberCallback(this.SetFrameSize));

            // The bandwidth validation methods receive a unit and a numeric value and forward them
            // to SetMaximumRate after an optional confirmation.
            this.m_maxTransmitRate.BandwidthValidationMethod = new BandwidthMethodCallback(this.SetMaxTransmitRate);
            this.m_transmitRate.BandwidthValidationMethod = new BandwidthMethodCallback(this.SetTransmitRate);

            // The reset action has a display-state callback but no value getter, because it is an
            // action rather than a value.
            this.m_resetStats.DisplayStateCallback = new GetDisplayStateCallback(this.GetResetStatisticDisplayState);
            this.m_totalTransmitRate.DisplayStateCallback = new GetDisplayStateCallback(this.GetTotalTransmitRateDisplayState);
            this.m_totalTransmitRate.ValueGetterCallback = new GetValueCallback<double>(this.GetTotalTransmitRate);
            this.m_currentLatency.DisplayStateCallback = new GetDisplayStateCallback(this.GetCurrentLatencyDisplayState);
            this.m_currentLatency.ValueGetterCallback = new GetValueCallback<double>(this.GetCurrentLatency);
            this.m_currentThroughput.DisplayStateCallback = new GetDisplayStateCallback(this.GetCurrentThroughputDisplayState);
            this.m_currentThroughput.ValueGetterCallback = new GetValueCallback<double>(this.GetCurrentThroughput);
            this.m_totalRXRateMbps.DisplayStateCallback = new GetDisplayStateCallback(this.GetTotalRXRateMbpsDisplayState);
            this.m_totalRXRateMbps.ValueGetterCallback = new GetValueCallback<double>(this.GetTotalRXRateMbps);
            this.m_totalRXRatePercent.DisplayStateCallback = new GetDisplayStateCallback(this.GetTotalRXRateDisplayState);
            this.m_totalRXRatePercent.ValueGetterCallback = new GetValueCallback<double>(this.GetTotalRXRate);
            this.m_currentJitter.DisplayStateCallback = new GetDisplayStateCallback(this.GetCurrentJitterDisplayState);
            this.m_currentJitter.ValueGetterCallback = new GetValueCallback<double>(this.GetCurrentJitter);
            this.m_outOfSequence.DisplayStateCallback = new GetDisplayStateCallback(this.GetOutOfSequenceDisplayState);
            this.m_outOfSequence.ErrorGetterCallback = new GetValueCallback<IError>(this.GetOutOfSequence);
            this.m_frameLoss.DisplayStateCallback = new GetDisplayStateCallback(this.GetFrameLossDisplayState);
            this.m_frameLoss.ErrorGetterCallback = new GetValueCallback<IError>(this.GetFrameLoss);
            this.m_pause.DisplayStateCallback = new GetDisplayStateCallback(this.GetPauseDisplayState);
            this.m_pause.ErrorGetterCallback = new GetValueCallback<IError>(this.GetPause);
            // Latency validity gets a value getter only, with no display-state callback.
            this.m_currentLatencyValidity.ValueGetterCallback = new GetValueCallback<bool>(this.GetCurrentLatencyValidity);
            this.m_startTime.DisplayStateCallback = new GetDisplayStateCallback(this.GetStartTimeDisplayState);
            // The start time and running timer also take min and max bounds from the test
            // statistic's member range.
            this.m_startTime.MaxGetterCallback = new GetValueCallback<DateTime>(this.GetStartTimeMax);
            this.m_startTime.MinGetterCallback = new GetValueCallback<DateTime>(this.GetStartTimeMin);
            this.m_startTime.ValueGetterCallback = new GetValueCallback<DateTime>(this.GetStartTime);
            this.m_runningTimer.DisplayStateCallback = new GetDisplayStateCallback(this.GetRunningTimerDisplayState);
            this.m_runningTimer.MaxGetterCallback = new GetValueCallback<TimeSpan>(this.GetRunningTimerMax);
            this.m_runningTimer.MinGetterCallback = new GetValueCallback<TimeSpan>(this.GetRunningTimerMin);
            this.m_runningTimer.ValueGetterCallback = new GetValueCallback<TimeSpan>(this.GetRunningTimer);
            this.m_testCondition.DisplayStateCallback = new GetDisplayStateCallback(this.GetTestConditionDisplayState);
            this.m_testCondition.ValueGetterCallback = new GetValueCallback<string>(this.GetTestCondition);
            this.m_transmitRate.DisplayStateCallback = new GetDisplayStateCallback(this.GetTransmitRateDisplayState);
            this.m_transmitRate.MaxGetterCallback = new GetValueCallback<IBandwidthRate>(this.GetTransmitRateMax);
            this.m_transmitRate.MinGetterCallback = new GetValueCallback<IBandwidthRate>(this.GetTransmitRateMin);
            this.m_transmitRate.ValueGetterCallback = new GetValueCallback<IBandwidthRate>(this.GetTransmitRate);
            this.m_frameSize.DisplayStateCallback = new GetDisplayStateCallback(this.GetFrameSizeDisplayState);
            this.m_frameSize.ValueGetterCallback = new GetValueCallback<int>(this.GetFrameSize);
            this.m_frameSize.MinGetterCallback = new GetValueCallback<int>(this.GetFrameSizeMin);
            this.m_frameSize.MaxGetterCallback = new GetValueCallback<int>(this.GetFrameSizeMax);
            this.m_expertModeVerdict.DisplayStateCallback = new GetDisplayStateCallback(this.GetExpertModeVerdictDisplayState);
            this.m_expertModeVerdict.ValueGetterCallback = new GetValueCallback<ResultStatus>(this.GetExpertModeVerdict);
            this.m_speed.DisplayStateCallback = new GetDisplayStateCallback(this.GetSpeedDisplayState);
            // The auto speed list gets a selected value getter but no display-state callback,
            // unlike m_speed.
            this.m_speed.SelectedValueGetterCallback = new GetValueCallback<ESpeed>(this.GetSpeedSelectedValue);
            this.m_autoSpeed.SelectedValueGetterCallback = new GetValueCallback<ESpeed>(this.GetAutoSpeedSelectedValue);
            this.m_maxTransmitRate.DisplayStateCallback = new GetDisplayStateCallback(this.GetMaxTransmitRateDisplayState);
            this.m_maxTransmitRate.MaxGetterCallback = new GetValueCallback<IBandwidthRate>(this.GetMaxTransmitRateMax);
            this.m_maxTransmitRate.MinGetterCallback = new GetValueCallback<IBandwidthRate>(this.GetMaxTransmitRateMin);
            this.m_maxTransmitRate.ValueGetterCallback = new GetValueCallback<IBandwidthRate>(this.GetMaxTransmitRate);
            this.m_shapingMode.DisplayStateCallback = new GetDisplayStateCallback(this.GetShapingModeDisplayState);
            this.m_shapingMode.SelectedValueGetterCallback = new GetValueCallback<ETrafficStreamShapingMode>(this.GetShapingMode);
            this.m_jitterThreshold.DisplayStateCallback = new GetDisplayStateCallback(this.GetJitterThresholdDisplayState);
            this.m_jitterThreshold.ValueGetterCallback = new GetValueCallback<double>(this.GetJitterThreshold);
            this.m_jitterThreshold.MaxGetterCallback = new GetValueCallback<double>(this.GetJitterThresholdMax);
            this.m_jitterThreshold.MinGetterCallback = new GetValueCallback<double>(this.GetJitterThresholdMin);
            this.m_latencyThreshold.DisplayStateCallback = new GetDisplayStateCallback(this.GetLatencyThresholdDisplayState);
            this.m_latencyThreshold.ValueGetterCallback = new GetValueCallback<double>(this.GetLatencyThreshold);
            this.m_latencyThreshold.MaxGetterCallback = new GetValueCallback<double>(this.GetLatencyThresholdMax);
            this.m_latencyThreshold.MinGetterCallback = new GetValueCallback<double>(this.GetLatencyThresholdMin);
            this.m_jitterStatus.DisplayStateCallback = new GetDisplayStateCallback(this.GetJitterStatusDisplayState);
            this.m_jitterStatus.ValueGetterCallback = new GetValueCallback<bool>(this.GetJitterStatusStatus);
            this.m_latencyStatus.DisplayStateCallback = new GetDisplayStateCallback(this.GetLatencyStatusDisplayState);
            this.m_latencyStatus.ValueGetterCallback = new GetValueCallback<bool>(this.GetLatencyStatusStatus);
            this.m_thresholdMin.DisplayStateCallback = new GetDisplayStateCallback(this.GetThresholdMinDisplayState);
            // The threshold elements use the expert mode threshold callback type for their value
            // and range, in place of the generic value and min/max getters.
            this.m_thresholdMin.GetThresholdValueCallback = new Ralsanex.Protocol.ExpertMode.Presentation.GetThresholdValueCallback<double>(this.GetThresholdMin);
            this.m_thresholdMin.GetThresholdMaxValueCallback = new Ralsanex.Protocol.ExpertMode.Presentation.GetThresholdValueCallback<double>(this.GetThresholdMinMaximumValue);
            this.m_thresholdMin.GetThresholdMinValueCallback = new Ralsanex.Protocol.ExpertMode.Presentation.GetThresholdValueCallback<double>(this.GetThresholdMinMinimumValue);
            this.m_thresholdMax.DisplayStateCallback = new GetDisplayStateCallback(this.GetThresholdMaxDisplayState);
            this.m_thresholdMax.GetThresholdValueCallback = new Ralsanex.Protocol.ExpertMode.Presentation.GetThresholdValueCallback<double>(this.GetThresholdMax);
            this.m_thresholdMax.GetThresholdMaxValueCallback = new Ralsanex.Protocol.ExpertMode.Presentation.GetThresholdValueCallback<double>(this.GetThresholdMaxMaximumValue);
            this.m_thresholdMax.GetThresholdMinValueCallback = new Ralsanex.Protocol.ExpertMode.Presentation.GetThresholdValueCallback<double>(this.GetThresholdMaxMinimumValue);
            this.m_jitterPassFailVerdictStatus.DisplayStateCallback = new GetDisplayStateCallback(this.GetJitterPassFailVerdictStatusDisplayState);
            this.m_jitterPassFailVerdictStatus.ValueGetterCallback = new GetValueCallback<bool>(this.GetJitterPassFailVerdictStatus);
            this.m_latencyPassFailVerdictStatus.DisplayStateCallback = new GetDisplayStateCallback(this.GetLatencyPassFailVerdictStatusDisplayState);
            this.m_latencyPassFailVerdictStatus.ValueGetterCallback = new GetValueCallback<bool>(this.GetLatencyPassFailVerdictStatus);
            this.m_throughputPassFailVerdictStatus.DisplayStateCallback = new GetDisplayStateCallback(this.GetThroughputPassFailVerdictStatusDisplayState);
            this.m_throughputPassFailVerdictStatus.ValueGetterCallback = new GetValueCallback<bool>(this.GetThroughputPassFailVerdictStatusCriteria);
            this.m_txFrameCount.DisplayStateCallback = new GetDisplayStateCallback(this.GetFrameCountTxDisplayState);
            this.m_txFrameCount.ValueGetterCallback = new GetValueCallback<Int64>(this.GetFrameCountTx);
            this.m_rxFrameCount.DisplayStateCallback = new GetDisplayStateCallback(this.GetFrameCountRxDisplayState);
            this.m_rxFrameCount.ValueGetterCallback = new GetValueCallback<Int64>(this.GetFrameCountRx);
        }

        /// <summary>
        /// This registers the instrument interfaces whose clones the getters read. The base
        /// connection logic runs first.
        /// </summary>
        protected override void OnConnect()
        {
            base.OnConnect();

            // Port configuration and traffic stream injection are the only registrations with a
            // notify callback. Their callbacks refill the speed and shaping mode lists.
            RegisterWrapperInstance(this.InterfaceLoader.EthernetPortConfigurationInstance, this.LoadEthernetPortConfiguration);
            // The remaining interfaces are registered without a callback. Their data reaches the
            // view only when an element's getter is called.
            RegisterWrapperInstance(this.InterfaceLoader.TrafficStreamSummaryStatisticInstance);
            RegisterWrapperInstance(this.InterfaceLoader.TestStatisticInstance);
            RegisterWrapperInstance(this.InterfaceLoader.TestConditionStatisticInstance);
            RegisterWrapperInstance(this.InterfaceLoader.StreamThresholdInjectionInstance);
            RegisterWrapperInstance(this.InterfaceLoader.TrafficStreamInjectionInstance, this.OnTrafficGenInjectionNotify);
            RegisterWrapperInstance(this.InterfaceLoader.ExpertModeStatisticInstance);
            RegisterWrapperInstance(this.InterfaceLoader.ExpertModeInjectionInstance);
        }

        /// <summary>
        /// The display state is read under TrafficStreamSummaryTotalAvailableBandwidth, while the
        /// value comes from TotalEnabledBandwidthValue.
        /// </summary>
        private DisplayState GetTotalTransmitRateDisplayState()
        {
            // Each display-state getter casts the object returned by GetMemberState to
            // DisplayState. The key string must match a member name known to the interface.
            return (DisplayState)(this.GetTrafficStreamSummaryStatisticClone().GetMemberState("TrafficStreamSummaryTotalAvailableBandwidth"));
        }

        private double GetTotalTransmitRate()
        {
            return this.GetTrafficStreamSummaryStatisticClone().TotalEnabledBandwidthValue;
        }

        private DisplayState GetCurrentLatencyDisplayState()
        {
            return (DisplayState)(this.GetTrafficStreamSummaryStatisticClone().GetMemberState("TrafficStreamSummaryCurrentLatency"));
        }

        private double GetCurrentLatency()
        {
            // The raw value is multiplied by 1000 before display. For example, 0.0025 becomes 2.5.
            return this.GetTrafficStreamSummaryStatisticClone().CurrentLatencyValue * 1E3;
        }

        private DisplayState GetCurrentThroughputDisplayState()
        {
            return (DisplayState)(this.GetTrafficStreamSummaryStatisticClone().GetMemberState("TrafficStreamSummaryCurrentThroughput"));
        }

        private double GetCurrentThroughput()
        {
            return this.GetTrafficStreamSummaryStatisticClone().CurrentThroughputValue;
        }

        private DisplayState GetTotalRXRateMbpsDisplayState()
        {
            // UtilizationBps is the state key for the Mbps element, which reads its value from
            // UtilizationInBps.
            DisplayState displayState = (DisplayState)(this.GetTrafficStreamSummaryStatisticClone().GetMemberState("UtilizationBps"));

            return displayState;
        }

        private double GetTotalRXRateMbps()
        {
            return this.GetTrafficStreamSummaryStatisticClone().UtilizationInBps;
        }

        private DisplayState GetTotalRXRateDisplayState()
        {
            DisplayState displayState = (DisplayState)(this.GetTrafficStreamSummaryStatisticClone().GetMemberState("Utilization"));

            return displayState;
        }

        private double GetTotalRXRate()
        {
            return this.GetTrafficStreamSummaryStatisticClone().Utilization;
        }

        private DisplayState GetCurrentJitterDisplayState()
        {
            // The jitter element takes both its state and its value from the CurrentDelay member.
            return (DisplayState)(this.GetTrafficStreamSummaryStatisticClone().GetMemberState("CurrentDelay"));
        }

        private double GetCurrentJitter()
        {
            // Like latency, the delay is scaled by 1000. A raw 0.0004 is shown as 0.4.
            return this.GetTrafficStreamSummaryStatisticClone().CurrentDelay * 1E3;
        }

        /// <summary>
        /// The frame loss, out-of-sequence and pause getters all call GetError on the summary
        /// statistic, differing only in the error type.
        /// </summary>
        private IError GetFrameLoss()
        {
            return this.GetTrafficStreamSummaryStatisticClone().GetError(EErrorType.ErrorTypeFrameLoss);
        }

        private DisplayState GetFrameLossDisplayState()
        {
            return (DisplayState)(this.GetTrafficStreamSummaryStatisticClone().GetMemberState("FrameLoss"));
        }

        private IError GetOutOfSequence()
        {
            return this.GetTrafficStreamSummaryStatisticClone().GetError(EErrorType.ErrorTypeOutOfSequence);
        }

        private DisplayState GetOutOfSequenceDisplayState()
        {
            return (DisplayState)(this.GetTrafficStreamSummaryStatisticClone().GetMemberState("OutOfSequence"));
        }

        private IError GetPause()
        {
            return this.GetTrafficStreamSummaryStatisticClone().GetError(EErrorType.ErrorTypePauseFrames);
        }

        private DisplayState GetPauseDisplayState()
        {
            // The pause element's state key is PauseFramesError, while its error type is
            // ErrorTypePauseFrames.
            return (DisplayState)(this.GetTrafficStreamSummaryStatisticClone().GetMemberState("PauseFramesError"));
        }

        /// <summary>
        /// This has no display-state counterpart. Only the value is read.
        /// </summary>
        private bool GetCurrentLatencyValidity()
        {
            return this.GetTrafficStreamSummaryStatisticClone().CurrentLatencyValidity;
        }

        private DateTime GetStartTimeMax()
        {
            // The range bounds are boxed objects cast straight to DateTime, so the member must
            // hold a DateTime or the cast throws.
            return (DateTime)this.GetTestStatisticClone().GetMemberMaxValue("StartTime");
        }

        private DateTime GetStartTimeMin()
        {
            return (DateTime)this.GetTestStatisticClone().GetMemberMinValue("StartTime");
        }

        private DisplayState GetStartTimeDisplayState()
        {
            DisplayState displayState = (DisplayState)(this.GetTestStatisticClone().GetMemberState("StartTime"));

            return displayState;
        }

        private DateTime GetStartTime()
        {
            // StartTime is cast to DateTime and converted to local time before display, so the
            // view never sees the raw value.
            return ((DateTime)this.GetTestStatisticClone().StartTime).ToLocalTime();
        }

        private TimeSpan GetRunningTimerMax()
        {
            // As with the start time, the bounds are unboxed directly to TimeSpan.
            return (TimeSpan)this.GetTestStatisticClone().GetMemberMaxValue("RunningTimer");
        }

        private TimeSpan GetRunningTimerMin()
        {
            return (TimeSpan)this.GetTestStatisticClone().GetMemberMinValue("RunningTimer");
        }

        private DisplayState GetRunningTimerDisplayState()
        {
            // This reads the StartTime member state, not a RunningTimer state, so the timer shares
            // the start time's visibility.
            DisplayState displayState = (DisplayState)(this.GetTestStatisticClone().GetMemberState("StartTime"));

            return displayState;
        }

        private TimeSpan GetRunningTimer()
        {
            return (TimeSpan)this.GetTestStatisticClone().RunningTimer;
        }

        /// <summary>
        /// The state is derived from the test state rather than from a member key. Finished makes
        /// the action read-only. Setup, ready, aborting and starting make it unapplicable. Running,
        /// waiting, stopping, idle and configuring make it editable.
        /// </summary>
        private DisplayState GetResetStatisticDisplayState()
        {
            // Any test state not named in the switch keeps this initial zero cast to DisplayState.
            DisplayState displayState = 0;

            switch (this.GetTestStatisticClone().TestState)
            {
                case ETestState.ETS_FINISHED:
                    displayState = DisplayState.ReadOnly;
                    break;

                case ETestState.ETS_NOT_INITIALIZED:
                case ETestState.ETS_INITIALIZING:
                case ETestState.ETS_READY:
                case ETestState.ETS_ABORTING:
                case ETestState.TestStateStarting:
                    displayState = DisplayState.Unapplicable;
                    break;

                case ETestState.ETS_WAITING_SYNCHRONIZE:
                case ETestState.ETS_RUNNING:
                case ETestState.ETS_GETTING_PARTIAL_RESULT:
                case ETestState.ETS_NAKED_VIDEO_PLAYING:
                case ETestState.TestStateStopping:
                case ETestState.ETS_IDLE:
                case ETestState.ETS_WAIT_FOR_C_VLAN_PING:
                case ETestState.ETS_WAIT_FOR_ARP:
                case ETestState.ETS_WAIT_FOR_DHCP:
                case ETestState.ETS_WAIT_FOR_PING:
                case ETestState.ETS_CONFIGURING:
                case ETestState.ETS_WAIT_FOR_MLD:
                case ETestState.ETS_WAIT_FOR_S_VLAN_PING:
                    displayState = DisplayState.Editable;
                    break;
            }

            return displayState;
        }

        private DisplayState GetTestConditionDisplayState()
        {
            DisplayState displayState = (DisplayState)(this.GetTestConditionStatisticClone().GetMemberState("TestConditionStatistic"));

            return displayState;
        }

        private string GetTestCondition()
        {
            // The TestCondition enum value is turned into its name with ToString, then looked up
            // in the string loader for display text.
            return StringLoader.GetTestConditionItem(this.GetTestConditionStatisticClone().TestCondition.ToString());
        }

        private IBandwidthRate GetTransmitRateMax()
        {
            // The transmit rate and the max transmit rate both take their bounds from the
            // MaximumRate member.
            return (IBandwidthRate)this.GetTrafficStreamInjectionClone().GetMemberMaxValue("MaximumRate");
        }

        private IBandwidthRate GetTransmitRateMin()
        {
            return (IBandwidthRate)this.GetTrafficStreamInjectionClone().GetMemberMinValue("MaximumRate");
        }

        private DisplayState GetTransmitRateDisplayState()
        {
            DisplayState displayState = (DisplayState)(this.GetTrafficStreamInjectionClone().GetMemberState("MaximumRate"));

            return displayState;
        }

        private IBandwidthRate GetTransmitRate()
        {
            // The value comes from the GetMaximumRate method, not from a property. Its state and
            // range use the MaximumRate key.
            return this.GetTrafficStreamInjectionClone().GetMaximumRate();
        }

        private int GetFrameSize()
        {
            return this.GetTrafficStreamInjectionClone().DataLinkLayerSize;
        }

        private DisplayState GetFrameSizeDisplayState()
        {
            return (DisplayState)(this.GetTrafficStreamInjectionClone().GetMemberState("DataLinkLayerSize"));
        }

        private int GetFrameSizeMin()
        {
            // Convert.ToInt32 accepts any convertible numeric box, so the bound may come back as
            // another integer type. Unlike the unboxing casts used elsewhere, it does not need an
            // exact Int32.
            return Convert.ToInt32(this.GetTrafficStreamInjectionClone().GetMemberMinValue("DataLinkLayerSize"));
        }

        private int GetFrameSizeMax()
        {
            return Convert.ToInt32(this.GetTrafficStreamInjectionClone().GetMemberMaxValue("DataLinkLayerSize"));
        }

        private ResultStatus GetExpertModeVerdict()
        {
            // The instrument's GlobalVerdict is cast straight to the UI ResultStatus enum, so the
            // two enums are relied on to share numeric values.
            return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(this.GetExpertModeStatisticClone().GlobalVerdict);
        }

        private DisplayState GetExpertModeVerdictDisplayState()
        {
            return (DisplayState)(this.GetExpertModeStatisticClone().GetMemberState("GlobalVerdict"));
        }

        private DisplayState GetSpeedDisplayState()
        {
            // The speed element's state is read under the Speed2 key, and its value comes from the
            // Speed property.
            return (DisplayState)(this.GetEthernetPortConfigurationClone().GetMemberState("Speed2"));
        }

        private ESpeed GetSpeedSelectedValue()
        {
            return this.GetEthernetPortConfigurationClone().Speed;
        }

        private ESpeed GetAutoSpeedSelectedValue()
        {
            return this.GetEthernetPortConfigurationClone().AutoSpeed;
        }

        /// <summary>
        /// These are identical to the transmit rate range getters because both elements are bound
        /// to MaximumRate.
        /// </summary>
        private IBandwidthRate GetMaxTransmitRateMax()
        {
            return (IBandwidthRate)this.GetTrafficStreamInjectionClone().GetMemberMaxValue("MaximumRate");
        }

        private IBandwidthRate GetMaxTransmitRateMin()
        {
            return (IBandwidthRate)this.GetTrafficStreamInjectionClone().GetMemberMinValue("MaximumRate");
        }

        private DisplayState GetMaxTransmitRateDisplayState()
        {
            DisplayState displayState = (DisplayState)(this.GetTrafficStreamInjectionClone().GetMemberState("MaximumRate"));

            return displayState;
        }

        private IBandwidthRate GetMaxTransmitRate()
        {
            return this.GetTrafficStreamInjectionClone().GetMaximumRate();
        }

        private DisplayState GetShapingModeDisplayState()
        {
            DisplayState displayState = (DisplayState)(this.GetTrafficStreamInjectionClone().GetMemberState("ShapingMode"));

            return displayState;
        }

        private ETrafficStreamShapingMode GetShapingMode()
        {
            return this.GetTrafficStreamInjectionClone().ShapingMode;
        }

        private double GetJitterThreshold()
        {
            // The threshold value comes from GetThresholdValue with the member key, while its min
            // and max come from the generic member range methods.
            return this.GetStreamThresholdInjectionClone().GetThresholdValue("JitterThresholdInjection");
        }

        private double GetJitterThresholdMin()
        {
            return (double)(this.GetStreamThresholdInjectionClone().GetMemberMinValue("JitterThresholdInjection"));
        }

        private double GetJitterThresholdMax()
        {
            return (double)(this.GetStreamThresholdInjectionClone().GetMemberMaxValue("JitterThresholdInjection"));
        }

        private DisplayState GetJitterThresholdDisplayState()
        {
            return (DisplayState)(this.GetStreamThresholdInjectionClone().GetMemberState("JitterThresholdInjection"));
        }

        private double GetLatencyThreshold()
        {
            return this.GetStreamThresholdInjectionClone().GetThresholdValue("LatencyThresholdInjection");
        }

        private double GetLatencyThresholdMin()
        {
            return (double)(this.GetStreamThresholdInjectionClone().GetMemberMinValue("LatencyThresholdInjection"));
        }

        private double GetLatencyThresholdMax()
        {
            return (double)(this.GetStreamThresholdInjectionClone().GetMemberMaxValue("LatencyThresholdInjection"));
        }

        private DisplayState GetLatencyThresholdDisplayState()
        {
            return (DisplayState)(this.GetStreamThresholdInjectionClone().GetMemberState("LatencyThresholdInjection"));
        }

        private DisplayState GetJitterStatusDisplayState()
        {
            // The jitter status uses the JitterStatus key for both state and value, read from the
            // traffic stream injection interface rather than the threshold interface.
            return (DisplayState)(this.GetTrafficStreamInjectionClone().GetMemberState("JitterStatus"));
        }

        private bool GetJitterStatusStatus()
        {
            return this.GetTrafficStreamInjectionClone().JitterStatus;
        }

        private DisplayState GetLatencyStatusDisplayState()
        {
            // The latency status state is keyed LatencyModeStatus, and its value comes from the
            // LatencyStatus property.
            return (DisplayState)(this.GetTrafficStreamInjectionClone().GetMemberState("LatencyModeStatus"));
        }

        private bool GetLatencyStatusStatus()
        {
            return this.GetTrafficStreamInjectionClone().LatencyStatus;
        }

        /// <summary>
        /// The minimum and maximum throughput thresholds each have their own state key, so either
        /// can be hidden independently.
        /// </summary>
        private DisplayState GetThresholdMaxDisplayState()
        {
            DisplayState displayState = (DisplayState)(this.GetStreamThresholdInjectionClone().GetMemberState("ThroughputThresholdInjectionMax"));

            return displayState;
        }

        private DisplayState GetThresholdMinDisplayState()
        {
            DisplayState displayState = (DisplayState)(this.GetStreamThresholdInjectionClone().GetMemberState("ThroughputThresholdInjectionMin"));

            return displayState;
        }

        private double GetThresholdMax()
        {
            return Convert.ToDouble(this.GetStreamThresholdInjectionClone().GetThresholdValue("ThroughputThresholdInjectionMax"));
        }

        private double GetThresholdMaxMaximumValue()
        {
            return Convert.ToDouble(this.GetStreamThresholdInjectionClone().GetMemberMaxValue("ThroughputThresholdInjectionMax"));
        }

        private double GetThresholdMaxMinimumValue()
        {
            return Convert.ToDouble(this.GetStreamThresholdInjectionClone().GetMemberMinValue("ThroughputThresholdInjectionMax"));
        }

        private double GetThresholdMin()
        {
            return Convert.ToDouble(this.GetStreamThresholdInjectionClone().GetThresholdValue("ThroughputThresholdInjectionMin"));
        }

        private double GetThresholdMinMaximumValue()
        {
            return Convert.ToDouble(this.GetStreamThresholdInjectionClone().GetMemberMaxValue("ThroughputThresholdInjectionMin"));
        }

        private double GetThresholdMinMinimumValue()
        {
            return Convert.ToDouble(this.GetStreamThresholdInjectionClone().GetMemberMinValue("ThroughputThresholdInjectionMin"));
        }

        private DisplayState GetThroughputPassFailVerdictStatusDisplayState()
        {
            // Each verdict flag reads its state and its criteria status under one key on the
            // expert mode injection interface.
            return (DisplayState)(this.GetExpertModeInjectionClone().GetMemberState("FA-Throughput"));
        }

        private bool GetThroughputPassFailVerdictStatusCriteria()
        {
            return this.GetExpertModeInjectionClone().GetCriteriaStatus("FA-Throughput");
        }
        
        private bool GetJitterPassFailVerdictStatus()
        {
            // Unlike the throughput and latency criteria, which use FA-prefixed keys, the jitter
            // criterion key is plain Jitter.
            return this.GetExpertModeInjectionClone().GetCriteriaStatus("Jitter");
        }

        private DisplayState GetJitterPassFailVerdictStatusDisplayState()
        {
            return (DisplayState)(this.GetExpertModeInjectionClone().GetMemberState("Jitter"));
        }

        private bool GetLatencyPassFailVerdictStatus()
        {
            return this.GetExpertModeInjectionClone().GetCriteriaStatus("FA-Latency");
        }

        private DisplayState GetLatencyPassFailVerdictStatusDisplayState()
        {
            return (DisplayState)(this.GetExpertModeInjectionClone().GetMemberState("FA-Latency"));
        }

        private Int64 GetFrameCountTx()
        {
            // FrameCountTx is cast to Int64 to match the element's value type. The state key is
            // FramesTotal_TX.
            return (Int64)this.GetTrafficStreamSummaryStatisticClone().FrameCountTx;
        }

        private DisplayState GetFrameCountTxDisplayState()
        {
            return (DisplayState)(this.GetTrafficStreamSummaryStatisticClone().GetMemberState("FramesTotal_TX"));
        }

        private Int64 GetFrameCountRx()
        {
            // The receive side mirrors the transmit side, using FrameCountRx and the
            // FramesTotal_RX key.
            return (Int64)this.GetTrafficStreamSummaryStatisticClone().FrameCountRx;
        }

        private DisplayState GetFrameCountRxDisplayState()
        {
            return (DisplayState)(this.GetTrafficStreamSummaryStatisticClone().GetMemberState("FramesTotal_RX"));
        }

        /// <summary>
        /// The setter arguments are ignored. A reset goes straight to the live
        /// TestInjectionInstance, which is not registered in OnConnect and is not read through any
        /// clone helper.
        /// </summary>
        private void SendActionResetStats(ISetterArgs setterArgs)
        {
            this.InterfaceLoader.TestInjectionInstance.ResetStatistics();
        }

        private void SetFrameSize(ISetterArgs setterArgs)
        {
            // This cast assumes the frame size element always delivers SetterArgs<int>. Any other
            // argument type throws InvalidCastException here.
            SetterArgs<int> value = (SetterArgs<int>)setterArgs;

            // The write targets the live injection instance, not a clone. The new size becomes
            // visible through GetFrameSize on the next read.
            this.InterfaceLoader.TrafficStreamInjectionInstance.DataLinkLayerSize = value.Value;
        }

        /// <summary>
        /// Installed as the bandwidth validation method of m_transmitRate. It receives the chosen
        /// unit and value, asks for confirmation when a confirmation manager is set, then writes
        /// the maximum rate.
        /// </summary>
        private void SetTransmitRate(EBandwidthRate bandwidthRateUnit, double value)
        {
            // With no confirmation manager, confirm stays true and the value is applied without
            // asking.
            bool confirm = true;

            if (this.m_transmitRate.OperationConfirmationManager != null)
            {
                confirm = this.m_transmitRate.OperationConfirmationManager.GetConfirmation();
            }

            if (confirm == true)
            {
                try
                {
                    // The unit and value are passed through unchanged. For example, a unit of Mbps
                    // with 250.0 sets the stream's maximum rate to 250 of that unit.
                    this.InterfaceLoader.TrafficStreamInjectionInstance.SetMaximumRate(bandwidthRateUnit, value);
                }
                catch (COMException ex)
                {
                    // COM failures from the instrument are converted into this framework's
                    // exception type and rethrown through Guard.Throw, so callers never see a raw
                    // COMException.
                    Guard.Throw(this.ComExceptionConverterService.Convert(ex));
                }
            }
            else
            {
                // When the user declines, nothing is written. Raising ModelChanged lets bound
                // views re-read the current maximum rate instead of keeping the rejected entry.
                this.OnModelChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// This is the same logic as SetTransmitRate, but it uses m_maxTransmitRate's confirmation
        /// manager. Both end in the same SetMaximumRate call, so either element changes the value
        /// the other displays.
        /// </summary>
        private void SetMaxTransmitRate(EBandwidthRate bandwidthRateUnit, double value)
        {
            bool confirm = true;

            if (this.m_maxTransmitRate.OperationConfirmationManager != null)
            {
                confirm = this.m_maxTransmitRate.OperationConfirmationManager.GetConfirmation();
            }

            if (confirm == true)
            {
                try
                {
                    this.InterfaceLoader.TrafficStreamInjectionInstance.SetMaximumRate(bandwidthRateUnit, value);
                }
                catch (COMException ex)
                {
                    Guard.Throw(this.ComExceptionConverterService.Convert(ex));
                }
            }
            else
            {
                this.OnModelChanged(EventArgs.Empty);
            }
        }

        #endregion Callbacks
    }
}
