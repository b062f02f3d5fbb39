/*
 * Wraps a COM threshold statistic object for stream controllers, adding one query,
 * GetThresholdCrossingIndication, to the shared state, range, member-list and clone calls. Its
 * event sources are its own events interface and IBaseObjectEvents2, so only ObjectChanged is
 * declared here. All members are extern and run in the COM object.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    // Ralsanex.Protocol.Instrument.Interop.ComStreamControllerThresholdStatisticClass
    [Guid("8F048DE4-3840-4114-8FEB-CCDF26C6429E")]
    [ClassInterface(((short)0))]
    [ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IStreamControllerThresholdStatisticEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
    [ComImport()]
    public class ComStreamControllerThresholdStatisticClass : IStreamControllerThresholdStatistic, ComStreamControllerThresholdStatistic, IStreamControllerThresholdStatisticEvents_Event, IBaseObjectEvents2_Event {
        /// <summary>
        /// ObjectChanged is the only event declared here. Subscribing connects through the runtime
        /// to the IBaseObjectEvents2 source named above.
        /// </summary>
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
        /// Takes the same BSTR member-name form as the threshold injection getters. It returns an
        /// ECrossingIndication converted from its COM integer value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        public virtual extern ECrossingIndication GetThresholdCrossingIndication([In] [MarshalAs(UnmanagedType.BStr)] string memberName);
    }
}
