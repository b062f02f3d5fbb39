/*
 * Wraps a native IPv4 receive-statistics object. Managed code uses it to query the object's state
 * and member value ranges, list its available members, clone it and fetch typed errors. Every
 * method is extern, and the COM object does the work. Its update and change notifications reach
 * managed handlers through the two events.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// The source-interface string names three event interfaces separated by null characters and
	/// closed by a double null. The runtime uses it to wire the events below to the native
	/// connection points.
	/// </summary>
	[Guid("3F79F0BB-D7E5-478C-B44B-494B0FE32F13")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IIpv4StatisticRxEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
	[ComImport]
	public class ComIpv4StatisticRxClass : IIpv4StatisticRx, ComIpv4StatisticRx, IIpv4StatisticRxEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
	{
		public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
		public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

		[DispId(1)]
		public virtual extern EObjectState GetObjectState();
		[DispId(2)]
		public virtual extern EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
		/// <summary>
		/// The value comes back as a COM VARIANT and is boxed into object, so its runtime type
		/// depends on the member asked for. GetMemberMaxValue behaves the same way.
		/// </summary>
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ComMemberList GetAvailableMembers();
		/// <summary>
		/// The clone arrives as an IDispatch-based object, which the caller must cast to the
		/// interface it needs.
		/// </summary>
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object GetClone();
		/// <summary>
		/// The error type is a managed enum passed by value. The result is typed as the ComError
		/// interface.
		/// </summary>
		[DispId(50)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ComError GetError([In] EIpv4ErrorType errorType);
	}
}
