/*
 * Wraps a COM object that carries only the base members shared by these wrappers: object and
 * per-member state, per-member minimum and maximum values, the member list and a clone. Events
 * from its three source interfaces surface through NotifyUpdate and ObjectChanged.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// The null-separated list names the event interfaces the COM object raises, ending in a double
	/// null.
	/// </summary>
	[ComImport]
	[ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IRFC2544FrameLossStatisticEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
	[Guid("80626A11-50F9-4AC5-9F6B-593A492F69A7")]
	[ClassInterface(ClassInterfaceType.None)]
	public class ComRFC2544FrameLossStatisticClass : IRFC2544FrameLossStatistic, ComRFC2544FrameLossStatistic, IRFC2544FrameLossStatisticEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
	{
		public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
		public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern EObjectState GetObjectState();

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr), In] string memberId);

		/// <summary>
		/// Limits return as a boxed VARIANT, so the caller checks the runtime type before casting.
		/// </summary>
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMinValue([MarshalAs(UnmanagedType.BStr), In] string memberId);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr), In] string memberId);

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ComMemberList GetAvailableMembers();

		/// <summary>
		/// The clone comes back as an IDispatch-based object, reached late-bound or after a cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(6)]
		public virtual extern object GetClone();
	}
}
