/*
 * Wraps a read-only COM statistic object for the transmit side of a MAC stream. It reports a
 * resolved destination address as a string together with its state, and offers the list of
 * possible resolved states through GetAvailableResolvedDestAddrStates. The six base members at
 * DispIds 1 to 6 and the two events match the other object classes, and all calls forward to the
 * component.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Names three event source interfaces in one null-separated string closed by a double null.
    /// </summary>
    [ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.ITrafficStreamMacStatisticTxEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0"), Guid("F81BB32E-409F-417E-97F8-02481DCF5C0D"), ClassInterface(ClassInterfaceType.None), ComImport]
    public class ComTrafficStreamMacStatisticTxClass : ITrafficStreamMacStatisticTx, ComTrafficStreamMacStatisticTx, ITrafficStreamMacStatisticTxEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        /// <summary>
        /// Subscribing hooks the component's connection point, and handlers run only when the
        /// component fires.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        /// <summary>
        /// 0x1b is 27, so this method sits just below the two properties at 28 and 29. It returns
        /// the list wrapper ComTrafficStreamMacResolvedDestAddrStateList.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern ComTrafficStreamMacResolvedDestAddrStateList GetAvailableResolvedDestAddrStates();
        /// <summary>
        /// The minimum comes back as a VARIANT converted to object, typed by what the component
        /// returns for memberId.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// The clone is a bare IDispatch, and casting it to an interface performs a QueryInterface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        public virtual extern object GetClone();
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern EObjectState GetObjectState();
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        public virtual extern ComMemberList GetAvailableMembers();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// Both properties are read-only, so the address and its state can only be read, never
        /// assigned.
        /// </summary>
        [System.Runtime.InteropServices.DispId(28)]
        public virtual extern string ResolvedDestinationAddress { [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// An enum read at DispId 29, paired by name with the list from DispId 27.
        /// </summary>
        [System.Runtime.InteropServices.DispId(29)]
        public virtual extern ETrafficStreamMacResolvedDestAddrState ResolvedDestinationAddressState { [System.Runtime.InteropServices.DispId(29)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
