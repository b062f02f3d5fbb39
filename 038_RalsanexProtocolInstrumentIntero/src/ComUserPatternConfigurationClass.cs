using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// ClassInterfaceType.None means no class interface is generated, so callers reach these
	/// members through the implemented interfaces. Handlers added to NotifyUpdate or ObjectChanged
	/// are connected through the source interfaces named in ComSourceInterfaces.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces(typeof(IUserPatternConfigurationEvents), typeof(IBaseObjectEvents), typeof(IBaseObjectEvents2))]
	[Guid("4D0C7B2D-CDA7-4AAD-9BF8-9A901B50A9BD")]
	[ComImport]
	public class ComUserPatternConfigurationClass : IUserPatternConfiguration, ComUserPatternConfiguration, IUserPatternConfigurationEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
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
		/// Both calls take the pattern slot as an int index and pass it unchanged to the COM
		/// object, which decides which indices it accepts. A failing call comes back as an
		/// exception.
		/// </summary>
		[DispId(50)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int GetUserPattern([In] int userPatternIndex);

		[DispId(51)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetUserPattern([In] int userPatternIndex, [In] int userPattern);

	}

}
