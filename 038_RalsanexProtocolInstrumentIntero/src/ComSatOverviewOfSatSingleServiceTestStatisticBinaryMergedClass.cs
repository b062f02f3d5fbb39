/*
 * Wraps a COM object that exposes the same six-member block as the other classes here, namely
 * object state, member state, member limits, member list and clone. Its only further member is
 * GetByteArray, which hands back raw bytes. The class holds no fields, so each call is forwarded
 * to the COM object created from the class ID. ObjectChanged reaches handlers through the two
 * source interfaces named in the ComSourceInterfaces string, split by single null characters and
 * ended by a double null. Because members are matched by dispatch ID, the numbers must stay as the
 * object assigns them.
 */
namespace Ralsanex.Protocol.Instrument.Interop;

using Runtime = System.Runtime;
using InteropServices = System.Runtime.InteropServices;
using CompilerServices = System.Runtime.CompilerServices;

[global::System.Runtime.InteropServices.ComImportAttribute()]
[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
[global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.Instrument.Interop.ISatOverviewOfSatSingleServiceTestStatisticBi" +
    "naryMergedEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
[global::System.Runtime.InteropServices.Guid("FD6F6C5F-EDFE-4BC4-BE43-D7AEC46D395D")]
public partial class ComSatOverviewOfSatSingleServiceTestStatisticBinaryMergedClass : ISatOverviewOfSatSingleServiceTestStatisticBinaryMerged, ComSatOverviewOfSatSingleServiceTestStatisticBinaryMerged, ISatOverviewOfSatSingleServiceTestStatisticBinaryMergedEvents_Event, IBaseObjectEvents2_Event {
    /// <summary>
    /// The handler type is shared with every class that implements IBaseObjectEvents2_Event, so one
    /// handler can serve all of them.
    /// </summary>
    public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

    
    /// <summary>
    /// Dispatch ID 1 matches the same method in the other wrapper classes, so code written against
    /// the shared interface works on this object too.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1)]
    public virtual extern EObjectState GetObjectState();
    /// <summary>
    /// The memberId string is marshaled as a BSTR that lives only for the call.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(2)]
    public virtual extern EObjectState GetMemberState([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
    /// <summary>
    /// Returns a VARIANT as object, so the caller gets a boxed value whose type is chosen by the
    /// object.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(3)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
    public virtual extern object GetMemberMinValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
    /// <summary>
    /// Pairs with GetMemberMinValue at dispatch ID 3. Both take the same memberId and return a
    /// VARIANT the same way.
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
    /// The IDispatch pointer comes back as plain object and needs a cast before use.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(6)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
    public virtual extern object GetClone();
    /// <summary>
    /// Dispatch ID 25 follows a gap after 6. IDs are matched against the object's own, so
    /// renumbering would send the call to another member. With no MarshalAs attribute, the array
    /// uses default COM array marshaling, a SAFEARRAY of bytes.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(25)]
    public virtual extern byte[] GetByteArray();
}
