/*
 * Exposes a COM threshold-statistic object to .NET. It adds one query on top of the shared state,
 * limit and clone methods: GetThresholdCrossingIndication asks the COM object about one named
 * member. The two declared events are connected to the event interfaces named in the attributes.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Three event interfaces are listed in one null-separated string, ended by a double null.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IOpticalConnectorThresholdStatisticEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0"), ComImport, Guid("96FFA31A-19E0-428C-A160-8F1053A29041")]
    public class ComOpticalConnectorThresholdStatisticClass : IOpticalConnectorThresholdStatistic, ComOpticalConnectorThresholdStatistic, IOpticalConnectorThresholdStatisticEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetClone();
        /// <summary>
        /// 0x19 is 25. memberName is sent as a BSTR, and the COM object returns an
        /// ECrossingIndication for that member. The accepted names are those the COM object
        /// recognises, which GetAvailableMembers can list.
        /// </summary>
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ECrossingIndication GetThresholdCrossingIndication([In, MarshalAs(UnmanagedType.BStr)] string memberName);
    }
}
