/*
 * Wraps a COM stream controller overview statistic object. Every member is extern and executed by
 * the COM object via the runtime. Besides the state, range, member-list and clone calls it shares
 * with the other wrappers, it offers GetByteArray, which returns a byte array.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    // Ralsanex.Protocol.Instrument.Interop.ComStreamControllerOverviewStatisticRxClass
    [Guid("727D1995-F164-4838-840B-D66E0BCAE7D9")]
    [ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IStreamControllerOverviewStatisticRxEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
    [ClassInterface(((short)0))]
    [ComImport()]
    public class ComStreamControllerOverviewStatisticRxClass : IStreamControllerOverviewStatisticRx, ComStreamControllerOverviewStatisticRx, IStreamControllerOverviewStatisticRxEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event {
        /// <summary>
        /// Both events reach subscribers through COM connection points on the source interfaces
        /// named in ComSourceInterfaces. Adding a handler starts that connection through the
        /// runtime.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetObjectState();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(3)]
        public virtual extern object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(6)]
        public virtual extern object GetClone();
        
        /// <summary>
        /// No MarshalAs is given, so the runtime's default COM array marshaling decides how the
        /// returned array is converted. The length is whatever the COM object sends; nothing here
        /// fixes its size.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern byte[] GetByteArray();
    }
}
