/*
 * Reads trace-route results from an unmanaged COM class, found by the GUID on the class. Besides
 * the base set at dispatch IDs 1 to 6, it exposes read-only packet counts, round-trip figures, the
 * record list and a record count, each fetched from the COM object on every get. Besides the two
 * base events, the class declares Cleared, Created and RecordAdded, whose handlers are connected
 * through the source interfaces named on the class.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The three event interfaces are separated by null characters and ended by a double null, the
    /// form the runtime parses.
    /// </summary>
    [ComImport]
    [Guid("FDED32F7-7C4A-4EE6-BEE1-14B3F4377BF5")]
    [ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.ITraceRouteStatisticEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ComTraceRouteStatisticClass : ITraceRouteStatistic, ComTraceRouteStatistic, ITraceRouteStatisticEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        /// <summary>
        /// Adding a handler to any of these events makes the interop layer connect a sink to the
        /// COM object's connection point for the interface that declares it.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;
        /// <summary>
        /// Cleared, Created and RecordAdded are this class's own events, and their handler types
        /// come from the trace-route statistic event interface listed first on the class.
        /// </summary>
        public virtual extern event ITraceRouteStatisticEvents_ClearedEventHandler Cleared;
        public virtual extern event ITraceRouteStatisticEvents_CreatedEventHandler Created;
        public virtual extern event ITraceRouteStatisticEvents_RecordAddedEventHandler RecordAdded;

        /// <summary>
        /// State is read live from the COM object, and a failing HRESULT surfaces as a managed
        /// exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// The minimum value is a boxed VARIANT for the given memberId and must be cast by the
        /// caller.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern object GetMemberMinValue([MarshalAs(UnmanagedType.BStr), In] string memberId);
        /// <summary>
        /// The maximum value, paired with GetMemberMinValue, bounds a member's values and also
        /// comes back boxed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr), In] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        /// <summary>
        /// The clone arrives through IDispatch as object and needs a cast before any typed use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern object GetClone();
        /// <summary>
        /// TxPacketCount and RxPacketCount are typed object, so their numeric type is whatever the
        /// VARIANT carries, and the caller must cast or convert.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern object TxPacketCount { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern object RxPacketCount { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The three round-trip figures are read-only integers fetched on each get, so they may
        /// change between reads if the COM object updates them.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern int MinRoundTrip { [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(10)]
        public virtual extern int MaxRoundTrip { [System.Runtime.InteropServices.DispId(10)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(11)]
        public virtual extern int AvgRoundTrip { [System.Runtime.InteropServices.DispId(11)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// RecordList returns the records as a collection, while RecordCount gives their number
        /// without fetching the list.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        public virtual extern ComTraceRouteRecordList RecordList { [System.Runtime.InteropServices.DispId(12)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(13)]
        public virtual extern int RecordCount { [System.Runtime.InteropServices.DispId(13)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
