/*
 * Wraps a COM software-option statistic object so .NET code can call its dispatch members and
 * subscribe to its events. Every member is extern and is carried out by the COM object.
 * NotifyUpdate and ObjectChanged are wired through the runtime to the event interfaces named in
 * ComSourceInterfaces. SoftwareOptionList hands back the option collection wrapped by
 * ComSoftwareOptionListClass.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    // Ralsanex.Protocol.Instrument.Interop.ComSoftwareOptionStatisticClass
    [Guid("5B4E06ED-3CA6-4DBF-B242-C8CBFB1CA5F9")]
    [ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.ISoftwareOptionStatisticEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
    [ComImport()]
    [ClassInterface(((short)0))]
    public class ComSoftwareOptionStatisticClass : ISoftwareOptionStatistic, ComSoftwareOptionStatistic, ISoftwareOptionStatisticEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event {
        /// <summary>
        /// Attaching a handler makes the runtime connect to the COM object's event source. Removing
        /// it goes through the same path.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetObjectState();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// The limit arrives as a COM VARIANT converted to object, so its .NET type depends on the
        /// member queried. GetMemberMaxValue works the same way.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        
        /// <summary>
        /// The copy is returned through IDispatch and typed only as object, so a caller must cast
        /// it before using its members.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetClone();
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern ComSoftwareOptionList SoftwareOptionList { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
