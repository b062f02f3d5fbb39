/*
 * Declares the receive-side COM contract for reading path results. Alarm and error objects are
 * looked up by type, and the received trace, its format, a validity flag and the path signal label
 * are read directly. Every member after the control methods has only a getter or returns an
 * object, so nothing here writes configuration.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	/// <summary>
	/// This interface implements the statistic base class for the RX paths.
	/// For example, path signal label and expected trace byte values can be accessed by IBasePathStatisticRx interface.
	/// </summary>
	[ComImport]
	[Guid("7E44FE8C-1206-4E01-ADC8-D46B882E92C8")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IBasePathStatisticRx : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObject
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

		#region Alarms
		/// <summary>
		/// Takes the same EPathAlarmType enum that IBasePathInjection uses for AlarmType and
		/// returns a ComAlarm interface for that one type.
		/// </summary>
		[DispId(25)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComAlarm GetAlarm([In] EPathAlarmType AlarmType);
		#endregion

		#region Errors
		/// <summary>
		/// EPathErrorType is also the type used by IBasePathInjection.GetErrorType and
		/// SetErrorType, so a value read there can be passed to GetError.
		/// </summary>
		[DispId(26)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComError GetError([In] EPathErrorType errorType);
		#endregion

		#region Trace
		[DispId(27)]
		ETraceFormat TraceFormat
		{
			get;
		}

		[DispId(28)]
		string Trace
		{
			// The BSTR marshaling sits on the get accessor because the return value of a property
			// is attributed there.
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(29)]
		bool TraceValidityStatus
		{
			get;
		}

		[DispId(30)]
		EPathSignalLabelSdh PathSignalLabel
		{
			get;
		}
		#endregion
	}
}
