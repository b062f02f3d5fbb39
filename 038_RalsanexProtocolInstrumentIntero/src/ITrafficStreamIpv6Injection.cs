/*
 * Declares the COM interface for an IPv6 injection object on a traffic stream. It repeats members
 * of IIpv6Overhead, including CopyFromNetwork and the address mode lists, and then adds source
 * address multiplicator members.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// FDual allows vtable calls, so the order of declarations, not the DispId values, fixes each
    /// slot.
    /// </summary>
    [ComImport,
     Guid("76E1A870-257A-4646-BC0C-2E2F841EECCD"),
     TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ITrafficStreamIpv6Injection : IIpv6Overhead
    {
        /// <summary>
        /// Base members are declared again with new so that their vtable slots come before the
        /// added members. Dropping or reordering any of them misaligns every later call.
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

        [DispId(48)]
        new void CopyFromNetwork();

        [DispId(49)]
        new ComIpv6SourceLinkLocalAddressModeList GetAvailableIpv6LinkLocalAddressMode();

        [DispId(50)]
        new ComIpv6SourceGlobalAddressModeList GetAvailableIpv6GlobalAddressMode();

        [DispId(51)]
        new ComIpv6SourceDefaultGatewayAddressModeList GetAvailableIpv6DefaultGatewayAddressMode();

        /// <summary>
        /// DispId 47 is declared after 51 on purpose: the declaration order must follow the vtable,
        /// while the DispId only serves late binding.
        /// </summary>
        [DispId(47)]
        ComTrafficStreamIpv6SrcAddrMultRangeList GetAvailableSourceAddressMultiplicatorRanges();
        /// <summary>
        /// Both properties are read-write. The range is typed as the enum
        /// ETrafficStreamIpv6SrcAddrMultiplicatorRange.
        /// </summary>
        [System.Runtime.InteropServices.DispId(52)]
        bool SourceAddressMultiplicatorStatus { get; set; }

        [System.Runtime.InteropServices.DispId(53)]
        ETrafficStreamIpv6SrcAddrMultiplicatorRange SourceAddressMultiplicatorRange { get; set; }
    }
}
