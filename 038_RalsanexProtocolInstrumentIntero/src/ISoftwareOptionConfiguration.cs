/*
 * Declares a dual COM configuration interface that adds a call for applying a software option key
 * to the repeated base members.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
  using System.Runtime.InteropServices;
  
  
  [ComImport]
  [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
  [GuidAttribute("99F9E8E3-4E0F-4C97-BE27-1AC492C88FFB")]
  public interface ISoftwareOptionConfiguration : IBaseConfiguration {
    
    [DispId(1)]
    EObjectState GetObjectState();
    
    [DispId(2)]
    EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr)] [In] string memberId);
    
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
    
    /// <summary>
    /// The key is sent as a BSTR and nothing is returned, so a failing HRESULT from the unmanaged
    /// side surfaces as a managed exception.
    /// </summary>
    [DispId(50)]
    void ApplySoftwareOptionKey([MarshalAs(UnmanagedType.BStr)] [In] string Key);
  }
}
