/*
 * Declares the COM interface for an IPv4 injection object on a traffic stream. It repeats members
 * of IIpv4Overhead and adds three source address multiplicator members. Callers can reach the
 * object either through early-bound vtable calls or late-bound through IDispatch by DispId, so
 * both the slot order and the DispIds have to match the server's type library.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid binds to an existing COM interface. Because FDual allows vtable
    /// calls, the order in which members are declared sets each slot, whatever their DispIds are.
    /// </summary>
    [ComImport,
     Guid("ED810301-AF6C-412D-9A74-62E96008550C"),
     TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ITrafficStreamIpv4Injection : IIpv4Overhead
    {
        /// <summary>
        /// Base members are declared again with new because .NET interface inheritance does not
        /// reserve the base vtable slots of a COM interface. Removing or reordering them shifts
        /// every later slot.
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

        /// <summary>
        /// The clone comes back as an IDispatch pointer held in object, so cast it to the interface
        /// you need before making early-bound calls.
        /// </summary>
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        new object GetClone();

        /// <summary>
        /// DispIds jump from 6 to 29 and then to 63. The gaps are DispIds that this interface does
        /// not list.
        /// </summary>
        [DispId(29)]
        new ComIpOverheadDsDscpCodePointList GetAvailableDsDscpCodePoints();

        [DispId(30)]
        new ComIpOverheadDsEcnList GetAvailableDsEcns();

        [DispId(63)]
        new ComIpv4OverheadTosPrecedenceList GetAvailableTosPrecedences();

        [DispId(64)]
        new ComIpv4OverheadTosDelayList GetAvailableTosDelays();

        [DispId(65)]
        new ComIpv4OverheadTosThroughputList GetAvailableTosThroughputs();

        [DispId(66)]
        new ComIpv4OverheadTosReliabilityList GetAvailableTosReliabilities();

        [DispId(67)]
        new ComIpv4OverheadTosMonetaryCostList GetAvailableTosMonetaryCosts();

        [DispId(68)]
        new ComIpv4OverheadTosReservedBitList GetAvailableTosReservedBits();

        /// <summary>
        /// These members are new to this interface. The list holds int items, while the range
        /// property is typed as the enum ETrafficStreamIpv4SrcAddrMultiplicatorRange.
        /// </summary>
        [DispId(97)]
        ComTrafficStreamIpv4SrcAddrMultRangeList GetAvailableSourceAddressMultiplicatorRanges();
        [System.Runtime.InteropServices.DispId(98)]
        bool SourceAddressMultiplicatorStatus { get; set; }

        [System.Runtime.InteropServices.DispId(99)]
        ETrafficStreamIpv4SrcAddrMultiplicatorRange SourceAddressMultiplicatorRange { get; set; }
    }
}
