/*
 * Declares managed wrappers for eight COM classes, each bound by its Guid to a coclass whose
 * server must be registered before `new` can activate it. No member has a managed body: every
 * method, property and event is extern, and the runtime forwards each call to the underlying COM
 * object. Every class except the trigger list repeats the same base members at DispIds 1 to 6
 * (object state, per-member state, minimum and maximum, member list, clone) and then adds its own
 * members at DispId 7 or at 25 and above. Events reach subscribers through the COM connection
 * points named in each class's ComSourceInterfaces list, while the trigger list is a plain COM
 * collection that foreach can walk.
 */
namespace Ralsanex.Protocol.Instrument.Interop 
{
/// <summary>
/// Creating this class with `new` activates the coclass under the CLSID in the Guid attribute, and
/// a COMException is thrown if no server is registered for it. ClassInterfaceType.None means no
/// class interface is generated, so early-bound callers reach members through the interfaces listed
/// below. The ComSourceInterfaces string holds full type names separated by \0 and ends with a
/// double \0. Each name must match its interface exactly so the runtime can connect the matching
/// events.
/// </summary>
[System.Runtime.InteropServices.ComImportAttribute]
[System.Runtime.InteropServices.GuidAttribute("45D5E126-CD13-470D-8959-DE11529FB707")]
[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
[System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.Instrument.Interop.ISdtStatisticRxEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
public class ComSdtStatisticRxClass : Ralsanex.Protocol.Instrument.Interop.ISdtStatisticRx, Ralsanex.Protocol.Instrument.Interop.ComSdtStatisticRx, Ralsanex.Protocol.Instrument.Interop.ISdtStatisticRxEvents_Event, Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents_Event, Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2_Event
{
    /// <summary>
    /// Adding the first handler makes the runtime advise the object's connection point for
    /// IBaseObjectEvents, and removing the last handler unadvises it. Handlers therefore only
    /// receive callbacks while they stay attached and the wrapper is alive.
    /// </summary>
    public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
    /// <summary>
    /// Comes from the third source interface, IBaseObjectEvents2, so it uses a separate connection
    /// point from NotifyUpdate and can be subscribed to on its own.
    /// </summary>
    public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

    // Methods
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();

    /// <summary>
    /// memberId travels in only, as a BSTR. The state comes back as the EObjectState enum by value,
    /// and a failing HRESULT from the server is raised as an exception instead of being returned.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(2)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

    /// <summary>
    /// UnmanagedType.Struct on an object return means the server hands back a VARIANT, which the
    /// marshaller turns into a boxed CLR value. Test its runtime type before casting, because the
    /// VARIANT type decides what arrives.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(3)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
    public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

    /// <summary>
    /// Marshalled the same way as GetMemberMinValue (VARIANT to boxed object), so the two bounds
    /// for one memberId can be compared only after both are converted to a common numeric type.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(4)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
    public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

    /// <summary>
    /// Returns an interface pointer wrapped as a ComMemberList runtime callable wrapper. The COM
    /// reference is held until that wrapper is collected or released explicitly through
    /// Marshal.ReleaseComObject.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(5)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();

    /// <summary>
    /// The IDispatch result arrives as a plain object. Casting it to a specific interface performs
    /// a QueryInterface, which throws InvalidCastException if the copy does not support that
    /// interface.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(6)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
    public virtual extern object GetClone();

    /// <summary>
    /// The first member specific to this class sits at DispId 25, leaving 7 to 24 for the timing
    /// properties and unused slots. AlarmType is passed by value as an enum and the result is a
    /// ComAlarm wrapper.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(25)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.ComAlarm GetAlarm([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.Instrument.Interop.ESdtAlarmType AlarmType);
    /// <summary>
    /// Getter-only, so assigning to it does not compile. The value is a VARIANT surfaced as object,
    /// and the DispId on the property matches the one on its getter.
    /// </summary>
    [System.Runtime.InteropServices.DispId(7)]
    public virtual extern object AverageTime { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Read-only VARIANT like AverageTime. Each read is a fresh call into the COM object, so two
    /// reads may differ if the server updates between them.
    /// </summary>
    [System.Runtime.InteropServices.DispId(8)]
    public virtual extern object LastTime { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Read-only VARIANT at DispId 9. Compare it with ShortestTime only after converting both boxed
    /// values to one numeric type.
    /// </summary>
    [System.Runtime.InteropServices.DispId(9)]
    public virtual extern object LongestTime { [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Read-only VARIANT at DispId 10, the counterpart of LongestTime, and typed object for the
    /// same marshalling reason.
    /// </summary>
    [System.Runtime.InteropServices.DispId(10)]
    public virtual extern object ShortestTime { [System.Runtime.InteropServices.DispId(10)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Typed object rather than an integer, so a caller needs Convert or a type test to get a count
    /// out of it. Casting straight to int fails when the boxed type differs.
    /// </summary>
    [System.Runtime.InteropServices.DispId(11)]
    public virtual extern object TotalCount { [System.Runtime.InteropServices.DispId(11)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// The last of six consecutive read-only properties at DispIds 7 to 12. All of them share the
    /// same boxed-VARIANT handling.
    /// </summary>
    [System.Runtime.InteropServices.DispId(12)]
    public virtual extern object TotalTime { [System.Runtime.InteropServices.DispId(12)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
}

}
namespace Ralsanex.Protocol.Instrument.Interop 
{
/// <summary>
/// The ComSourceInterfaces text is split over several literals joined with +. The compiler folds
/// these into one constant, so the break points are irrelevant, but every \0 separator and the
/// closing double \0 must survive any edit.
/// </summary>
[System.Runtime.InteropServices.ComImportAttribute]
[System.Runtime.InteropServices.GuidAttribute("265DADDD-83C4-4F79-8089-59F72B3C771B")]
[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
[System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.Instrument.Interop.ISdtThresholdInjectionRxEvents\0Ralsanex.Pr" +
    "otocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop" +
    ".IBaseObjectEvents2\0\0")]
public class ComSdtThresholdInjectionRxClass : Ralsanex.Protocol.Instrument.Interop.ISdtThresholdInjectionRx, Ralsanex.Protocol.Instrument.Interop.ComSdtThresholdInjectionRx, Ralsanex.Protocol.Instrument.Interop.ISdtThresholdInjectionRxEvents_Event, Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents_Event, Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2_Event
{
    /// <summary>
    /// Subscribing advises the IBaseObjectEvents connection point of the threshold-injection
    /// object. The event signature is the shared NotifyUpdate handler type used by every class here
    /// that lists that interface.
    /// </summary>
    public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
    /// <summary>
    /// Uses the same handler type as the other classes' ObjectChanged events, so a single method
    /// can serve objects of different classes.
    /// </summary>
    public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

    // Methods
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();

    /// <summary>
    /// Same DispId 2 as in the other wrappers. DispIds are resolved per interface, so repeating
    /// them across classes causes no clash.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(2)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

    /// <summary>
    /// Lower bound for a member, returned as a boxed VARIANT. A threshold written with
    /// SetThresholdValue is a double, so convert the bound before comparing.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(3)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
    public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

    /// <summary>
    /// Upper bound for a member, marshalled like the lower bound as a VARIANT into object.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(4)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
    public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

    /// <summary>
    /// Returns a new ComMemberList wrapper on each call, which holds its own COM reference.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(5)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();

    /// <summary>
    /// IDispatch result as object. A late-bound caller can use it through `dynamic`, and an
    /// early-bound caller must cast it to an interface first.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(6)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
    public virtual extern object GetClone();

    /// <summary>
    /// Reads the threshold for memberName as a double; the string is passed in as a BSTR. It pairs
    /// with SetThresholdValue at DispId 26.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(25)]
    public virtual extern double GetThresholdValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberName);

    /// <summary>
    /// Both arguments are in-only and nothing is returned. A rejected name or value surfaces as an
    /// exception built from the server's failing HRESULT, not as a return code.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(26)]
    public virtual extern void SetThresholdValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberName, [System.Runtime.InteropServices.InAttribute()] double value);

    /// <summary>
    /// Returns the unit enum for memberName. The unit is read and written by its own pair of calls,
    /// separate from the numeric threshold value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(27)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.EThresholdUnit GetThresholdUnit([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberName);

    /// <summary>
    /// Writes the unit for memberName as an EThresholdUnit passed by value. Like SetThresholdValue,
    /// a failure is reported only by an exception.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(28)]
    public virtual extern void SetThresholdUnit([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberName, [System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.Instrument.Interop.EThresholdUnit theUnit);
}

}
namespace Ralsanex.Protocol.Instrument.Interop 
{
/// <summary>
/// Follows the same pattern as the other receive-side statistic wrappers: a CLSID in Guid, no class
/// interface, and three event source interfaces in a \0-separated constant split across literals.
/// </summary>
[System.Runtime.InteropServices.ComImportAttribute]
[System.Runtime.InteropServices.GuidAttribute("7478EA6C-00D3-46FB-BDE9-6A7DA7409F2E")]
[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
[System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.Instrument.Interop.ISdtThresholdStatisticRxEvents\0Ralsanex.P" +
    "rotocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop" +
    ".IBaseObjectEvents2\0\0")]
public class ComSdtThresholdStatisticRxClass : Ralsanex.Protocol.Instrument.Interop.ISdtThresholdStatisticRx, Ralsanex.Protocol.Instrument.Interop.ComSdtThresholdStatisticRx, Ralsanex.Protocol.Instrument.Interop.ISdtThresholdStatisticRxEvents_Event, Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents_Event, Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2_Event
{
    /// <summary>
    /// The NotifyUpdate connection is made lazily, on the first handler added, not when the object
    /// is created.
    /// </summary>
    public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
    /// <summary>
    /// ObjectChanged is the only event delegate type shared by all seven classes here that declare
    /// events.
    /// </summary>
    public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

    // Methods
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();

    /// <summary>
    /// Per-member state, called with a BSTR member identifier, identical in shape to DispId 2 on
    /// the other wrappers.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(2)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

    /// <summary>
    /// Returns a VARIANT-backed object. A null result means the VARIANT held nothing convertible to
    /// a CLR value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(3)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
    public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

    /// <summary>
    /// Matches GetMemberMaxValue on the other wrappers; the same boxed-value handling applies.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(4)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
    public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

    /// <summary>
    /// Member list wrapper. Release it when done if deterministic release of the COM reference
    /// matters.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(5)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();

    /// <summary>
    /// Late-bound clone returned through IDispatch. It is a separate COM object from this one, with
    /// its own lifetime.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(6)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
    public virtual extern object GetClone();

    /// <summary>
    /// The only member specific to this class, at DispId 25. It takes a member name as a BSTR and
    /// returns an ECrossingIndication enum by value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(25)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.ECrossingIndication GetThresholdCrossingIndication([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberName);
}

}
namespace Ralsanex.Protocol.Instrument.Interop 
{
/// <summary>
/// Lists no ComSourceInterfaces and implements no event interface, so the collection raises no
/// events. Its GetEnumerator sits at DispId -4, the standard new-enum dispatch id, and a custom
/// marshaler turns the COM IEnumVARIANT into an IEnumerator so foreach works.
/// </summary>
[System.Runtime.InteropServices.ComImportAttribute]
[System.Runtime.InteropServices.GuidAttribute("C3D943BA-44C6-4AC8-95CD-8B3F774EA91C")]
[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
public class ComSdtTriggerListClass : Ralsanex.Protocol.Instrument.Interop.ISdtTriggerList, Ralsanex.Protocol.Instrument.Interop.ComSdtTriggerList, System.Collections.IEnumerable
{

    // Methods
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(-4)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cus" +
        "tomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
        "")]
    public virtual extern System.Collections.IEnumerator GetEnumerator();
    /// <summary>
    /// Element count read from the COM object at DispId 1. It can be used with the Item indexer
    /// below for an index-based loop instead of foreach.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1)]
    public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// IndexerName makes the indexer appear as Item in metadata, and DispId 0 marks it as the
    /// default member for late-bound callers. Each element is an int, and the index is passed in by
    /// value.
    /// </summary>
    [System.Runtime.CompilerServices.IndexerName("Item")]
    [System.Runtime.InteropServices.DispId(0)]
    public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
}

}
namespace Ralsanex.Protocol.Instrument.Interop 
{
/// <summary>
/// Joins the same three-interface event source list and base members as the other configuration
/// wrappers, and adds one read-write property.
/// </summary>
[System.Runtime.InteropServices.ComImportAttribute]
[System.Runtime.InteropServices.GuidAttribute("DFA7F194-D871-4D66-AFB7-9DE3B5884615")]
[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
[System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.Instrument.Interop.IShelfManagerConfigurationEvents\0Ralsanex" +
    ".Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Inte" +
    "rop.IBaseObjectEvents2\0\0")]
public class ComShelfManagerConfigurationClass : Ralsanex.Protocol.Instrument.Interop.IShelfManagerConfiguration, Ralsanex.Protocol.Instrument.Interop.ComShelfManagerConfiguration, Ralsanex.Protocol.Instrument.Interop.IShelfManagerConfigurationEvents_Event, Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents_Event, Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2_Event
{
    /// <summary>
    /// Advises IBaseObjectEvents on the shelf-manager object once a handler is attached.
    /// </summary>
    public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
    /// <summary>
    /// Delivered through IBaseObjectEvents2, independent of the NotifyUpdate subscription.
    /// </summary>
    public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

    // Methods
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();

    /// <summary>
    /// A BSTR member identifier goes in and an EObjectState comes back; the server reports bad
    /// identifiers through an exception.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(2)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

    /// <summary>
    /// VARIANT result turned into a boxed value; check its type before unboxing.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(3)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
    public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

    /// <summary>
    /// VARIANT result turned into a boxed value, the counterpart of GetMemberMinValue.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(4)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
    public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

    /// <summary>
    /// Returns a ComMemberList wrapper that holds a COM reference until it is released.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(5)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();

    /// <summary>
    /// Clone returned through IDispatch as object, which must be cast or used late-bound.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(6)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
    public virtual extern object GetClone();
    /// <summary>
    /// Read-write bool at DispId 7, with both accessors carrying the same DispId. Under COM interop
    /// a bool is marshalled as VARIANT_BOOL by default, and a set that the server rejects throws.
    /// </summary>
    [System.Runtime.InteropServices.DispId(7)]
    public virtual extern bool ShelfStatus { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
}

}
namespace Ralsanex.Protocol.Instrument.Interop 
{
/// <summary>
/// The largest wrapper here. After the shared base members it exposes lists of allowed values,
/// per-port get and set pairs keyed by EPortId, availability checks returning bool, and read-write
/// properties at DispIds 50 to 56.
/// </summary>
[System.Runtime.InteropServices.ComImportAttribute]
[System.Runtime.InteropServices.GuidAttribute("9D8915EE-DED9-4C67-A45A-40F9B958B23B")]
[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
[System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.Instrument.Interop.ISimplifiedTestConfigurationEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
public class ComSimplifiedTestConfigurationClass : Ralsanex.Protocol.Instrument.Interop.ISimplifiedTestConfiguration, Ralsanex.Protocol.Instrument.Interop.ComSimplifiedTestConfiguration, Ralsanex.Protocol.Instrument.Interop.ISimplifiedTestConfigurationEvents_Event, Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents_Event, Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2_Event
{
    /// <summary>
    /// Subscribing advises IBaseObjectEvents on the test-configuration object.
    /// </summary>
    public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
    /// <summary>
    /// Raised through IBaseObjectEvents2, which uses its own connection point.
    /// </summary>
    public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

    // Methods
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();

    /// <summary>
    /// Same shape as DispId 2 in every other wrapper here: a BSTR in and an enum out.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(2)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

    /// <summary>
    /// Lower bound as a boxed VARIANT.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(3)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
    public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

    /// <summary>
    /// Upper bound as a boxed VARIANT.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(4)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
    public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

    /// <summary>
    /// Member list wrapper at DispId 5.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(5)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();

    /// <summary>
    /// Clone through IDispatch at DispId 6.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(6)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
    public virtual extern object GetClone();

    /// <summary>
    /// Port identifiers come back as a ComPortIdList wrapper. Its entries are EPortId values of the
    /// kind taken by the per-port methods below.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(26)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.ComPortIdList GetAvailablePortIds();

    /// <summary>
    /// Returns a ComApplicationTypeList, from the same family of list wrappers as the port,
    /// topology and protocol lists. The selected value lives in the ApplicationType property.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(28)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.ComApplicationTypeList GetAvailableApplicationTypes();

    /// <summary>
    /// Returns a ComTopologyList. The selected topology is held by the Topology property at DispId
    /// 51.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(30)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.ComTopologyList GetAvailableTopologies();

    /// <summary>
    /// Takes the port explicitly instead of reading the PortId property, so one object can query
    /// several ports without changing its PortId.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(31)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.EPortType GetPortType([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.Instrument.Interop.EPortId PortId);

    /// <summary>
    /// Writes the port type for the given port. Both enums go in by value, and a rejected
    /// combination is reported by an exception.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(32)]
    public virtual extern void SetPortType([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.Instrument.Interop.EPortId PortId, [System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.Instrument.Interop.EPortType portType);

    /// <summary>
    /// Allowed port types depend on the port passed in, so the list must be fetched again for each
    /// EPortId.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(33)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.ComPortTypeList GetAvailablePortTypes([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.Instrument.Interop.EPortId PortId);

    /// <summary>
    /// Returns a ComProtocolTypeList. The chosen protocol is held by the ProtocolType property.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(35)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.ComProtocolTypeList GetAvailableProtocolTypes();

    /// <summary>
    /// Plain bool result at DispId 36. Like every availability check here, it takes no argument and
    /// reflects the object's current state.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(36)]
    public virtual extern bool GetCableTestAvailability();

    /// <summary>
    /// Sits at DispId 46 although it appears before DispId 45 in the source. Dispatch goes by
    /// DispId, not by source order.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(46)]
    public virtual extern bool GetThroughModeAvailability();

    /// <summary>
    /// Bool result at DispId 45.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(45)]
    public virtual extern bool GetTrafficGenTestAvailability();

    /// <summary>
    /// Bool result at DispId 37.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(37)]
    public virtual extern bool GetSmartLoopBackAvailability();

    /// <summary>
    /// Per-port getter that takes the port explicitly and returns an EInterfaceType by value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(38)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.EInterfaceType GetInterfaceType([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.Instrument.Interop.EPortId PortId);

    /// <summary>
    /// Per-port setter paired with GetInterfaceType. Both enums are in-only, and a failure throws.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(39)]
    public virtual extern void SetInterfaceType([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.Instrument.Interop.EPortId PortId, [System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.Instrument.Interop.EInterfaceType interfaceType);

    /// <summary>
    /// Allowed interface types for one port, returned as a ComInterfaceTypeList wrapper.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(40)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.ComInterfaceTypeList GetAvailableInterfaceTypes([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.Instrument.Interop.EPortId PortId);

    /// <summary>
    /// Returns a ComClockModeList. The chosen mode is held by the ClockMode property at DispId 54.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(42)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.ComClockModeList GetAvailableClockModes();

    /// <summary>
    /// Bool result at DispId 44 with no parameters.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(44)]
    public virtual extern bool GetModule850GLStatus();

    /// <summary>
    /// Returns a ComLoopbackModeList. The chosen mode is held by the LoopbackMode property at
    /// DispId 56.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(47)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.ComLoopbackModeList GetAvailableLoopbackModes();

    /// <summary>
    /// Bool result at DispId 49, the last availability check before the property block.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(49)]
    public virtual extern bool GetEtherSamAvailability();
    /// <summary>
    /// Read-write enum property. Its getter and setter share DispId 50, so a late-bound caller
    /// tells them apart by the invoke kind, not by the id.
    /// </summary>
    [System.Runtime.InteropServices.DispId(50)]
    public virtual extern EApplicationType ApplicationType { [System.Runtime.InteropServices.DispId(50)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(50)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

    /// <summary>
    /// Read-write ETopology property at DispId 51.
    /// </summary>
    [System.Runtime.InteropServices.DispId(51)]
    public virtual extern ETopology Topology { [System.Runtime.InteropServices.DispId(51)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(51)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

    /// <summary>
    /// Read-write EPortId property at DispId 52. It is separate from the PortId parameter that the
    /// per-port methods take, and setting it does not change what those methods receive.
    /// </summary>
    [System.Runtime.InteropServices.DispId(52)]
    public virtual extern EPortId PortId { [System.Runtime.InteropServices.DispId(52)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(52)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

    /// <summary>
    /// Read-write EProtocolType property at DispId 53.
    /// </summary>
    [System.Runtime.InteropServices.DispId(53)]
    public virtual extern EProtocolType ProtocolType { [System.Runtime.InteropServices.DispId(53)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(53)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

    /// <summary>
    /// Read-write EClockMode property at DispId 54.
    /// </summary>
    [System.Runtime.InteropServices.DispId(54)]
    public virtual extern EClockMode ClockMode { [System.Runtime.InteropServices.DispId(54)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(54)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

    /// <summary>
    /// Read-write bool property at DispId 55, marshalled like the other bools here.
    /// </summary>
    [System.Runtime.InteropServices.DispId(55)]
    public virtual extern bool ThroughModeStatus { [System.Runtime.InteropServices.DispId(55)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(55)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

    /// <summary>
    /// Read-write ELoopbackMode property at DispId 56, the highest DispId in this class.
    /// </summary>
    [System.Runtime.InteropServices.DispId(56)]
    public virtual extern ELoopbackMode LoopbackMode { [System.Runtime.InteropServices.DispId(56)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(56)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
}

}
namespace Ralsanex.Protocol.Instrument.Interop 
{
/// <summary>
/// The source list names only two interfaces and leaves out IBaseObjectEvents, so this class has no
/// NotifyUpdate event. It also implements only IBaseObjectEvents2_Event from the base event
/// interfaces.
/// </summary>
[System.Runtime.InteropServices.ComImportAttribute]
[System.Runtime.InteropServices.GuidAttribute("0A02328E-82EA-45B8-9442-0E0702DB6AAD")]
[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
[System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.Instrument.Interop.ISimplifiedTestSetupResultEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
public class ComSimplifiedTestSetupResultClass : Ralsanex.Protocol.Instrument.Interop.ISimplifiedTestSetupResult, Ralsanex.Protocol.Instrument.Interop.ComSimplifiedTestSetupResult, Ralsanex.Protocol.Instrument.Interop.ISimplifiedTestSetupResultEvents_Event, Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2_Event
{
    /// <summary>
    /// The only event declared on this class. It is delivered through IBaseObjectEvents2.
    /// </summary>
    public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

    // Methods
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();

    /// <summary>
    /// Per-member state with the same BSTR-in, enum-out shape as on the other wrappers.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(2)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

    /// <summary>
    /// Boxed VARIANT lower bound.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(3)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
    public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

    /// <summary>
    /// Boxed VARIANT upper bound.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(4)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
    public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

    /// <summary>
    /// Member list wrapper.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(5)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();

    /// <summary>
    /// The base members end here at DispId 6; this class adds no members of its own.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(6)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
    public virtual extern object GetClone();
}

}
namespace Ralsanex.Protocol.Instrument.Interop 
{
/// <summary>
/// Lists all three event interfaces, unlike the setup-result wrapper, so it raises both
/// NotifyUpdate and ObjectChanged.
/// </summary>
[System.Runtime.InteropServices.ComImportAttribute]
[System.Runtime.InteropServices.GuidAttribute("2931DC20-242F-407C-9C60-D6375C3AEA42")]
[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
[System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.Instrument.Interop.ISoftwareOptionConfigurationEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
public class ComSoftwareOptionConfigurationClass : Ralsanex.Protocol.Instrument.Interop.ISoftwareOptionConfiguration, Ralsanex.Protocol.Instrument.Interop.ComSoftwareOptionConfiguration, Ralsanex.Protocol.Instrument.Interop.ISoftwareOptionConfigurationEvents_Event, Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents_Event, Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2_Event
{
    /// <summary>
    /// Advises IBaseObjectEvents on the software-option object when the first handler is added.
    /// </summary>
    public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
    /// <summary>
    /// Delivered through IBaseObjectEvents2.
    /// </summary>
    public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

    // Methods
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();

    /// <summary>
    /// Per-member state, a BSTR in and an enum out.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(2)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

    /// <summary>
    /// Boxed VARIANT lower bound.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(3)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
    public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

    /// <summary>
    /// Boxed VARIANT upper bound.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(4)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
    public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

    /// <summary>
    /// Member list wrapper.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(5)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();

    /// <summary>
    /// IDispatch clone returned as object.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(6)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
    public virtual extern object GetClone();

    /// <summary>
    /// Sends Key in as a BSTR and returns nothing. The only sign that the server rejected the key
    /// is the exception raised from its failing HRESULT.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(50)]
    public virtual extern void ApplySoftwareOptionKey([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);
}

}
