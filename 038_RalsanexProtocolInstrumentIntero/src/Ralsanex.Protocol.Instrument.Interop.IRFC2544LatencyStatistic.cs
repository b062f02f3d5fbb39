/*
 * Gives managed code read access to one latency statistic held by a native COM object: its
 * bandwidth rate, the maximum, minimum, current and average latency results, the frame size and a
 * below-threshold figure. Calls go through the interop wrapper, either by vtable slot in
 * declaration order or, when late-bound, by the dispatch IDs set here.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// The six base-interface members are declared again first because a ComImport interface gets no
  /// vtable slots from its base. Reordering or dropping any of them would send every later call to
  /// the wrong slot.
  /// </summary>
  [ComImport, Guid("7081EC65-85E8-4091-82FB-5C059E322B05"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
  public interface IRFC2544LatencyStatistic : IBaseObject
  {
    [DispId(1)]
    EObjectState GetObjectState();

    [DispId(2)]
    EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

    /// <summary>
    /// UnmanagedType.Struct on an object return makes the value come back as a VARIANT, so its
    /// managed type varies with the member asked for.
    /// </summary>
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
    [System.Runtime.InteropServices.DispId(7)]
    ComBandwidthRate Rate { get; }

    [System.Runtime.InteropServices.DispId(8)]
    ComRFC2544LatencyResult Maximum { get; }

    [System.Runtime.InteropServices.DispId(9)]
    ComRFC2544LatencyResult Minimum { get; }

    [System.Runtime.InteropServices.DispId(10)]
    ComRFC2544LatencyResult Current { get; }

    [System.Runtime.InteropServices.DispId(11)]
    ComRFC2544LatencyResult Average { get; }

    [System.Runtime.InteropServices.DispId(12)]
    int FrameSize { get; }

    [System.Runtime.InteropServices.DispId(13)]
    double BelowMeasurementThreshold { get; }
  }
}
