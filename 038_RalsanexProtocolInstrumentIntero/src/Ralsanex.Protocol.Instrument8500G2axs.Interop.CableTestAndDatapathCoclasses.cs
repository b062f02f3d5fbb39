/*
 * Declares managed proxies for COM coclasses of cable-test, console and datapath objects, so .NET
 * code can create them and call into the native server. Every member is virtual extern with
 * InternalCall, so no managed logic runs: each call is marshaled to the COM object activated from
 * the class Guid and matched by its DispId. The four object classes share six base calls (object
 * state, per-member state and limits, member list, clone) under dispatch IDs 1 to 6 and add their
 * own members under higher IDs; three of them also expose an ObjectChanged event. The collection
 * classes follow the COM collection pattern of a DispId -4 enumerator and a DispId 0 default item,
 * plus either a Count or, for the interface map, a Keys list of strings that match the map's key
 * type.
 */
namespace Ralsanex.Protocol.Instrument.Interop {

	/// <summary>
	/// ComImport makes a new expression on this class ask COM to activate the coclass registered
	/// under the Guid below instead of allocating a managed object, and ClassInterfaceType.None
	/// means no class interface is generated, so callers reach members only through the interfaces
	/// listed on the class.
	/// </summary>
	[System.Runtime.InteropServices.ComImport]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.ICableTestPairThresholdStatisticEvents\0Ralsanex.Prot" +
		"ocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
	[System.Runtime.InteropServices.Guid("B1303392-0A9C-4C01-B440-531A224D78F5")]
	public class ComCableTestPairThresholdStatisticClass : ICableTestPairThresholdStatistic, ComCableTestPairThresholdStatistic, ICableTestPairThresholdStatisticEvents_Event, IBaseObjectEvents2_Event {
		/// <summary>
		/// Adding a handler registers a sink on the IBaseObjectEvents2 source interface named in
		/// ComSourceInterfaces; the event has no managed add or remove logic of its own.
		/// </summary>
		public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

		/// <summary>
		/// Dispatch IDs 1 to 6 are the same for these six calls on every object class here and must
		/// agree with the server's type information; renumbering one would send late-bound calls to
		/// a different member. GetObjectState reports the whole object, while GetMemberState below
		/// reports one member.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1)]
		public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();

		/// <summary>
		/// memberId travels as a BSTR and nothing on the managed side validates it, so what an
		/// unknown id yields is decided by the server.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(2)]
		public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

		/// <summary>
		/// UnmanagedType.Struct on an object return means the server hands back a VARIANT, which
		/// arrives as a boxed value of whatever type that member uses, so callers must test or cast
		/// the result rather than assume a numeric type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(3)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
		public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

		/// <summary>
		/// Same VARIANT marshaling as GetMemberMinValue; together the two give one member's range,
		/// and the boxed types can differ from member to member.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(4)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
		public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

		/// <summary>
		/// The list comes back as a COM interface pointer, wrapped by the runtime in an object
		/// typed as ComMemberList.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(5)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();

		/// <summary>
		/// The copy is returned through IDispatch, so the managed result is a plain object; casting
		/// it to the needed interface makes the runtime query the server object for that interface.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(6)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		public virtual extern object GetClone();

		/// <summary>
		/// DispId 25 places this class's own member after the shared base calls; the member name
		/// selects which value's ECrossingIndication is returned.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(25)]
		public virtual extern Ralsanex.Protocol.Instrument.Interop.ECrossingIndication GetThresholdCrossingIndication([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberName);
	}

