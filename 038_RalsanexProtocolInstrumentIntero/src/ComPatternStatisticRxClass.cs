/*
 * Wraps the statistics coclass so that managed code can create it with new and read from it. Each
 * extern member is forwarded by the runtime to the COM object, which holds all state. Alarm and
 * error records are fetched one type at a time through GetAlarm and GetError.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    /// <summary>
    /// The Guid serves as the class identifier for activation, and ComSourceInterfaces lists the
    /// event interfaces, separated by null characters and ended by a double null.
    /// </summary>
    [Guid("50100E44-37E8-457A-B332-025C54108BEE")]
    [ComImport]
    [ClassInterface((short) 0)]
    [ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IPatternStatisticRxEvents\0Ralsanex.Protoc" +
        "ol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBa" +
        "seObjectEvents2\0\0")]
    public class ComPatternStatisticRxClass : IPatternStatisticRx, ComPatternStatisticRx, IPatternStatisticRxEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        /// <summary>
        /// NotifyUpdate and ObjectChanged are the base object events, and adding or removing a
        /// handler is passed on to the COM object's event source.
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
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        
        /// <summary>
        /// The clone is returned as IDispatch, and casting it to a specific interface makes the
        /// runtime call QueryInterface, which throws InvalidCastException if the object does not
        /// support it.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetClone();
        
        /// <summary>
        /// The alarm type is sent as its enum integer. A failing HRESULT from the COM object is
        /// raised as an exception instead of returning an alarm.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComAlarm GetAlarm([In] EPatternAlarmType patternAlarmType);
        
        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComError GetError([In] EPatternErrorType errorType);
    }
}
