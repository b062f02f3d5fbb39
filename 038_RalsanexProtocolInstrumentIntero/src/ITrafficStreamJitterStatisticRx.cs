/*
 * Declares the COM interface for receive-side jitter statistics of a traffic stream. It repeats
 * the IBaseObject members, returns counters by type, and exposes delay, jitter, threshold and
 * validity readings as read-only properties.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.InteropServices;

    [ComImport,
     Guid("EBE9FB6B-5C05-4A9E-871B-A05A4231FBF2"),
     TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ITrafficStreamJitterStatisticRx : IBaseObject
    {
        /// <summary>
        /// Base members are declared again with new so the vtable order matches the COM interface.
        /// Removing or reordering them shifts every later slot.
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
        /// The counter type is passed in by value as an enum, and the result is returned as an
        /// ICounter interface.
        /// </summary>
        [DispId(31)]
        ICounter GetCounter(
            [In] ETrafficStreamJitterCounterType counterType);
        /// <summary>
        /// Every reading is read-only and uses a separate COM call. Nothing in this interface ties
        /// successive reads to a single snapshot.
        /// </summary>
        [System.Runtime.InteropServices.DispId(32)]
        double MinimumDelay { get; }

        [System.Runtime.InteropServices.DispId(33)]
        double MaximumDelay { get; }

        [System.Runtime.InteropServices.DispId(34)]
        double LastDelay { get; }

        [System.Runtime.InteropServices.DispId(35)]
        double AverageDelay { get; }

        [System.Runtime.InteropServices.DispId(36)]
        double CurrentDelay { get; }

        [System.Runtime.InteropServices.DispId(37)]
        double EstimatedJitter { get; }

        [System.Runtime.InteropServices.DispId(38)]
        double BelowMeasurementThreshold { get; }

        /// <summary>
        /// Validity is a bool that is read separately from the numeric delay and jitter values.
        /// </summary>
        [System.Runtime.InteropServices.DispId(39)]
        bool CurrentJitterValidity { get; }
    }
}