	/// <summary>
	/// Uses the same activation and event wiring as the pair statistic class, with
	/// ICableTestStatisticEvents as its class-specific source interface and a set of read-only
	/// result properties instead of a per-member crossing query.
	/// </summary>
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.Guid("63912CC4-712D-46C0-A611-997F5D391446")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.ICableTestStatisticEvents\0Ralsanex.Protocol.Instru" +
		"ment.Interop.IBaseObjectEvents2\0\0")]
	public class ComCableTestStatisticClass : ICableTestStatistic, ComCableTestStatistic, ICableTestStatisticEvents_Event, IBaseObjectEvents2_Event {
		public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1)]
		public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(2)]
		public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(3)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
		public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(4)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
		public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(5)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(6)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		public virtual extern object GetClone();
		/// <summary>
		/// Properties 7 to 12 have getters only, so they are read-only from .NET; each getter
		/// repeats the property's DispId so both resolve to the same dispatch entry. The three
		/// Worst properties each return an EPairId.
		/// </summary>
		[System.Runtime.InteropServices.DispId(7)]
		public virtual extern EPairId WorstWireMapPair { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		[System.Runtime.InteropServices.DispId(8)]
		public virtual extern EPairId WorstPropDelayPair { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		[System.Runtime.InteropServices.DispId(9)]
		public virtual extern EPairId WorstLengthPair { [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// SkewDelay is the one int here; SkewDelayPair and SkewDelayVerdict below report an
		/// EPairId and an ECrossingIndication under the next two dispatch IDs.
		/// </summary>
		[System.Runtime.InteropServices.DispId(10)]
		public virtual extern int SkewDelay { [System.Runtime.InteropServices.DispId(10)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		[System.Runtime.InteropServices.DispId(11)]
		public virtual extern EPairId SkewDelayPair { [System.Runtime.InteropServices.DispId(11)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		[System.Runtime.InteropServices.DispId(12)]
		public virtual extern ECrossingIndication SkewDelayVerdict { [System.Runtime.InteropServices.DispId(12)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}

	/// <summary>
	/// Activated through COM like the classes above; beyond the shared base calls it adds paired
	/// get and set calls for a threshold value and a threshold unit, each keyed by member name as a
	/// BSTR.
	/// </summary>
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.Guid("18991903-1779-478C-9713-BFEEC80F2FBC")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class ComCableTestThresholdInjectionClass : ICableTestThresholdInjection, ComCableTestThresholdInjection, ICableTestThresholdInjectionEvents_Event, IBaseObjectEvents2_Event {
		public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1)]
		public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(2)]
		public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(3)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
		public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(4)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
		public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(5)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(6)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		public virtual extern object GetClone();

		/// <summary>
		/// The threshold value crosses the boundary as a plain double with no unit attached; the
		/// unit is read and written through the separate GetThresholdUnit and SetThresholdUnit
		/// calls.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(25)]
		public virtual extern double GetThresholdValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberName);

		/// <summary>
		/// The setter writes straight to the server object; any range check against
		/// GetMemberMinValue and GetMemberMaxValue is left to the server, as nothing here compares
		/// the value.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(26)]
		public virtual extern void SetThresholdValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberName, [System.Runtime.InteropServices.InAttribute()] double value);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(27)]
		public virtual extern Ralsanex.Protocol.Instrument.Interop.EThresholdUnit GetThresholdUnit([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberName);

		/// <summary>
		/// theUnit is an EThresholdUnit enum value, passed to the server as its underlying integer.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(28)]
		public virtual extern void SetThresholdUnit([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberName, [System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.Instrument.Interop.EThresholdUnit theUnit);
	}

	/// <summary>
	/// A read-only COM collection: activated by Guid like the other classes, and implementing
	/// IEnumerable so foreach runs over the marshaled enumerator below.
	/// </summary>
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.Guid("6583A83B-ABEB-44A6-9DAA-792B90614F14")]
	public class ComCableTestWiringStandardListClass : ICableTestWiringStandardList, ComCableTestWiringStandardList, System.Collections.IEnumerable {

		/// <summary>
		/// DispId -4 is the standard DISPID_NEWENUM slot; the EnumeratorToEnumVariantMarshaler
		/// wraps the server's IEnumVARIANT as a managed IEnumerator, so each item arrives boxed as
		/// an object and must be unboxed, here to int.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(-4)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cu" +
			"stomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
			"a")]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
		/// <summary>
		/// Count sits at DispId 1; no range check happens on the managed side, so the valid index
		/// base and bounds are whatever the server enforces.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// IndexerName publishes the C# indexer as a property called Item, and DispId 0 makes it
		/// the default member, so late-bound callers can index the list directly or call Item; each
		/// item is an int.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Item")]
		[System.Runtime.InteropServices.DispId(0)]
		public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}

	/// <summary>
	/// Has the same collection shape as the wiring-standard list, with Count at DispId 1 and int
	/// items at DispId 0.
	/// </summary>
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.Guid("42532DD3-17A9-47E8-A7DC-CF5C7324A592")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class ComClockModeListClass : IClockModeList, ComClockModeList, System.Collections.IEnumerable {

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(-4)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cu" +
			"stomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
			"a")]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
		[System.Runtime.InteropServices.DispId(1)]
		public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		[System.Runtime.CompilerServices.IndexerName("Item")]
		[System.Runtime.InteropServices.DispId(0)]
		public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}

	/// <summary>
	/// Has the same collection shape as the lists above, except that its items are doubles.
	/// </summary>
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.Guid("87C0AFFE-E135-4A73-9520-105915410365")]
	public class ComConfigurableLaserWavelengthListClass : IConfigurableLaserWavelengthList, ComConfigurableLaserWavelengthList, System.Collections.IEnumerable {

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(-4)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cu" +
			"stomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
			"a")]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
		[System.Runtime.InteropServices.DispId(1)]
		public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// Because the items are doubles, each value from the enumerator must be unboxed as double,
		/// not int, inside a foreach.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Item")]
		[System.Runtime.InteropServices.DispId(0)]
		public virtual extern double this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}

	/// <summary>
	/// Its ComSourceInterfaces list names only IConsoleEvents, and its one addition to the shared
	/// base calls is SendConsoleMessage at DispId 26.
	/// </summary>
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.Guid("C90D7727-114C-4108-9596-3F310B1A5323")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IConsoleEvents\0\0")]
	public class ComConsoleClass : IConsole, ComConsole, IConsoleEvents_Event {

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1)]
		public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(2)]
		public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(3)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
		public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(4)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
		public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(5)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(6)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		public virtual extern object GetClone();

		/// <summary>
		/// The text is sent as a BSTR together with the eol flag under default interop bool
		/// marshaling; what the server does with the flag is not visible here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(26)]
		public virtual extern void SendConsoleMessage([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string consoleOutputString, [System.Runtime.InteropServices.InAttribute()] bool eol);
	}

	/// <summary>
	/// A string-keyed map of datapath entries that can be enumerated, or read by fetching Keys and
	/// looking each key up through the default indexer.
	/// </summary>
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.Guid("B1200BA1-3581-44A0-8368-024E5F299F45")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class ComDatapathInterfaceMapClass : IDatapathInterfaceMap, ComDatapathInterfaceMap, System.Collections.IEnumerable {

		/// <summary>
		/// DISPID_NEWENUM again; what each enumerated item holds is decided by the server, so code
		/// that needs keys and entries together should go through Keys and the indexer.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(-4)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cu" +
			"stomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
			"a")]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
		/// <summary>
		/// Keys at DispId 7 returns a ComDatapathKeyList, whose items are strings, the same type
		/// the indexer below takes as its key.
		/// </summary>
		[System.Runtime.InteropServices.DispId(7)]
		public virtual extern ComDatapathKeyList Keys { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		/// <summary>
		/// The default member takes the key as a BSTR and returns the entry through IDispatch as a
		/// plain object that callers must cast; the map itself declares no Count.
		/// </summary>
		[System.Runtime.InteropServices.DispId(0)]
		public virtual extern object this[[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string key] { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}

	/// <summary>
	/// Has the same Count, DispId 0 item and enumerator layout as the other lists, with string
	/// items.
	/// </summary>
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.Guid("DFF25182-FAE0-4F90-92DF-E34D92FFEAD8")]
	public class ComDatapathKeyListClass : IDatapathKeyList, ComDatapathKeyList, System.Collections.IEnumerable {

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(-4)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cu" +
			"stomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
			"a")]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
		[System.Runtime.InteropServices.DispId(1)]
		public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// Each item is returned as a BSTR and converted to a managed string.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Item")]
		[System.Runtime.InteropServices.DispId(0)]
		public virtual extern string this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}
}
