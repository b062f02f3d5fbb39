/*
 * Exposes the receive-side pattern configuration of a COM object. The generic state, range,
 * member-list and clone calls are declared again ahead of the pattern-list query. For a ComImport
 * interface, declaration order fixes the slot order, so these members must keep their positions.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[ComImport]
	[TypeLibType(4160)]
	[Guid("EB052BA2-BB9D-4BAF-AD09-158BECD54B31")]
	public interface IPatternConfigurationRx : IBaseConfiguration
	{
		[DispId(1)]
		EObjectState GetObjectState();

		[DispId(2)]
		EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr), In] string memberId);

		/// <summary>
		/// Minimum and maximum come back as VARIANTs boxed into object, so callers must check the
		/// runtime type before they cast.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(3)]
		object GetMemberMinValue([MarshalAs(UnmanagedType.BStr), In] string memberId);

		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr), In] string memberId);

		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComMemberList GetAvailableMembers();

		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(6)]
		object GetClone();

		[DispId(50)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComPatternList GetAvailablePatterns();
	}
}
