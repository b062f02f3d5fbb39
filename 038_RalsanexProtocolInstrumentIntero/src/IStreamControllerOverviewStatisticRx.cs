/*
 * Declares a dual COM statistic interface that adds raw byte retrieval to the repeated base
 * members.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
  using System.Runtime.InteropServices;
  
  
  [ComImport]
  [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
  [GuidAttribute("8DDC672C-962E-4481-9A2D-A688AA48925E")]
  public interface IStreamControllerOverviewStatisticRx : IBaseObject {
    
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
    /// With no MarshalAs, COM interop marshals the array as a SAFEARRAY by default, and a new
    /// managed byte array is built from it on each call.
    /// </summary>
    [DispId(25)]
    byte[] GetByteArray();
  }
}
