/*
 * Declares the COM interface for transmit-side IPv6 status of a traffic stream. It repeats the
 * IBaseObject members and adds three read-only state properties for the global, link-local and
 * default gateway addresses.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.InteropServices;

    [ComImport,
     Guid("E099E565-218D-4A57-914C-99A4D9DAFE5C"),
     TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ITrafficStreamIpv6StatisticTx : IBaseObject
    {
        /// <summary>
        /// Base members are declared again with new so the vtable slots line up with the COM
        /// interface. Keep their order when editing.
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
        /// These properties have getters only. The address states use EIpv6AddressState, while the
        /// gateway uses EIpv6NeighborState.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        EIpv6AddressState SourceGlobalAddressState { get; }

        [System.Runtime.InteropServices.DispId(8)]
        EIpv6AddressState SourceLinkLocalAddressState { get; }

        [System.Runtime.InteropServices.DispId(9)]
        EIpv6NeighborState DefaultGatewayAddressState { get; }
    }
}
