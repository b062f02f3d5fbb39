/*
 * Wraps a COM configuration object that adds three read-write settings, TrialCount, Duration and
 * Granularity, to the base members. Every getter and setter calls straight into the COM object, so
 * this class holds no state of its own and each read returns whatever the COM side currently
 * holds. Changes are announced through NotifyUpdate and ObjectChanged, wired to the three source
 * interfaces named on the class.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// The GUID selects the registered coclass; ClassInterfaceType.None leaves callers to use the
	/// implemented interfaces.
	/// </summary>
	[ComImport]
	[Guid("29A3C285-4B50-4F76-B527-4652409DF71C")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IRFC2544FrameLossTestConfigurationEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
	public class ComRFC2544FrameLossTestConfigurationClass : IRFC2544FrameLossTestConfiguration, ComRFC2544FrameLossTestConfiguration, IRFC2544FrameLossTestConfigurationEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
	{
		public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
		public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

		/// <summary>
		/// Object state is reported as an EObjectState value for the whole configuration.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern EObjectState GetObjectState();

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr), In] string memberId);

		/// <summary>
		/// Minimum and maximum values come back as VARIANTs, so the managed object is boxed and its
		/// type is not fixed by this signature.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMinValue([MarshalAs(UnmanagedType.BStr), In] string memberId);

		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr), In] string memberId);

		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern ComMemberList GetAvailableMembers();

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object GetClone();
		/// <summary>
		/// Getter and setter share DispId 7, as COM property get and put do; a failing put on the
		/// COM side becomes a managed exception.
		/// </summary>
		[System.Runtime.InteropServices.DispId(7)]
		public virtual extern int TrialCount { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

		/// <summary>
		/// Duration is a double at DispId 8 with both getter and setter; its allowed range is not
		/// set in this class.
		/// </summary>
		[System.Runtime.InteropServices.DispId(8)]
		public virtual extern double Duration { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

		/// <summary>
		/// Granularity follows the same pattern at DispId 9.
		/// </summary>
		[System.Runtime.InteropServices.DispId(9)]
		public virtual extern double Granularity { [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
	}
}
