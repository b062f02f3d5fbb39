/*
 * Wraps a COM object that reports whether thresholds have been crossed. It adds one call to the
 * shared state, member and clone calls. That call takes a member name and returns an
 * ECrossingIndication, so it can be read against thresholds configured through the threshold
 * injection class for the same member names.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("2BF37ACF-D339-4AB7-A2D9-735246CE05B8"), ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IPcsThresholdStatisticEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0"), ComImport]
    public class ComPcsThresholdStatisticClass : IPcsThresholdStatistic, ComPcsThresholdStatistic, IPcsThresholdStatisticEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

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
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(5)]
        public virtual extern ComMemberList GetAvailableMembers();
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(6)]
        public virtual extern object GetClone();
        /// <summary>
        /// 0x19 is dispatch ID 25. The member name is marshaled as a BSTR, and the result is the
        /// crossing indication enum for that member.
        /// </summary>
        [DispId(0x19)]
        public virtual extern ECrossingIndication GetThresholdCrossingIndication([In, MarshalAs(UnmanagedType.BStr)] string memberName);
    }
}
