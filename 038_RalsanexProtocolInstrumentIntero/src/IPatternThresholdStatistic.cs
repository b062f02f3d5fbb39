/*
 * Reports threshold crossings for a pattern on a COM object. After the generic state, range,
 * member-list and clone members, it adds one query that gives a crossing indication per named
 * member.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[ComImport]
	[TypeLibType(4160)]
	[Guid("57417466-CDB6-4FDD-B121-C059E05E6151")]
	public interface IPatternThresholdStatistic : IBaseThresholdStatistic
	{
		/// <summary>
		/// Repeated base members keep the slot order that ComImport needs.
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
		object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComMemberList GetAvailableMembers();

		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(6)]
		object GetClone();

		/// <summary>
		/// Takes a member name as a BSTR and returns an enum value rather than a count, so callers
		/// compare against ECrossingIndication values.
		/// </summary>
		[DispId(25)]
		ECrossingIndication GetThresholdCrossingIndication([MarshalAs(UnmanagedType.BStr), In] string memberName);
	}
}
