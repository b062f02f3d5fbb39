/*
 * Reads receive-side pattern statistics from a COM object. Besides the generic state, range and
 * clone members, it returns one alarm or error counter object at a time, chosen by an enum value.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[ComImport]
	[TypeLibType(4160)]
	[Guid("94F3088A-6B60-4BA0-975C-57A99E7DCE42")]
	public interface IPatternStatisticRx : IBaseObject
	{
		/// <summary>
		/// These repeated generic members must keep their order so the slots line up with the COM
		/// layout.
		/// </summary>
		[DispId(1)]
		EObjectState GetObjectState();

		[DispId(2)]
		EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(3)]
		object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(4)]
		object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(5)]
		ComMemberList GetAvailableMembers();

		[DispId(6)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetClone();

		/// <summary>
		/// Each call returns a separate COM object for the requested alarm type. Callers pick which
		/// counter they read by passing an enum value, not by indexing a list.
		/// </summary>
		[DispId(25)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComAlarm GetAlarm([In] EPatternAlarmType patternAlarmType);

		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(26)]
		ComError GetError([In] EPatternErrorType errorType);
	}
}
