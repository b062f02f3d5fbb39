/*
 * Declares a managed wrapper for a COM class that holds RFC 2544 throughput configuration, created
 * through its CLSID. Every member is extern and dispatched to the COM object by DispId. Beyond the
 * shared state and inspection calls and the two base events, it adds a read and a write of the
 * maximum rate at DispIds 50 and 51. The read returns a bandwidth-rate object, while the write
 * takes a rate type and a number, so the two sides are not symmetric in shape.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// ClassInterfaceType.None leaves callers to use the implemented interfaces. The event
    /// interface list is null-separated and ends in a double null.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("E2EE7FC2-D235-4167-8D4C-7FF98CDCE325")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("Ralsanex.Protocol.Instrument.Interop.IRFC2544ThroughputConfigurationEv" +
        "ents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Ins" +
        "trument.Interop.IBaseObjectEvents2\0\0")]
    public class ComRFC2544ThroughputConfigurationClass : IRFC2544ThroughputConfiguration, ComRFC2544ThroughputConfiguration, IRFC2544ThroughputConfigurationEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event {
        /// <summary>
        /// Adding a handler subscribes to the COM object's connection point for this event.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        public virtual extern EObjectState GetObjectState();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        public virtual extern EObjectState GetMemberState([In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(6)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object GetClone();
        
        /// <summary>
        /// Returns a COM interface pointer wrapped as ComBandwidthRate, rather than a bare number,
        /// so the rate type stays with the value.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(50)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ComBandwidthRate GetMaximumRate();
        
        /// <summary>
        /// rateType crosses as a 32-bit integer and maxRate as a double, both passed in only. The
        /// number is read in the units that rateType selects.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(51)]
        public virtual extern void SetMaximumRate([In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] EBandwidthRate rateType, [In()] double maxRate);
    }
}
