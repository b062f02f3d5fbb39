/*
 * Declares a dual COM interface implemented in unmanaged code, so callers reach it through its
 * vtable or, late-bound, through IDispatch by DispId. The six base members are declared again
 * because a COM-imported interface gets no vtable slots from its base interface, and declaration
 * order fixes each slot.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
  using System.Runtime.InteropServices;
  
  
  [ComImport]
  [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
  [GuidAttribute("71D0E726-530B-4DCF-B1FC-13BBF3C37753")]
  public interface ISdtThresholdStatisticRx : IBaseThresholdStatistic {
    
    [DispId(1)]
    EObjectState GetObjectState();
    
    [DispId(2)]
    EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr)] [In] string memberId);
    
    /// <summary>
    /// The VARIANT result is unboxed into object, so the runtime type depends on the member asked
    /// for.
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
    
    [DispId(25)]
    ECrossingIndication GetThresholdCrossingIndication([MarshalAs(UnmanagedType.BStr)] [In] string memberName);
  }
}
