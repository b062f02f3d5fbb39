/*
 * Binds the E1 transmit configuration coclass into managed code with extern members only, so the
 * runtime forwards every call and event subscription to the COM object. It offers the common state
 * and member-limit queries, a list of allowed framings, and a Framing property typed EE1Framing.
 * NotifyUpdate comes through one of the event source interfaces named on the class.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The source names form one string split by null characters and ended by a double null.
    /// ClassInterface 0 means no class interface is generated.
    /// </summary>
    [ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IE1ConfigurationTxEvents\0\0"), Guid("50DA7AA0-B208-4977-994D-089B4DC1243D"), ClassInterface((short) 0), ComImport]
    public class ComE1ConfigurationTxClass : IE1ConfigurationTx, ComE1ConfigurationTx, IBaseObjectEvents_Event, IE1ConfigurationTxEvents_Event
    {
        /// <summary>
        /// Subscribing and unsubscribing connect and disconnect the handler at the COM event
        /// source.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// The maximum is a VARIANT returned as object, so its type is set by the server and the
        /// caller must cast it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern ComMemberList GetAvailableMembers();
        /// <summary>
        /// Returned as a COM interface pointer, not a managed list.
        /// </summary>
        [DispId(50), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComFramingList GetAvailableFramings();
        public virtual extern EE1Framing Framing
        {
            get;
            // The new framing is marshalled into the COM call only.
            [param: In] set;
        }
    }
}
