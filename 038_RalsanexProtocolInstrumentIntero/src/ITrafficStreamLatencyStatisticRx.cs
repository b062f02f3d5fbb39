/*
 * Declares the COM interface for receive-side latency statistics of a traffic stream. It repeats
 * the IBaseObject members and adds read-only latency readings, a threshold value and a validity
 * flag.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.InteropServices;

    [ComImport,
     Guid("0F1B186B-94A9-4314-87AD-10E47EC741F9"),
     TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ITrafficStreamLatencyStatisticRx : IBaseObject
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
        /// These members use DispIds 7 to 12 in declaration order. Each getter is a separate COM
        /// call with no shared snapshot.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        double MaximumLatency { get; }

        [System.Runtime.InteropServices.DispId(8)]
        double MinimumLatency { get; }

        [System.Runtime.InteropServices.DispId(9)]
        double CurrentLatency { get; }

        [System.Runtime.InteropServices.DispId(10)]
        double AverageLatency { get; }

        [System.Runtime.InteropServices.DispId(11)]
        double BelowMeasurementThreshold { get; }

        /// <summary>
        /// Validity is a bool that is read separately from the double latency values.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        bool CurrentLatencyValidity { get; }
    }
}
