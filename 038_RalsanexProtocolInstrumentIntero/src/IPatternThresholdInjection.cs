/*
 * Sets and reads the threshold values and units used for pattern injection on a COM object. Each
 * threshold is picked by member name as a BSTR string, and its value and its unit are stored
 * separately.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[ComImport]
	[TypeLibType(4160)]
	[Guid("1F8A9169-7948-43FC-A48C-224D2DC484FC")]
	public interface IPatternThresholdInjection : IBaseThresholdInjection
	{
		/// <summary>
		/// These repeated generic members stay ahead of the threshold calls so the COM slot order
		/// is kept.
		/// </summary>
		[DispId(1)]
		EObjectState GetObjectState();

		[DispId(2)]
		EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr), In] string memberId);

		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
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

		/// <summary>
		/// A value only has meaning together with the unit returned by GetThresholdUnit for the
		/// same member name.
		/// </summary>
		[DispId(25)]
		double GetThresholdValue([MarshalAs(UnmanagedType.BStr), In] string memberName);

		[DispId(26)]
		void SetThresholdValue([MarshalAs(UnmanagedType.BStr), In] string memberName, [In] double value);

		[DispId(27)]
		EThresholdUnit GetThresholdUnit([MarshalAs(UnmanagedType.BStr), In] string memberName);

		/// <summary>
		/// Changing the unit does not pass a new value, so set both when the meaning of the number
		/// changes.
		/// </summary>
		[DispId(28)]
		void SetThresholdUnit([MarshalAs(UnmanagedType.BStr), In] string memberName, [In] EThresholdUnit theUnit);
	}
}
