/*
 * Exposes a COM threshold-injection object through which managed code reads and writes threshold
 * limits and error-generation settings. Average and maximum throughput are split into a getter
 * returning a ComBandwidthRate object and a setter taking a number plus an EBandwidthRate unit.
 * Frame loss, jitter and latency are plain double properties. Most thresholds have a bool
 * ...Status property at a neighbouring id; MaximumThroughputStatus at id 69 has no matching
 * property, since maximum throughput uses the Get/Set pair. Ids 25 to 30 match those of the
 * profile-controller injection class.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// Only ObjectChanged is declared, although two event interfaces are named in the source
	/// string.
	/// </summary>
	[ComImport()]
	[Guid("11DA08B6-62E2-47D1-B964-2A74A424CA4F")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.ITrafficStreamThresholdInjectionEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
	public class ComTrafficStreamThresholdInjectionClass : ITrafficStreamThresholdInjection, ComTrafficStreamThresholdInjection, ITrafficStreamThresholdInjectionEvents_Event, IBaseObjectEvents2_Event
	{
		/// <summary>
		/// The runtime routes subscriptions to the COM object's IBaseObjectEvents2 source.
		/// </summary>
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
		/// Has no arguments or return value, so the thresholds and error settings must be set
		/// beforehand.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(25)]
		public virtual extern void SendManualError();

		/// <summary>
		/// Returns the current value as a ComBandwidthRate object. SetAverageThroughput at id 54 is
		/// its writing counterpart.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(53)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ComBandwidthRate GetAverageThroughput();

		/// <summary>
		/// The number and its unit travel together. For example, passing 10.0 with one
		/// EBandwidthRate value and 10.0 with another sets two different thresholds, so the unit
		/// must always accompany the number.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(54)]
		public virtual extern void SetAverageThroughput([In] double dAverageThroughput, [In] EBandwidthRate Rate);

		/// <summary>
		/// The read side of the maximum throughput threshold, returned as a ComBandwidthRate
		/// object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(60)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ComBandwidthRate GetMaximumThroughput();

		/// <summary>
		/// Writes the maximum throughput as a value plus unit, in the same pattern as
		/// SetAverageThroughput.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(61)]
		public virtual extern void SetMaximumThroughput([In] double dMaximumThroughput, [In] EBandwidthRate Rate);
		/// <summary>
		/// Read-write bool at id 62, paired by name with the frame-loss value at id 63.
		/// </summary>
		[System.Runtime.InteropServices.DispId(62)]
		public virtual extern bool AverageFrameLossPercentageStatus { [System.Runtime.InteropServices.DispId(62)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(62)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

		[System.Runtime.InteropServices.DispId(63)]
		public virtual extern double AverageFrameLossPercentage { [System.Runtime.InteropServices.DispId(63)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(63)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

		[System.Runtime.InteropServices.DispId(64)]
		public virtual extern bool AverageThroughputStatus { [System.Runtime.InteropServices.DispId(64)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(64)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

		[System.Runtime.InteropServices.DispId(65)]
		public virtual extern bool MaximumJitterStatus { [System.Runtime.InteropServices.DispId(65)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(65)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

		/// <summary>
		/// A plain double with a getter and setter at id 66. Its companion bool is
		/// MaximumJitterStatus at id 65.
		/// </summary>
		[System.Runtime.InteropServices.DispId(66)]
		public virtual extern double MaximumJitter { [System.Runtime.InteropServices.DispId(66)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(66)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

		[System.Runtime.InteropServices.DispId(67)]
		public virtual extern bool MaximumLatencyStatus { [System.Runtime.InteropServices.DispId(67)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(67)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

		/// <summary>
		/// A plain double at id 68, paired with MaximumLatencyStatus at id 67.
		/// </summary>
		[System.Runtime.InteropServices.DispId(68)]
		public virtual extern double MaximumLatency { [System.Runtime.InteropServices.DispId(68)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(68)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

		/// <summary>
		/// Unlike the other status flags, this one has no matching value property, because the
		/// maximum throughput value goes through GetMaximumThroughput and SetMaximumThroughput.
		/// </summary>
		[System.Runtime.InteropServices.DispId(69)]
		public virtual extern bool MaximumThroughputStatus { [System.Runtime.InteropServices.DispId(69)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(69)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
		/// <summary>
		/// Ids 26 to 30 and their types match the members of the same names on the
		/// profile-controller injection class.
		/// </summary>
		[System.Runtime.InteropServices.DispId(26)]
		public virtual extern bool AlarmGenerationStatus { [System.Runtime.InteropServices.DispId(26)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(26)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

		[System.Runtime.InteropServices.DispId(27)]
		public virtual extern bool AutomatedErrorGenerationStatus { [System.Runtime.InteropServices.DispId(27)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(27)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

		[System.Runtime.InteropServices.DispId(28)]
		public virtual extern bool AutomatedErrorContinuousModeStatus { [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

		/// <summary>
		/// Read and written as a 32-bit signed int.
		/// </summary>
		[System.Runtime.InteropServices.DispId(29)]
		public virtual extern int AmountOfManualErrors { [System.Runtime.InteropServices.DispId(29)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(29)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

		/// <summary>
		/// The error rate crosses the COM boundary as a double in both directions.
		/// </summary>
		[System.Runtime.InteropServices.DispId(30)]
		public virtual extern double AutomatedErrorRate { [System.Runtime.InteropServices.DispId(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
	}
}
