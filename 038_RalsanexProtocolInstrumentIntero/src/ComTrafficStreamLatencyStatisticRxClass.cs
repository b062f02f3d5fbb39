/*
 * Wraps a read-only COM statistic object for latency on the receive side. It exposes maximum,
 * minimum, current and average latency, a below-threshold value and a validity flag, all computed
 * by the component. The six base members at DispIds 1 to 6 and the NotifyUpdate and ObjectChanged
 * events match the other object classes and forward the same way.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Three event source interfaces are listed in one null-separated string that ends with a
    /// double null.
    /// </summary>
    [Guid("3EB1CAF4-6E27-4FCB-808E-CB662DDD8603"), ComImport, ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.ITrafficStreamLatencyStatisticRxEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
    public class ComTrafficStreamLatencyStatisticRxClass : ITrafficStreamLatencyStatisticRx, ComTrafficStreamLatencyStatisticRx, ITrafficStreamLatencyStatisticRxEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        /// <summary>
        /// Subscribing goes through the component's connection point, and the wrapper raises
        /// nothing itself.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// The minimum is a VARIANT turned into object, and its type depends on the member id
        /// passed as a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern ComMemberList GetAvailableMembers();
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// Casting the returned IDispatch to an interface performs a QueryInterface and throws
        /// InvalidCastException if the interface is absent.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object GetClone();
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern EObjectState GetObjectState();
        /// <summary>
        /// These are read-only doubles at 7 to 10 in the order maximum, minimum, current, average.
        /// That order differs from the jitter class, whose delays run minimum, maximum, last,
        /// average, current.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern double MaximumLatency { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern double MinimumLatency { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern double CurrentLatency { [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(10)]
        public virtual extern double AverageLatency { [System.Runtime.InteropServices.DispId(10)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// A double rather than a flag, as in the jitter class.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        public virtual extern double BelowMeasurementThreshold { [System.Runtime.InteropServices.DispId(11)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// A read-only bool at DispId 12, the highest id in this class.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        public virtual extern bool CurrentLatencyValidity { [System.Runtime.InteropServices.DispId(12)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
