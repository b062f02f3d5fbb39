/*
 * Binds the transmit-side COM coclass into managed code with extern members only, so the runtime
 * forwards every call, property access and event subscription to the COM object. The object offers
 * state queries by member id, member limits, a list of allowed framings and a readable and
 * writable Framing. NotifyUpdate comes from one of the event source interfaces named on the class.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The event source names are joined by null characters and closed by a double null.
    /// ClassInterface 0 means no class interface is generated for the coclass.
    /// </summary>
    [ComImport, Guid("CEDCA7E5-E898-4F16-BC2C-03D23541ADB7"), ClassInterface((short) 0), ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IDs3ConfigurationTxEvents\0\0")]
    public class ComDs3ConfigurationTxClass : IDs3ConfigurationTx, ComDs3ConfigurationTx, IBaseObjectEvents_Event, IDs3ConfigurationTxEvents_Event
    {
        /// <summary>
        /// Subscribing hooks the handler to the COM event source; unsubscribing releases that link.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// The lower limit is a VARIANT returned as object, so its runtime type is set by the
        /// server and the caller casts it.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        /// <summary>
        /// The framing list is a COM interface pointer, not a managed collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(50)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComFramingList GetAvailableFramings();
        public virtual extern EDs3Framing Framing
        {
            get;
            // The setter argument is marshalled one way, into the COM object.
            [param: In] set;
        }
    }
}
