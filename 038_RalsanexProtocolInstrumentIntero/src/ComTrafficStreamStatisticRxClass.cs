/*
 * Exposes a COM receive-side traffic statistic object. Beyond the object-inspection calls at ids 1
 * to 6 and the two events, it gives history data objects for throughput and latency, a transmit
 * rate object, and a latency validity value. Every member here is read-only, so the object can be
 * queried but not configured through this class.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[ComImport()]
	[Guid("EADB02D9-87C3-4C4B-9D3D-5C961833D3F5")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.ITrafficStreamStatisticRxEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
	public class ComTrafficStreamStatisticRxClass : ITrafficStreamStatisticRx, ComTrafficStreamStatisticRx, ITrafficStreamStatisticRxEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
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
		/// A throughput history is requested per EThresholdUnit, so the unit passed selects the
		/// data returned. Latency history below takes no unit and is a plain property.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(28)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ComDataHistory GetThroughputHistoryData([In] EThresholdUnit thresholdUnit);
		[System.Runtime.InteropServices.DispId(29)]
		public virtual extern ComDataHistory LatencyHistoryData { [System.Runtime.InteropServices.DispId(29)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// Returns a ComBandwidthRate interface object rather than a number, so the rate is read
		/// through that object's members.
		/// </summary>
		[System.Runtime.InteropServices.DispId(30)]
		public virtual extern ComBandwidthRate TxRate { [System.Runtime.InteropServices.DispId(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// Declared as a double here. The summary statistic class declares a member of the same
		/// name as a bool.
		/// </summary>
		[System.Runtime.InteropServices.DispId(31)]
		public virtual extern double CurrentLatencyValidity { [System.Runtime.InteropServices.DispId(31)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}
}
