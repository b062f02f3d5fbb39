/*
 * Wraps a COM stream controller statistic object that, beyond the state, range, member-list and
 * clone calls common to these wrappers, exposes two read-only bandwidth totals. Every member is
 * extern, so each property read calls the COM object again. Nothing is cached in managed code.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    // Ralsanex.Protocol.Instrument.Interop.ComStreamControllerStatisticTxClass
    [ClassInterface(((short)0))]
    [ComImport()]
    [Guid("D3D311DF-1530-4896-9BD9-FE14180506AA")]
    [ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IStreamControllerStatisticTxEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
    public class ComStreamControllerStatisticTxClass : IStreamControllerStatisticTx, ComStreamControllerStatisticTx, IStreamControllerStatisticTxEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event {
        /// <summary>
        /// Handlers added here are tied by the runtime to the event source interfaces listed in
        /// ComSourceInterfaces.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetObjectState();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(4)]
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
        /// Getter only, at dispatch ID 7. The value is a ComBandwidthRate COM object, so reading
        /// the property twice makes two COM calls.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern ComBandwidthRate TotalAvailableBandwidth { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Same shape as TotalAvailableBandwidth, at dispatch ID 8. The code sets no relation
        /// between the two totals, so comparing them is up to the caller.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern ComBandwidthRate TotalEnabledBandwidth { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
