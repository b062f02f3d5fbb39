/*
 * Declares a COM wrapper for latency test configuration with two rate paths. The first is a single
 * set-all rate, read by GetSetAllToRate, written by SetSetAllToRate, with TriggerSetAllTo beside
 * them. The second is rates chosen by ERFC2544FlowDirection, read by GetAllRates, written by
 * SetAllRates, with TriggerAllRates beside them. Trial count, duration, rate margin and a
 * copy-from-throughput flag are plain read/write properties. Every member is extern and forwards
 * to the COM object created from the class Guid.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Ralsanex.Protocol.Instrument.Interop
{
    [ClassInterface((short)0),ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IRFC2544LatencyTestConfigurationEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0"),ComImport,Guid("48458510-FB4A-4980-A203-D427DC882CE9")]
    public class ComRFC2544LatencyTestConfigurationClass : IRFC2544LatencyTestConfiguration, IRFC2544LatencyTestConfigurationEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event, ComRFC2544LatencyTestConfiguration
    {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        [MethodImpl(MethodImplOptions.InternalCall),DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall),DispId(2)]
        public virtual extern EObjectState GetMemberState([In,MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall),DispId(3)]
        public virtual extern object GetMemberMinValue([In,MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(4),MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object GetMemberMaxValue([In,MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(5),MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ComMemberList GetAvailableMembers();
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall),DispId(6)]
        public virtual extern object GetClone();
        /// <summary>
        /// Returns the set-all rate as a ComBandwidthRate object; unlike GetAllRates, it takes no
        /// direction.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall),DispId(0x35)]
        public virtual extern ComBandwidthRate GetSetAllToRate();
        /// <summary>
        /// The kind and the rate go in together. SetAllRates takes the same two arguments plus a
        /// direction as a third.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall),DispId(0x36)]
        public virtual extern void SetSetAllToRate([In] EBandwidthRate rateType, [In] double Rate);
        /// <summary>
        /// Takes no arguments, so any input it acts on has to be held by the COM object already.
        /// </summary>
        [DispId(0x37),MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TriggerSetAllTo();
        /// <summary>
        /// Returns the same rate object shape as GetSetAllToRate, but chosen per
        /// ERFC2544FlowDirection.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x38),MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ComBandwidthRate GetAllRates([In] ERFC2544FlowDirection Flow);
        [MethodImpl(MethodImplOptions.InternalCall),DispId(0x39)]
        public virtual extern void SetAllRates([In] EBandwidthRate rateType, [In] double Rate, [In] ERFC2544FlowDirection Flow);
        /// <summary>
        /// Takes only the direction, so any other input has to be held in the COM object already,
        /// as with TriggerSetAllTo.
        /// </summary>
        [DispId(0x3a),MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TriggerAllRates([In] ERFC2544FlowDirection Flow);
        /// <summary>
        /// The properties from here on use decimal DispIds 59 to 62, continuing right after 0x3a
        /// (58). The members after GetClone are therefore numbered without gaps from 0x35 (53) to
        /// 62.
        /// </summary>
        [System.Runtime.InteropServices.DispId(59)]
        public virtual extern int TrialCount { [System.Runtime.InteropServices.DispId(59)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(59)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// This read/write flag crosses the COM boundary as a VARIANT_BOOL by default.
        /// </summary>
        [System.Runtime.InteropServices.DispId(60)]
        public virtual extern bool CopyFromThroughputResultStatus { [System.Runtime.InteropServices.DispId(60)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(60)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Duration and RateMargin are doubles whose units and accepted ranges, if any, are
        /// enforced by the COM object and not by this wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispId(61)]
        public virtual extern double Duration { [System.Runtime.InteropServices.DispId(61)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(61)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(62)]
        public virtual extern double RateMargin { [System.Runtime.InteropServices.DispId(62)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(62)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    }
}
