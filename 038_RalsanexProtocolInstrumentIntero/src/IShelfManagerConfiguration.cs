/*
 * Declares a dual COM configuration interface that adds one read-write flag to the repeated base
 * members.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
  using System.Runtime.InteropServices;
  
  
  [ComImport]
  [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
  [GuidAttribute("AC1D5608-D9D0-4059-B918-A0BF0909A5AE")]
  public interface IShelfManagerConfiguration : IBaseObject {
    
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
    
    /// <summary>
    /// The clone arrives as an IDispatch pointer wrapped in object, and casting it to a specific
    /// interface goes through QueryInterface.
    /// </summary>
    [DispId(6)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object GetClone();
    /// <summary>
    /// The getter and setter take two consecutive vtable slots after GetClone, both under DispId 7.
    /// </summary>
    [System.Runtime.InteropServices.DispId(7)]
    bool ShelfStatus { get; set; }
  }
}
