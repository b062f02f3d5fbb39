/*
 * Declares a COM-imported class whose extern members forward to the COM object created from its
 * Guid. Next to the shared DispId 1 to 6 state, range, member-list and clone queries, it reads an
 * int per EWisOhByte and the current EPathSignalLabel. Unlike ComWisOhInjectionClass, it has no
 * setters for either.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces(typeof(IWisOhStatisticRxEvents), typeof(IBaseObjectEvents), typeof(IBaseObjectEvents2))]
	[Guid("806F8A71-EEA3-42A7-A524-BDE5FA3CD5B5")]
	[ComImport]
	public class ComWisOhStatisticRxClass : IWisOhStatisticRx, ComWisOhStatisticRx, IWisOhStatisticRxEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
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

		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(4)]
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
		/// GetOhByte here has DispId 25, while ComWisOhInjectionClass uses 26 for its method of the
		/// same name, so late-bound callers must use the id of the interface they hold.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(25)]
		public virtual extern int GetOhByte([In] EWisOhByte wisOhByte);

		/// <summary>
		/// PathSignalLabel has only a getter, DispId 26, so assigning it does not compile.
		/// </summary>
		[System.Runtime.InteropServices.DispId(26)]
		public virtual extern EPathSignalLabel PathSignalLabel { [System.Runtime.InteropServices.DispId(26)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}

}
