/*
 * Controls alarm and error injection into a pattern on a COM object. List queries report which
 * modes, units and types are allowed, and those choices are then used in the matching setters.
 * Burst timing is read back as an IBurst object but written as a unit plus a double. Error type is
 * stored per error generation mode, so the same mode has to be passed to both the getter and the
 * setter.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[ComImport]
	[TypeLibType(4160)]
	[Guid("F6433AAF-A3CF-4DE4-8CFD-9B5304529F6D")]
	public interface IPatternInjection : IBurstInjection
	{
		/// <summary>
		/// Repeated generic members come first so the slot order matches the COM layout; reordering
		/// them would misroute calls.
		/// </summary>
		[DispId(1)]
		EObjectState GetObjectState();

		[DispId(2)]
		EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr), In] string memberId);

		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(3)]
		object GetMemberMinValue([MarshalAs(UnmanagedType.BStr), In] string memberId);

		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr), In] string memberId);

		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(5)]
		ComMemberList GetAvailableMembers();

		[DispId(6)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetClone();

		/// <summary>
		/// Takes no arguments and returns nothing, so whether the injection happened can only be
		/// learned from the object afterwards.
		/// </summary>
		[DispId(25)]
		void SendManualError();

		/// <summary>
		/// Alarm bursts and error bursts each have their own mode and unit lists. Check the unit
		/// list for the matching kind before passing a unit to its setter.
		/// </summary>
		[DispId(50)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComBurstInjectionModeList GetAvailableAlarmBurstModes();

		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(51)]
		ComBurstInjectionUnitList GetAvailableAlarmBurstUnits();

		/// <summary>
		/// The getter returns an interface that carries unit and value together, while the setter
		/// takes them as two separate arguments.
		/// </summary>
		[DispId(53)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IBurst GetAlarmBurstDuration();

		[DispId(54)]
		void SetAlarmBurstDuration([In] EBurstInjectionUnit alarmBurstUnit, [In] double alarmBurstDuration);

		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(55)]
		IBurst GetAlarmBurstPeriod();

		[DispId(56)]
		void SetAlarmBurstPeriod([In] EBurstInjectionUnit alarmBurstUnit, [In] double alarmBurstPeriod);

		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(58)]
		ComBurstInjectionModeList GetAvailableErrorBurstModes();

		[DispId(59)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComBurstInjectionUnitList GetAvailableErrorBurstUnits();

		[DispId(61)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IBurst GetErrorBurstDuration();

		[DispId(62)]
		void SetErrorBurstDuration([In] EBurstInjectionUnit errorBurstUnit, [In] double errorBurstDuration);

		[DispId(63)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IBurst GetErrorBurstPeriod();

		[DispId(64)]
		void SetErrorBurstPeriod([In] EBurstInjectionUnit errorBurstUnit, [In] double errorBurstPeriod);

		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(66)]
		ComAlarmTypeList GetAvailableAlarmTypes();

		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(67)]
		ComAlarmTypeList GetAvailableAlarmBurstTypes();

		/// <summary>
		/// Unlike the burst type list, this list depends on the generation mode, so a type valid in
		/// one mode may be missing in another.
		/// </summary>
		[DispId(68)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComErrorTypeList GetAvailableErrorTypes([In] EErrorGenerationMode errorInjectionMode);

		[DispId(69)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComErrorTypeList GetAvailableErrorBurstTypes();

		/// <summary>
		/// Error type is read and written per mode, so values set for one mode do not show up when
		/// another mode is queried.
		/// </summary>
		[DispId(70)]
		EPatternErrorType GetErrorType([In] EErrorGenerationMode errorInjectionMode);

		[DispId(71)]
		void SetErrorType([In] EErrorGenerationMode errorInjectionMode, [In] EPatternErrorType errorType);
		/// <summary>
		/// AlarmType and AlarmBurstType share one enum type, so values from GetAvailableAlarmTypes
		/// and GetAvailableAlarmBurstTypes can be assigned directly.
		/// </summary>
		[System.Runtime.InteropServices.DispId(72)]
		EPatternAlarmType AlarmType { get; set; }

		[System.Runtime.InteropServices.DispId(73)]
		EPatternAlarmType AlarmBurstType { get; set; }

		[System.Runtime.InteropServices.DispId(74)]
		EPatternErrorType ErrorBurstType { get; set; }
	}
}
