/*
 * Wraps a COM object that exposes receive-side statistics and link status. Each extern member
 * forwards to the COM class identified by the Guid. Beyond the shared state, member and clone
 * calls, it lets callers fetch one alarm or one error object by its type.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("A31E095B-7BAD-4AA2-8A09-D793ACBF3E22"), ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IPcsStatisticRxEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0"), ClassInterface(ClassInterfaceType.None), ComImport]
    public class ComPcsStatisticRxClass : IPcsStatisticRx, ComPcsStatisticRx, IPcsStatisticRxEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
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
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(4)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetClone();
        /// <summary>
        /// 0x19 is 25, and GetError uses 0x1b, which is 27. The read-only LinkStatus takes dispatch
        /// ID 28.
        /// </summary>
        [DispId(0x19)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComAlarm GetAlarm([In] EPcsAlarmType pcsAlarmType);
        /// <summary>
        /// Returns a ComError interface pointer chosen by the EPcsErrorType argument, the same enum
        /// that the injection class accepts in SetErrorType.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x1b)]
        public virtual extern ComError GetError([In] EPcsErrorType pcsErrorType);
        /// <summary>
        /// LinkStatus has only a getter, so it reports state read from the COM object and cannot be
        /// set through this wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispId(28)]
        public virtual extern bool LinkStatus { [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
