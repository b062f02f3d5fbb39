/*
 * Declares the dual COM interface for RJ45 electrical receive statistics. After the six generic
 * members it offers per-type alarms, measured and nominal frequency as VARIANTs, five
 * frequency-offset objects and the current cabling mode, all read-only. Declaration order fixes
 * vtable slots, so any new member belongs at the end.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[Guid("10E32FE6-EA9C-4E8D-B661-3EA9DCD33BC0")]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
	[ComImport]
	public interface IElectricalRj45StatisticRx : IBaseStatistic
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		EObjectState GetObjectState();

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		EObjectState GetMemberState([In][MarshalAs(UnmanagedType.BStr)] string memberId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(3)]
		object GetMemberMinValue([In][MarshalAs(UnmanagedType.BStr)] string memberId);

		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		object GetMemberMaxValue([In][MarshalAs(UnmanagedType.BStr)] string memberId);

		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		ComMemberList GetAvailableMembers();

		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		object GetClone();

		/// <summary>
		/// Selects one alarm by EElectricalRj45AlarmType and returns it as a ComAlarm interface
		/// pointer. DispIds jump from 6 to 54 here, and late-bound callers depend on these exact
		/// numbers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(54)]
		ComAlarm GetAlarm([In] EElectricalRj45AlarmType AlarmType);
		/// <summary>
		/// Frequency values come back as VARIANTs boxed into object, so callers convert them before
		/// arithmetic such as comparing against the nominal value.
		/// </summary>
		[System.Runtime.InteropServices.DispId(55)]
		object Frequency { get; }

		[System.Runtime.InteropServices.DispId(56)]
		object NominalFrequency { get; }

		[System.Runtime.InteropServices.DispId(57)]
		ComFrequencyOffset FrequencyOffsetBelowThreshold { get; }

		[System.Runtime.InteropServices.DispId(58)]
		ComFrequencyOffset FrequencyOffsetAboveThreshold { get; }
		[System.Runtime.InteropServices.DispId(59)]
		ComFrequencyOffset FrequencyNegativeOffset { get; }

		[System.Runtime.InteropServices.DispId(60)]
		ComFrequencyOffset FrequencyPositiveOffset { get; }

		[System.Runtime.InteropServices.DispId(61)]
		ComFrequencyOffset FrequencyOffset { get; }

		[System.Runtime.InteropServices.DispId(62)]
		EElectricalRj45CablingMode CablingMode { get; }
	}
}
