/*
 * Wraps a COM object that reads and writes Ethernet settings port by port: IPv4 address, subnet
 * mask and gateway, auto-negotiation, sequence and stream-analysis tags, DHCP, IP version, and the
 * IPv6 source and gateway addresses with their modes. Creating the class with new asks COM for the
 * object registered under the class Guid. Every member is extern, so the runtime forwards each
 * call to that object, using the dispatch id on the member. Each getter takes an EPortId, and each
 * setter takes the EPortId plus the new value, so every setting is kept separately per port. Two
 * events come back from the object through the source interfaces named on the class.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  /// <summary>
  /// ComSourceInterfaces lists three event source interfaces separated by \0, and a double \0 ends
  /// the list. ClassInterfaceType.None means no class interface is exposed, so the object is
  /// reached only through the interfaces it implements. Dispatch ids 1 to 6 belong to the
  /// IBaseObject members. Ids 77 to 110 are the Ethernet members in get/set pairs, where the getter
  /// takes the odd id and its setter the next even one: GetIpAddress is 77 and SetIpAddress is 78,
  /// up to GetIpv6DefaultGatewayAddress at 109 and SetIpv6DefaultGatewayAddress at 110. Strings
  /// cross as BSTR. GetMemberMinValue and GetMemberMaxValue return a VARIANT as a boxed object, so
  /// callers must check its runtime type before using it.
  /// </summary>
  [ComImport()]
  [ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IDefaultTestPreferencesEthernetEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
  [Guid("5A484401-6A3F-42A7-A30F-9FB021D53A51")]
  [ClassInterface(ClassInterfaceType.None)]
  public class ComDefaultTestPreferencesEthernetClass : IDefaultTestPreferencesEthernet, ComDefaultTestPreferencesEthernet, IDefaultTestPreferencesEthernetEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
  {
    /// <summary>
    /// The runtime supplies the add and remove accessors of this extern event, hooking each handler
    /// to the IBaseObjectEvents source listed on the class so the COM object can call it.
    /// </summary>
    public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
    /// <summary>
    /// ObjectChanged is tied to the IBaseObjectEvents2 source in the same way. The class body
    /// declares only these two base events; none of the members of
    /// IDefaultTestPreferencesEthernetEvents are declared here.
    /// </summary>
    public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

    // 
    // IBaseObject method GetObjectState.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();
    // 
    // IBaseObject method GetMemberState.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
    // 
    // IBaseObject method GetMemberMinValue.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
    // 
    // IBaseObject method GetMemberMaxValue.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
    // 
    // IBaseObject method GetAvailableMembers.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();
    // 
    // IBaseObject method GetClone.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(6)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    public virtual extern object GetClone();
    // 
    // IDefaultTestPreferencesEthernet method GetIpAddress.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(77)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string GetIpAddress([In] Ralsanex.Protocol.Instrument.Interop.EPortId PortId);
    // 
    // IDefaultTestPreferencesEthernet method SetIpAddress.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(78)]
    public virtual extern void SetIpAddress([In] Ralsanex.Protocol.Instrument.Interop.EPortId PortId, [In, MarshalAs(UnmanagedType.BStr)] string interfaceIpAddress);
    // 
    // IDefaultTestPreferencesEthernet method GetSubnetMask.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(79)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string GetSubnetMask([In] Ralsanex.Protocol.Instrument.Interop.EPortId PortId);
    // 
    // IDefaultTestPreferencesEthernet method SetSubnetMask.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(80)]
    public virtual extern void SetSubnetMask([In] Ralsanex.Protocol.Instrument.Interop.EPortId PortId, [In, MarshalAs(UnmanagedType.BStr)] string interfaceSubnetMask);
    // 
    // IDefaultTestPreferencesEthernet method GetGatewayStatus.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(81)]
    public virtual extern bool GetGatewayStatus([In] Ralsanex.Protocol.Instrument.Interop.EPortId PortId);
    // 
    // IDefaultTestPreferencesEthernet method SetGatewayStatus.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(82)]
    public virtual extern void SetGatewayStatus([In] Ralsanex.Protocol.Instrument.Interop.EPortId PortId, [In] bool interfaceGatewayStatus);
    // 
    // IDefaultTestPreferencesEthernet method GetGatewayAddress.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(83)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string GetGatewayAddress([In] Ralsanex.Protocol.Instrument.Interop.EPortId PortId);
    // 
    // IDefaultTestPreferencesEthernet method SetGatewayAddress.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(84)]
    public virtual extern void SetGatewayAddress([In] Ralsanex.Protocol.Instrument.Interop.EPortId PortId, [In, MarshalAs(UnmanagedType.BStr)] string interfaceGatewayAddress);
    // 
    // IDefaultTestPreferencesEthernet method GetAutoNegStatus.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(85)]
    public virtual extern bool GetAutoNegStatus([In] Ralsanex.Protocol.Instrument.Interop.EPortId PortId);
    // 
    // IDefaultTestPreferencesEthernet method SetAutoNegStatus.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(86)]
    public virtual extern void SetAutoNegStatus([In] Ralsanex.Protocol.Instrument.Interop.EPortId PortId, [In] bool autoNegoStatus);
    // 
    // IDefaultTestPreferencesEthernet method GetSequenceTagStatus.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(87)]
    public virtual extern bool GetSequenceTagStatus([In] Ralsanex.Protocol.Instrument.Interop.EPortId PortId);
    // 
    // IDefaultTestPreferencesEthernet method SetSequenceTagStatus.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(88)]
    public virtual extern void SetSequenceTagStatus([In] Ralsanex.Protocol.Instrument.Interop.EPortId PortId, [In] bool SequenceTag);
    // 
    // IDefaultTestPreferencesEthernet method GetStreamAnalysisTagStatus.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(89)]
    public virtual extern bool GetStreamAnalysisTagStatus([In] Ralsanex.Protocol.Instrument.Interop.EPortId PortId);
    // 
    // IDefaultTestPreferencesEthernet method SetStreamAnalysisTagStatus.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(90)]
    public virtual extern void SetStreamAnalysisTagStatus([In] Ralsanex.Protocol.Instrument.Interop.EPortId PortId, [In] bool StreamAnalysisTag);
    // 
    // IDefaultTestPreferencesEthernet method GetDHCPStatus.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(91)]
    public virtual extern bool GetDHCPStatus([In] Ralsanex.Protocol.Instrument.Interop.EPortId PortId);
    // 
    // IDefaultTestPreferencesEthernet method SetDHCPStatus.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(92)]
    public virtual extern void SetDHCPStatus([In] Ralsanex.Protocol.Instrument.Interop.EPortId PortId, [In] bool DHCPStatus);
    // 
    // IDefaultTestPreferencesEthernet method GetIpVersion.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(93)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.EIpVersion GetIpVersion([In] Ralsanex.Protocol.Instrument.Interop.EPortId PortId);
    // 
    // IDefaultTestPreferencesEthernet method SetIpVersion.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(94)]
    public virtual extern void SetIpVersion([In] Ralsanex.Protocol.Instrument.Interop.EPortId PortId, [In] Ralsanex.Protocol.Instrument.Interop.EIpVersion interfaceIpVersion);
    // 
    // IDefaultTestPreferencesEthernet method GetIpv6SourceLinkLocalAddressMode.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(95)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.EIpv6LinkLocalAddressMode GetIpv6SourceLinkLocalAddressMode([In] Ralsanex.Protocol.Instrument.Interop.EPortId PortId);
    // 
    // IDefaultTestPreferencesEthernet method SetIpv6SourceLinkLocalAddressMode.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(96)]
    public virtual extern void SetIpv6SourceLinkLocalAddressMode([In] Ralsanex.Protocol.Instrument.Interop.EPortId PortId, [In] Ralsanex.Protocol.Instrument.Interop.EIpv6LinkLocalAddressMode interfaceIpv6SourceLinkLocalAddressMode);
    // 
    // IDefaultTestPreferencesEthernet method GetIpv6SourceLinkLocalAddress.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(97)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string GetIpv6SourceLinkLocalAddress([In] Ralsanex.Protocol.Instrument.Interop.EPortId PortId);
    // 
    // IDefaultTestPreferencesEthernet method SetIpv6SourceLinkLocalAddress.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(98)]
    public virtual extern void SetIpv6SourceLinkLocalAddress([In] Ralsanex.Protocol.Instrument.Interop.EPortId PortId, [In, MarshalAs(UnmanagedType.BStr)] string interfaceIpv6SourceLinkLocalAddress);
    // 
    // IDefaultTestPreferencesEthernet method GetIpv6SourceGlobalAddressMode.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(99)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.EIpv6GlobalAddressMode GetIpv6SourceGlobalAddressMode([In] Ralsanex.Protocol.Instrument.Interop.EPortId PortId);
    // 
    // IDefaultTestPreferencesEthernet method SetIpv6SourceGlobalAddressMode.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(100)]
    public virtual extern void SetIpv6SourceGlobalAddressMode([In] Ralsanex.Protocol.Instrument.Interop.EPortId PortId, [In] Ralsanex.Protocol.Instrument.Interop.EIpv6GlobalAddressMode interfaceIpv6SourceGlobalAddressMode);
    // 
    // IDefaultTestPreferencesEthernet method GetIpv6SourceGlobalAddress.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(101)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string GetIpv6SourceGlobalAddress([In] Ralsanex.Protocol.Instrument.Interop.EPortId PortId);
    // 
    // IDefaultTestPreferencesEthernet method SetIpv6SourceGlobalAddress.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(102)]
    public virtual extern void SetIpv6SourceGlobalAddress([In] Ralsanex.Protocol.Instrument.Interop.EPortId PortId, [In, MarshalAs(UnmanagedType.BStr)] string interfaceIpv6SourceGlobalAddress);
    // 
    // IDefaultTestPreferencesEthernet method GetIpv6SourceGlobalPrefixMask.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(103)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string GetIpv6SourceGlobalPrefixMask([In] Ralsanex.Protocol.Instrument.Interop.EPortId PortId);
    // 
    // IDefaultTestPreferencesEthernet method SetIpv6SourceGlobalPrefixMask.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(104)]
    public virtual extern void SetIpv6SourceGlobalPrefixMask([In] Ralsanex.Protocol.Instrument.Interop.EPortId PortId, [In, MarshalAs(UnmanagedType.BStr)] string interfaceIpv6SourceGlobalPrefixMask);
    // 
    // IDefaultTestPreferencesEthernet method GetIpv6GlobalToLocalAddressCoupledStatus.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(105)]
    public virtual extern bool GetIpv6GlobalToLocalAddressCoupledStatus([In] Ralsanex.Protocol.Instrument.Interop.EPortId PortId);
    // 
    // IDefaultTestPreferencesEthernet method SetIpv6GlobalToLocalAddressCoupledStatus.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(106)]
    public virtual extern void SetIpv6GlobalToLocalAddressCoupledStatus([In] Ralsanex.Protocol.Instrument.Interop.EPortId PortId, [In] bool interfaceIpv6GlobalToLocalAddressCoupledStatus);
    // 
    // IDefaultTestPreferencesEthernet method GetIpv6DefaultGatewayAddressMode.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(107)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.EIpv6DefaultGatewayAddressMode GetIpv6DefaultGatewayAddressMode([In] Ralsanex.Protocol.Instrument.Interop.EPortId PortId);
    // 
    // IDefaultTestPreferencesEthernet method SetIpv6DefaultGatewayAddressMode.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(108)]
    public virtual extern void SetIpv6DefaultGatewayAddressMode([In] Ralsanex.Protocol.Instrument.Interop.EPortId PortId, [In] Ralsanex.Protocol.Instrument.Interop.EIpv6DefaultGatewayAddressMode interfaceIpv6DefaultGatewayAddressMode);
    // 
    // IDefaultTestPreferencesEthernet method GetIpv6DefaultGatewayAddress.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(109)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string GetIpv6DefaultGatewayAddress([In] Ralsanex.Protocol.Instrument.Interop.EPortId PortId);
    // 
    // IDefaultTestPreferencesEthernet method SetIpv6DefaultGatewayAddress.
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(110)]
    public virtual extern void SetIpv6DefaultGatewayAddress([In] Ralsanex.Protocol.Instrument.Interop.EPortId PortId, [In, MarshalAs(UnmanagedType.BStr)] string interfaceIpv6DefaultGatewayAddress);
  }
}
