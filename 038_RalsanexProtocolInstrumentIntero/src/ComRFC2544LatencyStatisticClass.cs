/*
 * Declares a read-only COM wrapper for latency statistics. Apart from the shared object calls, it
 * exposes only getters: a rate, four ComRFC2544LatencyResult objects named Maximum, Minimum,
 * Current and Average, an int frame size and a double named BelowMeasurementThreshold. None has a
 * setter here, so values can change only inside the COM object, and each read is a fresh call into
 * it. NotifyUpdate and ObjectChanged are hooked to the COM object's event sources listed on the
 * class.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Ralsanex.Protocol.Instrument.Interop
{
    /// <summary>
    /// ClassInterface((short)0) means no class interface is generated, so members are reached
    /// through the interfaces in the base list.
    /// </summary>
    [ClassInterface((short)0),ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IRFC2544LatencyStatisticEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0"),ComImport,Guid("C4DA7B75-1B5E-44B7-9E36-2F90AA6DA3C1")]
    public class ComRFC2544LatencyStatisticClass : IRFC2544LatencyStatistic, IRFC2544LatencyStatisticEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event, ComRFC2544LatencyStatistic
    {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        [MethodImpl(MethodImplOptions.InternalCall),DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [DispId(2),MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetMemberState([In,MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(3),MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object GetMemberMinValue([In,MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall),DispId(4)]
        public virtual extern object GetMemberMaxValue([In,MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall),DispId(5)]
        public virtual extern ComMemberList GetAvailableMembers();
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall),DispId(6)]
        public virtual extern object GetClone();
        /// <summary>
        /// The DispId is given on the property and again on its getter; if it is changed, both must
        /// stay equal, or late-bound and early-bound callers would disagree on the member number.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern ComBandwidthRate Rate { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Maximum, Minimum, Current and Average share one result type, ComRFC2544LatencyResult, so
        /// all four are read the same way, and each getter fetches its own object from COM.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern ComRFC2544LatencyResult Maximum { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern ComRFC2544LatencyResult Minimum { [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(10)]
        public virtual extern ComRFC2544LatencyResult Current { [System.Runtime.InteropServices.DispId(10)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(11)]
        public virtual extern ComRFC2544LatencyResult Average { [System.Runtime.InteropServices.DispId(11)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// FrameSize comes back as a plain int, unlike the four latency results, which are objects.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        public virtual extern int FrameSize { [System.Runtime.InteropServices.DispId(12)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// BelowMeasurementThreshold is a double read from COM; its unit and meaning are defined by
        /// the COM object, not by this wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        public virtual extern double BelowMeasurementThreshold { [System.Runtime.InteropServices.DispId(13)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
