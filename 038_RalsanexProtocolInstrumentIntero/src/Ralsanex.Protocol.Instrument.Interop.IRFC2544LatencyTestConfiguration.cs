/*
 * Configures a latency test on a native COM object: trial count, duration, rate margin, a flag
 * about copying from throughput results, and bandwidth rates set all at once or per flow
 * direction. The base members keep the first vtable slots. The dispatch IDs then jump to 53, so
 * they must equal the IDs the native side publishes.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
  using System;
  using System.Runtime.InteropServices;

  [ComImport, Guid("6255F648-468E-4686-935F-2D3869F29A9C"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
  public interface IRFC2544LatencyTestConfiguration : IBaseConfiguration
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

    [DispId(53)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Ralsanex.Protocol.Instrument.Interop.ComBandwidthRate GetSetAllToRate();

    /// <summary>
    /// The setters take the rate kind and the value as two plain arguments. The matching getter
    /// returns a ComBandwidthRate interface pointer instead of those two values.
    /// </summary>
    [DispId(54)]
    void SetSetAllToRate([In] EBandwidthRate rateType, [In] double Rate);

    [DispId(55)]
    void TriggerSetAllTo();

    [DispId(56)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Ralsanex.Protocol.Instrument.Interop.ComBandwidthRate GetAllRates([In] ERFC2544FlowDirection Flow);

    /// <summary>
    /// Unlike SetSetAllToRate, this takes an ERFC2544FlowDirection, so each direction's rate is
    /// read, written and triggered on its own.
    /// </summary>
    [DispId(57)]
    void SetAllRates([In] EBandwidthRate rateType, [In] double Rate, [In] ERFC2544FlowDirection Flow);

    [DispId(58)]
    void TriggerAllRates([In] ERFC2544FlowDirection Flow);
    [System.Runtime.InteropServices.DispId(59)]
    int TrialCount { get; set; }

    [System.Runtime.InteropServices.DispId(60)]
    bool CopyFromThroughputResultStatus { get; set; }

    [System.Runtime.InteropServices.DispId(61)]
    double Duration { get; set; }

    [System.Runtime.InteropServices.DispId(62)]
    double RateMargin { get; set; }
  }
}
