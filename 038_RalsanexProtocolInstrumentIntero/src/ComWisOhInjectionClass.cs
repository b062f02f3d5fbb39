/*
 * Declares a COM-imported class whose extern members are forwarded to the COM object created from
 * its Guid, so the class holds no state itself. Alongside the shared DispId 1 to 6 queries, it
 * lists the available signal labels and reads and writes int values indexed by EWisOhByte. It also
 * exposes an EPathSignalLabel as a read-write property. ComWisOhStatisticRxClass has read-only
 * members with the same names but different DispIds.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces(typeof(IWisOhInjectionEvents), typeof(IBaseObjectEvents), typeof(IBaseObjectEvents2))]
	[Guid("B6E7E5E4-78D0-4DA1-AE81-6A8A86FE996F")]
	[ComImport]
	public class ComWisOhInjectionClass : IWisOhInjection, ComWisOhInjection, IWisOhInjectionEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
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
		/// The labels come back as a ComPathSignalLabelList COM interface rather than an array, so
		/// callers walk that list to see what the object offers.
		/// </summary>
		[DispId(25)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern ComPathSignalLabelList GetAvailableSignalLabels();

		/// <summary>
		/// GetOhByte and SetOhByte are both keyed by EWisOhByte and carry the value as an int.
		/// Nothing here checks the range, so any int is passed straight to the COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(26)]
		public virtual extern int GetOhByte([In] EWisOhByte wisOhByte);

		[DispId(27)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetOhByte([In] EWisOhByte wisOhByte, [In] int wisOhByteValue);

		/// <summary>
		/// PathSignalLabel uses DispId 28 for both accessors. The same-named property in
		/// ComWisOhStatisticRxClass uses 26, so DispIds must not be copied between these classes.
		/// </summary>
		[System.Runtime.InteropServices.DispId(28)]
		public virtual extern EPathSignalLabel PathSignalLabel { [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
	}

}
