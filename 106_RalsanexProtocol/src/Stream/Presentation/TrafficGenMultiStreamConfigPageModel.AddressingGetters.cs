namespace Ralsanex.Protocol.Stream.Presentation
{
	using System;
	using Ralsanex.Protocol.Design.Presentation;
	using static Ralsanex.Protocol.Design.Presentation.SuiConversion;
	using Ralsanex.Protocol.DetectionTypes;
	using Ralsanex.Protocol.Instrument.Interop;
	using Ralsanex.Protocol.Services.UI.Controls;

	/// <summary>
	/// TrafficGenMultiStreamConfigPageModel.
	/// </summary>
	public partial class TrafficGenMultiStreamConfigPageModel : InstrumentPageModel<ITrafficGenStringLoader, ITrafficGenMultiStreamConfigInterfaceLoader>
	{
		/// <summary>
		/// OnConnect virtual method. Use this method to do quick and limited operations just after the page has been connected.
		/// </summary>
		protected override void OnConnect()
		{
			// The base connection runs first so that the page is connected before any instrument
			// instance is registered against it.
			base.OnConnect();

			// This visits every identifier from TrafficStreamIdentifier1 up to, but not including,
			// the identifier whose underlying value equals NumberOfStream. It relies on the
			// identifiers being declared in ascending, gap-free order. If NumberOfStream does not
			// exceed the value of TrafficStreamIdentifier1, no per-stream instance is registered
			// at all.
			for (ETrafficStreamIdentifier streamIndex = ETrafficStreamIdentifier.TrafficStreamIdentifier1;
				 streamIndex < (ETrafficStreamIdentifier)this.InterfaceLoader.NumberOfStream;
				 streamIndex++)
			{
				// Only the first stream's injection instance is registered with a change callback.
				// Changes on the other streams raise no OnTrafficGenInjectionNotify.
				switch (streamIndex)
				{
					case ETrafficStreamIdentifier.TrafficStreamIdentifier1:
						// OnTrafficGenInjectionNotify is tied to stream 1 alone. Any page reaction
						// to an injection change is therefore driven by that stream's
						// notifications.
						this.RegisterWrapperInstance(this.InterfaceLoader.TrafficStreamInjectionInstance(streamIndex), this.OnTrafficGenInjectionNotify);
						break;
					default:
						// The other streams are still registered so their clones can be read
						// below, but they get no callback.
						this.RegisterWrapperInstance(this.InterfaceLoader.TrafficStreamInjectionInstance(streamIndex));
						break;
				}

				// Every stream registers the same seven instances, so each per-stream getter in
				// this class has a registered source for any identifier the loop covered.
				this.RegisterWrapperInstance(this.InterfaceLoader.TrafficStreamPayloadInjectionInstance(streamIndex));
				this.RegisterWrapperInstance(this.InterfaceLoader.TrafficStreamMacInjectionInstance(streamIndex));
				this.RegisterWrapperInstance(this.InterfaceLoader.TrafficStreamIpv6InjectionInstance(streamIndex));
				// The IPv6 statistic instance is registered per stream even though no getter shown
				// here reads it.
				this.RegisterWrapperInstance(this.InterfaceLoader.TrafficStreamIpv6StatisticTxInstance(streamIndex));
				this.RegisterWrapperInstance(this.InterfaceLoader.TrafficStreamIpv4InjectionInstance(streamIndex));
				this.RegisterWrapperInstance(this.InterfaceLoader.TrafficStreamMacStatisticTxInstance(streamIndex));
				this.RegisterWrapperInstance(this.InterfaceLoader.TrafficStreamUdpInjectionInstance(streamIndex));
			}

			// These instances are shared by all streams, so they are registered once, outside the
			// loop.
			this.RegisterWrapperInstance(this.InterfaceLoader.TrafficStreamStatisticTxInstance);
			this.RegisterWrapperInstance(this.InterfaceLoader.StreamControllerInjectionInstance);
			this.RegisterWrapperInstance(this.InterfaceLoader.StreamControllerStatisticTxInstance);
			this.RegisterWrapperInstance(this.InterfaceLoader.StreamThresholdInjectionInstance);
			// Only the controller threshold instance gets a change callback among the shared
			// instances.
			this.RegisterWrapperInstance(this.InterfaceLoader.StreamControllerThresholdInjectionInstance, this.OnStreamControllerThresholdInjectionNotify);

			this.RegisterWrapperInstance(this.InterfaceLoader.ExpertModeInjectionInstance);
			this.RegisterWrapperInstance(this.InterfaceLoader.TrafficStreamInjectionRxInstance);
			// The list-item helpers run after all registrations, so any instance they read is
			// already registered when they build their lists.
			this.GetTrafficStreamInjectionRxListItems();
			this.GetStreamControllerInjectionListItems();
			this.GetTrafficStreamIpv6InjectionListItems();
			this.GetTrafficStreamMacInjectionListItems();
			this.GetStreamIdentifierListItems();
		}

		/// <summary>
		/// Get traffic stream injection display state property.
		/// </summary>
		/// <returns>Returns the display state information.</returns>
		private DisplayState GetStreamDisplayState()
		{
			// This takes two steps. The main clone supplies the identifier of the selected stream,
			// and the state is then read from that stream's own injection clone. A change in the
			// selected stream changes which clone answers.
			return (DisplayState)(this.GetTrafficStreamInjectionClone(this.GetTrafficStreamInjectionMainClone().StreamIdentifier).GetMemberState("StreamIdentifier"));
		}

		/// <summary>
		/// Gets traffic stream injection stream identifier property.
		/// </summary>
		/// <returns>Returns the stream identifier.</returns>
		private ETrafficStreamIdentifier GetStream()
		{
			// The selected stream comes from the main injection clone, not from any per-stream
			// clone.
			return this.GetTrafficStreamInjectionMainClone().StreamIdentifier;
		}

		/// <summary>
		/// Get traffic stream injection display state property.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the display state information.</returns>
		private DisplayState GetIpLayerStatusStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
		{
			// The state comes from NetworkLayerType, the same member that the IPv6 variant reads,
			// so the IPv4 and IPv6 controls always share one display state.
			return (DisplayState)(this.GetTrafficStreamInjectionClone(streamIdentifier).GetMemberState("NetworkLayerType"));
		}

		/// <summary>
		/// Get traffic stream injection display state property.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the display state information.</returns>
		private DisplayState GetIpV6LayerStatusStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
		{
			// This reads the same NetworkLayerType state as GetIpLayerStatusStreamDisplayState, so
			// both layer selectors are shown and enabled together.
			return (DisplayState)(this.GetTrafficStreamInjectionClone(streamIdentifier).GetMemberState("NetworkLayerType"));
		}

		/// <summary>
		/// Get whether the traffic stream injection uses the IPv4 layer.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the boolean value.</returns>
		private bool GetIpLayerStatusStreamValue(ETrafficStreamIdentifier streamIdentifier)
		{
			// The clone is read once into a local variable, so all three layer fields are compared
			// on the same snapshot.
			ITrafficStreamInjection streamInstance = this.GetTrafficStreamInjectionClone(streamIdentifier);
			// This is true for Ethernet over IPv4 with UDP, as SetIpLayerStatusStream sets it.
			return streamInstance.DataLinkLayerType == ETrafficStreamDataLinkLayer.TrafficStreamDataLinkLayerEthernetII
				&& streamInstance.NetworkLayerType == ETrafficStreamNetworkLayer.TrafficStreamNetworkLayerIpv4
				&& streamInstance.TransportLayerType == ETrafficStreamTransportLayer.TrafficStreamTransportLayerUdp;
		}

		/// <summary>
		/// Get whether the traffic stream injection uses the IPv6 layer.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the boolean value.</returns>
		private bool GetIpV6LayerStatusStreamValue(ETrafficStreamIdentifier streamIdentifier)
		{
			// The three layer fields are compared on one clone, so they cannot come from different
			// reads.
			ITrafficStreamInjection streamInstance = this.GetTrafficStreamInjectionClone(streamIdentifier);
			// This is true for Ethernet over IPv6 with UDP, as SetIpV6LayerStatusStream sets it.
			return streamInstance.DataLinkLayerType == ETrafficStreamDataLinkLayer.TrafficStreamDataLinkLayerEthernetII
				&& streamInstance.NetworkLayerType == ETrafficStreamNetworkLayer.TrafficStreamNetworkLayerIpv6
				&& streamInstance.TransportLayerType == ETrafficStreamTransportLayer.TrafficStreamTransportLayerUdp;
		}

		/// <summary>
		/// Gets frame size in bytes.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier.</param>
		/// <returns>Returns the frame size in bytes.</returns>
		private int GetFrameSizeStream(ETrafficStreamIdentifier streamIdentifier)
		{
			// The frame size is the data link layer size of the stream's injection clone.
			return this.GetTrafficStreamInjectionClone(streamIdentifier).DataLinkLayerSize;
		}

		/// <summary>
		/// Get traffic stream injection data link layer size property.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the display state information.</returns>
		private DisplayState GetFrameSizeStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
		{
			// Member names are passed as strings. Renaming the DataLinkLayerSize property without
			// updating this text breaks the lookup silently at compile time.
			return (DisplayState)(this.GetTrafficStreamInjectionClone(streamIdentifier).GetMemberState("DataLinkLayerSize"));
		}

		/// <summary>
		/// Gets minimum value for traffic stream injection data link layer size.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the minimum frame size.</returns>
		private int GetFrameSizeStreamMin(ETrafficStreamIdentifier streamIdentifier)
		{
			// Convert.ToInt32 accepts any boxed numeric type and turns null into 0. For example, a
			// boxed short 64 becomes 64, where a direct (int) unboxing would throw
			// InvalidCastException.
			return Convert.ToInt32(this.GetTrafficStreamInjectionClone(streamIdentifier).GetMemberMinValue("DataLinkLayerSize"));
		}

		/// <summary>
		/// Gets maximum value for traffic stream injection data link layer size.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the maximum frame size.</returns>
		private int GetFrameSizeStreamMax(ETrafficStreamIdentifier streamIdentifier)
		{
			// This uses Convert.ToInt32, like the minimum, so a limit boxed as a non-int numeric
			// type still converts. A null limit yields 0.
			return Convert.ToInt32(this.GetTrafficStreamInjectionClone(streamIdentifier).GetMemberMaxValue("DataLinkLayerSize"));
		}

		/// <summary>
		/// Gets Destination Mac Address.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier.</param>
		/// <returns>Gets Destination Mac Address.</returns>
		private string GetDestinationMacAddressStream(ETrafficStreamIdentifier streamIdentifier)
		{
			return this.GetTrafficStreamMacInjectionClone(streamIdentifier).DestinationAddress;
		}

		/// <summary>
		/// Get traffic stream injection Destination Mac Address property.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the display status for Destination Mac address.</returns>
		private DisplayState GetDestinationMacAddressStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
		{
			return (DisplayState)(this.GetTrafficStreamMacInjectionClone(streamIdentifier).GetMemberState("DestinationAddress"));
		}

		/// <summary>
		/// Get minimum value for Destination Mac Address.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the min destination mac address value.</returns>
		private string GetDestinationMacAddressMinStream(ETrafficStreamIdentifier streamIdentifier)
		{
			// The string cast leaves a null limit as null, but a limit boxed as any non-string
			// type throws InvalidCastException.
			return (string)this.GetTrafficStreamMacInjectionClone(streamIdentifier).GetMemberMinValue("DestinationAddress");
		}

		/// <summary>
		/// Get maximum value for Destination Mac Address.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns max destination mac address value.</returns>
		private string GetDestinationMacAddressMaxStream(ETrafficStreamIdentifier streamIdentifier)
		{
			// The limit is expected to be boxed as a string, the same as the minimum.
			return (string)this.GetTrafficStreamMacInjectionClone(streamIdentifier).GetMemberMaxValue("DestinationAddress");
		}

		/// <summary>
		/// Gets Tos/Ds Display state.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier.</param>
		/// <returns>Returns the Tos/Ds Ip state.</returns>
		private DisplayState GetTosDsDisplayStateStream(ETrafficStreamIdentifier streamIdentifier)
		{
			// This is the same member state as GetTosDsStreamDisplayState, so the two always
			// agree.
			return (DisplayState)(this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberState("TosDs"));
		}

		/// <summary>
		/// Gets multi stream differentiated services status.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier.</param>
		/// <returns>Returns the multi stream differentiated services status.</returns>
		private bool GetTosDsStatusStream(ETrafficStreamIdentifier streamIdentifier)
		{
			// The status comes from DifferentiatedServicesStatus, while the display state above
			// comes from TosDs.
			return this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).DifferentiatedServicesStatus;
		}

		/// <summary>
		/// Gets Resolve Mac Address State.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier.</param>
		/// <returns>Gets Resolve Mac Address State.</returns>
		private string GetResolveMacAddressStateStream(ETrafficStreamIdentifier streamIdentifier)
		{
			// The resolved state comes from the MAC statistic clone, not the injection clone. Its
			// enum name, taken through ToString, is the key handed to the string loader, so
			// renaming an enum member changes which text is looked up.
			return this.StringLoader.GetResolveMacAddressStateItem(this.GetTrafficStreamMacStatisticTxClone(streamIdentifier).ResolvedDestinationAddressState.ToString());
		}

		/// <summary>
		/// Get traffic stream injection Resolve Mac Address State property.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the display status for Resolve Mac Address State.</returns>
		private DisplayState GetResolveMacAddressStateStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
		{
			// The state is taken from the statistic clone by member name, while the value getter
			// above reads ResolvedDestinationAddressState on the same clone.
			return (DisplayState)(this.GetTrafficStreamMacStatisticTxClone(streamIdentifier).GetMemberState("ResolveDestinationMacAddressState"));
		}

		/// <summary>
		/// Gets Resolve Mac Address Status.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier.</param>
		/// <returns>Gets Resolve Mac Address Status.</returns>
		private bool GetResolveMacAddressStatusStream(ETrafficStreamIdentifier streamIdentifier)
		{
			// Whether resolution is requested is read from the MAC injection clone. The outcome of
			// resolution is read from the statistic clone.
			return this.GetTrafficStreamMacInjectionClone(streamIdentifier).ResolveDestinationAddressStatus;
		}

		/// <summary>
		/// Get traffic stream injection Resolve Mac Address Status property.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the display status for Resolve Mac Address Status.</returns>
		private DisplayState GetResolveMacAddressStatusStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
		{
			return (DisplayState)(this.GetTrafficStreamMacInjectionClone(streamIdentifier).GetMemberState("ResolveDestinationAddressStatus"));
		}

		/// <summary>
		/// Gets destination IP address.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier.</param>
		/// <returns>Returns the destination ip address.</returns>
		private string GetDestinationIPAddressStream(ETrafficStreamIdentifier streamIdentifier)
		{
			return this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).DestinationAddress;
		}

		/// <summary>
		/// Get traffic stream Ipv4 Destination Address property.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Gets destination IP address display state.</returns>
		private DisplayState GetDestinationIPAddressStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
		{
			return (DisplayState)(this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberState("DestinationAddress"));
		}

		/// <summary>
		/// Get minimum value for Destination Ip Address.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Gets Min Destination IP address.</returns>
		private string GetDestinationIPAddressMinStream(ETrafficStreamIdentifier streamIdentifier)
		{
			// The IPv4 address limits are strings, so any range check on them happens where these
			// values are consumed, not here.
			return (string)this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberMinValue("DestinationAddress");
		}

		/// <summary>
		/// Get maximum value for Destination Ip Address.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Gets Max destination IP address.</returns>
		private string GetDestinationIPAddressMaxStream(ETrafficStreamIdentifier streamIdentifier)
		{
			return (string)this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberMaxValue("DestinationAddress");
		}

		/// <summary>
		/// Get Streamed Ttl Value.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier.</param>
		/// <returns>Returns Streamed Ttl Value.</returns>
		private int GetTtlStream(ETrafficStreamIdentifier streamIdentifier)
		{
			return this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).Ttl;
		}

		/// <summary>
		/// Get minimum value for Ttl.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Gets Min ttl value.</returns>
		private int GetTtlMinStream(ETrafficStreamIdentifier streamIdentifier)
		{
			// Convert.ToInt32 keeps this working whatever numeric type the minimum is boxed as. A
			// null minimum gives 0.
			return Convert.ToInt32(this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberMinValue("Ttl"));
		}

		/// <summary>
		/// Get maximum value for Ttl.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Gets Max Ttl value.</returns>
		private int GetTtlMaxStream(ETrafficStreamIdentifier streamIdentifier)
		{
			return Convert.ToInt32(this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberMaxValue("Ttl"));
		}

		/// <summary>
		/// Get traffic stream Ipv4 Ttl property.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Gets Ttl display state.</returns>
		private DisplayState GetTtlStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
		{
			return (DisplayState)(this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberState("Ttl"));
		}

		/// <summary>
		/// Gets Tos/Ds value.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier.</param>
		/// <returns>Returns the Tos/Ds value.</returns>
		private int GetTosDsValueStream(ETrafficStreamIdentifier streamIdentifier)
		{
			// The value comes from the TosDs member, while GetTosDsStatusStream reads a separate
			// status flag on the same clone.
			return this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).TosDs;
		}

		/// <summary>
		/// Get minimum value for Tos/Ds.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the min TosDs value.</returns>
		private int GetTosDsMinStream(ETrafficStreamIdentifier streamIdentifier)
		{
			return Convert.ToInt32(this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberMinValue("TosDs"));
		}

		/// <summary>
		/// Gets Maximum tos ds value.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier.</param>
		/// <returns>Gets Maximum tos ds value.</returns>
		private int GetTosDsMaxStream(ETrafficStreamIdentifier streamIdentifier)
		{
			return Convert.ToInt32(this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberMaxValue("TosDs"));
		}

		/// <summary>
		/// Get traffic stream ipv4 tos ds property.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the display state information.</returns>
		private DisplayState GetTosDsStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
		{
			// This duplicates GetTosDsDisplayStateStream; both read the TosDs member state.
			return (DisplayState)(this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberState("TosDs"));
		}

		/// <summary>
		/// Get traffic stream Mac Vlan Mode.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Gets traffic gen Mac Vlan Mode.</returns>
		private bool GetVlanStreamStatus(ETrafficStreamIdentifier streamIdentifier)
		{
			return this.GetTrafficStreamMacInjectionClone(streamIdentifier).VlanStatus;
		}

		/// <summary>
		/// Get traffic Vlan 1 eligible bit DisplayState.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns Vlan 1 eligible bit display state.</returns>
		private DisplayState GetVlan1EligibleBitStatusStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
		{
			return (DisplayState)(this.GetTrafficStreamMacInjectionClone(streamIdentifier).GetMemberState("VlanEligibleBit"));
		}

		/// <summary>
		/// Get traffic Vlan mode DisplayState .
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns Vlan mode display state.</returns>
		private DisplayState GetVlanStatusStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
		{
			return (DisplayState)(this.GetTrafficStreamMacInjectionClone(streamIdentifier).GetMemberState("VlanStatus"));
		}

		/// <summary>
		/// Get traffic stream Vlan Eligible Bit.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Gets Vlan Eligible Bit value.</returns>
		private bool GetVlan1EligibleBitStatusStream(ETrafficStreamIdentifier streamIdentifier)
		{
			return this.GetTrafficStreamMacInjectionClone(streamIdentifier).VlanEligibleBit;
		}

		/// <summary>
		/// Get traffic Vlan 2 eligible bit DisplayState.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns Vlan 2 eligible bit display state.</returns>
		private DisplayState GetVlan2EligibleBitStatusStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
		{
			return (DisplayState)(this.GetTrafficStreamMacInjectionClone(streamIdentifier).GetMemberState("Vlan2EligibleBit"));
		}

		/// <summary>
		/// Get traffic stream Vlan 2 Eligible Bit.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Gets Vlan 2 Eligible Bit value.</returns>
		private bool GetVlan2EligibleBitStatusStream(ETrafficStreamIdentifier streamIdentifier)
		{
			return this.GetTrafficStreamMacInjectionClone(streamIdentifier).Vlan2EligibleBit;
		}

		/// <summary>
		/// Get maximum value for traffic Vlan 1 Id.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the max Vlan 1 Id.</returns>
		private int GetVlanStream1IdMax(ETrafficStreamIdentifier streamIdentifier)
		{
			// This is a direct unboxing cast, so it throws InvalidCastException unless the limit
			// is boxed exactly as int, and it throws NullReferenceException on null. The frame
			// size and port limits use Convert.ToInt32 instead.
			return (int)this.GetTrafficStreamMacInjectionClone(streamIdentifier).GetMemberMaxValue("VlanId");
		}

		/// <summary>
		/// Get minimum value for traffic Vlan 1 Id.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the min Vlan 1 Id.</returns>
		private int GetVlanStream1IdMin(ETrafficStreamIdentifier streamIdentifier)
		{
			// This is an exact-int unboxing like the maximum, with no Convert fallback.
			return (int)this.GetTrafficStreamMacInjectionClone(streamIdentifier).GetMemberMinValue("VlanId");
		}

		/// <summary>
		/// Get traffic Vlan 1 Id DisplayState.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns Vlan 1 Id display state.</returns>
		private DisplayState GetVlan1IdStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
		{
			return (DisplayState)(this.GetTrafficStreamMacInjectionClone(streamIdentifier).GetMemberState("VlanId"));
		}

		/// <summary>
		/// Get traffic stream Vlan 1 Id.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Gets traffic gen Vlan 1 Id.</returns>
		private int GetVlanStream1Id(ETrafficStreamIdentifier streamIdentifier)
		{
			return this.GetTrafficStreamMacInjectionClone(streamIdentifier).VlanId;
		}

		/// <summary>
		/// Get maximum value for traffic Vlan 2 Id.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the max Vlan 2 Id.</returns>
		private int GetVlan2StreamIdMax(ETrafficStreamIdentifier streamIdentifier)
		{
			// The VLAN 2 limits are unboxed as exact int, the same as VLAN 1.
			return (int)this.GetTrafficStreamMacInjectionClone(streamIdentifier).GetMemberMaxValue("Vlan2Id");
		}

		/// <summary>
		/// Get minimum value for traffic Vlan 2 Id.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the min Vlan 2 Id.</returns>
		private int GetVlan2StreamIdMin(ETrafficStreamIdentifier streamIdentifier)
		{
			// This throws if the minimum is null or boxed as anything but int.
			return (int)this.GetTrafficStreamMacInjectionClone(streamIdentifier).GetMemberMinValue("Vlan2Id");
		}

		/// <summary>
		/// Get traffic Vlan 2 Id DisplayState.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns Vlan 2 Id display state.</returns>
		private DisplayState GetVlan2IdStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
		{
			return (DisplayState)(this.GetTrafficStreamMacInjectionClone(streamIdentifier).GetMemberState("Vlan2Id"));
		}

		/// <summary>
		/// Get traffic stream Vlan 2 Id.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Gets traffic gen Vlan 2 Id.</returns>
		private int GetVlan2StreamId(ETrafficStreamIdentifier streamIdentifier)
		{
			return this.GetTrafficStreamMacInjectionClone(streamIdentifier).Vlan2Id;
		}

		/// <summary>
		/// Get traffic mac stacked vlan display state.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the display state information.</returns>
		private DisplayState GetStackedVlanStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
		{
			// Stacked VLAN selection has its own member state, separate from the VLAN 1 and VLAN 2
			// fields.
			return (DisplayState)(this.GetTrafficStreamMacInjectionClone(streamIdentifier).GetMemberState("CurrentStackedVlan"));
		}

		/// <summary>
		/// Get traffic stream mac stacked vlan selection value.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the selected stacked vlan ID.</returns>
		private EStackedVlan GetStackedVlanStreamSelectedValue(ETrafficStreamIdentifier streamIdentifier)
		{
			return this.GetTrafficStreamMacInjectionClone(streamIdentifier).CurrentStackedVlan;
		}

		/// <summary>
		/// Get traffic mac Vlan 1 priority display state.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the display state information.</returns>
		private DisplayState GetVlan1PriorityStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
		{
			return (DisplayState)(this.GetTrafficStreamMacInjectionClone(streamIdentifier).GetMemberState("VlanPriority"));
		}

		/// <summary>
		/// Get traffic stream Mac Vlan 1 Priority Selection.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the selected Vlan 1 priority.</returns>
		private VlanPriority GetVlan1PriorityStreamSelectedValue(ETrafficStreamIdentifier streamIdentifier)
		{
			// The stored priority is cast to VlanPriority. Any underlying value is accepted, even
			// one that names no defined member.
			return (VlanPriority)this.GetTrafficStreamMacInjectionClone(streamIdentifier).VlanPriority;
		}

		/// <summary>
		/// Get traffic mac Vlan 2 priority display state.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the display state information.</returns>
		private DisplayState GetVlan2PriorityStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
		{
			return (DisplayState)(this.GetTrafficStreamMacInjectionClone(streamIdentifier).GetMemberState("Vlan2Priority"));
		}

		/// <summary>
		/// Get traffic stream Mac Vlan 2 Priority Selection.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the selected Vlan 2 priority.</returns>
		private VlanPriority GetVlan2PriorityStreamSelectedValue(ETrafficStreamIdentifier streamIdentifier)
		{
			// This uses the same unchecked cast as VLAN 1 priority.
			return (VlanPriority)this.GetTrafficStreamMacInjectionClone(streamIdentifier).Vlan2Priority;
		}

		/// <summary>
		/// Get traffic mac Vlan 1 type display state.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the display state information.</returns>
		private DisplayState GetVlan1TypeStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
		{
			return (DisplayState)(this.GetTrafficStreamMacInjectionClone(streamIdentifier).GetMemberState("VlanCurrentType"));
		}

		/// <summary>
		/// Get traffic stream Mac Stacked Vlan 1 Type Selection.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the selected Stacked Vlan 1 Type.</returns>
		private EVlanTypes GetVlan1TypeStreamSelectedValue(ETrafficStreamIdentifier streamIdentifier)
		{
			return this.GetTrafficStreamMacInjectionClone(streamIdentifier).VlanCurrentType;
		}

		/// <summary>
		/// Get traffic mac Vlan 2 type display state.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the display state information.</returns>
		private DisplayState GetVlan2TypeStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
		{
			return (DisplayState)(this.GetTrafficStreamMacInjectionClone(streamIdentifier).GetMemberState("Vlan2CurrentType"));
		}

		/// <summary>
		/// Get traffic stream Mac Stacked Vlan 2 Type Selection.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the selected Stacked Vlan 2 Type.</returns>
		private EVlanTypes GetVlan2TypeStreamSelectedValue(ETrafficStreamIdentifier streamIdentifier)
		{
			return this.GetTrafficStreamMacInjectionClone(streamIdentifier).Vlan2CurrentType;
		}

		/// <summary>
		/// Get maximum value for traffic Gateway Address for multi-streamed.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns Gateway Address max value.</returns>
		private string GetGatewayAddressMax(ETrafficStreamIdentifier streamIdentifier)
		{
			// The gateway, subnet and source address limits are all read as strings from the IPv4
			// injection clone.
			return (string)this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberMaxValue("GatewayAddress");
		}

		/// <summary>
		/// Get minimum value for traffic Gateway Address for multi-streamed.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns Gateway Address min value.</returns>
		private string GetGatewayAddressMin(ETrafficStreamIdentifier streamIdentifier)
		{
			return (string)this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberMinValue("GatewayAddress");
		}

		/// <summary>
		/// Get traffic Gateway Address DisplayState for multi-streamed.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns Gateway Address display state.</returns>
		private DisplayState GetGatewayAddressDisplayState(ETrafficStreamIdentifier streamIdentifier)
		{
			return (DisplayState)(this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberState("GatewayAddress"));
		}

		/// <summary>
		/// Get Gateway Address for multi-streamed.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns Gateway Address for the given stream identifier.</returns>
		private string GetGatewayAddress(ETrafficStreamIdentifier streamIdentifier)
		{
			return this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GatewayAddress;
		}

		/// <summary>
		/// Get maximum value for traffic Subnet Mask for multi-streamed.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns Subnet Mask max value.</returns>
		private string GetSubnetMaskMax(ETrafficStreamIdentifier streamIdentifier)
		{
			return (string)this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberMaxValue("SubnetMask");
		}

		/// <summary>
		/// Get minimum value for traffic Subnet Mask for multi-streamed.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns Subnet Mask min value.</returns>
		private string GetSubnetMaskMin(ETrafficStreamIdentifier streamIdentifier)
		{
			return (string)this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberMinValue("SubnetMask");
		}

		/// <summary>
		/// Get traffic Subnet Mask DisplayState for multi-streamed.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns Subnet Mask display state.</returns>
		private DisplayState GetSubnetMaskDisplayState(ETrafficStreamIdentifier streamIdentifier)
		{
			return (DisplayState)(this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberState("SubnetMask"));
		}

		/// <summary>
		/// Get Subnet Mask for multi-streamed.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns Subnet Mask for the given stream identifier.</returns>
		private string GetSubnetMask(ETrafficStreamIdentifier streamIdentifier)
		{
			return this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).SubnetMask;
		}

		/// <summary>
		/// Get traffic Gateway Status DisplayState for multi-streamed.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns Gateway Status display state.</returns>
		private DisplayState GetGatewayStatusDisplayState(ETrafficStreamIdentifier streamIdentifier)
		{
			return (DisplayState)(this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberState("GatewayStatus"));
		}

		/// <summary>
		/// Get Gateway Status for multi-streamed.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns Gateway Status for the given stream identifier.</returns>
		private bool GetGatewayStatus(ETrafficStreamIdentifier streamIdentifier)
		{
			return this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GatewayStatus;
		}

		/// <summary>
		/// Get maximum value for traffic stream Ipv4 IP Address For Multistream.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the max IP address value.</returns>
		private string GetIpAddressMax(ETrafficStreamIdentifier streamIdentifier)
		{
			// The "IP address" getters map to the SourceAddress member of the IPv4 clone.
			return (string)this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberMaxValue("SourceAddress");
		}

		/// <summary>
		/// Get minimum value for traffic stream Ipv4 IP Address For Multistream.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the min IP address value.</returns>
		private string GetIpAddressMin(ETrafficStreamIdentifier streamIdentifier)
		{
			return (string)this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberMinValue("SourceAddress");
		}

		/// <summary>
		/// Get traffic stream Ipv4 IP Address DisplayState For Multistream.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the display state information.</returns>
		private DisplayState GetIpAddressDisplayState(ETrafficStreamIdentifier streamIdentifier)
		{
			return (DisplayState)(this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).GetMemberState("SourceAddress"));
		}

		/// <summary>
		/// Get traffic stream Ipv4 IP Address For Multistream.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the IPv4 Address.</returns>
		private string GetIpAddress(ETrafficStreamIdentifier streamIdentifier)
		{
			return this.GetTrafficStreamIpv4InjectionClone(streamIdentifier).SourceAddress;
		}

		/// <summary>
		/// Get traffic UDP Destination Port.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier.</param>
		/// <returns>Gets traffic Destination Port.</returns>
		private int GetDestinationUdpPortStream(ETrafficStreamIdentifier streamIdentifier)
		{
			return this.GetTrafficStreamUdpInjectionClone(streamIdentifier).DestinationPort;
		}

		/// <summary>
		/// Get traffic stream UDP Destination Port property.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the destination portnumber display state.</returns>
		private DisplayState GetDestinationUdpStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
		{
			return (DisplayState)(this.GetTrafficStreamUdpInjectionClone(streamIdentifier).GetMemberState("DestinationPort"));
		}

		/// <summary>
		/// Get minimum value for UDP Destination port number.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the Min destination port value.</returns>
		private int GetDestinationUdpPortMinStream(ETrafficStreamIdentifier streamIdentifier)
		{
			// Port limits use Convert.ToInt32, so a limit boxed as ushort or long still converts,
			// and a null limit gives 0.
			return Convert.ToInt32(this.GetTrafficStreamUdpInjectionClone(streamIdentifier).GetMemberMinValue("DestinationPort"));
		}

		/// <summary>
		/// Get maximum value for UDP Destination port number.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the max destination port value.</returns>
		private int GetDestinationUdpPortMaxStream(ETrafficStreamIdentifier streamIdentifier)
		{
			return Convert.ToInt32(this.GetTrafficStreamUdpInjectionClone(streamIdentifier).GetMemberMaxValue("DestinationPort"));
		}

		/// <summary>
		/// Get traffic UDP Source Port.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier.</param>
		/// <returns>Returns the source port value.</returns>
		private int GetSourceUdpPortStream(ETrafficStreamIdentifier streamIdentifier)
		{
			return this.GetTrafficStreamUdpInjectionClone(streamIdentifier).SourcePort;
		}

		/// <summary>
		/// Get traffic stream UDP Source port property.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the source portnumber display state.</returns>
		private DisplayState GetSourceUdpStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
		{
			return (DisplayState)(this.GetTrafficStreamUdpInjectionClone(streamIdentifier).GetMemberState("SourcePort"));
		}

		/// <summary>
		/// Get minimum value for UDP source port number.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the Min source port value.</returns>
		private int GetSourceUdpPortMinStream(ETrafficStreamIdentifier streamIdentifier)
		{
			// This converts like the destination port limits, with null giving 0.
			return Convert.ToInt32(this.GetTrafficStreamUdpInjectionClone(streamIdentifier).GetMemberMinValue("SourcePort"));
		}

		/// <summary>
		/// Get maximum value for UDP source port number.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the max source port value.</returns>
		private int GetSourceUdpPortMaxStream(ETrafficStreamIdentifier streamIdentifier)
		{
			return Convert.ToInt32(this.GetTrafficStreamUdpInjectionClone(streamIdentifier).GetMemberMaxValue("SourcePort"));
		}

		/// <summary>
		/// Get maximum value for traffic stream IPv6 Link Local Address For Multistream.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the max link local address value.</returns>
		private string GetIpV6LinkAddressStreamMax(ETrafficStreamIdentifier streamIdentifier)
		{
			return (string)this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberMaxValue("SourceLinkLocalAddress");
		}

		/// <summary>
		/// Get minimum value for traffic stream IPv6 Link Local Address For Multistream.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the min link local address value.</returns>
		private string GetIpV6LinkAddressStreamMin(ETrafficStreamIdentifier streamIdentifier)
		{
			return (string)this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberMinValue("SourceLinkLocalAddress");
		}

		/// <summary>
		/// Get traffic stream IPv6 Link Local Address DisplayState For Multistream.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the display state information.</returns>
		private DisplayState GetIpV6LinkAddressStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
		{
			return (DisplayState)(this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberState("SourceLinkLocalAddress"));
		}

		/// <summary>
		/// Get traffic stream IPv6 Link Local Address For Multistream.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the IPv6 Link Local Address.</returns>
		private string GetIpV6LinkAddressStream(ETrafficStreamIdentifier streamIdentifier)
		{
			return this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).SourceLinkLocalAddress;
		}

		/// <summary>
		/// Get maximum value for traffic stream IPv6 Global Address For Multistream.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the max global address value.</returns>
		private string GetIpV6GlobalAddressStreamMax(ETrafficStreamIdentifier streamIdentifier)
		{
			return (string)this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberMaxValue("SourceGlobalAddress");
		}

		/// <summary>
		/// Get minimum value for traffic stream IPv6 Global Address For Multistream.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the min global address value.</returns>
		private string GetIpV6GlobalAddressStreamMin(ETrafficStreamIdentifier streamIdentifier)
		{
			return (string)this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberMinValue("SourceGlobalAddress");
		}

		/// <summary>
		/// Get traffic stream IPv6 Global Address DisplayState For Multistream.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the display state information.</returns>
		private DisplayState GetIpV6GlobalAddressStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
		{
			return (DisplayState)(this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberState("SourceGlobalAddress"));
		}

		/// <summary>
		/// Get traffic stream IPv6 Global Address For Multistream.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the IPv6 Global Address.</returns>
		private string GetIpV6GlobalAddressStream(ETrafficStreamIdentifier streamIdentifier)
		{
			return this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).SourceGlobalAddress;
		}

		/// <summary>
		/// Get maximum value for traffic stream IPv6 Prefix Mask For Multistream.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the max prefix mask value.</returns>
		private string GetIpV6PrefixMaskStreamMax(ETrafficStreamIdentifier streamIdentifier)
		{
			// The prefix mask limits are strings, not numbers, so no numeric range is applied
			// here.
			return (string)this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberMaxValue("SourceGlobalPrefixMask");
		}

		/// <summary>
		/// Get minimum value for traffic stream IPv6 Prefix Mask For Multistream.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the min prefix mask value.</returns>
		private string GetIpV6PrefixMaskStreamMin(ETrafficStreamIdentifier streamIdentifier)
		{
			return (string)this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberMinValue("SourceGlobalPrefixMask");
		}

		/// <summary>
		/// Get traffic stream IPv6 Prefix Mask DisplayState For Multistream.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the display state information.</returns>
		private DisplayState GetIpV6PrefixMaskStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
		{
			return (DisplayState)(this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).GetMemberState("SourceGlobalPrefixMask"));
		}

		/// <summary>
		/// Get traffic stream IPv6 Prefix Mask For Multistream.
		/// </summary>
		/// <param name="streamIdentifier">The stream identifier value.</param>
		/// <returns>Returns the IPv6 Prefix Mask.</returns>
		private string GetIpV6PrefixMaskStream(ETrafficStreamIdentifier streamIdentifier)
		{
			return this.GetTrafficStreamIpv6InjectionClone(streamIdentifier).SourceGlobalPrefixMask;
		}
	}
}
