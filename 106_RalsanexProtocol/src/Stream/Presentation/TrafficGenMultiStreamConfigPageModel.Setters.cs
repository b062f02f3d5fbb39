/*
 * Holds the getters and setter callbacks this page model uses to read and write traffic-generator
 * settings on instrument objects reached through InterfaceLoader. Each setter receives an
 * ISetterArgs and casts it to a typed form. SetterArgs<T> carries one value, and those setters
 * target shared objects such as the main stream, the threshold, controller and expert-mode
 * instances. MultiStreamSetterArgs<T> also carries a StreamIdentifier, and those setters pick that
 * stream's MAC, IPv4, IPv6, UDP, payload or generic injection object before assigning. The two
 * transmit-rate writers first ask the confirmation manager held by m_maxTransmitRate, refresh the
 * model when the user declines, and rethrow COM failures in converted form.
 */
using System;
using System.Runtime.InteropServices;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Design.Presentation;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;
using VlanPriority = Ralsanex.Protocol.Design.Presentation.SuiConversion.VlanPriority;

namespace Ralsanex.Protocol.Stream.Presentation
{
	public partial class TrafficGenMultiStreamConfigPageModel : InstrumentPageModel<ITrafficGenStringLoader,
	                                                                       ITrafficGenMultiStreamConfigInterfaceLoader>
	{
		#region Addressing

		/// <summary>
		/// Reads the IPv6 source link-local address's display state by member name from the
		/// stream's IPv6 injection object. The name string must match the property that
		/// GetIpV6LinkAddress reads, or the state belongs to another member.
		/// </summary>
		private DisplayState GetIpV6LinkAddressDisplayState(ETrafficStreamIdentifier streamIdentifier)
		{
			DisplayState ipV6LinkAddressDisplayState =
				(DisplayState)(GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberState("SourceLinkLocalAddress"));

			return ipV6LinkAddressDisplayState;
		}

		/// <summary>
		/// Reads the upper bound the IPv6 object reports for the link-local address, cast to
		/// string. A non-string result makes the cast throw InvalidCastException.
		/// </summary>
		private string GetIpV6LinkAddressMax(ETrafficStreamIdentifier streamIdentifier)
		{
			return (string)GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberMaxValue("SourceLinkLocalAddress");
		}

		private string GetIpV6LinkAddressMin(ETrafficStreamIdentifier streamIdentifier)
		{
			return (string)GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberMinValue("SourceLinkLocalAddress");
		}

		/// <summary>
		/// Returns the link-local address text itself, from the same per-stream IPv6 object whose
		/// state and bounds the three getters above query by name.
		/// </summary>
		private string GetIpV6LinkAddress(ETrafficStreamIdentifier streamIdentifier)
		{
			return GetTrafficStreamIpv6InjectionClone(streamIdentifier).SourceLinkLocalAddress;
		}

		/// <summary>
		/// Display state of the link-local address status. It comes from the stream's transmit-side
		/// IPv6 statistics object, not from the injection object that holds the configured address.
		/// </summary>
		private DisplayState GetLinkAddressStatusDisplayState(ETrafficStreamIdentifier streamIdentifier)
		{
			return (DisplayState)(GetTrafficStreamIpv6StatisticTxClone(streamIdentifier).GetMemberState("SourceLinkLocalAddressState"));
		}

		/// <summary>
		/// Current link-local address state as an EIpv6AddressState, read from the same statistics
		/// object as its display state.
		/// </summary>
		private EIpv6AddressState GetLinkAddressStatusValue(ETrafficStreamIdentifier streamIdentifier)
		{
			return GetTrafficStreamIpv6StatisticTxClone(streamIdentifier).SourceLinkLocalAddressState;
		}

		/// <summary>
		/// Global-address counterpart of the link-local status pair. The display state and the
		/// value both come from the per-stream transmit statistics object.
		/// </summary>
		private DisplayState GetGlobalAddressStatusDisplayState(ETrafficStreamIdentifier streamIdentifier)
		{
			return (DisplayState)(GetTrafficStreamIpv6StatisticTxClone(streamIdentifier).GetMemberState("SourceGlobalAddressState"));
		}

		private EIpv6AddressState GetGlobalAddressStatusValue(ETrafficStreamIdentifier streamIdentifier)
		{
			return GetTrafficStreamIpv6StatisticTxClone(streamIdentifier).SourceGlobalAddressState;
		}

		/// <summary>
		/// Default gateway status is typed as EIpv6NeighborState, unlike the two address states
		/// above, which use EIpv6AddressState.
		/// </summary>
		private DisplayState GetDefaultGatewayStatusDisplayState(ETrafficStreamIdentifier streamIdentifier)
		{
			return (DisplayState)(GetTrafficStreamIpv6StatisticTxClone(streamIdentifier).GetMemberState("DefaultGatewayAddressState"));
		}

		private EIpv6NeighborState GetDefaultGatewayStatusValue(ETrafficStreamIdentifier streamIdentifier)
		{
			return GetTrafficStreamIpv6StatisticTxClone(streamIdentifier).DefaultGatewayAddressState;
		}

		/// <summary>
		/// The setterArgs parameter is unused. The action only matches the setter signature and
		/// asks each stream's injection object to copy its main settings to the background streams.
		/// </summary>
		private void SendActionCopyMainToAllBackgrounds(ISetterArgs setterArgs)
		{
			// Walks the enum by incrementing it and comparing its integer value against
			// NumberOfStream. Streams run from TrafficStreamIdentifier1 up to the last value below
			// NumberOfStream. If NumberOfStream is not above TrafficStreamIdentifier1's value, the
			// body never runs.
			for (var streamIdentifer = ETrafficStreamIdentifier.TrafficStreamIdentifier1;
				(int)streamIdentifer < InterfaceLoader.NumberOfStream;
				++streamIdentifer)
			{
				InterfaceLoader.TrafficStreamInjectionInstance(streamIdentifer).CopyMaintoBackgroundStreams();
			}
		}

		/// <summary>
		/// Selects which stream the main injection instance refers to.
		/// </summary>
		private void SetStream(ISetterArgs setterArgs)
		{
			// This setter expects a plain SetterArgs, not MultiStreamSetterArgs. The chosen stream
			// is the value itself, not a target. Passing the wrong generic type throws
			// InvalidCastException.
			var multiStreamSetterArgs = (SetterArgs<ETrafficStreamIdentifier>)setterArgs;

			InterfaceLoader.TrafficStreamInjectionMainInstance.StreamIdentifier = multiStreamSetterArgs.Value;
		}

		/// <summary>
		/// A true value turns the stream's network layer to IPv4 and its transport layer to UDP,
		/// with the network layer written first. A false value only clears the network layer to
		/// None and leaves the transport layer as it was.
		/// </summary>
		private void SetIpLayerStatusStream(ISetterArgs setterArgs)
		{
			var multiStreamSetterArgs = (MultiStreamSetterArgs<bool>)setterArgs;

			if (multiStreamSetterArgs.Value)
			{
				InterfaceLoader.TrafficStreamInjectionInstance(multiStreamSetterArgs.StreamIdentifier).NetworkLayerType =
					ETrafficStreamNetworkLayer.TrafficStreamNetworkLayerIpv4;
				InterfaceLoader.TrafficStreamInjectionInstance(multiStreamSetterArgs.StreamIdentifier).TransportLayerType =
					ETrafficStreamTransportLayer.TrafficStreamTransportLayerUdp;
			}
			else
			{
				InterfaceLoader.TrafficStreamInjectionInstance(multiStreamSetterArgs.StreamIdentifier).NetworkLayerType =
					ETrafficStreamNetworkLayer.TrafficStreamNetworkLayerNone;
			}
		}

		/// <summary>
		/// Same pattern as the IPv4 switch, but true selects IPv6. Both switches write the same
		/// NetworkLayerType, so whichever runs last decides the stream's layer, and false from
		/// either one sets it to None.
		/// </summary>
		private void SetIpV6LayerStatusStream(ISetterArgs setterArgs)
		{
			var multiStreamSetterArgs = (MultiStreamSetterArgs<bool>) setterArgs;

			if (multiStreamSetterArgs.Value)
			{
				InterfaceLoader.TrafficStreamInjectionInstance(multiStreamSetterArgs.StreamIdentifier).NetworkLayerType =
					ETrafficStreamNetworkLayer.TrafficStreamNetworkLayerIpv6;
				InterfaceLoader.TrafficStreamInjectionInstance(multiStreamSetterArgs.StreamIdentifier).TransportLayerType =
					ETrafficStreamTransportLayer.TrafficStreamTransportLayerUdp;
			}
			else
			{
				InterfaceLoader.TrafficStreamInjectionInstance(multiStreamSetterArgs.StreamIdentifier).NetworkLayerType =
					ETrafficStreamNetworkLayer.TrafficStreamNetworkLayerNone;
			}
		}

		/// <summary>
		/// The integer value goes straight into DataLinkLayerSize with no range check here; any
		/// limit is left to the injection object.
		/// </summary>
		private void SetFrameSizeStream(ISetterArgs setterArgs)
		{
			var multiStreamSetterArgs = (MultiStreamSetterArgs<int>)setterArgs;

			InterfaceLoader.TrafficStreamInjectionInstance(multiStreamSetterArgs.StreamIdentifier).DataLinkLayerSize =
				multiStreamSetterArgs.Value;
		}

		/// <summary>
		/// Destination MAC is written to the stream's MAC injection object. The IPv4 and IPv6
		/// setters below write properties of the same name on their own objects.
		/// </summary>
		private void SetDestinationMacAddressStream(ISetterArgs setterArgs)
		{
			var multiStreamSetterArgs = (MultiStreamSetterArgs<string>)setterArgs;

			InterfaceLoader.TrafficStreamMacInjectionInstance(multiStreamSetterArgs.StreamIdentifier).DestinationAddress =
				multiStreamSetterArgs.Value;
		}

		/// <summary>
		/// Toggles differentiated services on the stream's IPv4 object. SetTosDSValueStream sets
		/// the value used with it.
		/// </summary>
		private void SetTosDSStatusStream(ISetterArgs setterArgs)
		{
			var multiStreamSetterArgs = (MultiStreamSetterArgs<bool>)setterArgs;

			InterfaceLoader.TrafficStreamIpv4InjectionInstance(multiStreamSetterArgs.StreamIdentifier).DifferentiatedServicesStatus =
				multiStreamSetterArgs.Value;
		}

		/// <summary>
		/// Flag on the MAC object telling it to resolve the destination address rather than use the
		/// one set by SetDestinationMacAddressStream.
		/// </summary>
		private void SetResolveMacAddressStatusStream(ISetterArgs setterArgs)
		{
			var multiStreamSetterArgs = (MultiStreamSetterArgs<bool>)setterArgs;

			InterfaceLoader.TrafficStreamMacInjectionInstance(multiStreamSetterArgs.StreamIdentifier).ResolveDestinationAddressStatus =
				multiStreamSetterArgs.Value;
		}

		private void SetDestinationIpAddressStream(ISetterArgs setterArgs)
		{
			var multiStreamSetterArgs = (MultiStreamSetterArgs<string>)setterArgs;

			InterfaceLoader.TrafficStreamIpv4InjectionInstance(multiStreamSetterArgs.StreamIdentifier).DestinationAddress =
				multiStreamSetterArgs.Value;
		}

		/// <summary>
		/// TTL and the TOS/DS value are passed as ints without bounds checks here.
		/// </summary>
		private void SetTtlStream(ISetterArgs setterArgs)
		{
			var multiStreamSetterArgs = (MultiStreamSetterArgs<int>)setterArgs;

			InterfaceLoader.TrafficStreamIpv4InjectionInstance(multiStreamSetterArgs.StreamIdentifier).Ttl =
				multiStreamSetterArgs.Value;
		}

		private void SetTosDSValueStream(ISetterArgs setterArgs)
		{
			var multiStreamSetterArgs = (MultiStreamSetterArgs<int>)setterArgs;

			InterfaceLoader.TrafficStreamIpv4InjectionInstance(multiStreamSetterArgs.StreamIdentifier).TosDs =
				multiStreamSetterArgs.Value;
		}

		/// <summary>
		/// VLAN settings come in two sets on the stream's MAC object. The un-numbered properties
		/// (VlanId, VlanPriority, VlanCurrentType, VlanEligibleBit) receive the "Vlan1" setters,
		/// and the properties carrying 2 receive the "Vlan2" setters.
		/// </summary>
		private void SetVlanStatusStream(ISetterArgs setterArgs)
		{
			var multiStreamSetterArgs = (MultiStreamSetterArgs<bool>)setterArgs;

			InterfaceLoader.TrafficStreamMacInjectionInstance(multiStreamSetterArgs.StreamIdentifier).VlanStatus =
				multiStreamSetterArgs.Value;
		}

		/// <summary>
		/// Chooses the stacked-VLAN setting as an EStackedVlan on the MAC object.
		/// </summary>
		private void SetStackedVlanStream(ISetterArgs setterArgs)
		{
			var multiStreamSetterArgs = (MultiStreamSetterArgs<EStackedVlan>) setterArgs;

			InterfaceLoader.TrafficStreamMacInjectionInstance(multiStreamSetterArgs.StreamIdentifier).CurrentStackedVlan =
				multiStreamSetterArgs.Value;
		}

		private void SetVlan1IdStream(ISetterArgs setterArgs)
		{
			var multiStreamSetterArgs = (MultiStreamSetterArgs<int>)setterArgs;

			InterfaceLoader.TrafficStreamMacInjectionInstance(multiStreamSetterArgs.StreamIdentifier).VlanId =
				multiStreamSetterArgs.Value;
		}

		private void SetVlan2IdStream(ISetterArgs setterArgs)
		{
			var multiStreamSetterArgs = (MultiStreamSetterArgs<int>)setterArgs;

			InterfaceLoader.TrafficStreamMacInjectionInstance(multiStreamSetterArgs.StreamIdentifier).Vlan2Id =
				multiStreamSetterArgs.Value;
		}

		/// <summary>
		/// Priority arrives as the SuiConversion.VlanPriority enum aliased at the top of the file.
		/// </summary>
		private void SetVlan1PriorityStream(ISetterArgs setterArgs)
		{
			var multiStreamSetterArgs = (MultiStreamSetterArgs<VlanPriority>)setterArgs;

			// The enum is stored by its underlying integer, so the enum's numeric values must
			// match what the MAC object expects for priority.
			InterfaceLoader.TrafficStreamMacInjectionInstance(multiStreamSetterArgs.StreamIdentifier).VlanPriority =
				(int) multiStreamSetterArgs.Value;
		}

		private void SetVlan2PriorityStream(ISetterArgs setterArgs)
		{
			var multiStreamSetterArgs = (MultiStreamSetterArgs<VlanPriority>)setterArgs;

			InterfaceLoader.TrafficStreamMacInjectionInstance(multiStreamSetterArgs.StreamIdentifier).Vlan2Priority =
				(int) multiStreamSetterArgs.Value;
		}

		/// <summary>
		/// VLAN type is passed through as EVlanTypes with no conversion, unlike priority.
		/// </summary>
		private void SetVlan1TypeStream(ISetterArgs setterArgs)
		{
			var multiStreamSetterArgs = (MultiStreamSetterArgs<EVlanTypes>)setterArgs;

			InterfaceLoader.TrafficStreamMacInjectionInstance(multiStreamSetterArgs.StreamIdentifier).VlanCurrentType =
				multiStreamSetterArgs.Value;
		}

		private void SetVlan2TypeStream(ISetterArgs setterArgs)
		{
			var multiStreamSetterArgs = (MultiStreamSetterArgs<EVlanTypes>)setterArgs;

			InterfaceLoader.TrafficStreamMacInjectionInstance(multiStreamSetterArgs.StreamIdentifier).Vlan2CurrentType =
				multiStreamSetterArgs.Value;
		}

		private void SetVlan1EligibleBitStream(ISetterArgs setterArgs)
		{
			var multiStreamSetterArgs = (MultiStreamSetterArgs<bool>) setterArgs;

			InterfaceLoader.TrafficStreamMacInjectionInstance(multiStreamSetterArgs.StreamIdentifier).VlanEligibleBit =
				multiStreamSetterArgs.Value;
		}

		private void SetVlan2EligibleBitStream(ISetterArgs setterArgs)
		{
			var multiStreamSetterArgs = (MultiStreamSetterArgs<bool>) setterArgs;

			InterfaceLoader.TrafficStreamMacInjectionInstance(multiStreamSetterArgs.StreamIdentifier).Vlan2EligibleBit =
				multiStreamSetterArgs.Value;
		}

		/// <summary>
		/// Sets the IPv4 source address. Subnet mask, gateway address and gateway status are
		/// separate setters further down on the same per-stream IPv4 object.
		/// </summary>
		private void SetIpAddressStream(ISetterArgs setterArgs)
		{
			var multiStreamSetterArgs = (MultiStreamSetterArgs<string>)setterArgs;

			InterfaceLoader.TrafficStreamIpv4InjectionInstance(multiStreamSetterArgs.StreamIdentifier).SourceAddress =
				multiStreamSetterArgs.Value;
		}

		/// <summary>
		/// The IPv6 setters that follow all write to the stream's IPv6 injection object. Addresses
		/// and the prefix mask are passed as strings, and modes as their own enum types.
		/// </summary>
		private void SetIpV6LinkAddressStream(ISetterArgs setterArgs)
		{
			var multiStreamSetterArgs = (MultiStreamSetterArgs<string>)setterArgs;

			InterfaceLoader.TrafficStreamIpv6InjectionInstance(multiStreamSetterArgs.StreamIdentifier).SourceLinkLocalAddress =
				multiStreamSetterArgs.Value;
		}

		private void SetIpV6GlobalAddressStream(ISetterArgs setterArgs)
		{
			var multiStreamSetterArgs = (MultiStreamSetterArgs<string>)setterArgs;

			InterfaceLoader.TrafficStreamIpv6InjectionInstance(multiStreamSetterArgs.StreamIdentifier).SourceGlobalAddress =
				multiStreamSetterArgs.Value;
		}

		private void SetIpV6PrefixMaskStream(ISetterArgs setterArgs)
		{
			var multiStreamSetterArgs = (MultiStreamSetterArgs<string>)setterArgs;

			InterfaceLoader.TrafficStreamIpv6InjectionInstance(multiStreamSetterArgs.StreamIdentifier).SourceGlobalPrefixMask =
				multiStreamSetterArgs.Value;
		}

		/// <summary>
		/// Global address mode and link-local address mode are set independently of the address
		/// strings themselves.
		/// </summary>
		private void SetGlobalAddressModeStream(ISetterArgs setterArgs)
		{
			var multiStreamSetterArgs = (MultiStreamSetterArgs<EIpv6GlobalAddressMode>)setterArgs;

			InterfaceLoader.TrafficStreamIpv6InjectionInstance(multiStreamSetterArgs.StreamIdentifier).SourceGlobalAddressMode =
				multiStreamSetterArgs.Value;
		}

		private void SetLinkLocalAddressStream(ISetterArgs setterArgs)
		{
			var multiStreamSetterArgs = (MultiStreamSetterArgs<EIpv6LinkLocalAddressMode>)setterArgs;

			InterfaceLoader.TrafficStreamIpv6InjectionInstance(multiStreamSetterArgs.StreamIdentifier).SourceLinkLocalAddressMode =
				multiStreamSetterArgs.Value;
		}

		private void SetSubnetMaskStream(ISetterArgs setterArgs)
		{
			var multiStreamSetterArgs = (MultiStreamSetterArgs<string>)setterArgs;

			InterfaceLoader.TrafficStreamIpv4InjectionInstance(multiStreamSetterArgs.StreamIdentifier).SubnetMask =
				multiStreamSetterArgs.Value;
		}

		private void SetGatewayAddressStream(ISetterArgs setterArgs)
		{
			var multiStreamSetterArgs = (MultiStreamSetterArgs<string>)setterArgs;

			InterfaceLoader.TrafficStreamIpv4InjectionInstance(multiStreamSetterArgs.StreamIdentifier).GatewayAddress =
				multiStreamSetterArgs.Value;
		}

		private void SetGatewayStatusStream(ISetterArgs setterArgs)
		{
			var multiStreamSetterArgs = (MultiStreamSetterArgs<bool>)setterArgs;

			InterfaceLoader.TrafficStreamIpv4InjectionInstance(multiStreamSetterArgs.StreamIdentifier).GatewayStatus =
				multiStreamSetterArgs.Value;
		}

		private void SetDestinationUdpPortStream(ISetterArgs setterArgs)
		{
			var multiStreamSetterArgs = (MultiStreamSetterArgs<int>)setterArgs;

			InterfaceLoader.TrafficStreamUdpInjectionInstance(multiStreamSetterArgs.StreamIdentifier).DestinationPort =
				multiStreamSetterArgs.Value;
		}

		private void SetSourceUdpPortStream(ISetterArgs setterArgs)
		{
			var multiStreamSetterArgs = (MultiStreamSetterArgs<int>)setterArgs;

			InterfaceLoader.TrafficStreamUdpInjectionInstance(multiStreamSetterArgs.StreamIdentifier).SourcePort =
				multiStreamSetterArgs.Value;
		}

		/// <summary>
		/// The boolean is written to GlobalToLocalAddressCoupledStatus on the IPv6 object.
		/// </summary>
		private void SetInterfaceIdStatusStream(ISetterArgs setterArgs)
		{
			var multiStreamSetterArgs = (MultiStreamSetterArgs<bool>)setterArgs;

			// The chained member access is split across lines. It is still a single assignment to
			// the selected stream's IPv6 object.
			InterfaceLoader.TrafficStreamIpv6InjectionInstance(multiStreamSetterArgs.StreamIdentifier).
			                GlobalToLocalAddressCoupledStatus =
				multiStreamSetterArgs.Value;
		}

		private void SetIpV6DefaultGatewayAddressStream(ISetterArgs setterArgs)
		{
			var multiStreamSetterArgs = (MultiStreamSetterArgs<string>)setterArgs;

			InterfaceLoader.TrafficStreamIpv6InjectionInstance(multiStreamSetterArgs.StreamIdentifier).DefaultGatewayAddress =
				multiStreamSetterArgs.Value;
		}

		private void SetFlowLabelStream(ISetterArgs setterArgs)
		{
			var multiStreamSetterArgs = (MultiStreamSetterArgs<int>)setterArgs;

			InterfaceLoader.TrafficStreamIpv6InjectionInstance(multiStreamSetterArgs.StreamIdentifier).FlowLabel =
				multiStreamSetterArgs.Value;
		}

		private void SetHopLimitStream(ISetterArgs setterArgs)
		{
			var multiStreamSetterArgs = (MultiStreamSetterArgs<int>)setterArgs;

			InterfaceLoader.TrafficStreamIpv6InjectionInstance(multiStreamSetterArgs.StreamIdentifier).HopLimit =
				multiStreamSetterArgs.Value;
		}

		private void SetDestinationIpv6AddressStream(ISetterArgs setterArgs)
		{
			var multiStreamSetterArgs = (MultiStreamSetterArgs<string>)setterArgs;

			InterfaceLoader.TrafficStreamIpv6InjectionInstance(multiStreamSetterArgs.StreamIdentifier).DestinationAddress =
				multiStreamSetterArgs.Value;
		}

		/// <summary>
		/// Gateway mode is set independently of the default gateway address written by
		/// SetIpV6DefaultGatewayAddressStream.
		/// </summary>
		private void SetDefaultGatewayAddressModeStream(ISetterArgs setterArgs)
		{
			var multiStreamSetterArgs = (MultiStreamSetterArgs<EIpv6DefaultGatewayAddressMode>)setterArgs;

			InterfaceLoader.TrafficStreamIpv6InjectionInstance(multiStreamSetterArgs.StreamIdentifier).
			                DefaultGatewayAddressMode =
				multiStreamSetterArgs.Value;
		}

		#endregion

		#region Throughput

		/// <summary>
		/// Throughput limits are set by key on the shared threshold instance. The same two keys are
		/// reused by SetThroughputPassFailVerdictUnit, so a rename must happen in both places.
		/// </summary>
		private void SetThresholdMin(ISetterArgs setterArgs)
		{
			var doubleSetterArgs = (SetterArgs<double>)setterArgs;

			InterfaceLoader.StreamThresholdInjectionInstance.SetThresholdValue("ThroughputThresholdInjectionMin", doubleSetterArgs.Value);
		}

		private void SetThresholdMax(ISetterArgs setterArgs)
		{
			var doubleSetterArgs = (SetterArgs<double>)setterArgs;

			InterfaceLoader.StreamThresholdInjectionInstance.SetThresholdValue("ThroughputThresholdInjectionMax", doubleSetterArgs.Value);
		}

		/// <summary>
		/// Same stream loop as the copy action. Each stream's injection object restores its
		/// defaults, and the setterArgs are ignored.
		/// </summary>
		private void SendActionRestoreDefaults(ISetterArgs setterArgs)
		{
			for (var streamIdentifer = ETrafficStreamIdentifier.TrafficStreamIdentifier1;
				(int)streamIdentifer < InterfaceLoader.NumberOfStream;
				++streamIdentifer)
			{
				InterfaceLoader.TrafficStreamInjectionInstance(streamIdentifer).RestoreDefaults();
			}
		}

		/// <summary>
		/// Shaping mode, jitter packet type, burst and ramp settings, and the jitter and latency
		/// statuses are written only to the main injection instance, not per stream.
		/// </summary>
		private void SetShapingMode(ISetterArgs setterArgs)
		{
			var trafficGenShapingModeSetterArgs = (SetterArgs<ETrafficStreamShapingMode>)setterArgs;

			InterfaceLoader.TrafficStreamInjectionMainInstance.ShapingMode = trafficGenShapingModeSetterArgs.Value;
		}

		/// <summary>
		/// Throughput criteria goes to the receive-side injection instance rather than the main
		/// one.
		/// </summary>
		private void SetThroughputCriteria(ISetterArgs setterArgs)
		{
			var trafficGenBkgThroughputCriteriaSetterArgs = (SetterArgs<ETrafficStreamThroughputCriteria>)setterArgs;

			InterfaceLoader.TrafficStreamInjectionRxInstance.ThroughputCriteria = trafficGenBkgThroughputCriteriaSetterArgs.Value;
		}

		/// <summary>
		/// Enables or disables a pass/fail criterion on the expert-mode instance, named by string.
		/// The jitter and latency verdict setters below use the same call with their own names.
		/// </summary>
		private void SetThroughputPassFailVerdictStatus(ISetterArgs setterArgs)
		{
			var booleanSetterArgs = (SetterArgs<bool>)setterArgs;

			InterfaceLoader.ExpertModeInjectionInstance.SetCriteriaStatus("FA-Throughput", booleanSetterArgs.Value);
		}
		#endregion

		#region Jitter Latency

		/// <summary>
		/// The method name is spelled "Jiter". It sets JitterPacketType on the main instance.
		/// </summary>
		private void SetJiterPackets(ISetterArgs setterArgs)
		{
			var trafficGenJitterPacketsSetterArgs = (SetterArgs<ETrafficStreamJitterPacket>)setterArgs;

			InterfaceLoader.TrafficStreamInjectionMainInstance.JitterPacketType = trafficGenJitterPacketsSetterArgs.Value;
		}

		/// <summary>
		/// Duty cycle is written as the raw integer, with no scaling.
		/// </summary>
		private void SetBurstDutyCycle(ISetterArgs setterArgs)
		{
			var intSetterArgs = (SetterArgs<int>)setterArgs;

			InterfaceLoader.TrafficStreamInjectionMainInstance.BurstDutyCycle = intSetterArgs.Value;
		}

		/// <summary>
		/// The UI value is divided by 1000 before it reaches BurstDuration.
		/// </summary>
		private void SetBurtTime(ISetterArgs setterArgs)
		{
			var intSetterArgs = (SetterArgs<int>)setterArgs;

			// Converting to double first avoids integer division. For example, 250 becomes 250.0 /
			// 1000 = 0.25, while 250 / 1000 in int would give 0.
			InterfaceLoader.TrafficStreamInjectionMainInstance.BurstDuration = Convert.ToDouble(intSetterArgs.Value)/1000;
		}

		/// <summary>
		/// Same divide-by-1000 scaling as the burst time, applied to each ramp step's duration. For
		/// example, 1500 becomes 1.5.
		/// </summary>
		private void SetStepTime(ISetterArgs setterArgs)
		{
			var intSetterArgs = (SetterArgs<int>) setterArgs;

			InterfaceLoader.TrafficStreamInjectionMainInstance.RampStepDuration = Convert.ToDouble(intSetterArgs.Value)/1000;
		}

		/// <summary>
		/// Step count is passed unscaled, unlike the step duration above.
		/// </summary>
		private void SetRampNbOfSteps(ISetterArgs setterArgs)
		{
			var intSetterArgs = (SetterArgs<int>)setterArgs;

			InterfaceLoader.TrafficStreamInjectionMainInstance.RampStepCount = intSetterArgs.Value;
		}

		/// <summary>
		/// Sequence tagging lives on the stream controller instance, not on the main injection
		/// instance.
		/// </summary>
		private void SetSequenceTrackingStatus(ISetterArgs setterArgs)
		{
			var booleanSetterArgs = (SetterArgs<bool>)setterArgs;

			InterfaceLoader.StreamControllerInjectionInstance.SequenceTagStatus = booleanSetterArgs.Value;
		}

		private void SetJitterStatus(ISetterArgs setterArgs)
		{
			var booleanSetterArgs = (SetterArgs<bool>)setterArgs;

			InterfaceLoader.TrafficStreamInjectionMainInstance.JitterStatus= booleanSetterArgs.Value;
		}

		/// <summary>
		/// Per-stream generation on/off, written to that stream's generic injection object.
		/// </summary>
		private void SetFrameTransmissionStatus(ISetterArgs setterArgs)
		{
			var multiStreamSetterArgs = (MultiStreamSetterArgs<bool>)setterArgs;

			InterfaceLoader.TrafficStreamInjectionInstance(multiStreamSetterArgs.StreamIdentifier).GenerationStatus =
				multiStreamSetterArgs.Value;
		}

		/// <summary>
		/// The integer value becomes the stream payload's RepeatedByte without being narrowed to a
		/// byte here.
		/// </summary>
		private void SetPayload(ISetterArgs setterArgs)
		{
			var multiStreamSetterArgs = (MultiStreamSetterArgs<int>)setterArgs;

			InterfaceLoader.TrafficStreamPayloadInjectionInstance(multiStreamSetterArgs.StreamIdentifier).RepeatedByte =
				multiStreamSetterArgs.Value;
		}

		#endregion

		// Transmit Rate
		private void SetTransmitRate(ETrafficStreamIdentifier streamIdentifier, EBandwidthRate bandwidthRateUnit, double value)
		{
			// Defaults to proceeding, so when no confirmation manager exists the rate is written
			// without asking.
			bool ok = true;

			// Uses the confirmation manager of m_maxTransmitRate even for a single stream, so
			// per-stream and main rate changes share one confirmation source.
			if (m_maxTransmitRate.OperationConfirmationManager != null)
			{
				ok = m_maxTransmitRate.OperationConfirmationManager.GetConfirmation();
			}

			// On confirmation, the unit and value go to the selected stream's SetMaximumRate
			// together, so the value is read in the given unit.
			if (ok)
			{
				try
				{
					InterfaceLoader.TrafficStreamInjectionInstance(streamIdentifier).SetMaximumRate(
					bandwidthRateUnit,
					value);
				}
				catch (COMException e)
				{
					// A COMException from the instrument is converted by
					// ComExceptionConverterService and raised through Guard.Throw, so callers see
					// the converted exception rather than the COM one.
					Guard.Throw(ComExceptionConverterService.Convert(e));
				}
			}
			else
			{
				// When the user declines, nothing is written. Raising a model change lets bound
				// views re-read the unchanged rate instead of keeping the rejected input.
				OnModelChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Main-stream version of SetTransmitRate, with the same confirmation, decline and COM
		/// error path, but writing to TrafficStreamInjectionMainInstance instead of a chosen
		/// stream.
		/// </summary>
		private void SetMaxTransmitRate(EBandwidthRate bandwidthRateUnit, double value)
		{
			bool ok = true;

			if (m_maxTransmitRate.OperationConfirmationManager != null)
			{
				// A false answer skips the write and falls through to the model refresh below.
				ok = m_maxTransmitRate.OperationConfirmationManager.GetConfirmation();
			}

			if (ok)
			{
				try
				{
					InterfaceLoader.TrafficStreamInjectionMainInstance.SetMaximumRate(
						bandwidthRateUnit,
						value);
				}
				catch (COMException e)
				{
					Guard.Throw(ComExceptionConverterService.Convert(e));
				}
			}
			else
			{
				OnModelChanged(EventArgs.Empty);
			}
		}

		#region Errors

		/// <summary>
		/// Frame-loss and out-of-sequence thresholds go to the stream controller threshold
		/// instance, not to StreamThresholdInjectionInstance, which holds throughput, jitter and
		/// latency.
		/// </summary>
		private void SetFrameLossThreshold(ISetterArgs setterArgs)
		{
			var doubleSetterArgs = (SetterArgs<double>)setterArgs;

			InterfaceLoader.StreamControllerThresholdInjectionInstance.SetThresholdValue("FrameLossThresholdInjection",
			                                                                             doubleSetterArgs.Value);
		}

		private void SetOutOfSequenceThreshold(ISetterArgs setterArgs)
		{
			var doubleSetterArgs = (SetterArgs<double>)setterArgs;

			InterfaceLoader.StreamControllerThresholdInjectionInstance.SetThresholdValue("OutOfSequenceThresholdInjection",
			                                                                             doubleSetterArgs.Value);
		}
		#endregion

		#region Latency

		/// <summary>
		/// Latency on/off is a main-stream flag, like JitterStatus.
		/// </summary>
		private void SetLatencyStatus(ISetterArgs setterArgs)
		{
			var booleanSetterArgs = (SetterArgs<bool>) setterArgs;

			InterfaceLoader.TrafficStreamInjectionMainInstance.LatencyStatus = booleanSetterArgs.Value;
		}

		/// <summary>
		/// Jitter and latency thresholds are set by key on the same instance that holds the
		/// throughput min/max keys.
		/// </summary>
		private void SetJitterThreshold(ISetterArgs setterArgs)
		{
			var doubleSetterArgs = (SetterArgs<double>)setterArgs;

			InterfaceLoader.StreamThresholdInjectionInstance.SetThresholdValue("JitterThresholdInjection", doubleSetterArgs.Value);
		}

		private void SetLatencyThreshold(ISetterArgs setterArgs)
		{
			var doubleSetterArgs = (SetterArgs<double>)setterArgs;

			InterfaceLoader.StreamThresholdInjectionInstance.SetThresholdValue("LatencyThresholdInjection", doubleSetterArgs.Value);
		}

		/// <summary>
		/// Each verdict setter toggles one criterion by its string name. A name that does not match
		/// what the expert-mode instance knows cannot be caught here.
		/// </summary>
		private void SetJitterPassFailVerdictStatus(ISetterArgs setterArgs)
		{
			var booleanSetterArgs = (SetterArgs<bool>) setterArgs;

			InterfaceLoader.ExpertModeInjectionInstance.SetCriteriaStatus("Jitter", booleanSetterArgs.Value);
		}

		private void SetLatencyPassFailVerdictStatus(ISetterArgs setterArgs)
		{
			var booleanSetterArgs = (SetterArgs<bool>) setterArgs;

			InterfaceLoader.ExpertModeInjectionInstance.SetCriteriaStatus("FA-Latency", booleanSetterArgs.Value);
		}
		#endregion

		/// <summary>
		/// Applies one unit to both throughput thresholds, so min and max can never be left in
		/// different units by this setter.
		/// </summary>
		private void SetThroughputPassFailVerdictUnit(ISetterArgs setterArgs)
		{
			var passFailVerdictUnitSetterArgs = (SetterArgs<TrafficGenThresholdUnit>)setterArgs;

			// The page's TrafficGenThresholdUnit is cast by number to the interop EThresholdUnit,
			// so the two enums must keep matching underlying values. The min threshold is updated
			// first.
			InterfaceLoader.StreamThresholdInjectionInstance.
			                SetThresholdUnit("ThroughputThresholdInjectionMin", (global::Ralsanex.Protocol.Instrument.Interop.EThresholdUnit)(passFailVerdictUnitSetterArgs.Value));
			// Same converted unit written to the max key used by SetThresholdMax.
			InterfaceLoader.StreamThresholdInjectionInstance.
			                SetThresholdUnit("ThroughputThresholdInjectionMax", (global::Ralsanex.Protocol.Instrument.Interop.EThresholdUnit)(passFailVerdictUnitSetterArgs.Value));
		}
	}
}
