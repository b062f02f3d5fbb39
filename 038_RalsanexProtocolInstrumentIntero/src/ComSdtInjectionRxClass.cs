/*
 * Wraps a COM receive-side object whose only member beyond the shared block of six is
 * MeasurementStatus, a read-write bool. The shared block covers object state, member state, member
 * limits, member list and clone. Every member is extern with InternalCall, so each call and each
 * property access goes to the COM object created from the class ID, and the class keeps no state.
 * Like ComSdtConfigurationRxClass, it raises NotifyUpdate and ObjectChanged from three source
 * interfaces. Their names in the ComSourceInterfaces string must match the interface types
 * exactly, including the lowercase i in ISdtinjectionRxEvents, because the implemented event
 * interface is spelled the same way.
 */
namespace Ralsanex.Protocol.Instrument.Interop;

using Runtime = System.Runtime;
using InteropServices = System.Runtime.InteropServices;
using CompilerServices = System.Runtime.CompilerServices;

[global::System.Runtime.InteropServices.ComImportAttribute()]
[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
[global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.Instrument.Interop.ISdtinjectionRxEvents\0Ralsanex.Protocol.Inst" +
    "rument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObject" +
    "Events2\0\0")]
[global::System.Runtime.InteropServices.Guid("0866D50B-6AA6-4CD6-90C9-E258425C54C5")]
public partial class ComSdtInjectionRxClass : ISdtInjectionRx, ComSdtInjectionRx, ISdtinjectionRxEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event {
    /// <summary>
    /// Connected through the IBaseObjectEvents source interface when a handler is added.
    /// </summary>
    public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
    /// <summary>
    /// Shares its handler type with every other class in this document.
    /// </summary>
    public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

    
    /// <summary>
    /// The state query is forwarded to the COM object. A failing HRESULT is raised as an exception.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1)]
    public virtual extern EObjectState GetObjectState();
    /// <summary>
    /// memberId is marshaled to a BSTR marked In, used for this call only.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(2)]
    public virtual extern EObjectState GetMemberState([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
    /// <summary>
    /// Returns a boxed VARIANT whose type follows the member.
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
    /// Gives the member list as the ComMemberList COM interface.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(5)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern ComMemberList GetAvailableMembers();
    /// <summary>
    /// The clone is an IDispatch pointer returned as object. Cast it before use.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(6)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
    public virtual extern object GetClone();
    /// <summary>
    /// Both accessors use dispatch ID 7. A .NET bool crosses as a VARIANT_BOOL by default, and
    /// setting it is one COM call.
    /// </summary>
    [System.Runtime.InteropServices.DispId(7)]
    public virtual extern bool MeasurementStatus { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
}
