using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.Stream.Presentation
{
    /// <summary>
    /// partial mutlistream page
    /// </summary>
    public partial class TrafficGenMultiStreamConfigPageModel : InstrumentPageModel<ITrafficGenStringLoader, ITrafficGenMultiStreamConfigInterfaceLoader>
    {
        #region Internal Functions

        private DisplayState GetLinkLocalModeStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            // Every getter fetches a fresh clone for the given stream, so consecutive reads can
            // see different snapshots. Member state names are matched by exact string and must
            // equal the property names on the clone.
            return (DisplayState)(GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberState("SourceLinkLocalAddressMode"));
        }

        private EIpv6LinkLocalAddressMode GetLinkLocalModeStreamSelectedValue(ETrafficStreamIdentifier streamIdentifier)
        {
            return GetTrafficStreamIpv6InjectionClone(streamIdentifier).SourceLinkLocalAddressMode;
        }

        private DisplayState GetGlobalModeStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            return (DisplayState)(GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberState("SourceGlobalAddressMode"));
        }

        private EIpv6GlobalAddressMode GetGlobalModeStreamSelectedValue(ETrafficStreamIdentifier streamIdentifier)
        {
            return GetTrafficStreamIpv6InjectionClone(streamIdentifier).SourceGlobalAddressMode;
        }

        private DisplayState GetInterfaceIDStatusStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            return (DisplayState)(GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberState("GlobalToLocalAddressCoupledStatus"));
        }

        private bool GetInterfaceIDStatusStream(ETrafficStreamIdentifier streamIdentifier)
        {
            return GetTrafficStreamIpv6InjectionClone(streamIdentifier).GlobalToLocalAddressCoupledStatus;
        }

        private DisplayState GetIpV6DefaultGatewayStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            return (DisplayState)(GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberState("DefaultGatewayAddress"));
        }

        private string GetIpV6DefaultGatewayStream(ETrafficStreamIdentifier streamIdentifier)
        {
            return GetTrafficStreamIpv6InjectionClone(streamIdentifier).DefaultGatewayAddress;
        }

        private string GetIpV6DefaultGatewayStreamMax(ETrafficStreamIdentifier streamIdentifier)
        {
            // A null bound casts to null, and a non-string bound throws InvalidCastException.
            return (string)GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberMaxValue("DefaultGatewayAddress");
        }

        private string GetIpV6DefaultGatewayStreamMin(ETrafficStreamIdentifier streamIdentifier)
        {
            return (string)GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberMinValue("DefaultGatewayAddress");
        }

        private int GetFlowLabelStream(ETrafficStreamIdentifier streamIdentifier)
        {
            return GetTrafficStreamIpv6InjectionClone(streamIdentifier).FlowLabel;
        }

        private DisplayState GetFlowLabelStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            return (DisplayState)(GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberState("FlowLabel"));
        }

        private int GetFlowLabelStreamMin(ETrafficStreamIdentifier streamIdentifier)
        {
            // A null bound converts to 0. A bound outside the Int32 range throws
            // OverflowException.
            return Convert.ToInt32(GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberMinValue("FlowLabel"));
        }

        private int GetFlowLabelStreamMax(ETrafficStreamIdentifier streamIdentifier)
        {
            return Convert.ToInt32(GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberMaxValue("FlowLabel"));
        }

        private int GetHopLimitStream(ETrafficStreamIdentifier streamIdentifier)
        {
            return GetTrafficStreamIpv6InjectionClone(streamIdentifier).HopLimit;
        }

        private DisplayState GetHopLimitStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            return (DisplayState)(GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberState("HopLimit"));
        }

        private int GetHopLimitStreamMin(ETrafficStreamIdentifier streamIdentifier)
        {
            return Convert.ToInt32(GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberMinValue("HopLimit"));
        }

        private int GetHopLimitStreamMax(ETrafficStreamIdentifier streamIdentifier)
        {
            return Convert.ToInt32(GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberMaxValue("HopLimit"));
        }

        private string GetDestinationIPV6AddressStream(ETrafficStreamIdentifier streamIdentifier)
        {
            return GetTrafficStreamIpv6InjectionClone(streamIdentifier).DestinationAddress;
        }

        private DisplayState GetDestinationIPV6AddressStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            return (DisplayState)(GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberState("DestinationAddress"));
        }

        private string GetDestinationIPV6AddressMinStream(ETrafficStreamIdentifier streamIdentifier)
        {
            return (string)GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberMinValue("DestinationAddress");
        }

        private string GetDestinationIPV6AddressMaxStream(ETrafficStreamIdentifier streamIdentifier)
        {
            return (string)GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberMaxValue("DestinationAddress");
        }

        private DisplayState GetDefaultGatewayAddressModeStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            return (DisplayState)(GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberState("DefaultGatewayAddressMode"));
        }

        private EIpv6DefaultGatewayAddressMode GetDefaultGatewayAddressModeStreamSelectedValue(ETrafficStreamIdentifier streamIdentifier)
        {
            return GetTrafficStreamIpv6InjectionClone(streamIdentifier).DefaultGatewayAddressMode;
        }

        private DisplayState GetLinkAddressStatusStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            // The address status comes from the per-stream transmit statistics clone, not the IPv6
            // injection clone. These values are observed state rather than settings.
            return (DisplayState)(GetTrafficStreamIpv6StatisticTxClone(streamIdentifier).GetMemberState("SourceLinkLocalAddressState"));
        }

        private EIpv6AddressState GetLinkAddressStatusStreamValue(ETrafficStreamIdentifier streamIdentifier)
        {
            return GetTrafficStreamIpv6StatisticTxClone(streamIdentifier).SourceLinkLocalAddressState;
        }

        private DisplayState GetGlobalAddressStatusStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            return (DisplayState)(GetTrafficStreamIpv6StatisticTxClone(streamIdentifier).GetMemberState("SourceGlobalAddressState"));
        }

        private EIpv6AddressState GetGlobalAddressStatusStreamValue(ETrafficStreamIdentifier streamIdentifier)
        {
            return GetTrafficStreamIpv6StatisticTxClone(streamIdentifier).SourceGlobalAddressState;
        }

        private DisplayState GetDefaultGatewayStatusStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            return (DisplayState)(GetTrafficStreamIpv6StatisticTxClone(streamIdentifier).GetMemberState("DefaultGatewayAddressState"));
        }

        /// <summary>
        /// The gateway status is a neighbor state (EIpv6NeighborState), unlike the address states,
        /// which use EIpv6AddressState.
        /// </summary>
        private EIpv6NeighborState GetDefaultGatewayStatusStreamValue(ETrafficStreamIdentifier streamIdentifier)
        {
            return GetTrafficStreamIpv6StatisticTxClone(streamIdentifier).DefaultGatewayAddressState;
        }

        private string GetSourceMacAddressStream(ETrafficStreamIdentifier streamIdentifier)
        {
            return GetTrafficStreamMacInjectionClone(streamIdentifier).SourceAddress;
        }

        private DisplayState GetSourceMacAddressStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            return (DisplayState)(GetTrafficStreamMacInjectionClone(streamIdentifier).GetMemberState("SourceAddress"));
        }

        #region PASS/FAIL

        private DisplayState GetFrameLossPassFailVerdictStatusDisplayState()
        {
            // The key carries the "FA-" prefix used by the expert mode criteria. "OutOfSequence"
            // below does not.
            return (DisplayState)(GetExpertModeInjectionClone().GetMemberState("FA-FrameLoss"));
        }

        private DisplayState GetOutOfSequencePassFailVerdictStatusDisplayState()
        {
            return (DisplayState)(GetExpertModeInjectionClone().GetMemberState("OutOfSequence"));
        }

        private DisplayState GetThresholdMaxDisplayState()
        {
            var loader = GetTrafficStreamThresholdInjectionClone();
            var val = loader.GetMemberState("ThroughputThresholdInjectionMax");
            return (DisplayState)(val);
        }

        private DisplayState GetThresholdMinDisplayState()
        {
            var loader = GetTrafficStreamThresholdInjectionClone();
            var val = loader.GetMemberState("ThroughputThresholdInjectionMin");
            return (DisplayState)(val);
        }

        private double GetThresholdMax()
        {
            return Convert.ToDouble(GetTrafficStreamThresholdInjectionClone().GetThresholdValue("ThroughputThresholdInjectionMax"));
        }

        private double GetThresholdMaxMaximumValue()
        {
            return Convert.ToDouble(GetTrafficStreamThresholdInjectionClone().GetMemberMaxValue(
                                        "ThroughputThresholdInjectionMax"));
        }

        private double GetThresholdMaxMinimumValue()
        {
            return Convert.ToDouble(GetTrafficStreamThresholdInjectionClone().GetMemberMinValue(
                                        "ThroughputThresholdInjectionMax"));
        }

        private double GetThresholdMin()
        {
            return Convert.ToDouble(GetTrafficStreamThresholdInjectionClone().GetThresholdValue("ThroughputThresholdInjectionMin"));
        }

        private double GetThresholdMinMaximumValue()
        {
            return Convert.ToDouble(GetTrafficStreamThresholdInjectionClone().GetMemberMaxValue(
                                        "ThroughputThresholdInjectionMin"));
        }

        private double GetThresholdMinMinimumValue()
        {
            return Convert.ToDouble(GetTrafficStreamThresholdInjectionClone().GetMemberMinValue(
                                        "ThroughputThresholdInjectionMin"));
        }

        private DisplayState GetShapingModeDisplayState()
        {
            var loader = GetTrafficStreamInjectionMainClone();
            var val = loader.GetMemberState("ShapingMode");
            return (DisplayState)(val);
        }

        private ETrafficStreamShapingMode GetShapingMode()
        {
            return GetTrafficStreamInjectionMainClone().ShapingMode;
        }

        private DisplayState GetThroughputPassFailVerdictStatusDisplayState()
        {
            return (DisplayState)(GetExpertModeInjectionClone().GetMemberState("FA-Throughput"));
        }

        private DisplayState GetThroughputCriteriaDisplayState()
        {
            // This returns the same state as GetThroughputPassFailVerdictStatusDisplayState, so
            // the criteria selector is shown only when the throughput verdict is.
            var loader = GetExpertModeInjectionClone();
            var val = loader.GetMemberState("FA-Throughput");
            return (DisplayState)(val);
        }

        private ETrafficStreamThroughputCriteria GetThroughputCriteria()
        {
            // The criteria value comes from the receive-side injection clone, while its display
            // state is taken from the expert mode "FA-Throughput" criterion.
            return GetTrafficStreamInjectionRxClone().ThroughputCriteria;
        }

        private bool GetThroughputPassFailVerdictStatusCriteria()
        {
            // The expert mode criteria keys are matched by exact string. Throughput, frame loss
            // and latency carry an "FA-" prefix, but "Jitter" and "OutOfSequence" do not.
            return GetExpertModeInjectionClone().GetCriteriaStatus("FA-Throughput");
        }

        private DisplayState GetJitterPacketsDisplayState()
        {
            var loader = GetTrafficStreamInjectionMainClone();
            var val = loader.GetMemberState("JitterPacketType");
            return (DisplayState)(val);
        }

        private ETrafficStreamJitterPacket GetJitterPackets()
        {
            return GetTrafficStreamInjectionMainClone().JitterPacketType;
        }

        private int GetBurstDutyCycle()
        {
            // BurstDutyCycle is passed through Convert.ToInt32, so a fractional cycle is rounded
            // half to even: 50.5 gives 50 and 51.5 gives 52.
            return Convert.ToInt32(GetTrafficStreamInjectionMainClone().BurstDutyCycle);
        }

        private int GetBurstDutyCycleMax()
        {
            return Convert.ToInt32(GetTrafficStreamInjectionMainClone().GetMemberMaxValue("BurstDutyCycle"));
        }

        private int GetBurstDutyCycleMin()
        {
            return Convert.ToInt32(GetTrafficStreamInjectionMainClone().GetMemberMinValue("BurstDutyCycle"));
        }

        private DisplayState GetBurstDutyCycleDisplayState()
        {
            return (DisplayState)(GetTrafficStreamInjectionMainClone().GetMemberState("BurstDutyCycle"));
        }

        private DisplayState GetBurstTimeDisplayState()
        {
            return (DisplayState)(GetTrafficStreamInjectionMainClone().GetMemberState("BurstDuration"));
        }

        private int GetBurstTime()
        {
            // The duration is scaled by 1000 and rounded to an int for the control, so 0.25
            // becomes 250. Convert.ToInt32(double) rounds half to even, so 0.0125 gives 12, not
            // 13. A null duration converts to 0, and a product beyond the Int32 range throws
            // OverflowException.
            return Convert.ToInt32(Convert.ToDouble(GetTrafficStreamInjectionMainClone().BurstDuration) * 1000);
        }

        private int GetBurstTimeMax()
        {
            // The bound is scaled by 1000 exactly like GetBurstTime, so value and range share one
            // unit. A max of 1.5 becomes 1500.
            return Convert.ToInt32(Convert.ToDouble(GetTrafficStreamInjectionMainClone().GetMemberMaxValue("BurstDuration")) * 1000);
        }

        private int GetBurstTimeMin()
        {
            // The bound is scaled by 1000 exactly like GetBurstTime. A min of 0.001 becomes 1, and
            // anything below 0.0005 rounds to 0.
            return Convert.ToInt32(Convert.ToDouble(GetTrafficStreamInjectionMainClone().GetMemberMinValue("BurstDuration")) * 1000);
        }

        private DisplayState GetStepTimeDisplayState()
        {
            return (DisplayState)(GetTrafficStreamInjectionMainClone().GetMemberState("RampStepDuration"));
        }

        private int GetStepTime()
        {
            // The ramp step duration is scaled by 1000 the same way as the burst duration, so 2.5
            // becomes 2500. Half-way products round to even, and null becomes 0.
            return Convert.ToInt32(Convert.ToDouble(GetTrafficStreamInjectionMainClone().RampStepDuration) * 1000);
        }

        private int GetStepTimeMax()
        {
            // This is scaled by 1000 like GetStepTime, so the upper bound is in the same unit as
            // the value.
            return Convert.ToInt32(Convert.ToDouble(GetTrafficStreamInjectionMainClone().GetMemberMaxValue("RampStepDuration")) * 1000);
        }

        private int GetStepTimeMin()
        {
            // This is scaled by 1000 like GetStepTime, so the lower bound is in the same unit as
            // the value.
            return Convert.ToInt32(Convert.ToDouble(GetTrafficStreamInjectionMainClone().GetMemberMinValue("RampStepDuration")) * 1000);
        }

        private DisplayState GetSequenceTrackingStatusDisplayState()
        {
            // Sequence tracking is a controller-wide setting, so it takes no stream identifier.
            return (DisplayState)(GetStreamControllerInjectionClone().GetMemberState("SequenceTagStatus"));
        }

        private bool GetSequenceTrackingStatus()
        {
            return GetStreamControllerInjectionClone().SequenceTagStatus;
        }

        private int GetRampNbOfSteps()
        {
            return GetTrafficStreamInjectionMainClone().RampStepCount;
        }

        private DisplayState GetRampNbOfStepsDisplayState()
        {
            return (DisplayState)(GetTrafficStreamInjectionMainClone().GetMemberState("RampStepCount"));
        }

        private int GetRampNbOfStepsMin()
        {
            return Convert.ToInt32(GetTrafficStreamInjectionMainClone().GetMemberMinValue("RampStepCount"));
        }

        private int GetRampNbOfStepsMax()
        {
            return Convert.ToInt32(GetTrafficStreamInjectionMainClone().GetMemberMaxValue("RampStepCount"));
        }

        /// <summary>
        /// The Jitter Enable status display state
        /// </summary>
        /// <returns>The Jitter Enable status display state</returns>
        private DisplayState GetJitterStatusDisplayState()
        {
            return (DisplayState)(GetTrafficStreamInjectionMainClone().GetMemberState("JitterStatus"));
        }

        /// <summary>
        /// The Jitter Enable status
        /// </summary>
        /// <returns>The Jitter Enable status</returns>
        private bool GetJitterStatusStatus()
        {
            return GetTrafficStreamInjectionMainClone().JitterStatus;
        }

        /// <summary>
        /// Retrieve the frame transmission status display state
        /// </summary>
        /// <param name="streamIdentifier">The Stream</param>
        /// <returns>The Frame Transmission status display state</returns>
        private DisplayState GetFrameTransmissionStatusDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            // The member name is "GenerationStatus", while the method is named for frame
            // transmission.
            return (DisplayState)(GetTrafficStreamInjectionClone(streamIdentifier).GetMemberState("GenerationStatus"));
        }

        /// <summary>
        /// Retrieve the frame transmission status
        /// </summary>
        /// <param name="streamIdentifier">The Stream</param>
        /// <returns>The Frame Transmission status</returns>
        private bool GetFrameTransmissionStatus(ETrafficStreamIdentifier streamIdentifier)
        {
            return GetTrafficStreamInjectionClone(streamIdentifier).GenerationStatus;
        }

        /// <summary>
        /// Retrieve the payload value in stream
        /// </summary>
        /// <param name="streamIdentifier">The Stream</param>
        /// <returns>The Payload value</returns>
        private int GetPayload(ETrafficStreamIdentifier streamIdentifier)
        {
            // The payload is a single repeated byte value, exposed as an int for the numeric
            // control.
            return GetTrafficStreamPayloadInjectionClone(streamIdentifier).RepeatedByte;
        }

        /// <summary>
        /// Retrieve the Payload display state
        /// </summary>
        /// <param name="streamIdentifier">The Stream</param>
        /// <returns>The Payload display state</returns>
        private DisplayState GetPayloadDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            return (DisplayState)(GetTrafficStreamPayloadInjectionClone(streamIdentifier).GetMemberState("RepeatedByte"));
        }

        /// <summary>
        /// Retrieve the Payload minimal value
        /// </summary>
        /// <param name="streamIdentifier">The Stream</param>
        /// <returns>The Payload Minimum value</returns>
        private int GetPayloadMin(ETrafficStreamIdentifier streamIdentifier)
        {
            return Convert.ToInt32(GetTrafficStreamPayloadInjectionClone(streamIdentifier).GetMemberMinValue("RepeatedByte"));
        }


        /// <summary>
        /// Retrieve the Payload maximum value
        /// </summary>
        /// <param name="streamIdentifier">The Stream</param>
        /// <returns>The Payload Maximum value</returns>
        private int GetPayloadMax(ETrafficStreamIdentifier streamIdentifier)
        {
            return Convert.ToInt32(GetTrafficStreamPayloadInjectionClone(streamIdentifier).GetMemberMaxValue("RepeatedByte"));
        }

        /// <summary>
        /// The Maximum Transmit Rate max value
        /// </summary>
        /// <returns>The Maximum Transmit Rate max value</returns>
        private IBandwidthRate GetMaxTransmitRateMax()
        {
            // The bound comes back as object and is cast to IBandwidthRate. A null bound stays
            // null, and any other type throws InvalidCastException.
            return (IBandwidthRate)GetTrafficStreamInjectionMainClone().GetMemberMaxValue("MaximumRate");
        }

        /// <summary>
        /// The maximum Transmit Rate min value
        /// </summary>
        /// <returns>The Maximum Transmit Rate min value</returns>
        private IBandwidthRate GetMaxTransmitRateMin()
        {
            return (IBandwidthRate)GetTrafficStreamInjectionMainClone().GetMemberMinValue("MaximumRate");
        }

        /// <summary>
        /// The Maximum Transmit Rate display state
        /// </summary>
        /// <returns>The Maximum Transmit Rate display state</returns>
        private DisplayState GetMaxTransmitRateDisplayState()
        {
            var loader = GetTrafficStreamInjectionMainClone();
            var val = loader.GetMemberState("MaximumRate");
            return (DisplayState)(val);
        }

        /// <summary>
        /// The Maximum Transmit Rate value
        /// </summary>
        /// <returns>The Maximum Transmit Rate value</returns>
        private IBandwidthRate GetMaxTransmitRate()
        {
            // The value is read through GetMaximumRate(), while the range and state use the
            // "MaximumRate" member name.
            return GetTrafficStreamInjectionMainClone().GetMaximumRate();
        }


        /// <summary>
        /// The Total Transmit Rate display state
        /// </summary>
        /// <returns>The Total Transmit Rate display state</returns>
        private DisplayState GetTotalTransmitRateDisplayState()
        {
            var loader = GetStreamControllerStatisticsTxClone();
            var val = loader.GetMemberState("TotalEnabledBandwidth");
            return (DisplayState)(val);
        }

        /// <summary>
        /// The Total Transmit Rate
        /// </summary>
        /// <returns>The Total Transmit Rate</returns>
        private IBandwidthRate GetTotalTransmitRate()
        {
            // This is the bandwidth summed over enabled streams, taken from controller transmit
            // statistics rather than from any single stream.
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
        /// The Latency Status display state
        /// </summary>
        /// <returns>The Latency Status display state</returns>
        private DisplayState GetLatencyStatusDisplayState()
        {
            // The display state is looked up under "LatencyModeStatus", while the value comes from
            // the LatencyStatus property. The two names differ and must each match the loader.
            return (DisplayState)(GetTrafficStreamInjectionMainClone().GetMemberState("LatencyModeStatus"));
        }

        /// <summary>
        /// The Latency Status
        /// </summary>
        /// <returns>The Latency Status</returns>
        private bool GetLatencyStatusStatus()
        {
            return GetTrafficStreamInjectionMainClone().LatencyStatus;
        }


        /// <summary>
        /// Retrieve the Transmit Rate Max value
        /// </summary>
        /// <param name="streamIdentifier">The Stream</param>
        /// <returns>The Transmit Rate Max value</returns>
        private IBandwidthRate GetTransmitRateMax(ETrafficStreamIdentifier streamIdentifier)
        {
            // This is the same Main/shaping-mode branch as GetTransmitRate. Changing it here alone
            // would pair an AverageRate value with a MaximumRate range.
            if (streamIdentifier == ETrafficStreamIdentifier.TrafficStreamIdentifier1)
            {
                if (GetShapingMode() != ETrafficStreamShapingMode.TrafficStreamShapingModeWindowBasedApplication)
                {
                    return (IBandwidthRate)GetTrafficStreamStatisticsTxClone().GetMemberMaxValue("AverageRate");
                }
            }

            return (IBandwidthRate)GetTrafficStreamInjectionClone(streamIdentifier).GetMemberMaxValue("MaximumRate");
        }

        /// <summary>
        /// Retrieve the Transmit Rate Min value
        /// </summary>
        /// <param name="streamIdentifier">The Stream</param>
        /// <returns>The Transmit Rate Min value</returns>
        private IBandwidthRate GetTransmitRateMin(ETrafficStreamIdentifier streamIdentifier)
        {
            // This is the same Main/shaping-mode branch as GetTransmitRate, so the lower bound
            // matches the member the value is read from.
            if (streamIdentifier == ETrafficStreamIdentifier.TrafficStreamIdentifier1)
            {
                if (GetShapingMode() != ETrafficStreamShapingMode.TrafficStreamShapingModeWindowBasedApplication)
                {
                    return (IBandwidthRate)GetTrafficStreamStatisticsTxClone().GetMemberMinValue("AverageRate");
                }
            }

            return (IBandwidthRate)GetTrafficStreamInjectionClone(streamIdentifier).GetMemberMinValue("MaximumRate");
        }

        /// <summary>
        /// Retrieve the Transmit Rate display state
        /// </summary>
        /// <param name="streamIdentifier">The Stream</param>
        /// <returns>The Transmit Rate display state</returns>
        private DisplayState GetTransmitRateDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            // Keep this test identical in GetTransmitRate, GetTransmitRateMin, GetTransmitRateMax
            // and here. The value, its range and its display state must all come from the same
            // member. For the Main stream in any shaping mode other than WindowBasedApplication,
            // that member is the transmit statistics' AverageRate. For every other stream, and for
            // Main in WindowBasedApplication mode, it is the stream injection's MaximumRate.
            if (streamIdentifier == ETrafficStreamIdentifier.TrafficStreamIdentifier1)
            {
                if (GetShapingMode() != ETrafficStreamShapingMode.TrafficStreamShapingModeWindowBasedApplication)
                {
                    var loaderTx = GetTrafficStreamStatisticsTxClone();
                    var valTx = loaderTx.GetMemberState("AverageRate");
                    return (DisplayState)(valTx);
                }
            }

            var loader = GetTrafficStreamInjectionClone(streamIdentifier);
            var val = loader.GetMemberState("MaximumRate");
            return (DisplayState)(val);
        }

        /// <summary>
        /// Retrieve the Transmit Rate
        /// </summary>
        /// <param name="streamIdentifier">The Stream</param>
        /// <returns>The Transmit Rate</returns>
        private IBandwidthRate GetTransmitRate(ETrafficStreamIdentifier streamIdentifier)
        {
            // For the Main stream outside WindowBasedApplication mode, this shows the measured
            // average rate from the transmit statistics rather than the configured rate. The same
            // branch in the Min, Max and display-state getters keeps the range and editability
            // consistent with this value.
            if (streamIdentifier == ETrafficStreamIdentifier.TrafficStreamIdentifier1)
            {
                if (GetShapingMode() != ETrafficStreamShapingMode.TrafficStreamShapingModeWindowBasedApplication)
                {
                    return GetTrafficStreamStatisticsTxClone().AverageRate;
                }
            }

            // Every stream other than Main, and Main in WindowBasedApplication mode, reads the
            // configured rate through GetMaximumRate() rather than a "MaximumRate" member lookup.
            // Its range and state still come from the "MaximumRate" member.
            return GetTrafficStreamInjectionClone(streamIdentifier).GetMaximumRate();
        }

        /// <summary>
        /// Retrieve the Jitter Threshold value
        /// </summary>
        /// <returns>The Jitter Threshold value</returns>
        private double GetJitterThreshold()
        {
            return GetTrafficStreamThresholdInjectionClone().GetThresholdValue("JitterThresholdInjection");
        }

        /// <summary>
        /// Retrieve the Jitter minimal threshold value
        /// </summary>
        /// <returns>The Jitter minimal threshold value</returns>
        private double GetJitterThresholdMin()
        {
            return (double)GetTrafficStreamThresholdInjectionClone().GetMemberMinValue("JitterThresholdInjection");
        }

        /// <summary>
        /// Retrieve the Jitter maximum threshold value
        /// </summary>
        /// <returns>The Jitter maximum threshold value</returns>
        private double GetJitterThresholdMax()
        {
            // This is an unboxing cast, so the boxed max must be exactly a double.
            return (double)GetTrafficStreamThresholdInjectionClone().GetMemberMaxValue("JitterThresholdInjection");
        }

        private DisplayState GetJitterThresholdDisplayState()
        {
            return (DisplayState)(GetTrafficStreamThresholdInjectionClone().GetMemberState("JitterThresholdInjection"));
        }

        /// <summary>
        /// Retrieve the Latency Threshold value
        /// </summary>
        /// <returns>The Latency Threshold value</returns>
        private double GetLatencyThreshold()
        {
            return GetTrafficStreamThresholdInjectionClone().GetThresholdValue("LatencyThresholdInjection");
        }

        /// <summary>
        /// Retrieve the Latency minimal threshold value
        /// </summary>
        /// <returns>The Latency minimal threshold value</returns>
        private double GetLatencyThresholdMin()
        {
            // This is an unboxing cast, so the boxed min must be exactly a double.
            return (double)GetTrafficStreamThresholdInjectionClone().GetMemberMinValue("LatencyThresholdInjection");
        }

        /// <summary>
        /// Retrieve the Latency maximum threshold value
        /// </summary>
        /// <returns>The Latency maximum threshold value</returns>
        private double GetLatencyThresholdMax()
        {
            // This is an unboxing cast, so the boxed max must be exactly a double.
            return (double)GetTrafficStreamThresholdInjectionClone().GetMemberMaxValue("LatencyThresholdInjection");
        }
        private DisplayState GetLatencyThresholdDisplayState()
        {
            return (DisplayState)(GetTrafficStreamThresholdInjectionClone().GetMemberState("LatencyThresholdInjection"));
        }
        /// <summary>
        /// Retrieve the Frame Loss threshold value display state
        /// </summary>
        /// <returns>The Frame Loss threshold value display state</returns>
        private DisplayState GetFrameLossThresholdDisplayState()
        {
            return (DisplayState)(GetStreamControllerThresholdInjectionClone().GetMemberState("FrameLossThresholdInjection"));
        }

        /// <summary>
        /// Retrieve the Frame Loss threshold value
        /// </summary>
        /// <returns>The Frame Loss threshold value</returns>
        private double GetFrameLossThreshold()
        {
            return GetStreamControllerThresholdInjectionClone().GetThresholdValue("FrameLossThresholdInjection");
        }

        /// <summary>
        /// Retrieve the Frame Loss threshold minimal value
        /// </summary>
        /// <returns>The Frame Loss threshold minimal value</returns>
        private double GetFrameLossThresholdMin()
        {
            // This is an unboxing cast, so the boxed min must be exactly a double.
            return (double)GetStreamControllerThresholdInjectionClone().GetMemberMinValue("FrameLossThresholdInjection");
        }

        /// <summary>
        /// Retrieve the Frame Loss threshold maximum value
        /// </summary>
        /// <returns>The Frame Loss threshold maximum value</returns>
        private double GetFrameLossThresholdMax()
        {
            // This is an unboxing cast, so the boxed max must be exactly a double.
            return (double)GetStreamControllerThresholdInjectionClone().GetMemberMaxValue("FrameLossThresholdInjection");
        }

        /// <summary>
        /// Retrieve the Out of Sequence threshold value display state
        /// </summary>
        /// <returns>The Out of Sequence threshold value display state</returns>
        private DisplayState GetOutOfSequenceThresholdDisplayState()
        {
            return (DisplayState)(GetStreamControllerThresholdInjectionClone().GetMemberState("OutOfSequenceThresholdInjection"));
        }

        /// <summary>
        /// Retrieve the Out of Sequence threshold value
        /// </summary>
        /// <returns>The Out of Sequence threshold value</returns>
        private double GetOutOfSequenceThreshold()
        {
            return GetStreamControllerThresholdInjectionClone().GetThresholdValue("OutOfSequenceThresholdInjection");
        }

        /// <summary>
        /// Retrieve the Out of Sequence threshold minimal value
        /// </summary>
        /// <returns>The Out of Sequence threshold minimal value</returns>
        private double GetOutOfSequenceThresholdMin()
        {
            // This is an unboxing cast, so the boxed min must be exactly a double.
            return (double)GetStreamControllerThresholdInjectionClone().GetMemberMinValue("OutOfSequenceThresholdInjection");
        }

        /// <summary>
        /// Retrieve the Out of Sequence threshold maximum value
        /// </summary>
        /// <returns>The Out of Sequence threshold maximum value</returns>
        private double GetOutOfSequenceThresholdMax()
        {
            // This is an unboxing cast, so the boxed max must be exactly a double.
            return (double)GetStreamControllerThresholdInjectionClone().GetMemberMaxValue("OutOfSequenceThresholdInjection");
        }


        /// <summary>
        /// The Jitter Status
        /// </summary>
        /// <returns>The Jitter Status</returns>
        private bool GetJitterPassFailVerdictStatus()
        {
            // The key is "Jitter" with no "FA-" prefix, unlike the throughput, frame loss and
            // latency criteria.
            return GetExpertModeInjectionClone().GetCriteriaStatus("Jitter");
        }

        /// <summary>
        /// The Jitter Status display state
        /// </summary>
        /// <returns>The Jitter Status display state</returns>
        private DisplayState GetJitterPassFailVerdictStatusDisplayState()
        {
            return (DisplayState)(GetExpertModeInjectionClone().GetMemberState("Jitter"));
        }

        /// <summary>
        /// The Latency Status
        /// </summary>
        /// <returns>The Latency Status</returns>
        private bool GetLatencyPassFailVerdictStatus()
        {
            return GetExpertModeInjectionClone().GetCriteriaStatus("FA-Latency");
        }

        /// <summary>
        /// The Latency Status display state
        /// </summary>
        /// <returns>The Latency Status display state</returns>
        private DisplayState GetLatencyPassFailVerdictStatusDisplayState()
        {
            return (DisplayState)(GetExpertModeInjectionClone().GetMemberState("FA-Latency"));
        }

        /// <summary>
        /// The Frame Loss threshold unit
        /// </summary>
        /// <returns>The Frame Loss threshold unit</returns>
        private TrafficGenThresholdUnit GetFrameLossPassFailVerdictUnit()
        {
            return (global::Ralsanex.Protocol.Stream.Presentation.TrafficGenThresholdUnit)(GetStreamControllerThresholdInjectionClone().GetThresholdUnit("FrameLossThresholdInjection"));
        }

        /// <summary>
        /// The Frame Loss threshold unit displat state
        /// </summary>
        /// <returns>The Frame Loss threshold unit display state</returns>
        private DisplayState GetFrameLossPassFailVerdictUnitDisplayState()
        {
            // The unit's visibility follows the frame loss pass/fail criterion, not the threshold
            // member.
            return (DisplayState)(GetExpertModeInjectionClone().GetMemberState("FA-FrameLoss"));
        }

        /// <summary>
        /// The Out of Sequence threshold unit
        /// </summary>
        /// <returns>The Out of Sequence threshold unit</returns>
        private TrafficGenThresholdUnit GetOutOfSequencePassFailVerdictUnit()
        {
            return (global::Ralsanex.Protocol.Stream.Presentation.TrafficGenThresholdUnit)(GetStreamControllerThresholdInjectionClone().GetThresholdUnit("OutOfSequenceThresholdInjection"));
        }

        /// <summary>
        /// The Out of Sequence threshold unit display state
        /// </summary>
        /// <returns>The Out of Sequence threshold unit display state</returns>
        private DisplayState GetOutOfSequencePassFailVerdictUnitDisplayState()
        {
            // The unit's visibility follows the out-of-sequence criterion, not the threshold
            // member.
            return (DisplayState)(GetExpertModeInjectionClone().GetMemberState("OutOfSequence"));
        }

        /// <summary>
        /// The Throughput threshold unit
        /// </summary>
        /// <returns>The Throughput threshold unit</returns>
        private TrafficGenThresholdUnit GetThroughputPassFailVerdictUnit()
        {
            // Throughput has two thresholds, but the unit shown is the one of the "Min" threshold.
            // The Max threshold is assumed to share it.
            return (global::Ralsanex.Protocol.Stream.Presentation.TrafficGenThresholdUnit)(GetTrafficStreamThresholdInjectionClone().GetThresholdUnit("ThroughputThresholdInjectionMin"));
        }

        /// <summary>
        /// The Throughput threshold unit display state
        /// </summary>
        /// <returns>The Throughput threshold unit display state</returns>
        private DisplayState GetThroughputPassFailVerdictUnitDisplayState()
        {
            // The unit's visibility follows the throughput pass/fail criterion ("FA-Throughput"),
            // not the threshold member itself.
            return (DisplayState)(GetExpertModeInjectionClone().GetMemberState("FA-Throughput"));
        }

        /// <summary>
        /// The Frame Loss threshold status
        /// </summary>
        /// <returns>The Frame Loss threshold status</returns>
        private bool GetFrameLossPassFailVerdictStatus()
        {
            return GetExpertModeInjectionClone().GetCriteriaStatus("FA-FrameLoss");
        }


        /// <summary>
        /// The Out of Sequence threshold status
        /// </summary>
        /// <returns>The Out of Sequence threshold status</returns>
        private bool GetOutOfSequencePassFailVerdictStatus()
        {
            // The key is "OutOfSequence" with no "FA-" prefix.
            return GetExpertModeInjectionClone().GetCriteriaStatus("OutOfSequence");
        }

        /// <summary>
        /// Retrieve the IpV6 Prefix Mask display state in stream
        /// </summary>
        /// <param name="streamIdentifier">The Stream</param>
        /// <returns>The Ip V6 Prefix Mask display state</returns>
        private DisplayState GetIpV6PrefixMaskDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            var loader = GetTrafficStreamIpv6InjectionClone(streamIdentifier);
            var val = loader.GetMemberState("SourceGlobalPrefixMask");
            return (DisplayState)(val);
        }

        /// <summary>
        /// Retrieve the IpV6 Prefix Mask max value in stream
        /// </summary>
        /// <param name="streamIdentifier">The Stream</param>
        /// <returns>The Ip V6 Prefix Mask max value</returns>
        private string GetIpV6PrefixMaskMax(ETrafficStreamIdentifier streamIdentifier)
        {
            var loader = GetTrafficStreamIpv6InjectionClone(streamIdentifier);
            var val = loader.GetMemberMaxValue("SourceGlobalPrefixMask");
            // The prefix mask bounds are strings, like the address bounds. A null result stays
            // null.
            return (string)val;
        }

        private string GetIpV6PrefixMaskMin(ETrafficStreamIdentifier streamIdentifier)
        {
            var loader = GetTrafficStreamIpv6InjectionClone(streamIdentifier);
            var val = loader.GetMemberMinValue("SourceGlobalPrefixMask");
            return (string)val;
        }

        /// <summary>
        /// Retrieve the IpV6 Prefix Mask in stream
        /// </summary>
        /// <param name="streamIdentifier">The Stream</param>
        /// <returns>The Ip V6 Prefix Mask</returns>
        private string GetIpV6PrefixMask(ETrafficStreamIdentifier streamIdentifier)
        {
            var loader = GetTrafficStreamIpv6InjectionClone(streamIdentifier);
            return loader.SourceGlobalPrefixMask;
        }

        #endregion

        #endregion

    }
}
