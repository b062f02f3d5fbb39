/*
 * Wraps a COM object offering the six shared members plus GetByteArray, which returns raw bytes.
 * The shared members cover object state, member state, member limits, member list and clone. The
 * class has no fields: each member is extern with InternalCall and is forwarded to the COM object
 * created from the class ID. Events come through the two source interfaces named in the
 * ComSourceInterfaces string, which single null characters separate and a double null ends. The
 * dispatch IDs, 1 to 6 and then 25, match those of
 * ComSatOverviewOfSatSingleServiceTestStatisticBinaryMergedClass, so code using them works on
 * either class.
 */
namespace Ralsanex.Protocol.Instrument.Interop;

using Runtime = System.Runtime;
using InteropServices = System.Runtime.InteropServices;
using CompilerServices = System.Runtime.CompilerServices;

[global::System.Runtime.InteropServices.ComImportAttribute()]
[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
[global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.Instrument.Interop.ISatStepOfSatSingleServiceTestStatisticBinaryMe" +
    "rgedEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
[global::System.Runtime.InteropServices.Guid("1FB735DB-A7CD-4156-986D-7D9F05278E7A")]
public partial class ComSatStepOfSatSingleServiceTestStatisticBinaryMergedClass : ISatStepOfSatSingleServiceTestStatisticBinaryMerged, ComSatStepOfSatSingleServiceTestStatisticBinaryMerged, ISatStepOfSatSingleServiceTestStatisticBinaryMergedEvents_Event, IBaseObjectEvents2_Event {
    /// <summary>
    /// Adding a handler connects to the COM object's events. Removing it disconnects.
    /// </summary>
    public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

    
    /// <summary>
    /// The state query goes straight to the COM object, and a failing HRESULT is raised as an
    /// exception.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1)]
    public virtual extern EObjectState GetObjectState();
    /// <summary>
    /// memberId is converted to a BSTR marked In, so the object cannot hand a changed string back.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(2)]
    public virtual extern EObjectState GetMemberState([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
    /// <summary>
    /// Returns a VARIANT boxed as object, whose type is chosen by the object for that member.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(3)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
    public virtual extern object GetMemberMinValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
    /// <summary>
    /// Mirrors GetMemberMinValue at dispatch ID 3, with the same marshaling.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(4)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
    public virtual extern object GetMemberMaxValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
    /// <summary>
    /// The list comes back as the ComMemberList COM interface.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(5)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern ComMemberList GetAvailableMembers();
    /// <summary>
    /// Returns IDispatch typed as object, so cast it before use.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(6)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
    public virtual extern object GetClone();
    /// <summary>
    /// Dispatch ID 25 must match the object's own number, so renumbering would route the call
    /// elsewhere. The byte[] return uses default COM array marshaling, a SAFEARRAY of bytes.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(25)]
    public virtual extern byte[] GetByteArray();
}
