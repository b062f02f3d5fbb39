/*
 * Exposes a COM statistics object for the receive side, whose extern members the runtime forwards
 * to the COM server. Beyond the common state and member-limit queries, it looks up one alarm by
 * EDs3AlarmType and one error by EDs3ErrorType, and returns each as a COM interface. NotifyUpdate
 * is raised through one of the event source interfaces listed on the class. Unlike the
 * configuration and injection objects, it has no settable properties.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The source interface names are one null-separated string ending in a double null.
    /// ClassInterface 0 means no class interface is generated.
    /// </summary>
    [ComImport, ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IDs3StatisticRxEvents\0\0"), GuidAttribute("60B5061B-8EFF-44D2-8AF3-BA192E3D8ED3"), ClassInterface((short) 0)]
    public class ComDs3StatisticRxClass : IDs3StatisticRx, ComDs3StatisticRx, IBaseObjectEvents_Event, IDs3StatisticRxEvents_Event
    {
        /// <summary>
        /// Subscribing connects the handler to the COM event source, and unsubscribing disconnects
        /// it.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// The value comes back as a VARIANT unpacked into object, so the caller casts it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        /// <summary>
        /// The parameter, despite its property-like name, is an EDs3AlarmType value passed in. The
        /// result is a COM interface pointer wrapped by the runtime.
        /// </summary>
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComAlarm GetAlarm([In] EDs3AlarmType AlarmType);
        /// <summary>
        /// The lookup is keyed by one EDs3ErrorType. The ComError comes back as a COM interface.
        /// </summary>
        [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComError GetError([In] EDs3ErrorType errorType);
    }
}
