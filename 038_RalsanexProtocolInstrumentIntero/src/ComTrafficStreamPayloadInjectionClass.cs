/*
 * Wraps a COM payload-injection object for managed code. Each extern member has no managed body:
 * the runtime forwards the call to the COM object, and late-bound callers find the member by its
 * DispId rather than its name. The generic object-inspection calls use ids 1 to 6, and
 * RepeatedByte uses id 7.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// The Guid is the class id the runtime creates the COM object from. ClassInterfaceType.None
	/// exposes only the listed interfaces. The source-interface string joins four event interface
	/// names with \0 and ends with \0\0.
	/// </summary>
	[ComImport()]
	[Guid("0B2A4613-3DB6-429C-AA4B-60465CA78153")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.ITrafficStreamPayloadInjectionEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0Ralsanex.Protocol.Instrument.Interop.IPayloadEvents\0\0")]
	public class ComTrafficStreamPayloadInjectionClass : ITrafficStreamPayloadInjection, ComTrafficStreamPayloadInjection, ITrafficStreamPayloadInjectionEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event, IPayloadEvents_Event
	{
		/// <summary>
		/// Adding or removing a handler is routed by the runtime to the COM object's event source
		/// for IBaseObjectEvents. Handlers run when the COM side raises the event.
		/// </summary>
		public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
		public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern EObjectState GetObjectState();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern EObjectState GetMemberState([In][MarshalAs(UnmanagedType.BStr)] string memberId);

		/// <summary>
		/// The value comes back as a VARIANT unboxed to object, so callers must cast it to the
		/// member's real type.
		/// </summary>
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

		/// <summary>
		/// The copy comes back through IDispatch as a plain object, so it must be cast to a typed
		/// interface before use.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object GetClone();
		/// <summary>
		/// Getter and setter share dispatch id 7, so one id serves both the read and the write of
		/// this value.
		/// </summary>
		[System.Runtime.InteropServices.DispId(7)]
		public virtual extern int RepeatedByte { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
	}
}
