/*
 * Imports the COM alarm summary interface, which extends IBaseObject with queries for object and
 * member state, member value bounds, alarm summary layers and single named alarms. Interface
 * results arrive as wrappers typed by the Com* names, and member ids go out as BSTR. Declaration
 * order sets the vtable slots for early-bound calls, while the DispIds serve late-bound ones.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region 'IAlarmSummary'
	//=================
	[ComImport]
	[Guid("75B8C3E7-FC40-49E5-A211-A70956E239B7")]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation|TypeLibTypeFlags.FDual)]
	public interface IAlarmSummary : IBaseObject
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		EObjectState GetObjectState();

		/// <summary>
		/// The memberId string is marshaled in as a BSTR; GetAvailableMembers returns the list of
		/// members the server exposes.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr), In] string memberId);

		/// <summary>
		/// The result is a VARIANT unpacked into object, so the caller gets whatever boxed type the
		/// server placed in it and must check that type before casting.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetMemberMinValue([MarshalAs(UnmanagedType.BStr), In] string memberId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr), In] string memberId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComMemberList GetAvailableMembers();

		/// <summary>
		/// DispIds jump from 5 to 25 here. Late-bound callers depend on these exact numbers, so
		/// they must match the server's definitions and must not be renumbered into a tidy
		/// sequence.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(25)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComAlarmSummaryLayerIdList GetAvailableAlarmSummaryLayers();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(26)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComAlarmSummaryLayer GetAlarmSummaryLayer([In] EAlarmSummaryLayer layerAlarmSummary);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(27)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComAlarm GetGlobalAlarm();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(28)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComAlarm GetSdtAlarm();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(29)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComAlarm GetLogFullAlarm();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(30)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComAlarm GetLocAlarm();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(31)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComAlarmSummaryLayerList GetAlarmSummaryLayerList();
	}
	//=================

	#endregion
}
