/*
 * Declares managed front ends for COM classes that a native server implements. They cover
 * throughput-test configuration, statistics and thresholds, a unit-type list, remote capability
 * and descriptor lists, remote loopback control and a third-party statistic. Each class is
 * ComImport with ClassInterfaceType.None and has only extern members. Creating one with new
 * therefore asks COM for the object registered under its Guid, and every call runs in the server
 * through the interfaces the class lists. Seven classes share DispIds 1 to 6 plus NotifyUpdate and
 * ObjectChanged events before their own members. The other three are read-only lists with Count,
 * an Item indexer at DispId 0 and GetEnumerator at DispId -4.
 */
namespace Ralsanex.Protocol.Instrument.Interop {

	/// <summary>
	/// Configuration object for the throughput test. The Guid is the CLSID used at instantiation,
	/// so it must match the server's registration or new fails with a COMException.
	/// ComSourceInterfaces packs the event source interface names into one string: each name ends
	/// with a NUL and the list ends with a second NUL. The runtime resolves these names when events
	/// are subscribed, so each entry must name a loadable interface type.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	[global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.Instrument.Interop.IRFC2544ThroughputTestConfigurationEvents\0" +
		"Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrume" +
		"nt.Interop.IBaseObjectEvents2\0\0")]
	[global::System.Runtime.InteropServices.GuidAttribute("80C70042-DEAA-40C5-8D0D-75A0E8111E0D")]
	public class ComRFC2544ThroughputTestConfigurationClass : global::Ralsanex.Protocol.Instrument.Interop.IRFC2544ThroughputTestConfiguration, ComRFC2544ThroughputTestConfiguration, IRFC2544ThroughputTestConfigurationEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event {
		/// <summary>
		/// The event has no managed body. Using += advises the server's connection point for the
		/// base event interface, and -= unadvises it. The handler runs only when the server fires
		/// the event.
		/// </summary>
		public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
		/// <summary>
		/// Hooked through the second base event interface, so subscribing here is independent of
		/// NotifyUpdate. Each event advises its own source interface.
		/// </summary>
		public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

		/// <summary>
		/// DispIds 1 to 6 carry the same six methods on every event-bearing class in this file, so
		/// code written against one ports to the others. This one returns the whole object's state
		/// as an EObjectState value.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern global::Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();
		
		/// <summary>
		/// memberId is marshalled as a BSTR, so a managed null reaches the server as a null BSTR.
		/// The server's result for an unknown identifier comes back unchanged, or as a COMException
		/// if it fails the call.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(2)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern global::Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
		
		/// <summary>
		/// The Struct return marshals a VARIANT, and the managed result is its boxed content. For
		/// example, VT_I4 arrives as a boxed int and VT_R8 as a boxed double, so callers must cast
		/// to the type the member really uses.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(3)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMinValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
		
		/// <summary>
		/// Marshalled the same way as the minimum. To compare the two bounds, unbox both to one
		/// type first, because a boxed int and a boxed double do not compare to each other.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(4)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMaxValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
		
		/// <summary>
		/// Interface marshalling hands back a runtime callable wrapper typed as ComMemberList. The
		/// wrapper keeps the server object alive until it is collected or released with
		/// Marshal.ReleaseComObject.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(5)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();
		
		/// <summary>
		/// The result is marshalled as IDispatch and typed object, so nothing here fixes its class.
		/// A cast such as (ComRFC2544ThroughputTestConfiguration)GetClone() works only if the
		/// server object answers QueryInterface for that interface; otherwise it throws
		/// InvalidCastException.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(6)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetClone();
		
		/// <summary>
		/// Returns the accuracy wrapped in a ComBandwidthRate interface object. SetAccuracy below
		/// takes a rate kind and a double instead, so writing and reading back use different
		/// shapes.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(51)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComBandwidthRate GetAccuracy();
		
		/// <summary>
		/// Both arguments pass by value as in-parameters. Any range check on accuracyValue happens
		/// in the server, and a failing HRESULT surfaces here as a COMException.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(52)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetAccuracy([global::System.Runtime.InteropServices.InAttribute()] global::Ralsanex.Protocol.Instrument.Interop.EBandwidthRate rateType, [global::System.Runtime.InteropServices.InAttribute()] double accuracyValue);
		/// <summary>
		/// The get and set accessors share DispId 7, as a property get and put do on one dispatch
		/// identifier. The value is a plain 32-bit int with no managed check, so zero or negative
		/// counts reach the server unfiltered.
		/// </summary>
		[System.Runtime.InteropServices.DispId(7)]
		public virtual extern int TrialCount { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

		/// <summary>
		/// Read-write int under DispId 8. Each get or set is a separate cross-boundary call, so
		/// setting several properties costs one round trip each.
		/// </summary>
		[System.Runtime.InteropServices.DispId(8)]
		public virtual extern int ValidationCount { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

		/// <summary>
		/// Read-write int under DispId 9. Like the other counts, it is passed through without
		/// managed validation.
		/// </summary>
		[System.Runtime.InteropServices.DispId(9)]
		public virtual extern int AcceptableErrorCount { [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

		/// <summary>
		/// Read-write double under DispId 10. This declaration does not fix its unit; only the
		/// server's handling gives the number meaning.
		/// </summary>
		[System.Runtime.InteropServices.DispId(10)]
		public virtual extern double Duration { [System.Runtime.InteropServices.DispId(10)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(10)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
	}

	/// <summary>
	/// Statistics object for the throughput test. Apart from the shared base members, every
	/// property here is read-only, so callers read results from it but cannot write any property.
	/// The event source list follows the same NUL-separated, double-NUL-terminated layout as the
	/// configuration class.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	[global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.Instrument.Interop.IRFC2544ThroughputTestStatisticEvents\0Me" +
		"trino.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument." +
		"Interop.IBaseObjectEvents2\0\0")]
	[global::System.Runtime.InteropServices.GuidAttribute("E2DF52A5-E58A-4E84-8964-269B2337D9BA")]
	public class ComRFC2544ThroughputTestStatisticClass : global::Ralsanex.Protocol.Instrument.Interop.IRFC2544ThroughputTestStatistic, ComRFC2544ThroughputTestStatistic, IRFC2544ThroughputTestStatisticEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event {
		/// <summary>
		/// Update events from the statistics object. Subscribing is the usual way to learn that the
		/// read-only values below have changed, rather than polling them.
		/// </summary>
		public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
		public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

		/// <summary>
		/// Same base method as DispId 1 on the configuration class. It reports this statistics
		/// object's overall EObjectState.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern global::Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();
		
		/// <summary>
		/// State of a single member, selected by a BSTR identifier.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(2)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern global::Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
		
		/// <summary>
		/// The minimum comes back as a boxed VARIANT value and needs a cast before use.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(3)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMinValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
		
		/// <summary>
		/// The maximum likewise comes back as a boxed VARIANT value.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(4)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMaxValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
		
		/// <summary>
		/// Returns the member list wrapper for this object.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(5)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();
		
		/// <summary>
		/// An IDispatch-typed copy that must be cast to a concrete interface before its typed
		/// members can be used.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(6)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetClone();
		/// <summary>
		/// Typed object because the property carries a VARIANT. The content type is the server's
		/// choice, so check the result's GetType or cast to what the server sends before use.
		/// </summary>
		[System.Runtime.InteropServices.DispId(7)]
		public virtual extern object StartTime { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// Read-only int. The unit of the count is not stated in this declaration.
		/// </summary>
		[System.Runtime.InteropServices.DispId(8)]
		public virtual extern int ElapsedTime { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// Read-only int giving the validation currently in progress.
		/// </summary>
		[System.Runtime.InteropServices.DispId(9)]
		public virtual extern int CurrentValidation { [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		/// <summary>
		/// Read-only ERFC2544TestState. An enum marshals as its underlying integer, so a server
		/// value with no named member still arrives. A switch over this property therefore needs a
		/// default branch.
		/// </summary>
		[System.Runtime.InteropServices.DispId(9)]
		public virtual extern ERFC2544TestState TestState { [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// Read-only double; its unit is not fixed by this declaration.
		/// </summary>
		[System.Runtime.InteropServices.DispId(10)]
		public virtual extern double MinimumTestTime { [System.Runtime.InteropServices.DispId(10)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// Despite the name, this is an ERFC2544StatusMessage enum code, not text. Any display
		/// wording has to be mapped by the caller.
		/// </summary>
		[System.Runtime.InteropServices.DispId(11)]
		public virtual extern ERFC2544StatusMessage StatusMessage { [System.Runtime.InteropServices.DispId(11)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// Read-only int for the trial in progress. Reading it and CurrentFrameIdx takes two
		/// separate calls, so during a running test the pair can come from different moments.
		/// </summary>
		[System.Runtime.InteropServices.DispId(12)]
		public virtual extern int CurrentTrial { [System.Runtime.InteropServices.DispId(12)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// Read-only int index of the current frame. It is read in its own call, apart from the
		/// trial number.
		/// </summary>
		[System.Runtime.InteropServices.DispId(13)]
		public virtual extern int CurrentFrameIdx { [System.Runtime.InteropServices.DispId(13)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}

	/// <summary>
	/// Threshold-injection object for the throughput test, adding threshold settings keyed by
	/// result type and flow. The long event-source string is split across literals only for source
	/// layout; the pieces join at compile time, so a break falling mid-word changes nothing.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	[global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.Instrument.Interop.IRFC2544ThroughputTestThresholdInjectio" +
		"nEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol." +
		"Instrument.Interop.IBaseObjectEvents2\0\0")]
	[global::System.Runtime.InteropServices.GuidAttribute("4C88CA1B-8431-4A4F-BD13-214D330AB78C")]
	public class ComRFC2544ThroughputTestThresholdInjectionClass : global::Ralsanex.Protocol.Instrument.Interop.IRFC2544ThroughputTestThresholdInjection, ComRFC2544ThroughputTestThresholdInjection, IRFC2544ThroughputTestThresholdInjectionEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event {
		/// <summary>
		/// NotifyUpdate and ObjectChanged follow the same advise-on-subscribe pattern as the other
		/// classes.
		/// </summary>
		public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
		public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

		/// <summary>
		/// Overall state, as DispId 1 on the other classes.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern global::Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();
		
		/// <summary>
		/// Per-member state with a BSTR identifier.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(2)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern global::Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
		
		/// <summary>
		/// Minimum as a boxed VARIANT value.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(3)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMinValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
		
		/// <summary>
		/// Maximum as a boxed VARIANT value.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(4)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMaxValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
		
		/// <summary>
		/// Member list wrapper.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(5)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();
		
		/// <summary>
		/// IDispatch clone that needs a cast before typed use.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(6)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetClone();
		
		/// <summary>
		/// The DispIds of this class's own members do not follow declaration order (32, 31, 28, 29,
		/// 34, 30). Each must match the server's identifier, not its position. The unit-type list
		/// class declared below exposes its entries as ints through Count and Item.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(32)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComRFC2544UnitTypeList GetAvailableRFC2544UnitType();
		
		/// <summary>
		/// Returns the layer-type list as an interface wrapper. Its element type is set by
		/// ComRFC2544LayerTypeList, which this class does not declare.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(31)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComRFC2544LayerTypeList GetAvailableRFC2544LayerType();
		
		/// <summary>
		/// Takes no arguments and returns nothing. Its effect shows only when properties or
		/// thresholds are read afterwards, and a failure arrives as a COMException.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(28)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void CopyFromResult();
		
		/// <summary>
		/// Sets a threshold across the board for one ERFC2544ResultType with a double Rate. Unlike
		/// the flow variant, no flow number narrows the target.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(29)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetAllThresholdToValue([global::System.Runtime.InteropServices.InAttribute()] global::Ralsanex.Protocol.Instrument.Interop.ERFC2544ResultType theResultType, [global::System.Runtime.InteropServices.InAttribute()] double Rate);
		
		/// <summary>
		/// flowNumber is a 16-bit short, so callers holding an int must cast it. Values above 32767
		/// cannot be expressed; for example, (short)40000 wraps to -25536 in an unchecked context.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(34)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetAllThresholdToValueOfFlow([global::System.Runtime.InteropServices.InAttribute()] short flowNumber, [global::System.Runtime.InteropServices.InAttribute()] global::Ralsanex.Protocol.Instrument.Interop.ERFC2544ResultType theResultType, [global::System.Runtime.InteropServices.InAttribute()] double Rate);
		
		/// <summary>
		/// Read counterpart keyed only by result type. This class has no per-flow getter, so values
		/// written with SetAllThresholdToValueOfFlow cannot be read back here by flow.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(30)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern double GetAllThresholdToValue([global::System.Runtime.InteropServices.InAttribute()] global::Ralsanex.Protocol.Instrument.Interop.ERFC2544ResultType theResultType);
		/// <summary>
		/// Read-write ERFC2544ResultType under DispId 7. The same enum is the selector argument of
		/// the threshold methods above.
		/// </summary>
		[System.Runtime.InteropServices.DispId(7)]
		public virtual extern ERFC2544ResultType ResultType { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

		/// <summary>
		/// Read-write ERFC2544ThroughputUnit under DispId 8.
		/// </summary>
		[System.Runtime.InteropServices.DispId(8)]
		public virtual extern ERFC2544ThroughputUnit Unit { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

		/// <summary>
		/// Shares its enum type with Unit but has its own DispId 9, so the two are set and read
		/// independently.
		/// </summary>
		[System.Runtime.InteropServices.DispId(9)]
		public virtual extern ERFC2544ThroughputUnit ResultUnit { [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

		/// <summary>
		/// Read-write ERFC2544Layer under DispId 10. The allowed layers can be listed with
		/// GetAvailableRFC2544LayerType.
		/// </summary>
		[System.Runtime.InteropServices.DispId(10)]
		public virtual extern ERFC2544Layer Layer { [System.Runtime.InteropServices.DispId(10)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(10)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
	}

	/// <summary>
	/// Threshold object addressed by member name. Each threshold has a value and a unit that are
	/// read and written through separate calls.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	[global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.Instrument.Interop.IRFC2544ThroughputThresholdInjectionEven" +
		"ts\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instr" +
		"ument.Interop.IBaseObjectEvents2\0\0")]
	[global::System.Runtime.InteropServices.GuidAttribute("7F5EE62A-AEB6-4D1E-AAB4-230BC4F76BAB")]
	public class ComRFC2544ThroughputThresholdInjectionClass : global::Ralsanex.Protocol.Instrument.Interop.IRFC2544ThroughputThresholdInjection, ComRFC2544ThroughputThresholdInjection, IRFC2544ThroughputThresholdInjectionEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event {
		/// <summary>
		/// Events wired through the connection points named in ComSourceInterfaces above.
		/// </summary>
		public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
		public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

		/// <summary>
		/// Overall EObjectState.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern global::Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();
		
		/// <summary>
		/// Per-member state with a BSTR identifier.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(2)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern global::Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
		
		/// <summary>
		/// Minimum as a boxed VARIANT value.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(3)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMinValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
		
		/// <summary>
		/// Maximum as a boxed VARIANT value.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(4)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMaxValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
		
		/// <summary>
		/// Member list wrapper.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(5)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();
		
		/// <summary>
		/// IDispatch clone that needs a cast.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(6)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetClone();
		
		/// <summary>
		/// memberName goes over as a BSTR and the threshold comes back as a double. Its unit is
		/// whatever GetThresholdUnit reports for the same name.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(25)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern double GetThresholdValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberName);
		
		/// <summary>
		/// Writes only the number. Setting both value and unit takes this call plus
		/// SetThresholdUnit with the same memberName.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(26)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetThresholdValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberName, [global::System.Runtime.InteropServices.InAttribute()] double value);
		
		/// <summary>
		/// Returns the EThresholdUnit for one named member. It is an enum, so unnamed server values
		/// still arrive as integers.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(27)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern global::Ralsanex.Protocol.Instrument.Interop.EThresholdUnit GetThresholdUnit([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberName);
		
		/// <summary>
		/// Writes only the unit for memberName. It takes no value argument.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(28)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetThresholdUnit([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberName, [global::System.Runtime.InteropServices.InAttribute()] global::Ralsanex.Protocol.Instrument.Interop.EThresholdUnit theUnit);
	}

	/// <summary>
	/// Threshold statistic object that reports crossings instead of holding settings. Its only
	/// member beyond the shared base is GetThresholdCrossingIndication.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	[global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.Instrument.Interop.IRFC2544ThroughputThresholdStatisticEven" +
		"ts\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instr" +
		"ument.Interop.IBaseObjectEvents2\0\0")]
	[global::System.Runtime.InteropServices.GuidAttribute("8883A260-3738-4D02-8969-F8C2BC0B4481")]
	public class ComRFC2544ThroughputThresholdStatisticClass : global::Ralsanex.Protocol.Instrument.Interop.IRFC2544ThroughputThresholdStatistic, ComRFC2544ThroughputThresholdStatistic, IRFC2544ThroughputThresholdStatisticEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event {
		/// <summary>
		/// Update events for crossing indications that the server changes.
		/// </summary>
		public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
		public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

		/// <summary>
		/// Overall EObjectState.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern global::Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();
		
		/// <summary>
		/// Per-member state with a BSTR identifier.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(2)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern global::Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
		
		/// <summary>
		/// Minimum as a boxed VARIANT value.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(3)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMinValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
		
		/// <summary>
		/// Maximum as a boxed VARIANT value.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(4)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMaxValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
		
		/// <summary>
		/// Member list wrapper.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(5)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();
		
		/// <summary>
		/// IDispatch clone that needs a cast.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(6)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetClone();
		
		/// <summary>
		/// DispId 25 is also used by GetThresholdValue on the injection class. Dispatch identifiers
		/// are scoped to each interface, so the reuse does not collide. The result is an
		/// ECrossingIndication enum for the named member.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(25)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ECrossingIndication GetThresholdCrossingIndication([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberName);
	}

	/// <summary>
	/// Read-only list of unit types. It has no events and no ComSourceInterfaces, only enumeration,
	/// Count and Item. Implementing IEnumerable lets foreach walk it.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	[global::System.Runtime.InteropServices.GuidAttribute("19F168E0-A743-464B-9F13-FE9DCA8264ED")]
	public class ComRFC2544UnitTypeListClass : global::Ralsanex.Protocol.Instrument.Interop.IRFC2544UnitTypeList, ComRFC2544UnitTypeList, global::System.Collections.IEnumerable {
		/// <summary>
		/// DispId -4 is the standard DISPID_NEWENUM. The EnumeratorToEnumVariantMarshaler wraps the
		/// server's IEnumVARIANT as a managed IEnumerator, so each item from Current arrives as
		/// object, here a boxed int.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(-4)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
			", CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d" +
			"50a3a")]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
		/// <summary>
		/// Read-only int count of entries, read from the server on each access rather than cached.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// IndexerName("Item") names the accessor get_Item. DispId 0 (DISPID_VALUE) makes it the
		/// default member for late-bound callers. Index passes through untouched, so its base and
		/// range are the server's, and an out-of-range index surfaces as a COMException.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Item")]
		[System.Runtime.InteropServices.DispId(0)]
		public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}

	/// <summary>
	/// Read-only capability list with the same shape as the unit-type list: enumerator, Count and
	/// an int-valued Item.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	[global::System.Runtime.InteropServices.GuidAttribute("D5508E1B-D567-4C43-9D49-87B0CD6B12C3")]
	public class ComRemoteCapabilityListClass : global::Ralsanex.Protocol.Instrument.Interop.IRemoteCapabilityList, ComRemoteCapabilityList, global::System.Collections.IEnumerable {
		/// <summary>
		/// Standard new-enum dispatch identifier, with IEnumVARIANT marshalled to a managed
		/// IEnumerator whose items arrive boxed.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(-4)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
			", CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d" +
			"50a3a")]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
		/// <summary>
		/// Count under DispId 1, fetched from the server on each read.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// Default indexer returning int. Index is forwarded as given, and bounds are checked only
		/// by the server.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Item")]
		[System.Runtime.InteropServices.DispId(0)]
		public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}

	/// <summary>
	/// Remote loopback control. Alongside the shared base members, it offers LoopUp, LoopDown and a
	/// read-only status flag.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	[global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.Instrument.Interop.IRemoteLoopbackConfigEvents\0Ralsanex.Pro" +
		"tocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
	[global::System.Runtime.InteropServices.GuidAttribute("58DF63C7-E9F6-40CA-A259-C59B683266EF")]
	public class ComRemoteLoopbackConfigClass : global::Ralsanex.Protocol.Instrument.Interop.IRemoteLoopbackConfig, ComRemoteLoopbackConfig, IRemoteLoopbackConfigEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event {
		/// <summary>
		/// Loopback changes can be observed through these events instead of polling
		/// RemoteLoopbackStatus.
		/// </summary>
		public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
		public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

		/// <summary>
		/// Overall EObjectState.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern global::Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();
		
		/// <summary>
		/// Per-member state with a BSTR identifier.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(2)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern global::Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
		
		/// <summary>
		/// Minimum as a boxed VARIANT value.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(3)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMinValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
		
		/// <summary>
		/// Maximum as a boxed VARIANT value.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(4)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMaxValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
		
		/// <summary>
		/// Member list wrapper.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(5)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();
		
		/// <summary>
		/// IDispatch clone that needs a cast.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(6)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetClone();
		
		/// <summary>
		/// remoteIpAddress is sent as BSTR text with no managed parsing. An empty or malformed
		/// address reaches the server as given, and any rejection comes back as a COMException.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(51)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void LoopUp([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string remoteIpAddress);
		
		/// <summary>
		/// Takes the same BSTR address argument as LoopUp under the adjacent DispId 52.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(52)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void LoopDown([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string remoteIpAddress);
		/// <summary>
		/// The getter is the only accessor, so the status cannot be assigned here. LoopUp and
		/// LoopDown are this class's members that act on loopback. The bool marshals from the COM
		/// boolean the server returns.
		/// </summary>
		[System.Runtime.InteropServices.DispId(7)]
		public virtual extern bool RemoteLoopbackStatus { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}

	/// <summary>
	/// Read-only descriptor list whose Item returns object (a VARIANT) instead of int, so entries
	/// need a cast. The order of member declarations in this class does not set vtable slots; the
	/// implemented interface's declaration does.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	[global::System.Runtime.InteropServices.GuidAttribute("322B32CA-41B9-4641-A163-54F3DF34797C")]
	public class ComRscRemoteDescriptorListClass : global::Ralsanex.Protocol.Instrument.Interop.IRscRemoteDescriptorList, ComRscRemoteDescriptorList, global::System.Collections.IEnumerable {
		/// <summary>
		/// New-enum enumerator, marshalled from IEnumVARIANT. Items arrive as objects of whatever
		/// type the server puts in each VARIANT.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(-4)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
			", CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d" +
			"50a3a")]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
		/// <summary>
		/// Default Item member under DispId 0, declared here before Count. Index is forwarded
		/// untouched, and the result is a boxed VARIANT value to be cast.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Item")]
		[System.Runtime.InteropServices.DispId(0)]
		public virtual extern object this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		/// <summary>
		/// Count under DispId 1, read from the server on each access.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}

	/// <summary>
	/// Third-party statistic object. Beyond the shared base members, it exposes one read-only
	/// connection flag.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	[global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.Instrument.Interop.IRscThirdPartyStatisticEvents\0Ralsanex.Pr" +
		"otocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop" +
		".IBaseObjectEvents2\0\0")]
	[global::System.Runtime.InteropServices.GuidAttribute("D35269EC-5802-4BF4-9EC0-EBAF38ACA57D")]
	public class ComRscThirdPartyStatisticClass : global::Ralsanex.Protocol.Instrument.Interop.IRscThirdPartyStatistic, ComRscThirdPartyStatistic, IRscThirdPartyStatisticEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event {
		/// <summary>
		/// Update events that report changes to the connection flag without polling.
		/// </summary>
		public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
		public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

		/// <summary>
		/// Overall EObjectState.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern global::Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();
		
		/// <summary>
		/// Per-member state with a BSTR identifier.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(2)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern global::Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
		
		/// <summary>
		/// Minimum as a boxed VARIANT value.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(3)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMinValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
		
		/// <summary>
		/// Maximum as a boxed VARIANT value.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(4)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMaxValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
		
		/// <summary>
		/// Member list wrapper.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(5)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();
		
		/// <summary>
		/// IDispatch clone that needs a cast.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(6)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetClone();
		/// <summary>
		/// Read-only bool under DispId 7. Each read is a fresh server call, so consecutive reads
		/// can differ.
		/// </summary>
		[System.Runtime.InteropServices.DispId(7)]
		public virtual extern bool ThirdPartyConnectionStatus { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}
}
