/*
 * Declares a COM-imported class whose extern members run in the COM object created from its Guid,
 * with no managed logic of its own. It offers the same DispId 1 to 6 state, range, member-list and
 * clone queries as the other Com...Class types shown, plus one boolean property. It raises
 * NotifyUpdate and ObjectChanged through the source interfaces listed in ComSourceInterfaces.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces(typeof(IWisInjectionRxEvents), typeof(IBaseObjectEvents), typeof(IBaseObjectEvents2))]
	[Guid("88C21042-E628-469C-A96F-34745EABF3EA")]
	[ComImport]
	public class ComWisInjectionRxClass : IWisInjectionRx, ComWisInjectionRx, IWisInjectionRxEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
	{
		/// <summary>
		/// Handlers added to these events are connected through COM connection points and run when
		/// the COM object raises them.
		/// </summary>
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
		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern ComMemberList GetAvailableMembers();

		[DispId(6)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object GetClone();

		/// <summary>
		/// PlmUneqMonitoringStatus uses DispId 7 for both get and put, and IDispatch separates the
		/// accessors by invoke kind. Id 7 directly follows the shared 1 to 6 range.
		/// </summary>
		[System.Runtime.InteropServices.DispId(7)]
		public virtual extern bool PlmUneqMonitoringStatus { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
	}

}
