/*
 * Wraps a COM receive-side configuration object. Beyond the shared block of six members, it offers
 * four read-write int properties, three read-write enum properties and one read-only string. Three
 * list methods (dispatch IDs 50, 52 and 57) return ComSdtLayerList, ComSdtTriggerList and
 * ComSdtMeasurementModeList. ComSdtLayerListClass and ComSdtMeasurementModeListClass, shown in
 * this document, implement two of those types, and their items are ints read through an indexer.
 * The settable properties Layer, Trigger and MeasurementMode are typed by the enums ESdtLayer,
 * ESdtTrigger and ESdtMeasurementMode. Every member forwards to the COM object, and nothing is
 * stored in the managed class. Unlike the Sat classes, it raises two events from three source
 * interfaces.
 */
namespace Ralsanex.Protocol.Instrument.Interop;

using Runtime = System.Runtime;
using InteropServices = System.Runtime.InteropServices;
using CompilerServices = System.Runtime.CompilerServices;

[global::System.Runtime.InteropServices.ComImportAttribute()]
[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
[global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.Instrument.Interop.ISdtConfigurationRxEvents\0Ralsanex.Protocol" +
    ".Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseO" +
    "bjectEvents2\0\0")]
[global::System.Runtime.InteropServices.Guid("3E5D66E5-4175-446C-BA26-E06C45E588FD")]
public partial class ComSdtConfigurationRxClass : ISdtConfigurationRx, ComSdtConfigurationRx, ISdtConfigurationRxEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event {
    /// <summary>
    /// NotifyUpdate comes from IBaseObjectEvents, one of the three source interfaces in the
    /// ComSourceInterfaces string. The Sat classes in this document do not offer it.
    /// </summary>
    public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
    /// <summary>
    /// ObjectChanged uses the same handler type as every other class here, so one handler can serve
    /// them all.
    /// </summary>
    public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

    
    /// <summary>
    /// Forwarded to the COM object. A failing HRESULT surfaces as an exception.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1)]
    public virtual extern EObjectState GetObjectState();
    /// <summary>
    /// memberId is marshaled as a BSTR for this call only.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(2)]
    public virtual extern EObjectState GetMemberState([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
    /// <summary>
    /// The boxed VARIANT's type depends on the member named.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(3)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
    public virtual extern object GetMemberMinValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(4)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
    public virtual extern object GetMemberMaxValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
    /// <summary>
    /// Returns the ComMemberList interface.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(5)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern ComMemberList GetAvailableMembers();
    /// <summary>
    /// Returns IDispatch typed as object, which the caller must cast.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(6)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
    public virtual extern object GetClone();
    /// <summary>
    /// Returns a ComSdtLayerList interface. ComSdtLayerListClass implements that type, exposes
    /// Count and an int indexer, and can be enumerated with foreach.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(50)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern ComSdtLayerList GetAvailableLayers();
    /// <summary>
    /// Dispatch ID 52 must match the object's own numbering, so renumbering would reach another
    /// member. The result is the ComSdtTriggerList interface.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(52)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern ComSdtTriggerList GetAvailableTriggers();
    /// <summary>
    /// Returns a ComSdtMeasurementModeList interface. ComSdtMeasurementModeListClass implements
    /// that type and exposes its items as ints.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(57)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern ComSdtMeasurementModeList GetAvailableMeasurementModes();
    /// <summary>
    /// Typed by the ESdtLayer enum on both get and set, so the value crosses as the enum's
    /// underlying integer.
    /// </summary>
    [System.Runtime.InteropServices.DispId(7)]
    public virtual extern ESdtLayer Layer { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

    /// <summary>
    /// A read-write int at ID 8. Nothing on the managed side bounds its range.
    /// </summary>
    [System.Runtime.InteropServices.DispId(8)]
    public virtual extern int NoDefectTime { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

    /// <summary>
    /// A read-write int at ID 9. Like NoDefectTime, any 32-bit value is passed straight through.
    /// </summary>
    [System.Runtime.InteropServices.DispId(9)]
    public virtual extern int TestPeriod { [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

    /// <summary>
    /// Typed by ESdtTrigger. Setting it is a single COM call to dispatch ID 10.
    /// </summary>
    [System.Runtime.InteropServices.DispId(10)]
    public virtual extern ESdtTrigger Trigger { [System.Runtime.InteropServices.DispId(10)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(10)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

    /// <summary>
    /// This string has a getter only, so it cannot be assigned from .NET. A string returned from
    /// COM is marshaled from a BSTR by default.
    /// </summary>
    [System.Runtime.InteropServices.DispId(11)]
    public virtual extern string ActiveDataPath { [System.Runtime.InteropServices.DispId(11)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// A read-write int at ID 12, with no managed range check.
    /// </summary>
    [System.Runtime.InteropServices.DispId(12)]
    public virtual extern int NoTrafficTime { [System.Runtime.InteropServices.DispId(12)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(12)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

    /// <summary>
    /// Typed by ESdtMeasurementMode, the last member, at dispatch ID 13.
    /// </summary>
    [System.Runtime.InteropServices.DispId(13)]
    public virtual extern ESdtMeasurementMode MeasurementMode { [System.Runtime.InteropServices.DispId(13)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(13)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
}
