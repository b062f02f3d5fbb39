/*
 * Declares a runtime-callable wrapper for a COM network configuration object, forwarding every
 * extern member to the COM method or property with the dispatch ID in its DispId attribute. The
 * shared calls for state, member limits, cloning and member lists use IDs 1 to 6. The GetAvailable
 * methods, IDs 61 to 110, return collection wrappers of int items. The properties, IDs 111 to 161,
 * read and write the settings. Most properties have both a getter and a setter, but
 * DHCPServerIpAddress, LeaseTimeStart and LeaseTimeEnd are read-only. No value is checked or
 * stored in managed code, so ranges, formats and any link between settings are left to the COM
 * object.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop {
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("79657DEE-4C9E-4AE8-BE64-77F7A45D8EA9"), ComSourceInterfaces(typeof(INetworkConfigurationEvents), typeof(IBaseObjectEvents), typeof(IBaseObjectEvents2))]
    public class ComNetworkConfigurationClass : INetworkConfiguration, ComNetworkConfiguration, INetworkConfigurationEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event {
        /// <summary>
        /// NotifyUpdate and ObjectChanged are the only events declared here; subscribing is routed
        /// by the runtime to the COM event sources named in ComSourceInterfaces.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        /// <summary>
        /// The object comes back as an IDispatch pointer typed object, so cast it to the interface
        /// you need; the cast succeeds only if the COM object supports that interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(6)]
        public virtual extern object GetClone();

        /// <summary>
        /// Returns an EObjectState for the object as a whole, while GetMemberState below takes one
        /// member id string.
        /// </summary>
        [DispId(1)]
        public virtual extern EObjectState GetObjectState();

        /// <summary>
        /// The member id is marshalled as a BSTR, so a null string reaches COM as a null BSTR, and
        /// the COM object decides how an unknown id is answered.
        /// </summary>
        [DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

        /// <summary>
        /// Min and max come back as VARIANTs boxed into object, so the caller must unbox to the
        /// runtime type actually found rather than assume the declared type of any property.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(3)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// The property setters below send values without any managed-side range check, so a limit
        /// read here is the only bound a caller can apply before assigning.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(4)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// This result is marshalled as an ordinary COM interface, unlike GetClone, which uses
        /// IDispatch.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(5)]
        public virtual extern ComMemberList GetAvailableMembers();

        /// <summary>
        /// The dispatch IDs of the GetAvailable methods run 107, 110, 105, 98, 95, 93, 77 and 61,
        /// not in declaration order, so each attribute must keep its own number when members are
        /// moved.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(107)]
        public virtual extern ComNetworkIeee8023SnapOuiTypeList GetAvailableIeee8023SnapOuiType();

        /// <summary>
        /// Items of the returned list are read as plain ints through its indexer, not as the
        /// EDataLinkLayerType used by the DataLinkLayerType property.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(110)]
        public virtual extern ComNetworkDataLinkLayerTypeList GetAvailableDataLinkLayerType();

        /// <summary>
        /// Same shape as the other GetAvailable calls: no arguments and an interface-marshalled
        /// list wrapper, which is only a different type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(105)]
        public virtual extern ComIpv6SourceDefaultGatewayAddressModeList GetAvailableIpv6DefaultGatewayAddressMode();

        /// <summary>
        /// Returns a wrapper whose items are ints, while Ipv6SourceGlobalAddressMode below is typed
        /// EIpv6GlobalAddressMode.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(98)]
        public virtual extern ComIpv6SourceGlobalAddressModeList GetAvailableIpv6GlobalAddressMode();

        /// <summary>
        /// Returns a wrapper whose items are ints, while Ipv6SourceLinkLocalAddressMode below is
        /// typed EIpv6LinkLocalAddressMode.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(95)]
        public virtual extern ComIpv6SourceLinkLocalAddressModeList GetAvailableIpv6LinkLocalAddressMode();

        /// <summary>
        /// IpVersion below is typed EIpVersion, while this list yields its items as ints through
        /// Item or foreach.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(93)]
        public virtual extern ComIpVersionList GetAvailableIpVersion();

        /// <summary>
        /// Returns the ComNetworkStackedVlanList wrapper, whose items are ints, while
        /// CurrentStackedVlan below is typed EStackedVlan.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(77)]
        public virtual extern ComNetworkStackedVlanList GetAvailableStackedVlan();

        /// <summary>
        /// VlanCurrentType, Vlan2CurrentType and Vlan3CurrentType below all use EVlanTypes, while
        /// this list hands back ints.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(61)]
        public virtual extern ComNetworkVlanTypeList GetAvailableVlanType();
        /// <summary>
        /// String properties are marshalled as BSTRs in both directions, and the address text is
        /// neither parsed nor normalised on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(111)]
        public virtual extern string MacAddress { [System.Runtime.InteropServices.DispId(111)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(111)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// The getter and setter both call COM with dispatch ID 112, and setting a value does not
        /// read it back, so read IpAddress again to see what the object now reports.
        /// </summary>
        [System.Runtime.InteropServices.DispId(112)]
        public virtual extern string IpAddress { [System.Runtime.InteropServices.DispId(112)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(112)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// A plain string like IpAddress, so the mask is not checked against the address in managed
        /// code.
        /// </summary>
        [System.Runtime.InteropServices.DispId(113)]
        public virtual extern string SubnetMask { [System.Runtime.InteropServices.DispId(113)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(113)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Only a getter is declared, so an assignment from managed code does not compile.
        /// </summary>
        [System.Runtime.InteropServices.DispId(114)]
        public virtual extern string DHCPServerIpAddress { [System.Runtime.InteropServices.DispId(114)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Typed object because the COM property is a VARIANT, so check the boxed type before
        /// casting, since nothing here fixes it to a date or a number.
        /// </summary>
        [System.Runtime.InteropServices.DispId(115)]
        public virtual extern object LeaseTimeStart { [System.Runtime.InteropServices.DispId(115)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Read-only and returned as a boxed VARIANT like LeaseTimeStart, so both must be unboxed
        /// to a common type before they can be compared.
        /// </summary>
        [System.Runtime.InteropServices.DispId(116)]
        public virtual extern object LeaseTimeEnd { [System.Runtime.InteropServices.DispId(116)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// A bool property whose getter and setter each make a separate COM call with dispatch ID
        /// 117.
        /// </summary>
        [System.Runtime.InteropServices.DispId(117)]
        public virtual extern bool GatewayStatus { [System.Runtime.InteropServices.DispId(117)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(117)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Setting GatewayAddress changes no other property on the managed side, because each
        /// setter is a separate COM call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(118)]
        public virtual extern string GatewayAddress { [System.Runtime.InteropServices.DispId(118)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(118)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Each VLAN property is its own COM call, so setting several fields takes one round trip
        /// per assignment, in the order written.
        /// </summary>
        [System.Runtime.InteropServices.DispId(119)]
        public virtual extern bool VlanStatus { [System.Runtime.InteropServices.DispId(119)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(119)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// The int is sent unchanged, and no range check happens before it reaches COM.
        /// </summary>
        [System.Runtime.InteropServices.DispId(120)]
        public virtual extern int VlanId { [System.Runtime.InteropServices.DispId(120)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(120)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// As with VlanId, the int is passed through without any managed-side check.
        /// </summary>
        [System.Runtime.InteropServices.DispId(121)]
        public virtual extern int VlanPriority { [System.Runtime.InteropServices.DispId(121)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(121)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Typed EStackedVlan, while GetAvailableStackedVlan returns its items as ints.
        /// </summary>
        [System.Runtime.InteropServices.DispId(122)]
        public virtual extern EStackedVlan CurrentStackedVlan { [System.Runtime.InteropServices.DispId(122)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(122)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Vlan2 and Vlan3 each repeat the same five settings as the first set: CurrentType,
        /// EligibleBit, Id, Priority and TypeUser. Their dispatch IDs run from 123 to 132.
        /// </summary>
        [System.Runtime.InteropServices.DispId(123)]
        public virtual extern EVlanTypes Vlan2CurrentType { [System.Runtime.InteropServices.DispId(123)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(123)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Stored and read only by the COM object; nothing here ties it to Vlan2CurrentType.
        /// </summary>
        [System.Runtime.InteropServices.DispId(124)]
        public virtual extern bool Vlan2EligibleBit { [System.Runtime.InteropServices.DispId(124)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(124)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// An int passed to COM unchanged under dispatch ID 125.
        /// </summary>
        [System.Runtime.InteropServices.DispId(125)]
        public virtual extern int Vlan2Id { [System.Runtime.InteropServices.DispId(125)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(125)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// An int passed to COM unchanged under dispatch ID 126.
        /// </summary>
        [System.Runtime.InteropServices.DispId(126)]
        public virtual extern int Vlan2Priority { [System.Runtime.InteropServices.DispId(126)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(126)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// An int sent as is under dispatch ID 127, separate from the EVlanTypes value in
        /// Vlan2CurrentType.
        /// </summary>
        [System.Runtime.InteropServices.DispId(127)]
        public virtual extern int Vlan2TypeUser { [System.Runtime.InteropServices.DispId(127)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(127)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// The third set mirrors the second with IDs 128 to 132, so copying a line between the sets
        /// also means changing every DispId on it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(128)]
        public virtual extern EVlanTypes Vlan3CurrentType { [System.Runtime.InteropServices.DispId(128)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(128)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// A bool with getter and setter both bound to dispatch ID 129.
        /// </summary>
        [System.Runtime.InteropServices.DispId(129)]
        public virtual extern bool Vlan3EligibleBit { [System.Runtime.InteropServices.DispId(129)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(129)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// An int passed unchanged under dispatch ID 130.
        /// </summary>
        [System.Runtime.InteropServices.DispId(130)]
        public virtual extern int Vlan3Id { [System.Runtime.InteropServices.DispId(130)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(130)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// An int passed unchanged under dispatch ID 131.
        /// </summary>
        [System.Runtime.InteropServices.DispId(131)]
        public virtual extern int Vlan3Priority { [System.Runtime.InteropServices.DispId(131)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(131)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// The last of the third set, at dispatch ID 132.
        /// </summary>
        [System.Runtime.InteropServices.DispId(132)]
        public virtual extern int Vlan3TypeUser { [System.Runtime.InteropServices.DispId(132)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(132)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// The first set's CurrentType, EligibleBit and TypeUser use IDs 133 to 135, while VlanId
        /// and VlanPriority use 120 and 121, so the IDs do not follow the grouping of the names.
        /// </summary>
        [System.Runtime.InteropServices.DispId(133)]
        public virtual extern EVlanTypes VlanCurrentType { [System.Runtime.InteropServices.DispId(133)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(133)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// A bool with getter and setter both bound to dispatch ID 134.
        /// </summary>
        [System.Runtime.InteropServices.DispId(134)]
        public virtual extern bool VlanEligibleBit { [System.Runtime.InteropServices.DispId(134)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(134)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// An int sent unchanged under dispatch ID 135, separate from the EVlanTypes value in
        /// VlanCurrentType.
        /// </summary>
        [System.Runtime.InteropServices.DispId(135)]
        public virtual extern int VlanTypeUser { [System.Runtime.InteropServices.DispId(135)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(135)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// DHCPStatus is writable here, while DHCPServerIpAddress, LeaseTimeStart and LeaseTimeEnd
        /// can only be read.
        /// </summary>
        [System.Runtime.InteropServices.DispId(136)]
        public virtual extern bool DHCPStatus { [System.Runtime.InteropServices.DispId(136)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(136)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// MplsStatus, MplsLabelTx and MplsLabelRx are three separate calls, and none of them
        /// changes another on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(137)]
        public virtual extern bool MplsStatus { [System.Runtime.InteropServices.DispId(137)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(137)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// The int label is not range-checked before it is sent to COM.
        /// </summary>
        [System.Runtime.InteropServices.DispId(138)]
        public virtual extern int MplsLabelTx { [System.Runtime.InteropServices.DispId(138)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(138)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Like MplsLabelTx, an int passed through unchanged, here under dispatch ID 139.
        /// </summary>
        [System.Runtime.InteropServices.DispId(139)]
        public virtual extern int MplsLabelRx { [System.Runtime.InteropServices.DispId(139)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(139)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// MacInMacStatus through BVlanEligibleBit, IDs 140 to 149, follow the same get-and-set
        /// pattern, and none of them depends on another in managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispId(140)]
        public virtual extern bool MacInMacStatus { [System.Runtime.InteropServices.DispId(140)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(140)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// BMacSourceAddress and BMacDestinationAddress are plain strings with no format check,
        /// like MacAddress.
        /// </summary>
        [System.Runtime.InteropServices.DispId(141)]
        public virtual extern string BMacSourceAddress { [System.Runtime.InteropServices.DispId(141)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(141)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Marshalled as a BSTR in both directions under dispatch ID 142.
        /// </summary>
        [System.Runtime.InteropServices.DispId(142)]
        public virtual extern string BMacDestinationAddress { [System.Runtime.InteropServices.DispId(142)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(142)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// ITagSid is an int passed unchanged; ITagPriority and ITagEligibleBit follow as separate
        /// properties.
        /// </summary>
        [System.Runtime.InteropServices.DispId(143)]
        public virtual extern int ITagSid { [System.Runtime.InteropServices.DispId(143)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(143)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// An int sent as is under dispatch ID 144.
        /// </summary>
        [System.Runtime.InteropServices.DispId(144)]
        public virtual extern int ITagPriority { [System.Runtime.InteropServices.DispId(144)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(144)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// A bool with getter and setter both bound to dispatch ID 145.
        /// </summary>
        [System.Runtime.InteropServices.DispId(145)]
        public virtual extern bool ITagEligibleBit { [System.Runtime.InteropServices.DispId(145)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(145)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// BVlanStatus, BVlanId, BVlanPriority and BVlanEligibleBit use IDs 146 to 149, apart from
        /// the first VLAN set's IDs.
        /// </summary>
        [System.Runtime.InteropServices.DispId(146)]
        public virtual extern bool BVlanStatus { [System.Runtime.InteropServices.DispId(146)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(146)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// An int sent unchanged under dispatch ID 147.
        /// </summary>
        [System.Runtime.InteropServices.DispId(147)]
        public virtual extern int BVlanId { [System.Runtime.InteropServices.DispId(147)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(147)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// An int sent unchanged under dispatch ID 148.
        /// </summary>
        [System.Runtime.InteropServices.DispId(148)]
        public virtual extern int BVlanPriority { [System.Runtime.InteropServices.DispId(148)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(148)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// A bool with getter and setter both bound to dispatch ID 149.
        /// </summary>
        [System.Runtime.InteropServices.DispId(149)]
        public virtual extern bool BVlanEligibleBit { [System.Runtime.InteropServices.DispId(149)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(149)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Typed EIpVersion; the Ipv6 properties that follow are written independently of it, and
        /// no rule tying them to the chosen version is enforced here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(150)]
        public virtual extern EIpVersion IpVersion { [System.Runtime.InteropServices.DispId(150)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(150)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// GetAvailableIpv6LinkLocalAddressMode above returns ints, not values of this property's
        /// EIpv6LinkLocalAddressMode type.
        /// </summary>
        [System.Runtime.InteropServices.DispId(151)]
        public virtual extern EIpv6LinkLocalAddressMode Ipv6SourceLinkLocalAddressMode { [System.Runtime.InteropServices.DispId(151)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(151)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// A plain string under dispatch ID 152, with no address parsing in managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispId(152)]
        public virtual extern string Ipv6SourceLinkLocalAddress { [System.Runtime.InteropServices.DispId(152)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(152)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// GetAvailableIpv6GlobalAddressMode above returns ints, while this property uses
        /// EIpv6GlobalAddressMode.
        /// </summary>
        [System.Runtime.InteropServices.DispId(153)]
        public virtual extern EIpv6GlobalAddressMode Ipv6SourceGlobalAddressMode { [System.Runtime.InteropServices.DispId(153)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(153)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// A plain string under dispatch ID 154, not checked against Ipv6SourceGlobalPrefixMask.
        /// </summary>
        [System.Runtime.InteropServices.DispId(154)]
        public virtual extern string Ipv6SourceGlobalAddress { [System.Runtime.InteropServices.DispId(154)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(154)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// The prefix mask is also a string rather than a number, so any parsing is left to the COM
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(155)]
        public virtual extern string Ipv6SourceGlobalPrefixMask { [System.Runtime.InteropServices.DispId(155)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(155)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// A bool with no managed-side link to Ipv6SourceGlobalAddress or
        /// Ipv6SourceLinkLocalAddress.
        /// </summary>
        [System.Runtime.InteropServices.DispId(156)]
        public virtual extern bool Ipv6GlobalToLocalAddressCoupledStatus { [System.Runtime.InteropServices.DispId(156)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(156)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// GetAvailableIpv6DefaultGatewayAddressMode above returns ints, while this property uses
        /// EIpv6DefaultGatewayAddressMode.
        /// </summary>
        [System.Runtime.InteropServices.DispId(157)]
        public virtual extern EIpv6DefaultGatewayAddressMode Ipv6DefaultGatewayAddressMode { [System.Runtime.InteropServices.DispId(157)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(157)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// A plain string under dispatch ID 158, with no format check before it is sent.
        /// </summary>
        [System.Runtime.InteropServices.DispId(158)]
        public virtual extern string Ipv6DefaultGatewayAddress { [System.Runtime.InteropServices.DispId(158)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(158)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Typed EDataLinkLayerType, while GetAvailableDataLinkLayerType yields a list wrapper of
        /// ints.
        /// </summary>
        [System.Runtime.InteropServices.DispId(159)]
        public virtual extern EDataLinkLayerType DataLinkLayerType { [System.Runtime.InteropServices.DispId(159)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(159)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Typed EIeee8023SnapOuiType, while GetAvailableIeee8023SnapOuiType returns a list wrapper
        /// of ints.
        /// </summary>
        [System.Runtime.InteropServices.DispId(160)]
        public virtual extern EIeee8023SnapOuiType Ieee8023SnapOuiType { [System.Runtime.InteropServices.DispId(160)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(160)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// CouplingStatus, at 161, closes the unbroken run of property IDs that starts at 111 with
        /// MacAddress.
        /// </summary>
        [System.Runtime.InteropServices.DispId(161)]
        public virtual extern bool CouplingStatus { [System.Runtime.InteropServices.DispId(161)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(161)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    }
}
