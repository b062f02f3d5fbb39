/*
 * Wraps a COM list of steps on top of the base members. StepCount gives the number of steps,
 * GetStep returns one step as a ComRFC2544FrameLossStatisticElem interface, and RegisterStepNotif
 * and UnregisterStepNotif each take a step index. The NotifyUpdate and ObjectChanged events work
 * as in the other wrappers, wired to the three source interfaces listed on the class.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IRFC2544FrameLossStatisticListEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
	[Guid("D9715AA8-5A98-4DA5-AFB2-2C2616BC94C6")]
	public class ComRFC2544FrameLossStatisticListClass : IRFC2544FrameLossStatisticList, ComRFC2544FrameLossStatisticList, IRFC2544FrameLossStatisticListEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
	{
		public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
		public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern EObjectState GetObjectState();

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr), In] string memberId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(3)]
		public virtual extern object GetMemberMinValue([MarshalAs(UnmanagedType.BStr), In] string memberId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr), In] string memberId);

		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern ComMemberList GetAvailableMembers();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object GetClone();

		/// <summary>
		/// The index goes in by value and no bounds are set in this class, so check it against
		/// StepCount; an error from the COM object for a bad index becomes a managed exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(27)]
		public virtual extern ComRFC2544FrameLossStatisticElem GetStep([In] int stepIdx);

		/// <summary>
		/// RegisterStepNotif and UnregisterStepNotif take the same kind of index, so a caller that
		/// registers a step pairs it with an unregister of that same index.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(28)]
		public virtual extern void RegisterStepNotif([In] int stepIdx);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(29)]
		public virtual extern void UnregisterStepNotif([In] int stepIdx);
		/// <summary>
		/// StepCount uses DispId 7, below the step methods at 27 to 29; it has only a getter and
		/// each read calls into the COM object.
		/// </summary>
		[System.Runtime.InteropServices.DispId(7)]
		public virtual extern int StepCount { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}
}
