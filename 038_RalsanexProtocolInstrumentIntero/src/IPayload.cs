/*
 * Exposes a payload object over COM. It has the generic state, range and clone members, plus one
 * read-write int for the repeated byte.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[ComImport]
	[TypeLibType(4160)]
	[Guid("1457D4AE-99C6-4B4D-9DBD-41695961CE89")]
	public interface IPayload : IBaseObject
	{
		/// <summary>
		/// These six repeated members must keep their order so the COM slots line up.
		/// </summary>
		[DispId(1)]
		EObjectState GetObjectState();

		[DispId(2)]
		EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr), In] string memberId);

		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(4)]
		object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr), In] string memberId);

		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComMemberList GetAvailableMembers();

		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(6)]
		object GetClone();
		/// <summary>
		/// Typed as a 32-bit int, and the declaration checks no range. Any allowed limits can be
		/// read through GetMemberMinValue and GetMemberMaxValue.
		/// </summary>
		[System.Runtime.InteropServices.DispId(7)]
		int RepeatedByte { get; set; }
	}
}
