/*
 * Declares a dual COM injection interface for a stream controller. One call sends a manual error
 * and another lists the sequence criteria on offer. Four read-write properties switch generation
 * and tagging and select the criterion. The base members are repeated because COM-imported
 * interfaces get no inherited vtable slots.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
  using System.Runtime.InteropServices;
  
  
  [ComImport]
  [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
  [GuidAttribute("22E54CFB-A09E-444F-ACB9-66F0163359C8")]
  public interface IStreamControllerInjection : IBaseInjection {
    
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
    /// Takes no arguments and returns nothing, so a failing HRESULT is raised as a managed
    /// exception.
    /// </summary>
    [DispId(25)]
    void SendManualError();
    
    /// <summary>
    /// The list comes back as an interface pointer wrapped in its Com class.
    /// </summary>
    [DispId(53)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ComStreamControllerSequenceCriteriaList GetAvailableSequenceCriteriaList();
    [System.Runtime.InteropServices.DispId(54)]
    bool GenerationStatus { get; set; }

    [System.Runtime.InteropServices.DispId(55)]
    bool SequenceTagStatus { get; set; }

    /// <summary>
    /// The enum value crosses the boundary as its underlying 32-bit integer.
    /// </summary>
    [System.Runtime.InteropServices.DispId(56)]
    EStreamControllerSequenceCriteria SequenceCriteria { get; set; }

    [System.Runtime.InteropServices.DispId(57)]
    bool StreamAnalysisTagStatus { get; set; }
  }
}
