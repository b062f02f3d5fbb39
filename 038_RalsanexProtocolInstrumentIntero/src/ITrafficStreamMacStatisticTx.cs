/*
 * Declares the COM interface for transmit-side MAC status of a traffic stream. It repeats the
 * IBaseObject members and adds read-only access to the resolved destination address, its state,
 * and the list of available states.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.InteropServices;

    [ComImport,
     Guid("209D9DF0-D95E-4462-8908-BBA4C934E060"),
     TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ITrafficStreamMacStatisticTx : IBaseObject
    {
        /// <summary>
        /// Base members are declared again with new so the vtable order matches the COM interface.
        /// Keep them in this order.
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
        /// The returned list holds int items, while the state property is typed as the enum
        /// ETrafficStreamMacResolvedDestAddrState.
        /// </summary>
        [DispId(27)]
        ComTrafficStreamMacResolvedDestAddrStateList GetAvailableResolvedDestAddrStates();
        /// <summary>
        /// The address is returned as a string, and the interface does not set its format.
        /// </summary>
        [System.Runtime.InteropServices.DispId(28)]
        string ResolvedDestinationAddress { get; }

        [System.Runtime.InteropServices.DispId(29)]
        ETrafficStreamMacResolvedDestAddrState ResolvedDestinationAddressState { get; }
    }
}
