/*
 * Supplies the display text for Ethernet port settings by pairing each label with a
 * language-section identifier and a dotted resource key, then passing both to the inherited
 * GetString. Fixed captions are read-only properties. Captions that depend on a value are methods
 * that append the raw value to a key prefix, so GetSpeedItem("X") looks up
 * "InterfaceSetup.Speed.X". The class keeps no state of its own beyond what the base constructor
 * receives, so its members can be called in any order and each read performs a fresh GetString
 * call.
 */
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Port.Presentation {
	/// <summary>
	/// All lookups go through StringLoader.GetString, which receives the globalization services
	/// handed to the constructor.
	/// </summary>
	public class EthernetPortStringLoader : StringLoader, IEthernetPortStringLoader {
		public EthernetPortStringLoader( IGlobalizationServices globalizationServices )
		: base( globalizationServices ) {}

		#region Properties

		/// <summary>
		/// The caption comes from the LanguagePort section, while GetPortIdItem reads its items
		/// from LanguageInterfaceSetup.
		/// </summary>
		public string PortId {
			get { return GetString( LanguagePort.ID, "Port.PortId" ); }
		}

		public string PortType {
			get { return GetString( LanguageInterfaceSetup.ID, "InterfaceSetup.PortType" ); }
		}
		
		public string AutoNegotiation {
			get { return GetString( LanguageInterfaceSetup.ID, "InterfaceSetup.AutoNeg.AutoNegotiation" ); }
		}

		/// <summary>
		/// Speed and Clock read shared Design.Common keys rather than InterfaceSetup keys, so any
		/// other code reading those keys shows the same text.
		/// </summary>
		public string Speed {
			get { return GetString( LanguageDesign.ID, "Design.Common.Speed" ); }
		}

		public string Duplex {
			get { return GetString( LanguageInterfaceSetup.ID, "InterfaceSetup.Duplex" ); }
		}

		public string FlowControl {
			get { return GetString( LanguageInterfaceSetup.ID, "InterfaceSetup.AutoNeg.FlowControl" ); }
		}

		public string Clock {
			get { return GetString( LanguageDesign.ID, "Design.Common.Clock" ); }
		}

		public string MacAddress {
			get { return GetString( LanguageInterfaceSetup.ID, "InterfaceSetup.MacAddress" ); }
		}

		public string SourceMacAddress {
			get { return GetString( LanguageInterfaceSetup.ID, "InterfaceSetup.SourceMacAddress" ); }
		}

		public string DHCP {
			get { return GetString( LanguageInterfaceSetup.ID, "InterfaceSetup.Dhcp" ); }
		}

		public string IpAddress {
			get { return GetString( LanguageInterfaceSetup.ID, "InterfaceSetup.IpAddress" ); }
		}

		public string SourceIpAddress {
			get { return GetString( LanguageInterfaceSetup.ID, "InterfaceSetup.SourceIpAddress" ); }
		}

		public string SubnetMask {
			get { return GetString( LanguageInterfaceSetup.ID, "InterfaceSetup.SubnetMask" ); }
		}

		public string DefaultGateway {
			get { return GetString( LanguageInterfaceSetup.ID, "InterfaceSetup.DefaultGateway" ); }
		}

		public string DHCPServerAddress {
			get { return GetString( LanguageInterfaceSetup.ID, "InterfaceSetup.ServerAddress" ); }
		}

		public string DHCPLeaseObtained {
			get { return GetString( LanguageInterfaceSetup.ID, "InterfaceSetup.DhcpLeaseObtained" ); }
		}

		public string DHCPLeaseExpires {
			get { return GetString( LanguageInterfaceSetup.ID, "InterfaceSetup.DhcpLeaseExpires" ); }
		}


		public string VLAN {
			get { return GetString( LanguageInterfaceSetup.ID, "InterfaceSetup.Vlan" ); }
		}

		/// <summary>
		/// Reads the same key as VLAN, so both captions are always identical and changing that
		/// resource changes both.
		/// </summary>
		public string StackedVlan {
			get { return GetString( LanguageInterfaceSetup.ID, "InterfaceSetup.Vlan" ); }
		}

		public string VLAN1ID {
			get { return GetString( LanguageVlan.ID, "Vlan.VlanNo1Id" ); }
		}

		public string VLAN2ID {
			get { return GetString( LanguageVlan.ID, "Vlan.VlanNo2Id" ); }
		}

		public string VLAN3ID {
			get { return GetString( LanguageVlan.ID, "Vlan.VlanNo3Id" ); }
		}

		/// <summary>
		/// All three priority properties resolve to one key, so the captions carry no VLAN number
		/// and differ only by where they are shown.
		/// </summary>
		public string Vlan1Priority {
			get { return GetString( LanguageVlan.ID, "Vlan.Priority" ); }
		}

		public string Vlan2Priority {
			get { return GetString( LanguageVlan.ID, "Vlan.Priority" ); }
		}

		public string Vlan3Priority {
			get { return GetString( LanguageVlan.ID, "Vlan.Priority" ); }
		}

		/// <summary>
		/// Same pattern as the priority captions: one shared key for all three VLAN levels.
		/// </summary>
		public string Vlan1Type {
			get { return GetString( LanguageVlan.ID, "Vlan.Type" ); }
		}

		public string Vlan2Type {
			get { return GetString( LanguageVlan.ID, "Vlan.Type" ); }
		}

		public string Vlan3Type {
			get { return GetString( LanguageVlan.ID, "Vlan.Type" ); }
		}

		/// <summary>
		/// The three drop-eligible captions share a single key as well.
		/// </summary>
		public string Vlan1DropEligible {
			get { return GetString( LanguageVlan.ID, "Vlan.DropEligible" ) ; }
		}
		
		public string Vlan2DropEligible {
			get { return GetString( LanguageVlan.ID, "Vlan.DropEligible" ) ; }
		}

		public string Vlan3DropEligible {
			get { return GetString( LanguageVlan.ID, "Vlan.DropEligible" ) ; }
		}

		public string OnOff {
			get { return GetString( LanguageDesign.ID, "Design.Presentation.OnOff" ); }
		}

		/// <summary>
		/// Builds the same key that GetStackedVlanItem("None") produces, so both return the same
		/// text.
		/// </summary>
		public string None {
			get { return GetString( LanguageVlan.ID, "Vlan.StackedVlan.None" ); }
		} 
		

		#endregion

		#region Methods

		/// <summary>
		/// Each item method inserts its argument verbatim with string.Format, with no trimming,
		/// case change or validation, so the argument must match the resource key suffix exactly; a
		/// null argument formats as empty and yields the key "InterfaceSetup.PortType.".
		/// </summary>
		public string GetPortTypeItem( string portType ) {
			return GetString( LanguageInterfaceSetup.ID, string.Format( "InterfaceSetup.PortType.{0}", portType ) );
		}

		public string GetPortIdItem( string portId ) {
			return GetString( LanguageInterfaceSetup.ID, string.Format( "InterfaceSetup.PortId.{0}", portId ) );
		}

		public string GetSpeedItem( string speed ) {
			return GetString( LanguageInterfaceSetup.ID, string.Format( "InterfaceSetup.Speed.{0}", speed ) );
		}

		public string GetDuplexItem( string duplex ) {
			return GetString( LanguageInterfaceSetup.ID, string.Format( "InterfaceSetup.Duplex.{0}", duplex ) );
		}

		/// <summary>
		/// The LocalClock prefix is a separate key family from the ClockMode prefix used by
		/// GetClockModeItem, so the same argument can map to different text in the two methods.
		/// </summary>
		public string GetLocalClockItem( string localClock ) {
			return GetString( LanguageInterfaceSetup.ID, string.Format( "InterfaceSetup.LocalClock.{0}", localClock ) );
		}

		public string GetFlowControlItem( string flowControl ) {
			return GetString( LanguageInterfaceSetup.ID, string.Format( "InterfaceSetup.FlowControl.{0}", flowControl ) );
		}

		/// <summary>
		/// The VLAN item methods look up keys in the LanguageVlan section, not InterfaceSetup.
		/// </summary>
		public string GetVlanTypeItem( string vlanType ) {
			return GetString( LanguageVlan.ID, string.Format( "Vlan.VlanType.{0}", vlanType ) );
		}

		public string GetVlanPriorityItem( string vlanPriority ) {
			return GetString( LanguageVlan.ID, string.Format( "Vlan.VlanPriority.{0}", vlanPriority ) );
		}

		public string GetStackedVlanItem( string stackedVlan ) {
			return GetString( LanguageVlan.ID, string.Format( "Vlan.StackedVlan.{0}", stackedVlan ) );
		}

		public string GetIpVersionItem( string version ) {
			return GetString( LanguageInterfaceSetup.ID, string.Format( "InterfaceSetup.IpVersion.{0}", version ) );
		}

		/// <summary>
		/// Its key "InterfaceSetup.IpVersion" is the prefix that GetIpVersionItem extends, so the
		/// caption and its items stay grouped under one key.
		/// </summary>
		public string IpVersion {
			get { return GetString( LanguageInterfaceSetup.ID, "InterfaceSetup.IpVersion" ); }
		}

		public string IpGroupHeader {
			get { return GetString( LanguageInterfaceSetup.ID, "InterfaceSetup.IpConfigPopup" ); }
		}

		/// <summary>
		/// Global and link-local address modes use separate prefixes, so each needs its own
		/// resource entries even when the mode values are the same.
		/// </summary>
		public string GetIpv6GlobalAddressModeItem( string globalAddressMode ) {
			return GetString( LanguageInterfaceSetup.ID, string.Format( "InterfaceSetup.GlobalAddress.{0}", globalAddressMode ) );
		}

		public string GetIpv6LinkLocalAddressModeItem( string linkLocalAddressMode ) {
			return GetString( LanguageInterfaceSetup.ID, string.Format( "InterfaceSetup.LinkLocalAddress.{0}", linkLocalAddressMode ) );
		}

		public string AddressMode {
			get { return GetString( LanguageInterfaceSetup.ID, "InterfaceSetup.AddressMode" ); }
		}

		public string InterfaceID {
			get { return GetString( LanguageInterfaceSetup.ID, "InterfaceSetup.InterfaceIDCoupled" ); }
		}

		public string LinkLocalAddress {
			get { return GetString( LanguageInterfaceSetup.ID, "InterfaceSetup.Link-LocalIPv6Address" ); }
		}
		
		public string GlobalAddress {
			get { return GetString( LanguageInterfaceSetup.ID, "InterfaceSetup.GlobalIPv6Address" ); }
		}

		/// <summary>
		/// Reads the key exactly as written; the key must match that spelling in the resources.
		/// </summary>
		public string Address {
			get { return GetString( LanguageInterfaceSetup.ID, "InterfaceSetup.Addres" ); }
		}

		public string GlobalPrefixMask {
			get { return GetString( LanguageInterfaceSetup.ID, "InterfaceSetup.PrefixMask" ); }
		}
		
		public string GetDefaultGatewayAddressModeItem( string defaultAddressMode ) { 
			return GetString( LanguageInterfaceSetup.ID, string.Format( "InterfaceSetup.DefaultAddress.{0}", defaultAddressMode ) ); 
		}

		/// <summary>
		/// The key has no link-local part, so any address-state value, for example "X", resolves to
		/// "InterfaceSetup.AddressState.X".
		/// </summary>
		public string GetAddressStatusItem( string linkLocalAddressStatus ) { 
			return GetString( LanguageInterfaceSetup.ID, string.Format( "InterfaceSetup.AddressState.{0}", linkLocalAddressStatus ) ); 
		}

		public string GetDefaultGatewayStatusItem( string defaultGatewayStatus ) { 
			return GetString( LanguageInterfaceSetup.ID, string.Format( "InterfaceSetup.DefaultGatewayStatus.{0}", defaultGatewayStatus ) ); 
		}

		/// <summary>
		/// Returns the generic Design.InvalidValue text, which carries no prefix-specific wording.
		/// </summary>
		public string InvalidPrefixMassk {
			get { return GetString( LanguageDesign.ID, "Design.InvalidValue" ); }
		}

		/// <summary>
		/// Negotiation states are resolved in the LanguagePort section under the
		/// "Port.EAutoNegotiationState." prefix, unlike the other item methods.
		/// </summary>
		public string GetNegotiationStateItem( string negotiationState ) { 
			return GetString( LanguagePort.ID, string.Format( "Port.EAutoNegotiationState.{0}", negotiationState ) ); 
		}

		public string ClockMode {
			get { return GetString( LanguageInterfaceSetup.ID, "InterfaceSetup.ClockMode" ); }
		}

		/// <summary>
		/// Shares the "InterfaceSetup.ClockMode" prefix with the ClockMode caption and appends the
		/// argument after a dot.
		/// </summary>
		public string GetClockModeItem( string clockType ) { 
			return GetString( LanguageInterfaceSetup.ID, string.Format( "InterfaceSetup.ClockMode.{0}", clockType ) ); 
		}

		#endregion
	}
}
