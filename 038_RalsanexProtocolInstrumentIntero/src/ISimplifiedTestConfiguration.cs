/*
 * Declares the dual COM interface for a simplified test setup. Methods named Available return
 * lists of the choices offered: ports, application types, topologies, protocols, clock and
 * loopback modes, and per-port types. Per-port getters and setters take an EPortId argument,
 * separate from the PortId property. Boolean checks report which test modes are available, and the
 * read-write properties hold the current selections.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
  using System.Runtime.InteropServices;
  
  
  [ComImport]
  [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
  [GuidAttribute("F08011AA-7389-474F-A127-936B4C7BCB34")]
  public interface ISimplifiedTestConfiguration : IBaseObject {
    
    [DispId(1)]
    EObjectState GetObjectState();
    
    [DispId(2)]
    EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr)] [In] string memberId);
    
    [DispId(3)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object GetMemberMinValue([MarshalAs(UnmanagedType.BStr)] [In] string memberId);
    
    [DispId(4)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr)] [In] string memberId);
    
    [DispId(5)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ComMemberList GetAvailableMembers();
    
    [DispId(6)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object GetClone();
    
    /// <summary>
    /// Each list comes back as an interface pointer wrapped in its Com class, not as a managed
    /// array.
    /// </summary>
    [DispId(26)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ComPortIdList GetAvailablePortIds();
    
    [DispId(28)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ComApplicationTypeList GetAvailableApplicationTypes();
    
    [DispId(30)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ComTopologyList GetAvailableTopologies();
    
    /// <summary>
    /// The port is passed in explicitly, so these calls can address a port other than the one held
    /// in the PortId property.
    /// </summary>
    [DispId(31)]
    EPortType GetPortType([In] EPortId PortId);
    
    [DispId(32)]
    void SetPortType([In] EPortId PortId, [In] EPortType portType);
    
    /// <summary>
    /// The list depends on the port passed in, unlike the port-independent lists declared above.
    /// </summary>
    [DispId(33)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ComPortTypeList GetAvailablePortTypes([In] EPortId PortId);
    
    [DispId(35)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ComProtocolTypeList GetAvailableProtocolTypes();
    
    [DispId(36)]
    bool GetCableTestAvailability();
    
    /// <summary>
    /// DispId 46 is declared ahead of 45 because vtable slots follow declaration order, not DispId.
    /// Reordering these breaks early-bound callers, while late-bound callers still resolve by
    /// DispId.
    /// </summary>
    [DispId(46)]
    bool GetThroughModeAvailability();
    
    [DispId(45)]
    bool GetTrafficGenTestAvailability();
    
    [DispId(37)]
    bool GetSmartLoopBackAvailability();
    
    [DispId(38)]
    EInterfaceType GetInterfaceType([In] EPortId PortId);
    
    [DispId(39)]
    void SetInterfaceType([In] EPortId PortId, [In] EInterfaceType interfaceType);
    
    [DispId(40)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ComInterfaceTypeList GetAvailableInterfaceTypes([In] EPortId PortId);
    
    [DispId(42)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ComClockModeList GetAvailableClockModes();
    
    [DispId(44)]
    bool GetModule850GLStatus();
    
    [DispId(47)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ComLoopbackModeList GetAvailableLoopbackModes();
    
    [DispId(49)]
    bool GetEtherSamAvailability();
    /// <summary>
    /// Properties from DispId 50 onward hold the selections, and each get/set pair takes two vtable
    /// slots in this order.
    /// </summary>
    [System.Runtime.InteropServices.DispId(50)]
    EApplicationType ApplicationType { get; set; }

    [System.Runtime.InteropServices.DispId(51)]
    ETopology Topology { get; set; }

    [System.Runtime.InteropServices.DispId(52)]
    EPortId PortId { get; set; }

    [System.Runtime.InteropServices.DispId(53)]
    EProtocolType ProtocolType { get; set; }

    [System.Runtime.InteropServices.DispId(54)]
    EClockMode ClockMode { get; set; }

    [System.Runtime.InteropServices.DispId(55)]
    bool ThroughModeStatus { get; set; }

    [System.Runtime.InteropServices.DispId(56)]
    ELoopbackMode LoopbackMode { get; set; }
  }
}
