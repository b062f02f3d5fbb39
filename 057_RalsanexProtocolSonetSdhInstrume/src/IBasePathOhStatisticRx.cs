using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	/// <summary>
	/// This interface implements the OH path statistic base class for the RX paths.
	/// For example, path OH byte value can be accessed by IBasePathOhStatisticRx interface.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("D30D3E0C-7992-43F9-BDC3-D101CBF3819D")]
	public interface IBasePathOhStatisticRx : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObject
	{
		#region Control methods
		/// <summary>
		/// Shares DispIds 1 to 5 with the other path interfaces.
		/// </summary>
		[DispId(1)]
		Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();

		[DispId(2)]
		Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComMemberList GetAvailableMembers();
		#endregion

		#region Path OH byte manipulation
		/// <summary>
		/// Read-only view; overhead bytes are written through IBasePathOhInjection, which uses the
		/// same DispId for its getter.
		/// </summary>
		[DispId(25)]
		int GetOhByte([In] EPathOhByte ohByte);
		#endregion
	}
}
