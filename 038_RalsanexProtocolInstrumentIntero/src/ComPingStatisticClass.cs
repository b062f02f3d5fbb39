/*
 * Wraps a COM object that collects ping results. It reports packet counts, the lost percentage and
 * minimum, maximum and average round-trip values, and it hands out the individual records as a
 * ComPingRecordList. Besides the two base events it raises Cleared, Created and RecordAdded, so
 * callers can listen for list changes instead of polling RecordCount. All properties are read-only
 * and every member forwards to the COM class identified by the Guid.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The event source string lists IPingStatisticEvents first, which supplies the Cleared,
    /// Created and RecordAdded events declared below.
    /// </summary>
    [Guid("823531CB-89DA-415C-8926-5BF14CDF965E"), ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IPingStatisticEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0"), ClassInterface(ClassInterfaceType.None), ComImport]
    public class ComPingStatisticClass : IPingStatistic, ComPingStatistic, IPingStatisticEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;
        /// <summary>
        /// These three events come from IPingStatisticEvents. Handlers attach to the COM object and
        /// run only when it raises the event.
        /// </summary>
        public virtual extern event IPingStatisticEvents_ClearedEventHandler Cleared;
        public virtual extern event IPingStatisticEvents_CreatedEventHandler Created;
        public virtual extern event IPingStatisticEvents_RecordAddedEventHandler RecordAdded;

        [DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(3)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(6)]
        public virtual extern object GetClone();
        /// <summary>
        /// Packet counts are typed object, not int, so they arrive as boxed values whose numeric
        /// type is set by the COM object, and callers should convert them rather than cast them
        /// directly to int.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern object RxPacketCount { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern object TxPacketCount { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// LostPercent is a double while the round-trip values that follow are ints.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern double LostPercent { [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// MinRoundTrip, MaxRoundTrip and AvgRoundTrip are read-only ints with dispatch IDs 10 to
        /// 12.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        public virtual extern int MinRoundTrip { [System.Runtime.InteropServices.DispId(10)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(11)]
        public virtual extern int MaxRoundTrip { [System.Runtime.InteropServices.DispId(11)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(12)]
        public virtual extern int AvgRoundTrip { [System.Runtime.InteropServices.DispId(12)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Returns the record collection as a ComPingRecordList, which can be enumerated or indexed
        /// through its Item and Count members.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        public virtual extern ComPingRecordList RecordList { [System.Runtime.InteropServices.DispId(13)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// RecordCount is exposed here as well as through the Count property of the returned list.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        public virtual extern int RecordCount { [System.Runtime.InteropServices.DispId(14)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// RecordReceived is a read-only flag taken directly from the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        public virtual extern bool RecordReceived { [System.Runtime.InteropServices.DispId(15)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
