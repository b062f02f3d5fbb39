/*
 * Declares the COM views of an instrument's traffic-stream objects: statistics, injection
 * settings, a payload, and integer lists. Each interface is a ComImport dual interface.
 * Early-bound callers reach members through vtable slots in declaration order, and late-bound
 * callers reach them through IDispatch by the DispId on each member; the runtime supplies every
 * body. Each interface that extends a base other than IEnumerable first re-declares the same six
 * object methods. A COM-imported interface's vtable does not include inherited members, so those
 * slots must be repeated in the same order. The list interfaces expose the COM enumerator at
 * DispId -4 and a default Item indexer at DispId 0, so both foreach and indexing work.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{

/// <summary>
/// Adds nothing beyond the six shared slots. The GUID is the IID the runtime asks for through
/// QueryInterface when a wrapper is cast to this type, so it must match the IID the server
/// implements.
/// </summary>
[ComImport, Guid("3B58EBE0-BE23-4DED-A011-A1D898E9C91C"), InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
public interface ITrafficStreamOverviewStatisticRx : IBaseObject
{
	/// <summary>
	/// Slot order starts here, right after the IUnknown and IDispatch methods every dual interface
	/// carries. Moving this member or any later one shifts all following slots for early-bound
	/// callers, even when DispIds stay the same.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
	EObjectState GetObjectState();

	/// <summary>
	/// memberId crosses as a BSTR: the runtime allocates a COM string for the call and releases it
	/// afterwards, and a null string is passed as a null BSTR.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
	EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

	/// <summary>
	/// UnmanagedType.Struct on an object return means a VARIANT comes back and is unboxed to
	/// whatever .NET type its variant type maps to. Callers should convert the result rather than
	/// assume one concrete type.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
	[return: MarshalAs(UnmanagedType.Struct)]
	object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

	/// <summary>
	/// Returns a VARIANT in the same way as GetMemberMinValue, for the same member identifier.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
	[return: MarshalAs(UnmanagedType.Struct)]
	object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

	/// <summary>
	/// The interface pointer returned is wrapped in a runtime callable wrapper typed as
	/// ComMemberList; a null pointer comes back as null.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
	[return: MarshalAs(UnmanagedType.Interface)]
	ComMemberList GetAvailableMembers();

	/// <summary>
	/// Marshaled as IDispatch, so the caller gets a plain object. Casting it to a concrete
	/// interface performs a QueryInterface, which throws InvalidCastException if the clone does not
	/// expose that interface.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
	[return: MarshalAs(UnmanagedType.IDispatch)]
	object GetClone();
}

/// <summary>
/// Re-declares only the six shared slots, here on top of IPayload; its own GUID keeps it distinct
/// from the otherwise identical ITrafficStreamOverviewStatisticRx.
/// </summary>
[ComImport, Guid("BCC20B71-81B6-4802-8EC7-5F0D70B84BD4"), InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
public interface ITrafficStreamPayloadInjection : IPayload
{
	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
	EObjectState GetObjectState();

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
	EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
	[return: MarshalAs(UnmanagedType.Struct)]
	object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
	[return: MarshalAs(UnmanagedType.Struct)]
	object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
	[return: MarshalAs(UnmanagedType.Interface)]
	ComMemberList GetAvailableMembers();

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
	[return: MarshalAs(UnmanagedType.IDispatch)]
	object GetClone();
}

/// <summary>
/// After the six shared slots come error, alarm and profile members. Properties take vtable slots
/// in declaration order too, with each getter placed before its setter.
/// </summary>
[ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("6C466A58-ACDC-4F45-A295-FF4B33E8D4A6"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
public interface ITrafficStreamProfileControllerInjection : IBaseInjection
{
	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
	EObjectState GetObjectState();

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
	EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
	[return: MarshalAs(UnmanagedType.Struct)]
	object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
	[return: MarshalAs(UnmanagedType.Struct)]
	object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
	[return: MarshalAs(UnmanagedType.Interface)]
	ComMemberList GetAvailableMembers();

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
	[return: MarshalAs(UnmanagedType.IDispatch)]
	object GetClone();

	/// <summary>
	/// None of these signatures use PreserveSig, so a failing HRESULT from the server is raised as
	/// an exception instead of being returned.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(25)]
	void SendManualError();

	/// <summary>
	/// DispIds jump from 25 to 50 here. Late-bound callers look members up by these numbers, so
	/// they must match the server's type library despite the gaps.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(50)]
	[return: MarshalAs(UnmanagedType.Interface)]
	ComAlarmTypeList GetAvailableAlarmTypes();

	/// <summary>
	/// The same EErrorGenerationMode argument also keys GetErrorType and SetErrorType. To read back
	/// a value that was just set, pass the same mode to the getter that was passed to the setter.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(51)]
	[return: MarshalAs(UnmanagedType.Interface)]
	ComErrorTypeList GetAvailableErrorTypes([In] EErrorGenerationMode errorInjectionMode);

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(52)]
	ETrafficStreamProfileControllerErrorType GetErrorType([In] EErrorGenerationMode errorInjectionMode);

	/// <summary>
	/// The mode and the new error type travel as two separate enum arguments, each marshaled as its
	/// integer value.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(53)]
	void SetErrorType([In] EErrorGenerationMode errorInjectionMode, [In] ETrafficStreamProfileControllerErrorType errorType);

	/// <summary>
	/// The list comes back as a wrapped interface pointer; whether its entries relate to
	/// ProfileType is not stated by these signatures.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(56)]
	[return: MarshalAs(UnmanagedType.Interface)]
	ComTrafficStreamProfileControllerProfileTypeList GetAvailableProfileTypes();
	/// <summary>
	/// Both accessors share DispId 57. Late-bound callers tell them apart by the property-get or
	/// property-put invoke flag, while early-bound callers use two consecutive vtable slots, get
	/// then set.
	/// </summary>
	[System.Runtime.InteropServices.DispId(57)]
	ETrafficStreamProfileControllerAlarmType AlarmType { get; set; }

	/// <summary>
	/// Declared after AlarmType, so its two slots follow AlarmType's two; swapping the declarations
	/// would swap which slot early-bound calls reach.
	/// </summary>
	[System.Runtime.InteropServices.DispId(58)]
	ETrafficStreamProfileControllerProfileType ProfileType { get; set; }
}

/// <summary>
/// Elements of this list are plain integers, read through Count and the Item indexer or enumerated
/// with foreach.
/// </summary>
[ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("6D214B70-B1C4-4C2A-81BA-362A5EF8E1EE")]
public interface ITrafficStreamProfileControllerProfileTypeList : IEnumerable
{
	/// <summary>
	/// DispId -4 is the standard new-enum id. The custom marshaler wraps the server's IEnumVARIANT
	/// as an IEnumerator so foreach works. The new modifier hides IEnumerable.GetEnumerator so that
	/// this COM slot is the one called, and the marshaler named by strong name must be resolvable
	/// at run time.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4)]
	[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	new IEnumerator GetEnumerator();
	/// <summary>
	/// Read-only, so it occupies one getter slot at DispId 1.
	/// </summary>
	[System.Runtime.InteropServices.DispId(1)]
	int Count { get; }

	/// <summary>
	/// IndexerName gives the indexer the COM name Item, and DispId 0 makes it the default member,
	/// so late-bound code can write list(i). Whether Index starts at zero or one is decided by the
	/// server, not by this declaration.
	/// </summary>
	[System.Runtime.CompilerServices.IndexerName("Item")]
	[System.Runtime.InteropServices.DispId(0)]
	int this[[System.Runtime.InteropServices.In] int Index]
	{
	// The getter repeats DispId 0 so that the accessor itself keeps the default-member id.
	[System.Runtime.InteropServices.DispId(0)]
	get;
	}
}

/// <summary>
/// Besides the six shared slots, it exposes an error lookup and two read-only percentage values.
/// </summary>
[ComImport, Guid("DAF2E494-8947-4CBC-8B88-DCCA8DFD8BF0"), InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
public interface ITrafficStreamSequenceStatisticRx : IBaseObject
{
	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
	EObjectState GetObjectState();

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
	EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
	[return: MarshalAs(UnmanagedType.Struct)]
	object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
	[return: MarshalAs(UnmanagedType.Struct)]
	object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
	[return: MarshalAs(UnmanagedType.Interface)]
	ComMemberList GetAvailableMembers();

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
	[return: MarshalAs(UnmanagedType.IDispatch)]
	object GetClone();

	/// <summary>
	/// Takes ETrafficStreamSequenceErrorType, a different enum from the EErrorType that
	/// ITrafficStreamSummaryStatistic.GetError takes, so the two lookups cannot share argument
	/// values.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(25)]
	[return: MarshalAs(UnmanagedType.Interface)]
	ComError GetError([In] ETrafficStreamSequenceErrorType errorType);
	/// <summary>
	/// Each percentage is a read-only double, so it has only a getter slot.
	/// </summary>
	[System.Runtime.InteropServices.DispId(26)]
	double FrameLossPercentage { get; }

	[System.Runtime.InteropServices.DispId(27)]
	double OutOfSequencePercentage { get; }
}

/// <summary>
/// Has the same member layout as the profile-type list, but a different IID. A wrapper for one
/// cannot be cast to the other, because the cast queries by GUID.
/// </summary>
[ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("2F484571-E7A6-42F5-B2AD-7E9605F9CECF"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
public interface ITrafficStreamShapingModeList : IEnumerable
{
	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4)]
	[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	new IEnumerator GetEnumerator();
	[System.Runtime.InteropServices.DispId(1)]
	int Count { get; }

	[System.Runtime.CompilerServices.IndexerName("Item")]
	[System.Runtime.InteropServices.DispId(0)]
	int this[[System.Runtime.InteropServices.In] int Index]
	{
	[System.Runtime.InteropServices.DispId(0)]
	get;
	}
}

/// <summary>
/// Adds history data, a transmit rate and a latency-validity value after the six shared slots.
/// </summary>
[ComImport, Guid("347B956D-5FE9-440B-B746-9F0CD70343AC"), InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
public interface ITrafficStreamStatisticRx : IBaseObject
{
	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
	EObjectState GetObjectState();

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
	EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
	[return: MarshalAs(UnmanagedType.Struct)]
	object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
	[return: MarshalAs(UnmanagedType.Struct)]
	object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
	[return: MarshalAs(UnmanagedType.Interface)]
	ComMemberList GetAvailableMembers();

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
	[return: MarshalAs(UnmanagedType.IDispatch)]
	object GetClone();

	/// <summary>
	/// The throughput history needs an EThresholdUnit argument, whereas LatencyHistoryData below is
	/// a parameterless property. Only throughput can be requested in a chosen unit.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(28)]
	[return: MarshalAs(UnmanagedType.Interface)]
	ComDataHistory GetThroughputHistoryData([In] EThresholdUnit thresholdUnit);
	[System.Runtime.InteropServices.DispId(29)]
	ComDataHistory LatencyHistoryData { get; }

	/// <summary>
	/// Returned as a wrapped ComBandwidthRate interface rather than a number, so rate and unit come
	/// back together in one object.
	/// </summary>
	[System.Runtime.InteropServices.DispId(30)]
	ComBandwidthRate TxRate { get; }

	/// <summary>
	/// Typed as double here, while ITrafficStreamSummaryStatistic declares a member with the same
	/// name as bool. The two marshal differently, so code that reads both must not treat them as
	/// the same type.
	/// </summary>
	[System.Runtime.InteropServices.DispId(31)]
	double CurrentLatencyValidity { get; }
}

/// <summary>
/// Adds a single property; its DispId 7 directly follows GetClone's 6.
/// </summary>
[ComImport, Guid("26659F0A-16F8-43D6-94DC-EC045FB1EE8B"), InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
public interface ITrafficStreamStatisticTx : IBaseObject
{
	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
	EObjectState GetObjectState();

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
	EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
	[return: MarshalAs(UnmanagedType.Struct)]
	object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
	[return: MarshalAs(UnmanagedType.Struct)]
	object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
	[return: MarshalAs(UnmanagedType.Interface)]
	ComMemberList GetAvailableMembers();

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
	[return: MarshalAs(UnmanagedType.IDispatch)]
	object GetClone();
	[System.Runtime.InteropServices.DispId(7)]
	ComBandwidthRate AverageRate { get; }
}

/// <summary>
/// Adds an error lookup and nine read-only measurement properties after the six shared slots.
/// </summary>
[ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("B10FEA32-9322-464B-B684-81148513222D"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
public interface ITrafficStreamSummaryStatistic : IBaseObject
{
	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
	EObjectState GetObjectState();

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
	EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
	[return: MarshalAs(UnmanagedType.Struct)]
	object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
	[return: MarshalAs(UnmanagedType.Struct)]
	object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
	[return: MarshalAs(UnmanagedType.Interface)]
	ComMemberList GetAvailableMembers();

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
	[return: MarshalAs(UnmanagedType.IDispatch)]
	object GetClone();

	/// <summary>
	/// DispIds skip 25 here, so GetError sits at 26, and late-bound calls must use that number.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(26)]
	[return: MarshalAs(UnmanagedType.Interface)]
	ComError GetError([In] EErrorType errorType);
	[System.Runtime.InteropServices.DispId(27)]
	double CurrentDelay { get; }

	[System.Runtime.InteropServices.DispId(28)]
	double Utilization { get; }

	[System.Runtime.InteropServices.DispId(29)]
	double UtilizationInBps { get; }

	/// <summary>
	/// A bool in a COM interface marshals by default as VARIANT_BOOL, where true is -1 rather than
	/// 1; the runtime converts it for managed callers.
	/// </summary>
	[System.Runtime.InteropServices.DispId(30)]
	bool CurrentLatencyValidity { get; }

	[System.Runtime.InteropServices.DispId(31)]
	double CurrentThroughputValue { get; }

	[System.Runtime.InteropServices.DispId(32)]
	double CurrentLatencyValue { get; }

	[System.Runtime.InteropServices.DispId(33)]
	double TotalEnabledBandwidthValue { get; }

	/// <summary>
	/// Frame counters are unsigned 64-bit values. Arithmetic on them in managed code wraps silently
	/// unless it runs in a checked context.
	/// </summary>
	[System.Runtime.InteropServices.DispId(34)]
	ulong FrameCountRx { get; }

	[System.Runtime.InteropServices.DispId(35)]
	ulong FrameCountTx { get; }
}

/// <summary>
/// Adds manual error sending, throughput get/set pairs and threshold properties after the six
/// shared slots.
/// </summary>
[ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible), Guid("272584A8-E497-4219-84BC-A105F2BCB772"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface ITrafficStreamThresholdInjection : IBaseInjection
{
	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
	EObjectState GetObjectState();

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
	EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
	[return: MarshalAs(UnmanagedType.Struct)]
	object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
	[return: MarshalAs(UnmanagedType.Struct)]
	object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
	[return: MarshalAs(UnmanagedType.Interface)]
	ComMemberList GetAvailableMembers();

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
	[return: MarshalAs(UnmanagedType.IDispatch)]
	object GetClone();

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(25)]
	void SendManualError();

	/// <summary>
	/// The getter returns a ComBandwidthRate object, while the setter takes the number and its
	/// EBandwidthRate unit as two arguments. A value written as (100.0, some unit) is read back as
	/// a single rate object, not as that pair.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(53)]
	[return: MarshalAs(UnmanagedType.Interface)]
	ComBandwidthRate GetAverageThroughput();

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(54)]
	void SetAverageThroughput([In] double dAverageThroughput, [In] EBandwidthRate Rate);

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(60)]
	[return: MarshalAs(UnmanagedType.Interface)]
	ComBandwidthRate GetMaximumThroughput();

	/// <summary>
	/// Mirrors SetAverageThroughput: the limit value and its unit are passed separately.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(61)]
	void SetMaximumThroughput([In] double dMaximumThroughput, [In] EBandwidthRate Rate);
	/// <summary>
	/// Each threshold here pairs a bool Status property with a value property. The two throughput
	/// thresholds have only Status properties, because their values go through the method pairs
	/// above.
	/// </summary>
	[System.Runtime.InteropServices.DispId(62)]
	bool AverageFrameLossPercentageStatus { get; set; }

	[System.Runtime.InteropServices.DispId(63)]
	double AverageFrameLossPercentage { get; set; }

	[System.Runtime.InteropServices.DispId(64)]
	bool AverageThroughputStatus { get; set; }

	[System.Runtime.InteropServices.DispId(65)]
	bool MaximumJitterStatus { get; set; }

	[System.Runtime.InteropServices.DispId(66)]
	double MaximumJitter { get; set; }

	[System.Runtime.InteropServices.DispId(67)]
	bool MaximumLatencyStatus { get; set; }

	[System.Runtime.InteropServices.DispId(68)]
	double MaximumLatency { get; set; }

	[System.Runtime.InteropServices.DispId(69)]
	bool MaximumThroughputStatus { get; set; }
}

/// <summary>
/// Built on IBaseThresholdStatistic; it adds a crossing lookup by member name and read-only
/// measurements with their verdicts.
/// </summary>
[ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible), Guid("EAAAD05E-BF23-43D7-80E3-D1D835479A8A")]
public interface ITrafficStreamThresholdStatistic : IBaseThresholdStatistic
{
	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
	EObjectState GetObjectState();

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
	EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
	[return: MarshalAs(UnmanagedType.Struct)]
	object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
	[return: MarshalAs(UnmanagedType.Struct)]
	object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
	[return: MarshalAs(UnmanagedType.Interface)]
	ComMemberList GetAvailableMembers();

	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
	[return: MarshalAs(UnmanagedType.IDispatch)]
	object GetClone();

	/// <summary>
	/// memberName is passed as a BSTR like the other string arguments, and the result comes back as
	/// an ECrossingIndication enum value.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(25)]
	ECrossingIndication GetThresholdCrossingIndication([In, MarshalAs(UnmanagedType.BStr)] string memberName);
	/// <summary>
	/// Read-only unsigned 32-bit identifier.
	/// </summary>
	[System.Runtime.InteropServices.DispId(26)]
	uint StreamId { get; }

	/// <summary>
	/// Each measured value below is followed by its own bool verdict, while StreamVerdict has no
	/// paired value. Each property is read-only, so it takes one getter slot.
	/// </summary>
	[System.Runtime.InteropServices.DispId(27)]
	bool StreamVerdict { get; }

	[System.Runtime.InteropServices.DispId(28)]
	double FrameLossPercentage { get; }

	[System.Runtime.InteropServices.DispId(29)]
	bool FrameLossPercentageVerdict { get; }

	[System.Runtime.InteropServices.DispId(30)]
	double MaximumJitter { get; }

	[System.Runtime.InteropServices.DispId(31)]
	bool MaximumJitterVerdict { get; }

	[System.Runtime.InteropServices.DispId(32)]
	double MaximumLatency { get; }

	[System.Runtime.InteropServices.DispId(33)]
	bool MaximumLatencyVerdict { get; }

	[System.Runtime.InteropServices.DispId(34)]
	double MaximumThroughput { get; }

	[System.Runtime.InteropServices.DispId(35)]
	bool MaximumThroughputVerdict { get; }

	[System.Runtime.InteropServices.DispId(36)]
	double AverageThroughput { get; }

	[System.Runtime.InteropServices.DispId(37)]
	bool AverageThroughputVerdict { get; }
}

/// <summary>
/// A third integer list with the same layout as the two above, told apart only by its IID.
/// </summary>
[ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible), Guid("D6AE1B9F-EC05-46E9-B44C-431F54A89AF7")]
public interface ITrafficStreamThroughputCriteriaList : IEnumerable
{
	/// <summary>
	/// Same DispId -4 enumerator adaptation as in the other lists; removing the new modifier or the
	/// marshaler would break foreach over the COM collection.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4)]
	[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	new IEnumerator GetEnumerator();
	[System.Runtime.InteropServices.DispId(1)]
	int Count { get; }

	/// <summary>
	/// The default Item member at DispId 0, returning an int for the given Index.
	/// </summary>
	[System.Runtime.CompilerServices.IndexerName("Item")]
	[System.Runtime.InteropServices.DispId(0)]
	int this[[System.Runtime.InteropServices.In] int Index]
	{
	[System.Runtime.InteropServices.DispId(0)]
	get;
	}
}

}
