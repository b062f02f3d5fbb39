namespace Ralsanex.Protocol.Rsc.Instrument
{
  using Ralsanex.Kernos.Instrument;
  using Ralsanex.Kernos.Platform;
  using Ralsanex.Protocol.Design.Instrument;
  using DateTimes = Ralsanex.Kernos.Platform.DateTimes;

  /// <summary>
  /// 		   Member Ids for the RSC instrument.
  /// 		 
  /// </summary>
  public class MemberIdsRsc
  {
    /// <summary>
    /// 		   A member to hold the status of the RSC link.
    /// 		 
    /// </summary>
    public const string RscStatus = "RscStatus";
    /// <summary>
    /// 		   A member to set/get the status of the RSC link.
    /// 		 
    /// </summary>
    public const string RscScanningStatus = "ScanningStatus";
    /// <summary>
    /// 		   The desired remote mode status for the RSC (EEO) peer port. This should be set to TRUE to control the remote device which performs remote loopback.
    /// 		 
    /// </summary>
    public const string RscRemoteStatus = "RemoteStatus";
    /// <summary>
    /// Member id for the network identifier of the RSC link.
    /// </summary>
    public const string RscNetworkIdentifier = "NetworkIdentifier";
    /// <summary>
    /// 		   The list of remote devices that the signaling layer is configured to unicast RSC GETs.
    /// 		 
    /// </summary>
    public const string RscUnicastDestination = "UnicastDestinations";
    /// <summary>
    /// 		   The list of remote devices that the signaling layer is configured to unicast RSC IPv6 GETs.
    /// 		 
    /// </summary>
    public const string RscUnicastDestinationIpv6 = "UnicastDestinationsIpv6";
    /// <summary>
    /// 		   The dual test set status of the RSC plug-in.
    /// 		 
    /// </summary>
    public const string DTSStatus = "RscDualTestSet";
    /// <summary>
    /// 		   List of Remote Devices that is discovered to be reachable by unicast and are ready to control and query.
    /// 		 
    /// </summary>
    public const string RscRemoteList = "Remotes";
    /// <summary>
    /// 		   List of Remote Capabilities of the Unit under test.
    /// 		 
    /// </summary>
    public const string RscRemoteCapabilityList = "RscRemoteCapability";
    /// <summary>
    /// 		   A list of outgoing addresses that will be used by the signaling engine to broadcast discover messages.
    /// 		 
    /// </summary>
    public const string RscBroadcastDestination = "BroadcastDestination";
    /// <summary>
    /// 		   This member is used to set/get the multicast address of all Remote nodes. This address is used by RSC DISCOVER messages while Broadcast Discover mode is disabled.
    /// 		 
    /// </summary>
    public const string RscAllNodesMulticastDestination = "AllNodeMulticastDestination";
    /// <summary>
    /// 		   This member is used to determine reachability of the Unit under test.
    /// 		 
    /// </summary>
    public const string RscConnectionStatus = "ConnectionStatus";
    /// <summary>
    /// 		   IP4 address of the Unit Under Test.
    /// 		 
    /// </summary>
    public const string RscIpv4Address = "Ipv4Address";
    /// <summary>
    /// 		   Link Local address of the Unit Under Test.
    /// 		 
    /// </summary>
    public const string RscIpv6Address = "Ipv6Address";
    /// <summary>
    /// The constant name and its string differ: the id sent to the instrument is "ConnectionState".
    /// Keep it distinct from RscConnectionStatus, whose string is "ConnectionStatus".
    /// </summary>
    public const string RscConnectivityStatus = "ConnectionState";
    /// <summary>
    /// 		   This member holds a unique identifier for a Remote.
    /// 		 
    /// </summary>
    public const string RscIdentifier = "Identifier";
  }
}
