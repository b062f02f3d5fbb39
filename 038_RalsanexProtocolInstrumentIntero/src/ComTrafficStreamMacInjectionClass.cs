namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM wrapper for MAC injection. Beyond the base events, it also sources MAC overhead events.
    /// The \0-separated list must end in a double \0.
    /// </summary>
    [Guid("F0EF207F-67A7-44FA-9F87-4A65ECBDCBE2"), ComImport, ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.ITrafficStreamMacInjectionEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0Ralsanex.Protocol.Instrument.Interop.IMacOverheadEvents\0\0"), ClassInterface(ClassInterfaceType.None)]
    public class ComTrafficStreamMacInjectionClass : ITrafficStreamMacInjection, ComTrafficStreamMacInjection, ITrafficStreamMacInjectionEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event, IMacOverheadEvents_Event
    {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        /// <summary>
        /// Returns the server's list of allowed VLAN types, enumerable through its list class.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern ComMacOverheadVlanTypeList GetAvailableVlanType();
        /// <summary>
        /// The returned member IDs are the valid inputs for the member-level queries below.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern ComMemberList GetAvailableMembers();
        /// <summary>
        /// Returns the allowed stacked VLAN choices as a COM interface list.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2f)]
        public virtual extern ComMacOverheadStackedVlanList GetAvailableStackedVlan();
        /// <summary>
        /// Marshaled as IDispatch. Cast the result before use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        public virtual extern object GetClone();
        /// <summary>
        /// Returns the allowed IEEE 802.3 SNAP OUI types. DispId 50 must match the server's
        /// dispatch ID for this member.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(50)]
        public virtual extern ComMacOverheadIeee8023SnapOuiTypeList GetAvailableIeee8023SnapOuiType();
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern EObjectState GetObjectState();
        /// <summary>
        /// Both the max and min queries return VARIANTs. Their boxed type depends on the member.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// The memberId goes across as a BSTR. The returned state covers only that member.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
    }
}
