/*
 * Exposes a COM object for receive-side MAC statistics to .NET code. The runtime creates it from
 * the class Guid and forwards every extern member. It shares the state, limit, member-list and
 * clone methods on DispIds 1 to 6 with the other object classes. On top of those it hands out
 * per-type counters and errors, a utilization history for a chosen threshold unit, and read-only
 * pause-time, bandwidth and utilization values. NotifyUpdate and ObjectChanged come from the event
 * sources named in ComSourceInterfaces.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    /// <summary>
    /// Three event interfaces are packed into one string, each ending with \0, and \0\0 marks the
    /// end of the list. Handlers attach to these sources on the COM object.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.Instrument.Interop.IMacStatisticRxEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("ECE8817D-D7F2-4C80-8B08-1DF0F4EADBF8")]
    public class ComMacStatisticRxClass : IMacStatisticRx, ComMacStatisticRx, IMacStatisticRxEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        /// <summary>
        /// Adding or removing a handler is passed to the COM event source; no managed delegate list
        /// is kept here.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        /// <summary>
        /// DispIds 1 to 6 match those on the other object classes. Late-bound callers depend on
        /// these numbers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern EObjectState GetObjectState();

        /// <summary>
        /// memberId goes to the server as a BSTR. Valid names can be listed first with
        /// GetAvailableMembers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

        /// <summary>
        /// The VARIANT result has a type that depends on the member, so callers must cast it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

        /// <summary>
        /// Returns a ComMemberList interface pointer holding the names that the member methods
        /// accept.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();

        /// <summary>
        /// Comes back through IDispatch as object, so callers cast it to the interface they need.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object GetClone();

        /// <summary>
        /// Returns one ICounter for the counter type passed in. Each call is a round trip to the
        /// COM server.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICounter GetCounter([System.Runtime.InteropServices.InAttribute()] EMacCounter counterType);

        /// <summary>
        /// Returns the error object for one error type as a COM interface wrapped in ComError.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ComError GetError([System.Runtime.InteropServices.InAttribute()] EMacErrorType errorType);

        /// <summary>
        /// The threshold unit picks how the history is expressed. The result is a COM interface
        /// wrapped in ComDataHistory.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ComDataHistory GetUtilizationHistoryData([System.Runtime.InteropServices.InAttribute()] EThresholdUnit thresholdUnit);
        /// <summary>
        /// Read-only. Each read calls the server and returns a ComPauseTime interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(60)]
        public virtual extern ComPauseTime MinPauseTime { [System.Runtime.InteropServices.DispId(60)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(61)]
        public virtual extern ComPauseTime MaxPauseTime { [System.Runtime.InteropServices.DispId(61)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Read-only double on DispId 62, read from the server on each access. Utilization and
        /// UtilizationInBps follow the same pattern.
        /// </summary>
        [System.Runtime.InteropServices.DispId(62)]
        public virtual extern double Bandwidth { [System.Runtime.InteropServices.DispId(62)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(63)]
        public virtual extern ComPauseTime LastPauseTime { [System.Runtime.InteropServices.DispId(63)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(64)]
        public virtual extern ComPauseTime TotalPauseTime { [System.Runtime.InteropServices.DispId(64)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(65)]
        public virtual extern double Utilization { [System.Runtime.InteropServices.DispId(65)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(66)]
        public virtual extern double UtilizationInBps { [System.Runtime.InteropServices.DispId(66)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
