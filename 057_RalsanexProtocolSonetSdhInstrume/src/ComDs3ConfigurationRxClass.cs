/*
 * Binds a COM coclass into managed code. Every member is extern with no body, so each call,
 * property access and event subscription is passed by the runtime to the COM object. Callers can
 * read object and member state, ask for member limits and the allowed framings, then read or write
 * Framing. NotifyUpdate is raised through the COM event sources named on the class.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The source interfaces form one string, with names split by a null character and ended by
    /// two. A ClassInterface value of 0 means no class interface is generated, so the object is
    /// reached through the interfaces it implements.
    /// </summary>
    [ComImport, ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IDs3ConfigurationRxEvents\0\0"), ClassInterface((short) 0), Guid("67344113-C13E-4B54-AB00-3AE62C9B9AFB")]
    public class ComDs3ConfigurationRxClass : IDs3ConfigurationRx, ComDs3ConfigurationRx, IBaseObjectEvents_Event, IDs3ConfigurationRxEvents_Event
    {
        /// <summary>
        /// Adding or removing a handler connects to or disconnects from the COM event source.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// The limit comes back as a VARIANT unpacked into object, so the caller must cast it to
        /// whatever type the server stored.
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
        /// The list is returned as a COM interface pointer wrapped by the runtime.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(50)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComFramingList GetAvailableFramings();
        public virtual extern EDs3Framing Framing
        {
            get;
            // The new framing is only passed into the COM call and is not marshalled back.
            [param: In] set;
        }
    }
}
