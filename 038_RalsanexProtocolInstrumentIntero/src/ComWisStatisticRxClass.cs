/*
 * Declares a COM-imported class whose extern members forward to the COM object created from its
 * Guid. Besides the shared DispId 1 to 6 state, range, member-list and clone queries, it looks up
 * one ComAlarm per EWisAlarmType and one ComError per EWisErrorType. It reads traces per
 * EWisTraceId as plain or Base64 strings and exposes LinkStatus as a read-only bool.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces(typeof(IWisStatisticRxEvents), typeof(IBaseObjectEvents), typeof(IBaseObjectEvents2))]
	[Guid("FFD77D2D-DCD3-42FB-9C82-EF3641D50152")]
	[ComImport]
	public class ComWisStatisticRxClass : IWisStatisticRx, ComWisStatisticRx, IWisStatisticRxEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
	{
		public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
		public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern EObjectState GetObjectState();

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ComMemberList GetAvailableMembers();

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object GetClone();

		/// <summary>
		/// GetAlarm and GetError each return a COM interface for the single enum value passed in,
		/// so reading several alarm or error types takes one call per value.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(25)]
		public virtual extern ComAlarm GetAlarm([In] EWisAlarmType wisAlarmType);

		[DispId(26)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ComError GetError([In] EWisErrorType wisErrorType);

		/// <summary>
		/// GetTrace uses DispId 27 here and GetTraceBase64 uses 29, while ComWisInjectionClass uses
		/// 55 and 58 for the same names and parameter shapes. The ids are specific to each
		/// interface.
		/// </summary>
		[DispId(27)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetTrace([In] EWisTraceId wisTraceId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(29)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetTraceBase64([In] EWisTraceId wisTraceId);

		/// <summary>
		/// LinkStatus has only a getter, DispId 30, so there is no setter to call.
		/// </summary>
		[System.Runtime.InteropServices.DispId(30)]
		public virtual extern bool LinkStatus { [System.Runtime.InteropServices.DispId(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}

}
