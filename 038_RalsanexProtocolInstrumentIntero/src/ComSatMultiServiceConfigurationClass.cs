/*
 * Exposes a COM object, created from the class ID in the Guid attribute, as a .NET class whose
 * members have no managed body. Each extern member marked InternalCall is routed by the runtime to
 * the COM object, and its arguments and result cross through the marshaling its attributes set.
 * The first six dispatch IDs are the block shared by every non-list class in this document: object
 * state, member state, member limits, member list and clone. One read-write integer, TestDuration,
 * follows them. The class has no fields, so every call and property read goes to the COM object
 * and nothing is cached.
 */
namespace Ralsanex.Protocol.Instrument.Interop;

using Runtime = System.Runtime;
using InteropServices = System.Runtime.InteropServices;
using CompilerServices = System.Runtime.CompilerServices;

[global::System.Runtime.InteropServices.ComImportAttribute()]
[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
[global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.Instrument.Interop.ISatMultiServiceConfigurationEvents\0Ralsanex.Pr" +
    "otocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
[global::System.Runtime.InteropServices.Guid("221EEEB3-3DB1-46E1-8686-A9BC9EF7B03F")]
public partial class ComSatMultiServiceConfigurationClass : ISatMultiServiceConfiguration, ComSatMultiServiceConfiguration, ISatMultiServiceConfigurationEvents_Event, IBaseObjectEvents2_Event {
    /// <summary>
    /// Adding a handler subscribes through COM connection points to the source interfaces named in
    /// the ComSourceInterfaces string, and removing it unsubscribes. That string holds two names,
    /// split by single null characters and ended by a double null.
    /// </summary>
    public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

    
    /// <summary>
    /// Asks the COM object for its overall state. A failing HRESULT from the call surfaces as a
    /// .NET exception rather than as a return code.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1)]
    public virtual extern EObjectState GetObjectState();
    /// <summary>
    /// memberId is converted to a BSTR for the duration of the call only. The state returned is
    /// whatever the object reports for that id.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(2)]
    public virtual extern EObjectState GetMemberState([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
    /// <summary>
    /// The limit comes back as a VARIANT unpacked into object, so its runtime type depends on the
    /// member asked about. Cast or convert it before comparing.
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
    /// The list arrives as a COM interface typed ComMemberList, not as a .NET collection type.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(5)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern ComMemberList GetAvailableMembers();
    /// <summary>
    /// The clone arrives as a bare IDispatch pointer typed as object, so the caller must cast it to
    /// the interface it needs.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(6)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
    public virtual extern object GetClone();
    /// <summary>
    /// The property and both accessors carry dispatch ID 7, so reads and writes reach the same
    /// member. No range is checked on the managed side: any 32-bit value is passed straight to the
    /// object.
    /// </summary>
    [System.Runtime.InteropServices.DispId(7)]
    public virtual extern int TestDuration { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
}
