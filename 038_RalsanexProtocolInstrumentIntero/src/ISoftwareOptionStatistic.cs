/*
 * Declares a dual COM statistic interface that exposes a list of software options as a property,
 * alongside the repeated base members.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
  using System.Runtime.InteropServices;
  
  
  [ComImport]
  [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
  [GuidAttribute("89602C8C-B809-4C57-83EF-9AC8EBFE3563")]
  public interface ISoftwareOptionStatistic : IBaseObject {
    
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
    /// Only a getter is declared, so callers can read the list through this interface but not
    /// replace it.
    /// </summary>
    [System.Runtime.InteropServices.DispId(7)]
    ComSoftwareOptionList SoftwareOptionList { get; }
  }
}
