/*
 * Wraps a read-only COM statistic object for the transmit side of an IPv6 stream. It reports the
 * states of the source global and link-local addresses and a neighbor state for the default
 * gateway. It also carries the six base members at DispIds 1 to 6 and the NotifyUpdate and
 * ObjectChanged events, all forwarded to the component.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Lists three null-separated, double-null-terminated event source interfaces, with the two
    /// base event interfaces after the statistic's own.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComImport, Guid("48A84D4D-541A-4603-A7BB-A2B10D6C7EE4"), ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.ITrafficStreamIpv6StatisticTxEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
    public class ComTrafficStreamIpv6StatisticTxClass : ITrafficStreamIpv6StatisticTx, ComTrafficStreamIpv6StatisticTx, ITrafficStreamIpv6StatisticTxEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        /// <summary>
        /// Subscribing hooks the component's connection point, and handlers run only when the
        /// component fires the event.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// Returns a bare IDispatch; casting it to an interface performs a QueryInterface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        public virtual extern object GetClone();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// The result is a VARIANT turned into object, so its runtime type follows what the
        /// component returns for memberId.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        public virtual extern ComMemberList GetAvailableMembers();
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern EObjectState GetObjectState();
        /// <summary>
        /// These properties have getters only, so assigning one does not compile; the values come
        /// from the component.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern EIpv6AddressState SourceGlobalAddressState { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern EIpv6AddressState SourceLinkLocalAddressState { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Unlike the two address states, this one is typed EIpv6NeighborState.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern EIpv6NeighborState DefaultGatewayAddressState { [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
