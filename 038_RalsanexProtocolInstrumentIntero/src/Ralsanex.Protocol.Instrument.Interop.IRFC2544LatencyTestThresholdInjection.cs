/*
 * Configures latency thresholds for a test on a native COM object. Thresholds can be set and read
 * all at once for a chosen ERFC2544ResultType, and the result type and latency mode are settable
 * properties. After the six redeclared base members come dispatch IDs 27 to 31.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
  using System;
  using System.Runtime.InteropServices;

  [ComImport, Guid("B63D8478-61D9-41B6-964D-906BB134D889"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
  public interface IRFC2544LatencyTestThresholdInjection : IBaseObject
  {
    [DispId(1)]
    EObjectState GetObjectState();

    [DispId(2)]
    EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

    [DispId(3)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

    [DispId(4)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

    [DispId(5)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();

    [DispId(6)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object GetClone();

    [DispId(27)]
    void CopyFromResult();

    /// <summary>
    /// This setter and GetAllThresholdToValue are both keyed only by theResultType. The double
    /// parameter keeps the name Rate as declared.
    /// </summary>
    [DispId(28)]
    void SetAllThresholdToValue([In] ERFC2544ResultType theResultType, [In] double Rate);

    [DispId(29)]
    double GetAllThresholdToValue([In] ERFC2544ResultType theResultType);
    [System.Runtime.InteropServices.DispId(30)]
    ERFC2544ResultType ResultType { get; set; }

    [System.Runtime.InteropServices.DispId(31)]
    ERFC2544LatencyMode Mode { get; set; }
  }
}
