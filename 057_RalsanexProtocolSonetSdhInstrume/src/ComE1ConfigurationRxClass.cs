/*
 * Binds the E1 receive configuration coclass into managed code. All its members are extern, so the
 * runtime passes each call, property access and event subscription to the COM object. It mirrors
 * the DS3 configuration objects, but Framing uses EE1Framing. Callers can query state and member
 * limits, fetch the allowed framings, then read or write Framing.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The event source names are separated by null characters and closed by two. ClassInterface 0
    /// means only the listed interfaces expose the object.
    /// </summary>
    [ComImport, ClassInterface((short) 0), Guid("0E817887-2DDE-4E23-A668-F3C0B6514D63"), ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IE1ConfigurationRxEvents\0\0")]
    public class ComE1ConfigurationRxClass : IE1ConfigurationRx, ComE1ConfigurationRx, IBaseObjectEvents_Event, IE1ConfigurationRxEvents_Event
    {
        /// <summary>
        /// Adding a handler links it to the COM event source; removing it drops that link.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// The minimum is a VARIANT returned as object, so the caller casts it to the type the
        /// server stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        /// <summary>
        /// The framing list is a COM interface pointer wrapped by the runtime.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(50), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern ComFramingList GetAvailableFramings();
        public virtual extern EE1Framing Framing
        {
            get;
            // The E1 framing value is only passed into the COM call.
            [param: In] set;
        }
    }
}
