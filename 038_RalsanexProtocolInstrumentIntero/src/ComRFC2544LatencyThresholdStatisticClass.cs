/*
 * Declares a managed wrapper for a COM class that reports latency threshold statistics, created
 * through the CLSID in its Guid attribute. Members are extern, and the runtime dispatches each one
 * to the COM object by its DispId. It exposes the shared state and inspection calls at DispIds 1
 * to 6 and the NotifyUpdate and ObjectChanged events, and adds one query: the threshold crossing
 * indication for a named member.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// ComImport with ClassInterfaceType.None means callers work through the implemented
    /// interfaces. The null-separated, double-null-ended list names the event interfaces whose
    /// connection points back the events.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("CD8ED616-D0F1-4EF7-95B6-14A9E041CF26")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("Ralsanex.Protocol.Instrument.Interop.IRFC2544LatencyThresholdStatistic" +
        "Events\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.In" +
        "strument.Interop.IBaseObjectEvents2\0\0")]
    public class ComRFC2544LatencyThresholdStatisticClass : IRFC2544LatencyThresholdStatistic, ComRFC2544LatencyThresholdStatistic, IRFC2544LatencyThresholdStatisticEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event {
        /// <summary>
        /// Subscribing attaches a sink to the COM object's connection point; handlers are called
        /// when the COM object raises NotifyUpdate.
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
        /// memberName is passed in as a BSTR, and the crossing indication comes back as an enum
        /// marshalled as a 32-bit integer. It is read-only here, since this type has no matching
        /// setter.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(25)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        public virtual extern ECrossingIndication GetThresholdCrossingIndication([In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberName);
    }
}
