/*
 * Wraps a COM stream controller statistic object and adds two lookups to the common state, range,
 * member-list and clone calls. GetCounter selects a counter by EStreamControllerCounterType, and
 * GetError selects an error object by EStreamControllerErrorType. Each call is extern and runs in
 * the COM object, and the enum arguments cross as their integer values.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    // Ralsanex.Protocol.Instrument.Interop.ComStreamControllerStatisticRxClass
    [Guid("E9364FF0-CC42-4B56-8094-65A7E9AAA136")]
    [ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IStreamControllerStatisticRxEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
    [ComImport()]
    [ClassInterface(((short)0))]
    public class ComStreamControllerStatisticRxClass : IStreamControllerStatisticRx, ComStreamControllerStatisticRx, IStreamControllerStatisticRxEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event {
        /// <summary>
        /// Subscribing goes through the runtime to the COM object's connection points. Handlers run
        /// when the COM side raises NotifyUpdate.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetObjectState();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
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
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetClone();
        
        /// <summary>
        /// The counter comes back as an ICounter interface pointer rather than a class wrapper, so
        /// only ICounter members are reachable without a cast.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICounter GetCounter([In] EStreamControllerCounterType counterType);
        
        /// <summary>
        /// Unlike GetCounter, this returns the ComError interface. Both lookups take an In-only
        /// enum, so the caller's value is never written back.
        /// </summary>
        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComError GetError([In] EStreamControllerErrorType errorType);
    }
}
