/*
 * Wraps a COM object that adds two read-only counters, TxFrameCount and RxFrameCount, to the base
 * members shared with the other wrappers here: object state, per-member state, per-member minimum
 * and maximum values, the member list and a clone. Each counter is returned as an ICounter
 * interface. Change notices from the three listed source interfaces surface through NotifyUpdate
 * and ObjectChanged.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IRFC2544FlowStatisticEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
	[Guid("2CBFC519-3D6A-4035-B0F2-679EDE8471A1")]
	public class ComRFC2544FlowStatisticClass : IRFC2544FlowStatistic, ComRFC2544FlowStatistic, IRFC2544FlowStatisticEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
	{
		/// <summary>
		/// Adding a handler subscribes to the matching COM source interface, so the COM object can
		/// call back into managed code.
		/// </summary>
		public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
		public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern EObjectState GetObjectState();

		/// <summary>
		/// GetObjectState reports state for the whole object, while this overload reports it for
		/// the one member named by the BSTR id.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr), In] string memberId);

		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMinValue([MarshalAs(UnmanagedType.BStr), In] string memberId);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr), In] string memberId);

		/// <summary>
		/// The member list comes back as a ComMemberList interface rather than a plain IDispatch
		/// object, so it can be used early-bound.
		/// </summary>
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern ComMemberList GetAvailableMembers();

		[DispId(6)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object GetClone();
		/// <summary>
		/// Both counters are getter-only interface references; each read is a separate call into
		/// the COM object.
		/// </summary>
		[System.Runtime.InteropServices.DispId(7)]
		public virtual extern ICounter TxFrameCount { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		[System.Runtime.InteropServices.DispId(8)]
		public virtual extern ICounter RxFrameCount { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}
}
