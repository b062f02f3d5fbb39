/*
 * Wraps a COM configuration object with two read-write boolean settings, EirStatus and
 * ServiceEnable. These sit after the six shared members for object state, member state, member
 * limits, member list and cloning. Every member is extern with InternalCall, so gets, sets and
 * method calls are forwarded to the COM object, and nothing is stored in the managed class. Events
 * come through the source interfaces named in the ComSourceInterfaces string. The runtime resolves
 * each name to an interface type when a handler is added, so those names must match existing
 * interface types exactly.
 */
namespace Ralsanex.Protocol.Instrument.Interop;

using Runtime = System.Runtime;
using InteropServices = System.Runtime.InteropServices;
using CompilerServices = System.Runtime.CompilerServices;

[global::System.Runtime.InteropServices.ComImportAttribute()]
[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
[global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.Instrument.Interop.ISatPerServiceAllPortsConfigurationEvents\0Me" +
    "trino.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
[global::System.Runtime.InteropServices.Guid("ED6BD767-B956-4F90-ABC3-7F036B89A466")]
public partial class ComSatPerServiceAllPortsConfigurationClass : ISatPerServiceAllPortsConfiguration, ComSatPerServiceAllPortsConfiguration, ISatPerServiceAllPortsConfigurationEvents_Event, IBaseObjectEvents2_Event {
    /// <summary>
    /// Subscribing wires the handler to the COM object's events. Unsubscribing removes that
    /// connection.
    /// </summary>
    public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

    
    /// <summary>
    /// Forwarded to the COM object. A failing HRESULT is raised as an exception.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1)]
    public virtual extern EObjectState GetObjectState();
    /// <summary>
    /// memberId crosses as a BSTR marked In, so nothing the object writes to it comes back.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(2)]
    public virtual extern EObjectState GetMemberState([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
    /// <summary>
    /// The result is a VARIANT unpacked into object, and its .NET type follows whatever the object
    /// stores for that member.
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
    /// Returns the ComMemberList interface of the COM object.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(5)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern ComMemberList GetAvailableMembers();
    /// <summary>
    /// Returns an IDispatch pointer typed as object. Cast it before calling members on it.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(6)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
    public virtual extern object GetClone();
    /// <summary>
    /// Dispatch ID 7 here is a bool, while ID 7 in ComSatMultiServiceConfigurationClass is an int,
    /// so IDs above 6 are only meaningful within one class. A .NET bool crosses COM as a
    /// VARIANT_BOOL by default.
    /// </summary>
    [System.Runtime.InteropServices.DispId(7)]
    public virtual extern bool EirStatus { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

    /// <summary>
    /// Read and written on its own dispatch ID, 8. This class does not tie it to EirStatus in any
    /// way.
    /// </summary>
    [System.Runtime.InteropServices.DispId(8)]
    public virtual extern bool ServiceEnable { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
}
