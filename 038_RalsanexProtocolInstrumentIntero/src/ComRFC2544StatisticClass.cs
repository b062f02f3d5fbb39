/*
 * Declares a managed wrapper for a COM class that reports the overall RFC 2544 statistic, created
 * through its CLSID. Every member is extern, and the runtime sends each call to the COM object by
 * DispId. Besides the shared state and inspection calls at DispIds 1 to 6 and the two base events,
 * it offers two read-only values: the current test state and which test is currently running. Both
 * are read live on each access, so two reads can differ while a test advances.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated. The ComSourceInterfaces
    /// string lists the event interfaces that the events bind through.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("D5281759-350F-45A1-8D58-4601BD74D1A3")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("Ralsanex.Protocol.Instrument.Interop.IRFC2544StatisticEvents\0Metri" +
        "no.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Int" +
        "erop.IBaseObjectEvents2\0\0")]
    public class ComRFC2544StatisticClass : IRFC2544Statistic, ComRFC2544Statistic, IRFC2544StatisticEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event {
        /// <summary>
        /// Adding a handler connects a sink to the COM object's connection point for this base
        /// event.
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
        /// Read-only, with the getter on DispId 7. ComRFC2544TestStatisticClass exposes a property
        /// of the same name and type at DispId 9, so late-bound callers must use the id of the
        /// object they hold.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern ERFC2544TestState TestState { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Read-only. It names the RFC 2544 test type currently in progress, as an ERFC2544TestType
        /// value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern ERFC2544TestType CurrentTest { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
