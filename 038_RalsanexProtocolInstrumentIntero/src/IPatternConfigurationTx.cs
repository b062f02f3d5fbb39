/*
 * Exposes the transmit-side pattern configuration of a COM object. It repeats the same generic
 * members and pattern-list query as the receive side, then adds settable pattern choices and
 * status flags.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[ComImport]
	[TypeLibType(4160)]
	[Guid("3A906572-AFBD-4130-A499-AECE453A6B45")]
	public interface IPatternConfigurationTx : IBaseConfiguration
	{
		/// <summary>
		/// These first six members must stay in this order ahead of the dispatch-id 50 block,
		/// because a ComImport interface lays out its slots in declaration order.
		/// </summary>
		[DispId(1)]
		EObjectState GetObjectState();

		[DispId(2)]
		EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr), In] string memberId);

		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(3)]
		object GetMemberMinValue([MarshalAs(UnmanagedType.BStr), In] string memberId);

		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(4)]
		object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr), In] string memberId);

		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(5)]
		ComMemberList GetAvailableMembers();

		[DispId(6)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetClone();

		[DispId(50)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComPatternList GetAvailablePatterns();
		/// <summary>
		/// The properties start at dispatch id 51, right after GetAvailablePatterns, so new members
		/// need ids that do not collide with these.
		/// </summary>
		[System.Runtime.InteropServices.DispId(51)]
		bool InvertedPatternStatus { get; set; }

		[System.Runtime.InteropServices.DispId(52)]
		bool CoupledStatus { get; set; }

		[System.Runtime.InteropServices.DispId(53)]
		bool OverwriteStatus { get; set; }

		[System.Runtime.InteropServices.DispId(54)]
		EPattern Pattern { get; set; }

		/// <summary>
		/// A plain int index. The declaration checks no range, so any bounds come from the COM
		/// object or from GetMemberMinValue and GetMemberMaxValue.
		/// </summary>
		[System.Runtime.InteropServices.DispId(55)]
		int CurrentUserPatternIndex { get; set; }
	}
}
