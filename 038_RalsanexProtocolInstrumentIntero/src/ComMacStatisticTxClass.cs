/*
 * Exposes a COM object for transmit-side MAC statistics to .NET callers. The object is activated
 * through the class Guid and every extern member goes to it. It has the shared state, limit,
 * member-list and clone methods on DispIds 1 to 6. It adds counters and errors chosen by type,
 * plus read-only pause time, transmit utilization and transmit bandwidth. NotifyUpdate and
 * ObjectChanged come from the event sources named in ComSourceInterfaces.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    /// <summary>
    /// ComSourceInterfaces holds three interface names separated by \0 and ended by \0\0. These are
    /// the event sources that handlers are attached to.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("51BDF73B-60D5-4D57-8D2A-E3AB6234E0B7")]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.Instrument.Interop.IMacStatisticTxEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
    public class ComMacStatisticTxClass : IMacStatisticTx, ComMacStatisticTx, IMacStatisticTxEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        /// <summary>
        /// Subscribing forwards the handler to the COM event source instead of storing it in a
        /// managed field.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern EObjectState GetObjectState();

        /// <summary>
        /// memberId is sent as a BSTR. GetAvailableMembers lists names the server accepts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

        /// <summary>
        /// The result comes back as a VARIANT, and its boxed type varies with the member named.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();

        /// <summary>
        /// Returned through IDispatch as object, so callers cast it before use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object GetClone();

        /// <summary>
        /// One ICounter per counter type, fetched from the server on each call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICounter GetCounter([System.Runtime.InteropServices.InAttribute()] EMacCounter counterType);

        /// <summary>
        /// Bound to DispId 52. Late-bound calls must use this number to reach this method on the
        /// transmit object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ComError GetError([System.Runtime.InteropServices.InAttribute()] EMacErrorType errorType);
        /// <summary>
        /// The property getters use DispIds 7 to 9 and are read-only. PauseTime comes back as a
        /// ComPauseTime interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern ComPauseTime PauseTime { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// A double read from the server on each access.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern double UtilizationTx { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern double BandwidthTx { [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
