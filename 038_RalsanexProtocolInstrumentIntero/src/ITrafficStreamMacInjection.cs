/*
 * Declares the COM interface for MAC injection on a traffic stream. It repeats members of
 * IMacOverhead, including the VLAN and SNAP OUI type lists, and adds a read-write
 * ResolveDestinationAddressStatus flag.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.InteropServices;

    [ComImport,
     Guid("EE723DD2-9859-423A-B467-F41EA4AF4BF4"),
     TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ITrafficStreamMacInjection : IMacOverhead
    {
        /// <summary>
        /// Base members are declared again with new because .NET inheritance does not reserve the
        /// base COM vtable slots. Reordering them breaks early-bound calls.
        /// </summary>
        [DispId(1)]
        new EObjectState GetObjectState();

        [DispId(2)]
        new EObjectState GetMemberState(
            [In, MarshalAs(UnmanagedType.BStr)] string memberId);

        [DispId(3)]
        new object GetMemberMinValue(
            [In, MarshalAs(UnmanagedType.BStr)] string memberId);

        [DispId(4)]
        new object GetMemberMaxValue(
            [In, MarshalAs(UnmanagedType.BStr)] string memberId);

        [DispId(5)]
        new ComMemberList GetAvailableMembers();

        [DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        new object GetClone();

        /// <summary>
        /// DispIds 31, 47 and 50 follow the base interface's numbering. The gaps are members this
        /// interface does not list.
        /// </summary>
        [DispId(31)]
        new ComMacOverheadVlanTypeList GetAvailableVlanType();

        [DispId(47)]
        new ComMacOverheadStackedVlanList GetAvailableStackedVlan();

        [DispId(50)]
        new ComMacOverheadIeee8023SnapOuiTypeList GetAvailableIeee8023SnapOuiType();
        /// <summary>
        /// This is the only member the interface adds. It takes DispId 51 and the last vtable slot.
        /// </summary>
        [System.Runtime.InteropServices.DispId(51)]
        bool ResolveDestinationAddressStatus { get; set; }
    }
}
