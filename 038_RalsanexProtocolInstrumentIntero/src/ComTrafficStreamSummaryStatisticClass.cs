/*
 * Exposes a COM summary statistic object for a traffic stream. It adds read-only delay,
 * utilization, throughput, latency, bandwidth and frame-count values to the shared
 * object-inspection calls at ids 1 to 6, and per-type errors through GetError at id 26. It raises
 * NotifyUpdate and ObjectChanged through the listed event sources. None of its values can be set
 * from managed code.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[ComImport()]
	[Guid("B2DB2EB7-7088-4694-B104-6F9829DAF6E1")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.ITrafficStreamSummaryStatisticEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
	public class ComTrafficStreamSummaryStatisticClass : ITrafficStreamSummaryStatistic, ComTrafficStreamSummaryStatistic, ITrafficStreamSummaryStatisticEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
	{
		public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
		public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern EObjectState GetObjectState();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern EObjectState GetMemberState([In][MarshalAs(UnmanagedType.BStr)] string memberId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object GetMemberMinValue([In][MarshalAs(UnmanagedType.BStr)] string memberId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object GetMemberMaxValue([In][MarshalAs(UnmanagedType.BStr)] string memberId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ComMemberList GetAvailableMembers();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object GetClone();

		/// <summary>
		/// The error object returned depends on the EErrorType value passed in. The sequence
		/// statistic class uses its own enum for the same purpose.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(26)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ComError GetError([In] EErrorType errorType);
		[System.Runtime.InteropServices.DispId(27)]
		public virtual extern double CurrentDelay { [System.Runtime.InteropServices.DispId(27)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// Utilization is offered twice, at id 28 and in bits-per-second form at id 29. Both are
		/// read as doubles and must not be compared without taking the unit into account.
		/// </summary>
		[System.Runtime.InteropServices.DispId(28)]
		public virtual extern double Utilization { [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		[System.Runtime.InteropServices.DispId(29)]
		public virtual extern double UtilizationInBps { [System.Runtime.InteropServices.DispId(29)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// Read as a bool here, while the receive statistic class declares a member with this name
		/// as a double. Code handling both objects must read each with its own type.
		/// </summary>
		[System.Runtime.InteropServices.DispId(30)]
		public virtual extern bool CurrentLatencyValidity { [System.Runtime.InteropServices.DispId(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		[System.Runtime.InteropServices.DispId(31)]
		public virtual extern double CurrentThroughputValue { [System.Runtime.InteropServices.DispId(31)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		[System.Runtime.InteropServices.DispId(32)]
		public virtual extern double CurrentLatencyValue { [System.Runtime.InteropServices.DispId(32)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		[System.Runtime.InteropServices.DispId(33)]
		public virtual extern double TotalEnabledBandwidthValue { [System.Runtime.InteropServices.DispId(33)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// Frame counts are unsigned 64-bit values, so converting them to int or long can overflow
		/// on large counts.
		/// </summary>
		[System.Runtime.InteropServices.DispId(34)]
		public virtual extern ulong FrameCountRx { [System.Runtime.InteropServices.DispId(34)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		[System.Runtime.InteropServices.DispId(35)]
		public virtual extern ulong FrameCountTx { [System.Runtime.InteropServices.DispId(35)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}
}
