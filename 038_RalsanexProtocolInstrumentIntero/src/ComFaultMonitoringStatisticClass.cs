/*
 * Wraps a COM object for fault-monitoring statistics. Beyond the shared base block of state,
 * range, member-list, clone and change events, its one extra call is GetAlarm. That method takes
 * an EFaultMonitoringAlarmType and returns a ComAlarm interface for that alarm type. All calls are
 * extern InternalCall members that the runtime forwards to the COM object by DispId.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop {
    /// <summary>
    /// new creates the COM object registered under the Guid. The \0-separated source list names the
    /// event interfaces.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("A14C726D-5815-4A86-A8B6-C4EB2E470128")]
    [ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IFaultMonitoringStatisticEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
    public class ComFaultMonitoringStatisticClass : IFaultMonitoringStatistic, ComFaultMonitoringStatistic, IFaultMonitoringStatisticEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        /// <summary>
        /// DispIds 1 to 6 are the base block common to the wrappers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern EObjectState GetObjectState();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr)] [In] string memberId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([MarshalAs(UnmanagedType.BStr)] [In] string memberId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr)] [In] string memberId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetClone();

        /// <summary>
        /// The ComAlarm comes back as a wrapped COM interface pointer. Each call makes a new COM
        /// round trip, so holding the returned wrapper avoids repeated lookups for the same alarm
        /// type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComAlarm GetAlarm([In] EFaultMonitoringAlarmType AlarmType);
    }
}
