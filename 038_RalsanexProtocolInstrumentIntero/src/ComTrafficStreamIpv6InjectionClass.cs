/*
 * Wraps a COM object that holds the settings for injecting IPv6 traffic. The settings cover the
 * source link-local and global addresses with their modes, the prefix mask, the destination, the
 * default gateway, the flow label, the hop limit and a source address multiplicator. Every member
 * is extern, so the runtime callable wrapper forwards each call to the COM object. The class keeps
 * no state of its own, and every value lives in the component. The GetAvailable* methods hand back
 * objects of the matching *List types. The six base members at DispIds 1 to 6 and the NotifyUpdate
 * and ObjectChanged events recur with the same ids in each object class here.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Because of ComImport with this Guid, new ComTrafficStreamIpv6InjectionClass() asks COM to
    /// create the coclass registered under that CLSID. ClassInterfaceType.None means no class
    /// interface is generated, so callers go through the implemented interfaces.
    /// ComSourceInterfaces packs four event source interface names into one string. Each name ends
    /// in a null character and a second null closes the list, so a lost separator would merge two
    /// names.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComImport, Guid("650AA8B5-0CF8-4946-A9C8-B741439AC105"), ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.ITrafficStreamIpv6InjectionEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0Ralsanex.Protocol.Instrument.Interop.IIpv6OverheadEvents\0\0")]
    public class ComTrafficStreamIpv6InjectionClass : ITrafficStreamIpv6Injection, ComTrafficStreamIpv6Injection, ITrafficStreamIpv6InjectionEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event, IIpv6OverheadEvents_Event
    {
        /// <summary>
        /// Adding a handler subscribes through the COM object's connection point for the source
        /// interface that declares this event, and handlers run only when the component fires it.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        /// <summary>
        /// Subscribed the same way as NotifyUpdate, but belongs to the second base event interface.
        /// </summary>
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        /// <summary>
        /// 0x30 is 48, so the IPv6-specific methods here sit at 47 to 51 (0x2f, 0x30, 0x31, 50,
        /// 0x33). It takes no arguments and returns nothing, so any effect can only be seen by
        /// reading the properties or GetObjectState afterwards.
        /// </summary>
        [DispId(0x30), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CopyFromNetwork();
        /// <summary>
        /// The minimum comes back as a VARIANT converted to object, so its runtime type is whatever
        /// the component returns for memberId; check it before casting.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// Takes a member id as a BSTR, unlike GetObjectState at DispId 1, which takes none.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// 0x33 is 51; the returned interface pointer is wrapped as
        /// ComIpv6SourceDefaultGatewayAddressModeList.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern ComIpv6SourceDefaultGatewayAddressModeList GetAvailableIpv6DefaultGatewayAddressMode();
        /// <summary>
        /// DispId 50 falls between 0x31 (49) and 0x33 (51).
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(50), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern ComIpv6SourceGlobalAddressModeList GetAvailableIpv6GlobalAddressMode();
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x31), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern ComIpv6SourceLinkLocalAddressModeList GetAvailableIpv6LinkLocalAddressMode();
        /// <summary>
        /// 0x2f is 47, the lowest id among the IPv6-specific methods.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2f)]
        public virtual extern ComTrafficStreamIpv6SrcAddrMultRangeList GetAvailableSourceAddressMultiplicatorRanges();
        /// <summary>
        /// The copy arrives as a bare IDispatch typed object. Casting it to an interface performs a
        /// QueryInterface, which throws InvalidCastException if the copy lacks that interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        public virtual extern object GetClone();
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        public virtual extern ComMemberList GetAvailableMembers();
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern EObjectState GetObjectState();
        /// <summary>
        /// The maximum counterpart of GetMemberMinValue, at DispId 4, with the same
        /// VARIANT-to-object conversion.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// Getter and setter share DispId 52, as the get and put of one COM property do. Both
        /// forward to the component, and this class checks no value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(52)]
        public virtual extern bool SourceAddressMultiplicatorStatus { [System.Runtime.InteropServices.DispId(52)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(52)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Because the type is an enum, an int cast to ETrafficStreamIpv6SrcAddrMultiplicatorRange
        /// compiles even if it names no defined member; only the component can refuse it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(53)]
        public virtual extern ETrafficStreamIpv6SrcAddrMultiplicatorRange SourceAddressMultiplicatorRange { [System.Runtime.InteropServices.DispId(53)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(53)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// The ids drop back to 7 here, and properties 7 to 17 follow directly after the base
        /// members at 1 to 6.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern EIpv6LinkLocalAddressMode SourceLinkLocalAddressMode { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Addresses cross as strings, so parsing happens only in the component. If the component
        /// fails a set with an error HRESULT, the runtime throws.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern string SourceLinkLocalAddress { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern EIpv6GlobalAddressMode SourceGlobalAddressMode { [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(10)]
        public virtual extern string SourceGlobalAddress { [System.Runtime.InteropServices.DispId(10)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(10)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(11)]
        public virtual extern string SourceGlobalPrefixMask { [System.Runtime.InteropServices.DispId(11)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(11)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(12)]
        public virtual extern string DestinationAddress { [System.Runtime.InteropServices.DispId(12)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(12)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Read the address properties back after setting this, because what it changes in them is
        /// decided by the component.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        public virtual extern bool GlobalToLocalAddressCoupledStatus { [System.Runtime.InteropServices.DispId(13)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(13)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(14)]
        public virtual extern EIpv6DefaultGatewayAddressMode DefaultGatewayAddressMode { [System.Runtime.InteropServices.DispId(14)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(14)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(15)]
        public virtual extern string DefaultGatewayAddress { [System.Runtime.InteropServices.DispId(15)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(15)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Any int passes the wrapper; limits exist only where the component enforces them.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16)]
        public virtual extern int FlowLabel { [System.Runtime.InteropServices.DispId(16)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(16)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Follows the same rules as FlowLabel, at DispId 17, the highest property id in this
        /// class.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17)]
        public virtual extern int HopLimit { [System.Runtime.InteropServices.DispId(17)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(17)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    }
}
