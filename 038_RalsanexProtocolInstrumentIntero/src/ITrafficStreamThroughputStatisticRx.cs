/*
 * Declares a read-only COM view of receive-side throughput figures for one traffic stream. Because
 * the interface is dual, calls can go through the vtable or by IDispatch name lookup. The six
 * IBaseObject methods are redeclared first with dispatch ids 1 to 6, and the statistic getters
 * follow from id 7 upward. No member here has a setter, so every value is only read from the
 * object the COM server supplies.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// The configuration of a TrafficStreamThroughput
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "This code is generated")]
    [Guid("26E85B95-35BE-46F1-8E58-5E0DE6DE14C0")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ITrafficStreamThroughputStatisticRx : IBaseObject
    {
        /// <summary>
        /// Redeclared with new so that the runtime places these inherited slots at the front of
        /// this interface's vtable in COM order. Removing them would shift every member declared
        /// after them.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new EObjectState GetObjectState();
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        new object GetClone();
        /// <summary>
        /// Comes back as a VARIANT boxed into object rather than a fixed numeric type, so check its
        /// runtime type before converting it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        object FrameCount { get; }
        /// <summary>
        /// Utilization is reported as maximum, minimum, current and average doubles at ids 8 to 11.
        /// The bandwidth getters at ids 12 to 15 repeat that same four-way pattern.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        double MaximumUtilization { get; }

        [System.Runtime.InteropServices.DispId(9)]
        double MinimumUtilization { get; }

        [System.Runtime.InteropServices.DispId(10)]
        double CurrentUtilization { get; }

        [System.Runtime.InteropServices.DispId(11)]
        double AverageUtilization { get; }

        [System.Runtime.InteropServices.DispId(12)]
        double MaximumBandwidth { get; }

        [System.Runtime.InteropServices.DispId(13)]
        double MinimumBandwidth { get; }

        [System.Runtime.InteropServices.DispId(14)]
        double CurrentBandwidth { get; }

        [System.Runtime.InteropServices.DispId(15)]
        double AverageBandwidth { get; }

        /// <summary>
        /// Stands apart from the four bandwidth figures above with its own id, 16, and it is the
        /// last getter in the interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16)]
        double AverageTimeDeltaBandwidth { get; }
    }
}
