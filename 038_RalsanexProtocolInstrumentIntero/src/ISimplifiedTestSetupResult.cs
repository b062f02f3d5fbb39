/*
 * Declares a dual COM interface that carries only the shared base members: object state,
 * per-member state and range, the member list and a clone.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
  using System.Runtime.InteropServices;
  
  
  [ComImport]
  [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
  [GuidAttribute("A3DE3C47-05A4-4F51-826C-6A1D9E7A70E8")]
  public interface ISimplifiedTestSetupResult : IBaseObject {
    
    /// <summary>
    /// Declared here again because a COM-imported interface does not inherit its base interface's
    /// vtable slots.
    /// </summary>
    [DispId(1)]
    EObjectState GetObjectState();
    
    [DispId(2)]
    EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr)] [In] string memberId);
    
    /// <summary>
    /// The min and max values come back as VARIANTs, so the boxed type varies with the member.
    /// </summary>
    [DispId(3)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object GetMemberMinValue([MarshalAs(UnmanagedType.BStr)] [In] string memberId);
    
    [DispId(4)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr)] [In] string memberId);
    
    [DispId(5)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ComMemberList GetAvailableMembers();
    
    [DispId(6)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object GetClone();
  }
}
