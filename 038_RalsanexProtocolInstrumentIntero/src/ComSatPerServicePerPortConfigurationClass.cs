/*
 * Wraps a COM configuration object that holds two bandwidth settings, EIR and single-service-test
 * overshoot, beside the six shared members. Each setting is set and read through a pair of methods
 * rather than a property. Setters take a double together with an EBandwidthRate unit in one call,
 * and getters return a ComBandwidthRate interface, so the value and its unit travel together in
 * both directions. The setters use dispatch IDs 50 and 52 after the shared block ends at 6, and
 * each getter sits one ID before its setter. Every call is forwarded to the COM object, and the
 * class keeps no state.
 */
namespace Ralsanex.Protocol.Instrument.Interop;

using Runtime = System.Runtime;
using InteropServices = System.Runtime.InteropServices;
using CompilerServices = System.Runtime.CompilerServices;

[global::System.Runtime.InteropServices.ComImportAttribute()]
[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
[global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.Instrument.Interop.ISatPerServicePerPortConfigurationEvents\0Me" +
    "trino.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
[global::System.Runtime.InteropServices.Guid("53945FFE-47F4-4B5F-9372-055255973F18")]
public partial class ComSatPerServicePerPortConfigurationClass : ISatPerServicePerPortConfiguration, ComSatPerServicePerPortConfiguration, ISatPerServicePerPortConfigurationEvents_Event, IBaseObjectEvents2_Event {
    /// <summary>
    /// Handlers are connected through the source interfaces listed in the class attribute when they
    /// are added.
    /// </summary>
    public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

    
    /// <summary>
    /// Same dispatch ID 1 as every other non-list class here, so shared-interface code applies
    /// unchanged.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1)]
    public virtual extern EObjectState GetObjectState();
    /// <summary>
    /// memberId is sent as a BSTR marked In.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(2)]
    public virtual extern EObjectState GetMemberState([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
    /// <summary>
    /// The minimum comes back boxed from a VARIANT, so its type depends on the member.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(3)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
    public virtual extern object GetMemberMinValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
    /// <summary>
    /// Like GetMemberMinValue, this returns a boxed VARIANT whose type is set by the object.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(4)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
    public virtual extern object GetMemberMaxValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(5)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern ComMemberList GetAvailableMembers();
    /// <summary>
    /// The clone is returned as an IDispatch pointer typed object and must be cast.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(6)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
    public virtual extern object GetClone();
    /// <summary>
    /// Returns a ComBandwidthRate interface instead of a bare double, so the caller reads the value
    /// and its unit from one object. This is the read side of SetEirValue at dispatch ID 51.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(50)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern ComBandwidthRate GetEirValue();
    /// <summary>
    /// The value and its unit go in one call, so the object never receives a number without its
    /// unit. Both parameters are In only, and nothing is written back. The capitalised name Rate is
    /// part of the signature as declared.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(51)]
    public virtual extern void SetEirValue([global::System.Runtime.InteropServices.InAttribute()] double eirValue, [global::System.Runtime.InteropServices.InAttribute()] EBandwidthRate Rate);
    /// <summary>
    /// The read side of SetSingleServiceTestOvershoot at dispatch ID 53. It returns a
    /// ComBandwidthRate interface, just as GetEirValue does.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(52)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern ComBandwidthRate GetSingleServiceTestOvershoot();
    /// <summary>
    /// Takes the overshoot as a double with its EBandwidthRate unit in a single call, the same
    /// pattern as SetEirValue. A failing HRESULT surfaces as an exception.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(53)]
    public virtual extern void SetSingleServiceTestOvershoot([global::System.Runtime.InteropServices.InAttribute()] double singleServiceTestOvershoot, [global::System.Runtime.InteropServices.InAttribute()] EBandwidthRate Rate);
}
