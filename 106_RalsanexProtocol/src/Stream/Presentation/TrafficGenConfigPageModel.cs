/*
 * Exposes the traffic generator's settings to a view as model elements, each bound to one member
 * of an instrument interface. Each element gets its value, bounds and display state from getter
 * callbacks and sends edits back through setter callbacks. The constructor builds the elements and
 * can apply a configuration. LoadStrings sets their labels, OnInitialize wires the callbacks, and
 * OnConnect registers the interface wrappers, three of them with notify handlers that refill
 * choice lists or swap formatters. Getters read from a clone when GetCloneForWrapper supplies one
 * and otherwise from the live InterfaceLoader instance; setters always write to the live instance.
 */
using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.ExpertMode.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Rfc.Presentation;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.Stream.Presentation
{
    /// <summary>
    /// The two type arguments tie the page to a string loader, which supplies labels and list item
    /// texts, and to an interface loader, which hands out every instrument interface used below,
    /// the per-stream traffic stream instances included.
    /// </summary>
    public class TrafficGenConfigPageModel :
		InstrumentPageModel<ITrafficGenStringLoader, ITrafficGenConfigInterfaceLoader>
    {
        /// <summary>
        /// Choice list for the shaping mode; its items are rebuilt from the traffic stream
        /// injection each time that wrapper notifies, and its selection is read back from the same
        /// interface.
        /// </summary>
        private readonly ListValueModelElement<ETrafficStreamShapingMode> m_shapingMode;
        /// <summary>
        /// Choice list for the throughput criteria, filled from the receive-side injection; its
        /// display state follows the "FA-Throughput" expert mode member, like the other throughput
        /// verdict elements.
        /// </summary>
        private readonly ListValueModelElement<ETrafficStreamThroughputCriteria> m_throughputCriteria;
        /// <summary>
        /// Enable flag of the throughput verdict, kept as the "FA-Throughput" criteria status on
        /// the expert mode injection.
        /// </summary>
        private readonly BoolModelElement m_throughputPassFailVerdictStatus;
        private readonly Int32ModelElement m_burstDutyCycle;
        /// <summary>
        /// Holds the burst duration in milliseconds, while the traffic stream injection stores
        /// seconds, so its getters multiply by 1000 and its setter divides by 1000.
        /// </summary>
        private readonly Int32ModelElement m_burstTime;
        private readonly Int32ModelElement m_rampNbOfSteps;
        /// <summary>
        /// Holds the ramp step duration in milliseconds and uses the same factor of 1000 as the
        /// burst time.
        /// </summary>
        private readonly Int32ModelElement m_stepTime;
        private readonly BoolModelElement m_sequenceTrackingStatus;
        private readonly BoolModelElement m_jitterStatus;
        private readonly BoolModelElement m_frameTransmission;
        /// <summary>
        /// Repeated payload byte, read and written on the payload injection rather than the traffic
        /// stream injection.
        /// </summary>
        private readonly Int32ModelElement m_payload;
        /// <summary>
        /// The only one of the three bandwidth elements that accepts edits; it is wired through
        /// BandwidthValidationMethod and a confirmation step instead of RegisterModelElement.
        /// </summary>
        private readonly BandwidthModelElement m_maxTransmitRate;
        /// <summary>
        /// Total enabled bandwidth read from the stream controller transmit statistics; only getter
        /// callbacks are attached to it.
        /// </summary>
        private readonly BandwidthModelElement m_totalTransmitRate;
        private readonly BoolModelElement m_latencyStatus;
        /// <summary>
        /// Average transmit rate read from the traffic stream transmit statistics; like the total
        /// rate, only getters are attached.
        /// </summary>
        private readonly BandwidthModelElement m_transmitRate;
        /// <summary>
        /// Lower throughput threshold; it shares one unit with the upper threshold, and that unit
        /// is edited through m_throughputPassFailVerdictUnit.
        /// </summary>
        private readonly Rfc2544ThresholdInjectionModelElement m_thresholdMin;
        private readonly Rfc2544ThresholdInjectionModelElement m_thresholdMax;
        private readonly DoubleModelElement m_jitterThreshold;
        private readonly DoubleModelElement m_latencyThreshold;
        /// <summary>
        /// Its formatter is replaced on every stream controller threshold notify, depending on the
        /// frame loss threshold unit.
        /// </summary>
        private readonly DoubleModelElement m_frameLossThreshold;
        /// <summary>
        /// Its formatter follows the out-of-sequence threshold unit in the same way as the frame
        /// loss threshold.
        /// </summary>
        private readonly DoubleModelElement m_outOfSequenceThreshold;
        private readonly BoolModelElement m_jitterPassFailVerdictStatus;
        private readonly BoolModelElement m_latencyPassFailVerdictStatus;
        /// <summary>
        /// Unit of the frame loss threshold; the value it holds decides which formatter
        /// m_frameLossThreshold gets.
        /// </summary>
        private readonly ValueModelElement<TrafficGenThresholdUnit> m_frameLossPassFailVerdictUnit;
        private readonly ValueModelElement<TrafficGenThresholdUnit> m_outOfSequencePassFailVerdictUnit;
        private readonly BoolModelElement m_frameLossPassFailVerdictStatus;
        private readonly BoolModelElement m_outOfSequencePassFailVerdictStatus;
        /// <summary>
        /// The frame loss and out-of-sequence verdict lists are both filled from the same sequence
        /// criteria list.
        /// </summary>
        private readonly ListValueModelElement<EStreamControllerSequenceCriteria> m_frameLossPassFailVerdict;
        private readonly ListValueModelElement<EStreamControllerSequenceCriteria> m_outOfSequencePassFailVerdict;
        private readonly ListValueModelElement<ETrafficStreamJitterPacket> m_jitterPackets;
        /// <summary>
        /// Unit shared by both throughput thresholds: it is written to the min and the max member,
        /// but read from the min member only.
        /// </summary>
        private readonly ValueModelElement<TrafficGenThresholdUnit> m_throughputPassFailVerdictUnit;
        /// <summary>
        /// Action that resets the per-stream traffic instances and then the main traffic stream
        /// injection.
        /// </summary>
        private readonly ActionModelElement m_restoreDefaults;

        /// <summary>
        /// The string loader and interface loader go to the base class; the configuration loader is
        /// used only within this constructor and may be null.
        /// </summary>
        public TrafficGenConfigPageModel(IExceptionObserver exceptionObserver, PageModelID pageModelID,
                                         ITrafficGenStringLoader stringLoader,
                                         IConfigurationLoader<TrafficGenConfigPageModel, ProtocolInstrument> configurationLoader,
                                         ITrafficGenConfigInterfaceLoader interfaceLoader)
            : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
        {
            // Every element is bound to m_cloneAccessKey from the base class; the bandwidth
            // elements take only that key, the others also take the flag true.
            m_shapingMode = new ListValueModelElement<ETrafficStreamShapingMode>(true, m_cloneAccessKey);
            m_throughputCriteria = new ListValueModelElement<ETrafficStreamThroughputCriteria>(true, m_cloneAccessKey);
            m_throughputPassFailVerdictStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_burstDutyCycle = new Int32ModelElement(true, m_cloneAccessKey);
            m_burstTime = new Int32ModelElement(true, m_cloneAccessKey);
            m_rampNbOfSteps = new Int32ModelElement(true, m_cloneAccessKey);
            m_stepTime = new Int32ModelElement(true, m_cloneAccessKey);
            m_sequenceTrackingStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_jitterStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_frameTransmission = new BoolModelElement(true, m_cloneAccessKey);
            m_payload = new Int32ModelElement(true, m_cloneAccessKey);
            m_restoreDefaults = new ActionModelElement(true, m_cloneAccessKey);            
            m_maxTransmitRate = new BandwidthModelElement(m_cloneAccessKey);
            m_totalTransmitRate = new BandwidthModelElement(m_cloneAccessKey);
            m_latencyStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_frameLossThreshold = new DoubleModelElement(true, m_cloneAccessKey);
            m_outOfSequenceThreshold = new DoubleModelElement(true, m_cloneAccessKey);
            m_transmitRate = new BandwidthModelElement(m_cloneAccessKey);
            m_thresholdMin = new Rfc2544ThresholdInjectionModelElement(true, m_cloneAccessKey);
            m_thresholdMax = new Rfc2544ThresholdInjectionModelElement(true, m_cloneAccessKey);
            m_jitterThreshold = new DoubleModelElement(true, m_cloneAccessKey);
            m_latencyThreshold = new DoubleModelElement(true, m_cloneAccessKey);
            m_jitterPassFailVerdictStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_latencyPassFailVerdictStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_frameLossPassFailVerdictUnit = new ValueModelElement<TrafficGenThresholdUnit>(true, m_cloneAccessKey);
            m_outOfSequencePassFailVerdictUnit = new ValueModelElement<TrafficGenThresholdUnit>(true, m_cloneAccessKey);
            m_outOfSequencePassFailVerdictStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_frameLossPassFailVerdictStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_frameLossPassFailVerdict = new ListValueModelElement<EStreamControllerSequenceCriteria>(true, m_cloneAccessKey);
            m_outOfSequencePassFailVerdict = new ListValueModelElement<EStreamControllerSequenceCriteria>(true, m_cloneAccessKey);
            m_jitterPackets = new ListValueModelElement<ETrafficStreamJitterPacket>(true, m_cloneAccessKey);
            m_throughputPassFailVerdictUnit = new ValueModelElement<TrafficGenThresholdUnit>(true, m_cloneAccessKey);

            // With no configuration loader the page keeps the elements as constructed. The call
            // comes after every field is assigned, so the loader sees a fully built page.
            if (configurationLoader != null)
            {
                configurationLoader.LoadConfiguration(this);
            }
        }

        #region Read-only properties for the View

        /// <summary>
        /// Numeric and boolean elements reach the view through the string-valued range interface;
        /// the jitter threshold element behind this one holds a double.
        /// </summary>
        public IRangeValueModelElement<String> JitterThreshold
        {
            get { return m_jitterThreshold; }
        }

        public IRangeValueModelElement<String> LatencyThreshold
        {
            get { return m_latencyThreshold; }
        }

        /// <summary>
        /// ThresholdMin and ThresholdMax use the port speed and bandwidth rate unit types as the
        /// threshold element's type arguments.
        /// </summary>
        public IThresholdInjectionModelElement<Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed,Design.Presentation.SuiConversion.BandwidthRateUnit> ThresholdMin
		{
			get { return m_thresholdMin; }
		}

        public IThresholdInjectionModelElement<Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed,Design.Presentation.SuiConversion.BandwidthRateUnit> ThresholdMax
		{
			get { return m_thresholdMax; }
		}

        /// <summary>
        /// Choice lists reach the view through the untyped list interface; the selection itself is
        /// read back by SelectedValueGetterCallback.
        /// </summary>
        public IListValueModelElement ShapingMode
        {
            get { return m_shapingMode; }
        }

        public IListValueModelElement ThroughputCriteria
        {
            get { return m_throughputCriteria; }
        }

        public IListValueModelElement JitterPacket
        {
            get { return m_jitterPackets; }
        }

        public IRangeValueModelElement<String> BurstDutyCycle
        {
            get { return m_burstDutyCycle; }
        }

        public IRangeValueModelElement<String> RampNbOfSteps
        {
            get { return m_rampNbOfSteps; }
        }

        public IRangeValueModelElement<String> BurstTime
        {
            get { return m_burstTime; }
        }

        public IRangeValueModelElement<String> StepTime
        {
            get { return m_stepTime; }
        }

        /// <summary>
        /// SequenceTracking and SequenceTrackingTyped return the same object, so a change made
        /// through one interface shows through the other.
        /// </summary>
        public IRangeValueModelElement<String> SequenceTracking
        {
            get { return m_sequenceTrackingStatus; }
        }

        public IValueModelElement<bool> SequenceTrackingTyped
        {
            get { return m_sequenceTrackingStatus; }
        }

        public IRangeValueModelElement<String> JitterStatus
        {
            get { return m_jitterStatus; }
        }
  
        /// <summary>
        /// Typed bool view of the same jitter status element that JitterStatus returns.
        /// </summary>
        public IValueModelElement<bool> JitterStatusTyped
        {
            get { return m_jitterStatus; }
        }
     
        public IRangeValueModelElement<String> FrameTransmission
        {
            get { return m_frameTransmission; }
        }

        public IValueModelElement<bool> FrameTransmissionTyped
        {
            get { return m_frameTransmission; }
        }

        public IRangeValueModelElement<String> Payload
        {
            get { return m_payload; }
        }

        /// <summary>
        /// The view triggers this action to reset the generator; OnInitialize registers
        /// SendActionRestoreDefaults as its handler.
        /// </summary>
        public IActionModelElement RestoreDefaultsAction
        {
            get { return m_restoreDefaults; }
        }

        /// <summary>
        /// Bandwidth values reach the view through IBandwidthModelElement, which carries a rate
        /// together with its unit.
        /// </summary>
        public IBandwidthModelElement MaxTransmitRate
        {
            get { return m_maxTransmitRate; }
        }

        public IBandwidthModelElement TotalTransmitRate
        {
            get { return m_totalTransmitRate; }
        }

        /// <summary>
        /// String range view of the latency status element; LatencyStatusTyped returns the same
        /// object.
        /// </summary>
        public IRangeValueModelElement<String> LatecyStatus
        {
            get { return m_latencyStatus; }
        }

        public IValueModelElement<bool> LatencyStatusTyped
        {
            get { return m_latencyStatus; }
        }

        public IRangeValueModelElement<String> FrameLossThreshold
        {
            get { return m_frameLossThreshold; }
        }

        public IRangeValueModelElement<String> OutOfSequenceThreshold
        {
            get { return m_outOfSequenceThreshold; }
        }

        public IBandwidthModelElement TransmitRate
        {
            get { return m_transmitRate; }
        }

        public IRangeValueModelElement<String> JitterPassFailVerdictStatus
        {
            get { return m_jitterPassFailVerdictStatus; }
        }

        public IValueModelElement<bool> JitterPassFailVerdictStatusTyped
        {
            get { return m_jitterPassFailVerdictStatus; }
        }

        public IRangeValueModelElement<String> LatencyPassFailVerdictStatus
        {
            get { return m_latencyPassFailVerdictStatus; }
        }

        public IValueModelElement<bool> LatencyPassFailVerdictStatusTyped
        {
            get { return m_latencyPassFailVerdictStatus; }
        }

        /// <summary>
        /// Returns the frame loss verdict unit element, whose value also selects the formatter of
        /// the frame loss threshold.
        /// </summary>
        public IValueModelElement<TrafficGenThresholdUnit> FrameLossThresholdUnitTyped
        {
            get { return m_frameLossPassFailVerdictUnit; }
        }

        /// <summary>
        /// Typed access to the throughput unit; a write here reaches both threshold members through
        /// SetThroughputPassFailVerdictUnit.
        /// </summary>
        public IValueModelElement<TrafficGenThresholdUnit> ThroughputPassFailVerdictUnit
        {
            get { return m_throughputPassFailVerdictUnit; }
        }

        public IValueModelElement<TrafficGenThresholdUnit> OutOfSequenceThresholdUnitTyped
        {
            get { return m_outOfSequencePassFailVerdictUnit; }
        }

        public IListValueModelElement FrameLossPassFailVerdict
        {
            get { return m_frameLossPassFailVerdict; }
        }

        public IListValueModelElement OutOfSequencePassFailVerdict
        {
            get { return m_outOfSequencePassFailVerdict; }
        }
        
        /// <summary>
        /// Verdict status flags are exposed as typed bool range elements only, with no string view.
        /// </summary>
        public IRangeValueModelElement<bool> FrameLossThresholdStatusTyped
        {
            get { return m_frameLossPassFailVerdictStatus; }
        }

        public IRangeValueModelElement<bool> OutOfSequenceThresholdStatusTyped
        {
            get { return m_outOfSequencePassFailVerdictStatus; }
        }

        public IRangeValueModelElement<bool> ThroughputPassFailVerdictStatusTyped
        {
            get { return m_throughputPassFailVerdictStatus; }
        }

        #endregion Read-only properties for the View

        /// <summary>
        /// Reads go through this helper. GetCloneForWrapper is asked for the object matching the
        /// registered wrapper, and when it yields null the live instance from InterfaceLoader is
        /// returned, so a getter always receives an object to read.
        /// </summary>
        private ITrafficStreamInjection GetTrafficStreamInjectionClone()
        {
            ITrafficStreamInjection trafficStreamInjection = GetCloneForWrapper(InterfaceLoader.TrafficStreamInjectionInstance);
            if (trafficStreamInjection != null)
            {
                return trafficStreamInjection;
            }
            return InterfaceLoader.TrafficStreamInjectionInstance;
        }

        /// <summary>
        /// Same clone-or-live fallback for the payload injection; it is used only by the payload
        /// getters.
        /// </summary>
        private ITrafficStreamPayloadInjection GetTrafficStreamPayloadInjectionClone()
        {
            ITrafficStreamPayloadInjection trafficStreamPayloadInjection = GetCloneForWrapper(InterfaceLoader.TrafficStreamPayloadInjectionInstance);
            if (trafficStreamPayloadInjection != null)
            {
                return trafficStreamPayloadInjection;
            }
            return InterfaceLoader.TrafficStreamPayloadInjectionInstance;
        }

        /// <summary>
        /// Clone-or-live fallback for the stream controller injection, which serves sequence
        /// tracking.
        /// </summary>
        private IStreamControllerInjection GetStreamControllerInjectionClone()
        {
            IStreamControllerInjection streamControllerInjection = GetCloneForWrapper(InterfaceLoader.StreamControllerInjectionInstance);
            if (streamControllerInjection != null)
            {
                return streamControllerInjection;
            }

            return InterfaceLoader.StreamControllerInjectionInstance;
        }

        /// <summary>
        /// Clone-or-live fallback for the stream controller transmit statistics, which serve the
        /// total transmit rate.
        /// </summary>
        private IStreamControllerStatisticTx GetStreamControllerStatisticsTxClone()
        {
            IStreamControllerStatisticTx streamControllerStatisticsTx = GetCloneForWrapper(InterfaceLoader.StreamControllerStatisticTxInstance);
            if (streamControllerStatisticsTx != null)
            {
                return streamControllerStatisticsTx;
            }

            return InterfaceLoader.StreamControllerStatisticTxInstance;
        }

        /// <summary>
        /// Clone-or-live fallback for the traffic stream transmit statistics, which serve the
        /// average transmit rate.
        /// </summary>
        private ITrafficStreamStatisticTx GetTrafficStreamStatisticsTxClone()
        {
            ITrafficStreamStatisticTx trafficStreamStatisticsTx = GetCloneForWrapper(InterfaceLoader.TrafficStreamStatisticTxInstance);
            if (trafficStreamStatisticsTx != null)
            {
                return trafficStreamStatisticsTx;
            }

            return InterfaceLoader.TrafficStreamStatisticTxInstance;
        }

        /// <summary>
        /// Clone-or-live fallback for the threshold injection that holds the throughput, jitter and
        /// latency thresholds.
        /// </summary>
        private IStreamThresholdInjection GetStreamThresholdInjectionClone()
        {
            IStreamThresholdInjection streamThresholdInjection = GetCloneForWrapper(InterfaceLoader.StreamThresholdInjectionInstance);
            if (streamThresholdInjection != null)
            {
                return streamThresholdInjection;
            }

            return InterfaceLoader.StreamThresholdInjectionInstance;
        }

        /// <summary>
        /// Clone-or-live fallback for the injection that holds the frame loss and out-of-sequence
        /// thresholds and their units.
        /// </summary>
        private IStreamControllerThresholdInjection GetStreamControllerThresholdInjectionClone()
        {
            IStreamControllerThresholdInjection thresholdInjectionInstance = GetCloneForWrapper(InterfaceLoader.StreamControllerThresholdInjectionInstance);
            if (thresholdInjectionInstance != null)
            {
                return thresholdInjectionInstance;
            }

            return InterfaceLoader.StreamControllerThresholdInjectionInstance;
        }

        /// <summary>
        /// Clone-or-live fallback for the expert mode injection, which serves criteria statuses and
        /// several display states.
        /// </summary>
        private IExpertModeInjection GetExpertModeInjectionClone()
        {
            IExpertModeInjection expertModeInjectionInstance = GetCloneForWrapper(InterfaceLoader.ExpertModeInjectionInstance);
            if (expertModeInjectionInstance != null)
            {
                return expertModeInjectionInstance;
            }

            return InterfaceLoader.ExpertModeInjectionInstance;
        }

        /// <summary>
        /// Clone-or-live fallback for the receive-side injection, which serves the throughput
        /// criteria.
        /// </summary>
        private ITrafficStreamInjectionRx GetTrafficStreamInjectionRxClone()
        {
            ITrafficStreamInjectionRx clone = GetCloneForWrapper(InterfaceLoader.TrafficStreamInjectionRxInstance);
            if (clone != null)
            {
                return clone;
            }

            return InterfaceLoader.TrafficStreamInjectionRxInstance;
        }

        /// <summary>
        /// Runs when the traffic stream injection wrapper notifies; it rebuilds both choice lists
        /// so that they offer only what the instrument currently reports as available.
        /// </summary>
        private void OnTrafficGenInjectionNotify()
        {
            ITrafficStreamInjection trafficStreamInjection = GetTrafficStreamInjectionClone();

            // FillFromList takes the available enum values and a string loader method that turns
            // each value into its display text.
            m_shapingMode.FillFromList(trafficStreamInjection.GetAvailableShapingModes(), StringLoader.GetShapingModeItem);
            m_jitterPackets.FillFromList(trafficStreamInjection.GetAvailableJitterPacketTypes(), StringLoader.GetTrafficStreamJitterPacket);

        }

        private void OnTrafficGenInjectionRxNotify()
        {
            // Reads the receive-side object, clone or live, to rebuild the throughput criteria
            // choices.
            ITrafficStreamInjectionRx trafficStreamInjection = GetTrafficStreamInjectionRxClone();

            m_throughputCriteria.FillFromList(trafficStreamInjection.GetAvailableThroughputCriteriaList(), StringLoader.GetThroughputCriteriaItem);
        }

        /// <summary>
        /// Both verdict lists take their items from separate calls to the same
        /// GetAvailableSequenceCriteriaList, so the two lists offer the same choices.
        /// </summary>
        private void OnStreamControllerInjectionNotify()
        {
            IStreamControllerInjection streamControllerInjection = GetStreamControllerInjectionClone();
            m_frameLossPassFailVerdict.FillFromList(streamControllerInjection.GetAvailableSequenceCriteriaList(), StringLoader.GetVerdictThresholdItem);
            m_outOfSequencePassFailVerdict.FillFromList(streamControllerInjection.GetAvailableSequenceCriteriaList(), StringLoader.GetVerdictThresholdItem);
        }

        /// <summary>
        /// Runs when the stream controller threshold injection notifies; a threshold unit change on
        /// the instrument therefore changes how the matching threshold value is formatted.
        /// </summary>
        private void OnStreamControllerThresholdInjectionNotify()
        {
            // Case choice: if the unit read from "FrameLossThresholdInjection" is
            // ThresholdUnitRate the value gets a RateFormatter; any other unit gets a
            // DoubleFormatter built with 0.
            if (GetFrameLossPassFailVerdictUnit() == TrafficGenThresholdUnit.ThresholdUnitRate)
            {
                m_frameLossThreshold.Formatter = new RateFormatter();
            }
            else
            {
                m_frameLossThreshold.Formatter = new DoubleFormatter(0);
            }


            // The out-of-sequence threshold gets the same choice from its own unit, independently
            // of the frame loss unit.
            if (GetOutOfSequencePassFailVerdictUnit() == TrafficGenThresholdUnit.ThresholdUnitRate)
            {
                m_outOfSequenceThreshold.Formatter = new RateFormatter();
            }
            else
            {
                m_outOfSequenceThreshold.Formatter = new DoubleFormatter(0);
            }
        }

        /// <summary>
        /// Labels come from the string loader after the base class has loaded its own strings.
        /// </summary>
        protected override void LoadStrings()
        {
            base.LoadStrings();

            m_shapingMode.SetLabel(StringLoader.Shaping);
            m_throughputCriteria.SetLabel(StringLoader.ThroughputPassFailVerdict);
            // The jitter packet list and the jitter status flag both take the Jitter label.
            m_jitterPackets.SetLabel(StringLoader.Jitter);
            m_burstDutyCycle.SetLabel(StringLoader.BurstDutyCycle);
            m_burstTime.SetLabel(StringLoader.BurstTime);
            m_rampNbOfSteps.SetLabel(StringLoader.RampNbofSteps);
            m_stepTime.SetLabel(StringLoader.StepTime);
            m_sequenceTrackingStatus.SetLabel(StringLoader.FrameLossOutOfSequence);
            m_jitterStatus.SetLabel(StringLoader.Jitter);
            m_frameTransmission.SetLabel(StringLoader.FrameTransmission);
            m_payload.SetLabel(StringLoader.Payload);
            m_restoreDefaults.SetLabel(StringLoader.RestoreDefaults);
            m_maxTransmitRate.SetLabel(StringLoader.MaxTXRate);
            m_totalTransmitRate.SetLabel(StringLoader.TotalTXRate);
            m_latencyStatus.SetLabel(StringLoader.Latency);
            m_frameLossThreshold.SetLabel(StringLoader.FrameLossThreshold);
            m_outOfSequenceThreshold.SetLabel(StringLoader.OutOfSequenceThreshold);
            m_transmitRate.SetLabel(StringLoader.TXRate);
            // Only the lower threshold receives the ThresholdsMinMax label; no label is set for
            // the upper threshold.
            m_thresholdMin.SetLabel(StringLoader.ThresholdsMinMax);
            // The jitter and latency thresholds share the ThresholdWithUnit label.
            m_jitterThreshold.SetLabel(StringLoader.ThresholdWithUnit);
            m_latencyThreshold.SetLabel(StringLoader.ThresholdWithUnit);
            m_jitterPassFailVerdictStatus.SetLabel(StringLoader.JitterPassFailVerdict);
            m_latencyPassFailVerdictStatus.SetLabel(StringLoader.LatencyPassFailVerdict);
            m_frameLossPassFailVerdictUnit.SetLabel(StringLoader.FrameLossPassFailVerdict);
            m_outOfSequencePassFailVerdictUnit.SetLabel(StringLoader.OutOfSequencePassFailVerdict);
        }

        /// <summary>
        /// The base initialization runs first. Setters are registered before any getter callback is
        /// assigned, so each element has both its write path and its read path once this method
        /// returns.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // RegisterModelElement pairs each editable element with the method that receives its
            // SetterArgs; that method's cast must match the element's value type.
            RegisterModelElement(m_thresholdMin, SetThresholdMin);
            RegisterModelElement(m_thresholdMax, SetThresholdMax);
            RegisterModelElement(m_shapingMode, SetShapingMode);
            RegisterModelElement(m_throughputCriteria, SetThroughputCriteria);
            RegisterModelElement(m_throughputPassFailVerdictStatus, SetThroughputPassFailVerdictStatus);
            RegisterModelElement(m_throughputPassFailVerdictUnit, SetThroughputPassFailVerdictUnit);
            RegisterModelElement(m_jitterPackets, SetJiterPackets);
            RegisterModelElement(m_burstDutyCycle, SetBurstDutyCycle);
            RegisterModelElement(m_burstTime, SetBurtTime);
            RegisterModelElement(m_rampNbOfSteps, SetRampNbOfSteps);
            RegisterModelElement(m_stepTime, SetStepTime);
            RegisterModelElement(m_sequenceTrackingStatus, SetSequenceTrackingStatus);
            RegisterModelElement(m_jitterStatus, SetJitterStatus);
            RegisterModelElement(m_frameTransmission, SetFrameTransmissionStatus);
            RegisterModelElement(m_payload, SetPayload);
            RegisterModelElement(m_latencyStatus, SetLatencyStatus);
            RegisterModelElement(m_frameLossThreshold, SetFrameLossThreshold);
            RegisterModelElement(m_outOfSequenceThreshold, SetOutOfSequenceThreshold);
            // The maximum rate is not registered like the others; the bandwidth element calls
            // SetMaxTransmitRate directly with a unit and a value.
            m_maxTransmitRate.BandwidthValidationMethod = SetMaxTransmitRate;
            RegisterModelElement(m_jitterThreshold, SetJitterThreshold);
            RegisterModelElement(m_latencyThreshold, SetLatencyThreshold);
            RegisterModelElement(m_jitterPassFailVerdictStatus, SetJitterPassFailVerdictStatus);
            RegisterModelElement(m_latencyPassFailVerdictStatus, SetLatencyPassFailVerdictStatus);
            RegisterModelElement(m_frameLossPassFailVerdictUnit, SetFrameLossPassFailVerdictUnit);
            RegisterModelElement(m_outOfSequencePassFailVerdictUnit, SetOutOfSequencePassFailVerdictUnit);
            RegisterModelElement(m_frameLossPassFailVerdictStatus, SetFrameLossPassFailVerdictStatus);
            RegisterModelElement(m_outOfSequencePassFailVerdictStatus, SetOutOfSequencePassFailVerdictStatus);
            RegisterModelElement(m_restoreDefaults, SendActionRestoreDefaults);

            // Display state and value of the frame loss verdict status both come from the expert
            // mode "FA-FrameLoss" member.
            m_frameLossPassFailVerdictStatus.DisplayStateCallback = GetFrameLossPassFailVerdictStatusDisplayState;
            m_frameLossPassFailVerdictStatus.ValueGetterCallback = GetFrameLossPassFailVerdictStatus;
            m_outOfSequencePassFailVerdictStatus.DisplayStateCallback = GetOutOfSequencePassFailVerdictStatusDisplayState;
            m_outOfSequencePassFailVerdictStatus.ValueGetterCallback = GetOutOfSequencePassFailVerdictStatus;

            m_shapingMode.DisplayStateCallback = GetShapingModeDisplayState;
            m_shapingMode.SelectedValueGetterCallback = GetShapingMode;
            
            // The throughput criteria, throughput verdict status and throughput unit all take
            // their display state from the one "FA-Throughput" member, so they are shown or hidden
            // together.
            m_throughputCriteria.DisplayStateCallback = GetThroughputCriteriaDisplayState;
            m_throughputCriteria.SelectedValueGetterCallback = GetThroughputCriteria;
            
            m_throughputPassFailVerdictStatus.DisplayStateCallback = GetThroughputPassFailVerdictStatusDisplayState;
            m_throughputPassFailVerdictStatus.ValueGetterCallback = GetThroughputPassFailVerdictStatusCriteria;

            m_throughputPassFailVerdictUnit.DisplayStateCallback = GetThroughputPassFailVerdictUnitDisplayState;
            m_throughputPassFailVerdictUnit.ValueGetterCallback = GetThroughputPassFailVerdictUnit;

            m_jitterPackets.DisplayStateCallback = GetJitterPacketsDisplayState;
            m_jitterPackets.SelectedValueGetterCallback = GetJitterPackets;

            m_burstDutyCycle.DisplayStateCallback = GetBurstDutyCycleDisplayState;
            m_burstDutyCycle.ValueGetterCallback = GetBurstDutyCycle;
            // Range elements also get min and max callbacks, which read the member bounds the
            // instrument reports at the time of the call.
            m_burstDutyCycle.MaxGetterCallback = GetBurstDutyCycleMax;
            m_burstDutyCycle.MinGetterCallback = GetBurstDutyCycleMin;

            m_burstTime.DisplayStateCallback = GetBurstTimeDisplayState;
            m_burstTime.ValueGetterCallback = GetBurstTime;
            m_burstTime.MaxGetterCallback = GetBurstTimeMax;
            m_burstTime.MinGetterCallback = GetBurstTimeMin;

            m_stepTime.DisplayStateCallback = GetStepTimeDisplayState;
            m_stepTime.ValueGetterCallback = GetStepTime;
            m_stepTime.MaxGetterCallback = GetStepTimeMax;
            m_stepTime.MinGetterCallback = GetStepTimeMin;

            m_sequenceTrackingStatus.DisplayStateCallback = GetSequenceTrackingStatusDisplayState;
            m_sequenceTrackingStatus.ValueGetterCallback = GetSequenceTrackingStatus;

            m_rampNbOfSteps.DisplayStateCallback = GetRampNbOfStepsDisplayState;
            m_rampNbOfSteps.ValueGetterCallback = GetRampNbOfSteps;
            m_rampNbOfSteps.MinGetterCallback = GetRampNbOfStepsMin;
            m_rampNbOfSteps.MaxGetterCallback = GetRampNbOfStepsMax;

            m_jitterStatus.DisplayStateCallback = GetJitterStatusDisplayState;
            m_jitterStatus.ValueGetterCallback = GetJitterStatusStatus;

            m_frameTransmission.DisplayStateCallback = GetFrameTransmissionStatusDisplayState;
            m_frameTransmission.ValueGetterCallback = GetFrameTransmissionStatus;

            m_payload.DisplayStateCallback = GetPayloadDisplayState;
            m_payload.ValueGetterCallback = GetPayload;
            m_payload.MinGetterCallback = GetPayloadMin;
            m_payload.MaxGetterCallback = GetPayloadMax;
            
            // The maximum rate gets bound and value getters here; its edits go through the
            // validation method set earlier.
            m_maxTransmitRate.DisplayStateCallback = GetMaxTransmitRateDisplayState;
            m_maxTransmitRate.MaxGetterCallback = GetMaxTransmitRateMax;
            m_maxTransmitRate.MinGetterCallback = GetMaxTransmitRateMin;
            m_maxTransmitRate.ValueGetterCallback = GetMaxTransmitRate;

            // The total rate and the average rate get only getters, which show instrument
            // statistics.
            m_totalTransmitRate.DisplayStateCallback = GetTotalTransmitRateDisplayState;
            m_totalTransmitRate.ValueGetterCallback = GetTotalTransmitRate;
            m_totalTransmitRate.MaxGetterCallback = GetTotalTransmitRateMax;
            m_totalTransmitRate.MinGetterCallback = GetTotalTransmitRateMin;
            
            m_latencyStatus.DisplayStateCallback = GetLatencyStatusDisplayState;
            m_latencyStatus.ValueGetterCallback = GetLatencyStatusStatus;

            m_transmitRate.DisplayStateCallback = GetTransmitRateDisplayState;
            m_transmitRate.MaxGetterCallback = GetTransmitRateMax;
            m_transmitRate.MinGetterCallback = GetTransmitRateMin;
            m_transmitRate.ValueGetterCallback = GetTransmitRate;

            // Threshold injection elements use their own callback names for value, upper bound and
            // lower bound.
            m_thresholdMin.DisplayStateCallback = GetThresholdMinDisplayState;
            m_thresholdMin.GetThresholdValueCallback = GetThresholdMin;
            m_thresholdMin.GetThresholdMaxValueCallback = GetThresholdMinMaximumValue;
            m_thresholdMin.GetThresholdMinValueCallback = GetThresholdMinMinimumValue;

            m_thresholdMax.DisplayStateCallback = GetThresholdMaxDisplayState;
            m_thresholdMax.GetThresholdValueCallback = GetThresholdMax;
            m_thresholdMax.GetThresholdMaxValueCallback = GetThresholdMaxMaximumValue;
            m_thresholdMax.GetThresholdMinValueCallback = GetThresholdMaxMinimumValue;

            m_jitterThreshold.DisplayStateCallback = GetJitterThresholdDisplayState;
            m_jitterThreshold.ValueGetterCallback = GetJitterThreshold;
            m_jitterThreshold.MaxGetterCallback = GetJitterThresholdMax;
            m_jitterThreshold.MinGetterCallback = GetJitterThresholdMin;

            m_latencyThreshold.DisplayStateCallback = GetLatencyThresholdDisplayState;
            m_latencyThreshold.ValueGetterCallback = GetLatencyThreshold;
            m_latencyThreshold.MaxGetterCallback = GetLatencyThresholdMax;
            m_latencyThreshold.MinGetterCallback = GetLatencyThresholdMin;

            // The frame loss and out-of-sequence thresholds read from the stream controller
            // threshold injection; jitter and latency read from the stream threshold injection.
            m_frameLossThreshold.DisplayStateCallback = GetFrameLossThresholdDisplayState;
            m_frameLossThreshold.ValueGetterCallback = GetFrameLossThreshold;
            m_frameLossThreshold.MaxGetterCallback = GetFrameLossThresholdMax;
            m_frameLossThreshold.MinGetterCallback = GetFrameLossThresholdMin;

            m_outOfSequenceThreshold.DisplayStateCallback = GetOutOfSequenceThresholdDisplayState;
            m_outOfSequenceThreshold.ValueGetterCallback = GetOutOfSequenceThreshold;
            m_outOfSequenceThreshold.MaxGetterCallback = GetOutOfSequenceThresholdMax;
            m_outOfSequenceThreshold.MinGetterCallback = GetOutOfSequenceThresholdMin;

            m_jitterPassFailVerdictStatus.DisplayStateCallback = GetJitterPassFailVerdictStatusDisplayState;
            m_jitterPassFailVerdictStatus.ValueGetterCallback = GetJitterPassFailVerdictStatus;

            m_latencyPassFailVerdictStatus.DisplayStateCallback = GetLatencyPassFailVerdictStatusDisplayState;
            m_latencyPassFailVerdictStatus.ValueGetterCallback = GetLatencyPassFailVerdictStatus;

            m_frameLossPassFailVerdictUnit.DisplayStateCallback = GetFrameLossPassFailVerdictUnitDisplayState;
            m_frameLossPassFailVerdictUnit.ValueGetterCallback = GetFrameLossPassFailVerdictUnit;

            m_outOfSequencePassFailVerdictUnit.DisplayStateCallback = GetOutOfSequencePassFailVerdictUnitDisplayState;
            m_outOfSequencePassFailVerdictUnit.ValueGetterCallback = GetOutOfSequencePassFailVerdictUnit;
        }

        /// <summary>
        /// The base connection runs first. Each instrument interface is then registered as a
        /// wrapper, so that clones can be looked up for it and its notify handler, if one is given,
        /// can run.
        /// </summary>
        protected override void OnConnect()
        {
            base.OnConnect();

            // Stream identifiers start at 1, so streamIndex+1 is cast to the enum; with
            // NumberOfStream = 3 the identifiers cast from 1, 2 and 3 are registered, with no
            // notify handler.
            for (int streamIndex = 0; streamIndex < InterfaceLoader.NumberOfStream; ++streamIndex)
            {
                RegisterWrapperInstance(
                    InterfaceLoader.TrafficStreamInjectionStreamInstance((ETrafficStreamIdentifier)(streamIndex + 1)));
            }
			// OnTrafficGenInjectionNotify runs when this wrapper notifies and refills the shaping
			// mode and jitter packet lists.
			RegisterWrapperInstance(InterfaceLoader.TrafficStreamInjectionInstance, OnTrafficGenInjectionNotify);

			RegisterWrapperInstance(InterfaceLoader.TrafficStreamPayloadInjectionInstance);

			// This notify handler refills both sequence criteria verdict lists.
			RegisterWrapperInstance(InterfaceLoader.StreamControllerInjectionInstance, OnStreamControllerInjectionNotify);

			RegisterWrapperInstance(InterfaceLoader.StreamControllerStatisticTxInstance);

			RegisterWrapperInstance(InterfaceLoader.TrafficStreamStatisticTxInstance);

			RegisterWrapperInstance(InterfaceLoader.StreamThresholdInjectionInstance);

            // This notify handler swaps the frame loss and out-of-sequence formatters to match
            // their current units.
            RegisterWrapperInstance(InterfaceLoader.StreamControllerThresholdInjectionInstance, OnStreamControllerThresholdInjectionNotify);

            RegisterWrapperInstance(InterfaceLoader.ExpertModeInjectionInstance);

            // This notify handler refills the throughput criteria list from the receive-side
            // interface.
            RegisterWrapperInstance(InterfaceLoader.TrafficStreamInjectionRxInstance, OnTrafficGenInjectionRxNotify);
        }
        
        #region Get Property Object From SUI Interfaces

        /// <summary>
        /// GetMemberState returns a value that is cast straight to DisplayState, so the
        /// instrument's state values must share DisplayState's numbering.
        /// </summary>
        private DisplayState GetFrameLossPassFailVerdictStatusDisplayState()
        {
            return (DisplayState)(GetExpertModeInjectionClone().GetMemberState("FA-FrameLoss"));
        }

        private DisplayState GetOutOfSequencePassFailVerdictStatusDisplayState()
        {
            return (DisplayState)(GetExpertModeInjectionClone().GetMemberState("OutOfSequence"));
        }

        /// <summary>
        /// The upper and lower throughput thresholds each take their display state from their own
        /// member name.
        /// </summary>
        private DisplayState GetThresholdMaxDisplayState()
        {
            DisplayState displayState = (DisplayState)(GetStreamThresholdInjectionClone().GetMemberState(
                "ThroughputThresholdInjectionMax"));
            return displayState;
        }

        private DisplayState GetThresholdMinDisplayState()
        {
            DisplayState displayState = (DisplayState)(GetStreamThresholdInjectionClone().GetMemberState(
                "ThroughputThresholdInjectionMin"));

            return displayState;
        }

        private double GetThresholdMax()
        {
            return Convert.ToDouble(GetStreamThresholdInjectionClone().GetThresholdValue("ThroughputThresholdInjectionMax"));
        }

        /// <summary>
        /// Bound getters ask for the same member name as the value getter, so value and range refer
        /// to the same threshold.
        /// </summary>
        private double GetThresholdMaxMaximumValue()
        {
            return Convert.ToDouble(GetStreamThresholdInjectionClone().GetMemberMaxValue("ThroughputThresholdInjectionMax"));
        }

        private double GetThresholdMaxMinimumValue()
        {
            return Convert.ToDouble(GetStreamThresholdInjectionClone().GetMemberMinValue("ThroughputThresholdInjectionMax"));
        }

        private double GetThresholdMin()
        {
            return Convert.ToDouble(GetStreamThresholdInjectionClone().GetThresholdValue("ThroughputThresholdInjectionMin"));
        }

        private double GetThresholdMinMaximumValue()
        {
            return Convert.ToDouble(GetStreamThresholdInjectionClone().GetMemberMaxValue("ThroughputThresholdInjectionMin"));
        }

        private double GetThresholdMinMinimumValue()
        {
            return Convert.ToDouble(GetStreamThresholdInjectionClone().GetMemberMinValue("ThroughputThresholdInjectionMin"));
        }

        private DisplayState GetShapingModeDisplayState()
        {
            DisplayState displayState = (DisplayState)(GetTrafficStreamInjectionClone().GetMemberState("ShapingMode"));
            return displayState;
        }

        /// <summary>
        /// Reads the shaping mode from the clone when one exists and from the live interface
        /// otherwise.
        /// </summary>
        private ETrafficStreamShapingMode GetShapingMode()
        {
            return GetTrafficStreamInjectionClone().ShapingMode;
        }

        private DisplayState GetThroughputPassFailVerdictStatusDisplayState()
        {
            return (DisplayState)(GetExpertModeInjectionClone().GetMemberState("FA-Throughput"));
        }

        /// <summary>
        /// Same display state source as the throughput verdict status: the "FA-Throughput" expert
        /// mode member.
        /// </summary>
        private DisplayState GetThroughputCriteriaDisplayState()
        {
            DisplayState displayState = (DisplayState)(GetExpertModeInjectionClone().GetMemberState("FA-Throughput"));
            return displayState;
        }

        /// <summary>
        /// The criteria value comes from the receive-side interface, while its display state comes
        /// from the expert mode interface.
        /// </summary>
        private ETrafficStreamThroughputCriteria GetThroughputCriteria()
        {
            return GetTrafficStreamInjectionRxClone().ThroughputCriteria;
        }

        /// <summary>
        /// The throughput verdict status is the expert mode criteria status under "FA-Throughput",
        /// the same key its setter writes.
        /// </summary>
        private bool GetThroughputPassFailVerdictStatusCriteria()
        {
            return GetExpertModeInjectionClone().GetCriteriaStatus("FA-Throughput");
        }

        private DisplayState GetJitterPacketsDisplayState()
        {
            DisplayState displayState = (DisplayState)(GetTrafficStreamInjectionClone().GetMemberState("JitterPacketType"));

            return displayState;
        }

        private ETrafficStreamJitterPacket GetJitterPackets()
        {
            return GetTrafficStreamInjectionClone().JitterPacketType;
        }

        /// <summary>
        /// Convert.ToInt32 accepts the duty cycle in any numeric type and rounds a fractional value
        /// to the nearest integer, with ties going to the even one.
        /// </summary>
        private int GetBurstDutyCycle()
        {
            return Convert.ToInt32(GetTrafficStreamInjectionClone().BurstDutyCycle);
        }

        private int GetBurstDutyCycleMax()
        {
            return Convert.ToInt32(GetTrafficStreamInjectionClone().GetMemberMaxValue("BurstDutyCycle"));
        }

        private int GetBurstDutyCycleMin()
        {
            return Convert.ToInt32(GetTrafficStreamInjectionClone().GetMemberMinValue("BurstDutyCycle"));
        }

        private DisplayState GetBurstDutyCycleDisplayState()
        {
            return (DisplayState)(GetTrafficStreamInjectionClone().GetMemberState("BurstDutyCycle"));
        }

        private DisplayState GetBurstTimeDisplayState()
        {
            return (DisplayState)(GetTrafficStreamInjectionClone().GetMemberState("BurstDuration"));
        }

        /// <summary>
        /// Seconds to milliseconds: a BurstDuration of 0.25 gives 250.0 and then 250.
        /// Convert.ToInt32 rounds to the nearest integer, and a result beyond the int range throws
        /// OverflowException.
        /// </summary>
        private int GetBurstTime()
        {
            return Convert.ToInt32(Convert.ToDouble(GetTrafficStreamInjectionClone().BurstDuration) * 1000);
        }

        /// <summary>
        /// The bounds use the same seconds-to-milliseconds scaling as the value, so the range and
        /// the value stay in the same unit; a bound of 2 gives 2000.
        /// </summary>
        private int GetBurstTimeMax()
        {
            return Convert.ToInt32(Convert.ToDouble(GetTrafficStreamInjectionClone().GetMemberMaxValue("BurstDuration")) * 1000);
        }

        private int GetBurstTimeMin()
        {
            return Convert.ToInt32(Convert.ToDouble(GetTrafficStreamInjectionClone().GetMemberMinValue("BurstDuration")) * 1000);
        }

        private DisplayState GetStepTimeDisplayState()
        {
            return (DisplayState)(GetTrafficStreamInjectionClone().GetMemberState("RampStepDuration"));
        }

        /// <summary>
        /// Ramp step duration is scaled from seconds to milliseconds in the same way; 0.5 gives
        /// 500.
        /// </summary>
        private int GetStepTime()
        {
            return Convert.ToInt32(Convert.ToDouble(GetTrafficStreamInjectionClone().RampStepDuration) * 1000);
        }

        private int GetStepTimeMax()
        {
            // The step time bounds use the same factor of 1000 as the step time value.
            return Convert.ToInt32(Convert.ToDouble(GetTrafficStreamInjectionClone().GetMemberMaxValue("RampStepDuration")) * 1000);
        }

        private int GetStepTimeMin()
        {
            return Convert.ToInt32(Convert.ToDouble(GetTrafficStreamInjectionClone().GetMemberMinValue("RampStepDuration")) * 1000);
        }

        private DisplayState GetSequenceTrackingStatusDisplayState()
        {
            return (DisplayState)(GetStreamControllerInjectionClone().GetMemberState("SequenceTagStatus"));
        }

        /// <summary>
        /// Sequence tracking is the stream controller's SequenceTagStatus, not a member of the
        /// traffic stream injection.
        /// </summary>
        private bool GetSequenceTrackingStatus()
        {
            return GetStreamControllerInjectionClone().SequenceTagStatus;
        }

        /// <summary>
        /// RampStepCount is returned as is, without conversion, while its bounds go through
        /// Convert.ToInt32.
        /// </summary>
        private int GetRampNbOfSteps()
        {
            return GetTrafficStreamInjectionClone().RampStepCount;
        }

        private DisplayState GetRampNbOfStepsDisplayState()
        {
            return (DisplayState)(GetTrafficStreamInjectionClone().GetMemberState("RampStepCount"));
        }

        private int GetRampNbOfStepsMin()
        {
            return Convert.ToInt32(GetTrafficStreamInjectionClone().GetMemberMinValue("RampStepCount"));
        }

        private int GetRampNbOfStepsMax()
        {
            return Convert.ToInt32(GetTrafficStreamInjectionClone().GetMemberMaxValue("RampStepCount"));
        }

        private DisplayState GetJitterStatusDisplayState()
        {
            return (DisplayState)(GetTrafficStreamInjectionClone().GetMemberState("JitterStatus"));
        }

        private bool GetJitterStatusStatus()
        {
            return GetTrafficStreamInjectionClone().JitterStatus;
        }

        private DisplayState GetFrameTransmissionStatusDisplayState()
        {
            // The frame transmission flag maps to the GenerationStatus member, for both the
            // display state and the value.
            return (DisplayState)(GetTrafficStreamInjectionClone().GetMemberState("GenerationStatus"));
        }

        private bool GetFrameTransmissionStatus()
        {
            return GetTrafficStreamInjectionClone().GenerationStatus;
        }

        /// <summary>
        /// Payload value and bounds all come from the RepeatedByte member of the payload injection.
        /// </summary>
        private int GetPayload()
        {
            return GetTrafficStreamPayloadInjectionClone().RepeatedByte;
        }

        private DisplayState GetPayloadDisplayState()
        {
            return (DisplayState)(GetTrafficStreamPayloadInjectionClone().GetMemberState("RepeatedByte"));
        }

        private int GetPayloadMin()
        {
            return Convert.ToInt32(GetTrafficStreamPayloadInjectionClone().GetMemberMinValue("RepeatedByte"));
        }

        private int GetPayloadMax()
        {
            return Convert.ToInt32(GetTrafficStreamPayloadInjectionClone().GetMemberMaxValue("RepeatedByte"));
        }

        /// <summary>
        /// GetMemberMaxValue's result is cast directly to IBandwidthRate, so the member must report
        /// its bound as such an object; a different type throws InvalidCastException.
        /// </summary>
        private IBandwidthRate GetMaxTransmitRateMax()
        {
            return (IBandwidthRate)GetTrafficStreamInjectionClone().GetMemberMaxValue("MaximumRate");
        }

        private IBandwidthRate GetMaxTransmitRateMin()
        {
            return (IBandwidthRate)GetTrafficStreamInjectionClone().GetMemberMinValue("MaximumRate");
        }

        private DisplayState GetMaxTransmitRateDisplayState()
        {
            DisplayState displayState = (DisplayState)(GetTrafficStreamInjectionClone().GetMemberState("MaximumRate"));
            return displayState;
        }

        /// <summary>
        /// The value comes from GetMaximumRate(), while the bounds and display state use the member
        /// name "MaximumRate".
        /// </summary>
        private IBandwidthRate GetMaxTransmitRate()
        {
            return GetTrafficStreamInjectionClone().GetMaximumRate();
        }

        private DisplayState GetTotalTransmitRateDisplayState()
        {
            DisplayState displayState = (DisplayState)(GetStreamControllerStatisticsTxClone().GetMemberState("TotalEnabledBandwidth"));
            return displayState;
        }

        /// <summary>
        /// Total bandwidth of the enabled streams, taken from the stream controller transmit
        /// statistics.
        /// </summary>
        private IBandwidthRate GetTotalTransmitRate()
        {
            return GetStreamControllerStatisticsTxClone().TotalEnabledBandwidth;
        }

        private IBandwidthRate GetTotalTransmitRateMax()
        {
            return (IBandwidthRate)GetStreamControllerStatisticsTxClone().GetMemberMaxValue("TotalEnabledBandwidth");
        }

        private IBandwidthRate GetTotalTransmitRateMin()
        {
            return (IBandwidthRate)GetStreamControllerStatisticsTxClone().GetMemberMinValue("TotalEnabledBandwidth");
        }

        /// <summary>
        /// The display state is read under "LatencyModeStatus", while the value comes from the
        /// LatencyStatus property.
        /// </summary>
        private DisplayState GetLatencyStatusDisplayState()
        {
            return (DisplayState)(GetTrafficStreamInjectionClone().GetMemberState("LatencyModeStatus"));
        }

        private bool GetLatencyStatusStatus()
        {
            return GetTrafficStreamInjectionClone().LatencyStatus;
        }

        private IBandwidthRate GetTransmitRateMax()
        {
            return (IBandwidthRate)GetTrafficStreamStatisticsTxClone().GetMemberMaxValue("AverageRate");
        }

        private IBandwidthRate GetTransmitRateMin()
        {
            return (IBandwidthRate)GetTrafficStreamStatisticsTxClone().GetMemberMinValue("AverageRate");
        }

        private DisplayState GetTransmitRateDisplayState()
        {
            DisplayState displayState = (DisplayState)(GetTrafficStreamStatisticsTxClone().GetMemberState("AverageRate"));
            return displayState;
        }

        /// <summary>
        /// Average rate from the traffic stream transmit statistics, shown through the transmit
        /// rate element.
        /// </summary>
        private IBandwidthRate GetTransmitRate()
        {
            return GetTrafficStreamStatisticsTxClone().AverageRate;
        }

        /// <summary>
        /// The jitter value is returned as is, with no Convert step, unlike the throughput
        /// thresholds.
        /// </summary>
        private double GetJitterThreshold()
        {
            return GetStreamThresholdInjectionClone().GetThresholdValue("JitterThresholdInjection");
        }

        private double GetJitterThresholdMin()
        {
            return (double)GetStreamThresholdInjectionClone().GetMemberMinValue("JitterThresholdInjection");
        }

        private double GetJitterThresholdMax()
        {
            return (double)GetStreamThresholdInjectionClone().GetMemberMaxValue("JitterThresholdInjection");
        }

        private DisplayState GetJitterThresholdDisplayState()
        {
            return (DisplayState)(GetStreamThresholdInjectionClone().GetMemberState("JitterThresholdInjection"));
        }

        /// <summary>
        /// The latency threshold is read the same way as jitter, under "LatencyThresholdInjection".
        /// </summary>
        private double GetLatencyThreshold()
        {
            return GetStreamThresholdInjectionClone().GetThresholdValue("LatencyThresholdInjection");
        }

        private double GetLatencyThresholdMin()
        {
            return (double)GetStreamThresholdInjectionClone().GetMemberMinValue("LatencyThresholdInjection");
        }

        private double GetLatencyThresholdMax()
        {
            return (double)GetStreamThresholdInjectionClone().GetMemberMaxValue("LatencyThresholdInjection");
        }

        private DisplayState GetLatencyThresholdDisplayState()
        {
            return (DisplayState)(GetStreamThresholdInjectionClone().GetMemberState("LatencyThresholdInjection"));
        }

        private DisplayState GetFrameLossThresholdDisplayState()
        {
            return (DisplayState)(GetStreamControllerThresholdInjectionClone().GetMemberState("FrameLossThresholdInjection"));
        }

        /// <summary>
        /// The frame loss threshold value is read from the stream controller threshold injection;
        /// its formatter is chosen from its unit on notify.
        /// </summary>
        private double GetFrameLossThreshold()
        {
            return GetStreamControllerThresholdInjectionClone().GetThresholdValue("FrameLossThresholdInjection");
        }

        private double GetFrameLossThresholdMin()
        {
            return (double)GetStreamControllerThresholdInjectionClone().GetMemberMinValue("FrameLossThresholdInjection");
        }

        private double GetFrameLossThresholdMax()
        {
            return (double)GetStreamControllerThresholdInjectionClone().GetMemberMaxValue("FrameLossThresholdInjection");
        }

        private DisplayState GetOutOfSequenceThresholdDisplayState()
        {
            return (DisplayState)(GetStreamControllerThresholdInjectionClone().GetMemberState("OutOfSequenceThresholdInjection"));
        }

        /// <summary>
        /// Same pattern as the frame loss threshold, under "OutOfSequenceThresholdInjection".
        /// </summary>
        private double GetOutOfSequenceThreshold()
        {
            return GetStreamControllerThresholdInjectionClone().GetThresholdValue("OutOfSequenceThresholdInjection");
        }

        private double GetOutOfSequenceThresholdMin()
        {
            return (double)GetStreamControllerThresholdInjectionClone().GetMemberMinValue("OutOfSequenceThresholdInjection");
        }

        private double GetOutOfSequenceThresholdMax()
        {
            return (double)GetStreamControllerThresholdInjectionClone().GetMemberMaxValue("OutOfSequenceThresholdInjection");
        }

        /// <summary>
        /// The criteria key "Jitter" has no "FA-" prefix; the getter and the setter must use
        /// exactly the same string.
        /// </summary>
        private bool GetJitterPassFailVerdictStatus()
        {
            return GetExpertModeInjectionClone().GetCriteriaStatus("Jitter");
        }

        private DisplayState GetJitterPassFailVerdictStatusDisplayState()
        {
            return (DisplayState)(GetExpertModeInjectionClone().GetMemberState("Jitter"));
        }

        private bool GetLatencyPassFailVerdictStatus()
        {
            return GetExpertModeInjectionClone().GetCriteriaStatus("FA-Latency");
        }

        private DisplayState GetLatencyPassFailVerdictStatusDisplayState()
        {
            return (DisplayState)(GetExpertModeInjectionClone().GetMemberState("FA-Latency"));
        }

        /// <summary>
        /// The instrument unit is cast by numeric value to TrafficGenThresholdUnit, so the two
        /// enums must keep matching numbers; the setters cast back the same way.
        /// </summary>
        private TrafficGenThresholdUnit GetFrameLossPassFailVerdictUnit()
        {
            return (global::Ralsanex.Protocol.Stream.Presentation.TrafficGenThresholdUnit)(GetStreamControllerThresholdInjectionClone().GetThresholdUnit("FrameLossThresholdInjection"));
        }

        /// <summary>
        /// The frame loss unit shares its display state with the frame loss verdict status, through
        /// "FA-FrameLoss".
        /// </summary>
        private DisplayState GetFrameLossPassFailVerdictUnitDisplayState()
        {
            return (DisplayState)(GetExpertModeInjectionClone().GetMemberState("FA-FrameLoss"));
        }

        private TrafficGenThresholdUnit GetOutOfSequencePassFailVerdictUnit()
        {
            return (global::Ralsanex.Protocol.Stream.Presentation.TrafficGenThresholdUnit)(GetStreamControllerThresholdInjectionClone().GetThresholdUnit("OutOfSequenceThresholdInjection"));
        }

        /// <summary>
        /// The out-of-sequence unit and status both take their display state from the
        /// "OutOfSequence" member.
        /// </summary>
        private DisplayState GetOutOfSequencePassFailVerdictUnitDisplayState()
        {
            return (DisplayState)(GetExpertModeInjectionClone().GetMemberState("OutOfSequence"));
        }

        /// <summary>
        /// Only the min member's unit is read; this relies on SetThroughputPassFailVerdictUnit
        /// writing the same unit to both min and max.
        /// </summary>
        private TrafficGenThresholdUnit GetThroughputPassFailVerdictUnit()
        {
            return (global::Ralsanex.Protocol.Stream.Presentation.TrafficGenThresholdUnit)(GetStreamThresholdInjectionClone().GetThresholdUnit("ThroughputThresholdInjectionMin"));
        }

        private DisplayState GetThroughputPassFailVerdictUnitDisplayState()
        {
            return (DisplayState)(GetExpertModeInjectionClone().GetMemberState("FA-Throughput"));
        }

        /// <summary>
        /// Frame loss and out-of-sequence statuses are expert mode criteria statuses, as written by
        /// their setters further down.
        /// </summary>
        private bool GetFrameLossPassFailVerdictStatus()
        {
            return GetExpertModeInjectionClone().GetCriteriaStatus("FA-FrameLoss");
        }

        private bool GetOutOfSequencePassFailVerdictStatus()
        {
            return GetExpertModeInjectionClone().GetCriteriaStatus("OutOfSequence");
        }

        #endregion Get Property Object From SUI Interfaces

        #region Set Property Object From SUI Interfaces

        /// <summary>
        /// Setters cast the incoming args to the element's value type and write to the live
        /// InterfaceLoader instance, never to a clone; a type mismatch throws InvalidCastException.
        /// </summary>
        private void SetThresholdMin(ISetterArgs setterArgs)
        {
            SetterArgs<double> setter = (SetterArgs<double>)setterArgs;

            InterfaceLoader.StreamThresholdInjectionInstance.SetThresholdValue("ThroughputThresholdInjectionMin", setter.Value);
        }

        private void SetThresholdMax(ISetterArgs setterArgs)
        {
            SetterArgs<double> setter = (SetterArgs<double>)setterArgs;

            InterfaceLoader.StreamThresholdInjectionInstance.SetThresholdValue("ThroughputThresholdInjectionMax", setter.Value);
        }

		/// <summary>
		/// Each per-stream instance from identifier 1 to 9 is reset in turn, and after them the
		/// main traffic stream injection is reset.
		/// </summary>
		private void SendActionRestoreDefaults(ISetterArgs setterArgs)
		{
		    InterfaceLoader.TrafficStreamInjectionStreamInstance(ETrafficStreamIdentifier.TrafficStreamIdentifier1).RestoreDefaults();
            InterfaceLoader.TrafficStreamInjectionStreamInstance(ETrafficStreamIdentifier.TrafficStreamIdentifier2).RestoreDefaults();
            InterfaceLoader.TrafficStreamInjectionStreamInstance(ETrafficStreamIdentifier.TrafficStreamIdentifier3).RestoreDefaults();
            InterfaceLoader.TrafficStreamInjectionStreamInstance(ETrafficStreamIdentifier.TrafficStreamIdentifier4).RestoreDefaults();
            InterfaceLoader.TrafficStreamInjectionStreamInstance(ETrafficStreamIdentifier.TrafficStreamIdentifier5).RestoreDefaults();
            InterfaceLoader.TrafficStreamInjectionStreamInstance(ETrafficStreamIdentifier.TrafficStreamIdentifier6).RestoreDefaults();
            InterfaceLoader.TrafficStreamInjectionStreamInstance(ETrafficStreamIdentifier.TrafficStreamIdentifier7).RestoreDefaults();
            InterfaceLoader.TrafficStreamInjectionStreamInstance(ETrafficStreamIdentifier.TrafficStreamIdentifier8).RestoreDefaults();
            InterfaceLoader.TrafficStreamInjectionStreamInstance(ETrafficStreamIdentifier.TrafficStreamIdentifier9).RestoreDefaults();
			InterfaceLoader.TrafficStreamInjectionInstance.RestoreDefaults();
		}

		/// <summary>
		/// The chosen shaping mode is written to the live traffic stream injection; the available
		/// choices come from that interface's list.
		/// </summary>
		private void SetShapingMode(ISetterArgs setterArgs)
		{
			SetterArgs<ETrafficStreamShapingMode> setter = (SetterArgs<ETrafficStreamShapingMode>)setterArgs;
            InterfaceLoader.TrafficStreamInjectionInstance.ShapingMode = setter.Value;
		}

        /// <summary>
        /// The criteria are written to the receive-side interface, the same one the getter reads.
        /// </summary>
        private void SetThroughputCriteria(ISetterArgs setterArgs)
        {
            SetterArgs<ETrafficStreamThroughputCriteria> setter = (SetterArgs<ETrafficStreamThroughputCriteria>)setterArgs;

            InterfaceLoader.TrafficStreamInjectionRxInstance.ThroughputCriteria = setter.Value;
        }

        /// <summary>
        /// Turns the throughput verdict on or off through the expert mode criteria status for
        /// "FA-Throughput".
        /// </summary>
        private void SetThroughputPassFailVerdictStatus(ISetterArgs setterArgs)
        {
            SetterArgs<bool> setter = (SetterArgs<bool>)setterArgs;

            InterfaceLoader.ExpertModeInjectionInstance.SetCriteriaStatus("FA-Throughput", setter.Value);
        }

		private void SetJiterPackets(ISetterArgs setterArgs)
		{
            SetterArgs<ETrafficStreamJitterPacket> setter = (SetterArgs<ETrafficStreamJitterPacket>)setterArgs;
            InterfaceLoader.TrafficStreamInjectionInstance.JitterPacketType = setter.Value;
		}

		/// <summary>
		/// The duty cycle is passed through as an int, with no scaling.
		/// </summary>
		private void SetBurstDutyCycle(ISetterArgs setterArgs)
		{
			SetterArgs<int> setter = (SetterArgs<int>)setterArgs;
            InterfaceLoader.TrafficStreamInjectionInstance.BurstDutyCycle = setter.Value;
		}

		private void SetBurtTime(ISetterArgs setterArgs)
		{
            // La plaquette est en ms, dans le SUI le BurstDuration est en secondes
            SetterArgs<int> setter = (SetterArgs<int>)setterArgs;

            // A page value of 250 is written as 250.0 / 1000 = 0.25; the conversion to double
            // before dividing keeps the fraction that integer division would drop.
            InterfaceLoader.TrafficStreamInjectionInstance.BurstDuration = Convert.ToDouble(setter.Value) / 1000;
		}

		private void SetStepTime(ISetterArgs setterArgs)
		{
            // La plaquette est en ms, dans le SUI le rampstep est en secondes
            SetterArgs<int> setter = (SetterArgs<int>)setterArgs;

            // 1500 becomes 1.5 on the interface; the getter reverses this, so a round trip keeps
            // whole milliseconds.
            InterfaceLoader.TrafficStreamInjectionInstance.RampStepDuration = Convert.ToDouble(setter.Value) / 1000;
		}

		private void SetRampNbOfSteps(ISetterArgs setterArgs)
		{
            SetterArgs<int> setter = (SetterArgs<int>)setterArgs;
			// The step count is written unchanged, as an int.
			InterfaceLoader.TrafficStreamInjectionInstance.RampStepCount = setter.Value;
		}

		private void SetSequenceTrackingStatus(ISetterArgs setterArgs)
		{
			SetterArgs<bool> setter = (SetterArgs<bool>)setterArgs;
            // Sequence tracking is written to the stream controller injection, not to the traffic
            // stream injection.
            InterfaceLoader.StreamControllerInjectionInstance.SequenceTagStatus = setter.Value;
		}

        private void SetJitterStatus(ISetterArgs setterArgs)
        {
            SetterArgs<bool> setter = (SetterArgs<bool>)setterArgs;
            InterfaceLoader.TrafficStreamInjectionInstance.JitterStatus = setter.Value;
        }

        private void SetFrameTransmissionStatus(ISetterArgs setterArgs)
        {
            SetterArgs<bool> setter = (SetterArgs<bool>)setterArgs;
            // Frame transmission sets GenerationStatus, the member that the getter and the display
            // state read.
            InterfaceLoader.TrafficStreamInjectionInstance.GenerationStatus = setter.Value;
        }

        private void SetPayload(ISetterArgs setterArgs)
        {
            SetterArgs<int> setter = (SetterArgs<int>)setterArgs;

            // The repeated payload byte is written to the payload injection; its range comes from
            // that interface's member bounds.
            InterfaceLoader.TrafficStreamPayloadInjectionInstance.RepeatedByte = setter.Value;
        }

        /// <summary>
        /// Called by the bandwidth element with the unit and value the user entered. The write may
        /// be vetoed by a confirmation step.
        /// </summary>
        private void SetMaxTransmitRate(EBandwidthRate bandwidthRateUnit, double value)
        {
            bool setValue = true;

            // With no confirmation manager the write goes ahead without asking.
            if (m_maxTransmitRate.OperationConfirmationManager != null)
            {
                // This call "blocks" in a model thread, yet the Design view has no access to simulate asynchronous queries...
                setValue = m_maxTransmitRate.OperationConfirmationManager.GetConfirmation();
            }

            if (setValue)
            {
                // A COM failure from the instrument is converted by ComExceptionConverterService
                // and thrown again through Guard.Throw, so callers see the converted exception and
                // not the raw COMException.
                try
                {
                    InterfaceLoader.TrafficStreamInjectionInstance.SetMaximumRate(bandwidthRateUnit, value);
                }
                catch (System.Runtime.InteropServices.COMException comEx)
                {
                    Ralsanex.Kernos.Framework.Core.Guard.Throw(ComExceptionConverterService.Convert(comEx));
                }
            }
            else
            {
                // When the user declines, the instrument is left unchanged and OnModelChanged is
                // raised, so the view reads back the current rate and drops the rejected entry.
                OnModelChanged(EventArgs.Empty);
            }
        }                     

        private void SetFrameLossThreshold(ISetterArgs setterArgs)
        {
            SetterArgs<double> setter = (SetterArgs<double>)setterArgs;

            // Writes under the same member name the getter reads; the unit is set separately
            // through SetFrameLossPassFailVerdictUnit.
            InterfaceLoader.StreamControllerThresholdInjectionInstance.SetThresholdValue("FrameLossThresholdInjection", setter.Value);
        }

        private void SetOutOfSequenceThreshold(ISetterArgs setterArgs)
        {
            SetterArgs<double> setter = (SetterArgs<double>)setterArgs;

            InterfaceLoader.StreamControllerThresholdInjectionInstance.SetThresholdValue("OutOfSequenceThresholdInjection", setter.Value);
        }
                
        private void SetLatencyStatus(ISetterArgs setterArgs)
        {
            SetterArgs<bool> setter = (SetterArgs<bool>)setterArgs;

            // The latency flag is written to LatencyStatus, the member the getter reads, while
            // display state uses the "LatencyModeStatus" member.
            InterfaceLoader.TrafficStreamInjectionInstance.LatencyStatus = setter.Value;
        }
                
        private void SetJitterThreshold(ISetterArgs setterArgs)
        {
            SetterArgs<double> setter = (SetterArgs<double>)setterArgs;

            // Jitter and latency thresholds are written to the stream threshold injection, each
            // under its own member name.
            InterfaceLoader.StreamThresholdInjectionInstance.SetThresholdValue("JitterThresholdInjection", setter.Value);
        }

        private void SetLatencyThreshold(ISetterArgs setterArgs)
        {
            SetterArgs<double> setter = (SetterArgs<double>)setterArgs;

            InterfaceLoader.StreamThresholdInjectionInstance.SetThresholdValue("LatencyThresholdInjection", setter.Value);
        }
        
        private void SetJitterPassFailVerdictStatus(ISetterArgs setterArgs)
        {
            SetterArgs<bool> setter = (SetterArgs<bool>)setterArgs;

            // Uses the "Jitter" criteria key, matching GetJitterPassFailVerdictStatus.
            InterfaceLoader.ExpertModeInjectionInstance.SetCriteriaStatus("Jitter", setter.Value);
        }

        private void SetLatencyPassFailVerdictStatus(ISetterArgs setterArgs)
        {
            SetterArgs<bool> setter = (SetterArgs<bool>)setterArgs;

            // Uses "FA-Latency", the same key that provides the latency verdict's display state.
            InterfaceLoader.ExpertModeInjectionInstance.SetCriteriaStatus("FA-Latency", setter.Value);
        }

        /// <summary>
        /// One unit choice is written to both throughput thresholds, which keeps min and max in the
        /// same unit; the getter reads back only the min.
        /// </summary>
        private void SetThroughputPassFailVerdictUnit(ISetterArgs setterArgs)
        {
            SetterArgs<TrafficGenThresholdUnit> setter = (SetterArgs<TrafficGenThresholdUnit>)setterArgs;

            InterfaceLoader.StreamThresholdInjectionInstance.SetThresholdUnit("ThroughputThresholdInjectionMin", (global::Ralsanex.Protocol.Instrument.Interop.EThresholdUnit)(setter.Value));
            InterfaceLoader.StreamThresholdInjectionInstance.SetThresholdUnit("ThroughputThresholdInjectionMax", (global::Ralsanex.Protocol.Instrument.Interop.EThresholdUnit)(setter.Value));
        }

        private void SetFrameLossPassFailVerdictUnit(ISetterArgs setterArgs)
        {
            SetterArgs<TrafficGenThresholdUnit> setter = (SetterArgs<TrafficGenThresholdUnit>)setterArgs;

            // The numeric cast to EThresholdUnit mirrors the getter's cast. Once the instrument
            // notifies, the new unit also selects the frame loss formatter.
            InterfaceLoader.StreamControllerThresholdInjectionInstance.SetThresholdUnit("FrameLossThresholdInjection", (global::Ralsanex.Protocol.Instrument.Interop.EThresholdUnit)(setter.Value));
        }

        private void SetOutOfSequencePassFailVerdictUnit(ISetterArgs setterArgs)
        {
            SetterArgs<TrafficGenThresholdUnit> setter = (SetterArgs<TrafficGenThresholdUnit>)setterArgs;

            // Same unit write for the out-of-sequence threshold, which changes its formatter once
            // the instrument notifies.
            InterfaceLoader.StreamControllerThresholdInjectionInstance.SetThresholdUnit("OutOfSequenceThresholdInjection", (global::Ralsanex.Protocol.Instrument.Interop.EThresholdUnit)(setter.Value));
        }

        private void SetFrameLossPassFailVerdictStatus(ISetterArgs setterArgs)
        {
            SetterArgs<bool> setter = (SetterArgs<bool>)setterArgs;

            // Writes the frame loss criteria status under "FA-FrameLoss", the key its getter and
            // display state read.
            InterfaceLoader.ExpertModeInjectionInstance.SetCriteriaStatus("FA-FrameLoss", setter.Value);
        }

        private void SetOutOfSequencePassFailVerdictStatus(ISetterArgs setterArgs)
        {
            SetterArgs<bool> setter = (SetterArgs<bool>)setterArgs;

            // Writes the out-of-sequence criteria status under "OutOfSequence", the key its getter
            // and display state read.
            InterfaceLoader.ExpertModeInjectionInstance.SetCriteriaStatus("OutOfSequence", setter.Value);
        }
        #endregion Set Property Object From SUI Interfaces
    }
}
