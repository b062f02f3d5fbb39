/*
 * Declares the COM contract for setting path overhead bytes and the path signal label on a path
 * object, beside the five shared state and range queries.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	/// <summary>
	/// This interface implements the injection base class for OH path
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("3308A971-2D44-4A9D-A133-746FB54C8472")]
	public interface IBasePathOhInjection : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObject
	{
		#region Control methods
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

		#region C2 injection configuration
		/// <summary>
		/// OH bytes are chosen by EPathOhByte and carried as a 32-bit int, so nothing in this
		/// signature limits a value to one byte.
		/// </summary>
		[DispId(25)]
		int GetOhByte([In] EPathOhByte ohByte);

		[DispId(26)]
		void SetOhByte([In] EPathOhByte ohByte, [In] int ohByteValue);

		[DispId(27)]
		void RestoreDefaultOhBytes();

		[DispId(28)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComPathSignalLabelList GetAvailablePathSignalLabels();

		/// <summary>
		/// DispId 29 means PathSignalLabel here but TimMonitoringStatus in IBasePathInjectionRx,
		/// because DispIds only have to be unique within one interface.
		/// </summary>
		[DispId(29)]
		EPathSignalLabelSdh PathSignalLabel
		{
			get; set;
		}
		#endregion
	}
}
