/*
 * Wraps a COM object that holds MAC-layer injection settings. The settings cover destination and
 * source addresses, a resolve flag, the type/length field, three groups of VLAN fields, the
 * stacked-VLAN choice, IEEE 802.3 SNAP OUI values and a user EtherType. Every member is extern and
 * forwarded to the component, so this class keeps no state and checks no values. The GetAvailable*
 * methods return the matching *List objects. The base members at DispIds 1 to 6 and the two events
 * match the other object classes.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Four event source interfaces are packed into one string, each ended by a null and the whole
    /// closed by a second null. The MAC overhead events come last.
    /// </summary>
    [Guid("F0EF207F-67A7-44FA-9F87-4A65ECBDCBE2"), ComImport, ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.ITrafficStreamMacInjectionEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0Ralsanex.Protocol.Instrument.Interop.IMacOverheadEvents\0\0"), ClassInterface(ClassInterfaceType.None)]
    public class ComTrafficStreamMacInjectionClass : ITrafficStreamMacInjection, ComTrafficStreamMacInjection, ITrafficStreamMacInjectionEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event, IMacOverheadEvents_Event
    {
        /// <summary>
        /// Handlers run only when the component fires this through its connection point.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        /// <summary>
        /// 0x1f is 31, the lowest id among the MAC-specific methods.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern ComMacOverheadVlanTypeList GetAvailableVlanType();
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern ComMemberList GetAvailableMembers();
        /// <summary>
        /// 0x2f is 47, and the method ids climb 31, 47, 50 before the properties start.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2f)]
        public virtual extern ComMacOverheadStackedVlanList GetAvailableStackedVlan();
        /// <summary>
        /// The result is a bare IDispatch; casting to an interface performs a QueryInterface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        public virtual extern object GetClone();
        /// <summary>
        /// Returns the list object at DispId 50, wrapped as ComMacOverheadIeee8023SnapOuiTypeList.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(50)]
        public virtual extern ComMacOverheadIeee8023SnapOuiTypeList GetAvailableIeee8023SnapOuiType();
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern EObjectState GetObjectState();
        /// <summary>
        /// The maximum comes back as a VARIANT converted to object, so check its runtime type
        /// before casting.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// Same conversion as GetMemberMaxValue, for the minimum.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// Getter and setter forward as the get and put of one COM property. Whether setting it
        /// changes DestinationAddress is decided by the component, so read that back afterwards.
        /// </summary>
        [System.Runtime.InteropServices.DispId(51)]
        public virtual extern bool ResolveDestinationAddressStatus { [System.Runtime.InteropServices.DispId(51)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(51)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        [System.Runtime.InteropServices.DispId(51)]
        public virtual extern string DestinationAddress { [System.Runtime.InteropServices.DispId(51)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(51)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// MAC addresses cross as strings, and their format is checked only by the component. A
        /// failing HRESULT on set becomes an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispId(52)]
        public virtual extern string SourceAddress { [System.Runtime.InteropServices.DispId(52)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(52)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Together with VlanId and VlanPriority this holds ids 53 to 55. The rest of the first
        /// VLAN group (VlanCurrentType, VlanEligibleBit, VlanTypeUser) sits at 68 to 70, after the
        /// Vlan2 and Vlan3 groups.
        /// </summary>
        [System.Runtime.InteropServices.DispId(53)]
        public virtual extern bool VlanStatus { [System.Runtime.InteropServices.DispId(53)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(53)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Plain ints pass the wrapper unchecked, and any range applies only in the component.
        /// </summary>
        [System.Runtime.InteropServices.DispId(54)]
        public virtual extern int VlanId { [System.Runtime.InteropServices.DispId(54)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(54)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(55)]
        public virtual extern int VlanPriority { [System.Runtime.InteropServices.DispId(55)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(55)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// An int set straight through to the component, and it shares no id with the VLAN fields.
        /// </summary>
        [System.Runtime.InteropServices.DispId(56)]
        public virtual extern int TypeLength { [System.Runtime.InteropServices.DispId(56)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(56)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Because the type is an enum, a cast int that names no EStackedVlan member still
        /// compiles, and only the component can refuse it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(57)]
        public virtual extern EStackedVlan CurrentStackedVlan { [System.Runtime.InteropServices.DispId(57)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(57)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Vlan2 fields run from 58 to 62 in the order type, eligible bit, id, priority, user type,
        /// and the Vlan3 fields repeat that order at 63 to 67.
        /// </summary>
        [System.Runtime.InteropServices.DispId(58)]
        public virtual extern EVlanTypes Vlan2CurrentType { [System.Runtime.InteropServices.DispId(58)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(58)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(59)]
        public virtual extern bool Vlan2EligibleBit { [System.Runtime.InteropServices.DispId(59)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(59)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(60)]
        public virtual extern int Vlan2Id { [System.Runtime.InteropServices.DispId(60)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(60)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(61)]
        public virtual extern int Vlan2Priority { [System.Runtime.InteropServices.DispId(61)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(61)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// The user type is an int, separate from the EVlanTypes value in Vlan2CurrentType; which
        /// one the component uses is up to the component.
        /// </summary>
        [System.Runtime.InteropServices.DispId(62)]
        public virtual extern int Vlan2TypeUser { [System.Runtime.InteropServices.DispId(62)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(62)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Starts the third group at 63, five ids after Vlan2CurrentType at 58.
        /// </summary>
        [System.Runtime.InteropServices.DispId(63)]
        public virtual extern EVlanTypes Vlan3CurrentType { [System.Runtime.InteropServices.DispId(63)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(63)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(64)]
        public virtual extern bool Vlan3EligibleBit { [System.Runtime.InteropServices.DispId(64)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(64)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(65)]
        public virtual extern int Vlan3Id { [System.Runtime.InteropServices.DispId(65)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(65)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(66)]
        public virtual extern int Vlan3Priority { [System.Runtime.InteropServices.DispId(66)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(66)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(67)]
        public virtual extern int Vlan3TypeUser { [System.Runtime.InteropServices.DispId(67)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(67)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// At 68, this finishes the first VLAN group, whose first three fields sit at 53 to 55.
        /// </summary>
        [System.Runtime.InteropServices.DispId(68)]
        public virtual extern EVlanTypes VlanCurrentType { [System.Runtime.InteropServices.DispId(68)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(68)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(69)]
        public virtual extern bool VlanEligibleBit { [System.Runtime.InteropServices.DispId(69)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(69)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(70)]
        public virtual extern int VlanTypeUser { [System.Runtime.InteropServices.DispId(70)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(70)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Enum-typed at 71, paired by name with the list from GetAvailableIeee8023SnapOuiType at
        /// DispId 50.
        /// </summary>
        [System.Runtime.InteropServices.DispId(71)]
        public virtual extern EIeee8023SnapOuiType Ieee8023SnapOuiType { [System.Runtime.InteropServices.DispId(71)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(71)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// An int set through unchanged, and any limits on it are applied only by the component.
        /// </summary>
        [System.Runtime.InteropServices.DispId(72)]
        public virtual extern int Ieee8023SnapOuiUserDefined { [System.Runtime.InteropServices.DispId(72)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(72)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// DispId 73 is the highest id in this class.
        /// </summary>
        [System.Runtime.InteropServices.DispId(73)]
        public virtual extern int EtherTypeUserDefinedValue { [System.Runtime.InteropServices.DispId(73)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(73)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    }
}
