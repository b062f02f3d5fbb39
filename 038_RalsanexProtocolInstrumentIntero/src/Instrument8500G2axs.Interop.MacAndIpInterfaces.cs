/*
 * Declares the COM interfaces that managed code uses to drive and read an instrument's MAC and
 * IPv6 frame-overhead settings, MAC and IPv4 receive statistics, MAC error and pause injection,
 * and a set of read-only collections. Every interface is a dual interface, so a call can go either
 * through its vtable slot, whose position comes from declaration order, or by name and DispId
 * through IDispatch. The configuration and statistics interfaces first repeat six shared object
 * members (state, member state, member min/max, member list, clone) and then add their own. The
 * collection interfaces share one shape: an enumerator at DispId -4, an "Item" indexer at DispId 0
 * and a Count at DispId 1.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System.Collections;
	
	
	/// <summary>
	/// Dual, dispatchable view of the MAC overhead object. Calls through this interface use its
	/// vtable, so members must stay in their declared order. Reordering, inserting or removing
	/// members shifts every later slot, and calls then reach the wrong native method with no
	/// compile-time error.
	/// </summary>
	[ComImport]
	[Guid("ECA82E50-DECB-4576-B889-D28995047DF3")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IMacOverhead : IBaseObject
	{
		/// <summary>
		/// A COM-imported interface does not take vtable slots from the interface it derives from,
		/// so the base members are declared again here as the first slots, in the base order.
		/// DispIds 1 to 6 are repeated unchanged so that late-bound callers get the same members.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		EObjectState GetObjectState();
		
		/// <summary>
		/// The member id is passed as a BSTR. Whatever the object does with an id it does not know
		/// happens on the native side; nothing here checks the string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
		
		/// <summary>
		/// The bound comes back as a VARIANT unpacked into object, so its runtime type depends on
		/// the member and callers must cast or convert it. DispId 4, just below, follows the same
		/// pattern for the upper bound.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
		
		/// <summary>
		/// Returned as a COM interface pointer wrapped in the managed type named in the signature.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComMemberList GetAvailableMembers();
		
		/// <summary>
		/// The result is marshaled as a plain IDispatch pointer typed as object, so callers cast it
		/// to the interface they need before making early-bound calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetClone();
		
		/// <summary>
		/// DispIds jump from 6 to 31, 47 and 50. Late-bound callers find members by these numbers,
		/// not by position, so the gaps must stay and existing ids must not be renumbered.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(31)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComMacOverheadVlanTypeList GetAvailableVlanType();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(47)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComMacOverheadStackedVlanList GetAvailableStackedVlan();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(50)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComMacOverheadIeee8023SnapOuiTypeList GetAvailableIeee8023SnapOuiType();
		/// <summary>
		/// Each read-write property takes two vtable slots, get then set, in declaration order, and
		/// both accessors share the property's DispId. Addresses travel as BSTR strings, and this
		/// side does no format checking.
		/// </summary>
		[System.Runtime.InteropServices.DispId(51)]
		string DestinationAddress { get; set; }

		[System.Runtime.InteropServices.DispId(52)]
		string SourceAddress { get; set; }

		[System.Runtime.InteropServices.DispId(53)]
		bool VlanStatus { get; set; }

		/// <summary>
		/// No range is enforced here. Any int is passed through to the COM object, which decides
		/// how to handle values outside its own limits.
		/// </summary>
		[System.Runtime.InteropServices.DispId(54)]
		int VlanId { get; set; }

		[System.Runtime.InteropServices.DispId(55)]
		int VlanPriority { get; set; }

		[System.Runtime.InteropServices.DispId(56)]
		int TypeLength { get; set; }

		/// <summary>
		/// Enum-typed properties cross the boundary as their underlying integer values, so a
		/// numeric value that is not defined in the managed enum is still passed through unchanged.
		/// </summary>
		[System.Runtime.InteropServices.DispId(57)]
		EStackedVlan CurrentStackedVlan { get; set; }

		/// <summary>
		/// The Vlan2 and Vlan3 blocks repeat the same five settings (type, eligible bit, id,
		/// priority, user type). The first VLAN's settings are spread across DispIds 53 to 55 and
		/// 68 to 70.
		/// </summary>
		[System.Runtime.InteropServices.DispId(58)]
		EVlanTypes Vlan2CurrentType { get; set; }

		[System.Runtime.InteropServices.DispId(59)]
		bool Vlan2EligibleBit { get; set; }

		[System.Runtime.InteropServices.DispId(60)]
		int Vlan2Id { get; set; }

		[System.Runtime.InteropServices.DispId(61)]
		int Vlan2Priority { get; set; }

		[System.Runtime.InteropServices.DispId(62)]
		int Vlan2TypeUser { get; set; }

		[System.Runtime.InteropServices.DispId(63)]
		EVlanTypes Vlan3CurrentType { get; set; }

		[System.Runtime.InteropServices.DispId(64)]
		bool Vlan3EligibleBit { get; set; }

		[System.Runtime.InteropServices.DispId(65)]
		int Vlan3Id { get; set; }

		[System.Runtime.InteropServices.DispId(66)]
		int Vlan3Priority { get; set; }

		[System.Runtime.InteropServices.DispId(67)]
		int Vlan3TypeUser { get; set; }

		[System.Runtime.InteropServices.DispId(68)]
		EVlanTypes VlanCurrentType { get; set; }

		[System.Runtime.InteropServices.DispId(69)]
		bool VlanEligibleBit { get; set; }

		[System.Runtime.InteropServices.DispId(70)]
		int VlanTypeUser { get; set; }

		/// <summary>
		/// The value chosen here is one of the entries reported by GetAvailableIeee8023SnapOuiType.
		/// Its companion user-defined value sits next to it at DispId 72.
		/// </summary>
		[System.Runtime.InteropServices.DispId(71)]
		EIeee8023SnapOuiType Ieee8023SnapOuiType { get; set; }

		[System.Runtime.InteropServices.DispId(72)]
		int Ieee8023SnapOuiUserDefined { get; set; }

		[System.Runtime.InteropServices.DispId(73)]
		int EtherTypeUserDefinedValue { get; set; }
	}
	
	
	/// <summary>
	/// Read-only COM collection of IPv6 addresses. Because it derives from IEnumerable, foreach
	/// works through the redeclared GetEnumerator below.
	/// </summary>
	[ComImport]
	[Guid("130753B8-DBE8-4177-AF42-710DF7567FB8")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IIpv6AddressList : IEnumerable
	{
		/// <summary>
		/// DispId -4 is the standard COM id for the enumerator member. The custom marshaler wraps
		/// the native IEnumVARIANT in a managed IEnumerator, so each element is delivered as an
		/// object unpacked from a VARIANT. The "new" keyword hides IEnumerable.GetEnumerator so
		/// that this marshaled version is the one called.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();
		/// <summary>
		/// DispId 0 makes Item the default member for late-bound callers, and IndexerName gives the
		/// C# indexer that COM-visible name. The index is passed as-is; this side checks neither
		/// its base nor its range.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Item")]
		[System.Runtime.InteropServices.DispId(0)]
		object this[[System.Runtime.InteropServices.In] int Index]
		{
			[System.Runtime.InteropServices.DispId(0)]
			get;
		}
		/// <summary>
		/// In this interface Count comes after the indexer. Some of the later lists declare it
		/// before, and each order fixes that interface's own slot layout, so neither should be
		/// changed to match the other.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		int Count { get; }
	}
	
	
	/// <summary>
	/// Same collection shape, but the indexer is strongly typed, so each element is marshaled to
	/// the managed log record wrapper rather than to object.
	/// </summary>
	[ComImport]
	[Guid("44FBAC27-1753-44A7-90CB-A87A62AF8C59")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface ILogRecordList : IEnumerable
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();
		/// <summary>
		/// Elements come back as interface pointers wrapped in the record type, not as VARIANTs, so
		/// no cast is needed.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Item")]
		[System.Runtime.InteropServices.DispId(0)]
		ComLogRecord this[[System.Runtime.InteropServices.In] int Index]
		{
			[System.Runtime.InteropServices.DispId(0)]
			get;
		}
		[System.Runtime.InteropServices.DispId(1)]
		int Count { get; }
	}
	
	
	/// <summary>
	/// Collection of int elements with Count declared before the indexer. That order sets Count in
	/// the slot after GetEnumerator, so this order must be kept.
	/// </summary>
	[ComImport]
	[Guid("FED4E57B-20A4-43B7-900A-CD4666C149B3")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface ILocalClockList : IEnumerable
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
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
	/// Same int collection layout as ILocalClockList: enumerator, then Count, then an int indexer.
	/// </summary>
	[ComImport]
	[Guid("71A91734-D122-4FA7-A66D-89488E286959")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface ILaserWavelengthList : IEnumerable
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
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
	/// Holds the VLAN type values that IMacOverhead.GetAvailableVlanType returns through its
	/// wrapper. Elements are plain ints, so callers compare or convert them to the matching enum
	/// themselves.
	/// </summary>
	[ComImport]
	[Guid("E64B6EF6-47F4-4A9D-A05B-DD108CB3816A")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IMacOverheadVlanTypeList : IEnumerable
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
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
	/// Int collection behind GetAvailableStackedVlan, laid out the same way as the other int lists.
	/// </summary>
	[ComImport]
	[Guid("EB0AEC99-C978-46DD-9357-753A02DB8A80")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IMacOverheadStackedVlanList : IEnumerable
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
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
	/// Int collection behind GetAvailableIeee8023SnapOuiType.
	/// </summary>
	[ComImport]
	[Guid("142BAEC7-4DE1-428E-BAEF-C8A68CC5F5E9")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IMacOverheadIeee8023SnapOuiTypeList : IEnumerable
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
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
	/// Uses the Count-first order, but its indexer returns object unpacked from a VARIANT, so the
	/// element type is only known at run time.
	/// </summary>
	[ComImport]
	[Guid("689E6FB5-3132-47A6-B51A-7869B28F3199")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IMacRateRecordList : IEnumerable
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();
		[System.Runtime.InteropServices.DispId(1)]
		int Count { get; }

		[System.Runtime.CompilerServices.IndexerName("Item")]
		[System.Runtime.InteropServices.DispId(0)]
		object this[[System.Runtime.InteropServices.In] int Index]
		{
			[System.Runtime.InteropServices.DispId(0)]
			get;
		}
	}
	
	
	/// <summary>
	/// Same object-typed layout as IMacRateRecordList.
	/// </summary>
	[ComImport]
	[Guid("A97B5409-57FE-4ECA-9E72-89867131A4F5")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface ILoopbackModeList : IEnumerable
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();
		[System.Runtime.InteropServices.DispId(1)]
		int Count { get; }

		[System.Runtime.CompilerServices.IndexerName("Item")]
		[System.Runtime.InteropServices.DispId(0)]
		object this[[System.Runtime.InteropServices.In] int Index]
		{
			[System.Runtime.InteropServices.DispId(0)]
			get;
		}
	}
	
	
	/// <summary>
	/// Int collections for the three IPv6 address-mode choices follow here. Each uses the
	/// Count-first order.
	/// </summary>
	[ComImport]
	[Guid("2731D083-FE87-451C-A1F1-923E6ED3236A")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IIpv6SourceDefaultGatewayAddressModeList : IEnumerable
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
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
	
	
	[ComImport]
	[Guid("239C0640-B9A0-449B-BA68-D682A7078497")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IIpv6SourceGlobalAddressModeList : IEnumerable
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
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
	
	
	[ComImport]
	[Guid("BFAF3349-B55F-4278-948A-56EFA8283AF8")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IIpv6SourceLinkLocalAddressModeList : IEnumerable
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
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
	/// Dual interface for MAC receive statistics. The same rule of repeated base slots holds, so
	/// members 1 to 6 come first and in order.
	/// </summary>
	[ComImport]
	[Guid("6F8667C0-7B59-4BD6-AEDC-D53430146945")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IMacStatisticRx : IBaseStatistic
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		EObjectState GetObjectState();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComMemberList GetAvailableMembers();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetClone();
		
		/// <summary>
		/// Returns one counter chosen by the enum argument. Each call goes to the native object, so
		/// results are not cached here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(50)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICounter GetCounter([In] EMacCounter counterType);
		
		/// <summary>
		/// Returns the error statistic for the given MAC error type, as a COM interface pointer
		/// wrapped in the managed error type.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(51)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComError GetError([In] EMacErrorType errorType);
		
		/// <summary>
		/// The unit argument chooses how the history data is scaled or expressed. The same
		/// measurement can therefore come back in different units depending on what is passed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(59)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComDataHistory GetUtilizationHistoryData([In] EThresholdUnit thresholdUnit);
		/// <summary>
		/// Read-only properties take a single get slot each, in declaration order. The pause-time
		/// values come back as interface-wrapped objects.
		/// </summary>
		[System.Runtime.InteropServices.DispId(60)]
		ComPauseTime MinPauseTime { get; }

		[System.Runtime.InteropServices.DispId(61)]
		ComPauseTime MaxPauseTime { get; }

		[System.Runtime.InteropServices.DispId(62)]
		double Bandwidth { get; }

		[System.Runtime.InteropServices.DispId(63)]
		ComPauseTime LastPauseTime { get; }

		[System.Runtime.InteropServices.DispId(64)]
		ComPauseTime TotalPauseTime { get; }

		/// <summary>
		/// Utilization and UtilizationInBps are separate getters. One is not computed from the
		/// other on this side; both values come straight from the native object.
		/// </summary>
		[System.Runtime.InteropServices.DispId(65)]
		double Utilization { get; }

		[System.Runtime.InteropServices.DispId(66)]
		double UtilizationInBps { get; }
	}
	
	
	/// <summary>
	/// Dual interface for MAC error and pause injection. The repeated base slots come first here
	/// too.
	/// </summary>
	[ComImport]
	[Guid("32DCBEA9-3F2F-459A-B336-9C7C961E6A95")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IMacInjection : IBaseInjection
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		EObjectState GetObjectState();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComMemberList GetAvailableMembers();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetClone();
		
		/// <summary>
		/// Takes no arguments, so the error sent is whatever the object is configured with at the
		/// time of the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(25)]
		void SendManualError();
		
		/// <summary>
		/// The available error types depend on the generation mode, so the list is asked for per
		/// mode.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(50)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComErrorTypeList GetAvailableErrorTypes([In] EErrorGenerationMode errorInjectionMode);
		
		/// <summary>
		/// Getter and setter for the error type are methods rather than a property because each
		/// takes the mode as an extra argument. A value set for one mode is read back by passing
		/// the same mode.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(51)]
		EMacErrorType GetErrorType([In] EErrorGenerationMode errorInjectionMode);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(52)]
		void SetErrorType([In] EErrorGenerationMode errorInjectionMode, [In] EMacErrorType errorType);
		
		/// <summary>
		/// Sends a pause frame using the object's current settings. To send a specific duration,
		/// call SetPauseFrameTime first.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(55)]
		void SendPause();
		
		/// <summary>
		/// The time is a double read in the given unit. For example, the same duration can be given
		/// as a small value in a large unit or a larger value in a small unit. No range check is
		/// done on this side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(57)]
		void SetPauseFrameTime([In] EPauseTimeUnit timeUnit, [In] double PauseFrameTime);
	}
	
	
	/// <summary>
	/// Dual interface for IPv4 receive statistics. After the repeated base slots it adds only error
	/// lookup, keyed by the IPv4 error enum.
	/// </summary>
	[ComImport]
	[Guid("0802B106-D30A-4711-8C95-A5EB3F29593A")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IIpv4StatisticRx : IBaseStatistic
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		EObjectState GetObjectState();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComMemberList GetAvailableMembers();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetClone();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(50)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComError GetError([In] EIpv4ErrorType errorType);
	}
	
	
	/// <summary>
	/// Dual interface for IPv6 overhead settings, beginning with the same six repeated base slots.
	/// </summary>
	[ComImport]
	[Guid("8A569058-301F-44BC-B39E-489E6F6DA86E")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IIpv6Overhead : IBaseObject
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		EObjectState GetObjectState();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComMemberList GetAvailableMembers();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetClone();
		/// <summary>
		/// Unlike IMacOverhead, the own members here start at DispId 7, right after the base ids,
		/// with no gap.
		/// </summary>
		[System.Runtime.InteropServices.DispId(7)]
		EIpv6LinkLocalAddressMode SourceLinkLocalAddressMode { get; set; }

		[System.Runtime.InteropServices.DispId(8)]
		string SourceLinkLocalAddress { get; set; }

		[System.Runtime.InteropServices.DispId(9)]
		EIpv6GlobalAddressMode SourceGlobalAddressMode { get; set; }

		[System.Runtime.InteropServices.DispId(10)]
		string SourceGlobalAddress { get; set; }

		[System.Runtime.InteropServices.DispId(11)]
		string SourceGlobalPrefixMask { get; set; }

		[System.Runtime.InteropServices.DispId(12)]
		string DestinationAddress { get; set; }

		/// <summary>
		/// Read-write flag. What coupling the global and local addresses does is decided by the
		/// native object, not by this interface.
		/// </summary>
		[System.Runtime.InteropServices.DispId(13)]
		bool GlobalToLocalAddressCoupledStatus { get; set; }

		[System.Runtime.InteropServices.DispId(14)]
		EIpv6DefaultGatewayAddressMode DefaultGatewayAddressMode { get; set; }

		[System.Runtime.InteropServices.DispId(15)]
		string DefaultGatewayAddress { get; set; }

		/// <summary>
		/// Plain int properties with no range checking here. Any value is marshaled to the native
		/// object unchanged.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16)]
		int FlowLabel { get; set; }

		[System.Runtime.InteropServices.DispId(17)]
		int HopLimit { get; set; }
	}
}
